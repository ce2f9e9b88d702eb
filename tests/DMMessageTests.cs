/*
 * Tests that drive the host's "message" command and check the plain-text lines it prints:
 * "response:", "queue <name>: <count>", "posted:" and "synced:". The constructor copies the
 * dmmessages data and points the service, queue-store and vault folders into that copy. Send
 * passes each MTD file, plus an optional argument, to the host. Mtd writes generated descriptors
 * into the copy, and Lines turns prefixed output lines back into descriptor readers. Tests switch
 * RemoteAvailabilityHelper between unavailable and available to decide whether a security change
 * is queued or synced at once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Sage.Messaging;
using Sage.MINOVIO.DMCommon;
using Sage.Xml;
using Stubs.DMServices;
using Stubs.DocuVault;
using Xunit;

namespace BackEnd.Tests
{
	/// <summary>The document-management (005) message-board jobs through `message`: AP invoice notifications, Sage-security sync, data-folder check.</summary>
	[Collection("Document management")]
	public class DMMessageTests
	{
		/// <summary>
		/// Root of this test's private copy of the dmmessages data. xUnit builds a new instance for
		/// every test, so each test starts from fresh files.
		/// </summary>
		private readonly string data;

		/// <summary>
		/// These folder settings are static, so they are shared by every test. The "Document
		/// management" collection keeps these tests from running in parallel with each other.
		/// </summary>
		public DMMessageTests()
		{
			data = HostRun.CopyData("dmmessages");
			ServiceFolder.Path = Path.Combine(data, "services");
			TSMessageQueueManager.StoreFolder = Path.Combine(data, "services", "Queues");
			CypressVault.Folder = Path.Combine(data, "vaults");
		}

		/// <summary>
		/// If the argument names a file in the data copy, it is replaced by that file's full path.
		/// Otherwise it goes through as literal text, such as "Retry", "not xml" or inline XML from
		/// User and Role.
		/// </summary>
		private string Send(string mtdFile, string argument = null)
		{
			string mtd = Path.Combine(data, mtdFile);
			if (argument != null && File.Exists(Path.Combine(data, argument)))
				argument = Path.Combine(data, argument);
			return argument == null ? HostRun.Run("message", mtd) : HostRun.Run("message", mtd, argument);
		}

		/// <summary>An MTD file of that id and parameters (name, value, ...).</summary>
		private string Mtd(string messageId, params string[] nameValues)
		{
			// Builds a descriptor with the given message id. The parameters are read in name/value
			// pairs, so an odd count makes the last name read past the end of the array and throw.
			MessageTypeDescriptor mtd = new MessageTypeDescriptor(messageId);
			for (int i = 0; i < nameValues.Length; i += 2)
				mtd[nameValues[i]] = nameValues[i + 1];
			// A random name lets one test write several descriptors without collisions. Only the
			// bare name is returned because Send adds the data folder itself.
			string file = Guid.NewGuid().ToString("N") + ".xml";
			File.WriteAllText(Path.Combine(data, file), mtd.Xml);
			return file;
		}

		private static List<MessageTypeDescriptorReader> Lines(string output, string prefix)
		{
			// Splits the output on '\n', keeps only lines that begin with the prefix and ": ", and
			// drops those prefix.Length + 2 characters. For example, prefix "posted" strips 8
			// characters from "posted: <...>", and the rest is parsed as a descriptor.
			return output.Split('\n').Where(l => l.StartsWith(prefix + ": ")).Select(l => new MessageTypeDescriptorReader(l.Substring(prefix.Length + 2))).ToList();
		}

		private static string User(string sageId, string oldLogon, string newLogon, string newName = "Ann")
		{
			// Inline SageUser XML with the domain fixed to ACME and the old user name fixed to
			// Ann. With the default newName, equal old and new logons describe a change that
			// alters nothing.
			return "<SageUser SageId=\"" + sageId + "\" OldLogonId=\"" + oldLogon + "\" OldDomain=\"ACME\" OldSageUserName=\"Ann\" NewLogonId=\""
				+ newLogon + "\" NewDomain=\"ACME\" NewSageUserName=\"" + newName + "\" />";
		}

		private static string Role(string roleId, string name, bool cypressRole)
		{
			// Inline SageRole XML whose description is empty and DMUsersRole is false. Only the
			// CypressRole flag varies between calls.
			return "<SageRole RoleId=\"" + roleId + "\" RoleName=\"" + name + "\" Description=\"\" DMUsersRole=\"false\" CypressRole=\"" + (cypressRole ? "true" : "false") + "\" />";
		}

		[Fact]
		public void InvoiceChangeIsQueuedAndACancelIsPostedBackToTheWaitingOriginator()
		{
			// The "Retry" argument ends up as the queued item's InnerQueueReason, while
			// QueueReason is ServicesNA.
			string queued = Send("ap-changed.xml", "Retry");
			Assert.StartsWith("response: <SuccessResponse", queued);
			Assert.Contains("queue APInvoice: 1\n", queued);
			// Reads item 1 of the APInvoice queue straight from the queue store to check what was
			// saved.
			MessageTypeDescriptorReader item = new MessageTypeDescriptorReader(new TSMessageQueueManager().GetMessage(1, "APInvoice").MsgXml);
			Assert.Equal("I9", item["Invoice"]);
			Assert.Equal("ServicesNA", item["QueueReason"]);
			Assert.Equal("Retry", item["InnerQueueReason"]);

			// The cancel is posted back to the waiting originator as APMessageProcessingComplete
			// with Status Canceled. The queue count is still 1 afterwards.
			string canceled = Send("ap-canceled.xml");
			MessageTypeDescriptorReader posted = Lines(canceled, "posted").Single();
			Assert.Equal("APMessageProcessingComplete", posted.MessageId);
			Assert.Equal("Canceled", posted["Status"]);
			Assert.Equal("M1", posted["MutexID"]);
			Assert.Equal("V1", posted["Vendor"]);
			// UpdateResponse holds escaped XML, so it is unescaped before it is parsed as a
			// response collection.
			Assert.Equal(0, new MessageResponseCollection(XmlStringEscape.UnEscape(posted["UpdateResponse"])).ErrorCount);
			Assert.Contains("queue APInvoice: 1\n", canceled);
		}

		[Fact]
		public void OnlyChangesAndDeletesNoOneWaitsForAreQueued()
		{
			// When an originator is waiting for a change, the change is answered directly with
			// Success and nothing is queued.
			string waiting = Send("ap-changed-waiting.xml");
			Assert.Equal("Success", Lines(waiting, "posted").Single()["Status"]);
			Assert.Contains("queue APInvoice: 0\n", waiting);
			Assert.Contains("queue APInvoice: 1\n", Send("ap-deleted.xml"));
			// A cancel with no one waiting posts nothing and is queued instead.
			string canceled = Send(Mtd("PayableInvoiceCanceled", "Vendor", "V1", "Invoice", "I9"));
			Assert.Empty(Lines(canceled, "posted"));
			Assert.Contains("queue APInvoice: 1\n", canceled);
		}

		[Fact]
		public void SecurityChangesWaitForTheServicesAndAreSyncedOnceCollapsed()
		{
			// While the services are unavailable, both renames of U1 are queued (count 2), and
			// processing the queue syncs nothing.
			RemoteAvailabilityHelper.SetServicesAvailable(false);
			Send("user-changed.xml", "user-U1-renamed.xml");
			Assert.Contains("queue SageSecurity: 2\n", Send("user-changed.xml", "user-U1-renamed-again.xml"));
			Assert.Empty(Lines(Send("process-queue.xml"), "synced"));

			// Once the services are available, the two queued U1 changes collapse into one sync.
			// It runs from the first old logon "ann" to the last new logon "ann3", the queue
			// empties, and a second run finds nothing to do.
			RemoteAvailabilityHelper.SetServicesAvailable(true);
			string processed = Send("process-queue.xml");
			MessageTypeDescriptorReader synced = Lines(processed, "synced").Single();
			Assert.Equal("SynchWithSageSecurity", synced.MessageId);
			Assert.Equal("ann", synced["OldLogonId"]);
			Assert.Equal("ann3", synced["NewLogonId"]);
			Assert.Equal("Ann Lee", synced["NewSageUserName"]);
			Assert.Contains("queue SageSecurity: 0\n", processed);
			Assert.Empty(Lines(Send("process-queue.xml"), "synced"));
		}

		[Fact]
		public void ASecurityChangeIsSyncedAtOnceOnlyWhenTheServicesAreFreeAndItCanConcernDM()
		{
			// While the services are free, a change is synced directly and never reaches the
			// queue.
			string direct = Send("user-changed.xml", User("U1", "ann", "ann2"));
			Assert.Equal("ann2", Lines(direct, "synced").Single()["NewLogonId"]);
			Assert.Contains("queue SageSecurity: 0\n", direct);

			// A change with identical logons and the default name produces no sync. A role change
			// with CypressRole false is not queued either. A UserDeleted message is still synced
			// even when the logons are identical.
			string nameless = Send("user-changed.xml", User("U1", "ann", "ann"));
			Assert.Empty(Lines(nameless, "synced"));
			Assert.Contains("queue SageSecurity: 0\n", nameless);
			Assert.Contains("queue SageSecurity: 0\n", Send("role-changed.xml", Role("R1", "Estimators", false)));
			Assert.Single(Lines(Send(Mtd("SageSecurity.UserDeleted"), User("U1", "ann", "ann")), "synced"));

			// Taking a reference on DmSettingsRefCount makes the role change wait in the queue
			// instead of syncing.
			RefCountClientProxy.AddRef("DmSettingsRefCount");
			string locked = Send("role-changed.xml", Role("R1", "Estimators", true));
			Assert.Empty(Lines(locked, "synced"));
			Assert.Contains("queue SageSecurity: 1\n", locked);
		}

		[Fact]
		public void AUsersChangeRenamesThemInTheVaultsRolesAndAclsAndADeletionRemovesThem()
		{
			const string acl = "<CypressSecurity><User Domain=\"ACME\" Logon=\"ann\" Permissions=\"1\" /></CypressSecurity>";
			// Seeds the vault with a role holding ann and bob, and an object whose ACL names ann.
			CypressVault.Update("DocuVault", d =>
			{
				d.Roles.Add(new VaultRole { Name = "R", Members = { new VaultUser { Domain = "ACME", Logon = "ann" }, new VaultUser { Domain = "ACME", Logon = "bob" } } });
				d.Objects.Add(new VaultObject { Id = 1, Security = acl });
				return true;
			});
			Send("user-changed.xml", User("U1", "ann", "ann2"));
			VaultData vault = CypressVault.Read("DocuVault");
			Assert.Equal(new[] { "ann2", "bob" }, vault.Roles[0].Members.Select(m => m.Logon));
			// The rename reaches the ACL text as well: ann becomes ann2.
			Assert.Equal(acl.Replace("ann", "ann2"), vault.Objects[0].Security);

			// Deleting the user removes the role membership and every User entry from the ACL.
			Send(Mtd("SageSecurity.UserDeleted"), User("U1", "ann2", "ann2"));
			vault = CypressVault.Read("DocuVault");
			Assert.Equal(new[] { "bob" }, vault.Roles[0].Members.Select(m => m.Logon));
			Assert.DoesNotContain("<User", vault.Objects[0].Security);
		}

		[Fact]
		public void NormalisingKeepsOneMessagePerUserAndRoleWithTheNewestValues()
		{
			// Five changes are queued while the services are down. The synced order is U2, U1, R1,
			// which follows where each key's last message sits: U2 at position 3, U1 at 4 and R1
			// at 5. Each key keeps its earliest old values and its latest new values.
			RemoteAvailabilityHelper.SetServicesAvailable(false);
			Send("user-changed.xml", User("U1", "ann", "ann2"));
			Send("role-changed.xml", Role("R1", "Estimators", true));
			Send("user-changed.xml", User("U2", "bob", "bob2"));
			Send("user-changed.xml", User("U1", "ann2", "ann3"));
			Send("role-changed.xml", Role("R1", "Senior Estimators", true));

			RemoteAvailabilityHelper.SetServicesAvailable(true);
			List<MessageTypeDescriptorReader> synced = Lines(Send("process-queue.xml"), "synced");
			// Role messages carry no SageId, so a null value is mapped to "".
			Assert.Equal(new[] { "U2", "U1", "" }, synced.Select(s => s["SageId"] ?? ""));
			Assert.Equal("bob", synced[0]["OldLogonId"]);
			Assert.Equal("ann", synced[1]["OldLogonId"]);
			Assert.Equal("ann3", synced[1]["NewLogonId"]);
			Assert.Equal("R1", synced[2]["RoleId"]);
			Assert.Contains("Senior Estimators", XmlStringEscape.UnEscape(synced[2]["SageRole"]));
		}

		[Fact]
		public void FailuresAnswerWithAnErrorAndAFailedSyncStaysQueued()
		{
			// A non-XML argument is answered with an ErrorResponse.
			Assert.StartsWith("response: <ErrorResponse", Send("user-changed.xml", "not xml"));

			RemoteAvailabilityHelper.SetServicesAvailable(false);
			Send("role-changed.xml", Role("R1", "Estimators", true));
			RemoteAvailabilityHelper.SetServicesAvailable(true);
			// Pointing the vault folder at a plain file makes the sync fail, so the message stays
			// queued until the folder is restored.
			string vaults = CypressVault.Folder;
			CypressVault.Folder = Path.Combine(data, "ap-changed.xml");
			Assert.Contains("queue SageSecurity: 1\n", Send("process-queue.xml"));
			CypressVault.Folder = vaults;
			Assert.Contains("queue SageSecurity: 0\n", Send("process-queue.xml"));

			// A corrupted queue-store file turns both enqueuing and processing into ErrorResponse
			// answers.
			File.WriteAllText(Path.Combine(TSMessageQueueManager.StoreFolder, "APInvoice.queue.xml"), "broken");
			Assert.StartsWith("response: <ErrorResponse", Send("ap-changed.xml"));
			File.WriteAllText(Path.Combine(TSMessageQueueManager.StoreFolder, "SageSecurity.queue.xml"), "broken");
			Assert.StartsWith("response: <ErrorResponse", Send("process-queue.xml"));
		}

		[Fact]
		public void TheDataFolderMustBeOnThisMachine()
		{
			string here = Environment.MachineName;
			// A UNC path whose host is this machine passes. The escaped URL shows that escaped
			// input is accepted.
			Assert.StartsWith("response: <SuccessResponse", Send(Mtd("Cypress.VerifyDataFolder", "DataConnectionURL", XmlStringEscape.Escape(@"\\" + here + @"\data"), "OriginatorMachineName", here)));
			// Any other host fails with text naming both machines, and the error echoes the
			// MessageId.
			string elsewhere = Send(Mtd("Cypress.VerifyDataFolder", "DataConnectionURL", @"\\OTHER\data", "OriginatorMachineName", here));
			Assert.Contains("The data folder on OTHER does not correspond to the configured Accounting server, " + here + ".", elsewhere);
			Assert.Contains("MessageId=\"Cypress.VerifyDataFolder\"", elsewhere);
		}

		[Fact]
		public void ALocalDriveIsOnlyTheDataFolderForThisMachine()
		{
			string here = Environment.MachineName;
			// A UNC path naming this machine passes whatever the originator is. A local path
			// passes only when the originator is this machine; otherwise the originator OTHER is
			// reported as the data folder's host.
			Assert.StartsWith("response: <SuccessResponse", Send(Mtd("Cypress.VerifyDataFolder", "DataConnectionURL", @"\\" + here + @"\data", "OriginatorMachineName", "OTHER")));
			Assert.StartsWith("response: <SuccessResponse", Send(Mtd("Cypress.VerifyDataFolder", "DataConnectionURL", "/srv/data", "OriginatorMachineName", here)));
			Assert.Contains("The data folder on OTHER does not correspond to the configured Accounting server, " + here + ".",
				Send(Mtd("Cypress.VerifyDataFolder", "DataConnectionURL", "/srv/data", "OriginatorMachineName", "OTHER")));
		}
	}
}
