namespace ValdeVan.EvviVan.FlexList.Controls
{
    public partial class QuickViewCustomizingControl
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ValdeVan.EvviVan.Table.Base.CommandManager commandManagerPreview = new ValdeVan.EvviVan.Table.Base.CommandManager();
            this.m_panelMain = new System.Windows.Forms.Panel();
            this.m_tableView = new ValdeVan.EvviVan.Table.Controls.TableView();
            this.m_labelPreview = new System.Windows.Forms.Label();
            this.m_groupBoxMultiPageLayout = new System.Windows.Forms.GroupBox();
            this.m_panelMultiPageLayout = new System.Windows.Forms.Panel();
            this.m_numericUpDownLinesPerPage = new System.Windows.Forms.NumericUpDown();
            this.m_checkBoxLinesPerPages = new System.Windows.Forms.CheckBox();
            this.m_groupBoxLineSpacing = new System.Windows.Forms.GroupBox();
            this.m_panelLineSpacing = new System.Windows.Forms.Panel();
            this.m_labelAdditionalCellSpacing = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.m_labelAdditionalLineSpacing = new System.Windows.Forms.Label();
            this.m_numericUpDownPercentageAdditionalCellSpacing = new System.Windows.Forms.NumericUpDown();
            this.m_numericUpDownPercentageAdditionalLineSpacing = new System.Windows.Forms.NumericUpDown();
            this.m_groupBoxTableRepresentation = new System.Windows.Forms.GroupBox();
            this.m_panelTableRepresentation = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.m_labelPercentageFontSize = new System.Windows.Forms.Label();
            this.m_numericUpDownFontSizePercentage = new System.Windows.Forms.NumericUpDown();
            this.m_panelMain.SuspendLayout();
            this.m_groupBoxMultiPageLayout.SuspendLayout();
            this.m_panelMultiPageLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_numericUpDownLinesPerPage)).BeginInit();
            this.m_groupBoxLineSpacing.SuspendLayout();
            this.m_panelLineSpacing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_numericUpDownPercentageAdditionalCellSpacing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_numericUpDownPercentageAdditionalLineSpacing)).BeginInit();
            this.m_groupBoxTableRepresentation.SuspendLayout();
            this.m_panelTableRepresentation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_numericUpDownFontSizePercentage)).BeginInit();
            this.SuspendLayout();
            // 
            // m_panelMain
            // 
            this.m_panelMain.Controls.Add(this.m_tableView);
            this.m_panelMain.Controls.Add(this.m_labelPreview);
            this.m_panelMain.Controls.Add(this.m_groupBoxMultiPageLayout);
            this.m_panelMain.Controls.Add(this.m_groupBoxLineSpacing);
            this.m_panelMain.Controls.Add(this.m_groupBoxTableRepresentation);
            this.m_panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_panelMain.Location = new System.Drawing.Point(0, 0);
            this.m_panelMain.Name = "m_panelMain";
            this.m_panelMain.Size = new System.Drawing.Size(550, 300);
            this.m_panelMain.TabIndex = 0;
            // 
            // m_tableView
            // 
            this.m_tableView.AllowDrop = true;
            this.m_tableView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tableView.AutoScroll = true;
            this.m_tableView.AutoScrollMinSize = new System.Drawing.Size(226, 266);
            this.m_tableView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_tableView.CommandManager = commandManagerPreview;
            this.m_tableView.Editable = false;
            this.m_tableView.GridColor = System.Drawing.Color.LightGray;
            this.m_tableView.Location = new System.Drawing.Point(313, 19);
            this.m_tableView.MinimumSize = new System.Drawing.Size(100, 100);
            this.m_tableView.Name = "m_tableView";
            this.m_tableView.Size = new System.Drawing.Size(230, 270);
            this.m_tableView.TabIndex = 5;
            this.m_tableView.ForceOptimalCellSize = true;
            this.m_tableView.ViewFactorX = 10;
            this.m_tableView.ViewFactorY = 10;
            this.m_tableView.ZoomKey = System.Windows.Forms.Keys.Control;
            // 
            // m_labelPreview
            // 
            this.m_labelPreview.AutoSize = true;
            this.m_labelPreview.Location = new System.Drawing.Point(313, 3);
            this.m_labelPreview.Name = "m_labelPreview";
            this.m_labelPreview.Size = new System.Drawing.Size(78, 13);
            this.m_labelPreview.TabIndex = 4;
            this.m_labelPreview.Text = "~LabelPreview";
            // 
            // m_groupBoxMultiPageLayout
            // 
            this.m_groupBoxMultiPageLayout.Controls.Add(this.m_panelMultiPageLayout);
            this.m_groupBoxMultiPageLayout.Location = new System.Drawing.Point(6, 158);
            this.m_groupBoxMultiPageLayout.Name = "m_groupBoxMultiPageLayout";
            this.m_groupBoxMultiPageLayout.Size = new System.Drawing.Size(301, 55);
            this.m_groupBoxMultiPageLayout.TabIndex = 3;
            this.m_groupBoxMultiPageLayout.TabStop = false;
            this.m_groupBoxMultiPageLayout.Text = "~LayoutOnSeveralPages";
            // 
            // m_panelMultiPageLayout
            // 
            this.m_panelMultiPageLayout.Controls.Add(this.m_numericUpDownLinesPerPage);
            this.m_panelMultiPageLayout.Controls.Add(this.m_checkBoxLinesPerPages);
            this.m_panelMultiPageLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_panelMultiPageLayout.Location = new System.Drawing.Point(3, 16);
            this.m_panelMultiPageLayout.Name = "m_panelMultiPageLayout";
            this.m_panelMultiPageLayout.Size = new System.Drawing.Size(295, 36);
            this.m_panelMultiPageLayout.TabIndex = 0;
            // 
            // m_numericUpDownLinesPerPage
            // 
            this.m_numericUpDownLinesPerPage.Enabled = false;
            this.m_numericUpDownLinesPerPage.Location = new System.Drawing.Point(208, 8);
            this.m_numericUpDownLinesPerPage.Name = "m_numericUpDownLinesPerPage";
            this.m_numericUpDownLinesPerPage.Size = new System.Drawing.Size(47, 20);
            this.m_numericUpDownLinesPerPage.TabIndex = 1;
            this.m_numericUpDownLinesPerPage.ValueChanged += new System.EventHandler(this.numericUpDownLinesPerPage_ValueChanged);
            // 
            // m_checkBoxLinesPerPages
            // 
            this.m_checkBoxLinesPerPages.AutoSize = true;
            this.m_checkBoxLinesPerPages.Location = new System.Drawing.Point(5, 9);
            this.m_checkBoxLinesPerPages.Name = "m_checkBoxLinesPerPages";
            this.m_checkBoxLinesPerPages.Size = new System.Drawing.Size(130, 17);
            this.m_checkBoxLinesPerPages.TabIndex = 0;
            this.m_checkBoxLinesPerPages.Text = "~OptionLinesPerPage";
            this.m_checkBoxLinesPerPages.UseVisualStyleBackColor = true;
            this.m_checkBoxLinesPerPages.CheckedChanged += new System.EventHandler(this.checkBoxLinesPerPages_CheckedChanged);
            // 
            // m_groupBoxLineSpacing
            // 
            this.m_groupBoxLineSpacing.Controls.Add(this.m_panelLineSpacing);
            this.m_groupBoxLineSpacing.Location = new System.Drawing.Point(6, 72);
            this.m_groupBoxLineSpacing.Name = "m_groupBoxLineSpacing";
            this.m_groupBoxLineSpacing.Size = new System.Drawing.Size(301, 80);
            this.m_groupBoxLineSpacing.TabIndex = 2;
            this.m_groupBoxLineSpacing.TabStop = false;
            this.m_groupBoxLineSpacing.Text = "~LabelLineandCellSpacing";
            // 
            // m_panelLineSpacing
            // 
            this.m_panelLineSpacing.Controls.Add(this.m_labelAdditionalCellSpacing);
            this.m_panelLineSpacing.Controls.Add(this.label2);
            this.m_panelLineSpacing.Controls.Add(this.label1);
            this.m_panelLineSpacing.Controls.Add(this.m_labelAdditionalLineSpacing);
            this.m_panelLineSpacing.Controls.Add(this.m_numericUpDownPercentageAdditionalCellSpacing);
            this.m_panelLineSpacing.Controls.Add(this.m_numericUpDownPercentageAdditionalLineSpacing);
            this.m_panelLineSpacing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_panelLineSpacing.Location = new System.Drawing.Point(3, 16);
            this.m_panelLineSpacing.Name = "m_panelLineSpacing";
            this.m_panelLineSpacing.Size = new System.Drawing.Size(295, 61);
            this.m_panelLineSpacing.TabIndex = 0;
            // 
            // m_labelAdditionalCellSpacing
            // 
            this.m_labelAdditionalCellSpacing.AutoSize = true;
            this.m_labelAdditionalCellSpacing.Location = new System.Drawing.Point(3, 35);
            this.m_labelAdditionalCellSpacing.Name = "m_labelAdditionalCellSpacing";
            this.m_labelAdditionalCellSpacing.Size = new System.Drawing.Size(143, 13);
            this.m_labelAdditionalCellSpacing.TabIndex = 5;
            this.m_labelAdditionalCellSpacing.Text = "~AdditionalTableCellSpacing";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(261, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(15, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "%";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(261, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(15, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "%";
            // 
            // m_labelAdditionalLineSpacing
            // 
            this.m_labelAdditionalLineSpacing.AutoSize = true;
            this.m_labelAdditionalLineSpacing.Location = new System.Drawing.Point(3, 9);
            this.m_labelAdditionalLineSpacing.Name = "m_labelAdditionalLineSpacing";
            this.m_labelAdditionalLineSpacing.Size = new System.Drawing.Size(172, 13);
            this.m_labelAdditionalLineSpacing.TabIndex = 2;
            this.m_labelAdditionalLineSpacing.Text = "~LabelAdditionalTableLineSpacing";
            // 
            // m_numericUpDownPercentageAdditionalCellSpacing
            // 
            this.m_numericUpDownPercentageAdditionalCellSpacing.Location = new System.Drawing.Point(208, 33);
            this.m_numericUpDownPercentageAdditionalCellSpacing.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.m_numericUpDownPercentageAdditionalCellSpacing.Name = "m_numericUpDownPercentageAdditionalCellSpacing";
            this.m_numericUpDownPercentageAdditionalCellSpacing.Size = new System.Drawing.Size(47, 20);
            this.m_numericUpDownPercentageAdditionalCellSpacing.TabIndex = 1;
            this.m_numericUpDownPercentageAdditionalCellSpacing.ValueChanged += new System.EventHandler(this.numericUpDownAdditionalCellSpacing_ValueChanged);
            // 
            // m_numericUpDownPercentageAdditionalLineSpacing
            // 
            this.m_numericUpDownPercentageAdditionalLineSpacing.Location = new System.Drawing.Point(208, 7);
            this.m_numericUpDownPercentageAdditionalLineSpacing.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.m_numericUpDownPercentageAdditionalLineSpacing.Name = "m_numericUpDownPercentageAdditionalLineSpacing";
            this.m_numericUpDownPercentageAdditionalLineSpacing.Size = new System.Drawing.Size(47, 20);
            this.m_numericUpDownPercentageAdditionalLineSpacing.TabIndex = 0;
            this.m_numericUpDownPercentageAdditionalLineSpacing.ValueChanged += new System.EventHandler(this.numericUpDownAdditionalLineSpacing_ValueChanged);
            // 
            // m_groupBoxTableRepresentation
            // 
            this.m_groupBoxTableRepresentation.Controls.Add(this.m_panelTableRepresentation);
            this.m_groupBoxTableRepresentation.Location = new System.Drawing.Point(6, 14);
            this.m_groupBoxTableRepresentation.Name = "m_groupBoxTableRepresentation";
            this.m_groupBoxTableRepresentation.Size = new System.Drawing.Size(301, 52);
            this.m_groupBoxTableRepresentation.TabIndex = 0;
            this.m_groupBoxTableRepresentation.TabStop = false;
            this.m_groupBoxTableRepresentation.Text = "~LabelTableProperties";
            // 
            // m_panelTableRepresentation
            // 
            this.m_panelTableRepresentation.Controls.Add(this.label3);
            this.m_panelTableRepresentation.Controls.Add(this.m_labelPercentageFontSize);
            this.m_panelTableRepresentation.Controls.Add(this.m_numericUpDownFontSizePercentage);
            this.m_panelTableRepresentation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_panelTableRepresentation.Location = new System.Drawing.Point(3, 16);
            this.m_panelTableRepresentation.Name = "m_panelTableRepresentation";
            this.m_panelTableRepresentation.Size = new System.Drawing.Size(295, 33);
            this.m_panelTableRepresentation.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(261, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(15, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "%";
            // 
            // m_labelPercentageFontSize
            // 
            this.m_labelPercentageFontSize.AutoSize = true;
            this.m_labelPercentageFontSize.Location = new System.Drawing.Point(3, 8);
            this.m_labelPercentageFontSize.Name = "m_labelPercentageFontSize";
            this.m_labelPercentageFontSize.Size = new System.Drawing.Size(81, 13);
            this.m_labelPercentageFontSize.TabIndex = 5;
            this.m_labelPercentageFontSize.Text = "~LabelFontSize";
            // 
            // m_numericUpDownFontSizePercentage
            // 
            this.m_numericUpDownFontSizePercentage.Location = new System.Drawing.Point(208, 6);
            this.m_numericUpDownFontSizePercentage.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.m_numericUpDownFontSizePercentage.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numericUpDownFontSizePercentage.Name = "m_numericUpDownFontSizePercentage";
            this.m_numericUpDownFontSizePercentage.Size = new System.Drawing.Size(47, 20);
            this.m_numericUpDownFontSizePercentage.TabIndex = 4;
            this.m_numericUpDownFontSizePercentage.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.m_numericUpDownFontSizePercentage.ValueChanged += new System.EventHandler(this.numericUpDownFontSizeFactor_ValueChanged);
            // 
            // QuickViewCustomizingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_panelMain);
            this.MinimumSize = new System.Drawing.Size(550, 300);
            this.Name = "QuickViewCustomizingControl";
            this.Size = new System.Drawing.Size(550, 300);
            this.m_panelMain.ResumeLayout(false);
            this.m_panelMain.PerformLayout();
            this.m_groupBoxMultiPageLayout.ResumeLayout(false);
            this.m_panelMultiPageLayout.ResumeLayout(false);
            this.m_panelMultiPageLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_numericUpDownLinesPerPage)).EndInit();
            this.m_groupBoxLineSpacing.ResumeLayout(false);
            this.m_panelLineSpacing.ResumeLayout(false);
            this.m_panelLineSpacing.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_numericUpDownPercentageAdditionalCellSpacing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_numericUpDownPercentageAdditionalLineSpacing)).EndInit();
            this.m_groupBoxTableRepresentation.ResumeLayout(false);
            this.m_panelTableRepresentation.ResumeLayout(false);
            this.m_panelTableRepresentation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_numericUpDownFontSizePercentage)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel m_panelMain;
        private System.Windows.Forms.GroupBox m_groupBoxTableRepresentation;
        private System.Windows.Forms.Panel m_panelTableRepresentation;
        private System.Windows.Forms.GroupBox m_groupBoxMultiPageLayout;
        private System.Windows.Forms.Panel m_panelMultiPageLayout;
        private System.Windows.Forms.NumericUpDown m_numericUpDownLinesPerPage;
        private System.Windows.Forms.CheckBox m_checkBoxLinesPerPages;
        private System.Windows.Forms.GroupBox m_groupBoxLineSpacing;
        private System.Windows.Forms.Panel m_panelLineSpacing;
        private System.Windows.Forms.Label m_labelAdditionalCellSpacing;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label m_labelAdditionalLineSpacing;
        private System.Windows.Forms.NumericUpDown m_numericUpDownPercentageAdditionalCellSpacing;
        private System.Windows.Forms.NumericUpDown m_numericUpDownPercentageAdditionalLineSpacing;
        private ValdeVan.EvviVan.Table.Controls.TableView m_tableView;
        private System.Windows.Forms.Label m_labelPreview;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label m_labelPercentageFontSize;
        private System.Windows.Forms.NumericUpDown m_numericUpDownFontSizePercentage;
    }
}
