/*
 * Wraps five COM coclasses so that .NET code can create them with new and call them. Every method
 * is extern with InternalCall, so the runtime forwards each call to the COM object and raises an
 * exception for a failing HRESULT instead of returning it. A send data object holds recipients and
 * files, and each recipient holds a destination string per transport type. SendProcessClass.Send
 * and SendControlClass.Initialize both take that same SendDataObject interface type.
 * RecipientClass and SendDataObjectClass also save to and load from an IStream through the
 * IPersistStreamInit family. The two control classes take a factory through SetFactoryManager and
 * expose COM events through source interfaces.
 */
namespace Interop.tsSending {
    /// <summary>
    /// The Guid is the CLSID. Because the class is ComImport and FCanCreate is set, new
    /// RecipientClass() makes the runtime create the COM object by this CLSID and wrap it, so
    /// changing the Guid breaks creation. ClassInterfaceType.None means no class interface is
    /// generated, so callers reach the object only through the listed interfaces. A cast to any of
    /// them is answered by the COM object's QueryInterface, not by a managed type check.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.Guid("F3064A0A-44C2-4999-B2CF-55ED5F887CEF"), System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None), System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class RecipientClass : Interop.tsSending.IRecipient, Interop.tsSending.Recipient, Interop.tsComUtils.IVersionedPersistStreamInit, Interop.tsComUtils.IPersistStreamInit, Interop.tsComUtils.IPersist {
        /// <summary>
        /// DispId 6 is the dispatch number that late-bound IDispatch callers use for this member,
        /// so renumbering it breaks them while early-bound calls still work. The marshaler converts
        /// the returned BSTR to a managed string and frees the BSTR, so the caller owns only the
        /// managed copy. in_transport travels as the enum's integer value and selects which
        /// destination is read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(6)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetDestination([System.Runtime.InteropServices.In] Interop.tsSending.EnumTransportType in_transport);
        
        /// <summary>
        /// Stores in_destination under in_transport. The string is copied into a BSTR for the call,
        /// and a null string goes across as a null BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(7)]
        public virtual extern void PutDestination([System.Runtime.InteropServices.In] Interop.tsSending.EnumTransportType in_transport, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string in_destination);
        
        /// <summary>
        /// Returns a new interface pointer wrapped in a runtime callable wrapper. Its type is the
        /// Recipient interface, so it can be passed straight to AddRecipient on a send data object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(8)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Interop.tsSending.Recipient Duplicate();
        
        /// <summary>
        /// Takes an IFactoryManager from the tsFactoryManager library. SetFactoryManager on the
        /// control classes takes tsObjectFactory.Factory instead, and the two parameter types are
        /// not interchangeable at compile time.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(9)]
        public virtual extern void LoadFromContact([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Interop.tsFactoryManager.IFactoryManager in_factory);
        
        /// <summary>
        /// GetClassID, IsDirty, Load, Save, GetSizeMax and InitNew follow the IPersistStreamInit
        /// contract. Under that contract, a new object gets either InitNew or Load before use,
        /// never both.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out System.Guid pClassID);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Load([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Interop.tsComUtils.IStream pstm);
        
        /// <summary>
        /// fClearDirty is a plain int used as a Win32 BOOL. A nonzero value asks the object to
        /// clear its dirty flag after writing, while 0 leaves it set, as when saving a temporary
        /// copy.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Save([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Interop.tsComUtils.IStream pstm, [System.Runtime.InteropServices.In] int fClearDirty);
        
        /// <summary>
        /// The _ULARGE_INTEGER receives the upper bound of the bytes Save would write, so a caller
        /// can size a stream before saving.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out Interop.tsComUtils._ULARGE_INTEGER pCbSize);
        
        /// <summary>
        /// Per the IPersistStreamInit contract, call this on a new object instead of Load when
        /// there is no saved stream to read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void InitNew();
        
        /// <summary>
        /// Returns a short, the same type as the nVersion parameter of the versioned GetSizeMax and
        /// Load overloads below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern short GetVersion();
        
        /// <summary>
        /// Differs from the GetSizeMax above by taking a short nVersion and by returning the size
        /// as a UInt64 rather than a _ULARGE_INTEGER. C# overload resolution picks this overload
        /// only when a version argument is passed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax([System.Runtime.InteropServices.In] short nVersion, out System.UInt64 pCbSize);
        
        /// <summary>
        /// Reads a stream for the given nVersion. The one-argument Load above takes no version.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Load([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Interop.tsComUtils.IStream pstm, [System.Runtime.InteropServices.In] short nVersion);
        
        /// <summary>
        /// The class lists IPersistStreamInit and IPersist directly, so it declares their members
        /// again explicitly. In C#, a call made through an IPersistStreamInit or IPersist reference
        /// binds to these explicit members rather than to the public ones above. Both sets are
        /// extern, so either path reaches the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void Interop.tsComUtils.IPersistStreamInit.GetClassID(out System.Guid pClassID);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void Interop.tsComUtils.IPersistStreamInit.IsDirty();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void Interop.tsComUtils.IPersistStreamInit.Load([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Interop.tsComUtils.IStream pstm);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void Interop.tsComUtils.IPersistStreamInit.Save([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Interop.tsComUtils.IStream pstm, [System.Runtime.InteropServices.In] int fClearDirty);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void Interop.tsComUtils.IPersistStreamInit.GetSizeMax(out Interop.tsComUtils._ULARGE_INTEGER pCbSize);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void Interop.tsComUtils.IPersistStreamInit.InitNew();
        
        /// <summary>
        /// IPersist declares only GetClassID, so it gets its own explicit member. The CLSID this
        /// reports comes back from the COM object, not from the Guid attribute on the class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void Interop.tsComUtils.IPersist.GetClassID(out System.Guid pClassID);
    }

    /// <summary>
    /// The ComSourceInterfaces string is a list of names separated by null characters and ended by
    /// two of them. It names the event interface that _ISendControlEvents_Event exposes as .NET
    /// events. Adding a handler makes the runtime connect to the object's connection point for that
    /// interface.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.Guid("FDC94918-784A-4777-B52B-44447E6C9291"), System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate), System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None), System.Runtime.InteropServices.ComSourceInterfaces("Interop.tsSending._ISendControlEvents\0\0")]
    public class SendControlClass : Interop.tsSending.ISendControl, Interop.tsSending.SendControl, Interop.tsSending._ISendControlEvents_Event, Interop.tsFactoryManager.IRequireFactoryManager {
        /// <summary>
        /// Takes the SendDataObject interface, the same type that SendProcessClass.Send takes and
        /// SendDataObjectClass implements, so one object filled with recipients and files can be
        /// handed to both.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(3)]
        public virtual extern void Initialize([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Interop.tsSending.SendDataObject in_sdo);
        
        /// <summary>
        /// in_col selects a grid column by its enum value. Like every bool parameter in this file,
        /// in_show has no MarshalAs and so marshals by the COM default as VARIANT_BOOL, with true
        /// sent as -1 and false as 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(4)]
        public virtual extern void ShowGridColumn([System.Runtime.InteropServices.In] Interop.tsSending.EnumSendControlGridColumn in_col, [System.Runtime.InteropServices.In] bool in_show);
        
        /// <summary>
        /// Takes no arguments and returns nothing, so whatever it applies happens inside the COM
        /// object, and a failure shows up only as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(5)]
        public virtual extern void ApplyChanges();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(6)]
        public virtual extern void Enable([System.Runtime.InteropServices.In] bool in_enable);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(7)]
        public virtual extern void Show([System.Runtime.InteropServices.In] bool in_show);
        
        /// <summary>
        /// Comes from IRequireFactoryManager rather than ISendControl. Code holding only an
        /// ISendControl reference must cast to IRequireFactoryManager to call it, and that cast
        /// becomes a QueryInterface on the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetFactoryManager([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Interop.tsObjectFactory.Factory pFactoryManager);
    }

    /// <summary>
    /// Implements the same persistence interfaces as RecipientClass, so a data object can be
    /// written to and read back from an IStream through the same members.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.Guid("12A71E06-FADD-4EC6-B9A0-1D5833ABF1D6"), System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate), System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class SendDataObjectClass : Interop.tsSending.ISendDataObject, Interop.tsSending.SendDataObject, Interop.tsComUtils.IVersionedPersistStreamInit, Interop.tsComUtils.IPersistStreamInit, Interop.tsComUtils.IPersist {
        /// <summary>
        /// Accepts any Recipient interface pointer, such as one from new RecipientClass() or from
        /// RecipientClass.Duplicate. An interface is passed by reference, so the data object
        /// receives the same COM object rather than a copy made by the marshaler.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(7)]
        public virtual extern void AddRecipient([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Interop.tsSending.Recipient in_recipient);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(8)]
        public virtual extern void ClearRecipients();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(9)]
        public virtual extern int CountRecipients();
        
        /// <summary>
        /// Takes no index, so which recipient comes back depends on state the COM object keeps
        /// between calls. Two loops running over the same data object share that state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(10)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Interop.tsSending.Recipient NextRecipient();
        
        /// <summary>
        /// Same shape as NextRecipient, with an EnumTransportType filter passed as its integer
        /// value. The result is again a Recipient interface wrapped for managed use.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(11)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Interop.tsSending.Recipient NextRecipientOfType([System.Runtime.InteropServices.In] Interop.tsSending.EnumTransportType in_type);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(12)]
        public virtual extern void ResetRecipients();
        
        /// <summary>
        /// Files follow the same add, clear, count, next and reset members as recipients, with the
        /// File interface in place of Recipient.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(13)]
        public virtual extern void AddFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Interop.tsSending.File in_file);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(14)]
        public virtual extern void ClearFiles();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(15)]
        public virtual extern int CountFiles();
        
        /// <summary>
        /// Returns the File interface type that AddFile accepts, so a file taken from one data
        /// object can be added to another.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(16)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Interop.tsSending.File NextFile();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(17)]
        public virtual extern void ResetFiles();
        
        /// <summary>
        /// Returns the result as the SendDataObject interface, the type that Initialize and Send
        /// accept.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(18)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Interop.tsSending.SendDataObject Duplicate();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out System.Guid pClassID);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Load([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Interop.tsComUtils.IStream pstm);
        
        /// <summary>
        /// Same IPersistStreamInit Save as on RecipientClass: fClearDirty is an int, and a nonzero
        /// value clears the dirty flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Save([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Interop.tsComUtils.IStream pstm, [System.Runtime.InteropServices.In] int fClearDirty);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out Interop.tsComUtils._ULARGE_INTEGER pCbSize);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void InitNew();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern short GetVersion();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax([System.Runtime.InteropServices.In] short nVersion, out System.UInt64 pCbSize);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Load([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Interop.tsComUtils.IStream pstm, [System.Runtime.InteropServices.In] short nVersion);
        
        /// <summary>
        /// As on RecipientClass, these explicit members serve calls made through IPersistStreamInit
        /// or IPersist references.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void Interop.tsComUtils.IPersistStreamInit.GetClassID(out System.Guid pClassID);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void Interop.tsComUtils.IPersistStreamInit.IsDirty();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void Interop.tsComUtils.IPersistStreamInit.Load([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Interop.tsComUtils.IStream pstm);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void Interop.tsComUtils.IPersistStreamInit.Save([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Interop.tsComUtils.IStream pstm, [System.Runtime.InteropServices.In] int fClearDirty);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void Interop.tsComUtils.IPersistStreamInit.GetSizeMax(out Interop.tsComUtils._ULARGE_INTEGER pCbSize);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void Interop.tsComUtils.IPersistStreamInit.InitNew();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void Interop.tsComUtils.IPersist.GetClassID(out System.Guid pClassID);
    }

    /// <summary>
    /// Implements no persistence or event interfaces. It is created by CLSID like the other classes
    /// and is reached through ISendProcess and SendProcess.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.Guid("C00D8933-C151-4068-969A-6F3542D17B8D"), System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None), System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class SendProcessClass : Interop.tsSending.ISendProcess, Interop.tsSending.SendProcess {
        /// <summary>
        /// Passes the data object as an interface pointer. The managed caller waits until the COM
        /// method returns, and a failing HRESULT comes back as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1)]
        public virtual extern void Send([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Interop.tsSending.SendDataObject in_sdo);
        
        /// <summary>
        /// The bool return is marshaled from VARIANT_BOOL by default, so -1 from the COM side
        /// arrives as true and 0 as false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(2)]
        public virtual extern bool TransportAvailable([System.Runtime.InteropServices.In] Interop.tsSending.EnumTransportType in_transport_type);
        
        /// <summary>
        /// Errors use count, next, reset and clear members. CountErrors returns an int, and
        /// NextError takes no index, so the position it reads from is kept inside the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(3)]
        public virtual extern int CountErrors();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(4)]
        public virtual extern void ResetErrors();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Interop.tsSending.SendError NextError();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(6)]
        public virtual extern void ClearErrors();
    }

    /// <summary>
    /// Like SendControlClass, it exposes the event interface named in ComSourceInterfaces through
    /// _ISendSettingsControlEvents_Event and takes its factory through IRequireFactoryManager.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.Guid("C454765A-8C0D-4C00-8277-DC9F76AE6FD0"), System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate), System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None), System.Runtime.InteropServices.ComSourceInterfaces("Interop.tsSending._ISendSettingsControlEvents\0\0")]
    public class SendSettingsControlClass : Interop.tsSending.ISendSettingsControl, Interop.tsSending.SendSettingsControl, Interop.tsSending._ISendSettingsControlEvents_Event, Interop.tsFactoryManager.IRequireFactoryManager {
        /// <summary>
        /// The DispIds here run from 2 to 8 in declaration order. Late-bound callers depend on
        /// these exact numbers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(2)]
        public virtual extern void ApplyChanges();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(3)]
        public virtual extern void Show([System.Runtime.InteropServices.In] bool in_show);
        
        /// <summary>
        /// ShowFaxPanel and ShowPrinterPanel each take their own VARIANT_BOOL flag, separate from
        /// Show, so each panel's visibility is set by its own call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(4)]
        public virtual extern void ShowFaxPanel([System.Runtime.InteropServices.In] bool in_show);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(5)]
        public virtual extern void ShowPrinterPanel([System.Runtime.InteropServices.In] bool in_show);
        
        /// <summary>
        /// Enable, EnableFaxPanel and EnablePrinterPanel mirror the three show members, and each
        /// flag again travels as VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(6)]
        public virtual extern void Enable([System.Runtime.InteropServices.In] bool in_enable);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(7)]
        public virtual extern void EnableFaxPanel([System.Runtime.InteropServices.In] bool in_enable);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(8)]
        public virtual extern void EnablePrinterPanel([System.Runtime.InteropServices.In] bool in_enable);
        
        /// <summary>
        /// Takes tsObjectFactory.Factory, as SendControlClass.SetFactoryManager does. Neither class
        /// implements it explicitly, so a call on the class variable and a call through
        /// IRequireFactoryManager reach the same extern member.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetFactoryManager([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Interop.tsObjectFactory.Factory pFactoryManager);
    }
}
