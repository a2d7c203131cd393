/*
 * Lets the user edit designation formats on three tabs, each with four rows made of prefix text, a
 * placeholder chosen from a combo box, and suffix text. SetDesignationFormat parses stored format
 * strings into these rows with regular expressions, and the Get*Format methods rebuild them as a
 * chain of bracketed segments. Every edit to a text box or combo box, and every tab switch,
 * recomputes the example preview for the selected tab only. The constructor must fill the combo
 * boxes before anything selects index 0 in them.
 */
using System;
using System.Windows.Forms;

using System.Text.RegularExpressions;

using GalriVia;

namespace DsgnCtrl
{
	public partial class DesignationFormatControl : UserControl
	{
		public bool ShowResetButton
		{
			set
			{
				buttonReset.Visible = value;
			}
		}

		/// <summary>
		/// Captures one bracketed segment as prefix, a placeholder of exactly two characters
		/// between percent signs, and suffix; prefix and suffix may not contain brackets. For
		/// example, "[-%CM%.]" gives pre "-", id "%CM%" and post ".".
		/// </summary>
		internal const string match_str = @"\[(?<pre>[^\[\]]*?)(?<id>%..%)(?<post>[^\[\]]*?)\]";


		/// <summary>
		/// Sample values used only to render the preview; SetExampleIds replaces them.
		/// </summary>
		string installationId = "1";
		string locationId = "2";
		string componentId = "K3";
		string circuitId = "2";
		string connectorId = "4";

		public DesignationFormatControl() 
		{
			InitializeComponent();

			// The same item instances go into all twelve combo boxes, and the first entry has an
			// empty placeholder, so selecting index 0 puts no placeholder in the row.
			FormatItem[] val = new FormatItem[] {
				new FormatItem("", ""),
				new FormatItem("~TitleInstallation", "%IN%"),
				new FormatItem("~TitleLocation", "%LC%"),
				new FormatItem("~TitleComponent", "%CM%"),
				new FormatItem("~TitleCircuit", "%CT%"),
				new FormatItem("~TitleConnector", "%CN%"),
			};

			comboBoxFluidic1.Items.AddRange(val);
			comboBoxFluidic2.Items.AddRange(val);
			comboBoxFluidic3.Items.AddRange(val);
			comboBoxFluidic4.Items.AddRange(val);
			
			comboBoxElectric1.Items.AddRange(val);
			comboBoxElectric2.Items.AddRange(val);
			comboBoxElectric3.Items.AddRange(val);
			comboBoxElectric4.Items.AddRange(val);

			comboBoxUserDefined1.Items.AddRange(val);
			comboBoxUserDefined2.Items.AddRange(val);
			comboBoxUserDefined3.Items.AddRange(val);
			comboBoxUserDefined4.Items.AddRange(val);

			// Hidden until a caller sets ShowResetButton, which has no getter.
			buttonReset.Visible = false;
		}

		/// <summary>
		/// A null argument keeps the current sample value, so callers can change only some ids; the
		/// preview is refreshed afterwards.
		/// </summary>
		public void SetExampleIds(string in_id, string lc_id, string cm_id, string ct_id, string cn_id)
		{
			if (in_id != null) installationId = in_id;
			if (lc_id != null) locationId = lc_id;
			if (cm_id != null) componentId = cm_id;
			if (ct_id != null) circuitId = ct_id;
			if (cn_id != null) connectorId = cn_id;
			UpdateExample();
		}

		/// <summary>
		/// Matches on the placeholder token, not on the displayed text; null means the token is not
		/// offered, which leaves the combo box with no selection.
		/// </summary>
		private FormatItem GetFormatItem(ComboBox comboBox, string var)
		{
			foreach (FormatItem item in comboBox.Items) if (item.var == var) return item;
			return null;
		}

		/// <summary>
		/// If the segment had no valid placeholder, item_match failed and every group value is
		/// empty, so the row gets empty texts and the blank first item.
		/// </summary>
		private void SetFormatRow(TextBox pre, ComboBox comboBox, TextBox post, Match match)
		{
			pre.Text = match.Groups["pre"].Value;
			comboBox.SelectedItem = GetFormatItem(comboBox, match.Groups["id"].Value);
			post.Text = match.Groups["post"].Value;
		}

		public void SetFormat(
			string format_designation,
			TextBox pre1, ComboBox cb1, TextBox post1,
			TextBox pre2, ComboBox cb2, TextBox post2,
			TextBox pre3, ComboBox cb3, TextBox post3,
			TextBox pre4, ComboBox cb4, TextBox post4)
		{
			// A null format leaves the rows as they are; otherwise all four rows are cleared
			// first, so rows beyond the new segment count do not keep old values.
			if (format_designation != null)
			{
				// Each assignment raises TextChanged or SelectedIndexChanged, so the preview is
				// recomputed repeatedly while a format loads.
				pre1.Text = pre2.Text = pre3.Text = pre4.Text = "";
				post1.Text = post2.Text = post3.Text = post4.Text = "";
				cb1.SelectedIndex = cb2.SelectedIndex = cb3.SelectedIndex = cb4.SelectedIndex = 0;

				int match_count = 0;
				// Only bracketed segments count: text outside brackets is dropped, and segments
				// after the fourth are ignored. "[%IN%][-%CM%]" fills row 1 with IN, row 2 with
				// pre "-" and CM, and leaves rows 3 and 4 blank.
				foreach (Match match in Regex.Matches(format_designation, @"\[[^\[\]]*?\]"))
				{
					Match item_match = Regex.Match(match.Value, match_str);
					match_count++;
					if (match_count == 1) SetFormatRow(pre1, cb1, post1, item_match);
					else if (match_count == 2) SetFormatRow(pre2, cb2, post2, item_match);
					else if (match_count == 3) SetFormatRow(pre3, cb3, post3, item_match);
					else if (match_count == 4) SetFormatRow(pre4, cb4, post4, item_match);
				}
			}
		}

		private void SetFluidicFormat(string format_designation_fluidic)
		{
			if (format_designation_fluidic != null) SetFormat(format_designation_fluidic, textBoxFluidicPre1, comboBoxFluidic1, textBoxFluidicPost1, textBoxFluidicPre2, comboBoxFluidic2, textBoxFluidicPost2, textBoxFluidicPre3, comboBoxFluidic3, textBoxFluidicPost3, textBoxFluidicPre4, comboBoxFluidic4, textBoxFluidicPost4);
		}

		private void SetElectricFormat(string format_designation_electric)
		{
			if (format_designation_electric != null) SetFormat(format_designation_electric, textBoxElectricPre1, comboBoxElectric1, textBoxElectricPost1, textBoxElectricPre2, comboBoxElectric2, textBoxElectricPost2, textBoxElectricPre3, comboBoxElectric3, textBoxElectricPost3, textBoxElectricPre4, comboBoxElectric4, textBoxElectricPost4);
		}

		private void SetUserDefinedFormat(string format_designation_user_defined)
		{
			if (format_designation_user_defined != null) SetFormat(format_designation_user_defined, textBoxUserDefinedPre1, comboBoxUserDefined1, textBoxUserDefinedPost1, textBoxUserDefinedPre2, comboBoxUserDefined2, textBoxUserDefinedPost2, textBoxUserDefinedPre3, comboBoxUserDefined3, textBoxUserDefinedPost3, textBoxUserDefinedPre4, comboBoxUserDefined4, textBoxUserDefinedPost4);
		}

		/// <summary>
		/// A null argument is ignored; a null string inside it leaves only that tab unchanged,
		/// while the four check boxes are always overwritten.
		/// </summary>
		public void SetDesignationFormat(DesignationFormat designationFormat)
		{
			if (designationFormat != null)
			{
				SetFluidicFormat(designationFormat.fluidic);
				SetElectricFormat(designationFormat.electric);
				SetUserDefinedFormat(designationFormat._f2616_);
				checkBoxFluidicFrameDesignation.Checked = designationFormat._f11ab_;
				checkBoxElectricFrameDesignation.Checked = designationFormat._f11ac_;
				checkBoxUserDefinedFrameDesignation.Checked = designationFormat._f124f_;
				checkBoxFreeInputFrameDesignation.Checked = designationFormat._f1250_;
			}
		}

		/// <summary>
		/// Gives the same reset that SetFormat performs before parsing; index 0 exists only because
		/// the constructor filled the items.
		/// </summary>
		private void ClearFormat(
			TextBox pre1, ComboBox cb1, TextBox post1,
			TextBox pre2, ComboBox cb2, TextBox post2,
			TextBox pre3, ComboBox cb3, TextBox post3,
			TextBox pre4, ComboBox cb4, TextBox post4)
		{
			pre1.Text = pre2.Text = pre3.Text = pre4.Text = "";
			post1.Text = post2.Text = post3.Text = post4.Text = "";
			cb1.SelectedIndex = cb2.SelectedIndex = cb3.SelectedIndex = cb4.SelectedIndex = 0;
		}

		/// <summary>
		/// Leaves the four check boxes as they are.
		/// </summary>
		public void ClearAll()
		{
			ClearFormat(
				textBoxFluidicPre1, comboBoxFluidic1, textBoxFluidicPost1,
				textBoxFluidicPre2, comboBoxFluidic2, textBoxFluidicPost2,
				textBoxFluidicPre3, comboBoxFluidic3, textBoxFluidicPost3,
				textBoxFluidicPre4, comboBoxFluidic4, textBoxFluidicPost4);
			ClearFormat(
				textBoxElectricPre1, comboBoxElectric1, textBoxElectricPost1,
				textBoxElectricPre2, comboBoxElectric2, textBoxElectricPost2,
				textBoxElectricPre3, comboBoxElectric3, textBoxElectricPost3,
				textBoxElectricPre4, comboBoxElectric4, textBoxElectricPost4);
			ClearFormat(
				textBoxUserDefinedPre1, comboBoxUserDefined1, textBoxUserDefinedPost1,
				textBoxUserDefinedPre2, comboBoxUserDefined2, textBoxUserDefinedPost2,
				textBoxUserDefinedPre3, comboBoxUserDefined3, textBoxUserDefinedPost3,
				textBoxUserDefinedPre4, comboBoxUserDefined4, textBoxUserDefinedPost4);
		}

		public bool FluidicFrameDesignation
		{
			get
			{
				return checkBoxFluidicFrameDesignation.Checked;
			}
			set
			{
				checkBoxFluidicFrameDesignation.Checked = value;
			}
		}
		public bool ElectricFrameDesignation
		{
			get
			{
				return checkBoxElectricFrameDesignation.Checked;
			}
			set
			{
				checkBoxElectricFrameDesignation.Checked = value;
			}
		}

		public bool UserDefinedFrameDesignation
		{
			get
			{
				return checkBoxUserDefinedFrameDesignation.Checked;
			}
			set
			{
				checkBoxUserDefinedFrameDesignation.Checked = value;
			}
		}

		public bool FreeInputFrameDesignation
		{
			get
			{
				return checkBoxFreeInputFrameDesignation.Checked;
			}
			set
			{
				checkBoxFreeInputFrameDesignation.Checked = value;
			}
		}

		/// <summary>
		/// Appends "[" + prefix + placeholder + suffix + "]" for each row whose combo box shows
		/// text, in row order. Skipped rows leave no gap: a blank row 1 and "-" with CM in row 2
		/// give "[-%CM%]", which SetFormat later loads into row 1.
		/// </summary>
		public string GetFormat(
			TextBox pre1, ComboBox cb1, TextBox post1,
			TextBox pre2, ComboBox cb2, TextBox post2,
			TextBox pre3, ComboBox cb3, TextBox post3,
			TextBox pre4, ComboBox cb4, TextBox post4)
		{
			string format = "";
			// The cast relies on non-empty combo text meaning a FormatItem is selected.
			if (cb1.Text.Length > 0) format += "[" + pre1.Text + ((FormatItem)cb1.SelectedItem).var + post1.Text + "]";
			if (cb2.Text.Length > 0) format += "[" + pre2.Text + ((FormatItem)cb2.SelectedItem).var + post2.Text + "]";
			if (cb3.Text.Length > 0) format += "[" + pre3.Text + ((FormatItem)cb3.SelectedItem).var + post3.Text + "]";
			if (cb4.Text.Length > 0) format += "[" + pre4.Text + ((FormatItem)cb4.SelectedItem).var + post4.Text + "]";
			return format;
		}

		public string GetFluidicFormat()
		{
			return GetFormat(
				textBoxFluidicPre1, comboBoxFluidic1, textBoxFluidicPost1,
				textBoxFluidicPre2, comboBoxFluidic2, textBoxFluidicPost2,
				textBoxFluidicPre3, comboBoxFluidic3, textBoxFluidicPost3,
				textBoxFluidicPre4, comboBoxFluidic4, textBoxFluidicPost4);
		}

		public string GetElectricFormat()
		{
			return GetFormat(
				textBoxElectricPre1, comboBoxElectric1, textBoxElectricPost1,
				textBoxElectricPre2, comboBoxElectric2, textBoxElectricPost2,
				textBoxElectricPre3, comboBoxElectric3, textBoxElectricPost3,
				textBoxElectricPre4, comboBoxElectric4, textBoxElectricPost4);
		}

		public string GetUserDefinedFormat()
		{
			return GetFormat(
				textBoxUserDefinedPre1, comboBoxUserDefined1, textBoxUserDefinedPost1,
				textBoxUserDefinedPre2, comboBoxUserDefined2, textBoxUserDefinedPost2,
				textBoxUserDefinedPre3, comboBoxUserDefined3, textBoxUserDefinedPost3,
				textBoxUserDefinedPre4, comboBoxUserDefined4, textBoxUserDefinedPost4);
		}

		/// <summary>
		/// Hands the format and the stored sample ids to a library routine and shows its result
		/// unchanged.
		/// </summary>
		private string FormatExample(string str)
		{
			str = GalriVia.FTComponent._c137_._f2a68_(str, installationId, locationId, null, "\0", componentId, "\0", circuitId, connectorId);
			return str;
		}

		/// <summary>
		/// Only the selected tab's format is previewed; if no known tab is selected, the empty
		/// string is formatted.
		/// </summary>
		private void UpdateExample()
		{
			string designation = string.Empty;
			if (tabControl.SelectedTab == tabPageFluidics) designation = GetFluidicFormat();
			else if (tabControl.SelectedTab == tabPageElectric) designation = GetElectricFormat();
			else if (tabControl.SelectedTab == tabPageUserDefined) designation = GetUserDefinedFormat();
			textBoxExample.Text = FormatExample(designation);
		}

		/// <summary>
		/// Restores the format constant for the selected tab only, yet resets all four check boxes
		/// whatever tab is shown.
		/// </summary>
		private void buttonReset_Click(object sender, EventArgs e)
		{
			if (tabControl.SelectedTab == tabPageFluidics) SetFluidicFormat(FTConst._f2f95_);
			else if (tabControl.SelectedTab == tabPageElectric) SetElectricFormat(FTConst._f2f96_);
			else if (tabControl.SelectedTab == tabPageUserDefined) SetUserDefinedFormat(FTConst._f2f97_);

			checkBoxFluidicFrameDesignation.Checked = FTConst._f2f98_;
			checkBoxElectricFrameDesignation.Checked = FTConst._f2f99_;
			checkBoxUserDefinedFrameDesignation.Checked = FTConst._f2f9a_;
			checkBoxFreeInputFrameDesignation.Checked = FTConst._f2f9b_;
		}

		/// <summary>
		/// Like the two handlers below it, only refreshes the preview; the designer attaches it to
		/// every combo box.
		/// </summary>
		private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateExample();
		}

		private void textBox_TextChanged(object sender, EventArgs e)
		{
			UpdateExample();
		}

		private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateExample();
		}

		/// <summary>
		/// Pairs a translated label, which ToString shows in the combo box, with the placeholder
		/// token written into the format string.
		/// </summary>
		private class FormatItem
		{
			public string text;
			public string var;
			public FormatItem(string t, string v)
			{
				// Translated once at construction, so a later language change does not reach items
				// already added.
				text = SharedResources.TransProg(t);
				var = v;
			}
			override public string ToString()
			{
				return text;
			}
		}
	}
}
