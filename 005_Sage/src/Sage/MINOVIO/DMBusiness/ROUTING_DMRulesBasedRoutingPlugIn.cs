/*
 * Implements the routing plug-in interface for the document system. Operator lookups read the
 * operator list from the configuration mediator, and workflow and route-tracking storage is passed
 * to a persistence client that each call creates and disposes. Route tracking is serialized to
 * UTF-8 XML, encrypted and stored under its tracking id, and RetrieveRouteTracking reverses these
 * steps. RouteDocument sends a "DVAUpdate" message to the document vault updater.
 * WorkflowCompleted and HandleActionTaken call RouteDocument to pass the document to the final
 * owner or back to the sender, and an expired workflow also gets recipient and status index values
 * written.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Sage.Messaging;
using Sage.MINOVIO.DMItemLists;
using Sage.MINOVIO.DMItems;

using RulesBasedRoutingSupport;

namespace Sage.MINOVIO.DMBusiness
{
    public class DMRulesBasedRoutingPlugIn : RulesBasedRoutingSupport.IRoutingPlugIn
    {
        private const string _elemIndex = "Indexes";
        private const string _attrIndexName = "Index Name";
        private const string _attrIndexValue = "Value";

        /// <summary>
        /// Built once and reused by every PersistRouteTracking call; the extra-types array
        /// registers RoutingTrackingActions alongside RoutingTracking for serialization.
        /// </summary>
        private static readonly System.Xml.Serialization.XmlSerializer _routeTrackingSerializer = new System.Xml.Serialization.XmlSerializer(typeof(RoutingTracking), new Type[]{typeof(RoutingTrackingActions)});

        //=====================================================================================
        public String GetEmailAddressFromOperatorId(Guid operatorId)
        {
            // Stays empty when the mediator is unavailable or no operator matches the id.
            string retVal = string.Empty;
            ConfigurationMediator aConfigMediator = ConfigurationMediator.Instance();
            if (aConfigMediator != null)
            {
                // Get the DM Operator list
                OperatorList opList = aConfigMediator.OperatorList;
                // Using the passed in OperatorID get the DMOperator object for that ID
                DMOperator opUser = opList[operatorId.ToString()];
                // The list is keyed by the Guid's default string form (lowercase, hyphenated), so
                // stored keys must use that format for the lookup to find an operator; a null
                // result leaves the empty default.
                if (opUser != null)
                    retVal = opUser.EmailAddress;
            }
            return retVal;
        }

        //=====================================================================================
        public String GetFinalOwnerInbox(Guid operatorId)
        {
            // Same lookup as GetEmailAddressFromOperatorId, but returns the operator's final owner
            // inbox, or an empty string on any miss.
            string retVal = string.Empty;
            ConfigurationMediator aConfigMediator = ConfigurationMediator.Instance();
            if (aConfigMediator != null)
            {
                // Get the DM Operator list
                OperatorList opList = aConfigMediator.OperatorList;
                // Using the passed in OperatorID get the DMOperator object for that ID
                DMOperator opUser = opList[operatorId.ToString()];
                if (opUser != null)
                    retVal = opUser.FinalOwnerInbox;
            }
            return retVal;
        }

        //=====================================================================================
        public String GetUserNameFromOperatorId(Guid operatorId)
        {
            // Same lookup again, returning the operator's user name, or an empty string when not
            // found.
            string retVal = string.Empty;
            ConfigurationMediator aConfigMediator = ConfigurationMediator.Instance();
            if (aConfigMediator != null)
            {
                // Get the DM Operator list
                OperatorList opList = aConfigMediator.OperatorList;
                // Using the passed in OperatorID get the DMOperator object for that ID
                DMOperator opUser = opList[operatorId.ToString()];
                if (opUser != null)
                    retVal = opUser.SageUserName;
            }
            return retVal;
        }

        //=====================================================================================
        public void PersistRoutingWorkflow(Guid instanceId, Guid contextId, string data, DateTime nextEvent)
        {
            // The using block disposes the client when the call ends, including when it throws, so
            // no client outlives one operation.
            using (RoutingPersistenceClient locPersistenceClient = RoutingPersistenceClient.GetConfiguredInstance())
            {
                locPersistenceClient.PersistRoutingWorkflow(instanceId, contextId, data, nextEvent);
            }
        }

        //=====================================================================================
        public String RetrieveRoutingWorkflow(Guid instanceId, Guid contextId)
        {
            string retVal = string.Empty;

            using (RoutingPersistenceClient locPersistenceClient = RoutingPersistenceClient.GetConfiguredInstance())
            {
                // Whatever the client returns, null included, replaces the empty default.
                retVal = locPersistenceClient.RetrieveRoutingWorkflow(instanceId, contextId);
            }
            return retVal;
        }

        //=====================================================================================
        public void DeleteWorkflow(Guid instanceId)
        {
            using (RoutingPersistenceClient locPersistenceClient = RoutingPersistenceClient.GetConfiguredInstance())
            {
                locPersistenceClient.DeleteWorkflow(instanceId);
            }
        }

        public Dictionary<Guid, DateTime> RetrievePersistedWorkflowsNextTimingEvents()
        {
            // This empty dictionary is discarded whenever the client call succeeds, because its
            // result replaces it outright.
            Dictionary<Guid, DateTime> retVal = new Dictionary<Guid, DateTime>();

            using (RoutingPersistenceClient locPersistenceClient = RoutingPersistenceClient.GetConfiguredInstance())
            {
                retVal = locPersistenceClient.RetrievePersistedWorkflowsNextTimingEvents();
            }
            return retVal;
        }

        //=====================================================================================
        public void PersistRouteTracking(RulesBasedRoutingSupport.RoutingTracking route)
        {
            // Need to serialize and encrypt the route and then persist it
            string locRouteTrackingXML = string.Empty;
            // Create a TextWriter, and write the route object with the shared XmlSerializer
            System.IO.MemoryStream locMemoryStream = new System.IO.MemoryStream();
            // Create the Writer Settings
            System.Xml.XmlWriterSettings locXmlWriterSettings = new System.Xml.XmlWriterSettings();
            // Set the Encoding Type
            locXmlWriterSettings.Encoding = System.Text.Encoding.UTF8;
            // Set Indent to True
            locXmlWriterSettings.Indent = true;
            // Set the Indent Characters
            locXmlWriterSettings.IndentChars = "\t";
            // Set the new line characters
            locXmlWriterSettings.NewLineChars = System.Environment.NewLine;
            // Set the Conformance to Document
            locXmlWriterSettings.ConformanceLevel = System.Xml.ConformanceLevel.Document;
            // The writer must be disposed before the stream is read, because disposal flushes
            // buffered output; reading earlier could give truncated XML.
            using (System.Xml.XmlWriter locXmlWriter = System.Xml.XmlWriter.Create(locMemoryStream, locXmlWriterSettings))
            {
                _routeTrackingSerializer.Serialize(locXmlWriter, route);
            }
            // Because the settings use Encoding.UTF8, the writer emits a byte order mark, and
            // GetString keeps it as the string's first character.
            locRouteTrackingXML = System.Text.Encoding.UTF8.GetString(locMemoryStream.ToArray());
            // Disposed only after ToArray has copied the bytes out.
            locMemoryStream.Dispose();

            // Encrypt the XML string
            locRouteTrackingXML = Sage.MINOVIO.DMCommon.Crypto.GetEncryptedString(locRouteTrackingXML);

            // Using the Persistence Service wrapper, persist the route tracking
            using (RoutingPersistenceClient locPersistenceClient = RoutingPersistenceClient.GetConfiguredInstance())
            {
                // Stored under the route's RoutingTrackingId, the same key RetrieveRouteTracking
                // later uses to fetch it.
                locPersistenceClient.PersistRouteTracking(locRouteTrackingXML, route.RoutingTrackingId);
            }
        }

        //=====================================================================================
        public RulesBasedRoutingSupport.RoutingTracking RetrieveRouteTracking(Guid routeTrackingId)
        {
            // Need to retrieve the Route Tracking from the DB based on the RouteTracking Id
            // and decrypt it, then deserialize it into a RoutingTracking object
            RoutingTracking route = new RoutingTracking();
            // The route starts as a new empty RoutingTracking, which is what callers get back when
            // nothing is stored for the id.
            using (RoutingPersistenceClient locPersistenceClient = RoutingPersistenceClient.GetConfiguredInstance())
            {
                string locRouteTrackingXML = locPersistenceClient.RetrieveRouteTracking(routeTrackingId);

                // A null or empty stored value skips decryption and parsing; the non-empty check
                // also keeps the Substring call below from seeing a null string.
                if (!string.IsNullOrEmpty(locRouteTrackingXML))
                {
                    // decrypt the file into an XML string
                    locRouteTrackingXML = Sage.MINOVIO.DMCommon.Crypto.GetDecryptedString(locRouteTrackingXML);

                    // A leading "?" is removed before parsing, since any character ahead of the
                    // XML declaration makes the reader fail.
                    if ("?" == locRouteTrackingXML.Substring(0, 1))
                    {
                        locRouteTrackingXML = locRouteTrackingXML.Remove(0, 1);
                    }
                    // Create an XmlSerializer and a TextReader
                    using (System.IO.MemoryStream locMemoryStream = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(locRouteTrackingXML)))
                    {
                        // A separate serializer built for RoutingTracking alone is used here, not
                        // the shared one with the extra type.
                        System.Xml.Serialization.XmlSerializer locXmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(RoutingTracking));
                        System.Xml.XmlTextReader locXmlTextReader = new System.Xml.XmlTextReader(locMemoryStream);
                        // With no resolver, the reader does not fetch external resources such as
                        // DTDs or entities that the XML refers to.
                        locXmlTextReader.XmlResolver = null;
                        // using the Deserialize function on the XmlSerializer, set the converted object back
                        // to the output object returned from the function
                        route = (RoutingTracking)locXmlSerializer.Deserialize(locXmlTextReader);
                    }
                }
            }
            // Either the deserialized route or the empty default built at the top.
            return route;
        }

        //=====================================================================================
        public void HandleDocumentRouted(RoutingTracking routeTracking)
        {
        }

        //=====================================================================================
        /// <summary>
        /// Routes the document as per the CypressId, Operator Guid and wether or not to override the Index
        /// </summary>
        /// <param name="documentId"></param>
        /// <param name="actorId"></param>
        /// <param name="bUpdateIdx"></param>
        public void RouteDocument(string documentId, Guid actorId, bool bUpdateIdx)
        {
            // The "0" and "9" trace lines bracket the method, so a trace with only the first shows
            // that the update or the response check failed.
            System.Diagnostics.Trace.WriteLine("DMRoutingPlugin::RouteDocument - 0");

            // Each named value becomes part of the message XML sent to the updater; the empty
            // folder and note are sent as empty values.
            MessageTypeDescriptor locMsgTypeDesc = new MessageTypeDescriptor("DVAUpdate");
            locMsgTypeDesc["MethodName"] = "RouteDocument";
            locMsgTypeDesc["InboxFolder"] = "";
            locMsgTypeDesc["RecipientId"] = actorId.ToString();
            locMsgTypeDesc["InboxName"] = "Action required";
            locMsgTypeDesc["DTICNote"] = "";
            // The document id is escaped because it is embedded in the message XML.
            locMsgTypeDesc["CypressDocId"] = Sage.Xml.XmlStringEscape.Escape(documentId);

            // The flag is sent as the lowercase text "true" or "false".
            if (bUpdateIdx)
                locMsgTypeDesc["UpdateRecipIdx"] = "true";
            else
                locMsgTypeDesc["UpdateRecipIdx"] = "false";

            string strDecoded = string.Empty;
            using (DVUpdaterClient locDVUpdater = DVUpdaterClient.GetConfiguredInstance())
            {
                // A null second argument means no index XML goes with this update, unlike the
                // expiry path in WorkflowCompleted.
                strDecoded = locDVUpdater.UpdateDocuVault(locMsgTypeDesc.Xml, null);
            }

            // The reply string is parsed into responses, and any error in it becomes an exception,
            // so callers such as WorkflowCompleted and HandleActionTaken stop at that point.
            MessageResponseCollection locDVUpdaterResps = new MessageResponseCollection(strDecoded);
            locDVUpdaterResps.ThrowExceptionIfErrorExists();

            System.Diagnostics.Trace.WriteLine("DMRoutingPlugin::RouteDocument - 9");
        }


        //=====================================================================================
        public void GetSendingCredentials(out string SMTPhost, out int port, out string accountName, out string password, out string fromAddress)
        {
            // These defaults are what the caller receives when the mediator is unavailable.
            SMTPhost = "";
            port = 25;
            accountName = "";
            password = "";
            fromAddress = "";

            ConfigurationMediator aConfigMediator = ConfigurationMediator.Instance();
            if (aConfigMediator != null)
            {
                SMTPhost = aConfigMediator.EmailSettings.SMTPServer;
                // Only a positive configured port replaces 25; for example, 587 is used as given,
                // while 0 keeps 25.
                if (aConfigMediator.EmailSettings.Port > 0)
                    port = aConfigMediator.EmailSettings.Port;
                accountName = aConfigMediator.EmailSettings.SMTPAccountName;
                password = aConfigMediator.EmailSettings.SMTPAccountPassword;
                // The sender address is built from the host name, so for host H it is
                // "DoNotReply@H".
                fromAddress = "DoNotReply@" + SMTPhost;
            }
        }

        //=====================================================================================
        public void WorkflowCompleted(RoutingTracking routeTracking)
        {
            RoutingTracking locTrackingResults = null;
            IRouteTrackingResults locRouteTrackingResults = new RouteTrackingResults();

            // Only the id of the passed tracking is used; the state examined below is re-read
            // through RouteTrackingResults.
            locTrackingResults = locRouteTrackingResults.RetrieveTrackingResults(routeTracking.RoutingTrackingId);

            List<Guid> locEmailList = new List<Guid>();			// List of people who should get the routing complete emails
            locEmailList.Add(locTrackingResults.SenderId);		// need to send complete email to initial sender

            // Approved and Reviewed documents both go to the final owner without updating
            // recipient indexes; a document has one status, so at most one of the two calls runs.
            if (locTrackingResults.DocumentStatus.Equals(RoutingTrackingConstants.DocumentStatus.Approved))
            {
                ((IRoutingPlugIn)this).RouteDocument(locTrackingResults.DocumentId, locTrackingResults.FinalOwnerId, false);
            }
            if (locTrackingResults.DocumentStatus.Equals(RoutingTrackingConstants.DocumentStatus.Reviewed))
            {
                ((IRoutingPlugIn)this).RouteDocument(locTrackingResults.DocumentId, locTrackingResults.FinalOwnerId, false);
            }

            // This check does not depend on the document-status checks above, so a workflow can be
            // routed and also marked expired in one call.
            if (locTrackingResults.WorkflowStatus.Equals(RoutingTrackingConstants.WorkflowStatus.Expired))
            {
                MessageTypeDescriptor locMsgType = new MessageTypeDescriptor("DVAUpdate");
                string locResponse = string.Empty;

                locMsgType["MethodName"] = "SetWorkflowIndexes";
                locMsgType["CypressDocId"] = Sage.Xml.XmlStringEscape.Escape(locTrackingResults.DocumentId);
                // Tells the vault that recipients still need to respond, and the index XML below
                // lists who they are.
                locMsgType["RecipientNeedToRespond"] = "true";

                // For example, two actions give five Index elements: an id and a name for each
                // actor, then one route status.
                string locIdxString = "<Indexes>";
                foreach (RoutingTrackingActions action in locTrackingResults.Actions)
                {
                    // The actor name is escaped because it is free text inside an attribute; the
                    // Guid id has only hex digits and hyphens and needs no escaping.
                    locIdxString += "<Index Name=\"TS_DM_RecipientNeedToRespondId\" Value=\"" + action.ActorId.ToString() + "\" /><Index Name=\"TS_DM_RecipientNeedToRespond\" Value=\"" + System.Security.SecurityElement.Escape(action.ActorName) + "\"/>";
                }
                // The status is concatenated through its string form without escaping.
                locIdxString += "<Index Name=\"TS_DM_RouteStatus\" Value=\"" + locTrackingResults.WorkflowStatus + "\" />";
                locIdxString += "</Indexes>";

                using (DVUpdaterClient locDVUpdater = DVUpdaterClient.GetConfiguredInstance())
                {
                    // Unlike RouteDocument, this update carries the index XML as its second
                    // argument.
                    locResponse = locDVUpdater.UpdateDocuVault(locMsgType.Xml, locIdxString);
                }

                MessageResponseCollection locDVUpdaterResps = new MessageResponseCollection(locResponse);
                // An error reply raises an exception after the document may already have been
                // routed above.
                locDVUpdaterResps.ThrowExceptionIfErrorExists();
            }
        }

        //=====================================================================================
        public void HandleActionTaken(RoutingTracking tracking, RoutingTrackingActions action, List<Guid> recipientsActedUpon)
        {
            System.Diagnostics.Trace.WriteLine("DMRoutingPlugin::HandleActionTaken - 0");

            // A rejected action sends the document back to the original sender, again without
            // updating recipient indexes.
            if (action.ActionTaken.Equals(RoutingTrackingActionConstants.ActionTakenOperation.Reject))
            {
                ((IRoutingPlugIn)this).RouteDocument(tracking.DocumentId, tracking.SenderId, false);
            }

            // A terminated workflow is handled the same way as a rejection; any other action only
            // produces the trace lines.
            if (action.ActionTaken.Equals(RoutingTrackingActionConstants.ActionTakenOperation.Terminate))
            {
                ((IRoutingPlugIn)this).RouteDocument(tracking.DocumentId, tracking.SenderId, false);
            }
            System.Diagnostics.Trace.WriteLine("DMRoutingPlugin::HandleActionTaken - 9");
        }

        //=====================================================================================
        public void HandleDateOverride(RulesBasedRoutingSupport.RoutingTracking routeTracking)
        {
            // Writes a trace line only; no routing or persistence happens for a date override.
            System.Diagnostics.Trace.WriteLine("DMRoutingPlugin::HandleDateOverride");
        }
    }
}
