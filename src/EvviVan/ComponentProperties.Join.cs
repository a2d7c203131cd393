using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvviVan
{
	// ComponentProperties.cs (a piece of the component dialog) names the dialog's controls, fields
	// and helpers by the names its handlers carry; these are the members of ComponentPropertiesDialog they stand for
	// (the designer wires the handlers to those controls, see ComponentPropertiesDialog.DesignerHandlers.cs).
	public partial class ComponentPropertiesDialog
	{
		System.Windows.Forms.RichTextBox textBoxDescription { get { return richTextBoxEditText; } }
		System.Windows.Forms.DataGridView dataGridViewUserLab { get { return _f9eb_; } }
		System.Windows.Forms.DataGridView dataGridViewDKI { get { return _f9e9_; } }
		System.Windows.Forms.TabControl tabControlLables { get { return tabControlProperties; } }
		System.Windows.Forms.TabPage tabPageUserLabels { get { return _f9ea_; } }
		System.Windows.Forms.TabPage tabPageDKI { get { return _f9e8_; } }
		// Set while the dialog changes its own controls, so their change handlers leave them alone.
		bool isInternalInvalidation;

		ApplicationWindow main { get { return mainWindow; } }
		long CompId { get { return _f5a_; } }
		long symbolObjectId { get { return _f801_; } set { _f801_ = value; } }

		// Drawing properties tab.
		LineCtrls.ColorPicker lineColor { get { return _fa77_; } }
		LineCtrls.ColorPicker fillColor { get { return _f6b9_; } }
		LineCtrls.WidthSelector lineWidth { get { return _f68b_; } }
		LineCtrls.LineStyleControl lineStyle { get { return _f693_; } }
		FTHatchingControl.HatchingControl fillStyle { get { return _f6be_; } }
		LineCtrls.CapSelector theLineBeginEndCapControl { get { return _f68e_; } }
		LineCtrls.CapSelector theLineEndCapControl { get { return _f694_; } }
		RadioButton iconPictureBox { get { return _f6c0_; } }
		RadioButton changeIconListBox { get { return _f6c1_; } }
		TextBox lineWidthTextBox { get { return _f6a0_; } }
		TextBox lineStyleWidthTextBox { get { return _f6a1_; } }
		TextBox rotationTextBox { get { return _f69c_; } }
		// Start and end angle of an arc; Reset sets both to 0, the whole shape.
		TextBox xmlImageTextBox { get { return _f68f_; } }
		TextBox ymlImageTextBox { get { return _f68d_; } }
		CheckBox theLineStyleTransparentCheckBox { get { return _f6a2_; } }
		CheckBox rotationCheckBox { get { return _f6ba_; } }
		CheckBox mitRahmenCheckBox { get { return _f69a_; } }

		// Connection labels tab: the panel that holds the label controls.
		Panel labelTabPage { get { return _fa8e_; } }

		// Event handlers tab, row by row: left click, left double click, right click, right double
		// click, mouse over.
		TextBox TextBoxLeftL { get { return _fa05_; } }
		ComboBox comboBoxLeftL { get { return _fa19_; } }
		TextBox TextBoxLeftUO { get { return _fa14_; } }
		ComboBox comboBoxLeftUO { get { return _fa18_; } }
		TextBox TextBoxLeftR { get { return _fa12_; } }
		ComboBox comboBoxLeftR { get { return _fa17_; } }
		TextBox TextBoxRightL { get { return _fa10_; } }
		ComboBox comboBoxRightL { get { return _fa16_; } }
		TextBox TextBoxRightUO { get { return _fa0e_; } }
		ComboBox comboBoxRightUO { get { return _fa15_; } }

		// Image tab.
		TextBox changeIconTextBox { get { return _fa70_; } }
		CheckBox changeIconButton { get { return _fa6f_; } }

		// Catalogue name and part number boxes.
		TextBox labelName { get { return _f9ec_; } }
		TextBox textEditBoxType { get { return _f9ed_; } }

		// Identification tab.
		ComboBox comboBoxSymbolType { get { return _faa9_; } }
		ComboBox textBoxSymbolPrimaryTag { get { return _fa99_; } }
		TextBox comboBoxApp { get { return _fa92_; } }
		DsgnCtrl.DetailedDesignationControl symbolSettings { get { return _f6c3_; } }

		// Terminals tab.
		DataGridView dataGridViewDKIList { get { return _fa83_; } }
		NumericUpDown numericUpDownDKIrows { get { return _fa84_; } }

		// The highlight of a terminal found from the terminals tab fades out on the timer.
		Timer tim { get { return _f55_; } }
		GalriVia.FTCircuit imageFadeoutCircuit { get { return _f56_; } set { _f56_ = value; } }
		long imageFadeoutId { get { return _f990_; } set { _f990_ = value; } }
		int imageFadeoutCount { get { return _f57_; } set { _f57_ = value; } }

		// Valve options (pilot, pneumatic spring and external supply of each side; the dominant
		// signal and its side) and cylinder cushioning, as the option handlers of
		// ComponentProperties.cs name them.
		CheckBox mirrorHorCheckBox { get { return _fa2d_; } }
		CheckBox mirrorVerCheckBox { get { return _fa35_; } }
		CheckBox Rotate90CheckBox { get { return _fa2c_; } }
		CheckBox Rotate270CheckBox { get { return _fa34_; } }
		CheckBox SizeEyeCheckBox { get { return _fa37_; } }
		CheckBox SizeRotEyeCheckBox { get { return _fa36_; } }
		CheckBox symbolEyePictureBox { get { return _fa3a_; } }
		RadioButton symbolEyeSizeCheckBox { get { return _fa39_; } }
		RadioButton symbolEyeSizeRotCheckBox { get { return _fa38_; } }
		CheckBox rotatedIconCheckBox { get { return _fa51_; } }
		CheckBox symbolConnectorCheckBox { get { return _fa50_; } }
		CheckBox isoConnectorCheckBox { get { return _fab3_; } }
		CheckBox checkBoxEmptyComponentNames;
		TabPage cidMigrationPage;

		// The callbacks of the line, fill and label controls.
		void CheckChanged(bool activate) { _f951_(activate); }
		void color_fixed(Color color) { _f952_(color); }
		void width_fixed(double thickness) { _f955_(thickness); }
		void style_fixed(GalriVia.LineStyle style) { _f956_(style); }
		void mode_selected(GalriVia.HatchingSettings settings) { _f954_(settings); }
		void cap_clicked(GalriVia.LineCapStyle cap) { _f953_(cap); }
		void label_preview_changed(GalriVia.FTComponent c) { DrawPreview(c); }
		void ApplyButton_Click(object sender, EventArgs e) { _f90_(sender, e); }
		void PreviewSymbol() { _f86e_(); }
		void SetIconValues(GalriVia.FTComponent c, bool remove_lost_connector_obects) { _f853_(c, remove_lost_connector_obects); }
		bool AdjustableTextButton() { return _f858_(); }

		// The designer's handler names and the short names the other pieces call.
		/// <summary>
		/// Load. The symbol-type list (_faa9_) that Load fills anew was already set up and selected
		/// by _f72_ before the dialog is shown; the selection (and the sub-symbol entry that _f72_
		/// keeps only for primary symbols) is kept, and the list's change handler stays quiet meanwhile.
		/// </summary>
		private void _f958_(object sender, EventArgs e)
		{
			int symbolType = _faa9_.SelectedIndex;
			int symbolTypes = _faa9_.Items.Count;
			bool locked = _f59_;
			_f59_ = true;
			ComponentProperties_Load(sender, e);
			while (_faa9_.Items.Count > symbolTypes && _faa9_.Items.Count > 2)
				_faa9_.Items.RemoveAt(_faa9_.Items.Count - 1);
			if (symbolType < _faa9_.Items.Count)
				_faa9_.SelectedIndex = symbolType;
			_f59_ = locked;
		}
		private void _f95b_(object sender, EventArgs e) { TextBoxLeftL_Click(sender, e); }
		private void _f95c_(object sender, EventArgs e) { TextBoxLeftUO_Click(sender, e); }
		private void _f95d_(object sender, EventArgs e) { TextBoxLeftR_Click(sender, e); }
		private void _f95e_(object sender, EventArgs e) { TextBoxRightL_Click(sender, e); }
		private void _f95f_(object sender, EventArgs e) { TextBoxRightUO_Click(sender, e); }
		private void _f961_(object sender, EventArgs e) { MenuItemIconSelect_Click(sender, e); }
		private void _f962_(object sender, EventArgs e) { changeIconTextBox_TextChanged(sender, e); }
		/// <summary>Linking the picture file instead of embedding it shows in the preview.</summary>
		private void _f960_(object sender, EventArgs e) { _f83b_(); }
		private void _f963_(object sender, EventArgs e) { Control_KeyDown(sender, e); }
		private void _f964_(object sender, EventArgs e) { Control_LostFocus(sender, e); }
		private void _f994_(object sender, EventArgs e) { CidMigrationButton_Click(sender, e); }
		private void _f995_(object sender, EventArgs e) { pictoCheckButton_Click(sender, e); }
		/// <summary>The window title shows the designation (as _f72_ sets it) and follows its box;
		/// with the designation control set up, its full identifier (_f875_) follows after this.</summary>
		private void _f996_(object sender, EventArgs e) { _f875_(_fa92_.Text); }
		/// <summary>Entering an identifier box selects its text, so typing replaces it.</summary>
		private void _f98f_(object sender, EventArgs e) { ((TextBox)sender).SelectAll(); }
		private void _f7a_(object sender, EventArgs e) { ImageFadeOut(sender, e); }
		void _f997_(GalriVia.FTComponent c) { UpdateSymbolReference(c); }
		void _f998_() { UpdateProcessorInformation(); }
		GalriVia.FTConnector _f991_(GalriVia.FTConnector src_con, ref GalriVia.FTCircuit ccirc) { return getSymbolConnector(src_con, ref ccirc); }
		void _f8ff_() { UpdateOptionalButtonsLayout(); }
		void _f8f1_(GalriVia.FTComponent c) { SetupCoordinateLabels(c); }
		void _f980_() { AdjustHeightToTab(); }
	}
}
