/*
 * Shows a dialog that lists the terminal strip components, or in cable mode the _e139_ components,
 * of a single circuit or of all non-_f2009_ circuits of a project, and lets the user rename, move,
 * delete or locate them. GetTerminalStrips reads these components from the model.
 * FillExpNodesTable turns them into grid rows whose cell and row tags carry the component ID and
 * the owning circuit. CellValueChanged only reformats grid text, working on clones. The model
 * changes only in ApplyButton_Click, which OK, the Find buttons and the New button all run first:
 * it commits renames and moves, removes components whose rows were deleted, rewrites references to
 * renamed strips and closes one undo step per touched circuit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EvviVan {
    /// <summary>
    /// Modeless dialog registered in the main window's OpenDialogs list for its whole lifetime. The
    /// constructor adds it and FormClosed removes it.
    /// </summary>
    public class ManageTerminalStrips : System.Windows.Forms.Form {
        /// <summary>
        /// Main window, used to re-activate it on close, to locate components and to create new
        /// strips or cables.
        /// </summary>
        ApplicationWindow mainForm;
        /// <summary>
        /// Returns the same value as CircuitID.
        /// </summary>
        public long _f5d_ { get { return CircuitID; } }
        /// <summary>
        /// Chooses between cable and terminal strip handling: the title, the New button text, the
        /// component type searched, the help topic, the undo label, and whether terminal references
        /// are rewritten on apply.
        /// </summary>
        bool cableMode = false;
        /// <summary>
        /// When set with a non-null ProjectTree, the project takes precedence over circ in
        /// GetTerminalStrips, FillExpNodesTable and the title.
        /// </summary>
        GalriVia.FTProject prj = null;
        GalriVia.FTCircuit circ = null;

        /// <summary>
        /// Signed identity of what this dialog edits. It is negated in cable mode, so that a cable
        /// dialog and a terminal strip dialog for the same circuit get different values. Example: a
        /// circuit ID of 7 gives 7, or -7 in cable mode. The project tree ID is used when there is
        /// no circuit, and 0 when there is neither.
        /// </summary>
        public long CircuitID {
          get {
            if(circ != null) { return cableMode ? -circ.ID : circ.ID; }
            else if(prj != null && prj.ProjectTree != null) 
              { return cableMode ? -prj.ProjectTree.ID : prj.ProjectTree.ID; }
            else return 0;
          }
        }

        /// <summary>
        /// Component type collected by GetTerminalStrips. The constructor switches it to _e139_ in
        /// cable mode, before the first fill.
        /// </summary>
        GalriVia.FTObject.ObjectType compTypeSearched = GalriVia.FTObject.ObjectType.TerminalStrip;

                #region Initialization
                /// <summary>
                /// Sets the untranslated resource keys for the current mode first, so that the
                /// shared translator replaces them with localized text. Then it appends the circuit
                /// or project name to the title. It is called from the constructor and again on
                /// every activation.
                /// </summary>
                private void TranslateControls() {
                    // The name stays empty while neither circ nor prj is set, as on the
                    // constructor's call, which runs before both are assigned.
                    string ssFileName = "";                    
                    if(circ != null) ssFileName = circ._f2105_;
                    else if(prj != null && prj.ProjectTree != null) ssFileName = prj.ProjectTree.text;
                    // Change form title and text of "New" button
                    if(cableMode) {
                        this.Text = "~MenuItemManageCables";
                        toolStripButtonNewTermStrip.Text = "~ButtonCreateNewCable";
                    } else {
                        this.Text = "~MenuItemManageTerminalStrips";
                        toolStripButtonNewTermStrip.Text = "~ButtonCreateNewTerminalStrip";
                    }
                  GalriVia.SharedResources.TranslateControls(this);
                  // Strips trailing dots from the translated title before adding ": " and the
                  // name. Example: a title "Manage cables..." becomes "Manage cables: " followed
                  // by the name.
                  this.Text = this.Text.TrimEnd(".".ToCharArray()) + ": " + ssFileName;
                  GalriVia.SharedResources.TranslateControls(toolStrip2.Items);
                  GalriVia.SharedResources.TransProg(dataGridView1.Columns);
                }

        /// <summary>
        /// InitializeComponent must run before TranslateControls, because translation writes to the
        /// controls. cableMode must be set before it, so that the right keys are chosen. The
        /// project and circuit are assigned only after the first translation.
        /// </summary>
        public ManageTerminalStrips(GalriVia.FTCircuit ref_circ, GalriVia.FTProject project, ApplicationWindow parent_wnd, bool cable_mode) {
          InitializeComponent();
          cableMode = cable_mode;
          TranslateControls();
          // Routes the help button through buttonHelp_ClickCancel, which cancels the event it
          // receives and opens the help topic.
          GalriVia.SharedResources.ReplaceHelpButton(this, buttonHelp, new CancelEventHandler(buttonHelp_ClickCancel));
          mainForm = parent_wnd;
          prj = project;
          circ = ref_circ;
          if(cableMode) compTypeSearched = GalriVia.FTObject.ObjectType._e139_;
          // Paired with the removal in ManageTermForm_FormClosed.
          mainForm.OpenDialogs.Add(this);
        }
                #endregion Initialization

                #region Help_Methods
                /// <summary>
                /// Maps each terminal strip (or cable) component to its containing circuit, over
                /// all non-deleted circuits of the project or over the single circuit. openCircs
                /// returns every circuit read here.
                /// </summary>
                private Hashtable GetTerminalStrips(out List<GalriVia.FTCircuit> openCircs) {
                    // openCircs is filled in a separate first pass. This makes it list every
                    // non-_f2009_ circuit, including circuits without any matching component,
                    // because ApplyButton_Click later scans all of them for terminals that refer
                    // to renamed strips.
                    openCircs = new List<GalriVia.FTCircuit>();
                    // Keys are component objects and values are their owning circuits. A component
                    // met twice keeps its first circuit.
                    Hashtable termstrips = new Hashtable();
                    if(prj != null && prj.ProjectTree != null) {
                        foreach(GalriVia.FTCircuit cin in prj.ProjectTree) {
                            if(!cin._f2009_) {
                                if(!openCircs.Contains(cin)) openCircs.Add(cin);
                            }
                        }
                        foreach(GalriVia.FTCircuit cin in prj.ProjectTree) {
                            if(!cin._f2009_) {
                                // Each circuit is locked while its Components collection is
                                // enumerated.
                                lock (cin) {
                                    foreach(GalriVia.FTComponent comp in cin.Components) {
                                        if(comp.objectType == compTypeSearched 
                                            && !termstrips.ContainsKey(comp)) termstrips.Add(comp, cin);
                                    }
                                }
                            }
                        }
                    } else if(circ != null) {
                        // With no project, only the given circuit is read. If both prj and circ
                        // are null, both results stay empty.
                        openCircs.Add(circ);
                        lock (circ) {
                            foreach(GalriVia.FTComponent comp in circ.Components) {
                                if(comp.objectType == compTypeSearched 
                                    && !termstrips.ContainsKey(comp)) termstrips.Add(comp, circ);
                            }
                        }
                    }
                    return termstrips;
                }

                /// <summary>
                /// Rebuilds the grid from the model and discards any unapplied edits. Each row
                /// holds: cell 0, the designation text with the component ID as Tag; cell 1, a
                /// combo of circuit names whose Tag is a list of circuits with the owner first;
                /// cell 2, a properties button with the ID as Tag. The row Tag is the owning
                /// circuit. CellValueChanged, ApplyButton_Click and CellClick all read these tags.
                /// </summary>
                private void FillExpNodesTable() {
                    // Skips the refill while CellValueChanged shows a modal prompt. Closing that
                    // prompt re-activates the form, and refilling then would replace the row being
                    // edited.
                    if (insideEditTermStrips) return;
                    List<GalriVia.FTCircuit> openCircs = null;
                    Hashtable termstrips = GetTerminalStrips(out openCircs);
                    // With no components, the grid is cleared and deleting is disabled.
                    if(termstrips == null || termstrips.Keys.Count < 1) {
                        toolStripButtonUserDelete.Enabled = false;
                        dataGridView1.Rows.Clear();
                        return;
                    }
                    dataGridView1.SuspendLayout();
                    dataGridView1.Rows.Clear();
                    DataGridViewCellStyle ComboCellStyle = new DataGridViewCellStyle();
                    ComboCellStyle.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
                    foreach(GalriVia.FTComponent compTerm in termstrips.Keys) {
                        try {
                            // Cast failures or null references while building one row are
                            // swallowed by the catch below, and the loop moves on to the next
                            // component.
                            GalriVia.FTCircuit tsCirc = (GalriVia.FTCircuit)termstrips[compTerm];
                            if(compTerm != null) {
                                DataGridViewTextBoxCell tbox = new DataGridViewTextBoxCell();
                                tbox.Value = compTerm.designation;
                                tbox.Tag = compTerm.ID;
                                DataGridViewComboBoxCell cmb = new DataGridViewComboBoxCell();
                                // The combo items and this list are built in the same order from
                                // the project tree. The owning circuit is then moved to the front,
                                // so index 0 holds the circuit shown in the combo.
                                List<GalriVia.FTCircuit> SortedCircList = new List<GalriVia.FTCircuit>();
                                if(prj != null && prj.ProjectTree != null) {
                                    foreach(GalriVia.FTCircuit cc in prj.ProjectTree) {
                                        if(!cc._f2009_) {
                                            cmb.Items.Add(cc._f2105_);
                                            SortedCircList.Add(cc);
                                        }
                                    }
                                    // The combo value is the owner's _f2105_ text, and that text
                                    // must be among the items just added. Circuits are later
                                    // matched back by _f2105_, so two circuits with the same text
                                    // cannot be told apart.
                                    cmb.Value = tsCirc._f2105_;
                                    cmb.ToolTipText = tsCirc.file_name;
                                    SortedCircList.Remove(tsCirc);
                                    SortedCircList.Insert(0, tsCirc);
                                } else if(circ != null) {
                                    cmb.Items.Add(circ._f2105_);
                                    cmb.Value = circ._f2105_;
                                    cmb.ToolTipText = circ.file_name;
                                    SortedCircList.Add(circ);
                                }
                                cmb.Tag = SortedCircList;
                                DataGridViewRow row = new DataGridViewRow();
                                DataGridViewButtonCell butt_prop = new DataGridViewButtonCell();
                                butt_prop.Value = GalriVia.SharedResources.TransProg("~ButtonProperties");
                                butt_prop.Tag = compTerm.ID;
                                row.Tag = tsCirc;
                                row.Cells.Add(tbox);
                                row.Cells.Add(cmb);
                                row.Cells.Add(butt_prop);
                                dataGridView1.Rows.Add(row);
                                // In single-circuit mode the combo has one entry. It is made
                                // read-only and greyed with the ControlLight style.
                                if(circ != null) {
                                    cmb.ReadOnly = true;
                                    cmb.Style = ComboCellStyle;
                                }
                            }
                        } catch {
                        }
                    }
                    // Sorts by designation text. The row order does not matter elsewhere, because
                    // every handler uses the tags instead of positions.
                    dataGridView1.Sort(dataGridView1.Columns[0], ListSortDirection.Ascending);
                    dataGridView1.ResumeLayout();
                    toolStripButtonUserDelete.Enabled = dataGridView1.Rows.Count > 0;
                }

                /// <summary>
                /// True only while a modal MessageBox or designation dialog opened from
                /// CellValueChanged is showing.
                /// </summary>
                private bool insideEditTermStrips = false;
                private void ManageTerminalStrips_Load(object sender, System.EventArgs e) {
                }
                /// <summary>
                /// Runs on every return of focus, for example after a strip is created in the main
                /// window. The grid is then rebuilt from the model.
                /// </summary>
                private void ManageTerminalStrips_Activated(object sender, System.EventArgs e) {
                  TranslateControls();
                  FillExpNodesTable();
                }

                /// <summary>
                /// Handles the combo and designation columns. It changes only grid text and never
                /// the component itself: designations are computed on clones, and ApplyButton_Click
                /// commits them. Any exception is swallowed.
                /// </summary>
                private void dataGridView1_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e) {
                  try {
                    if(e.ColumnIndex >= 0 && e.RowIndex >= 0) {
                      DataGridViewCell cell = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex];
                      // Combo branch. It finds the circuit whose _f2105_ matches the new
                      // selection, refreshes the tooltip and, for auto-designated components,
                      // recomputes the designation shown in cell 0.
                      if(cell is DataGridViewComboBoxCell && cell.Tag is List<GalriVia.FTCircuit>) {
                        List<GalriVia.FTCircuit> SortedCircList = (List<GalriVia.FTCircuit>)cell.Tag;
                        foreach(GalriVia.FTCircuit cc in (List<GalriVia.FTCircuit>)cell.Tag) {
                          if(cc._f2105_ == (string)cell.Value) {
                            cell.ToolTipText = cc.file_name;
                            if(dataGridView1.Rows[e.RowIndex].Cells[0].Tag is long) {
                              long ObjID = (long)dataGridView1.Rows[e.RowIndex].Cells[0].Tag;
                              if(dataGridView1.Rows[e.RowIndex].Tag is GalriVia.FTCircuit) {
                                GalriVia.FTCircuit srcCirc = (GalriVia.FTCircuit)dataGridView1.Rows[e.RowIndex].Tag;
                                GalriVia.FTComponent comp = srcCirc._f3e2_(ObjID);
                                if(comp != null && comp.AutoDesignation._f2a67_) {
                                  // The clone takes the text currently in cell 0, so an edit not
                                  // yet applied is kept when the circuit changes.
                                  GalriVia.FTComponent comp_clone = comp.Clone(true, true, true);
                                  comp_clone.designation = (string)dataGridView1.Rows[e.RowIndex].Cells[0].Value;
                                  try {
                                    comp_clone.AutoDesignation._f2a67_ = false;
                                    // The list is reordered only at the end of this block, so
                                    // index 0 is still the entry that was first before this
                                    // selection.
                                    GalriVia.FTCircuit cable = SortedCircList[0];
                                    GalriVia.FTComponent._c137_ term_ident_cls_prm = 
                                      GalriVia.FTComponent._c137_._f2a69_(
                                        comp_clone.designation, prj, cable, comp_clone.AutoDesignation, false);
                                    if(term_ident_cls_prm != null) {
                                      comp_clone.AutoDesignation = term_ident_cls_prm;
                                      comp_clone.AutoDesignation._f2a67_ = true;
                                      GalriVia.DesignationFormat df = cc.GetDesignationFormat(prj);
                                      string ls_loc = cc._f212e_(prj);
                                      string ls_here = cc._f212c_(prj);
                                      string ls_circ = cc._f212d_(prj);
                                      // The designation is formatted with the newly selected
                                      // circuit's format and strings. Writing cell 0 raises this
                                      // handler again for column 0.
                                      dataGridView1.Rows[e.RowIndex].Cells[0].Value = comp_clone._f2a75_(df, ls_here, ls_circ, ls_loc);
                                    }
                                  } catch {
                                  }
                                }
                              }
                            }
                            // Moves the chosen circuit to the front of the shared Tag list. The
                            // list is modified only just before the break, so its enumeration is
                            // not continued afterwards.
                            SortedCircList.Remove(cc);
                            SortedCircList.Insert(0, cc);
                            break;
                          }
                        }
                      } else 
                      if(e.ColumnIndex == 0 && cell is DataGridViewTextBoxCell && cell.Tag is long) { 
                        long ObjID = (long)dataGridView1.Rows[e.RowIndex].Cells[0].Tag;
                        if(dataGridView1.Rows[e.RowIndex].Tag is GalriVia.FTCircuit) {                        
                          GalriVia.FTCircuit srcCirc = (GalriVia.FTCircuit)dataGridView1.Rows[e.RowIndex].Tag;                                        
                          GalriVia.FTComponent comp = srcCirc._f3e2_(ObjID);
                          if(comp != null) {
                            string ssNewDescr = (string)cell.Value;
                            // A match in any other row asks whether a duplicate label is
                            // acceptable. Answering No reverts the cell to the component's stored
                            // designation. Only the first duplicate found triggers the prompt.
                            for(int i = 0; i < dataGridView1.Rows.Count; i++) {
                              DataGridViewTextBoxCell tbox =  (DataGridViewTextBoxCell)dataGridView1.Rows[i].Cells[0];
                              if(cell != tbox && (string)tbox.Value == ssNewDescr) {
                                insideEditTermStrips = true;
                                DialogResult res = MessageBox.Show(GalriVia.SharedResources.TransProg("~QuestionAcceptDuplicatedIdentificationLabel"), "FluidDraw Demo", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if(res != DialogResult.Yes) ssNewDescr = comp.designation;
                                insideEditTermStrips = false;
                                // This assignment raises this handler again with the stored
                                // designation.
                                if(res != DialogResult.Yes) cell.Value = ssNewDescr;
                                break;
                              }
                            }

                            string OldDes = comp.designation;
                            // Unchanged text, including a reverted answer, leaves the cell as it
                            // is.
                            if(OldDes != ssNewDescr) {
                              GalriVia.FTComponent comp_clone = comp.Clone(true, true, true);
                              comp_clone.designation = ssNewDescr;
                              // For auto-designated components, _f2a69_ is tried first. If it
                              // returns null, the flag stays false and the detailed designation
                              // dialog opens. Cancelling that dialog restores the old designation
                              // and sets the flag again.
                              if(comp_clone.AutoDesignation._f2a67_ && ssNewDescr != null) {
                                try {
                                  comp_clone.AutoDesignation._f2a67_ = false;
                                  GalriVia.FTComponent._c137_ term_ident_cls_prm = 
                                    GalriVia.FTComponent._c137_._f2a69_(
                                      ssNewDescr, prj, srcCirc, comp_clone.AutoDesignation, false);
                                  if(term_ident_cls_prm != null) {
                                    comp_clone.AutoDesignation = term_ident_cls_prm;
                                    comp_clone.AutoDesignation._f2a67_ = true;
                                  }
                                  if(!comp_clone.AutoDesignation._f2a67_) {
                                    PartsListCtrl.DetailedDesignationDialog wnd_sel = new PartsListCtrl.DetailedDesignationDialog(comp_clone, 
                                      srcCirc, prj, mainForm._f10ad_);
                                    insideEditTermStrips = true;
                                    DialogResult res = wnd_sel.ShowDialog();
                                    if(res != DialogResult.OK) {
                                      comp_clone.AutoDesignation._f2a67_ = true;
                                      comp_clone.designation = OldDes;
                                    }
                                    insideEditTermStrips = false;
                                  }
                                }
                                catch {
                                }
                              }
                              GalriVia.DesignationFormat df = srcCirc.GetDesignationFormat(prj);
                              string ls_loc = srcCirc._f212e_(prj);
                              string ls_here = srcCirc._f212c_(prj);
                              string ls_circ = srcCirc._f212d_(prj);
                              // The cell receives the formatted designation of the clone, not the
                              // raw typed text. This assignment re-enters this handler.
                              cell.Value = comp_clone._f2a75_(df, ls_here, ls_circ, ls_loc);
                            }
                          }
                        }
                      }
                    }
                  } catch { // Prevent hidden error
                  }
                }

                /// <summary>
                /// Applies the grid and then closes the dialog. An exception inside the apply is
                /// reported there and does not stop the close.
                /// </summary>
                private void OkButton_Click(object sender, System.EventArgs e) {
                  ApplyButton_Click(sender, e);
                  mainForm.Activate();
                  Close();
                }

                /// <summary>
                /// Commits the grid to the model in this order: renames and moves from the rows,
                /// deletion of components that no longer have a row and, outside cable mode,
                /// rewriting of terminal and table references followed by resetting of strip
                /// entries. TakeUndoSnapshot is called for a circuit before its first change, and
                /// changed_circs makes sure this happens only once per circuit. AddUndoStep then
                /// closes each snapshot.
                /// </summary>
                private void ApplyButton_Click(object sender, System.EventArgs e) {
                    List<GalriVia.FTCircuit> openCircs = null;
                    Hashtable termstrips = GetTerminalStrips(out openCircs);
                    // Maps an old designation to a map from circuit ID to new designation.
                    // Example: renaming X1 to X2 in circuit 5 gives dictTrans["X1"] = {5: "X2"}.
                    Dictionary<string, Dictionary<long, string>> dictTrans = new Dictionary<string, Dictionary<long, string>>();
                    // With no matching components in the model, nothing is applied and the open
                    // circuits are not flagged.
                    if(termstrips == null || termstrips.Keys.Count < 1) return;
                    Hashtable changed_circs = new Hashtable();
                    try {
                        // Modifying the terminal strips listed in the table
                        foreach(DataGridViewRow drow in dataGridView1.Rows) {
                            DataGridViewCell cell = drow.Cells[0];
                            DataGridViewCell cellCtrSrc = drow.Cells[1];
                            if(cell is DataGridViewTextBoxCell && cell.Tag is long && drow.Tag is GalriVia.FTCircuit) {
                                long ObjID = (long)cell.Tag;
                                GalriVia.FTCircuit srcCirc = (GalriVia.FTCircuit)drow.Tag;                                
                                GalriVia.FTComponent comp = srcCirc._f3e2_(ObjID);
                                if(comp != null) {
                                    // Striking each component that has a row leaves in termstrips
                                    // only the components whose rows were deleted. The loop after
                                    // the rows removes those components.
                                    if(termstrips.Contains(comp)) termstrips.Remove(comp);
                                    if(comp.designation != (string)cell.Value) {
                                        string s_val = (string)cell.Value;
                                        Dictionary<long, string> dictCirc = null;
                                        if(dictTrans.ContainsKey(comp.designation)) dictCirc = dictTrans[comp.designation];
                                        else {
                                            dictCirc = new Dictionary<long, string>();
                                            dictTrans.Add(comp.designation, dictCirc);
                                        }
                                        // Dictionary.Add throws if two components of one circuit
                                        // had the same old designation. The outer catch then ends
                                        // the pass and still closes the undo steps.
                                        dictCirc.Add(srcCirc.ID, s_val);
                                        if(!changed_circs.Contains(srcCirc)) {
                                            changed_circs.Add(srcCirc, true);
                                            srcCirc.TakeUndoSnapshot();
                                        }                                        
                                        comp.designation = s_val;
                                    }
                                    if(cellCtrSrc is DataGridViewComboBoxCell && cellCtrSrc.Tag is List<GalriVia.FTCircuit>) {
                                        foreach(GalriVia.FTCircuit cabl in (List<GalriVia.FTCircuit>)cellCtrSrc.Tag) {
                                            if(cabl._f2105_ == (string)cellCtrSrc.Value) {
                                                // Moving a component removes it from the source
                                                // circuit and adds a clone to the target circuit.
                                                // Both circuits get a snapshot first. From here on,
                                                // comp refers to the clone, so the auto-designation
                                                // update below acts on the moved copy.
                                                if(!cabl.Components.Contains(comp)) {
                                                    if(srcCirc.Components.Contains(comp)) {
                                                        if(!changed_circs.Contains(srcCirc)) {
                                                            changed_circs.Add(srcCirc, true);
                                                            srcCirc.TakeUndoSnapshot();
                                                        }
                                                        srcCirc.Components.Remove(comp);
                                                    }
                                                    if(!changed_circs.Contains(cabl)) {
                                                        changed_circs.Add(cabl, true);
                                                        cabl.TakeUndoSnapshot();
                                                    }
                                                    GalriVia.FTComponent compClone = comp.Clone(true, true, true);
                                                    comp = compClone;
                                                    cabl.Components.Add(comp);
                                                }
                                                // Recomputes the auto-designation parameters against
                                                // the selected circuit. A null result or an
                                                // exception leaves the _f2a67_ flag false.
                                                if(comp.AutoDesignation._f2a67_) {
                                                    try {
                                                        comp.AutoDesignation._f2a67_ = false;
                                                        GalriVia.FTComponent._c137_ term_ident_cls_prm = 
                                                          GalriVia.FTComponent._c137_._f2a69_(
                                                            comp.designation, prj, cabl, comp.AutoDesignation, false);
                                                        if(term_ident_cls_prm != null) {
                                                            comp.AutoDesignation = term_ident_cls_prm;
                                                            comp.AutoDesignation._f2a67_ = true;
                                                        }
                                                    } catch {
                                                    }
                                                }
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Remaining terminal strips not listed in the table are deleted
                        foreach(GalriVia.FTComponent compremaning in termstrips.Keys) {
                            GalriVia.FTCircuit srcCirc = (GalriVia.FTCircuit)termstrips[compremaning];
                            if(srcCirc != null) {
                                if(!changed_circs.Contains(srcCirc)) {
                                    changed_circs.Add(srcCirc, true);
                                    srcCirc.TakeUndoSnapshot();
                                }
                                srcCirc.Components.Remove(compremaning);
                            }
                        }
                        // Modifying the terminals in use
                        if(!cableMode) {
                            Dictionary<long, bool> dictTermStrips = new Dictionary<long, bool>();
                            foreach(GalriVia.FTCircuit cc in openCircs) {
                                foreach(GalriVia.FTComponent comp in cc.Components) {
                                    if(comp.objectType == GalriVia.FTObject.ObjectType.Terminal) {
                                        if(comp.Terminal != null && comp.Terminal._f2a81_ != null) {
                                            // Only terminals whose _f2a81_ names a renamed strip
                                            // are touched. Their IDs go into dictTermStrips, so
                                            // the strip entries that point at them are reset
                                            // below.
                                            if(!dictTrans.ContainsKey(comp.Terminal._f2a81_)) continue;
                                            dictTermStrips[comp.ID] = true;
                                            if(!changed_circs.Contains(cc)) {
                                                changed_circs.Add(cc, true);
                                                cc.TakeUndoSnapshot();
                                            }
                                            Dictionary<long, string> dictTransCir = dictTrans[comp.Terminal._f2a81_];
                                            // Same circuit first. Otherwise the terminal is
                                            // skipped if _f1596_ still finds the old name in its
                                            // own circuit, and if not, it takes the first new name
                                            // recorded. Example: with {5: "X2"}, a terminal in
                                            // circuit 9 that refers to X1, with no X1 left in
                                            // circuit 9, becomes X2.
                                            if(dictTransCir.ContainsKey(cc.ID)) comp.Terminal._f2a81_ = dictTransCir[cc.ID];
                                            else if(cc._f1596_(comp.Terminal._f2a81_, null) != null) continue;//ignore elements of this circuit
                                            else foreach(string newTerminalAssignment in dictTransCir.Values) {
                                                comp.Terminal._f2a81_ = newTerminalAssignment;
                                                break;
                                            }
                                        }
                                    } else if(comp.objectType == GalriVia.FTObject.ObjectType.Table &&
                                      comp.GraphProps.text_box != null && comp.GraphProps.text_box._f2777_ &&  
                                      dictTrans.ContainsKey(comp.GraphProps.text_box.TerminalAssignmentDiagram._f65a_)) {
                                        if(!changed_circs.Contains(cc)) {
                                            changed_circs.Add(cc, true);
                                            cc.TakeUndoSnapshot();
                                        }                                        
                                        Dictionary<long, string> dictTransCir = dictTrans[comp.GraphProps.text_box.TerminalAssignmentDiagram._f65a_];
                                        if(dictTransCir.ContainsKey(cc.ID)) comp.GraphProps.text_box.TerminalAssignmentDiagram._f65a_ = dictTransCir[cc.ID];
                                        else foreach(string newTablAssignment in dictTransCir.Values) {
                                            comp.GraphProps.text_box.TerminalAssignmentDiagram._f65a_ = newTablAssignment;
                                            break;
                                        }
                                    }
                                }
                            }
                            foreach(GalriVia.FTCircuit cc in openCircs) {
                                foreach(GalriVia.FTComponent comp in cc.Components) if(comp.objectType == GalriVia.FTObject.ObjectType.TerminalStrip
                                  && comp.TerminalStrip != null && comp.TerminalStrip.terminals != null) {
                                  int trmIdx = 0;
                                  // Each strip entry that points at a reassigned terminal is
                                  // cleared. Its _f7c_ becomes 0, _f95_ becomes null and _f2a86_
                                  // becomes its 1-based position. Example: the third entry gets
                                  // "3".
                                  foreach(GalriVia.FTComponent._c13b_._c13c_ ts in comp.TerminalStrip.terminals) {
                                    trmIdx++;
                                    if(dictTermStrips.ContainsKey(ts._f7c_)) {
                                      if(!changed_circs.Contains(cc)) {
                                          changed_circs.Add(cc, true);
                                          cc.TakeUndoSnapshot();
                                      }                                        
                                      ts._f7c_ = 0;
                                      ts._f2a87_ = true;
                                      ts._f95_ = null;
                                      ts._f2a86_ = trmIdx.ToString();
                                      comp.changed = true;
                                    }
                                  }
                                }
                            }
                        }
                        // One undo step per touched circuit, labelled by mode.
                        foreach(GalriVia.FTCircuit mod_circ in changed_circs.Keys) mod_circ.AddUndoStep(cableMode ? 
                            "~ActionEditCable" : "~ActionEditTerminalStrip", true);
                    } catch (Exception ex) {
                        // The same undo steps are closed on failure, so that snapshots already
                        // taken are not left open. The error text is then shown.
                        foreach(GalriVia.FTCircuit mod_circ in changed_circs.Keys) mod_circ.AddUndoStep(cableMode ? 
                            "~ActionEditCable" : "~ActionEditTerminalStrip", true);
                        MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    // Runs even if the passes above threw. Every open circuit is flagged changed
                    // whether or not it was modified.
                    foreach(GalriVia.FTCircuit cmpInDb in openCircs) {
                      cmpInDb.SetChangedFlag();
                    }
                    if(prj != null) prj.SetChangedFlag(null);
                    // Reloads the grid from the model as it now stands.
                    FillExpNodesTable();
                }

                /// <summary>
                /// Only the button column acts. Pending edits are applied first, then the main
                /// window is asked to show the component found by its ID in the row's original
                /// circuit. Any exception skips the lookup.
                /// </summary>
                private void dataGridView1_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e) {
                  try {
                    int r = e.RowIndex;
                    int c = e.ColumnIndex;
                    if(r < 0 || c < 0) return;
                    DataGridViewRow row = dataGridView1.Rows[r];
                    // The row tag and the ID tag are read before the apply, because the apply
                    // rebuilds the rows.
                    if(row.Tag != null && !row.IsNewRow && row.Tag is GalriVia.FTCircuit && row.Cells[c] is DataGridViewButtonCell) {
                      DataGridViewCell cell = row.Cells[0];
                      if(cell.Tag != null && cell.Tag is long) {
                        GalriVia.FTCircuit srcCirc = (GalriVia.FTCircuit)row.Tag;
                        long obj_id = (long)cell.Tag;
                        GalriVia.FTCircuit found_circ = null;
                        long found_id = obj_id;
                        try {
                          ApplyButton_Click(sender, e);
                          FillExpNodesTable();
                          found_circ = srcCirc;
                          found_id = obj_id;
                        } catch {
                        }
                        // found_circ stays null if the apply or refill threw, so no component is
                        // shown in that case.
                        if(found_circ != null && found_id > 0) mainForm._f4ed_(found_circ, found_circ._f3e2_(found_id));
                      }
                    }
                  } catch {
                  }
                }

                /// <summary>
                /// Discards unapplied grid edits. Anything already applied stays in the model.
                /// </summary>
                private void CancelButton_Click(object sender, System.EventArgs e) {
                  mainForm.Activate();
                  Close();
                }

                /// <summary>
                /// Removes the dialog from OpenDialogs, which the constructor filled.
                /// </summary>
                private void ManageTermForm_FormClosed(object sender, FormClosedEventArgs e)
                {
                  mainForm.OpenDialogs.Remove(this);
                }

                /// <summary>
                /// The selection is copied first, because removing rows changes the live
                /// SelectedRows collection while it is being enumerated. Only grid rows go away
                /// here. ApplyButton_Click deletes the components that have no row.
                /// </summary>
                private void ToolStripDeleteButton_Click(object sender, System.EventArgs e)
                {
                  try {
                    List<DataGridViewRow> selectedRows = new List<DataGridViewRow>(dataGridView1.SelectedRows.Count);
                    foreach(DataGridViewRow cell in dataGridView1.SelectedRows) selectedRows.Add(cell);
                    foreach(DataGridViewRow cell in selectedRows) {
                      dataGridView1.Rows.Remove(cell);
                    }
                  } catch {
                  }
                }

                /// <summary>
                /// This also fires on Rows.Clear in FillExpNodesTable. Deleting is enabled again
                /// only by a refill that leaves rows.
                /// </summary>
                private void dataGridView1_RowsRemoved(object sender, System.Windows.Forms.DataGridViewRowsRemovedEventArgs e)
                {
                  if(dataGridView1.Rows.Count < 1) toolStripButtonUserDelete.Enabled = false;
                }
                #endregion Help_Methods

                #region ToolStrip_Triggered_Functions
                /// <summary>
                /// Applies pending edits first, because the refill at the end rebuilds the grid
                /// from the model. It then asks the main window to create a cable or a terminal
                /// strip, in circ when set.
                /// </summary>
                private void toolStripButtonNewTerminalStrip_Click(object sender, System.EventArgs e) {
                  ApplyButton_Click(sender, e);
                  GalriVia.FTCircuit insCirc = circ;
                  if(prj != null && circ == null) insCirc = circ;
                  if(cableMode) mainForm._f1607_(this, insCirc);
                  else mainForm._f1603_(this, insCirc);
                  FillExpNodesTable();
                }

                /// <summary>
                /// Opens the help topic for the current mode.
                /// </summary>
                private void buttonHelp_Click(object sender, System.EventArgs e) {
                  if(cableMode) GalriVia.SharedResources.OpenHelp(this, "dialog-manage-cables");
                  else GalriVia.SharedResources.OpenHelp(this, "dialog-manage-terminal-strips");
                }
                /// <summary>
                /// Cancels the event it receives and opens the same help topic.
                /// </summary>
                private void buttonHelp_ClickCancel(object sender, System.ComponentModel.CancelEventArgs e) {
                  e.Cancel = true;
                  buttonHelp_Click(sender, new EventArgs());
                }
                #endregion ToolStrip_Triggered_Functions

        #region Designer
        /// <summary>
        /// Designer container, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Grid whose three columns must match, in order, the text, combo and button cells that
        /// FillExpNodesTable adds.
        /// </summary>
        public System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDescription;
        /// <summary>
        /// Combo column for the containing circuit.
        /// </summary>
        private System.Windows.Forms.DataGridViewComboBoxColumn Column2;
        /// <summary>
        /// Button column. Its cells open the properties through CellClick.
        /// </summary>
        private System.Windows.Forms.DataGridViewButtonColumn ColumnFindTarget;
        public System.Windows.Forms.Button buttonHelp;
        public System.Windows.Forms.Button ButtonCancel;
        public System.Windows.Forms.Button ButtonOK;
        public System.Windows.Forms.Button ButtonApply;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton toolStripButtonUserCut;
        private System.Windows.Forms.ToolStripButton toolStripButtonUserCopy;
        private System.Windows.Forms.ToolStripButton toolStripButtonUserPaste;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        /// <summary>
        /// Delete button, enabled only while the grid has rows.
        /// </summary>
        private System.Windows.Forms.ToolStripButton toolStripButtonUserDelete;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButtonNewTermStrip;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColumnContainingCircuit;

        /// <summary>
        /// Releases the designer components and then the form.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls: the grid and the tool strip docked in the top panel, with the OK,
        /// Cancel, Apply and Help buttons below. It also wires the grid's CellValueChanged,
        /// CellClick and RowsRemoved events and the form's Load, Activated and FormClosed events to
        /// the handlers above.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManageTerminalStrips));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.ColumnDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColumnFindTarget = new System.Windows.Forms.DataGridViewButtonColumn();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.ButtonApply = new System.Windows.Forms.Button();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonNewTermStrip = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonUserCut = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonUserCopy = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonUserPaste = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonUserDelete = new System.Windows.Forms.ToolStripButton();
            this.panelTop = new System.Windows.Forms.Panel();
            this.ColumnContainingCircuit = new System.Windows.Forms.DataGridViewComboBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.toolStrip2.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridView1.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                this.ColumnDescription,
                this.Column2,
                this.ColumnFindTarget});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dataGridView1.Location = new System.Drawing.Point(0, 28);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(520, 303);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dataGridView1_RowsRemoved);
            // 
            // ColumnDescription
            // 
            this.ColumnDescription.HeaderText = "~LabelDescription";
            this.ColumnDescription.Name = "ColumnDescription";
            this.ColumnDescription.Width = 118;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "~ColumnHeaderContainingCircuit";
            this.Column2.Name = "Column2";
            this.Column2.Width = 169;
            // 
            // ColumnFindTarget
            // 
            this.ColumnFindTarget.HeaderText = "~ColumnHeaderFindTarget";
            this.ColumnFindTarget.Name = "ColumnFindTarget";
            this.ColumnFindTarget.Text = "~ButtonFindTarget";
            this.ColumnFindTarget.Width = 141;
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.Location = new System.Drawing.Point(433, 337);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(75, 23);
            this.buttonHelp.TabIndex = 4;
            this.buttonHelp.Text = "~ButtonHelp";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(256, 337);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.TabIndex = 2;
            this.ButtonCancel.Text = "~ButtonCancel";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            this.ButtonCancel.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonOK.Location = new System.Drawing.Point(175, 337);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(75, 23);
            this.ButtonOK.TabIndex = 1;
            this.ButtonOK.Text = "~ButtonOK";
            this.ButtonOK.UseVisualStyleBackColor = true;
            this.ButtonOK.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // ButtonApply
            // 
            this.ButtonApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonApply.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonApply.Location = new System.Drawing.Point(337, 337);
            this.ButtonApply.Name = "ButtonApply";
            this.ButtonApply.Size = new System.Drawing.Size(90, 23);
            this.ButtonApply.TabIndex = 3;
            this.ButtonApply.Text = "~ButtonApply";
            this.ButtonApply.UseVisualStyleBackColor = true;
            this.ButtonApply.Click += new System.EventHandler(this.ApplyButton_Click);
            // 
            // toolStrip2
            // 
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toolStripButtonNewTermStrip,
                this.toolStripSeparator1,
                this.toolStripButtonUserCut,
                this.toolStripButtonUserCopy,
                this.toolStripButtonUserPaste,
                this.toolStripSeparator4,
                this.toolStripButtonUserDelete});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip2.Size = new System.Drawing.Size(520, 25);
            this.toolStrip2.TabIndex = 12;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // toolStripButtonNewTermStrip
            // 
            this.toolStripButtonNewTermStrip.BackColor = System.Drawing.SystemColors.ControlLight;
            this.toolStripButtonNewTermStrip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonNewTermStrip.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonNewTermStrip.Image")));
            this.toolStripButtonNewTermStrip.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonNewTermStrip.Name = "toolStripButtonNewTermStrip";
            this.toolStripButtonNewTermStrip.Size = new System.Drawing.Size(167, 22);
            this.toolStripButtonNewTermStrip.Text = "~ButtonCreateNewTerminalStrip";
            this.toolStripButtonNewTermStrip.Click += new System.EventHandler(this.toolStripButtonNewTerminalStrip_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonUserCut
            // 
            this.toolStripButtonUserCut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonUserCut.Enabled = false;
            this.toolStripButtonUserCut.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonUserCut.Image")));
            this.toolStripButtonUserCut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonUserCut.Name = "toolStripButtonUserCut";
            this.toolStripButtonUserCut.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonUserCut.Text = "~MenuItemCut";
            // 
            // toolStripButtonUserCopy
            // 
            this.toolStripButtonUserCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonUserCopy.Enabled = false;
            this.toolStripButtonUserCopy.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonUserCopy.Image")));
            this.toolStripButtonUserCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonUserCopy.Name = "toolStripButtonUserCopy";
            this.toolStripButtonUserCopy.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonUserCopy.Text = "~MenuItemCopy";
            // 
            // toolStripButtonUserPaste
            // 
            this.toolStripButtonUserPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonUserPaste.Enabled = false;
            this.toolStripButtonUserPaste.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonUserPaste.Image")));
            this.toolStripButtonUserPaste.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonUserPaste.Name = "toolStripButtonUserPaste";
            this.toolStripButtonUserPaste.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonUserPaste.Text = "~MenuItemPaste";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonUserDelete
            // 
            this.toolStripButtonUserDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonUserDelete.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonUserDelete.Image")));
            this.toolStripButtonUserDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonUserDelete.Name = "toolStripButtonUserDelete";
            this.toolStripButtonUserDelete.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonUserDelete.Text = "~MenuItemDelete";
            this.toolStripButtonUserDelete.Click += new System.EventHandler(this.ToolStripDeleteButton_Click);
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.dataGridView1);
            this.panelTop.Controls.Add(this.toolStrip2);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(520, 331);
            this.panelTop.TabIndex = 13;
            // 
            // ColumnContainingCircuit
            // 
            this.ColumnContainingCircuit.HeaderText = "~ColumnHeaderContainingCircuit";
            this.ColumnContainingCircuit.Name = "ColumnContainingCircuit";
            this.ColumnContainingCircuit.Width = 169;
            // 
            // ManageTerminalStrips
            // 
            this.AcceptButton = this.ButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(520, 372);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.ButtonApply);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 200);
            this.Name = "ManageTerminalStrips";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ManageTerminalStrips";
            this.Load += new System.EventHandler(this.ManageTerminalStrips_Load);
            this.Activated += new System.EventHandler(this.ManageTerminalStrips_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ManageTermForm_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion Designer
    }
}
