/*
 * Drives the tab context menu and the editing of the library tree. _f302_ sets which menu items
 * are shown, checked and enabled from the current project and the selection. The other handlers
 * create, rename and delete folders, import circuit files or whole folders from a drop or an open
 * dialog, save projects, and move the second symbol library in and out of the standard library.
 * They share currentProject, SelectedCircuits, the hit-test point _f6d1_, the per-project scroll
 * positions in _f2fb_ and the three library fields _f6ca_, _f6cb_ and _f6cc_. Edits set the
 * project's _f215d_ flag, which SaveProject needs before it writes and clears after a successful
 * write.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Collections.Generic;

namespace EvviVan
{
    public partial class LibraryWindow : System.Windows.Forms.Form
    {
        /// <summary>
        /// With update false the method returns at once, so the calls that pass false change
        /// nothing. Only the menu's Opening handler (_f7e3_, passing true) rebuilds the items.
        /// </summary>
        private void _f302_(bool update = false)
        {
            if (!update) return;
            // A window with no parent control stands alone as a form, so the two items tied to
            // TopMost are shown and the check mirrors the current TopMost. When the window is
            // embedded they are hidden.
            if (this.Parent == null)
            {
                _f7fc_.Visible = true;
                _f7fd_.Visible = true;
                _f7fc_.Checked = TopMost;
            }
            else
            {
                _f7fc_.Visible = false;
                _f7fd_.Visible = false;
            }
            _f7fe_.Visible = false;
            // Each old project item's Click handler is detached before the list is cleared. Any
            // failure while casting or detaching is swallowed, so Clear always runs.
            try
            {
                foreach (ToolStripMenuItem item2 in _f7ee_.DropDownItems)
                    item2.Click -= new System.EventHandler(this._f7c7_);
            }
            catch
            {
            }
            _f7ee_.DropDownItems.Clear();
            // Exactly one of the three items is checked when _f6d3_ equals one of the values that
            // _f7db_, _f7dc_ and _f7dd_ pass to _f6e1_. With any other value none is checked.
            _f7f5_.Checked = (_f6d3_ == 0x80);
            _f7f6_.Checked = (_f6d3_ == 0x40);
            _f7f7_.Checked = (_f6d3_ == 0x30);
            try
            {
                // Copy, Delete, _f7f1_ and _f7fb_ are only evaluated while _f79f_ returns true.
                // Otherwise all four are turned off.
                if (_f79f_())
                {
                    // One submenu item is made for each other tab whose project does not have
                    // _f201d_ set. It is named after the root node text without its extension, and
                    // its Tag holds the project for _f7c7_.
                    foreach (TabPage item in Tabs.TabPages)
                        if ((item.Tag is GalriVia.FTProject) && !((GalriVia.FTProject)(item.Tag))._f201d_ && (item.Tag != currentProject))
                        {
                            ToolStripMenuItem mysub = new ToolStripMenuItem();
                            mysub.Text = System.IO.Path.GetFileNameWithoutExtension(((GalriVia.FTProject)item.Tag).ProjectTree.text);
                            mysub.Tag = item.Tag;
                            mysub.Click += new System.EventHandler(this._f7c7_);
                            _f7ee_.DropDownItems.Add(mysub);
                        }
                    MenuItemCopy.Enabled = true;
                    if (currentProject != null && !currentProject._f201d_)
                        MenuItemDelete.Enabled = true;
                    else
                        MenuItemDelete.Enabled = false;
                    // Needs exactly one selected circuit, an editable current project and an empty
                    // _f2007_ on that circuit. With two selected circuits it is disabled.
                    _f7f1_.Enabled = ((this.SelectedCircuits.Count == 1) && (currentProject != null) && !currentProject._f201d_ && string.IsNullOrEmpty(this.SelectedCircuits[0]._f2007_));
                    // Enabled only for a single selected circuit with _f2006_ above zero while the
                    // current project has modified set.
                    if ((this.SelectedCircuits.Count == 1) && (currentProject != null) && currentProject.modified && (this.SelectedCircuits[0]._f2006_ > 0L))
                        _f7fb_.Enabled = true;
                    else
                        _f7fb_.Enabled = false;
                }
                else
                {
                    MenuItemCopy.Enabled = false;
                    MenuItemDelete.Enabled = false;
                    _f7f1_.Enabled = false;
                    _f7fb_.Enabled = false;
                }
                if ((currentProject != null) && !currentProject._f201d_)
                {
                    // Paste depends on what FTFileIO._f3860_ reports, which is checked each time
                    // the menu opens.
                    GalriVia.FTFileIO fileIO = new GalriVia.FTFileIO(null);
                    MenuItemPaste.Enabled = fileIO._f3860_();
                    MenuItemAddExistingSymbolFiles.Enabled = true;
                    // hitNode is the folder under _f6d1_ itself, and ownerNode is the folder that
                    // would receive items at that point. The folder commands below use one or the
                    // other.
                    GalriVia.FTTreeNode hitNode = this.FindHitNode(_f6d1_, currentProject.ProjectTree);
                    GalriVia.FTTreeNode ownerNode = this.FindOwnerNode(_f6d1_, currentProject.ProjectTree);
                    _f7f2_.Enabled = (ownerNode != null) && !currentProject.modified;
                    // _f7f3_ excludes the root node, so the project's root folder can't be picked
                    // for it.
                    _f7f3_.Enabled = (hitNode != null) && (hitNode != currentProject.ProjectTree);
                    _f7f4_.Enabled = (hitNode != null) && !currentProject.modified;
                }
                else
                {
                    MenuItemPaste.Enabled = false;
                    MenuItemAddExistingSymbolFiles.Enabled = false;
                    _f7f2_.Enabled = false;
                    _f7f3_.Enabled = false;
                    _f7f4_.Enabled = false;
                }
                // The project submenu is enabled only if the loop above added at least one item.
                _f7ee_.Enabled = (_f7ee_.DropDownItems.Count > 0);

                // Called with true here only to get the Enabled state. _f7df_ and _f7e0_ call the
                // same methods with false.
                _f7f9_.Enabled = this._f722_(true);
                _f7fa_.Enabled = _f72e_(true);
                // The item is checked while the second library is merged (_f6cc_ set), and it can
                // only be toggled while the standard library's tab is current.
                MenuItemShowAllSymbols.Checked = _f6cc_ != null;
                MenuItemShowAllSymbols.Enabled = currentProject == _f6ca_;
            }
            catch
            {
            }
        }

        // Handle on tab page selection changes
        private void Tabs_SelectedIndexChanged(object sender, EventArgs e)
        {
            TabPage item = Tabs.SelectedTab;
            if ((item != null) && (item.Tag is GalriVia.FTProject))
            {
                // The saved position of the newly selected project is read before currentProject
                // changes. The indexer is used directly, so that project must already have an
                // entry in _f2fb_.
                Point autoScrollPosition = _f2fb_[(GalriVia.FTProject)item.Tag];
                currentProject = (GalriVia.FTProject)item.Tag;
                this.SelectedCircuits = this.GetSelectedCircuits(currentProject.ProjectTree);
                // Invalidate followed by Update forces a synchronous paint. That paint lays out
                // the panel and sets the scroll range for the new tree, so the position set next
                // is not limited by the old tree's range.
                _f7f0_.Invalidate();
                _f7f0_.Update();
                // AutoScrollPosition returns negative offsets but takes positive ones, hence the
                // negation. For example a stored (0,-240) is set as (0,240).
                _f7f0_.AutoScrollPosition = new Point(-autoScrollPosition.X, -autoScrollPosition.Y);
                // The position is stored back as the panel reports it, possibly clamped to the new
                // range, so the next switch restores what was actually shown.
                _f2fb_[(GalriVia.FTProject)currentProject] = _f7f0_.AutoScrollPosition;
                ParentWnd.CheckCurrentMenuCommands();
                _f302_(false);
            }
        }

        // Menu event handler for New Folder
        private void _f7ca_(object sender, EventArgs e)
        {
            if (!currentProject._f201d_)
            {
                // New folders go into the folder at the last clicked point, and into the root when
                // the click was not inside a folder.
                GalriVia.FTTreeNode ownerNode = this.FindOwnerNode(_f6d1_, currentProject.ProjectTree);
                if (ownerNode == null) ownerNode = currentProject.ProjectTree;
                if (ownerNode != null)
                {
                    FolderNameDialog dialog = new FolderNameDialog();
                    dialog.Text = GalriVia.SharedResources.TransProg("~TitleNewFolder");
                    DialogResult result;
                    GalriVia.FTTreeNode item;
                    string text;
                    // The dialog repeats until the user cancels or enters a non-empty name that
                    // _f3282_ does not find among the owner's children. An empty name or a
                    // duplicate just shows the dialog again.
                    while (true)
                    {
                        result = dialog.ShowDialog(this);
                        if (result != DialogResult.OK) return;

                        if (result == DialogResult.OK)
                        {
                            // A node is made on each accepted pass, but only the one from the pass
                            // that breaks the loop is added below.
                            item = new GalriVia.FTTreeNode(ownerNode);
                            text = dialog.FolderNameBox.Text;
                            if (text.Length > 0 && !ownerNode._f3282_(text, false)) break;
                        }
                    }
                    item.text = text;
                    // The Children list is created on demand because a folder without subfolders
                    // may have none.
                    if (ownerNode.Children == null) ownerNode.Children = new List<GalriVia.FTTreeNode>(1);
                    ownerNode.Children.Add(item);
                    item._f324a_ = false;
                    item.Parent._f324a_ = false;
                    _f7f0_.Invalidate();
                    // Sets the flag that makes SaveProject write this project.
                    currentProject._f215d_ = true;
                }
            }
        }
        // Menu event handler for Delete Folder
        private void _f7cc_(object sender, EventArgs e)
        {
            if (!currentProject._f201d_)
            {
                GalriVia.FTTreeNode hitNode = this.FindHitNode(_f6d1_, currentProject.ProjectTree);
                if (hitNode != null)
                {
                    // The confirmation is asked only for a folder that holds subfolders or
                    // circuits. An empty folder is removed without asking, and any answer but Yes
                    // leaves the folder in place.
                    if (((hitNode.Children != null) && (hitNode.Children.Count > 0)) || ((hitNode.Circuits != null) && (hitNode.Circuits.Count > 0))) if (MessageBox.Show(GalriVia.SharedResources.TransProg("~QuestionRemoveFolderAndContents"), "FluidDraw Demo", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
                    // The root has no parent, so it is never removed here, though the panel is
                    // still repainted.
                    if (hitNode.Parent != null)
                    {
                        hitNode.Parent.Children.Remove(hitNode);
                        currentProject._f215d_ = true;
                    }
                    _f7f0_.Invalidate();
                }
            }
        }
        // Edit tree node name
        private void EditTreeNode(GalriVia.FTTreeNode node)
        {
            if (node != null)
            {
                FolderNameDialog dialog = new FolderNameDialog();
                dialog.Text = GalriVia.SharedResources.TransProg("~TitleFolder");
                dialog.FolderNameBox.Text = node.text;
                DialogResult result;
                string text;
                while (true)
                {
                    result = dialog.ShowDialog(this);
                    if (result != DialogResult.OK) return;
                    if (result == DialogResult.OK)
                    {
                        text = dialog.FolderNameBox.Text;
                        // Keeping the same name returns without marking the project changed.
                        if (text == node.text) return;
                        // A root node has no siblings, so any non-empty name is accepted for it.
                        // Other nodes must not clash with a sibling's name.
                        if (text.Length > 0 && (node.Parent == null || !node.Parent._f3282_(text, false))) break;
                    }
                }
                node.text = text;
                // The flag is set on currentProject whichever project the node belongs to.
                currentProject._f215d_ = true;
                // Renaming a root also renames the tab whose project has that tree, so the tab
                // caption follows the project name.
                if (node.Parent == null)
                {
                    foreach (TabPage item in Tabs.TabPages)
                        if ((item.Tag != null) && (item.Tag is GalriVia.FTProject) && (((GalriVia.FTProject)item.Tag).ProjectTree == node))
                        {
                            item.Text = text;
                            currentProject._f215d_ = true;
                            break;
                        }

                }
                _f7f0_.Invalidate();
            }
        }
        // Save the currently opened project
        private void SaveProject(GalriVia.FTProject prj)
        {
            // Nothing is written for a null project, a project with _f201d_ set, a project without
            // the _f215d_ flag, or one without a file name.
            if (prj != null && !prj._f201d_ && prj._f215d_ && prj.file_name != null)
            {
                GalriVia.FTFileIO fileIO = new GalriVia.FTFileIO(_f6c8_._f808_);
                fileIO._f2532_ = "FluidDraw Demo";
                fileIO._f13b6_ = ApplicationWindow._f10a8_;
                GalriVia._c1ca_ progress = new GalriVia._c1ca_(GalriVia.SharedResources.TransProg("~TitleWaitWhileSaving"));
                progress.Show(this);
                try
                {
                    // The project is marked to be saved as a directory before _f3893_ writes it.
                    prj.project_is_directory = true;
                    fileIO._f3893_(prj.file_name, prj, _f6c8_.SharedSettings._f114f_, new GalriVia._c1ca_.SetProgressBarValueDelegate(progress.SetValue));
                    // The flag is cleared only after the write returns. After an error the message
                    // is shown and the flag stays set, so the next save tries again.
                    prj._f215d_ = false;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // The progress window is closed on both paths, since the exception is caught
                // above.
                progress.SetValue(100);
                progress.Close();
            }
        }
        // Save all local projects
        public void _f7d0_()
        {
            // SaveProject handles its own write errors. Any other exception ends the loop, and the
            // remaining tabs are then not saved.
            try
            {
                foreach (TabPage item in Tabs.TabPages)
                    if ((item.Tag != null) && (item.Tag is GalriVia.FTProject))
                    {
                        GalriVia.FTProject prj = (GalriVia.FTProject)item.Tag;
                        this.SaveProject(prj);
                    }
            }
            catch
            {
            }
        }
        // Save the symbol library project
        public void _f7d1_()
        {
            // Runs only while SharedResources._f2577_ is set. Otherwise the standard library is
            // never written from here.
            if (GalriVia.SharedResources._f2577_)
            {
                GalriVia.FTProject prj = _f6ca_;
                GalriVia.FTFileIO fileIO = new GalriVia.FTFileIO(_f6c8_._f808_);
                fileIO._f2532_ = "FluidDraw Demo";
                fileIO._f13b6_ = ApplicationWindow._f10a8_;
                GalriVia._c1ca_ progress = new GalriVia._c1ca_(GalriVia.SharedResources.TransProg("~TitleWaitWhileSaving"));
                progress.Show(this);
                try
                {
                    // The standard library normally has no file name, so a fixed name in the
                    // _f2578_ folder is set just for the _f14e4_ call and cleared after it.
                    prj.file_name = Path.Combine(GalriVia.SharedResources._f2578_, "sym_and_zallevia_lib_folder.prj");
                    _f6c8_._f14e4_(prj, true, true);
                    prj.file_name = null;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                progress.SetValue(100);
                progress.Close();
            }
        }
        // Menu event handler to edit a treenode (Folder) name
        private void _f7d2_(object sender, EventArgs e)
        {
            if (!currentProject._f201d_)
            {
                GalriVia.FTTreeNode hitNode = this.FindHitNode(_f6d1_, currentProject.ProjectTree);
                if (hitNode != null) this.EditTreeNode(hitNode);
            }
        }
        // Support for dragging folders
        private void _f7d3_(object sender, DragEventArgs e)
        {
            // Only file drops onto an editable project are accepted, as copies. For other projects
            // Effect is left as it was.
            if ((currentProject != null) && !currentProject._f201d_)
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop)) e.Effect = DragDropEffects.Copy;
                else e.Effect = DragDropEffects.None;
            }
        }
        private void ImportFromFileList(string[] files, GalriVia.FTTreeNode node)
        {
            try
            {
                if ((currentProject != null) && !currentProject._f201d_ && (files != null) && (files.Length > 0))
                {
                    // A null node throws inside the try, and the import is then dropped without a
                    // message.
                    foreach (string file in files)
                        if (File.Exists(file))
                        {
                            GalriVia.FTCircuit circuit;
                            // When the node already holds this file, the old circuit is taken out
                            // first, so importing a file again replaces its entry.
                            if (node._f20a1_(file))
                            {
                                circuit = node._f3280_(file);
                                if (circuit != null) node.Circuits.Remove(circuit);
                            }
                            // Each imported circuit is marked Selected and added to
                            // SelectedCircuits, next to any circuits that were already selected.
                            circuit = node.AddComponent(file, _f6c8_._f808_, null, null);
                            if (circuit != null)
                            {
                                circuit.CircuitGraphics.state = GalriVia.FTComponent.ComponentGraphics.State.Selected;
                                this.SelectedCircuits.Add(circuit);
                            }
                        }
                        else if (Directory.Exists(file))
                        {

                            GalriVia._c1ca_ progress = new GalriVia._c1ca_(GalriVia.SharedResources.TransProg("~TitleWaitWhileLoading"));
                            progress.Show(this);
                            progress.SetValue(0);
                            int num = 0;
                            // _f70c_ counts the files under the folder into num, stopping at the
                            // limit _f6c7_. Reaching the limit aborts this folder with a message
                            // and loads nothing from it.
                            _f70c_(file, ref num, _f6c7_);
                            if (num >= _f6c7_) System.Windows.Forms.MessageBox.Show(GalriVia.SharedResources.TransProg("~MessageTooManyFiles") + " " + GalriVia.SharedResources.TransProg("~MessageOperationAborted"), "FluidDraw Demo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                            else
                            {
                                int num2 = 0;
                                GalriVia.FTFileIO loader = new GalriVia.FTFileIO(_f6c8_._f808_);
                                // The folder is loaded as a new subtree, and num gives the loader
                                // the total for its progress bar.
                                GalriVia.FTTreeNode ftTreeNode = loader._f385f_(file, new GalriVia._c1ca_.SetProgressBarValueDelegate(progress.SetValue), num, ref num2, null);
                                if (ftTreeNode != null)
                                {
                                    if (node.Children == null) node.Children = new List<GalriVia.FTTreeNode> { ftTreeNode };
                                    else node.Children.Add(ftTreeNode);
                                    // The subtree's Parent is set so that later lookups by parent,
                                    // such as the sibling name check, work for it.
                                    ftTreeNode.Parent = node;
                                    node._f324a_ = false;
                                }
                            }
                            progress.SetValue(100);
                            progress.Close();
                        }
                    // The panel is repainted and the project marked changed after the whole list,
                    // even when no listed path existed.
                    _f7f0_.Invalidate();
                    ParentWnd.CheckCurrentMenuCommands();
                    currentProject._f215d_ = true;
                }
            }
            catch
            {
            }
        }
        // Find the project from a node that may not be the root node of that project
        public GalriVia.FTProject FindOwningProject(GalriVia.FTTreeNode node)
        {
            try
            {
                foreach (TabPage item in Tabs.TabPages)
                    if ((item.Tag != null) && (item.Tag is GalriVia.FTProject))
                    {
                        GalriVia.FTProject prj = (GalriVia.FTProject)item.Tag;
                        // The node is looked up by its ID in each tab's tree. A null node throws,
                        // which is caught, and null is returned.
                        if (prj.ProjectTree != null && prj.ProjectTree._f3254_(node.ID) != null)
                            return prj;
                    }
            }
            catch
            {
            }
            return null;
        }
        // Add a list of Circuits to the node 
        public void _f7d6_(List<GalriVia.FTCircuit> _f4f1_, GalriVia.FTTreeNode node)
        {
            try
            {
                GalriVia.FTProject prj = this.FindOwningProject(node);
                // Nothing is added unless the node belongs to an editable project shown in a tab
                // and the list is not empty.
                if (prj != null && !prj._f201d_ && _f4f1_ != null && _f4f1_.Count > 0 && node != null)
                {
                    // Circuits put into a folder with _f324b_ set get _f2009_ set and are not
                    // selected. Circuits put anywhere else become selected.
                    if (node._f324b_)
                    {
                        foreach (GalriVia.FTCircuit circuit in _f4f1_) circuit._f2009_ = true;
                    }
                    // With no list yet, the passed list itself becomes the node's list, so the
                    // caller must not reuse it afterwards.
                    if (node.Circuits == null) node.Circuits = _f4f1_;
                    else node.Circuits.AddRange(_f4f1_);
                    try
                    {
                        if (!node._f324b_)
                        {
                            foreach (GalriVia.FTCircuit circuit in _f4f1_)
                            {
                                circuit.CircuitGraphics.state = GalriVia.FTComponent.ComponentGraphics.State.Selected;
                                this.SelectedCircuits.Add(circuit);
                            }
                        }
                    }
                    catch
                    {
                    }
                    _f7f0_.Invalidate();
                    ParentWnd.CheckCurrentMenuCommands();
                    prj._f215d_ = true;
                }
            }
            catch
            {
            }
        }
        // Handle circuit drop onto the tree
        private void _f7d7_(object sender, DragEventArgs e)
        {
            try
            {
                if (currentProject != null && !currentProject._f201d_ && e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    // Drop coordinates come in screen space and are turned into panel coordinates
                    // for the hit test.
                    Point point = _f7f0_.PointToClient(new Point(e.X, e.Y));
                    GalriVia.FTTreeNode node = this.FindOwnerNode(point, currentProject.ProjectTree);
                    if (node != null)
                    {
                        string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                        this.ImportFromFileList(files, node);
                    }
                }
            }
            catch
            {
            }
        }
        // Handle item drop onto the tree
        private void _f7d8_(object sender, DragEventArgs e)
        {
            try
            {
                if (currentProject != null && !currentProject._f201d_)
                {
                    Point point = _f7f0_.PointToClient(new Point(e.X, e.Y));
                    GalriVia.FTTreeNode node = this.FindOwnerNode(point, currentProject.ProjectTree);
                    if (e.Data.GetDataPresent(DataFormats.FileDrop))
                    {
                    }
                }
            }
            catch
            {
            }
        }
        // Add Circuits into the data tree
        private void _f7d9_(object sender, EventArgs e)
        {
            try
            {
                if (currentProject != null && !currentProject._f201d_)
                {
                    GalriVia.FTTreeNode node = this.FindOwnerNode(_f6d1_, currentProject.ProjectTree);
                    if (node != null)
                    {
                        GalriVia.FTFileIO fileIO = new GalriVia.FTFileIO(ParentWnd._f808_);
                        // The open dialog gets FTFileIO's renderer, so it can show a preview of
                        // the file under the cursor.
                        GalriVia.ProgramFileDialog openDialog = new GalriVia.ProgramFileDialog(new GalriVia.FTFileIO.GetBitmapFromFileDelegate(fileIO.RenderFileBitmap), false);
                        openDialog._f310b_ = GalriVia.Controls._f3117_.Bottom;
                        openDialog.OpenDialog.InitialDirectory = _f6c8_.GetInitialDirectory(".CIRC");
                        openDialog.OpenDialog.AddExtension = true;
                        openDialog.OpenDialog.Filter = GalriVia.SharedResources.TransProg("~FileTypeCircuitFiles") + " (*.circ;*.ct)|*.circ;*.ct|" + GalriVia.SharedResources.TransProg("~FileTypeAllFiles") + "|*.*";
                        openDialog.OpenDialog.Multiselect = true;
                        DialogResult result = openDialog.ShowDialog(this);
                        // FileNames is read before the dialog is disposed.
                        string[] fileNames = openDialog.OpenDialog.FileNames;
                        openDialog.Dispose();
                        if ((result == DialogResult.OK) && (fileNames != null) && (fileNames.Length > 0))
                        {
                            // Only the first chosen file is remembered, for the next dialog's
                            // folder.
                            _f6c8_.RememberLastFile(fileNames[0]);
                            this.ImportFromFileList(fileNames, node);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The three size commands pass 0x80, 0x40 and 0x30 to _f6e1_. These are the values that
        /// _f302_ compares with _f6d3_ for the check marks.
        /// </summary>
        private void _f7db_(object sender, EventArgs e)
        {
            _f6e1_(128);
        }

        private void _f7dc_(object sender, EventArgs e)
        {
            _f6e1_(0x40);
        }

        private void _f7dd_(object sender, EventArgs e)
        {
            _f6e1_(0x30);
        }

        private void _f7de_(object sender, ToolStripDropDownClosingEventArgs e)
        {
            // _f28f_ is cleared whenever the drop-down closes, whatever the reason.
            _f28f_ = false;
        }

        private void _f7df_(object sender, EventArgs e)
        {
            // Runs the action that _f302_ only tests for Enabled, then updates the main window's
            // commands.
            _f722_(false);
            ParentWnd.CheckCurrentMenuCommands();
            _f302_(false);
        }

        private void _f7e0_(object sender, EventArgs e)
        {
            _f72e_(false);
            ParentWnd.CheckCurrentMenuCommands();
            _f302_(false);
        }

        private TabPage GetHitTab(Point pt)
        {
            // Returns the first tab whose header rectangle holds the point, or null when the point
            // is off every header.
            TabPage page = null;
            for (int i = 0; i < Tabs.TabPages.Count; i++)
                if (Tabs.GetTabRect(i).Contains(pt))
                {
                    page = Tabs.TabPages[i];
                    break;
                }
            return page;
        }

        private void _f7e2_(object sender, MouseEventArgs e)
        {
            TabPage tab = this.GetHitTab(e.Location);
            // A mouse press on a tab header selects that tab, which fires
            // Tabs_SelectedIndexChanged.
            if (tab != null) Tabs.SelectedTab = tab;
        }

        private void _f7e3_(object sender, CancelEventArgs e)
        {
            // The items are rebuilt with update true each time the menu opens, then their texts
            // are translated, including the project items just added.
            this._f302_(true);
            GalriVia.SharedResources.TranslateControls(_f7f8_.Items);
        }

        public void ShowAllSymbols()
        {
            try
            {
                // Merging moves the second library from _f6cb_ to _f6cc_ and appends its top
                // folders to the standard library's root. The same node objects then sit in both
                // trees. With _f6cb_ null, for example after an earlier merge, nothing changes.
                if (_f6cb_ != null)
                {
                    _f6cc_ = _f6cb_;
                    _f6cb_ = null;
                    _f6ca_.ProjectTree.Children.AddRange(_f6cc_.ProjectTree.Children);
                }
            }
            catch
            {
            }
        }
        private void MenuItemShowAllSymbols_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The Checked value is not read. Each change flips between merged and separate by
                // which field is set. Splitting removes the appended folders by reference, which
                // works because they are the same objects.
                if (currentProject == _f6ca_)
                    if (_f6cb_ != null)
                    {
                        _f6cc_ = _f6cb_;
                        _f6cb_ = null;
                        _f6ca_.ProjectTree.Children.AddRange(_f6cc_.ProjectTree.Children);
                    }
                    else if (_f6cc_ != null)
                    {
                        _f6cb_ = _f6cc_;
                        _f6cc_ = null;
                        foreach (GalriVia.FTTreeNode node in _f6cb_.ProjectTree.Children)
                            _f6ca_.ProjectTree.Children.Remove(node);
                    }
            }
            catch
            {
            }
            _f302_(false);
            _f7f0_.Invalidate();
        }

        private void MenuItemKeepOnTop_Click(object sender, EventArgs e)
        {
            _f7fc_.Checked = !_f7fc_.Checked;
            // The new state applies at once and is kept in the shared settings.
            TopMost = _f7fc_.Checked;
            ParentWnd.SharedSettings._f1175_ = _f7fc_.Checked;
        }

        private void MenuItemHelp_Click(object sender, EventArgs e)
        {
        }

        private bool OpenHelp(bool only_check)
        {
            return false;
        }

        private void _f7e8_(object sender, ClosableTabControl.TabCloseEventArgs e)
        {
            // A tab's close button runs the same action as _f7df_, with an empty EventArgs in
            // place of the close event's arguments.
            _f7df_(sender, new EventArgs());
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
