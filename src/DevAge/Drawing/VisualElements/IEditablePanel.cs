using System;

namespace DevAge.Drawing.VisualElements
{
    /// <summary>
    /// Define an editable panel, for example used for a cell editor
    /// </summary>
    public interface IEditablePanel : IBorder, ICloneable
    {
        /// <summary>
        /// The border style
        /// </summary>
        BorderStyle BorderStyle { get; set; }

    }
}
