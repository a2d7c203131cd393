using System;
using System.Windows.Forms;

namespace EvviVan
{
	// Handlers of the component dialog that the designer (ComponentPropertiesDialog.Designer.cs) wires: the preview
	// refresh, the valve and cylinder options and the terminal grid.
	public partial class ComponentPropertiesDialog
	{
		// The option handlers are the ones ComponentProperties.cs names after the controls that
		// ComponentProperties.Join.cs points at the valve and cylinder options.
		/// <summary>Draws the preview with the cylinder options (InnerIconPreview).</summary>
		public void _f973_() { InnerIconPreview(); }
		// The option handler: the two cushioning options (_fa50_ adjustable, _fab3_ self-adjusting)
		// exclude each other; every option redraws the preview.
		private void _f973_(object sender, EventArgs e) { IsoConnectorCheckBox_CheckedChanged(sender, e); }
		private void _f965_(object sender, EventArgs e) { theHorMirrorCheckBox_Click(sender, e); }
		private void _f966_(object sender, EventArgs e) { theVerMirrorCheckBox_Click(sender, e); }
		private void _f967_(object sender, EventArgs e) { Rotate90CheckBox_Click(sender, e); }
		private void _f968_(object sender, EventArgs e) { Rotate270CheckBox_Click(sender, e); }
		private void _f969_(object sender, EventArgs e) { theSizeEyeCheckBox_Click(sender, e); }
		private void _f96a_(object sender, EventArgs e) { theSizeRotEyeCheckBox_Click(sender, e); }
		private void _f970_(object sender, EventArgs e) { symbolEyeCheckBox_CheckedChanged(sender, e); }
		private void _f971_(object sender, EventArgs e) { symbolEyePictureBox_Click(sender, e); }
		private void _f972_(object sender, EventArgs e) { rotatedIconCheckBox_CheckedChanged(sender, e); }

		// The terminal grid's handlers are the ones ComponentProperties.cs names after that grid.
		private void _f99b_(object sender, DataGridViewDataErrorEventArgs e) { dataGridViewUserLab_DataError(sender, e); }
		/// <summary>Unlinks the selected terminal rows (~MenuItemDelete).</summary>
		private void _f99c_(object sender, EventArgs e) { dataGridViewUserLab_CellPainting(sender, e); }
		private void _f999_(object sender, EventArgs e) { toolStripButtonDKIUp_Click(sender, e); }
		private void _f99a_(object sender, EventArgs e) { toolStripButtonDKIDown_Click(sender, e); }
	}
}
