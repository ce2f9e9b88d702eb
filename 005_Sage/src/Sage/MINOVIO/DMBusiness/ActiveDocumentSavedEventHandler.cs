/*
 * Declares the handler signature for notices that the active document has been saved.
 */
using System;
using System.Windows.Forms;

namespace Sage.MINOVIO.DMBusiness
{
    internal delegate void ActiveDocumentSavedEventHandler(object sender, EventArgs args);
}
