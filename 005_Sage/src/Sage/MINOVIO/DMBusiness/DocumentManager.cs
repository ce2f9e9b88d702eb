using System;
using Sage.Diagnostics;
using Sage.MINOVIO.DMServiceManager;

namespace Sage.MINOVIO.DMBusiness
{
    /// <summary>
    /// The DM client's controller: the adapter over the active Cypress control, the DM settings, and the document
    /// open in the control (with the stamp generator its stamps are drawn with).
    /// </summary>
    public class DocumentManager
    {
        private readonly IDocumentAdapter _documents;
        private readonly ConfigurationMediator _settings;
        private DMDocument _activeDocument;

        /// <summary>Raised when the active document has been saved.</summary>
        internal static event ActiveDocumentSavedEventHandler ActiveDocumentSaved;

        public DocumentManager(IDocumentAdapter documents, ConfigurationMediator settings)
        {
            ArgumentValidator.ValidateNonNullReference(documents, "documents", "DocumentManager.DocumentManager");
            ArgumentValidator.ValidateNonNullReference(settings, "settings", "DocumentManager.DocumentManager");
            _documents = documents;
            _settings = settings;
        }

        public IDocumentAdapter Documents
        {
            get { return _documents; }
        }

        public ConfigurationMediator Settings
        {
            get { return _settings; }
        }

        public ServiceManager ServiceManager
        {
            get { return _settings.ServiceManager; }
        }

        /// <summary>The document open in the control (null before one is opened).</summary>
        public DMDocument ActiveDocument
        {
            get { return _activeDocument; }
        }

        /// <summary>Makes the control's active document the DM active document and reads its indexes from the DocuVault.</summary>
        public DMDocument OpenActiveDocument()
        {
            DMDocument doc = new DMDocument(_documents, _settings);
            doc.StampGeneratorRef = new StampGenerator(this);
            doc.CypressId = _documents.GetActiveDocument();
            // _activeDocument is replaced before PopulateCurrentIndexes runs, so if reading the
            // indexes throws, ActiveDocument already refers to the new, partly loaded document.
            _activeDocument = doc;
            doc.PopulateCurrentIndexes();
            return doc;
        }

        public static void OnActiveDocumentSavedEvent(DMDocument doc)
        {
            // Copying to a local keeps the null check and the call on the same delegate, even if
            // the last subscriber detaches in between.
            ActiveDocumentSavedEventHandler handler = ActiveDocumentSaved;
            if (handler != null)
            {
                handler(doc, EventArgs.Empty);
            }
        }
    }
}
