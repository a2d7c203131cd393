/*
 * Commits the values entered in a circuit settings dialog when it is accepted. They go into the
 * circuit object circ or, when circ is null, into the project tree node node. The handler first
 * checks the attribute grid for names that repeat with different values. It then copies the
 * password, file name, description, user attributes and identification choices into the target,
 * and renames stored references through _f2163_ when a name changed. After that it writes the
 * frame path and external flag to the circuit page, raises changed flags, and applies page format,
 * grid spacing, designation and cross-reference options. When input needs correcting it sets
 * DialogResult to None and returns, which keeps the dialog open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using GalriVia;

namespace EvviVan
{
    public partial class CircuitSettingsDialog : Form
    {
        /// <summary>
        /// Accept handler with a fixed order: validation, collection into circ or node, the circuit
        /// page, changed flags, then options. Any step can cancel the close by setting DialogResult
        /// to None and returning, and the steps after it are then skipped. An exception that
        /// escapes the inner handlers reaches the outermost empty catch, so the rest of the handler
        /// is skipped without a message.
        /// </summary>
        private void _f27_(Object sender, EventArgs e)
        {
            // Everything below runs inside this try, so an exception anywhere ends the handler
            // quietly instead of reaching the form's caller.
            try
            {
                // A string in the description box's Tag replaces the visible text before anything
                // is read. Every later use of DescriptionTextBox.Text, including password prompts
                // and generated file names, sees the Tag value.
                if (DescriptionTextBox.Tag is String)
                    DescriptionTextBox.Text = (string)DescriptionTextBox.Tag;

                #region Check User-Defined Attributes

                // Any exception during the duplicate scan, such as a fourth cell that holds a
                // non-bool value, abandons the scan and lets saving continue.
                try
                {
                    // Maps each attribute name to the first value seen for it. A later row is
                    // compared only against that first value.
                    Dictionary<string, string> table_1 = new Dictionary<string, string>();
                    foreach (DataGridViewRow _row_ in dataGridViewFrames.Rows)
                    {
                        // _f1e6c_ yields the attribute name for a row. Rows without a usable name
                        // are skipped here and again when attributes are rebuilt, so they never
                        // reach the target.
                        string key = _f1e6c_(_row_);
                        if (key == null)
                            continue;
                        // Rows whose fourth cell is true are left out of the duplicate check. The
                        // rebuild loop records those names in usedNames instead of creating new
                        // attributes for them.
                        if (_row_.Cells[3].Value != null && (bool)_row_.Cells[3].Value)
                            continue;
                        if (string.IsNullOrEmpty(key))
                            continue;
                        // An empty cell counts as "", so two rows with the same name and both
                        // values empty are not reported.
                        string value = _row_.Cells[1].Value == null ? "" : _row_.Cells[1].Value.ToString();
                        // A repeated name is reported only when its value differs from the first
                        // occurrence. For example, rows ("Author","A") and ("Author","B") raise
                        // the question, while two rows ("Author","A") pass silently.
                        if (table_1.ContainsKey(key) && table_1[key] != value)
                        {
                            string message = key + System.Environment.NewLine + System.Environment.NewLine;
                            message += SharedResources.TransProg("~QuestionAcceptDuplicatedAttributeName");
                            // Yes accepts the duplicate and continues the scan. No falls through
                            // to cancel the close so the user can edit the grid.
                            if (MessageBox.Show(message, "FluidDraw Demo", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                continue;
                            }
                            // Setting the form's DialogResult back to None keeps a modal WinForms
                            // dialog from closing after the accept click.
                            DialogResult = DialogResult.None;
                            return;
                        }
                        // Only the first value per name is stored. A third row with the same name
                        // is therefore still compared against the first one.
                        if (!table_1.ContainsKey(key))
                            table_1.Add(key, value);
                    }
                }
                catch
                {
                }
                #endregion

                // Filled from circ or from node further down and used unconditionally in the Apply
                // Values region. Both branches must assign it.
                _c122_ circuit_page = null;
                // Starts as true and is never set to false, so circ.SetChangedFlag runs for every
                // accepted circuit that reaches the flag step.
                bool file_changed = true;
                // Raised when attributes are added or change value, when inherited entries are
                // newly flagged, or when a rename through _f2163_ reports a change. It also marks
                // the parent tree node.
                bool attr_changed = false;

                #region Get Applied Values

                // Circuit branch. The else branch below repeats most of this work for a tree node,
                // but in a different order: there the password is handled last.
                if (circ != null)
                {
                    // Simulation Information

                    circ.Lock();

                    // Password

                    if (SharedResources._f24ff_(SharedResources._f24f9_.Encryption))
                    {
                        // Password handling runs only when the encryption feature is enabled and
                        // the encryption checkbox is ticked. A non-empty new password must be
                        // typed again identically before it is stored.
                        if (_f1ef2_.Checked)
                        {
                            // An empty password with encryption ticked goes to the warning in the
                            // else part instead of the retype loop.
                            if (_fcef_.Text.Length > 0)
                            {
                                // The retype prompt appears only when the entered password differs
                                // from the stored one, so accepting again with an unchanged
                                // password asks for nothing.
                                if (circ.password == null || _fcef_.Text != circ.password)
                                {
                                    bool correct_pwd = false;
                                    PasswordDialog f = new PasswordDialog("~TitleRetypePassword", textBoxFileName.Text, DescriptionTextBox.Text);
                                    // Switches to the encryption tab so the user sees the field
                                    // being confirmed while the retype dialog is open.
                                    tabControlSettings.SelectedTab = tabEncryption;
                                    // The same PasswordDialog is shown again after each mismatch.
                                    // The loop ends only on a match or when the user leaves the
                                    // dialog with anything but OK.
                                    while (f.ShowDialog() == DialogResult.OK)
                                    {
                                        if (f.password == _fcef_.Text)
                                        {
                                            circ.password = _fcef_.Text;
                                            correct_pwd = true;
                                            break;
                                        }
                                    }
                                    // A cancelled retype keeps the settings dialog open, and the
                                    // previous password stays in circ.
                                    if (!correct_pwd)
                                    {
                                        DialogResult = DialogResult.None;
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                tabControlSettings.SelectedTab = tabEncryption;
                                // OK here means "let me enter a password": the dialog stays open.
                                // Cancel continues the save without a password change and shows a
                                // notice that the file is not encrypted.
                                if (MessageBox.Show(SharedResources.TransProg("~MessageEnterPassword"), "FluidDraw Demo", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
                                {
                                    DialogResult = DialogResult.None;
                                    return;
                                }
                                MessageBox.Show(SharedResources.TransProg("~MessageFileNotEncrypted"), "FluidDraw Demo", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }
                        }
                        else if (tabControlSettings.TabPages.Contains(tabEncryption))
                            circ.password = null;
                    }

                    // File Name

                    try
                    {
                        if (textBoxFileName.Text != null && textBoxFileName.Text.Length > 0)
                        {
                            // The comparison ignores case, so changing only the letter case of the
                            // path skips the existence check and the write test below. The new
                            // spelling is still stored.
                            if (circ.file_name.ToLowerInvariant() != textBoxFileName.Text.ToLowerInvariant())
                            {
                                // An exception thrown while checking the new path is ignored, and
                                // the name is still assigned below.
                                try
                                {
                                    // An existing target file needs explicit confirmation to be
                                    // replaced. Any answer but Yes keeps the dialog open.
                                    if (System.IO.File.Exists(textBoxFileName.Text))
                                    {
                                        DialogResult ds = MessageBox.Show(SharedResources.TransProg("~QuestionConfirmReplace"), "FluidDraw Demo", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                        if (ds != DialogResult.Yes)
                                        {
                                            DialogResult = DialogResult.None;
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        // For a path that does not exist yet, the file is created
                                        // and deleted again to prove that the location is writable
                                        // before the name is accepted.
                                        try
                                        {
                                            // File.Create throws for invalid names, missing
                                            // directories or denied access. That exception leads
                                            // to the catch below, which marks the path red.
                                            System.IO.FileStream fs = System.IO.File.Create(textBoxFileName.Text);
                                            if (!fs.CanWrite)
                                            {
                                                MessageBox.Show(SharedResources.TransProg("~MessageFailedToSaveFile"), "FluidDraw Demo", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                                DialogResult = DialogResult.None;
                                                return;
                                            }
                                            // The stream is closed before Delete, because
                                            // File.Delete cannot remove a file that this process
                                            // still holds open.
                                            fs.Close();
                                            System.IO.File.Delete(textBoxFileName.Text);
                                        }
                                        catch
                                        {
                                            // The red text colour flags the field that caused the
                                            // rejection while the dialog stays open.
                                            textBoxFileName.ForeColor = System.Drawing.Color.Red;
                                            MessageBox.Show(SharedResources.TransProg("~MessageInvalidFilePath"), "FluidDraw Demo", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                            DialogResult = DialogResult.None;
                                            return;
                                        }
                                    }
                                }
                                catch
                                {
                                }
                            }
                            // The typed name is stored first. The block below may then replace it
                            // with a generated name.
                            circ.file_name = textBoxFileName.Text;
                            // add id
                            if (!System.IO.File.Exists(circ.file_name) && System.IO.Path.GetFileNameWithoutExtension(circ.file_name).ToLower().Contains("noname"))
                            {
                                // For a new, not yet existing file whose base name contains
                                // "noname" in any case, a name is built from the text of _f1ef6_,
                                // an underscore and the description, then passed through
                                // FTCircuit._f2030_. For example, "M1" and "Pump" give
                                // _f2030_("M1_Pump").
                                string filename = FTCircuit._f2030_(_f1ef6_.Text + "_" + DescriptionTextBox.Text);
                                // The generated name is placed in the directory of the typed path.
                                // A typed path without a directory part gives an empty directory,
                                // and Combine then returns the bare name.
                                circ.file_name = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(circ.file_name), filename);
                                // The generated name is rejected, and the typed path restored, if
                                // a file with that name already exists or _f2030_ produced an
                                // empty name.
                                if (System.IO.File.Exists(circ.file_name) || string.IsNullOrEmpty(filename))
                                    circ.file_name = textBoxFileName.Text;
                            }
                        }
                        else if (prj.project_is_directory)
                        {
                            // An empty file-name box is accepted only for directory projects.
                            // There the name is generated the same way and passed through _f2030_
                            // a second time.
                            string filename = FTCircuit._f2030_(_f1ef6_.Text + "_" + DescriptionTextBox.Text);
                            if (!string.IsNullOrEmpty(filename))
                                circ.file_name = FTCircuit._f2030_(filename);
                        }
                    }
                    catch
                    {
                    }

                    // Description

                    string desc_old = circ.description != null && circ.description.Length > 0 ? circ.description : circ.file_name;

                    // The description is taken from the text box, which may already hold the Tag
                    // value copied at the start. An empty description is stored as null, so later
                    // code falls back to the file name.
                    circ.description = DescriptionTextBox.Text;
                    if (circ.description.Length < 1)
                        circ.description = null;

                    // MCF File Name

                    circ._f2106_ = _f1ef6_.Text;

                    // Circuit Page

                    circuit_page = circ._f210e_;

                    // Component Attributes

                    List<FTComponent.ComponentAttribute> attrOld = null;
                    // The old list is copied before clearing because the grid rows reference
                    // entries of it through their Tag. The copy lets IDs be carried over and
                    // inherited entries be restored after the rebuild.
                    if (circ._f2ad1_ == null)
                        circ._f2ad1_ = new List<FTComponent.ComponentAttribute>(dataGridViewFrames.Rows.Count);
                    else
                    {
                        attrOld = new List<FTComponent.ComponentAttribute>(circ._f2ad1_);
                        circ._f2ad1_.Clear();
                    }
                    // Maps an old attribute name to its new name when a row's tagged attribute was
                    // renamed in the grid. These pairs are later pushed through _f2163_ so stored
                    // references follow the rename.
                    Hashtable renNames = new Hashtable();

                    // Names from rows marked in the fourth cell. Old attributes with these names
                    // are kept below as inherited entries instead of being rebuilt from the grid.
                    Dictionary<string, bool> usedNames = new Dictionary<string, bool>();

                    foreach (DataGridViewRow _row_ in dataGridViewFrames.Rows)
                    {
                        string key = _f1e6c_(_row_);
                        if (string.IsNullOrEmpty(key))
                            continue;
                        // Marked rows are not recreated from the grid. They only record that the
                        // old attribute of that name must survive.
                        if (_row_.Cells[3].Value != null && (bool)_row_.Cells[3].Value)
                        {
                            usedNames[key] = true;
                            continue;
                        }
                        // A key for which circ already returns a value is not added a second time.
                        if (circ.GetAttributeValue(key) != null)
                            continue;

                        // The row Tag holds the attribute that the row was loaded from. New rows
                        // have no Tag and therefore count as additions.
                        FTComponent.ComponentAttribute attr_old = (FTComponent.ComponentAttribute)_row_.Tag;
                        // Only the first rename of a given old name is recorded, so two rows
                        // loaded from the same attribute cannot map it to two targets.
                        if (attr_old != null)
                            if (attr_old.name != key)
                                if (!renNames.ContainsKey(attr_old.name))
                                    renNames.Add(attr_old.name, key);
                        string val_1 = _row_.Cells[1].Value == null ? "" : _row_.Cells[1].Value.ToString();
                        // A string in the value cell's Tag replaces the displayed value, so what
                        // is stored can differ from what the grid shows.
                        if (_row_.Cells[1].Tag != null)
                            if (_row_.Cells[1].Tag is String)
                                val_1 = (string)_row_.Cells[1].Tag;
                        // The fifth cell supplies the attribute's second value, with an empty cell
                        // stored as "".
                        string val_2 = _row_.Cells[4].Value == null ? "" : _row_.Cells[4].Value.ToString();
                        FTComponent.ComponentAttribute attr_new = new FTComponent.ComponentAttribute(key, val_1, val_2);
                        // The ID is carried over only when the tagged attribute really was in the
                        // previous list, so references by ID stay valid. A change of value, or a
                        // wholly new attribute, counts as an attribute change.
                        if (attr_old != null && attrOld != null && attrOld.Contains(attr_old))
                        {
                            attr_new.ID = attr_old.ID;
                            if (attr_old.value != attr_new.value)
                                attr_changed = true;
                        }
                        else
                            attr_changed = true;
                        circ._f2ad1_.Add(attr_new);
                    }

                    // Identification Field

                    _f1b19_ = circ._f110c_;
                    // These are fields of the dialog, not of circ. They start from the circuit's
                    // current identification values and are left for other code to read.
                    _f1e65_ = circ._f110d_;
                    _f1e66_ = circ._f110e_;
                    // The checkbox clears all three identification values at once.
                    if (_faae_.Checked)
                    {
                        _f1b19_ = null;
                        _f1e65_ = null;
                        _f1e66_ = null;
                    }
                    else
                    {
                        // Each combo box overrides its value only when a matching entry is
                        // selected. Otherwise the first two keep the circuit's current values.
                        if (_f1b51_.SelectedItem != null && _f1b51_.SelectedItem is DkiDatabase.LanguageEntry)
                        {
                            DkiDatabase.LanguageEntry definition = (DkiDatabase.LanguageEntry)_f1b51_.SelectedItem;
                            _f1b19_ = definition.ident;
                        }
                        if (_faaf_.SelectedItem != null && _faaf_.SelectedItem is DkiDatabase.LanguageEntry)
                        {
                            DkiDatabase.LanguageEntry definition = (DkiDatabase.LanguageEntry)_faaf_.SelectedItem;
                            _f1e65_ = definition._f1fc4_;
                        }
                        // Unlike the first two values, the third is cleared when no string item is
                        // selected, rather than kept from circ.
                        if (_f1957_.SelectedItem != null && _f1957_.SelectedItem is string)
                        {
                            string f_path = (string)_f1957_.SelectedItem;
                            _f1e66_ = f_path;
                        }
                        else
                            _f1e66_ = null;
                    }

                    // File & Component Attributes

                    string desc_new = circ.description != null && circ.description.Length > 0 ? circ.description : circ.file_name;

                    // The tree node holding this circuit, and the name under which that parent
                    // knows it, define the prefix for renaming stored references. Without a
                    // parent, references are renamed across circ.Components instead.
                    FTTreeNode parent = node != null ? node._f324e_ : null;
                    string parent_name = parent != null ? parent._f327a_(node) : null;
                    // Renames references only when the effective name changed. Example: parent
                    // name "P" and description "Old" changed to "New" passes "P.Old" and "P.New"
                    // to the parent's _f2163_.
                    if (desc_old != desc_new)
                        if (parent_name != null)
                        {
                            // A true result from the parent's rename counts as an attribute
                            // change, which also marks the parent node as changed further down.
                            if (parent._f2163_(parent_name + "." + desc_old, parent_name + "." + desc_new))
                                attr_changed = true;
                        }
                        else
                        {
                            // Without a parent the rename goes through the circuit's own
                            // components and counts as a file change.
                            if (FTCircuit._f2163_(circ.Components, desc_old, desc_new))
                                file_changed = true;
                        }
                    // Old attributes whose rows were marked in the fourth cell are put back
                    // unchanged, flagged as inherited. Flagging one for the first time counts as a
                    // change.
                    if (attrOld != null)
                    {
                        foreach (FTComponent.ComponentAttribute attr_old in attrOld)
                            if (usedNames.ContainsKey(attr_old.name) && !circ.HasAttribute(attr_old.name))
                            {
                                if (!attr_old.inherited)
                                {
                                    attr_old.inherited = true;
                                    attr_changed = true;
                                }
                                circ._f2ad1_.Add(attr_old);
                            }
                    }
                    // Each recorded attribute rename is applied to stored references of the form
                    // "parent.node.old". Without a parent name it uses "description.old" within
                    // the circuit's components.
                    foreach (string _old_ in renNames.Keys)
                    {
                        string new_name = (string)renNames[_old_];
                        if (parent_name != null)
                        {
                            if (parent._f2163_(parent_name + "." + node.text + "." + _old_, parent_name + "." + node.text + "." + new_name))
                                attr_changed = true;
                        }
                        else
                        {
                            if (FTCircuit._f2163_(circ.Components, desc_new + "." + _old_, desc_new + "." + new_name))
                                file_changed = true;
                        }
                    }

                    // Page Division Data

                    if (SharedResources._f24ff_(SharedResources._f24f9_.PageDivider))
                    {
                        // Row settings of the page division: divider count, counting mode, text
                        // and a flag. The column settings follow the same pattern a few lines
                        // down.
                        _f1ada_ = (int)_f1aeb_.Value;
                        // Index 0, and any index other than 1 or 2, selects Number.
                        _f1adb_ = PageDivisionData.DividerCountMode.Number;
                        if (_f1aee_.SelectedIndex == 1)
                            _f1adb_ = PageDivisionData.DividerCountMode._ea7_;
                        else if (_f1aee_.SelectedIndex == 2)
                            _f1adb_ = PageDivisionData.DividerCountMode._ea8_;
                        _f1adc_ = _f1af0_.Text;
                        _f5fe_ = _f1af3_.Checked;

                        _f1add_ = (int)_f1aea_.Value;
                        _f1ade_ = PageDivisionData.DividerCountMode.Number;
                        if (_f1aef_.SelectedIndex == 1)
                            _f1ade_ = PageDivisionData.DividerCountMode._ea7_;
                        else if (_f1aef_.SelectedIndex == 2)
                            _f1ade_ = PageDivisionData.DividerCountMode._ea8_;
                        _f1adf_ = _f1af1_.Text;
                        _f5fb_ = _f1af2_.Checked;

                        // One checkbox value is written both to the dialog's field and to the
                        // circuit. The same value is then passed to both MakeEnumStrings calls
                        // below.
                        _f1eac_ = circ.PageDivision._f1eac_ = _f1f15_.Checked;
                        if (_f1f02_.Checked)
                            circ.PageDivision._f25cb_ = PageDivisionData._f25ca_._ea9_;
                        else if (_f1f01_.Checked)
                            circ.PageDivision._f25cb_ = PageDivisionData._f25ca_._eaa_;
                        else
                            circ.PageDivision._f25cb_ = PageDivisionData._f25ca_.Manual;

                        // The divider positions are rebuilt only when _f1ae0_ is set or the number
                        // of dividers changed, so unchanged counts keep their positions. _f25d4_
                        // receives count + 1 (4 dividers give 5) and one page dimension chosen by
                        // the orientation flag _f2600_.
                        if (_f1ae0_ || _f1ada_ != circ.PageDivision._f25c7_.Length)
                            circ.PageDivision._f25c6_ = PageDivisionData._f25d4_(_f1ada_ + 1, circ.PageFormat._f2600_ ? circ.PageFormat._ff61_ : circ.PageFormat._ff62_);
                        // The label strings are always rebuilt, because the text, mode or flags
                        // may have changed even when the count did not.
                        circ.PageDivision._f25c7_ = PageDivisionData.MakeEnumStrings(_f1ada_, _f1adc_, _f1adb_, _f5fe_, _f1eac_);


                        // The column positions use the opposite page dimension from the rows for
                        // the same orientation flag.
                        if (_f1ae0_ || _f1add_ != circ.PageDivision._f25c9_.Length)
                            circ.PageDivision._f25c8_ = PageDivisionData._f25d4_(_f1add_ + 1, circ.PageFormat._f2600_ ? circ.PageFormat._ff62_ : circ.PageFormat._ff61_);
                        circ.PageDivision._f25c9_ = PageDivisionData.MakeEnumStrings(_f1add_, _f1adf_, _f1ade_, _f5fb_, _f1eac_);
                    }
                }
                else
                {
                    // Tree-node branch, used when no circuit is attached. The previous text is
                    // captured before it is overwritten so that references can be renamed from it.
                    string text_old = node.text != null && node.text.Length > 0 ? node.text : "";
                    node.text = DescriptionTextBox.Text;
                    // An empty description falls back to the project file name without its
                    // extension, so a node never keeps empty text.
                    if (node.text.Length < 1)
                        node.text = System.IO.Path.GetFileNameWithoutExtension(prj.file_name);

                    // Circuit Page

                    circuit_page = node._f210e_;

                    // Component Attributes

                    List<FTComponent.ComponentAttribute> attrOld = null;
                    // Same rebuild as for circuits: the current list is copied and cleared, and
                    // IDs and inherited entries are restored from the copy.
                    if (node._f2ad1_ == null)
                        node._f2ad1_ = new List<FTComponent.ComponentAttribute>(dataGridViewFrames.Rows.Count);
                    else
                    {
                        attrOld = new List<FTComponent.ComponentAttribute>(node._f2ad1_);
                        // The copy taken just above keeps the old entries reachable after the
                        // clear.
                        node._f2ad1_.Clear();
                    }
                    Hashtable renNames = new Hashtable();

                    Dictionary<string, bool> usedNames = new Dictionary<string, bool>();

                    // Same row rules as the circuit loop: nameless rows are skipped, marked rows
                    // go to usedNames, and keys the node already reports are not added twice.
                    foreach (DataGridViewRow _row_ in dataGridViewFrames.Rows)
                    {
                        string key = _f1e6c_(_row_);
                        if (string.IsNullOrEmpty(key))
                            continue;
                        if (_row_.Cells[3].Value != null && (bool)_row_.Cells[3].Value)
                        {
                            usedNames[key] = true;
                            continue;
                        }
                        // Checked on node rather than circ, since this branch has no circuit.
                        if (node.GetAttributeValue(key) != null)
                            continue;

                        FTComponent.ComponentAttribute attr_old = (FTComponent.ComponentAttribute)_row_.Tag;
                        if (attr_old != null)
                            if (attr_old.name != key)
                                if (!renNames.ContainsKey(attr_old.name))
                                    renNames.Add(attr_old.name, key);
                        string val_1 = _row_.Cells[1].Value == null ? "" : _row_.Cells[1].Value.ToString();
                        if (_row_.Cells[1].Tag != null)
                            if (_row_.Cells[1].Tag is String)
                                val_1 = (string)_row_.Cells[1].Tag;
                        string val_2 = _row_.Cells[4].Value == null ? "" : _row_.Cells[4].Value.ToString();
                        FTComponent.ComponentAttribute attr_new = new FTComponent.ComponentAttribute(key, val_1, val_2);
                        // The ID survives only for attributes that came from the old list, and
                        // every addition or value change marks the node as changed.
                        if (attr_old != null && attrOld != null && attrOld.Contains(attr_old))
                        {
                            attr_new.ID = attr_old.ID;
                            if (attr_old.value != attr_new.value)
                                attr_changed = true;
                        }
                        else
                            attr_changed = true;
                        node._f2ad1_.Add(attr_new);
                    }

                    // Identification Field

                    _f1b19_ = node._f110c_;
                    // Starts from the node's identification values and then applies the same
                    // checkbox and combo-box rules as for circuits.
                    _f1e65_ = node._f110d_;
                    _f1e66_ = node._f110e_;
                    // The checkbox clears all three identification values at once.
                    if (_faae_.Checked)
                    {
                        _f1b19_ = null;
                        _f1e65_ = null;
                        _f1e66_ = null;
                    }
                    else
                    {
                        if (_f1b51_.SelectedItem != null && _f1b51_.SelectedItem is DkiDatabase.LanguageEntry)
                        {
                            DkiDatabase.LanguageEntry definition = (DkiDatabase.LanguageEntry)_f1b51_.SelectedItem;
                            _f1b19_ = definition.ident;
                        }
                        if (_faaf_.SelectedItem != null && _faaf_.SelectedItem is DkiDatabase.LanguageEntry)
                        {
                            DkiDatabase.LanguageEntry definition = (DkiDatabase.LanguageEntry)_faaf_.SelectedItem;
                            _f1e65_ = definition._f1fc4_;
                        }
                        // As in the circuit branch, the third value is cleared when no string is
                        // selected.
                        if (_f1957_.SelectedItem != null && _f1957_.SelectedItem is string)
                        {
                            string f_path = (string)_f1957_.SelectedItem;
                            _f1e66_ = f_path;
                        }
                        else
                            _f1e66_ = null;
                    }

                    // File & Component Attributes

                    string text_new = node.text != null && node.text.Length > 0 ? node.text : "";

                    // References, inherited entries and renames are handled only for nodes that
                    // have a parent. Changes on a parentless node are not propagated through
                    // _f2163_.
                    FTTreeNode parent = node._f324e_;
                    if (parent != null)
                    {
                        // The name prefix comes from node.Parent here, while the circuit branch
                        // asks the parent about node itself.
                        string parent_name = node.Parent != null ? parent._f327a_(node.Parent) : null;
                        // Renames the node's own references only when its effective text changed.
                        // Without a prefix the bare old and new texts are passed.
                        if (text_old != text_new)
                            if (parent_name != null)
                            {
                                if (parent._f2163_(parent_name + "." + text_old, parent_name + "." + text_new))
                                    attr_changed = true;
                            }
                            else
                            {
                                if (parent._f2163_(text_old, text_new))
                                    attr_changed = true;
                            }
                        // Old attributes whose rows were marked in the fourth cell are put back,
                        // flagged as inherited.
                        if (attrOld != null)
                        {
                            foreach (FTComponent.ComponentAttribute attr_old in attrOld)
                                if (usedNames.ContainsKey(attr_old.name) && !node.HasAttribute(attr_old.name))
                                {
                                    if (!attr_old.inherited)
                                    {
                                        attr_old.inherited = true;
                                        attr_changed = true;
                                    }
                                    node._f2ad1_.Add(attr_old);
                                }
                        }
                        // Each attribute rename is applied under the node's current text, for
                        // example "P.NewText.old" to "P.NewText.new".
                        foreach (string _old_ in renNames.Keys)
                        {
                            string new_name = (string)renNames[_old_];
                            if (parent_name != null)
                            {
                                if (parent._f2163_(parent_name + "." + node.text + "." + _old_, parent_name + "." + node.text + "." + new_name))
                                    attr_changed = true;
                            }
                            else
                            {
                                if (parent._f2163_(node.text + "." + _old_, node.text + "." + new_name))
                                    attr_changed = true;
                            }
                        }
                    }

                    // Enable Cross References

                    if (prj != null)
                        if (node == prj.ProjectTree)
                        {
                            // For the project root, saving as a single file is refused when
                            // prj._f3299_() reports true. The checkbox is cleared and a warning
                            // shown before the switch is evaluated.
                            if (checkBoxSaveProjectAsSingleFile.Checked && prj._f3299_())
                            {
                                checkBoxSaveProjectAsSingleFile.Checked = false;
                                MessageBox.Show(SharedResources.TransProg("~MessageWarningUnableToArchiveProject"), "FluidDraw Demo", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }
                            if (checkBoxSaveProjectAsSingleFile.Checked)
                            {
                                // Switches only when the state actually differs, so repeated
                                // applies do not call mainWindow again.
                                if (!prj.project_is_directory)
                                    mainWindow._f14e1_(prj);
                            }
                            else
                            {
                                // Unticking the box converts a directory project back by calling
                                // mainWindow._f14e4_ with both flags false.
                                if (prj.project_is_directory)
                                    mainWindow._f14e4_(prj, false, false);
                            }
                        }

                    // Password

                    if (SharedResources._f24ff_(SharedResources._f24f9_.Encryption))
                    {
                        // Node password handling follows the same rules as for circuits. It runs
                        // after the name, attribute and project changes above, so cancelling here
                        // keeps the dialog open with those changes already written to node.
                        if (_f1ef2_.Checked)
                        {
                            if (_fcef_.Text.Length > 0)
                            {
                                if (node.password == null || _fcef_.Text != node.password)
                                {
                                    bool correct_pwd = false;
                                    PasswordDialog f = new PasswordDialog("~TitleRetypePassword", textBoxFileName.Text, DescriptionTextBox.Text);
                                    tabControlSettings.SelectedTab = tabEncryption;
                                    // The retype dialog repeats until the passwords match or the
                                    // user leaves it with anything but OK.
                                    while (f.ShowDialog() == DialogResult.OK)
                                    {
                                        if (f.password == _fcef_.Text)
                                        {
                                            node.password = _fcef_.Text;
                                            correct_pwd = true;
                                            break;
                                        }
                                    }
                                    if (!correct_pwd)
                                    {
                                        DialogResult = DialogResult.None;
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                tabControlSettings.SelectedTab = tabEncryption;
                                // OK returns to the dialog to enter a password. Cancel continues
                                // and only shows the notice.
                                if (MessageBox.Show(SharedResources.TransProg("~MessageEnterPassword"), "FluidDraw Demo", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
                                {
                                    DialogResult = DialogResult.None;
                                    return;
                                }
                                MessageBox.Show(SharedResources.TransProg("~MessageFileNotEncrypted"), "FluidDraw Demo", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }
                        }
                        else if (tabControlSettings.TabPages.Contains(tabEncryption))
                            node.password = null;
                    }
                }

                #endregion

                #region Apply Values

                // MCF File Name

                circuit_page.file_name = textBoxFramePath.Text;

                // External Component

                if (_f1ed2_.Checked)
                    circuit_page._f25da_ = true;
                else
                    circuit_page._f25da_ = false;

                #endregion

                #region Set Changed Flag

                // Because file_changed is always true here, an accepted circuit is marked changed
                // even when nothing differs.
                if (file_changed || attr_changed)
                    if (circ != null)
                        circ.SetChangedFlag();
                // Attribute-level changes also mark the parent tree node, since its stored
                // references may have been renamed.
                if (attr_changed)
                    if (node != null && node._f324e_ != null)
                        node._f324e_.SetChangedFlag();

                #endregion

                #region Apply Circuit Options

                if (circ != null)
                {
                    // Paper Setting

                    if (_f1ed9_.Checked)
                    {
                        // Preset paper sizes set width and height together with their unit,
                        // millimetres for the ISO sizes and inches for the others. An index
                        // outside 0 to 11 leaves the format untouched.
                        if (comboBoxPaperSize.SelectedIndex == 0) // ISO A5
                        {
                            circ.PageFormat._f1407_ = 148.0;
                            circ.PageFormat._f25ff_ = 210.0;
                            circ.PageFormat.unit = FTUnitLength.Unit_mm;
                        }
                        else if (comboBoxPaperSize.SelectedIndex == 1) // ISO A4
                        {
                            circ.PageFormat._f1407_ = 210.0;
                            circ.PageFormat._f25ff_ = 297.0;
                            circ.PageFormat.unit = FTUnitLength.Unit_mm;
                        }
                        else if (comboBoxPaperSize.SelectedIndex == 2) // ISO A3
                        {
                            circ.PageFormat._f1407_ = 297.0;
                            circ.PageFormat._f25ff_ = 420.0;
                            circ.PageFormat.unit = FTUnitLength.Unit_mm;
                        }
                        else if (comboBoxPaperSize.SelectedIndex == 3) // ISO A2
                        {
                            circ.PageFormat._f1407_ = 420.0;
                            circ.PageFormat._f25ff_ = 594.0;
                            circ.PageFormat.unit = FTUnitLength.Unit_mm;
                        }
                        else if (comboBoxPaperSize.SelectedIndex == 4) // ISO A1
                        {
                            circ.PageFormat._f1407_ = 594.0;
                            circ.PageFormat._f25ff_ = 841.0;
                            circ.PageFormat.unit = FTUnitLength.Unit_mm;
                        }
                        else if (comboBoxPaperSize.SelectedIndex == 5) // ISO A0
                        {
                            circ.PageFormat._f1407_ = 841.0;
                            circ.PageFormat._f25ff_ = 1189.0;
                            circ.PageFormat.unit = FTUnitLength.Unit_mm;
                        }
                        else if (comboBoxPaperSize.SelectedIndex == 6) // Letter
                        {
                            circ.PageFormat._f1407_ = 8.5;
                            circ.PageFormat._f25ff_ = 11.0;
                            circ.PageFormat.unit = FTUnitLength.Unit_in;
                        }
                        else if (comboBoxPaperSize.SelectedIndex == 7) // Legal
                        {
                            circ.PageFormat._f1407_ = 8.5;
                            circ.PageFormat._f25ff_ = 14.0;
                            circ.PageFormat.unit = FTUnitLength.Unit_in;
                        }
                        else if (comboBoxPaperSize.SelectedIndex == 8) // Tabloid
                        {
                            circ.PageFormat._f1407_ = 11.0;
                            circ.PageFormat._f25ff_ = 17.0;
                            circ.PageFormat.unit = FTUnitLength.Unit_in;
                        }
                        else if (comboBoxPaperSize.SelectedIndex == 9) // ANSI C
                        {
                            circ.PageFormat._f1407_ = 17.0;
                            circ.PageFormat._f25ff_ = 22.0;
                            circ.PageFormat.unit = FTUnitLength.Unit_in;
                        }
                        else if (comboBoxPaperSize.SelectedIndex == 10) // ANSI D
                        {
                            circ.PageFormat._f1407_ = 22.0;
                            circ.PageFormat._f25ff_ = 34.0;
                            circ.PageFormat.unit = FTUnitLength.Unit_in;
                        }
                        else if (comboBoxPaperSize.SelectedIndex == 11) // ANSI E
                        {
                            circ.PageFormat._f1407_ = 34.0;
                            circ.PageFormat._f25ff_ = 44.0;
                            circ.PageFormat.unit = FTUnitLength.Unit_in;
                        }
                    }
                    else
                    {
                        // Width

                        string width_str = _ff73_.Text;
                        // A comma is turned into a dot so that input such as "210,5" parses as
                        // 210.5 with the format provider _f3a_. Text that cannot be parsed leaves
                        // the previous width.
                        width_str = width_str.Replace(",", ".");
                        try
                        {
                            circ.PageFormat._f1407_ = double.Parse(width_str, _f3a_);
                        }
                        catch
                        {
                        }

                        // Height

                        string height_str = _ff72_.Text;
                        // Same comma handling for the height. Text that cannot be parsed leaves
                        // the previous height.
                        height_str = height_str.Replace(",", ".");
                        try
                        {
                            circ.PageFormat._f25ff_ = double.Parse(height_str, _f3a_);
                        }
                        catch
                        {
                        }

                        // Unit

                        if (_fbd9_.SelectedIndex == 0)
                            circ.PageFormat.unit = FTUnitLength.Unit_mm;
                        else if (_fbd9_.SelectedIndex == 1)
                            circ.PageFormat.unit = FTUnitLength.Unit_cm;
                        else if (_fbd9_.SelectedIndex == 2)
                            circ.PageFormat.unit = FTUnitLength.Unit_in;
                    }

                    // Orientation

                    circ.PageFormat._f2600_ = _ff79_.Checked;

                    // Paper Margin

                    circ.PageFormat._f2601_ = _f1ee0_.Checked;

                    // Grid Spacing

                    if (SharedResources._f24ff_(SharedResources._f24f9_.BasicUnitLength))
                    {
                        // The grid length defaults to 1 and stays 1 if none of the spacing options
                        // below is checked.
                        double newCellUnitLength = 1;
                        if (_f1f03_.Checked)
                        {
                            circ._f211b_ = true;
                            // Automatic spacing asks the circuit for its length within project
                            // prj.
                            newCellUnitLength = circ._f212b_(prj);
                        }
                        else
                        {
                            circ._f211b_ = false;
                            if (_f1ee6_.Checked) // 1.0[cm]
                            {
                                circ._f211a_ = FTUnitLength.Unit_mm;
                                // Fixed option: 10.0 / 7.5, about 1.333.
                                newCellUnitLength = 10.0 / 7.5;                             // 固定セルスペース 10.0[mm]
                            }
                            else if (_f1ee7_.Checked)
                            {
                                circ._f211a_ = FTUnitLength.Unit_mm;
                                newCellUnitLength = 1.6666666666666665;
                            }
                            else if (_f1ee5_.Checked)
                            {
                                try
                                {
                                    if (_f1ee2_.SelectedIndex == 0) // 1.0[mm]
                                        circ._f211a_ = FTUnitLength.Unit_mm;
                                    else if (_f1ee2_.SelectedIndex == 1) // 1.0[cm]
                                        circ._f211a_ = FTUnitLength.Unit_cm;
                                    else if (_f1ee2_.SelectedIndex == 2) // 1.0[in]
                                        circ._f211a_ = FTUnitLength.Unit_in;

                                    // Custom spacing: the entered number, with a comma read as a
                                    // dot, is converted by FTConvert._f2fe7_ in the selected unit
                                    // and divided by 1.5. Invalid text falls back to the circuit's
                                    // current value.
                                    newCellUnitLength = FTConvert._f2fe7_(double.Parse(_f1ee3_.Text.Replace(",", "."), _f3a_), circ._f211a_) / 1.5;     // 初期セルスペース == 15.0
                                }
                                catch
                                {
                                    newCellUnitLength = circ._f1dc5_;
                                }
                            }
                        }
                        // With this box ticked the new length goes through _f212f_. Otherwise only
                        // the stored value _f1dc5_ is replaced.
                        if (_f1ee8_.Checked)
                        {
                            circ._f212f_(newCellUnitLength);
                        }
                        else
                        {
                            circ._f1dc5_ = newCellUnitLength;
                        }
                    }

                    // Symbol

                    if (SharedResources._f24ff_(SharedResources._f24f9_._c137_))
                    {
                        // Designation formats and frame designations are copied from the shared
                        // designation control into the circuit.
                        circ._f2025_.fluidic = designationFormatControl.GetFluidicFormat();
                        circ._f2025_.electric = designationFormatControl.GetElectricFormat();
                        circ._f2025_._f2616_ = designationFormatControl.GetUserDefinedFormat();
                        circ._f2025_.inherit = _f1ee9_.Checked;

                        circ._f2025_._f11ab_ = designationFormatControl.FluidicFrameDesignation;
                        circ._f2025_._f11ac_ = designationFormatControl.ElectricFrameDesignation;
                        circ._f2025_._f124f_ = designationFormatControl.UserDefinedFrameDesignation;
                        circ._f2025_._f1250_ = designationFormatControl.FreeInputFrameDesignation;

                        // Each text field is stored only when its paired checkbox is clear. A
                        // ticked box stores null for that field.
                        circ._f667_ = _f1eee_.Checked ? null : _f1eef_.Text;
                        circ._f669_ = _f1eec_.Checked ? null : _f1eed_.Text;
                        circ._f668_ = _f1eea_.Checked ? null : _f1eeb_.Text;
                    }

                    // Cross-Reference

                    if (SharedResources._f24ff_(SharedResources._f24f9_.CrossReferences))
                    {
                        // Cross-reference format, suppression of inherited data and the extra flag
                        // are taken over only when that feature is enabled.
                        circ._f1108_ = _f1ef5_.GetFormat();
                        circ._f1109_ = _f1ef5_.IsInheritedDataSuppressed();
                        circ._f2026_ = _f1ef4_.Checked;
                    }

                    // Update Circuit Diagram

                    circ.Unlock();
                }

                #endregion

                #region Apply Page Tree Node Options

                else if (node != null)
                {
                    // Symbol

                    if (SharedResources._f24ff_(SharedResources._f24f9_._c137_))
                    {
                        // The same designation settings are applied to a tree node when no circuit
                        // is attached.
                        node._f2025_.fluidic = designationFormatControl.GetFluidicFormat();
                        node._f2025_.electric = designationFormatControl.GetElectricFormat();
                        node._f2025_._f2616_ = designationFormatControl.GetUserDefinedFormat();
                        node._f2025_.inherit = _f1ee9_.Checked;

                        node._f2025_._f11ab_ = designationFormatControl.FluidicFrameDesignation;
                        node._f2025_._f11ac_ = designationFormatControl.ElectricFrameDesignation;
                        node._f2025_._f124f_ = designationFormatControl.UserDefinedFrameDesignation;
                        node._f2025_._f1250_ = designationFormatControl.FreeInputFrameDesignation;

                        // As for circuits, a ticked checkbox stores null instead of the text.
                        node._f667_ = _f1eee_.Checked ? null : _f1eef_.Text;
                        node._f669_ = _f1eec_.Checked ? null : _f1eed_.Text;
                        node._f668_ = _f1eea_.Checked ? null : _f1eeb_.Text;
                    }

                    // Grid Spacing

                    if (SharedResources._f24ff_(SharedResources._f24f9_.BasicUnitLength))
                    {
                        // Same spacing rules as for circuits. Here automatic spacing asks the node
                        // itself through _f326e_.
                        double newCellUnitLength = 1;
                        if (_f1f03_.Checked)
                        {
                            node._f211b_ = true;
                            newCellUnitLength = node._f326e_();
                        }
                        else
                        {
                            node._f211b_ = false;
                            if (_f1ee6_.Checked) // 1.0[cm]
                            {
                                node._f211a_ = FTUnitLength.Unit_mm;
                                newCellUnitLength = 10.0 / 7.5;                             // 固定セルスペース 10.0[mm]
                            }
                            else if (_f1ee7_.Checked)
                            {
                                node._f211a_ = FTUnitLength.Unit_mm;
                                newCellUnitLength = 1.6666666666666665;
                            }
                            else if (_f1ee5_.Checked)
                            {
                                try
                                {
                                    if (_f1ee2_.SelectedIndex == 0) // 1.0[mm]
                                        node._f211a_ = FTUnitLength.Unit_mm;
                                    else if (_f1ee2_.SelectedIndex == 1) // 1.0[cm]
                                        node._f211a_ = FTUnitLength.Unit_cm;
                                    else if (_f1ee2_.SelectedIndex == 2) // 1.0[in]
                                        node._f211a_ = FTUnitLength.Unit_in;

                                    newCellUnitLength = FTConvert._f2fe7_(double.Parse(_f1ee3_.Text.Replace(",", "."), _f3a_), node._f211a_) / 1.5;     // 初期セルスペース == 15.0
                                }
                                catch
                                {
                                    newCellUnitLength = node._f1dc5_;
                                }
                            }
                        }

                        // Nodes always store the value and then call _f326f_, with no alternative
                        // path like the circuit's _f212f_ option.
                        node._f1dc5_ = newCellUnitLength;
                        node._f326f_();

                    }

                    // Cross-Reference

                    if (SharedResources._f24ff_(SharedResources._f24f9_.CrossReferences))
                    {
                        // Cross-reference settings are copied to the node under the same feature
                        // check as for circuits.
                        node._f1108_ = _f1ef5_.GetFormat();
                        node._f1109_ = _f1ef5_.IsInheritedDataSuppressed();
                        node._f2026_ = _f1ef4_.Checked;
                    }
                }

                #endregion
            }
            catch
            {
            }
        }
    }
}
