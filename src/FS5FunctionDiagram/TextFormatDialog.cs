using System;
using System.Drawing;
using System.Windows.Forms;

namespace FS5FunctionDiagram
{
    /// <summary>
    /// Chooses the text format that "transfer format" copies onto text boxes: font, colour,
    /// frame, alignment and auto size, optionally also as the default for new text boxes.
    /// </summary>
    internal class TextFormatDialog : Form
    {
        private Font selectedFont;
        private Color textColor;
        private OpenHelp openHelp;

        private Button buttonFont = new Button();
        private Button buttonColor = new Button();
        private CheckBox checkBoxFrame = new CheckBox();
        private CheckBox checkBoxAutoSize = new CheckBox();
        private CheckBox checkBoxSetAsDefault = new CheckBox();
        private ComboBox comboBoxHAlign = new ComboBox();
        private ComboBox comboBoxVAlign = new ComboBox();
        private Button buttonOK = new Button();
        private Button buttonCancel = new Button();
        private ToolTip toolTip = new ToolTip();

        internal TextFormatDialog(Font font, Color textColor, bool drawFrame, HorizontalAlignment hAlign, VerticalAlignment vAlign, bool autoSize, OpenHelp openHelp)
        {
            this.selectedFont = font;
            this.textColor = textColor;
            this.openHelp = openHelp;

            Text = "~TitleTextFormat";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            base.AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            TableLayoutPanel table = new TableLayoutPanel();
            table.ColumnCount = 2;
            table.AutoSize = true;
            table.Dock = DockStyle.Fill;
            table.Padding = new Padding(6);

            buttonFont.Text = "~ButtonFont";
            buttonFont.AutoSize = true;
            buttonFont.Click += new EventHandler(buttonFont_Click);
            buttonColor.Text = "~ButtonColor";
            buttonColor.AutoSize = true;
            buttonColor.BackColor = textColor;
            buttonColor.Click += new EventHandler(buttonColor_Click);
            checkBoxFrame.Text = "~CheckBoxFrame";
            checkBoxFrame.AutoSize = true;
            checkBoxFrame.Checked = drawFrame;
            checkBoxAutoSize.Text = "~CheckBoxNegate";
            checkBoxAutoSize.AutoSize = true;
            checkBoxAutoSize.Checked = autoSize;
            checkBoxSetAsDefault.Text = "~CheckBoxSetAsDefault";
            checkBoxSetAsDefault.AutoSize = true;
            comboBoxHAlign.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxHAlign.Items.AddRange(new object[] { HorizontalAlignment.Left, HorizontalAlignment.Centered, HorizontalAlignment.Right });
            comboBoxHAlign.SelectedItem = hAlign;
            comboBoxVAlign.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxVAlign.Items.AddRange(new object[] { VerticalAlignment.Top, VerticalAlignment.Centered, VerticalAlignment.Bottom });
            comboBoxVAlign.SelectedItem = vAlign;
            buttonOK.Text = "~ButtonOK";
            buttonOK.DialogResult = DialogResult.OK;
            buttonCancel.Text = "~ButtonCancel";
            buttonCancel.DialogResult = DialogResult.Cancel;
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;

            table.Controls.Add(buttonFont, 0, 0);
            table.Controls.Add(buttonColor, 1, 0);
            table.Controls.Add(comboBoxHAlign, 0, 1);
            table.Controls.Add(comboBoxVAlign, 1, 1);
            table.Controls.Add(checkBoxFrame, 0, 2);
            table.Controls.Add(checkBoxAutoSize, 1, 2);
            table.Controls.Add(checkBoxSetAsDefault, 0, 3);
            table.Controls.Add(buttonOK, 0, 4);
            table.Controls.Add(buttonCancel, 1, 4);
            Controls.Add(table);

            DSD.ReplaceTildeTexts(this, DSD.TranslateDic, toolTip);
        }

        internal Font SelectedFont { get { return selectedFont; } }
        internal Color TextColor { get { return textColor; } }
        internal bool DrawFrame { get { return checkBoxFrame.Checked; } }
        internal new bool AutoSize { get { return checkBoxAutoSize.Checked; } }
        internal bool SetAsDefault { get { return checkBoxSetAsDefault.Checked; } }
        internal HorizontalAlignment HAlign { get { return (HorizontalAlignment)comboBoxHAlign.SelectedItem; } }
        internal VerticalAlignment VAlign { get { return (VerticalAlignment)comboBoxVAlign.SelectedItem; } }

        private void buttonFont_Click(object sender, EventArgs e)
        {
            using (FontDialog dlg = new FontDialog())
            {
                dlg.Font = selectedFont;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    selectedFont = dlg.Font;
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
