using System;
using System.Runtime.InteropServices;
using System.Security;
using Sage.Data.CRE.Transactional;

/// <summary>
/// The status checks and the wrappers over the natives of dict.cs that the marshal classes call.
/// </summary>
unsafe partial class NativeMethods
{
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity]
	public static extern int _CFO_FORMAT_FIELD(void* void_0, short short_1, short short_2, sbyte* char_ptr_3);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity]
	public static extern int _CFO_UNFORMAT_FIELD(void* void_0, short short_1, short short_2, sbyte* char_ptr_3);

	// Status checks: zero is success; end of file, and an invalid key unless asked to throw, are a plain false;
	// anything else throws with the engine's last error.
	internal static bool CheckStatus(int status, short dupKey, bool throwExceptionOnInvalidKey, string operation, string context)
	{
		// Only zero returns true; end of file, and an invalid key when not asked to throw, return
		// false without an exception.
		if (IsSoftStatus(status, throwExceptionOnInvalidKey))
			return status == 0;
		// The engine's last error is read straight after the failing status so that it still
		// belongs to this operation.
		throw new TSMarshalDataException((short)status, operation, LastErrorText(dupKey), context, (tsErrorCodes)tsio_last_error());
	}

	internal static bool CheckFileStatus(int status, short dupKey, bool throwExceptionOnInvalidKey, string operation, string context, ref FileDef fd)
	{
		if (IsSoftStatus(status, throwExceptionOnInvalidKey))
			return status == 0;
		throw new TSMarshalDataException((short)status, operation, LastErrorText(dupKey), context, (tsErrorCodes)tsio_last_error(), fd);
	}

	static bool IsSoftStatus(int status, bool throwExceptionOnInvalidKey)
	{
		return status == (int)tsErrorCodes.None || status == (int)tsErrorCodes.EndOfFile
			|| (status == (int)tsErrorCodes.InvalidKey && !throwExceptionOnInvalidKey);
	}

	static string LastErrorText(short dupKey)
	{
		string text = new string(tsio_last_error_text());
		// A nonzero dupKey is appended, for example "... (key 3)".
		return dupKey != 0 ? text + " (key " + dupKey + ")" : text;
	}

	/// <summary>The .NET type a field's values convert to (as Converter.ValueToObject converts them).</summary>
	internal static Type GetDataType(xio_fld_def* fldDef)
	{
		byte* p = (byte*)fldDef;
		// These offsets index the raw xio_fld_def bytes and must match the engine's layout
		// exactly.
		switch (ShortAt(p, 34))
		{
			case (short)x_value_types.x_value_number:
				// A nonzero value here makes any number a double, whatever its byte width.
				if (ShortAt(p, 92) != 0)
					return typeof(double);
				// The value at 122 picks the integer size: 1 gives 8-bit, 2 gives 16-bit, 3 or 4
				// gives 32-bit, signed when the flag at 96 is set; anything else gives double.
				switch (ShortAt(p, 122))
				{
					case 1: return FlagAt(p, 96) ? typeof(sbyte) : typeof(byte);
					case 2: return FlagAt(p, 96) ? typeof(short) : typeof(ushort);
					case 3:
					case 4: return FlagAt(p, 96) ? typeof(int) : typeof(uint);
					default: return typeof(double);
				}
			case (short)x_value_types.x_value_logical: return typeof(bool);
			case (short)x_value_types.x_value_date:
			case (short)x_value_types.x_value_time: return typeof(DateTime);
			// These mappings must stay in step with Converter.ValueToObject, or DataType will
			// disagree with the values actually produced.
			case (short)x_value_types.x_value_integer_surrogate: return typeof(uint);
			case (short)x_value_types.x_value_integer_byte:
			case (short)x_value_types.x_value_integer_word:
			case (short)x_value_types.x_value_integer_cardinal: return typeof(short);
			case (short)x_value_types.x_value_binary: return typeof(byte[]);
			default: return typeof(string);
		}
	}

	// Row-level security definitions start out empty.
	internal static void ClearSecureDef(xio_rls_secure_def* c) { *c = default(xio_rls_secure_def); }
	/// <summary>
	/// Zeroes all 119 bytes before the engine fills them.
	/// </summary>
	internal static void ClearAuthDef(xio_rls_auth_def* c) { *c = default(xio_rls_auth_def); }

	// XIO keys, headers and the record filter.
	// Key maintenance is a file option: the key number, marked by 256 to keep it apart from authorizations, to activate, its complement to suspend it.
	internal static int ActivateKey(void* df, short file, short key) { return exi_set_option(df, file, 256 | key); }
	/// <summary>
	/// For key 3, 256|3 = 259 activates it and ~259 = -260 suspends it.
	/// </summary>
	internal static int SuspendKey(void* df, short file, short key) { return exi_set_option(df, file, ~(256 | key)); }
	internal static int ReadHeader(void* df, short file, short head, bool doLock) { return exi_rd_header(df, file, head, doLock ? 1 : 0); }
	internal static int FreeHeader(void* df, short file, short head) { return exi_free_header(df, file, head, false); }
	internal static int WriteHeader(short file, short head) { return tsio_wr_header(file, head); }
	internal static int ClearFilter(void* df, short file, short rec) { return tsio_clear_filter(file, rec); }

	// TSIO records.
	internal static short UnlockRecord(short file, short rec, int all) { return (short)tsio_unlock_record(file, rec); }
}
