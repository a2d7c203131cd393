using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GalriVia;

namespace EvviVan
{
    /// <summary>
    /// Members of the main window that its other partial files call but that none of them holds.
    /// </summary>
    public partial class _c86_
    {
        /// <summary>The open project whose tree holds the circuit, or null.</summary>
        public FTProject _f7d5_(FTCircuit circ)
        {
            if (circ == null) return null;
            foreach (FTProject prj in Projects)
            {
                if (prj != null && prj._f3290_ != null && prj._f3290_._f20a1_(circ))
                    return prj;
            }
            return null;
        }

        /// <summary>
        /// Brings the commands in line with the active sheet: commands that need a circuit are
        /// enabled only while one is shown, undo and redo follow its undo level, and the layer
        /// selector follows the sheet.
        /// </summary>
        public void _f1214_()
        {
            try
            {
                _c17_ sheet = _f11fc_;
                bool has_circuit = sheet != null && sheet._f288_ != null;
                bool editable = has_circuit && !sheet._f288_._f201d_;

                MenuItemSaveFile.Enabled = MenuItemSaveFileAs.Enabled = ToolStripButtonSave.Enabled = has_circuit;
                MenuItemCloseFile.Enabled = MenuItemNewWindow.Enabled = has_circuit;
                MenuItemPrintFile.Enabled = ToolStripButtonPrint.Enabled = MenuItemPagePreview.Enabled = has_circuit;
                MenuItemExportCircuit.Enabled = MenuItemCircuitProps.Enabled = has_circuit;
                MenuItemCut.Enabled = ToolStripButtonCut.Enabled = MenuItemDelete.Enabled = editable;
                MenuItemCopy.Enabled = ToolStripButtonCopy.Enabled = has_circuit;
                MenuItemPaste.Enabled = ToolStripButtonPaste.Enabled = editable;
                MenuItemSelectAll.Enabled = has_circuit;

                bool can_undo = editable && sheet._f288_._f213d_ > 0;
                MenuItemUndo.Enabled = ToolStripSplitButtonUndo.Enabled = can_undo;
                MenuItemRedo.Enabled = ToolStripSplitButtonRedo.Enabled = editable;

                _f1210_(sheet, false);
            }
            catch { }
        }

        /// <summary>The window title: the program name and the project being worked on.</summary>
        public void _f1416_()
        {
            try
            {
                string title = _f10a6_;
                if (_f10ba_ != null && !string.IsNullOrEmpty(_f10ba_.file_name))
                    title += " - " + System.IO.Path.GetFileNameWithoutExtension(_f10ba_.file_name);
                if (Text != title)
                    Text = title;
            }
            catch { }
        }

        /// <summary>
        /// Opens the function diagram editor; the menu command stays without effect while the new
        /// function diagram editor is not enabled.
        /// </summary>
        private void MenuItemViewFunctionDiagram_Click(object sender, EventArgs e)
        {
            if (!SharedResources._f24ff_(SharedResources._f24f9_.NewFunctionalDiagramEditor))
                return;
            Dictionary<string, string> tilde_texts = null;
            if (SharedResources.language_list != null && SharedResources._f110a_ != null && SharedResources.language_list.ContainsKey(SharedResources._f110a_))
                tilde_texts = SharedResources.language_list[SharedResources._f110a_];
            using (FunctionDiagramGUI.FormFunctionDiagramTNX dlg = new FunctionDiagramGUI.FormFunctionDiagramTNX(tilde_texts ?? new Dictionary<string, string>()))
                dlg.ShowDialog(this);
        }
    }
}
