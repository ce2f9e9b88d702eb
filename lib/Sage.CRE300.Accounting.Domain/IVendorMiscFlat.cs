/*
 * Holds one VM record of a vendor as plain properties: VMId, the vendor, five flags, certificate
 * number, description, compliance type and jurisdiction, three nullable dates, then operator and
 * date-time stamps, links and notes.
 */
using System;
using System.Collections;

namespace Sage.CRE300.Accounting.Domain
{
	public interface IVendorMiscFlat
	{
		double VMId { get; set; }
		string VMVendor { get; set; }
		bool VMRequired { get; set; }
		bool VMReceived { get; set; }
		string VMReceivedBy { get; set; }
		bool VMOverride { get; set; }
		bool VMRequiredOnJob { get; set; }
		bool VMRequiredForFinalCompliance { get; set; }
		string VMCertificateNumber { get; set; }
		string VMDescription { get; set; }
		string VMComplianceType { get; set; }
		string VMJurisdiction { get; set; }
		DateTime? VMEffectiveDate { get; set; }
		DateTime? VMDateReceived { get; set; }
		DateTime? VMDateExpired { get; set; }
		string OperatorStamp { get; set; }
		DateTime DateTimeStamp { get; set; }
		ArrayList Links { get; set; }
		string Notes { get; set; }
	}
}
