/*
 * Links a bank account and unsigned check number to a payment ID.
 */
using System;

namespace Sage.CRE300.Accounting.Domain
{
	public interface ICheckPaymentLookup
	{
		string BankAccount { get; set; }
		uint Check { get; set; }
		double PaymentID { get; set; }
	}
}
