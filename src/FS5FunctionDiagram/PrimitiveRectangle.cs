/*
 * Represents an axis-aligned box stored straight in the inherited x, y, width and height fields.
 * draw scales the box to the screen and returns early when it misses the clip bounds. Otherwise it
 * fills and then outlines the box, creating a brush or pen only when none is supplied.
 * createCircString appends a rectangle element in offset but unzoomed coordinates, unless
 * ConvertToCirc was set false.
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
    /// Draws a rectangle.
    /// </summary>
    class PrimitiveRectangle : Primitive
    {
        /// <summary>
        /// Constructor for rectangle drawing.
        /// </summary>
        /// <param name="x">X coordinate of the rectangle.</param>
        /// <param name="y">Y coordinate of the rectangle.</param>
        /// <param name="width">Width of the rectangle.</param>
        /// <param name="height">Height of the rectangle.</param>
        /// <param name="style">Style.</param>
        internal PrimitiveRectangle(double x, double y, double width, double height, GraphicStyle style)
        {
            // Because the box lives in the base fields, the inherited X, Y, Width and Height
            // return these values unchanged.
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
            Style = style;
        }

        /// <summary>
        /// Lets a caller keep the rectangle on screen but leave it out of createCircString, which
        /// returns early when ConvertToCirc is false.
        /// </summary>
        internal PrimitiveRectangle(double x, double y, double width, double height, GraphicStyle style, bool convertToCirc)
            :this(x, y, width, height, style)
        {
            ConvertToCirc = convertToCirc;
        }
        /// <summary>
        /// Fills the rectangle and draws its border.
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
                // The screen corner is (X + offset) * zoom and the size is size * zoom; x=10,
                // offsetX=5, width=20, zoom=2 gives a left edge of 30 and a width of 40.
                RectangleF screenRectangle = new RectangleF(
                    (float)((X + offsetX) * zoom),
                    (float)((Y + offsetY) * zoom),
                    (float)(Width * zoom),
                    (float)(Height * zoom));

                // display only objects that can be displayed
                if (!g.VisibleClipBounds.IntersectsWith(screenRectangle))
                    return;

                // fill rectangle
                if (b == null)
                    using (SolidBrush brush = new SolidBrush(Style.FillColor))
                    {
                        // A brush created here is disposed when the using block ends; a brush
                        // passed in is used but not disposed, so the caller keeps ownership of it.
                        b = brush;
                        if (g.IsVisible(screenRectangle))
                        {
                            g.FillRectangle(b, screenRectangle);
                        }
                    }
                else
                {
                    if (g.IsVisible(screenRectangle))
                    {
                        g.FillRectangle(b, screenRectangle);
                    }
                }

                // draw border
                if (p == null)
                {
                    using (p = new Pen(Style.BorderColor, (float)Style.Width))
                    {
                        p.DashStyle = Style.DashStyle;
                        if (g.IsVisible(screenRectangle))
                            g.DrawRectangle(p, screenRectangle.X, screenRectangle.Y, screenRectangle.Width, screenRectangle.Height);
                    }
                }
                else
                {
                    // A supplied pen has its DashStyle overwritten with the style's, and that
                    // change stays on the caller's pen after this call.
                    p.DashStyle = Style.DashStyle;
                    if (g.IsVisible(screenRectangle))
                        g.DrawRectangle(p, screenRectangle.X, screenRectangle.Y, screenRectangle.Width, screenRectangle.Height);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        internal override void createCircString(double offsetX, double offsetY, ref StringBuilder builder)
        {
            if (!ConvertToCirc)
                return;
            // The corner is shifted by the offset, the size is left unscaled, and the line style
            // is fixed to STY_STDLINE.
            XmlElement element = FTCircFileXMLHelper.CreateRect(doc, x + offsetX, y + offsetY, width, height, Style.Width, LineStyle.STY_STDLINE, Style.BorderColor, Style.FillColor);
            builder.AppendLine(element.OuterXml);
        }
    }
}
