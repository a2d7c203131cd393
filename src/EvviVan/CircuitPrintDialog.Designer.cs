namespace EvviVan
{
    partial class CircuitPrintDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CircuitPrintDialog));
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.groupProjectFiles = new System.Windows.Forms.GroupBox();
            this._f1bdd_ = new System.Windows.Forms.CheckBox();
            this.buttonInvertSelection = new System.Windows.Forms.Button();
            this.buttonSelectAll = new System.Windows.Forms.Button();
            this.listCircuits = new System.Windows.Forms.CheckedListBox();
            this.groupPrinter = new System.Windows.Forms.GroupBox();
            this.checkPrintToFile = new System.Windows.Forms.CheckBox();
            this.comboPrinter = new System.Windows.Forms.ComboBox();
            this.buttonProperties = new System.Windows.Forms.Button();
            this.groupScale = new System.Windows.Forms.GroupBox();
            this.labelPercent = new System.Windows.Forms.Label();
            this.checkFitToPaper = new System.Windows.Forms.CheckBox();
            this.numericScale = new System.Windows.Forms.NumericUpDown();
            this.groupCopies = new System.Windows.Forms.GroupBox();
            this.checkCollate = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.numericCopies = new System.Windows.Forms.NumericUpDown();
            this.groupMargins = new System.Windows.Forms.GroupBox();
            this.labelMmBottom = new System.Windows.Forms.Label();
            this.labelMmRight = new System.Windows.Forms.Label();
            this.labelMmTop = new System.Windows.Forms.Label();
            this.labelMmLeft = new System.Windows.Forms.Label();
            this.labelBottomMargin = new System.Windows.Forms.Label();
            this.labelRightMargin = new System.Windows.Forms.Label();
            this.numericBottomMargin = new System.Windows.Forms.NumericUpDown();
            this.numericRightMargin = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.numericTopMargin = new System.Windows.Forms.NumericUpDown();
            this.numericLeftMargin = new System.Windows.Forms.NumericUpDown();
            this.buttonFirst = new System.Windows.Forms.Button();
            this.buttonPrev = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.buttonLast = new System.Windows.Forms.Button();
            this.pageSetupDialog = new System.Windows.Forms.PageSetupDialog();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator0 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton1page = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2pages = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton4pages = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton6pages = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton9pages = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton7 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labelCurrentPage = new System.Windows.Forms.Label();
            this.comboPage = new System.Windows.Forms.ComboBox();
            this.labelPageCount = new System.Windows.Forms.Label();
            this._f29_ = new System.Windows.Forms.Button();
            this.buttonLayers = new System.Windows.Forms.Button();
            this.labelHiddenLayers = new System.Windows.Forms.Label();
            this.groupProjectFiles.SuspendLayout();
            this.groupPrinter.SuspendLayout();
            this.groupScale.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericScale)).BeginInit();
            this.groupCopies.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericCopies)).BeginInit();
            this.groupMargins.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericBottomMargin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericRightMargin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericTopMargin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericLeftMargin)).BeginInit();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(588, 531);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.TabIndex = 8;
            this.ButtonCancel.Text = "~ButtonCancel";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            // 
            // ButtonOK
            // 
            this.ButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonOK.Location = new System.Drawing.Point(507, 531);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(75, 23);
            this.ButtonOK.TabIndex = 7;
            this.ButtonOK.Text = "~ButtonOK";
            this.ButtonOK.UseVisualStyleBackColor = true;
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // groupProjectFiles
            // 
            this.groupProjectFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupProjectFiles.Controls.Add(this._f1bdd_);
            this.groupProjectFiles.Controls.Add(this.buttonInvertSelection);
            this.groupProjectFiles.Controls.Add(this.buttonSelectAll);
            this.groupProjectFiles.Controls.Add(this.listCircuits);
            this.groupProjectFiles.Location = new System.Drawing.Point(438, 99);
            this.groupProjectFiles.Name = "groupProjectFiles";
            this.groupProjectFiles.Size = new System.Drawing.Size(306, 196);
            this.groupProjectFiles.TabIndex = 1;
            this.groupProjectFiles.TabStop = false;
            // 
            // _f1bdd_
            // 
            this._f1bdd_.AutoSize = true;
            this._f1bdd_.Location = new System.Drawing.Point(9, -1);
            this._f1bdd_.Name = "_f1bdd_";
            this._f1bdd_.Size = new System.Drawing.Size(139, 17);
            this._f1bdd_.TabIndex = 0;
            this._f1bdd_.Text = "~OptionPrintProjectFiles";
            this._f1bdd_.UseVisualStyleBackColor = true;
            this._f1bdd_.CheckedChanged += new System.EventHandler(this.checkPrintProject_CheckedChanged);
            // 
            // buttonInvertSelection
            // 
            this.buttonInvertSelection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonInvertSelection.Location = new System.Drawing.Point(156, 165);
            this.buttonInvertSelection.Name = "buttonInvertSelection";
            this.buttonInvertSelection.Size = new System.Drawing.Size(144, 23);
            this.buttonInvertSelection.TabIndex = 3;
            this.buttonInvertSelection.Text = "~ButtonInvertSelection";
            this.buttonInvertSelection.UseVisualStyleBackColor = true;
            this.buttonInvertSelection.Click += new System.EventHandler(this.buttonInvertSelection_Click);
            // 
            // buttonSelectAll
            // 
            this.buttonSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSelectAll.Location = new System.Drawing.Point(6, 165);
            this.buttonSelectAll.Name = "buttonSelectAll";
            this.buttonSelectAll.Size = new System.Drawing.Size(144, 23);
            this.buttonSelectAll.TabIndex = 2;
            this.buttonSelectAll.Text = "~ButtonSelectAll";
            this.buttonSelectAll.UseVisualStyleBackColor = true;
            this.buttonSelectAll.Click += new System.EventHandler(this.buttonSelectAll_Click);
            // 
            // listCircuits
            // 
            this.listCircuits.CheckOnClick = true;
            this.listCircuits.FormattingEnabled = true;
            this.listCircuits.Location = new System.Drawing.Point(6, 19);
            this.listCircuits.Name = "listCircuits";
            this.listCircuits.Size = new System.Drawing.Size(294, 139);
            this.listCircuits.TabIndex = 1;
            this.listCircuits.SelectedIndexChanged += new System.EventHandler(this.listCircuits_SelectedIndexChanged);
            // 
            // groupPrinter
            // 
            this.groupPrinter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupPrinter.Controls.Add(this.checkPrintToFile);
            this.groupPrinter.Controls.Add(this.comboPrinter);
            this.groupPrinter.Controls.Add(this.buttonProperties);
            this.groupPrinter.Location = new System.Drawing.Point(438, 9);
            this.groupPrinter.Name = "groupPrinter";
            this.groupPrinter.Size = new System.Drawing.Size(306, 84);
            this.groupPrinter.TabIndex = 0;
            this.groupPrinter.TabStop = false;
            this.groupPrinter.Text = "~LabelPrinter";
            // 
            // checkPrintToFile
            // 
            this.checkPrintToFile.AutoSize = true;
            this.checkPrintToFile.Location = new System.Drawing.Point(9, 55);
            this.checkPrintToFile.Name = "checkPrintToFile";
            this.checkPrintToFile.Size = new System.Drawing.Size(114, 17);
            this.checkPrintToFile.TabIndex = 1;
            this.checkPrintToFile.Text = "~OptionPrintToFile";
            this.checkPrintToFile.UseVisualStyleBackColor = true;
            this.checkPrintToFile.CheckedChanged += new System.EventHandler(this.checkPrintToFile_CheckedChanged);
            // 
            // comboPrinter
            // 
            this.comboPrinter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPrinter.FormattingEnabled = true;
            this.comboPrinter.Location = new System.Drawing.Point(6, 19);
            this.comboPrinter.Name = "comboPrinter";
            this.comboPrinter.Size = new System.Drawing.Size(294, 21);
            this.comboPrinter.TabIndex = 0;
            this.comboPrinter.SelectedIndexChanged += new System.EventHandler(this.comboPrinter_SelectedIndexChanged);
            // 
            // buttonProperties
            // 
            this.buttonProperties.Location = new System.Drawing.Point(190, 51);
            this.buttonProperties.Name = "buttonProperties";
            this.buttonProperties.Size = new System.Drawing.Size(110, 23);
            this.buttonProperties.TabIndex = 2;
            this.buttonProperties.Text = "~ButtonProperties";
            this.buttonProperties.UseVisualStyleBackColor = true;
            this.buttonProperties.Click += new System.EventHandler(this.buttonProperties_Click);
            // 
            // groupScale
            // 
            this.groupScale.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.groupScale.Controls.Add(this.labelPercent);
            this.groupScale.Controls.Add(this.checkFitToPaper);
            this.groupScale.Controls.Add(this.numericScale);
            this.groupScale.Location = new System.Drawing.Point(438, 391);
            this.groupScale.Name = "groupScale";
            this.groupScale.Size = new System.Drawing.Size(306, 51);
            this.groupScale.TabIndex = 5;
            this.groupScale.TabStop = false;
            this.groupScale.Text = "~LabelScale";
            // 
            // labelPercent
            // 
            this.labelPercent.AutoSize = true;
            this.labelPercent.Location = new System.Drawing.Point(99, 23);
            this.labelPercent.Name = "labelPercent";
            this.labelPercent.Size = new System.Drawing.Size(15, 13);
            this.labelPercent.TabIndex = 2;
            this.labelPercent.Text = "%";
            // 
            // checkFitToPaper
            // 
            this.checkFitToPaper.AutoSize = true;
            this.checkFitToPaper.Location = new System.Drawing.Point(128, 22);
            this.checkFitToPaper.Name = "checkFitToPaper";
            this.checkFitToPaper.Size = new System.Drawing.Size(136, 17);
            this.checkFitToPaper.TabIndex = 1;
            this.checkFitToPaper.Text = "~OptionFitToPaperSize";
            this.checkFitToPaper.UseVisualStyleBackColor = true;
            this.checkFitToPaper.CheckedChanged += new System.EventHandler(this.checkFitToPaper_CheckedChanged);
            // 
            // numericScale
            // 
            this.numericScale.Location = new System.Drawing.Point(22, 21);
            this.numericScale.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericScale.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericScale.Name = "numericScale";
            this.numericScale.Size = new System.Drawing.Size(71, 20);
            this.numericScale.TabIndex = 0;
            this.numericScale.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericScale.ValueChanged += new System.EventHandler(this.numericScale_ValueChanged);
            this.numericScale.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericScale_KeyUp);
            // 
            // groupCopies
            // 
            this.groupCopies.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.groupCopies.Controls.Add(this.checkCollate);
            this.groupCopies.Controls.Add(this.label1);
            this.groupCopies.Controls.Add(this.numericCopies);
            this.groupCopies.Location = new System.Drawing.Point(438, 330);
            this.groupCopies.Name = "groupCopies";
            this.groupCopies.Size = new System.Drawing.Size(306, 55);
            this.groupCopies.TabIndex = 4;
            this.groupCopies.TabStop = false;
            this.groupCopies.Text = "~LabelCopies";
            // 
            // checkCollate
            // 
            this.checkCollate.AutoSize = true;
            this.checkCollate.Location = new System.Drawing.Point(216, 22);
            this.checkCollate.Name = "checkCollate";
            this.checkCollate.Size = new System.Drawing.Size(132, 17);
            this.checkCollate.TabIndex = 2;
            this.checkCollate.Text = "~OptionCollatePrintout";
            this.checkCollate.UseVisualStyleBackColor = true;
            this.checkCollate.CheckedChanged += new System.EventHandler(this.checkCollate_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "~LabelNumberOfCopies";
            // 
            // numericCopies
            // 
            this.numericCopies.Location = new System.Drawing.Point(124, 21);
            this.numericCopies.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericCopies.Name = "numericCopies";
            this.numericCopies.Size = new System.Drawing.Size(65, 20);
            this.numericCopies.TabIndex = 1;
            this.numericCopies.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericCopies.ValueChanged += new System.EventHandler(this.numericCopies_ValueChanged);
            this.numericCopies.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericCopies_KeyUp);
            // 
            // groupMargins
            // 
            this.groupMargins.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.groupMargins.Controls.Add(this.labelMmBottom);
            this.groupMargins.Controls.Add(this.labelMmRight);
            this.groupMargins.Controls.Add(this.labelMmTop);
            this.groupMargins.Controls.Add(this.labelMmLeft);
            this.groupMargins.Controls.Add(this.labelBottomMargin);
            this.groupMargins.Controls.Add(this.labelRightMargin);
            this.groupMargins.Controls.Add(this.numericBottomMargin);
            this.groupMargins.Controls.Add(this.numericRightMargin);
            this.groupMargins.Controls.Add(this.label3);
            this.groupMargins.Controls.Add(this.label2);
            this.groupMargins.Controls.Add(this.numericTopMargin);
            this.groupMargins.Controls.Add(this.numericLeftMargin);
            this.groupMargins.Location = new System.Drawing.Point(438, 448);
            this.groupMargins.Name = "groupMargins";
            this.groupMargins.Size = new System.Drawing.Size(306, 71);
            this.groupMargins.TabIndex = 6;
            this.groupMargins.TabStop = false;
            this.groupMargins.Text = "~LabelPageMargins";
            // 
            // labelMmBottom
            // 
            this.labelMmBottom.AutoSize = true;
            this.labelMmBottom.Location = new System.Drawing.Point(280, 45);
            this.labelMmBottom.Name = "labelMmBottom";
            this.labelMmBottom.Size = new System.Drawing.Size(23, 13);
            this.labelMmBottom.TabIndex = 10;
            this.labelMmBottom.Text = "mm";
            // 
            // labelMmRight
            // 
            this.labelMmRight.AutoSize = true;
            this.labelMmRight.Location = new System.Drawing.Point(280, 20);
            this.labelMmRight.Name = "labelMmRight";
            this.labelMmRight.Size = new System.Drawing.Size(23, 13);
            this.labelMmRight.TabIndex = 9;
            this.labelMmRight.Text = "mm";
            // 
            // labelMmTop
            // 
            this.labelMmTop.AutoSize = true;
            this.labelMmTop.Location = new System.Drawing.Point(121, 45);
            this.labelMmTop.Name = "labelMmTop";
            this.labelMmTop.Size = new System.Drawing.Size(23, 13);
            this.labelMmTop.TabIndex = 8;
            this.labelMmTop.Text = "mm";
            // 
            // labelMmLeft
            // 
            this.labelMmLeft.AutoSize = true;
            this.labelMmLeft.Location = new System.Drawing.Point(121, 20);
            this.labelMmLeft.Name = "labelMmLeft";
            this.labelMmLeft.Size = new System.Drawing.Size(23, 13);
            this.labelMmLeft.TabIndex = 3;
            this.labelMmLeft.Text = "mm";
            // 
            // labelBottomMargin
            // 
            this.labelBottomMargin.AutoSize = true;
            this.labelBottomMargin.Location = new System.Drawing.Point(157, 45);
            this.labelBottomMargin.Name = "labelBottomMargin";
            this.labelBottomMargin.Size = new System.Drawing.Size(105, 13);
            this.labelBottomMargin.TabIndex = 6;
            this.labelBottomMargin.Text = "~LabelBottomMargin";
            // 
            // labelRightMargin
            // 
            this.labelRightMargin.AutoSize = true;
            this.labelRightMargin.Location = new System.Drawing.Point(157, 20);
            this.labelRightMargin.Name = "labelRightMargin";
            this.labelRightMargin.Size = new System.Drawing.Size(97, 13);
            this.labelRightMargin.TabIndex = 4;
            this.labelRightMargin.Text = "~LabelRightMargin";
            // 
            // numericBottomMargin
            // 
            this.numericBottomMargin.Location = new System.Drawing.Point(222, 43);
            this.numericBottomMargin.Name = "numericBottomMargin";
            this.numericBottomMargin.Size = new System.Drawing.Size(52, 20);
            this.numericBottomMargin.TabIndex = 7;
            this.numericBottomMargin.ValueChanged += new System.EventHandler(this.numericMargin_ValueChanged);
            this.numericBottomMargin.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericMargin_KeyUp);
            // 
            // numericRightMargin
            // 
            this.numericRightMargin.Location = new System.Drawing.Point(222, 17);
            this.numericRightMargin.Name = "numericRightMargin";
            this.numericRightMargin.Size = new System.Drawing.Size(52, 20);
            this.numericRightMargin.TabIndex = 5;
            this.numericRightMargin.ValueChanged += new System.EventHandler(this.numericMargin_ValueChanged);
            this.numericRightMargin.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericMargin_KeyUp);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 45);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(91, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "~LabelTopMargin";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "~LabelLeftMargin";
            // 
            // numericTopMargin
            // 
            this.numericTopMargin.Location = new System.Drawing.Point(63, 43);
            this.numericTopMargin.Name = "numericTopMargin";
            this.numericTopMargin.Size = new System.Drawing.Size(52, 20);
            this.numericTopMargin.TabIndex = 3;
            this.numericTopMargin.ValueChanged += new System.EventHandler(this.numericMargin_ValueChanged);
            this.numericTopMargin.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericMargin_KeyUp);
            // 
            // numericLeftMargin
            // 
            this.numericLeftMargin.Location = new System.Drawing.Point(63, 17);
            this.numericLeftMargin.Name = "numericLeftMargin";
            this.numericLeftMargin.Size = new System.Drawing.Size(52, 20);
            this.numericLeftMargin.TabIndex = 1;
            this.numericLeftMargin.ValueChanged += new System.EventHandler(this.numericMargin_ValueChanged);
            this.numericLeftMargin.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericMargin_KeyUp);
            // 
            // buttonFirst
            // 
            this.buttonFirst.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonFirst.Location = new System.Drawing.Point(9, 512);
            this.buttonFirst.Name = "buttonFirst";
            this.buttonFirst.Size = new System.Drawing.Size(92, 23);
            this.buttonFirst.TabIndex = 14;
            this.buttonFirst.Text = "~ButtonGotoFirstPage";
            this.buttonFirst.UseVisualStyleBackColor = true;
            this.buttonFirst.Click += new System.EventHandler(this.buttonFirst_Click);
            // 
            // buttonPrev
            // 
            this.buttonPrev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonPrev.Location = new System.Drawing.Point(106, 512);
            this.buttonPrev.Name = "buttonPrev";
            this.buttonPrev.Size = new System.Drawing.Size(92, 23);
            this.buttonPrev.TabIndex = 15;
            this.buttonPrev.Text = "~ButtonGotoPreviousPage";
            this.buttonPrev.UseVisualStyleBackColor = true;
            this.buttonPrev.Click += new System.EventHandler(this.buttonPrev_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonNext.Location = new System.Drawing.Point(203, 512);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(92, 23);
            this.buttonNext.TabIndex = 16;
            this.buttonNext.Text = "~ButtonGotoNextPage";
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // buttonLast
            // 
            this.buttonLast.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonLast.Location = new System.Drawing.Point(300, 512);
            this.buttonLast.Name = "buttonLast";
            this.buttonLast.Size = new System.Drawing.Size(92, 23);
            this.buttonLast.TabIndex = 17;
            this.buttonLast.Text = "~ButtonGotoLastPage";
            this.buttonLast.UseVisualStyleBackColor = true;
            this.buttonLast.Click += new System.EventHandler(this.buttonLast_Click);
            // 
            // pageSetupDialog
            // 
            this.pageSetupDialog.EnableMetric = true;
            this.pageSetupDialog.ShowNetwork = false;
            // 
            // printDialog
            // 
            this.printDialog.UseEXDialog = true;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator0,
            this.toolStripButton1page,
            this.toolStripButton2pages,
            this.toolStripButton4pages,
            this.toolStripButton6pages,
            this.toolStripButton9pages,
            this.toolStripSeparator1,
            this.toolStripButton5,
            this.toolStripButton7,
            this.toolStripButton1,
            this.toolStripSeparator3});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip1.Location = new System.Drawing.Point(0, 9);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(0);
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(308, 39);
            this.toolStrip1.TabIndex = 10;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripSeparator0
            // 
            this.toolStripSeparator0.Name = "toolStripSeparator0";
            this.toolStripSeparator0.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripButton1page
            // 
            this.toolStripButton1page.CheckOnClick = true;
            this.toolStripButton1page.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1page.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1page.Image")));
            this.toolStripButton1page.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1page.Name = "toolStripButton1page";
            this.toolStripButton1page.Size = new System.Drawing.Size(36, 36);
            this.toolStripButton1page.Text = "toolStripButton1";
            this.toolStripButton1page.Click += new System.EventHandler(this.toolStripButton1page_Click);
            // 
            // toolStripButton2pages
            // 
            this.toolStripButton2pages.CheckOnClick = true;
            this.toolStripButton2pages.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton2pages.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2pages.Image")));
            this.toolStripButton2pages.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2pages.Name = "toolStripButton2pages";
            this.toolStripButton2pages.Size = new System.Drawing.Size(36, 36);
            this.toolStripButton2pages.Text = "toolStripButton1";
            this.toolStripButton2pages.Click += new System.EventHandler(this.toolStripButton2pages_Click);
            // 
            // toolStripButton4pages
            // 
            this.toolStripButton4pages.CheckOnClick = true;
            this.toolStripButton4pages.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton4pages.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton4pages.Image")));
            this.toolStripButton4pages.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton4pages.Name = "toolStripButton4pages";
            this.toolStripButton4pages.Size = new System.Drawing.Size(36, 36);
            this.toolStripButton4pages.Text = "toolStripButton3";
            this.toolStripButton4pages.Click += new System.EventHandler(this.toolStripButton4pages_Click);
            // 
            // toolStripButton6pages
            // 
            this.toolStripButton6pages.CheckOnClick = true;
            this.toolStripButton6pages.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton6pages.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton6pages.Image")));
            this.toolStripButton6pages.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton6pages.Name = "toolStripButton6pages";
            this.toolStripButton6pages.Size = new System.Drawing.Size(36, 36);
            this.toolStripButton6pages.Text = "toolStripButton3";
            this.toolStripButton6pages.Click += new System.EventHandler(this.toolStripButton6pages_Click);
            // 
            // toolStripButton9pages
            // 
            this.toolStripButton9pages.CheckOnClick = true;
            this.toolStripButton9pages.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton9pages.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton9pages.Image")));
            this.toolStripButton9pages.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton9pages.Name = "toolStripButton9pages";
            this.toolStripButton9pages.Size = new System.Drawing.Size(36, 36);
            this.toolStripButton9pages.Text = "toolStripButton3";
            this.toolStripButton9pages.Click += new System.EventHandler(this.toolStripButton9pages_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripButton5
            // 
            this.toolStripButton5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton5.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton5.Image")));
            this.toolStripButton5.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.Size = new System.Drawing.Size(36, 36);
            this.toolStripButton5.Text = "toolStripButton3";
            this.toolStripButton5.Click += new System.EventHandler(this.toolStripButton5_Click);
            // 
            // toolStripButton7
            // 
            this.toolStripButton7.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton7.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton7.Image")));
            this.toolStripButton7.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton7.Name = "toolStripButton7";
            this.toolStripButton7.Size = new System.Drawing.Size(36, 36);
            this.toolStripButton7.Text = "toolStripButton7";
            this.toolStripButton7.Click += new System.EventHandler(this.toolStripButton7_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(36, 36);
            this.toolStripButton1.Text = "toolStripButton1";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 39);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(9, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(420, 448);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 13;
            this.pictureBox1.TabStop = false;
            // 
            // labelCurrentPage
            // 
            this.labelCurrentPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelCurrentPage.AutoSize = true;
            this.labelCurrentPage.Location = new System.Drawing.Point(12, 472);
            this.labelCurrentPage.Name = "labelCurrentPage";
            this.labelCurrentPage.Size = new System.Drawing.Size(99, 13);
            this.labelCurrentPage.TabIndex = 11;
            this.labelCurrentPage.Text = "~LabelCurrentPage";
            // 
            // comboPage
            // 
            this.comboPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.comboPage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPage.FormattingEnabled = true;
            this.comboPage.Location = new System.Drawing.Point(73, 469);
            this.comboPage.Name = "comboPage";
            this.comboPage.Size = new System.Drawing.Size(317, 21);
            this.comboPage.TabIndex = 12;
            this.comboPage.SelectedIndexChanged += new System.EventHandler(this.comboPage_SelectedIndexChanged);
            // 
            // labelPageCount
            // 
            this.labelPageCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelPageCount.AutoSize = true;
            this.labelPageCount.Location = new System.Drawing.Point(394, 472);
            this.labelPageCount.Name = "labelPageCount";
            this.labelPageCount.Size = new System.Drawing.Size(21, 13);
            this.labelPageCount.TabIndex = 13;
            this.labelPageCount.Text = "/ 1";
            // 
            // _f29_
            // 
            this._f29_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._f29_.Location = new System.Drawing.Point(669, 531);
            this._f29_.Name = "_f29_";
            this._f29_.Size = new System.Drawing.Size(75, 23);
            this._f29_.TabIndex = 9;
            this._f29_.Text = "~ButtonHelp";
            this._f29_.UseVisualStyleBackColor = true;
            this._f29_.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // buttonLayers
            // 
            this.buttonLayers.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonLayers.Location = new System.Drawing.Point(444, 301);
            this.buttonLayers.Name = "buttonLayers";
            this.buttonLayers.Size = new System.Drawing.Size(144, 23);
            this.buttonLayers.TabIndex = 2;
            this.buttonLayers.Text = "~MenuItemViewDrawingLayers";
            this.buttonLayers.UseVisualStyleBackColor = true;
            this.buttonLayers.Click += new System.EventHandler(this.buttonLayers_Click);
            // 
            // labelHiddenLayers
            // 
            this.labelHiddenLayers.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelHiddenLayers.AutoSize = true;
            this.labelHiddenLayers.Location = new System.Drawing.Point(595, 306);
            this.labelHiddenLayers.Name = "labelHiddenLayers";
            this.labelHiddenLayers.Size = new System.Drawing.Size(104, 13);
            this.labelHiddenLayers.TabIndex = 3;
            this.labelHiddenLayers.Text = "~NoOfHiddenLayers";
            // 
            // CircuitPrintDialog
            // 
            this.AcceptButton = this.ButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(756, 566);
            this.Controls.Add(this.labelHiddenLayers);
            this.Controls.Add(this.buttonLayers);
            this.Controls.Add(this._f29_);
            this.Controls.Add(this.labelPageCount);
            this.Controls.Add(this.comboPage);
            this.Controls.Add(this.labelCurrentPage);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.buttonLast);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.buttonPrev);
            this.Controls.Add(this.buttonFirst);
            this.Controls.Add(this.groupMargins);
            this.Controls.Add(this.groupCopies);
            this.Controls.Add(this.groupScale);
            this.Controls.Add(this.groupPrinter);
            this.Controls.Add(this.groupProjectFiles);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOK);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(750, 549);
            this.Name = "CircuitPrintDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "~TitlePrint";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormPrint_FormClosed);
            this.Load += new System.EventHandler(this.FormPrint_Load);
            this.Resize += new System.EventHandler(this.FormPrint_Resize);
            this.groupProjectFiles.ResumeLayout(false);
            this.groupProjectFiles.PerformLayout();
            this.groupPrinter.ResumeLayout(false);
            this.groupPrinter.PerformLayout();
            this.groupScale.ResumeLayout(false);
            this.groupScale.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericScale)).EndInit();
            this.groupCopies.ResumeLayout(false);
            this.groupCopies.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericCopies)).EndInit();
            this.groupMargins.ResumeLayout(false);
            this.groupMargins.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericBottomMargin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericRightMargin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericTopMargin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericLeftMargin)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.Button ButtonCancel;
        public System.Windows.Forms.Button ButtonOK;
        private System.Windows.Forms.GroupBox groupProjectFiles;
        private System.Windows.Forms.CheckedListBox listCircuits;
        private System.Windows.Forms.GroupBox groupPrinter;
        private System.Windows.Forms.ComboBox comboPrinter;
        private System.Windows.Forms.Button buttonProperties;
        private System.Windows.Forms.Button buttonInvertSelection;
        private System.Windows.Forms.Button buttonSelectAll;
        private System.Windows.Forms.GroupBox groupScale;
        private System.Windows.Forms.NumericUpDown numericScale;
        private System.Windows.Forms.GroupBox groupCopies;
        private System.Windows.Forms.NumericUpDown numericCopies;
        private System.Windows.Forms.CheckBox checkCollate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupMargins;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numericTopMargin;
        private System.Windows.Forms.NumericUpDown numericLeftMargin;
        private System.Windows.Forms.CheckBox checkPrintToFile;
        private System.Windows.Forms.Button buttonFirst;
        private System.Windows.Forms.Button buttonPrev;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.Button buttonLast;
        private System.Windows.Forms.PageSetupDialog pageSetupDialog;
        private System.Windows.Forms.PrintDialog printDialog;
        private System.Windows.Forms.Label labelBottomMargin;
        private System.Windows.Forms.Label labelRightMargin;
        private System.Windows.Forms.NumericUpDown numericBottomMargin;
        private System.Windows.Forms.NumericUpDown numericRightMargin;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton2pages;
        private System.Windows.Forms.ToolStripButton toolStripButton1page;
        private System.Windows.Forms.ToolStripButton toolStripButton4pages;
        private System.Windows.Forms.ToolStripButton toolStripButton9pages;
        private System.Windows.Forms.ToolStripButton toolStripButton6pages;
        private System.Windows.Forms.ToolStripButton toolStripButton5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButton7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator0;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.CheckBox checkFitToPaper;
        private System.Windows.Forms.Label labelPercent;
        private System.Windows.Forms.Label labelMmBottom;
        private System.Windows.Forms.Label labelMmRight;
        private System.Windows.Forms.Label labelMmTop;
        private System.Windows.Forms.Label labelMmLeft;
        private System.Windows.Forms.Label labelCurrentPage;
        private System.Windows.Forms.ComboBox comboPage;
        private System.Windows.Forms.Label labelPageCount;
        public System.Windows.Forms.CheckBox _f1bdd_;
        public System.Windows.Forms.Button _f29_;
        private System.Windows.Forms.Button buttonLayers;
        private System.Windows.Forms.Label labelHiddenLayers;
    }
}
