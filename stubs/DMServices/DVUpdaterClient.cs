// Stand-in for the DV-update service and its client (Sage.Messaging.DVUpdaterClient): it carries out "DVAUpdate" messages
// on the global vault (Locator.DocuVaultName) of the DocuVault stand-in. MethodName: GetDocSecurity, SetDocSecurity,
// RouteDocument, SetWorkflowIndexes and LogMessage (argument: <Indexes><Index Name Value/>...</Indexes>), DoesLinkedDocExist.
// It answers with the Sage.Messaging response XML.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using Sage.MINOVIO.CypressDVAAdapters;
using Sage.MINOVIO.DMCommon;
using Sage.Xml;
using Stubs.DocuVault;

namespace Sage.Messaging
{
	public class DVUpdaterClient : IDisposable
	{
		public static DVUpdaterClient GetConfiguredInstance()
		{
			return new DVUpdaterClient();
		}

		public string UpdateDocuVault(string mtdXml, object argument)
		{
			MessageTypeDescriptorReader mtd = new MessageTypeDescriptorReader(mtdXml);
			try
			{
				if (mtd.MessageId != "DVAUpdate")
					throw new ArgumentException("The DV updater handles DVAUpdate messages, not " + mtd.MessageId + ".");
				return CypressVault.Update(Locator.DocuVaultName, d => Carry(d, mtd, argument as string));
			}
			catch (Exception e)
			{
				return new ErrorResponse(mtd.MessageId, e).Xml;
			}
		}

		public void Dispose()
		{
			// each message opens and closes the vault itself
		}

		private static string Carry(VaultData vault, MessageTypeDescriptorReader mtd, string argument)
		{
			string method = mtd["MethodName"];
			switch (method)
			{
				case "GetDocSecurity":
					return new SuccessResponse("CypressSecurity", XmlStringEscape.Escape(new CypressSecurity(Doc(vault, mtd).Security).ToXml())).Xml;
				case "SetDocSecurity":
				{
					VaultObject doc = Doc(vault, mtd);
					CypressSecurity acl = new CypressSecurity(XmlStringEscape.UnEscape(mtd["CypressSecurity"]));
					foreach (CypressRoleItem role in new CypressSecurity(doc.Security).Roles)	// the document's type roles stay
						if (!acl.Roles.Contains(role.Name) && vault.Roles.Exists(r => r.Name == role.Name && r.Type == (int)CypressRoleType.DocumentTypeSecurity))
							acl.Roles.Add(role.Name, role);
					if (mtd["DocType"] != null)
						acl.Roles.Remove(mtd["DocType"]);
					if (mtd["ClearDocSecurity"] == "true")
						foreach (CypressUser user in new CypressSecurity(acl.ToXml()).Users)
							acl.Users.Remove(user.FullName);
					doc.Security = acl.ToXml();
					break;
				}
				case "RouteDocument":
				{
					VaultObject doc = Doc(vault, mtd);
					if (mtd["UpdateRecipIdx"] == "true" || mtd["UpdateRecipIdx"] == "True")
						SetIndex(doc, "TS_DM_RecipientId", mtd["RecipientId"]);
					vault.Log.Add("Routed " + doc.Id.ToString(CultureInfo.InvariantCulture) + " to " + mtd["RecipientId"] + " in " + mtd["InboxName"]);
					break;
				}
				case "SetWorkflowIndexes":
				{
					VaultObject doc = Doc(vault, mtd);
					XmlDocument indexes = new XmlDocument();
					indexes.LoadXml(argument);
					HashSet<string> set = new HashSet<string>(StringComparer.OrdinalIgnoreCase);	// a name given again adds a value
					foreach (XmlElement idx in indexes.DocumentElement.SelectNodes("Index"))
						if (set.Add(idx.GetAttribute("Name")))
							SetIndex(doc, idx.GetAttribute("Name"), idx.GetAttribute("Value"));
						else
							doc.Indexes.Add(new VaultIndex { Name = idx.GetAttribute("Name"), Value = idx.GetAttribute("Value") });
					break;
				}
				case "LogMessage":
				{
					string entry = mtd["LogType"] + " " + mtd["DMDocId"] + " by " + XmlStringEscape.UnEscape(mtd["LogonId"]) + " (" + XmlStringEscape.UnEscape(mtd["TimberlineUser"]) + ")";
					XmlDocument indexes = new XmlDocument();
					indexes.LoadXml(argument);
					foreach (XmlElement idx in indexes.DocumentElement.SelectNodes("Index"))
						entry += " " + idx.GetAttribute("Name") + "=" + idx.GetAttribute("Value");
					vault.Log.Add(entry);
					break;
				}
				case "DoesLinkedDocExist":
				{
					string vendor = XmlStringEscape.UnEscape(mtd["Vendor"]), invoice = XmlStringEscape.UnEscape(mtd["Invoice"]);
					bool exists = vault.Objects.Exists(o => Index(o, DMIndexNames.APVendor) == vendor && Index(o, DMIndexNames.APInvoice) == invoice
						&& CypressTypeConverter.GetBooleanFromCypressBoolean(Index(o, "TS_DM_Linked")) && Index(o, "TS_DM_DocID") == mtd["DMDocId"]);
					return new SuccessResponse("LinkedDocExists", exists ? "true" : "false").Xml;
				}
				default:
					throw new ArgumentException("Unknown DVAUpdate method " + method + ".");
			}
			return new SuccessResponse(method).Xml;
		}

		private static VaultObject Doc(VaultData vault, MessageTypeDescriptorReader mtd)
		{
			CypressDocId id = CypressDocId.FromXml(XmlStringEscape.UnEscape(mtd["CypressDocId"]));
			VaultObject doc = vault.Find(id.Id, id.Type == CypressDocType.Batch);
			if (doc == null && id.Type != CypressDocType.Batch)
				doc = vault.Find(id.Id, true);	// a scanned batch is one of the vault's documents to the service (the scan client names it so)
			if (doc == null)
				throw new ArgumentException(id.Type + " " + id.Id + " is not in the vault.");
			return doc;
		}

		private static string Index(VaultObject doc, string name)
		{
			VaultIndex idx = doc.Indexes.Find(i => String.Equals(i.Name, name, StringComparison.OrdinalIgnoreCase));
			return idx == null ? null : idx.Value;
		}

		private static void SetIndex(VaultObject doc, string name, string value)
		{
			doc.Indexes.RemoveAll(i => String.Equals(i.Name, name, StringComparison.OrdinalIgnoreCase));
			doc.Indexes.Add(new VaultIndex { Name = name, Value = value });
		}
	}
}
