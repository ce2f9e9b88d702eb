namespace Sage.Data.CRE.Interfaces
{
	/// <summary>Kind of non-query: 1 inserts a row, 2 updates the matching rows.</summary>
	public enum QueryType { Insert = 1, INSERT = 1, Normal = 1, Update = 2, UPDATE = 2, UPDATEQUERY = 2, Standard = 2, Local = 2 }
}
