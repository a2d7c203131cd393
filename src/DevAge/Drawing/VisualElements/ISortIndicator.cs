using System;

namespace DevAge.Drawing.VisualElements
{
    /// <summary>
    /// Define a sort indicator visual element
    /// </summary>
    public interface ISortIndicator : IVisualElement, ICloneable
    {
        /// <summary>
        /// The sort indicator style
        /// </summary>
        HeaderSortStyle SortStyle { get; set; }

    }
}
