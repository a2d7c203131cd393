using System.Drawing;
using System.Text;
using System.Xml;

using CreateCircFileM2;

namespace FS5FunctionDiagram
{
    /// <summary>
    /// Draws a text in its box, in the border colour of its style.
    /// </summary>
    class _c2a9_ : Primitive
    {
        private string text;
        private Font font;
        private DSD dsd;

        internal _c2a9_(double x, double y, double width, double height, GraphicStyle style, string text, Font font, DSD dsd)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
            Style = style;
            this.text = text;
            this.font = font;
            this.dsd = dsd;
        }

        internal override void draw(Graphics g, double offsetX, double offsetY, double zoom, Pen p, Brush b)
        {
            if (string.IsNullOrEmpty(text) || font == null)
                return;
            RectangleF screenRectangle = new RectangleF(
                (float)((X + offsetX) * zoom),
                (float)((Y + offsetY) * zoom),
                (float)(Width * zoom),
                (float)(Height * zoom));
            if (!g.VisibleClipBounds.IntersectsWith(screenRectangle))
                return;
            using (Font scaledFont = new Font(font.FontFamily, (float)(font.Size * zoom), font.Style))
            using (SolidBrush brush = new SolidBrush(Style.BorderColor))
            {
                g.DrawString(text, scaledFont, b != null ? b : brush, screenRectangle.X, screenRectangle.Y);
            }
        }

        internal override void createCircString(double offsetX, double offsetY, ref StringBuilder builder)
        {
            if (!ConvertToCirc || string.IsNullOrEmpty(text) || font == null)
                return;
            string style = font.Style == FontStyle.Regular ? "" : font.Style.ToString().ToLower();
            XmlElement element = FTCircFileXMLHelper.CreateText(doc, text, x + offsetX, y + offsetY, font.Name, font.Size, "left", "top", style, Style.BorderColor);
            if (element != null)
                builder.AppendLine(element.OuterXml);
        }
    }
}
