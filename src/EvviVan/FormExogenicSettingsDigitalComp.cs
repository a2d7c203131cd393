using System;
using System.Windows.Forms;
using Canvas;
using GalriVia;

namespace EvviVan
{
    /// <summary>
    /// Control for setting 'exogenic' parameters of a 1D component
    /// Handles digital exogenic type of connection
    /// </summary>
    public partial class FormExogenicSettingsDigitalComp : UserControl
    {
        public FormExogenicSettingsDigitalComp()
        {
            InitializeComponent();
        }
        private void checkBoxConnectViaLine_CheckedChanged(object sender, EventArgs e)
        {
            // A line link and a connection number are exclusive, so the number list is disabled
            // while the line option is checked.
            comboBoxConnectionNumber.Enabled = !checkBoxConnectViaLine.Checked;
            // Re-enabling with nothing selected picks the first entry, so a number is always
            // chosen; this throws if the list has no items.
            if (comboBoxConnectionNumber.Enabled && (comboBoxConnectionNumber.SelectedIndex < 0))
                comboBoxConnectionNumber.SelectedIndex = 0;
        }
    }
}
