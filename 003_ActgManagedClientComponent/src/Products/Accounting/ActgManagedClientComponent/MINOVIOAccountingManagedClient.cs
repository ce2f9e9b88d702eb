using System;
using Sage.Services;
using Microsoft.Win32;
using Sage.Sim.Shared.ManagedProducts;
using System.Diagnostics;


namespace Sage.SIM.MINOVIO
{
	/// <summary>
    /// Class to represent the Sage Timberline Office Accounting Product as a Managed Product
    /// Consumers of the managed product model can create an instance of this class to construct panel objects in SIM Managed Products
    /// and invoke properties to perform defined operations
	/// </summary>
    public class MINOVIOAccountingManagedClient : Sage.Sim.Shared.ManagedProducts.IManagedProduct
	{
        #region Constants
        /// <summary>
        /// Registry subkey holding the general settings
        /// </summary>
        const string TIMBERLINE_SUBKEY = @"Software\Timberline\General";

        /// <summary>
        /// Location of the executables used for this product
        /// </summary>
        private string fileName = "";

        /// <summary>
        /// Server name used for the Accounting product
        /// </summary>
        const string ACCOUNTING_SERVER_NAME = "Accounting Server Name";

        /// <summary>
        /// Sage Timberline Office Accounting Version
        /// </summary>
        const string SIM_SERVER_VERSION = "Accounting SIM Server Version";

        /// <summary>
        /// Sim Managed Product Name
        /// </summary>
        const string SIM_MANAGEDPRODUCT_NAME = "Accounting";

        /// <summary>
        /// Product manifest suite name to query against.
        /// </summary>
        const string PRODUCTMANIFEST_SUITE_NAME = "Timberline Office";


        #endregion

        /// <summary>
        /// Each read opens a fresh read-only handle under HKLM. OpenSubKey yields null when the
        /// subkey is absent, and the callers' catch blocks turn the resulting exception into an
        /// empty result.
        /// </summary>
        private RegistryKey _GeneralKey
        {
            get
            {
                return Registry.LocalMachine.OpenSubKey(TIMBERLINE_SUBKEY, false);
            }
        }

        private void _LogError(string strException)
        {
        }
        #region Properties

        /// <summary>
        /// Name of this managed product
        /// </summary>
        public string ProductName
        {
            get
            {
                return "MINOVIOAccounting";
            }
        }
        

        /// <summary>
        /// This is the public function for Determining if the Product is installed
        /// </summary>
        public bool IsInstalled
        {
            get
            {
                // First determine if there is an installed version of this product, and then
                // Determine if there is a server configured, if either aren't present, it's not installed
                if (("" == InstalledVersion) || ("" == ServerAddress))
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Returns the currently installed version of this product from product manifest.
        /// </summary>
        public string InstalledVersion
        {
            get
            {
                string strVersion = "";
                try
                {
                    
                    ProductManifestLite clsManifest = new ProductManifestLite();
                    System.Version v = clsManifest.GetType().Assembly.GetName().Version;

                    string versionManifest = v.Major.ToString() + "." + v.Minor.ToString();

                    // The product key becomes "SIMManagedProducts.Accounting". If this throws, the
                    // result stays "", which IsInstalled treats as not installed.
                    strVersion = clsManifest.GetSIMManagedProductVersion(PRODUCTMANIFEST_SUITE_NAME, versionManifest, String.Format("SIMManagedProducts.{0}", MINOVIOAccountingManagedClient.SIM_MANAGEDPRODUCT_NAME));

                }
                catch (Exception ex)
                {

                    string strException = "There was a problem obtaining Client version from ProductManifest.xml: " + ex.Message;
                    System.Diagnostics.Trace.WriteLine(strException);
                    _LogError(strException);
                }

                return strVersion;
            }
        }

        /// <summary>
        /// Returns a list of the Executables for this Product
        /// </summary>
        public string[] Executables
        {
            get
            {
                return new string[] { "PJ","TS","AB", "AR", "AP", "BL", "RM", "CM", "CN", "DM", "EQ", "GL", "FS", "IA", "ID", "IV", "JC", "MC", "PJ", "PR", "PM", "PO", "TR", "OD", "RT", "SM", "SI", "TC", "TS", "TX", "Desktop", "ApntEx", "EXCEL", "OUTLOOK", "WINWORD", "pjCorrLogServer","ISDAdminServices" };
            }
        }


        /// <summary>
        /// Returns the Client Version Value.
        /// </summary>
        public string SupportedVersion
        {
            get
            {
                string strVersion = "";
                try
                {
                    //Read the version from the registry
                    Object o1 = _GeneralKey.GetValue(MINOVIOAccountingManagedClient.SIM_SERVER_VERSION);

                    if (o1 != null)
                    {
                        // Any non-null value is converted with ToString, so a DWORD value comes
                        // back as its decimal text.
                        strVersion = ((string)o1.ToString());
                    }
                }
                catch (Exception ex)
                {

                    string strException = @"Unable to Read Registry Key Software\Timberline\General\Accounting SIM Server Version: " + ex.Message;
                    System.Diagnostics.Trace.WriteLine(strException);
                    _LogError(strException);
                }

                return strVersion;
            }

            set
            {
                try
                {
                    //Set the version in the registry
                    Registry.LocalMachine.OpenSubKey(TIMBERLINE_SUBKEY, true).SetValue(MINOVIOAccountingManagedClient.SIM_SERVER_VERSION, (Object)value);
                }
                catch (Exception ex)
                {
                    string strException = @"Unable to Write Registry Key: Software\Timberline\General\Accounting SIM Server Version: " + ex.Message;
                    System.Diagnostics.Trace.WriteLine(strException);
                    _LogError(strException);
                }
            }
        }

        /// <summary>
        /// Returns the Server Name/IP Address of this particular product
        /// </summary>
        public string ServerAddress
        {
            get
            {
                string strServerName = "";
                try
                {

                    // This reads the value twice, through two separate key handles. A stored empty
                    // string also yields "", which counts as no server.
                    if (_GeneralKey.GetValue(ACCOUNTING_SERVER_NAME) != null)
                    {
                        strServerName = _GeneralKey.GetValue(ACCOUNTING_SERVER_NAME).ToString();
                    }
                }
                catch (Exception ex)
                {

                    string strException = @"Some level of the following registry key doesn't exist as expected: Software\Timberline\General\Accounting Server Name: " + ex.Message;
                    System.Diagnostics.Trace.WriteLine(strException);
                    _LogError(strException);
                }
                
                return strServerName;
            }
        }

        /// <summary>
        ///   Closing this product is not supported
        /// </summary>
        public string CloseProduct()
        {
            // This reports the lack of support as returned text rather than by throwing, so
            // callers must inspect the string.
            return "Unsupported Operation";
        }

        /// <summary>
        /// Command line arguments to pass when executing
        /// </summary>
        public string CommandLineArgs
        {
            //This returns the command line arguments that are needed to launch this Product module
            get
            {
                // An empty string means no arguments are supplied at launch.
                return "";
            }
        }
        #endregion
    }
}
