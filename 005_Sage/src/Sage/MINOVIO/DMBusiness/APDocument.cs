using Sage.Diagnostics;

using Sage.MINOVIO.DMItemLists;
using Sage.MINOVIO.DMCommon;

namespace Sage.MINOVIO.DMBusiness
{
    /// <summary>
    /// Utility class for linking DMDocument to an AP invoice.
    /// </summary>
    public class APDocument
    {
        private DMDocument _doc;

        private APDocument()
        {
        }

        /// <summary>
        /// Public constructor.
        /// </summary>
        /// <param name="doc">
        /// DMDocument object.
        /// </param>
        public APDocument(DMDocument doc)
        {
            // doc is stored as given, and every member dereferences it.
            _doc = doc;
        }


        public DMDocument Document
        {
            get
            {
                return _doc;
            }
        }

        /// <summary>
        /// Link an AP Invoice to the document.
        /// </summary>
        /// <param name="vendorId">
        /// AP Vendor Id.
        /// </param>
        /// <param name="invoiceId">
        /// AP Invoice Id.
        /// </param>
        /// <param name="newNamedFile">
        /// AP named file for new invoices.
        /// </param>
        /// <param name="historyNamedFile">
        /// AP named file for invoice history.
        /// </param>
        public void Link(string vendorId, string invoiceId, string newNamedFile,
                         string historyNamedFile)
        {
            // Empty ids are rejected before any lookup. The two named-file arguments are not
            // validated here and are passed on as given.
            ArgumentValidator.ValidateNonEmptyString(vendorId, "vendorId", "APDocument::Link");
            ArgumentValidator.ValidateNonEmptyString(invoiceId, "invoiceId", "APDocument::Link");

            // The AP indexes are fetched before _doc.Link(). If the vendor or invoice lookup
            // throws, the document is never linked.
            DocumentType docType = DVAUpdateDoc.GetAPDocType(_doc.ConfigMediator);
            DMIndexesCollection idxsAP = GetAPData(vendorId, invoiceId, newNamedFile, historyNamedFile, docType);

            _doc.Link();

            // Read after Link(), so the merge starts from the document's indexes as they stand
            // once linked.
            DMIndexesCollection idxsDM = _doc.GetIndexes();
            MergeIndexesAndSave(idxsAP, idxsDM, docType.ActiveIndexes);
        }

        /// <summary>
        /// Determines whether the document is linked to the given AP vendor and invoice.
        /// </summary>
        /// <returns>
        ///  True if the doc is associated with the passed in vendor and invoice, otherwise false.
        /// </returns>
        public bool IsAssociatedWithInvoice(string vendorId, string invoiceId)
        {
            return DvaMessageHelper.DoesLinkedDocExistForVendorAndInvoice(_doc.DMDocId, vendorId, invoiceId);
        }

        /// <summary>
        /// Update the document with the latest AP invoice values.
        /// </summary>
        /// <remarks>
        /// If the document type is no longer AP Invoice, the document is marked as unlinked externally.
        /// </remarks>
        public void UpdateDMDocumentWithLatestAPInvoiceValues()
        {
            DMIndexesCollection idxsDV = _doc.GetIndexesFromDV();

            // PreSaveState is set on both branches. The caller can tell "refreshed from AP" apart
            // from "no longer an AP invoice".
            if (IsDocumentTypeAPInvoice(idxsDV))
            {
                DMIndexesCollection idxsDM = _doc.GetIndexes();
                DMIndexesCollection idxsMerged = idxsDV.Merge(idxsDM);

                _doc.SetIndexes(idxsMerged);
                _doc.PreSaveState = DMDocument.PreSaveReturnVals.DataModifiedExternally;
            }
            else
            {
                _doc.PreSaveState = DMDocument.PreSaveReturnVals.DataUnlinkedExternally;
            }
        }

        /// <summary>
        /// Checks the the document is still linked to an AP invoice. 
        /// </summary>
        /// <returns>True if the document is linked otherwise false.</returns>
        public bool IsDocumentStillLinked()
        {
            // Indexes are re-read from DV on every call, so the answer follows DV's current
            // document type rather than any cached indexes.
            DMIndexesCollection idxsDV = _doc.GetIndexesFromDV();

            return IsDocumentTypeAPInvoice(idxsDV);
        }

        #region Private Methods

        /// <summary>
        /// Clears linked indexes, merges the AP indexes with those from DM and saves the document.
        /// </summary>
        /// <param name="idxsAP">
        /// Indexes from the AP invoice.
        /// </param>
        /// <param name="idxsDM">
        /// Indexes from DM.
        /// </param>
        /// <param name="activeIdxs">
        /// Collection of the active indexes of the AP document type.
        /// </param>
        private void MergeIndexesAndSave(DMIndexesCollection idxsAP, DMIndexesCollection idxsDM, ActiveIndexListCollection activeIdxs)
        {
            ArgumentValidator.ValidateNonNullReference(activeIdxs, "activeIdxs", "APDocument::MergeIndexesAndSave");
            ArgumentValidator.ValidateNonNullReference(idxsAP, "idxsAP", "APDocument::MergeIndexesAndSave");

            // DV indexes and the linked entries in the DM copy are cleared before merging. This
            // way the AP-linked indexes keep no values left from an earlier link, and only the AP
            // invoice values fill them.
            _doc.DocAdapter.ClearDocumentIndexesFromDV(_doc.DocuVaultName, _doc.CypressId);
            DMDocumentHelper.ClearLinkedIndexes(idxsDM, activeIdxs);

            DMIndexesCollection idxs = idxsAP.Merge(idxsDM);

            _doc.SetIndexes(idxs);

            _doc.Save(false);
        }

        /// <summary>
        /// Get indexes for an AP invoice.
        /// </summary>
        /// <param name="vendorId">
        /// AP Vendor ID
        /// </param>
        /// <param name="invoiceId">
        /// AP Invoice Id
        /// </param>
        /// <param name="docType">
        /// DocumentType object
        /// </param>
        /// <returns>
        /// A collection of the appropriate indexes.
        /// </returns>
        private static DMIndexesCollection GetAPData(string vendorId, string invoiceId, string newNamedFile,
                                                     string historyNamedFile, DocumentType apDocType)
        {
            // The using block disposes the helper even when the index lookup throws. The return
            // inside it still disposes.
            using (APEntityHelper helper = new APEntityHelper(vendorId, invoiceId, newNamedFile,
                                                                          historyNamedFile, false))
            {
                return helper.GetDMIndexesForAPInvoice(apDocType);
            }
        }


        /// <summary>
        /// Determines if the document type index is AP Invoice
        /// </summary>
        /// <returns>
        /// True if the document type is AP Invoice, otherwise false.
        /// </returns>
        private bool IsDocumentTypeAPInvoice(DMIndexesCollection idxs)
        {
            DocumentType docType = DMDocumentHelper.GetDocTypeFromIndexes(idxs, _doc.ConfigMediator.DocumentTypeList);

            // docType is null when the type index matches no configured document type. The id
            // comparison is ordinal and case-sensitive.
            return (docType != null && docType.DocumentTypeId == "TS_APInvoice");
        }
        #endregion
    }
}
