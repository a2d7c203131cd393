/*
 * Shows a modal dialog that collects settings for drawing a conduction line, or for defining a
 * connector or an electrical potential. The caller passes current values to the constructor, which
 * also sets the title and which type options show for the chosen mode. Dialog_Load copies the
 * public fields into the controls, and ButtonOK_Click copies the controls back into the same
 * fields for the caller to read once the dialog closes. The count, spacing, unit and end-point
 * settings are only loaded and saved in line mode.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using GalriVia;
using static GalriVia.FTComponent;
namespace EvviVan
{
	public partial class ConnectorDialog : Form
	{
		/// <summary>
		/// Public fields carry values in through the constructor and back out through
		/// ButtonOK_Click; with Cancel they keep the values the caller passed.
		/// </summary>
		public bool defineMultiple = false;
		public FTUnitLength unit;
		public double distance;
		public bool startShowObjectId = false;
		public bool startCrossReference = false;
		public bool endShowObjectId = false;
		public bool endCrossReference = false;
		/// <summary>
		/// Set once in the constructor: isLine picks line mode over connector mode, and isPotential
		/// only changes the title and help topic when isLine is false.
		/// </summary>
		private bool isLine = false;
		private bool isPotential = false;
		private IContainer components = null;
		public Button ButtonHelp;
		public Button ButtonCancel;
		public Button ButtonOK;
		private RadioButton radioButtonPneumatic;
		private GroupBox groupBox1;
		private RadioButton radioButtonElectric;
		private CheckBox checkBoxMultiple;
		private RadioButton radioButtonElectricLabel;
		private Label labelLineDistance;
		private ComboBox comboBoxUnit;
		private TextBox textBoxDistance;
		private Label labelNumberOfLines;
		private NumericUpDown numericUpDownLines;
		private GroupBox groupBoxLines;
		private Label labelEscHint;
		private PointStylePicker startPointStyleControl;
		private GroupBox groupBoxStartPoint;
		private PointStylePicker endPointStyleControl;
		private CheckBox checkBoxEndCrossReference;
		private CheckBox checkBoxEndShowObjectId;
		private CheckBox checkBoxStartCrossReference;
		private CheckBox checkBoxStartShowObjectId;
		private GroupBox groupBoxEndPoint;
		private RadioButton radioButtonHydraulic;
		private RadioButton radioButtonGRAFCET;
		private RadioButton radioButtonDigital;
		/// <summary>
		/// Invariant en-US format, so '.' is the decimal separator when the distance text is
		/// parsed.
		/// </summary>
		public static NumberFormatInfo numberFormat = new CultureInfo("en-US", false).NumberFormat;
		public FTObject.MediumType connectionType = FTObject.MediumType.Pneumatic;
		public int lineCount = 1;
		public FTComponent.ComponentGraphics.ConnectorStyle startPointStyle = FTComponent.ComponentGraphics.ConnectorStyle.Undefined;
		public FTComponent.ComponentGraphics.ConnectorStyle endPointStyle = FTComponent.ComponentGraphics.ConnectorStyle.Undefined;
		/// <summary>
		/// The mode-specific texts are set before SharedResources.TranslateControls runs, so that
		/// call works on them rather than on the designer texts.
		/// </summary>
		public ConnectorDialog(FTObject.MediumType type, bool set_multi, bool line, bool potential, int count, FTUnitLength u, double dist, FTComponent.ComponentGraphics.ConnectorStyle startStyle, FTComponent.ComponentGraphics.ConnectorStyle endStyle, bool startShowId, bool endShowId, bool startCrossRef, bool endCrossRef)
		{
			this.InitializeComponent();
			this.isLine = line;
			this.isPotential = potential;
			// Line mode hides the Digital, GRAFCET and electric-label options, leaving Pneumatic,
			// Hydraulic and Electric.
			if (this.isLine)
			{
				this.Text = "~MenuItemDrawConductionLine";
				this.groupBox1.Text = "~LabelConnectionLineType";
				this.radioButtonElectric.Text = "~OptionElectricLine";
				this.radioButtonPneumatic.Text = "~OptionPneumaticLine";
				this.radioButtonHydraulic.Text = "~OptionHydraulicLine";
				this.radioButtonDigital.Text = "~OptionDigitalLine";
				this.radioButtonGRAFCET.Text = "~OptionGRAFCETLine";
				this.radioButtonHydraulic.Visible = true;
				this.radioButtonDigital.Visible = false;
				this.radioButtonGRAFCET.Visible = false;
				this.radioButtonElectricLabel.Visible = false;
				this.checkBoxMultiple.Text = "~OptionDefineMultipleLines";
			}
			else
			{
				this.groupBoxLines.Visible = false;
				this.radioButtonHydraulic.Visible = true;
				this.radioButtonDigital.Visible = false;
				this.radioButtonGRAFCET.Visible = false;
				if (potential)
				{
					this.Text = "~MenuItemDefineElectricalPotential";
					this.radioButtonElectricLabel.Visible = false;
				}
			}
			SharedResources.TranslateControls(this);
			SharedResources.ReplaceHelpButton(this, this.ButtonHelp, new CancelEventHandler(this.Dialog_HelpButtonClicked));
			// TrimEnd drops every trailing period, so a title of "Define connector..." becomes
			// "Define connector".
			this.Text = this.Text.TrimEnd(".".ToCharArray());
			this.connectionType = type;
			this.defineMultiple = set_multi;
			this.lineCount = count;
			this.unit = u;
			this.distance = dist;
			this.startPointStyle = startStyle;
			this.endPointStyle = endStyle;
			this.startShowObjectId = startShowId;
			this.startCrossReference = startCrossRef;
			this.endShowObjectId = endShowId;
			this.endCrossReference = endCrossRef;
		}
		private void Dialog_Load(object sender, EventArgs e)
		{
			// _e1d4_ only selects the label option while that button is visible; any type with no
			// matching visible choice, or an unlisted type, falls through to Pneumatic.
			if (this.connectionType == FTObject.MediumType.Electric)
			{
				this.radioButtonElectric.Checked = true;
			}
			else
			{
				if (this.radioButtonElectricLabel.Visible && this.connectionType == FTObject.MediumType._e1d4_)
				{
					this.radioButtonElectricLabel.Checked = true;
				}
				else
				{
					if (this.connectionType == FTObject.MediumType.Hydraulic)
					{
						this.radioButtonHydraulic.Checked = true;
					}
					else
					{
						if (this.connectionType == FTObject.MediumType.Digital)
						{
							this.radioButtonDigital.Checked = true;
						}
						else
						{
							if (this.connectionType == FTObject.MediumType.Grafcet)
							{
								this.radioButtonGRAFCET.Checked = true;
							}
							else
							{
								this.radioButtonPneumatic.Checked = true;
							}
						}
					}
				}
			}
			this.checkBoxMultiple.Checked = this.defineMultiple;
			this.labelEscHint.Visible = this.checkBoxMultiple.Checked;
			// Connector mode shrinks the form. Width becomes groupBox1's width plus its left
			// margin on both sides plus the window frame (453 + 2 × 12 = 477 client pixels).
			// Height loses the lines group (74) and start-point group (112). It then returns
			// before the line-only controls are filled.
			if (!this.isLine)
			{
				this.Width = this.groupBox1.Width + 2 * this.groupBox1.Left + this.Width - base.ClientRectangle.Width;
				this.Height -= this.groupBoxLines.Height;
				this.Height -= this.groupBoxStartPoint.Height;
				this.groupBoxStartPoint.Visible = false;
				this.groupBoxEndPoint.Visible = false;
				return;
			}
			// If one assignment throws, the empty catch skips every later one. For example, a
			// lineCount of 0 is outside the 1 to 16 range, so setting Value throws and distance,
			// unit and styles keep their designer defaults.
			try
			{
				this.numericUpDownLines.Value = (decimal)this.lineCount;
				// Rounded to two places, so 3.14159 shows as "3.14". string.Format uses the
				// current culture, which may write a comma, and ButtonOK_Click accepts that.
				this.textBoxDistance.Text = string.Format("{0:G}", Math.Round(this.distance, 2));
				// The indexes follow the unit list order mm, cm, in, M. Any other unit leaves no
				// selection, and ButtonOK_Click then keeps the unit as passed.
				if (this.unit == FTUnitLength.Unit_mm)
				{
					this.comboBoxUnit.SelectedIndex = 0;
				}
				else
				{
					if (this.unit == FTUnitLength.Unit_cm)
					{
						this.comboBoxUnit.SelectedIndex = 1;
					}
					else
					{
						if (this.unit == FTUnitLength.Unit_in)
						{
							this.comboBoxUnit.SelectedIndex = 2;
						}
						else
						{
							if (this.unit == FTUnitLength.Unit_Modul)
							{
								this.comboBoxUnit.SelectedIndex = 3;
							}
						}
					}
				}
				this.startPointStyleControl.style = this.startPointStyle;
				this.endPointStyleControl.style = this.endPointStyle;
				this.checkBoxStartShowObjectId.Checked = this.startShowObjectId;
				this.checkBoxStartCrossReference.Checked = this.startCrossReference;
				this.checkBoxEndShowObjectId.Checked = this.endShowObjectId;
				this.checkBoxEndCrossReference.Checked = this.endCrossReference;
			}
			catch
			{
			}
		}
		/// <summary>
		/// Checks the radio buttons in order and takes the first that is checked; if none is,
		/// connectionType keeps its earlier value.
		/// </summary>
		private void ButtonOK_Click(object sender, EventArgs e)
		{
			if (this.radioButtonPneumatic.Checked)
			{
				this.connectionType = FTObject.MediumType.Pneumatic;
			}
			else
			{
				if (this.radioButtonHydraulic.Checked)
				{
					this.connectionType = FTObject.MediumType.Hydraulic;
				}
				else
				{
					if (this.radioButtonElectric.Checked)
					{
						this.connectionType = FTObject.MediumType.Electric;
					}
					else
					{
						if (this.radioButtonElectricLabel.Checked)
						{
							this.connectionType = FTObject.MediumType._e1d4_;
						}
						else
						{
							if (this.radioButtonDigital.Checked)
							{
								this.connectionType = FTObject.MediumType.Digital;
							}
							else
							{
								if (this.radioButtonGRAFCET.Checked)
								{
									this.connectionType = FTObject.MediumType.Grafcet;
								}
							}
						}
					}
				}
			}
			this.defineMultiple = this.checkBoxMultiple.Checked;
			if (this.isLine)
			{
				this.lineCount = (int)this.numericUpDownLines.Value;
				try
				{
					// Commas become periods before parsing, so "2,5" reads as 2.5. Text that won't
					// parse leaves distance unchanged.
					this.distance = double.Parse(this.textBoxDistance.Text.Replace(',', '.'), numberFormat);
				}
				catch
				{
				}
				if (this.comboBoxUnit.SelectedIndex == 0)
				{
					this.unit = FTUnitLength.Unit_mm;
				}
				else
				{
					if (this.comboBoxUnit.SelectedIndex == 1)
					{
						this.unit = FTUnitLength.Unit_cm;
					}
					else
					{
						if (this.comboBoxUnit.SelectedIndex == 2)
						{
							this.unit = FTUnitLength.Unit_in;
						}
						else
						{
							if (this.comboBoxUnit.SelectedIndex == 3)
							{
								this.unit = FTUnitLength.Unit_Modul;
							}
						}
					}
				}
				this.startPointStyle = this.startPointStyleControl.style;
				this.endPointStyle = this.endPointStyleControl.style;
				this.startShowObjectId = this.checkBoxStartShowObjectId.Checked;
				this.startCrossReference = this.checkBoxStartCrossReference.Checked;
				this.endShowObjectId = this.checkBoxEndShowObjectId.Checked;
				this.endCrossReference = this.checkBoxEndCrossReference.Checked;
			}
		}
		/// <summary>
		/// Keeps the ESC hint visible only while multiple definition is checked.
		/// </summary>
		private void checkBoxMultiple_CheckedChanged(object sender, EventArgs e)
		{
			this.labelEscHint.Visible = this.checkBoxMultiple.Checked;
		}
		/// <summary>
		/// Line mode takes precedence over potential mode when choosing the help topic.
		/// </summary>
		private void buttonHelp_Click(object sender, EventArgs e)
		{
			if (this.isLine)
			{
				SharedResources.OpenHelp(this, "dlg-draw-conduction-line");
				return;
			}
			if (this.isPotential)
			{
				SharedResources.OpenHelp(this, "dlg-define-potential");
				return;
			}
			SharedResources.OpenHelp(this, "dlg-define-connector");
		}
		/// <summary>
		/// Handles the help request routed in by SharedResources.ReplaceHelpButton. Cancel is set
		/// to suppress the default handling, and the same topic as the Help button opens.
		/// </summary>
		private void Dialog_HelpButtonClicked(object sender, CancelEventArgs e)
		{
			e.Cancel = true;
			this.buttonHelp_Click(sender, new EventArgs());
		}
		private void radioButtonElectric_CheckedChanged(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// Disposes the designer component container when called from Dispose, then lets Form
		/// release its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Lays out the form. The lines group (height 74) and start-point group (height 112) sit in
		/// the bands Dialog_Load removes in connector mode. The line count is bounded 1 to 16, and
		/// OK and Cancel carry DialogResult values, so either button closes the dialog.
		/// </summary>
		private void InitializeComponent()
		{
			this.ButtonHelp = new Button();
			this.ButtonCancel = new Button();
			this.ButtonOK = new Button();
			this.radioButtonPneumatic = new RadioButton();
			this.groupBox1 = new GroupBox();
			this.radioButtonHydraulic = new RadioButton();
			this.radioButtonElectricLabel = new RadioButton();
			this.radioButtonElectric = new RadioButton();
			this.checkBoxMultiple = new CheckBox();
			this.labelLineDistance = new Label();
			this.comboBoxUnit = new ComboBox();
			this.textBoxDistance = new TextBox();
			this.labelNumberOfLines = new Label();
			this.numericUpDownLines = new NumericUpDown();
			this.groupBoxLines = new GroupBox();
			this.labelEscHint = new Label();
			this.groupBoxStartPoint = new GroupBox();
			this.checkBoxStartShowObjectId = new CheckBox();
			this.startPointStyleControl = new PointStylePicker();
			this.checkBoxStartCrossReference = new CheckBox();
			this.checkBoxEndCrossReference = new CheckBox();
			this.checkBoxEndShowObjectId = new CheckBox();
			this.groupBoxEndPoint = new GroupBox();
			this.endPointStyleControl = new PointStylePicker();
			this.radioButtonDigital = new RadioButton();
			this.radioButtonGRAFCET = new RadioButton();
			this.groupBox1.SuspendLayout();
			((ISupportInitialize)this.numericUpDownLines).BeginInit();
			this.groupBoxLines.SuspendLayout();
			this.groupBoxStartPoint.SuspendLayout();
			this.groupBoxEndPoint.SuspendLayout();
			base.SuspendLayout();
			this.ButtonHelp.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.ButtonHelp.Location = new System.Drawing.Point(390, 427);
			this.ButtonHelp.Name = "ButtonHelp";
			this.ButtonHelp.Size = new System.Drawing.Size(75, 23);
			this.ButtonHelp.TabIndex = 4;
			this.ButtonHelp.Text = "~ButtonHelp";
			this.ButtonHelp.UseVisualStyleBackColor = true;
			this.ButtonHelp.Click += new EventHandler(this.buttonHelp_Click);
			this.ButtonCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.ButtonCancel.DialogResult = DialogResult.Cancel;
			this.ButtonCancel.Location = new System.Drawing.Point(309, 427);
			this.ButtonCancel.Name = "ButtonCancel";
			this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
			this.ButtonCancel.TabIndex = 3;
			this.ButtonCancel.Text = "~ButtonCancel";
			this.ButtonCancel.UseVisualStyleBackColor = true;
			this.ButtonOK.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.ButtonOK.DialogResult = DialogResult.OK;
			this.ButtonOK.Location = new System.Drawing.Point(228, 427);
			this.ButtonOK.Name = "ButtonOK";
			this.ButtonOK.Size = new System.Drawing.Size(75, 23);
			this.ButtonOK.TabIndex = 2;
			this.ButtonOK.Text = "~ButtonOK";
			this.ButtonOK.UseVisualStyleBackColor = true;
			this.ButtonOK.Click += new EventHandler(this.ButtonOK_Click);
			this.radioButtonPneumatic.AutoSize = true;
			this.radioButtonPneumatic.Location = new System.Drawing.Point(6, 19);
			this.radioButtonPneumatic.Name = "radioButtonPneumatic";
			this.radioButtonPneumatic.Size = new System.Drawing.Size(162, 17);
			this.radioButtonPneumatic.TabIndex = 0;
			this.radioButtonPneumatic.TabStop = true;
			this.radioButtonPneumatic.Text = "~OptionPneumaticConnector";
			this.radioButtonPneumatic.UseVisualStyleBackColor = true;
			this.groupBox1.Controls.Add(this.radioButtonGRAFCET);
			this.groupBox1.Controls.Add(this.radioButtonDigital);
			this.groupBox1.Controls.Add(this.radioButtonHydraulic);
			this.groupBox1.Controls.Add(this.radioButtonElectricLabel);
			this.groupBox1.Controls.Add(this.radioButtonElectric);
			this.groupBox1.Controls.Add(this.radioButtonPneumatic);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(453, 113);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "~LabelConnectorType";
			this.radioButtonHydraulic.AutoSize = true;
			this.radioButtonHydraulic.Location = new System.Drawing.Point(6, 42);
			this.radioButtonHydraulic.Name = "radioButtonHydraulic";
			this.radioButtonHydraulic.Size = new System.Drawing.Size(156, 17);
			this.radioButtonHydraulic.TabIndex = 1;
			this.radioButtonHydraulic.TabStop = true;
			this.radioButtonHydraulic.Text = "~OptionHydraulicConnector";
			this.radioButtonHydraulic.UseVisualStyleBackColor = true;
			this.radioButtonElectricLabel.AutoSize = true;
			this.radioButtonElectricLabel.Location = new System.Drawing.Point(6, 88);
			this.radioButtonElectricLabel.Name = "radioButtonElectricLabel";
			this.radioButtonElectricLabel.Size = new System.Drawing.Size(124, 17);
			this.radioButtonElectricLabel.TabIndex = 3;
			this.radioButtonElectricLabel.TabStop = true;
			this.radioButtonElectricLabel.Text = "~OptionElectricLabel";
			this.radioButtonElectricLabel.UseVisualStyleBackColor = true;
			this.radioButtonElectric.AutoSize = true;
			this.radioButtonElectric.Location = new System.Drawing.Point(6, 65);
			this.radioButtonElectric.Name = "radioButtonElectric";
			this.radioButtonElectric.Size = new System.Drawing.Size(147, 17);
			this.radioButtonElectric.TabIndex = 2;
			this.radioButtonElectric.TabStop = true;
			this.radioButtonElectric.Text = "~OptionElectricConnector";
			this.radioButtonElectric.UseVisualStyleBackColor = true;
			this.radioButtonElectric.CheckedChanged += new EventHandler(this.radioButtonElectric_CheckedChanged);
			this.checkBoxMultiple.AutoSize = true;
			this.checkBoxMultiple.Location = new System.Drawing.Point(18, 131);
			this.checkBoxMultiple.Name = "checkBoxMultiple";
			this.checkBoxMultiple.Size = new System.Drawing.Size(185, 17);
			this.checkBoxMultiple.TabIndex = 0;
			this.checkBoxMultiple.Text = "~OptionDefineMultipleConnectors";
			this.checkBoxMultiple.UseVisualStyleBackColor = true;
			this.checkBoxMultiple.CheckedChanged += new EventHandler(this.checkBoxMultiple_CheckedChanged);
			this.labelLineDistance.AutoSize = true;
			this.labelLineDistance.Location = new System.Drawing.Point(6, 47);
			this.labelLineDistance.Name = "labelLineDistance";
			this.labelLineDistance.Size = new System.Drawing.Size(102, 13);
			this.labelLineDistance.TabIndex = 3;
			this.labelLineDistance.Text = "~LabelLineDistance";
			this.comboBoxUnit.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxUnit.FormattingEnabled = true;
			this.comboBoxUnit.Items.AddRange(new object[]
			{
				"mm",
				"cm",
				"in",
				"M"
			});
			this.comboBoxUnit.Location = new System.Drawing.Point(183, 44);
			this.comboBoxUnit.Name = "comboBoxUnit";
			this.comboBoxUnit.Size = new System.Drawing.Size(108, 21);
			this.comboBoxUnit.TabIndex = 5;
			this.textBoxDistance.Location = new System.Drawing.Point(119, 44);
			this.textBoxDistance.Name = "textBoxDistance";
			this.textBoxDistance.Size = new System.Drawing.Size(58, 20);
			this.textBoxDistance.TabIndex = 4;
			this.labelNumberOfLines.AutoSize = true;
			this.labelNumberOfLines.Location = new System.Drawing.Point(6, 20);
			this.labelNumberOfLines.Name = "labelNumberOfLines";
			this.labelNumberOfLines.Size = new System.Drawing.Size(113, 13);
			this.labelNumberOfLines.TabIndex = 1;
			this.labelNumberOfLines.Text = "~LabelNumberOfLines";
			this.numericUpDownLines.Location = new System.Drawing.Point(183, 18);
			this.numericUpDownLines.Maximum = new decimal(new int[]
			{
				16,
				0,
				0,
				0
			});
			this.numericUpDownLines.Minimum = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			this.numericUpDownLines.Name = "numericUpDownLines";
			this.numericUpDownLines.Size = new System.Drawing.Size(51, 20);
			this.numericUpDownLines.TabIndex = 2;
			this.numericUpDownLines.Value = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			this.groupBoxLines.Controls.Add(this.numericUpDownLines);
			this.groupBoxLines.Controls.Add(this.labelNumberOfLines);
			this.groupBoxLines.Controls.Add(this.comboBoxUnit);
			this.groupBoxLines.Controls.Add(this.textBoxDistance);
			this.groupBoxLines.Controls.Add(this.labelLineDistance);
			this.groupBoxLines.Location = new System.Drawing.Point(12, 179);
			this.groupBoxLines.Name = "groupBoxLines";
			this.groupBoxLines.Size = new System.Drawing.Size(297, 74);
			this.groupBoxLines.TabIndex = 1;
			this.groupBoxLines.TabStop = false;
			this.labelEscHint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.labelEscHint.Location = new System.Drawing.Point(15, 151);
			this.labelEscHint.Name = "labelEscHint";
			this.labelEscHint.Size = new System.Drawing.Size(450, 25);
			this.labelEscHint.TabIndex = 5;
			this.labelEscHint.Text = "~FinishOperationWithESCKey";
			this.labelEscHint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.groupBoxStartPoint.Controls.Add(this.checkBoxStartShowObjectId);
			this.groupBoxStartPoint.Controls.Add(this.startPointStyleControl);
			this.groupBoxStartPoint.Location = new System.Drawing.Point(12, 259);
			this.groupBoxStartPoint.Name = "groupBoxStartPoint";
			this.groupBoxStartPoint.Size = new System.Drawing.Size(224, 112);
			this.groupBoxStartPoint.TabIndex = 7;
			this.groupBoxStartPoint.TabStop = false;
			this.groupBoxStartPoint.Text = "~StartPointAppearance";
			this.checkBoxStartShowObjectId.AutoSize = true;
			this.checkBoxStartShowObjectId.Location = new System.Drawing.Point(6, 84);
			this.checkBoxStartShowObjectId.Name = "checkBoxStartShowObjectId";
			this.checkBoxStartShowObjectId.Size = new System.Drawing.Size(140, 17);
			this.checkBoxStartShowObjectId.TabIndex = 1;
			this.checkBoxStartShowObjectId.Text = "~OptionDisplayObjectID";
			this.checkBoxStartShowObjectId.UseVisualStyleBackColor = true;
			this.startPointStyleControl.Location = new System.Drawing.Point(6, 23);
			this.startPointStyleControl.Name = "startPointStyleControl";
			this.startPointStyleControl.Size = new System.Drawing.Size(72, 55);
			this.startPointStyleControl.style = FTComponent.ComponentGraphics.ConnectorStyle.None;
			this.startPointStyleControl.TabIndex = 0;
			this.startPointStyleControl._f1f42_ = false;
			this.checkBoxStartCrossReference.AutoSize = true;
			this.checkBoxStartCrossReference.Location = new System.Drawing.Point(18, 377);
			this.checkBoxStartCrossReference.Name = "checkBoxStartCrossReference";
			this.checkBoxStartCrossReference.Size = new System.Drawing.Size(171, 17);
			this.checkBoxStartCrossReference.TabIndex = 2;
			this.checkBoxStartCrossReference.Text = "~OptionCreateCrossReference";
			this.checkBoxStartCrossReference.UseVisualStyleBackColor = true;
			this.checkBoxStartCrossReference.Visible = false;
			this.checkBoxEndCrossReference.AutoSize = true;
			this.checkBoxEndCrossReference.Location = new System.Drawing.Point(259, 377);
			this.checkBoxEndCrossReference.Name = "checkBoxEndCrossReference";
			this.checkBoxEndCrossReference.Size = new System.Drawing.Size(171, 17);
			this.checkBoxEndCrossReference.TabIndex = 5;
			this.checkBoxEndCrossReference.Text = "~OptionCreateCrossReference";
			this.checkBoxEndCrossReference.UseVisualStyleBackColor = true;
			this.checkBoxEndCrossReference.Visible = false;
			this.checkBoxEndShowObjectId.AutoSize = true;
			this.checkBoxEndShowObjectId.Location = new System.Drawing.Point(17, 84);
			this.checkBoxEndShowObjectId.Name = "checkBoxEndShowObjectId";
			this.checkBoxEndShowObjectId.Size = new System.Drawing.Size(140, 17);
			this.checkBoxEndShowObjectId.TabIndex = 4;
			this.checkBoxEndShowObjectId.Text = "~OptionDisplayObjectID";
			this.checkBoxEndShowObjectId.UseVisualStyleBackColor = true;
			this.groupBoxEndPoint.Controls.Add(this.endPointStyleControl);
			this.groupBoxEndPoint.Controls.Add(this.checkBoxEndShowObjectId);
			this.groupBoxEndPoint.Location = new System.Drawing.Point(242, 259);
			this.groupBoxEndPoint.Name = "groupBoxEndPoint";
			this.groupBoxEndPoint.Size = new System.Drawing.Size(224, 112);
			this.groupBoxEndPoint.TabIndex = 8;
			this.groupBoxEndPoint.TabStop = false;
			this.groupBoxEndPoint.Text = "~EndPointAppearance";
			this.endPointStyleControl.Location = new System.Drawing.Point(17, 23);
			this.endPointStyleControl.Name = "endPointStyleControl";
			this.endPointStyleControl.Size = new System.Drawing.Size(72, 55);
			this.endPointStyleControl.style = FTComponent.ComponentGraphics.ConnectorStyle.None;
			this.endPointStyleControl.TabIndex = 3;
			this.endPointStyleControl._f1f42_ = false;
			this.radioButtonDigital.AutoSize = true;
			this.radioButtonDigital.Location = new System.Drawing.Point(247, 19);
			this.radioButtonDigital.Name = "radioButtonDigital";
			this.radioButtonDigital.Size = new System.Drawing.Size(141, 17);
			this.radioButtonDigital.TabIndex = 4;
			this.radioButtonDigital.TabStop = true;
			this.radioButtonDigital.Text = "~OptionDigitalConnector";
			this.radioButtonDigital.UseVisualStyleBackColor = true;
			this.radioButtonGRAFCET.AutoSize = true;
			this.radioButtonGRAFCET.Location = new System.Drawing.Point(247, 42);
			this.radioButtonGRAFCET.Name = "radioButtonGRAFCET";
			this.radioButtonGRAFCET.Size = new System.Drawing.Size(162, 17);
			this.radioButtonGRAFCET.TabIndex = 5;
			this.radioButtonGRAFCET.TabStop = true;
			this.radioButtonGRAFCET.Text = "~OptionGrafcetConnector";
			this.radioButtonGRAFCET.UseVisualStyleBackColor = true;
			base.AcceptButton = this.ButtonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			base.CancelButton = this.ButtonCancel;
			base.ClientSize = new System.Drawing.Size(477, 462);
			base.Controls.Add(this.checkBoxStartCrossReference);
			base.Controls.Add(this.checkBoxEndCrossReference);
			base.Controls.Add(this.groupBoxEndPoint);
			base.Controls.Add(this.groupBoxStartPoint);
			base.Controls.Add(this.labelEscHint);
			base.Controls.Add(this.checkBoxMultiple);
			base.Controls.Add(this.groupBox1);
			base.Controls.Add(this.ButtonHelp);
			base.Controls.Add(this.ButtonCancel);
			base.Controls.Add(this.ButtonOK);
			base.Controls.Add(this.groupBoxLines);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "ConnectorDialog";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "~MenuItemDrawDefineConnector";
			base.Load += new EventHandler(this.Dialog_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((ISupportInitialize)this.numericUpDownLines).EndInit();
			this.groupBoxLines.ResumeLayout(false);
			this.groupBoxLines.PerformLayout();
			this.groupBoxStartPoint.ResumeLayout(false);
			this.groupBoxStartPoint.PerformLayout();
			this.groupBoxEndPoint.ResumeLayout(false);
			this.groupBoxEndPoint.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
