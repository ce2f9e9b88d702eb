/*
 * Turns lease status codes into display text, builds lease and revision label strings, and holds
 * fixed names for the entity command service. GetLeaseStatusString casts each LeaseStatusEnum
 * member to short and compares it with the caller's code. Codes with no match get placeholder
 * text. Both classes have private constructors, so only their static members are used.
 */
using System;

namespace Sage.CRE.PropertyManagement.Public
{
    public sealed class PMConstants 
    {
        /// <summary>
        /// The parameter is a short but the enum is int-backed, so each case label casts to short;
        /// for example 3 yields "Current", while 0 or 8 fall through to the placeholder.
        /// </summary>
        public static string GetLeaseStatusString(short nLeaseStatus)
        {
            // Returned unchanged when no case matches.
            string strRealStatus = "status not handled";

            switch (nLeaseStatus)
            {
                case (short)LeaseStatusEnum.STATUS_CANCELLED:
                    strRealStatus = "Canceled";
                    break;
                case (short)LeaseStatusEnum.STATUS_CURRENT:
                    strRealStatus = "Current";
                    break;
                case (short)LeaseStatusEnum.STATUS_FUTURE:
                    strRealStatus = "Future";
                    break;
                case (short)LeaseStatusEnum.STATUS_FUTURE_REVISION:
                    strRealStatus = "Future Revision";
                    break;
                case (short)LeaseStatusEnum.STATUS_HISTORICAL:
                    strRealStatus = "Historical";
                    break;
                case (short)LeaseStatusEnum.STATUS_TERMINATED:
                    strRealStatus = "Terminated";
                    break;
                case (short)LeaseStatusEnum.STATUS_ARCHIVED:
                    strRealStatus = "Archived";
                    break;
            }

            return strRealStatus;
        }

        public static string FormatLeaseRev(string lease, string rev)
        {
            // For example, lease "L100" with rev "2" yields "L100(2)"; a null argument formats as
            // an empty string.
            return String.Format("{0}({1})", lease, rev);
        }

        /// <summary>
        /// The result is the fixed prefix followed by "(Rev) " when the flag is true, or by a
        /// single space otherwise, so it always ends in a space.
        /// </summary>
        public static string LeaseRevTag(bool revParenthesis)
        {
            string strReturn = "[403I]";

            if (revParenthesis)
            {
                strReturn += "(Rev) ";
            }
            else
            {
                strReturn += " ";
            }

            return strReturn;
        }

        /// <summary>
        /// A private constructor prevents instances of a class that holds only static members.
        /// </summary>
        private PMConstants()
        {
        }

        /// <summary>
        /// Values run from 1 to 7, and GetLeaseStatusString has a case for each one.
        /// </summary>
        public enum LeaseStatusEnum : int
        {
            /// <summary>
            /// Lease is marked for future activation.
            /// </summary>
            STATUS_FUTURE = 1,

            /// <summary>
            /// Lease was canceled.
            /// </summary>
            STATUS_CANCELLED = 2,

            /// <summary>
            /// Lease is currently activated.
            /// </summary>
            STATUS_CURRENT = 3,

            /// <summary>
            /// Lease is a revision.
            /// </summary>
            STATUS_FUTURE_REVISION = 4,

            /// <summary>
            /// Lease has ceased occupation of the property.
            /// </summary>
            STATUS_TERMINATED = 5,

            /// <summary>
            /// Lease has occupied the property for a period.
            /// </summary>
            STATUS_HISTORICAL = 6,

            /// <summary>
            /// Lease has been moved to the archive
            /// </summary>
            STATUS_ARCHIVED = 7
        }
    }

    /// <summary>
    /// Holds a service name, a command name and a data set name as compile-time constants.
    /// </summary>
    public sealed class PMServiceConstants
    {
        public const String PMServiceName = "PM_Entity_Commands";
        public const String CreatePMS = "CreatePMS";
        public const String DataSetName = "PMData";

        private PMServiceConstants()
        {
        }
    }
}
