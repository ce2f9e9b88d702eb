/*
 * Collects named integer constants: record numbers, key numbers named with By or AlternateKey, and
 * JCM_JOB codes; the class has no methods or state.
 */
namespace  Sage.CRE300.Accounting.DAL

{
		public class JCMasterDefs
		{
      /// <summary>
      /// JCProcessingControlsHeaderNum and JobRecordNum are both 1, so the value alone cannot tell
      /// them apart.
      /// </summary>
      public const int JCProcessingControlsHeaderNum = 1;
      public const int JobRecordNum = 1;
      public const int JobByDescriptionAlternateKey = 23;
      public const int CommitmentRecordNum = 12;
      public const int CommitmentByVendorCommitmentAlternateKey = 2;
      public const int CommitmentItemRecordNum = 13;
      public const int CommitmentItemByJobCommitmentAlternateKey = 30;
      public const int CommitmentItemByCommitmentJobAlternateKey = 38;
      /// <summary>
      /// Values overlap across kinds: LienWaiverRecordNum and
      /// CommitmentItemByJobCommitmentAlternateKey are both 30, and SecondaryVendorRecordNum and
      /// LienWaiverByJobVendor are both 33, so a number means something only together with whether
      /// it is a record or a key.
      /// </summary>
      public const int LienWaiverRecordNum = 30;
      public const int LienWaiverByJobVendor = 33;
      public const int LienWaiverByJob = 41;
      public const int LienWaiverByJobReceived = 42;
      public const int LienWaiverByJobVendorReceived = 43;
      public const int LienWaiverByJobVoided = 44;
      public const int LienWaiverByJobVendorVoided = 45;
      public const int LienWaiverByVendorJobCommitmentType = 46;
      public const int LienWaiverBySecondaryVendor = 48;
      public const int LienWaiverByPrimaryLienWaiverID = 50;
      public const int CertifiedReportRecordNum = 31;
      public const int CertifiedReportByJobVendorFinal = 35;
      public const int CertifiedReportByJobVendorCompliant = 36;
      public const int CertifiedReportByJobCommitmentVendorCompliant = 37;
      public const int CertifiedReportByJobCommitmentVendorSecondaryVendorFinal = 40;
      public const int CertifiedReportBySecondaryVendor = 49;
      public const int CertifiedReportByJobCompliantVendor = 51;
      public const int CertifiedReportByPrimaryVendor = 52;
      /// <summary>
      /// Key numbers run unevenly from 2 to 54 with gaps; the compiler does not reject duplicate
      /// values, so a new one must be checked against every existing constant.
      /// </summary>
      public const int CertifiedReportByCommitment = 54;
      public const int SecondaryVendorRecordNum = 33;
      public const int SecondaryVendorByCommitment = 39;
      public const int SecondaryVendorByPrimaryVendor = 47;
      public const int JobMiscRecordNum = 32;
      public const int JobMiscByJobVendor = 34;
      public const int JobMiscByPrimaryVendor = 53;

      /// <summary>
      /// The JCM_JOB codes run from 1 to 12 without gaps, each a literal, so adding one needs a new
      /// unused value.
      /// </summary>
      public const int JCM_JOB_AJOB = 1;
      public const int JCM_JOB_AEXTRA = 2;
      public const int JCM_JOB_APHASE = 3;
      public const int JCM_JOB_ACAT = 4;
      public const int JCM_JOB_ABILL = 5;
      public const int JCM_JOB_ACO = 6;
      public const int JCM_JOB_ACOITEM = 7;
      public const int JCM_JOB_ACOITEMDETAIL = 8;
      public const int JCM_JOB_ACMTMT = 9;
      public const int JCM_JOB_ACMTMTITEM = 10;
      public const int JCM_JOB_ACMTMTCO = 11;
      public const int JCM_JOB_ACMTMTCOITEM = 12;
    }
}
