using Sage.MINOVIO.DMCommon;
using Sage.Diagnostics;

namespace Sage.MINOVIO.DMBusiness
{
	/// <summary>
	/// Defines a base definition of a collection of document status
	/// objects
	/// </summary>
	public class DMDocumentStatusCollection : DMNameObjectBaseCollection
	{
		#region Init

		/// <summary>
		/// Default constructor
		/// </summary>
		public DMDocumentStatusCollection() : base()
		{
		}
		#endregion Init
	} // class DMDocumentStatusCollection
} // namespace
