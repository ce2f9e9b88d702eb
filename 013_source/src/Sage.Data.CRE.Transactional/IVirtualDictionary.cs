using System;

namespace Sage.Data.CRE.Transactional
{
	/// <summary>
	/// The file layout dictionary of a data file: file, header, record type, key and field definitions.
	/// </summary>
	public interface IVirtualDictionary
	{
		FileDef GetFileDef();
		HeadDef GetHeadDef(int num);
		RecordDef GetRecordDef(int num);
		KeyDef GetKeyDef(int num);
		FieldDef GetFieldDef(int num);
		ItemAlpha GetItemAlpha(int fieldNum, int num);
		SecureDef GetSecureDef(int num);
		AuthDef GetAuthDef(int num);
		bool IsValidFieldName(string name);
		int GetFieldNum(string name);
		string GetFieldName(int num);
		Type GetFieldType(int num);
	}
}
