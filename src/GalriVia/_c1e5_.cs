using System.Drawing;
using System.Windows.Forms;

namespace GalriVia
{
    /// <summary>
    /// Modal "please wait" box: shown with ShowDialog while a background job runs; the job's
    /// completion sets DialogResult (OK or Cancel) or closes it.
    /// </summary>
    public class _c1e5_ : Form
    {
        private Label label;

        public _c1e5_(string caption)
        {
            this.label = new Label();
            this.SuspendLayout();
            this.label.AutoSize = false;
            this.label.Dock = DockStyle.Fill;
            this.label.TextAlign = ContentAlignment.MiddleCenter;
            this.label.Text = caption;
            this.ClientSize = new Size(292, 53);
            this.ControlBox = false;
            this.Controls.Add(this.label);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = caption;
            this.ResumeLayout(false);
        }
    }
}
