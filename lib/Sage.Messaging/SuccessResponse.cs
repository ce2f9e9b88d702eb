/*
 * Builds the XML answer a target sends on success: a SuccessResponse element whose Name attribute
 * holds the name, with one ReturnParam child per return value. For example, ("Saved", "1") gives
 * <SuccessResponse Name="Saved"><ReturnParam Value="1" /></SuccessResponse>.
 */
using System.Xml;

namespace Sage.Messaging
{
	/// <summary>A target's success answer, optionally named and carrying return parameters.</summary>
	public class SuccessResponse
	{
		private readonly string _name;
		private readonly string[] _returnValues;

		public SuccessResponse()
			: this("")
		{
		}

		public SuccessResponse(string name, params string[] returnValues)
		{
			// A null name becomes an empty Name attribute, and a null array gives an element with
			// no children.
			_name = name ?? "";
			_returnValues = returnValues ?? new string[0];
		}

		public string Xml
		{
			get
			{
				XmlDocument doc = new XmlDocument();
				XmlElement root = doc.CreateElement("SuccessResponse");
				root.SetAttribute("Name", _name);
				foreach (string value in _returnValues)
				{
					XmlElement param = doc.CreateElement("ReturnParam");
					param.SetAttribute("Value", value);
					root.AppendChild(param);
				}
				doc.AppendChild(root);
				return doc.OuterXml;
			}
		}
	}
}
