using System.Collections.Generic;
using System.Windows.Forms;

namespace EvviVan
{
	/// <summary>
	/// The symbol variants page of the component dialog (ComponentPropertiesDialog): one choice list per variant
	/// group of the symbol. Choosing an option redraws the dialog's preview; the dialog reads
	/// the chosen option of each group back with _f1e22_.
	/// </summary>
	public class SymbolVariantsPage : UserControl
	{
		public delegate void PreviewUpdateDelegate();

		/// <summary>One variant group: its caption, its options and the option now chosen.</summary>
		public class _cd7_
		{
			public string description;
			public string[] values;
			public int _f1e21_;
		}

		private List<ComboBox> lists = new List<ComboBox>();
		private PreviewUpdateDelegate previewUpdate;

		public SymbolVariantsPage(List<_cd7_> variants, PreviewUpdateDelegate preview_update)
		{
			previewUpdate = preview_update;
			TableLayoutPanel table = new TableLayoutPanel();
			table.Dock = DockStyle.Fill;
			table.AutoScroll = true;
			table.ColumnCount = 2;
			table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			foreach (_cd7_ variant in variants)
			{
				Label label = new Label();
				label.Text = variant.description;
				label.AutoSize = true;
				label.Anchor = AnchorStyles.Left;
				ComboBox list = new ComboBox();
				list.DropDownStyle = ComboBoxStyle.DropDownList;
				list.Anchor = AnchorStyles.Left | AnchorStyles.Right;
				if (variant.values != null)
					list.Items.AddRange(variant.values);
				if (variant._f1e21_ >= 0 && variant._f1e21_ < list.Items.Count)
					list.SelectedIndex = variant._f1e21_;
				list.SelectedIndexChanged += new System.EventHandler(OnSelectionChanged);
				table.Controls.Add(label);
				table.Controls.Add(list);
				lists.Add(list);
			}
			Controls.Add(table);
		}

		/// <summary>The index of the option chosen in variant group i.</summary>
		public int _f1e22_(int i)
		{
			return lists[i].SelectedIndex;
		}

		private void OnSelectionChanged(object sender, System.EventArgs e)
		{
			if (previewUpdate != null)
				previewUpdate();
		}
	}
}
