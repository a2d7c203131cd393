/*
 * Lets the user edit an ordered list of sort criteria in a grid, one row per criterion under a
 * single header row. Each row picks a view column, an A..Z or Z..A order and a comparison method
 * through shared combo box editors. SortCriteria is the model: the add, delete, duplicate and move
 * buttons change it and then call UpdateView, which rebuilds every data row from it. UpdateData
 * works the other way and replaces the list with the criteria read back from the cells. Grid row n
 * shows list index n - 1, and UpdateView does nothing until OnLoad has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ValdeVan.EvviVan.FlexList.Base;
using GalriVia;
using SourceGrid;
using SourceGrid.Cells;
using SourceGrid.Cells.Controllers;
using ColumnHeader = SourceGrid.Cells.ColumnHeader;
using ComboBox = SourceGrid.Cells.Editors.ComboBox;

namespace ValdeVan.EvviVan.FlexList.Controls
{
    public partial class SortCriteriaControl : UserControl
    {
        #region fields
        /// <summary>
        /// Set only in OnLoad; until then UpdateView returns without touching the grid.
        /// </summary>
        private bool _isVisible;

        private FlexListSortCriteriaList _sortCriteria;
        /// <summary>
        /// The list is created on first read when unset, so reads never return null; assigning null
        /// makes the next read create a fresh empty list.
        /// </summary>
        public FlexListSortCriteriaList SortCriteria { get { return _sortCriteria ?? (_sortCriteria = new FlexListSortCriteriaList()); } set { _sortCriteria = value; } }
        /// <summary>
        /// Column names in view order. A criterion's ColumnIndex is a position in this list, and
        /// the entries fill the column combo box.
        /// </summary>
        private List<string> _viewColumns = new List<string>();
        private bool _ignoreUpdate;

        /// <summary>
        /// Each editor is shared by every cell in its grid column. CreateCellEditors replaces them,
        /// and only cells built after that use the new instances.
        /// </summary>
        private ComboBox _cmbColumn;
        private ComboBox _cmbOrder;
        private ComboBox _cmbMethod;

        /// <summary>
        /// Query Types:
        /// Descending true/false
        /// e.g.
        /// "A..Z", index 0 (not descending)
        /// "Z..A", index 1 (descending)
        /// </summary>
        private readonly string[] m_SortOrder = new[] { "A..Z", "Z..A" };
        #endregion

        #region constructor and initialisation
        public SortCriteriaControl()
        {
            InitializeComponent();

            SharedResources.TranslateControls(this);

            InitializeGrid();

            DoubleBuffered = true;
        }

        /// <summary>
        /// A null argument keeps the current columns. The grid is not redrawn here, so existing
        /// cells keep their old editors and text until the next UpdateView.
        /// </summary>
        public void UpdateViewColumns(IEnumerable<string> viewColumns)
        {
            if (viewColumns != null)
            {
                _viewColumns = new List<string>(viewColumns);
                CreateCellEditors();
            }
        }

        private void InitializeGrid()
        {
            try
            {
                //define grid
                grid.RowsCount = 1;
                // There are four columns: row label, column name, order and method. The first
                // header spans two columns, so its label covers both the row labels and the column
                // choice.
                grid.ColumnsCount = 4;
                grid.FixedRows = 1;
                grid.FixedColumns = 0;
                grid.EnableSort = false;

                grid[0, 0] = CreateColumnHeader("~LabelColumn", 2);
                grid[0, 2] = CreateColumnHeader("~ColumnHeaderSortOrder");
                grid[0, 3] = CreateColumnHeader("~ColumnHeaderSortMode");

                CreateCellEditors();
                grid.AutoSizeCells();

                //set col width
                grid.Columns[0].Width = 100;
                grid.Columns[1].Width = 200;
                grid.Columns[2].Width = 80;
                grid.Columns[3].Width = 100;

                // For example, with a scale of 1.5 the 200-pixel column becomes 300. Only the
                // header row height is scaled here, because data rows are scaled in UpdateGrid as
                // they are rebuilt.
                if (SharedResources.dpi_scale != 1)
                {
                    for (int i = 0; i < grid.Columns.Count; i++)
                        grid.Columns[i].Width = (int)(grid.Columns[i].Width * SharedResources.dpi_scale);

                    // Set fixed rows height
                    for (int i = 0; i < grid.FixedRows; i++)
                        grid.Rows[i].Height = (int)(grid.Rows[i].Height * SharedResources.dpi_scale);
                }

                grid.Controller.AddController(new SortCriteriaGridController(this));
                // Replaces the designer's cell selection with single-row selection, which
                // GetSelectedRow and the button handlers rely on.
                SetGridSelectionMode();
                grid.Selection.SelectionChanged += new RangeRegionChangedEventHandler(Selection_SelectionChanged);
            }
            catch (Exception)
            {
            }
        }

        private ColumnHeader CreateColumnHeader(string text, int colSpan = 1)
        {
            return new ColumnHeader(SharedResources.TransProg(text)) { ColumnSpan = colSpan };
        }

        private void CreateCellEditors()
        {
            try
            {
                _cmbColumn = new ComboBox(typeof(string), _viewColumns.ToArray(), true);
                _cmbColumn.Control.FormattingEnabled = true;
                // Column names are stored untranslated in the cells; only their displayed text is
                // translated.
                _cmbColumn.ConvertingValueToDisplayString += DisplayHandler.DisplayTranslatedValue;
                _cmbColumn.EditableMode = EditableMode.SingleClick | EditableMode.AnyKey;
                _cmbColumn.Control.DropDownStyle = ComboBoxStyle.DropDownList;

                // Orders are stored as the literal A..Z or Z..A, and GetCriteriaFromGrid compares
                // the cell value back against these strings.
                _cmbOrder = new ComboBox(typeof(string), m_SortOrder, true);
                _cmbOrder.EditableMode = EditableMode.SingleClick | EditableMode.AnyKey;
                _cmbOrder.Control.DropDownStyle = ComboBoxStyle.DropDownList;

                var methods = new List<string>();
                // Adds one entry per StringComparisonType value, using the translation key from
                // GetSortMethodString; the keys become the stored cell values.
                foreach (StringComparisonType method in Enum.GetValues(typeof(StringComparisonType)))
                    methods.Add(GetSortMethodString(method));

                _cmbMethod = new ComboBox(typeof(string), methods.ToArray(), true);
                _cmbMethod.EditableMode = EditableMode.SingleClick | EditableMode.AnyKey | EditableMode.Focus;
                _cmbMethod.Control.DropDownStyle = ComboBoxStyle.DropDownList;
                _cmbMethod.Control.FormattingEnabled = true;
                _cmbMethod.ConvertingValueToDisplayString += DisplayHandler.DisplayTranslatedValue;
            }
            catch (Exception)
            {
            }
        }

        private void SetGridSelectionMode()
        {
            grid.SelectionMode = GridSelectionMode.Row;
            grid.Selection.EnableMultSelection = false;
            var selectionBase = grid.Selection as SourceGrid.Selection.SelectionBase;
            if (selectionBase != null)
                selectionBase.Border = selectionBase.Border.SetWidth(0);
        }
        #endregion

        #region display
        public void UpdateView()
        {
            // Nothing happens before OnLoad or after disposal.
            if (IsDisposed || !_isVisible) return;
            try
            {
                _ignoreUpdate = true;
                // The selected row is remembered before the rebuild and selected again only if it
                // still exists. For example, row 3 is dropped once just two criteria remain, since
                // RowsCount is then 3.
                var row = GetSelectedRow();
                UpdateGrid();
                if (row > 0 && row < grid.RowsCount)
                    grid.Selection.SelectRow(row, true);
            }
            catch (Exception)
            {
            }
            // Sits outside the try block, so the flag is cleared even when the rebuild throws.
            _ignoreUpdate = false;
        }

        private void UpdateGrid()
        {
            try
            {
                // Clear the Grid
                grid.RowsCount = grid.FixedRows;
                // An empty list leaves only the header row.
                if (SortCriteria.Count == 0) return;

                // Insert Criterias
                foreach (var criteria in SortCriteria)
                    AddCriteriaToGrid(criteria);

                // Selection
                grid.Selection.EnableMultSelection = false;

                // Set fixed rows height
                if (SharedResources.dpi_scale != 1)
                {
                    // Starts after the fixed rows so the header, which InitializeGrid already
                    // scaled, is not scaled a second time.
                    for (int i = grid.FixedRows; i < grid.Rows.Count; i++)
                        grid.Rows[i].Height = (int)(grid.Rows[i].Height * SharedResources.dpi_scale);
                }
            }
            catch (Exception)
            {
            }
        }

        private void AddCriteriaToGrid(FlexListSortCriteria criterion)
        {
            try
            {
                // Insert Row
                if (criterion == null) return;
                // Each new row is appended, so criteria appear in list order.
                grid.RowsCount++;
                var row = grid.RowsCount - 1;

                grid[row, 0] = CreateRowHeader(row);
                grid[row, 1] = CreateColumnCell(criterion);
                grid[row, 2] = CreateDescendingCell(criterion);
                grid[row, 3] = CreateSortOrderCell(criterion);

                // Calculate your custom row height here
                grid.Rows[grid.RowsCount - 1].Height += 2;
            }
            catch (Exception)
            {
            }
        }

        private RowHeader CreateRowHeader(int row)
        {
            RowHeader rowHeader = null;
            // Grid row 1 holds the first criterion, so it gets the sort-first label and every
            // later row gets the then-by label.
            if (row == 1 /* first criterion */)
                rowHeader = new RowHeader(SharedResources.TransProg("~LabelSortFirstBy"));
            else
                rowHeader = new RowHeader(SharedResources.TransProg("~LabelSortThenBy"));

            rowHeader.AddController(new RowSelector());
            return rowHeader;
        }

        private Cell CreateColumnCell(FlexListSortCriteria criterion)
        {
            var column = "";
            // An index past the end of the view columns shows an empty name. GetCriteriaFromGrid
            // then drops that row unless an empty name is among the view columns.
            if (criterion != null && criterion.ColumnIndex < _viewColumns.Count)
                column = _viewColumns[criterion.ColumnIndex];

            return new Cell(column, _cmbColumn)
            {
                View = SourceGrid.Cells.Views.ComboBox.Default
            };
        }

        private ICell CreateDescendingCell(FlexListSortCriteria criterion)
        {
            // A descending criterion shows Z..A and an ascending one shows A..Z.
            return new Cell(criterion.Descending ? m_SortOrder[1] : m_SortOrder[0], _cmbOrder)
            {
                View = SourceGrid.Cells.Views.ComboBox.Default
            };
        }

        private ICell CreateSortOrderCell(FlexListSortCriteria criterion)
        {
            // The method is stored as its translation key; for example Decimal becomes
            // ~ModeNumber.
            return new Cell(GetSortMethodString(criterion.SortOrder), _cmbMethod)
            {
                View = SourceGrid.Cells.Views.ComboBox.Default
            };
        }
        #endregion

        #region data
        /// <summary>
        /// Replaces the whole list with what the grid rows hold. Rows whose column name is not
        /// found are left out, so the list can shrink.
        /// </summary>
        internal void UpdateData()
        {
            try
            {
                SortCriteria.Clear();
                for (int row = grid.FixedRows; row < grid.RowsCount; row++)
                {
                    FlexListSortCriteria criteria = GetCriteriaFromGrid(row);
                    if (criteria != null)
                        SortCriteria.Add(criteria);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Generates the FlexListSortCriteria from the active row in the grid
        /// </summary>
        /// <param name="row">Row Number to query, 0 based</param>
        private FlexListSortCriteria GetCriteriaFromGrid(int row)
        {
            try
            {
                // Index 0 is the row header, so the column, order and method cells sit at 1, 2 and
                // 3.
                var attributes = grid.GetCellsAtRow(row);

                //Rows
                string column = string.Empty;
                if (attributes.Length > 1 && attributes[1] != null)
                    column = (string)((Cell)attributes[1]).Value;

                // The name is looked up in the current view columns, so a name no longer among
                // them gives -1 and the row returns null.
                var columnIndex = _viewColumns.IndexOf(column);

                string desc = string.Empty;
                if (attributes.Length > 2 && attributes[2] != null)
                    desc = (string)((Cell)attributes[2]).Value;

                var descendingValue = m_SortOrder[1];
                // Anything other than Z..A (ignoring case), including an empty cell, means
                // ascending.
                var descending =
                    descendingValue.Equals(desc, StringComparison.OrdinalIgnoreCase);

                string method = string.Empty;
                if (attributes.Length > 3 && attributes[3] != null)
                    method = (string)((Cell)attributes[3]).Value;

                // Empty or unrecognised method text falls back to Natural.
                var sortMethod = GetSortMethod(method);

                if (columnIndex != -1)
                {
                    var sortCriterion = new FlexListSortCriteria(columnIndex, descending, sortMethod);
                    return sortCriterion;
                }
            }
            catch (Exception)
            {
            }
            return null;
        }


        #endregion

        #region events
        protected override void OnLoad(EventArgs e)
        {
            // This must come before UpdateView, which ignores calls until the flag is set.
            _isVisible = true;
            UpdateView();
            base.OnLoad(e);
        }

        private void AddLayer_Click(object sender, EventArgs e)
        {
            try
            {
                // A new criterion points at column index 0 and is appended, so it shows as the
                // last row.
                SortCriteria.Add(new FlexListSortCriteria(0));
                UpdateView();
            }
            catch (Exception)
            {
            }
        }

        private void RemoveLayer_Click(object sender, EventArgs e)
        {
            try
            {
                // Grid row n holds list index n - 1; for example, selected row 2 removes index 1.
                // The header row 0 and the -1 for no selection both fail the check.
                var row = GetSelectedRow();
                if (row > 0 && row <= SortCriteria.Count)
                {
                    SortCriteria.RemoveAt(row - 1);
                    UpdateView();
                }
            }
            catch (Exception)
            {
            }
        }

        private void DuplicateLayer_Click(object sender, EventArgs e)
        {
            try
            {
                var row = GetSelectedRow();
                if (row > 0 && row <= SortCriteria.Count)
                {
                    // The copy is inserted at the original's index, so the still-selected row
                    // shows the copy and the original moves down one row.
                    SortCriteria.Insert(row - 1, SortCriteria[row - 1].CreateCopy());
                    UpdateView();
                }
            }
            catch (Exception)
            {
            }
        }

        private void MoveLayerUp_Click(object sender, EventArgs e)
        {
            try
            {
                var row = GetSelectedRow();
                // Row 1 is already first, so a move up needs row 2 or later. For example, row 3
                // swaps indexes 1 and 2, and the selection moves to row 2.
                if (row > 1 && row <= SortCriteria.Count)
                {
                    var temp = SortCriteria[row - 2];
                    SortCriteria[row - 2] = SortCriteria[row - 1];
                    SortCriteria[row - 1] = temp;
                    UpdateView();
                    grid.Selection.SelectRow(row - 1, true);
                }
            }
            catch (Exception)
            {
            }
        }

        private void MoveLayerDown_Click(object sender, EventArgs e)
        {
            try
            {
                var row = GetSelectedRow();
                // The strict comparison excludes the last row. For example, with three criteria
                // row 2 swaps indexes 1 and 2, and the selection moves to row 3.
                if (row > 0 && row < SortCriteria.Count)
                {
                    var temp = SortCriteria[row - 1];
                    SortCriteria[row - 1] = SortCriteria[row];
                    SortCriteria[row] = temp;
                    UpdateView();
                    grid.Selection.SelectRow(row + 1, true);
                }
            }
            catch (Exception)
            {
            }
        }

        private void Selection_SelectionChanged(object sender, RangeRegionChangedEventArgs e)
        {
            try
            {
                var row = GetSelectedRow();
                if (row > 0 && row <= SortCriteria.Count)
                {
                    // Moving down is allowed on every row except the last, and moving up on every
                    // row except the first.
                    buttonMoveLayerDown.Enabled = row < SortCriteria.Count;
                    buttonMoveLayerUp.Enabled = row > 1;
                    buttonDeleteSortingLayer.Enabled = true;
                    buttonCopySortingLayer.Enabled = true;
                }
                else
                {
                    // With no criterion row selected, only delete and copy are disabled; the move
                    // buttons keep their previous state.
                    buttonDeleteSortingLayer.Enabled = false;
                    buttonCopySortingLayer.Enabled = false;
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region private methods
        private int GetSelectedRow()
        {
            try
            {
                // Under single-row selection the first index is the selected row; -1 means nothing
                // is selected or the query failed.
                int[] rows = grid.Selection.GetSelectionRegion().GetRowsIndex();
                if (rows != null && rows.Length > 0) return rows[0];
            }
            catch (Exception)
            {
            }
            return -1;
        }

        /// <summary>
        /// Any value other than these three gets an empty string.
        /// </summary>
        private string GetSortMethodString(StringComparisonType method)
        {
            switch (method)
            {
                case StringComparisonType.Natural:
                    return "~ModeDefault";
                case StringComparisonType.String:
                    return "~ModeAlphabetic";
                case StringComparisonType.Decimal:
                    return "~ModeNumber";
            }
            return "";
        }

        /// <summary>
        /// The inverse of GetSortMethodString: null, empty or unknown text gives Natural, the same
        /// as ~ModeDefault.
        /// </summary>
        private StringComparisonType GetSortMethod(string _gridMedthod)
        {
            if (string.IsNullOrEmpty(_gridMedthod))
                return StringComparisonType.Natural;

            if (string.Equals(_gridMedthod, "~ModeDefault", StringComparison.Ordinal))
                return StringComparisonType.Natural;
            if (string.Equals(_gridMedthod, "~ModeAlphabetic", StringComparison.Ordinal))
                return StringComparisonType.String;
            if (string.Equals(_gridMedthod, "~ModeNumber", StringComparison.Ordinal))
                return StringComparisonType.Decimal;

            return StringComparisonType.Natural;
        }

        /// <summary>
        /// Disposes the designer's component container before the base control disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
