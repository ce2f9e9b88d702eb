using System.Collections.Generic;

namespace Sage.Data.CRE
{
	/// <summary>Maps the fields of a legacy data-dictionary record to and from a domain entity.</summary>
	public interface IDataMapper
	{
		void BeginLoadData(object obj);
		void EndLoadData(object obj);
		IEnumerable<string> GetFields();
		IEnumerable<string> GetKeyFields(int keyNum);
		void SetField(object obj, string field, object value);
		object GetField(object obj, string field);
	}
}
