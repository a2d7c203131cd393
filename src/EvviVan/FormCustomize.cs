/*
 * Lets the user pick one of three tool strip render modes for the options object given to the
 * constructor. Load checks the radio button matching the current value, and the OK click writes
 * the checked choice back into that object; Cancel has no handler, so the stored value stays as it
 * was.
 */
using System;
using System.Windows.Forms;
using GalriVia;

namespace EvviVan
{
    /// <summary>
    /// Dialog for choosing the rendering style of tool strips
    /// </summary>
    public partial class FormCustomize : Form
    {
        private ApplicationWindow.ApplicationOptions options;

        /// <summary>
        /// Translation runs after InitializeComponent because it works on controls that only exist
        /// once that call has built them.
        /// </summary>
        public FormCustomize(ApplicationWindow.ApplicationOptions opts)
        {
            InitializeComponent();
            SharedResources.TranslateControls(this);
            options = opts;
        }

        private void FormCustomize_Load(object sender, EventArgs e)
        {
            // If the stored mode is none of these three values, no button ends up checked, and a
            // later OK click then leaves the value unchanged.
            radioRenderModeSystem.Checked = options._f1111_ == ToolStripRenderMode.System;
            radioRenderModeProfessional.Checked = options._f1111_ == ToolStripRenderMode.Professional;
            radioRenderModeManager.Checked = options._f1111_ == ToolStripRenderMode.ManagerRenderMode;
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            if (radioRenderModeSystem.Checked)
                options._f1111_ = ToolStripRenderMode.System;
            if (radioRenderModeProfessional.Checked)
                options._f1111_ = ToolStripRenderMode.Professional;
            if (radioRenderModeManager.Checked)
                options._f1111_ = ToolStripRenderMode.ManagerRenderMode;
        }
    }
}
