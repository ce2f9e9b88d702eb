using System;

namespace Sage.Data.CRE.Transactional
{
	/// <summary>
	/// The Bee environment of a data folder: XIO calls take its handle.
	/// </summary>
	public interface IVirtualDataFolder
	{
		IntPtr Handle { get; }
	}
}
