using System;
using System.IO;
using System.IO.Ports;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
namespace EvviVan
{
    public partial class CircuitSettingsDialog : Form
    {
        /// <summary>
        /// Fills the dialog from either a circuit (circ) or a project node; the circuit branch wins
        /// when both are set. Layout is suspended for the whole fill and resumed before the
        /// requested tab is selected.
        /// </summary>
        public void _f72_()
        {
            SuspendLayout();
            dataGridViewFrames.Rows.Clear();

            System.Collections.ArrayList manualMergedFromParent = null;
            GalriVia._c122_ advancedPhysicalProp = null;
            // Each feature that is not licensed removes its tab before any control on it is
            // filled.
            if (!GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.CustomLanguages)) _f60_(_f1938_);
            if (!GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_._c137_)) _f60_(_f1950_);
            if (!GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.CrossReferences)) _f60_(_f195f_);
            // Both tabs are removed here and again unconditionally just below, so the licence
            // check has no visible effect on them.
            if (!GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.AdvancedPhysicalProperties)) { _f60_(_f1efc_); _f60_(_f1989_); }
            _f60_(_f197a_);
            _f60_(_f1984_);
            _f60_(_f1efc_);
            _f60_(_f1989_);

            // False means a new item: a root node with no parent, or a circuit not contained in
            // the project's root. Despite the name, false is the case where inherit options are
            // disabled and cleared.
            bool settingsAreReadOnly = true;
            if (circ == null && node.Parent == null) settingsAreReadOnly = false;
            if (circ != null) if (prj == null || prj.ProjectTree == null || !prj.ProjectTree._f20a1_(circ)) settingsAreReadOnly = false;

            // The cross-reference control is loaded from the circuit when there is one, otherwise
            // from the node.
            if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.CrossReferences)) if (circ != null) _f1ef5_.SetFormat(circ._f1108_, circ._f1109_); else _f1ef5_.SetFormat(node._f1108_, node._f1109_);

            if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.CustomLanguages)) _f876_();
            if (circ != null)
            {
                // A circuit that belongs to the current project while the project flag is set
                // keeps its file name fixed, so the name box is read-only and its button disabled.
                if(prj != null && prj.ProjectTree != null &&  prj.project_is_directory && prj.ProjectTree._f20a1_(circ))
                {
                    textBoxFileName.ReadOnly = true;
                    _f9fb_.Enabled = false;
                }
                _f60_(_f1edc_);  // URL

                DescriptionTextBox.Text = circ.description;
                _f1ecc_();
                _f1ef6_.Text = circ._f2106_;
                // Same condition as above, inverted; a circuit held by such a project leaves the
                // file name box empty.
                if (prj == null || prj.ProjectTree == null ||  !prj.project_is_directory || !prj.ProjectTree._f20a1_(circ))
                    textBoxFileName.Text = circ.file_name;

                if (node != null)
                {
                    manualMergedFromParent = _f1e71_(node);
                }
                advancedPhysicalProp = circ._f210e_;

                if (_f80c_ != null)
                {
                    // The language list is rebuilt from the available entries and the entry whose
                    // ident matches the circuit's language is preselected.
                    string languageIdent = circ._f212a_(prj);
                    foreach (GalriVia.DkiDatabase.LanguageEntry entry in _f80c_)
                    {
                        GalriVia.DkiDatabase.LanguageEntry item = new GalriVia.DkiDatabase.LanguageEntry();
                        item.ident = entry.ident;
                        item._f1fc4_ = entry._f1fc4_;

                        string shortName = GalriVia.SharedResources.TransProg(entry._f1fc4_);
                        string longName = GalriVia.SharedResources.TranslateTo(entry._f1fc4_, entry.ident);
                        // When translation and long name agree only one is shown, to avoid "X -
                        // X".
                        if (shortName == longName) item._f1fc5_ = shortName;
                        else item._f1fc5_ = shortName + " - " + longName;

                        _f1b51_.Items.Add(item);
                        if (languageIdent == item.ident) _f1b51_.SelectedItem = item;
                    }
                }
                // A null language reference means the value is inherited: the inherit box is
                // checked and the language list disabled.
                if (circ._f110c_ == null)
                {
                    _faae_.Checked = true;
                    _f1b51_.Enabled = false;
                }
                // Values are rounded to two decimals before display, so 210.004 shows as 210.
                _ff73_.Text = string.Format("{0:G}", Math.Round(circ.PageFormat._f1407_, 2));
                _ff72_.Text = string.Format("{0:G}", Math.Round(circ.PageFormat._f25ff_, 2));

                if (circ.PageFormat.unit == GalriVia.FTUnitLength.Unit_mm) _fbd9_.SelectedIndex = 0;
                else if (circ.PageFormat.unit == GalriVia.FTUnitLength.Unit_cm) _fbd9_.SelectedIndex = 1;
                else if (circ.PageFormat.unit == GalriVia.FTUnitLength.Unit_in) _fbd9_.SelectedIndex = 2;

                // Paper sizes are matched with a tolerant compare in order; the first six use the
                // metric fields in millimetres (148x210 up to 841x1189), the rest use the inch
                // fields (8.5x11 up to 34x44). Order matters because 8.5 appears twice.
                if (GalriVia.FTCompare.AlmostEqual(circ.PageFormat._f2603_, 148) && GalriVia.FTCompare.AlmostEqual(circ.PageFormat._f2605_, 210)) comboBoxPaperSize.SelectedIndex = 0;
                else if (GalriVia.FTCompare.AlmostEqual(circ.PageFormat._f2603_, 210) && GalriVia.FTCompare.AlmostEqual(circ.PageFormat._f2605_, 297)) comboBoxPaperSize.SelectedIndex = 1;
                else if (GalriVia.FTCompare.AlmostEqual(circ.PageFormat._f2603_, 297) && GalriVia.FTCompare.AlmostEqual(circ.PageFormat._f2605_, 420)) comboBoxPaperSize.SelectedIndex = 2;
                else if (GalriVia.FTCompare.AlmostEqual(circ.PageFormat._f2603_, 420) && GalriVia.FTCompare.AlmostEqual(circ.PageFormat._f2605_, 594)) comboBoxPaperSize.SelectedIndex = 3;
                else if (GalriVia.FTCompare.AlmostEqual(circ.PageFormat._f2603_, 594) && GalriVia.FTCompare.AlmostEqual(circ.PageFormat._f2605_, 841)) comboBoxPaperSize.SelectedIndex = 4;
                else if (GalriVia.FTCompare.AlmostEqual(circ.PageFormat._f2603_, 841) && GalriVia.FTCompare.AlmostEqual(circ.PageFormat._f2605_, 1189)) comboBoxPaperSize.SelectedIndex = 5;

                else if (GalriVia.FTCompare.AlmostEqual(circ.PageFormat._f2604_, 8.5) && GalriVia.FTCompare.AlmostEqual(circ.PageFormat._f2606_, 11)) comboBoxPaperSize.SelectedIndex = 6;
                else if (GalriVia.FTCompare.AlmostEqual(circ.PageFormat._f2604_, 8.5) && GalriVia.FTCompare.AlmostEqual(circ.PageFormat._f2606_, 14)) comboBoxPaperSize.SelectedIndex = 7;
                else if (GalriVia.FTCompare.AlmostEqual(circ.PageFormat._f2604_, 11) && GalriVia.FTCompare.AlmostEqual(circ.PageFormat._f2606_, 17)) comboBoxPaperSize.SelectedIndex = 8;
                else if (GalriVia.FTCompare.AlmostEqual(circ.PageFormat._f2604_, 17) && GalriVia.FTCompare.AlmostEqual(circ.PageFormat._f2606_, 22)) comboBoxPaperSize.SelectedIndex = 9;
                else if (GalriVia.FTCompare.AlmostEqual(circ.PageFormat._f2604_, 22) && GalriVia.FTCompare.AlmostEqual(circ.PageFormat._f2606_, 34)) comboBoxPaperSize.SelectedIndex = 10;
                else if (GalriVia.FTCompare.AlmostEqual(circ.PageFormat._f2604_, 34) && GalriVia.FTCompare.AlmostEqual(circ.PageFormat._f2606_, 44)) comboBoxPaperSize.SelectedIndex = 11;

                // A matched standard size selects the standard-size option; a size of index 6 or
                // above is an inch format, so the unit list is forced to index 2.
                if (comboBoxPaperSize.SelectedIndex >= 0)
                {
                    _f1ed9_.Checked = true;
                    _f1ed8_.Checked = false;
                    if (comboBoxPaperSize.SelectedIndex >= 6) _fbd9_.SelectedIndex = 2;
                }
                else
                {
                    _f1ed9_.Checked = false;
                    _f1ed8_.Checked = true;
                }

                if (circ.PageFormat._f2601_) _f1ee0_.Checked = true;
                _ff79_.Checked = circ.PageFormat._f2600_;
                _ff78_.Checked = !circ.PageFormat._f2600_;

                _f1e75_();

                if (circ._f211a_ == GalriVia.FTUnitLength.Unit_mm) _f1ee2_.SelectedIndex = 0;
                else if (circ._f211a_ == GalriVia.FTUnitLength.Unit_cm) _f1ee2_.SelectedIndex = 1;
                else if (circ._f211a_ == GalriVia.FTUnitLength.Unit_in) _f1ee2_.SelectedIndex = 2;

                // The three presets are labelled by the value 1.5 times the scale factor: 1 gives
                // 1.5 mm, 4/3 gives 2 mm, 5/3 gives 2.5 mm.
                _f1ee4_.Text = string.Format("M = {0} mm", 1.5);
                _f1ee6_.Text = string.Format("M = {0} mm", 2);
                _f1ee7_.Text = string.Format("M = {0} mm", 2.5);
                // Any factor not matching a preset selects the custom option; only then stay the
                // custom value and unit editable.
                if (GalriVia.FTCompare.AlmostEqual(circ._f1dc5_, 1)) _f1ee4_.Checked = true;
                else if (GalriVia.FTCompare.AlmostEqual(circ._f1dc5_, 1 + 1.0 / 3)) _f1ee6_.Checked = true;
                else if (GalriVia.FTCompare.AlmostEqual(circ._f1dc5_, 1.5 + 1.0 / 6)) _f1ee7_.Checked = true;
                else _f1ee5_.Checked = true;
                if (!_f1ee5_.Checked) _f1ee3_.Enabled = _f1ee2_.Enabled = false;

                // The custom box shows 1.5 times the factor in the circuit's unit, e.g. factor 2
                // gives 3 mm before conversion.
                _f1ee3_.Text = String.Format("{0}", GalriVia.FTConvert._f2fe8_(circ._f1dc5_ * 1.5, circ._f211a_));

                // For a new item with no inherited setting the inherit box is disabled; otherwise
                // it reflects the stored flag.
                if (!circ._f211b_ && !settingsAreReadOnly) _f1f03_.Enabled = false;
                else if (circ._f211b_) _f1f03_.Checked = true;

                designationFormatControl.SetDesignationFormat(circ._f2025_);
                _f1ee9_.Checked = circ._f2025_.inherit;
                designationFormatControl.Enabled = !circ._f2025_.inherit;

                // A null text means inherited; the inherit box is checked only for an existing
                // item, and is enabled only then.
                if (circ._f667_ != null) _f1eef_.Text = circ._f667_;
                else if (settingsAreReadOnly) _f1eee_.Checked = true;
                _f1eee_.Enabled = settingsAreReadOnly;

                if (circ._f669_ != null) _f1eed_.Text = circ._f669_;
                else if (settingsAreReadOnly) _f1eec_.Checked = true;
                _f1eec_.Enabled = settingsAreReadOnly;

                if (circ._f668_ != null) _f1eeb_.Text = circ._f668_;
                else if (settingsAreReadOnly) _f1eea_.Checked = true;
                _f1eea_.Enabled = settingsAreReadOnly;

                _f1ef4_.Checked = circ._f2026_;
                _f1ef5_.Enabled = !circ._f2026_;

                // Encryption is set per circuit only when the circuit is not stored inside the
                // active project; otherwise a note is shown and the password controls are
                // disabled.
                if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.Encryption))
                    if (prj == null || prj.ProjectTree == null || !prj.project_is_directory || !prj.ProjectTree._f20a1_(circ))
                    {
                        _f1ef3_.Visible = false;
                        if (circ.password != null && circ.password.Length > 0)
                        {
                            _fcef_.Text = circ.password;
                            _f1ef2_.Checked = true;
                            _fcef_.Enabled = true;
                        }
                        else
                        {
                            _f1ef2_.Checked = false;
                            _fcef_.Enabled = false;
                        }
                    }
                    else
                    {
                        _f1ce9_.Text = GalriVia.SharedResources.TransProg("~NoteEncryptCircuit");
                        _f1ef2_.Checked = false;
                        _f1ef2_.Enabled = false;
                        _fcef_.Enabled = false;
                    }

                if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.PageDivider))
                {
                    // Page-division state is copied into fields before the helper redraws from
                    // them. The last entry of each label list is shown when the reverse flag is
                    // set, the first otherwise, and an empty list gives an empty string.
                    _f1eaa_ = circ.PageDivision._f25cb_ == GalriVia.PageDivisionData._f25ca_._ea9_;

                    _f1ada_ = circ.PageDivision._f25c7_.Length;
                    _f1adb_ = GalriVia.PageDivisionData._f1ae1_(circ.PageDivision._f25c7_);
                    _f5fe_ = circ.PageDivision._f25d1_;
                    if (_f1ada_ > 0) if (_f5fe_) _f1adc_ = circ.PageDivision._f25c7_[_f1ada_ - 1]; else _f1adc_ = circ.PageDivision._f25c7_[0]; else _f1adc_ = "";

                    _f1add_ = circ.PageDivision._f25c9_.Length;
                    _f1ade_ = GalriVia.PageDivisionData._f1ae1_(circ.PageDivision._f25c9_);
                    _f5fb_ = circ.PageDivision._f25d0_;
                    if (_f1add_ > 0) if (_f5fb_) _f1adf_ = circ.PageDivision._f25c9_[_f1add_ - 1]; else _f1adf_ = circ.PageDivision._f25c9_[0]; else _f1adf_ = "";

                    _f1eac_ = circ.PageDivision._f1eac_;

                    _f1ead_();
                }
                else _f60_(_f1ef8_); // Page Division

                // Without a project, inherit boxes are all shown under the global option;
                // otherwise only checked ones stay visible so they can still be cleared.
                if (prj == null)
                    if (mainWindow.SharedSettings._f1110_)
                    {
                        _f1ee9_.Visible = true;
                        _f1ef4_.Visible = true;
                        _faae_.Visible = true;
                        _f1efd_.Visible = true;
                        _f1efe_.Visible = true;
                        _f1efb_.Visible = true;
                        _f1efa_.Visible = true;
                    }
                    else
                    {
                        _f1ee9_.Visible = _f1ee9_.Checked;
                        _f1ef4_.Visible = _f1ef4_.Checked;
                        _faae_.Visible = _faae_.Checked;
                        _f1efd_.Visible = _f1efd_.Checked;
                        _f1efe_.Visible = _f1efe_.Checked;
                        _f1efb_.Visible = _f1efb_.Checked;
                        _f1efa_.Visible = _f1efa_.Checked;
                    }
            }
            else if (node != null) // node != null
            {
                _f60_(_f1ef8_); // Page Division

                textBoxFileName.ReadOnly = true;
                _f9fb_.Enabled = false;

                // An empty node text defaults to the project file name without extension; prj must
                // be non-null here.
                if (node.text == null || node.text.Length < 1) node.text = System.IO.Path.GetFileNameWithoutExtension(prj.file_name);
                DescriptionTextBox.Text = node.text;
                _f1ecc_();
                _f1ef6_.Visible = _f1ef7_.Visible = false;
                // Hiding the side controls lets the description box extend to their right edge.
                DescriptionTextBox.Width = _f1ef6_.Right - DescriptionTextBox.Left;
                textBoxFileName.Text = prj.file_name;

                if (node.Parent != null)
                {
                    manualMergedFromParent = _f1e71_(node.Parent);
                }
                advancedPhysicalProp = node._f210e_;

                // Only a root node keeps the password tab.
                if (node.Parent != null) _f60_(tabEncryption);
                _f60_(_f1ed7_);
                if (_f80c_ != null)
                {
                    string languageIdent = node._f326d_();
                    foreach (GalriVia.DkiDatabase.LanguageEntry entry in _f80c_)
                    {
                        GalriVia.DkiDatabase.LanguageEntry item = new GalriVia.DkiDatabase.LanguageEntry();
                        item.ident = entry.ident;
                        item._f1fc4_ = entry._f1fc4_;
                        item._f1fc5_ = GalriVia.SharedResources.TranslateTo(entry._f1fc4_, entry.ident);
                        _f1b51_.Items.Add(item);
                        if (languageIdent == item.ident) _f1b51_.SelectedItem = item;
                    }
                }
                if (node._f110c_ == null)
                {
                    _faae_.Checked = true;
                    _f1b51_.Enabled = false;
                }

                // A root node that already has its own language hides the inherit box, since it
                // has nothing to inherit from.
                if (!mainWindow.SharedSettings._f1110_ && node._f110c_ != null && node.Parent == null) _faae_.Visible = false;
                // Only the project's root node shows the project flag and its dependent control;
                // other nodes lose the URL tab.
                if (prj != null && node == prj.ProjectTree)
                {
                    checkBoxSaveProjectAsSingleFile.Checked = prj.project_is_directory;
                    _f1b52_.Enabled = checkBoxSaveProjectAsSingleFile.Checked;
                }
                else _f60_(_f1edc_); // URL

                if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.BasicUnitLength))
                {
                    if (node._f211a_ == GalriVia.FTUnitLength.Unit_mm) _f1ee2_.SelectedIndex = 0;
                    else if (node._f211a_ == GalriVia.FTUnitLength.Unit_cm) _f1ee2_.SelectedIndex = 1;
                    else if (node._f211a_ == GalriVia.FTUnitLength.Unit_in) _f1ee2_.SelectedIndex = 2;

                    _f1ee4_.Text = string.Format("M = {0} mm", 1.5);
                    _f1ee6_.Text = string.Format("M = {0} mm", 2);
                    _f1ee7_.Text = string.Format("M = {0} mm", 2.5);
                    if (GalriVia.FTCompare.AlmostEqual(node._f1dc5_, 1)) _f1ee4_.Checked = true;
                    else if (GalriVia.FTCompare.AlmostEqual(node._f1dc5_, 1 + 1.0 / 3)) _f1ee6_.Checked = true;
                    else if (GalriVia.FTCompare.AlmostEqual(node._f1dc5_, 1.5 + 1.0 / 6)) _f1ee7_.Checked = true;
                    else _f1ee5_.Checked = true;
                    if (!_f1ee5_.Checked) _f1ee3_.Enabled = _f1ee2_.Enabled = false;

                    _f1ee3_.Text = String.Format("{0}", GalriVia.FTConvert._f2fe8_(node._f1dc5_ * 1.5, node._f211a_));
                    _f1ee8_.Visible = false;

                    // The root node has nothing to inherit, so without a stored inherit flag the
                    // box is disabled.
                    if (!node._f211b_ && node.Parent == null) _f1f03_.Enabled = false;
                    else if (node._f211b_) _f1f03_.Checked = true;
                }

                designationFormatControl.SetDesignationFormat(node._f2025_);
                if (!mainWindow.SharedSettings._f1110_ && !node._f2025_.inherit && node.Parent == null) _f1ee9_.Visible = false;
                _f1ee9_.Checked = node._f2025_.inherit;
                designationFormatControl.Enabled = !node._f2025_.inherit;

                if (node._f667_ != null) _f1eef_.Text = node._f667_;
                else if (settingsAreReadOnly) _f1eee_.Checked = true;
                _f1eee_.Enabled = settingsAreReadOnly;

                if (node._f669_ != null) _f1eed_.Text = node._f669_;
                else if (settingsAreReadOnly) _f1eec_.Checked = true;
                _f1eec_.Enabled = settingsAreReadOnly;

                if (node._f668_ != null) _f1eeb_.Text = node._f668_;
                else if (settingsAreReadOnly) _f1eea_.Checked = true;
                _f1eea_.Enabled = settingsAreReadOnly;

                if (!mainWindow.SharedSettings._f1110_ && !node._f2026_ && node.Parent == null) _f1ef4_.Visible = false;
                _f1ef4_.Checked = node._f2026_;
                _f1ef5_.Enabled = !node._f2026_;


                if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.Encryption))
                {
                    _f1ce9_.Text = GalriVia.SharedResources.TransProg("~NoteEncryptProject");
                    if (node.password != null && node.password.Length > 0)
                    {
                        _fcef_.Text = node.password;
                        _f1ef2_.Checked = true;
                        _fcef_.Enabled = true;
                    }
                    else
                    {
                        _f1ef2_.Checked = false;
                        _fcef_.Enabled = false;
                    }
                }
            }
            // New items cannot inherit physical properties, so the flag is cleared on the data
            // object itself and the box hidden. advancedPhysicalProp must be set by one of the
            // branches above, or this throws.
            if(!settingsAreReadOnly) // new cir
            {
                advancedPhysicalProp._f25da_ = _f1ed2_.Checked = false;
                _f1ed2_.Enabled = false;
                _f1ed2_.Visible = _f1ed2_.Enabled;
            }
            // When properties are not inherited, the stored file name is shown, or the helper
            // fills a default.
            if (advancedPhysicalProp._f25da_ && settingsAreReadOnly != false) _f1ed2_.Checked = true;
            else
            {
                if (!settingsAreReadOnly) _f1ed2_.Enabled = false;
                if (advancedPhysicalProp.file_name != null && advancedPhysicalProp.file_name.Length > 0)
                    textBoxFramePath.Text = advancedPhysicalProp.file_name;
                else _f83b_();
            }
            // File.Exists does not throw on bad paths, but the catch keeps the button disabled on
            // any failure. A circuit with loaded data enables it even without a file.
            try
            {
                _f1d18_.Enabled = System.IO.File.Exists(textBoxFramePath.Text) || (circ != null) && (circ._f210e_._f25d9_ != null);
            }
            catch { _f1d18_.Enabled = false; }

            try
            {
                _f1f04_.Enabled = System.IO.File.Exists(textBoxFramePath.Text);
            }
            catch { _f1f04_.Enabled = false; }


            _f1e72_(circ, node, manualMergedFromParent, new ArrayList());


            // Buttons are kept at the same distance from the bottom edge after the form height
            // changes.
            int h = Height;
            int d = h - ButtonOK.Location.Y;
            ButtonOK.Location = new Point(ButtonOK.Location.X, Height - d);
            ButtonCancel.Location = new Point(ButtonCancel.Location.X, Height - d);
            dataGridViewFrames.Height = _f1ed5_.Height - dataGridViewFrames.Margin.Bottom - toolStrip1.Height - toolStrip1.Margin.Bottom - dataGridViewFrames.Margin.Bottom;

            _f1e6a_ = true;

            ResumeLayout(false);
            // Selecting a tab that was removed above can fail, so errors are ignored and the
            // default tab stays.
            try
            {
                if (tab == CircuitSettingsDialog.StartTab._e78_) tabControlSettings.SelectedTab = _f1ed7_; // filename
                else if (tab == CircuitSettingsDialog.StartTab._e79_) tabControlSettings.SelectedTab = _f1938_;
                else if (tab == CircuitSettingsDialog.StartTab._e7a_) tabControlSettings.SelectedTab = _f1950_; // designer
                else if (tab == CircuitSettingsDialog.StartTab._e7b_) tabControlSettings.SelectedTab = _f1ef8_; // page division
                else if (tab == CircuitSettingsDialog.StartTab._e75_) tabControlSettings.SelectedTab = _f1ed5_; // physical properties
                else if (tab == CircuitSettingsDialog.StartTab._e7c_) tabControlSettings.SelectedTab = _f1edc_; // URL
                else if (tab == CircuitSettingsDialog.StartTab.TabBasicUnitLength) tabControlSettings.SelectedTab = _f1ee1_; // Default units
                else if (tab == CircuitSettingsDialog.StartTab.TabEncryption) tabControlSettings.SelectedTab = tabEncryption; // password
                else if (tab == CircuitSettingsDialog.StartTab._e7d_) tabControlSettings.SelectedTab = _f195f_; // cross refs
            }
            catch { }
            PerformLayout();
        }
        /// <summary>
        /// Fills the custom-language file list and selects the file and language stored on the
        /// circuit or node. Any failure leaves the lists partly filled.
        /// </summary>
        private void _f876_()
        {
            try
            {
                _faaf_.Enabled = false;

                if (_f11e2_ != null)
                {
                    // The leading empty entry stands for no custom file.
                    _f1957_.Items.Add("");
                    string strCustomFilename = circ != null ? circ._f2128_(prj) : node._f326b_();
                    try
                    {
                        // A relative name that does not exist as given is tried next to the
                        // circuit, then the project, then the node file; a later match replaces an
                        // earlier one.
                        if (!System.IO.File.Exists(strCustomFilename))
                        {
                            if (circ != null && !string.IsNullOrEmpty(circ.file_name) && strCustomFilename != null)
                            {
                                string candidate = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(circ.file_name), strCustomFilename);
                                if (System.IO.File.Exists(candidate)) strCustomFilename = candidate;
                            }
                            if (prj != null && !string.IsNullOrEmpty(prj.file_name) && strCustomFilename != null)
                            {
                                string candidate = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(prj.file_name), strCustomFilename);
                                if (System.IO.File.Exists(candidate)) strCustomFilename = candidate;
                            }
                            if (node != null && !string.IsNullOrEmpty(node.file_name) && strCustomFilename != null)
                            {
                                string candidate = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(node.file_name), strCustomFilename);
                                if (System.IO.File.Exists(candidate)) strCustomFilename = candidate;
                            }
                        }
                    }
                    catch { }
                    foreach (string fileName in _f11e2_)
                    {
                        _f1957_.Items.Add(fileName);
                        // File names are compared without regard to case.
                        if (!string.IsNullOrEmpty(strCustomFilename) && strCustomFilename.ToUpper() == fileName.ToUpper())
                            _f1957_.SelectedItem = fileName;
                    }
                    // A file not in the known list is appended so the stored choice is still
                    // shown.
                    if (!string.IsNullOrEmpty(strCustomFilename) && _f1957_.SelectedItem == null)
                    {
                        _f1957_.Items.Add(strCustomFilename);
                        _f1957_.SelectedItem = strCustomFilename;
                    }
                    string selectedLanguage = circ != null ? circ._f2129_(prj) : node._f326c_();
                    if (!string.IsNullOrEmpty(selectedLanguage))
                    {
                        foreach (GalriVia.DkiDatabase.LanguageEntry entry in _faaf_.Items)
                            if (entry._f1fc4_ == selectedLanguage)
                            {
                                _faaf_.SelectedItem = entry;
                                break;
                            }
                    }
                }
            }
            catch { }
        }
    }
}
