namespace ValdeVan.EvviVan.FlexList.Controls
{
    partial class SortCriteriaControl
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SortCriteriaControl));
            this.panelMain = new System.Windows.Forms.Panel();
            this.buttonMoveLayerDown = new System.Windows.Forms.Button();
            this.buttonMoveLayerUp = new System.Windows.Forms.Button();
            this.buttonCopySortingLayer = new System.Windows.Forms.Button();
            this.buttonDeleteSortingLayer = new System.Windows.Forms.Button();
            this.buttonAddSortingLayer = new System.Windows.Forms.Button();
            this.grid = new SourceGrid.Grid();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.grid);
            this.panelMain.Controls.Add(this.buttonMoveLayerDown);
            this.panelMain.Controls.Add(this.buttonMoveLayerUp);
            this.panelMain.Controls.Add(this.buttonCopySortingLayer);
            this.panelMain.Controls.Add(this.buttonDeleteSortingLayer);
            this.panelMain.Controls.Add(this.buttonAddSortingLayer);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(492, 137);
            this.panelMain.TabIndex = 0;
            // 
            // buttonMoveLayerDown
            // 
            this.buttonMoveLayerDown.Enabled = false;
            this.buttonMoveLayerDown.Image = ((System.Drawing.Image)(resources.GetObject("buttonMoveLayerDown.Image")));
            this.buttonMoveLayerDown.Location = new System.Drawing.Point(437, 3);
            this.buttonMoveLayerDown.Name = "buttonMoveLayerDown";
            this.buttonMoveLayerDown.Size = new System.Drawing.Size(50, 23);
            this.buttonMoveLayerDown.TabIndex = 4;
            this.buttonMoveLayerDown.UseVisualStyleBackColor = true;
            this.buttonMoveLayerDown.Click += new System.EventHandler(this.MoveLayerDown_Click);
            // 
            // buttonMoveLayerUp
            // 
            this.buttonMoveLayerUp.Enabled = false;
            this.buttonMoveLayerUp.Image = ((System.Drawing.Image)(resources.GetObject("buttonMoveLayerUp.Image")));
            this.buttonMoveLayerUp.Location = new System.Drawing.Point(381, 3);
            this.buttonMoveLayerUp.Name = "buttonMoveLayerUp";
            this.buttonMoveLayerUp.Size = new System.Drawing.Size(50, 23);
            this.buttonMoveLayerUp.TabIndex = 3;
            this.buttonMoveLayerUp.UseVisualStyleBackColor = true;
            this.buttonMoveLayerUp.Click += new System.EventHandler(this.MoveLayerUp_Click);
            // 
            // buttonCopySortingLayer
            // 
            this.buttonCopySortingLayer.Location = new System.Drawing.Point(255, 3);
            this.buttonCopySortingLayer.Name = "buttonCopySortingLayer";
            this.buttonCopySortingLayer.Size = new System.Drawing.Size(120, 23);
            this.buttonCopySortingLayer.TabIndex = 2;
            this.buttonCopySortingLayer.Text = "~ButtonCopySortingLayer";
            this.buttonCopySortingLayer.UseVisualStyleBackColor = true;
            this.buttonCopySortingLayer.Click += new System.EventHandler(this.DuplicateLayer_Click);
            // 
            // buttonDeleteSortingLayer
            // 
            this.buttonDeleteSortingLayer.Location = new System.Drawing.Point(129, 3);
            this.buttonDeleteSortingLayer.Name = "buttonDeleteSortingLayer";
            this.buttonDeleteSortingLayer.Size = new System.Drawing.Size(120, 23);
            this.buttonDeleteSortingLayer.TabIndex = 1;
            this.buttonDeleteSortingLayer.Text = "~ButtonDeleteSortingLayer";
            this.buttonDeleteSortingLayer.UseVisualStyleBackColor = true;
            this.buttonDeleteSortingLayer.Click += new System.EventHandler(this.RemoveLayer_Click);
            // 
            // buttonAddSortingLayer
            // 
            this.buttonAddSortingLayer.Location = new System.Drawing.Point(3, 3);
            this.buttonAddSortingLayer.Name = "buttonAddSortingLayer";
            this.buttonAddSortingLayer.Size = new System.Drawing.Size(120, 23);
            this.buttonAddSortingLayer.TabIndex = 0;
            this.buttonAddSortingLayer.Text = "~ButtonAddSortingLayer";
            this.buttonAddSortingLayer.UseVisualStyleBackColor = true;
            this.buttonAddSortingLayer.Click += new System.EventHandler(this.AddLayer_Click);
            // 
            // grid
            // 
            this.grid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grid.EnableSort = true;
            this.grid.Location = new System.Drawing.Point(3, 32);
            this.grid.Name = "grid";
            this.grid.OptimizeMode = SourceGrid.CellOptimizeMode.ForRows;
            this.grid.SelectionMode = SourceGrid.GridSelectionMode.Cell;
            this.grid.Size = new System.Drawing.Size(484, 100);
            this.grid.TabIndex = 5;
            this.grid.TabStop = true;
            this.grid.ToolTipText = "";
            // 
            // SortCriteriaControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMain);
            this.MinimumSize = new System.Drawing.Size(492, 137);
            this.Name = "SortCriteriaControl";
            this.Size = new System.Drawing.Size(492, 137);
            this.panelMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Button buttonMoveLayerDown;
        private System.Windows.Forms.Button buttonMoveLayerUp;
        private System.Windows.Forms.Button buttonCopySortingLayer;
        private System.Windows.Forms.Button buttonDeleteSortingLayer;
        private System.Windows.Forms.Button buttonAddSortingLayer;
        private SourceGrid.Grid grid;
    }
}
