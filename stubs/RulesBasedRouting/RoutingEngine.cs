// Stand-in for the rules-based routing engine (RulesBasedRoutingSupport): it starts workflows and records the
// recipients' responses on route trackings it keeps in the DM service folder (Workflow.<id>.xml), moving a sequential
// route to its next recipient and completing the route when every recipient has answered (approved if any approved, else
// reviewed). The actors are named as the route's recipients are.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Stubs.DMServices;
using Op = RulesBasedRoutingSupport.RoutingTrackingActionConstants.ActionTakenOperation;

namespace RulesBasedRoutingSupport
{
	public class RouteTrackingResults : IRouteTrackingResults
	{
		/// <summary>The workflows this run has worked on; each change is kept in its file.</summary>
		internal static readonly Dictionary<Guid, RoutingTracking> Workflows = new Dictionary<Guid, RoutingTracking>();
		private static readonly XmlSerializer serializer = new XmlSerializer(typeof(RoutingTracking));

		/// <summary>The tracking of a started workflow, or null.</summary>
		public RoutingTracking RetrieveTrackingResults(Guid routeTrackingId)
		{
			lock (Workflows)
			{
				RoutingTracking tracking;
				string file = ServiceFolder.File("Workflow." + routeTrackingId + ".xml");
				if (!Workflows.TryGetValue(routeTrackingId, out tracking) && File.Exists(file))
					using (StreamReader reader = new StreamReader(file))
						Workflows[routeTrackingId] = tracking = (RoutingTracking)serializer.Deserialize(reader);
				return tracking;
			}
		}

		internal static void Keep(RoutingTracking tracking)
		{
			lock (Workflows)
			{
				Workflows[tracking.RoutingTrackingId] = tracking;
				using (StreamWriter writer = new StreamWriter(ServiceFolder.File("Workflow." + tracking.RoutingTrackingId + ".xml")))
					serializer.Serialize(writer, tracking);
			}
		}

		internal static RoutingTracking Get(Guid routeTrackingId)
		{
			RoutingTracking tracking = new RouteTrackingResults().RetrieveTrackingResults(routeTrackingId);
			if (tracking == null)
				throw new ArgumentException("No workflow " + routeTrackingId + ".");
			return tracking;
		}
	}

	public static class InvokeRoutingHelper
	{
		/// <summary>
		/// Starts a route over the recipients whose threshold the value meets (the alternate when asked); the first one
		/// (sequential) or all (parallel) receive it now, unless the route is started held.
		/// </summary>
		public static Guid StartWorkflow(InvokeRoutingData invokeData, RoutingSettingData settingData, bool held)
		{
			RoutingTracking tracking = new RoutingTracking
			{
				RoutingTrackingId = Guid.NewGuid(), SenderId = invokeData.SenderId, DocumentId = invokeData.DocumentId,
				FinalOwnerId = settingData.UseAlternateFinalOwner && settingData.AlternateFinalOwnerId != Guid.Empty ? settingData.AlternateFinalOwnerId
					: settingData.FinalOwnerId != Guid.Empty ? settingData.FinalOwnerId : invokeData.SenderId,
				DocumentStatus = RoutingTrackingConstants.DocumentStatus.Routed, WorkflowStatus = RoutingTrackingConstants.WorkflowStatus.InProgress,
				WorkflowType = settingData.Sequential ? RoutingTrackingConstants.WorkflowType.Sequential : RoutingTrackingConstants.WorkflowType.Parallel,
				DueOn = invokeData.DueOn, ExpiresOn = invokeData.ExpiresOn
			};
			foreach (RoutingRecipientSettingsData r in settingData.Recipients)
			{
				double v = invokeData.ThresholdValue;
				if ((r.UseThresholdMax && v > r.ThresholdMax) || (r.UseThresholdMin && v < r.ThresholdMin))
					continue;
				bool receivesNow = !held && (!settingData.Sequential || tracking.Actions.Count == 0), alternate = r.UseAlternate && r.AlternateOwnerId != Guid.Empty;
				tracking.Actions.Add(new RoutingTrackingActions
				{
					ActorId = alternate ? r.AlternateOwnerId : r.RecipientId, ActorName = alternate ? r.AlternateOwnerName : r.RecipientName,
					ReceivedOn = receivesNow ? DateTime.Now : DateTime.MinValue
				});
			}
			RouteTrackingResults.Keep(tracking);
			return tracking.RoutingTrackingId;
		}
	}

	/// <summary>Records a recipient's response; the bool results say whether the document's status changed.</summary>
	public static class RoutingResponseHelper
	{
		public static bool Approve(Guid routeTrackingId, Guid operatorId, string comment)
		{
			return Respond(routeTrackingId, operatorId, Op.Approve, comment, null);
		}

		public static void ApproveAndForward(Guid routeTrackingId, Guid operatorId, string comment, List<Guid> recipients)
		{
			Respond(routeTrackingId, operatorId, Op.Approve, comment, recipients);
		}

		public static bool Review(Guid routeTrackingId, Guid operatorId, string comment)
		{
			return Respond(routeTrackingId, operatorId, Op.Review, comment, null);
		}

		public static void ReviewAndForward(Guid routeTrackingId, Guid operatorId, string comment, List<Guid> recipients)
		{
			Respond(routeTrackingId, operatorId, Op.Review, comment, recipients);
		}

		public static void Forward(Guid routeTrackingId, Guid operatorId, string comment, List<Guid> recipients)
		{
			Respond(routeTrackingId, operatorId, Op.Forward, comment, recipients);
		}

		public static bool Reject(Guid routeTrackingId, Guid operatorId, string comment)
		{
			return Finish(routeTrackingId, operatorId, Op.Reject, comment, RoutingTrackingConstants.DocumentStatus.Rejected, RoutingTrackingConstants.WorkflowStatus.Completed);
		}

		/// <summary>The operator passes the route over the skipped recipients.</summary>
		public static bool Skip(Guid routeTrackingId, Guid operatorId, string comment, List<Guid> skipped)
		{
			RoutingTracking t = RouteTrackingResults.Get(routeTrackingId);
			string before = t.DocumentStatus;
			foreach (RoutingTrackingActions a in t.Actions)
				if (skipped.Contains(a.ActorId) && String.IsNullOrEmpty(a.ActionTaken))
				{
					a.ActionTaken = Op.Skip;
					a.Comment = comment;
				}
			Advance(t);
			RouteTrackingResults.Keep(t);
			return t.DocumentStatus != before;
		}

		public static bool Terminate(Guid routeTrackingId, Guid operatorId, string comment)
		{
			return Finish(routeTrackingId, operatorId, Op.Terminate, comment, null, RoutingTrackingConstants.WorkflowStatus.Terminated);
		}

		public static void OverrideDateEvents(Guid routeTrackingId, RoutingDateOverrideData data)
		{
			RoutingTracking t = RouteTrackingResults.Get(routeTrackingId);
			if (data.OverrideDueOn)
				t.DueOn = data.DueOn;
			if (data.OverrideExpiresOn)
				t.ExpiresOn = data.ExpiresOn;
			RouteTrackingResults.Keep(t);
		}

		private static RoutingTrackingActions PendingAction(RoutingTracking t, Guid operatorId)
		{
			RoutingTrackingActions action = t.Actions.Find(a => a.ActorId == operatorId && String.IsNullOrEmpty(a.ActionTaken) && a.ReceivedOn > DateTime.MinValue);
			if (action == null || t.WorkflowStatus != RoutingTrackingConstants.WorkflowStatus.InProgress)
				throw new InvalidOperationException(operatorId + " has nothing to respond to on route " + t.RoutingTrackingId + ".");
			return action;
		}

		private static bool Respond(Guid routeTrackingId, Guid operatorId, string what, string comment, List<Guid> forwardTo)
		{
			RoutingTracking t = RouteTrackingResults.Get(routeTrackingId);
			string before = t.DocumentStatus;
			RoutingTrackingActions action = PendingAction(t, operatorId);
			action.ActionTaken = what;
			action.Comment = comment;
			int at = t.Actions.IndexOf(action) + 1;
			if (forwardTo != null)
				foreach (Guid r in forwardTo)
					t.Actions.Insert(at++, new RoutingTrackingActions { ActorId = r, ReceivedOn = DateTime.MinValue });
			Advance(t);
			RouteTrackingResults.Keep(t);
			return t.DocumentStatus != before;
		}

		private static bool Finish(Guid routeTrackingId, Guid operatorId, string what, string comment, string documentStatus, string workflowStatus)
		{
			RoutingTracking t = RouteTrackingResults.Get(routeTrackingId);
			string before = t.DocumentStatus;
			RoutingTrackingActions action = PendingAction(t, operatorId);
			action.ActionTaken = what;
			action.Comment = comment;
			if (documentStatus != null)
				t.DocumentStatus = documentStatus;
			t.WorkflowStatus = workflowStatus;
			RouteTrackingResults.Keep(t);
			return t.DocumentStatus != before;
		}

		/// <summary>Hands a sequential route (or forwarded recipients) on, and completes the route when nobody is left to answer.</summary>
		private static void Advance(RoutingTracking t)
		{
			bool sequential = t.WorkflowType == RoutingTrackingConstants.WorkflowType.Sequential;
			bool someoneHasIt = t.Actions.Exists(a => String.IsNullOrEmpty(a.ActionTaken) && a.ReceivedOn > DateTime.MinValue);
			foreach (RoutingTrackingActions a in t.Actions)
				if (String.IsNullOrEmpty(a.ActionTaken) && a.ReceivedOn == DateTime.MinValue && (!sequential || !someoneHasIt))
				{
					a.ReceivedOn = DateTime.Now;
					someoneHasIt = true;
				}
			if (t.Actions.Exists(a => String.IsNullOrEmpty(a.ActionTaken)))
				return;
			t.WorkflowStatus = RoutingTrackingConstants.WorkflowStatus.Completed;
			t.DocumentStatus = t.Actions.Exists(a => a.ActionTaken == Op.Approve) ? RoutingTrackingConstants.DocumentStatus.Approved
				: t.Actions.Exists(a => a.ActionTaken == Op.Review) ? RoutingTrackingConstants.DocumentStatus.Reviewed : t.DocumentStatus;
		}
	}
}
