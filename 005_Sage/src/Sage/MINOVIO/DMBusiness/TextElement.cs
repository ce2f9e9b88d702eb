/*
 * A stamp element that draws fixed text with an optional font, size and style. PopulateByXml reads
 * the base id, position and color first, then its own child elements, and requires a Text child.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using System.Globalization;
using System.Drawing;

using Sage.Diagnostics;

namespace Sage.MINOVIO.DMBusiness
{
    public class TextElement : StampElement
    {
        private string _font;
        private short _fontSize;
        private FontStyle _fontStyle;
        private string _text;

        public TextElement() { }

        /// <summary>
        /// Sets the color through the base property; Id, position and Text stay unset until
        /// assigned or read from XML.
        /// </summary>
        public TextElement(
            string font, short fontSize,
            FontStyle fontStyle, Color fontColor) : base()
        {
            this.Font = font;
            this.FontSize = fontSize;
            this.FontStyle = fontStyle;
            this.Color = fontColor;
        }

        public string Font
        {
            get { return _font; }
            set { _font = value; }
        }

        public short FontSize
        {
            get { return _fontSize; }
            set { _fontSize = value; }
        }

        public FontStyle FontStyle
        {
            get { return _fontStyle; }
            set { _fontStyle = value; }
        }

        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        public override void PopulateByXml(XPathNavigator node)
        {
            ArgumentValidator.ValidateNonNullReference(node, "node", "TextElement.PopulateByXml");

            // The base validates first, so a missing Id, Xpos or Ypos is reported before anything
            // this class reads.
            base.PopulateByXml(node);
            XPathNodeIterator nodeIterator;
            nodeIterator = node.SelectChildren("Font", "");
            if (nodeIterator.MoveNext())
            {
                this.Font = nodeIterator.Current.Value;
            }

            // Font, FontSize and FontStyle are optional and keep their current values when absent.
            // XmlConvert.ToInt16 throws for values outside the short range, such as "40000".
            nodeIterator = node.SelectChildren("FontSize", "");
            if (nodeIterator.MoveNext())
            {
                this.FontSize = XmlConvert.ToInt16(nodeIterator.Current.Value);
            }

            nodeIterator = node.SelectChildren("FontStyle", "");
            if (nodeIterator.MoveNext())
            {
                // The parse ignores case and accepts combined flag names such as "bold, italic";
                // an unknown name throws ArgumentException.
                this.FontStyle = (FontStyle) Enum.Parse( typeof(FontStyle),
                                                      nodeIterator.Current.Value, true);
            }

            // Text is the only required child here; it is read last, so the optional font values
            // are already set when its absence throws.
            nodeIterator = node.SelectChildren("Text", "");
            if (nodeIterator.MoveNext())
            {
                this.Text = nodeIterator.Current.Value;
            }
            else
            {
                string errMsg = string.Format(CultureInfo.CurrentCulture, Resources.msgTextFieldMissing, Id);
                throw new XmlException(errMsg);
            }
        }
    }
}
