/*
 * Event handlers for a settings dialog that edits either a circuit page (`circ`) or a project tree
 * node (`node`) within project `prj`. They set up the frames grid and the feature-dependent tabs
 * on load, keep the drawing-frame preview in `_f1d0e_` in step with `textBoxFramePath`, and open
 * the file, frame-library and frame-editor dialogs. Several handlers find the value that would be
 * inherited by clearing a local setting on `circ` or `node`, asking for the resolved value and
 * then putting the local setting back. The flags `_f1e62_`, `_f1e63_`, `_f1e69_` and `_f1cf1_`,
 * and the temporary frame file path `_f1e64_`, carry state between handlers. `_f83b_` redraws the
 * preview, and `_f1e6f_` receives the frame path whenever a frame is chosen or grid rows are
 * pruned.
 */
namespace EvviVan
{
    public partial class CircuitSettingsDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Load-time setup: sets the caption shown in empty cells of column `_f1edb_` and hooks the
        /// grid events. It then passes the basic-unit-length tab and the encryption tab to `_f60_`
        /// when `_f24ff_` returns false for the matching feature value, widens four controls and
        /// finally calls `_f72_`.
        /// </summary>
        private void _f1e84_(object sender, System.EventArgs e)
        {
            // NullValue is what the grid displays for a cell whose value is null, so every such
            // cell in this column shows the translated delete caption with one space of padding on
            // each side.
            _f1edb_.DefaultCellStyle.NullValue = " " + GalriVia.SharedResources.TransProg("~ButtonDelete") + " ";
            dataGridViewFrames.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(_f1e23_);
            // CurrentCellDirtyStateChanged fires while a cell is being edited, before its value is
            // committed, whereas CellValueChanged fires after the commit.
            dataGridViewFrames.CurrentCellDirtyStateChanged += new System.EventHandler(_f1025_);
            dataGridViewFrames.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(_fae8_);

            if (!GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.BasicUnitLength))
                _f60_(_f1ee1_);

            if (!GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.Encryption))
                _f60_(tabEncryption);
            
            // OR-ing Right into Anchor keeps the anchors already set and adds the right edge, so
            // these four controls stretch when the dialog is widened.
            _f195e_.Anchor |= System.Windows.Forms.AnchorStyles.Right;
            _f1957_.Anchor |= System.Windows.Forms.AnchorStyles.Right;
            _f1b51_.Anchor |= System.Windows.Forms.AnchorStyles.Right;
            _faaf_.Anchor |= System.Windows.Forms.AnchorStyles.Right;

            _f72_();
        }
        /// <summary>
        /// Delegates to `_f83b_`, so any event wired here recolours the path box, updates the two
        /// frame buttons and redraws the preview.
        /// </summary>
        private void _f1e85_(object sender, System.EventArgs e)
        {
            _f83b_();
        }
        /// <summary>
        /// Redraws the frame preview in `_f1d0e_`. It colours the path box, enables `_f1d18_` and
        /// `_f1f04_`, and builds a copy of the circuit's components. With a non-empty path it loads
        /// that frame, moves it to the origin, appends the circuit copy and renders both together;
        /// otherwise it renders the circuit copy alone. Any failure leaves Image null.
        /// </summary>
        private void _f83b_()
        {
            try
            {
                string s = textBoxFramePath.Text;

                // Only a non-empty path to a missing file turns red. For example, an empty box
                // keeps WindowText, while a path to a file that does not exist turns red.
                if ((s != null) && (s.Length > 0) && (!System.IO.File.Exists(s)))
                    textBoxFramePath.ForeColor = System.Drawing.Color.Red;
                else
                    textBoxFramePath.ForeColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.WindowText);
                
                try
                {
                    // `_f1d18_` is enabled when the frame file exists, or when `_f1e63_` is false
                    // and the circuit has an embedded frame in `_f210e_._f25d9_`. If evaluating
                    // this condition throws, the catch disables the button.
                    _f1d18_.Enabled = ((System.IO.File.Exists(s) == true) || ((_f1e63_ == false) && (circ != null) && (circ._f210e_._f25d9_ != null)));
                }
                catch
                {
                    _f1d18_.Enabled = false;
                }

                try
                {
                    // `_f1f04_` depends only on the external file existing. An embedded frame
                    // alone does not enable it.
                    _f1f04_.Enabled = System.IO.File.Exists(textBoxFramePath.Text);
                }
                catch
                {
                    _f1f04_.Enabled = false;
                }
                
                // When the path box is empty, the temporary frame file created by `_f1d00_` is
                // previewed instead. Only the local `s` changes; the box stays empty, so the
                // checks above still treat the path as empty.
                if (string.IsNullOrEmpty(s) && !string.IsNullOrEmpty(_f1e64_))
                    s = _f1e64_;
                
                // Components is nulled so that the later `fc.Components != null` tests tell "no
                // circuit" apart from a circuit copy that exists.
                GalriVia.FTCircuit fc = new GalriVia.FTCircuit(_f808_);
                fc.Components = null;

                if (circ != null)
                {
                    // The object returned by Clone is what gets merged into the frame and rendered
                    // below.
                    fc.Components = circ.Clone(true, true, true);

                    // `_f2161_(0)` is applied to the circuit copy in three cases: a frame file
                    // exists, `_f1e63_` is set, or there is neither a path nor an embedded frame.
                    // It is not applied when the only frame is an embedded one and `_f1e63_` is
                    // false.
                    if ((System.IO.File.Exists(s) == true) || (_f1e63_ == true) || ((s.Length < 1) && (string.IsNullOrEmpty(circ._f210e_._f25d9_))))
                        fc._f2161_(0);
                }
                    
                try
                {
                    if ((s != null) && (s.Length > 0))
                    {
                        // `xml._f3830_` is tried first. The FTCircuit path constructor is used
                        // only when that call returns null.
                        GalriVia.FTCircuit ft = xml._f3830_(s, (string)null);

                        if (ft == null)
                            ft = new GalriVia.FTCircuit(s, _f808_);

                        if (ft != null)
                        {
                            // Subtracting the extent's Left and Top moves the frame so its
                            // top-left corner sits at (0,0). For example, with an extent starting
                            // at (10,20), a component at (15,30) moves to (5,10). Every frame
                            // component is also forced onto layer 0.
                            GalriVia.RectangleD rd = ft.GetRealExtent();

                            foreach (GalriVia.FTComponent c in ft.Components)
                            {
                                c.GraphProps.origin.X -= rd.Left;
                                c.GraphProps.origin.Y -= rd.Top;
                                c.GraphProps.layer = 0;
                            }

                            // The circuit copy is appended after the frame's own components, so
                            // both end up in a single rendered bitmap.
                            if ((fc != null) && (fc.Components != null))
                                ft.Components.AddRange(fc.Components);

                            using (System.Drawing.Graphics g = _f1d0e_.CreateGraphics())
                            {
                                try
                                {
                                    // The bitmap is sized to the picture box's client area, so the
                                    // preview matches the control's current size.
                                    _f1d0e_.Image = ft.GetBitmap(g, _f1d0e_.ClientRectangle.Width, _f1d0e_.ClientRectangle.Height, 0.0);
                                }
                                catch
                                {
                                    _f1d0e_.Image = null;
                                }
                            }
                        }
                        
                        // A non-empty path always ends here, even when rendering failed. Only an
                        // exception while loading or shifting the frame falls through to the
                        // circuit-only render below.
                        return;
                    }
                }
                catch
                {
                }

                // Reached with an empty path and no temporary file, or after a frame load threw.
                // In that case the circuit copy is previewed without a frame.
                if ((fc != null) && (fc.Components != null))
                {
                    using (System.Drawing.Graphics g = _f1d0e_.CreateGraphics())
                    {
                        try
                        {
                            _f1d0e_.Image = fc.GetBitmap(g, _f1d0e_.ClientRectangle.Width, _f1d0e_.ClientRectangle.Height, 0.0);
                        }
                        catch
                        {
                            _f1d0e_.Image = null;
                        }
                    }
                
                    return;
                }
            }
            catch
            {
            }

            // Reached when there is no circuit copy or the outer block threw, so the preview is
            // cleared.
            _f1d0e_.Image = null;
        }
        /// <summary>
        /// Browses for a frame file, using `xml.RenderFileBitmap` for thumbnails. Only on OK are
        /// the path box and `_f1e6f_` given the chosen name.
        /// </summary>
        private void _f1cf7_(object sender, System.EventArgs e)
        {
            GalriVia.ProgramFileDialog cofd = new GalriVia.ProgramFileDialog(new GalriVia.FTFileIO.GetBitmapFromFileDelegate(xml.RenderFileBitmap), false, GalriVia.SharedResources.TransProg("~TitleOpenDrawingFrame"));
            cofd._f310b_ = GalriVia.Controls._f3117_.Bottom;
            // open dialog extension
            cofd.OpenDialog.AddExtension = true;
            //open dialog filter
            cofd.OpenDialog.Filter = GalriVia.SharedResources.TransProg("~FileTypeCircuitFiles") + " (*.circ;*.ct)|*.circ;*.ct|" + GalriVia.SharedResources.TransProg("~FileTypeAllFiles") + "|*.*";
            System.Windows.Forms.DialogResult dr = cofd.ShowDialog(this);
            // FileName is read before Dispose because the dialog object is disposed on the next
            // line.
            string filename = cofd.OpenDialog.FileName;
            cofd.Dispose();

            if (dr == System.Windows.Forms.DialogResult.OK)
            {
                textBoxFramePath.Text = filename;
                _f1e6f_(filename);
            }
        }
        /// <summary>
        /// Prunes the frames grid, then passes the current path to `_f1e6f_`. A row is removed only
        /// if it is not the new-row placeholder, its column 3 is null or false, and columns 1 and 4
        /// are both empty.
        /// </summary>
        private void _f1e87_(object sender, System.EventArgs e)
        {
            try
            {
                // Matching rows are gathered first and removed in a second loop, because removing
                // from Rows while enumerating it would change the collection being enumerated.
                System.Collections.Generic.List<System.Windows.Forms.DataGridViewRow> rows = new System.Collections.Generic.List<System.Windows.Forms.DataGridViewRow>();

                foreach (System.Windows.Forms.DataGridViewRow row in dataGridViewFrames.Rows)
                {
                    if (!row.IsNewRow)
                    {
                        // Casting to bool throws if column 3 holds a non-bool value. The catch
                        // then abandons all removals, but `_f1e6f_` still runs afterwards.
                        if ((row.Cells[3].Value == null) || ((bool)row.Cells[3].Value == false))
                        {
                            string s1 = (row.Cells[1].Value == null) ? "" : row.Cells[1].Value.ToString();
                            string s4 = (row.Cells[4].Value == null) ? "" : row.Cells[4].Value.ToString();

                            if (string.IsNullOrEmpty(s1) && string.IsNullOrEmpty(s4))
                                rows.Add(row);
                        }
                    }
                }

                foreach (System.Windows.Forms.DataGridViewRow row in rows)
                    dataGridViewFrames.Rows.Remove(row);
            }
            catch
            {
            }

            _f1e6f_(textBoxFramePath.Text);
        }
        /// <summary>
        /// Clears the path and sets both `_f1e63_` and `_f1e62_`. With `_f1e63_` set and no file,
        /// `_f83b_` disables `_f1d18_` even when an embedded frame exists, and it applies
        /// `_f2161_(0)` to the preview copy.
        /// </summary>
        private void _f1d04_(object sender, System.EventArgs e)
        {
            textBoxFramePath.Text = "";
            _f1e63_ = _f1e62_ = true;
            _f83b_();
        }
        /// <summary>
        /// While `_f1ed2_` is checked, the path box and four related controls are disabled. The
        /// path is then taken from the tree node that `_f13be_` returns. Unchecking re-enables the
        /// controls but leaves the text as it is.
        /// </summary>
        private void _f1e89_(object sender, System.EventArgs e)
        {
            textBoxFramePath.Enabled = !_f1ed2_.Checked;
            _f1ed3_.Enabled = _f1d10_.Enabled = _f1ed1_.Enabled = _f1d13_.Enabled = !_f1ed2_.Checked;

            if (_f1ed2_.Checked)
            {
                // `_f13be_` starts from `node` itself when a circuit is being edited, and from
                // `node.Parent` when a tree node is being edited.
                GalriVia.FTTreeNode tn = _f13be_((circ != null) ? node : node.Parent);

                if ((tn != null) && (tn._f210e_.file_name != null))
                    textBoxFramePath.Text = tn._f210e_.file_name;
            }
        }
        /// <summary>
        /// Shows the designation format that would apply with `_f1ee9_` as the inherit flag. The
        /// flag is set temporarily, the resolved format is read, and the old flag is restored so
        /// `circ` or `node` is left as it was. The format control is disabled while inheriting.
        /// With neither `circ` nor `node`, a default DesignationFormat is shown.
        /// </summary>
        private void _f1e8a_(object sender, System.EventArgs e)
        {
            GalriVia.DesignationFormat df = new GalriVia.DesignationFormat();

            if (circ != null)
            {
                bool b = circ._f2025_.inherit;
                circ._f2025_.inherit = _f1ee9_.Checked;
                df = circ.GetDesignationFormat(prj);
                circ._f2025_.inherit = b;
            }
            else if (node != null)
            {
                bool b = node._f2025_.inherit;
                node._f2025_.inherit = _f1ee9_.Checked;
                df = node._f3269_;
                node._f2025_.inherit = b;
            }

            designationFormatControl.SetDesignationFormat(df);
            designationFormatControl.Enabled = !_f1ee9_.Checked;
        }
        /// <summary>
        /// Opens the frame library browser `_cc4_` on `frames.prj`. That file is looked up first in
        /// the program's `frm` folder, then in a subfolder of it named by `SharedSettings._f110a_`.
        /// If the browser returns OK with a file name, the path is updated and `_f1e6f_` is called.
        /// If the browser's `_f1cf1_` is set, the handler continues straight into `_f1d00_` to edit
        /// that frame.
        /// </summary>
        private void _f1e8b_(object sender, System.EventArgs e)
        {
            try
            {
                GalriVia.FTProject ftProject = null;
                string s = System.IO.Path.Combine(GalriVia.SharedResources.ProgramDirectory, "frm");

                if (ftProject == null)
                    ftProject = xml._f385c_(System.IO.Path.Combine(s, "frames.prj"), null);

                if (ftProject == null)
                    ftProject = xml._f385c_(System.IO.Path.Combine(s, mainWindow.SharedSettings._f110a_ + "\\frames.prj"), null);

                if ((ftProject != null) && (ftProject.ProjectTree != null))
                {
                    ftProject.ProjectTree.text = GalriVia.SharedResources.TransProg("~LabelDrawingFrames");

                    GalriVia.FTProject pf = mainWindow._f16cd_("frm");
                    // `s2` captures the library project's file name before the browser runs, so
                    // that the save-failure message can show it.
                    string s2 = ((pf != null) && (pf.ProjectTree != null)) ? pf.ProjectTree.file_name : null;
                    _cc4_ ftdv = new _cc4_(ftProject, pf, textBoxFramePath.Text, _f808_, mainWindow, circ, node);
                    
                    if ((ftdv.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) && (ftdv.filename != null))
                    {
                        _f1e62_ = true;

                        // Only when `pf._f215d_` is true and the chosen file equals the current
                        // path. Assigning an identical Text value below does not raise
                        // TextChanged, so the preview is refreshed explicitly here.
                        if ((pf != null) && (pf._f215d_ == true) && (textBoxFramePath.Text == ftdv.filename))
                            _f83b_();

                        textBoxFramePath.Text = ftdv.filename;

                        // The library project is saved only when `pf._f215d_` is true. A false
                        // return from `xml._f3893_` shows an error naming the project file.
                        if ((pf != null) && (pf._f215d_ == true) && (xml._f3893_(pf.file_name, pf, false, null) == false))
                            System.Windows.Forms.MessageBox.Show(s2 + "\n" + GalriVia.SharedResources.TransProg("~MessageFailedToSaveFile"), "FluidDraw Demo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);

                        _f1e6f_(ftdv.filename);
                        
                        if (ftdv._f1cf1_)
                            _f1d00_(sender, e);
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// A checked `_ff78_` stores false in `PageFormat._f2600_`, and an unchecked one stores
        /// true. `_f1e75_` runs even when no circuit is being edited.
        /// </summary>
        private void _f1e8c_(object sender, System.EventArgs e)
        {
            if (circ != null)
            {
                if (_ff78_.Checked)
                    circ.PageFormat._f2600_ = false;
                else
                    circ.PageFormat._f2600_ = true;
            }

            _f1e75_();
        }
        /// <summary>
        /// Toggles the paper-size controls. `_f1ed9_` enables the size combo and disables `_ff72_`,
        /// `_ff73_` and `_fbd9_`, defaulting the combo to index 1 when nothing is selected.
        /// `_f1ed8_` does the reverse. `_f1ee0_` then overrides both and disables everything,
        /// including the four option buttons.
        /// </summary>
        private void _f1e8d_(object sender, System.EventArgs e)
        {
            if (_f1ed9_.Checked)
            {
                comboBoxPaperSize.Enabled = true;
                _ff72_.Enabled = false;
                _ff73_.Enabled = false;
                _fbd9_.Enabled = false;

                if (comboBoxPaperSize.SelectedIndex < 0)
                    comboBoxPaperSize.SelectedIndex = 1;
            }
            else if (_f1ed8_.Checked)
            {
                comboBoxPaperSize.Enabled = false;
                _ff72_.Enabled = true;
                _ff73_.Enabled = true;
                _fbd9_.Enabled = true;
            }

            if (_f1ee0_.Checked)
            {
                _ff72_.Enabled = false;
                _ff73_.Enabled = false;
                _fbd9_.Enabled = false;
                comboBoxPaperSize.Enabled = false;

                _f1ed9_.Enabled = false;
                _f1ed8_.Enabled = false;
                _ff79_.Enabled = false;
                _ff78_.Enabled = false;
            }
            else
            {
                _f1ed9_.Enabled = true;
                _f1ed8_.Enabled = true;
                _ff79_.Enabled = true;
                _ff78_.Enabled = true;
            }
        }
        /// <summary>
        /// Validating handler: parses the text with the current culture's number format. Focus is
        /// kept (Cancel true) when parsing fails or the value lies outside the open range 0 to
        /// 10000. For example, "0" and "10000" are rejected, while "9999.5" is accepted.
        /// </summary>
        private void _f1e8e_(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = false;
            
            System.Windows.Forms.TextBox tb = (System.Windows.Forms.TextBox)sender;
            
            try
            {
                double d = double.Parse(tb.Text);
                
                if ((d <= 0) || (d >= 10000))
                    e.Cancel = true;
            }
            catch
            {
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Applies the same range check as `_f1e8e_` while the text changes. Instead of blocking
        /// the focus change, it colours invalid text red and valid text WindowText.
        /// </summary>
        private void _f1e8f_(object sender, System.EventArgs e)
        {
            bool invalid = false;
            System.Windows.Forms.TextBox tb = (System.Windows.Forms.TextBox)sender;
            
            try
            {
                double d = double.Parse(tb.Text);
                
                if ((d <= 0) || (d >= 10000))
                    invalid = true;
            }
            catch
            {
                invalid = true;
            }

            if (invalid)
            {
                tb.ForeColor = System.Drawing.Color.Red;
                return;
            }
             
            tb.ForeColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.WindowText);
        }
        /// <summary>
        /// Resolves the language, designation form and designation number, then selects the
        /// matching entries in `_f1b51_`, `_faaf_` and `_f1957_`. When `_faae_` is checked, the
        /// local overrides `_f110c_`, `_f110d_` and `_f110e_` are nulled first so the getters
        /// return inherited values; they are restored afterwards. The defaults are "ENUS" and two
        /// empty strings when there is neither `circ` nor `node`.
        /// </summary>
        private void _f9b6_(object sender, System.EventArgs e)
        {
            string lang = "ENUS", desigForm = "", desigNum = "";
            
            if (circ != null)
            {
                string fl, fw, ma;

                fl = circ._f110c_;
                fw = circ._f110d_;
                ma = circ._f110e_;
                
                if (_faae_.Checked == true)
                {
                    circ._f110c_ = null;
                    circ._f110d_ = null;
                    circ._f110e_ = null;
                }

                lang = circ._f212a_(prj);
                desigForm = circ._f2129_(prj);
                desigNum = circ._f2128_(prj);

                circ._f110c_ = fl;
                circ._f110d_ = fw;
                circ._f110e_ = ma;
            }
            else if (node != null)
            {
                string fl, fw, ma;

                fl = node._f110c_;
                fw = node._f110d_;
                ma = node._f110e_;
                
                if (_faae_.Checked == true)
                {
                    node._f110c_ = null;
                    node._f110d_ = null;
                    node._f110e_ = null;
                }

                lang = node._f326d_();
                desigForm = node._f326c_();
                desigNum = node._f326b_();
                
                node._f110c_ = fl;
                node._f110d_ = fw;
                node._f110e_ = ma;
            }

            bool f = false;
            
            // The language is matched on `ident` and the form on `_f1fc4_`, both by exact
            // comparison. A missing match clears the selection with index -1.
            foreach (GalriVia.DkiDatabase.LanguageEntry lc in _f1b51_.Items)
            {
                if (lc.ident == lang)
                {
                    _f1b51_.SelectedItem = lc;
                    f = true;
                    break;
                }
            }
            
            if (f == false)
                _f1b51_.SelectedIndex = -1;

            f = false;

            foreach (GalriVia.DkiDatabase.LanguageEntry df in _faaf_.Items)
            {
                if (df._f1fc4_ == desigForm)
                {
                    _faaf_.SelectedItem = df;
                    f = true;
                    break;
                }
            }

            if (f == false)
                _faaf_.SelectedIndex = -1;

            f = false;

            // The number is compared without regard to case, so an item "abc" matches a resolved
            // value "ABC".
            foreach (string dn in _f1957_.Items)
            {
                if ((desigNum != null) && (desigNum != null) && (dn.ToUpper() == desigNum.ToUpper()))
                {
                    _f1957_.SelectedItem = dn;
                    f = true;
                    break;
                }
            }
            
            if (f == false)
                _f1957_.SelectedIndex = -1;

            _f1b51_.Enabled = !_faae_.Checked;
            // The form combo is also disabled when it has no items, the same rule `_f1919_` uses.
            _faaf_.Enabled = (!_faae_.Checked && (_faaf_.Items.Count > 0));
            _f1957_.Enabled = !_faae_.Checked;
        }
        /// <summary>
        /// Opens the help topic for the selected tab. A tab not listed here opens nothing.
        /// </summary>
        private void buttonHelp_Click(object sender, System.EventArgs e)
        {
            if (tabControlSettings.SelectedTab == _f1ed7_)
                GalriVia.SharedResources.OpenHelp(this, "dlg-drawing-size");
            else if (tabControlSettings.SelectedTab == _f1ed5_)
                GalriVia.SharedResources.OpenHelp(this, "dlg-node-attributes");
            else if (tabControlSettings.SelectedTab == _f1ee1_)
                GalriVia.SharedResources.OpenHelp(this, "dlg-node-basic-unit-length");
            else if (tabControlSettings.SelectedTab == _f1938_)
                GalriVia.SharedResources.OpenHelp(this, "dlg-node-options-language");
            else if (tabControlSettings.SelectedTab == tabEncryption)
                GalriVia.SharedResources.OpenHelp(this, "dlg-node-encryption");
            else if (tabControlSettings.SelectedTab == _f1950_)
                GalriVia.SharedResources.OpenHelp(this, "dlg-node-page-designation");
            else if (tabControlSettings.SelectedTab == _f195f_)
                GalriVia.SharedResources.OpenHelp(this, "dialog-options-tab-page-references");
            else if (tabControlSettings.SelectedTab == _f1edc_)
                GalriVia.SharedResources.OpenHelp(this, "dialog-node-props-project-archiving");
            else if (tabControlSettings.SelectedTab == _f1ef8_)
                GalriVia.SharedResources.OpenHelp(this, "dialog-page-dividers");
            else if (tabControlSettings.SelectedTab == _f1eff_)
                GalriVia.SharedResources.OpenHelp(this, "dialog-frame");
        }
        /// <summary>
        /// Cancels the event it handles and opens the same tab-specific help as the Help button.
        /// </summary>
        private void _f28_(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
            buttonHelp_Click(sender, new System.EventArgs());
        }
        /// <summary>
        /// Shows a save dialog that starts at `circ.file_name` and defaults to the "circ"
        /// extension, so `circ` must not be null here. On OK only `textBoxFileName` is updated;
        /// nothing on disk is renamed by this handler.
        /// </summary>
        private void buttonRename_Click(object sender, System.EventArgs e)
        {
            // A new FTFileIO for `_f808_` supplies the thumbnail renderer for the save dialog.
            GalriVia.FTFileIO tmpFc = new GalriVia.FTFileIO(_f808_);
            GalriVia.ProgramFileDialog sfd = new GalriVia.ProgramFileDialog(new GalriVia.FTFileIO.GetBitmapFromFileDelegate(tmpFc.RenderFileBitmap), true);
            sfd.SaveDialog.FileName = circ.file_name;
            sfd._f310b_ = GalriVia.Controls._f3117_.Bottom;
            // save dialog extension
            sfd.SaveDialog.AddExtension = true;
            sfd.SaveDialog.DefaultExt = "circ";
            //save dialog filter
            sfd.SaveDialog.Filter = GalriVia.SharedResources.TransProg("~FileTypeCircuitFiles") + " (.circ)|*.circ|" + GalriVia.SharedResources.TransProg("~FileTypeAllFiles") + "|*.*";
            System.Windows.Forms.DialogResult dr = sfd.ShowDialog(this);
            string filename = sfd.SaveDialog.FileName;
            sfd.Dispose();

            if (dr == System.Windows.Forms.DialogResult.OK)
                textBoxFileName.Text = filename;
        }
        /// <summary>
        /// On the `_f1ed5_` tab with exactly one grid row selected, every component is reset with
        /// `_f2666_`. Those on layer 0 whose text box has `_f2775_` set and whose first `_f276a_`
        /// entry equals the key from `_f1e6c_(row)` are then marked AnimatedHighlighted.
        /// </summary>
        private void _f1e95_(object sender, System.EventArgs e)
        {
            try
            {
                if (tabControlSettings.SelectedTab == _f1ed5_)
                {
                    if ((dataGridViewFrames.SelectedRows != null) && (dataGridViewFrames.SelectedRows.Count == 1))
                    {
                        System.Windows.Forms.DataGridViewRow row = dataGridViewFrames.SelectedRows[0];
                        string searchText = _f1e6c_(row);

                        if (circ != null)
                        {
                            foreach (GalriVia.FTComponent c in circ.Components)
                            {
                                c.GraphProps._f2666_();

                                if ((c.GraphProps.layer == 0) && (c.GraphProps.text_box != null) && (c.GraphProps.text_box._f2775_ == true) &&
                                    (c.GraphProps.text_box._f276a_ != null) && (c.GraphProps.text_box._f276a_.Length > 0))
                                {
                                    if (c.GraphProps.text_box._f276a_[0] == searchText)
                                        c.GraphProps._f2663_(GalriVia.FTComponent.ComponentGraphics._f2657_.AnimatedHighlighted);
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// On close, the circuit is flagged as changed. Tab pages in `_f5f_` that are no longer in
        /// the tab control are disposed here. Pages still hosted are taken out of `_f5f_` first, so
        /// they are left to the form's own disposal.
        /// </summary>
        private void _f1e96_(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            if (circ != null)
                circ.SetChangedFlag();

            foreach (System.Windows.Forms.TabPage tp in tabControlSettings.TabPages)
                if (_f5f_.Contains(tp))
                    _f5f_.Remove(tp);

            foreach (System.Windows.Forms.TabPage tp in _f5f_)
                tp.Dispose();
        }
        /// <summary>
        /// Marks the file name red when its folder does not exist or its name part contains invalid
        /// characters. If the description still equals the current file name without its extension,
        /// it follows the new name. For example, "Page1" with "Page1.circ" becomes "Main" when the
        /// box holds "Main.circ". Path methods that throw on malformed text end the handler through
        /// the catch.
        /// </summary>
        private void _f1e97_(object sender, System.EventArgs e)
        {
            try
            {
                string fullName = textBoxFileName.Text;

                if ((fullName != null) && (fullName.Length > 0) &&
                    ((System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(fullName)) == false) ||
                    (System.IO.Path.GetFileName(fullName).IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) >= 0)))
                {
                    textBoxFileName.ForeColor = System.Drawing.Color.Red;
                }
                else
                {
                    textBoxFileName.ForeColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.WindowText);
                }

                if ((circ != null) && (circ.description == System.IO.Path.GetFileNameWithoutExtension(circ.file_name)))
                    DescriptionTextBox.Text = System.IO.Path.GetFileNameWithoutExtension(fullName);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Clears the highlighting set by `_f1e95_` by calling `_f2666_` on every component, then
        /// redraws all views of the circuit.
        /// </summary>
        private void _f1e98_(object sender, System.EventArgs e)
        {
            try
            {
                if (circ != null)
                {
                    foreach (GalriVia.FTComponent c in circ.Components)
                    {
                        c.GraphProps._f2666_();

                        if ((c.GraphProps.layer == 0) && (c.GraphProps.text_box != null) && (c.GraphProps.text_box._f2775_ == true))
                            c.GraphProps._f2666_();
                    }

                    mainWindow.InvalidateAllViews(circ, false);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Deletes the temporary frame file in `_f1e64_` if it exists, ignoring any failure to
        /// delete. The field is cleared in every case.
        /// </summary>
        private void _f1e99_()
        {
            try
            {
                if ((!string.IsNullOrEmpty(_f1e64_)) && (System.IO.File.Exists(_f1e64_)))
                    System.IO.File.Delete(_f1e64_);
            }
            catch
            {
            }
            
            _f1e64_ = null;
        }
        /// <summary>
        /// Edits the drawing frame. With the DrawingFrameEditor feature, the user chooses between
        /// the external file and the embedded frame. A missing external file can fall back to the
        /// embedded frame, which is written to a temporary file in `_f1e64_`. An existing file is
        /// then edited after confirmation; the confirmation is skipped for the temporary file.
        /// Without the editor, or when the file is not editable, the dialog closes with OK and
        /// `_f1cf1_` set.
        /// </summary>
        private void _f1d00_(object sender, System.EventArgs e)
        {
            try
            {
                string fn = textBoxFramePath.Text;

                string old_file_name = fn;
                bool file_exists = System.IO.File.Exists(fn);
                bool embedded_frame_set = ((circ != null) && (!string.IsNullOrEmpty(circ._f210e_._f25d9_)));

                bool skip_message = false;
                bool new_file_name = false;

                if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.DrawingFrameEditor))
                {
                    if (file_exists)
                    {
                        if (embedded_frame_set)
                        {
                            string s = "~OptionEditExternalDrawingFrameTemplate";
                            string s1 = System.IO.Path.Combine(GalriVia.SharedResources.ProgramDirectory, "frm");

                            // This is a case-insensitive prefix test. For a program folder
                            // "C:\App", any path starting with "c:\app\frm" gets the copy-and-edit
                            // prompt and sets `new_file_name`.
                            if (fn.ToLower().StartsWith(s1.ToLower()))
                            {
                                s = "~OptionCreateCopyAndEditDrawingFrame";
                                new_file_name = true;
                            }

                            // Cancelling this source choice abandons the edit. Choosing `_fc96_`
                            // clears the path so that the embedded frame is edited instead.
                            FrameSourceDialog extFile = new FrameSourceDialog("FluidDraw Demo", s);

                            if (extFile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                if (extFile._fc96_)
                                    fn = textBoxFramePath.Text = "";
                            }
                            else
                                return;
                        }
                    }

                    if ((!string.IsNullOrEmpty(fn)) && (!file_exists))
                    {
                        if (embedded_frame_set)
                        {
                            // A path to a missing file with an embedded frame present asks whether
                            // to edit the embedded frame instead. Answering No abandons the edit.
                            if (System.Windows.Forms.MessageBox.Show(GalriVia.SharedResources.TransProg("~QuestionDrawingFrameNotFoundEditEmbeddedInstead"), "FluidDraw Demo", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                                fn = textBoxFramePath.Text = "";
                            else
                                return;
                        }
                    }

                    if (!System.IO.File.Exists(fn))
                    {
                        if (embedded_frame_set)
                        {
                            // An existing temporary file is reused, so repeated edits in one
                            // session continue from the earlier temporary copy.
                            if ((string.IsNullOrEmpty(_f1e64_)) || (!System.IO.File.Exists(_f1e64_)))
                            {
                                GalriVia.FTFileIO tmpFc = new GalriVia.FTFileIO(circ._f808_);
                                string tempFile = System.IO.Path.GetTempFileName();
                                GalriVia.FTCircuit fd_circuit = new GalriVia.FTCircuit(circ._f808_, circ.Clone(true, true, true));
                                fd_circuit._f210e_._f25d9_ = circ._f210e_._f25d9_;
                                tmpFc._f370f_ = true;
                                tmpFc._f387d_(tempFile, fd_circuit, null, true, false);
                                // `_f1e99_` clears any stale temporary path before the new
                                // temporary file's path is stored.
                                _f1e99_();
                                _f1e64_ = tempFile;
                            }

                            fn = _f1e64_;
                            skip_message = true;
                        }
                    }
                }

                if (System.IO.File.Exists(fn))
                {
                    if ((skip_message == true) || (System.Windows.Forms.MessageBox.Show(GalriVia.SharedResources.TransProg("~QuestionConfirmEditDrawingFrame"), "FluidDraw Demo", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes))
                    {
                        // The frame editor is used only when the feature is available and
                        // `IsEditable(fn)` accepts the file. Otherwise control goes to the
                        // close-with-OK path below.
                        if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.DrawingFrameEditor) && ValdeVan.EvviVan.DrawingFrame.Controls.DrawingFrameEditor.IsEditable(fn))
                        {
                            GalriVia.FTProject ftProject = null;
                            string s = System.IO.Path.Combine(GalriVia.SharedResources.ProgramDirectory, "frm");
                            
                            if (ftProject == null)
                                ftProject = xml._f385c_(System.IO.Path.Combine(s, "frames.prj"), null);

                            if (ftProject == null)
                                ftProject = xml._f385c_(System.IO.Path.Combine(s, mainWindow.SharedSettings._f110a_ + "\\frames.prj"), null);

                            ValdeVan.EvviVan.DrawingFrame.Controls.DrawingFrameEditor dfe = _cc4_._f1d01_(mainWindow.SharedSettings, ftProject, null, false);
                            // The second argument is true unless a copy of a frame from the
                            // program's `frm` folder was requested.
                            dfe.LoadDrawingFrame(fn, (new_file_name == false));
                        
                            System.Windows.Forms.DialogResult dr = dfe.ShowDialog(this);
                            string old_file_name_lower = textBoxFramePath.Text.ToLower();

                            if (dr == System.Windows.Forms.DialogResult.OK)
                            {
                                try
                                {
                                    if (textBoxFramePath.Text.ToLower() == old_file_name_lower)
                                        _f83b_();
                                }
                                catch
                                {
                                }

                                // After OK, the edited file's name replaces `fn`. The path box is
                                // updated only when no temporary copy is in use, so an edited
                                // embedded frame does not appear as an external path.
                                fn = dfe.FileName;

                                if (_f1e64_ == null)
                                    textBoxFramePath.Text = fn;

                                _f1e6f_(fn);

                                // These flags record that the frame was edited in place rather
                                // than handed back to the caller through the close path.
                                _f1cf1_ = false;
                                _f1e62_ = true;
                                _f1e69_ = true;
                            }
                            else if (_f1e64_ != null)
                            {
                                // When the temporary copy's edit is cancelled, the original path
                                // text is restored and the temporary file is deleted.
                                textBoxFramePath.Text = old_file_name;
                                _f1e99_();
                            }

                            return;
                        }

                        // DialogResult is set and `_f27_` runs before Close. `_f1cf1_` marks that
                        // the dialog ended so the frame can be edited elsewhere.
                        this.DialogResult = System.Windows.Forms.DialogResult.OK;
                        _f27_(sender, e);
                        _f1cf1_ = true;
                        Close();
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// `_f1ee3_` and `_f1ee2_` are usable only while `_f1ee5_` is checked.
        /// </summary>
        private void _f1e9f_(object sender, System.EventArgs e)
        {
            _f1ee3_.Enabled = _f1ee5_.Checked;
            _f1ee2_.Enabled = _f1ee5_.Checked;
        }
        /// <summary>
        /// Shows the `_f667_` value that applies: when `_f1eee_` is checked, the local value is
        /// nulled so `_f212c_` or `_f3272_` returns the inherited one, and then the value is
        /// restored. A null result shows as empty, and the text box is disabled while inheriting.
        /// </summary>
        private void _f1ea0_(object sender, System.EventArgs e)
        {
            string pid = "";

            if (circ != null)
            {
                string old_pid = circ._f667_;

                if (_f1eee_.Checked == true)
                    circ._f667_ = null;

                pid = circ._f212c_(prj);
                circ._f667_ = old_pid;
            }
            else if (node != null)
            {
                string old_pid = node._f667_;

                if (_f1eee_.Checked == true)
                    node._f667_ = null;

                pid = node._f3272_();
                node._f667_ = old_pid;
            }

            _f1eef_.Text = (pid == null) ? "" : pid;
            _f1eef_.Enabled = !_f1eee_.Checked;
        }
        /// <summary>
        /// Uses the same pattern as `_f1ea0_` for `_f669_`, driven by `_f1eec_` and shown in
        /// `_f1eed_`.
        /// </summary>
        private void _f1ea2_(object sender, System.EventArgs e)
        {
            string cn = "";

            if (circ != null)
            {
                string old_cn = circ._f669_;

                if (_f1eec_.Checked == true)
                    circ._f669_ = null;

                cn = circ._f212d_(prj);
                circ._f669_ = old_cn;
            }
            else if (node != null)
            {
                string old_cn = node._f669_;

                if (_f1eec_.Checked == true)
                    node._f669_ = null;

                cn = node._f3273_();
                node._f669_ = old_cn;
            }

            _f1eed_.Text = (cn == null) ? "" : cn;
            _f1eed_.Enabled = !_f1eec_.Checked;
        }
        /// <summary>
        /// Uses the same pattern as `_f1ea0_` for `_f668_`, driven by `_f1eea_` and shown in
        /// `_f1eeb_`.
        /// </summary>
        private void _f1ea3_(object sender, System.EventArgs e)
        {
            string cd = "";

            if (circ != null)
            {
                string old_cd = circ._f668_;

                if (_f1eea_.Checked == true)
                    circ._f668_ = null;

                cd = circ._f212e_(prj);
                circ._f668_ = old_cd;
            }
            else if (node != null)
            {
                string old_cd = node._f668_;

                if (_f1eea_.Checked == true)
                    node._f668_ = null;

                cd = node._f3274_();
                node._f668_ = old_cd;
            }

            _f1eeb_.Text = (cd == null) ? "" : cd;
            _f1eeb_.Enabled = !_f1eea_.Checked;
        }
        /// <summary>
        /// Passes the three resolved values from the text boxes to the format control as example
        /// ids. The second-to-last and last slots are null.
        /// </summary>
        private void _f1ea4_(object sender, System.EventArgs e)
        {
            designationFormatControl.SetExampleIds(_f1eef_.Text, _f1eed_.Text, null, _f1eeb_.Text, null);
        }
        /// <summary>
        /// Applies only to the project root, where there is no `circ` and `node` has no parent.
        /// Single-file saving is refused while `prj._f3299_()` is true. Unchecking it while
        /// `_f1ef2_` is on asks whether to drop `_f1ef2_`; answering No re-checks single-file
        /// saving. The two dependent controls follow the final state.
        /// </summary>
        private void _f1ea5_(object sender, System.EventArgs e)
        {
            if ((circ == null) && (node.Parent == null) && (checkBoxSaveProjectAsSingleFile.Checked == true) && prj._f3299_())
            {
                checkBoxSaveProjectAsSingleFile.Checked = false;
                System.Windows.Forms.MessageBox.Show(GalriVia.SharedResources.TransProg("~MessageWarningUnableToArchiveProject"), "FluidDraw Demo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return;
            }

            if ((circ == null) && (node.Parent == null))
            {
                if ((checkBoxSaveProjectAsSingleFile.Checked == false) && (_f1ef2_.Checked == true))
                {
                    if (System.Windows.Forms.MessageBox.Show(GalriVia.SharedResources.TransProg("~QuestionSaveProjectUnencrypted"), "FluidDraw Demo", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                        _f1ef2_.Checked = false;
                    else
                        checkBoxSaveProjectAsSingleFile.Checked = true;
                }

                if ((checkBoxSaveProjectAsSingleFile.Checked == true) && (_f1ef2_.Checked == false))
                {
                    bool f = false;

                    // If single-file saving is on without `_f1ef2_` and any circuit in the tree
                    // has a password, the user is advised and moved to the encryption tab. This
                    // happens only when `_f1e6a_` is set.
                    foreach (GalriVia.FTCircuit c in prj.ProjectTree)
                    {
                        if (c.password != null)
                        {
                            f = true;
                            break;
                        }
                    }

                    if (f == true)
                    {
                        if (_f1e6a_)
                        {
                            System.Windows.Forms.MessageBox.Show(GalriVia.SharedResources.TransProg("~MessageAdviceSaveProjectEncrypted"), "FluidDraw Demo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                            tabControlSettings.SelectedTab = tabEncryption;
                        }
                    }
                }
            }

            _f1b52_.Enabled = checkBoxSaveProjectAsSingleFile.Checked;
            _f1ce9_.Enabled = !checkBoxSaveProjectAsSingleFile.Checked;
        }
        /// <summary>
        /// This mirrors `_f1ea5_` at the project root. Checking `_f1ef2_` while single-file saving
        /// is off, with `_f1e6a_` set, asks to turn single-file saving on; declining unchecks
        /// `_f1ef2_`. `_fcef_` follows `_f1ef2_`.
        /// </summary>
        private void _f1ea7_(object sender, System.EventArgs e)
        {
            if ((circ == null) && (node.Parent == null) && (_f1ef2_.Checked == true) && (checkBoxSaveProjectAsSingleFile.Checked == false) && (_f1e6a_))
            {
                if (System.Windows.Forms.MessageBox.Show(GalriVia.SharedResources.TransProg("~QuestionSaveProjectAsSingleFile"), "FluidDraw Demo", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                    checkBoxSaveProjectAsSingleFile.Checked = true;
                else
                    _f1ef2_.Checked = false;
            }

            _fcef_.Enabled = _f1ef2_.Checked;
        }
        /// <summary>
        /// Refills the form combo with the entries that `_f2593_` returns for the text in `_f1957_`
        /// and `_f80c_`. The previous selection is kept by matching ToString, and the first item is
        /// selected otherwise. Because the list is cleared first, a failed lookup leaves the combo
        /// empty, and it is then disabled.
        /// </summary>
        private void _f1919_(object sender, System.EventArgs e)
        {
            string df1 = _faaf_.Text;
            _faaf_.Items.Clear();

            string l = _f1957_.Text;

            try
            {
                GalriVia.DkiDatabase.LanguageEntry[] desigForms = GalriVia.SharedResources._f2593_(l, _f80c_);

                if (desigForms != null)
                {
                    foreach (GalriVia.DkiDatabase.LanguageEntry df in desigForms)
                    {
                        _faaf_.Items.Add(df);

                        if (df1 == df.ToString())
                            _faaf_.SelectedItem = df;
                    }

                    if (_faaf_.SelectedIndex < 0)
                        _faaf_.SelectedIndex = 0;
                }
            }
            catch
            {
            }

            _faaf_.Enabled = (!_faae_.Checked && (_faaf_.Items.Count > 0));
        }
        /// <summary>
        /// Puts the string kept in the cell's Tag back as its value, so a translation shown by
        /// `_f9a8_` is replaced by the stored text. The translation-table button is enabled only
        /// when the grid's Tag is set.
        /// </summary>
        private void _f1ea8_(object sender, System.Windows.Forms.DataGridViewCellCancelEventArgs e)
        {
            try
            {
                if ((dataGridViewFrames.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag != null) && (dataGridViewFrames.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag is string))
                {
                    // restore value before edit
                    dataGridViewFrames.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = (string)dataGridViewFrames.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag;
                }

                toolStripButtonShowTranslationTable.Enabled = (dataGridViewFrames.Tag == null) ? false : true;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Records the cell's value in its Tag, then shows a translation when the grid's Tag holds
        /// a LanguageColumn containing that value. For example, if the value is "Title" and
        /// Translations maps "Title" to "Titel", the cell shows "Titel" on the Info colour while
        /// Tag keeps "Title".
        /// </summary>
        private void _f9a8_(System.Windows.Forms.DataGridViewCell cell)
        {
            try
            {
                bool hl = false;

                if (cell.Tag == null)
                    cell.Tag = cell.Value;

                if ((cell.Tag != null) && (cell.Tag is string))
                {
                    cell.Tag = cell.Value;

                    if ((dataGridViewFrames.Tag != null) && (dataGridViewFrames.Tag is GalriVia.SharedResources.LanguageColumn))
                    {
                        GalriVia.SharedResources.LanguageColumn searchTable = (GalriVia.SharedResources.LanguageColumn)dataGridViewFrames.Tag;

                        if (searchTable != null)
                        {
                            // The cast throws if the cell value is not a string. The catch then
                            // leaves the cell's style unchanged.
                            string s = (string)cell.Value;

                            if (searchTable.Translations.ContainsKey(s))
                            {
                                hl = true;
                                cell.Value = searchTable.Translations[s];
                            }
                        }
                    }
                }

                // The style is copied first, so changing BackColor affects only this cell and not
                // a style object shared with other cells.
                cell.Style = new System.Windows.Forms.DataGridViewCellStyle(cell.Style);

                if (hl)
                    cell.Style.BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Info);
                else
                    cell.Style.BackColor = dataGridViewFrames.DefaultCellStyle.BackColor;
            }
            catch
            {
            }
        }
        /// <summary>
        /// After a cell value changes, the translation is re-applied through `_f9a8_`, skipping
        /// header positions where an index is -1. The translation-table button is then disabled.
        /// </summary>
        private void _f1ea9_(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            try
            {
                if ((e.RowIndex >= 0) && (e.ColumnIndex >= 0))
                    _f9a8_(dataGridViewFrames.Rows[e.RowIndex].Cells[e.ColumnIndex]);

                toolStripButtonShowTranslationTable.Enabled = false;
            }
            catch
            {
            }
        }
    }
}
