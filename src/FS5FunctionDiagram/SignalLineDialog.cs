/*
 * Shows a signal line's description, arrow, line style and colour options in a modal dialog and
 * hands them back through its properties. The constructor seeds the controls through those
 * properties, then translates the "~" texts and stores the help callback. The two description
 * check boxes keep each other consistent through their CheckedChanged handlers. LineStyle converts
 * between the DashStyle the caller uses and the GalriVia.LineStyle held by the line style control,
 * and LineStyleComboBox is an owner-drawn combo that previews dash styles.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


using GalriVia;


namespace FS5FunctionDiagram
{
	/// <summary>
	/// Modal dialog for one signal line's options. The caller reads the properties back after OK.
	/// </summary>
	public class SignalLineDialog : Form
	{
		/// <summary>
		/// Help callback from the constructor; while it is null the help button does nothing.
		/// </summary>
		private OpenHelp invokeHelpDelegate = null;

		private Dictionary<Control, String> controlOriginalTextDic = new Dictionary<Control, string>();

		private Color lineColor;

		private Button buttonOK;
		private Button buttonCancel;
		private Button buttonHelp;
		private CheckBox checkBoxDescription;
		private CheckBox checkBoxStartArrow;
		private CheckBox checkBoxEndArrow;
		private Label labelLineStyle;
		private Label labelColor;
		private Panel panelColor;
		private Button buttonColor;
		private TableLayoutPanel tableLayoutPanelOptions;
		private ToolTip toolTip;
		private LineCtrls.LineStyleControl lineStyleControl;
		private TableLayoutPanel tableLayoutPanelButtons;
		private CheckBox checkBoxAdditionalDescription;

        public Boolean StartArrow
        {
            get { return checkBoxStartArrow.Checked;}
            set { checkBoxStartArrow.Checked = value; }
        }

        public Boolean EndArrow
        {
            get { return checkBoxEndArrow.Checked;}
            set { checkBoxEndArrow.Checked = value; }
        }

        public bool ShowDescription
		{
			get { return checkBoxDescription.Checked; }
			set { checkBoxDescription.Checked = value; }
		}

		/// <summary>
		/// Setting this to true also checks the description through the change handler, so this
		/// setter can change both boxes.
		/// </summary>
		public bool ShowAdditionalDescription
		{
            get { return checkBoxAdditionalDescription.Checked; }
            set { checkBoxAdditionalDescription.Checked = value; }
		}

		
        /// <summary>
        /// lineColor is the stored value. panelColor only previews it, so the getter never reads
        /// the panel.
        /// </summary>
        public Color LineColor
		{
			get { return lineColor; }
			set { 
				lineColor = value; 
				panelColor.BackColor = value; 
			}
		}

		/// <summary>
		/// Solid maps to STY_STDLINE and back to Solid, so the four styles handled in both
		/// directions round-trip.
		/// </summary>
		public System.Drawing.Drawing2D.DashStyle LineStyle
		{
			// Values outside dash, dash-dot and dot, including STY_STDLINE, come back as Solid.
			get { 
				switch (lineStyleControl.style)
                {
                    case GalriVia.LineStyle.STY_DASH:
                        return System.Drawing.Drawing2D.DashStyle.Dash;
                    case GalriVia.LineStyle.STY_DASHDOT:
						return System.Drawing.Drawing2D.DashStyle.DashDot;
                    case GalriVia.LineStyle.STY_DOT:
						return System.Drawing.Drawing2D.DashStyle.Dot;
                    default:
						return System.Drawing.Drawing2D.DashStyle.Solid;
				}
			}
			set { 
				// Dash styles other than Dash, DashDot and Dot become the standard line, so a
				// value such as DashDotDot or Custom will not round-trip.
				switch (value)
                {
					case System.Drawing.Drawing2D.DashStyle.Dash:
                        lineStyleControl.style = GalriVia.LineStyle.STY_DASH;
						break;
					case System.Drawing.Drawing2D.DashStyle.DashDot:
                        lineStyleControl.style = GalriVia.LineStyle.STY_DASHDOT;
						break;
					case System.Drawing.Drawing2D.DashStyle.Dot:
                        lineStyleControl.style = GalriVia.LineStyle.STY_DOT;
						break;
					default:
                        lineStyleControl.style = GalriVia.LineStyle.STY_STDLINE;
						break;
				}
			}
		}

		private System.ComponentModel.IContainer components = null;

		public SignalLineDialog(bool startArrow, bool endArrow, Boolean description, Boolean additonalDescription, Color lineColor, System.Drawing.Drawing2D.DashStyle dashStyle, OpenHelp openHelp) : base()
        {
            InitializeComponent();

			// Description is set before the additional description. Checking it fires its handler,
			// which checks and enables the additional box. The next line then overwrites that with
			// the caller's value. In the other order, that value would be lost.
			this.ShowDescription = description;
            // For example, with description false and additional true, this line fires the
            // additional handler, which checks the description, whose own handler enables the
            // additional box, so both end checked. With description true and additional false,
            // this line just clears the box the previous line checked.
            this.ShowAdditionalDescription = additonalDescription;
            this.EndArrow = endArrow;
            this.StartArrow = startArrow;
			this.LineColor = lineColor;
			this.LineStyle = dashStyle; 
			
           // Translation runs after the initial values are set, because the "~" texts from
           // InitializeComponent are its keys.
           DSD.ReplaceTildeTexts(this, DSD.TranslateDic, toolTip);
           
           this.invokeHelpDelegate = openHelp;
		}

		private void buttonBGColor_Click(object sender, EventArgs e)
		{
			// The picker starts at the current colour. Cancelling leaves LineColor unchanged.
			ColorDialog colorDialog = new ColorDialog();
			// Opening at the current colour means accepting without a change keeps it.
			colorDialog.Color = LineColor;
			if (colorDialog.ShowDialog() == DialogResult.OK)
				LineColor = colorDialog.Color;
		}

		private void buttonHelp_Click(object sender, EventArgs e)
		{
			if (this.invokeHelpDelegate != null) {
				// The callback receives this fixed identifier.
				this.invokeHelpDelegate("dsd-signal-line-dialog");
			}
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult on a modal form closes it; buttonCancel also has DialogResult
			// Cancel and is the form's CancelButton, so Esc ends the same way.
			DialogResult = DialogResult.Cancel;
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// buttonOK has no DialogResult of its own, so this assignment is what closes the
			// dialog with OK.
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// The additional description cannot be shown without the main one, so checking it forces
		/// the description on.
		/// </summary>
		private void checkBoxAdditionalDescription_CheckedChanged(Object sender, EventArgs e)
		{
            // Unchecking the box does nothing here, so the description stays on after the
            // additional description is cleared.
            var checkBox = sender as CheckBox;
            if (checkBox != null)
				if (checkBox.Checked)
                    checkBoxDescription.Checked = true;
		}

		/// <summary>
		/// Each change made here fires the additional box's handler, which only acts on a check and
		/// then sets the description to the value it already has, so the two handlers do not loop.
		/// </summary>
		private void checkBoxDescription_CheckedChanged(object sender, EventArgs e)
		{
            var checkBox = sender as CheckBox;
            if (checkBox != null)
				if (checkBox.Checked) {
                    // Turning the description on also turns the additional description on. The
                    // additional box starts disabled and is enabled only while the description is
                    // checked.
                    if (!checkBoxAdditionalDescription.Checked)
                        checkBoxAdditionalDescription.Checked = true;
                    checkBoxAdditionalDescription.Enabled = true;
				}else if (!checkBox.Checked){
                    // Turning the description off clears and disables the additional description,
                    // so it is never left checked on its own.
                    checkBoxAdditionalDescription.Checked = false;
                    checkBoxAdditionalDescription.Enabled = false;
				}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				// components owns the tool tip created in InitializeComponent, so this releases
				// it.
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// The additional description box starts disabled and the line style at STY_STDLINE; the
		/// constructor's property setters may then change both.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			this.buttonHelp = new Button();
			this.checkBoxDescription = new CheckBox();
			this.checkBoxStartArrow = new CheckBox();
			this.checkBoxEndArrow = new CheckBox();
			this.labelLineStyle = new Label();
			this.labelColor = new Label();
			this.panelColor = new Panel();
			this.buttonColor = new Button();
			this.tableLayoutPanelOptions = new TableLayoutPanel();
			this.lineStyleControl = new LineCtrls.LineStyleControl();
			this.checkBoxAdditionalDescription = new CheckBox();
			this.toolTip = new ToolTip(this.components);
			this.tableLayoutPanelButtons = new TableLayoutPanel();
			this.tableLayoutPanelOptions.SuspendLayout();
			this.tableLayoutPanelButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.buttonOK.Location = new Point(4, 8);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new Size(75, 23);
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Text = "~ButtonOK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point(85, 8);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size(75, 23);
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = "~ButtonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
			// 
			// buttonHelp
			// 
			this.buttonHelp.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.buttonHelp.Location = new Point(166, 8);
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.Size = new Size(75, 23);
			this.buttonHelp.TabIndex = 2;
			this.buttonHelp.Text = "~ButtonHelp";
			this.buttonHelp.UseVisualStyleBackColor = true;
			this.buttonHelp.Click += new EventHandler(this.buttonHelp_Click);
			// 
			// checkBoxDescription
			// 
			this.checkBoxDescription.Anchor = AnchorStyles.Right;
			this.checkBoxDescription.AutoSize = true;
			this.checkBoxDescription.CheckAlign = ContentAlignment.MiddleRight;
			this.tableLayoutPanelOptions.SetColumnSpan(this.checkBoxDescription, 2);
			this.checkBoxDescription.Location = new Point(58, 6);
			this.checkBoxDescription.Margin = new Padding(3, 6, 3, 6);
			this.checkBoxDescription.Name = "checkBoxDescription";
			this.checkBoxDescription.RightToLeft = RightToLeft.No;
			this.checkBoxDescription.Size = new Size(151, 17);
			this.checkBoxDescription.TabIndex = 0;
			this.checkBoxDescription.Text = "~OptionDisplayDescription";
			this.checkBoxDescription.UseVisualStyleBackColor = true;
			this.checkBoxDescription.CheckedChanged += new EventHandler(this.checkBoxDescription_CheckedChanged);
			// 
			// checkBoxStartArrow
			// 
			this.checkBoxStartArrow.Anchor = AnchorStyles.Right;
			this.checkBoxStartArrow.AutoSize = true;
			this.checkBoxStartArrow.CheckAlign = ContentAlignment.MiddleRight;
			this.tableLayoutPanelOptions.SetColumnSpan(this.checkBoxStartArrow, 2);
			this.checkBoxStartArrow.Location = new Point(74, 64);
			this.checkBoxStartArrow.Margin = new Padding(3, 6, 3, 6);
			this.checkBoxStartArrow.Name = "checkBoxStartArrow";
			this.checkBoxStartArrow.RightToLeft = RightToLeft.No;
			this.checkBoxStartArrow.Size = new Size(135, 17);
			this.checkBoxStartArrow.TabIndex = 2;
			this.checkBoxStartArrow.Text = "~OptionStartWithArrow";
			this.checkBoxStartArrow.UseVisualStyleBackColor = true;
			// 
			// checkBoxEndArrow
			// 
			this.checkBoxEndArrow.Anchor = AnchorStyles.Right;
			this.checkBoxEndArrow.AutoSize = true;
			this.checkBoxEndArrow.CheckAlign = ContentAlignment.MiddleRight;
			this.tableLayoutPanelOptions.SetColumnSpan(this.checkBoxEndArrow, 2);
			this.checkBoxEndArrow.Location = new Point(77, 93);
			this.checkBoxEndArrow.Margin = new Padding(3, 6, 3, 6);
			this.checkBoxEndArrow.Name = "checkBoxEndArrow";
			this.checkBoxEndArrow.RightToLeft = RightToLeft.No;
			this.checkBoxEndArrow.Size = new Size(132, 17);
			this.checkBoxEndArrow.TabIndex = 3;
			this.checkBoxEndArrow.Text = "~OptionEndWithArrow";
			this.checkBoxEndArrow.UseVisualStyleBackColor = true;
			// 
			// labelLineStyle
			// 
			this.labelLineStyle.Anchor = AnchorStyles.Right;
			this.labelLineStyle.AutoSize = true;
			this.labelLineStyle.Location = new Point(20, 126);
			this.labelLineStyle.Name = "labelLineStyle";
			this.labelLineStyle.Size = new Size(83, 13);
			this.labelLineStyle.TabIndex = 4;
			this.labelLineStyle.Text = "~LabelLineStyle";
			// 
			// labelColor
			// 
			this.labelColor.Anchor = AnchorStyles.Right;
			this.labelColor.AutoSize = true;
			this.labelColor.Location = new Point(39, 160);
			this.labelColor.Name = "labelColor";
			this.labelColor.Size = new Size(64, 13);
			this.labelColor.TabIndex = 6;
			this.labelColor.Text = "~LabelColor";
			// 
			// panelColor
			// 
			this.panelColor.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.panelColor.BackColor = Color.White;
			this.panelColor.BorderStyle = BorderStyle.FixedSingle;
			this.panelColor.Location = new Point(109, 155);
			this.panelColor.Margin = new Padding(3, 6, 3, 6);
			this.panelColor.Name = "panelColor";
			this.panelColor.Size = new Size(100, 23);
			this.panelColor.TabIndex = 7;
			// 
			// buttonColor
			// 
			this.buttonColor.Anchor = AnchorStyles.Right;
			this.buttonColor.AutoSize = true;
			this.buttonColor.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.buttonColor.Location = new Point(215, 155);
			this.buttonColor.Name = "buttonColor";
			this.buttonColor.Size = new Size(26, 23);
			this.buttonColor.TabIndex = 8;
			this.buttonColor.Text = "...";
			this.buttonColor.UseVisualStyleBackColor = true;
			this.buttonColor.Click += new EventHandler(this.buttonBGColor_Click);
			// 
			// tableLayoutPanelOptions
			// 
			this.tableLayoutPanelOptions.ColumnCount = 3;
			this.tableLayoutPanelOptions.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tableLayoutPanelOptions.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tableLayoutPanelOptions.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanelOptions.Controls.Add(this.lineStyleControl, 1, 4);
			this.tableLayoutPanelOptions.Controls.Add(this.checkBoxEndArrow, 0, 3);
			this.tableLayoutPanelOptions.Controls.Add(this.labelLineStyle, 0, 4);
			this.tableLayoutPanelOptions.Controls.Add(this.checkBoxStartArrow, 0, 2);
			this.tableLayoutPanelOptions.Controls.Add(this.buttonColor, 2, 5);
			this.tableLayoutPanelOptions.Controls.Add(this.checkBoxDescription, 0, 0);
			this.tableLayoutPanelOptions.Controls.Add(this.panelColor, 1, 5);
			this.tableLayoutPanelOptions.Controls.Add(this.labelColor, 0, 5);
			this.tableLayoutPanelOptions.Controls.Add(this.checkBoxAdditionalDescription, 0, 1);
			this.tableLayoutPanelOptions.Location = new Point(12, 12);
			this.tableLayoutPanelOptions.Name = "tableLayoutPanelOptions";
			this.tableLayoutPanelOptions.RowCount = 7;
			this.tableLayoutPanelOptions.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelOptions.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelOptions.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelOptions.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelOptions.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelOptions.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelOptions.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			this.tableLayoutPanelOptions.Size = new Size(244, 194);
			this.tableLayoutPanelOptions.TabIndex = 0;
			// 
			// lineStyleControl
			// 
			this.lineStyleControl.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.lineStyleControl.Location = new Point(109, 122);
			this.lineStyleControl.Margin = new Padding(3, 6, 3, 6);
			this.lineStyleControl.Name = "lineStyleControl";
			this.lineStyleControl.Size = new Size(100, 21);
			this.lineStyleControl.style = GalriVia.LineStyle.STY_STDLINE;
			this.lineStyleControl.TabIndex = 5;
			// 
			// checkBoxAdditionalDescription
			// 
			this.checkBoxAdditionalDescription.Anchor = AnchorStyles.Right;
			this.checkBoxAdditionalDescription.AutoSize = true;
			this.checkBoxAdditionalDescription.CheckAlign = ContentAlignment.MiddleRight;
			this.tableLayoutPanelOptions.SetColumnSpan(this.checkBoxAdditionalDescription, 2);
			this.checkBoxAdditionalDescription.Enabled = false;
			this.checkBoxAdditionalDescription.Location = new Point(12, 35);
			this.checkBoxAdditionalDescription.Margin = new Padding(3, 6, 3, 6);
			this.checkBoxAdditionalDescription.Name = "checkBoxAdditionalDescription";
			this.checkBoxAdditionalDescription.RightToLeft = RightToLeft.No;
			this.checkBoxAdditionalDescription.Size = new Size(197, 17);
			this.checkBoxAdditionalDescription.TabIndex = 1;
			this.checkBoxAdditionalDescription.Text = "~OptionDisplayAdditionalDescription";
			this.checkBoxAdditionalDescription.UseVisualStyleBackColor = true;
			this.checkBoxAdditionalDescription.CheckedChanged += new EventHandler(this.checkBoxAdditionalDescription_CheckedChanged);
			// 
			// tableLayoutPanelButtons
			// 
			this.tableLayoutPanelButtons.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.tableLayoutPanelButtons.ColumnCount = 4;
			this.tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanelButtons.Controls.Add(this.buttonHelp, 3, 1);
			this.tableLayoutPanelButtons.Controls.Add(this.buttonCancel, 2, 1);
			this.tableLayoutPanelButtons.Controls.Add(this.buttonOK, 1, 1);
			this.tableLayoutPanelButtons.Location = new Point(12, 212);
			this.tableLayoutPanelButtons.Name = "tableLayoutPanelButtons";
			this.tableLayoutPanelButtons.RowCount = 2;
			this.tableLayoutPanelButtons.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			this.tableLayoutPanelButtons.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelButtons.Size = new Size(244, 34);
			this.tableLayoutPanelButtons.TabIndex = 1;
			// 
			// SignalLineDialog
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(258, 258);
			this.Controls.Add(this.tableLayoutPanelButtons);
			this.Controls.Add(this.tableLayoutPanelOptions);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SignalLineDialog";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "~TitleSignalLine";
			this.tableLayoutPanelOptions.ResumeLayout(false);
			this.tableLayoutPanelOptions.PerformLayout();
			this.tableLayoutPanelButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}

	/// <summary>
	/// Owner-drawn combo that shows each dash style as a sample line. OnDrawItem only runs if
	/// DrawMode is set to an owner-draw mode.
	/// </summary>
	public class LineStyleComboBox : ComboBox
	{
		public LineStyleComboBox()
		{
			// Cleared first so the four names are the only entries, keeping item indexes aligned
			// with the drawing switch.
			this.Items.Clear();
			// The order must match the index switch in OnDrawItem: 0 Solid, 1 Dash, 2 Dot, 3
			// DashDot.
			this.Items.AddRange(new object [] { "Solid", "Dash", "Dot", "DashDot"});
			
			// Set after the items exist, since SelectedIndex 0 on an empty list throws.
			SelectedIndex = 0;
		}
		
		protected override void OnDrawItem (DrawItemEventArgs e)
		{
			Graphics g = e.Graphics;	// Get the Graphics object.
			e.DrawBackground();
			if (g == null) return;

			// A 2-pixel black pen, disposed by the using block after the single line is drawn.
			using (Pen p = new Pen (Brushes.Black, 2)) {
				// Index -1 (no item, such as the edit area) keeps the pen's default solid style.
				switch (e.Index) {
					case 0: 
						p.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
						break;
					case 1: 
						p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
						break;
					case 2: 
						p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
						break;
					case 3: 
						p.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
						break;
				}
				
				// The line is drawn across the full item width at its vertical middle. For
				// example, Y 20 and height 16 give y = 28.
				g.DrawLine (p, e.Bounds.Left, e.Bounds.Y + e.Bounds.Height / 2, e.Bounds.Right, e.Bounds.Y + e.Bounds.Height / 2);
			}
		}
	}
}
