using System;
using Sage.Messaging;

namespace Sage.MINOVIO.DMCommon
{
	/// <summary>The Sage-security messages DM listens to, and the queue parameters written into a queued message.</summary>
	public static class DMMessageHelper
	{
		public const string MessageSourceParam = "MessageSource";
		public const string QueueReasonParam = "QueueReason";
		public const string InnerQueueReasonParam = "InnerQueueReason";

		/// <summary>The Sage-security change messages that can concern DM (their TargetId parameter is "User" or "Role").</summary>
		public static readonly string[] SecurityMessageIds =
		{
			"SageSecurity.UserChanged", "SageSecurity.UserDeleted", "SageSecurity.RoleChanged", "SageSecurity.RoleDeleted"
		};

		public static bool IsSecurityMessageForRole(string targetId)
		{
			return String.Equals(targetId, "Role", StringComparison.OrdinalIgnoreCase);
		}

		public static bool IsSecurityMessageForUser(string targetId)
		{
			return String.Equals(targetId, "User", StringComparison.OrdinalIgnoreCase);
		}

		public static bool IsSecurityMessageRelevantForDM(string messageId)
		{
			return Array.IndexOf(SecurityMessageIds, messageId) >= 0;
		}

		/// <summary>The message with its queue source and reason, and the reason its sender had already queued it for, if any.</summary>
		public static string GetQueuedMtdWithQReason(string innerQReason, string mtdXml, string qReason, string queueSource)
		{
			MessageTypeDescriptor mtd = new MessageTypeDescriptor();
			mtd.Xml = mtdXml;
			mtd[MessageSourceParam] = queueSource;
			mtd[QueueReasonParam] = qReason;
			if (!String.IsNullOrEmpty(innerQReason))
				mtd[InnerQueueReasonParam] = innerQReason;
			return mtd.Xml;
		}

		public static string GetQueuedMtdWithQReason(string mtdXml, string qReason, string queueSource)
		{
			return GetQueuedMtdWithQReason(null, mtdXml, qReason, queueSource);
		}
	}
}
