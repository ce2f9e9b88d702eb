/*
 * Plain data with no logic. CachedDictionary.GetFileDef converts it once through
 * NativeMethods.ConvertFileDef and returns the cached copy on every later call, and
 * NativeMethods.CheckFileStatus attaches one to the exception it throws.
 */
namespace Sage.Data.CRE.Transactional
{
	/// <summary>
	/// The definition of a data file (from an xio_file_def).
	/// </summary>
	public struct FileDef
	{
		public string FileDescription;
		public string AppAbbr;
		public string AppVersion;
		public char FileType;
		public ushort FileCode;
		public ushort CountyCode;
		public ushort LanguageID;
		public bool DctFile;
		public string SecurityID;
		public string Password;
		public string FileName;
		public short NumHeaders;
		public short NumRecords;
		public short NumAltKeys;
		public short NumFields;
		public short NumSecureDefs;
		public short NumAuthDefs;
		public ushort AuthDevelFlags;
		public ushort InternalVersion;
	}
}
