namespace Sage.Data.CRE.Transactional
{
	/// <summary>
	/// The definition of a header of a data file (from an xio_head_def).
	/// </summary>
	public struct HeadDef
	{
		/// <summary>
		/// As a struct, each copy taken from the cache is independent of it.
		/// </summary>
		public string HeaderDescription;
		public short StartField;
		public short NumFields;
		public bool AuditTrail;
		public bool NoReport;
		public short OdbcOptions;
		public short DpOptions;
		public short CountryCode;
		public bool ExtendedEditionOnly;
		public bool CustomHeader;
	}
}
