using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using RulesBasedRoutingSupport;
using Sage.Data.CRE;
using Sage.MINOVIO.CypressUIAdapters;
using Sage.MINOVIO.DMBusiness;
using Sage.MINOVIO.DMCommon;
using Sage.MINOVIO.DMData;
using Sage.MINOVIO.DMItemLists;
using Stubs.DMServices;
using Stubs.DocuVault;

namespace BackEndHost
{
	/// <summary>
	/// The DM client's part (the SmartCapture/Inbox UI over the Cypress inbox control): dm-document [-u timberlineUser] &lt;dmFolder&gt; &lt;docId&gt; [action ...]
	/// opens the document in the control, runs the user's actions on it (type, set, date, save, cancel, unlink, link-ap, stamp,
	/// route, respond, delete) and prints it; dm-document &lt;dmFolder&gt; batch &lt;batchId&gt; [action ...] does the same for a batch
	/// opened in the Cypress scan tree (ScanDocumentAdapter), where the user also moves to other batches, scans pages and moves pages to other batches;
	/// dm-document &lt;dmFolder&gt; query Document|Batch|All &lt;queryXml&gt;, capture &lt;file&gt;,
	/// tsdata &lt;dataSetXml&gt; &lt;docType&gt; run the DocuVault adapter and the T&amp;B helper. The DM folder holds the vault files,
	/// Settings/ and the services' state.
	/// </summary>
	public static class DMDocumentCommand
	{
		public static int Run(string[] args)
		{
			args = SignIn(args);
			if (args.Length < 2)
				throw new ArgumentException("dm-document [-u timberlineUser] <dmFolder> <docId> [type <desc>|set N=V|date N=yyyy-MM-dd|save|cancel|unlink|link-ap <vendor> <invoice> <newFile> <historyFile>|stamp <layout> <file.bmp> [JCJob=..]|route <name> seq|par <threshold> <sageId[:min:max]>,..|approve|review|reject|terminate <comment>|approve-forward|review-forward|forward|skip <comment> <sageId>,..|delete] ...; batch <batchId> [action|batch <batchId>|scan <pages>|move-page <batchId>] ...; query Document|Batch|All <xml>; capture <file>; tsdata <dataSetXml> <docType>");
			CypressVault.Folder = XmlFilePersistBase.SettingsFolder = ServiceFolder.Path = args[0];
			ConfigurationMediator.ClearStaticInstance();
			ConfigurationMediator cm = ConfigurationMediator.Instance();
			CypressDvaAdapterDocuments vault = new CypressDvaAdapterDocuments();
			vault.Connect(Locator.DocuVaultName, Locator.ServerName);
			switch (args[1])
			{
				case "query":
					CypressDocType type = (CypressDocType)Enum.Parse(typeof(CypressDocType), args[2] == "All" ? "Page" : args[2]);
					foreach (CypressDocId id in vault.DoQuery(args[3], type, cm.IndexList))
						Console.WriteLine((id.Type == CypressDocType.Batch ? "batch " : "document ") + id.Id);
					return 0;
				case "capture":
					Console.WriteLine("captured " + vault.CaptureFileToDV(args[2], cm.OperatorList.CurrentUser.LogonId, "", 0, 0));
					return 0;
				case "tsdata":
					DataSet data = new DataSet();
					data.ReadXml(args[2], XmlReadMode.ReadSchema);
					Print(EntityHelperBase.GetDMIndexesForTSData(data, cm.DocumentTypeList.FindFromDescription(args[3])));
					return 0;
			}

			CypressAdapter control = new CypressAdapter(Locator.DocuVaultName, Locator.ServerName, CypressAdapter.CypressControlTypes.DefaultDVAControl);
			bool scan = args[1] == "batch";
			ScanDocumentAdapter scanTree = scan ? new ScanDocumentAdapter(control, cm.DocumentTypeList) : null;
			IDocumentAdapter adapter = scan ? (IDocumentAdapter)scanTree : new InboxQueryDocumentAdapter(control, cm.DocumentTypeList);
			int docId = int.Parse(args[scan ? 2 : 1]);
			if (scan)
			{
				// the scan UI's adapter follows the tree from the start: the batch opened first sets its page count too
				scanTree.SetupEventHandlers(true);
				OpenBatch(control, docId);
			}
			else
				adapter.SetActiveDocument(docId);
			DocumentManager manager = new DocumentManager(adapter, cm);
			DMDocument doc = manager.OpenActiveDocument();
			if (scan)
			{
				// the scan UI: a batch moved to (or a page moved into) is opened, pages scanned into a batch get the indexes on screen
				scanTree.DocumentChanged += (s, e) => doc = manager.OpenActiveDocument();
				scanTree.PageMoved += (s, e) => doc = manager.OpenActiveDocument();
				scanTree.PageCountChanged += (s, e) => scanTree.ProcessPageCountChanged(doc.DocuVaultName, e.BatchId, e.PageCount, doc.IsClassified, doc.CurrentIndexes);
			}
			RBRDocumentHelper routing = new RBRDocumentHelper(manager);
			bool deleted = false;
			for (int i = scan ? 3 : 2; i < args.Length; i++)
			{
				string[] pair = i + 1 < args.Length ? args[i + 1].Split(new[] { '=' }, 2) : null;
				switch (args[i])
				{
					case "type":
						Console.WriteLine("type: " + doc.OnDocumentTypeChange(cm.DocumentTypeList.FindFromDescription(args[++i])));
						doc.SetIndexValue("CP_DM_TYPE", args[i], false);
						break;
					case "set":
						doc.SetIndexValue(pair[0], pair[1], true);
						doc.IsDirty = true;
						i++;
						break;
					case "date":
						doc.SetStampDateIndex(pair[0], pair[1]);
						doc.IsDirty = true;
						i++;
						break;
					case "save":
						Console.WriteLine("save: " + doc.Save(true));
						break;
					case "cancel":
						Console.WriteLine("cancel: " + doc.Cancel());
						break;
					case "unlink":
						doc.Unlink();
						break;
					case "link-ap":
						new APDocument(doc).Link(args[i + 1], args[i + 2], args[i + 3], args[i + 4]);
						Console.WriteLine("linked to " + args[i + 1] + " " + args[i + 2] + ": " + new APDocument(doc).IsDocumentStillLinked());
						i += 4;
						break;
					case "stamp":
						i = Stamp(args, i, manager, adapter, cm);
						break;
					case "route":
						Route(args[i + 1], args[i + 2] == "seq", double.Parse(args[i + 3]), args[i + 4], docId, routing, cm);
						i += 4;
						break;
					case "delete":
						doc.DeleteDocument();
						deleted = true;
						break;
					case "batch":
						OpenBatch(control, int.Parse(args[++i]));
						break;
					case "scan":
						control.AddPages(int.Parse(args[++i]));
						break;
					case "move-page":
						control.MovePage(int.Parse(args[++i]));
						break;
					default:
						i = Respond(args, i, doc, routing);
						break;
				}
			}
			if (deleted)
			{
				Console.WriteLine("document " + docId + " deleted: " + (vault.DoQueryDV("[Document ID] = " + docId).Count == 0));
				return 0;
			}
			doc.PopulateCurrentIndexes();
			Console.WriteLine((scan ? "batch " + doc.CypressId + " pages=" + control.GetCurrBatchPageCnt() : "document " + docId) + ": " + (doc.DocType == null ? "(no type)" : doc.DocType.Description)
				+ " classified=" + doc.IsClassified + " linked=" + doc.Linked);
			Console.WriteLine("stamps: " + string.Join(" ", new[] { "Coding", "Received", "Reviewed", "Approved" }
				.Where(t => doc.StampExists(Stamp(t))).Select(t => t + "=" + doc.GetStampId(Stamp(t)))));
			Print(doc.CurrentIndexes);
			return 0;
		}

		/// <summary>-u &lt;user&gt;: the Timberline user the session signed in as becomes the accounting connection's user (DocuVault's log names them).</summary>
		internal static string[] SignIn(string[] args)
		{
			List<string> rest = args.ToList();
			CurrentConnectionInfo.SetAccountingInfo(new AccountingConnectionInfo { UserId = CloudCommand.Option(rest, "-u") });
			return rest.ToArray();
		}

		/// <summary>The user moves to a batch in the scan tree.</summary>
		private static void OpenBatch(CypressAdapter control, int id)
		{
			VaultObject batch = CypressVault.Read(Locator.DocuVaultName).Find(id, true);
			control.OpenBatch(id, batch == null ? "" : batch.Queue);
		}

		private static StampTypes Stamp(string name)
		{
			return (StampTypes)Enum.Parse(typeof(StampTypes), name);
		}

		private static void Print(DMIndexesCollection idxs)
		{
			if (idxs == null)
				return;
			foreach (string name in idxs.Keys.Cast<string>().OrderBy(n => n, StringComparer.Ordinal))
				foreach (object value in (DMIndexValuesCollection)idxs[name])
					Console.WriteLine("  " + name + " = " + Output.Format(value));
		}

		/// <summary>stamp &lt;layout&gt; &lt;file.bmp&gt; [JCJob=..]: draws the layout with the open document's values (JobCoding: with the job-coding fields given, no document).</summary>
		private static int Stamp(string[] args, int i, DocumentManager manager, IDocumentAdapter adapter, ConfigurationMediator cm)
		{
			string layout = args[i + 1], file = args[i + 2];
			bool jobCoding = i + 3 < args.Length && args[i + 3].StartsWith("JC", StringComparison.Ordinal);
			StampGenerator generator = jobCoding ? new StampGenerator(new DocumentManager(adapter, cm)) : manager.ActiveDocument.StampGeneratorRef;
			for (i += 3; i < args.Length && args[i].StartsWith("JC", StringComparison.Ordinal); i++)
			{
				string[] pair = args[i].Split('=');
				typeof(StampGenerator).GetProperty(pair[0]).SetValue(generator, pair[1], null);
			}
			byte[] bmp = generator.GenerateStamp(layout, true, null, "");
			File.WriteAllBytes(file, bmp);
			using (System.Drawing.Image image = System.Drawing.Image.FromFile(file))
				Console.WriteLine("stamp " + layout + ": " + image.Width + "x" + image.Height + " " + file);
			return i - 1;
		}

		/// <summary>route &lt;name&gt; seq|par &lt;threshold&gt; &lt;sageId[:min:max]&gt;,..: the current user sends the document on that routing list.</summary>
		private static void Route(string name, bool sequential, double value, string recipients, int docId, RBRDocumentHelper routing, ConfigurationMediator cm)
		{
			RoutingSettingData settings = new RoutingSettingData { Name = name, Sequential = sequential };
			foreach (string r in recipients.Split(','))
			{
				string[] p = r.Split(':');
				settings.Recipients.Add(new RoutingRecipientSettingsData { RecipientId = new Guid(p[0]), UseThresholdMin = p.Length > 1,
					ThresholdMin = p.Length > 1 ? double.Parse(p[1]) : 0, UseThresholdMax = p.Length > 2, ThresholdMax = p.Length > 2 ? double.Parse(p[2]) : 0 });
			}
			InvokeRoutingData invoke = new InvokeRoutingData { SenderId = new Guid(cm.OperatorList.CurrentUser.SageUserId), ThresholdValue = value,
				DueOn = DateTime.Today.AddDays(7), ExpiresOn = DateTime.Today.AddDays(14), DocumentId = new CypressDocId(docId, CypressDocType.Document).ToXml() };
			routing.RouteDocument(invoke, settings, docId);
		}

		/// <summary>The current user's response to the route; the route's end is written to the document as the UI does.</summary>
		private static int Respond(string[] args, int i, DMDocument doc, RBRDocumentHelper routing)
		{
			Guid route = doc.RouteTrackingId;
			RoutingTracking tracking = Snapshot(new RouteTrackingResults().RetrieveTrackingResults(route));
			string comment = args[i + 1];
			List<Guid> others = args[i].Contains("forward") || args[i] == "skip" ? args[i + 2].Split(',').Select(s => new Guid(s)).ToList() : null;
			switch (args[i])
			{
				case "approve": routing.HandleApproveResponse(route, comment, tracking); break;
				case "review": routing.HandleReviewResponse(route, comment, tracking); break;
				case "reject": routing.HandleRejectResponse(route, comment, tracking); break;
				case "terminate": routing.HandleTerminateResponse(route, comment); break;
				case "approve-forward": routing.HandleApproveAndForwardResponse(route, comment, others, tracking); break;
				case "review-forward": routing.HandleReviewAndForwardResponse(route, comment, others, tracking); break;
				case "forward": routing.HandleForwardResponse(route, comment, others, tracking); break;
				case "skip": routing.HandleSkipResponse(route, comment, others, tracking); break;
				default: throw new ArgumentException("Unknown action " + args[i] + ".");
			}
			RoutingTracking now = new RouteTrackingResults().RetrieveTrackingResults(route);
			if (now.WorkflowStatus != RoutingTrackingConstants.WorkflowStatus.InProgress)
				routing.HandleWorkflowEnds(now.DocumentStatus ?? "", now.WorkflowStatus);
			Console.WriteLine("route " + now.DocumentStatus + " " + now.WorkflowStatus + ": "
				+ string.Join(", ", now.Actions.Select(a => a.ActorId.ToString().Substring(0, 8) + " " + (a.ActionTaken ?? (a.ReceivedOn > DateTime.MinValue ? "(to respond)" : "(waiting)")))));
			return i + (others == null ? 1 : 2);
		}

		/// <summary>The tracking as the UI read it before responding (the engine's own copy changes with the response).</summary>
		private static RoutingTracking Snapshot(RoutingTracking tracking)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(RoutingTracking));
			StringWriter text = new StringWriter();
			serializer.Serialize(text, tracking);
			return (RoutingTracking)serializer.Deserialize(new StringReader(text.ToString()));
		}
	}
}
