namespace Sage.Data.CRE.Transactional
{
	/// <summary>
	/// A row-level security definition (from an xio_rls_secure_def).
	/// </summary>
	public struct SecureDef
	{
		public string SecureDescription;
		public short RecordNum;
		public bool Indirect;
		public short SecureIDFieldNum;
		public short EnabledHeaderNum;
		public short EnabledFieldNum;
		public short DescFieldNum;
		public string IndirectSecureFileAbbr;
		public short IndirectSecureNum;
	}
}
