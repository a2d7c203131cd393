/*
 * Lets the user pick catalog articles from one of several databases: one article for a given
 * symbol when a symbol name is passed, or a cart of articles with amounts when it is null.
 * Form_Load fills the result grid synchronously. Later searches run BuildRows on searchWorker, and
 * StartSearch and searchWorker_RunWorkerCompleted cancel and restart so only the latest text is
 * searched. Other workers build a spell word list for fuzzy alternatives, load databases not yet
 * in memory one at a time, and load part image data for the photo preview. The updating and loaded
 * flags stop handlers from reacting to the dialog's own changes, and buttonOK_Click fills res_list
 * and saves options.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Management;
using GalriVia;
using System.ComponentModel;


namespace EvviVan
{
	public partial class FormInsertFromDKI : System.Windows.Forms.Form
	{
		public Button ButtonCancel;
		public Button ButtonOK;
		/// <summary>
		/// Sentinel score meaning no match. MatchDistance and both ContainsText overloads return
		/// it, and any score at or above it drops the article from the results.
		/// </summary>
		private const int NoMatch = 10000;
		/// <summary>
		/// Fixed en-US format so lengths and prices parse with '.' as the decimal mark. Callers
		/// first turn ',' into '.', so "12,5" and "12.5" both read as 12.5.
		/// </summary>
		private static NumberFormatInfo usNumberFormat = new System.Globalization.CultureInfo("en-US", false).NumberFormat;

		/// <summary>
		/// Article list of the selected database. It is the same object as dbLists[dbIndex].list
		/// and is swapped by comboBoxDatabase_SelectedIndexChanged.
		/// </summary>
		private List<GalriVia.FTFileIO.CatalogArticle> dbList;
		/// <summary>
		/// All databases offered in the combo box. An entry whose list is null is not loaded yet;
		/// customDbWorker fills it in the background, or it is loaded synchronously when selected.
		/// </summary>
		private GalriVia.FTFileIO.CatalogFile[] dbLists;
		private int dbIndex;
		/// <summary>
		/// Symbol the dialog is opened for, after MapAlternativeSymbol. Null selects cart mode
		/// (selection grid, Add button, several results); non-null selects symbol mode (one
		/// selected article).
		/// </summary>
		private string sym_name;
		/// <summary>
		/// Part number to preselect: Form_Load uses it as the first search text, and BuildRows
		/// reports the row with this part number as selected_row.
		/// </summary>
		private string part_nr;
        /// <summary>
        /// Pneumatic connection count derived from the symbol class in the constructor, 0 when the
        /// class is not a listed valve class. IsMatchingValve and IsMatchingCylinder compare it
        /// with the symbol specification.
        /// </summary>
        private int pneuConnections;
        private int totalConnections;
        /// <summary>
        /// Difference between the form size and each grid size, taken in Form_Load so Form_Resize
        /// can keep the same margins. A zero height means they have not been measured yet.
        /// </summary>
        private Size searchGridMargin;
        private Size cartGridMargin;
        /// <summary>
        /// Translation table from the circuit's project, used for column headers and cell values.
        /// It is null when no circuit was given or the lookup failed.
        /// </summary>
        private SharedResources.LanguageColumn translations;
		private DKIXLinkController webLinkMenu;
		private LibraryWindow symbolLibrary;


		private BackgroundWorker searchWorker;
		private BackgroundWorker spellListWorker;
		private BackgroundWorker customDbWorker;
		private BackgroundWorker imageDbWorker;
		/// <summary>
		/// Set when an amount cell in the selection grid fails to parse; each new amount edit
		/// clears it first.
		/// </summary>
		bool error = false;
		/// <summary>
		/// False until Form_Load has filled the grid. StartSearch and the database combo handler do
		/// nothing before that, so text and check box changes made while loading do not start
		/// searches.
		/// </summary>
		bool loaded = false;
		/// <summary>
		/// True while the code itself changes grids, columns or the attribute list. Handlers that
		/// would save column layout, rebuild cart_list, store search columns or start a search skip
		/// their work while it is set.
		/// </summary>
		bool updating = false;
		string lang;
		/// <summary>
		/// Spell list file path per database index. It is null when no list is built yet or
		/// creation failed, and a null entry turns fuzzy alternatives off for that database.
		/// </summary>
		string[] spellListFiles;
		byte[] imageDb = null;   // image DB
		/// <summary>
		/// Marks spell list files written to temporary paths, which Form_FormClosing deletes. A
		/// list reused from the shared folder is not marked, so it is kept.
		/// </summary>
		bool[] spellListIsTemp;
		ApplicationWindow.ApplicationOptions options;
		private ApplicationWindow mainForm;
        GalriVia._c1ca_ progressDialog = null;
        bool showPhoto = false;
		/// <summary>
		/// Accessory part numbers passed by the caller, used as a set. While the matching-only box
		/// is checked, BuildRows keeps only articles whose part number is in it. Form_Load sets it
		/// to null when that filter leaves no rows.
		/// </summary>
		private Dictionary<string, bool> acc_pns = new Dictionary<string, bool>();
		/// <summary>
		/// Result of the dialog: buttonOK_Click fills it, and the caller reads it after the dialog
		/// closes.
		/// </summary>
		public List<GalriVia.FTFileIO.CatalogArticle> res_list = new List<GalriVia.FTFileIO.CatalogArticle>();
		/// <summary>
		/// Cart contents in cart mode. Each article's count field holds its amount, and the
		/// selection grid is rebuilt from this list.
		/// </summary>
		public List<GalriVia.FTFileIO.CatalogArticle> cart_list = new List<GalriVia.FTFileIO.CatalogArticle>();
		/// <summary>
		/// Row cap passed to BuildRows for normal searches and for the cart grid.
		/// </summary>
		int maxItems = 100000;
		/// <summary>
		/// Spell helper that yields alternative words from a spell list file; Form_FormClosed
		/// disposes it.
		/// </summary>
		GalriVia.SmartSpell smart_spell = new GalriVia.SmartSpell();
		private PictureBox PreviewBox;
		private GroupBox groupBox1;
		private TextBox textBoxSearch;
		private CheckedListBox checkedListBoxAttributes;
        private Button buttonAdd;
        private CheckBox checkBoxFuzzy;
        private ProgressBar progressBar;
        private DataGridView gridParts;
        private DataGridView gridSelection;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private Label labelCount;
        private Button buttonRemove;
        public Button buttonHelp;
        private CheckBox checkBoxMatchingOnly;
        private Label label1;
        private ComboBox comboBoxDatabase;
        private ContextMenuStrip contextMenuWeb;
        private ToolStripMenuItem menuItemDocuments;
        private ToolStripMenuItem menuItemDataSheet;
        private ToolStripMenuItem menuItemAccessories;
        private ToolStripMenuItem menuItemCAD;
        private ToolStripMenuItem menuItemPhoto;
        private ToolStripMenuItem menuItemSymbol;
        private ToolStripMenuItem menuItemLineDrawing;
        private ToolStripMenuItem menuItemSpareParts;
        private CheckBox checkBoxShowPhoto;
        private ContextMenuStrip contextMenuPreview;
        private ToolStripMenuItem menuItemCopy;


		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Returns the symbol unchanged when an article in list has _f14aa_ equal to its upper-case
		/// form. Otherwise it looks the code up in a fixed table of code pairs and returns the
		/// partner code, or the symbol itself when no entry matches. The table is listed in both
		/// directions. Tests run top to bottom and the first equal one returns. A code present in
		/// the database is kept even when the table pairs it, so the table only applies to codes
		/// the database lacks.
		/// </summary>
		private string MapAlternativeSymbol(string symbol, List<GalriVia.FTFileIO.CatalogArticle> list) {
			// Null or empty symbols pass through, so cart mode (null symbol) is kept.
			if (string.IsNullOrEmpty(symbol)) return symbol;
			string code = symbol.ToUpper();
			foreach (GalriVia.FTFileIO.CatalogArticle a in list) {
				if (a._f14aa_==code) return symbol;
			}
			if ("00991583"==code) return "00991587";
			if ("00991007"==code) return "00992145";
			if ("00991405"==code) return "00991401";
			if ("00991684"==code) return "00991683";
			if ("00991546"==code) return "00991774";
			if ("00991948"==code) return "00992841";
			if ("00991571"==code) return "00991759";
			if ("00991557"==code) return "00991758";
			if ("00991596"==code) return "00991765";
			if ("00991572"==code) return "00991767";
			if ("00991586"==code) return "00991590";
			if ("00991553"==code) return "00991777";
			if ("00991585"==code) return "00991589";
			if ("00991755"==code) return "00991760";
			if ("00991682"==code) return "00991027";
			if ("00991265"==code) return "00991266";
			if ("00991564"==code) return "00991764";
			if ("00991540"==code) return "00991559";
			if ("00991522"==code) return "00991771";
			if ("00991765"==code) return "00991760";
			if ("00991760"==code) return "00991764";
			if ("00991598"==code) return "00991766";
			if ("00991523"==code) return "00991755";
			if ("00991552"==code) return "00991776";
			if ("00991526"==code) return "00991757";
			if ("00991595"==code) return "00991766";
			if ("00991555"==code) return "00991778";
			if ("00991757"==code) return "00991764";
			if ("00991545"==code) return "00991773";
			if ("00991383"==code) return "00992823";
			if ("00991509"==code) return "00991599";
			if ("00991565"==code) return "00991765";
			if ("00991584"==code) return "00991588";
			if ("00991763"==code) return "00991766";
			if ("00991597"==code) return "00991766";
			if ("00991009"==code) return "00991024";
			if ("00991825"==code) return "00992840";
			if ("00991696"==code) return "00992801";
			if ("00991538"==code) return "00991558";
			if ("00991649"==code) return "00991848";
			if ("00991570"==code) return "00991766";
			if ("00991790"==code) return "00994026";
			if ("00991759"==code) return "00991765";
			if ("00991061"==code) return "00991057";
			if ("00991521"==code) return "00991770";
			if ("00991505"==code) return "00991597";
			if ("00991826"==code) return "00992836";
			if ("00991224"==code) return "00992255";
			if ("00991527"==code) return "00991760";
			if ("00991503"==code) return "00991768";
			if ("00991562"==code) return "00991762";
			if ("00991550"==code) return "00991775";
			if ("00991824"==code) return "00992837";
			if ("00991650"==code) return "00991847";
			if ("00991563"==code) return "00991763";
			if ("00991756"==code) return "00991760";
			if ("00991549"==code) return "00991775";
			if ("00991758"==code) return "00991765";
			if ("00991548"==code) return "00991598";
			if ("00991525"==code) return "00991772";
			if ("00991554"==code) return "00991756";

			// Reverse direction of the pairs above, so a code from the right-hand side maps back
			// to a partner on the left.
			if ("00991587"==code) return "00991583";
			if ("00992145"==code) return "00991007";
			if ("00991401"==code) return "00991405";
			if ("00991683"==code) return "00991684";
			if ("00991774"==code) return "00991546";
			if ("00992841"==code) return "00991948";
			if ("00991759"==code) return "00991571";
			if ("00991758"==code) return "00991557";
			if ("00991765"==code) return "00991596";
			if ("00991767"==code) return "00991572";
			if ("00991590"==code) return "00991586";
			if ("00991777"==code) return "00991553";
			if ("00991589"==code) return "00991585";
			if ("00991760"==code) return "00991755";
			if ("00991027"==code) return "00991682";
			if ("00991266"==code) return "00991265";
			if ("00991764"==code) return "00991564";
			if ("00991559"==code) return "00991540";
			if ("00991771"==code) return "00991522";
			if ("00991760"==code) return "00991765";
			if ("00991764"==code) return "00991760";
			if ("00991766"==code) return "00991598";
			if ("00991755"==code) return "00991523";
			if ("00991776"==code) return "00991552";
			if ("00991757"==code) return "00991526";
			if ("00991766"==code) return "00991595";
			if ("00991778"==code) return "00991555";
			if ("00991764"==code) return "00991757";
			if ("00991773"==code) return "00991545";
			if ("00992823"==code) return "00991383";
			if ("00991599"==code) return "00991509";
			if ("00991765"==code) return "00991565";
			if ("00991588"==code) return "00991584";
			if ("00991766"==code) return "00991763";
			if ("00991766"==code) return "00991597";
			if ("00991024"==code) return "00991009";
			if ("00992840"==code) return "00991825";
			if ("00992801"==code) return "00991696";
			if ("00991558"==code) return "00991538";
			if ("00991848"==code) return "00991649";
			if ("00991766"==code) return "00991570";
			if ("00994026"==code) return "00991790";
			if ("00991765"==code) return "00991759";
			if ("00991057"==code) return "00991061";
			if ("00991770"==code) return "00991521";
			if ("00991597"==code) return "00991505";
			if ("00992836"==code) return "00991826";
			if ("00992255"==code) return "00991224";
			if ("00991760"==code) return "00991527";
			if ("00991768"==code) return "00991503";
			if ("00991762"==code) return "00991562";
			if ("00991775"==code) return "00991550";
			if ("00992837"==code) return "00991824";
			if ("00991847"==code) return "00991650";
			if ("00991763"==code) return "00991563";
			if ("00991760"==code) return "00991756";
			if ("00991775"==code) return "00991549";
			if ("00991765"==code) return "00991758";
			if ("00991598"==code) return "00991548";
			if ("00991772"==code) return "00991525";
			if ("00991756"==code) return "00991554";

			// No match: the symbol keeps its original case, while all comparisons above use the
			// upper-case code.
			return symbol;
		}

		// ------------------------------------------------------------
		public FormInsertFromDKI(GalriVia.FTFileIO.CatalogFile[] lists, int db_index, string symbol, int connection_count, string p_nr, string symbol_class, LibraryWindow symbol_library, string language, ApplicationWindow main_form, string[] accessory_part_nos, GalriVia.FTCircuit circ)
		{
			InitializeComponent();

            // Controls and the preview menu carry resource keys such as "~ButtonOK" as text; these
            // calls replace them with translated strings. ReplaceHelpButton gets
            // HelpButtonClicked, which cancels the event and opens the help topic.
            GalriVia.SharedResources.TranslateControls(this);
            GalriVia.SharedResources.TranslateControls(contextMenuPreview.Items);
            GalriVia.SharedResources.ReplaceHelpButton(this, this.buttonHelp, new CancelEventHandler(HelpButtonClicked));

            try
            {
                // Column translations come from the project that owns the circuit. Any failure
                // leaves translations null, and headers then fall back to TranslateTo.
                if (circ != null)
                {
                    FTProject proj = main_form.FindOwningProject(circ);
                    translations = SharedResources.GetLanguageColumn(circ, proj);
                }
            }
            catch
            {
                translations = null;
            }

			dbLists = lists;
            // An index out of range, or one pointing at an unloaded list, falls back to database
            // 0. If that list is also null, dbList stays null and Form_Load returns at once.
            if (db_index < 0 || db_index >= dbLists.Length || lists[db_index].list == null)
                db_index = 0;

			dbList = lists[db_index].list;

			if (accessory_part_nos != null) {
				// Duplicates in the caller's array are dropped, because the dictionary only serves
				// as a set for BuildRows.
				foreach (string s in accessory_part_nos) {
					if (!acc_pns.ContainsKey(s)) acc_pns.Add(s, true);
				}
			}

			dbIndex = db_index;

			try {
				// The symbol is mapped against the chosen database before anything else uses
				// sym_name, so filtering and preview see the alternative code.
				sym_name = MapAlternativeSymbol(symbol, dbList);
				part_nr = p_nr;
				pneuConnections = 0;
				totalConnections = connection_count;
				try {
					// Only the directional valve classes with two to ten pins set a count, e.g.
					// "Pneu.DirectionalValve.FivePins" gives 5. Any other class leaves 0.
					if (symbol_class != null) {
						if (symbol_class == "Pneu.DirectionalValve.TwoPins") pneuConnections = 2;
						else if (symbol_class == "Pneu.DirectionalValve.ThreePins") pneuConnections = 3;
						else if (symbol_class == "Pneu.DirectionalValve.FourPins") pneuConnections = 4;
						else if (symbol_class == "Pneu.DirectionalValve.FivePins") pneuConnections = 5;
						else if (symbol_class == "Pneu.DirectionalValve.SixPins") pneuConnections = 6;
						else if (symbol_class == "Pneu.DirectionalValve.SevenPins") pneuConnections = 7;
						else if (symbol_class == "Pneu.DirectionalValve.EightPins") pneuConnections = 8;
						else if (symbol_class == "Pneu.DirectionalValve.NinePins") pneuConnections = 9;
						else if (symbol_class == "Pneu.DirectionalValve.TenPins") pneuConnections = 10;
					}
				} catch {
					pneuConnections = 0;
				}
                symbolLibrary = symbol_library;
                lang = language;
                // Both arrays have one slot per database, indexed like lists.
                spellListFiles = new string[lists.Length];
                spellListIsTemp = new bool[lists.Length];

				// Search worker: cancellable and reporting progress, which SetProgress shows on
				// the dialog's progress bar.
				searchWorker = new BackgroundWorker();
				searchWorker.WorkerSupportsCancellation = true;
				searchWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(searchWorker_DoWork);
				searchWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(searchWorker_RunWorkerCompleted);
                searchWorker.WorkerReportsProgress = true;
                searchWorker.ProgressChanged += new ProgressChangedEventHandler(SetProgress);

				// Builds the spell list for the current database off the UI thread. Form_Load uses
				// it only on machines with more than one processor.
				spellListWorker = new BackgroundWorker();
				spellListWorker.WorkerSupportsCancellation = true;
				spellListWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.spellListWorker_DoWork);
				spellListWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.spellListWorker_RunWorkerCompleted);

				// Loads the remaining databases, one per run; its completion handler restarts it
				// until none is left.
				customDbWorker = new BackgroundWorker();
				customDbWorker.WorkerSupportsCancellation = true;
				customDbWorker.DoWork += new DoWorkEventHandler(this.customDbWorker_DoWork);
                customDbWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.customDbWorker_RunWorkerCompleted);

				// Loads the part image data once. It cannot be cancelled, so Form_FormClosing
				// leaves it running.
				imageDbWorker = new BackgroundWorker();
				imageDbWorker.WorkerSupportsCancellation = false;
				imageDbWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(imageDbWorker_DoWork);
				imageDbWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(imageDbWorker_RunWorkerCompleted);
			} catch {
			}
			mainForm = main_form;
			// The shared options supply the saved layout, search columns and flags, and receive
			// this dialog's updates.
			options = mainForm.SharedSettings;

            // Forces a full garbage collection before the dialog is shown.
            GC.Collect();
        }
        /// <summary>
        /// ProgressChanged handler. BackgroundWorker raises it on the UI thread, so it can touch
        /// the progress bar directly.
        /// </summary>
        private void SetProgress(object user_state, ProgressChangedEventArgs e)
        {
            SetProgress(e.ProgressPercentage);
        }
        /// <summary>
        /// Clamps val into the bar's range, shows the bar at 0 and hides it at 100, e.g. 130 is
        /// drawn as the maximum and then hides the bar. Refresh and Update repaint at once instead
        /// of waiting for the message loop. Any exception is ignored.
        /// </summary>
        private void SetProgress(int val)
        {
            try
            {

                if (val < progressBar.Minimum) val = progressBar.Minimum;
                if (val > progressBar.Maximum) val = progressBar.Maximum;

                progressBar.Value = val;

                if (val == 0) progressBar.Show();
                progressBar.Refresh();
                progressBar.Update();
                if (val == 100) progressBar.Hide();
            }
            catch
            {
            }

        }
		/// <summary>
		/// Lays out the dialog for its mode, restores the saved window placement, and builds
		/// columns and the first result set synchronously behind a progress window. It then starts
		/// the database and image loaders in the background. Everything sits in one try block, so a
		/// failure leaves the dialog open with whatever was set up so far.
		/// </summary>
		private void Form_Load(object sender, System.EventArgs e)
		{
            if (dbList == null) return;
			try {
				// Symbol mode hides the cart grid and Add button, gives their height to the result
				// grid, and allows only one selected row. Cart mode keeps OK disabled until the
				// cart has rows (gridSelection_RowsAdded).
				if (sym_name != null) {
					gridSelection.Hide();
					buttonAdd.Hide();
					gridParts.Size += new Size(0, gridSelection.Height);
					labelCount.Location = new Point(labelCount.Location.X, labelCount.Location.Y + gridSelection.Height);
					buttonRemove.Visible = false;
					gridParts.MultiSelect = false;
				} else {
					ButtonOK.Enabled = false;
					buttonRemove.Enabled = false;
				}

				// The combo box is disabled while items are added and SelectedIndex is set. loaded
				// is still false, so comboBoxDatabase_SelectedIndexChanged returns at once here.
				comboBoxDatabase.Enabled = false;
                foreach (GalriVia.FTFileIO.CatalogFile a in this.dbLists)
                    comboBoxDatabase.Items.Add(a);
                comboBoxDatabase.SelectedIndex = dbIndex;

				// Margins are measured before the saved size is applied, so Form_Resize keeps the
				// designer's spacing.
				searchGridMargin = Size - this.gridParts.Size;
				cartGridMargin = Size - this.gridSelection.Size;

				Point location = Location;
                int x = location.X;
                int y = location.Y;
				int w = Size.Width;
				int h = Size.Height;

				// First let's see if we got some good values from the options object,
				// which comes from the last execution of the program.
				bool max = options.doc_template_maximized;
				// Each saved value is used only when it is above -65535; lower values leave the
				// current placement as it is.
				if (options.doc_template_location.X > -65535)
				{
					x = options.doc_template_location.X;
				}
				if (options.doc_template_location.Y > -65535)
				{
					y = options.doc_template_location.Y;
				}
				if (options.doc_template_size.Width > -65535)
				{
					w = options.doc_template_size.Width;
				}
				if (options.doc_template_size.Height > -65535)
				{
					h = options.doc_template_size.Height;
				}

				// Set the size of this dialog and try to correct the
				// location in case it's outside the working area.
				Size = new Size(w, h);
				Location = GalriVia._c1ab_._f30bc_(new Point(x, y));
				if (max)
				{
					WindowState = System.Windows.Forms.FormWindowState.Maximized;
				}

				// Fills the search box with the part number, which also preselects that row in
				// BuildRows. Setting Text raises TextChanged, but StartSearch returns because
				// loaded is still false.
				if (part_nr != null) {
					textBoxSearch.Text = part_nr;
				}
                // Progress window shown while the first search runs. Form_Activated, which also
                // handles Shown, hides and disposes it.
                progressDialog = new GalriVia._c1ca_(SharedResources.TransProg("~TitleWaitWhileLoading"));
                if (progressDialog != null)
                {
                    progressDialog.Show(this);
                    progressDialog.SetValue(0);
                }
				// Columns are rebuilt for both grids from the attributes the current database
				// uses, which replaces the designer's single column.
				SetupColumns(gridParts, dbList);
				SetupColumns(gridSelection, dbList);
				this.progressBar.Hide();

				// Counts are stored on the catalog articles themselves, so they are reset before
				// this dialog uses them for cart amounts.
				foreach (GalriVia.FTFileIO.CatalogArticle dbs in dbList) {
					dbs.count = 0;
				}

				checkBoxFuzzy.Checked = options._f115d_;


                // In cart mode the matching-only box is shown only when accessory part numbers
                // were given; otherwise the attribute list takes its space. In symbol mode the box
                // starts checked, so only matching symbols appear.
                if (String.IsNullOrEmpty(sym_name)) {
                    if (acc_pns == null || acc_pns.Count < 1) {
                        checkBoxMatchingOnly.Visible = false;
                        checkedListBoxAttributes.Height += checkBoxMatchingOnly.Height;
                    } else {
                        checkBoxMatchingOnly.Text = GalriVia.SharedResources.TransProg("~OptionShowAcessoryPartsMatchingPrimarySymbolOnly");
                        checkBoxMatchingOnly.Checked = true;
                    }
                } else {
                    checkBoxMatchingOnly.Checked = true;
                }

                // With one processor the spell list is built synchronously, so it exists before
                // the first fuzzy search.
                if (System.Environment.ProcessorCount > 1) {
                    spellListWorker.RunWorkerAsync(); // load large word list
                } else {
                    spellListFiles[dbIndex] = CreateSpellList(dbIndex);
                }

				// This needs the gridParts columns built above, since each attribute item comes
				// from a column tag.
				FillAttributeList();

				gridParts.SuspendLayout();
                DataGridViewRow selected_row;
                // The first result set is built synchronously. BuildRows reads the check boxes
                // directly, so changing Checked below changes the filter of the next call.
                DataGridViewRow[] rows = BuildRows(null, textBoxSearch.Text, dbList, translations, false, maxItems, progressDialog.SetValue, out selected_row);
                // Fallback when the filter leaves nothing. Without accessory numbers, the
                // matching-only filter is dropped and the box disabled. With them, the accessory
                // set is discarded first, and the filter is dropped only if the result is still
                // empty. Changing Checked raises CheckedChanged, but StartSearch returns while
                // loaded is false.
                if (rows.Length < 1 && checkBoxMatchingOnly.Checked)
                {
                    if (acc_pns == null || acc_pns.Count < 1)
                    {
                        checkBoxMatchingOnly.Checked = false;
                        rows = BuildRows(null, textBoxSearch.Text, dbList, translations, false, maxItems, progressDialog.SetValue, out selected_row);
                        checkBoxMatchingOnly.Enabled = false;
                    }
                    else
                    {
                        acc_pns = null;
                        rows = BuildRows(null, textBoxSearch.Text, dbList, translations, false, maxItems, progressDialog.SetValue, out selected_row);
                        if (rows.Length < 1 && checkBoxMatchingOnly.Checked)
                        {
                            checkBoxMatchingOnly.Checked = false;
                            rows = BuildRows(null, textBoxSearch.Text, dbList, translations, false, maxItems, progressDialog.SetValue, out selected_row);
                            checkBoxMatchingOnly.Enabled = false;
                        }
                    }
                }
				labelCount.Text = rows.Length.ToString();
				// updating keeps handlers quiet while the rows are swapped in.
				updating=true;
				gridParts.Rows.Clear();
				if (rows.Length > 0)
					gridParts.Rows.AddRange(rows);
                // Selects the row of part_nr, if there is one, in place of the grid's default
                // selection.
                if (selected_row != null)
                {
                    gridParts.ClearSelection();
                    selected_row.Selected = true;
                }
				gridParts.ResumeLayout();
				updating=false;
				UpdatePreview();
                if (progressDialog != null) progressDialog.SetValue(100);
				// From here on, text and option changes start background searches.
				loaded=true;
				comboBoxDatabase.Enabled = true;

				// Load the remaining databases in the background...
				customDbWorker.RunWorkerAsync();

				// Load the part images in the background
				imageDbWorker.RunWorkerAsync(Path.Combine(SharedResources._f1fc2_, "img.db"));
			} catch {}
		}

		/// <summary>
		/// Adds one item per result column except the info column, labelled in the dialog language
		/// and checked when its id is in the saved search columns. BuildRows searches only checked
		/// attributes. updating stops ItemCheck from writing back to options.
		/// </summary>
		private void FillAttributeList()
		{
			this.updating=true;
			this.checkedListBoxAttributes.Items.Clear();
			foreach (System.Windows.Forms.DataGridViewColumn a in this.gridParts.Columns)
			{
				string s = (string)a.Tag;
				if (s != "~InfoCol") {
					string r = GalriVia.SharedResources.TranslateTo(s, lang);
					this.checkedListBoxAttributes.Items.Add(new AttributeItem(s, r), options.doc_template_search_columns.Contains(s));
				}
			}
			this.updating=false;
		}
		/// <summary>
		/// Runs off the UI thread. It passes the path to FTFileIO._f3721_ and returns that result,
		/// which the completion handler stores as the byte array imageDb. A failure yields null,
		/// and LoadPartImage then finds no photos.
		/// </summary>
		void imageDbWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			try {
				string s1 = (string)e.Argument;
				e.Result = GalriVia.FTFileIO._f3721_(s1, null);

			} catch {
				e.Result = null;
			}
		}
		/// <summary>
		/// Stores the image data on the UI thread and redraws the preview if photos are on, because
		/// the first preview was drawn before the data arrived.
		/// </summary>
		void imageDbWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			try {
				if (!e.Cancelled && e.Result != null) {
					this.imageDb = (byte[])e.Result;
				}
				if (checkBoxShowPhoto.Checked) {
					UpdatePreview();
				}
			} catch {
			}
		}
		/// <summary>
		/// Loads only the first database whose list is null and returns its index together with the
		/// loaded list. It returns null when all are loaded, which ends the chain. The worker is
		/// passed on to LoadCustomDb.
		/// </summary>
		void customDbWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			e.Result = null;
			for (int i = 0; i < dbLists.Length; i++) {
				if (dbLists[i].list == null) {
					// Load a custom DB in background //
					e.Result = new object[] { i, mainForm.LoadCustomDb(dbLists[i].file_name, customDbWorker) };
					if (e.Cancel) {
						try {
							e.Result = null;
						} catch {
						}
					}
					break;
				}
			}
		}
		/// <summary>
		/// Stores the loaded list unless the slot was filled meanwhile by the synchronous load in
		/// comboBoxDatabase_SelectedIndexChanged, then restarts the worker for the next database. A
		/// null Result or a cancelled run stops the chain.
		/// </summary>
		void customDbWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			if (!e.Cancelled && e.Result != null) {
				// Load a custom DB in background //
				try {
					object[] result = (object[])e.Result;
					int index = (int)result[0];
					// A database that could not be loaded ends the background chain.
					if (result[1] == null) return;
					if (dbLists[index].list == null) {
						dbLists[index].list = (List<GalriVia.FTFileIO.CatalogArticle>)result[1];
					}
				} catch {
				}

				// Schedule next run in background //
				customDbWorker.RunWorkerAsync();
			}
		}
		/// <summary>
		/// Builds the spell list for dbIndex off the UI thread and returns its path.
		/// </summary>
		private void spellListWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			e.Result = CreateSpellList(dbIndex);
			if (e.Cancel) {
				try {
					System.IO.File.Delete((string)e.Result);
				} catch {
				}
			}
		}
		/// <summary>
		/// Returns the path of a word list for the current database. An existing file in the shared
		/// folder, named after index i and _f110c_, is reused. Otherwise words from type, _f14c1_,
		/// _f14c2_ and property values are gathered with AddWords and written one per line to a new
		/// temporary file, which is marked for deletion on close. Any failure shows a message and
		/// returns null, which turns fuzzy alternatives off.
		/// </summary>
		private string CreateSpellList(int i)
		{
			string tfn;
			try {

				tfn = Path.Combine(SharedResources._f1fc2_, "pspell_" + i.ToString() + "_" + options._f110c_ + ".txt");
				if (!File.Exists(tfn)) {
					spellListIsTemp[dbIndex] = true;

					// A Hashtable is used as a set; the starting capacity allows about ten words
					// per article.
					Hashtable words = new Hashtable(dbList.Count * 10);
					foreach (GalriVia.FTFileIO.CatalogArticle dbs in dbList) {
						AddWords(words, dbs.type);
						AddWords(words, dbs._f14c1_);
						AddWords(words, dbs._f14c2_);
						if (dbs._f14c5_ != null) {
							for (i = 0; i < dbs._f14c5_.Count; i++)
								AddWords(words, dbs._f14c5_[i][1]);
						}
					}
					// A Hashtable's key order is unspecified, so the file lines are in no
					// particular order.
					string[] lines = new string[words.Keys.Count];
					words.Keys.CopyTo(lines, 0);

					tfn = System.IO.Path.GetTempFileName();
					File.WriteAllLines(tfn, lines, Encoding.Default);
				}
				return tfn;

			} catch {
				try {
					MessageBox.Show(System.IO.Path.GetTempPath() + "\n" + SharedResources.TransProg("~MessageFailedToSaveFile"), "FluidDraw Demo", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				} catch {
				}
				return null;
			}
		}
		/// <summary>
		/// Maps each column id to its column index for the given list. Fixed attributes come first
		/// in a set order, and each gets a column only when at least one article has a value. Then
		/// each custom property key with a non-empty value is added once, skipping keys for which
		/// FTConst._f2f71_ is true. Example: cart articles with only part number and type give
		/// amount 0, part number 1, type 2. Indices run from 0 without gaps, which SetupColumns and
		/// BuildRows rely on.
		/// </summary>
		private Dictionary<string, int> GetUsedAttributes(List<GalriVia.FTFileIO.CatalogArticle> list, bool is_cart)
		{
			Dictionary<string, int> columns = new Dictionary<string, int>();
			int index = 0;
			string s;
			// The cart grid gets an editable amount column at index 0.
			// gridSelection_CellValueChanged and buttonOK_Click read amounts from column 0.
			if (is_cart) {
				columns["~DKIAmountOfItems"] = index++;
			}
			foreach (GalriVia.FTFileIO.CatalogArticle dbs in list) {
				// Each loop stops at the first article with a value, so an attribute adds one
				// column however many articles have it.
				if (!string.IsNullOrEmpty(dbs.partno)) {
					if (columns.ContainsKey(s = GalriVia.FTConst._f2f5b_)) {
						break;
					}
					columns[s] = index++;
					break;
				}
			}
			foreach (GalriVia.FTFileIO.CatalogArticle dbs in list) {
				if (dbs._fbf7_ != null) {
					if (columns.ContainsKey(s = GalriVia.FTConst._f2f5c_)) {
						break;
					}
					columns[s] = index++;
					break;
				}
			}
			foreach (GalriVia.FTFileIO.CatalogArticle dbs in list) {
				if (!string.IsNullOrEmpty(dbs.sym)) {
					if (columns.ContainsKey(s = GalriVia.FTConst._f2f5a_)) {
						break;
					}
					columns[s] = index++;
					break;
				}
			}
			foreach (GalriVia.FTFileIO.CatalogArticle dbs in list) {
				// This column appears only when the _f110f_ option is on and some article has
				// _f37e3_ above zero.
				if (options._f110f_ && dbs._f37e3_ > 0) {
					if (columns.ContainsKey(s = GalriVia.FTConst._f2f7d_)) {
						break;
					}
					columns[s] = index++;
					break;
				}
			}
			foreach (GalriVia.FTFileIO.CatalogArticle dbs in list) {
				if (!string.IsNullOrEmpty(dbs.type)) {
					if (columns.ContainsKey(s = GalriVia.FTConst._f2f5d_)) {
						break;
					}
					columns[s] = index++;
					break;
				}
			}
			foreach (GalriVia.FTFileIO.CatalogArticle dbs in list) {
				if (!GalriVia.FTCompare.IsZero(dbs._f14c3_)) {
					if (columns.ContainsKey(s = GalriVia.FTConst._f2f61_)) {
						break;
					}
					columns[s] = index++;
					break;
				}
			}
			foreach (GalriVia.FTFileIO.CatalogArticle dbs in list) {
				if (!string.IsNullOrEmpty(dbs._f14c1_)) {
					if (columns.ContainsKey(s = GalriVia.FTConst._f2f62_)) {
						break;
					}
					columns[s] = index++;
					break;
				}
			}
			foreach (GalriVia.FTFileIO.CatalogArticle dbs in list) {
				if (!string.IsNullOrEmpty(dbs._f14c2_)) {
					if (columns.ContainsKey(s = GalriVia.FTConst._f2f63_)) {
						break;
					}
					columns[s] = index++;
					break;
				}
			}
			foreach (GalriVia.FTFileIO.CatalogArticle dbs in list) {
				if (!string.IsNullOrEmpty(dbs._f14c4_)) {
					if (columns.ContainsKey(s = GalriVia.FTConst._f2f64_)) {
						break;
					}
					columns[s] = index++;
					break;
				}
			}
			foreach (GalriVia.FTFileIO.CatalogArticle dbs in list) {
				if (!string.IsNullOrEmpty(dbs.info_id_s)) {
					if (columns.ContainsKey(s = "~InfoCol")) {
						break;
					}
					columns[s] = index++;
					break;
				}
			}
			// Custom keys take indices in the order they first appear across the list.
			foreach (GalriVia.FTFileIO.CatalogArticle dbs in list) {
				if (dbs._f14c5_ != null) {
					for (int i=0; i<dbs._f14c5_.Count; i++) {
						if (!string.IsNullOrEmpty(dbs._f14c5_[i][1])) {
							string key = dbs._f14c5_[i][0];
							if (!string.IsNullOrEmpty(key) && !GalriVia.FTConst._f2f71_(key) && !columns.ContainsKey(key))
								columns.Add(key, index++);
						}
					}
				}
			}
			return columns;
		}
		/// <summary>
		/// Replaces the grid's columns with one text column per used attribute, each tagged with
		/// its attribute id. Headers come from the project translations, then the dialog language,
		/// and the info column gets a blank header. Saved widths and display order for this grid
		/// are reapplied by id. updating is held so the width and order events this raises do not
		/// overwrite the saved values.
		/// </summary>
		private void SetupColumns(DataGridView GridView, List<GalriVia.FTFileIO.CatalogArticle> list)
		{
			updating = true;
			try {
				GridView.Columns.Clear();
				// The selection grid counts as the cart, so it gets the amount column.
				Dictionary<string, int> columns = GetUsedAttributes(list, (GridView==gridSelection));
				int count = columns.Count;
				DataGridViewColumn[] cols = new DataGridViewColumn[count];
				string s;
				int index;
				DataGridViewColumn tc;
				foreach (KeyValuePair<string, int> kvp in columns) {
					s = kvp.Key;
					index = kvp.Value;
					tc = new DataGridViewTextBoxColumn();
					tc.Tag = s;
					if (s == "~InfoCol") {
						tc.HeaderText = " ";
					} else if (translations != null && translations.Translations.ContainsKey(s)) {
						tc.HeaderText = translations.Translations[s];
					} else {
						tc.HeaderText = GalriVia.SharedResources.TranslateTo(s, lang);
					}
					cols[index] = tc;
				}
				GridView.Columns.AddRange(cols);
				Dictionary<string, int> widths = options.doc_template_column_widths;
                Dictionary<string, int> order = options.doc_template_column_indices;
				if (GridView == gridSelection) {
					widths = options.doc_template_selection_widths;
                    order = options.doc_template_selection_indices;
				}
                for (int i = 0; i < GridView.Columns.Count; i++)
                {
					// All columns are read-only and shaded except the first column of the
					// selection grid, which holds the editable amount.
					if (i > 0 || GridView == gridParts) {
                        GridView.Columns[i].DefaultCellStyle.BackColor = SystemColors.ControlLight;
                        GridView.Columns[i].ReadOnly = true;
					}
					try {
						if (widths.ContainsKey(((string)GridView.Columns[i].Tag))) {
							GridView.Columns[i].Width = (int)widths[((string)GridView.Columns[i].Tag)];
						}
                        if (order.ContainsKey(((string)GridView.Columns[i].Tag)))
                        {
                            int ndx = (int)order[((string)GridView.Columns[i].Tag)];
                            // A saved display index at or beyond the current column count is
                            // ignored, since the database may have fewer columns now.
                            if (ndx < GridView.Columns.Count)
                                GridView.Columns[i].DisplayIndex = ndx;
                        }
					} catch {
					}
				}
			} catch {
			}
			updating = false;
		}

		/// <summary>
		/// Separators for spell list words. '-' and '/' stay inside words, and AddWords splits at
		/// them separately.
		/// </summary>
		private static char[] wordSeparators = new char[] { ' ', ',', '.', ')', '(', ':' };
		private static char[] subWordSeparators = new char[] { '-', '/' };
		/// <summary>
		/// Adds each upper-case token longer than two characters. When a token is new, its parts
		/// split at '-' and '/' are added too. Example: "G1/4-ABC" adds "G1/4-ABC" and "ABC", while
		/// "G1" and "4" are too short.
		/// </summary>
		private static void AddWords(Hashtable words, string text)
		{
			if (text == null) return;
			string[] a = text.Split(wordSeparators);
			foreach (string s0 in a) {
				string s = s0.ToUpperInvariant();
				if (s.Length > 2 && !words.ContainsKey(s)) {
					words.Add(s, 0);
					string[] a2 = s.Split(subWordSeparators);
					foreach (string t in a2) {
						if (t.Length > 2 && !words.ContainsKey(t))
							words.Add(t, 0);
					}
				}
			}
		}
		/// <summary>
		/// Distance of the search word b from a, or from a_alt when a does not match: the length
		/// difference when the text contains b (contains) or starts with b (otherwise), else
		/// NoMatch. Example: a "ABC-12" and b "ABC" give 3. An empty a gives NoMatch even when
		/// a_alt is set. b is upper case, so ContainsText upper-cases property and variant values
		/// before the call.
		/// </summary>
		private int MatchDistance(string a, string a_alt, string b, bool contains)
		{
			try {
				if (a == null || a.Length < 1)
					return NoMatch;
				if (contains) {
					if (a.Contains(b)) return Math.Abs(a.Length - b.Length);
				} else {
					if (a.StartsWith(b)) return Math.Abs(a.Length - b.Length);
				}
				if (a_alt != null) {
					if (contains) {
						if (a_alt.Contains(b)) return Math.Abs(a_alt.Length - b.Length);
					} else {
						if (a_alt.StartsWith(b)) return Math.Abs(a_alt.Length - b.Length);
					}
				}
			} catch {
			}
			return NoMatch;
		}
		/// <summary>
		/// Best (lowest) distance between one word group and the checked attributes of an article.
		/// search_list[0] is the typed word and the rest are spell alternatives. Most attributes
		/// are tested with the typed word only; the _f2f62_ and _f2f63_ fields and custom
		/// properties are tested with every entry. _f2f62_ and _f2f63_ always test containment, the
		/// others only in fuzzy mode and a prefix otherwise.
		/// </summary>
		private int ContainsText(string[] search_list, GalriVia.FTFileIO.CatalogArticle dbs, Dictionary<string, bool> search_attribs, bool fuzzy)
		{
			int cmp = NoMatch;
			try {
				if (search_attribs.ContainsKey(GalriVia.FTConst._f2f5b_))
					cmp = Math.Min(cmp, MatchDistance(dbs._f37dc_, dbs._f37de_, search_list[0], fuzzy));
				if (search_attribs.ContainsKey(GalriVia.FTConst._f2f5c_) && dbs._fbf7_ != null) {
					foreach (GalriVia.FTFileIO.CatalogArticle._c1f2_ variant in dbs._fbf7_) {
						if (!string.IsNullOrEmpty(variant._f37d9_))
							cmp = Math.Min(cmp, MatchDistance(variant._f37d9_.ToUpperInvariant(), null, search_list[0], fuzzy));
					}
				}
				if (search_attribs.ContainsKey(GalriVia.FTConst._f2f5a_))
					cmp = Math.Min(cmp, MatchDistance(dbs._f14aa_, dbs._f37e2_, search_list[0], fuzzy));
				if (options._f110f_ && search_attribs.ContainsKey(GalriVia.FTConst._f2f7d_))
					cmp = Math.Min(cmp, MatchDistance(GalriVia._c1a8_.Price(dbs._f37e3_, SharedResources.TranslateTo("~DKIOnRequest", options._f110c_)), null, search_list[0], fuzzy));
				if (search_attribs.ContainsKey(GalriVia.FTConst._f2f5d_))
					cmp = Math.Min(cmp, MatchDistance(dbs._f37ec_, dbs._f37ee_, search_list[0], fuzzy));
				if (search_attribs.ContainsKey(GalriVia.FTConst._f2f61_))
					cmp = Math.Min(cmp, MatchDistance(dbs._f37f1_, null, search_list[0], fuzzy));
				if (search_attribs.ContainsKey(GalriVia.FTConst._f2f64_))
					cmp = Math.Min(cmp, MatchDistance(dbs._f14c4_, null, search_list[0], fuzzy));
				foreach (string s in search_list) {
					if (search_attribs.ContainsKey(GalriVia.FTConst._f2f62_))
						cmp = Math.Min(cmp, MatchDistance(dbs._f37f4_, dbs._f37f6_, s, true));
					if (search_attribs.ContainsKey(GalriVia.FTConst._f2f63_))
						cmp = Math.Min(cmp, MatchDistance(dbs._f37f9_, dbs._f37fb_, s, true));
					if (dbs._f14c5_ != null) {
						foreach (string[] prop in dbs._f14c5_) {
							if (search_attribs.ContainsKey(prop[0]) && !string.IsNullOrEmpty(prop[1])) {
								// Property values are upper-cased and also tried without '-' and
								// '/', so "G1/4" matches a search for "G14".
								string p = prop[1].ToUpper();
								string p_alt = null;
								if (p.IndexOfAny("-/".ToCharArray())>=0) {
									p_alt = p.Replace("-", "").Replace("/", "");
								}
								cmp = Math.Min(cmp, MatchDistance(p, p_alt, s, fuzzy));
							}
						}
					}
				}
			} catch {
			}
			return cmp;
		}

		/// <summary>
		/// Scores an article against all word groups. Every group must match, each adds its
		/// distance capped at 10, and the sum is the score. Example: distances 3 and 15 give 3 + 10
		/// = 13. One group at NoMatch, an empty group or an empty list gives NoMatch.
		/// </summary>
		private int ContainsText(List<string[]> search_word_list, GalriVia.FTFileIO.CatalogArticle dbs, Dictionary<string, bool> search_attribs, bool fuzzy)
		{
			try {
				if (search_word_list.Count > 0) {
					int sum = 0;
					foreach (string[] words in search_word_list) {
						if (words.Length > 0) {
							int cmp = ContainsText(words, dbs, search_attribs, fuzzy);
							if (cmp >= NoMatch)
								return NoMatch;
							sum += Math.Min(10, cmp);
						} else  {
							return NoMatch;
						}
					}
					return sum;
				}
			} catch {
			}
			return NoMatch;
		}

		/// <summary>
		/// Argument passed to searchWorker: the search text, or null for no text filter.
		/// </summary>
		private struct SearchArgs
		{
			public string text;
		}
		/// <summary>
		/// Runs BuildRows on the worker thread and reports progress through the worker. A pending
		/// cancellation marks the run as cancelled, and the completion handler then restarts the
		/// search.
		/// </summary>
		void searchWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			e.Result = null;
			BackgroundWorker worker = sender as BackgroundWorker;
			SearchArgs args = (SearchArgs)e.Argument;
			string text = args.text;
            int maxCount = 8;
			maxCount = maxItems;
            DataGridViewRow selected_row;
            DataGridViewRow[] rows = BuildRows(worker, text, dbList, translations, false, maxCount, new SetProgressBarValueDelegate(worker.ReportProgress), out selected_row);
			if (worker.CancellationPending) {
				e.Cancel = true;
				return;
			}
			e.Result = rows;
		}
		/// <summary>
		/// Fills res_list without showing the dialog. BuildRows runs with no text, the current
		/// filters and a cap of 2, and each row's article is copied into the list. Any exception
		/// empties res_list.
		/// </summary>
		public void SearchAll(string symbol, string type)
		{
			try {
				res_list.Clear();
                DataGridViewRow selected_row;
                DataGridViewRow[] rows = BuildRows(null, null, dbList, translations, false, 2, null, out selected_row);
				if (rows.Length > 0) {
					foreach (DataGridViewRow row in rows) {
						res_list.Add((GalriVia.FTFileIO.CatalogArticle)row.Tag);
					}
				}
			} catch {
				res_list.Clear();
			}
		}
        /// <summary>
        /// True only when the symbol name is "CONFCYL" (any case) and the article symbol has a
        /// specification whose category starts with "cylinder" and whose pneumatic connection count
        /// equals pneu_cons. Lookup errors count as no match.
        /// </summary>
        private bool IsMatchingCylinder(string sym_name, string sym, int pneu_cons)
        {
            try
            {
                if (sym_name != null && sym_name.ToUpper() == "CONFCYL" && !string.IsNullOrEmpty(sym) && GalriVia.SharedResources.SymbolSpecification != null && GalriVia.SharedResources.SymbolSpecification.ContainsKey(sym))
                {
                    GalriVia._c1a0_ spec = GalriVia.SharedResources.SymbolSpecification[sym];
                    if (spec.category != null && spec.category.StartsWith("cylinder") && spec.pneu_connections==pneu_cons)
                        return true;
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// The "CONFDV" counterpart of IsMatchingCylinder. The specification must be a valve
        /// (category ending in "-valve" or designation "Q") and have pneu_cons pneumatic
        /// connections. Unless connection_count is negative, pneumatic plus other connections must
        /// equal it. Example: 5 pneumatic and 2 other connections match connection_count 7 or -1.
        /// </summary>
        private bool IsMatchingValve(string sym_name, string sym, int pneu_cons, int connection_count)
        {
            try
            {
                if (sym_name != null && sym_name.ToUpper() == "CONFDV" && !string.IsNullOrEmpty(sym) && GalriVia.SharedResources.SymbolSpecification != null && GalriVia.SharedResources.SymbolSpecification.ContainsKey(sym))
                {
                    GalriVia._c1a0_ spec = GalriVia.SharedResources.SymbolSpecification[sym];
                    if ((spec.category != null && spec.category.EndsWith("-valve")) || (spec.designation != null && spec.designation == "Q"))
                    {
                        if (spec.pneu_connections == pneu_cons)
                        {
                            if (connection_count < 0 || connection_count == (spec.pneu_connections + spec.other_connections))
                                return true;
                        }
                    }
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Filters, scores and renders list as grid rows. An article is kept when it passes the
        /// accessory, symbol and country filters and, when text is given, scores below NoMatch. Its
        /// row Tag holds the article, or a Clone with sym set to sym_name. Rows are sorted by score
        /// only when there is text. selected_row is the row whose part number equals part_nr.
        /// Cancellation or an exception returns null.
        /// </summary>
        private DataGridViewRow[] BuildRows(BackgroundWorker worker, string text, List<GalriVia.FTFileIO.CatalogArticle> list, SharedResources.LanguageColumn translations, bool is_cart, int max_items, SetProgressBarValueDelegate progress_value, out DataGridViewRow selected_row)
        {
            selected_row = null;
            try
            {
                Dictionary<string, int> dispcols = GetUsedAttributes(list, is_cart);
                int rowCount = 0;
                // One row is preallocated per article. Only the first rowCount are used, and
                // result holds exactly those.
                DataGridViewRow[] rows = new DataGridViewRow[list.Count];
                int i;
                for (i = 0; i < rows.Length; i++)
                    rows[i] = new DataGridViewRow();
                List<DataGridViewRow> result = new List<DataGridViewRow>(rows.Length);

                // Only the attribute ids checked in the attribute list are searched.
                int itemCount = this.checkedListBoxAttributes.Items.Count;
                Dictionary<string, bool> search_attribs = new Dictionary<string, bool>(itemCount);
                int k;
                AttributeItem cv;
                for (k = 0; k < itemCount; k++)
                {
                    if (this.checkedListBoxAttributes.GetItemChecked(k))
                    {
                        cv = (AttributeItem)this.checkedListBoxAttributes.Items[k];
                        if (!search_attribs.ContainsKey(cv.id))
                            search_attribs.Add(cv.id, true);
                    }
                }

                List<string[]> search_word_list = new List<string[]>();
                List<string[]> search_word_list2 = new List<string[]>();   // words wo separators
                // Fuzzy search needs the box checked and more than two characters of text.
                bool fuzzy = this.checkBoxFuzzy.Checked && text != null && text.Length > 2;
                if (text == null)
                {
                    // No text: a single empty group. Scoring below is skipped anyway, because text
                    // is null.
                    search_word_list.Add(new string[1]);
                }
                else
                {
                    List<string> list2 = new List<string>();
                    text = text.Trim().ToUpperInvariant();
                    // Fuzzy mode splits the text into distinct words and also keeps the whole text
                    // as one phrase in search_word_list2. Example: "ABC-12 X" gives the words ABC,
                    // 12 and X plus the phrase "ABC-12 X". Without fuzzy, the whole text is one
                    // word.
                    if (fuzzy)
                    {
                        string[] words = text.Split(new char[] { ' ', ';', ',', '\t', '-', '.', '/' }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string s in words)
                        {
                            if (s.Length > 0 && !list2.Contains(s))
                                list2.Add(s);
                        }
                        search_word_list2.Add(new string[] { text });
                    }
                    else
                    {
                        list2.Add(text);
                    }
                    string[][] alternatives = null;

                    // Alternatives are used only in fuzzy mode and only when the database has a
                    // spell list. Each word's alternatives line up with list2 by index.
                    if (spellListFiles[dbIndex] != null)
                    {
                        if (fuzzy)
                            alternatives = smart_spell._fc0b_(spellListFiles[dbIndex], list2.ToArray(), 100, worker);
                    }

                    int wordIndex = 0;
                    foreach (string word in list2)
                    {
                        if (word.Length > 0)
                        {
                            List<string> list3 = new List<string>();
                            list3.Add(word);
                            if (alternatives != null && alternatives[wordIndex] != null && alternatives[wordIndex].Length > 0)
                            {
                                foreach (string alt in alternatives[wordIndex])
                                {
                                    // The first four characters of each alternative are dropped
                                    // before use, and an alternative equal to the word is skipped.
                                    string s = alt.Substring(4);
                                    if (s != word) list3.Add(s);
                                }
                            }
                            // Each group is the typed word followed by its alternatives, the order
                            // ContainsText expects.
                            search_word_list.Add(list3.ToArray());
                        }
                        wordIndex++;
                    }
                }

                try
                {
                    // words with fewer alternatives first
                    search_word_list.Sort(new WordListComparer());
                }
                catch
                {
                }

                int counter = 0;
                // showAll is the inverse of matching-only; the accessory and symbol filters below
                // apply only when it is false.
                bool showAll = !this.checkBoxMatchingOnly.Checked;
                string[] colids = new string[dispcols.Count];
                int[] cnt = new int[dispcols.Count];
                // Column ids and indices are copied into arrays once, so the loop over articles
                // does not enumerate the dictionary.
                int ci = 0;
                foreach (string s in dispcols.Keys)
                {
                    colids[ci] = s;
                    cnt[ci] = dispcols[s];
                    ci++;
                }
                // The cell array is reused across rows. Each pass stores new cell objects before
                // AddRange puts them into the row.
                DataGridViewTextBoxCell[] cells = new DataGridViewTextBoxCell[dispcols.Count];

                foreach (GalriVia.FTFileIO.CatalogArticle entry in list)
                {
                    GalriVia.FTFileIO.CatalogArticle dbs = entry;
                    // Progress is reported every 100 articles: with 1000 articles the calls report
                    // 0, 10, 20 and so on.
                    if (((counter++) % 100) == 0 && progress_value != null) {
                        progress_value(counter * 100 / list.Count);
                    }

                    // With matching-only on and accessory numbers present, only listed part
                    // numbers pass.
                    if (!showAll && this.acc_pns != null && this.acc_pns.Count > 0 && !this.acc_pns.ContainsKey(dbs.partno))
                        continue;
                    // When the article symbol contains sym_name, a Clone with sym set to sym_name
                    // is used instead, so the exact-symbol test below passes.
                    if (sym_name != null && dbs.sym != null && dbs.sym.Contains(sym_name)) {
                        dbs = dbs.Clone();
                        dbs.sym = sym_name;
                    }
                    // With matching-only on and a symbol name, an article is skipped unless one of
                    // these holds: its symbol equals sym_name; sym_name is "*" and the article has
                    // any symbol; or it matches as a valve or cylinder.
                    if (!showAll && sym_name != null && sym_name.Length > 0 && sym_name != dbs.sym && !(dbs.sym != null && sym_name == "*" && dbs.sym.Length > 0) && !((IsMatchingValve(sym_name, dbs.sym, pneuConnections, totalConnections)) || (IsMatchingCylinder(sym_name, dbs.sym, pneuConnections)))) continue;
                    // When both a part number and a symbol name are given, matching-only skips
                    // articles without a symbol.
                    if (!showAll && part_nr != null && sym_name != null && sym_name.Length > 0 && (dbs.sym == null || dbs.sym.Length < 1)) continue;
                    // Articles limited to certain countries are hidden unless their list contains
                    // the configured country code.
                    if (dbs.countries != null && !dbs.countries.Contains(options.country_code)) continue;
                    if (worker != null && worker.CancellationPending)
                        break;

					int score = 0;
                    // The whole phrase is tried first. Without fuzzy, search_word_list2 is empty
                    // and gives NoMatch. Then the word groups are tried, and if the score is still
                    // NoMatch the article is left out. Without text every article scores 0.
                    if (text != null && text.Length >= 1) {
                        score = ContainsText(search_word_list2, dbs, search_attribs, fuzzy);
                        if (score >= NoMatch)
                            score = ContainsText(search_word_list, dbs, search_attribs, fuzzy);
                        if (score >= NoMatch)
                            continue;
                    }
                    // The test reads the value before decrementing it: with max_items 2, three
                    // articles pass and the fourth stops the loop.
                    if (max_items-- < 0)
                        break;
					// Stored on the article or its clone, for RowMatchComparer.
					dbs.match_score = score;

                    DataGridViewRow row = rows[rowCount++];
                    row.Tag = dbs;
                    for (int j = 0; j < ci; j++)
                    {
                        string colId = colids[j];
                        int colIndex = cnt[j];
                        DataGridViewTextBoxCell cell = new DataGridViewTextBoxCell();
                        cells[colIndex] = cell;
                        if (colId == "~DKIAmountOfItems")
                        {
                            // Amount column: the cart shows the stored count, other grids show
                            // _f37fd_.
                            cell.Value = (is_cart ? dbs.count.ToString() : dbs._f37fd_.ToString());
                        }
                        else if (colId == GalriVia.FTConst._f2f5b_)
                        {
                            cell.Value = dbs.partno;
                        }
                        else if (colId == GalriVia.FTConst._f2f5c_)
                        {
                            // Variants are joined with "/" in list order; an article without
                            // variants gets an empty cell.
                            if (dbs._fbf7_ != null)
                            {
                                StringBuilder sb = new StringBuilder();
                                foreach (GalriVia.FTFileIO.CatalogArticle._c1f2_ variant in dbs._fbf7_)
                                {
                                    if (sb.Length > 0)
                                        sb.Append("/");
                                    sb.Append(variant._f37d9_);
                                }
                                cell.Value = sb.ToString();
                            }
                            else
                            {
                                cell.Value = "";
                            }
                        }
                        else if (colId == GalriVia.FTConst._f2f5a_)
                        {
                            cell.Value = dbs.sym;
                        }
                        else if (colId == GalriVia.FTConst._f2f7d_)
                        {
                            cell.Value = GalriVia._c1a8_.Price(dbs._f37e3_, SharedResources.TranslateTo("~DKIOnRequest", options._f110c_));
                        }
                        else if (colId == GalriVia.FTConst._f2f5d_)
                        {
                            cell.Value = dbs.type;
                        }
                        else if (colId == GalriVia.FTConst._f2f61_)
                        {
                            cell.Value = dbs._f14c3_;
                        }
                        else if (colId == GalriVia.FTConst._f2f62_)
                        {
                            cell.Value = dbs._f14c1_;
                        }
                        else if (colId == GalriVia.FTConst._f2f63_)
                        {
                            cell.Value = dbs._f14c2_;
                        }
                        else if (colId == GalriVia.FTConst._f2f64_)
                        {
                            cell.Value = dbs._f14c4_;
                        }
                        else if (colId == "~InfoCol")
                        {
                            // The info cell takes the article's own text and background colors
                            // unless they are transparent.
                            cell.Value = dbs.info_id_s;
                            if (!GalriVia.FTCompare.ColorEqual(dbs.color_s, Color.Transparent))
                                cell.Style.ForeColor = dbs.color_s;
                            if (!GalriVia.FTCompare.ColorEqual(dbs.bg_color_s, Color.Transparent))
                                cell.Style.BackColor = dbs.bg_color_s;
                        }
                        else if (dbs._f14c5_ != null)
                        {
                            // Any other id is a custom property. The first pair whose key equals
                            // the column id fills the cell, and a value found in the project
                            // translations is shown translated on an Info-colored background.
                            foreach (string[] s in dbs._f14c5_)
                            {
                                if (s[0] == colId)
                                {
                                    string v = s[1];
                                    try
                                    {
                                        if (!string.IsNullOrEmpty(v) && translations != null && translations.Translations.ContainsKey(v))
                                        {
                                            v = translations.Translations[v];
                                            cell.Style.BackColor = Color.FromKnownColor(KnownColor.Info);
                                        }
                                    }
                                    catch
                                    {
                                    }
                                    cell.Value = v;
                                    break;
                                }
                            }
                        }
                    }
                    // Row-wide colors from the article apply unless transparent; a cell's own
                    // style set above takes precedence over them.
                    row.Cells.AddRange(cells);
                    if (!GalriVia.FTCompare.ColorEqual(dbs.color, Color.Transparent))
                        row.DefaultCellStyle.ForeColor = dbs.color;
                    if (!GalriVia.FTCompare.ColorEqual(dbs._f20b0_, Color.Transparent))
                        row.DefaultCellStyle.BackColor = dbs._f20b0_;
                    // When several rows carry part_nr, the last one becomes selected_row.
                    if (part_nr != null && part_nr == dbs.partno)
                        selected_row = row;
                    result.Add(row);
                }
                // A cancelled run skips sorting and returns null.
                if (worker == null || !worker.CancellationPending) {
                    try {
                        // Rows are sorted only when there is text; otherwise they stay in catalog
                        // order.
                        if (!string.IsNullOrEmpty(text))
                            result.Sort(new RowMatchComparer());
                    } catch {
                    }
                    DataGridViewRow[] array = result.ToArray();
                    if (progress_value != null) progress_value(100);
                    return array;
                }
            }
            catch
            {
            }
            // Progress is also completed on the failure path, so the bar gets hidden.
            if (progress_value != null) progress_value(100);

            return null;
        }
        /// <summary>
        /// Sorts rows by ascending match score, so the closest matches come first.
        /// </summary>
        private class RowMatchComparer : System.Collections.Generic.IComparer<DataGridViewRow>
        {
            public int Compare(DataGridViewRow a, DataGridViewRow b)
            {
                GalriVia.FTFileIO.CatalogArticle d1 = (GalriVia.FTFileIO.CatalogArticle)a.Tag;
                GalriVia.FTFileIO.CatalogArticle d2 = (GalriVia.FTFileIO.CatalogArticle)b.Tag;
                return (d1.match_score - d2.match_score);
            }
        }

        /// <summary>
        /// Orders word groups by size through the difference of their lengths.
        /// </summary>
        public class WordListComparer : System.Collections.Generic.IComparer<string[]>
        {
            public int Compare(string[] x, string[] y)
            {
                return (x.Length-y.Length);
            }
        }

        /// <summary>
        /// Progress callback for BuildRows; both worker.ReportProgress and the progress window's
        /// SetValue fit it.
        /// </summary>
        delegate void SetProgressBarValueDelegate(int val);

        /// <summary>
        /// Stores the spell list path for the current database, or null when the run was cancelled.
        /// </summary>
        void spellListWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled)
            {
                this.spellListFiles[dbIndex] = (string)e.Result;
            }
            else
            {
                this.spellListFiles[dbIndex] = null;
            }
        }
        /// <summary>
        /// Completes the cancel-and-restart cycle: a cancelled run is followed at once by a search
        /// for the current text, so the grid ends up showing the latest input. A finished run fills
        /// the grid, updates the count and the Add button, selects the first row when none is
        /// selected, and refreshes the preview.
        /// </summary>
        void searchWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                // The restart uses the text in the box now, not the text of the cancelled run.
                string text = this.textBoxSearch.Text.Length > 0 ? this.textBoxSearch.Text : null;

                // progress bar
                this.SetProgress(0);

                SearchArgs args;
                args.text = text;
                searchWorker.RunWorkerAsync(args);
            }
            else
            {
                // An exception in the worker empties the grid.
                if (e.Error != null) {
                    this.gridParts.Rows.Clear();
                } else {
                    try {
                        if (e.Result!=null) {
                            DataGridViewRow[] result = (DataGridViewRow[])e.Result;

                            // If nothing matched while matching-only is on, the box is cleared and
                            // disabled. Clearing it raises CheckedChanged, which starts a new
                            // search without the filter.
                            if (result.Length < 1) {
                                if (this.checkBoxMatchingOnly.Checked) {
                                    this.checkBoxMatchingOnly.Checked = false;
                                    this.checkBoxMatchingOnly.Enabled = false;
                                }
                            } else if (this.checkBoxMatchingOnly.Visible) this.checkBoxMatchingOnly.Enabled = true;
                            this.labelCount.Text = result.Length.ToString();
                            this.gridParts.SuspendLayout();
                            this.gridParts.Rows.Clear();
                            this.gridParts.Rows.AddRange(result);
                            // The first row is selected when the new rows carry no selection, so
                            // the preview and the Add button have a row to work with.
                            if (result.Length > 0 && this.gridParts.SelectedRows.Count < 1)
                                result[0].Selected = true;
                            this.buttonAdd.Enabled = this.gridParts.SelectedRows.Count > 0;
                            this.gridParts.ResumeLayout();
                            this.UpdatePreview();
                        }
                    } catch {
                    }
                }
            }
        }

        /// <summary>
        /// Starts a background search for the current text, or null when the box is empty. A
        /// running search is only cancelled here, because RunWorkerAsync cannot be called while the
        /// worker is busy. searchWorker_RunWorkerCompleted then starts the new search.
        /// </summary>
        private void StartSearch()
        {
            if (!loaded || updating) return;
            if (searchWorker.IsBusy)
            {
                searchWorker.CancelAsync();
                return;
            }

            gridParts.Rows.Clear();
            string text = this.textBoxSearch.Text.Length > 0 ? this.textBoxSearch.Text : null;

            // progress bar
            this.SetProgress(0);

            SearchArgs args;
            args.text = text;
            searchWorker.RunWorkerAsync(args);
        }

        /// <summary>
        /// Collects the result before the dialog closes (ButtonOK carries DialogResult OK). In cart
        /// mode, each cart row's amount is read from column 0. An article allowing multiples is
        /// added that many times, up to 100, so amount 3 adds the same object three times; other
        /// articles are added once. In symbol mode, only the first selected row is used. Options
        /// and the chosen database index are saved afterwards.
        /// </summary>
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            this.res_list.Clear();
            try {
                if (this.sym_name == null) {
                    foreach (DataGridViewRow row in gridSelection.Rows) {
                        GalriVia.FTFileIO.CatalogArticle dbs = (GalriVia.FTFileIO.CatalogArticle)row.Tag;
                        try {
                            // An amount that does not parse counts as 0, so a multiple-allowed
                            // article with a bad amount adds nothing.
                            dbs.count = uint.Parse((string)row.Cells[0].Value);
                        } catch {
                            dbs.count = 0;
                        }

                        if (dbs.multiple_allowed) {
                            if (dbs.count > 100) dbs.count = 100;
                            for (int i = 0; i < dbs.count; i++)
                                res_list.Add(dbs);
                        } else {
                            res_list.Add(dbs);
                        }
                    }
                } else {
                    // Symbol mode returns one article: the loop stops after the first selected row
                    // that is processed without an exception.
                    foreach (DataGridViewRow row in this.gridParts.SelectedRows) {
	                    try {
	                        GalriVia.FTFileIO.CatalogArticle dbs = (GalriVia.FTFileIO.CatalogArticle)row.Tag;
	                        if (!string.IsNullOrEmpty(dbs.sym) && dbs.sym.Contains(sym_name)) {
	                            dbs = dbs.Clone();
	                            dbs.sym = sym_name;
	                        }
	                        // Articles with a length range or more than one variant go through
	                        // EditPartOptions, with the amount box hidden, before they are
	                        // inserted.
	                        if (dbs.length_max > 0 || (dbs._fbf7_ != null && dbs._fbf7_.Count > 1)) {
	                            uint cc = 1;
	                            dbs = EditPartOptions(dbs, false, ref cc, null);
	                        }
	                        this.res_list.Add(dbs);
	                        break;
	                    } catch {
	                    }
                    }
				}
            } catch {
				this.res_list.Clear();
			}

			// Save the newly set options back to the object...
			if (options != null)
			{
				// Window state, placement and the fuzzy option are kept for the next time the
				// dialog opens.
				options._f115d_ = this.checkBoxFuzzy.Checked;
				options.doc_template_maximized = (this.WindowState == System.Windows.Forms.FormWindowState.Maximized);
				options.doc_template_minimized = (this.WindowState == System.Windows.Forms.FormWindowState.Minimized);
				options.doc_template_location = this.Location;
				options.doc_template_size = this.Size;
			}
            // The selected database index is handed back to the main window.
            if (this.comboBoxDatabase.SelectedIndex >= 0)
            {
                this.mainForm._f10e1_ = this.comboBoxDatabase.SelectedIndex;
            }
        }
        /// <summary>
        /// Shows PartOptionsDialog for a length range and/or variants and returns the configured
        /// article. On OK with a length range or a selected variant, a Clone gets the variant or an
        /// ident code with the length inserted, the length, an adjusted _f37e3_ and a count, and is
        /// added to list when list is given. Variants with none selected give a Clone without
        /// variants. count receives the typed amount, or 0 when it does not parse. Cancel returns
        /// dbs and count unchanged.
        /// </summary>
        private GalriVia.FTFileIO.CatalogArticle EditPartOptions(GalriVia.FTFileIO.CatalogArticle dbs, bool show_amount, ref uint count, List<GalriVia.FTFileIO.CatalogArticle> list)
        {
            try {
                PartOptionsDialog dlg = new PartOptionsDialog(dbs);
                if (!show_amount) {
                    dlg.textBoxAmount.Visible = dlg.labelAmount.Visible = false;
                } else {
                    dlg.textBoxAmount.Text = count.ToString();
                }
                // The length field starts at length_min, and the range label reads "min..max
                // unit".
                if (dbs.length_max > 0) {
                    dlg.MinValue = dbs.length_min;
                    dlg.MaxValue = dbs.length_max;
                    dlg.textBoxLength.Text = dbs.length_min.ToString();
                    dlg.labelRange.Text = string.Format("{0}..{1} {2}", dbs.length_min, dbs.length_max, dbs.length_unit);
                    dlg.labelLength.Text = SharedResources.TranslateTo(dbs.length_label, this.lang);
                } else {
                    dlg.textBoxLength.Visible = false;
                    dlg.labelRange.Visible = false;
                    dlg.labelLength.Visible = false;
                }
                dlg.labelPartNo.Text = dbs.partno;
                dlg.labelType.Text = dbs.type;
                if (dbs._f940_ != null)
                    dlg.labelIdentCode.Text = dbs._f940_;

                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    if (dbs.length_max > 0 || dlg.SelectedVariant != null)
                    {
                        GalriVia.FTFileIO.CatalogArticle clone = dbs.Clone();
                        dbs = clone;
                        if (dlg.SelectedVariant != null)
                        {
                            dbs._f940_ = dlg.SelectedVariant._f940_;
                            dbs._fbf7_ = new List<GalriVia.FTFileIO.CatalogArticle._c1f2_>(1);
                            dbs._fbf7_.Add(dlg.SelectedVariant.Clone());
                        }
                        else
                        {
                            dbs._fbf7_ = null;
                            if (dbs.length_max > 0)
                            {
                                // Builds the ident code from the type: every "- " gap gets the
                                // length, e.g. type "X-25- -Y" with length 80 gives "X-25-80-Y".
                                // Each following Replace then removes one more space in a run of
                                // spaces before a dash.
                                string identCode = dbs.type.Replace("- ", "-" + dlg.textBoxLength.Text);
                                identCode = identCode.Replace(" -", "-");
                                identCode = identCode.Replace(" -", "-");
                                identCode = identCode.Replace(" -", "-");
                                identCode = identCode.Replace(" -", "-");
                                dbs._f940_ = identCode;
                            }
                        }
                        if (dbs.length_max > 0)
                        {
                            double d = dbs.length_min;
                            try
                            {
                                // Comma and dot decimals are both accepted; an entry that does not
                                // parse falls back to length_min.
                                d = double.Parse(dlg.textBoxLength.Text.Replace(',', '.'), usNumberFormat);
                            }
                            catch
                            {
                                d = dbs.length_min;
                            }
                            dbs.length_s = d.ToString();
                            // _f37e3_ grows by _f37e4_ / 1000 times the length, rounded, e.g. 50 +
                            // round(200 / 1000 * 500) = 150. A _f37e3_ of zero stays zero.
                            if (dbs._f37e3_ > 0)
                                dbs._f37e3_ += Math.Round(dbs._f37e4_ / 1000 * d);
                        }
                        // count starts from _f37fd_ and is overwritten by the typed amount below.
                        dbs.count = dbs._f37fd_;
                        if (list != null)
                            list.Add(dbs);
                    }
                    else if (dbs._fbf7_ != null)
                    {
                        // With variants but none selected, the Clone loses its variant list.
                        GalriVia.FTFileIO.CatalogArticle clone = dbs.Clone();
                        dbs = clone;
                        dbs.count = dbs._f37fd_;
                        dbs._fbf7_ = null;
                    }
                    try
                    {
                        count = uint.Parse(dlg.textBoxAmount.Text);
                    }
                    catch
                    {
                        count = 0;
                    }
                    if (count < 0)
                        count = 0;
                    dbs.count = count;
                    // An amount below 1 takes the article back out of list, so buttonAdd_Click
                    // does not add it.
                    if (count < 1 && list != null)
                        list.Remove(dbs);
                }
            } catch {
            }
            return dbs;
        }

		/// <summary>
		/// Add is enabled for 1 to 99 selected rows. The web link menu is rebuilt from the current
		/// row's _f14c5_ pairs and its items are translated.
		/// </summary>
		private void gridParts_SelectionChanged(object sender, System.EventArgs e)
		{
			buttonAdd.Enabled = gridParts.SelectedRows.Count > 0 && gridParts.SelectedRows.Count<100;
			UpdatePreview();
            webLinkMenu = new DKIXLinkController(lang, "");
            // An exception, e.g. when there is no current row, leaves the menu without links.
            try {
                GalriVia.FTFileIO.CatalogArticle current = (GalriVia.FTFileIO.CatalogArticle)gridParts.CurrentRow.Tag;
                if (current != null && current._f14c5_ != null && current._f14c5_.Count > 0)
                    webLinkMenu.WebLinks = current._f14c5_;
            } catch {
                webLinkMenu.WebLinks = null;
            }
            contextMenuWeb.Items.Clear();
            contextMenuWeb.Items.AddRange(webLinkMenu.GetDKIXLinkMenu());
            GalriVia.SharedResources.TranslateControls(contextMenuWeb.Items);
		}

        /// <summary>
        /// Looks the part number up in imageDb and returns a new bitmap. It returns null when no
        /// data is loaded, the part is missing or reading fails. The data starts with two skipped
        /// bytes and an Int32 marking the end of the index. Then come entries of name (a
        /// BinaryReader string), offset and length up to that end. Names are compared without their
        /// extension.
        /// </summary>
        private Bitmap LoadPartImage(string part_no)
		{
            try {
                if (this.imageDb == null)
                    return null;
                byte[] data = null;
                if (this.imageDb!=null) {
                    using (MemoryStream stream = new MemoryStream(this.imageDb)) {
                        using (BinaryReader reader = new BinaryReader(stream)) {
                            reader.ReadBytes(2);
                            int indexEnd = reader.ReadInt32();
                            while (stream.Position < indexEnd) {
                                string name = reader.ReadString();
                                int offset = reader.ReadInt32();
                                int length = reader.ReadInt32();
                                if (Path.GetFileNameWithoutExtension(name)==part_no) {
                                    // An entry with an offset or length of zero or less stops the
                                    // scan with no image.
                                    if (offset<=0 || length<=0)
                                        break;
                                    stream.Position = offset;
                                    data = new byte[length];
                                    // A short read gives no image.
                                    if (stream.Read(data, 0, length) != length)
                                        return null;
                                    break;
                                }
                            }
                        }
                        if (data!=null) {
                            using (MemoryStream imageStream = new MemoryStream(data)) {
                                using (Bitmap bitmap = new Bitmap(imageStream)) {
                                    // The decoded bitmap is copied, because a GDI+ bitmap needs
                                    // its source stream for its whole lifetime and this stream is
                                    // disposed here.
                                    return new Bitmap(bitmap);
                                }
                            }
                        }
                    }
                }
            } catch {}
            return null;
		}

		/// <summary>
		/// Draws the preview for the current row of gridParts. It shows the part photo when photos
		/// are on and one exists; otherwise the article's symbols from the symbol library, side by
		/// side; otherwise a circuit assembled from the type code. Nothing is drawn without a
		/// symbol library, and an exception leaves the previous image.
		/// </summary>
		private void UpdatePreview()
        {
            if (this.symbolLibrary != null)
            {
                // The preview box's Graphics is used by GetBitmap and disposed at the end.
                Graphics graphics = this.PreviewBox.CreateGraphics();
                try
                {
                    if (gridParts.CurrentRow != null)
                    {
                        GalriVia.FTFileIO.CatalogArticle dbs = (GalriVia.FTFileIO.CatalogArticle)this.gridParts.CurrentRow.Tag;

                        bool drawn = false;
                        if (showPhoto) {
                            try {
                                Bitmap image = null;
                                using (Bitmap original = LoadPartImage(dbs.partno)) {
                                    if (original != null) {
                                        int width = PreviewBox.ClientSize.Width;
                                        int height = PreviewBox.ClientSize.Height;
                                        float wf = width;
                                        float hf = height;
                                        // Scales the photo to fit while keeping its aspect ratio,
                                        // centered on white: a 400x400 photo in a 200x100 box is
                                        // drawn at 100x100 at (50, 0).
                                        if (((float)original.Width) / wf > ((float)original.Height) / hf)
                                            hf = ((float)original.Height) * wf / ((float)original.Width);
                                        else
                                            wf = ((float)original.Width) * hf / ((float)original.Height);
                                        image = new Bitmap(width, height);
                                        using (Graphics gfx = Graphics.FromImage(image)) {
                                            gfx.Clear(Color.White);
                                            gfx.DrawImage(original, (width-wf)/2, (height-hf)/2, wf, hf);
                                        }
                                        PreviewBox.Image = image;
                                        drawn = true;
                                    }
                                }
                                if (image==null)
                                    drawn = false;
                            } catch {
                                drawn = false;
                            }
                        }

                        if (!drawn) {
                            // Symbols in sym are separated by ';'. When sym_name is set, only the
                            // symbol equal to it is drawn.
                            string[] symbols = dbs.sym.Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                            GalriVia.FTCircuit circuit = new FTCircuit(mainForm._f808_);
                            foreach (string s in symbols) {
                                if (String.IsNullOrEmpty(sym_name) || !(sym_name != s)) {
                                    GalriVia.FTCircuit symbolCircuit = this.symbolLibrary._f74f_(s);
                                    if (symbolCircuit != null) {
                                        if (circuit == null) {
                                            circuit.Components = symbolCircuit.Clone(true, true, true);
                                        } else {
                                            GalriVia.FTCircuit part;
                                            part = new FTCircuit(mainForm._f808_);
                                            part.Components = symbolCircuit.Clone(true, true, true);
                                            RectangleD ext = circuit.GetRealExtent();
                                            foreach (FTComponent comp in part.Components) {
                                                // Each further symbol is shifted 16 units to the
                                                // right of the extent of the circuit built so far.
                                                comp.GraphProps.origin.X += ext.Right + 16;
                                            }
                                            circuit.Components.AddRange(part.Components);
                                        }
                                    }
                                }
                            }

                            // Assemble the symbol from the type code if required //
                            try {
                                // Assembly from the type code runs in cart mode when the
                                // preview_ident_code option is on, or whenever no symbol was
                                // found. It needs a type, no config code, and an _f940_ that is
                                // empty or equals the type.
                                if ((mainForm.SharedSettings.preview_ident_code && string.IsNullOrEmpty(sym_name)) || circuit.Components.Count < 1) {
                                    if (!string.IsNullOrEmpty(dbs.type) && string.IsNullOrEmpty(dbs.config_code) && (string.IsNullOrEmpty(dbs._f940_) || dbs._f940_ == dbs.type)) {
                                        string message;
                                        GalriVia.FTCircuit.ComponentList<FTComponent> components = mainForm.ComponentLibraryWindow.AssembleIdentCode(dbs.type, false, 1, null, out message, true);
                                        if (components != null) circuit = new FTCircuit(mainForm._f808_, components);
                                    }
                                }
                            } catch {
                                // An assembly failure clears the circuit, so the preview goes
                                // blank.
                                circuit = null;
                            }

                            if (circuit != null) {
                                Bitmap b = circuit.GetBitmap(graphics, this.PreviewBox.ClientSize.Width, this.PreviewBox.ClientSize.Height, 0f);
                                this.PreviewBox.Image = b;
                            } else {
                                this.PreviewBox.Image = null;
                            }
                        }
                    }
                    else
                    {
                        this.PreviewBox.Image = null;
                    }
                }
                catch
                {
                }
                graphics.Dispose();
            }
        }

        /// <summary>
        /// A double-click adds the row to the cart in cart mode. In symbol mode it accepts and
        /// closes, calling buttonOK_Click itself because no button click takes place.
        /// </summary>
        private void gridParts_CellMouseDoubleClick(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
			if (e.RowIndex >= 0) {
				if (sym_name == null) {
	                buttonAdd_Click(sender, e);
				} else {
	                this.DialogResult = System.Windows.Forms.DialogResult.OK;
	                this.buttonOK_Click(sender, e);
	                this.Close();
				}
			}
        }

        /// <summary>
        /// Runs only after Form_Load has measured both margins. The result grid keeps its margins
        /// in both directions; the cart grid keeps its margin only in width.
        /// </summary>
        private void Form_Resize(object sender, System.EventArgs e)
        {
            if (this.searchGridMargin.Height > 0 && this.cartGridMargin.Height > 0) {
                this.gridParts.Size = Size - this.searchGridMargin;
                this.gridSelection.Size = new Size(Size.Width - this.cartGridMargin.Width, this.gridSelection.Size.Height);
            }
        }

        /// <summary>
        /// Cancels running workers. Temporary spell lists are deleted only when the spell worker is
        /// idle.
        /// </summary>
        private void Form_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (searchWorker.IsBusy)
                searchWorker.CancelAsync();
            if (customDbWorker.IsBusy)
                customDbWorker.CancelAsync();
            if (spellListWorker.IsBusy)
            {
                spellListWorker.CancelAsync();
            }
            else
            {
                // Only files marked temporary are deleted; spell lists reused from the shared
                // folder stay.
                for (int i=0; i<dbLists.Length; i++) {
                    if (spellListIsTemp[i] && spellListFiles[i] != null)
                    {
                        try
                        {
                            File.Delete(spellListFiles[i]);
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Moves the selected result rows into cart_list, then rebuilds the selection grid's
        /// columns and rows from it. A plain article not yet in the cart is added with count
        /// _f37fd_. An article already in the cart, or one with a length range or variants, goes
        /// through EditPartOptions with its current count plus _f37fd_. The returned article is
        /// added when it is new and has a positive count.
        /// </summary>
        private void buttonAdd_Click(object sender, System.EventArgs e)
        {
            try {
                foreach (DataGridViewRow row in this.gridParts.SelectedRows) {
	                GalriVia.FTFileIO.CatalogArticle dbs = (GalriVia.FTFileIO.CatalogArticle)row.Tag;
	                if (!cart_list.Contains(dbs) && dbs.length_max <= 0 && dbs._fbf7_ == null )
	                {
	                    dbs.count = dbs._f37fd_;
	                    cart_list.Add(dbs);
	                }
	                else
	                {
	                    uint count;
	                    uint count2 = dbs.count;
	                    count = count2 + dbs._f37fd_;
	                    dbs = EditPartOptions(dbs, true, ref count, cart_list);
	                    if (!cart_list.Contains(dbs) && dbs.count > 0)
	                        cart_list.Add(dbs);
	                }
				}
            } catch {
            }
            this.updating = true;
            try {
                this.gridSelection.SuspendLayout();
                // Cleared while updating holds (SetupColumns resets it), so gridSelection_RowsRemoved
                // does not rebuild cart_list from the emptied grid (Mono raises it even for no rows).
                this.gridSelection.Rows.Clear();
                SetupColumns(this.gridSelection, this.cart_list);
                DataGridViewRow selected;
                // Cart rows pass through the same matching-only and country filters as search
                // results, in cart mode so the amount column shows each count.
                DataGridViewRow[] rows = BuildRows(null, null, this.cart_list, translations, true, maxItems, null, out selected);
                this.gridSelection.Rows.AddRange(rows);
                this.gridSelection.ResumeLayout();
            } catch {
            }
            this.updating = false;
        }

        /// <summary>
        /// When rows are deleted, cart_list is rebuilt from the remaining rows with amounts from
        /// column 0. Counts of catalog articles no longer in the cart are reset, and OK stays
        /// enabled only while rows remain.
        /// </summary>
        private void gridSelection_RowsRemoved(object sender, System.Windows.Forms.DataGridViewRowsRemovedEventArgs e)
        {
            try {
                if (!this.updating) {
                    this.cart_list.Clear();
                    GalriVia.FTFileIO.CatalogArticle dbs;
                    foreach (DataGridViewRow row in this.gridSelection.Rows) {
                        dbs = (GalriVia.FTFileIO.CatalogArticle)row.Tag;
                        try {
                            dbs.count = uint.Parse((string)row.Cells[0].Value);
                        } catch {
                            dbs.count = 0;
                        }
                        this.cart_list.Add(dbs);
                    }
                    // Counts are stored on the catalog articles, so articles that left the cart
                    // are reset to 0.
                    foreach (GalriVia.FTFileIO.CatalogArticle entry in this.dbList) {
                        if (!this.cart_list.Contains(entry))
                            entry.count = 0;
                    }
                    this.ButtonOK.Enabled = (this.gridSelection.Rows.Count > 0);
                }
            } catch {
            }
        }

        /// <summary>
        /// Applies an edited amount. 0 removes the row and the article from the cart; a positive
        /// number becomes the article's count. Text that is not an unsigned integer, such as "-1"
        /// or "abc", marks the cell with an error and leaves the count as it was.
        /// </summary>
        private void gridSelection_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            this.error = false;
			if (e.RowIndex >= 0 && e.ColumnIndex == 0) {
                DataGridViewCell cell = ((DataGridView)sender).Rows[e.RowIndex].Cells[e.ColumnIndex];
                try {
					// An empty cell counts as 0 and removes the article.
					uint cc = cell.Value == null ? 0 : uint.Parse(cell.Value.ToString());
                    if (cc < 1) {
                        ((GalriVia.FTFileIO.CatalogArticle)((DataGridView)sender).Rows[e.RowIndex].Tag).count = 0;
                        this.cart_list.Remove((GalriVia.FTFileIO.CatalogArticle)((DataGridView)sender).Rows[e.RowIndex].Tag);
                        this.gridSelection.Rows.RemoveAt(e.RowIndex);
                    } else {
                        ((GalriVia.FTFileIO.CatalogArticle)((DataGridView)sender).Rows[e.RowIndex].Tag).count = cc;
                    }
                    cell.ErrorText = null;
                } catch {
                    cell.ErrorText = "Error";
                    this.error = true;
                }
            }
        }

        /// <summary>
        /// Each keystroke starts a search, or cancels the running one so it restarts.
        /// </summary>
        private void textBoxSearch_TextChanged(object sender, System.EventArgs e)
        {
            StartSearch();
        }

        /// <summary>
        /// ItemCheck fires before the state changes, so e.NewValue holds the new state. That state
        /// is saved to the search column list, and a search restarts when there is text.
        /// </summary>
        private void checkedListBoxAttributes_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {
            if (!updating)
            {
                try
                {
                    AttributeItem item = (AttributeItem)checkedListBoxAttributes.Items[e.Index];
                    string aid = item.id;
                    if (e.NewValue == CheckState.Checked) {
                        if (!options.doc_template_search_columns.Contains(aid))
                            options.doc_template_search_columns.Add(aid);
                    } else {
                        if (options.doc_template_search_columns.Contains(aid))
                            options.doc_template_search_columns.Remove(aid);
                    }
                }
                catch
                {
                }
                if (textBoxSearch.Text != null && textBoxSearch.Text.Length > 0)
                    StartSearch();
            }
        }

        /// <summary>
        /// Fuzzy mode only changes results when there is text.
        /// </summary>
        private void checkBoxFuzzy_CheckedChanged(object sender, System.EventArgs e)
        {
            if (textBoxSearch.Text != null && textBoxSearch.Text.Length > 0)
                this.StartSearch();
        }
        /// <summary>
        /// Closes the progress window the first time the dialog is activated or shown; later calls
        /// find it null.
        /// </summary>
        private void Form_Activated(object sender, System.EventArgs e)
        {
            try {
                if (progressDialog != null) {
                    progressDialog.Hide();
                    progressDialog.Dispose();
                    progressDialog = null;
                }
            } catch {
            }
        }

        /// <summary>
        /// Sorting for both grids, chosen by column id. Amount and part number sort numerically
        /// when both cells parse as integers; otherwise the grid's default order applies. The
        /// _f2f7d_ column sorts as numbers, the _f2f61_ column by double cell values, and all
        /// others by culture-aware string comparison with null treated as empty.
        /// </summary>
        private void grid_SortCompare(object sender, System.Windows.Forms.DataGridViewSortCompareEventArgs e)
        {
            string s = (string)e.Column.Tag;
            if (s == "~DKIAmountOfItems" || s == GalriVia.FTConst._f2f5b_) {
                try {
                    int i1; int i2;
                    if (Int32.TryParse((string)e.CellValue1, out i1) && Int32.TryParse((string)e.CellValue2, out i2)) {
                        e.SortResult = i1 - i2;
                        e.Handled = true;
                    }
                } catch {
                }
            } else if (s == GalriVia.FTConst._f2f7d_) {
                try {
                    // A price containing any of these characters (letters other than e and E, plus
                    // '~', '/' and '*') counts as -1, so such text sorts before numbers. The
                    // difference is scaled by 100 and truncated: 12.5 against 10 gives 250, and
                    // differences below 0.01 compare as equal.
                    char[] brk = "~abcdfghijklmnopqrstuvwxyzABCDFGHIJKLMNOPQRSTUVWXYZ/*".ToCharArray();
                    double v1 = -1;
                    double v2 = -1;
                    if (((string)e.CellValue1).IndexOfAny(brk)<0)
                        v1 = Double.Parse(((string)e.CellValue1).Replace(',', '.'), usNumberFormat);
                    if (((string)e.CellValue2).IndexOfAny(brk)<0)
                        v2 = Double.Parse(((string)e.CellValue2).Replace(',', '.'), usNumberFormat);
                    e.SortResult = (int)((v1 - v2)*100);
                    e.Handled = true;
                } catch {
                }
            } else if (s == GalriVia.FTConst._f2f61_) {
                try {
                    // BuildRows stores _f14c3_ in these cells. If the cast fails, the grid's
                    // default comparison is used.
                    e.SortResult = (int)((double)e.CellValue1*100-(double)e.CellValue2*100);
                    e.Handled = true;
                } catch {
                }
            } else {
                try {
                    string t1 = e.CellValue1 == null ? "" : e.CellValue1.ToString();
                    string t2 = e.CellValue2 == null ? "" : e.CellValue2.ToString();
                    e.SortResult = string.Compare(t1, t2);
                    e.Handled = true;
                } catch {
                }
            }
        }

        /// <summary>
        /// Saves the result grid's widths and display order by column id after the user changes
        /// them. It is skipped while updating, i.e. while SetupColumns rebuilds columns, and for a
        /// one-column grid such as the designer's initial one.
        /// </summary>
        private void gridParts_ColumnChanged(object sender, System.Windows.Forms.DataGridViewColumnEventArgs e)
        {
			if (!updating) {
				try {
					if (gridParts.ColumnCount > 1) {
                        // The saved maps are cleared first, so they mirror exactly the current
                        // columns.
                        options.doc_template_column_widths.Clear();
                        options.doc_template_column_indices.Clear();
                        foreach (DataGridViewColumn col in this.gridParts.Columns) {
                            options.doc_template_column_widths.Add(((string)col.Tag), col.Width);
                            options.doc_template_column_indices.Add(((string)col.Tag), col.DisplayIndex);
                        }
					}
				} catch {
				}
			}
        }

        /// <summary>
        /// Same for the cart grid, saved under the selection keys.
        /// </summary>
        private void gridSelection_ColumnChanged(object sender, System.Windows.Forms.DataGridViewColumnEventArgs e)
        {
			if (!updating) {
				try {
					if (gridSelection.ColumnCount > 1) {
                        options.doc_template_selection_widths.Clear();
                        options.doc_template_selection_indices.Clear();
                        foreach (DataGridViewColumn col in this.gridSelection.Columns) {
                            options.doc_template_selection_widths.Add(((string)col.Tag), col.Width);
                            options.doc_template_selection_indices.Add(((string)col.Tag), col.DisplayIndex);
                        }
					}
				} catch {
				}
			}
        }

        /// <summary>
        /// Removes the selected cart rows, then rebuilds cart_list from the rows that remain and
        /// resets counts of articles no longer in it.
        /// </summary>
        private void buttonRemove_Click(object sender, EventArgs e)
        {
            try {
                foreach (DataGridViewRow row in this.gridSelection.SelectedRows) {
                    this.gridSelection.Rows.Remove(row);
				}
				// Each Remove above already raised RowsRemoved; this pass rebuilds cart_list once
				// more from the final rows.
				if (!updating) {
			        this.cart_list.Clear();
			        foreach (DataGridViewRow row in this.gridSelection.Rows)
			        {
			            GalriVia.FTFileIO.CatalogArticle dbs = (GalriVia.FTFileIO.CatalogArticle)row.Tag;
			            try {
			                dbs.count = uint.Parse((string)row.Cells[0].Value);
			            } catch {
			                dbs.count = 0;
			            }
			            this.cart_list.Add(dbs);
			        }
			        foreach (GalriVia.FTFileIO.CatalogArticle entry in this.dbList)
			        {
			            if (!this.cart_list.Contains(entry))
			                entry.count = 0;
			        }
				}
			} catch {
			}
		}

        private void gridSelection_SelectionChanged(object sender, System.EventArgs e)
        {
            this.buttonRemove.Enabled = this.gridSelection.SelectedRows.Count > 0;
        }

        private void buttonHelp_Click(object sender, System.EventArgs e)
        {
            GalriVia.SharedResources.OpenHelp(this, "dialog-insert-dki-sym");
        }
        /// <summary>
        /// Cancels the default help handling so that only the dialog's help topic opens.
        /// </summary>
        private void HelpButtonClicked(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
            this.buttonHelp_Click(sender, new EventArgs());
        }

        /// <summary>
        /// In cart mode, OK is enabled once the cart has at least one row.
        /// </summary>
        private void gridSelection_RowsAdded(object sender, System.Windows.Forms.DataGridViewRowsAddedEventArgs e)
        {
            this.ButtonOK.Enabled = this.gridSelection.Rows.Count > 0;
        }

        /// <summary>
        /// StartSearch returns until loaded is set, so the fallbacks in Form_Load start no
        /// searches.
        /// </summary>
        private void checkBoxMatchingOnly_CheckedChanged(object sender, System.EventArgs e)
        {
            StartSearch();
        }

        /// <summary>
        /// Switches the database being searched. It is ignored before load and while the spell
        /// worker runs, since that worker reads dbIndex. A list not loaded yet is loaded
        /// synchronously after the background loader is cancelled; if loading fails, the previous
        /// list stays. Columns, spell list and attributes are then rebuilt for the new list and a
        /// search starts.
        /// </summary>
        private void comboBoxDatabase_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!loaded) return;
            if (spellListWorker.IsBusy) return;
            if (searchWorker.IsBusy) searchWorker.CancelAsync();
            checkBoxMatchingOnly.Enabled = true;
            try
            {
                dbIndex = comboBoxDatabase.SelectedIndex;
                if (dbLists[dbIndex].list == null)
                {
                    if (this.customDbWorker.IsBusy)
                        customDbWorker.CancelAsync();
                    dbLists[dbIndex].list = mainForm.LoadCustomDb(dbLists[dbIndex].file_name, null);
                }
                if (this.dbLists[dbIndex].list != null)
                {
                    // Selecting the list already shown changes nothing more.
                    if (object.ReferenceEquals(dbList, dbLists[dbIndex].list)) return;
                    dbList = dbLists[dbIndex].list;
                    SetupColumns(gridParts, dbList);
                    if (spellListFiles[dbIndex] == null)
                    {
                        spellListFiles[dbIndex] = CreateSpellList(dbIndex);
                    }
                    FillAttributeList();
                    StartSearch();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Releases the spell helper after the dialog has closed.
        /// </summary>
        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            smart_spell.Dispose();
        }

        /// <summary>
        /// Finds the grid that opened the context menu, whether sender is the menu itself or one of
        /// its items, and returns the article of that grid's current row, or null.
        /// </summary>
        private GalriVia.FTFileIO.CatalogArticle GetContextPart(object sender)
        {
            try
            {
                DataGridView owner = sender is ContextMenuStrip ? (DataGridView)((ContextMenuStrip)sender).SourceControl : (DataGridView)((ContextMenuStrip)((ToolStripMenuItem)sender).Owner).SourceControl;
                DataGridViewRow row = owner.CurrentRow;
                if (row != null && row.Tag != null && row.Tag is GalriVia.FTFileIO.CatalogArticle)
                {
                    GalriVia.FTFileIO.CatalogArticle ci = (GalriVia.FTFileIO.CatalogArticle)row.Tag;
                    return ci;
                }
            }
            catch
            {
            }
            return null;
        }
        private string GetContextPartNumber(object sender)
        {
            try
            {
                GalriVia.FTFileIO.CatalogArticle ci = GetContextPart(sender);
                if (ci!=null && !string.IsNullOrEmpty(ci.partno))
                    return ci.partno;
            }
            catch
            {
            }
            return null;
        }
        private System.Collections.Generic.List<string[]> GetCurrentWebLinks(object sender)
        {
            try
            {
                GalriVia.FTFileIO.CatalogArticle ci = GetContextPart(sender);
                if (ci != null && ci._f14c5_ != null)
                    return ci._f14c5_;
            }
            catch
            {
            }
            return null;
        }
        /// <summary>
        /// Returns the value of the first property pair whose key is FTConst._f2f58_, or null.
        /// </summary>
        private string GetContextManufacturer(object sender)
        {
            try
            {
                GalriVia.FTFileIO.CatalogArticle ci = GetContextPart(sender);
                if (ci != null && ci._f14c5_!=null) {
                    foreach (string[] s in ci._f14c5_) if (s.Length>1 && s[0]==FTConst._f2f58_)
                        return s[1];
                }
            }
            catch
            {
            }
            return null;
        }
        /// <summary>
        /// Prepares the link menu for the grid it opens on, using the current article's part number
        /// and links. Active is set only when the manufacturer property is empty or equals one
        /// fixed name. Without a part number the menu is disabled.
        /// </summary>
        private void contextMenuWeb_Opening(object sender, CancelEventArgs e)
        {
            webLinkMenu.PartNumber = "";
            webLinkMenu.WebLinks = null;
            string pn = GetContextPartNumber(sender);
            if (pn != null)
            {
                webLinkMenu.PartNumber = pn;
                webLinkMenu.WebLinks = GetCurrentWebLinks(sender);
                string manufacturer = GetContextManufacturer(sender);
                webLinkMenu.Active = string.IsNullOrEmpty(manufacturer) || manufacturer.ToUpper() == "ZALLEVIA";
            }
            contextMenuWeb.Enabled = !String.IsNullOrEmpty(pn);
        }

        private void PreviewBox_Click(object sender, EventArgs e)
        {
        }

        private void checkBoxShowPhoto_CheckedChanged(object sender, EventArgs e)
        {
            showPhoto = checkBoxShowPhoto.Checked;
            UpdatePreview();
        }

        /// <summary>
        /// Copy is offered only while the preview shows an image.
        /// </summary>
        private void contextMenuPreview_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                contextMenuPreview.Enabled = PreviewBox.Image != null;
            }
            catch
            {
                contextMenuPreview.Enabled = false;
            }
        }

        /// <summary>
        /// Copies the preview image; passing true keeps the data on the clipboard after the
        /// application exits.
        /// </summary>
        private void toolStripMenuItemCopy_Click(object sender, EventArgs e)
        {
			try {
                if (PreviewBox.Image != null) {
				    DataObject data = new DataObject();
				    data.SetImage(PreviewBox.Image);
				    Clipboard.Clear();
				    Clipboard.SetDataObject(data, true);
                }
			} catch {
			}
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer's components container, which owns both context menus.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


        /// <summary>
        /// Creates and places the controls and wires every handler the dialog uses. Each grid
        /// starts with a single column, which SetupColumns replaces in Form_Load. OK and Cancel
        /// carry dialog results and are the accept and cancel buttons. Texts are resource keys that
        /// the constructor translates.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxMatchingOnly = new System.Windows.Forms.CheckBox();
            this.checkBoxFuzzy = new System.Windows.Forms.CheckBox();
            this.checkedListBoxAttributes = new System.Windows.Forms.CheckedListBox();
            this.textBoxSearch = new System.Windows.Forms.TextBox();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.gridParts = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuWeb = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItemDocuments = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemDataSheet = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemAccessories = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemCAD = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemPhoto = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemSymbol = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemLineDrawing = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemSpareParts = new System.Windows.Forms.ToolStripMenuItem();
            this.gridSelection = new System.Windows.Forms.DataGridView();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PreviewBox = new System.Windows.Forms.PictureBox();
            this.contextMenuPreview = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.labelCount = new System.Windows.Forms.Label();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxDatabase = new System.Windows.Forms.ComboBox();
            this.checkBoxShowPhoto = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridParts)).BeginInit();
            this.contextMenuWeb.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSelection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PreviewBox)).BeginInit();
            this.contextMenuPreview.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(524, 571);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.TabIndex = 10;
            this.ButtonCancel.Text = "~ButtonCancel";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            // 
            // ButtonOK
            // 
            this.ButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonOK.Location = new System.Drawing.Point(443, 571);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(75, 23);
            this.ButtonOK.TabIndex = 9;
            this.ButtonOK.Text = "~ButtonOK";
            this.ButtonOK.UseVisualStyleBackColor = true;
            this.ButtonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBoxMatchingOnly);
            this.groupBox1.Controls.Add(this.checkBoxFuzzy);
            this.groupBox1.Controls.Add(this.checkedListBoxAttributes);
            this.groupBox1.Controls.Add(this.textBoxSearch);
            this.groupBox1.Location = new System.Drawing.Point(240, 33);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(376, 149);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "~LabelSearchItem";
            // 
            // checkBoxMatchingOnly
            // 
            this.checkBoxMatchingOnly.AutoSize = true;
            this.checkBoxMatchingOnly.Location = new System.Drawing.Point(6, 130);
            this.checkBoxMatchingOnly.Name = "checkBoxMatchingOnly";
            this.checkBoxMatchingOnly.Size = new System.Drawing.Size(214, 17);
            this.checkBoxMatchingOnly.TabIndex = 3;
            this.checkBoxMatchingOnly.Text = "~OptionShowPartsMatchingSymbolOnly";
            this.checkBoxMatchingOnly.UseVisualStyleBackColor = true;
            this.checkBoxMatchingOnly.CheckedChanged += new System.EventHandler(this.checkBoxMatchingOnly_CheckedChanged);
            // 
            // checkBoxFuzzy
            // 
            this.checkBoxFuzzy.AutoSize = true;
            this.checkBoxFuzzy.Location = new System.Drawing.Point(206, 21);
            this.checkBoxFuzzy.Name = "checkBoxFuzzy";
            this.checkBoxFuzzy.Size = new System.Drawing.Size(120, 17);
            this.checkBoxFuzzy.TabIndex = 1;
            this.checkBoxFuzzy.Text = "~LabelFuzzySearch";
            this.checkBoxFuzzy.UseVisualStyleBackColor = true;
            this.checkBoxFuzzy.CheckedChanged += new System.EventHandler(this.checkBoxFuzzy_CheckedChanged);
            // 
            // checkedListBoxAttributes
            // 
            this.checkedListBoxAttributes.CheckOnClick = true;
            this.checkedListBoxAttributes.FormattingEnabled = true;
            this.checkedListBoxAttributes.Location = new System.Drawing.Point(6, 45);
            this.checkedListBoxAttributes.Name = "checkedListBoxAttributes";
            this.checkedListBoxAttributes.Size = new System.Drawing.Size(364, 79);
            this.checkedListBoxAttributes.TabIndex = 2;
            this.checkedListBoxAttributes.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBoxAttributes_ItemCheck);
            // 
            // textBoxSearch
            // 
            this.textBoxSearch.Location = new System.Drawing.Point(6, 19);
            this.textBoxSearch.Name = "textBoxSearch";
            this.textBoxSearch.Size = new System.Drawing.Size(194, 20);
            this.textBoxSearch.TabIndex = 0;
            this.textBoxSearch.TextChanged += new System.EventHandler(this.textBoxSearch_TextChanged);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonAdd.Location = new System.Drawing.Point(210, 388);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(272, 23);
            this.buttonAdd.TabIndex = 4;
            this.buttonAdd.Text = "~ButtonAddToSelection";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(106, 571);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(333, 23);
            this.progressBar.TabIndex = 8;
            // 
            // gridParts
            // 
            this.gridParts.AllowUserToAddRows = false;
            this.gridParts.AllowUserToDeleteRows = false;
            this.gridParts.AllowUserToOrderColumns = true;
            this.gridParts.AllowUserToResizeRows = false;
            this.gridParts.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridParts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridParts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1});
            this.gridParts.ContextMenuStrip = this.contextMenuWeb;
            this.gridParts.Location = new System.Drawing.Point(12, 188);
            this.gridParts.Name = "gridParts";
            this.gridParts.ReadOnly = true;
            this.gridParts.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridParts.Size = new System.Drawing.Size(668, 192);
            this.gridParts.TabIndex = 3;
            this.gridParts.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridParts_CellMouseDoubleClick);
            this.gridParts.ColumnDisplayIndexChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.gridParts_ColumnChanged);
            this.gridParts.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.gridParts_ColumnChanged);
            this.gridParts.SelectionChanged += new System.EventHandler(this.gridParts_SelectionChanged);
            this.gridParts.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.grid_SortCompare);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "Column1";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 625;
            // 
            // contextMenuWeb
            // 
            this.contextMenuWeb.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemDocuments,
            this.menuItemDataSheet,
            this.menuItemAccessories,
            this.menuItemCAD,
            this.menuItemPhoto,
            this.menuItemSymbol,
            this.menuItemLineDrawing,
            this.menuItemSpareParts});
            this.contextMenuWeb.Name = "contextMenuWeb";
            this.contextMenuWeb.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.contextMenuWeb.Size = new System.Drawing.Size(228, 180);
            this.contextMenuWeb.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuWeb_Opening);
            // 
            // menuItemDocuments
            // 
            this.menuItemDocuments.Name = "menuItemDocuments";
            this.menuItemDocuments.Size = new System.Drawing.Size(227, 22);
            this.menuItemDocuments.Text = "~DKIWebDocuments";
            // 
            // menuItemDataSheet
            // 
            this.menuItemDataSheet.Name = "menuItemDataSheet";
            this.menuItemDataSheet.Size = new System.Drawing.Size(227, 22);
            this.menuItemDataSheet.Text = "~DKIWebDataSheet";
            // 
            // menuItemAccessories
            // 
            this.menuItemAccessories.Name = "menuItemAccessories";
            this.menuItemAccessories.Size = new System.Drawing.Size(227, 22);
            this.menuItemAccessories.Text = "~DKIWebAccessories";
            // 
            // menuItemCAD
            // 
            this.menuItemCAD.Name = "menuItemCAD";
            this.menuItemCAD.Size = new System.Drawing.Size(227, 22);
            this.menuItemCAD.Text = "~DKIWebCAD";
            // 
            // menuItemPhoto
            // 
            this.menuItemPhoto.Name = "menuItemPhoto";
            this.menuItemPhoto.Size = new System.Drawing.Size(227, 22);
            this.menuItemPhoto.Text = "~DKIWebPartImagePhoto";
            // 
            // menuItemSymbol
            // 
            this.menuItemSymbol.Name = "menuItemSymbol";
            this.menuItemSymbol.Size = new System.Drawing.Size(227, 22);
            this.menuItemSymbol.Text = "~DKIWebPartImageSymbol";
            // 
            // menuItemLineDrawing
            // 
            this.menuItemLineDrawing.Name = "menuItemLineDrawing";
            this.menuItemLineDrawing.Size = new System.Drawing.Size(227, 22);
            this.menuItemLineDrawing.Text = "~DKIWebPartImageLineDraw";
            // 
            // menuItemSpareParts
            // 
            this.menuItemSpareParts.Name = "menuItemSpareParts";
            this.menuItemSpareParts.Size = new System.Drawing.Size(227, 22);
            this.menuItemSpareParts.Text = "~DKIWebSpareParts";
            // 
            // gridSelection
            // 
            this.gridSelection.AllowUserToAddRows = false;
            this.gridSelection.AllowUserToOrderColumns = true;
            this.gridSelection.AllowUserToResizeRows = false;
            this.gridSelection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridSelection.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridSelection.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column2});
            this.gridSelection.ContextMenuStrip = this.contextMenuWeb;
            this.gridSelection.Location = new System.Drawing.Point(12, 415);
            this.gridSelection.Name = "gridSelection";
            this.gridSelection.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridSelection.Size = new System.Drawing.Size(668, 150);
            this.gridSelection.TabIndex = 6;
            this.gridSelection.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridSelection_CellValueChanged);
            this.gridSelection.ColumnDisplayIndexChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.gridSelection_ColumnChanged);
            this.gridSelection.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.gridSelection_ColumnChanged);
            this.gridSelection.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.gridSelection_RowsAdded);
            this.gridSelection.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.gridSelection_RowsRemoved);
            this.gridSelection.SelectionChanged += new System.EventHandler(this.gridSelection_SelectionChanged);
            this.gridSelection.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.grid_SortCompare);
            // 
            // Column2
            // 
            this.Column2.HeaderText = "Column2";
            this.Column2.Name = "Column2";
            this.Column2.Width = 625;
            // 
            // PreviewBox
            // 
            this.PreviewBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PreviewBox.ContextMenuStrip = this.contextMenuPreview;
            this.PreviewBox.Location = new System.Drawing.Point(12, 12);
            this.PreviewBox.Name = "PreviewBox";
            this.PreviewBox.Size = new System.Drawing.Size(222, 145);
            this.PreviewBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.PreviewBox.TabIndex = 19;
            this.PreviewBox.TabStop = false;
            this.PreviewBox.Click += new System.EventHandler(this.PreviewBox_Click);
            // 
            // contextMenuPreview
            // 
            this.contextMenuPreview.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemCopy});
            this.contextMenuPreview.Name = "contextMenuPreview";
            this.contextMenuPreview.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.contextMenuPreview.Size = new System.Drawing.Size(166, 26);
            this.contextMenuPreview.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuPreview_Opening);
            // 
            // menuItemCopy
            // 
            this.menuItemCopy.Image = global::EvviVan.Properties.Resources.MenuItemCopy_Image;
            this.menuItemCopy.Name = "menuItemCopy";
            this.menuItemCopy.Size = new System.Drawing.Size(165, 22);
            this.menuItemCopy.Text = "~MenuItemCopy";
            this.menuItemCopy.Click += new System.EventHandler(this.toolStripMenuItemCopy_Click);
            // 
            // labelCount
            // 
            this.labelCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCount.Location = new System.Drawing.Point(581, 393);
            this.labelCount.Name = "labelCount";
            this.labelCount.Size = new System.Drawing.Size(99, 13);
            this.labelCount.TabIndex = 5;
            this.labelCount.Text = "0";
            this.labelCount.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // buttonRemove
            // 
            this.buttonRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonRemove.Location = new System.Drawing.Point(12, 571);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(88, 23);
            this.buttonRemove.TabIndex = 7;
            this.buttonRemove.Text = "~ButtonRemove";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.Location = new System.Drawing.Point(605, 571);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(75, 23);
            this.buttonHelp.TabIndex = 11;
            this.buttonHelp.Text = "~ButtonHelp";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(243, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(124, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "~LabelProductDataBase";
            // 
            // comboBoxDatabase
            // 
            this.comboBoxDatabase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDatabase.FormattingEnabled = true;
            this.comboBoxDatabase.Location = new System.Drawing.Point(407, 6);
            this.comboBoxDatabase.Name = "comboBoxDatabase";
            this.comboBoxDatabase.Size = new System.Drawing.Size(209, 21);
            this.comboBoxDatabase.TabIndex = 2;
            this.comboBoxDatabase.SelectedIndexChanged += new System.EventHandler(this.comboBoxDatabase_SelectedIndexChanged);
            // 
            // checkBoxShowPhoto
            // 
            this.checkBoxShowPhoto.AutoSize = true;
            this.checkBoxShowPhoto.Location = new System.Drawing.Point(12, 163);
            this.checkBoxShowPhoto.Name = "checkBoxShowPhoto";
            this.checkBoxShowPhoto.Size = new System.Drawing.Size(153, 17);
            this.checkBoxShowPhoto.TabIndex = 20;
            this.checkBoxShowPhoto.Text = "~OptionShowSymbolPhoto";
            this.checkBoxShowPhoto.UseVisualStyleBackColor = true;
            this.checkBoxShowPhoto.CheckedChanged += new System.EventHandler(this.checkBoxShowPhoto_CheckedChanged);
            // 
            // FormInsertFromDKI
            // 
            this.AcceptButton = this.ButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(692, 606);
            this.Controls.Add(this.checkBoxShowPhoto);
            this.Controls.Add(this.comboBoxDatabase);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonRemove);
            this.Controls.Add(this.labelCount);
            this.Controls.Add(this.gridSelection);
            this.Controls.Add(this.gridParts);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.PreviewBox);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOK);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(650, 500);
            this.Name = "FormInsertFromDKI";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "~TitleInsertFromxDKI";
            this.Activated += new System.EventHandler(this.Form_Activated);
            // Mono raises Activated only when a window manager activates the dialog, so Shown also ends the progress window.
            this.Shown += new System.EventHandler(this.Form_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_FormClosed);
            this.Load += new System.EventHandler(this.Form_Load);
            this.Resize += new System.EventHandler(this.Form_Resize);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridParts)).EndInit();
            this.contextMenuWeb.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridSelection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PreviewBox)).EndInit();
            this.contextMenuPreview.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// Item of the attribute list: id is the attribute key used for searching and for saved
        /// options, and text is the translated label, shown through ToString.
        /// </summary>
        public class AttributeItem
        {
            public override string ToString()
            {
                return this.text;
            }
            public AttributeItem(string str, string text)
            {
                this.id = str;
                this.text = text;
            }
            public string id;
            public string text;
        }



    }
}
