using System;
using System.Drawing;
using System.Windows.Forms;

namespace FS5FunctionDiagram
{
    /// <summary>
    /// Edits a text box: its text, font, colour, frame, negation, alignment and size.
    /// </summary>
    internal class ChangeTextGraphicObject : Form
    {
        private Font textFont;
        private Color textColor;
        private OpenHelp openHelp;
        private int position;

        private TextBox textBoxText = new TextBox();
        private Button buttonFont = new Button();
        private Button buttonColor = new Button();
        private CheckBox checkBoxFrame = new CheckBox();
        private CheckBox checkBoxNegate = new CheckBox();
        private ComboBox comboBoxHAlign = new ComboBox();
        private ComboBox comboBoxVAlign = new ComboBox();
        private NumericUpDown numericWidth = new NumericUpDown();
        private NumericUpDown numericHeight = new NumericUpDown();
        private Button buttonOK = new Button();
        private Button buttonCancel = new Button();
        private ToolTip toolTip = new ToolTip();

        internal ChangeTextGraphicObject(string text, bool frame, bool negate, HorizontalAlignment hAlign, VerticalAlignment vAlign,
            Color textColor, int height, int width, Font font, OpenHelp openHelp, int position)
        {
            this.textFont = font;
            this.textColor = textColor;
            this.openHelp = openHelp;
            this.position = position;

            Text = "~TitleTextbox";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            TableLayoutPanel table = new TableLayoutPanel();
            table.ColumnCount = 2;
            table.AutoSize = true;
            table.Dock = DockStyle.Fill;
            table.Padding = new Padding(6);

            textBoxText.Multiline = true;
            textBoxText.AcceptsReturn = true;
            textBoxText.Size = new Size(260, 80);
            textBoxText.Text = text;
            buttonFont.Text = "~ButtonFont";
            buttonFont.AutoSize = true;
            buttonFont.Click += new EventHandler(buttonFont_Click);
            buttonColor.Text = "~ButtonColor";
            buttonColor.AutoSize = true;
            buttonColor.BackColor = textColor;
            buttonColor.Click += new EventHandler(buttonColor_Click);
            checkBoxFrame.Text = "~CheckBoxFrame";
            checkBoxFrame.AutoSize = true;
            checkBoxFrame.Checked = frame;
            // Column cells take their frame from the row, so only free boxes can change it.
            checkBoxFrame.Enabled = position < 0;
            checkBoxNegate.Text = "~CheckBoxNegate";
            checkBoxNegate.AutoSize = true;
            checkBoxNegate.Checked = negate;
            comboBoxHAlign.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxHAlign.Items.AddRange(new object[] { HorizontalAlignment.Left, HorizontalAlignment.Centered, HorizontalAlignment.Right });
            comboBoxHAlign.SelectedItem = hAlign;
            comboBoxVAlign.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxVAlign.Items.AddRange(new object[] { VerticalAlignment.Top, VerticalAlignment.Centered, VerticalAlignment.Bottom });
            comboBoxVAlign.SelectedItem = vAlign;
            numericWidth.Maximum = numericHeight.Maximum = 100000;
            numericWidth.Minimum = numericHeight.Minimum = 1;
            numericWidth.Value = Math.Max(1, width);
            numericHeight.Value = Math.Max(1, height);
            buttonOK.Text = "~ButtonOK";
            buttonOK.DialogResult = DialogResult.OK;
            buttonCancel.Text = "~ButtonCancel";
            buttonCancel.DialogResult = DialogResult.Cancel;
            CancelButton = buttonCancel;

            table.Controls.Add(textBoxText, 0, 0);
            table.SetColumnSpan(textBoxText, 2);
            table.Controls.Add(buttonFont, 0, 1);
            table.Controls.Add(buttonColor, 1, 1);
            table.Controls.Add(comboBoxHAlign, 0, 2);
            table.Controls.Add(comboBoxVAlign, 1, 2);
            table.Controls.Add(checkBoxFrame, 0, 3);
            table.Controls.Add(checkBoxNegate, 1, 3);
            table.Controls.Add(numericWidth, 0, 4);
            table.Controls.Add(numericHeight, 1, 4);
            table.Controls.Add(buttonOK, 0, 5);
            table.Controls.Add(buttonCancel, 1, 5);
            Controls.Add(table);

            DSD.ReplaceTildeTexts(this, DSD.TranslateDic, toolTip);
        }

        internal string TextboxText { get { return textBoxText.Text; } }
        internal Font TextFont { get { return textFont; } }
        internal Color TextColor { get { return textColor; } }
        internal bool Frame { get { return checkBoxFrame.Checked; } }
        internal bool Negate { get { return checkBoxNegate.Checked; } }
        internal HorizontalAlignment HAlign { get { return (HorizontalAlignment)comboBoxHAlign.SelectedItem; } }
        internal VerticalAlignment VAlign { get { return (VerticalAlignment)comboBoxVAlign.SelectedItem; } }
        internal int TextboxWidth { get { return (int)numericWidth.Value; } }
        internal int TextboxHeight { get { return (int)numericHeight.Value; } }

        private void buttonFont_Click(object sender, EventArgs e)
        {
            using (FontDialog dlg = new FontDialog())
            {
                dlg.Font = textFont;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    textFont = dlg.Font;
            }
        }

        private void buttonColor_Click(object sender, EventArgs e)
        {
            using (ColorDialog dlg = new ColorDialog())
            {
                dlg.Color = textColor;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    textColor = dlg.Color;
                    buttonColor.BackColor = textColor;
                }
            }
        }
    }
}
