/*
 * A Windows Forms user control holding the widgets that edit simulation settings: a slow-motion
 * factor with a sync-with-redraw option, tabbed line-state color pickers for pneumatic, hydraulic,
 * electric and digital lines, an ideal-fluidic-lines option, an output-interval group and a reset
 * button. The control holds no settings logic of its own. The hosting code fills and reads most
 * widgets through their public fields. The output-interval group starts hidden, with its text box
 * and seconds label disabled.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace EvviVan
{
	/// <summary>
	/// Summary description for ColorAndSimulationConfigCtrl.
	/// </summary>
	public partial class ColorAndSimulationConfigCtrl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Dispose frees this container, but InitializeComponent never assigns it, so it stays null
		/// unless set elsewhere.
		/// </summary>
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
		/// <summary>
		/// TextBox for slow motion factor
		/// </summary>
		public System.Windows.Forms.TextBox slowMotionFactorTextBox;
		private System.Windows.Forms.Label slowMotionPrefixLabel;
		public System.Windows.Forms.CheckBox syncWithRedrawCheckBox;
        private System.Windows.Forms.TabControl lineColorsTabControl;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage electricTabPage;
        private System.Windows.Forms.TabPage digitalTabPage;
		public System.Windows.Forms.GroupBox slowMotionGroupBox;
		public System.Windows.Forms.GroupBox outputIntervalGroupBox;
		public System.Windows.Forms.Button resetButton;
		/// <summary>
		/// Every color picker starts as Black in InitializeComponent, so the host must load the
		/// real colors before showing the control.
		/// </summary>
		public LineCtrls.ColorPicker hydraulicPressurelessColorCtrl;
		public LineCtrls.ColorPicker hydraulicVaporPressureColorCtrl;
		public LineCtrls.ColorPicker hydraulicUnderPressureColorCtrl;
		/// <summary>
		/// Both radio buttons sit on the same tab page, so checking one clears the other. Neither
		/// starts checked.
		/// </summary>
		public System.Windows.Forms.RadioButton electricColorByPotentialRadioButton;
		public System.Windows.Forms.RadioButton electricColorByCurrentRadioButton;
		public LineCtrls.ColorPicker pneumaticVacuumColorCtrl;
		public LineCtrls.ColorPicker pneumaticUnderPressureColorCtrl;
		public LineCtrls.ColorPicker pneumaticPressurelessColorCtrl;
		public LineCtrls.ColorPicker electricUnderCurrentColorCtrl;
		public LineCtrls.ColorPicker electricCurrentlessColorCtrl;
		public LineCtrls.ColorPicker digitalHiColorCtrl;
		public LineCtrls.ColorPicker digitalLoColorCtrl;
		/// <summary>
		/// TextBox for simulation output sample interval
		/// </summary>
        public System.Windows.Forms.TextBox outputIntervalTextBox;
		/// <summary>
		/// CheckBox for option if output interval is to be detected automatically
		/// </summary>
        public System.Windows.Forms.CheckBox detectOutputIntervalCheckBox;
		public System.Windows.Forms.CheckBox idealFluidicLinesCheckBox;
        private System.Windows.Forms.Label pneumaticVacuumLabel;
        private System.Windows.Forms.Label pneumaticUnderPressureLabel;
        private System.Windows.Forms.Label pneumaticPressurelessLabel;
        private System.Windows.Forms.Label hydraulicVaporPressureLabel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label electricUnderCurrentLabel;
        private System.Windows.Forms.Label electricCurrentlessLabel;
        private System.Windows.Forms.Label digitalHiLabel;
        private System.Windows.Forms.Label digitalLoLabel;
        /// <summary>
        /// The seconds label is public and starts disabled, like the output-interval text box, so
        /// the host can enable the two together.
        /// </summary>
        public System.Windows.Forms.Label secondsLabel;

        /// <summary>
        /// This property is write-only. Because resetButton is public, callers can still read its
        /// visibility from the field.
        /// </summary>
        public bool ResetButtonVisible
        {
          set
          {
            resetButton.Visible = value;
          }
        }

		/// <summary>
		/// Constructor
		/// </summary>
		public ColorAndSimulationConfigCtrl()
		{
			// Required for Windows Forms Designer support
			InitializeComponent();

            // InitializeComponent leaves the button visible, so it is hidden here until the host
            // sets ResetButtonVisible to true.
            resetButton.Visible = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Contained components are released only on an explicit Dispose. The finalizer path
			// goes straight to the base class.
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lineColorsTabControl = new System.Windows.Forms.TabControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.pneumaticVacuumLabel = new System.Windows.Forms.Label();
            this.pneumaticUnderPressureLabel = new System.Windows.Forms.Label();
            this.pneumaticPressurelessLabel = new System.Windows.Forms.Label();
            this.pneumaticVacuumColorCtrl = new LineCtrls.ColorPicker();
            this.pneumaticUnderPressureColorCtrl = new LineCtrls.ColorPicker();
            this.pneumaticPressurelessColorCtrl = new LineCtrls.ColorPicker();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.hydraulicVaporPressureLabel = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.hydraulicVaporPressureColorCtrl = new LineCtrls.ColorPicker();
            this.hydraulicUnderPressureColorCtrl = new LineCtrls.ColorPicker();
            this.hydraulicPressurelessColorCtrl = new LineCtrls.ColorPicker();
            this.electricTabPage = new System.Windows.Forms.TabPage();
            this.electricUnderCurrentLabel = new System.Windows.Forms.Label();
            this.electricCurrentlessLabel = new System.Windows.Forms.Label();
            this.electricUnderCurrentColorCtrl = new LineCtrls.ColorPicker();
            this.electricCurrentlessColorCtrl = new LineCtrls.ColorPicker();
            this.electricColorByPotentialRadioButton = new System.Windows.Forms.RadioButton();
            this.electricColorByCurrentRadioButton = new System.Windows.Forms.RadioButton();
            this.digitalTabPage = new System.Windows.Forms.TabPage();
            this.digitalHiLabel = new System.Windows.Forms.Label();
            this.digitalLoLabel = new System.Windows.Forms.Label();
            this.digitalHiColorCtrl = new LineCtrls.ColorPicker();
            this.digitalLoColorCtrl = new LineCtrls.ColorPicker();
            this.slowMotionGroupBox = new System.Windows.Forms.GroupBox();
            this.slowMotionFactorTextBox = new System.Windows.Forms.TextBox();
            this.slowMotionPrefixLabel = new System.Windows.Forms.Label();
            this.syncWithRedrawCheckBox = new System.Windows.Forms.CheckBox();
            this.outputIntervalGroupBox = new System.Windows.Forms.GroupBox();
            this.secondsLabel = new System.Windows.Forms.Label();
            this.outputIntervalTextBox = new System.Windows.Forms.TextBox();
            this.detectOutputIntervalCheckBox = new System.Windows.Forms.CheckBox();
            this.resetButton = new System.Windows.Forms.Button();
            this.idealFluidicLinesCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.lineColorsTabControl.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.electricTabPage.SuspendLayout();
            this.digitalTabPage.SuspendLayout();
            this.slowMotionGroupBox.SuspendLayout();
            this.outputIntervalGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lineColorsTabControl);
            this.groupBox1.Location = new System.Drawing.Point(3, 55);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(389, 159);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "~LabelSimulationLineColors";
            // 
            // lineColorsTabControl
            // 
            this.lineColorsTabControl.Controls.Add(this.tabPage2);
            this.lineColorsTabControl.Controls.Add(this.tabPage1);
            this.lineColorsTabControl.Controls.Add(this.electricTabPage);
            this.lineColorsTabControl.Controls.Add(this.digitalTabPage);
            this.lineColorsTabControl.Location = new System.Drawing.Point(6, 19);
            this.lineColorsTabControl.Name = "lineColorsTabControl";
            this.lineColorsTabControl.SelectedIndex = 0;
            this.lineColorsTabControl.Size = new System.Drawing.Size(377, 135);
            this.lineColorsTabControl.TabIndex = 9;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.pneumaticVacuumLabel);
            this.tabPage2.Controls.Add(this.pneumaticUnderPressureLabel);
            this.tabPage2.Controls.Add(this.pneumaticPressurelessLabel);
            this.tabPage2.Controls.Add(this.pneumaticVacuumColorCtrl);
            this.tabPage2.Controls.Add(this.pneumaticUnderPressureColorCtrl);
            this.tabPage2.Controls.Add(this.pneumaticPressurelessColorCtrl);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(369, 109);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "~OptionPneumaticLine";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // pneumaticVacuumLabel
            // 
            this.pneumaticVacuumLabel.AutoSize = true;
            this.pneumaticVacuumLabel.Location = new System.Drawing.Point(3, 68);
            this.pneumaticVacuumLabel.Name = "pneumaticVacuumLabel";
            this.pneumaticVacuumLabel.Size = new System.Drawing.Size(155, 13);
            this.pneumaticVacuumLabel.TabIndex = 10;
            this.pneumaticVacuumLabel.Text = "~ColorPneumaticLineIsVacuum";
            // 
            // pneumaticUnderPressureLabel
            // 
            this.pneumaticUnderPressureLabel.AutoSize = true;
            this.pneumaticUnderPressureLabel.Location = new System.Drawing.Point(3, 41);
            this.pneumaticUnderPressureLabel.Name = "pneumaticUnderPressureLabel";
            this.pneumaticUnderPressureLabel.Size = new System.Drawing.Size(186, 13);
            this.pneumaticUnderPressureLabel.TabIndex = 9;
            this.pneumaticUnderPressureLabel.Text = "~ColorPneumaticLineIsUnderPressure";
            // 
            // pneumaticPressurelessLabel
            // 
            this.pneumaticPressurelessLabel.AutoSize = true;
            this.pneumaticPressurelessLabel.Location = new System.Drawing.Point(3, 14);
            this.pneumaticPressurelessLabel.Name = "pneumaticPressurelessLabel";
            this.pneumaticPressurelessLabel.Size = new System.Drawing.Size(175, 13);
            this.pneumaticPressurelessLabel.TabIndex = 8;
            this.pneumaticPressurelessLabel.Text = "~ColorPneumaticLineIsPressureless";
            // 
            // pneumaticVacuumColorCtrl
            // 
            this.pneumaticVacuumColorCtrl.color = System.Drawing.Color.Black;
            this.pneumaticVacuumColorCtrl.Location = new System.Drawing.Point(223, 60);
            this.pneumaticVacuumColorCtrl.Name = "pneumaticVacuumColorCtrl";
            this.pneumaticVacuumColorCtrl.Size = new System.Drawing.Size(140, 21);
            this.pneumaticVacuumColorCtrl.TabIndex = 5;
            // 
            // pneumaticUnderPressureColorCtrl
            // 
            this.pneumaticUnderPressureColorCtrl.color = System.Drawing.Color.Black;
            this.pneumaticUnderPressureColorCtrl.Location = new System.Drawing.Point(223, 33);
            this.pneumaticUnderPressureColorCtrl.Name = "pneumaticUnderPressureColorCtrl";
            this.pneumaticUnderPressureColorCtrl.Size = new System.Drawing.Size(140, 21);
            this.pneumaticUnderPressureColorCtrl.TabIndex = 6;
            // 
            // pneumaticPressurelessColorCtrl
            // 
            this.pneumaticPressurelessColorCtrl.color = System.Drawing.Color.Black;
            this.pneumaticPressurelessColorCtrl.Location = new System.Drawing.Point(223, 6);
            this.pneumaticPressurelessColorCtrl.Name = "pneumaticPressurelessColorCtrl";
            this.pneumaticPressurelessColorCtrl.Size = new System.Drawing.Size(140, 21);
            this.pneumaticPressurelessColorCtrl.TabIndex = 7;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.hydraulicVaporPressureLabel);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.hydraulicVaporPressureColorCtrl);
            this.tabPage1.Controls.Add(this.hydraulicUnderPressureColorCtrl);
            this.tabPage1.Controls.Add(this.hydraulicPressurelessColorCtrl);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(369, 109);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "~OptionHydraulicLine";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // hydraulicVaporPressureLabel
            // 
            this.hydraulicVaporPressureLabel.AutoSize = true;
            this.hydraulicVaporPressureLabel.Location = new System.Drawing.Point(3, 68);
            this.hydraulicVaporPressureLabel.Name = "hydraulicVaporPressureLabel";
            this.hydraulicVaporPressureLabel.Size = new System.Drawing.Size(179, 13);
            this.hydraulicVaporPressureLabel.TabIndex = 4;
            this.hydraulicVaporPressureLabel.Text = "~ColorHydraulicLineIsVaporPressure";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 41);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(180, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "~ColorHydraulicLineIsUnderPressure";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(169, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "~ColorHydraulicLineIsPressureless";
            // 
            // hydraulicVaporPressureColorCtrl
            // 
            this.hydraulicVaporPressureColorCtrl.color = System.Drawing.Color.Black;
            this.hydraulicVaporPressureColorCtrl.Location = new System.Drawing.Point(223, 60);
            this.hydraulicVaporPressureColorCtrl.Name = "hydraulicVaporPressureColorCtrl";
            this.hydraulicVaporPressureColorCtrl.Size = new System.Drawing.Size(140, 21);
            this.hydraulicVaporPressureColorCtrl.TabIndex = 1;
            // 
            // hydraulicUnderPressureColorCtrl
            // 
            this.hydraulicUnderPressureColorCtrl.color = System.Drawing.Color.Black;
            this.hydraulicUnderPressureColorCtrl.Location = new System.Drawing.Point(223, 33);
            this.hydraulicUnderPressureColorCtrl.Name = "hydraulicUnderPressureColorCtrl";
            this.hydraulicUnderPressureColorCtrl.Size = new System.Drawing.Size(140, 21);
            this.hydraulicUnderPressureColorCtrl.TabIndex = 1;
            // 
            // hydraulicPressurelessColorCtrl
            // 
            this.hydraulicPressurelessColorCtrl.color = System.Drawing.Color.Black;
            this.hydraulicPressurelessColorCtrl.Location = new System.Drawing.Point(223, 6);
            this.hydraulicPressurelessColorCtrl.Name = "hydraulicPressurelessColorCtrl";
            this.hydraulicPressurelessColorCtrl.Size = new System.Drawing.Size(140, 21);
            this.hydraulicPressurelessColorCtrl.TabIndex = 1;
            // 
            // electricTabPage
            // 
            this.electricTabPage.Controls.Add(this.electricUnderCurrentLabel);
            this.electricTabPage.Controls.Add(this.electricCurrentlessLabel);
            this.electricTabPage.Controls.Add(this.electricUnderCurrentColorCtrl);
            this.electricTabPage.Controls.Add(this.electricCurrentlessColorCtrl);
            this.electricTabPage.Controls.Add(this.electricColorByPotentialRadioButton);
            this.electricTabPage.Controls.Add(this.electricColorByCurrentRadioButton);
            this.electricTabPage.Location = new System.Drawing.Point(4, 22);
            this.electricTabPage.Name = "electricTabPage";
            this.electricTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.electricTabPage.Size = new System.Drawing.Size(369, 109);
            this.electricTabPage.TabIndex = 2;
            this.electricTabPage.Text = "~OptionElectricLine";
            this.electricTabPage.UseVisualStyleBackColor = true;
            // 
            // electricUnderCurrentLabel
            // 
            this.electricUnderCurrentLabel.AutoSize = true;
            this.electricUnderCurrentLabel.Location = new System.Drawing.Point(3, 41);
            this.electricUnderCurrentLabel.Name = "electricUnderCurrentLabel";
            this.electricUnderCurrentLabel.Size = new System.Drawing.Size(156, 13);
            this.electricUnderCurrentLabel.TabIndex = 17;
            this.electricUnderCurrentLabel.Text = "~ColorElectricLineUnderCurrent";
            // 
            // electricCurrentlessLabel
            // 
            this.electricCurrentlessLabel.AutoSize = true;
            this.electricCurrentlessLabel.Location = new System.Drawing.Point(3, 14);
            this.electricCurrentlessLabel.Name = "electricCurrentlessLabel";
            this.electricCurrentlessLabel.Size = new System.Drawing.Size(153, 13);
            this.electricCurrentlessLabel.TabIndex = 16;
            this.electricCurrentlessLabel.Text = "~ColorElectricLineIsCurrentless";
            // 
            // electricUnderCurrentColorCtrl
            // 
            this.electricUnderCurrentColorCtrl.color = System.Drawing.Color.Black;
            this.electricUnderCurrentColorCtrl.Location = new System.Drawing.Point(223, 33);
            this.electricUnderCurrentColorCtrl.Name = "electricUnderCurrentColorCtrl";
            this.electricUnderCurrentColorCtrl.Size = new System.Drawing.Size(140, 21);
            this.electricUnderCurrentColorCtrl.TabIndex = 14;
            // 
            // electricCurrentlessColorCtrl
            // 
            this.electricCurrentlessColorCtrl.color = System.Drawing.Color.Black;
            this.electricCurrentlessColorCtrl.Location = new System.Drawing.Point(223, 6);
            this.electricCurrentlessColorCtrl.Name = "electricCurrentlessColorCtrl";
            this.electricCurrentlessColorCtrl.Size = new System.Drawing.Size(140, 21);
            this.electricCurrentlessColorCtrl.TabIndex = 15;
            // 
            // electricColorByPotentialRadioButton
            // 
            this.electricColorByPotentialRadioButton.AutoSize = true;
            this.electricColorByPotentialRadioButton.Location = new System.Drawing.Point(6, 83);
            this.electricColorByPotentialRadioButton.Name = "electricColorByPotentialRadioButton";
            this.electricColorByPotentialRadioButton.Size = new System.Drawing.Size(227, 17);
            this.electricColorByPotentialRadioButton.TabIndex = 12;
            this.electricColorByPotentialRadioButton.TabStop = true;
            this.electricColorByPotentialRadioButton.Text = "~OptionElectricLineColorBasedOnPotential";
            this.electricColorByPotentialRadioButton.UseVisualStyleBackColor = true;
            // 
            // electricColorByCurrentRadioButton
            // 
            this.electricColorByCurrentRadioButton.AutoSize = true;
            this.electricColorByCurrentRadioButton.Location = new System.Drawing.Point(6, 60);
            this.electricColorByCurrentRadioButton.Name = "electricColorByCurrentRadioButton";
            this.electricColorByCurrentRadioButton.Size = new System.Drawing.Size(220, 17);
            this.electricColorByCurrentRadioButton.TabIndex = 11;
            this.electricColorByCurrentRadioButton.TabStop = true;
            this.electricColorByCurrentRadioButton.Text = "~OptionElectricLineColorBasedOnCurrent";
            this.electricColorByCurrentRadioButton.UseVisualStyleBackColor = true;
            // 
            // digitalTabPage
            // 
            this.digitalTabPage.Controls.Add(this.digitalHiLabel);
            this.digitalTabPage.Controls.Add(this.digitalLoLabel);
            this.digitalTabPage.Controls.Add(this.digitalHiColorCtrl);
            this.digitalTabPage.Controls.Add(this.digitalLoColorCtrl);
            this.digitalTabPage.Location = new System.Drawing.Point(4, 22);
            this.digitalTabPage.Name = "digitalTabPage";
            this.digitalTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.digitalTabPage.Size = new System.Drawing.Size(369, 109);
            this.digitalTabPage.TabIndex = 3;
            this.digitalTabPage.Text = "~OptionDigitalLine";
            this.digitalTabPage.UseVisualStyleBackColor = true;
            // 
            // digitalHiLabel
            // 
            this.digitalHiLabel.AutoSize = true;
            this.digitalHiLabel.Location = new System.Drawing.Point(3, 41);
            this.digitalHiLabel.Name = "digitalHiLabel";
            this.digitalHiLabel.Size = new System.Drawing.Size(97, 13);
            this.digitalHiLabel.TabIndex = 9;
            this.digitalHiLabel.Text = "~ColorDigitalLineHi";
            // 
            // digitalLoLabel
            // 
            this.digitalLoLabel.AutoSize = true;
            this.digitalLoLabel.Location = new System.Drawing.Point(3, 14);
            this.digitalLoLabel.Name = "digitalLoLabel";
            this.digitalLoLabel.Size = new System.Drawing.Size(99, 13);
            this.digitalLoLabel.TabIndex = 8;
            this.digitalLoLabel.Text = "~ColorDigitalLineLo";
            // 
            // digitalHiColorCtrl
            // 
            this.digitalHiColorCtrl.color = System.Drawing.Color.Black;
            this.digitalHiColorCtrl.Location = new System.Drawing.Point(223, 33);
            this.digitalHiColorCtrl.Name = "digitalHiColorCtrl";
            this.digitalHiColorCtrl.Size = new System.Drawing.Size(140, 21);
            this.digitalHiColorCtrl.TabIndex = 6;
            // 
            // digitalLoColorCtrl
            // 
            this.digitalLoColorCtrl.color = System.Drawing.Color.Black;
            this.digitalLoColorCtrl.Location = new System.Drawing.Point(223, 6);
            this.digitalLoColorCtrl.Name = "digitalLoColorCtrl";
            this.digitalLoColorCtrl.Size = new System.Drawing.Size(140, 21);
            this.digitalLoColorCtrl.TabIndex = 7;
            // 
            // slowMotionGroupBox
            // 
            this.slowMotionGroupBox.Controls.Add(this.slowMotionFactorTextBox);
            this.slowMotionGroupBox.Controls.Add(this.slowMotionPrefixLabel);
            this.slowMotionGroupBox.Controls.Add(this.syncWithRedrawCheckBox);
            this.slowMotionGroupBox.Location = new System.Drawing.Point(3, 3);
            this.slowMotionGroupBox.Name = "slowMotionGroupBox";
            this.slowMotionGroupBox.Size = new System.Drawing.Size(389, 46);
            this.slowMotionGroupBox.TabIndex = 8;
            this.slowMotionGroupBox.TabStop = false;
            this.slowMotionGroupBox.Text = "~LabelSimulationSlowMotionFactor";
            // 
            // slowMotionFactorTextBox
            // 
            this.slowMotionFactorTextBox.Location = new System.Drawing.Point(30, 19);
            this.slowMotionFactorTextBox.Name = "slowMotionFactorTextBox";
            this.slowMotionFactorTextBox.Size = new System.Drawing.Size(57, 20);
            this.slowMotionFactorTextBox.TabIndex = 1;
            // 
            // slowMotionPrefixLabel
            // 
            this.slowMotionPrefixLabel.AutoSize = true;
            this.slowMotionPrefixLabel.Location = new System.Drawing.Point(5, 22);
            this.slowMotionPrefixLabel.Name = "slowMotionPrefixLabel";
            this.slowMotionPrefixLabel.Size = new System.Drawing.Size(19, 13);
            this.slowMotionPrefixLabel.TabIndex = 0;
            this.slowMotionPrefixLabel.Text = "1 :";
            // 
            // syncWithRedrawCheckBox
            // 
            this.syncWithRedrawCheckBox.AutoSize = true;
            this.syncWithRedrawCheckBox.Location = new System.Drawing.Point(200, 18);
            this.syncWithRedrawCheckBox.Name = "syncWithRedrawCheckBox";
            this.syncWithRedrawCheckBox.Size = new System.Drawing.Size(198, 17);
            this.syncWithRedrawCheckBox.TabIndex = 8;
            this.syncWithRedrawCheckBox.Text = "~SyncSimulationWithScreenRedraw";
            this.syncWithRedrawCheckBox.UseVisualStyleBackColor = true;
            // 
            // outputIntervalGroupBox
            // 
            this.outputIntervalGroupBox.Controls.Add(this.secondsLabel);
            this.outputIntervalGroupBox.Controls.Add(this.outputIntervalTextBox);
            this.outputIntervalGroupBox.Controls.Add(this.detectOutputIntervalCheckBox);
            this.outputIntervalGroupBox.Location = new System.Drawing.Point(3, 243);
            this.outputIntervalGroupBox.Name = "outputIntervalGroupBox";
            this.outputIntervalGroupBox.Size = new System.Drawing.Size(389, 46);
            this.outputIntervalGroupBox.TabIndex = 7;
            this.outputIntervalGroupBox.TabStop = false;
            this.outputIntervalGroupBox.Text = "~LabelOutputIntervalResolution";
            this.outputIntervalGroupBox.Visible = false;
            // 
            // secondsLabel
            // 
            this.secondsLabel.AutoSize = true;
            this.secondsLabel.Enabled = false;
            this.secondsLabel.Location = new System.Drawing.Point(112, 22);
            this.secondsLabel.Name = "secondsLabel";
            this.secondsLabel.Size = new System.Drawing.Size(82, 13);
            this.secondsLabel.TabIndex = 1;
            this.secondsLabel.Text = "~LabelSeconds";
            // 
            // outputIntervalTextBox
            // 
            this.outputIntervalTextBox.Enabled = false;
            this.outputIntervalTextBox.Location = new System.Drawing.Point(6, 20);
            this.outputIntervalTextBox.Name = "outputIntervalTextBox";
            this.outputIntervalTextBox.Size = new System.Drawing.Size(100, 20);
            this.outputIntervalTextBox.TabIndex = 0;
            // 
            // detectOutputIntervalCheckBox
            // 
            this.detectOutputIntervalCheckBox.AutoSize = true;
            this.detectOutputIntervalCheckBox.Location = new System.Drawing.Point(200, 21);
            this.detectOutputIntervalCheckBox.Name = "detectOutputIntervalCheckBox";
            this.detectOutputIntervalCheckBox.Size = new System.Drawing.Size(197, 17);
            this.detectOutputIntervalCheckBox.TabIndex = 2;
            this.detectOutputIntervalCheckBox.Text = "~DetectSimulationStepAutomatically";
            this.detectOutputIntervalCheckBox.UseVisualStyleBackColor = true;
            // 
            // resetButton
            // 
            this.resetButton.Location = new System.Drawing.Point(398, 260);
            this.resetButton.Name = "resetButton";
            this.resetButton.Size = new System.Drawing.Size(96, 23);
            this.resetButton.TabIndex = 9;
            this.resetButton.Text = "~ButtonReset";
            this.resetButton.UseVisualStyleBackColor = true;
            // 
            // idealFluidicLinesCheckBox
            // 
            this.idealFluidicLinesCheckBox.AutoSize = true;
            this.idealFluidicLinesCheckBox.Location = new System.Drawing.Point(13, 220);
            this.idealFluidicLinesCheckBox.Name = "idealFluidicLinesCheckBox";
            this.idealFluidicLinesCheckBox.Size = new System.Drawing.Size(179, 17);
            this.idealFluidicLinesCheckBox.TabIndex = 10;
            this.idealFluidicLinesCheckBox.Text = "~OptionTreatFluidicLinesAsIdeal";
            this.idealFluidicLinesCheckBox.UseVisualStyleBackColor = true;
            // 
            // ColorAndSimulationConfigCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.idealFluidicLinesCheckBox);
            this.Controls.Add(this.resetButton);
            this.Controls.Add(this.slowMotionGroupBox);
            this.Controls.Add(this.outputIntervalGroupBox);
            this.Controls.Add(this.groupBox1);
            this.Name = "ColorAndSimulationConfigCtrl";
            this.Size = new System.Drawing.Size(497, 296);
            this.groupBox1.ResumeLayout(false);
            this.lineColorsTabControl.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.electricTabPage.ResumeLayout(false);
            this.electricTabPage.PerformLayout();
            this.digitalTabPage.ResumeLayout(false);
            this.digitalTabPage.PerformLayout();
            this.slowMotionGroupBox.ResumeLayout(false);
            this.slowMotionGroupBox.PerformLayout();
            this.outputIntervalGroupBox.ResumeLayout(false);
            this.outputIntervalGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
