/*
 * Runs the main window's project-tree and circuit commands: showing or hiding the project window,
 * adding and removing folder nodes, creating circuits with the next free name, and running the
 * folder, circuit, parts-list and layer dialogs. Most entry points first check CanModifyProject
 * and discard any exception in an empty catch. After a change they set _f215d_ on the project or
 * circuit, then refresh through prj_wnd.UpdateProjectTree and CheckCurrentMenuCommands. Before a
 * cached catalog list is applied for a new report language, _f142c_ makes sure CatalogArticleCache
 * holds that language, starting the background worker _f123e_ if needed. OpenCircuitProps loads a
 * frame file through FTFileIO and copies its components and page division onto the circuit.
 */
namespace EvviVan
{
    using GalriVia;
    using Microsoft.Win32;
    using PartsListCtrl;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Drawing.Printing;
    using System.IO;
    using System.Windows.Forms;

    public partial class ApplicationWindow : Form
    {
        /// <summary>
        /// Returns true whatever project and file list are passed in.
        /// </summary>
        private bool ValidateProjectFiles(FTProject Project, ArrayList files) { return true; }

        /// <summary>
        /// Same as the single-project overload: the result is true for any input.
        /// </summary>
        private bool ValidateProjectFiles(FTProject[] Projects, ArrayList files) { return true; }
        /// <summary>
        /// Forwards to the two-argument overload with a null file list, so its result is also true.
        /// </summary>
        private bool ValidateProjectFiles(FTProject prj) { return ValidateProjectFiles(prj, null); }

        /// <summary>
        /// The View menu command and the docked tab buttons both end up in _f1421_.
        /// </summary>
        private void ProjectWindowMenuItem_Click(object sender, EventArgs e) { _f1421_(); }

        /// <summary>
        /// Toggles the project window. When it is docked, the toggle slides its panel open or shut.
        /// When it floats, the form is shown or hidden from the state of the View menu item. Either
        /// way the menu states are refreshed afterwards.
        /// </summary>
        public void _f1421_()
        {
            // When docked, prj_wnd is one of several forms inside a dock panel, and its Tag holds
            // the tab button for that form.
            if (prj_wnd.Parent is Panel)
            {
                Panel parent = (Panel)prj_wnd.Parent;
                ToolStripButton tag = (ToolStripButton)prj_wnd.Tag;
                // A missing or disabled tab button makes the toggle do nothing here, though
                // CheckCurrentMenuCommands still runs at the end.
                if ((parent != null) && (tag != null) && tag.Enabled)
                {
                    if (prj_wnd.Visible)
                    {
                        // Closing animates the whole panel to zero width and unchecks only this
                        // window's tab button.
                        AnimatePanelWidth(0, parent);
                        tag.Checked = false;
                    }
                    else
                    {
                        // A panel shows one form at a time, so every sibling form is hidden before
                        // prj_wnd is shown.
                        foreach (Form form in parent.Controls)
                        {
                            if (form != prj_wnd)
                            {
                                form.Hide();
                            }
                        }
                        prj_wnd.Show();
                        // The left and right panels each have their own width setting and their
                        // own three tab buttons. Only the button that is this window's Tag ends up
                        // checked, and the other two are cleared.
                        if (parent == this._f7f0_)
                        {
                            AnimatePanelWidth(LeftPanelWidth, parent);
                            this.ObjectBrowserTab1.Checked = tag == this.ObjectBrowserTab1;
                            this.CompLibTab1.Checked = tag == this.CompLibTab1;
                            this.ProjectFilesTab1.Checked = tag == this.ProjectFilesTab1;
                        }
                        if (parent == this.RightDockPanel)
                        {
                            AnimatePanelWidth(RightPanelWidth, parent);
                            this.ObjectBrowserTab2.Checked = tag == this.ObjectBrowserTab2;
                            this.CompLibTab2.Checked = tag == this.CompLibTab2;
                            this.ProjectFilesTab2.Checked = tag == this.ProjectFilesTab2;
                        }
                    }
                }
            }
            else if (MenuItemViewProject.Checked)
            {
                // Floating case: the menu item's checked state, not Visible, decides the
                // direction, so a checked item means the window is now hidden.
                prj_wnd.Hide();
            }
            else
            {
                prj_wnd.Show();
            }
            // Runs on every path so the View menu and tab states follow the result.
            CheckCurrentMenuCommands();
        }

        /// <summary>
        /// Asks the user for a folder name and adds it as a child of node. Cancel at any point
        /// leaves the project unchanged, and any exception is discarded.
        /// </summary>
        public void _f1422_(FTProject Project, FTTreeNode node)
        {
            try
            {
                if (!CanModifyProject(Project, null))
                {
                    return;
                }
                if (Project != null)
                {
                    if (node != null)
                    {
                        FolderNameDialog dialog = new FolderNameDialog();
                        // The dialog is shown again until _f1423_ returns a node. A null return,
                        // for a name that node._f3282_ rejects, sends the user back to the same
                        // dialog.
                        while (true)
                        {
                            DialogResult result = dialog.ShowDialog(this);
                            if (result != DialogResult.OK)
                            {
                                return;
                            }
                            if (result == DialogResult.OK)
                            {
                                string text = dialog.FolderNameBox.Text;
                                if (_f1423_(Project, node, text) != null)
                                {
                                    break;
                                }
                            }
                        }
                        // The project is marked and the tree redrawn only after a folder was
                        // really added.
                        Project._f215d_ = true;
                        prj_wnd.UpdateProjectTree(Project);
                        CheckCurrentMenuCommands();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Creates and attaches a folder node. It returns the new node, or null when the project
        /// may not be changed or node._f3282_(folderName, false) returns true. The permission check
        /// is repeated here so callers other than _f1422_ are also covered.
        /// </summary>
        public FTTreeNode _f1423_(FTProject Project, FTTreeNode node, string folderName)
        {
            if (!CanModifyProject(Project, null))
            {
                return null;
            }
            if (!node._f3282_(folderName, false))
            {
                // The new node takes its file_name from node._f326a_ when that is set, and has
                // _f25da_ set to true.
                FTTreeNode node2 = new FTTreeNode(node);
                node2._f210e_._f25da_ = true;
                _c122_ file = node._f326a_;
                if (file != null)
                {
                    node2._f210e_.file_name = file.file_name;
                }
                node2.text = folderName;
                // A node without children gets a list with capacity 1 before the first child is
                // added.
                if (node.Children == null)
                {
                    node.Children = new List<FTTreeNode>(1);
                }
                node.Children.Add(node2);
                // _f211a_ and _f1dc5_ are inherited from the parent, and _f211b_ is set on the new
                // node.
                node2._f211a_ = node._f211a_;
                node2._f1dc5_ = node._f1dc5_;
                node2._f211b_ = true;
                return node2;
            }
            return null;
        }

        /// <summary>
        /// Creates a circuit under node through _f139f_ and gives it a unique name. It returns null
        /// when Project or node is null, when the project may not be changed, when _f139f_ fails,
        /// or when an exception is thrown.
        /// </summary>
        public FTCircuit CreateCircuit(FTProject Project, FTTreeNode node)
        {
            try
            {
                if (Project == null)
                {
                    return null;
                }
                if (!CanModifyProject(Project, null))
                {
                    return null;
                }
                if (node != null)
                {
                    FTCircuit circ = _f139f_(Project);
                    if (circ != null)
                    {
                        int num;
                        string str;
                        string str2;
                        int num2;
                        if (Project != null)
                        {
                            // The new name is derived from the last circuit in node.Circuits, but
                            // only if _f202f_ splits that name into a number, a prefix, a suffix
                            // and a digit width.
                            if ((node.Circuits != null) && (node.Circuits.Count > 0) && (node.Circuits[node.Circuits.Count - 1] != null) && node.Circuits[node.Circuits.Count - 1]._f202f_(Project, out num, out str, out str2, out num2))
                            {
                                string str3 = "";
                                // Counts upward until Project._f32a9_ returns null for the
                                // candidate name. Example: with num 9, prefix "A-", suffix "b" and
                                // width 3, the first candidate is "A-010b". If that name is taken,
                                // "A-011b" is tried next. Padding only adds zeros, so 1000 at
                                // width 3 gives four digits.
                                do
                                {
                                    num++;
                                    string text2 = num.ToString();
                                    while (text2.Length < num2)
                                    {
                                        text2 = "0" + text2;
                                    }
                                    str3 = str + text2 + str2;
                                }
                                while (Project._f32a9_(str3) != null);
                                circ._f2106_ = str3;
                            }
                            else
                            {
                                // Fallback name: _f32aa_() plus one as text; for example, 7 gives
                                // "8".
                                circ._f2106_ = (Project._f32aa_() + 1).ToString();
                            }
                        }
                        // _f13e9_ receives the project, the node and the circuit's file name.
                        // After it runs, _f211a_ and _f1dc5_ are copied from the node as in
                        // _f1423_.
                        _f13e9_(Project, node, circ.file_name);
                        circ._f211a_ = node._f211a_;
                        circ._f1dc5_ = node._f1dc5_;
                        circ._f211b_ = true;
                        return circ;
                    }
                }
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Removes a folder node from its parent after optional confirmation. A node with no parent
        /// is never removed, and in that case the project is not marked.
        /// </summary>
        public void _f142a_(FTProject Project, FTTreeNode node)
        {
            try
            {
                if (Project == null)
                {
                    return;
                }
                if (!CanModifyProject(Project, null))
                {
                    return;
                }
                if (node != null)
                {
                    // The Yes/No question appears only when the folder still holds child folders
                    // or circuits; an empty folder is removed without asking.
                    if ((((node.Children != null) && (node.Children.Count > 0)) || ((node.Circuits != null) && (node.Circuits.Count > 0))) && (MessageBox.Show(SharedResources.TransProg("~QuestionRemoveFolderAndContents"), _f10a6_, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes))
                    {
                        return;
                    }
                    if (node.Parent != null)
                    {
                        node.Parent.Children.Remove(node);
                        Project._f215d_ = true;
                        prj_wnd.UpdateProjectTree(Project);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens CircuitSettingsDialog for a folder node; no circuit is passed. On OK it applies
        /// the node's report language and legend column, lets the project update from the node, and
        /// can open the node's frame file.
        /// </summary>
        public void _f142b_(FTProject Project, FTTreeNode node, string selected_row, CircuitSettingsDialog.StartTab selected_tab, Form ParentDlg)
        {
            try
            {
                if (Project == null)
                {
                    return;
                }
                if (!CanModifyProject(Project, null))
                {
                    return;
                }
                if (node != null)
                {
                    ManageDataBase.ManageDataBaseDialog database = null;
                    // The database dialog is seeded with the source file of the node's language
                    // column and with the active sheet's circuit as reference. Either one may be
                    // null.
                    SharedResources.LanguageColumn t = SharedResources.GetLanguageColumn(node, Project);
                    string reportsLabel = (t != null) ? t.source_file : null;
                    FTCircuit ref_circ = (ActiveSheet != null) ? ActiveSheet._f288_ : null;
                    database = new ManageDataBase.ManageDataBaseDialog(_f808_, UserDataBaseOptions, new ManageDataBase.ManageDataBaseDialog.GetLastPathDelegate(GetInitialDirectory), new ManageDataBase.ManageDataBaseDialog.SetLastPathDelegate(RememberLastFile), new ManageDataBase.ManageDataBaseDialog.AddCompLibDelegate(ComponentLibraryWindow._f71b_), new ManageDataBase.ManageDataBaseDialog.GetCompLibByFileNameDelegate(ComponentLibraryWindow._f72d_), new ManageDataBase.ManageDataBaseDialog.GetLibsDelegate(ComponentLibraryWindow._f719_), CurrentProject, true, _f80c_, reportsLabel, _f10a6_, _f10a8_, ref_circ, SharedSettings._f114f_, ComponentLibraryWindow._f6ca_, SharedSettings._f115d_, SharedSettings._f1172_, SharedSettings._f1171_, SharedSettings._f116f_, SharedSettings._f1170_);
                    CircuitSettingsDialog dialog = new CircuitSettingsDialog(null, node, Project, _f808_, this, selected_tab, selected_row, _f80c_, this.UserDataBaseOptions._f11e2_.ToArray(), database);
                    if (dialog.ShowDialog(ParentDlg) == DialogResult.OK)
                    {
                        prj_wnd.UpdateProjectTree(Project);
                        new FTFileIO(_f808_);
                        Project._f215d_ = true;
                        // _f32ac_ receives the edited node before the language and legend handling
                        // below.
                        Project._f32ac_(node, _f808_);
                        // A changed report language is stored on the node. A null language falls
                        // back to SharedSettings._f110c_. The catalog list is applied only if
                        // _f142c_ could load it into CatalogArticleCache; otherwise the rest of
                        // the OK handling still runs.
                        if (dialog._f1b19_ != node._f110c_)
                        {
                            node._f110c_ = dialog._f1b19_;
                            string reportLanguage = node._f110c_;
                            if (reportLanguage == null)
                            {
                                reportLanguage = SharedSettings._f110c_;
                            }
                            if (_f142c_(reportLanguage))
                            {
                                Project._f32af_(node, (List<FTFileIO.CatalogArticle>)CatalogArticleCache[reportLanguage], reportLanguage);
                            }
                        }
                        // Legend group and name are treated as a pair: if either differs, both are
                        // stored. Null values fall back to the shared settings before the language
                        // column is looked up by name, group and project file.
                        if ((dialog._f1e65_ != node._f110d_) || (dialog._f1e66_ != node._f110e_))
                        {
                            node._f110d_ = dialog._f1e65_;
                            node._f110e_ = dialog._f1e66_;
                            string legendGroup = node._f110d_;
                            string legendName = node._f110e_;
                            if (legendGroup == null)
                            {
                                legendGroup = SharedSettings._f110d_;
                            }
                            if (legendName == null)
                            {
                                legendName = SharedSettings._f110e_;
                            }
                            SharedResources.LanguageColumn t2 = SharedResources.GetLanguageColumn(legendName, legendGroup, (Project != null) ? Project.file_name : null);
                            Project._f32af_(node, t2);
                        }
                        Project._f2070_(node);
                        _f1476_(Project);
                        string path = node._f210e_.file_name;
                        // _f1cf1_ asks for the node's frame file to be opened in its own window
                        // after the settings are saved. _f216f_ is then called on the circuit that
                        // was opened.
                        if (dialog._f1cf1_ && (path != null))
                        {
                            bool flag;
                            CircuitWindow view = OpenCircuit(path, out flag, true, true);
                            if ((view != null) && (view._f288_ != null))
                            {
                                view._f288_._f216f_();
                            }
                        }
                        Project.SetChangedFlag(null);
                        CheckCurrentMenuCommands();
                        _f1416_();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens the folder dialog on tab _e75_ with the node's _f110e_ preselected as the row.
        /// </summary>
        public void _f142b_(FTProject Project, FTTreeNode node)
        {
            _f142b_(Project, node, (node != null) ? node._f110e_ : null, CircuitSettingsDialog.StartTab._e75_, this);
        }

        /// <summary>
        /// Same tab _e75_, but the caller chooses the preselected row.
        /// </summary>
        public void _f142b_(FTProject Project, FTTreeNode node, string selected_row)
        {
            _f142b_(Project, node, selected_row, CircuitSettingsDialog.StartTab._e75_, this);
        }

        /// <summary>
        /// Returns true once CatalogArticleCache holds an entry for lang, loading it through the
        /// worker _f123e_ if needed. _f1494_(ref _f10d2_) is the wait; a false result from it means
        /// the caller gets false.
        /// </summary>
        public bool _f142c_(string lang)
        {
            // A call from the loading thread is passed to the UI thread, as _f13d0_ does.
            if (this.InvokeRequired)
                return (bool)Invoke(new Func<string, bool>(_f142c_), lang);
            // If the worker is busy with another language, this first waits for it to finish.
            // Example: the worker is loading "de" and the caller wants "fr"; if the wait returns
            // true and the worker is idle, the next block starts it for "fr".
            if (!CatalogArticleCache.ContainsKey(lang) && (_f123e_.IsBusy && !this._f1494_(ref _f10d2_)))
            {
                return false;
            }
            // The worker is started only when idle. The language to load is passed as its
            // argument, and the wait repeats.
            if (!CatalogArticleCache.ContainsKey(lang) && !_f123e_.IsBusy)
            {
                _f123e_.RunWorkerAsync(lang);
                if (!this._f1494_(ref _f10d2_))
                {
                    return false;
                }
            }
            // The final check covers a worker that finished without adding this language.
            if (!CatalogArticleCache.ContainsKey(lang))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs CircuitSettingsDialog for one circuit and applies the result: undo handling, frame
        /// file and page division, report language, legend column and file name. Cancel restores
        /// the snapshot taken before the dialog.
        /// </summary>
        public void OpenCircuitProps(FTCircuit circ, CircuitSettingsDialog.StartTab activated_tab, string selected_attrib, Form ParentDlg)
        {
            try
            {
                if (circ != null)
                {
                    // A circuit with _f2103_ set is swapped for the result of _f13c9_. A null
                    // result ends the command.
                    if (circ._f2103_ && ((circ = _f13c9_(circ)) == null))
                    {
                        return;
                    }
                    FTProject prj = FindOwningProject(circ);
                    // The snapshot is taken before the dialog so cancel, or OK without relevant
                    // changes, can restore it.
                    circ.TakeUndoSnapshot(true);
                    // Values saved before the dialog for later comparison. A null frame file is
                    // stored as "", and the designation format is cloned so that edits made by the
                    // dialog do not alter the copy used for comparison.
                    string file_name = circ.file_name;
                    string settings1 = circ._f667_;
                    string settings2 = circ._f669_;
                    string settings3 = circ._f668_;
                    string oldFrameFile = circ._f210e_.file_name;
                    if (oldFrameFile == null)
                    {
                        oldFrameFile = "";
                    }
                    DesignationFormat designationFormat = circ._f2025_.Clone();
                    ManageDataBase.ManageDataBaseDialog database = null;
                    SharedResources.LanguageColumn t = SharedResources.GetLanguageColumn(circ, prj);
                    string reportsLabel = (t != null) ? t.source_file : null;
                    database = new ManageDataBase.ManageDataBaseDialog(_f808_, UserDataBaseOptions, new ManageDataBase.ManageDataBaseDialog.GetLastPathDelegate(this.GetInitialDirectory), new ManageDataBase.ManageDataBaseDialog.SetLastPathDelegate(this.RememberLastFile), new ManageDataBase.ManageDataBaseDialog.AddCompLibDelegate(ComponentLibraryWindow._f71b_), new ManageDataBase.ManageDataBaseDialog.GetCompLibByFileNameDelegate(ComponentLibraryWindow._f72d_), new ManageDataBase.ManageDataBaseDialog.GetLibsDelegate(ComponentLibraryWindow._f719_), CurrentProject, true, _f80c_, reportsLabel, _f10a6_, _f10a8_, circ, SharedSettings._f114f_, ComponentLibraryWindow._f6ca_, SharedSettings._f115d_, SharedSettings._f1172_, SharedSettings._f1171_, SharedSettings._f116f_, SharedSettings._f1170_);
                    double dcOperatingPointResults = circ._f1dc5_;
                    PageDivisionData._f25ca_ oldDivisionMode = circ.PageDivision._f25cb_;
                    string str6 = circ.PageDivision.ToString();
                    // The tree node is looked up only when the circuit has an owning project with
                    // a tree; otherwise null is passed to the dialog.
                    FTTreeNode treeNode = (prj != null) && (prj.ProjectTree != null) ? prj.ProjectTree._f18f1_(circ) : null;
                    CircuitSettingsDialog dialog = new CircuitSettingsDialog(circ, treeNode, prj, _f808_, this, activated_tab, selected_attrib, _f80c_, this.UserDataBaseOptions._f11e2_.ToArray(), database);
                    if (dialog.ShowDialog(ParentDlg) == DialogResult.OK)
                    {
                        // flag2 records a change to any of the three settings strings or to the
                        // designation format.
                        bool flag2 = ((circ._f667_ != settings1) || (circ._f669_ != settings2)) || (circ._f668_ != settings3);
                        flag2 |= !circ._f2025_.Equals(designationFormat);
                        // When _f1dc5_ is unchanged within AlmostEqual and flag2 is false, no undo
                        // step is added and the snapshot is restored. Otherwise an
                        // "~ActionEditProperties" step is added, and _f2070_ runs only when flag2
                        // is set.
                        if (FTCompare.AlmostEqual(dcOperatingPointResults, circ._f1dc5_) && !flag2)
                        {
                            circ.RestoreUndoSnapshot();
                        }
                        else
                        {
                            circ.AddUndoStep("~ActionEditProperties", true);
                            if (flag2)
                            {
                                circ._f2070_(prj);
                            }
                        }
                        circ._f215d_ = true;
                        // Comparing string forms catches any page division change; _f2115_ is then
                        // set.
                        if (circ.PageDivision.ToString() != str6)
                        {
                            circ._f2115_ = true;
                        }
                        // The frame path is the circuit's current frame file unless the dialog
                        // supplied another file in _f1e64_.
                        string path = circ._f210e_.file_name;
                        if (dialog._f1e64_ != null)
                        {
                            path = dialog._f1e64_;
                        }
                        // _f1e63_ drops the frame. Any supplied file is deleted, ignoring errors,
                        // and both the path and _f25d9_ are cleared.
                        if (dialog._f1e63_)
                        {
                            if (dialog._f1e64_ != null)
                            {
                                try
                                {
                                    File.Delete(dialog._f1e64_);
                                }
                                catch
                                {
                                }
                                dialog._f1e64_ = null;
                            }
                            path = null;
                            circ._f210e_._f25d9_ = null;
                        }
                        // The frame is reprocessed when _f1e62_ is set, when the path differs from
                        // the old frame file ignoring case (a null path always differs), or when a
                        // non-default division mode was changed.
                        if ((dialog._f1e62_ || (oldFrameFile == null)) || (!oldFrameFile.Equals(path, StringComparison.InvariantCultureIgnoreCase) || ((circ.PageDivision._f25cb_ != default(PageDivisionData._f25ca_)) && (oldDivisionMode != circ.PageDivision._f25cb_))))
                        {
                            FTFileIO loader = new FTFileIO(_f808_);
                            loader._f3709_ = true;
                            FTCircuit frameCirc = null;
                            // A frame circuit is loaded only from an existing file. If the loader
                            // returns null, an empty FTCircuit for that path is used instead.
                            if (((path != null) && (path.Length > 0)) && File.Exists(path))
                            {
                                frameCirc = loader._f3830_(path, (prj != null) ? prj.file_name : null);
                                if (frameCirc == null)
                                {
                                    frameCirc = new FTCircuit(path, _f808_);
                                }
                            }
                            // For a circuit with _f25da_ set that has a tree node, the file to
                            // compare against is the frame file of the node returned by _f13be_,
                            // not the circuit's old frame file.
                            string str3 = oldFrameFile;
                            if (circ._f210e_._f25da_ && (treeNode != null))
                            {
                                FTTreeNode node2 = _f13be_(treeNode);
                                if (node2 != null)
                                {
                                    str3 = node2._f210e_.file_name;
                                }
                            }
                            if (str3 == null)
                            {
                                str3 = string.Empty;
                            }
                            // Frame contents are applied when _f25da_ is false or when that
                            // comparison file matches the path.
                            if (!circ._f210e_._f25da_ || str3.Equals(path, StringComparison.InvariantCultureIgnoreCase))
                            {
                                // The layer-0 bitmap is taken before and after the frame
                                // components replace the old ones. When both exist, the earlier
                                // bitmap is moved by the difference of their centers and a clone
                                // replaces the new one. Example: old center (10,10) and new center
                                // (40,25) give a move of (30,15). With _f1e62_ set this step is
                                // skipped.
                                FTComponent drawFrameComponent = null;
                                if (!dialog._f1e62_)
                                {
                                    drawFrameComponent = GetSingleFrameBitmap(circ);
                                }
                                if (((frameCirc != null) && (frameCirc.Components != null)) && (frameCirc.Components.Count > 0))
                                {
                                    RectangleD ofd = circ.SetDrawingFrameComponents(frameCirc.Components, frameCirc._f210e_._f25d9_);
                                    FTComponent component3 = null;
                                    if (!dialog._f1e62_)
                                    {
                                        component3 = GetSingleFrameBitmap(circ);
                                    }
                                    if ((drawFrameComponent != null) && (component3 != null))
                                    {
                                        drawFrameComponent.GraphProps._f2749_(component3.GraphProps.center.X - drawFrameComponent.GraphProps.center.X, component3.GraphProps.center.Y - drawFrameComponent.GraphProps.center.Y);
                                        circ.Components.Remove(component3);
                                        circ.Components.Add(drawFrameComponent.Clone(true, true, true));
                                    }
                                    // The frame's page division is used only when it differs from
                                    // a default PageDivisionData. It is always shifted by the
                                    // negative top-left of the rectangle returned by
                                    // SetDrawingFrameComponents.
                                    if ((frameCirc.PageDivision != null) && !FTCompare._f2fbe_(frameCirc.PageDivision, new PageDivisionData()))
                                    {
                                        // With _f1e62_ set and the mode not _ea9_, the shifted
                                        // frame division is built on a throwaway circuit. If it
                                        // differs, the user is asked. OK with
                                        // TakeOverFrameDivision switches the mode to _ea9_; any
                                        // other answer keeps the circuit's division and marks it
                                        // changed.
                                        if (dialog._f1e62_ && (circ.PageDivision._f25cb_ != PageDivisionData._f25ca_._ea9_))
                                        {
                                            FTCircuit circuit4 = new FTCircuit((ComponentLibrary) null);
                                            circuit4._f2174_(frameCirc.PageDivision, -ofd.Left, -ofd.Top);
                                            if (circuit4.PageDivision.ToString() != circ.PageDivision.ToString())
                                            {
                                                PageDivisionDialog confirmDialog = new PageDivisionDialog(_f10a6_);
                                                if ((confirmDialog.ShowDialog() == DialogResult.OK) && confirmDialog.TakeOverFrameDivision)
                                                {
                                                    circ.PageDivision._f25cb_ = PageDivisionData._f25ca_._ea9_;
                                                }
                                                else
                                                {
                                                    circ._f2115_ = true;
                                                    circ.SetChangedFlag();
                                                }
                                            }
                                        }
                                        // Only in mode _ea9_ is the frame's division copied onto
                                        // the circuit.
                                        if (circ.PageDivision._f25cb_ == PageDivisionData._f25ca_._ea9_)
                                        {
                                            circ._f2174_(frameCirc.PageDivision, -ofd.Left, -ofd.Top);
                                        }
                                    }
                                }
                                else
                                {
                                    // Without frame components, an empty path together with an
                                    // empty _f25d9_ leads to _f2161_(0). Otherwise _f2170_ runs
                                    // when PageFormat._f2601_ is set.
                                    if (((path == null) || (path.Length < 1)) && string.IsNullOrEmpty(circ._f210e_._f25d9_))
                                    {
                                        circ._f2161_(0);
                                    }
                                    else if (circ.PageFormat._f2601_)
                                    {
                                        circ._f2170_();
                                    }
                                }
                                circ._f2115_ = true;
                            }
                            // _f13bf_ is passed the frame circuit and this circuit's ID, but only
                            // when _f1e69_ is set and the frame is not being opened in its own
                            // window.
                            if (!dialog._f1cf1_ && (dialog._f1e69_ && (frameCirc != null)))
                            {
                                _f13bf_(frameCirc, circ.ID);
                            }
                        }
                        // The file named by _f1e64_ is deleted after the frame work is done,
                        // ignoring errors, and the field is cleared.
                        if (dialog._f1e64_ != null)
                        {
                            try
                            {
                                File.Delete(dialog._f1e64_);
                            }
                            catch
                            {
                            }
                            dialog._f1e64_ = null;
                        }
                        // If the catalog for the new language cannot be made available, the method
                        // returns here. The legend, file name, refresh and open steps below are
                        // then skipped, although the language is already stored on the circuit.
                        if (dialog._f1b19_ != circ._f110c_)
                        {
                            circ._f110c_ = dialog._f1b19_;
                            string lang = circ._f212a_(prj);
                            if (!_f142c_(lang))
                            {
                                return;
                            }
                            circ._f6e3_((List<FTFileIO.CatalogArticle>)CatalogArticleCache[lang], lang);
                        }
                        if ((dialog._f1e65_ != circ._f110d_) || (dialog._f1e66_ != circ._f110e_))
                        {
                            circ._f110d_ = dialog._f1e65_;
                            circ._f110e_ = dialog._f1e66_;
                            // Unlike the folder case, the legend column is looked up from the
                            // circuit and its project, not from fallback names.
                            circ._f6e3_(SharedResources.GetLanguageColumn(circ, prj), prj);
                        }
                        // A file name changed by the dialog is put back on the circuit. _f1491_
                        // then receives the circuit and the new name.
                        if (file_name != circ.file_name)
                        {
                            string str4 = circ.file_name;
                            circ.file_name = file_name;
                            _f1491_(circ, str4);
                        }
                        prj_wnd.UpdateProjectTree(prj);
                        InvalidateAllViews(circ, false);
                        CheckCurrentMenuCommands();
                        _f1416_();
                        if (dialog._f1cf1_ && (path != null))
                        {
                            bool flag3;
                            CircuitWindow view = OpenCircuit(path, out flag3, true, true);
                            if ((view != null) && (view._f288_ != null))
                            {
                                view._f288_._f216f_();
                            }
                        }
                    }
                    else
                    {
                        // Cancel discards whatever the dialog changed by restoring the snapshot.
                        circ.RestoreUndoSnapshot();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns the one bitmap component on layer 0, or null when there is none or more than
        /// one. Example: two layer-0 bitmaps give null at the second match.
        /// </summary>
        private static FTComponent GetSingleFrameBitmap(FTCircuit circ)
        {
            FTComponent component = null;
            foreach (FTComponent component2 in circ.Components)
            {
                if ((component2.GraphProps.layer == 0) && (component2.objectType == FTObject.ObjectType.Bitmap))
                {
                    if (component != null)
                    {
                        return null;
                    }
                    component = component2;
                }
            }
            return component;
        }

        /// <summary>
        /// Uses this window as the dialog parent and preselects no attribute.
        /// </summary>
        public void OpenCircuitProps(FTCircuit circ, CircuitSettingsDialog.StartTab activated_tab)
        {
            OpenCircuitProps(circ, activated_tab, null, this);
        }

        /// <summary>
        /// Resolves the circuit's report language through its owning project and returns the list
        /// GetDKIDBList gives for it.
        /// </summary>
        public List<FTFileIO.CatalogArticle> ProfessionalGetCircuitDKIDBList(FTCircuit ref_circ)
        {
            List<FTFileIO.CatalogArticle> list = null;
            string reportLanguage = ref_circ._f212a_(FindOwningProject(ref_circ));
            list = GetDKIDBList(reportLanguage);
            return list;
        }

        /// <summary>
        /// Prepares a parts list control. It uses the settings of the parts-list object's text box
        /// when pl_obj is given, otherwise the circuit's own parts-list settings. Nothing is done
        /// while _f20d8_ of those settings holds its default value.
        /// </summary>
        public void _f1437_(PartsListControl partsList, FTComponent pl_obj, FTCircuit ref_circ)
        {
            if (pl_obj != null)
            {
                if (pl_obj.GraphProps.text_box.PartsListSettings._f20d8_ == default(FTCircuit._c100_._f20d7_))
                {
                    return;
                }
            }
            else if (ref_circ.PartsListSettings._f20d8_ == default(FTCircuit._c100_._f20d7_))
            {
                return;
            }
            // A missing attribute list is created on the settings object itself. The five fixed
            // columns below are then added in this order, each only if absent, so repeated calls
            // add no duplicates.
            List<string> columns = null;
            if (pl_obj != null)
            {
                columns = pl_obj.GraphProps.text_box.PartsListSettings.SelectedAttributes;
                if (columns == null)
                {
                    columns = pl_obj.GraphProps.text_box.PartsListSettings.SelectedAttributes = new List<string>();
                }
            }
            else
            {
                columns = ref_circ.PartsListSettings.SelectedAttributes;
                if (columns == null)
                {
                    columns = ref_circ.PartsListSettings.SelectedAttributes = new List<string>();
                }
            }
            if (!columns.Contains(FTConst._f2f5b_))
            {
                columns.Add(FTConst._f2f5b_);
            }
            if (!columns.Contains(FTConst._f2f65_))
            {
                columns.Add(FTConst._f2f65_);
            }
            if (!columns.Contains(FTConst._f2f66_))
            {
                columns.Add(FTConst._f2f66_);
            }
            if (!columns.Contains(FTConst._f2f75_))
            {
                columns.Add(FTConst._f2f75_);
            }
            if (!columns.Contains(FTConst._f2f67_))
            {
                columns.Add(FTConst._f2f67_);
            }
            FTProject prj = FindOwningProject(ref_circ);
            // The result of _f212a_ is not used here. ProfessionalGetCircuitDKIDBList calls
            // _f212a_ again to pick the catalog list passed to Setup.
            ref_circ._f212a_(prj);
            SharedResources.LanguageColumn legend_data_source = null;
            legend_data_source = SharedResources.GetLanguageColumn(ref_circ, prj);
            if (pl_obj != null)
            {
                partsList.Setup(pl_obj.GraphProps.text_box.PartsListSettings, ref_circ, prj, this.ProfessionalGetCircuitDKIDBList(ref_circ), legend_data_source);
            }
            else
            {
                partsList.Setup(ref_circ.PartsListSettings, ref_circ, prj, this.ProfessionalGetCircuitDKIDBList(ref_circ), legend_data_source);
            }
            _f309_(ref_circ, true);
        }

        /// <summary>
        /// Opens the parts-list dialog on its TabPages tab.
        /// </summary>
        public bool EditPartsList(FTCircuit._c100_ settings, PartsListControl partsList, FTCircuit ref_circ, FTComponent partsListObject)
        {
            return this.EditPartsList(settings, partsList, ref_circ, partsListObject, PartsListProperties.StartTab.TabPages);
        }

        /// <summary>
        /// Edits parts-list settings in PartsListProperties and writes them back on OK. For a
        /// placed parts-list object it also applies layer, rotation and scale to the object's top
        /// group. Returns true only when OK was pressed and the changes were applied.
        /// </summary>
        public bool EditPartsList(FTCircuit._c100_ settings, PartsListControl partsList, FTCircuit ref_circ, FTComponent partsListObject, PartsListProperties.StartTab selected_tab)
        {
            try
            {
                if ((settings != null) && (ref_circ != null))
                {
                    FTProject prj = FindOwningProject(ref_circ);
                    PartsListProperties dialog = new PartsListProperties(settings, ref_circ, partsListObject, prj, partsList, _f80c_, selected_tab);
                    dialog.font_name = settings.font_name;
                    dialog._fadd_ = settings._fadd_;
                    dialog._fade_ = settings._fade_;
                    dialog._fadf_ = settings._fadf_;
                    dialog._f1b12_ = settings._f1b12_;
                    dialog._f1b13_ = settings._f1b13_;
                    dialog._f1b14_ = settings._f1b14_;
                    dialog._f1b15_ = settings.header_bg_color;
                    dialog._f1b16_ = settings._f1b16_;
                    dialog._f1b17_ = settings._f1b17_;
                    // _f1b49_ and _f1b4a_ are set as opposites from _f20de_. _f1b4e_ is checked
                    // when _f1b17_ is null, and the lines box is filled only when it is not.
                    dialog._f1b49_.Checked = settings._f20de_;
                    dialog._f1b4a_.Checked = !settings._f20de_;
                    dialog._f1b4b_.Checked = settings._f20df_;
                    dialog._f1b18_ = settings._f1b18_;
                    if (settings._f1b17_ != null)
                    {
                        dialog._f1b4d_.Lines = settings._f1b17_;
                    }
                    dialog._f1b4e_.Checked = settings._f1b17_ == null;
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        ref_circ._f215d_ = true;
                        // For a placed object the undo step is added right after the snapshot,
                        // before any settings are copied. For circuit-level settings a changed
                        // report language is applied instead, and a failed catalog load returns
                        // false before any setting is copied back.
                        if (partsListObject != null)
                        {
                            ref_circ.TakeUndoSnapshot(true);
                            ref_circ.AddUndoStep("~ActionEditPartsList", true);
                        }
                        else if (dialog._f1b19_ != ref_circ._f110c_)
                        {
                            ref_circ._f110c_ = dialog._f1b19_;
                            string lang = ref_circ._f212a_(prj);
                            if (!_f142c_(lang))
                            {
                                return false;
                            }
                            ref_circ._f6e3_((List<FTFileIO.CatalogArticle>)CatalogArticleCache[lang], lang);
                        }

                        // _f209f_ runs before the dialog values are copied back.
                        settings._f209f_();
                        // The first checked of _f1b3d_ and _f1b3c_ selects all or current
                        // circuits; if neither is checked, selected circuits is the result.
                        if (dialog._f1b3d_.Checked)
                        {
                            settings.CircuitSelection = FTCircuit._c100_.CircuitSelectionType.AllCircuits;
                        }
                        else if (dialog._f1b3c_.Checked)
                        {
                            settings.CircuitSelection = FTCircuit._c100_.CircuitSelectionType.CurrentCircuit;
                        }
                        else
                        {
                            settings.CircuitSelection = FTCircuit._c100_.CircuitSelectionType.SelectedCircuits;
                        }

                        if (dialog._f1b42_.Checked)
                        {
                            settings._f20d8_ = FTCircuit._c100_._f20d7_._ea3_;
                        }
                        else
                        {
                            settings._f20d8_ = FTCircuit._c100_._f20d7_.ListSelectedAttribs;
                        }

                        settings.user_attribs_override_catalog_data = dialog.user_attribs_override_catalog_data;
                        settings.SelectedCircuitIds = dialog._f1b0f_;
                        settings._f209e_ = dialog._f1b10_;
                        settings.SelectedAttributes = dialog._f1b11_;
                        settings.font_name = dialog.font_name;
                        settings._fadd_ = dialog._fadd_;
                        settings._fade_ = dialog._fade_;
                        settings._fadf_ = dialog._fadf_;
                        settings._f1b12_ = dialog._f1b12_;
                        settings._f1b13_ = dialog._f1b13_;
                        settings._f1b14_ = dialog._f1b14_;
                        settings.header_bg_color = dialog._f1b15_;
                        settings._f1b16_ = dialog._f1b16_;
                        settings._f1b17_ = dialog._f1b17_;
                        settings._f20de_ = dialog._f1b49_.Checked;
                        settings._f20df_ = dialog._f1b4b_.Checked;
                        settings._f1b18_ = dialog._f1b18_;
                        settings._f517_ = dialog._f517_;
                        settings._f518_ = dialog._f518_;
                        if (partsListObject != null)
                        {
                            partsListObject.GraphProps.layer = dialog.layer;
                            // Rotation is applied as a difference and size as ratios. Example: an
                            // object with _f0_ 2 edited to 3 gives scaleX 1.5. If rotation and
                            // both scales are all within AlmostEqual of 0 and 1, no transform is
                            // done.
                            double deltaRotation = dialog.rotation - partsListObject.GraphProps.rotation;
                            double scaleX = dialog._f0_ / partsListObject.GraphProps._f0_;
                            double scaleY = dialog._f1_ / partsListObject.GraphProps._f1_;
                            FTComponent target = partsListObject.GetTopGroupParent();
                            if (!FTCompare.AlmostEqual(deltaRotation, 0f) || (!FTCompare.AlmostEqual(scaleX, 1f) || !FTCompare.AlmostEqual(scaleY, 1f)))
                            {
                                ref_circ._f21c0_();
                                target.GraphProps.rotation += deltaRotation;
                                target.GraphProps._f0_ *= scaleX;
                                target.GraphProps._f1_ *= scaleY;
                                // A group is transformed through _f2a40_. A single object is
                                // turned about the center of its bounds; for example, origin
                                // (100,50) and extent 40×20 give the center (120,60).
                                if ((target.GroupChildren != null) && (target.GroupChildren.Count > 0))
                                {
                                    target._f2a40_(scaleX, scaleY, deltaRotation, ref_circ.Components);
                                }
                                else
                                {
                                    double rcx = target.GraphProps.origin.X + (target.GraphProps.extent.Width / 2.0);
                                    double rcy = target.GraphProps.origin.Y + (target.GraphProps.extent.Height / 2.0);
                                    target._f2a4c_(scaleX, scaleY, deltaRotation, rcx, rcy, ref_circ.Components);
                                }
                                ref_circ._f211d_(null, new SetStatusTextDelegate(this._f134c_), partsListObject);
                            }
                        }
                        _f309_(ref_circ, true);
                        CheckCurrentMenuCommands();
                        return true;
                    }
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Asks for a text file and an encoding, then writes the parts list to it. Cancelling
        /// either dialog writes nothing.
        /// </summary>
        public void ExportPartsList(PartsListControl partsList, FTCircuit ref_circ)
        {
            if ((partsList != null) && (ref_circ != null))
            {
                FTFileIO loader = new FTFileIO(_f808_);
                ProgramFileDialog fileDialog = new ProgramFileDialog(new FTFileIO.GetBitmapFromFileDelegate(loader.RenderFileBitmap), true);
                // The proposed name is the circuit file's base name with ".txt"; "C:\x\Pump.cir"
                // gives "Pump.txt".
                fileDialog.SaveDialog.FileName = Path.GetFileNameWithoutExtension(ref_circ.file_name) + ".txt";
                fileDialog._f310b_ = GalriVia.Controls._f3117_.Bottom;
                fileDialog.SaveDialog.AddExtension = true;
                fileDialog.SaveDialog.Filter = SharedResources.TransProg("~FileTypeTextFiles") + " (*.txt;*.csv)|*.txt;*.csv|" + SharedResources.TransProg("~FileTypeAllFiles") + "|*.*";
                DialogResult dr = fileDialog.ShowDialog(partsList.Parent);
                // The chosen name is read before the dialog is disposed. The parts list's parent
                // window is brought to the front again after each dialog.
                string drawing_file_name = fileDialog.SaveDialog.FileName;
                fileDialog.Dispose();
                partsList.Parent.BringToFront();
                if (dr == DialogResult.OK)
                {
                    TextExportOptionsDialog encodingDialog = new TextExportOptionsDialog(SharedSettings);
                    if (encodingDialog.ShowDialog(partsList) == DialogResult.OK)
                    {
                        partsList.ExportText(drawing_file_name, SharedSettings._f11af_, SharedSettings._f11b0_, SharedSettings._f11b1_, false, encodingDialog.encoding);
                    }
                }
                partsList.Parent.BringToFront();
            }
        }

        /// <summary>
        /// Creates a circuit from the command and opens its settings on tab _e75_. It goes under
        /// the selected tree node, or under the root when nothing is selected or the selection has
        /// _f324b_ set. _f10bb_ runs afterwards unless there is no current project, because that
        /// return skips it.
        /// </summary>
        public void _f1438_(object sender, EventArgs e)
        {
            try
            {
                FTProject prj = CurrentProject;
                if (prj == null)
                {
                    return;
                }
                FTTreeNode node = prj_wnd.SelectedTreeNode;
                if ((node == null) || node._f324b_)
                {
                    node = prj.ProjectTree;
                }
                if (node != null)
                {
                    FTCircuit circ = CreateCircuit(prj, node);
                    if (circ != null)
                    {
                        OpenCircuitProps(circ, CircuitSettingsDialog.StartTab._e75_);
                    }
                }
            }
            catch
            {
            }
            _f10bb_();
        }

        /// <summary>
        /// Like _f1438_, but the new circuit gets _f210d_ set to _ea6_ and a parts list covering
        /// all circuits. The active sheet is switched to view mode _e36_ before the settings dialog
        /// opens.
        /// </summary>
        public void _f1439_(object sender, EventArgs e)
        {
            try
            {
                FTProject prj = CurrentProject;
                if (prj == null)
                {
                    return;
                }
                FTTreeNode node = prj_wnd.SelectedTreeNode;
                if ((node == null) || node._f324b_)
                {
                    node = prj.ProjectTree;
                }
                if (node != null)
                {
                    FTCircuit circ = CreateCircuit(prj, node);
                    if (circ != null)
                    {
                        circ._f210d_ = FTCircuit._f210c_._ea6_;
                        circ.PartsListSettings.CircuitSelection = FTCircuit._c100_.CircuitSelectionType.AllCircuits;
                        circ._f211a_ = node._f211a_;
                        circ._f1dc5_ = node._f1dc5_;
                        if (ActiveSheet != null)
                        {
                            ActiveSheet._f31d_(CircuitWindow.ViewMode._e36_, true);
                        }
                        OpenCircuitProps(circ, CircuitSettingsDialog.StartTab._e75_);
                    }
                }
            }
            catch
            {
            }
            _f10bb_();
        }

        /// <summary>
        /// Runs LayerPropertiesDlg for the active sheet's circuit. On OK it calls _f208a_, marks
        /// the circuit changed, redraws all its views and refreshes through _f1210_ and the menu
        /// states. Exceptions are discarded.
        /// </summary>
        private void CircuitSettings_Click(object sender, EventArgs e)
        {
            CircuitWindow view = this.ActiveSheet;
            if (view != null)
            {
                FTCircuit circ = view._f288_;
                if (circ != null)
                {
                    try
                    {
                        LayerPropertiesDlg dialog = new LayerPropertiesDlg(circ, _f13bd_());
                        if (dialog.ShowDialog(this) == DialogResult.OK)
                        {
                            circ._f208a_();
                            circ._f215d_ = true;
                            circ.SetChangedFlag();
                            InvalidateAllViews(circ, false);
                            _f1210_();
                            CheckCurrentMenuCommands();
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }
    }
}
