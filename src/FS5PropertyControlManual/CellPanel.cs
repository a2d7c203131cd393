using System;
using System.Drawing;
using System.Windows.Forms;

namespace FS5PropertyControlManual
{
    /// <summary>
    /// Panel counterpart of the GroupBox shading. It is double-buffered, and its fills are shifted
    /// up by the top padding as well as left.
    /// </summary>
    internal class _cb7_ : Panel
    {
        private int lineWidth = 1;
        private int paddingLeft = 3;
        private int paddingTop = 2;
        private int paddingBottom = 5;
        private bool drawGrid = false;
        private DrawGrid drawGridHandler;


        public int _f1c4d_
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

        public int _f1c4e_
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

        public int _f1c4f_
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

        public int _f1c50_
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
                this.Refresh();
            }
        }

        internal DrawGrid _f1c7d_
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

        internal _cb7_()
        {
            // Every paint refills all inner cells, and double buffering keeps that from
            // flickering.
            this.DoubleBuffered = true;
        }

        internal _cb7_(_cb5_ c)
            : this()
        {
            this.cell = c;
        }

        private _cb5_ cell;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Without a cell, only the base panel is painted.
            if (this.cell == null) return;
            _cb1_ table = this.cell._f1c56_;
            // These are offsets past the outer column and row, which the loops skip. Example:
            // RowIndex 1 with _f1c5b_ 4 visits rows 2 and 3.
            int x = table.Columns[this.cell.ColumnIndex].ColumnWidth, y = table.Rows[this.cell.RowIndex].RowHeight;
            for (int i = this.cell.RowIndex + 1; i < this.cell.RowIndex + this.cell.RowSpan - 1; i++)
            {
                for (int j = this.cell.ColumnIndex + 1; j < this.cell.ColumnIndex + this.cell.ColumnSpan - 1; x += table.Columns[j].ColumnWidth, j++)
                {
                    _cb5_ tempCell = table[i, j];
                    // Header cells are never shaded. Only value and show cells are filled: with
                    // _f1c16_ when both enabled flags are set, otherwise with _fc4e_.
                    if (tempCell.Type != CellType.HeaderCell)
                        if (tempCell.headerCount == ColumnType.ValueCell || tempCell.headerCount == ColumnType.ShowCell)
                            if (tempCell.enabled && tempCell.enabledNew)
                            {
                                // A spanning cell gets one rectangle over all its columns. j is
                                // advanced to its last column, so the next iteration starts after
                                // the span.
                                if (tempCell.ColumnSpan > 1)
                                {
                                    int spanWidth = 0;
                                    for (int k = tempCell.ColumnIndex; k < tempCell.ColumnIndex + tempCell.ColumnSpan; k++)
                                        spanWidth += table.Columns[k].ColumnWidth;
                                    // Both paddings are subtracted, which moves the rectangle up
                                    // and left relative to the computed offsets.
                                    e.Graphics.FillRectangle(_cb1_._f1c16_, x - this._f1c4f_, y - this._f1c4e_, spanWidth, table.Rows[i].RowHeight);
                                    j = j + tempCell.ColumnSpan - 1;
                                    x = x + spanWidth - table.Columns[j].ColumnWidth;
                                }
                                else
                                    e.Graphics.FillRectangle(_cb1_._f1c16_, x - this._f1c4f_, y - this._f1c4e_, table.Columns[j].ColumnWidth, table.Rows[i].RowHeight);
                            }
                            else
                            {
                                if (tempCell.ColumnSpan > 1)
                                {
                                    int spanWidth = 0;
                                    for (int k = tempCell.ColumnIndex; k < tempCell.ColumnIndex + tempCell.ColumnSpan; k++)
                                        spanWidth += table.Columns[k].ColumnWidth;
                                    e.Graphics.FillRectangle(_cb1_._fc4e_, x - this._f1c4f_, y - this._f1c4e_, spanWidth, table.Rows[i].RowHeight);
                                    j = j + tempCell.ColumnSpan - 1;
                                    x = x + spanWidth - table.Columns[tempCell.ColumnIndex].ColumnWidth;
                                }
                                else
                                    e.Graphics.FillRectangle(_cb1_._fc4e_, x - this._f1c4f_, y - this._f1c4e_, table.Columns[j].ColumnWidth, table.Rows[i].RowHeight);
                            }
                }
                // Each row restarts at the outer column's width.
                x = table.Columns[this.cell.ColumnIndex].ColumnWidth;
                y += table.Rows[i].RowHeight;
            }
            // Runs last so grid lines are not covered by the fills.
            if (this.DrawGrid && this.drawGridHandler != null) this.drawGridHandler(this.cell, e);
        }
    }

    /// <summary>
    /// Parameterübergabeklasse zur Erkennung auf welche Zelle geklickt wurde.
    /// </summary>
    internal class _cb8_ : EventArgs
    {
        private _cb5_ cell;
        /// <summary>
        /// False by default. _c3e_ treats a value-cell event with this flag set as a button click
        /// and casts the sender to Button.
        /// </summary>
        private bool isButton = false;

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

        internal _cb5_ Cell
        {
            get
            {
                return this.cell;
            }
        }

        internal _cb8_(_cb5_ cell)
        {
            this.cell = cell;
        }

        /// <summary>
        /// Used when the event comes from a button inside the cell.
        /// </summary>
        internal _cb8_(_cb5_ cell, bool isButton): this(cell)
        {
            this.isButton = isButton;
        }
    }
}
