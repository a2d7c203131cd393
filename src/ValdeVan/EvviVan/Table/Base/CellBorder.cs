using System;
using System.Drawing;
using System.Xml;
using ValdeVan.Common.Extensions;

namespace ValdeVan.EvviVan.Table.Base
{
    /// <summary>
    /// Encapsulates border style information of cell
    /// </summary>
    public class CellBorder
    {
        #region Fields

        static class AttributeNames
        {
            public const string Thickness = "thickness";
            public const string Color = "color";
        }
        #endregion


        #region Properties
        /// <summary>
        /// Gets or sets a color of border
        /// </summary>
        public Color Color { get; set; }

        /// <summary>
        /// Gets or sets a Thickness of border
        /// </summary>
        public float Thickness { get; set; }
        #endregion


        #region CellBorder Constructors

        /// <summary>
        /// Creates default CellBorder instance
        /// </summary>
        public CellBorder() : this(System.Drawing.Color.Transparent, 0) { }

        /// <summary>
        /// Creates new instance of CellBorder with specified color and thickness
        /// </summary>
        public CellBorder(System.Drawing.Color color, float thickness)
        {
            this.Color = color;
            this.Thickness = thickness;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        protected CellBorder(CellBorder cellBorder)
            : this(cellBorder.Color, cellBorder.Thickness)
        {
        }
        #endregion


        /// <summary>
        /// Creeates the copy of this instance
        /// </summary>
        public CellBorder CreateCopy()
        {
            return new CellBorder(this);
        }


        /// <summary>
        /// Indicates whether the specified CellBorder is equal to this instance.
        /// </summary>
        public bool IsEqualTo(CellBorder other)
        {
            try
            {
                if (object.ReferenceEquals(other, null))
                    return false;

                if (object.ReferenceEquals(other, this))
                    return true;

                // Colors compare by ARGB value, so a named color equals an unnamed one with the
                // same components.
                if (this.Color.ToArgb() != other.Color.ToArgb())
                    return false;

                // Thicknesses within 0.001 of each other count as equal.
                if (Math.Abs(this.Thickness - other.Thickness) > 0.001)
                    return false;

                return true;
            }
            catch (Exception)
            {
            }

            return false;
        }

        #region Load/Save

        public void Save(XmlNode node, string elementName)
        {
            try
            {
                if (node == null || node.OwnerDocument == null)
                    return;

                XmlElement element = node.OwnerDocument.CreateElement(elementName);

                // Values equal to Default are not written, and Load fills missing attributes from
                // Default, so they come back unchanged. A thickness of 1.5f is written as "1.5".
                if (Math.Abs(this.Thickness - CellBorder.Default.Thickness) > 0.001)
                    element.AddAttribute(AttributeNames.Thickness, (double)this.Thickness);

                if (this.Color.ToArgb() != CellBorder.Default.Color.ToArgb())
                    element.AddAttribute(AttributeNames.Color, this.Color);

                // The element is appended even with no attributes, so Load finds it and returns a
                // border rather than null.
                node.AppendChild(element);
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Loads CellBorder from xml node
        /// </summary>
        public static CellBorder Load(XmlNode parentNode, string elementName)
        {
            try
            {
                // Returns null when parentNode is null, the element is absent, or loading throws.
                XmlNode node = parentNode.SelectSingleNode(elementName);
                if (node != null)
                    return new CellBorder()
                    {
                        Thickness = (float)node.GetAttributeAsDouble(AttributeNames.Thickness, CellBorder.Default.Thickness),
                        Color = node.GetAttributeAsColor(AttributeNames.Color, CellBorder.Default.Color)
                    };
            }
            catch (Exception)
            {
            }

            return null;
        }
        #endregion

        
        #region Static

        /// <summary>
        /// The CellBorder instance with default values
        /// </summary>
        public static readonly CellBorder Default = new CellBorder(System.Drawing.Color.Transparent, 0.6f);

        /// <summary>
        /// Its thickness differs from Default, so saving it writes thickness="0".
        /// </summary>
        public static readonly CellBorder NoBorder = new CellBorder(System.Drawing.Color.Transparent, 0);
        #endregion
    }
}
