namespace FTHatchingControl
{
    partial class HatchingDialog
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelLineColor = new System.Windows.Forms.Label();
            this.labelLineStyle = new System.Windows.Forms.Label();
            this.labelLineWidth = new System.Windows.Forms.Label();
            this.labelHatchingAngle = new System.Windows.Forms.Label();
            this.labelHatchingSpacing = new System.Windows.Forms.Label();
            this.textBoxHatchingAngle = new System.Windows.Forms.TextBox();
            this.textBoxHatchingSpacing = new System.Windows.Forms.TextBox();
            this.unitsComboBox = new System.Windows.Forms.ComboBox();
            this.lineColorControl = new LineCtrls.ColorPicker();
            this.lineStyleControl = new LineCtrls.LineStyleControl();
            this.lineThicknessControl = new LineCtrls.WidthSelector();
            this.pictureBoxPreview = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(123, 236);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(2);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "~ButtonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(202, 236);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(2);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "~ButtonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // labelLineColor
            // 
            this.labelLineColor.AutoSize = true;
            this.labelLineColor.Location = new System.Drawing.Point(18, 17);
            this.labelLineColor.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelLineColor.Name = "labelLineColor";
            this.labelLineColor.Size = new System.Drawing.Size(84, 13);
            this.labelLineColor.TabIndex = 3;
            this.labelLineColor.Text = "~LabelLineColor";
            // 
            // labelLineStyle
            // 
            this.labelLineStyle.AutoSize = true;
            this.labelLineStyle.Location = new System.Drawing.Point(18, 48);
            this.labelLineStyle.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelLineStyle.Name = "labelLineStyle";
            this.labelLineStyle.Size = new System.Drawing.Size(83, 13);
            this.labelLineStyle.TabIndex = 4;
            this.labelLineStyle.Text = "~LabelLineStyle";
            // 
            // labelLineWidth
            // 
            this.labelLineWidth.AutoSize = true;
            this.labelLineWidth.Location = new System.Drawing.Point(18, 77);
            this.labelLineWidth.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelLineWidth.Name = "labelLineWidth";
            this.labelLineWidth.Size = new System.Drawing.Size(88, 13);
            this.labelLineWidth.TabIndex = 5;
            this.labelLineWidth.Text = "~LabelLineWidth";
            // 
            // labelHatchingAngle
            // 
            this.labelHatchingAngle.AutoSize = true;
            this.labelHatchingAngle.Location = new System.Drawing.Point(18, 106);
            this.labelHatchingAngle.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelHatchingAngle.Name = "labelHatchingAngle";
            this.labelHatchingAngle.Size = new System.Drawing.Size(110, 13);
            this.labelHatchingAngle.TabIndex = 6;
            this.labelHatchingAngle.Text = "~LabelHatchingAngle";
            // 
            // labelHatchingSpacing
            // 
            this.labelHatchingSpacing.AutoSize = true;
            this.labelHatchingSpacing.Location = new System.Drawing.Point(18, 137);
            this.labelHatchingSpacing.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelHatchingSpacing.Name = "labelHatchingSpacing";
            this.labelHatchingSpacing.Size = new System.Drawing.Size(122, 13);
            this.labelHatchingSpacing.TabIndex = 7;
            this.labelHatchingSpacing.Text = "~LabelHatchingSpacing";
            // 
            // textBoxHatchingAngle
            // 
            this.textBoxHatchingAngle.Location = new System.Drawing.Point(145, 104);
            this.textBoxHatchingAngle.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxHatchingAngle.Name = "textBoxHatchingAngle";
            this.textBoxHatchingAngle.Size = new System.Drawing.Size(52, 20);
            this.textBoxHatchingAngle.TabIndex = 10;
            this.textBoxHatchingAngle.TextChanged += new System.EventHandler(this.HatchingAngle_TextChanged);
            // 
            // textBoxHatchingSpacing
            // 
            this.textBoxHatchingSpacing.Location = new System.Drawing.Point(145, 135);
            this.textBoxHatchingSpacing.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxHatchingSpacing.Name = "textBoxHatchingSpacing";
            this.textBoxHatchingSpacing.Size = new System.Drawing.Size(76, 20);
            this.textBoxHatchingSpacing.TabIndex = 11;
            this.textBoxHatchingSpacing.TextChanged += new System.EventHandler(this.HatchingSpacing_TextChanged);
            // 
            // unitsComboBox
            // 
            this.unitsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.unitsComboBox.FormattingEnabled = true;
            this.unitsComboBox.Location = new System.Drawing.Point(225, 135);
            this.unitsComboBox.Margin = new System.Windows.Forms.Padding(2);
            this.unitsComboBox.Name = "unitsComboBox";
            this.unitsComboBox.Size = new System.Drawing.Size(51, 21);
            this.unitsComboBox.TabIndex = 12;
            this.unitsComboBox.SelectedIndexChanged += new System.EventHandler(this.unitsComboBox_SelectedIndexChanged);
            // 
            // lineColorControl
            // 
            this.lineColorControl.color = System.Drawing.Color.Black;
            this.lineColorControl.Location = new System.Drawing.Point(145, 13);
            this.lineColorControl.Name = "lineColorControl";
            this.lineColorControl.Size = new System.Drawing.Size(128, 21);
            this.lineColorControl.TabIndex = 15;
            this.lineColorControl.ValueChanged += new System.EventHandler(this.LineColor_ValueChanged);
            // 
            // lineStyleControl
            // 
            this.lineStyleControl.Location = new System.Drawing.Point(145, 44);
            this.lineStyleControl.Name = "lineStyleControl";
            this.lineStyleControl.Size = new System.Drawing.Size(128, 21);
            this.lineStyleControl.style = GalriVia.LineStyle.STY_STDLINE;
            this.lineStyleControl.TabIndex = 16;
            this.lineStyleControl.ValueChanged += new System.EventHandler(this.LineStyle_ValueChanged);
            // 
            // lineThicknessControl
            // 
            this.lineThicknessControl.Location = new System.Drawing.Point(145, 73);
            this.lineThicknessControl.Name = "lineThicknessControl";
            this.lineThicknessControl.Size = new System.Drawing.Size(128, 21);
            this.lineThicknessControl.TabIndex = 17;
            this.lineThicknessControl.thickness = 0D;
            this.lineThicknessControl.ValueChanged += new System.EventHandler(this.HatchingThickness_ValueChanged);
            // 
            // pictureBoxPreview
            // 
            this.pictureBoxPreview.BackColor = System.Drawing.SystemColors.Window;
            this.pictureBoxPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBoxPreview.Location = new System.Drawing.Point(12, 165);
            this.pictureBoxPreview.Name = "pictureBoxPreview";
            this.pictureBoxPreview.Size = new System.Drawing.Size(264, 62);
            this.pictureBoxPreview.TabIndex = 18;
            this.pictureBoxPreview.TabStop = false;
            // 
            // HatchingDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(288, 270);
            this.Controls.Add(this.pictureBoxPreview);
            this.Controls.Add(this.lineThicknessControl);
            this.Controls.Add(this.lineStyleControl);
            this.Controls.Add(this.lineColorControl);
            this.Controls.Add(this.unitsComboBox);
            this.Controls.Add(this.textBoxHatchingSpacing);
            this.Controls.Add(this.textBoxHatchingAngle);
            this.Controls.Add(this.labelHatchingSpacing);
            this.Controls.Add(this.labelHatchingAngle);
            this.Controls.Add(this.labelLineWidth);
            this.Controls.Add(this.labelLineStyle);
            this.Controls.Add(this.labelLineColor);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HatchingDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "~TitleHatching";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label labelLineColor;
        private System.Windows.Forms.Label labelLineStyle;
        private System.Windows.Forms.Label labelLineWidth;
        private System.Windows.Forms.Label labelHatchingAngle;
        private System.Windows.Forms.Label labelHatchingSpacing;
        private System.Windows.Forms.TextBox textBoxHatchingAngle;
        private System.Windows.Forms.TextBox textBoxHatchingSpacing;
        private System.Windows.Forms.ComboBox unitsComboBox;
        private LineCtrls.ColorPicker lineColorControl;
        private LineCtrls.LineStyleControl lineStyleControl;
        private LineCtrls.WidthSelector lineThicknessControl;
        private System.Windows.Forms.PictureBox pictureBoxPreview;
    }
}
