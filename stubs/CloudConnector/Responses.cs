// Stands in for the Sage cloud connector's data contracts (Sage.CRE.CloudConnector.Integration.Interfaces.DataContracts):
// the responses a plug-in hands back to the connector, with their errors, warnings and retry time.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Sage.CRE.CloudConnector.Integration.Interfaces.DataContracts
{
	public class ErrorInformation
	{
		public ErrorInformation(string rawMessage) : this(rawMessage, null) { }
		public ErrorInformation(string rawMessage, string userFacingMessage) { RawMessage = rawMessage; UserFacingMessage = userFacingMessage; }
		public string RawMessage { get; private set; }
		public string UserFacingMessage { get; private set; }
	}

	public class EntityErrorInformation<T>
	{
		public EntityErrorInformation(ErrorInformation error, T entity) { Error = error; Entity = entity; }
		public ErrorInformation Error { get; private set; }
		public T Entity { get; private set; }
	}

	/// <summary>What every response carries: errors (a failed call, tried again after RetryAfter) and warnings.</summary>
	public class ResponseBase
	{
		public ResponseBase() : this(null, TimeSpan.Zero, null) { }
		public ResponseBase(IEnumerable<ErrorInformation> errors, TimeSpan retryAfter, IEnumerable<string> warnings)
		{
			Errors = (errors ?? new ErrorInformation[0]).ToArray();
			RetryAfter = retryAfter;
			Warnings = (warnings ?? new string[0]).ToArray();
		}
		public ErrorInformation[] Errors { get; private set; }
		public TimeSpan RetryAfter { get; private set; }
		public string[] Warnings { get; private set; }
	}

	/// <summary>Entities read for the cloud, with the hash of the whole list; no entities when the hash is the one the cloud holds.</summary>
	public class EntityContainer<T> : ResponseBase
	{
		public EntityContainer(IEnumerable<string> warnings, string hashValue, bool hashesAreEqual, T[] entities) : base(null, TimeSpan.Zero, warnings)
		{
			HashValue = hashValue;
			HashesAreEqual = hashesAreEqual;
			Entities = entities;
		}
		public EntityContainer(IEnumerable<ErrorInformation> errors, TimeSpan retryAfter, IEnumerable<string> warnings) : base(errors, retryAfter, warnings) { Entities = new T[0]; }
		public string HashValue { get; private set; }
		public bool HashesAreEqual { get; private set; }
		public T[] Entities { get; private set; }
	}

	public class GetJobsResponse : EntityContainer<Job>
	{
		public GetJobsResponse(IEnumerable<string> warnings, string hashValue, bool hashesAreEqual, Job[] jobs) : base(warnings, hashValue, hashesAreEqual, jobs) { }
		public GetJobsResponse(IEnumerable<ErrorInformation> errors, TimeSpan retryAfter, IEnumerable<string> warnings) : base(errors, retryAfter, warnings) { }
	}

	public class GetVendorsResponse : EntityContainer<Vendor>
	{
		public GetVendorsResponse(IEnumerable<string> warnings, string hashValue, bool hashesAreEqual, Vendor[] vendors) : base(warnings, hashValue, hashesAreEqual, vendors) { }
		public GetVendorsResponse(IEnumerable<ErrorInformation> errors, TimeSpan retryAfter, IEnumerable<string> warnings) : base(errors, retryAfter, warnings) { }
	}

	public class GetContactsResponse : EntityContainer<CompanyContact>
	{
		public GetContactsResponse(IEnumerable<string> warnings, string hashValue, bool hashesAreEqual, CompanyContact[] companies, PersonContact[] persons)
			: base(warnings, hashValue, hashesAreEqual, companies) { Persons = persons; }
		public GetContactsResponse(IEnumerable<ErrorInformation> errors, TimeSpan retryAfter, IEnumerable<string> warnings) : base(errors, retryAfter, warnings) { Persons = new PersonContact[0]; }
		public PersonContact[] Persons { get; private set; }
	}

	/// <summary>The entries the back office took and the ones it turned down, with the traces of the posting.</summary>
	public class PostEntryResponse<T> : ResponseBase
	{
		public PostEntryResponse(IEnumerable<string> traces) : this(null, TimeSpan.Zero, traces) { }
		public PostEntryResponse(IEnumerable<ErrorInformation> errors, TimeSpan retryAfter, IEnumerable<string> traces) : base(errors, retryAfter, null)
		{
			Traces = (traces ?? new string[0]).ToArray();
			AcceptedPostings = new T[0];
			RejectedPostings = new EntityErrorInformation<T>[0];
		}
		public string[] Traces { get; private set; }
		public IEnumerable<T> AcceptedPostings { get; set; }
		public IEnumerable<EntityErrorInformation<T>> RejectedPostings { get; set; }
	}

	public class ApplicationAdministratorCredentialsRequiredResponse : ResponseBase { public bool Required { get; set; } }
	public class ValidApplicationAdministratorResponse : ResponseBase { public bool IsValid { get; set; } }
	public class ValidCredentialsResponse : ResponseBase { public bool IsValid { get; set; } }
	public class ValidateConnectionResponse : ResponseBase { public bool IsValid { get; set; } }
	public class ValidConnectionsForCredentialsResponse : ResponseBase { public string[] Connections { get; set; } }
	public class GetInterfaceVersionResponse : ResponseBase { public string InterfaceVersion { get; set; } }
	public class GetProductVersionResponse : ResponseBase { public string ProductVersion { get; set; } }

	public class ReportListResponse : EntityContainer<Report>
	{
		public ReportListResponse(IEnumerable<string> warnings, string hashValue, bool hashesAreEqual, Report[] reports) : base(warnings, hashValue, hashesAreEqual, reports) { }
		public ReportListResponse(IEnumerable<ErrorInformation> errors, TimeSpan retryAfter, IEnumerable<string> warnings) : base(errors, retryAfter, warnings) { }
	}

	public class RequestReportResponse : ResponseBase
	{
		public RequestReportResponse(string reportFilepath) { ReportFilepath = reportFilepath; }
		public RequestReportResponse(IEnumerable<ErrorInformation> errors, TimeSpan retryAfter, IEnumerable<string> warnings) : base(errors, retryAfter, warnings) { }
		public string ReportFilepath { get; private set; }
	}

	public class ReportParamValue { public string Name { get; set; } public string Value { get; set; } }
	public class SystemFilterParamValue { public string Name { get; set; } public string Value { get; set; } }
}
