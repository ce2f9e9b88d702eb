/*
 * Answers report requests by creating a new ReportRequester for each call and forwarding every
 * argument to its same-named method, returning that response unchanged. The class holds no fields,
 * so nothing carries over between calls and the two methods can be called in any order.
 */
using System.Security;
using Sage.MINOVIO.ReportAccessor;
using Sage.CRE.CloudConnector.Integration.Interfaces;
using Sage.CRE.CloudConnector.Integration.Interfaces.DataContracts;

namespace Sage.MINOVIO.CloudIntegration
{
    public class ReportRequest : IReportRequest
    {
      #region IReportRequest members

      public ReportListResponse ReportList(string userName, SecureString password, string connectionInformation, string hashValue)
      {
        // A fresh requester per call means no requester state is shared between calls.
        ReportRequester rr = new ReportRequester();
        return rr.ReportList(userName, password, connectionInformation, hashValue);
      }

      public RequestReportResponse RequestReport(string userName, SecureString password, string connectionInformation, string reportUniqueIdentifier, string reportResponseFilepath, ReportParamValue[] parameterValues, SystemFilterParamValue[] filterValues)
      {
        ReportRequester rr = new ReportRequester();
        // The parameter and filter arrays are passed along as given, so null or empty arrays reach
        // the requester untouched.
        return rr.RequestReport(userName, password, connectionInformation, reportUniqueIdentifier,reportResponseFilepath, parameterValues, filterValues);
      }

      #endregion
    }
}
