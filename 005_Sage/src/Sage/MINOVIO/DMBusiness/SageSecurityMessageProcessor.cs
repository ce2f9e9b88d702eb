using System;
using System.Collections;
using System.Xml;
using Sage.MINOVIO.DMCommon;
using Sage.MINOVIO.DMSecurityManager;
using Sage.Messaging;
using Sage.Diagnostics;
using Sage.Xml;

namespace Sage.MINOVIO.DMBusiness
{
	/// <summary>
	/// SageSecurityMessageProcessor.
	/// </summary>
	internal class SageSecurityMessageProcessor : IMessageQProcessor
	{
		/// <summary>
		/// Owns the queued messages. Every read and removal goes through it with the source name
		/// "SageSecurity", which has to stay equal to MessageSource.
		/// </summary>
		private TSMessageQueueManager _msgQMgr;

    #region Constructor

    // prevent the client from using the default constructor
    private SageSecurityMessageProcessor()
    {
    }

		/// <summary>
    /// Constructor to accept the TSMessageQueueManager parameter.
		/// </summary>
    public SageSecurityMessageProcessor(TSMessageQueueManager msgQMgr)
    {
			_msgQMgr = msgQMgr;
    }
    #endregion

    #region ClientInterface
		/// <summary>
		/// </summary>
    public string MessageSource
    {
			get
			{
				return "SageSecurity";
			}
    }

		/// <summary>
		/// </summary>
    public bool IsCriticalMessageSource
    {
			get
			{
				return true;
			}
    }

		/// <summary>
		/// </summary>
		public void ProcessMessages()
		{
			VerboseTrace.WriteLine((object)null, "In SageSecurityMessageProcessor::ProcessMessages");
			SortedList msgQ = _msgQMgr.GetQueue(this.MessageSource);
			// Normalizing first collapses several pending changes to the same user or role into
			// one entry, so only merged messages are sent below.
			this.NormalizeQ(msgQ);
			// Loops over a copy, so the loop stays valid if msgQ changes as messages are removed.
			foreach(DictionaryEntry entry in new SortedList(msgQ))
			{
				// The item is fetched again by key rather than read from the entry value, so what
				// is sent is what the queue manager holds after NormalizeQ.
				MessageQueueItem qItem = _msgQMgr.GetMessage(entry.Key, "SageSecurity");
				if (qItem.MessageSource == "SageSecurity" && 
					qItem.QueueReason == "ServicesNA")
				{
          // update Sage HR or Sage ID with group/user changes or deletes
					using (SageSecurityIntegratorClient sageSecurityIntegratorClient = SageSecurityIntegratorClient.GetConfiguredInstance())
					{
						// A message is removed only when the sync reports no errors; otherwise it
						// stays queued for a later call. Messages from other sources or with other
						// reasons are left alone.
						if (new MessageResponseCollection(sageSecurityIntegratorClient.SynchWithSageSecurity(qItem.MsgXml)).ErrorCount == 0)
							_msgQMgr.RemoveMessage(entry.Key, "SageSecurity");
					}
				}
			} 
		}
		#endregion

    #region Helpers
		/// <summary>
		/// This method will normalize the message queue by processing all the sage security
		/// new and modification messages.
		/// Please note that any updates in this method should work in conjunction with the
		/// message processors in DM and Sage Security, if you are updating this method
		/// update in all the places listed here.
		/// DM 
		/// Sage Security
		/// Sage HR Entity models
		/// Sage ID implementation?
		/// </summary>
		/// <param name="msgQ"></param>
		private void NormalizeQ(SortedList msgQ)
		{
			Hashtable normalizedMessageQ = GetNormalizedMessageQ(msgQ);
			MessageProcessorHelper.UpdateRealQBasedOnNormalizedQ("SageSecurity", 
				_msgQMgr, normalizedMessageQ, msgQ);
		}

		/// <summary>
		/// </summary>
		/// <param name="msgQ"></param>
		/// <returns></returns>
		private Hashtable GetNormalizedMessageQ(SortedList msgQ)
		{
			// Builds a table with at most one message per Sage user (matched by SageId) or role
			// (matched by RoleId). It is keyed by the queue key of the latest message for that
			// user or role. Messages that are not SageSecurity/ServicesNA are not added.
			Hashtable normalizedMessageQ = new Hashtable();
			foreach (DictionaryEntry qEntry in msgQ)
			{
				MessageQueueItem qItem = _msgQMgr.GetMessage(qEntry.Key, "SageSecurity");
				MessageTypeDescriptorReader msgRdr = new MessageTypeDescriptorReader(qItem.MsgXml);
      
				if (IsMessageForSageSecurityAndServicesNA(qItem))
				{
					SageUserIdentity userIdentityNew = GetSageUserIdentityFromMessage(msgRdr);
					SageRole sageRoleNew = GetSageRoleFromMessage(msgRdr);
        
					string oldKeyFoundForNewUserMessage = String.Empty;
					MessageQueueItem newItemFoundForNewUserMessage = null;

					foreach (object key in normalizedMessageQ.Keys)
					{
						MessageQueueItem itemInN = normalizedMessageQ[key] as MessageQueueItem;
						if (itemInN != null)
						{
							MessageTypeDescriptorReader msgRdr2 = new MessageTypeDescriptorReader(itemInN.MsgXml);
							SageUserIdentity userIdentityOld = GetSageUserIdentityFromMessage(msgRdr2);
							SageRole sageRoleOld = GetSageRoleFromMessage(msgRdr2);

							if ((userIdentityNew != null && userIdentityOld != null && userIdentityNew.SageId == userIdentityOld.SageId) ||
								(sageRoleNew != null && sageRoleOld != null && sageRoleNew.RoleId == sageRoleOld.RoleId))
							{
								// The merged item takes the New values from this later message and
								// the Old values from the earlier one. So renaming A to B and then
								// B to C leaves a single A to C change.
								newItemFoundForNewUserMessage = 
									GetUpdatedMessageQItemFromXml(msgRdr.Xml, sageRoleNew, userIdentityNew, userIdentityOld);
								oldKeyFoundForNewUserMessage = key.ToString();
								break;
							}
						}
					}
					if (!String.IsNullOrEmpty(oldKeyFoundForNewUserMessage))
					{
						// The earlier entry is dropped and the merged one is stored under the
						// later key.
						if (oldKeyFoundForNewUserMessage != qEntry.Key.ToString())
						{
							// remove the message from the queue
							normalizedMessageQ.Remove(oldKeyFoundForNewUserMessage);
							// add the new message to the queue
							normalizedMessageQ[qEntry.Key.ToString()] = newItemFoundForNewUserMessage;
						}
					}
					else
					{
						// its a new message..
						normalizedMessageQ[qEntry.Key.ToString()] = qItem;
					}
				}
			}
			return normalizedMessageQ;
		}

    /// <summary>
    /// Returns a new <see cref="MessageQueueItem"/> instance with the message XML
    /// made in memory. This is used when we get an update from X3 before our own pending
    /// update makes it to the server. We need to update the message based on X3's update
    /// and make up a new queue item for our own message.
    /// </summary>
    /// <param name="msgXml">The original message XML.</param>
    /// <param name="sageRole">The <see cref="SageRole"/> instance from X3's message.</param>
    /// <param name="userIdentNew">The <see cref="SageUserIdentity"/> instance from X3's message.</param>
    /// <param name="userIdentOld">The <see cref="SageUserIdentity"/> instance from DM's own (pending) message.</param>
    /// <returns>A new <see cref="MessageQueueItem"/> instance.</returns>
		private static MessageQueueItem GetUpdatedMessageQItemFromXml(string msgXml, SageRole sageRole, 
			SageUserIdentity userIdentNew, SageUserIdentity userIdentOld)
		{
			MessageTypeDescriptor mtd = new MessageTypeDescriptor();
			mtd.Xml = msgXml;
			if (DMMessageHelper.IsSecurityMessageForRole(mtd["TargetId"]))
			{
				// The role XML is escaped because it is stored as a value inside the message XML.
				mtd["SageRole"] = XmlStringEscape.Escape(sageRole.ToXml());
			}
			else if (DMMessageHelper.IsSecurityMessageForUser(mtd["TargetId"]))
			{
				mtd["NewLogonId"] = userIdentNew.NewLogonId;
				mtd["NewDomain"] = userIdentNew.NewDomain;
				mtd["NewSageUserName"] = userIdentNew.NewSageUserName;
				mtd["OldLogonId"] = userIdentOld.OldLogonId;
				mtd["OldDomain"] = userIdentOld.OldDomain;
				mtd["OldSageUserName"] = userIdentOld.OldSageUserName;
			}
			// Only MsgXml is set on the returned item.
			MessageQueueItem qItemNew = new MessageQueueItem();
			qItemNew.MsgXml = mtd.Xml;

			return qItemNew;
		}
    #endregion Helpers

    #region SageEntity Helpers
    /// <summary>
    /// Method that creates a SageUserIdentity object from the X3's message queue.
    /// </summary>
    /// <param name="reader">A reference to the message reader of the message queue.</param>
    /// <returns><see cref="SageUserIdentity"/>SageUserIdentity object.</returns>
    private static SageUserIdentity GetSageUserIdentityFromMessage(MessageTypeDescriptorReader reader)
    {
      SageUserIdentity sageUserIdentity = null;
      if (DMMessageHelper.IsSecurityMessageForUser(reader["TargetId"]))
      {
        sageUserIdentity = new SageUserIdentity(reader);
      }
      return sageUserIdentity;
    }

    /// <summary>
    /// Method that creates a SageRole object from the X3's message queue.
    /// </summary>
    /// <param name="reader">A reference to the message reader of the message queue.</param>
    /// <returns><see cref="SageRole"/>SageRole object</returns>
    private static SageRole GetSageRoleFromMessage(MessageTypeDescriptorReader reader)
    {
      SageRole sageRole = null;
      if (DMMessageHelper.IsSecurityMessageForRole(reader["TargetId"]))
      {
        sageRole = DMSecurityManager.SecurityManager.GetSageRoleFromMtdReader(reader);  
      }
			return sageRole;
    }
    #endregion

		/// <summary>
		/// This method checks whether the qItem is a security message that is added in Sage Security and has
		/// the queue repository as ServicesNA
		/// </summary>
		/// <param name="qItem"></param>
		/// <returns></returns>
		private static bool IsMessageForSageSecurityAndServicesNA(MessageQueueItem qItem)
		{
			return qItem.QueueReason == "ServicesNA" &&
				qItem.MessageSource == "SageSecurity";
		}

		/// <summary>
		/// </summary>
		/// <param name="mb"></param>
		/// <param name="entry"></param>
		/// <param name="qdXmlTypeDescriptor"></param>
		private void SendMessage(IMessageBoard mb, DictionaryEntry entry, string qdXmlTypeDescriptor)
		{
			// the message board is synchronous, so the response tells us whether the send worked
			string mrXmlTypeDescriptor = mb.SendMessage(qdXmlTypeDescriptor, null);
			MessageResponseCollection mrColl = new MessageResponseCollection(mrXmlTypeDescriptor);
			// confirm that things worked okay..
			if (mrColl.ErrorCount == 0)
			{
				_msgQMgr.RemoveMessage(entry.Key, "SageSecurity");
			}
		}
  }
} /* Sage.MINOVIO.DMBusiness */
