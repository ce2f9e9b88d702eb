using System;
using System.Runtime.InteropServices;

// The buffers the native TSIO/XIO engine fills or reads (byte layouts, Pack=1; text is NUL-terminated ANSI).
// NativeMethods.Convert*Def, SimpleFieldDefinition and Converter read them by offset.
namespace Sage.Data.CRE.Transactional
{
	/// <summary>One field value: 0 text, 82 text/binary pointer, 86 number, 94 logical, 96/98/100 month/day/year, 102-108 time.</summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, Size = 112)] public struct x_value_def { }
	/// <summary>
	/// Each Size matches the engine's record byte for byte and Pack=1 stops padding; changing a
	/// Size shifts every offset read from it.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, Size = 347)] public struct xio_file_def { }
	[StructLayout(LayoutKind.Sequential, Pack = 1, Size = 44)] public struct xio_head_def { }
	[StructLayout(LayoutKind.Sequential, Pack = 1, Size = 86)] public struct xio_rec_def { }
	[StructLayout(LayoutKind.Sequential, Pack = 1, Size = 101)] public struct xio_key_def { }
	[StructLayout(LayoutKind.Sequential, Pack = 1, Size = 130)] public struct xio_fld_def { }
	[StructLayout(LayoutKind.Sequential, Pack = 1, Size = 69)] public struct xio_rls_secure_def { }
	[StructLayout(LayoutKind.Sequential, Pack = 1, Size = 119)] public struct xio_rls_auth_def { }

	/// <summary>Opens a data file: name in; file number out; lock mode (0 exclusive), read mode (2 read only, 1 text) and transaction group in.</summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public unsafe struct tsio_open_def
	{
		/// <summary>
		/// At most 255 characters plus the NUL terminator.
		/// </summary>
		public fixed sbyte FileName[256];
		/// <summary>
		/// This is only meaningful after a successful open.
		/// </summary>
		public short FileNum;
		public short LockMode;
		public short ReadMode;
		public short TransactionGroup;
	}

	/// <summary>Opens a data file in a data folder; laid out as tsio_open_def.</summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public unsafe struct xio_open_def
	{
		/// <summary>
		/// Field order and widths match tsio_open_def; keep the three open structs in step.
		/// </summary>
		public fixed sbyte FileName[256];
		public short FileNum;
		public short LockMode;
		public short ReadMode;
		public short TransactionGroup;
	}

	/// <summary>Opens the dictionary of a data file; laid out as tsio_open_def.</summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public unsafe struct xio_open_dict_def
	{
		public fixed sbyte FileName[256];
		public short FileNum;
		public short LockMode;
		public short ReadMode;
		public short TransactionGroup;
	}

	/// <summary>
	/// Declared without fields, so they can be named in pointer signatures but not read.
	/// </summary>
	public struct xio_create_def { }
	public struct tsio_create_def { }
	public struct xc_file_def { }
	public struct tsfield_def { }
	public struct x_ts_nam_info { }
}

/// <summary>An ANSI copy of a managed string (one pointer).</summary>
public struct MarshalString { public IntPtr Value; }

// Types of the C++ runtime that the decompiled declarations name.
public struct _EXCEPTION_POINTERS { }
namespace std
{
	/// <summary>
	/// These have no fields and carry no data.
	/// </summary>
	public struct cl { }
	public struct cu { }
	public struct exception { }
	public struct bg { }
	public static class locale { public struct facet { } }
}
