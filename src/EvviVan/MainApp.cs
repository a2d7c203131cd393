/*
 * Builds and runs the main window: it loads settings, texts, toolbars, menus, folders and the
 * connection knowledge base, then opens recovered and command-line files. The public fields hold
 * state that other windows read, such as the open projects, the file and circuit tables and the
 * object type filter. The selection menu and the filter work together: each select item is mapped
 * to a filter value in SelectionMenuItemAssignment, and _f1615_ handles all of them. Update checks
 * go through one FTUpdater, created on first use; its completion events ask the user, and a
 * confirmed install sets _f10ee_ and closes the window. WndProc turns user-range messages decoded
 * by Handle3DEvent into zooming and scrolling of the active sheet.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using GalriVia;
using FTUpdateDLL;
using Microsoft.Win32;


namespace EvviVan
{
    public partial class ApplicationWindow : System.Windows.Forms.Form
    {
        #region Global Data

        public ArrayList liveCompList = new ArrayList();
        public Dictionary<string, FTComponent> selectedTerminals = new Dictionary<string, FTComponent>();

        /// <summary>
        /// Bit set of object kinds. It starts as All but is reset in the constructor when the
        /// select menu is built, and is changed only through the three methods below.
        /// </summary>
        public FTCircuit.ObjectTypeFilter TypeFilter = FTCircuit.ObjectTypeFilter.All;
        public List<FTProject> Projects = new List<FTProject>();
        private object stateLock = new object();
        private bool initPending = true;
        public Hashtable fileTable = new Hashtable();
        public Hashtable circuitTable = new Hashtable();
        public List<Form> childForms = new List<Form>();
        /// <summary>
        /// Compared with SharedResources.ProductBuild in the constructor; only on a match does
        /// init_FluidToolBars filter and hide the tool strips.
        /// </summary>
        private int LicensedProduct = 6528;
        /// <summary>
        /// One entry per item made by AppendSelectMenuItem. The active-layer item is not in it, so
        /// _f1615_ gets that sender with no filter entry.
        /// </summary>
        private Dictionary<ToolStripMenuItem, FTCircuit.ObjectTypeFilter> SelectionMenuItemAssignment = new Dictionary<ToolStripMenuItem, FTCircuit.ObjectTypeFilter>();
        private _c8c_ bw1 = new _c8c_(), bw2 = new _c8c_();
        /// <summary>
        /// The three tick fields hold DateTime.Now at construction, in 100-nanosecond units.
        /// </summary>
        private long startTicks = DateTime.Now.Ticks;
        private long lastActionTicks = DateTime.Now.Ticks;
        private long lastCheckTicks = DateTime.Now.Ticks;
        private string lastCommandId = "0";
        private Random rnd = new Random();
        private double zoomFactor = 1;
        public double printScale = 1;
        public bool showGrid = true;
        public int snapStep = 1;
        public double lastScale = -1;

        /// <summary>
        /// Event codes that Handle3DEvent writes into element 8 of its result array; WndProc only
        /// reacts to these two.
        /// </summary>
        private enum Con3dEvent
        {
            APP_EV_MOTION = 1,
            APP_EV_BUTTON_PRESSED = 3
        }

        /// <summary>
        /// True only when every bit of types is also set in TypeFilter. With TypeFilter =
        /// Terminals|Connectors, asking for Terminals gives true, while Terminals|CADLines gives
        /// false because the CADLines bit is missing.
        /// </summary>
        public bool _f10b5_(FTCircuit.ObjectTypeFilter types)
        {
            return ((this.TypeFilter & types) == types);
        }
        public void SetTypeFilter(FTCircuit.ObjectTypeFilter types)
        {
            this.TypeFilter = types;
        }
        /// <summary>
        /// OR-ing adds bits without touching the others, so adding a kind that is already set
        /// changes nothing.
        /// </summary>
        public void AddToTypeFilter(FTCircuit.ObjectTypeFilter types)
        {
            this.TypeFilter |= types;
        }
        /// <summary>
        /// AND with the complement clears only the given bits; removing a kind that is not set
        /// leaves the filter as it was.
        /// </summary>
        public void RemoveFromTypeFilter(FTCircuit.ObjectTypeFilter types)
        {
            this.TypeFilter &= ~types;
        }

        #endregion

        #region Construction
        /// <summary>
        /// Runs the whole start-up in a fixed order. Option objects come first, then
        /// InitializeComponent, then anything that touches controls. The splash stays up until the
        /// command-line files are open.
        /// </summary>
        public ApplicationWindow(string[] args)
        {
            // Kept in a field because the command-line loop at the end of the constructor walks
            // it.
            this._f11f1_ = args;
            // The about box serves as a splash window while the main window loads (MainForm.cs:108-124).
            SplashWindow splash = new SplashWindow("");
            splash.Show();
            splash.Refresh();
            // Mono maps the window only when its messages are processed; before that Refresh paints nothing.
            Application.DoEvents();
            // These option objects are built from the registry key names before the controls
            // exist. SharedSettings is used later, for example in the update URL and in the
            // download prompt test.
            SharedSettings = new ApplicationOptions(this, RegKeyOptions, RegKeyOptionsProf);
            LibraryTabs = new LibraryTabOptions(RegKeyCompLib);
            UserDataBaseOptions = new ManageDataBase.DataBaseOptions(RegKeyDataBase, SubKeyDb, RegStringFileName, SubKeyTrans, RegStringDataBase, RegStringTranslationTable);
            _f11ee_ = new WindowLayout(RegKeyWindowLayout);
            InitializeComponent();
            // The main window is the reference device for measurements made in SharedResources
            // (MainForm.cs:682-684).
            SharedResources.reference_device = this;

            // The program texts: lang\lang.txt next to the program, a tab-separated table with the
            // text ids in the first column and one column per language (named in the first line).
            try
            {
                string lang_file = Path.Combine(Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), "lang"), "lang.txt");
                // The table is loaded once per process: if language_list is already set, the file
                // is not read again.
                if (SharedResources.language_list == null && File.Exists(lang_file))
                {
                    string[] lines = File.ReadAllLines(lang_file, System.Text.Encoding.UTF8);
                    // The first line gives the column names. Column 0 is the id column, so
                    // languages start at index 1. With a header "id\tEN\tDE", tables EN and DE are
                    // created.
                    string[] langs = lines[0].Split('\t');
                    SharedResources.language_list = new Dictionary<string, SharedResources.LanguageTable>();
                    for (int c = 1; c < langs.Length; c++)
                        SharedResources.language_list[langs[c]] = new SharedResources.LanguageTable();
                    for (int i = 1; i < lines.Length; i++)
                    {
                        string[] cols = lines[i].Split('\t');
                        // A row "~Title\tHello\t" splits into three cells and sets EN["~Title"] =
                        // "Hello". The empty DE cell is skipped, so no entry is made for it. Cells
                        // past the last header column are ignored, and short rows just fill fewer
                        // languages.
                        for (int c = 1; c < cols.Length && c < langs.Length; c++)
                            if (cols[c].Length > 0)
                                SharedResources.language_list[langs[c]][cols[0]] = cols[c];
                    }
                }
            }
            catch { }


            // init_FluidToolBars runs only for the matching build. The next line then assigns
            // _f10f0_ the fixed list of nine strips in every case, so only the visibility set
            // there outlasts this step.
            if (SharedResources.ProductBuild == LicensedProduct) init_FluidToolBars();
            _f10f0_ = new ToolStrip[] { ToolStripFileEdit, ToolStripAlignTransform, ToolStripView, ToolStripHelp, ToolStripDraw, ToolStripPenBrush, ToolStripSnap, ToolStripLayer, ToolStripDimension };

            // The item is shown only when both feature checks return true.
            _f179c_.Visible = SharedResources._f24ff_(SharedResources._f24f9_._c137_) && SharedResources._f24ff_(SharedResources._f24f9_.RenumberProjectDesignations);

            // The select menu exists only when this feature is on. Otherwise _f10ae_, _f10af_ and
            // _f10b0_ are not assigned here.
            if (SharedResources._f24ff_(SharedResources._f24f9_.FluidDrawV6))
            {
                _f10ae_ = new ToolStripMenuItem("~MenuItemSelect");
                // The All item is kept in _f10b0_ so it can be used as the sender in the simulated
                // click below.
                _f10b0_ = AppendSelectMenuItem(_f10ae_, "~MenuItemSelectionAllObjects", FTCircuit.ObjectTypeFilter.All);
                _f10ae_.DropDownItems.Add(new ToolStripSeparator());
                AppendSelectMenuItem(_f10ae_, "~MenuItemSelectionMainComponents", FTCircuit.ObjectTypeFilter.MainComponents);
                AppendSelectMenuItem(_f10ae_, "~MenuItemSelectionSubComponents", FTCircuit.ObjectTypeFilter.SubComponents);
                AppendSelectMenuItem(_f10ae_, "~MenuItemSelectionConnectionLines", FTCircuit.ObjectTypeFilter.ConnectionLines);
                AppendSelectMenuItem(_f10ae_, "~MenuItemSelectionConnectors", FTCircuit.ObjectTypeFilter.Connectors);
                AppendSelectMenuItem(_f10ae_, "~MenuItemSelectionComponentDesignations", FTCircuit.ObjectTypeFilter.ComponentDesignations);
                AppendSelectMenuItem(_f10ae_, "~MenuItemSelectionConnectorDesignations", FTCircuit.ObjectTypeFilter.ConnectorDesignations);
                AppendSelectMenuItem(_f10ae_, "~MenuItemSelectionTextObjects", FTCircuit.ObjectTypeFilter.TextBoxes);
                AppendSelectMenuItem(_f10ae_, "~MenuItemSelectionAttributeLinks", FTCircuit.ObjectTypeFilter.AttributeLinks);
                AppendSelectMenuItem(_f10ae_, "~MenuItemSelectionTerminals", FTCircuit.ObjectTypeFilter.Terminals);
                AppendSelectMenuItem(_f10ae_, "~MenuItemSelectionLines", FTCircuit.ObjectTypeFilter.CADLines);
                AppendSelectMenuItem(_f10ae_, "~MenuItemSelectionRectangles", FTCircuit.ObjectTypeFilter.CADRectangles);
                AppendSelectMenuItem(_f10ae_, "~MenuItemSelectionEllispes", FTCircuit.ObjectTypeFilter.CADEllipses);
                AppendSelectMenuItem(_f10ae_, "~MenuItemSelectionPolylines", FTCircuit.ObjectTypeFilter.CADPolylines);
                // The filter is cleared first and then _f1615_ runs as if the All item had been
                // clicked, so the filter's start value is what that handler derives for All.
                SetTypeFilter(FTCircuit.ObjectTypeFilter.None);
                _f1615_(_f10b0_, new EventArgs());

                _f10ae_.DropDownItems.Add(new ToolStripSeparator());
                // Shares the _f1615_ handler with the type items but has no entry in
                // SelectionMenuItemAssignment.
                _f10af_ = new ToolStripMenuItem("~MenuItemSelectionActiveDrawingLayerOnly", null,
                    new EventHandler(_f1615_));
                _f10ae_.DropDownItems.Add(_f10af_);
                // Index 2 puts the select menu third among the top-level menus.
                menuStrip1.Items.Insert(2, _f10ae_);
            }

            if (SharedResources._f24ff_(SharedResources._f24f9_.FluidDrawV6))
            {
                // Starts checked; _f1613_ handles its clicks.
                _f10b1_ = new ToolStripMenuItem("Classic Menu Style", null, new EventHandler(_f1613_));
                _f10b1_.Checked = true;
                MenuItemView.DropDownItems.Add(_f10b1_);
            }

            // The en-US mapping is also made the current help mapping.
            SharedResources.help_mapping_enus = _c6e_._fb42_();
            SharedResources.help_mapping = SharedResources.help_mapping_enus;

            this.DragDrop += new System.Windows.Forms.DragEventHandler(MDIArea_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(MDIArea_DragEnter);

            // The current directory counts as the program folder only if ad_kb.dll is found
            // relative to it; otherwise the executable's folder is used.
            SharedResources.ProgramDirectory = Directory.GetCurrentDirectory();
            if (!File.Exists("ad_kb.dll"))
                SharedResources.ProgramDirectory = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
            // A trailing \bin is cut off, case-insensitively: "C:\App\bin" becomes "C:\App".
            if (SharedResources.ProgramDirectory.EndsWith(@"\bin", StringComparison.InvariantCultureIgnoreCase)) 
                SharedResources.ProgramDirectory = SharedResources.ProgramDirectory.Remove(SharedResources.ProgramDirectory.LastIndexOf(@"\bin", StringComparison.InvariantCultureIgnoreCase));
            // A bare drive such as "C:" (which is what "C:\bin" becomes) gets a separator and
            // becomes "C:\", so later Path.Combine calls yield rooted paths.
            if (SharedResources.ProgramDirectory.Length == 2 && SharedResources.ProgramDirectory[1] == Path.VolumeSeparatorChar)
                SharedResources.ProgramDirectory += Path.DirectorySeparatorChar;


            // This default stays whenever the registry lookup below fails or finds no usable
            // folder.
            SharedResources.LocalFilesDirectory = SharedResources.ProgramDirectory;

            try
            {
                // The folder comes from the Personal value under Shell Folders, read through
                // _c1af_. Any exception in this block keeps the program folder.
                RegistryKey shf_account = _c1af_.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders");

                if (shf_account != null)
                {
                    string personaldirpath = (string)shf_account.GetValue("Personal", null);

                    if (personaldirpath != null && Directory.Exists(personaldirpath))
                    {
                        // A subfolder named by _f10a5_ under the Personal folder. If it cannot be
                        // created, the Personal folder itself is used.
                        SharedResources.LocalFilesDirectory = personaldirpath + Path.DirectorySeparatorChar + _f10a5_;

                        if (!Directory.Exists(SharedResources.LocalFilesDirectory))
                        {
                            try
                            {
                                Directory.CreateDirectory(SharedResources.LocalFilesDirectory);
                            }
                            catch
                            {
                                SharedResources.LocalFilesDirectory = personaldirpath;
                            }
                        }
                    }
                }
            }
            catch { }


            // The permitted-links knowledge base (PermittedLinks.xml in the program folder).
            _f10ad_ = new TelriBex.ConnectionKnowledgeBase();
            // Without the file the knowledge base stays as constructed and intitialize is never
            // called.
            string kb_file = Path.Combine(SharedResources.ProgramDirectory, "PermittedLinks.xml");
            if (File.Exists(kb_file))
                _f10ad_.intitialize(kb_file);

            // Start-up: the same steps the option reset takes, then the crash recovery.
            InitializeMenusAndToolStrips();
            _f11fb_();
            MenuItemViewFunctionDiagram.Visible = SharedResources._f24ff_(SharedResources._f24f9_.NewFunctionalDiagramEditor);
            _f1310_();
            // Shown with this window as owner; it goes from 0 to 100 around the loading steps and
            // is closed before the side panels are hidden.
            LoadProgressForm = new GalriVia._c1ca_(SharedResources.TransProg("~TitleWaitWhileLoading"));
            LoadProgressForm.Show(this);
            LoadProgressForm.SetValue(0);
            _f1306_();
            // The custom product databases read above get their submenu, as after Manage product data base.
            _f1302_();
            // The project window, and the object browser where its feature is licensed.
            prj_wnd = new ProjectWindow(this);
            // obj_wnd is created only when licensed; otherwise only its menu entry is hidden.
            if (SharedResources._f24ff_(SharedResources._f24f9_.ObjectBrowser))
                obj_wnd = new ObjectBrowserWindow(this);
            else
                MenuItemViewObjectBrowser.Visible = false;
            _f1416_();
            LoadProgressForm.SetValue(100);
            LoadProgressForm.Close();
            HideUnusedSidePanels();
            CheckCurrentMenuCommands();
            // Recovery runs before the recent-files and recent-projects menus are rebuilt.
            RecoverFiles();
            UpdateLRUFilesMenu();
            UpdateLRUProjectsMenu();
            // The projects and sheets open at the last quit come back once the window loads.
            Load += FluidDrawMain_Load;

            // Files named on the command line are opened like the ones a second instance passes on.
            bool already_open;
            // Arguments starting with TECH=, --admin or --register are skipped. The third
            // OpenCircuit argument is true only when there are zero or one arguments. _f1323_ is
            // called only for a file that opened (non-null result) and was not already open.
            foreach (string arg in _f11f1_)
                if (!arg.StartsWith("TECH=") && !arg.StartsWith("--admin") && !arg.StartsWith("--register"))
                    if (OpenCircuit(arg, out already_open, _f11f1_.Length < 2, false) != null && !already_open)
                        _f1323_(arg);
            // Closed last, so the splash also covers the opening of command-line files.
            splash.Close();
        }

        /// <summary>
        /// Creates a select item wired to _f1615_, records its filter and appends it. The item is
        /// returned so the caller can keep a reference, as done for the All item.
        /// </summary>
        private ToolStripMenuItem AppendSelectMenuItem(ToolStripMenuItem _SelectMenu, string text, FTCircuit.ObjectTypeFilter sel_type)
        {
            var tsi = new ToolStripMenuItem(text, null, new EventHandler(_f1615_));
            SelectionMenuItemAssignment.Add(tsi, sel_type);
            _SelectMenu.DropDownItems.Add(tsi);
            return tsi;
        }

        /// <summary>
        /// Collects the strips whose menu group is enabled. Snap, dimension and simulate strips
        /// also need their feature check. Every control in the strips' container is then shown only
        /// if it is in that list. Any exception leaves the visibility set so far.
        /// </summary>
        void init_FluidToolBars()
        {
            try
            {
                List<ToolStrip> toolBars = new List<ToolStrip>();
                if (SharedResources.IsMenuEnabled(SharedResources.MenuGroups.FileEdit)) toolBars.Add(ToolStripFileEdit);
                if (SharedResources.IsMenuEnabled(SharedResources.MenuGroups.AlignTransform)) toolBars.Add(ToolStripAlignTransform);
                if (SharedResources.IsMenuEnabled(SharedResources.MenuGroups.View)) toolBars.Add(ToolStripView);
                if (SharedResources.IsMenuEnabled(SharedResources.MenuGroups.Help)) toolBars.Add(ToolStripHelp);
                if (SharedResources.IsMenuEnabled(SharedResources.MenuGroups.Draw)) toolBars.Add(ToolStripDraw);
                if (SharedResources.IsMenuEnabled(SharedResources.MenuGroups.PenBrush)) toolBars.Add(ToolStripPenBrush);
                if (SharedResources._f24ff_(SharedResources._f24f9_.Snap) && SharedResources.IsMenuEnabled(SharedResources.MenuGroups.Snap)) toolBars.Add(ToolStripSnap);
                if (SharedResources.IsMenuEnabled(SharedResources.MenuGroups.Layer)) toolBars.Add(ToolStripLayer);
                if (SharedResources._f24ff_(SharedResources._f24f9_.Dimensioning) && SharedResources.IsMenuEnabled(SharedResources.MenuGroups.Dimension)) toolBars.Add(ToolStripDimension);
                if (SharedResources._f24ff_(SharedResources._f24f9_.Simulation) && SharedResources.IsMenuEnabled(SharedResources.MenuGroups.Simulate)) toolBars.Add(ToolStripSimulate);
                _f10f0_ = toolBars.ToArray();

                foreach (ToolStrip cntr in ToolStripView.Parent.Controls)
                    cntr.Visible = toolBars.Contains(cntr);
            }
            catch { }
        }
        #endregion

        #region Console and Logging
        /// <summary>
        /// When called off the UI thread, the call is re-posted through Invoke, which blocks until
        /// the UI thread runs this method again and takes the direct branch.
        /// </summary>
        private void SetProgressBarValue(int val)
        {
            if (this._f10c9_.InvokeRequired)
            {
                SetProgressBarValueDelegate d = new SetProgressBarValueDelegate(SetProgressBarValue);
                this.Invoke(d, new object[] { val });
            }
            else
                this._f10c9_.SetValue(val);
        }
        #endregion

        #region Automatic Update Stuff
        /// <summary>
        /// Runs the update check synchronously on the worker thread, with auto download and async
        /// both off. The caller's List&lt;bool&gt; gets two entries in order: the result, then the
        /// failed flag. If the argument is not a List&lt;bool&gt;, the exception is swallowed and
        /// nothing is added.
        /// </summary>
        private void StartQuickUpdateCheckBW(object sender, DoWorkEventArgs e)
        {
            try
            {
                List<bool> args = e.Argument as System.Collections.Generic.List<bool>;
                bool failed;
                bool result = _f10ce_(false, false, out failed);

                args.Add(result);
                args.Add(failed);
            }
            catch { }
        }

        /// <summary>
        /// Closes the waiting dialog _f10d4_ with Cancel when the worker was cancelled and OK
        /// otherwise, so the code that showed it can tell the two apart.
        /// </summary>
        private void StartQuickUpdateCheckBWCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (this._f10d4_ != null)
                {
                    if (e.Cancelled) this._f10d4_.DialogResult = DialogResult.Cancel;
                    else this._f10d4_.DialogResult = DialogResult.OK;
                    this._f10d4_.Close();
                }
            }
            catch { }
        }

        /// <summary>
        /// failed starts true. The URL template gets %LANG% from _f110a_ and %CT% from the product
        /// build number. The updater and its three event hooks are created once and reused. The
        /// async path returns false at once with failed still true; its result arrives in
        /// FTUpdateCheckUpdateCompleted. The sync path returns CheckUpdateSync's answer. Any
        /// exception returns false.
        /// </summary>
        private bool _f10ce_(bool auto_download, bool async, out bool failed)
        {
            failed = true;
            try
            {
                string check_url = ASUpdateURLTemplate;
                check_url = check_url.Replace("%LANG%", this.SharedSettings._f110a_).Replace("%CT%", SharedResources.ProductBuild.ToString());
              
                if (_f10c8_ == null)
                {
                    _f10c8_ = new FTUpdater(this, System.Windows.Forms.Application.ExecutablePath);
                    _f10c8_.FTUpdateCheckUpdateCompleted += new EventHandler<RunWorkerCompletedEventArgs>(FTUpdateCheckUpdateCompleted);
                    _f10c8_.FTUpdateDownloadCompleted += new EventHandler<FTUpdater.FTUpdateDownloadCompletedEventArgs>(ftUpdate_FTUpdateDownloadCompleted);
                    _f10c8_.FTUpdateProgressChanged += new EventHandler<System.Net.DownloadProgressChangedEventArgs>(ftUpdate_FTUpdateProgressChanged);
                }

                if (async)
                 _f10c8_.CheckUpdateAsync(check_url, ASUpdateReturnTemplate, auto_download);
                else
                    return _f10c8_.CheckUpdateSync(check_url, ASUpdateReturnTemplate, out failed);

            }
            catch { }

            return false;
        }

        /// <summary>
        /// Same signature as the real check. It only shows the not-available message and returns
        /// false with failed cleared.
        /// </summary>
        public bool CheckForUpdateDemo(bool auto_download, bool async, out bool failed)
        {
            failed = false;
            MessageBox.Show(SharedResources.TransProg("~MessageNotAvailableInDemoVersion"), _f10a6_, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }

        /// <summary>
        /// Acts only on a cUpdate result, under the updater's lock. A downloaded update leads to an
        /// install prompt. Otherwise, when no download is running and _f115b_ is below 2, it offers
        /// a download, whose end is handled by ftUpdate_FTUpdateDownloadCompleted.
        /// </summary>
        public void FTUpdateCheckUpdateCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (_f10c8_ != null && e.Result is cUpdate)
                lock (_f10c8_.Locker) // caution: async
                {
                    try
                    {
                        cUpdate fu = (cUpdate)e.Result;
                        if (fu.Error == null)
                            if (fu.Downloaded) // automatically or manually downloaded?
                            {
                                DialogResult dr = MessageBox.Show(SharedResources.TransProg("~MessageNewUpdateAvailable") + "\n" + SharedResources.TransProg("~QuestionInstallNewUpdateNow"),
                                _f10a6_ + " " + _f10c8_.GetLocalVersionString(), MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                                if (dr == DialogResult.Yes)
                                {
                                    // The window closes with _f10ee_ set only when the user agrees
                                    // and the downloaded file exists; answering No clears _f10ee_.
                                    if (File.Exists(fu.LocalFullPath))
                                    {
                                        this._f10ee_ = true;
                                        Close();
                                    }
                                }
                                else this._f10ee_ = false; 
                            }
                            else if (!_f10c8_.DownloadIsBusy && this.SharedSettings._f115b_ < 2)
                            {
                                DialogResult dr = MessageBox.Show(SharedResources.TransProg("~MessageNewUpdateAvailable") + "\n" + SharedResources.TransProg("~QuestionDownloadNewUpdateNow"),
                                _f10a6_ + " " + _f10c8_.GetLocalVersionString(), MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                                if (dr == DialogResult.Yes) _f10c8_.DownloadUpdate();
                            }
                    }
                    catch { }
                }
        }

        /// <summary>
        /// Hides the progress bar and label first. Then, under the update's lock, it asks to
        /// install and closes with _f10ee_ set only on Yes with the file present.
        /// </summary>
        private void ftUpdate_FTUpdateDownloadCompleted(object sender, FTUpdater.FTUpdateDownloadCompletedEventArgs e)
        {
            try
            {
                this.downloadProgressBar.Visible = this.downloadStatusLabel.Visible = false;
                if (_f10c8_ != null)
                    lock (e.ftUpdate.Locker) // caution: async
                    {
                        try
                        {
                            DialogResult dr = MessageBox.Show(SharedResources.TransProg("~MessageNewUpdateAvailable") + "\n" + SharedResources.TransProg("~QuestionInstallNewUpdateNow"),
                            _f10a6_ + " " + _f10c8_.GetLocalVersionString(), MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                            if (dr == DialogResult.Yes && File.Exists(e.ftUpdate.Update.LocalFullPath))
                            {
                                this._f10ee_ = true;
                                Close();
                            }
                        }
                        catch { }
                    }
            }
            catch { }
        }

        /// <summary>
        /// The label is updated on every event. For example, 42 gives "…: &lt;product&gt; (42%)".
        /// The bar and label are made visible only once a percentage above zero arrives.
        /// </summary>
        private void ftUpdate_FTUpdateProgressChanged(object sender, System.Net.DownloadProgressChangedEventArgs e)
        {
            if (_f10c8_ != null)
            {
                try
                {
                    this.downloadStatusLabel.Text = SharedResources.TransProg("~MessageDownloadingUpdate") + ": " + _f10c8_.Update.ProductString + " (" + e.ProgressPercentage.ToString() + "%)";
                    if (e.ProgressPercentage > 0)
                    {
                        if (!this.downloadProgressBar.Visible)
                            this.downloadProgressBar.Visible = this.downloadStatusLabel.Visible = true;
                        this.downloadProgressBar.Value = e.ProgressPercentage;
                    }
                }
                catch { }
            }
        }
        #endregion

        #region Proj File Access

        private List<string> AllLockFilesAccessed = new List<string>();
        private Dictionary<string, bool> AllLockFiles = new Dictionary<string, bool>();
        private Dictionary<string, string> AccessExceptions = new Dictionary<string, string>();
        #endregion

        #region Module Common Functions

        /// <summary>
        /// Messages not marked handled always reach base.WndProc, including those that throw inside
        /// the 3D branch.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            bool isHandled = false;

            // This exact message/WParam/LParam triple only sets _f10dd_. isHandled stays false, so
            // the message still goes to the base handler.
            if (m.Msg == 0x6 && m.WParam == (IntPtr)11067 && m.LParam == (IntPtr)2265)
            {
                _f10dd_ = true;
            }
            else if (_f10aa_ != 0 && m.Msg > 0x0400/*WM_USER*/)
            {
                try
                {
                    int[] array = new int[9];
                    int result = Handle3DEvent((uint)m.Msg, (uint)(int)m.WParam, (uint)(int)m.LParam, array);
                    // Needs a non-zero result and an open sheet. Once past this, the sheet is
                    // updated and the message is marked handled, whatever the event code is.
                    if (result != 0 && ActiveSheet != null)
                    {
                        if (array[8] == (int)Con3dEvent.APP_EV_MOTION)
                        {
                            // Axis values within ±20 are ignored. Axis 2 zooms by 1 + value/10000,
                            // so 500 gives ×1.05. If axis 0 or 1 also passes 20, the zoom centres
                            // on (a0/10, -a1/10) using integer division, so 255 gives 25.
                            if (System.Math.Abs(array[2]) > 20)
                                if (System.Math.Abs(array[0]) > 20 || System.Math.Abs(array[1]) > 20)
                                    ActiveSheet.Zoom(ActiveSheet._f28d_() * (1 + (double)array[2] / 10000), false, new PointD(array[0] / 10, -array[1] / 10));
                                else
                                    ActiveSheet.Zoom(ActiveSheet._f28d_() * (1 + (double)array[2] / 10000), false);
                            else
                                if (System.Math.Abs(array[0]) > 20 || System.Math.Abs(array[1]) > 20)
                                ActiveSheet.ScrollBy(new SizeD(-array[0] / 10, array[1] / 10));
                        }

                        if (array[8] == (int)Con3dEvent.APP_EV_BUTTON_PRESSED)
                        {
                            // Button 1 refreshes, button 2 resets the zoom to 1 at the origin, and
                            // button 31 fits the sheet to the window; other button numbers only
                            // cause the update below.
                            if (array[7] == 1)
                                RefreshRoutine(null, new EventArgs());
                            else if (array[7] == 2)
                                ActiveSheet.SetZoom(1, new PointD(0, 0));
                            else if (array[7] == 31)
                                ActiveSheet.FitToWindow(1);
                        }
                        ActiveSheet.Update();
                        isHandled = true;
                    }
                }
                catch { }
            }
            if (!isHandled)
                base.WndProc(ref m);
        }
        #endregion
    }
}
