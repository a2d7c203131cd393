using System.Drawing;
using System.Drawing.Drawing2D;

namespace FS5FunctionDiagram
{
    /// <summary>
    /// Pen and brush settings of a primitive: border colour and width, fill colour and dash style.
    /// </summary>
    internal class GraphicStyle
    {
        private float width;
        private Color borderColor;
        private Color fillColor;
        private DashStyle dashStyle;

        internal GraphicStyle(float width, Color borderColor, Color fillColor, DashStyle dashStyle)
        {
            this.width = width;
            this.borderColor = borderColor;
            this.fillColor = fillColor;
            this.dashStyle = dashStyle;
        }

        internal float Width
        {
            get { return width; }
            set { width = value; }
        }

        internal Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; }
        }

        /// <summary>
        /// Fill colour.
        /// </summary>
        internal Color _f3957_
        {
            get { return fillColor; }
            set { fillColor = value; }
        }

        internal DashStyle DashStyle
        {
            get { return dashStyle; }
            set { dashStyle = value; }
        }

        /// <summary>
        /// A separate copy, so the shared styles are not changed when a copy is recoloured.
        /// </summary>
        internal GraphicStyle Clone()
        {
            return new GraphicStyle(width, borderColor, fillColor, dashStyle);
        }
    }
}
