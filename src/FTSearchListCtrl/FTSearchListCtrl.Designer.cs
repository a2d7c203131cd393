namespace FTSearchListCtrl
{
    partial class FTSearchListCtrl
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

        private void InitializeComponent()
        {
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.lblSearch = new System.Windows.Forms.Label();
            this.dgvResults = new System.Windows.Forms.DataGridView();
            this.lblNumResults = new System.Windows.Forms.Label();
            this.bcgndWorker = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResults)).BeginInit();
            this.SuspendLayout();
            // 
            // txtSearch
            // 
            this.txtSearch.Location = new System.Drawing.Point(3, 23);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(182, 20);
            this.txtSearch.TabIndex = 1;
            this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
            // 
            // lblSearch
            // 
            this.lblSearch.AutoSize = true;
            this.lblSearch.Location = new System.Drawing.Point(0, 7);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new System.Drawing.Size(103, 13);
            this.lblSearch.TabIndex = 0;
            this.lblSearch.Text = "Type in your search:";
            // 
            // dgvResults
            // 
            this.dgvResults.AllowUserToAddRows = false;
            this.dgvResults.AllowUserToDeleteRows = false;
            this.dgvResults.AllowUserToOrderColumns = true;
            this.dgvResults.AllowUserToResizeRows = false;
            this.dgvResults.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvResults.Location = new System.Drawing.Point(3, 54);
            this.dgvResults.Name = "dgvResults";
            this.dgvResults.ReadOnly = true;
            this.dgvResults.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvResults.Size = new System.Drawing.Size(294, 235);
            this.dgvResults.TabIndex = 3;
            this.dgvResults.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvResults_CellDoubleClick);
            this.dgvResults.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvResults_CellMouseClick);
            this.dgvResults.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dgvResults_ColumnSortModeChanged);
            this.dgvResults.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.lvResults_ItemSelectionChanged);
            this.dgvResults.SelectionChanged += new System.EventHandler(this.dgvResults_SelectionChanged);
            // 
            // lblNumResults
            // 
            this.lblNumResults.Location = new System.Drawing.Point(197, 38);
            this.lblNumResults.Name = "lblNumResults";
            this.lblNumResults.Size = new System.Drawing.Size(100, 13);
            this.lblNumResults.TabIndex = 2;
            this.lblNumResults.Text = "0";
            this.lblNumResults.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // bcgndWorker
            // 
            this.bcgndWorker.WorkerSupportsCancellation = true;
            this.bcgndWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bcgndWorker_DoWork);
            this.bcgndWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bcgndWorker_RunWorkerCompleted);
            // 
            // FTSearchListCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblNumResults);
            this.Controls.Add(this.dgvResults);
            this.Controls.Add(this.lblSearch);
            this.Controls.Add(this.txtSearch);
            this.MinimumSize = new System.Drawing.Size(10, 10);
            this.Name = "FTSearchListCtrl";
            this.Size = new System.Drawing.Size(300, 292);
            this.Load += new System.EventHandler(this.FTSearchCtrl_SizeChanged);
            this.SizeChanged += new System.EventHandler(this.FTSearchCtrl_ClientSizeChanged);
            this.Resize += new System.EventHandler(this.FTSearchCtrl_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.dgvResults)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.Label lblSearch;
        private System.Windows.Forms.DataGridView dgvResults;
        private System.Windows.Forms.Label lblNumResults;
        private System.ComponentModel.BackgroundWorker bcgndWorker;
    }
}
