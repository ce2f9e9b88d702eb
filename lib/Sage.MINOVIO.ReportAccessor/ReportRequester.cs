/*
 * Serves a company's report list and its report runs to the cloud connector. Both calls first sign
 * in to the data folder passed as connection information and load its REPORTS table. Any exception
 * is turned into an error response rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Security;
using Sage.CRE.CloudConnector.Integration.Interfaces.DataContracts;
using Sage.MINOVIO.CloudIntegration.Common;
using Stubs.DataServer;
using Stubs.Timberline;

namespace Sage.MINOVIO.ReportAccessor
{
	/// <summary>
	/// The reports a company offers the cloud and their runs. A report is a row of the company's REPORTS table
	/// (REPORT, NAME, TABLE, COLUMNS): it lists the named columns of a table of the company, in tab-separated
	/// text, of the rows matching the parameter and system filter values given (each names a column).
	/// </summary>
	public class ReportRequester
	{
		public ReportListResponse ReportList(string userName, SecureString password, string connectionInformation, string hashValue)
		{
			try
			{
				Report[] reports = Reports(userName, password, connectionInformation).Rows.Cast<DataRow>()
					.Select(r => new Report { UniqueIdentifier = (string)r["REPORT"], Name = (string)r["NAME"] }).ToArray();
				// The hash lets the caller skip an unchanged list: when it equals hashValue, the
				// response is marked current and carries no reports.
				string hash = HashCode.GenerateHashCode(reports).ToString();
				return new ReportListResponse(new string[0], hash, hash == hashValue, hash == hashValue ? new Report[0] : reports);
			}
			catch (Exception e)
			{
				// The exception message fills both error fields, and the response also carries a
				// five-minute span.
				return new ReportListResponse(new[] { new ErrorInformation(e.Message, e.Message) }, TimeSpan.FromMinutes(5), null);
			}
		}

		public RequestReportResponse RequestReport(string userName, SecureString password, string connectionInformation, string reportUniqueIdentifier, string reportResponseFilepath, ReportParamValue[] parameterValues, SystemFilterParamValue[] filterValues)
		{
			try
			{
				DataRow report = PervasiveEngine.Find(Reports(userName, password, connectionInformation), "REPORT", reportUniqueIdentifier).FirstOrDefault();
				if (report == null)
					throw new ArgumentException("No report " + reportUniqueIdentifier);
				DataTable data = new DataFolderBridge(connectionInformation).LoadTable((string)report["TABLE"]);
				// COLUMNS is a comma list; for example, "NAME, CITY" gives the columns NAME and
				// CITY.
				string[] columns = ((string)report["COLUMNS"]).Split(',').Select(c => c.Trim()).ToArray();
				// Parameters, then filters, are flattened into name and value pairs. For example,
				// parameter STATE=CA and filter CITY=Reno give STATE, CA, CITY, Reno for
				// PervasiveEngine.Find.
				object[] conditions = (parameterValues ?? new ReportParamValue[0]).SelectMany(p => new object[] { p.Name, p.Value })
					.Concat((filterValues ?? new SystemFilterParamValue[0]).SelectMany(f => new object[] { f.Name, f.Value })).ToArray();
				// The file holds the report name line, a tab-separated header line, and then one
				// tab-separated line per matching row.
				List<string> lines = new List<string> { (string)report["NAME"], string.Join("\t", columns) };
				lines.AddRange(PervasiveEngine.Find(data, conditions).Select(row => string.Join("\t", columns.Select(c => row.Text(c)))));
				File.WriteAllLines(reportResponseFilepath, lines);
				return new RequestReportResponse(reportResponseFilepath);
			}
			catch (Exception e)
			{
				return new RequestReportResponse(new[] { new ErrorInformation(e.Message, e.Message) }, TimeSpan.FromMinutes(5), null);
			}
		}

		private static DataTable Reports(string userName, SecureString password, string dataFolder)
		{
			// A null sign-in result means the credentials failed; the UnauthorizedAccessException
			// is caught by both callers and returned as an error response.
			if (Sage300Security.SignIn(dataFolder, userName, password.ToUnencryptedString()) == null)
				throw new UnauthorizedAccessException(string.Format(StringResource.SignInError, userName, dataFolder));
			return new DataFolderBridge(dataFolder).LoadTable("REPORTS");
		}
	}
}
