using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using GalriVia;

namespace EvviVan
{
    /// <summary>
    /// Members of the main window that its other partial files call but that none of them holds.
    /// </summary>
    public partial class ApplicationWindow
    {
        /// <summary>The open project whose tree holds the circuit, or null.</summary>
        public FTProject FindOwningProject(FTCircuit circ)
        {
            if (circ == null) return null;
            foreach (FTProject prj in Projects)
            {
                if (prj != null && prj.ProjectTree != null && prj.ProjectTree._f20a1_(circ))
                    return prj;
            }
            return null;
        }

        /// <summary>
        /// Brings the commands in line with the active sheet: commands that need a circuit are
        /// enabled only while one is shown, those that act on the selection only while something
        /// is selected, undo and redo follow its undo level, and the layer selector follows the sheet.
        /// </summary>
        public void CheckCurrentMenuCommands()
        {
            try
            {
                CircuitWindow sheet = ActiveSheet;
                bool has_circuit = sheet != null && sheet._f288_ != null;
                bool editable = has_circuit && !sheet._f288_._f201d_;

                MenuItemSaveFile.Enabled = MenuItemSaveFileAs.Enabled = ToolStripButtonSave.Enabled = has_circuit;
                MenuItemCloseFile.Enabled = MenuItemNewWindow.Enabled = has_circuit;
                MenuItemPrintFile.Enabled = ToolStripButtonPrint.Enabled = MenuItemPagePreview.Enabled = has_circuit;
                MenuItemExportCircuit.Enabled = MenuItemCircuitProps.Enabled = has_circuit;
                // Cut, copy, delete and properties need a selection (FormMain.cs:233-256, 735-736).
                bool selected = has_circuit && sheet._f288_.SelectedCircuitComponents(1).Count > 0;
                MenuItemCut.Enabled = ToolStripButtonCut.Enabled = MenuItemDelete.Enabled = editable && selected;
                MenuItemCopy.Enabled = ToolStripButtonCopy.Enabled = editable && selected;
                MenuItemProperties.Enabled = selected;
                MenuItemPaste.Enabled = ToolStripButtonPaste.Enabled = editable;
                MenuItemSelectAll.Enabled = has_circuit;

                bool can_undo = editable && sheet._f288_._f213d_ > 0;
                MenuItemUndo.Enabled = ToolStripSplitButtonUndo.Enabled = can_undo;
                MenuItemRedo.Enabled = ToolStripSplitButtonRedo.Enabled = editable && sheet._f288_._f213d_ < sheet._f288_._f213e_;

                _f1210_(sheet, false);
            }
            catch { }
        }

        /// <summary>The window title: the program name and the project being worked on.</summary>
        public void _f1416_()
        {
            try
            {
                string title = _f10a6_;
                if (CurrentProject != null && !string.IsNullOrEmpty(CurrentProject.file_name))
                    title += " - " + System.IO.Path.GetFileNameWithoutExtension(CurrentProject.file_name);
                if (Text != title)
                    Text = title;
            }
            catch { }
        }

        /// <summary>
        /// Opens the function diagram editor; the menu command stays without effect while the new
        /// function diagram editor is not enabled.
        /// </summary>
        private void MenuItemViewFunctionDiagram_Click(object sender, EventArgs e)
        {
            if (!SharedResources._f24ff_(SharedResources._f24f9_.NewFunctionalDiagramEditor))
                return;
            Dictionary<string, string> tilde_texts = null;
            if (SharedResources.language_list != null && SharedResources._f110a_ != null && SharedResources.language_list.ContainsKey(SharedResources._f110a_))
                tilde_texts = SharedResources.language_list[SharedResources._f110a_];
            using (FunctionDiagramGUI.FormFunctionDiagramTNX dlg = new FunctionDiagramGUI.FormFunctionDiagramTNX(tilde_texts ?? new Dictionary<string, string>()))
                dlg.ShowDialog(this);
        }
    
        /// <summary>Puts a file at the top of the recently used files and refreshes their menu.</summary>
        public void _f1323_(string file_name)
        {
            if (string.IsNullOrEmpty(file_name)) return;
            try
            {
                List<string> files = new List<string>();
                files.Add(file_name);
                string[] old_files = GetLRUFiles();
                if (old_files != null)
                    foreach (string s in old_files)
                        if (files.Count < MaxLRUItems && string.Compare(s, file_name, StringComparison.OrdinalIgnoreCase) != 0)
                            files.Add(s);
                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(RegKeyLRU);
                if (key != null)
                {
                    for (int i = 0; i < files.Count; i++)
                        key.SetValue(RegStringFile + Convert.ToString(i + 1), files[i]);
                    key.Close();
                }
            }
            catch { }
            UpdateLRUFilesMenu();
        }

        /// <summary>Saves the project being worked on, if there is one.</summary>
        public void _f10bb_()
        {
            if (CurrentProject != null)
                SaveProject(CurrentProject);
            CheckCurrentMenuCommands();
        }

        /// <summary>Lifts the write protection of a project file so that the project can be saved.</summary>
        public void _f13f3_(FTProject Project)
        {
            try
            {
                if (Project == null || string.IsNullOrEmpty(Project.file_name) || !System.IO.File.Exists(Project.file_name)) return;
                System.IO.FileAttributes attributes = System.IO.File.GetAttributes(Project.file_name);
                if ((attributes & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly)
                    System.IO.File.SetAttributes(Project.file_name, attributes & ~System.IO.FileAttributes.ReadOnly);
                Project._f201d_ = false;
            }
            catch { }
            CheckCurrentMenuCommands();
        }

        /// <summary>Keeps the commands in step with the focused sheet on every check tick.</summary>
        private void _f153f_()
        {
            CheckCurrentMenuCommands();
        }

        /// <summary>Opens the view of the circuit's component in its window and makes it current.</summary>
        public void _f11f3_(FTComponent comp)
        {
            if (comp == null) return;
            foreach (FTProject prj in Projects)
            {
                FTCircuit circ;
                if (prj != null && prj.ProjectTree != null && prj._f3e2_(comp.ID, out circ) != null && circ != null)
                {
                    _f13e1_(circ, comp.ID);
                    return;
                }
            }
            foreach (CircuitWindow sheet in Sheets)
                if (sheet._f288_ != null && sheet._f288_._f3e2_(comp.ID) == comp)
                {
                    _f13e1_(sheet._f288_, comp.ID);
                    return;
                }
        }

        /// <summary>
        /// As _f11f3_, for a linked symbol found from another circuit: the view of the symbol's
        /// circuit is shown, or the view of the circuit the link was followed from.
        /// </summary>
        public void _f11f3_(FTComponent comp, FTCircuit in_circuit, FTComponent insert_comp)
        {
            if (in_circuit != null && in_circuit._f3e2_(comp.ID) == comp)
                _f13e1_(in_circuit, comp.ID);
            else
                _f11f3_(comp);
        }

        /// <summary>As _f11f3_, for the component a connector belongs to.</summary>
        public void _f11f4_(FTConnector connector)
        {
            if (connector != null)
                _f11f3_(connector.component);
        }

        /// <summary>Makes the circuit that holds the line current.</summary>
        public void _f11f5_(FTLine line)
        {
            if (line == null) return;
            foreach (CircuitWindow sheet in Sheets)
                if (sheet._f288_ != null && sheet._f288_._f3e2_(line.ID) != null)
                {
                    _f13e1_(sheet._f288_, line.ID);
                    return;
                }
        }

        /// <summary>The components of the circuit's project, or of the circuit when it is in none.</summary>
        public FTComponent[] _f11f2_(FTCircuit circ)
        {
            if (circ == null) return new FTComponent[0];
            FTProject prj = FindOwningProject(circ);
            if (prj != null && prj.ProjectTree != null)
                return prj.ProjectTree._f11f2_();
            return circ._f11f2_();
        }

        #region Pages
        // The page commands of the focused sheet are its own page buttons (CircuitWindow).
        /// <summary>Next page of the focused sheet.</summary>
        public void _f1351_(object sender, EventArgs e)
        {
            if (ActiveSheet != null && ActiveSheet._f288_ != null) ActiveSheet._f33a_(sender, e);
        }

        /// <summary>Previous page of the focused sheet.</summary>
        public void _f1352_(object sender, EventArgs e)
        {
            if (ActiveSheet != null && ActiveSheet._f288_ != null) ActiveSheet._f339_(sender, e);
        }

        /// <summary>First page of the focused sheet (Home key).</summary>
        public void _f1489_(object sender, EventArgs e)
        {
            if (ActiveSheet != null && ActiveSheet._f288_ != null) ActiveSheet._f33c_(sender, e);
        }

        /// <summary>Last page of the focused sheet (End key).</summary>
        public void _f1353_(object sender, EventArgs e)
        {
            if (ActiveSheet != null && ActiveSheet._f288_ != null) ActiveSheet._f33d_(sender, e);
        }

        /// <summary>Back one page (Backspace key).</summary>
        public void _f1354_(object sender, EventArgs e)
        {
            _f1352_(sender, e);
        }
        #endregion

        #region Table and diagram objects
        /// <summary>Opens the function diagram editor for a functional diagram object.</summary>
        private void _f154d_(FTCircuit circ, FTComponent comp)
        {
            MenuItemViewFunctionDiagram_Click(comp, EventArgs.Empty);
        }

        /// <summary>The settings dialog of a parts list object.</summary>
        public void _f552_(FTCircuit circ, FTComponent c)
        {
            if (c != null && c.GraphProps.text_box != null && c.GraphProps.text_box.PartsListSettings != null)
                EditPartsList(c.GraphProps.text_box.PartsListSettings, null, circ, c);
        }

        // The openers of the list and table dialogs, as Form3.cs (left out of the build) writes
        // them: an open dialog of the same object is brought to the front, otherwise the dialog
        // opens when the object holds its list.

        /// <summary>Terminal assignment diagram.</summary>
        private void _f1542_(FTCircuit circ, FTComponent c)
        {
            if (ActivateListDialog(c)) return;
            if (c.GraphProps.text_box != null && c.GraphProps.text_box.TerminalAssignmentDiagram != null)
                ShowListDialog(new TablePropertiesDialog(this, circ, c.ID));
        }
        /// <summary>Cable map.</summary>
        private void _f1543_(FTCircuit circ, FTComponent c, ComponentPropertiesDialog.StartTab activated_tab)
        {
            if (ActivateListDialog(c)) return;
            if (c.GraphProps.text_box != null && c.GraphProps.text_box.CableMap != null)
                ShowListDialog(new TablePropertiesDialog(this, circ, c.ID, activated_tab));
        }
        /// <summary>Cable list.</summary>
        private void _f1544_(FTCircuit circ, FTComponent c, ComponentPropertiesDialog.StartTab activated_tab)
        {
            if (ActivateListDialog(c)) return;
            if (c.GraphProps.text_box != null && c.GraphProps.text_box.CableList != null)
                ShowListDialog(new TablePropertiesDialog(this, circ, c.ID, activated_tab));
        }
        /// <summary>Wiring list and tube list.</summary>
        private void _f1545_(FTCircuit circ, FTComponent c, ComponentPropertiesDialog.StartTab activated_tab)
        {
            if (ActivateListDialog(c)) return;
            if (c.GraphProps.text_box != null && c.GraphProps.text_box.ConnectionList != null)
                ShowListDialog(new TablePropertiesDialog(this, circ, c.ID, activated_tab));
        }
        /// <summary>Switching elements table.</summary>
        public void _f1546_(FTCircuit circ, FTComponent c)
        {
            foreach (Form ln in this.OpenDialogs)
                if (ln is SwitchingElementsTableProps && ((SwitchingElementsTableProps)ln).target_id == c.ID)
                {
                    ln.Activate();
                    return;
                }
            if (c.GraphProps.text_box != null && c.GraphProps.text_box.SwitchingElementsTable != null)
                ShowListDialog(new SwitchingElementsTableProps(this, circ, c.ID));
        }
        /// <summary>Brings an open list dialog (TablePropertiesDialog) of the object to the front.</summary>
        private bool ActivateListDialog(FTComponent c)
        {
            foreach (Form ln in this.OpenDialogs)
                if (ln is TablePropertiesDialog && ((TablePropertiesDialog)ln)._f5d_ == c.ID)
                {
                    ln.Activate();
                    return true;
                }
            return false;
        }
        /// <summary>
        /// Fills a list dialog from its object, as the main window's other dialog openers do before
        /// showing, and shows it modeless or modal, as the options say.
        /// </summary>
        private void ShowListDialog(Form dlg)
        {
            if (dlg is TablePropertiesDialog)
                ((TablePropertiesDialog)dlg)._f72_();
            else
                ((SwitchingElementsTableProps)dlg).UpdateControls();
            if (GalriVia.SharedResources.ModelessDialogs)
                dlg.Show();
            else
                dlg.ShowDialog();
        }
        // Flexible lists and static tables: Form3.cs opens their dialogs only with the FlexList and
        // FluidDrawV6 features, which this edition reports off (_f24ff_), so a double-click opens
        // nothing.
        private void _f1547_(FTCircuit circ, FTComponent c) { }
        private void _f1549_(FTCircuit circ, FTComponent c) { }
        #endregion

        /// <summary>Marks the project as changed after its tree was edited and shows the tree again.</summary>
        private void _f1476_(FTProject Project)
        {
            if (Project == null) return;
            Project._f215d_ = true;
            UpdateProjectTree(Project);
            _f1416_();
        }

        /// <summary>
        /// The arrange command of the layout menu: arranges the selection of the focused sheet in
        /// one undo step; the flag picks the variant arrangement.
        /// </summary>
        private void _f144d_(bool variant)
        {
            if (ActiveSheet == null || ActiveSheet._f288_ == null) return;
            try
            {
                ActiveSheet._f544_();
                ActiveSheet._f288_.TakeUndoSnapshot();
                if (!ActiveSheet._f55a_(false, variant, false))
                    ActiveSheet._f288_.RestoreUndoSnapshot();
                CheckCurrentMenuCommands();
            }
            catch
            {
                ActiveSheet._f288_.RestoreUndoSnapshot();
            }
        }

        /// <summary>
        /// Asks in the confirm-save form which of the changed projects and circuits are saved
        /// before closing; false means the user cancelled. Whatever stays checked is saved.
        /// </summary>
        private bool _f141c_(FTProject[] projects, ArrayList circuits)
        {
            ArrayList items = new ArrayList();
            if (projects != null)
                foreach (FTProject prj in projects)
                    if (prj != null && prj._f215d_ && !prj._f201d_)
                        items.Add(prj);
            if (circuits != null)
                foreach (object circ in circuits)
                    items.Add(circ);
            if (items.Count == 0) return true;
            using (ConfirmSaveForm dlg = new ConfirmSaveForm(items))
            {
                if (dlg.ShowDialog(this) != DialogResult.OK) return false;
            }
            foreach (object item in items)
            {
                if (item is FTProject)
                    SaveProject((FTProject)item);
                else if (item is FTCircuit)
                {
                    FTCircuit circ = (FTCircuit)item;
                    GalriVia.FTFileIO sf = new GalriVia.FTFileIO(_f808_);
                    sf._f387d_(circ.file_name, circ, null, false, _f11ef_, false, null);
                }
            }
            return true;
        }

        /// <summary>
        /// Closes a project: asks to save its changes, closes the windows of its circuits, takes it
        /// out of the project windows and releases its lock file. False means the user cancelled.
        /// </summary>
        public bool _f1419_(FTProject project)
        {
            if (project == null) return true;
            if (!_f141c_(new FTProject[] { project }, null)) return false;
            foreach (CircuitWindow sheet in (ArrayList)Sheets.Clone())
                if (sheet._f288_ != null && project.ProjectTree != null && project.ProjectTree._f20a1_(sheet._f288_))
                    sheet.Close();
            Projects.Remove(project);
            if (prj_wnd != null) prj_wnd._f1419_(project);
            if (obj_wnd != null) obj_wnd._f1419_(project);
            RemoveOwnLockFile(project.file_name);
            if (CurrentProject == project)
                CurrentProject = Projects.Count > 0 ? Projects[0] : null;
            _f1416_();
            CheckCurrentMenuCommands();
            return true;
        }

        /// <summary>
        /// File, new project, as ApplicationWindow.ProjectOpenClose.cs (left out of the build) does it: asks for the project
        /// file; an open project of that file is closed first (if the user keeps it open, nothing
        /// is made). With the option to create a folder for new projects (_f1153_), a project named
        /// in a folder that holds files goes into a new folder named after it, and an existing
        /// folder of that name asks for another name. Writes an empty project there (its tree named
        /// after the file, its pages kept in the project file when the options say so) and opens it.
        /// </summary>
        private void MenuItemProjectNew_Click(object sender, EventArgs e)
        {
            FTFileIO pm = new FTFileIO(_f808_);
            string file_name;
            while (true)
            {
                ProgramFileDialog name_dlg = new ProgramFileDialog(new FTFileIO.GetBitmapFromFileDelegate(pm.RenderFileBitmap), true, SharedResources.TransProg("~TitleNewProject"));
                name_dlg._f310b_ = GalriVia.Controls._f3117_.Bottom;
                name_dlg.SaveDialog.AddExtension = true;
                name_dlg.SaveDialog.DefaultExt = "prj";
                name_dlg.SaveDialog.InitialDirectory = GetInitialDirectory(".PRJ");
                name_dlg.SaveDialog.Filter = SharedResources.TransProg("~FileTypeProjectFiles") + " (*.prj)|*.prj|" + SharedResources.TransProg("~FileTypeAllFiles") + "|*.*";
                name_dlg.SaveDialog.FileName = "noname.prj";
                DialogResult result = name_dlg.ShowDialog(this);
                file_name = name_dlg.SaveDialog.FileName;
                name_dlg.Dispose();
                if (result != DialogResult.OK) return;
                RememberLastFile(file_name);

                try
                {
                    foreach (FTProject prj2 in Projects)
                        if (prj2.file_name.ToLower() == file_name.ToLower())
                        {
                            if (_f1419_(prj2)) break;
                            return;
                        }
                }
                catch { }

                // Hidden, system and temporary files do not count: a folder holding only those is
                // taken as empty.
                try
                {
                    string dir = System.IO.Path.GetDirectoryName(file_name);
                    if (SharedSettings._f1153_ && System.IO.Directory.Exists(dir) && Array.Exists(System.IO.Directory.GetFiles(dir), f =>
                        (System.IO.File.GetAttributes(f) & (System.IO.FileAttributes.Hidden | System.IO.FileAttributes.System | System.IO.FileAttributes.Temporary)) == 0))
                    {
                        if (System.IO.File.Exists(file_name))
                        {
                            try
                            {
                                RemoveOwnLockFile(file_name);
                                System.IO.File.Delete(file_name);
                            }
                            catch { }
                        }
                        string file = System.IO.Path.GetFileName(file_name);
                        string name = System.IO.Path.GetFileNameWithoutExtension(file_name);
                        string path = System.IO.Path.Combine(dir, name);
                        if (System.IO.Directory.Exists(path))
                        {
                            string message = System.Text.RegularExpressions.Regex.Replace(SharedResources.TransProg("~MessageFolderExistsEnterNewName"), @"\s*'#'\s*",
                                Environment.NewLine + "'" + path + "'" + Environment.NewLine);
                            MessageBox.Show(message, _f10a6_, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            continue;
                        }
                        System.IO.Directory.CreateDirectory(path);
                        file_name = System.IO.Path.Combine(path, file);
                    }
                }
                catch { }
                break;
            }
            FTTreeNode tree = new FTTreeNode(null);
            tree.text = System.IO.Path.GetFileNameWithoutExtension(file_name);
            FTProject project = new FTProject(tree);
            project.file_name = file_name;
            project.project_is_directory = SharedSettings._f1152_;
            if (pm._f3893_(file_name, project, _f11ef_, null))
                _f13ff_(file_name);
            else
                MessageBox.Show(file_name + "\n" + SharedResources.TransProg("~MessageFailedToSaveFile"), _f10a6_, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>Opens a project file, or brings forward the open project of that file.</summary>
        public FTProject _f13ff_(string file_name)
        {
            try
            {
                foreach (FTProject prj in Projects)
                    if (string.Compare(prj.file_name, file_name, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        CurrentProject = prj;
                        if (prj_wnd != null) prj_wnd._f1883_(prj);
                        return prj;
                    }
                if (!CheckLockFile(file_name)) return null;
                GalriVia.FTFileIO reader = new GalriVia.FTFileIO(_f808_);
                FTProject project = reader._f385c_(file_name, null);
                if (project == null) return null;
                project.file_name = file_name;
                Projects.Add(project);
                CurrentProject = project;
                WriteLockFile(file_name, false);
                if (prj_wnd != null) prj_wnd._f1883_(project);
                if (obj_wnd != null) obj_wnd._f1883_(project);
                _f1416_();
                CheckCurrentMenuCommands();
                return project;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>After the options changed: shows every project again in the project windows.</summary>
        private void _f1384_(FTProject project, bool refresh_views)
        {
            if (project == null) return;
            UpdateProjectTree(project);
            if (refresh_views)
                foreach (CircuitWindow sheet in Sheets)
                    if (sheet._f288_ != null && project.ProjectTree != null && project.ProjectTree._f20a1_(sheet._f288_))
                        sheet.Invalidate();
        }

        /// <summary>Refreshes the project windows after a project was changed (closing included).</summary>
        public void _f143f_(bool refresh_all = true)
        {
            if (prj_wnd != null)
                foreach (FTProject prj in Projects)
                    prj_wnd.UpdateProjectTree(prj);
            if (refresh_all && obj_wnd != null)
                foreach (FTProject prj in Projects)
                    obj_wnd.UpdateProjectTree(prj);
            _f1416_();
        }


        /// <summary>Shown by the confirm-save form together with the shared flag it checks.</summary>
        internal static bool _f1362_;

        /// <summary>Ends the drawing tool that is active (Escape): every tool command is unchecked.</summary>
        public void _f1238_()
        {
            _f10e2_ = _f10e3_ = _f10e4_ = _f10e5_ = false;
            foreach (ToolStripItem item in MenuItemDraw.DropDownItems)
                if (item is ToolStripMenuItem) ((ToolStripMenuItem)item).Checked = false;
            foreach (ToolStripItem item in MenuItemDimension.DropDownItems)
                if (item is ToolStripMenuItem) ((ToolStripMenuItem)item).Checked = false;
            foreach (ToolStripItem item in ToolStripDraw.Items)
                if (item is ToolStripButton) ((ToolStripButton)item).Checked = false;
            foreach (ToolStripItem item in ToolStripDimension.Items)
                if (item is ToolStripButton) ((ToolStripButton)item).Checked = false;
            CheckCurrentMenuCommands();
        }

        /// <summary>A sheet became the active one: its project becomes the current project.</summary>
        public void _f10bd_(CircuitWindow sheet)
        {
            if (sheet == null || sheet._f288_ == null) return;
            FTProject prj = FindOwningProject(sheet._f288_);
            if (prj != null && CurrentProject != prj)
            {
                CurrentProject = prj;
                if (prj_wnd != null) prj_wnd._f1883_(prj);
            }
            _f1210_(sheet, true);
            _f1416_();
        }

        /// <summary>Shows the circuit in its window (parts list control callback).</summary>
        public void _f554_(FTCircuit circ)
        {
            if (circ != null)
                _f13e1_(circ, -1);
        }

        /// <summary>The open project whose file name holds the given kind ("frm": drawing frames).</summary>
        public FTProject _f16cd_(string kind)
        {
            if (string.IsNullOrEmpty(kind)) return null;
            foreach (FTProject prj in Projects)
                if (prj != null && !string.IsNullOrEmpty(prj.file_name) &&
                    System.IO.Path.GetFileNameWithoutExtension(prj.file_name).ToLowerInvariant().Contains(kind.ToLowerInvariant()))
                    return prj;
            return null;
        }

        #region Printing
        /// <summary>Zoom of the page being printed; fit to paper sets it per page.</summary>
        public double _f1470_ = 1.0;
        /// <summary>Scales each page to fit the paper.</summary>
        public bool _f1471_ = true;
        /// <summary>Number of pages of the print job, counted by the preview.</summary>
        public int _f147a_;
        /// <summary>The circuit the page being printed belongs to.</summary>
        public FTCircuit _f1479_;

        /// <summary>The pages of the print job: each circuit with the index of its page.</summary>
        private List<KeyValuePair<FTCircuit, int>> PrintPages = new List<KeyValuePair<FTCircuit, int>>();

        /// <summary>File, print: the print dialog (CircuitPrintDialog) with its preview for the focused sheet and its project; OK prints.</summary>
        private void MenuItemPrintFile_Click(object sender, EventArgs e)
        {
            if (ActiveSheet == null || ActiveSheet._f288_ == null) return;
            using (CircuitPrintDialog dlg = new CircuitPrintDialog(this, FindOwningProject(ActiveSheet._f288_), ActiveSheet._f288_))
            {
                dlg.Document = printDocument;
                if (dlg.ShowDialog(this) != DialogResult.OK) return;
            }
            RunPrintCommand(printDocument.Print);
        }

        /// <summary>Runs a command of the print job; a failure (no printer installed, say) is told in a message box.</summary>
        private void RunPrintCommand(MethodInvoker command)
        {
            try
            {
                command();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, _f10a6_, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// File, export circuit: the export dialog (ExportCircuitDialog, its settings under RegKeyExport) for the
        /// focused sheet and its project, then the export routine, which asks for the file name.
        /// </summary>
        private void MenuItemExportCircuit_Click(object sender, EventArgs e)
        {
            if (ActiveSheet == null || ActiveSheet._f288_ == null) return;
            ExportWithDialog(ActiveSheet._f288_, ActiveSheet._f288_, FindOwningProject(ActiveSheet._f288_));
        }

        /// <summary>
        /// The export dialog sized to circ's extent, for dlgCirc (null: fixed on prj's pages, to be
        /// checked there), then the export routine with the dialog's settings.
        /// </summary>
        private void ExportWithDialog(FTCircuit circ, FTCircuit dlgCirc, FTProject prj)
        {
            FTComponent.ComponentGraphics.GraphicsLayer._c12f_ opt = new FTComponent.ComponentGraphics.GraphicsLayer._c12f_(true, true, true, true, true, true, true);
            opt._f2884_ = true;
            opt._f2879_ = true;
            opt._f2889_ = circ._f200d_;
            RectangleD ext = circ.GetRealExtent(opt);
            ext.Inflate(4, 4);
            using (ExportCircuitDialog dlg = new ExportCircuitDialog(RegKeyExport, (int)ext.Width, (int)ext.Height, dlgCirc, -1, prj, true))
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    _f1561_(circ, opt, ext, dlg.prj, dlg, null);
            }
        }

        /// <summary>
        /// File, page preview: the print job's pages in the main window's preview dialog. Mono's
        /// preview leaves its preview controller on the print job, so the job's own is put back.
        /// </summary>
        private void MenuItemPagePreview_Click(object sender, EventArgs e)
        {
            System.Drawing.Printing.PrintController controller = printDocument.PrintController;
            RunPrintCommand(delegate { printPreview.Document = printDocument; printPreview.ShowDialog(this); });
            printDocument.PrintController = controller;
        }

        /// <summary>File, page setup: paper, orientation and margins of the print job.</summary>
        private void MenuItemPageSetup_Click(object sender, EventArgs e)
        {
            RunPrintCommand(delegate { pageSetupDialog.Document = printDocument; pageSetupDialog.ShowDialog(this); });
        }

        /// <summary>
        /// Print job start: the pages of the circuits in the project's print selection when the
        /// project is printed (the dialog's check box while it previews), else those of the
        /// focused sheet's circuit.
        /// </summary>
        public void _f1486_(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            PrintPageIndex = 0;
            PrintPages.Clear();
            FTCircuit circ = (ActiveSheet != null) ? ActiveSheet._f288_ : null;
            FTProject prj = (circ != null) ? FindOwningProject(circ) : null;
            List<FTCircuit> circuits = new List<FTCircuit>();
            if (prj != null && prj.print_collection != null && (sender is CircuitPrintDialog ? ((CircuitPrintDialog)sender)._fda3_ : prj.locked))
            {
                foreach (FTCircuit._cef_ c in prj.print_collection) circuits.Add(c.circ);
            }
            else if (circ != null) circuits.Add(circ);
            foreach (FTCircuit c in circuits)
                for (int page = 0; page <= c._f203f_(); page++) PrintPages.Add(new KeyValuePair<FTCircuit, int>(c, page));
            PrintPageCount = PrintPages.Count;
            _f1479_ = (PrintPageCount > 0) ? PrintPages[0].Key : null;
        }

        /// <summary>Prints one page of the job; a sender of null only counts the page.</summary>
        public void _f147c_(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            e.HasMorePages = false;
            if (PrintPageIndex >= PrintPageCount) return;
            try
            {
                _f1479_ = PrintPages[PrintPageIndex].Key;
                int page = PrintPages[PrintPageIndex].Value;
                if (sender != null)
                {
                    RectangleD bounds = _f1479_._f216d_();
                    double zoom = _f1470_;
                    if (_f1471_ && bounds.Width > 0 && bounds.Height > 0)
                        zoom = Math.Min(e.MarginBounds.Width / bounds.Width, e.MarginBounds.Height / bounds.Height);
                    _f1470_ = zoom;
                    // The print dialog draws its preview bitmap in pixels at the bitmap's resolution, a page in 1/100 inch.
                    double unit = sender is CircuitPrintDialog ? e.Graphics.DpiX / 100.0 : 1;
                    int current_page = _f1479_._f1568_;
                    _f1479_._f1568_ = page;
                    var state = e.Graphics.Save();
                    e.Graphics.TranslateTransform((float)(e.MarginBounds.Left * unit), (float)(e.MarginBounds.Top * unit));
                    _f1479_._f21dd_(e.Graphics, -1, new GalriVia.SizeD(bounds.X, bounds.Y), zoom * unit, false, false, FindOwningProject(_f1479_), null, null);
                    e.Graphics.Restore(state);
                    _f1479_._f1568_ = current_page;
                }
                PrintPageIndex++;
                e.HasMorePages = PrintPageIndex < PrintPageCount;
            }
            catch
            {
                e.HasMorePages = false;
            }
        }
        #endregion
            /// <summary>
        /// The folders of a library's tree that were open when the program last closed, so the
        /// library window can open them again (file name null: the standard library).
        /// </summary>
        public List<string> _f7bd_(string file_name)
        {
            foreach (LibraryTabOptions._c8a_ lib in LibraryTabs._f11de_)
                if (string.Compare(lib.file_name, file_name, StringComparison.OrdinalIgnoreCase) == 0)
                    return lib._f6df_;
            return null;
        }

        #region Commands of the circuit window's keys and context menus
        /// <summary>Connectors of the selection on one horizontal line: the selected objects are aligned on their vertical centres.</summary>
        public void _f145b_(object sender, EventArgs e)
        {
            _f1445_(sender, e);
        }

        /// <summary>Connectors of the selection on one vertical line: the selected objects are aligned on their horizontal centres.</summary>
        public void _f145c_(object sender, EventArgs e)
        {
            _f1444_(sender, e);
        }

        /// <summary>Connector layout: a command this version does not carry (as the other blocked commands, it says so).</summary>
        public void _f1459_(object sender, EventArgs e)
        {
            _f14e6_(sender, e);
        }

        /// <summary>Aligning backgrounds: a command this version does not carry (as the other blocked commands, it says so).</summary>
        public void _f148a_(object sender, EventArgs e)
        {
            _f14e6_(sender, e);
        }

        /// <summary>
        /// The simulation commands of a circuit window's keys: S start, R reset, A stop, P pause
        /// (P only while the circuit runs). This program carries no simulator; while the Simulation
        /// feature is off (as it is here) the keys do nothing, otherwise the command says it is
        /// not available.
        /// </summary>
        private void SimulationCommand()
        {
            if (!SharedResources._f24ff_(SharedResources._f24f9_.Simulation)) return;
            _f14e6_(this, EventArgs.Empty);
        }
        public void _f145f_(object sender, EventArgs e) { SimulationCommand(); }
        public void _f1460_(object sender, EventArgs e) { SimulationCommand(); }
        public void _f1465_(object sender, EventArgs e) { SimulationCommand(); }
        public void _f1467_(object sender, EventArgs e) { SimulationCommand(); }
        #endregion

        #region Main-menu commands that run existing routines of the sheet, library and project windows
        /// <summary>View, no zoom: the sheet's default (1:1) zoom.</summary>
        private void MenuItemViewNoZoom_Click(object sender, EventArgs e) { if (ActiveSheet != null) ActiveSheet._f30b_(); }

        /// <summary>View, circuit diagram: the focused sheet shows its drawing again (instead of the parts list).</summary>
        private void MenuItemViewCircuitDiagram_Click(object sender, EventArgs e) { if (ActiveSheet != null && ActiveSheet._f288_ != null) ActiveSheet._f31d_(CircuitWindow.ViewMode._e35_, true); }

        /// <summary>View, parts list: the focused sheet shows its parts list.</summary>
        private void MenuItemViewPartsList_Click(object sender, EventArgs e) { if (ActiveSheet != null && ActiveSheet._f288_ != null) ActiveSheet._f31d_(CircuitWindow.ViewMode._e36_, true); }

        /// <summary>Mirror horizontally, as the sheet's context menu does.</summary>
        private void MenuItemMirrorHorizontally_Click(object sender, EventArgs e) { if (ActiveSheet != null && ActiveSheet.MirrorObjects(-1, 1)) CheckCurrentMenuCommands(); }

        /// <summary>Mirror vertically, as the sheet's context menu does.</summary>
        private void MenuItemMirrorVertically_Click(object sender, EventArgs e) { if (ActiveSheet != null && ActiveSheet.MirrorObjects(1, -1)) CheckCurrentMenuCommands(); }

        /// <summary>Rename the active library: the library window's own rename command (its tab menu).</summary>
        private void MenuItemRenameActiveLibrary_Click(object sender, EventArgs e) { if (ComponentLibraryWindow != null && ComponentLibraryWindow._f72e_(false)) CheckCurrentMenuCommands(); }

        /// <summary>Close the current project, as the close command of the project window's tab.</summary>
        private void MenuItemCloseProject_Click(object sender, EventArgs e) { _f1419_(CurrentProject); }

        /// <summary>Save the current project.</summary>
        private void MenuItemProjectSave_Click(object sender, EventArgs e) { SaveProject(CurrentProject); }

        /// <summary>Add a folder to the current project under the folder selected in the project window (else its root), as the project window's new-folder command.</summary>
        private void MenuItemAddFolder_Click(object sender, EventArgs e) { if (CurrentProject != null) _f1422_(CurrentProject, prj_wnd.SelectedTreeNode != null && !prj_wnd.SelectedTreeNode._f324b_ ? prj_wnd.SelectedTreeNode : CurrentProject.ProjectTree); }

        /// <summary>Archive the current project (the routine the project properties use).</summary>
        private void MenuItemArchiveProject_Click(object sender, EventArgs e) { _f14e1_(CurrentProject); }

        /// <summary>Edit, properties: the property dialog of the sheet's selection, as a double click opens it.</summary>
        private void MenuItemProperties_Click(object sender, EventArgs e) { if (ActiveSheet != null) ActiveSheet._f54d_(false); }

        /// <summary>Tools, paper size A0 ... A4: the ISO preset of the circuit settings (CircuitSettingsDialog) for the focused sheet.</summary>
        private void MenuItemPaperSize_Click(object sender, EventArgs e)
        {
            if (ActiveSheet == null || ActiveSheet._f288_ == null) return;
            int a = Array.IndexOf(new object[] { MenuItemPaperSizeA0, MenuItemPaperSizeA1, MenuItemPaperSizeA2, MenuItemPaperSizeA3, MenuItemPaperSizeA4 }, sender);
            double[] sizes = { 841.0, 1189.0, 594.0, 841.0, 420.0, 594.0, 297.0, 420.0, 210.0, 297.0 };
            ActiveSheet._f288_.PageFormat._f1407_ = sizes[2 * a];
            ActiveSheet._f288_.PageFormat._f25ff_ = sizes[2 * a + 1];
            ActiveSheet._f288_.PageFormat.unit = FTUnitLength.Unit_mm;
            ActiveSheet._f288_.SetChangedFlag();
            InvalidateAllViews(ActiveSheet._f288_, false);
            CheckCurrentMenuCommands();
        }

        /// <summary>View, left dock / right dock: the side panel slides in (at its last width) or out.</summary>
        private void MenuItemViewDock_Click(object sender, EventArgs e)
        {
            Panel panel = sender == MenuItemViewLeftDock ? _f7f0_ : RightDockPanel;
            AnimatePanelWidth(panel.Visible ? 0 : Math.Max(1, panel == _f7f0_ ? LeftPanelWidth : RightPanelWidth), panel);
            CheckCurrentMenuCommands();
        }

        /// <summary>Enable rotate: the selection's handles turn it (instead of scaling it) until switched off.</summary>
        private void MenuItemEnableRotate_Click(object sender, EventArgs e) { _f10e3_ = !_f10e3_; _f10e2_ = _f10e5_ = false; CheckCurrentMenuCommands(); }

        /// <summary>Enable scale: the selection's handles scale it until switched off (_f10e5_ keeps it while the pointer leaves an edge).</summary>
        private void MenuItemEnableScale_Click(object sender, EventArgs e) { _f10e2_ = _f10e5_ = !_f10e5_; _f10e3_ = false; CheckCurrentMenuCommands(); }

        /// <summary>Edit polyline: the points of a selected polyline can be dragged until switched off.</summary>
        private void MenuItemEditPolyline_Click(object sender, EventArgs e) { _f10e4_ = !_f10e4_; CheckCurrentMenuCommands(); }

        /// <summary>
        /// Connect automatically: joins the facing connectors of the selection in the directions
        /// set in the options (connections page), as one undo step.
        /// </summary>
        private void MenuItemConnectAutomatically_Click(object sender, EventArgs e)
        {
            if (ActiveSheet == null || ActiveSheet._f288_ == null) return;
            ActiveSheet._f288_.TakeUndoSnapshot();
            if (ActiveSheet._f4ef_())
            {
                ActiveSheet._f288_.AddUndoStep("~ActionDrawConnectionLine", true);
                ActiveSheet._f288_.SetChangedFlag();
                ActiveSheet.InvalidateAllViews(false);
            }
            else
                ActiveSheet._f288_.RestoreUndoSnapshot();
            CheckCurrentMenuCommands();
        }

        /// <summary>File, export project: the export dialog for the current project's pages; _f1561_ writes one file per page checked there.</summary>
        private void MenuItemExportProject_Click(object sender, EventArgs e)
        {
            if (CurrentProject == null || CurrentProject.ProjectTree == null) return;
            foreach (FTCircuit c in CurrentProject.ProjectTree) { ExportWithDialog(c, null, CurrentProject); break; }
        }

        /// <summary>Project, pages: the focused sheet's groups distributed over pages (DistributeObjects with its dialog DistributePagesForm).</summary>
        private void MenuItemProjectPages_Click(object sender, EventArgs e) { if (DistributeObjects(false)) CheckCurrentMenuCommands(); }

        /// <summary>Project, check: the drawing check of each circuit of the current project; stops when a warnings dialog is cancelled.</summary>
        private void MenuItemProjectCheck_Click(object sender, EventArgs e)
        {
            if (CurrentProject == null || CurrentProject.ProjectTree == null) return;
            bool cancelled = false, warned = false;
            foreach (FTCircuit circ in CurrentProject.ProjectTree)
                if (!cancelled)
                    warned |= _f1527_(circ, false, false, false, out cancelled);
            if (!warned && !cancelled)
                MessageBox.Show(SharedResources.TransProg("~MessageNoDrawingWarning"), _f10a6_, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>Tools, program language / parts list language: the options on their languages page.</summary>
        private void MenuItemLanguage_Click(object sender, EventArgs e) { ShowSettingsDialog(this, OptionsDialog.StartPage._e64_); }
        #endregion

        #region Connector lists
        /// <summary>Add-ons menu: the connections of the focused sheet's circuit as a PDF list.</summary>
        private void _f1669_(object sender, EventArgs e)
        {
            if (ActiveSheet == null || ActiveSheet._f288_ == null) return;
            _f166a_(new FTCircuit[] { ActiveSheet._f288_ }, ActiveSheet._f288_.file_name);
        }

        /// <summary>Add-ons menu: the connections of every circuit of the current project as one PDF list.</summary>
        private void _f166c_(object sender, EventArgs e)
        {
            List<FTCircuit> circuits = new List<FTCircuit>();
            if (CurrentProject != null && CurrentProject.ProjectTree != null)
            {
                foreach (FTCircuit circ in CurrentProject.ProjectTree)
                    circuits.Add(circ);
            }
            else if (ActiveSheet != null && ActiveSheet._f288_ != null)
                circuits.Add(ActiveSheet._f288_);
            if (circuits.Count == 0) return;
            _f166a_(circuits.ToArray(), CurrentProject != null ? CurrentProject.file_name : circuits[0].file_name);
        }

        /// <summary>
        /// Writes one line per connected connector (component, connector, partner component and
        /// connector), circuit by circuit, on A4 pages, to a PDF file the user picks.
        /// </summary>
        private void _f166a_(FTCircuit[] circuits, string base_name)
        {
            string file_name;
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = SharedResources.TransProg("~FileTypePDFFiles") + " (*.pdf)|*.pdf";
                dlg.DefaultExt = "pdf";
                if (!string.IsNullOrEmpty(base_name))
                    dlg.FileName = System.IO.Path.GetFileNameWithoutExtension(base_name) + ".pdf";
                if (dlg.ShowDialog(this) != DialogResult.OK) return;
                file_name = dlg.FileName;
            }
            try
            {
                const double width = 21.0, height = 29.7, margin = 1.5, line_height = 0.5;
                double[] columns = { margin, margin + 4.5, margin + 9.0, margin + 13.5 };
                LantaLix.ELSATIX pdf = new LantaLix.ELSATIX(width, height);
                pdf.setTitle(System.IO.Path.GetFileNameWithoutExtension(file_name));
                pdf.newPage();
                // Positions are kept in cm; the document takes dots at its resolution (300 per inch).
                const double k = 300 / 2.54;
                pdf.setSolidBrush(System.Drawing.Color.Black);
                double y = margin;
                foreach (FTCircuit circ in circuits)
                {
                    if (y > margin) y += line_height;
                    if (y > height - margin) { pdf.newPage(); y = margin; }
                    pdf.drawString(columns[0] * k, y * k, string.IsNullOrEmpty(circ.description) ? System.IO.Path.GetFileName(circ.file_name) : circ.description, 0, 0);
                    y += line_height * 1.5;
                    foreach (FTComponent comp in circ.Components)
                        foreach (FTConnector con in comp)
                        {
                            if (con.connection == null || con.connection.component == null) continue;
                            if (y > height - margin) { pdf.newPage(); y = margin; }
                            pdf.drawString(columns[0] * k, y * k, comp.designation ?? "", 0, 0);
                            pdf.drawString(columns[1] * k, y * k, con.designation ?? "", 0, 0);
                            pdf.drawString(columns[2] * k, y * k, con.connection.component.designation ?? "", 0, 0);
                            pdf.drawString(columns[3] * k, y * k, con.connection.designation ?? "", 0, 0);
                            y += line_height;
                        }
                }
                pdf.save(file_name, false);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, _f10a6_, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
