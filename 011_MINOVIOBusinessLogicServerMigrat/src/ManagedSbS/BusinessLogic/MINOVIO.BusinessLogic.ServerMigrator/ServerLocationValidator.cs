using System;
using System.Collections.Generic;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Forms;
using System.Threading;
using Sage.IO;
using Sage.Messaging;
using Sage.Business.MINOVIO.ServerMigrator;
using Sage.Business.MINOVIO.Exceptions;

namespace Sage.Business.MINOVIO.ServerMigrator
{
    /// <summary>
    /// Validate a server location for existence of rooot and accounting subfolders that are accessible
    /// </summary>
    public class ServerLocationValidator
    {
        #region Private members

        private const bool EXISTENCE_IS_OPTIONAL = true;

        private string _serverLocation = String.Empty;
        private string _serverRootFolderPath = String.Empty;
        private DirectoryInfo _rootDirInfo = null;    //initialize in Initialize();
        private bool _serverLocationRootValidated = false;  // explicit set to false prior to processing, set to true upon success from ValidateServerLocationRoot

        private bool _validateUNCPath = true;   //default, as per defined behavior. Initialize will also set this value explicitly
        private bool _validateWinInstFolderPath = false;    //initialize in Initialize();
        private bool _validateAccountingFolderPath = true;  //default, as per defined behavior. Initialize will also set this value explicitly
        private bool _validateDictionaryFolderPath = true;  //default, as per defined behavior. Initialize will also set this value explicitly
        private bool _validateFormulaFolderPath = true;     //default, as per defined behavior. Initialize will also set this value explicitly
        private bool _validateGlobalFolderPath = true;      //default, as per defined behavior. Initialize will also set this value explicitly
        private bool _validateInquiryFolderPath = true;     //default, as per defined behavior. Initialize will also set this value explicitly
        private bool _validateReportFolderPath = true;      //default, as per defined behavior. Initialize will also set this value explicitly
        private bool _validateFileAccessControl = true;     //default, as per defined behavior. Initialize will also set this value explicitly
        private bool _isDataFolderValidation;
        private Utility.ServerLocationTypeEnum _serverLocationType; // Connect, Destination or Source ServerLocation typed object being validated

        #endregion

        #region Public Properties

        /// <summary>
        /// The user entered server location to be validated
        /// </summary>
        /// <value></value>
        public String ServerLocation
        {
            set { _serverLocation = value; }
            get { return _serverLocation; }
        }
        /// <summary>
        /// The folder path from the user-entered server location to be validated for existence that will contain the subfolders
        ///         that exist on source servers, eg: UNCPath\Accounting
        /// </summary>
        /// <value></value>
        private String ServerRootFolderPath
        {
            set { _serverRootFolderPath = value; }
            get { return _serverRootFolderPath; }
        }
        /// <summary>
        /// May be used to access the FullName property from the rootDirectoryInfo object used to reference the folder validated as the ServerRootFolderPath
        /// </summary>
        /// <value>FolderPath is constructed automatically.</value>
        public String FullServerPath { get { return _rootDirInfo.FullName; } }

        /// <summary>
        /// True allows the UNC path validation to proceed
        /// </summary>
        /// <value></value>
        public bool ValidationEnabledForUNCPath
        {
            set { _validateUNCPath = value; }
            get { return _validateUNCPath; }
        }
        /// <summary>
        /// True allows the Accounting folder path validation to proceed.
        /// </summary>
        /// <value></value>
        public bool ValidationEnabledForAccountingFolderPath
        {
            set { _validateAccountingFolderPath = value; }
            get { return _validateAccountingFolderPath; }
        }
        /// <summary>
        /// True allows the Dictionary folder path validation to proceed.
        /// </summary>
        /// <value></value>
        public bool ValidationEnabledForDictionaryFolderPath
        {
            set { _validateDictionaryFolderPath = value; }
            get { return _validateDictionaryFolderPath; }
        }
        /// <summary>
        /// True allows the Formula folder path validation to proceed.
        /// </summary>
        /// <value></value>
        public bool ValidationEnabledForFormulaFolderPath
        {
            set { _validateFormulaFolderPath = value; }
            get { return _validateFormulaFolderPath; }
        }
        /// <summary>
        /// True allows the Global folder path validation to proceed.
        /// </summary>
        /// <value></value>
        public bool ValidationEnabledForGlobalFolderPath
        {
            set { _validateGlobalFolderPath = value; }
            get { return _validateGlobalFolderPath; }
        }
        /// <summary>
        /// True allows the Inquiry folder path validation to proceed.
        /// </summary>
        /// <value></value>
        public bool ValidationEnabledForInquiryFolderPath
        {
            set { _validateInquiryFolderPath = value; }
            get { return _validateInquiryFolderPath; }
        }
        /// <summary>
        /// True allows the Report folder path validation to proceed.
        /// </summary>
        /// <value></value>
        public bool ValidationEnabledForReportFolderPath
        {
            set { _validateReportFolderPath = value; }
            get { return _validateReportFolderPath; }
        }
        /// <summary>
        /// True allows the WinInst folder path validation to proceed.
        /// </summary>
        /// <value></value>
        public bool ValidationEnabledForWinInstFolderPath
        {
            set { _validateWinInstFolderPath = value; }
            get { return _validateWinInstFolderPath; }
        }
        /// <summary>
        /// True allows the file access control validation to proceed.
        /// </summary>
        /// <value></value>
        public bool ValidationEnabledForFileAccessControl
        {
            set { _validateFileAccessControl = value; }
            get { return _validateFileAccessControl; }
        }
        /// <summary>
        /// Returns a string reflecting the kind of ServerLocation being validated, eg: "OLD" or "NEW"
        /// </summary>
        /// <remarks>used when throwing exceptions</remarks>
        public String ServerLocationTypeDescriptor
        {
            get
            {
                // Data folder validation overrides the location type in every error message.
                if (IsDataFolderValidation)
                    return StringsCustomerFacing.DataFolder;

                switch (_serverLocationType)
                {
                    case Utility.ServerLocationTypeEnum.Source:
                        return StringsCustomerFacing.Old;
                    case Utility.ServerLocationTypeEnum.Destination:
                    // Connect and any unlisted type are described as New.
                    default:
                        return StringsCustomerFacing.New;
                }
            }
        }

        #endregion
        #region Constructors/Initializing

        /// <summary>
        /// Constructor, will create an instance of the object as Source type
        /// </summary>
        public ServerLocationValidator() : this(Utility.ServerLocationTypeEnum.Source) { }   //explicitly set it as Source for safety

        /// <summary>
        /// Constructor, will create an instance of the object as being the <paramref name="serverLocationType"/>
        /// </summary>
        /// <param name="serverLocationType"></param>
        public ServerLocationValidator(Utility.ServerLocationTypeEnum serverLocationType)
        {
            // The type must be set before Initialize, because Initialize reads it to decide the
            // WinInst flag.
            _serverLocationType = serverLocationType;
            Initialize();
        }

        #endregion
        #region Validation methods

        /// <summary>
        /// Validation is performed to make sure the user-entered server name is valid and corresponds to an actually existing network path
        /// </summary>
        /// <param name="createFolderIfMissing">True creates the root folder when it doesn't exist</param>
        private void ValidateServerLocationRoot(bool createFolderIfMissing)
        {
            //reset flag
            _serverLocationRootValidated = false;
            // The trailing separator must be added before ValidateFullPath, because
            // Path.GetDirectoryName drops the last path segment: "\\srv\share\Data\" yields
            // "\\srv\share\Data", but "\\srv\share\Data" would yield "\\srv\share". The call
            // rewrites _serverLocation through the ref, so ServerLocation reads back with the
            // separator afterwards.
            Sage.IO.PathUtils.AddTrailingSeparator(ref _serverLocation);
            ValidateDirectoryName(_serverLocation);
            ServerRootFolderPath = ValidateFullPath(_serverLocation);
            ValidatePathIsUNC(ServerRootFolderPath);
            // Only the root folder can be created here; subfolders are never created, only
            // checked.
            if (createFolderIfMissing)
                _rootDirInfo = ValidateDirectoryWithCreate(ServerRootFolderPath);
            else
                _rootDirInfo = ValidateDirectoryExists(ServerRootFolderPath);

            // Access is checked right after existence. The root needs Read for a Source and Modify
            // for a Destination.
            if (_rootDirInfo != null)
                ValidateDirectoryIsAccessible(_rootDirInfo);

            //sets the flag
            _serverLocationRootValidated = true;
        }

        /// <summary>
        /// Low level validation is performed for a directory and subdirectories and file access controls, depending on user-level settings
        /// </summary>
        public void ValidateServerLocation()
        {
            ValidateServerLocation(false);
        }
        /// <summary>
        /// Low level validation is performed for a directory and subdirectories and file access controls, depending on user-level settings
        /// </summary>
        /// <param name="createFolderIfMissing"></param>
        public void ValidateServerLocation(bool createFolderIfMissing)
        {
            // Root validation must run first, since it sets _rootDirInfo and the validated flag
            // that every ValidateSubFolderPath call depends on. Each enabled check throws on its
            // first failure, so later folders are not examined.
            ValidateServerLocationRoot(createFolderIfMissing);
            if (ValidationEnabledForAccountingFolderPath)
            {
                // Only the Accounting directory's own access is checked here; none of its files
                // are.
                ValidateSubFolderPath("Accounting"); //server folder
            }
            if (ValidationEnabledForDictionaryFolderPath)
            {
                DirectoryInfo dirInfo = ValidateSubFolderPath(@"Accounting\Dict");
                ValidateFilesAreAccessible(dirInfo, "*.DCT");
            }
            if (ValidationEnabledForFormulaFolderPath)
            {
                DirectoryInfo dirInfo = ValidateSubFolderPath(@"Accounting\Formula");
                ValidateFilesAreAccessible(dirInfo, "*USER.FRM");
                ValidateFilesAreAccessible(dirInfo, "*PR.FRM");
            }
            if (ValidationEnabledForGlobalFolderPath)
            {
                DirectoryInfo globalDirInfo = ValidateSubFolderPath(@"Accounting\Global");
                ValidateFilesAreAccessible(globalDirInfo, "*.*");

                // The relative paths build on each other, e.g. "Accounting\Global" then
                // "Accounting\Global\PVData" then "Accounting\Global\PVData\MASTER_SDM".
                String pvDataRelativePath = PathUtils.Combine(@"Accounting\Global", @"PVData");
                DirectoryInfo pvdataDirInfo = ValidateSubFolderPath(pvDataRelativePath);
                ValidateFilesAreAccessible(pvdataDirInfo, "*.*");

                String masterSdmRelativePath = PathUtils.Combine(pvDataRelativePath, @"MASTER_SDM");
                // MASTER_SDM, MASTER_QLM and TAX_PRX may be absent. MASTER_QXM and MASTER_QYM must
                // exist, or FolderDoesNotExistException is thrown.
                DirectoryInfo masterSdmDirInfo = ValidateSubFolderPath(masterSdmRelativePath, true);    //allows optional folder existence
                ValidateFilesAreAccessible(masterSdmDirInfo, "*.*", true);            //recursive

                String masterQlmPath = PathUtils.Combine(pvDataRelativePath, @"MASTER_QLM");
                DirectoryInfo masterQlmDirInfo = ValidateSubFolderPath(masterQlmPath, true);             //allows optional folder existence
                ValidateFilesAreAccessible(masterQlmDirInfo, "*.*", true);            //recursive

                String masterQxmPath = PathUtils.Combine(pvDataRelativePath, @"MASTER_QXM");
                DirectoryInfo masterQxmDirInfo = ValidateSubFolderPath(masterQxmPath);
                ValidateFilesAreAccessible(masterQxmDirInfo, "*.*", true);            //recursive

                String masterQymPath = PathUtils.Combine(pvDataRelativePath, @"MASTER_QYM");
                DirectoryInfo masterQymDirInfo = ValidateSubFolderPath(masterQymPath);
                ValidateFilesAreAccessible(masterQymDirInfo, "*.*", true);            //recursive

                // Accounting\Misc is validated only when Global folder validation is enabled; it
                // has no flag of its own.
                DirectoryInfo miscDirInfo = ValidateSubFolderPath(@"Accounting\Misc");
                ValidateFilesAreAccessible(miscDirInfo, "*.*");

                String taxPrxPath = PathUtils.Combine(pvDataRelativePath, @"TAX_PRX");       //allows optional folder existence
                DirectoryInfo taxPrxDirInfo = ValidateSubFolderPath(taxPrxPath, true);
                ValidateFilesAreAccessible(taxPrxDirInfo, "*.*", true);
            }
            if (ValidationEnabledForInquiryFolderPath)
            {
                DirectoryInfo dirInfo = ValidateSubFolderPath(@"Accounting\Inquiry");
                ValidateFilesAreAccessible(dirInfo, "*USER.INQ");
            }
            if (ValidationEnabledForReportFolderPath)
            {
                DirectoryInfo dirInfo = ValidateSubFolderPath(@"Accounting\Report");
                // The pattern is an exact file name, so only USER.MNU is checked, and its absence
                // is not an error.
                ValidateFilesAreAccessible(dirInfo, "USER.MNU");
            }
            if (ValidationEnabledForWinInstFolderPath)
            {
                DirectoryInfo dirInfo = ValidateSubFolderPath(@"Accounting\WinInst");
                // WinInst is enabled by default only for Destination, so Source locations skip
                // this folder unless the flag is set explicitly.
                ValidateFilesAreAccessible(dirInfo, "*.DCT");
            }
        }

        /// <summary>
        /// Convenience method to turn off validation of all the subFolders from within this object: Accounting, Dictionaries, Formulas, Globals, Inquiry, Reports, WinInst... 
        /// </summary>
        public void DisableSubFolderValidation()
        {
            // The UNC and file access flags stay as they are, and ValidateServerLocation still
            // validates the root folder.
            ValidationEnabledForAccountingFolderPath = false;
            ValidationEnabledForDictionaryFolderPath = false;
            ValidationEnabledForFormulaFolderPath = false;
            ValidationEnabledForGlobalFolderPath = false;
            ValidationEnabledForInquiryFolderPath = false;
            ValidationEnabledForReportFolderPath = false;
            ValidationEnabledForWinInstFolderPath = false;
        }
        /// <summary>
        /// Validates that each file of the directory matching the fileFilter is accessible
        /// </summary>
        /// <param name="dirInfo"></param>
        /// <param name="fileFilter"></param>
        private void ValidateFilesAreAccessible(DirectoryInfo dirInfo, String fileFilter)
        {
            ValidateFilesAreAccessible(dirInfo, fileFilter, false);
        }
        /// <summary>
        /// Validates that each file of the directory matching the fileFilter is accessible
        /// </summary>
        /// <remarks>Search of filter is non case-sensitive</remarks>
        /// <param name="dirInfo"></param>
        /// <param name="fileFilter"></param>
        /// <param name="recursive">True requests the validation should be performed recursively</param>
        private void ValidateFilesAreAccessible(DirectoryInfo dirInfo, String fileFilter, bool recursive)
        {
            // Null or missing folders are skipped silently, which is how optional folders pass.
            // Turning off ValidationEnabledForFileAccessControl skips all file checks, but
            // directory checks still run.
            if (dirInfo != null && dirInfo.Exists && ValidationEnabledForFileAccessControl) //existence validated previously
            {
                if (recursive)
                {
                    // Recursive mode descends into every subfolder first, then checks this
                    // folder's own files. The same filter applies at every level. Subfolders
                    // reached this way get no directory access check, only their files.
                    foreach (DirectoryInfo curDir in dirInfo.GetDirectories())
                    {
                        ValidateFilesAreAccessible(curDir, fileFilter, recursive);
                    }
                    foreach (FileInfo fileInfo in dirInfo.GetFiles(fileFilter))
                    {
                        IsFileAccessible(fileInfo);
                    }
                }
                else
                {
                    // With a three-letter extension pattern such as "*.DCT", Windows wildcard
                    // matching also returns longer extensions that start with those letters, e.g.
                    // "X.DCTX".
                    FileInfo[] fileInfoCollection = dirInfo.GetFiles(fileFilter);
                    foreach (FileInfo fileInfo in fileInfoCollection)
                    {
                        IsFileAccessible(fileInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the subfolder from the server location and validates the folder exists and is accessible
        /// </summary>
        /// <param name="subFolderRelativePath"></param>
        /// <param name="existenceIsOptional">Folder can optionally be missing</param>
        /// <returns>DirectoryInfo representing the path.  It is null if it doesn't exist.</returns>
        private DirectoryInfo ValidateSubFolderPath(String subFolderRelativePath, bool existenceIsOptional)
        {
            DirectoryInfo dirInfo = null;
            // If root validation has not succeeded, this returns null without validating, so
            // callers must accept a null result.
            if (IsFullServerPathValid())
            {
                String fulldirectoryPath = PathUtils.Combine(FullServerPath, subFolderRelativePath);
                // The separator is added for the same reason as in ValidateServerLocationRoot, so
                // GetDirectoryName keeps the last segment of the subfolder path.
                PathUtils.AddTrailingSeparator(ref fulldirectoryPath);

                ValidateDirectoryName(fulldirectoryPath);
                String validatedPath = ValidateFullPath(fulldirectoryPath);
                ValidatePathIsUNC(validatedPath);
                // For a missing optional folder, dirInfo is non-null with Exists false. That is
                // why accessibility is checked only when both tests pass.
                dirInfo = ValidateDirectoryExists(validatedPath, existenceIsOptional);

                //if the folder exists, validate acessibility
                if (dirInfo != null && dirInfo.Exists)
                    ValidateDirectoryIsAccessible(dirInfo);
            }
            return dirInfo;
        }
        /// <summary>
        /// Builds the subfolder from the server location and validates the folder exists and is accessible
        /// </summary>
        /// <param name="subFolderRelativePath"></param>
        /// <returns>DirectoryInfo representing the path.  It is null if it doesn't exist.</returns>
        private DirectoryInfo ValidateSubFolderPath(String subFolderRelativePath)
        {
            return ValidateSubFolderPath(subFolderRelativePath, false);
        }

        /// <summary>
        /// True if this server location object has been validated to exist and represent the Data Folder
        /// </summary>
        public bool IsDataFolderValidation
        {
            get { return _isDataFolderValidation; }
            set { _isDataFolderValidation = value; }
        }
        /// <summary>
        /// Resets the object to initialized state
        /// </summary>
        private void Initialize()
        {
            ServerRootFolderPath = String.Empty; //used to hold ServerRootFolderPath
            _rootDirInfo = null;            // holds the directoryInfo of the rooth folder path provided by user and validated.

            //make sure it's the UNC FolderPath, also, enable the UNC_ValidFolderPath flag.
            //This flag might be turned off by the user on their own, eg: a network folder path that is not a UNC path name
            ValidationEnabledForUNCPath = true;

            //associated with the flags by name, eg:  _validateWinInstFolderPath, etc.
            ValidationEnabledForAccountingFolderPath = true;
            ValidationEnabledForDictionaryFolderPath = true;
            ValidationEnabledForFormulaFolderPath = true;
            ValidationEnabledForGlobalFolderPath = true;
            ValidationEnabledForInquiryFolderPath = true;
            ValidationEnabledForReportFolderPath = true;
            ValidationEnabledForFileAccessControl = true;    //must be explicit +++ by design
            // Types other than Source and Destination leave the WinInst flag unchanged, at its
            // field default of false.
            switch (_serverLocationType)
            {
                case Utility.ServerLocationTypeEnum.Source:
                    ValidationEnabledForWinInstFolderPath = false;
                    break;
                case Utility.ServerLocationTypeEnum.Destination:
                    ValidationEnabledForWinInstFolderPath = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Determines if the await validation of the rootFolderPath was successful, and returns false if not
        /// </summary>
        /// <returns>True if the rootServerLocationFolderPath was successfully validated</returns>
        private bool IsFullServerPathValid()
        {
            // The flag is tested first so the short-circuit stops FullServerPath from being read
            // while _rootDirInfo is still null, which would throw NullReferenceException. A failed
            // root validation leaves the flag false, so every later subfolder check returns null
            // without checking anything.
            return _serverLocationRootValidated && !String.IsNullOrEmpty(FullServerPath);
        }

        /// <summary>
        /// The required right depends on the location type: Source files need Read, Destination
        /// files need Modify. Any other type, e.g. Connect, gets no check and never throws here.
        /// </summary>
        private void IsFileAccessible(FileInfo fileInfo)
        {
            switch (_serverLocationType)
            {
                case Utility.ServerLocationTypeEnum.Source:
                    IsFileAccessible(fileInfo, FileSystemRights.Read);
                    break;
                case Utility.ServerLocationTypeEnum.Destination:
                    IsFileAccessible(fileInfo, FileSystemRights.Modify);
                    break;
                default:
                    break;
            }
        }
        private void IsFileAccessible(FileInfo fileInfo, FileSystemRights rights)
        {
            WindowsIdentity user = WindowsIdentity.GetCurrent();
            // The policy is set before reading Thread.CurrentPrincipal so that it resolves to a
            // WindowsPrincipal, which the cast on the next line relies on. The policy applies to
            // the whole application domain and is set again on every call.
            AppDomain.CurrentDomain.SetPrincipalPolicy(PrincipalPolicy.WindowsPrincipal);
            WindowsPrincipal principal = (WindowsPrincipal)Thread.CurrentPrincipal;
            switch (rights)
            {
                case FileSystemRights.Read:
                    {
                        if (!HasReadAccess(user, principal, fileInfo))
                        {
                            String errorMsg = String.Format(StringsCustomerFacing.AccessDeniedException, ServerLocationTypeDescriptor, fileInfo.FullName);
                            throw new AccessDeniedException(errorMsg, new Sage.Business.MINOVIO.Exceptions.ApplicationException());
                        }
                        break;
                    }
                case FileSystemRights.Modify:
                    {
                        if (!HasModifyAccess(user, principal, fileInfo))
                        {
                            String errorMsg = String.Format(StringsCustomerFacing.AccessDeniedException, ServerLocationTypeDescriptor, fileInfo.FullName);
                            throw new AccessDeniedException(errorMsg, new Sage.Business.MINOVIO.Exceptions.ApplicationException());
                        }
                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// Directories follow the same rule as files: Read for Source, Modify for Destination, and
        /// no check for other types.
        /// </summary>
        private void ValidateDirectoryIsAccessible(DirectoryInfo dirInfo)
        {
            switch (_serverLocationType)
            {
                case Utility.ServerLocationTypeEnum.Source:
                    ValidateDirectoryIsAccessible(dirInfo, FileSystemRights.Read);
                    break;
                case Utility.ServerLocationTypeEnum.Destination:
                    ValidateDirectoryIsAccessible(dirInfo, FileSystemRights.Modify);
                    break;
                default:
                    break;
            }
        }

        private void ValidateDirectoryIsAccessible(DirectoryInfo dirInfo, FileSystemRights rights)
        {
            WindowsIdentity user = WindowsIdentity.GetCurrent();
            // This is the same principal setup as for files; the cast below depends on it.
            AppDomain.CurrentDomain.SetPrincipalPolicy(PrincipalPolicy.WindowsPrincipal);
            WindowsPrincipal principal = (WindowsPrincipal)Thread.CurrentPrincipal;
            switch (rights)
            {
                case FileSystemRights.Read:
                    {
                        if (!HasReadAccess(user, principal, dirInfo))
                        {
                            String errorMsg = String.Format(StringsCustomerFacing.AccessDeniedException, ServerLocationTypeDescriptor, dirInfo.FullName);
                            throw new AccessDeniedException(errorMsg, new Sage.Business.MINOVIO.Exceptions.ApplicationException());
                        }
                        break;
                    }
                case FileSystemRights.Modify:
                    {
                        if (!HasModifyAccess(user, principal, dirInfo))
                        {
                            String errorMsg = String.Format(StringsCustomerFacing.AccessDeniedException, ServerLocationTypeDescriptor, dirInfo.FullName);
                            throw new AccessDeniedException(errorMsg, new Sage.Business.MINOVIO.Exceptions.ApplicationException());
                        }
                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// Creates a DirectoryInfo object based upon validted user entered path
        /// </summary>
        /// <param name="path"></param>
        /// <param name="existenceIsOptional">An optional directory is not required to exist for this method to return successfully.</param>
        /// <param name="createFolderIfMissing">True creates the directory when it doesn't exist.</param>
        /// <returns>The DirectoryInfo object of the path.</returns>
        private DirectoryInfo ValidateDirectoryExists(String path, bool existenceIsOptional, bool createFolderIfMissing)
        {
            DirectoryInfo directoryInfo = null;
            try
            {
                directoryInfo = new DirectoryInfo(path);
                // GetAccessControl is called only to probe the folder. A
                // DirectoryNotFoundException is swallowed so the missing case is handled by the
                // Exists test below. Any other failure is reported as access denied.
                directoryInfo.GetAccessControl();
            }
            catch (Exception e)
            {
                DirectoryNotFoundException directoryNotFoundException = e as DirectoryNotFoundException;
                if (directoryNotFoundException == null)
                {
                    String errorMsg = String.Format(StringsCustomerFacing.AccessDeniedException, ServerLocationTypeDescriptor, directoryInfo.FullName);
                    throw new AccessDeniedException(errorMsg, e);
                }
            }

            if (directoryInfo != null && !directoryInfo.Exists)
            {
                // createFolderIfMissing takes precedence over existenceIsOptional. When neither
                // applies, a missing folder throws FolderDoesNotExistException. When only
                // existenceIsOptional applies, the DirectoryInfo of the missing folder is still
                // returned, not null.
                if (createFolderIfMissing)
                {
                    try
                    {
                        directoryInfo.Create();
                    }
                    catch (Exception cannotCreateExc)
                    {
                        String errorMsg1 = String.Format(StringsCustomerFacing.CannotCreateFolderException, ServerLocationTypeDescriptor, directoryInfo.FullName);
                        throw new CannotCreateFolderException(errorMsg1, cannotCreateExc);
                    }
                }
                else if (!existenceIsOptional)
                {
                    String errorMsg2 = String.Format(StringsCustomerFacing.FolderDoesNotExistException, ServerLocationTypeDescriptor, directoryInfo.FullName);
                    throw new FolderDoesNotExistException(errorMsg2, new Sage.Business.MINOVIO.Exceptions.ApplicationException());
                }
            }
            return directoryInfo;
        }
        /// <summary>
        /// Creates a DirectoryInfo object based upon validted user entered path
        /// </summary>
        /// <param name="path"></param>
        /// <param name="existenceIsOptional">An optional directory is not required to exist for this method to return successfully.</param>
        /// <returns>The DirectoryInfo object of the path.</returns>
        private DirectoryInfo ValidateDirectoryExists(String path, bool existenceIsOptional)
        {
            return ValidateDirectoryExists(path, existenceIsOptional, false);
        }
        private DirectoryInfo ValidateDirectoryExists(String path)
        {
            return ValidateDirectoryExists(path, false, false);
        }
        private DirectoryInfo ValidateDirectoryWithCreate(String path)
        {
            return ValidateDirectoryExists(path, false, true);
        }

        /// <summary>
        /// Validates that the given path is a UNC path, when UNC validation is enabled.
        /// </summary>
        /// <param name="path"></param>
        private void ValidatePathIsUNC(String path)
        {
            // This check runs for the root and for every subfolder. Turning it off accepts non-UNC
            // paths such as local drive paths.
            if (ValidationEnabledForUNCPath)
            {
                //returns true if the serverLocation path represents a UNC(Universal Naming Convention) path.
                //eg: "\\localhost\ClientOnSvr\" returns true, "c:\ClientOnSvr\" returns false,
                //    and "ClientOnSvr\" is not validated to be a UNC path
                if (!PathUtils.IsPathUNC(path))
                {
                    String errorMsg = String.Format(StringsCustomerFacing.FolderIsNotUNCException, ServerLocationTypeDescriptor, path);
                    throw new InvalidFolderException(errorMsg, new Sage.Business.MINOVIO.Exceptions.ApplicationException());
                }
            }
        }

        /// <summary>
        /// Performs UNC validation on the user entered serverLocation to determine if it's the Data representing the Data folder
        /// </summary>
        public void ValidateDataFolderPathIsUNC()
        {
            if (!PathUtils.IsPathUNC(ServerLocation))
            {
                String warningMsg = String.Format(StringsCustomerFacing.DataFolderPathIsUNC_ConfirmationMessage, ServerLocation);
            }
        }

        /// <summary>
        /// Initial validation of user input
        /// </summary>
        /// <param name="path">The validated serverLocation: fullPath, UNC, etc.</param>
        /// <returns>The directory name of the given path.</returns>
        private String ValidateFullPath(String path)
        {
            String validatedPath = String.Empty;
            try
            {
                // GetDirectoryName throws on invalid path characters, and that is reported as
                // InvalidFolderException. A null result, as for a root path, or a result
                // PathUtils.IsPath rejects also fails below.
                validatedPath = Path.GetDirectoryName(path);
            }
            catch (Exception e)
            {
                String errorMsg = String.Format(StringsCustomerFacing.InvalidFolderException, ServerLocationTypeDescriptor, path);
                throw new InvalidFolderException(errorMsg, e);
            }

            if (validatedPath == null || !PathUtils.IsPath(validatedPath))
            {
                String errorMsg = String.Format(StringsCustomerFacing.InvalidFolderException, ServerLocationTypeDescriptor, path);
                throw new InvalidFolderException(errorMsg, new Sage.Business.MINOVIO.Exceptions.ApplicationException());
            }
            return validatedPath;
        }

        /// <summary>
        /// Initial validation of user input.
        /// </summary>
        /// <param name="directoryPath"></param>
        /// <remarks>This does a simple dirName validation only, eg: can't contain a ':' colon</remarks>
        private void ValidateDirectoryName(String directoryPath)
        {
            try
            {
                // A DirectoryInfo is constructed only so that its constructor rejects malformed
                // paths. The object is discarded and the framework's message is passed through
                // unchanged.
                DirectoryInfo xx = new DirectoryInfo(directoryPath);
            }
            catch (Exception e)
            {
                throw new InvalidFolderException(e.Message, e);
            }
        }

        #region Access validations

        private bool HasReadAccess(WindowsIdentity user, WindowsPrincipal principal, FileInfo fileInfo)
        {
            // Passing true, true returns both explicit and inherited rules. Asking for
            // SecurityIdentifier is what makes the cast of IdentityReference below valid.
            AuthorizationRuleCollection authorizationRuleCollection =
                fileInfo.GetAccessControl().
                    GetAccessRules(true, true, typeof(SecurityIdentifier));

            //we want to make sure the user has Allow and not Deny permission, so a flag is used... end result is isAllowed ture and isDenied false
            bool isAllowed = false; 
            bool isDenied = false;
            // The order of rules in the collection does not matter. Any matching Deny overrides
            // any matching Allow because both are collected as flags and combined after the loop.
            // With no matching rule at all, the result is false.
            for (int index = 0; index < authorizationRuleCollection.Count; index++)
            {
                FileSystemAccessRule rule = (FileSystemAccessRule)authorizationRuleCollection[index];
                // A rule applies when its SID is the current user's own or that of a group the
                // principal is a member of.
                if (user.User.Equals(rule.IdentityReference) || principal.IsInRole((SecurityIdentifier)rule.IdentityReference))
                {
                    if (rule.AccessControlType.Equals(AccessControlType.Deny))
                    {
                        // A Deny rule counts only when it covers every bit of Read, which is a
                        // combination of several rights. A Deny of ReadData alone leaves isDenied
                        // false.
                        if ((rule.FileSystemRights & FileSystemRights.Read)
                             == FileSystemRights.Read)
                        {
                            isDenied = true;
                        }
                    }
                    else if (rule.AccessControlType.Equals(AccessControlType.Allow))
                    {
                        // Each Allow rule is tested on its own and must carry the whole Read mask.
                        // Read split across two rules, e.g. ReadData in one and ReadPermissions in
                        // another, does not set isAllowed.
                        if ((rule.FileSystemRights & FileSystemRights.Read)
                             == FileSystemRights.Read)
                        {
                            isAllowed = true;
                        }
                    }
                }
            }
            if (isAllowed && !isDenied)
            {
                return true;
            }
            return false;
        }

        private bool HasModifyAccess(WindowsIdentity user, WindowsPrincipal principal, FileInfo fileInfo)
        {
            AuthorizationRuleCollection authorizationRuleCollection =
                fileInfo.GetAccessControl().
                    GetAccessRules(true, true, typeof(SecurityIdentifier));
            bool isAllowed = false; //we want to make sure the user has Allow and not Deny permission, so a flag is used... end result is isAllowed ture and isDenied false
            bool isDenied = false;
            for (int index = 0; index < authorizationRuleCollection.Count; index++)
            {
                FileSystemAccessRule rule = (FileSystemAccessRule)authorizationRuleCollection[index];
                if (user.User.Equals(rule.IdentityReference) || principal.IsInRole((SecurityIdentifier)rule.IdentityReference))
                {
                    if (rule.AccessControlType.Equals(AccessControlType.Deny))
                    {
                        // This has the same structure as HasReadAccess but tests against Modify,
                        // which bundles Write, ReadAndExecute and Delete. A Deny covering only
                        // Delete leaves isDenied false, and an Allow must carry the whole Modify
                        // mask.
                        if ((rule.FileSystemRights & FileSystemRights.Modify)
                             == FileSystemRights.Modify)
                        {
                            isDenied = true;
                        }
                    }
                    else if (rule.AccessControlType.Equals(AccessControlType.Allow))
                    {
                        if ((rule.FileSystemRights & FileSystemRights.Modify)
                             == FileSystemRights.Modify)
                        {
                            isAllowed = true;
                        }
                    }
                }
            }
            if (isAllowed && !isDenied)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// This applies the same Read evaluation as the FileInfo overload to the directory's own
        /// ACL.
        /// </summary>
        private bool HasReadAccess(WindowsIdentity user, WindowsPrincipal principal, DirectoryInfo directory)
        {
            AuthorizationRuleCollection authorizationRuleCollection =
                directory.GetAccessControl().
                    GetAccessRules(true, true, typeof(SecurityIdentifier));

            //we want to make sure the user has "Allow" and not "Deny" permission, so a flag is used... end result is isAllowed ture and isDenied false
            bool isAllowed = false;
            bool isDenied = false;
            for (int index = 0; index < authorizationRuleCollection.Count; index++)
            {
                FileSystemAccessRule rule = (FileSystemAccessRule)authorizationRuleCollection[index];
                if (user.User.Equals(rule.IdentityReference) || principal.IsInRole((SecurityIdentifier)rule.IdentityReference))
                {
                    if (rule.AccessControlType.Equals(AccessControlType.Deny))
                    {
                        if ((rule.FileSystemRights & FileSystemRights.Read)
                             == FileSystemRights.Read)
                        {
                            isDenied = true;
                        }
                    }
                    else if (rule.AccessControlType.Equals(AccessControlType.Allow))
                    {
                        if ((rule.FileSystemRights & FileSystemRights.Read)
                             == FileSystemRights.Read)
                        {
                            isAllowed = true;
                        }
                    }
                }
            }
            if (isAllowed && !isDenied)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// This applies the same Modify evaluation as the FileInfo overload to the directory's own
        /// ACL.
        /// </summary>
        private bool HasModifyAccess(WindowsIdentity user, WindowsPrincipal principal, DirectoryInfo directory)
        {
            AuthorizationRuleCollection authorizationRuleCollection =
                directory.GetAccessControl().
                    GetAccessRules(true, true, typeof(SecurityIdentifier));

            //we want to make sure the user has Allow and not Deny permission, so a flag is used... end result is isAllowed ture and isDenied false
            bool isAllowed = false;
            bool isDenied = false;
            for (int index = 0; index < authorizationRuleCollection.Count; index++)
            {
                FileSystemAccessRule rule = (FileSystemAccessRule)authorizationRuleCollection[index];
                if (user.User.Equals(rule.IdentityReference) || principal.IsInRole((SecurityIdentifier)rule.IdentityReference))
                {
                    if (rule.AccessControlType.Equals(AccessControlType.Deny))
                    {
                        if ((rule.FileSystemRights & FileSystemRights.Modify)
                             == FileSystemRights.Modify)
                        {
                            isDenied = true;
                        }
                    }
                    else if (rule.AccessControlType.Equals(AccessControlType.Allow))
                    {
                        if ((rule.FileSystemRights & FileSystemRights.Modify)
                             == FileSystemRights.Modify)
                        {
                            isAllowed = true;
                        }
                    }
                }
            }
            if (isAllowed && !isDenied)
            {
                return true;
            }
            return false;
        }
        #endregion

        #endregion
    }

}
