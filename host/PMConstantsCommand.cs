using System;
using System.Globalization;
using Sage.CRE.PropertyManagement.Public;

namespace BackEndHost
{
	/// <summary>The PM web service's part: pmconstants &lt;leaseStatus&gt; &lt;lease&gt; [revision] prints the lease status and the formatted lease revision.</summary>
	public static class PMConstantsCommand
	{
		public static int Run(string[] args)
		{
			if (args.Length < 2)
				throw new ArgumentException("pmconstants <leaseStatus> <lease> [revision]");
			bool revised = args.Length > 2;
			Console.WriteLine(PMConstants.GetLeaseStatusString(short.Parse(args[0], CultureInfo.InvariantCulture)));
			Console.WriteLine(PMConstants.LeaseRevTag(revised) + (revised ? PMConstants.FormatLeaseRev(args[1], args[2]) : args[1]));
			return 0;
		}
	}
}
