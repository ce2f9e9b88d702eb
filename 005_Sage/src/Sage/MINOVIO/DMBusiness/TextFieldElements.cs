/*
 * A stamp element for a fillable field. It carries label, field-line and dialog-visibility
 * switches, a required field length and optional font settings. PopulateByXml reads the base
 * values first, then the three switches from attributes, then FieldLength and the font values from
 * child elements.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using System.Globalization;
using System.Drawing;

using Sage.Diagnostics;

namespace Sage.MINOVIO.DMBusiness
{   
    public class TextFieldElement : StampElement
    {
        private string _font;
        private short _fontSize;
        private FontStyle _fontStyle;
        /// <summary>
        /// The three switches start as true, and each attribute overrides only its own switch when
        /// it is present.
        /// </summary>
        private bool _label = true;
        private bool _fieldLine = true;
        private bool _showOnDialog = true;
        private short _fieldLength;

        public TextFieldElement()
        {
            // These repeat the field initializers, so every construction path starts with all
            // three switches true.
            this.Label = true;
            this.FieldLine = true;
            this.ShowOnDialog = true;
        }

        /// <summary>
        /// Chains to the default constructor so the switches are true before the font values and
        /// color are applied.
        /// </summary>
        public TextFieldElement(
            string font, short fontSize,
            FontStyle fontStyle, Color fontColor)
            : this()
        {
            this.Font = font;
            this.FontSize = fontSize;
            this.FontStyle = fontStyle;
            this.Color = fontColor;
        }

        public bool Label
        {
            get { return _label; }
            set { _label = value; }
        }

        public bool FieldLine
        {
            get { return _fieldLine; }
            set { _fieldLine = value; }
        }

        public bool ShowOnDialog
        {
            get { return _showOnDialog; }
            set { _showOnDialog = value; }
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

        public short FieldLength
        {
            get { return _fieldLength; }
            set { _fieldLength = value; }
        }

        public override void PopulateByXml(XPathNavigator node)
        {
            ArgumentValidator.ValidateNonNullReference(node, "node", "TextFieldElement.PopulateByXml");

            // Base values are read first, so a missing Id, Xpos or Ypos throws before any
            // field-specific value is read.
            base.PopulateByXml(node);

            // An absent or empty attribute leaves the switch unchanged. XmlConvert.ToBoolean
            // accepts "true", "false", "1" and "0", so Label="0" sets false, and any other text
            // throws FormatException.
            string attrStr = node.GetAttribute("Label", "");
            if (attrStr.Length > 0)
            {
                this.Label = XmlConvert.ToBoolean(attrStr);
            }
            attrStr = node.GetAttribute("FieldLine", "");
            if (attrStr.Length > 0)
            {
                this.FieldLine = XmlConvert.ToBoolean(attrStr);
            }
            attrStr = node.GetAttribute("ShowOnDialog", "");
            if (attrStr.Length > 0)
            {
                this.ShowOnDialog = XmlConvert.ToBoolean(attrStr);
            }

            XPathNodeIterator nodeIterator;
            // FieldLength is required and parsed as a short. Its absence throws after the base
            // values and switches are already set on this object.
            nodeIterator = node.SelectChildren("FieldLength", "");
            if (nodeIterator.MoveNext())
            {
                this.FieldLength = XmlConvert.ToInt16(nodeIterator.Current.Value);
            }
            else
            {
                string errMsg = string.Format(CultureInfo.CurrentCulture, Resources.msgFieldLengthUndefinedForElement, Id);
                throw new XmlException(errMsg);
            }

            // The font values are optional and are read only after FieldLength succeeds; absent
            // ones keep their current values.
            nodeIterator = node.SelectChildren("Font", "");
            if (nodeIterator.MoveNext())
            {
                this.Font = nodeIterator.Current.Value;
            }

            nodeIterator = node.SelectChildren("FontSize", "");
            if (nodeIterator.MoveNext())
            {
                this.FontSize = XmlConvert.ToInt16(nodeIterator.Current.Value);
            }

            nodeIterator = node.SelectChildren("FontStyle", "");
            if (nodeIterator.MoveNext())
            {
                // The parse ignores case and accepts combined flag names such as "Bold,
                // Underline"; an unknown name throws ArgumentException.
                this.FontStyle = (FontStyle)Enum.Parse(typeof(FontStyle), nodeIterator.Current.Value, true);
            }
        }
    }
}
