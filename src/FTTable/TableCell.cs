/*
 * Models one cell of a drawn table as a graphic object whose placement, span, margin and border
 * data live in a nested CellProperties instance that the Row, Column, span and margin members read
 * and write. A cell finds its table through Pre. CurrentStyle builds an effective Style by merging
 * the table style, the style of the cell's row and the cell's own style in that order. Width and
 * Height use the cell's own size for a span of one and otherwise sum the table's column or row
 * sizes. DrawBorders adds up to four edge lines, using a style's grid colour where a border keeps
 * its default black.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using FTTable;
using TextElement = WellaZa.GraphicObject.TextShape;

namespace FTTable
{
    /// <summary>
    /// A table cell.
    /// </summary>
    public class TableCell : WellaZa.GraphicObject
    {
        /// <summary>
        /// The cell's own style layer; it may be null, in which case Merge skips it and the cell
        /// takes everything from the table and row.
        /// </summary>
        public Style m_style;

        /// <summary>
        /// access to the calculated style of any cell take into consideration the four levels of style definition
        /// </summary>
        public Style CurrentStyle
        {
            get
            {
                // A fresh, unnamed Style is built on every read, so changes made to the returned
                // object are not kept; assign through the setter or m_style instead.
                Style actStyle = new Style(null);
                Table actTable = parentTable;
                if (actTable != null)
                {
                    // Merge order matters because a value set at a later level wins. Example:
                    // table FontHeight 10, row -1 (unset) and cell 12 give 12; with the cell at -1
                    // the result is 10.
                    actStyle.Merge(actTable.CurrentStyle);
                    actStyle.Merge(actTable.getRowStyle(this.Row));
                }
                actStyle.Merge(this.m_style);

                return actStyle;
            }
            // The setter stores only the cell layer, so reading CurrentStyle right after setting
            // it returns the merged result, not the assigned object.
            set { this.m_style = value; }
        }

        public RowProperties m_rowProperties = null;
        public CellProperties Properties
        {
            get { return m_properties; }
            set { m_properties = value; }
        }

        public RowProperties RowProps
        {
            get { return m_rowProperties; }
            set { m_rowProperties = value; }
        }

        /// <summary>
        /// A cell without a table, or whose row has no RowProperties in the table, counts as
        /// visible; only an explicit Visible of false hides it.
        /// </summary>
        protected bool isVisible()
        {
            Table t = this.parentTable;
            if (t == null)
                return true;

            RowProperties p = t.getRowProperties(Row);
            if (p != null)
            {

                if (p.Visible == false)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Null when the container in Pre is not a Table; Width and Height need a non-null result
        /// whenever the span is not one.
        /// </summary>
        public Table parentTable
        {
            get
            {
                if (this.Pre is Table)
                    return (Table)this.Pre;

                return null;
            }
        }

        /// <summary>
        /// Row, Column, the margins and the spans all forward to m_properties, so replacing
        /// Properties swaps every one of them at once.
        /// </summary>
        public int Row
        {
            get { return this.Properties.Row; }
            set { this.Properties.Row = value; }
        }

        public int Column
        {
            get { return this.Properties.Column; }
            set { this.Properties.Column = value; }
        }

        public double m_marginLeft
        {
            get { return this.Properties.MarginLeft; }
            set { this.Properties.MarginLeft = value; }
        }
        public double m_marginTop
        {
            get { return this.Properties.MarginTop; }
            set { this.Properties.MarginTop = value; }
        }
        public double m_marginRight
        {
            get { return this.Properties.MarginRight; }
            set { this.Properties.MarginRight = value; }
        }
        public double m_marginBottom
        {
            get { return this.Properties.MarginBottom; }
            set { this.Properties.MarginBottom = value; }
        }
        public override double Width
        {
            get
            {
                // A span of one uses the cell's stored width; any other span ignores it.
                if (this.m_colSpan == 1)
                    return this.m_width;

                // Sums the table's widths for columns Column through Column + span - 1. Example:
                // Column 2 with span 3 adds columns 2, 3 and 4; a span of 0 leaves the loop empty
                // and yields 0.
                double actWidth = 0;
                for (int i = Column; i < Column + this.m_colSpan; i++)
                    actWidth += this.parentTable.getColumnWidth(i);

                return actWidth;
            }
        }

        public override double Height
        {
            get
            {
                if (this.m_rowSpan == 1)
                    return this.m_height;

                // Same rule for rows: Row 1 with span 2 adds the heights of rows 1 and 2.
                double actHeight = 0;
                for (int i = Row; i < Row + this.m_rowSpan; i++)
                    actHeight += this.parentTable.getRowHeight(i);
                return actHeight;
            }
        }

        public int m_rowSpan
        {
            get { return this.Properties.RowSpan; }
            set { this.Properties.RowSpan = value; }
        }
        public int m_colSpan
        {
            get { return this.Properties.ColumnSpan; }
            set { this.Properties.ColumnSpan = value; }
        }

        public void DrawBorders(Style style)
        {
            // A zero span in either direction draws nothing, and neither does a cell in a hidden
            // row.
            if (this.m_rowSpan == 0 || this.m_colSpan == 0)
                return;

            if (!isVisible())
                return;

            // Read once so all four edges use the same size, which for spanned cells is the sum
            // over the table's columns or rows.
            double actHeight = this.Height;
            double actWidth = this.Width;


            // Edges are laid out in cell-local coordinates from (0,0) to (width,height): top and
            // bottom at y = 0 and y = height, left and right at x = 0 and x = width. A null border
            // draws no line on that edge.
            Color actColor;
            if (Properties.m_topBorder != null)
            {
                // Black counts as not chosen and falls back to the style's grid colour;
                // Transparent, chosen or inherited, suppresses the line. Example: a Black border
                // with GridColor Gray draws gray, while GridColor still at Transparent draws
                // nothing, so a black edge needs black as the grid colour.
                actColor = Properties.m_topBorder.Color != Color.Black ? Properties.m_topBorder.Color : style.GridColor;
                if (actColor != Color.Transparent)
                    AddLine(0, 0, actWidth, 0, 1, DashStyle.Solid, actColor, 2);
            }

            if (Properties.m_leftBorder != null)
            {
                actColor = Properties.m_leftBorder.Color != Color.Black ? Properties.m_leftBorder.Color : style.GridColor;
                if (actColor != Color.Transparent)
                    AddLine(0, 0, 0, actHeight, 1, DashStyle.Solid, actColor, 2);
            }

            if (Properties.m_rightBorder != null)
            {
                actColor = Properties.m_rightBorder.Color != Color.Black ? Properties.m_rightBorder.Color : style.GridColor;
                if (actColor != Color.Transparent)
                    AddLine(actWidth, 0, actWidth, actHeight, 1, DashStyle.Solid, actColor, 2);
            }
            if (Properties.m_bottomBorder != null)
            {
                actColor = Properties.m_bottomBorder.Color != Color.Black ? Properties.m_bottomBorder.Color : style.GridColor;
                if (actColor != Color.Transparent)
                    AddLine(0, actHeight, actWidth, actHeight, 1, DashStyle.Solid, actColor, 2);
            }
        }

        /// <summary>
        /// Holder for a cell's placement, span, margin and border settings; defaults are row 0,
        /// column 0, spans of 1 and margins of -1.
        /// </summary>
        public class CellProperties
        {
            private int m_row = 0;
            public int Row
            {
                get { return this.m_row; }
                set { this.m_row = value; }
            }

            private int m_column = 0;
            public int Column
            {
                get { return this.m_column; }
                set { this.m_column = value; }
            }

            private int m_rowSpan = 1;
            public int RowSpan
            {
                get { return this.m_rowSpan; }
                set { this.m_rowSpan = value; }
            }

            private int m_columnSpan = 1;
            public int ColumnSpan
            {
                get { return this.m_columnSpan; }
                set { this.m_columnSpan = value; }
            }
            private double m_marginLeft = -1;
            public double MarginLeft
            {
                get { return this.m_marginLeft; }
                set { this.m_marginLeft = value; }
            }
            private double m_marginTop = -1;
            public double MarginTop
            {
                get { return this.m_marginTop; }
                set { this.m_marginTop = value; }
            }
            private double m_marginRight = -1;
            public double MarginRight
            {
                get { return this.m_marginRight; }
                set { this.m_marginRight = value; }
            }
            private double m_marginBottom = -1;
            public double MarginBottom
            {
                get { return this.m_marginBottom; }
                set { this.m_marginBottom = value; }
            }
            public Flags m_drawGeometry = Flags.All;
            public Border m_topBorder = null;
            public Border m_bottomBorder = null;
            public Border m_leftBorder = null;
            public Border m_rightBorder = null;


        }
        /// <summary>
        /// Created with the cell so the forwarding properties work on a new cell without setup.
        /// </summary>
        protected CellProperties m_properties = new CellProperties();

        /// <summary>
        /// Per-row settings; isVisible reads Visible from the instance the table returns for the
        /// cell's row.
        /// </summary>
        public class RowProperties
        {
            private string m_name;
            public string Name
            {
                get { return this.m_name; }
                set { this.m_name = value; }
            }

            public Style m_style;
            public Style CurrentStyle
            {
                get { return this.m_style; }
                set { this.m_style = value; }
            }

            public bool m_visible = true;
            public bool Visible
            {
                get { return this.m_visible; }
                set { this.m_visible = value; }
            }
        }

        /// <summary>
        /// Its default colour Black is what DrawBorders reads as a request to use the grid colour.
        /// </summary>
        public class Border
        {
            public Color m_drawColor = Color.Black;
            public Color Color
            {
                get { return this.m_drawColor; }
                set { this.m_drawColor = value; }
            }
        }


        /// <summary>
        /// Bit flags: NotBottom has the value of Vertical (2) and NotRight that of Horizontal (1),
        /// so they are aliases, and All (3) is both bits together.
        /// </summary>
        [FlagsAttribute]
        public enum Flags
        {
            Horizontal = 1,
            Vertical = 2,
            NotBottom = Vertical,
            NotRight = Horizontal,
            All = 3
        }

        public enum ResizeMode
        {
            Default,
            ResizeNextProp,
            ShiftNext
        }


        /// <summary>
        /// A set of optional formatting values whose unset state is encoded per type so Merge can
        /// tell it apart: null name, -1 for sizes, margins and offsets, 0 for enums, Transparent
        /// for colours, false for word wrap.
        /// </summary>
        public class Style
        {
            public Style(string name)
            {
                this.m_name = name;
            }

            private string m_name;
            public string Name
            {
                get { return this.m_name; }
            }

            private string m_fontName;
            public string FontName
            {
                get { return this.m_fontName; }
                set { this.m_fontName = value; }
            }

            private double m_fontHeight = -1;
            public double FontHeight
            {
                get { return this.m_fontHeight; }
                set { this.m_fontHeight = value; }
            }

            /// <summary>
            /// FontStyle.Regular is 0, which Merge reads as unset, so a later level cannot reset an
            /// inherited Bold or Italic back to Regular.
            /// </summary>
            private FontStyle m_fontStyle;
            public FontStyle FontStyle
            {
                get { return this.m_fontStyle; }
                set { this.m_fontStyle = value; }
            }

            private Color m_fontColor = Color.Transparent;
            public Color FontColor
            {
                get { return this.m_fontColor; }
                set { this.m_fontColor = value; }
            }

            private TextElement.Alignment m_alignment;
            public TextElement.Alignment Alignment
            {
                get { return this.m_alignment; }
                set { this.m_alignment = value; }
            }

            /// <summary>
            /// Merge only ever turns word wrap on, so once a table or row enables it a cell cannot
            /// switch it off.
            /// </summary>
            private bool m_wordWrap;
            public bool WordWrap
            {
                get { return this.m_wordWrap; }
                set { this.m_wordWrap = value; }
            }

            public double m_marginLeft = -1;
            public double MarginLeft
            {
                get { return this.m_marginLeft; }
                set { this.m_marginLeft = value; }
            }
            public double m_marginTop = -1;
            public double MarginTop
            {
                get { return this.m_marginTop; }
                set { this.m_marginTop = value; }
            }
            public double m_marginRight = -1;
            public double MarginRight
            {
                get { return this.m_marginRight; }
                set { this.m_marginRight = value; }
            }
            public double m_marginBottom = -1;
            public double MarginBottom
            {
                get { return this.m_marginBottom; }
                set { this.m_marginBottom = value; }
            }
            private double m_offsetX = -1;
            public double OffsetX
            {
                get { return this.m_offsetX; }
                set { this.m_offsetX = value; }
            }
            private double m_offsetY = -1;
            public double OffsetY
            {
                get { return this.m_offsetY; }
                set { this.m_offsetY = value; }
            }


            private Color m_gridColor = Color.Transparent;
            public Color GridColor
            {
                get { return this.m_gridColor; }
                set { this.m_gridColor = value; }
            }

            private Color m_backColor = Color.Transparent;
            public Color FillColor
            {
                get { return this.m_backColor; }
                set { this.m_backColor = value; }
            }

            /// <summary>
            /// Copies into this style each value that styleToAdd has set and leaves the rest as
            /// they are; a null argument changes nothing.
            /// </summary>
            public void Merge(Style styleToAdd)
            {
                if (this == null || styleToAdd == null)
                    return;

                if (styleToAdd.m_fontName != null)
                    this.m_fontName = styleToAdd.m_fontName;

                // The -0.5 threshold separates the -1 sentinel from real values, so 0 counts as
                // set. Example: a current height of 10 merged with -1 stays 10, merged with 0
                // becomes 0; margins and offsets below follow the same rule.
                if (styleToAdd.m_fontHeight > -0.5)
                    this.m_fontHeight = styleToAdd.m_fontHeight;

                if (styleToAdd.m_fontStyle != 0)
                    this.m_fontStyle = styleToAdd.m_fontStyle;

                if (styleToAdd.m_fontColor != Color.Transparent)
                    this.m_fontColor = styleToAdd.m_fontColor;

                // An alignment whose numeric value is 0 is treated as unset, as with the font
                // style.
                if (styleToAdd.m_alignment != 0)
                    this.m_alignment = styleToAdd.m_alignment;

                if (styleToAdd.m_wordWrap == true)
                    this.m_wordWrap = true;
                if (styleToAdd.m_marginLeft > -0.5)
                    this.m_marginLeft = styleToAdd.m_marginLeft;
                if (styleToAdd.m_marginTop > -0.5)
                    this.m_marginTop = styleToAdd.m_marginTop;
                if (styleToAdd.m_marginRight > -0.5)
                    this.m_marginRight = styleToAdd.m_marginRight;
                if (styleToAdd.m_marginBottom > -0.5)
                    this.m_marginBottom = styleToAdd.m_marginBottom;
                if (styleToAdd.m_offsetX > -0.5)
                    this.m_offsetX = styleToAdd.m_offsetX;
                if (styleToAdd.m_offsetY > -0.5)
                    this.m_offsetY = styleToAdd.m_offsetY;

                if (styleToAdd.m_gridColor != Color.Transparent)
                    this.m_gridColor = styleToAdd.m_gridColor;

                if (styleToAdd.m_backColor != Color.Transparent)
                    this.m_backColor = styleToAdd.m_backColor;
            }
        }
    }
}
