using System;
using System.Drawing;

namespace DevAge.Drawing.VisualElements
{
    /// <summary>
    /// Define an icon element
    /// </summary>
    public interface IIcon : IVisualElement, ICloneable
    {
        /// <summary>
        /// The icon to show
        /// </summary>
        Icon Value { get; set; }

    }
}
