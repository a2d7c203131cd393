using System;
using System.Windows.Forms;
using GalriVia;

namespace FluidDrawP5Demo
{
/// <summary>
/// Dialog for editing point corrections.
/// </summary>
public partial class EditPointCorrections : System.Windows.Forms.Form
{
	/// <summary>
	/// User control.
	/// </summary>
	public FTEditPointCorrections User;
	
	/// <summary>
	/// Constructor.
	/// </summary>
	public EditPointCorrections()
	{
		InitializeComponent();
	}

	/// <summary>
	/// OnClosing.
	/// </summary>
	protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
	{
		base.OnClosing (e);
	}

	/// <summary>
	/// Called at ok button click.
	/// </summary>
	private void buttonOk_Click(object sender, System.EventArgs e)
	{
		// Ok applies the correction but does not close the dialog.
		User.ChangePointCorrection();
	}

	/// <summary>
	/// Called at reset button click.
	/// </summary>
	private void buttonReset_Click(object sender, System.EventArgs e)
	{
		User.ResetPointCorrection();
	}

	/// <summary>
	/// Called at cancel button click.
	/// </summary>
	private void buttonCancel_Click(object sender, EventArgs e)
	{
		// Hidden rather than closed, so the dialog and its user control can be shown again.
		this.DialogResult = DialogResult.Cancel;
		this.Hide();
	}

}
}
