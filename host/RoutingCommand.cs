/*
 * Drives the DM routing plug-in through its IRoutingPlugIn interface. Run passes the arguments
 * through sign-in, points the vault, settings and service folders at one DM folder, and creates
 * the plug-in. It then dispatches on the second argument to plain queries, workflow persistence or
 * a full route. RunRoute starts a workflow and applies the action tokens one at a time, calling
 * Step after each. Step routes newly received actions and persists the tracking, and it shares a
 * static set across calls so that no action is routed twice in the process.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using RulesBasedRoutingSupport;
using Sage.MINOVIO.DMBusiness;
using Sage.MINOVIO.DMCommon;
using Sage.MINOVIO.DMData;
using Stubs.DMServices;
using Stubs.DocuVault;

namespace BackEndHost
{
	/// <summary>
	/// The rules-based routing engine's part: it loads the DM plug-in and calls it. routing [-u timberlineUser] &lt;dmFolder&gt; operator &lt;sageId&gt; |
	/// credentials | workflow persist &lt;instance&gt; &lt;context&gt; &lt;data&gt; &lt;nextEvent&gt; | workflow get &lt;instance&gt; &lt;context&gt; |
	/// workflow delete &lt;instance&gt; | workflow timings | run &lt;docId&gt; &lt;sender&gt; &lt;recipient,..&gt; seq|par [&lt;actor&gt;:Approve|Review|Reject|Terminate|expire ...]:
	/// a route of the document, its tracking persisted by the plug-in after each step and the plug-in told of the actions and the end.
	/// </summary>
	public static class RoutingCommand
	{
		public static int Run(string[] args)
		{
			args = DMDocumentCommand.SignIn(args);
			if (args.Length < 2)
				throw new ArgumentException("routing [-u timberlineUser] <dmFolder> operator <sageId>|credentials|workflow persist|get|delete|timings ...|run <docId> <sender> <recipient,..> seq|par [<actor>:<action>|expire ...]");
			// The vault, the XML settings and the service folder all read from the one DM folder
			// given as the first argument left after sign-in.
			CypressVault.Folder = XmlFilePersistBase.SettingsFolder = ServiceFolder.Path = args[0];
			ConfigurationMediator.ClearStaticInstance();
			// The plug-in is created by reflection and used only through IRoutingPlugIn.
			IRoutingPlugIn plugIn = (IRoutingPlugIn)Activator.CreateInstance(typeof(DMRulesBasedRoutingPlugIn));
			switch (args[1])
			{
				case "operator":
					// A malformed id makes new Guid throw FormatException, and a missing argument
					// throws IndexOutOfRangeException; Main reports either one with exit 1.
					Guid op = new Guid(args[2]);
					Console.WriteLine("email=" + plugIn.GetEmailAddressFromOperatorId(op) + " inbox=" + plugIn.GetFinalOwnerInbox(op) + " user=" + plugIn.GetUserNameFromOperatorId(op));
					break;
				case "credentials":
					string host, account, password, from;
					int port;
					plugIn.GetSendingCredentials(out host, out port, out account, out password, out from);
					Console.WriteLine("host=" + host + " port=" + port + " account=" + account + " from=" + from);
					break;
				case "workflow":
					Workflow(plugIn, args);
					break;
				case "run":
					RunRoute(plugIn, args);
					break;
				default:
					throw new ArgumentException("Unknown routing call " + args[1] + ".");
			}
			return 0;
		}

		private static void Workflow(IRoutingPlugIn plugIn, string[] args)
		{
			// Any third word other than persist, get or delete lists the timings, not only the
			// word timings.
			switch (args[2])
			{
				case "persist":
					// The next-event time is parsed with the invariant culture, so its accepted
					// format does not depend on the machine's regional settings.
					plugIn.PersistRoutingWorkflow(new Guid(args[3]), new Guid(args[4]), args[5], DateTime.Parse(args[6], CultureInfo.InvariantCulture));
					break;
				case "get":
					Console.WriteLine(plugIn.RetrieveRoutingWorkflow(new Guid(args[3]), new Guid(args[4])) ?? "(none)");
					break;
				case "delete":
					plugIn.DeleteWorkflow(new Guid(args[3]));
					break;
				default:
					// Lists the events earliest first, each with its key and the time to the
					// minute.
					foreach (var next in plugIn.RetrievePersistedWorkflowsNextTimingEvents().OrderBy(e => e.Value))
						Console.WriteLine(next.Key + " " + next.Value.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture));
					break;
			}
		}

		/// <summary>Starts the route, records the actors' actions (expire: the route's time runs out) and prints the tracking as the plug-in keeps it.</summary>
		private static void RunRoute(IRoutingPlugIn plugIn, string[] args)
		{
			// The arguments are docId at index 2, sender at 3, recipients at 4 and the mode at 5.
			// Any mode word other than seq, par included, makes the route parallel.
			RoutingSettingData settings = new RoutingSettingData { Name = "host", Sequential = args[5] == "seq" };
			// Recipients are added in the order given, and each one's display name comes from the
			// plug-in.
			foreach (string r in args[4].Split(','))
				settings.Recipients.Add(new RoutingRecipientSettingsData { RecipientId = new Guid(r), RecipientName = plugIn.GetUserNameFromOperatorId(new Guid(r)) });
			int docId = int.Parse(args[2]);
			// The document must be a non-batch vault object, and its queue goes into the document
			// id that the plug-in later receives.
			string queue = (CypressVault.Read(Locator.DocuVaultName).Objects.Find(o => o.Id == docId && !o.IsBatch)
				?? throw new ArgumentException("Document " + docId + " is not in the vault.")).Queue;
			// Both dates count from midnight today: due in 7 days, expiring in 14.
			InvokeRoutingData invoke = new InvokeRoutingData { SenderId = new Guid(args[3]), DueOn = DateTime.Today.AddDays(7), ExpiresOn = DateTime.Today.AddDays(14),
				DocumentId = new CypressDocId(docId, CypressDocType.Document, queue).ToXml() };
			// The tracking object built here is the one every later step changes and persists.
			RoutingTracking tracking = new RouteTrackingResults().RetrieveTrackingResults(InvokeRoutingHelper.StartWorkflow(invoke, settings, false));
			// The first Step routes any actions already received at start and persists the initial
			// tracking.
			Step(plugIn, tracking);
			// Action tokens are taken from the seventh argument on; once the status leaves
			// InProgress, the remaining tokens are ignored.
			for (int i = 6; i < args.Length && tracking.WorkflowStatus == RoutingTrackingConstants.WorkflowStatus.InProgress; i++)
			{
				// expire only changes the status in memory; the Step below persists it, and then
				// the loop ends.
				if (args[i] == "expire")
					tracking.WorkflowStatus = RoutingTrackingConstants.WorkflowStatus.Expired;
				else
				{
					// Each token has the form actorGuid:Action, and a token without a colon fails
					// on p[1].
					string[] p = args[i].Split(':');
					Guid actor = new Guid(p[0]);
					switch (p[1])
					{
						case "Approve": RoutingResponseHelper.Approve(tracking.RoutingTrackingId, actor, ""); break;
						case "Review": RoutingResponseHelper.Review(tracking.RoutingTrackingId, actor, ""); break;
						case "Reject": RoutingResponseHelper.Reject(tracking.RoutingTrackingId, actor, ""); break;
						// Any action word other than Approve, Review or Reject terminates the
						// route, not only Terminate.
						default: RoutingResponseHelper.Terminate(tracking.RoutingTrackingId, actor, ""); break;
					}
					// Last throws InvalidOperationException if this actor has no action with a
					// result after the call above.
					RoutingTrackingActions action = tracking.Actions.Last(a => a.ActorId == actor && a.ActionTaken != null);
					plugIn.HandleActionTaken(tracking, action, new[] { actor }.ToList());
				}
				Step(plugIn, tracking);
			}
			// Only a route that ended, by an action or by expire, is reported as completed; one
			// still in progress when the tokens run out is not.
			if (tracking.WorkflowStatus != RoutingTrackingConstants.WorkflowStatus.InProgress)
				plugIn.WorkflowCompleted(tracking);
			// The tracking is read back from the plug-in, so the output shows what was persisted
			// rather than the in-memory object.
			RoutingTracking kept = plugIn.RetrieveRouteTracking(tracking.RoutingTrackingId);
			// Guids are cut to their first 8 hex digits, and an action without a result is shown
			// as "-".
			Console.WriteLine("tracking " + kept.DocumentStatus + " " + kept.WorkflowStatus + " " + kept.WorkflowType + " sender " + kept.SenderId.ToString().Substring(0, 8)
				+ " owner " + kept.FinalOwnerId.ToString().Substring(0, 8) + ": " + string.Join(", ", kept.Actions.Select(a => a.ActorId.ToString().Substring(0, 8) + " " + (a.ActionTaken ?? "-"))));
			VaultData vault = CypressVault.Read(Locator.DocuVaultName);
			foreach (string line in vault.Log)
				Console.WriteLine("vault: " + line);
			// Only index names starting with TS_DM_R are printed, compared ordinally.
			foreach (VaultIndex idx in vault.Find(docId, false).Indexes.Where(x => x.Name.StartsWith("TS_DM_R", StringComparison.Ordinal)))
				Console.WriteLine("  " + idx.Name + " = " + idx.Value);
		}

		/// <summary>After each change the engine keeps the tracking through the plug-in and routes the document to whoever has just received it.</summary>
		private static readonly HashSet<RoutingTrackingActions> routed = new HashSet<RoutingTrackingActions>();

		/// <summary>
		/// The static routed set lives for the whole process, so an action that is waiting for an
		/// answer is routed only once, however many steps follow.
		/// </summary>
		private static void Step(IRoutingPlugIn plugIn, RoutingTracking tracking)
		{
			// An action is new when it has no result, was received after DateTime.MinValue, and
			// Add succeeds. Add comes last in the condition, so answered or unreceived actions are
			// never put into the set.
			foreach (RoutingTrackingActions a in tracking.Actions.Where(a => a.ActionTaken == null && a.ReceivedOn > DateTime.MinValue && routed.Add(a)))
				plugIn.RouteDocument(tracking.DocumentId, a.ActorId, true);
			// The tracking is persisted after routing and before HandleDocumentRouted is called.
			plugIn.PersistRouteTracking(tracking);
			plugIn.HandleDocumentRouted(tracking);
		}
	}
}
