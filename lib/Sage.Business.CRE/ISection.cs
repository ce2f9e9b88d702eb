namespace Sage.Business.CRE
{
	/// <summary>A section of a report (the move journal).</summary>
	public interface ISection
	{
		int GetRowCount();
	}
}
