/*
 * A UserControl that shows the filter of a FlexListObjectSelection as grid rows and writes the
 * user's edits back as a new filter. Each criterion gets one row, followed by a trailing "+" row
 * for entering another. UpdateView rebuilds the grid from ObjectSelection.Filter and refreshes the
 * read-only filter-logic text box. UpdateFilter, called by FilterCriteriaGridController after
 * edits and deletions, reads every data row back into criteria and assigns them to
 * ObjectSelection.Filter. The m_Updating flag stops UpdateFilter while UpdateView is rebuilding,
 * so cell changes made by the rebuild are not written back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using ValdeVan.EvviVan.FlexList.Base;

namespace ValdeVan.EvviVan.FlexList.Controls
{
    public partial class FilterCriteriaControl : UserControl
    {
        /// <summary>
        /// Column layout: 0 row header, 1 property, 2 display name, 3 and 4 first operator and
        /// value, 5 and 6 second operator and value, 7 comparison method, 8 quick-filter checkbox.
        /// GetCriteriaFromGrid reads cells by these indices.
        /// </summary>
        private const int ColumnCount = 9;

        /// <summary>
        /// The selection whose filter is edited. The control is subscribed to its PropertyChanged
        /// event only while this field holds it.
        /// </summary>
        private FlexListObjectSelection m_ObjectSelection;
        private IFlexListObject m_FlexListObject;
        /// <summary>
        /// True while UpdateView runs. UpdateFilter returns early while it is set.
        /// </summary>
        private bool m_Updating = false;

        /// <summary>
        /// Editors shared by every row. They are created once in CreateCellEditors and reused by
        /// AddCriteriaToGrid.
        /// </summary>
        private SourceGrid.Cells.Editors.EditorBase m_TextEditor;
        private SourceGrid.Cells.Editors.ComboBox m_OperatorEditor;
        private SourceGrid.Cells.Editors.ComboBox m_ComparisonEditor;

        public FlexListObjectSelection ObjectSelection
        {
            get
            {
                return m_ObjectSelection;
            }
            set
            {
                // Only a different instance causes work. The PropertyChanged subscription moves
                // from the old selection to the new one, so a replaced selection no longer
                // triggers rebuilds. A null value leaves only the header row after UpdateView.
                if (m_ObjectSelection != value)
                {
                    if (m_ObjectSelection != null)
                        m_ObjectSelection.PropertyChanged -= ObjectSelection_PropertyChanged;
                    m_ObjectSelection = value;
                    if (value != null)
                        m_ObjectSelection.PropertyChanged += ObjectSelection_PropertyChanged;
                    UpdateView();
                }
            }
        }

        public IFlexListObject FlexListObject
        {
            get
            {
                return m_FlexListObject;
            }
            set
            {
                // Used by CreatePropertyCell to collect property names. Every assignment rebuilds
                // the view, even when the value is unchanged.
                m_FlexListObject = value;
                UpdateView();
            }
        }

        public FilterCriteriaControl()
        {
            // The designer controls must exist before they are translated and before
            // InitializeGrid configures the grid.
            InitializeComponent();
            GalriVia.SharedResources.TranslateControls(this);
            InitializeGrid();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
                // Assigning null through the property unsubscribes from the selection's
                // PropertyChanged event.
                ObjectSelection = null;
            }
            base.Dispose(disposing);
        }


        private void InitializeGrid()
        {
            try
            {
                // Starts with only the header row, which is fixed. Column 0 is fixed as well and
                // holds the row numbers.
                grid.RowsCount = 1;
                grid.ColumnsCount = ColumnCount;
                grid.FixedRows = 1;
                grid.FixedColumns = 1;
                grid.EnableSort = false;
                grid[0, 0] = CreateColumnHeader("~ColumnHeaderID");
                grid[0, 1] = CreateColumnHeader("~ColumnHeaderProperty");
                grid[0, 2] = CreateColumnHeader("~ColumnHeaderDisplayName");
                grid[0, 3] = CreateColumnHeader("~ColumnHeader1Operator");
                grid[0, 4] = CreateColumnHeader("~ColumnHeader1Value");
                grid[0, 5] = CreateColumnHeader("~ColumnHeader2Operator");
                grid[0, 6] = CreateColumnHeader("~ColumnHeader2Value");
                grid[0, 7] = CreateColumnHeader("~ColumnHeaderComparisonMethod");
                grid[0, 8] = CreateColumnHeader("~ColumnHeaderQuickFilter");
                CreateCellEditors();
                // Columns are first sized to their header text, then four columns get fixed
                // widths.
                grid.AutoSizeCells();
                grid.Columns[1].Width = 180;
                grid.Columns[2].Width = 120;
                grid.Columns[4].Width = 90;
                grid.Columns[6].Width = 90;
                // Scales the widths and header height. For example, a scale of 1.25 turns width
                // 180 into 225. Data rows are scaled in UpdateGrid because they are recreated on
                // every rebuild.
                if (GalriVia.SharedResources.dpi_scale != 1)
                {
                    for (int i = 0; i < grid.Columns.Count; i++)
                    {
                        grid.Columns[i].Width = (int)(grid.Columns[i].Width * GalriVia.SharedResources.dpi_scale);
                    }

                    for (int i = 0; i < grid.FixedRows; i++)
                    {
                        grid.Rows[i].Height = (int)(grid.Rows[i].Height * GalriVia.SharedResources.dpi_scale);
                    }
                }

                // Added to the grid as a whole, so value changes and key presses from every cell
                // reach FilterCriteriaGridController.
                grid.Controller.AddController(new FilterCriteriaGridController(this));
                ConfigureSelection();
            }
            catch (Exception)
            {
            }
        }

        private SourceGrid.Cells.ColumnHeader CreateColumnHeader(string text, int colSpan = 1)
        {
            return new SourceGrid.Cells.ColumnHeader(GalriVia.SharedResources.TransProg(text)) { ColumnSpan = colSpan };
        }

        private void CreateCellEditors()
        {
            try
            {
                // Shared by the value and display-name cells. Displayed text passes through
                // DisplayHandler.DisplayTranslatedValue.
                m_TextEditor = SourceGrid.Cells.Editors.Factory.Create(typeof(string));
                m_TextEditor.ConvertingValueToDisplayString += DisplayHandler.DisplayTranslatedValue;
                // The list holds the XmlOperator form of every Operators value.
                // GetCriteriaFromGrid maps that text back with LocalOperator.
                List<string> opList = new List<string>();
                foreach (FlexListFilterCriterion.Operators op in Enum.GetValues(typeof(FlexListFilterCriterion.Operators)))
                {
                    opList.Add(FlexListFilterCriterion.XmlOperator(op));
                }
                m_OperatorEditor = new SourceGrid.Cells.Editors.ComboBox(typeof(string), opList.ToArray(), true);
                m_OperatorEditor.EditableMode = (SourceGrid.EditableMode.SingleClick | SourceGrid.EditableMode.AnyKey);
                // DropDownList limits the operator cell to the listed entries.
                m_OperatorEditor.Control.DropDownStyle = ComboBoxStyle.DropDownList;
                List<string> compList = new List<string>();
                // Natural becomes an empty entry, the other methods become keys that
                // ParseComparisonMethod maps back.
                foreach (StringComparisonType comparison in Enum.GetValues(typeof(StringComparisonType)))
                {
                    compList.Add(GetComparisonMethodText(comparison));
                }
                m_ComparisonEditor = new SourceGrid.Cells.Editors.ComboBox(typeof(string), compList.ToArray(), true);
                m_ComparisonEditor.EditableMode = (SourceGrid.EditableMode.SingleClick | SourceGrid.EditableMode.AnyKey);
                m_ComparisonEditor.Control.DropDownStyle = ComboBoxStyle.DropDownList;
                m_ComparisonEditor.Control.FormattingEnabled = true;
                m_ComparisonEditor.ConvertingValueToDisplayString += DisplayHandler.DisplayTranslatedValue;
            }
            catch (Exception)
            {
            }
        }

        private void ConfigureSelection()
        {
            // Only one selection at a time, and a zero border width hides the selection frame.
            grid.Selection.EnableMultSelection = false;
            SourceGrid.Selection.SelectionBase selection = grid.Selection as SourceGrid.Selection.SelectionBase;
            if (selection != null)
                selection.Border = selection.Border.SetWidth(0);
        }

        public void UpdateView()
        {
            if (IsDisposed)
                return;
            try
            {
                m_Updating = true;
                // UpdateGrid recreates every row, so the active cell is remembered here and
                // refocused afterwards.
                SourceGrid.Position pos = grid.Selection.ActivePosition;
                UpdateGrid();
                UpdateFilterLogic();
                if (pos != SourceGrid.Position.Empty)
                    grid.Selection.Focus(pos, true);
            }
            catch (Exception)
            {
            }
            // Cleared outside the try, so later edits reach UpdateFilter again whether or not the
            // rebuild completed.
            m_Updating = false;
        }

        private void UpdateGrid()
        {
            try
            {
                // Cutting back to the fixed rows drops every data row. With no selection the grid
                // stays header-only, without a "+" row.
                grid.RowsCount = grid.FixedRows;
                if (ObjectSelection == null)
                    return;
                int row = 1;
                IFlexListFilterCriteria filter = ObjectSelection.Filter;
                if (filter != null)
                {
                    // Rows are allocated first, then filled from row 1. For example, with two
                    // criteria RowsCount goes from 1 to 3, rows 1 and 2 are filled, and
                    // AddNewLastRow makes row 3 the "+" row.
                    List<FlexListFilterCriterion> criteria = new List<FlexListFilterCriterion>(filter);
                    grid.RowsCount += criteria.Count;
                    for (int i = 0; i < criteria.Count; i++)
                        AddCriteriaToGrid(row++, criteria[i]);
                }
                AddNewLastRow();
                // The placeholder row gets 2 extra pixels. The scaling below multiplies the
                // current height, so the extra pixels are scaled too.
                grid.Rows[grid.RowsCount - 1].Height += 2;
                if (GalriVia.SharedResources.dpi_scale != 1)
                {
                    for (int i = grid.FixedRows; i < grid.Rows.Count; i++)
                    {
                        grid.Rows[i].Height = (int)(grid.Rows[i].Height * GalriVia.SharedResources.dpi_scale);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// A null criterion produces the placeholder row: a "+" header, empty cells and an
        /// unchecked box. Otherwise the header shows the row number.
        /// </summary>
        private void AddCriteriaToGrid(int row, FlexListFilterCriterion criterion)
        {
            try
            {
                SourceGrid.Cells.Cell idCell = new SourceGrid.Cells.RowHeader(criterion == null ? "+" : row.ToString());
                // RowSelector lets a click on the header select the whole row.
                idCell.AddController(new SourceGrid.Cells.Controllers.RowSelector());
                grid[row, 0] = idCell;
                grid[row, 1] = CreatePropertyCell(criterion);
                grid[row, 2] = CreateDisplayNameCell(criterion);
                grid[row, 3] = new SourceGrid.Cells.Cell(criterion == null ? "" : FlexListFilterCriterion.XmlOperator(criterion.Operator1), m_OperatorEditor);
                grid[row, 4] = new SourceGrid.Cells.Cell(criterion == null ? "" : criterion.Value1, m_TextEditor);
                grid[row, 5] = new SourceGrid.Cells.Cell(criterion == null ? "" : FlexListFilterCriterion.XmlOperator(criterion.Operator2), m_OperatorEditor);
                grid[row, 6] = new SourceGrid.Cells.Cell(criterion == null ? "" : criterion.Value2, m_TextEditor);
                grid[row, 7] = new SourceGrid.Cells.Cell(criterion == null ? "" : GetComparisonMethodText(criterion.DataType), m_ComparisonEditor);
                grid[row, 8] = new SourceGrid.Cells.CheckBox("", criterion != null && criterion.FastChangeable);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Each row gets its own combo editor listing the property names of the object class
        /// matching ObjectSelection.ObjectClass, compared case-insensitively. The names are
        /// collected from the selection and FlexListObject. If collection fails or no class
        /// matches, the list is empty but the cell keeps the criterion's property name.
        /// </summary>
        private SourceGrid.Cells.Cell CreatePropertyCell(FlexListFilterCriterion criterion)
        {
            string propertyName = criterion == null ? "" : criterion.Property;
            FlexListPropertiesCollection properties = null;
            FlexListObjectSelectionCollection selections = new FlexListObjectSelectionCollection();
            selections.Add(ObjectSelection);
            FlexListPropertiesCollector collector = new FlexListPropertiesCollector();
            if (collector.Collect(selections, FlexListObject))
            {
                foreach (FlexListObjectClass ocl in collector.ObjectClassProperties.Keys)
                {
                    // The first class whose name matches is used.
                    if (string.Equals(ObjectSelection.ObjectClass, ocl.Name, StringComparison.OrdinalIgnoreCase))
                    {
                        properties = collector.ObjectClassProperties[ocl];
                        break;
                    }
                }
            }
            List<string> propertyNames = new List<string>();
            if (properties != null)
            {
                foreach (FlexListProperty prop in properties)
                {
                    propertyNames.Add(prop.Name);
                }
            }
            SourceGrid.Cells.Editors.ComboBox editor = new SourceGrid.Cells.Editors.ComboBox(typeof(string), propertyNames.ToArray(), false);
            editor.EditableMode = (SourceGrid.EditableMode.SingleClick | SourceGrid.EditableMode.AnyKey);
            SourceGrid.Cells.Cell result = new SourceGrid.Cells.Cell(propertyName, editor);
            result.View = SourceGrid.Cells.Views.ComboBox.Default;
            return result;
        }

        /// <summary>
        /// Uses the shared text editor, with a view built by DisplayHandler.CellController.
        /// </summary>
        private SourceGrid.Cells.ICell CreateDisplayNameCell(FlexListFilterCriterion criterion)
        {
            string displayName = criterion == null ? "" : criterion.DisplayName;
            SourceGrid.Cells.Cell cell = new SourceGrid.Cells.Cell(displayName, m_TextEditor);
            cell.View = new DisplayHandler.CellController(cell);
            return cell;
        }

        private void UpdateFilterLogic()
        {
            try
            {
                // The counter starts at 1 and is passed by reference to GetWildCardFilter. Without
                // a filter, the text box is cleared.
                if (ObjectSelection != null && ObjectSelection.Filter != null)
                {
                    int index = 1;
                    txtFilterLogic.Text = ObjectSelection.Filter.GetWildCardFilter(ref index);
                }
                else
                    txtFilterLogic.Text = null;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reads every row between the header and the trailing placeholder, because the loop stops
        /// at RowsCount - 1. One criterion is used directly, two or more are wrapped in an AND
        /// group, and none gives a null filter. For example, criteria in rows 1 to 3 with "+" in
        /// row 4 become an AND group of three.
        /// </summary>
        public void UpdateFilter()
        {
            // Skipped during UpdateView, so the rebuild does not overwrite the filter it is
            // displaying.
            if (m_Updating)
                return;
            try
            {
                List<IFlexListFilterCriteria> criteria = new List<IFlexListFilterCriteria>();
                for (int row = grid.FixedRows; row < grid.RowsCount - 1; row++)
                {
                    FlexListFilterCriterion criterion = GetCriteriaFromGrid(row);
                    if (criterion != null)
                        criteria.Add(criterion);
                }
                IFlexListFilterCriteria filter = null;
                if (criteria.Count == 1)
                    filter = criteria[0];
                else if (criteria.Count > 1)
                {
                    FlexListFilterCriteriaGroupAND newFilter = new FlexListFilterCriteriaGroupAND();
                    newFilter.Criteria.AddRange(criteria);
                    filter = newFilter;
                }
                // Without a selection, the collected criteria are discarded.
                if (m_ObjectSelection != null)
                    m_ObjectSelection.Filter = filter;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Each column is read only if the row has that cell. Text cells are cast to string,
        /// operators are converted with LocalOperator, the comparison text goes through
        /// ParseComparisonMethod and the checkbox value is cast to bool. Any failed cast or
        /// conversion returns null, and UpdateFilter then leaves that row out.
        /// </summary>
        private FlexListFilterCriterion GetCriteriaFromGrid(int row)
        {
            try
            {
                SourceGrid.Cells.ICellVirtual[] cells = grid.GetCellsAtRow(row);
                FlexListFilterCriterion criterion = new FlexListFilterCriterion();
                if (cells.Length > 1 && cells[1] != null)
                    criterion.Property = (string)((SourceGrid.Cells.Cell)cells[1]).Value;
                if (cells.Length > 2 && cells[2] != null)
                    criterion.DisplayName = (string)((SourceGrid.Cells.Cell)cells[2]).Value;
                if (cells.Length > 3 && cells[3] != null)
                    criterion.Operator1 = FlexListFilterCriterion.LocalOperator((string)((SourceGrid.Cells.Cell)cells[3]).Value);
                if (cells.Length > 4 && cells[4] != null)
                    criterion.Value1 = (string)((SourceGrid.Cells.Cell)cells[4]).Value;
                if (cells.Length > 5 && cells[5] != null)
                    criterion.Operator2 = FlexListFilterCriterion.LocalOperator((string)((SourceGrid.Cells.Cell)cells[5]).Value);
                if (cells.Length > 6 && cells[6] != null)
                    criterion.Value2 = (string)((SourceGrid.Cells.Cell)cells[6]).Value;
                if (cells.Length > 7 && cells[7] != null)
                    criterion.DataType = ParseComparisonMethod((string)((SourceGrid.Cells.Cell)cells[7]).Value);
                if (cells.Length > 8 && cells[8] != null)
                    criterion.FastChangeable = (bool)((SourceGrid.Cells.Cell)cells[8]).Value;
                return criterion;
            }
            catch (Exception)
            {
            }
            return null;
        }

        private void ObjectSelection_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateView();
        }

        /// <summary>
        /// The order matters. NumberLastRow targets RowsCount - 1, so it must run before a row is
        /// added. Appending the new placeholder before UpdateFilter lets that loop, which stops
        /// before the last row, include the row just converted.
        /// </summary>
        internal void ConvertLastRowToCriterionAndAddNewLastRow()
        {
            try
            {
                NumberLastRow();
                AddNewLastRow();
                UpdateFilter();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// For example, with RowsCount 4 the header of row 3 changes from "+" to "3", matching the
        /// numbering used by AddCriteriaToGrid.
        /// </summary>
        private void NumberLastRow()
        {
            SourceGrid.CellContext idCell = new SourceGrid.CellContext(grid, new SourceGrid.Position(grid.RowsCount - 1, 0));
            idCell.Value = (grid.RowsCount - 1).ToString();
        }

        /// <summary>
        /// Grows the grid by one row and fills it as the "+" placeholder.
        /// </summary>
        private void AddNewLastRow()
        {
            grid.RowsCount++;
            AddCriteriaToGrid(grid.RowsCount - 1, null);
        }

        /// <summary>
        /// Natural and any unlisted value give an empty cell. The other two give keys that
        /// ParseComparisonMethod maps back.
        /// </summary>
        private string GetComparisonMethodText(StringComparisonType method)
        {
            switch (method)
            {
                case StringComparisonType.Natural: return "";
                case StringComparisonType.String: return "~ModeAlphabetic";
                case StringComparisonType.Decimal: return "~ModeNumber";
                default: return "";
            }
        }

        /// <summary>
        /// Null, empty or unrecognised text gives Natural. The comparison is exact and ordinal, so
        /// it only recognises the untranslated keys stored in the cell.
        /// </summary>
        private StringComparisonType ParseComparisonMethod(string text)
        {
            if (string.IsNullOrEmpty(text))
                return StringComparisonType.Natural;
            if (string.Equals(text, "~ModeAlphabetic", StringComparison.Ordinal))
                return StringComparisonType.String;
            if (string.Equals(text, "~ModeNumber", StringComparison.Ordinal))
                return StringComparisonType.Decimal;
            return StringComparisonType.Natural;
        }
    }
}
