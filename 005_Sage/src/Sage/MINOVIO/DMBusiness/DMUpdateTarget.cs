/*
 * Two message targets take incoming messages and return an XML success or error response string.
 * DMUpdateTarget either posts an "APMessageProcessingComplete" message back to the sender's
 * channel, when the sender supplied a host context argument and a MutexID, or else queues changed
 * and deleted invoice messages under "APInvoice" with a reason taken from the inner argument.
 * SageSecurityModifiedTarget rebuilds relevant security messages as "SynchWithSageSecurity"
 * descriptors. It sends them straight through a configured client, or queues them under
 * "SageSecurity" when services are unavailable or the settings task count is one. Exceptions in
 * either handler's try block become ErrorResponse XML instead of propagating.
 */
using System;
using Sage.Xml;
using Sage.Messaging;
using Sage.Diagnostics;

using Sage.MINOVIO.DMCommon;
using Sage.MINOVIO.DMData;
using Sage.MINOVIO.DMItemLists;
using Sage.MINOVIO.DMItems;
using Sage.MINOVIO.DMQuery;
using Sage.MINOVIO.DMServiceManager;
using CypressUIAdapters = Sage.MINOVIO.CypressUIAdapters;
using Sage.MINOVIO.DMSecurityManager;

namespace Sage.MINOVIO.DMBusiness
{
    /// <summary>
    /// Message target for messages to DMUpdate service.
    /// </summary>
    public class DMUpdateTarget : IMessageTargetWithReturn
    {
        #region IMessageTargetWithReturn Members

        /// <summary>
        /// Handles invoice messages sent to the DMUpdate service.
        /// </summary>
        /// <param name="xmlTypeDescriptor">
        /// XML type descriptor string.
        /// </param>
        /// <param name="argument">
        /// Service host context argument supplied by the sender, if any.
        /// </param>
        /// <returns>
        /// A result string.
        /// </returns>
        public string ReceiveMessage(string xmlTypeDescriptor, object argument)
        {
            const string methodDescription = "In DMUpdateTarget::ReceiveMessage, message = {0}.";
            VerboseTrace.WriteLine(null, methodDescription, xmlTypeDescriptor);

            MessageTypeDescriptorReader mtdReader = new MessageTypeDescriptorReader(xmlTypeDescriptor);

            string response = new Sage.Messaging.SuccessResponse().Xml;
            string action = "Success";
            // A missing MutexID becomes an empty string, which turns off the reply path below; a
            // present value is unescaped before being echoed back.
            string mutexId = mtdReader["MutexID"] == null ? "" : XmlStringEscape.UnEscape(mtdReader["MutexID"]);

            IServiceHostContextMessageArgument sendbackArg = argument as IServiceHostContextMessageArgument;
            // A reply is sent only when both a host context and a non-empty MutexID exist;
            // otherwise the message is handled as an invoice update to queue.
            bool repostToSendingClient = (sendbackArg != null) && !String.IsNullOrEmpty(mutexId);

            try
            {
                if (repostToSendingClient)
                {
                    // Post a completion message back to the originator of the message.
                    VerboseTrace.WriteLine(null, "In DMUpdateTarget::ReceiveMessage, "
                        + "sending message back to DM client...");

                    // Status stays "Success" unless the message is a cancel; in this branch
                    // nothing is queued, whatever the message id.
                    if (mtdReader.MessageId == "PayableInvoiceCanceled")
                    {
                        action = "Canceled";
                    }

                    var mtdWriter = new MessageTypeDescriptor("APMessageProcessingComplete");

                    // Absent vendor or invoice fields are echoed as empty strings rather than
                    // null, then escaped for the outgoing descriptor.
                    string vendorId = mtdReader["Vendor"] != null ? mtdReader["Vendor"] : "";
                    string invoiceId = mtdReader["Invoice"] != null ? mtdReader["Invoice"] : "";

                    mtdWriter["Vendor"] = XmlStringEscape.Escape(vendorId);
                    mtdWriter["Invoice"] = XmlStringEscape.Escape(invoiceId);
                    // The embedded response is the SuccessResponse built above, since nothing in
                    // this branch replaces it before posting.
                    mtdWriter["UpdateResponse"] = XmlStringEscape.Escape(response);

                    mtdWriter["Status"] = action;
                    mtdWriter["MutexID"] = mutexId;

                    sendbackArg.OriginatorMessageBoardChannel.PostMessage(mtdWriter.Xml, null, null);
                }
                else
                {
                    // qReason stays empty when there is no host context, no inner argument, or an
                    // inner argument that is not a non-empty string; the "as" cast yields null for
                    // non-strings, which is reset to "".
                    string qReason = "";
                    if (sendbackArg != null && sendbackArg.InnerMessageArgument != null)
                    {
                        qReason = sendbackArg.InnerMessageArgument as string;
                        if (String.IsNullOrEmpty(qReason))
                        {
                            qReason = "";
                        }
                    }

                    // Only PayableInvoiceChanged and PayableInvoiceDeleted are queued; any other
                    // message id falls through and still gets the success response.
                    if (InvoiceModified(mtdReader.MessageId))
                    { 
                        // Queue message for invoice re-indexing.
                        var aPInvoiceManager = new TSMessageQueueManager();
                        // The queued entry combines the reason, the original descriptor and the
                        // "ServicesNA" tag, and is filed under the "APInvoice" queue name.
                        string messageWithQReason = DMMessageHelper.GetQueuedMtdWithQReason(qReason, xmlTypeDescriptor, "ServicesNA", "APInvoice");
                        aPInvoiceManager.AddMessage(messageWithQReason, "APInvoice");

                    }
                   
                }
            }
            catch (Exception e)
            {
                // The error is logged and returned as an ErrorResponse so the caller gets a result
                // string rather than an exception.
                DMBaseException.LogError(e.Message);
                action = "Error";
                response = new Sage.Messaging.ErrorResponse(e).Xml;
            }
            return response;
        }

        /// <summary>
        /// Reports the settings task as locked exactly when the "DmSettingsRefCount" count is 1; a
        /// count of 0 or of 2 or more returns false. The using block disposes the proxy on both
        /// return paths.
        /// </summary>
        public static bool IsDMSettingsTaskLocked()
        {
            int count;
            using (RefCountClientProxy serviceProxy = new RefCountClientProxy(ClientLocator.LeaseInterval, "DmSettingsRefCount"))
            {
                count= serviceProxy.Count;

                if (count == 1)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Checks the message id to see if the invoice has been changed or deleted.
        /// </summary>
        /// <param name="msgId">
        /// The message id that has been sent.
        /// </param>
        /// <returns>
        /// True if the invoice was changed or deleted, otherwise false.
        /// </returns>
        private static bool InvoiceModified(string msgId)
        {
            return (msgId == "PayableInvoiceChanged"
                    || msgId == "PayableInvoiceDeleted");
        }

        #endregion
    }

    public class SageSecurityModifiedTarget : IMessageTargetWithReturn
    {
        #region IMessageTargetWithReturn Members

        /// <summary>
        /// Handles security change messages.
        /// </summary>
        /// <param name="xmlTypeDescriptor">
        /// XML type descriptor string.
        /// </param>
        /// <param name="argument">
        /// Service host context argument supplied by the sender, if any.
        /// </param>
        /// <returns>
        /// A result string.
        /// </returns>
        public String ReceiveMessage(String xmlTypeDescriptor, Object argument)
        {
            const String methodDescription = "In SageSecurityModifiedTarget::ReceiveMessage, message = {0}.";
            VerboseTrace.WriteLine(null, methodDescription, xmlTypeDescriptor);

            String response = new Sage.Messaging.SuccessResponse().Xml;
            MessageTypeDescriptorReader mtdReader = new MessageTypeDescriptorReader(xmlTypeDescriptor);

            try
            {
                if (DMMessageHelper.IsSecurityMessageRelevantForDM(mtdReader.MessageId))
                {
                    var invokedViaSdkOrBo = argument as IServiceHostContextMessageArgument;
                    // Messages without a host context or inner argument are skipped and answered
                    // with success, because the security descriptor is built from that inner
                    // argument.
                    if (invokedViaSdkOrBo != null && invokedViaSdkOrBo.InnerMessageArgument != null)
                    {
                        MessageTypeDescriptor mtd = SecurityManager.GetMtdForSageSecurityMsg(mtdReader.MessageId, invokedViaSdkOrBo.InnerMessageArgument);
                        // The message id is overwritten so the forwarded or queued descriptor is a
                        // synch request whatever the source security message was.
                        mtd.MessageId = "SynchWithSageSecurity";

                        MessageTypeDescriptorReader mtdNew = new MessageTypeDescriptorReader(mtd.Xml);
                        // The check takes the original message id together with a reader over the
                        // rebuilt descriptor.
                        if (SecurityManager.CouldSageSecurityMsgRequireDMUpdate(mtdReader.MessageId, mtdNew))
                        {
                            // Direct sending needs available services and an unlocked settings
                            // task; if either check fails, the descriptor is queued for later
                            // instead.
                            if (RemoteAvailabilityHelper.AreServicesAvailable() && !DMUpdateTarget.IsDMSettingsTaskLocked())
                            {
                                SendUpdateMessageToDV(mtd);
                            }
                            else
                            {
                                var messageQueueManager = new TSMessageQueueManager();
                                string messageWithQReason = DMMessageHelper.GetQueuedMtdWithQReason(mtd.Xml, "ServicesNA", "SageSecurity");
                                messageQueueManager.AddMessage(messageWithQReason, "SageSecurity");
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors here are returned as ErrorResponse XML without being logged, unlike in
                // DMUpdateTarget.
                return new Sage.Messaging.ErrorResponse(e).Xml;
            }

            return response;
        }

        /// <summary>
        /// Sends the descriptor XML to the configured synch client and returns its reply; the
        /// client is disposed after the single call, and the caller above does not use the returned
        /// string.
        /// </summary>
        private static String SendUpdateMessageToDV(MessageTypeDescriptor mtd)
        {
            const String methodDescription = "In SageSecurityModifiedTarget::SendUpdateMessageToDV, message = {0}.";
            VerboseTrace.WriteLine(null, methodDescription, mtd.Xml);

            String strResponse = String.Empty;

            using (var sageSecurityDVClient = SageSecurityIntegratorClient.GetConfiguredInstance())
            {
                strResponse = sageSecurityDVClient.SynchWithSageSecurity(mtd.Xml);
            }

            return strResponse;
        }

        #endregion
    }
}
