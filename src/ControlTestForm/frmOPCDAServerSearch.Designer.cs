namespace ControlTestForm {
    partial class frmOPCDAServerSearch {
        private System.ComponentModel.IContainer components = null;
        private OPCDAServerSearchControl.OPCDAServerSearchControl opcdaSearchControl;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.opcdaSearchControl = new OPCDAServerSearchControl.OPCDAServerSearchControl();
            this.SuspendLayout();
            // 
            // opcdaSearchControl
            // 
            this.opcdaSearchControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.opcdaSearchControl.ButtonCancelVisible = true;
            this.opcdaSearchControl.ButtonOKVisible = true;
            this.opcdaSearchControl.Location = new System.Drawing.Point(12, 12);
            this.opcdaSearchControl.Name = "opcdaSearchControl";
            this.opcdaSearchControl.OPCVersion = OPCDAServerSearchControl.OPCDAServerSearchControl.EnumOPCVersion.OPC_DA30;
            this.opcdaSearchControl.SelectedServerName = "";
            this.opcdaSearchControl.ServerHistory = null;
            this.opcdaSearchControl.Size = new System.Drawing.Size(359, 306);
            this.opcdaSearchControl.TabIndex = 2;
            // 
            // frmOPCDAServerSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(380, 330);
            this.Controls.Add(this.opcdaSearchControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOPCDAServerSearch";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Test-Form: OPCDA - Server - SearchControl";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmOPCDAServerSearch_FormClosing);
            this.Load += new System.EventHandler(this.frmOPCDAServerSearch_Load);
            this.ResumeLayout(false);
        }
    }
}
