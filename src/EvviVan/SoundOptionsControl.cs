/*
 * Shows five sound options twice, once as image toggle buttons and once as labelled check boxes,
 * and keeps each pair in step. The whole sound group is greyed out unless the enable box is
 * ticked.
 */
namespace EvviVan
{
    using System.Windows.Forms;

    public partial class SoundOptionsControl : System.Windows.Forms.UserControl
    {
        public SoundOptionsControl()
        {
            this.InitializeComponent();
            // Matches the enable box, which starts unticked, so the group stays disabled until the
            // user turns sound on.
            this.groupBoxSounds.Enabled = false;
        }

        private void OnEnableSoundCheckedChanged(object sender, System.EventArgs e)
        {
            this.groupBoxSounds.Enabled = this.checkBoxEnableSound.Checked;
        }

        private void OnSoundCheckBoxCheckedChanged(object sender, System.EventArgs e)
        {
            // Copies all five states on any change. Each copy raises the other handler, but this
            // ends once both sides match, because Checked raises CheckedChanged only when its
            // value actually changes.
            this.buttonSoundBuzzer.Checked = this.checkBoxSoundBuzzer.Checked;
            this.buttonSoundCylinder.Checked = this.checkBoxSoundCylinder.Checked;
            this.buttonSoundRelay.Checked = this.checkBoxSoundRelay.Checked;
            this.buttonSoundSwitch.Checked = this.checkBoxSoundSwitch.Checked;
            this.buttonSoundValve.Checked = this.checkBoxSoundValve.Checked;
        }

        private void OnSoundButtonCheckedChanged(object sender, System.EventArgs e)
        {
            this.checkBoxSoundBuzzer.Checked = this.buttonSoundBuzzer.Checked;
            this.checkBoxSoundCylinder.Checked = this.buttonSoundCylinder.Checked;
            this.checkBoxSoundRelay.Checked = this.buttonSoundRelay.Checked;
            this.checkBoxSoundSwitch.Checked = this.buttonSoundSwitch.Checked;
            this.checkBoxSoundValve.Checked = this.buttonSoundValve.Checked;
        }
    }
}
