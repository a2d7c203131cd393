namespace ManageDataBase
{
    partial class ExportDataBase
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.buttonHelp = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.groupBoxCharacterCode = new System.Windows.Forms.GroupBox();
            this.comboBoxCharacterCode = new System.Windows.Forms.ComboBox();
            this.groupBoxTextIdentifier = new System.Windows.Forms.GroupBox();
            this.DoExportQuoteNone = new System.Windows.Forms.RadioButton();
            this.DoExportQuote1 = new System.Windows.Forms.RadioButton();
            this.DoExportQuote = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textDelimOther = new System.Windows.Forms.TextBox();
            this.radioDelimComma = new System.Windows.Forms.RadioButton();
            this.radioDelimOther = new System.Windows.Forms.RadioButton();
            this.radioDelimSemicolon = new System.Windows.Forms.RadioButton();
            this.radioDelimTab = new System.Windows.Forms.RadioButton();
            this.textAddAttribute = new System.Windows.Forms.CheckBox();
            this.groupBoxPreview = new System.Windows.Forms.GroupBox();
            this.textPreview = new System.Windows.Forms.TextBox();
            this.groupBoxColumns = new System.Windows.Forms.GroupBox();
            this.vScrollBarColumns = new System.Windows.Forms.VScrollBar();
            this.buttonInvertSelection = new System.Windows.Forms.Button();
            this.buttonSelectAll = new System.Windows.Forms.Button();
            this.dataGridViewColumns = new System.Windows.Forms.DataGridView();
            this.Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DoExportAttrib = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.groupBoxCharacterCode.SuspendLayout();
            this.groupBoxTextIdentifier.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBoxPreview.SuspendLayout();
            this.groupBoxColumns.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewColumns)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.Location = new System.Drawing.Point(555, 512);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(75, 23);
            this.buttonHelp.TabIndex = 13;
            this.buttonHelp.Text = "~ButtonHelp";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(474, 512);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.TabIndex = 12;
            this.ButtonCancel.Text = "~ButtonCancel";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            // 
            // ButtonOK
            // 
            this.ButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonOK.Location = new System.Drawing.Point(393, 512);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(75, 23);
            this.ButtonOK.TabIndex = 11;
            this.ButtonOK.Text = "~ButtonOK";
            this.ButtonOK.UseVisualStyleBackColor = true;
            this.ButtonOK.Click += new System.EventHandler(this.SetCharacterEncoding);
            // 
            // groupBoxCharacterCode
            // 
            this.groupBoxCharacterCode.Controls.Add(this.comboBoxCharacterCode);
            this.groupBoxCharacterCode.Location = new System.Drawing.Point(12, 261);
            this.groupBoxCharacterCode.Name = "groupBoxCharacterCode";
            this.groupBoxCharacterCode.Size = new System.Drawing.Size(234, 52);
            this.groupBoxCharacterCode.TabIndex = 16;
            this.groupBoxCharacterCode.TabStop = false;
            this.groupBoxCharacterCode.Text = "~LabelCharacterCode";
            // 
            // comboBoxCharacterCode
            // 
            this.comboBoxCharacterCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCharacterCode.FormattingEnabled = true;
            this.comboBoxCharacterCode.Location = new System.Drawing.Point(6, 19);
            this.comboBoxCharacterCode.Name = "comboBoxCharacterCode";
            this.comboBoxCharacterCode.Size = new System.Drawing.Size(222, 21);
            this.comboBoxCharacterCode.TabIndex = 0;
            // 
            // groupBoxTextIdentifier
            // 
            this.groupBoxTextIdentifier.Controls.Add(this.DoExportQuoteNone);
            this.groupBoxTextIdentifier.Controls.Add(this.DoExportQuote1);
            this.groupBoxTextIdentifier.Controls.Add(this.DoExportQuote);
            this.groupBoxTextIdentifier.Location = new System.Drawing.Point(12, 163);
            this.groupBoxTextIdentifier.Name = "groupBoxTextIdentifier";
            this.groupBoxTextIdentifier.Size = new System.Drawing.Size(234, 92);
            this.groupBoxTextIdentifier.TabIndex = 15;
            this.groupBoxTextIdentifier.TabStop = false;
            this.groupBoxTextIdentifier.Text = "~LabelTextIdentificator";
            // 
            // DoExportQuoteNone
            // 
            this.DoExportQuoteNone.AutoSize = true;
            this.DoExportQuoteNone.Location = new System.Drawing.Point(23, 65);
            this.DoExportQuoteNone.Name = "DoExportQuoteNone";
            this.DoExportQuoteNone.Size = new System.Drawing.Size(165, 17);
            this.DoExportQuoteNone.TabIndex = 2;
            this.DoExportQuoteNone.TabStop = true;
            this.DoExportQuoteNone.Text = "~OptionTextIdentificatorNone";
            this.DoExportQuoteNone.UseVisualStyleBackColor = true;
            this.DoExportQuoteNone.CheckedChanged += new System.EventHandler(this.DoExportQuote_CheckedChanged);
            // 
            // DoExportQuote1
            // 
            this.DoExportQuote1.AutoSize = true;
            this.DoExportQuote1.Location = new System.Drawing.Point(23, 42);
            this.DoExportQuote1.Name = "DoExportQuote1";
            this.DoExportQuote1.Size = new System.Drawing.Size(121, 17);
            this.DoExportQuote1.TabIndex = 1;
            this.DoExportQuote1.TabStop = true;
            this.DoExportQuote1.Text = "~OptionSingleQuote";
            this.DoExportQuote1.UseVisualStyleBackColor = true;
            this.DoExportQuote1.CheckedChanged += new System.EventHandler(this.DoExportQuote_CheckedChanged);
            // 
            // DoExportQuote
            // 
            this.DoExportQuote.AutoSize = true;
            this.DoExportQuote.Location = new System.Drawing.Point(23, 19);
            this.DoExportQuote.Name = "DoExportQuote";
            this.DoExportQuote.Size = new System.Drawing.Size(126, 17);
            this.DoExportQuote.TabIndex = 0;
            this.DoExportQuote.TabStop = true;
            this.DoExportQuote.Text = "~OptionDoubleQuote";
            this.DoExportQuote.UseVisualStyleBackColor = true;
            this.DoExportQuote.CheckedChanged += new System.EventHandler(this.DoExportQuote_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textDelimOther);
            this.groupBox1.Controls.Add(this.radioDelimComma);
            this.groupBox1.Controls.Add(this.radioDelimOther);
            this.groupBox1.Controls.Add(this.radioDelimSemicolon);
            this.groupBox1.Controls.Add(this.radioDelimTab);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(234, 145);
            this.groupBox1.TabIndex = 14;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "~LabelColumnDelimiter";
            // 
            // textDelimOther
            // 
            this.textDelimOther.Location = new System.Drawing.Point(42, 111);
            this.textDelimOther.MaxLength = 1;
            this.textDelimOther.Name = "textDelimOther";
            this.textDelimOther.Size = new System.Drawing.Size(31, 20);
            this.textDelimOther.TabIndex = 4;
            this.textDelimOther.TextChanged += new System.EventHandler(this.textDelimOther_TextChanged);
            // 
            // radioDelimComma
            // 
            this.radioDelimComma.AutoSize = true;
            this.radioDelimComma.Location = new System.Drawing.Point(23, 42);
            this.radioDelimComma.Name = "radioDelimComma";
            this.radioDelimComma.Size = new System.Drawing.Size(138, 17);
            this.radioDelimComma.TabIndex = 1;
            this.radioDelimComma.TabStop = true;
            this.radioDelimComma.Text = "~OptionDelimiterComma";
            this.radioDelimComma.UseVisualStyleBackColor = true;
            this.radioDelimComma.CheckedChanged += new System.EventHandler(this.radioDelim_CheckedChanged);
            // 
            // radioDelimOther
            // 
            this.radioDelimOther.AutoSize = true;
            this.radioDelimOther.Location = new System.Drawing.Point(23, 88);
            this.radioDelimOther.Name = "radioDelimOther";
            this.radioDelimOther.Size = new System.Drawing.Size(129, 17);
            this.radioDelimOther.TabIndex = 3;
            this.radioDelimOther.TabStop = true;
            this.radioDelimOther.Text = "~OptionDelimiterOther";
            this.radioDelimOther.UseVisualStyleBackColor = true;
            this.radioDelimOther.CheckedChanged += new System.EventHandler(this.radioDelim_CheckedChanged);
            // 
            // radioDelimSemicolon
            // 
            this.radioDelimSemicolon.AutoSize = true;
            this.radioDelimSemicolon.Location = new System.Drawing.Point(23, 65);
            this.radioDelimSemicolon.Name = "radioDelimSemicolon";
            this.radioDelimSemicolon.Size = new System.Drawing.Size(152, 17);
            this.radioDelimSemicolon.TabIndex = 2;
            this.radioDelimSemicolon.TabStop = true;
            this.radioDelimSemicolon.Text = "~OptionDelimiterSemicolon";
            this.radioDelimSemicolon.UseVisualStyleBackColor = true;
            this.radioDelimSemicolon.CheckedChanged += new System.EventHandler(this.radioDelim_CheckedChanged);
            // 
            // radioDelimTab
            // 
            this.radioDelimTab.AutoSize = true;
            this.radioDelimTab.Location = new System.Drawing.Point(23, 19);
            this.radioDelimTab.Name = "radioDelimTab";
            this.radioDelimTab.Size = new System.Drawing.Size(108, 17);
            this.radioDelimTab.TabIndex = 0;
            this.radioDelimTab.TabStop = true;
            this.radioDelimTab.Text = "~OptionTabulator";
            this.radioDelimTab.UseVisualStyleBackColor = true;
            this.radioDelimTab.CheckedChanged += new System.EventHandler(this.radioDelim_CheckedChanged);
            // 
            // textAddAttribute
            // 
            this.textAddAttribute.AutoSize = true;
            this.textAddAttribute.Location = new System.Drawing.Point(18, 319);
            this.textAddAttribute.Name = "textAddAttribute";
            this.textAddAttribute.Size = new System.Drawing.Size(164, 17);
            this.textAddAttribute.TabIndex = 18;
            this.textAddAttribute.Text = "~OptionExportColumnHeader";
            this.textAddAttribute.UseVisualStyleBackColor = true;
            this.textAddAttribute.CheckedChanged += new System.EventHandler(this.checkBoxShowAttributes_CheckedChanged);
            // 
            // groupBoxPreview
            // 
            this.groupBoxPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxPreview.Controls.Add(this.textPreview);
            this.groupBoxPreview.Location = new System.Drawing.Point(12, 345);
            this.groupBoxPreview.Name = "groupBoxPreview";
            this.groupBoxPreview.Size = new System.Drawing.Size(620, 157);
            this.groupBoxPreview.TabIndex = 19;
            this.groupBoxPreview.TabStop = false;
            this.groupBoxPreview.Text = "~LabelPreview";
            // 
            // textPreview
            // 
            this.textPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textPreview.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textPreview.Location = new System.Drawing.Point(3, 16);
            this.textPreview.Multiline = true;
            this.textPreview.Name = "textPreview";
            this.textPreview.ReadOnly = true;
            this.textPreview.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textPreview.Size = new System.Drawing.Size(614, 138);
            this.textPreview.TabIndex = 0;
            this.textPreview.WordWrap = false;
            // 
            // groupBoxColumns
            // 
            this.groupBoxColumns.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxColumns.Controls.Add(this.vScrollBarColumns);
            this.groupBoxColumns.Controls.Add(this.buttonInvertSelection);
            this.groupBoxColumns.Controls.Add(this.buttonSelectAll);
            this.groupBoxColumns.Controls.Add(this.dataGridViewColumns);
            this.groupBoxColumns.Location = new System.Drawing.Point(252, 12);
            this.groupBoxColumns.Name = "groupBoxColumns";
            this.groupBoxColumns.Size = new System.Drawing.Size(380, 301);
            this.groupBoxColumns.TabIndex = 20;
            this.groupBoxColumns.TabStop = false;
            this.groupBoxColumns.Text = "~LabelColumnSelection";
            // 
            // vScrollBarColumns
            // 
            this.vScrollBarColumns.LargeChange = 1;
            this.vScrollBarColumns.Location = new System.Drawing.Point(3, 125);
            this.vScrollBarColumns.Name = "vScrollBarColumns";
            this.vScrollBarColumns.Size = new System.Drawing.Size(34, 34);
            this.vScrollBarColumns.TabIndex = 3;
            this.vScrollBarColumns.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBarColumns_Scroll);
            // 
            // buttonInvertSelection
            // 
            this.buttonInvertSelection.Location = new System.Drawing.Point(189, 272);
            this.buttonInvertSelection.Name = "buttonInvertSelection";
            this.buttonInvertSelection.Size = new System.Drawing.Size(143, 23);
            this.buttonInvertSelection.TabIndex = 2;
            this.buttonInvertSelection.Text = "~ButtonInvertSelection";
            this.buttonInvertSelection.UseVisualStyleBackColor = true;
            this.buttonInvertSelection.Click += new System.EventHandler(this.buttonInvertSelection_Click);
            // 
            // buttonSelectAll
            // 
            this.buttonSelectAll.Location = new System.Drawing.Point(40, 272);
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
            this.dataGridViewColumns.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewColumns.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewColumns.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewColumns.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewColumns.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column,
            this.DoExportAttrib});
            this.dataGridViewColumns.Location = new System.Drawing.Point(40, 16);
            this.dataGridViewColumns.Name = "dataGridViewColumns";
            this.dataGridViewColumns.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewColumns.Size = new System.Drawing.Size(337, 250);
            this.dataGridViewColumns.TabIndex = 0;
            this.dataGridViewColumns.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewColumns_CellContentClick);
            // 
            // Column
            // 
            this.Column.HeaderText = "~LabelColumn";
            this.Column.Name = "Column";
            this.Column.ReadOnly = true;
            // 
            // DoExportAttrib
            // 
            this.DoExportAttrib.HeaderText = "~OptionDoExportAttribute";
            this.DoExportAttrib.Name = "DoExportAttrib";
            // 
            // ExportDataBase
            // 
            this.AcceptButton = this.ButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(642, 547);
            this.Controls.Add(this.groupBoxColumns);
            this.Controls.Add(this.groupBoxPreview);
            this.Controls.Add(this.textAddAttribute);
            this.Controls.Add(this.groupBoxCharacterCode);
            this.Controls.Add(this.groupBoxTextIdentifier);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOK);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(650, 500);
            this.Name = "ExportDataBase";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ExportDataBase";
            this.Load += new System.EventHandler(this.DataExport_Load);
            this.groupBoxCharacterCode.ResumeLayout(false);
            this.groupBoxTextIdentifier.ResumeLayout(false);
            this.groupBoxTextIdentifier.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBoxPreview.ResumeLayout(false);
            this.groupBoxPreview.PerformLayout();
            this.groupBoxColumns.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewColumns)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.Button buttonHelp;
        public System.Windows.Forms.Button ButtonCancel;
        public System.Windows.Forms.Button ButtonOK;
        private System.Windows.Forms.GroupBox groupBoxCharacterCode;
        private System.Windows.Forms.ComboBox comboBoxCharacterCode;
        private System.Windows.Forms.GroupBox groupBoxTextIdentifier;
        private System.Windows.Forms.RadioButton DoExportQuoteNone;
        private System.Windows.Forms.RadioButton DoExportQuote1;
        private System.Windows.Forms.RadioButton DoExportQuote;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox textDelimOther;
        private System.Windows.Forms.RadioButton radioDelimComma;
        private System.Windows.Forms.RadioButton radioDelimOther;
        private System.Windows.Forms.RadioButton radioDelimSemicolon;
        private System.Windows.Forms.RadioButton radioDelimTab;
        private System.Windows.Forms.CheckBox textAddAttribute;
        private System.Windows.Forms.GroupBox groupBoxPreview;
        private System.Windows.Forms.TextBox textPreview;
        private System.Windows.Forms.GroupBox groupBoxColumns;
        private System.Windows.Forms.Button buttonInvertSelection;
        private System.Windows.Forms.Button buttonSelectAll;
        private System.Windows.Forms.DataGridView dataGridViewColumns;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column;
        private System.Windows.Forms.DataGridViewCheckBoxColumn DoExportAttrib;
        private System.Windows.Forms.VScrollBar vScrollBarColumns;
    }
}
