namespace Sage.Data.CRE.Transactional
{
	/// <summary>
	/// One item of a list field: its abbreviation and description.
	/// </summary>
	public struct ItemAlpha
	{
		public string ItemAbbr;
		public string ItemDesc;
	}
}
