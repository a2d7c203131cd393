using System;
using System.Windows.Forms;

namespace EvviVan
{
	/// <summary>
	/// Asks which drawing frame the circuit dialog (_cdf_) opens in the frame editor when the
	/// circuit has both a frame file and an embedded frame: the file (the option text the caller
	/// gives) or the frame already in the circuit. _fc96_ is set when the embedded frame is chosen.
	/// </summary>
	public class _c4b_ : Form
	{
		public bool _fc96_;
		private RadioButton optionFile = new RadioButton();
		private RadioButton optionEmbedded = new RadioButton();

		public _c4b_(string title, string option_text)
		{
			Text = title;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = MaximizeBox = false;
			ShowInTaskbar = false;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;

			optionFile.Text = GalriVia.SharedResources.TransProg(option_text);
			optionFile.AutoSize = true;
			optionFile.Checked = true;
			optionEmbedded.Text = GalriVia.SharedResources.TransProg("~OptionEditExistingDrawingFrame");
			optionEmbedded.AutoSize = true;

			Button ok = new Button();
			ok.Text = GalriVia.SharedResources.TransProg("~ButtonOK");
			ok.Click += new EventHandler(OnOk);
			Button cancel = new Button();
			cancel.Text = GalriVia.SharedResources.TransProg("~ButtonCancel");
			cancel.DialogResult = DialogResult.Cancel;

			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.AutoSize = true;
			buttons.Controls.Add(ok);
			buttons.Controls.Add(cancel);
			FlowLayoutPanel panel = new FlowLayoutPanel();
			panel.FlowDirection = FlowDirection.TopDown;
			panel.AutoSize = true;
			panel.Padding = new Padding(10);
			panel.Controls.Add(optionFile);
			panel.Controls.Add(optionEmbedded);
			panel.Controls.Add(buttons);
			Controls.Add(panel);
			AcceptButton = ok;
			CancelButton = cancel;
		}

		private void OnOk(object sender, EventArgs e)
		{
			_fc96_ = optionEmbedded.Checked;
			DialogResult = DialogResult.OK;
		}
	}
}
