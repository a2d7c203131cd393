/*
 * A small tool window with no control box, centred on screen, that shows one progress bar from 0
 * to 100 under a caption passed to the constructor. SetValue moves the bar.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GalriVia
{
    public class _c1ca_ : Form
    {
        private IContainer components;
        private ProgressBar progressBar;

        public delegate void SetProgressBarValueDelegate(int val);
        public _c1ca_(string caption) {
            InitializeComponent();
            this.Text = caption;
            progressBar.Minimum = 0;
            progressBar.Maximum = 100;
            progressBar.Value = 0;
        } // ProgressForm()
        public void SetValue(int val) {
            // Out-of-range values are clamped, e.g. 150 shows as 100. Refresh and Update repaint
            // at once instead of waiting for the message loop.
            if (val < progressBar.Minimum) val = progressBar.Minimum;
            if (val > progressBar.Maximum) val = progressBar.Maximum;
            progressBar.Value = val;
            progressBar.Refresh();
            this.Update();
        }//SetValue()

        protected override void Dispose(bool disposing) {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.progressBar = new ProgressBar();
            this.SuspendLayout();
            this.progressBar.Location = new Point(12, 13);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(268, 23);
            this.progressBar.TabIndex = 0;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new Size(292, 53);
            this.ControlBox = false;
            this.Controls.Add(this.progressBar);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Loading...";
            this.ResumeLayout(false);
        }
    } // class ProgressForm
}
