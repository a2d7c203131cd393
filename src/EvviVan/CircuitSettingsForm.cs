/*
 * The event logic for a circuit settings dialog, backed by fields that hold page-division values
 * and links to the circuit, node, project and main window. fill copies the held division values
 * into the controls, and the reset button rebuilds those values from a fresh FTCircuit before
 * calling fill again. The lookup handlers store either a LanguageColumn or a TranslationIds in
 * dataGridViewFrames.Tag; the search button and the cell reset read that Tag later. The default
 * buttons copy values from mainWindow.SharedSettings back into their controls. The description box
 * swaps between its raw text, kept in Tag, and a translated text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GalriVia;

namespace EvviVan
{
	public partial class CircuitSettingsDialog : Form
	{
		/// <summary>
		/// Pushes the held division fields into the controls. The two mode combos map Number to
		/// index 0, _ea7_ to 1 and _ea8_ to 2; any other mode leaves the combo's current selection
		/// as it is.
		/// </summary>
		void fill()
		{
			_f1f02_.Checked = _f1eaa_;
			_f1f01_.Checked = _f1eab_;
			// The third option is checked only when neither of the other two flags is set, so
			// exactly one of the three ends up checked.
			_f1f00_.Checked = !_f1eaa_ && !_f1eab_;

			_f1aeb_.Value = _f1ada_;
			if (_f1adb_ == PageDivisionData.DividerCountMode.Number)
				_f1aee_.SelectedIndex = 0;
			else if (_f1adb_ == PageDivisionData.DividerCountMode._ea7_)
				_f1aee_.SelectedIndex = 1;
			else if (_f1adb_ == PageDivisionData.DividerCountMode._ea8_)
				_f1aee_.SelectedIndex = 2;
			_f1af0_.Text = _f1adc_;
			_f1af3_.Checked = _f5fe_;
			_f1aea_.Value = _f1add_;
			if (_f1ade_ == PageDivisionData.DividerCountMode.Number)
				_f1aef_.SelectedIndex = 0;
			else if (_f1ade_ == PageDivisionData.DividerCountMode._ea7_)
				_f1aef_.SelectedIndex = 1;
			else if (_f1ade_ == PageDivisionData.DividerCountMode._ea8_)
				_f1aef_.SelectedIndex = 2;
			_f1af1_.Text = _f1adf_;
			_f1af2_.Checked = _f5fb_;
			_f1f15_.Checked = _f1eac_;
			// Repeats the rule from OnChecked so that the enabled state is right when the form is
			// first filled, before any check event fires.
			if (_f1f02_.Checked || _f1f01_.Checked)
			{
				_f1aed_.Enabled = _f1aec_.Enabled = _f1ef9_.Enabled = _f1f15_.Enabled = false;
			}
			else
			{
				_f1aed_.Enabled = _f1aec_.Enabled = _f1ef9_.Enabled = _f1f15_.Enabled = true;
			}
		}
		/// <summary>
		/// Mode 0 allows counts up to 99 and the two letter modes up to 26. The start label is
		/// reset only when the chosen mode differs from the held mode _f1adb_. For example, with a
		/// held mode of Number, picking index 1 sets the maximum to 26 and the text to "A", while
		/// picking index 0 keeps the existing text.
		/// </summary>
		private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_f1aee_.SelectedIndex == 0)
			{
				// The int[4] decimal constructor takes lo, mid, hi and flags words, so this value
				// is exactly 99.
				_f1aeb_.Maximum = new decimal(new int[4] { 99, 0, 0, 0 });
				if (_f1adb_ != PageDivisionData.DividerCountMode.Number)
				{
					_f1af0_.Text = "1";
				}
			}
			else if (_f1aee_.SelectedIndex == 1)
			{
				_f1aeb_.Maximum = new decimal(new int[4] { 26, 0, 0, 0 });
				if (_f1adb_ != PageDivisionData.DividerCountMode._ea7_)
				{
					_f1af0_.Text = "A";
				}
			}
			else
			{
				_f1aeb_.Maximum = new decimal(new int[4] { 26, 0, 0, 0 });
				if (_f1adb_ != PageDivisionData.DividerCountMode._ea8_)
				{
					_f1af0_.Text = "a";
				}
			}
		}
		/// <summary>
		/// Applies the same rules as comboBox2_SelectedIndexChanged to the second group, comparing
		/// against the held mode _f1ade_.
		/// </summary>
		private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_f1aef_.SelectedIndex == 0)
			{
				_f1aea_.Maximum = new decimal(new int[4] { 99, 0, 0, 0 });
				if (_f1ade_ != PageDivisionData.DividerCountMode.Number)
				{
					_f1af1_.Text = "1";
				}
			}
			else if (_f1aef_.SelectedIndex == 1)
			{
				_f1aea_.Maximum = new decimal(new int[4] { 26, 0, 0, 0 });
				if (_f1ade_ != PageDivisionData.DividerCountMode._ea7_)
				{
					_f1af1_.Text = "A";
				}
			}
			else
			{
				_f1aea_.Maximum = new decimal(new int[4] { 26, 0, 0, 0 });
				if (_f1ade_ != PageDivisionData.DividerCountMode._ea8_)
				{
					_f1af1_.Text = "a";
				}
			}
		}
		/// <summary>
		/// Any check change re-evaluates the rule: if either of the first two options is checked,
		/// the four dependent controls are disabled.
		/// </summary>
		private void OnChecked(object sender, EventArgs e)
		{
			if (_f1f02_.Checked || _f1f01_.Checked)
			{
				_f1aed_.Enabled = _f1aec_.Enabled = _f1ef9_.Enabled = _f1f15_.Enabled = false;
			}
			else
			{
				_f1aed_.Enabled = _f1aec_.Enabled = _f1ef9_.Enabled = _f1f15_.Enabled = true;
			}
		}
		private void button2_Click(object sender, EventArgs e)
		{
			//デフォルトに戻す
			_f1ae0_ = true;
			// A fresh circuit with no owner supplies the defaults, laid out for the current
			// circuit's page format values.
			FTCircuit c = new FTCircuit(null);
			c.PageDivision._f25cd_(circ.PageFormat._ff61_, circ.PageFormat._ff62_, circ.PageFormat._f2600_);

			// Each count is the label array's length, and each start is its first element, so the
			// defaults need at least one label per array; an empty array would throw at index 0.
			_f1ada_ = c.PageDivision._f25c7_.Length;
			_f1adb_ = PageDivisionData._f1ae1_(c.PageDivision._f25c7_);
			_f1adc_ = c.PageDivision._f25c7_[0];
			_f5fe_ = c.PageDivision._f25d1_;
			_f1add_ = c.PageDivision._f25c9_.Length;
			_f1ade_ = PageDivisionData._f1ae1_(c.PageDivision._f25c9_);
			_f1adf_ = c.PageDivision._f25c9_[0];
			_f5fb_ = c.PageDivision._f25d0_;
			_f1eac_ = c.PageDivision._f1eac_;
			fill();
		}
		/// <summary>
		/// A TranslationIds in the grid's Tag is captured first, but table is always replaced by a
		/// fresh lookup from the circuit or node. The list branch runs only when that lookup
		/// returns null.
		/// </summary>
		private void OnSearchClick(object sender, EventArgs e)
		{
			try
			{
				SharedResources.LanguageColumn table = null;
				SharedResources.TranslationIds list = null;
				if (dataGridViewFrames.Tag is SharedResources.LanguageColumn)
					table = (SharedResources.LanguageColumn)dataGridViewFrames.Tag;
				else if (dataGridViewFrames.Tag is SharedResources.TranslationIds)
					list = (SharedResources.TranslationIds)dataGridViewFrames.Tag;
				if (circ != null)
					table = SharedResources.GetLanguageColumn(circ, prj);
				else
					table = SharedResources.GetLanguageColumn(node, prj);
				// Tag now holds the fresh lookup result, which may be null.
				dataGridViewFrames.Tag = table;
				if (table != null)
				{
					// The key defaults to a value from the circuit or node. Text in the key combo
					// overrides it, and a selected LanguageEntry's _f1fc4_ takes precedence over
					// the typed text.
					string key = circ != null ? circ._f2129_(prj) : node._f326c_();
					if (_faaf_.Text != null)
					{
						if (_faaf_.SelectedItem != null && _faaf_.SelectedItem is DkiDatabase.LanguageEntry)
							key = ((DkiDatabase.LanguageEntry)_faaf_.SelectedItem)._f1fc4_;
						else
							key = _faaf_.Text;
					}
					FTSearchListCtrl.TranslationIdDialog searchForm = new FTSearchListCtrl.TranslationIdDialog(table, key, _f829_);
					// The chosen string is written only if a grid cell is currently in edit mode.
					if (searchForm.ShowDialog() == DialogResult.OK && !string.IsNullOrEmpty(searchForm.str) && dataGridViewFrames.EditingControl != null)
						dataGridViewFrames.EditingControl.Text = searchForm.str;
				}
				else if (list != null)
				{
					FTSearchListCtrl.TranslationIdDialog listForm = new FTSearchListCtrl.TranslationIdDialog(list, _f829_);
					if (listForm.ShowDialog() == DialogResult.OK && !string.IsNullOrEmpty(listForm.str) && dataGridViewFrames.EditingControl != null)
					{
						try
						{
							dataGridViewFrames.EditingControl.Text = listForm.str;
						}
						catch
						{
						}
					}
					// Checked even when the dialog was cancelled, so edits made inside the list
					// dialog still mark the main window as changed.
					if (listForm.TableChanged)
						mainWindow.SetChangedFlag();
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// Restores each editable cell whose Tag holds a string to that string, then passes the
		/// cell to _f9a8_. An exception stops the rest of the walk silently.
		/// </summary>
		private void ResetCells(DataGridView grid)
		{
			try
			{
				foreach (DataGridViewRow row in grid.Rows)
				{
					foreach (DataGridViewCell cell in row.Cells)
					{
						if (!cell.ReadOnly && cell.Tag != null && cell.Tag is string)
						{
							cell.Value = (string)cell.Tag;
							_f9a8_(cell);
						}
					}
				}
			}
			catch
			{
			}
		}
		private void OnResourceSelectionChanged(object sender, EventArgs e)
		{
			try
			{
				string symbol = _f1957_.Text;
				string key = _faaf_.Text;
				if (_faaf_.SelectedItem != null && _faaf_.SelectedItem is DkiDatabase.LanguageEntry)
					key = ((DkiDatabase.LanguageEntry)_faaf_.SelectedItem)._f1fc4_;
				// The project file wins when a project with a tree exists. Otherwise the circuit's
				// file is used if it is non-empty, and the node's file if not.
				string fileName = !(circ == null || string.IsNullOrEmpty(circ.file_name)) ? circ.file_name : node.file_name;
				if (prj != null && prj.ProjectTree != null)
					fileName = prj.file_name;
				// Tries a column lookup by symbol and key first, then a TranslationIds by symbol
				// alone. If both return null, Tag keeps its previous value.
				SharedResources.LanguageColumn table = SharedResources.GetLanguageColumn(symbol, key, fileName);
				if (table != null)
				{
					dataGridViewFrames.Tag = table;
				}
				else
				{
					SharedResources.TranslationIds list = SharedResources._f2596_(symbol, fileName);
					if (list != null)
						dataGridViewFrames.Tag = list;
				}
				ResetCells(dataGridViewFrames);
			}
			catch
			{
				dataGridViewFrames.Tag = null;
			}
		}
		private void OnKeyComboStateChanged(object sender, EventArgs e)
		{
			try
			{
				// The grid is unlinked only when the key combo is both disabled and empty.
				if (!_faaf_.Enabled && string.IsNullOrEmpty(_faaf_.Text))
				{
					dataGridViewFrames.Tag = null;
					ResetCells(dataGridViewFrames);
				}
			}
			catch
			{
				dataGridViewFrames.Tag = null;
			}
		}
		private void OnUseCommonSettingChanged(object sender, EventArgs e)
		{
			try
			{
				bool enabled = true;
				// Checking _f1f03_ disables the seven individual setting controls, and unchecking
				// it enables them again.
				if (_f1f03_.Checked)
					enabled = false;
				_f1ee4_.Enabled = enabled;
				_f1ee6_.Enabled = enabled;
				_f1ee7_.Enabled = enabled;
				_f1ee5_.Enabled = enabled;
				_fa9e_.Enabled = enabled;
				_f1ee2_.Enabled = enabled;
				_f1ee3_.Enabled = enabled;
			}
			catch
			{
			}
		}
		private void OnOptionChanged1(object sender, EventArgs e)
		{
		}
		private void OnOptionChanged2(object sender, EventArgs e)
		{
		}
		private void OnOptionChanged3(object sender, EventArgs e)
		{
		}
		private void OnOptionChanged4(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// Only raises the flag; closing the form is left to the button itself.
		/// </summary>
		private void OnOkClick(object sender, EventArgs e)
		{
			_f1e62_ = true;
		}
		private void OnDesignationDefaultClick(object sender, EventArgs e)
		{
			try
			{
				_f1ee9_.Checked = false;
				// Builds the format from seven shared settings and unchecks _f1ee9_ before
				// applying it.
				DesignationFormat format = new DesignationFormat(mainWindow.SharedSettings._f1100_, mainWindow.SharedSettings._f1101_, mainWindow.SharedSettings._f1102_, mainWindow.SharedSettings._f11ab_, mainWindow.SharedSettings._f11ac_, mainWindow.SharedSettings._f11ad_, mainWindow.SharedSettings._f11ae_);
				designationFormatControl.SetDesignationFormat(format);
			}
			catch
			{
			}
		}
		private void OnDesignationCheckDefaultClick(object sender, EventArgs e)
		{
			// A disabled checkbox keeps its current value.
			if (checkBoxSaveProjectAsSingleFile.Enabled)
				checkBoxSaveProjectAsSingleFile.Checked = mainWindow.SharedSettings._f1152_;
		}
		private void OnDesignationOptionChanged1(object sender, EventArgs e)
		{
		}
		private void OnDesignationOptionChanged2(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// Three independent blocks, one per combo, so a failure in one does not stop the others. A
		/// match selects the item and unchecks _faae_; no match or an exception clears the
		/// selection to -1.
		/// </summary>
		private void OnSelectionDefaultClick(object sender, EventArgs e)
		{
			try
			{
				bool found = false;
				// The typed foreach casts each item, so an item of another type throws and falls
				// to the catch below.
				foreach (DkiDatabase.LanguageEntry item in _f1b51_.Items)
				{
					if (item.ident == mainWindow.SharedSettings._f110c_)
					{
						_faae_.Checked = false;
						_f1b51_.SelectedItem = item;
						found = true;
						break;
					}
				}
				if (!found)
					_f1b51_.SelectedIndex = -1;
			}
			catch
			{
				_f1b51_.SelectedIndex = -1;
			}
			try
			{
				bool found = false;
				if (!string.IsNullOrEmpty(mainWindow.SharedSettings._f110e_))
				{
					foreach (string item in _f1957_.Items)
					{
						// Compared through ToUpper, so this match ignores case. The search is
						// skipped entirely when the shared value is empty.
						if (item.ToUpper() == mainWindow.SharedSettings._f110e_.ToUpper())
						{
							_faae_.Checked = false;
							_f1957_.SelectedItem = item;
							found = true;
							break;
						}
					}
				}
				if (!found)
					_f1957_.SelectedIndex = -1;
			}
			catch
			{
				_f1957_.SelectedIndex = -1;
			}
			try
			{
				bool found = false;
				foreach (DkiDatabase.LanguageEntry item in _faaf_.Items)
				{
					// Matched on _f1fc4_, whereas the first block matches on ident.
					if (item._f1fc4_ == mainWindow.SharedSettings._f110d_)
					{
						_faae_.Checked = false;
						_faaf_.SelectedItem = item;
						found = true;
						break;
					}
				}
				if (!found)
					_faaf_.SelectedIndex = -1;
			}
			catch
			{
				_faaf_.SelectedIndex = -1;
			}
		}
		private void OnReferenceDefaultClick(object sender, EventArgs e)
		{
			try
			{
				_f1ef4_.Checked = false;
				// Unchecks _f1ef4_ and reapplies the two shared reference settings.
				_f1ef5_.SetFormat(mainWindow.SharedSettings._f1108_, mainWindow.SharedSettings._f1109_);
			}
			catch
			{
			}
		}
		private void OnReferenceOptionChanged1(object sender, EventArgs e)
		{
		}
		private void OnReferenceOptionChanged2(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// Each settings button opens the shared options dialog at a different start page. Only the
		/// first two swallow exceptions.
		/// </summary>
		private void OnSettingsButton1Click(object sender, EventArgs e)
		{
			try
			{
				mainWindow.ShowSettingsDialog(mainWindow, OptionsDialog.StartPage._e66_);
			}
			catch
			{
			}
		}
		private void OnSettingsButton2Click(object sender, EventArgs e)
		{
			try
			{
				mainWindow.ShowSettingsDialog(mainWindow, OptionsDialog.StartPage._e71_);
			}
			catch
			{
			}
		}
		private void OnSettingsButton3Click(object sender, EventArgs e)
		{
			mainWindow.ShowSettingsDialog(mainWindow, OptionsDialog.StartPage._e64_);
		}
		private void OnSettingsButton4Click(object sender, EventArgs e)
		{
			mainWindow.ShowSettingsDialog(mainWindow, OptionsDialog.StartPage._e6a_);
		}
		private void OnSettingsButton5Click(object sender, EventArgs e)
		{
			mainWindow.ShowSettingsDialog(mainWindow, OptionsDialog.StartPage._e6b_);
		}
		private void OnSettingsButton6Click(object sender, EventArgs e)
		{
			mainWindow.ShowSettingsDialog(mainWindow, OptionsDialog.StartPage._e62_);
		}
		private void OnSettingsButton7Click(object sender, EventArgs e)
		{
			mainWindow.ShowSettingsDialog(mainWindow, OptionsDialog.StartPage._e6d_);
		}
		private void OnSettingsButton8Click(object sender, EventArgs e)
		{
			mainWindow.ShowSettingsDialog(mainWindow, OptionsDialog.StartPage._e6e_);
		}
		private void OnSettingChanged(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// If the current text is a key in the translation table, the raw text is kept in Tag, the
		/// translation is shown, and the old background is saved before switching to the Info
		/// colour as a marker.
		/// </summary>
		private void ShowResourceText()
		{
			try
			{
				SharedResources.LanguageColumn table = null;
				if (circ != null)
					table = SharedResources.GetLanguageColumn(circ, prj);
				else
					table = SharedResources.GetLanguageColumn(node, prj);
				if (table != null && table.Translations.ContainsKey(DescriptionTextBox.Text))
				{
					DescriptionTextBox.Tag = DescriptionTextBox.Text;
					DescriptionTextBox.Text = table.Translations[DescriptionTextBox.Text];
					_f1e68_ = DescriptionTextBox.BackColor;
					DescriptionTextBox.BackColor = Color.FromKnownColor(KnownColor.Info);
				}
			}
			catch
			{
			}
		}
		private void OnRestoreText(object sender, EventArgs e)
		{
			try
			{
				// Reverses ShowResourceText. It does nothing unless Tag holds a string.
				if (DescriptionTextBox.Tag is string)
				{
					DescriptionTextBox.Text = (string)DescriptionTextBox.Tag;
					DescriptionTextBox.BackColor = _f1e68_;
				}
			}
			catch
			{
			}
		}
		private void OnShowResourceText(object sender, EventArgs e)
		{
			ShowResourceText();
		}
		private void OnTextEdited(object sender, EventArgs e)
		{
			// Tag follows the text only while the box has focus, so OnRestoreText brings back
			// typed text rather than a translation shown while unfocused.
			if (DescriptionTextBox.Focused)
				DescriptionTextBox.Tag = DescriptionTextBox.Text;
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
		protected override void Dispose(System.Boolean disposing)
		{
			// Disposes the designer container only when called with disposing true, then lets Form
			// release its own resources.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
	}
}
