namespace ValdeVan.EvviVan.FlexList.Controls
{
    partial class FlexListDefinitionEditingDialog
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
            this._buttonHelp = new System.Windows.Forms.Button();
            this._buttonOK = new System.Windows.Forms.Button();
            this._buttonCancel = new System.Windows.Forms.Button();
            this._tabControlPages = new System.Windows.Forms.TabControl();
            this._nameTabPage = new System.Windows.Forms.TabPage();
            this._nameAndCategoryControl = new NameAndCategoryControl();
            this._objectSelectionTabPage = new System.Windows.Forms.TabPage();
            this._objectSelectionControl = new ObjectSelectionControl();
            this._columnSelectionTabPage = new System.Windows.Forms.TabPage();
            this._columnSelectionControl = new ColumnSelectionControl();
            this._appearanceTabPage = new System.Windows.Forms.TabPage();
            this._appearanceControl = new DetailedViewCustomizingControl();
            this._tabControlPages.SuspendLayout();
            this._nameTabPage.SuspendLayout();
            this._objectSelectionTabPage.SuspendLayout();
            this._columnSelectionTabPage.SuspendLayout();
            this._appearanceTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // _buttonHelp
            // 
            this._buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonHelp.Location = new System.Drawing.Point(897, 377);
            this._buttonHelp.Name = "_buttonHelp";
            this._buttonHelp.Size = new System.Drawing.Size(75, 23);
            this._buttonHelp.TabIndex = 11;
            this._buttonHelp.Text = "~ButtonHelp";
            this._buttonHelp.UseVisualStyleBackColor = true;
            this._buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // _buttonOK
            // 
            this._buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._buttonOK.Location = new System.Drawing.Point(735, 377);
            this._buttonOK.Name = "_buttonOK";
            this._buttonOK.Size = new System.Drawing.Size(75, 23);
            this._buttonOK.TabIndex = 10;
            this._buttonOK.Text = "~ButtonOK";
            this._buttonOK.UseVisualStyleBackColor = true;
            // 
            // _buttonCancel
            // 
            this._buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._buttonCancel.Location = new System.Drawing.Point(816, 377);
            this._buttonCancel.Name = "_buttonCancel";
            this._buttonCancel.Size = new System.Drawing.Size(75, 23);
            this._buttonCancel.TabIndex = 9;
            this._buttonCancel.Text = "~ButtonCancel";
            this._buttonCancel.UseVisualStyleBackColor = true;
            // 
            // _tabControlPages
            // 
            this._tabControlPages.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._tabControlPages.Controls.Add(this._nameTabPage);
            this._tabControlPages.Controls.Add(this._objectSelectionTabPage);
            this._tabControlPages.Controls.Add(this._columnSelectionTabPage);
            this._tabControlPages.Controls.Add(this._appearanceTabPage);
            this._tabControlPages.Location = new System.Drawing.Point(12, 12);
            this._tabControlPages.Name = "_tabControlPages";
            this._tabControlPages.SelectedIndex = 0;
            this._tabControlPages.Size = new System.Drawing.Size(960, 352);
            this._tabControlPages.TabIndex = 12;
            // 
            // _nameTabPage
            // 
            this._nameTabPage.Controls.Add(this._nameAndCategoryControl);
            this._nameTabPage.Location = new System.Drawing.Point(4, 22);
            this._nameTabPage.Name = "_nameTabPage";
            this._nameTabPage.Padding = new System.Windows.Forms.Padding(3);
            this._nameTabPage.Size = new System.Drawing.Size(952, 326);
            this._nameTabPage.TabIndex = 0;
            this._nameTabPage.Text = "~TabName";
            this._nameTabPage.UseVisualStyleBackColor = true;
            // 
            // _nameAndCategoryControl
            // 
            this._nameAndCategoryControl.ListDefinition = null;
            this._nameAndCategoryControl.Location = new System.Drawing.Point(6, 6);
            this._nameAndCategoryControl.MinimumSize = new System.Drawing.Size(400, 66);
            this._nameAndCategoryControl.Name = "_nameAndCategoryControl";
            this._nameAndCategoryControl.Size = new System.Drawing.Size(490, 66);
            this._nameAndCategoryControl.TabIndex = 0;
            // 
            // _objectSelectionTabPage
            // 
            this._objectSelectionTabPage.Controls.Add(this._objectSelectionControl);
            this._objectSelectionTabPage.Location = new System.Drawing.Point(4, 22);
            this._objectSelectionTabPage.Name = "_objectSelectionTabPage";
            this._objectSelectionTabPage.Padding = new System.Windows.Forms.Padding(3);
            this._objectSelectionTabPage.Size = new System.Drawing.Size(952, 326);
            this._objectSelectionTabPage.TabIndex = 1;
            this._objectSelectionTabPage.Text = "~TabObjectSelection";
            this._objectSelectionTabPage.UseVisualStyleBackColor = true;
            // 
            // _objectSelectionControl
            // 
            this._objectSelectionControl.AutoSize = true;
            this._objectSelectionControl.FlexListObject = null;
            this._objectSelectionControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this._objectSelectionControl.ListDefinition = null;
            this._objectSelectionControl.Location = new System.Drawing.Point(3, 3);
            this._objectSelectionControl.MinimumSize = new System.Drawing.Size(550, 300);
            this._objectSelectionControl.Name = "_objectSelectionControl";
            this._objectSelectionControl.Size = new System.Drawing.Size(946, 320);
            this._objectSelectionControl.TabIndex = 0;
            // 
            // _columnSelectionTabPage
            // 
            this._columnSelectionTabPage.Controls.Add(this._columnSelectionControl);
            this._columnSelectionTabPage.Location = new System.Drawing.Point(4, 22);
            this._columnSelectionTabPage.Name = "_columnSelectionTabPage";
            this._columnSelectionTabPage.Size = new System.Drawing.Size(952, 326);
            this._columnSelectionTabPage.TabIndex = 2;
            this._columnSelectionTabPage.Text = "~TabColumnSelection";
            this._columnSelectionTabPage.UseVisualStyleBackColor = true;
            // 
            // _columnSelectionControl
            // 
            this._columnSelectionControl.m_SelectedObject = null;
            this._columnSelectionControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this._columnSelectionControl.m_ListDefinition = null;
            this._columnSelectionControl.Location = new System.Drawing.Point(0, 0);
            this._columnSelectionControl.Name = "_columnSelectionControl";
            this._columnSelectionControl.Size = new System.Drawing.Size(952, 326);
            this._columnSelectionControl.TabIndex = 0;
            // 
            // _appearanceTabPage
            // 
            this._appearanceTabPage.Controls.Add(this._appearanceControl);
            this._appearanceTabPage.Location = new System.Drawing.Point(4, 22);
            this._appearanceTabPage.Name = "_appearanceTabPage";
            this._appearanceTabPage.Size = new System.Drawing.Size(952, 326);
            this._appearanceTabPage.TabIndex = 3;
            this._appearanceTabPage.Text = "~TabPartsListAppearance";
            this._appearanceTabPage.UseVisualStyleBackColor = true;
            // 
            // _appearanceControl
            // 
            this._appearanceControl.ObjectClassification = null;
            this._appearanceControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this._appearanceControl.ListDefinition = null;
            this._appearanceControl.Location = new System.Drawing.Point(0, 0);
            this._appearanceControl.Name = "_appearanceControl";
            this._appearanceControl.Size = new System.Drawing.Size(952, 326);
            this._appearanceControl.TabIndex = 0;
            this._appearanceControl.ZoomKey = System.Windows.Forms.Keys.Control;
            // 
            // FlexListDefinitionEditingDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._buttonCancel;
            this.ClientSize = new System.Drawing.Size(984, 412);
            this.Controls.Add(this._tabControlPages);
            this.Controls.Add(this._buttonHelp);
            this.Controls.Add(this._buttonOK);
            this.Controls.Add(this._buttonCancel);
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(800, 450);
            this.Name = "FlexListDefinitionEditingDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "~ListTemplate";
            this.Load += new System.EventHandler(this.Dialog_Load);
            this._tabControlPages.ResumeLayout(false);
            this._nameTabPage.ResumeLayout(false);
            this._objectSelectionTabPage.ResumeLayout(false);
            this._objectSelectionTabPage.PerformLayout();
            this._columnSelectionTabPage.ResumeLayout(false);
            this._appearanceTabPage.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button _buttonHelp;
        private System.Windows.Forms.Button _buttonOK;
        private System.Windows.Forms.Button _buttonCancel;
        private System.Windows.Forms.TabControl _tabControlPages;
        private System.Windows.Forms.TabPage _nameTabPage;
        private System.Windows.Forms.TabPage _objectSelectionTabPage;
        private System.Windows.Forms.TabPage _columnSelectionTabPage;
        private System.Windows.Forms.TabPage _appearanceTabPage;
        private NameAndCategoryControl _nameAndCategoryControl;
        private ObjectSelectionControl _objectSelectionControl;
        private ColumnSelectionControl _columnSelectionControl;
        private DetailedViewCustomizingControl _appearanceControl;
    }
}
