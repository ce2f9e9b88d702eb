/*
 * Implements the lookup entry points that return reference data such as jobs, cost codes,
 * employees and vendors. Each implemented method wraps one call to the shared EntityRetriever in a
 * TraceHelper. Construction logs the user, folder and operation name and starts timing, the
 * retriever produces the response, and Done logs the elapsed time and, when the verbose marker
 * file exists, the returned data. Unlike the posting service, no input is printed; the hash value
 * is passed through without being logged.
 */
using System;
using System.Security;
using Sage.CRE.CloudConnector.Integration.Interfaces;
using Sage.CRE.CloudConnector.Integration.Interfaces.DataContracts;
using Sage.MINOVIO.CloudIntegration.Common;

namespace Sage.MINOVIO.CloudIntegration
{
    public class EntityRetrieval : IEntityRetrieval, IEntityRetrievalV2
    {
        /// <summary>
        /// One retriever is created per EntityRetrieval instance and reused by every method,
        /// whereas a new TraceHelper is made for each call.
        /// </summary>
        private EntityRetriever _entityRetriever = new EntityRetriever();

        public GetJobsResponse GetJobs(string userName, SecureString password, string dataFolderPath, string hashValue)
        {
            // Creating the trace first starts its stopwatch, so the logged duration covers the
            // retriever call; if that call throws, Done is skipped and no completion line is
            // written.
            var trace = new TraceHelper(userName, dataFolderPath, "GetJobs");
            // hashValue is forwarded untouched to the retriever.
            var response = _entityRetriever.GetJobs(userName, password, dataFolderPath, hashValue);
            // Done's generic overload handles GetJobsResponse, so the response is printed only if
            // the marker file exists when Done runs.
            trace.Done(response);
            return response;
        }

        public EntityContainer<SubJob> GetSubJobs(string userName, SecureString password, string dataFolderPath, string hashValue)
        {
            var trace = new TraceHelper(userName, dataFolderPath, "GetSubJobs");
            // Sub-jobs come back in an EntityContainer, the same generic wrapper used by most
            // other lookups here.
            var response = _entityRetriever.GetSubJobs(userName, password, dataFolderPath, hashValue);
            trace.Done(response);
            return response;
        }

        public EntityContainer<CostCode> GetCostCodes(string userName, SecureString password, string dataFolderPath, string hashValue)
        {
            // Each operation name passed to TraceHelper appears both in the header line and in the
            // "completed in" line written by Done.
            var trace = new TraceHelper(userName, dataFolderPath, "GetCostCodes");
            var response = _entityRetriever.GetCostCodes(userName, password, dataFolderPath, hashValue);
            trace.Done(response);
            return response;
        }

        public EntityContainer<Category> GetCategories(string userName, SecureString password, string dataFolderPath, string hashValue)
        {
            var trace = new TraceHelper(userName, dataFolderPath, "GetCategories");
            var response = _entityRetriever.GetCategories(userName, password, dataFolderPath, hashValue);
            trace.Done(response);
            return response;
        }

        public EntityContainer<Employee> GetEmployees(string userName, SecureString password, string dataFolderPath, string hashValue)
        {
            var trace = new TraceHelper(userName, dataFolderPath, "GetEmployees");
            var response = _entityRetriever.GetEmployees(userName, password, dataFolderPath, hashValue);
            trace.Done(response);
            return response;
        }

        public EntityContainer<PayPeriod> GetPayPeriods(string userName, SecureString password, string dataFolderPath, string hashValue)
        {
            throw new NotImplementedException();
        }

        public EntityContainer<PayType> GetPayTypes(string userName, SecureString password, string dataFolderPath, string hashValue)
        {
            var trace = new TraceHelper(userName, dataFolderPath, "GetPayTypes");
            var response = _entityRetriever.GetPayTypes(userName, password, dataFolderPath, hashValue);
            trace.Done(response);
            return response;
        }

        public EntityContainer<Certification> GetCertifications(string userName, SecureString password, string dataFolderPath, string hashValue)
        {
            var trace = new TraceHelper(userName, dataFolderPath, "GetCertifications");
            var response = _entityRetriever.GetCertifications(userName, password, dataFolderPath, hashValue);
            trace.Done(response);
            return response;
        }

        public EntityContainer<Equipment> GetEquipments(string userName, SecureString password, string dataFolderPath, string hashValue)
        {
            var trace = new TraceHelper(userName, dataFolderPath, "GetEquipments");
            var response = _entityRetriever.GetEquipments(userName, password, dataFolderPath, hashValue);
            trace.Done(response);
            return response;
        }

        public EntityContainer<EquipmentCostCode> GetEquipmentCostCodes(string userName, SecureString password, string dataFolderPath, string hashValue)
        {
            var trace = new TraceHelper(userName, dataFolderPath, "GetEquipmentCostCodes");
            var response = _entityRetriever.GetEquipmentCostCodes(userName, password, dataFolderPath, hashValue);
            trace.Done(response);
            return response;
        }

        public GetVendorsResponse GetVendors(string userName, SecureString password, string dataFolderPath, string hashValue)
        {
            // Vendors and contacts return their own response types rather than an EntityContainer;
            // tracing is identical because Done accepts any type.
            var trace = new TraceHelper(userName, dataFolderPath, "GetVendors");
            var response = _entityRetriever.GetVendors(userName, password, dataFolderPath, hashValue);
            trace.Done(response);
            return response;
        }

        public GetContactsResponse GetContacts(string userName, SecureString password, string dataFolderPath, string hashValue)
        {
            var trace = new TraceHelper(userName, dataFolderPath, "GetContacts");
            var response = _entityRetriever.GetContacts(userName, password, dataFolderPath, hashValue);
            trace.Done(response);
            return response;
        }

        public EntityContainer<EmployeeV2> GetEmployeesV2(string userName, SecureString password, string connectionInformation, string hashValue)
        {
            // The V2 method traces under the GetEmployees label, so its log lines match those of
            // GetEmployees, and it receives connectionInformation where other methods take
            // dataFolderPath.
            var trace = new TraceHelper(userName, connectionInformation, "GetEmployees");
            var response = _entityRetriever.GetEmployeesV2(userName, password, connectionInformation, hashValue);
            trace.Done(response);
            return response;
        }

        public EntityContainer<Union> GetUnions(string userName, SecureString password, string connectionInformation, string hashValue)
        {
            // GetUnions follows the same trace, retrieve, Done sequence; adding a lookup means
            // repeating this three-step pattern with a new label.
            var trace = new TraceHelper(userName, connectionInformation, "GetUnions");
            var response = _entityRetriever.GetUnions(userName, password, connectionInformation, hashValue);
            trace.Done(response);
            return response;
        }
    }

}
