namespace Sage.Data.CRE.Transactional
{
	/// <summary>
	/// The definition of an alternate key of a record type (from an xio_key_def).
	/// </summary>
	public struct KeyDef
	{
		public string KeyDescription;
		public short RecordNum;
		public short NumFields;
		public short FieldNum1, FieldNum2, FieldNum3, FieldNum4, FieldNum5;
		public short FieldNum6, FieldNum7, FieldNum8, FieldNum9, FieldNum10;
		public short FieldNum11, FieldNum12, FieldNum13, FieldNum14, FieldNum15;
		public short FileCode;
		public short NumRangeLevels;
		public short NumTotalLevels;
		public bool OmitNulls;
		public bool Duplicates;
		public bool NoReport;
		public bool Inactive;
		public bool CustomKey;
	}
}
