using System;
using System.Collections;
using System.Collections.Generic;
using Sage.MINOVIO.DMCommon;
using Sage.MINOVIO.DMItemLists;
using Sage.Diagnostics;

namespace Sage.MINOVIO.DMBusiness
{
    /// <summary>
    /// Moves index values between document types when a document is linked or unlinked, and maps
    /// stamp types to the index names that hold their ids.
    /// </summary>
    public static class DMDocumentHelper
    {
        #region Constants

        /// <summary>
        /// Special internal stamp ids
        /// </summary>
        private const string _stampNameReceived = "Received";
        private const string _stampNameReviewed = "Reviewed";
        private const string _stampNameApproved = "Approved";
        private const string _stampNameCoding = "Coding";

        #endregion

        /// <summary>
        /// This one needs stamp info for some reason.
        /// </summary>
        /// <param name="unlinking"></param>
        /// <param name="docTypeOld"></param>
        /// <param name="docTypeNew"></param>
        /// <param name="idxsOld"></param>
        /// <param name="idxsNew"></param>
        public static void PrefillIndexesFromOld(bool unlinking, DocumentType docTypeOld, DocumentType docTypeNew, StampLayoutManager stampLayoutMgr, DMIndexesCollection idxsOld, DMIndexesCollection idxsNew)
        {
            ArgumentValidator.ValidateNonNullReference(docTypeOld, "docTypeOld", "DMDocumentHelper.PrefillIndexesFromOld");
            ArgumentValidator.ValidateNonNullReference(docTypeNew, "docTypeNew", "DMDocumentHelper.PrefillIndexesFromOld");
            ArgumentValidator.ValidateNonNullReference(stampLayoutMgr, "stampLayoutMgr", "DMDocumentHelper.PrefillIndexesFromOld");
            ArgumentValidator.ValidateNonNullReference(idxsOld, "idxsOld", "DMDocumentHelper.PrefillIndexesFromOld");
            ArgumentValidator.ValidateNonNullReference(idxsNew, "idxsNew", "DMDocumentHelper.PrefillIndexesFromOld");

            // determine the docTypeBasis to use for crossover of values:
            // if the new doc type is normal, then it's the only one to use
            // if we're unlinking, it's the old one
            DocumentType basisForCrossoverValues = (DocTypeIsUnlinkedOrHistory(docTypeNew.DocumentTypeId)) ? docTypeOld : docTypeNew;
            // The basis decides which coding pane and active indexes count. When the new type is
            // TS_Unlinked or TS_History, that is the old type.
            ArrayList codingIndexesInUse = basisForCrossoverValues.CodingIndexesInUse;
            bool idxUsedInCodingPane, idxShouldPrefill, idxUsedInSpecificStamp;
            DMIndexValuesCollection valsCol;

            foreach (ActiveIndex idx in basisForCrossoverValues.ActiveIndexes)
            {
                idxUsedInCodingPane = codingIndexesInUse.Contains(idx);
                idxShouldPrefill = IndexShouldPrefillOnLinkedDocType(docTypeNew, idx);
                // Stamp ids always come from the new type, even when the basis is the old one.
                // GetIndexesAfterUnlink gives both types the same ids before calling.
                idxUsedInSpecificStamp = IndexUsedInSpecificStamp(idx.IndexId, docTypeNew.ReceivedStampId, docTypeNew.CodingStampId,
                    docTypeNew.ReviewedStampId, docTypeNew.ApprovedStampId, stampLayoutMgr);

                // When unlinking, every active index of the basis is copied. Otherwise the index
                // must be on the coding pane or one of the four stamps, and allowed to prefill.
                if (unlinking || ((idxUsedInCodingPane || idxUsedInSpecificStamp) && idxShouldPrefill != false))
                {
                    valsCol = idxsOld[idx.IndexId] as DMIndexValuesCollection;
                    // An index missing from idxsOld, or not holding a value collection, leaves
                    // idxsNew unchanged for that id rather than cleared.
                    if (valsCol != null)
                    {
                        idxsNew[idx.IndexId] = valsCol;
                    }
                }
            }

            // overwrite the new DM ID to match the old one
            object singleValue = idxsOld.GetSingleValue("TS_DM_DocID");
            // The old DM id is copied as a string, so the document keeps its identity across the
            // type change.
            if (singleValue != null)
            {
                idxsNew["TS_DM_DocID"] = singleValue.ToString();
            }

            if (idxsNew.Count <= 0)
                idxsNew = null;
        }

        public static DocumentType GetDocTypeFromIndexes(DMIndexesCollection idxs, DocumentTypeList docTypesList)
        {
            if (idxs == null || docTypesList == null)
                return null;

            // now get the doc type id from the indexes
            // will return "" if it can't get a doc type id
            string docTypeDescFromIndexes = GetDocTypeDescriptionFromIndexes(idxs);
            // An empty description means CP_DM_TYPE was absent. A present but unknown description
            // still returns null from FindFromDescription.
            if (docTypeDescFromIndexes.Length > 0)
                return docTypesList.FindFromDescription(docTypeDescFromIndexes);

            return null;
        }

        public static string GetStampIdFromIndexes(StampTypes stampType, DMIndexesCollection idxs)
        {
            string stampIndexName = GetIndexNameForStampType(stampType);
            string stampId = "";

            if (idxs != null)
            {
                object objValue = idxs.GetSingleValue(stampIndexName);
                if (objValue != null)
                {
                    // This is a direct cast, so a non-string value throws InvalidCastException.
                    // The empty string is returned when idxs is null or the index is absent.
                    stampId = (string)objValue;
                }
            }

            return stampId;
        }

        /// <summary>
        /// Any id other than the three names, including null, maps to stCoding. The comparison is
        /// case-sensitive, so "received" also gives stCoding.
        /// </summary>
        public static StampTypes GetStampTypeForStampId(string stampId)
        {
            /* this is a hack into deprecating the concept of static stamps in a DM stored Doc but allow
         * us to continue having hard-coded indexes representing a stamp's values in our DMs.
         * 
         * If the stamp id is not one of the below 3 static stamp names, it automatically returns coding.
         * This is done to allow all stamps created in the Coding Pane to have a db entry in CODING_DATA, rather than 4.
         */
            if (String.Compare(stampId, _stampNameReceived) == 0)
                return StampTypes.stReceived;
            else if (String.Compare(stampId, _stampNameReviewed) == 0)
                return StampTypes.stReviewed;
            else if (String.Compare(stampId, _stampNameApproved) == 0)
                return StampTypes.stApproved;

            return StampTypes.stCoding;
        }

        public static bool IndexUsedInStamp(string indexId, string stampId, StampLayoutManager stampLayoutMgr)
        {
            if (stampLayoutMgr != null)
            {
                StampLayout stampLayout = stampLayoutMgr.GetStampById(stampId);
                if (stampLayout != null)
                {
                    return stampLayout.UsesIndex(indexId);
                }
            }
            return false;
        }

        public static string GetIndexNameForStampType(StampTypes stampType)
        {
            if (stampType == StampTypes.stCoding)
                return "TS_DM_CodingStamp";
            if (stampType == StampTypes.stReceived)
                return "TS_DM_ReceivedStamp";
            if (stampType == StampTypes.stReviewed)
                return "TS_DM_ReviewedStamp";
            // Every value not matched above, including undefined enum values, maps to the approved
            // stamp index.
            return "TS_DM_ApprovedStamp";
        }

        public static bool IsEmptyDocTypeSelected(string idxId, object val, ConfigurationMediator configMediator)
        {
            // Only CP_DM_TYPE can give true, and only for a description missing from the list. A
            // non-string val throws on the cast.
            ArgumentValidator.ValidateNonNullReference(configMediator, "configMediator", "DMDocumentHelper.IsEmptyDocTypeSelected");
            /* if doctype is there and we cant find it from the list its because its empty. */
            if (idxId == "CP_DM_TYPE" && val != null &&
                configMediator.DocumentTypeList.FindFromDescription((String)val) == null)
            {
                return true;
            }

            return false;
        }

        public static string GetNewDMDocId()
        {
            // A new random GUID in the default hyphenated form on every call.
            return ((Guid.NewGuid())).ToString();
        }

        /// <summary>
        /// Get the various indexes coming and going from unlinked
        /// </summary>
        /// <returns></returns>
        public static DMIndexesCollection GetIndexesAfterUnlink(bool isServer, DocumentType docTypeOld, DocumentType docTypeNew, DMIndexesCollection idxsOld)
        {
            ArgumentValidator.ValidateNonNullReference(docTypeNew, "docTypeNew", "DMDocumentHelper.GetIndexesAfterUnlink");
            ArgumentValidator.ValidateNonNullReference(docTypeOld, "docTypeOld", "DMDocumentHelper.GetIndexesAfterUnlink");

            DMIndexesCollection idxsNew = new DMIndexesCollection();

            StampLayoutManager stampLayoutMgr = new StampLayoutManager();
            // Off the server the manager is used exactly as constructed.
            if (isServer)
            {
                // on the server, the stamps will be loaded from default only. since we're unlinking, this doesn't matter
                stampLayoutMgr.PopulateOnServerFromDefault();
            }

            // what is weird in this situation is 
            //  1. the list of stamps for coding will come from the new doctype but the ones for history will come from the old
            //      tryingto preserve "coding" while unlinking.
            //  2. if you unlinkk and there is an invalid  received/coding stamp, it will crash.
            // to deal with first issue, i am keeping the ids from the old doctype even though we are keeping the doc type of the new
            // to deal with second issue, just need to ignore stamp data in PrefillIndexesFromOld
            string stampIdReceivedCurr = GetStampIdFromIndexes(StampTypes.stReceived, idxsOld);
            // Read before either doc type is changed. A missing stamp index yields the empty
            // string, which is then assigned to both types.
            string stampIdCodingCurr = GetStampIdFromIndexes(StampTypes.stCoding, idxsOld);
            string stampIdReviewCurr = GetStampIdFromIndexes(StampTypes.stReviewed, idxsOld);
            string stampIdApproveCurr = GetStampIdFromIndexes(StampTypes.stApproved, idxsOld);
            string stampIndexNameReceived = GetIndexNameForStampType(StampTypes.stReceived);
            string stampIndexNameCoding = GetIndexNameForStampType(StampTypes.stCoding);
            string stampIndexNameReviewed = GetIndexNameForStampType(StampTypes.stReviewed);
            string stampIndexNameApproved = GetIndexNameForStampType(StampTypes.stApproved);

            // set both doc types to point to the current stamps; this way when the history level indexes are loaded
            // they'll use the same stamps that the doc type is pointing at
            docTypeNew.ReceivedStampId = stampIdReceivedCurr;
            // Both types get identical ids, so the stamp check in PrefillIndexesFromOld, which
            // reads the new type, sees the old document's stamps.
            docTypeNew.CodingStampId = stampIdCodingCurr;
            docTypeNew.ReviewedStampId = stampIdReviewCurr;
            docTypeNew.ApprovedStampId = stampIdApproveCurr;
            docTypeOld.ReceivedStampId = stampIdReceivedCurr;
            docTypeOld.CodingStampId = stampIdCodingCurr;
            docTypeOld.ReviewedStampId = stampIdReviewCurr;
            docTypeOld.ApprovedStampId = stampIdApproveCurr;

            if (docTypeOld != null && docTypeNew != null && stampLayoutMgr != null && idxsOld != null && idxsNew != null)
            {
                // Passing unlinking as true copies every active index that has a value, whatever
                // the stamps say.
                DMDocumentHelper.PrefillIndexesFromOld(true, docTypeOld, docTypeNew, stampLayoutMgr, idxsOld, idxsNew);
            }

            // set the new doc type id from the item list of the given configurator
            idxsNew["CP_DM_TYPE"] = docTypeNew.Description;

            // These values are set after the prefill, so the type, former type and linked flag
            // replace any copied values under the same keys.
            idxsNew["TS_DM_FormerDocType"] = docTypeOld.Description;
            idxsNew["TS_DM_Linked"] = CypressTypeConverter.GetCypressBoolean("false");

            if (!String.IsNullOrEmpty(stampIndexNameReceived))
            {
                // Only the received and coding stamp ids are written back. Reviewed and approved
                // ids are not set here.
                idxsNew[stampIndexNameReceived] = stampIdReceivedCurr;
            }
            if (!String.IsNullOrEmpty(stampIndexNameCoding))
            {
                idxsNew[stampIndexNameCoding] = stampIdCodingCurr;
            }

            return idxsNew;
        }

        public static bool ActiveIndexIsLinked(ActiveIndex idx)
        {
            ArgumentValidator.ValidateNonNullReference(idx, "idx", "DMDocumentHelper.ActiveIndexIsLinked");
            // An index counts as linked only when both its field name and its table name are
            // non-empty.
            return (!String.IsNullOrEmpty(idx.FieldName) && !String.IsNullOrEmpty(idx.DBTableName));
        }

        public static void ClearLinkedIndexes(DMIndexesCollection idxs, ActiveIndexListCollection activeIdxs)
        {
            ArgumentValidator.ValidateNonNullReference(idxs, "idxs", "DMDocumentHelper.ClearLinkedIndexes");
            ArgumentValidator.ValidateNonNullReference(activeIdxs, "activeIdxs", "DMDocumentHelper.ClearLinkedIndexes");

            // this just removes all the linked indexes from the collection
            foreach (ActiveIndex idx in activeIdxs)
            {
                if (ActiveIndexIsLinked(idx))
                {
                    idxs.Remove(idx.IndexId);
                }
            }
        }

        /// <summary>
        /// Get's the doc type id from the indexes, sort of
        /// this is a work around still for the the fact that only the description
        /// is in the indexes so far.  It gets the description out and then fetches
        /// the doc type from the list so it can get the dt id.
        /// </summary>
        /// <returns>doc type id of the doc currently loaded in this DM</returns>
        public static string GetDocTypeIdFromIndexes(DMIndexesCollection idxs, DocumentTypeList docTypesList)
        {
            DocumentType docType = GetDocTypeFromIndexes(idxs, docTypesList);
            // Returns null when idxs or the list is null, CP_DM_TYPE is absent, or no type has
            // that description.
            return (docType == null) ? null : docType.DocumentTypeId;
        }

        /// <summary>
        /// This gets the doc type description out of the indexes
        /// </summary>
        /// <param name="idxs">indexes</param>
        /// <returns></returns>
        private static string GetDocTypeDescriptionFromIndexes(DMIndexesCollection idxs)
        {
            object value = idxs.GetSingleValue("CP_DM_TYPE");
            if (value != null)
                return value.ToString();
            return "";
        }

        private static bool DocTypeIsUnlinkedOrHistory(string docTypeId)
        {
            // An exact, case-sensitive match on the two special ids.
            return (docTypeId == "TS_Unlinked" || docTypeId == "TS_History");
        }

        private static bool IndexUsedInSpecificStamp(string idxId, string stampIdRec, string stampIdCoding, string stampIdReview, string stampIdApprove, StampLayoutManager stampLayoutMgr)
        {
            return (IndexUsedInStamp(idxId, stampIdRec, stampLayoutMgr) ||
                    IndexUsedInStamp(idxId, stampIdCoding, stampLayoutMgr) ||
                    IndexUsedInStamp(idxId, stampIdReview, stampLayoutMgr) ||
                    IndexUsedInStamp(idxId, stampIdApprove, stampLayoutMgr));
        }

        private static bool IndexShouldPrefillOnLinkedDocType(DocumentType docType, ActiveIndex idx)
        {
            // On a non-linked type every index may prefill. On a linked type only indexes neither
            // read-only nor hidden in the coding pane may.
            return (!docType.LinkedDocType || (!idx.ReadOnlyInCodingPane && !idx.HideInCoding));
        }
    }
}
