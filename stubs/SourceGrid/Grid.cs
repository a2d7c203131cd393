// Stand-in for the grid control of the SourceGrid library (SourceGrid.dll: SourceGrid.Grid, Position,
// CellContext, selection, rows and columns). A small working grid on Windows Forms with only the
// members the FlexList controls call; written from those callers, not the library's code.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SourceGrid.Cells;

namespace SourceGrid
{
    /// <summary>How a cell editor is started.</summary>
    [Flags]
    public enum EditableMode
    {
        None = 0,
        Focus = 1,
        SingleClick = 2,
        DoubleClick = 4,
        AnyKey = 8,
        F2Key = 16,
        Default = DoubleClick | AnyKey | F2Key
    }

    /// <summary>Storage layout hint of the grid.</summary>
    public enum CellOptimizeMode
    {
        Default,
        ForRows
    }

    /// <summary>What a click selects: one cell or the whole row.</summary>
    public enum GridSelectionMode
    {
        Cell,
        Row
    }

    /// <summary>A cell position (row, column).</summary>
    public struct Position : IEquatable<Position>
    {
        public static readonly Position Empty = new Position(-1, -1);

        private readonly int m_Row;
        private readonly int m_Column;

        public Position(int row, int column)
        {
            m_Row = row;
            m_Column = column;
        }

        public int Row { get { return m_Row; } }

        public int Column { get { return m_Column; } }

        public bool Equals(Position other)
        {
            return m_Row == other.m_Row && m_Column == other.m_Column;
        }

        public override bool Equals(object obj)
        {
            return obj is Position && Equals((Position)obj);
        }

        public override int GetHashCode()
        {
            return (m_Row * 397) ^ m_Column;
        }

        public static bool operator ==(Position a, Position b)
        {
            return a.Equals(b);
        }

        public static bool operator !=(Position a, Position b)
        {
            return !a.Equals(b);
        }

        public override string ToString()
        {
            return m_Row + ";" + m_Column;
        }
    }

    /// <summary>A cell together with its grid and position; setting Value notifies the controllers.</summary>
    public struct CellContext
    {
        public CellContext(Grid grid, Position position)
            : this(grid, position, grid == null ? null : grid[position.Row, position.Column])
        {
        }

        public CellContext(Grid grid, Position position, ICellVirtual cell)
        {
            Grid = grid;
            Position = position;
            Cell = cell;
        }

        public Grid Grid { get; private set; }

        public Position Position { get; private set; }

        public ICellVirtual Cell { get; private set; }

        public string DisplayText
        {
            get { return Cell == null ? "" : Cell.DisplayText; }
        }

        public object Value
        {
            get { return Cell == null ? null : Cell.Value; }
            set
            {
                if (Cell == null)
                    return;
                if (Equals(Cell.Value, value))
                    return;
                Cell.Value = value;
                if (Grid != null)
                    Grid.OnCellValueChanged(this);
            }
        }
    }

    /// <summary>A set of selected rows.</summary>
    public class RangeRegion
    {
        /// <summary>
        /// This stub keeps only sorted row indexes, so a selection carries no column information;
        /// in SourceGrid a RangeRegion is a set of cell ranges.
        /// </summary>
        private readonly int[] m_Rows;

        public RangeRegion(IEnumerable<int> rows)
        {
            List<int> list = new List<int>(rows);
            list.Sort();
            m_Rows = list.ToArray();
        }

        public int[] GetRowsIndex()
        {
            return (int[])m_Rows.Clone();
        }
    }

    public class RangeRegionChangedEventArgs : EventArgs
    {
        public RangeRegionChangedEventArgs(RangeRegion region)
        {
            Region = region;
        }

        public RangeRegion Region { get; private set; }
    }

    public delegate void RangeRegionChangedEventHandler(object sender, RangeRegionChangedEventArgs e);

    /// <summary>Width and visibility of one column.</summary>
    public class ColumnInfo
    {
        private readonly Grid m_Grid;
        private int m_Width = 50;
        private bool m_Visible = true;

        internal ColumnInfo(Grid grid)
        {
            m_Grid = grid;
        }

        public int Width
        {
            get { return m_Width; }
            set { m_Width = Math.Max(0, value); m_Grid.LayoutChanged(); }
        }

        public bool Visible
        {
            get { return m_Visible; }
            set { m_Visible = value; m_Grid.LayoutChanged(); }
        }
    }

    /// <summary>Height of one row.</summary>
    public class RowInfo
    {
        private readonly Grid m_Grid;
        private int m_Height = 20;

        internal RowInfo(Grid grid)
        {
            m_Grid = grid;
        }

        public int Height
        {
            get { return m_Height; }
            set { m_Height = Math.Max(0, value); m_Grid.LayoutChanged(); }
        }
    }

    public class ColumnInfoCollection
    {
        private readonly Grid m_Grid;

        internal ColumnInfoCollection(Grid grid)
        {
            m_Grid = grid;
        }

        public int Count { get { return m_Grid.ColumnsCount; } }

        public ColumnInfo this[int index] { get { return m_Grid.m_ColumnInfos[index]; } }
    }

    public class RowInfoCollection
    {
        private readonly Grid m_Grid;

        internal RowInfoCollection(Grid grid)
        {
            m_Grid = grid;
        }

        public int Count { get { return m_Grid.RowsCount; } }

        public RowInfo this[int index] { get { return m_Grid.m_RowInfos[index]; } }

        /// <summary>Removes the row; the rows below move up by one.</summary>
        public void Remove(int index)
        {
            m_Grid.RemoveRow(index);
        }
    }

    /// <summary>Controllers that receive the events of every cell of the grid.</summary>
    public class GridController
    {
        internal readonly List<Cells.Controllers.IController> m_Controllers = new List<Cells.Controllers.IController>();

        public void AddController(Cells.Controllers.IController controller)
        {
            if (controller != null && !m_Controllers.Contains(controller))
                m_Controllers.Add(controller);
        }
    }

    /// <summary>
    /// A grid of cells with fixed (header) rows and columns, in-place editors, check boxes,
    /// cell and row selection.
    /// </summary>
    public class Grid : Panel
    {
        private readonly List<ICell[]> m_Cells = new List<ICell[]>();
        internal readonly List<RowInfo> m_RowInfos = new List<RowInfo>();
        internal readonly List<ColumnInfo> m_ColumnInfos = new List<ColumnInfo>();
        private int m_ColumnsCount;
        private readonly ToolTip m_ToolTip = new ToolTip();
        private string m_ToolTipText = "";
        private Control m_EditControl;
        private Position m_EditPosition = Position.Empty;
        private bool m_EndingEdit;

        public Grid()
        {
            this.DoubleBuffered = true;
            this.AutoScroll = true;
            this.BackColor = SystemColors.Window;
            this.SetStyle(ControlStyles.Selectable | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
            this.Rows = new RowInfoCollection(this);
            this.Columns = new ColumnInfoCollection(this);
            this.Controller = new GridController();
            this.Selection = new global::SourceGrid.Selection.SelectionBase(this);
        }

        public RowInfoCollection Rows { get; private set; }

        public ColumnInfoCollection Columns { get; private set; }

        public GridController Controller { get; private set; }

        public global::SourceGrid.Selection.SelectionBase Selection { get; private set; }

        /// <summary>
        /// Fixed rows and columns scroll with all the others in this stub, because every cell
        /// rectangle is offset by AutoScrollPosition; in SourceGrid they stay in place while the
        /// rest of the grid scrolls.
        /// </summary>
        public int FixedRows { get; set; }

        public int FixedColumns { get; set; }

        /// <summary>When true, a click on a column header sorts the rows below the fixed rows by that column.</summary>
        public bool EnableSort { get; set; }

        /// <summary>
        /// The mode is only stored in this stub and nothing in this grid reads it; cells are always
        /// kept as one array per row, while in SourceGrid the mode selects how cells are stored.
        /// </summary>
        public CellOptimizeMode OptimizeMode { get; set; }

        public GridSelectionMode SelectionMode
        {
            get { return Selection.SelectionMode; }
            set { Selection.SelectionMode = value; }
        }

        public string ToolTipText
        {
            get { return m_ToolTipText; }
            set
            {
                m_ToolTipText = value ?? "";
                m_ToolTip.SetToolTip(this, m_ToolTipText.Length > 0 ? m_ToolTipText : null);
            }
        }

        public int RowsCount
        {
            get { return m_Cells.Count; }
            set
            {
                EndEdit(false);
                if (value < 0) value = 0;
                while (m_Cells.Count < value)
                {
                    m_Cells.Add(new ICell[m_ColumnsCount]);
                    m_RowInfos.Add(new RowInfo(this));
                }
                while (m_Cells.Count > value)
                {
                    m_Cells.RemoveAt(m_Cells.Count - 1);
                    m_RowInfos.RemoveAt(m_RowInfos.Count - 1);
                }
                Selection.Validate();
                LayoutChanged();
            }
        }

        public int ColumnsCount
        {
            get { return m_ColumnsCount; }
            set
            {
                EndEdit(false);
                if (value < 0) value = 0;
                for (int r = 0; r < m_Cells.Count; r++)
                {
                    ICell[] row = m_Cells[r];
                    Array.Resize(ref row, value);
                    m_Cells[r] = row;
                }
                while (m_ColumnInfos.Count < value)
                    m_ColumnInfos.Add(new ColumnInfo(this));
                while (m_ColumnInfos.Count > value)
                    m_ColumnInfos.RemoveAt(m_ColumnInfos.Count - 1);
                m_ColumnsCount = value;
                Selection.Validate();
                LayoutChanged();
            }
        }

        public ICell this[int row, int column]
        {
            get
            {
                if (row < 0 || row >= m_Cells.Count || column < 0 || column >= m_ColumnsCount)
                    return null;
                return m_Cells[row][column];
            }
            set
            {
                if (row < 0 || row >= m_Cells.Count || column < 0 || column >= m_ColumnsCount)
                    throw new ArgumentOutOfRangeException("row/column");
                m_Cells[row][column] = value;
                Invalidate();
            }
        }

        public ICellVirtual[] GetCellsAtRow(int row)
        {
            ICellVirtual[] result = new ICellVirtual[m_ColumnsCount];
            if (row >= 0 && row < m_Cells.Count)
                Array.Copy(m_Cells[row], result, m_ColumnsCount);
            return result;
        }

        /// <summary>Sets each column wide enough and each row high enough for its contents.</summary>
        public void AutoSizeCells()
        {
            using (Graphics g = CreateGraphics())
            {
                int[] widths = new int[m_ColumnsCount];
                for (int r = 0; r < m_Cells.Count; r++)
                {
                    int height = Font.Height + 6;
                    for (int c = 0; c < m_ColumnsCount; c++)
                    {
                        ICell cell = m_Cells[r][c];
                        if (cell == null)
                            continue;
                        Size size = cell.View.Measure(g, cell, Font);
                        if (cell.ColumnSpan <= 1)
                            widths[c] = Math.Max(widths[c], size.Width);
                        height = Math.Max(height, size.Height);
                    }
                    m_RowInfos[r].Height = height;
                }
                for (int c = 0; c < m_ColumnsCount; c++)
                    m_ColumnInfos[c].Width = Math.Max(widths[c], 20);
            }
        }

        internal void LayoutChanged()
        {
            int width = 0, height = 0;
            foreach (ColumnInfo column in m_ColumnInfos)
                if (column.Visible) width += column.Width;
            foreach (RowInfo row in m_RowInfos)
                height += row.Height;
            this.AutoScrollMinSize = new Size(width, height);
            if (m_EditControl != null)
                PlaceEditControl();
            Invalidate();
        }

        internal void RemoveRow(int index)
        {
            if (index < 0 || index >= m_Cells.Count)
                return;
            EndEdit(false);
            m_Cells.RemoveAt(index);
            m_RowInfos.RemoveAt(index);
            Selection.RowRemoved(index);
            LayoutChanged();
        }

        #region Geometry

        /// <summary>The cell that covers the position (itself or a spanning cell left of it).</summary>
        internal Position GetOwnerPosition(int row, int column)
        {
            // Only column spans are followed here; SourceGrid cells can also span rows, and this
            // stub never looks at a row span, so a cell covering several rows is neither found nor
            // drawn as one.
            for (int c = column; c >= 0; c--)
            {
                ICell cell = this[row, c];
                if (cell != null && c + Math.Max(1, cell.ColumnSpan) > column)
                    return new Position(row, c);
            }
            return new Position(row, column);
        }

        /// <summary>The rectangle of the cell at the position, in client coordinates.</summary>
        public Rectangle GetCellRectangle(Position position)
        {
            int x = AutoScrollPosition.X, y = AutoScrollPosition.Y;
            for (int c = 0; c < position.Column && c < m_ColumnsCount; c++)
                if (m_ColumnInfos[c].Visible) x += m_ColumnInfos[c].Width;
            for (int r = 0; r < position.Row && r < m_RowInfos.Count; r++)
                y += m_RowInfos[r].Height;
            ICell cell = this[position.Row, position.Column];
            int colSpan = cell == null ? 1 : Math.Max(1, cell.ColumnSpan);
            int width = 0;
            for (int c = position.Column; c < position.Column + colSpan && c < m_ColumnsCount; c++)
                if (m_ColumnInfos[c].Visible) width += m_ColumnInfos[c].Width;
            int height = position.Row < m_RowInfos.Count ? m_RowInfos[position.Row].Height : 0;
            return new Rectangle(x, y, width, height);
        }

        /// <summary>The position under a client point, or Position.Empty.</summary>
        public Position PositionAtPoint(Point point)
        {
            int x = point.X - AutoScrollPosition.X, y = point.Y - AutoScrollPosition.Y;
            int row = -1, column = -1;
            int acc = 0;
            for (int r = 0; r < m_RowInfos.Count; r++)
            {
                acc += m_RowInfos[r].Height;
                if (y < acc) { row = r; break; }
            }
            acc = 0;
            for (int c = 0; c < m_ColumnsCount; c++)
            {
                if (!m_ColumnInfos[c].Visible) continue;
                acc += m_ColumnInfos[c].Width;
                if (x < acc) { column = c; break; }
            }
            if (row < 0 || column < 0)
                return Position.Empty;
            return GetOwnerPosition(row, column);
        }

        #endregion

        #region Painting

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            for (int r = 0; r < m_Cells.Count; r++)
            {
                for (int c = 0; c < m_ColumnsCount; c++)
                {
                    if (!m_ColumnInfos[c].Visible)
                        continue;
                    Position owner = GetOwnerPosition(r, c);
                    if (owner.Row != r || owner.Column != c)
                        continue;
                    Rectangle rect = GetCellRectangle(owner);
                    if (rect.Width <= 0 || rect.Height <= 0 || !rect.IntersectsWith(e.ClipRectangle))
                        continue;
                    ICell cell = m_Cells[r][c];
                    bool selected = Selection.IsSelectedCell(owner);
                    if (cell != null)
                        cell.View.Draw(g, rect, cell, Font, selected);
                    else
                    {
                        using (Pen pen = new Pen(SystemColors.ControlLight))
                            g.DrawRectangle(pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
                    }
                }
            }

            Position active = Selection.ActivePosition;
            if (active != Position.Empty && Selection.Border.Width > 0 && this[active.Row, active.Column] != null)
            {
                Rectangle rect = GetCellRectangle(active);
                if (Selection.SelectionMode == GridSelectionMode.Row)
                    rect = new Rectangle(AutoScrollPosition.X, rect.Y, AutoScrollMinSize.Width, rect.Height);
                using (Pen pen = new Pen(Selection.Border.Color, Selection.Border.Width))
                    g.DrawRectangle(pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
            }
        }

        protected override void OnScroll(ScrollEventArgs se)
        {
            base.OnScroll(se);
            if (m_EditControl != null)
                PlaceEditControl();
            Invalidate();
        }

        #endregion

        #region Events to controllers

        private IEnumerable<Cells.Controllers.IController> ControllersOf(ICellVirtual cell)
        {
            Cell c = cell as Cell;
            if (c != null)
                foreach (Cells.Controllers.IController controller in c.m_Controllers.ToArray())
                    yield return controller;
            foreach (Cells.Controllers.IController controller in Controller.m_Controllers.ToArray())
                yield return controller;
        }

        internal void OnCellValueChanged(CellContext context)
        {
            Cell cell = context.Cell as Cell;
            if (cell != null && cell.Editor != null)
                cell.Editor.OnValueChanged(context);
            foreach (Cells.Controllers.IController controller in ControllersOf(context.Cell))
                controller.OnValueChanged(context, EventArgs.Empty);
            Invalidate();
        }

        private bool IsSelectable(ICellVirtual cell)
        {
            Cell c = cell as Cell;
            if (c == null)
                return true;
            foreach (Cells.Controllers.IController controller in c.m_Controllers)
                if (controller is Cells.Controllers.Unselectable)
                    return false;
            return true;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            Position pos = PositionAtPoint(e.Location);
            if (pos == Position.Empty)
                return;
            EndEdit(true);
            ICell cell = this[pos.Row, pos.Column];
            CellContext context = new CellContext(this, pos, cell);

            if (e.Button == MouseButtons.Left)
            {
                if (cell is Cells.ColumnHeader && EnableSort && pos.Row < FixedRows)
                {
                    SortRangeRows(pos.Column);
                    return;
                }

                if (IsSelectable(cell) && pos.Row >= FixedRows && pos.Column >= FixedColumns)
                    Selection.Focus(pos, true);

                foreach (Cells.Controllers.IController controller in ControllersOf(cell))
                    controller.OnClick(context, e);

                Cells.CheckBox checkBox = cell as Cells.CheckBox;
                if (checkBox != null)
                {
                    context.Value = !(checkBox.Value is bool && (bool)checkBox.Value);
                    return;
                }

                Cell dataCell = cell as Cell;
                if (dataCell != null && dataCell.Editor != null &&
                    (dataCell.Editor.EditableMode & (EditableMode.SingleClick | EditableMode.Focus)) != 0)
                    BeginEdit(pos);
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            Position pos = PositionAtPoint(e.Location);
            if (pos == Position.Empty)
                return;
            Cell dataCell = this[pos.Row, pos.Column] as Cell;
            if (dataCell != null && dataCell.Editor != null && (dataCell.Editor.EditableMode & EditableMode.DoubleClick) != 0)
                BeginEdit(pos);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            Position pos = Selection.ActivePosition;
            if (pos == Position.Empty)
                return;
            ICell cell = this[pos.Row, pos.Column];
            foreach (Cells.Controllers.IController controller in ControllersOf(cell))
                controller.OnKeyDown(new CellContext(this, pos, cell), e);
            if (e.Handled)
                return;

            int row = pos.Row, column = pos.Column;
            switch (e.KeyCode)
            {
                case Keys.Up: row--; break;
                case Keys.Down: row++; break;
                case Keys.Left: column--; break;
                case Keys.Right: column++; break;
                case Keys.F2:
                    {
                        Cell dataCell = cell as Cell;
                        if (dataCell != null && dataCell.Editor != null && (dataCell.Editor.EditableMode & EditableMode.F2Key) != 0)
                            BeginEdit(pos);
                        return;
                    }
                case Keys.Space:
                    {
                        Cells.CheckBox checkBox = cell as Cells.CheckBox;
                        if (checkBox != null)
                            { CellContext toggled = new CellContext(this, pos, cell); toggled.Value = !(checkBox.Value is bool && (bool)checkBox.Value); }
                        return;
                    }
                default:
                    return;
            }
            if (row >= FixedRows && row < RowsCount && column >= FixedColumns && column < ColumnsCount)
            {
                Position next = GetOwnerPosition(row, column);
                if (IsSelectable(this[next.Row, next.Column]))
                    Selection.Focus(next, true);
            }
            e.Handled = true;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            Position pos = Selection.ActivePosition;
            if (pos == Position.Empty || char.IsControl(e.KeyChar))
                return;
            Cell dataCell = this[pos.Row, pos.Column] as Cell;
            if (dataCell != null && dataCell.Editor != null && (dataCell.Editor.EditableMode & EditableMode.AnyKey) != 0)
            {
                BeginEdit(pos);
                TextBox textBox = m_EditControl as TextBox;
                if (textBox != null)
                {
                    textBox.Text = e.KeyChar.ToString();
                    textBox.SelectionStart = textBox.Text.Length;
                }
                e.Handled = true;
            }
        }

        #endregion

        #region Sorting

        private void SortRangeRows(int column)
        {
            EndEdit(true);
            List<ICell[]> rows = m_Cells.GetRange(FixedRows, m_Cells.Count - FixedRows);
            List<RowInfo> infos = m_RowInfos.GetRange(FixedRows, m_RowInfos.Count - FixedRows);
            int[] order = new int[rows.Count];
            for (int i = 0; i < order.Length; i++) order[i] = i;
            Array.Sort(order, (a, b) =>
            {
                ICell ca = rows[a][column], cb = rows[b][column];
                int result = string.Compare(ca == null ? "" : ca.DisplayText, cb == null ? "" : cb.DisplayText, StringComparison.CurrentCultureIgnoreCase);
                return result != 0 ? result : a.CompareTo(b);
            });
            for (int i = 0; i < order.Length; i++)
            {
                m_Cells[FixedRows + i] = rows[order[i]];
                m_RowInfos[FixedRows + i] = infos[order[i]];
            }
            Invalidate();
        }

        #endregion

        #region Editing

        /// <summary>Shows the editor control of the cell at the position over the cell.</summary>
        public void BeginEdit(Position position)
        {
            EndEdit(true);
            Cell cell = this[position.Row, position.Column] as Cell;
            if (cell == null || cell.Editor == null)
                return;
            Control control = cell.Editor.ControlBase;
            m_EditPosition = position;
            m_EditControl = control;
            cell.Editor.SetEditValue(cell.Value);
            if (control.Parent != this)
                Controls.Add(control);
            PlaceEditControl();
            control.Visible = true;
            control.Focus();
            control.KeyDown += EditControl_KeyDown;
            control.Leave += EditControl_Leave;
            System.Windows.Forms.ComboBox combo = control as System.Windows.Forms.ComboBox;
            if (combo != null)
                combo.SelectionChangeCommitted += EditControl_Committed;
        }

        private void PlaceEditControl()
        {
            if (m_EditControl == null || m_EditPosition == Position.Empty)
                return;
            Rectangle rect = GetCellRectangle(m_EditPosition);
            m_EditControl.Bounds = rect;
        }

        /// <summary>Ends the current edit, storing the edited value when <paramref name="apply"/> is true.</summary>
        public void EndEdit(bool apply)
        {
            if (m_EditControl == null || m_EndingEdit)
                return;
            m_EndingEdit = true;
            try
            {
                Control control = m_EditControl;
                Position position = m_EditPosition;
                m_EditControl = null;
                m_EditPosition = Position.Empty;
                control.KeyDown -= EditControl_KeyDown;
                control.Leave -= EditControl_Leave;
                System.Windows.Forms.ComboBox combo = control as System.Windows.Forms.ComboBox;
                if (combo != null)
                    combo.SelectionChangeCommitted -= EditControl_Committed;
                Cell cell = this[position.Row, position.Column] as Cell;
                if (apply && cell != null && cell.Editor != null)
                {
                    object value;
                    if (cell.Editor.GetEditValue(out value))
                        { CellContext edited = new CellContext(this, position, cell); edited.Value = value; }
                }
                control.Visible = false;
                Focus();
                Invalidate();
            }
            finally
            {
                m_EndingEdit = false;
            }
        }

        private void EditControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                EndEdit(true);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                EndEdit(false);
                e.Handled = true;
            }
        }

        private void EditControl_Leave(object sender, EventArgs e)
        {
            EndEdit(true);
        }

        private void EditControl_Committed(object sender, EventArgs e)
        {
            EndEdit(true);
        }

        #endregion
    }
}

namespace SourceGrid.Selection
{
    /// <summary>The selection of a grid: the active (focused) cell and the selected rows or cells.</summary>
    public class SelectionBase
    {
        private readonly Grid m_Grid;
        private readonly List<Position> m_Selected = new List<Position>();
        private Position m_ActivePosition = Position.Empty;

        public SelectionBase(Grid grid)
        {
            m_Grid = grid;
            Border = new DevAge.Drawing.RectangleBorder(SystemColors.Highlight, 2);
            EnableMultSelection = true;
        }

        public event RangeRegionChangedEventHandler SelectionChanged;

        public bool EnableMultSelection { get; set; }

        public GridSelectionMode SelectionMode { get; set; }

        /// <summary>The border drawn around the active cell (width 0 draws none).</summary>
        public DevAge.Drawing.RectangleBorder Border { get; set; }

        public Position ActivePosition { get { return m_ActivePosition; } }

        /// <summary>Makes the position the active cell and selects it (or its row), replacing the selection unless multi-selection is on and <paramref name="resetSelection"/> is false.</summary>
        public bool Focus(Position position, bool resetSelection)
        {
            if (position.Row < 0 || position.Row >= m_Grid.RowsCount || position.Column < 0 || position.Column >= m_Grid.ColumnsCount)
                return false;
            if (resetSelection || !EnableMultSelection)
                m_Selected.Clear();
            m_ActivePosition = position;
            if (!m_Selected.Contains(position))
                m_Selected.Add(position);
            OnSelectionChanged();
            return true;
        }

        /// <summary>Selects (or deselects) the whole row.</summary>
        public void SelectRow(int row, bool select)
        {
            if (row < 0 || row >= m_Grid.RowsCount)
                return;
            if (select)
            {
                if (!EnableMultSelection)
                    m_Selected.Clear();
                Position position = new Position(row, Math.Min(m_Grid.FixedColumns, Math.Max(0, m_Grid.ColumnsCount - 1)));
                m_ActivePosition = position;
                m_Selected.RemoveAll(p => p.Row == row);
                m_Selected.Add(position);
            }
            else
            {
                m_Selected.RemoveAll(p => p.Row == row);
                if (m_ActivePosition.Row == row)
                    m_ActivePosition = Position.Empty;
            }
            OnSelectionChanged();
        }

        /// <summary>The rows that hold a selected cell.</summary>
        public RangeRegion GetSelectionRegion()
        {
            List<int> rows = new List<int>();
            foreach (Position position in m_Selected)
                if (!rows.Contains(position.Row))
                    rows.Add(position.Row);
            return new RangeRegion(rows);
        }

        internal bool IsSelectedCell(Position position)
        {
            foreach (Position selected in m_Selected)
            {
                if (selected == position)
                    return true;
                if (SelectionMode == GridSelectionMode.Row && selected.Row == position.Row)
                    return true;
            }
            return false;
        }

        /// <summary>Moves the selection up after a row was removed.</summary>
        internal void RowRemoved(int row)
        {
            m_Selected.RemoveAll(p => p.Row == row);
            for (int i = 0; i < m_Selected.Count; i++)
                if (m_Selected[i].Row > row)
                    m_Selected[i] = new Position(m_Selected[i].Row - 1, m_Selected[i].Column);
            if (m_ActivePosition.Row == row)
                m_ActivePosition = Position.Empty;
            else if (m_ActivePosition != Position.Empty && m_ActivePosition.Row > row)
                m_ActivePosition = new Position(m_ActivePosition.Row - 1, m_ActivePosition.Column);
            OnSelectionChanged();
        }

        /// <summary>Drops selected positions that are outside the grid.</summary>
        internal void Validate()
        {
            int removed = m_Selected.RemoveAll(p => p.Row >= m_Grid.RowsCount || p.Column >= m_Grid.ColumnsCount);
            bool activeGone = m_ActivePosition != Position.Empty &&
                (m_ActivePosition.Row >= m_Grid.RowsCount || m_ActivePosition.Column >= m_Grid.ColumnsCount);
            if (activeGone)
                m_ActivePosition = Position.Empty;
            if (removed > 0 || activeGone)
                OnSelectionChanged();
        }

        private void OnSelectionChanged()
        {
            m_Grid.Invalidate();
            RangeRegionChangedEventHandler handler = SelectionChanged;
            if (handler != null)
                handler(this, new RangeRegionChangedEventArgs(GetSelectionRegion()));
        }
    }
}
