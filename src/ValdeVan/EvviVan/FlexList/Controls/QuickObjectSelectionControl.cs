/*
 * Shows a list definition's quick-filter criteria as editable grid rows and lets the user choose
 * which circuits to include: all, the current one, or those checked in a project tree. Assigning
 * any public property calls UpdateView, which does nothing until OnLoad has set m_AppearLoaded.
 * UpdateView rebuilds the grid from ListDefinition.ObjectSelection for ListObject, then syncs the
 * radio buttons and tree checks from m_CircuitSelection and m_SelectedCircuitIDs. Each value cell
 * carries a FilterCriterionGridController that writes edits straight back into its criterion. User
 * changes to the radio buttons or tree update the stored state and raise SelectedCircuitsChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValdeVan.EvviVan.FlexList.Base;
using GalriVia;


namespace ValdeVan.EvviVan.FlexList.Controls
{
	public class QuickObjectSelectionControl : UserControl
	{

		#region Private variables

		/// <summary>
		/// Stays false until OnLoad, so property assignments made before the control is shown skip
		/// UpdateView's grid and tree rebuild.
		/// </summary>
		private bool m_AppearLoaded = false;
		private FlexListDefinition m_ListDefinition = null;
		private IFlexListObject m_ListObject = null;
		private CircuitSelectionType m_CircuitSelection = CircuitSelectionType.AllCircuits;
		/// <summary>
		/// Null until first assigned; readers either treat null as empty or create an empty list on
		/// demand.
		/// </summary>
		private List<Int64> m_SelectedCircuitIDs = null;
		/// <summary>
		/// True while UpdateView runs, so tree checks set during the rebuild are not recorded as
		/// user selections.
		/// </summary>
		private bool m_UpdatingView = false;

		private SourceGrid.Cells.Editors.EditorBase m_LogicEditor;
		/// <summary>
		/// Built once and shared by every row's operator-2 cell; its list holds one text per
		/// operator enum value.
		/// </summary>
		private SourceGrid.Cells.Editors.ComboBox m_LogicComboBoxEditor;

		#endregion Private variables


		#region Designer variables

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelMain;
		private System.Windows.Forms.GroupBox groupBoxIncludedCircuits;
		private System.Windows.Forms.RadioButton radioButtonSelectedFiles;
		private System.Windows.Forms.RadioButton radioButtonAllCircuits;
		private System.Windows.Forms.RadioButton radioButtonOnlyThisCircuit;
		private System.Windows.Forms.GroupBox groupBoxQuickFilter;
		private System.Windows.Forms.Panel panelCircuitSelection;
		private FTTreeView treeViewProjectExplorer;
		private System.Windows.Forms.Panel panelGrid;
		private SourceGrid.Grid grid;
		private System.Windows.Forms.ImageList imageListForProjectExplorer;

		#endregion Designer variables


		#region Properties

		public FlexListDefinition ListDefinition
		{
			get
			{
				return m_ListDefinition;
			}
			set
			{
				// Unsubscribes from the old definition before switching, so a replaced definition
				// no longer triggers refreshes here.
				if (m_ListDefinition != null) m_ListDefinition.ObjectSelectionChanged -= new EventHandler(m_ListDefinition_ObjectSelectionChanged);
				m_ListDefinition = value;
				if (value != null) m_ListDefinition.ObjectSelectionChanged += new EventHandler(m_ListDefinition_ObjectSelectionChanged);

				UpdateView();
			}
		}

		public IFlexListObject ListObject
		{
			get
			{
				return m_ListObject;
			}
			set
			{
				m_ListObject = value;
				UpdateView();
			}
		}

		public CircuitSelectionType CircuitSelection
		{
			get
			{
				return m_CircuitSelection;
			}
			set
			{
				m_CircuitSelection = value;
				UpdateView();
			}
		}

		/// <summary>
		/// Returns a fresh array, so callers cannot change the stored IDs through it.
		/// </summary>
		public Int64[] SelectedCircuits
		{
			get
			{
				if (m_SelectedCircuitIDs == null) return new Int64[0];
				return m_SelectedCircuitIDs.ToArray();
			}
			set
			{
				// Copies the caller's array into a new list; null is stored as an empty list
				// rather than null.
				if (value != null) m_SelectedCircuitIDs = new List<Int64>(value);
				else m_SelectedCircuitIDs = new List<Int64>();
				UpdateView();
			}
		}

		#endregion Properties


		#region Public enums

		public enum CircuitSelectionType
		{
			AllCircuits = 0,
			CurrentCircuit = 1,
			SelectedCircuits = 2
		}

		#endregion Public enums


		#region Events

		public event EventHandler SelectedCircuitsChanged;

		protected void OnSelectedCircuitsChanged()
		{
			// Copies the delegate to a local so a handler removed between the null test and the
			// call cannot cause a null call.
			EventHandler handler = SelectedCircuitsChanged;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		#endregion Events


		#region Development & Destructor

		public QuickObjectSelectionControl()
		{
			InitializeComponent();

			#region Translations

			GalriVia.SharedResources.TranslateControls(this);

			#endregion Translations

			// The radio handlers are attached only after the designer has checked the "all
			// circuits" button, so that initial state raises no change event.
			InitializeControls();
			m_CircuitSelection = CircuitSelectionType.AllCircuits;

			radioButtonOnlyThisCircuit.CheckedChanged += new EventHandler(CircuitSelectionChanged);
			radioButtonAllCircuits.CheckedChanged += new EventHandler(CircuitSelectionChanged);
			radioButtonSelectedFiles.CheckedChanged += new EventHandler(CircuitSelectionChanged);
		}

		protected override void Dispose(Boolean disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();

				// Going through the property detaches the ObjectSelectionChanged handler from the
				// definition.
				ListDefinition = null;
			}
			base.Dispose(disposing);
		}
		#endregion Development & Destructor


		#region Initialization & Appearance

		private void InitializeControls()
		{
			#region Initialize grid

			InitializeGrid();

			#endregion Initialize grid

			#region Initialize circuit selection

			treeViewProjectExplorer.SetImageList(imageListForProjectExplorer);
			treeViewProjectExplorer.CheckBoxes = true;

			#endregion Initialize circuit selection

		}

		#region Grid

		private void InitializeGrid()
		{
			try
			{
				#region Initial settings

				// Five columns: display name, operator 1, value 1, operator 2, value 2.
				grid.RowsCount = 1;
				grid.ColumnsCount = 5;
				grid.FixedColumns = 0;
				grid.EnableSort = false;
				grid.BackColor = DefaultBackColor;

				#endregion Initial settings

				#region Combo box editors for logic

				CreateCellEditors();

				#endregion Combo box editors for logic

				grid.AutoSizeCells();

				// Base widths are 150, 50, 90, 50, 90; columns 3 and 4 copy 1 and 2 so both
				// operator/value pairs line up.
				grid.Columns[0].Width = 150;
				grid.Columns[1].Width = 50;
				grid.Columns[2].Width = 90;
				grid.Columns[3].Width = grid.Columns[1].Width;
				grid.Columns[4].Width = grid.Columns[2].Width;

				#region Handle DPI scaling

				// With dpi_scale 1.5 the widths become 225, 75, 135, 75, 135; only the fixed
				// header rows are scaled here, data rows are scaled in UpdateGrid.
				if (GalriVia.SharedResources.dpi_scale != 1.0)
				{
					for (int col = 0; col < grid.Columns.Count; col++)
						grid.Columns[col].Width = (int)(grid.Columns[col].Width * GalriVia.SharedResources.dpi_scale);

					for (int row = 0; row < grid.FixedRows; row++)
						grid.Rows[row].Height = (int)(grid.Rows[row].Height * GalriVia.SharedResources.dpi_scale);
				}

				#endregion Handle DPI scaling

				AdjustGridSize();

				grid.Selection.EnableMultSelection = false;
			}
			catch (Exception)
			{
			}
		}

		private SourceGrid.Cells.ColumnHeader CreateHeaderCell(String text, int colSpan = 1)
		{
			return new SourceGrid.Cells.ColumnHeader(GalriVia.SharedResources.TransProg(text)) { ColumnSpan = colSpan };
		}

		private void CreateCellEditors()
		{
			try
			{
				#region Create operator list

				List<String> operatorList = new List<string>();
				// The list follows the enum's declaration order, with each value turned into its
				// text through XmlOperator.
				foreach (FlexListFilterCriterion.Operators v in Enum.GetValues(typeof(FlexListFilterCriterion.Operators)))
					operatorList.Add(FlexListFilterCriterion.XmlOperator(v));

				#endregion Create operator list

				m_LogicComboBoxEditor = new SourceGrid.Cells.Editors.ComboBox(typeof(String), operatorList.ToArray(), true);
				m_LogicComboBoxEditor.EditableMode = SourceGrid.EditableMode.SingleClick | SourceGrid.EditableMode.AnyKey | SourceGrid.EditableMode.Focus;
				// DropDownList makes the user pick one of the listed operators instead of typing
				// free text.
				m_LogicComboBoxEditor.Control.DropDownStyle = ComboBoxStyle.DropDownList;

				m_LogicEditor = SourceGrid.Cells.Editors.Factory.Create(typeof(String));
				m_LogicEditor.EditableMode = SourceGrid.EditableMode.SingleClick | SourceGrid.EditableMode.AnyKey | SourceGrid.EditableMode.Focus;
			}
			catch (Exception)
			{
			}
		}

		private void AdjustGridSize()
		{
			grid.Selection.EnableMultSelection = false;

			//remove selection border
			SourceGrid.Selection.SelectionBase selectionBase = grid.Selection as SourceGrid.Selection.SelectionBase;
			// Setting the border width to zero hides the selection frame around the active cell.
			if (selectionBase != null) selectionBase.Border = selectionBase.Border.SetWidth(0);
		}

		#endregion Grid

		#endregion Initialization & Appearance

		#region UI Update

		public void UpdateView()
		{
			// Before OnLoad, or after disposal, the call is ignored; OnLoad calls it once to catch
			// up.
			if (this.IsDisposed || !m_AppearLoaded) return;
			try
			{
				m_UpdatingView = true;

				// The active cell is remembered before the rows are rebuilt and focused again
				// afterwards, so the user keeps their place.
				SourceGrid.Position pos = grid.Selection.ActivePosition;
				UpdateGrid();
				if (pos != SourceGrid.Position.Empty) grid.Selection.Focus(pos, true);

				#region Refresh Selection

				UpdatePageSelection();

				#endregion Refresh Selection

			}
			catch (Exception)
			{
			}
			// Placed after the catch so the flag is cleared even when the refresh throws.
			m_UpdatingView = false;
		}

		private void UpdateGrid()
		{
			try
			{
				// Cuts the grid back to its fixed header rows before re-adding one row per result
				// item.
				grid.RowsCount = grid.FixedRows;

				if (ListDefinition == null) return;

				// Add quick filter criteria to grid
				foreach (FlexListObjectSelection selection in ListDefinition.ObjectSelection)
					foreach (FlexListObjectSelection.AbstractSelectionResultItem quickFilterInfo in selection.CreateAbstractSelectionResult(ListObject, null))
						AddCriteriaToGrid(quickFilterInfo);

				#region Handle DPI scaling

				// Scales only the data rows; their height already includes the 2 pixels from
				// AddCriteriaToGrid, e.g. (20 + 2) × 1.5 = 33.
				if (GalriVia.SharedResources.dpi_scale != 1.0)
				{
					for (int row = grid.FixedRows; row < grid.Rows.Count; row++)
						grid.Rows[row].Height = (int)(grid.Rows[row].Height * GalriVia.SharedResources.dpi_scale);
				}

				#endregion Handle DPI scaling
			}
			catch (Exception)
			{
			}
		}

		private void AddCriteriaToGrid(FlexListObjectSelection.AbstractSelectionResultItem quickFilterInfo)
		{
			try
			{
				// Items without a filter add no row.
				if (quickFilterInfo == null) return;
				if (quickFilterInfo.Filter == null) return;

				FlexListFilterCriterion criterion = quickFilterInfo.Filter;
				List<String> quickFilterValues;
				if (quickFilterInfo.ValueList != null) quickFilterValues = quickFilterInfo.ValueList;
				else quickFilterValues = new List<string>();

				grid.RowsCount += 1;
				int row = grid.RowsCount - 1;

				// One controller per row, attached to both value cells, so an edit in either one
				// writes the whole row back to the criterion.
				FilterCriterionGridController filterGridController = new FilterCriterionGridController(criterion);

				// Display name
				String displayName = "";
				// An empty display name leaves the row header blank instead of looking up a
				// translation.
				if (!String.IsNullOrEmpty(criterion.DisplayName)) displayName = GalriVia.SharedResources.TransProg(criterion.DisplayName, true);
				grid[row, 0] = new SourceGrid.Cells.RowHeader(displayName);
				grid[row, 0].AddController(SourceGrid.Cells.Controllers.Unselectable.Default);

				// Column 1: Logic
				grid[row, 1] = new SourceGrid.Cells.Cell(FlexListFilterCriterion.XmlOperator(criterion.Operator1));
				// Operator 1 has no editor and cannot be selected, so it is display-only.
				grid[row, 1].AddController(SourceGrid.Cells.Controllers.Unselectable.Default);

				// Column 2: Left operand
				SourceGrid.Cells.Editors.ComboBox attributeComboBoxEditor = new SourceGrid.Cells.Editors.ComboBox(typeof(String), quickFilterValues.ToArray(), false);
				attributeComboBoxEditor.EditableMode = SourceGrid.EditableMode.SingleClick | SourceGrid.EditableMode.AnyKey | SourceGrid.EditableMode.Focus;
				grid[row, 2] = new SourceGrid.Cells.Cell(criterion.Value1, attributeComboBoxEditor);
				grid[row, 2].AddController(filterGridController);
				grid[row, 2].View = SourceGrid.Cells.Views.ComboBox.Default;

				// Column 3: Logical operator & Column 4: Right operand (always attribute)
				if (criterion.Operator2 != FlexListFilterCriterion.Operators.Undefined)
				{
					grid[row, 3] = new SourceGrid.Cells.Cell(FlexListFilterCriterion.XmlOperator(criterion.Operator2), m_LogicComboBoxEditor);
					grid[row, 3].AddController(SourceGrid.Cells.Controllers.Unselectable.Default);

					grid[row, 4] = new SourceGrid.Cells.Cell(criterion.Value2, attributeComboBoxEditor);
					grid[row, 4].AddController(filterGridController);
				}

				grid.Rows[grid.RowsCount - 1].Height += 2;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Yields the FastChangeable criteria of a selection's own filter first, then those of each
		/// sub-selection, depth first.
		/// </summary>
		private IEnumerable<FlexListFilterCriterion> GetQuickSelectionCriteria(FlexListObjectSelection selection)
		{
			if (selection.Filter != null)
				foreach (FlexListFilterCriterion criterion in selection.Filter)
					if (criterion.FastChangeable)
						yield return criterion;

			foreach (FlexListObjectSelection subSelection in selection.SubSelections)
				foreach (FlexListFilterCriterion criterion in GetQuickSelectionCriteria(subSelection))
					yield return criterion;
		}
		#endregion UI Update

		#region Page Selection

		private void UpdatePageSelection()
		{
			// Radio buttons are synced before the tree is rebuilt.
			RefreshCircuitSelection();

			treeViewProjectExplorer.BeginUpdate();
			try
			{
				if (m_ListObject != null)
				{
					FTProject project = m_ListObject.WrappedObject as FTProject;
					if (project != null)
					{
						// The tree is built and its checks restored only when the wrapped object
						// is a project; otherwise it is left as it is.
						treeViewProjectExplorer.CreateTreeView(project);
						CheckAllTreeNodes(treeViewProjectExplorer.Nodes);
					}
					else if (m_CircuitSelection == CircuitSelectionType.CurrentCircuit)
					{
						// With no project and "current circuit" mode, the other two scopes are
						// disabled, leaving only this circuit selectable.
						radioButtonSelectedFiles.Enabled = false;
						radioButtonAllCircuits.Enabled = false;
					}
				}
			}
			catch (Exception)
			{
			}
			// Outside the try so the tree always leaves update mode, even after a caught error.
			treeViewProjectExplorer.EndUpdate();
		}

		private void RefreshCircuitSelection()
		{
			switch (m_CircuitSelection)
			{
				case CircuitSelectionType.AllCircuits:
					radioButtonAllCircuits.Checked = true;
					break;

				case CircuitSelectionType.CurrentCircuit:
					radioButtonOnlyThisCircuit.Checked = true;
					break;

				case CircuitSelectionType.SelectedCircuits:
					radioButtonSelectedFiles.Checked = true;
					break;
			}
		}

		/// <summary>
		/// Checks circuit nodes whose ID is stored and returns how many nodes in this collection
		/// ended up checked. A parent becomes checked only when all its children are counted, e.g.
		/// a folder with 3 circuits of which 2 are selected returns 2 and stays unchecked.
		/// </summary>
		private int CheckAllTreeNodes(TreeNodeCollection treeNodes)
		{
			if (treeNodes == null || treeNodes.Count == 0) return 0;
			// Checks are only ever set here, never cleared.
			if (m_SelectedCircuitIDs == null) m_SelectedCircuitIDs = new List<Int64>();

			int checkedCount = 0;
			foreach (TreeNode node in treeNodes)
			{
				FTCircuit circuit = node.Tag as FTCircuit;
				if (circuit != null && m_SelectedCircuitIDs.Contains(circuit.ID))
				{
					node.Checked = true;
					checkedCount++;
				}

				if (node.Nodes.Count > 0 && CheckAllTreeNodes(node.Nodes) == node.Nodes.Count)
				{
					node.Checked = true;
					checkedCount++;
				}
			}

			return checkedCount;
		}

		#endregion Page Selection

		#region Control Event Handling Methods

		protected override void OnLoad(EventArgs e)
		{
			// The flag must be set before UpdateView, or the call would return at once.
			m_AppearLoaded = true;
			UpdateView();
			base.OnLoad(e);
		}

		private void m_ListDefinition_ObjectSelectionChanged(object sender, EventArgs e)
		{
			UpdateView();
		}

		private void CircuitSelectionChanged(object sender, EventArgs e)
		{
			try
			{
				// The previous mode is kept so the event fires only when the mode really changes.
				CircuitSelectionType circuitSelection = m_CircuitSelection;

				// All three radio buttons share this handler, so it runs for both the button being
				// unchecked and the one being checked.
				if (radioButtonOnlyThisCircuit.Checked) m_CircuitSelection = CircuitSelectionType.CurrentCircuit;
				if (radioButtonAllCircuits.Checked) m_CircuitSelection = CircuitSelectionType.AllCircuits;
				if (radioButtonSelectedFiles.Checked) m_CircuitSelection = CircuitSelectionType.SelectedCircuits;

				if (m_CircuitSelection != circuitSelection) OnSelectedCircuitsChanged();
			}
			catch (Exception)
			{
			}
		}

		private void radioButtonSelectedFiles_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// The tree can be used only in "selected files" mode; the designer starts it
				// disabled.
				if (radioButtonSelectedFiles.Checked) treeViewProjectExplorer.Enabled = true;
				else treeViewProjectExplorer.Enabled = false;
			}
			catch (Exception)
			{
			}
		}

		private void treeViewProjectExplorer_AfterCheck(object sender, TreeViewEventArgs e)
		{
			try
			{
				if (m_UpdatingView) return;

				// Circuit nodes add or remove their ID without creating duplicates. For any other
				// node, the children are set to match its check, which raises this handler again
				// for each child and so cascades down the tree.
				FTCircuit circuit = e.Node.Tag as FTCircuit;
				if (circuit != null)
				{
					if (m_SelectedCircuitIDs == null) m_SelectedCircuitIDs = new List<Int64>();
					if (e.Node.Checked)
					{
						if (!m_SelectedCircuitIDs.Contains(circuit.ID)) m_SelectedCircuitIDs.Add(circuit.ID);
					}
					else if (m_SelectedCircuitIDs.Contains(circuit.ID)) m_SelectedCircuitIDs.Remove(circuit.ID);
				}
				else
					foreach (TreeNode node in e.Node.Nodes)
						node.Checked = e.Node.Checked;

				// Fires on every check change, including each change cascaded to a child node.
				OnSelectedCircuitsChanged();
			}
			catch (Exception)
			{
			}
		}

		#endregion Control Event Handling Methods

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuickObjectSelectionControl));
			this.panelMain = new System.Windows.Forms.Panel();
			this.groupBoxIncludedCircuits = new System.Windows.Forms.GroupBox();
			this.panelCircuitSelection = new System.Windows.Forms.Panel();
			this.treeViewProjectExplorer = new FTTreeView();
			this.radioButtonOnlyThisCircuit = new System.Windows.Forms.RadioButton();
			this.radioButtonSelectedFiles = new System.Windows.Forms.RadioButton();
			this.radioButtonAllCircuits = new System.Windows.Forms.RadioButton();
			this.groupBoxQuickFilter = new System.Windows.Forms.GroupBox();
			this.panelGrid = new System.Windows.Forms.Panel();
			this.grid = new SourceGrid.Grid();
			this.imageListForProjectExplorer = new System.Windows.Forms.ImageList(this.components);
			this.panelMain.SuspendLayout();
			this.groupBoxIncludedCircuits.SuspendLayout();
			this.panelCircuitSelection.SuspendLayout();
			this.groupBoxQuickFilter.SuspendLayout();
			this.panelGrid.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelMain
			// 
			this.panelMain.Controls.Add(this.groupBoxIncludedCircuits);
			this.panelMain.Controls.Add(this.groupBoxQuickFilter);
			this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelMain.Location = new System.Drawing.Point(0, 0);
			this.panelMain.Name = "panelMain";
			this.panelMain.Size = new System.Drawing.Size(550, 300);
			this.panelMain.TabIndex = 0;
			// 
			// groupBoxIncludedCircuits
			// 
			this.groupBoxIncludedCircuits.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxIncludedCircuits.Controls.Add(this.panelCircuitSelection);
			this.groupBoxIncludedCircuits.Location = new System.Drawing.Point(160, 3);
			this.groupBoxIncludedCircuits.Name = "groupBoxIncludedCircuits";
			this.groupBoxIncludedCircuits.Size = new System.Drawing.Size(385, 294);
			this.groupBoxIncludedCircuits.TabIndex = 1;
			this.groupBoxIncludedCircuits.TabStop = false;
			this.groupBoxIncludedCircuits.Text = "~TabIncludedCircuitFiles";
			// 
			// panelCircuitSelection
			// 
			this.panelCircuitSelection.Controls.Add(this.treeViewProjectExplorer);
			this.panelCircuitSelection.Controls.Add(this.radioButtonOnlyThisCircuit);
			this.panelCircuitSelection.Controls.Add(this.radioButtonSelectedFiles);
			this.panelCircuitSelection.Controls.Add(this.radioButtonAllCircuits);
			this.panelCircuitSelection.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelCircuitSelection.Location = new System.Drawing.Point(3, 16);
			this.panelCircuitSelection.Name = "panelCircuitSelection";
			this.panelCircuitSelection.Size = new System.Drawing.Size(379, 275);
			this.panelCircuitSelection.TabIndex = 0;
			// 
			// treeViewProjectExplorer
			// 
			this.treeViewProjectExplorer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)));
			this.treeViewProjectExplorer.Enabled = false;
			this.treeViewProjectExplorer.Location = new System.Drawing.Point(3, 72);
			this.treeViewProjectExplorer.Name = "treeViewProjectExplorer";
			this.treeViewProjectExplorer.Size = new System.Drawing.Size(373, 200);
			this.treeViewProjectExplorer.TabIndex = 3;
			this.treeViewProjectExplorer.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeViewProjectExplorer_AfterCheck);
			// 
			// radioButtonOnlyThisCircuit
			// 
			this.radioButtonOnlyThisCircuit.AutoSize = true;
			this.radioButtonOnlyThisCircuit.Location = new System.Drawing.Point(3, 3);
			this.radioButtonOnlyThisCircuit.Name = "radioButtonOnlyThisCircuit";
			this.radioButtonOnlyThisCircuit.Size = new System.Drawing.Size(246, 17);
			this.radioButtonOnlyThisCircuit.TabIndex = 0;
			this.radioButtonOnlyThisCircuit.Text = "~OptionDoIncludeThisCircuitsComponentsOnly";
			this.radioButtonOnlyThisCircuit.UseVisualStyleBackColor = true;
			// 
			// radioButtonSelectedFiles
			// 
			this.radioButtonSelectedFiles.AutoSize = true;
			this.radioButtonSelectedFiles.Location = new System.Drawing.Point(3, 49);
			this.radioButtonSelectedFiles.Name = "radioButtonSelectedFiles";
			this.radioButtonSelectedFiles.Size = new System.Drawing.Size(175, 17);
			this.radioButtonSelectedFiles.TabIndex = 2;
			this.radioButtonSelectedFiles.Text = "~OptionDoIncludeSelectedFiles";
			this.radioButtonSelectedFiles.UseVisualStyleBackColor = true;
			this.radioButtonSelectedFiles.CheckedChanged += new System.EventHandler(this.radioButtonSelectedFiles_CheckedChanged);
			// 
			// radioButtonAllCircuits
			// 
			this.radioButtonAllCircuits.AutoSize = true;
			this.radioButtonAllCircuits.Checked = true;
			this.radioButtonAllCircuits.Location = new System.Drawing.Point(3, 26);
			this.radioButtonAllCircuits.Name = "radioButtonAllCircuits";
			this.radioButtonAllCircuits.Size = new System.Drawing.Size(177, 17);
			this.radioButtonAllCircuits.TabIndex = 1;
			this.radioButtonAllCircuits.TabStop = true;
			this.radioButtonAllCircuits.Text = "~OptionDoIncludeAllProjectFiles";
			this.radioButtonAllCircuits.UseVisualStyleBackColor = true;
			// 
			// groupBoxQuickFilter
			// 
			this.groupBoxQuickFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxQuickFilter.Controls.Add(this.panelGrid);
			this.groupBoxQuickFilter.Location = new System.Drawing.Point(3, 3);
			this.groupBoxQuickFilter.Name = "groupBoxQuickFilter";
			this.groupBoxQuickFilter.Size = new System.Drawing.Size(150, 294);
			this.groupBoxQuickFilter.TabIndex = 0;
			this.groupBoxQuickFilter.TabStop = false;
			this.groupBoxQuickFilter.Text = "~ColumnHeaderQuickFilter";
			// 
			// panelGrid
			// 
			this.panelGrid.Controls.Add(this.grid);
			this.panelGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelGrid.Location = new System.Drawing.Point(3, 16);
			this.panelGrid.Name = "panelGrid";
			this.panelGrid.Size = new System.Drawing.Size(144, 275);
			this.panelGrid.TabIndex = 0;
			// 
			// grid
			// 
			this.grid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.grid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.grid.EnableSort = true;
			this.grid.Location = new System.Drawing.Point(3, 3);
			this.grid.Name = "grid";
			this.grid.OptimizeMode = SourceGrid.CellOptimizeMode.ForRows;
			this.grid.SelectionMode = SourceGrid.GridSelectionMode.Cell;
			this.grid.Size = new System.Drawing.Size(138, 269);
			this.grid.TabIndex = 0;
			this.grid.TabStop = true;
			this.grid.ToolTipText = "";
			// 
			// imageListForProjectExplorer
			// 
			this.imageListForProjectExplorer.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListForProjectExplorer.ImageStream")));
			this.imageListForProjectExplorer.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListForProjectExplorer.Images.SetKeyName(0, "Image0.bmp");
			this.imageListForProjectExplorer.Images.SetKeyName(1, "Image1.bmp");
			this.imageListForProjectExplorer.Images.SetKeyName(2, "Image2.bmp");
			this.imageListForProjectExplorer.Images.SetKeyName(3, "Image3.bmp");
			this.imageListForProjectExplorer.Images.SetKeyName(4, "Image4.bmp");
			this.imageListForProjectExplorer.Images.SetKeyName(5, "Image5.bmp");
			this.imageListForProjectExplorer.Images.SetKeyName(6, "Image6.bmp");
			this.imageListForProjectExplorer.Images.SetKeyName(7, "Image7.bmp");
			// 
			// QuickObjectSelectionControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelMain);
			this.MinimumSize = new System.Drawing.Size(550, 300);
			this.Name = "QuickObjectSelectionControl";
			this.Size = new System.Drawing.Size(550, 300);
			this.panelMain.ResumeLayout(false);
			this.groupBoxIncludedCircuits.ResumeLayout(false);
			this.panelCircuitSelection.ResumeLayout(false);
			this.panelCircuitSelection.PerformLayout();
			this.groupBoxQuickFilter.ResumeLayout(false);
			this.panelGrid.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion Component Designer generated code

		#region Nested class FilterCriterionGridController

		/// <summary>
		/// Grid cell controller that copies a row's operator and value cells back into one filter
		/// criterion whenever a cell value changes.
		/// </summary>
		private class FilterCriterionGridController : SourceGrid.Cells.Controllers.ControllerBase
		{
			private FlexListFilterCriterion m_Criterion;

			public FilterCriterionGridController(FlexListFilterCriterion criterion)
			{
				m_Criterion = criterion;
			}

			public override void OnValueChanged(SourceGrid.CellContext sender, EventArgs e)
			{
				base.OnValueChanged(sender, e);
				try
				{
					int rowIndex = sender.Position.Row;
					// Reads cells by position: 1 and 3 are operators, converted back through
					// LocalOperator, and 2 and 4 are values. Missing or empty cells leave those
					// fields of the criterion unchanged.
					SourceGrid.Cells.ICellVirtual[] rowCells = sender.Grid.GetCellsAtRow(rowIndex);

					if (rowCells.Length > 1 && rowCells[1] != null) m_Criterion.Operator1 = FlexListFilterCriterion.LocalOperator((String)((SourceGrid.Cells.Cell)rowCells[1]).Value);
					if (rowCells.Length > 2 && rowCells[2] != null) m_Criterion.Value1 = (String)((SourceGrid.Cells.Cell)rowCells[2]).Value;
					if (rowCells.Length > 3 && rowCells[3] != null) m_Criterion.Operator2 = FlexListFilterCriterion.LocalOperator((String)((SourceGrid.Cells.Cell)rowCells[3]).Value);
					if (rowCells.Length > 4 && rowCells[4] != null) m_Criterion.Value2 = (String)((SourceGrid.Cells.Cell)rowCells[4]).Value;
				}
				catch (Exception)
				{
				}
			}
		}

		#endregion Nested class FilterCriterionGridController
	}
}
