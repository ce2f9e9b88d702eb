/*
 * Supplies DMCommon's message texts as fixed English strings through static properties.
 */
namespace Sage.MINOVIO.DMCommon
{
	/// <summary>DMCommon's messages.</summary>
	public static class StringResources
	{
		public static string msgDvaMessageTargetReturnedNoResults
		{
			get { return "The DocuVault update service returned no results."; }
		}
	}
}
