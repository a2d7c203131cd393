namespace EvviVan {
    partial class DischargeCharacteristicPage {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this._radioButtonConstantForce = new System.Windows.Forms.RadioButton();
            this._radioButtonForceProfile = new System.Windows.Forms.RadioButton();
            this._tabControlCylinder = new System.Windows.Forms.TabControl();
            this._tabPageExtraction = new System.Windows.Forms.TabPage();
            this._pageCylinderExtraction = new PhysicalQuantities.PQFormulaPage();
            this._tabPageRetraction = new System.Windows.Forms.TabPage();
            this._pageCylinderRetraction = new PhysicalQuantities.PQFormulaPage();
            this._textBoxPosition = new System.Windows.Forms.TextBox();
            this._textBoxForce = new System.Windows.Forms.TextBox();
            this._checkBoxExtractionEqualsRetraction = new System.Windows.Forms.CheckBox();
            this._paramForce = new EvviVan.PQParameterControl();
            this._paramPosition = new EvviVan.PQParameterControl();
            this._tabControlCylinder.SuspendLayout();
            this._tabPageExtraction.SuspendLayout();
            this._tabPageRetraction.SuspendLayout();
            this.SuspendLayout();
            // 
            // _radioButtonConstantForce
            // 
            this._radioButtonConstantForce.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._radioButtonConstantForce.AutoSize = true;
            this._radioButtonConstantForce.Location = new System.Drawing.Point(3, 280);
            this._radioButtonConstantForce.Name = "_radioButtonConstantForce";
            this._radioButtonConstantForce.Size = new System.Drawing.Size(195, 17);
            this._radioButtonConstantForce.TabIndex = 23;
            this._radioButtonConstantForce.TabStop = true;
            this._radioButtonConstantForce.Text = "~OptionApplyCylinderConstantForce";
            this._radioButtonConstantForce.UseVisualStyleBackColor = true;
            // 
            // _radioButtonForceProfile
            // 
            this._radioButtonForceProfile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._radioButtonForceProfile.AutoSize = true;
            this._radioButtonForceProfile.Location = new System.Drawing.Point(153, 280);
            this._radioButtonForceProfile.Name = "_radioButtonForceProfile";
            this._radioButtonForceProfile.Size = new System.Drawing.Size(182, 17);
            this._radioButtonForceProfile.TabIndex = 22;
            this._radioButtonForceProfile.TabStop = true;
            this._radioButtonForceProfile.Text = "~OptionApplyCylinderForceProfile";
            this._radioButtonForceProfile.UseVisualStyleBackColor = true;
            // 
            // _tabControlCylinder
            // 
            this._tabControlCylinder.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._tabControlCylinder.Controls.Add(this._tabPageExtraction);
            this._tabControlCylinder.Controls.Add(this._tabPageRetraction);
            this._tabControlCylinder.Location = new System.Drawing.Point(3, 3);
            this._tabControlCylinder.Name = "_tabControlCylinder";
            this._tabControlCylinder.SelectedIndex = 0;
            this._tabControlCylinder.Size = new System.Drawing.Size(513, 272);
            this._tabControlCylinder.TabIndex = 21;
            // 
            // _tabPageExtraction
            // 
            this._tabPageExtraction.BackColor = System.Drawing.SystemColors.Control;
            this._tabPageExtraction.Controls.Add(this._pageCylinderExtraction);
            this._tabPageExtraction.Location = new System.Drawing.Point(4, 22);
            this._tabPageExtraction.Name = "_tabPageExtraction";
            this._tabPageExtraction.Padding = new System.Windows.Forms.Padding(3);
            this._tabPageExtraction.Size = new System.Drawing.Size(505, 246);
            this._tabPageExtraction.TabIndex = 0;
            this._tabPageExtraction.Text = "~TabCylinderExtraction";
            // 
            // _pageCylinderExtraction
            // 
            this._pageCylinderExtraction.BackColor = System.Drawing.SystemColors.Control;
            this._pageCylinderExtraction.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pageCylinderExtraction.Location = new System.Drawing.Point(3, 3);
            this._pageCylinderExtraction.GridLinesX = ((uint)(10u));
            this._pageCylinderExtraction.GridLinesY = ((uint)(10u));
            this._pageCylinderExtraction.Name = "_pageCylinderExtraction";
            this._pageCylinderExtraction.Size = new System.Drawing.Size(499, 240);
            this._pageCylinderExtraction.TabIndex = 0;
            this._pageCylinderExtraction.ShowGrid = true;
            this._pageCylinderExtraction.XAxisDecimals = 0;
            this._pageCylinderExtraction.XMaximum = 0D;
            this._pageCylinderExtraction.XMinimum = 0D;
            this._pageCylinderExtraction.InvertXAxis = false;
            this._pageCylinderExtraction.YAxisDecimals = 6;
            this._pageCylinderExtraction.YMaximum = 0D;
            this._pageCylinderExtraction.YMinimum = 0D;
            this._pageCylinderExtraction.ReadOnly = false;
            // 
            // _tabPageRetraction
            // 
            this._tabPageRetraction.BackColor = System.Drawing.SystemColors.Control;
            this._tabPageRetraction.Controls.Add(this._pageCylinderRetraction);
            this._tabPageRetraction.Location = new System.Drawing.Point(4, 22);
            this._tabPageRetraction.Name = "_tabPageRetraction";
            this._tabPageRetraction.Padding = new System.Windows.Forms.Padding(3);
            this._tabPageRetraction.Size = new System.Drawing.Size(505, 246);
            this._tabPageRetraction.TabIndex = 1;
            this._tabPageRetraction.Text = "~TabCylinderRetraction";
            // 
            // _pageCylinderRetraction
            // 
            this._pageCylinderRetraction.BackColor = System.Drawing.SystemColors.Control;
            this._pageCylinderRetraction.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pageCylinderRetraction.Location = new System.Drawing.Point(3, 3);
            this._pageCylinderRetraction.GridLinesX = ((uint)(10u));
            this._pageCylinderRetraction.GridLinesY = ((uint)(10u));
            this._pageCylinderRetraction.Name = "_pageCylinderRetraction";
            this._pageCylinderRetraction.Size = new System.Drawing.Size(499, 240);
            this._pageCylinderRetraction.TabIndex = 1;
            this._pageCylinderRetraction.ShowGrid = true;
            this._pageCylinderRetraction.XAxisDecimals = 0;
            this._pageCylinderRetraction.XMaximum = 0D;
            this._pageCylinderRetraction.XMinimum = 0D;
            this._pageCylinderRetraction.InvertXAxis = true;
            this._pageCylinderRetraction.YAxisDecimals = 0;
            this._pageCylinderRetraction.YMaximum = 0D;
            this._pageCylinderRetraction.YMinimum = 0D;
            this._pageCylinderRetraction.ReadOnly = false;
            // 
            // _textBoxPosition
            // 
            this._textBoxPosition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._textBoxPosition.Location = new System.Drawing.Point(433, 302);
            this._textBoxPosition.Name = "_textBoxPosition";
            this._textBoxPosition.ReadOnly = true;
            this._textBoxPosition.Size = new System.Drawing.Size(83, 20);
            this._textBoxPosition.TabIndex = 24;
            // 
            // _textBoxForce
            // 
            this._textBoxForce.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._textBoxForce.Location = new System.Drawing.Point(433, 328);
            this._textBoxForce.Name = "_textBoxForce";
            this._textBoxForce.ReadOnly = true;
            this._textBoxForce.Size = new System.Drawing.Size(83, 20);
            this._textBoxForce.TabIndex = 25;
            // 
            // _checkBoxExtractionEqualsRetraction
            // 
            this._checkBoxExtractionEqualsRetraction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._checkBoxExtractionEqualsRetraction.AutoSize = true;
            this._checkBoxExtractionEqualsRetraction.Location = new System.Drawing.Point(310, 281);
            this._checkBoxExtractionEqualsRetraction.Name = "_checkBoxExtractionEqualsRetraction";
            this._checkBoxExtractionEqualsRetraction.Size = new System.Drawing.Size(283, 17);
            this._checkBoxExtractionEqualsRetraction.TabIndex = 26;
            this._checkBoxExtractionEqualsRetraction.Text = "~OptionCylinderExtractionForceEqualsRetractionForce";
            this._checkBoxExtractionEqualsRetraction.UseVisualStyleBackColor = true;
            // 
            // _paramForce
            // 
            this._paramForce.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._paramForce.Label = "~PhysicalForce";
            this._paramForce.Location = new System.Drawing.Point(7, 328);
            this._paramForce.Margin = new System.Windows.Forms.Padding(0);
            this._paramForce.Name = "_paramForce";
            this._paramForce.Parameter = null;
            this._paramForce.Size = new System.Drawing.Size(423, 21);
            this._paramForce.TabIndex = 20;
            this._paramForce.ShowUnit = true;
            this._paramForce.ShowValue = true;
            // 
            // _paramPosition
            // 
            this._paramPosition.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._paramPosition.Label = "~PhysicalPosition";
            this._paramPosition.Location = new System.Drawing.Point(7, 302);
            this._paramPosition.Margin = new System.Windows.Forms.Padding(0);
            this._paramPosition.Name = "_paramPosition";
            this._paramPosition.Parameter = null;
            this._paramPosition.Size = new System.Drawing.Size(423, 21);
            this._paramPosition.TabIndex = 19;
            this._paramPosition.ShowUnit = true;
            this._paramPosition.ShowValue = true;
            // 
            // DischargeCharacteristicPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._radioButtonForceProfile);
            this.Controls.Add(this._checkBoxExtractionEqualsRetraction);
            this.Controls.Add(this._textBoxForce);
            this.Controls.Add(this._textBoxPosition);
            this.Controls.Add(this._radioButtonConstantForce);
            this.Controls.Add(this._tabControlCylinder);
            this.Controls.Add(this._paramForce);
            this.Controls.Add(this._paramPosition);
            this.Name = "DischargeCharacteristicPage";
            this.Size = new System.Drawing.Size(519, 351);
            this._tabControlCylinder.ResumeLayout(false);
            this._tabPageExtraction.ResumeLayout(false);
            this._tabPageRetraction.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.RadioButton _radioButtonConstantForce;
        public System.Windows.Forms.RadioButton _radioButtonForceProfile;
        private System.Windows.Forms.TabPage _tabPageExtraction;
        private System.Windows.Forms.TabPage _tabPageRetraction;
        public EvviVan.PQParameterControl _paramForce;
        public EvviVan.PQParameterControl _paramPosition;
        public PhysicalQuantities.PQFormulaPage _pageCylinderExtraction;
        public PhysicalQuantities.PQFormulaPage _pageCylinderRetraction;
        public System.Windows.Forms.TabControl _tabControlCylinder;
        public System.Windows.Forms.TextBox _textBoxPosition;
        public System.Windows.Forms.TextBox _textBoxForce;
        public System.Windows.Forms.CheckBox _checkBoxExtractionEqualsRetraction;
    }
}
