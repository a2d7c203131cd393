using System;
using System.Drawing;

namespace DevAge.Drawing.VisualElements
{
    /// <summary>
    /// Define a text visual element
    /// </summary>
    public interface IText : IVisualElement, ICloneable
    {
        /// <summary>
        /// The text value
        /// </summary>
        string Value { get; set; }
        /// <summary>
        /// The foreground color to use to show the text
        /// </summary>
        Color ForeColor { get; set; }
        /// <summary>
        /// The text font
        /// </summary>
        Font Font { get; set; }

    }
}
