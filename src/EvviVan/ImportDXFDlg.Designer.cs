namespace EvviVan
{
    partial class ImportDXFDlg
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbPaperWidth = new System.Windows.Forms.TextBox();
            this.comboBoxUnit = new System.Windows.Forms.ComboBox();
            this.tbPaperHeight = new System.Windows.Forms.TextBox();
            this.lPaperHeight = new System.Windows.Forms.Label();
            this.lPaperWidth = new System.Windows.Forms.Label();
            this.lPercent = new System.Windows.Forms.Label();
            this.upDownScale = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.bHelp = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.pictureBoxPreview = new System.Windows.Forms.PictureBox();
            this.comboBoxPaperSize = new System.Windows.Forms.ComboBox();
            this.cbFitToPaper = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.radioOrientationPortrait = new System.Windows.Forms.RadioButton();
            this.radioOrientationLandscape = new System.Windows.Forms.RadioButton();
            this.cbIncludePaper = new System.Windows.Forms.CheckBox();
            this.checkBoxUseDXF = new System.Windows.Forms.CheckBox();
            this.cbIncludeHidden = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.upDownScale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).BeginInit();
            this.SuspendLayout();
            // 
            // tbPaperWidth
            // 
            this.tbPaperWidth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tbPaperWidth.Location = new System.Drawing.Point(79, 507);
            this.tbPaperWidth.Name = "tbPaperWidth";
            this.tbPaperWidth.ReadOnly = true;
            this.tbPaperWidth.Size = new System.Drawing.Size(70, 20);
            this.tbPaperWidth.TabIndex = 6;
            // 
            // comboBoxUnit
            // 
            this.comboBoxUnit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.comboBoxUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUnit.FormattingEnabled = true;
            this.comboBoxUnit.Items.AddRange(new object[] {
            "mm",
            "cm",
            "in"});
            this.comboBoxUnit.Location = new System.Drawing.Point(171, 522);
            this.comboBoxUnit.Name = "comboBoxUnit";
            this.comboBoxUnit.Size = new System.Drawing.Size(78, 21);
            this.comboBoxUnit.TabIndex = 7;
            this.comboBoxUnit.SelectedIndexChanged += new System.EventHandler(this.comboBoxUnit_SelectedIndexChanged);
            // 
            // tbPaperHeight
            // 
            this.tbPaperHeight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tbPaperHeight.Location = new System.Drawing.Point(79, 533);
            this.tbPaperHeight.Name = "tbPaperHeight";
            this.tbPaperHeight.ReadOnly = true;
            this.tbPaperHeight.Size = new System.Drawing.Size(70, 20);
            this.tbPaperHeight.TabIndex = 4;
            // 
            // lPaperHeight
            // 
            this.lPaperHeight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lPaperHeight.AutoSize = true;
            this.lPaperHeight.Location = new System.Drawing.Point(16, 536);
            this.lPaperHeight.Name = "lPaperHeight";
            this.lPaperHeight.Size = new System.Drawing.Size(99, 13);
            this.lPaperHeight.TabIndex = 5;
            this.lPaperHeight.Text = "~LabelPaperHeight";
            // 
            // lPaperWidth
            // 
            this.lPaperWidth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lPaperWidth.AutoSize = true;
            this.lPaperWidth.Location = new System.Drawing.Point(16, 510);
            this.lPaperWidth.Name = "lPaperWidth";
            this.lPaperWidth.Size = new System.Drawing.Size(96, 13);
            this.lPaperWidth.TabIndex = 3;
            this.lPaperWidth.Text = "~LabelPaperWidth";
            // 
            // lPercent
            // 
            this.lPercent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lPercent.AutoSize = true;
            this.lPercent.Location = new System.Drawing.Point(156, 472);
            this.lPercent.Name = "lPercent";
            this.lPercent.Size = new System.Drawing.Size(15, 13);
            this.lPercent.TabIndex = 2;
            this.lPercent.Text = "%";
            // 
            // upDownScale
            // 
            this.upDownScale.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.upDownScale.Location = new System.Drawing.Point(79, 470);
            this.upDownScale.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.upDownScale.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.upDownScale.Name = "upDownScale";
            this.upDownScale.Size = new System.Drawing.Size(71, 20);
            this.upDownScale.TabIndex = 1;
            this.upDownScale.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.upDownScale.ValueChanged += new System.EventHandler(this.upDownScale_ValueChanged);
            this.upDownScale.KeyUp += new System.Windows.Forms.KeyEventHandler(this.upDownScale_KeyUp);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 472);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "~LabelScale";
            // 
            // bHelp
            // 
            this.bHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bHelp.Location = new System.Drawing.Point(287, 573);
            this.bHelp.Name = "bHelp";
            this.bHelp.Size = new System.Drawing.Size(75, 23);
            this.bHelp.TabIndex = 11;
            this.bHelp.Text = "~ButtonHelp";
            this.bHelp.UseVisualStyleBackColor = true;
            this.bHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(206, 573);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.TabIndex = 10;
            this.ButtonCancel.Text = "~ButtonCancel";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            // 
            // ButtonOK
            // 
            this.ButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonOK.Location = new System.Drawing.Point(125, 573);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(75, 23);
            this.ButtonOK.TabIndex = 9;
            this.ButtonOK.Text = "~ButtonOK";
            this.ButtonOK.UseVisualStyleBackColor = true;
            this.ButtonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // pictureBoxPreview
            // 
            this.pictureBoxPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxPreview.Location = new System.Drawing.Point(12, 83);
            this.pictureBoxPreview.Name = "pictureBoxPreview";
            this.pictureBoxPreview.Size = new System.Drawing.Size(350, 299);
            this.pictureBoxPreview.TabIndex = 28;
            this.pictureBoxPreview.TabStop = false;
            this.pictureBoxPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxPreview_Paint);
            // 
            // comboBoxPaperSize
            // 
            this.comboBoxPaperSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPaperSize.FormattingEnabled = true;
            this.comboBoxPaperSize.Items.AddRange(new object[] {
            "DIN A5: 148 x  210 mm",
            "DIN A4: 210 x  297 mm",
            "DIN A3: 297 x  420 mm",
            "DIN A2: 420 x  594 mm",
            "DIN A1: 594 x  841 mm",
            "DIN A0: 841 x 1189 mm",
            "US A (Letter): 8.5 x 11 in",
            "Legal: 8.5 x 14 in",
            "US B: 11 x 17 in",
            "US C: 17 x 22 in",
            "US D: 22 x 34 in",
            "US E: 34 x 44 in"});
            this.comboBoxPaperSize.Location = new System.Drawing.Point(110, 12);
            this.comboBoxPaperSize.Name = "comboBoxPaperSize";
            this.comboBoxPaperSize.Size = new System.Drawing.Size(230, 21);
            this.comboBoxPaperSize.TabIndex = 13;
            this.comboBoxPaperSize.SelectedIndexChanged += new System.EventHandler(this.comboBoxPaperSize_SelectedIndexChanged);
            // 
            // cbFitToPaper
            // 
            this.cbFitToPaper.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbFitToPaper.AutoSize = true;
            this.cbFitToPaper.Location = new System.Drawing.Point(177, 471);
            this.cbFitToPaper.Name = "cbFitToPaper";
            this.cbFitToPaper.Size = new System.Drawing.Size(136, 17);
            this.cbFitToPaper.TabIndex = 8;
            this.cbFitToPaper.Text = "~OptionFitToPaperSize";
            this.cbFitToPaper.UseVisualStyleBackColor = true;
            this.cbFitToPaper.CheckedChanged += new System.EventHandler(this.cbFitToPaper_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(92, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "~TabDrawingSize";
            // 
            // radioOrientationPortrait
            // 
            this.radioOrientationPortrait.AutoSize = true;
            this.radioOrientationPortrait.Checked = true;
            this.radioOrientationPortrait.Location = new System.Drawing.Point(15, 37);
            this.radioOrientationPortrait.Name = "radioOrientationPortrait";
            this.radioOrientationPortrait.Size = new System.Drawing.Size(175, 17);
            this.radioOrientationPortrait.TabIndex = 14;
            this.radioOrientationPortrait.TabStop = true;
            this.radioOrientationPortrait.Text = "~OptionPaperOrientationPortrait";
            this.radioOrientationPortrait.UseVisualStyleBackColor = true;
            this.radioOrientationPortrait.CheckedChanged += new System.EventHandler(this.radioOrientationA3_CheckedChanged);
            // 
            // radioOrientationLandscape
            // 
            this.radioOrientationLandscape.AutoSize = true;
            this.radioOrientationLandscape.Location = new System.Drawing.Point(15, 60);
            this.radioOrientationLandscape.Name = "radioOrientationLandscape";
            this.radioOrientationLandscape.Size = new System.Drawing.Size(195, 17);
            this.radioOrientationLandscape.TabIndex = 15;
            this.radioOrientationLandscape.Text = "~OptionPaperOrientationLandscape";
            this.radioOrientationLandscape.UseVisualStyleBackColor = true;
            this.radioOrientationLandscape.CheckedChanged += new System.EventHandler(this.radioOrientationA3_CheckedChanged);
            // 
            // cbIncludePaper
            // 
            this.cbIncludePaper.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbIncludePaper.AutoSize = true;
            this.cbIncludePaper.Checked = true;
            this.cbIncludePaper.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbIncludePaper.Location = new System.Drawing.Point(19, 388);
            this.cbIncludePaper.Name = "cbIncludePaper";
            this.cbIncludePaper.Size = new System.Drawing.Size(208, 17);
            this.cbIncludePaper.TabIndex = 16;
            this.cbIncludePaper.Text = "~OptionIncludeObjectsOnPaperSpace";
            this.cbIncludePaper.UseVisualStyleBackColor = true;
            this.cbIncludePaper.CheckedChanged += new System.EventHandler(this.cbIncludePaper_CheckedChanged);
            // 
            // checkBoxUseDXF
            // 
            this.checkBoxUseDXF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxUseDXF.AutoSize = true;
            this.checkBoxUseDXF.Checked = true;
            this.checkBoxUseDXF.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxUseDXF.Location = new System.Drawing.Point(19, 411);
            this.checkBoxUseDXF.Name = "checkBoxUseDXF";
            this.checkBoxUseDXF.Size = new System.Drawing.Size(209, 17);
            this.checkBoxUseDXF.TabIndex = 17;
            this.checkBoxUseDXF.Text = "~OptionIncludeObjectsOnModelSpace";
            this.checkBoxUseDXF.UseVisualStyleBackColor = true;
            this.checkBoxUseDXF.CheckedChanged += new System.EventHandler(this.checkBoxModelSppace_CheckedChanged);
            // 
            // cbIncludeHidden
            // 
            this.cbIncludeHidden.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbIncludeHidden.AutoSize = true;
            this.cbIncludeHidden.Location = new System.Drawing.Point(19, 434);
            this.cbIncludeHidden.Name = "cbIncludeHidden";
            this.cbIncludeHidden.Size = new System.Drawing.Size(169, 17);
            this.cbIncludeHidden.TabIndex = 18;
            this.cbIncludeHidden.Text = "~OptionIncludeHiddenObjects";
            this.cbIncludeHidden.UseVisualStyleBackColor = true;
            this.cbIncludeHidden.CheckedChanged += new System.EventHandler(this.cbOptIncludeHidden_CheckedChanged);
            // 
            // ImportDXFDlg
            // 
            this.AcceptButton = this.ButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(374, 608);
            this.Controls.Add(this.cbIncludeHidden);
            this.Controls.Add(this.checkBoxUseDXF);
            this.Controls.Add(this.cbIncludePaper);
            this.Controls.Add(this.radioOrientationLandscape);
            this.Controls.Add(this.radioOrientationPortrait);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbFitToPaper);
            this.Controls.Add(this.comboBoxPaperSize);
            this.Controls.Add(this.pictureBoxPreview);
            this.Controls.Add(this.bHelp);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOK);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lPercent);
            this.Controls.Add(this.upDownScale);
            this.Controls.Add(this.tbPaperWidth);
            this.Controls.Add(this.comboBoxUnit);
            this.Controls.Add(this.tbPaperHeight);
            this.Controls.Add(this.lPaperHeight);
            this.Controls.Add(this.lPaperWidth);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(390, 597);
            this.Name = "ImportDXFDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ImportDXFDlg";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ImportDXFDlg_FormClosing);
            this.Load += new System.EventHandler(this.ImportDXF_Load);
            this.Resize += new System.EventHandler(this.ImportDXF_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.upDownScale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox tbPaperWidth;
        private System.Windows.Forms.ComboBox comboBoxUnit;
        private System.Windows.Forms.TextBox tbPaperHeight;
        private System.Windows.Forms.Label lPaperHeight;
        private System.Windows.Forms.Label lPaperWidth;
        private System.Windows.Forms.Label lPercent;
        private System.Windows.Forms.NumericUpDown upDownScale;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.Button bHelp;
        public System.Windows.Forms.Button ButtonCancel;
        public System.Windows.Forms.Button ButtonOK;
        private System.Windows.Forms.PictureBox pictureBoxPreview;
        private System.Windows.Forms.ComboBox comboBoxPaperSize;
        private System.Windows.Forms.CheckBox cbFitToPaper;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton radioOrientationPortrait;
        private System.Windows.Forms.RadioButton radioOrientationLandscape;
        private System.Windows.Forms.CheckBox cbIncludePaper;
        private System.Windows.Forms.CheckBox checkBoxUseDXF;
        private System.Windows.Forms.CheckBox cbIncludeHidden;
    }
}
