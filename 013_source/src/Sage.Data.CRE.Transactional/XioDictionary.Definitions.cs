/*
 * Reads the layout definitions of a file opened in the data folder, passing the folder handle and
 * the file's number to each native call. Every getter fills the caller's buffer, checks the status
 * against 0 through CheckStatus under the operation's name, and returns the buffer. Field
 * definitions, security and authorization definitions and name lookups also pass m_standardLookup,
 * so the flag chosen at construction shapes what these calls return.
 */
namespace Sage.Data.CRE.Transactional
{
	/// <summary>
	/// Definitions read through the XIO layer of the data folder; a standard lookup of a field name
	/// leaves out custom fields.
	/// </summary>
	public sealed partial class XioDictionary
	{
		protected override unsafe xio_file_def* GetXioFileDef(xio_file_def* c)
		{
			NativeMethods.CheckStatus(NativeMethods.exi_get_def(this.DataFolder, (short)this.m_fileNum, c), 0, false, "GetFileDef", "");
			return c;
		}

		protected override unsafe xio_head_def* GetXioHeadDef(xio_head_def* c, int num)
		{
			NativeMethods.CheckStatus(NativeMethods.exi_get_head_def(this.DataFolder, (short)this.m_fileNum, (short)num, c), 0, false, "GetHeadDef", "");
			return c;
		}

		protected override unsafe xio_rec_def* GetXioRecordDef(xio_rec_def* c, int num)
		{
			NativeMethods.CheckStatus(NativeMethods.exi_get_rec_def(this.DataFolder, (short)this.m_fileNum, (short)num, c), 0, false, "GetRecordDef", "");
			return c;
		}

		protected override unsafe xio_key_def* GetXioKeyDef(xio_key_def* c, int num)
		{
			NativeMethods.CheckStatus(NativeMethods.exi_get_key_def(this.DataFolder, (short)this.m_fileNum, (short)num, c), 0, false, "GetKeyDef", "");
			return c;
		}

		protected override unsafe xio_fld_def* GetXioFieldDef(xio_fld_def* c, int num)
		{
			// Field definitions come through tsio_em_get_field rather than an exi_ call, and this
			// is the only one of the first five getters that takes the lookup flag.
			NativeMethods.CheckStatus(NativeMethods.tsio_em_get_field(this.DataFolder, (short)this.m_fileNum, (short)num, c, m_standardLookup), 0, false, "GetFieldDef", "");
			return c;
		}

		protected override unsafe ItemAlpha OnGetItemAlpha(int fieldNum, int num)
		{
			sbyte* abbr = stackalloc sbyte[16];
			sbyte* desc = stackalloc sbyte[64];
			int status = NativeMethods.exi_get_item_alpha(this.DataFolder, (short)this.m_fileNum, (short)fieldNum, (short)num, abbr, desc);
			NativeMethods.CheckStatus(status, 0, false, "GetItemAlpha", "");
			ItemAlpha item = new ItemAlpha();
			NativeMethods.ConvertItemAlpha(abbr, desc, ref item);
			return item;
		}

		protected override unsafe xio_rls_secure_def* GetXioSecureDef(xio_rls_secure_def* c, int num)
		{
			// The buffer is cleared first, so any part the native call leaves unset reads as
			// cleared rather than as whatever the caller's buffer held.
			NativeMethods.ClearSecureDef(c);
			NativeMethods.CheckStatus(NativeMethods.exi_get_secure_def(this.DataFolder, (short)this.m_fileNum, (short)num, c, m_standardLookup), 0, false, "GetSecureDef", "");
			return c;
		}

		protected override unsafe xio_rls_auth_def* GetXioAuthDef(xio_rls_auth_def* c, int num)
		{
			// Cleared first for the same reason as the security definition above.
			NativeMethods.ClearAuthDef(c);
			NativeMethods.CheckStatus(NativeMethods.exi_get_auth_def(this.DataFolder, (short)this.m_fileNum, (short)num, c, m_standardLookup), 0, false, "GetAuthDef", "");
			return c;
		}

		protected override unsafe bool OnIsValidFieldName(string name)
		{
			short num;
			return FieldNum(name, &num) == 0;
		}

		protected override unsafe int OnGetFieldNum(string name)
		{
			short num;
			NativeMethods.CheckStatus(FieldNum(name, &num), 0, false, "GetFieldNum", name);
			return num;
		}

		private unsafe int FieldNum(string name, short* num)
		{
			MarshalString s;
			NativeMethods.MarshalStringCreate(&s, name);
			try
			{
				// The flag is passed as a short, 1 for a standard lookup and 0 otherwise; the
				// marshaled name is freed in finally, even if the call throws.
				return NativeMethods.exi_num(this.DataFolder, (short)this.m_fileNum, 0, (short)(m_standardLookup ? 1 : 0), NativeMethods.MarshalStringValue(&s), num);
			}
			finally
			{
				NativeMethods.MarshalStringFree(&s);
			}
		}
	}
}
