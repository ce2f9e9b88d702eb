/*
 * Declares settable commitment, item number and job values, read and written together.
 */
using System;

namespace Sage.CRE300.Accounting.Domain
{
	public interface ICommitmentItemJobSearch
	{
		string Commitment { get; set; }
		/// <summary>
		/// UInt16 holds item numbers 0 to 65535 only.
		/// </summary>
		UInt16 ItemNumber { get; set; }
		string Job { get; set; }
	}
}
