namespace EvviVan
{
    partial class GrafcetTransitionDialog
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region From Windows-Formulardesigner generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this._comboBoxLayerSelection = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this._bHelp = new System.Windows.Forms.Button();
            this.ButtonApply = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this._grafcetUserControl = new GrafcetUserControl.GrafcetCondUserControl();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // _comboBoxLayerSelection
            // 
            this._comboBoxLayerSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._comboBoxLayerSelection.FormattingEnabled = true;
            this._comboBoxLayerSelection.Location = new System.Drawing.Point(110, 128);
            this._comboBoxLayerSelection.Name = "_comboBoxLayerSelection";
            this._comboBoxLayerSelection.Size = new System.Drawing.Size(249, 21);
            this._comboBoxLayerSelection.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 131);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(66, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "~LabelLayer";
            // 
            // _bHelp
            // 
            this._bHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._bHelp.Location = new System.Drawing.Point(284, 459);
            this._bHelp.Name = "_bHelp";
            this._bHelp.Size = new System.Drawing.Size(75, 23);
            this._bHelp.TabIndex = 6;
            this._bHelp.Text = "~ButtonHelp";
            this._bHelp.UseVisualStyleBackColor = true;
            this._bHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // ButtonApply
            // 
            this.ButtonApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonApply.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonApply.Location = new System.Drawing.Point(188, 459);
            this.ButtonApply.Name = "ButtonApply";
            this.ButtonApply.Size = new System.Drawing.Size(90, 23);
            this.ButtonApply.TabIndex = 5;
            this.ButtonApply.Text = "~ButtonApply";
            this.ButtonApply.UseVisualStyleBackColor = true;
            this.ButtonApply.Click += new System.EventHandler(this.ButtonApply_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(107, 459);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.TabIndex = 4;
            this.ButtonCancel.Text = "~ButtonCancel";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonOK.Location = new System.Drawing.Point(26, 459);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(75, 23);
            this.ButtonOK.TabIndex = 3;
            this.ButtonOK.Text = "~ButtonOK";
            this.ButtonOK.UseVisualStyleBackColor = true;
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(347, 101);
            this.pictureBox1.TabIndex = 23;
            this.pictureBox1.TabStop = false;
            // 
            // _grafcetUserControl
            // 
            this._grafcetUserControl.AutoSize = true;
            this._grafcetUserControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._grafcetUserControl.TargetInfo = "";
            this._grafcetUserControl.Description = "";
            this._grafcetUserControl._e7e_ = "";
            this._grafcetUserControl.Location = new System.Drawing.Point(9, 155);
            this._grafcetUserControl.Name = "_grafcetUserControl";
            this._grafcetUserControl.ShowDescription = false;
            this._grafcetUserControl.VerboseLabels = false;
            this._grafcetUserControl.Size = new System.Drawing.Size(354, 294);
            this._grafcetUserControl.TabIndex = 0;
            this._grafcetUserControl.TransitionName = "";
            // 
            // DlgGrfEdgeDescr
            // 
            this.AcceptButton = this.ButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(371, 494);
            this.Controls.Add(this._grafcetUserControl);
            this.Controls.Add(this._comboBoxLayerSelection);
            this.Controls.Add(this.label3);
            this.Controls.Add(this._bHelp);
            this.Controls.Add(this.ButtonApply);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOK);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgGrfEdgeDescr";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "~GrafcetTransition";
            this.Load += new System.EventHandler(this.DlgGrfEdgeDescr_Load);
            this.Activated += new System.EventHandler(this.DialogGraphicEdgeDescription_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DialogGraphicEdgeDescription_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        private System.Windows.Forms.ComboBox _comboBoxLayerSelection;
        private System.Windows.Forms.Label label3; public System.Windows.Forms.Button _bHelp; private GrafcetUserControl.GrafcetCondUserControl _grafcetUserControl;
        public System.Windows.Forms.Button ButtonApply; public System.Windows.Forms.Button ButtonCancel; public System.Windows.Forms.Button ButtonOK;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
