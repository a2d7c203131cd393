using System;
using System.Drawing;
using DevAge.Windows.Forms;

namespace DevAge.Drawing.VisualElements
{
    /// <summary>
    /// Define a rich text visual element
    /// </summary>
    public interface IRichText : IVisualElement, ICloneable
    {
        /// <summary>
        /// The Rich Text value
        /// </summary>
        RichText Value { get; set; }
        /// <summary>
        /// The foreground color use to show the text
        /// </summary>
        Color ForeColor { get; set; }
        /// <summary>
        /// Content alignment
        /// </summary>
        ContentAlignment TextAlignment { get; set; }
        /// <summary>
        /// The text font
        /// </summary>
        Font Font { get; set; }
        /// <summary>
        /// The flip for this rich Text
        /// </summary>
        RotateFlipType RotateFlipType { get; set; }

    }
}
