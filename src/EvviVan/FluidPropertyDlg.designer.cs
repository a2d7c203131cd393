using System.Windows.Forms;

namespace EvviVan
{
    partial class FluidPropertyDlg
    {
        /// <summary>
        /// Variable, obligatorische Designer-Variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button buttonReset;
        private System.Windows.Forms.Label labelDegrees;
        private LineCtrls.ColorSelectButton colorWellLine;
        private LineCtrls.WidthSelector lineThicknessControl;
        private System.Windows.Forms.Label labelLineWidth;
        private System.Windows.Forms.TextBox textBoxArcEnd;
        private LineCtrls.CapSelector lineCapStart;
        private System.Windows.Forms.TextBox textBoxArcStart;
        private System.Windows.Forms.Label labelArcEnd;
        private System.Windows.Forms.GroupBox groupBoxArc;
        private System.Windows.Forms.Label labelArcStart;
        private LineCtrls.LineStyleControl lineStyleControl;
        private LineCtrls.CapSelector lineCapEnd;
        public System.Windows.Forms.Button ButtonCancel;
        private System.Windows.Forms.Label labelLineEndCap;
        private System.Windows.Forms.Label labelLineStartCap;
        public System.Windows.Forms.Button ButtonOK;
        private System.Windows.Forms.GroupBox groupBoxZLocation;
        private System.Windows.Forms.RadioButton radioButtonForeground;
        private System.Windows.Forms.RadioButton radioButtonBackground;
        private System.Windows.Forms.CheckBox checkBoxFillColor;
        private System.Windows.Forms.Label labelLineStyle;
        private System.Windows.Forms.TextBox textBoxRotation;
        private System.Windows.Forms.Label labelScaleY;
        private System.Windows.Forms.GroupBox groupBoxScale;
        private System.Windows.Forms.Label labelScaleX;
        private System.Windows.Forms.TextBox textBoxScaleX;
        private System.Windows.Forms.TextBox textBoxScaleY;
        private System.Windows.Forms.CheckBox checkBoxLineColor;
        private System.Windows.Forms.Label labelRotation;
        private System.Windows.Forms.Button buttonFont;
        private System.Windows.Forms.CheckBox checkBoxPartsLists;
        public System.Windows.Forms.FontDialog fontDialog;
        private System.Windows.Forms.CheckBox checkBoxFrame;
        public System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.ComboBox comboBoxLayer;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageDrawingProperties;
        private System.Windows.Forms.TabPage tabPageRepresentation;
        private RepresentationControl representationControl;
        private System.Windows.Forms.TabPage tabPageElectricContact;
        private LabelCtrl.LabelControl electricContactControl;
        private System.Windows.Forms.TabPage tabPageTerminal;
        private System.Windows.Forms.GroupBox groupBoxDirection;
        private System.Windows.Forms.CheckBox checkBoxDirectionArrow;
        private System.Windows.Forms.RadioButton radioButtonIntExt;
        private System.Windows.Forms.RadioButton radioButtonExtInt;
        private System.Windows.Forms.RadioButton radioButtonReverse;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBoxTerminalDesignation;
        private System.Windows.Forms.ComboBox comboBoxTerminalStrip;
        private System.Windows.Forms.CheckBox checkBoxTargetDescription;
        private System.Windows.Forms.Button buttonTerminalStripProperties;
        private System.Windows.Forms.Button buttonCreateNewTerminalStrip;
        private System.Windows.Forms.CheckBox checkBoxDisplayDesignation;
        private System.Windows.Forms.CheckBox checkBoxTubeLists;
        private System.Windows.Forms.CheckBox checkBoxWiringLists;
        private LineCtrls.ColorSelectButton colorWellFill;
        private System.Windows.Forms.CheckBox checkBoxHatching;
        private System.Windows.Forms.GroupBox groupBoxLineColor;
        private System.Windows.Forms.GroupBox groupBoxFillColor;
        private System.Windows.Forms.GroupBox groupBoxHatching;
        private FTHatchingControl.HatchingControl hatchingControl;
        private System.Windows.Forms.GroupBox groupBoxFillMode;
        private System.Windows.Forms.RadioButton radioButtonSector;
        private System.Windows.Forms.RadioButton radioButtonPie;
        private System.Windows.Forms.TabPage tabPageIdent;
        private DsgnCtrl.DetailedDesignationControl detailedDesignationControl;

        private void RemoveTabPage(System.Windows.Forms.TabPage page)
        {
            if (tabControl.TabPages.Contains(page))
            {
                // Tab-Seite aus TabControl entfernen
                tabControl.TabPages.Remove(page);

                // Aber nicht wegwerfen, falls sie noch gebraucht wird.
                if (!removedTabPages.Contains(page))
                    removedTabPages.Add(page);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            GalriVia.HatchingSettings hatchingSettings1 = new GalriVia.HatchingSettings();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FluidPropertyDlg));
            this.buttonReset = new System.Windows.Forms.Button();
            this.labelDegrees = new System.Windows.Forms.Label();
            this.textBoxArcEnd = new System.Windows.Forms.TextBox();
            this.textBoxArcStart = new System.Windows.Forms.TextBox();
            this.labelLineWidth = new System.Windows.Forms.Label();
            this.labelArcEnd = new System.Windows.Forms.Label();
            this.groupBoxArc = new System.Windows.Forms.GroupBox();
            this.labelArcStart = new System.Windows.Forms.Label();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.labelLineEndCap = new System.Windows.Forms.Label();
            this.labelLineStartCap = new System.Windows.Forms.Label();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.groupBoxZLocation = new System.Windows.Forms.GroupBox();
            this.radioButtonForeground = new System.Windows.Forms.RadioButton();
            this.radioButtonBackground = new System.Windows.Forms.RadioButton();
            this.checkBoxFillColor = new System.Windows.Forms.CheckBox();
            this.labelLineStyle = new System.Windows.Forms.Label();
            this.textBoxRotation = new System.Windows.Forms.TextBox();
            this.labelScaleY = new System.Windows.Forms.Label();
            this.groupBoxScale = new System.Windows.Forms.GroupBox();
            this.labelScaleX = new System.Windows.Forms.Label();
            this.textBoxScaleX = new System.Windows.Forms.TextBox();
            this.textBoxScaleY = new System.Windows.Forms.TextBox();
            this.checkBoxLineColor = new System.Windows.Forms.CheckBox();
            this.labelRotation = new System.Windows.Forms.Label();
            this.buttonFont = new System.Windows.Forms.Button();
            this.checkBoxPartsLists = new System.Windows.Forms.CheckBox();
            this.fontDialog = new System.Windows.Forms.FontDialog();
            this.checkBoxFrame = new System.Windows.Forms.CheckBox();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.comboBoxLayer = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageDrawingProperties = new System.Windows.Forms.TabPage();
            this.groupBoxFillMode = new System.Windows.Forms.GroupBox();
            this.radioButtonSector = new System.Windows.Forms.RadioButton();
            this.radioButtonPie = new System.Windows.Forms.RadioButton();
            this.checkBoxHatching = new System.Windows.Forms.CheckBox();
            this.lineCapEnd = new LineCtrls.CapSelector();
            this.lineStyleControl = new LineCtrls.LineStyleControl();
            this.colorWellLine = new LineCtrls.ColorSelectButton();
            this.lineThicknessControl = new LineCtrls.WidthSelector();
            this.lineCapStart = new LineCtrls.CapSelector();
            this.groupBoxLineColor = new System.Windows.Forms.GroupBox();
            this.groupBoxFillColor = new System.Windows.Forms.GroupBox();
            this.colorWellFill = new LineCtrls.ColorSelectButton();
            this.groupBoxHatching = new System.Windows.Forms.GroupBox();
            this.hatchingControl = new FTHatchingControl.HatchingControl();
            this.tabPageRepresentation = new System.Windows.Forms.TabPage();
            this.representationControl = new RepresentationControl();
            this.tabPageElectricContact = new System.Windows.Forms.TabPage();
            this.electricContactControl = new LabelCtrl.LabelControl();
            this.tabPageTerminal = new System.Windows.Forms.TabPage();
            this.checkBoxTargetDescription = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonTerminalStripProperties = new System.Windows.Forms.Button();
            this.checkBoxTerminalDesignation = new System.Windows.Forms.CheckBox();
            this.buttonCreateNewTerminalStrip = new System.Windows.Forms.Button();
            this.comboBoxTerminalStrip = new System.Windows.Forms.ComboBox();
            this.groupBoxDirection = new System.Windows.Forms.GroupBox();
            this.radioButtonReverse = new System.Windows.Forms.RadioButton();
            this.checkBoxDirectionArrow = new System.Windows.Forms.CheckBox();
            this.radioButtonIntExt = new System.Windows.Forms.RadioButton();
            this.radioButtonExtInt = new System.Windows.Forms.RadioButton();
            this.checkBoxDisplayDesignation = new System.Windows.Forms.CheckBox();
            this.checkBoxTubeLists = new System.Windows.Forms.CheckBox();
            this.checkBoxWiringLists = new System.Windows.Forms.CheckBox();
            this.tabPageIdent = new System.Windows.Forms.TabPage();
            this.detailedDesignationControl = new DsgnCtrl.DetailedDesignationControl();
            this.groupBoxArc.SuspendLayout();
            this.groupBoxZLocation.SuspendLayout();
            this.groupBoxScale.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPageDrawingProperties.SuspendLayout();
            this.groupBoxFillMode.SuspendLayout();
            this.groupBoxFillColor.SuspendLayout();
            this.groupBoxHatching.SuspendLayout();
            this.tabPageRepresentation.SuspendLayout();
            this.tabPageElectricContact.SuspendLayout();
            this.tabPageTerminal.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBoxDirection.SuspendLayout();
            this.tabPageIdent.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonReset
            // 
            this.buttonReset.Location = new System.Drawing.Point(439, 256);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(118, 23);
            this.buttonReset.TabIndex = 21;
            this.buttonReset.Text = "~ButtonReset";
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // labelDegrees
            // 
            this.labelDegrees.AutoSize = true;
            this.labelDegrees.Location = new System.Drawing.Point(249, 106);
            this.labelDegrees.Name = "labelDegrees";
            this.labelDegrees.Size = new System.Drawing.Size(90, 13);
            this.labelDegrees.TabIndex = 4;
            this.labelDegrees.Text = "~AngularDegrees";
            // 
            // textBoxArcEnd
            // 
            this.textBoxArcEnd.Location = new System.Drawing.Point(123, 41);
            this.textBoxArcEnd.Name = "textBoxArcEnd";
            this.textBoxArcEnd.Size = new System.Drawing.Size(77, 20);
            this.textBoxArcEnd.TabIndex = 3;
            this.textBoxArcEnd.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // textBoxArcStart
            // 
            this.textBoxArcStart.Location = new System.Drawing.Point(123, 15);
            this.textBoxArcStart.Name = "textBoxArcStart";
            this.textBoxArcStart.Size = new System.Drawing.Size(77, 20);
            this.textBoxArcStart.TabIndex = 1;
            this.textBoxArcStart.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // labelLineWidth
            // 
            this.labelLineWidth.AutoSize = true;
            this.labelLineWidth.Location = new System.Drawing.Point(32, 218);
            this.labelLineWidth.Name = "labelLineWidth";
            this.labelLineWidth.Size = new System.Drawing.Size(88, 13);
            this.labelLineWidth.TabIndex = 14;
            this.labelLineWidth.Text = "~LabelLineWidth";
            // 
            // labelArcEnd
            // 
            this.labelArcEnd.AutoSize = true;
            this.labelArcEnd.Location = new System.Drawing.Point(6, 44);
            this.labelArcEnd.Name = "labelArcEnd";
            this.labelArcEnd.Size = new System.Drawing.Size(90, 13);
            this.labelArcEnd.TabIndex = 2;
            this.labelArcEnd.Text = "~ArcEndingAngle";
            // 
            // groupBoxArc
            // 
            this.groupBoxArc.Controls.Add(this.textBoxArcEnd);
            this.groupBoxArc.Controls.Add(this.textBoxArcStart);
            this.groupBoxArc.Controls.Add(this.labelArcEnd);
            this.groupBoxArc.Controls.Add(this.labelArcStart);
            this.groupBoxArc.Location = new System.Drawing.Point(351, 51);
            this.groupBoxArc.Name = "groupBoxArc";
            this.groupBoxArc.Size = new System.Drawing.Size(206, 68);
            this.groupBoxArc.TabIndex = 1;
            this.groupBoxArc.TabStop = false;
            this.groupBoxArc.Text = "~MathArc";
            // 
            // labelArcStart
            // 
            this.labelArcStart.AutoSize = true;
            this.labelArcStart.Location = new System.Drawing.Point(6, 18);
            this.labelArcStart.Name = "labelArcStart";
            this.labelArcStart.Size = new System.Drawing.Size(93, 13);
            this.labelArcStart.TabIndex = 0;
            this.labelArcStart.Text = "~ArcStartingAngle";
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(434, 413);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.TabIndex = 8;
            this.ButtonCancel.Text = "~ButtonCancel";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            // 
            // labelLineEndCap
            // 
            this.labelLineEndCap.AutoSize = true;
            this.labelLineEndCap.Location = new System.Drawing.Point(313, 218);
            this.labelLineEndCap.Name = "labelLineEndCap";
            this.labelLineEndCap.Size = new System.Drawing.Size(98, 13);
            this.labelLineEndCap.TabIndex = 18;
            this.labelLineEndCap.Text = "~LabelLineEndCap";
            // 
            // labelLineStartCap
            // 
            this.labelLineStartCap.AutoSize = true;
            this.labelLineStartCap.Location = new System.Drawing.Point(313, 190);
            this.labelLineStartCap.Name = "labelLineStartCap";
            this.labelLineStartCap.Size = new System.Drawing.Size(101, 13);
            this.labelLineStartCap.TabIndex = 16;
            this.labelLineStartCap.Text = "~LabelLineStartCap";
            // 
            // ButtonOK
            // 
            this.ButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonOK.Location = new System.Drawing.Point(353, 413);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(75, 23);
            this.ButtonOK.TabIndex = 7;
            this.ButtonOK.Text = "~ButtonOK";
            this.ButtonOK.UseVisualStyleBackColor = true;
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // groupBoxZLocation
            // 
            this.groupBoxZLocation.Controls.Add(this.radioButtonForeground);
            this.groupBoxZLocation.Controls.Add(this.radioButtonBackground);
            this.groupBoxZLocation.Location = new System.Drawing.Point(6, 245);
            this.groupBoxZLocation.Name = "groupBoxZLocation";
            this.groupBoxZLocation.Size = new System.Drawing.Size(427, 38);
            this.groupBoxZLocation.TabIndex = 20;
            this.groupBoxZLocation.TabStop = false;
            // 
            // radioButtonForeground
            // 
            this.radioButtonForeground.AutoSize = true;
            this.radioButtonForeground.Location = new System.Drawing.Point(206, 14);
            this.radioButtonForeground.Name = "radioButtonForeground";
            this.radioButtonForeground.Size = new System.Drawing.Size(187, 17);
            this.radioButtonForeground.TabIndex = 1;
            this.radioButtonForeground.TabStop = true;
            this.radioButtonForeground.Text = "~OptionImageLocationForeground";
            this.radioButtonForeground.UseVisualStyleBackColor = true;
            // 
            // radioButtonBackground
            // 
            this.radioButtonBackground.AutoSize = true;
            this.radioButtonBackground.Location = new System.Drawing.Point(9, 14);
            this.radioButtonBackground.Name = "radioButtonBackground";
            this.radioButtonBackground.Size = new System.Drawing.Size(191, 17);
            this.radioButtonBackground.TabIndex = 0;
            this.radioButtonBackground.TabStop = true;
            this.radioButtonBackground.Text = "~OptionImageLocationBackground";
            this.radioButtonBackground.UseVisualStyleBackColor = true;
            // 
            // checkBoxFillColor
            // 
            this.checkBoxFillColor.AutoSize = true;
            this.checkBoxFillColor.Location = new System.Drawing.Point(160, 131);
            this.checkBoxFillColor.Name = "checkBoxFillColor";
            this.checkBoxFillColor.Size = new System.Drawing.Size(113, 17);
            this.checkBoxFillColor.TabIndex = 7;
            this.checkBoxFillColor.Text = "~FillAreaWithColor";
            this.checkBoxFillColor.UseVisualStyleBackColor = true;
            this.checkBoxFillColor.CheckedChanged += new System.EventHandler(this.checkBoxFillColor_CheckedChanged);
            // 
            // labelLineStyle
            // 
            this.labelLineStyle.AutoSize = true;
            this.labelLineStyle.Location = new System.Drawing.Point(32, 190);
            this.labelLineStyle.Name = "labelLineStyle";
            this.labelLineStyle.Size = new System.Drawing.Size(83, 13);
            this.labelLineStyle.TabIndex = 12;
            this.labelLineStyle.Text = "~LabelLineStyle";
            // 
            // textBoxRotation
            // 
            this.textBoxRotation.Location = new System.Drawing.Point(156, 103);
            this.textBoxRotation.Name = "textBoxRotation";
            this.textBoxRotation.Size = new System.Drawing.Size(87, 20);
            this.textBoxRotation.TabIndex = 3;
            this.textBoxRotation.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // labelScaleY
            // 
            this.labelScaleY.AutoSize = true;
            this.labelScaleY.Location = new System.Drawing.Point(228, 15);
            this.labelScaleY.Name = "labelScaleY";
            this.labelScaleY.Size = new System.Drawing.Size(12, 13);
            this.labelScaleY.TabIndex = 2;
            this.labelScaleY.Text = "y";
            // 
            // groupBoxScale
            // 
            this.groupBoxScale.Controls.Add(this.labelScaleY);
            this.groupBoxScale.Controls.Add(this.labelScaleX);
            this.groupBoxScale.Controls.Add(this.textBoxScaleX);
            this.groupBoxScale.Controls.Add(this.textBoxScaleY);
            this.groupBoxScale.Location = new System.Drawing.Point(6, 51);
            this.groupBoxScale.Name = "groupBoxScale";
            this.groupBoxScale.Size = new System.Drawing.Size(339, 38);
            this.groupBoxScale.TabIndex = 0;
            this.groupBoxScale.TabStop = false;
            this.groupBoxScale.Text = "~LabelScale";
            // 
            // labelScaleX
            // 
            this.labelScaleX.AutoSize = true;
            this.labelScaleX.Location = new System.Drawing.Point(72, 15);
            this.labelScaleX.Name = "labelScaleX";
            this.labelScaleX.Size = new System.Drawing.Size(12, 13);
            this.labelScaleX.TabIndex = 0;
            this.labelScaleX.Text = "x";
            // 
            // textBoxScaleX
            // 
            this.textBoxScaleX.Location = new System.Drawing.Point(90, 12);
            this.textBoxScaleX.Name = "textBoxScaleX";
            this.textBoxScaleX.Size = new System.Drawing.Size(87, 20);
            this.textBoxScaleX.TabIndex = 1;
            this.textBoxScaleX.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // textBoxScaleY
            // 
            this.textBoxScaleY.Location = new System.Drawing.Point(246, 12);
            this.textBoxScaleY.Name = "textBoxScaleY";
            this.textBoxScaleY.Size = new System.Drawing.Size(87, 20);
            this.textBoxScaleY.TabIndex = 3;
            this.textBoxScaleY.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // checkBoxLineColor
            // 
            this.checkBoxLineColor.AutoSize = true;
            this.checkBoxLineColor.Location = new System.Drawing.Point(14, 131);
            this.checkBoxLineColor.Name = "checkBoxLineColor";
            this.checkBoxLineColor.Size = new System.Drawing.Size(111, 17);
            this.checkBoxLineColor.TabIndex = 5;
            this.checkBoxLineColor.Text = "~DoOverrideColor";
            this.checkBoxLineColor.UseVisualStyleBackColor = true;
            this.checkBoxLineColor.CheckedChanged += new System.EventHandler(this.checkBoxLineColor_CheckedChanged);
            // 
            // labelRotation
            // 
            this.labelRotation.AutoSize = true;
            this.labelRotation.Location = new System.Drawing.Point(32, 106);
            this.labelRotation.Name = "labelRotation";
            this.labelRotation.Size = new System.Drawing.Size(80, 13);
            this.labelRotation.TabIndex = 2;
            this.labelRotation.Text = "~LabelRotation";
            // 
            // buttonFont
            // 
            this.buttonFont.Location = new System.Drawing.Point(6, 16);
            this.buttonFont.Name = "buttonFont";
            this.buttonFont.Size = new System.Drawing.Size(128, 23);
            this.buttonFont.TabIndex = 22;
            this.buttonFont.Text = "~ButtonFont";
            this.buttonFont.UseVisualStyleBackColor = true;
            this.buttonFont.Click += new System.EventHandler(this.buttonFont_Click);
            // 
            // checkBoxPartsLists
            // 
            this.checkBoxPartsLists.AutoSize = true;
            this.checkBoxPartsLists.Location = new System.Drawing.Point(367, 14);
            this.checkBoxPartsLists.Name = "checkBoxPartsLists";
            this.checkBoxPartsLists.Size = new System.Drawing.Size(166, 17);
            this.checkBoxPartsLists.TabIndex = 0;
            this.checkBoxPartsLists.Text = "~OptionDoDisplayInPartsLists";
            this.checkBoxPartsLists.UseVisualStyleBackColor = true;
            // 
            // fontDialog
            // 
            this.fontDialog.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // checkBoxFrame
            // 
            this.checkBoxFrame.AutoSize = true;
            this.checkBoxFrame.Location = new System.Drawing.Point(140, 20);
            this.checkBoxFrame.Name = "checkBoxFrame";
            this.checkBoxFrame.Size = new System.Drawing.Size(114, 17);
            this.checkBoxFrame.TabIndex = 23;
            this.checkBoxFrame.Text = "~OptionFrameText";
            this.checkBoxFrame.UseVisualStyleBackColor = true;
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.Location = new System.Drawing.Point(515, 413);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(75, 23);
            this.buttonHelp.TabIndex = 0;
            this.buttonHelp.Text = "~ButtonHelp";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // comboBoxLayer
            // 
            this.comboBoxLayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLayer.FormattingEnabled = true;
            this.comboBoxLayer.Location = new System.Drawing.Point(93, 12);
            this.comboBoxLayer.Name = "comboBoxLayer";
            this.comboBoxLayer.Size = new System.Drawing.Size(249, 21);
            this.comboBoxLayer.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(66, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "~LabelLayer";
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.tabPageIdent);
            this.tabControl.Controls.Add(this.tabPageDrawingProperties);
            this.tabControl.Controls.Add(this.tabPageRepresentation);
            this.tabControl.Controls.Add(this.tabPageElectricContact);
            this.tabControl.Controls.Add(this.tabPageTerminal);
            this.tabControl.Location = new System.Drawing.Point(12, 83);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(578, 316);
            this.tabControl.TabIndex = 9;
            // 
            // tabPageDrawingProperties
            // 
            this.tabPageDrawingProperties.Controls.Add(this.groupBoxFillMode);
            this.tabPageDrawingProperties.Controls.Add(this.checkBoxHatching);
            this.tabPageDrawingProperties.Controls.Add(this.groupBoxScale);
            this.tabPageDrawingProperties.Controls.Add(this.buttonReset);
            this.tabPageDrawingProperties.Controls.Add(this.lineCapEnd);
            this.tabPageDrawingProperties.Controls.Add(this.labelRotation);
            this.tabPageDrawingProperties.Controls.Add(this.checkBoxFrame);
            this.tabPageDrawingProperties.Controls.Add(this.labelLineEndCap);
            this.tabPageDrawingProperties.Controls.Add(this.buttonFont);
            this.tabPageDrawingProperties.Controls.Add(this.labelDegrees);
            this.tabPageDrawingProperties.Controls.Add(this.lineStyleControl);
            this.tabPageDrawingProperties.Controls.Add(this.checkBoxLineColor);
            this.tabPageDrawingProperties.Controls.Add(this.labelLineStartCap);
            this.tabPageDrawingProperties.Controls.Add(this.colorWellLine);
            this.tabPageDrawingProperties.Controls.Add(this.groupBoxArc);
            this.tabPageDrawingProperties.Controls.Add(this.textBoxRotation);
            this.tabPageDrawingProperties.Controls.Add(this.groupBoxZLocation);
            this.tabPageDrawingProperties.Controls.Add(this.lineThicknessControl);
            this.tabPageDrawingProperties.Controls.Add(this.lineCapStart);
            this.tabPageDrawingProperties.Controls.Add(this.labelLineStyle);
            this.tabPageDrawingProperties.Controls.Add(this.checkBoxFillColor);
            this.tabPageDrawingProperties.Controls.Add(this.labelLineWidth);
            this.tabPageDrawingProperties.Controls.Add(this.groupBoxLineColor);
            this.tabPageDrawingProperties.Controls.Add(this.groupBoxFillColor);
            this.tabPageDrawingProperties.Controls.Add(this.groupBoxHatching);
            this.tabPageDrawingProperties.Location = new System.Drawing.Point(4, 22);
            this.tabPageDrawingProperties.Name = "tabPageDrawingProperties";
            this.tabPageDrawingProperties.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDrawingProperties.Size = new System.Drawing.Size(570, 290);
            this.tabPageDrawingProperties.TabIndex = 0;
            this.tabPageDrawingProperties.Text = "~TabDrawingProperties";
            this.tabPageDrawingProperties.UseVisualStyleBackColor = true;
            // 
            // groupBoxFillMode
            // 
            this.groupBoxFillMode.Controls.Add(this.radioButtonSector);
            this.groupBoxFillMode.Controls.Add(this.radioButtonPie);
            this.groupBoxFillMode.Location = new System.Drawing.Point(444, 131);
            this.groupBoxFillMode.Name = "groupBoxFillMode";
            this.groupBoxFillMode.Size = new System.Drawing.Size(113, 50);
            this.groupBoxFillMode.TabIndex = 11;
            this.groupBoxFillMode.TabStop = false;
            this.groupBoxFillMode.Text = "~TitleFillMode";
            // 
            // radioButtonSector
            // 
            this.radioButtonSector.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonSector.BackColor = System.Drawing.SystemColors.Control;
            this.radioButtonSector.Image = global::EvviVan.Properties.Resources.filled_arc_sector;
            this.radioButtonSector.Location = new System.Drawing.Point(59, 19);
            this.radioButtonSector.Name = "radioButtonSector";
            this.radioButtonSector.Size = new System.Drawing.Size(48, 25);
            this.radioButtonSector.TabIndex = 1;
            this.radioButtonSector.UseVisualStyleBackColor = true;
            // 
            // radioButtonPie
            // 
            this.radioButtonPie.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonPie.BackColor = System.Drawing.SystemColors.Control;
            this.radioButtonPie.Image = global::EvviVan.Properties.Resources.filled_arc_pie;
            this.radioButtonPie.Location = new System.Drawing.Point(6, 19);
            this.radioButtonPie.Name = "radioButtonPie";
            this.radioButtonPie.Size = new System.Drawing.Size(48, 25);
            this.radioButtonPie.TabIndex = 0;
            this.radioButtonPie.UseVisualStyleBackColor = true;
            // 
            // checkBoxHatching
            // 
            this.checkBoxHatching.AutoSize = true;
            this.checkBoxHatching.Location = new System.Drawing.Point(306, 131);
            this.checkBoxHatching.Name = "checkBoxHatching";
            this.checkBoxHatching.Size = new System.Drawing.Size(96, 17);
            this.checkBoxHatching.TabIndex = 9;
            this.checkBoxHatching.Text = "~TitleHatching";
            this.checkBoxHatching.UseVisualStyleBackColor = true;
            this.checkBoxHatching.CheckedChanged += new System.EventHandler(this.checkBoxHatching_CheckedChanged);
            // 
            // lineCapEnd
            // 
            this.lineCapEnd.cap = GalriVia.LineCapStyle.CAP_NONE;
            this.lineCapEnd.Location = new System.Drawing.Point(423, 214);
            this.lineCapEnd.Name = "lineCapEnd";
            this.lineCapEnd.Size = new System.Drawing.Size(128, 21);
            this.lineCapEnd.TabIndex = 19;
            // 
            // lineStyleControl
            // 
            this.lineStyleControl.Location = new System.Drawing.Point(156, 187);
            this.lineStyleControl.Name = "lineStyleControl";
            this.lineStyleControl.Size = new System.Drawing.Size(128, 21);
            this.lineStyleControl.style = GalriVia.LineStyle.STY_STDLINE;
            this.lineStyleControl.TabIndex = 13;
            // 
            // colorWellLine
            // 
            this.colorWellLine.color = System.Drawing.Color.Black;
            this.colorWellLine.Location = new System.Drawing.Point(12, 152);
            this.colorWellLine.Name = "colorWellLine";
            this.colorWellLine.Size = new System.Drawing.Size(128, 21);
            this.colorWellLine.TabIndex = 6;
            // 
            // lineThicknessControl
            // 
            this.lineThicknessControl.Location = new System.Drawing.Point(156, 214);
            this.lineThicknessControl.Name = "lineThicknessControl";
            this.lineThicknessControl.Size = new System.Drawing.Size(128, 21);
            this.lineThicknessControl.TabIndex = 15;
            this.lineThicknessControl.thickness = 0D;
            // 
            // lineCapStart
            // 
            this.lineCapStart.cap = GalriVia.LineCapStyle.CAP_NONE;
            this.lineCapStart.Location = new System.Drawing.Point(423, 187);
            this.lineCapStart.Name = "lineCapStart";
            this.lineCapStart.Size = new System.Drawing.Size(128, 21);
            this.lineCapStart.TabIndex = 17;
            // 
            // groupBoxLineColor
            // 
            this.groupBoxLineColor.Location = new System.Drawing.Point(6, 131);
            this.groupBoxLineColor.Name = "groupBoxLineColor";
            this.groupBoxLineColor.Size = new System.Drawing.Size(140, 50);
            this.groupBoxLineColor.TabIndex = 6;
            this.groupBoxLineColor.TabStop = false;
            // 
            // groupBoxFillColor
            // 
            this.groupBoxFillColor.Controls.Add(this.colorWellFill);
            this.groupBoxFillColor.Location = new System.Drawing.Point(152, 131);
            this.groupBoxFillColor.Name = "groupBoxFillColor";
            this.groupBoxFillColor.Size = new System.Drawing.Size(140, 50);
            this.groupBoxFillColor.TabIndex = 8;
            this.groupBoxFillColor.TabStop = false;
            // 
            // colorWellFill
            // 
            this.colorWellFill.color = System.Drawing.Color.Black;
            this.colorWellFill.Location = new System.Drawing.Point(6, 21);
            this.colorWellFill.Name = "colorWellFill";
            this.colorWellFill.Size = new System.Drawing.Size(128, 21);
            this.colorWellFill.TabIndex = 18;
            // 
            // groupBoxHatching
            // 
            this.groupBoxHatching.Controls.Add(this.hatchingControl);
            this.groupBoxHatching.Location = new System.Drawing.Point(298, 131);
            this.groupBoxHatching.Name = "groupBoxHatching";
            this.groupBoxHatching.Size = new System.Drawing.Size(140, 50);
            this.groupBoxHatching.TabIndex = 10;
            this.groupBoxHatching.TabStop = false;
            // 
            // hatchingControl
            // 
            hatchingSettings1.Angle = 45D;
            hatchingSettings1.Color = System.Drawing.Color.Black;
            hatchingSettings1.LineStyle = GalriVia.LineStyle.STY_STDLINE;
            hatchingSettings1.LineWidth = 0.6D;
            hatchingSettings1.Spacing = 5D;
            hatchingSettings1.SpacingUnit = "mm";
            this.hatchingControl.Settings = hatchingSettings1;
            this.hatchingControl.Location = new System.Drawing.Point(6, 21);
            this.hatchingControl.Name = "hatchingControl";
            this.hatchingControl.Size = new System.Drawing.Size(128, 21);
            this.hatchingControl.TabIndex = 0;
            // 
            // tabPageRepresentation
            // 
            this.tabPageRepresentation.Controls.Add(this.representationControl);
            this.tabPageRepresentation.Location = new System.Drawing.Point(4, 22);
            this.tabPageRepresentation.Name = "tabPageRepresentation";
            this.tabPageRepresentation.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageRepresentation.Size = new System.Drawing.Size(570, 290);
            this.tabPageRepresentation.TabIndex = 1;
            this.tabPageRepresentation.Text = "~LabelRepresentation";
            this.tabPageRepresentation.UseVisualStyleBackColor = true;
            // 
            // representationControl
            // 
            this.representationControl.Location = new System.Drawing.Point(6, 6);
            this.representationControl.Margin = new System.Windows.Forms.Padding(0);
            this.representationControl.Name = "representationControl";
            this.representationControl.Size = new System.Drawing.Size(561, 280);
            this.representationControl.TabIndex = 0;
            // 
            // tabPageElectricContact
            // 
            this.tabPageElectricContact.Controls.Add(this.electricContactControl);
            this.tabPageElectricContact.Location = new System.Drawing.Point(4, 22);
            this.tabPageElectricContact.Name = "tabPageElectricContact";
            this.tabPageElectricContact.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageElectricContact.Size = new System.Drawing.Size(570, 290);
            this.tabPageElectricContact.TabIndex = 2;
            this.tabPageElectricContact.Text = "~ElectricContact";
            this.tabPageElectricContact.UseVisualStyleBackColor = true;
            // 
            // electricContactControl
            // 
            this.electricContactControl.Location = new System.Drawing.Point(16, 23);
            this.electricContactControl.Margin = new System.Windows.Forms.Padding(0);
            this.electricContactControl.Name = "electricContactControl";
            this.electricContactControl.Size = new System.Drawing.Size(272, 92);
            this.electricContactControl.TabIndex = 0;
            // 
            // tabPageTerminal
            // 
            this.tabPageTerminal.Controls.Add(this.checkBoxTargetDescription);
            this.tabPageTerminal.Controls.Add(this.groupBox1);
            this.tabPageTerminal.Controls.Add(this.groupBoxDirection);
            this.tabPageTerminal.Location = new System.Drawing.Point(4, 22);
            this.tabPageTerminal.Name = "tabPageTerminal";
            this.tabPageTerminal.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTerminal.Size = new System.Drawing.Size(570, 290);
            this.tabPageTerminal.TabIndex = 3;
            this.tabPageTerminal.Text = "~TitleElectricalTerminal";
            this.tabPageTerminal.UseVisualStyleBackColor = true;
            // 
            // checkBoxTargetDescription
            // 
            this.checkBoxTargetDescription.AutoSize = true;
            this.checkBoxTargetDescription.Location = new System.Drawing.Point(12, 16);
            this.checkBoxTargetDescription.Name = "checkBoxTargetDescription";
            this.checkBoxTargetDescription.Size = new System.Drawing.Size(182, 17);
            this.checkBoxTargetDescription.TabIndex = 0;
            this.checkBoxTargetDescription.Text = "~OptionDisplayTargetDescription";
            this.checkBoxTargetDescription.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonTerminalStripProperties);
            this.groupBox1.Controls.Add(this.checkBoxTerminalDesignation);
            this.groupBox1.Controls.Add(this.buttonCreateNewTerminalStrip);
            this.groupBox1.Controls.Add(this.comboBoxTerminalStrip);
            this.groupBox1.Location = new System.Drawing.Point(6, 167);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(370, 77);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "~TitleTerminalStrip";
            // 
            // buttonTerminalStripProperties
            // 
            this.buttonTerminalStripProperties.Location = new System.Drawing.Point(132, 17);
            this.buttonTerminalStripProperties.Name = "buttonTerminalStripProperties";
            this.buttonTerminalStripProperties.Size = new System.Drawing.Size(113, 23);
            this.buttonTerminalStripProperties.TabIndex = 1;
            this.buttonTerminalStripProperties.Text = "~ButtonProperties";
            this.buttonTerminalStripProperties.UseVisualStyleBackColor = true;
            this.buttonTerminalStripProperties.Click += new System.EventHandler(this.buttonTerminalStripProperties_Click);
            // 
            // checkBoxTerminalDesignation
            // 
            this.checkBoxTerminalDesignation.AutoSize = true;
            this.checkBoxTerminalDesignation.Location = new System.Drawing.Point(6, 48);
            this.checkBoxTerminalDesignation.Name = "checkBoxTerminalDesignation";
            this.checkBoxTerminalDesignation.Size = new System.Drawing.Size(140, 17);
            this.checkBoxTerminalDesignation.TabIndex = 3;
            this.checkBoxTerminalDesignation.Text = "~OptionDisplayObjectID";
            this.checkBoxTerminalDesignation.UseVisualStyleBackColor = true;
            // 
            // buttonCreateNewTerminalStrip
            // 
            this.buttonCreateNewTerminalStrip.Location = new System.Drawing.Point(251, 17);
            this.buttonCreateNewTerminalStrip.Name = "buttonCreateNewTerminalStrip";
            this.buttonCreateNewTerminalStrip.Size = new System.Drawing.Size(113, 23);
            this.buttonCreateNewTerminalStrip.TabIndex = 2;
            this.buttonCreateNewTerminalStrip.Text = "~ButtonCreateNewTerminalStrip";
            this.buttonCreateNewTerminalStrip.UseVisualStyleBackColor = true;
            this.buttonCreateNewTerminalStrip.Click += new System.EventHandler(this.buttonCreateNewTerminalStrip_Click);
            // 
            // comboBoxTerminalStrip
            // 
            this.comboBoxTerminalStrip.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTerminalStrip.FormattingEnabled = true;
            this.comboBoxTerminalStrip.Location = new System.Drawing.Point(6, 19);
            this.comboBoxTerminalStrip.Name = "comboBoxTerminalStrip";
            this.comboBoxTerminalStrip.Size = new System.Drawing.Size(120, 21);
            this.comboBoxTerminalStrip.TabIndex = 0;
            this.comboBoxTerminalStrip.SelectedIndexChanged += new System.EventHandler(this.comboBoxTerminalStrip_SelectedIndexChanged);
            // 
            // groupBoxDirection
            // 
            this.groupBoxDirection.Controls.Add(this.radioButtonReverse);
            this.groupBoxDirection.Controls.Add(this.checkBoxDirectionArrow);
            this.groupBoxDirection.Controls.Add(this.radioButtonIntExt);
            this.groupBoxDirection.Controls.Add(this.radioButtonExtInt);
            this.groupBoxDirection.Location = new System.Drawing.Point(6, 39);
            this.groupBoxDirection.Name = "groupBoxDirection";
            this.groupBoxDirection.Size = new System.Drawing.Size(372, 122);
            this.groupBoxDirection.TabIndex = 1;
            this.groupBoxDirection.TabStop = false;
            this.groupBoxDirection.Text = "~LabelDirection";
            // 
            // radioButtonReverse
            // 
            this.radioButtonReverse.AutoSize = true;
            this.radioButtonReverse.Location = new System.Drawing.Point(126, 38);
            this.radioButtonReverse.Name = "radioButtonReverse";
            this.radioButtonReverse.Size = new System.Drawing.Size(176, 17);
            this.radioButtonReverse.TabIndex = 2;
            this.radioButtonReverse.TabStop = true;
            this.radioButtonReverse.Text = "~ButtonReverseInternalExternal";
            this.radioButtonReverse.UseVisualStyleBackColor = true;
            // 
            // checkBoxDirectionArrow
            // 
            this.checkBoxDirectionArrow.AutoSize = true;
            this.checkBoxDirectionArrow.Location = new System.Drawing.Point(6, 89);
            this.checkBoxDirectionArrow.Name = "checkBoxDirectionArrow";
            this.checkBoxDirectionArrow.Size = new System.Drawing.Size(160, 17);
            this.checkBoxDirectionArrow.TabIndex = 3;
            this.checkBoxDirectionArrow.Text = "~OptionShowDirectionArrow";
            this.checkBoxDirectionArrow.UseVisualStyleBackColor = true;
            // 
            // radioButtonIntExt
            // 
            this.radioButtonIntExt.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonIntExt.AutoSize = true;
            this.radioButtonIntExt.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.radioButtonIntExt.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonIntExt.Image")));
            this.radioButtonIntExt.Location = new System.Drawing.Point(6, 19);
            this.radioButtonIntExt.Name = "radioButtonIntExt";
            this.radioButtonIntExt.Size = new System.Drawing.Size(54, 54);
            this.radioButtonIntExt.TabIndex = 0;
            this.radioButtonIntExt.TabStop = true;
            this.radioButtonIntExt.UseVisualStyleBackColor = true;
            // 
            // radioButtonExtInt
            // 
            this.radioButtonExtInt.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonExtInt.AutoSize = true;
            this.radioButtonExtInt.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.radioButtonExtInt.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonExtInt.Image")));
            this.radioButtonExtInt.Location = new System.Drawing.Point(66, 19);
            this.radioButtonExtInt.Name = "radioButtonExtInt";
            this.radioButtonExtInt.Size = new System.Drawing.Size(54, 54);
            this.radioButtonExtInt.TabIndex = 1;
            this.radioButtonExtInt.TabStop = true;
            this.radioButtonExtInt.UseVisualStyleBackColor = true;
            // 
            // checkBoxDisplayDesignation
            // 
            this.checkBoxDisplayDesignation.AutoSize = true;
            this.checkBoxDisplayDesignation.Location = new System.Drawing.Point(12, 49);
            this.checkBoxDisplayDesignation.Name = "checkBoxDisplayDesignation";
            this.checkBoxDisplayDesignation.Size = new System.Drawing.Size(140, 17);
            this.checkBoxDisplayDesignation.TabIndex = 10;
            this.checkBoxDisplayDesignation.Text = "~OptionDisplayObjectID";
            this.checkBoxDisplayDesignation.UseVisualStyleBackColor = true;
            // 
            // checkBoxTubeLists
            // 
            this.checkBoxTubeLists.AutoSize = true;
            this.checkBoxTubeLists.Location = new System.Drawing.Point(367, 37);
            this.checkBoxTubeLists.Name = "checkBoxTubeLists";
            this.checkBoxTubeLists.Size = new System.Drawing.Size(167, 17);
            this.checkBoxTubeLists.TabIndex = 43;
            this.checkBoxTubeLists.Text = "~OptionDoDisplayInTubeLists";
            this.checkBoxTubeLists.UseVisualStyleBackColor = true;
            // 
            // checkBoxWiringLists
            // 
            this.checkBoxWiringLists.AutoSize = true;
            this.checkBoxWiringLists.Location = new System.Drawing.Point(367, 60);
            this.checkBoxWiringLists.Name = "checkBoxWiringLists";
            this.checkBoxWiringLists.Size = new System.Drawing.Size(172, 17);
            this.checkBoxWiringLists.TabIndex = 44;
            this.checkBoxWiringLists.Text = "~OptionDoDisplayInWiringLists";
            this.checkBoxWiringLists.UseVisualStyleBackColor = true;
            // 
            // tabPageIdent
            // 
            this.tabPageIdent.Controls.Add(this.detailedDesignationControl);
            this.tabPageIdent.Location = new System.Drawing.Point(4, 22);
            this.tabPageIdent.Name = "tabPageIdent";
            this.tabPageIdent.Size = new System.Drawing.Size(570, 290);
            this.tabPageIdent.TabIndex = 4;
            this.tabPageIdent.Text = "~TabIdentificationDetails";
            this.tabPageIdent.UseVisualStyleBackColor = true;
            // 
            // detailedDesignationControl
            // 
            this.detailedDesignationControl.Location = new System.Drawing.Point(3, 20);
            this.detailedDesignationControl.Name = "detailedDesignationControl";
            this.detailedDesignationControl.Size = new System.Drawing.Size(551, 214);
            this.detailedDesignationControl.TabIndex = 1;
            // 
            // FluidPropertyDlg
            // 
            this.AcceptButton = this.ButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(602, 448);
            this.Controls.Add(this.checkBoxWiringLists);
            this.Controls.Add(this.checkBoxTubeLists);
            this.Controls.Add(this.checkBoxDisplayDesignation);
            this.Controls.Add(this.checkBoxPartsLists);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.comboBoxLayer);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FluidPropertyDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "~TitleObjectProperties";
            this.Activated += new System.EventHandler(this.FluidPropertyDlg_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FluidPropertyDlg_FormClosed);
            this.Load += new System.EventHandler(this.FluidPropertyDlg_Load);
            this.groupBoxArc.ResumeLayout(false);
            this.groupBoxArc.PerformLayout();
            this.groupBoxZLocation.ResumeLayout(false);
            this.groupBoxZLocation.PerformLayout();
            this.groupBoxScale.ResumeLayout(false);
            this.groupBoxScale.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tabPageDrawingProperties.ResumeLayout(false);
            this.tabPageDrawingProperties.PerformLayout();
            this.groupBoxFillMode.ResumeLayout(false);
            this.groupBoxFillColor.ResumeLayout(false);
            this.groupBoxHatching.ResumeLayout(false);
            this.tabPageRepresentation.ResumeLayout(false);
            this.tabPageElectricContact.ResumeLayout(false);
            this.tabPageTerminal.ResumeLayout(false);
            this.tabPageTerminal.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBoxDirection.ResumeLayout(false);
            this.groupBoxDirection.PerformLayout();
            this.tabPageIdent.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        public static System.Globalization.NumberFormatInfo NumberFormat = new System.Globalization.CultureInfo("en-US", false).NumberFormat;
    }
}
