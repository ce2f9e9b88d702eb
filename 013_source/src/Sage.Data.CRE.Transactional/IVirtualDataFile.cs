using System;

namespace Sage.Data.CRE.Transactional
{
	/// <summary>
	/// An open data file: its dictionary and its data.
	/// </summary>
	public interface IVirtualDataFile : IDisposable
	{
		string FileName { get; }
		CursorMode Mode { get; }
		int TransactionGroup { get; }
		int FileNum { get; }
		IVirtualDictionary Dictionary { get; }
		IVirtualData Data { get; }
		int ActivateKey(int keyNumber, bool activate);
		void Open(string filename, CursorMode mode);
		void Close();
	}
}
