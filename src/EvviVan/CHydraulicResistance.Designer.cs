namespace EvviVan 
{
    public partial class CHydraulicResistance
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
            this.textBoxY = new System.Windows.Forms.TextBox();
            this.textBoxX = new System.Windows.Forms.TextBox();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.kD2 = new EvviVan.CParamControl();
            this.pressureControlY = new EvviVan.CParamControl();
            this.flowRateControlX = new EvviVan.CParamControl();
            this.chart2D = new Chart2D.Chart2D();
            this.SuspendLayout();
            // 
            // textBoxY
            // 
            this.textBoxY.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxY.Location = new System.Drawing.Point(489, 372);
            this.textBoxY.Name = "textBoxY";
            this.textBoxY.ReadOnly = true;
            this.textBoxY.Size = new System.Drawing.Size(61, 20);
            this.textBoxY.TabIndex = 7;
            // 
            // textBoxX
            // 
            this.textBoxX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxX.Location = new System.Drawing.Point(489, 346);
            this.textBoxX.Name = "textBoxX";
            this.textBoxX.ReadOnly = true;
            this.textBoxX.Size = new System.Drawing.Size(61, 20);
            this.textBoxX.TabIndex = 5;
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.Location = new System.Drawing.Point(475, 439);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(75, 23);
            this.buttonHelp.TabIndex = 2;
            this.buttonHelp.Text = "~ButtonHelp";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(394, 439);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.TabIndex = 1;
            this.ButtonCancel.Text = "~ButtonCancel";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            // 
            // ButtonOK
            // 
            this.ButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonOK.Location = new System.Drawing.Point(313, 439);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(75, 23);
            this.ButtonOK.TabIndex = 0;
            this.ButtonOK.Text = "~ButtonOK";
            this.ButtonOK.UseVisualStyleBackColor = true;
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // kD2
            // 
            this.kD2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.kD2.AutoSize = true;
            this.kD2.Label = "~HydraulicResistance";
            this.kD2.ShowLabel = true;
            this.kD2.Location = new System.Drawing.Point(9, 398);
            this.kD2.Margin = new System.Windows.Forms.Padding(0);
            this.kD2.Name = "kD2";
            this.kD2.Parameter = null;
            this.kD2.Size = new System.Drawing.Size(473, 24);
            this.kD2.TabIndex = 8;
            this.kD2.ShowUnit = true;
            this.kD2.ValueEditable = true;
            // 
            // pressureControlY
            // 
            this.pressureControlY.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pressureControlY.AutoSize = true;
            this.pressureControlY.Label = "~PhysicalPressureDifference";
            this.pressureControlY.ShowLabel = true;
            this.pressureControlY.Location = new System.Drawing.Point(9, 372);
            this.pressureControlY.Margin = new System.Windows.Forms.Padding(0);
            this.pressureControlY.Name = "pressureControlY";
            this.pressureControlY.Parameter = null;
            this.pressureControlY.Size = new System.Drawing.Size(473, 24);
            this.pressureControlY.TabIndex = 6;
            this.pressureControlY.ShowUnit = true;
            this.pressureControlY.ValueEditable = true;
            // 
            // flowRateControlX
            // 
            this.flowRateControlX.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowRateControlX.AutoSize = true;
            this.flowRateControlX.Label = "~PhysicalFlowRate";
            this.flowRateControlX.ShowLabel = true;
            this.flowRateControlX.Location = new System.Drawing.Point(9, 346);
            this.flowRateControlX.Margin = new System.Windows.Forms.Padding(0);
            this.flowRateControlX.Name = "flowRateControlX";
            this.flowRateControlX.Parameter = null;
            this.flowRateControlX.Size = new System.Drawing.Size(473, 24);
            this.flowRateControlX.TabIndex = 4;
            this.flowRateControlX.ShowUnit = true;
            this.flowRateControlX.ValueEditable = true;
            // 
            // CHart2D
            // 
            this.chart2D.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chart2D.Location = new System.Drawing.Point(9, 2);
            this.chart2D.TickCountX = ((ushort)(10));
            this.chart2D.TickCountY = ((ushort)(10));
            this.chart2D.Name = "chart2D";
            this.chart2D.Size = new System.Drawing.Size(541, 320);
            this.chart2D.TabIndex = 3;
            this.chart2D.AutoScaleX = true;
            this.chart2D.DecimalsX = 0;
            this.chart2D.MaxX = 0;
            this.chart2D.MinX = 0;
            this.chart2D.AutoScaleY = true;
            this.chart2D.DecimalsY = 0;
            this.chart2D.MaxY = 0;
            this.chart2D.MinY = 0;
            this.chart2D.ShowLegend = false;
            // 
            // CHydraulicResistance
            // 
            this.AcceptButton = this.ButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(562, 474);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOK);
            this.Controls.Add(this.kD2);
            this.Controls.Add(this.textBoxY);
            this.Controls.Add(this.textBoxX);
            this.Controls.Add(this.pressureControlY);
            this.Controls.Add(this.flowRateControlX);
            this.Controls.Add(this.chart2D);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CHydraulicResistance";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "~HydraulicResistance";
            this.Load += new System.EventHandler(this.CHydraulicResistance_Load);
            this.Resize += new System.EventHandler(this.CHydraulicResistance_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public System.Windows.Forms.TextBox textBoxY;
        public System.Windows.Forms.TextBox textBoxX;
        public System.Windows.Forms.Button buttonHelp;
        public System.Windows.Forms.Button ButtonCancel;
        public System.Windows.Forms.Button ButtonOK;
        public CParamControl pressureControlY;
        public CParamControl flowRateControlX;
        public CParamControl kD2;
        public Chart2D.Chart2D chart2D;
    }
}
