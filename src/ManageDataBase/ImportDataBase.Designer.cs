namespace ManageDataBase
{
    partial class ImportDataBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.dataGridViewPreview = new System.Windows.Forms.DataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textBoxSeperator = new System.Windows.Forms.TextBox();
            this.radioButtonComma = new System.Windows.Forms.RadioButton();
            this.radioButtonOther = new System.Windows.Forms.RadioButton();
            this.radioButtonSemicolon = new System.Windows.Forms.RadioButton();
            this.radioButtonTabulator = new System.Windows.Forms.RadioButton();
            this.groupBoxTextIdentificator = new System.Windows.Forms.GroupBox();
            this.radioButtonTextNone = new System.Windows.Forms.RadioButton();
            this.radioButtonSingleQuote = new System.Windows.Forms.RadioButton();
            this.radioButtonDoubleQuote = new System.Windows.Forms.RadioButton();
            this.comboBoxEncoding = new System.Windows.Forms.ComboBox();
            this.groupBoxEncoding = new System.Windows.Forms.GroupBox();
            this.groupBoxColumnAssignment = new System.Windows.Forms.GroupBox();
            this.buttonInvert = new System.Windows.Forms.Button();
            this.buttonSelectAll = new System.Windows.Forms.Button();
            this.dataGridViewColumns = new System.Windows.Forms.DataGridView();
            this.Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DoImportAttrib = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Attribute = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Type = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.groupBoxPreview = new System.Windows.Forms.GroupBox();
            this.numericUpDownFirstRow = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBoxIsHeader = new System.Windows.Forms.CheckBox();
            this.timerUpdateTable = new System.Windows.Forms.Timer(this.components);
            this.labelError = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPreview)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBoxTextIdentificator.SuspendLayout();
            this.groupBoxEncoding.SuspendLayout();
            this.groupBoxColumnAssignment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewColumns)).BeginInit();
            this.groupBoxPreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFirstRow)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.Location = new System.Drawing.Point(655, 512);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(75, 23);
            this.buttonHelp.TabIndex = 10;
            this.buttonHelp.Text = "~ButtonHelp";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(574, 512);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.TabIndex = 9;
            this.ButtonCancel.Text = "~ButtonCancel";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            // 
            // ButtonOK
            // 
            this.ButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonOK.Location = new System.Drawing.Point(493, 512);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(75, 23);
            this.ButtonOK.TabIndex = 8;
            this.ButtonOK.Text = "~ButtonOK";
            this.ButtonOK.UseVisualStyleBackColor = true;
            this.ButtonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // dataGridViewPreview
            // 
            this.dataGridViewPreview.AllowUserToAddRows = false;
            this.dataGridViewPreview.AllowUserToDeleteRows = false;
            this.dataGridViewPreview.AllowUserToOrderColumns = true;
            this.dataGridViewPreview.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dataGridViewPreview.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewPreview.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewPreview.Location = new System.Drawing.Point(3, 16);
            this.dataGridViewPreview.Name = "dataGridViewPreview";
            this.dataGridViewPreview.ReadOnly = true;
            this.dataGridViewPreview.Size = new System.Drawing.Size(714, 138);
            this.dataGridViewPreview.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textBoxSeperator);
            this.groupBox1.Controls.Add(this.radioButtonComma);
            this.groupBox1.Controls.Add(this.radioButtonOther);
            this.groupBox1.Controls.Add(this.radioButtonSemicolon);
            this.groupBox1.Controls.Add(this.radioButtonTabulator);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(234, 145);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "~LabelColumnDelimiter";
            // 
            // textBoxSeperator
            // 
            this.textBoxSeperator.Location = new System.Drawing.Point(42, 111);
            this.textBoxSeperator.MaxLength = 1;
            this.textBoxSeperator.Name = "textBoxSeperator";
            this.textBoxSeperator.Size = new System.Drawing.Size(31, 20);
            this.textBoxSeperator.TabIndex = 4;
            this.textBoxSeperator.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // radioButtonComma
            // 
            this.radioButtonComma.AutoSize = true;
            this.radioButtonComma.Location = new System.Drawing.Point(23, 42);
            this.radioButtonComma.Name = "radioButtonComma";
            this.radioButtonComma.Size = new System.Drawing.Size(138, 17);
            this.radioButtonComma.TabIndex = 1;
            this.radioButtonComma.TabStop = true;
            this.radioButtonComma.Text = "~OptionDelimiterComma";
            this.radioButtonComma.UseVisualStyleBackColor = true;
            this.radioButtonComma.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChange);
            // 
            // radioButtonOther
            // 
            this.radioButtonOther.AutoSize = true;
            this.radioButtonOther.Location = new System.Drawing.Point(23, 88);
            this.radioButtonOther.Name = "radioButtonOther";
            this.radioButtonOther.Size = new System.Drawing.Size(129, 17);
            this.radioButtonOther.TabIndex = 3;
            this.radioButtonOther.TabStop = true;
            this.radioButtonOther.Text = "~OptionDelimiterOther";
            this.radioButtonOther.UseVisualStyleBackColor = true;
            this.radioButtonOther.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChange);
            // 
            // radioButtonSemicolon
            // 
            this.radioButtonSemicolon.AutoSize = true;
            this.radioButtonSemicolon.Location = new System.Drawing.Point(23, 65);
            this.radioButtonSemicolon.Name = "radioButtonSemicolon";
            this.radioButtonSemicolon.Size = new System.Drawing.Size(152, 17);
            this.radioButtonSemicolon.TabIndex = 2;
            this.radioButtonSemicolon.TabStop = true;
            this.radioButtonSemicolon.Text = "~OptionDelimiterSemicolon";
            this.radioButtonSemicolon.UseVisualStyleBackColor = true;
            this.radioButtonSemicolon.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChange);
            // 
            // radioButtonTabulator
            // 
            this.radioButtonTabulator.AutoSize = true;
            this.radioButtonTabulator.Location = new System.Drawing.Point(23, 19);
            this.radioButtonTabulator.Name = "radioButtonTabulator";
            this.radioButtonTabulator.Size = new System.Drawing.Size(108, 17);
            this.radioButtonTabulator.TabIndex = 0;
            this.radioButtonTabulator.TabStop = true;
            this.radioButtonTabulator.Text = "~OptionTabulator";
            this.radioButtonTabulator.UseVisualStyleBackColor = true;
            this.radioButtonTabulator.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChange);
            // 
            // groupBoxTextIdentificator
            // 
            this.groupBoxTextIdentificator.Controls.Add(this.radioButtonTextNone);
            this.groupBoxTextIdentificator.Controls.Add(this.radioButtonSingleQuote);
            this.groupBoxTextIdentificator.Controls.Add(this.radioButtonDoubleQuote);
            this.groupBoxTextIdentificator.Location = new System.Drawing.Point(12, 163);
            this.groupBoxTextIdentificator.Name = "groupBoxTextIdentificator";
            this.groupBoxTextIdentificator.Size = new System.Drawing.Size(234, 92);
            this.groupBoxTextIdentificator.TabIndex = 1;
            this.groupBoxTextIdentificator.TabStop = false;
            this.groupBoxTextIdentificator.Text = "~LabelTextIdentificator";
            // 
            // radioButtonTextNone
            // 
            this.radioButtonTextNone.AutoSize = true;
            this.radioButtonTextNone.Location = new System.Drawing.Point(23, 65);
            this.radioButtonTextNone.Name = "radioButtonTextNone";
            this.radioButtonTextNone.Size = new System.Drawing.Size(165, 17);
            this.radioButtonTextNone.TabIndex = 2;
            this.radioButtonTextNone.TabStop = true;
            this.radioButtonTextNone.Text = "~OptionTextIdentificatorNone";
            this.radioButtonTextNone.UseVisualStyleBackColor = true;
            this.radioButtonTextNone.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // radioButtonSingleQuote
            // 
            this.radioButtonSingleQuote.AutoSize = true;
            this.radioButtonSingleQuote.Location = new System.Drawing.Point(23, 42);
            this.radioButtonSingleQuote.Name = "radioButtonSingleQuote";
            this.radioButtonSingleQuote.Size = new System.Drawing.Size(121, 17);
            this.radioButtonSingleQuote.TabIndex = 1;
            this.radioButtonSingleQuote.TabStop = true;
            this.radioButtonSingleQuote.Text = "~OptionSingleQuote";
            this.radioButtonSingleQuote.UseVisualStyleBackColor = true;
            this.radioButtonSingleQuote.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // radioButtonDoubleQuote
            // 
            this.radioButtonDoubleQuote.AutoSize = true;
            this.radioButtonDoubleQuote.Location = new System.Drawing.Point(23, 19);
            this.radioButtonDoubleQuote.Name = "radioButtonDoubleQuote";
            this.radioButtonDoubleQuote.Size = new System.Drawing.Size(126, 17);
            this.radioButtonDoubleQuote.TabIndex = 0;
            this.radioButtonDoubleQuote.TabStop = true;
            this.radioButtonDoubleQuote.Text = "~OptionDoubleQuote";
            this.radioButtonDoubleQuote.UseVisualStyleBackColor = true;
            this.radioButtonDoubleQuote.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // comboBoxEncoding
            // 
            this.comboBoxEncoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEncoding.FormattingEnabled = true;
            this.comboBoxEncoding.Location = new System.Drawing.Point(6, 19);
            this.comboBoxEncoding.Name = "comboBoxEncoding";
            this.comboBoxEncoding.Size = new System.Drawing.Size(222, 21);
            this.comboBoxEncoding.TabIndex = 0;
            this.comboBoxEncoding.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // groupBoxEncoding
            // 
            this.groupBoxEncoding.Controls.Add(this.comboBoxEncoding);
            this.groupBoxEncoding.Location = new System.Drawing.Point(12, 261);
            this.groupBoxEncoding.Name = "groupBoxEncoding";
            this.groupBoxEncoding.Size = new System.Drawing.Size(234, 52);
            this.groupBoxEncoding.TabIndex = 2;
            this.groupBoxEncoding.TabStop = false;
            this.groupBoxEncoding.Text = "~LabelCharacterCode";
            // 
            // groupBoxColumnAssignment
            // 
            this.groupBoxColumnAssignment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxColumnAssignment.Controls.Add(this.buttonInvert);
            this.groupBoxColumnAssignment.Controls.Add(this.buttonSelectAll);
            this.groupBoxColumnAssignment.Controls.Add(this.dataGridViewColumns);
            this.groupBoxColumnAssignment.Location = new System.Drawing.Point(252, 12);
            this.groupBoxColumnAssignment.Name = "groupBoxColumnAssignment";
            this.groupBoxColumnAssignment.Size = new System.Drawing.Size(480, 301);
            this.groupBoxColumnAssignment.TabIndex = 3;
            this.groupBoxColumnAssignment.TabStop = false;
            this.groupBoxColumnAssignment.Text = "~LabelColumnAssignment";
            // 
            // buttonInvert
            // 
            this.buttonInvert.Location = new System.Drawing.Point(155, 272);
            this.buttonInvert.Name = "buttonInvert";
            this.buttonInvert.Size = new System.Drawing.Size(143, 23);
            this.buttonInvert.TabIndex = 2;
            this.buttonInvert.Text = "~ButtonInvertSelection";
            this.buttonInvert.UseVisualStyleBackColor = true;
            this.buttonInvert.Click += new System.EventHandler(this.buttonInvert_Click);
            // 
            // buttonSelectAll
            // 
            this.buttonSelectAll.Location = new System.Drawing.Point(6, 272);
            this.buttonSelectAll.Name = "buttonSelectAll";
            this.buttonSelectAll.Size = new System.Drawing.Size(143, 23);
            this.buttonSelectAll.TabIndex = 1;
            this.buttonSelectAll.Text = "~ButtonSelectAll";
            this.buttonSelectAll.UseVisualStyleBackColor = true;
            this.buttonSelectAll.Click += new System.EventHandler(this.buttonSelectAll_Click);
            // 
            // dataGridViewColumns
            // 
            this.dataGridViewColumns.AllowUserToAddRows = false;
            this.dataGridViewColumns.AllowUserToDeleteRows = false;
            this.dataGridViewColumns.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewColumns.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewColumns.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewColumns.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column,
            this.DoImportAttrib,
            this.Attribute,
            this.Type});
            this.dataGridViewColumns.Dock = System.Windows.Forms.DockStyle.Top;
            this.dataGridViewColumns.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewColumns.Location = new System.Drawing.Point(3, 16);
            this.dataGridViewColumns.Name = "dataGridViewColumns";
            this.dataGridViewColumns.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewColumns.ShowEditingIcon = false;
            this.dataGridViewColumns.Size = new System.Drawing.Size(474, 250);
            this.dataGridViewColumns.TabIndex = 0;
            this.dataGridViewColumns.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewPreview_CellContentClick);
            this.dataGridViewColumns.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridViewPreview_EditingControlShowing);
            // 
            // Column
            // 
            this.Column.HeaderText = "~LabelColumn";
            this.Column.Name = "Column";
            this.Column.ReadOnly = true;
            // 
            // DoImportAttrib
            // 
            this.DoImportAttrib.HeaderText = "~OptionDoImportAttribute";
            this.DoImportAttrib.Name = "DoImportAttrib";
            // 
            // Attribute
            // 
            this.Attribute.HeaderText = "~OptionPredefinedAttribute";
            this.Attribute.Name = "Attribute";
            this.Attribute.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Attribute.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // Type
            // 
            this.Type.HeaderText = "~LabelDataType";
            this.Type.Name = "Type";
            // 
            // groupBoxPreview
            // 
            this.groupBoxPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxPreview.Controls.Add(this.dataGridViewPreview);
            this.groupBoxPreview.Location = new System.Drawing.Point(12, 345);
            this.groupBoxPreview.Name = "groupBoxPreview";
            this.groupBoxPreview.Size = new System.Drawing.Size(720, 157);
            this.groupBoxPreview.TabIndex = 7;
            this.groupBoxPreview.TabStop = false;
            this.groupBoxPreview.Text = "~LabelPreview";
            // 
            // numericUpDownFirstRow
            // 
            this.numericUpDownFirstRow.Location = new System.Drawing.Point(407, 318);
            this.numericUpDownFirstRow.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownFirstRow.Name = "numericUpDownFirstRow";
            this.numericUpDownFirstRow.Size = new System.Drawing.Size(61, 20);
            this.numericUpDownFirstRow.TabIndex = 6;
            this.numericUpDownFirstRow.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownFirstRow.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownFirstRow.ValueChanged += new System.EventHandler(this.numericUpDownFirstRow_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(252, 320);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(108, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "~LabelFirstTableRow";
            // 
            // checkBoxIsHeader
            // 
            this.checkBoxIsHeader.AutoSize = true;
            this.checkBoxIsHeader.Location = new System.Drawing.Point(18, 319);
            this.checkBoxIsHeader.Name = "checkBoxIsHeader";
            this.checkBoxIsHeader.Size = new System.Drawing.Size(183, 17);
            this.checkBoxIsHeader.TabIndex = 4;
            this.checkBoxIsHeader.Text = "~OptionFirstRowIsColumnHeader";
            this.checkBoxIsHeader.UseVisualStyleBackColor = true;
            this.checkBoxIsHeader.CheckedChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            // 
            // timerUpdateTable
            // 
            this.timerUpdateTable.Interval = 500;
            this.timerUpdateTable.Tick += new System.EventHandler(this.timerUpdateTable_Tick);
            // 
            // labelError
            // 
            this.labelError.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelError.AutoSize = true;
            this.labelError.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelError.ForeColor = System.Drawing.Color.Red;
            this.labelError.Location = new System.Drawing.Point(15, 515);
            this.labelError.Name = "labelError";
            this.labelError.Size = new System.Drawing.Size(49, 17);
            this.labelError.TabIndex = 11;
            this.labelError.Text = "Error!";
            this.labelError.Visible = false;
            // 
            // ImportDataBase
            // 
            this.AcceptButton = this.ButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(742, 547);
            this.Controls.Add(this.labelError);
            this.Controls.Add(this.checkBoxIsHeader);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.numericUpDownFirstRow);
            this.Controls.Add(this.groupBoxPreview);
            this.Controls.Add(this.groupBoxColumnAssignment);
            this.Controls.Add(this.groupBoxEncoding);
            this.Controls.Add(this.groupBoxTextIdentificator);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOK);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 500);
            this.Name = "ImportDataBase";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ImportDataBase";
            this.Load += new System.EventHandler(this.dialogueProdDBLoad);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPreview)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBoxTextIdentificator.ResumeLayout(false);
            this.groupBoxTextIdentificator.PerformLayout();
            this.groupBoxEncoding.ResumeLayout(false);
            this.groupBoxColumnAssignment.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewColumns)).EndInit();
            this.groupBoxPreview.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFirstRow)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.Button buttonHelp;
        public System.Windows.Forms.Button ButtonCancel;
        public System.Windows.Forms.Button ButtonOK;
        private System.Windows.Forms.DataGridView dataGridViewPreview;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox textBoxSeperator;
        private System.Windows.Forms.RadioButton radioButtonComma;
        private System.Windows.Forms.RadioButton radioButtonOther;
        private System.Windows.Forms.RadioButton radioButtonSemicolon;
        private System.Windows.Forms.RadioButton radioButtonTabulator;
        private System.Windows.Forms.GroupBox groupBoxTextIdentificator;
        private System.Windows.Forms.RadioButton radioButtonTextNone;
        private System.Windows.Forms.RadioButton radioButtonSingleQuote;
        private System.Windows.Forms.RadioButton radioButtonDoubleQuote;
        private System.Windows.Forms.ComboBox comboBoxEncoding;
        private System.Windows.Forms.GroupBox groupBoxEncoding;
        private System.Windows.Forms.GroupBox groupBoxColumnAssignment;
        private System.Windows.Forms.DataGridView dataGridViewColumns;
        private System.Windows.Forms.GroupBox groupBoxPreview;
        private System.Windows.Forms.NumericUpDown numericUpDownFirstRow;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkBoxIsHeader;
        private System.Windows.Forms.Button buttonInvert;
        private System.Windows.Forms.Button buttonSelectAll;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column;
        private System.Windows.Forms.DataGridViewCheckBoxColumn DoImportAttrib;
        private System.Windows.Forms.DataGridViewComboBoxColumn Attribute;
        private System.Windows.Forms.DataGridViewComboBoxColumn Type;
        private System.Windows.Forms.Timer timerUpdateTable;
        private System.Windows.Forms.Label labelError;
    }
}
