/*
 * Dialog that asks for a designation and a count of terminals, or of wires when isCable is set,
 * for a new strip in a named circuit. The constructor stores the caller's values and the Load
 * handler copies them into the controls. ButtonOK_Click validates the input and writes it back to
 * the public fields designation and numberOfTerms before closing with OK. The caller reads those
 * fields after an OK result; on Cancel they keep the values that were passed in.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using GalriVia;

namespace EvviVan {
	public partial class NewTerminalStripDlg : System.Windows.Forms.Form {
		private System.Windows.Forms.TextBox textBoxDesignation;
		public string designation;
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelObjectId;
        public System.Windows.Forms.Button buttonHelp;
        public System.Windows.Forms.Button ButtonCancel;
        public System.Windows.Forms.Button ButtonOK;
		private System.Windows.Forms.Label labelNumberOfTerms;
		private System.Windows.Forms.NumericUpDown numericNumberOfTerms;
		private System.Windows.Forms.Label labelRange;
		public int numberOfTerms;
		/// <summary>
		/// Only its keys are used: the entered text is looked up as a key to detect a duplicate
		/// designation. A null argument is replaced by an empty table, so the lookup never meets
		/// null.
		/// </summary>
		private System.Collections.Hashtable existingDesignations;
		private TextBox textBoxCircuit;
		private GroupBox groupBox1;
		private string circuitName;
		private bool isCable;
		/// <summary>
		/// Upper bound applied to the count field on load.
		/// </summary>
		private int maximum;

		public NewTerminalStripDlg(string dsg, System.Collections.Hashtable existing_dsgs, int number_of_terms,
             string circuit_name, int max, bool is_cbl) {
			this.InitializeComponent();
			SharedResources.TranslateControls(this);
			// The help button is routed through SharedResources.ReplaceHelpButton to the help
			// handler, which opens the same topic as a click.
			SharedResources.ReplaceHelpButton(this, buttonHelp, new System.ComponentModel.CancelEventHandler(this.help));
			try {
				designation = dsg;
				existingDesignations = existing_dsgs;
				if (existingDesignations == null)
					existingDesignations = new Hashtable();
				numberOfTerms = number_of_terms;
				circuitName = circuit_name;
				isCable = is_cbl;
				maximum = max;
			} catch { }
		}

		/// <summary>
		/// Sets Value before Maximum; if the caller's maximum is below the count, lowering Maximum
		/// pulls Value down to it. The range label then shows the final bounds, for example (1..48)
		/// for a maximum of 48.
		/// </summary>
		private void NewTerminalStripDlg_Load(object sender, System.EventArgs e) {
			if (circuitName != null)
				textBoxCircuit.Text = circuitName;
			textBoxDesignation.Text = designation;
			numericNumberOfTerms.Value = numberOfTerms;
			numericNumberOfTerms.Maximum = maximum;
			labelRange.Text = String.Format("({0}..{1})", numericNumberOfTerms.Minimum, numericNumberOfTerms.Maximum);
			// For a cable, the title and the count label switch to the wire wording.
			if (isCable) {
                Text = SharedResources.TransProg("~TitleNewCable");
				labelNumberOfTerms.Text = SharedResources.TransProg("~LabelNumberOfWires");
			}
		}

		private void ButtonOK_Click(object sender, System.EventArgs e) {
			// DialogResult.None keeps the dialog open; the OK button presets none, since under Mono a preset result closes the dialog before this check.
			if (textBoxDesignation.Text.Length < 1) {
				MessageBox.Show(SharedResources.TransProg("~ErrorInvalidInput"), "FluidDraw Demo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				DialogResult = DialogResult.None;
				return;
			}
			// The lookup is an exact key match on the entered text; a duplicate is accepted only
			// when the user answers Yes.
			if (existingDesignations.ContainsKey(textBoxDesignation.Text) && MessageBox.Show(SharedResources.TransProg("~QuestionAcceptDuplicatedIdentificationLabel"), "FluidDraw Demo", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) {
				DialogResult = DialogResult.None;
				return;
			}
			// The fields are written only after both checks pass.
			designation = textBoxDesignation.Text;
			numberOfTerms = (int)numericNumberOfTerms.Value;
			DialogResult = DialogResult.OK;
		}

		private void buttonHelp_Click(object sender, System.EventArgs e) {
			if (isCable)
				SharedResources.OpenHelp(this, "dialog-new-cable");
			else
				SharedResources.OpenHelp(this, "dialog-new-term-strip");
		}

		/// <summary>
		/// Cancels the event so that only the help topic is shown.
		/// </summary>
		private void help(object sender, CancelEventArgs e) {
			e.Cancel = true;
			buttonHelp_Click(sender, new EventArgs());
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.textBoxCircuit = new System.Windows.Forms.TextBox();
            this.labelObjectId = new System.Windows.Forms.Label();
            this.textBoxDesignation = new System.Windows.Forms.TextBox();
			this.labelNumberOfTerms = new System.Windows.Forms.Label();
			this.numericNumberOfTerms = new System.Windows.Forms.NumericUpDown();
			this.labelRange = new System.Windows.Forms.Label();
			this.buttonHelp = new System.Windows.Forms.Button();
			this.ButtonCancel = new System.Windows.Forms.Button();
			this.ButtonOK = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericNumberOfTerms)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.textBoxCircuit);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(282, 45);
			this.groupBox1.TabIndex = 5;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "~ColumnHeaderContainingCircuit";
			// 
			// textBoxCircuit
			// 
			this.textBoxCircuit.Location = new System.Drawing.Point(5, 19);
			this.textBoxCircuit.Name = "_f1870_";
			this.textBoxCircuit.ReadOnly = true;
			this.textBoxCircuit.Size = new System.Drawing.Size(271, 20);
			this.textBoxCircuit.TabIndex = 0;
			// 
			// labelObjectId
			// 
			this.labelObjectId.AutoSize = true;
			this.labelObjectId.Location = new System.Drawing.Point(17, 66);
			this.labelObjectId.Name = "_fabb_";
			this.labelObjectId.Size = new System.Drawing.Size(56, 13);
			this.labelObjectId.TabIndex = 0;
			this.labelObjectId.Text = "~ObjectID";
			// 
			// textBoxDesignation
			// 
			this.textBoxDesignation.Location = new System.Drawing.Point(151, 63);
			this.textBoxDesignation.Name = "_f9fe_";
			this.textBoxDesignation.Size = new System.Drawing.Size(137, 20);
			this.textBoxDesignation.TabIndex = 1;
			// 
			// labelNumberOfTerms
			// 
			this.labelNumberOfTerms.AutoSize = true;
			this.labelNumberOfTerms.Location = new System.Drawing.Point(17, 91);
			this.labelNumberOfTerms.Name = "_f186e_";
			this.labelNumberOfTerms.Size = new System.Drawing.Size(133, 13);
			this.labelNumberOfTerms.TabIndex = 2;
			this.labelNumberOfTerms.Text = "~LabelNumberOfTerminals";
			// 
			// numericNumberOfTerms
			// 
			this.numericNumberOfTerms.Location = new System.Drawing.Point(151, 89);
			this.numericNumberOfTerms.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.numericNumberOfTerms.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericNumberOfTerms.Name = "_fa84_";
			this.numericNumberOfTerms.Size = new System.Drawing.Size(88, 20);
			this.numericNumberOfTerms.TabIndex = 3;
			this.numericNumberOfTerms.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
			// 
			// labelRange
			// 
			this.labelRange.AutoSize = true;
			this.labelRange.Location = new System.Drawing.Point(245, 91);
			this.labelRange.Name = "_f186f_";
			this.labelRange.Size = new System.Drawing.Size(49, 13);
			this.labelRange.TabIndex = 4;
			this.labelRange.Text = "(1..1000)";
			// 
			// buttonHelp
			// 
			this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonHelp.Location = new System.Drawing.Point(219, 130);
			this.buttonHelp.Name = "_f29_";
			this.buttonHelp.Size = new System.Drawing.Size(75, 23);
			this.buttonHelp.TabIndex = 8;
			this.buttonHelp.Text = "~ButtonHelp";
			this.buttonHelp.UseVisualStyleBackColor = true;
			this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
			// 
			// ButtonCancel
			// 
			this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ButtonCancel.Location = new System.Drawing.Point(138, 130);
			this.ButtonCancel.Name = "ButtonCancel";
			this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
			this.ButtonCancel.TabIndex = 7;
			this.ButtonCancel.Text = "~ButtonCancel";
			this.ButtonCancel.UseVisualStyleBackColor = true;
			// 
			// ButtonOK
			// 
			this.ButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.None;
			this.ButtonOK.Location = new System.Drawing.Point(57, 130);
			this.ButtonOK.Name = "ButtonOK";
			this.ButtonOK.Size = new System.Drawing.Size(75, 23);
			this.ButtonOK.TabIndex = 6;
			this.ButtonOK.Text = "~ButtonOK";
			this.ButtonOK.UseVisualStyleBackColor = true;
			this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
			// 
			// NewTerminalStripDlg
			// 
			this.AcceptButton = this.ButtonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.ButtonCancel;
			this.ClientSize = new System.Drawing.Size(306, 165);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.labelRange);
			this.Controls.Add(this.numericNumberOfTerms);
			this.Controls.Add(this.labelNumberOfTerms);
			this.Controls.Add(this.textBoxDesignation);
			this.Controls.Add(this.labelObjectId);
			this.Controls.Add(this.buttonHelp);
			this.Controls.Add(this.ButtonCancel);
			this.Controls.Add(this.ButtonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NewTerminalStripDlg";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "~TitleNewTerminalStrip";
			this.Load += new System.EventHandler(this.NewTerminalStripDlg_Load);
			((System.ComponentModel.ISupportInitialize)(this.numericNumberOfTerms)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
    }
}
