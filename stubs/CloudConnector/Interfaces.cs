// Stands in for the Sage cloud connector's plug-in contracts (Sage.CRE.CloudConnector.Integration.Interfaces):
// the interfaces the connector's service finds the back-office plug-in classes by and calls them through.
using System.Collections.Generic;
using System.Security;
using Sage.CRE.CloudConnector.Integration.Interfaces.DataContracts;

namespace Sage.CRE.CloudConnector.Integration.Interfaces
{
	public interface IEntityRetrieval
	{
		GetJobsResponse GetJobs(string userName, SecureString password, string dataFolderPath, string hashValue);
		EntityContainer<SubJob> GetSubJobs(string userName, SecureString password, string dataFolderPath, string hashValue);
		EntityContainer<CostCode> GetCostCodes(string userName, SecureString password, string dataFolderPath, string hashValue);
		EntityContainer<Category> GetCategories(string userName, SecureString password, string dataFolderPath, string hashValue);
		EntityContainer<Employee> GetEmployees(string userName, SecureString password, string dataFolderPath, string hashValue);
		EntityContainer<PayType> GetPayTypes(string userName, SecureString password, string dataFolderPath, string hashValue);
		EntityContainer<Certification> GetCertifications(string userName, SecureString password, string dataFolderPath, string hashValue);
		EntityContainer<Equipment> GetEquipments(string userName, SecureString password, string dataFolderPath, string hashValue);
		EntityContainer<EquipmentCostCode> GetEquipmentCostCodes(string userName, SecureString password, string dataFolderPath, string hashValue);
		GetVendorsResponse GetVendors(string userName, SecureString password, string dataFolderPath, string hashValue);
		GetContactsResponse GetContacts(string userName, SecureString password, string dataFolderPath, string hashValue);
	}

	public interface IEntityRetrievalV2
	{
		EntityContainer<EmployeeV2> GetEmployeesV2(string userName, SecureString password, string connectionInformation, string hashValue);
		EntityContainer<Union> GetUnions(string userName, SecureString password, string connectionInformation, string hashValue);
	}

	public interface IEntityPosting
	{
		PostEntryResponse<TimeEntry> PostTimeEntry(string userName, SecureString password, string connectionInformation, IEnumerable<TimeEntry> timeEntries);
		PostEntryResponse<EquipmentCost> PostEquipmentCostEntry(string userName, SecureString password, string connectionInformation, IEnumerable<EquipmentCost> equipmentCosts);
	}

	public interface IEntityPostingV2
	{
		PostEntryResponse<ProductionUnit> PostProductionUnitEntry(string userName, SecureString password, string connectionInformation, IEnumerable<ProductionUnit> productionUnits);
		PostEntryResponse<TimeEntryV2> PostTimeEntryV2(string userName, SecureString password, string connectionInformation, IEnumerable<TimeEntryV2> timeEntries);
	}

	public interface IVerifyCredentials
	{
		ApplicationAdministratorCredentialsRequiredResponse ApplicationAdministratorCredentialsRequired();
		ValidApplicationAdministratorResponse ValidApplicationAdministrator(string userName, SecureString password);
		ValidConnectionsForCredentialsResponse ValidConnectionsForCredentials(string userName, SecureString password);
		ValidCredentialsResponse ValidCredentials(string userName, SecureString password);
		ValidateConnectionResponse ValidateConnection(string userName, SecureString password, string connectionInfo);
	}

	public interface IReportRequest
	{
		ReportListResponse ReportList(string userName, SecureString password, string connectionInformation, string hashValue);
		RequestReportResponse RequestReport(string userName, SecureString password, string connectionInformation, string reportUniqueIdentifier, string reportResponseFilepath, ReportParamValue[] parameterValues, SystemFilterParamValue[] filterValues);
	}

	public interface IVersionInfo
	{
		GetInterfaceVersionResponse GetInterfaceVersion();
		GetProductVersionResponse GetProductVersion();
	}
}
