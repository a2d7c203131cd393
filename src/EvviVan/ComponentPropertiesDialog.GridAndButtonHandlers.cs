/*
 * Event handlers for a component properties form. They cover the terminal and cable grids, an
 * attribute grid that shows translations, a text editor box, the choice of where inherited values
 * come from, help routing and preview redraws. Most handlers look up the edited component by _f5a_
 * in circ and close the form if it is gone; then they redraw the preview or call _f997_. The flag
 * _f59_ is set while a nested dialog or a programmatic edit runs, and _f9b0_ and _f9b3_ return at
 * once while it is set, so changes made by code do not retrigger them. Clicks in the terminal and
 * cable grids lock the circuit, reset graphics on every component, highlight the picked one and
 * start _f55_.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace EvviVan
{
    public partial class ComponentPropertiesDialog : Form
    {
        /// <summary>
        /// Makes the row count of grid _fa83_ follow the numeric value in _fa84_. Rows beyond the
        /// value are dropped and missing rows are added with running numbers. The grid's layout is
        /// suspended during the change and resumed after the try block, so the grid redraws once.
        /// </summary>
        private void _f99d_(object sender, EventArgs e)
        {
            _fa83_.SuspendLayout();
            try
            {

                // The +1 matches _f9a0_, which sets the value to Rows.Count - 1. Example: value 5
                // with 4 rows gives 5 - 4 + 1 = 2, so two rows are appended. Value 2 with 6 rows
                // gives -3, so the grid shrinks.
                int new_count = (int)_fa84_.Value - _fa83_.Rows.Count + 1;

                // Shrinking keeps the first Value rows, clears the grid and re-adds them in their
                // old order. Nothing is appended afterwards, because new_count is still negative.
                if (new_count < 0)
                {
                    DataGridViewRow[] rows = new DataGridViewRow[(int)_fa84_.Value];
                    for (int i = 0; i < rows.Length; i++) rows[i] = _fa83_.Rows[i];
                    _fa83_.Rows.Clear();
                    _fa83_.Rows.AddRange(rows);
                }

                // One shared style object greys out every read-only cell created below.
                DataGridViewCellStyle gray = new DataGridViewCellStyle();
                gray.BackColor = Color.FromKnownColor(KnownColor.ControlLight);

                if (new_count > 0)
                {
                    List<DataGridViewRow> new_rows = new List<DataGridViewRow>(new_count);
                    // Numbering continues from the current row count. The post-increment on cell2
                    // gives both text cells the same number. Example: with 4 rows present, the new
                    // rows read 4,4 then 5,5.
                    int i = _fa83_.Rows.Count;
                    for (int n = 0; n < new_count; n++)
                    {
                        DataGridViewRow new_row = new DataGridViewRow();
                        new_rows.Add(new_row);
                        DataGridViewTextBoxCell cell1 = new DataGridViewTextBoxCell();
                        DataGridViewTextBoxCell cell2 = new DataGridViewTextBoxCell();
                        DataGridViewComboBoxCell cell3 = new DataGridViewComboBoxCell();
                        DataGridViewComboBoxCell cell4 = new DataGridViewComboBoxCell();
                        DataGridViewComboBoxCell cell5 = new DataGridViewComboBoxCell();
                        DataGridViewButtonCell cell6 = new DataGridViewButtonCell();
                        // Six cells per row; their order has to match the grid's column layout,
                        // because handlers test Cells[j] by position.
                        new_row.Cells.AddRange(new DataGridViewCell[] { cell1, cell2, cell3, cell4, cell5, cell6 });
                        cell1.Value = i;
                        cell2.Value = i++;
                        // Only the first two text columns stay editable. The three combo cells and
                        // the flat button cell are read-only and grey.
                        cell3.ReadOnly = true;
                        cell3.Style = gray;
                        cell4.ReadOnly = true;
                        cell4.Style = gray;
                        cell5.ReadOnly = true;
                        cell5.Style = gray;
                        cell6.ReadOnly = true;
                        cell6.FlatStyle = FlatStyle.Flat;
                        cell6.Style = gray;
                    }
                    // All new rows are added in one call instead of row by row.
                    _fa83_.Rows.AddRange(new_rows.ToArray());
                }
            }
            catch
            {
            }
            _fa83_.ResumeLayout();
        }

        /// <summary>
        /// Handles a cell click in the terminal grid _fa83_. The row Tag holds a component ID. The
        /// component is looked up in this circuit first, then in the whole project, and only
        /// Terminal components are acted on. A click on the button column also runs _f90_ and
        /// mainWindow._f554_ for the owning circuit.
        /// </summary>
        private void _f99f_(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                int i = e.RowIndex, j = e.ColumnIndex;
                // Header cells report index -1 and are ignored.
                if (i < 0 || j < 0) return;
                DataGridViewRow dgr = _fa83_.Rows[i];
                // The placeholder new row and rows without a Tag are skipped. A Tag that is not a
                // boxed long makes the cast throw, and the catch ends the handler.
                if (dgr.Tag != null && !dgr.IsNewRow)
                {
                    long ID = (long)dgr.Tag;
                    // The local circ starts as the form's circuit and is replaced through the out
                    // parameter when the component is found in another circuit of the project.
                    // Lock, the reset and the changed flag then act on the circuit that owns the
                    // component.
                    GalriVia.FTCircuit circ = this.circ;
                    GalriVia.FTComponent t = this.circ._f3e2_(ID);
                    if (t == null && prj != null) t = prj._f3e2_(ID, out circ);
                    if (t != null && t.objectType == GalriVia.FTObject.ObjectType.Terminal)
                    {
                        circ.Lock();
                        // Every component in that circuit has its graphic state reset by _f2666_
                        // before the views are invalidated, so only the clicked terminal is left
                        // highlighted.
                        foreach (GalriVia.FTComponent m in circ.Components) m.GraphProps._f2666_();
                        mainWindow.InvalidateAllViews(circ, false);
                        if (_fa83_.Rows[i].Cells[j] is DataGridViewButtonCell)
                        {
                            _f90_(sender, e);
                            mainWindow._f554_(circ);
                        }
                        // Hidden components are not highlighted. For visible ones, the circuit,
                        // the component ID and a count of 10 are stored in _f56_, _f990_ and _f57_
                        // before _f55_ is started.
                        if (t.GraphProps.visible)
                        {
                            t.GraphProps._f2663_(GalriVia.FTComponent.ComponentGraphics._f2657_.AnimatedHighlighted);
                            _f56_ = circ;
                            _f990_ = t.ID;
                            _f57_ = 10;
                            _f55_.Start();
                        }
                        circ.SetChangedFlag();
                        circ.Unlock();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Keeps the numeric control one below the grid's row count, the same offset that _f99d_
        /// adds back. Example: 6 rows set the value to 5. It then calls _f998_.
        /// </summary>
        private void _f9a0_(object sender, DataGridViewRowEventArgs e)
        {
            _fa84_.Value = _fa83_.Rows.Count - 1;
            _f998_();
        }

        /// <summary>
        /// Takes the number of selected rows only when no count is pending (_f76_ is 0). The
        /// deletion of a multi-row selection thus starts from the full count and is not reset for
        /// each row.
        /// </summary>
        private void _f9a1_(object sender, DataGridViewRowCancelEventArgs e)
        {
            if (_f76_ == 0) _f76_ = _fa83_.SelectedRows.Count;
        }

        private void _f9a2_(object sender, DataGridViewRowEventArgs e)
        {
            // Counts down once for each deleted row and calls _f998_ only when the count drops
            // below 1. Example: with 3 selected rows, _f76_ goes 3, 2, 1, 0, and _f998_ runs once,
            // after the last deletion.
            if ((_f76_ = _f76_ - 1) < 1) _f998_();
        }

        /// <summary>
        /// Custom sort for the first two columns. Values are turned into strings, with null
        /// becoming the empty string, normalised by FTConvert._f30bb_ and compared with the
        /// culture-aware String.Compare. Other columns, and any pair whose conversion throws, leave
        /// Handled false, so the grid's own comparison is used.
        /// </summary>
        private void _f9a3_(object sender, DataGridViewSortCompareEventArgs e)
        {
            if (e.Column.Index == 0 || e.Column.Index == 1)
            {
                try
                {
                    string s1 = e.CellValue1 == null ? "" : e.CellValue1.ToString();
                    string s2 = e.CellValue2 == null ? "" : e.CellValue2.ToString();
                    s1 = GalriVia.FTConvert._f30bb_(s1);
                    s2 = GalriVia.FTConvert._f30bb_(s2);
                    e.SortResult = String.Compare(s1, s2);
                    e.Handled = true;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Same steps as the terminal handler _f99f_, but for grid _fa9c_, and it acts only on
        /// Cable components. It reads the same row Tag ID and does the same lock, reset, highlight
        /// and unlock sequence.
        /// </summary>
        private void _f9a4_(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                int i = e.RowIndex, j = e.ColumnIndex;
                if (i < 0 || j < 0) return;
                DataGridViewRow dgr = _fa9c_.Rows[i];
                if (dgr.Tag != null && !dgr.IsNewRow)
                {
                    long ID = (long)dgr.Tag;
                    GalriVia.FTCircuit circ = this.circ;
                    GalriVia.FTComponent t = this.circ._f3e2_(ID);
                    if (t == null && prj != null) t = prj._f3e2_(ID, out circ);
                    if (t != null && t.objectType == GalriVia.FTObject.ObjectType.Cable)
                    {
                        circ.Lock();
                        foreach (GalriVia.FTComponent m in circ.Components) m.GraphProps._f2666_();
                        mainWindow.InvalidateAllViews(circ, false);
                        if (_fa9c_.Rows[i].Cells[j] is DataGridViewButtonCell)
                        {
                            _f90_(sender, e);
                            mainWindow._f554_(circ);
                        }
                        if (t.GraphProps.visible)
                        {
                            t.GraphProps._f2663_(GalriVia.FTComponent.ComponentGraphics._f2657_.AnimatedHighlighted);
                            _f56_ = circ;
                            _f990_ = t.ID;
                            _f57_ = 10;
                            _f55_.Start();
                        }
                        circ.SetChangedFlag();
                        circ.Unlock();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Looks the component up again, closes the form if it has vanished and redraws the
        /// preview. The style argument is not read; the preview takes its settings from the form.
        /// </summary>
        private void _f9a5_(GalriVia.FTComponent.ComponentGraphics.ConnectorStyle style)
        {
            GalriVia.FTComponent comp = circ._f3e2_(_f5a_);
            if (comp == null) { Close(); return; }
            DrawPreview(comp);
        }

        /// <summary>
        /// When _f6b9_ is shown, checkbox _f69a_ enables it, and while checked it also takes its
        /// colour from _fa77_. The preview then shows the new setting.
        /// </summary>
        private void _f680_(object sender, EventArgs e)
        {
            GalriVia.FTComponent comp = circ._f3e2_(_f5a_);
            if (comp == null) { Close(); return; }
            if (_f6b9_.Visible)
            {
                if (_f69a_.Checked) _f6b9_.color = _fa77_.color;
                _f6b9_.Enabled = _f69a_.Checked;
            }
            DrawPreview(comp);
        }

        /// <summary>
        /// Runs before a cell of the attribute grid _f9eb_ enters edit mode. A cell may show a
        /// translated text while its Tag keeps the raw string, as set by _f9a8_, so the raw string
        /// is put back into Value and the user edits the source text.
        /// </summary>
        private void _f9a6_(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                if (_f9eb_.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag != null && _f9eb_.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag is string)
                    _f9eb_.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = (string)_f9eb_.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag;
                toolStripButtonShowTranslationTable.Enabled = _fa96_.Enabled;
                toolStripDropDownButtonTextBuffer.DropDownItems.Clear();
                // Picks the text-buffer list for the column: column 1 and column 3 each have their
                // own list, and every other column uses _f25aa_. Each menu item keeps the list in
                // its Tag, so _f9b5_ knows which list to update.
                List<string> ar = GalriVia.SharedResources._f25aa_;
                if (e.ColumnIndex == 1) ar = GalriVia.SharedResources._f25ab_;
                else if (e.ColumnIndex == 3) ar = GalriVia.SharedResources._f25ac_;
                foreach (string s in ar)
                {
                    ToolStripMenuItem item = new ToolStripMenuItem();
                    item.Text = s;
                    item.Tag = ar;
                    item.Click += _f9b5_;
                    toolStripDropDownButtonTextBuffer.DropDownItems.Add(item);
                }
                toolStripDropDownButtonTextBuffer.Enabled = toolStripDropDownButtonTextBuffer.DropDownItems.Count > 0;
            }
            catch
            {
            }
            // Copying is off while editing; _f9aa_ turns it back on when the edit ends.
            _f9eb_.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
        }

        /// <summary>
        /// After an edit, keeps the raw text in the cell Tag and, when the grid's Tag is a
        /// LanguageColumn that has a translation for that text, shows the translation instead.
        /// Translated cells get the Info background; other cells go back to the grid's default
        /// background.
        /// </summary>
        private void _f9a8_(DataGridViewCell cell)
        {
            try
            {
                DataGridViewRow dgr = cell.OwningRow;
                bool translation_attribute_value = false;
                // A cell edited for the first time has no Tag, so it gets one from its Value. A
                // non-string Tag skips the translation, and the cell is reset to the default
                // colour.
                if (cell.Tag == null) cell.Tag = cell.Value;
                if (cell.Tag != null && cell.Tag is string)
                {
                    cell.Tag = cell.Value;
                    if (_f9eb_.Tag != null && _f9eb_.Tag is GalriVia.SharedResources.LanguageColumn)
                    {
                        GalriVia.SharedResources.LanguageColumn transl = (GalriVia.SharedResources.LanguageColumn)(_f9eb_.Tag);
                        if (transl != null)
                        {
                            // A Value that is not a string throws here; the catch leaves the cell
                            // as it is.
                            string s = (string)(cell.Value);
                            if (transl.Translations.ContainsKey(s))
                            {
                                translation_attribute_value = true;
                                cell.Value = transl.Translations[s];
                            }
                        }
                    }
                }
                if (translation_attribute_value)
                {
                    cell.Style.BackColor = Color.FromKnownColor(KnownColor.Info);
                    // The first cell's Tag names the attribute. For two particular attribute keys
                    // the raw text is copied back into DescriptionTextBox or _f9ed_, keeping those
                    // fields in step with the grid.
                    if (dgr.Cells[0].Tag is string)
                    {
                        string s = (string)(dgr.Cells[0].Tag);
                        if (s == GalriVia.FTConst._f2f60_) DescriptionTextBox.Text = (string)(cell.Tag);
                        if (s == GalriVia.FTConst._f2f5b_) _f9ed_.Text = (string)(cell.Tag);
                    }
                }
                else cell.Style.BackColor = _f9eb_.DefaultCellStyle.BackColor;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Ends an edit in the attribute grid: applies the translation display to the edited cell,
        /// disables the two toolbar buttons enabled by _f9a6_ and turns copying back on with header
        /// text.
        /// </summary>
        private void _f9aa_(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                    _f9a8_(_f9eb_.Rows[e.RowIndex].Cells[e.ColumnIndex]);
                toolStripButtonShowTranslationTable.Enabled = false;
                toolStripDropDownButtonTextBuffer.Enabled = false;
            }
            catch
            {
            }
            _f9eb_.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithAutoHeaderText;
        }

        /// <summary>
        /// Gets a text variable from a dialog and inserts it into the text box. The circuit ID is
        /// passed along, so AppendLine records a link for the string.
        /// </summary>
        private void _f9ab_(object sender, EventArgs e)
        {
            _f59_ = true;
            TextVariableDialog goff = new TextVariableDialog();
            if (goff.ShowDialog() == DialogResult.OK)
            {
                if (!string.IsNullOrEmpty(goff.str))
                {
                    AppendLine(goff.str, circ != null ? circ.ID : -1);
                }
            }
            _f59_ = false;
        }

        /// <summary>
        /// Puts str into richTextBoxEditText as its own line at the caret's line. If that line is
        /// empty, str replaces it; otherwise str is inserted before it. Any exception, such as a
        /// line index past the split array, leaves the box holding only str.
        /// </summary>
        private void AppendLine(string str, long ID)
        {
            try
            {
                // Unless SharedResources._f24ff_ returns true for the given flag, the box is
                // cleared first, so the result is just str.
                if (!GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.FluidDrawV6)) richTextBoxEditText.Text = "";
                // Links are recorded only for positive IDs. Callers that pass -1 add text without
                // a link entry.
                if (ID > 0 && !string.IsNullOrEmpty(str)) AttribLinkIDs[str] = ID;
                int idx = richTextBoxEditText.SelectionStart;
                if (idx >= 0)
                {
                    int line_idx = richTextBoxEditText.GetLineFromCharIndex(idx);
                    string[] lines = richTextBoxEditText.Text.Split(Environment.NewLine.ToCharArray());
                    if (lines[line_idx].Length < 1)
                    {
                        // The chained assignment sets Text to str for a moment; the Join on the
                        // next line replaces it with the full rebuilt text.
                        lines[line_idx] = richTextBoxEditText.Text = str;
                        richTextBoxEditText.Text = string.Join(Environment.NewLine, lines);
                    }
                    else
                    {
                        List<string> lines1 = new List<string>(lines);
                        lines1.Insert(line_idx, richTextBoxEditText.Text = str);
                        richTextBoxEditText.Text = string.Join(Environment.NewLine, lines1.ToArray());
                    }
                }
                else richTextBoxEditText.Text = str;
            }
            catch
            {
                richTextBoxEditText.Text = str;
            }
        }

        /// <summary>
        /// Lets the user pick a translation ID and inserts it as a line of text, without a link ID.
        /// The component is cloned so that the language chosen in _faaf_ can be set on the copy's
        /// text box before the language column is looked up, and the real component is not changed.
        /// </summary>
        private void _f9ad_(object sender, EventArgs e)
        {
            GalriVia.FTComponent comp = circ._f3e2_(_f5a_);
            if (comp == null) { Close(); return; }
            _f59_ = true;
            string dObjName = circ._f2129_(prj);
            GalriVia.FTComponent comp_copy = comp.Clone(true, true, true);
            if (comp_copy.GraphProps.text_box != null)
            {
                try
                {
                    if (_faaf_.SelectedItem != null && _faaf_.SelectedItem is GalriVia.DkiDatabase.LanguageEntry)
                    {
                        GalriVia.DkiDatabase.LanguageEntry i = (GalriVia.DkiDatabase.LanguageEntry)_faaf_.SelectedItem;
                        dObjName = comp_copy.GraphProps.text_box._f110d_ = i._f1fc4_;
                    }
                }
                catch
                {
                    comp_copy.GraphProps.text_box._f110d_ = null;
                }
            }
            // If no language column is found for the copy, the general translation-ID table of the
            // circuit or project is used. Changes the user makes to that table mark the main
            // window as changed.
            GalriVia.SharedResources.LanguageColumn transl = GalriVia.SharedResources.GetLanguageColumn(comp_copy, circ, prj);
            if (transl != null)
            {
                FTSearchListCtrl.TranslationIdDialog goff = new FTSearchListCtrl.TranslationIdDialog(transl, dObjName, _f829_);
                if (goff.ShowDialog() == DialogResult.OK)
                {
                    if (!string.IsNullOrEmpty(goff.str)) AppendLine(goff.str, -1);
                }
            }
            else
            {
                GalriVia.SharedResources.TranslationIds data = GalriVia.SharedResources._f2596_(circ, prj);
                if (data != null)
                {
                    FTSearchListCtrl.TranslationIdDialog goff = new FTSearchListCtrl.TranslationIdDialog(data, _f829_);
                    if (goff.ShowDialog() == DialogResult.OK)
                    {
                        if (!string.IsNullOrEmpty(goff.str)) AppendLine(goff.str, -1);
                    }
                    if (goff.TableChanged) mainWindow.SetChangedFlag();
                }
            }
            _f59_ = false;
        }

        /// <summary>
        /// Opens an object browser to choose the object that values are inherited from. On OK it
        /// stores the chosen ID in _f801_, shows the chosen name in _fa99_ and refreshes through
        /// _f997_. _f59_ is set during the dialog, so the change to _fa99_ does not reach _f9b0_
        /// and clear _f801_.
        /// </summary>
        private void _f9ae_(object sender, EventArgs e)
        {
            GalriVia.FTComponent comp = circ._f3e2_(_f5a_);
            if (comp == null) { Close(); return; }
            _f59_ = true;
            GalriVia.FTProject prj_copy = null;
            // prj_copy is the project itself when one exists; only without a project is a new
            // empty project created.
            if (prj != null) prj_copy = prj; else prj_copy = new GalriVia.FTProject("");
            List<long> ce_exclude_ids = new List<long>();
            string name = "";
            long primarySymbolID = -1;
            // When the typed name equals the designation of another component that passes the flag
            // tests, the name is qualified with its circuit path, for example a designation K1 in
            // circuit path P becomes P.K1, and that component's ID is preselected. break leaves
            // only the inner loop; later circuits are still scanned, but against the qualified
            // name.
            if (!string.IsNullOrEmpty(_fa99_.Text))
            {
                name = _fa99_.Text;
                if (prj != null)
                    foreach (GalriVia.FTCircuit crct in prj.ProjectTree)
                        foreach (GalriVia.FTComponent m in crct.Components)
                            if (!m._f2a3f_ && m.AutoDesignation._f2a67_ && m.ID != comp.ID && !m._f2a0e_ && !m._f26ff_ && name == m.designation)
                            {
                                name = prj_copy.ProjectTree._f327a_(crct) + '.' + m.designation;
                                primarySymbolID = m.ID;
                                break;
                            }
            }
            // Components carrying any of three flags are excluded: from the whole project when
            // circ belongs to its tree, otherwise from circ alone. The edited component is always
            // excluded, so it cannot be picked as its own source.
            if (prj != null && prj.ProjectTree != null && prj.ProjectTree._f20a1_(circ))
            {
                foreach (GalriVia.FTCircuit crct in prj.ProjectTree)
                    foreach (GalriVia.FTComponent m in crct.Components)
                        if (m._f2a0e_ || m._f26ff_ || m._f26ca_)
                            ce_exclude_ids.Add(m.ID);
            }
            else
            {
                foreach (GalriVia.FTComponent m in circ.Components)
                    if (m._f2a0e_ || m._f26ff_ || m._f26ca_)
                        ce_exclude_ids.Add(m.ID);
            }
            ce_exclude_ids.Add(comp.ID);
            BrowseObjectsCtrl.BrowseAttribs attribs = new BrowseObjectsCtrl.BrowseAttribs(prj_copy, circ, mainWindow.SharedSettings._f110c_, true, false, false, false, false, name, primarySymbolID, null, ce_exclude_ids.ToArray());
            if (attribs.ShowDialog(this) == DialogResult.OK)
            {
                if (attribs._f6d_ != null)
                {
                    _f801_ = attribs._f91c_;
                    // Removes everything up to and including the first dot. Example: "A.B.C"
                    // becomes "B.C". A leading dot (idx 0) is kept.
                    int idx = attribs._f6d_.IndexOf('.');
                    if (idx > 0) attribs._f6d_ = attribs._f6d_.Remove(0, idx + 1);
                    _fa99_.Text = attribs.SelectedValue;
                    try
                    {
                        GalriVia.FTCircuit primaryCirc = null;
                        GalriVia.FTComponent primarySymbol = prj_copy._f3e2_(_f801_, out primaryCirc);
                        // The designating system of the chosen symbol is copied only when the
                        // component's _f2701_ differs from that symbol's designation.
                        if (primarySymbol != null && comp._f2701_ != primarySymbol.designation)
                            _f6c3_.DesignatingSystem = primarySymbol.AutoDesignation.designating_system;
                    }
                    catch
                    {
                    }
                }
                _f997_(comp);
            }
            _f59_ = false;
        }

        /// <summary>
        /// A change made by the user, outside a programmatic step, drops the stored link (_f801_ =
        /// 0), because the typed text no longer matches a browsed object. The form is then
        /// refreshed.
        /// </summary>
        private void _f9b0_(object sender, EventArgs e)
        {
            if (_f59_) return;
            GalriVia.FTComponent comp = circ._f3e2_(_f5a_);
            if (comp == null) { Close(); return; }
            _f801_ = 0;
            _f997_(comp);
        }

        /// <summary>
        /// Keeps one attribute row in step with checkbox _fa9a_. The row whose first cell Tag
        /// equals FTConst._f2f60_ is searched for in _f9eb_, then in _f9e9_, and the first match
        /// gets the checkbox state in its third column. Nothing happens while _f80a_ is set.
        /// </summary>
        private void _f9b1_(object sender, EventArgs e)
        {
            if (_f80a_) return;
            foreach (DataGridViewRow row in _f9eb_.Rows)
            {
                try
                {
                    // Rows whose first cell has no Value are skipped, even if their Tag would
                    // match.
                    if (row.Cells[0].Value != null)
                    {
                        string str = row.Cells[0].Value.ToString();
                        if (row.Cells[0].Tag != null && row.Cells[0].Tag is string)
                        {
                            str = (string)(row.Cells[0].Tag);
                            if (!string.IsNullOrEmpty(str) && str == GalriVia.FTConst._f2f60_)
                            {
                                row.Cells[2].Value = (bool)(_fa9a_.Checked);
                                return;
                            }
                        }
                    }
                }
                catch
                {
                }
            }
            foreach (DataGridViewRow row in _f9e9_.Rows)
            {
                try
                {
                    if (row.Cells[0].Value != null)
                    {
                        string str = row.Cells[0].Value.ToString();
                        if (row.Cells[0].Tag != null && row.Cells[0].Tag is string)
                        {
                            str = (string)(row.Cells[0].Tag);
                            if (!string.IsNullOrEmpty(str) && str == GalriVia.FTConst._f2f60_)
                            {
                                row.Cells[2].Value = (bool)(_fa9a_.Checked);
                                return;
                            }
                        }
                    }
                }
                catch
                {
                }
            }
            // No matching row was found. When the box is checked, a new row is added to _f9eb_: a
            // grey, read-only name in the circuit's language, the description text as Value and
            // raw Tag, a checked box and an empty fourth cell. Unchecking with no row present
            // changes nothing.
            if (_fa9a_.Checked)
            {
                try
                {
                    DataGridViewCellStyle gray = new DataGridViewCellStyle();
                    gray.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
                    string dObjName = circ._f212a_(prj);
                    DataGridViewTextBoxCell c1 = new DataGridViewTextBoxCell();
                    int n = 1;
                    string attrName = GalriVia.FTConst._f2f60_;
                    attrName = GalriVia.SharedResources.TranslateTo(attrName, dObjName);
                    c1.Style = gray;
                    c1.Tag = GalriVia.FTConst._f2f60_;
                    c1.Value = attrName;
                    DataGridViewTextBoxCell c2 = new DataGridViewTextBoxCell();
                    string t = DescriptionTextBox.Text;
                    c2.Tag = t;
                    c2.Value = t;
                    // Long descriptions make the row taller, one row height per started 80
                    // characters. Example: 170 characters gives 170 / 80 + 1 = 3, so the height is
                    // tripled.
                    if (t != null && t.Length > 80) n = Math.Max(n, t.Length / 80 + 1);
                    DataGridViewCheckBoxCell c3 = new DataGridViewCheckBoxCell();
                    c3.Value = true;
                    DataGridViewTextBoxCell c4 = new DataGridViewTextBoxCell();
                    c4.Value = "";
                    DataGridViewRow row = new DataGridViewRow();
                    row.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    if (n > 1) row.Height *= n;
                    row.Cells.Add(c1);
                    row.Cells.Add(c2);
                    row.Cells.Add(c3);
                    row.Cells.Add(c4);
                    _f9eb_.Rows.Add(row);
                    c1.ReadOnly = true;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Picks a translation ID, by language column if one exists and otherwise from the general
        /// table, and writes it into the cell being edited. If no cell is in edit mode, the result
        /// is dropped; a changed table still marks the main window as changed.
        /// </summary>
        private void _f9b2_(object sender, EventArgs e)
        {
            _f59_ = true;
            try
            {
                string dObjName = circ._f2129_(prj);
                GalriVia.SharedResources.LanguageColumn transl = GalriVia.SharedResources.GetLanguageColumn(circ, prj);
                if (transl != null)
                {
                    FTSearchListCtrl.TranslationIdDialog goff = new FTSearchListCtrl.TranslationIdDialog(transl, dObjName, _f829_);
                    if (goff.ShowDialog() == DialogResult.OK)
                    {
                        if (!string.IsNullOrEmpty(goff.str) && _f9eb_.EditingControl != null)
                        {
                            try
                            {
                                _f9eb_.EditingControl.Text = goff.str;
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                else
                {
                    GalriVia.SharedResources.TranslationIds data = GalriVia.SharedResources._f2596_(circ, prj);
                    if (data != null)
                    {
                        FTSearchListCtrl.TranslationIdDialog goff = new FTSearchListCtrl.TranslationIdDialog(data, _f829_);
                        if (goff.ShowDialog() == DialogResult.OK)
                        {
                            if (!string.IsNullOrEmpty(goff.str) && _f9eb_.EditingControl != null)
                            {
                                try
                                {
                                    _f9eb_.EditingControl.Text = goff.str;
                                }
                                catch
                                {
                                }
                            }
                        }
                        if (goff.TableChanged) mainWindow.SetChangedFlag();
                    }
                }
            }
            catch
            {
            }
            _f59_ = false;
        }

        /// <summary>
        /// Reacts to the selection in _faa9_. Index 0 turns the source fields off and clears
        /// InheritSourceText. Index 1 uses the primary symbol and index 2 the parent object, each
        /// setting its own label and option text. Finally the form is refreshed through _f997_.
        /// </summary>
        private void _f9b3_(object sender, EventArgs e)
        {
            if (_f59_) return;
            try
            {
                if (_faa9_.SelectedIndex == 0)
                {
                    _faaa_.Visible = false;
                    _f6c3_.InheritSourceText = null;
                    _fa98_.Enabled = false;
                    _fa99_.Enabled = false;
                    // _f826_ holds the suppress-inherited state saved when index 2 was chosen.
                    // Indices 0 and 1 restore it; index 2 saves it first and then clears the box
                    // unless _f828_ is set.
                    _f6c3_.checkBoxSuppressInherited.Checked = _f826_;
                }
                else if (_faa9_.SelectedIndex == 1)
                {
                    _faaa_.Text = GalriVia.SharedResources.TransProg("~PrimarySymbol");
                    _faaa_.Visible = true;
                    _f6c3_.InheritSourceText = "~OptionInheritFromPrimarySymbol";
                    _fa98_.Enabled = true;
                    _fa99_.Enabled = true;
                    _f6c3_.checkBoxSuppressInherited.Checked = _f826_;
                }
                else if (_faa9_.SelectedIndex == 2)
                {
                    _faaa_.Text = GalriVia.SharedResources.TransProg("~ParentObject");
                    _faaa_.Visible = true;
                    _f6c3_.InheritSourceText = "~OptionInheritFromParentObject";
                    _fa98_.Enabled = true;
                    _fa99_.Enabled = true;
                    _f826_ = _f6c3_.checkBoxSuppressInherited.Checked;
                    if (!_f828_) _f6c3_.checkBoxSuppressInherited.Checked = false;
                }
                // With index 1, _f6a5_ is unchecked and both it and _fa92_ are disabled; any other
                // index enables them again.
                if (_faa9_.SelectedIndex == 1)
                {
                    _f6a5_.Checked = false;
                    _f6a5_.Enabled = false;
                    _fa92_.Enabled = false;
                }
                else
                {
                    _f6a5_.Enabled = true;
                    _fa92_.Enabled = true;
                }
                GalriVia.FTComponent comp = circ._f3e2_(_f5a_);
                if (comp == null) { Close(); return; }
                _f997_(comp);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs _f90_ first. When a linked object is stored (_f801_ &gt; 0), it is looked up in
        /// this circuit, then in the project, and passed to mainWindow._f11f3_ together with this
        /// circuit and the component.
        /// </summary>
        private void _f9b4_(object sender, EventArgs e)
        {
            _f90_(sender, e);
            try
            {
                GalriVia.FTComponent comp = circ._f3e2_(_f5a_);
                if (comp == null) { Close(); return; }
                if (_f801_ > 0)
                {
                    GalriVia.FTCircuit primaryCirc = this.circ;
                    GalriVia.FTComponent primarySymbol = this.circ._f3e2_(_f801_);
                    if (primarySymbol == null && prj != null && prj.ProjectTree != null) primarySymbol = prj._f3e2_(_f801_, out primaryCirc);
                    if (primarySymbol != null) mainWindow._f11f3_(primarySymbol, this.circ, comp);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Applies a text-buffer menu item. Its text goes into the cell being edited, and the list
        /// kept in the item's Tag is passed to SharedResources._f25ae_ with that text.
        /// </summary>
        private void _f9b5_(object sender, System.EventArgs e)
        {
            _f59_ = true;
            if (_f9eb_.EditingControl != null)
            {
                try
                {
                    ToolStripMenuItem item = (ToolStripMenuItem)sender;
                    _f9eb_.EditingControl.Text = item.Text;
                    GalriVia.SharedResources._f25ae_((List<string>)(item.Tag), item.Text);
                }
                catch
                {
                }
            }
            _f59_ = false;
        }

        /// <summary>
        /// The language list _faaf_ can be used only when _faae_ is unchecked and the list has
        /// entries. When checked, it selects the entry whose _f1fc4_ equals the circuit's value
        /// from _f2129_, or clears the selection if none matches.
        /// </summary>
        private void _f9b6_(object sender, EventArgs e)
        {
            try
            {
                _faaf_.Enabled = !_faae_.Checked && (_faaf_.Items.Count > 0);
                if (_faae_.Checked && (_faaf_.Items.Count > 0))
                {
                    string str = circ._f2129_(prj);
                    bool found = false;
                    foreach (GalriVia.DkiDatabase.LanguageEntry i in _faaf_.Items)
                        if (i._f1fc4_ == str)
                        {
                            _faaf_.SelectedItem = i;
                            found = true;
                            break;
                        }
                    if (!found) _faaf_.SelectedIndex = -1;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Redraws the preview after a setting changes. If the component is gone, the form is
        /// closed.
        /// </summary>
        private void _f9b8_(object sender, EventArgs e)
        {
            try
            {
                GalriVia.FTComponent comp = circ._f3e2_(_f5a_);
                if (comp == null) { Close(); return; }
                DrawPreview(comp);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Looks the parameter up in _f821_ first and then in _f822_. dpt reports the table that
        /// gave the result, or the last table searched when neither has it. If _f821_ is null, the
        /// result is null and dpt is null, even when _f822_ is set.
        /// </summary>
        private FS5PropertyControlManual.PropertyParameter _f9b9_(string param, out FS5PropertyControlManual.PropertyTable dpt)
        {
            dpt = null;
            try
            {
                if (_f821_ != null)
                {
                    dpt = _f821_;
                    FS5PropertyControlManual.PropertyParameter ret = _f821_.GetParameter(param);
                    if (ret == null && _f822_ != null)
                    {
                        dpt = _f822_;
                        ret = _f822_.GetParameter(param);
                    }
                    return ret;
                }
            }
            catch
            {
            }
            return null;
        }

        private void _f9ba_(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void _f9bb_(object sender, EventArgs e)
        {

        }

        private void _f9bd_(object sender, DataGridViewEditingControlShowingEventArgs e)
        {

        }

        /// <summary>
        /// Detaches _f9bb_ from the stored combo box and forgets it. The grid reuses editing
        /// controls, so a handler left attached would fire for later cells.
        /// </summary>
        private void _f9be_(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (combo != null) combo.SelectedIndexChanged -= _f9bb_;
            }
            catch
            {
            }
            combo = null;
        }

        private void _f9bf_(object sender, DataGridViewCellCancelEventArgs e)
        {

        }

        private void _f9df_(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Opens the help topic for the selected tab. On the drawing tab, the topic also depends on
        /// the component's object type. A tab that matches none of the branches opens nothing, and
        /// a missing component closes the form instead.
        /// </summary>
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            GalriVia.FTComponent comp = circ._f3e2_(_f5a_);
            if (comp == null) { Close(); return; }
            if (tabControlProperties.SelectedTab == tabEditText)
            {
                GalriVia.SharedResources.OpenHelp(this, "dialog-comp-props-tab-text");
            }
            else if (tabControlProperties.SelectedTab == _f9e8_)
            {
                GalriVia.SharedResources.OpenHelp(this, "dialog-comp-props-tab-dki-attribs");
            }
            else if (tabControlProperties.SelectedTab == _f9ea_)
            {
                GalriVia.SharedResources.OpenHelp(this, "dialog-comp-props-tab-user-attribs");
            }
            else if (tabControlProperties.SelectedTab == tabDrawingProperties)
            {
                if (comp.objectType == GalriVia.FTObject.ObjectType._e138_) GalriVia.SharedResources.OpenHelp(this, "dlg-line");
                else if (comp.objectType == GalriVia.FTObject.ObjectType._e135_) GalriVia.SharedResources.OpenHelp(this, "dlg-rect");
                else if (comp.objectType == GalriVia.FTObject.ObjectType._e137_) GalriVia.SharedResources.OpenHelp(this, "dlg-ellipse");
                else if (comp.objectType == GalriVia.FTObject.ObjectType.Bitmap) GalriVia.SharedResources.OpenHelp(this, "dlg-img");
                else if (comp.objectType == GalriVia.FTObject.ObjectType._e136_) GalriVia.SharedResources.OpenHelp(this, "dlg-polyline");
                else GalriVia.SharedResources.OpenHelp(this, "dialog-comp-props-tab-drawing-props");
            }
            else if (tabControlProperties.SelectedTab == tabEventHandlers)
            {
                GalriVia.SharedResources.OpenHelp(this, "dialog-comp-props-tab-events");
            }
            else if (tabControlProperties.SelectedTab == _fa1c_)
            {
                GalriVia.SharedResources.OpenHelp(this, "dialog-comp-props-tab-conf-valve");
            }
            else if (tabControlProperties.SelectedTab == _fa43_)
            {
                GalriVia.SharedResources.OpenHelp(this, "dialog-comp-props-tab-conf-cylinder");
            }
            else if (tabControlProperties.SelectedTab == _fa82_)
            {
                GalriVia.SharedResources.OpenHelp(this, "dialog-terminal-strip-props");
            }
            else if (tabControlProperties.SelectedTab == _fa9b_)
            {
                GalriVia.SharedResources.OpenHelp(this, "dialog-cable-props");
            }
            else if (tabControlProperties.SelectedTab == _fa65_)
            {
                GalriVia.SharedResources.OpenHelp(this, "dialog-comp-props-tab-identification-details");
            }
            else if (tabControlProperties.SelectedTab == _fa94_)
            {
                GalriVia.SharedResources.OpenHelp(this, "dlg-tab-label-representation");
            }
        }

        /// <summary>
        /// Marks the event as cancelled and sends the request to the same tab-based help as the
        /// help button.
        /// </summary>
        private void _f9e0_(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
            buttonHelp_Click(sender, new EventArgs());
        }

        /// <summary>
        /// Redraws the preview; if the component no longer exists, the form is closed.
        /// </summary>
        private void _f9e1_(object sender, EventArgs e)
        {
            GalriVia.FTComponent comp = circ._f3e2_(_f5a_);
            if (comp == null) { Close(); return; }
            DrawPreview(comp);
        }

        /// <summary>
        /// Disposes the form's container of components before the base class cleans up; with
        /// disposing false, only the base class runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }
    }
}
