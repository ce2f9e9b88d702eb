namespace Sage.MINOVIO.CloudIntegration.Common {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class StringResource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal StringResource() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Sage.MINOVIO.CloudIntegration.Common.StringResource", typeof(StringResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cannot find the company data folder &apos;{0}&apos;..
        /// </summary>
        internal static string PathForCompanyError {
            get {
                return ResourceManager.GetString("PathForCompanyError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to User &apos;{0}&apos; cannot sign in to the company data folder &apos;{1}&apos;..
        /// </summary>
        internal static string SignInError {
            get {
                return ResourceManager.GetString("SignInError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to SCA Time Entry.
        /// </summary>
        internal static string SCATimeEntry {
            get {
                return ResourceManager.GetString("SCATimeEntry", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to An error occurred creating payroll time entries..
        /// </summary>
        internal static string ErrorCreatingTimeEntries {
            get {
                return ResourceManager.GetString("ErrorCreatingTimeEntries", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to SCA Production Units.
        /// </summary>
        internal static string SCAProductionUnits {
            get {
                return ResourceManager.GetString("SCAProductionUnits", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to An error occurred creating job cost production units..
        /// </summary>
        internal static string ErrorCreatingProductionUnits {
            get {
                return ResourceManager.GetString("ErrorCreatingProductionUnits", resourceCulture);
            }
        }
    }
}
