/*
 * A user control for editing a flex list definition's table view and the background colour of its
 * row types. Setting ListDefinition or ObjectClassification passes the value to the properties
 * list view and calls UpdateView. UpdateView reloads the table view, rebuilds the row-type combo
 * box and sets the checkbox and colour picker to match the selected row's style. The checkbox and
 * colour picker handlers write FillColor into the CellStyle for the selected row type and then
 * call UpdateView again. While UpdateView runs, m_UpdateControlSuspended stops those handlers, and
 * the table view's executed commands are passed on as CommandExecuted.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;

using ValdeVan.Common;
using ValdeVan.EvviVan.Table.Base;
using ValdeVan.EvviVan.Table.Controls;
using ValdeVan.EvviVan.FlexList.Base;
using SharedResources = GalriVia.SharedResources;

#endregion // Using directives

namespace ValdeVan.EvviVan.FlexList.Controls {
	public class DetailedViewCustomizingControl : UserControl
	{
		#region Nested types
		/// <summary>
		/// Pairs a style name, which Type exposes, with a display key; the combo box shows the
		/// translated display key returned by ToString.
		/// </summary>
		private class RowType
		{
			private readonly string m_Type;
			public string Type {
				get { return m_Type; }
			}
			private readonly string m_DisplayString;

			public RowType(string type, string displayString)
			{
				m_Type = type;
				m_DisplayString = displayString;
			}

			public override string ToString()
			{
				return 
					SharedResources.TransProg(
						m_DisplayString
						, true
					);
			}

			/// <summary>
			/// Only m_Type is compared, ordinally, so two entries with the same style name but
			/// different display text are equal; UpdateComboBoxRows relies on this so that
			/// Items.Contains drops duplicate class names.
			/// </summary>
			public override bool Equals(Object obj)
			{
				// If parameter is null return false.
				RowType p;
				try {
					p = obj as RowType;
					if((Object) p == null)
					{
						return false;
					}

					if(ReferenceEquals(p, this))
					{
						return true;
					}

					// Return true if the fields match:
					if(!string.Equals(m_Type, p.m_Type, StringComparison.Ordinal))
					{
						return false;
					}

					return true; // must be equal
				}
				catch(System.Exception) 
				{
				}
				
				return false;
			}
			/// <summary>
			/// Hashes m_Type alone, to match Equals.
			/// </summary>
			public override int GetHashCode()
			{
				return m_Type.GetHashCode();
			}
		}
		#endregion // Nested types

		#region Properties
		/// <summary>
		/// Shown in the disabled colour picker for an uncoloured header row; RowDark is shown for
		/// every other uncoloured row.
		/// </summary>
		public Color RowLight {
			get {
				return Color.LightGray;
			}
		}
		public Color RowDark {
			get {
				return Color.WhiteSmoke;
			}
		}

		/// <summary>
		/// Stays false until OnLoad, and UpdateView returns at once while it is false, so
		/// properties set before loading are only stored.
		/// </summary>
		private bool m_Visible = false;

		private FlexListDefinition m_ListDefinition = null;
		public FlexListDefinition ListDefinition {
			get { 
				return m_ListDefinition; 
			}
			// The old definition is unhooked before replacement; removing before adding keeps
			// exactly one subscription when the same definition is assigned twice.
			set {
				if(m_ListDefinition != null) m_ListDefinition.ObjectSelectionChanged -= m_ListDefinition_ObjectSelectionChanged;

				m_ListDefinition = value;
				flexListPropertiesListView.ListDefinition = m_ListDefinition;

				if(m_ListDefinition != null) {
					m_ListDefinition.ObjectSelectionChanged -= m_ListDefinition_ObjectSelectionChanged;
					m_ListDefinition.ObjectSelectionChanged += m_ListDefinition_ObjectSelectionChanged;
				}

				UpdateView();
			}
		}
					
		private IFlexListObject m_ObjectClassification;
		public IFlexListObject ObjectClassification {
			get { 
				return m_ObjectClassification;
			}
			set {
				m_ObjectClassification = value;
				flexListPropertiesListView.Selection = m_ObjectClassification;

				UpdateView();
			}
		}
		
		/// <summary>
		/// True while UpdateView changes controls in code, so the SelectedIndexChanged,
		/// CheckedChanged and ValueChanged handlers return at once instead of writing styles or
		/// recursing.
		/// </summary>
		private bool m_UpdateControlSuspended = false;
		
		private CommandManager m_CommandManager;

		/// <summary>
		/// UpdateComboBoxRows sets this to true after building odd/even rows and to false after
		/// building class rows; it decides whether the earlier combo index is restored.
		/// </summary>
		private bool m_FirstVisible = false;

		public Keys ZoomKey {
			get { return tableView.ZoomKey; }
			set { tableView.ZoomKey = value; }
		}
		#endregion // Properties
		
		#region Event declarations
		/// <summary>
		/// Declaration of an event. Subscribers to this event are informed when a command of the table view was executed.
		/// </summary>
		public event EventHandler CommandExecuted;
		#endregion // Event declarations
		
		#region Construction and Destruction
		
		/// <summary>
		/// InitializeComponent must run first to create the child controls; SetCommandManager then
		/// replaces the designer's command manager with a new one and subscribes to it.
		/// </summary>
		public DetailedViewCustomizingControl()
		{
			InitializeComponent();
			SetCommandManager(new CommandManager());
			SharedResources.TranslateControls(this);
			InitializeControls();
			
			this.ZoomKey = Keys.Control;
		}
		
		private void InitializeControls()
		{
			try 
			{
				// Swaps the display order of the first two property columns; the exception from
				// having fewer columns is swallowed.
				flexListPropertiesListView.Columns[0].DisplayIndex = 1;
				flexListPropertiesListView.Columns[1].DisplayIndex = 0;
				tableFormattingToolstrip.TableView = tableView;
			}
			catch(Exception /*ex*/) 
			{
			}
		}
		#endregion // Construction and Destruction
		
		#region Public functions
		/// <summary>
		/// A null manager is passed to the table view with no subscription; removing the handler
		/// before adding it prevents double notifications when this is called again.
		/// </summary>
		public void SetCommandManager(CommandManager commandManager)
		{
			try 
			{
				m_CommandManager = commandManager;

				tableView.CommandManager = m_CommandManager;

				if(m_CommandManager != null)
				{
					tableFormattingToolstrip.TableView = tableView;
					tableView.CommandManager.CommandExecuted -= okToCloseTable_CommandExecuted;
					tableView.CommandManager.CommandExecuted += okToCloseTable_CommandExecuted;
				}
			}
			catch(Exception /*ex*/) 
			{
			}
		}

		public void UpdateView()
		{
			if(this.IsDisposed || !m_Visible) return;

			try
			{
				m_UpdateControlSuspended = true;
				tableView.TableView_SetView(m_ListDefinition != null ? m_ListDefinition.View : null, true);
				UpdateComboBoxRows();		// updates also the color-control
				UpdateCheckBoxAndColorControlState();
			}
			catch(Exception /*ex*/) 
			{
			}
			// Reset outside the try so that a failed refresh still re-enables the event handlers.
			m_UpdateControlSuspended = false;
		}
		
		private void UpdateComboBoxRows()
		{
			try 
			{
				// Saved before Clear, which drops the current selection.
				int selectedIndex = comboBoxRowSelection.SelectedIndex;
				comboBoxRowSelection.BeginUpdate();
				comboBoxRowSelection.Items.Clear();

				if(m_ListDefinition != null && m_ListDefinition.View != null) {
					RowType rowHeader = new RowType(m_ListDefinition.View.HeaderStyle, "~HeaderRows");
					comboBoxRowSelection.Items.Add(rowHeader);
				}

				// With no definition or a groupable one, the list is the header row (when a view
				// exists), then odd, then even; e.g. a saved index 2 with three items restores
				// "even", while index 0 or an index out of range selects the first item.
				if(m_ListDefinition == null || m_ListDefinition.IsGroupable) {
					RowType rowOdd = new RowType("odd", "~OddRows (1., 3., 5. ...)");
					RowType rowEven = new RowType("even", "~EvenRows (2., 4., 6. ...)");
					comboBoxRowSelection.Items.Add(rowOdd);
					comboBoxRowSelection.Items.Add(rowEven);
					if(m_FirstVisible && selectedIndex > 0 && selectedIndex < comboBoxRowSelection.Items.Count) comboBoxRowSelection.SelectedIndex = selectedIndex;
					else comboBoxRowSelection.SelectedIndex = 0; // select the first item
					m_FirstVisible = true;
				} else {
					// Otherwise there is one entry for each class that is not an end node, with
					// duplicate names dropped; on this branch the saved index is restored only
					// when m_FirstVisible is false.
					ValdeVan.Common.ITree<FlexListObjectClass> result = m_ListDefinition.ObjectSelection.GetObjectClassDefinitions(ObjectClassification);
					foreach(ValdeVan.Common.ITree<FlexListObjectClass> res in result) {
						if(!res.IsEndNode) {
							RowType row = new RowType(res.Data.Name, res.Data.DisplayName);
							if(!comboBoxRowSelection.Items.Contains(row)) comboBoxRowSelection.Items.Add(row);
						}
					}
					if(!m_FirstVisible && selectedIndex > 0 && selectedIndex < comboBoxRowSelection.Items.Count) comboBoxRowSelection.SelectedIndex = selectedIndex;
					else comboBoxRowSelection.SelectedIndex = 0; // select the first item
					m_FirstVisible = false;
				}
			}
			catch(Exception /*ex*/) 
			{
			}
			// Outside the try so that BeginUpdate is balanced even when building the list throws.
			comboBoxRowSelection.EndUpdate();
		}
		
		private void UpdateCheckBoxAndColorControlState()
		{
			try 
			{
				if (m_ListDefinition == null || m_ListDefinition.View == null) return;

				// GetCurrentRowStyle creates the style when it is missing, so merely showing a row
				// type can add a style to the view.
				CellStyle rowStyle = GetCurrentRowStyle();
				// Compared as ARGB values because Color equality also compares the colour name;
				// Transparent here means the row is not coloured.
				if (rowStyle != null && rowStyle.FillColor.ToArgb() != Color.Transparent.ToArgb())
				{
					// set the color-selection-control to the row-color and activate it
					checkBoxColoring.Checked = true;
					colorControlRowBackgroundColor.Enabled = true;
					colorControlRowBackgroundColor.color = rowStyle.FillColor;
				}
				else 
				{
					checkBoxColoring.Checked = false;
					colorControlRowBackgroundColor.Enabled = false;
					// The checkbox is cleared and the picker disabled but given a placeholder
					// colour, so re-enabling it starts from a visible value.
					if(rowStyle != null && string.Equals(rowStyle.Name, m_ListDefinition.View.HeaderStyle)) colorControlRowBackgroundColor.color = RowLight;
					else colorControlRowBackgroundColor.color = RowDark;
				}
			}
			catch(Exception /*ex*/) 
			{
			}
		}
		#endregion // Public functions
		
		#region Protected functions
		protected override void OnLoad(EventArgs e)
		{
			// Must be set before UpdateView, or the refresh returns early.
			m_Visible = true;
			UpdateView();
			
			base.OnLoad(e);
		}
		#endregion // Protected functions
		
		#region Event handling
		private void okToCloseTable_CommandExecuted(object sender, EventArgs ea)
		{
			// pass on event
			if(CommandExecuted != null)
				CommandExecuted(this, EventArgs.Empty);
		}

		private void m_ListDefinition_ObjectSelectionChanged(object sender, EventArgs e)
		{
			if(m_UpdateControlSuspended) return;
			try {
				UpdateView();
			} catch(Exception /*ex*/) {
			}
		}

		private void comboBoxRowSelection_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(m_UpdateControlSuspended) return;
			try {
				UpdateView();
			} catch(Exception /*ex*/) {
			}
		}

		/// <summary>
		/// Enables the picker to match the checkbox, then writes either the picker's colour or
		/// Transparent, which UpdateCheckBoxAndColorControlState reads as uncoloured.
		/// </summary>
		private void checkBoxColoring_CheckedChanged(object sender, EventArgs e)
		{
			if(m_UpdateControlSuspended) return;
			try {
				colorControlRowBackgroundColor.Enabled = checkBoxColoring.Checked;

				CellStyle rowStyle = GetCurrentRowStyle();
				if(checkBoxColoring.Checked) rowStyle.FillColor = colorControlRowBackgroundColor.color;
				else rowStyle.FillColor = Color.Transparent;
				UpdateView();
			} catch(Exception /*ex*/) {
			}
		}
		
		/// <summary>
		/// Each colour change is written straight into the selected row's style before the view is
		/// refreshed.
		/// </summary>
		private void colorControlRowBackgroundColor_ValueChanged(object sender, EventArgs e)
		{
			if(m_UpdateControlSuspended) return;
			try {
				CellStyle rowStyle = GetCurrentRowStyle();
				rowStyle.FillColor = colorControlRowBackgroundColor.color;

				UpdateView();
			} catch(Exception /*ex*/) {
			}
		}

		/// <summary>
		/// Looks up the style named by the selected RowType and creates it when missing, so callers
		/// always get a style to write into; it throws when nothing is selected or no definition or
		/// view is set, and every caller catches that.
		/// </summary>
		private CellStyle GetCurrentRowStyle()
		{
			// get the current style-row
			String rowStyleType = ((RowType)comboBoxRowSelection.SelectedItem).Type;
			CellStyle rowStyle = m_ListDefinition.View.GetStyle(rowStyleType);
			if(rowStyle == null) rowStyle = m_ListDefinition.View.CreateStyle(rowStyleType);
			return rowStyle;
		}
		#endregion // Event handling

		#region Component Designer generated code
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.SplitContainer splitContainer;
		private System.Windows.Forms.Label labelVariables;
		private ValdeVan.EvviVan.Table.Controls.TableView tableView;
		private ValdeVan.EvviVan.Table.Controls.TableFormattingToolstrip tableFormattingToolstrip;
		private FlexListPropertiesListView flexListPropertiesListView;
		private System.Windows.Forms.GroupBox groupBoxRowBackgroundColor;
		private System.Windows.Forms.ComboBox comboBoxRowSelection;
		private System.Windows.Forms.CheckBox checkBoxColoring;
		private System.Windows.Forms.Panel panelRowColoring;
		private LineCtrls.ColorSelCombo colorControlRowBackgroundColor;

		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout; the CommandManager assigned here is replaced by the constructor's
		/// call to SetCommandManager.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			ValdeVan.EvviVan.Table.Base.CommandManager commandManager1 = new ValdeVan.EvviVan.Table.Base.CommandManager();
			this.splitContainer = new System.Windows.Forms.SplitContainer();
			this.flexListPropertiesListView = new FlexListPropertiesListView();
			this.labelVariables = new System.Windows.Forms.Label();
			this.groupBoxRowBackgroundColor = new System.Windows.Forms.GroupBox();
			this.panelRowColoring = new System.Windows.Forms.Panel();
			this.comboBoxRowSelection = new System.Windows.Forms.ComboBox();
			this.colorControlRowBackgroundColor = new LineCtrls.ColorSelCombo();
			this.checkBoxColoring = new System.Windows.Forms.CheckBox();
			this.tableView = new ValdeVan.EvviVan.Table.Controls.TableView();
			this.tableFormattingToolstrip = new ValdeVan.EvviVan.Table.Controls.TableFormattingToolstrip();
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.Panel2.SuspendLayout();
			this.splitContainer.SuspendLayout();
			this.groupBoxRowBackgroundColor.SuspendLayout();
			this.panelRowColoring.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer
			// 
			this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer.Location = new System.Drawing.Point(0, 0);
			this.splitContainer.Name = "splitContainer";
			// 
			// splitContainer.Panel1
			// 
			this.splitContainer.Panel1.Controls.Add(this.flexListPropertiesListView);
			this.splitContainer.Panel1.Controls.Add(this.labelVariables);
			// 
			// splitContainer.Panel2
			// 
			this.splitContainer.Panel2.Controls.Add(this.groupBoxRowBackgroundColor);
			this.splitContainer.Panel2.Controls.Add(this.tableView);
			this.splitContainer.Panel2.Controls.Add(this.tableFormattingToolstrip);
			this.splitContainer.Size = new System.Drawing.Size(800, 300);
			this.splitContainer.SplitterDistance = 157;
			this.splitContainer.SplitterWidth = 6;
			this.splitContainer.TabIndex = 0;
			// 
			// flexListPropertiesListView
			// 
			this.flexListPropertiesListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.flexListPropertiesListView.FullRowSelect = true;
			this.flexListPropertiesListView.ListDefinition = null;
			this.flexListPropertiesListView.Location = new System.Drawing.Point(3, 40);
			this.flexListPropertiesListView.Name = "flexListPropertiesListView";
			this.flexListPropertiesListView.Selection = null;
			this.flexListPropertiesListView.Size = new System.Drawing.Size(151, 257);
			this.flexListPropertiesListView.TabIndex = 2;
			this.flexListPropertiesListView.UseCompatibleStateImageBehavior = false;
			this.flexListPropertiesListView.View = System.Windows.Forms.View.Details;
			// 
			// labelVariables
			// 
			this.labelVariables.AutoSize = true;
			this.labelVariables.Location = new System.Drawing.Point(3, 24);
			this.labelVariables.Name = "labelVariables";
			this.labelVariables.Size = new System.Drawing.Size(83, 13);
			this.labelVariables.TabIndex = 1;
			this.labelVariables.Text = "~LabelVariables";
			// 
			// groupBoxRowBackgroundColor
			// 
			this.groupBoxRowBackgroundColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.groupBoxRowBackgroundColor.Controls.Add(this.panelRowColoring);
			this.groupBoxRowBackgroundColor.Location = new System.Drawing.Point(3, 220);
			this.groupBoxRowBackgroundColor.Name = "groupBoxRowBackgroundColor";
			this.groupBoxRowBackgroundColor.Size = new System.Drawing.Size(258, 77);
			this.groupBoxRowBackgroundColor.TabIndex = 2;
			this.groupBoxRowBackgroundColor.TabStop = false;
			this.groupBoxRowBackgroundColor.Text = "~RowBackgroundColor";
			// 
			// panelRowColoring
			// 
			this.panelRowColoring.Controls.Add(this.comboBoxRowSelection);
			this.panelRowColoring.Controls.Add(this.colorControlRowBackgroundColor);
			this.panelRowColoring.Controls.Add(this.checkBoxColoring);
			this.panelRowColoring.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelRowColoring.Location = new System.Drawing.Point(3, 16);
			this.panelRowColoring.Name = "panelRowColoring";
			this.panelRowColoring.Size = new System.Drawing.Size(252, 58);
			this.panelRowColoring.TabIndex = 3;
			// 
			// comboBoxRowSelection
			// 
			this.comboBoxRowSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxRowSelection.FormattingEnabled = true;
			this.comboBoxRowSelection.Location = new System.Drawing.Point(3, 3);
			this.comboBoxRowSelection.Name = "comboBoxRowSelection";
			this.comboBoxRowSelection.Size = new System.Drawing.Size(246, 21);
			this.comboBoxRowSelection.TabIndex = 0;
			this.comboBoxRowSelection.SelectedIndexChanged += new System.EventHandler(this.comboBoxRowSelection_SelectedIndexChanged);
			// 
			// colorControlRowBackgroundColor
			// 
			this.colorControlRowBackgroundColor.color = System.Drawing.Color.WhiteSmoke;
			this.colorControlRowBackgroundColor.Enabled = false;
			this.colorControlRowBackgroundColor.Location = new System.Drawing.Point(116, 30);
			this.colorControlRowBackgroundColor.Name = "colorControlRowBackgroundColor";
			this.colorControlRowBackgroundColor.Size = new System.Drawing.Size(128, 21);
			this.colorControlRowBackgroundColor.TabIndex = 2;
			this.colorControlRowBackgroundColor.ValueChanged += new System.EventHandler(this.colorControlRowBackgroundColor_ValueChanged);
			// 
			// checkBoxColoring
			// 
			this.checkBoxColoring.AutoSize = true;
			this.checkBoxColoring.Location = new System.Drawing.Point(9, 33);
			this.checkBoxColoring.Name = "checkBoxColoring";
			this.checkBoxColoring.Size = new System.Drawing.Size(102, 17);
			this.checkBoxColoring.TabIndex = 1;
			this.checkBoxColoring.Text = "~OptionColoring";
			this.checkBoxColoring.UseVisualStyleBackColor = true;
			this.checkBoxColoring.CheckedChanged += new System.EventHandler(this.checkBoxColoring_CheckedChanged);
			// 
			// tableView
			// 
			this.tableView.AllowDrop = true;
			this.tableView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tableView.AutoScroll = true;
			this.tableView.AutoScrollMinSize = new System.Drawing.Size(627, 170);
			this.tableView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.tableView.CommandManager = commandManager1;
			this.tableView.GridColor = System.Drawing.Color.LightGray;
			this.tableView.Location = new System.Drawing.Point(3, 40);
			this.tableView.MinimumSize = new System.Drawing.Size(100, 100);
			this.tableView.Name = "tableView";
			this.tableView.Size = new System.Drawing.Size(631, 174);
			this.tableView.TabIndex = 1;
			this.tableView.UseGridLines = true;
			this.tableView.ViewMarginX = 10;
			this.tableView.ViewMarginY = 10;
			this.tableView.ZoomKey = System.Windows.Forms.Keys.Control;
			// 
			// tableFormattingToolstrip
			// 
			this.tableFormattingToolstrip.TableView = null;
			this.tableFormattingToolstrip.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.tableFormattingToolstrip.Location = new System.Drawing.Point(0, 0);
			this.tableFormattingToolstrip.Name = "tableFormattingToolstrip";
			this.tableFormattingToolstrip.Size = new System.Drawing.Size(637, 37);
			this.tableFormattingToolstrip.TabIndex = 0;
			this.tableFormattingToolstrip.Text = "tableFormattingToolstrip";
			// 
			// DetailedViewCustomizingControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainer);
			this.Name = "DetailedViewCustomizingControl";
			this.Size = new System.Drawing.Size(800, 300);
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.Panel1.PerformLayout();
			this.splitContainer.Panel2.ResumeLayout(false);
			this.splitContainer.Panel2.PerformLayout();
			this.splitContainer.ResumeLayout(false);
			this.groupBoxRowBackgroundColor.ResumeLayout(false);
			this.panelRowColoring.ResumeLayout(false);
			this.panelRowColoring.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion // Component Designer generated code
	}
}
