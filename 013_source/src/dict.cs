/*
 * Declares the native entry points that the managed data layer calls: the transactional library,
 * its user-exit and Vista companions, the C and C++ runtimes and an XML library. It also adds
 * helpers that carry strings and definition records across that boundary. Strings go out as
 * unmanaged ANSI copies, either copied into a caller's fixed buffer or held in a MarshalString
 * slot that must be freed after use. Native definition structs such as xio_file_def and
 * xio_fld_def are decoded field by field at fixed byte offsets into managed FileDef, RecordDef,
 * HeadDef, KeyDef, FieldDef, SecureDef and AuthDef values, so those offsets must match the native
 * layout exactly. Status overloads fill in defaults and forward to a fuller CheckStatus or
 * CheckFileStatus, and two small functions turn CursorMode bits into lock and read mode numbers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Sage.Data.CRE.Transactional;

unsafe partial class NativeMethods
{
	// Functions
	[DllImport( "msvcr80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int strncpy_s(sbyte* void_0, UInt32 uint32_1, sbyte* void_2, UInt32 uint32_3);
	/// <summary>
	/// tsio_abort_program and tsio_error_handler share one signature from the user-exit library: a
	/// void*, two shorts and a char pointer, with an int result.
	/// </summary>
	[DllImport( "Sage.Data.CRE.UserExit.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int tsio_abort_program(void* void_0, short short_1, short short_2, sbyte* char_ptr_3);
	/// <summary>
	/// SetLastError = true makes the runtime save the thread's last Win32 error right after each
	/// call so Marshal.GetLastWin32Error can read it, and SuppressUnmanagedCodeSecurity skips the
	/// per-call security stack walk for unmanaged code.
	/// </summary>
	[DllImport( "Sage.Data.CRE.UserExit.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int tsio_error_handler(void* void_0, short short_1, short short_2, sbyte* char_ptr_3);
	[MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig ), SuppressUnmanagedCodeSecurity] 
	public static extern void* get_ps_data(UInt32 uint32_0);
	[DllImport( "Sage.Data.CRE.UserExit.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern short tsio_debugger(short short_0, short short_1, short short_2, int int_3, short short_4, int int_5, int int_6);
	/// <summary>
	/// Differs from tsio_debugger only in its fifth argument, an x_value_def pointer in place of a
	/// short.
	/// </summary>
	[DllImport( "Sage.Data.CRE.UserExit.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern short tsio_debugger2(short short_0, short short_1, short short_2, int int_3, x_value_def* x_value_def_ptr_4, int int_5, int int_6);
	/// <summary>
	/// Takes a caller-allocated xio_fld_def, the struct that ConvertFieldDef below decodes by byte
	/// offset. Most tsio_ calls from this library return short, while every exi_ call declared here
	/// returns int, the status type the CheckStatus overloads accept.
	/// </summary>
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern short tsio_get_fld_def(short short_0, short short_1, xio_fld_def* xio_fld_def_ptr_2, short short_3);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern short tsio_clear_filter(short short_0, short short_1);
	/// <summary>
	/// tsio_em_abort and tsio_em_abort2 match except for the sixth argument, a short in one and an
	/// x_value_def pointer in the other.
	/// </summary>
	[DllImport( "Sage.Data.CRE.UserExit.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int tsio_em_abort(void* void_0, short short_1, short short_2, short short_3, int int_4, short short_5, int int_6, int int_7);
	[DllImport( "Sage.Data.CRE.UserExit.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int tsio_em_abort2(void* void_0, short short_1, short short_2, short short_3, int int_4, x_value_def* x_value_def_ptr_5, int int_6, int int_7);
	/// <summary>
	/// MarshalAs(UnmanagedType.U1) sends the bool as one byte holding 1 or 0, matching a C++ bool;
	/// without it the default marshalling would pass a four-byte Win32 BOOL instead.
	/// </summary>
	[DllImport( "Sage.Data.CRE.UserExit.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int tsio_em_get_field(void* void_0, short short_1, short short_2, xio_fld_def* xio_fld_def_ptr_3, [MarshalAs( UnmanagedType.U1 )]bool bool_4);
	[DllImport( "Sage.Data.CRE.UserExit.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int tsio_em_init(void* void_0, short short_1, short short_2);
	[MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig ), SuppressUnmanagedCodeSecurity] 
	public static extern int CompareString(UInt32 uint32_0, UInt32 uint32_1, sbyte* char_ptr_2, int int_3, sbyte* char_ptr_4, int int_5);
	[MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig ), SuppressUnmanagedCodeSecurity] 
	public static extern sbyte* strstr(sbyte* void_0, sbyte* void_1);
	/// <summary>
	/// The last parameter is a pointer to a pointer, so the native side writes an xc_file_def
	/// address into the caller's variable rather than filling a buffer the caller supplies.
	/// </summary>
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_getdeffile(void* void_0, int* void_1, xc_file_def** pptr_2);
	/// <summary>
	/// The three trailing bools are each marshalled as a single byte.
	/// </summary>
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_init(void* void_0, sbyte* char_ptr_1, short short_2, [MarshalAs( UnmanagedType.U1 )]bool bool_3, [MarshalAs( UnmanagedType.U1 )]bool bool_4, [MarshalAs( UnmanagedType.U1 )]bool bool_5);
	/// <summary>
	/// The bool* points at a one-byte managed bool, so any value written through it must be a
	/// single byte.
	/// </summary>
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int tsio_exi_load_proc(void* void_0, sbyte* char_ptr_1, short short_2, bool* bool_ptr_3);
	/// <summary>
	/// exi_sd, exi_sddefault and exi_sdclose all take the same void* context first; exi_sddefault
	/// adds a char pointer, a short and a one-byte bool.
	/// </summary>
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_sd(void* void_0);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_sddefault(void* void_0, sbyte* char_ptr_1, short short_2, [MarshalAs( UnmanagedType.U1 )]bool bool_3);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_sdclose(void* void_0);
	/// <summary>
	/// Takes void** where most exi_ calls take a plain void*, so the caller passes the address of
	/// its pointer variable.
	/// </summary>
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_sree(void** ppvoid_0, sbyte* char_ptr_1, [MarshalAs( UnmanagedType.U1 )]bool bool_2, [MarshalAs( UnmanagedType.U1 )]bool bool_3);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_sreerr(sbyte* char_ptr_0, sbyte* char_ptr_1);
	[MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig ), SuppressUnmanagedCodeSecurity] 
	[return: MarshalAs( UnmanagedType.U1 )]
	public static extern bool tsio_exi_status(int int_0);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int tsio_exi_term(void** ppvoid_0);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_terminate(void* void_0);
	[MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig ), SuppressUnmanagedCodeSecurity] 
	[return: MarshalAs( UnmanagedType.U1 )]
	public static extern bool tsio_exi_terminated(int int_0);
	/// <summary>
	/// Like exi_sree, exi_create takes the address of a void* variable rather than the pointer
	/// value itself.
	/// </summary>
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_create(void** ppvoid_0, [MarshalAs( UnmanagedType.U1 )]bool bool_1);
	/// <summary>
	/// The count comes back through the short* argument; the int result is a status.
	/// </summary>
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_get_count(void* void_0, short short_1, short* short_ptr_2);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_put_value(void* void_0, short short_1, short short_2, short short_3, x_value_def* x_value_def_ptr_4);
	/// <summary>
	/// Returns data through a short*, an x_value_def*, a char buffer and a bool*; each must point
	/// at storage the caller owns for the whole call.
	/// </summary>
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_get_value(void* void_0, short short_1, short short_2, short* short_ptr_3, x_value_def* x_value_def_ptr_4, sbyte* char_ptr_5, bool* bool_ptr_6);
	/// <summary>
	/// tsio_num and exi_num pass the same char pointer and short* pair; exi_num puts the void*
	/// context and one more short in front of them.
	/// </summary>
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern short tsio_num(short short_0, short short_1, short short_2, sbyte* char_ptr_3, short* short_ptr_4);
	/// <summary>
	/// tsio_get_auth_def and tsio_get_secure_def end with the struct pointer, while
	/// tsio_get_key_def, tsio_get_rec_def, tsio_get_head_def and tsio_get_fld_def take a further
	/// short after it.
	/// </summary>
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern short tsio_get_auth_def(short short_0, short short_1, xio_rls_auth_def* xio_rls_auth_def_ptr_2);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern short tsio_get_secure_def(short short_0, short short_1, xio_rls_secure_def* xio_rls_secure_def_ptr_2);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern short tsio_get_item_alpha(short short_0, short short_1, short short_2, sbyte* char_ptr_3, sbyte* char_ptr_4);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern short tsio_get_key_def(short short_0, short short_1, xio_key_def* xio_key_def_ptr_2, short short_3);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern short tsio_get_rec_def(short short_0, short short_1, xio_rec_def* xio_rec_def_ptr_2, short short_3);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern short tsio_get_head_def(short short_0, short short_1, xio_head_def* xio_head_def_ptr_2, short short_3);
	/// <summary>
	/// Takes an xio_file_def*, the layout ConvertFileDef reads; exi_get_def takes the same struct
	/// after its context and a short.
	/// </summary>
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern short tsio_get_def(short short_0, xio_file_def* xio_file_def_ptr_1, short short_2);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_num(void* void_0, short short_1, short short_2, short short_3, sbyte* char_ptr_4, short* short_ptr_5);
	/// <summary>
	/// exi_get_auth_def and exi_get_secure_def end with a one-byte bool that exi_get_key_def,
	/// exi_get_rec_def and exi_get_head_def do not have.
	/// </summary>
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_get_auth_def(void* void_0, short short_1, short short_2, xio_rls_auth_def* xio_rls_auth_def_ptr_3, [MarshalAs( UnmanagedType.U1 )]bool bool_4);
	[MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig ), SuppressUnmanagedCodeSecurity] 
	public static extern xio_rls_auth_def* xio_rls_auth_def_ctor(xio_rls_auth_def* xio_rls_auth_def_ptr_0);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_get_secure_def(void* void_0, short short_1, short short_2, xio_rls_secure_def* xio_rls_secure_def_ptr_3, [MarshalAs( UnmanagedType.U1 )]bool bool_4);
	[MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig ), SuppressUnmanagedCodeSecurity] 
	public static extern xio_rls_secure_def* xio_rls_secure_def_ctor(xio_rls_secure_def* xio_rls_secure_def_ptr_0);
	/// <summary>
	/// Takes two char buffers after three shorts; ConvertItemAlpha turns such an abbreviation and
	/// description pair into strings.
	/// </summary>
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_get_item_alpha(void* void_0, short short_1, short short_2, short short_3, sbyte* char_ptr_4, sbyte* char_ptr_5);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_get_key_def(void* void_0, short short_1, short short_2, xio_key_def* xio_key_def_ptr_3);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_get_rec_def(void* void_0, short short_1, short short_2, xio_rec_def* xio_rec_def_ptr_3);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_get_head_def(void* void_0, short short_1, short short_2, xio_head_def* xio_head_def_ptr_3);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_get_def(void* void_0, short short_1, xio_file_def* xio_file_def_ptr_2);
	/// <summary>
	/// The return attribute reads the native result as one byte, and any nonzero byte becomes true.
	/// </summary>
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	[return: MarshalAs( UnmanagedType.U1 )]
	public static extern bool tsio_get_abort_code(sbyte* char_ptr_0);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int tsio_last_error();
	/// <summary>
	/// Returns a raw char pointer rather than a string, so the caller converts it, for example with
	/// new string(sbyte*) as TextAt does.
	/// </summary>
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern sbyte* tsio_last_error_text();
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern short tsio_open_dictionary(xio_open_dict_def* xio_open_dict_def_ptr_0);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern short tsio_cls_file(short short_0);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern short tsio_open_file(tsio_open_def* tsio_open_def_ptr_0);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern short tsio_create_file(tsio_create_def* tsio_create_def_ptr_0);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_open_dictionary(void* void_0, xio_open_dict_def* xio_open_dict_def_ptr_1);
	/// <summary>
	/// exi_file_name, exi_rename_file and exi_sreerr take no context pointer, unlike most exi_
	/// calls.
	/// </summary>
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_file_name(short short_0, sbyte* char_ptr_1);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_cls_file(void* void_0, short short_1);
	/// <summary>
	/// exi_close_channel and exi_flush_file take the context and two shorts, where exi_cls_file
	/// takes only one short.
	/// </summary>
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_close_channel(void* void_0, short short_1, short short_2);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_flush_file(void* void_0, short short_1, short short_2);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_open_file(void* void_0, xio_open_def* xio_open_def_ptr_1);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_delete_file(void* void_0, sbyte* char_ptr_1);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_rename_file(sbyte* char_ptr_0, sbyte* char_ptr_1, [MarshalAs( UnmanagedType.U1 )]bool bool_2);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_clear_file(void* void_0, short short_1, short short_2);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_create_file(void* void_0, xio_create_def* xio_create_def_ptr_1);
	/// <summary>
	/// Of the header calls, tsio_rd_header takes three shorts and tsio_wr_header and
	/// tsio_free_header take two; the exi_ versions add a trailing int to exi_rd_header and a
	/// one-byte bool to exi_free_header.
	/// </summary>
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern short tsio_wr_header(short short_0, short short_1);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern short tsio_free_header(short short_0, short short_1);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern short tsio_rd_header(short short_0, short short_1, short short_2);
	/// <summary>
	/// tsio_put_field and tsio_get_field both pass an x_value_def*; tsio_get_field adds a short*
	/// after it for a second result.
	/// </summary>
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern short tsio_put_field(short short_0, short short_1, short short_2, x_value_def* x_value_def_ptr_3);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern short tsio_get_field(short short_0, short short_1, short short_2, x_value_def* x_value_def_ptr_3, short* short_ptr_4);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern short tsio_del_record(short short_0, short short_1);
	/// <summary>
	/// tsio_rep_record and tsio_wr_record share a short* out parameter, and exi_rep_record and
	/// exi_wr_record carry the same pointer after their context and two shorts.
	/// </summary>
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern short tsio_rep_record(short short_0, short short_1, short* short_ptr_2);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern short tsio_wr_record(short short_0, short short_1, short* short_ptr_2);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern short tsio_rd_current(short short_0, short short_1, short short_2, short short_3);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern short tsio_free_file_links(short short_0);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern short tsio_wr_file_links(short short_0, short short_1);
	/// <summary>
	/// Takes two char pointers after the short, where exi_put_file_links takes only one.
	/// </summary>
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern short tsio_put_file_links_with_extradata(short short_0, sbyte* char_ptr_1, sbyte* char_ptr_2);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern short tsio_del_file_links(short short_0, short short_1);
	/// <summary>
	/// The sbyte** lets the native side write a buffer address into the caller's variable;
	/// tsio_notes_buffer, exi_file_links_buffer and exi_notes_buffer use the same form.
	/// </summary>
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern short tsio_file_links_buffer(short short_0, sbyte** pptr_1);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern short tsio_rd_file_links(short short_0, short short_1, short short_2);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern short tsio_free_notes(short short_0);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern short tsio_wr_notes(short short_0, short short_1);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern short tsio_put_notes(short short_0, sbyte* char_ptr_1);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern short tsio_del_notes(short short_0, short short_1);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern short tsio_notes_buffer(short short_0, sbyte** pptr_1);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern short tsio_rd_notes(short short_0, short short_1, short short_2);
	/// <summary>
	/// The option value is an int, while the two identifying arguments are shorts; exi_set_option
	/// keeps that int after its context and one short.
	/// </summary>
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern short tsio_set_option(short short_0, short short_1, int int_2);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern short tsio_lock_record(short short_0, short short_1);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern short tsio_init_record(short short_0, short short_1);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern short tsio_rd_ge(short short_0, short short_1, short short_2, short short_3);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern short tsio_rd_gt(short short_0, short short_1, short short_2, short short_3);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern short tsio_rd_record(short short_0, short short_1, short short_2, short short_3);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern short tsio_rd_first(short short_0, short short_1, short short_2, short short_3);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern short tsio_rd_previous(short short_0, short short_1, short short_2, short short_3);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern short tsio_rd_next(short short_0, short short_1, short short_2, short short_3);
	/// <summary>
	/// The record count comes back through an unsigned 32-bit pointer, so it reads as non-negative
	/// in C#; exi_get_num_records uses the same uint* form.
	/// </summary>
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern short tsio_get_num_records(short short_0, short short_1, uint* uint_ptr_2);
	/// <summary>
	/// Unlike the other tsio_ record calls, tsio_unlock_record returns int instead of short.
	/// </summary>
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int tsio_unlock_record(short short_0, short short_1);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_wr_header(void* void_0, short short_1, short short_2);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_free_header(void* void_0, short short_1, short short_2, [MarshalAs( UnmanagedType.U1 )]bool bool_3);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_set_option(void* void_0, short short_1, int int_2);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_rd_header(void* void_0, short short_1, short short_2, int int_3);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_put_field(void* void_0, short short_1, short short_2, short short_3, x_value_def* x_value_def_ptr_4);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_get_field(void* void_0, short short_1, short short_2, short short_3, x_value_def* x_value_def_ptr_4, short* short_ptr_5);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_del_record(void* void_0, short short_1, short short_2);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_rep_record(void* void_0, short short_1, short short_2, short* short_ptr_3);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_wr_record(void* void_0, short short_1, short short_2, short* short_ptr_3);
	/// <summary>
	/// The exi_ read calls, rd_current, rd_ge, rd_gt, rd_record, rd_first, rd_previous, rd_next and
	/// rd_last, end with a one-byte bool that the tsio_ read calls declared here do not take.
	/// </summary>
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_rd_current(void* void_0, short short_1, short short_2, short short_3, [MarshalAs( UnmanagedType.U1 )]bool bool_4);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_lock_record(void* void_0, short short_1, short short_2);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_init_record(void* void_0, short short_1, short short_2);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_unlock_record(void* void_0, short short_1, short short_2);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_rd_ge(void* void_0, short short_1, short short_2, short short_3, [MarshalAs( UnmanagedType.U1 )]bool bool_4);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_rd_gt(void* void_0, short short_1, short short_2, short short_3, [MarshalAs( UnmanagedType.U1 )]bool bool_4);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_rd_record(void* void_0, short short_1, short short_2, short short_3, [MarshalAs( UnmanagedType.U1 )]bool bool_4);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_rd_first(void* void_0, short short_1, short short_2, short short_3, [MarshalAs( UnmanagedType.U1 )]bool bool_4);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_free_file_links(void* void_0, short short_1);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_wr_file_links(void* void_0, short short_1, short short_2);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_put_file_links(void* void_0, short short_1, sbyte* char_ptr_2);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_del_file_links(void* void_0, short short_1, short short_2);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_file_links_buffer(void* void_0, short short_1, sbyte** pptr_2);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_rd_file_links(void* void_0, short short_1, short short_2, short short_3);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_free_notes(void* void_0, short short_1);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_wr_notes(void* void_0, short short_1, short short_2);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_put_notes(void* void_0, short short_1, sbyte* char_ptr_2);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_del_notes(void* void_0, short short_1, short short_2);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_notes_buffer(void* void_0, short short_1, sbyte** pptr_2);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_rd_notes(void* void_0, short short_1, short short_2, short short_3);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_rd_previous(void* void_0, short short_1, short short_2, short short_3, [MarshalAs( UnmanagedType.U1 )]bool bool_4);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_rd_next(void* void_0, short short_1, short short_2, short short_3, [MarshalAs( UnmanagedType.U1 )]bool bool_4);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_rd_last(void* void_0, short short_1, short short_2, short short_3, [MarshalAs( UnmanagedType.U1 )]bool bool_4);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_get_num_records(void* void_0, short short_1, short short_2, uint* uint_ptr_3);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern void tsio_term2(void* void_0);
	/// <summary>
	/// tsio_rollback_transaction, tsio_commit_transaction and tsio_start_transaction share one
	/// shape: a one-byte bool followed by a short, returning short.
	/// </summary>
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern short tsio_rollback_transaction([MarshalAs( UnmanagedType.U1 )]bool bool_0, short short_1);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern short tsio_commit_transaction([MarshalAs( UnmanagedType.U1 )]bool bool_0, short short_1);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern short tsio_start_transaction([MarshalAs( UnmanagedType.U1 )]bool bool_0, short short_1);
	/// <summary>
	/// exi_ir, exi_or and exi_ars share the same context-plus-short signature.
	/// </summary>
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_ir(void* void_0, short short_1);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_or(void* void_0, short short_1);
	/// <summary>
	/// The one-byte native result is read as a bool, with any nonzero byte giving true.
	/// </summary>
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	[return: MarshalAs( UnmanagedType.U1 )]
	public static extern bool tsio_is_in_transaction(short short_0);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_ars(void* void_0, short short_1);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern short tsio_remove_transaction_group(short short_0, [MarshalAs( UnmanagedType.U1 )]bool bool_1);
	/// <summary>
	/// Takes an int, a short pointer and a one-byte bool, unlike tsio_rd_current with its four
	/// shorts.
	/// </summary>
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern short tsio_bulk_rd_current(int int_0, short* short_ptr_1, [MarshalAs( UnmanagedType.U1 )]bool bool_2);
	[MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig ), SuppressUnmanagedCodeSecurity] 
	public static extern std.cl* std_cl_cl(std.cl* pstd_cl_0, std.cl* pstd_cl_1);
	/// <summary>
	/// ThisCall passes the first pointer argument as the C++ this pointer, which is how these
	/// msvcp70 member functions receive the object they act on; any further argument follows as an
	/// ordinary parameter.
	/// </summary>
	[DllImport( "msvcp70.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern std.cu* std_cu_cu(std.cu* pstd_cu_0, std.cu* pstd_cu_1);
	[DllImport( "msvcp70.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern std.exception* exception_exc(std.exception* pexception_0, std.exception* pexception_1);
	[DllImport( "msvcp70.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern void exception___dtor_exce(std.exception* pexception_0);
	/// <summary>
	/// exi_dict_sxm and exi_get_xm come from libi2xml and take short numbers rather than a void*
	/// context.
	/// </summary>
	[DllImport( "libi2xml.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_dict_sxm(short short_0, sbyte* char_ptr_1, int int_2);
	[DllImport( "libi2xml.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int exi_get_xm(short short_0, short short_1, sbyte* char_ptr_2, [MarshalAs( UnmanagedType.U1 )]bool bool_3);
	/// <summary>
	/// tsio_get_tsfield and tsio_put_tsfield share the same short plus tsfield_def* shape.
	/// </summary>
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int tsio_get_tsfield(short short_0, tsfield_def* tsfield_def_ptr_1);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int tsio_put_tsfield(short short_0, tsfield_def* tsfield_def_ptr_1);
	/// <summary>
	/// tsio_start_log and tsio_end_log both take an int pointer.
	/// </summary>
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int tsio_start_log(int* int_ptr_0);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int tsio_end_log(int* int_ptr_0);
	[DllImport( "Sage.Data.CRE.Transactional.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int BCDStringToLong(sbyte* char_ptr_0, short* short_ptr_1, x_ts_nam_info* px_ts_nam_info_2);
	[MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig ), SuppressUnmanagedCodeSecurity]
	public static extern void* _getFiberPtrId();
	[DllImport( "msvcr80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern void _amsg_exit(int int_0);
	[MethodImpl( MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig ), SuppressUnmanagedCodeSecurity] 
	public static extern void __security_init_cookie();
	[DllImport( "msvcr80.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern void Sleep(uint milliseconds);
	/// <summary>
	/// A string parameter on a DllImport with no CharSet is marshalled as an ANSI char pointer; the
	/// two ReportLastFileError overloads differ only by the Exception argument.
	/// </summary>
	[DllImport( "Sage.Data.CRE.Transactional.Vista.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern void ReportLastFileError(string message, Exception innerException);
	[DllImport( "Sage.Data.CRE.Transactional.Vista.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern void ReportLastFileError(string message);
	[DllImport( "Sage.Data.CRE.Transactional.Vista.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern void PassLastError();
	[DllImport( "Sage.Data.CRE.Transactional.Vista.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern void SetLastError(Exception value, Exception firstException);
	[DllImport( "Sage.Data.CRE.Transactional.Vista.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern void OnDomainUnload(EventHandler onDomainUnload);
	[DllImport( "Sage.Data.CRE.Transactional.Vista.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern void _cexit();
	[DllImport( "msvcr80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* pptr__EXCEPTION_POINTERS_0);
	[DllImport( "msvcp70.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern std.locale.facet* facet_destroy(std.locale.facet* pfacet_0);
	[DllImport( "msvcp70.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern std.bg* std_bg_bg(std.bg* pstd_bg_0, std.bg* pstd_bg_1);
	[DllImport( "msvcp70.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern void bg___dtor_bg(std.bg* pstd_bg_0);
	[DllImport( "msvcp70.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern sbyte* bg_what(std.bg* pstd_bg_0);
	/// <summary>
	/// operator_new and operator_delete are the C++ runtime allocation pair, so a block from one
	/// should be released only through the other.
	/// </summary>
	[DllImport( "msvcr80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern void* operator_new(UInt32 uint32_0);
	[DllImport( "msvcr80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern void operator_delete(void* void_0);
	[DllImport( "msvcp70.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern void lockit_lock(int int_0);
	[DllImport( "msvcp70.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern void lockit_unlock(int int_0);
	[DllImport( "msvcr80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern void abort();
	/// <summary>
	/// _encode_pointer and _decode_pointer are inverse runtime calls, so a value encoded by one is
	/// turned back by the other; _encoded_null gives the encoded form of a null pointer.
	/// </summary>
	[DllImport( "msvcr80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern void* _encode_pointer(void* void_0);
	[DllImport( "msvcr80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern void* _decode_pointer(void* void_0);
	[DllImport( "msvcr80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern void* _encoded_null();
	[DllImport( "msvcr80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true ), SuppressUnmanagedCodeSecurity] 
	public static extern void terminate();

	// String helpers
	internal static void StringToBuffer(string s, sbyte* sz, int len)
	{
		// StringToHGlobalAnsi makes a zero-terminated ANSI copy in unmanaged memory; that block is
		// released at the end of this method, so only the bytes copied into sz outlive the call.
		IntPtr ansi = Marshal.StringToHGlobalAnsi(s);
		sbyte* source = (sbyte*)ansi.ToPointer();
		// strncpy_s copies at most len characters into a destination declared as len + 1 bytes, so
		// sz must have room for len + 1; for s = "ABCDEF" and len = 4, sz ends up as "ABCD"
		// followed by a zero byte.
		strncpy_s(sz, (UInt32)(len + 1), source, (UInt32)len);
		// Writes the terminator at index len; when s is shorter than len, strncpy_s has already
		// terminated it earlier and this byte lies past the string.
		sz[len] = 0;
		// The free must follow the copy, because source points into the block being freed.
		Marshal.FreeHGlobal(new IntPtr(source));
	}

	/// <summary>
	/// Stores the address of a fresh unmanaged ANSI copy of s in the first pointer-sized slot of *c
	/// and returns c, so the call can sit inside another call's argument list. The block stays
	/// allocated until MarshalStringFree runs on the same c, and MarshalStringValue reads the
	/// pointer in between.
	/// </summary>
	internal static MarshalString* MarshalStringCreate(MarshalString* c, string s)
	{
		IntPtr ansi = Marshal.StringToHGlobalAnsi(s);
		*(void**)c = ansi.ToPointer();
		return c;
	}

	internal static void MarshalStringFree(MarshalString* c)
	{
		// Frees the block whose address MarshalStringCreate stored; a second free of the same c,
		// or a MarshalStringValue pointer used afterwards, refers to memory that is no longer
		// allocated.
		Marshal.FreeHGlobal(new IntPtr(*(void**)c));
	}

	internal static sbyte* MarshalStringValue(MarshalString* c)
	{
		// Hands back the stored pointer without copying, so the result is valid only until
		// MarshalStringFree runs.
		return *(sbyte**)c;
	}

	// Status helpers
	internal static bool CheckStatus(int status)
	{
		// The short overloads only fill in defaults and forward: a short of 0,
		// throwExceptionOnInvalidKey false unless given, and empty text for any operation or
		// context not passed.
		string empty = "";
		return CheckStatus(status, (short)0, false, empty, empty);
	}

	internal static bool CheckStatus(int status, string operation)
	{
		// Passes operation through and leaves context empty.
		return CheckStatus(status, (short)0, false, operation, "");
	}

	internal static bool CheckStatus(int status, string operation, string context)
	{
		return CheckStatus(status, (short)0, false, operation, context);
	}

	internal static bool CheckStatus(int status, bool throwExceptionOnInvalidKey)
	{
		// Only the invalid-key flag changes here; operation and context stay empty.
		string empty = "";
		return CheckStatus(status, (short)0, throwExceptionOnInvalidKey, empty, empty);
	}

	internal static bool CheckStatus(int status, bool throwExceptionOnInvalidKey, string operation, string context)
	{
		return CheckStatus(status, (short)0, throwExceptionOnInvalidKey, operation, context);
	}

	internal static bool CheckFileStatus(int status, bool throwExceptionOnInvalidKey, string operation, string context, FileDef fd)
	{
		// Forwards with a leading short of 0 and passes fd on by reference.
		return CheckFileStatus(status, (short)0, throwExceptionOnInvalidKey, operation, context, ref fd);
	}

	// Cursor helpers
	internal static ushort CursorLockMode(CursorMode mode)
	{
		// Returns 1 when bit 0 of mode is clear and 0 when it is set: mode 0 gives ~0 & 1 = 1,
		// mode 1 gives ~1 & 1 = 0, and mode 6 gives 1. Higher bits have no effect.
		return (ushort)(~(int)mode & 1);
	}

	internal static ushort CursorReadMode(CursorMode mode)
	{
		// Bit 2, value 4, takes priority: any mode with it set reads as 1 whatever bit 1 holds, so
		// mode 6 returns 1.
		if (((int)mode & 4) != 0)
		{
			return 1;
		}
		// Otherwise only bit 1 matters and is returned in place, giving 0 or 2: mode 2 or 3
		// returns 2, and mode 0 or 1 returns 0. The possible results are therefore 0, 1 and 2.
		return (ushort)((int)mode & 2);
	}

	// Definition conversion
	static string TextAt(byte* p, int offset)
	{
		// Reads bytes from p + offset up to the first zero byte, so each text slot in a native
		// struct must be zero-terminated within its own bytes; otherwise the string runs on into
		// the fields that follow.
		return new string((sbyte*)(p + offset));
	}

	static short ShortAt(byte* p, int offset)
	{
		// Offsets passed here include odd ones such as 21, so the native structs are laid out with
		// no padding and many of these two-byte reads are unaligned.
		return *(short*)(p + offset);
	}

	static bool FlagAt(byte* p, int offset)
	{
		// Flags are two-byte values, and any nonzero short, not only 1, becomes true.
		return *(short*)(p + offset) != 0;
	}

	/// <summary>
	/// Copies each value from a fixed offset, so the order of assignments doesn't matter. Each text
	/// slot ends where the next read begins: FileDescription 0–20, AppAbbr 29–32, AppVersion 33–42,
	/// SecurityID 51–71, Password 72–82, and FileName from 83 up to 338, which is 256 bytes.
	/// </summary>
	internal static void ConvertFileDef(xio_file_def* fileDef, ref FileDef buffer)
	{
		byte* p = (byte*)fileDef;
		buffer.FileDescription = TextAt(p, 0);
		buffer.AppAbbr = TextAt(p, 29);
		buffer.AppVersion = TextAt(p, 33);
		// FileType is one signed byte widened to char; in the default unchecked context, bytes
		// 0x80 to 0xFF become U+FF80 to U+FFFF instead of a code-page character.
		buffer.FileType = (char)*(sbyte*)(p + 43);
		buffer.FileCode = *(ushort*)(p + 44);
		buffer.CountyCode = *(ushort*)(p + 46);
		buffer.LanguageID = *(ushort*)(p + 48);
		// DctFile is a single byte at 50, not a two-byte flag, so it is tested directly rather
		// than through FlagAt.
		buffer.DctFile = *(p + 50) != 0;
		buffer.SecurityID = TextAt(p, 51);
		buffer.Password = TextAt(p, 72);
		buffer.FileName = TextAt(p, 83);
		// The four counts sit between FileDescription and AppAbbr, at 21, 23, 25 and 27.
		buffer.NumHeaders = ShortAt(p, 21);
		buffer.NumRecords = ShortAt(p, 23);
		buffer.NumAltKeys = ShortAt(p, 25);
		buffer.NumFields = ShortAt(p, 27);
		// These last four values follow the FileName slot, starting at 83 + 256 = 339.
		buffer.NumSecureDefs = ShortAt(p, 339);
		buffer.NumAuthDefs = ShortAt(p, 341);
		// AuthDevelFlags and InternalVersion are read as unsigned, like FileCode, CountyCode and
		// LanguageID, while the counts above are signed.
		buffer.AuthDevelFlags = *(ushort*)(p + 343);
		buffer.InternalVersion = *(ushort*)(p + 345);
	}

	/// <summary>
	/// Both text slots are 26 bytes, 0–25 and 26–51. From 52 on, every value is a short or a
	/// two-byte flag at even offsets up to 84, so a field added to the native struct would need
	/// every later offset here moved.
	/// </summary>
	internal static void ConvertRecordDef(xio_rec_def* recDef, ref RecordDef buffer)
	{
		byte* p = (byte*)recDef;
		buffer.RecordDescription = TextAt(p, 0);
		buffer.KeyDescription = TextAt(p, 26);
		buffer.FileCode = ShortAt(p, 52);
		buffer.RecordNum = ShortAt(p, 54);
		buffer.NumRangeLevels = ShortAt(p, 56);
		buffer.NumTotalLevels = ShortAt(p, 58);
		// AuditTrail, Attachments and NoReport are two-byte flags, and any nonzero value reads as
		// true.
		buffer.AuditTrail = FlagAt(p, 60);
		buffer.Attachments = FlagAt(p, 62);
		buffer.NoReport = FlagAt(p, 64);
		buffer.OdbcOptions = ShortAt(p, 66);
		buffer.DpOptions = ShortAt(p, 68);
		buffer.CountryCode = ShortAt(p, 70);
		buffer.ExtendedEditionOnly = FlagAt(p, 72);
		buffer.CustomRecord = FlagAt(p, 74);
		// StartField, NumFields, NumKeyFields and NumDataFields are copied as raw shorts, with no
		// check against each other or against the file-level counts.
		buffer.StartField = ShortAt(p, 76);
		buffer.NumFields = ShortAt(p, 78);
		buffer.NumKeyFields = ShortAt(p, 80);
		buffer.NumDataFields = ShortAt(p, 82);
		buffer.WriteOptimize = ShortAt(p, 84);
	}

	/// <summary>
	/// Uses the same scheme as ConvertRecordDef, with one 26-byte description at 0–25 followed by
	/// shorts and two-byte flags from 26 to 42.
	/// </summary>
	internal static void ConvertHeadDef(xio_head_def* headDef, ref HeadDef buffer)
	{
		byte* p = (byte*)headDef;
		buffer.HeaderDescription = TextAt(p, 0);
		buffer.StartField = ShortAt(p, 26);
		buffer.NumFields = ShortAt(p, 28);
		buffer.AuditTrail = FlagAt(p, 30);
		buffer.NoReport = FlagAt(p, 32);
		buffer.OdbcOptions = ShortAt(p, 34);
		buffer.DpOptions = ShortAt(p, 36);
		buffer.CountryCode = ShortAt(p, 38);
		buffer.ExtendedEditionOnly = FlagAt(p, 40);
		buffer.CustomHeader = FlagAt(p, 42);
	}

	/// <summary>
	/// The description slot runs 0–50, 51 bytes. It is followed at odd offsets by fifteen field
	/// numbers, three shorts and five flags, then RecordNum at 97 and NumFields at 99.
	/// </summary>
	internal static void ConvertKeyDef(xio_key_def* keyDef, ref KeyDef buffer)
	{
		byte* p = (byte*)keyDef;
		buffer.KeyDescription = TextAt(p, 0);
		// RecordNum and NumFields are assigned first but sit at the end of the struct, after the
		// flags.
		buffer.RecordNum = ShortAt(p, 97);
		buffer.NumFields = ShortAt(p, 99);
		// Field number n is at 51 + 2 × (n − 1): FieldNum1 at 51, FieldNum8 at 65, FieldNum15 at
		// 79. All fifteen are copied whatever NumFields says, so slots past the key's field count
		// carry whatever bytes the native struct holds there.
		buffer.FieldNum1 = ShortAt(p, 51);
		buffer.FieldNum2 = ShortAt(p, 53);
		buffer.FieldNum3 = ShortAt(p, 55);
		buffer.FieldNum4 = ShortAt(p, 57);
		buffer.FieldNum5 = ShortAt(p, 59);
		buffer.FieldNum6 = ShortAt(p, 61);
		buffer.FieldNum7 = ShortAt(p, 63);
		buffer.FieldNum8 = ShortAt(p, 65);
		buffer.FieldNum9 = ShortAt(p, 67);
		buffer.FieldNum10 = ShortAt(p, 69);
		buffer.FieldNum11 = ShortAt(p, 71);
		buffer.FieldNum12 = ShortAt(p, 73);
		buffer.FieldNum13 = ShortAt(p, 75);
		buffer.FieldNum14 = ShortAt(p, 77);
		buffer.FieldNum15 = ShortAt(p, 79);
		buffer.FileCode = ShortAt(p, 81);
		buffer.NumRangeLevels = ShortAt(p, 83);
		buffer.NumTotalLevels = ShortAt(p, 85);
		// OmitNulls through CustomKey are two-byte flags at 87 to 95.
		buffer.OmitNulls = FlagAt(p, 87);
		buffer.Duplicates = FlagAt(p, 89);
		buffer.NoReport = FlagAt(p, 91);
		buffer.Inactive = FlagAt(p, 93);
		buffer.CustomKey = FlagAt(p, 95);
	}

	/// <summary>
	/// FieldName fills 0–7 and FieldDescription 8–33; everything after them is a short or a
	/// two-byte flag at an even offset from 34 to 128.
	/// </summary>
	internal static void ConvertFieldDef(xio_fld_def* fldDef, ref FieldDef buffer)
	{
		byte* p = (byte*)fldDef;
		buffer.FieldName = TextAt(p, 0);
		buffer.FieldDescription = TextAt(p, 8);
		buffer.ClassType = ShortAt(p, 38);
		buffer.ClassNum = ShortAt(p, 40);
		// The raw type code at 34 goes through Tables.FieldTypeToString, and only that result is
		// kept in buffer.
		buffer.FieldType = Tables.FieldTypeToString(ShortAt(p, 34));
		buffer.FieldLength = ShortAt(p, 36);
		buffer.PrimaryKeyField = FlagAt(p, 42);
		buffer.CorrespondenceCode = ShortAt(p, 44);
		buffer.Formatted = FlagAt(p, 46);
		buffer.SectionNumber = ShortAt(p, 48);
		buffer.Miscellaneous = FlagAt(p, 50);
		buffer.PluralDescription = FlagAt(p, 56);
		buffer.DescriptionBreak = ShortAt(p, 58);
		buffer.DefaultWidth = ShortAt(p, 60);
		buffer.MinHeadWidth = ShortAt(p, 62);
		buffer.CountryCode = ShortAt(p, 64);
		buffer.NoReport = FlagAt(p, 66);
		buffer.OdbcOptions = ShortAt(p, 68);
		buffer.AuditRequired = FlagAt(p, 70);
		buffer.NoDelete = FlagAt(p, 72);
		buffer.Verify = FlagAt(p, 74);
		buffer.Required = FlagAt(p, 76);
		buffer.ExtendedEditionOnly = FlagAt(p, 78);
		// AlphaTextType is stored as the number 1 or 0 rather than a bool, taken from the flag at
		// 80.
		buffer.AlphaTextType = FlagAt(p, 80) ? 1 : 0;
		buffer.AlphaRightJustify = FlagAt(p, 82);
		buffer.AlphaCapitals = FlagAt(p, 84);
		buffer.AlphaSwitchName = FlagAt(p, 86);
		buffer.AlphaChoice = FlagAt(p, 88);
		buffer.AlphaOperatorStamp = FlagAt(p, 90);
		buffer.NumericDecimalPlaces = ShortAt(p, 92);
		buffer.NumericSuppressPlaces = ShortAt(p, 94);
		buffer.NumericSigned = FlagAt(p, 96);
		buffer.NumericPercent = FlagAt(p, 98);
		buffer.NumericTotal = FlagAt(p, 100);
		buffer.NumericCommas = FlagAt(p, 102);
		buffer.NumericPrintZero = FlagAt(p, 104);
		buffer.NumericNonZero = FlagAt(p, 106);
		buffer.DateMonthYear = FlagAt(p, 110);
		buffer.DateStamp = FlagAt(p, 112);
		buffer.TimeElapsed = FlagAt(p, 114);
		buffer.TimeStamp = FlagAt(p, 116);
		buffer.NumItems = ShortAt(p, 118);
		buffer.InitialValue = ShortAt(p, 120);
		// Bytes at 122 and FieldLength at 36 are separate shorts; neither is derived from the
		// other here.
		buffer.Bytes = ShortAt(p, 122);
		buffer.CustomField = FlagAt(p, 124);
		buffer.Encrypted = FlagAt(p, 126);
		buffer.SortFlag = ShortAt(p, 128);
		// GetDataType gets the native pointer rather than buffer, so it works from the raw struct
		// and not from the values converted above.
		buffer.DataType = GetDataType(fldDef);
	}

	/// <summary>
	/// Each pointer must address a zero-terminated string; new string(sbyte*) gives an empty string
	/// for a null pointer.
	/// </summary>
	internal static void ConvertItemAlpha(sbyte* abbr, sbyte* desc, ref ItemAlpha buffer)
	{
		buffer.ItemAbbr = new string(abbr);
		buffer.ItemDesc = new string(desc);
	}

	/// <summary>
	/// The description fills 0–50. RecordNum at 51 and the Indirect flag at 53 precede the four
	/// field-number shorts at 55 to 61, followed by a 4-byte IndirectSecureFileAbbr at 63–66 and
	/// IndirectSecureNum at 67.
	/// </summary>
	internal static void ConvertSecureDef(xio_rls_secure_def* secureDef, ref SecureDef buffer)
	{
		byte* p = (byte*)secureDef;
		buffer.SecureDescription = TextAt(p, 0);
		buffer.RecordNum = ShortAt(p, 51);
		buffer.SecureIDFieldNum = ShortAt(p, 55);
		buffer.EnabledHeaderNum = ShortAt(p, 57);
		buffer.EnabledFieldNum = ShortAt(p, 59);
		buffer.DescFieldNum = ShortAt(p, 61);
		// Indirect is assigned after the field numbers although it sits at 53, between RecordNum
		// and SecureIDFieldNum.
		buffer.Indirect = FlagAt(p, 53);
		// Both IndirectSecure values are copied whether or not Indirect is set.
		buffer.IndirectSecureFileAbbr = TextAt(p, 63);
		buffer.IndirectSecureNum = ShortAt(p, 67);
	}

	/// <summary>
	/// The description fills 0–80, 81 bytes. RecordNum, FileCode and AuthType follow at 81–85, then
	/// a 4-byte SecFileAbbr at 87–90, SecNum at 91, ten field numbers at 93–111, NumFields at 113
	/// and two flags at 115 and 117.
	/// </summary>
	internal static void ConvertAuthDef(xio_rls_auth_def* authDef, ref AuthDef buffer)
	{
		byte* p = (byte*)authDef;
		buffer.AuthDescription = TextAt(p, 0);
		buffer.RecordNum = ShortAt(p, 81);
		buffer.FileCode = ShortAt(p, 83);
		buffer.AuthType = ShortAt(p, 85);
		buffer.SecFileAbbr = TextAt(p, 87);
		buffer.SecNum = ShortAt(p, 91);
		// NumFields sits after the ten field-number slots and does not limit which slots are
		// copied.
		buffer.NumFields = ShortAt(p, 113);
		// Field number n is at 93 + 2 × (n − 1): FieldNum1 at 93, FieldNum10 at 111. All ten are
		// copied regardless of NumFields.
		buffer.FieldNum1 = ShortAt(p, 93);
		buffer.FieldNum2 = ShortAt(p, 95);
		buffer.FieldNum3 = ShortAt(p, 97);
		buffer.FieldNum4 = ShortAt(p, 99);
		buffer.FieldNum5 = ShortAt(p, 101);
		buffer.FieldNum6 = ShortAt(p, 103);
		buffer.FieldNum7 = ShortAt(p, 105);
		buffer.FieldNum8 = ShortAt(p, 107);
		buffer.FieldNum9 = ShortAt(p, 109);
		buffer.FieldNum10 = ShortAt(p, 111);
		// Two-byte flags, where any nonzero value reads as true.
		buffer.MultipleAuthRows = FlagAt(p, 115);
		buffer.PassAuthAllRows = FlagAt(p, 117);
	}
}
