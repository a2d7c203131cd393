using System;
using System.Windows.Forms;

namespace EvviVan
{
	/// <summary>
	/// Picks one of the predefined text variables (SharedResources._f25b2_) for the text of a
	/// component (~ButtonPredefinedVariable of the component dialog); str holds the chosen
	/// variable name after OK.
	/// </summary>
	public class TextVariableDialog : Form
	{
		public string str;
		private ListBox list = new ListBox();

		public TextVariableDialog()
		{
			Text = GalriVia.SharedResources.TransProg("~ButtonPredefinedVariable");
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			ClientSize = new System.Drawing.Size(320, 300);

			foreach (var item in GalriVia.SharedResources._f25b2_)
				list.Items.Add(new Entry(item.var, GalriVia.SharedResources.TransProg(item.descr)));
			list.Dock = DockStyle.Fill;
			list.DoubleClick += new EventHandler(OnOk);

			Controls.Add(list);
			// OK closes only once a variable is chosen (OnOk).
			Button ok = MainWindowDialogLayout.AddButtons(this);
			ok.DialogResult = DialogResult.None;
			ok.Click += new EventHandler(OnOk);
			GalriVia.SharedResources.TranslateControls(this);
		}

		private void OnOk(object sender, EventArgs e)
		{
			Entry entry = list.SelectedItem as Entry;
			if (entry == null)
				return;
			str = entry.var;
			DialogResult = DialogResult.OK;
		}

		/// <summary>A list line: the variable's description, with the variable itself kept.</summary>
		private class Entry
		{
			public string var, descr;
			public Entry(string var, string descr) { this.var = var; this.descr = descr; }
			public override string ToString() { return descr + "  (" + var + ")"; }
		}
	}
}
