/*
 * Paints the background of a property-table cell region on a group box. Given a PropertyCell, it
 * walks the rows and columns that the cell spans in its owner table, skipping the outer ring. It
 * fills each value or show cell with one of two shared brushes, chosen by the cell's enabled
 * flags. A cell spanning several columns is filled once across its full width, and the column loop
 * jumps past it. Afterwards, an optional DrawGrid delegate draws on top. PaddingLeft shifts every
 * fill left; rows are not shifted by PaddingTop here.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FS5PropertyControlManual
{
    /// <summary>
    /// Painting needs the cell's OwnerTable to have Rows and Columns entries for every index the
    /// cell spans.
    /// </summary>
    internal class CellGroupBox : GroupBox
    {
        /// <summary>
        /// Backing field of PaddingRight, despite its name.
        /// </summary>
        private int lineWidth = 1;
        private int paddingLeft = 3;
        private int paddingTop = 1;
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

        public bool DrawGrid
        {
            get
            {
                return this.drawGrid;
            }
            set
            {
                this.drawGrid = value;
                // Refresh repaints at once, so turning DrawGrid on or off shows without waiting
                // for the next paint.
                this.Refresh();
            }
        }

        /// <summary>
        /// Leaves cell null; OnPaint then draws only the base group box.
        /// </summary>
        internal CellGroupBox()
        {

        }

        internal CellGroupBox(PropertyCell c)
            : this()
        {
            this.cell = c;
        }

        private PropertyCell cell;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (this.cell == null) return;
            PropertyCellTable table = this.cell.OwnerTable;
            // x and y begin at the width of the first column and the height of the first row. The
            // loops skip the outer ring of rows and columns. Example: RowIndex 2 with RowSpan 5
            // visits rows 3 to 5; ColumnIndex 0 with span 4 visits columns 1 and 2.
            int x = table.Columns[this.cell.ColumnIndex].ColumnWidth, y = table.Rows[this.cell.RowIndex].RowHeight;
            for (int i = this.cell.RowIndex + 1; i < this.cell.RowIndex + this.cell.RowSpan - 1; i++)
            {
                // The for-increment adds each visited column's width to x before moving on, so x
                // stays at the left edge of column j.
                for (int j = this.cell.ColumnIndex + 1; j < this.cell.ColumnIndex + this.cell.ColumnSpan - 1; x += table.Columns[j].ColumnWidth, j++)
                {
                    PropertyCell tempCell = table[i, j];
                    // Header cells are never shaded. The WindowBrush brush needs both enabled flags;
                    // otherwise ControlBrush is used.
                    if (tempCell.Type != CellType.HeaderCell)
                        if (tempCell.Role == ColumnType.ValueCell || tempCell.Role == ColumnType.ShowCell)
                            if (tempCell.enabled && tempCell.enabledNew)
                            {
                                // Example: tempCell at column j = 2 spans columns 2 to 4 with
                                // widths 40, 50 and 60, giving spanWidth 150. j jumps to 4 and x
                                // rises by 150 - 60 = 90. The loop increment then adds column 4's
                                // 60, so x lands at the start of column 5.
                                if (tempCell.ColumnSpan > 1)
                                {
                                    int spanWidth = 0;
                                    for (int k = tempCell.ColumnIndex; k < tempCell.ColumnIndex + tempCell.ColumnSpan; k++)
                                        spanWidth += table.Columns[k].ColumnWidth;
                                    // Unlike CellPanel, y is not reduced by PaddingTop here.
                                    e.Graphics.FillRectangle(PropertyCellTable.WindowBrush, x - this.PaddingLeft, y, spanWidth, table.Rows[i].RowHeight);
                                    j = j + tempCell.ColumnSpan - 1;
                                    x = x + spanWidth - table.Columns[j].ColumnWidth;
                                }
                                else
                                    e.Graphics.FillRectangle(PropertyCellTable.WindowBrush, x - this.PaddingLeft, y, table.Columns[j].ColumnWidth, table.Rows[i].RowHeight);
                            }
                            else
                            {
                                if (tempCell.ColumnSpan > 1)
                                {
                                    int spanWidth = 0;
                                    for (int k = tempCell.ColumnIndex; k < tempCell.ColumnIndex + tempCell.ColumnSpan; k++)
                                        spanWidth += table.Columns[k].ColumnWidth;
                                    e.Graphics.FillRectangle(PropertyCellTable.ControlBrush, x - this.PaddingLeft, y, spanWidth, table.Rows[i].RowHeight);
                                    j = j + tempCell.ColumnSpan - 1;
                                    x = x + spanWidth - table.Columns[j].ColumnWidth;
                                }
                                else
                                    e.Graphics.FillRectangle(PropertyCellTable.ControlBrush, x - this.PaddingLeft, y, table.Columns[j].ColumnWidth, table.Rows[i].RowHeight);
                            }
                }
                // Resets x to the first inner column for the next row; y then moves down by the
                // height of the row just painted.
                x = table.Columns[this.cell.ColumnIndex].ColumnWidth;
                y += table.Rows[i].RowHeight;
            }
            // Runs after the fills, so the grid drawing lies on top of them; it needs both
            // DrawGrid and a handler to be set.
            if (this.DrawGrid && this.drawGridHandler != null) this.drawGridHandler(this.cell, e);
        }
    }
}
