using System.Drawing;

namespace ValdeVan.EvviVan.Table.Base
{
    using System; 

    /// <summary> 
    /// Describes an area of the drawing frame that needs to be redrawn.
    /// </summary> 
    public class _c2cb_ : EventArgs
    {
        /// <summary> 
        /// Represents the area that needs to be redrawn. 
        /// </summary> 
        public RectangleF _f4bfc_ { get; set; } 
    }
}
