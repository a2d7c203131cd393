/*
 * Part of the main form that shows or hides menu items and toolbar buttons according to the
 * feature flags reported by SharedResources._f24ff_. It finds circuit sheets among the open child
 * windows by screen point, title, view id, file name or circuit object. It keeps the document tab
 * strip in step with the active sheet, moves keyboard focus into a sheet, and fills the layer
 * combo box from the current selection. Most methods catch every exception and return null, false
 * or -1 instead. The layer box reads the selection through _f1212_, which works on ActiveSheet and
 * its circuit. _f1210_ calls it only after checking that the sheet it was given has a circuit.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GalriVia;
using System.Xml.Serialization;

namespace EvviVan
{
    public partial class ApplicationWindow : Form
    {
        #region _f11fb_update_control_states

        /// <summary>
        /// Each control's Visible follows one feature flag, and a few follow two flags joined with
        /// AND. The whole body sits in one try block, so an exception at any step leaves that
        /// control and every control after it unchanged.
        /// </summary>
        private void _f11fb_()
        {
            try
            {
                // _f12f2_ runs before any visibility is set, so if it throws, none of the controls
                // below change.
                _f12f2_();

                _f1723_.Visible = SharedResources._f24ff_(SharedResources._f24f9_.ProductCatalog);
                _f1724_.Visible = SharedResources._f24ff_(SharedResources._f24f9_.ProductCatalog);
                _f1725_.Visible = SharedResources._f24ff_(SharedResources._f24f9_.ProductCatalog);

                MenuItemInsertFromCustomDB.Visible = SharedResources._f24ff_(SharedResources._f24f9_.ProductCatalog);

                _f1756_.Visible = SharedResources._f24ff_(SharedResources._f24f9_.ProductCatalog);
                // This item follows its own CustomProductDataBase flag, not the ProductCatalog
                // flag used by the items above it.
                _f176a_.Visible = SharedResources._f24ff_(SharedResources._f24f9_.CustomProductDataBase);

                MenuItemTranslationTable.Visible = SharedResources._f24ff_(SharedResources._f24f9_.CustomLanguages);
                MenuItemCircuitLanguage.Visible = SharedResources._f24ff_(SharedResources._f24f9_.CustomLanguages);

                _f1766_.Visible = SharedResources._f24ff_(SharedResources._f24f9_.Dimensioning);
                _f1767_.Visible = SharedResources._f24ff_(SharedResources._f24f9_.Dimensioning);

                _f176f_.Visible = SharedResources._f24ff_(SharedResources._f24f9_.Terminals);
                MenuItemDrawTerm.Visible = SharedResources._f24ff_(SharedResources._f24f9_.Terminals);
                MenuItemDrawTerms.Visible = SharedResources._f24ff_(SharedResources._f24f9_.Terminals);
                _f1770_.Visible = SharedResources._f24ff_(SharedResources._f24f9_.Terminals);
                _f1771_.Visible = SharedResources._f24ff_(SharedResources._f24f9_.Terminals);
                MenuItemDisplayTerminalDirections.Visible = SharedResources._f24ff_(SharedResources._f24f9_.Terminals);
                MenuItemDrawTerminalAssignmentDiagram.Visible = SharedResources._f24ff_(SharedResources._f24f9_.Terminals);

                _f176e_.Visible = SharedResources._f24ff_(SharedResources._f24f9_.Terminals);
                ToolStripButtonDrawSingleTerminal.Visible = SharedResources._f24ff_(SharedResources._f24f9_.Terminals);
                ToolStripButtonDrawMultipleTerminals.Visible = SharedResources._f24ff_(SharedResources._f24f9_.Terminals);

                _f175f_.Visible = SharedResources._f24ff_(SharedResources._f24f9_.Terminals);
                _f1772_.Visible = SharedResources._f24ff_(SharedResources._f24f9_.Terminals);
                MenuItemShowRulers.Visible = SharedResources._f24ff_(SharedResources._f24f9_.PageDivider);
                MenuItemShowPageDividers.Visible = SharedResources._f24ff_(SharedResources._f24f9_.PageDivider);
                ToolStripButtonViewRulers.Visible = SharedResources._f24ff_(SharedResources._f24f9_.PageDivider);
                ToolStripButtonViewPageDividers.Visible = SharedResources._f24ff_(SharedResources._f24f9_.PageDivider);

                MenuItemEditPolyline.Visible = SharedResources._f24ff_(SharedResources._f24f9_.PolyLines);
                MenuItemDrawPolyLine.Visible = SharedResources._f24ff_(SharedResources._f24f9_.PolyLines);
                ToolStripButtonEditPolyLine.Visible = SharedResources._f24ff_(SharedResources._f24f9_.PolyLines);

                _f176c_.Visible = SharedResources._f24ff_(SharedResources._f24f9_._c137_);
                // This item is shown only when the _c137_ flag and the RenumberProjectDesignations
                // flag are both set.
                _f179c_.Visible = SharedResources._f24ff_(SharedResources._f24f9_._c137_) && SharedResources._f24ff_(SharedResources._f24f9_.RenumberProjectDesignations);
                _f176d_.Visible = SharedResources._f24ff_(SharedResources._f24f9_._c137_);

                MenuItemDrawTubeList.Visible = SharedResources._f24ff_(SharedResources._f24f9_.Tables);
                ToolStripButtonDrawListOrTable.Visible = SharedResources._f24ff_(SharedResources._f24f9_.Tables);

                MenuItemManageCables.Visible = SharedResources._f24ff_(SharedResources._f24f9_.Cables);
                _f178e_.Visible = SharedResources._f24ff_(SharedResources._f24f9_.Cables);
                MenuItemDrawCable.Visible = SharedResources._f24ff_(SharedResources._f24f9_.Cables);
                // The cable map, cable list and wiring list all draw tables, so each needs both
                // the Cables flag and the Tables flag.
                MenuItemDrawCableMap.Visible = SharedResources._f24ff_(SharedResources._f24f9_.Cables) && SharedResources._f24ff_(SharedResources._f24f9_.Tables);
                MenuItemDrawCableList.Visible = SharedResources._f24ff_(SharedResources._f24f9_.Cables) && SharedResources._f24ff_(SharedResources._f24f9_.Tables);
                MenuItemDrawWiringList.Visible = SharedResources._f24ff_(SharedResources._f24f9_.Cables) && SharedResources._f24ff_(SharedResources._f24f9_.Tables);


                _f1731_.Visible = SharedResources._f24ff_(SharedResources._f24f9_.Cables);
                ToolStripButtonDrawCable.Visible = SharedResources._f24ff_(SharedResources._f24f9_.Cables);

                MenuItemConnectAutomatically.Visible = SharedResources._f24ff_(SharedResources._f24f9_._f4ef_);
                ToolStripButtonConnectAutomatically.Visible = SharedResources._f24ff_(SharedResources._f24f9_._f4ef_);

                MenuItemManageCrossReferences.Visible = SharedResources._f24ff_(SharedResources._f24f9_.CrossReferences);

                MenuItemDisplaySwitchingElementsTable.Visible = SharedResources._f24ff_(SharedResources._f24f9_.SwitchingElementsTable);
                _f1758_.Visible = SharedResources._f24ff_(SharedResources._f24f9_.SwitchingElementsTable);

                _f178d_.Visible = SharedResources._f24ff_(SharedResources._f24f9_.Potentials);

                _f16f1_.Visible = SharedResources._f24ff_(SharedResources._f24f9_.Simulation);
                _f1794_.Visible = SharedResources._f24ff_(SharedResources._f24f9_.Simulation);

                MenuItemDidactics.Visible = SharedResources._f24ff_(SharedResources._f24f9_.Didactics);
                MenuItemExpertMode.Visible = SharedResources._f24ff_(SharedResources._f24f9_.ExpertModeSwitch);
            }
            catch { }
        }
        #endregion _f11fb_update_control_states

        /// <summary>
        /// Returns the active MDI child only when it is one of Sheets; any other kind of active
        /// child, or no child at all, gives null.
        /// </summary>
        public CircuitWindow ActiveSheet
        {
            get
            {
                if (Sheets.Contains(ActiveMdiChild))
                {
                    return (CircuitWindow)ActiveMdiChild;
                }

                return null;
            }
        }

        #region Current Sheet
        /// <summary>
        /// p is in screen coordinates. The method looks first at the form's direct child under the
        /// point, then one control level below it. A sheet found at either level is returned, but
        /// only under the rules traced below. Any exception gives null.
        /// </summary>
        public CircuitWindow _f11fd_(Point p)
        {
            Point client_point = PointToClient(p);

            try
            {
                Control child_ctrl = GetChildAtPoint(client_point, GetChildAtPointSkip.Invisible);
                Control sub_ctrl = null;

                if (child_ctrl != null)
                {
                    if (Sheets.Contains(child_ctrl))
                    {
                        return (CircuitWindow)child_ctrl;
                    }

                    // GetChildAtPoint expects client coordinates of the control it is called on,
                    // so the screen point is converted again for each level.
                    client_point = child_ctrl.PointToClient(p);
                    sub_ctrl = child_ctrl.GetChildAtPoint(client_point, GetChildAtPointSkip.Invisible);
                }

                if (sub_ctrl != null)
                {
                    client_point = sub_ctrl.PointToClient(p);
                    Control inner_ctrl = sub_ctrl.GetChildAtPoint(client_point, GetChildAtPointSkip.Invisible);

                    // At the second level, the control under the point inside the candidate must
                    // be a sheet drawing panel or a LibraryWindow._c15_. If the point is over
                    // anything else, including no control at all, the result is null even when the
                    // candidate is a sheet.
                    if (!(inner_ctrl is CircuitWindow.SheetDrawingPanel) && !(inner_ctrl is LibraryWindow._c15_))
                    {
                        return null;
                    }

                    if (Sheets.Contains(sub_ctrl))
                    {
                        return (CircuitWindow)sub_ctrl;
                    }
                }

                return null;
            }
            catch
            {
                return null;
            }
        }
        #endregion Current Sheet


        #region Searching, Current Page
        /// <summary>
        /// Compares titles after upper-casing both, so "Sheet1" matches "SHEET1". The first match
        /// in Sheets order wins. A null window_title throws inside the try and yields null.
        /// </summary>
        public CircuitWindow _f1201_(string window_title)
        {
            try
            {
                foreach (CircuitWindow sheet in Sheets)
                {
                    if (sheet.Text.ToUpperInvariant() == window_title.ToUpperInvariant())
                    {
                        return sheet;
                    }
                }
            }
            catch { }
            return null;
        }
        public CircuitWindow _f1202_(long id)
        {
            try
            {
                // A negative id returns null at once, so sheets whose ViewId is negative can never
                // be found here.
                if (id < 0) return null;
                foreach (CircuitWindow sheet in Sheets)
                {
                    if (sheet.ViewId == id)
                    {
                        return sheet;
                    }
                }
            }
            catch { }
            return null;
        }
        /// <summary>
        /// Collects every sheet whose circuit has a file name that matches file_name, ignoring
        /// case. When nothing matches it returns null, not an empty array, so callers must check
        /// for null.
        /// </summary>
        public CircuitWindow[] _f1203_(string file_name)
        {
            try
            {
                List<CircuitWindow> sheets = new List<CircuitWindow>();

                foreach (CircuitWindow sheet in Sheets)
                {
                    if (sheet._f288_ != null && (sheet._f288_.file_name != null) &&
                        sheet._f288_.file_name.ToUpperInvariant() == file_name.ToUpperInvariant())
                    {
                        sheets.Add(sheet);
                    }
                }

                if (sheets.Count > 0) return sheets.ToArray();
            }
            catch { }
            return null;
        }
        /// <summary>
        /// Matches by reference, so several sheets showing the same circuit object are all
        /// returned. A null circuit matches nothing, because sheets without a circuit are skipped,
        /// and null is returned when there are no matches.
        /// </summary>
        public CircuitWindow[] _f1205_(FTCircuit circuit)
        {
            try
            {
                List<CircuitWindow> sheets = new List<CircuitWindow>();

                foreach (CircuitWindow sheet in Sheets)
                {
                    if (sheet._f288_ != null && sheet._f288_ == circuit)
                    {
                        sheets.Add(sheet);
                    }
                }

                if (sheets.Count > 0) return sheets.ToArray();
            }
            catch { }
            return null;
        }
        /// <summary>
        /// Uses the same two-level descent as _f11fd_, but only the control held in
        /// ComponentLibraryWindow is accepted.
        /// </summary>
        public LibraryWindow _f1206_(Point p)
        {
            Point client_point = PointToClient(p);

            try
            {
                Control child_ctrl = GetChildAtPoint(client_point, GetChildAtPointSkip.Invisible);
                if (child_ctrl != null)
                {
                    // Only the one control held in ComponentLibraryWindow is accepted, either as a direct child or
                    // one level below it.
                    if (child_ctrl == ComponentLibraryWindow)
                    {
                        return (LibraryWindow)child_ctrl;
                    }

                    client_point = child_ctrl.PointToClient(p);
                    child_ctrl = child_ctrl.GetChildAtPoint(client_point, GetChildAtPointSkip.Invisible);
                }

                // After the descent, child_ctrl holds the second-level control, or null when
                // nothing lies under the point at either level.
                if ((child_ctrl != null) && (child_ctrl == ComponentLibraryWindow))
                {
                    return (LibraryWindow)child_ctrl;
                }

                return null;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Searches all descendants of ctrl depth first for the given window handle and stops at
        /// the first hit. Reading Handle creates a control's window handle if it does not exist
        /// yet. An exception ends the search with false.
        /// </summary>
        private bool _f1207_(IntPtr handle, Control ctrl)
        {
            try
            {
                foreach (Control child_ctrl in ctrl.Controls)
                {
                    if (child_ctrl.Handle == handle || _f1207_(handle, child_ctrl))
                    {
                        return true;
                    }
                }
            }
            catch { }
            return false;
        }
        /// <summary>
        /// Dialogs are separate top-level windows, not children of this form, so the native
        /// WindowFromPoint call finds the window under the screen point. That handle is then
        /// matched against each open DimensionObjectDialog and every control nested inside it.
        /// </summary>
        public DimensionObjectDialog _f1208_(Point p)
        {

            try
            {
                GalriVia.OS._s47_ screen_point = new GalriVia.OS._s47_(p);
                IntPtr handle = GalriVia.OS._c1e7_.WindowFromPoint(new Point(screen_point.x, screen_point.y));

                foreach (Form form in OpenDialogs)
                {
                    if (form is DimensionObjectDialog)
                    {
                        if (form.Handle == handle || _f1207_(handle, form))
                        {
                            return (DimensionObjectDialog)form;
                        }
                    }
                }

                return null;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// _f10de_ is true only while this method changes DocumentTabControl.SelectedIndex, and it
        /// is reset to false on every exit path. When no tab matches, or there is no active sheet,
        /// the selection is cleared to -1.
        /// </summary>
        public void _f1209_()
        {
            _f10de_ = true;

            try
            {
                CircuitWindow sheet = ActiveSheet;

                if (sheet != null)
                {
                    for (int index = 0; index < DocumentTabControl.TabCount; index++)
                    {
                        // A sheet with a non-negative ViewId is matched only through the long id
                        // stored in each tab's Tag. The title comparison against the tooltip text
                        // is used only when ViewId is negative.
                        if (sheet.ViewId >= 0)
                        {
                            // The cast unboxes Tag as a long. A tab whose Tag is null or of
                            // another type throws, which ends the loop and leaves the selection at
                            // -1.
                            if ((long)DocumentTabControl.TabPages[index].Tag != sheet.ViewId)
                            {
                                continue;
                            }
                            DocumentTabControl.SelectedIndex = index;
                            _f10de_ = false;
                            return;

                        }

                        if (DocumentTabControl.TabPages[index].ToolTipText.ToUpperInvariant() == sheet.Text.ToUpperInvariant())
                        {
                            DocumentTabControl.SelectedIndex = index;
                            _f10de_ = false;
                            return;
                        }
                    }
                }
            }
            catch { }

            DocumentTabControl.SelectedIndex = -1;
            _f10de_ = false;

        }
        /// <summary>
        /// True when the clipboard holds a bitmap image or a metafile picture.
        /// </summary>
        private bool _f120a_()
        {   // METAFILEPICT/CF_METAFILEPICT
            // whether data in the IDataObject can be converted to the specified format.
            if (Clipboard.ContainsImage()) return true;
            return Clipboard.ContainsData(DataFormats.MetafilePict);
        }

        private bool _f120b_()
        {
            return Clipboard.ContainsText();
        }
        /// <summary>
        /// Does nothing when the sheet, or any control inside it, already has focus; this is
        /// checked by walking the parents of the native focus window. Otherwise a zero-size button
        /// is placed in the sheet, focused and then disposed, which moves focus into the sheet.
        /// Layout is suspended so that adding the button does not trigger a relayout.
        /// </summary>
        public void _f120c_(CircuitWindow sheet)
        {
            try
            {
                if (!sheet.Focused)
                {
                    IntPtr hwnd = GalriVia.OS._c1e7_.GetFocus();
                    for (Control ctrl = Control.FromHandle(hwnd); ctrl != null; ctrl = ctrl.Parent)
                    {
                        if (ctrl == sheet) return;
                    }
                    sheet.SuspendLayout();

                    using (Button btn = new Button())
                    {
                        btn.Width = btn.Height = 0;
                        btn.Parent = sheet;
                        btn.Focus();
                    }
                    sheet.ResumeLayout();
                }
            }
            catch { }
        }
        /// <summary>
        /// Always returns None.
        /// </summary>
        public FTCircuit._f2022_ _f120f_ { get { return FTCircuit._f2022_.None; } }
        /// <summary>
        /// Refreshes the layer box for the active sheet and also rebuilds the layer names.
        /// </summary>
        public void _f1210_()
        {
            _f1210_(ActiveSheet, true);
        }

        #region Update the layer combo box contents

        /// <summary>
        /// The 256 entries (0 to 255) are added only once, the first time the box is empty. Entry 0
        /// is the option to keep each object's own layer, and entries 1 to 255 are the layers
        /// themselves.
        /// </summary>
        private void _f1210_(CircuitWindow cwnd, bool update_layer_descriptions)
        {
            try
            {
                if (ToolStripComboBoxLayer.Items.Count < 1)
                {
                    for (int i = 0; i < 256; i++)
                    {
                        ToolStripComboBoxLayer.Items.Add(i.ToString());
                    }
                }

                if ((cwnd != null) && (cwnd._f288_ != null))
                {
                    FTCircuit circuit = cwnd._f288_;

                    // _f1212_ gives -1 when nothing is selected, 0 when the selected items are on
                    // different layers, and otherwise their common layer.
                    int selected_layer = _f1212_();

                    // Example: a selection all on layer 3 selects entry 3. A mixed selection
                    // selects entry 0. With nothing selected, entry 0 is chosen when the circuit
                    // has KeepOwnLayer set; otherwise the circuit's ActiveLayer is used.
                    if ((circuit.KeepOwnLayer && selected_layer < 0) || selected_layer == 0)
                    {
                        ToolStripComboBoxLayer.SelectedIndex = 0;
                    }
                    else
                    {
                        int layer = ((selected_layer > 0) ? selected_layer : circuit.ActiveLayer);
                        // An ActiveLayer outside 0 to 255, such as 300 or -2, falls back to layer
                        // 1.
                        if (layer < 0 || layer > 255) layer = 1;
                        ToolStripComboBoxLayer.SelectedIndex = layer;
                    }

                    if (update_layer_descriptions)
                    {
                        ToolStripComboBoxLayer.Items[0] = GalriVia.SharedResources.TransProg("~OptionPreserveObjectLayer");

                        for(int i=1;i<256; i++)
                        {
                            // Missing layer entries are created in the circuit itself, so
                            // refreshing the names changes circuit.Layers.
                            if (circuit.Layers[i] == null)
                            {
                                circuit.Layers[i] = new FTCircuit.DrawingLayer();
                            }
                            string description = (circuit.Layers[i].description != null) ? circuit.Layers[i].description : "";
                            // Each entry becomes the translated layer label, the layer number and
                            // the layer's description, which may be empty.
                            ToolStripComboBoxLayer.Items[i] = GalriVia.SharedResources.TransProg("~LabelLayer") + " " + i.ToString() + " " + description;
                        }
                    }

                    ToolStripComboBoxLayer.Enabled = true;
                }
                else
                {
                    // With no sheet or no circuit the box is only disabled; its entries and
                    // selection stay as they were.
                    ToolStripComboBoxLayer.Enabled = false;
                }
            }
            catch { }
        }

        #endregion Update the layer combo box contents

        #endregion Current Page
        #region Selected Layer

        /// <summary>
        /// Returns the layer shared by all selected components and lines,
        /// 0 if their layers differ and -1 if nothing is selected.
        /// </summary>

        private int _f1212_(out FTCircuit.ComponentList<FTComponent> sel_comps, out List<FTLine> sel_lines)
        {
            // Components are checked before lines. A line's layer is compared with the layer
            // already taken from the components, so components on layer 2 and a line on layer 5
            // give 0.
            try
            {
                int selected_layer = -1;
                
                sel_lines = new List<FTLine>();

                // 1. Check for selected components
                sel_comps = ActiveSheet._f288_._f24b3_(-1);

                // When two components differ, 0 is returned at once. In that case sel_lines is
                // still the empty list created above, not the selected lines.
                if (sel_comps.Count > 0)
                {
                    foreach (FTComponent comp in sel_comps)
                    {
                        if (selected_layer < 0)
                        {
                            selected_layer = comp.GraphProps.layer;
                        }
                        else if (comp.GraphProps.layer != selected_layer)
                        {
                            return 0;
                        }
                    }
                }

                // 2. Check for selected lines

                sel_lines = ActiveSheet._f288_._f24af_(-1);

                // Lines can only confirm the layer taken from the components or turn the result
                // into 0. If no components are selected, the first line sets the layer.
                if (sel_lines.Count > 0)
                {
                    foreach (FTLine line in sel_lines)
                    {
                        if (selected_layer < 0)
                        {
                            selected_layer = line.GraphProps.layer;
                        }
                        else if (line.GraphProps.layer != selected_layer)
                        {
                            selected_layer = 0;
                            break;
                        }
                    }
                }

                return selected_layer;
            }
            catch { }

            // Any exception, such as no active sheet or a sheet without a circuit, gives empty
            // lists and -1, the same result as an empty selection.
            sel_comps = new FTCircuit.ComponentList<FTComponent>();
            sel_lines = new List<FTLine>();

            return -1;
        }
        /// <summary>
        /// Convenience overload for callers that need only the layer number. The two lists created
        /// here are replaced by the out parameters and then discarded.
        /// </summary>
        private int _f1212_()
        {
            FTCircuit.ComponentList<FTComponent> sel_comps = new FTCircuit.ComponentList<FTComponent>();
            List<FTLine> sel_lines = new List<FTLine>();
            return _f1212_(out sel_comps, out sel_lines);
        }

        #endregion Selected Layer


    }
}
