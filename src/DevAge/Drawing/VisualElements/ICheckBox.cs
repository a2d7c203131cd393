using System;

namespace DevAge.Drawing.VisualElements
{
    /// <summary>
    /// Define a checkbox visual element
    /// </summary>
    public interface ICheckBox : IVisualElement, ICloneable
    {
        /// <summary>
        /// The control draw style
        /// </summary>
        ControlDrawStyle Style { get; set; }

        /// <summary>
        /// The checkbox state
        /// </summary>
        CheckBoxState CheckBoxState { get; set; }

    }
}
