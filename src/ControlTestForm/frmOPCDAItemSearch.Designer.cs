namespace ControlTestForm {
    partial class frmOPCDAItemSearch {
        private System.ComponentModel.IContainer components = null;
        private OPCDAItemSearchControl.OPCDAItemSearchControl opcdaITEMSearchControl1;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.opcdaITEMSearchControl1 = new OPCDAItemSearchControl.OPCDAItemSearchControl();
            this.SuspendLayout();
            // 
            // opcdaITEMSearchControl1
            // 
            this.opcdaITEMSearchControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.opcdaITEMSearchControl1.ButtonCancelVisible = true;
            this.opcdaITEMSearchControl1.ButtonOKVisible = true;
            this.opcdaITEMSearchControl1.GroupItemTypeEnabled = true;
            this.opcdaITEMSearchControl1.GroupItemTypeVisible = true;
            this.opcdaITEMSearchControl1.Location = new System.Drawing.Point(12, 12);
            this.opcdaITEMSearchControl1.Name = "opcdaITEMSearchControl1";
            this.opcdaITEMSearchControl1.PreselectedItemPath = null;
            this.opcdaITEMSearchControl1.SelectedItemPath = "";
            this.opcdaITEMSearchControl1.ServerURL = null;
            this.opcdaITEMSearchControl1.ShowWriteableItems = false;
            this.opcdaITEMSearchControl1.Size = new System.Drawing.Size(404, 360);
            this.opcdaITEMSearchControl1.TabIndex = 0;
            // 
            // frmOPCDAItemSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(428, 378);
            this.Controls.Add(this.opcdaITEMSearchControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOPCDAItemSearch";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Test-Form: OPCDA - Item - SearchControl";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmOPCDAItemSearch_FormClosing);
            this.Load += new System.EventHandler(this.frmOPCDAItemSearch_Load);
            this.ResumeLayout(false);
        }
    }
}
