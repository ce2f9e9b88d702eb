/*
 * Declares the managed view of a COM type library: enums bound to fixed type-library GUIDs, dual
 * interfaces for a settings control, a send control, a send process, files, recipients and a send
 * data object, plus two coclass wrappers. A SendDataObject, filled through its recipient and file
 * members, is what ISendControl.Initialize and ISendProcess.Send take. Errors come back through
 * ISendProcess's error members and as failing HRESULTs. No method here has a managed body; the COM
 * server supplies all behaviour, so member order, DispIds and marshalling attributes must keep
 * matching its type library.
 */
#pragma warning disable CS1591

namespace Interop.tsSending
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System;
    
    
    /// <summary>
    /// The members are failing HRESULTs: the top bit marks failure, the facility field is 0x044,
    /// and the codes run from 0x350 to 0x35F.
    /// </summary>
    [Guid("4B71262C-E401-4A51-A1AB-35771190AD5B")]
    public enum EnumSendingHRESULT
    {
        /// <summary>
        /// unchecked is needed because 0x80440350 is above int.MaxValue; the cast stores it as the
        /// negative int -2143026352, which is what COMException.HResult reports.
        /// </summary>
        E_TSSENDING_PROC_ICONTAINER_INVALID_ARG = unchecked((int)0x80440350),
        E_TSSENDING_PROC_ICONTAINER_ARG_ALREADY_ALLOCATED = unchecked((int)0x80440351),
        E_TSSENDING_PROC_REGISTRY = unchecked((int)0x80440352),
        E_TSSENDING_PROC_EMAIL_INIT = unchecked((int)0x80440353),
        E_TSSENDING_PROC_EMAIL_SEND = unchecked((int)0x80440354),
        E_TSSENDING_PROC_FAX_INIT = unchecked((int)0x80440355),
        E_TSSENDING_PROC_FAX_SEND = unchecked((int)0x80440356),
        E_TSSENDING_PROC_PRINTER_INIT = unchecked((int)0x80440357),
        E_TSSENDING_PROC_PRINTER_SEND = unchecked((int)0x80440358),
        E_TSSENDING_PROC_SERIALIZE_LOAD = unchecked((int)0x80440359),
        E_TSSENDING_PROC_SERIALIZE_SAVE = unchecked((int)0x8044035A),
        /// <summary>
        /// Code 0x35B has no member, so an HRESULT of 0x8044035B formats as a number rather than a
        /// name.
        /// </summary>
        E_TSSENDING_PROC_DATA_CONNECTION = unchecked((int)0x8044035C),
        E_TSSENDING_PROC_CONTACT_NOT_FOUND = unchecked((int)0x8044035D),
        E_TSSENDING_PROC_FILE_NOT_FOUND = unchecked((int)0x8044035E),
        E_TSSENDING_PROC_COVER_PAGE_FAIL = unchecked((int)0x8044035F),
    }
    
    /// <summary>
    /// Zero is the unknown value, so a default-initialised field of this type reads as ST_UNKNOWN.
    /// </summary>
    [Guid("A5F3F80A-E3EC-4DB1-9C4A-ED07D3CBE2F4")]
    public enum EnumSendType
    {
        ST_UNKNOWN = 0,
        ST_TO = 1,
        ST_CC = 2,
    }
    
    /// <summary>
    /// The values are separate bits (1, 2, 4) with zero as unknown; with no Flags attribute, a
    /// combination such as TT_EMAIL | TT_FAX formats as 3.
    /// </summary>
    [Guid("0AF800A9-9BDA-421C-8046-F847CCE95B38")]
    public enum EnumTransportType
    {
        TT_UNKNOWN = 0,
        TT_EMAIL = 1,
        TT_FAX = 2,
        TT_PRINTER = 4,
    }
    
    [Guid("4335877D-0623-4856-AE74-96DE7902CC86")]
    public enum EnumFieldMax
    {
        /// <summary>
        /// 36 is the length of a GUID in hyphenated text form: 32 hex digits plus 4 hyphens.
        /// </summary>
        MAX_GUID_LENGTH = 36,
        MAX_SUBJECT_LENGTH = 150,
        MAX_MESSAGE_LENGTH = 4000,
    }
    
    [Guid("5C6509F8-7B9A-450D-89F4-218948CA5515")]
    public enum EnumSendControlAttachmentsColumn
    {
        /// <summary>
        /// Zero-based column positions, 0 through 5.
        /// </summary>
        SCAC_FILE_NAME = 0,
        SCAC_FILE_SIZE = 1,
        SCAC_FILE_TYPE = 2,
        SCAC_LONG_FILE_NAME = 3,
        SCAC_USER_DATA = 4,
        SCAC_ADDED_FROM_DIALOG = 5,
    }
    
    [Guid("A25E86D7-B5D8-419A-BEE2-C2FDD538D11C")]
    public enum EnumSendControlGridColumn
    {
        SCGC_SEND_TYPE = 0,
        SCGC_RECIPIENT = 1,
        SCGC_CONTACT_ID = 2,
        SCGC_FIND_RECIPIENT = 3,
        SCGC_TRANSPORT_TYPE = 4,
        SCGC_EMAIL_DESTINATION = 5,
        SCGC_FAX_DESTINATION = 6,
        SCGC_PRINT_DESTINATION = 7,
        SCGC_DESTINATION = 8,
        SCGC_FIND_DESTINATION = 9,
        SCGC_USER_DATA = 10,
        /// <summary>
        /// Equals the number of real columns (0 to 10), so it works as a loop bound or count rather
        /// than as a column of its own.
        /// </summary>
        SCGC_COLUMN_COUNT = 11,
    }
    
    /// <summary>
    /// TypeLibType 4160 is FDual (64) plus FDispatchable (4096): the interface can be called
    /// through its vtable or by DispId through IDispatch. Because it is ComImport, the declaration
    /// order is the vtable order and must not change.
    /// </summary>
    [ComImport]
    [Guid("F0B68D4E-5C81-4378-A3D5-FC437605B2BD")]
    [TypeLibType(4160)]
    public interface ISendSettingsControl
    {
        [DispId(2)]
        void ApplyChanges();
        /// <summary>
        /// bool on a COM interface marshals by default as VARIANT_BOOL, where true is sent as -1.
        /// </summary>
        [DispId(3)]
        void Show([In] bool in_show);
        [DispId(4)]
        void ShowFaxPanel([In] bool in_show);
        [DispId(5)]
        void ShowPrinterPanel([In] bool in_show);
        [DispId(6)]
        void Enable([In] bool in_enable);
        [DispId(7)]
        void EnableFaxPanel([In] bool in_enable);
        [DispId(8)]
        void EnablePrinterPanel([In] bool in_enable);
    }
    
    /// <summary>
    /// Without PreserveSig, any failing HRESULT is thrown as a COMException, whose HResult can be
    /// compared with EnumSendingHRESULT members cast to int.
    /// </summary>
    [ComImport]
    [Guid("51629E85-6A37-4BE6-BEA6-34C424D53F8F")]
    [TypeLibType(4160)]
    public interface ISendProcess
    {
        [DispId(1)]
        void Send([In] [MarshalAs(UnmanagedType.Interface)] SendDataObject in_sdo);
        /// <summary>
        /// The enum argument marshals as a 4-byte integer, so only its numeric value reaches the
        /// server.
        /// </summary>
        [DispId(2)]
        bool TransportAvailable([In] EnumTransportType in_transport_type);
        /// <summary>
        /// Errors are reached one at a time through the count, reset, next and clear members rather
        /// than as an array.
        /// </summary>
        [DispId(3)]
        int CountErrors();
        [DispId(4)]
        void ResetErrors();
        /// <summary>
        /// The returned interface pointer is wrapped in a runtime callable wrapper typed as
        /// SendError.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(5)]
        SendError NextError();
        [DispId(6)]
        void ClearErrors();
    }
    
    [ComImport]
    [TypeLibType(4160)]
    [Guid("8D2DDB29-ABD2-4DCD-B4B7-A68B455B0E4E")]
    public interface ISendControl
    {
        [DispId(3)]
        void Initialize([In] [MarshalAs(UnmanagedType.Interface)] SendDataObject in_sdo);
        /// <summary>
        /// Takes an EnumSendControlGridColumn value together with a VARIANT_BOOL visibility flag.
        /// </summary>
        [DispId(4)]
        void ShowGridColumn([In] EnumSendControlGridColumn in_col, [In] bool in_show);
        [DispId(5)]
        void ApplyChanges();
        [DispId(6)]
        void Enable([In] bool in_enable);
        [DispId(7)]
        void Show([In] bool in_show);
    }
    
    [ComImport]
    [TypeLibType(4160)]
    [Guid("5FF4151C-3221-4A8C-BF18-CCD8392C739C")]
    public interface IFile
    {
        /// <summary>
        /// Duplicate is the only member declared here, and its result arrives typed as the File
        /// coclass interface rather than IFile.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(4)]
        File Duplicate();
    }
    
    [ComImport]
    [TypeLibType(4160)]
    [Guid("CAD6FFE1-53E4-487B-A60F-9F75D54C10FE")]
    public interface IRecipient
    {
        /// <summary>
        /// For a BStr return, the marshaller converts the server-allocated string to a managed
        /// string and frees the original.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(6)]
        string GetDestination([In] EnumTransportType in_transport);
        /// <summary>
        /// Keyed by the same EnumTransportType argument that GetDestination takes.
        /// </summary>
        [DispId(7)]
        void PutDestination([In] EnumTransportType in_transport, [In] [MarshalAs(UnmanagedType.BStr)] string in_destination);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(8)]
        Recipient Duplicate();
        /// <summary>
        /// The parameter type comes from the tsFactoryManager interop namespace, so that assembly
        /// must be referenced alongside this one.
        /// </summary>
        [DispId(9)]
        void LoadFromContact([In] [MarshalAs(UnmanagedType.Interface)] Interop.tsFactoryManager.IFactoryManager in_factory);
    }
    
    /// <summary>
    /// Recipients and files are each reached through add, clear, count, next and reset members
    /// rather than through an indexed collection.
    /// </summary>
    [ComImport]
    [TypeLibType(4160)]
    [Guid("518577DF-81C1-4773-850E-257A84F07146")]
    public interface ISendDataObject
    {
        [DispId(7)]
        void AddRecipient([In] [MarshalAs(UnmanagedType.Interface)] Recipient in_recipient);
        [DispId(8)]
        void ClearRecipients();
        [DispId(9)]
        int CountRecipients();
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(10)]
        Recipient NextRecipient();
        /// <summary>
        /// Same return type as NextRecipient, with an EnumTransportType argument added.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(11)]
        Recipient NextRecipientOfType([In] EnumTransportType in_type);
        [DispId(12)]
        void ResetRecipients();
        [DispId(13)]
        void AddFile([In] [MarshalAs(UnmanagedType.Interface)] File in_file);
        [DispId(14)]
        void ClearFiles();
        [DispId(15)]
        int CountFiles();
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(16)]
        File NextFile();
        [DispId(17)]
        void ResetFiles();
        /// <summary>
        /// Returns the SendDataObject coclass interface, the same type Send and Initialize accept.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(18)]
        SendDataObject Duplicate();
    }
    
    /// <summary>
    /// A ComImport class: creating it with new makes the runtime create the COM object for this
    /// CLSID, and each InternalCall extern forwards to that object instead of running managed code.
    /// </summary>
    [ComImport]
    [Guid("3DFACEB7-9C18-4CE7-981E-9D1FA958B50C")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class FileClass : IFile, File, Interop.tsComUtils.IVersionedPersistStreamInit, Interop.tsComUtils.IPersistStreamInit, Interop.tsComUtils.IPersist
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern File Duplicate();
        /// <summary>
        /// The public persistence members serve IVersionedPersistStreamInit; the explicit
        /// implementations below route IPersistStreamInit and IPersist calls to the same COM
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out Guid pClassID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In] [MarshalAs(UnmanagedType.Interface)] Interop.tsComUtils.IStream pstm);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In] [MarshalAs(UnmanagedType.Interface)] Interop.tsComUtils.IStream pstm, [In] int fClearDirty);
        /// <summary>
        /// This GetSizeMax overload fills an _ULARGE_INTEGER; the versioned overload instead takes
        /// a version number and returns a ulong.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out Interop.tsComUtils._ULARGE_INTEGER pCbSize);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InitNew();
        /// <summary>
        /// GetVersion returns a short, the same type the versioned Load and GetSizeMax take as
        /// their version argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern short GetVersion();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax([In] short nVersion, out ulong pCbSize);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In] [MarshalAs(UnmanagedType.Interface)] Interop.tsComUtils.IStream pstm, [In] short nVersion);
        /// <summary>
        /// Explicit implementations are needed because these members share names and signatures
        /// with the public ones while belonging to a different interface's vtable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void Interop.tsComUtils.IPersistStreamInit.GetClassID(out Guid pClassID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void Interop.tsComUtils.IPersistStreamInit.IsDirty();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void Interop.tsComUtils.IPersistStreamInit.Load([In] [MarshalAs(UnmanagedType.Interface)] Interop.tsComUtils.IStream pstm);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void Interop.tsComUtils.IPersistStreamInit.Save([In] [MarshalAs(UnmanagedType.Interface)] Interop.tsComUtils.IStream pstm, [In] int fClearDirty);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void Interop.tsComUtils.IPersistStreamInit.GetSizeMax(out Interop.tsComUtils._ULARGE_INTEGER pCbSize);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void Interop.tsComUtils.IPersistStreamInit.InitNew();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void Interop.tsComUtils.IPersist.GetClassID(out Guid pClassID);
    }
    
    /// <summary>
    /// Same persistence surface as FileClass, with ICoverPage and CoverPage in place of IFile and
    /// File, and no Duplicate member.
    /// </summary>
    [ComImport]
    [Guid("9DB5F327-15C7-460C-BA36-54A926F11755")]
    [ClassInterface(ClassInterfaceType.None)]
    public class CoverPageClass : ICoverPage, CoverPage, Interop.tsComUtils.IVersionedPersistStreamInit, Interop.tsComUtils.IPersistStreamInit, Interop.tsComUtils.IPersist
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out Guid pClassID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In] [MarshalAs(UnmanagedType.Interface)] Interop.tsComUtils.IStream pstm);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In] [MarshalAs(UnmanagedType.Interface)] Interop.tsComUtils.IStream pstm, [In] int fClearDirty);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out Interop.tsComUtils._ULARGE_INTEGER pCbSize);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InitNew();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern short GetVersion();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax([In] short nVersion, out ulong pCbSize);
        /// <summary>
        /// The versioned Load pairs a stream with the short version value, as the matching
        /// FileClass overload does.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In] [MarshalAs(UnmanagedType.Interface)] Interop.tsComUtils.IStream pstm, [In] short nVersion);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void Interop.tsComUtils.IPersistStreamInit.GetClassID(out Guid pClassID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void Interop.tsComUtils.IPersistStreamInit.IsDirty();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void Interop.tsComUtils.IPersistStreamInit.Load([In] [MarshalAs(UnmanagedType.Interface)] Interop.tsComUtils.IStream pstm);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void Interop.tsComUtils.IPersistStreamInit.Save([In] [MarshalAs(UnmanagedType.Interface)] Interop.tsComUtils.IStream pstm, [In] int fClearDirty);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void Interop.tsComUtils.IPersistStreamInit.GetSizeMax(out Interop.tsComUtils._ULARGE_INTEGER pCbSize);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void Interop.tsComUtils.IPersistStreamInit.InitNew();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void Interop.tsComUtils.IPersist.GetClassID(out Guid pClassID);
    }
}
