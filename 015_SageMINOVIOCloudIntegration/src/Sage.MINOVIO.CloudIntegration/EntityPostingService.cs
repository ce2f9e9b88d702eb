/*
 * Implements the posting entry points. Each implemented call opens a TraceHelper that logs a
 * header, prints the incoming entries when verbose tracing is on, hands them to a fresh
 * TimeEntryCapture, and passes the response to Done for timing and output before returning it
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Security;
using Sage.CRE.CloudConnector.Integration.Interfaces;
using Sage.CRE.CloudConnector.Integration.Interfaces.DataContracts;
using Sage.MINOVIO.CloudIntegration.Common;
using Sage.MINOVIO.CloudIntegration.EntityPosting;

namespace Sage.MINOVIO.CloudIntegration
{
    public class EntityPostingService : IEntityPosting, IEntityPostingV2
    {
        public PostEntryResponse<TimeEntry> PostTimeEntry(string userName, SecureString password, string connectionInformation, IEnumerable<TimeEntry> timeEntries)
        {
            // connectionInformation is passed where TraceHelper expects a data folder, so it is
            // logged under the "--data folder:" label.
            var trace = new TraceHelper(userName, connectionInformation, "PostTimeEntry");
            // Input is printed before posting, so the submitted data appears in the trace even if
            // the capture call throws, in which case Done is never reached.
            trace.Print(timeEntries, "Data sent from SCA:");

            var timeEntryCapture = new TimeEntryCapture();
            var response = timeEntryCapture.PostTimeEntry(userName, password, connectionInformation, timeEntries);
            trace.Done(response);
            return response;
        }

        public PostEntryResponse<ProductionUnit> PostProductionUnitEntry(string userName, SecureString password, string connectionInformation, IEnumerable<ProductionUnit> productionUnits)
        {
            var trace = new TraceHelper(userName, connectionInformation, "PostProductionUnitEntry");
            trace.Print(productionUnits, "Data sent from SCA:");

            // Using the same helper that is used to post time entries.
            var timeEntryCapture = new TimeEntryCapture();
            var response = timeEntryCapture.PostProductionUnitEntry(userName, password, connectionInformation, productionUnits);
            trace.Done(response);
            return response;
        }

        public PostEntryResponse<EquipmentCost> PostEquipmentCostEntry(string userName, SecureString password, string connectionInformation, IEnumerable<EquipmentCost> equipmentCosts)
        {
            throw new NotImplementedException();
        }

        public PostEntryResponse<TimeEntryV2> PostTimeEntryV2(string userName, SecureString password, string connectionInformation,
            IEnumerable<TimeEntryV2> v2TimeEntries)
        {
            // The V2 path logs under the same PostTimeEntry label as the V1 method, so trace
            // output alone does not tell the two apart.
            var trace = new TraceHelper(userName, connectionInformation, "PostTimeEntry");
            trace.Print(v2TimeEntries, "Data sent from SCA:");

            var timeEntryCapture = new TimeEntryCapture();
            var response = timeEntryCapture.PostTimeEntryV2(userName, password, connectionInformation, v2TimeEntries);
            trace.Done(response);
            return response;
        }
    }
}
