/*
 * Plain data with no logic: CachedDictionary.GetAuthDef fills one through
 * NativeMethods.ConvertAuthDef and keeps it per authorization number, with ten field-number slots.
 */
namespace Sage.Data.CRE.Transactional
{
	/// <summary>
	/// A row-level authorization definition (from an xio_rls_auth_def).
	/// </summary>
	public struct AuthDef
	{
		public string AuthDescription;
		public short RecordNum;
		public short FileCode;
		public short AuthType;
		public string SecFileAbbr;
		public short SecNum;
		public short NumFields;
		public short FieldNum1, FieldNum2, FieldNum3, FieldNum4, FieldNum5;
		public short FieldNum6, FieldNum7, FieldNum8, FieldNum9, FieldNum10;
		public bool MultipleAuthRows;
		public bool PassAuthAllRows;
	}
}
