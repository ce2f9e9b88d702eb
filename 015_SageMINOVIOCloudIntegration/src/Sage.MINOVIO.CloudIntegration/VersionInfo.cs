/*
 * Answers version queries by forwarding both calls to a DataConnectionVerifier held for the
 * lifetime of the instance and returning its responses unchanged.
 */
using Sage.CRE.CloudConnector.Integration.Interfaces;
using Sage.CRE.CloudConnector.Integration.Interfaces.DataContracts;
using Sage.MINOVIO.CloudIntegration.Common;

namespace Sage.MINOVIO.CloudIntegration
{
    public class VersionInfo : IVersionInfo
    {
        #region Public Methods

        public GetInterfaceVersionResponse GetInterfaceVersion()
        {
            return dcv.GetInterfaceVersion();
        }

        public GetProductVersionResponse GetProductVersion()
        {
            return dcv.GetProductVersion();
        }

        #endregion

        #region Private Fields
        /// <summary>
        /// Created with the instance and shared by both version methods.
        /// </summary>
        private DataConnectionVerifier dcv = new DataConnectionVerifier();
        #endregion
    }
}
