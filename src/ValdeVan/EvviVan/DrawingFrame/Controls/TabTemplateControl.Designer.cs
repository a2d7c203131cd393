namespace ValdeVan.EvviVan.DrawingFrame.Controls
{
    partial class TabTemplateControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.groupBoxPaperDimensions = new System.Windows.Forms.GroupBox();
            this.comboBoxPaperSize = new System.Windows.Forms.ComboBox();
            this.labelPaperHeight = new System.Windows.Forms.Label();
            this.labelPaperWidth = new System.Windows.Forms.Label();
            this.textBoxPaperHeight = new System.Windows.Forms.TextBox();
            this.textBoxPaperWidth = new System.Windows.Forms.TextBox();
            this.groupBoxDrawingFrame = new System.Windows.Forms.GroupBox();
            this.buttonBrowseForExistingFrame = new System.Windows.Forms.Button();
            this.textBoxExistingDrawingFrame = new System.Windows.Forms.TextBox();
            this.optionEditExisting = new System.Windows.Forms.RadioButton();
            this.optionCreateNewFrame = new System.Windows.Forms.RadioButton();
            this.optionNewFromBuiltIn = new System.Windows.Forms.RadioButton();
            this.comboBoxBuiltInTemplate = new System.Windows.Forms.ComboBox();
            this.groupBoxPaperDimensions.SuspendLayout();
            this.groupBoxDrawingFrame.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxPaperDimensions
            // 
            this.groupBoxPaperDimensions.AutoSize = true;
            this.groupBoxPaperDimensions.Controls.Add(this.comboBoxPaperSize);
            this.groupBoxPaperDimensions.Controls.Add(this.labelPaperHeight);
            this.groupBoxPaperDimensions.Controls.Add(this.labelPaperWidth);
            this.groupBoxPaperDimensions.Controls.Add(this.textBoxPaperHeight);
            this.groupBoxPaperDimensions.Controls.Add(this.textBoxPaperWidth);
            this.groupBoxPaperDimensions.Location = new System.Drawing.Point(3, 219);
            this.groupBoxPaperDimensions.Name = "groupBoxPaperDimensions";
            this.groupBoxPaperDimensions.Size = new System.Drawing.Size(400, 81);
            this.groupBoxPaperDimensions.TabIndex = 30;
            this.groupBoxPaperDimensions.TabStop = false;
            this.groupBoxPaperDimensions.Text = "~LabelPaperDimensions";
            // 
            // comboBoxPaperSize
            // 
            this.comboBoxPaperSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPaperSize.FormattingEnabled = true;
            this.comboBoxPaperSize.Location = new System.Drawing.Point(315, 27);
            this.comboBoxPaperSize.Name = "comboBoxPaperSize";
            this.comboBoxPaperSize.Size = new System.Drawing.Size(58, 21);
            this.comboBoxPaperSize.TabIndex = 8;
            // 
            // labelPaperHeight
            // 
            this.labelPaperHeight.AutoSize = true;
            this.labelPaperHeight.Location = new System.Drawing.Point(154, 45);
            this.labelPaperHeight.Name = "labelPaperHeight";
            this.labelPaperHeight.Size = new System.Drawing.Size(99, 13);
            this.labelPaperHeight.TabIndex = 3;
            this.labelPaperHeight.Text = "~LabelPaperHeight";
            // 
            // labelPaperWidth
            // 
            this.labelPaperWidth.AutoSize = true;
            this.labelPaperWidth.Location = new System.Drawing.Point(154, 19);
            this.labelPaperWidth.Name = "labelPaperWidth";
            this.labelPaperWidth.Size = new System.Drawing.Size(96, 13);
            this.labelPaperWidth.TabIndex = 2;
            this.labelPaperWidth.Text = "~LabelPaperWidth";
            // 
            // textBoxPaperHeight
            // 
            this.textBoxPaperHeight.Location = new System.Drawing.Point(255, 42);
            this.textBoxPaperHeight.Name = "textBoxPaperHeight";
            this.textBoxPaperHeight.ReadOnly = true;
            this.textBoxPaperHeight.Size = new System.Drawing.Size(50, 20);
            this.textBoxPaperHeight.TabIndex = 1;
            this.textBoxPaperHeight.Text = "297";
            // 
            // textBoxPaperWidth
            // 
            this.textBoxPaperWidth.Location = new System.Drawing.Point(255, 16);
            this.textBoxPaperWidth.Name = "textBoxPaperWidth";
            this.textBoxPaperWidth.ReadOnly = true;
            this.textBoxPaperWidth.Size = new System.Drawing.Size(50, 20);
            this.textBoxPaperWidth.TabIndex = 0;
            this.textBoxPaperWidth.Text = "420";
            // 
            // groupBoxDrawingFrame
            // 
            this.groupBoxDrawingFrame.AutoSize = true;
            this.groupBoxDrawingFrame.Controls.Add(this.buttonBrowseForExistingFrame);
            this.groupBoxDrawingFrame.Controls.Add(this.textBoxExistingDrawingFrame);
            this.groupBoxDrawingFrame.Controls.Add(this.optionEditExisting);
            this.groupBoxDrawingFrame.Controls.Add(this.optionCreateNewFrame);
            this.groupBoxDrawingFrame.Controls.Add(this.optionNewFromBuiltIn);
            this.groupBoxDrawingFrame.Controls.Add(this.comboBoxBuiltInTemplate);
            this.groupBoxDrawingFrame.Location = new System.Drawing.Point(3, 3);
            this.groupBoxDrawingFrame.Name = "groupBoxDrawingFrame";
            this.groupBoxDrawingFrame.Size = new System.Drawing.Size(400, 205);
            this.groupBoxDrawingFrame.TabIndex = 28;
            this.groupBoxDrawingFrame.TabStop = false;
            this.groupBoxDrawingFrame.Text = "~LabelDrawingFrame";
            // 
            // buttonBrowseForExistingFrame
            // 
            this.buttonBrowseForExistingFrame.AutoSize = true;
            this.buttonBrowseForExistingFrame.Enabled = false;
            this.buttonBrowseForExistingFrame.Location = new System.Drawing.Point(283, 163);
            this.buttonBrowseForExistingFrame.Name = "buttonBrowseForExistingFrame";
            this.buttonBrowseForExistingFrame.Size = new System.Drawing.Size(93, 23);
            this.buttonBrowseForExistingFrame.TabIndex = 34;
            this.buttonBrowseForExistingFrame.Text = "~ButtonBrowse";
            this.buttonBrowseForExistingFrame.UseVisualStyleBackColor = true;
            // 
            // textBoxExistingDrawingFrame
            // 
            this.textBoxExistingDrawingFrame.Enabled = false;
            this.textBoxExistingDrawingFrame.Location = new System.Drawing.Point(35, 139);
            this.textBoxExistingDrawingFrame.Name = "textBoxExistingDrawingFrame";
            this.textBoxExistingDrawingFrame.Size = new System.Drawing.Size(341, 20);
            this.textBoxExistingDrawingFrame.TabIndex = 33;
            // 
            // optionEditExisting
            // 
            this.optionEditExisting.AutoSize = true;
            this.optionEditExisting.Location = new System.Drawing.Point(19, 116);
            this.optionEditExisting.Name = "optionEditExisting";
            this.optionEditExisting.Size = new System.Drawing.Size(185, 17);
            this.optionEditExisting.TabIndex = 32;
            this.optionEditExisting.Text = "~OptionEditExistingDrawingFrame";
            this.optionEditExisting.UseVisualStyleBackColor = true;
            // 
            // optionCreateNewFrame
            // 
            this.optionCreateNewFrame.AutoSize = true;
            this.optionCreateNewFrame.Checked = true;
            this.optionCreateNewFrame.Location = new System.Drawing.Point(19, 24);
            this.optionCreateNewFrame.Name = "optionCreateNewFrame";
            this.optionCreateNewFrame.Size = new System.Drawing.Size(184, 17);
            this.optionCreateNewFrame.TabIndex = 29;
            this.optionCreateNewFrame.TabStop = true;
            this.optionCreateNewFrame.Text = "~OptionCreateNewDrawingFrame";
            this.optionCreateNewFrame.UseVisualStyleBackColor = true;
            // 
            // optionNewFromBuiltIn
            // 
            this.optionNewFromBuiltIn.AutoSize = true;
            this.optionNewFromBuiltIn.Checked = true;
            this.optionNewFromBuiltIn.Location = new System.Drawing.Point(19, 57);
            this.optionNewFromBuiltIn.Name = "optionNewFromBuiltIn";
            this.optionNewFromBuiltIn.Size = new System.Drawing.Size(205, 17);
            this.optionNewFromBuiltIn.TabIndex = 30;
            this.optionNewFromBuiltIn.TabStop = true;
            this.optionNewFromBuiltIn.Text = "~OptionNewFromBuiltInDrawingFrame";
            this.optionNewFromBuiltIn.UseVisualStyleBackColor = true;
            // 
            // comboBoxBuiltInTemplate
            // 
            this.comboBoxBuiltInTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBuiltInTemplate.FormattingEnabled = true;
            this.comboBoxBuiltInTemplate.Location = new System.Drawing.Point(35, 80);
            this.comboBoxBuiltInTemplate.Name = "comboBoxBuiltInTemplate";
            this.comboBoxBuiltInTemplate.Size = new System.Drawing.Size(341, 21);
            this.comboBoxBuiltInTemplate.TabIndex = 31;
            // 
            // TabTemplateControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxPaperDimensions);
            this.Controls.Add(this.groupBoxDrawingFrame);
            this.Name = "TabTemplateControl";
            this.Size = new System.Drawing.Size(407, 306);
            this.Load += new System.EventHandler(this.TabTemplateControl_Load);
            this.groupBoxPaperDimensions.ResumeLayout(false);
            this.groupBoxPaperDimensions.PerformLayout();
            this.groupBoxDrawingFrame.ResumeLayout(false);
            this.groupBoxDrawingFrame.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxPaperDimensions;
        private System.Windows.Forms.ComboBox comboBoxPaperSize;
        private System.Windows.Forms.Label labelPaperHeight;
        private System.Windows.Forms.Label labelPaperWidth;
        private System.Windows.Forms.TextBox textBoxPaperHeight;
        private System.Windows.Forms.TextBox textBoxPaperWidth;
        private System.Windows.Forms.GroupBox groupBoxDrawingFrame;
        private System.Windows.Forms.Button buttonBrowseForExistingFrame;
        private System.Windows.Forms.TextBox textBoxExistingDrawingFrame;
        private System.Windows.Forms.RadioButton optionEditExisting;
        private System.Windows.Forms.RadioButton optionCreateNewFrame;
        private System.Windows.Forms.RadioButton optionNewFromBuiltIn;
        private System.Windows.Forms.ComboBox comboBoxBuiltInTemplate;
    }
}
