using System.Collections;

namespace Sage.Data.CRE
{
	/// <summary>The notes and attachment links of a mapped entity.</summary>
	public interface IDataMapperNotesAndAttachments
	{
		ArrayList GetLinks(object obj);
		string GetNotes(object obj);
		void SetLinks(object obj, ArrayList links);
		void SetNotes(object obj, string notes);
	}
}
