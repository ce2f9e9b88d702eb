using MATCHER = System.Collections.Hashtable;

namespace Sage.Data.CRE
{
	/// <summary>
	/// Converts a SQL-based regular expression into a tree of matching pattern objects
	/// called A CharState machine.
	/// </summary>
	internal partial class MachineBuilder
	{
	}
}
