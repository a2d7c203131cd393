namespace EvviVan
{
    partial class ExportCircuitDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox targetSizeGroupBox;
        private System.Windows.Forms.Label pixelHeightLabel;
        private System.Windows.Forms.TextBox pixelHeightTextBox;
        private System.Windows.Forms.Label pixelHeightUnitLabel;
        private System.Windows.Forms.Label pixelWidthLabel;
        private System.Windows.Forms.TextBox pixelWidthTextBox;
        private System.Windows.Forms.Label pixelWidthUnitLabel;
        private System.Windows.Forms.RadioButton absPixelRadioButton;
        private System.Windows.Forms.Label mmHeightLabel;
        private System.Windows.Forms.TextBox mmHeightTextBox;
        private System.Windows.Forms.Label mmHeightUnitLabel;
        private System.Windows.Forms.Label mmWidthLabel;
        private System.Windows.Forms.TextBox mmWidthTextBox;
        private System.Windows.Forms.Label mmWidthUnitLabel;
        private System.Windows.Forms.RadioButton absMmRadioButton;
        private System.Windows.Forms.RadioButton scaleRadioButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox scaleTextBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.GroupBox imagePropertiesGroupBox;
        private System.Windows.Forms.ComboBox colorDepthComboBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label colorDepthLabel;
        private System.Windows.Forms.TextBox resolutionTextBox;
        private System.Windows.Forms.Label dpiLabel;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton dxfRadioButton;
        private System.Windows.Forms.RadioButton wmfRadioButton;
        private System.Windows.Forms.RadioButton jpgRadioButton;
        private System.Windows.Forms.RadioButton tifRadioButton;
        private System.Windows.Forms.RadioButton pngRadioButton;
        private System.Windows.Forms.RadioButton gifRadioButton;
        private System.Windows.Forms.RadioButton bmpRadioButton;
        private System.Windows.Forms.Button ButtonOK;
        private System.Windows.Forms.Button ButtonCancel;
        public System.Windows.Forms.Button ButtonHelp;
        private System.Windows.Forms.RadioButton pdfRadioButton;
        public System.Windows.Forms.CheckBox exportProjectCheckBox;
        private System.Windows.Forms.GroupBox projectGroupBox;
        private System.Windows.Forms.Button invertSelectionButton;
        private System.Windows.Forms.Button selectAllButton;
        private System.Windows.Forms.CheckedListBox circuitListBox;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.GroupBox previewGroupBox;
        private LineCtrls.ColorPicker linkColorControl;
        private System.Windows.Forms.CheckBox exportLinksCheckBox;
        private System.Windows.Forms.GroupBox linksGroupBox;
        private System.Windows.Forms.CheckBox overrideColorCheckBox;
        private System.Windows.Forms.CheckBox encodeUnicodeCheckBox;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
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
            this.targetSizeGroupBox = new System.Windows.Forms.GroupBox();
            this.pixelHeightLabel = new System.Windows.Forms.Label();
            this.pixelHeightTextBox = new System.Windows.Forms.TextBox();
            this.pixelHeightUnitLabel = new System.Windows.Forms.Label();
            this.pixelWidthLabel = new System.Windows.Forms.Label();
            this.pixelWidthTextBox = new System.Windows.Forms.TextBox();
            this.pixelWidthUnitLabel = new System.Windows.Forms.Label();
            this.absPixelRadioButton = new System.Windows.Forms.RadioButton();
            this.mmHeightLabel = new System.Windows.Forms.Label();
            this.mmHeightTextBox = new System.Windows.Forms.TextBox();
            this.mmHeightUnitLabel = new System.Windows.Forms.Label();
            this.mmWidthLabel = new System.Windows.Forms.Label();
            this.mmWidthTextBox = new System.Windows.Forms.TextBox();
            this.mmWidthUnitLabel = new System.Windows.Forms.Label();
            this.absMmRadioButton = new System.Windows.Forms.RadioButton();
            this.scaleRadioButton = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.scaleTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.imagePropertiesGroupBox = new System.Windows.Forms.GroupBox();
            this.colorDepthComboBox = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.colorDepthLabel = new System.Windows.Forms.Label();
            this.resolutionTextBox = new System.Windows.Forms.TextBox();
            this.dpiLabel = new System.Windows.Forms.Label();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pdfRadioButton = new System.Windows.Forms.RadioButton();
            this.dxfRadioButton = new System.Windows.Forms.RadioButton();
            this.wmfRadioButton = new System.Windows.Forms.RadioButton();
            this.jpgRadioButton = new System.Windows.Forms.RadioButton();
            this.tifRadioButton = new System.Windows.Forms.RadioButton();
            this.pngRadioButton = new System.Windows.Forms.RadioButton();
            this.gifRadioButton = new System.Windows.Forms.RadioButton();
            this.bmpRadioButton = new System.Windows.Forms.RadioButton();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.ButtonHelp = new System.Windows.Forms.Button();
            this.exportProjectCheckBox = new System.Windows.Forms.CheckBox();
            this.projectGroupBox = new System.Windows.Forms.GroupBox();
            this.invertSelectionButton = new System.Windows.Forms.Button();
            this.selectAllButton = new System.Windows.Forms.Button();
            this.circuitListBox = new System.Windows.Forms.CheckedListBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.previewGroupBox = new System.Windows.Forms.GroupBox();
            this.linkColorControl = new LineCtrls.ColorPicker();
            this.exportLinksCheckBox = new System.Windows.Forms.CheckBox();
            this.linksGroupBox = new System.Windows.Forms.GroupBox();
            this.overrideColorCheckBox = new System.Windows.Forms.CheckBox();
            this.encodeUnicodeCheckBox = new System.Windows.Forms.CheckBox();
            this.targetSizeGroupBox.SuspendLayout();
            this.imagePropertiesGroupBox.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.projectGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.previewGroupBox.SuspendLayout();
            this.linksGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // targetSizeGroupBox
            // 
            this.targetSizeGroupBox.Controls.Add(this.pixelHeightLabel);
            this.targetSizeGroupBox.Controls.Add(this.pixelHeightTextBox);
            this.targetSizeGroupBox.Controls.Add(this.pixelHeightUnitLabel);
            this.targetSizeGroupBox.Controls.Add(this.pixelWidthLabel);
            this.targetSizeGroupBox.Controls.Add(this.pixelWidthTextBox);
            this.targetSizeGroupBox.Controls.Add(this.pixelWidthUnitLabel);
            this.targetSizeGroupBox.Controls.Add(this.absPixelRadioButton);
            this.targetSizeGroupBox.Controls.Add(this.mmHeightLabel);
            this.targetSizeGroupBox.Controls.Add(this.mmHeightTextBox);
            this.targetSizeGroupBox.Controls.Add(this.mmHeightUnitLabel);
            this.targetSizeGroupBox.Controls.Add(this.mmWidthLabel);
            this.targetSizeGroupBox.Controls.Add(this.mmWidthTextBox);
            this.targetSizeGroupBox.Controls.Add(this.mmWidthUnitLabel);
            this.targetSizeGroupBox.Controls.Add(this.absMmRadioButton);
            this.targetSizeGroupBox.Controls.Add(this.scaleRadioButton);
            this.targetSizeGroupBox.Controls.Add(this.label1);
            this.targetSizeGroupBox.Controls.Add(this.scaleTextBox);
            this.targetSizeGroupBox.Controls.Add(this.label3);
            this.targetSizeGroupBox.Location = new System.Drawing.Point(338, 303);
            this.targetSizeGroupBox.Name = "targetSizeGroupBox";
            this.targetSizeGroupBox.Size = new System.Drawing.Size(323, 239);
            this.targetSizeGroupBox.TabIndex = 1;
            this.targetSizeGroupBox.TabStop = false;
            this.targetSizeGroupBox.Text = "~TitleTargetSize";
            // 
            // pixelHeightLabel
            // 
            this.pixelHeightLabel.AutoSize = true;
            this.pixelHeightLabel.Location = new System.Drawing.Point(44, 206);
            this.pixelHeightLabel.Name = "pixelHeightLabel";
            this.pixelHeightLabel.Size = new System.Drawing.Size(110, 13);
            this.pixelHeightLabel.TabIndex = 15;
            this.pixelHeightLabel.Text = "~LabelDrawingHeight";
            // 
            // pixelHeightTextBox
            // 
            this.pixelHeightTextBox.Location = new System.Drawing.Point(139, 203);
            this.pixelHeightTextBox.Name = "pixelHeightTextBox";
            this.pixelHeightTextBox.Size = new System.Drawing.Size(51, 20);
            this.pixelHeightTextBox.TabIndex = 16;
            this.pixelHeightTextBox.TextChanged += new System.EventHandler(pixelHeightTextBox_TextChanged);
            // 
            // pixelHeightUnitLabel
            // 
            this.pixelHeightUnitLabel.AutoSize = true;
            this.pixelHeightUnitLabel.Location = new System.Drawing.Point(196, 206);
            this.pixelHeightUnitLabel.Name = "pixelHeightUnitLabel";
            this.pixelHeightUnitLabel.Size = new System.Drawing.Size(65, 13);
            this.pixelHeightUnitLabel.TabIndex = 17;
            this.pixelHeightUnitLabel.Text = "~ImagePixel";
            // 
            // pixelWidthLabel
            // 
            this.pixelWidthLabel.AutoSize = true;
            this.pixelWidthLabel.Location = new System.Drawing.Point(44, 181);
            this.pixelWidthLabel.Name = "pixelWidthLabel";
            this.pixelWidthLabel.Size = new System.Drawing.Size(107, 13);
            this.pixelWidthLabel.TabIndex = 12;
            this.pixelWidthLabel.Text = "~LabelDrawingWidth";
            // 
            // pixelWidthTextBox
            // 
            this.pixelWidthTextBox.Location = new System.Drawing.Point(139, 178);
            this.pixelWidthTextBox.Name = "pixelWidthTextBox";
            this.pixelWidthTextBox.Size = new System.Drawing.Size(51, 20);
            this.pixelWidthTextBox.TabIndex = 13;
            this.pixelWidthTextBox.TextChanged += new System.EventHandler(pixelWidthTextBox_TextChanged);
            // 
            // pixelWidthUnitLabel
            // 
            this.pixelWidthUnitLabel.AutoSize = true;
            this.pixelWidthUnitLabel.Location = new System.Drawing.Point(196, 181);
            this.pixelWidthUnitLabel.Name = "pixelWidthUnitLabel";
            this.pixelWidthUnitLabel.Size = new System.Drawing.Size(65, 13);
            this.pixelWidthUnitLabel.TabIndex = 14;
            this.pixelWidthUnitLabel.Text = "~ImagePixel";
            // 
            // absPixelRadioButton
            // 
            this.absPixelRadioButton.AutoSize = true;
            this.absPixelRadioButton.Location = new System.Drawing.Point(28, 155);
            this.absPixelRadioButton.Name = "absPixelRadioButton";
            this.absPixelRadioButton.Size = new System.Drawing.Size(93, 17);
            this.absPixelRadioButton.TabIndex = 11;
            this.absPixelRadioButton.TabStop = true;
            this.absPixelRadioButton.Text = "~AbsoluteSize";
            this.absPixelRadioButton.UseVisualStyleBackColor = true;
            this.absPixelRadioButton.CheckedChanged += new System.EventHandler(sizeMode_CheckedChanged);
            // 
            // mmHeightLabel
            // 
            this.mmHeightLabel.AutoSize = true;
            this.mmHeightLabel.Location = new System.Drawing.Point(42, 129);
            this.mmHeightLabel.Name = "mmHeightLabel";
            this.mmHeightLabel.Size = new System.Drawing.Size(110, 13);
            this.mmHeightLabel.TabIndex = 8;
            this.mmHeightLabel.Text = "~LabelDrawingHeight";
            // 
            // mmHeightTextBox
            // 
            this.mmHeightTextBox.Location = new System.Drawing.Point(137, 126);
            this.mmHeightTextBox.Name = "mmHeightTextBox";
            this.mmHeightTextBox.Size = new System.Drawing.Size(51, 20);
            this.mmHeightTextBox.TabIndex = 9;
            this.mmHeightTextBox.TextChanged += new System.EventHandler(mmHeightTextBox_TextChanged);
            // 
            // mmHeightUnitLabel
            // 
            this.mmHeightUnitLabel.AutoSize = true;
            this.mmHeightUnitLabel.Location = new System.Drawing.Point(194, 129);
            this.mmHeightUnitLabel.Name = "mmHeightUnitLabel";
            this.mmHeightUnitLabel.Size = new System.Drawing.Size(23, 13);
            this.mmHeightUnitLabel.TabIndex = 10;
            this.mmHeightUnitLabel.Text = "mm";
            // 
            // mmWidthLabel
            // 
            this.mmWidthLabel.AutoSize = true;
            this.mmWidthLabel.Location = new System.Drawing.Point(42, 104);
            this.mmWidthLabel.Name = "mmWidthLabel";
            this.mmWidthLabel.Size = new System.Drawing.Size(107, 13);
            this.mmWidthLabel.TabIndex = 5;
            this.mmWidthLabel.Text = "~LabelDrawingWidth";
            // 
            // mmWidthTextBox
            // 
            this.mmWidthTextBox.Location = new System.Drawing.Point(137, 101);
            this.mmWidthTextBox.Name = "mmWidthTextBox";
            this.mmWidthTextBox.Size = new System.Drawing.Size(51, 20);
            this.mmWidthTextBox.TabIndex = 6;
            this.mmWidthTextBox.TextChanged += new System.EventHandler(mmWidthTextBox_TextChanged);
            // 
            // mmWidthUnitLabel
            // 
            this.mmWidthUnitLabel.AutoSize = true;
            this.mmWidthUnitLabel.Location = new System.Drawing.Point(194, 104);
            this.mmWidthUnitLabel.Name = "mmWidthUnitLabel";
            this.mmWidthUnitLabel.Size = new System.Drawing.Size(23, 13);
            this.mmWidthUnitLabel.TabIndex = 7;
            this.mmWidthUnitLabel.Text = "mm";
            // 
            // absMmRadioButton
            // 
            this.absMmRadioButton.AutoSize = true;
            this.absMmRadioButton.Location = new System.Drawing.Point(26, 78);
            this.absMmRadioButton.Name = "absMmRadioButton";
            this.absMmRadioButton.Size = new System.Drawing.Size(93, 17);
            this.absMmRadioButton.TabIndex = 4;
            this.absMmRadioButton.TabStop = true;
            this.absMmRadioButton.Text = "~AbsoluteSize";
            this.absMmRadioButton.UseVisualStyleBackColor = true;
            this.absMmRadioButton.CheckedChanged += new System.EventHandler(sizeMode_CheckedChanged);
            // 
            // scaleRadioButton
            // 
            this.scaleRadioButton.AutoSize = true;
            this.scaleRadioButton.Location = new System.Drawing.Point(26, 27);
            this.scaleRadioButton.Name = "scaleRadioButton";
            this.scaleRadioButton.Size = new System.Drawing.Size(96, 17);
            this.scaleRadioButton.TabIndex = 0;
            this.scaleRadioButton.TabStop = true;
            this.scaleRadioButton.Text = "~PercentScale";
            this.scaleRadioButton.UseVisualStyleBackColor = true;
            this.scaleRadioButton.CheckedChanged += new System.EventHandler(sizeMode_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(42, 53);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "~LabelScale";
            // 
            // scaleTextBox
            // 
            this.scaleTextBox.Location = new System.Drawing.Point(137, 50);
            this.scaleTextBox.Name = "scaleTextBox";
            this.scaleTextBox.Size = new System.Drawing.Size(51, 20);
            this.scaleTextBox.TabIndex = 2;
            this.scaleTextBox.TextChanged += new System.EventHandler(scaleTextBox_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(194, 53);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(15, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "%";
            // 
            // imagePropertiesGroupBox
            // 
            this.imagePropertiesGroupBox.Controls.Add(this.colorDepthComboBox);
            this.imagePropertiesGroupBox.Controls.Add(this.label2);
            this.imagePropertiesGroupBox.Controls.Add(this.colorDepthLabel);
            this.imagePropertiesGroupBox.Controls.Add(this.resolutionTextBox);
            this.imagePropertiesGroupBox.Controls.Add(this.dpiLabel);
            this.imagePropertiesGroupBox.Location = new System.Drawing.Point(12, 430);
            this.imagePropertiesGroupBox.Name = "imagePropertiesGroupBox";
            this.imagePropertiesGroupBox.Size = new System.Drawing.Size(311, 92);
            this.imagePropertiesGroupBox.TabIndex = 2;
            this.imagePropertiesGroupBox.TabStop = false;
            this.imagePropertiesGroupBox.Text = "~LabelImageProperties";
            // 
            // colorDepthComboBox
            // 
            this.colorDepthComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.colorDepthComboBox.FormattingEnabled = true;
            this.colorDepthComboBox.Items.AddRange(new object[] {
            "24 bit",
            "16 bit",
            "8 bit",
            "4 bit",
            "1 bit"});
            this.colorDepthComboBox.Location = new System.Drawing.Point(159, 54);
            this.colorDepthComboBox.Name = "colorDepthComboBox";
            this.colorDepthComboBox.Size = new System.Drawing.Size(78, 21);
            this.colorDepthComboBox.TabIndex = 4;
            this.colorDepthComboBox.SelectedIndexChanged += new System.EventHandler(colorDepthComboBox_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(135, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "~LabelImageResolutionDpi";
            // 
            // colorDepthLabel
            // 
            this.colorDepthLabel.AutoSize = true;
            this.colorDepthLabel.Location = new System.Drawing.Point(10, 57);
            this.colorDepthLabel.Name = "colorDepthLabel";
            this.colorDepthLabel.Size = new System.Drawing.Size(93, 13);
            this.colorDepthLabel.TabIndex = 3;
            this.colorDepthLabel.Text = "~LabelColorDepth";
            // 
            // resolutionTextBox
            // 
            this.resolutionTextBox.Location = new System.Drawing.Point(159, 20);
            this.resolutionTextBox.Name = "resolutionTextBox";
            this.resolutionTextBox.Size = new System.Drawing.Size(51, 20);
            this.resolutionTextBox.TabIndex = 1;
            this.resolutionTextBox.TextChanged += new System.EventHandler(resolutionTextBox_TextChanged);
            // 
            // dpiLabel
            // 
            this.dpiLabel.AutoSize = true;
            this.dpiLabel.Location = new System.Drawing.Point(216, 23);
            this.dpiLabel.Name = "dpiLabel";
            this.dpiLabel.Size = new System.Drawing.Size(21, 13);
            this.dpiLabel.TabIndex = 2;
            this.dpiLabel.Text = "dpi";
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "*.*";
            this.saveFileDialog.FileName = "*.*";
            this.saveFileDialog.Filter = "All Files|*.*";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pdfRadioButton);
            this.groupBox1.Controls.Add(this.wmfRadioButton);
            this.groupBox1.Controls.Add(this.jpgRadioButton);
            this.groupBox1.Controls.Add(this.tifRadioButton);
            this.groupBox1.Controls.Add(this.pngRadioButton);
            this.groupBox1.Controls.Add(this.gifRadioButton);
            this.groupBox1.Controls.Add(this.bmpRadioButton);
            this.groupBox1.Controls.Add(this.dxfRadioButton);
            this.groupBox1.Location = new System.Drawing.Point(12, 274);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(311, 150);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "~TileExportFileFormat";
            // 
            // pdfRadioButton
            // 
            this.pdfRadioButton.AutoSize = true;
            this.pdfRadioButton.Location = new System.Drawing.Point(139, 121);
            this.pdfRadioButton.Name = "pdfRadioButton";
            this.pdfRadioButton.Size = new System.Drawing.Size(46, 17);
            this.pdfRadioButton.TabIndex = 7;
            this.pdfRadioButton.TabStop = true;
            this.pdfRadioButton.Text = "PDF";
            this.pdfRadioButton.UseVisualStyleBackColor = true;
            this.pdfRadioButton.CheckedChanged += new System.EventHandler(formatRadio_CheckedChanged);
            // 
            // dxfRadioButton
            // 
            this.dxfRadioButton.AutoSize = true;
            this.dxfRadioButton.Location = new System.Drawing.Point(139, 87);
            this.dxfRadioButton.Name = "dxfRadioButton";
            this.dxfRadioButton.Size = new System.Drawing.Size(46, 17);
            this.dxfRadioButton.TabIndex = 5;
            this.dxfRadioButton.TabStop = true;
            this.dxfRadioButton.Text = "DXF";
            this.dxfRadioButton.UseVisualStyleBackColor = true;
            this.dxfRadioButton.CheckedChanged += new System.EventHandler(formatRadio_CheckedChanged);
            // 
            // wmfRadioButton
            // 
            this.wmfRadioButton.AutoSize = true;
            this.wmfRadioButton.Location = new System.Drawing.Point(139, 53);
            this.wmfRadioButton.Name = "wmfRadioButton";
            this.wmfRadioButton.Size = new System.Drawing.Size(51, 17);
            this.wmfRadioButton.TabIndex = 3;
            this.wmfRadioButton.TabStop = true;
            this.wmfRadioButton.Text = "WMF";
            this.wmfRadioButton.UseVisualStyleBackColor = true;
            this.wmfRadioButton.CheckedChanged += new System.EventHandler(formatRadio_CheckedChanged);
            // 
            // jpgRadioButton
            // 
            this.jpgRadioButton.AutoSize = true;
            this.jpgRadioButton.Location = new System.Drawing.Point(139, 19);
            this.jpgRadioButton.Name = "jpgRadioButton";
            this.jpgRadioButton.Size = new System.Drawing.Size(45, 17);
            this.jpgRadioButton.TabIndex = 1;
            this.jpgRadioButton.TabStop = true;
            this.jpgRadioButton.Text = "JPG";
            this.jpgRadioButton.UseVisualStyleBackColor = true;
            this.jpgRadioButton.CheckedChanged += new System.EventHandler(formatRadio_CheckedChanged);
            // 
            // tifRadioButton
            // 
            this.tifRadioButton.AutoSize = true;
            this.tifRadioButton.Location = new System.Drawing.Point(36, 121);
            this.tifRadioButton.Name = "tifRadioButton";
            this.tifRadioButton.Size = new System.Drawing.Size(41, 17);
            this.tifRadioButton.TabIndex = 6;
            this.tifRadioButton.TabStop = true;
            this.tifRadioButton.Text = "TIF";
            this.tifRadioButton.UseVisualStyleBackColor = true;
            this.tifRadioButton.CheckedChanged += new System.EventHandler(formatRadio_CheckedChanged);
            // 
            // pngRadioButton
            // 
            this.pngRadioButton.AutoSize = true;
            this.pngRadioButton.Location = new System.Drawing.Point(36, 87);
            this.pngRadioButton.Name = "pngRadioButton";
            this.pngRadioButton.Size = new System.Drawing.Size(48, 17);
            this.pngRadioButton.TabIndex = 4;
            this.pngRadioButton.TabStop = true;
            this.pngRadioButton.Text = "PNG";
            this.pngRadioButton.UseVisualStyleBackColor = true;
            this.pngRadioButton.CheckedChanged += new System.EventHandler(formatRadio_CheckedChanged);
            // 
            // gifRadioButton
            // 
            this.gifRadioButton.AutoSize = true;
            this.gifRadioButton.Location = new System.Drawing.Point(36, 53);
            this.gifRadioButton.Name = "gifRadioButton";
            this.gifRadioButton.Size = new System.Drawing.Size(42, 17);
            this.gifRadioButton.TabIndex = 2;
            this.gifRadioButton.TabStop = true;
            this.gifRadioButton.Text = "GIF";
            this.gifRadioButton.UseVisualStyleBackColor = true;
            this.gifRadioButton.CheckedChanged += new System.EventHandler(formatRadio_CheckedChanged);
            // 
            // bmpRadioButton
            // 
            this.bmpRadioButton.AutoSize = true;
            this.bmpRadioButton.Location = new System.Drawing.Point(36, 19);
            this.bmpRadioButton.Name = "bmpRadioButton";
            this.bmpRadioButton.Size = new System.Drawing.Size(48, 17);
            this.bmpRadioButton.TabIndex = 0;
            this.bmpRadioButton.TabStop = true;
            this.bmpRadioButton.Text = "BMP";
            this.bmpRadioButton.UseVisualStyleBackColor = true;
            this.bmpRadioButton.CheckedChanged += new System.EventHandler(formatRadio_CheckedChanged);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.ButtonOK.Location = new System.Drawing.Point(424, 589);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(75, 23);
            this.ButtonOK.TabIndex = 5;
            this.ButtonOK.Text = "~ButtonOK";
            this.ButtonOK.UseVisualStyleBackColor = true;
            this.ButtonOK.Click += new System.EventHandler(ButtonOK_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(505, 589);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.TabIndex = 6;
            this.ButtonCancel.Text = "~ButtonCancel";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonHelp.Location = new System.Drawing.Point(586, 589);
            this.ButtonHelp.Name = "ButtonHelp";
            this.ButtonHelp.Size = new System.Drawing.Size(75, 23);
            this.ButtonHelp.TabIndex = 9;
            this.ButtonHelp.Text = "~ButtonHelp";
            this.ButtonHelp.UseVisualStyleBackColor = true;
            this.ButtonHelp.Click += new System.EventHandler(buttonHelp_Click);
            // 
            // exportProjectCheckBox
            // 
            this.exportProjectCheckBox.AutoSize = true;
            this.exportProjectCheckBox.Location = new System.Drawing.Point(9, -1);
            this.exportProjectCheckBox.Name = "exportProjectCheckBox";
            this.exportProjectCheckBox.Size = new System.Drawing.Size(148, 17);
            this.exportProjectCheckBox.TabIndex = 3;
            this.exportProjectCheckBox.Text = "~OptionExportProjectFiles";
            this.exportProjectCheckBox.UseVisualStyleBackColor = true;
            this.exportProjectCheckBox.CheckedChanged += new System.EventHandler(exportProjectCheckBox_CheckedChanged);
            // 
            // projectGroupBox
            // 
            this.projectGroupBox.Controls.Add(this.exportProjectCheckBox);
            this.projectGroupBox.Controls.Add(this.invertSelectionButton);
            this.projectGroupBox.Controls.Add(this.selectAllButton);
            this.projectGroupBox.Controls.Add(this.circuitListBox);
            this.projectGroupBox.Location = new System.Drawing.Point(338, 12);
            this.projectGroupBox.Name = "projectGroupBox";
            this.projectGroupBox.Size = new System.Drawing.Size(323, 285);
            this.projectGroupBox.TabIndex = 7;
            this.projectGroupBox.TabStop = false;
            // 
            // invertSelectionButton
            // 
            this.invertSelectionButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.invertSelectionButton.Location = new System.Drawing.Point(173, 250);
            this.invertSelectionButton.Name = "invertSelectionButton";
            this.invertSelectionButton.Size = new System.Drawing.Size(144, 23);
            this.invertSelectionButton.TabIndex = 1;
            this.invertSelectionButton.Text = "~ButtonInvertSelection";
            this.invertSelectionButton.UseVisualStyleBackColor = true;
            this.invertSelectionButton.Click += new System.EventHandler(invertSelectionButton_Click);
            // 
            // selectAllButton
            // 
            this.selectAllButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.selectAllButton.Location = new System.Drawing.Point(23, 250);
            this.selectAllButton.Name = "selectAllButton";
            this.selectAllButton.Size = new System.Drawing.Size(144, 23);
            this.selectAllButton.TabIndex = 0;
            this.selectAllButton.Text = "~ButtonSelectAll";
            this.selectAllButton.UseVisualStyleBackColor = true;
            this.selectAllButton.Click += new System.EventHandler(selectAllButton_Click);
            // 
            // circuitListBox
            // 
            this.circuitListBox.CheckOnClick = true;
            this.circuitListBox.FormattingEnabled = true;
            this.circuitListBox.Location = new System.Drawing.Point(6, 19);
            this.circuitListBox.Name = "circuitListBox";
            this.circuitListBox.Size = new System.Drawing.Size(320, 214);
            this.circuitListBox.TabIndex = 0;
            this.circuitListBox.SelectedIndexChanged += new System.EventHandler(circuitListBox_SelectedIndexChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Location = new System.Drawing.Point(6, 19);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(299, 231);
            this.pictureBox1.TabIndex = 16;
            this.pictureBox1.TabStop = false;
            // 
            // previewGroupBox
            // 
            this.previewGroupBox.Controls.Add(this.pictureBox1);
            this.previewGroupBox.Location = new System.Drawing.Point(12, 12);
            this.previewGroupBox.Name = "previewGroupBox";
            this.previewGroupBox.Size = new System.Drawing.Size(311, 256);
            this.previewGroupBox.TabIndex = 8;
            this.previewGroupBox.TabStop = false;
            // 
            // linkColorControl
            // 
            this.linkColorControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.linkColorControl.color = System.Drawing.Color.MediumBlue;
            this.linkColorControl.Location = new System.Drawing.Point(137, 23);
            this.linkColorControl.Name = "linkColorControl";
            this.linkColorControl.Size = new System.Drawing.Size(100, 21);
            this.linkColorControl.TabIndex = 6;
            // 
            // exportLinksCheckBox
            // 
            this.exportLinksCheckBox.AutoSize = true;
            this.exportLinksCheckBox.Checked = true;
            this.exportLinksCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.exportLinksCheckBox.Location = new System.Drawing.Point(7, 0);
            this.exportLinksCheckBox.Name = "exportLinksCheckBox";
            this.exportLinksCheckBox.Size = new System.Drawing.Size(195, 17);
            this.exportLinksCheckBox.TabIndex = 19;
            this.exportLinksCheckBox.Text = "~OptionExportCrossReferenceLinks";
            this.exportLinksCheckBox.UseVisualStyleBackColor = true;
            this.exportLinksCheckBox.CheckedChanged += new System.EventHandler(exportLinksCheckBox_CheckedChanged);
            // 
            // linksGroupBox
            // 
            this.linksGroupBox.Controls.Add(this.overrideColorCheckBox);
            this.linksGroupBox.Controls.Add(this.exportLinksCheckBox);
            this.linksGroupBox.Controls.Add(this.linkColorControl);
            this.linksGroupBox.Location = new System.Drawing.Point(12, 557);
            this.linksGroupBox.Name = "linksGroupBox";
            this.linksGroupBox.Size = new System.Drawing.Size(311, 56);
            this.linksGroupBox.TabIndex = 4;
            this.linksGroupBox.TabStop = false;
            // 
            // overrideColorCheckBox
            // 
            this.overrideColorCheckBox.AutoSize = true;
            this.overrideColorCheckBox.Checked = true;
            this.overrideColorCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.overrideColorCheckBox.Location = new System.Drawing.Point(13, 27);
            this.overrideColorCheckBox.Name = "overrideColorCheckBox";
            this.overrideColorCheckBox.Size = new System.Drawing.Size(111, 17);
            this.overrideColorCheckBox.TabIndex = 20;
            this.overrideColorCheckBox.Text = "~DoOverrideColor";
            this.overrideColorCheckBox.UseVisualStyleBackColor = true;
            this.overrideColorCheckBox.CheckedChanged += new System.EventHandler(overrideColorCheckBox_CheckedChanged);
            // 
            // encodeUnicodeCheckBox
            // 
            this.encodeUnicodeCheckBox.AutoSize = true;
            this.encodeUnicodeCheckBox.Location = new System.Drawing.Point(19, 532);
            this.encodeUnicodeCheckBox.Name = "encodeUnicodeCheckBox";
            this.encodeUnicodeCheckBox.Size = new System.Drawing.Size(192, 17);
            this.encodeUnicodeCheckBox.TabIndex = 3;
            this.encodeUnicodeCheckBox.Text = "~OptionEncodeUnicodeCharacters";
            this.encodeUnicodeCheckBox.UseVisualStyleBackColor = true;
            // 
            // ExportCircuitDialog
            // 
            this.AcceptButton = this.ButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(673, 624);
            this.Controls.Add(this.encodeUnicodeCheckBox);
            this.Controls.Add(this.linksGroupBox);
            this.Controls.Add(this.previewGroupBox);
            this.Controls.Add(this.projectGroupBox);
            this.Controls.Add(this.ButtonHelp);
            this.Controls.Add(this.targetSizeGroupBox);
            this.Controls.Add(this.imagePropertiesGroupBox);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.ButtonOK);
            this.Controls.Add(this.ButtonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportCircuitDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "~TitleExportCircuit";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(ExportCircuitDialog_FormClosed);
            this.Load += new System.EventHandler(ExportCircuitDialog_Load);
            this.targetSizeGroupBox.ResumeLayout(false);
            this.targetSizeGroupBox.PerformLayout();
            this.imagePropertiesGroupBox.ResumeLayout(false);
            this.imagePropertiesGroupBox.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.projectGroupBox.ResumeLayout(false);
            this.projectGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.previewGroupBox.ResumeLayout(false);
            this.linksGroupBox.ResumeLayout(false);
            this.linksGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
