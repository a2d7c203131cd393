/*
 * Describes a drawn border by its visibility, thickness, line style and color, and raises
 * PropertyChanged through SetField whenever a property setter changes a value. Save writes an
 * element, named by the caller, under a given node and adds only the attributes that differ from a
 * shared default instance. Load reads such an element back and fills any absent attribute from
 * that same default. Line styles are stored as the words dash, dot, dashdot or solid. IsEqualTo
 * compares all four values, with thickness matched within 0.001.
 */
using System;
using System.Drawing;
using System.Xml;
using ValdeVan.Common.Extensions;
using GalriVia;

namespace ValdeVan.EvviVan.DrawingFrame.Base
{
    public class FTBorder : NotifyPropertyChangedBase
    {
        private static class _XMLKeys
        {
            public const string Visible = "visible";
            public const string Thickness = "thickness";
            public const string Style = "style";
            public const string Color = "color";
            public const string Solid = "solid";
            public const string Dash = "dash";
            public const string Dot = "dot";
            public const string DashDot = "dashdot";
        }

        // Note: Default constructor makes below objects be defaults
        static readonly FTBorder DefaultBorder = new FTBorder();

        // Fields
        private bool _isVisible;
        private double _thickness;
        private LineStyle _style;
        private Color _color;

        // Properties
        public bool IsVisible { get { return _isVisible; } set { this.SetField(ref _isVisible, value, "IsVisible"); } }

        public double Thickness { get { return _thickness; } set { this.SetField(ref _thickness, value, "Thickness"); } }

        public LineStyle Style { get { return _style; } set { this.SetField(ref _style, value, "Style"); } }

        public Color Color { get { return _color; } set { this.SetField(ref _color, value, "Color"); } }

        // Functions
        public FTBorder()
        {
            Clear();
        }

        /// <summary>
        /// Writes the fields directly instead of going through the properties, so a reset raises no
        /// PropertyChanged events.
        /// </summary>
        public void Clear()
        {
            _isVisible = true;
            _thickness = 0.6;
            _style = LineStyle.STY_STDLINE;
            _color = Color.Black;
        }

        public void Save(XmlNode node, string elementName)
        {
            try
            {
                // Without an owner document no element can be created, so the method returns
                // without writing anything.
                if (node == null || node.OwnerDocument == null)
                    return;

                XmlElement element = node.OwnerDocument.CreateElement(elementName);

                // DefaultBorder comes from the default constructor and so holds the values Clear
                // sets. Only differences from it are written, and an all-default border still
                // appends an empty element, which Load then finds and returns true for.
                if (IsVisible != DefaultBorder.IsVisible)
                    element.AddAttribute(_XMLKeys.Visible, IsVisible);

                if (Math.Abs(Thickness - DefaultBorder.Thickness) > 0.001)
                    element.AddAttribute(_XMLKeys.Thickness, Thickness);

                if (Style != DefaultBorder.Style)
                    element.AddAttribute(_XMLKeys.Style, GetLineStyleString(Style));

                // Colors are compared by ARGB value, so a named color and an unnamed color with
                // the same components count as equal.
                if (Color.ToArgb() != DefaultBorder.Color.ToArgb())
                    element.AddAttribute(_XMLKeys.Color, Color);

                node.AppendChild(element);
            }
            catch (Exception)
            {
            }
        }

        public bool Load(XmlNode parentNode, string elementName)
        {
            try
            {
                // Fields are assigned directly, so loading raises no PropertyChanged. A missing
                // element leaves the border unchanged and returns false.
                XmlNode node = parentNode.SelectSingleNode(elementName);
                if (node != null)
                {
                    _isVisible = node.GetAttributeAsBool(_XMLKeys.Visible, DefaultBorder.IsVisible);
                    _thickness = node.GetAttributeAsDouble(_XMLKeys.Thickness, DefaultBorder.Thickness);
                    // An absent or unrecognised style text becomes the standard line, which
                    // matches the default.
                    _style = GetLineStyle(node.GetAttribute(_XMLKeys.Style, ""));
                    _color = node.GetAttributeAsColor(_XMLKeys.Color, DefaultBorder.Color);
                    return true;
                }
            }
            catch (Exception)
            {
            }

            return false;
        }

        /// <summary>
        /// Any style other than dash, dashdot and dot is written as solid, and it reads back as the
        /// standard line after a round trip.
        /// </summary>
        private static string GetLineStyleString(LineStyle style)
        {
            switch (style)
            {
                case LineStyle.STY_DASH:
                    return _XMLKeys.Dash;
                case LineStyle.STY_DASHDOT:
                    return _XMLKeys.DashDot;
                case LineStyle.STY_DOT:
                    return _XMLKeys.Dot;
                default:
                    return _XMLKeys.Solid;
            }
        }

        /// <summary>
        /// Matching is exact and case-sensitive, so "Dash" falls through to the standard line.
        /// </summary>
        private static LineStyle GetLineStyle(string style)
        {
            if (string.Equals(style, _XMLKeys.Dash, StringComparison.Ordinal)) return LineStyle.STY_DASH;
            if (string.Equals(style, _XMLKeys.DashDot, StringComparison.Ordinal)) return LineStyle.STY_DASHDOT;
            if (string.Equals(style, _XMLKeys.Dot, StringComparison.Ordinal)) return LineStyle.STY_DOT;

            return LineStyle.STY_STDLINE;
        }

        public bool IsEqualTo(FTBorder other)
        {
            try
            {
                if (Object.ReferenceEquals(other, null))
                    return false;

                if (Object.ReferenceEquals(other, this))
                    return true;

                // Thicknesses within 0.001 of each other, such as 0.6 and 0.6008, count as equal.
                if (Math.Abs(Thickness - other.Thickness) > 0.001)
                    return false;
                if (IsVisible != other.IsVisible)
                    return false;
                if (Style != other.Style)
                    return false;
                if (Color.ToArgb() != other.Color.ToArgb())
                    return false;

                return true;
            }
            catch (Exception)
            {
            }

            return false;
        }
    }
}
