using System;
using System.Drawing;
using System.Xml;
using System.Xml.XPath;
using Sage.Diagnostics;
using Sage.MINOVIO.DMIndex;
using Sage.Xml;

namespace Sage.MINOVIO.DMBusiness
{
	/// <summary>
	/// A class to hold the information about how a stamp should be laid on an image.
	/// </summary>
	public class StampLayout
	{
		#region members

		/// <summary>
		/// The unique identifier for the stamp
		/// </summary>
		private string _id;

		/// <summary>
		/// The width of the stamp
		/// </summary>
		private int _width;

		/// <summary>
		/// The height of the stamp
		/// </summary>
		private int _height;

		/// <summary>
		/// The default font used in the stamp
		/// </summary>
		private string _defaultFont;

		/// <summary>
		/// The default font size
		/// </summary>
		private short _defaultFontSize;

		/// <summary>
		/// The default font style
		/// </summary>
		private FontStyle _defaultFontStyle;

		/// <summary>
		/// The default font color
		/// </summary>
		private Color _defaultFontColor;

		/// <summary>
		/// The back-end image used for the stamp
		/// </summary>
		private string _baseImage;

		/// <summary>
		/// The collection of StampElement objects
		/// </summary>
		private StampElementCollection _elements;
		#endregion members

		#region constructors

		/// <summary>
		/// Initializes a new instance of the StampLayout class.
		/// </summary>
		public StampLayout()
		{
			// These defaults are set before PopulateByXml runs, so any OptionalSettings entry
			// missing from the XML keeps them.
			_elements = new StampElementCollection();
			DefaultFont = "Times New Roman";
			DefaultFontSize = 12;
			DefaultFontStyle = FontStyle.Regular;
			DefaultFontColor = Color.Black;
		}
		#endregion constructors

		#region properties

		/// <summary>
		/// The id of the stamp layout (to be used as the key when serializing and deserializing)
		/// </summary>
		public string Id
		{
			get { return _id; }
			set { _id = value; }
		}

		/// <summary>
		/// The width of the stamp image
		/// </summary>
		public int Width
		{
			get { return _width; }
			set { _width = value; }
		}

		/// <summary>
		/// The height of the stamp image
		/// </summary>
		public int Height
		{
			get { return _height; }
			set { _height = value; }
		}

		/// <summary>
		/// The default font to be used for formatting the embedded text
		/// </summary>
		public string DefaultFont
		{
			get { return _defaultFont; }
			set { _defaultFont = value; }
		}

		/// <summary>
		/// The default font size for the embedded text
		/// </summary>
		public short DefaultFontSize
		{
			get { return _defaultFontSize; }
			set { _defaultFontSize = value; }
		}

		/// <summary>
		/// The font color for the embedded text
		/// </summary>
		public Color DefaultFontColor
		{
			get { return _defaultFontColor; }
			set { _defaultFontColor = value; }
		}

		/// <summary>
		/// The background image to be used for the stamp
		/// </summary>
		public string BaseImage
		{
			get { return _baseImage; }
			set { _baseImage = value; }
		}

		/// <summary>
		/// The FontStyle for the embedded text
		/// </summary>
		public FontStyle DefaultFontStyle
		{
			get { return _defaultFontStyle; }
			set { _defaultFontStyle = value; }
		}
		/// <summary>
		/// The collection of elements to be embedded in the stamp image.  There
		/// may be many such elements.
		/// </summary>
		public StampElementCollection Elements
		{
			get { return _elements; }
		}
		#endregion properties

		#region methods

		#region public methods

		/// <summary>
		/// This method takes the supplied XmlElement (a Stamp element) and creates
		/// itself based on the params in the XML.  If a problem occurs during reading
		/// the xml, an XmlException is thrown.
		/// </summary>
		/// <param name="stamp">The Stamp XmlElement.  This is a 'clone' of the element.</param>
		public void PopulateByXml(XPathNavigator stamp)
		{
			ArgumentValidator.ValidateNonNullReference(stamp, "stamp", "StampLayout.PopulateByXml");

			Id = stamp.GetAttribute("Id", "");
			// GetAttribute returns an empty string rather than null for a missing attribute, so a
			// zero length means the attribute is absent.
			if (Id.Length <= 0)
			{
				throw new XmlException(Resources.msgEmptyIdFieldForStamp);
			}
			string val = stamp.GetAttribute("Width", "");
			if (val.Length <= 0)
			{
				throw new XmlException(Resources.msgUndefinedStampWidth);
			}
			// XmlConvert throws FormatException or OverflowException for bad text, not
			// XmlException; zero and negative sizes are accepted.
			Width = XmlConvert.ToInt32(val);
			val = stamp.GetAttribute("Height", "");
			if (val.Length <= 0)
			{
				throw new XmlException(Resources.msgUndefinedStampHeight);
			}
			Height = XmlConvert.ToInt32(val);
			XPathNodeIterator iter = stamp.SelectChildren("BaseImage", "");
			// Only the first BaseImage child is read; any later ones are ignored.
			if (iter.MoveNext())
			{
				BaseImage = iter.Current.Value;
			}

			XPathNodeIterator iter1 = stamp.SelectChildren("OptionalSettings", "");
			if (iter1.MoveNext())
			{
				iter = iter1.Current.SelectChildren("DefaultFont", "");
				if (iter.MoveNext())
				{
					DefaultFont = iter.Current.Value;
				}
				iter = iter1.Current.SelectChildren("DefaultFontSize", "");
				if (iter.MoveNext())
				{
					// The value must fit a short (-32768 to 32767), or XmlConvert throws
					// OverflowException.
					DefaultFontSize = XmlConvert.ToInt16(iter.Current.Value);
				}
				iter = iter1.Current.SelectChildren("DefaultFontStyle", "");
				if (iter.MoveNext())
				{
					// Parsing ignores case and accepts comma-separated flags, e.g. "Bold, Italic";
					// an unknown name throws ArgumentException.
					DefaultFontStyle = (FontStyle)Enum.Parse(typeof(FontStyle), iter.Current.Value, true);
				}
				iter = iter1.Current.SelectChildren("DefaultColor", "");
				if (iter.MoveNext())
				{
					Color colorVal = Color.FromName(iter.Current.Value);
					// FromName does not fail on an unknown name; it returns a color with
					// IsKnownColor false, so the default color is kept.
					if (colorVal.IsKnownColor)
					{
						DefaultFontColor = colorVal;
					}
				}
			}
			// Elements must be read after OptionalSettings, because each element is built with the
			// defaults as they stand at this point.
			iter = stamp.SelectChildren("Element", "");
			while (iter.MoveNext())
			{
				StampElement el = null;
				// The xsi:type value is compared as written, so a prefixed value such as
				// "x:TextElement" or any other type is skipped by the default branch.
				string eltype = iter.Current.GetAttribute("type", "http://www.w3.org/2001/XMLSchema-instance");
				switch (eltype)
				{
					case "TextFieldElement":
						el = new TextFieldElement(DefaultFont, DefaultFontSize,
							DefaultFontStyle, DefaultFontColor);
						break;
					case "TextElement":
						el = new TextElement(DefaultFont, DefaultFontSize,
							DefaultFontStyle, DefaultFontColor);
						break;
					default:
						continue;
				}
				// Each element reads from its own clone, so its navigation cannot move this
				// iterator's current node.
				el.PopulateByXml(iter.Current.Clone());
				// The collection is not cleared first, so calling PopulateByXml twice appends the
				// elements a second time.
				Elements.Add(el);
			}
		}

		/// <summary>
		/// Determines whether this stamp layout uses the index with the passed id.
		/// </summary>
		/// <param name="indexId">The index to check for if it is used.</param>
		/// <returns>True if the index is used, false if not.</returns>
		public bool UsesIndex(string indexId)
		{
			bool valueToReturn = false;
			if (Elements != null && Elements.Count > 0)
			{
				foreach (StampElement el in Elements)
				{
					TextFieldElement tfEl = el as TextFieldElement;
					// Only TextFieldElement entries count; ids are compared case-sensitively with
					// ordinal string equality.
					if (tfEl != null && tfEl.Id == indexId)
					{
						valueToReturn = true;
						break;
					}
				}
			}
			return valueToReturn;
		}
		#endregion public methods

		#endregion methods
	}
}
