using System;
using Canvas;
using GalriVia;

namespace EvviVan
{
    partial class FormFriction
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
            this.buttonHelp = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.textBoxMouseY = new System.Windows.Forms.TextBox();
            this.textBoxMouseX = new System.Windows.Forms.TextBox();
            this.paramDamping = new PhysicalParameterRow();
            this.paramVelocity = new PhysicalParameterRow();
            this.paramForce = new PhysicalParameterRow();
            this.paramMixedFriction = new PhysicalParameterRow();
            this.paramBreakawayFriction = new PhysicalParameterRow();
            this.chart = new Chart2D.Chart2D();
            this.SuspendLayout();
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.Location = new System.Drawing.Point(483, 424);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(75, 23);
            this.buttonHelp.TabIndex = 6;
            this.buttonHelp.Text = "~ButtonHelp";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(402, 424);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.TabIndex = 5;
            this.ButtonCancel.Text = "~ButtonCancel";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            // 
            // ButtonOK
            // 
            this.ButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonOK.Location = new System.Drawing.Point(321, 424);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(75, 23);
            this.ButtonOK.TabIndex = 4;
            this.ButtonOK.Text = "~ButtonOK";
            this.ButtonOK.UseVisualStyleBackColor = true;
            // 
            // textBoxMouseY
            // 
            this.textBoxMouseY.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxMouseY.Location = new System.Drawing.Point(489, 344);
            this.textBoxMouseY.Name = "textBoxMouseY";
            this.textBoxMouseY.ReadOnly = true;
            this.textBoxMouseY.Size = new System.Drawing.Size(69, 20);
            this.textBoxMouseY.TabIndex = 15;
            // 
            // textBoxMouseX
            // 
            this.textBoxMouseX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxMouseX.Location = new System.Drawing.Point(489, 318);
            this.textBoxMouseX.Name = "textBoxMouseX";
            this.textBoxMouseX.ReadOnly = true;
            this.textBoxMouseX.Size = new System.Drawing.Size(69, 20);
            this.textBoxMouseX.TabIndex = 14;
            // 
            // paramDamping
            // 
            this.paramDamping.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.paramDamping.Label = "~PhysicalViscousDamping";
            this.paramDamping._f1f50_ = true;
            this.paramDamping.Location = new System.Drawing.Point(9, 369);
            this.paramDamping.Margin = new System.Windows.Forms.Padding(0);
            this.paramDamping.Name = "paramDamping";
            this.paramDamping.Parameter = null;
            this.paramDamping.Size = new System.Drawing.Size(473, 24);
            this.paramDamping.TabIndex = 13;
            this.paramDamping._f1f52_ = true;
            this.paramDamping._f1f51_ = true;
            // 
            // paramVelocity
            // 
            this.paramVelocity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.paramVelocity.Label = "~PhysicalVelocity";
            this.paramVelocity._f1f50_ = true;
            this.paramVelocity.Location = new System.Drawing.Point(9, 318);
            this.paramVelocity.Margin = new System.Windows.Forms.Padding(0);
            this.paramVelocity.Name = "paramVelocity";
            this.paramVelocity.Parameter = null;
            this.paramVelocity.Size = new System.Drawing.Size(473, 24);
            this.paramVelocity.TabIndex = 11;
            this.paramVelocity._f1f52_ = true;
            this.paramVelocity._f1f51_ = true;
            // 
            // paramForce
            // 
            this.paramForce.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.paramForce.Label = "~PhysicalForce";
            this.paramForce._f1f50_ = true;
            this.paramForce.Location = new System.Drawing.Point(9, 344);
            this.paramForce.Margin = new System.Windows.Forms.Padding(0);
            this.paramForce.Name = "paramForce";
            this.paramForce.Parameter = null;
            this.paramForce.Size = new System.Drawing.Size(473, 24);
            this.paramForce.TabIndex = 12;
            this.paramForce._f1f52_ = true;
            this.paramForce._f1f51_ = true;
            // 
            // paramMixedFriction
            // 
            this.paramMixedFriction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.paramMixedFriction.Label = "~PhysicalMixedFriction";
            this.paramMixedFriction._f1f50_ = true;
            this.paramMixedFriction.Location = new System.Drawing.Point(12, 38);
            this.paramMixedFriction.Margin = new System.Windows.Forms.Padding(0);
            this.paramMixedFriction.Name = "paramMixedFriction";
            this.paramMixedFriction.Parameter = null;
            this.paramMixedFriction.Size = new System.Drawing.Size(470, 24);
            this.paramMixedFriction.TabIndex = 9;
            this.paramMixedFriction._f1f52_ = true;
            this.paramMixedFriction._f1f51_ = true;
            // 
            // paramBreakawayFriction
            // 
            this.paramBreakawayFriction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.paramBreakawayFriction.Label = "~PhysicalBreakawayFriction";
            this.paramBreakawayFriction._f1f50_ = true;
            this.paramBreakawayFriction.Location = new System.Drawing.Point(12, 13);
            this.paramBreakawayFriction.Margin = new System.Windows.Forms.Padding(0);
            this.paramBreakawayFriction.Name = "paramBreakawayFriction";
            this.paramBreakawayFriction.Parameter = null;
            this.paramBreakawayFriction.Size = new System.Drawing.Size(470, 24);
            this.paramBreakawayFriction.TabIndex = 8;
            this.paramBreakawayFriction._f1f52_ = true;
            this.paramBreakawayFriction._f1f51_ = true;
            // 
            // chart
            // 
            this.chart.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.chart.Location = new System.Drawing.Point(12, 64);
            this.chart.TickCountX = 10;
            this.chart.TickCountY = 10;
            this.chart.Name = "chart";
            this.chart.Size = new System.Drawing.Size(546, 237);
            this.chart.TabIndex = 10;
            this.chart.AutoScaleX = true;
            this.chart.DecimalsX = 0;
            this.chart.MaxX = 0D;
            this.chart.MinX = 0D;
            this.chart.AutoScaleY = true;
            this.chart.DecimalsY = 0;
            this.chart.MaxY = 0D;
            this.chart.MinY = 0D;
            // 
            // chart
            // 
            this.chart.ShowLegend = false;
            // 
            // FormFriction
            // 
            this.AcceptButton = this.ButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(570, 459);
            this.Controls.Add(this.paramDamping);
            this.Controls.Add(this.textBoxMouseY);
            this.Controls.Add(this.textBoxMouseX);
            this.Controls.Add(this.paramVelocity);
            this.Controls.Add(this.paramForce);
            this.Controls.Add(this.paramMixedFriction);
            this.Controls.Add(this.paramBreakawayFriction);
            this.Controls.Add(this.chart);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormFriction";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "~CylinderFriction";
            this.Load += new System.EventHandler(this.FormFriction_Load);
            this.Resize += new System.EventHandler(this.FormFriction_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.Button buttonHelp;
        public System.Windows.Forms.Button ButtonCancel;
        public System.Windows.Forms.Button ButtonOK;
        public PhysicalParameterRow paramDamping;
        public System.Windows.Forms.TextBox textBoxMouseY;
        public System.Windows.Forms.TextBox textBoxMouseX;
        public PhysicalParameterRow paramVelocity;
        public PhysicalParameterRow paramForce;
        public PhysicalParameterRow paramMixedFriction;
        public PhysicalParameterRow paramBreakawayFriction;
        public Chart2D.Chart2D chart;
    }
}
