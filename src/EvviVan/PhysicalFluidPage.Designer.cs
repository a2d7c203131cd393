namespace EvviVan {
    partial class PhysicalFluidPage {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this._buttonReset = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this._comboBoxPhysicalFluid = new System.Windows.Forms.ComboBox();
            this._paramInitialTemperature = new EvviVan.PQParameterControl();
            this._paramDensity40 = new EvviVan.PQParameterControl();
            this._paramViscosity100 = new EvviVan.PQParameterControl();
            this._paramBulkModulus = new EvviVan.PQParameterControl();
            this._paramViscosity40 = new EvviVan.PQParameterControl();
            this._paramDensity100 = new EvviVan.PQParameterControl();
            this._paramSpecificHeat = new EvviVan.PQParameterControl();
            this.SuspendLayout();
            // 
            // _buttonReset
            // 
            this._buttonReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonReset.Location = new System.Drawing.Point(421, 236);
            this._buttonReset.Name = "_buttonReset";
            this._buttonReset.Size = new System.Drawing.Size(96, 23);
            this._buttonReset.TabIndex = 9;
            this._buttonReset.Text = "~ButtonReset";
            this._buttonReset.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(99, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "~PhysicalFluidType";
            // 
            // _comboBoxPhysicalFluid
            // 
            this._comboBoxPhysicalFluid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._comboBoxPhysicalFluid.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._comboBoxPhysicalFluid.FormattingEnabled = true;
            this._comboBoxPhysicalFluid.Location = new System.Drawing.Point(208, 19);
            this._comboBoxPhysicalFluid.Name = "_comboBoxPhysicalFluid";
            this._comboBoxPhysicalFluid.Size = new System.Drawing.Size(300, 21);
            this._comboBoxPhysicalFluid.TabIndex = 1;
            this._comboBoxPhysicalFluid.SelectedIndexChanged += new System.EventHandler(this._comboBoxPhysicalFluid_SelectedIndexChanged);
            // 
            // _paramInitialTemperature
            // 
            this._paramInitialTemperature.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._paramInitialTemperature.AutoSize = true;
            this._paramInitialTemperature.Label = "~InitialFluidTemperature";
            this._paramInitialTemperature.Location = new System.Drawing.Point(6, 48);
            this._paramInitialTemperature.Margin = new System.Windows.Forms.Padding(0);
            this._paramInitialTemperature.Name = "_paramInitialTemperature";
            this._paramInitialTemperature.Parameter = null;
            this._paramInitialTemperature.Size = new System.Drawing.Size(511, 24);
            this._paramInitialTemperature.TabIndex = 2;
            this._paramInitialTemperature.ShowUnit = true;
            this._paramInitialTemperature.ShowValue = true;
            // 
            // _paramDensity40
            // 
            this._paramDensity40.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._paramDensity40.AutoSize = true;
            this._paramDensity40.Label = "~DensityAt40DegreeCelsius";
            this._paramDensity40.Location = new System.Drawing.Point(6, 74);
            this._paramDensity40.Margin = new System.Windows.Forms.Padding(0);
            this._paramDensity40.Name = "_paramDensity40";
            this._paramDensity40.Parameter = null;
            this._paramDensity40.Size = new System.Drawing.Size(511, 24);
            this._paramDensity40.TabIndex = 3;
            this._paramDensity40.ShowUnit = true;
            this._paramDensity40.ShowValue = true;
            // 
            // _paramViscosity100
            // 
            this._paramViscosity100.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._paramViscosity100.AutoSize = true;
            this._paramViscosity100.Label = "~KinematicViscosityAt100DegreeCelsius";
            this._paramViscosity100.Location = new System.Drawing.Point(6, 152);
            this._paramViscosity100.Margin = new System.Windows.Forms.Padding(0);
            this._paramViscosity100.Name = "_paramViscosity100";
            this._paramViscosity100.Parameter = null;
            this._paramViscosity100.Size = new System.Drawing.Size(511, 24);
            this._paramViscosity100.TabIndex = 6;
            this._paramViscosity100.ShowUnit = true;
            this._paramViscosity100.ShowValue = true;
            // 
            // _paramBulkModulus
            // 
            this._paramBulkModulus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._paramBulkModulus.AutoSize = true;
            this._paramBulkModulus.Label = "~MaximumBulkModulus";
            this._paramBulkModulus.Location = new System.Drawing.Point(6, 204);
            this._paramBulkModulus.Margin = new System.Windows.Forms.Padding(0);
            this._paramBulkModulus.Name = "_paramBulkModulus";
            this._paramBulkModulus.Parameter = null;
            this._paramBulkModulus.Size = new System.Drawing.Size(511, 24);
            this._paramBulkModulus.TabIndex = 8;
            this._paramBulkModulus.ShowUnit = true;
            this._paramBulkModulus.ShowValue = true;
            // 
            // _paramViscosity40
            // 
            this._paramViscosity40.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._paramViscosity40.AutoSize = true;
            this._paramViscosity40.Label = "~KinematicViscosityAt40DegreeCelsius";
            this._paramViscosity40.Location = new System.Drawing.Point(6, 100);
            this._paramViscosity40.Margin = new System.Windows.Forms.Padding(0);
            this._paramViscosity40.Name = "_paramViscosity40";
            this._paramViscosity40.Parameter = null;
            this._paramViscosity40.Size = new System.Drawing.Size(511, 24);
            this._paramViscosity40.TabIndex = 4;
            this._paramViscosity40.ShowUnit = true;
            this._paramViscosity40.ShowValue = true;
            // 
            // _paramDensity100
            // 
            this._paramDensity100.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._paramDensity100.AutoSize = true;
            this._paramDensity100.Label = "~DensityAt100DegreeCelsius";
            this._paramDensity100.Location = new System.Drawing.Point(6, 126);
            this._paramDensity100.Margin = new System.Windows.Forms.Padding(0);
            this._paramDensity100.Name = "_paramDensity100";
            this._paramDensity100.Parameter = null;
            this._paramDensity100.Size = new System.Drawing.Size(511, 24);
            this._paramDensity100.TabIndex = 5;
            this._paramDensity100.ShowUnit = true;
            this._paramDensity100.ShowValue = true;
            // 
            // _paramSpecificHeat
            // 
            this._paramSpecificHeat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._paramSpecificHeat.AutoSize = true;
            this._paramSpecificHeat.Label = "~SpecificHeat";
            this._paramSpecificHeat.Location = new System.Drawing.Point(6, 178);
            this._paramSpecificHeat.Margin = new System.Windows.Forms.Padding(0);
            this._paramSpecificHeat.Name = "_paramSpecificHeat";
            this._paramSpecificHeat.Parameter = null;
            this._paramSpecificHeat.Size = new System.Drawing.Size(511, 24);
            this._paramSpecificHeat.TabIndex = 7;
            this._paramSpecificHeat.ShowUnit = true;
            this._paramSpecificHeat.ShowValue = true;
            // 
            // PhysicalFluidPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this._comboBoxPhysicalFluid);
            this.Controls.Add(this._paramInitialTemperature);
            this.Controls.Add(this._buttonReset);
            this.Controls.Add(this._paramDensity40);
            this.Controls.Add(this._paramViscosity100);
            this.Controls.Add(this._paramBulkModulus);
            this.Controls.Add(this._paramViscosity40);
            this.Controls.Add(this._paramDensity100);
            this.Controls.Add(this._paramSpecificHeat);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PhysicalFluidPage";
            this.Size = new System.Drawing.Size(520, 262);
            this.Load += new System.EventHandler(this.PhysicalFluidPage_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.Button _buttonReset;
        public EvviVan.PQParameterControl _paramInitialTemperature;
        public EvviVan.PQParameterControl _paramDensity40;
        public EvviVan.PQParameterControl _paramDensity100;
        public EvviVan.PQParameterControl _paramViscosity40;
        public EvviVan.PQParameterControl _paramViscosity100;
        public EvviVan.PQParameterControl _paramSpecificHeat;
        public EvviVan.PQParameterControl _paramBulkModulus;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox _comboBoxPhysicalFluid;
    }
}
