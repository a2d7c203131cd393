using System;

namespace EvviVan
{
	// Handlers the designer (CircuitSettingsDialog.Designer.cs) wires that had no body.
	public partial class CircuitSettingsDialog
	{
		/// <summary>
		/// ~ActionReloadFile: reads the drawing frame file again (it may have been changed outside),
		/// takes its texts into the translation table and redraws the preview. OnOkClick
		/// (CircuitSettingsForm.cs) marks the dialog changed, so that the frame is read again on OK.
		/// </summary>
		private void _f1eba_(object sender, EventArgs e)
		{
			OnOkClick(sender, e);
			_f1e6f_(textBoxFramePath.Text);
			_f83b_();
		}

		// ~ButtonCopyFromGlobalOptions of the simulation, Grafcet, physical environment and fluid
		// pages: like the other pages' buttons, the page stops inheriting from the parent node and
		// keeps the application's settings its control shows.
		private void _f1ebd_(object sender, EventArgs e) { _f1efa_.Checked = false; }
		private void _f1ebe_(object sender, EventArgs e) { _f1efb_.Checked = false; }
		private void _f1ec2_(object sender, EventArgs e) { _f1efd_.Checked = false; }
		private void _f1ec1_(object sender, EventArgs e) { _f1efe_.Checked = false; }
	}
}
