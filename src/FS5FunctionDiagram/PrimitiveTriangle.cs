/*
 * Represents a filled triangle given by three vertices, the first kept in the inherited x and y.
 * The bounding properties take minima and maxima over all three points. draw converts the vertices
 * to the screen with offset and zoom, fills the triangle and then outlines it, creating a brush or
 * pen only when none is passed. createCircString maps the dash style and appends a closed polyline
 * element in offset but unzoomed coordinates, built with the shared static XmlDocument.
 */
using System;
using System.Drawing;
using System.Text;
using System.Xml;

using GalriVia;
using CreateCircFileM2;

namespace FS5FunctionDiagram
{
    /// <summary>
    /// Draws a triangle.
    /// </summary>
    class PrimitiveTriangle : Primitive
    {

        /// <summary>
        /// Second and third vertices. The constructor never sets the inherited width and height
        /// fields.
        /// </summary>
        private double x2;
        private double y2;
        private double x3;
        private double y3;

        /// <summary>
        /// The bounds are recomputed on each read over all three vertices: (0,0), (10,0), (5,8)
        /// give X=0, Y=0, Width=10, Height=8.
        /// </summary>
        protected internal override double X
        {
            get { return Math.Min(Math.Min(x, x2), x3); }
        }

        protected internal override double Y
        {
            get { return Math.Min(Math.Min(y, y2), y3); }
        }

        protected internal override double Width
        {
            get { return Math.Max(Math.Max(x, x2), x3) - Math.Min(Math.Min(x, x2), x3); }
        }

        protected internal override double Height
        {
            get { return Math.Max(Math.Max(y, y2), y3) - Math.Min(Math.Min(y, y2), y3); }
        }

        /// <summary>
        /// Constructor for triangle drawing.
        /// </summary>
        /// <param name="x1">X coordinate of the first point.</param>
        /// <param name="y1">Y coordinate of the first point.</param>
        /// <param name="x2">X coordinate of the second point.</param>
        /// <param name="y2">Y coordinate of the second point.</param>
        /// <param name="x3">X coordinate of the third point.</param>
        /// <param name="y3">Y coordinate of the third point.</param>
        /// <param name="style">Style.</param>
        internal PrimitiveTriangle(double x1, double y1, double x2, double y2, double x3, double y3, GraphicStyle style)
        {
            this.x = x1;
            this.y = y1;
            this.x2 = x2;
            this.y2 = y2;
            this.x3 = x3;
            this.y3 = y3;
            Style = style;
        }

        /// <summary>
        /// Fills the triangle and draws its border.
        /// </summary>
        /// <param name="g"></param>
        /// <param name="offsetX"></param>
        /// <param name="offsetY"></param>
        /// <param name="zoom"></param>
        /// <param name="p"></param>
        /// <param name="b"></param>
        internal override void draw(Graphics g, double offsetX, double offsetY, double zoom, Pen p, Brush b)
        {
            // Each vertex maps to the screen as (coordinate + offset) * zoom.
            PointF[] points = {
                    new PointF((float)((x + offsetX) * zoom), (float)((y + offsetY) * zoom)),
                    new PointF((float)((x2 + offsetX) * zoom), (float)((y2 + offsetY) * zoom)), 
                    new PointF((float)((x3 + offsetX) * zoom), (float)((y3 + offsetY) * zoom)) };
            // A brush made here is disposed after the fill, while a supplied brush is used but not
            // disposed. The fill comes before the outline, so the border is painted over the
            // interior.
            if (b == null)
                using (SolidBrush brush = new SolidBrush(Style.FillColor))
                {
                    b = brush;
                    g.FillPolygon(b, points);
                }
            else g.FillPolygon(b, points);
            if (p == null)
            {
                // This local pen takes only the style's color and width and is disposed after the
                // outline.
                using (p = new Pen(Style.BorderColor, Style.Width))
                {
                    g.DrawPolygon(p, points);
                }
            }
            else g.DrawPolygon(p, points);
        }

        internal override void createCircString(double offsetX, double offsetY, ref StringBuilder builder)
        {
            LineStyle style;
            // Solid and any unlisted dash style map to the standard line style.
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
            // Writes the vertices as "x,y" pairs separated by spaces and repeats the first vertex
            // at the end to close the outline. The invariant culture keeps '.' as the decimal
            // point, so it cannot clash with the comma separator. Vertices (0,0), (10,0), (5,8)
            // with offset (1,2) give "1,2 11,2 6,10 1,2".
            XmlElement element = FTCircFileXMLHelper.CreatePolyline(doc, (x + offsetX).ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + (y + offsetY).ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + (x2 + offsetX).ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + (y2 + offsetY).ToString(System.Globalization.CultureInfo.InvariantCulture) + " "
                       + (x3 + offsetX).ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + (y3 + offsetY).ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + (x + offsetX).ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + (y + offsetY).ToString(System.Globalization.CultureInfo.InvariantCulture),
                       Style.Width, style, Style.BorderColor, Style.FillColor);
            builder.AppendLine(element.OuterXml);
        }
    }
}
