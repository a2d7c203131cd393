namespace ValdeVan.EvviVan.FlexList.Controls {
	partial class ColumnSelectionControl {
		private System.ComponentModel.IContainer components = null;

		private void InitializeComponent() {
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.splitContainer = new System.Windows.Forms.SplitContainer();
			this.groupBoxSort = new System.Windows.Forms.GroupBox();
			this.checkBoxSortResult = new System.Windows.Forms.CheckBox();
			this.buttonSorting = new System.Windows.Forms.Button();
			this.checkBoxGroup = new System.Windows.Forms.CheckBox();
			this.grid = new SourceGrid.Grid();
			this.flexListPropertiesListView = new FlexListPropertiesListView();
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.Panel2.SuspendLayout();
			this.splitContainer.SuspendLayout();
			this.groupBoxSort.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(3, 30);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(123, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "~LabelAvailableColumns";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(3, 30);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(122, 13);
			this.label2.TabIndex = 1;
			this.label2.Text = "~LabelSelectedColumns";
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
			this.splitContainer.Panel1.Controls.Add(this.label1);
			// 
			// splitContainer.Panel2
			// 
			this.splitContainer.Panel2.Controls.Add(this.groupBoxSort);
			this.splitContainer.Panel2.Controls.Add(this.checkBoxGroup);
			this.splitContainer.Panel2.Controls.Add(this.grid);
			this.splitContainer.Panel2.Controls.Add(this.label2);
			this.splitContainer.Size = new System.Drawing.Size(700, 300);
			this.splitContainer.SplitterDistance = 250;
			this.splitContainer.SplitterWidth = 8;
			this.splitContainer.TabIndex = 3;
			// 
			// groupBoxSort
			// 
			this.groupBoxSort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxSort.Controls.Add(this.checkBoxSortResult);
			this.groupBoxSort.Controls.Add(this.buttonSorting);
			this.groupBoxSort.Location = new System.Drawing.Point(143, 0);
			this.groupBoxSort.Name = "groupBoxSort";
			this.groupBoxSort.Size = new System.Drawing.Size(166, 43);
			this.groupBoxSort.TabIndex = 7;
			this.groupBoxSort.TabStop = false;
			// 
			// checkBoxSortResult
			// 
			this.checkBoxSortResult.AutoSize = true;
			this.checkBoxSortResult.Location = new System.Drawing.Point(11, 17);
			this.checkBoxSortResult.Name = "checkBoxSortResult";
			this.checkBoxSortResult.Size = new System.Drawing.Size(83, 17);
			this.checkBoxSortResult.TabIndex = 4;
			this.checkBoxSortResult.Text = "~OptionSort";
			this.checkBoxSortResult.UseVisualStyleBackColor = true;
			this.checkBoxSortResult.CheckedChanged += new System.EventHandler(this.checkBoxSortResult_CheckedChanged);
			// 
			// buttonSorting
			// 
			this.buttonSorting.Enabled = false;
			this.buttonSorting.Location = new System.Drawing.Point(102, 13);
			this.buttonSorting.Name = "buttonSorting";
			this.buttonSorting.Size = new System.Drawing.Size(56, 23);
			this.buttonSorting.TabIndex = 5;
			this.buttonSorting.Text = "...";
			this.buttonSorting.UseVisualStyleBackColor = true;
			this.buttonSorting.Click += new System.EventHandler(this.buttonSorting_Click);
			// 
			// checkBoxGroup
			// 
			this.checkBoxGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.checkBoxGroup.AutoSize = true;
			this.checkBoxGroup.Location = new System.Drawing.Point(322, 17);
			this.checkBoxGroup.Name = "checkBoxGroup";
			this.checkBoxGroup.Size = new System.Drawing.Size(93, 17);
			this.checkBoxGroup.TabIndex = 6;
			this.checkBoxGroup.Text = "~OptionGroup";
			this.checkBoxGroup.UseVisualStyleBackColor = true;
			this.checkBoxGroup.CheckedChanged += new System.EventHandler(this.checkBoxGroup_CheckedChanged);
			// 
			// grid
			// 
			this.grid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.grid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.grid.EnableSort = true;
			this.grid.Location = new System.Drawing.Point(3, 49);
			this.grid.Name = "grid";
			this.grid.OptimizeMode = SourceGrid.CellOptimizeMode.ForRows;
			this.grid.SelectionMode = SourceGrid.GridSelectionMode.Cell;
			this.grid.Size = new System.Drawing.Size(436, 248);
			this.grid.TabIndex = 2;
			this.grid.TabStop = true;
			this.grid.ToolTipText = "";
			// 
			// flexListPropertiesListView
			// 
			this.flexListPropertiesListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.flexListPropertiesListView.FullRowSelect = true;
			this.flexListPropertiesListView.ListDefinition = null;
			this.flexListPropertiesListView.Location = new System.Drawing.Point(3, 49);
			this.flexListPropertiesListView.Name = "flexListPropertiesListView";
			this.flexListPropertiesListView.Selection = null;
			this.flexListPropertiesListView.Size = new System.Drawing.Size(244, 248);
			this.flexListPropertiesListView.TabIndex = 1;
			this.flexListPropertiesListView.UseCompatibleStateImageBehavior = false;
			this.flexListPropertiesListView.View = System.Windows.Forms.View.Details;
			this.flexListPropertiesListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.flexListPropertiesListView_MouseDoubleClick);
			// 
			// ColumnSelectionControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainer);
			this.Name = "ColumnSelectionControl";
			this.Size = new System.Drawing.Size(700, 300);
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.Panel1.PerformLayout();
			this.splitContainer.Panel2.ResumeLayout(false);
			this.splitContainer.Panel2.PerformLayout();
			this.splitContainer.ResumeLayout(false);
			this.groupBoxSort.ResumeLayout(false);
			this.groupBoxSort.PerformLayout();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.SplitContainer splitContainer;
		private SourceGrid.Grid grid;
		private FlexListPropertiesListView flexListPropertiesListView;
		private System.Windows.Forms.CheckBox checkBoxGroup;
		private System.Windows.Forms.Button buttonSorting;
		private System.Windows.Forms.CheckBox checkBoxSortResult;
		private System.Windows.Forms.GroupBox groupBoxSort;
	}
}
