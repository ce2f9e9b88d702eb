// Stands in for the Timberline COM utility library (Interop.tsComUtils, tsComUtils.dll): its interop declarations
// (persistence interfaces the tsSending and tsDataAccessProblemUI interop classes name) and a working string
// collection that the business layers hand their messages back in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Interop.tsComUtils
{
	[ComImport, Guid("00000000-0000-0000-0000-000000000020")]
	public interface VariantCollection { }

	/// <summary>
	/// Unlike the COM IStream, this declares none of its methods (Read, Write, Seek and the rest)
	/// and carries a different interface ID.
	/// </summary>
	[ComImport, Guid("00000000-0000-0000-0000-000000000001"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IStream { }

	[StructLayout(LayoutKind.Sequential, Pack = 8)]
	public struct _ULARGE_INTEGER { public ulong QuadPart; }

	[ComImport, Guid("0000010C-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPersist { void GetClassID(out Guid pClassID); }

	[ComImport, Guid("7FD52380-4E07-101B-AE2D-08002B2EC713"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPersistStreamInit : IPersist
	{
		new void GetClassID(out Guid pClassID);
		void IsDirty();
		void Load([In, MarshalAs(UnmanagedType.Interface)] IStream pstm);
		void Save([In, MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);
		void GetSizeMax(out _ULARGE_INTEGER pCbSize);
		void InitNew();
	}

	[ComImport, Guid("00000000-0000-0000-0000-000000000002"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IVersionedPersistStreamInit : IPersistStreamInit
	{
		new void GetClassID(out Guid pClassID);
		new void IsDirty();
		new void Load([In, MarshalAs(UnmanagedType.Interface)] IStream pstm);
		new void Save([In, MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);
		new void GetSizeMax(out _ULARGE_INTEGER pCbSize);
		new void InitNew();
		short GetVersion();
		void GetSizeMax([In] short nVersion, out ulong pCbSize);
		void Load([In, MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] short nVersion);
	}

	[ComImport, Guid("00000000-0000-0000-0000-000000000030")]
	public interface StringCollection : IEnumerable
	{
		int Count { get; }
		void Add(string item);
	}

	[Guid("00000000-0000-0000-0000-000000000031"), ProgId("Timberline.tsComUtils.StringCollection")]
	public class StringCollectionClass : StringCollection
	{
		private readonly List<string> items = new List<string>();
		public int Count { get { return items.Count; } }
		public void Add(string item) { items.Add(item); }
		public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
	}
}
