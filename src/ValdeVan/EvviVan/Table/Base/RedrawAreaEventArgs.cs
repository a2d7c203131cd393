using System.Drawing;

namespace ValdeVan.EvviVan.Table.Base
{
    using System; 

    /// <summary> 
    /// Describes an area of the drawing frame that needs to be redrawn.
    /// </summary> 
    public class RedrawAreaEventArgs : EventArgs
    {
        /// <summary> 
        /// Represents the area that needs to be redrawn. 
        /// </summary> 
        public RectangleF Area { get; set; } 
    }
}
