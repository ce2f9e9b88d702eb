/*
 * Runs the document-management host command on fresh copies of the "dmdocuments" test data, then
 * checks the text it prints and the vault file it leaves, which is read back through
 * CypressVault.Read. Each test takes a new folder from the parameterless Dm() and passes it as the
 * first argument of the params Dm(...), which puts the "dm-document" verb in front. Some tests
 * build the adapter, document manager and routing helpers in process after a host run on the same
 * folder. The routing tests call the "routing" verb instead, and the last test calls the threshold
 * and respond rules directly.
 */
using System;
using System.Drawing;
using System.IO;
using RulesBasedRoutingSupport;
using Sage.MINOVIO.CypressUIAdapters;
using Sage.MINOVIO.DMBusiness;
using Sage.MINOVIO.DMCommon;
using Stubs.DocuVault;
using Xunit;

namespace BackEnd.Tests
{
	/// <summary>Document management (005) client jobs: documents, stamps, the DocuVault adapter, T&amp;B indexes, the routing plug-in.</summary>
	[Collection("Document management")]
	public class DMDocumentTests
	{
		/// <summary>
		/// Two fixed GUIDs used as route recipients and actors; the host's route summaries print
		/// only their first eight hex digits, as in "a1a1a1a1 Review".
		/// </summary>
		private const string Ann = "a1a1a1a1-0000-0000-0000-000000000001", Bob = "b2b2b2b2-0000-0000-0000-000000000002";

		/// <summary>A fresh DM folder (vault, settings, service state) whose first operator is this machine's user.</summary>
		private static string Dm()
		{
			// The settings are read from the unmodified data under the test binaries, not from the
			// copy.
			string source = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "dmdocuments");
			string target = HostRun.CopyData("dmdocuments");
			Directory.CreateDirectory(Path.Combine(target, "Settings"));
			// Each settings file is written into the copy with the @USER@ and @DOMAIN@
			// placeholders replaced by the current account, so the account running the tests is
			// the first operator.
			foreach (string file in Directory.GetFiles(Path.Combine(source, "Settings")))
				File.WriteAllText(Path.Combine(target, "Settings", Path.GetFileName(file)), File.ReadAllText(file)
					.Replace("@USER@", Environment.UserName).Replace("@DOMAIN@", Environment.UserDomainName));
			return target;
		}

		/// <summary>
		/// A call with no arguments binds to the parameterless overload above, because C# prefers a
		/// method applicable without expanding params; any call with arguments comes here.
		/// </summary>
		private static string Dm(params string[] args)
		{
			string[] all = new string[args.Length + 1];
			// The verb goes first, so the result is for example {"dm-document", folder, "7",
			// "type", ...}.
			all[0] = "dm-document";
			args.CopyTo(all, 1);
			return HostRun.Run(all);
		}

		[Fact]
		public void ClassifyingAndSavingADocumentWritesItsIndexesStampsAndSecurity()
		{
			string dm = Dm();
			// The date command takes text, while the indexes are printed with the received date as
			// a number.
			string output = Dm(dm, "7", "type", "AP Invoice", "set", "TS_AP_Vendor=V100", "date", "TS_DM_DateReceived=2024-03-04", "save");
			Assert.Contains("save: Succeeded\ndocument 7: AP Invoice classified=True linked=False\nstamps: Coding=InvoiceCoding Received=Received\n", output);
			Assert.Contains("  TS_AP_Vendor = V100\n", output);
			Assert.Contains("  TS_DM_DataFolderId = ABC-DATA-01\n", output);
			Assert.Contains("  TS_DM_DateReceived = 45355\n", output);
			// Saving as AP Invoice writes the type's role into the document's security XML in the
			// vault.
			Assert.Contains("<Role Name=\"TS_APInvoice\"", CypressVault.Read("DocuVault").Find(7, false).Security);
		}

		[Fact]
		public void ClassifyingAndSavingAScannedBatchWritesItsIndexesStampsAndSecurity()
		{
			string output = Dm(Dm(), "batch", "6", "type", "AP Invoice", "set", "TS_AP_Vendor=V600", "save");
			Assert.Contains("save: SucceededAndNeedsRefresh\nbatch 6 pages=1: AP Invoice classified=True linked=False\nstamps: Coding=InvoiceCoding Received=Received\n", output);
			Assert.Contains("  TS_AP_Vendor = V600\n", output);
			Assert.Contains("  TS_DM_Title = Scan 6\n", output);
			VaultObject batch = CypressVault.Read("DocuVault").Find(6, true);
			Assert.Contains("<Role Name=\"TS_APInvoice\"", batch.Security);
			Assert.Equal("", batch.LockedBy);
		}

		[Theory]
		[InlineData("batch 4", "batch 4 pages=5")]
		[InlineData("batch 4 scan 1 batch 3", "batch 3 pages=3")]
		public void PagesScannedIntoTheOpenedBatchGiveItTheIndexesOnScreen(string opened, string saved)
		{
			// the batch opened (first or after another) sets the page count, whatever the count of the batch seen before; its first added page re-indexes it
			string output = Dm((Dm() + " " + opened + " set TS_AP_Vendor=V9 scan 1").Split(' '));
			Assert.Contains(saved + ": AP Invoice classified=True", output);
			Assert.Contains("  TS_AP_Vendor = V9\n", output);
		}

		[Fact]
		public void SavingADocumentLockedByAnotherSessionCannotAcquireTheLock()
		{
			string dm = Dm(), vault = Path.Combine(dm, "DocuVault.vault.xml");
			// Puts a LockedBy attribute on object 7 straight into the vault XML, so the save sees
			// a lock held by another session.
			File.WriteAllText(vault, File.ReadAllText(vault).Replace("<VaultObject Id=\"7\" ", "<VaultObject Id=\"7\" LockedBy=\"other\" "));
			Assert.Contains("save: CannotAcquireLock\n", Dm(dm, "7", "type", "AP Invoice", "save"));
		}

		[Fact]
		public void APageMovedIntoABatchWithoutIndexesOpensThatBatch()
		{
			string output = Dm(Dm(), "batch", "3", "move-page", "6");
			Assert.Contains("batch 6 pages=2: (no type) classified=False", output);
			// Batch 3 keeps one page after the move, while batch 6 now shows two and opens without
			// a type.
			Assert.Equal("<Pages Count=\"1\" />", CypressVault.Read("DocuVault").Find(3, true).MetaData);
		}

		[Fact]
		public void StampsAreDrawnFromTheLayoutWithTheDocumentsValues()
		{
			string dm = Dm(), received = Path.Combine(dm, "r.bmp"), coding = Path.Combine(dm, "c.bmp"), job = Path.Combine(dm, "j.bmp");
			string output = Dm(dm, "8", "date", "TS_DM_DateReceived=2024-03-04", "stamp", "Received", received, "stamp", "InvoiceCoding", coding,
				"stamp", "JobCoding", job, "JCJob=J1", "JCCostCode=02-100");
			// The Received stamp file must start with the bitmap signature.
			Assert.Equal("BM", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(received), 0, 2));
			using (Bitmap probe = new Bitmap(10, 10))
			using (Graphics g = Graphics.FromImage(probe))
			using (Font font = new Font("Arial", 10, FontStyle.Bold))
			{
				// The expected size is recomputed the way the stamp is: 16 widths by 3 heights of
				// "M" in bold 10-point Arial, each cast to short before multiplying. An "M"
				// measured 9.6 by 15.4 would give 144x45.
				SizeF m = g.MeasureString("M", font);
				Assert.Contains("stamp Received: " + 16 * (short)m.Width + "x" + 3 * (short)m.Height + " ", output);
			}
			// the InvoiceCoding layout has an element of an unknown type, which is left out
			Assert.Contains("stamp InvoiceCoding: ", output);
			Assert.Contains("stamp JobCoding: ", output);
		}

		[Fact]
		public void TheStampIdOfAnUnclassifiedDocumentComesFromItsNewType()
		{
			string dm = Dm();
			// Runs the host on the folder once before ConfigurationMediator.Instance() and the
			// in-process adapter are created.
			Dm(dm, "9");
			ConfigurationMediator cm = ConfigurationMediator.Instance();
			CypressAdapter control = new CypressAdapter("DocuVault", "here", CypressAdapter.CypressControlTypes.DefaultDVAControl);
			InboxQueryDocumentAdapter adapter = new InboxQueryDocumentAdapter(control, cm.DocumentTypeList);
			adapter.SetActiveDocument(7);
			DMDocument doc = new DocumentManager(adapter, cm).OpenActiveDocument();
			Assert.False(doc.IsClassified);
			// The type change must be accepted before the stamp ids can come from the new type.
			Assert.True(doc.OnDocumentTypeChange(cm.DocumentTypeList.FindFromDescription("AP Invoice")));
			Assert.Equal("InvoiceCoding", doc.GetStampId(StampTypes.Coding));
			Assert.Equal("Received", doc.GetStampId(StampTypes.Received));
			Assert.Equal("Reviewed", doc.GetStampId(StampTypes.Reviewed));
			Assert.Equal("Approved", doc.GetStampId(StampTypes.Approved));
		}

		[Fact]
		public void ChangingTheTypeCarriesTheCodingValuesOver()
		{
			string output = Dm(Dm(), "8", "type", "Contract", "save");
			Assert.Contains("document 8: Contract classified=True", output);
			// Vendor, title and document id survive the change to Contract, while the invoice
			// index, which the new type does not carry, is dropped.
			Assert.Contains("  TS_AP_Vendor = V200\n", output);
			Assert.Contains("  TS_DM_Title = Invoice 7\n", output);
			Assert.Contains("  TS_DM_DocID = 5f0c8a43-1d7e-4a57-9b44-1c2a6f3e8d01\n", output);
			Assert.DoesNotContain("TS_AP_Invoice", output);
		}

		[Fact]
		public void LinkingToAnInvoiceAndUnlinking()
		{
			string dm = Dm();
			// Links document 7 to vendor V100, invoice 42, reading the invoice data from
			// APNEW.xml; the amount index comes from that data.
			string linked = Dm(dm, "7", "type", "AP Invoice", "link-ap", "V100", "42", Path.Combine(dm, "APNEW.xml"), Path.Combine(dm, "none.xml"));
			Assert.Contains("linked to V100 42: True\ndocument 7: AP Invoice classified=True linked=True\n", linked);
			Assert.Contains("  TS_AP_Amount = 1250.5\n", linked);

			string unlinked = Dm(dm, "8", "unlink", "save");
			Assert.Contains("document 8: Unlinked classified=True linked=False\n", unlinked);
			Assert.Contains("  TS_DM_FormerDocType = AP Invoice\n", unlinked);
			// Unlinking a linked document sends a DocDisassociated log request keyed by the
			// document's DMDocId, which the vault log keeps as one line.
			Assert.Contains("DocDisassociated 5f0c8a43-1d7e-4a57-9b44-1c2a6f3e8d01", string.Join("\n", CypressVault.Read("DocuVault").Log));

			// a document first saved as unlinked was never associated
			Assert.Contains("save: Succeeded\ndocument 7: Unlinked", Dm(Dm(), "7", "type", "Unlinked", "save"));
		}

		[Fact]
		public void ADocumentIsAssociatedOnlyWithTheInvoiceItIsLinkedTo()
		{
			Dm(Dm(), "9");
			ConfigurationMediator cm = ConfigurationMediator.Instance();
			InboxQueryDocumentAdapter adapter = new InboxQueryDocumentAdapter(new CypressAdapter("DocuVault", "here", CypressAdapter.CypressControlTypes.DefaultDVAControl), cm.DocumentTypeList);
			adapter.SetActiveDocument(8);
			APDocument doc = new APDocument(new DocumentManager(adapter, cm).OpenActiveDocument());
			// Only the vendor and invoice pair stored on document 8 counts; the same vendor with
			// another invoice is not associated.
			Assert.True(doc.IsAssociatedWithInvoice("V200", "7"));
			Assert.False(doc.IsAssociatedWithInvoice("V200", "8"));
		}

		[Fact]
		public void TheLogNamesTheTimberlineUserWhoDeletedADocument()
		{
			// The "-u" option gives the user name that the log shows in parentheses, while the
			// logon id part is the account running the host. This follows the log line format
			// "type docid by logon (user)", then one " Name=Value" per index value.
			Assert.Equal("document 8 deleted: True\n", Dm("-u", "jsmith", Dm(), "8", "delete"));
			Assert.Contains(CypressVault.Read("DocuVault").Log, l => l.StartsWith("DocDeleted 5f0c8a43-1d7e-4a57-9b44-1c2a6f3e8d01 by " + Environment.UserName + " (jsmith) ")
				&& l.Contains(" TS_AP_Vendor=V200 TS_AP_Invoice=7 "));
		}

		[Fact]
		public void ReviewAndForwardIsRecordedAsAReview()
		{
			// Ann reviews and forwards to Bob, so the step is recorded as a review and Bob becomes
			// the recipient who must respond.
			string output = Dm(Dm(), "7", "type", "AP Invoice", "save", "route", "AP", "seq", "0", Ann, "review-forward", "ok", Bob);
			Assert.Contains("route Routed InProgress: a1a1a1a1 Review, b2b2b2b2 (to respond)\n", output);
			Assert.Contains("  TS_DM_RecipientNeedToRespondId = " + Bob + "\n", output);
		}

		[Fact]
		public void ARecipientAnswersTheRouteInALaterRun()
		{
			string dm = Dm();
			Dm(dm, "7", "type", "AP Invoice", "save", "route", "AP", "seq", "0", Ann);
			// Workflows is locked before it is cleared. Emptying it makes the second host run work
			// like a new process that only has the stored route tracking.
			lock (RouteTrackingResults.Workflows)
				RouteTrackingResults.Workflows.Clear();	// a later run: the engine has nothing in memory
			Assert.Contains("route Approved Completed: a1a1a1a1 Approve\n", Dm(dm, "7", "approve", "ok"));
		}

		[Fact]
		public void ApprovingTheLastStepEndsTheRouteWithTheApprovedStamp()
		{
			// One parallel step with the two recipients, where Bob's entry carries ":1000"; Ann's
			// approval completes the route and adds the Approved stamp.
			string output = Dm(Dm(), "7", "type", "AP Invoice", "save", "route", "AP", "par", "300", Ann + "," + Bob + ":1000", "approve", "fine");
			Assert.Contains("route Approved Completed: a1a1a1a1 Approve\n", output);
			Assert.Contains("Approved=Approved", output);
			Assert.Contains("  TS_DM_RouteStatus = Completed\n", output);
		}

		[Fact]
		public void BatchQueriesAreEvaluatedLocallyByIndexType()
		{
			string dm = Dm();
			const string and = "<Query><Condition Index=\"TS_AP_Vendor\" Operator=\"Equal\" Value=\"V100\"/><Condition Index=\"TS_AP_Amount\" Operator=\"GreaterThan\" Value=\"100\"/></Query>";
			// Conditions join with And unless Join="Or" is given. Vendor V100 with an amount above
			// 100 matches batch 3 only, Or widens this to batches 3, 4 and 5, and with the amount
			// at most 100 only batch 4 is left.
			Assert.Equal("batch 3\n", Dm(dm, "query", "Batch", and));
			Assert.Equal("batch 3\nbatch 4\nbatch 5\n", Dm(dm, "query", "Batch", and.Replace("<Condition Index=\"TS_AP_Amount\"", "<Condition Join=\"Or\" Index=\"TS_AP_Amount\"")));
			Assert.Equal("batch 4\n", Dm(dm, "query", "Batch", and.Replace("GreaterThan", "LessThanOrEqualTo")));
			// The same query evaluation applies to documents when the object type is Document.
			Assert.Equal("document 8\n", Dm(dm, "query", "Document", "<Query><Condition Index=\"TS_AP_Vendor\" Operator=\"Equal\" Value=\"V200\"/></Query>"));
		}

		[Fact]
		public void CapturedDocumentsCanBeDeleted()
		{
			string dm = Dm();
			Assert.Equal("captured 20\n", Dm(dm, "capture", Path.Combine(dm, "APNEW.xml")));
			Assert.Equal("document 20 deleted: True\n", Dm(dm, "20", "delete"));
		}

		[Fact]
		public void TimeAndBillingDataBecomesTypedIndexes()
		{
			string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "dmdocuments", "tsdata.xml");
			// Index lines are printed sorted by name, and a name that occurs twice in the data
			// gives two lines.
			Assert.Equal("  TS_AP_Amount = 1250.5\n  TS_AP_Invoice = 42\n  TS_AP_Invoice = 43\n  TS_AP_Vendor = V100\n  TS_AP_Vendor = V100\n",
				Dm(Dm(), "tsdata", data, "AP Invoice"));
		}

		[Fact]
		public void ThePlugInRoutesAnApprovedDocumentBackToItsFinalOwner()
		{
			// Sequential route on document 8 with Ann as sender and owner; both recipients
			// approve.
			string output = HostRun.Run("routing", Dm(), "run", "8", Ann, Ann + "," + Bob, "seq", Ann + ":Approve", Bob + ":Approve");
			Assert.Contains("tracking Approved Completed Sequential sender a1a1a1a1 owner a1a1a1a1: a1a1a1a1 Approve, b2b2b2b2 Approve\n", output);
			// The output is cut at its first routing index line, so the last two vault log lines
			// before the index listing must be the route to Bob and then back to Ann, the owner.
			Assert.EndsWith("vault: Routed 8 to " + Bob + " in Action required\nvault: Routed 8 to " + Ann + " in Action required\n", output.Substring(0, output.IndexOf("  TS_DM_R", StringComparison.Ordinal)));
		}

		[Fact]
		public void AnExpiredRouteMarksTheDocumentEvenInAQueueNeedingEscapes()
		{
			// A parallel route that expires; the test name points to a queue whose name needs
			// escaping.
			string output = HostRun.Run("routing", Dm(), "run", "9", Ann, Ann + "," + Bob, "par", "expire");
			Assert.Contains("tracking Routed Expired Parallel", output);
			Assert.Contains("  TS_DM_RouteStatus = Expired\n", output);
			// Every recipient still has to respond after expiry, so each id index is followed by
			// its name index, in recipient order.
			Assert.Contains("  TS_DM_RecipientNeedToRespondId = " + Ann + "\n  TS_DM_RecipientNeedToRespond = ann\n"
				+ "  TS_DM_RecipientNeedToRespondId = " + Bob + "\n  TS_DM_RecipientNeedToRespond = bob\n", output);
		}

		[Fact]
		public void RoutingADocumentNotInTheVaultSaysSo()
		{
			// The message and "exit 1" are what the host prints when the vault lookup throws an
			// ArgumentException for a missing document.
			Assert.Equal("ArgumentException: Document 99 is not in the vault.\nexit 1\n", HostRun.Run("routing", Dm(), "run", "99", Ann, Bob, "par"));
		}

		[Fact]
		public void RouteTrackingIsKeptEncryptedAndReadBack()
		{
			string dm = Dm();
			Assert.Equal("host=mail.example.test port=25 account=dm from=DoNotReply@mail.example.test\n", HostRun.Run("routing", dm, "credentials"));
			// The plug-in assembly must be strong-named.
			Assert.NotEmpty(typeof(DMRulesBasedRoutingPlugIn).Assembly.GetName().GetPublicKeyToken());
			IRoutingPlugIn plugIn = new DMRulesBasedRoutingPlugIn();
			RoutingTracking route = new RoutingTracking { RoutingTrackingId = Guid.NewGuid(), SenderId = new Guid(Ann), DocumentStatus = "Routed",
				DocumentId = "<CypressDocId Id=\"7\" ParentName=\"R&amp;D\" />", DueOn = new DateTime(2024, 3, 4) };
			route.Actions.Add(new RoutingTrackingActions { ActorId = new Guid(Bob), ActorName = "Bob <Boss>", ActionTaken = "Review" });
			plugIn.PersistRouteTracking(route);
			// The name must not appear in plain text in the tracking file, yet it reads back
			// unchanged.
			Assert.DoesNotContain("Bob <Boss>", File.ReadAllText(Path.Combine(dm, "Routing", route.RoutingTrackingId + ".tracking.txt")));
			RoutingTracking back = plugIn.RetrieveRouteTracking(route.RoutingTrackingId);
			Assert.Equal(route.DocumentId, back.DocumentId);
			Assert.Equal(route.DueOn, back.DueOn);
			Assert.Equal("Bob <Boss>", back.Actions[0].ActorName);
			Assert.Equal(new Guid(Bob), back.Actions[0].ActorId);
		}

		[Fact]
		public void ThresholdAndRespondRules()
		{
			// The cases show the argument order: upper limit and its flag, lower limit and its
			// flag, then the amount. With no limits set, 5 passes. Both bounds are inclusive, so
			// 10 and 5 pass, 4.99 is below the lower limit and 10.01 is above the upper one.
			Assert.True(RBRDocumentHelper.IsThresholdCriteriaMet(0, false, 0, false, 5));
			Assert.True(RBRDocumentHelper.IsThresholdCriteriaMet(10, true, 5, true, 10));
			Assert.False(RBRDocumentHelper.IsThresholdCriteriaMet(10, true, 5, true, 4.99));
			Assert.True(RBRDocumentHelper.IsThresholdCriteriaMet(0, false, 5, true, 5));
			Assert.False(RBRDocumentHelper.IsThresholdCriteriaMet(10, true, 0, false, 10.01));

			RoutingTracking tracking = new RoutingTracking { WorkflowStatus = RoutingTrackingConstants.WorkflowStatus.InProgress };
			tracking.Actions.Add(new RoutingTrackingActions { ActorId = new Guid(Ann), ReceivedOn = DateTime.Now, ActionTaken = "Approve" });
			tracking.Actions.Add(new RoutingTrackingActions { ActorId = new Guid(Bob), ReceivedOn = DateTime.MinValue });
			// Ann has already acted and Bob has not received the item yet (ReceivedOn at
			// MinValue), so neither can respond.
			Assert.False(RBRDocumentHelper.IsUserAbleToRespond(new Guid(Ann), tracking));
			Assert.False(RBRDocumentHelper.IsUserAbleToRespond(new Guid(Bob), tracking));
			tracking.Actions[1].ReceivedOn = DateTime.Now;
			Assert.True(RBRDocumentHelper.IsUserAbleToRespond(new Guid(Bob), tracking));
			// Once the workflow has expired, even a recipient who has received the item cannot
			// respond.
			tracking.WorkflowStatus = RoutingTrackingConstants.WorkflowStatus.Expired;
			Assert.False(RBRDocumentHelper.IsUserAbleToRespond(new Guid(Bob), tracking));
		}
	}
}
