/*
 * Does the same background painting as the group-box variant, but on a double-buffered panel, and
 * also shifts each fill up by PaddingTop. For a PropertyCell, it walks the inner rows and columns
 * of that cell's area in the owner table. It fills value and show cells with WindowBrush or
 * ControlBrush, and fills a multi-column cell once across its span, jumping the column loop past
 * it. It then optionally hands the cell and the paint arguments to a DrawGrid delegate. The file
 * also holds the event arguments that carry the cell an event came from and a flag marking button
 * clicks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FS5PropertyControlManual
{
    internal class CellPanel : Panel
    {
        /// <summary>
        /// Read and written through PaddingRight, not through a property of its own name.
        /// </summary>
        private int lineWidth = 1;
        private int paddingLeft = 3;
        /// <summary>
        /// Defaults to 2, one more than in the group box; OnPaint subtracts it from the top of each
        /// fill.
        /// </summary>
        private int paddingTop = 2;
        private int paddingBottom = 5;
        private bool drawGrid = false;
        private DrawGrid drawGridHandler;


        public int PaddingBottom
        {
            get
            {
                return paddingBottom;
            }
            set
            {
                this.paddingBottom = value;
            }
        }

        public int PaddingTop
        {
            get
            {
                return paddingTop;
            }
            set
            {
                this.paddingTop = value;
            }
        }

        public int PaddingLeft
        {
            get
            {
                return paddingLeft;
            }
            set
            {
                this.paddingLeft = value;
            }
        }

        public int PaddingRight
        {
            get
            {
                return this.lineWidth;
            }
            set
            {
                this.lineWidth = value;
            }
        }

        public bool DrawGrid
        {
            get
            {
                return this.drawGrid;
            }
            set
            {
                this.drawGrid = value;
                // Refresh repaints immediately, so the grid appears or vanishes at once.
                this.Refresh();
            }
        }

        internal DrawGrid DrawGridHandler
        {
            get
            {
                return this.drawGridHandler;
            }
            set
            {
                this.drawGridHandler = value;
            }
        }

        internal CellPanel()
        {
            // Paints into an off-screen buffer first, so the many FillRectangle calls do not
            // flicker.
            this.DoubleBuffered = true;
        }

        /// <summary>
        /// The cell whose spanned area is painted; it must belong to a table, since OnPaint reads
        /// its OwnerTable.
        /// </summary>
        internal CellPanel(PropertyCell c)
            : this()
        {
            this.cell = c;
        }

        private PropertyCell cell;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // A panel made with the parameterless constructor has no cell and draws only its base
            // background.
            if (this.cell == null) return;
            PropertyCellTable table = this.cell.OwnerTable;
            // These are offsets past the outer column and row, which the loops skip. Example:
            // RowIndex 1 with RowSpan 4 visits rows 2 and 3.
            int x = table.Columns[this.cell.ColumnIndex].ColumnWidth, y = table.Rows[this.cell.RowIndex].RowHeight;
            for (int i = this.cell.RowIndex + 1; i < this.cell.RowIndex + this.cell.RowSpan - 1; i++)
            {
                // x grows by column j's width in the increment, keeping it at the left edge of the
                // current column.
                for (int j = this.cell.ColumnIndex + 1; j < this.cell.ColumnIndex + this.cell.ColumnSpan - 1; x += table.Columns[j].ColumnWidth, j++)
                {
                    PropertyCell tempCell = table[i, j];
                    // Header cells are never shaded. Only value and show cells are filled: with
                    // WindowBrush when both enabled flags are set, otherwise with ControlBrush.
                    if (tempCell.Type != CellType.HeaderCell)
                        if (tempCell.Role == ColumnType.ValueCell || tempCell.Role == ColumnType.ShowCell)
                            if (tempCell.enabled && tempCell.enabledNew)
                            {
                                // Example: a cell at j = 3 spans columns 3 and 4, of widths 30 and
                                // 70, giving spanWidth 100. j becomes 4 and x gains 100 - 70 = 30.
                                // The increment then adds 70, so x sits after column 4, and both
                                // columns are painted once.
                                if (tempCell.ColumnSpan > 1)
                                {
                                    int spanWidth = 0;
                                    for (int k = tempCell.ColumnIndex; k < tempCell.ColumnIndex + tempCell.ColumnSpan; k++)
                                        spanWidth += table.Columns[k].ColumnWidth;
                                    // The rectangle starts PaddingLeft to the left of and
                                    // PaddingTop above the computed offsets; it covers the full
                                    // span width and this row's height.
                                    e.Graphics.FillRectangle(PropertyCellTable.WindowBrush, x - this.PaddingLeft, y - this.PaddingTop, spanWidth, table.Rows[i].RowHeight);
                                    j = j + tempCell.ColumnSpan - 1;
                                    x = x + spanWidth - table.Columns[j].ColumnWidth;
                                }
                                else
                                    e.Graphics.FillRectangle(PropertyCellTable.WindowBrush, x - this.PaddingLeft, y - this.PaddingTop, table.Columns[j].ColumnWidth, table.Rows[i].RowHeight);
                            }
                            else
                            {
                                if (tempCell.ColumnSpan > 1)
                                {
                                    int spanWidth = 0;
                                    for (int k = tempCell.ColumnIndex; k < tempCell.ColumnIndex + tempCell.ColumnSpan; k++)
                                        spanWidth += table.Columns[k].ColumnWidth;
                                    e.Graphics.FillRectangle(PropertyCellTable.ControlBrush, x - this.PaddingLeft, y - this.PaddingTop, spanWidth, table.Rows[i].RowHeight);
                                    j = j + tempCell.ColumnSpan - 1;
                                    x = x + spanWidth - table.Columns[j].ColumnWidth;
                                }
                                else
                                    e.Graphics.FillRectangle(PropertyCellTable.ControlBrush, x - this.PaddingLeft, y - this.PaddingTop, table.Columns[j].ColumnWidth, table.Rows[i].RowHeight);
                            }
                }
                // Back to the first inner column for the next row; y then advances by the height
                // of the row just painted.
                x = table.Columns[this.cell.ColumnIndex].ColumnWidth;
                y += table.Rows[i].RowHeight;
            }
            // Called last, so the grid is drawn over the fills, and only when DrawGrid is true and
            // a handler has been set.
            if (this.DrawGrid && this.drawGridHandler != null) this.drawGridHandler(this.cell, e);
        }
    }

    /// <summary>
    /// Parameterübergabeklasse zur Erkennung auf welche Zelle geklickt wurde.
    /// </summary>
    internal class CellEventArgs : EventArgs
    {
        /// <summary>
        /// Set once in the constructor and exposed read-only through Cell.
        /// </summary>
        private PropertyCell cell;
        /// <summary>
        /// False by default. PropertyParameter treats a value-cell event with this flag set as a button click
        /// and casts the sender to Button.
        /// </summary>
        private bool isButton = false;

        /// <summary>
        /// Reads and writes isButton; unlike Cell, it can be changed after construction.
        /// </summary>
        internal bool _f1c77_
        {
            get
            {
                return this.isButton;
            }
            set
            {
                this.isButton = value;
            }
        }

        internal PropertyCell Cell
        {
            get
            {
                return this.cell;
            }
        }

        internal CellEventArgs(PropertyCell cell)
        {
            this.cell = cell;
        }

        /// <summary>
        /// Chains to the one-argument constructor to store the cell, then sets the flag.
        /// </summary>
        internal CellEventArgs(PropertyCell cell, bool isButton): this(cell)
        {
            this.isButton = isButton;
        }
    }
}
