using System;
using Sage.Diagnostics;
using Sage.IO;
using Sage.Messaging;
using Sage.MINOVIO.CypressDVAAdapters;
using Sage.MINOVIO.DMCommon;
using Sage.MINOVIO.DMItemLists;
using Sage.MINOVIO.DMItems;
using Sage.Xml;

namespace Sage.MINOVIO.DMBusiness
{
	/// <summary>
	/// Interface to the ACL Manager for setting the security for documents in the form of ACL's.
	/// </summary>
	public static class DMDocumentSecurity
	{
		#region public methods

		/// <summary>
		/// When an attempt is made to change the doc type of a document or when a document is created without explicit security,
		///  the document needs to be secured via doc type security.
		/// If the doc type specified is not already the only role in the doc's Document Acl, this method will add or modify
		///  the doc type role as the only role/ACE for the Document Acl. In that case it will clear explicit doc security, i.e.
		///  it will set all of the other "Document Roles" to be outside of the Document Acl.
		/// </summary>
		/// <param name="docId">The document for which doc type security is being set</param>
		/// <param name="docTypeId">The doc type to be added as a doc type role to the document's ACL</param>
		/// <param name="dvName">The docuVault location of the doc</param>
		/// <param name="docTypes">The list of all the doc type objects defined in the Accounting server's Cabinet-Key ACL</param>
		/// <param name="forceSet">Causes the security to be set regardless of whether the doc is already securd via doc type</param>
		/// <param name="bClearDocSecurity">If true, then all of the other "Document Roles" are made outside of the Document Acl,
		///  i.e. doc security is cleared</param>
		public static void SetDocTypeSecurity(CypressDocId docId, string docTypeId, string dvName,
			DocumentTypeCollection docTypes, bool forceSet, bool bClearDocSecurity)
		{
			ArgumentValidator.ValidateNonNullReference(docId, "docId", "DMDocumentSecurity.SetDocTypeSecurity");
			ArgumentValidator.ValidateNonEmptyString(docTypeId, "docTypeId", "DMDocumentSecurity.SetDocTypeSecurity");
			ArgumentValidator.ValidateNonEmptyString(dvName, "dvName", "DMDocumentSecurity.SetDocTypeSecurity");
			ArgumentValidator.ValidateNonNullReference(docTypes, "docTypes", "DMDocumentSecurity.SetDocTypeSecurity");

			CypressSecurity cypSec = GetDocSecurityViaMessage(docId);
			int nDocTypeRolesRemoved = RemoveDocTypeRolesFromSecurityObject(docTypes, cypSec);

			// Doc type roles were already stripped from cypSec above. Security is only written
			// when forced, when no roles remain, or when at least one doc type role was removed. A
			// doc holding only explicit roles is left unchanged unless forceSet is true.
			if (forceSet || cypSec.Roles.Count == 0 || nDocTypeRolesRemoved > 0)
			{
				if (forceSet)
				{
					// Forcing also drops the remaining explicit roles, so the new doc type role is
					// the only one sent.
					cypSec.Roles.Clear();
				}
				CypressRoleItem roleItem = new CypressRoleItem(docTypeId, dvName);
				cypSec.Roles.Add(roleItem.Name, roleItem);
				// Passes false for bRemoveDocTypeRole, so no DocType parameter goes into the
				// message.
				SetDocSecurityViaMessage(docId, cypSec, docTypeId, false, bClearDocSecurity);
			}
		}

		/// <summary>
		/// Asks the object manager if a doc is secured via a doc type role.
		/// </summary>
		/// <param name="docId">The document to check for doc type security</param>
		/// <param name="docTypeId">The doc type to be added as a doc type role to the document's ACL</param>
		/// <returns>true if the docTypeId is an element of the roles for the doc</returns>
		public static bool IsDocumentSecuredViaDocTypeSecurity(CypressDocId docId, string docTypeId)
		{
			ArgumentValidator.ValidateNonNullReference(docId, "docId", "DMDocumentSecurity.IsDocumentSecuredViaDocTypeSecurity");
			ArgumentValidator.ValidateNonEmptyString(docTypeId, "docTypeId", "DMDocumentSecurity.IsDocumentSecuredViaDocTypeSecurity");

			CypressSecurity cypSec = GetDocSecurityViaMessage(docId);
			// Matches by role name only, so this is true even when other roles sit beside the doc
			// type role.
			return cypSec.Roles.Contains(docTypeId);
		}

		/// <summary>
		/// Sets the security explicitly via the ACL Manager.  Removes any doctype roles from the
		/// security object first.
		/// </summary>
		/// <param name="docId">The document for which security is being set</param>
		/// <param name="docTypes">The list of all the doc type objects defined in the Accounting server's Cabinet-Key ACL</param>
		/// <param name="cypSec">The security structure</param>
		/// <param name="docTypeId">The doc type of the document for which security is being set</param>
		/// <param name="bRemoveDocTypeRole">If true, then the doc type role is removed as part of setting explicit security</param>
		public static void SetDocSecurity(CypressDocId docId, DocumentTypeCollection docTypes, CypressSecurity cypSec,
			string docTypeId, bool bRemoveDocTypeRole)
		{
			ArgumentValidator.ValidateNonNullReference(docId, "docId", "DMDocumentSecurity.SetDocSecurity");
			ArgumentValidator.ValidateNonNullReference(docTypes, "docTypes", "DMDocumentSecurity.SetDocSecurity");
			ArgumentValidator.ValidateNonNullReference(cypSec, "cypSec", "DMDocumentSecurity.SetDocSecurity");

			// Mutates the caller's cypSec: its doc type roles are gone after this call, even if
			// sending the message fails.
			RemoveDocTypeRolesFromSecurityObject(docTypes, cypSec);
			// Doc security is never cleared on this path; only SetDocTypeSecurity can request
			// that.
			SetDocSecurityViaMessage(docId, cypSec, docTypeId, bRemoveDocTypeRole, false);
		}

		#region SetDocSecurityViaMessage/GetDocSecurityViaMessage methods

		/// <summary>
		/// Gets the CypressSecurity object for a document from the Accounting Server.
		/// </summary>
		/// <param name="docId">The document for which to retrieve the security</param>
		/// <returns>A CypressSecurity object for the document</returns>
		public static CypressSecurity GetDocSecurityViaMessage(CypressDocId docId)
		{
			ArgumentValidator.ValidateNonNullReference(docId, "docId", "DMDocumentSecurity.GetDocSecurityViaMessage");

			MessageTypeDescriptor message = new MessageTypeDescriptor("DVAUpdate");
			message["MethodName"] = "GetDocSecurity";
			// The doc id XML is escaped because it travels as a value inside the message XML.
			message["CypressDocId"] = XmlStringEscape.Escape(docId.ToXml());

			message["IsDemoMode"] = ClientLocator.IsDemoMode.ToString();

			string reply = string.Empty;
			// The client is disposed even if UpdateDocuVault throws, and the reply is only parsed
			// after a call that returned.
			DVUpdaterClient client = DVUpdaterClient.GetConfiguredInstance();
			try
			{
				reply = client.UpdateDocuVault(message.Xml, null);
			}
			finally
			{
				if (client != null)
				{
					client.Dispose();
				}
			}

			MessageResponseCollection responseCol = new MessageResponseCollection(reply);
			// Error responses become exceptions here, before any success response is looked for.
			responseCol.ThrowExceptionIfErrorExists();
			ISuccessResponse response = responseCol.Successes.Find("CypressSecurity");
			// Only the first return parameter is read. A reply with no CypressSecurity success or
			// no parameters throws, so callers never get null.
			if (response != null && response.ReturnParams != null && response.ReturnParams.Count > 0)
			{
				string cypSecString = XmlStringEscape.UnEscape(response.ReturnParams.Item(0).Value);
				CypressSecurity cypSec = new CypressSecurity(cypSecString);
				return cypSec;
			}
			else
			{
				throw new DMBaseException(StringResources.msgDvaMessageTargetReturnedNoResults);
			}
		}

		/// <summary>
		/// Send a message to the Accounting Server to have it set the docuVault security for a doc.
		/// </summary>
		/// <param name="docId">The document for which to set the security</param>
		/// <param name="cypSec">The CypressSecurity object to be associated with the doc</param>
		/// <param name="docTypeId">The document's doc type</param>
		/// <param name="bRemoveDocTypeRole">Whether to remove the doc type role from the document's ACL</param>
		/// <param name="bClearDocSecurity">Whether to clear the document's doc security when securing the doc via doc type security</param>
		public static void SetDocSecurityViaMessage(CypressDocId docId, CypressSecurity cypSec,
			string docTypeId, bool bRemoveDocTypeRole, bool bClearDocSecurity)
		{
			ArgumentValidator.ValidateNonNullReference(docId, "docId", "DMDocumentSecurity.SendSetDocSecurityMessage");
			ArgumentValidator.ValidateNonNullReference(cypSec, "cypSec", "DMDocumentSecurity.SendSetDocSecurityMessage");

			MessageTypeDescriptor message = new MessageTypeDescriptor("DVAUpdate");
			message["MethodName"] = "SetDocSecurity";
			message["CypressDocId"] = XmlStringEscape.Escape(docId.ToXml());
			if (bRemoveDocTypeRole)
			{
				// DocType is only sent when the doc type role is to be removed; otherwise the
				// parameter is absent.
				message["DocType"] = docTypeId;
			}
			if (bClearDocSecurity)
			{
				// ClearDocSecurity is added only when true and is omitted otherwise, never sent as
				// "false".
				message["ClearDocSecurity"] = "true";
			}

			message["CypressSecurity"] = XmlStringEscape.Escape(cypSec.ToXml());
			message["IsDemoMode"] = ClientLocator.IsDemoMode.ToString();

			string reply = string.Empty;
			DVUpdaterClient client = DVUpdaterClient.GetConfiguredInstance();
			try
			{
				reply = client.UpdateDocuVault(message.Xml, null);
			}
			finally
			{
				if (client != null)
				{
					client.Dispose();
				}
			}

			MessageResponseCollection responseCol = new MessageResponseCollection(reply);
			// Nothing is returned; a failure reply surfaces only as the exception thrown here.
			responseCol.ThrowExceptionIfErrorExists();
		}

		#endregion SetDocSecurityViaMessage/GetDocSecurityViaMessage

		#endregion public methods

		#region implementation methods

		/// <summary>
		/// Removes the DocType roles specifiec in the DocumentTypeCollection from CypressSecurity object
		///  pointed to by the cypSec argument
		/// </summary>
		/// <param name="docTypes">The DocumentTypeCollection holding the doc types to remove</param>
		/// <param name="cypSec">The CypressSecurity object whose roles are to have doctype roles removed</param>
		/// <returns>The number of roles that were removed</returns>
		private static int RemoveDocTypeRolesFromSecurityObject(DocumentTypeCollection docTypes, CypressSecurity cypSec)
		{
			// Names are collected first so the Roles collection is not modified while it is being
			// enumerated.
			System.Collections.Generic.List<string> rolesToRemove = new System.Collections.Generic.List<string>();
			foreach (CypressRoleItem role in cypSec.Roles)
			{
				if (docTypes.Contains(role.Name))
				{
					rolesToRemove.Add(role.Name);
				}
			}
			foreach (string roleName in rolesToRemove)
			{
				cypSec.Roles.Remove(roleName);
			}
			// SetDocTypeSecurity treats any nonzero count as the doc having been secured via doc
			// type.
			return rolesToRemove.Count;
		}
		#endregion implementation methods
	}
}
