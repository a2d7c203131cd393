/*
 * A warning dialog that shows a caption, a file name and a read-only, scrollable block of text
 * lines beside a warning icon, with an OK button. The constructor stores the three values and
 * builds the controls. The Load handler copies the values into the controls. The FormClosed
 * handler disposes the icon bitmap that Load created.
 */
namespace EvviVan
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using GalriVia;

    public class MessageTextBox : Form
    {
        private string caption;
        private string[] lines;
        private string fileName;
        private IContainer components;
        private TextBox textBoxLines;
        public Button ButtonOK;
        private Label labelMessage;
        private PictureBox pictureBox1;
        private Label labelFile;

        public MessageTextBox(string _f2f8_, string file_name, string[] lines, MessageBoxIcon icon)
        {
            this.caption = _f2f8_;
            this.fileName = file_name;
            this.lines = lines;
            this.InitializeComponent();
            // This runs after InitializeComponent, so the controls it receives already exist,
            // including the "~"-prefixed texts set there.
            SharedResources.TranslateControls(this);
        }

        private void MessageTextBox_Load(object sender, EventArgs e)
        {
            this.Text = this.caption;
            this.labelFile.Text = this.fileName;
            // Each array element becomes one line of the box. An empty array leaves the box empty.
            this.textBoxLines.Text = string.Join(Environment.NewLine, this.lines);
            this.textBoxLines.DeselectAll();
            this.pictureBox1.Image = SystemIcons.Warning.ToBitmap();
        }

        private void MessageTextBox_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // A fresh bitmap is made on every Load, so it is released here. The empty catch
                // also covers an Image that is already null.
                this.pictureBox1.Image.Dispose();
                this.pictureBox1.Image = null;
            }
            catch
            {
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

        private void InitializeComponent()
        {
            this.textBoxLines = new TextBox();
            this.ButtonOK = new Button();
            this.labelMessage = new Label();
            this.pictureBox1 = new PictureBox();
            this.labelFile = new Label();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            this.textBoxLines.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxLines.BackColor = SystemColors.Window;
            this.textBoxLines.Location = new Point(12, 82);
            this.textBoxLines.Multiline = true;
            this.textBoxLines.Name = "_f184d_";
            this.textBoxLines.ReadOnly = true;
            this.textBoxLines.ScrollBars = ScrollBars.Vertical;
            this.textBoxLines.Size = new Size(360, 189);
            this.textBoxLines.TabIndex = 3;
            this.ButtonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.ButtonOK.DialogResult = DialogResult.OK;
            this.ButtonOK.Location = new Point(297, 277);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new Size(75, 23);
            this.ButtonOK.TabIndex = 0;
            this.ButtonOK.Text = "~ButtonOK";
            this.ButtonOK.UseVisualStyleBackColor = true;
            this.labelMessage.Location = new Point(82, 42);
            this.labelMessage.Name = "_f184e_";
            this.labelMessage.Size = new Size(290, 37);
            this.labelMessage.TabIndex = 2;
            this.labelMessage.Text = "~MessageWarningXMLValidationFailed";
            this.pictureBox1.Location = new Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(64, 64);
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            this.labelFile.Location = new Point(82, 9);
            this.labelFile.Name = "_fa6e_";
            this.labelFile.Size = new Size(290, 33);
            this.labelFile.TabIndex = 1;
            this.labelFile.Text = "File";
            this.AcceptButton = this.ButtonOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(384, 312);
            this.Controls.Add(this.labelFile);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.ButtonOK);
            this.Controls.Add(this.textBoxLines);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(400, 350);
            this.Name = "MessageTextBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "MessageTextBox";
            this.FormClosed += new FormClosedEventHandler(this.MessageTextBox_FormClosed);
            this.Load += new EventHandler(this.MessageTextBox_Load);
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
