/*
 * Provides the modal dialog for choosing a text format. The shared base builds a two-column table:
 * font and colour buttons, then two alignment lists, then whatever rows a subclass adds, then OK
 * and Cancel. A subclass constructor must call AddFormatRows first, add its own controls to the
 * free rows, and call Finish last with the next unused row. Finish adds the table to the form and
 * runs DSD.ReplaceTildeTexts over it. The font and colour dialogs write into the textFont and
 * textColor fields, and the caller reads the results back through the properties after the dialog
 * closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FS5FunctionDiagram
{
    /// <summary>
    /// What the text format windows share: font and colour buttons, alignment lists, the frame
    /// box and OK/Cancel in a two-column table.
    /// </summary>
    internal class TextFormatForm : Form
    {
        /// <summary>
        /// These hold the working choice. They start as the values passed to the constructor and
        /// are replaced only when a font or colour dialog ends with OK.
        /// </summary>
        protected Font textFont;
        protected Color textColor;

        /// <summary>
        /// Rows are filled by the subclass through AddFormatRows, its own Controls.Add calls and
        /// Finish, so row numbers must not collide.
        /// </summary>
        protected TableLayoutPanel table = new TableLayoutPanel();
        private Button buttonColor = new Button();
        protected CheckBox checkBoxFrame = new CheckBox();
        private ComboBox comboBoxHAlign = new ComboBox();
        private ComboBox comboBoxVAlign = new ComboBox();
        protected Button buttonOK = new Button();
        private ToolTip toolTip = new ToolTip();

        protected TextFormatForm(string titleKey, Font font, Color textColor, bool frame, HorizontalAlignment hAlign, VerticalAlignment vAlign)
        {
            this.textFont = font;
            this.textColor = textColor;

            // The title is a tilde key like the other texts, so it stays as given until Finish
            // calls ReplaceTildeTexts.
            Text = titleKey;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            // With GrowAndShrink the form sizes itself to the docked, auto-sized table, so each
            // subclass gets a fitting window without setting a size.
            base.AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            table.ColumnCount = 2;
            table.AutoSize = true;
            table.Dock = DockStyle.Fill;
            table.Padding = new Padding(6);

            checkBoxFrame.Text = "~CheckBoxFrame";
            checkBoxFrame.AutoSize = true;
            checkBoxFrame.Checked = frame;
            comboBoxHAlign.DropDownStyle = ComboBoxStyle.DropDownList;
            // The enum values themselves are the list items. This is why HAlign and VAlign can
            // cast SelectedItem straight back to the enum types.
            comboBoxHAlign.Items.AddRange(new object[] { HorizontalAlignment.Left, HorizontalAlignment.Centered, HorizontalAlignment.Right });
            comboBoxHAlign.SelectedItem = hAlign;
            comboBoxVAlign.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxVAlign.Items.AddRange(new object[] { VerticalAlignment.Top, VerticalAlignment.Centered, VerticalAlignment.Bottom });
            comboBoxVAlign.SelectedItem = vAlign;
        }

        /// <summary>Font and colour buttons in the row, the alignment lists in the next.</summary>
        protected void AddFormatRows(int row)
        {
            Button buttonFont = new Button();
            buttonFont.Text = "~ButtonFont";
            buttonFont.AutoSize = true;
            buttonFont.Click += new EventHandler(buttonFont_Click);
            buttonColor.Text = "~ButtonColor";
            buttonColor.AutoSize = true;
            // The button's background acts as a swatch of the current colour; buttonColor_Click
            // keeps it in step.
            buttonColor.BackColor = textColor;
            buttonColor.Click += new EventHandler(buttonColor_Click);
            table.Controls.Add(buttonFont, 0, row);
            table.Controls.Add(buttonColor, 1, row);
            table.Controls.Add(comboBoxHAlign, 0, row + 1);
            table.Controls.Add(comboBoxVAlign, 1, row + 1);
        }

        /// <summary>OK and Cancel in the last row; then the table is shown and its texts translated.</summary>
        protected void Finish(int row)
        {
            Button buttonCancel = new Button();
            buttonOK.Text = "~ButtonOK";
            buttonOK.DialogResult = DialogResult.OK;
            buttonCancel.Text = "~ButtonCancel";
            buttonCancel.DialogResult = DialogResult.Cancel;
            // Pressing Esc triggers buttonCancel. Both buttons carry a DialogResult, so clicking
            // either one closes the modal form with that result.
            CancelButton = buttonCancel;
            table.Controls.Add(buttonOK, 0, row);
            table.Controls.Add(buttonCancel, 1, row);
            Controls.Add(table);

            // Called only after the table is on the form, so every row added before Finish is part
            // of the control tree handed over here.
            DSD.ReplaceTildeTexts(this, DSD.TranslateDic, toolTip);
        }

        internal Color TextColor { get { return textColor; } }
        internal HorizontalAlignment HAlign { get { return (HorizontalAlignment)comboBoxHAlign.SelectedItem; } }
        internal VerticalAlignment VAlign { get { return (VerticalAlignment)comboBoxVAlign.SelectedItem; } }

        private void buttonFont_Click(object sender, EventArgs e)
        {
            using (FontDialog dlg = new FontDialog())
            {
                dlg.Font = textFont;
                // On Cancel textFont keeps its previous value, which SelectedFont then still
                // returns.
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
                    // Repaint the swatch so it matches the colour that TextColor will report.
                    buttonColor.BackColor = textColor;
                }
            }
        }
    }

    /// <summary>
    /// Chooses the text format that "transfer format" copies onto text boxes: font, colour,
    /// frame, alignment and auto size, optionally also as the default for new text boxes.
    /// </summary>
    internal class TextFormatDialog : TextFormatForm
    {
        private CheckBox checkBoxAutoSize = new CheckBox();
        private CheckBox checkBoxSetAsDefault = new CheckBox();

        /// <summary>
        /// Layout: row 0 font and colour, row 1 alignments, row 2 frame and auto size, row 3
        /// set-as-default, row 4 OK and Cancel.
        /// </summary>
        internal TextFormatDialog(Font font, Color textColor, bool drawFrame, HorizontalAlignment hAlign, VerticalAlignment vAlign, bool autoSize, OpenHelp openHelp)
            : base("~TitleTextFormat", font, textColor, drawFrame, hAlign, vAlign)
        {
            checkBoxAutoSize.Text = "~CheckBoxNegate";
            checkBoxAutoSize.AutoSize = true;
            checkBoxAutoSize.Checked = autoSize;
            checkBoxSetAsDefault.Text = "~CheckBoxSetAsDefault";
            checkBoxSetAsDefault.AutoSize = true;
            // Enter confirms through buttonOK. The base sets only CancelButton, so each subclass
            // chooses its own accept button.
            AcceptButton = buttonOK;

            AddFormatRows(0);
            table.Controls.Add(checkBoxFrame, 0, 2);
            table.Controls.Add(checkBoxAutoSize, 1, 2);
            table.Controls.Add(checkBoxSetAsDefault, 0, 3);
            // Finish takes row 4 because rows 0 to 3 are already used above; it must come after
            // every other Controls.Add call.
            Finish(4);
        }

        internal Font SelectedFont { get { return textFont; } }
        internal bool DrawFrame { get { return checkBoxFrame.Checked; } }
        /// <summary>
        /// The new modifier hides Form.AutoSize. Code holding a TextFormatDialog reference gets the
        /// check box state, while code holding a Form reference still gets the form's sizing flag.
        /// </summary>
        internal new bool AutoSize { get { return checkBoxAutoSize.Checked; } }
        internal bool SetAsDefault { get { return checkBoxSetAsDefault.Checked; } }
    }
}
