/*
 * Forwards each event handler the dialog's designer wires by a short name to the handler body with
 * a readable name, passing sender and event arguments through unchanged. Two parameterless short
 * names call fill and ShowResourceText in the same way. A static field holds one fixed en-US
 * number format that the dialog's code shares.
 */
using System;

namespace EvviVan
{
	// The designer (CircuitSettingsDialog.Designer.cs) wires these handler names; the bodies are in
	// CircuitSettingsForm.cs, named after what they do. The pairs follow the controls each
	// designer line hooks them to (the tab page a button sits on, the control a handler reads).
	public partial class CircuitSettingsDialog
	{
		/// <summary>
		/// Each forwarder adds no logic of its own, so the designer keeps its short name and a
		/// handler body can be renamed by editing only its forwarder here.
		/// </summary>
		private void _f1e4c_(object sender, EventArgs e) { OnTextEdited(sender, e); }
		private void _f1ecd_(object sender, EventArgs e) { OnRestoreText(sender, e); }
		private void _f1ece_(object sender, EventArgs e) { OnShowResourceText(sender, e); }
		private void _f1eae_(object sender, EventArgs e) { OnChecked(sender, e); }
		private void _f1ae8_(object sender, EventArgs e) { button2_Click(sender, e); }
		private void _f1ae7_(object sender, EventArgs e) { comboBox1_SelectedIndexChanged(sender, e); }
		private void _f1ae6_(object sender, EventArgs e) { comboBox2_SelectedIndexChanged(sender, e); }
		private void _f9b8_(object sender, EventArgs e) { OnResourceSelectionChanged(sender, e); }
		private void _f1eb2_(object sender, EventArgs e) { OnKeyComboStateChanged(sender, e); }
		private void _f9b2_(object sender, EventArgs e) { OnSearchClick(sender, e); }
		private void _f1ecb_(object sender, EventArgs e) { OnSettingChanged(sender, e); }
		private void _f1eb3_(object sender, EventArgs e) { OnUseCommonSettingChanged(sender, e); }
		private void _f1eb5_(object sender, EventArgs e) { OnOptionChanged1(sender, e); }
		private void _f1eb6_(object sender, EventArgs e) { OnOptionChanged2(sender, e); }
		private void _f1eb7_(object sender, EventArgs e) { OnOptionChanged3(sender, e); }
		private void _f1eb8_(object sender, EventArgs e) { OnOptionChanged4(sender, e); }
		private void _f1ebb_(object sender, EventArgs e) { OnDesignationDefaultClick(sender, e); }
		private void _f1ebc_(object sender, EventArgs e) { OnDesignationCheckDefaultClick(sender, e); }
		private void _f1ebf_(object sender, EventArgs e) { OnSelectionDefaultClick(sender, e); }
		private void _f1ec0_(object sender, EventArgs e) { OnReferenceDefaultClick(sender, e); }
		private void _f1ec3_(object sender, EventArgs e) { OnSettingsButton1Click(sender, e); }
		private void _f1ec4_(object sender, EventArgs e) { OnSettingsButton2Click(sender, e); }
		private void _f1ec5_(object sender, EventArgs e) { OnSettingsButton3Click(sender, e); }
		private void _f1ec6_(object sender, EventArgs e) { OnSettingsButton4Click(sender, e); }
		private void _f1ec7_(object sender, EventArgs e) { OnSettingsButton5Click(sender, e); }
		private void _f1ec8_(object sender, EventArgs e) { OnSettingsButton6Click(sender, e); }
		private void _f1ec9_(object sender, EventArgs e) { OnSettingsButton7Click(sender, e); }
		private void _f1eca_(object sender, EventArgs e) { OnSettingsButton8Click(sender, e); }

		// Methods of CircuitSettingsForm.cs the other pieces call by their short names.
		void _f1ead_() { fill(); }
		void _f1ecc_() { ShowResourceText(); }

		/// <summary>
		/// The culture is built with useUserOverride false, so changes a user made to regional
		/// settings never reach it and the decimal separator stays '.'. For example, 1.5 formats as
		/// "1.5" even under a German system culture, where it would otherwise be "1,5". Being
		/// static, it is created once and shared by every dialog instance.
		/// </summary>
		private static System.Globalization.NumberFormatInfo _f3a_ = new System.Globalization.CultureInfo("en-US", false).NumberFormat;
	}
}
