using System.Data;

namespace Sage.AOF
{
	/// <summary>Rules an entity attaches to one of its tables: activated with the table, disposed with the entity.</summary>
	public interface IEntityRulesAgent
	{
		void Activate(WorkingSet workingSet, DataTable table);
		void Dispose(bool disposing);
	}
}
