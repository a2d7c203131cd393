/*
 * Lets the user edit one cable symbol, the component that circ._f3e2_ returns for objectId, and
 * writes the edits back into the circuit. _f72_ fills the controls: the layer combo, the choice
 * between cable and wiring with its name, the wire grid built by PopulateWires, and the attribute
 * checklist. The grid handlers reorder, renumber, reverse and flash wires, but they only change
 * the grid; the model changes only when ApplyChanges rebuilds the component's wire list and links
 * from the grid. Reads and writes of circ are wrapped in Lock/Unlock pairs, and ApplyChanges takes
 * undo snapshots, including for other circuits registered through RegisterChangedCircuit. The form
 * adds itself to parentWindow.OpenDialogs when built and removes itself when closed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using GalriVia;

namespace EvviVan
{
    /// <summary>
    /// This Form is being used to modify the symbol attributes/parameters of ElectricCable components selected
    /// by a user on the schematic. When used then (normally) the user should have selected a single ElectricCable
    /// component on the schematic and then chose the Edit Component Properties menu item in the Edit menu.
    /// </summary>
    public class CablePropertiesDialog : Form
    {
        /// <summary>
        /// grid_CellClick sets this circuit and line id, and _f7a_ reads them on each timer tick to
        /// keep the line highlighted. _f7a_ clears both once highlightCount runs out.
        /// </summary>
        private FTCircuit highlightCircuit = null;
        private long highlightLineId = 0;
        /// <summary>
        /// The interval is set to 100 ms in the constructor. A Windows Forms timer raises Tick on
        /// the UI thread, so _f7a_ can touch the circuit and controls without marshalling.
        /// </summary>
        private System.Windows.Forms.Timer highlightTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Counts the remaining highlight ticks. grid_CellClick resets it to 10, and _f7a_
        /// post-decrements it and stops when it reads 0. That happens on the eleventh counted tick,
        /// about 1.1 s at the 100 ms interval.
        /// </summary>
        private int highlightCount = 10;
        private bool error = false;
        /// <summary>
        /// While this is true, Form_Activated, ApplyChanges and buttonCreateCable_Click all skip
        /// their _f72_ refresh of the controls.
        /// </summary>
        private bool firstActivation = true;
        /// <summary>
        /// Id of the edited component. Nearly every handler passes it to circ._f3e2_ and closes the
        /// dialog when that returns null, so the dialog cannot act on a component that no longer
        /// exists.
        /// </summary>
        private long objectId = 0;
        /// <summary>
        /// PopulateWires sets this while it sets the radio buttons from the model, so that
        /// radioCable_CheckedChanged does not run ApplyChanges in the middle of a refresh.
        /// </summary>
        private bool isUpdating = false;
        /// <summary>get the object id that these Properties is supposed to modify</summary>
        public long _f5d_ { get { return objectId; } }
        /// <summary>the tab page in the tab control to select on open</summary>
        private ComponentPropertiesDialog.StartTab selectedTab = ComponentPropertiesDialog.StartTab._none_;
        /// <summary>
        /// ApplyChanges sets this to true when it starts, and buttonOK_Click closes the form only
        /// while it is still true.
        /// </summary>
        private bool closeAllowed = true;

        /// <summary>
        /// commit all changes in the data grid view
        /// </summary>
        private void CommitGridEdit(Object sender, EventArgs e)
        {
            // Pushes a cell that is still being edited into its cell value, so that code reading
            // Cells[..].Value sees the typed text. Nothing happens when the current cell is not
            // dirty.
            if (_fa0_.IsCurrentCellDirty) _fa0_.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>hide a tab page so it can not be viewed on the form</summary>
        private void HideTabPage(TabPage page)
        {
            // Removing a page from TabPages detaches it without disposing it. The page is
            // remembered once, even when it is hidden again, so UpdateControls can add the same
            // instance back and Form_FormClosed can dispose it.
            if (tabControl.TabPages.Contains(page))
            {
                tabControl.TabPages.Remove(page);
                if (!removedTabPages.Contains(page)) removedTabPages.Add(page);
            }
        }

        /// <summary>
        /// A control is disposed with the form only while it sits in the control tree. Pages that
        /// are still detached at close are therefore disposed by hand in Form_FormClosed.
        /// </summary>
        private List<TabPage> removedTabPages = new List<TabPage>(); // remember tab pages removed when closing in case they are added back again

        /// <summary>create a new CablePropertiesDialog form</summary>
        /// <param name="ref_circ">The circuit object that is to be edited</param>
        /// <param name="id">The id of the object to edit</param>
        /// <param name="parent_wnd">the parent form</param>
        public CablePropertiesDialog(FTCircuit ref_circ, long id, ApplicationWindow parent_wnd, ComponentPropertiesDialog.StartTab selected_tab)
        {
            // InitializeComponent must run first, because the translation and help-button calls
            // work on controls it creates.
            InitializeComponent( );
            SharedResources.TranslateControls(this);
            // helpButton_HelpRequested is handed over as the CancelEventHandler. It cancels the
            // event and routes to the same help as the help button.
            SharedResources.ReplaceHelpButton(this, _f29_, new CancelEventHandler(helpButton_HelpRequested));
            this.circ = ref_circ;
            this.parentWindow = parent_wnd;
            // Registers the dialog with the main window while it is open. Form_FormClosed removes
            // it again.
            parentWindow.OpenDialogs.Add(this);
            this.objectId = id;
            this.selectedTab = selected_tab;
            // The tick handler is attached once, here. grid_CellClick only starts the timer, and
            // _f7a_ stops it.
            highlightTimer.Tick += new EventHandler(_f7a_);
            highlightTimer.Interval = 100; // miliseconds
        }

        /// <summary>
        /// called on form load
        /// </summary>
        private void Form_Load(Object sender, EventArgs e)
        {
            // The tool strip that holds the row up/down buttons stays hidden, so those handlers
            // cannot be reached through it while it is hidden.
            this.toolStrip4.Visible = false;

            // if an initial tab is to be selected then do now
            try
            {
                // Only StartTab._e50_ changes the start tab; any other value leaves the first tab
                // selected. The Contains check matters because UpdateControls removes tabPage2 in
                // wiring mode, and selecting a detached page would not show it. Any exception is
                // ignored so the form still opens.
                if (selectedTab == ComponentPropertiesDialog.StartTab._e50_)
                {
                    if (tabControl.TabPages.Contains(tabPage2)) tabControl.SelectedTab = tabPage2;
                }
            }
            catch { }
        }

        /// <summary>
        /// called when the form is closed (makes sure this form is removed from the parent window)
        /// </summary>
        private void Form_FormClosed(Object sender, FormClosedEventArgs e)
        {
            // Must mirror the Add done in the constructor, or the main window keeps a reference to
            // a closed form.
            parentWindow.OpenDialogs.Remove(this);
            circ._f2149_(); // cancel any attempts to group select etc on this circuit. It will not be available for use after de edit dialog is closed

            // remove and dispose tab pages that has been removed
            foreach (TabPage page in tabControl.TabPages)
            {
                // Drops from the list every page that is still attached, so only pages detached at
                // close remain. The attached ones are disposed with the form, and disposing them
                // here as well would do it twice.
                if (removedTabPages.Contains(page)) removedTabPages.Remove(page);
            }
            foreach (TabPage page in removedTabPages)
            {
                page.Dispose();
            }
        }

        /// <summary>
        /// invoked when Cancel button is clicked
        /// </summary>
        private void buttonCancel_Click(Object sender, EventArgs e)
        {
            // The parent is activated before Close so that focus goes back to the main window and
            // not to some other window.
            parentWindow.Activate();
            this.Close();
        }

        /// <summary>
        /// called when the OK- button is pressed, applies the changes and then closes form
        /// </summary>
        private void buttonOK_Click(Object sender, EventArgs e)
        {
            // Changes are applied before closing. If ApplyChanges has left closeAllowed false, the
            // form stays open.
            ApplyChanges(sender, e);
            if (closeAllowed) { parentWindow.Activate(); this.Close(); }
        }

        /// <summary>
        /// called when the help button is pressed
        /// </summary>
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            // The help topic follows the visible tab: tabPage2 (display attributes) has its own
            // topic, and every other tab uses the general one.
            if (tabControl.SelectedTab == tabPage2)
            {
                GalriVia.SharedResources.OpenHelp(this, "dialog-cable-symbol-props2");
                return;
            }
            GalriVia.SharedResources.OpenHelp(this, "dialog-cable-symbol-props");
        }

        private void helpButton_HelpRequested(Object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling stops the default help handling, so only the topic chosen by
            // buttonHelp_Click opens.
            e.Cancel = true;
            buttonHelp_Click(sender, new EventArgs());
        }

        /// <summary>
        /// fill the layer list with all layers
        /// </summary>
        private void PopulateLayerList()
        {
            // A missing component closes the dialog before the combo is touched.
            FTComponent comp = circ._f3e2_(objectId);
            if (comp == null) { Close(); return; }

            comboBoxLayer.SuspendLayout();
            comboBoxLayer.Items.Clear();
            // Layers 1 to 255 are listed, so item index = layer - 1. A null slot in circ.Layers is
            // filled with a new DrawingLayer, so filling the combo also writes to the circuit.
            for (int i = 1; i < 256; i++)
            {
                if (circ.Layers[i] == null) circ.Layers[i] = new FTCircuit.DrawingLayer();
                string layer_description = (circ.Layers[i].description != null) ? circ.Layers[i].description : "";
                comboBoxLayer.Items.Add(i.ToString() + " " + layer_description);
            }
            int selected_layer_num = comp.GraphProps.layer;
            // A layer below 0 or above 255 is shown as layer 1. Layer 0 passes this check and
            // gives index -1, which leaves no item selected. ApplyChanges then computes -1 + 1 =
            // 0, so layer 0 survives a round trip. Example: layer 7 gives index 6, the item "7
            // <description>".
            if (selected_layer_num < 0 || selected_layer_num > 255) selected_layer_num = 1;
            comboBoxLayer.SelectedIndex = selected_layer_num - 1;
            comboBoxLayer.ResumeLayout();
        }

        /// <summary>
        /// fill the combo box with available ElectricCable objects that can be connected
        /// </summary>
        private void PopulateCableList()
        {
            // The project is looked up before the null check. It is only used after the check, by
            // FTCircuit._f205c_.
            FTComponent comp = circ._f3e2_(objectId);
            FTProject project = parentWindow.FindOwningProject(circ);
            if (comp == null) { Close(); return; }
            comboBoxCable.SuspendLayout();
            comboBoxCable.Items.Clear();
            string current_reference = "";
            // A null reference becomes "" before it is passed on, so FTCircuit._f205c_ always gets
            // a string.
            if (comp.Cable._f2a90_ != null) current_reference = comp.Cable._f2a90_;
            List<string> cable_list = new List<string>();
            // FTCircuit._f205c_ fills cable_list and returns an index into it. PopulateCableList
            // selects that index when it is 0 or more; a negative index leaves the stored
            // reference as the combo text instead of a selection.
            int itemindex = FTCircuit._f205c_(project, circ, current_reference, cable_list);
            foreach (string cable_name in cable_list)
            {
                comboBoxCable.Items.Add(cable_name);
            }
            if (itemindex >= 0)
                comboBoxCable.SelectedIndex = itemindex;
            else comboBoxCable.Text = current_reference;
            comboBoxCable.ResumeLayout();
        }

        /// <summary>
        /// fill the wire grid with all wires and connectors in the cable
        /// </summary>
        /// <param name="CD">the ElectricCable instance</param>
        private void PopulateWires(FTComponent.CableData CD)
        {
            // A null cable leaves the grid and the radio buttons as they were.
            if (CD == null) return;

            // Wiring mode is stored as _f2a8f_: true checks radioWiring and false checks
            // radioCable. The isUpdating flag keeps these assignments from applying changes.
            isUpdating = true;
            radioCable.Checked = !CD._f2a8f_;
            radioWiring.Checked = CD._f2a8f_;
            isUpdating = false;

            _fa0_.SuspendLayout();

            // save currently selected wires and restore later to prevent selectd wires to be lost when doing refresh
            List<long> selected_wires = new List<long>();
            if (_fa0_.SelectedRows != null && _fa0_.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow er in _fa0_.SelectedRows)
                {
                    if (er.Tag is long) selected_wires.Add((long)er.Tag);
                }
            }

            // All rows are removed before the rebuild. The null check on wires after this leaves
            // an empty grid when the cable has no wire list.
            _fa0_.Rows.Clear();
            if (CD == null || CD.wires == null) return;
            bool changed = false;
            FTProject project = parentWindow.FindOwningProject(circ); // find library if any
            // FTCircuit._f23f7_ runs over all of circ's components before any row is built. Its
            // changed output is not used here.
            FTCircuit._f23f7_(circ.Components, circ, project, ref changed, parentWindow.SharedSettings._f1186_, null);
            DataGridViewCellStyle grayStyle = new DataGridViewCellStyle();
            grayStyle.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
            int i = 0;
            // Each wire becomes one row of six cells, added in the grid's column order: position,
            // id, from, to, display, find. ApplyChanges, buttonRenumber_Click and
            // RenumberPositions reach cells by index, so this order must stay in step with the
            // designer columns.
            foreach (FTComponent.CableData.CableWire wire in CD.wires)
            {
                // A wire that throws while its row is built is skipped and the next wire is still
                // handled. Because i was already incremented, the later position numbers skip one
                // value.
                try // something may not be available during initiation
                {
                    i += 1;
                    DataGridViewTextBoxCell positionCell = new DataGridViewTextBoxCell();
                    positionCell.Value = i.ToString();
                    positionCell.Tag = i;

                    DataGridViewTextBoxCell idCell = new DataGridViewTextBoxCell();
                    FTCircuit lineCircuit = this.circ;
                    // When the line is found and has a designation, the id cell gets that
                    // designation and the line's ID as Tag. Otherwise the Tag stays null, and the
                    // cell is later made read-only and grey.
                    FTLine line = circ._f3f4_(wire._f1045_);
                    if (line != null && line.designation != null)
                    {
                        idCell.Value = line.designation;
                        idCell.Tag = line.ID;
                    }

                    // FROM
                    DataGridViewComboBoxCell fromCell = new DataGridViewComboBoxCell();
                    List<_c6_> from_connectors = new List<_c6_>();
                    if (line != null && line.Wire != null && line.Wire._f263a_ != null)
                    {
                        // With two or more candidate connectors, a blank " " item paired with id
                        // -1 comes first so the user can clear the connection. ApplyChanges treats
                        // any id of 0 or less as "no connector". Example: candidates A and B give
                        // items " ", "A", "B". A single candidate A gives only "A", and the cell
                        // is then locked because it has fewer than 2 items.
                        if (line.Wire._f263a_.Length > 1) //if only ONE connector, just show that and do nothing more
                        {
                            //insert empty value as first value if more than one connector exist
                            string empty_item = " ";
                            fromCell.Items.Add(empty_item);
                            from_connectors.Add(new _c6_(-1, empty_item));
                        }
                        // Each candidate id is looked up in the circuit first and then in the
                        // project, and ids that neither resolves are left out. An item reads
                        // "component designation : connector designation", or just the component
                        // designation when the connector has none.
                        foreach (long connector_id in line.Wire._f263a_)
                        {
                            FTConnector conn1 = lineCircuit._f3f8_(connector_id);

                            if (conn1 == null && project != null)
                            {
                                conn1 = project._f3f8_(connector_id);
                            }
                            if (conn1 != null)
                            {
                                string comboItem = (conn1.designation == null) ? conn1.component.designation : conn1.component.designation + " : " + conn1.designation;
                                fromCell.Items.Add(comboItem);
                                from_connectors.Add(new _c6_(conn1.ID, comboItem));
                                // The item that matches the stored from-connector id _f2636_
                                // becomes the cell value. When none matches, the value stays null
                                // and ApplyChanges leaves the from side alone.
                                if (connector_id == line.Wire._f2636_)
                                {
                                    fromCell.Value = comboItem;
                                }
                            }
                        }
                        // the from connectors data
                        fromCell.Tag = from_connectors;
                    }

                    // TO
                    DataGridViewComboBoxCell toCell = new DataGridViewComboBoxCell();
                    // Same as the from side, but with the _f2634_ candidate list and the stored
                    // to-connector _f2630_.
                    List<_c6_> to_connectors = new List<_c6_>();
                    if (line != null && line.Wire != null && line.Wire._f2634_ != null)
                    {
                        //if only ONE connector, just show that and do nothing more
                        if (line.Wire._f2634_.Length > 1)
                        {
                            //insert empty value as first value if more than one connector exist
                            string empty_item = " ";
                            toCell.Items.Add(empty_item);
                            to_connectors.Add(new _c6_(-1, empty_item));
                        }
                        foreach (long connector_id in line.Wire._f2634_)
                        {
                            FTConnector conn2 = lineCircuit._f3f8_((long)connector_id);

                            if (conn2 == null && project != null)
                            {
                                conn2 = project._f3f8_((long)connector_id);
                            }
                            if (conn2 != null)
                            {
                                string comboItem = (conn2.designation == null) ? conn2.component.designation : conn2.component.designation + " : " + conn2.designation;
                                toCell.Items.Add(comboItem);
                                to_connectors.Add(new _c6_(conn2.ID, comboItem));
                                // Items and _c6_ pairs are added in step, so the item labels and
                                // the Tag list line up. ApplyChanges maps the chosen label back to
                                // an id through this Tag list.
                                if (connector_id == line.Wire._f2630_)
                                {
                                    toCell.Value = comboItem;
                                }
                            }
                        }
                        // the to connectors data
                        toCell.Tag = to_connectors;
                    }

                    // The display box is ticked only when the line's _f262c_ object exists and is
                    // visible. A row with no line gets a disabled, unticked box.
                    GalriVia._c156_ displayCell = new GalriVia._c156_();
                    if (line != null)
                    {
                        displayCell.Tag = line.ID;
                        displayCell.Value = (line._f262c_ != null && line._f262c_.GraphProps.visible) ? true : false;
                        displayCell.Enabled = true;
                    }
                    else
                    {
                        displayCell.Value = false;
                        displayCell.Enabled = false;
                    }

                    DataGridViewRow row = new DataGridViewRow();
                    // Only a row with a resolved line gets the find text, the button Tag and
                    // row.Tag. ApplyChanges and grid_CellClick skip rows whose Tag is null, so
                    // such a row cannot be edited or flashed.
                    DataGridViewButtonCell findButton = new DataGridViewButtonCell();
                    if (line != null)
                    {
                        findButton.Value = SharedResources.TransProg("~ButtonFind");
                        findButton.Tag = line.ID;
                        row.Tag = wire._f1045_;
                    }

                    row.Cells.Add(positionCell);
                    row.Cells.Add(idCell);
                    row.Cells.Add(fromCell);
                    row.Cells.Add(toCell);
                    row.Cells.Add(displayCell);
                    row.Cells.Add(findButton);

                    _fa0_.Rows.Add(row);

                    // A row can only be selected after it is added to the grid, so the old
                    // selection is restored here and not before Rows.Add.
                    row.Selected = selected_wires.Contains(wire._f1045_);

                    // The look of each cell is set after the row is added. Any cell left without
                    // data becomes read-only and grey so it cannot be edited into a meaningless
                    // value.
                    if (idCell.Tag == null)
                    {
                        idCell.ReadOnly = true;
                        idCell.Style = grayStyle;
                    }

                    // Locks a from cell that has no connector data or has fewer than 2 items. That
                    // covers the single-connector case, where the only choice is already shown.
                    if (fromCell.Tag == null || fromCell.Items.Count < 2)
                    {
                        fromCell.ReadOnly = true;
                        fromCell.Style = grayStyle;
                    }

                    if (toCell.Tag == null || toCell.Items.Count < 2)
                    {
                        toCell.ReadOnly = true;
                        toCell.Style = grayStyle;
                    }

                    if (displayCell.Tag == null)
                    {
                        displayCell.ReadOnly = true;
                        displayCell.Style = grayStyle;
                    }

                    if (findButton.Tag == null)
                    {
                        findButton.ReadOnly = true;
                        findButton.FlatStyle = FlatStyle.Flat;
                        findButton.Style = grayStyle;
                    }
                }
                catch
                {
                }
            }
            // Pairs with the SuspendLayout before the rows were rebuilt.
            _fa0_.ResumeLayout();
        }

        /// <summary>
        /// fill the listview with all display attributes for the component
        /// </summary>
        private void PopulateDisplayAttributes(List<FTComponent.ComponentAttribute> attribs)
        {
            // The project is passed to circ._f212a_ and SharedResources.GetLanguageColumn before
            // the list is built.
            FTProject project = parentWindow.FindOwningProject(circ); // find library if any

            DataGridViewCellStyle grayStyle = new DataGridViewCellStyle();
            grayStyle.BackColor = Color.FromKnownColor(KnownColor.ControlLight);

            circ._f212a_(project); // update display ids if needed
            SharedResources.GetLanguageColumn(circ, project);

            // A null attribute list gives zero items, so the checklist ends up cleared and empty.
            int num_attributes = (attribs != null) ? attribs.Count : 0;
            checkedListAttributes.Items.Clear();
            for (int i = 0; i < num_attributes; i++)
            {
                try // something may not be available during initiation
                {
                    // Each item is a _c7_ wrapper, shown through its ToString. It is ticked only
                    // when the attribute has a _f2a18_ object that is visible. An attribute that
                    // throws is skipped.
                    FTComponent.ComponentAttribute attribute = attribs[i];

                    // ignore the cable connection attribute since we are using dedicated buttons and controls for this attribute
                    if (attribute.name == FTConst._f2f8e_) continue;

                    // create item and check it if the attrbute is a display element
                    checkedListAttributes.Items.Add(new _c7_(attribute), (attribute._f2a18_ != null && attribute._f2a18_.GraphProps.visible) ? true : false);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Refreshes every control from the current component. The body runs between circ.Lock and
        /// circ.Unlock, and a missing component closes the dialog before the lock is taken.
        /// </summary>
        public void _f72_()
        {
            FTComponent comp = circ._f3e2_(objectId);
            if (comp == null) { Close(); return; }

            // make sure references are updated before anything is done
            circ.Lock();

            // find library if any
            FTProject project = parentWindow.FindOwningProject(circ);
            // Runs before any control is filled, so every Populate call below reads circ after
            // FTCircuit._f743_ has processed it.
            FTCircuit._f743_(circ, project, parentWindow._f808_);

            SuspendLayout();

            // show list of layers
            PopulateLayerList();

            // show cable connections part
            PopulateCableList();
            // The connection name is shown in the text box whatever the mode is. UpdateControls
            // decides whether the box can be edited.
            textBoxConnection.Text = comp.Cable._f2a90_;

            // get the cable connection attribute, if any
            FTComponent attrib = comp._f2651_(FTConst._f2f8e_);
            // The display-id box is ticked only when the attribute's text object exists, is
            // visible and can still be found in circ by its ID. A text object that was deleted
            // from the circuit therefore shows as unticked.
            bool visible = (attrib != null && attrib.GraphProps.visible && circ._f3e2_(attrib.ID) != null);
            checkBoxDisplayId.Checked = visible;

            // show cable component, if available
            if (comp.Cable != null) // show wires in the ElectricCabel component
                PopulateWires(comp.Cable);

            // load display attributes
            PopulateDisplayAttributes(comp._f2ad1_);

            // update the state of all controls on the form
            UpdateControls();

            // ResumeLayout(false) and then PerformLayout lay the form out once, after all controls
            // are filled.
            ResumeLayout(false);
            PerformLayout();
            // This pairs with Lock above. The calls are kept together in pairs.
            circ.Unlock();
        }

        /// <summary>
        /// renumber the position column of the wire list
        /// </summary>
        private void RenumberPositions()
        {
            {
                // With one row or none, nothing is renumbered. Rows get 1, 2, 3 and so on in their
                // current order, which is the order ApplyChanges saves.
                if (_fa0_.Rows.Count > 1)
                {
                    int num = 1;
                    foreach (DataGridViewRow r in _fa0_.Rows)
                    {
                        if (r.IsNewRow) continue;
                        r.Cells[0].Value = (num++).ToString();
                    }
                }
            }
        }

        /// <summary>
        /// move selected wires up in the wire list
        /// </summary>
        private void buttonWiresUp_Click(Object sender, EventArgs e)
        {
            // Errors are ignored, so a failed move leaves the grid as it was or partly rebuilt,
            // and no message is shown.
            try
            {
                // The move is refused when the top row is selected, which means every selected row
                // has a row above it.
                if (_fa0_.Rows.Count > 1 && !_fa0_.Rows[0].Selected)
                {
                    // Each selected row swaps places with the row just before it in the new array,
                    // and every other row keeps its slot. Example: A,B,C with B and C selected. At
                    // r=1, B swaps with A, giving B,A. At r=2, C swaps with the A now at slot 1,
                    // giving B,C,A.
                    DataGridViewRow[] rows = new DataGridViewRow[_fa0_.Rows.Count];
                    List<DataGridViewRow> selected_wires = new List<DataGridViewRow>(_fa0_.SelectedRows.Count);
                    int r = 0;
                    foreach (DataGridViewRow row in _fa0_.Rows)
                    {
                        if (_fa0_.SelectedRows.Contains(row))
                        {
                            rows[r] = rows[r - 1];
                            rows[r - 1] = row;
                            selected_wires.Add(row);
                        }
                        else rows[r] = row;
                        // Stops once every slot is filled, so a new-row placeholder is never
                        // copied into the array.
                        if (++r >= rows.Length) break;
                    }
                    _fa0_.SuspendLayout();
                    _fa0_.Rows.Clear();
                    try
                    {
                        // The same row objects are added again in the new order. Selection is
                        // cleared on the first row and then set on each moved row, so the
                        // selection follows the moved wires. The model changes only when
                        // ApplyChanges runs.
                        _fa0_.Rows.AddRange(rows);
                        _fa0_.Rows[0].Selected = false;
                        foreach (DataGridViewRow row in selected_wires) row.Selected = true;
                    }
                    catch { }
                    RenumberPositions();
                    _fa0_.ResumeLayout();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// move selected wires down in the wire list
        /// </summary>
        private void buttonWiresDown_Click(Object sender, EventArgs e)
        {
            try
            {
                int count = _fa0_.Rows.Count;
                // The move is refused when the bottom row is selected, so r + 1 always stays
                // inside the array below.
                if (count > 1 && !_fa0_.Rows[count - 1].Selected)
                {
                    // Rows are walked from the bottom so that each selected row swaps with the row
                    // just after it. Example: A,B,C with A and B selected. At r=1, B swaps with C,
                    // giving C,B. At r=0, A swaps with the C now at slot 1, giving C,A,B.
                    DataGridViewRow[] rows = new DataGridViewRow[count];
                    List<DataGridViewRow> selected_wires = new List<DataGridViewRow>(_fa0_.SelectedRows.Count);
                    for (int r = count - 1; r >= 0; r--)
                    {
                        DataGridViewRow row = _fa0_.Rows[r];
                        if (_fa0_.SelectedRows.Contains(row))
                        {
                            rows[r] = rows[r + 1];
                            rows[r + 1] = row;
                            selected_wires.Add(row);
                        }
                        else rows[r] = row;
                    }
                    _fa0_.SuspendLayout();
                    _fa0_.Rows.Clear();
                    try
                    {
                        _fa0_.Rows.AddRange(rows);
                        _fa0_.Rows[0].Selected = false;
                        foreach (DataGridViewRow row in selected_wires) row.Selected = true;
                    }
                    catch { }
                    RenumberPositions();
                    _fa0_.ResumeLayout();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Having a handler, even an empty one, keeps DataGridView from showing its default error
        /// dialog, for example when a combo cell's value is not among its items.
        /// </summary>
        private void grid_DataError(Object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// Timer tick: re-applies the animated highlight to the stored line. A tick while the
        /// circuit is Changed or IsLocked does nothing and does not count down. The count-down tick
        /// that ends the run still highlights the line one last time.
        /// </summary>
        public void _f7a_(Object state, EventArgs myEventArgs)
        {
            try
            {
                if (highlightCircuit != null && !highlightCircuit.Changed && !highlightCircuit.IsLocked)
                {
                    FTLine line = highlightCircuit._f3f4_(highlightLineId);

                    if (highlightCount-- <= 0)
                    {
                        highlightTimer.Stop();
                        highlightCircuit = null;
                        highlightLineId = 0;
                    }

                    if (line != null)
                        line.GraphProps._f2663_(FTLine._c124_._f2657_.AnimatedHighlighted);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Clicks on headers have a negative row or column index and are ignored. Only rows whose
        /// Tag holds a line id go further.
        /// </summary>
        private void grid_CellClick(Object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                int rowIndex = e.RowIndex;
                int colIndex = e.ColumnIndex;
                if (rowIndex < 0 || colIndex < 0) return;
                DataGridViewRow row = _fa0_.Rows[rowIndex];
                if (row.Tag != null && !row.IsNewRow)
                {
                    long lineid = (long)row.Tag;
                    FTCircuit lineCircuit = this.circ;
                    FTLine line = circ._f3f4_(lineid);
                    if (line != null)
                    {
                        // The circuit stays locked from here to the Unlock at the end. Every
                        // component's GraphProps._f2666_ runs first, and then the highlight is set
                        // on the clicked line.
                        lineCircuit.Lock();
                        {
                            foreach (FTComponent comp in lineCircuit.Components) comp.GraphProps._f2666_();
                        }
                        parentWindow.InvalidateAllViews(lineCircuit, false);
                        // handle button pressed, show wire
                        if (_fa0_.Rows[rowIndex].Cells[colIndex] is DataGridViewButtonCell)
                        {
                            // A click on the find button first applies the dialog's edits and then
                            // calls parentWindow._f554_ for the circuit.
                            ApplyChanges(sender, e);
                            parentWindow._f554_(lineCircuit);
                        }
                        //flash wire on change

                        try
                        {
                            // A display cell can only be toggled while it is Enabled. Rows with no
                            // line have disabled cells, so they stay read-only.
                            if (_fa0_.Columns[e.ColumnIndex].Name == "ColumnDisplay")
                            {

                                GalriVia._c156_ chk = (GalriVia._c156_)_fa0_.Rows[e.RowIndex].Cells["ColumnDisplay"];
                                chk.ReadOnly = !chk.Enabled;
                            }
                        }
                        catch
                        {
                            //smthg happened, like cell is not a checkbox
                        }

                        line.GraphProps._f2663_(FTLine._c124_._f2657_.AnimatedHighlighted);
                        highlightCircuit = lineCircuit;
                        highlightLineId = (long)line.ID;
                        // Each click restarts the flash: the count goes back to 10 and the timer
                        // is started, even if a previous flash is still running.
                        highlightCount = 10;
                        highlightTimer.Start();
                        lineCircuit.SetChangedFlag();
                        lineCircuit.Unlock();
                    }
                }
            }
            catch
            {
            }
        }

        private void grid_UserAddedRow(Object sender, DataGridViewRowEventArgs e)
        {
        }

        private void grid_UserDeletedRow(Object sender, DataGridViewRowEventArgs e)
        {
        }

        /// <summary>
        /// called when sorting data grid control
        /// </summary>
        private void grid_SortCompare(Object sender, DataGridViewSortCompareEventArgs e)
        {
            // Only the position and id columns get custom sorting. Both values go through
            // FTConvert._f30bb_, with a null value becoming "", before a culture-sensitive
            // string.Compare. If this throws, e.Handled stays false and the grid falls back to its
            // default comparison.
            if (e.Column.Index == 0 || e.Column.Index == 1)
            {
                try
                {
                    string str1 = (e.CellValue1 == null) ? "" : e.CellValue1.ToString();
                    string str2 = (e.CellValue2 == null) ? "" : e.CellValue2.ToString();
                    str1 = FTConvert._f30bb_(str1);
                    str2 = FTConvert._f30bb_(str2);
                    e.SortResult = string.Compare(str1, str2);
                    e.Handled = true;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// flip circuit direction
        /// </summary>
        private void buttonReverse_Click(Object sender, EventArgs e)
        {
            // Reverses the direction of every wire in the cable. A missing component closes the
            // dialog, and a cable without a wire list changes nothing.
            FTComponent comp = circ._f3e2_(objectId);
            if (comp == null) { Close(); return; }

            if (comp.Cable != null && comp.Cable.wires != null)
            {
                circ.Lock();
                foreach (FTComponent.CableData.CableWire wire in comp.Cable.wires)
                {
                    FTLine line = circ._f3f4_(wire._f1045_);
                    if (line != null)
                    {
                        // _f1d71_ is toggled, and then the six paired fields are swapped through
                        // temporaries: _f262f_ with _f2635_, _f2630_ with _f2636_, _f2631_ with
                        // _f2637_, _f2632_ with _f2638_, _f2633_ with _f2639_, and the candidate
                        // lists _f2634_ with _f263a_.
                        line.Wire._f1d71_ = !line.Wire._f1d71_;

                        // flip connections
                        string tmp_str = line.Wire._f262f_;
                        long tmp_long = line.Wire._f2630_;
                        string tmp_ref = line.Wire._f2631_;
                        string tmp_short = line.Wire._f2632_;
                        string tmp_full = line.Wire._f2633_;
                        long[] tmp_long_array = line.Wire._f2634_; // valid connector list

                        line.Wire._f262f_ = line.Wire._f2635_;
                        line.Wire._f2630_ = line.Wire._f2636_;
                        line.Wire._f2631_ = line.Wire._f2637_;
                        line.Wire._f2632_ = line.Wire._f2638_;
                        line.Wire._f2633_ = line.Wire._f2639_;
                        line.Wire._f2634_ = line.Wire._f263a_;

                        line.Wire._f2635_ = tmp_str;
                        line.Wire._f2636_ = tmp_long;
                        line.Wire._f2637_ = tmp_ref;
                        line.Wire._f2638_ = tmp_short;
                        line.Wire._f2639_ = tmp_full;
                        line.Wire._f263a_ = tmp_long_array;
                    }
                }
                // The grid must be rebuilt before ApplyChanges. ApplyChanges writes the grid's
                // from/to choices back onto the lines, so stale rows would restore the old ends
                // and undo the swap.
                PopulateWires(comp.Cable); // show the swapped connectors before applying
                circ.Unlock();
                ApplyChanges(sender, e);
            }
        }

        /// <summary>
        /// invoked when the window is activated
        /// </summary>
        private void Form_Activated(Object sender, EventArgs e)
        {
            // Runs on every activation. A missing component closes the dialog. Otherwise the
            // headers and tool strip are translated again, and the component is selected in all
            // views.
            try
            {
                FTComponent comp = circ._f3e2_(objectId);
                if (comp == null) { Close(); return; }

                // translate headers
                GalriVia.SharedResources.TransProg(_fa0_.Columns);
                SharedResources.TranslateControls(toolStrip4.Items);

                if (!firstActivation) _f72_(); // only update the controls if activated not first time

                // make sure we are the selected object in the views
                circ._f3fb_();
                if (comp != null) comp.SelectObject();
                parentWindow.InvalidateAllViews(circ, true);
            }
            catch
            {
            }
        }

        /// <summary>if the term_circ is not the same as circ, it should be saved in the savedCircuits list and if undo/redo push circuit and action name to the correct list</summary>
        private void RegisterChangedCircuit(List<FTCircuit> savedCircuits, List<FTCircuit> undoRedoDone, Dictionary<FTCircuit, string> undoRedoActions, FTCircuit term_circ, string undo_str)
        {
            // Only applies to circuits other than circ, because ApplyChanges locks, snapshots and
            // records undo for circ itself. Each other circuit is locked and marked changed once
            // and added to savedCircuits. ApplyChanges unlocks every circuit in that list at the
            // end, which pairs with this Lock.
            if (term_circ != circ)
            {
                if (!savedCircuits.Contains(term_circ)) // only save circuits once
                {
                    term_circ.Lock();
                    term_circ.SetChangedFlag();
                    savedCircuits.Add(term_circ);
                }
                // An undo snapshot is taken once per circuit and only when an action name is
                // given; the first name given for a circuit is kept. ApplyChanges later adds an
                // undo step for each circuit in undoRedoDone. A call with a null name locks the
                // circuit but takes no snapshot.
                if (undo_str != null && !undoRedoDone.Contains(term_circ)) // only set once per changed circuit
                {
                    undoRedoDone.Add(term_circ);
                    if (!undoRedoActions.ContainsKey(term_circ)) undoRedoActions[term_circ] = undo_str;
                    term_circ.TakeUndoSnapshot();
                }
            }
        }

        /// <summary>
        /// called when the cable properties button is clicked, shows the properties of the selected cable
        /// </summary>
        private void buttonCableProperties_Click(Object sender, EventArgs e)
        {
            // Applies the dialog first, so the cable's own dialog opens on the saved state. The
            // cable is found by the combo text, and other_circuit comes back as the circuit that
            // holds it.
            ApplyChanges(sender, e); // save any changed attributes

            FTComponent comp = circ._f3e2_(objectId);
            if (comp == null) { Close(); return; }
            circ.Lock();

            try
            {
                FTCircuit other_circuit = circ;
                FTComponent cable = parentWindow._f1597_(comboBoxCable.Text, ref other_circuit);
                if (cable != null && other_circuit != null)
                    parentWindow._f4ed_(other_circuit, cable);
            }
            catch
            {
            }

            // Pairs with the Lock above. Errors in the lookup are ignored so that this Unlock is
            // still reached.
            circ.Unlock();
        }

        /// <summary>
        /// create a new ElectricCable component and update the cable combo box with the new component
        /// </summary>
        private void buttonCreateCable_Click(Object sender, EventArgs e)
        {
            // Applies the dialog first, so the new cable is created against the saved state.
            ApplyChanges(sender, e); // save any changed attributes

            FTComponent newCable = parentWindow._f1607_(this, circ);

            // When a cable was created, the controls are refreshed and the new cable's designation
            // is put in the combo so it becomes the chosen cable.
            if (!firstActivation && newCable != null) // only refresh if this is not the first time the form is being shown (because OnPaint takes care of the first refresh)
            {
                _f72_();
                comboBoxCable.Text = newCable.designation;
            }
        }

        /// <summary>
        /// called when another cable is selected, shows the cable id and updates the controls
        /// </summary>
        private void comboCable_SelectedIndexChanged(Object sender, EventArgs e)
        {
            // Choosing a cable ticks the display-id box and runs UpdateControls, which recomputes
            // the start number for that cable.
            checkBoxDisplayId.Checked = true;
            UpdateControls();
        }

        /// <summary>
        /// apply the changes when the connection type is changed
        /// </summary>
        private void radioCable_CheckedChanged(Object sender, EventArgs e)
        {
            // Only radioCable is wired to this handler. Checking either button of the pair changes
            // radioCable, so both choices end up here. The isUpdating check skips changes made by
            // PopulateWires.
            if (isUpdating) return;
            ApplyChanges(sender, e);
        }

        /// <summary>
        /// Enables and disables controls to match the chosen mode and sets the renumbering start
        /// value. In wiring mode tabPage2 is taken off, and in cable mode it is put back.
        /// </summary>
        private void UpdateControls()
        {
            FTComponent comp = circ._f3e2_(objectId);
            if (comp == null) { Close(); return; }

            if (radioCable.Checked)
            {
                comboBoxCable.Enabled = true;
                // The properties button needs a cable name to look up, so it is enabled only when
                // the combo has text.
                buttonCableProperties.Enabled = (string.IsNullOrEmpty(comboBoxCable.Text)) ? false : true;
                buttonCreateCable.Enabled = true;
                textBoxConnection.Enabled = false;
                // set start number to the highest number of used wires in the cable + 1
                try
                {
                    FTProject project = parentWindow.FindOwningProject(circ); // find library if any
                    FTCircuit other_circuit = circ;
                    // The cable is looked up by its combo name in the window first and in the
                    // project second.
                    FTComponent cable = parentWindow._f1597_(comboBoxCable.Text, ref other_circuit);
                    if (cable == null && project != null)
                    {
                        cable = project._f1597_(comboBoxCable.Text, out other_circuit);
                    }

                    if (cable != null && other_circuit != null)
                    {
                        // The start number is the highest numeric wire id (_f2a8e_) found in all
                        // other symbols linked to this cable, plus 1. Our own symbol is skipped
                        // and ids that are not integers are ignored. Example: other symbols with
                        // wire ids "1", "2", "5" and "A" give 6. No numbered wires gives 1.
                        int high_val = 0;
                        foreach (FTComponent._c140_._c141_ wire in cable._e139_.cables)
                        {
                            if (wire._f7c_ != objectId /* don't look in our own cable since that has not been committed yet */)
                            {
                                FTCircuit wireCircuit = this.circ;
                                // Each linked symbol is searched in circ first and then in the
                                // project. The project lookup also returns the circuit that holds
                                // the symbol.
                                FTComponent cableComp = circ._f3e2_(wire._f7c_);
                                if (cableComp == null && project != null)
                                {
                                    cableComp = project._f3e2_(wire._f7c_, out wireCircuit);
                                }

                                if (cableComp != null && cableComp.Cable != null && wireCircuit != null)
                                {
                                    foreach (FTComponent.CableData.CableWire line in cableComp.Cable.wires)
                                    {
                                        int line_number;
                                        if (int.TryParse(line._f2a8e_, out line_number))
                                        {
                                            if (line_number > high_val) high_val = line_number;
                                        }
                                    }
                                }
                            }
                        }
                        numericStart.Value = high_val + 1;
                    }
                }
                catch
                {
                    // Any failure during the search resets the start number to 1.
                    numericStart.Value = 1;
                }
            }
            else
            {
                numericStart.Value = 1;
                comboBoxCable.Enabled = false;
                buttonCableProperties.Enabled = false;
                buttonCreateCable.Enabled = false;
                textBoxConnection.Enabled = true;
            }

            // Tests the stored mode, _f2a8f_, and not the radio buttons, so the tab follows the
            // state last written by ApplyChanges.
            if (comp.Cable._f2a8f_)
            {
                if (tabControl.TabPages.Contains(this.tabPage2))
                {
                    HideTabPage(this.tabPage2); // disable and hide display attributes and groups because wiring is used
                    return; // do nothing else
                }
            }
            else
            {
                // A page added back is appended, so it lands after the other pages in the tab
                // control.
                if (!tabControl.TabPages.Contains(this.tabPage2)) tabControl.TabPages.Add(this.tabPage2); // Init attributes controls
            }
        }

        /// <summary>
        /// update all id cells
        /// </summary>
        private void buttonRenumber_Click(Object sender, EventArgs e)
        {
            // Writes start, start+1 and so on into the id column in grid order, skipping the
            // new-row placeholder. Example: start 6 and three rows give "6", "7", "8". The lines
            // keep their designations until ApplyChanges sees that the text differs.
            int start_num = (int)numericStart.Value;
            foreach (DataGridViewRow r in _fa0_.Rows)
            {
                if (r.IsNewRow) continue;
                ((DataGridViewTextBoxCell)r.Cells[1]).Value = (start_num++).ToString();
            }
        }

        /// <summary>
        /// called when OK or Apply is clicked to update values
        /// </summary>
        private void ApplyChanges(Object sender, EventArgs e)
        {
            // Writes every control back into the model. A missing component closes the dialog.
            // Otherwise circ is locked, marked changed and snapshotted before any edit, and
            // unlocked only after its undo step is added at the end.
            this.closeAllowed = true;
            FTComponent comp = circ._f3e2_(objectId);
            if (comp == null) { Close(); return; }

            circ.Lock();
            circ.SetChangedFlag();
            circ.TakeUndoSnapshot();
            comp.changed = true;

            // ok to leave with unset fields now (but make sure refdes is unique if set)

            if (comp.Cable == null) comp.Cable = new FTComponent.CableData();

            // find library if any
            FTProject project = parentWindow.FindOwningProject(circ);

            // wires may have been changed in another circuit, so we need to correctly handle undo/redo
            List<FTCircuit> saved_circuits = new List<FTCircuit>();
            List<FTCircuit> undo_redo_done = new List<FTCircuit>();
            Dictionary<FTCircuit, string> undo_redo_actions = new Dictionary<FTCircuit, string>();

            // The wire list is replaced by a new one built from the grid in display order, which
            // is how reordering takes effect. Every non-placeholder row adds one entry, even a row
            // without Tag, whose entry keeps its default fields.
            List<FTComponent.CableData.CableWire> wires = comp.Cable.wires = new List<FTComponent.CableData.CableWire>(_fa0_.Rows.Count);
            foreach (DataGridViewRow row in _fa0_.Rows)
            {
                if (row.IsNewRow) continue; //you cant refer to an element that does not exist yet
                DataGridViewTextBoxCell t1 = (DataGridViewTextBoxCell)row.Cells[1];

                FTComponent.CableData.CableWire wireData = new FTComponent.CableData.CableWire();

                wires.Add(wireData);

                if (row.Tag != null)
                {
                    wireData._f1045_ = (long)row.Tag;
                    FTCircuit rowCircuit = this.circ;
                    FTLine line = rowCircuit._f3f4_(wireData._f1045_);
                    if (line != null)
                    {
                        // The designation is written only when the id text differs from the line's
                        // current one, so an untouched row does not register a change.
                        if (t1.Value != null && t1.Value.ToString() != line.designation)
                        {
                            RegisterChangedCircuit(saved_circuits, undo_redo_done, undo_redo_actions, rowCircuit, "~ActionEditComponentProperties");
                            line.designation = t1.Value.ToString();
                        }

                        // The chosen from item is mapped back to its id by comparing labels with
                        // the _c6_ pairs in the cell Tag. The first pair with the same label and a
                        // different id than the stored _f2636_ is applied; when the id is
                        // unchanged, nothing happens.
                        DataGridViewComboBoxCell s1 = (DataGridViewComboBoxCell)row.Cells[2];
                        if (s1.Value != null && s1.Tag != null)
                        {
                            foreach (_c6_ row_val in (List<_c6_>)s1.Tag)
                            {
                                if (row_val.ToString() == s1.Value.ToString() && line.Wire._f2636_ != row_val.id)
                                {
                                    // A positive id stores the connector id and label plus a
                                    // reference string. For a connector found in circ, the string
                                    // is "O" + component ID + "." + _f2b08_: component 42 with
                                    // _f2b08_ 3 gives "O42.3". For a connector found only in the
                                    // project, FTCircuit._f2403_ builds it.
                                    if (row_val.id > 0)
                                    {
                                        RegisterChangedCircuit(saved_circuits, undo_redo_done, undo_redo_actions, rowCircuit, null);
                                        line.Wire._f2636_ = row_val.id;
                                        line.Wire._f2635_ = row_val.designation;
                                        FTConnector conn1 = rowCircuit._f3f8_(row_val.id);
                                        if (conn1 == null && project != null)
                                        {
                                            FTCircuit connectorCircuit;
                                            conn1 = project._f3f8_(row_val.id, out connectorCircuit);
                                            line.Wire._f2639_ = FTCircuit._f2403_(project, conn1, connectorCircuit);
                                        }
                                        else if (conn1 != null)
                                        {
                                            line.Wire._f2639_ = "O" + conn1.component.ID + "." + conn1._f2b08_;
                                        }
                                    }
                                    else
                                    {
                                        // The blank item has id -1, which clears the from end: the
                                        // id becomes 0 and the label and reference become null.
                                        RegisterChangedCircuit(saved_circuits, undo_redo_done, undo_redo_actions, rowCircuit, null);
                                        line.Wire._f2636_ = 0;
                                        line.Wire._f2635_ = null;
                                        line.Wire._f2639_ = null;
                                    }
                                    break;
                                }
                            }
                        }

                        // Same mapping for the to end, using _f2630_, _f262f_ and _f2633_.
                        DataGridViewComboBoxCell s2 = (DataGridViewComboBoxCell)row.Cells[3];
                        if (s2.Value != null && s2.Tag != null)
                        {
                            foreach (_c6_ row_val in ((List<_c6_>)s2.Tag))
                            {
                                if (row_val.ToString() == s2.Value.ToString() && line.Wire._f2630_ != row_val.id)
                                {
                                    if (row_val.id > 0)
                                    {
                                        RegisterChangedCircuit(saved_circuits, undo_redo_done, undo_redo_actions, rowCircuit, null);
                                        line.Wire._f2630_ = row_val.id;
                                        line.Wire._f262f_ = row_val.designation;
                                        FTConnector conn1 = rowCircuit._f3f8_(row_val.id);
                                        if (conn1 == null && project != null)
                                        {
                                            FTCircuit connectorCircuit;
                                            conn1 = project._f3f8_(row_val.id, out connectorCircuit);
                                            line.Wire._f2633_ = FTCircuit._f2403_(project, conn1, connectorCircuit);
                                        }
                                        else if (conn1 != null)
                                        {
                                            line.Wire._f2633_ = "O" + conn1.component.ID + "." + conn1._f2b08_;
                                        }
                                    }
                                    else
                                    {
                                        RegisterChangedCircuit(saved_circuits, undo_redo_done, undo_redo_actions, rowCircuit, null);
                                        line.Wire._f2630_ = 0;
                                        line.Wire._f262f_ = null;
                                        line.Wire._f2633_ = null;
                                    }
                                    break;
                                }
                            }
                        }
                        // The display tick sets the visibility of the line's _f262c_ object; a
                        // line without one is left alone.
                        bool wire_visible = (bool)((GalriVia._c156_)row.Cells[4]).Value;
                        if (wire_visible)
                        {
                            if (line._f262c_ != null) line._f262c_.GraphProps.visible = true;
                        }
                        else
                        {
                            if (line._f262c_ != null) line._f262c_.GraphProps.visible = false;
                        }
                    }
                }
            }

            // update attribute
            try
            {
                // In cable mode the link name is the chosen cable, and in wiring mode it is the
                // free text.
                string connectionName = (radioCable.Checked) ? comboBoxCable.Text : textBoxConnection.Text;

                // Take out this component from all connections as the righ part and add it again if needed
                if (comp.Cable._f2a90_ != connectionName || !(comp.Cable._f2a8f_ == radioWiring.Checked))
                {
                    comp.Cable._f2a8f_ = radioWiring.Checked;
                    comp.Cable._f2a90_ = connectionName;
                    comp.SetAttribute(FTConst._f2f8e_, comp.Cable._f2a90_, "");

                    bool done = false;
                    string portname = null;
                    // Each pass finds a component through _f21d8_(objectId), in circ and then the
                    // project, and removes its first link entry that points at objectId. The loop
                    // ends only when _f21d8_ finds no component. portname keeps the port name of
                    // the last removed entry, so the new link below keeps the same port.
                    while (!done)
                    {
                        done = true;
                        FTCircuit cableCircuit = this.circ;
                        FTComponent cablecomp = circ._f21d8_(objectId);
                        if (cablecomp == null && project != null)
                        {
                            cablecomp = project._f21d8_(objectId, out cableCircuit);
                        }
                        if (cablecomp != null && cableCircuit != null)
                        {
                            done = false;

                            object _lock = cableCircuit;
                            // The owning circuit object is the lock, and Monitor.Exit in finally
                            // releases it even if the removal throws.
                            Monitor.Enter(_lock);
                            try
                            {
                                foreach (FTComponent._c140_._c141_ cable in cablecomp._e139_.cables)
                                {
                                    if (cable._f7c_ == objectId)
                                    {
                                        portname = cable._f95_;
                                        RegisterChangedCircuit(saved_circuits, undo_redo_done, undo_redo_actions, cableCircuit, null);
                                        cablecomp._e139_.cables.Remove(cable);
                                        break;
                                    }
                                }
                            }
                            finally { Monitor.Exit(_lock); }
                        }
                    }

                    // place new component if possible
                    if (radioCable.Checked)
                    {
                        // In cable mode, one link entry for objectId with the carried-over port
                        // name is added to the chosen cable. FTCircuit._f23e6_ is then called with
                        // both components. In wiring mode it is called with null.
                        FTCircuit targetCircuit = circ;
                        FTComponent comp_to = parentWindow._f1597_(comboBoxCable.Text, ref targetCircuit);
                        if (comp_to != null && targetCircuit != null)
                        {
                            // lock access
                            object _lock = targetCircuit;
                            Monitor.Enter(_lock);
                            try
                            {
                                FTComponent._c140_._c141_ newCable = new FTComponent._c140_._c141_();
                                newCable._f7c_ = objectId;
                                newCable._f95_ = portname;
                                comp_to._e139_.cables.Add(newCable);

                                FTCircuit._f23e6_(comp, comp_to);
                            }
                            finally { Monitor.Exit(_lock); }
                        }
                    }
                    else
                    {
                        FTCircuit._f23e6_(comp, null);
                    }
                }
            }
            catch
            {
            }

            try
            {
                // Undo steps are added only for circuits that took a snapshot in
                // RegisterChangedCircuit. Then every circuit that RegisterChangedCircuit locked is
                // unlocked, which pairs each Lock.
                foreach (FTCircuit changedCircuit in undo_redo_done)
                {
                    if (undo_redo_actions.ContainsKey(changedCircuit))
                        changedCircuit.AddUndoStep(undo_redo_actions[changedCircuit], true);
                }
                foreach (FTCircuit changedCircuit in saved_circuits)
                {
                    changedCircuit.Unlock();
                }
            }
            catch { }

            // Combo index + 1 gives the layer number, the reverse of PopulateLayerList. Children
            // that sat on the old layer move with the component and others stay. Example: moving
            // from layer 3 to layer 5 moves a child on 3 to 5 but leaves a child on 8.
            int newLayer = comboBoxLayer.SelectedIndex + 1;
            int oldLayer = comp.GraphProps.layer;
            comp.GraphProps.layer = newLayer;

            // update all graphics text associated with the component to correct the layer
            FTCircuit.ComponentList<FTComponent> children = comp._f2ad6_();
            if (children != null && children.Count > 0)
            {
                // make sure all grahpics related to the component are on same layer
                foreach (FTComponent child in children)
                {
                    if (child.GraphProps.layer == oldLayer) child.GraphProps.layer = newLayer;
                }
            }

            // update cable connection attribute and attribute
            try
            {
                // update cable connection attribute value and make sure it is associated with the cable connection name attribute
                FTComponent.ComponentAttribute cableAttribute = comp.SetAttribute(FTConst._f2f8e_, comp.Cable._f2a90_, "");

                FTComponent attrib = comp._f2651_(FTConst._f2f8e_);
                // When the attribute's text object exists and is still in circ, only its
                // visibility follows the display-id box. A new text object is created only when
                // the box is ticked and there is none, so unticking never deletes anything.
                if (attrib != null && circ._f3e2_(attrib.ID) != null)
                {
                    // attribute is already shown, so adjust visiblity as needed
                    FTComponent attrib_comp = circ._f3e2_(attrib.ID);
                    attrib_comp.GraphProps.visible = checkBoxDisplayId.Checked;
                }
                else if (checkBoxDisplayId.Checked)
                {
                    // the attribute was not already visible, so place it below the component
                    FTComponent.ComponentGraphics.HorizontalAlign hAlign = FTComponent.ComponentGraphics.HorizontalAlign.Center;
                    FTComponent.ComponentGraphics.VerticalAlign vAlign = FTComponent.ComponentGraphics.VerticalAlign.Center;
                    FTComponent textComp = new FTComponent(FTObject.ObjectType.Text, comp._f2a23_);
                    // fontSize and placeholder are passed by ref to comp._f2670_, which also
                    // returns the alignment through out parameters and gives the origin of the new
                    // text.
                    double fontSize = parentWindow.SharedSettings._f1185_;
                    string placeholder = "?";
                    textComp.GraphProps.origin = comp._f2670_(circ._f808_, null, out hAlign, out vAlign,
                                                               ref fontSize, ref placeholder, true, circ._f1dc5_);
                    textComp.GraphProps.extent.Width = 10;
                    textComp.GraphProps.extent.Height = 10;
                    textComp.GraphProps.layer = (circ.KeepOwnLayer) ? comp.GraphProps.layer : circ.ActiveLayer;
                    textComp.GraphProps.text_box = new FTComponent.ComponentGraphics.FTTextBox
                                                     (new string[] { comp.designation + FTConst._f2f8f_ },
                                                      "Arial", fontSize, FontStyle.Regular, 0, Color.Black,
                                                      hAlign, vAlign, FTComponent.ComponentGraphics.FTTextBox.TextType._e15a_);
                    // The text box stores the attribute ID, and _f262b_ registers the text as the
                    // child for this attribute, which is how later calls find it again.
                    textComp.GraphProps.text_box._f276c_ = new long[] { cableAttribute.ID };
                    circ.Components.Add(textComp);

                    comp._f262b_(FTConst._f2f8e_, textComp);

                    circ._f21c0_(); // optimize attribute/parameter child list

                    // do special refresh on child
                    comp.GraphProps._f2718_ = 0;
                    comp.GraphProps._f2715_ = 1;
                    comp.GraphProps._f2716_ = 1;
                    // The text is placed about the component's centre: origin (10, 20) with extent
                    // 40 x 10 gives x = 30 and y = 25.
                    double x = comp.GraphProps.origin.X + comp.GraphProps.extent.Width / 2;
                    double y = comp.GraphProps.origin.Y + comp.GraphProps.extent.Height / 2;
                    textComp._f2a43_(comp, comp.GraphProps._f0_, comp.GraphProps._f1_, comp.GraphProps.rotation, x, y, false, false);
                }
            }
            catch
            { }

            // add display attributes
            try
            {
                // setup display attributes
                for (int i = 0; i < checkedListAttributes.Items.Count; i++)
                {
                    _c7_ attribute = (_c7_)checkedListAttributes.Items[i];
                    string name = attribute._f6d_;

                    if (comp.GetAttributeValue(name) != null)
                    {
                        // the attribute exists
                        bool visible = checkedListAttributes.GetItemChecked(i);

                        // get attribute, if any
                        FTComponent attrib = comp._f2651_(name);
                        if (attrib != null && circ._f3e2_(attrib.ID) != null)
                        {
                            // attribute is already shown, so adjust visiblity as needed
                            FTComponent attrib_comp = circ._f3e2_(attrib.ID);
                            attrib_comp.GraphProps.visible = visible;
                        }
                        else if (visible)
                        {
                            // the attribute was not already visible, so place it below the component
                            FTComponent.ComponentGraphics.HorizontalAlign hAlign = FTComponent.ComponentGraphics.HorizontalAlign.Center;
                            FTComponent.ComponentGraphics.VerticalAlign vAlign = FTComponent.ComponentGraphics.VerticalAlign.Top;
                            FTComponent textComp = new FTComponent(FTObject.ObjectType.Text, comp._f2a23_);
                            double fontSize = parentWindow.SharedSettings._f1189_;
                            textComp.GraphProps.origin = comp._f2670_(0.1, 1.0, 0.0, 10.0, 0, 1);
                            textComp.GraphProps.extent.Width = 10;
                            textComp.GraphProps.extent.Height = 10;
                            textComp.GraphProps.layer = (circ.KeepOwnLayer) ? comp.GraphProps.layer : circ.ActiveLayer;
                            textComp.GraphProps.text_box = new FTComponent.ComponentGraphics.FTTextBox
                                                             (new string[] { comp.designation + "." + name },
                                                              "Arial", fontSize, FontStyle.Regular, 0, Color.Black,
                                                              hAlign, vAlign, FTComponent.ComponentGraphics.FTTextBox.TextType._e15a_);
                            textComp.GraphProps.text_box._f276c_ = new long[] { attribute._f6e_ };
                            circ.Components.Add(textComp);

                            comp._f262b_(name, textComp);
                        }
                    }
                }
            }
            catch
            { }

            // update UI
            if (project != null)
                project.SetChangedFlag(circ);

            // The undo step pairs with the snapshot taken at the start. circ._f21c5_ runs while
            // the lock is still held, and circ._f208a_ runs after it is released.
            circ.AddUndoStep("~ActionEditComponentProperties", true);
            circ._f21c5_();
            circ.Unlock();
            circ._f208a_();
            if (!firstActivation) _f72_();
        }

        /// <summary>
        /// Disposes the designer's component container before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires the handlers. The grid columns are added as position, id,
        /// from, to, display, find, and the index-based cell access in PopulateWires and
        /// ApplyChanges relies on that order. The Apply button calls ApplyChanges directly.
        /// </summary>
        private void InitializeComponent( )
        {
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(CablePropertiesDialog));
            System.Windows.Forms.DataGridViewCellStyle positionCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle findCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this._f29_ = new System.Windows.Forms.Button();
            this.ButtonApply = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.toolStrip4 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton10 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton11 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton12 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton13 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonWiresRowsUp = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonWiresRowsDown = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonReverse = new System.Windows.Forms.Button();
            this.radioCable = new System.Windows.Forms.RadioButton();
            this._fa0_ = new System.Windows.Forms.DataGridView();
            this.ColumnPosition = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFrom = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColumnTo = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColumnDisplay = new GalriVia._c156_._c157_();
            this.ColumnFind = new System.Windows.Forms.DataGridViewButtonColumn();
            this.radioWiring = new System.Windows.Forms.RadioButton();
            this.buttonCableProperties = new System.Windows.Forms.Button();
            this.checkBoxDisplayId = new System.Windows.Forms.CheckBox();
            this.buttonCreateCable = new System.Windows.Forms.Button();
            this.comboBoxCable = new System.Windows.Forms.ComboBox();
            this.comboBoxLayer = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxConnection = new System.Windows.Forms.TextBox();
            this.buttonRenumber = new System.Windows.Forms.Button();
            this.numericStart = new System.Windows.Forms.NumericUpDown();
            this.checkedListAttributes = new System.Windows.Forms.CheckedListBox();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.toolStrip4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._fa0_)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericStart)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // _f29_
            // 
            this._f29_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._f29_.Location = new System.Drawing.Point(461, 409);
            this._f29_.Name = "_f29_";
            this._f29_.Size = new System.Drawing.Size(75, 23);
            this._f29_.TabIndex = 15;
            this._f29_.Text = "~ButtonHelp";
            this._f29_.UseVisualStyleBackColor = true;
            this._f29_.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // ButtonApply
            // 
            this.ButtonApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonApply.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonApply.Location = new System.Drawing.Point(365, 409);
            this.ButtonApply.Name = "ButtonApply";
            this.ButtonApply.Size = new System.Drawing.Size(90, 23);
            this.ButtonApply.TabIndex = 14;
            this.ButtonApply.Text = "~ButtonApply";
            this.ButtonApply.UseVisualStyleBackColor = true;
            this.ButtonApply.Click += new System.EventHandler(this.ApplyChanges);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(284, 409);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.TabIndex = 13;
            this.ButtonCancel.Text = "~ButtonCancel";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            this.ButtonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonOK.Location = new System.Drawing.Point(203, 409);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(75, 23);
            this.ButtonOK.TabIndex = 0;
            this.ButtonOK.Text = "~ButtonOK";
            this.ButtonOK.UseVisualStyleBackColor = true;
            this.ButtonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // toolStrip4
            // 
            this.toolStrip4.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip4.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton10,
            this.toolStripButton11,
            this.toolStripButton12,
            this.toolStripSeparator9,
            this.toolStripButton13,
            this.toolStripSeparator10,
            this.toolStripButtonWiresRowsUp,
            this.toolStripButtonWiresRowsDown,
            this.toolStripSeparator11});
            this.toolStrip4.Location = new System.Drawing.Point(304, 75);
            this.toolStrip4.Name = "toolStrip4";
            this.toolStrip4.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip4.Size = new System.Drawing.Size(159, 25);
            this.toolStrip4.TabIndex = 9;
            this.toolStrip4.Text = "toolStrip4";
            // 
            // toolStripButton10
            // 
            this.toolStripButton10.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton10.Enabled = false;
            this.toolStripButton10.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton10.Image")));
            this.toolStripButton10.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton10.Name = "toolStripButton10";
            this.toolStripButton10.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton10.Text = "~MenuItemCut";
            // 
            // toolStripButton11
            // 
            this.toolStripButton11.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton11.Enabled = false;
            this.toolStripButton11.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton11.Image")));
            this.toolStripButton11.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton11.Name = "toolStripButton11";
            this.toolStripButton11.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton11.Text = "~MenuItemCopy";
            // 
            // toolStripButton12
            // 
            this.toolStripButton12.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton12.Enabled = false;
            this.toolStripButton12.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton12.Image")));
            this.toolStripButton12.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton12.Name = "toolStripButton12";
            this.toolStripButton12.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton12.Text = "~MenuItemPaste";
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton13
            // 
            this.toolStripButton13.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton13.Enabled = false;
            this.toolStripButton13.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton13.Image")));
            this.toolStripButton13.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton13.Name = "toolStripButton13";
            this.toolStripButton13.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton13.Text = "~MenuItemDelete";
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonWiresRowsUp
            // 
            this.toolStripButtonWiresRowsUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonWiresRowsUp.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonWiresRowsUp.Image")));
            this.toolStripButtonWiresRowsUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonWiresRowsUp.Name = "toolStripButtonWiresRowsUp";
            this.toolStripButtonWiresRowsUp.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonWiresRowsUp.Text = "~ButtonUp";
            this.toolStripButtonWiresRowsUp.Click += new System.EventHandler(this.buttonWiresUp_Click);
            // 
            // toolStripButtonWiresRowsDown
            // 
            this.toolStripButtonWiresRowsDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonWiresRowsDown.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonWiresRowsDown.Image")));
            this.toolStripButtonWiresRowsDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonWiresRowsDown.Name = "toolStripButtonWiresRowsDown";
            this.toolStripButtonWiresRowsDown.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonWiresRowsDown.Text = "~ButtonDown";
            this.toolStripButtonWiresRowsDown.Click += new System.EventHandler(this.buttonWiresDown_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "_f9d_";
            this.toolStripSeparator11.Size = new System.Drawing.Size(6, 25);
            // 
            // buttonReverse
            // 
            this.buttonReverse.Location = new System.Drawing.Point(6, 6);
            this.buttonReverse.Name = "_f9e_";
            this.buttonReverse.Size = new System.Drawing.Size(188, 23);
            this.buttonReverse.TabIndex = 10;
            this.buttonReverse.Text = "~ButtonReverseCableDirection";
            this.buttonReverse.UseVisualStyleBackColor = true;
            this.buttonReverse.Click += new System.EventHandler(this.buttonReverse_Click);
            // 
            // radioCable
            // 
            this.radioCable.AutoSize = true;
            this.radioCable.Location = new System.Drawing.Point(12, 48);
            this.radioCable.Name = "_f9f_";
            this.radioCable.Size = new System.Drawing.Size(152, 17);
            this.radioCable.TabIndex = 2;
            this.radioCable.TabStop = true;
            this.radioCable.Text = "~OptionConnectionIsCable";
            this.radioCable.UseVisualStyleBackColor = true;
            this.radioCable.CheckedChanged += new System.EventHandler(this.radioCable_CheckedChanged);
            // 
            // _fa0_
            // 
            this._fa0_.AllowUserToAddRows = false;
            this._fa0_.AllowUserToDeleteRows = false;
            this._fa0_.AllowUserToResizeRows = false;
            this._fa0_.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._fa0_.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this._fa0_.BackgroundColor = System.Drawing.SystemColors.Control;
            this._fa0_.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._fa0_.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._fa0_.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnPosition,
            this.ColumnId,
            this.ColumnFrom,
            this.ColumnTo,
            this.ColumnDisplay,
            this.ColumnFind});
            this._fa0_.Location = new System.Drawing.Point(0, 35);
            this._fa0_.Name = "_fa0_";
            this._fa0_.RowHeadersVisible = false;
            this._fa0_.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._fa0_.Size = new System.Drawing.Size(516, 224);
            this._fa0_.TabIndex = 11;
            this._fa0_.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_CellClick);
            this._fa0_.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.grid_DataError);
            this._fa0_.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.grid_SortCompare);
            // 
            // ColumnPosition
            // 
            positionCellStyle.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ColumnPosition.DefaultCellStyle = positionCellStyle;
            this.ColumnPosition.HeaderText = "~ColumnHeaderPosition";
            this.ColumnPosition.Name = "_fa8_";
            this.ColumnPosition.ReadOnly = true;
            this.ColumnPosition.Width = 146;
            // 
            // ColumnId
            // 
            this.ColumnId.HeaderText = "~ObjectID";
            this.ColumnId.Name = "_fa9_";
            this.ColumnId.Width = 81;
            // 
            // ColumnFrom
            // 
            this.ColumnFrom.HeaderText = "~ColumnHeaderCableFrom";
            this.ColumnFrom.MinimumWidth = 70;
            this.ColumnFrom.Name = "_faa_";
            this.ColumnFrom.Width = 140;
            // 
            // ColumnTo
            // 
            this.ColumnTo.HeaderText = "~ColumnHeaderCableTo";
            this.ColumnTo.MinimumWidth = 70;
            this.ColumnTo.Name = "_fab_";
            this.ColumnTo.Width = 130;
            // 
            // ColumnDisplay
            // 
            this.ColumnDisplay.HeaderText = "~DoDisplay";
            this.ColumnDisplay.Name = "ColumnDisplay";
            this.ColumnDisplay.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnDisplay.Width = 68;
            // 
            // ColumnFind
            // 
            findCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            findCellStyle.BackColor = System.Drawing.SystemColors.Control;
            this.ColumnFind.DefaultCellStyle = findCellStyle;
            this.ColumnFind.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ColumnFind.HeaderText = "~ColumnHeaderFindTarget";
            this.ColumnFind.Name = "_fac_";
            this.ColumnFind.ReadOnly = true;
            this.ColumnFind.Text = "~ButtonFindTarget";
            this.ColumnFind.Width = 141;
            // 
            // radioWiring
            // 
            this.radioWiring.AutoSize = true;
            this.radioWiring.Location = new System.Drawing.Point(12, 75);
            this.radioWiring.Name = "_fa1_";
            this.radioWiring.Size = new System.Drawing.Size(155, 17);
            this.radioWiring.TabIndex = 6;
            this.radioWiring.TabStop = true;
            this.radioWiring.Text = "~OptionConnectionIsWiring";
            this.radioWiring.UseVisualStyleBackColor = true;
            // 
            // buttonCableProperties
            // 
            this.buttonCableProperties.Location = new System.Drawing.Point(304, 45);
            this.buttonCableProperties.Name = "_fa2_";
            this.buttonCableProperties.Size = new System.Drawing.Size(113, 23);
            this.buttonCableProperties.TabIndex = 4;
            this.buttonCableProperties.Text = "~ButtonProperties";
            this.buttonCableProperties.UseVisualStyleBackColor = true;
            this.buttonCableProperties.Click += new System.EventHandler(this.buttonCableProperties_Click);
            // 
            // checkBoxDisplayId
            // 
            this.checkBoxDisplayId.AutoSize = true;
            this.checkBoxDisplayId.Location = new System.Drawing.Point(178, 103);
            this.checkBoxDisplayId.Name = "_fa3_";
            this.checkBoxDisplayId.Size = new System.Drawing.Size(140, 17);
            this.checkBoxDisplayId.TabIndex = 8;
            this.checkBoxDisplayId.Text = "~OptionDisplayObjectID";
            this.checkBoxDisplayId.UseVisualStyleBackColor = true;
            // 
            // buttonCreateCable
            // 
            this.buttonCreateCable.Location = new System.Drawing.Point(423, 45);
            this.buttonCreateCable.Name = "_fa4_";
            this.buttonCreateCable.Size = new System.Drawing.Size(113, 23);
            this.buttonCreateCable.TabIndex = 5;
            this.buttonCreateCable.Text = "~ButtonCreateNewCable";
            this.buttonCreateCable.UseVisualStyleBackColor = true;
            this.buttonCreateCable.Click += new System.EventHandler(this.buttonCreateCable_Click);
            // 
            // comboBoxCable
            // 
            this.comboBoxCable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCable.FormattingEnabled = true;
            this.comboBoxCable.Location = new System.Drawing.Point(178, 47);
            this.comboBoxCable.Name = "_fa5_";
            this.comboBoxCable.Size = new System.Drawing.Size(120, 21);
            this.comboBoxCable.TabIndex = 3;
            this.comboBoxCable.SelectedIndexChanged += new System.EventHandler(this.comboCable_SelectedIndexChanged);
            // 
            // comboBoxLayer
            // 
            this.comboBoxLayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLayer.FormattingEnabled = true;
            this.comboBoxLayer.Location = new System.Drawing.Point(100, 12);
            this.comboBoxLayer.Name = "_fa6_";
            this.comboBoxLayer.Size = new System.Drawing.Size(249, 21);
            this.comboBoxLayer.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(66, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "~LabelLayer";
            // 
            // textBoxConnection
            // 
            this.textBoxConnection.Location = new System.Drawing.Point(178, 74);
            this.textBoxConnection.Name = "DescriptionTextBox";
            this.textBoxConnection.Size = new System.Drawing.Size(120, 20);
            this.textBoxConnection.TabIndex = 7;
            // 
            // buttonRenumber
            // 
            this.buttonRenumber.Location = new System.Drawing.Point(249, 6);
            this.buttonRenumber.Name = "_fad_";
            this.buttonRenumber.Size = new System.Drawing.Size(188, 23);
            this.buttonRenumber.TabIndex = 16;
            this.buttonRenumber.Text = "~ButtonRenumberWiresFrom";
            this.buttonRenumber.UseVisualStyleBackColor = true;
            this.buttonRenumber.Click += new System.EventHandler(this.buttonRenumber_Click);
            // 
            // numericStart
            // 
            this.numericStart.Location = new System.Drawing.Point(443, 9);
            this.numericStart.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericStart.Name = "_fae_";
            this.numericStart.Size = new System.Drawing.Size(67, 20);
            this.numericStart.TabIndex = 17;
            this.numericStart.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // checkedListAttributes
            // 
            this.checkedListAttributes.CheckOnClick = true;
            this.checkedListAttributes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkedListAttributes.FormattingEnabled = true;
            this.checkedListAttributes.IntegralHeight = false;
            this.checkedListAttributes.Location = new System.Drawing.Point(0, 0);
            this.checkedListAttributes.Name = "_faf_";
            this.checkedListAttributes.Size = new System.Drawing.Size(516, 256);
            this.checkedListAttributes.TabIndex = 18;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPage1);
            this.tabControl.Controls.Add(this.tabPage2);
            this.tabControl.Location = new System.Drawing.Point(12, 121);
            this.tabControl.Name = "_fb0_";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(524, 282);
            this.tabControl.TabIndex = 19;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this._fa0_);
            this.tabPage1.Controls.Add(this.numericStart);
            this.tabPage1.Controls.Add(this.buttonReverse);
            this.tabPage1.Controls.Add(this.buttonRenumber);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(516, 256);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "~ElectricWires";
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.checkedListAttributes);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(516, 256);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "~TabDisplayAttributes";
            // 
            // CablePropertiesDialog
            // 
            this.AcceptButton = this.ButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(548, 444);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.checkBoxDisplayId);
            this.Controls.Add(this.textBoxConnection);
            this.Controls.Add(this.buttonCreateCable);
            this.Controls.Add(this.buttonCableProperties);
            this.Controls.Add(this.comboBoxLayer);
            this.Controls.Add(this.comboBoxCable);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.radioWiring);
            this.Controls.Add(this.toolStrip4);
            this.Controls.Add(this.radioCable);
            this.Controls.Add(this._f29_);
            this.Controls.Add(this.ButtonApply);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CablePropertiesDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "~ElectricCableSymbol";
            this.Activated += new System.EventHandler(this.Form_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_FormClosed);
            this.Load += new System.EventHandler(this.Form_Load);
            this.toolStrip4.ResumeLayout(false);
            this.toolStrip4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._fa0_)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericStart)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Shared number format that always uses the en-US separators, whatever the user's locale
        /// is.
        /// </summary>
        public static NumberFormatInfo _f3a_ = new CultureInfo("en-US", false).NumberFormat;

        /// <summary>
        /// The circuit that holds the edited component, set once in the constructor. Every handler
        /// locks and reads it.
        /// </summary>
        private FTCircuit circ = null;
        /// <summary>
        /// The main window, used to find the owning project, look up cables and redraw views, and
        /// holding the OpenDialogs registration.
        /// </summary>
        private ApplicationWindow parentWindow = null;

        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.Button _f29_;
        public Button ButtonApply;
        public Button ButtonCancel;
        public Button ButtonOK;
        private ToolStrip toolStrip4;
        private ToolStripButton toolStripButton10;
        private ToolStripButton toolStripButton11;
        private ToolStripButton toolStripButton12;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripButton toolStripButton13;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripButton toolStripButtonWiresRowsUp;
        private ToolStripButton toolStripButtonWiresRowsDown;
        private ToolStripSeparator toolStripSeparator11;
        private Button buttonReverse;
        private RadioButton radioCable;
        /// <summary>
        /// The wire grid, filled by PopulateWires and read back row by row by ApplyChanges.
        /// </summary>
        public DataGridView _fa0_;
        private RadioButton radioWiring;
        private Button buttonCableProperties;
        private CheckBox checkBoxDisplayId;
        private Button buttonCreateCable;
        private ComboBox comboBoxCable;
        private ComboBox comboBoxLayer;
        private Label label3;
        private TextBox textBoxConnection;
        private DataGridViewTextBoxColumn ColumnPosition;
        private DataGridViewTextBoxColumn ColumnId;
        private DataGridViewComboBoxColumn ColumnFrom;
        private DataGridViewComboBoxColumn ColumnTo;
        private GalriVia._c156_._c157_ ColumnDisplay;
        private DataGridViewButtonColumn ColumnFind;
        private Button buttonRenumber;
        private NumericUpDown numericStart;
        private System.Windows.Forms.CheckedListBox checkedListAttributes;
        private TabControl tabControl;
        private TabPage tabPage1;
        private TabPage tabPage2;

        /// <summary>describe a value and associated object for use when generating the combo box for preconfigured cables and from/to connector fields</summary>
        public class _c6_
        {
            /// <summary>the id of the associated object</summary>
            public long id;

            /// <summary>the name to show when selected</summary>
            public string designation;

            /// <summary>create a new value with id and designation</summary>
            public _c6_(long Id, string Designation)
            {
                // PopulateWires uses id -1 for the blank " " choice, and ApplyChanges treats any
                // id of 0 or less as clearing the connection.
                id = Id;
                designation = Designation;
            }

            /// <summary>return the designation</summary>
            public override string ToString()
            {
                // The combo cells display this text, and ApplyChanges compares it with the
                // selected cell value to find the id, so two items with the same label cannot be
                // told apart.
                return designation;
            }
        }

        /// <summary>stores info about a display attribute for a component</summary>
        public class _c7_
        {
            /// <summary>the name of the attribute</summary>
            public string _f6d_;

            /// <summary>the object id of the attribute</summary>
            public long _f6e_;

            /// <summary>the text label</summary>
            public string text;

            /// <summary>
            /// The shown text is _f2a15_, or the attribute name when _f2a15_ is null or empty. When
            /// the attribute has a value, a translated suffix is appended: name "LEN" with value
            /// "12" and no _f2a15_ gives "LEN (&lt;label&gt; = 12)".
            /// </summary>
            public _c7_(FTComponent.ComponentAttribute attrib)
            {
                this._f6d_ = attrib.name;
                this._f6e_ = attrib.ID;
                string text = attrib._f2a15_;
                if (string.IsNullOrEmpty(text)) text = attrib.name;
                this.text = text;
                if (!string.IsNullOrEmpty(attrib.value))
                {
                    this.text += " (" + SharedResources.TransProg("~LabelCurrentAttributeValue") + " = " + attrib.value + ")";
                }
            }
            /// <summary>
            /// The checked list shows this text, while ApplyChanges uses _f6d_ and _f6e_.
            /// </summary>
            public override string ToString()
            {
                return this.text;
            }
        }
    }
}
