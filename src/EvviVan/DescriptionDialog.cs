/*
 * Edits two public strings in place. The caller sets description, file_name and _f1c9b_ before
 * showing the form, OnLoad copies them into the boxes, and the OK click copies the edited text
 * back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GalriVia;

namespace EvviVan
{
    /// <summary>
    /// Edits the description and the file name of a circuit or project. A null file_name hides the
    /// file name box; with _f1c9b_ set the file name is shown but cannot be changed.
    /// </summary>
    public class DescriptionDialog : Form
    {
        public string description;
        public string file_name;
        public bool _f1c9b_;
        private Label labelDescription;
        private TextBox textBoxDescription;
        private Label labelFileName;
        private TextBox textBoxFileName;

        public DescriptionDialog(ComponentLibrary kb)
        {
            InitializeComponent();
            // This runs after InitializeComponent because it works on the controls that call
            // creates.
            SharedResources.TranslateControls(this);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // A null description shows an empty box, and OK then stores the box text, so null
            // comes back as "".
            textBoxDescription.Text = description ?? "";
            // Only null hides the row, so an empty file_name still shows it.
            labelFileName.Visible = textBoxFileName.Visible = file_name != null;
            textBoxFileName.Text = file_name ?? "";
            textBoxFileName.ReadOnly = _f1c9b_;
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            description = textBoxDescription.Text;
            // When the box is hidden or read-only, file_name keeps the value the caller set.
            if (file_name != null && !_f1c9b_)
                file_name = textBoxFileName.Text;
        }

        private void InitializeComponent()
        {
            labelDescription = new Label();
            textBoxDescription = new TextBox();
            labelFileName = new Label();
            textBoxFileName = new TextBox();
            SuspendLayout();
            labelDescription.Location = new Point(12, 15);
            labelDescription.Size = new Size(100, 20);
            labelDescription.Text = "~LabelDescription";
            textBoxDescription.Location = new Point(118, 12);
            textBoxDescription.Size = new Size(294, 20);
            labelFileName.Location = new Point(12, 43);
            labelFileName.Size = new Size(100, 20);
            labelFileName.Text = "~LabelFileName";
            textBoxFileName.Location = new Point(118, 40);
            textBoxFileName.Size = new Size(294, 20);
            ClientSize = new Size(424, 109);
            Controls.Add(labelDescription);
            Controls.Add(textBoxDescription);
            Controls.Add(labelFileName);
            Controls.Add(textBoxFileName);
            MainWindowDialogLayout.AddButtons(this).Click += new EventHandler(ButtonOK_Click);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
