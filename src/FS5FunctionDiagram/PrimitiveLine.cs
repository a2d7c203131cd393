/*
 * Represents a straight segment from (x, y) to (x2, y2). The bounding properties derive an upright
 * box from both endpoints. draw maps the dash style to a LineStyle, takes a zoom-scaled pen from
 * SharedResources and draws between the offset, zoomed endpoints. createCircString uses the same
 * mapping to append a line element in offset but unzoomed coordinates.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Xml;

using GalriVia;
using CreateCircFileM2;

namespace FS5FunctionDiagram
{
     /// <summary>
    /// Draws a line.
    /// </summary>
    class PrimitiveLine : Primitive
    {
        /// <summary>
        /// Second endpoint. The inherited x and y hold the first one, and the constructor never
        /// sets the inherited width and height fields.
        /// </summary>
        private double x2;
        private double y2;

        /// <summary>
        /// The bounds are recomputed from both endpoints on each read, so the box is upright
        /// whatever the line's direction: x=10, y=5, x2=4, y2=9 gives X=4, Y=5, Width=6, Height=4.
        /// </summary>
        protected internal override double X
        {
            get { return Math.Min(x, x2); }
        }

        protected internal override double Y
        {
            get { return Math.Min(y, y2); }
        }

        protected internal override double Width
        {
            get { return Math.Max(x, x2) - Math.Min(x, x2); }
        }

        protected internal override double Height
        {
            get { return Math.Max(y, y2) - Math.Min(y, y2); }
        }
        
        /// <summary>
        /// Constructor of primitive line.
        /// </summary>
        /// <param name="x">X coordinate of the first point.</param>
        /// <param name="y">Y coordinate of the first point.</param>
        /// <param name="x2">X coordinate of the second point.</param>
        /// <param name="y2">Y coordinate of the second point.</param>
        /// <param name="style">Style of the line.</param>
        internal PrimitiveLine(double x, double y, double x2, double y2, GraphicStyle style)
        {
            this.x = x;
            this.y = y;
            this.x2 = x2;
            this.y2 = y2;
            Style = style;
        }

        /// <summary>
        /// Draws the line.
        /// </summary>
        /// <param name="g"></param>
        /// <param name="offsetX"></param>
        /// <param name="offsetY"></param>
        /// <param name="zoom"></param>
        /// <param name="p"></param>
        /// <param name="b"></param>
        internal override void draw(Graphics g, double offsetX, double offsetY, double zoom, Pen p, Brush b)
        {
            try
            {
                LineStyle fl = LineStyle.STY_STDLINE;
                switch (Style.DashStyle)
                {
                    case DashStyle.Dash: fl = LineStyle.STY_DASH;
                        break;
                    case DashStyle.DashDot: fl = LineStyle.STY_DASHDOT;
                        break;
                    case DashStyle.Dot: fl = LineStyle.STY_DOT;
                        break;
                }
                // The pen width is multiplied by zoom, so line thickness scales with the view; the
                // incoming p argument is replaced by this result.
                p = SharedResources.GetPen(Style.BorderColor, Style.Width * zoom, fl);
                // Each endpoint maps to the screen as (coordinate + offset) * zoom; x=10,
                // offsetX=5, zoom=2 gives 30.
                PointF p_ = new PointF(
                    (float)((x + offsetX) * zoom),
                    (float)((y + offsetY) * zoom));
                PointF p2_ = new PointF(
                    (float)((x2 + offsetX) * zoom),
                    (float)((y2 + offsetY) * zoom));
                //draw border
                if (p == null)
                {
                    // Only reached when GetPen yields null; this local pen has round caps and is
                    // disposed after its single DrawLine.
                    using (p = new Pen(Style.BorderColor, (float)Style.Width))
                    {
                        p.DashStyle = Style.DashStyle;
                        p.StartCap = p.EndCap = LineCap.Round;
                        g.DrawLine(p, p_, p2_);
                    }
                }
                else
                {
                    g.DrawLine(p, p_, p2_);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Solid and any unlisted dash style map to the standard line style, the same mapping draw
        /// uses.
        /// </summary>
        internal override void createCircString(double offsetX, double offsetY, ref StringBuilder builder)
        {
            LineStyle style;
            switch (Style.DashStyle)
            {
                case DashStyle.Dash:
                    style = LineStyle.STY_DASH;
                    break;
                case DashStyle.DashDot:
                    style = LineStyle.STY_DASHDOT;
                    break;
                case DashStyle.Dot:
                    style = LineStyle.STY_DOT;
                    break;
                case DashStyle.Solid:
                default:
                    style = LineStyle.STY_STDLINE;
                    break;
            }
            // doc is the static XmlDocument shared by all primitives. Endpoints are shifted by the
            // offset but not zoomed.
            XmlElement element = FTCircFileXMLHelper.CreateLine(doc, x + offsetX, y + offsetY, x2 + offsetX, y2 + offsetY, Style.Width, style, Style.BorderColor);
            builder.AppendLine(element.OuterXml);
        }

    }
}
