namespace ValdeVan.EvviVan.DrawingFrame.Controls
{
	partial class TabPageDividerControl
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.groupBoxPageDividerColumns = new System.Windows.Forms.GroupBox();
			this.comboBoxUnitColumnsWidth = new System.Windows.Forms.ComboBox();
			this.textBoxColumnFirstItem = new System.Windows.Forms.TextBox();
			this.textBoxColumnWidth = new System.Windows.Forms.TextBox();
			this.comboBoxColumnNumbering = new System.Windows.Forms.ComboBox();
			this.radioButtonFixedNumberOfColumns = new System.Windows.Forms.RadioButton();
			this.numericUpDownFixedNumberOfColumns = new System.Windows.Forms.NumericUpDown();
			this.radioButtonColumnWidth = new System.Windows.Forms.RadioButton();
			this.checkBoxColumnDescendingOrder = new System.Windows.Forms.CheckBox();
			this.labelColumnFirstItem = new System.Windows.Forms.Label();
			this.labelColumnNumbering = new System.Windows.Forms.Label();
			this.groupBoxPageDividerRows = new System.Windows.Forms.GroupBox();
			this.comboBoxUnitRowHeight = new System.Windows.Forms.ComboBox();
			this.textBoxRowHeight = new System.Windows.Forms.TextBox();
			this.radioButtonFixedNumberOfRows = new System.Windows.Forms.RadioButton();
			this.radioButtonRowHeight = new System.Windows.Forms.RadioButton();
			this.textBoxRowFirstItem = new System.Windows.Forms.TextBox();
			this.comboBoxRowNumbering = new System.Windows.Forms.ComboBox();
			this.numericUpDownFixedNumberOfRows = new System.Windows.Forms.NumericUpDown();
			this.checkBoxRowDescendingOrder = new System.Windows.Forms.CheckBox();
			this.labelRowFirstItem = new System.Windows.Forms.Label();
			this.labelRowNumbering = new System.Windows.Forms.Label();
			this.checkBoxShowPageDivision = new System.Windows.Forms.CheckBox();
			this.checkBoxSkipIO = new System.Windows.Forms.CheckBox();
			this.groupBoxPageDividerColumns.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFixedNumberOfColumns)).BeginInit();
			this.groupBoxPageDividerRows.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFixedNumberOfRows)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBoxPageDividerColumns
			// 
			this.groupBoxPageDividerColumns.AutoSize = true;
			this.groupBoxPageDividerColumns.Controls.Add(this.comboBoxUnitColumnsWidth);
			this.groupBoxPageDividerColumns.Controls.Add(this.textBoxColumnFirstItem);
			this.groupBoxPageDividerColumns.Controls.Add(this.textBoxColumnWidth);
			this.groupBoxPageDividerColumns.Controls.Add(this.comboBoxColumnNumbering);
			this.groupBoxPageDividerColumns.Controls.Add(this.radioButtonFixedNumberOfColumns);
			this.groupBoxPageDividerColumns.Controls.Add(this.numericUpDownFixedNumberOfColumns);
			this.groupBoxPageDividerColumns.Controls.Add(this.radioButtonColumnWidth);
			this.groupBoxPageDividerColumns.Controls.Add(this.checkBoxColumnDescendingOrder);
			this.groupBoxPageDividerColumns.Controls.Add(this.labelColumnFirstItem);
			this.groupBoxPageDividerColumns.Controls.Add(this.labelColumnNumbering);
			this.groupBoxPageDividerColumns.Location = new System.Drawing.Point(3, 211);
			this.groupBoxPageDividerColumns.Name = "groupBoxPageDividerColumns";
			this.groupBoxPageDividerColumns.Size = new System.Drawing.Size(400, 170);
			this.groupBoxPageDividerColumns.TabIndex = 10;
			this.groupBoxPageDividerColumns.TabStop = false;
			this.groupBoxPageDividerColumns.Text = "~LabelPageDividerColumns";
			// 
			// comboBoxUnitColumnsWidth
			// 
			this.comboBoxUnitColumnsWidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxUnitColumnsWidth.FormattingEnabled = true;
			this.comboBoxUnitColumnsWidth.Location = new System.Drawing.Point(284, 23);
			this.comboBoxUnitColumnsWidth.Name = "comboBoxUnitColumnsWidth";
			this.comboBoxUnitColumnsWidth.Size = new System.Drawing.Size(61, 21);
			this.comboBoxUnitColumnsWidth.TabIndex = 15;
			// 
			// textBoxColumnFirstItem
			// 
			this.textBoxColumnFirstItem.Location = new System.Drawing.Point(205, 104);
			this.textBoxColumnFirstItem.Name = "textBoxColumnFirstItem";
			this.textBoxColumnFirstItem.Size = new System.Drawing.Size(73, 20);
			this.textBoxColumnFirstItem.TabIndex = 7;
			this.textBoxColumnFirstItem.Text = "A";
			// 
			// textBoxColumnWidth
			// 
			this.textBoxColumnWidth.Location = new System.Drawing.Point(205, 24);
			this.textBoxColumnWidth.Name = "textBoxColumnWidth";
			this.textBoxColumnWidth.Size = new System.Drawing.Size(73, 20);
			this.textBoxColumnWidth.TabIndex = 14;
			this.textBoxColumnWidth.Text = "50";
			// 
			// comboBoxColumnNumbering
			// 
			this.comboBoxColumnNumbering.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxColumnNumbering.FormattingEnabled = true;
			this.comboBoxColumnNumbering.Location = new System.Drawing.Point(205, 77);
			this.comboBoxColumnNumbering.Name = "comboBoxColumnNumbering";
			this.comboBoxColumnNumbering.Size = new System.Drawing.Size(73, 21);
			this.comboBoxColumnNumbering.TabIndex = 6;
			// 
			// radioButtonFixedNumberOfColumns
			// 
			this.radioButtonFixedNumberOfColumns.AutoSize = true;
			this.radioButtonFixedNumberOfColumns.Location = new System.Drawing.Point(19, 50);
			this.radioButtonFixedNumberOfColumns.Name = "radioButtonFixedNumberOfColumns";
			this.radioButtonFixedNumberOfColumns.Size = new System.Drawing.Size(176, 17);
			this.radioButtonFixedNumberOfColumns.TabIndex = 13;
			this.radioButtonFixedNumberOfColumns.Text = "~OptionFixedNumberOfColumns";
			this.radioButtonFixedNumberOfColumns.UseVisualStyleBackColor = true;
			// 
			// numericUpDownFixedNumberOfColumns
			// 
			this.numericUpDownFixedNumberOfColumns.Location = new System.Drawing.Point(205, 50);
			this.numericUpDownFixedNumberOfColumns.Name = "numericUpDownFixedNumberOfColumns";
			this.numericUpDownFixedNumberOfColumns.Size = new System.Drawing.Size(73, 20);
			this.numericUpDownFixedNumberOfColumns.TabIndex = 5;
			// 
			// radioButtonColumnWidth
			// 
			this.radioButtonColumnWidth.AutoSize = true;
			this.radioButtonColumnWidth.Checked = true;
			this.radioButtonColumnWidth.Location = new System.Drawing.Point(19, 25);
			this.radioButtonColumnWidth.Name = "radioButtonColumnWidth";
			this.radioButtonColumnWidth.Size = new System.Drawing.Size(126, 17);
			this.radioButtonColumnWidth.TabIndex = 12;
			this.radioButtonColumnWidth.TabStop = true;
			this.radioButtonColumnWidth.Text = "~OptionColumnWidth";
			this.radioButtonColumnWidth.UseVisualStyleBackColor = true;
			// 
			// checkBoxColumnDescendingOrder
			// 
			this.checkBoxColumnDescendingOrder.AutoSize = true;
			this.checkBoxColumnDescendingOrder.Location = new System.Drawing.Point(19, 134);
			this.checkBoxColumnDescendingOrder.Name = "checkBoxColumnDescendingOrder";
			this.checkBoxColumnDescendingOrder.Size = new System.Drawing.Size(147, 17);
			this.checkBoxColumnDescendingOrder.TabIndex = 3;
			this.checkBoxColumnDescendingOrder.Text = "~OptionDescendingOrder";
			this.checkBoxColumnDescendingOrder.UseVisualStyleBackColor = true;
			// 
			// labelColumnFirstItem
			// 
			this.labelColumnFirstItem.AutoSize = true;
			this.labelColumnFirstItem.Location = new System.Drawing.Point(16, 108);
			this.labelColumnFirstItem.Name = "labelColumnFirstItem";
			this.labelColumnFirstItem.Size = new System.Drawing.Size(79, 13);
			this.labelColumnFirstItem.TabIndex = 2;
			this.labelColumnFirstItem.Text = "~LabelFirstItem";
			// 
			// labelColumnNumbering
			// 
			this.labelColumnNumbering.AutoSize = true;
			this.labelColumnNumbering.Location = new System.Drawing.Point(16, 80);
			this.labelColumnNumbering.Name = "labelColumnNumbering";
			this.labelColumnNumbering.Size = new System.Drawing.Size(91, 13);
			this.labelColumnNumbering.TabIndex = 1;
			this.labelColumnNumbering.Text = "~LabelNumbering";
			// 
			// groupBoxPageDividerRows
			// 
			this.groupBoxPageDividerRows.AutoSize = true;
			this.groupBoxPageDividerRows.Controls.Add(this.comboBoxUnitRowHeight);
			this.groupBoxPageDividerRows.Controls.Add(this.textBoxRowHeight);
			this.groupBoxPageDividerRows.Controls.Add(this.radioButtonFixedNumberOfRows);
			this.groupBoxPageDividerRows.Controls.Add(this.radioButtonRowHeight);
			this.groupBoxPageDividerRows.Controls.Add(this.textBoxRowFirstItem);
			this.groupBoxPageDividerRows.Controls.Add(this.comboBoxRowNumbering);
			this.groupBoxPageDividerRows.Controls.Add(this.numericUpDownFixedNumberOfRows);
			this.groupBoxPageDividerRows.Controls.Add(this.checkBoxRowDescendingOrder);
			this.groupBoxPageDividerRows.Controls.Add(this.labelRowFirstItem);
			this.groupBoxPageDividerRows.Controls.Add(this.labelRowNumbering);
			this.groupBoxPageDividerRows.Location = new System.Drawing.Point(3, 33);
			this.groupBoxPageDividerRows.Name = "groupBoxPageDividerRows";
			this.groupBoxPageDividerRows.Size = new System.Drawing.Size(400, 171);
			this.groupBoxPageDividerRows.TabIndex = 9;
			this.groupBoxPageDividerRows.TabStop = false;
			this.groupBoxPageDividerRows.Text = "~LabelPageDividerRows";
			// 
			// comboBoxUnitRowHeight
			// 
			this.comboBoxUnitRowHeight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxUnitRowHeight.FormattingEnabled = true;
			this.comboBoxUnitRowHeight.Location = new System.Drawing.Point(284, 23);
			this.comboBoxUnitRowHeight.Name = "comboBoxUnitRowHeight";
			this.comboBoxUnitRowHeight.Size = new System.Drawing.Size(61, 21);
			this.comboBoxUnitRowHeight.TabIndex = 11;
			// 
			// textBoxRowHeight
			// 
			this.textBoxRowHeight.Location = new System.Drawing.Point(205, 24);
			this.textBoxRowHeight.Name = "textBoxRowHeight";
			this.textBoxRowHeight.Size = new System.Drawing.Size(73, 20);
			this.textBoxRowHeight.TabIndex = 10;
			this.textBoxRowHeight.Text = "50";
			// 
			// radioButtonFixedNumberOfRows
			// 
			this.radioButtonFixedNumberOfRows.AutoSize = true;
			this.radioButtonFixedNumberOfRows.Location = new System.Drawing.Point(19, 50);
			this.radioButtonFixedNumberOfRows.Name = "radioButtonFixedNumberOfRows";
			this.radioButtonFixedNumberOfRows.Size = new System.Drawing.Size(163, 17);
			this.radioButtonFixedNumberOfRows.TabIndex = 9;
			this.radioButtonFixedNumberOfRows.Text = "~OptionFixedNumberOfRows";
			this.radioButtonFixedNumberOfRows.UseVisualStyleBackColor = true;
			// 
			// radioButtonRowHeight
			// 
			this.radioButtonRowHeight.AutoSize = true;
			this.radioButtonRowHeight.Checked = true;
			this.radioButtonRowHeight.Location = new System.Drawing.Point(19, 25);
			this.radioButtonRowHeight.Name = "radioButtonRowHeight";
			this.radioButtonRowHeight.Size = new System.Drawing.Size(116, 17);
			this.radioButtonRowHeight.TabIndex = 8;
			this.radioButtonRowHeight.TabStop = true;
			this.radioButtonRowHeight.Text = "~OptionRowHeight";
			this.radioButtonRowHeight.UseVisualStyleBackColor = true;
			// 
			// textBoxRowFirstItem
			// 
			this.textBoxRowFirstItem.Location = new System.Drawing.Point(205, 104);
			this.textBoxRowFirstItem.Name = "textBoxRowFirstItem";
			this.textBoxRowFirstItem.Size = new System.Drawing.Size(73, 20);
			this.textBoxRowFirstItem.TabIndex = 7;
			this.textBoxRowFirstItem.Text = "A";
			// 
			// comboBoxRowNumbering
			// 
			this.comboBoxRowNumbering.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxRowNumbering.FormattingEnabled = true;
			this.comboBoxRowNumbering.Location = new System.Drawing.Point(205, 77);
			this.comboBoxRowNumbering.Name = "comboBoxRowNumbering";
			this.comboBoxRowNumbering.Size = new System.Drawing.Size(73, 21);
			this.comboBoxRowNumbering.TabIndex = 6;
			// 
			// numericUpDownFixedNumberOfRows
			// 
			this.numericUpDownFixedNumberOfRows.Location = new System.Drawing.Point(205, 50);
			this.numericUpDownFixedNumberOfRows.Name = "numericUpDownFixedNumberOfRows";
			this.numericUpDownFixedNumberOfRows.Size = new System.Drawing.Size(73, 20);
			this.numericUpDownFixedNumberOfRows.TabIndex = 5;
			// 
			// checkBoxRowDescendingOrder
			// 
			this.checkBoxRowDescendingOrder.AutoSize = true;
			this.checkBoxRowDescendingOrder.Location = new System.Drawing.Point(19, 135);
			this.checkBoxRowDescendingOrder.Name = "checkBoxRowDescendingOrder";
			this.checkBoxRowDescendingOrder.Size = new System.Drawing.Size(147, 17);
			this.checkBoxRowDescendingOrder.TabIndex = 3;
			this.checkBoxRowDescendingOrder.Text = "~OptionDescendingOrder";
			this.checkBoxRowDescendingOrder.UseVisualStyleBackColor = true;
			// 
			// labelRowFirstItem
			// 
			this.labelRowFirstItem.AutoSize = true;
			this.labelRowFirstItem.Location = new System.Drawing.Point(16, 108);
			this.labelRowFirstItem.Name = "labelRowFirstItem";
			this.labelRowFirstItem.Size = new System.Drawing.Size(79, 13);
			this.labelRowFirstItem.TabIndex = 2;
			this.labelRowFirstItem.Text = "~LabelFirstItem";
			// 
			// labelRowNumbering
			// 
			this.labelRowNumbering.AutoSize = true;
			this.labelRowNumbering.Location = new System.Drawing.Point(16, 80);
			this.labelRowNumbering.Name = "labelRowNumbering";
			this.labelRowNumbering.Size = new System.Drawing.Size(91, 13);
			this.labelRowNumbering.TabIndex = 1;
			this.labelRowNumbering.Text = "~LabelNumbering";
			// 
			// checkBoxShowPageDivision
			// 
			this.checkBoxShowPageDivision.AutoSize = true;
			this.checkBoxShowPageDivision.Checked = true;
			this.checkBoxShowPageDivision.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxShowPageDivision.Location = new System.Drawing.Point(4, 6);
			this.checkBoxShowPageDivision.Name = "checkBoxShowPageDivision";
			this.checkBoxShowPageDivision.Size = new System.Drawing.Size(153, 17);
			this.checkBoxShowPageDivision.TabIndex = 11;
			this.checkBoxShowPageDivision.Text = "~OptionShowPageDivision";
			this.checkBoxShowPageDivision.UseVisualStyleBackColor = true;
			// 
			// checkBoxSkipIO
			// 
			this.checkBoxSkipIO.AutoSize = true;
			this.checkBoxSkipIO.Location = new System.Drawing.Point(22, 387);
			this.checkBoxSkipIO.Name = "checkBoxSkipIO";
			this.checkBoxSkipIO.Size = new System.Drawing.Size(146, 17);
			this.checkBoxSkipIO.TabIndex = 12;
			this.checkBoxSkipIO.Text = "~OptionSkipLettersIandO";
			this.checkBoxSkipIO.UseVisualStyleBackColor = true;
			// 
			// TabPageDividerControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.checkBoxSkipIO);
			this.Controls.Add(this.checkBoxShowPageDivision);
			this.Controls.Add(this.groupBoxPageDividerColumns);
			this.Controls.Add(this.groupBoxPageDividerRows);
			this.Name = "TabPageDividerControl";
			this.Size = new System.Drawing.Size(406, 407);
			this.Load += new System.EventHandler(this.OnControl_Load);
			this.groupBoxPageDividerColumns.ResumeLayout(false);
			this.groupBoxPageDividerColumns.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFixedNumberOfColumns)).EndInit();
			this.groupBoxPageDividerRows.ResumeLayout(false);
			this.groupBoxPageDividerRows.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFixedNumberOfRows)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.GroupBox groupBoxPageDividerColumns;
		private System.Windows.Forms.ComboBox comboBoxUnitColumnsWidth;
		private System.Windows.Forms.TextBox textBoxColumnFirstItem;
		private System.Windows.Forms.TextBox textBoxColumnWidth;
		private System.Windows.Forms.ComboBox comboBoxColumnNumbering;
		private System.Windows.Forms.RadioButton radioButtonFixedNumberOfColumns;
		private System.Windows.Forms.NumericUpDown numericUpDownFixedNumberOfColumns;
		private System.Windows.Forms.RadioButton radioButtonColumnWidth;
		private System.Windows.Forms.CheckBox checkBoxColumnDescendingOrder;
		private System.Windows.Forms.Label labelColumnFirstItem;
		private System.Windows.Forms.Label labelColumnNumbering;
		private System.Windows.Forms.GroupBox groupBoxPageDividerRows;
		private System.Windows.Forms.ComboBox comboBoxUnitRowHeight;
		private System.Windows.Forms.TextBox textBoxRowHeight;
		private System.Windows.Forms.RadioButton radioButtonFixedNumberOfRows;
		private System.Windows.Forms.RadioButton radioButtonRowHeight;
		private System.Windows.Forms.TextBox textBoxRowFirstItem;
		private System.Windows.Forms.ComboBox comboBoxRowNumbering;
		private System.Windows.Forms.NumericUpDown numericUpDownFixedNumberOfRows;
		private System.Windows.Forms.CheckBox checkBoxRowDescendingOrder;
		private System.Windows.Forms.Label labelRowFirstItem;
		private System.Windows.Forms.Label labelRowNumbering;
		private System.Windows.Forms.CheckBox checkBoxShowPageDivision;
		private System.Windows.Forms.CheckBox checkBoxSkipIO;
	}
}
