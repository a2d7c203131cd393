namespace ValdeVan.EvviVan.FlexList.Controls
{
    partial class FlexListSortingMultiLevelDialog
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
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxSorting = new System.Windows.Forms.GroupBox();
            this.listBoxLayers = new System.Windows.Forms.ListBox();
            this.splitContainerLayers = new System.Windows.Forms.SplitContainer();
            this.labelMultiLevelSortInfo = new System.Windows.Forms.Label();
            this.checkBoxInheritFromParent = new System.Windows.Forms.CheckBox();
            this.sortCriteriaControl = new SortCriteriaControl();
            this.groupBoxSorting.SuspendLayout();
            this.splitContainerLayers.Panel1.SuspendLayout();
            this.splitContainerLayers.Panel2.SuspendLayout();
            this.splitContainerLayers.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.Location = new System.Drawing.Point(634, 273);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(75, 23);
            this.buttonHelp.TabIndex = 14;
            this.buttonHelp.Text = "~ButtonHelp";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(472, 273);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 13;
            this.buttonOK.Text = "~ButtonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(553, 273);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 12;
            this.buttonCancel.Text = "~ButtonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // groupBoxSorting
            // 
            this.groupBoxSorting.Controls.Add(this.checkBoxInheritFromParent);
            this.groupBoxSorting.Controls.Add(this.sortCriteriaControl);
            this.groupBoxSorting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxSorting.Location = new System.Drawing.Point(0, 0);
            this.groupBoxSorting.Name = "groupBoxSorting";
            this.groupBoxSorting.Size = new System.Drawing.Size(530, 204);
            this.groupBoxSorting.TabIndex = 16;
            this.groupBoxSorting.TabStop = false;
            this.groupBoxSorting.Text = "groupBox1";
            // 
            // listBoxLayers
            // 
            this.listBoxLayers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxLayers.FormattingEnabled = true;
            this.listBoxLayers.Location = new System.Drawing.Point(0, 5);
            this.listBoxLayers.Name = "listBoxLayers";
            this.listBoxLayers.Size = new System.Drawing.Size(159, 199);
            this.listBoxLayers.TabIndex = 17;
            this.listBoxLayers.SelectedIndexChanged += new System.EventHandler(this.listBoxLayers_SelectedIndexChanged);
            // 
            // splitContainerLayers
            // 
            this.splitContainerLayers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainerLayers.Location = new System.Drawing.Point(12, 49);
            this.splitContainerLayers.Name = "splitContainerLayers";
            // 
            // splitContainerLayers.Panel1
            // 
            this.splitContainerLayers.Panel1.Controls.Add(this.listBoxLayers);
            this.splitContainerLayers.Panel1.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            // 
            // splitContainerLayers.Panel2
            // 
            this.splitContainerLayers.Panel2.Controls.Add(this.groupBoxSorting);
            this.splitContainerLayers.Size = new System.Drawing.Size(701, 204);
            this.splitContainerLayers.SplitterDistance = 159;
            this.splitContainerLayers.SplitterWidth = 12;
            this.splitContainerLayers.TabIndex = 18;
            // 
            // labelMultiLevelSortInfo
            // 
            this.labelMultiLevelSortInfo.Location = new System.Drawing.Point(13, 13);
            this.labelMultiLevelSortInfo.Name = "labelMultiLevelSortInfo";
            this.labelMultiLevelSortInfo.Size = new System.Drawing.Size(669, 33);
            this.labelMultiLevelSortInfo.TabIndex = 19;
            this.labelMultiLevelSortInfo.Text = "~LabelMultiLevelSortInfo";
            // 
            // checkBoxInheritFromParent
            // 
            this.checkBoxInheritFromParent.AutoSize = true;
            this.checkBoxInheritFromParent.Location = new System.Drawing.Point(11, 19);
            this.checkBoxInheritFromParent.Name = "checkBoxInheritFromParent";
            this.checkBoxInheritFromParent.Size = new System.Drawing.Size(178, 17);
            this.checkBoxInheritFromParent.TabIndex = 16;
            this.checkBoxInheritFromParent.Text = "~OptionInheritFromParentObject";
            this.checkBoxInheritFromParent.UseVisualStyleBackColor = true;
            this.checkBoxInheritFromParent.CheckedChanged += new System.EventHandler(this.checkBoxInheritFromParent_CheckedChanged);
            // 
            // sortCriteriaControl
            // 
            this.sortCriteriaControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.sortCriteriaControl.Location = new System.Drawing.Point(6, 42);
            this.sortCriteriaControl.MinimumSize = new System.Drawing.Size(492, 137);
            this.sortCriteriaControl.Name = "sortCriteriaControl";
            this.sortCriteriaControl.Size = new System.Drawing.Size(518, 156);
            this.sortCriteriaControl.TabIndex = 15;
            // 
            // FlexListSortingMultiLevelDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(728, 308);
            this.Controls.Add(this.labelMultiLevelSortInfo);
            this.Controls.Add(this.splitContainerLayers);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(713, 313);
            this.Name = "FlexListSortingMultiLevelDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "~TitleSortFlexList";
            this.Load += new System.EventHandler(this.FlexListSortingDialog1_Load);
            this.groupBoxSorting.ResumeLayout(false);
            this.groupBoxSorting.PerformLayout();
            this.splitContainerLayers.Panel1.ResumeLayout(false);
            this.splitContainerLayers.Panel2.ResumeLayout(false);
            this.splitContainerLayers.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private SortCriteriaControl sortCriteriaControl;
        private System.Windows.Forms.GroupBox groupBoxSorting;
        private System.Windows.Forms.ListBox listBoxLayers;
        private System.Windows.Forms.SplitContainer splitContainerLayers;
        private System.Windows.Forms.Label labelMultiLevelSortInfo;
        private System.Windows.Forms.CheckBox checkBoxInheritFromParent;
    }
}
