using System;

namespace DevAge.Drawing.VisualElements
{
    /// <summary>
    /// Define a dropdown button visual element
    /// </summary>
    public interface IDropDownButton : IVisualElement, ICloneable
    {
        /// <summary>
        /// The button style
        /// </summary>
        ButtonStyle Style { get; set; }

    }
}
