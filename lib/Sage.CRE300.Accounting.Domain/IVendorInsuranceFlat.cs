/*
 * Holds a vendor's insurance settings as plain properties: the vendor, its Type and a lien-waiver
 * flag, then six coverage blocks, then a time stamp, attachment links and notes. Each block has
 * nine members in one order: the ProofReq flag, the per-commitment flag, company, policy number,
 * received date, override, effective date, expiration date and limit. Unlike the commitment record
 * there is no received-by member, and the blocks come in another order: general liability, auto,
 * workers comp, umbrella, then Miscellaneous1 and Miscellaneous2.
 */
using System;
using System.Collections;

namespace Sage.CRE300.Accounting.Domain
{
	public interface IVendorInsuranceFlat
	{
		string Vendor { get; set; }
		short Type { get; set; }
		bool ReceivesLienWaiver { get; set; }
		bool GenLiabInsProofReq { get; set; }
		bool GenLiabInsReqPerCommitment { get; set; }
		string GLInsCompany { get; set; }
		string GLInsPolicyNumber { get; set; }
		DateTime? GenLiabInsReceivedDt { get; set; }
		bool GenLiabInsOverride { get; set; }
		DateTime? GLInsEffectiveDt { get; set; }
		DateTime? GLInsExpirationDt { get; set; }
		double GLInsLimit { get; set; }
		bool AutoInsProofReq { get; set; }
		bool AutoInsRequirePerCommitment { get; set; }
		string AutoInsCompany { get; set; }
		string AutoInsPolicyNum { get; set; }
		DateTime? AutoInsReceivedDt { get; set; }
		bool AutoInsOverride { get; set; }
		DateTime? AutoInsEffectDt { get; set; }
		DateTime? AutoInsExpirDt { get; set; }
		double AutoInsLimit { get; set; }
		bool WorkCompInsProofReq { get; set; }
		bool WorkCompRequirePerCommitment { get; set; }
		string WorkCompInsCmpany { get; set; }
		string WorkCompPolicyNum { get; set; }
		DateTime? WorkCompInsReceivedDt { get; set; }
		bool WorkCompInsOverride { get; set; }
		DateTime? WorkCompEffectDt { get; set; }
		DateTime? WorkCompExpirDt { get; set; }
		double WorkCompInsLimit { get; set; }
		bool UmbrellaInsProofReq { get; set; }
		bool UmbRequirePerCommitment { get; set; }
		string UmbrellaInsCompany { get; set; }
		string UmbInsPolicyNum { get; set; }
		DateTime? UmbInsReceivedDt { get; set; }
		bool UmbrellaInsOverride { get; set; }
		DateTime? UmbInsEffectiveDt { get; set; }
		DateTime? UmbInsExpirDt { get; set; }
		double UmbrellaInsLimit { get; set; }
		/// <summary>
		/// ABCompanyID stands alone between the umbrella block and the Miscellaneous1 block.
		/// </summary>
		string ABCompanyID { get; set; }
		/// <summary>
		/// The Miscellaneous blocks use shortened names (Misclln1InsReqperCmp,
		/// Miscellns1InsPolcyNum), so match their members by exact name, not by the pattern of the
		/// other blocks.
		/// </summary>
		bool Miscellanes1InsPrfReq { get; set; }
		bool Misclln1InsReqperCmp { get; set; }
		string Miscellaneous1InsCmpny { get; set; }
		string Miscellns1InsPolcyNum { get; set; }
		DateTime? Miscellans1InsRecvdDt { get; set; }
		bool Miscellaneous1InsOvrrd { get; set; }
		DateTime? Miscellns1InsEffctvDt { get; set; }
		DateTime? Miscellanes1InsExprDt { get; set; }
		double Miscellaneous1InsLimit { get; set; }
		bool Miscellanes2InsPrfReq { get; set; }
		bool Misclln2InsReqperCmp { get; set; }
		string Miscellaneous2InsCmpny { get; set; }
		string Miscellns2InsPolcyNum { get; set; }
		DateTime? Miscellans2InsRecvdDt { get; set; }
		bool Miscellaneous2InsOvrrd { get; set; }
		DateTime? Miscellns2InsEffctvDt { get; set; }
		DateTime? Miscellanes2InsExprDt { get; set; }
		double Miscellaneous2InsLimit { get; set; }
		DateTime DateTimeStamp { get; set; }
		ArrayList Links { get; set; }
		string Notes { get; set; }
	}
}
