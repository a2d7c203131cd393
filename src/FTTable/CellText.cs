/*
 * Represents a table cell holding one text box whose settings act as per-cell overrides. The
 * properties read and write straight through to that TextShape. BuildShapes resolves each setting
 * against the cell's CurrentStyle, then adds a background, the text, an optional highlight and the
 * borders.
 */
namespace FTTable
{
    using WellaZa;
    using System.Drawing;

    /// <summary>
    /// Defines a table Row
    /// </summary>
    public class CellText : TableCell
    {
        /// <summary>
        /// Shared by every CellText; each constructor call increments it first, so the first cell
        /// gets id 1.
        /// </summary>
        private static int s_instanceCounter = 0;
        private int m_instanceId;
        private GraphicObject.TextShape m_textbox;

        public string m_content;
        public string m_variable;

        /// <summary>
        /// Defines a Row at the specified position
        /// </summary>
        /// <param name="row">row index</param>
        /// <param name="column">column index</param>
        public CellText(int row, int column)
        {
            m_instanceId = ++s_instanceCounter;
            this.m_properties.Row = row;
            this.m_properties.Column = column;
            // These initial values are the markers BuildShapes treats as unset: null font name,
            // height -1, Regular style (zero), alignment 0, black text and transparent fill.
            m_textbox = new GraphicObject.TextShape(0, 0, 0, 0, "", null, -1, FontStyle.Regular, 0, false, Color.Black, Color.Transparent, 1, false, false, null, "", null);
        }

        public GraphicObject.TextShape Textbox { get { return m_textbox; } }

        public string m_text { get { return m_textbox.Text; } set { m_textbox.Text = value; } }

        public string FontName { get { return m_textbox.FontName; } set { m_textbox.FontName = value; } }

        public string m_backgroundImage { get { return m_textbox.BackgroundImage; } set { m_textbox.BackgroundImage = value; } }

        public double FontHeight { get { return m_textbox.FontHeight; } set { m_textbox.FontHeight = value; } }

        public FontStyle FontStyle { get { return m_textbox._f3954_; } set { m_textbox._f3954_ = value; } }

        public Color FontColor { get { return m_textbox.FontColor; } set { m_textbox.FontColor = value; } }

        public Color m_fillColor { get { return m_textbox.FillColor; } set { m_textbox.FillColor = value; } }

        public GraphicObject.TextShape.Alignment Alignment { get { return m_textbox.TextAlignment; } set { m_textbox.TextAlignment = value; } }

        public bool m_autoWrap { get { return m_textbox.WordWrap; } set { m_textbox.WordWrap = value; } }

        public bool m_autoSize { get { return m_textbox.AutoSize; } set { m_textbox.AutoSize = value; } }

        public string LinkRefs { get { return m_textbox.LinkRefs; } set { m_textbox.LinkRefs = value; } }

        public bool m_isLink { get { return m_textbox.Editable; } set { m_textbox.Editable = value; } }

        public string Tag { get { return m_textbox.Tag; } set { m_textbox.Tag = value; } }

        public override void BuildShapes()
        {
            ClearShapes();

            // A cell with zero row or column span, or one that is not visible, keeps no shapes,
            // since ClearShapes has already run.
            if (m_rowSpan == 0 || m_colSpan == 0) return;

            if (!isVisible())
                return;

            Style compEffective = CurrentStyle;

            if (m_textbox != null)
            {
                // A transparent own fill defers to the style; when both are transparent no
                // background rectangle is added.
                Color backColor = m_textbox.FillColor;
                if (backColor == Color.Transparent)
                    backColor = compEffective.FillColor;

                if (backColor != Color.Transparent)
                    AddRectangle(0, 0, Width, Height, System.Drawing.Drawing2D.DashStyle.Solid, Color.Transparent, backColor, 1);

                string fontName = (m_textbox.FontName != null ? m_textbox.FontName : compEffective.FontName);
                // Each attribute uses the text box value unless it holds the unset marker; a
                // height above -0.5 wins, so 0 counts as set. Because the markers are ordinary
                // values, explicitly choosing Black text, Regular style or no word wrap also
                // yields the style's value.
                double fontHeight = (m_textbox.FontHeight > -0.5 ? m_textbox.FontHeight : compEffective.FontHeight);
                FontStyle fontStyle = (m_textbox._f3954_ != 0 ? m_textbox._f3954_ : compEffective.FontStyle);
                GraphicObject.TextShape.Alignment alignment = (m_textbox.TextAlignment != 0 ? m_textbox.TextAlignment : compEffective.Alignment);
                Color fontColor = (m_textbox.FontColor != Color.Black ? m_textbox.FontColor : compEffective.FontColor);
                bool wordWrapping = (m_textbox.WordWrap ? m_textbox.WordWrap : compEffective.WordWrap);

                // The text keeps the text box's own position, size, layer, auto-size, Editable
                // flag, background image, link refs and tag.
                AddText(m_textbox.X, m_textbox.Y, m_textbox.Width, m_textbox.Height, m_textbox.Text, fontName, fontHeight, fontStyle, alignment, wordWrapping, fontColor, backColor, m_textbox.Layer, m_textbox.AutoSize, m_textbox.Editable, m_textbox.BackgroundImage, m_textbox.LinkRefs, m_textbox.Tag);
            }

            // The outline is drawn when exactly one of the selection flag or the rubber mark is
            // set while GlobalOption is set, and when either is set while it is not; both set under
            // GlobalOption cancels out.
            if ((!GraphicObject.GlobalOption && (Marked || RubberMarked)) ||
                (GraphicObject.GlobalOption && !Marked && RubberMarked) ||
                (GraphicObject.GlobalOption && Marked && !RubberMarked))
            {
                Color lineColor = Color.FromArgb(128, 128, 128, 128);
                AddRectangle(0, 0, Width, Height, System.Drawing.Drawing2D.DashStyle.Solid, Color.Transparent, lineColor, 2);
            }

            DrawBorders(compEffective);
        }
    }
}
