/*
 * A modal Windows Forms dialog for choosing one of three connection operators, each shown as an
 * image radio button. The constructor tags each button with its operator, checks the one equal to
 * the passed value, replaces the "~" texts through DSD.ReplaceTildeTexts and stores the help
 * callback. After the dialog closes, the caller reads ConverterType, which returns the checked
 * button's tag. OK and Cancel set DialogResult, and Help calls the callback with a fixed topic
 * key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;



namespace FS5FunctionDiagram
{
	/// <summary>
	/// Modal dialog that picks how signal lines are joined. Each radio button carries its
	/// ConnectionOperator in Tag, which ConverterType reads back.
	/// </summary>
	internal class SignalLinkDialog : Form
	{
		private OpenHelp _invokeHelpDelegate = null;

		private Button buttonOK;
		private Button buttonCancel;
		private Button buttonHelp;
		private RadioButton radioButtonOr;
		private RadioButton radioButtonAnd;
		private RadioButton radioButtonAnd2;
		private GroupBox groupBoxRepresentation;
		private ToolTip toolTip;
		private TableLayoutPanel tableLayoutPanelRepresentation;
		private TableLayoutPanel tableLayoutPanelButtons;

        internal ConnectionOperator ConverterType
        {
            get
            {
                // Only controls of exactly type RadioButton count, and the first checked one wins.
                // If none is checked, for example because conType matched no tag, the result falls
                // back to Or.
                foreach (Control c in tableLayoutPanelRepresentation.Controls)
                    if (c.GetType() == typeof(RadioButton) && (c as RadioButton).Checked)
                        return (ConnectionOperator)c.Tag;
                return ConnectionOperator.Or;
            }
        }

		private Dictionary<Control, String> controlOriginalTextDic = new Dictionary<Control, string>();

		private System.ComponentModel.IContainer components = null;

		internal SignalLinkDialog(ConnectionOperator conType, OpenHelp openHelp) : base()
        {
            InitializeComponent();

            // Tags must be set before the loop below matches conType against them. The getter
            // casts Tag directly, so each radio button in the panel needs one.
            radioButtonOr.Tag = ConnectionOperator.Or;
            radioButtonAnd.Tag = ConnectionOperator.And;
            radioButtonAnd2.Tag = ConnectionOperator.And2;

            // set checked value
            foreach (Control c in tableLayoutPanelRepresentation.Controls)
                if (c.GetType() == typeof(RadioButton) && c.Tag != null && c.Tag is ConnectionOperator && ((ConnectionOperator)c.Tag).Equals(conType))
                    (c as RadioButton).Checked = true;


            // This runs after InitializeComponent, so the "~" texts it sets already exist to be
            // replaced.
            DSD.ReplaceTildeTexts(this, DSD.TranslateDic, toolTip);

            this._invokeHelpDelegate = openHelp;
       }

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Escape also ends here, because this button is the form's CancelButton.
		/// </summary>
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void buttonHelp_Click(object sender, EventArgs e)
		{
			// With no callback, Help does nothing.
			if (this._invokeHelpDelegate != null) {
				this._invokeHelpDelegate("dsd-signal-line-connection-dialog");
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			this.buttonHelp = new Button();
			this.radioButtonAnd = new RadioButton();
			this.radioButtonAnd2 = new RadioButton();
			this.radioButtonOr = new RadioButton();
			this.groupBoxRepresentation = new GroupBox();
			this.tableLayoutPanelRepresentation = new TableLayoutPanel();
			this.toolTip = new ToolTip(this.components);
			this.tableLayoutPanelButtons = new TableLayoutPanel();
			this.groupBoxRepresentation.SuspendLayout();
			this.tableLayoutPanelRepresentation.SuspendLayout();
			this.tableLayoutPanelButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.buttonOK.Location = new Point(15, 19);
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
			this.buttonCancel.Location = new Point(96, 19);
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
			this.buttonHelp.Location = new Point(177, 19);
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.Size = new Size(75, 23);
			this.buttonHelp.TabIndex = 2;
			this.buttonHelp.Text = "~ButtonHelp";
			this.buttonHelp.UseVisualStyleBackColor = true;
			this.buttonHelp.Click += new EventHandler(this.buttonHelp_Click);
			// 
			// radioButtonAnd
			// 
			this.radioButtonAnd.FlatAppearance.BorderColor = Color.Black;
			this.radioButtonAnd.Image = FS5FunctionDiagram.Properties.Resources.icon_conn_and;
			this.radioButtonAnd.Location = new Point(18, 45);
			this.radioButtonAnd.Name = "radioButtonAnd";
			this.radioButtonAnd.Size = new Size(85, 32);
			this.radioButtonAnd.TabIndex = 1;
			this.radioButtonAnd.TabStop = true;
			this.radioButtonAnd.UseVisualStyleBackColor = true;
			// 
			// radioButtonAnd2
			// 
			this.radioButtonAnd2.FlatAppearance.BorderColor = Color.Black;
			this.radioButtonAnd2.Image = FS5FunctionDiagram.Properties.Resources.icon_conn_and2;
			this.radioButtonAnd2.Location = new Point(18, 83);
			this.radioButtonAnd2.Name = "radioButtonAnd2";
			this.radioButtonAnd2.Size = new Size(85, 32);
			this.radioButtonAnd2.TabIndex = 2;
			this.radioButtonAnd2.TabStop = true;
			this.radioButtonAnd2.UseVisualStyleBackColor = true;
			// 
			// radioButtonOr
			// 
			this.radioButtonOr.FlatAppearance.BorderColor = Color.White;
			this.radioButtonOr.Image = FS5FunctionDiagram.Properties.Resources.icon_conn_or;
			this.radioButtonOr.Location = new Point(18, 7);
			this.radioButtonOr.Name = "radioButtonOr";
			this.radioButtonOr.Size = new Size(85, 32);
			this.radioButtonOr.TabIndex = 0;
			this.radioButtonOr.TabStop = true;
			this.radioButtonOr.UseVisualStyleBackColor = true;
			// 
			// groupBoxRepresentation
			// 
			this.groupBoxRepresentation.Controls.Add(this.tableLayoutPanelRepresentation);
			this.groupBoxRepresentation.Location = new Point(65, 12);
			this.groupBoxRepresentation.Name = "groupBoxRepresentation";
			this.groupBoxRepresentation.Size = new Size(133, 147);
			this.groupBoxRepresentation.TabIndex = 0;
			this.groupBoxRepresentation.TabStop = false;
			this.groupBoxRepresentation.Text = "~LabelRepresentation";
			// 
			// tableLayoutPanelRepresentation
			// 
			this.tableLayoutPanelRepresentation.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.tableLayoutPanelRepresentation.ColumnCount = 3;
			this.tableLayoutPanelRepresentation.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tableLayoutPanelRepresentation.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanelRepresentation.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tableLayoutPanelRepresentation.Controls.Add(this.radioButtonAnd2, 1, 3);
			this.tableLayoutPanelRepresentation.Controls.Add(this.radioButtonOr, 1, 1);
			this.tableLayoutPanelRepresentation.Controls.Add(this.radioButtonAnd, 1, 2);
			this.tableLayoutPanelRepresentation.Location = new Point(6, 19);
			this.tableLayoutPanelRepresentation.Name = "tableLayoutPanelRepresentation";
			this.tableLayoutPanelRepresentation.RowCount = 5;
			this.tableLayoutPanelRepresentation.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			this.tableLayoutPanelRepresentation.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelRepresentation.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelRepresentation.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelRepresentation.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			this.tableLayoutPanelRepresentation.Size = new Size(121, 122);
			this.tableLayoutPanelRepresentation.TabIndex = 0;
			// 
			// tableLayoutPanelButtons
			// 
			this.tableLayoutPanelButtons.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.tableLayoutPanelButtons.ColumnCount = 4;
			this.tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanelButtons.Controls.Add(this.buttonOK, 1, 1);
			this.tableLayoutPanelButtons.Controls.Add(this.buttonCancel, 2, 1);
			this.tableLayoutPanelButtons.Controls.Add(this.buttonHelp, 3, 1);
			this.tableLayoutPanelButtons.Location = new Point(10, 164);
			this.tableLayoutPanelButtons.Name = "tableLayoutPanelButtons";
			this.tableLayoutPanelButtons.RowCount = 2;
			this.tableLayoutPanelButtons.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			this.tableLayoutPanelButtons.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelButtons.Size = new Size(255, 45);
			this.tableLayoutPanelButtons.TabIndex = 1;
			// 
			// SignalLinkDialog
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(268, 212);
			this.Controls.Add(this.tableLayoutPanelButtons);
			this.Controls.Add(this.groupBoxRepresentation);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SignalLinkDialog";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "~TitleSignalLink";
			this.groupBoxRepresentation.ResumeLayout(false);
			this.tableLayoutPanelRepresentation.ResumeLayout(false);
			this.tableLayoutPanelButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
