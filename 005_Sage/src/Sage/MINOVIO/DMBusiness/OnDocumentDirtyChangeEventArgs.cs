/*
 * Holds two event payloads: a dirty flag fixed at construction, and a dialog result that handlers
 * may overwrite.
 */
using System;
using System.Xml.XPath;
using System.Windows.Forms;

namespace Sage.MINOVIO.DMBusiness
{
    public class OnDocumentDirtyChangeEventArgs : EventArgs
    {
        private bool _isDirty;

        public OnDocumentDirtyChangeEventArgs(bool isDirty)
        {
            _isDirty = isDirty;
        }

        /// <summary>
        /// Read-only, since the constructor sets it once.
        /// </summary>
        public bool IsDirty
        {
            get { return _isDirty; }
        }
    }

    public class OnDataHasChangedBeforeSaveEventArgs : EventArgs
    {
        private System.Windows.Forms.DialogResult _userResponse;

        public OnDataHasChangedBeforeSaveEventArgs(System.Windows.Forms.DialogResult userResponse)
        {
            _userResponse = userResponse;
        }

        /// <summary>
        /// The setter lets a handler replace the initial response, so the code that raised the
        /// event can read back the handler's choice after the event returns.
        /// </summary>
        public System.Windows.Forms.DialogResult UserResponse
        {
            set { _userResponse = value; }
            get { return _userResponse; }
        }
    }
}
