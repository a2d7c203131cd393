using System;
using System.Drawing;

namespace DevAge.Drawing.VisualElements
{
    /// <summary>
    /// Define a visual element the is a container with a background and a content area
    /// </summary>
    public interface IContainer : IVisualElement, ICloneable
    {
        /// <summary>
        /// Retrieve the content area rectangle
        /// </summary>
        RectangleF GetContentRectangle(MeasureHelper measure, RectangleF backGroundArea);

        /// <summary>
        /// Retrieve the extent size of the container, (the background with the content area inside)
        /// </summary>
        SizeF GetExtent(MeasureHelper measure, SizeF contentSize);
    }
}
