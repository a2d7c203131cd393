namespace ValdeVan.EvviVan.FlexList.Controls
{
    partial class FlexListPropertiesDialog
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

        #region Vom Windows Form-Designer generierter Code

        private void InitializeComponent()
        {
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.tabControlTabs = new System.Windows.Forms.TabControl();
            this.tabPageObjectSelection = new System.Windows.Forms.TabPage();
            this.quickObjectSelectionControl = new ValdeVan.EvviVan.FlexList.Controls.QuickObjectSelectionControl();
            this.tabPageColumnSelection = new System.Windows.Forms.TabPage();
            this.columnSelectionControl = new ValdeVan.EvviVan.FlexList.Controls.ColumnSelectionControl();
            this.tabPageAppearance = new System.Windows.Forms.TabPage();
            this.quickViewCustomizingControl = new ValdeVan.EvviVan.FlexList.Controls.QuickViewCustomizingControl();
            this.tabPageDrawingProperties = new System.Windows.Forms.TabPage();
            this.geometricPropertiesControl = new ValdeVan.EvviVan.Table.Controls.GeometricPropertiesControl();
            this.buttonEditListTemplate = new System.Windows.Forms.Button();
            this.comboBoxDrawingLayer = new System.Windows.Forms.ComboBox();
            this.labelLayer = new System.Windows.Forms.Label();
            this.tabControlTabs.SuspendLayout();
            this.tabPageObjectSelection.SuspendLayout();
            this.tabPageColumnSelection.SuspendLayout();
            this.tabPageAppearance.SuspendLayout();
            this.tabPageDrawingProperties.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.Location = new System.Drawing.Point(847, 377);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(75, 23);
            this.buttonHelp.TabIndex = 11;
            this.buttonHelp.Text = "~ButtonHelp";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(685, 377);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 10;
            this.buttonOK.Text = "~ButtonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(766, 377);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 9;
            this.buttonCancel.Text = "~ButtonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // tabControlTabs
            // 
            this.tabControlTabs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlTabs.Controls.Add(this.tabPageObjectSelection);
            this.tabControlTabs.Controls.Add(this.tabPageColumnSelection);
            this.tabControlTabs.Controls.Add(this.tabPageAppearance);
            this.tabControlTabs.Controls.Add(this.tabPageDrawingProperties);
            this.tabControlTabs.Location = new System.Drawing.Point(12, 41);
            this.tabControlTabs.Name = "tabControlTabs";
            this.tabControlTabs.SelectedIndex = 0;
            this.tabControlTabs.Size = new System.Drawing.Size(910, 330);
            this.tabControlTabs.TabIndex = 12;
            // 
            // tabPageObjectSelection
            // 
            this.tabPageObjectSelection.Controls.Add(this.quickObjectSelectionControl);
            this.tabPageObjectSelection.Location = new System.Drawing.Point(4, 22);
            this.tabPageObjectSelection.Name = "tabPageObjectSelection";
            this.tabPageObjectSelection.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageObjectSelection.Size = new System.Drawing.Size(902, 304);
            this.tabPageObjectSelection.TabIndex = 1;
            this.tabPageObjectSelection.Text = "~TabObjectSelection";
            this.tabPageObjectSelection.UseVisualStyleBackColor = true;
            // 
            // quickObjectSelectionControl
            // 
            this.quickObjectSelectionControl.CircuitSelection = ValdeVan.EvviVan.FlexList.Controls.QuickObjectSelectionControl.CircuitSelectionType.AllCircuits;
            this.quickObjectSelectionControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.quickObjectSelectionControl.ListDefinition = null;
            this.quickObjectSelectionControl.Location = new System.Drawing.Point(3, 3);
            this.quickObjectSelectionControl.MinimumSize = new System.Drawing.Size(550, 300);
            this.quickObjectSelectionControl.Name = "quickObjectSelectionControl";
            this.quickObjectSelectionControl.ListObject = null;
            this.quickObjectSelectionControl.SelectedCircuits = new long[0];
            this.quickObjectSelectionControl.Size = new System.Drawing.Size(896, 300);
            this.quickObjectSelectionControl.TabIndex = 0;
            // 
            // tabPageColumnSelection
            // 
            this.tabPageColumnSelection.Controls.Add(this.columnSelectionControl);
            this.tabPageColumnSelection.Location = new System.Drawing.Point(4, 22);
            this.tabPageColumnSelection.Name = "tabPageColumnSelection";
            this.tabPageColumnSelection.Size = new System.Drawing.Size(902, 304);
            this.tabPageColumnSelection.TabIndex = 2;
            this.tabPageColumnSelection.Text = "~TabColumnSelection";
            this.tabPageColumnSelection.UseVisualStyleBackColor = true;
            // 
            // columnSelectionControl
            // 
            this.columnSelectionControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.columnSelectionControl.m_ListDefinition = null;
            this.columnSelectionControl.Location = new System.Drawing.Point(0, 0);
            this.columnSelectionControl.Name = "columnSelectionControl";
            this.columnSelectionControl.m_SelectedObject = null;
            this.columnSelectionControl.Size = new System.Drawing.Size(902, 304);
            this.columnSelectionControl.TabIndex = 0;
            // 
            // tabPageAppearance
            // 
            this.tabPageAppearance.Controls.Add(this.quickViewCustomizingControl);
            this.tabPageAppearance.Location = new System.Drawing.Point(4, 22);
            this.tabPageAppearance.Name = "tabPageAppearance";
            this.tabPageAppearance.Size = new System.Drawing.Size(902, 304);
            this.tabPageAppearance.TabIndex = 3;
            this.tabPageAppearance.Text = "~TabPartsListAppearance";
            this.tabPageAppearance.UseVisualStyleBackColor = true;
            // 
            // quickViewCustomizingControl
            // 
            this.quickViewCustomizingControl.AdditionalCellSpaceFactor = 0D;
            this.quickViewCustomizingControl.AdditionalLineSpaceFactor = 0D;
            this.quickViewCustomizingControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.quickViewCustomizingControl.FontSizeFactor = 1D;
            this.quickViewCustomizingControl.Definition = null;
            this.quickViewCustomizingControl.Location = new System.Drawing.Point(0, 0);
            this.quickViewCustomizingControl.BaseFontSize = 0;
            this.quickViewCustomizingControl.MinimumSize = new System.Drawing.Size(550, 300);
            this.quickViewCustomizingControl.Name = "quickViewCustomizingControl";
            this.quickViewCustomizingControl.NumberOfLinesPerPage = 0;
            this.quickViewCustomizingControl.FlexListObject = null;
            this.quickViewCustomizingControl.SelectedCircuits = null;
            this.quickViewCustomizingControl.Size = new System.Drawing.Size(902, 304);
            this.quickViewCustomizingControl.TabIndex = 0;
            this.quickViewCustomizingControl.ZoomKey = System.Windows.Forms.Keys.Control;
            // 
            // tabPageDrawingProperties
            // 
            this.tabPageDrawingProperties.Controls.Add(this.geometricPropertiesControl);
            this.tabPageDrawingProperties.Location = new System.Drawing.Point(4, 22);
            this.tabPageDrawingProperties.Name = "tabPageDrawingProperties";
            this.tabPageDrawingProperties.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDrawingProperties.Size = new System.Drawing.Size(902, 304);
            this.tabPageDrawingProperties.TabIndex = 0;
            this.tabPageDrawingProperties.Text = "~TabDrawingProperties";
            this.tabPageDrawingProperties.UseVisualStyleBackColor = true;
            // 
            // geometricPropertiesControl
            // 
            this.geometricPropertiesControl.Anchor_Bottom = false;
            this.geometricPropertiesControl.Anchor_Right = false;
            this.geometricPropertiesControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.geometricPropertiesControl.IsScalarPoint = false;
            this.geometricPropertiesControl.Location = new System.Drawing.Point(3, 3);
            this.geometricPropertiesControl.MinimumSize = new System.Drawing.Size(550, 300);
            this.geometricPropertiesControl.Name = "geometricPropertiesControl";
            this.geometricPropertiesControl.RotationAngleDegrees = 0D;
            this.geometricPropertiesControl.ScaleX = 0D;
            this.geometricPropertiesControl.ScaleY = 0D;
            this.geometricPropertiesControl.Size = new System.Drawing.Size(896, 300);
            this.geometricPropertiesControl.TabIndex = 0;
            // 
            // buttonEditListTemplate
            // 
            this.buttonEditListTemplate.Location = new System.Drawing.Point(12, 12);
            this.buttonEditListTemplate.Name = "buttonEditListTemplate";
            this.buttonEditListTemplate.Size = new System.Drawing.Size(145, 23);
            this.buttonEditListTemplate.TabIndex = 13;
            this.buttonEditListTemplate.Text = "~ButtonEditListDetails";
            this.buttonEditListTemplate.UseVisualStyleBackColor = true;
            this.buttonEditListTemplate.Click += new System.EventHandler(this.buttonEditListTemplate_Click);
            // 
            // comboBoxDrawingLayer
            // 
            this.comboBoxDrawingLayer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxDrawingLayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDrawingLayer.FormattingEnabled = true;
            this.comboBoxDrawingLayer.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14"});
            this.comboBoxDrawingLayer.Location = new System.Drawing.Point(701, 14);
            this.comboBoxDrawingLayer.Name = "comboBoxDrawingLayer";
            this.comboBoxDrawingLayer.Size = new System.Drawing.Size(221, 21);
            this.comboBoxDrawingLayer.TabIndex = 14;
            // 
            // labelLayer
            // 
            this.labelLayer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelLayer.AutoSize = true;
            this.labelLayer.Location = new System.Drawing.Point(583, 17);
            this.labelLayer.Name = "labelLayer";
            this.labelLayer.Size = new System.Drawing.Size(66, 13);
            this.labelLayer.TabIndex = 15;
            this.labelLayer.Text = "~LabelLayer";
            // 
            // FlexListPropertiesDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(934, 412);
            this.Controls.Add(this.labelLayer);
            this.Controls.Add(this.comboBoxDrawingLayer);
            this.Controls.Add(this.buttonEditListTemplate);
            this.Controls.Add(this.tabControlTabs);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(800, 450);
            this.Name = "FlexListPropertiesDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "~TitleObjectProperties";
            this.Load += new System.EventHandler(this.FlexListPropertiesDialog_Load);
            this.tabControlTabs.ResumeLayout(false);
            this.tabPageObjectSelection.ResumeLayout(false);
            this.tabPageColumnSelection.ResumeLayout(false);
            this.tabPageAppearance.ResumeLayout(false);
            this.tabPageDrawingProperties.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.TabControl tabControlTabs;
        private System.Windows.Forms.TabPage tabPageDrawingProperties;
        private System.Windows.Forms.TabPage tabPageObjectSelection;
        private System.Windows.Forms.TabPage tabPageColumnSelection;
        private System.Windows.Forms.TabPage tabPageAppearance;
        private ColumnSelectionControl columnSelectionControl;
        private QuickObjectSelectionControl quickObjectSelectionControl;
        private System.Windows.Forms.Button buttonEditListTemplate;
        private System.Windows.Forms.ComboBox comboBoxDrawingLayer;
        private System.Windows.Forms.Label labelLayer;
        private QuickViewCustomizingControl quickViewCustomizingControl;
        private ValdeVan.EvviVan.Table.Controls.GeometricPropertiesControl geometricPropertiesControl;
    }
}
