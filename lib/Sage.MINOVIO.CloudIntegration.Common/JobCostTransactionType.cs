namespace Sage.MINOVIO.CloudIntegration.Common
{
	/// <summary>Job Cost transaction types, as the JC business layer numbers them.</summary>
	public enum JobCostTransactionType
	{
		ProductionUnit = 9,
	}
}
