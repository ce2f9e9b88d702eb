using System;

namespace Sage.Data.CRE.Transactional
{
	/// <summary>
	/// How a data file or data folder is opened: bit 1 exclusive, bit 2 read only, bit 4 text (TSIO only).
	/// </summary>
	[Flags]
	public enum CursorMode
	{
		/// <summary>
		/// The flags combine: Exclusive | ReadOnly is 3.
		/// </summary>
		Shared = 0,
		Exclusive = 1,
		ReadOnly = 2,
		Text = 4
	}
}
