/*
 * Builds "DVAUpdate" message descriptors for two DocuVault requests and passes them to Send. Send
 * opens a configured updater client for each call, wraps its reply in a response collection and
 * throws if that reply holds an error, so callers only ever see successes. The linked-document
 * check reads the first return parameter of the "LinkedDocExists" success. The log request sends
 * the document's indexes as a separate XML string argument.
 */
using System;
using System.Globalization;
using System.Security;
using System.Text;
using Sage.Messaging;
using Sage.Xml;

namespace Sage.MINOVIO.DMCommon
{
	/// <summary>DocuVault requests DM clients send through the DV-update service ("DVAUpdate" messages).</summary>
	public static class DvaMessageHelper
	{
		/// <summary>Whether the document <paramref name="dmDocId"/> names is linked to this vendor's invoice.</summary>
		public static bool DoesLinkedDocExistForVendorAndInvoice(string dmDocId, string vendorId, string invoiceId)
		{
			MessageTypeDescriptor message = new MessageTypeDescriptor("DVAUpdate");
			message["MethodName"] = "DoesLinkedDocExist";
			message["DMDocId"] = dmDocId;
			// Vendor and invoice are escaped before they go into the descriptor, while the
			// document id and, in the log request, the log type go in as given.
			message["Vendor"] = XmlStringEscape.Escape(vendorId);
			message["Invoice"] = XmlStringEscape.Escape(invoiceId);
			ISuccessResponse response = Send(message.Xml, null).Successes.Find("LinkedDocExists");
			// Gives false unless a "LinkedDocExists" success came back with at least one return
			// parameter whose value is exactly lowercase "true"; "True" gives false.
			return response != null && response.ReturnParams.Count > 0 && response.ReturnParams.Item(0).Value == "true";
		}

		/// <summary>Records an event ("DocDisassociated", "DocDeleted") with the user and the document's indexes in the vault's log.</summary>
		public static void LogMessageToDV(string logType, string logonId, string timberlineUserName, DMIndexesCollection idxs)
		{
			MessageTypeDescriptor message = new MessageTypeDescriptor("DVAUpdate");
			message["MethodName"] = "LogMessage";
			message["LogType"] = logType;
			message["LogonId"] = XmlStringEscape.Escape(logonId);
			message["TimberlineUser"] = XmlStringEscape.Escape(timberlineUserName);
			// With a null index collection the document id is sent as an empty string and the
			// argument is just "<Indexes></Indexes>".
			object docId = idxs == null ? null : idxs.GetSingleValue("TS_DM_DocID");
			message["DMDocId"] = docId == null ? "" : docId.ToString();
			StringBuilder indexes = new StringBuilder("<Indexes>");
			if (idxs != null)
				foreach (string name in idxs.Keys)
					foreach (object value in (DMIndexValuesCollection)idxs[name])
						indexes.Append("<Index Name=\"" + SecurityElement.Escape(name) + "\" Value=\"" + SecurityElement.Escape(Convert.ToString(value, CultureInfo.InvariantCulture)) + "\"/>");
			Send(message.Xml, indexes.Append("</Indexes>").ToString());
		}

		private static MessageResponseCollection Send(string xml, object arg)
		{
			using (DVUpdaterClient client = DVUpdaterClient.GetConfiguredInstance())
			{
				MessageResponseCollection responses = new MessageResponseCollection(client.UpdateDocuVault(xml, arg));
				responses.ThrowExceptionIfErrorExists();
				return responses;
			}
		}
	}
}
