namespace ValdeVan.EvviVan.Table.Controls
{
    partial class TableFormattingToolstrip
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripComboBox comboBoxFontFamily;
        private System.Windows.Forms.ToolStripComboBox comboBoxFontSize;
        private System.Windows.Forms.ToolStripButton buttonBold;
        private System.Windows.Forms.ToolStripButton buttonItalics;
        private System.Windows.Forms.ToolStripButton buttonUnderline;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton buttonAlignLeft;
        private System.Windows.Forms.ToolStripButton buttonAlignCenter;
        private System.Windows.Forms.ToolStripButton buttonAlignRight;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton buttonAlignTop;
        private System.Windows.Forms.ToolStripButton buttonAlignMiddle;
        private System.Windows.Forms.ToolStripButton buttonAlignBottom;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private OfficePickers.ColorPicker.ToolStripColorPicker colorPickerBackgroundColor;
        private System.Windows.Forms.ToolStripButton buttonUndo;
        private System.Windows.Forms.ToolStripButton buttonRedo;
        private OfficePickers.ColorPicker.ToolStripColorPicker colorPickerFontColor;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton buttonMerge;
        private System.Windows.Forms.ToolStripButton buttonSplit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripSplitButton splitButtonBorder;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemBorderBottom;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemBorderTop;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemBorderLeft;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemBorderRight;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemNoBorder;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFullBorder;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOuterBorder;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripButton toolStripButtonZoomIn;
        private System.Windows.Forms.ToolStripButton toolStripButtonZoomOut;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBoxZoomFactor;
        private System.Windows.Forms.ToolStripButton buttonZoomFitToWindow;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TableFormattingToolstrip));
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.comboBoxFontFamily = new System.Windows.Forms.ToolStripComboBox();
            this.comboBoxFontSize = new System.Windows.Forms.ToolStripComboBox();
            this.buttonBold = new System.Windows.Forms.ToolStripButton();
            this.buttonItalics = new System.Windows.Forms.ToolStripButton();
            this.buttonUnderline = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonAlignLeft = new System.Windows.Forms.ToolStripButton();
            this.buttonAlignCenter = new System.Windows.Forms.ToolStripButton();
            this.buttonAlignRight = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonAlignTop = new System.Windows.Forms.ToolStripButton();
            this.buttonAlignMiddle = new System.Windows.Forms.ToolStripButton();
            this.buttonAlignBottom = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonUndo = new System.Windows.Forms.ToolStripButton();
            this.buttonRedo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonMerge = new System.Windows.Forms.ToolStripButton();
            this.buttonSplit = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.splitButtonBorder = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripMenuItemBorderBottom = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemBorderTop = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemBorderLeft = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemBorderRight = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemNoBorder = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemFullBorder = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemOuterBorder = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonZoomIn = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonZoomOut = new System.Windows.Forms.ToolStripButton();
            this.toolStripComboBoxZoomFactor = new System.Windows.Forms.ToolStripComboBox();
            this.buttonZoomFitToWindow = new System.Windows.Forms.ToolStripButton();
            this.colorPickerBackgroundColor = new OfficePickers.ColorPicker.ToolStripColorPicker();
            this.colorPickerFontColor = new OfficePickers.ColorPicker.ToolStripColorPicker();
            this.SuspendLayout();
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // comboBoxFontFamily
            // 
            this.comboBoxFontFamily.AutoSize = false;
            this.comboBoxFontFamily.DropDownWidth = 190;
            this.comboBoxFontFamily.Name = "comboBoxFontFamily";
            this.comboBoxFontFamily.Size = new System.Drawing.Size(140, 23);
            // 
            // comboBoxFontSize
            // 
            this.comboBoxFontSize.AutoSize = false;
            this.comboBoxFontSize.DropDownWidth = 50;
            this.comboBoxFontSize.Name = "comboBoxFontSize";
            this.comboBoxFontSize.Size = new System.Drawing.Size(50, 23);
            // 
            // buttonBold
            // 
            this.buttonBold.CheckOnClick = true;
            this.buttonBold.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonBold.Image = ValdeVan.EvviVan.Table.Controls.Properties.Resources.Bold;
            this.buttonBold.ImageTransparentColor = System.Drawing.Color.White;
            this.buttonBold.Name = "buttonBold";
            this.buttonBold.Size = new System.Drawing.Size(23, 20);
            this.buttonBold.Text = "~MenuItemBold";
            // 
            // buttonItalics
            // 
            this.buttonItalics.CheckOnClick = true;
            this.buttonItalics.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonItalics.Image = ValdeVan.EvviVan.Table.Controls.Properties.Resources.Italics;
            this.buttonItalics.ImageTransparentColor = System.Drawing.Color.White;
            this.buttonItalics.Name = "buttonItalics";
            this.buttonItalics.Size = new System.Drawing.Size(23, 20);
            this.buttonItalics.Text = "~MenuItemItalics";
            // 
            // buttonUnderline
            // 
            this.buttonUnderline.CheckOnClick = true;
            this.buttonUnderline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonUnderline.Image = ValdeVan.EvviVan.Table.Controls.Properties.Resources.Underline;
            this.buttonUnderline.ImageTransparentColor = System.Drawing.Color.White;
            this.buttonUnderline.Name = "buttonUnderline";
            this.buttonUnderline.Size = new System.Drawing.Size(23, 20);
            this.buttonUnderline.Text = "~MenuItemUnderline";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 6);
            // 
            // buttonAlignLeft
            // 
            this.buttonAlignLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonAlignLeft.Image = ValdeVan.EvviVan.Table.Controls.Properties.Resources.AlignLeft;
            this.buttonAlignLeft.ImageTransparentColor = System.Drawing.Color.White;
            this.buttonAlignLeft.Name = "buttonAlignLeft";
            this.buttonAlignLeft.Size = new System.Drawing.Size(23, 20);
            this.buttonAlignLeft.Text = "~LeftAlignment";
            // 
            // buttonAlignCenter
            // 
            this.buttonAlignCenter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonAlignCenter.Image = ValdeVan.EvviVan.Table.Controls.Properties.Resources.AlignCenter;
            this.buttonAlignCenter.ImageTransparentColor = System.Drawing.Color.White;
            this.buttonAlignCenter.Name = "buttonAlignCenter";
            this.buttonAlignCenter.Size = new System.Drawing.Size(23, 20);
            this.buttonAlignCenter.Text = "~CenterAlignmentHorizontal";
            // 
            // buttonAlignRight
            // 
            this.buttonAlignRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonAlignRight.Image = ValdeVan.EvviVan.Table.Controls.Properties.Resources.AlignRight;
            this.buttonAlignRight.ImageTransparentColor = System.Drawing.Color.White;
            this.buttonAlignRight.Name = "buttonAlignRight";
            this.buttonAlignRight.Size = new System.Drawing.Size(23, 20);
            this.buttonAlignRight.Text = "~RightAlignment";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 6);
            // 
            // buttonAlignTop
            // 
            this.buttonAlignTop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonAlignTop.Image = ValdeVan.EvviVan.Table.Controls.Properties.Resources.AlignTop;
            this.buttonAlignTop.ImageTransparentColor = System.Drawing.Color.White;
            this.buttonAlignTop.Name = "buttonAlignTop";
            this.buttonAlignTop.Size = new System.Drawing.Size(23, 20);
            this.buttonAlignTop.Text = "~TopAlignment";
            // 
            // buttonAlignMiddle
            // 
            this.buttonAlignMiddle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonAlignMiddle.Image = ValdeVan.EvviVan.Table.Controls.Properties.Resources.AlignMiddle;
            this.buttonAlignMiddle.ImageTransparentColor = System.Drawing.Color.White;
            this.buttonAlignMiddle.Name = "buttonAlignMiddle";
            this.buttonAlignMiddle.Size = new System.Drawing.Size(23, 20);
            this.buttonAlignMiddle.Text = "~CenterAlignmentVertical";
            // 
            // buttonAlignBottom
            // 
            this.buttonAlignBottom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonAlignBottom.Image = ValdeVan.EvviVan.Table.Controls.Properties.Resources.AlignBottom;
            this.buttonAlignBottom.ImageTransparentColor = System.Drawing.Color.White;
            this.buttonAlignBottom.Name = "buttonAlignBottom";
            this.buttonAlignBottom.Size = new System.Drawing.Size(23, 20);
            this.buttonAlignBottom.Text = "~BottomAlignment";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 6);
            // 
            // buttonUndo
            // 
            this.buttonUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonUndo.Enabled = false;
            this.buttonUndo.Image = ValdeVan.EvviVan.Table.Controls.Properties.Resources.Undo;
            this.buttonUndo.ImageTransparentColor = System.Drawing.Color.White;
            this.buttonUndo.Name = "buttonUndo";
            this.buttonUndo.Size = new System.Drawing.Size(23, 22);
            this.buttonUndo.Text = "~MenuItemUndo";
            // 
            // buttonRedo
            // 
            this.buttonRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonRedo.Enabled = false;
            this.buttonRedo.Image = ValdeVan.EvviVan.Table.Controls.Properties.Resources.Redo;
            this.buttonRedo.ImageTransparentColor = System.Drawing.Color.White;
            this.buttonRedo.Name = "buttonRedo";
            this.buttonRedo.Size = new System.Drawing.Size(23, 22);
            this.buttonRedo.Text = "~MenuItemRedo";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 6);
            // 
            // buttonMerge
            // 
            this.buttonMerge.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonMerge.Image = ValdeVan.EvviVan.Table.Controls.Properties.Resources.MergeCells;
            this.buttonMerge.ImageTransparentColor = System.Drawing.Color.White;
            this.buttonMerge.Name = "buttonMerge";
            this.buttonMerge.Size = new System.Drawing.Size(23, 20);
            this.buttonMerge.Text = "~MenuItemMergeCells";
            // 
            // buttonSplit
            // 
            this.buttonSplit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonSplit.Image = ValdeVan.EvviVan.Table.Controls.Properties.Resources.SplitCells;
            this.buttonSplit.ImageTransparentColor = System.Drawing.Color.White;
            this.buttonSplit.Name = "buttonSplit";
            this.buttonSplit.Size = new System.Drawing.Size(23, 20);
            this.buttonSplit.Text = "~MenuItemSplitCells";
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 6);
            // 
            // splitButtonBorder
            // 
            this.splitButtonBorder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.splitButtonBorder.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemBorderBottom,
            this.toolStripMenuItemBorderTop,
            this.toolStripMenuItemBorderLeft,
            this.toolStripMenuItemBorderRight,
            this.toolStripSeparator7,
            this.toolStripMenuItemNoBorder,
            this.toolStripMenuItemFullBorder,
            this.toolStripMenuItemOuterBorder});
            this.splitButtonBorder.Image = ((System.Drawing.Image)(resources.GetObject("splitButtonBorder.Image")));
            this.splitButtonBorder.ImageTransparentColor = System.Drawing.Color.White;
            this.splitButtonBorder.Name = "splitButtonBorder";
            this.splitButtonBorder.Size = new System.Drawing.Size(32, 20);
            this.splitButtonBorder.Text = "~MenuItemBorder";
            // 
            // toolStripMenuItemBorderBottom
            // 
            this.toolStripMenuItemBorderBottom.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemBorderBottom.Image")));
            this.toolStripMenuItemBorderBottom.Name = "toolStripMenuItemBorderBottom";
            this.toolStripMenuItemBorderBottom.Size = new System.Drawing.Size(202, 22);
            this.toolStripMenuItemBorderBottom.Text = "~LabelBottom";
            // 
            // toolStripMenuItemBorderTop
            // 
            this.toolStripMenuItemBorderTop.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemBorderTop.Image")));
            this.toolStripMenuItemBorderTop.Name = "toolStripMenuItemBorderTop";
            this.toolStripMenuItemBorderTop.Size = new System.Drawing.Size(202, 22);
            this.toolStripMenuItemBorderTop.Text = "~LabelTop";
            // 
            // toolStripMenuItemBorderLeft
            // 
            this.toolStripMenuItemBorderLeft.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemBorderLeft.Image")));
            this.toolStripMenuItemBorderLeft.Name = "toolStripMenuItemBorderLeft";
            this.toolStripMenuItemBorderLeft.Size = new System.Drawing.Size(202, 22);
            this.toolStripMenuItemBorderLeft.Text = "~LabelLeft";
            // 
            // toolStripMenuItemBorderRight
            // 
            this.toolStripMenuItemBorderRight.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemBorderRight.Image")));
            this.toolStripMenuItemBorderRight.Name = "toolStripMenuItemBorderRight";
            this.toolStripMenuItemBorderRight.Size = new System.Drawing.Size(202, 22);
            this.toolStripMenuItemBorderRight.Text = "~LabelRight";
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(199, 6);
            // 
            // toolStripMenuItemNoBorder
            // 
            this.toolStripMenuItemNoBorder.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemNoBorder.Image")));
            this.toolStripMenuItemNoBorder.Name = "toolStripMenuItemNoBorder";
            this.toolStripMenuItemNoBorder.Size = new System.Drawing.Size(202, 22);
            this.toolStripMenuItemNoBorder.Text = "~MenuItemNoBorder";
            // 
            // toolStripMenuItemFullBorder
            // 
            this.toolStripMenuItemFullBorder.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemFullBorder.Image")));
            this.toolStripMenuItemFullBorder.Name = "toolStripMenuItemFullBorder";
            this.toolStripMenuItemFullBorder.Size = new System.Drawing.Size(202, 22);
            this.toolStripMenuItemFullBorder.Text = "~MenuItemFullBorder";
            // 
            // toolStripMenuItemOuterBorder
            // 
            this.toolStripMenuItemOuterBorder.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemOuterBorder.Image")));
            this.toolStripMenuItemOuterBorder.Name = "toolStripMenuItemOuterBorder";
            this.toolStripMenuItemOuterBorder.Size = new System.Drawing.Size(202, 22);
            this.toolStripMenuItemOuterBorder.Text = "~MenuItemOuterBorder";
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 6);
            // 
            // toolStripButtonZoomIn
            // 
            this.toolStripButtonZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonZoomIn.Image = ValdeVan.EvviVan.Table.Controls.Properties.Resources.ZoomIn;
            this.toolStripButtonZoomIn.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButtonZoomIn.Name = "toolStripButtonZoomIn";
            this.toolStripButtonZoomIn.Size = new System.Drawing.Size(23, 20);
            this.toolStripButtonZoomIn.Text = "~MenuItemViewZoomIn";
            // 
            // toolStripButtonZoomOut
            // 
            this.toolStripButtonZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonZoomOut.Image = ValdeVan.EvviVan.Table.Controls.Properties.Resources.ZoomOut;
            this.toolStripButtonZoomOut.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButtonZoomOut.Name = "toolStripButtonZoomOut";
            this.toolStripButtonZoomOut.Size = new System.Drawing.Size(23, 20);
            this.toolStripButtonZoomOut.Text = "~MenuItemViewZoomOut";
            // 
            // toolStripComboBoxZoomFactor
            // 
            this.toolStripComboBoxZoomFactor.AutoSize = false;
            this.toolStripComboBoxZoomFactor.Items.AddRange(new object[] {
            "25%",
            "50%",
            "75%",
            "100%",
            "125%",
            "150%",
            "200%",
            "500%"});
            this.toolStripComboBoxZoomFactor.Name = "toolStripComboBoxZoomFactor";
            this.toolStripComboBoxZoomFactor.Size = new System.Drawing.Size(60, 23);
            // 
            // buttonZoomFitToWindow
            // 
            this.buttonZoomFitToWindow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonZoomFitToWindow.Image = ValdeVan.EvviVan.Table.Controls.Properties.Resources.FitToWindow;
            this.buttonZoomFitToWindow.ImageTransparentColor = System.Drawing.Color.White;
            this.buttonZoomFitToWindow.Name = "buttonZoomFitToWindow";
            this.buttonZoomFitToWindow.Size = new System.Drawing.Size(23, 20);
            this.buttonZoomFitToWindow.Text = "~MenuItemViewFitToWindow";
            // 
            // colorPickerBackgroundColor
            // 
            this.colorPickerBackgroundColor.AddColorNameToToolTip = false;
            this.colorPickerBackgroundColor.ButtonDisplayStyle = OfficePickers.ColorPicker.ToolStripColorPickerDisplayType.UnderLineAndImage;
            this.colorPickerBackgroundColor.Color = System.Drawing.Color.Black;
            this.colorPickerBackgroundColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.colorPickerBackgroundColor.Image = ValdeVan.EvviVan.Table.Controls.Properties.Resources.Fill;
            this.colorPickerBackgroundColor.ImageTransparentColor = System.Drawing.Color.White;
            this.colorPickerBackgroundColor.MoreColorsButtonText = "More colors...";
            this.colorPickerBackgroundColor.Name = "colorPickerBackgroundColor";
            this.colorPickerBackgroundColor.NoColorButtonText = "No color";
            this.colorPickerBackgroundColor.ShowNoColorButton = true;
            this.colorPickerBackgroundColor.Size = new System.Drawing.Size(32, 20);
            this.colorPickerBackgroundColor.Text = "~LabelBackgroundColor";
            this.colorPickerBackgroundColor.ToolTipText = "";
            // 
            // colorPickerFontColor
            // 
            this.colorPickerFontColor.AddColorNameToToolTip = false;
            this.colorPickerFontColor.ButtonDisplayStyle = OfficePickers.ColorPicker.ToolStripColorPickerDisplayType.UnderLineAndImage;
            this.colorPickerFontColor.Color = System.Drawing.Color.Black;
            this.colorPickerFontColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.colorPickerFontColor.Image = ValdeVan.EvviVan.Table.Controls.Properties.Resources.FontColor;
            this.colorPickerFontColor.ImageTransparentColor = System.Drawing.Color.White;
            this.colorPickerFontColor.MoreColorsButtonText = "More colors...";
            this.colorPickerFontColor.Name = "colorPickerFontColor";
            this.colorPickerFontColor.NoColorButtonText = "No color";
            this.colorPickerFontColor.Size = new System.Drawing.Size(32, 20);
            this.colorPickerFontColor.Text = "~LabelColor";
            this.colorPickerFontColor.ToolTipText = "";
            // 
            // TableFormattingToolstrip
            // 
            this.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buttonUndo,
            this.buttonRedo,
            this.toolStripSeparator1,
            this.comboBoxFontFamily,
            this.comboBoxFontSize,
            this.buttonBold,
            this.buttonItalics,
            this.buttonUnderline,
            this.toolStripSeparator2,
            this.buttonAlignLeft,
            this.buttonAlignCenter,
            this.buttonAlignRight,
            this.toolStripSeparator3,
            this.buttonAlignTop,
            this.buttonAlignMiddle,
            this.buttonAlignBottom,
            this.toolStripSeparator4,
            this.colorPickerBackgroundColor,
            this.colorPickerFontColor,
            this.toolStripSeparator5,
            this.buttonMerge,
            this.buttonSplit,
            this.toolStripSeparator6,
            this.splitButtonBorder,
            this.toolStripSeparator8,
            this.toolStripButtonZoomIn,
            this.toolStripButtonZoomOut,
            this.toolStripComboBoxZoomFactor,
            this.buttonZoomFitToWindow});
            this.ResumeLayout(false);
        }

        #endregion
    }
}
