/*
 * Keeps the main window's open dialogs and circuit views in step with the loaded circuits, and
 * opens the editors behind menu commands and table-like components. CloseUnnecessaryForms builds
 * an index of every circuit, component, connector and line ID reachable from open sheets and
 * project trees. It then closes dialogs whose target ID is gone and flags some others to redraw.
 * The connector handlers share one pattern: reset connect mode, start a mode on the active sheet,
 * then refresh menu state through CheckCurrentMenuCommands. The component editors first activate a
 * dialog already open for the same component ID, and open a new one only if the needed text box
 * data exists.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using GalriVia;

namespace EvviVan
{
    public partial class ApplicationWindow : Form
    {
        //close all forms that refer to non existing circuits or other objects
        void CloseUnnecessaryForms()
        {

            // The whole pass sits in a try with an empty catch, so an exception at any step
            // silently skips the steps after it.
            try
            {
                // Used as a set of circuits reachable from open sheets or project trees; the bool
                // value is always true and only the keys are read.
                Dictionary<FTCircuit, bool> FTCircuits = new Dictionary<FTCircuit, bool>(this.Sheets.Count);
                // Maps each known ID to the circuit that contains it; project tree IDs and circuit
                // IDs map to null, which later keeps dialogs aimed at them from being flagged for
                // invalidation.
                Dictionary<long, FTCircuit> exisitingElements = new Dictionary<long, FTCircuit>(10000);

                // Sheets whose _f288_ is null are skipped, and a circuit shown in several sheets
                // enters the set once.
                foreach (CircuitWindow dv in this.Sheets)
                {
                    if (dv._f288_ != null && !FTCircuits.ContainsKey(dv._f288_))
                        FTCircuits.Add(dv._f288_, true);
                }

                foreach (GalriVia.FTProject p in this.Projects)
                {
                    if (p.ProjectTree != null)
                    {
                        // The tree's own ID counts as existing, so a dialog targeting the project
                        // tree stays open.
                        exisitingElements.Add(p.ProjectTree.ID, null);
                        // Enumerating the project tree yields its circuits; adding them keeps
                        // dialogs for circuits with no open sheet from being closed.
                        foreach (FTCircuit sub in p.ProjectTree)
                            if (!FTCircuits.ContainsKey(sub))
                                FTCircuits.Add(sub, true);
                    }
                }

                // The first mapping for an ID wins: a component ID already present is not visited
                // again, so its connectors are not re-registered under a later circuit.
                foreach (FTCircuit c in FTCircuits.Keys)
                {
                    // A circuit's own ID maps to null, not to itself, so dialogs aimed at a whole
                    // circuit are kept open but never flagged for invalidation.
                    if (!exisitingElements.ContainsKey(c.ID))
                        exisitingElements.Add(c.ID, null);
                    foreach (FTComponent comp in c.Components)
                    {
                        if (!exisitingElements.ContainsKey(comp.ID))
                        {
                            // Point components do not get an entry of their own, so a dialog
                            // targeting a point's ID is closed unless the ID is registered
                            // elsewhere; the point's connectors and their lines are still
                            // registered.
                            if (!comp.IsPoint)
                                exisitingElements.Add(comp.ID, c);

                            // Enumerating a component yields its connectors; each connector, and
                            // its line when there is one, maps to the circuit being scanned.
                            foreach (GalriVia.FTConnector conn in comp)
                            {
                                if (!exisitingElements.ContainsKey(conn.ID))
                                    exisitingElements.Add(conn.ID, c);
                                if (conn.line != null && !exisitingElements.ContainsKey(conn.line.ID))
                                    exisitingElements.Add(conn.line.ID, c);
                            }
                        }

                    }
                }

                List<Form> closeList = new List<Form>(this.OpenDialogs.Count);

                foreach (Form frm in this.OpenDialogs)
                {
                    // Stays 0 for form types not in the chain below; such forms are neither closed
                    // nor flagged by this pass.
                    long element_id = 0;
                    // The chain stops at the first type test that matches, and each dialog type
                    // exposes its target ID under its own member.
                    if (frm is ComponentPropertiesDialog)
                        element_id = ((ComponentPropertiesDialog)frm)._f5d_;
                    else if (frm is SymbolTableDialog)
                        element_id = ((SymbolTableDialog)frm)._selected_symbol_id;
                    else if (frm is ParamSliderDlg)
                        element_id = ((ParamSliderDlg)frm)._selected_symbol_id;
                    else if (frm is ElementReplaceDlg)
                        element_id = ((ElementReplaceDlg)frm)._selected_symbol_id;
                    else if (frm is AnimationDlg)
                        element_id = ((AnimationDlg)frm)._selected_symbol_id;
                    else if (frm is SpindleOptionsDlg)
                        element_id = ((SpindleOptionsDlg)frm)._selected_symbol_id;
                    else if (frm is PartsListView)
                        element_id = ((PartsListView)frm)._selected_symbol_id;
                    else if (frm is FunctionTableDialog)
                        element_id = ((FunctionTableDialog)frm)._selected_symbol_id;
                    else if (frm is Replc2Dlg)
                        element_id = ((Replc2Dlg)frm)._selected_symbol_id;
                    else if (frm is RemotePlaybackDlg)
                        element_id = ((RemotePlaybackDlg)frm)._selected_symbol_id;
                    else if (frm is ElementListForm)
                        element_id = ((ElementListForm)frm)._selected_symbol_id;
                    else if (frm is TablePropertiesDialog)
                        element_id = ((TablePropertiesDialog)frm)._f5d_;
                    else if (frm is ManageTerminalStrips)
                        element_id = ((ManageTerminalStrips)frm)._f5d_;
                    else if (frm is SwitchingElementsTableProps)
                        element_id = ((SwitchingElementsTableProps)frm).target_id;
                    else if (frm is CableListForm)
                        element_id = ((CableListForm)frm)._selected_symbol_id;
                    else if (frm is ComponentListDialog)
                        element_id = ((ComponentListDialog)frm)._selected_symbol_id;
                    else if (frm is SignalListDialog)
                        element_id = ((SignalListDialog)frm)._selected_symbol_id;
                    else if (frm is AddressListDialog)
                        element_id = ((AddressListDialog)frm)._selected_symbol_id;
                    else if (frm is OscilloscopePopUpDlg)
                        element_id = ((OscilloscopePopUpDlg)frm).Id;
                    else if (frm is Oscilloscope2ChPopUpDlg)
                        element_id = ((Oscilloscope2ChPopUpDlg)frm).ObjectId;
                    else if (frm is Oscilloscope4ChPopUpDlg)
                        element_id = ((Oscilloscope4ChPopUpDlg)frm)._selected_symbol_id;
                    else if (frm is TemperatureHumidityPopUpDlg)
                        element_id = ((TemperatureHumidityPopUpDlg)frm)._selected_symbol_id;

                    // Stored IDs may be negative; the sign is dropped, so -42 and 42 both look up
                    // element 42. long.MinValue stays negative after negation and is then treated
                    // like 0.
                    if (element_id < 0)
                        element_id = -element_id;

                    // Example: a dialog holding ID 42, when no circuit still contains element 42,
                    // goes on the close list.
                    if (element_id > 0 && !exisitingElements.ContainsKey(element_id))
                        closeList.Add(frm);

                    // This inner try keeps a failure while flagging one form from ending the loop
                    // over the others.
                    try
                    {
                        // Only IDs mapped to a circuit, meaning components, connectors and lines,
                        // qualify, and only when that circuit's valid flag is set. Just four
                        // dialog types get need_invalidate.
                        if (element_id > 0 && exisitingElements.ContainsKey(element_id) && exisitingElements[element_id] != null && exisitingElements[element_id].valid) 
                        {
                            if (frm is ComponentPropertiesDialog)
                                ((ComponentPropertiesDialog)frm).need_invalidate = true;
                            if (frm is FunctionTableDialog)
                                ((FunctionTableDialog)frm).need_invalidate = true;
                            if (frm is ParamSliderDlg)
                                ((ParamSliderDlg)frm).need_invalidate = true;
                            if (frm is TemperatureHumidityPopUpDlg)
                                ((TemperatureHumidityPopUpDlg)frm).need_invalidate = true;
                        }
                    }
                    catch
                    {
                    }

                }

                // Cleared after the dialog loop so the check above reads each circuit's flag as it
                // was before this pass; a circuit then flags its dialogs only if valid is set
                // again before the next pass.
                foreach (FTCircuit c in FTCircuits.Keys)
                    c.valid = false;

                // Forms are closed after the loop over OpenDialogs ends, because closing one can
                // remove it from that collection while it is still being enumerated.
                foreach (Form frm in closeList)
                {
                    frm.Close();
                }
            }
            catch { }

        }


        //Show the circuit view of the given circuit, open a new one if there is none
        public void ShowCircuitView(FTCircuit circ)
        {
            // Looks for a sheet holding this exact circuit object in view mode _e35_; the casts to
            // object make the comparison by reference.
            foreach (CircuitWindow dv in this.Sheets)
            {
                if (dv != null && (object)dv._f288_ == (object)circ && dv._f2a0_ == CircuitWindow.ViewMode._e35_)
                {
                    // A minimized window is restored before activation so the fit below works on a
                    // visible window.
                    if (dv.WindowState == FormWindowState.Minimized)
                        dv.WindowState = FormWindowState.Normal;
                    dv.Activate();
                    // Returning here prevents a second window from being opened for a circuit that
                    // is already shown.
                    dv.FitToWindow(1d);
                    return;
                }
            }

            bool file_is_new;
            // Otherwise the circuit is opened by file name, and the window is switched to mode
            // _e35_ only if it is not null and holds this very circuit object.
            CircuitWindow cd = OpenCircuit(circ.file_name, out file_is_new, true, false); 
            if (cd != null && (object)cd._f288_ == (object)circ)
            {
                // The mode is set before fitting, so the fit uses the layout of the _e35_ view.
                cd._f31d_(CircuitWindow.ViewMode._e35_, true);
                cd.FitToWindow();
            }
        }

        /// <summary>
        /// Does nothing when _f154b_ is null. A numeric ID uses the integer overload: "120" and "
        /// 120" both give 120, since TryParse allows surrounding spaces and a sign. Any other text
        /// is passed on as a string.
        /// </summary>
        public void ShowHelp(string helpId)
        {
            if (_f154b_ != null)
            {
                int id = 0;
                if (Int32.TryParse(helpId, out id))
                    GalriVia.SharedResources.OpenHelp(_f154b_, id);
                else
                    GalriVia.SharedResources.OpenHelp(_f154b_, helpId);
            }
        }

        #region About Dialog

        /// <summary>
        /// type is always "Demo"; the _f24ff_ check on FluidDrawV6 only chooses which about box is
        /// shown, and both are modal.
        /// </summary>
        void OnAboutClicked(object sender, EventArgs e)
        {
            string type = "Demo";
            if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.FluidDrawV6))
            {
                AboutBoxFluidDraw2 frmAbout = new AboutBoxFluidDraw2(type, false, GalriVia.SharedResources.CodePage);
                frmAbout.ShowDialog();
            }
            else
            {
              
                SplashWindow aboutBox = new SplashWindow(type);
                aboutBox.ShowDialog();
            }

        }
        #endregion

        //Define connectors without dialog
        void OnDefineConnectorClicked(object sender, EventArgs e)
        {
            // Toggles define-connector mode through menu item _f172e_. Connect mode is reset first
            // in both branches, so a second click ends the mode rather than restarting it. Nothing
            // happens without an active sheet that has a circuit, and exceptions are swallowed.
            try
            {
                if (ActiveSheet != null && ActiveSheet.Circuit != null)
                {
                    ActiveSheet.ResetConnectMode();
                    if (!_f172e_.Checked)
                    {
                        ActiveSheet.StartDefineConnector();
                        ActiveSheet.InvalidateAllViews(false);
                    }
                    else
                        _f172e_.Checked = false;
                    // Refreshes menu check marks so _f172e_ reflects the mode just entered or
                    // left.
                    CheckCurrentMenuCommands();
                }
            }
            catch { }
        }

        //Delete connectors
        void OnDeleteConnectorClicked(object sender, EventArgs e)
        {
            // Unlike defining connectors without a dialog, deleting requires the
            // DefineAndDeleteConnector check to pass; otherwise the click is ignored.
            if (!GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.DefineAndDeleteConnector))
                return;
            try
            {
                if (ActiveSheet != null && ActiveSheet.Circuit != null)
                {
                    // There is no toggle here: each click starts delete mode again.
                    ActiveSheet.StartDeleteConnector();
                    ActiveSheet.InvalidateAllViews(false);
                    CheckCurrentMenuCommands();
                }
            }
            catch { }
        }

        //Define connectors with the properties chosen in a dialog
        void OnDefineConnectorWithPropertiesClicked(object sender, EventArgs e)
        {
            if (!GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.DefineAndDeleteConnector))
                return;
            // A second click on the checked item cancels defining without showing the dialog; this
            // check runs before the null test of ActiveSheet.
            if (_f1775_.Checked)
            {
                // Unchecked before ResetConnectMode and before the menus are refreshed, so the
                // refresh shows the cancelled state.
                _f1775_.Checked = false;
                ActiveSheet.ResetConnectMode();
                CheckCurrentMenuCommands();
                return;
            }
            try
            {
                if (ActiveSheet != null && ActiveSheet.Circuit != null)
                {
                    // The connector shapes offered come from the circuit's technology, and both
                    // style arguments start as Undefined.
                    ConnectorPropertiesDialog dlg = new ConnectorPropertiesDialog(ActiveSheet.ViewSettings, false, false, false, 0, SharedSettings.ConnectorTypes, SharedSettings.GetConnectorShapes(ActiveSheet.Circuit.Technology), GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.Undefined, GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.Undefined, false, false, false, false);
                    // Cancelling the dialog leaves the current connect mode and menu state as they
                    // were.
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        ActiveSheet.ResetConnectMode();
                        // _f1775_ was unchecked on entry, since the checked case returned above;
                        // this test re-reads it after the modal dialog closes.
                        if (!_f1775_.Checked)
                        {
                            // The chosen type and style are passed on, so connectors defined in
                            // this mode use them.
                            ActiveSheet.StartDefineConnector(dlg.SelectedType, dlg.SelectedStyle);
                            ActiveSheet.InvalidateAllViews(false);
                        }
                        CheckCurrentMenuCommands();
                    }
                }
            }
            catch { }
        }

        //Open a DXF file as a new diagram
        void OnImportDxfClicked(object sender, EventArgs e)
        {
            // The importer's GetBitmapFromFile is handed to the file dialog as a delegate, so the
            // dialog can get a bitmap for a file while the user picks one.
            GalriVia.DxfImport importer = new GalriVia.DxfImport(_f808_);
            GalriVia.ProgramFileDialog dxfDialog = new GalriVia.ProgramFileDialog(new GalriVia.DxfImport.GetBitmapFromFileDelegate(importer.GetBitmapFromFile), false);
            dxfDialog._f310b_ = GalriVia.Controls._f3117_.Bottom;
            dxfDialog.OpenDialog.InitialDirectory = GetInitialDirectory(".DXF");
            dxfDialog.OpenDialog.AddExtension = true;
            // Two filter entries, DXF files and all files, with labels translated through
            // TransProg keys.
            dxfDialog.OpenDialog.Filter = GalriVia.SharedResources.TransProg("~FileTypeDXFFiles") + " (*.dxf)|*.dxf|" +
                                          GalriVia.SharedResources.TransProg("~FileTypeAllFiles") + "|*.*";
            DialogResult result = dxfDialog.ShowDialog(this);
            // The file name is read before Dispose, so it is still available afterwards.
            string wayIn = dxfDialog.OpenDialog.FileName;
            dxfDialog.Dispose();
            // Only a confirmed choice is remembered as a recent file and opened as a new diagram.
            if (result == DialogResult.OK)
            {
                RememberLastFile(wayIn);
                bool file_is_new;
                OpenCircuit(wayIn, out file_is_new, true, true);
            }
        }

        void OnExitDemoVersionClicked(object sender, EventArgs e)
        {
            // Uses _f10a6_ as the caption and a translated message; nothing else happens.
            MessageBox.Show(GalriVia.SharedResources.TransProg("~MessageNotAvailableInDemoVersion"), _f10a6_, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }


        /// <summary>
        /// Opens the parts list view for component c. An open PartsListView with the same ID is
        /// activated instead of opening a second one.
        /// </summary>
        public void _f552_(GalriVia.FTCircuit circ, GalriVia.FTComponent c)
        {
            foreach (Form ln in this.OpenDialogs)
            {
                if (ln is PartsListView && ((PartsListView)ln)._selected_symbol_id == c.ID)
                {
                    ln.Activate();
                    return;
                }
            }

            // Only components whose text box has PartsListSettings get a view; for others the call
            // does nothing.
            if (c.GraphProps.text_box != null && c.GraphProps.text_box.PartsListSettings != null)
            {           
                ManageDataBase.ManageDataBaseDialog manDB= null;

                // aa supplies the database path for the database dialog; aa2, computed below from
                // the same circuit and project, goes to the control's Setup.
                SharedResources.AdditionalAttributesInfo aa = SharedResources.LibraryDatabasePath(circ, FindOwningProject(circ));
                string path = aa != null ? aa._path : null;
                // GetInitialDirectory and RememberLastFile are passed in so the database dialog
                // shares this window's directory and recent-file handling.
                manDB = new ManageDataBase.ManageDataBaseDialog(_f808_, UserDataBaseOptions, GetInitialDirectory, RememberLastFile, ComponentLibraryWindow._f71b_, ComponentLibraryWindow._f72d_, ComponentLibraryWindow._f719_, CurrentProject, true, _f80c_, path, _f10a6_, _f10a8_, circ, SharedSettings._f114f_, ComponentLibraryWindow._f6ca_, SharedSettings._f115d_, SharedSettings._f1172_, SharedSettings._f1171_, SharedSettings._f116f_, SharedSettings._f1170_);
                

                // Methods of this window are handed in as callbacks, so the control can refresh
                // menus, repaint views, open a circuit view and mark changes without holding the
                // window itself.
                PartsListCtrl.PartsListControl plistForm = new PartsListCtrl.PartsListControl(CheckCurrentMenuCommands, InvalidateAllViews, ShowPartsListProperties, ExportPartsList, ShowCircuitView, ResetAllPartsLists, AddRequiredShoppingBasketAttribs, SetChangedFlag, _f10a6_, c.ID, _f10ad_, manDB);
                PartsListView plv = new PartsListView(this, circ, c.ID, plistForm);
                List<GalriVia.DxfImport.DKIDBAttribute> require_attribs = null;
                GalriVia.SharedResources.AdditionalAttributesInfo aa2 = null;
                FTProject prj = FindOwningProject(circ);
                string current_circuit_path = circ.get_pathname_without_ext(prj);                            
                // The required attribute list is looked up by the circuit's path without its
                // extension.
                require_attribs = GetDKIDBList(current_circuit_path);
                aa2 = SharedResources.LibraryDatabasePath(circ, prj);

                // Setup runs after both the view and the control exist, with the settings stored
                // in the component's text box.
                plistForm.Setup(c.GraphProps.text_box.PartsListSettings, circ, prj, require_attribs,aa2);

                // With ModelessDialogs set, Show returns at once and the view stays open beside
                // the diagram; otherwise the call blocks until it closes.
                if (GalriVia.SharedResources.ModelessDialogs)
                {                    
                    plv.Show();
                }
                else
                {                    
                    plv.ShowDialog();
                }
            }

        }

        /// <summary>
        /// Opens a TablePropertiesDialog on the ModuleDiagram tab for a component with a
        /// TerminalAssignmentDiagram. Any open TablePropertiesDialog with this ID is activated
        /// instead, whatever tab it shows.
        /// </summary>
        public void _f1542_(GalriVia.FTCircuit circ, GalriVia.FTComponent c)
        {

            foreach (Form ln in this.OpenDialogs)
            {
                if (ln is TablePropertiesDialog && ((TablePropertiesDialog)ln)._f5d_ == c.ID)
                {
                    ln.Activate();
                    return;
                }
            }
            if (c.GraphProps.text_box != null && c.GraphProps.text_box.TerminalAssignmentDiagram != null)
            {
                TablePropertiesDialog sshet = new TablePropertiesDialog(this, circ, c.ID, ComponentPropertiesDialog.StartTab.ModuleDiagram);
                if (GalriVia.SharedResources.ModelessDialogs)
                {
                    sshet.Show();
                }
                else
                { sshet.ShowDialog(); }
            }
        }

        /// <summary>
        /// Same pattern for a component with a CableMap; the caller picks the start tab, but a
        /// reused dialog keeps its current tab.
        /// </summary>
        public void _f1543_(GalriVia.FTCircuit circ, GalriVia.FTComponent c, ComponentPropertiesDialog.StartTab selected_tab)
        {
            foreach (Form ln in this.OpenDialogs)
            {
                if (ln is TablePropertiesDialog && ((TablePropertiesDialog)ln)._f5d_ == c.ID)
                {
                    ln.Activate();
                    return;
                }
            }
            if (c.GraphProps.text_box != null && c.GraphProps.text_box.CableMap != null)
            {
                TablePropertiesDialog sshet = new TablePropertiesDialog(this, circ, c.ID, selected_tab);
                if (GalriVia.SharedResources.ModelessDialogs)
                {
                    sshet.Show();
                }
                else
                { sshet.ShowDialog(); }
            }
        }

        /// <summary>
        /// Same pattern for a CableList component; if the text box or its CableList is null,
        /// nothing opens.
        /// </summary>
        public void _f1544_(GalriVia.FTCircuit circ, GalriVia.FTComponent c, ComponentPropertiesDialog.StartTab selected_tab)
        {
            foreach (Form ln in this.OpenDialogs)
            {
                if (ln is TablePropertiesDialog && ((TablePropertiesDialog)ln)._f5d_ == c.ID)
                {
                    ln.Activate();
                    return;
                }
            }
            if (c.GraphProps.text_box != null && c.GraphProps.text_box.CableList != null)
            {
                TablePropertiesDialog ecf = new TablePropertiesDialog(this, circ, c.ID, selected_tab);
                if (GalriVia.SharedResources.ModelessDialogs)
                {
                    ecf.Show();
                }
                else
                { ecf.ShowDialog(); }

            }
        }

        /// <summary>
        /// Same pattern for a ConnectionList component; a dialog of this class already open for the
        /// ID is reused even if it was opened for another table kind.
        /// </summary>
        public void _f1545_(GalriVia.FTCircuit circ, GalriVia.FTComponent c, ComponentPropertiesDialog.StartTab selected_tab)
        {
            foreach (Form ln in this.OpenDialogs)
            {
                if (ln is TablePropertiesDialog && ((TablePropertiesDialog)ln)._f5d_ == c.ID)
                {
                    ln.Activate();
                    return;
                }
            }

            if (c.GraphProps.text_box != null && c.GraphProps.text_box.ConnectionList != null)
            {

                TablePropertiesDialog eblfrm = new TablePropertiesDialog(this, circ, c.ID, selected_tab);
                if (GalriVia.SharedResources.ModelessDialogs)
                {
                    eblfrm.Show();
                }
                else
                { eblfrm.ShowDialog(); }

            }
        }

        /// <summary>
        /// Matches an open SwitchingElementsTableProps by target_id and opens a new one only for a
        /// component with a SwitchingElementsTable.
        /// </summary>
        public void _f1546_(GalriVia.FTCircuit circ, GalriVia.FTComponent c)
        {
            foreach (Form ln in this.OpenDialogs)
            {
                if (ln is SwitchingElementsTableProps && ((SwitchingElementsTableProps)ln).target_id == c.ID)
                {
                    ln.Activate();
                    return;
                }
            }

            if (c.GraphProps.text_box != null && c.GraphProps.text_box.SwitchingElementsTable != null)
            {
                SwitchingElementsTableProps elt = new SwitchingElementsTableProps(this, circ, c.ID);
                if (GalriVia.SharedResources.ModelessDialogs)
                {
                    elt.Show();
                }
                else
                { elt.ShowDialog(); }
            }
        }

        /// <summary>
        /// Edits a flex list component when the FlexList check passes. The undo snapshot is taken
        /// and as-is mode is set before the modal dialog. On OK the dialog's values are written
        /// back and an undo step is added; otherwise _f21f5_ runs. In both cases the symbol, dirty
        /// flags and viewport are refreshed.
        /// </summary>
        public void _f1547_(GalriVia.FTCircuit circ, GalriVia.FTComponent c)
        {
            if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.FlexList))
            {
                FTProject prj = CurrentProject;
                // The project always comes from the active diagram, so the value of CurrentProject set
                // just above is replaced.
                prj = FindOwningProject(ActiveSheet.Circuit);

                System.Drawing.Point p = new System.Drawing.Point(int.MinValue, int.MinValue);

                circ.TakeUndoSnapshot();
                circ.SetAsIsMode(true);

                ValdeVan.EvviVan.FlexList.Controls.FlexListPropertiesDialog frm;
                // Without an owning project the adapter wraps only this circuit, so the selection
                // is forced to the current circuit.
                if (prj == null)
                {                    
                    frm = new ValdeVan.EvviVan.FlexList.Controls.FlexListPropertiesDialog(p, c.GraphProps.text_box._f2770_._f2097_, new ValdeVan.EvviVan.FlexList.Adapter.FTCircuitToFlexListAdapter(null,circ));
                    frm.CircuitSelection = ValdeVan.EvviVan.FlexList.Controls.QuickObjectSelectionControl.CircuitSelectionType.CurrentCircuit; 
                }
                else
                {
                    frm = new ValdeVan.EvviVan.FlexList.Controls.FlexListPropertiesDialog(p, c.GraphProps.text_box._f2770_._f2097_, new ValdeVan.EvviVan.FlexList.Adapter.FTProjectToFlexListAdapter(prj));
                    // Selected circuits are offered only if the stored setting asks for them and
                    // circ is in the project tree per _f20a1_. Example: a tree with circuits 1, 2,
                    // 3, where the setting accepts 1 and 3, gives SelectedCircuits [1, 3].
                    if (c.GraphProps.text_box._f2770_._f2096_.CircuitSelection == FTCircuit.TableSettings.CircuitSelectionType.SelectedCircuits && prj != null && prj.ProjectTree != null && prj.ProjectTree._f20a1_(circ))
                    {
                        frm.CircuitSelection = ValdeVan.EvviVan.FlexList.Controls.QuickObjectSelectionControl.CircuitSelectionType.SelectedCircuits; 
                        List<long> il = new List<long>();
                        foreach (FTCircuit circuit in prj.ProjectTree)
                            if (c.GraphProps.text_box._f2770_._f2096_._f20a1_(circuit, prj))
                                il.Add(circuit.ID);
                        frm.SelectedCircuits = il.ToArray();
                    }
                    else
                    {
                        // AllCircuits is kept as stored; anything else, including SelectedCircuits
                        // for a circuit outside the tree, opens as CurrentCircuit.
                        if (c.GraphProps.text_box._f2770_._f2096_.CircuitSelection == FTCircuit.TableSettings.CircuitSelectionType.AllCircuits)
                            frm.CircuitSelection = ValdeVan.EvviVan.FlexList.Controls.QuickObjectSelectionControl.CircuitSelectionType.AllCircuits; 
                        else
                            frm.CircuitSelection = ValdeVan.EvviVan.FlexList.Controls.QuickObjectSelectionControl.CircuitSelectionType.CurrentCircuit; 
                    }
                }

                // The layout values copied into the dialog here are written back to the same
                // fields on OK.
                frm.DrawingLayer = c.GraphProps.layer;

                frm.Anchor_Right = c.GraphProps.text_box._f2770_._f517_;
                frm.Anchor_Bottom = c.GraphProps.text_box._f2770_._f518_;

                frm.ScaleX = c.GraphProps._f0_;
                frm.ScaleY = c.GraphProps._f1_;
                frm.RotationAngleDegrees = c.GraphProps.rotation;

                frm.FontSizeFactor = c.GraphProps.text_box._f2770_._f2094_;
                frm.AdditionalLineSpaceFactor = c.GraphProps.text_box._f2770_._f1b12_;
                frm.AdditionalCellSpaceFactor = c.GraphProps.text_box._f2770_._f1b13_;
                frm.NumberOfLinesPerPage = c.GraphProps.text_box._f2770_._f1b18_;

                frm._excluded_ckid = circ.ID; //only for show in bars

                // Always modal, whatever ModelessDialogs says, because the result decides whether
                // the values are written back.
                System.Windows.Forms.DialogResult result = frm.ShowDialog(); 

                if (result == DialogResult.OK)
                {
                    // The changed flags are set before the writes; the undo step is added only
                    // after all values are stored.
                    circ.SetChangedFlag();
                    c.changed = true;
                    c.GraphProps.layer = frm.DrawingLayer;

                    c.GraphProps.text_box._f2770_._f517_ = frm.Anchor_Right;
                    c.GraphProps.text_box._f2770_._f518_ = frm.Anchor_Bottom;

                    c.GraphProps.text_box._f2770_._f2094_ = frm.FontSizeFactor;
                    c.GraphProps.text_box._f2770_._f1b12_ = frm.AdditionalLineSpaceFactor;
                    c.GraphProps.text_box._f2770_._f1b13_ = frm.AdditionalCellSpaceFactor;
                    c.GraphProps.text_box._f2770_._f1b18_ = frm.NumberOfLinesPerPage;

                    c.GraphProps._f0_ = frm.ScaleX;
                    c.GraphProps._f1_ = frm.ScaleY;
                    c.GraphProps.rotation = frm.RotationAngleDegrees;


                    // A SelectedCircuits choice with a null or empty list is stored as
                    // CurrentCircuit, and SelectedCircuitIds is replaced only when the list has
                    // entries.
                    if (frm.CircuitSelection == ValdeVan.EvviVan.FlexList.Controls.QuickObjectSelectionControl.CircuitSelectionType.SelectedCircuits && frm.SelectedCircuits != null && frm.SelectedCircuits.Length > 0)
                    {
                        c.GraphProps.text_box._f2770_._f2096_.CircuitSelection = FTCircuit.TableSettings.CircuitSelectionType.SelectedCircuits;
                        c.GraphProps.text_box._f2770_._f2096_.SelectedCircuitIds = new List<long>(frm.SelectedCircuits);
                    }
                    else
                        if (frm.CircuitSelection == ValdeVan.EvviVan.FlexList.Controls.QuickObjectSelectionControl.CircuitSelectionType.AllCircuits)
                            c.GraphProps.text_box._f2770_._f2096_.CircuitSelection = FTCircuit.TableSettings.CircuitSelectionType.AllCircuits;
                        else
                            c.GraphProps.text_box._f2770_._f2096_.CircuitSelection = FTCircuit.TableSettings.CircuitSelectionType.CurrentCircuit;

                    // Recorded against the snapshot taken before the dialog opened, so one undo
                    // reverts all property changes made here.
                    circ.AddUndoStep("~ActionEditComponentProperties", true);

                }
                else
                { circ._f21f5_(); }

                // Runs after both OK and cancel, so the symbol, dirty flags and viewport are
                // refreshed either way.
                circ.ChangeComponentSymbol();
                circ.SetDirtyFlags();
                circ.SetMaxViewport();

            }

        }

        /// <summary>
        /// Edits a table component when the FluidDrawV6 check passes, with the same snapshot,
        /// write-back and refresh sequence as the flex list editor.
        /// </summary>
        public void _f1549_(GalriVia.FTCircuit circ, GalriVia.FTComponent c)
        {
            if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.FluidDrawV6))                           
            {
                FTProject prj = CurrentProject;
                // As above, the project of the active diagram replaces CurrentProject; the table paths
                // also come from that diagram, not from circ.
                prj = FindOwningProject(ActiveSheet.Circuit);

                System.Drawing.Point p = new System.Drawing.Point(int.MinValue, int.MinValue);

                circ.TakeUndoSnapshot();
                circ.SetAsIsMode(true);

                ManageDataBase.ManageDataBaseDialog manDB = null;

                // The database path comes from circ and the active diagram's project, while the
                // database dialog itself is given CurrentProject.
                SharedResources.AdditionalAttributesInfo aa = SharedResources.LibraryDatabasePath(circ, prj);
                string path = aa != null ? aa._path : null;
                manDB = new ManageDataBase.ManageDataBaseDialog(_f808_, UserDataBaseOptions, GetInitialDirectory, RememberLastFile, ComponentLibraryWindow._f71b_, ComponentLibraryWindow._f72d_, ComponentLibraryWindow._f719_, CurrentProject, true, _f80c_, path, _f10a6_, _f10a8_, circ, SharedSettings._f114f_, ComponentLibraryWindow._f6ca_, SharedSettings._f115d_, SharedSettings._f1172_, SharedSettings._f1171_, SharedSettings._f116f_, SharedSettings._f1170_);

                ValdeVan.EvviVan.Table.Controls.EditTableDialog frm;
                // Both table paths come from the active diagram's circuit, one without its
                // extension and one from get_path.
                string dbpath1 = ActiveSheet.Circuit.get_pathname_without_ext(prj);
                string dbpath2 = ActiveSheet.Circuit.get_path(prj);


                // The stored table _f2092_ goes into the dialog; on OK it is replaced by
                // frm.Table.
                frm = new ValdeVan.EvviVan.Table.Controls.EditTableDialog(p, c.GraphProps.text_box._f276f_._f2092_, prj, ActiveSheet.Circuit, dbpath1, dbpath2, manDB, null);
       

                frm.DrawingLayer = c.GraphProps.layer;

                frm.Anchor_Right = c.GraphProps.text_box._f276f_._f517_;
                frm.Anchor_Bottom = c.GraphProps.text_box._f276f_._f518_;

                frm.ScaleX = c.GraphProps._f0_;
                frm.ScaleY = c.GraphProps._f1_;
                frm.RotationAngleDegrees = c.GraphProps.rotation;

                frm.NumberOfLinesPerPage = c.GraphProps.text_box._f276f_._f1b18_;

                // Always modal, so the write-back below runs only after the dialog closes.
                System.Windows.Forms.DialogResult result = frm.ShowDialog();

                if (result == DialogResult.OK)
                {
                    circ.SetChangedFlag();
                    c.changed = true;

                    c.GraphProps.text_box._f276f_._f2092_ = frm.Table;
                    // The update flag is set after the new table is stored.
                    c.GraphProps.text_box._f276f_.update = true;

                    c.GraphProps.layer = frm.DrawingLayer;

                    c.GraphProps.text_box._f276f_._f517_ = frm.Anchor_Right;
                    c.GraphProps.text_box._f276f_._f518_ = frm.Anchor_Bottom;

                    c.GraphProps.text_box._f276f_._f1b18_ = frm.NumberOfLinesPerPage;

                    c.GraphProps._f0_ = frm.ScaleX;
                    c.GraphProps._f1_ = frm.ScaleY;
                    c.GraphProps.rotation = frm.RotationAngleDegrees;

                    // Added only after every value is written, so the undo step covers the table,
                    // layer, anchors, line count, scale and rotation.
                    circ.AddUndoStep("~ActionEditComponentProperties", true);

                }
                else
                { circ._f21f5_(); }

                // Runs after both OK and cancel, so the symbol, dirty flags and viewport are
                // refreshed either way.
                circ.ChangeComponentSymbol();
                circ.SetDirtyFlags();
                circ.SetMaxViewport();
            }
        }
      }
}
