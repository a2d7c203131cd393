using System;

namespace DevAge.Drawing.VisualElements
{
    /// <summary>
    /// Define a header visual element
    /// </summary>
    public interface IHeader : IBackground, IVisualElement, ICloneable
    {
        /// <summary>
        /// The header draw style
        /// </summary>
        ControlDrawStyle Style { get; set; }

    }
}
