/*
 * Each settings property reads and writes the dialog's own field directly, so nothing is copied.
 * The setters must therefore run before the dialog uses the values, and the getters read whatever
 * the user left.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace EvviVan
{
	// The main window (EditPartsList) fills this dialog and reads it back under the names that the
	// parts-list settings (FTCircuit._c100_) use for the same values; the dialog keeps them under
	// its readable names (its preview maps them the same way).
	public partial class PartsListProperties
	{
		public double _fadd_ { get { return font_size; } set { font_size = value; } }
		public FontStyle _fade_ { get { return font_style; } set { font_style = value; } }
		public Color _fadf_ { get { return font_color; } set { font_color = value; } }
		public double _f1b12_ { get { return line_spacing; } set { line_spacing = value; } }
		public double _f1b13_ { get { return cell_spacing; } set { cell_spacing = value; } }
		public Color _f1b14_ { get { return lattice_color; } set { lattice_color = value; } }
		public Color _f1b15_ { get { return header_bg_color; } set { header_bg_color = value; } }
		public bool _f1b16_ { get { return repeat_header; } set { repeat_header = value; } }
		/// <summary>
		/// The title array is handed over by reference in both directions, so changing its elements
		/// afterwards also changes what the dialog holds.
		/// </summary>
		public string[] _f1b17_ { get { return report_title; } set { report_title = value; } }
		public int _f1b18_ { get { return lines_per_page; } set { lines_per_page = value; } }
		public string _f1b19_ { get { return language; } set { language = value; } }
		/// <summary>
		/// The three lists have only getters. Callers fill or clear the returned list itself, and
		/// the dialog sees those changes because it is the same list object.
		/// </summary>
		public List<long> _f1b0f_ { get { return circuitIds; } }
		public List<string> _f1b10_ { get { return circuitFileNames; } }
		public List<string> _f1b11_ { get { return listedAttributes; } }
		/// <summary>
		/// Alignment and scale are read-only here, so only the dialog itself can set them.
		/// </summary>
		public bool _f517_ { get { return align_right; } }
		public bool _f518_ { get { return align_bottom; } }
		public double _f0_ { get { return scale_x; } }
		public double _f1_ { get { return scale_y; } }
		/// <summary>
		/// These controls are exposed themselves rather than their values. The main window can then
		/// set or read Checked and Text on them directly, before or after the dialog is shown.
		/// </summary>
		public RadioButton _f1b3c_ { get { return radioButtonThisCircuitOnly; } }
		public RadioButton _f1b3d_ { get { return radioButtonAllProjectFiles; } }
		public RadioButton _f1b42_ { get { return radioButtonAllAttributes; } }
		public RadioButton _f1b49_ { get { return radioButtonAccumulated; } }
		public RadioButton _f1b4a_ { get { return radioButtonSinglePosition; } }
		public CheckBox _f1b4b_ { get { return checkBoxSortAsNumber; } }
		public TextBox _f1b4d_ { get { return textBoxPageHeader; } }
		public CheckBox _f1b4e_ { get { return checkBoxAdoptDescription; } }
	}
}
