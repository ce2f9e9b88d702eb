/*
 * Base for elements placed on a stamp. It holds an id, an integer x/y position and a color, and
 * fills them from an XML element through PopulateByXml, which derived elements call before reading
 * their own children.
 */
using System.Xml;
using System.Xml.XPath;
using System.Globalization;
using System.Drawing;

using Sage.Diagnostics;

namespace Sage.MINOVIO.DMBusiness
{
    public abstract class StampElement
    {
        private string _id;
        private int _xpos;
        private int _ypos;
        private Color _color;

        protected StampElement(){}

        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public int Xposition
        {
            get { return _xpos; }
            set { _xpos = value; }
        }

        public int Yposition
        {
            get { return _ypos; }
            set { _ypos = value; }
        }

        public Color Color
        {
            get { return _color; }
            set { _color = value; }
        }

        public virtual void PopulateByXml(XPathNavigator node)
        {
            ArgumentValidator.ValidateNonNullReference(node, "node", "StampElement.PopulateByXml");

            // GetAttribute returns an empty string when the attribute is missing, so a missing Id
            // and an empty Id both throw here.
            this.Id = node.GetAttribute("Id", "");
            if (this.Id.Length <= 0)
            {
                throw new XmlException(Resources.msgIdFieldMissingFromStamp);
            }

            XPathNodeIterator nodeIterator;
            // Only the first matching child is read. Xpos and Ypos are required, and
            // XmlConvert.ToInt32 throws on non-integer text such as "12.5".
            nodeIterator = node.SelectChildren("Xpos", "");
            if (nodeIterator.MoveNext())
            {
                this.Xposition = XmlConvert.ToInt32( nodeIterator.Current.Value );
            } 
            else
            {
                string errMsg = string.Format(CultureInfo.CurrentCulture, Resources.msgXPosMissingFromStamp, Id);                
                throw new XmlException(errMsg);
            }

            nodeIterator = node.SelectChildren("Ypos", "");
            if (nodeIterator.MoveNext())
            {
                this.Yposition = XmlConvert.ToInt32(nodeIterator.Current.Value);
            }
            else
            {
                string errMsg = string.Format(CultureInfo.CurrentCulture, Resources.msgYPosMissingFromStamp, Id);                
                throw new XmlException(errMsg);
            }

            // Color is optional; without the element, the property keeps its current value.
            nodeIterator = node.SelectChildren("Color", "");
            if (nodeIterator.MoveNext())
            {
                this.Color = Color.FromName(nodeIterator.Current.Value);
                // Color.FromName does not fail on an unknown name, so a value such as "Blu" gives
                // a color that is not a known color and falls back to black.
                if (!this.Color.IsKnownColor)
                {
                    this.Color = Color.Black;
                }
            }
        }
    }

}
