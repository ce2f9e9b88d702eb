using System.Collections;
using System.Collections.Specialized;
using System.Data;

namespace Sage.Data.CRE.Interfaces
{
	/// <summary>
	/// The data server's connection to the open company data, handed to every stored procedure.
	/// The lock and query-type arguments are objects so that every LockAction/QueryType spelling
	/// (and the literal 0) passes.
	/// </summary>
	public interface IDataBridge
	{
		DataTable ExecuteScan(string table, string alias, Hashtable parameterValues, Hashtable defaultValues, StringCollection columnNames, Hashtable conditionValues, object lockAction, string orderAndPagingClause);
		void ExecuteNonQuery(string table, string alias, Hashtable parameters, Hashtable values, object nonQueryType, DataTable unused, out int recordsAffected);
		void ExecuteNonQuery(string table, string alias, string extra, Hashtable parameters, Hashtable values, object nonQueryType, DataTable unused, out int recordsAffected);
		void CreateFile(string fileName, string dictionary, int options);
	}
}
