/*
 * Edits the layer, scale, rotation, font, colour, alignment and frame of one text label while the
 * main window stays usable. The dialog holds only the label's ID, so every handler looks the label
 * up again through circ._f3e2_ and closes the form if nothing comes back. Activation reloads the
 * controls from the label through _f72_ (unless a font or colour dialog is open), then selects the
 * label and redraws all views. Apply locks the circuit, takes an undo snapshot, writes every
 * control back and records an undo step. Each edit of a text box validates all three boxes and
 * enables or disables Apply and OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;

using GalriVia;

namespace EvviVan
{
	/// <summary>
	/// Modeless editor for a text label's display attributes. It finds the label again by
	/// componentId on every action and closes itself once the circuit no longer returns it.
	/// </summary>
	public class TextLabelDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set by ValidateTextBox and reset only in textBox_TextChanged before a full recheck.
		/// While it is true, Apply and OK are disabled.
		/// </summary>
		bool error = false;
		/// <summary>
		/// True only while the font or colour dialog is shown, which tells the Activated handler to
		/// skip reloading.
		/// </summary>
		bool dialogOpen = false;

		GalriVia.FTCircuit circ;

		/// <summary>
		/// Only the ID is kept rather than the component itself, so a deleted label is noticed at
		/// the next lookup.
		/// </summary>
		long componentId;

		ApplicationWindow parentWindow;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button buttonColor;
		private System.Windows.Forms.Button buttonFont;
		private System.Windows.Forms.GroupBox groupBoxAlignment;
		private System.Windows.Forms.GroupBox groupBoxVertical;
		private System.Windows.Forms.RadioButton radioTop;
		private System.Windows.Forms.RadioButton radioBottom;
		private System.Windows.Forms.RadioButton radioVerticalCenter;
		private System.Windows.Forms.GroupBox groupBoxHorizontal;
		private System.Windows.Forms.RadioButton radioHorizontalCenter;
		private System.Windows.Forms.RadioButton radioRight;
		private System.Windows.Forms.RadioButton radioLeft;
		private System.Windows.Forms.GroupBox groupBoxScale;
		private System.Windows.Forms.Label labelY;
		private System.Windows.Forms.Label labelX;
		private System.Windows.Forms.TextBox textBoxScaleX;
		private System.Windows.Forms.TextBox textBoxScaleY;
		private System.Windows.Forms.Label labelDegrees;
		private System.Windows.Forms.Label labelRotation;
		private System.Windows.Forms.TextBox textBoxRotation;

		public Button ButtonApply;
		public Button ButtonCancel;
		public Button ButtonOK;
		private System.Windows.Forms.Button buttonFindTarget;
		private System.Windows.Forms.ColorDialog colorDialog;
		/// <summary>
		/// This dialog's Font carries the chosen font from _f72_ through buttonFont_Click to
		/// buttonApply_Click, which splits it into name, size and style.
		/// </summary>
		public System.Windows.Forms.FontDialog _f6a6_;
		private System.Windows.Forms.CheckBox checkBoxFrame;
		public Button _f29_;
		private System.Windows.Forms.ComboBox comboBoxLayer;
		private System.Windows.Forms.Label label3;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Gives read access to the ID of the label being edited.
		/// </summary>
		public long _f5d_ { get { return componentId; } }

		/// <summary>
		/// User overrides are turned off so the decimal point is always '.', whatever the machine's
		/// regional settings. Formatting and parsing both use it, so shown values read back
		/// unchanged.
		/// </summary>
		public static System.Globalization.NumberFormatInfo _f3a_ = new CultureInfo("en-US", false).NumberFormat;

		/// <summary>
		/// The controls are loaded only when the form is activated, not here. InitializeComponent
		/// must run first because translation and help-button replacement work on the controls it
		/// creates.
		/// </summary>
		public TextLabelDialog(GalriVia.FTCircuit ref_circ, long id, ApplicationWindow parent_wnd)
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
			GalriVia.SharedResources.TranslateControls(this);

			GalriVia.SharedResources.ReplaceHelpButton(this, _f29_, new System.ComponentModel.CancelEventHandler(this.helpButton_Clicked));

			this.parentWindow = parent_wnd;

			this.circ = ref_circ;
			// The dialog registers with the parent window's list here and removes itself when the
			// form closes.
			parentWindow.OpenDialogs.Add(this);

			componentId = id;
		}

		private void DoDisplayAttributeText_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			parentWindow.OpenDialogs.Remove(this);
		}

		private void PopulateLayerList()
		{
			try
			{
				GalriVia.FTComponent comp = circ._f3e2_(this.componentId);
				if (comp == null)
				{
					this.Close();
					return;
				}

				this.comboBoxLayer.SuspendLayout();
				// Clearing first keeps repeated activations from appending a second set of 255
				// entries.
				this.comboBoxLayer.Items.Clear();
				int i;
				// Layers 1 to 255 are listed and combo index i-1 stands for layer i, so layer 3 is
				// index 2.
				for (i=1; i<256; i++)
				{
					// Empty layer slots are filled so every entry has a description to read.
					if (circ.Layers[i]==null) circ.Layers[i] = new FTCircuit.DrawingLayer();
					string desc = ((circ.Layers[i].description != null) ? circ.Layers[i].description : "");
					this.comboBoxLayer.Items.Add(i.ToString() + " " + desc);
				}

				int l = comp.GraphProps.layer;
				// A layer outside 0 to 255 is shown as layer 1.
				if ((l < 0)||(l > 255)) l = 1;
				// A stored layer of 0 passes the range check and gives index -1, so no entry is
				// selected. Apply then computes -1+1 and writes layer 0 back.
				this.comboBoxLayer.SelectedIndex = l-1;
				this.comboBoxLayer.ResumeLayout();
			}
			catch {}
		}

		/// <summary>
		/// The label's values are read while the circuit is locked. PopulateLayerList is called
		/// inside that lock.
		/// </summary>
		public void _f72_()
		{
			try
			{
				GalriVia.FTComponent comp = circ._f3e2_(this.componentId);
				if (comp == null)
				{
					this.Close();
					return;
				}

				circ.Lock();

				this.SuspendLayout();

				this.PopulateLayerList();
			
				// The "G" format with the en-US number format shows 1.5 as "1.5", which Apply
				// parses back to 1.5. Setting Text raises TextChanged, so each reload also
				// revalidates the boxes and resets the Apply and OK buttons.
				this.textBoxScaleX.Text = String.Format(_f3a_, "{0:G}", comp.GraphProps._f0_);
				this.textBoxScaleY.Text = String.Format(_f3a_, "{0:G}", comp.GraphProps._f1_);
				this.textBoxRotation.Text = String.Format(_f3a_, "{0:G}", comp.GraphProps.rotation);

				this.colorDialog.Color = comp.GraphProps.text_box.color;
				FTComponent.ComponentGraphics.HorizontalAlign halign = comp.GraphProps.text_box._f2773_;
				FTComponent.ComponentGraphics.VerticalAlign valign = comp.GraphProps.text_box._f2774_;
				// A stored value that matches no enum member leaves every radio in its group
				// unchecked.
				radioLeft.Checked = (halign == FTComponent.ComponentGraphics.HorizontalAlign.Left);
				radioHorizontalCenter.Checked = (halign == FTComponent.ComponentGraphics.HorizontalAlign.Center);
				radioRight.Checked = (halign == FTComponent.ComponentGraphics.HorizontalAlign.Right);
				radioTop.Checked = (valign == FTComponent.ComponentGraphics.VerticalAlign.Top);
				radioVerticalCenter.Checked = (valign == FTComponent.ComponentGraphics.VerticalAlign.Center);
				radioBottom.Checked = (valign == FTComponent.ComponentGraphics.VerticalAlign.Bottom);

				this.checkBoxFrame.Checked =  comp.GraphProps.text_box._f651_;

				// The stored font name, height and style are combined into one Font on the font
				// dialog, so Apply can read it back even if the user never opens that dialog.
				this._f6a6_.Font = SharedResources._f25ba_(null, comp.GraphProps.text_box.font_name, comp.GraphProps.text_box.height, comp.GraphProps.text_box._fade_);

				this.ResumeLayout(false);
				this.PerformLayout();

				this.circ.Unlock();
			}
			catch {}
		}

		/// <summary>
		/// The dialog result is ignored. Apply reads whatever Font the dialog holds, and the user's
		/// choice takes effect only on Apply or OK.
		/// </summary>
		private void buttonFont_Click(object sender, System.EventArgs e)
		{
			GalriVia.FTComponent comp = this.circ._f3e2_(this.componentId);
			if (comp == null)
			{
				this.Close();
				return;
			}

			this.dialogOpen = true;

			try
			{
				DialogResult dlg_result = this._f6a6_.ShowDialog(this);
			}
			catch {}

			// The flag is cleared only after ShowDialog returns, so the activation that follows
			// the closing of the font dialog does not reload the old font over the new choice.
			this.dialogOpen = false;
		}

		/// <summary>
		/// The picked colour stays in colorDialog.Color until Apply copies it to the label.
		/// </summary>
		private void buttonColor_Click(object sender, System.EventArgs e)
		{
			GalriVia.FTComponent comp = this.circ._f3e2_(this.componentId);
			if (comp == null)
			{
				this.Close();
				return;
			}

			this.dialogOpen = true;

			try
			{
				this.colorDialog.ShowDialog(this);
			}
			catch {}

			this.dialogOpen = false;
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Apply swallows its own exceptions, so OK always goes on to close the dialog.
			this.buttonApply_Click(sender, e);
			// The main window is activated before closing so focus goes back to it.
			this.parentWindow.Activate();
			this.Close ();
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			this.parentWindow.Activate();
			this.Close ();
		}

		/// <summary>
		/// The undo snapshot is taken before any attribute changes, so it holds the label's
		/// previous state. AddUndoStep and Unlock run only after everything has been written.
		/// </summary>
		private void buttonApply_Click(object sender, System.EventArgs e)
		{
			try
			{
				GalriVia.FTComponent comp = this.circ._f3e2_(this.componentId);
				if (comp == null)
				{
					this.Close();
					return;
				}

				this.circ.Lock();
				this.circ.SetChangedFlag();
				this.circ.TakeUndoSnapshot();

				comp.changed = true;

				// This is the inverse of the combo mapping: index 2 becomes layer 3.
				int layer = this.comboBoxLayer.SelectedIndex+1;
				comp.GraphProps.layer = layer;
				double dx, dy, rot;
				// All three values are parsed before any is assigned. If one fails to parse, scale
				// and rotation all keep their old values while the other attributes are still
				// applied.
				try
				{
					// A comma becomes a dot so "1,5" parses as 1.5 under en-US. A grouped "1,000"
					// becomes "1.000", which is 1.
					dx = Double.Parse(this.textBoxScaleX.Text.Replace(',', '.'), _f3a_);
					dy = Double.Parse(this.textBoxScaleY.Text.Replace(',', '.'), _f3a_);
					rot = Double.Parse(this.textBoxRotation.Text.Replace(',', '.'), _f3a_);

					comp.GraphProps._f0_ = dx;
					comp.GraphProps._f1_ = dy;
					comp.GraphProps.rotation = rot;
				}
				catch {}

				// The font dialog's Font is split into three stored fields: style, name and point
				// size.
				Font font = this._f6a6_.Font;
				comp.GraphProps.text_box.color = this.colorDialog.Color;
				comp.GraphProps.text_box._fade_ = font.Style;
				comp.GraphProps.text_box.font_name = font.Name;
				comp.GraphProps.text_box.height = font.Size;
				// Only a checked radio writes a value, so with none checked the stored alignment
				// stays unchanged.
				if (radioLeft.Checked) comp.GraphProps.text_box._f2773_ = FTComponent.ComponentGraphics.HorizontalAlign.Left;
				if (radioHorizontalCenter.Checked) comp.GraphProps.text_box._f2773_ = FTComponent.ComponentGraphics.HorizontalAlign.Center;
				if (radioRight.Checked) comp.GraphProps.text_box._f2773_ = FTComponent.ComponentGraphics.HorizontalAlign.Right;
				if (radioTop.Checked) comp.GraphProps.text_box._f2774_ = FTComponent.ComponentGraphics.VerticalAlign.Top;
				if (radioVerticalCenter.Checked) comp.GraphProps.text_box._f2774_ = FTComponent.ComponentGraphics.VerticalAlign.Center;
				if (radioBottom.Checked) comp.GraphProps.text_box._f2774_ = FTComponent.ComponentGraphics.VerticalAlign.Bottom;

				comp.GraphProps.text_box._f651_ = this.checkBoxFrame.Checked;

				// Called once, after every attribute has been written.
				comp._f208a_();

				this.circ.AddUndoStep("~ActionEditProperties", true);
				this.circ.Unlock();
			}
			catch {}
		}

		/// <summary>
		/// Marks the box red and sets error when the text does not parse or is out of range. On
		/// success it only restores the normal colour and leaves error as it was, which is why the
		/// caller resets error first. For example, "150" in a scale box turns red, "0.5" passes,
		/// and "abc" throws and turns red through the catch.
		/// </summary>
		void ValidateTextBox(object sender)
		{
			TextBox tb = (TextBox)sender;
			try
			{
				// Empty text counts as 0. That fails the scale range (below 0.01) but passes as a
				// rotation.
				double val = (tb.Text.Length < 1) ? 0.0 : Double.Parse(tb.Text.Replace(',', '.'), _f3a_);
				if ((tb == this.textBoxScaleX)||(tb == this.textBoxScaleY))
				{
					// The range is checked on the absolute value, so a negative scale such as -2
					// is accepted and only magnitudes from 0.01 to 100 pass.
					if ((Math.Abs(val) < 0.01)||(Math.Abs(val) > 100.0))
					{
						tb.ForeColor = System.Drawing.Color.Red;
						error = true;
						return;
					}
				}
				else if (tb == this.textBoxRotation)
				{
					// Rotation may run from -360 to 360 inclusive.
					if (Math.Abs(val) > 360.0)
					{
						tb.ForeColor = System.Drawing.Color.Red;
						error = true;
						return;
					}
				}

				tb.ForeColor = System.Windows.Forms.Control.DefaultForeColor;
			}
			catch
			{
				tb.ForeColor = System.Drawing.Color.Red;
				error = true;
			}
		}

		/// <summary>
		/// Each kind of target is fetched again by its ID with the matching lookup, and the result
		/// is passed to the parent window method for that kind.
		/// </summary>
		private void buttonFindTarget_Click(object sender, System.EventArgs e)
		{
			try
			{
				GalriVia.FTComponent comp = this.circ._f3e2_(this.componentId);
				// A label without a target closes the dialog. The target is looked up again by ID
				// according to its kind, and a kind that matches none of the three branches does
				// nothing.
				if ((comp == null)||(comp.OwnerObject == null))
				{
					this.Close();
					return;
				}

				if (comp.OwnerObject is FTComponent)
				{
					FTComponent c = this.circ._f3e2_(comp.OwnerObject.ID);
					if (c == null)
					{
						this.Close();
						return;
					}

					this.parentWindow._f4ed_(this.circ, c);
				}
				else if (comp.OwnerObject is FTConnector)
				{
					FTConnector c = this.circ._f3f8_(comp.OwnerObject.ID);
					if (c == null)
					{
						this.Close();
						return;
					}

					this.parentWindow._f4ee_(this.circ, c);
				}
				else if (comp.OwnerObject is FTLine)
				{
					FTLine l = this.circ._f3f4_(comp.OwnerObject.ID);
					if (l == null)
					{
						this.Close();
						return;
					}

					this.parentWindow._f551_(this.circ, l);
				}
			}
			catch {}
		}

		private void DoDisplayAttributeText_Activated(object sender, System.EventArgs e)
		{
			try
			{
				GalriVia.FTComponent comp = this.circ._f3e2_(this.componentId);
				// The dialog closes when the label is gone or no longer visible, so it never edits
				// an object that is not shown.
				if ((comp == null)||(!comp.GraphProps.visible))
				{
					this.Close();
					return;
				}

				// Activated also fires when the font or colour dialog closes. Reloading here would
				// overwrite the choice just made in that dialog before it is applied, so reloading
				// is skipped while dialogOpen is set.
				if (!dialogOpen) this._f72_();	// don't do this if after change of font (with color dialog being opened), because it resets the selection

				// Runs before the label is selected. The final redraw of all views makes the new
				// selection visible.
				this.circ._f3fb_();

				comp.SelectObject();

				this.parentWindow.InvalidateAllViews(this.circ, true);
			}
			catch {}
		}

		/// <summary>
		/// All three text boxes share this handler, so editing any one of them revalidates the
		/// other two as well.
		/// </summary>
		private void textBox_TextChanged(object sender, System.EventArgs e)
		{
			// Error is cleared and then all three boxes are checked again, so one bad box disables
			// both Apply and OK until every box is valid.
			this.error = false;
			this.ValidateTextBox(this.textBoxScaleX);
			this.ValidateTextBox(this.textBoxScaleY);
			this.ValidateTextBox(this.textBoxRotation);

			this.ButtonApply.Enabled = this.ButtonOK.Enabled = !this.error;
		}

		private void buttonHelp_Click(object sender, System.EventArgs e)
		{
			GalriVia.SharedResources.OpenHelp(this, "dlg-text-ref");
		}

		private void helpButton_Clicked(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancelling stops the default help-button handling, and the dialog's own help topic
			// opens instead.
			e.Cancel = true;
			buttonHelp_Click(sender, new System.EventArgs());
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Creates and places the controls and wires their events: the three text boxes go to
		/// textBox_TextChanged, and the form's Activated and FormClosed events go to reloading and
		/// deregistration. AcceptButton and CancelButton make Enter and Escape click OK and Cancel.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TextLabelDialog));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.checkBoxFrame = new System.Windows.Forms.CheckBox();
			this.buttonColor = new System.Windows.Forms.Button();
			this.buttonFont = new System.Windows.Forms.Button();
			this.groupBoxAlignment = new System.Windows.Forms.GroupBox();
			this.groupBoxVertical = new System.Windows.Forms.GroupBox();
			this.radioTop = new System.Windows.Forms.RadioButton();
			this.radioBottom = new System.Windows.Forms.RadioButton();
			this.radioVerticalCenter = new System.Windows.Forms.RadioButton();
			this.groupBoxHorizontal = new System.Windows.Forms.GroupBox();
			this.radioHorizontalCenter = new System.Windows.Forms.RadioButton();
			this.radioRight = new System.Windows.Forms.RadioButton();
			this.radioLeft = new System.Windows.Forms.RadioButton();
			this.groupBoxScale = new System.Windows.Forms.GroupBox();
			this.labelY = new System.Windows.Forms.Label();
			this.labelX = new System.Windows.Forms.Label();
			this.textBoxScaleX = new System.Windows.Forms.TextBox();
			this.textBoxScaleY = new System.Windows.Forms.TextBox();
			this.labelDegrees = new System.Windows.Forms.Label();
			this.labelRotation = new System.Windows.Forms.Label();
			this.textBoxRotation = new System.Windows.Forms.TextBox();
			this.ButtonApply = new System.Windows.Forms.Button();
			this.ButtonCancel = new System.Windows.Forms.Button();
			this.ButtonOK = new System.Windows.Forms.Button();
			this.buttonFindTarget = new System.Windows.Forms.Button();
			this.colorDialog = new System.Windows.Forms.ColorDialog();
			this._f6a6_ = new System.Windows.Forms.FontDialog();
			this._f29_ = new System.Windows.Forms.Button();
			this.comboBoxLayer = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.groupBoxAlignment.SuspendLayout();
			this.groupBoxVertical.SuspendLayout();
			this.groupBoxHorizontal.SuspendLayout();
			this.groupBoxScale.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.checkBoxFrame);
			this.groupBox1.Controls.Add(this.buttonColor);
			this.groupBox1.Controls.Add(this.buttonFont);
			this.groupBox1.Location = new System.Drawing.Point(12, 154);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(198, 72);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "~TextAttributes";
			// 
			// checkBoxFrame
			// 
			this.checkBoxFrame.AutoSize = true;
			this.checkBoxFrame.Location = new System.Drawing.Point(12, 49);
			this.checkBoxFrame.Name = "checkBoxFrame";
			this.checkBoxFrame.Size = new System.Drawing.Size(114, 17);
			this.checkBoxFrame.TabIndex = 2;
			this.checkBoxFrame.Text = "~OptionFrameText";
			this.checkBoxFrame.UseVisualStyleBackColor = true;
			// 
			// buttonColor
			// 
			this.buttonColor.Location = new System.Drawing.Point(108, 19);
			this.buttonColor.Name = "buttonColor";
			this.buttonColor.Size = new System.Drawing.Size(84, 23);
			this.buttonColor.TabIndex = 1;
			this.buttonColor.Text = "~ButtonColor";
			this.buttonColor.UseVisualStyleBackColor = true;
			this.buttonColor.Click += new System.EventHandler(this.buttonColor_Click);
			// 
			// buttonFont
			// 
			this.buttonFont.Location = new System.Drawing.Point(6, 19);
			this.buttonFont.Name = "buttonFont";
			this.buttonFont.Size = new System.Drawing.Size(96, 23);
			this.buttonFont.TabIndex = 0;
			this.buttonFont.Text = "~ButtonFont";
			this.buttonFont.UseVisualStyleBackColor = true;
			this.buttonFont.Click += new System.EventHandler(this.buttonFont_Click);
			// 
			// groupBoxAlignment
			// 
			this.groupBoxAlignment.Controls.Add(this.groupBoxVertical);
			this.groupBoxAlignment.Controls.Add(this.groupBoxHorizontal);
			this.groupBoxAlignment.Location = new System.Drawing.Point(12, 43);
			this.groupBoxAlignment.Name = "groupBoxAlignment";
			this.groupBoxAlignment.Size = new System.Drawing.Size(198, 112);
			this.groupBoxAlignment.TabIndex = 0;
			this.groupBoxAlignment.TabStop = false;
			this.groupBoxAlignment.Text = "~TextAlignment";
			// 
			// groupBoxVertical
			// 
			this.groupBoxVertical.Controls.Add(this.radioTop);
			this.groupBoxVertical.Controls.Add(this.radioBottom);
			this.groupBoxVertical.Controls.Add(this.radioVerticalCenter);
			this.groupBoxVertical.Location = new System.Drawing.Point(102, 19);
			this.groupBoxVertical.Name = "groupBoxVertical";
			this.groupBoxVertical.Size = new System.Drawing.Size(90, 86);
			this.groupBoxVertical.TabIndex = 1;
			this.groupBoxVertical.TabStop = false;
			this.groupBoxVertical.Text = "~VerticalAlignment";
			// 
			// radioTop
			// 
			this.radioTop.AutoSize = true;
			this.radioTop.Location = new System.Drawing.Point(6, 19);
			this.radioTop.Name = "radioTop";
			this.radioTop.Size = new System.Drawing.Size(97, 17);
			this.radioTop.TabIndex = 0;
			this.radioTop.TabStop = true;
			this.radioTop.Text = "~TopAlignment";
			this.radioTop.UseVisualStyleBackColor = true;
			// 
			// radioBottom
			// 
			this.radioBottom.AutoSize = true;
			this.radioBottom.Location = new System.Drawing.Point(6, 61);
			this.radioBottom.Name = "radioBottom";
			this.radioBottom.Size = new System.Drawing.Size(111, 17);
			this.radioBottom.TabIndex = 2;
			this.radioBottom.TabStop = true;
			this.radioBottom.Text = "~BottomAlignment";
			this.radioBottom.UseVisualStyleBackColor = true;
			// 
			// radioVerticalCenter
			// 
			this.radioVerticalCenter.AutoSize = true;
			this.radioVerticalCenter.Location = new System.Drawing.Point(6, 40);
			this.radioVerticalCenter.Name = "radioVerticalCenter";
			this.radioVerticalCenter.Size = new System.Drawing.Size(144, 17);
			this.radioVerticalCenter.TabIndex = 1;
			this.radioVerticalCenter.TabStop = true;
			this.radioVerticalCenter.Text = "~CenterAlignmentVertical";
			this.radioVerticalCenter.UseVisualStyleBackColor = true;
			// 
			// groupBoxHorizontal
			// 
			this.groupBoxHorizontal.Controls.Add(this.radioHorizontalCenter);
			this.groupBoxHorizontal.Controls.Add(this.radioRight);
			this.groupBoxHorizontal.Controls.Add(this.radioLeft);
			this.groupBoxHorizontal.Location = new System.Drawing.Point(6, 19);
			this.groupBoxHorizontal.Name = "groupBoxHorizontal";
			this.groupBoxHorizontal.Size = new System.Drawing.Size(90, 86);
			this.groupBoxHorizontal.TabIndex = 0;
			this.groupBoxHorizontal.TabStop = false;
			this.groupBoxHorizontal.Text = "~HorizontalAlignment";
			// 
			// radioHorizontalCenter
			// 
			this.radioHorizontalCenter.AutoSize = true;
			this.radioHorizontalCenter.Location = new System.Drawing.Point(6, 40);
			this.radioHorizontalCenter.Name = "radioHorizontalCenter";
			this.radioHorizontalCenter.Size = new System.Drawing.Size(156, 17);
			this.radioHorizontalCenter.TabIndex = 1;
			this.radioHorizontalCenter.TabStop = true;
			this.radioHorizontalCenter.Text = "~CenterAlignmentHorizontal";
			this.radioHorizontalCenter.UseVisualStyleBackColor = true;
			// 
			// radioRight
			// 
			this.radioRight.AutoSize = true;
			this.radioRight.Location = new System.Drawing.Point(6, 61);
			this.radioRight.Name = "radioRight";
			this.radioRight.Size = new System.Drawing.Size(103, 17);
			this.radioRight.TabIndex = 2;
			this.radioRight.TabStop = true;
			this.radioRight.Text = "~RightAlignment";
			this.radioRight.UseVisualStyleBackColor = true;
			// 
			// radioLeft
			// 
			this.radioLeft.AutoSize = true;
			this.radioLeft.Location = new System.Drawing.Point(6, 19);
			this.radioLeft.Name = "radioLeft";
			this.radioLeft.Size = new System.Drawing.Size(96, 17);
			this.radioLeft.TabIndex = 0;
			this.radioLeft.TabStop = true;
			this.radioLeft.Text = "~LeftAlignment";
			this.radioLeft.UseVisualStyleBackColor = true;
			// 
			// groupBoxScale
			// 
			this.groupBoxScale.Controls.Add(this.labelY);
			this.groupBoxScale.Controls.Add(this.labelX);
			this.groupBoxScale.Controls.Add(this.textBoxScaleX);
			this.groupBoxScale.Controls.Add(this.textBoxScaleY);
			this.groupBoxScale.Location = new System.Drawing.Point(223, 43);
			this.groupBoxScale.Name = "groupBoxScale";
			this.groupBoxScale.Size = new System.Drawing.Size(198, 81);
			this.groupBoxScale.TabIndex = 2;
			this.groupBoxScale.TabStop = false;
			this.groupBoxScale.Text = "~LabelScale";
			// 
			// labelY
			// 
			this.labelY.AutoSize = true;
			this.labelY.Location = new System.Drawing.Point(34, 48);
			this.labelY.Name = "labelY";
			this.labelY.Size = new System.Drawing.Size(12, 13);
			this.labelY.TabIndex = 2;
			this.labelY.Text = "y";
			// 
			// labelX
			// 
			this.labelX.AutoSize = true;
			this.labelX.Location = new System.Drawing.Point(34, 22);
			this.labelX.Name = "labelX";
			this.labelX.Size = new System.Drawing.Size(12, 13);
			this.labelX.TabIndex = 0;
			this.labelX.Text = "x";
			// 
			// textBoxScaleX
			// 
			this.textBoxScaleX.Location = new System.Drawing.Point(52, 19);
			this.textBoxScaleX.Name = "textBoxScaleX";
			this.textBoxScaleX.Size = new System.Drawing.Size(87, 20);
			this.textBoxScaleX.TabIndex = 1;
			this.textBoxScaleX.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			// 
			// textBoxScaleY
			// 
			this.textBoxScaleY.Location = new System.Drawing.Point(52, 45);
			this.textBoxScaleY.Name = "textBoxScaleY";
			this.textBoxScaleY.Size = new System.Drawing.Size(87, 20);
			this.textBoxScaleY.TabIndex = 3;
			this.textBoxScaleY.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			// 
			// labelDegrees
			// 
			this.labelDegrees.AutoSize = true;
			this.labelDegrees.Location = new System.Drawing.Point(368, 133);
			this.labelDegrees.Name = "labelDegrees";
			this.labelDegrees.Size = new System.Drawing.Size(90, 13);
			this.labelDegrees.TabIndex = 5;
			this.labelDegrees.Text = "~AngularDegrees";
			// 
			// labelRotation
			// 
			this.labelRotation.AutoSize = true;
			this.labelRotation.Location = new System.Drawing.Point(222, 133);
			this.labelRotation.Name = "labelRotation";
			this.labelRotation.Size = new System.Drawing.Size(80, 13);
			this.labelRotation.TabIndex = 3;
			this.labelRotation.Text = "~LabelRotation";
			// 
			// textBoxRotation
			// 
			this.textBoxRotation.Location = new System.Drawing.Point(275, 130);
			this.textBoxRotation.Name = "textBoxRotation";
			this.textBoxRotation.Size = new System.Drawing.Size(87, 20);
			this.textBoxRotation.TabIndex = 4;
			this.textBoxRotation.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			// 
			// ButtonApply
			// 
			this.ButtonApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ButtonApply.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ButtonApply.Location = new System.Drawing.Point(250, 243);
			this.ButtonApply.Name = "ButtonApply";
			this.ButtonApply.Size = new System.Drawing.Size(90, 23);
			this.ButtonApply.TabIndex = 9;
			this.ButtonApply.Text = "~ButtonApply";
			this.ButtonApply.UseVisualStyleBackColor = true;
			this.ButtonApply.Click += new System.EventHandler(this.buttonApply_Click);
			// 
			// ButtonCancel
			// 
			this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ButtonCancel.Location = new System.Drawing.Point(169, 243);
			this.ButtonCancel.Name = "ButtonCancel";
			this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
			this.ButtonCancel.TabIndex = 8;
			this.ButtonCancel.Text = "~ButtonCancel";
			this.ButtonCancel.UseVisualStyleBackColor = true;
			this.ButtonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// ButtonOK
			// 
			this.ButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ButtonOK.Location = new System.Drawing.Point(88, 243);
			this.ButtonOK.Name = "ButtonOK";
			this.ButtonOK.Size = new System.Drawing.Size(75, 23);
			this.ButtonOK.TabIndex = 7;
			this.ButtonOK.Text = "~ButtonOK";
			this.ButtonOK.UseVisualStyleBackColor = true;
			this.ButtonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonFindTarget
			// 
			this.buttonFindTarget.Location = new System.Drawing.Point(245, 173);
			this.buttonFindTarget.Name = "buttonFindTarget";
			this.buttonFindTarget.Size = new System.Drawing.Size(156, 23);
			this.buttonFindTarget.TabIndex = 6;
			this.buttonFindTarget.Text = "~ButtonFindTarget";
			this.buttonFindTarget.UseVisualStyleBackColor = true;
			this.buttonFindTarget.Click += new System.EventHandler(this.buttonFindTarget_Click);
			// 
			// _f6a6_
			// 
			this._f6a6_.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			// 
			// _f29_
			// 
			this._f29_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._f29_.Location = new System.Drawing.Point(346, 243);
			this._f29_.Name = "_f29_";
			this._f29_.Size = new System.Drawing.Size(75, 23);
			this._f29_.TabIndex = 29;
			this._f29_.Text = "~ButtonHelp";
			this._f29_.UseVisualStyleBackColor = true;
			this._f29_.Click += new System.EventHandler(this.buttonHelp_Click);
			// 
			// comboBoxLayer
			// 
			this.comboBoxLayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxLayer.FormattingEnabled = true;
			this.comboBoxLayer.Location = new System.Drawing.Point(172, 12);
			this.comboBoxLayer.Name = "comboBoxLayer";
			this.comboBoxLayer.Size = new System.Drawing.Size(249, 21);
			this.comboBoxLayer.TabIndex = 31;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(86, 15);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(66, 13);
			this.label3.TabIndex = 30;
			this.label3.Text = "~LabelLayer";
			// 
			// TextLabelDialog
			// 
			this.AcceptButton = this.ButtonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.ButtonCancel;
			this.ClientSize = new System.Drawing.Size(433, 278);
			this.Controls.Add(this.comboBoxLayer);
			this.Controls.Add(this.label3);
			this.Controls.Add(this._f29_);
			this.Controls.Add(this.buttonFindTarget);
			this.Controls.Add(this.ButtonApply);
			this.Controls.Add(this.ButtonCancel);
			this.Controls.Add(this.ButtonOK);
			this.Controls.Add(this.groupBoxScale);
			this.Controls.Add(this.labelDegrees);
			this.Controls.Add(this.labelRotation);
			this.Controls.Add(this.textBoxRotation);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBoxAlignment);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TextLabelDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "~TitleDoDisplayAttributeText";
			this.Activated += new System.EventHandler(this.DoDisplayAttributeText_Activated);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DoDisplayAttributeText_FormClosed);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBoxAlignment.ResumeLayout(false);
			this.groupBoxVertical.ResumeLayout(false);
			this.groupBoxVertical.PerformLayout();
			this.groupBoxHorizontal.ResumeLayout(false);
			this.groupBoxHorizontal.PerformLayout();
			this.groupBoxScale.ResumeLayout(false);
			this.groupBoxScale.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
