/*
 * Edits the columns of a FlexListDefinition's View: the left list offers properties, and
 * double-clicking one appends a column, while the right SourceGrid shows one row per existing
 * column plus a trailing "+" row. UpdateView rebuilds the grid and option controls from the
 * definition. Cell edits travel back through ColumnSelectionGridController.OnValueChanged into
 * UpdateColumnWithGridData, which writes the column properties and main-cell content and raises
 * ColumnsChanged when something differs. The Delete key goes to DeleteColumn. m_Initialized keeps
 * UpdateView inert until OnLoad, and m_SkipEventProcessing stops the checkbox handlers from
 * writing back while UpdateView sets the controls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValdeVan.EvviVan.FlexList.Base;
using SourceGrid.Cells.Controllers;
using ColumnHeader = SourceGrid.Cells.ColumnHeader;
using RowHeader = SourceGrid.Cells.RowHeader;

namespace ValdeVan.EvviVan.FlexList.Controls {
	public partial class ColumnSelectionControl : UserControl {
		public FlexListDefinition m_ListDefinition {
			get {
				return _mListDefinition;
			}
			set {
				// Detach from the old definition first, so its ObjectSelectionChanged no longer
				// reaches this control once another definition, or null, is shown.
				if (_mListDefinition != null)
					_mListDefinition.ObjectSelectionChanged -= new EventHandler(this.m_ListDefinition_ObjectSelectionChanged);
				_mListDefinition = value;
				this.flexListPropertiesListView.ListDefinition = _mListDefinition;
				if (value != null)
					_mListDefinition.ObjectSelectionChanged += new EventHandler(this.m_ListDefinition_ObjectSelectionChanged);
				this.UpdateView();
			}
		}

		/// <summary>
		/// Passed to the properties list as its selection and later to the multi-level sorting
		/// dialog; setting it rebuilds the view.
		/// </summary>
		public ValdeVan.EvviVan.FlexList.Base.IFlexListObject m_SelectedObject {
			get {
				return _mSelectedObject;
			}
			set {
				_mSelectedObject = value;
				this.flexListPropertiesListView.Selection = _mSelectedObject;
				this.UpdateView();
			}
		}

		/// <summary>
		/// Raised after a column is added or removed, or after a grid edit actually changed a
		/// column's properties or its main-cell content.
		/// </summary>
		public event EventHandler ColumnsChanged;
		protected virtual void OnColumnsChanged() {
			// Copying the delegate to a local keeps a handler detaching between the null check and
			// the call from causing a null invocation.
			EventHandler ce = ColumnsChanged;
			if (ce != null)
				ce(this, EventArgs.Empty);
		}

		/// <summary>
		/// Stays false until OnLoad, so setting m_ListDefinition or m_SelectedObject before the
		/// control loads does not build the grid.
		/// </summary>
		private bool m_Initialized = false;
		/// <summary>
		/// True only while UpdateView runs, because assigning Checked there fires CheckedChanged,
		/// and the handlers would otherwise write back into the definition and call UpdateView
		/// again.
		/// </summary>
		private bool m_SkipEventProcessing = false;
		private FlexListDefinition _mListDefinition;
		private ValdeVan.EvviVan.FlexList.Base.IFlexListObject _mSelectedObject;

		/// <summary>
		/// Parallel arrays: index i of groupFunctionValues matches index i of
		/// groupFunctionDisplayStrings (for example "sum" and "~GroupFunctionSum"), and both
		/// conversion methods depend on the same order and length.
		/// </summary>
		private readonly string[] groupFunctionValues = new string[] { "group", "list", "sum", "min", "max", "count" };
		private readonly string[] groupFunctionDisplayStrings = new string[] { "~GroupFunctionGroup", "~GroupFunctionList", "~GroupFunctionSum", "~GroupFunctionMin", "~GroupFunctionMax", "~GroupFunctionCount" };

		/// <summary>
		/// The three editors are created once and shared by every grid row.
		/// </summary>
		private SourceGrid.Cells.Editors.EditorBase cellEditorString;
		private SourceGrid.Cells.Editors.EditorBase cellEditorStringReadonly;
		private SourceGrid.Cells.Editors.ComboBox cellEditorComboGroupFunction;

		/// <summary>
		/// Order matters: the controls must exist before translation, and InitializeGrid configures
		/// the grid created by InitializeComponent.
		/// </summary>
		public ColumnSelectionControl() {
			InitializeComponent();
			GalriVia.SharedResources.TranslateControls(this);
			InitializeGrid();

			this.DoubleBuffered = true;
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}

				// Going through the property setter unsubscribes from the definition's
				// ObjectSelectionChanged event.
				this.m_ListDefinition = null;
			}
			base.Dispose(disposing);
		}

		#region Grid
		/// <summary>
		/// Columns are 0 row header, 1 heading, 2 contents, 3 display checkbox, 4 combine checkbox
		/// and 5 group function; only the header row is fixed.
		/// </summary>
		void InitializeGrid() {
			try {

				// Init grid
				this.grid.RowsCount = 1;
				this.grid.ColumnsCount = 6;
				this.grid.FixedRows = 1;
				this.grid.FixedColumns = 1;
				// Sorting stays off because grid row r is mapped to view column r-1 everywhere,
				// and reordered rows would edit or delete the wrong column.
				this.grid.EnableSort = false;

				// Init grid headers
				this.grid[0, 0] = CreateColumnHeader("~ColumnHeaderID");
				this.grid[0, 1] = CreateColumnHeader("~ColumnHeading");
				this.grid[0, 2] = CreateColumnHeader("~ColumnHeaderContents");
				this.grid[0, 3] = CreateColumnHeader("~DoDisplay");
				this.grid[0, 4] = CreateColumnHeader("~ColumnHeaderCombine");
				this.grid[0, 5] = CreateColumnHeader("~ColumnHeaderFunction");

				// Create cell editors
				CreateCellEditors();

				// Resize grid
				this.grid.AutoSizeCells();
				// Widths are set after AutoSizeCells; column 3 keeps its autosized width and
				// column 4 copies it.
				this.grid.Columns[0].Width = 30;
				this.grid.Columns[1].Width = 150;
				this.grid.Columns[2].Width = 200;
				this.grid.Columns[4].Width = this.grid.Columns[3].Width;  // Same width for checkbox columns
				this.grid.Columns[5].Width = 100;

				// dpi_scale
				if (GalriVia.SharedResources.dpi_scale != 1) {
					for (int i = 0; i < this.grid.Columns.Count; i++)
						this.grid.Columns[i].Width = (int)(this.grid.Columns[i].Width * GalriVia.SharedResources.dpi_scale);

					for (int i = 0; i < this.grid.FixedRows; i++)
						this.grid.Rows[i].Height = (int)(this.grid.Rows[i].Height * GalriVia.SharedResources.dpi_scale);
				}

				// Enable changed row contents notifications
				this.grid.Controller.AddController(new ColumnSelectionGridController(this));

				// Selection
				this.InitGridSelection();
			}
			catch (Exception ex) {
				// Failed to init grid
			}
		}

		private ColumnHeader CreateColumnHeader(string text, int colSpan = 1) {
			return new ColumnHeader(GalriVia.SharedResources.TransProg(text)) { ColumnSpan = colSpan };
		}

		/// <summary>
		/// The combo lists the display strings rather than the stored values, so a cell holds a
		/// display string, which GroupFunctionValueToIndex and GroupFunctionIndexToValue convert.
		/// DropDownList keeps typed text out.
		/// </summary>
		private void CreateCellEditors() {
			try {
				this.cellEditorString = SourceGrid.Cells.Editors.Factory.Create(typeof(string));
				this.cellEditorString.ConvertingValueToDisplayString += DisplayHandler.DisplayTranslatedValue;
				this.cellEditorStringReadonly = SourceGrid.Cells.Editors.Factory.Create(typeof(string));
				this.cellEditorStringReadonly.ConvertingValueToDisplayString += DisplayHandler.DisplayTranslatedValue;
				
				this.cellEditorComboGroupFunction = new SourceGrid.Cells.Editors.ComboBox(typeof(string), groupFunctionDisplayStrings, true);
				this.cellEditorComboGroupFunction.EditableMode = SourceGrid.EditableMode.SingleClick | SourceGrid.EditableMode.AnyKey;
				this.cellEditorComboGroupFunction.Control.DropDownStyle = ComboBoxStyle.DropDownList;
				this.cellEditorComboGroupFunction.Control.FormattingEnabled = true;
				this.cellEditorComboGroupFunction.ConvertingValueToDisplayString += DisplayHandler.DisplayTranslatedValue;
			}
			catch (Exception ex) {
				// Failed to create cell editors
			}
		}

		/// <summary>
		/// Single-row selection; the one-pixel border marks the active row.
		/// </summary>
		private void InitGridSelection() {
			// Selection Mode
			this.grid.SelectionMode = SourceGrid.GridSelectionMode.Row;
			this.grid.Selection.EnableMultSelection = false;
			// Mark active row with color
			var sel = this.grid.Selection as SourceGrid.Selection.SelectionBase;
			if (sel != null)
				sel.Border = sel.Border.SetWidth(1);
		}

		// Update grid from groupColumns and regroupOnColumns
		public void UpdateView() {
			if (this.IsDisposed || !this.m_Initialized)
				return;

			try {
				this.m_SkipEventProcessing = true;  // No event processing when updating controls
				if (this.m_ListDefinition != null) {
					// When grouping is not allowed the box is unchecked and disabled; because the
					// skip flag is set, GroupResult itself is left unchanged.
					if (this.m_ListDefinition.IsGroupable) {
						// Enable
						this.checkBoxGroup.Enabled = true;
						this.checkBoxGroup.Checked = this.m_ListDefinition.GroupResult;
					}
					else {
						// Disable
						this.checkBoxGroup.Enabled = false;
						this.checkBoxGroup.Checked = false;
					}

					this.checkBoxSortResult.Checked = this.m_ListDefinition.SortResult;
					this.buttonSorting.Enabled = this.m_ListDefinition.SortResult;
				}
				// The active position is saved because UpdateGrid recreates the rows;
				// Position.Empty means nothing was selected.
				SourceGrid.Position selPos = this.grid.Selection.ActivePosition;
				UpdateGrid();
				if (selPos != SourceGrid.Position.Empty)
					grid.Selection.Focus(selPos, true);  // Recreates grid and loses focus on cell so maybe restore
			}
			catch (Exception ex) {
				// Inability to update view should not disturb the user
			}

			// Cleared after the try/catch, so a swallowed failure still leaves event processing
			// re-enabled.
			this.m_SkipEventProcessing = false;
		}

		/// <summary>
		/// Truncates to the header row, then adds one row per view column and a trailing row; with
		/// 3 columns RowsCount goes 1 → 4 → 5, rows 1–3 show columns 0–2 and row 4 is the "+" row.
		/// The function column is shown only when checkBoxGroup is checked, which UpdateView set
		/// just before.
		/// </summary>
		private void UpdateGrid() {
			try {
				// If List Definition missing then only the viewable headers
				this.grid.RowsCount = this.grid.FixedRows;
				if (this.m_ListDefinition == null || this.m_ListDefinition.View == null)
					return;

				// Add existing columns
				this.grid.RowsCount += this.m_ListDefinition.View.Columns.Count;
				// Row index of the main cells whose content fills the contents column.
				int mainIndex = this.m_ListDefinition.View.GetPositionRowIndex();
				int row = 1;
				for (int i = 0; i < this.m_ListDefinition.View.Columns.Count; i++)
					AddColumnToGrid(row++, i, mainIndex);

				// Add last row
				this.grid.RowsCount += 1;
				// Column index -1 produces the empty "+" row.
				AddColumnToGrid(row++, -1, mainIndex);

				// Visibility
				if (this.checkBoxGroup.Checked)
					grid.Columns[5].Visible = true;
				else
					grid.Columns[5].Visible = false;

				// dpi_scale
				if (GalriVia.SharedResources.dpi_scale != 1) {
					// Newly created data rows start at the default height, so they are rescaled on
					// every rebuild.
					for (int i = this.grid.FixedRows; i < this.grid.Rows.Count; i++)
						this.grid.Rows[i].Height = (int)(this.grid.Rows[i].Height * GalriVia.SharedResources.dpi_scale);
				}

			}
			catch (Exception ex) {
				// Failed to update grid
			}
		}

		/// <summary>
		/// For columnIndex -1, IsValidIndex fails and column stays null, giving empty text,
		/// unchecked boxes and an empty function cell; otherwise the header shows the row number,
		/// so row 2 shows "2".
		/// </summary>
		private void AddColumnToGrid(int row, int columnIndex, int mainRowIndex) {
			try {
				// ID
				SourceGrid.Cells.Cell header = new RowHeader(columnIndex==-1?"+":row.ToString());
				// No right-click allowed
				header.AddController(new SourceGrid.Cells.Controllers.RowSelector());  // Option to drag and drop rows http://www.devage.com/forums/1/4/3/1/1/5/3/t/row-header/reply#f3fccd10-ec94-4f16-aa48-e9dc74d03471

				// Data grabbing
				FlexListColumnProperties column = null;
				if (this.m_ListDefinition.View.Columns.IsValidIndex(columnIndex))
					column = (FlexListColumnProperties)this.m_ListDefinition.View.Columns[columnIndex];

				// Create cells from column properties
				this.grid[row, 0] = header;
				this.grid[row, 1] = CreateColumnID(column);
				this.grid[row, 2] = CreateContents(columnIndex, mainRowIndex);
				this.grid[row, 3] = new SourceGrid.Cells.CheckBox("", column != null && column.Visible);
				this.grid[row, 4] = new SourceGrid.Cells.CheckBox("", column != null && column.Combine);
				// Stores the display string, for example "min" becomes "~GroupFunctionMin".
				this.grid[row, 5] = new SourceGrid.Cells.Cell(column == null ? "" : this.GroupFunctionValueToIndex(column.GroupFunction), this.cellEditorComboGroupFunction);
				this.grid[row, 5].View = SourceGrid.Cells.Views.ComboBox.Default;
			}
			catch (Exception ex) {
				// Failed to add column
			}
		}

		/// <summary>
		/// Editable heading cell, empty for the "+" row; its DisplayHandler.CellController view is
		/// what the grid controller refreshes after edits.
		/// </summary>
		private SourceGrid.Cells.ICell CreateColumnID(FlexListColumnProperties column) {
			string colId = (column == null) ? "" : column.Heading;
			var cell = new SourceGrid.Cells.Cell(colId, this.cellEditorString);
			cell.View = new DisplayHandler.CellController(cell);
			return cell;
		}

		/// <summary>
		/// Empty when the position is invalid, as for the "+" row or a negative main row index;
		/// content that is not a string becomes null through "as".
		/// </summary>
		private SourceGrid.Cells.ICell CreateContents(int columnIndex, int mainRowIndex) {
			string content = "";
			if (this.m_ListDefinition.View.IsValidPosition(mainRowIndex, columnIndex))
				content = this.m_ListDefinition.View.GetMainCell(mainRowIndex, columnIndex).Content as string;
			var cell = new SourceGrid.Cells.Cell(content, this.cellEditorStringReadonly);
			cell.View = new DisplayHandler.CellController(cell);
			return cell;
		}

		/// <summary>
		/// Row r maps to column r-1, so the header row and the trailing "+" row are rejected; with
		/// 3 columns, row 4 gives index 3 and returns without writing. A copy taken before writing
		/// decides whether to raise ColumnsChanged.
		/// </summary>
		public void UpdateColumnWithGridData(int row) {
			try {
				if (row < 0 || row >= this.grid.RowsCount)
					return;

                // Grid data from cells
                int columnIndex = row - 1;
                if (columnIndex < 0 || columnIndex >= this.m_ListDefinition.View.Columns.Count)
                    return;
                FlexListColumnProperties column = (FlexListColumnProperties)this.m_ListDefinition.View.Columns[columnIndex];
				var bak = column.CreateCopy();
                SourceGrid.Cells.ICellVirtual[] cells = this.grid.GetCellsAtRow(row);

				// Cells are read by position: 1 heading, 3 visible, 4 combine and 5 function; the
				// display string in cell 5 is turned back into the stored value.
				if (cells.Length > 1 && cells[1] != null) {
					column.Heading = (string)((SourceGrid.Cells.Cell)cells[1]).Value;
				}
				if (cells.Length > 3 && cells[3] != null) {
					column.Visible = (bool)((SourceGrid.Cells.Cell)cells[3]).Value;
				}
				if (cells.Length > 4 && cells[4] != null) {
					column.Combine = (bool)((SourceGrid.Cells.Cell)cells[4]).Value;
				}
				if (cells.Length > 5 && cells[5] != null) {
					column.GroupFunction = this.GroupFunctionIndexToValue((string)((SourceGrid.Cells.Cell)cells[5]).Value);
				}

				// Write above to datmodel
				string oldContent = null;
				string calcContent = null;
				int mainRowIndex = this.m_ListDefinition.View.GetPositionRowIndex();
				// The main cell is written only when a main row exists; it receives the contents
				// cell's value, or null when that cell is missing.
				if (mainRowIndex >= 0) {
					var mainCell = this.m_ListDefinition.View.GetMainCell(mainRowIndex, columnIndex);
					oldContent = mainCell.Content as string;
					if (cells.Length > 2 && cells[2] != null) {
						calcContent = (string)((SourceGrid.Cells.Cell)cells[2]).Value;
					}

					// Write ONLY calculation
					mainCell.Content = calcContent;
				}

				// Event
				if (!column.IsEqualTo(bak) || (!string.Equals(oldContent, calcContent))) {
					OnColumnsChanged();
				}	
			}
			catch (Exception ex) {
				// Inability to update column should not disturb the user
			}
		}
 
		// From main row to grid
		protected override void OnLoad(EventArgs e) {
			// Set before UpdateView, so the grid is built now from whatever definition was
			// assigned earlier.
			this.m_Initialized = true;
			this.UpdateView();
			base.OnLoad(e);
		}
		#endregion

		#region Events
		// Spreadsheet has been replaced so update grid
		void m_ListDefinition_ObjectSelectionChanged(object sender, EventArgs e) {
			try {
				// Ignored while UpdateView is updating the controls.
				if (this.m_SkipEventProcessing)
					return;
				this.UpdateView();
			}
			catch (Exception ex) {
				// No further handling
			}
			this.UpdateView();
		}

		/// <summary>
		/// When grouping is switched on, columns without a function get "group", so every row's
		/// function cell maps to a real value; UpdateView then shows the function column.
		/// </summary>
		private void checkBoxGroup_CheckedChanged(object sender, EventArgs e) {
			try {
				if (this.m_SkipEventProcessing)
					return;

				if (this.m_ListDefinition != null) {
					this.m_ListDefinition.GroupResult = this.checkBoxGroup.Checked;
					if (this.m_ListDefinition.GroupResult) {
						foreach (FlexListColumnProperties c in this.m_ListDefinition.View.Columns) {
							if (string.IsNullOrEmpty(c.GroupFunction))
								c.GroupFunction = groupFunctionValues[0];
						}
					}
					this.UpdateView();
				}
			}
			catch (Exception ex) {
				// Inability to check box should not disturb the user
			}
		}

		/// <summary>
		/// Checking calls EnableSort, while unchecking only clears SortResult; the UpdateView that
		/// follows sets the checkbox and the sort button from whatever SortResult then holds.
		/// </summary>
		private void checkBoxSortResult_CheckedChanged(object sender, EventArgs e) {
			try {
				if (this.m_SkipEventProcessing)
					return;

				if (this.m_ListDefinition != null) {
					if (this.checkBoxSortResult.Checked)
						this.m_ListDefinition.EnableSort();
					else
						this.m_ListDefinition.SortResult = false;

					this.UpdateView();
				}
			}
			catch (Exception ex) {
				// Inability to check box should not disturb the user
			}
		}

		private void buttonSorting_Click(object sender, EventArgs e) {
			try {
				if (this.m_ListDefinition == null || this.m_ListDefinition.View == null)
					return;

				// Groupable definitions get the simple dialog on the View; other definitions get
				// the multi-level dialog with the definition and the selected object.
				if (this.m_ListDefinition.IsGroupable) {
					using (FlexListSortingSimpleDialog sortingDialog = new FlexListSortingSimpleDialog(this.m_ListDefinition.View)) {
						sortingDialog.ShowDialog();
					}
				}
				else {
					using (FlexListSortingMultiLevelDialog sortingDialog = new FlexListSortingMultiLevelDialog(this.m_ListDefinition, this.m_SelectedObject)) {
						sortingDialog.ShowDialog();
					}
				}
			}
			catch (Exception ex) {
				// Failed to open dialog
			}
		}

		// Add new column
		private void flexListPropertiesListView_MouseDoubleClick(object sender, MouseEventArgs e) {
			// Each selected item whose Tag is a FlexListProperty is appended as a column using its
			// display name and name; other items are skipped, and ColumnsChanged is raised once
			// after the loop.
			try {
				if (this.flexListPropertiesListView.SelectedItems == null)
					return;

				if (this.m_ListDefinition == null || this.m_ListDefinition.View == null)
					return;

				foreach (ListViewItem item in this.flexListPropertiesListView.SelectedItems) {
					FlexListProperty newColumn = item.Tag as FlexListProperty;
					if (newColumn != null) {
						// Create new column and add it at the end
						this.m_ListDefinition.View.AddNewPropertyColumn(newColumn.DisplayName, newColumn.Name);
					}
				}
				OnColumnsChanged();
				this.UpdateView();
			}
			catch (Exception ex) {
				// No further handling
			}
		}

		/// <summary>
		/// Rows map to column row-1, and the header row is rejected here; keeping the "+" row away
		/// from this method is left to the OnKeyDown caller.
		/// </summary>
		public void DeleteColumn(int row) {
			try {
				if (this.m_ListDefinition == null || this.m_ListDefinition.View == null)
					return;
				if (row < this.grid.FixedRows || row >= this.grid.RowsCount)
					return;
				// Grid data from cells
				int columnIndex = row - 1;
				this.m_ListDefinition.View.Columns.RemoveAt(columnIndex);
				OnColumnsChanged();
				this.UpdateView();
			}
			catch (Exception ex) {
				// Inability to delete column should not disturb the user
			}
		}

		/// <summary>
		/// Returns the display string for a stored value, using an ordinal, case-sensitive match;
		/// "max" gives "~GroupFunctionMax", while null, empty or an unknown value such as "Sum"
		/// gives "~GroupFunctionGroup".
		/// </summary>
		private string GroupFunctionValueToIndex(string groupFunction) {
			if (string.IsNullOrEmpty(groupFunction))
				return groupFunctionDisplayStrings[0];
			for (int i = 0; i < this.groupFunctionValues.Length; i++) {
				if (string.Equals(groupFunction, groupFunctionValues[i], StringComparison.Ordinal))
					return groupFunctionDisplayStrings[i];
			}
			return groupFunctionDisplayStrings[0];
		}
		/// <summary>
		/// Reverse mapping; an empty or unknown display string gives "group".
		/// </summary>
		private string GroupFunctionIndexToValue(string groupFunctionDisplayString) {
			if (string.IsNullOrEmpty(groupFunctionDisplayString))
				return groupFunctionValues[0];
			for (int i = 0; i < this.groupFunctionValues.Length; i++) {
				if (string.Equals(groupFunctionDisplayString, groupFunctionDisplayStrings[i], StringComparison.Ordinal))
					return groupFunctionValues[i];
			}
			return groupFunctionValues[0];
		}

		#endregion

	}

	#region Edit rows events
	/// <summary>
	/// A single instance attached to the whole grid, routing cell edits and the Delete key back to
	/// the owning control.
	/// </summary>
	internal class ColumnSelectionGridController : SourceGrid.Cells.Controllers.ControllerBase {
		private readonly ColumnSelectionControl m_ParentControl;
		public ColumnSelectionGridController(ColumnSelectionControl parentControl) {
			this.m_ParentControl = parentControl;
		}

		/// <summary>
		/// The cell's translated display is refreshed before the row is written back to the
		/// definition.
		/// </summary>
		public override void OnValueChanged(SourceGrid.CellContext sender, EventArgs e) {
			base.OnValueChanged(sender, e);
			try {
				SourceGrid.Cells.Cell cell = sender.Cell as SourceGrid.Cells.Cell;
				if (cell != null) {
					var fltv = cell.View as DisplayHandler.CellController;
					if (fltv != null)
						fltv.SetDisplay();
				}

				int row = sender.Position.Row;
				this.m_ParentControl.UpdateColumnWithGridData(row);
			}
			catch (Exception ex) {
				// Value changed should not disturb the user
			}
		}

		public override void OnKeyDown(SourceGrid.CellContext sender, KeyEventArgs e) {
			base.OnKeyDown(sender, e);
			try {
				// Every row except the last ("+") row is passed on; the header row reaches
				// DeleteColumn, which rejects it.
				if (e.KeyCode == Keys.Delete && (sender.Position.Row != (sender.Grid.Rows.Count-1))) {
					this.m_ParentControl.DeleteColumn(sender.Position.Row);
				}
			}
			catch (Exception ex) {
				// OnKeyDown should not disturb the user
			}
		}
	}
	#endregion
}
