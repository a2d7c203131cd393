/*
 * Manages a tabbed library window where each tab's Tag holds a GalriVia.FTProject and its
 * ToolTipText holds the project's path. Program_Load builds the library tab, cursors, the
 * background worker and the timer. The OpenProject overloads then add tabs from a tree node, a
 * single file or a whole folder. A folder is read on a background worker behind a modal progress
 * form and then watched for changes. Tabs, currentProject and the _f2fb_ map (one Point per open
 * project) are shared by the open, close, select and watcher methods. Symbol specifications and
 * update packages are merged into spec dictionaries or applied straight to a symbol tree.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using GalriVia;
using System.Security.Cryptography;

namespace EvviVan
{
    public partial class LibraryWindow : System.Windows.Forms.Form
    {
        /// <summary>
        /// Runs once when the form loads, and must run before any watcher event because those
        /// handlers call _f6db_.IsBusy on the worker created here. It builds the single library tab
        /// from _f6ca_, clears whatever tabs the TabControl already held, and then adds that tab.
        /// Afterwards it loads tooltips and cursors, selects the tab, and starts the background
        /// worker and timer.
        /// </summary>
        private void Program_Load(object sender, EventArgs e)
        {
            _f6c6_ = new ToolTipWnd(this);

            TabPage TabPage_sym = new TabPage();
            // The title comes from the translation key through TransProg. This tab passes false as
            // the last argument, while every tab added by OpenProject passes true.
            Tabs._f1e2d_(TabPage_sym, GalriVia.SharedResources.TransProg("~TabStandardSymbols"), false);
            // The library project becomes both the tab's Tag and the current project.
            // CloseSelectedProject compares currentProject with _f6ca_ to refuse closing this tab.
            TabPage_sym.Tag = currentProject = _f6ca_;
            // The watcher handlers match changed paths against each tab's ToolTipText, so this
            // value also serves as the tab's path key.
            TabPage_sym.ToolTipText = System.IO.Path.Combine(GalriVia.SharedResources.ProgramDirectory, "sym\\sym.lib");
            // ImageIndex 0 is the same marker that OpenProject(string) sets on tabs whose project
            // has _f201d_ set.
            if (currentProject != null && currentProject._f201d_)
                TabPage_sym.ImageIndex = 0;
            // Clearing first makes the library tab the only tab and the first one, so GetProjects,
            // which walks tabs in order, returns the library project first.
            Tabs.TabPages.Clear();
            // Registered before the tab is added: adding the first tab selects it, and the
            // selection handler reads the project's scroll position.
            if (_f6ca_ != null) _f2fb_.Add(_f6ca_, new Point(0, 0));
            Tabs.TabPages.Add(TabPage_sym);
            if (_f6ca_ != null)
            {
                // Only the height is forced to 1000, and the current width is kept. Both
                // OpenProject overloads repeat this after adding their tab.
                _f7f0_.AutoScrollMinSize = new Size(_f7f0_.AutoScrollMinSize.Width, 1000);
                //
                try
                {
                    // A null argument is passed here, while OpenProject(string) passes the file
                    // name. A failure in either call leaves the library open without tooltips.
                    List<string> tooltips = _f6c8_._f7bd_(null);
                    _f7be_(tooltips, _f6ca_.ProjectTree);
                }
                catch
                { }
            }
            //
            try
            {
                // Cursor(Type, string) reads an embedded manifest resource scoped to the type's
                // namespace. If one cursor fails to load, the ones assigned before it are kept and
                // the rest keep their previous values.
                _f2c7_ = new Cursor(this.GetType(), "Cursors.CursorStop.cur");
                _f2c8_ = new Cursor(this.GetType(), "Cursors.CursorMove.cur");
                _f2cb_ = new Cursor(this.GetType(), "Cursors.CursorMoveAdd.cur");
            }
            catch
            { }
            // Selecting the tab explicitly keeps it selected even if the selection state changed
            // while the library tab was being added.
            Tabs.SelectedTab = TabPage_sym;
            _f302_(false);
            //
            _f6db_ = new System.ComponentModel.BackgroundWorker();
            // Cancellation must be enabled because Watcher_Changed and Watcher_Renamed call
            // CancelAsync on this worker whenever it is busy. CancelAsync throws if cancellation
            // is not supported.
            _f6db_.WorkerSupportsCancellation = true;
            _f6db_.DoWork += new DoWorkEventHandler(_f6dd_);
            _f6db_.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_f6de_);

            // _f7a_ runs about once a second from the 1000 ms interval. The braces below only
            // group the two timer lines.
            _f6dc_.Tick += new EventHandler(_f7a_);
            {
                _f6dc_.Interval = 1000;
                _f6dc_.Start();
            }  
        }

        // useful in plugins used for drawing
        public GalriVia.FTProject[] GetProjects()
        {
            GalriVia.FTProject[] prjs;
            try
            {
                // Collects the project behind every tab in tab order, including the library
                // project. If anything throws, null is returned instead of an array.
                System.Collections.ArrayList tmp_list = new System.Collections.ArrayList(Tabs.TabPages.Count);
                foreach (TabPage tpage in Tabs.TabPages)
                {
                    // Tabs whose Tag is not an FTProject are skipped, so the array can be shorter
                    // than the tab count.
                    if (tpage != null && tpage.Tag is GalriVia.FTProject)
                        tmp_list.Add(tpage.Tag);
                }
                // ToArray with a type argument builds a real FTProject[], so the 'as' cast
                // succeeds. An empty tab list gives an empty array, not null.
                prjs = tmp_list.ToArray(typeof(GalriVia.FTProject)) as GalriVia.FTProject[];
            }
            catch
            { return null; }
            return prjs;
        }

        /***************plugin extension functions*****************/
        //tab extensions
        public GalriVia.FTProject OpenProject(GalriVia.FTTreeNode sym_node, string tooltip_text, bool is_sym_project)
        {
            // Wraps an existing tree node in a new project tab and returns the project. It returns
            // null if setting up the tab throws.
            GalriVia.FTProject p;
            try
            {
                p = new GalriVia.FTProject(sym_node);
                // The modified flag records is_sym_project. RemoveProjectTab later uses modified
                // == true, together with a parent-tree match, to find tabs opened this way.
                p.modified = is_sym_project;
                TabPage TabPage_add = new TabPage();
                // The node text is passed through TransProg, so a node whose text is a translation
                // key gets a translated title.
                Tabs._f1e2d_(TabPage_add, GalriVia.SharedResources.TransProg(sym_node.text), true);
                TabPage_add.Tag = p;
                TabPage_add.ToolTipText = tooltip_text;
                Tabs.TabPages.Add(TabPage_add);

                // The entry is registered before the tab is selected on the next line, for the
                // reason given in Program_Load.
                _f2fb_.Add(p, new Point(0, 0));
                Tabs.SelectedTab = TabPage_add;
                _f7f0_.AutoScrollMinSize = new Size(_f7f0_.AutoScrollMinSize.Width, 1000);

                //modified status
                p.ProjectTree._f324a_ = false;
                p.ProjectTree._f3278_(false);
                try
                {
                    if (is_sym_project)
                    {
                        // The first project in _f6c8_.Projects whose tree is the node's parent
                        // gets _f14ab_ set. CloseSelectedProject clears the same flag when a tab
                        // with _f324b_ set is closed. An exception here is swallowed and the new
                        // project is still returned.
                        foreach (GalriVia.FTProject sym_prj in _f6c8_.Projects)
                        {
                            if (sym_node.Parent == sym_prj.ProjectTree)
                            {
                                sym_prj._f14ab_ = true;
                                break;
                            }
                        }
                    }
                }
                catch
                { }
            }
            catch
            { return null; }
            return p;
        }
        /// <summary>
        /// Opens a folder or a single file as a new tab and returns its project. It returns null
        /// when loading gives nothing, when the progress dialog is not closed with OK, or when any
        /// step throws.
        /// </summary>
        public GalriVia.FTProject OpenProject(string file_name)
        {
            GalriVia.FTProject p;
            try
            {
                p = null;
                // A directory path takes the background-loading route and gets a
                // FileSystemWatcher. Any other path is read directly through _f6eb_.
                if (Directory.Exists(file_name))
                {
                    p = LoadDirectoryProject(file_name);
                    if (p != null)
                    {
                        // The new watcher is stored in the same _f70d_ field on every folder open,
                        // replacing the reference to any earlier watcher.
                        _f70d_ = new FileSystemWatcher(file_name);
                        if (_f70d_ != null)
                        {
                            // FileName and DirectoryName report creations, deletions and renames,
                            // and LastWrite reports edits. All of them route to the two handlers
                            // below.
                            _f70d_.NotifyFilter = (
                                    NotifyFilters.FileName
                                  | NotifyFilters.DirectoryName
                                  | NotifyFilters.LastWrite
                                  );
                            _f70d_.IncludeSubdirectories = true;
                            // SynchronizingObject makes the watcher raise its events on the form's
                            // thread, so the handlers may touch Tabs and _f7f0_ directly.
                            _f70d_.SynchronizingObject = this;
                            _f70d_.Changed += new FileSystemEventHandler(Watcher_Changed);
                            _f70d_.Created += new FileSystemEventHandler(Watcher_Changed);
                            _f70d_.Deleted += new FileSystemEventHandler(Watcher_Changed);

                            _f70d_.Renamed += new RenamedEventHandler(Watcher_Renamed);
                            _f70d_.EnableRaisingEvents = true;
                        }
                    }
                }
                else
                {
                    // ApplySymbolSpecification below only runs when the name ends with "sym5.lib",
                    // compared in lower case. For example, "C:\Lib\SYM5.LIB" matches.
                    p = _f6eb_(file_name, null, false);

                    //apply symbol specification:
                    // assing dkis to sym5 symbols
                    // convert contactors to 2d symbols and assing the required parameters
                    if (file_name.ToLower().EndsWith("sym5.lib"))
                        ApplySymbolSpecification(p, GalriVia.SharedResources.SymbolSpecification);
                }
                //getting the project
                if (p != null)
                {
                    //repetead tabs keeps selected tab ..
                    foreach (TabPage tpage in Tabs.TabPages)
                    {
                        // The path comparison ignores case through ToUpperInvariant. A tab already
                        // open on the same file, along with its _f2fb_ entry, is dropped so that
                        // the freshly loaded project replaces it.
                        if (tpage != null && tpage.Tag is GalriVia.FTProject && ((GalriVia.FTProject)tpage.Tag).file_name != null
                                                                         && ((GalriVia.FTProject)tpage.Tag).file_name.ToUpperInvariant() == file_name.ToUpperInvariant())
                        {
                            Tabs.TabPages.Remove(tpage);

                            //remove from graph view panels
                            if (_f2fb_.ContainsKey((GalriVia.FTProject)tpage.Tag))
                                _f2fb_.Remove((GalriVia.FTProject)tpage.Tag);
                        }
                    }
                    //check if is read only
                    try
                    {
                        // _f201d_ is set when the path is not an existing file, carries the
                        // ReadOnly attribute, or cannot be opened for writing. A folder project
                        // always gets _f201d_, because File.Exists is false for a directory path.
                        if (File.Exists(p.file_name) == false || (File.GetAttributes(p.file_name) & FileAttributes.ReadOnly) != 0)
                            p._f201d_ = true;
                        else
                        {
                            // The stream is opened only to probe for write access and is closed at
                            // once. If opening throws, the catch below sets _f201d_ instead.
                            FileStream fs = File.OpenWrite(p.file_name);
                            if (fs.CanWrite == false)
                                p._f201d_ = true;
                            fs.Close();
                        }
                    }
                    catch
                    { p._f201d_ = true; }
                    _f6e3_(_f6c8_.SharedSettings._f110a_, p);

                    TabPage TabPage_add = new TabPage();
                    // The tab title is the tree's text, not the file name. The full path goes into
                    // ToolTipText, where the watcher handlers match against it.
                    Tabs._f1e2d_(TabPage_add, p.ProjectTree.text, true);
                    TabPage_add.Tag = p;
                    TabPage_add.ToolTipText = file_name;
                    if (p._f201d_)
                        TabPage_add.ImageIndex = 0;
                    Tabs.TabPages.Add(TabPage_add);

                    _f2fb_.Add(p, new Point(0, 0));
                    Tabs.SelectedTab = TabPage_add;
                    _f7f0_.AutoScrollMinSize = new Size(_f7f0_.AutoScrollMinSize.Width, 1000);
                    //load XML tooltips
                    List<string> tooltips = _f6c8_._f7bd_(file_name);

                    // _f324a_ is cleared before the tooltips are applied, in the same order as in
                    // the tree-node overload.
                    p.ProjectTree._f324a_ = false;

                    _f7be_(tooltips, p.ProjectTree);
                }
                //enable or disable open project menu
                _f302_(false);
            }
            catch
            { return null; }

            return p;
        }
        /// <summary>
        /// With just_check true, it reports whether the selected tab could be closed and changes
        /// nothing. Otherwise it closes that tab. It returns false for the library, for a tab
        /// without a project, or on any exception, and true when there is no selected tab at all.
        /// </summary>
        public bool CloseSelectedProject(bool just_check)
        {
            if (currentProject == _f6ca_) return false;    // cant close abliboteca

            try
            {
                TabPage selected = Tabs.SelectedTab;
                // A null selection skips straight to 'return true', so a caller checking with
                // just_check gets true even when no tab is selected.
                if (selected != null)
                {
                    if (selected.Tag is GalriVia.FTProject)
                    {
                        if (!just_check)
                        {
                            //first try to remove now
                            GalriVia.FTProject p = (GalriVia.FTProject)selected.Tag;

                            //special case for sym5
                            _f7cf_(p);

                            try
                            {
                                //if symbol library reload last time all component specs
                                if (p.ProjectTree._f324b_)
                                {
                                    // This mirrors OpenProject(tree node), which set _f14ab_ on
                                    // the same parent project. Only the first matching project is
                                    // cleared.
                                    foreach (GalriVia.FTProject sym_prj in _f6c8_.Projects)
                                    {
                                        if (p.ProjectTree.Parent == sym_prj.ProjectTree)
                                        {
                                            sym_prj._f14ab_ = false;
                                            break;
                                        }
                                    }
                                }
                            }
                            catch
                            { }
                        }
                        // The view entry is dropped and currentProject cleared before the tab is
                        // removed, so any selection change caused by the removal starts with no
                        // current project.
                        if (!just_check)
                        {
                            // The view entry is removed using currentProject, not the project taken from
                            // the tab.
                            _f2fb_.Remove(currentProject);
                            currentProject = null;

                            Tabs.TabPages.Remove(selected);
                            _f7f0_.Invalidate();
                        }
                    }
                    else
                        return false;
                }
                return true;
            }
            catch
            { }
            return false;
        }
        /// <summary>
        /// Returns the selected tab's project, or null when nothing is selected or the Tag is not a
        /// project.
        /// </summary>
        public GalriVia.FTProject GetSelectedProject()
        {
            try
            {
                TabPage selected = Tabs.SelectedTab;
                if (selected != null && selected.Tag is GalriVia.FTProject)
                    return selected.Tag as GalriVia.FTProject;
            }
            catch
            { }
            return null;
        }
        /// <summary>
        /// Removes a single tab: the one holding Project itself, or the first tab opened from a
        /// node under Project's tree (modified == true with a matching parent). A null argument or
        /// an exception leaves the tabs unchanged.
        /// </summary>
        public void RemoveProjectTab(GalriVia.FTProject Project)
        {
            try
            {
                if (Project != null)
                {
                    foreach (TabPage tpage in Tabs.TabPages)
                    {
                        if (tpage != null && tpage.Tag is GalriVia.FTProject)
                        {
                            GalriVia.FTProject p = (GalriVia.FTProject)tpage.Tag;
                            if (p == Project || (p.ProjectTree != null && p.modified == true && p.ProjectTree.Parent == Project.ProjectTree))
                            {
                                Tabs.TabPages.Remove(tpage);
                                // Returning right after the removal stops after the first match
                                // and keeps the foreach from continuing over a collection that has
                                // just changed.
                                return;
                            }
                        }
                    }
                }
            }
            catch
            { }
        }
        /// <summary>
        /// Selects and returns the first tab whose project file name matches, ignoring case. It
        /// returns null if none match, and tabs whose project has no file name are skipped.
        /// </summary>
        public GalriVia.FTProject SelectProjectByFile(string file_name)
        {
            foreach (TabPage tpage in Tabs.TabPages)
            {
                if (tpage != null && tpage.Tag is GalriVia.FTProject && ((GalriVia.FTProject)tpage.Tag).file_name != null
                                                                 && ((GalriVia.FTProject)tpage.Tag).file_name.ToUpperInvariant() == file_name.ToUpperInvariant())
                {
                    Tabs.SelectedTab = tpage;
                    return (GalriVia.FTProject)tpage.Tag;
                }
            }
            return null;
        }
        /// <summary>
        /// Unlike SelectProjectByFile, the match here is on the tree text and is case-sensitive.
        /// For example, "Valves" does not select a tab titled "valves".
        /// </summary>
        public GalriVia.FTProject SelectProjectByName(string project_name)
        {
            foreach (TabPage tpage in Tabs.TabPages)
            {
                if (tpage != null && tpage.Tag is GalriVia.FTProject)
                {
                    GalriVia.FTProject p = (GalriVia.FTProject)tpage.Tag;
                    if (p.ProjectTree != null && p.ProjectTree.text != null && p.ProjectTree.text == project_name)
                    {
                        Tabs.SelectedTab = tpage;
                        return p;
                    }
                }
            }
            return null;
        }

    }
    public partial class LibraryWindow : System.Windows.Forms.Form
    {
        /// <summary>
        /// Merges symbol updates from upd_path in two stages. First, a "sym5.xml" file in the
        /// folder is read. Then every "*.fdupd" package is unpacked into a temp folder and its XML
        /// files are read. With a specs dictionary, the read symbols overwrite entries by name.
        /// Without one, a non-null sym_tree gets the REMOVE, REPLACE and ADD operations from each
        /// XML's document properties. Any failure in a stage, or in a single package, is swallowed
        /// and processing moves on.
        /// </summary>
        private static void ApplySymbolUpdates(string upd_path, GalriVia.FTProject sym_tree, Dictionary<string, GalriVia._c1a0_> specs, Dictionary<string, Dictionary<string, string>> sym_texts)
        {
            //first with xml sym updates (sym updates are prior)
            try
            {
                // A missing upd_path only makes File.Exists false here. The early return for that
                // case sits in the second stage.
                if (System.IO.File.Exists(System.IO.Path.Combine(upd_path, "sym5.xml")))
                {
                    GalriVia.FTFileIO program = new GalriVia.FTFileIO(null);
                    Dictionary<string, string> documentProperties = new Dictionary<string, string>();
                    Dictionary<string, GalriVia._c1a0_> dync_syms;
                    dync_syms = program.XMLReadSymUpdates(System.IO.Path.Combine(upd_path, "sym5.xml"), documentProperties, sym_texts);
                    if (specs != null)
                    {
                        foreach (GalriVia._c1a0_ ds in dync_syms.Values)
                        {
                            // Removing before adding lets a later definition replace an earlier
                            // one with the same name, instead of Add throwing on the duplicate
                            // key.
                            if (specs.ContainsKey(ds.name)) specs.Remove(ds.name);
                            specs.Add(ds.name, ds);
                        }
                    }
                }
            }
            catch
            { }
            //use fdupd files for sym updates
            try
            {
                if (!System.IO.Directory.Exists(upd_path)) return;
                string[] list_of_files = System.IO.Directory.GetFiles(upd_path, "*.fdupd");
                if (list_of_files != null && list_of_files.Length > 0)
                {
                    // Packages are processed in ordinal, case-insensitive name order, so for the
                    // same symbol a later-sorting package overwrites an earlier one in specs.
                    Array.Sort(list_of_files, StringComparer.OrdinalIgnoreCase);
                    GalriVia.FTFileIO program = new GalriVia.FTFileIO(null);
                    // Without a tree, the temp folder is named "fdupd". Otherwise it is named
                    // after the tree's ID, so different trees unpack into different folders.
                    string tmp_folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), ((sym_tree == null) ? "fdupd" : sym_tree.ProjectTree.ID.ToString()));
                    foreach (string fdupd_file in list_of_files)
                    {
                        try  // see only from 2015
                        {
                            // The first six characters of the file name are parsed as a number,
                            // and values below 201508 are skipped. For example, "100000a.fdupd"
                            // gives 100000 and is skipped. A name shorter than six characters, or
                            // one that is not numeric, throws; the empty catch then lets that
                            // package be processed.
                            int ver = int.Parse(System.IO.Path.GetFileNameWithoutExtension(fdupd_file).Substring(0, 6));
                            if (ver < 201508)
                            {
                                continue;
                            }
                        }
                        catch
                        { }
                        try
                        {
                            // _f380a_ gives the folder the package was unpacked into, or null.
                            // When it is null, nothing from this package is applied and no cleanup
                            // of an output folder is done.
                            string output_folder = program._f380a_(fdupd_file, tmp_folder);
                            if (output_folder != null)
                            {
                                string[] list_of_xfiles = System.IO.Directory.GetFiles(output_folder, "*.xml");
                                if (list_of_xfiles != null && list_of_xfiles.Length > 0)
                                {
                                    // The XML files are sorted the same way as the packages, so
                                    // within one package the later-sorting file wins for duplicate
                                    // names.
                                    Array.Sort(list_of_xfiles, StringComparer.OrdinalIgnoreCase);
                                    foreach (string xml_file in list_of_xfiles)
                                    {
                                        GalriVia.FTFileIO program_sym = new GalriVia.FTFileIO(null);
                                        Dictionary<string, string> documentProperties = new Dictionary<string, string>();
                                        Dictionary<string, GalriVia._c1a0_> dync_syms;
                                        dync_syms = program_sym.XMLReadSymUpdates(xml_file, documentProperties, sym_texts);
                                        if (specs != null)
                                        {
                                            foreach (GalriVia._c1a0_ ds in dync_syms.Values)
                                            {
                                                if (specs.ContainsKey(ds.name)) specs.Remove(ds.name);
                                                specs.Add(ds.name, ds);
                                            }
                                        }
                                        else
                                        if (sym_tree != null)
                                        {
                                            // Three passes over the same keys apply every REMOVE
                                            // first, then every REPLACE, then every ADD. A symbol
                                            // removed and added again in one file therefore ends
                                            // up added, whatever order the dictionary keys come
                                            // in.
                                            for (int pass = 0; pass < 3; pass++)
                                            {
                                                foreach (string key in documentProperties.Keys)
                                                {
                                                    try
                                                    {
                                                        if (pass == 0 && !key.StartsWith("REMOVE:")) continue;
                                                        if (pass == 1 && !key.StartsWith("REPLACE:")) continue;
                                                        if (pass == 2 && !key.StartsWith("ADD:")) continue;
                                                        //
                                                        if (key.StartsWith("REMOVE:"))
                                                        {
                                                            // An empty property value passes null as the
                                                            // location. Otherwise the value is joined to the
                                                            // tree's text, so "REMOVE:V1" with value "Valves"
                                                            // passes the tree's text combined with "Valves".
                                                            if (string.IsNullOrEmpty(documentProperties[key]))
                                                                _f74b_(key.Substring("REMOVE:".Length), sym_tree.ProjectTree, null);
                                                            else
                                                                _f74b_(key.Substring("REMOVE:".Length), sym_tree.ProjectTree, System.IO.Path.Combine(sym_tree.ProjectTree.text, documentProperties[key]));
                                                        }
                                                        else
                                                        if (key.StartsWith("ADD:") || key.StartsWith("REPLACE:"))
                                                        {
                                                            // Only keys with exactly one colon are used.
                                                            // "ADD:V1" gives the symbol name "V1", while
                                                            // "ADD:V1:x" splits into three parts and is ignored.
                                                            string[] key_parts = key.Split(new char[] { ':' });
                                                            if (key_parts.Length == 2)
                                                            {
                                                                string symbol_name = key_parts[1];
                                                                // The circuit is read from "<symbol name>.circ" in
                                                                // the unpacked folder. For "REPLACE:V1" that is
                                                                // output_folder\V1.circ.
                                                                string xml_file2 = System.IO.Path.ChangeExtension(System.IO.Path.Combine(output_folder, symbol_name), ".circ");
                                                                GalriVia.FTFileIO program_circ = new GalriVia.FTFileIO(null);
                                                                GalriVia.FTCircuit ftc = program._f3830_(xml_file2, null);
                                                                if (ftc != null && ftc.file_name != null)
                                                                {
                                                                    // Only the bare file name is kept, since the
                                                                    // unpacked folder is deleted once the package is
                                                                    // done.
                                                                    ftc.file_name = System.IO.Path.GetFileName(ftc.file_name);
                                                                    ftc._f212f_(1.0); //update visuals
                                                                    //get main symbol - the one without group parent and with sym name
                                                                    GalriVia.FTComponent main_comp = null;
                                                                    // The main component is the one top-level Component
                                                                    // with no group parent and no owner. If two qualify,
                                                                    // main_comp is reset to null and no sym_name is set.
                                                                    foreach (GalriVia.FTComponent comp in ftc.Components)
                                                                        if (comp.GroupParent == null && comp.objectType == GalriVia.FTObject.ObjectType.Component &&
                                                                            comp.OwnerObject == null) //not a part from a link
                                                                        {
                                                                            if (main_comp != null)
                                                                            {
                                                                                // there is more then one component with no parent, clear main comp
                                                                                main_comp = null;
                                                                                break;
                                                                            }
                                                                            main_comp = comp;
                                                                        }

                                                                    if (main_comp != null) //sym name
                                                                        main_comp.DKI.sym_name = symbol_name;

                                                                    // ADD inserts the circuit at the tree text joined
                                                                    // with the property value. REPLACE hands the symbol
                                                                    // name and circuit to _f74e_, and the value is not
                                                                    // used.
                                                                    if (key.StartsWith("ADD:"))
                                                                        _f74d_(ftc, sym_tree.ProjectTree, System.IO.Path.Combine(sym_tree.ProjectTree.text, documentProperties[key]));
                                                                    else
                                                                        _f74e_(symbol_name, sym_tree.ProjectTree, ftc);
                                                                }
                                                            }
                                                        }
                                                    }
                                                    catch
                                                    { }
                                                }
                                            }
                                        }
                                    }
                                }
                                // Each package's unpacked folder is deleted after its XML files
                                // are handled. The shared temp folder is removed once, after all
                                // packages.
                                System.IO.Directory.Delete(output_folder, true);
                            }
                        }
                        catch
                        { }
                    }
                    if (System.IO.Directory.Exists(tmp_folder))
                        System.IO.Directory.Delete(tmp_folder, true);
                }
            }
            catch
            { }
        }

        //apply config sym  file
        private void ApplySymbolSpecification(GalriVia.FTProject prj, Dictionary<string, GalriVia._c1a0_> specs)
        {
            // Walks every circuit of the project and every component whose DKI sym_name has an
            // entry in specs. It copies the spec's values onto the component and adjusts
            // connectors depending on the spec's _fe85_ text. It may also fill spec.con_descr_pos
            // and the spec's connector counts from the component, so the specs dictionary is
            // changed as well. A failure on one component is swallowed and the next component is
            // processed.
            try
            {
                foreach (GalriVia.FTCircuit ftc in prj.ProjectTree)
                {
                    // Detached label components are collected here and removed from the circuit
                    // after the loop, because Components cannot be changed while it is being
                    // enumerated.
                    List<GalriVia.FTComponent> list = new List<GalriVia.FTComponent>();
                    foreach (GalriVia.FTComponent comp in ftc.Components)
                    {
                        try
                        {
                            //remove connectorLabel
                            if (!string.IsNullOrEmpty(comp.DKI.sym_name))
                            {
                                // Lookups use the upper-case symbol name, so spec keys are matched
                                // in upper case. For example, "Conf1" looks up "CONF1".
                                string sym_name = comp.DKI.sym_name.ToUpper();
                                try
                                {
                                    //confirmations have general names (ConfDv & ConfCyl)
                                    // for them we need to use the file name
                                    if (sym_name == "CONFDV" || sym_name == "CONFCYL")
                                    {
                                        // For the two generic names, the circuit's file name up to
                                        // its first underscore is tried instead. For example, a
                                        // "ConfDv" component in "ABC_2.ct" uses the key "ABC" if
                                        // specs holds it, and otherwise keeps "CONFDV".
                                        string key_temp = System.IO.Path.GetFileNameWithoutExtension(ftc.file_name).ToUpperInvariant();
                                        if (key_temp.Contains("_")) key_temp = key_temp.Remove(key_temp.IndexOf('_'));
                                        if (specs.ContainsKey(key_temp))
                                            sym_name = key_temp;
                                    }
                                }
                                catch
                                { }
                                if (specs.ContainsKey(sym_name))
                                {
                                    GalriVia._c1a0_ spec = specs[sym_name];
                                    //
                                    try
                                    {
                                        // Only a label with a positive width is detached. Its
                                        // owner link and the component's reference are both
                                        // cleared, so the label stands alone before it is removed
                                        // from the circuit.
                                        if (comp._f262c_ != null && comp._f262c_.GraphProps.extent.Width > 0)
                                        {
                                            list.Add(comp._f262c_);
                                            comp._f262c_.OwnerObject = null;
                                            comp._f262c_ = null;
                                        }
                                    }
                                    catch
                                    { }
                                    try
                                    {
                                        //getting default connector label positions from connectors label position
                                        if (spec.con_descr_pos == null)
                                        {
                                            // Offsets are taken only while the spec has none yet,
                                            // so the first matching component fills them and later
                                            // components with the same spec reuse them. Note that
                                            // the label detached just above is no longer reachable
                                            // through comp, but connector labels come from
                                            // con._f2b02_.
                                            foreach (GalriVia.FTConnector con in comp)
                                                if (con._f2b02_ != null && con._f2b08_ != null)
                                                    if (spec.con_descr_pos == null || !spec.con_descr_pos.ContainsKey(con._f2b08_.ToUpper()))
                                                    {
                                                        GalriVia.FTComponent con_label = con._f2b02_;
                                                        if (con_label._f2775_) //is visible
                                                        {
                                                            GalriVia._c19f_ label_pos = new GalriVia._c19f_();
                                                            GalriVia.PointD pt_con = con.Center;
                                                            // The offset is measured from the connector centre
                                                            // to the label origin, then shifted to the aligned
                                                            // edge. For example, centre (10,20), origin (14,18),
                                                            // width 6, right-aligned gives (4,-2) + (6,0) =
                                                            // (10,-2).
                                                            label_pos._f2df8_ = new GalriVia.PointD(con_label.GraphProps.origin.X - pt_con.X, con_label.GraphProps.origin.Y - pt_con.Y);
                                                            //alignment
                                                            GalriVia.FTComponent.ComponentGraphics.FTTextBox textbox = con_label.GraphProps.text_box;
                                                            label_pos._f2773_ = textbox._f2773_;

                                                            if (label_pos._f2773_ == GalriVia.FTComponent.ComponentGraphics.HorizontalAlign.Right)
                                                                label_pos._f2df8_.X += con_label.GraphProps.extent.Width;
                                                            else
                                                                if (label_pos._f2773_ == GalriVia.FTComponent.ComponentGraphics.HorizontalAlign.Center)
                                                                    label_pos._f2df8_.X += con_label.GraphProps.extent.Width / 2;
                                                            // The vertical shift works the same way: Bottom adds
                                                            // the full height and Center adds half of it.
                                                            label_pos._f2774_ = textbox._f2774_;
                                                            if (label_pos._f2774_ == GalriVia.FTComponent.ComponentGraphics.VerticalAlign.Bottom)
                                                                label_pos._f2df8_.Y += con_label.GraphProps.extent.Height;
                                                            else
                                                                if (label_pos._f2774_ == GalriVia.FTComponent.ComponentGraphics.VerticalAlign.Center)
                                                                    label_pos._f2df8_.Y += con_label.GraphProps.extent.Height / 2;

                                                            if (spec.con_descr_pos == null)
                                                                spec.con_descr_pos = new Dictionary<string, GalriVia._c19f_>(comp._f2ad8_);
                                                            // Keys are connector names in upper case. The
                                                            // condition above skips names already present, so
                                                            // Add only runs for new names. Any exception sets
                                                            // the whole table back to null.
                                                            spec.con_descr_pos.Add(con._f2b08_.ToUpper(), label_pos);
                                                        }
                                                    }
                                        }
                                    }
                                    catch
                                    {
                                        // clear - use defaults
                                        spec.con_descr_pos = null;
                                    }
                                    //
                                    if (!string.IsNullOrEmpty(spec._fe85_))
                                    {
                                        // The component gets a fresh _c134_ object only when the
                                        // spec has a non-empty _fe85_. Otherwise its existing
                                        // value is kept.
                                        comp._f2ac6_ = new GalriVia.FTComponent._c134_();
                                        comp._f2ac6_._fe85_ = spec._fe85_;
                                    }
                                    // The designation is overwritten only by a non-empty spec
                                    // designation. The auto-designation copies whichever
                                    // designation the component ends up with.
                                    comp.origin_anchor = spec._f2ace_;
                                    comp._f2a0e_ = spec._f2dfa_;
                                    if (!string.IsNullOrEmpty(spec.designation))
                                        comp.designation = spec.designation;
                                    comp.AutoDesignation._f2a62_ = comp.designation;
                                    comp.AutoDesignation.designating_system = spec.designating_system;
                                    comp.AutoDesignation._f2a67_ = true;
                                    if (comp._f2a0e_) comp._f64d_ = false;
                                    //add connectors for contactors
                                    if (spec._fe85_.EndsWith("-contact") ||
                                         spec._fe85_.EndsWith("solenoid-coil") ||
                                         spec._fe85_.EndsWith("2d-socket") ||
                                         spec._fe85_.EndsWith("solenoid-valve-coil"))
                                    {
                                        //try to add connectors names for contactors
                                        int no = 1;
                                        // Contact connectors are renamed A1, A2, … in enumeration
                                        // order, replacing any earlier names. For example, three
                                        // connectors become A1, A2, A3.
                                        if (spec._fe85_.EndsWith("-contact"))
                                        {
                                            no = 1;
                                            foreach (GalriVia.FTConnector con in comp)
                                            {
                                                con._f2b08_ = "A" + no.ToString();
                                                no++;
                                            }
                                        }
                                        //
                                        if (comp._f2ae5_() == null) //electric connector
                                        {
                                            // Added only when _f2ae5_ returns null. The new
                                            // connector is named "E", has a zero offset, and goes
                                            // on the first graphics layer.
                                            GalriVia.FTConnector electric_con = new GalriVia.FTConnector(GalriVia.FTObject.MediumType._e1d4_);
                                            electric_con._f2b08_ = "E";
                                            electric_con.GraphProps._f2af3_ = new GalriVia.PointD(0, 0);
                                            electric_con._f2b00_ = new GalriVia.FTConnector._c144_();
                                            electric_con._f2b00_._f2ae9_ = true;
                                            electric_con._f2b00_.description = "~ElectricContact";
                                            comp.AddConnector(comp.GraphProps.Layers[0], electric_con);
                                        }
                                        GalriVia.FTConnector e_conn = comp._f2ae5_();
                                        // Whether added now or found already present, that
                                        // connector is hidden.
                                        if (e_conn != null) e_conn.GraphProps.visible = false;
                                    }
                                    //2D symbols connectors
                                    if (spec._fe85_.Equals("2d-object"))
                                    {
                                        foreach (GalriVia.FTConnector con in comp)
                                        {
                                            try
                                            {
                                                // Electric connectors of a "2d-object" symbol get a
                                                // new _c144_ whose _f8e1_ is "electric-plug",
                                                // replacing any object set before.
                                                if (con._f1d51_ == GalriVia.FTObject.MediumType._e1d4_) // electric connector
                                                {
                                                    con._f2b00_ = new GalriVia.FTConnector._c144_();
                                                    con._f2b00_._f8e1_ = "electric-plug";
                                                }
                                            }
                                            catch
                                            { }
                                        }
                                    }
                                    //Solenoid Valve -> add coil connector
                                    // 20150708: changed to accept all who has the Q designation and have requirements (internet pneumatic valves)
                                    if (spec._fe85_.EndsWith("-valve") ||
                                        (string.IsNullOrEmpty(spec._fe85_) && spec.designation == "Q" && spec.requirements != null && spec.requirements.Count > 0)
                                       )
                                    {
                                        // The left and right counters start at zero for each
                                        // matching component and are written to the spec at the
                                        // end. With a shared spec, the last matching component's
                                        // counts are the ones kept.
                                        int no_2d_il = 0;
                                        int no_2d_ir = 0;
                                        foreach (GalriVia.FTConnector con in comp)
                                        {
                                            try
                                            {
                                                if (con._f1d51_ == GalriVia.FTObject.MediumType._e1d4_ && con.component._f2a57_)
                                                {
                                                    con._f2b00_ = new GalriVia.FTConnector._c144_();
                                                    con._f2b00_._f8e1_ = "solenoid-valve-coil-target";
                                                    // 'vert' compares the offset's X and Y sizes. An
                                                    // electric connector counts as the left one when X
                                                    // dominates and is negative, or when Y dominates and
                                                    // is positive. For example, (-5,1) and (0,3) become
                                                    // "LE", while (5,0) becomes "RE".
                                                    bool vert = Math.Abs(con.GraphProps._f2af3_.X) > Math.Abs(con.GraphProps._f2af3_.Y);
                                                    if ((vert && con.GraphProps._f2af3_.X < 0) ||
                                                        (!vert && con.GraphProps._f2af3_.Y > 0))
                                                    {
                                                        // A name is only overwritten when it is empty or
                                                        // contains "default.". Any other name is kept, while
                                                        // the description and _f2aec_ are always set.
                                                        if (string.IsNullOrEmpty(con._f2b08_) ||
                                                            con._f2b08_.Contains("default."))
                                                            con._f2b08_ = "LE";
                                                        con._f2b00_.description = "~ElectricValveActuation";
                                                        con._f2b00_._f2aec_ = true;
                                                    }
                                                    else
                                                    {
                                                        if (string.IsNullOrEmpty(con._f2b08_) ||
                                                            con._f2b08_.Contains("default."))
                                                            con._f2b08_ = "RE";
                                                        con._f2b00_.description = "~ElectricValveActuation";
                                                        con._f2b00_._f2aec_ = false;
                                                    }
                                                }
                                                //
                                                else
                                                    if (con._f1d51_ == GalriVia.FTObject.MediumType.Pneumatic)
                                                    {
                                                        // Pneumatic connectors on the Right or Center side
                                                        // count toward _f2dfd_, and every other side counts
                                                        // toward _f2dfc_.
                                                        GalriVia.FTConnector.Pos con_pos = con.GetSide();
                                                        if (con_pos == GalriVia.FTConnector.Pos.Right ||
                                                            con_pos == GalriVia.FTConnector.Pos.Center)
                                                            no_2d_ir++;
                                                        else
                                                            no_2d_il++;
                                                    }
                                            }
                                            catch
                                            { }
                                        }
                                        spec._f2dfc_ = no_2d_il;
                                        spec._f2dfd_ = no_2d_ir;
                                    }
                                }
                            }
                        }
                        catch
                        { }
                    }
                    //remove label connectors
                    try
                    {
                        // The detached labels are removed from the circuit only now that the
                        // component loop has finished.
                        foreach (GalriVia.FTComponent comp in list)
                            ftc.Components.Remove(comp);
                    }
                    catch
                    { }
                    //set default label position for dked DR-?? symbols
                    foreach (GalriVia.FTComponent comp in ftc.Components)
                        if (comp.DKI.sym_name != null)
                        {
                            // This second pass runs over the components left after removal and
                            // looks each spec up again with the upper-case symbol name.
                            string sym_key = comp.DKI.sym_name.ToUpper();
                            if (specs.ContainsKey(sym_key))
                            {
                                GalriVia._c1a0_ spec = specs[sym_key];
                                if (spec.con_descr_pos != null)
                                {
                                    StringBuilder positions = new StringBuilder();
                                    foreach (GalriVia.FTConnector con in comp._f2ae1_(true, true))
                                        if (spec.con_descr_pos.ContainsKey(con._f2b08_.ToUpper()))
                                        {
                                            GalriVia._c19f_ cdp = spec.con_descr_pos[con._f2b08_.ToUpper()];
                                            // Each matching connector adds ";x,y;" with both
                                            // values rounded to one decimal. Commas are replaced
                                            // so the output has no decimal commas: an offset of
                                            // (2.54, -1.25) gives ";2.5,-1.2;" even where the
                                            // culture writes "2,5".
                                            positions.Append(";" +
                                                Math.Round(cdp._f2df8_.X, 1).ToString().Replace(',', '.') + "," +
                                                Math.Round(cdp._f2df8_.Y, 1).ToString().Replace(',', '.') + ";");
                                        }
                                }
                            }
                        }
                }
            }
            catch
            { }
        }
        // standard symbols if not foud
        private GalriVia.FTTreeNode LoadSymbolTree(string path)
        {
            // Builds a tree node for a folder and recurses into its subfolders. It returns null
            // for a path that does not exist, so only existing folders become children.
            if (!Directory.Exists(path)) return null;
            GalriVia.FTFileIO program = new GalriVia.FTFileIO(ParentWnd._f808_);
            GalriVia.FTTreeNode node = new GalriVia.FTTreeNode(null);

            node.text = path;
            // "*.c*" selects files whose extension starts with "c". Files ending in ".ct" are read
            // by the FTCircuit constructor, and every other match is read by _f3830_.
            string[] all_files = Directory.GetFiles(path, "*.c*");
            node.Circuits = new List<GalriVia.FTCircuit>(all_files.Length);
            GalriVia.FTCircuit ftc;
            foreach (string file in all_files)
            {
                if (Path.GetExtension(file).ToUpperInvariant() == ".CT")
                    ftc = new GalriVia.FTCircuit(file, ParentWnd._f808_);
                else
                    ftc = program._f3830_(file, null);
                // A file that fails to load (a null circuit) is skipped. "dirinfo.ct", matched
                // ignoring case, is never added as a circuit; its non-empty description becomes
                // the node's text instead of the path.
                if (ftc != null)
                    if (string.Compare(Path.GetFileName(file), "dirinfo.ct", true) != 0) //folder info description?
                        node.AddComponent(ftc);
                    else
                        if (ftc.description != null && ftc.description.Length > 0)
                            node.text = ftc.description;
            }

            string[] all_directories = Directory.GetDirectories(path);
            node.Children = new List<GalriVia.FTTreeNode>(all_directories.Length);
            foreach (string directory in all_directories)
            {
                // Each child's Parent is set after the child is added, and the child's own
                // subfolders were already filled by the recursive call.
                GalriVia.FTTreeNode n = LoadSymbolTree(directory);
                if (n != null)
                {
                    node.Children.Add(n);
                    n.Parent = node;
                }
            }

            return node;
        }

        /// <summary>
        /// Adds the number of files under path, counting subfolders depth first, to file_count. It
        /// stops as soon as the total goes over max_files, so the result is exact only up to that
        /// limit.
        /// </summary>
        private void CountFiles(string path, ref int file_count, int max_files)
        {
            try
            {
                string[] files = Directory.GetFiles(path);
                // If GetFiles throws, for example when access is denied, the folder's files are
                // not counted but its subfolders are still visited.
                file_count += files.Length;
                // For example, with max_files 1000, a root holding 600 files and a first subfolder
                // holding 500 gives 1100 and stops, so no further subfolders are visited.
                if (file_count > max_files)
                    return;
            }
            catch
            { }
            try
            {
                string[] paths = Directory.GetDirectories(path);
                foreach (string p in paths)
                {
                    CountFiles(p, ref file_count, max_files);
                    if (file_count > max_files)
                        return;
                }
            }
            catch
            { }
        }
        //bkworker cause of big loading
        private GalriVia.FTProject LoadDirectoryProject(string filename)
        {
            // Loads the folder on the _f6d5_ worker while a modal progress form is shown. The
            // result comes back through _f6d6_, which is cleared first so that a cancelled or
            // failed load leaves null.
            try
            {
                _f6d6_ = null;
                LoadProgressForm = new GalriVia._c1ca_(GalriVia.SharedResources.TransProg("~TitleWaitWhileLoading"));

                // The path is passed as the worker argument, and LoadWorker_DoWork reads it back
                // from e.Argument as a string.
                _f6d5_.RunWorkerAsync(filename);

                // If the completion handler has already set a DialogResult before this line runs,
                // the dialog is not shown at all. This avoids showing a form that has already been
                // closed.
                System.Windows.Forms.DialogResult result = (LoadProgressForm.DialogResult == System.Windows.Forms.DialogResult.None) ?
                                                           LoadProgressForm.ShowDialog(this) : LoadProgressForm.DialogResult;
                LoadProgressForm = null;

                // Any result other than OK, such as the Cancel set for a cancelled run, returns
                // null even if _f6d6_ was filled.
                if (result != System.Windows.Forms.DialogResult.OK) return null;
            }
            catch
            { _f6d6_ = null; }

            return _f6d6_;
        }
        /// <summary>
        /// Runs the folder load with the sending worker, so the load can check for cancellation.
        /// Any exception becomes a null result instead of an error.
        /// </summary>
        private void LoadWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            try
            {
                string path = (string)e.Argument;
                e.Result = LoadDirectory(path, true, worker);
            }
            catch
            { e.Result = null; }
        }

        /// <summary>
        /// Closes the progress form with Cancel when the run was cancelled. Otherwise it stores the
        /// result in _f6d6_ and closes the form with OK, which lets LoadDirectoryProject return it.
        /// </summary>
        private void LoadWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                if (LoadProgressForm != null)
                {
                    LoadProgressForm.DialogResult = DialogResult.Cancel;
                    LoadProgressForm.Close();
                }
                return;
            }
            // A null result, which LoadWorker_DoWork sets on failure, still closes the form with
            // OK, so LoadDirectoryProject returns null.
            _f6d6_ = (GalriVia.FTProject)e.Result;
            if (LoadProgressForm != null)
            {
                LoadProgressForm.DialogResult = DialogResult.OK;
                LoadProgressForm.Close();
            }
        }

        /// <summary>
        /// Counts files up to the limit in _f6c7_, and if the limit is reached shows a message and
        /// returns null. Otherwise it reads the folder into a tree and wraps it in a project marked
        /// as a directory project.
        /// </summary>
        private GalriVia.FTProject LoadDirectory(string path, bool show_progress_bar, BackgroundWorker worker)
        {
            GalriVia.FTProject p = null;
            if (LoadProgressForm == null)
                show_progress_bar = false;
            int file_count = 0;
            CountFiles(path, ref file_count, _f6c7_);
            // The check uses >=, so a folder with exactly _f6c7_ files is refused as well.
            // CountFiles itself only stops once the count goes past the limit.
            if (file_count >= _f6c7_)
                MessageBox.Show(GalriVia.SharedResources.TransProg("~MessageTooManyFiles") + " " + GalriVia.SharedResources.TransProg("~MessageOperationAborted"), "FluidDraw Demo", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            else
            {
                int no_ = 0;
                GalriVia.FTFileIO program = new GalriVia.FTFileIO(_f6c8_._f808_);
                GalriVia.FTTreeNode tree = null;
                // _f6da_ is passed as the progress callback only while a progress form exists. The
                // file count is passed along, and no_ is carried by reference through the read.
                if (LoadProgressForm != null)
                    tree = program._f385f_(path, _f6da_, file_count, ref no_, worker);
                else
                    tree = program._f385f_(path, null, file_count, ref no_, worker);

                // file_name holds the folder path. This is the path OpenProject(string) and the
                // watcher handlers compare against, and it is why File.Exists fails in the write
                // check.
                p = new GalriVia.FTProject(tree);
                p.file_name = path;
                p.project_is_directory = true;
                //
                _f751_(p.ProjectTree);
            }


            // When a progress form exists, _f6da_ is called with 100 at the end, whether the load
            // went ahead or was refused.
            if (LoadProgressForm != null)
                _f6da_(100);
            return p;
        }

        /// <summary>
        /// Sends a create, change or delete under a watched folder to every tab whose ToolTipText
        /// occurs inside the changed item's directory, compared in lower case. If any project
        /// reports a change, _f7f0_ is repainted once at the end.
        /// </summary>
        private void Watcher_Changed(object sender, FileSystemEventArgs e)
        {
            // Watcher events are raised on the UI thread through the form. The lock keeps the two
            // handlers from running over each other.
            lock (this)
            {
                bool state_changed = false;

                // The item's parent directory is what gets matched. For example, a change to
                // "D:\Proj\sub\a.ct" gives "D:\Proj\sub", which contains the tooltip "D:\Proj", so
                // that tab is updated.
                string filename_path = Path.GetDirectoryName(e.FullPath);

                try
                {
                    // Items with the ".lck" extension, compared ignoring case, are ignored
                    // completely.
                    if (Path.GetExtension(e.Name).ToLower() != ".lck")
                    {
                        foreach (TabPage tpage in Tabs.TabPages)
                        {
                            if (tpage.Tag != null && tpage.Tag is GalriVia.FTProject &&
                                filename_path.ToLowerInvariant().Contains(tpage.ToolTipText.ToLowerInvariant()))
                            {
                                GalriVia.FTProject project = (GalriVia.FTProject)tpage.Tag;
                                if (project != null)
                                {
                                    // A busy _f6db_ is asked to cancel before the project handles
                                    // the event, and the project's _f2093_ is set so the
                                    // interrupted work can be noticed.
                                    if (_f6db_.IsBusy)
                                    {
                                        _f6db_.CancelAsync();
                                        project._f2093_ = true;
                                    }
                                    // _f32ab_ returns whether the project changed. One true result
                                    // anywhere is enough for the repaint below.
                                    if (project._f32ab_(e, _f6c8_._f808_))
                                        state_changed = true;
                                }
                            }
                        }
                    }
                }
                catch
                { }

                if (state_changed)
                    _f7f0_.Invalidate();
            }
        }

        /// <summary>
        /// Works like Watcher_Changed, but matches tabs on the old path's directory and hands both
        /// the old and the new full path to the project. Unlike Watcher_Changed, it does not filter
        /// out ".lck" files.
        /// </summary>
        private void Watcher_Renamed(object sender, RenamedEventArgs e)
        {
            lock (this)
            {
                bool state_changed = false;

                // Using the old location means a file moved out of a watched folder still reaches
                // the tab that held it.
                string old_path = Path.GetDirectoryName(e.OldFullPath);

                try
                {
                    foreach (TabPage tpage in Tabs.TabPages)
                    {
                        if (tpage.Tag != null && tpage.Tag is GalriVia.FTProject &&
                            old_path.ToLowerInvariant().Contains(tpage.ToolTipText.ToLowerInvariant()))
                        {
                            GalriVia.FTProject project = (GalriVia.FTProject)tpage.Tag;
                            if (project != null)
                            {
                                if (_f6db_.IsBusy)
                                {
                                    _f6db_.CancelAsync();
                                    project._f2093_ = true;
                                }
                                if (project._f32ab_(e.OldFullPath, e.FullPath, _f6c8_._f808_))
                                    state_changed = true;
                            }
                        }
                    }
                }
                catch
                { }

                if (state_changed)
                    _f7f0_.Invalidate();
            }
        }

        /// <summary>
        /// Writes every circuit in the tree as XML, mirroring the folder layout under a sibling
        /// "xml_sym" folder. Missing folders are created on the way.
        /// </summary>
        private void ConvertTreeToXml(GalriVia.FTTreeNode tree)
        {
            foreach (GalriVia.FTCircuit ftc in tree)
            {
                GalriVia.FTFileIO program = new GalriVia.FTFileIO(null);
                // Every "\sym\" in the path is replaced. For example, "C:\App\sym\valves\v1.ct"
                // becomes "C:\App\xml_sym\valves\v1.xml".
                string new_file = ftc.file_name.Replace("\\sym\\", "\\xml_sym\\");
                // Replace changes every ".ct" in the path, not only the extension, and the match
                // is case-sensitive, so ".CT" files keep their extension.
                new_file = new_file.Replace(".ct", ".xml");
                string new_path = Path.GetDirectoryName(new_file);
                if (!Directory.Exists(new_path))
                    Directory.CreateDirectory(new_path);
                // The circuit is written to the new file, and the folder was created beforehand so
                // the write has somewhere to go.
                program._f387d_(new_file, ftc, null, false, false);
            }
        }
        /***********************************************/


        private void UpdateCursor(Cursor cur)
        {
            // The form's cursor is assigned only when it differs from the one requested, so
            // repeated calls with the same cursor change nothing.
            if (this.Cursor != cur)
                this.Cursor = cur;
        }
    }
}
