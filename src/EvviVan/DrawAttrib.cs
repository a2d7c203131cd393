/*
 * Fills the dialog's terminal grid and cable grid from component data, draws a live preview of the
 * component being edited, fills the layer list and links two symbol pickers, as part of
 * ComponentPropertiesDialog. Lookups try the shared circ field first and fall back to prj, and the
 * edited component is found by its _f5a_ ID; _f83b_ and PopulateLayerList close the dialog when
 * that ID is no longer in circ. DrawPreview clones the component, copies the current control
 * values onto the clone, and renders it into PreviewBox, calling MarkConnector and _f92d_ along
 * the way. Exceptions are swallowed per row or per setting, so one bad value leaves only that part
 * at its old state while the rest still runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GalriVia;
using SymCtrl;

namespace EvviVan
{
    public partial class ComponentPropertiesDialog : Form
    {
        /// <summary>
        /// Parsing uses en-US digits with user overrides off, so '.' is the decimal separator; the
        /// callers first turn ',' into '.', so "12,5" and "12.5" both give 12.5. Text with both
        /// marks, such as "1,234.5", becomes "1.234.5", fails to parse and leaves the old value in
        /// place.
        /// </summary>
        public static System.Globalization.NumberFormatInfo NumFormat = new System.Globalization.CultureInfo("en-US", false).NumberFormat;

        // A connector id with the text shown for it; the connector columns keep a list of these
        // in the cell's Tag, in the order of the cell's items.
        struct pair_long_string
        {
            /// <summary>
            /// -1 marks the blank " " item that lets a combo be set to no connector; every other
            /// entry holds the ID of a connector that was found.
            /// </summary>
            public long ID;
            public string name;
            public pair_long_string(long id, string text) { ID = id; name = text; }
        }

        /// <summary>
        /// Rebuilds the _fa83_ grid with one row per entry of TSD.terminals: row number, terminal
        /// name, level choice, input and output connector choices, and a find button. Each
        /// terminal's component is looked up in circ and then in prj. Rows whose component is a
        /// terminal get the owner ID (term._f7c_) as their row Tag, and that Tag is what keeps the
        /// selection across rebuilds. Afterwards _fa84_.Minimum is set and the scroll position is
        /// put back to _f80b_.
        /// </summary>
        void _f834_(FTComponent._c13b_ TSD)
        {
            _fa83_.SuspendLayout();
            // Selection is saved by row Tag, not by index, so a row stays selected even when
            // terminals before it are added or removed.
            List<long> sel_item_tags = new List<long>();
            if (_fa83_.SelectedRows != null && _fa83_.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow sel_row in _fa83_.SelectedRows)
                    if (sel_row.Tag is long) sel_item_tags.Add((long)sel_row.Tag);
            }

            // Rows are cleared before the null check, so a null TSD or a null terminal array
            // leaves an empty grid.
            _fa83_.Rows.Clear();
            if (TSD == null || TSD.terminals == null) return;

            FTCircuit._f743_(circ, prj, mainWindow._f808_);

            // One style object is shared by every greyed cell of this rebuild.
            DataGridViewCellStyle style_disabled = new DataGridViewCellStyle();
            style_disabled.BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.ControlLight);

            int label_counter = 0;
            // Assigned on each row that gets a find button, so after the loop it holds the number
            // of the last such row, or 0 when there is none. With five terminals where rows 2 and
            // 4 resolve to terminal components, it ends as 4.
            int first_disabled_row_label = 0;
            // Rows are collected here and added together at the end with one AddRange, while
            // layout is suspended.
            List<DataGridViewRow> new_row_coll = new List<DataGridViewRow>(TSD.terminals.Length);
            foreach (FTComponent._c13b_._c13c_ term in TSD.terminals)
            {
                // A failure inside one terminal loses only that terminal. The counter has already
                // been raised, so if terminal 3 throws before its row is stored, the grid shows
                // rows 1, 2, 4.
                try
                {
                    label_counter++;

                    // row no.
                    DataGridViewTextBoxCell DGVTextBoxLabel = new DataGridViewTextBoxCell();
                    DGVTextBoxLabel.Value = label_counter.ToString();
                    DGVTextBoxLabel.Tag = label_counter;

                    // terminal name
                    DataGridViewTextBoxCell DGVTextBoxName = new DataGridViewTextBoxCell();
                    FTComponent term_comp = null;
                    FTCircuit owner_circ = circ;
                    // The local circuit is tried first. Only when it misses does the project
                    // lookup run, and that lookup also sets owner_circ to the circuit holding the
                    // component; the connector lookups below search that circuit first.
                    term_comp = circ._f3e2_(term._f7c_);
                    if (term_comp == null && prj != null) term_comp = prj._f3e2_(term._f7c_, out owner_circ);
                    // Name order is the terminal's own designation, then the entry's _f2a86_ text;
                    // otherwise the cell stays empty.
                    if (term_comp != null && term_comp.Terminal != null && term_comp.Terminal.designation != null)
                        DGVTextBoxName.Value = term_comp.Terminal.designation;
                    else if (term._f2a86_ != null)
                        DGVTextBoxName.Value = term._f2a86_;

                    // level
                    DataGridViewComboBoxCell DGVComboBoxLevel = new DataGridViewComboBoxCell();
                    // Levels 1 to 4 are offered only when terminal data is present, and the
                    // current level is shown as its string, such as "2".
                    if (term_comp != null && term_comp.Terminal != null)
                    {
                        DGVComboBoxLevel.Items.Add("1");
                        DGVComboBoxLevel.Items.Add("2");
                        DGVComboBoxLevel.Items.Add("3");
                        DGVComboBoxLevel.Items.Add("4");
                        DGVComboBoxLevel.Value = term_comp.Terminal.level.ToString();
                    }

                    // input connector
                    DataGridViewComboBoxCell DGVComboBoxInConn = new DataGridViewComboBoxCell();
                    List<pair_long_string> pairs_IDname_in = new List<pair_long_string>();
                    if (term_comp != null && term_comp.Terminal != null && term_comp.Terminal._f263a_ != null)
                    {
                        // A blank first item is added only when there are at least two candidate
                        // IDs, so a terminal with a single input connector just shows that
                        // connector.
                        if (term_comp.Terminal._f263a_.Length > 1) // add empty first item
                        {
                            string itemname = " ";
                            DGVComboBoxInConn.Items.Add(itemname);
                            pairs_IDname_in.Add(new pair_long_string(-1, itemname));
                        }
                        foreach (long inconnID in term_comp.Terminal._f263a_)
                        {
                            // Each connector is looked up in the owner circuit and then in the
                            // project. IDs found in neither are left out of both the items and the
                            // pair list, so the two stay in step.
                            FTConnector inw = owner_circ._f3f8_(inconnID);
                            if (inw == null && prj != null) inw = prj._f3f8_(inconnID);
                            if (inw != null)
                            {
                                FTComponent inconn_comp = inw.component;
                                // For a component with the _f2a3f_ flag the name comes from the
                                // component that GetTopGroupParent returns; with the _f26ca_ flag the name
                                // is the _f2f90_ attribute instead. A null name becomes an empty
                                // string so that the item and its pair match.
                                if (inw.component._f2a3f_) inconn_comp = inw.component.GetTopGroupParent();
                                // A connector with a designation reads as component and connector,
                                // for example "X1 : 3"; without one, only the component
                                // designation is shown.
                                string its_name = inw.designation == null ? inconn_comp.designation : inconn_comp.designation + " : " + inw.designation;
                                if (inw.component._f26ca_) its_name = inw.component.GetAttributeValue(FTConst._f2f90_);
                                if (its_name == null) its_name = "";
                                DGVComboBoxInConn.Items.Add(its_name);
                                pairs_IDname_in.Add(new pair_long_string(inw.ID, its_name));

                                // The item whose ID equals _f2636_ becomes the shown value; when
                                // none matches, the cell shows nothing.
                                if (inconnID == term_comp.Terminal._f2636_) DGVComboBoxInConn.Value = its_name;
                            }
                        }

                        // Item i of the combo and entry i of this list describe the same
                        // connector, so the ID behind a picked name is read from the Tag at the
                        // same index.
                        DGVComboBoxInConn.Tag = pairs_IDname_in;
                        // With fewer than two entries there is nothing to choose, so no drop-down
                        // arrow is drawn.
                        if (pairs_IDname_in.Count < 2) DGVComboBoxInConn.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                    }
                    else
                    {
                        DGVComboBoxInConn.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                    }

                    // output connector
                    DataGridViewComboBoxCell DGVComboBoxOutConn = new DataGridViewComboBoxCell();
                    List<pair_long_string> pairs_IDname_out = new List<pair_long_string>();
                    // The output side is built the same way from _f2634_, with _f2630_ as the
                    // current choice.
                    if (term_comp != null && term_comp.Terminal != null && term_comp.Terminal._f2634_ != null)
                    {
                        if (term_comp.Terminal._f2634_.Length > 1) // add empty first item
                        {
                            string itemname = " ";
                            DGVComboBoxOutConn.Items.Add(itemname);
                            pairs_IDname_out.Add(new pair_long_string(-1, itemname));
                        }
                        foreach (long outconnID in term_comp.Terminal._f2634_)
                        {
                            FTConnector outw = owner_circ._f3f8_(outconnID);
                            if (outw == null && prj != null) outw = prj._f3f8_(outconnID);
                            if (outw != null)
                            {
                                FTComponent outconn_comp = outw.component;
                                if (outw.component._f2a3f_) outconn_comp = outw.component.GetTopGroupParent();
                                string its_name = outw.designation == null ? outconn_comp.designation : outconn_comp.designation + " : " + outw.designation;
                                if (outw.component._f26ca_) its_name = outw.component.GetAttributeValue(FTConst._f2f90_);
                                if (its_name == null) its_name = "";
                                DGVComboBoxOutConn.Items.Add(its_name);
                                pairs_IDname_out.Add(new pair_long_string(outw.ID, its_name));

                                if (outconnID == term_comp.Terminal._f2630_)
                                    DGVComboBoxOutConn.Value = its_name;
                            }
                        }

                        DGVComboBoxOutConn.Tag = pairs_IDname_out;
                        if (pairs_IDname_out.Count < 2)
                            DGVComboBoxOutConn.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                    }
                    else
                    {
                        DGVComboBoxOutConn.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                    }

                    // "find sheet" button cell
                    DataGridViewRow currow = new DataGridViewRow();
                    DataGridViewButtonCell DGVButtonFind = new DataGridViewButtonCell();
                    // The find button appears only when the component is of the Terminal object
                    // type and has terminal data. Its Tag is that component's ID, while the row
                    // Tag is the owner ID from the terminal entry.
                    if (term_comp != null && term_comp.objectType == FTObject.ObjectType.Terminal && term_comp.Terminal != null)
                    {
                        // has FTComponent
                        DGVButtonFind.Value = SharedResources.TransProg("~ButtonFind");
                        DGVButtonFind.Tag = term_comp.ID;      // Terminal FTComponent
                        currow.Tag = term._f7c_; // owner FTComponent
                        first_disabled_row_label = label_counter;
                    }

                    // Cell order has to match the grid's column order: number, name, level, input,
                    // output, button.
                    currow.Cells.AddRange(new DataGridViewCell[]{
                        DGVTextBoxLabel,
                        DGVTextBoxName,
                        DGVComboBoxLevel,
                        DGVComboBoxInConn,                      
                        DGVComboBoxOutConn,
                        DGVButtonFind,                        
                    });

                    new_row_coll.Add(currow);

                    // Combos without a pair list or with fewer than two items become read-only and
                    // grey. Two IDs of which only one is found still give two items (blank and
                    // name), so that cell stays editable.
                    if (DGVComboBoxInConn.Tag == null || DGVComboBoxInConn.Items.Count < 2)
                    {
                        DGVComboBoxInConn.ReadOnly = true;
                        DGVComboBoxInConn.Style = style_disabled;
                    }
                    if (DGVComboBoxOutConn.Tag == null || DGVComboBoxOutConn.Items.Count < 2)
                    {
                        DGVComboBoxOutConn.ReadOnly = true;
                        DGVComboBoxOutConn.Style = style_disabled;
                    }
                    // A button without a component ID is drawn flat and grey and can't be used.
                    if (DGVButtonFind.Tag == null)
                    {
                        DGVButtonFind.ReadOnly = true;
                        DGVButtonFind.FlatStyle = FlatStyle.Flat;
                        DGVButtonFind.Style = style_disabled;
                    }
                }
                catch { }
            }

            _fa83_.Rows.AddRange(new_row_coll.ToArray());
            // Every row is reset here: rows whose Tag was saved become selected, and all others,
            // including rows without a Tag, are deselected.
            foreach(DataGridViewRow currow in _fa83_.Rows)
                if(currow.Tag != null && currow.Tag is long) currow.Selected = sel_item_tags.Contains((long)currow.Tag);
            // The minimum is 0 when no row got a find button.
            _fa84_.Minimum = first_disabled_row_label;
            _fa83_.ResumeLayout();
            try
            {   // needs to be executed after all Rows have been added
                // An index outside the new row range throws and is ignored, leaving the grid at
                // its default scroll position.
                _fa83_.FirstDisplayedScrollingRowIndex = _f80b_;
            }
            catch { }
        }

        /// <summary>
        /// Rebuilds the _fa9c_ grid with one row per cable entry whose ID is 1 or more, showing the
        /// counted wire designations, their count and a find button. It returns the total number of
        /// counted wires over all rows, and 0 when CD or its cable list is null. Selection is kept
        /// by the entry's ID, as in the terminal grid.
        /// </summary>
        int _f838_(FTComponent._c140_ CD)
        {
            int cnt = 0;

            if (CD == null) return 0;
            _fa9c_.SuspendLayout();
            List<long> sel_item_tags = new List<long>();
            if (_fa9c_.SelectedRows != null && _fa9c_.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow sel_row in _fa9c_.SelectedRows)
                    if (sel_row.Tag is long) sel_item_tags.Add((long)sel_row.Tag);
            }

            _fa9c_.Rows.Clear();

            if (CD == null || CD.cables == null) return 0;

            FTCircuit._f743_(circ, prj, mainWindow._f808_);

            DataGridViewCellStyle style_disabled = new DataGridViewCellStyle();
            style_disabled.BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.ControlLight);

            int label_counter = 0;
            foreach (FTComponent._c140_._c141_ cb in CD.cables)
            {
                // Skipped entries don't raise the counter, so row numbers stay without gaps.
                if (cb._f7c_ < 1) continue;
                try
                {
                    label_counter++;

                    // row no.
                    DataGridViewTextBoxCell DGVTextBoxLabel = new DataGridViewTextBoxCell();
                    DGVTextBoxLabel.Value = label_counter.ToString();
                    DGVTextBoxLabel.Tag = label_counter;

                    // wire designations
                    DataGridViewTextBoxCell DGVTextBoxName = new DataGridViewTextBoxCell();
                    FTComponent cable_comp = null;
                    FTCircuit owner_circ = circ;
                    cable_comp = circ._f3e2_(cb._f7c_);
                    if (cable_comp == null && prj != null) cable_comp = prj._f3e2_(cb._f7c_, out owner_circ);
                    int wire_nos = 0;
                    if (cable_comp != null && cable_comp.Cable != null && cable_comp.Cable.wires != null)
                    {
                        string wire_nos_desig = "";
                        // Only wires with _f1045_ above 0 count. For three wires with values 1, 0
                        // and 2 and designations "a", "b" and "c", the cell reads "a c ", the
                        // count cell shows 2, and cnt grows by 2.
                        foreach (FTComponent.CableData.CableWire w in cable_comp.Cable.wires)
                            if (w._f1045_ > 0)
                            {
                                wire_nos_desig += w._f2a8e_ + " ";
                                // cnt runs over all cables and becomes the return value, while
                                // wire_nos restarts for each cable.
                                cnt++;
                                wire_nos++;
                            }
                        DGVTextBoxName.Value = wire_nos_desig;
                    }

                    // wire counter
                    DataGridViewTextBoxCell DGVTextBoxOtherEnd = new DataGridViewTextBoxCell();
                    if (cable_comp != null && cable_comp.Cable != null && cable_comp.Cable.wires != null)
                        DGVTextBoxOtherEnd.Value = wire_nos.ToString();

                    // "find sheet" button cell
                    DataGridViewRow currow = new DataGridViewRow();
                    DataGridViewButtonCell DGVButtonFind = new DataGridViewButtonCell();
                    // Unlike in the terminal grid, any component that is found gets a find button,
                    // with no object type check.
                    if (cable_comp != null)
                    {
                        DGVButtonFind.Value = SharedResources.TransProg("~ButtonFind");
                        DGVButtonFind.Tag = cable_comp.ID;      // Cable FTComponent
                        currow.Tag = cb._f7c_; // owner FTComponent
                    }

                    currow.Cells.Add(DGVTextBoxLabel);
                    currow.Cells.Add(DGVTextBoxName);
                    currow.Cells.Add(DGVTextBoxOtherEnd);
                    currow.Cells.Add(DGVButtonFind);
                    // Rows are added one at a time here, so the selection can be set right after
                    // each add.
                    _fa9c_.Rows.Add(currow);

                    // The saved IDs come from row Tags, which are cb._f7c_, so the same entry is
                    // matched again after the rebuild.
                    currow.Selected = sel_item_tags.Contains(cb._f7c_);
                    
                    if (DGVTextBoxName.Tag == null)
                    {
                        DGVTextBoxName.ReadOnly = true;
                        DGVTextBoxName.Style = style_disabled;
                    }
                    if (DGVTextBoxOtherEnd.Tag == null)
                    {
                        DGVTextBoxOtherEnd.ReadOnly = true;
                        DGVTextBoxOtherEnd.Style = style_disabled;
                    }
                    if (DGVButtonFind.Tag == null)
                    {
                        DGVButtonFind.ReadOnly = true;
                        DGVButtonFind.FlatStyle = FlatStyle.Flat;
                        DGVButtonFind.Style = style_disabled;
                    }
                }
                catch { }
            }

            _fa9c_.ResumeLayout();

            return cnt;
        }

        /// <summary>
        /// Looks up the edited component by _f5a_ in circ only. If it is gone the dialog closes;
        /// otherwise the preview is redrawn. Errors are ignored, which leaves the old preview
        /// showing.
        /// </summary>
        public void _f83b_()
        {
            FTComponent c;

            try
            {
                c = circ._f3e2_(_f5a_);
                if (c == null)
                {
                    Close();
                    return;
                }
                DrawPreview(c);
            }
            catch { }
        }

        /// <summary>
        /// Builds a clone of c, copies the dialog's pending values onto it in a fixed order (text,
        /// bitmap, position, line or arc geometry, colours and line settings, text anchor,
        /// connector mark, variants) and shows the result in PreviewBox. Each setting is read in
        /// its own try block, so an empty or bad field keeps the clone's value for that setting
        /// only. The graphics object is used only for the final GetBitmap call and is disposed when
        /// the method ends.
        /// </summary>
        void DrawPreview(FTComponent c)
        {
            using (System.Drawing.Graphics g = PreviewBox.CreateGraphics())
            {

                try
                {

                    // All later changes go to this clone; c is read again only by MarkConnector.
                    FTComponent preview_comp = c.Clone(true, true, true);

                    //
                    // update preview with user changes
                    //		- text
                    //  
                    if (preview_comp.GraphProps.text_box != null)
                    {
                        // Style, face and size all come from the font of _f6a6_, and the colour
                        // comes from _f9f9_.
                        System.Drawing.Font fnt = _f6a6_.Font;
                        preview_comp.GraphProps.text_box._fade_ = fnt.Style;
                        preview_comp.GraphProps.text_box.font_name = fnt.Name;
                        preview_comp.GraphProps.text_box.height = fnt.Size;
                        preview_comp.GraphProps.text_box.color = _f9f9_.Color;
                        FTComponent.ComponentGraphics.HorizontalAlign horiz_alig = preview_comp.GraphProps.text_box._f2773_;
                        // The three radio checks run in order and the last checked one wins; with
                        // none checked, the clone keeps its stored alignment. The vertical checks
                        // below work the same way.
                        if (_f9f7_.Checked) horiz_alig = FTComponent.ComponentGraphics.HorizontalAlign.Left;
                        if (_f9f5_.Checked) horiz_alig = FTComponent.ComponentGraphics.HorizontalAlign.Center;
                        if (_f9f6_.Checked) horiz_alig = FTComponent.ComponentGraphics.HorizontalAlign.Right;
                        FTComponent.ComponentGraphics.VerticalAlign vert_alig = preview_comp.GraphProps.text_box._f2774_;
                        if (_f9f1_.Checked) vert_alig = FTComponent.ComponentGraphics.VerticalAlign.Top;
                        if (_f9f3_.Checked) vert_alig = FTComponent.ComponentGraphics.VerticalAlign.Center;
                        if (_f9f2_.Checked) vert_alig = FTComponent.ComponentGraphics.VerticalAlign.Bottom;
                        preview_comp.GraphProps.text_box._f2773_ = horiz_alig;
                        preview_comp.GraphProps.text_box._f2774_ = vert_alig;
                        preview_comp.GraphProps.text_box._f651_ = _f6a7_.Checked;
                        // _f2763_ is set to the inverse of the _fa93_ check box.
                        preview_comp.GraphProps.text_box._f2763_ = !_fa93_.Checked;
                        preview_comp.GraphProps.text_box._f2775_ = _f9fc_.Checked;
                        if (_f9fc_.Checked)
                        {   // fixed text
                            // Tabs become single spaces and each editor line becomes one entry, so
                            // the lines "A\tB" and "C" give the two entries "A B" and "C".
                            preview_comp.GraphProps.text_box._f276a_ = string.Join("\n", richTextBoxEditText.Lines).Replace("\t", " ").Split('\n');
                            try
                            {
                                if (preview_comp.GraphProps.text_box._f276a_ != null && preview_comp.GraphProps.text_box._f276a_.Length > 0)
                                {
                                    // A new array of all zeros is made only when the line count
                                    // has changed; with the same count, the old IDs stay for lines
                                    // that have no entry in AttribLinkIDs.
                                    if (preview_comp.GraphProps.text_box._f276c_ == null || preview_comp.GraphProps.text_box._f276c_.Length != preview_comp.GraphProps.text_box._f276a_.Length)
                                        preview_comp.GraphProps.text_box._f276c_ = new long[preview_comp.GraphProps.text_box._f276a_.Length];
                                    // A line is linked only when its whole text is a key in
                                    // AttribLinkIDs.
                                    for (int i = 0; i < preview_comp.GraphProps.text_box._f276a_.Length; i++)
                                        if (AttribLinkIDs.ContainsKey(preview_comp.GraphProps.text_box._f276a_[i]))
                                            preview_comp.GraphProps.text_box._f276c_[i] = AttribLinkIDs[preview_comp.GraphProps.text_box._f276a_[i]];
                                }
                            }
                            catch { }
                            try
                            {
                                // The language of the selected entry goes onto the text box; if
                                // reading it throws, the language is cleared to null.
                                if (_faaf_.SelectedItem != null && _faaf_.SelectedItem is DkiDatabase.LanguageEntry)
                                {
                                    DkiDatabase.LanguageEntry af = (DkiDatabase.LanguageEntry)_faaf_.SelectedItem;
                                    preview_comp.GraphProps.text_box._f110d_ = af._f1fc4_;
                                }
                            }
                            catch { preview_comp.GraphProps.text_box._f110d_ = null; }
                            FTCircuit._f743_(preview_comp, circ, prj, mainWindow._f808_);
                            // _fa91_ is enabled only when the first line carries a link ID above
                            // 0; a link on a later line alone leaves it disabled.
                            if (preview_comp.GraphProps.text_box._f276c_ != null
                                    && preview_comp.GraphProps.text_box._f276c_.Length > 0
                                    && preview_comp.GraphProps.text_box._f276c_[0] > 0)
                                _fa91_.Enabled = true; else _fa91_.Enabled = false;
                        }
                        else
                        {
                            // The clone is put into a one-item list built with circ._f1dc5_,
                            // because the _f2131_ call below takes a component list.
                            FTCircuit.ComponentList<FTComponent> circeditor_preview_comp = new FTCircuit.ComponentList<FTComponent>(1, circ._f1dc5_);
                            circeditor_preview_comp.Add(preview_comp);
                            preview_comp.GraphProps.text_box.Lines = string.Join("\n", richTextBoxEditText.Lines).Replace("\t", " ").Split('\n');
                            preview_comp.GraphProps.text_box._f2767_ = null;
                            // The language setting and the _f2131_ pass run only when
                            // SharedResources._f24ff_ reports the CustomLanguages option.
                            if (SharedResources._f24ff_(SharedResources._f24f9_.CustomLanguages))
                            {
                                try
                                {
                                    if (_faaf_.SelectedItem != null && _faaf_.SelectedItem is DkiDatabase.LanguageEntry)
                                    {
                                        DkiDatabase.LanguageEntry af = (DkiDatabase.LanguageEntry)_faaf_.SelectedItem;
                                        preview_comp.GraphProps.text_box._f110d_ = af._f1fc4_;
                                    }
                                }
                                catch { preview_comp.GraphProps.text_box._f110d_ = null; }
                                SharedResources.LanguageColumn trans = SharedResources.GetLanguageColumn(circ, prj);
                                FTCircuit._f2131_(circeditor_preview_comp, circ, prj, trans, null);
                            }
                        }
                    }
                    //
                    // update preview with user changes
                    //		- bitmap
                    if (preview_comp.objectType == FTObject.ObjectType.Bitmap)
                    {
                        try
                        {
                            // The file must exist. The first shape of layer 0 takes the path and
                            // the image's pixel size, so a 640 by 480 file gives w 640 and h 480.
                            // The image is opened only to read that size and is disposed right
                            // away; if opening fails, the flag and path set just before stay on
                            // the clone.
                            if (!string.IsNullOrEmpty(_fa70_.Text) && System.IO.File.Exists(_fa70_.Text))
                            {
                                preview_comp.GraphProps.Layers[0].Primitives[0]._f90e_ = true;
                                preview_comp.GraphProps.Layers[0].Primitives[0].image_link = _fa70_.Text;
                                using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(_fa70_.Text))
                                {
                                    preview_comp.GraphProps.Layers[0].Primitives[0].w = bmp.Size.Width;
                                    preview_comp.GraphProps.Layers[0].Primitives[0].h = bmp.Size.Height;
                                }
                            }
                        }
                        catch { }
                    }
                    //
                    //	update preview with user changes
                    //		- location
                    double x;
                    try
                    {
                        if (_f6a0_.Text.Length > 0)
                        {
                            // Empty text keeps the clone's value, "12,5" gives 12.5, and text that
                            // can't be parsed throws and is ignored. The y and rotation fields
                            // below follow the same rules.
                            x = Double.Parse(_f6a0_.Text.Replace(',', '.'), NumFormat);
                            preview_comp.GraphProps._f0_ = x;
                        }
                    }
                    catch { }
                    double y;
                    try
                    {
                        if (_f6a1_.Text.Length > 0)
                        {
                            y = Double.Parse(_f6a1_.Text.Replace(',', '.'), NumFormat);
                            preview_comp.GraphProps._f1_ = y;
                        }
                    }
                    catch { }
                    double r;
                    try
                    {
                        if (_f69c_.Text.Length > 0)
                        {
                            // The rotation is passed on as typed, with no range check, so 450
                            // stays 450.
                            r = Double.Parse(_f69c_.Text.Replace(',', '.'), NumFormat);
                            preview_comp.GraphProps.rotation = r;
                        }
                    }
                    catch { }

                    //
                    //	update preview with user changes
                    //		- line begin/end
                    if (preview_comp.objectType == FTObject.ObjectType._e135_)
                    {   // straight line
                        // For a straight line only the first shape of layer 0 changes: _fa6a_ sets
                        // w and _fa6b_ sets h, each converted by ConvertLength with its own unit
                        // control.
                        FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] sl = preview_comp.GraphProps.Layers[0].Primitives;
                        try
                        {
                            if (_fa6a_.Text.Length > 0)
                            {
                                double w = ConvertLength(_fa6a_.Text, _fa81_);
                                sl[0].w = w;
                            }
                        }
                        catch { }
                        try
                        {
                            if (_fa6b_.Text.Length > 0)
                            {
                                double h = ConvertLength(_fa6b_.Text, _fa80_);
                                sl[0].h = h;
                            }
                        }
                        catch { }
                    }
                    if (preview_comp.objectType == FTObject.ObjectType._e137_)
                    {   // arc line
                        // The angles are parsed as plain numbers, while the two radii go through
                        // ConvertLength like the line lengths.
                        FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] a1 = preview_comp.GraphProps.Layers[0].Primitives;
                        try
                        {
                            if (_f68f_.Text.Length > 0)
                            {
                                double start = Double.Parse(_f68f_.Text.Replace(',', '.'), NumFormat);
                                a1[0].StartAngle = start;
                            }
                        }
                        catch { }
                        try
                        {
                            if (_f68d_.Text.Length > 0)
                            {
                                double end = Double.Parse(_f68d_.Text.Replace(',', '.'), NumFormat);
                                a1[0].end = end;
                            }
                        }
                        catch { }
                        try
                        {
                            if (_fa6a_.Text.Length > 0)
                            {
                                double r1 = ConvertLength(_fa6a_.Text, _fa81_);
                                a1[0].r1 = r1;
                            }
                        }
                        catch { }
                        try
                        {
                            if (_fa6b_.Text.Length > 0)
                            {
                                double r2 = ConvertLength(_fa6b_.Text, _fa80_);
                                a1[0]._f2797_ = r2;
                            }
                        }
                        catch { }
                        // When start or end has been set, according to the IsZero test, the arc
                        // shape is built again from its centre, radii and angles, with the
                        // direction flag inverted, and replaces the layer's shapes.
                        if (!FTCompare.IsZero(a1[0].StartAngle) || !FTCompare.IsZero(a1[0].end))
                        {
                            FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] a2 = new FTComponent.ComponentGraphics.GraphicsLayer.Primitive[1];
                            // The new shape takes its centre from x1 and y1 and copies the radii,
                            // rotation, thickness, colours, style, cap and joint of the old first
                            // shape, so only the angle handling and the direction flag differ.
                            a2[0]._f27b5_(new PointD(a1[0].x1, a1[0].y1), a1[0].r1, a1[0]._f2797_, a1[0].StartAngle, a1[0].end, a1[0].Rotation, a1[0].thickness, a1[0]._f24eb_, a1[0]._f20b0_, a1[0].style, a1[0]._f265c_, a1[0]._f265d_, !a1[0]._f27a6_);
                            preview_comp.GraphProps.Layers[0].SetPrimitives(a2);
                        }
                    }

                    //
                    //	update preview with user changes
                    //		- color, fill color
                    try
                    {
                        // When the colour controls apply to a one-shape layer (_f288d_ equal to
                        // 1), the component colour becomes transparent. The first shape then gets
                        // its line colour from _fa77_ and its fill from _f6b9_, or a transparent
                        // fill when that control is disabled. Otherwise the component colour is
                        // replaced only when _fa77_ is enabled and its colour differs.
                        if (_f6b9_.Visible && preview_comp.GraphProps.Layers[0]._f288d_ == 1)
                        {
                            preview_comp.GraphProps.color = System.Drawing.Color.Transparent;
                            FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] shapes = preview_comp.GraphProps.Layers[0].Primitives;
                            shapes[0].color = _fa77_.color;
                            if (_f6b9_.Enabled) shapes[0]._f20b0_ = _f6b9_.color;
                            else shapes[0]._f20b0_ = System.Drawing.Color.Transparent;
                        }
                        else if (_fa77_.Enabled && !FTCompare.ColorEqual(_fa77_.color, preview_comp.GraphProps.color))
                            preview_comp.GraphProps.color = _fa77_.color;
                    }
                    catch { }
                    //
                    //	update preview with user changes
                    //		- arc direction
                    try
                    {
                        // This runs after the arc rebuild, so the checked state of _f6c0_
                        // overwrites the inverted flag set on the new shape.
                        if (_f6bf_.Visible && preview_comp.GraphProps.Layers[0]._f288d_ == 1)
                            preview_comp.GraphProps.Layers[0].Primitives[0]._f27a6_ = _f6c0_.Checked;
                    }
                    catch { }
                    //
                    //	update preview with user changes
                    //		- hatching style
                    try
                    {
                        // A checked _f6ba_ passes the chosen hatch settings and an unchecked one
                        // passes null; both cases pass 1.0 and the state of _f6c1_.
                        if (_f6be_.Visible && preview_comp.GraphProps.Layers[0]._f288d_ == 1)
                        {
                            if (_f6ba_.Checked) preview_comp.GraphProps.Layers[0]._f2876_(_f6be_.Settings, 1.0, _f6c1_.Checked);
                            else preview_comp.GraphProps.Layers[0]._f2876_(null, 1.0, _f6c1_.Checked);
                        }
                    }
                    catch { }
                    //
                    // update preview with user changes
                    // thickness
                    try
                    {
                        // Thickness, style, cap and joint follow the same pattern: each is copied
                        // only while its control is visible and layer 0 has _f288d_ equal to 1.
                        // Each has its own try, so one failing setting doesn't skip the rest.
                        if (_f68b_.Visible && preview_comp.GraphProps.Layers[0]._f288d_ == 1)
                            preview_comp.GraphProps.Layers[0].Primitives[0].thickness = _f68b_.thickness;
                    }
                    catch { }
                    //
                    // update preview with user changes
                    // style
                    try
                    {
                        if (_f693_.Visible && preview_comp.GraphProps.Layers[0]._f288d_ == 1)
                            preview_comp.GraphProps.Layers[0].Primitives[0].style = _f693_.style;
                    }
                    catch { }
                    //
                    // update preview with user changes
                    // line cap
                    try
                    {
                        if (_f68e_.Visible && preview_comp.GraphProps.Layers[0]._f288d_ == 1)
                            preview_comp.GraphProps.Layers[0].Primitives[0]._f265c_ = _f68e_.cap;
                    }
                    catch { }
                    //
                    // update preview with user changes
                    // line joint
                    try
                    {
                        // The joint value is read from the control's cap property.
                        if (_f694_.Visible && preview_comp.GraphProps.Layers[0]._f288d_ == 1)
                            preview_comp.GraphProps.Layers[0].Primitives[0]._f265d_ = _f694_.cap;
                    }
                    catch { }


                    //
                    // update preview with user changes
                    //		- anchor y
                    PointD gs = preview_comp.GraphProps.origin;
                    // For text, the anchor Y is moved by the alignment before the text rectangle
                    // is measured: with origin Y 10 and height 4, Bottom gives 14, Center gives 12
                    // and Top stays 10. The returned rectangle then sets origin Y, height and
                    // width, while origin X is left as it was.
                    if (preview_comp.GraphProps.text_box != null)
                    {
                        if (preview_comp.GraphProps.text_box._f2774_ == FTComponent.ComponentGraphics.VerticalAlign.Bottom) gs.Y += preview_comp.GraphProps.extent.Height;
                        else if (preview_comp.GraphProps.text_box._f2774_ == FTComponent.ComponentGraphics.VerticalAlign.Center) gs.Y += preview_comp.GraphProps.extent.Height / 2.0;
                        RectangleD rect = preview_comp.GraphProps.text_box._f2781_(gs);
                        preview_comp.GraphProps.origin.Y = rect.Y;
                        preview_comp.GraphProps.extent.Height = rect.Height;
                        preview_comp.GraphProps.extent.Width = rect.Width;
                    }

                    //
                    // update preview with user changes
                    //		- mark selected connectors
                    if (tabControlProperties.TabPages.Contains(_fa85_))
                    {
                        foreach (Control ctrl in _fa8e_.Controls)
                            if (ctrl is LabelCtrl.LabelControl)
                            {
                                LabelCtrl.LabelControl conn_label = (LabelCtrl.LabelControl)ctrl;
                                if (conn_label.Focused) MarkConnector(c, preview_comp, conn_label.curr_con_id);
                            }
                    }

                    // _f92d_ gets the clone after all the other settings are in place.
                    if (TabPageSymbolVariants != null && _f81d_ != null)
                        _f92d_(preview_comp);

                    // final setup of bitmap
                    //

                    if (preview_comp.objectType == FTObject.ObjectType._e133_)
                    {
                        try
                        {
                            System.Drawing.Bitmap bmp = _f6aa_._f1f1d_();
                            if (bmp != null)
                            {
                                int w = PreviewBox.ClientSize.Width;
                                System.Drawing.Size _sz_ = PreviewBox.ClientSize;
                                System.Drawing.Bitmap bmp2 = new System.Drawing.Bitmap(w, _sz_.Height);
                                using (System.Drawing.Graphics bmpg = System.Drawing.Graphics.FromImage(bmp2))
                                {
                                    bmpg.Clear(System.Drawing.Color.White);
                                    bmpg.DrawImage(bmp, (bmp2.Width - bmp.Width) / 2, (bmp2.Height - bmp.Height) / 2);
                                    PreviewBox.Image = bmp2;
                                }
                            }
                        }
                        catch { }
                    }
                    else
                    {
                        // Every other type calls _f208a_ on the clone and then renders it at the
                        // preview box's client size.
                        preview_comp._f208a_();
                        PreviewBox.Image = preview_comp.GetBitmap(g, PreviewBox.ClientSize.Width, PreviewBox.ClientSize.Height, 0.0);
                    }
                }
                catch { }

            }// using
        }

        /// <summary>
        /// Draws a red dot with a black edge at a connector of c onto the preview clone. Nothing
        /// happens unless the connector is found in circ and belongs to c itself.
        /// </summary>
        void MarkConnector(FTComponent c, FTComponent preview_comp, long connID)
        {
            try
            {
                FTConnector conn = circ._f3f8_(connID);
                if (conn != null && conn.component == c)
                {
                    double xsf = preview_comp.GraphProps.extent.Width / PreviewBox.ClientSize.Width;
                    double ysf = preview_comp.GraphProps.extent.Height / PreviewBox.ClientSize.Height;
                    // Dot size grows with the larger of the two drawing-to-pixel ratios, times 4.
                    // An extent of 100 by 50 in a 200 by 200 box gives 0.5 and 0.25, so sf is 2.0
                    // and the second size is 1.0.
                    double sf = Math.Max(ysf, xsf) * 4.0;
                    double x = conn.GraphProps._f2af3_.X;
                    double y = conn.GraphProps._f2af3_.Y;
                    // The connector's layer is matched by reference among c's layers, and the dot
                    // goes onto the clone's layer at the same index. The loop stops at the end of
                    // the shorter layer array or after the first match.
                    for (int lcnt = 0; lcnt < Math.Min(c.GraphProps.Layers.Length, preview_comp.GraphProps.Layers.Length); lcnt++)
                        if (c.GraphProps.Layers[lcnt] == conn.layer)
                        {   // symbol graph layer 
                            FTComponent.ComponentGraphics.GraphicsLayer.Primitive filled_circle = new FTComponent.ComponentGraphics.GraphicsLayer.Primitive();
                            filled_circle._f27b2_(new PointD(x, y), sf, sf / 2.0, 
                                System.Drawing.Color.Black, System.Drawing.Color.Red, GalriVia.LineStyle.STY_STDLINE, true);
                            preview_comp.GraphProps.Layers[lcnt].AddPrimitives(new FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] { filled_circle });
                            break;
                        }
                }
            }
            catch { }
        }

        //
        //
        //
        void PopulateLayerList()
        {
            // Fills _fa6_ with one entry per circuit layer from 1 to 255, written as the number, a
            // space and the layer description, so a layer with no description reads "3 ". It then
            // selects the edited component's layer. As in _f83b_, the dialog closes when the
            // component is gone.
            try
            {
                FTComponent c = circ._f3e2_(_f5a_);
                if (c == null)
                {
                    Close();
                    return;
                }

                _fa6_.SuspendLayout();
                _fa6_.Items.Clear();
                // Layer 0 is not listed, so each item's index is its layer number minus 1.
                for (int lcnt = 1; lcnt < 256; lcnt++)
                {
                    // Missing layers are created in circ itself, so filling the list also fills
                    // the circuit's layer table.
                    if (circ.Layers[lcnt] == null) circ.Layers[lcnt] = new FTCircuit.DrawingLayer();
                    string tmfr = (circ.Layers[lcnt].description != null ? circ.Layers[lcnt].description : "");
                    _fa6_.Items.Add((lcnt).ToString() + " " + tmfr);
                }

                int l = c.GraphProps.layer;
                // A layer outside 0 to 255 falls back to 1. Layer 0 passes the check and gives
                // index -1, which leaves no item selected.
                if (l < 0 || l > 255) l = 1;
                _fa6_.SelectedIndex = l - 1;
                _fa6_.ResumeLayout();
            }
            catch { }
        }

        /// <summary>
        /// Reacts only to a change in _fa4d_. When the first layer of its current symbol has a name
        /// ending in "0", _fa48_ is cleared and disabled; otherwise _fa48_ is enabled and, if it
        /// has no symbol, gets the first item of its _f25_ list. A layer named "Body0" disables it
        /// and "Body1" enables it. _f973_ runs afterwards for whichever symbol combo is passed in.
        /// </summary>
        void _f849_(SymCtrl.SymbolsCombo body)
        {
            if (body == _fa4d_)
            {
                FTComponent body_comp = _fa4d_.CurrentSymbol;
                if (body_comp != null && body_comp.GraphProps.Layers != null && body_comp.GraphProps.Layers.Length > 0)
                {
                    String layer_name = body_comp.GraphProps.Layers[0].name;
                    if (layer_name.EndsWith("0"))
                    {
                        _fa48_.CurrentSymbol = null;
                        _fa48_.Enabled = false;
                    }
                    else
                    {
                        _fa48_.Enabled = true;
                        if (_fa48_.CurrentSymbol == null)
                            _fa48_.CurrentSymbol = (FTComponent)_fa48_._f25_[0];
                    }
                }
            }
            _f973_();
        }
    }
}
