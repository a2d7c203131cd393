/*
 * Collects the options for renumbering pages in a fixed-size dialog. The constructor fills the
 * controls from the caller's values, and the OK handler copies them back into the public fields.
 * The caller reads those fields after the dialog closes; if OK is never clicked, they keep their
 * default values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GalriVia;

namespace EvviVan
{
    /// <summary>
    /// Options for renumbering the pages of a project from a page on: prefix, postfix, first
    /// number and number of digits, and whether only pages of the same folder are numbered. That
    /// last option is offered only for a page inside a folder (in_folder). OK leaves the values in
    /// Prefix, _f1cc2_ (postfix), _f1b80_ (first number), _f1cc3_ (digits) and _f1cc4_.
    /// </summary>
    public class PageRenumberDialog : Form
    {
        public string Prefix;
        public string _f1cc2_;
        public int _f1b80_;
        public int _f1cc3_;
        public bool _f1cc4_;
        private Label labelPrefix;
        private TextBox textBoxPrefix;
        private Label labelPostfix;
        private TextBox textBoxPostfix;
        private Label labelStartNumber;
        private NumericUpDown numericStartNumber;
        private Label labelDigits;
        private NumericUpDown numericDigits;
        private CheckBox checkBoxSameGroup;

        public PageRenumberDialog(string prefix, string postfix, int first_number, int digits, bool in_folder)
        {
            // The controls must exist before they are translated and filled, so
            // InitializeComponent runs first.
            InitializeComponent();
            SharedResources.TranslateControls(this);
            textBoxPrefix.Text = prefix ?? "";
            textBoxPostfix.Text = postfix ?? "";
            // Setting a NumericUpDown value outside Minimum..Maximum throws, so the value is
            // clamped to 0..99999 first. For example, 120000 becomes 99999 and -5 becomes 0.
            numericStartNumber.Value = Math.Max(numericStartNumber.Minimum, Math.Min(numericStartNumber.Maximum, first_number));
            // Digits are clamped the same way to 0..9, so 12 becomes 9.
            numericDigits.Value = Math.Max(numericDigits.Minimum, Math.Min(numericDigits.Maximum, digits));
            // Outside a folder the option stays visible but cannot be changed.
            checkBoxSameGroup.Enabled = in_folder;
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            Prefix = textBoxPrefix.Text;
            _f1cc2_ = textBoxPostfix.Text;
            _f1b80_ = (int)numericStartNumber.Value;
            _f1cc3_ = (int)numericDigits.Value;
            // A box that was checked but is disabled still gives false, so the same-folder option
            // only takes effect for a page inside a folder.
            _f1cc4_ = checkBoxSameGroup.Enabled && checkBoxSameGroup.Checked;
        }

        private void InitializeComponent()
        {
            labelPrefix = new Label();
            textBoxPrefix = new TextBox();
            labelPostfix = new Label();
            textBoxPostfix = new TextBox();
            labelStartNumber = new Label();
            numericStartNumber = new NumericUpDown();
            labelDigits = new Label();
            numericDigits = new NumericUpDown();
            checkBoxSameGroup = new CheckBox();
            ((System.ComponentModel.ISupportInitialize)numericStartNumber).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numericDigits).BeginInit();
            SuspendLayout();
            labelPrefix.Location = new Point(12, 15);
            labelPrefix.Size = new Size(120, 20);
            labelPrefix.Text = "Prefix";
            textBoxPrefix.Location = new Point(138, 12);
            textBoxPrefix.Size = new Size(150, 20);
            labelPostfix.Location = new Point(12, 43);
            labelPostfix.Size = new Size(120, 20);
            labelPostfix.Text = "Postfix";
            textBoxPostfix.Location = new Point(138, 40);
            textBoxPostfix.Size = new Size(150, 20);
            labelStartNumber.Location = new Point(12, 71);
            labelStartNumber.Size = new Size(120, 20);
            labelStartNumber.Text = "~LabelStartNumber";
            numericStartNumber.Location = new Point(138, 68);
            numericStartNumber.Maximum = 99999;
            numericStartNumber.Size = new Size(80, 20);
            labelDigits.Location = new Point(12, 99);
            labelDigits.Size = new Size(120, 20);
            labelDigits.Text = "Digits";
            numericDigits.Location = new Point(138, 96);
            numericDigits.Maximum = 9;
            numericDigits.Size = new Size(80, 20);
            checkBoxSameGroup.Location = new Point(12, 126);
            checkBoxSameGroup.Size = new Size(276, 20);
            checkBoxSameGroup.Text = "Same folder only";
            ClientSize = new Size(300, 193);
            Controls.Add(labelPrefix);
            Controls.Add(textBoxPrefix);
            Controls.Add(labelPostfix);
            Controls.Add(textBoxPostfix);
            Controls.Add(labelStartNumber);
            Controls.Add(numericStartNumber);
            Controls.Add(labelDigits);
            Controls.Add(numericDigits);
            Controls.Add(checkBoxSameGroup);
            MainWindowDialogLayout.AddButtons(this).Click += new EventHandler(ButtonOK_Click);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Text = "~MenuItemRenumberProjectPages";
            ((System.ComponentModel.ISupportInitialize)numericStartNumber).EndInit();
            ((System.ComponentModel.ISupportInitialize)numericDigits).EndInit();
            ResumeLayout(false);
        }
    }
}
