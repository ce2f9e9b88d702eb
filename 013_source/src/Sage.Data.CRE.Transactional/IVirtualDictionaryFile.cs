/*
 * Describes an opened dictionary file: opened by file name and cursor mode, reached through its
 * Dictionary, and disposable.
 */
using System;

namespace Sage.Data.CRE.Transactional
{
	/// <summary>
	/// An open dictionary file.
	/// </summary>
	public interface IVirtualDictionaryFile : IDisposable
	{
		string FileName { get; }
		CursorMode Mode { get; }
		int FileNum { get; }
		IVirtualDictionary Dictionary { get; }
		void Open(string filename, CursorMode mode);
		void Close();
	}
}
