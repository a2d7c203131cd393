using System;
using System.Drawing;

namespace DevAge.Drawing.VisualElements
{
    /// <summary>
    /// Define a background visual element
    /// </summary>
    public interface IBackground : IVisualElement, ICloneable
    {
        /// <summary>
        /// Return the content area of the background
        /// </summary>
        RectangleF GetBackgroundContentRectangle(MeasureHelper measure, RectangleF backGroundArea);

        /// <summary>
        /// Return the extent size of the background
        /// </summary>
        SizeF GetBackgroundExtent(MeasureHelper measure, SizeF contentSize);
    }
}
