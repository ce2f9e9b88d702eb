// Stand-in for the rules-based routing engine's contracts and data (RulesBasedRoutingSupport): the plug-in interface
// the engine calls, the route tracking it keeps (XmlSerializer-compatible) and the routing settings it is handed.
using System;
using System.Collections.Generic;

namespace RulesBasedRoutingSupport
{
	public static class RoutingTrackingConstants
	{
		public static class WorkflowStatus
		{
			public const string InProgress = "InProgress";
			public const string Completed = "Completed";
			public const string Terminated = "Terminated";
			public const string Expired = "Expired";
		}

		public static class DocumentStatus
		{
			public const string Routed = "Routed";
			public const string Approved = "Approved";
			public const string Reviewed = "Reviewed";
			public const string Rejected = "Rejected";
		}

		public static class WorkflowType
		{
			public const string Sequential = "Sequential";
			public const string Parallel = "Parallel";
		}
	}

	public static class RoutingTrackingActionConstants
	{
		public static class ActionTakenOperation
		{
			public const string Approve = "Approve";
			public const string Review = "Review";
			public const string Forward = "Forward";
			public const string Skip = "Skip";
			public const string Reject = "Reject";
			public const string Terminate = "Terminate";
		}
	}

	/// <summary>One recipient's step: who, when they received the document (MinValue: not yet) and what they did.</summary>
	public class RoutingTrackingActions
	{
		public Guid ActorId { get; set; }
		public string ActorName { get; set; }
		public string ActionTaken { get; set; }
		public string Comment { get; set; }
		public DateTime ReceivedOn { get; set; }
	}

	/// <summary>A document's route: its sender, final owner, status and the recipients' steps.</summary>
	public class RoutingTracking
	{
		public RoutingTracking()
		{
			Actions = new List<RoutingTrackingActions>();
		}

		public Guid RoutingTrackingId { get; set; }
		public Guid SenderId { get; set; }
		public Guid FinalOwnerId { get; set; }
		public string DocumentStatus { get; set; }
		/// <summary>The routed document's CypressDocId XML.</summary>
		public string DocumentId { get; set; }
		public string WorkflowStatus { get; set; }
		public string WorkflowType { get; set; }
		public DateTime DueOn { get; set; }
		public DateTime ExpiresOn { get; set; }
		public List<RoutingTrackingActions> Actions { get; set; }
	}

	public interface IRouteTrackingResults
	{
		RoutingTracking RetrieveTrackingResults(Guid routeTrackingId);
	}

	public interface IRoutingPlugIn
	{
		string GetEmailAddressFromOperatorId(Guid operatorId);
		string GetFinalOwnerInbox(Guid operatorId);
		string GetUserNameFromOperatorId(Guid operatorId);
		void PersistRoutingWorkflow(Guid instanceId, Guid contextId, string data, DateTime nextEvent);
		string RetrieveRoutingWorkflow(Guid instanceId, Guid contextId);
		void DeleteWorkflow(Guid instanceId);
		Dictionary<Guid, DateTime> RetrievePersistedWorkflowsNextTimingEvents();
		void PersistRouteTracking(RoutingTracking route);
		RoutingTracking RetrieveRouteTracking(Guid routeTrackingId);
		void HandleDocumentRouted(RoutingTracking routeTracking);
		void RouteDocument(string documentId, Guid actorId, bool bUpdateIdx);
		void GetSendingCredentials(out string SMTPhost, out int port, out string accountName, out string password, out string fromAddress);
		void WorkflowCompleted(RoutingTracking routeTracking);
		void HandleActionTaken(RoutingTracking tracking, RoutingTrackingActions action, List<Guid> recipientsActedUpon);
		void HandleDateOverride(RoutingTracking routeTracking);
	}

	public class InvokeRoutingData
	{
		public DateTime DueOn { get; set; }
		public DateTime ExpiresOn { get; set; }
		public Guid SenderId { get; set; }
		public double ThresholdValue { get; set; }
		/// <summary>The routed document's CypressDocId XML.</summary>
		public string DocumentId { get; set; }
	}

	public class RoutingRecipientSettingsData
	{
		public double ThresholdMax { get; set; }
		public bool UseThresholdMax { get; set; }
		public double ThresholdMin { get; set; }
		public bool UseThresholdMin { get; set; }
		public bool UseAlternate { get; set; }
		public Guid AlternateOwnerId { get; set; }
		public Guid RecipientId { get; set; }
		public string RecipientName { get; set; }
		public string AlternateOwnerName { get; set; }
	}

	public class RoutingSettingData
	{
		public RoutingSettingData()
		{
			Recipients = new List<RoutingRecipientSettingsData>();
		}

		public string Name { get; set; }
		public bool UseAlternateFinalOwner { get; set; }
		public Guid AlternateFinalOwnerId { get; set; }
		public Guid FinalOwnerId { get; set; }
		public List<RoutingRecipientSettingsData> Recipients { get; set; }
		public bool Sequential { get; set; }
	}

	public class RoutingDateOverrideData
	{
		public bool OverrideDueOn { get; set; }
		public bool OverrideExpiresOn { get; set; }
		public DateTime DueOn { get; set; }
		public DateTime ExpiresOn { get; set; }
	}
}
namespace sagestorouting
{
	internal class DMNamespaceMarker
	{
	}
}
