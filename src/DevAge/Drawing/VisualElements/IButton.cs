using System;

namespace DevAge.Drawing.VisualElements
{
    /// <summary>
    /// Define a button visual element
    /// </summary>
    public interface IButton : IBackground, IVisualElement, ICloneable
    {
        /// <summary>
        /// The button style
        /// </summary>
        ButtonStyle Style { get; set; }

    }
}
