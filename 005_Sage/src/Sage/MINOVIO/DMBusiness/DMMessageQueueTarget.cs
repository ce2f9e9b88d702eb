using Sage.MINOVIO.DMCommon;
using System;
using System.Collections.Generic;
using System.Threading;
using Sage.Diagnostics;
using Sage.Messaging;

namespace Sage.MINOVIO.DMBusiness
{
    /// <summary>
    /// Message target that drains every queue processor whenever any message arrives; the message
    /// text is only traced and never selects the work.
    /// </summary>
    public class DMMessageQueueTarget : IMessageTargetWithReturn
    {
        #region IMessageTargetWithReturn Members

        /// <summary>
        /// This is the method that receives the messages sent to this target.
        /// It processes the queued messages with the appropriate message processors
        /// </summary>
        /// <param name="xmlTypeDescriptor">message to process</param>
        /// <param name="argument">any data attached to the message</param>
        /// <returns>Error message if the operation failed/Completion status</returns>
        public string ReceiveMessage(string xmlTypeDescriptor, object argument)
        {
            VerboseTrace.WriteLine(null, "In DMMessageQueueTarget::ReceiveMessage, message = {0}.", xmlTypeDescriptor);
            string response;
            try
            {
                // process the messages only if remote is available yet
                if (RemoteAvailabilityHelper.AreServicesAvailable())
                    ProcessMessages();
                // Success is also reported when services are unavailable and nothing was
                // processed.
                response = new SuccessResponse().Xml;
            }
            catch (Exception e)
            {
                // Only failures from critical processors, from opening a queue or from the
                // availability check land here.
                response = new ErrorResponse(e).Xml;
            }
            return response;
        }

        private static void ProcessMessages()
        {
            TSMessageQueueManager msgQMgr = new TSMessageQueueManager();
            List<IMessageQProcessor> processors = GetMessageProcessors(msgQMgr);
            foreach (IMessageQProcessor msgQ in processors)
            {
                // open this queue here - it will get reused within the threads that process these messages;
                // (opening it in the threads would lead to opening and closing the queue each time ProcessMessages() ran)
                msgQMgr.GetQueue(msgQ.MessageSource);

                if (!msgQ.IsCriticalMessageSource)
                {
                    // Non-critical sources run on pool threads, so this method returns before they
                    // finish and their failures never reach the response sent back to the caller.
                    ThreadPool.QueueUserWorkItem(ThreadProc, msgQ);
                }
                else
                {
                    // process critical queues synchronously
                    msgQ.ProcessMessages();
                }
            }
        }

        /// <summary>
        /// Catches everything because an exception escaping a thread-pool callback would end the
        /// process; failures here are only traced.
        /// </summary>
        private static void ThreadProc(Object stateInfo)
        {
            IMessageQProcessor msgQ = stateInfo as IMessageQProcessor;
            if (msgQ != null)
            {
                try
                {
                    msgQ.ProcessMessages();
                }
                catch (Exception e)
                {
                    VerboseTrace.WriteLine(null, "In DMMessageQueueTarget::ThreadProc, error = {0}.", new ErrorResponse(e).Xml);
                }
            }
        }

        private static List<IMessageQProcessor> GetMessageProcessors(TSMessageQueueManager msgQMgr)
        {
            List<IMessageQProcessor> processors = new List<IMessageQProcessor>();
            processors.Add(new SageSecurityMessageProcessor(msgQMgr));
            return processors;
        }

        #endregion
    }
}
