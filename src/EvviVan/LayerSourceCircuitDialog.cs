using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GalriVia;

namespace EvviVan
{
    /// <summary>
    /// Picks the circuit of an open project whose layer settings the layer dialog (LayerPropertiesDlg) copies.
    /// The circuit being edited is not offered. _f1cce_ is the picked circuit, or null.
    /// </summary>
    public class LayerSourceCircuitDialog : Form
    {
        private readonly ListBox listCircuits;

        public LayerSourceCircuitDialog(FTCircuit circ, List<FTProject> projects)
        {
            listCircuits = new ListBox() { Dock = DockStyle.Fill, IntegralHeight = false };
            Controls.Add(listCircuits);
            MainWindowDialogLayout.AddButtons(this);
            Text = "~ButtonCopySettingsFromCircuit";
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            Size = new Size(320, 360);
            foreach (FTProject prj in projects)
                if (prj != null && prj.ProjectTree != null)
                    foreach (FTCircuit c in prj.ProjectTree)
                        if (c != circ) listCircuits.Items.Add(c);
            if (listCircuits.Items.Count > 0) listCircuits.SelectedIndex = 0;
            listCircuits.DoubleClick += delegate(object sender, EventArgs e) { if (listCircuits.SelectedItem != null) { DialogResult = DialogResult.OK; Close(); } };
            SharedResources.TranslateControls(this);
        }

        public FTCircuit _f1cce_
        {
            get { return listCircuits.SelectedItem as FTCircuit; }
        }
    }
}
