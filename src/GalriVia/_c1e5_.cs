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

        /// <summary> The Cancel button: ends the wait with DialogResult.Cancel (callers may disable it). </summary>
        public Button _f1019_;

        public _c1e5_(string caption)
        {
            this.label = new Label();
            this._f1019_ = new Button();
            this.SuspendLayout();
            this._f1019_.Text = SharedResources.TransProg("~ButtonCancel");
            this._f1019_.DialogResult = DialogResult.Cancel;
            this._f1019_.Dock = DockStyle.Bottom;
            this.label.AutoSize = false;
            this.label.Dock = DockStyle.Fill;
            this.label.TextAlign = ContentAlignment.MiddleCenter;
            this.label.Text = caption;
            this.ClientSize = new Size(292, 53 + 23);
            this.CancelButton = this._f1019_;
            this.ControlBox = false;
            this.Controls.Add(this.label);
            this.Controls.Add(this._f1019_);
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
