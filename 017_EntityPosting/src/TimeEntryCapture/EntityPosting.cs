/*
 * Receives time entries and production units through the cloud connector interfaces and hands them
 * to a payroll or job cost service for a company data folder, returning a PostEntryResponse for
 * each batch. Each posting method follows the same sequence: hook the assembly resolver, create a
 * DataConnectionProvider, open the service in a using block, check the data folder, establish the
 * connection, send the batch, then build the response from the service's accepted and rejected
 * items. Errors and traces are collected in lists shared with the service. An exception that
 * escapes this sequence becomes a fatal-error response instead of being rethrown. Equipment cost
 * posting is not supported and throws.
 */
using System;
using System.Collections.Generic;
using System.Security;

using Sage.CRE.CloudConnector.Integration.Interfaces;
using Sage.CRE.CloudConnector.Integration.Interfaces.DataContracts;
using Sage.MINOVIO.CloudIntegration.Common;
using System.IO;

namespace Sage.MINOVIO.CloudIntegration.EntityPosting
{
    /// <summary>
    /// Implements both posting interface versions: PostTimeEntry and PostTimeEntryV2 go through
    /// PayrollService, and production units go through JobCostService.
    /// </summary>
    public class TimeEntryCapture : IEntityPosting, IEntityPostingV2
    {
        #region IEntityPosting methods
        /// <summary>
        /// Posts the time entry.
        /// </summary>
        /// <param name="username">The username.</param>
        /// <param name="password">The password.</param>
        /// <param name="dataFolderPath">The data folder path.</param>
        /// <param name="timeEntries">The time entries.</param>
        /// <returns></returns>
        public PostEntryResponse<TimeEntry> PostTimeEntry(string username, SecureString password, string dataFolderPath, IEnumerable<TimeEntry> timeEntries)
        {
			// The handler is registered on the current AppDomain before any service type is
			// created, so assembly loads that fail during the call are routed to CloudUtility's
			// handler.
			AppDomain currentDomain = AppDomain.CurrentDomain;
			currentDomain.AssemblyResolve += CloudUtility.AssemblyResolveHandler;        
		
            // These lists are given to the service and passed by reference to FormatExceptionText,
            // so error and trace entries from each stage reach the response.
            var errors = new List<ErrorInformation>();
            var traces = new List<string>();
            // Starts true and becomes false only on a bad folder, an exception, or a false return
            // from the send call; it decides which response constructor is used below.
            var result = true;
            try
            {
                // Created before the folder check, so it is also disposed explicitly on the
                // bad-folder branch, not only after a connection.
                var dataConnectionProvider = new DataConnectionProvider(username, password, dataFolderPath);

                var isConnectionEstablished = false;

                // The service gets the password as plain text, while the provider keeps the
                // SecureString; the using block disposes the service on the return inside it as
                // well as when an exception leaves it.
                using (var service = new PayrollService(username, password.ToUnencryptedString(), dataFolderPath))
                {
                    // Assigned before any work, so entries the service records go into the same
                    // lists this method adds to.
                    service.Errors = errors;
                    service.Traces = traces;
                    // A null, empty or nonexistent folder skips both the connection and the send,
                    // and yields an error response with the formatted path message.
                    if (string.IsNullOrEmpty(dataFolderPath) || !Directory.Exists(dataFolderPath))
                    {
                        var error = string.Format(Common.StringResource.PathForCompanyError, dataFolderPath);
                        errors.Add(new ErrorInformation(error, error));
                        result = false;
                        dataConnectionProvider.Dispose();
                    }
                    else
                    {
                        try
                        {
                            // The connection must be established before sending; if
                            // EstablishConnection throws, the flag stays false and the catch below
                            // records the exception.
                            dataConnectionProvider.EstablishConnection();
                            isConnectionEstablished = true;
                            result = service.SendTransactionsToPayroll(timeEntries);
                        }
                        catch (Exception ex)
                        {
                            // The exception text goes into the shared lists instead of being
                            // rethrown, so the caller still gets a normal response with whatever
                            // the service accepted or rejected before the failure.
                            CloudUtility.FormatExceptionText(ex, "", ref errors, ref traces);
							result = false;
                        }
                        finally
                        {
                            // The flag ties disposal to EstablishConnection having returned, so
                            // the provider is disposed here only after a connection was made.
                            if (isConnectionEstablished)
                            {
                                dataConnectionProvider.Dispose();
                            }
                        }
                    }

                    PostEntryResponse<TimeEntry> response;
                    // On success only the traces are returned; on failure the errors are passed
                    // with new TimeSpan(0, 5, 0), which is 0 hours, 5 minutes and 0 seconds.
                    if (result)
                    {
                        response = new PostEntryResponse<TimeEntry>(service.Traces);
                    }
                    else
                    {
                        response = new PostEntryResponse<TimeEntry>(service.Errors, new TimeSpan(0, 5, 0), service.Traces);
                    }

                    // Accepted and rejected items are copied onto the response in both cases, so a
                    // failed batch still reports the items the service sorted before it stopped.
                    response.AcceptedPostings = service.AcceptedTimeEntries;
                    response.RejectedPostings = service.RejectedTimeEntries;


                    return response;
                }

            }

            catch (Exception ex)
            {
                // Reached when a constructor, the using block or the response building throws; the
                // response holds the fixed header, the exception message and at most one level of
                // inner message, with an empty trace list and no accepted or rejected postings
                // assigned.
                var localErrors = new List<ErrorInformation>();
                localErrors.Add(new ErrorInformation("Fatal error initializing Time Entry:"));
                localErrors.Add(new ErrorInformation(ex.Message));
                if (ex.InnerException != null)
                {
                    localErrors.Add(new ErrorInformation("***Inner exception:"));
                    localErrors.Add(new ErrorInformation(ex.InnerException.Message));

                }
                // The same five-minute TimeSpan is used here as on the ordinary failure path.
                var response = new PostEntryResponse<TimeEntry>(localErrors, new TimeSpan(0, 5, 0), new List<string>());

                return response;
            }
        }

        /// <summary>
        /// Posts the equipment cost entry.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="password">The password.</param>
        /// <param name="dataFolderPath">The data folder path.</param>
        /// <param name="equipmentCosts">The equipment costs.</param>
        /// <returns></returns>
        public PostEntryResponse<EquipmentCost> PostEquipmentCostEntry(string userName, SecureString password, string dataFolderPath, IEnumerable<EquipmentCost> equipmentCosts)
        {
            // Always throws, so equipment costs cannot be posted through this class.
            throw new NotSupportedException();
        }
        #endregion

        #region IEntityPostingV2 methods
        /// <summary>
        /// Posts the production unit entry.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="password">The password.</param>
        /// <param name="dataFolderPath">The data folder path.</param>
        /// <param name="productionUnits">The production units.</param>
        /// <returns></returns>
        public PostEntryResponse<ProductionUnit> PostProductionUnitEntry(string userName, SecureString password, string dataFolderPath, IEnumerable<ProductionUnit> productionUnits)
        {
            // Follows the same sequence as PostTimeEntry, but uses JobCostService and sends the
            // batch through SendTransactionsToJobCost.
            AppDomain currentDomain = AppDomain.CurrentDomain;
            currentDomain.AssemblyResolve += CloudUtility.AssemblyResolveHandler;

            var errors = new List<ErrorInformation>();
            var traces = new List<string>();
            var result = true;
            try
            {
                // As in PostTimeEntry, the provider is disposed on the bad-folder branch or only
                // after a successful EstablishConnection.
                var dataConnectionProvider = new DataConnectionProvider(userName, password, dataFolderPath);

                var isConnectionEstablished = false;

                using (var service = new JobCostService(userName, password.ToUnencryptedString(), dataFolderPath))
                {
                    service.Errors = errors;
                    service.Traces = traces;
                    if (string.IsNullOrEmpty(dataFolderPath) || !Directory.Exists(dataFolderPath))
                    {
                        var error = string.Format(Common.StringResource.PathForCompanyError, dataFolderPath);
                        errors.Add(new ErrorInformation(error, error));
                        result = false;
                        dataConnectionProvider.Dispose();
                    }
                    else
                    {
                        try
                        {
                            dataConnectionProvider.EstablishConnection();
                            isConnectionEstablished = true;
                            // The return value of SendTransactionsToJobCost decides between the
                            // success and the error response.
                            result = service.SendTransactionsToJobCost(productionUnits);
                        }
                        catch (Exception ex)
                        {
                            // Errors are recorded in the shared lists and the method still builds
                            // a response from the service's production unit collections.
                            CloudUtility.FormatExceptionText(ex, "", ref errors, ref traces);
  
                            result = false;
                        }
                        finally
                        {
                            if (isConnectionEstablished)
                            {
                                dataConnectionProvider.Dispose();
                            }
                        }
                    }

                    PostEntryResponse<ProductionUnit> response;
                    if (result)
                    {
                        response = new PostEntryResponse<ProductionUnit>(service.Traces);
                    }
                    else
                    {
                        response = new PostEntryResponse<ProductionUnit>(service.Errors, new TimeSpan(0, 5, 0), service.Traces);
                    }

                    // Production unit results come from the JobCostService collections, whichever
                    // constructor was used.
                    response.AcceptedPostings = service.AcceptedProductionUnits;
                    response.RejectedPostings = service.RejectedProductionUnits;


                    return response;
                }

            }

            catch (Exception ex)
            {
                // The header text here is the same one the time entry methods use.
                var localErrors = new List<ErrorInformation>();
                localErrors.Add(new ErrorInformation("Fatal error initializing Time Entry:"));
                localErrors.Add(new ErrorInformation(ex.Message));
                if (ex.InnerException != null)
                {
                    localErrors.Add(new ErrorInformation("***Inner exception:"));
                    localErrors.Add(new ErrorInformation(ex.InnerException.Message));

                }
                var response = new PostEntryResponse<ProductionUnit>(localErrors, new TimeSpan(0, 5, 0), new List<string>());

                return response;
            }
        }

        /// <summary>
        /// Posts the time entry.
        /// </summary>
        /// <param name="username">The username.</param>
        /// <param name="password">The password.</param>
        /// <param name="dataFolderPath">The data folder path.</param>
        /// <param name="timeEntries">The time entries.</param>

        /// <returns></returns>
        public PostEntryResponse<TimeEntryV2> PostTimeEntryV2(string username, SecureString password, string dataFolderPath, IEnumerable<TimeEntryV2> timeEntries)
        {
            // Same sequence as PostTimeEntry, with a TimeEntryV2 batch passed to
            // PayrollService.SendTransactionsToPayroll.
            AppDomain currentDomain = AppDomain.CurrentDomain;
            currentDomain.AssemblyResolve += CloudUtility.AssemblyResolveHandler;

            var errors = new List<ErrorInformation>();
            var traces = new List<string>();
            var result = true;
            try
            {
                var dataConnectionProvider = new DataConnectionProvider(username, password, dataFolderPath);

                var isConnectionEstablished = false;

                using (var service = new PayrollService(username, password.ToUnencryptedString(), dataFolderPath))
                {
                    service.Errors = errors;
                    service.Traces = traces;
                    if (string.IsNullOrEmpty(dataFolderPath) || !Directory.Exists(dataFolderPath))
                    {
                        var error = string.Format(Common.StringResource.PathForCompanyError, dataFolderPath);
                        errors.Add(new ErrorInformation(error, error));
                        result = false;
                        dataConnectionProvider.Dispose();
                    }
                    else
                    {
                        try
                        {
                            dataConnectionProvider.EstablishConnection();
                            isConnectionEstablished = true;
                            // The boolean returned by the payroll service decides which response
                            // constructor is used.
                            result = service.SendTransactionsToPayroll(timeEntries);
                        }
                        catch (Exception ex)
                        {
                            // The failure is recorded in the shared lists and turned into an error
                            // response, not rethrown.
                            CloudUtility.FormatExceptionText(ex, "", ref errors, ref traces);
 
                            result = false;
                        }
                        finally
                        {
                            if (isConnectionEstablished)
                            {
                                dataConnectionProvider.Dispose();
                            }
                        }
                    }

                    PostEntryResponse<TimeEntryV2> response;
                    if (result)
                    {
                        response = new PostEntryResponse<TimeEntryV2>(service.Traces);
                    }
                    else
                    {
                        response = new PostEntryResponse<TimeEntryV2>(service.Errors, new TimeSpan(0, 5, 0), service.Traces);
                    }

                    // Results are read from the V2 accepted and rejected collections, not from
                    // AcceptedTimeEntries and RejectedTimeEntries.
                    response.AcceptedPostings = service.AcceptedV2TimeEntries;
                    response.RejectedPostings = service.RejectedV2TimeEntries;


                    return response;
                }

            }

            catch (Exception ex)
            {
                var localErrors = new List<ErrorInformation>();
                localErrors.Add(new ErrorInformation("Fatal error initializing Time Entry:"));
                localErrors.Add(new ErrorInformation(ex.Message));
                if (ex.InnerException != null)
                {
                    localErrors.Add(new ErrorInformation("***Inner exception:"));
                    localErrors.Add(new ErrorInformation(ex.InnerException.Message));

                }
                // No traces are included on this path, even when some were recorded before the
                // exception.
                var response = new PostEntryResponse<TimeEntryV2>(localErrors, new TimeSpan(0, 5, 0), new List<string>());

                return response;
            }
        }

        #endregion
    }
}
