/*
 * Lets the user set the options for a text export: column header, quoted cells, delimiter and
 * character code. The constructor copies the current settings from the shared options object into
 * the controls and fills the list with every encoding the runtime reports. The OK handler writes
 * the flags and delimiter straight back into that same object. It also turns the chosen list entry
 * back into a code page and stores it in the public encoding field.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using GalriVia;

namespace EvviVan
{
    /// <summary>
    /// Options of a text export (parts list, table): column header on/off (_f11af_), cells in
    /// quotes (_f11b0_), column delimiter (_f11b1_) and the character code. OK writes the first
    /// three back into the options and leaves the chosen code page in encoding.
    /// </summary>
    public class TextExportOptionsDialog : Form
    {
        /// <summary>
        /// Stays Encoding.Default until OK is clicked, and also falls back to it when the selected
        /// entry cannot be parsed.
        /// </summary>
        public Encoding encoding = Encoding.Default;
        private ApplicationWindow.ApplicationOptions options;
        private CheckBox checkBoxHeader;
        private CheckBox checkBoxQuote;
        private GroupBox groupBoxDelimiter;
        private RadioButton radioSemicolon;
        private RadioButton radioComma;
        private RadioButton radioTab;
        private GroupBox groupBoxCharacterCode;
        private ComboBox comboBoxCharacterCode;

        public TextExportOptionsDialog(ApplicationWindow.ApplicationOptions opts)
        {
            options = opts;
            InitializeComponent();
            SharedResources.TranslateControls(this);
            checkBoxHeader.Checked = options._f11af_;
            checkBoxQuote.Checked = options._f11b0_;
            // Only ',' and '\t' have their own buttons, so any other stored delimiter is shown as
            // semicolon and is saved as ';' on OK.
            radioComma.Checked = options._f11b1_ == ',';
            radioTab.Checked = options._f11b1_ == '\t';
            radioSemicolon.Checked = !radioComma.Checked && !radioTab.Checked;
            string selected = null;
            foreach (EncodingInfo ei in Encoding.GetEncodings())
            {
                // Each entry starts with the numeric code page and a space, which ButtonOK_Click
                // depends on: an entry such as "850 name" is parsed back to 850.
                string n = ei.CodePage.ToString() + " " + ei.DisplayName;
                comboBoxCharacterCode.Items.Add(n);
                if (Encoding.Default.CodePage == ei.CodePage) selected = n;
            }
            // Preselects the system default code page, or the first entry if the default is not in
            // the list. With no encodings at all, nothing is selected.
            if (selected != null) comboBoxCharacterCode.SelectedItem = selected;
            else if (comboBoxCharacterCode.Items.Count > 0) comboBoxCharacterCode.SelectedIndex = 0;
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            options._f11af_ = checkBoxHeader.Checked;
            options._f11b0_ = checkBoxQuote.Checked;
            options._f11b1_ = radioComma.Checked ? ',' : radioTab.Checked ? '\t' : ';';
            try
            {
                string text = comboBoxCharacterCode.Text;
                // With empty text or no space, IndexOf gives -1 and Substring throws, so the catch
                // falls back to the default encoding.
                encoding = Encoding.GetEncoding(int.Parse(text.Substring(0, text.IndexOf(' '))));
            }
            catch
            {
                encoding = Encoding.Default;
            }
        }

        private void InitializeComponent()
        {
            checkBoxHeader = new CheckBox();
            checkBoxQuote = new CheckBox();
            groupBoxDelimiter = new GroupBox();
            radioSemicolon = new RadioButton();
            radioComma = new RadioButton();
            radioTab = new RadioButton();
            groupBoxCharacterCode = new GroupBox();
            comboBoxCharacterCode = new ComboBox();
            groupBoxDelimiter.SuspendLayout();
            groupBoxCharacterCode.SuspendLayout();
            SuspendLayout();
            checkBoxHeader.Location = new Point(12, 12);
            checkBoxHeader.Size = new Size(260, 20);
            checkBoxHeader.Text = "~OptionExportColumnHeader";
            checkBoxQuote.Location = new Point(12, 36);
            checkBoxQuote.Size = new Size(260, 20);
            checkBoxQuote.Text = "~OptionDoubleQuote";
            groupBoxDelimiter.Location = new Point(12, 62);
            groupBoxDelimiter.Size = new Size(260, 92);
            groupBoxDelimiter.Text = "~LabelColumnDelimiter";
            radioSemicolon.Location = new Point(10, 18);
            radioSemicolon.Size = new Size(240, 20);
            radioSemicolon.Text = "~OptionDelimiterSemicolon";
            radioComma.Location = new Point(10, 42);
            radioComma.Size = new Size(240, 20);
            radioComma.Text = "~OptionDelimiterComma";
            radioTab.Location = new Point(10, 66);
            radioTab.Size = new Size(240, 20);
            radioTab.Text = "~OptionTabulator";
            groupBoxDelimiter.Controls.Add(radioSemicolon);
            groupBoxDelimiter.Controls.Add(radioComma);
            groupBoxDelimiter.Controls.Add(radioTab);
            groupBoxCharacterCode.Location = new Point(12, 160);
            groupBoxCharacterCode.Size = new Size(260, 52);
            groupBoxCharacterCode.Text = "~LabelCharacterCode";
            comboBoxCharacterCode.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxCharacterCode.Location = new Point(10, 20);
            comboBoxCharacterCode.Size = new Size(240, 21);
            groupBoxCharacterCode.Controls.Add(comboBoxCharacterCode);
            ClientSize = new Size(284, 257);
            Controls.Add(checkBoxHeader);
            Controls.Add(checkBoxQuote);
            Controls.Add(groupBoxDelimiter);
            Controls.Add(groupBoxCharacterCode);
            MainWindowDialogLayout.AddButtons(this).Click += new EventHandler(ButtonOK_Click);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Text = "~LabelCharacterCode";
            groupBoxDelimiter.ResumeLayout(false);
            groupBoxCharacterCode.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
