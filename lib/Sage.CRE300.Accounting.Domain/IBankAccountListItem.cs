/*
 * One bank account entry: the account, its description and five Valid flags, each set
 * independently of the others.
 */
using System;

namespace Sage.CRE300.Accounting.Domain
{
	public interface IBankAccountListItem
	{
		string BankAccount { get; set; }
		string Description { get; set; }
		bool ValidPRBankAccount { get; set; }
		bool ValidRcvblsBankAcct { get; set; }
		bool ValidAPBankAccount { get; set; }
		bool ValidPMBankAccount { get; set; }
		bool ValidRMBankAccount { get; set; }
	}
}
