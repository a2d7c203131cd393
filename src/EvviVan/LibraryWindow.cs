/*
 * Loads the symbol libraries into a form of project tabs and keeps their texts, cached bitmaps and
 * trees up to date. The constructor first loads a few single-component template symbols from the
 * program's sym folder into SharedResources. It then loads one or two library files into FTProject
 * trees and translates their circuit, component and node texts. A library load runs up to three
 * BackgroundWorkers at once while a modal progress form blocks the caller; each completion handler
 * stores its result in a field and closes the form with OK only once all three result fields are
 * set. Separately, a tick-style handler starts a reload of a flagged project folder, and a
 * completion handler swaps a reloaded tree into the tab with the same file name while keeping the
 * selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using GalriVia;
using FTIdent;

namespace EvviVan
{
	public partial class LibraryWindow : System.Windows.Forms.Form
	{
        private const int ZOOM_OPERATOR_MAX = 10000;

        private ToolTipWnd toolTipWnd;

        /// <summary>
        /// Read-only alias for _f6c8_, which is set once in the constructor.
        /// </summary>
        private ApplicationWindow ParentWnd { get { return _f6c8_; } }

        private int _f6c9_ = 1000;
        private List<FTCircuit> _f6cf_ = new List<FTCircuit>();

        /// <summary>
        /// Owning application window passed to the constructor; file readers are built from its
        /// _f808_, and SharedSettings values are read from and written to it.
        /// </summary>
        private ApplicationWindow _f6c8_;

        /// <summary>
        /// Library project built from sym.lib, whichever load order was used; its root node and its
        /// tab are titled with the ~TabStandardSymbols text.
        /// </summary>
        public FTProject _f6ca_;
        /// <summary>
        /// Second library project, built from zallevia.lib when that load produced a tree;
        /// _f6e3_(lang) retranslates both _f6ca_ and _f6cb_.
        /// </summary>
        public FTProject _f6cb_;

        private FTProject _f6cc_;
        private FTProject currentProject;

        private FTTreeNode _f6ce_;

        /// <summary>
        /// Shorthands for the component graphic states; Hilited maps to _f6c4_ and Flashing maps to
        /// _f6c5_.
        /// </summary>
        private FTComponent.ComponentGraphics.State Selected { get { return FTComponent.ComponentGraphics.State.Selected; } }
        private FTComponent.ComponentGraphics.State Hilited { get { return FTComponent.ComponentGraphics.State._f6c4_; } }
        private FTComponent.ComponentGraphics.State Normal { get { return FTComponent.ComponentGraphics.State.Normal; } }
        private FTComponent.ComponentGraphics.State Flashing { get { return FTComponent.ComponentGraphics.State._f6c5_; } }

        private bool _f28f_ = false;

        private EditMode _f296_;
        private List<FTCircuit> SelectedCircuits = new List<FTCircuit>();

        private Dictionary<FTProject, Point> _f2fb_ = new Dictionary<FTProject, Point>();

        private Cursor _f2c8_;
        private Cursor _f2c7_;
        private Cursor _f2cb_;


        /// <summary>
        /// _f6d4_ runs the main library parse (_f6f2_/_f6f4_) and is the only worker that drives
        /// the progress bar; _f6d5_ is wired to _f70f_/_f710_.
        /// </summary>
        private BackgroundWorker _f6d4_;
        private BackgroundWorker _f6d5_;
        /// <summary>
        /// Result slots filled by the completion handlers of _f6eb_'s workers: _f6d6_ holds the
        /// main parse, _f6d7_ the second split part and _f6d8_ the other library file. _f6eb_ nulls
        /// all three before starting and treats "all three non-null" as the signal that loading is
        /// done.
        /// </summary>
        private FTProject _f6d6_;
        private FTProject _f6d7_;
        private FTProject _f6d8_;
        /// <summary>
        /// Progress form shared by all load workers; it is null when no load is running, so every
        /// handler checks it before closing it.
        /// </summary>
        private _c1ca_ LoadProgressForm;
      
        
        private double zoom = 1.0;

        /// <summary>
        /// Sets the progress value. Workers call this from their own threads, so when
        /// InvokeRequired is true it re-invokes itself through this form's Invoke on the UI thread.
        /// Every exception, including the one thrown when LoadProgressForm is null, is swallowed,
        /// so a progress update can never abort a load.
        /// </summary>
        private void _f6da_(int val)
        {
            try
            {
                if (LoadProgressForm.InvokeRequired)
                {
                    SetProgressBarValueDelegate d = new SetProgressBarValueDelegate(_f6da_);
                    this.Invoke(d, new object[] { val });
                }
                else
                    LoadProgressForm.SetValue(val);
            }
            catch
            { }
        }

        private Rectangle _f6d0_ = new Rectangle(0, 0, 0, 0);
        private Point _f6d1_ = new Point(-1, -1);

        private double dpiScale = 1.0;
        /// <summary>
        /// Size value for cached circuit bitmaps; the default 64 is replaced by
        /// SharedSettings._f1178_ in the constructor and is changed through _f6e1_.
        /// </summary>
        private int _f6d3_ = 64;

        private System.Windows.Forms.Timer _f6dc_ = new System.Windows.Forms.Timer();
       
        /// <summary>
        /// DoWork handler whose argument is a file name; the result comes from _f711_, which is
        /// given the worker. An exception leaves Result unset, and a pending cancellation marks the
        /// run cancelled so the completion handler ignores it.
        /// </summary>
        private void _f6dd_(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            string sFilename = (string)e.Argument;
            try
            {
                if (sFilename != null)
                    e.Result = _f711_(sFilename, false, worker);
            }
            catch { }
            if (worker.CancellationPending) e.Cancel = true;
        }

        private void _f6de_(object sender, RunWorkerCompletedEventArgs e)
        {
            // A cancelled run drops its result and no tab is touched.
            if (e.Cancelled)
            {
                return;
            }
            try
            {
                FTProject update = (FTProject)e.Result;
                if (update != null && update.file_name != null)
                {
                    // Every tab whose project has the same file_name as the update gets the new
                    // tree; tabs without a project tag are skipped.
                    foreach (TabPage tp in Tabs.TabPages)
                    {
                        if (tp.Tag != null && tp.Tag is FTProject)
                        {
                            FTProject prj = (FTProject)tp.Tag;
                            if (prj.file_name == update.file_name)
                            {
                                // The _f7bd_ list is captured from the old tree and handed to
                                // _f7be_ together with the new tree once the swap is done.
                                List<string> tbls = _f7bd_(prj);
                                // Selection is remembered by lower-cased file name because the
                                // circuit objects are replaced; for example, a selected "Pump.SYM"
                                // reselects the new circuit named "pump.sym".
                                List<string> selected = new List<string>();
                                foreach (FTCircuit ci in prj.ProjectTree)
                                    if (ci.CircuitGraphics.state == FTComponent.ComponentGraphics.State.Selected)
                                        selected.Add(ci.file_name.ToLowerInvariant());

                                prj.ProjectTree = update.ProjectTree; 
                             
                                foreach (FTCircuit ci in prj.ProjectTree)
                                    if (selected.Contains(ci.file_name.ToLowerInvariant()))
                                        ci.CircuitGraphics.state = FTComponent.ComponentGraphics.State.Selected;
                                
                                prj.ProjectTree._f324a_ = false;
                                _f7be_(tbls, prj.ProjectTree);
                                _f302_(false);
                                _f7f0_.Invalidate();
                            }
                        }
                    }
                }
            }
            catch { }
            
        }

        /// <summary>
        /// Stores the new size, then disposes and nulls each cached circuit bitmap in every project
        /// tab so no bitmap of the old size is reused, and saves the size to
        /// SharedSettings._f1178_. The redraw at the end runs even if the loop throws.
        /// </summary>
        public void _f6e1_(int r_size)
        {
            try
            {
                _f6d3_ = r_size;
                foreach (TabPage tp in Tabs.TabPages)
                {
                    if (tp != null && tp.Tag is FTProject)
                    {
                        FTProject prj = (FTProject)tp.Tag;
                        if (prj != null && prj.ProjectTree != null)
                        {
                            foreach (FTCircuit ci in prj.ProjectTree)
                            {
                                if (ci.CircuitGraphics.bmp != null)
                                {
                                    ci.CircuitGraphics.bmp.Dispose();
                                    ci.CircuitGraphics.bmp = null;
                                }
                            }
                        }
                    }
                }
                _f6c8_.SharedSettings._f1178_ = _f6d3_;
            }
            catch { }
            _f302_(false);
            _f7f0_.Invalidate();


        }

        private FTCircuit _f738_;
        private FTTreeNode _f739_;
        private FTTreeNode _f740_;

        private IdentDatabase Ident;
        private IdentDatabase _f795_;

        /// <summary>
        /// Its signature fits a timer Tick handler. Each call starts at most one reload: the first
        /// project tab flagged with _f2093_ whose file_name is an existing directory. If _f6db_ is
        /// busy, it only requests cancellation and leaves the flag set, so a later call starts the
        /// reload once the worker is idle. Otherwise it clears the flag and passes the folder path
        /// to the worker.
        /// </summary>
        public void _f7a_(Object state, EventArgs myEventArgs)
        {
            try
            {
                foreach (TabPage tp in Tabs.TabPages)
                {
                    if (tp.Tag != null && tp.Tag is FTProject)
                    {
                        FTProject prj = (FTProject)tp.Tag;
                        if (prj._f2093_ && prj.file_name != null && Directory.Exists(prj.file_name))
                        {
                            if (_f6db_.IsBusy)
                                _f6db_.CancelAsync();
                            else
                            {
                                prj._f2093_ = false;
                                _f6db_.RunWorkerAsync(prj.file_name);
                            }
                            // Returns after the first flagged project, so any other flagged
                            // projects wait for later calls.
                            return;
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Worker that _f7a_ starts with a project folder path.
        /// </summary>
        private BackgroundWorker _f6db_;

        private FileSystemWatcher _f70d_;

		/// <summary>
		/// Builds the window: scales the tabs for DPI, creates the load workers, loads the template
		/// symbols into SharedResources, then loads the libraries and translates them into the
		/// language in SharedSettings._f110a_.
		/// </summary>
		public LibraryWindow(ApplicationWindow _f11fe_, Dictionary<string, _c1a0_> specs)
		{
            _ff_();
            SharedResources.TranslateControls(this);
            // Height is scaled only above a DPI scale of 1.05 and only when the tab strip is
            // shorter than 22 pixels times the scale; for example, at 1.5 a height of 20 is below
            // 33, so it becomes 30.
            if (SharedResources.dpi_scale > 1.05)
                if (Tabs.ItemSize.Height < SharedResources.dpi_scale * 22)
                    Tabs.ItemSize = new SizeD(Tabs.ItemSize.Width, Tabs.ItemSize.Height * SharedResources.dpi_scale).ToInt();
            // Keeps the panel three pixels taller than the tab strip.
            _f7e9_.Height = Tabs.ItemSize.Height + 3;
            // The workers must exist before _f6eb_ runs, because it starts _f6d4_.
            _f6d4_ = new BackgroundWorker();
            _f6d4_.DoWork += new DoWorkEventHandler(_f6f2_);
            _f6d4_.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_f6f4_);
            _f6d5_ = new BackgroundWorker();
            _f6d5_.DoWork += new DoWorkEventHandler(_f70f_);
            _f6d5_.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_f710_);
            _f6c8_ = _f11fe_;
          
            // For each template symbol, when its .xml file exists, _f38ac_ is called with the .xml
            // and .sym paths before the .sym file is read.
            if (File.Exists(Path.Combine(SharedResources.ProgramDirectory, @"sym\wv.xml")))
                GalriVia.FTFileIO._f38ac_(Path.Combine(SharedResources.ProgramDirectory, @"sym\wv.xml"), Path.Combine(SharedResources.ProgramDirectory, @"sym\wv.sym"));

            if (File.Exists(Path.Combine(SharedResources.ProgramDirectory, @"sym\wv.sym")))
            {
                GalriVia.FTFileIO reader = new FTFileIO(_f6c8_._f808_);
                FTCircuit ci = reader._f3830_(Path.Combine(SharedResources.ProgramDirectory, @"sym\wv.sym"), null);
                // The template is used only if the file yields exactly one component. That
                // component is renamed CONFDV, given a fresh _c134_ with the directional-valve
                // type text, stored in SharedResources._f2535_, and has _f2b0d_ called on each
                // connector. The wvh block repeats this for _f2536_.
                if (ci != null && ci.Components != null && ci.Components.Count == 1)
                {
                    FTComponent c = ci.Components[0];
                    c.DKI.sym_name = "CONFDV";
                    c._f2ac6_ = new FTComponent._c134_();
                    c._f2ac6_._fe85_ = "directional-valve";
                    SharedResources._f2535_ = c;
                    foreach (FTConnector conn in c)
                        conn._f2b0d_();

                }
            }
            if (File.Exists(Path.Combine(SharedResources.ProgramDirectory, @"sym\wvh.xml")))
                GalriVia.FTFileIO._f38ac_(Path.Combine(SharedResources.ProgramDirectory, @"sym\wvh.xml"), Path.Combine(SharedResources.ProgramDirectory, @"sym\wvh.sym"));

            if (File.Exists(Path.Combine(SharedResources.ProgramDirectory, @"sym\wvh.sym")))
            {
                GalriVia.FTFileIO reader = new FTFileIO(_f6c8_._f808_);
                FTCircuit ci = reader._f3830_(Path.Combine(SharedResources.ProgramDirectory, @"sym\wvh.sym"), null);
                if (ci != null && ci.Components != null && ci.Components.Count == 1)
                {
                    FTComponent c = ci.Components[0];
                    c.DKI.sym_name = "CONFDV";
                    c._f2ac6_ = new FTComponent._c134_();
                    c._f2ac6_._fe85_ = "directional-valve";
                    SharedResources._f2536_ = c;

                    foreach (FTConnector conn in c)
                        conn._f2b0d_();
                }
            }

            

            // Cylinder templates follow the same pattern with CONFCYL and no connector call: cyl
            // goes to _f2533_ and cylh goes to _f2534_.
            if (File.Exists(Path.Combine(SharedResources.ProgramDirectory, @"sym\cyl.xml")))
                GalriVia.FTFileIO._f38ac_(Path.Combine(SharedResources.ProgramDirectory, @"sym\cyl.xml"), Path.Combine(SharedResources.ProgramDirectory, @"sym\cyl.sym"));

            if (File.Exists(Path.Combine(SharedResources.ProgramDirectory, @"sym\cyl.sym")))
            {
                GalriVia.FTFileIO reader = new FTFileIO(_f6c8_._f808_);
                FTCircuit ci = reader._f3830_(Path.Combine(SharedResources.ProgramDirectory, @"sym\cyl.sym"), null);
                if (ci != null && ci.Components != null && ci.Components.Count == 1)
                {
                    FTComponent c = ci.Components[0];
                    c.DKI.sym_name = "CONFCYL";
                    c._f2ac6_ = new FTComponent._c134_();
                    c._f2ac6_._fe85_ = "cylinder";
                    SharedResources._f2533_ = c;
                }
            }

            if (File.Exists(Path.Combine(SharedResources.ProgramDirectory, @"sym\cylh.xml")))
                GalriVia.FTFileIO._f38ac_(Path.Combine(SharedResources.ProgramDirectory, @"sym\cylh.xml"), Path.Combine(SharedResources.ProgramDirectory, @"sym\cylh.sym"));

            if (File.Exists(Path.Combine(SharedResources.ProgramDirectory, @"sym\cylh.sym")))
            {
                GalriVia.FTFileIO reader = new FTFileIO(_f6c8_._f808_);
                FTCircuit ci = reader._f3830_(Path.Combine(SharedResources.ProgramDirectory, @"sym\cylh.sym"), null);
                if (ci != null && ci.Components != null && ci.Components.Count == 1)
                {
                    FTComponent c = ci.Components[0];
                    c.DKI.sym_name = "CONFCYL";
                    c._f2ac6_ = new FTComponent._c134_();
                    c._f2ac6_._fe85_ = "cylinder";
                    SharedResources._f2534_ = c;
                }
            }

            if (File.Exists(Path.Combine(SharedResources.ProgramDirectory, @"sym\sim.xml")))
                GalriVia.FTFileIO._f38ac_(Path.Combine(SharedResources.ProgramDirectory, @"sym\sim.xml"), Path.Combine(SharedResources.ProgramDirectory, @"sym\sim.sym"));

            // The sim symbol is stored unchanged in _f2537_.
            if (File.Exists(Path.Combine(SharedResources.ProgramDirectory, @"sym\sim.sym")))
            {
                GalriVia.FTFileIO reader = new FTFileIO(_f6c8_._f808_);
                FTCircuit ci = reader._f3830_(Path.Combine(SharedResources.ProgramDirectory, @"sym\sim.sym"), null);
                if (ci != null && ci.Components != null && ci.Components.Count == 1)
                {
                    FTComponent c = ci.Components[0];
                   SharedResources._f2537_ = c;
                }
            }

            
            // isPro is true when _c1ad_._f30c2_() returns more than 2.
            bool isPro = _c1ad_._f30c2_() > 2;

            string file1 = Path.Combine(SharedResources.ProgramDirectory, @"sym\sym.lib");
            string file2 = Path.Combine(SharedResources.ProgramDirectory, @"sym\zallevia.lib");
            string filename = file1;
            string filename3 = file2;
            bool swap_libraries = false;
            // Swap case: zallevia.lib is parsed by the main and split workers and sym.lib by the
            // third worker. Without the swap, sym.lib is primary. If isPro is true but
            // zallevia.lib is missing, a split is still requested with zallevia.lib as the third
            // file.
            if (isPro && File.Exists(file2))
            {
                filename = file2;
                filename3 = file1;
                swap_libraries = true;
            }
            FTProject prj1 = this._f6eb_(filename, filename3, isPro);
            if (prj1 != null)
            {
                // After a swap, prj1 is the merged zallevia.lib project and the sym.lib result
                // sits in _f6d8_. Exchanging them puts sym.lib into _f6ca_ here and zallevia.lib
                // into _f6d8_, and so into _f6cb_ below.
                if (swap_libraries)
                {
                    prj1 = _f6d8_;
                    _f6d8_ = _f6d6_;
                }
                // Clears the file name and sets _f201d_ before the updates and translation are
                // applied.
                prj1.file_name = null;
                prj1._f201d_ = true;
                _f6ca_ = prj1;
                _f6fd_(_f6ca_, specs);
                _f703_(_f6ca_, specs);
                _f6e3_(_f6c8_.SharedSettings._f110a_);
                _f751_(prj1.ProjectTree);
            }
            // Without the swap, zallevia.lib is loaded in a separate, non-split run whose result
            // becomes _f6d8_.
            if (!swap_libraries && File.Exists(file2))
                _f6d8_ = this._f6eb_(file2, null, false);
            if (_f6d8_ != null && _f6d8_.ProjectTree != null)
            {
                _f6d8_.file_name = null;
                _f6d8_._f201d_ = true;
                _f6cb_ = _f6d8_;
                _f6fd_(_f6cb_, specs);
                _f703_(_f6cb_, specs);
                _f6e3_(_f6c8_.SharedSettings._f110a_);
                _f751_(_f6d8_.ProjectTree);
            }
            _f6d3_ = _f6c8_.SharedSettings._f1178_;
            System.GC.Collect();
            
            // _f2538_ and _f2539_ each come from their own lookup of the same key. Only _f2539_
            // then has layer 0 scaled by 0.5 and its extent halved; for example, 40×20 becomes
            // 20×10.
            SharedResources._f2538_ = SharedResources._f24ee_(_f74f_("00991473"));
            SharedResources._f2539_ = SharedResources._f24ee_(_f74f_("00991473"));
            if (SharedResources._f2539_ != null)
            {
                SharedResources._f2539_.GraphProps.Layers[0]._f289b_(0.5, false);
                SharedResources._f2539_.GraphProps.extent = new SizeD(SharedResources._f2539_.GraphProps.extent.Width / 2, SharedResources._f2539_.GraphProps.extent.Height / 2);


            }
            SharedResources._f253a_ = SharedResources._f24ee_(_f74f_("00992064"));
        }
        
        

        
        /// <summary>
        /// Applies the fdupd updates from ProgramDirectory, then from _f2564_. Both calls share one
        /// try, so if the first throws, the second is skipped and nothing propagates.
        /// </summary>
        private static void _f6fd_(FTProject sym_tree, Dictionary<string, _c1a0_> specs)
        {
            try
            {
                _f6fd_(Path.Combine(SharedResources.ProgramDirectory, @"fdupd"), sym_tree, specs, null);
                _f6fd_(Path.Combine(SharedResources._f2564_, @"fdupd"), sym_tree, specs, null);
            }
            catch { }

        }

        /// <summary>
        /// Runs the fdupd pass in the reverse order, _f2564_ first, with no tree, collecting
        /// entries into the dictionary. If an exception occurs, the dictionary is returned partly
        /// filled or empty.
        /// </summary>
        public static Dictionary<string, Dictionary<string, string>> LoadSymStringUpdates()
        {
            Dictionary<string, Dictionary<string, string>> ret=new Dictionary<string, Dictionary<string,string>>();
            try
            {
                _f6fd_(Path.Combine(SharedResources._f2564_, @"fdupd"), null, null, ret);
                _f6fd_(Path.Combine(SharedResources.ProgramDirectory, @"fdupd"), null, null, ret);
            }
            catch { }
            return ret;
        }



		/// <summary>
		/// Does nothing when _f2577_ is set. On the first pass it saves the original texts in
		/// _f2109_ and _f324d_, so a later language switch translates from the originals rather
		/// than from an earlier translation.
		/// </summary>
		private void _f6e3_(FTTreeNode tree, string lang)
		{
            if (SharedResources._f2577_)
                return;

			try
			{
                if (tree != null && tree.Circuits != null)
                {
                    foreach (FTCircuit ci in tree.Circuits)
                    {
                        string prev = ci.description;
                        if (ci._f2109_ != null)
                            prev = ci._f2109_;
                        else
                            ci._f2109_ = prev;
                        ci.description = null;
                        // The key is "~" plus the file name without its extension, cut to 8
                        // characters; for example, "Cylinder_double.sym" gives "~Cylinder". If the
                        // result is null or still starts with "~", the trimmed original
                        // description is translated instead.
                        if (!String.IsNullOrEmpty(ci.file_name))
                        {
                            string fn = Path.GetFileNameWithoutExtension(ci.file_name);
                            if (fn.Length > 8)
                                fn = fn.Substring(0, 8);
                            ci.description = SharedResources.TranslateTo("~" + fn, lang);
                        }
                        
                        if (ci.description == null || ci.description.StartsWith("~"))
                            ci.description = SharedResources.TranslateTo(prev.Trim(), lang);
                        foreach (FTComponent c in ci.Components)
                        {
                            // Components without a description are left untouched; the others use
                            // the same 8-character rule on sym_name.
                            if (c.DKI.description != null)
                            {
                                string prevc = c.DKI.description;
                                if (c.DKI._f2109_ != null)
                                    prevc = c.DKI._f2109_;
                                else
                                    c.DKI._f2109_ = prevc;
                                c.DKI.description = null;
                                if (c.DKI.sym_name != null)
                                {
                                    string fn = c.DKI.sym_name;
                                    if (fn.Length > 8)
                                        fn = fn.Substring(0, 8);
                                    c.DKI.description = SharedResources.TranslateTo("~" + fn, lang);
                                }

                                if (c.DKI.sym_name == null || c.DKI.description.StartsWith("~"))
                                    c.DKI.description = SharedResources.TranslateTo(prevc.Trim(), lang);
                            }

                        }
                    }
                }
			}
			catch{}

			// Node text is handled in its own try, so a failure in the circuit loop does not stop
			// it; a failure here stops the recursion below this node.
			try
			{
                if (tree.path == null)
                    tree.path = tree.text;
                string prev2 = tree.text;
                if (tree._f324d_ != null)
                    prev2 = tree._f324d_;
                else
                    tree._f324d_ = prev2;

                // An unprefixed key is first tried as "~"+key and replaced only when that result
                // no longer starts with "~"; the final text is TranslateTo of the resulting key.
                string key = prev2.Trim();
                if (!key.StartsWith("~"))
                {
                    string _key = SharedResources.TranslateTo("~" + key, lang);
                    if (!_key.StartsWith("~"))
                        key = _key;
                }

                // The root of _f6ca_ always gets the standard-symbols title instead of its own
                // text.
                if (_f6ca_ != null && _f6ca_.ProjectTree != null && _f6ca_.ProjectTree == tree)
                    tree.text = SharedResources.TranslateTo("~TabStandardSymbols", lang);
                else
                    tree.text = SharedResources.TranslateTo(key, lang);
			
				if(tree.Children!=null)
				{
					foreach(FTTreeNode tn in tree.Children)
						_f6e3_(tn, lang);
				}
			}
			catch{}
		}
        public void _f6e3_(string lang)
        {
            if (_f6ca_ != null)
                this._f6e3_(lang, _f6ca_);
            if (_f6cb_ != null)
                this._f6e3_(lang, _f6cb_);
        }
        /// <summary>
        /// After translating the tree and calling _f751_, it retitles the tabs: the _f6ca_ tab gets
        /// the standard-symbols title, other project tabs marked modified get the
        /// _ObjectsToBePlaced title, and the rest keep their titles. Tab titles use TransProg
        /// rather than lang.
        /// </summary>
        public void _f6e3_(string lang, FTProject prj)
        {
            if (prj != null)
            {
                _f6e3_(prj.ProjectTree, lang);
                _f751_(prj.ProjectTree);
                foreach (TabPage tp in Tabs.TabPages)
                    if (tp.Tag is FTProject)
                        if (tp.Tag == _f6ca_)
                            tp.Text = SharedResources.TransProg("~TabStandardSymbols");
                        else if (((FTProject)tp.Tag).modified)
                            tp.Text = SharedResources.TransProg(FTConst._ObjectsToBePlaced);
            }
        }
        /// <summary>
        /// Loads a library while a modal progress form waits for the workers. The main worker
        /// always runs; with splitLoad, a second worker parses another part of the same bytes and a
        /// third parses filename3. Each completion handler closes the form with OK only when all
        /// three result fields are set. It returns the main result, merged with the second part
        /// when split, or null when the dialog ends without OK. The filename3 result is left in
        /// _f6d8_ for the caller.
        /// </summary>
        private FTProject _f6eb_(string filename, string filename3, bool splitLoad)
        {
            try
            {
                _f6d6_ = null;
                _f6d7_ = null;
                _f6d8_ = null;
                LoadProgressForm = new _c1ca_(SharedResources.TransProg("~TitleWaitWhileLoading"));                
                // The file bytes are read once here; if that yields null, splitting is turned off
                // and the main worker gets no pre-read bytes.
                byte[] ms = FTFileIO._f3721_(filename, null);
                if (ms == null)
                    splitLoad = false;
                _f6d4_.RunWorkerAsync(new object[] { filename, ms, splitLoad });
                if (splitLoad && ms != null)
                {
                    BackgroundWorker secondWorker = new BackgroundWorker();
                    secondWorker.DoWork += new DoWorkEventHandler(_f6f0_);
                    secondWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_f6f1_);
                    secondWorker.RunWorkerAsync(new object[] { filename, ms });

                    byte[] ms3 = FTFileIO._f3721_(filename3, null);
                    if (ms3 != null)
                    {
                        BackgroundWorker thirdWorker = new BackgroundWorker();
                        thirdWorker.DoWork += new DoWorkEventHandler(_f6ed_);
                        thirdWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_f6ef_);
                        thirdWorker.RunWorkerAsync(new object[] { filename3, ms3 });
                    }
                    else
                        _f6d8_ = new FTProject("");
                }
                else
                {
                    // Without a split, placeholders fill both other slots, so _f6f4_ closes the
                    // form with OK as soon as the main worker is done.
                    _f6d7_ = new FTProject("");
                    _f6d8_ = new FTProject("");
                }
            
                // ShowDialog is skipped if a handler has already set DialogResult. Any result
                // other than OK, such as the Cancel set by _f6f4_, makes the method return null.
                DialogResult tmp=(LoadProgressForm.DialogResult == DialogResult.None) ? LoadProgressForm.ShowDialog(this) : LoadProgressForm.DialogResult;
                LoadProgressForm = null;
                if (tmp != DialogResult.OK)
                {
                    return null;
                }
            }
            catch
            {
                _f6d6_ = null;
            }

            // The second part's children are appended to the main tree, or adopted when the main
            // tree has none, and then _f329a_ runs on the merged project.
            if (splitLoad && _f6d6_ != null)
            {
                try
                {
                    if (_f6d7_.ProjectTree != null && _f6d7_.ProjectTree.Children != null && _f6d7_.ProjectTree.Children.Count > 0)
                        if (_f6d6_.ProjectTree.Children != null)
                            _f6d6_.ProjectTree.Children.AddRange(_f6d7_.ProjectTree.Children);
                        else
                            _f6d6_.ProjectTree.Children = _f6d7_.ProjectTree.Children;
                }
                catch { }
                _f6d6_._f329a_();
            }
            
            return _f6d6_;
        }

        /// <summary>
        /// Third worker: parses the other library file without splitting and without reporting
        /// progress.
        /// </summary>
        private void _f6ed_(object sender, DoWorkEventArgs e)
        {
            string filename = (string)((object[])e.Argument)[0];
            byte[] ms3 = (byte[])((object[])e.Argument)[1];
            e.Result = _f6f5_(filename, ms3, false, false);
        }
        private void _f6ef_(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                return;
            }
            // A null result becomes an empty project so the completion check can still pass; the
            // form closes only if _f6d6_ and _f6d7_ are already set.
            _f6d8_ = (FTProject)e.Result ?? new FTProject("");

            if (LoadProgressForm != null && _f6d6_ != null && _f6d7_ != null)
            {
                LoadProgressForm.DialogResult = DialogResult.OK;
                LoadProgressForm.Close();
            }
        }

        private void _f6f0_(object sender, DoWorkEventArgs e)
        {
            string filename = (string)((object[])e.Argument)[0];
            byte[] ms = (byte[])((object[])e.Argument)[1];
            e.Result = _f6f5_(filename, ms, true, false);
        }
        /// <summary>
        /// Completion for the second split part; it mirrors _f6ef_ and waits for _f6d6_ and _f6d8_.
        /// </summary>
        private void _f6f1_(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                return;
            }
            _f6d7_ = (FTProject)e.Result ?? new FTProject("");
            if (LoadProgressForm != null && _f6d6_ != null && _f6d8_ != null)
            {
                LoadProgressForm.DialogResult = DialogResult.OK;
                LoadProgressForm.Close();
            }

        }

        /// <summary>
        /// Main worker: any exception yields a null result, which makes _f6f4_ cancel the dialog.
        /// </summary>
        private void _f6f2_(object sender, DoWorkEventArgs e)
        {
            try
            {
                string filename = (string)((object[])e.Argument)[0];
                byte[] ms2 = (byte[])((object[])e.Argument)[1];
                bool splitLoad = (bool)((object[])e.Argument)[2];

                e.Result = _f6f5_(filename, ms2, splitLoad, true);
            }
            catch
            {
                e.Result = null;
            }
        }

        private void _f6f4_(object sender, RunWorkerCompletedEventArgs e)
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
            // A null main result cancels the dialog even if the other workers succeeded. Otherwise
            // OK waits for _f6d7_ and _f6d8_; for example, if this handler runs first, the later
            // _f6f1_ or _f6ef_ performs the close.
            _f6d6_ = (FTProject)e.Result;
            if (_f6d6_ == null && LoadProgressForm != null)
            {
                LoadProgressForm.DialogResult = DialogResult.Cancel;
                LoadProgressForm.Close();
            }
            else if (LoadProgressForm != null && _f6d7_ != null && _f6d8_ != null)
            {
                LoadProgressForm.DialogResult = DialogResult.OK;
                LoadProgressForm.Close();
            }
        }

       

        /// <summary>
        /// Parses one library file, using the pre-read bytes when given, then post-processes the
        /// tree. It runs on worker threads and returns null on any exception.
        /// </summary>
        private FTProject _f6f5_(string filename, byte[] ms, bool splitLoad, bool advance_progress_box)
        {
            FTProject retPrj;
            try
            {
                FTFileIO reader = new FTFileIO(_f6c8_._f808_);
                reader._f370a_ = true;
                // A temporary non-modal progress form is created only when none exists; workers
                // started by _f6eb_ find the shared form, so they neither create nor close it.
                bool m = (LoadProgressForm == null);
                FTProject tmp = null;
                if (m)
                {
                    LoadProgressForm = new _c1ca_(SharedResources.TransProg("~TitleWaitWhileLoading"));
                    LoadProgressForm.Show(this);
                    m = true;
                }

                if (tmp == null)
                {
                    // The pre-read bytes are handed to the reader through _f3726_ before _f385c_
                    // parses the file.
                    if (ms != null)
                        reader._f3726_(ms);

                    // Only a caller with advance_progress_box set passes _f6da_ as the progress
                    // callback; the others pass null, so the bar follows the main parse alone.
                    if (advance_progress_box)
                        tmp = reader._f385c_(filename, null, null, new _c1ca_.SetProgressBarValueDelegate(_f6da_), splitLoad);
                    else
                        tmp = reader._f385c_(filename, null, null, null, splitLoad);
                }
                // For a loaded tree: applies the fdupd updates without specs, clears _f324a_,
                // calls _f212f_(1) on each circuit, blanks _f110d_ and _f110e_, then runs _f744_
                // and _f743_.
                if (tmp != null && tmp.ProjectTree != null)
                {
                    _f6fd_(tmp, null);
                    tmp.ProjectTree._f324a_ = false;
                    foreach (FTCircuit ci in tmp.ProjectTree)
                        ci._f212f_(1);
                    tmp.ProjectTree._f110d_ = "";
                    tmp.ProjectTree._f110e_ = "";
                    _f744_(tmp.ProjectTree);
                    _f743_(tmp.ProjectTree);
                }
                if (advance_progress_box)
                    _f6da_(100);
                if (m)
                {
                    LoadProgressForm.Close();
                    LoadProgressForm = null;
                }

                retPrj = tmp;
            }
            catch
            {
                return null;
            }
            return retPrj;
        }


        /// <summary>
        /// Reports whether _f7f0_ holds the mouse capture; SetCapture below sets that capture.
        /// </summary>
        public bool _f305_()
        {
            return _f7f0_.Capture;
        }


        public void SetCapture(bool capture)
        {
            _f7f0_.Capture = capture;
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel _f7e9_;
        private ClosableTabControl Tabs;
        private System.Windows.Forms.ToolTip _f640_;
        private System.Windows.Forms.ContextMenuStrip _f7eb_;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem _f7ec_;
        private ToolStripMenuItem _f7ed_;
        private ToolStripMenuItem MenuItemCopy;
        private ToolStripMenuItem MenuItemPaste;
        private ToolStripMenuItem _f7ee_;
        private ToolStripSeparator _f7ef_;
        /// <summary>
        /// Control whose mouse capture _f305_ and SetCapture manage, and which is invalidated after
        /// a tree swap or a bitmap size change.
        /// </summary>
        private LibraryWindow._c15_ _f7f0_;
        private ToolStripMenuItem MenuItemDelete;
        private ImageList imageList1;
        private ToolStripMenuItem _f7f1_;
        private ToolStripMenuItem _f7f2_;
        private ToolStripMenuItem _f7f3_;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem _f7f4_;
        private ToolStripMenuItem MenuItemAddExistingSymbolFiles;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem MenuItemView;
        private ToolStripMenuItem _f7f5_;
        private ToolStripMenuItem _f7f6_;
        private ToolStripMenuItem _f7f7_;
        private ContextMenuStrip _f7f8_;
        private ToolStripMenuItem _f7f9_;
        private ToolStripMenuItem _f7fa_;
        private ToolStripMenuItem MenuItemShowAllSymbols;
        private ToolStripMenuItem _f7fb_;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem _f7fc_;
        private ToolStripSeparator _f7fd_;
        private ToolStripMenuItem _f7fe_;
    }
}
