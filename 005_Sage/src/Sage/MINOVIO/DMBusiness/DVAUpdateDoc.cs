using Sage.MINOVIO.DMCommon;
using Sage.MINOVIO.DMItemLists;

namespace Sage.MINOVIO.DMBusiness
{
    /// <summary>
    /// Document-type look-ups of the DocuVault updates.
    /// </summary>
    public static class DVAUpdateDoc
    {
        /// <summary>
        /// The AP invoice document type ("TS_APInvoice") of the settings.
        /// </summary>
        public static DocumentType GetAPDocType(ConfigurationMediator configMediator)
        {
            DocumentType docType = configMediator.DocumentTypeList.DocTypeCollection["TS_APInvoice"];
            // A missing "TS_APInvoice" entry becomes a DMBaseException, so callers never receive
            // null from this method.
            if (docType == null)
            {
                throw new DMBaseException(Resources.msgCouldNotGetAPDocType);
            }
            return docType;
        }
    }
}
