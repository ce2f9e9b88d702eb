/*
 * Keeps a document's routing indexes (the TS_DM_ values) in step with the rules-based routing
 * workflow. RouteDocument starts a workflow and writes the first full set of routing indexes. The
 * Handle* methods pass the current user's response to RoutingResponseHelper and then rewrite the
 * need-to-respond and recipient value lists on the active document. HandleWorkflowEnds and
 * HandleReRoute close out or clear that state. Before the lists are edited,
 * UpdateDMDocumentWithLatestRBRValues overlays the stored routing values onto the in-memory
 * document, so each edit starts from the stored state. Most instance methods act on
 * _docMgr.ActiveDocument and save it after changing it.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Sage.MINOVIO.CypressDVAAdapters;
using Sage.MINOVIO.CypressUIAdapters;
using Sage.MINOVIO.DMCommon;
using Sage.MINOVIO.DMItems;
using Sage.MINOVIO.DMServiceManager;
using sagestorouting;
using RulesBasedRoutingSupport;

#endregion

namespace Sage.MINOVIO.DMBusiness
{
    /// <summary>
    /// Works through one DocumentManager, reading its active document, operator list, current user
    /// and adapter control type.
    /// </summary>
    public class RBRDocumentHelper
    {
        #region Private Members

        /// <summary>
        /// Source of the active document, the settings and the adapter used by every instance
        /// method.
        /// </summary>
        private DocumentManager _docMgr;

        #endregion

        /// <summary>
        /// Keeps the manager as given; no index or document is read until a method runs.
        /// </summary>
        public RBRDocumentHelper(DocumentManager docManager)
        {
            _docMgr = docManager;
        }

        #region Public Methods

        /// <summary>
        /// Save event handler: before each save it refreshes the routing indexes from the stored
        /// copy, so stale in-memory routing values are not written back.
        /// </summary>
        public void OnBeforeSave(object sender, EventArgs e)
        {
            UpdateDMDocumentWithLatestRBRValues();
        }

        /// <summary>
        /// Builds a new collection with every key that is not a routing index and all its non-null
        /// values. A null input gives null. A key whose values are all null does not appear in the
        /// result.
        /// </summary>
        public static DMIndexesCollection CloneWithoutRoutingIndexes(DMIndexesCollection collection)
        {
            if (collection == null)
            {
                return null;
            }
            DMIndexesCollection clonedIndexes = new DMIndexesCollection();
            clonedIndexes.Clear();

            List<string> routingIndexes = DMIndexNames.GetRoutingIndexes();
            foreach (string key in collection.Keys)
            {
                if (!routingIndexes.Contains(key))
                {
                    // Each entry is cast to a value collection, so an entry holding anything else
                    // throws here.
                    DMIndexValuesCollection values = (DMIndexValuesCollection)collection[key];
                    foreach (object obj in values)
                    {
                        if (obj != null)
                        {
                            clonedIndexes.Add(key, obj);
                        }
                    }
                }
            }
            return clonedIndexes;
        }

        /// <summary>
        /// Starts the workflow and then writes the starting routing indexes (owner, sender, dates,
        /// statuses, recipients) to the document. docId is used only when the adapter is the
        /// GDVADocAccessControl type; otherwise the active document is updated and saved.
        /// </summary>
        public void RouteDocument(InvokeRoutingData invokeData, RoutingSettingData settingData, int docId)
        {
            // The tracking id returned here is stored in TS_DM_RouteTrackingId below and links the
            // document to this workflow run.
            Guid routeTrackingId = InvokeRoutingHelper.StartWorkflow(invokeData, settingData, false);

            // Each date goes from DateTime to OLE date, then to the formatted string and back
            // through GetCypressDate, then to a double with invariant culture. The stored value is
            // whatever GetCypressDate yields for that formatted text.
            string dueDateStr = CypressTypeConverter.GetFormattedDateFromCypressDate(invokeData.DueOn.ToOADate());
            string expireDateStr = CypressTypeConverter.GetFormattedDateFromCypressDate(invokeData.ExpiresOn.ToOADate());
            object dueDateObj = CypressTypeConverter.GetCypressDate(dueDateStr);
            double dueDate = Convert.ToDouble(dueDateObj, CultureInfo.InvariantCulture);
            object expireDateObj = CypressTypeConverter.GetCypressDate(expireDateStr);
            double expiresOn = Convert.ToDouble(expireDateObj, CultureInfo.InvariantCulture);

            DMIndexesCollection routingStatIndexes = new DMIndexesCollection();
            // Single-valued indexes are set through the indexer. Recipient lists below use Add,
            // one entry per person.
            routingStatIndexes["TS_DM_RoutingListName"] = settingData.Name;

            // Final owner precedence: the alternate owner when it is enabled and non-empty, then
            // the configured final owner, and otherwise the sender.
            if (settingData.UseAlternateFinalOwner && settingData.AlternateFinalOwnerId != Guid.Empty)
            {
                routingStatIndexes["TS_DM_FinalOwner"] = GetOperatorName(settingData.AlternateFinalOwnerId);
                routingStatIndexes["TS_DM_FinalOwnerId"] = settingData.AlternateFinalOwnerId.ToString();
            }
            else if (settingData.FinalOwnerId != Guid.Empty)
            {
                routingStatIndexes["TS_DM_FinalOwner"] = GetOperatorName(settingData.FinalOwnerId);
                routingStatIndexes["TS_DM_FinalOwnerId"] = settingData.FinalOwnerId.ToString();
            }
            else
            {
                routingStatIndexes["TS_DM_FinalOwner"] = GetOperatorName(invokeData.SenderId);
                routingStatIndexes["TS_DM_FinalOwnerId"] = invokeData.SenderId.ToString();
            }

            routingStatIndexes["TS_DM_DueDate"] = dueDate;
            routingStatIndexes["TS_DM_ExpirationDate"] = expiresOn;
            routingStatIndexes["TS_DM_RouteStatus"] = RoutingTrackingConstants.WorkflowStatus.InProgress;
            routingStatIndexes["TS_DM_DocumentStatus"] = RoutingTrackingConstants.DocumentStatus.Routed;
            routingStatIndexes["TS_DM_RouteTrackingId"] = routeTrackingId.ToString();

            routingStatIndexes["TS_DM_SenderId"] = invokeData.SenderId.ToString();
            routingStatIndexes["TS_DM_Sender"] = GetOperatorName(invokeData.SenderId);

            // The people who will need to respond.
            List<Guid> needToRespond = new List<Guid>();
            // Keeps only recipients whose threshold rule accepts invokeData.ThresholdValue, and
            // puts the alternate owner in place of the recipient when UseAlternate is set.
            // Duplicates are dropped and first-seen order is kept. Example: recipient A with min
            // 100 and value 50 is left out, and B and C both set to alternate X give one X.
            foreach (RoutingRecipientSettingsData recipient in settingData.Recipients)
            {
                if (IsThresholdCriteriaMet(recipient.ThresholdMax, recipient.UseThresholdMax, recipient.ThresholdMin, recipient.UseThresholdMin, invokeData.ThresholdValue))
                {
                    if (recipient.UseAlternate)
                    {
                        if (!needToRespond.Contains(recipient.AlternateOwnerId))
                        {
                            needToRespond.Add(recipient.AlternateOwnerId);
                        }
                    }
                    else
                    {
                        if (!needToRespond.Contains(recipient.RecipientId))
                        {
                            needToRespond.Add(recipient.RecipientId);
                        }
                    }
                }
            }
            // Every kept person becomes a recipient. In a parallel route each one also needs to
            // respond at once.
            foreach (Guid color in needToRespond)
            {
                string name = GetOperatorName(color);
                routingStatIndexes.Add("TS_DM_RecipientId", color.ToString());
                routingStatIndexes.Add("TS_DM_Recipient", name);
                if (!settingData.Sequential)
                {
                    routingStatIndexes.Add("TS_DM_RecipientNeedToRespondId", color.ToString());
                    routingStatIndexes.Add("TS_DM_RecipientNeedToRespond", name);
                }
            }
            // In a sequential route only the first kept person needs to respond now. Later ones
            // are added one at a time by GetNextSequentialRecipient as responses arrive.
            if (settingData.Sequential && needToRespond.Count > 0)
            {
                routingStatIndexes["TS_DM_RecipientNeedToRespondId"] = needToRespond[0].ToString();
                routingStatIndexes["TS_DM_RecipientNeedToRespond"] = GetOperatorName(needToRespond[0]);
            }

            // With the GDVADocAccessControl type the indexes go straight to the stored document by
            // id. Otherwise they are set as workflow indexes on the active document, which is then
            // saved.
            if (_docMgr.Documents.CypressAdapter.GetControlType() == CypressAdapter.CypressControlTypes.GDVADocAccessControl)
            {
                SetRouteSettingInfo(routingStatIndexes, docId);
            }
            else
            {
                _docMgr.ActiveDocument.SetWorkflowIndex(routingStatIndexes);
                _docMgr.ActiveDocument.Save(false);
            }
        }

        /// <summary>
        /// Both bounds are inclusive. With min 100 and max 500 both in use, 100 and 500 pass and
        /// 501 fails. With only min in use, any value of 100 or more passes. With neither in use,
        /// every value passes.
        /// </summary>
        public static bool IsThresholdCriteriaMet(double max, bool useMax, double min, bool useMin, double value)
        {
            bool thresholdMet = false;
            // The four branches cover every combination of the two flags, so exactly one of them
            // runs.
            if (!useMax && !useMin) // Rule not defined
            {
                thresholdMet = true;
            }
            else if (useMax && useMin)  // Meets a rule in a specified range
            {
                if (value >= min && value <= max)
                {
                    thresholdMet = true;
                }
            }
            else if (!useMax && useMin)  // Meets a rule greater than a specified value
            {
                if (value >= min)
                {
                    thresholdMet = true;
                }
            }
            else if (useMax && !useMin) // Meets a rule less than a specified value
            {
                if (value <= max)
                {
                    thresholdMet = true;
                }
            }
            return thresholdMet;
        }

        /// <summary>
        /// True only while the workflow is in progress and some action for this operator has been
        /// received but not yet acted on. tracking must not be null.
        /// </summary>
        public static bool IsUserAbleToRespond(Guid operatorId, RoutingTracking tracking)
        {
            bool allow = false;
            if (tracking.WorkflowStatus == RoutingTrackingConstants.WorkflowStatus.InProgress)
            {
                foreach (RoutingTrackingActions action in tracking.Actions)
                {
                    if (action.ActorId.Equals(operatorId) && string.IsNullOrEmpty(action.ActionTaken) && action.ReceivedOn > DateTime.MinValue)
                    {
                        allow = true;
                    }
                }
            }
            return allow;
        }

        /// <summary>
        /// Reads the current user's id by parsing SageUserId as a Guid. Records the approval, then
        /// takes this user out of the need-to-respond lists and, in a sequential route, adds the
        /// next pending person. Returns the helper's result.
        /// </summary>
        public bool HandleApproveResponse(Guid routeTrackingId, string comment, RoutingTracking tracking)
        {
            Guid operatorId = new Guid(_docMgr.Settings.OperatorList.CurrentUser.SageUserId);
            bool documentStatusChanged = RoutingResponseHelper.Approve(routeTrackingId, operatorId, comment);
            UpdateNeedToRespondIndexesAfterResponse(operatorId, tracking);
            return documentStatusChanged;
        }

        /// <summary>
        /// Approve-and-forward: after the helper records it, the forward variant also adds
        /// newRecipients to the recipient lists.
        /// </summary>
        public void HandleApproveAndForwardResponse(Guid routeTrackingId, string comment, List<Guid> newRecipients, RoutingTracking tracking)
        {
            Guid operatorId = new Guid(_docMgr.Settings.OperatorList.CurrentUser.SageUserId);
            RoutingResponseHelper.ApproveAndForward(routeTrackingId, operatorId, comment, newRecipients);
            UpdateNeedToRespondIndexesAfterResponseWithForward(operatorId, newRecipients, tracking);
        }

        /// <summary>
        /// Review response; index handling is the same as for an approval.
        /// </summary>
        public bool HandleReviewResponse(Guid routeTrackingId, string comment, RoutingTracking tracking)
        {
            Guid operatorId = new Guid(_docMgr.Settings.OperatorList.CurrentUser.SageUserId);
            bool documentStatusChanged = RoutingResponseHelper.Review(routeTrackingId, operatorId, comment);
            UpdateNeedToRespondIndexesAfterResponse(operatorId, tracking);
            return documentStatusChanged;
        }

        /// <summary>
        /// Review-and-forward response; index handling is the same as for approve-and-forward.
        /// </summary>
        public void HandleReviewAndForwardResponse(Guid routeTrackingId, string comment, List<Guid> newRecipients, RoutingTracking tracking)
        {
            Guid operatorId = new Guid(_docMgr.Settings.OperatorList.CurrentUser.SageUserId);
            RoutingResponseHelper.ReviewAndForward(routeTrackingId, operatorId, comment, newRecipients);
            UpdateNeedToRespondIndexesAfterResponseWithForward(operatorId, newRecipients, tracking);
        }

        /// <summary>
        /// Plain forward; the index update is the same as for the other forward variants.
        /// </summary>
        public void HandleForwardResponse(Guid routeTrackingId, string comment, List<Guid> newRecipients, RoutingTracking tracking)
        {
            Guid operatorId = new Guid(_docMgr.Settings.OperatorList.CurrentUser.SageUserId);
            RoutingResponseHelper.Forward(routeTrackingId, operatorId, comment, newRecipients);
            UpdateNeedToRespondIndexesAfterResponseWithForward(operatorId, newRecipients, tracking);
        }

        /// <summary>
        /// Reject response: the same user removal and next-recipient step as for an approval.
        /// </summary>
        public bool HandleRejectResponse(Guid routeTrackingId, string comment, RoutingTracking tracking)
        {
            Guid operatorId = new Guid(_docMgr.Settings.OperatorList.CurrentUser.SageUserId);
            bool documentStatusChanged = RoutingResponseHelper.Reject(routeTrackingId, operatorId, comment);
            UpdateNeedToRespondIndexesAfterResponse(operatorId, tracking);
            return documentStatusChanged;
        }

        /// <summary>
        /// Skip response: the skipped recipients, not the current user, are removed from the
        /// need-to-respond lists.
        /// </summary>
        public bool HandleSkipResponse(Guid routeTrackingId, string comment, List<Guid> skippedRecipients, RoutingTracking tracking)
        {
            Guid operatorId = new Guid(_docMgr.Settings.OperatorList.CurrentUser.SageUserId);
            bool documentStatusChanged = RoutingResponseHelper.Skip(routeTrackingId, operatorId, comment, skippedRecipients);
            UpdateNeedToRespondIndexesAfterSkip(skippedRecipients, tracking);
            return documentStatusChanged;
        }

        /// <summary>
        /// Only records the termination. The document's indexes are not touched here.
        /// </summary>
        public bool HandleTerminateResponse(Guid routeTrackingId, string comment)
        {
            Guid operatorId = new Guid(_docMgr.Settings.OperatorList.CurrentUser.SageUserId);
            return RoutingResponseHelper.Terminate(routeTrackingId, operatorId, comment);
        }

        /// <summary>
        /// Detaches the active document from its workflow by clearing RouteTrackingId, then saves.
        /// Only with the default DVA or CypressAdapter control types are the routing indexes also
        /// removed. With other types they stay on the document. Does nothing when no document is
        /// active.
        /// </summary>
        public void HandleReRoute()
        {
            DMDocument document = _docMgr.ActiveDocument;
            if (document != null)
            {
                document.RouteTrackingId = Guid.Empty;
                if (_docMgr.Documents.CypressAdapter.GetControlType() == CypressAdapter.CypressControlTypes.DefaultDVAControl ||
                    _docMgr.Documents.CypressAdapter.GetControlType() == CypressAdapter.CypressControlTypes.CypressAdapter)
                {
                    // Marks the document changed before the routing indexes are stripped.
                    document.IsDirty = true;
                    document.RemoveIndex("TS_DM_DocumentStatus");
                    document.RemoveIndex("TS_DM_RouteStatus");
                    document.RemoveIndex("TS_DM_RoutingListName");
                    document.RemoveIndex("TS_DM_RoutingListEndDate");

                    document.RemoveIndex("TS_DM_Sender");
                    document.RemoveIndex("TS_DM_SenderId");
                    document.RemoveIndex("TS_DM_FinalOwner");
                    document.RemoveIndex("TS_DM_FinalOwnerId");
                    document.RemoveIndex("TS_DM_DueDate");
                    document.RemoveIndex("TS_DM_ExpirationDate");
                    document.RemoveIndex("TS_DM_Recipient");
                    document.RemoveIndex("TS_DM_RecipientId");
                    document.RemoveIndex("TS_DM_RecipientNeedToRespond");
                    document.RemoveIndex("TS_DM_RecipientNeedToRespondId");
                }

                document.Save(false);
            }
        }

        /// <summary>
        /// Applies the date override, refreshes the routing indexes from the stored copy, and then
        /// writes the new dates to the active document.
        /// </summary>
        public void HandleOverrideDateEvents(Guid routeTrackingId, RoutingDateOverrideData overrideData)
        {
            RoutingResponseHelper.OverrideDateEvents(routeTrackingId, overrideData);
            UpdateDMDocumentWithLatestRBRValues();
            DMDocument document = _docMgr.ActiveDocument;
            // When either date is overridden, both TS_DM_DueDate and TS_DM_ExpirationDate are
            // written, each taken from overrideData, using the same conversion chain as
            // RouteDocument.
            if (document != null && (overrideData.OverrideDueOn || overrideData.OverrideExpiresOn))
            {
                string dueDateStr = CypressTypeConverter.GetFormattedDateFromCypressDate(overrideData.DueOn.ToOADate());
                object dueDateObj = CypressTypeConverter.GetCypressDate(dueDateStr);
                double dueDate = Convert.ToDouble(dueDateObj, CultureInfo.InvariantCulture);

                string expireDateStr = CypressTypeConverter.GetFormattedDateFromCypressDate(overrideData.ExpiresOn.ToOADate());
                object expireDateObj = CypressTypeConverter.GetCypressDate(expireDateStr);
                double expiresOn = Convert.ToDouble(expireDateObj, CultureInfo.InvariantCulture);

                DMIndexesCollection routingStatIndexes = new DMIndexesCollection();
                routingStatIndexes.Add("TS_DM_DueDate", dueDate);
                routingStatIndexes.Add("TS_DM_ExpirationDate", expiresOn);
                            
                document.SetWorkflowIndex(routingStatIndexes);
                document.Save(false);
            }
        }

        /// <summary>
        /// Records the end of the workflow on the active document: final statuses, the end date,
        /// and removal of the need-to-respond lists. An Approved or Reviewed end then also sets
        /// stamp data, stores the stamp date and applies the stamps. Nothing happens when no
        /// document is active.
        /// </summary>
        public void HandleWorkflowEnds(string documentStatus, string workflowStatus)
        {
            DMDocument document = _docMgr.ActiveDocument;

            if (document != null)
            {
                DateTime now = DateTime.Now;
                string nowDate = CypressTypeConverter.GetFormattedDateFromCypressDate(now.ToOADate());
                object nowDateObj = CypressTypeConverter.GetCypressDate(nowDate);
                double nowValue = Convert.ToDouble(nowDateObj, CultureInfo.InvariantCulture);
                DMIndexesCollection routingEndIndexes = new DMIndexesCollection();
                routingEndIndexes.Add("TS_DM_RouteStatus", workflowStatus);
                routingEndIndexes.Add("TS_DM_DocumentStatus", documentStatus);
                routingEndIndexes.Add("TS_DM_RoutingListEndDate", nowValue);
                document.SetWorkflowIndex(routingEndIndexes);
                document.RemoveIndex("TS_DM_RecipientNeedToRespondId");
                document.RemoveIndex("TS_DM_RecipientNeedToRespond");
                document.Save(false);
            }
            if (documentStatus.Equals(RoutingTrackingConstants.DocumentStatus.Approved) && document != null)
            {
                document.SetApprovedStampData();

                DateTime stampDate = DateTime.Now;
                // The stamp date keeps only the calendar day, so the time of day is not part of
                // TS_DM_DateApproved.
                DateTime stampDateNoTime = stampDate.Date;
                string dateApproved = CypressTypeConverter.GetFormattedDateFromCypressDate(stampDateNoTime.ToOADate());
                document.SetStampDateIndex("TS_DM_DateApproved", dateApproved);

                document.Save(false);
                document.ApplyApprovedStampsToActiveDocument(false);
            }
            if (documentStatus.Equals(RoutingTrackingConstants.DocumentStatus.Reviewed) && document != null)
            {
                document.SetReviewedStampData();

                DateTime stampDate = DateTime.Now;
                // As for approval, only the day is kept in TS_DM_DateReviewed.
                DateTime stampDateNoTime = stampDate.Date;
                string dateReviewed = CypressTypeConverter.GetFormattedDateFromCypressDate(stampDateNoTime.ToOADate());
                document.SetStampDateIndex("TS_DM_DateReviewed", dateReviewed);

                document.Save(false);
                document.ApplyReviewedStampsToActiveDocument(false);
            }
        }

        /// <summary>
        /// Opens its own adapter connection to the vault and server named by Locator, sets the
        /// indexes on the document with this numeric id, and disconnects. The active document is
        /// not used.
        /// </summary>
        private void SetRouteSettingInfo(DMIndexesCollection idxs, int cypressDocId)
        {
            CypressDvaAdapterDocuments cda = new CypressDvaAdapterDocuments();
            cda.Connect(Locator.DocuVaultName, Locator.ServerName);
            CypressDocId cypressId = new CypressDocId();
            cypressId.Id = cypressDocId;
            cda.SetIndexes(cypressId, idxs);
            cda.Disconnect();
        }

        /// <summary>
        /// Pairs two arrays by position: entry i takes name i and value i. Positions with a null
        /// name are skipped, and the values array must be at least as long as the names array.
        /// Example: names [A, null, A] with values [1, 2, 3] give A=1 and A=3. Returns null if
        /// either argument is null.
        /// </summary>
        public static DMIndexesCollection GetDMIndexesForObjects(Object objIndexNamesSrc, Object objIndexValuesSrc)
        {
            if (objIndexNamesSrc == null || objIndexValuesSrc == null)
            {
                return null;
            }

            DMIndexesCollection destCollection = new DMIndexesCollection();

            Array indexNamesArray = (Array)objIndexNamesSrc;
            Array indexValuesArray = (Array)objIndexValuesSrc;

            for (int i = 0; i < indexNamesArray.Length; i++)
            {
                if (indexNamesArray.GetValue(i) != null)
                {
                    String indexName = indexNamesArray.GetValue(i).ToString();
                    object val = indexValuesArray.GetValue(i);
                    destCollection.Add(indexName, val);
                }
            }
            return destCollection;
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Result: every non-routing index from memory, plus each routing index that the stored
        /// copy has. A routing index held only in memory and absent from the stored copy is
        /// dropped, because the clone has already removed it.
        /// </summary>
        private void UpdateDMDocumentWithLatestRBRValues()
        {
            DMDocument document = _docMgr.ActiveDocument;
            if (document != null)
            {
                DMIndexesCollection storedIndexes = document.GetIndexesFromDV();
                DMIndexesCollection currentIndexes = CloneWithoutRoutingIndexes(document.GetIndexes());
                if (storedIndexes != null && currentIndexes != null)
                {
                    foreach (string routingIndex in DMIndexNames.GetRoutingIndexes())
                    {
                        if (storedIndexes[routingIndex] != null)
                        {
                            currentIndexes[routingIndex] = storedIndexes[routingIndex];
                        }
                    }
                    document.SetIndexes(currentIndexes);
                }
            }
        }

        /// <summary>
        /// Looks up the operator by the Guid's string form and returns its name, or an empty string
        /// when there is no such operator.
        /// </summary>
        private string GetUserNameFromId(Guid id)
        {
            string sName = string.Empty;
            DMOperator oprtr = _docMgr.Settings.OperatorList[id.ToString()];
            if (oprtr != null)
            {
                sName = oprtr.Name;
            }
            return sName;
        }

        /// <summary>
        /// Rebuilds the values of one index: existing values minus any whose string exactly equals
        /// an entry of removeVals, followed by newVals. If the index is not on the document,
        /// nothing changes, and newVals are not added either.
        /// </summary>
        private void ReplaceIndexValues(List<string> removeVals, List<string> newVals, string indexName)
        {
            DMDocument document = _docMgr.ActiveDocument;
            DMIndexValuesCollection values = (DMIndexValuesCollection)document.CurrentIndexes[indexName];
            if (values != null)
            {
                document.RemoveIndex(indexName);
                int index = 0;
                // The arrays are sized for the worst case. Slots left unused stay null and are
                // skipped by GetDMIndexesForObjects. Example: values [a, b, c], remove [b], new
                // [d] give names [n, n, n, null] and values [a, c, d, null], which becomes a, c,
                // d.
                int totalIndexValues = values.Count + newVals.Count;
                object[] indexValues = new object[totalIndexValues];
                object[] indexNames = new object[totalIndexValues];
                foreach (object val in values)
                {
                    if (val != null)
                    {
                        string strVal = val.ToString();
                        bool shouldRemove = false;
                        foreach (string remove in removeVals)
                        {
                            if (remove.Equals(strVal))
                            {
                                shouldRemove = true;
                                break;
                            }
                        }
                        if (!shouldRemove)
                        {
                            indexValues.SetValue(strVal, index);
                            indexNames.SetValue(indexName, index);
                            index++;
                        }
                    }
                }
                foreach (string val in newVals)
                {
                    indexValues.SetValue(val, index);
                    indexNames.SetValue(indexName, index);
                    index++;
                }

                // Create an IndexNameValuePair from the source indexes     
                DMIndexesCollection newIndexes = new DMIndexesCollection();

                // The name and value arrays run in parallel, so each new value sits at the same
                // position as its index name.
                IndexNameValuePair pair = new IndexNameValuePair(indexNames, indexValues);
                newIndexes = RBRDocumentHelper.GetDMIndexesForObjects(pair.IndexNames, pair.IndexValues);
                document.SetMultipleIndexes(newIndexes);
            }
        }

        /// <summary>
        /// In a sequential workflow, walks the actions in order. It first finds the current holder,
        /// which is the first received action with no response. After that it returns the first
        /// later action that has not been received, has no response, has a non-empty actor and is
        /// not skipped. Example: [A done, B pending, C unreceived, D unreceived] with C skipped
        /// gives D. Returns Guid.Empty otherwise.
        /// </summary>
        private Guid GetNextSequentialRecipient(RoutingTracking tracking, List<Guid> skippedRecipients)
        {
            Guid nextRecipient = Guid.Empty;
            if (tracking != null && tracking.WorkflowType.Equals(RoutingTrackingConstants.WorkflowType.Sequential))
            {
                bool foundFirstRecipient = false;
                foreach (RoutingTrackingActions action in tracking.Actions)
                {
                    if (!foundFirstRecipient)
                    {
                        if (action.ReceivedOn > DateTime.MinValue && String.IsNullOrEmpty(action.ActionTaken))
                        {
                            foundFirstRecipient = true;
                        }
                    }
                    else if (action.ReceivedOn == DateTime.MinValue && String.IsNullOrEmpty(action.ActionTaken))
                    {
                        Guid currentActor = action.ActorId;
                        if (!currentActor.Equals(Guid.Empty))
                        {
                            bool skipActor = false;
                            foreach (Guid skipped in skippedRecipients)
                            {
                                if (action.ActorId.Equals(skipped))
                                {
                                    skipActor = true;
                                    break;
                                }
                            }
                            if (!skipActor)
                            {
                                nextRecipient = action.ActorId;
                                break;
                            }
                        }
                    }
                }
            }
            return nextRecipient;
        }

        /// <summary>
        /// Removes every skipped person (by id and by name) from the need-to-respond lists. In a
        /// sequential route where a skipped person is a pending actor, it adds the next unskipped
        /// pending person. tracking must not be null.
        /// </summary>
        private void UpdateNeedToRespondIndexesAfterSkip(List<Guid> skippedRecipients, RoutingTracking tracking)
        {
            UpdateDMDocumentWithLatestRBRValues();
            DMDocument document = _docMgr.ActiveDocument;
            if (document != null && document.CurrentIndexes != null)
            {
                List<string> needToRespondAdds = new List<string>();
                List<string> needToRespondAddsName = new List<string>();
                if (tracking.WorkflowType.Equals(RoutingTrackingConstants.WorkflowType.Sequential) && IsCurrentUserToRespondSkipped(skippedRecipients, tracking))
                {
                    Guid nextRecipient = GetNextSequentialRecipient(tracking, skippedRecipients);
                    if (!nextRecipient.Equals(Guid.Empty))
                    {
                        needToRespondAdds.Add(nextRecipient.ToString());
                        needToRespondAddsName.Add(GetOperatorName(nextRecipient));
                    }
                }
                List<string> needToRespondDeletes = new List<string>();
                List<string> needToRespondDeleteNames = new List<string>();
                foreach (Guid remove in skippedRecipients)
                {
                    needToRespondDeletes.Add(remove.ToString());
                    needToRespondDeleteNames.Add(GetOperatorName(remove));
                }
                ReplaceIndexValues(needToRespondDeletes, needToRespondAdds, "TS_DM_RecipientNeedToRespondId");
                ReplaceIndexValues(needToRespondDeleteNames, needToRespondAddsName, "TS_DM_RecipientNeedToRespond");
                document.Save(false);
            }
        }

        /// <summary>
        /// True when any action that has been received but not responded to belongs to someone in
        /// the skipped list.
        /// </summary>
        private bool IsCurrentUserToRespondSkipped(List<Guid> skippedRecipients, RoutingTracking tracking)
        {
            bool currentUserSkipped = false;
            foreach (RoutingTrackingActions action in tracking.Actions)
            {
                if (action.ReceivedOn > DateTime.MinValue && string.IsNullOrEmpty(action.ActionTaken))
                {
                    foreach (Guid skipped in skippedRecipients)
                    {
                        if (skipped.Equals(action.ActorId))
                        {
                            currentUserSkipped = true;
                            break;
                        }
                    }
                }
            }
            return currentUserSkipped;
        }

        /// <summary>
        /// Removes the responding actor from the need-to-respond lists. In a sequential route it
        /// also adds the next pending person, as read from the tracking passed by the caller.
        /// </summary>
        private void UpdateNeedToRespondIndexesAfterResponse(Guid actorId, RoutingTracking tracking)
        {
            UpdateDMDocumentWithLatestRBRValues();
            DMDocument document = _docMgr.ActiveDocument;
            if (document != null && document.CurrentIndexes != null)
            {
                List<string> needToRespondAdds = new List<string>();
                List<string> needToRespondAddsName = new List<string>();
                if (tracking.WorkflowType.Equals(RoutingTrackingConstants.WorkflowType.Sequential))
                {
                    Guid nextRecipient = GetNextSequentialRecipient(tracking, new List<Guid>());
                    if (!nextRecipient.Equals(Guid.Empty))
                    {
                        needToRespondAdds.Add(nextRecipient.ToString());
                        needToRespondAddsName.Add(GetOperatorName(nextRecipient));
                    }
                }
                List<string> needToRespondRemoves = new List<string>();
                // Names are matched as plain strings, so every entry equal to this operator's name
                // is removed from the name list.
                needToRespondRemoves.Add(actorId.ToString());
                List<string> needToRespondRemovesName = new List<string>();
                needToRespondRemovesName.Add(GetOperatorName(actorId));

                ReplaceIndexValues(needToRespondRemoves, needToRespondAdds, "TS_DM_RecipientNeedToRespondId");
                ReplaceIndexValues(needToRespondRemovesName, needToRespondAddsName, "TS_DM_RecipientNeedToRespond");
                document.Save(false);
            }
        }

        /// <summary>
        /// Removes the actor from the need-to-respond lists and adds the forwarded people. In a
        /// parallel route every new recipient is both a recipient and needs to respond. In a
        /// sequential route they only join the recipient lists, and one person is added as needing
        /// to respond, and only while the actor can still respond.
        /// </summary>
        private void UpdateNeedToRespondIndexesAfterResponseWithForward(Guid actorId, List<Guid> newRecipients, RoutingTracking tracking)
        {
            UpdateDMDocumentWithLatestRBRValues();
            DMDocument document = _docMgr.ActiveDocument;
            if (document != null && document.CurrentIndexes != null)
            {
                bool isUserAbleToRespond = IsUserAbleToRespond(actorId, tracking);
                List<string> needToRespondAdds = new List<string>();
                List<string> needToRespondAddsName = new List<string>();
                List<string> recipientAdds = new List<string>();
                List<string> recipientAddsName = new List<string>();
                if (tracking.WorkflowType.Equals(RoutingTrackingConstants.WorkflowType.Sequential))
                {
                    if (isUserAbleToRespond)
                    {
                        Guid nextRecipient = GetNextSequentialRecipient(tracking, new List<Guid>());
                        if (!nextRecipient.Equals(Guid.Empty))
                        {
                            needToRespondAdds.Add(nextRecipient.ToString());
                            needToRespondAddsName.Add(GetOperatorName(nextRecipient));
                        }
                        else
                        {
                            // When no later pending action exists, the first forwarded person is
                            // next, so newRecipients must not be empty on this path.
                            needToRespondAdds.Add(newRecipients[0].ToString());
                            needToRespondAddsName.Add(GetOperatorName(newRecipients[0]));
                        }
                    }
                    foreach (Guid newRecipient in newRecipients)
                    {
                        recipientAdds.Add(newRecipient.ToString());
                        recipientAddsName.Add(GetOperatorName(newRecipient));
                    }
                }
                else
                {
                    foreach (Guid newRecipient in newRecipients)
                    {
                        string name = GetOperatorName(newRecipient);
                        needToRespondAdds.Add(newRecipient.ToString());
                        needToRespondAddsName.Add(name);
                        recipientAdds.Add(newRecipient.ToString());
                        recipientAddsName.Add(name);
                    }
                }

                List<string> needToRespondRemoves = new List<string>();
                needToRespondRemoves.Add(actorId.ToString());
                List<string> needToRespondRemovesName = new List<string>();
                needToRespondRemovesName.Add(GetOperatorName(actorId));

                ReplaceIndexValues(needToRespondRemoves, needToRespondAdds, "TS_DM_RecipientNeedToRespondId");
                ReplaceIndexValues(needToRespondRemovesName, needToRespondAddsName, "TS_DM_RecipientNeedToRespond");
                // Nothing is removed from the recipient lists; forwarded people are only appended
                // there.
                ReplaceIndexValues(new List<string>(), recipientAdds, "TS_DM_RecipientId");
                ReplaceIndexValues(new List<string>(), recipientAddsName, "TS_DM_Recipient");

                document.Save(false);
            }
        }

        /// <summary>
        /// The operator name for an id, or an empty string when the id is not in the operator list.
        /// This is the source of every name written to the routing indexes.
        /// </summary>
        private string GetOperatorName(Guid id)
        {
            string sName = string.Empty;
            DMOperator oprtr = _docMgr.Settings.OperatorList[id.ToString()];
            if (null != oprtr)
            {
                sName = oprtr.Name;
            }
            return sName;
        }
        #endregion
    }
}
