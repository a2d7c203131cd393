using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using GalriVia;

namespace EvviVan
{
    public partial class _c86_ : Form
    {
        //close all forms that refer to non existing circuits or other objects
        void CloseUnnecessaryForms()
        {

            try
            {
                // Circuits shown in open diagrams plus every circuit reached from a project's top
                // circuit; the dictionary only serves as a set with no duplicates.
                Dictionary<FTCircuit, bool> FTCircuits = new Dictionary<FTCircuit, bool>(this._f10ac_.Count);
                // Maps each live id to the circuit that holds it; a null value marks a top circuit
                // or circuit id rather than an element inside a circuit.
                Dictionary<long, FTCircuit> exisitingElements = new Dictionary<long, FTCircuit>(10000);

                foreach (CircuitDiagram dv in this._f10ac_)
                {
                    if (dv.Circuit != null && !FTCircuits.ContainsKey(dv.Circuit))
                        FTCircuits.Add(dv.Circuit, true);
                }

                foreach (GalriVia.FTProject p in this.Projects)
                {
                    if (p.TopCircuit != null)
                    {
                        // Add throws if two projects share a top circuit id, and the outer catch
                        // then skips the whole cleanup for this pass.
                        exisitingElements.Add(p.TopCircuit.ID, null);
                        foreach (FTCircuit sub in p.TopCircuit)
                            if (!FTCircuits.ContainsKey(sub))
                                FTCircuits.Add(sub, true);
                    }
                }

                foreach (FTCircuit c in FTCircuits.Keys)
                {
                    if (!exisitingElements.ContainsKey(c.ID))
                        exisitingElements.Add(c.ID, null);
                    // Components already seen through another circuit are skipped, so the first
                    // circuit that lists an id owns it.
                    foreach (FTComponent comp in c.Components)
                    {
                        if (!exisitingElements.ContainsKey(comp.ID))
                        {
                            // Point components do not get an entry of their own, but their
                            // connectors and lines still do.
                            if (!comp.IsPoint)
                                exisitingElements.Add(comp.ID, c);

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

                List<Form> closeList = new List<Form>(this._f10eb_.Count);

                foreach (Form frm in this._f10eb_)
                {
                    // Forms of any other type keep 0 and are neither closed nor refreshed.
                    long element_id = 0;
                    if (frm is DataTableDialog)
                        element_id = ((DataTableDialog)frm)._selected_symbol_id;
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
                    else if (frm is Spreadsheet)
                        element_id = ((Spreadsheet)frm)._selected_symbol_id;
                    else if (frm is ManageTerminalStrips)
                        element_id = ((ManageTerminalStrips)frm)._selected_symbol_id;
                    else if (frm is SwitchingElementsTableDialog)
                        element_id = ((SwitchingElementsTableDialog)frm)._selected_symbol_id;
                    else if (frm is CableListForm)
                        element_id = ((CableListForm)frm)._selected_symbol_id;
                    else if (frm is ComponentListDialog)
                        element_id = ((ComponentListDialog)frm)._selected_symbol_id;
                    else if (frm is SignalListDialog)
                        element_id = ((SignalListDialog)frm)._selected_symbol_id;
                    else if (frm is AddressListDialog)
                        element_id = ((AddressListDialog)frm)._selected_symbol_id;
                    else if (frm is OscilloscopePopUpDlg)
                        element_id = ((OscilloscopePopUpDlg)frm)._selected_symbol_id;
                    else if (frm is Oscilloscope2ChPopUpDlg)
                        element_id = ((Oscilloscope2ChPopUpDlg)frm)._selected_symbol_id;
                    else if (frm is Oscilloscope4ChPopUpDlg)
                        element_id = ((Oscilloscope4ChPopUpDlg)frm)._selected_symbol_id;
                    else if (frm is TemperatureHumidityPopUpDlg)
                        element_id = ((TemperatureHumidityPopUpDlg)frm)._selected_symbol_id;

                    // A negative id selects the same element as its positive value, so both signs
                    // are checked against one table and 0 stays "no element".
                    if (element_id < 0)
                        element_id = -element_id;

                    // A form whose element id is in none of the collected circuits refers to
                    // something deleted and is closed; forms with id 0 are never closed here.
                    if (element_id > 0 && !exisitingElements.ContainsKey(element_id))
                        closeList.Add(frm);

                    // An error while setting the refresh flag affects only this form; the other
                    // forms are still handled.
                    try
                    {
                        // A surviving element whose circuit is still marked valid makes its dialog
                        // refresh; top circuit ids map to null and never trigger a refresh.
                        if (element_id > 0 && exisitingElements.ContainsKey(element_id) && exisitingElements[element_id] != null && exisitingElements[element_id].valid) 
                        {
                            if (frm is DataTableDialog)
                                ((DataTableDialog)frm).need_invalidate = true;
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

                // Reading valid above must come before this reset, so a circuit counts as changed
                // only once for each pass.
                foreach (FTCircuit c in FTCircuits.Keys)
                    c.valid = false;

                // Forms are closed after the loop over _f10eb_ ends, because closing one can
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
            foreach (CircuitDiagram dv in this._f10ac_)
            {
                // Only an existing view in circuit mode is reused; a view of the same circuit in
                // another view mode does not count.
                if (dv != null && (object)dv.Circuit == (object)circ && dv.ViewMode == CircuitDiagram.ViewModes.Circuit)
                {
                    if (dv.WindowState == FormWindowState.Minimized)
                        dv.WindowState = FormWindowState.Normal;
                    dv.Activate();
                    dv.FitToWindow(1d);
                    return;
                }
            }

            bool file_is_new;
            CircuitDiagram cd = NewDiagram(circ.file_name, out file_is_new, true, false); 
            // NewDiagram may return null or a diagram of another circuit, and then the view is
            // left as it is.
            if (cd != null && (object)cd.Circuit == (object)circ)
            {
                cd.SetViewMode(CircuitDiagram.ViewModes.Circuit, true);
                cd.FitToWindow();
            }
        }

        public void ShowHelp(string helpId)
        {
            if (_f154b_ != null)
            {
                int id = 0;
                // Numeric help ids open help by number; any other text is passed on as a topic
                // name.
                if (Int32.TryParse(helpId, out id))
                    GalriVia.SharedResources.OpenHelp(_f154b_, id);
                else
                    GalriVia.SharedResources.OpenHelp(_f154b_, helpId);
            }
        }

        #region About Dialog

        void OnAboutClicked(object sender, EventArgs e)
        {
            string type = "Demo";
            if (GalriVia.SharedResources._IsFluidDrawVersion(GalriVia.SharedResources.ProjectCode.FluidDrawV6))
            {
                AboutBoxFluidDraw2 frmAbout = new AboutBoxFluidDraw2(type, false, GalriVia.SharedResources.CodePage);
                frmAbout.ShowDialog();
            }
            else
            {
              
                AboutBoxFluidDraw aboutBox = new AboutBoxFluidDraw(type);
                aboutBox.ShowDialog();
            }

        }
        #endregion

        //Define connectors without dialog
        void OnDefineConnectorClicked(object sender, EventArgs e)
        {
            try
            {
                if (_f11fc_ != null && _f11fc_.Circuit != null)
                {
                    _f11fc_.ResetConnectMode();
                    // When the menu item is already checked, clicking it again only unchecks it
                    // and ends the connect mode started before.
                    if (!_f172e_.Checked)
                    {
                        _f11fc_.StartDefineConnector();
                        _f11fc_.InvalidateAllViews(false);
                    }
                    else
                        _f172e_.Checked = false;
                    UpdateMenus();
                }
            }
            catch { }
        }

        //Delete connectors
        void OnDeleteConnectorClicked(object sender, EventArgs e)
        {
            if (!GalriVia.SharedResources._IsFluidDrawVersion(GalriVia.SharedResources.ProjectCode.DefineAndDeleteConnector))
                return;
            try
            {
                if (_f11fc_ != null && _f11fc_.Circuit != null)
                {
                    _f11fc_.StartDeleteConnector();
                    _f11fc_.InvalidateAllViews(false);
                    UpdateMenus();
                }
            }
            catch { }
        }

        //Define connectors with the properties chosen in a dialog
        void OnDefineConnectorWithPropertiesClicked(object sender, EventArgs e)
        {
            if (!GalriVia.SharedResources._IsFluidDrawVersion(GalriVia.SharedResources.ProjectCode.DefineAndDeleteConnector))
                return;
            // A second click on the checked item cancels defining without showing the dialog; this
            // check runs before the null test of _f11fc_.
            if (_f1775_.Checked)
            {
                _f1775_.Checked = false;
                _f11fc_.ResetConnectMode();
                UpdateMenus();
                return;
            }
            try
            {
                if (_f11fc_ != null && _f11fc_.Circuit != null)
                {
                    ConnectorPropertiesDialog dlg = new ConnectorPropertiesDialog(_f11fc_.ViewSettings, false, false, false, 0, _f11dc_.ConnectorTypes, _f11dc_.GetConnectorShapes(_f11fc_.Circuit.Technology), GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.Undefined, GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.Undefined, false, false, false, false);
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        _f11fc_.ResetConnectMode();
                        // The dialog is modal, so ResetConnectMode has already run before this
                        // check is made.
                        if (!_f1775_.Checked)
                        {
                            _f11fc_.StartDefineConnector(dlg.SelectedType, dlg.SelectedStyle);
                            _f11fc_.InvalidateAllViews(false);
                        }
                        UpdateMenus();
                    }
                }
            }
            catch { }
        }

        //Open a DXF file as a new diagram
        void OnImportDxfClicked(object sender, EventArgs e)
        {
            GalriVia.DxfImport importer = new GalriVia.DxfImport(_f808_);
            GalriVia.PreviewFileDialog dxfDialog = new GalriVia.PreviewFileDialog(new GalriVia.DxfImport.GetBitmapFromFileDelegate(importer.GetBitmapFromFile), false);
            dxfDialog.PreviewPosition = GalriVia.Controls.PreviewPosition.Bottom;
            dxfDialog.FileDialog.InitialDirectory = ReadLastPath(".DXF");
            dxfDialog.FileDialog.AddExtension = true;
            dxfDialog.FileDialog.Filter = GalriVia.SharedResources.TransProg("~FileTypeDXFFiles") + " (*.dxf)|*.dxf|" +
                                          GalriVia.SharedResources.TransProg("~FileTypeAllFiles") + "|*.*";
            DialogResult result = dxfDialog.ShowDialog(this);
            // The file name is read before Dispose, because the inner file dialog is not used
            // after the preview dialog is disposed.
            string wayIn = dxfDialog.FileDialog.FileName;
            dxfDialog.Dispose();
            if (result == DialogResult.OK)
            {
                // The last folder is stored only on OK, so cancelling keeps the earlier folder for
                // the next import.
                WriteLastPath(wayIn);
                bool file_is_new;
                NewDiagram(wayIn, out file_is_new, true, true);
            }
        }

        void OnExitDemoVersionClicked(object sender, EventArgs e)
        {
            MessageBox.Show(GalriVia.SharedResources.TransProg("~MessageNotAvailableInDemoVersion"), _f10a6_, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }


        public void ClosePartsListForm(GalriVia.FTCircuit circ, GalriVia.FTComponent c)
        {
            foreach (Form ln in this._f10eb_)
            {
                // Only one parts list is allowed per component; an open one is brought to the
                // front instead of opening a second.
                if (ln is PartsListView && ((PartsListView)ln)._selected_symbol_id == c.ID)
                {
                    ln.Activate();
                    return;
                }
            }

            // A parts list is opened only for components whose text box has parts list settings;
            // otherwise nothing happens.
            if (c.GraphProps.text_box != null && c.GraphProps.text_box.PartsListSettings != null)
            {           
                ManageDataBase.ManageDataBase manDB= null;

                SharedResources.AdditionalAttributesInfo aa = SharedResources.LibraryDatabasePath(circ, GetProjectOfCircuit(circ));
                string path = aa != null ? aa._path : null;
                manDB = new ManageDataBase.ManageDataBase(_f808_, _f11e5_, ReadLastPath, WriteLastPath, _f805_.AddCompLib, _f805_.GetCompLibByFileName, _f805_.LibsToArrayList, _f10ba_, true, _f80c_, path, _f10a6_, _f10a8_, circ, _f11dc_.MicroManagementI18n, _f805_._I18nManager, _f11dc_._i18n_base_path, _f11dc_._ref_i18n_file_path, _f11dc_._global_i18n_file_path, _f11dc_._global_i18n_comp_file_path, _f11dc_._local_i18n_comp_file_path);
                

                PartsListCtrl.PartsListCtrl plistForm = new PartsListCtrl.PartsListCtrl(UpdateMenus, InvalidateAllViews, ShowPartsListProperties, ExportPartsList, ShowCircuitView, ResetAllPartsLists, AddRequiredShoppingBasketAttribs, SetChangedFlag, _f10a6_, c.ID, _f10ad_, manDB);
                PartsListView plv = new PartsListView(this, circ, c.ID, plistForm);
                List<GalriVia.DxfImport.DKIDBAttribute> require_attribs = null;
                GalriVia.SharedResources.AdditionalAttributesInfo aa2 = null;
                FTProject prj = GetProjectOfCircuit(circ);
                string current_circuit_path = circ.get_pathname_without_ext(prj);                            
                require_attribs = GetDKIDBList(current_circuit_path);
                aa2 = SharedResources.LibraryDatabasePath(circ, prj);

                plistForm.Setup(c.GraphProps.text_box.PartsListSettings, circ, prj, require_attribs,aa2);

                // Modeless windows return at once; in modal mode the call blocks until the window
                // closes.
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

        public void CloseTerminalAssignmentDiagram(GalriVia.FTCircuit circ, GalriVia.FTComponent c)
        {

            foreach (Form ln in this._f10eb_)
            {
                // A Spreadsheet with this component id is reused whatever table type it shows.
                if (ln is Spreadsheet && ((Spreadsheet)ln)._selected_symbol_id == c.ID)
                {
                    ln.Activate();
                    return;
                }
            }
            if (c.GraphProps.text_box != null && c.GraphProps.text_box.TerminalAssignmentDiagram != null)
            {
                Spreadsheet sshet = new Spreadsheet(this, circ, c.ID, DataTableDialog.SpreadSheetType.ModuleDiagram);
                if (GalriVia.SharedResources.ModelessDialogs)
                {
                    sshet.Show();
                }
                else
                { sshet.ShowDialog(); }
            }
        }

        public void CloseCableMapForm(GalriVia.FTCircuit circ, GalriVia.FTComponent c, DataTableDialog.SpreadSheetType selected_tab)
        {
            foreach (Form ln in this._f10eb_)
            {
                // Any Spreadsheet for this component is activated, even if it shows a tab other
                // than selected_tab.
                if (ln is Spreadsheet && ((Spreadsheet)ln)._selected_symbol_id == c.ID)
                {
                    ln.Activate();
                    return;
                }
            }
            if (c.GraphProps.text_box != null && c.GraphProps.text_box.CableMap != null)
            {
                Spreadsheet sshet = new Spreadsheet(this, circ, c.ID, selected_tab);
                if (GalriVia.SharedResources.ModelessDialogs)
                {
                    sshet.Show();
                }
                else
                { sshet.ShowDialog(); }
            }
        }

        public void CloseCableListForm(GalriVia.FTCircuit circ, GalriVia.FTComponent c, DataTableDialog.SpreadSheetType selected_tab)
        {
            foreach (Form ln in this._f10eb_)
            {
                if (ln is Spreadsheet && ((Spreadsheet)ln)._selected_symbol_id == c.ID)
                {
                    ln.Activate();
                    return;
                }
            }
            if (c.GraphProps.text_box != null && c.GraphProps.text_box.CableList != null)
            {
                Spreadsheet ecf = new Spreadsheet(this, circ, c.ID, selected_tab);
                if (GalriVia.SharedResources.ModelessDialogs)
                {
                    ecf.Show();
                }
                else
                { ecf.ShowDialog(); }

            }
        }

        public void CloseLineListForm(GalriVia.FTCircuit circ, GalriVia.FTComponent c, DataTableDialog.SpreadSheetType selected_tab)
        {
            foreach (Form ln in this._f10eb_)
            {
                if (ln is Spreadsheet && ((Spreadsheet)ln)._selected_symbol_id == c.ID)
                {
                    ln.Activate();
                    return;
                }
            }

            if (c.GraphProps.text_box != null && c.GraphProps.text_box.ConnectionList != null)
            {

                Spreadsheet eblfrm = new Spreadsheet(this, circ, c.ID, selected_tab);
                if (GalriVia.SharedResources.ModelessDialogs)
                {
                    eblfrm.Show();
                }
                else
                { eblfrm.ShowDialog(); }

            }
        }

        public void CloseSwitchForm(GalriVia.FTCircuit circ, GalriVia.FTComponent c)
        {
            foreach (Form ln in this._f10eb_)
            {
                if (ln is SwitchingElementsTableDialog && ((SwitchingElementsTableDialog)ln)._selected_symbol_id == c.ID)
                {
                    ln.Activate();
                    return;
                }
            }

            if (c.GraphProps.text_box != null && c.GraphProps.text_box.SwitchingElementsTable != null)
            {
                SwitchingElementsTableDialog elt = new SwitchingElementsTableDialog(this, circ, c.ID);
                if (GalriVia.SharedResources.ModelessDialogs)
                {
                    elt.Show();
                }
                else
                { elt.ShowDialog(); }
            }
        }

        public void AddToShowInFlexListBars(GalriVia.FTCircuit circ, GalriVia.FTComponent c)
        {
            if (GalriVia.SharedResources._IsFluidDrawVersion(GalriVia.SharedResources.ProjectCode.FlexList))
            {
                FTProject prj = _f10ba_;
                // The project always comes from the active diagram, so the value of _f10ba_ set
                // just above is replaced.
                prj = GetProjectOfCircuit(_f11fc_.Circuit);

                // Both coordinates are set to int.MinValue for the dialog, not a real screen
                // position.
                System.Drawing.Point p = new System.Drawing.Point(int.MinValue, int.MinValue);

                // The undo state is stored before editing; OK pushes it as one action and cancel
                // pops it.
                circ.StoreUndoState();
                circ.SetAsIsMode(true);

                ValdeVan.EvviVan.FlexList.Controls.FlexListPropertiesDialog frm;
                // Without a project the list can only show the current circuit.
                if (prj == null)
                {                    
                    frm = new ValdeVan.EvviVan.FlexList.Controls.FlexListPropertiesDialog(p, c.GraphProps.text_box.ShowInFlexListProps._wb_sipflp, new ValdeVan.EvviVan.FlexList.Adapter.FTCircuitToFlexListAdapter(null,circ));
                    frm.CircuitSelection = ValdeVan.EvviVan.FlexList.Controls.QuickObjectSelectionControl.NodeType.CurrentCircuit; 
                }
                else
                {
                    frm = new ValdeVan.EvviVan.FlexList.Controls.FlexListPropertiesDialog(p, c.GraphProps.text_box.ShowInFlexListProps._wb_sipflp, new ValdeVan.EvviVan.FlexList.Adapter.FTProjectToFlexListAdapter(prj));
                    // Selected circuits are restored only when circ belongs to this project;
                    // otherwise the stored choice falls back below.
                    if (c.GraphProps.text_box.ShowInFlexListProps._we_sipflp.what_to_show == FTCircuit.ShowInFlexListPropertiesV4.WhatToShowV4.SelectedCircuits && prj != null && prj.TopCircuit != null && prj.TopCircuit.IsCircuitInThisProject(circ))
                    {
                        frm.CircuitSelection = ValdeVan.EvviVan.FlexList.Controls.QuickObjectSelectionControl.NodeType.SelectedCircuits; 
                        List<long> il = new List<long>();
                        foreach (FTCircuit circuit in prj.TopCircuit)
                            if (c.GraphProps.text_box.ShowInFlexListProps._we_sipflp._IsCircuitUsed(circuit, prj))
                                il.Add(circuit.ID);
                        frm.SelectedCircuits = il.ToArray();
                    }
                    else
                    {
                        if (c.GraphProps.text_box.ShowInFlexListProps._we_sipflp.what_to_show == FTCircuit.ShowInFlexListPropertiesV4.WhatToShowV4.AllCircuits)
                            frm.CircuitSelection = ValdeVan.EvviVan.FlexList.Controls.QuickObjectSelectionControl.NodeType.AllCircuits; 
                        else
                            frm.CircuitSelection = ValdeVan.EvviVan.FlexList.Controls.QuickObjectSelectionControl.NodeType.CurrentCircuit; 
                    }
                }

                frm.DrawingLayer = c.GraphProps.layer;

                frm.Anchor_Right = c.GraphProps.text_box.ShowInFlexListProps.anchor_right;
                frm.Anchor_Bottom = c.GraphProps.text_box.ShowInFlexListProps.anchor_bottom;

                frm.ScaleX = c.GraphProps.ScaleX;
                frm.ScaleY = c.GraphProps.ScaleY;
                frm.RotationAngleDegrees = c.GraphProps.rotation;

                frm.FontSizeFactor = c.GraphProps.text_box.ShowInFlexListProps.font_size_factor;
                frm.AdditionalLineSpaceFactor = c.GraphProps.text_box.ShowInFlexListProps.additional_line_space_factor;
                frm.AdditionalCellSpaceFactor = c.GraphProps.text_box.ShowInFlexListProps.additional_cell_space_factor;
                frm.NumberOfLinesPerPage = c.GraphProps.text_box.ShowInFlexListProps.after_n_lines_new_page;

                // The circuit holding this list is passed as excluded.
                frm._excluded_ckid = circ.ID; //only for show in bars

                System.Windows.Forms.DialogResult result = frm.ShowDialog(); 

                if (result == DialogResult.OK)
                {
                    circ.SetChangedFlag();
                    c.changed = true;
                    c.GraphProps.layer = frm.DrawingLayer;

                    c.GraphProps.text_box.ShowInFlexListProps.anchor_right = frm.Anchor_Right;
                    c.GraphProps.text_box.ShowInFlexListProps.anchor_bottom = frm.Anchor_Bottom;

                    c.GraphProps.text_box.ShowInFlexListProps.font_size_factor = frm.FontSizeFactor;
                    c.GraphProps.text_box.ShowInFlexListProps.additional_line_space_factor = frm.AdditionalLineSpaceFactor;
                    c.GraphProps.text_box.ShowInFlexListProps.additional_cell_space_factor = frm.AdditionalCellSpaceFactor;
                    c.GraphProps.text_box.ShowInFlexListProps.after_n_lines_new_page = frm.NumberOfLinesPerPage;

                    c.GraphProps.ScaleX = frm.ScaleX;
                    c.GraphProps.ScaleY = frm.ScaleY;
                    c.GraphProps.rotation = frm.RotationAngleDegrees;


                    // Choosing selected circuits with nothing picked is saved as current circuit,
                    // not as an empty selection.
                    if (frm.CircuitSelection == ValdeVan.EvviVan.FlexList.Controls.QuickObjectSelectionControl.NodeType.SelectedCircuits && frm.SelectedCircuits != null && frm.SelectedCircuits.Length > 0)
                    {
                        c.GraphProps.text_box.ShowInFlexListProps._we_sipflp.what_to_show = FTCircuit.ShowInFlexListPropertiesV4.WhatToShowV4.SelectedCircuits;
                        c.GraphProps.text_box.ShowInFlexListProps._we_sipflp.selectedCircuitIDs = new List<long>(frm.SelectedCircuits);
                    }
                    else
                        if (frm.CircuitSelection == ValdeVan.EvviVan.FlexList.Controls.QuickObjectSelectionControl.NodeType.AllCircuits)
                            c.GraphProps.text_box.ShowInFlexListProps._we_sipflp.what_to_show = FTCircuit.ShowInFlexListPropertiesV4.WhatToShowV4.AllCircuits;
                        else
                            c.GraphProps.text_box.ShowInFlexListProps._we_sipflp.what_to_show = FTCircuit.ShowInFlexListPropertiesV4.WhatToShowV4.CurrentCircuit;

                    circ.PushAction("~ActionEditComponentProperties", true);

                }
                else
                { circ.PopAction(); }

                // These run on both OK and cancel, so the symbol and viewport are rebuilt either
                // way.
                circ.ChangeComponentSymbol();
                circ.SetDirtyFlags();
                circ.SetMaxViewport();

            }

        }

        public void CloseFlexTableFrom(GalriVia.FTCircuit circ, GalriVia.FTComponent c)
        {
            if (GalriVia.SharedResources._IsFluidDrawVersion(GalriVia.SharedResources.ProjectCode.FluidDrawV6))                           
            {
                FTProject prj = _f10ba_;
                // As above, the project of the active diagram replaces _f10ba_; the table paths
                // also come from that diagram, not from circ.
                prj = GetProjectOfCircuit(_f11fc_.Circuit);

                System.Drawing.Point p = new System.Drawing.Point(int.MinValue, int.MinValue);

                circ.StoreUndoState();
                circ.SetAsIsMode(true);

                ManageDataBase.ManageDataBase manDB = null;

                SharedResources.AdditionalAttributesInfo aa = SharedResources.LibraryDatabasePath(circ, prj);
                string path = aa != null ? aa._path : null;
                manDB = new ManageDataBase.ManageDataBase(_f808_, _f11e5_, ReadLastPath, WriteLastPath, _f805_.AddCompLib, _f805_.GetCompLibByFileName, _f805_.LibsToArrayList, _f10ba_, true, _f80c_, path, _f10a6_, _f10a8_, circ, _f11dc_.MicroManagementI18n, _f805_._I18nManager, _f11dc_._i18n_base_path, _f11dc_._ref_i18n_file_path, _f11dc_._global_i18n_file_path, _f11dc_._global_i18n_comp_file_path, _f11dc_._local_i18n_comp_file_path);

                ValdeVan.EvviVan.Table.Controls.EditTableDialog frm;
                string dbpath1 = _f11fc_.Circuit.get_pathname_without_ext(prj);
                string dbpath2 = _f11fc_.Circuit.get_path(prj);


                frm = new ValdeVan.EvviVan.Table.Controls.EditTableDialog(p, c.GraphProps.text_box.FlexTable.table, prj, _f11fc_.Circuit, dbpath1, dbpath2, manDB, null);
       

                frm.DrawingLayer = c.GraphProps.layer;

                frm.Anchor_Right = c.GraphProps.text_box.FlexTable.anchor_right;
                frm.Anchor_Bottom = c.GraphProps.text_box.FlexTable.anchor_bottom;

                frm.ScaleX = c.GraphProps.ScaleX;
                frm.ScaleY = c.GraphProps.ScaleY;
                frm.RotationAngleDegrees = c.GraphProps.rotation;

                frm.NumberOfLinesPerPage = c.GraphProps.text_box.FlexTable.after_n_lines_new_page;

                System.Windows.Forms.DialogResult result = frm.ShowDialog();

                if (result == DialogResult.OK)
                {
                    circ.SetChangedFlag();
                    c.changed = true;

                    c.GraphProps.text_box.FlexTable.table = frm.Table;
                    // update tells the table to be rebuilt from the new contents when it is next
                    // drawn.
                    c.GraphProps.text_box.FlexTable.update = true;

                    c.GraphProps.layer = frm.DrawingLayer;

                    c.GraphProps.text_box.FlexTable.anchor_right = frm.Anchor_Right;
                    c.GraphProps.text_box.FlexTable.anchor_bottom = frm.Anchor_Bottom;

                    c.GraphProps.text_box.FlexTable.after_n_lines_new_page = frm.NumberOfLinesPerPage;

                    c.GraphProps.ScaleX = frm.ScaleX;
                    c.GraphProps.ScaleY = frm.ScaleY;
                    c.GraphProps.rotation = frm.RotationAngleDegrees;

                    circ.PushAction("~ActionEditComponentProperties", true);

                }
                else
                { circ.PopAction(); }

                circ.ChangeComponentSymbol();
                circ.SetDirtyFlags();
                circ.SetMaxViewport();
            }
        }
      }
}
