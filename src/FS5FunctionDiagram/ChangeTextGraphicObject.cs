/*
 * Builds the text-box editing form on top of TextFormatForm and reuses its table, frame check box,
 * font and layout helpers. The constructor seeds the text, negate and size inputs from its
 * arguments and places them in rows 0, 3 and 4 of the inherited table. It leaves rows 1 and 2 to
 * AddFormatRows(1) and ends with Finish(5), one past the last row used. The caller reads the edits
 * back through the internal properties.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FS5FunctionDiagram
{
    /// <summary>
    /// Edits a text box: its text, font, colour, frame, negation, alignment and size.
    /// </summary>
    internal class ChangeTextGraphicObject : TextFormatForm
    {
        private TextBox textBoxText = new TextBox();
        private CheckBox checkBoxNegate = new CheckBox();
        private NumericUpDown numericWidth = new NumericUpDown();
        private NumericUpDown numericHeight = new NumericUpDown();

        internal ChangeTextGraphicObject(string text, bool frame, bool negate, HorizontalAlignment hAlign, VerticalAlignment vAlign,
            Color textColor, int height, int width, Font font, OpenHelp openHelp, int position)
            : base("~TitleTextbox", font, textColor, frame, hAlign, vAlign)
        {
            // AcceptsReturn lets Enter add a new line in the multiline box instead of pressing a
            // default button.
            textBoxText.Multiline = true;
            textBoxText.AcceptsReturn = true;
            textBoxText.Size = new Size(260, 80);
            textBoxText.Text = text;
            // Column cells take their frame from the row, so only free boxes can change it.
            checkBoxFrame.Enabled = position < 0;
            checkBoxNegate.Text = "~CheckBoxNegate";
            checkBoxNegate.AutoSize = true;
            checkBoxNegate.Checked = negate;
            numericWidth.Maximum = numericHeight.Maximum = 100000;
            numericWidth.Minimum = numericHeight.Minimum = 1;
            // Values below 1 are raised to 1 first, because NumericUpDown throws when Value is set
            // below Minimum; a width of 0 becomes 1.
            numericWidth.Value = Math.Max(1, width);
            numericHeight.Value = Math.Max(1, height);

            table.Controls.Add(textBoxText, 0, 0);
            table.SetColumnSpan(textBoxText, 2);
            AddFormatRows(1);
            table.Controls.Add(checkBoxFrame, 0, 3);
            table.Controls.Add(checkBoxNegate, 1, 3);
            table.Controls.Add(numericWidth, 0, 4);
            table.Controls.Add(numericHeight, 1, 4);
            Finish(5);
        }

        internal string TextboxText { get { return textBoxText.Text; } }
        internal Font TextFont { get { return textFont; } }
        internal bool Frame { get { return checkBoxFrame.Checked; } }
        internal bool Negate { get { return checkBoxNegate.Checked; } }
        internal int TextboxWidth { get { return (int)numericWidth.Value; } }
        internal int TextboxHeight { get { return (int)numericHeight.Value; } }
    }
}
