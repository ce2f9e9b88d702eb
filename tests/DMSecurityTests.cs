/*
 * Tests of document-management security, split into three kinds. The "dm-settings" and
 * "dm-security" host commands run configuration sessions whose printed lines are checked. The
 * bridges between DM permissions and DocuVault rights are called directly, along with
 * DmSecurityHelper's role and operator maintenance. The security upgrade runs in a separate mono
 * process. Prepare gives each test a fresh data copy that acts as settings, service and vault
 * folder at once, and the static helpers build operator lists and permission sets and format
 * granted permissions for comparison.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Sage.MINOVIO.CypressDVAAdapters;
using Sage.MINOVIO.DMBusiness;
using Sage.MINOVIO.DMItemLists;
using Sage.MINOVIO.DMItems;
using Sage.MINOVIO.DMSecurityManager;
using Stubs.DMServices;
using Stubs.DocuVault;
using Xunit;

namespace BackEnd.Tests
{
	/// <summary>DM configuration session, DM/DocuVault security translation and the one-shot security upgrade (005).</summary>
	[Collection("Document management")]
	public class DMSecurityTests
	{
		/// <summary>
		/// Sage ids used as keys in the security collections, in command arguments and in the
		/// expected output; the same ids must appear in the copied data.
		/// </summary>
		private const string Ann = "a0000000-0000-0000-0000-000000000001", Bob = "b0000000-0000-0000-0000-000000000002",
			Cat = "c0000000-0000-0000-0000-000000000003", Dan = "d0000000-0000-0000-0000-000000000004", Clerks = "e0000000-0000-0000-0000-000000000005";

		/// <summary>A copy of tests/data/dmsecurity made the settings folder (Settings/), the vault folder and the DM service folder.</summary>
		private static string Prepare()
		{
			// A fresh copy on every call. DocumentManagement.xml is moved into Settings/, and the
			// same folder serves as both service folder and vault folder, so vault files such as
			// DocuVault.vault.xml sit next to it.
			string folder = HostRun.CopyData("dmsecurity");
			Directory.CreateDirectory(Path.Combine(folder, "Settings"));
			File.Move(Path.Combine(folder, "DocumentManagement.xml"), Path.Combine(folder, "Settings", "DocumentManagement.xml"));
			ServiceFolder.Path = folder;
			CypressVault.Folder = folder;
			return folder;
		}

		private static string Settings(string folder)
		{
			// Returns the raw settings XML so tests can compare it as text or search it.
			return File.ReadAllText(Path.Combine(folder, "Settings", "DocumentManagement.xml"));
		}

		private static OperatorList Operators(params DMOperator[] operators)
		{
			OperatorList list = new OperatorList(null);
			foreach (DMOperator oper in operators)
				list.Add(oper);
			return list;
		}

		private static DMOperator Operator(string sageId, string logon, bool privileged = false)
		{
			// Every operator uses the domain DOM and the logon as its name, so it shows up as
			// DOM\<logon> in ACLs.
			return new DMOperator(logon, "DOM", sageId, logon) { Name = logon, IsPrivileged = privileged };
		}

		private static PermissionItemCollection Perms(params DmSecurityPermissionTypes[] granted)
		{
			// Each listed type is added as granted, keyed by its type name. Called with no
			// arguments it returns an empty set.
			PermissionItemCollection perms = new PermissionItemCollection();
			foreach (DmSecurityPermissionTypes t in granted)
				perms.Add(t.ToString(), new PermissionItem(t, true, false));
			return perms;
		}

		private static string Granted(ISecurityItem item)
		{
			// Returns the names of granted permissions, comma-joined in collection order, or ""
			// when none are granted.
			return string.Join(",", System.Linq.Enumerable.Select(System.Linq.Enumerable.Where(System.Linq.Enumerable.Cast<PermissionItem>(item.Permissions), p => p.HasPermission), p => p.PermissionTypeAsString));
		}

		[Fact]
		public void ConfigurationSessionSavesTheConfiguratorsChanges()
		{
			string folder = Prepare();
			// The first run renames Ann and changes smtp, saves and pushes to the vault. The
			// second run reloads the files, shows the new name and smtp, and reports a clean
			// session.
			string output = HostRun.Run("dm-settings", folder, "name:" + Ann + "=Ann Lee", "smtp=smtp2");
			Assert.Contains("operator " + Ann + " Ann DOM\\ann\n", output);
			Assert.Contains("dirty=True\nsaved setupmode=False intended=False\npersisttodocuvault=True\nvault DocuVault settings=True\n", output);
			output = HostRun.Run("dm-settings", folder);
			Assert.Contains("operator " + Ann + " Ann Lee DOM\\ann\n", output);
			Assert.Contains("smtp=smtp2\ndirty=False\n", output);
		}

		[Theory]
		[InlineData("", "dirty=False\n")]
		[InlineData("deleteindex=TS_DM_Confidential2", "dirty=True\n")]
		[InlineData("setup=true", "dirty=False\nsaved setupmode=True intended=True\npersisttodocuvault=False\n")]
		[InlineData("smtp=x override", "dirty=True\nsaved setupmode=False intended=False\npersisttodocuvault=False\n")]
		[InlineData("light smtp=x", "dirty=True\nsaved setupmode=False intended=False\npersisttodocuvault=true persistdmsettingsxml=true\nvault localhost settings=True\n")]
		[InlineData("light setup=true", "saved setupmode=True intended=True\npersisttodocuvault=false persistdmsettingsxml=false\n")]
		public void OnlyAChangedPartMakesTheSessionDirtyAndSetupModeKeepsItOutOfTheVault(string changes, string expected)
		{
			string folder = Prepare();
			string before = Settings(folder);
			// Trim drops the trailing space left when no changes are given, and Split turns the
			// line into host arguments.
			string output = HostRun.Run(("dm-settings " + folder + " " + changes).Trim().Split(' '));
			Assert.Contains(expected, output);
			// The settings file changes exactly when some change is passed. Even "setup=true",
			// which leaves dirty False, rewrites the file.
			Assert.Equal(changes == "", Settings(folder) == before);
		}

		[Fact]
		public void ALightSessionKeepsTheOperatorsEmailAndAReopenedSessionIsClean()
		{
			string folder = Prepare();
			// After a light session ann's EmailAddress stays empty, and reopening the session
			// reports it as clean.
			HostRun.Run("dm-settings", folder, "light", "smtp=x");
			Assert.Contains("SageUserName=\"ann\" EmailAddress=\"\" FinalOwnerInbox=\"\"", Settings(folder));
			Assert.Contains("dirty=False\n", HostRun.Run("dm-settings", folder));
		}

		[Fact]
		public void CurrentUserPermissionComesFromTheSecurityUnlessPrivileged()
		{
			// The suffix adds an operator for the current Windows user. "can=" asks whether that
			// user holds a permission: Query is False before Dan is added as the current user and
			// True after, while Delete stays False. A privileged current user gets Delete as well.
			string me = "," + Environment.UserDomainName + "," + Environment.UserName + ",Me";
			string output = HostRun.Run("dm-settings", Prepare(), "can=Query", "add=" + Dan + me, "can=Query", "can=Delete");
			Assert.Contains("Query=False\nQuery=True\nDelete=False\n", output);
			output = HostRun.Run("dm-settings", Prepare(), "add=f0000000-0000-0000-0000-000000000006" + me + ",privileged", "can=Delete");
			Assert.Contains("Delete=True\n", output);
		}

		[Fact]
		public void DocumentSecurityGoesToItsAclAndBack()
		{
			string folder = Prepare();
			// Sets document 2's security for Ann, Cat as owner, and the Clerks role. Ann becomes a
			// vault role named ann, Cat a DOM\cat user entry, and Clerks the role SageRole_<id>
			// with bob as member. Reading back, Ann's ModifyAttributes and ManageDocuments come
			// out as Access,Query,Route.
			string output = HostRun.Run("dm-security", folder, folder, "document", "2",
				Ann + "=ModifyAttributes,ManageDocuments", Cat + "=ModifyAttributes,owner", Clerks + "=Redact");
			Assert.Contains("before operator " + Ann + " Ann: Access,Query\n", output);
			Assert.Contains("acl user DOM\\cat Read|SystemProperties|", output);
			Assert.Contains("acl role ann Read|SystemProperties|PropertiesRead|Delete|PropertiesWrite|Cloning|CrossDVMove\n", output);
			Assert.Contains("acl role SageRole_" + Clerks + " ", output);
			Assert.Contains("SageRole_" + Clerks + "(bob)", output);
			Assert.Contains("after operator " + Ann + " Ann: Access,Query,Route\n", output);
			Assert.Contains("after operator " + Cat + " Cat: Access,Query,Move,Delete,Route,ManageAnnotations,Security owner\n", output);
			Assert.Contains("after role " + Clerks + " Clerks: Access,Query,Route members=" + Bob + "\n", output);
			Assert.Contains("Role Name=\"ann\" Permissions=\"239\"", CypressVault.Read("DocuVault").Objects.Find(o => o.Id == 2).Security);
		}

		[Fact]
		public void SettingDocumentSecurityKeepsItsDocumentTypeRole()
		{
			string folder = Prepare();
			// Seeds a DocumentTypeSecurity role and puts it into document 2's ACL, then checks
			// that setting new security does not drop it.
			CypressVault.Update("DocuVault", d =>
			{
				d.Roles.Add(new VaultRole { Name = "TS_APInvoice", Type = (int)CypressRoleType.DocumentTypeSecurity });
				d.Objects.Find(o => o.Id == 2).Security = "<CypressSecurity><Role Name=\"TS_APInvoice\" Permissions=\"0\" /></CypressSecurity>";
				return true;
			});
			HostRun.Run("dm-security", folder, folder, "document", "2", Ann + "=ModifyAttributes");
			Assert.Contains("<Role Name=\"TS_APInvoice\"", CypressVault.Read("DocuVault").Objects.Find(o => o.Id == 2).Security);
		}

		[Theory]
		[InlineData(SecurableObjectType.Queue, DmSecurityPermissionTypes.Jump, CypressPermissions.CPT_AllowRead | CypressPermissions.CPT_AllowCrossDVMove | CypressPermissions.CPT_AllowSystemProperties | CypressPermissions.CPT_AllowPropertiesRead | CypressPermissions.CPT_AllowCloning)]
		[InlineData(SecurableObjectType.Queue, DmSecurityPermissionTypes.Move, CypressPermissions.CPT_AllowRead | CypressPermissions.CPT_AllowCrossDVMove | CypressPermissions.CPT_AllowSystemProperties | CypressPermissions.CPT_AllowPropertiesRead | CypressPermissions.CPT_AllowDelete | CypressPermissions.CPT_AllowCloning)]
		[InlineData(SecurableObjectType.DocumentType, DmSecurityPermissionTypes.ManageAnnotations, CypressPermissions.CPT_AllowRead | CypressPermissions.CPT_AllowAnnotate)]
		[InlineData(SecurableObjectType.DocumentType, DmSecurityPermissionTypes.Delete, CypressPermissions.CPT_NoPermissions)]
		public void DmPermissionsBecomeDocuVaultRights(SecurableObjectType secType, DmSecurityPermissionTypes perm, CypressPermissions expected)
		{
			// Ann and the Clerks role get the same single permission, so both resulting vault
			// roles must carry the same rights. For Delete on a DocumentType, only the Clerks role
			// remains, with no permissions. On a Queue, no role remains at all.
			SecurityItem security = new SecurityItem();
			security.SecuredOperators.Add(Ann, new OperatorSecurityItem("ann", Ann, Perms(perm)));
			security.SecuredRoles.Add(Clerks, new RoleSecurityItem("Clerks", Clerks, Perms(perm), null));
			CypressSecurity acl = DmSecurityToCypressBridge.GetCypressSecurityForDmSecurity(secType, security, Operators(Operator(Ann, "ann")), "DV");
			if (expected == CypressPermissions.CPT_NoPermissions)
				Assert.Equal(secType == SecurableObjectType.DocumentType ? 1 : 0, acl.Roles.Count);
			else
				Assert.Equal(expected, acl.Roles["ann"].CypressPermissions);
			if (acl.Roles.Count > 0)
				Assert.Equal(expected, acl.Roles["SageRole_" + Clerks].CypressPermissions);
		}

		[Fact]
		public void AnOwnerBecomesAUserWithTheOwnersRights()
		{
			SecurityItem security = new SecurityItem();
			// Ann, an owner with Jump, becomes user DOM\ann with the owner rights. Bob, an owner
			// with no permissions, gets no user entry, and no roles are produced.
			security.SecuredOperators.Add(Ann, new OperatorSecurityItem("ann", Ann, Perms(DmSecurityPermissionTypes.Jump)) { IsOwner = true });
			security.SecuredOperators.Add(Bob, new OperatorSecurityItem("bob", Bob, Perms()) { IsOwner = true });
			OperatorList ops = Operators(Operator(Ann, "ann"), Operator(Bob, "bob"));
			CypressSecurity queue = DmSecurityToCypressBridge.GetCypressSecurityForDmSecurity(SecurableObjectType.Queue, security, ops, "DV");
			Assert.Equal(CypressPermissionsHelper.GetRealCypressRoleOwnerPermissions(), queue.Users["DOM\\ann"].CypressPermissions);
			Assert.Null(queue.Users["DOM\\bob"]);
			Assert.Equal(0, queue.Roles.Count);
		}

		[Theory]
		[InlineData(SecurableObjectType.Document, CypressPermissions.View | CypressPermissions.Read | CypressPermissions.Write, "Query")]
		[InlineData(SecurableObjectType.Batch, CypressPermissions.View | CypressPermissions.RouteDocument, "Route")]
		[InlineData(SecurableObjectType.Document, CypressPermissions.View | CypressPermissions.Read, "")]
		[InlineData(SecurableObjectType.Queue, CypressPermissions.View | CypressPermissions.Read | CypressPermissions.Write | CypressPermissions.DestroyDocument, "Read,Clone,Delete")]
		[InlineData(SecurableObjectType.DocumentType, CypressPermissions.View | CypressPermissions.Read | CypressPermissions.Write, "Query")]
		public void DocuVaultRightsOfAUserBecomeDmPermissions(SecurableObjectType secType, CypressPermissions rights, string expected)
		{
			// The union is keyed by Sage id. A user entry without the Owner right never marks the
			// operator as owner.
			CypressSecurity acl = new CypressSecurity();
			acl.Users.Add("DOM\\ann", new CypressUser("DOM", "ann", rights));
			SecurityItemCollection union = CypressToDmSecurityBridge.GetSecurityUnionForCypressSecurity(secType, Operators(Operator(Ann, "ann")), acl, new CypressRoleCollection());
			Assert.Equal(expected, Granted(union[Ann]));
			Assert.False(((OperatorSecurityItem)union[Ann]).IsOwner);
		}

		[Fact]
		public void QueueRoleRightsCountOnlyWithoutExplicitRightsAndAnOwnerIsMarked()
		{
			// The vault role Clerks holds bob and cat, and the ACL grants ann View, EditPermission
			// and Owner. For documents, Ann gets only Security and is marked owner, while Bob gets
			// nothing. For a queue, Bob gets Read through the role, and privileged Cat's Read is
			// read-only.
			CypressRoleCollection rolesInDv = new CypressRoleCollection();
			CypressRole clerks = new CypressRole("Clerks", CypressRoleType.SegAccess);
			clerks.MemberList.Add("DOM\\bob", new CypressUser("DOM", "bob", CypressPermissions.View | CypressPermissions.Read));
			clerks.MemberList.Add("DOM\\cat", new CypressUser("DOM", "cat", CypressPermissions.View | CypressPermissions.Read));
			rolesInDv.Add("Clerks", clerks);
			CypressSecurity acl = new CypressSecurity();
			acl.Users.Add("DOM\\ann", new CypressUser("DOM", "ann", CypressPermissions.View | CypressPermissions.EditPermission | CypressPermissions.Owner));
			acl.Roles.Add("Clerks", new CypressRoleItem("Clerks", "DV", CypressPermissions.None));
			OperatorList ops = Operators(Operator(Ann, "ann"), Operator(Bob, "bob"), Operator(Cat, "cat", true));
			SecurityItemCollection docs = CypressToDmSecurityBridge.GetSecurityUnionForCypressSecurity(SecurableObjectType.Document, ops, acl, rolesInDv);
			Assert.Equal("Security", Granted(docs[Ann]));
			Assert.True(((OperatorSecurityItem)docs[Ann]).IsOwner);
			Assert.Equal("", Granted(docs[Bob]));

			SecurityItemCollection queue = CypressToDmSecurityBridge.GetSecurityUnionForCypressSecurity(SecurableObjectType.Queue, ops, acl, rolesInDv);
			Assert.Equal("Read", Granted(queue[Bob]));
			Assert.True(queue[Cat].Permissions[DmSecurityPermissionTypes.Read].ReadOnly);
			// Once the role itself carries View, Sequence and Read, Bob's Read is flagged as an
			// override.
			acl.Roles["Clerks"].CypressPermissions = CypressPermissions.View | CypressPermissions.Sequence | CypressPermissions.Read;
			queue = CypressToDmSecurityBridge.GetSecurityUnionForCypressSecurity(SecurableObjectType.Queue, ops, acl, rolesInDv);
			Assert.True(queue[Bob].Permissions[DmSecurityPermissionTypes.Read].IsPermOverride);
		}

		[Fact]
		public void MembersOfAPlainVaultRoleGetTheRolesRights()
		{
			string folder = Prepare();
			// A plain vault role in the Branch vault gives bob per-member rights. The ACL
			// references the role with no rights of its own, yet bob ends up with
			// Access,Query,Read.
			CypressVault.Update("Branch", d =>
			{
				VaultRole role = new VaultRole { Name = "Clerks" };
				role.Members.Add(new VaultUser { Domain = "DOM", Logon = "bob", Permissions = (int)(CypressPermissions.View | CypressPermissions.Read) });
				d.Roles.Add(role);
				return true;
			});
			CypressSecurity acl = new CypressSecurity();
			acl.Roles.Add("Clerks", new CypressRoleItem("Clerks", "Branch", CypressPermissions.None));
			SecurityItem security = CypressToDmSecurityBridge.GetDmSecurityForCypressSecurity(new SecurableDmObjectOperatorLevel(), SecurableObjectType.Queue,
				Operators(Operator(Bob, "bob")), new DocumentTypeCollection(), acl, "Branch", "server");
			Assert.Equal("Access,Query,Read", Granted(security.SecuredOperators[Bob]));
		}

		[Fact]
		public void DefaultsFillAnEmptyPermissionSetAndDependentPermissionsFollow()
		{
			Prepare();
			// Reloads the Sage roles before initialising the security set.
			SageRoleCollection roles = SageSecurityCache.GetSageRoles(true);
			SecurityItem security = new SecurityItem();
			security.SecuredOperators.Add(Ann, new OperatorSecurityItem("old", Ann, null));
			security.SecuredOperators.Add(Dan, new OperatorSecurityItem("gone", Dan, Perms(DmSecurityPermissionTypes.Query)));
			security.SecuredRoles.Add(Clerks, new RoleSecurityItem("Clerks", Clerks, null, null));
			// Ann's null permission set is filled with defaults and her name is refreshed from the
			// operator list. Privileged Cat gets the full set. Dan, who is missing from the list,
			// is removed, and the Clerks role gets the defaults.
			DmSecurityHelper.InitSecurityForSecurableObjectType(Operators(Operator(Ann, "ann"), Operator(Cat, "cat", true)), roles, null, new SecurableDmObjectOperatorLevel(), true, security);
			Assert.Equal("Access,Query", Granted(security.SecuredOperators[Ann]));
			Assert.Equal("ann", security.SecuredOperators[Ann].Name);
			Assert.Equal("Access,Query,Move,Delete,Route,ManageAnnotations,Security", Granted(security.SecuredOperators[Cat]));
			Assert.Null(security.SecuredOperators[Dan]);
			Assert.Equal("Access,Query", Granted(security.SecuredRoles[Clerks]));

			ISecurityItem ann = security.SecuredOperators[Ann];
			// After revoking Access and then granting Delete, Ann holds Access,Query,Delete.
			// Granting Create on a queue also grants Access_Batches.
			DmSecurityHelper.UpdatePermissions(ann, SecurableObjectType.Document, new PermissionItem(DmSecurityPermissionTypes.Access, false, false), security);
			DmSecurityHelper.UpdatePermissions(ann, SecurableObjectType.Document, new PermissionItem(DmSecurityPermissionTypes.Delete, true, false), security);
			Assert.Equal("Access,Query,Delete", Granted(ann));
			DmSecurityHelper.UpdatePermissions(ann, SecurableObjectType.Queue, new PermissionItem(DmSecurityPermissionTypes.Create, true, false), security);
			Assert.True(ann.Permissions[DmSecurityPermissionTypes.Access_Batches].HasPermission);
		}

		[Fact]
		public void RoleMembershipChangesReachDmSecurityTheVaultAndTheOperators()
		{
			string folder = Prepare();
			DocumentTypeCollection docTypes = new DocumentTypeCollection();
			SecurableObjects secObjects = new SecurableObjects();
			SecurityItemCollection roles = secObjects.OperatorLevelSecurity.DocSecurity.Security.SecuredRoles;
			roles.Add(Clerks, new RoleSecurityItem("Clerks", Clerks, null, null));
			// Ann is added twice, then Bob, then Ann is removed once; only Bob remains.
			DmSecurityHelper.AddSageUserToSageRoleInDmSecurity(Ann, Clerks, docTypes, secObjects);
			DmSecurityHelper.AddSageUserToSageRoleInDmSecurity(Ann, Clerks, docTypes, secObjects);
			DmSecurityHelper.AddSageUserToSageRoleInDmSecurity(Bob, Clerks, docTypes, secObjects);
			DmSecurityHelper.RemoveSageUserFromSageRoleInDmSecurity(Ann, Clerks, docTypes, secObjects);
			Assert.Equal(new[] { Bob }, System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(System.Linq.Enumerable.Cast<RoleMember>(((RoleSecurityItem)roles[Clerks]).RoleMembers), m => m.SageId)));

			// The vault role starts with no members, and EnsureRolesExistInDvForCypressSecurity
			// fills it, so bob becomes its first member.
			CypressVault.Update("DocuVault", d => { d.Roles.Add(new VaultRole { Name = "SageRole_" + Clerks }); return true; });
			CypressSecurity acl = new CypressSecurity();
			acl.Roles.Add("SageRole_" + Clerks, new CypressRoleItem("SageRole_" + Clerks, "DocuVault"));
			DmSecurityHelper.EnsureRolesExistInDvForCypressSecurity("DocuVault", "server", acl);
			Assert.Equal("bob", CypressVault.Read("DocuVault").Roles.Find(r => r.Name == "SageRole_" + Clerks).Members[0].Logon);

			// Creates the DM Task Operators role containing ann. Syncing with the DM Operators
			// role then removes Ann, refreshes Bob's logon from "old" to "bob", and adds Cat as
			// privileged. The task role loses Ann and gains Cat.
			SecurityUpgradeHelper.AddDmTaskOperatorsRole(Operators(Operator(Ann, "ann")));
			SageRole taskOps = SageSecurityCache.GetSageRoles(true).FindRoleByRoleName("DM Task Operators");
			SageRole dmUsers = new SageRole("DM Operators", "", true, false);
			SageUserCollection users = SageSecurityCache.GetAllSageUsers(true);
			dmUsers.Members.Add(Bob, users[Bob]);
			dmUsers.Members.Add(Cat, users[Cat]);
			OperatorList ops = Operators(Operator(Ann, "ann"), Operator(Bob, "old"));
			DmSecurityHelper.UpdateDmOperatorsBasedOnDmUsersSageRole(ops, dmUsers, taskOps);
			Assert.Null(ops[Ann]);
			Assert.Equal("bob", ops[Bob].LogonId);
			Assert.True(ops[Cat].IsPrivileged);
			taskOps = SageSecurityCache.GetSageRoles(true).FindRoleByRoleName("DM Task Operators");
			Assert.False(taskOps.Members.Contains(Ann));
			Assert.True(taskOps.Members.Contains(Cat));
		}

		/// <summary>Runs dm-upgrade in its own Mono process (it takes over half a minute), with the folder as the DM service folder.</summary>
		private static string Upgrade(string folder, string vault)
		{
			// The upgrade runs BackEndHost.exe under mono in the test binaries' folder, passing
			// the folder twice and then the vault name.
			ProcessStartInfo start = new ProcessStartInfo("mono", "BackEndHost.exe dm-upgrade " + folder + " " + folder + " " + vault)
			{
				WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
				UseShellExecute = false,
				RedirectStandardOutput = true
			};
			// DM_SERVICE_FOLDER points the child process at the copy, and DM_DOCUVAULT_NAME is
			// removed so the child does not inherit it.
			start.EnvironmentVariables["DM_SERVICE_FOLDER"] = folder;
			start.EnvironmentVariables.Remove("DM_DOCUVAULT_NAME");
			using (Process process = Process.Start(start))
			{
				// Standard output is read to the end before WaitForExit, so a full pipe buffer
				// cannot block the child.
				string output = process.StandardOutput.ReadToEnd();
				process.WaitForExit();
				return output;
			}
		}

		[Fact]
		public void SecurityUpgradeMovesTheNamedVaultAndTheSettingsToSageRoles()
		{
			string folder = Prepare();
			// Renaming the vault file makes Branch the only named vault in the folder, which the
			// upgrade then targets.
			File.Move(Path.Combine(folder, "DocuVault.vault.xml"), Path.Combine(folder, "Branch.vault.xml"));
			string output = Upgrade(folder, "Branch");
			Assert.Contains("- Creating Cypress roles for doc types.\n", output);
			// Captures the generated SageRole_ name of the "{0} Record Resource Users" role (the
			// braces are literal in the output) for use in later checks.
			string conf1 = Regex.Match(output, @"sage role \{0\} Record Resource Users (SageRole_\S+) members=ann\n").Groups[1].Value;
			Assert.NotEqual("", conf1);
			Assert.Contains("sage role DM Operators ", output);
			Assert.Contains("vault role " + conf1 + " members=ann\n", output);
			Assert.Contains("vault role TS_APInvoice members=ann,bob,cat\n", output);
			Assert.DoesNotContain("vault role Confidential1 ", output);
			Assert.DoesNotContain("vault role DMDocUser ", output);
			Assert.Contains("vault queues=AP indexes=CP_DM_TYPE,TS_DM_Title\n", output);
			Assert.Contains("document 1 acl=<CypressSecurity><Role Name=\"" + conf1 + "\" Permissions=\"1535\" /></CypressSecurity> indexes=CP_DM_TYPE=AP Invoice,TS_DM_Title=Invoice 1\n", output);
			Assert.Contains("document 2 acl=<CypressSecurity><Role Name=\"TS_APInvoice\" Permissions=\"0\" /></CypressSecurity>", output);
			Assert.Contains("saved upgraded=True setupmode=False\n", output);
			// The DocuVault vault, whose file was renamed away, ends up with no roles. The
			// settings lose their Confidential entries and gain Ann as a Sage role member.
			Assert.Empty(CypressVault.Read("DocuVault").Roles);
			string settings = Settings(folder);
			Assert.DoesNotContain("Confidential", settings);
			Assert.Contains("<Member SageUserId=\"" + Ann + "\"", settings);
		}
	}
}
