namespace Sage.Business.CRE
{
	/// <summary>A report section made of text lines.</summary>
	public interface ISectionWithLines
	{
		void AddBlankLine();
		void AddLine(string line);
		void InsertLine(int index, string line);
	}
}
