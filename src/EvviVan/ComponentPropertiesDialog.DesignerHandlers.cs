/*
 * Maps the short handler names that the designer wires onto the dialog's descriptive handlers, and
 * maps a few short method names onto the layout, attribute and designer methods. Each forwarder
 * passes its arguments through unchanged and adds no logic of its own. Any behaviour or exception
 * therefore comes from the target method. Renaming a target means changing only its one forwarding
 * line here, and the designer keeps its short names.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace EvviVan
{
	// The designer (ComponentPropertiesDialog.Designer.cs) wires these handler names; the bodies are the ones of
	// ComponentPropertiesDialog.LayoutAndAttributeGrids.cs and ComponentProperties.cs, named after the controls they serve.
	public partial class ComponentPropertiesDialog
	{
		/// <summary>
		/// Every event forwarder passes the same sender and event-args objects on to its target, so
		/// the target sees exactly what the control raised.
		/// </summary>
		private void _f52_(object sender, EventArgs e) { ButtonCancel_Click(sender, e); }
		private void _f27_(object sender, EventArgs e) { ButtonOK_Click(sender, e); }
		private void _f976_(object sender, EventArgs e) { undoToolStripButton_Click(sender, e); }
		private void _f977_(object sender, EventArgs e) { redoToolStripButton_Click(sender, e); }
		private void _f974_(object sender, EventArgs e) { cutToolStripButton_Click(sender, e); }
		private void _f7c1_(object sender, EventArgs e) { copyToolStripButton_Click(sender, e); }
		private void _f7c3_(object sender, EventArgs e) { pasteToolStripButton_Click(sender, e); }
		private void _f7c2_(object sender, EventArgs e) { deleteToolStripButton_Click(sender, e); }
		private void _f975_(object sender, EventArgs e) { selectAllToolStripButton_Click(sender, e); }
		/// <summary>
		/// The same CancelEventArgs instance is forwarded, so if textEditMenu_Opening sets Cancel,
		/// the menu that raised the Opening event sees it.
		/// </summary>
		private void _f7c6_(object sender, CancelEventArgs e) { textEditMenu_Opening(sender, e); }
		private void _f979_(object sender, EventArgs e) { insertDiameterToolStripButton_Click(sender, e); }
		private void _f97a_(object sender, EventArgs e) { insertPlusMinusToolStripButton_Click(sender, e); }
		private void _f97b_(object sender, EventArgs e) { insertQuarterFractionToolStripButton_Click(sender, e); }
		private void _f97c_(object sender, EventArgs e) { insertHalfFractionToolStripButton_Click(sender, e); }
		private void _f97d_(object sender, EventArgs e) { insertThreeQtrFractionToolStripButton_Click(sender, e); }
		private void _f97e_(object sender, EventArgs e) { insertBulletToolStripButton_Click(sender, e); }
		private void _f97f_(object sender, EventArgs e) { insertMultipyToolStripButton_Click(sender, e); }
		private void _f978_(object sender, EventArgs e) { fontToolStripButton_Click(sender, e); }
		private void _f98a_(object sender, EventArgs e) { toolStripButtonDKICopy_Click(sender, e); }
		private void _f98b_(object sender, EventArgs e) { toolStripButtonDKICut_Click(sender, e); }
		private void _f98c_(object sender, EventArgs e) { toolStripButtonDKIDelete_Click(sender, e); }
		/// <summary>
		/// The DKI grid's selection and cell-content events are forwarded together with its toolbar
		/// buttons, so these handlers all act on the same grid.
		/// </summary>
		private void _f98d_(object sender, EventArgs e) { dataGridViewDKI_SelectionChanged(sender, e); }
		/// <summary>
		/// Cell-content clicks carry DataGridViewCellEventArgs, so the target gets the row and
		/// column of the clicked cell.
		/// </summary>
		private void _f98e_(object sender, DataGridViewCellEventArgs e) { dataGridViewDKI_CellContentClick(sender, e); }
		private void _f983_(object sender, EventArgs e) { toolStripButtonUserCopy_Click(sender, e); }
		private void _f984_(object sender, EventArgs e) { toolStripButtonUserCut_Click(sender, e); }
		private void _f985_(object sender, EventArgs e) { toolStripButtonUserDelete_Click(sender, e); }
		private void _f986_(object sender, EventArgs e) { toolStripButtonUserPaste_Click(sender, e); }
		private void _f987_(object sender, EventArgs e) { dataGridViewUserLab_SelectionChanged(sender, e); }
		/// <summary>
		/// The user-lab grid has the same set of selection and cell-click forwarders as the DKI
		/// grid, and it also has a paste button.
		/// </summary>
		private void _f988_(object sender, DataGridViewCellEventArgs e) { dataGridViewUserLab_CellContentClick(sender, e); }

		// Methods of ComponentPropertiesDialog.LayoutAndAttributeGrids.cs and the designer that the other pieces call by their short names.
		void _ff_() { InitializeComponent(); }
		/// <summary>
		/// Forwards a tab page to HideTabPage unchanged.
		/// </summary>
		void _f60_(TabPage page) { HideTabPage(page); }
		/// <summary>
		/// The flag is forwarded as is; FillAttributeGrids decides whether only the custom database
		/// attributes are set up.
		/// </summary>
		void _f70_(System.Collections.Generic.List<GalriVia.FTComponent.ComponentAttribute> attribs, bool setup_custom_db_attribs_only) { FillAttributeGrids(attribs, setup_custom_db_attribs_only); }
		/// <summary>
		/// The given form is passed to OpenCircuitProperties, which receives it as its parent
		/// dialog.
		/// </summary>
		void _f904_(Form ParentDlg) { OpenCircuitProperties(ParentDlg); }
		/// <summary>
		/// Forwards the designating system to SetDesignatingSystem.
		/// </summary>
		void _f905_(GalriVia.FTComponent.DesignatingSystem designatingSystem) { SetDesignatingSystem(designatingSystem); }
	}
}
