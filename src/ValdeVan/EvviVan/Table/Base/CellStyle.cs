using System;
using System.Drawing;
using System.Xml;
using ValdeVan.Common.Extensions;

namespace ValdeVan.EvviVan.Table.Base
{
    /// <summary>
    /// Cell style. Contains common data for cells - font, color etc.
    /// </summary>
    public class CellStyle
    {
        #region Public Members

        /// <summary>
        /// The name of the style.
        /// </summary>
        public string Name
        {
            // Never returns null: a missing name is stored as an empty string on first read.
            get { return _name ?? (_name = ""); }
            protected set { _name = value ?? ""; }
        }

        /// <summary>
        /// Gets or sets the font color.
        /// </summary>
        /// <value>The font color.</value>
        public Color FontColor { get; set; }


        /// <summary>
        /// Gets or sets the fill color for the cell.
        /// </summary>
        /// <value>The color of the fill.</value>
        public Color FillColor { get; set; }


        /// <summary>
        /// Gets or sets the border color .
        /// </summary>
        /// <value>The color of the border.</value>
        public Color BorderColor { get; set; }


        /// <summary>
        /// Gets or sets a value indicating whether to wrap the text.
        /// </summary>
        /// <value><c>true</c> if [to auto wrap text]; otherwise, <c>false</c>.</value>
        public bool AutoWrapText { get; set; }


        /// <summary>
        /// Gets or sets the font family.
        /// </summary>
        /// <value>The font family.</value>
        public string FontFamily
        {
            get { return _fontFamily ?? (_fontFamily = ""); }
            set
            {
                // A null or empty value is ignored, so an existing family can't be cleared through
                // this setter.
                if (!string.IsNullOrEmpty(value)) _fontFamily = value;
            }
        }


        /// <summary>
        /// Gets or sets the height of the font (in points).
        /// </summary>
        /// <value>The height of the font.</value>
        public double FontHeightInPoints { get; set; }

        /// <summary>
        /// This object specifies the font style.
        /// </summary>
        /// <remarks>xsd type: ST_TextStyle</remarks>
        public FontStyle FontStyle { get; set; }

        /// <summary>
        /// Default CellStyle.
        /// </summary>
        public static readonly CellStyle DefaultStyle = new CellStyle();

        /// <summary>
        /// Create a CellStyle object with default properties.
        /// </summary>
        public CellStyle()
        {
            // Transparent is the "not set" marker that Save and MergeStyles compare against, so a
            // default style writes no color attributes.
            FontColor = Color.Transparent;
            FillColor = Color.Transparent;
            BorderColor = Color.Transparent;
            FontStyle = FontStyle.Regular;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CellStyle"/> class.
        /// </summary>
        /// <param name="name">The name of the new style.</param>
        public CellStyle(string name) : this()
        {
            // A null name is stored as an empty string by the Name setter.
            Name = name;
        }

        /// <summary>
        /// Copy constructor - initializes properties from the given CellStyle object.
        /// </summary>
        /// <param name="cellStyle">The style to copy.</param>
        protected CellStyle(CellStyle cellStyle)
        {
            Name = cellStyle.Name;
            FontColor = cellStyle.FontColor;
            FillColor = cellStyle.FillColor;
            BorderColor = cellStyle.BorderColor;
            AutoWrapText = cellStyle.AutoWrapText;
            FontFamily = cellStyle.FontFamily;
            FontHeightInPoints = cellStyle.FontHeightInPoints;
            FontStyle = cellStyle.FontStyle;
        }

        /// <summary>
        /// Create a copy of the current cell properties.
        /// </summary>
        /// <returns></returns>
        public CellStyle CreateCopy()
        {
            return new CellStyle(this);
        }

        /// <summary>
        /// Saves information about the cell style into the specified xml element.
        /// </summary>
        /// <param name="element">The element to write to.</param>
        /// <returns>True if success, false otherwise</returns>
        public bool Save(XmlNode element)
        {
            // Attributes are created through the owner document, so a detached node without one
            // can't be written to.
            if (element == null || element.OwnerDocument == null) return false;

            try
            {
                var hasChanges = false;

                // The name is written but doesn't count as a change; a style that differs from the
                // default only by name returns false.
                if (!string.IsNullOrEmpty(Name)) element.AddAttribute(XmlNames.Name, Name);

                // DefaultStyle is compared by value, so only properties that differ from a fresh
                // CellStyle are written and Load fills the rest back from the same defaults.
                if (!string.IsNullOrEmpty(FontFamily) && !FontFamily.Equals(DefaultStyle.FontFamily))
                {
                    element.AddAttribute(XmlNames.FontFamily, FontFamily);
                    hasChanges = true;
                }

                // Heights within 0.001 points of the default are treated as equal, e.g. 0.0005
                // isn't written.
                if (Math.Abs(FontHeightInPoints - DefaultStyle.FontHeightInPoints) > 0.001)
                {
                    element.AddAttribute(XmlNames.FontHeightInPoints, FontHeightInPoints);
                    hasChanges = true;
                }

                if (FontStyle != DefaultStyle.FontStyle)
                {
                    element.AddAttribute(XmlNames.FontStyle, FontStyle);
                    hasChanges = true;
                }

                // Colors are compared by ARGB value, so a named color and an equal unnamed one
                // match.
                if (FontColor.ToArgb() != DefaultStyle.FontColor.ToArgb())
                {
                    element.AddAttribute(XmlNames.FontColor, FontColor);
                    hasChanges = true;
                }

                if (BorderColor.ToArgb() != DefaultStyle.BorderColor.ToArgb())
                {
                    // Border color is stored under the "grid-color" attribute name.
                    element.AddAttribute(XmlNames.GridColor, BorderColor);
                    hasChanges = true;
                }

                if (FillColor.ToArgb() != DefaultStyle.FillColor.ToArgb())
                {
                    element.AddAttribute(XmlNames.FillColor, FillColor);
                    hasChanges = true;
                }

                if (AutoWrapText)
                {
                    element.AddAttribute(XmlNames.AutoWrapText, AutoWrapText);
                    hasChanges = true;
                }

                // False here means "nothing differs from the default", not a failure; callers
                // can't tell the two apart from the result.
                return hasChanges;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Loads information about the cell style from the specified xml element.
        /// </summary>
        /// <param name="element">The element to read from.</param>
        /// <returns>True if success, false otherwise</returns>
        public bool Load(XmlNode element)
        {
            try
            {
                // Every property is reset, so a missing attribute restores the default rather than
                // keeping the current value.
                Name = element.GetAttribute(XmlNames.Name, "");

                // An empty family value is dropped by the FontFamily setter, leaving the previous
                // family in place.
                FontFamily = element.GetAttribute(XmlNames.FontFamily, DefaultStyle.FontFamily);
                FontHeightInPoints = element.GetAttributeAsDouble(XmlNames.FontHeightInPoints,
                                                                  DefaultStyle.FontHeightInPoints);
                FontStyle = (FontStyle) element.GetAttributeAsEnum(XmlNames.FontStyle, DefaultStyle.FontStyle);
                FontColor = element.GetAttributeAsColor(XmlNames.FontColor, DefaultStyle.FontColor);
                BorderColor = element.GetAttributeAsColor(XmlNames.GridColor, DefaultStyle.BorderColor);
                FillColor = element.GetAttributeAsColor(XmlNames.FillColor, DefaultStyle.FillColor);
                AutoWrapText = element.GetAttributeAsBool(XmlNames.AutoWrapText, DefaultStyle.AutoWrapText);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Merges the given cell style with the current one.
        /// </summary>
        /// <param name="styleToAdd">The CellStyle to merge with the current style object.</param>
        public void MergeStyles(CellStyle styleToAdd)
        {
            if (styleToAdd == null) return;

            try
            {
                // Only values that differ from the default override this style; a default-valued
                // property in styleToAdd leaves the current one unchanged.
                if (!string.IsNullOrEmpty(styleToAdd.Name)) Name = styleToAdd.Name;

                if (styleToAdd.FontColor.ToArgb() != DefaultStyle.FontColor.ToArgb())
                    FontColor = styleToAdd.FontColor;

                if (styleToAdd.FillColor.ToArgb() != DefaultStyle.FillColor.ToArgb())
                    FillColor = styleToAdd.FillColor;

                if (styleToAdd.BorderColor.ToArgb() != DefaultStyle.BorderColor.ToArgb())
                    BorderColor = styleToAdd.BorderColor;

                if (!string.IsNullOrEmpty(styleToAdd.FontFamily)) FontFamily = styleToAdd.FontFamily;

                if (Math.Abs(styleToAdd.FontHeightInPoints - DefaultStyle.FontHeightInPoints) > 0.001)
                    FontHeightInPoints = styleToAdd.FontHeightInPoints;

                if (styleToAdd.FontStyle != DefaultStyle.FontStyle) FontStyle = styleToAdd.FontStyle;

                // Like the other properties, wrapping is taken from styleToAdd only when it
                // differs from the default.
                if (styleToAdd.AutoWrapText != DefaultStyle.AutoWrapText) AutoWrapText = styleToAdd.AutoWrapText;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Check if the style is exactly like the other style.
        /// </summary>
        /// <param name="other">The style to compare to.</param>
        /// <returns>True if they are the same, false otherwise</returns>
        public bool IsEqualTo(CellStyle other)
        {
            try
            {
                if (ReferenceEquals(null, other)) return false;
                if (ReferenceEquals(this, other)) return true;

                // Names and font families are compared case-sensitively.
                if (!string.Equals(Name, other.Name, StringComparison.Ordinal)) return false;
                if (FontColor.ToArgb() != other.FontColor.ToArgb()) return false;
                if (FillColor.ToArgb() != other.FillColor.ToArgb()) return false;
                if (BorderColor.ToArgb() != other.BorderColor.ToArgb()) return false;
                if (AutoWrapText != other.AutoWrapText) return false;
                if (!string.Equals(FontFamily, other.FontFamily, StringComparison.Ordinal)) return false;
                if (Math.Abs(FontHeightInPoints - other.FontHeightInPoints) > 0.001) return false;
                if (FontStyle != other.FontStyle) return false;

                return true;
            }
            catch (Exception)
            {
            }

            return false;
        }

        #endregion

        #region Private Implementation Details

        private static class XmlNames
        {
            public const string Name = "name";
            public const string FontColor = "color";
            public const string FillColor = "fill-color";
            public const string GridColor = "grid-color";
            public const string AutoWrapText = "auto-wrap";
            public const string FontFamily = "font";
            public const string FontHeightInPoints = "height";
            public const string FontStyle = "style";
        }

        private string _name;
        private string _fontFamily;

        #endregion
    }
}
