using System.Collections.Specialized;

namespace Sage.MINOVIO.DMCommon
{
	/// <summary>Base of the DM name-keyed object collections.</summary>
	public class DMNameObjectBaseCollection : NameObjectCollectionBase
	{
		public DMNameObjectBaseCollection()
		{
		}
	}
}
