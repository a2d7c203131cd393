/*
 * Drives the main window's file and library plumbing: help-name aliases, custom product database
 * libraries, crash-recovery files, restoring the component library window and its tabs, remembered
 * folders per file extension, window placement, and the zoom list. Recently used files, recent
 * projects and open sheets are rebuilt as menu entries from the registry or the Sheets list.
 * Hovering a file or window entry sets the preview tooltip _f640_'s Tag to a file name or a cloned
 * circuit. The tooltip's Draw handler starts the worker _f123d_ when the cached bitmap _f1329_ is
 * missing or belongs to another Tag, and the worker's completion stores the 157x157 render and
 * shows the tooltip again. The catalog article list is read in the background by ReadDkiDb and
 * cached per language in CatalogArticleCache.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Collections;
using System.IO;
using System.Drawing;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Data.OleDb;
using Microsoft.Win32;
using System.Data.SqlClient;
using GalriVia;

namespace EvviVan
{
	public partial class ApplicationWindow : System.Windows.Forms.Form
	{
		#region Primary application methods
		/// <summary>
		/// Gives each entry of _f808_._f2df0_ the help target of its help key, so a lookup by the
		/// entry's own name finds the same page. The anchor map records which help key the alias
		/// came from. Any exception ends the pass silently, leaving the aliases added so far.
		/// </summary>
		private void _f12f2_()
        {
            try
            {
                if (_f808_ != null)
                {
                    foreach (var c in _f808_._f2df0_)
                    {
                        // An entry is aliased only when its help key is already mapped and its
                        // name is not yet a key, so existing mappings win and Add never meets a
                        // duplicate.
                        if (!string.IsNullOrEmpty(c.help) && SharedResources.help_mapping.ContainsKey(c.help) && !SharedResources.help_mapping.ContainsKey(c.name))
                        {
                            SharedResources.help_mapping.Add(c.name, SharedResources.help_mapping[c.help]);
                            SharedResources.help_anchor_mapping[c.name] = c.help;
                        }
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// For each custom product database file, a library file with the same path and a .lib
        /// extension is opened in the library window. For example, "parts.xmldb" leads to
        /// "parts.lib". It is opened only if the file exists and _f72d_ returns null for it.
        /// </summary>
        public void _f12f7_()
        {
            foreach (string st in UserDataBaseOptions.DataBaseFiles)
            {
                string fn = System.IO.Path.ChangeExtension(st, ".lib");
                if (System.IO.File.Exists(fn) && ComponentLibraryWindow._f72d_(fn) == null)
                    ComponentLibraryWindow._f71b_(fn);
            }
        }
        public void _f1302_()
        {
            try
            {
                MenuItemInsertFromCustomDB.DropDownItems.Clear();
                // The menu is already cleared here, so when this check fails the custom-database
                // submenu stays empty and its Enabled state is left as it was.
                if (!SharedResources._f24ff_(SharedResources._f24f9_.CustomProductDataBase))
                    return;
                if (UserDataBaseOptions != null && UserDataBaseOptions.DataBaseFiles != null && UserDataBaseOptions.DataBaseFiles.Count > 0)
                {
                    System.Windows.Forms.ToolStripItem[] tsi_arr = new System.Windows.Forms.ToolStripItem[UserDataBaseOptions.DataBaseFiles.Count];
                    int i_it = 0;
                    foreach (string st in UserDataBaseOptions.DataBaseFiles)
                    {
                        System.Windows.Forms.ToolStripMenuItem mi = new System.Windows.Forms.ToolStripMenuItem();
                        mi.Text = System.IO.Path.GetFileNameWithoutExtension(st) + "...";
                        mi.ToolTipText = st;
                        mi.Tag = st;
                        // Each item carries its full database path in Tag and ToolTipText; the
                        // click handler reads the path back from the sender.
                        mi.Click += new EventHandler(_f1338_);
                        tsi_arr[i_it] = mi;
                        // The post-increment compares the index of the item just stored, so the
                        // loop ends once index MaxOpenPassedFilesItems has been filled.
                        if (i_it++ >= MaxOpenPassedFilesItems)
                            break;
                    }
                    MenuItemInsertFromCustomDB.DropDownItems.AddRange(tsi_arr);
                    MenuItemInsertFromCustomDB.Enabled = true;
                }
                else
                    MenuItemInsertFromCustomDB.Enabled = false;
            }
            catch { }
        }
        /// <summary>
        /// Deletes every existing file named by a value under the recovery key, then removes the
        /// whole key tree. Each file delete is guarded on its own, so one locked file does not stop
        /// the rest.
        /// </summary>
        private void _f1303_()
        {
            RegistryKey rkey = Registry.CurrentUser.OpenSubKey(RegKeyRecover);
            if (rkey != null)
            {
                try
                {
                    string[] names = rkey.GetValueNames();
                    foreach (string name in names)
                    {
                        try
                        {
                            string filename = (string)rkey.GetValue(name, "");
                            if (filename.Length > 0 && System.IO.File.Exists(filename))
                                File.Delete(filename);
                        }
                        catch { }
                    }
                }
                catch { }
                // The key handle is closed before its tree is deleted.
                rkey.Close();

                try { Registry.CurrentUser.DeleteSubKeyTree(RegKeyRecover); }
                catch { }
            }
        }
        /// <summary>
        /// Walks the recovery key, where each value's name is the file's display name and its data
        /// the path of the saved recovery copy. For each copy still on disk the user chooses Yes to
        /// reopen it, No to skip it, or Cancel to stop asking about the rest. The key and files are
        /// left in place here; _f1303_ removes them.
        /// </summary>
        private void RecoverFiles()
        {
            try
            {
                RegistryKey rkey = Registry.CurrentUser.OpenSubKey(RegKeyRecover);
                if (rkey != null)
                {
                    try
                    {
                        string[] names = rkey.GetValueNames();
                        foreach (string name in names)
                        {
                            try
                            {
                                string filename = (string)rkey.GetValue(name, "");
                                if (filename.Length > 0 && System.IO.File.Exists(filename))
                                {
                                    string msg = SharedResources.TransProg("~QuestionRecoverFile");
                                    // The sentence breaks are inserted before the placeholders are
                                    // filled, so a ". " inside the file name or application name
                                    // is not split onto a new line.
                                    msg = msg.Replace(". ", ".\n");
                                    msg = msg.Replace("#FileName#", "\n\n" + name + "\n\n");
                                    msg = msg.Replace("#ApplicationName#", _f10a6_);
                                    DialogResult dr = MessageBox.Show(msg, _f10a6_, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                                    if (dr == DialogResult.Cancel)
                                        break;
                                    if (dr != DialogResult.No)
                                    {
                                        bool modified;
                                        CircuitWindow cw = OpenCircuit(filename, out modified, true, false);
                                        if (cw != null)
                                        {
                                            // The reopened circuit is renamed to the display
                                            // name's file part with a .rec extension, so saving it
                                            // does not write over the recovery copy's own path.
                                            // For example, "c:\work\pump.circ" becomes "pump.rec".
                                            // It is then marked with _f215d_ set to true.
                                            cw._f288_.file_name = System.IO.Path.ChangeExtension(System.IO.Path.GetFileName(name), ".rec");
                                            cw._f288_._f3fb_();
                                            cw._f2f7_();
                                            cw._f288_._f215d_ = true;
                                        }
                                    }
                                }
                            }
                            catch { }
                        }
                    }
                    catch { }
                    rkey.Close();
                }
            }
            catch { }
        }
        /// <summary>
        /// Disposes any library window and builds a new one. The new window is then docked into
        /// _f7f0_ or RightDockPanel, or shown floating at the saved location and size. The saved
        /// tabs are reopened once the window exists.
        /// </summary>
        private void _f1306_()
        {
            if (ComponentLibraryWindow != null)
                ComponentLibraryWindow.Dispose();
            ComponentLibraryWindow = null;
            GC.Collect();
            ComponentLibraryWindow = new LibraryWindow(this, SharedResources.SymbolSpecification);
            if (SharedSettings._f1173_)
                _f1346_(ComponentLibraryWindow, _f7f0_);
            else if (SharedSettings._f1174_)
                _f1346_(ComponentLibraryWindow, RightDockPanel);
            else
            {
                // The floating window is shown before its Location and Size are set from settings;
                // the saved location goes through GalriVia._c1ab_._f30bc_ first.
                ComponentLibraryWindow.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
                _f1347_(ComponentLibraryWindow);
                ComponentLibraryWindow.Show();
                ComponentLibraryWindow.Location = GalriVia._c1ab_._f30bc_(SharedSettings._f1176_);
                ComponentLibraryWindow.Size = SharedSettings._f1177_;
            }
            // The saved tabs are opened once the library window has loaded: its load handler leaves
            // the Standard symbols tab alone in it, and the docked window loads only when the main
            // window shows (MainForm.cs opens them in the main window's load handler).
            void RestoreTabs()
            {
                if (LibraryTabs._f11de_ != null)
                {
                    foreach (LibraryTabOptions._c8a_ cs in LibraryTabs._f11de_)
                        if (cs.file_name != null)
                            ComponentLibraryWindow._f71b_(cs.file_name);
                    // Each custom product database's .lib as well, before the saved selection is restored.
                    _f12f7_();
                    try
                    {
                        // A saved selection is restored by _f725_. Without one, _f72a_ is called
                        // with the window's _f6ca_. The try keeps a missing saved tab from
                        // stopping startup.
                        if (LibraryTabs._f11dd_ != null)
                            ComponentLibraryWindow._f725_(LibraryTabs._f11dd_);
                        else
                            ComponentLibraryWindow._f72a_(ComponentLibraryWindow._f6ca_);
                        if (LibraryTabs._f11df_)
                            ComponentLibraryWindow.ShowAllSymbols();
                    }
                    catch { }
                }
            }
            // A window created already has raised Load, so the tabs are restored at once;
            // otherwise restoring waits for Load.
            if (ComponentLibraryWindow.Created) RestoreTabs();
            else ComponentLibraryWindow.Load += delegate { RestoreTabs(); };
        }
        /// <summary>
        /// Returns the folder to start a file dialog in, looked up case-insensitively by extension.
        /// A path remembered in _f10e0_ by RememberLastFile comes first; otherwise the per-type
        /// setting is used, with the shared default for any other extension. For example, ".lib"
        /// becomes ".LIB" and, if nothing is remembered, yields SharedSettings._f1148_.
        /// </summary>
        public string GetInitialDirectory(string ext)
        {
            ext = ext.ToUpperInvariant();
            if (_f10e0_.ContainsKey(ext))
                return (string)_f10e0_[ext];
            // The ".CT" to ".CIRC" mapping comes after the _f10e0_ lookup, so it only chooses
            // which setting the switch returns.
            if (ext == ".CT")
                ext = ".CIRC";
            switch (ext)
            {
                case ".CIRC": return SharedSettings._f1146_;
                case ".LIB": return SharedSettings._f1148_;
                case ".PRJ": return SharedSettings._f1147_;
                case ".XMLDB": return SharedSettings._f114b_;
                case ".XMLTT": return SharedSettings._f114c_;
            }
            return SharedResources._f2564_;
        }
        /// <summary>
        /// Stores the full path of the last file used per upper-cased extension, so
        /// GetInitialDirectory can offer it next time. For example, "c:\a\b.ct" is stored under
        /// ".CIRC". Project files are not remembered.
        /// </summary>
        public void RememberLastFile(string file)
        {
            string ext = System.IO.Path.GetExtension(file).ToUpperInvariant();
            if (ext == ".PRJ")
                return;
            if (ext == ".CT")
                ext = ".CIRC";
            if (_f10e0_.ContainsKey(ext))
            {
                _f10e0_[ext] = System.IO.Path.GetFullPath(file);
                return;
            }
            _f10e0_.Add(ext, System.IO.Path.GetFullPath(file));
        }

        private void MenuItemInsertFromStandardDB_Click(object sender, System.EventArgs e)
        {
            // The dialog previews each candidate file through FTFileIO.RenderFileBitmap, built
            // over _f808_.
            GalriVia.FTFileIO dc = new GalriVia.FTFileIO(_f808_);
            GalriVia.ProgramFileDialog fde = new GalriVia.ProgramFileDialog(new GalriVia.FTFileIO.GetBitmapFromFileDelegate(dc.RenderFileBitmap), false, SharedResources.TransProg("~TitleOpenLibrary"));
            fde._f310b_ = GalriVia.Controls._f3117_.Bottom;
            fde.OpenDialog.AddExtension = true;
            fde.OpenDialog.InitialDirectory = GetInitialDirectory(".LIB");
            fde.OpenDialog.Filter = SharedResources.TransProg("~FileTypeLibraryFiles") + " (*.lib)|*.lib;|" + SharedResources.TransProg("~FileTypeAllFiles") + "|*.*";
            DialogResult dlgres = fde.ShowDialog(this);
            // The chosen name is read before the dialog is disposed; the extension and path are
            // remembered only on OK.
            string fn = fde.OpenDialog.FileName;
            fde.Dispose();
            if (dlgres == DialogResult.OK)
            {
                RememberLastFile(fn);
                ComponentLibraryWindow._f71b_(fn);
            }
        }        
		private void MenuItemInsertFromCustomDB_Click(object sender, System.EventArgs e)
		{
            if (ComponentLibraryWindow != null)
            {
                // The folder browser starts at the library folder setting. The chosen folder
                // itself, not a file in it, is passed to _f71b_, and the menu commands are
                // re-checked afterwards.
                folderBrowserDialog.SelectedPath = SharedSettings._f1148_;
                if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                {
                    string fn = folderBrowserDialog.SelectedPath;
                    if (Directory.Exists(fn))
                    {
                        ComponentLibraryWindow._f71b_(fn);
                        CheckCurrentMenuCommands();
                    }
                }
            }
		}
        /// <summary>File, open, open folder: the drawing browser over the picked folder.</summary>
        private void MenuItemOpenFolder_Click(object sender, System.EventArgs e)
        {
            // The browser starts at the circuit folder setting; cancelling opens nothing.
            folderBrowserDialog.SelectedPath = SharedSettings._f1146_;
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                OpenDrawingAsImage(folderBrowserDialog.SelectedPath);
        }
        /// <summary>Didactics, sample circuits: the drawing browser over the program's circuit folder (its "circ" folder, which the tile view calls the sample circuits).</summary>
        private void MenuItemSampleCircuits_Click(object sender, System.EventArgs e)
        {
            OpenDrawingAsImage(SharedResources.CircDirectory);
        }
        /// <summary>The drawing browser over a folder tree; OK opens the picked drawings as File > Open does.</summary>
        private void OpenDrawingAsImage(string folder)
        {
            // The browser is built over a single root folder, with 128 passed as its fourth
            // argument.
            OpenDrawingAsImageDialog dlg = new OpenDrawingAsImageDialog(new GalriVia.CEditor(_f808_), new string[] { folder }, 128, false, false, Rectangle.Empty, 0);
            dlg.LoadFiles += delegate(object s, EventArgs a)
            {
                bool exists;
                foreach (string file_name in dlg.Files)
                    if (OpenCircuit(file_name, out exists, dlg.Files.Length < 2, true) != null && !exists)
                        _f1323_(file_name);
            };
            // The dialog is modal, so every file has been handled by LoadFiles before it is
            // disposed.
            dlg.ShowDialog(this);
            dlg.Dispose();
        }
		private void MenuItemCloseProductFiles_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show(SharedResources.TransProg("~MessageNotAvailableInDemoVersion"), _f10a6_, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}
        private void MenuItemClearSelected_Click(object sender, System.EventArgs e)
        {
            ComponentLibraryWindow._f722_(false);
            CheckCurrentMenuCommands();
        }
        private void MenuItemClearSelectedUndoable_Click(object sender, System.EventArgs e)
        {
            ComponentLibraryWindow._f72f_(false);
            CheckCurrentMenuCommands();
        }
        private void MenuItemClearAll_Click(object sender, System.EventArgs e)
        {
            MessageBox.Show(SharedResources.TransProg("~MessageNotAvailableInDemoVersion"), _f10a6_, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
		/// <summary>
		/// Applies the saved window location, size and maximized flag to the main window. Any saved
		/// coordinate of -65535 or lower keeps the window's current value for that part; for
		/// example, a saved X of -65535 leaves loc.X in place. The saved location is passed through
		/// GalriVia._c1ab_._f30bc_ before use. The side panel widths are also copied into
		/// LeftPanelWidth and RightPanelWidth.
		/// </summary>
		private void _f1310_()
		{
			Point loc = this.Location;
			int x = loc.X;
			int y = loc.Y;
			int width = this.Size.Width;
			int height = this.Size.Height;
			bool maximized = SharedSettings._f1157_;
			if (SharedSettings._f1155_.X > -65535)
				x = SharedSettings._f1155_.X;
			if (SharedSettings._f1155_.Y > -65535)
				y = SharedSettings._f1155_.Y;
			if (SharedSettings._f1156_.Width > -65535)
				width = SharedSettings._f1156_.Width;
			if (SharedSettings._f1156_.Height > -65535)
				height = SharedSettings._f1156_.Height;
			// Under Mono the tool strip panel fixes its rows once, when the window is first shown,
			// with as many bars per row as fit then; the start shows the window at its first-start
			// size and takes the saved one after, so the rows are those of a first start and a Quit.
			Action place = delegate {
			this.Location = GalriVia._c1ab_._f30bc_(new Point(x, y));
			this.Size = new Size(width, height);
			if (maximized)
				this.WindowState = FormWindowState.Maximized; };
			if (Created) place(); else Shown += delegate { place(); };
			// The side panels take their saved widths (MainForm.cs:685-688).
			_f7f0_.Width = LeftPanelWidth = SharedSettings._f1181_;
			RightDockPanel.Width = RightPanelWidth = SharedSettings._f1182_;
		}
		private void _f1311_()
		{
            // The typed or selected zoom text is saved before the list is rebuilt and written back
            // after, so rebuilding keeps what the box shows. The last entry is the translated
            // fit-to-window text, so it follows the current language.
            string s = ToolStripComboBoxZoom.Text;
            ToolStripComboBoxZoom.Items.Clear();
            ToolStripComboBoxZoom.Items.Add("1000 %");
			ToolStripComboBoxZoom.Items.Add("750 %");
			ToolStripComboBoxZoom.Items.Add("500 %");
			ToolStripComboBoxZoom.Items.Add("400 %");
			ToolStripComboBoxZoom.Items.Add("250 %");
			ToolStripComboBoxZoom.Items.Add("200 %");
			ToolStripComboBoxZoom.Items.Add("150 %");
			ToolStripComboBoxZoom.Items.Add("100 %");
			ToolStripComboBoxZoom.Items.Add("75 %");
			ToolStripComboBoxZoom.Items.Add("50 %");
			ToolStripComboBoxZoom.Items.Add("25 %");
			ToolStripComboBoxZoom.Items.Add("10 %");
            ToolStripComboBoxZoom.Items.Add(GalriVia.SharedResources.TransProg("~MenuItemViewFitToWindow"));
            ToolStripComboBoxZoom.Text = s;
        }
        /// <summary>
        /// Packs the language with its article list, so the completion handler knows which cache
        /// slot the list belongs to. An exception from ReadDkiDb reaches the completion handler as
        /// e.Error.
        /// </summary>
        private void DkiReader_DoWork(object sender, DoWorkEventArgs e)
        {
            string lang = (string)e.Argument;
            e.Result = null;
            e.Result = new object[] { lang, ReadDkiDb(lang) };
        }
        private void DkiReader_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A worker that threw or was cancelled has no result and so no language: the cache
            // keeps what it holds, and the waiting dialog is still closed below.
            object[] objs = (e.Cancelled || e.Error != null) ? new object[] { string.Empty, null } : (object[])e.Result;
            string lang = (string)objs[0];
            if (e.Cancelled)
            {
                if (CatalogArticleCache.ContainsKey(lang))
                    CatalogArticleCache.Remove(lang);
            }
            else if (e.Error != null)
            {
                if (CatalogArticleCache.ContainsKey(lang))
                    CatalogArticleCache.Remove(lang);
            }
            else
            {
                try
                {
                    if (e.Result != null)
                    {
                        // Any entry for the language is removed first, so a fresh read replaces an
                        // older one. A null list, as ReadDkiDb returns when the catalog feature is
                        // off, is cached as well.
                        if (CatalogArticleCache.ContainsKey(lang))
                            CatalogArticleCache.Remove(lang);
                        lock (CatalogArticleCache)
                            if (!CatalogArticleCache.ContainsKey(lang))
                                CatalogArticleCache.Add(lang, (List<GalriVia.FTFileIO.CatalogArticle>)objs[1]);
                    }
                }
                catch
                {
                    if (CatalogArticleCache.ContainsKey(lang))
                        CatalogArticleCache.Remove(lang);
                }
            }
            try
            {
                // The waiting dialog _f10d2_ is closed with OK whatever the outcome, so a caller
                // blocked on it always resumes.
                if (_f10d2_ != null)
                {
                    _f10d2_.DialogResult = DialogResult.OK;
                    _f10d2_.Close();
                }
            }
            catch { }

        }

        /// <summary>
        /// Reads the article list into the default cache folder.
        /// </summary>
        public List<GalriVia.FTFileIO.CatalogArticle> ReadDkiDb(string lang) { return ReadDkiDb(lang, null); }
        /// <summary>
        /// Returns the catalog article list for a language, or null when the catalog feature is not
        /// available. When the catalog application's registry key exists, a cached copy in the
        /// cache folder, or in dest_path if given, is preferred unless the shipped file should be
        /// read directly or the cache is stale. Every other path reads the shipped file from
        /// SharedResources._f1fc2_. For example, lang "de" uses "xdki_de.db", and a null lang uses
        /// "xdkiacc.db".
        /// </summary>
        public List<GalriVia.FTFileIO.CatalogArticle> ReadDkiDb(string lang, string dest_path)
        {
            if (!SharedResources._f24ff_(SharedResources._f24f9_.ProductCatalog))
                return null;
            List<GalriVia.FTFileIO.CatalogArticle> list = null;

            GalriVia.FTFileIO dc = new GalriVia.FTFileIO(null);
            dc._f2532_ = _f10a6_;
            dc._f13b6_ = _f10a8_;
            string fn, fn2, fn3, fn5;
            fn = (lang == null ? "xdkiacc.db" : "xdki_" + lang + ".db");
            RegistryKey app_key1 = GalriVia._c1af_.OpenSubKey(@"SOFTWARE\Zallevia\xDKI\App");
            if (app_key1 != null)
            {
                string dki_dir = (string)app_key1.GetValue("BinDirectory", "");
                app_key1.Close();
                string folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                string dir_path = System.IO.Path.Combine(folder, "Zallevia" + System.IO.Path.DirectorySeparatorChar + "FTCache");
                if (dest_path != null)
                    dir_path = dest_path;
                fn2 = System.IO.Path.Combine(SharedResources._f1fc2_, fn);
                fn3 = System.IO.Path.Combine(dir_path, fn);

                fn5 = System.IO.Path.Combine(dki_dir, @"data\tables\ado\DKI3RUN_2K.mdb");
                bool read_raw = false;
                try
                {
                    // The shipped file is read directly when it exists and _f127d_ sorts at or
                    // before the string _f3803_ returns for it. string.Compare here is
                    // culture-sensitive.
                    if (System.IO.File.Exists(fn2) &&
                        string.Compare(_f127d_, dc._f3803_(fn2)) <= 0)
                    {
                        list = null;
                        read_raw = true;
                    }
                }
                catch { }
                if (!read_raw)
                {
                    if (System.IO.File.Exists(fn3))
                    {
                        bool outdated = false;
                        // The cache is outdated when it was last written before the catalog
                        // application's database or before the shipped file. Either case sends the
                        // read back to the shipped file.
                        if (System.IO.File.Exists(fn5) &&
                            System.IO.File.GetLastWriteTime(fn3).CompareTo(System.IO.File.GetLastWriteTime(fn5)) < 0)
                            outdated = true;
                        else if (System.IO.File.Exists(fn2) &&
                            System.IO.File.GetLastWriteTime(fn3).CompareTo(System.IO.File.GetLastWriteTime(fn2)) < 0)
                            outdated = true;
                        if (outdated)
                            list = null;
                        else if (System.IO.File.Exists(fn5) &&
                            string.Compare(dc._f3803_(fn3), _f127d_) < 0)
                            list = null;
                        else
                        {
                            // Unlike the fallback read of the shipped file below, the cached read
                            // passes true as its third argument, and its failure is caught and
                            // falls back to the shipped file.
                            try { list = dc._f38fe_(fn3, true, true, null); }
                            catch { list = null; }
                        }
                    }
                }
            }
            // This is the fallback for every failed or skipped path: no registry key, an
            // up-to-date shipped file, or a missing, outdated or unreadable cache.
            if (list == null)
                list = dc._f38fe_(System.IO.Path.Combine(SharedResources._f1fc2_, fn), true, false, null);
            return list;
        }

        /// <summary>
        /// Positions the preview tooltip for a recent-file entry and sets its Tag to the entry's
        /// file name. X is -ToolTipMenuPreviewSize relative to the dropdown, so the square preview
        /// sits just left of it, and Y follows the mouse. The point is converted to menuStrip1
        /// client coordinates and kept in _f132a_, so the worker's completion can reshow the
        /// tooltip at the same spot.
        /// </summary>
        private void FileMenuItem_MouseEnter(object sender, EventArgs e)
        {
            string fn = (string)((ToolStripMenuItem)sender).Tag;
            _f640_.Tag = fn;
            Rectangle rec = ((ToolStripMenuItem)sender).Owner.DisplayRectangle;
            Point p = new Point(-ToolTipMenuPreviewSize, rec.Y);
            p = ((ToolStripMenuItem)sender).Owner.PointToScreen(p);
            p.Y = Control.MousePosition.Y;
            p = menuStrip1.PointToClient(p);
            _f640_.Show(_f10a6_, menuStrip1, _f132a_ = p);
        }
        #endregion //Primary application methods

		#region Major application methods
		/// <summary>
		/// Reads value names made of RegStringFile and 1 up to MaxLRUItems from the LRU key.
		/// Missing or empty slots are skipped, so gaps close up. It returns null when the key is
		/// absent or no slot holds a name.
		/// </summary>
		string[] GetLRUFiles()
		{
			RegistryKey key = GalriVia._c1af_.OpenSubKey(RegKeyLRU);
			if (key != null)
			{
				ArrayList files = new ArrayList();
				for (int i = 1; i <= MaxLRUItems; ++i)
				{
					string s = (string)key.GetValue(RegStringFile + Convert.ToString(i));
					if (s != null && s.Length > 0)
						files.Add(s);
				}
				key.Close();
				if (files.Count > 0) return (string[])files.ToArray(typeof(string));
			}
			return null;
		}
        /// <summary>
        /// Rebuilds the recent-files submenu from the registry list. Each entry opens its file on
        /// click and shows or hides the thumbnail preview on hover. An entry that fails to build is
        /// left out rather than aborting the menu, and the submenu is disabled when the list is
        /// empty.
        /// </summary>
        void UpdateLRUFilesMenu()
		{
            string[] files = GetLRUFiles();
			MenuItemRecentFiles.DropDownItems.Clear();
			if (files != null && files.Length > 0)
			{
                System.Collections.Generic.List<ToolStripItem> mi_l =
                new System.Collections.Generic.List<ToolStripItem>(files.Length);
				for (int it = 0; it < files.Length; ++it)
				{
					if (it >= MaxLRUItems)
						break;
					try
					{
						ToolStripMenuItem mi = new ToolStripMenuItem();
						mi.Text = System.IO.Path.GetFileName(files[it]);
						mi.ToolTipText = files[it];
						mi.Tag = files[it];
						mi.Click += new EventHandler(MenuItemFileLRU_Click);
						mi.MouseLeave += new EventHandler(MenuItem_MouseLeave);
						mi.MouseEnter += new EventHandler(FileMenuItem_MouseEnter);
                        mi_l.Add(mi);
                    }
					catch { }
				}
                MenuItemRecentFiles.DropDownItems.AddRange(mi_l.ToArray());
				MenuItemRecentFiles.Enabled = true;
			}
			else
				MenuItemRecentFiles.Enabled = false;
        }
		private bool OnLRUFileOpened(string filename)
		{
			return true;
		}
		private void MenuItemFileLRU_Click(object sender, System.EventArgs e)
		{
			try
			{
				string s = (string)((ToolStripMenuItem)sender).Tag;
				bool m;
				OpenCircuit(s, out m, true, true);
				OnLRUFileOpened(s);
			}
			catch
			{ }
		}
        /// <summary>
        /// Works like GetLRUFiles over the project LRU key and RegStringProject value names.
        /// </summary>
        string[] GetLRUProjects()
		{
            RegistryKey key = GalriVia._c1af_.OpenSubKey(RegKeyLRUPrj);
            if (key != null)
            {
                ArrayList files = new ArrayList();
                for (int i = 1; i <= MaxLRUItems; ++i)
                {
                    string s = (string)key.GetValue(RegStringProject + Convert.ToString(i));
                    if (s != null && s.Length > 0)
                        files.Add(s);
                }
                key.Close();
                if (files.Count > 0) return (string[])files.ToArray(typeof(string));
            }
            return null;
		}
        private bool OnLRUProjectOpened(string filename) => true;
        /// <summary>
        /// Rebuilds the recent-projects submenu _f1783_. Its entries open through OpenCircuit like
        /// recent files but have no hover preview. The array holds one slot per name, and
        /// GetLRUProjects returns at most MaxLRUItems names.
        /// </summary>
        void UpdateLRUProjectsMenu()
		{
			string[] files = GetLRUProjects();
			_f1783_.DropDownItems.Clear();
			if (files != null && files.Length > 0)
			{
				ToolStripItem[] tsi_arr = new ToolStripItem[files.Length];
				for (int it=0; it<files.Length; ++it)
				{
					if (it >= MaxLRUItems)
						break;
					ToolStripMenuItem mi = new ToolStripMenuItem();
					mi.Text = System.IO.Path.GetFileName(files[it]);
					mi.ToolTipText = files[it];
					mi.Tag = files[it];
					mi.Click += new EventHandler(MenuItemWindowLRUPrj_Click);
					tsi_arr[it] = mi;
				}
				_f1783_.DropDownItems.AddRange(tsi_arr);
				_f1783_.Enabled = true;
			}
			else
				_f1783_.Enabled = false;
		}
		private void MenuItemWindowLRUPrj_Click(object sender, System.EventArgs e)
		{
			// The preview is hidden first so it does not stay over the window that opens.
			_f640_.Hide(menuStrip1);
			string s = (string)((ToolStripMenuItem)sender).Tag;
			bool m;
			OpenCircuit(s, out m, true, true);
			OnLRUProjectOpened(s);
		}
        /// <summary>
        /// Renders the preview target held in _f132b_ to a 157x157 bitmap in e.Result. The target
        /// is either a file path or a cloned circuit. The worker is passed to the renderers so they
        /// can watch for cancellation. A render exception leaves e.Result null, which the
        /// completion handler then ignores.
        /// </summary>
        private void DoLoadThumbnailFromFile(object sender, DoWorkEventArgs e)
        {
            // The previous bitmap is disposed and cleared before rendering starts, so Draw shows
            // nothing stale in the meantime.
            try
            {
                if (_f1329_ != null)
                    _f1329_.Dispose();
            }
            catch { }
            _f1329_ = null;
            BackgroundWorker wrk = sender as BackgroundWorker;
            try
            {
                if (_f132b_ is string)
                {
                    string file = (string)_f132b_;
                    GalriVia.FTFileIO dc = new GalriVia.FTFileIO(_f808_);
                    e.Result = dc.RenderFileBitmap(file, null, 157, 157,
                        false, wrk);
                }
                else if (_f132b_ is GalriVia.FTCircuit)
                {
                    GalriVia.FTCircuit fc = (GalriVia.FTCircuit)_f132b_;
                    if (fc != null)
                        e.Result = fc.GetBitmap(null, 157, 157, 0, false,
                            0, wrk);
                }
            }
            catch { }
            // Cancellation is reported even when a render finished, so the completion handler can
            // tell that the target changed.
            if (wrk.CancellationPending)
                e.Cancel = true;
        }
        /// <summary>
        /// Handles the end of a preview render. After a cancel, it restarts the worker for whatever
        /// target Draw set meanwhile, or stops when _f132b_ was cleared by MenuPreview_Closed. On
        /// error, the bitmap and target are cleared. On success, the new bitmap replaces the old
        /// one and the tooltip is shown again at _f132a_, so Draw paints it.
        /// </summary>
        private void DoLoadThumbnailFromFile_Completed(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                if (_f132b_ == null)
                    return;
                _f123d_.RunWorkerAsync();
            }
            else if (e.Error != null)
            {
                _f1329_ = null;
                _f132b_ = null;
            }
            else
            {
                try
                {
                    if (e.Result != null)
                    {
                        if (_f1329_ != null)
                            _f1329_.Dispose();
                        _f1329_ = (System.Drawing.Bitmap)e.Result;
                        _f640_.Show(_f10a6_, menuStrip1, _f132a_);
                    }
                }
                catch { }
            }
        }
        /// <summary>
        /// Makes the preview a ToolTipMenuPreviewSize square, matching the offset used to place it
        /// left of the menu.
        /// </summary>
        private void ToolTipPreview_Popup(object sender, System.Windows.Forms.PopupEventArgs e)
        {
            try
            {
                e.ToolTipSize = new Size(ToolTipMenuPreviewSize, ToolTipMenuPreviewSize);
            }
            catch { }
        }
        /// <summary>
        /// Paints the preview or starts producing it. A bitmap is drawn only when one exists for
        /// the current Tag; the comparison is by reference, so the same menu entry's string Tag
        /// reuses the cached bitmap. Each window-entry hover builds a new circuit, so those are
        /// always rendered again. A busy worker is only cancelled here, and its completion handler
        /// starts the next render.
        /// </summary>
        private void ToolTipPreview_Draw(object sender, DrawToolTipEventArgs e)
        {
            e.DrawBackground();
            Graphics g = e.Graphics;
            try
            {
                if (_f1329_ == null || _f640_.Tag != _f132b_)
                {
                    _f132b_ = _f640_.Tag;
                    try
                    {
                        if (_f1329_ != null)
                            _f1329_.Dispose();
                    }
                    catch { }
                    _f1329_ = null;
                    if (_f123d_.IsBusy || _f123d_.CancellationPending)
                    {
                        _f123d_.CancelAsync();
                        g.Clear(Color.FromKnownColor(KnownColor.Control));
                        e.DrawBorder();
                        return;
                    }
                    g.Clear(Color.FromKnownColor(KnownColor.Control));
                    _f123d_.RunWorkerAsync();
                }
                else
                {
                    // White is made transparent so the rendered drawing shows over the
                    // control-coloured background, 1 pixel in from the border.
                    _f1329_.MakeTransparent(Color.White);
                    g.DrawImage(_f1329_, 1, 1);
                }
            }
            catch
            {
                g.Clear(Color.FromKnownColor(KnownColor.Control));
            }
            e.DrawBorder();
        }
        private void MenuItem_MouseLeave(object sender, EventArgs e)
        {
            try { _f640_.Hide(menuStrip1); }
            catch { }
        }
        /// <summary>
        /// Clears the target and bitmap when the preview closes, and cancels a running render. With
        /// _f132b_ null, a cancelled worker's completion does not start another render.
        /// </summary>
        private void MenuPreview_Closed(object sender, System.EventArgs e)
        {
            _f132b_ = null;
            try
            {
                if (_f1329_ != null)
                    _f1329_.Dispose();
            }
            catch { }
            _f1329_ = null;
            try
            {
                if (_f123d_.IsBusy || _f123d_.CancellationPending)
                    _f123d_.CancelAsync();
                _f640_.Hide(menuStrip1);
            }
            catch { }
        }

        /// <summary>
        /// Shows a preview of an open window's drawing. Its components and layers are cloned
        /// between Lock and Unlock, so the render works on a snapshot, not the live circuit. The
        /// tooltip is placed the same way as for recent files.
        /// </summary>
        private void WindowMenuItem_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                CircuitWindow cw = (CircuitWindow)((ToolStripMenuItem)sender).Tag;
                cw._f288_.Lock();
                GalriVia.FTCircuit fc = new GalriVia.FTCircuit(_f808_);
                fc.Components = cw._f288_.Clone(true, true, true);
                fc.Layers = (GalriVia.FTCircuit.DrawingLayer[])cw._f288_.Layers.Clone();
                _f640_.Tag = fc;
                cw._f288_.Unlock();
                Rectangle rec = ((ToolStripMenuItem)sender).Owner.DisplayRectangle;
                Point p = new Point(-ToolTipMenuPreviewSize, rec.Y);
                p = ((ToolStripMenuItem)sender).Owner.PointToScreen(p);
                p.Y = Control.MousePosition.Y;
                p = menuStrip1.PointToClient(p);
                _f640_.Show(_f10a6_, menuStrip1, _f132a_ = p);
            }
            catch { }
        }
        /// <summary>
        /// Rebuilds the open-sheet entries of the Window menu from Sheets, up to
        /// MaxOpenPassedFilesItems, and checks the active sheet. _f1720_ is shown only while sheets
        /// exist.
        /// </summary>
        public void _f1333_()
		{
			try
			{
				ArrayList dp = new ArrayList();
				// Only the window entries, tagged with CircuitWindow, are rebuilt; fixed items in the
				// Window menu stay.
				foreach (ToolStripItem mi in MenuItemWindow.DropDownItems)
					if (mi.Tag != null && mi.Tag is CircuitWindow)
						dp.Add(mi);
				// Matching items are collected first and removed in a second loop, because
				// removing items during a foreach over DropDownItems would break the enumeration.
				foreach (ToolStripItem mi in dp)
					MenuItemWindow.DropDownItems.Remove(mi);
				if (Sheets != null && Sheets.Count > 0)
				{
					_f1720_.Visible = true;
					System.Collections.Generic.List<ToolStripItem> mi_l = new System.Collections.Generic.List<ToolStripItem>(Sheets.Count);
					for (int it = 0; it < Sheets.Count; ++it)
					{
						if (it >= MaxOpenPassedFilesItems)
							break;
						ToolStripMenuItem mi = new ToolStripMenuItem();
						CircuitWindow cw = (CircuitWindow)Sheets[it];
						mi.Text = cw.Text;
						GalriVia.FTProject fp = FindOwningProject(cw._f288_);
						// For a sheet in a folder-based project, the tooltip shows the project's
						// file name rather than the sheet's.
						if (fp != null && fp.project_is_directory)
							mi.ToolTipText = fp.file_name;
						else
							mi.ToolTipText = cw._f288_.file_name;
						mi.Tag = cw;
						mi.Click += new EventHandler(this.WindowMenuItem_Click);
						mi.MouseLeave += new EventHandler(MenuItem_MouseLeave);
						mi.MouseEnter += new EventHandler(WindowMenuItem_MouseEnter);
						mi_l.Add(mi);
						if (cw == ActiveSheet)
							mi.Checked = true;
					}
					MenuItemWindow.DropDownItems.AddRange(mi_l.ToArray());
				}
				else
					_f1720_.Visible = false;
			}
			catch { }
		}

		/// <summary>
		/// Brings the entry's window to the front only if it is still in Sheets, so an entry left
		/// over from a closed window does nothing.
		/// </summary>
		void WindowMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				_f640_.Hide(menuStrip1);
				CircuitWindow cw = (CircuitWindow)((ToolStripMenuItem)sender).Tag;
				if (cw != null && Sheets.Contains(cw))
					cw.BringToFront();
			}
			catch { }
		}
		#endregion //Major application methods
	}
}
