/*
 * Shows a password prompt whose title is translated from a key and whose name line is built from
 * the two optional texts. The typed password is copied out only when OK is clicked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GalriVia;

namespace EvviVan
{
    /// <summary>
    /// Asks for a password. The title is a translation key; the two texts (a file or circuit name
    /// and a description, either may be null) are shown above the box. The entry is in password.
    /// </summary>
    public class PasswordDialog : Form
    {
        /// <summary>
        /// Stays empty unless OK was clicked.
        /// </summary>
        public string password = "";
        private Label labelName;
        private Label labelPassword;
        private TextBox textBoxPassword;

        public PasswordDialog(string title, string name, string description)
        {
            InitializeComponent();
            SharedResources.TranslateControls(this);
            Text = SharedResources.TransProg(title);
            // With name "a" and description "b" the line reads "a - b". With only one of them,
            // just that one is shown. With neither, the line is empty.
            string shown = name ?? "";
            if (!string.IsNullOrEmpty(description))
                shown = shown.Length > 0 ? shown + " - " + description : description;
            labelName.Text = shown;
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            password = textBoxPassword.Text;
        }

        private void InitializeComponent()
        {
            labelName = new Label();
            labelPassword = new Label();
            textBoxPassword = new TextBox();
            SuspendLayout();
            labelName.AutoEllipsis = true;
            labelName.Location = new Point(12, 12);
            labelName.Size = new Size(300, 20);
            labelPassword.Location = new Point(12, 40);
            labelPassword.Size = new Size(100, 20);
            labelPassword.Text = "~LabelPassword";
            textBoxPassword.Location = new Point(118, 38);
            textBoxPassword.Size = new Size(194, 20);
            textBoxPassword.UseSystemPasswordChar = true;
            ClientSize = new Size(324, 107);
            Controls.Add(labelName);
            Controls.Add(labelPassword);
            Controls.Add(textBoxPassword);
            MainWindowDialogLayout.AddButtons(this).Click += new EventHandler(ButtonOK_Click);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
