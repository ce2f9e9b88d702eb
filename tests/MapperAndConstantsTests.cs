/*
 * Runs the mapper and pmconstants commands through HostRun and checks their printed lines: field
 * values after the mapper's round trip, its key fields and load count, and the lease status text
 * and reference string.
 */
using Xunit;

namespace BackEnd.Tests
{
	/// <summary>The data mappers (006) and the PM constants (007), as their callers use them.</summary>
	public class MapperAndConstantsTests
	{
		[Fact]
		public void MapperRoundTrip()
		{
			string[] lines = HostRun.Run("mapper", "VMID=12", "VMVEND=V100", "VMREQD=true", "VMCERTN=12345", "VMEFFD=null", "VMEXPD=2025-06-30",
				"VMDSTMP=2024-03-04", "VMTSTMP=0001-01-01T13:45:10").Split('\n');
			Assert.Contains("VMID=12", lines);
			Assert.Contains("VMVEND=V100", lines);
			Assert.Contains("VMREQD=True", lines);
			Assert.Contains("VMCERTN=12345", lines);
			Assert.Contains("VMEFFD=(null)", lines);
			Assert.Contains("VMEXPD=2025-06-30", lines);
			// VMDSTMP and VMTSTMP print the same value: the date given for one combined with the
			// time given for the other.
			Assert.Contains("VMDSTMP=2024-03-04 13:45:10", lines);
			Assert.Contains("VMTSTMP=2024-03-04 13:45:10", lines);
			Assert.Contains("key fields=VMVEND,VMID", lines);
			Assert.Contains("loads=1", lines);
		}

		[Fact]
		public void LeaseStatusAndRevision()
		{
			Assert.Equal("Current\n[403I](Rev) L100(2)\n", HostRun.Run("pmconstants", "3", "L100", "2"));
			// Status 8 gets the not-handled text, and with no revision argument the lease line
			// lacks the (Rev) marker and count.
			Assert.Equal("status not handled\n[403I] L100\n", HostRun.Run("pmconstants", "8", "L100"));
		}
	}
}
