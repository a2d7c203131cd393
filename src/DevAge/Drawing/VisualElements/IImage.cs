using System;
using System.Drawing;

namespace DevAge.Drawing.VisualElements
{
    /// <summary>
    /// Define an image element
    /// </summary>
    public interface IImage : IVisualElement, ICloneable
    {
        /// <summary>
        /// The image
        /// </summary>
        Image Value { get; set; }

    }
}
