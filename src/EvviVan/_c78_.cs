using System;
using System.Windows.Forms;

namespace EvviVan
{
	/// <summary>
	/// Picks one of the predefined text variables (SharedResources._f25b2_) for the text of a
	/// component (~ButtonPredefinedVariable of the component dialog); str holds the chosen
	/// variable name after OK.
	/// </summary>
	public class _c78_ : Form
	{
		public string str;
		private ListBox list = new ListBox();

		public _c78_()
		{
			Text = GalriVia.SharedResources.TransProg("~ButtonPredefinedVariable");
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;
			ClientSize = new System.Drawing.Size(320, 300);

			foreach (var item in GalriVia.SharedResources._f25b2_)
				list.Items.Add(new Entry(item.var, GalriVia.SharedResources.TransProg(item.descr)));
			list.Dock = DockStyle.Fill;
			list.DoubleClick += new EventHandler(OnOk);

			Button ok = new Button();
			ok.Text = GalriVia.SharedResources.TransProg("~ButtonOK");
			ok.Click += new EventHandler(OnOk);
			Button cancel = new Button();
			cancel.Text = GalriVia.SharedResources.TransProg("~ButtonCancel");
			cancel.DialogResult = DialogResult.Cancel;
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.FlowDirection = FlowDirection.RightToLeft;
			buttons.Dock = DockStyle.Bottom;
			buttons.AutoSize = true;
			buttons.Controls.Add(cancel);
			buttons.Controls.Add(ok);

			Controls.Add(list);
			Controls.Add(buttons);
			AcceptButton = ok;
			CancelButton = cancel;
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
