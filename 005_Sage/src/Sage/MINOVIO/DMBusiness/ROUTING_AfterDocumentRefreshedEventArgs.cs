using System;




namespace Sage.MINOVIO.DMBusiness
{
    //=====================================================================================

    /// <summary>
    /// Custom argument for AfterDocumentRefresh event.
    /// </summary>
    public class AfterDocumentRefreshedEventArgs : EventArgs
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public AfterDocumentRefreshedEventArgs()
        {
        }
    }
    //=====================================================================================

    /// <summary>
    /// Custom event argument carrying an exception
    /// raised by the Cypress adapter.
    /// </summary>
    public class OnCypressAdapterExceptionEventArgs : EventArgs
    {
        /// <summary>
        /// Local exc object
        /// </summary>
        private Sage.MINOVIO.CypressUIAdapters.DMCypressAdapterException _exc = null;

        /// <summary>
        /// Constructor initializing local variables
        /// </summary>
        /// <param name="exc">The exception object carried by this event</param>
        public OnCypressAdapterExceptionEventArgs(Sage.MINOVIO.CypressUIAdapters.DMCypressAdapterException exc)
        {
            // The exception is stored as passed, with no null check, so handlers reading Exception
            // get null if the raiser passed null.
            _exc = exc;
        }

        /// <summary>
        /// Interesting part of this event to raise.
        /// </summary>
        public Sage.MINOVIO.CypressUIAdapters.DMCypressAdapterException Exception
        {
            // There is no setter, so the carried exception is fixed at construction and every
            // handler of one raised event sees the same instance.
            get
            {
                return _exc;
            }
        }
    }
}
