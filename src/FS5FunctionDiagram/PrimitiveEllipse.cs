using System.Drawing;
using System.Text;
using System.Xml;

using GalriVia;
using CreateCircFileM2;

namespace FS5FunctionDiagram
{
    /// <summary>
    /// Draws an ellipse.
    /// </summary>
    class PrimitiveEllipse : Primitive
    {
        /// <summary>
        /// Constructor of primitive ellipse.
        /// </summary>
        /// <param name="x">X coordinate of the ellipse.</param>
        /// <param name="y">Y coordinate of the ellipse.</param>
        /// <param name="width">Width of the ellipse.</param>
        /// <param name="height">Height of the ellipse.</param>
        /// <param name="style">Style.</param>
        internal PrimitiveEllipse(double x, double y, double width, double height, GraphicStyle style)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
            Style = style;
        }

        internal PrimitiveEllipse(double x, double y, double width, double height, GraphicStyle style, bool convertToCirc)
            : this(x, y, width, height, style)
        {
            ConvertToCirc = convertToCirc;
        }
        /// <summary>
        /// Fills the ellipse and draws its border.
        /// </summary>
        /// <param name="g"></param>
        /// <param name="offsetX"></param>
        /// <param name="offsetY"></param>
        /// <param name="zoom"></param>
        /// <param name="p"></param>
        /// <param name="b"></param>
        internal override void draw(Graphics g, double offsetX, double offsetY, double zoom, Pen p, Brush b)
        {
            RectangleF screenRectangle = new RectangleF(
                (float)((X + offsetX) * zoom),
                (float)((Y + offsetY) * zoom),
                (float)(Width * zoom),
                (float)(Height * zoom));

            // display only objects that can be displayed
            if (!g.VisibleClipBounds.IntersectsWith(screenRectangle))
                return;

            if (b == null)
                using (SolidBrush brush = new SolidBrush(Style.FillColor))
                {
                    b = brush;
                    g.FillEllipse(b, screenRectangle);
                }
            else
            {
                g.FillEllipse(b, screenRectangle);
            }
            if (p == null)
            {
                // Pen width is not scaled by zoom, while the rectangle is.
                using (p = new Pen(Style.BorderColor, Style.Width))
                {
                    p.DashStyle = Style.DashStyle;
                    g.DrawEllipse(p, screenRectangle);
                }
            }
            else
            {
                p.DashStyle = Style.DashStyle;
                g.DrawEllipse(p, screenRectangle);
            }
        }

        internal override void createCircString(double offsetX, double offsetY, ref StringBuilder builder)
        {
            LineStyle style;
            switch (Style.DashStyle)
            {
                case System.Drawing.Drawing2D.DashStyle.Dash:
                    style = LineStyle.STY_DASH;
                    break;
                case System.Drawing.Drawing2D.DashStyle.DashDot:
                    style = LineStyle.STY_DASHDOT;
                    break;
                case System.Drawing.Drawing2D.DashStyle.Dot:
                    style = LineStyle.STY_DOT;
                    break;
                case System.Drawing.Drawing2D.DashStyle.Solid:
                default:
                    style = LineStyle.STY_STDLINE;
                    break;
            }
            // Exported as a circle of radius width / 2 centered on the bounding box, so height is
            // ignored for the radius; an ellipse of 40 by 20 at (0,0) becomes a circle of radius 20 at (20, 10).
            XmlElement element = FTCircFileXMLHelper.CreateCircle(doc, x + offsetX + width / 2, y + offsetY + height / 2, width / 2, Style.Width, style, Style.BorderColor, Style.FillColor);
            builder.AppendLine(element.OuterXml);
        }
    }
}
