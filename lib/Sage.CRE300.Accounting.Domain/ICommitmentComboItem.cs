/*
 * A commitment with its description, vendor and whether it is closed.
 */
using System;

namespace Sage.CRE300.Accounting.Domain
{
	public interface ICommitmentComboItem
	{
		string Commitment { get; set; }
		string Description { get; set; }
		string Vendor { get; set; }
		bool Closed { get; set; }
	}
}
