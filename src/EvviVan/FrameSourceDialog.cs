using System;
using System.Windows.Forms;

namespace EvviVan
{
	/// <summary>
	/// Asks which drawing frame the circuit dialog (CircuitSettingsDialog) opens in the frame editor when the
	/// circuit has both a frame file and an embedded frame: the file (the option text the caller
	/// gives) or the frame already in the circuit. _fc96_ is set when the embedded frame is chosen.
	/// </summary>
	public class FrameSourceDialog : Form
	{
		public bool _fc96_;
		private RadioButton optionFile = new RadioButton();
		private RadioButton optionEmbedded = new RadioButton();

		public FrameSourceDialog(string title, string option_text)
		{
			Text = title;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ClientSize = new System.Drawing.Size(360, 110);

			optionFile.Text = option_text;
			optionFile.AutoSize = true;
			optionFile.Checked = true;
			optionEmbedded.Text = "~OptionEditExistingDrawingFrame";
			optionEmbedded.AutoSize = true;

			FlowLayoutPanel panel = new FlowLayoutPanel();
			panel.FlowDirection = FlowDirection.TopDown;
			panel.Dock = DockStyle.Fill;
			panel.Padding = new Padding(10);
			panel.Controls.Add(optionFile);
			panel.Controls.Add(optionEmbedded);
			Controls.Add(panel);
			MainWindowDialogLayout.AddButtons(this).Click += new EventHandler(OnOk);
			GalriVia.SharedResources.TranslateControls(this);
		}

		private void OnOk(object sender, EventArgs e)
		{
			_fc96_ = optionEmbedded.Checked;
		}
	}
}
