using System.Drawing;
using System.IO;

namespace Sage.MINOVIO.DMCommon
{
	/// <summary>Turns BMP bytes into the GDI bitmap the DocuVault stamp API takes.</summary>
	public static class GdiConverter
	{
		public static object ConvertBitmapToGdi(byte[] bmp)
		{
			if (bmp == null)
				return null;
			using (MemoryStream stream = new MemoryStream(bmp))
			using (Image image = Image.FromStream(stream))
				return new Bitmap(image);
		}
	}
}
