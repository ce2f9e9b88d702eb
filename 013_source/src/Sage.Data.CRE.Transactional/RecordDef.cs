namespace Sage.Data.CRE.Transactional
{
	/// <summary>
	/// The definition of a record type of a data file (from an xio_rec_def); its fields are
	/// StartField .. StartField + NumFields - 1, key fields first.
	/// </summary>
	public struct RecordDef
	{
		public string RecordDescription;
		public string KeyDescription;
		public short FileCode;
		public short RecordNum;
		public short NumRangeLevels;
		public short NumTotalLevels;
		public bool AuditTrail;
		public bool Attachments;
		public bool NoReport;
		public short OdbcOptions;
		public short DpOptions;
		public short CountryCode;
		public bool ExtendedEditionOnly;
		public bool CustomRecord;
		public short StartField;
		public short NumFields;
		public short NumKeyFields;
		public short NumDataFields;
		public short WriteOptimize;
	}
}
