/*
 * Escapes the five XML special characters as entity references, so that text, XML included, can
 * sit in an attribute value of another message, and turns them back.
 */
using System.Text;

namespace Sage.Xml
{
	/// <summary>Escapes text (usually XML) carried as a parameter value inside another XML message, and back.</summary>
	public static class XmlStringEscape
	{
		public static string Escape(string text)
		{
			if (text == null)
				return null;
			StringBuilder sb = new StringBuilder(text.Length);
			foreach (char c in text)
			{
				switch (c)
				{
					case '&': sb.Append("&amp;"); break;
					case '<': sb.Append("&lt;"); break;
					case '>': sb.Append("&gt;"); break;
					case '"': sb.Append("&quot;"); break;
					case '\'': sb.Append("&apos;"); break;
					default: sb.Append(c); break;
				}
			}
			return sb.ToString();
		}

		public static string UnEscape(string text)
		{
			if (text == null)
				return null;
			// &amp; is replaced last, so a literal "&lt;" in the original text, escaped to
			// "&amp;lt;", comes back as "&lt;" and not as "<".
			return text.Replace("&lt;", "<").Replace("&gt;", ">").Replace("&quot;", "\"").Replace("&apos;", "'").Replace("&amp;", "&");
		}
	}
}
