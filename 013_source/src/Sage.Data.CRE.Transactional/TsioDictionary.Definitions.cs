/*
 * Reads a TSIO file's layout definitions by the file's global number, with no data folder handle.
 * Each definition getter hands the native call the caller's buffer and its size, checks the
 * returned status against 0 through CheckStatus under the operation's name, and returns that same
 * buffer. Both field-name lookups share one private helper that marshals the name and returns the
 * raw status, so they differ only in whether the status goes through CheckStatus.
 */
namespace Sage.Data.CRE.Transactional
{
	/// <summary>
	/// Definitions read through the TSIO layer (global file numbers).
	/// </summary>
	public sealed partial class TsioDictionary
	{
		protected override unsafe xio_file_def* GetXioFileDef(xio_file_def* c)
		{
			// sizeof tells the native side how many bytes the buffer c can take; each getter below
			// follows the same pattern.
			short status = NativeMethods.tsio_get_def((short)this.m_fileNum, c, (short)sizeof(xio_file_def));
			NativeMethods.CheckStatus(status, 0, false, "GetFileDef", "");
			return c;
		}

		protected override unsafe xio_head_def* GetXioHeadDef(xio_head_def* c, int num)
		{
			short status = NativeMethods.tsio_get_head_def((short)this.m_fileNum, (short)num, c, (short)sizeof(xio_head_def));
			NativeMethods.CheckStatus(status, 0, false, "GetHeadDef", "");
			return c;
		}

		protected override unsafe xio_rec_def* GetXioRecordDef(xio_rec_def* c, int num)
		{
			short status = NativeMethods.tsio_get_rec_def((short)this.m_fileNum, (short)num, c, (short)sizeof(xio_rec_def));
			NativeMethods.CheckStatus(status, 0, false, "GetRecordDef", "");
			return c;
		}

		protected override unsafe xio_key_def* GetXioKeyDef(xio_key_def* c, int num)
		{
			short status = NativeMethods.tsio_get_key_def((short)this.m_fileNum, (short)num, c, (short)sizeof(xio_key_def));
			NativeMethods.CheckStatus(status, 0, false, "GetKeyDef", "");
			return c;
		}

		protected override unsafe xio_fld_def* GetXioFieldDef(xio_fld_def* c, int num)
		{
			short status = NativeMethods.tsio_get_fld_def((short)this.m_fileNum, (short)num, c, (short)sizeof(xio_fld_def));
			NativeMethods.CheckStatus(status, 0, false, "GetFieldDef", "");
			return c;
		}

		protected override unsafe ItemAlpha OnGetItemAlpha(int fieldNum, int num)
		{
			// The native call writes the abbreviation and description into these stack buffers,
			// and ConvertItemAlpha turns them into the item's managed strings.
			sbyte* abbr = stackalloc sbyte[16];
			sbyte* desc = stackalloc sbyte[64];
			short status = NativeMethods.tsio_get_item_alpha((short)this.m_fileNum, (short)fieldNum, (short)num, abbr, desc);
			NativeMethods.CheckStatus(status, 0, false, "GetItemAlpha", "");
			ItemAlpha item = new ItemAlpha();
			NativeMethods.ConvertItemAlpha(abbr, desc, ref item);
			return item;
		}

		protected override unsafe bool OnIsValidFieldName(string name)
		{
			short num;
			// An unknown name gives a nonzero status and so returns false here, without going
			// through CheckStatus.
			return FieldNum(name, &num) == 0;
		}

		protected override unsafe int OnGetFieldNum(string name)
		{
			short num;
			NativeMethods.CheckStatus(FieldNum(name, &num), 0, false, "GetFieldNum", name);
			return num;
		}

		private unsafe short FieldNum(string name, short* num)
		{
			MarshalString s;
			NativeMethods.MarshalStringCreate(&s, name);
			try
			{
				return NativeMethods.tsio_num((short)this.m_fileNum, 0, 0, NativeMethods.MarshalStringValue(&s), num);
			}
			finally
			{
				NativeMethods.MarshalStringFree(&s);
			}
		}
	}
}
