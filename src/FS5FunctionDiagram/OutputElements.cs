/*
 * Drawing and export pieces for diagram text and styles. PrimitiveText draws a text block scaled
 * by zoom and skipped when outside the visible area, handing the actual rendering to an FTTextBox.
 * It also exports itself into a circuit XML document as a symbol plus a text box that refers to
 * that symbol. GraphicStyle holds the border and fill colours, line width and dash style that
 * primitives read while drawing. TextFormat bundles font, colour, alignment and two flags for text
 * output.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Xml;
using GalriVia;
using static GalriVia.FTComponent.ComponentGraphics;

namespace FS5FunctionDiagram
{
    /// <summary>
    /// Represents a text. 
    /// </summary>
    class PrimitiveText : Primitive
    {
        /// <summary>
        /// Shared by every PrimitiveText; the constructor sets its trimming to EllipsisPath and
        /// draw switches it to EllipsisCharacter, so the value seen depends on which ran last.
        /// </summary>
        static StringFormat format = new StringFormat();
        /// <summary>
        /// Per-instance flag that starts true, so each new instance rewrites the shared format's
        /// trimming once.
        /// </summary>
        bool initialStringFormatChanged = true;
        string text;  //the text to draw
        System.Drawing.Font font = DSD.DefaultFont;  //the text font
        DSD dsd;

        const double smallerFontFactor = (0.85);    // factor for reducing font within labels

        //constructor
        internal PrimitiveText(double x, double y, double width, double height, GraphicStyle style, String text, System.Drawing.Font font, DSD dsd)
        {
            if (initialStringFormatChanged)
            {
                initialStringFormatChanged = false;
                format.Trimming = StringTrimming.EllipsisPath;
            }

            this.x = x;
            this.y = y;
            this.height = height;
            this.width = width;
            this.Style = style;
            this.text = text;
            this.font = font;
            this.dsd = dsd;
        }

        /// <summary>
        /// Draws the text within its basic frame.
        /// </summary>
        internal override void draw(Graphics g, double offsetX, double offsetY, double zoom, Pen p, Brush b)
        {
            // Favours speed over quality for shapes, text and pixel offsets; these settings stay
            // on the Graphics after draw returns.
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
            g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighSpeed;

            FTTextBox fontTest = null;
            // Rebuilds the style flags from the stored font so the scaled font keeps bold, italic,
            // underline and strikeout.
            System.Drawing.FontStyle fStyle = FontStyle.Regular;
            if (this.font.Italic) fStyle |= FontStyle.Italic;
            if (this.font.Bold) fStyle |= FontStyle.Bold;
            if (this.font.Underline) fStyle |= FontStyle.Underline;
            if (this.font.Strikeout) fStyle |= FontStyle.Strikeout;

            // Moves the frame by the offset, then scales by zoom; X=10, offsetX=5 and zoom=2 give
            // a left edge of 30.
            RectangleF rect = new RectangleF((float)((X + offsetX) * zoom), (float)((Y + offsetY) * zoom), (float)(Width * zoom), (float)(Height * zoom));

            // Skips all text work when the frame lies wholly outside the visible clip area.
            if (!g.VisibleClipBounds.IntersectsWith(rect))
                return;

            // Font size follows zoom relative to DSD.ScaleFactor: when zoom equals ScaleFactor the
            // stored size is used unchanged, and doubling zoom doubles it.
            float curFontSizeFloat = (float)((zoom / DSD.ScaleFactor) * this.font.Size);

            using (System.Drawing.Font scaledFont = new System.Drawing.Font(
                this.font.FontFamily,
                curFontSizeFloat,
                fStyle
             ))
            {
                if (format.Trimming != StringTrimming.EllipsisCharacter)
                {
                    format.Trimming = StringTrimming.EllipsisCharacter;
                }

                // Without a brush, the text is drawn in the style's border colour.
                if (b == null)
                {
                    using (SolidBrush b1 = new SolidBrush(Style.BorderColor))
                    {
                        b = b1;
                        // The text is split on newline into separate lines, laid out left- and
                        // top-aligned inside the frame.
                        fontTest = new FTTextBox(
                            text.Split('\n'),
                            this.font.Name,
                            curFontSizeFloat,
                            fStyle,
                            0.0f,
                            Style.BorderColor,
                            ADJUSTMENTTYPE.ADJ_LEFT,
                            ADJUSTMENTTYPE.ADJ_TOP,
                            FTTextBox.TextType.Normal
                        );
                        fontTest.Draw(
                            g,
                            new PointD(rect.Location),
                            new SizeD(rect.Size),
                            1.0,
                            1.0,
                            0,
                            1.0,
                            new System.Drawing.PointF(0, 0),
                            fontTest.color,
                            false);


                        string fonttestString = fontTest.ToString();
                    }
                }
                else
                {
                    // A solid brush supplies the text colour. Any other brush type falls back to
                    // the border colour, since only a SolidBrush exposes a single Color.
                    if (b as SolidBrush != null)
                    {
                        fontTest = new FTTextBox(
                           text.Split('\n'),
                           this.font.Name,
                           curFontSizeFloat,
                           fStyle,
                           0.0f,
                           ((SolidBrush)b).Color,
                           ADJUSTMENTTYPE.ADJ_LEFT,
                           ADJUSTMENTTYPE.ADJ_TOP,
                           FTTextBox.TextType.Normal
                       );
                    }
                    else
                    {
                        fontTest = new FTTextBox(
                           text.Split('\n'),
                           this.font.Name,
                           curFontSizeFloat,
                           fStyle,
                           0.0f,
                           Style.BorderColor,
                           ADJUSTMENTTYPE.ADJ_LEFT,
                           ADJUSTMENTTYPE.ADJ_TOP,
                           FTTextBox.TextType.Normal
                       );
                    }

                    // Both brush cases draw through the same call, at the zoomed frame position
                    // and size.
                    fontTest.Draw(
                        g,
                        new PointD(rect.Location),
                        new SizeD(rect.Size),
                        1.0,
                        1.0,
                        0,
                        1.0,
                        new System.Drawing.PointF(0, 0),
                        fontTest.color,
                        false);


                }
            }
        }

        /// <summary>
        /// Returns at once for empty text, so blank labels add nothing to the export.
        /// </summary>
        internal override void createCircString(double offsetX, double offsetY, ref StringBuilder builder)
        {
            if (this.text == "") return;
            string attributes = "";
            if (font.Bold) attributes += "bold,";
            if (font.Italic) attributes += "italic,";
            if (font.Strikeout) attributes += "strikeout";
            if (font.Underline) attributes += "underline";
            // Removes commas at either end; bold and italic together give "bold,italic".
            attributes = attributes.Trim(',');

            string code;
            // Builds a symbol of the text's size and deep-copies it with ImportNode into the
            // document that owns the symbol section, since nodes from another XmlDocument cannot
            // be appended directly. The out value code is passed to the text box below so it
            // refers to this symbol.
            XmlElement elem = DSD.SymbolGraphicsSection.OwnerDocument.ImportNode(CreateCircFileM2.FTCircFileXMLHelper.CreateSymbol(doc, width, height, out code), true) as XmlElement;

            DSD.SymbolGraphicsSection.AppendChild(elem);
            // Adds a layer named default to the symbol; the text element is placed in it at the
            // end.
            XmlElement symbolLayer = elem.AppendChild(CreateCircFileM2.FTCircFileXMLHelper.CreateSymbolLayer(elem.OwnerDocument, "default")) as XmlElement;


            string code2;
            // Places a text box at the offset position in the circuit section, linked to the
            // symbol through code.
            XmlElement layer = CreateCircFileM2.FTCircFileXMLHelper.CreateTextBox(DSD.CircuitObjectsSection.OwnerDocument, x + offsetX, y + offsetY, width, height, false,
                code, 0.0, "1", out code2);
            DSD.CircuitObjectsSection.AppendChild(layer);
            // Divides the font size by DSD.ScaleFactor, which gives the same size draw uses at
            // zoom 1.
            XmlElement elemText = CreateCircFileM2.FTCircFileXMLHelper.CreateText(
                doc,
                this.text,
                0.0,
                0.0,
                font.Name,
                font.Size / DSD.ScaleFactor,
                "left",
                "top",
                attributes,
                Style.BorderColor
            );


            // Setting InnerXml from the text element's markup re-parses it inside the symbol
            // layer's own document and replaces anything already in the layer.
            symbolLayer.InnerXml = elemText.OuterXml;
        }
    }



    /// <summary>
    /// Represents the style object of an DSD element. Changes to this object will immediately change the element.
    /// </summary>
    class GraphicStyle
    {
        Color borderColor;
        Color fillColor;
        float width;
        DashStyle dashStyle;

        internal Color BorderColor { get { return borderColor; } set { borderColor = value; } }
        internal Color FillColor { get { return fillColor; } set { fillColor = value; } }
        internal float Width { get { return width; } set { width = value; } }
        internal DashStyle DashStyle { get { return dashStyle; } set { dashStyle = value; } }
        internal GraphicStyle(float width, Color bordercolor, Color fillcolor, DashStyle dashStyle)
        {
            borderColor = bordercolor;
            fillColor = fillcolor;
            this.width = width;
            this.dashStyle = dashStyle;
        }

        /// <summary>
        /// Returns a separate object with the same four values, so editing the copy leaves the
        /// original and every element using it unchanged.
        /// </summary>
        internal GraphicStyle Clone()
        {
            return new GraphicStyle(width, borderColor, fillColor, dashStyle);
        }

    }

    /// <summary>
    /// Plain holder of text appearance settings; the font is stored as a reference, not copied.
    /// </summary>
    class TextFormat
    {
        Color textColor;
        HorizontalAlignment halign;
        VerticalAlignment vAlign;
        Font font;
        bool showNumber;
        bool negate;

        public bool Negate { get { return negate; } set { negate = value; } }
        public bool ShowNumberP { get { return showNumber; } set { showNumber = value; } }
        public Color TextColor { get { return textColor; } set { textColor = value; } }
        public HorizontalAlignment HAlign { get { return halign; } set { halign = value; } }
        public VerticalAlignment VAlign { get { return vAlign; } set { vAlign = value; } }
        public Font Font { get { return font; } set { font = value; } }

        public TextFormat(Font f, Color textColor, bool showNumber, HorizontalAlignment halign, VerticalAlignment valign, bool negate)
        {
            this.font = f;
            this.textColor = textColor;
            this.showNumber = showNumber;
            this.halign = halign;
            this.vAlign = valign;
            this.negate = negate;
        }
    }
}
