using System;
using System.Collections.Generic;
using System.Linq;
using Sage.CRE.CloudConnector.Integration.Interfaces;
using Sage.CRE.CloudConnector.Integration.Interfaces.DataContracts;
using System.IO;
using System.Security;
using System.Reflection;
using Sage.Configuration;


namespace Sage.MINOVIO.CloudIntegration.Common
{
    /// <summary>
    /// Each public method opens its own connection for one list, hashes the result, and compares
    /// the hash with the caller's token. Nothing is kept between calls except the static shared
    /// path and the resolve handlers attached to the current AppDomain.
    /// </summary>
    public class EntityRetriever : IEntityRetrieval, IEntityRetrievalV2
    {

        /// <summary>
        ///     Gets a collection of Jobs
        /// </summary>
        /// <param name="username">Authenticated user name</param>
        /// <param name="password">Authenticated user password</param>
        /// <param name="dataFolderPath">The path to the data folder that the integration should use in order to connect to Sage 300.</param>
        /// <param name="hashValue">Ticket passed back from previous get call (cached ticket), if this matches the calced hash then
        ///     the records have not changed, no payload is returned
        ///     and the response hash return property is set to True. If this value is null/empty or doesnt match then the payload is returned
        ///     and the response hash returned property is set to False.</param>
        /// <returns>GetJobsResponse</returns>
        public GetJobsResponse GetJobs(string username, SecureString password, string dataFolderPath, string hashValue)
        {
            AppDomain currentDomain = AppDomain.CurrentDomain;
            // The resolve handler is attached before the connection is made, so assemblies pulled
            // in while connecting and listing can be found in the shared folder.
            currentDomain.AssemblyResolve += new ResolveEventHandler(AssemblyResolveHandler);
            Job[] jobs = null;
            var errors = new List<ErrorInformation>();
            var warnings = new List<string>();
            bool success = true;
            // A missing or nonexistent folder adds one error and clears success. The connection is
            // then never created, and the method falls through to the error response.
            CheckDataFolder(dataFolderPath, errors, ref success);
            if (success)
            {
                var connection = new DataConnectionProvider(username, password, dataFolderPath);
                bool connectionEstablished = false;
                try
                {
                    connection.EstablishConnection();
                    // The record-level security flag is set after the connection is up and before
                    // the list is read. It is a static call, so it is not tied to this connection
                    // instance.
                    DataConnectionProvider.SetRecordLevelSecurityFlag(false);
                    // The flag is set only after both calls above return. If either throws, the
                    // finally block skips Dispose.
                    connectionEstablished = true;
                    jobs = ListProvider.GetJobs();
                }
                catch (Exception ex)
                {
                    CloudUtility.FormatExceptionText(ex, "", ref errors, ref warnings);
                    success = false;
                }
                finally
                {
                    // Dispose is reached only when EstablishConnection and the security-flag call
                    // both completed.
                    if (connectionEstablished)
                    {
                        connection.Dispose();
                    }

                }
            }

            // Success here means the folder exists and the list was read without an exception. The
            // hash is only computed on this path, so a failed call never returns a token.
            if (success)
            {
                string newHash = HashCode.GenerateHashCode(jobs).ToString();
                // A null or empty hashValue from a first call compares unequal to the computed
                // text, so the full list is sent back.
                bool hashesAreEqual = newHash == hashValue;
                if (hashesAreEqual)
                {
                    // When the token matches, the jobs are replaced with an empty array rather
                    // than null, so the caller receives an empty collection together with the same
                    // token and the matched flag set.
                    jobs = new List<Job>().ToArray();
                }
                return new GetJobsResponse(warnings, newHash, hashesAreEqual, jobs);
            }

            // Every failure ends here, whether a bad folder or an exception while connecting or
            // listing. The collected errors and warnings go back with a five-minute TimeSpan and
            // no hash.
            return new GetJobsResponse(errors, TimeSpan.FromMinutes(5), warnings);
        }

        /// <summary>
        /// Only ever clears success and never sets it, so callers must start with success set to
        /// true. It adds at most one error per call.
        /// </summary>
        private static void CheckDataFolder(string dataFolderPath, List<ErrorInformation> errors, ref bool success)
        {
            if (string.IsNullOrEmpty(dataFolderPath) || !Directory.Exists(dataFolderPath))
            {
                // Null is replaced so the folder placeholder in the message is filled with an
                // empty string.
                if (dataFolderPath == null)
                {
                    dataFolderPath = "";
                }
                string errorMessage = string.Format(StringResource.PathForCompanyError, dataFolderPath);

                // The same message text is used for both fields of the error.
                errors.Add(new ErrorInformation(errorMessage, errorMessage));
                success = false;
            }
        }

        /// <summary>
        ///     Gets a collection of SubJobs
        /// </summary>
        /// <param name="userName">Authenticated user name</param>
        /// <param name="password">Authenticated user password</param>
        /// <param name="dataFolderPath">The path to the data folder that the integration should use in order to connect to Sage 300.</param>
        /// <param name="hashValue">Ticket passed back from previous get call (cached ticket), if this matches the calced hash then
        ///     the records have not changed, no payload is returned
        ///     and the response hash return property is set to True. If this value is null/empty or doesnt match then the payload is returned
        ///     and the response hash returned property is set to False.</param>
        /// <returns>Response Entity based on the entity type of the method</returns>
        public EntityContainer<SubJob> GetSubJobs(string userName, SecureString password, string dataFolderPath, string hashValue)
        {
            AppDomain currentDomain = AppDomain.CurrentDomain;
            currentDomain.AssemblyResolve += new ResolveEventHandler(AssemblyResolveHandler);
            SubJob[] subJobs = null;
            var errors = new List<ErrorInformation>();
            var warnings = new List<string>();
            bool success = true;
            CheckDataFolder(dataFolderPath, errors, ref success);
            if (success)
            {
                var connection = new DataConnectionProvider(userName, password, dataFolderPath);
                bool connectionEstablished = false;
                try
                {
                    connection.EstablishConnection();
                    DataConnectionProvider.SetRecordLevelSecurityFlag(false);
                    connectionEstablished = true;
                    subJobs = ListProvider.GetSubJobs();
                }
                catch (Exception ex)
                {
                    CloudUtility.FormatExceptionText(ex, "", ref errors, ref warnings);
                    success = false;
                }
                finally
                {
                    if (connectionEstablished)
                    {
                        connection.Dispose();
                    }

                }
            }
            if (success)
            {
                // The token covers the whole sub-job list, so any change to a record yields a new
                // token and a full payload.
                string newHash = HashCode.GenerateHashCode(subJobs).ToString();
                bool hashesAreEqual = newHash == hashValue;
                if (hashesAreEqual)
                {
                    // On a match only the token and flag are returned. Warnings are replaced by an
                    // empty array, unlike GetJobs, GetVendors and GetContacts, which still pass
                    // their warnings when the hash matches.
                    return new EntityContainer<SubJob>(new string[0], newHash, hashesAreEqual, new SubJob[0]);
                }
                else
                {
                    return new EntityContainer<SubJob>(warnings, newHash, hashesAreEqual, subJobs);
                }

            }


            return new EntityContainer<SubJob>(errors, TimeSpan.FromMinutes(5), warnings);
        }

        /// <summary>
        /// Gets a collection of CostCodes
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="hashValue">hashvalue returned from response to these methods</param>
        /// <returns></returns>
        public EntityContainer<CostCode> GetCostCodes(string userName, SecureString password, string dataFolderPath, string hashValue)
        {
            AppDomain currentDomain = AppDomain.CurrentDomain;
            currentDomain.AssemblyResolve += new ResolveEventHandler(AssemblyResolveHandler);
            CostCode[] costCodes = null;
            var errors = new List<ErrorInformation>();
            var warnings = new List<string>();
            bool success = true;
            CheckDataFolder(dataFolderPath, errors, ref success);
            if (success)
            {
                var connection = new DataConnectionProvider(userName, password, dataFolderPath);
                bool connectionEstablished = false;
                try
                {
                    connection.EstablishConnection();
                    DataConnectionProvider.SetRecordLevelSecurityFlag(false);
                    connectionEstablished = true;
                    costCodes = ListProvider.GetCostCodes();
                }
                catch (Exception ex)
                {
                    CloudUtility.FormatExceptionText(ex, "", ref errors, ref warnings);
                    success = false;
                }
                finally
                {
                    if (connectionEstablished)
                    {
                        connection.Dispose();
                    }
                }
            }
            if (success)
            {
                string newHash = HashCode.GenerateHashCode(costCodes).ToString();
                bool hashesAreEqual = newHash == hashValue;
                if (hashesAreEqual)
                {
                    return new EntityContainer<CostCode>(new string[0], newHash, hashesAreEqual, new CostCode[0]);
                }
                else
                {
                    return new EntityContainer<CostCode>(warnings, newHash, hashesAreEqual, costCodes);
                }

            }


            return new EntityContainer<CostCode>(errors, TimeSpan.FromMinutes(5), warnings);
        }

        /// <summary>
        /// Gets a collection of Category
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="hashValue">hashvalue returned from response to these methods</param>
        /// <returns></returns>
        public EntityContainer<Category> GetCategories(string userName, SecureString password, string dataFolderPath, string hashValue)
        {
            AppDomain currentDomain = AppDomain.CurrentDomain;
            currentDomain.AssemblyResolve += new ResolveEventHandler(AssemblyResolveHandler);
            Category[] categories = null;
            var errors = new List<ErrorInformation>();
            var warnings = new List<string>();
            bool success = true;
            CheckDataFolder(dataFolderPath, errors, ref success);
            if (success)
            {
                var connection = new DataConnectionProvider(userName, password, dataFolderPath);
                bool connectionEstablished = false;
                try
                {
                    connection.EstablishConnection();
                    DataConnectionProvider.SetRecordLevelSecurityFlag(false);
                    connectionEstablished = true;
                    categories = ListProvider.GetCategories();
                }
                catch (Exception ex)
                {
                    CloudUtility.FormatExceptionText(ex, "", ref errors, ref warnings);
                    success = false;
                }
                finally
                {
                    if (connectionEstablished)
                    {
                        connection.Dispose();
                    }
                }
            }
            if (success)
            {
                string newHash = HashCode.GenerateHashCode(categories).ToString();
                bool hashesAreEqual = newHash == hashValue;
                if (hashesAreEqual)
                {
                    return new EntityContainer<Category>(new string[0], newHash, hashesAreEqual, new Category[0]);
                }
                else
                {
                    return new EntityContainer<Category>(warnings, newHash, hashesAreEqual, categories);
                }

            }


            return new EntityContainer<Category>(errors, TimeSpan.FromMinutes(5), warnings);
        }

        /// <summary>
        /// Gets a collection of Employees
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="hashValue">hashvalue returned from response to these methods</param>
        /// <returns></returns>
        public EntityContainer<Employee> GetEmployees(string userName, SecureString password, string dataFolderPath, string hashValue)
        {
            AppDomain currentDomain = AppDomain.CurrentDomain;
            currentDomain.AssemblyResolve += new ResolveEventHandler(AssemblyResolveHandler);
            Employee[] categories = null;
            var errors = new List<ErrorInformation>();
            var warnings = new List<string>();
            bool success = true;
            CheckDataFolder(dataFolderPath, errors, ref success);
            if (success)
            {
                var connection = new DataConnectionProvider(userName, password, dataFolderPath);
                bool connectionEstablished = false;
                try
                {
                    connection.EstablishConnection();
                    DataConnectionProvider.SetRecordLevelSecurityFlag(false);
                    connectionEstablished = true;
                    categories = ListProvider.GetEmployees();
                }
                catch (Exception ex)
                {
                    CloudUtility.FormatExceptionText(ex, "", ref errors, ref warnings);
                    success = false;
                }
                finally
                {
                    if (connectionEstablished)
                    {
                        connection.Dispose();
                    }
                }
            }
            if (success)
            {
                string newHash = HashCode.GenerateHashCode(categories).ToString();
                bool hashesAreEqual = newHash == hashValue;
                if (hashesAreEqual)
                {
                    return new EntityContainer<Employee>(new string[0], newHash, hashesAreEqual, new Employee[0]);
                }
                else
                {
                    return new EntityContainer<Employee>(warnings, newHash, hashesAreEqual, categories);
                }

            }


            return new EntityContainer<Employee>(errors, TimeSpan.FromMinutes(5), warnings);
        }

        /// <summary>
        /// Gets a collection of PayTypes
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="hashValue">hashvalue returned from response to these methods</param>
        /// <returns></returns>
        public EntityContainer<PayType> GetPayTypes(string userName, SecureString password, string dataFolderPath, string hashValue)
        {
            AppDomain currentDomain = AppDomain.CurrentDomain;
            currentDomain.AssemblyResolve += new ResolveEventHandler(AssemblyResolveHandler);
            PayType[] items = null;
            var errors = new List<ErrorInformation>();
            var warnings = new List<string>();
            bool success = true;
            CheckDataFolder(dataFolderPath, errors, ref success);
            if (success)
            {
                var connection = new DataConnectionProvider(userName, password, dataFolderPath);
                bool connectionEstablished = false;
                try
                {
                    connection.EstablishConnection();
                    DataConnectionProvider.SetRecordLevelSecurityFlag(false);
                    connectionEstablished = true;
                    items = ListProvider.GetPayTypes();
                }
                catch (Exception ex)
                {
                    CloudUtility.FormatExceptionText(ex, "", ref errors, ref warnings);
                    success = false;
                }
                finally
                {
                    if (connectionEstablished)
                    {
                        connection.Dispose();
                    }
                }
            }
            if (success)
            {
                string newHash = HashCode.GenerateHashCode(items).ToString();
                bool hashesAreEqual = newHash == hashValue;
                if (hashesAreEqual)
                {
                    return new EntityContainer<PayType>(new string[0], newHash, hashesAreEqual, new PayType[0]);
                }
                else
                {
                    return new EntityContainer<PayType>(warnings, newHash, hashesAreEqual, items);
                }

            }


            return new EntityContainer<PayType>(errors, TimeSpan.FromMinutes(5), warnings);
        }

        /// <summary>
        /// Gets a collection of Certification
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="hashValue">hashvalue returned from response to these methods</param>
        /// <returns></returns>
        public EntityContainer<Certification> GetCertifications(string userName, SecureString password, string dataFolderPath, string hashValue)
        {
            AppDomain currentDomain = AppDomain.CurrentDomain;
            currentDomain.AssemblyResolve += new ResolveEventHandler(AssemblyResolveHandler);
            Certification[] items = null;
            var errors = new List<ErrorInformation>();
            var warnings = new List<string>();
            bool success = true;
            CheckDataFolder(dataFolderPath, errors, ref success);
            if (success)
            {
                var connection = new DataConnectionProvider(userName, password, dataFolderPath);
                bool connectionEstablished = false;
                try
                {
                    connection.EstablishConnection();
                    DataConnectionProvider.SetRecordLevelSecurityFlag(false);
                    connectionEstablished = true;
                    items = ListProvider.GetCertifications();
                }
                catch (Exception ex)
                {
                    CloudUtility.FormatExceptionText(ex, "", ref errors, ref warnings);
                    success = false;
                }
                finally
                {
                    if (connectionEstablished)
                    {
                        connection.Dispose();
                    }
                }
            }
            if (success)
            {
                string newHash = HashCode.GenerateHashCode(items).ToString();
                bool hashesAreEqual = newHash == hashValue;
                if (hashesAreEqual)
                {
                    return new EntityContainer<Certification>(new string[0], newHash, hashesAreEqual, new Certification[0]);
                }
                else
                {
                    return new EntityContainer<Certification>(warnings, newHash, hashesAreEqual, items);
                }

            }


            return new EntityContainer<Certification>(errors, TimeSpan.FromMinutes(5), warnings);
        }

        /// <summary>
        /// Gets a collection of Equipment
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="hashValue">hashvalue returned from response to these methods</param>
        /// <returns></returns>
        public EntityContainer<Equipment> GetEquipments(string userName, SecureString password, string dataFolderPath, string hashValue)
        {
            AppDomain currentDomain = AppDomain.CurrentDomain;
            currentDomain.AssemblyResolve += new ResolveEventHandler(AssemblyResolveHandler);
            Equipment[] items = null;
            var errors = new List<ErrorInformation>();
            var warnings = new List<string>();
            bool success = true;
            CheckDataFolder(dataFolderPath, errors, ref success);
            if (success)
            {
                var connection = new DataConnectionProvider(userName, password, dataFolderPath);
                bool connectionEstablished = false;
                try
                {
                    connection.EstablishConnection();
                    DataConnectionProvider.SetRecordLevelSecurityFlag(false);
                    connectionEstablished = true;
                    items = ListProvider.GetEquipments();
                }
                catch (Exception ex)
                {
                    CloudUtility.FormatExceptionText(ex, "", ref errors, ref warnings);
                    success = false;
                }
                finally
                {
                    if (connectionEstablished)
                    {
                        connection.Dispose();
                    }
                }
            }
            if (success)
            {
                string newHash = HashCode.GenerateHashCode(items).ToString();
                bool hashesAreEqual = newHash == hashValue;
                if (hashesAreEqual)
                {
                    return new EntityContainer<Equipment>(new string[0], newHash, hashesAreEqual, new Equipment[0]);
                }
                else
                {
                    return new EntityContainer<Equipment>(warnings, newHash, hashesAreEqual, items);
                }

            }


            return new EntityContainer<Equipment>(errors, TimeSpan.FromMinutes(5), warnings);
        }

        /// <summary>
        /// Gets a collection of EquipmentCostCode
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="hashValue">hashvalue returned from response to these methods</param>
        /// <returns></returns>
        public EntityContainer<EquipmentCostCode> GetEquipmentCostCodes(string userName, SecureString password, string dataFolderPath, string hashValue)
        {
            AppDomain currentDomain = AppDomain.CurrentDomain;
            currentDomain.AssemblyResolve += new ResolveEventHandler(AssemblyResolveHandler);
            EquipmentCostCode[] items = null;
            var errors = new List<ErrorInformation>();
            var warnings = new List<string>();
            bool success = true;
            CheckDataFolder(dataFolderPath, errors, ref success);
            if (success)
            {
                var connection = new DataConnectionProvider(userName, password, dataFolderPath);
                bool connectionEstablished = false;
                try
                {
                    connection.EstablishConnection();
                    DataConnectionProvider.SetRecordLevelSecurityFlag(false);
                    connectionEstablished = true;
                    items = ListProvider.GetEquipmentCostCodes();
                }
                catch (Exception ex)
                {
                    CloudUtility.FormatExceptionText(ex, "", ref errors, ref warnings);
                    success = false;
                }
                finally
                {
                    if (connectionEstablished)
                    {
                        connection.Dispose();
                    }
                }
            }
            if (success)
            {
                string newHash = HashCode.GenerateHashCode(items).ToString();
                bool hashesAreEqual = newHash == hashValue;
                if (hashesAreEqual)
                {
                    return new EntityContainer<EquipmentCostCode>(new string[0], newHash, hashesAreEqual, new EquipmentCostCode[0]);
                }
                else
                {
                    return new EntityContainer<EquipmentCostCode>(warnings, newHash, hashesAreEqual, items);
                }

            }


            return new EntityContainer<EquipmentCostCode>(errors, TimeSpan.FromMinutes(5), warnings);
        }

        /// <summary>
        ///     Gets a collection of Vendors
        /// </summary>
        /// <param name="username">Authenticated user name</param>
        /// <param name="password">Authenticated user password</param>
        /// <param name="dataFolderPath">The path to the data folder that the integration should use in order to connect to Sage 300.</param>
        /// <param name="hashValue">Ticket passed back from previous get call (cached ticket), if this matches the calced hash then
        ///     the records have not changed, no payload is returned
        ///     and the response hash return property is set to True. If this value is null/empty or doesnt match then the payload is returned
        ///     and the response hash returned property is set to False.</param>
        /// <returns>GetVendorsResponse</returns>
        public GetVendorsResponse GetVendors(string username, SecureString password, string dataFolderPath, string hashValue)
        {
            AppDomain currentDomain = AppDomain.CurrentDomain;
            currentDomain.AssemblyResolve += new ResolveEventHandler(AssemblyResolveHandler);
            var errors = new List<ErrorInformation>();
            var warnings = new List<string>();
            bool success = true;
            Vendor[] vendors = null;
            CheckDataFolder(dataFolderPath, errors, ref success);
            if (success)
            {
                var connection = new DataConnectionProvider(username, password, dataFolderPath);
                bool connectionEstablished = false;
                try
                {
                    connection.EstablishConnection();
                    // Unlike the ListProvider-based calls, no record-level security flag is set
                    // before reading vendors.
                    connectionEstablished = true;
                    vendors = APVendorListProvider.GetVendors();

                }
                catch (Exception ex)
                {
                    CloudUtility.FormatExceptionText(ex, "", ref errors, ref warnings);
                    success = false;
                }
                finally
                {
                    if (connectionEstablished)
                    {
                        connection.Dispose();
                    }
                }
            }

            if (success)
            {
                string newHash = HashCode.GenerateHashCode(vendors).ToString();
                bool hashesAreEqual = newHash == hashValue;
                if (hashesAreEqual)
                //If the hash settings to be the same no need to send back values, just clear them to send back empty collection
                {
                    // The matched flag tells the caller to keep its cached vendors. The empty
                    // array only keeps the payload small.
                    vendors = new List<Vendor>().ToArray();
                }

                return new GetVendorsResponse(warnings, newHash, hashesAreEqual, vendors);
            }


            return new GetVendorsResponse(errors, TimeSpan.FromMinutes(5), warnings);
        }

        /// <summary>
        ///     Gets a collection of Contacts
        /// </summary>
        /// <param name="username">Authenticated user name</param>
        /// <param name="password">Authenticated user password</param>
        /// <param name="dataFolderPath">The path to the data folder that the integration should use in order to connect to Sage 300.</param>
        /// <param name="hashValue">Ticket passed back from previous get call (cached ticket), if this matches the calced hash then
        ///     the records have not changed, no payload is returned
        ///     and the response hash return property is set to True. If this value is null/empty or doesnt match then the payload is returned
        ///     and the response hash returned property is set to False.</param>
        /// <returns>GetContactsResponse</returns>
        public GetContactsResponse GetContacts(string username, SecureString password, string dataFolderPath, string hashValue)
        {
            AppDomain currentDomain = AppDomain.CurrentDomain;
            currentDomain.AssemblyResolve += new ResolveEventHandler(AssemblyResolveHandler);
            var errors = new List<ErrorInformation>();
            var warnings = new List<string>();
            bool success = true;
            PersonContact[] personContacts = null;
            CompanyContact[] companyContacts = null;

            CheckDataFolder(dataFolderPath, errors, ref success);
            if (success)
            {
                var connection = new DataConnectionProvider(username, password, dataFolderPath);
                bool connectionEstablished = false;
                try
                {
                    connection.EstablishConnection();
                    // As with vendors, no record-level security flag is set before contacts are
                    // read.
                    connectionEstablished = true;
                    // Both lists come back from the one call. If it throws, neither is used and
                    // the error response is returned.
                    ABContactListProvider.GetContacts(out personContacts, out companyContacts);

                }
                catch (Exception ex)
                {
                    CloudUtility.FormatExceptionText(ex, "", ref errors, ref warnings);
                    success = false;
                }
                finally
                {
                    if (connectionEstablished)
                    {
                        connection.Dispose();
                    }
                }
            }

            if (success)
            {
                // The token is the person-contact hash plus the company-contact hash, turned into
                // text. For example, hashes of 10 and 32 give the token "42". A change in either
                // list changes the token unless the new sum happens to come out the same.
                string newHash = (HashCode.GenerateHashCode(personContacts) + HashCode.GenerateHashCode(companyContacts)).ToString();
                bool hashesAreEqual = newHash == hashValue;
                if (hashesAreEqual)
                //If the hash settings to be the same no need to send back values, just clear them to send back empty collection
                {
                    // Both collections are emptied together, because the token covers both and a
                    // match means neither has changed.
                    companyContacts = new List<CompanyContact>().ToArray();
                    personContacts = new List<PersonContact>().ToArray();
                }

                // The response takes company contacts before person contacts, the reverse of the
                // out-parameter order of GetContacts above. Keep that order if either side is
                // changed. Warnings are passed as an array here, where the other responses take
                // the list.
                return new GetContactsResponse(warnings.ToArray(), newHash, hashesAreEqual, companyContacts, personContacts);
            }


            return new GetContactsResponse(errors, TimeSpan.FromMinutes(5), warnings);
        }

        /// <summary>
        /// connectionInformation is treated as a data folder path. It is checked by CheckDataFolder
        /// and passed to the connection exactly as dataFolderPath is in the other methods.
        /// </summary>
        public EntityContainer<EmployeeV2> GetEmployeesV2(string userName, SecureString password,
            string connectionInformation, string hashValue)
        {
            AppDomain currentDomain = AppDomain.CurrentDomain;
            currentDomain.AssemblyResolve += new ResolveEventHandler(AssemblyResolveHandler);
            EmployeeV2[] items = null;
            var errors = new List<ErrorInformation>();
            var warnings = new List<string>();
            bool success = true;
            // The same folder check as the other methods applies, so a connection string that is
            // not an existing directory fails here before any connection is attempted.
            CheckDataFolder(connectionInformation, errors, ref success);
            if (success)
            {
                var connection = new DataConnectionProvider(userName, password, connectionInformation);
                bool connectionEstablished = false;
                try
                {
                    connection.EstablishConnection();
                    DataConnectionProvider.SetRecordLevelSecurityFlag(false);
                    connectionEstablished = true;
                    items = ListProvider.GetEmployeesV2();
                }
                catch (Exception ex)
                {
                    CloudUtility.FormatExceptionText(ex, "", ref errors, ref warnings);
                    success = false;
                }
                finally
                {
                    if (connectionEstablished)
                    {
                        connection.Dispose();
                    }
                }
            }
            if (success)
            {
                string newHash = HashCode.GenerateHashCode(items).ToString();
                bool hashesAreEqual = newHash == hashValue;
                if (hashesAreEqual)
                {
                    // On a match the warnings are dropped and an empty EmployeeV2 array is
                    // returned with the token.
                    return new EntityContainer<EmployeeV2>(new string[0], newHash, hashesAreEqual, new EmployeeV2[0]);
                }
                else
                {
                    return new EntityContainer<EmployeeV2>(warnings, newHash, hashesAreEqual, items);
                }
            }
            return new EntityContainer<EmployeeV2>(errors, TimeSpan.FromMinutes(5), warnings);
        }

        /// <summary>
        ///     Gets a collection of Unions
        /// </summary>
        /// <param name="userName">Authenticated user name</param>
        /// <param name="password">Authenticated user password</param>
        /// <param name="hashValue">Ticket passed back from previous get call (cached ticket), if this matches the calced hash then
        ///     the records have not changed, no payload is returned
        ///     and the response hash return property is set to True. If this value is null/empty or doesnt match then the payload is returned
        ///     and the response hash returned property is set to False.</param>
        /// <returns>Response Entity based on the entity type of the method</returns>
        public EntityContainer<Union> GetUnions(string userName, SecureString password,
            string connectionInformation, string hashValue)
        {
            // connectionInformation is used as a data folder path, the same as in GetEmployeesV2.
            AppDomain currentDomain = AppDomain.CurrentDomain;
            currentDomain.AssemblyResolve += new ResolveEventHandler(AssemblyResolveHandler);
            Union[] items = null;
            var errors = new List<ErrorInformation>();
            var warnings = new List<string>();
            bool success = true;
            CheckDataFolder(connectionInformation, errors, ref success);
            if (success)
            {
                var connection = new DataConnectionProvider(userName, password, connectionInformation);
                bool connectionEstablished = false;
                try
                {
                    connection.EstablishConnection();
                    DataConnectionProvider.SetRecordLevelSecurityFlag(false);
                    connectionEstablished = true;
                    items = ListProvider.GetUnions();
                }
                catch (Exception ex)
                {
                    CloudUtility.FormatExceptionText(ex, "", ref errors, ref warnings);
                    success = false;
                }
                finally
                {
                    if (connectionEstablished)
                    {
                        connection.Dispose();
                    }
                }
            }
            if (success)
            {
                string newHash = HashCode.GenerateHashCode(items).ToString();
                bool hashesAreEqual = newHash == hashValue;
                if (hashesAreEqual)
                {
                    // On a match only the token and flag are returned. Warnings and unions are
                    // both empty.
                    return new EntityContainer<Union>(new string[0], newHash, hashesAreEqual, new Union[0]);
                }
                else
                {
                    return new EntityContainer<Union>(warnings, newHash, hashesAreEqual, items);
                }
            }
            return new EntityContainer<Union>(errors, TimeSpan.FromMinutes(5), warnings);
        }
        #region Private Methods
        /// <summary>
        /// Resolved once, when the type is first used. Every handler call reuses it, so a later
        /// change to the shared location is not seen in this process.
        /// </summary>
        private static string sharedPath = PathRegistrar.ResolveUrl("tspath://shared");


        /// <summary>
        /// Runs when the runtime cannot bind an assembly. It tries a DLL of the same simple name in
        /// the shared folder. It returns null when there is no match or the load throws, so the
        /// runtime goes on to report its normal load failure instead of an exception from this
        /// handler.
        /// </summary>
        private static Assembly AssemblyResolveHandler(object sender, ResolveEventArgs e)
        {
            Assembly result = null;
            try
            {
                // An assembly's display name is its simple name followed by comma-separated parts.
                // For example, "Foo.Bar, Culture=neutral" gives "Foo.Bar", which is looked up as
                // Foo.Bar.dll under sharedPath.
                string[] parts = e.Name.Split(new char[] { ',' });

                // Any simple name ending in "resources" is left unresolved and returns null. This
                // covers satellite resource lookups, which have no DLL of that name in the shared
                // folder.
                if (!parts[0].EndsWith("resources"))
                {
                    result = Assembly.LoadFrom(sharedPath + "\\" + parts[0] + ".dll");
                }
            }
            catch (Exception) { }

            return result;
        }


        #endregion

        /// <summary>
        /// The protected constructor lets the runtime rebuild the exception during deserialization.
        /// Marking an Exception subclass [Serializable] without it leaves that path unusable.
        /// </summary>
        [Serializable]
        public class EntryRetrieverException : Exception
        {
            public EntryRetrieverException(string message) : base(message) { }
            public EntryRetrieverException(string message, Exception innerException) : base(message, innerException) { }
            protected EntryRetrieverException(
                System.Runtime.Serialization.SerializationInfo info,
                System.Runtime.Serialization.StreamingContext context)
                : base(info, context) { }
        }
    }

}
