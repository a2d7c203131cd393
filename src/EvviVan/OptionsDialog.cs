/*
 * Lets the user edit application settings on a set of tab pages. The constructor translates the
 * designer texts, replaces the untranslated mouse-key items and stores the options object, update
 * callback, language arrays, translation files and start tab. Load removes pages and hides groups
 * according to license checks, fills every control from the options and picks the starting tab
 * last. ButtonOK_Click remembers the tab, validates the five folder paths through Check and
 * CheckFolder, writes the controls back under the same license conditions Load used, and sets
 * DialogResult itself. The folder boxes are recoloured on every text change, and FormClosed
 * disposes the pages that were taken out of the tab control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace EvviVan
{
	/// <summary>
	/// Options dialog. Load copies values from the options object into the controls, and only the
	/// OK handler writes them back, so Cancel leaves the options untouched. Tab pages hidden for
	/// unlicensed features are kept in a list so they can be disposed on close.
	/// </summary>
	public class OptionsDialog : Form
	{
		/// <summary>
		/// Selects the tab shown on open. _e48_ restores the tab by the index in _f1903_; every
		/// other value picks one page, and only if that page was not removed.
		/// </summary>
		public enum StartPage { _e48_, _e61_, _e62_, _e63_, _e64_, _e65_, _e66_, _e67_, _e68_, _e69_, _e6a_, _e6b_, _e6c_, _e6d_, _e6e_, _e6f_, _e70_, _e71_ }

		/// <summary>
		/// Tab index saved by the OK handler and read back by Load when the initial tab is _e48_.
		/// Load range-checks it against the pages left after removal.
		/// </summary>
		public int _f1903_;
		/// <summary>
		/// Options object passed to the constructor; Load reads its fields and OK writes them.
		/// </summary>
		private ApplicationWindow.ApplicationOptions options;
		/// <summary>
		/// Catalog languages for comboBoxCatalogLanguage; also passed to the lookup that fills the
		/// custom translation list.
		/// </summary>
		private GalriVia.DkiDatabase.LanguageEntry[] dataLanguages;
		/// <summary>
		/// Program languages; Load lists copies of these entries and leaves the array unchanged.
		/// </summary>
		private GalriVia.DkiDatabase.LanguageEntry[] programLanguages;
		/// <summary>
		/// Translation table file names, listed after an empty default entry; null leaves the table
		/// box empty.
		/// </summary>
		private string[] translationFiles;
		/// <summary>
		/// Read in Load, so it must be set before the dialog is shown. When true, the product
		/// subset box starts disabled and is enabled by double-clicking its group box.
		/// </summary>
		public bool _f10ea_;
		/// <summary>
		/// Set by the first OK that finds a missing folder. That OK shows the warning and keeps the
		/// dialog open; the next OK saves without checking again.
		/// </summary>
		private bool folderWarningShown;
		/// <summary>
		/// Callback used only by the check-now button; null makes that button do nothing.
		/// </summary>
		private ApplicationWindow.CheckForUpdateDelegate checkForUpdate;
		/// <summary>
		/// Start tab from the constructor, applied near the end of Load.
		/// </summary>
		private StartPage initialTab;

		/// <summary>
		/// Never assigned by InitializeComponent, so Dispose skips it.
		/// </summary>
		private IContainer components = null;
		public Button ButtonCancel;
		public Button ButtonOK;
		private ComboBox comboBoxPartsListLanguage;
		private Label label3;
		private Label labelProductCatalogue;
		private ComboBox comboBoxProgramLanguage;
		private Label label1;
		private CheckBox checkBoxConnectorSnapRadius;
		private CheckBox checkBoxAutomaticTypeDisplay;
		private CheckBox checkBoxSnapToGrid;
		/// <summary>
		/// The designer adds mm, cm and in; the constructor appends M as index 3.
		/// </summary>
		private ComboBox comboBoxGridUnit;
		/// <summary>
		/// Load writes it in the current culture; OK parses it with '.' as the decimal separator.
		/// </summary>
		private TextBox textBoxGridWidth;
		private Label labelGridWidth;
		private GroupBox groupBoxView;
		private GroupBox groupBoxGrid;
		private GroupBox groupBoxCatalog;
		private Label labelGridStyle;
		/// <summary>
		/// Load fills it with point, cross and line at indexes 0 to 2.
		/// </summary>
		private ComboBox comboBoxGridStyle;
		private GroupBox groupBoxCircuitFiles;
		private GroupBox groupBoxProjectFiles;
		/// <summary>
		/// Browse button of the project-files box, wired to ButtonBrowseProjectFiles_Click.
		/// </summary>
		private Button button3;
		private TextBox textBoxProjectFiles;
		private GroupBox groupBoxLibraryFiles;
		/// <summary>
		/// Browse button of the library-files box.
		/// </summary>
		private Button button2;
		private TextBox textBoxLibraryFiles;
		/// <summary>
		/// Browse button of the circuit-files box.
		/// </summary>
		private Button button1;
		private TextBox textBoxCircuitFiles;
		/// <summary>
		/// Shared by all five browse handlers; each sets the start path and prompt before showing
		/// it.
		/// </summary>
		private FolderBrowserDialog folderBrowserDialog;
		private Button buttonResetFolders;
		private TabControl tabControl;
		private TabPage tabPageGeneral;
		private TabPage tabPageFolders;
		private TabPage tabPageLanguages;
		private ComboBox comboBoxCatalogLanguage;
		/// <summary>
		/// Help button, public because it is passed to ReplaceHelpButton.
		/// </summary>
		public Button _f29_;
		private TextBox textBoxTypeFontSize;
		private Label labelTypeFontSize;
		private CheckBox checkBoxFrameDesignation;
		private TabPage tabPageSave;
		private CheckBox checkBoxSingleFile;
		private CheckBox checkBoxBackupFiles;
		/// <summary>
		/// Forced on and disabled in Load.
		/// </summary>
		private CheckBox checkBoxCompressFiles;
		private Label labelLimitMaxCount;
		/// <summary>
		/// Accepts 1 to 100; the designer sets only the minimum.
		/// </summary>
		private NumericUpDown numericUpDownAccessoryCount;
		private GroupBox groupBox1;
		private GroupBox groupBoxFrameFiles;
		private Button buttonBrowseFrameFiles;
		private TextBox textBoxFrameFiles;
		private TabPage tabPageDimension;
		private Label labelUnit;
		private ComboBox comboBoxDimensionUnit;
		private CheckBox checkBoxDisplayUnit;
		private TextBox textBoxScaleFactor;
		private Label labelScaleFactor;
		private Label labelDecimals;
		/// <summary>
		/// Accepts 0 to 10.
		/// </summary>
		private NumericUpDown numericUpDownDecimals;
		private CheckBox checkBoxAutoDimensioning;
		private GroupBox groupBoxDimensionDefaults;
		/// <summary>
		/// Hidden by the designer; Load still fills it.
		/// </summary>
		private TextBox textBoxDimensionFontSize;
		private Label labelDimensionFontSize;
		/// <summary>
		/// Filled by FillLayers, so an entry's index equals its layer number.
		/// </summary>
		private ComboBox comboBoxLayer;
		private Label labelLayer;
		private GroupBox groupBoxProductSubSet;
		/// <summary>
		/// Editable box with MaxLength 8 that takes free numbers as well as the two list entries.
		/// </summary>
		private ComboBox comboBoxProductSubSet;
		private GroupBox groupBoxDatabaseFiles;
		private Button buttonBrowseDatabaseFiles;
		private TextBox textBoxDatabaseFiles;
		private TabPage tabPageDesignation;
		/// <summary>
		/// Holds the designation formats and the four frame-designation flags.
		/// </summary>
		private DsgnCtrl.DesignationFormatControl designationControl;
		private CheckBox checkBoxEnumerateAutomatically;
		private GroupBox groupBoxDesignationDefaults;
		private CheckBox checkBoxConsiderAllProjectFiles;
		private TabPage tabPageDrawingWarnings;
		private GroupBox groupBoxDrawingWarnings;
		private CheckBox checkBoxBackgroundCheck;
		/// <summary>
		/// Rebuilt whenever the translation table changes.
		/// </summary>
		private ComboBox comboBoxCustomTranslation;
		private Label labelCustomTranslations;
		/// <summary>
		/// Its SelectedIndexChanged handler refills comboBoxCustomTranslation.
		/// </summary>
		private ComboBox comboBoxTranslationTable;
		private TabPage tabPageUpdates;
		private RadioButton radioButtonOnlyNotify;
		private RadioButton radioButtonDownloadAndNotify;
		private RadioButton radioButtonNoCheck;
		private GroupBox groupBoxUpdatesAtStartup;
		private Button buttonCheckForUpdatesNow;
		private GroupBox groupBoxTranslationTable;
		private TabPage tabPageReferences;
		private GroupBox groupBoxReferenceDefaults;
		private RefCtrl.ReferenceFormatControl referenceControl;
		private TabPage tabPageConnections;
		private GroupBox groupBoxConnectAutomatically;
		private CheckBox checkBoxSameTypeOnly;
		private CheckBox checkBoxElectricVertical;
		private CheckBox checkBoxElectricHorizontal;
		private CheckBox checkBoxPneumaticVertical;
		private CheckBox checkBoxPneumaticHorizontal;
		private GroupBox groupBoxElectricConnector;
		private GroupBox groupBoxPneumaticConnector;
		private CheckBox checkBoxCreateProjectFolder;
		private TabPage tabPageTextSizes;
		private NumericUpDown numericUpDownLineIdentification;
		private Label labelConnectorDescription;
		private NumericUpDown numericUpDownConnectorDescription;
		private Label labelAttributeValue;
		private NumericUpDown numericUpDownComponentIdentification;
		private Label labelComponentIdentification;
		private NumericUpDown numericUpDownTerminalStripIdentification;
		private Label labelTextObject;
		private Label labelPartsList;
		private NumericUpDown numericUpDownAttributeValue;
		private Label labelCableList;
		private Label labelCableMap;
		private Label labelTerminalDiagram;
		private NumericUpDown numericUpDownContactImage;
		private NumericUpDown numericUpDownPartsList;
		private NumericUpDown numericUpDownCableMap;
		private NumericUpDown numericUpDownTerminalDiagram;
		private NumericUpDown numericUpDownTextObject;
		private NumericUpDown numericUpDownCrossReference;
		private Label labelCrossReference;
		private Label labelContactImage;
		private Label labelTerminalStripIdentification;
		private Label labelLineIdentification;
		private GroupBox groupBoxListAndTable;
		private NumericUpDown numericUpDownCableList;
		private GroupBox groupBoxLabelAndAttribute;
		private NumericUpDown numericUpDownDimension;
		private Label labelDimension;
		private Button buttonResetTextSizes;
		private GroupBox groupBoxTextSizeDefaults;
		/// <summary>
		/// Holds the warning objects themselves; CheckOnClick toggles an item with one click.
		/// </summary>
		private CheckedListBox checkedListBoxWarnings;
		private GroupBox groupBoxZoom;
		private Label labelMouseWheel;
		/// <summary>
		/// Three translated items whose index maps to the three key constants.
		/// </summary>
		private ComboBox comboBoxMouseWheelKey;
		private TabPage tabPageSimulation;
		private GroupBox groupBoxGrafcetConnector;
		private CheckBox checkBoxGrafcetHorizontal;
		private CheckBox checkBoxGrafcetVertical;
		private GroupBox groupBoxDigitalConnector;
		private CheckBox checkBoxDigitalHorizontal;
		private CheckBox checkBoxDigitalVertical;
		private GroupBox groupBoxHydraulicConnector;
		private CheckBox checkBoxHydraulicHorizontal;
		private CheckBox checkBoxHydraulicVertical;
		private TabPage tabPageGrafcet;
		private GrafcetOptionsControl grafcetOptionsControl;
		private ColorAndSimulationConfigCtrl simulationOptionsControl;
		private TabPage tabPagePhysicalEnvironment;
		private AmbientConditionsControl physicalEnvironmentControl;
		private TabPage tabPageFluidProperties;
		private PhysicalFluidPage fluidPropertiesControl;
		private CheckBox checkBoxActuatedMakeContact;
		private TabPage tabPageSound;
		private SoundOptionsControl soundOptionsControl;
		private CheckBox checkBoxElectricDesignation;
		private TabPage tabPageDde;
		private CheckBox checkBoxEnableDde;
		private TextBox textBoxDdeServerName;
		private Label label2;
		private CheckBox checkBoxCreateUnplacedObjects;
		private CheckBox checkBoxReverseWheel;
		/// <summary>
		/// Hidden by the constructor for every caller.
		/// </summary>
		private CheckBox checkBoxShowAllSettings;
		private CheckBox checkBoxElectricContactNumber;
		private CheckBox checkBoxInsertOwnSymbol;

		/// <summary>
		/// TabPages.Remove does not dispose the page, so each removed page is remembered for the
		/// close handler. Calling this twice for the same page, or for a page already removed,
		/// changes nothing.
		/// </summary>
		private void RemoveTabPage(TabPage page)
		{
			// Contains keeps a second call for the same page from doing anything.
			if (tabControl.TabPages.Contains(page))
			{
				// Detaches the page; a detached page is no longer disposed with the tab control.
				tabControl.TabPages.Remove(page);
				// Keeps the list free of duplicates so no page is disposed twice.
				if (!removedPages.Contains(page))
					removedPages.Add(page);
			}
		}
		/// <summary>
		/// Pages detached by RemoveTabPage, without duplicates. FormClosed disposes the ones still
		/// detached.
		/// </summary>
		private List<TabPage> removedPages = new List<TabPage>();

		#region Constructors
		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="opts"></param>
		public OptionsDialog(ApplicationWindow.ApplicationOptions opts,
			         ApplicationWindow.CheckForUpdateDelegate ftupd,
					 GalriVia.DkiDatabase.LanguageEntry[] plangs, GalriVia.DkiDatabase.LanguageEntry[] dlangs, string[] trans_files,
					 StartPage selected_tab)
		{
			// The designer sets "~" keys as control texts, so the controls must exist before
			// TranslateControls runs.
			InitializeComponent();

			// Sprache einstellen
			GalriVia.SharedResources.TranslateControls(this);
			// Sends the caption help button to OptionDialog_HelpButtonClicked, which opens the
			// topic for the current tab.
			GalriVia.SharedResources.ReplaceHelpButton(this, _f29_, OptionDialog_HelpButtonClicked);

			// Replaces the untranslated designer items. The order is fixed: index 0, 1 and 2 map
			// to _f2f53_, _f2f54_ and _f2f55_ in both Load and OK.
			comboBoxMouseWheelKey.Items.Clear();
			// The items are translated display strings, so Load and OK work only with the index.
			comboBoxMouseWheelKey.Items.Add(GalriVia.SharedResources.TransProg(GalriVia.FTConst._f2f53_));
			comboBoxMouseWheelKey.Items.Add(GalriVia.SharedResources.TransProg(GalriVia.FTConst._f2f54_));
			comboBoxMouseWheelKey.Items.Add(GalriVia.SharedResources.TransProg(GalriVia.FTConst._f2f55_));
			// Appended after translation so the suffix is not overwritten.
			labelMouseWheel.Text += "  +";

			// Stored here but first read in Load, so the options object can still be changed
			// between construction and Show.
			options = opts;
			checkForUpdate = ftupd;
			programLanguages = plangs;
			dataLanguages = dlangs;
			// Null is allowed; Load then adds no table entries.
			translationFiles = trans_files;

			// Applied only after Load has removed pages, so the page checks see only the pages
			// that remain.
			initialTab = selected_tab;

			// Fourth grid unit after the designer's mm, cm and in. Index 3 maps to Unit_Modul in
			// Load and OK.
			comboBoxGridUnit.Items.Add("M");
			// Hidden for every caller; Load and OK do not read it.
			checkBoxShowAllSettings.Visible = false;
		}
		#endregion

		#region private void FillLayers(FTCircuit circ)

		/// <summary>
		/// Wählt die Anzeigeebene aus
		/// </summary>
		/// <param name="circ"></param>
		private void FillLayers(GalriVia.FTCircuit circ)
		{
			// Item 0 is the default layer and items 1 to 255 are layer numbers, so the combo index
			// equals the layer number.
			comboBoxLayer.SuspendLayout();
			// Clearing keeps a repeated call from adding duplicate entries.
			comboBoxLayer.Items.Clear();
			// Index 0 is the translated default-layer label.
			comboBoxLayer.Items.Add(GalriVia.SharedResources.TransProg("~LabelDefaultLayer"));
			// 256 entries in all: one default and 255 numbered layers.
			for (int i = 1; i < 256; i++)
				comboBoxLayer.Items.Add(i.ToString());

			// The OK handler stores -1 for the default layer; Math.Max turns that into index 0.
			// Values above 255 also fall back to 0.
			int l = Math.Max(0, options._f1145_);
			// For example, a stored 300 shows index 0 and a stored 12 shows index 12.
			if (l < 0 || l > 255)
				l = 0;
			// The box is a DropDownList, so only an index selects an entry.
			comboBoxLayer.SelectedIndex = l;
			// Pairs with the SuspendLayout call above.
			comboBoxLayer.ResumeLayout();
		}
		#endregion

		#region private void OptionDialog_Load(object sender, System.EventArgs e)
		/// <summary>
		/// Order matters here. Tabs are removed first, and the initial tab is chosen near the end,
		/// because the index and Contains checks must see only the remaining pages.
		/// </summary>
		private void OptionDialog_Load(object sender, System.EventArgs e)
		{
			// Any key value other than the two checked falls back to index 0.
			if (options._f1132_ == GalriVia.FTConst._f2f54_)
				comboBoxMouseWheelKey.SelectedIndex = 1;
			else if (options._f1132_ == GalriVia.FTConst._f2f55_)
				comboBoxMouseWheelKey.SelectedIndex = 2;
			else
				comboBoxMouseWheelKey.SelectedIndex = 0;

			// Written back unconditionally by OK.
			checkBoxReverseWheel.Checked = options._f1133_;

			// remove unwanted tabs
			if (!GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.Grafcet))
			{
				// Hides the grafcet connector group on the connections page as well as removing
				// the grafcet tab.
				groupBoxGrafcetConnector.Visible = false;
				RemoveTabPage(tabPageGrafcet);
			}

			// These pages are removed whatever the license says. RemoveTabPage ignores pages that
			// are already gone.
			RemoveTabPage(tabPageSimulation);
			RemoveTabPage(tabPageGrafcet);
			RemoveTabPage(tabPagePhysicalEnvironment);
			RemoveTabPage(tabPageFluidProperties);
			RemoveTabPage(tabPageSound);
			RemoveTabPage(tabPageDde);

			// Hidden for every license; Load still sets their check boxes when the connections
			// license passes.
			groupBoxHydraulicConnector.Visible = false;
			groupBoxDigitalConnector.Visible = false;
			checkBoxActuatedMakeContact.Visible = false;
			checkBoxElectricContactNumber.Visible = false;

			// Shows the reset buttons on both format controls.
			designationControl.ShowResetButton = true;
			referenceControl.ShowResetButton = true;

			// Tab removal uses only _f24ff_, while the dimension values use _f24ff_ or _f2500_.
			if (!GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.Dimensioning))
				RemoveTabPage(tabPageDimension);

			// Hides the catalog group, and the label and box for the catalog language.
			if (!GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.ProductCatalog))
			{
				// Hiding the group also hides the type display, accessory count and product subset
				// controls inside it.
				groupBoxCatalog.Visible = false;
				labelProductCatalogue.Visible = false;
				comboBoxCatalogLanguage.Visible = false;
			}

			// Erweitert
			if (!GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.AdvancedPhysicalProperties))
			{
				RemoveTabPage(tabPagePhysicalEnvironment);
				RemoveTabPage(tabPageFluidProperties);
			}

			// The hidden database box is still validated by Check and set by
			// ButtonResetFolders_Click.
			if (!GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.CustomProductDataBase))
				groupBoxDatabaseFiles.Visible = false;

			// Removes the designation page when its license check fails.
			if (!GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_._c137_))
				RemoveTabPage(tabPageDesignation);

			// Removes the references page when the cross-reference license check fails.
			if (!GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.CrossReferences))
				RemoveTabPage(tabPageReferences);

			// Removes the warnings page when its license check fails.
			if (!GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_._f2447_))
				RemoveTabPage(tabPageDrawingWarnings);

			// Removes the updates page when its license check fails; the page is removed again
			// further down in any case.
			if (!GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_._fe20_))
				RemoveTabPage(tabPageUpdates);

			// Hides the translation table group; the table and custom translation boxes are inside
			// it.
			if (!GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.CustomLanguages))
				groupBoxTranslationTable.Visible = false;

			// Removes the connections page when its license check fails.
			if (!GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_._f4ef_))
				RemoveTabPage(tabPageConnections);

			// Removes the text sizes page when its license check fails.
			if (!GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.TextSizes))
				RemoveTabPage(tabPageTextSizes);

			// Circuit default settings
			if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.Dimensioning) ||
				GalriVia.SharedResources._f2500_(GalriVia.SharedResources._f24f9_.Dimensioning))
				FillLayers(null);

			// Defaults are loaded when either license call passes, even if the page was removed
			// above by the _f24ff_ test alone. OK uses the same condition, so the values
			// round-trip.
			if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_._c137_) ||
				GalriVia.SharedResources._f2500_(GalriVia.SharedResources._f24f9_._c137_))
				designationControl.SetDesignationFormat(new GalriVia.DesignationFormat(options._f1100_, options._f1101_, options._f1102_, options._f11ab_, options._f11ac_, options._f11ad_, options._f11ae_));

			// Uses the same either-call condition as OK, so the reference format round-trips.
			if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.CrossReferences) ||
				GalriVia.SharedResources._f2500_(GalriVia.SharedResources._f24f9_.CrossReferences))
				referenceControl.SetFormat(options._f1108_, options._f1109_);

			// Same condition as the designation format block above.
			if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_._c137_) ||
				GalriVia.SharedResources._f2500_(GalriVia.SharedResources._f24f9_._c137_))
			{
				// Raises CheckedChanged only if the value differs from the designer's false; the
				// line below covers the unchanged case.
				checkBoxEnumerateAutomatically.Checked = options._f1103_;
				checkBoxConsiderAllProjectFiles.Checked = options._f1104_;
				// The dependent box is only usable while automatic enumeration is on.
				// CheckBoxEnumerateAutomatically_CheckedChanged keeps this in step.
				checkBoxConsiderAllProjectFiles.Enabled = checkBoxEnumerateAutomatically.Checked;
			}

			// Same condition guards the write-back in OK.
			if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_._f2447_) ||
				GalriVia.SharedResources._f2500_(GalriVia.SharedResources._f24f9_._f2447_))
			{
				// The list holds the warning objects from the options themselves. OK writes the
				// check state straight into those objects.
				foreach (GalriVia.FTCircuit._c119_ wc in options._fc3f_._f2447_)
					checkedListBoxWarnings.Items.Add(wc, wc._f2429_);
			}

			// Loaded for every license; OK stores it only when the warnings condition holds.
			checkBoxBackgroundCheck.Checked = options._f1112_;

			// When _f115a_ is set, the folder paths cannot be edited or browsed.
			if (options._f115a_)
			{
				// Each line disables a folder text box and a browse button together through a
				// chained assignment.
				textBoxCircuitFiles.Enabled = button1.Enabled = false;
				textBoxFrameFiles.Enabled = button3.Enabled = false;
				textBoxLibraryFiles.Enabled = button2.Enabled = false;
				textBoxProjectFiles.Enabled = buttonBrowseFrameFiles.Enabled = false;
			}

			// Setting Text raises TextChanged, which runs Check(false). Missing folders turn red
			// at once without a message.
			textBoxCircuitFiles.Text = options._f1146_; // circuit files
			textBoxProjectFiles.Text = options._f1147_; // project files
			textBoxLibraryFiles.Text = options._f1148_; // library files
			textBoxFrameFiles.Text = options._f1149_; // frame files
			// The database path also starts from _f114b_, though OK writes the same text to
			// _f114c_ as well.
			textBoxDatabaseFiles.Text = options._f114b_; // database files

			// Written back unconditionally by OK.
			checkBoxCreateUnplacedObjects.Checked = options._f1123_;

			// Same condition as the write-back in OK.
			if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_._fe20_) ||
				GalriVia.SharedResources._f2500_(GalriVia.SharedResources._f24f9_._fe20_))
			{
				// 0 or any negative value means off, 1 means the middle option, and anything above
				// 1 means download and notify.
				radioButtonNoCheck.Checked = (options._f115b_ < 1); // 0 = off
				// Exactly one button ends up checked: -3 checks NoCheck, 1 checks OnlyNotify and 5
				// checks DownloadAndNotify.
				radioButtonOnlyNotify.Checked = (options._f115b_ == 1); // 1 = only download
				radioButtonDownloadAndNotify.Checked = (options._f115b_ > 1); // > 1 = download and notify
			}

			// Compression is always on and cannot be changed. OK never writes it back.
			checkBoxCompressFiles.Checked = true;
			// The check box is forced on and disabled, so the user cannot change it.
			checkBoxCompressFiles.Enabled = false;
			// Runs after the radio buttons are filled and removes the updates page for every
			// license. The initial-tab check for _e69_ then finds no page.
			RemoveTabPage(tabPageUpdates);

			// The four save and snap flags below are written back unconditionally in OK.
			checkBoxBackupFiles.Checked = options._f1150_;
			checkBoxSingleFile.Checked = options._f1152_;
			checkBoxCreateProjectFolder.Checked = options._f1153_;
			checkBoxConnectorSnapRadius.Checked = options._f391_;

			if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_._c137_) ||
				GalriVia.SharedResources._f2500_(GalriVia.SharedResources._f24f9_._c137_))
			{
				// With designation licensed, the frame-designation flag is edited in
				// designationControl instead of this check box. OK mirrors the same branch.
				checkBoxFrameDesignation.Visible = false;

				// The four flags are written back from designationControl in OK's matching branch.
				designationControl.FluidicFrameDesignation = options._f11ab_;
				designationControl.ElectricFrameDesignation = options._f11ac_;
				designationControl.UserDefinedFrameDesignation = options._f11ad_;
				designationControl.FreeInputFrameDesignation = options._f11ae_;
			}
			else
			{
				// Without the designation license, only _f11ae_ is edited, through this check box.
				checkBoxFrameDesignation.Visible = true;
				checkBoxFrameDesignation.Checked = options._f11ae_;
			}
			// Written back unconditionally by OK.
			checkBoxSnapToGrid.Checked = options._f112c_;

			// Rounded to 2 decimals and formatted in the current culture. For example, 2.5 shows
			// as "2,5" under a German culture; OK converts ',' to '.' before parsing.
			textBoxGridWidth.Text = string.Format("{0:G}", Math.Round(options._f38c_, 2));
			// A unit outside these four leaves no selection. OK then keeps the stored unit,
			// because no branch matches index -1.
			if (options._f1113_ == GalriVia.FTUnitLength.Unit_mm)
				comboBoxGridUnit.SelectedIndex = 0;
			else if (options._f1113_ == GalriVia.FTUnitLength.Unit_cm)
				comboBoxGridUnit.SelectedIndex = 1;
			else if (options._f1113_ == GalriVia.FTUnitLength.Unit_in)
				comboBoxGridUnit.SelectedIndex = 2;
			else if (options._f1113_ == GalriVia.FTUnitLength.Unit_Modul)
				comboBoxGridUnit.SelectedIndex = 3;

			// Translated at runtime; the order fixes the index mapping used here and in OK.
			comboBoxGridStyle.Items.Add(GalriVia.SharedResources.TransProg("~LabelGridStylePoint"));
			comboBoxGridStyle.Items.Add(GalriVia.SharedResources.TransProg("~LabelGridStyleCross"));
			comboBoxGridStyle.Items.Add(GalriVia.SharedResources.TransProg("~LabelGridStyleLine"));
			// Any style other than Point or Cross shows as Line.
			if (options._f1114_ == ApplicationWindow._f10ef_.Point)
				comboBoxGridStyle.SelectedIndex = 0;
			else if (options._f1114_ == ApplicationWindow._f10ef_.Cross)
				comboBoxGridStyle.SelectedIndex = 1;
			else
				comboBoxGridStyle.SelectedIndex = 2;

			// Its CheckedChanged handler enables the font size box.
			checkBoxAutomaticTypeDisplay.Checked = options._f11a3_;
			checkBoxInsertOwnSymbol.Checked = options._f11a6_;
			// Rounded to one decimal in the current culture; OK parses it back the same way and
			// falls back to 10.0.
			textBoxTypeFontSize.Text = Math.Round(options._f1189_, 1).ToString();
			// NumericUpDown throws when the value is outside Minimum to Maximum (1 to the default
			// 100). The control then keeps the designer value of 1.
			try { numericUpDownAccessoryCount.Value = options._f11a5_; } catch { }
			// Setting Checked to its current value raises no event, so the enabled state is set
			// here directly.
			textBoxTypeFontSize.Enabled = checkBoxAutomaticTypeDisplay.Checked;

			// Product subset setup only runs with the catalog license; OK still reads the box.
			if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.ProductCatalog))
			{
				try
				{
					// Clearing first keeps the two entries from being duplicated.
					comboBoxProductSubSet.Items.Clear();
					comboBoxProductSubSet.Items.Add(GalriVia.SharedResources.TransProg("~OptionDKIcatalogueRangeWorld"));
					comboBoxProductSubSet.Items.Add(GalriVia.SharedResources.TransProg("~OptionDKIcatalogueRangeEurope"));
					// Values 0 and 1 select list entries. Values of 2 or more are shown as free
					// text in the editable box (MaxLength 8). A negative value makes SelectedIndex
					// throw, and the catch selects 0.
					if (options._f11b2_ < 2) 
						comboBoxProductSubSet.SelectedIndex = options._f11b2_;
					else 
						comboBoxProductSubSet.Text = options._f11b2_.ToString();
				}
				catch
				{
					// Also covers values that were set without error; in that case the catch is
					// not reached.
					comboBoxProductSubSet.SelectedIndex = 0;
				}
				// Must be set by the caller before Show, because Load reads it here.
				if (_f10ea_)
				{
					// A disabled box keeps its text and selection, so OK still reads them.
					comboBoxProductSubSet.Enabled = false;
					// The handler is attached only in this locked case.
					groupBoxProductSubSet.MouseDoubleClick += new MouseEventHandler(GroupBoxProductSubSet_MouseDoubleClick);
				}
			}

			// Null skips the list, leaving nothing selected.
			if (programLanguages != null)
			{
				// Each descriptor is copied so the array passed in is not changed. The copy gets
				// the display text: one name when translated and local names match, otherwise
				// "translated - local". If no ident matches _f110a_, nothing is selected and OK
				// keeps the old value.
				foreach (GalriVia.DkiDatabase.LanguageEntry ld in programLanguages)
				{
					// Only ident and _f1fc4_ are copied; the display text goes into _f1fc5_ on the
					// copy.
					GalriVia.DkiDatabase.LanguageEntry ld2 = new GalriVia.DkiDatabase.LanguageEntry();
					ld2.ident = ld.ident;
					ld2._f1fc4_ = ld._f1fc4_;

					// Both names start from _f1fc4_: one in the current program language, one in
					// the entry's own language.
					string translatedName = GalriVia.SharedResources.TransProg(ld._f1fc4_);
					string localName = GalriVia.SharedResources.TranslateTo(ld._f1fc4_, ld.ident);
					// For example, "German" and "Deutsch" give "German - Deutsch", while equal
					// names appear once.
					if (translatedName == localName)
						ld2._f1fc5_ = translatedName;
					else
						ld2._f1fc5_ = String.Format("{0} - {1}", translatedName, localName);

					// The copy is added before the match test, so SelectedItem can point to an
					// item already in the list.
					comboBoxProgramLanguage.Items.Add(ld2);
					// If several entries share an ident, the last one wins.
					if (options._f110a_ == ld2.ident)
						comboBoxProgramLanguage.SelectedItem = ld2;
				}
			}

			// The designer hides this box and its label, but OK still stores its index as "ENUS"
			// or "DE".
			comboBoxPartsListLanguage.Items.Add(GalriVia.SharedResources.TransProg("~LanguageEnglish"));
			comboBoxPartsListLanguage.Items.Add(GalriVia.SharedResources.TransProg("~LanguageGerman"));
			// Only "ENUS" selects English; any other code shows German, and OK then stores "DE".
			if (options._f110b_ == "ENUS")
				comboBoxPartsListLanguage.SelectedIndex = 0;
			else
				comboBoxPartsListLanguage.SelectedIndex = 1;

			// Needs both the license and a non-null array; otherwise nothing is listed and OK
			// keeps the old catalog language.
			if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.ProductCatalog) && dataLanguages != null)
			{
				// Built the same way as the program language list, copying each entry and
				// composing its display text.
				foreach (GalriVia.DkiDatabase.LanguageEntry ld in dataLanguages)
				{
					GalriVia.DkiDatabase.LanguageEntry ld2 = new GalriVia.DkiDatabase.LanguageEntry();
					ld2.ident = ld.ident;
					ld2._f1fc4_ = ld._f1fc4_;

					string translatedName = GalriVia.SharedResources.TransProg(ld._f1fc4_);
					string localName = GalriVia.SharedResources.TranslateTo(ld._f1fc4_, ld.ident);
					if (translatedName == localName)
						ld2._f1fc5_ = translatedName;
					else
						ld2._f1fc5_ = String.Format("{0} - {1}", translatedName, localName);

					comboBoxCatalogLanguage.Items.Add(ld2);
					// No match leaves nothing selected, and OK then keeps _f110c_.
					if (options._f110c_ == ld2.ident)
						comboBoxCatalogLanguage.SelectedItem = ld2;
				}
			}

			// Only the _f24ff_ check is used here and in OK.
			if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.CustomLanguages))
			{
				// Stays disabled until a table selection fills it. Setting SelectedItem below
				// raises SelectedIndexChanged, which loads the list, so the custom-translation
				// loop further down finds items only if a table matched.
				comboBoxCustomTranslation.Enabled = false;
				// Null skips both the default entry and the file entries, so OK then stores "".
				if (translationFiles != null)
				{
					// The empty entry stands for the default table; OK stores it as "".
					comboBoxTranslationTable.Items.Add(""); // default language (en)
					// Files are listed in the order they were passed in.
					foreach (string s in translationFiles)
					{
						comboBoxTranslationTable.Items.Add(s);
						// ToUpper on both sides makes the file match case-insensitive.
						if (s.ToUpper() == options._f110e_.ToUpper())
							comboBoxTranslationTable.SelectedItem = s;
					}
				}

				// Runs after the table selection, so the list is filled only if a table matched.
				// It matches on _f1fc4_, not on the display text.
				if (!string.IsNullOrEmpty(options._f110d_))
				{
					foreach (GalriVia.DkiDatabase.LanguageEntry ld in comboBoxCustomTranslation.Items)
						if (ld._f1fc4_ == options._f110d_)
						{
							// Changing the selection here triggers no rebuild, because only the
							// table box has a SelectedIndexChanged handler.
							comboBoxCustomTranslation.SelectedItem = ld;
							break;
						}
				}
			}

			// Maßeinheit
			string unitName = GalriVia.FTConvert.GetUnitLengthStr(options._f1140_);
			// Case-insensitive match against the designer items mm, cm and in. No match leaves no
			// selection.
			foreach (string s in comboBoxDimensionUnit.Items)
				if (string.Compare(s, unitName, true) == 0)
					comboBoxDimensionUnit.SelectedItem = s;

			// The dimension values below are written back only under the dimensioning condition in
			// OK, except the scale factor and decimals.
			checkBoxDisplayUnit.Checked = options._f1141_;
			checkBoxAutoDimensioning.Checked = options._f1144_;
			textBoxDimensionFontSize.Text = Math.Round(options._f118b_, 1).ToString();
			// The decimals spinner accepts 0 to 10.
			numericUpDownDecimals.Value = options._f1142_;
			// Uses the current culture. OK parses it back with Double.Parse in the same culture,
			// so the text round-trips; 0.5 shows as "0,5" under a German culture.
			textBoxScaleFactor.Text = Math.Round(options._f1143_, 6).ToString();

			// Guards the tab selection; any exception falls back to the first page.
			try
			{
				// A page that is absent is skipped, and the tab control stays on its first page.
				if (initialTab == StartPage._e48_ && _f1903_ >= 0 && _f1903_ < tabControl.TabPages.Count)
					tabControl.SelectedIndex = _f1903_;
				// Each test compares initialTab with one value, so at most one branch changes the
				// selection.
				if (initialTab == StartPage._e67_ &&
					tabControl.TabPages.Contains(tabPageConnections)) tabControl.SelectedTab = tabPageConnections;
				if (initialTab == StartPage._e66_ &&
					tabControl.TabPages.Contains(tabPageReferences)) tabControl.SelectedTab = tabPageReferences;
				if (initialTab == StartPage._e6c_ &&
					tabControl.TabPages.Contains(tabPageDde)) tabControl.SelectedTab = tabPageDde;
				if (initialTab == StartPage._e71_ &&
					tabControl.TabPages.Contains(tabPageDesignation)) tabControl.SelectedTab = tabPageDesignation;
				if (initialTab == StartPage._e65_ &&
					tabControl.TabPages.Contains(tabPageDimension)) tabControl.SelectedTab = tabPageDimension;
				if (initialTab == StartPage._e6d_ &&
					tabControl.TabPages.Contains(tabPagePhysicalEnvironment)) tabControl.SelectedTab = tabPagePhysicalEnvironment;
				if (initialTab == StartPage._e6e_ &&
					tabControl.TabPages.Contains(tabPageFluidProperties)) tabControl.SelectedTab = tabPageFluidProperties;
				if (initialTab == StartPage._e6b_ &&
					tabControl.TabPages.Contains(tabPageGrafcet)) tabControl.SelectedTab = tabPageGrafcet;
				if (initialTab == StartPage._e64_ &&
					tabControl.TabPages.Contains(tabPageLanguages)) tabControl.SelectedTab = tabPageLanguages;
				if (initialTab == StartPage._e63_ &&
					tabControl.TabPages.Contains(tabPageFolders)) tabControl.SelectedTab = tabPageFolders;
				if (initialTab == StartPage._e61_ &&
					tabControl.TabPages.Contains(tabPageGeneral)) tabControl.SelectedTab = tabPageGeneral;
				if (initialTab == StartPage._e62_ &&
					tabControl.TabPages.Contains(tabPageSave)) tabControl.SelectedTab = tabPageSave;
				if (initialTab == StartPage._e6a_ &&
					tabControl.TabPages.Contains(tabPageSimulation)) tabControl.SelectedTab = tabPageSimulation;
				if (initialTab == StartPage._e6f_ &&
					tabControl.TabPages.Contains(tabPageSound)) tabControl.SelectedTab = tabPageSound;
				if (initialTab == StartPage._e70_ &&
					tabControl.TabPages.Contains(tabPageTextSizes)) tabControl.SelectedTab = tabPageTextSizes;
				if (initialTab == StartPage._e69_ &&
					tabControl.TabPages.Contains(tabPageUpdates)) tabControl.SelectedTab = tabPageUpdates;
				if (initialTab == StartPage._e68_ &&
					tabControl.TabPages.Contains(tabPageDrawingWarnings)) tabControl.SelectedTab = tabPageDrawingWarnings;
			}
			catch
			{
				// Falls back to the first page if any selection throws.
				tabControl.SelectedIndex = 0;
			}

			// Fills all eleven connection check boxes, including those in groups hidden above.
			if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_._f4ef_))
			{
				checkBoxSameTypeOnly.Checked = options._f36d_;
				checkBoxPneumaticHorizontal.Checked = options._f1135_;
				checkBoxPneumaticVertical.Checked = options._f1136_;
				checkBoxElectricHorizontal.Checked = options._f1137_;
				checkBoxElectricVertical.Checked = options._f1138_;
				checkBoxHydraulicHorizontal.Checked = options._f1139_;
				checkBoxHydraulicVertical.Checked = options._f113a_;
				checkBoxDigitalHorizontal.Checked = options._f113b_;
				checkBoxDigitalVertical.Checked = options._f113c_;
				checkBoxGrafcetHorizontal.Checked = options._f113d_;
				checkBoxGrafcetVertical.Checked = options._f113e_;
			}
			// The same condition guards the write-back of all thirteen sizes in OK.
			if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.TextSizes) ||
				GalriVia.SharedResources._f2500_(GalriVia.SharedResources._f24f9_.TextSizes))
			{
				// With text sizes available, the type font size box is replaced by the
				// attribute-value spinner. Both show _f1189_.
				textBoxTypeFontSize.Visible = false;
				// Hidden together with the text box it labels.
				labelTypeFontSize.Visible = false;

				// The spinners accept 4 to 48; a value outside that range throws, and the designer
				// default stays. Math.Round rounds halves to even, so 10.5 becomes 10 and 11.5
				// becomes 12.
				try{numericUpDownComponentIdentification.Value = (int)Math.Round(options._f1185_);}catch{}
				try{numericUpDownLineIdentification.Value = (int)Math.Round(options._f1186_);}catch{}
				try{numericUpDownConnectorDescription.Value = (int)Math.Round(options._f1187_);}catch{}
				try{numericUpDownTerminalStripIdentification.Value = (int)Math.Round(options._f1188_);}catch{}
				try{numericUpDownAttributeValue.Value = (int)Math.Round(options._f1189_);}catch{}
				try{numericUpDownTextObject.Value = (int)Math.Round(options._f118c_);}catch{}
				try{numericUpDownCrossReference.Value = (int)Math.Round(options._f118a_);}catch{}
				try{numericUpDownDimension.Value = (int)Math.Round(options._f118b_);}catch{}
				try{numericUpDownPartsList.Value = (int)Math.Round(options._f118d_);}catch{}
				try{numericUpDownTerminalDiagram.Value = (int)Math.Round(options._f118e_);}catch{}
				try{numericUpDownCableMap.Value = (int)Math.Round(options._f118f_);}catch{}
				try{numericUpDownCableList.Value = (int)Math.Round(options._f1190_);}catch{}
				// Each spinner is set in its own try, so one value out of range does not stop the
				// others.
				try{numericUpDownContactImage.Value = (int)Math.Round(options._f1193_);}catch{}
			}
		}
		#endregion

		#region private void ButtonOK_Click(object sender, System.EventArgs e)
		/// <summary>
		/// Saved before the folder check, which may switch to the folders tab, so the tab the user
		/// was on is remembered.
		/// </summary>
		private void ButtonOK_Click(object sender, System.EventArgs e)
		{
			// Saved on every OK click, including a click that is then stopped by the folder
			// warning.
			_f1903_ = tabControl.SelectedIndex;

			// The message is shown only the first time. DialogResult.None keeps the dialog open; the OK
			// button presets none, since under Mono a preset result closes the dialog before this check.
			// On the second click, missing folders no longer block saving.
			if (!Check(!folderWarningShown))
			{
				// Reached only on the first failure; later failures skip this block and save.
				if (!folderWarningShown)
				{
					folderWarningShown = true;
					// Keeps the form open, because the OK button presets no result.
					this.DialogResult = DialogResult.None;
					return;
				}
			}

			// Index -1 cannot occur after Load, which always selects an entry; any index other
			// than 1 or 2 stores _f2f53_.
			if (comboBoxMouseWheelKey.SelectedIndex == 1)
				options._f1132_ = GalriVia.FTConst._f2f54_;
			else if (comboBoxMouseWheelKey.SelectedIndex == 2)
				options._f1132_ = GalriVia.FTConst._f2f55_;
			else
				options._f1132_ = GalriVia.FTConst._f2f53_;
			// Written for every license.
			options._f1133_ = checkBoxReverseWheel.Checked;

			// Defaulteinstellungen
			if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_._c137_) ||
				GalriVia.SharedResources._f2500_(GalriVia.SharedResources._f24f9_._c137_))
			{
				// Only the format strings are taken here; the four frame flags are written in the
				// later designation branch.
				options._f1100_ = designationControl.GetFluidicFormat();
				options._f1101_ = designationControl.GetElectricFormat();
				options._f1102_ = designationControl.GetUserDefinedFormat();
				options._f1103_ = checkBoxEnumerateAutomatically.Checked;
				options._f1104_ = checkBoxConsiderAllProjectFiles.Checked;
			}

			if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.CrossReferences) ||
				GalriVia.SharedResources._f2500_(GalriVia.SharedResources._f24f9_.CrossReferences))
			{
				// The two reference values are read from referenceControl.
				options._f1108_ = referenceControl.GetFormat();
				options._f1109_ = referenceControl.IsInheritedDataSuppressed();
			}

			// The three radio buttons map back to 2, 1 and 0.
			if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_._fe20_) ||
				GalriVia.SharedResources._f2500_(GalriVia.SharedResources._f24f9_._fe20_))
			{
				// Same encoding as in Load: 0 off, 1 middle option, 2 download and notify.
				if (radioButtonDownloadAndNotify.Checked)
					options._f115b_ = 2; // 0 = off, 1 = only download, > 1 = download and notify
				else if (radioButtonOnlyNotify.Checked)
					options._f115b_ = 1;
				else
					options._f115b_ = 0;
			}

			// Written for every license.
			options._f1123_ = checkBoxCreateUnplacedObjects.Checked;

			// Writes back through the same objects Load put into the list.
			if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_._f2447_) ||
				GalriVia.SharedResources._f2500_(GalriVia.SharedResources._f24f9_._f2447_))
			{
				// Writes the check state into the shared warning objects themselves.
				foreach (GalriVia.FTCircuit._c119_ wc in checkedListBoxWarnings.Items)
					wc._f2429_ = checkedListBoxWarnings.CheckedItems.Contains(wc);

				// Stored only here, although Load sets the box for every license.
				options._f1112_ = checkBoxBackgroundCheck.Checked;
			}

			// An empty path stores the default folder. A path that does not exist is kept once the
			// warning was shown.
			if (textBoxCircuitFiles.Text.Length > 0)
				options._f1146_ = textBoxCircuitFiles.Text;
			else
				options._f1146_ = GalriVia.SharedResources._f2565_;

			// Empty text stores the default project folder.
			if (textBoxProjectFiles.Text.Length > 0)
				options._f1147_ = textBoxProjectFiles.Text;
			else
				options._f1147_ = GalriVia.SharedResources._f2567_;

			// Empty text stores the default library folder.
			if (textBoxLibraryFiles.Text.Length > 0)
				options._f1148_ = textBoxLibraryFiles.Text;
			else
				options._f1148_ = GalriVia.SharedResources._f2566_;

			// Empty text stores the default frame folder.
			if (textBoxFrameFiles.Text.Length > 0)
				options._f1149_ = textBoxFrameFiles.Text;
			else
				options._f1149_ = GalriVia.SharedResources._f2568_;

			// Both fields take the same text; only their defaults differ.
			if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.CustomProductDataBase))
			{
				if (textBoxDatabaseFiles.Text.Length > 0)
					options._f114b_ = textBoxDatabaseFiles.Text;
				else
					options._f114b_ = GalriVia.SharedResources._f256a_;

				if (textBoxDatabaseFiles.Text.Length > 0)
					options._f114c_ = textBoxDatabaseFiles.Text;
				else
					options._f114c_ = GalriVia.SharedResources._f256b_;
			}

			// The four save and snap flags are written back for every license.
			options._f1150_ = checkBoxBackupFiles.Checked;
			options._f1152_ = checkBoxSingleFile.Checked;
			options._f1153_ = checkBoxCreateProjectFolder.Checked;
			options._f391_ = checkBoxConnectorSnapRadius.Checked;

			if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_._c137_) ||
				GalriVia.SharedResources._f2500_(GalriVia.SharedResources._f24f9_._c137_))
			{
				// Mirrors the branch in Load that hid checkBoxFrameDesignation.
				options._f11ab_ = designationControl.FluidicFrameDesignation;
				options._f11ac_ = designationControl.ElectricFrameDesignation;
				options._f11ad_ = designationControl.UserDefinedFrameDesignation;
				options._f11ae_ = designationControl.FreeInputFrameDesignation;
			}
			else options._f11ae_ = checkBoxFrameDesignation.Checked;

			// Written for every license.
			options._f112c_ = checkBoxSnapToGrid.Checked;
			// Index 2 stores Line, and so would any other index.
			if (comboBoxGridStyle.SelectedIndex == 0)
				options._f1114_ = ApplicationWindow._f10ef_.Point;
			else if (comboBoxGridStyle.SelectedIndex == 1)
				options._f1114_ = ApplicationWindow._f10ef_.Cross;
			else
				options._f1114_ = ApplicationWindow._f10ef_.Line;

			// Parsed with en-US after ',' is replaced, so "2,5" and "2.5" both give 2.5. Text that
			// still fails, such as "1,000.5", leaves the old width.
			try { options._f38c_ = Double.Parse(textBoxGridWidth.Text.Replace(',', '.'), _f3a_); }
			catch { }

			// With no selection (-1), the stored unit is kept.
			if (comboBoxGridUnit.SelectedIndex == 0)
				options._f1113_ = GalriVia.FTUnitLength.Unit_mm;
			else if (comboBoxGridUnit.SelectedIndex == 1)
				options._f1113_ = GalriVia.FTUnitLength.Unit_cm;
			else if (comboBoxGridUnit.SelectedIndex == 2)
				options._f1113_ = GalriVia.FTUnitLength.Unit_in;
			else if (comboBoxGridUnit.SelectedIndex == 3)
				options._f1113_ = GalriVia.FTUnitLength.Unit_Modul;

			// Written for every license.
			options._f11a3_ = checkBoxAutomaticTypeDisplay.Checked;
			options._f11a6_ = checkBoxInsertOwnSymbol.Checked;

			// Current-culture parse; text that fails resets the size to 10.0. With text sizes
			// licensed, the attribute-value spinner overwrites _f1189_ further down.
			try { options._f1189_ = Double.Parse(textBoxTypeFontSize.Text); }
			catch { options._f1189_ = 10.0; }
			// The spinner's value lies within its range, so the cast to int keeps the number.
			try { options._f11a5_ = (int)numericUpDownAccessoryCount.Value; }
			catch { }

			// Guards the product subset parse.
			try
			{
				// Receives the parsed number when the text is numeric.
				int i;
				// Typed numbers win; a list entry's translated label does not parse, so the index
				// is used instead. For example, typing "7" stores 7.
				if (Int32.TryParse(comboBoxProductSubSet.Text, out i))
					options._f11b2_ = i;
				else if (comboBoxProductSubSet.SelectedIndex >= 0)
					options._f11b2_ = comboBoxProductSubSet.SelectedIndex;
			}
			catch { }

			// Nothing selected keeps the stored program language.
			if (comboBoxProgramLanguage.SelectedItem != null && comboBoxProgramLanguage.SelectedItem is GalriVia.DkiDatabase.LanguageEntry)
			{
				GalriVia.DkiDatabase.LanguageEntry ld = (GalriVia.DkiDatabase.LanguageEntry)comboBoxProgramLanguage.SelectedItem;
				options._f110a_ = ld.ident;
			}

			// Any index other than 0 stores "DE".
			if (comboBoxPartsListLanguage.SelectedIndex == 0)
				options._f110b_ = "ENUS";
			else
				options._f110b_ = "DE";

			// Needs the catalog license and a selected entry; otherwise _f110c_ is kept.
			if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.ProductCatalog) &&
				comboBoxCatalogLanguage.SelectedItem != null && comboBoxCatalogLanguage.SelectedItem is GalriVia.DkiDatabase.LanguageEntry)
			{
				GalriVia.DkiDatabase.LanguageEntry ld = (GalriVia.DkiDatabase.LanguageEntry)comboBoxCatalogLanguage.SelectedItem;
				options._f110c_ = ld.ident;
			}

			// Same license test as in Load.
			if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.CustomLanguages))
			{
				// Stores the entry's _f1fc4_, the same field Load matches on.
				if (comboBoxCustomTranslation.SelectedItem != null && comboBoxCustomTranslation.SelectedItem is GalriVia.DkiDatabase.LanguageEntry)
				{
					GalriVia.DkiDatabase.LanguageEntry ld = (GalriVia.DkiDatabase.LanguageEntry)comboBoxCustomTranslation.SelectedItem;
					options._f110d_ = ld._f1fc4_;
				}

				// The empty default entry is also a string, so choosing it stores "".
				if (comboBoxTranslationTable.SelectedItem != null && comboBoxTranslationTable.SelectedItem is string)
				{
					// The empty default entry yields "".
					string ld = (string)comboBoxTranslationTable.SelectedItem;
					options._f110e_ = ld;
				}
				else
					options._f110e_ = "";
			}

			// Maßeinheit
			if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.Dimensioning) ||
				GalriVia.SharedResources._f2500_(GalriVia.SharedResources._f24f9_.Dimensioning))
			{
				// Turns the unit text back into a unit value through GetFTUnitLength, the reverse
				// of GetUnitLengthStr in Load.
				options._f1140_ = GalriVia.FTConvert.GetFTUnitLength((string)comboBoxDimensionUnit.SelectedItem);
				options._f1144_ = checkBoxAutoDimensioning.Checked;
				options._f1141_ = checkBoxDisplayUnit.Checked;
				// Index 0 (default layer) is stored as -1; indexes 1 to 255 are stored as the
				// layer number. Load maps -1 back to 0.
				options._f1145_ = comboBoxLayer.SelectedIndex;
				if (options._f1145_ < 1) options._f1145_ = -1;
			}

			// Current-culture parse, matching how Load formatted the text. Text that fails to
			// parse keeps the old factor.
			try { options._f1143_ = Double.Parse(textBoxScaleFactor.Text); }
			catch { }
			// Written for every license, like the scale factor above.
			try { options._f1142_ = (int)numericUpDownDecimals.Value; }
			catch { }

			// Condition under which the connection flags are written back.
			if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_._f4ef_) ||
				GalriVia.SharedResources._f2500_(GalriVia.SharedResources._f24f9_._f4ef_))
			{
				options._f36d_ = checkBoxSameTypeOnly.Checked;
				options._f1135_ = checkBoxPneumaticHorizontal.Checked;
				options._f1136_ = checkBoxPneumaticVertical.Checked;
				options._f1137_ = checkBoxElectricHorizontal.Checked;
				options._f1138_ = checkBoxElectricVertical.Checked;
				options._f1139_ = checkBoxHydraulicHorizontal.Checked;
				options._f113a_ = checkBoxHydraulicVertical.Checked;
				options._f113b_ = checkBoxDigitalHorizontal.Checked;
				options._f113c_ = checkBoxDigitalVertical.Checked;
				options._f113d_ = checkBoxGrafcetHorizontal.Checked;
				options._f113e_ = checkBoxGrafcetVertical.Checked;
			}

			// Same condition Load used to fill the spinners.
			if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.TextSizes) ||
				GalriVia.SharedResources._f2500_(GalriVia.SharedResources._f24f9_.TextSizes))
			{
				// Spinner values are whole numbers from 4 to 48, stored as doubles.
				options._f1185_ = (double)numericUpDownComponentIdentification.Value;
				options._f1186_ = (double)numericUpDownLineIdentification.Value;
				options._f1187_ = (double)numericUpDownConnectorDescription.Value;
				options._f1188_ = (double)numericUpDownTerminalStripIdentification.Value;
				options._f1189_ = (double)numericUpDownAttributeValue.Value;
				// The text object size is written to two fields.
				options._f118c_ = options._f1194_ = (double)numericUpDownTextObject.Value;
				options._f118a_ = (double)numericUpDownCrossReference.Value;
				options._f118b_ = (double)numericUpDownDimension.Value;
				options._f118d_ = (double)numericUpDownPartsList.Value;
				options._f118e_ = (double)numericUpDownTerminalDiagram.Value;
				options._f118f_ = (double)numericUpDownCableMap.Value;
				options._f1190_ = (double)numericUpDownCableList.Value;
				options._f1193_ = (double)numericUpDownContactImage.Value;
			}
			// Set only here, because the designer leaves ButtonOK with DialogResult.None; the
			// early return above keeps the dialog open.
			this.DialogResult = DialogResult.OK;
		}
		#endregion

		#region private bool Check(bool showMessage)
		/// <summary>
		/// Validates all five folder boxes, colouring each. An empty box counts as valid, because
		/// OK replaces it with the default folder.
		/// </summary>
		private bool Check(bool showMessage)
		{
			// Starts valid and is cleared by any failing box.
			bool ret = true;

			// Each box is checked separately, without short-circuiting, so every box is coloured
			// even after the first failure.
			if (!CheckFolder(textBoxCircuitFiles)) ret = false;
			if (!CheckFolder(textBoxProjectFiles)) ret = false;
			if (!CheckFolder(textBoxLibraryFiles)) ret = false;
			if (!CheckFolder(textBoxFrameFiles)) ret = false;
			if (!CheckFolder(textBoxDatabaseFiles)) ret = false;

			// The message path runs only when at least one box failed.
			if (!ret)
			{
				// TextChanged passes false, so typing only recolours the boxes without a message.
				if (showMessage)
				{
					// Switches to the folders page first so the red boxes are visible behind the
					// message.
					tabControl.SelectedTab = tabPageFolders;

					string mess = GalriVia.SharedResources.TransProg("~MessageFolderNotFound");
					try
					{
						// Breaks the message after its second ". ". For "A. B. C." the two
						// searches find 1 and 4, giving "A. B." and "C." on separate lines. With
						// fewer than two matches, index is -1 and the text stays unchanged.
						int index = 0;
						for (int i = 0; i < 2; i++)
							index = mess.IndexOf(". ", index + 1);

						if (index > 0)
							mess = mess.Substring(0, index + 1) + Environment.NewLine + mess.Substring(index + 2);
					}
					catch { }

					// Warning box with a fixed caption.
					MessageBox.Show(mess, "FluidDraw Demo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}

			// False when any non-empty path does not exist.
			return ret;
		}
		#endregion

		#region public static NumberFormatInfo _f3a_ = new CultureInfo("en-US", false).NumberFormat;
		/// <summary>
		/// en-US number format with '.' as the decimal separator. Passing false ignores user
		/// overrides of that culture.
		/// </summary>
		public static NumberFormatInfo _f3a_ = new CultureInfo("en-US", false).NumberFormat;
		#endregion

		#region private bool CheckFolder(TextBox text_box)
		/// <summary>
		/// Empty text is valid; only a non-empty path to a missing directory is marked red and
		/// fails.
		/// </summary>
		private bool CheckFolder(TextBox text_box)
		{
			bool ret = true;
			// Directory.Exists also returns false for paths that cannot be accessed, so those are
			// marked red as well.
			if (text_box.Text.Length > 0 && !Directory.Exists(text_box.Text))
			{
				// The red text stays until the next check finds the path valid.
				text_box.ForeColor = Color.Red;
				ret = false;
			}
			else
				text_box.ForeColor = Control.DefaultForeColor;

			// True for empty text or an existing directory.
			return ret;
		}
		#endregion

		#region private void ButtonBrowseCircuitFiles_Click(object sender, System.EventArgs e)
		/// <summary>
		/// Starts the browser at the current path. Check(true) warns at once if any of the five
		/// folders is missing, not just this one.
		/// </summary>
		private void ButtonBrowseCircuitFiles_Click(object sender, System.EventArgs e)
		{
			// Starts the browser at the path currently in the box.
			folderBrowserDialog.SelectedPath = textBoxCircuitFiles.Text;
			folderBrowserDialog.Description = groupBoxCircuitFiles.Text;
			if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
			{
				// Setting Text raises TextChanged, which recolours the boxes before the check with
				// message below.
				textBoxCircuitFiles.Text = folderBrowserDialog.SelectedPath;
				Check(true);
			}
		}
		#endregion

		#region private void ButtonBrowseProjectFiles_Click(object sender, System.EventArgs e)
		/// <summary>
		/// Same steps as the circuit-files handler, for the project box.
		/// </summary>
		private void ButtonBrowseProjectFiles_Click(object sender, System.EventArgs e)
		{
			folderBrowserDialog.SelectedPath = textBoxProjectFiles.Text;
			folderBrowserDialog.Description = groupBoxProjectFiles.Text;
			if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
			{
				textBoxProjectFiles.Text = folderBrowserDialog.SelectedPath;
				Check(true);
			}
		}
		#endregion

		#region private void ButtonBrowseLibraryFiles_Click(object sender, System.EventArgs e)
		/// <summary>
		/// Same steps as the circuit-files handler, for the library box.
		/// </summary>
		private void ButtonBrowseLibraryFiles_Click(object sender, System.EventArgs e)
		{
			folderBrowserDialog.SelectedPath = textBoxLibraryFiles.Text;
			folderBrowserDialog.Description = groupBoxLibraryFiles.Text;
			if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
			{
				textBoxLibraryFiles.Text = folderBrowserDialog.SelectedPath;
				Check(true);
			}
		}
		#endregion

		#region private void ButtonBrowseFrameFiles_Click(object sender, System.EventArgs e)
		/// <summary>
		/// Same steps as the circuit-files handler, for the frame box.
		/// </summary>
		private void ButtonBrowseFrameFiles_Click(object sender, System.EventArgs e)
		{
			folderBrowserDialog.SelectedPath = textBoxFrameFiles.Text;
			folderBrowserDialog.Description = groupBoxFrameFiles.Text;
			if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
			{
				textBoxFrameFiles.Text = folderBrowserDialog.SelectedPath;
				Check(true);
			}
		}
		#endregion

		#region private void ButtonBrowseDatabaseFiles_Click(object sender, System.EventArgs e)
		/// <summary>
		/// Same steps as the circuit-files handler, for the database box.
		/// </summary>
		private void ButtonBrowseDatabaseFiles_Click(object sender, System.EventArgs e)
		{
			folderBrowserDialog.SelectedPath = textBoxDatabaseFiles.Text;
			folderBrowserDialog.Description = groupBoxDatabaseFiles.Text;
			if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
			{
				textBoxDatabaseFiles.Text = folderBrowserDialog.SelectedPath;
				Check(true);
			}
		}
		#endregion

		#region private void Folder_TextChanged(object sender, System.EventArgs e)
		/// <summary>
		/// Attached to all five folder boxes; it recolours them without showing a message.
		/// </summary>
		private void Folder_TextChanged(object sender, System.EventArgs e)
		{
			Check(false);
		}
		#endregion

		#region private void ButtonResetFolders_Click(object sender, System.EventArgs e)
		/// <summary>
		/// Sets the folder defaults. Each assignment raises TextChanged and re-colours the boxes.
		/// </summary>
		private void ButtonResetFolders_Click(object sender, System.EventArgs e)
		{
			// The options are not changed here; OK stores these values.
			textBoxCircuitFiles.Text = GalriVia.SharedResources._f2565_;
			textBoxProjectFiles.Text = GalriVia.SharedResources._f2567_;
			textBoxLibraryFiles.Text = GalriVia.SharedResources._f2566_;
			textBoxFrameFiles.Text = GalriVia.SharedResources._f2568_;
			// The database box gets _f256a_, the same default OK uses for _f114b_.
			textBoxDatabaseFiles.Text = GalriVia.SharedResources._f256a_;
		}
		#endregion

		#region private void CheckBoxAutomaticTypeDisplay_CheckedChanged(object sender, EventArgs e)
		/// <summary>
		/// Keeps the font size box usable only while automatic type display is on.
		/// </summary>
		private void CheckBoxAutomaticTypeDisplay_CheckedChanged(object sender, EventArgs e)
		{
			textBoxTypeFontSize.Enabled = checkBoxAutomaticTypeDisplay.Checked;
		}
		#endregion

		#region private void GroupBoxProductSubSet_MouseDoubleClick(object sender, MouseEventArgs e)
		/// <summary>
		/// Attached only by Load when _f10ea_ is set; it unlocks the product subset box until the
		/// dialog closes.
		/// </summary>
		private void GroupBoxProductSubSet_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			comboBoxProductSubSet.Enabled = true;
		}
		#endregion

		#region private void CheckBoxEnumerateAutomatically_CheckedChanged(object sender, EventArgs e)
		/// <summary>
		/// Keeps the dependent box in step with automatic enumeration.
		/// </summary>
		private void CheckBoxEnumerateAutomatically_CheckedChanged(object sender, EventArgs e)
		{
			checkBoxConsiderAllProjectFiles.Enabled = checkBoxEnumerateAutomatically.Checked;
		}
		#endregion

		#region private void ComboBoxTranslationTable_SelectedIndexChanged(object sender, EventArgs e)
		/// <summary>
		/// Rebuilds the custom translation list for the chosen table. The previous choice is kept
		/// by display text, else the first entry is picked. On an exception or an empty list, the
		/// box ends up disabled.
		/// </summary>
		private void ComboBoxTranslationTable_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Taken before Clear, which empties the text.
			string previousText = comboBoxCustomTranslation.Text;
			comboBoxCustomTranslation.Items.Clear();
			// The text is the selected file name, or "" for the default entry.
			string tableFile = comboBoxTranslationTable.Text;
			try
			{
				// Gets the languages for the table file and the data languages; null leaves the
				// list empty.
				GalriVia.DkiDatabase.LanguageEntry[] languages = GalriVia.SharedResources._f2593_(tableFile, dataLanguages);
				if (languages != null)
				{
					foreach (GalriVia.DkiDatabase.LanguageEntry s in languages)
					{
						comboBoxCustomTranslation.Items.Add(s);
						// Matches on ToString, the entry's display text.
						if (previousText == s.ToString())
							comboBoxCustomTranslation.SelectedItem = s;
					}
					// Falls back to the first entry when the previous choice is absent.
					if (comboBoxCustomTranslation.SelectedIndex < 0)
						comboBoxCustomTranslation.SelectedIndex = 0;
				}
			}
			catch { }

			// Runs after the try, so the box is disabled whenever the list ended up empty.
			comboBoxCustomTranslation.Enabled = (comboBoxCustomTranslation.Items.Count > 0);
		}
		#endregion

		#region private void ButtonCheckForUpdatesNow_Click(object sender, EventArgs e)
		/// <summary>
		/// Does nothing without a delegate. The first call only asks; a true result leads to the
		/// download question, and a Yes makes a second call with both flags true. no_connect is
		/// examined only when the first call returns false.
		/// </summary>
		private void ButtonCheckForUpdatesNow_Click(object sender, EventArgs e)
		{
			// Without a callback, the button does nothing.
			if (checkForUpdate != null)
			{
				// check for updates 
				bool no_connect;
				// The callback sets no_connect through its out parameter.
				if (checkForUpdate(false, false, out no_connect))
				{
					DialogResult dr = MessageBox.Show(GalriVia.SharedResources.TransProg("~MessageNewUpdateAvailable") + "\n" +
											GalriVia.SharedResources.TransProg("~QuestionDownloadNewUpdateNow"),
											"FluidDraw Demo " + Application.ProductVersion,
											MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (dr == DialogResult.Yes)
						checkForUpdate(true, true, out no_connect);

					return;
				}
				
				// Reached only when the first call returned false.
				if (no_connect)
				{
					MessageBox.Show(GalriVia.SharedResources.TransProg("~MessageNoInternetConnectionAvailable"),
								"FluidDraw Demo " + Application.ProductVersion, 
								MessageBoxButtons.OK, MessageBoxIcon.Warning);

					return;
				}

				// Shown when the first call returned false and reported a connection.
				MessageBox.Show(GalriVia.SharedResources.TransProg("~MessageNoUpdateAvailable"), 
								"FluidDraw Demo " + Application.ProductVersion, 
								MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
		#endregion

		#region private void CheckBoxShowAllSettings_CheckedChanged(object sender, EventArgs e)
		/// <summary>
		/// Attached by the designer; the box itself is hidden by the constructor.
		/// </summary>
		private void CheckBoxShowAllSettings_CheckedChanged(object sender, EventArgs e)
		{
		}
		#endregion

		#region private void buttonHelp_Click(object sender, EventArgs e)
		/// <summary>
		/// Picks the help topic for the selected tab. Each tab matches at most one condition, so
		/// one topic opens, or none for tabs without a topic.
		/// </summary>
		private void buttonHelp_Click(object sender, EventArgs e)
		{
			if (tabControl.SelectedTab == tabPageGeneral)
				GalriVia.SharedResources.OpenHelp(this, "dialog-options-tab-general");
			else if (tabControl.SelectedTab == tabPageSave)
				GalriVia.SharedResources.OpenHelp(this, "dialog-options-tab-save");
			else if (tabControl.SelectedTab == tabPageFolders)
				GalriVia.SharedResources.OpenHelp(this, "dialog-options-tab-folders");
			else if (tabControl.SelectedTab == tabPageLanguages)
				GalriVia.SharedResources.OpenHelp(this, "dialog-options-tab-langs");
			// Starts a separate chain, so it is tested even after a page in the first chain
			// matched; SelectedTab equals only one page, so only one topic opens.
			if (tabControl.SelectedTab == tabPageReferences)
				GalriVia.SharedResources.OpenHelp(this, "dialog-options-tab-page-references");
			else if (tabControl.SelectedTab == tabPageConnections)
				GalriVia.SharedResources.OpenHelp(this, "dialog-options-tab-page-connections");
			if (tabControl.SelectedTab == tabPageDesignation)
				GalriVia.SharedResources.OpenHelp(this, "dialog-options-tab-page-designation");
			if (tabControl.SelectedTab == tabPageDimension)
				GalriVia.SharedResources.OpenHelp(this, "dialog-options-tab-dimension");
			else if (tabControl.SelectedTab == tabPageDrawingWarnings)
				GalriVia.SharedResources.OpenHelp(this, "dialog-options-tab-page-drawing-warnings");
			else if (tabControl.SelectedTab == tabPageUpdates)
				GalriVia.SharedResources.OpenHelp(this, "dialog-options-tab-page-automatic-updates");
			else if (tabControl.SelectedTab == tabPageTextSizes)
				GalriVia.SharedResources.OpenHelp(this, "dialog-options-tab-fonts");
		}
		#endregion

		/// <summary>
		/// A new options instance supplies the default sizes. Only the spinners change; the options
		/// stay untouched until OK. Out-of-range values are skipped as in Load.
		/// </summary>
		private void ButtonResetTextSizes_Click(object sender, EventArgs e)
		{
			// Only the spinners read this instance; it is not stored.
			ApplicationWindow.ApplicationOptions td = new ApplicationWindow.ApplicationOptions();
			try { numericUpDownComponentIdentification.Value = (int)Math.Round(td._f1185_); }
			catch { }
			try { numericUpDownLineIdentification.Value = (int)Math.Round(td._f1186_); }
			catch { }
			try { numericUpDownConnectorDescription.Value = (int)Math.Round(td._f1187_); }
			catch { }
			try { numericUpDownTerminalStripIdentification.Value = (int)Math.Round(td._f1188_); }
			catch { }
			try { numericUpDownAttributeValue.Value = (int)Math.Round(td._f1189_); }
			catch { }
			try { numericUpDownTextObject.Value = (int)Math.Round(td._f118c_); }
			catch { }
			try { numericUpDownCrossReference.Value = (int)Math.Round(td._f118a_); }
			catch { }
			try { numericUpDownDimension.Value = (int)Math.Round(td._f118b_); }
			catch { }
			try { numericUpDownPartsList.Value = (int)Math.Round(td._f118d_); }
			catch { }
			try { numericUpDownTerminalDiagram.Value = (int)Math.Round(td._f118e_); }
			catch { }
			try { numericUpDownCableMap.Value = (int)Math.Round(td._f118f_); }
			catch { }
			try { numericUpDownCableList.Value = (int)Math.Round(td._f1190_); }
			catch { }
			try { numericUpDownContactImage.Value = (int)Math.Round(td._f1193_); }
			catch { }
		}

		/// <summary>
		/// Pages still in the tab control are disposed with the form, so they are taken off the
		/// list first. This leaves only the detached pages to dispose here.
		/// </summary>
		private void OptionDialog_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Walks the tab control's pages while removing from the other list, so neither
			// collection changes during its own loop.
			foreach (TabPage tp in tabControl.TabPages)
				if (removedPages.Contains(tp))
					removedPages.Remove(tp);
			// Disposes only the pages that are still detached.
			foreach (TabPage tp in removedPages)
				tp.Dispose();
		}

		/// <summary>
		/// Cancels the caption help-button mode and opens the same topic as the help button.
		/// </summary>
		private void OptionDialog_HelpButtonClicked(object sender, CancelEventArgs e)
		{
			// Stops the question-mark cursor mode.
			e.Cancel = true;
			// A new EventArgs is passed because the handler does not read it.
			buttonHelp_Click(sender, new EventArgs());
		}

		/// <summary>
		/// Standard disposal pattern for designer forms.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components is never assigned, so only the base disposal runs.
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region private void InitializeComponent()
		/// <summary>
		/// Designer layout. Texts are "~" keys that the constructor translates after this runs.
		/// </summary>
		private void InitializeComponent()
		{
			ButtonCancel = new Button();
			ButtonOK = new Button();
			comboBoxPartsListLanguage = new ComboBox();
			label3 = new Label();
			labelProductCatalogue = new Label();
			comboBoxProgramLanguage = new ComboBox();
			label1 = new Label();
			checkBoxConnectorSnapRadius = new CheckBox();
			checkBoxAutomaticTypeDisplay = new CheckBox();
			comboBoxGridUnit = new ComboBox();
			textBoxGridWidth = new TextBox();
			labelGridWidth = new Label();
			checkBoxSnapToGrid = new CheckBox();
			groupBoxView = new GroupBox();
			checkBoxElectricContactNumber = new CheckBox();
			checkBoxElectricDesignation = new CheckBox();
			checkBoxFrameDesignation = new CheckBox();
			groupBoxGrid = new GroupBox();
			labelGridStyle = new Label();
			comboBoxGridStyle = new ComboBox();
			groupBoxCatalog = new GroupBox();
			checkBoxInsertOwnSymbol = new CheckBox();
			groupBoxProductSubSet = new GroupBox();
			comboBoxProductSubSet = new ComboBox();
			groupBox1 = new GroupBox();
			labelLimitMaxCount = new Label();
			numericUpDownAccessoryCount = new NumericUpDown();
			textBoxTypeFontSize = new TextBox();
			labelTypeFontSize = new Label();
			buttonResetFolders = new Button();
			groupBoxProjectFiles = new GroupBox();
			button3 = new Button();
			textBoxProjectFiles = new TextBox();
			groupBoxLibraryFiles = new GroupBox();
			button2 = new Button();
			textBoxLibraryFiles = new TextBox();
			groupBoxCircuitFiles = new GroupBox();
			button1 = new Button();
			textBoxCircuitFiles = new TextBox();
			folderBrowserDialog = new FolderBrowserDialog();
			tabControl = new TabControl();
			tabPageGeneral = new TabPage();
			checkBoxCreateUnplacedObjects = new CheckBox();
			checkBoxActuatedMakeContact = new CheckBox();
			groupBoxZoom = new GroupBox();
			checkBoxReverseWheel = new CheckBox();
			labelMouseWheel = new Label();
			comboBoxMouseWheelKey = new ComboBox();
			tabPageSave = new TabPage();
			checkBoxCreateProjectFolder = new CheckBox();
			checkBoxSingleFile = new CheckBox();
			checkBoxBackupFiles = new CheckBox();
			checkBoxCompressFiles = new CheckBox();
			tabPageFolders = new TabPage();
			groupBoxDatabaseFiles = new GroupBox();
			buttonBrowseDatabaseFiles = new Button();
			textBoxDatabaseFiles = new TextBox();
			groupBoxFrameFiles = new GroupBox();
			buttonBrowseFrameFiles = new Button();
			textBoxFrameFiles = new TextBox();
			tabPageLanguages = new TabPage();
			groupBoxTranslationTable = new GroupBox();
			comboBoxTranslationTable = new ComboBox();
			labelCustomTranslations = new Label();
			comboBoxCustomTranslation = new ComboBox();
			comboBoxCatalogLanguage = new ComboBox();
			tabPageDesignation = new TabPage();
			checkBoxConsiderAllProjectFiles = new CheckBox();
			groupBoxDesignationDefaults = new GroupBox();
			designationControl = new DsgnCtrl.DesignationFormatControl();
			checkBoxEnumerateAutomatically = new CheckBox();
			tabPageReferences = new TabPage();
			groupBoxReferenceDefaults = new GroupBox();
			referenceControl = new RefCtrl.ReferenceFormatControl();
			tabPageConnections = new TabPage();
			groupBoxConnectAutomatically = new GroupBox();
			groupBoxGrafcetConnector = new GroupBox();
			checkBoxGrafcetHorizontal = new CheckBox();
			checkBoxGrafcetVertical = new CheckBox();
			groupBoxDigitalConnector = new GroupBox();
			checkBoxDigitalHorizontal = new CheckBox();
			checkBoxDigitalVertical = new CheckBox();
			groupBoxHydraulicConnector = new GroupBox();
			checkBoxHydraulicHorizontal = new CheckBox();
			checkBoxHydraulicVertical = new CheckBox();
			groupBoxElectricConnector = new GroupBox();
			checkBoxElectricHorizontal = new CheckBox();
			checkBoxElectricVertical = new CheckBox();
			groupBoxPneumaticConnector = new GroupBox();
			checkBoxPneumaticHorizontal = new CheckBox();
			checkBoxPneumaticVertical = new CheckBox();
			checkBoxSameTypeOnly = new CheckBox();
			tabPageTextSizes = new TabPage();
			groupBoxTextSizeDefaults = new GroupBox();
			groupBoxLabelAndAttribute = new GroupBox();
			numericUpDownDimension = new NumericUpDown();
			labelComponentIdentification = new Label();
			labelConnectorDescription = new Label();
			numericUpDownLineIdentification = new NumericUpDown();
			numericUpDownComponentIdentification = new NumericUpDown();
			labelAttributeValue = new Label();
			numericUpDownTextObject = new NumericUpDown();
			numericUpDownConnectorDescription = new NumericUpDown();
			numericUpDownCrossReference = new NumericUpDown();
			numericUpDownTerminalStripIdentification = new NumericUpDown();
			labelDimension = new Label();
			labelCrossReference = new Label();
			labelTextObject = new Label();
			numericUpDownAttributeValue = new NumericUpDown();
			labelTerminalStripIdentification = new Label();
			labelLineIdentification = new Label();
			buttonResetTextSizes = new Button();
			groupBoxListAndTable = new GroupBox();
			numericUpDownCableList = new NumericUpDown();
			labelTerminalDiagram = new Label();
			numericUpDownContactImage = new NumericUpDown();
			labelPartsList = new Label();
			numericUpDownPartsList = new NumericUpDown();
			labelCableMap = new Label();
			numericUpDownCableMap = new NumericUpDown();
			labelCableList = new Label();
			numericUpDownTerminalDiagram = new NumericUpDown();
			labelContactImage = new Label();
			tabPageDimension = new TabPage();
			groupBoxDimensionDefaults = new GroupBox();
			comboBoxLayer = new ComboBox();
			labelLayer = new Label();
			textBoxDimensionFontSize = new TextBox();
			labelDimensionFontSize = new Label();
			comboBoxDimensionUnit = new ComboBox();
			checkBoxDisplayUnit = new CheckBox();
			labelUnit = new Label();
			textBoxScaleFactor = new TextBox();
			checkBoxAutoDimensioning = new CheckBox();
			labelScaleFactor = new Label();
			numericUpDownDecimals = new NumericUpDown();
			labelDecimals = new Label();
			tabPageDrawingWarnings = new TabPage();
			checkBoxBackgroundCheck = new CheckBox();
			groupBoxDrawingWarnings = new GroupBox();
			checkedListBoxWarnings = new CheckedListBox();
			tabPageUpdates = new TabPage();
			buttonCheckForUpdatesNow = new Button();
			groupBoxUpdatesAtStartup = new GroupBox();
			radioButtonNoCheck = new RadioButton();
			radioButtonOnlyNotify = new RadioButton();
			radioButtonDownloadAndNotify = new RadioButton();
			tabPageSimulation = new TabPage();
			tabPageGrafcet = new TabPage();
			tabPagePhysicalEnvironment = new TabPage();
			tabPageFluidProperties = new TabPage();
			tabPageSound = new TabPage();
			tabPageDde = new TabPage();
			checkBoxEnableDde = new CheckBox();
			textBoxDdeServerName = new TextBox();
			label2 = new Label();
			_f29_ = new Button();
			checkBoxShowAllSettings = new CheckBox();
			simulationOptionsControl = new ColorAndSimulationConfigCtrl();
			grafcetOptionsControl = new GrafcetOptionsControl();
			physicalEnvironmentControl = new AmbientConditionsControl();
			fluidPropertiesControl = new PhysicalFluidPage();
			soundOptionsControl = new SoundOptionsControl();
			groupBoxView.SuspendLayout();
			groupBoxGrid.SuspendLayout();
			groupBoxCatalog.SuspendLayout();
			groupBoxProductSubSet.SuspendLayout();
			groupBox1.SuspendLayout();
			((ISupportInitialize)numericUpDownAccessoryCount).BeginInit();
			groupBoxProjectFiles.SuspendLayout();
			groupBoxLibraryFiles.SuspendLayout();
			groupBoxCircuitFiles.SuspendLayout();
			tabControl.SuspendLayout();
			tabPageGeneral.SuspendLayout();
			groupBoxZoom.SuspendLayout();
			tabPageSave.SuspendLayout();
			tabPageFolders.SuspendLayout();
			groupBoxDatabaseFiles.SuspendLayout();
			groupBoxFrameFiles.SuspendLayout();
			tabPageLanguages.SuspendLayout();
			groupBoxTranslationTable.SuspendLayout();
			tabPageDesignation.SuspendLayout();
			groupBoxDesignationDefaults.SuspendLayout();
			tabPageReferences.SuspendLayout();
			groupBoxReferenceDefaults.SuspendLayout();
			tabPageConnections.SuspendLayout();
			groupBoxConnectAutomatically.SuspendLayout();
			groupBoxGrafcetConnector.SuspendLayout();
			groupBoxDigitalConnector.SuspendLayout();
			groupBoxHydraulicConnector.SuspendLayout();
			groupBoxElectricConnector.SuspendLayout();
			groupBoxPneumaticConnector.SuspendLayout();
			tabPageTextSizes.SuspendLayout();
			groupBoxTextSizeDefaults.SuspendLayout();
			groupBoxLabelAndAttribute.SuspendLayout();
			((ISupportInitialize)numericUpDownDimension).BeginInit();
			((ISupportInitialize)numericUpDownLineIdentification).BeginInit();
			((ISupportInitialize)numericUpDownComponentIdentification).BeginInit();
			((ISupportInitialize)numericUpDownTextObject).BeginInit();
			((ISupportInitialize)numericUpDownConnectorDescription).BeginInit();
			((ISupportInitialize)numericUpDownCrossReference).BeginInit();
			((ISupportInitialize)numericUpDownTerminalStripIdentification).BeginInit();
			((ISupportInitialize)numericUpDownAttributeValue).BeginInit();
			groupBoxListAndTable.SuspendLayout();
			((ISupportInitialize)numericUpDownCableList).BeginInit();
			((ISupportInitialize)numericUpDownContactImage).BeginInit();
			((ISupportInitialize)numericUpDownPartsList).BeginInit();
			((ISupportInitialize)numericUpDownCableMap).BeginInit();
			((ISupportInitialize)numericUpDownTerminalDiagram).BeginInit();
			tabPageDimension.SuspendLayout();
			groupBoxDimensionDefaults.SuspendLayout();
			((ISupportInitialize)numericUpDownDecimals).BeginInit();
			tabPageDrawingWarnings.SuspendLayout();
			groupBoxDrawingWarnings.SuspendLayout();
			tabPageUpdates.SuspendLayout();
			groupBoxUpdatesAtStartup.SuspendLayout();
			tabPageSimulation.SuspendLayout();
			tabPageGrafcet.SuspendLayout();
			tabPagePhysicalEnvironment.SuspendLayout();
			tabPageFluidProperties.SuspendLayout();
			tabPageSound.SuspendLayout();
			tabPageDde.SuspendLayout();
			this.SuspendLayout();
			// 
			// ButtonCancel
			// 
			ButtonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			ButtonCancel.DialogResult = DialogResult.Cancel;
			ButtonCancel.Location = new Point(402, 463);
			ButtonCancel.Name = "ButtonCancel";
			ButtonCancel.Size = new Size(75, 23);
			ButtonCancel.TabIndex = 5;
			ButtonCancel.Text = "~ButtonCancel";
			ButtonCancel.UseVisualStyleBackColor = true;
			// 
			// ButtonOK
			// 
			ButtonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			ButtonOK.DialogResult = DialogResult.None;
			ButtonOK.Location = new Point(321, 463);
			ButtonOK.Name = "ButtonOK";
			ButtonOK.Size = new Size(75, 23);
			ButtonOK.TabIndex = 4;
			ButtonOK.Text = "~ButtonOK";
			ButtonOK.UseVisualStyleBackColor = true;
			ButtonOK.Click += new EventHandler(ButtonOK_Click);
			// 
			// comboBoxPartsListLanguage
			// 
			comboBoxPartsListLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxPartsListLanguage.FormattingEnabled = true;
			comboBoxPartsListLanguage.Location = new Point(152, 236);
			comboBoxPartsListLanguage.Name = "comboBoxPartsListLanguage";
			comboBoxPartsListLanguage.Size = new Size(300, 21);
			comboBoxPartsListLanguage.TabIndex = 6;
			comboBoxPartsListLanguage.Visible = false;
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Location = new Point(6, 239);
			label3.Name = "label3";
			label3.Size = new Size(80, 13);
			label3.TabIndex = 5;
			label3.Text = "~LabelPartsList";
			label3.Visible = false;
			// 
			// labelProductCatalogue
			// 
			labelProductCatalogue.AutoSize = true;
			labelProductCatalogue.Location = new Point(6, 50);
			labelProductCatalogue.Name = "labelProductCatalogue";
			labelProductCatalogue.Size = new Size(125, 13);
			labelProductCatalogue.TabIndex = 2;
			labelProductCatalogue.Text = "~LabelProductCatalogue";
			// 
			// comboBoxProgramLanguage
			// 
			comboBoxProgramLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxProgramLanguage.FormattingEnabled = true;
			comboBoxProgramLanguage.Location = new Point(152, 20);
			comboBoxProgramLanguage.Name = "comboBoxProgramLanguage";
			comboBoxProgramLanguage.Size = new Size(300, 21);
			comboBoxProgramLanguage.TabIndex = 1;
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new Point(6, 23);
			label1.Name = "label1";
			label1.Size = new Size(99, 13);
			label1.TabIndex = 0;
			label1.Text = "~LabelThisProgram";
			// 
			// checkBoxConnectorSnapRadius
			// 
			checkBoxConnectorSnapRadius.AutoSize = true;
			checkBoxConnectorSnapRadius.Location = new Point(6, 19);
			checkBoxConnectorSnapRadius.Name = "checkBoxConnectorSnapRadius";
			checkBoxConnectorSnapRadius.Size = new Size(228, 17);
			checkBoxConnectorSnapRadius.TabIndex = 0;
			checkBoxConnectorSnapRadius.Text = "~OptionViewDisplayConnectorSnapRadius";
			checkBoxConnectorSnapRadius.UseVisualStyleBackColor = true;
			// 
			// checkBoxAutomaticTypeDisplay
			// 
			checkBoxAutomaticTypeDisplay.AutoSize = true;
			checkBoxAutomaticTypeDisplay.Location = new Point(6, 19);
			checkBoxAutomaticTypeDisplay.Name = "checkBoxAutomaticTypeDisplay";
			checkBoxAutomaticTypeDisplay.Size = new Size(169, 17);
			checkBoxAutomaticTypeDisplay.TabIndex = 0;
			checkBoxAutomaticTypeDisplay.Text = "~OptionAutomaticTypeDisplay";
			checkBoxAutomaticTypeDisplay.UseVisualStyleBackColor = true;
			checkBoxAutomaticTypeDisplay.CheckedChanged += new EventHandler(CheckBoxAutomaticTypeDisplay_CheckedChanged);
			// 
			// comboBoxGridUnit
			// 
			comboBoxGridUnit.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxGridUnit.FormattingEnabled = true;
			comboBoxGridUnit.Items.AddRange(new object[] { "mm", "cm", "in" });
			comboBoxGridUnit.Location = new Point(206, 42);
			comboBoxGridUnit.Name = "comboBoxGridUnit";
			comboBoxGridUnit.Size = new Size(108, 21);
			comboBoxGridUnit.TabIndex = 3;
			// 
			// textBoxGridWidth
			// 
			textBoxGridWidth.Location = new Point(142, 42);
			textBoxGridWidth.Name = "textBoxGridWidth";
			textBoxGridWidth.Size = new Size(58, 20);
			textBoxGridWidth.TabIndex = 2;
			// 
			// labelGridWidth
			// 
			labelGridWidth.AutoSize = true;
			labelGridWidth.Location = new Point(8, 45);
			labelGridWidth.Name = "labelGridWidth";
			labelGridWidth.Size = new Size(87, 13);
			labelGridWidth.TabIndex = 1;
			labelGridWidth.Text = "~LabelGridWidth";
			// 
			// checkBoxSnapToGrid
			// 
			checkBoxSnapToGrid.AutoSize = true;
			checkBoxSnapToGrid.Location = new Point(6, 19);
			checkBoxSnapToGrid.Name = "checkBoxSnapToGrid";
			checkBoxSnapToGrid.Size = new Size(121, 17);
			checkBoxSnapToGrid.TabIndex = 0;
			checkBoxSnapToGrid.Text = "~OptionSnapToGrid";
			checkBoxSnapToGrid.UseVisualStyleBackColor = true;
			// 
			// groupBoxView
			// 
			groupBoxView.Controls.Add(checkBoxElectricContactNumber);
			groupBoxView.Controls.Add(checkBoxElectricDesignation);
			groupBoxView.Controls.Add(checkBoxFrameDesignation);
			groupBoxView.Controls.Add(checkBoxConnectorSnapRadius);
			groupBoxView.Location = new Point(6, 6);
			groupBoxView.Name = "groupBoxView";
			groupBoxView.Size = new Size(261, 110);
			groupBoxView.TabIndex = 0;
			groupBoxView.TabStop = false;
			groupBoxView.Text = "~TabOptionsView";
			// 
			// checkBoxElectricContactNumber
			// 
			checkBoxElectricContactNumber.AutoSize = true;
			checkBoxElectricContactNumber.Location = new Point(6, 42);
			checkBoxElectricContactNumber.Name = "checkBoxElectricContactNumber";
			checkBoxElectricContactNumber.Size = new Size(200, 17);
			checkBoxElectricContactNumber.TabIndex = 1;
			checkBoxElectricContactNumber.Text = "~OptionShowElectricContactNumber";
			checkBoxElectricContactNumber.UseVisualStyleBackColor = true;
			// 
			// checkBoxElectricDesignation
			// 
			checkBoxElectricDesignation.AutoSize = true;
			checkBoxElectricDesignation.Location = new Point(6, 88);
			checkBoxElectricDesignation.Name = "checkBoxElectricDesignation";
			checkBoxElectricDesignation.Size = new Size(269, 17);
			checkBoxElectricDesignation.TabIndex = 3;
			checkBoxElectricDesignation.Text = "~OptionViewFrameElectricDesignationAutomatically";
			checkBoxElectricDesignation.UseVisualStyleBackColor = true;
			checkBoxElectricDesignation.Visible = false;
			// 
			// checkBoxFrameDesignation
			// 
			checkBoxFrameDesignation.AutoSize = true;
			checkBoxFrameDesignation.Location = new Point(6, 65);
			checkBoxFrameDesignation.Name = "checkBoxFrameDesignation";
			checkBoxFrameDesignation.Size = new Size(234, 17);
			checkBoxFrameDesignation.TabIndex = 2;
			checkBoxFrameDesignation.Text = "~OptionViewFrameDesignationAutomatically";
			checkBoxFrameDesignation.UseVisualStyleBackColor = true;
			// 
			// groupBoxGrid
			// 
			groupBoxGrid.Controls.Add(labelGridStyle);
			groupBoxGrid.Controls.Add(comboBoxGridStyle);
			groupBoxGrid.Controls.Add(checkBoxSnapToGrid);
			groupBoxGrid.Controls.Add(labelGridWidth);
			groupBoxGrid.Controls.Add(comboBoxGridUnit);
			groupBoxGrid.Controls.Add(textBoxGridWidth);
			groupBoxGrid.Location = new Point(6, 143);
			groupBoxGrid.Name = "groupBoxGrid";
			groupBoxGrid.Size = new Size(526, 100);
			groupBoxGrid.TabIndex = 2;
			groupBoxGrid.TabStop = false;
			groupBoxGrid.Text = "~TabOptionsGrid";
			// 
			// labelGridStyle
			// 
			labelGridStyle.AutoSize = true;
			labelGridStyle.Location = new Point(8, 72);
			labelGridStyle.Name = "labelGridStyle";
			labelGridStyle.Size = new Size(82, 13);
			labelGridStyle.TabIndex = 4;
			labelGridStyle.Text = "~LabelGridStyle";
			// 
			// comboBoxGridStyle
			// 
			comboBoxGridStyle.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxGridStyle.FormattingEnabled = true;
			comboBoxGridStyle.Location = new Point(142, 69);
			comboBoxGridStyle.Name = "comboBoxGridStyle";
			comboBoxGridStyle.Size = new Size(172, 21);
			comboBoxGridStyle.TabIndex = 5;
			// 
			// groupBoxCatalog
			// 
			groupBoxCatalog.Controls.Add(checkBoxInsertOwnSymbol);
			groupBoxCatalog.Controls.Add(groupBoxProductSubSet);
			groupBoxCatalog.Controls.Add(groupBox1);
			groupBoxCatalog.Controls.Add(textBoxTypeFontSize);
			groupBoxCatalog.Controls.Add(labelTypeFontSize);
			groupBoxCatalog.Controls.Add(checkBoxAutomaticTypeDisplay);
			groupBoxCatalog.Location = new Point(6, 249);
			groupBoxCatalog.Name = "groupBoxCatalog";
			groupBoxCatalog.Size = new Size(526, 121);
			groupBoxCatalog.TabIndex = 3;
			groupBoxCatalog.TabStop = false;
			groupBoxCatalog.Text = "~TabOptionsDKI";
			// 
			// checkBoxInsertOwnSymbol
			// 
			checkBoxInsertOwnSymbol.AutoSize = true;
			checkBoxInsertOwnSymbol.Location = new Point(6, 42);
			checkBoxInsertOwnSymbol.Name = "checkBoxInsertOwnSymbol";
			checkBoxInsertOwnSymbol.Size = new Size(256, 17);
			checkBoxInsertOwnSymbol.TabIndex = 1;
			checkBoxInsertOwnSymbol.Text = "~InsertFluidDrawSymbolInsteadOfCatalogSymbol";
			checkBoxInsertOwnSymbol.UseVisualStyleBackColor = true;
			// 
			// groupBoxProductSubSet
			// 
			groupBoxProductSubSet.Controls.Add(comboBoxProductSubSet);
			groupBoxProductSubSet.Location = new Point(306, 42);
			groupBoxProductSubSet.Name = "groupBoxProductSubSet";
			groupBoxProductSubSet.Size = new Size(140, 46);
			groupBoxProductSubSet.TabIndex = 5;
			groupBoxProductSubSet.TabStop = false;
			groupBoxProductSubSet.Text = "~LabelProductSubSet";
			// 
			// comboBoxProductSubSet
			// 
			comboBoxProductSubSet.FormattingEnabled = true;
			comboBoxProductSubSet.Location = new Point(6, 18);
			comboBoxProductSubSet.MaxLength = 8;
			comboBoxProductSubSet.Name = "comboBoxProductSubSet";
			comboBoxProductSubSet.Size = new Size(128, 21);
			comboBoxProductSubSet.TabIndex = 0;
			// 
			// groupBox1
			// 
			groupBox1.Controls.Add(labelLimitMaxCount);
			groupBox1.Controls.Add(numericUpDownAccessoryCount);
			groupBox1.Location = new Point(6, 65);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new Size(294, 46);
			groupBox1.TabIndex = 2;
			groupBox1.TabStop = false;
			groupBox1.Text = "~LabelTextFieldsForAccessories";
			// 
			// labelLimitMaxCount
			// 
			labelLimitMaxCount.AutoSize = true;
			labelLimitMaxCount.Location = new Point(6, 21);
			labelLimitMaxCount.Name = "labelLimitMaxCount";
			labelLimitMaxCount.Size = new Size(122, 13);
			labelLimitMaxCount.TabIndex = 0;
			labelLimitMaxCount.Text = "~LabelLimitMaxCountTo";
			// 
			// numericUpDownAccessoryCount
			// 
			numericUpDownAccessoryCount.Location = new Point(234, 19);
			numericUpDownAccessoryCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			numericUpDownAccessoryCount.Name = "numericUpDownAccessoryCount";
			numericUpDownAccessoryCount.Size = new Size(51, 20);
			numericUpDownAccessoryCount.TabIndex = 1;
			numericUpDownAccessoryCount.Value = new decimal(new int[] { 1, 0, 0, 0 });
			// 
			// textBoxTypeFontSize
			// 
			textBoxTypeFontSize.Location = new Point(297, 17);
			textBoxTypeFontSize.Name = "textBoxTypeFontSize";
			textBoxTypeFontSize.Size = new Size(51, 20);
			textBoxTypeFontSize.TabIndex = 4;
			// 
			// labelTypeFontSize
			// 
			labelTypeFontSize.AutoSize = true;
			labelTypeFontSize.Location = new Point(210, 20);
			labelTypeFontSize.Name = "labelTypeFontSize";
			labelTypeFontSize.Size = new Size(81, 13);
			labelTypeFontSize.TabIndex = 3;
			labelTypeFontSize.Text = "~LabelFontSize";
			// 
			// buttonResetFolders
			// 
			buttonResetFolders.Location = new Point(362, 0);
			buttonResetFolders.Name = "buttonResetFolders";
			buttonResetFolders.Size = new Size(96, 23);
			buttonResetFolders.TabIndex = 4;
			buttonResetFolders.Text = "~ButtonReset";
			buttonResetFolders.UseVisualStyleBackColor = true;
			buttonResetFolders.Visible = false;
			buttonResetFolders.Click += new EventHandler(ButtonResetFolders_Click);
			// 
			// groupBoxProjectFiles
			// 
			groupBoxProjectFiles.Controls.Add(button3);
			groupBoxProjectFiles.Controls.Add(textBoxProjectFiles);
			groupBoxProjectFiles.Location = new Point(6, 62);
			groupBoxProjectFiles.Name = "groupBoxProjectFiles";
			groupBoxProjectFiles.Size = new Size(526, 50);
			groupBoxProjectFiles.TabIndex = 1;
			groupBoxProjectFiles.TabStop = false;
			groupBoxProjectFiles.Text = "~FileTypeProjectFiles";
			// 
			// button3
			// 
			button3.Location = new Point(424, 17);
			button3.Name = "button3";
			button3.Size = new Size(96, 23);
			button3.TabIndex = 1;
			button3.Text = "~ButtonBrowse";
			button3.UseVisualStyleBackColor = true;
			button3.Click += new EventHandler(ButtonBrowseProjectFiles_Click);
			// 
			// textBoxProjectFiles
			// 
			textBoxProjectFiles.Location = new Point(6, 19);
			textBoxProjectFiles.Name = "textBoxProjectFiles";
			textBoxProjectFiles.Size = new Size(412, 20);
			textBoxProjectFiles.TabIndex = 0;
			textBoxProjectFiles.TextChanged += new EventHandler(Folder_TextChanged);
			// 
			// groupBoxLibraryFiles
			// 
			groupBoxLibraryFiles.Controls.Add(button2);
			groupBoxLibraryFiles.Controls.Add(textBoxLibraryFiles);
			groupBoxLibraryFiles.Location = new Point(6, 118);
			groupBoxLibraryFiles.Name = "groupBoxLibraryFiles";
			groupBoxLibraryFiles.Size = new Size(526, 50);
			groupBoxLibraryFiles.TabIndex = 2;
			groupBoxLibraryFiles.TabStop = false;
			groupBoxLibraryFiles.Text = "~FileTypeLibraryFiles";
			// 
			// button2
			// 
			button2.Location = new Point(424, 17);
			button2.Name = "button2";
			button2.Size = new Size(96, 23);
			button2.TabIndex = 1;
			button2.Text = "~ButtonBrowse";
			button2.UseVisualStyleBackColor = true;
			button2.Click += new EventHandler(ButtonBrowseLibraryFiles_Click);
			// 
			// textBoxLibraryFiles
			// 
			textBoxLibraryFiles.Location = new Point(6, 19);
			textBoxLibraryFiles.Name = "textBoxLibraryFiles";
			textBoxLibraryFiles.Size = new Size(412, 20);
			textBoxLibraryFiles.TabIndex = 0;
			textBoxLibraryFiles.TextChanged += new EventHandler(Folder_TextChanged);
			// 
			// groupBoxCircuitFiles
			// 
			groupBoxCircuitFiles.Controls.Add(button1);
			groupBoxCircuitFiles.Controls.Add(textBoxCircuitFiles);
			groupBoxCircuitFiles.Location = new Point(6, 6);
			groupBoxCircuitFiles.Name = "groupBoxCircuitFiles";
			groupBoxCircuitFiles.Size = new Size(526, 50);
			groupBoxCircuitFiles.TabIndex = 0;
			groupBoxCircuitFiles.TabStop = false;
			groupBoxCircuitFiles.Text = "~FileTypeCircuitFiles";
			// 
			// button1
			// 
			button1.Location = new Point(424, 19);
			button1.Name = "button1";
			button1.Size = new Size(96, 23);
			button1.TabIndex = 1;
			button1.Text = "~ButtonBrowse";
			button1.UseVisualStyleBackColor = true;
			button1.Click += new EventHandler(ButtonBrowseCircuitFiles_Click);
			// 
			// textBoxCircuitFiles
			// 
			textBoxCircuitFiles.Location = new Point(6, 21);
			textBoxCircuitFiles.Name = "textBoxCircuitFiles";
			textBoxCircuitFiles.Size = new Size(412, 20);
			textBoxCircuitFiles.TabIndex = 0;
			textBoxCircuitFiles.TextChanged += new EventHandler(Folder_TextChanged);
			// 
			// tabControl
			// 
			tabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			tabControl.Controls.Add(tabPageGeneral);
			tabControl.Controls.Add(tabPageSave);
			tabControl.Controls.Add(tabPageFolders);
			tabControl.Controls.Add(tabPageLanguages);
			tabControl.Controls.Add(tabPageDesignation);
			tabControl.Controls.Add(tabPageReferences);
			tabControl.Controls.Add(tabPageConnections);
			tabControl.Controls.Add(tabPageTextSizes);
			tabControl.Controls.Add(tabPageDimension);
			tabControl.Controls.Add(tabPageDrawingWarnings);
			tabControl.Controls.Add(tabPageUpdates);
			tabControl.Controls.Add(tabPageSimulation);
			tabControl.Controls.Add(tabPageGrafcet);
			tabControl.Controls.Add(tabPagePhysicalEnvironment);
			tabControl.Controls.Add(tabPageFluidProperties);
			tabControl.Controls.Add(tabPageSound);
			tabControl.Controls.Add(tabPageDde);
			tabControl.Location = new Point(12, 12);
			tabControl.Multiline = true;
			tabControl.Name = "tabControl";
			tabControl.SelectedIndex = 0;
			tabControl.Size = new Size(546, 437);
			tabControl.SizeMode = TabSizeMode.FillToRight;
			tabControl.TabIndex = 11;
			// 
			// tabPageGeneral
			// 
			tabPageGeneral.Controls.Add(checkBoxCreateUnplacedObjects);
			tabPageGeneral.Controls.Add(checkBoxActuatedMakeContact);
			tabPageGeneral.Controls.Add(groupBoxZoom);
			tabPageGeneral.Controls.Add(groupBoxView);
			tabPageGeneral.Controls.Add(groupBoxCatalog);
			tabPageGeneral.Controls.Add(groupBoxGrid);
			tabPageGeneral.Location = new Point(4, 94);
			tabPageGeneral.Name = "tabPageGeneral";
			tabPageGeneral.Padding = new Padding(3);
			tabPageGeneral.Size = new Size(538, 339);
			tabPageGeneral.TabIndex = 0;
			tabPageGeneral.Text = "~TabOptionsGeneral";
			tabPageGeneral.UseVisualStyleBackColor = true;
			// 
			// checkBoxCreateUnplacedObjects
			// 
			checkBoxCreateUnplacedObjects.AutoSize = true;
			checkBoxCreateUnplacedObjects.Location = new Point(273, 78);
			checkBoxCreateUnplacedObjects.Name = "checkBoxCreateUnplacedObjects";
			checkBoxCreateUnplacedObjects.Size = new Size(177, 17);
			checkBoxCreateUnplacedObjects.TabIndex = 5;
			checkBoxCreateUnplacedObjects.Text = "~OptionCreateUnplacedObjects";
			checkBoxCreateUnplacedObjects.UseVisualStyleBackColor = true;
			// 
			// checkBoxActuatedMakeContact
			// 
			checkBoxActuatedMakeContact.AutoSize = true;
			checkBoxActuatedMakeContact.Location = new Point(12, 120);
			checkBoxActuatedMakeContact.Name = "checkBoxActuatedMakeContact";
			checkBoxActuatedMakeContact.Size = new Size(282, 17);
			checkBoxActuatedMakeContact.TabIndex = 4;
			checkBoxActuatedMakeContact.Text = "~OptionDisplayActuatedMakeContactAsBreakContact";
			checkBoxActuatedMakeContact.UseVisualStyleBackColor = true;
			checkBoxActuatedMakeContact.Visible = false;
			// 
			// groupBoxZoom
			// 
			groupBoxZoom.Controls.Add(checkBoxReverseWheel);
			groupBoxZoom.Controls.Add(labelMouseWheel);
			groupBoxZoom.Controls.Add(comboBoxMouseWheelKey);
			groupBoxZoom.Location = new Point(273, 6);
			groupBoxZoom.Name = "groupBoxZoom";
			groupBoxZoom.Size = new Size(259, 66);
			groupBoxZoom.TabIndex = 1;
			groupBoxZoom.TabStop = false;
			groupBoxZoom.Text = "~TabOptionsZoom";
			// 
			// checkBoxReverseWheel
			// 
			checkBoxReverseWheel.AutoSize = true;
			checkBoxReverseWheel.Location = new Point(17, 42);
			checkBoxReverseWheel.Name = "checkBoxReverseWheel";
			checkBoxReverseWheel.Size = new Size(166, 17);
			checkBoxReverseWheel.TabIndex = 2;
			checkBoxReverseWheel.Text = "~ReverseDirectionOfRotation";
			checkBoxReverseWheel.UseVisualStyleBackColor = true;
			// 
			// labelMouseWheel
			// 
			labelMouseWheel.AutoSize = true;
			labelMouseWheel.Location = new Point(14, 20);
			labelMouseWheel.Name = "labelMouseWheel";
			labelMouseWheel.Size = new Size(103, 13);
			labelMouseWheel.TabIndex = 1;
			labelMouseWheel.Text = "~LabelMouseWheel";
			// 
			// comboBoxMouseWheelKey
			// 
			comboBoxMouseWheelKey.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxMouseWheelKey.FormattingEnabled = true;
			comboBoxMouseWheelKey.Items.AddRange(new object[] { "~KeyNone", "~KeyControl", "~KeyShift" });
			comboBoxMouseWheelKey.Location = new Point(131, 17);
			comboBoxMouseWheelKey.Name = "comboBoxMouseWheelKey";
			comboBoxMouseWheelKey.Size = new Size(122, 21);
			comboBoxMouseWheelKey.TabIndex = 0;
			// 
			// tabPageSave
			// 
			tabPageSave.Controls.Add(checkBoxCreateProjectFolder);
			tabPageSave.Controls.Add(checkBoxSingleFile);
			tabPageSave.Controls.Add(checkBoxBackupFiles);
			tabPageSave.Controls.Add(checkBoxCompressFiles);
			tabPageSave.Location = new Point(4, 94);
			tabPageSave.Name = "tabPageSave";
			tabPageSave.Padding = new Padding(3);
			tabPageSave.Size = new Size(538, 339);
			tabPageSave.TabIndex = 3;
			tabPageSave.Text = "~TabOptionsSave";
			tabPageSave.UseVisualStyleBackColor = true;
			// 
			// checkBoxCreateProjectFolder
			// 
			checkBoxCreateProjectFolder.AutoSize = true;
			checkBoxCreateProjectFolder.Location = new Point(6, 92);
			checkBoxCreateProjectFolder.Name = "checkBoxCreateProjectFolder";
			checkBoxCreateProjectFolder.Size = new Size(241, 17);
			checkBoxCreateProjectFolder.TabIndex = 6;
			checkBoxCreateProjectFolder.Text = "~OptionAutomaticallyCreateNewProjectFolder";
			checkBoxCreateProjectFolder.UseVisualStyleBackColor = true;
			// 
			// checkBoxSingleFile
			// 
			checkBoxSingleFile.AutoSize = true;
			checkBoxSingleFile.Location = new Point(6, 69);
			checkBoxSingleFile.Name = "checkBoxSingleFile";
			checkBoxSingleFile.Size = new Size(206, 17);
			checkBoxSingleFile.TabIndex = 5;
			checkBoxSingleFile.Text = "~OptionSaveNewProjectsAsSingleFile";
			checkBoxSingleFile.UseVisualStyleBackColor = true;
			// 
			// checkBoxBackupFiles
			// 
			checkBoxBackupFiles.AutoSize = true;
			checkBoxBackupFiles.Location = new Point(6, 46);
			checkBoxBackupFiles.Name = "checkBoxBackupFiles";
			checkBoxBackupFiles.Size = new Size(167, 17);
			checkBoxBackupFiles.TabIndex = 4;
			checkBoxBackupFiles.Text = "~OptionDoCreateBackupFiles";
			checkBoxBackupFiles.UseVisualStyleBackColor = true;
			// 
			// checkBoxCompressFiles
			// 
			checkBoxCompressFiles.AutoSize = true;
			checkBoxCompressFiles.Location = new Point(6, 23);
			checkBoxCompressFiles.Name = "checkBoxCompressFiles";
			checkBoxCompressFiles.Size = new Size(145, 17);
			checkBoxCompressFiles.TabIndex = 3;
			checkBoxCompressFiles.Text = "~OptionDoCompressFiles";
			checkBoxCompressFiles.UseVisualStyleBackColor = true;
			// 
			// tabPageFolders
			// 
			tabPageFolders.Controls.Add(groupBoxDatabaseFiles);
			tabPageFolders.Controls.Add(groupBoxFrameFiles);
			tabPageFolders.Controls.Add(buttonResetFolders);
			tabPageFolders.Controls.Add(groupBoxCircuitFiles);
			tabPageFolders.Controls.Add(groupBoxProjectFiles);
			tabPageFolders.Controls.Add(groupBoxLibraryFiles);
			tabPageFolders.Location = new Point(4, 94);
			tabPageFolders.Name = "tabPageFolders";
			tabPageFolders.Padding = new Padding(3);
			tabPageFolders.Size = new Size(538, 339);
			tabPageFolders.TabIndex = 1;
			tabPageFolders.Text = "~TabFileFolderLocations";
			tabPageFolders.UseVisualStyleBackColor = true;
			// 
			// groupBoxDatabaseFiles
			// 
			groupBoxDatabaseFiles.Controls.Add(buttonBrowseDatabaseFiles);
			groupBoxDatabaseFiles.Controls.Add(textBoxDatabaseFiles);
			groupBoxDatabaseFiles.Location = new Point(6, 230);
			groupBoxDatabaseFiles.Name = "groupBoxDatabaseFiles";
			groupBoxDatabaseFiles.Size = new Size(526, 50);
			groupBoxDatabaseFiles.TabIndex = 5;
			groupBoxDatabaseFiles.TabStop = false;
			groupBoxDatabaseFiles.Text = "~FileTypeDataBaseFiles";
			// 
			// buttonBrowseDatabaseFiles
			// 
			buttonBrowseDatabaseFiles.Location = new Point(424, 17);
			buttonBrowseDatabaseFiles.Name = "buttonBrowseDatabaseFiles";
			buttonBrowseDatabaseFiles.Size = new Size(96, 23);
			buttonBrowseDatabaseFiles.TabIndex = 1;
			buttonBrowseDatabaseFiles.Text = "~ButtonBrowse";
			buttonBrowseDatabaseFiles.UseVisualStyleBackColor = true;
			buttonBrowseDatabaseFiles.Click += new EventHandler(ButtonBrowseDatabaseFiles_Click);
			// 
			// textBoxDatabaseFiles
			// 
			textBoxDatabaseFiles.Location = new Point(6, 19);
			textBoxDatabaseFiles.Name = "textBoxDatabaseFiles";
			textBoxDatabaseFiles.Size = new Size(412, 20);
			textBoxDatabaseFiles.TabIndex = 0;
			textBoxDatabaseFiles.TextChanged += new EventHandler(Folder_TextChanged);
			// 
			// groupBoxFrameFiles
			// 
			groupBoxFrameFiles.Controls.Add(buttonBrowseFrameFiles);
			groupBoxFrameFiles.Controls.Add(textBoxFrameFiles);
			groupBoxFrameFiles.Location = new Point(6, 174);
			groupBoxFrameFiles.Name = "groupBoxFrameFiles";
			groupBoxFrameFiles.Size = new Size(526, 50);
			groupBoxFrameFiles.TabIndex = 3;
			groupBoxFrameFiles.TabStop = false;
			groupBoxFrameFiles.Text = "~FileTypeDrawingFrames";
			// 
			// buttonBrowseFrameFiles
			// 
			buttonBrowseFrameFiles.Location = new Point(424, 17);
			buttonBrowseFrameFiles.Name = "buttonBrowseFrameFiles";
			buttonBrowseFrameFiles.Size = new Size(96, 23);
			buttonBrowseFrameFiles.TabIndex = 1;
			buttonBrowseFrameFiles.Text = "~ButtonBrowse";
			buttonBrowseFrameFiles.UseVisualStyleBackColor = true;
			buttonBrowseFrameFiles.Click += new EventHandler(ButtonBrowseFrameFiles_Click);
			// 
			// textBoxFrameFiles
			// 
			textBoxFrameFiles.Location = new Point(6, 19);
			textBoxFrameFiles.Name = "textBoxFrameFiles";
			textBoxFrameFiles.Size = new Size(412, 20);
			textBoxFrameFiles.TabIndex = 0;
			textBoxFrameFiles.TextChanged += new EventHandler(Folder_TextChanged);
			// 
			// tabPageLanguages
			// 
			tabPageLanguages.Controls.Add(groupBoxTranslationTable);
			tabPageLanguages.Controls.Add(comboBoxCatalogLanguage);
			tabPageLanguages.Controls.Add(comboBoxPartsListLanguage);
			tabPageLanguages.Controls.Add(label1);
			tabPageLanguages.Controls.Add(label3);
			tabPageLanguages.Controls.Add(comboBoxProgramLanguage);
			tabPageLanguages.Controls.Add(labelProductCatalogue);
			tabPageLanguages.Location = new Point(4, 94);
			tabPageLanguages.Name = "tabPageLanguages";
			tabPageLanguages.Padding = new Padding(3);
			tabPageLanguages.Size = new Size(538, 339);
			tabPageLanguages.TabIndex = 2;
			tabPageLanguages.Text = "~TabOptionsLanguage";
			tabPageLanguages.UseVisualStyleBackColor = true;
			// 
			// groupBoxTranslationTable
			// 
			groupBoxTranslationTable.Controls.Add(comboBoxTranslationTable);
			groupBoxTranslationTable.Controls.Add(labelCustomTranslations);
			groupBoxTranslationTable.Controls.Add(comboBoxCustomTranslation);
			groupBoxTranslationTable.Location = new Point(6, 74);
			groupBoxTranslationTable.Name = "groupBoxTranslationTable";
			groupBoxTranslationTable.Size = new Size(526, 88);
			groupBoxTranslationTable.TabIndex = 4;
			groupBoxTranslationTable.TabStop = false;
			groupBoxTranslationTable.Text = "~LabelTranslationTable";
			// 
			// comboBoxTranslationTable
			// 
			comboBoxTranslationTable.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			comboBoxTranslationTable.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxTranslationTable.FormattingEnabled = true;
			comboBoxTranslationTable.Location = new Point(6, 19);
			comboBoxTranslationTable.Name = "comboBoxTranslationTable";
			comboBoxTranslationTable.Size = new Size(440, 21);
			comboBoxTranslationTable.TabIndex = 0;
			comboBoxTranslationTable.SelectedIndexChanged += new EventHandler(ComboBoxTranslationTable_SelectedIndexChanged);
			// 
			// labelCustomTranslations
			// 
			labelCustomTranslations.AutoSize = true;
			labelCustomTranslations.Location = new Point(6, 55);
			labelCustomTranslations.Name = "labelCustomTranslations";
			labelCustomTranslations.Size = new Size(132, 13);
			labelCustomTranslations.TabIndex = 1;
			labelCustomTranslations.Text = "~LabelCustomTranslations";
			// 
			// comboBoxCustomTranslation
			// 
			comboBoxCustomTranslation.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxCustomTranslation.FormattingEnabled = true;
			comboBoxCustomTranslation.Location = new Point(146, 52);
			comboBoxCustomTranslation.Name = "comboBoxCustomTranslation";
			comboBoxCustomTranslation.Size = new Size(300, 21);
			comboBoxCustomTranslation.TabIndex = 2;
			// 
			// comboBoxCatalogLanguage
			// 
			comboBoxCatalogLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxCatalogLanguage.FormattingEnabled = true;
			comboBoxCatalogLanguage.Location = new Point(152, 47);
			comboBoxCatalogLanguage.Name = "comboBoxCatalogLanguage";
			comboBoxCatalogLanguage.Size = new Size(300, 21);
			comboBoxCatalogLanguage.TabIndex = 3;
			// 
			// tabPageDesignation
			// 
			tabPageDesignation.Controls.Add(checkBoxConsiderAllProjectFiles);
			tabPageDesignation.Controls.Add(groupBoxDesignationDefaults);
			tabPageDesignation.Controls.Add(checkBoxEnumerateAutomatically);
			tabPageDesignation.Location = new Point(4, 94);
			tabPageDesignation.Name = "tabPageDesignation";
			tabPageDesignation.Padding = new Padding(3);
			tabPageDesignation.Size = new Size(538, 339);
			tabPageDesignation.TabIndex = 7;
			tabPageDesignation.Text = "~TabPageDesignation";
			tabPageDesignation.UseVisualStyleBackColor = true;
			// 
			// checkBoxConsiderAllProjectFiles
			// 
			checkBoxConsiderAllProjectFiles.AutoSize = true;
			checkBoxConsiderAllProjectFiles.Location = new Point(41, 269);
			checkBoxConsiderAllProjectFiles.Name = "checkBoxConsiderAllProjectFiles";
			checkBoxConsiderAllProjectFiles.Size = new Size(170, 17);
			checkBoxConsiderAllProjectFiles.TabIndex = 10;
			checkBoxConsiderAllProjectFiles.Text = "~OptionConsiderAllProjectFiles";
			checkBoxConsiderAllProjectFiles.UseVisualStyleBackColor = true;
			// 
			// groupBoxDesignationDefaults
			// 
			groupBoxDesignationDefaults.Controls.Add(designationControl);
			groupBoxDesignationDefaults.Location = new Point(6, 6);
			groupBoxDesignationDefaults.Name = "groupBoxDesignationDefaults";
			groupBoxDesignationDefaults.Size = new Size(526, 233);
			groupBoxDesignationDefaults.TabIndex = 9;
			groupBoxDesignationDefaults.TabStop = false;
			groupBoxDesignationDefaults.Text = "~LabelDefaultSettings";
			// 
			// designationControl
			// 
			designationControl.ElectricFrameDesignation = false;
			designationControl.FluidicFrameDesignation = false;
			designationControl.FreeInputFrameDesignation = false;
			designationControl.UserDefinedFrameDesignation = false;
			designationControl.Location = new Point(6, 15);
			designationControl.Margin = new Padding(0);
			designationControl.Name = "designationControl";
			designationControl.Size = new Size(327, 215);
			designationControl.TabIndex = 0;
			// 
			// checkBoxEnumerateAutomatically
			// 
			checkBoxEnumerateAutomatically.AutoSize = true;
			checkBoxEnumerateAutomatically.Location = new Point(25, 246);
			checkBoxEnumerateAutomatically.Name = "checkBoxEnumerateAutomatically";
			checkBoxEnumerateAutomatically.Size = new Size(177, 17);
			checkBoxEnumerateAutomatically.TabIndex = 8;
			checkBoxEnumerateAutomatically.Text = "~OptionEnumerateAutomatically";
			checkBoxEnumerateAutomatically.UseVisualStyleBackColor = true;
			checkBoxEnumerateAutomatically.CheckedChanged += new EventHandler(CheckBoxEnumerateAutomatically_CheckedChanged);
			// 
			// tabPageReferences
			// 
			tabPageReferences.Controls.Add(groupBoxReferenceDefaults);
			tabPageReferences.Location = new Point(4, 94);
			tabPageReferences.Name = "tabPageReferences";
			tabPageReferences.Padding = new Padding(3);
			tabPageReferences.Size = new Size(538, 339);
			tabPageReferences.TabIndex = 10;
			tabPageReferences.Text = "~TabPageReferences";
			tabPageReferences.UseVisualStyleBackColor = true;
			// 
			// groupBoxReferenceDefaults
			// 
			groupBoxReferenceDefaults.Controls.Add(referenceControl);
			groupBoxReferenceDefaults.Location = new Point(6, 6);
			groupBoxReferenceDefaults.Name = "groupBoxReferenceDefaults";
			groupBoxReferenceDefaults.Size = new Size(526, 271);
			groupBoxReferenceDefaults.TabIndex = 1;
			groupBoxReferenceDefaults.TabStop = false;
			groupBoxReferenceDefaults.Text = "~LabelDefaultSettings";
			// 
			// referenceControl
			// 
			referenceControl.Location = new Point(6, 19);
			referenceControl.Name = "referenceControl";
			referenceControl.Size = new Size(331, 246);
			referenceControl.TabIndex = 0;
			// 
			// tabPageConnections
			// 
			tabPageConnections.Controls.Add(groupBoxConnectAutomatically);
			tabPageConnections.Controls.Add(checkBoxSameTypeOnly);
			tabPageConnections.Location = new Point(4, 94);
			tabPageConnections.Name = "tabPageConnections";
			tabPageConnections.Padding = new Padding(3);
			tabPageConnections.Size = new Size(538, 339);
			tabPageConnections.TabIndex = 11;
			tabPageConnections.Text = "~TabPageConnections";
			tabPageConnections.UseVisualStyleBackColor = true;
			// 
			// groupBoxConnectAutomatically
			// 
			groupBoxConnectAutomatically.Controls.Add(groupBoxGrafcetConnector);
			groupBoxConnectAutomatically.Controls.Add(groupBoxDigitalConnector);
			groupBoxConnectAutomatically.Controls.Add(groupBoxHydraulicConnector);
			groupBoxConnectAutomatically.Controls.Add(groupBoxElectricConnector);
			groupBoxConnectAutomatically.Controls.Add(groupBoxPneumaticConnector);
			groupBoxConnectAutomatically.Location = new Point(6, 43);
			groupBoxConnectAutomatically.Name = "groupBoxConnectAutomatically";
			groupBoxConnectAutomatically.Size = new Size(526, 235);
			groupBoxConnectAutomatically.TabIndex = 1;
			groupBoxConnectAutomatically.TabStop = false;
			groupBoxConnectAutomatically.Text = "~LabelConnectAutomatically";
			// 
			// groupBoxGrafcetConnector
			// 
			groupBoxGrafcetConnector.Controls.Add(checkBoxGrafcetHorizontal);
			groupBoxGrafcetConnector.Controls.Add(checkBoxGrafcetVertical);
			groupBoxGrafcetConnector.Location = new Point(6, 163);
			groupBoxGrafcetConnector.Name = "groupBoxGrafcetConnector";
			groupBoxGrafcetConnector.Size = new Size(254, 66);
			groupBoxGrafcetConnector.TabIndex = 4;
			groupBoxGrafcetConnector.TabStop = false;
			groupBoxGrafcetConnector.Text = "~OptionGrafcetConnector";
			// 
			// checkBoxGrafcetHorizontal
			// 
			checkBoxGrafcetHorizontal.AutoSize = true;
			checkBoxGrafcetHorizontal.Location = new Point(6, 19);
			checkBoxGrafcetHorizontal.Name = "checkBoxGrafcetHorizontal";
			checkBoxGrafcetHorizontal.Size = new Size(126, 17);
			checkBoxGrafcetHorizontal.TabIndex = 0;
			checkBoxGrafcetHorizontal.Text = "~HorizontalAlignment";
			checkBoxGrafcetHorizontal.UseVisualStyleBackColor = true;
			// 
			// checkBoxGrafcetVertical
			// 
			checkBoxGrafcetVertical.AutoSize = true;
			checkBoxGrafcetVertical.Location = new Point(6, 42);
			checkBoxGrafcetVertical.Name = "checkBoxGrafcetVertical";
			checkBoxGrafcetVertical.Size = new Size(114, 17);
			checkBoxGrafcetVertical.TabIndex = 1;
			checkBoxGrafcetVertical.Text = "~VerticalAlignment";
			checkBoxGrafcetVertical.UseVisualStyleBackColor = true;
			// 
			// groupBoxDigitalConnector
			// 
			groupBoxDigitalConnector.Controls.Add(checkBoxDigitalHorizontal);
			groupBoxDigitalConnector.Controls.Add(checkBoxDigitalVertical);
			groupBoxDigitalConnector.Location = new Point(266, 91);
			groupBoxDigitalConnector.Name = "groupBoxDigitalConnector";
			groupBoxDigitalConnector.Size = new Size(254, 66);
			groupBoxDigitalConnector.TabIndex = 3;
			groupBoxDigitalConnector.TabStop = false;
			groupBoxDigitalConnector.Text = "~OptionDigitalConnector";
			// 
			// checkBoxDigitalHorizontal
			// 
			checkBoxDigitalHorizontal.AutoSize = true;
			checkBoxDigitalHorizontal.Location = new Point(6, 19);
			checkBoxDigitalHorizontal.Name = "checkBoxDigitalHorizontal";
			checkBoxDigitalHorizontal.Size = new Size(126, 17);
			checkBoxDigitalHorizontal.TabIndex = 0;
			checkBoxDigitalHorizontal.Text = "~HorizontalAlignment";
			checkBoxDigitalHorizontal.UseVisualStyleBackColor = true;
			// 
			// checkBoxDigitalVertical
			// 
			checkBoxDigitalVertical.AutoSize = true;
			checkBoxDigitalVertical.Location = new Point(6, 42);
			checkBoxDigitalVertical.Name = "checkBoxDigitalVertical";
			checkBoxDigitalVertical.Size = new Size(114, 17);
			checkBoxDigitalVertical.TabIndex = 1;
			checkBoxDigitalVertical.Text = "~VerticalAlignment";
			checkBoxDigitalVertical.UseVisualStyleBackColor = true;
			// 
			// groupBoxHydraulicConnector
			// 
			groupBoxHydraulicConnector.Controls.Add(checkBoxHydraulicHorizontal);
			groupBoxHydraulicConnector.Controls.Add(checkBoxHydraulicVertical);
			groupBoxHydraulicConnector.Location = new Point(266, 19);
			groupBoxHydraulicConnector.Name = "groupBoxHydraulicConnector";
			groupBoxHydraulicConnector.Size = new Size(254, 66);
			groupBoxHydraulicConnector.TabIndex = 2;
			groupBoxHydraulicConnector.TabStop = false;
			groupBoxHydraulicConnector.Text = "~OptionHydraulicConnector";
			// 
			// checkBoxHydraulicHorizontal
			// 
			checkBoxHydraulicHorizontal.AutoSize = true;
			checkBoxHydraulicHorizontal.Location = new Point(6, 19);
			checkBoxHydraulicHorizontal.Name = "checkBoxHydraulicHorizontal";
			checkBoxHydraulicHorizontal.Size = new Size(126, 17);
			checkBoxHydraulicHorizontal.TabIndex = 0;
			checkBoxHydraulicHorizontal.Text = "~HorizontalAlignment";
			checkBoxHydraulicHorizontal.UseVisualStyleBackColor = true;
			// 
			// checkBoxHydraulicVertical
			// 
			checkBoxHydraulicVertical.AutoSize = true;
			checkBoxHydraulicVertical.Location = new Point(6, 42);
			checkBoxHydraulicVertical.Name = "checkBoxHydraulicVertical";
			checkBoxHydraulicVertical.Size = new Size(114, 17);
			checkBoxHydraulicVertical.TabIndex = 1;
			checkBoxHydraulicVertical.Text = "~VerticalAlignment";
			checkBoxHydraulicVertical.UseVisualStyleBackColor = true;
			// 
			// groupBoxElectricConnector
			// 
			groupBoxElectricConnector.Controls.Add(checkBoxElectricHorizontal);
			groupBoxElectricConnector.Controls.Add(checkBoxElectricVertical);
			groupBoxElectricConnector.Location = new Point(6, 91);
			groupBoxElectricConnector.Name = "groupBoxElectricConnector";
			groupBoxElectricConnector.Size = new Size(254, 66);
			groupBoxElectricConnector.TabIndex = 1;
			groupBoxElectricConnector.TabStop = false;
			groupBoxElectricConnector.Text = "~OptionElectricConnector";
			// 
			// checkBoxElectricHorizontal
			// 
			checkBoxElectricHorizontal.AutoSize = true;
			checkBoxElectricHorizontal.Location = new Point(6, 19);
			checkBoxElectricHorizontal.Name = "checkBoxElectricHorizontal";
			checkBoxElectricHorizontal.Size = new Size(126, 17);
			checkBoxElectricHorizontal.TabIndex = 0;
			checkBoxElectricHorizontal.Text = "~HorizontalAlignment";
			checkBoxElectricHorizontal.UseVisualStyleBackColor = true;
			// 
			// checkBoxElectricVertical
			// 
			checkBoxElectricVertical.AutoSize = true;
			checkBoxElectricVertical.Location = new Point(6, 42);
			checkBoxElectricVertical.Name = "checkBoxElectricVertical";
			checkBoxElectricVertical.Size = new Size(114, 17);
			checkBoxElectricVertical.TabIndex = 1;
			checkBoxElectricVertical.Text = "~VerticalAlignment";
			checkBoxElectricVertical.UseVisualStyleBackColor = true;
			// 
			// groupBoxPneumaticConnector
			// 
			groupBoxPneumaticConnector.Controls.Add(checkBoxPneumaticHorizontal);
			groupBoxPneumaticConnector.Controls.Add(checkBoxPneumaticVertical);
			groupBoxPneumaticConnector.Location = new Point(6, 19);
			groupBoxPneumaticConnector.Name = "groupBoxPneumaticConnector";
			groupBoxPneumaticConnector.Size = new Size(254, 66);
			groupBoxPneumaticConnector.TabIndex = 0;
			groupBoxPneumaticConnector.TabStop = false;
			groupBoxPneumaticConnector.Text = "~OptionPneumaticConnector";
			// 
			// checkBoxPneumaticHorizontal
			// 
			checkBoxPneumaticHorizontal.AutoSize = true;
			checkBoxPneumaticHorizontal.Location = new Point(6, 19);
			checkBoxPneumaticHorizontal.Name = "checkBoxPneumaticHorizontal";
			checkBoxPneumaticHorizontal.Size = new Size(126, 17);
			checkBoxPneumaticHorizontal.TabIndex = 0;
			checkBoxPneumaticHorizontal.Text = "~HorizontalAlignment";
			checkBoxPneumaticHorizontal.UseVisualStyleBackColor = true;
			// 
			// checkBoxPneumaticVertical
			// 
			checkBoxPneumaticVertical.AutoSize = true;
			checkBoxPneumaticVertical.Location = new Point(6, 42);
			checkBoxPneumaticVertical.Name = "checkBoxPneumaticVertical";
			checkBoxPneumaticVertical.Size = new Size(114, 17);
			checkBoxPneumaticVertical.TabIndex = 1;
			checkBoxPneumaticVertical.Text = "~VerticalAlignment";
			checkBoxPneumaticVertical.UseVisualStyleBackColor = true;
			// 
			// checkBoxSameTypeOnly
			// 
			checkBoxSameTypeOnly.AutoSize = true;
			checkBoxSameTypeOnly.Location = new Point(18, 16);
			checkBoxSameTypeOnly.Name = "checkBoxSameTypeOnly";
			checkBoxSameTypeOnly.Size = new Size(242, 17);
			checkBoxSameTypeOnly.TabIndex = 0;
			checkBoxSameTypeOnly.Text = "~OptionAllowConnectionsWithSameTypeOnly";
			checkBoxSameTypeOnly.UseVisualStyleBackColor = true;
			// 
			// tabPageTextSizes
			// 
			tabPageTextSizes.Controls.Add(groupBoxTextSizeDefaults);
			tabPageTextSizes.Location = new Point(4, 94);
			tabPageTextSizes.Name = "tabPageTextSizes";
			tabPageTextSizes.Padding = new Padding(3);
			tabPageTextSizes.Size = new Size(538, 339);
			tabPageTextSizes.TabIndex = 12;
			tabPageTextSizes.Text = "~TabTextSizes";
			tabPageTextSizes.UseVisualStyleBackColor = true;
			// 
			// groupBoxTextSizeDefaults
			// 
			groupBoxTextSizeDefaults.Controls.Add(groupBoxLabelAndAttribute);
			groupBoxTextSizeDefaults.Controls.Add(buttonResetTextSizes);
			groupBoxTextSizeDefaults.Controls.Add(groupBoxListAndTable);
			groupBoxTextSizeDefaults.Location = new Point(6, 6);
			groupBoxTextSizeDefaults.Name = "groupBoxTextSizeDefaults";
			groupBoxTextSizeDefaults.Size = new Size(526, 280);
			groupBoxTextSizeDefaults.TabIndex = 0;
			groupBoxTextSizeDefaults.TabStop = false;
			groupBoxTextSizeDefaults.Text = "~LabelDefaultSettings";
			// 
			// groupBoxLabelAndAttribute
			// 
			groupBoxLabelAndAttribute.Controls.Add(numericUpDownDimension);
			groupBoxLabelAndAttribute.Controls.Add(labelComponentIdentification);
			groupBoxLabelAndAttribute.Controls.Add(labelConnectorDescription);
			groupBoxLabelAndAttribute.Controls.Add(numericUpDownLineIdentification);
			groupBoxLabelAndAttribute.Controls.Add(numericUpDownComponentIdentification);
			groupBoxLabelAndAttribute.Controls.Add(labelAttributeValue);
			groupBoxLabelAndAttribute.Controls.Add(numericUpDownTextObject);
			groupBoxLabelAndAttribute.Controls.Add(numericUpDownConnectorDescription);
			groupBoxLabelAndAttribute.Controls.Add(numericUpDownCrossReference);
			groupBoxLabelAndAttribute.Controls.Add(numericUpDownTerminalStripIdentification);
			groupBoxLabelAndAttribute.Controls.Add(labelDimension);
			groupBoxLabelAndAttribute.Controls.Add(labelCrossReference);
			groupBoxLabelAndAttribute.Controls.Add(labelTextObject);
			groupBoxLabelAndAttribute.Controls.Add(numericUpDownAttributeValue);
			groupBoxLabelAndAttribute.Controls.Add(labelTerminalStripIdentification);
			groupBoxLabelAndAttribute.Controls.Add(labelLineIdentification);
			groupBoxLabelAndAttribute.Location = new Point(6, 19);
			groupBoxLabelAndAttribute.Name = "groupBoxLabelAndAttribute";
			groupBoxLabelAndAttribute.Padding = new Padding(6);
			groupBoxLabelAndAttribute.Size = new Size(254, 231);
			groupBoxLabelAndAttribute.TabIndex = 0;
			groupBoxLabelAndAttribute.TabStop = false;
			groupBoxLabelAndAttribute.Text = "~TitleLabelAndAttribute";
			// 
			// numericUpDownDimension
			// 
			numericUpDownDimension.Location = new Point(192, 199);
			numericUpDownDimension.Maximum = new decimal(new int[] { 48, 0, 0, 0 });
			numericUpDownDimension.Minimum = new decimal(new int[] { 4, 0, 0, 0 });
			numericUpDownDimension.Name = "numericUpDownDimension";
			numericUpDownDimension.Size = new Size(53, 20);
			numericUpDownDimension.TabIndex = 15;
			numericUpDownDimension.Value = new decimal(new int[] { 8, 0, 0, 0 });
			// 
			// labelComponentIdentification
			// 
			labelComponentIdentification.AutoSize = true;
			labelComponentIdentification.Location = new Point(9, 19);
			labelComponentIdentification.Name = "labelComponentIdentification";
			labelComponentIdentification.Size = new Size(154, 13);
			labelComponentIdentification.TabIndex = 0;
			labelComponentIdentification.Text = "~LabelComponentIdentification";
			// 
			// labelConnectorDescription
			// 
			labelConnectorDescription.AutoSize = true;
			labelConnectorDescription.Location = new Point(9, 71);
			labelConnectorDescription.Name = "labelConnectorDescription";
			labelConnectorDescription.Size = new Size(142, 13);
			labelConnectorDescription.TabIndex = 4;
			labelConnectorDescription.Text = "~LabelConnectorDescription";
			// 
			// numericUpDownLineIdentification
			// 
			numericUpDownLineIdentification.Location = new Point(192, 43);
			numericUpDownLineIdentification.Maximum = new decimal(new int[] { 48, 0, 0, 0 });
			numericUpDownLineIdentification.Minimum = new decimal(new int[] { 4, 0, 0, 0 });
			numericUpDownLineIdentification.Name = "numericUpDownLineIdentification";
			numericUpDownLineIdentification.Size = new Size(53, 20);
			numericUpDownLineIdentification.TabIndex = 3;
			numericUpDownLineIdentification.Value = new decimal(new int[] { 8, 0, 0, 0 });
			// 
			// numericUpDownComponentIdentification
			// 
			numericUpDownComponentIdentification.Location = new Point(192, 17);
			numericUpDownComponentIdentification.Maximum = new decimal(new int[] { 48, 0, 0, 0 });
			numericUpDownComponentIdentification.Minimum = new decimal(new int[] { 4, 0, 0, 0 });
			numericUpDownComponentIdentification.Name = "numericUpDownComponentIdentification";
			numericUpDownComponentIdentification.Size = new Size(53, 20);
			numericUpDownComponentIdentification.TabIndex = 1;
			numericUpDownComponentIdentification.Value = new decimal(new int[] { 10, 0, 0, 0 });
			// 
			// labelAttributeValue
			// 
			labelAttributeValue.AutoSize = true;
			labelAttributeValue.Location = new Point(9, 123);
			labelAttributeValue.Name = "labelAttributeValue";
			labelAttributeValue.Size = new Size(106, 13);
			labelAttributeValue.TabIndex = 8;
			labelAttributeValue.Text = "~LabelAttributeValue";
			// 
			// numericUpDownTextObject
			// 
			numericUpDownTextObject.Location = new Point(192, 147);
			numericUpDownTextObject.Maximum = new decimal(new int[] { 48, 0, 0, 0 });
			numericUpDownTextObject.Minimum = new decimal(new int[] { 4, 0, 0, 0 });
			numericUpDownTextObject.Name = "numericUpDownTextObject";
			numericUpDownTextObject.Size = new Size(53, 20);
			numericUpDownTextObject.TabIndex = 11;
			numericUpDownTextObject.Value = new decimal(new int[] { 10, 0, 0, 0 });
			// 
			// numericUpDownConnectorDescription
			// 
			numericUpDownConnectorDescription.Location = new Point(192, 69);
			numericUpDownConnectorDescription.Maximum = new decimal(new int[] { 48, 0, 0, 0 });
			numericUpDownConnectorDescription.Minimum = new decimal(new int[] { 4, 0, 0, 0 });
			numericUpDownConnectorDescription.Name = "numericUpDownConnectorDescription";
			numericUpDownConnectorDescription.Size = new Size(53, 20);
			numericUpDownConnectorDescription.TabIndex = 5;
			numericUpDownConnectorDescription.Value = new decimal(new int[] { 10, 0, 0, 0 });
			// 
			// numericUpDownCrossReference
			// 
			numericUpDownCrossReference.Location = new Point(192, 173);
			numericUpDownCrossReference.Maximum = new decimal(new int[] { 48, 0, 0, 0 });
			numericUpDownCrossReference.Minimum = new decimal(new int[] { 4, 0, 0, 0 });
			numericUpDownCrossReference.Name = "numericUpDownCrossReference";
			numericUpDownCrossReference.Size = new Size(53, 20);
			numericUpDownCrossReference.TabIndex = 13;
			numericUpDownCrossReference.Value = new decimal(new int[] { 8, 0, 0, 0 });
			// 
			// numericUpDownTerminalStripIdentification
			// 
			numericUpDownTerminalStripIdentification.Location = new Point(192, 95);
			numericUpDownTerminalStripIdentification.Maximum = new decimal(new int[] { 48, 0, 0, 0 });
			numericUpDownTerminalStripIdentification.Minimum = new decimal(new int[] { 4, 0, 0, 0 });
			numericUpDownTerminalStripIdentification.Name = "numericUpDownTerminalStripIdentification";
			numericUpDownTerminalStripIdentification.Size = new Size(53, 20);
			numericUpDownTerminalStripIdentification.TabIndex = 7;
			numericUpDownTerminalStripIdentification.Value = new decimal(new int[] { 10, 0, 0, 0 });
			// 
			// labelDimension
			// 
			labelDimension.AutoSize = true;
			labelDimension.Location = new Point(9, 201);
			labelDimension.Name = "labelDimension";
			labelDimension.Size = new Size(83, 13);
			labelDimension.TabIndex = 14;
			labelDimension.Text = "~TitleDimension";
			// 
			// labelCrossReference
			// 
			labelCrossReference.AutoSize = true;
			labelCrossReference.Location = new Point(9, 175);
			labelCrossReference.Name = "labelCrossReference";
			labelCrossReference.Size = new Size(110, 13);
			labelCrossReference.TabIndex = 12;
			labelCrossReference.Text = "~TitleCrossReference";
			// 
			// labelTextObject
			// 
			labelTextObject.AutoSize = true;
			labelTextObject.Location = new Point(9, 149);
			labelTextObject.Name = "labelTextObject";
			labelTextObject.Size = new Size(92, 13);
			labelTextObject.TabIndex = 10;
			labelTextObject.Text = "~LabelTextObject";
			// 
			// numericUpDownAttributeValue
			// 
			numericUpDownAttributeValue.Location = new Point(192, 121);
			numericUpDownAttributeValue.Maximum = new decimal(new int[] { 48, 0, 0, 0 });
			numericUpDownAttributeValue.Minimum = new decimal(new int[] { 4, 0, 0, 0 });
			numericUpDownAttributeValue.Name = "numericUpDownAttributeValue";
			numericUpDownAttributeValue.Size = new Size(53, 20);
			numericUpDownAttributeValue.TabIndex = 9;
			numericUpDownAttributeValue.Value = new decimal(new int[] { 10, 0, 0, 0 });
			// 
			// labelTerminalStripIdentification
			// 
			labelTerminalStripIdentification.AutoSize = true;
			labelTerminalStripIdentification.Location = new Point(9, 97);
			labelTerminalStripIdentification.Name = "labelTerminalStripIdentification";
			labelTerminalStripIdentification.Size = new Size(161, 13);
			labelTerminalStripIdentification.TabIndex = 6;
			labelTerminalStripIdentification.Text = "~LabelTerminalStripIdentification";
			// 
			// labelLineIdentification
			// 
			labelLineIdentification.AutoSize = true;
			labelLineIdentification.Location = new Point(9, 45);
			labelLineIdentification.Name = "labelLineIdentification";
			labelLineIdentification.Size = new Size(120, 13);
			labelLineIdentification.TabIndex = 2;
			labelLineIdentification.Text = "~LabelLineIdentification";
			// 
			// buttonResetTextSizes
			// 
			buttonResetTextSizes.Location = new Point(424, 251);
			buttonResetTextSizes.Name = "buttonResetTextSizes";
			buttonResetTextSizes.Size = new Size(96, 23);
			buttonResetTextSizes.TabIndex = 2;
			buttonResetTextSizes.Text = "~ButtonReset";
			buttonResetTextSizes.UseVisualStyleBackColor = true;
			buttonResetTextSizes.Click += new EventHandler(ButtonResetTextSizes_Click);
			// 
			// groupBoxListAndTable
			// 
			groupBoxListAndTable.Controls.Add(numericUpDownCableList);
			groupBoxListAndTable.Controls.Add(labelTerminalDiagram);
			groupBoxListAndTable.Controls.Add(numericUpDownContactImage);
			groupBoxListAndTable.Controls.Add(labelPartsList);
			groupBoxListAndTable.Controls.Add(numericUpDownPartsList);
			groupBoxListAndTable.Controls.Add(labelCableMap);
			groupBoxListAndTable.Controls.Add(numericUpDownCableMap);
			groupBoxListAndTable.Controls.Add(labelCableList);
			groupBoxListAndTable.Controls.Add(numericUpDownTerminalDiagram);
			groupBoxListAndTable.Controls.Add(labelContactImage);
			groupBoxListAndTable.Location = new Point(266, 19);
			groupBoxListAndTable.Name = "groupBoxListAndTable";
			groupBoxListAndTable.Padding = new Padding(6);
			groupBoxListAndTable.Size = new Size(254, 152);
			groupBoxListAndTable.TabIndex = 1;
			groupBoxListAndTable.TabStop = false;
			groupBoxListAndTable.Text = "~TitleListAndTable";
			// 
			// numericUpDownCableList
			// 
			numericUpDownCableList.Location = new Point(192, 95);
			numericUpDownCableList.Maximum = new decimal(new int[] { 48, 0, 0, 0 });
			numericUpDownCableList.Minimum = new decimal(new int[] { 4, 0, 0, 0 });
			numericUpDownCableList.Name = "numericUpDownCableList";
			numericUpDownCableList.Size = new Size(53, 20);
			numericUpDownCableList.TabIndex = 7;
			numericUpDownCableList.Value = new decimal(new int[] { 10, 0, 0, 0 });
			// 
			// labelTerminalDiagram
			// 
			labelTerminalDiagram.AutoSize = true;
			labelTerminalDiagram.Location = new Point(9, 45);
			labelTerminalDiagram.Name = "labelTerminalDiagram";
			labelTerminalDiagram.Size = new Size(219, 13);
			labelTerminalDiagram.TabIndex = 2;
			labelTerminalDiagram.Text = "~MenuItemDrawTerminalAssignmentDiagram";
			// 
			// numericUpDownContactImage
			// 
			numericUpDownContactImage.Location = new Point(192, 121);
			numericUpDownContactImage.Maximum = new decimal(new int[] { 48, 0, 0, 0 });
			numericUpDownContactImage.Minimum = new decimal(new int[] { 4, 0, 0, 0 });
			numericUpDownContactImage.Name = "numericUpDownContactImage";
			numericUpDownContactImage.Size = new Size(53, 20);
			numericUpDownContactImage.TabIndex = 9;
			numericUpDownContactImage.Value = new decimal(new int[] { 10, 0, 0, 0 });
			// 
			// labelPartsList
			// 
			labelPartsList.AutoSize = true;
			labelPartsList.Location = new Point(9, 19);
			labelPartsList.Name = "labelPartsList";
			labelPartsList.Size = new Size(126, 13);
			labelPartsList.TabIndex = 0;
			labelPartsList.Text = "~MenuItemDrawPartsList";
			// 
			// numericUpDownPartsList
			// 
			numericUpDownPartsList.Location = new Point(192, 17);
			numericUpDownPartsList.Maximum = new decimal(new int[] { 48, 0, 0, 0 });
			numericUpDownPartsList.Minimum = new decimal(new int[] { 4, 0, 0, 0 });
			numericUpDownPartsList.Name = "numericUpDownPartsList";
			numericUpDownPartsList.Size = new Size(53, 20);
			numericUpDownPartsList.TabIndex = 1;
			numericUpDownPartsList.Value = new decimal(new int[] { 10, 0, 0, 0 });
			// 
			// labelCableMap
			// 
			labelCableMap.AutoSize = true;
			labelCableMap.Location = new Point(9, 71);
			labelCableMap.Name = "labelCableMap";
			labelCableMap.Size = new Size(169, 13);
			labelCableMap.TabIndex = 4;
			labelCableMap.Text = "~MenuItemDrawElectricCableMap";
			// 
			// numericUpDownCableMap
			// 
			numericUpDownCableMap.Location = new Point(192, 69);
			numericUpDownCableMap.Maximum = new decimal(new int[] { 48, 0, 0, 0 });
			numericUpDownCableMap.Minimum = new decimal(new int[] { 4, 0, 0, 0 });
			numericUpDownCableMap.Name = "numericUpDownCableMap";
			numericUpDownCableMap.Size = new Size(53, 20);
			numericUpDownCableMap.TabIndex = 5;
			numericUpDownCableMap.Value = new decimal(new int[] { 10, 0, 0, 0 });
			// 
			// labelCableList
			// 
			labelCableList.AutoSize = true;
			labelCableList.Location = new Point(9, 97);
			labelCableList.Name = "labelCableList";
			labelCableList.Size = new Size(164, 13);
			labelCableList.TabIndex = 6;
			labelCableList.Text = "~MenuItemDrawElectricCableList";
			// 
			// numericUpDownTerminalDiagram
			// 
			numericUpDownTerminalDiagram.Location = new Point(192, 43);
			numericUpDownTerminalDiagram.Maximum = new decimal(new int[] { 48, 0, 0, 0 });
			numericUpDownTerminalDiagram.Minimum = new decimal(new int[] { 4, 0, 0, 0 });
			numericUpDownTerminalDiagram.Name = "numericUpDownTerminalDiagram";
			numericUpDownTerminalDiagram.Size = new Size(53, 20);
			numericUpDownTerminalDiagram.TabIndex = 3;
			numericUpDownTerminalDiagram.Value = new decimal(new int[] { 10, 0, 0, 0 });
			// 
			// labelContactImage
			// 
			labelContactImage.AutoSize = true;
			labelContactImage.Location = new Point(9, 123);
			labelContactImage.Name = "labelContactImage";
			labelContactImage.Size = new Size(106, 13);
			labelContactImage.TabIndex = 8;
			labelContactImage.Text = "~LabelContactImage";
			// 
			// tabPageDimension
			// 
			tabPageDimension.Controls.Add(groupBoxDimensionDefaults);
			tabPageDimension.Location = new Point(4, 94);
			tabPageDimension.Name = "tabPageDimension";
			tabPageDimension.Padding = new Padding(3);
			tabPageDimension.Size = new Size(538, 339);
			tabPageDimension.TabIndex = 4;
			tabPageDimension.Text = "~TabPageDimension";
			tabPageDimension.UseVisualStyleBackColor = true;
			// 
			// groupBoxDimensionDefaults
			// 
			groupBoxDimensionDefaults.Controls.Add(comboBoxLayer);
			groupBoxDimensionDefaults.Controls.Add(labelLayer);
			groupBoxDimensionDefaults.Controls.Add(textBoxDimensionFontSize);
			groupBoxDimensionDefaults.Controls.Add(labelDimensionFontSize);
			groupBoxDimensionDefaults.Controls.Add(comboBoxDimensionUnit);
			groupBoxDimensionDefaults.Controls.Add(checkBoxDisplayUnit);
			groupBoxDimensionDefaults.Controls.Add(labelUnit);
			groupBoxDimensionDefaults.Controls.Add(textBoxScaleFactor);
			groupBoxDimensionDefaults.Controls.Add(checkBoxAutoDimensioning);
			groupBoxDimensionDefaults.Controls.Add(labelScaleFactor);
			groupBoxDimensionDefaults.Controls.Add(numericUpDownDecimals);
			groupBoxDimensionDefaults.Controls.Add(labelDecimals);
			groupBoxDimensionDefaults.Location = new Point(6, 6);
			groupBoxDimensionDefaults.Name = "groupBoxDimensionDefaults";
			groupBoxDimensionDefaults.Size = new Size(526, 185);
			groupBoxDimensionDefaults.TabIndex = 0;
			groupBoxDimensionDefaults.TabStop = false;
			groupBoxDimensionDefaults.Text = "~LabelDefaultSettings";
			// 
			// comboBoxLayer
			// 
			comboBoxLayer.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxLayer.FormattingEnabled = true;
			comboBoxLayer.Location = new Point(113, 19);
			comboBoxLayer.Name = "comboBoxLayer";
			comboBoxLayer.Size = new Size(249, 21);
			comboBoxLayer.TabIndex = 1;
			// 
			// labelLayer
			// 
			labelLayer.AutoSize = true;
			labelLayer.Location = new Point(6, 22);
			labelLayer.Name = "labelLayer";
			labelLayer.Size = new Size(66, 13);
			labelLayer.TabIndex = 0;
			labelLayer.Text = "~LabelLayer";
			// 
			// textBoxDimensionFontSize
			// 
			textBoxDimensionFontSize.Location = new Point(113, 148);
			textBoxDimensionFontSize.Name = "textBoxDimensionFontSize";
			textBoxDimensionFontSize.Size = new Size(51, 20);
			textBoxDimensionFontSize.TabIndex = 11;
			textBoxDimensionFontSize.Visible = false;
			// 
			// labelDimensionFontSize
			// 
			labelDimensionFontSize.AutoSize = true;
			labelDimensionFontSize.Location = new Point(6, 151);
			labelDimensionFontSize.Name = "labelDimensionFontSize";
			labelDimensionFontSize.Size = new Size(81, 13);
			labelDimensionFontSize.TabIndex = 10;
			labelDimensionFontSize.Text = "~LabelFontSize";
			labelDimensionFontSize.Visible = false;
			// 
			// comboBoxDimensionUnit
			// 
			comboBoxDimensionUnit.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxDimensionUnit.FormattingEnabled = true;
			comboBoxDimensionUnit.Items.AddRange(new object[] { "mm", "cm", "in" });
			comboBoxDimensionUnit.Location = new Point(113, 69);
			comboBoxDimensionUnit.Name = "comboBoxDimensionUnit";
			comboBoxDimensionUnit.Size = new Size(100, 21);
			comboBoxDimensionUnit.TabIndex = 4;
			// 
			// checkBoxDisplayUnit
			// 
			checkBoxDisplayUnit.AutoSize = true;
			checkBoxDisplayUnit.Location = new Point(240, 71);
			checkBoxDisplayUnit.Name = "checkBoxDisplayUnit";
			checkBoxDisplayUnit.Size = new Size(117, 17);
			checkBoxDisplayUnit.TabIndex = 5;
			checkBoxDisplayUnit.Text = "~OptionDisplayUnit";
			checkBoxDisplayUnit.UseVisualStyleBackColor = true;
			// 
			// labelUnit
			// 
			labelUnit.AutoSize = true;
			labelUnit.Location = new Point(6, 72);
			labelUnit.Name = "labelUnit";
			labelUnit.Size = new Size(59, 13);
			labelUnit.TabIndex = 3;
			labelUnit.Text = "~LabelUnit";
			// 
			// textBoxScaleFactor
			// 
			textBoxScaleFactor.Location = new Point(113, 122);
			textBoxScaleFactor.Name = "textBoxScaleFactor";
			textBoxScaleFactor.Size = new Size(132, 20);
			textBoxScaleFactor.TabIndex = 9;
			// 
			// checkBoxAutoDimensioning
			// 
			checkBoxAutoDimensioning.AutoSize = true;
			checkBoxAutoDimensioning.Location = new Point(9, 46);
			checkBoxAutoDimensioning.Name = "checkBoxAutoDimensioning";
			checkBoxAutoDimensioning.Size = new Size(149, 17);
			checkBoxAutoDimensioning.TabIndex = 2;
			checkBoxAutoDimensioning.Text = "~OptionAutoDimensioning";
			checkBoxAutoDimensioning.UseVisualStyleBackColor = true;
			// 
			// labelScaleFactor
			// 
			labelScaleFactor.AutoSize = true;
			labelScaleFactor.Location = new Point(6, 125);
			labelScaleFactor.Name = "labelScaleFactor";
			labelScaleFactor.Size = new Size(97, 13);
			labelScaleFactor.TabIndex = 8;
			labelScaleFactor.Text = "~LabelScaleFactor";
			// 
			// numericUpDownDecimals
			// 
			numericUpDownDecimals.Location = new Point(113, 96);
			numericUpDownDecimals.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
			numericUpDownDecimals.Name = "numericUpDownDecimals";
			numericUpDownDecimals.Size = new Size(64, 20);
			numericUpDownDecimals.TabIndex = 7;
			// 
			// labelDecimals
			// 
			labelDecimals.AutoSize = true;
			labelDecimals.Location = new Point(6, 98);
			labelDecimals.Name = "labelDecimals";
			labelDecimals.Size = new Size(131, 13);
			labelDecimals.TabIndex = 6;
			labelDecimals.Text = "~LabelNumberOfDecimals";
			// 
			// tabPageDrawingWarnings
			// 
			tabPageDrawingWarnings.Controls.Add(checkBoxBackgroundCheck);
			tabPageDrawingWarnings.Controls.Add(groupBoxDrawingWarnings);
			tabPageDrawingWarnings.Location = new Point(4, 94);
			tabPageDrawingWarnings.Name = "tabPageDrawingWarnings";
			tabPageDrawingWarnings.Padding = new Padding(3);
			tabPageDrawingWarnings.Size = new Size(538, 339);
			tabPageDrawingWarnings.TabIndex = 8;
			tabPageDrawingWarnings.Text = "~TabPageDrawingWarnings";
			tabPageDrawingWarnings.UseVisualStyleBackColor = true;
			// 
			// checkBoxBackgroundCheck
			// 
			checkBoxBackgroundCheck.AutoSize = true;
			checkBoxBackgroundCheck.Location = new Point(18, 268);
			checkBoxBackgroundCheck.Name = "checkBoxBackgroundCheck";
			checkBoxBackgroundCheck.Size = new Size(186, 17);
			checkBoxBackgroundCheck.TabIndex = 1;
			checkBoxBackgroundCheck.Text = "~OptionEnableBackgroundCheck";
			checkBoxBackgroundCheck.UseVisualStyleBackColor = true;
			// 
			// groupBoxDrawingWarnings
			// 
			groupBoxDrawingWarnings.Controls.Add(checkedListBoxWarnings);
			groupBoxDrawingWarnings.Location = new Point(6, 6);
			groupBoxDrawingWarnings.Name = "groupBoxDrawingWarnings";
			groupBoxDrawingWarnings.Size = new Size(526, 256);
			groupBoxDrawingWarnings.TabIndex = 0;
			groupBoxDrawingWarnings.TabStop = false;
			groupBoxDrawingWarnings.Text = "~LabelShowDrawingWarnings";
			// 
			// checkedListBoxWarnings
			// 
			checkedListBoxWarnings.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			checkedListBoxWarnings.CheckOnClick = true;
			checkedListBoxWarnings.FormattingEnabled = true;
			checkedListBoxWarnings.Location = new Point(12, 19);
			checkedListBoxWarnings.Margin = new Padding(9, 3, 9, 3);
			checkedListBoxWarnings.Name = "checkedListBoxWarnings";
			checkedListBoxWarnings.Size = new Size(502, 229);
			checkedListBoxWarnings.TabIndex = 0;
			// 
			// tabPageUpdates
			// 
			tabPageUpdates.Controls.Add(buttonCheckForUpdatesNow);
			tabPageUpdates.Controls.Add(groupBoxUpdatesAtStartup);
			tabPageUpdates.Location = new Point(4, 94);
			tabPageUpdates.Name = "tabPageUpdates";
			tabPageUpdates.Padding = new Padding(3);
			tabPageUpdates.Size = new Size(538, 339);
			tabPageUpdates.TabIndex = 9;
			tabPageUpdates.Text = "~TabPageAutomaticUpdates";
			tabPageUpdates.UseVisualStyleBackColor = true;
			// 
			// buttonCheckForUpdatesNow
			// 
			buttonCheckForUpdatesNow.Location = new Point(6, 120);
			buttonCheckForUpdatesNow.Name = "buttonCheckForUpdatesNow";
			buttonCheckForUpdatesNow.Size = new Size(323, 23);
			buttonCheckForUpdatesNow.TabIndex = 1;
			buttonCheckForUpdatesNow.Text = "~ButtonCheckForUpdatesNow";
			buttonCheckForUpdatesNow.UseVisualStyleBackColor = true;
			buttonCheckForUpdatesNow.Click += new EventHandler(ButtonCheckForUpdatesNow_Click);
			// 
			// groupBoxUpdatesAtStartup
			// 
			groupBoxUpdatesAtStartup.Controls.Add(radioButtonNoCheck);
			groupBoxUpdatesAtStartup.Controls.Add(radioButtonOnlyNotify);
			groupBoxUpdatesAtStartup.Controls.Add(radioButtonDownloadAndNotify);
			groupBoxUpdatesAtStartup.Location = new Point(6, 6);
			groupBoxUpdatesAtStartup.Name = "groupBoxUpdatesAtStartup";
			groupBoxUpdatesAtStartup.Size = new Size(526, 108);
			groupBoxUpdatesAtStartup.TabIndex = 0;
			groupBoxUpdatesAtStartup.TabStop = false;
			groupBoxUpdatesAtStartup.Text = "~LabelCheckForUpdatesAtStartup";
			// 
			// radioButtonNoCheck
			// 
			radioButtonNoCheck.AutoSize = true;
			radioButtonNoCheck.Location = new Point(6, 19);
			radioButtonNoCheck.Name = "radioButtonNoCheck";
			radioButtonNoCheck.Size = new Size(180, 17);
			radioButtonNoCheck.TabIndex = 0;
			radioButtonNoCheck.TabStop = true;
			radioButtonNoCheck.Text = "~OptionDoNotCheckForUpdates";
			radioButtonNoCheck.UseVisualStyleBackColor = true;
			// 
			// radioButtonOnlyNotify
			// 
			radioButtonOnlyNotify.AutoSize = true;
			radioButtonOnlyNotify.Location = new Point(6, 42);
			radioButtonOnlyNotify.Name = "radioButtonOnlyNotify";
			radioButtonOnlyNotify.Size = new Size(194, 17);
			radioButtonOnlyNotify.TabIndex = 1;
			radioButtonOnlyNotify.TabStop = true;
			radioButtonOnlyNotify.Text = "~OptionOnlyNotifyAvailableUpdates";
			radioButtonOnlyNotify.UseVisualStyleBackColor = true;
			// 
			// radioButtonDownloadAndNotify
			// 
			radioButtonDownloadAndNotify.AutoSize = true;
			radioButtonDownloadAndNotify.Location = new Point(6, 65);
			radioButtonDownloadAndNotify.Name = "radioButtonDownloadAndNotify";
			radioButtonDownloadAndNotify.Size = new Size(201, 17);
			radioButtonDownloadAndNotify.TabIndex = 2;
			radioButtonDownloadAndNotify.TabStop = true;
			radioButtonDownloadAndNotify.Text = "~OptionDownLoadAndNotifyUpdates";
			radioButtonDownloadAndNotify.UseVisualStyleBackColor = true;
			// 
			// tabPageSimulation
			// 
			tabPageSimulation.Controls.Add(simulationOptionsControl);
			tabPageSimulation.Location = new Point(4, 94);
			tabPageSimulation.Name = "tabPageSimulation";
			tabPageSimulation.Size = new Size(538, 339);
			tabPageSimulation.TabIndex = 13;
			tabPageSimulation.Text = "~TabOptionsSimulation";
			tabPageSimulation.UseVisualStyleBackColor = true;
			// 
			// tabPageGrafcet
			// 
			tabPageGrafcet.Controls.Add(grafcetOptionsControl);
			tabPageGrafcet.Location = new Point(4, 94);
			tabPageGrafcet.Name = "tabPageGrafcet";
			tabPageGrafcet.Size = new Size(538, 339);
			tabPageGrafcet.TabIndex = 14;
			tabPageGrafcet.Text = "~TabPageOptionsGrafcet";
			tabPageGrafcet.UseVisualStyleBackColor = true;
			// 
			// tabPagePhysicalEnvironment
			// 
			tabPagePhysicalEnvironment.Controls.Add(physicalEnvironmentControl);
			tabPagePhysicalEnvironment.Location = new Point(4, 94);
			tabPagePhysicalEnvironment.Name = "tabPagePhysicalEnvironment";
			tabPagePhysicalEnvironment.Size = new Size(538, 339);
			tabPagePhysicalEnvironment.TabIndex = 15;
			tabPagePhysicalEnvironment.Text = "~TabPhysicalEnvironmentParameters";
			tabPagePhysicalEnvironment.UseVisualStyleBackColor = true;
			// 
			// tabPageFluidProperties
			// 
			tabPageFluidProperties.Controls.Add(fluidPropertiesControl);
			tabPageFluidProperties.Location = new Point(4, 94);
			tabPageFluidProperties.Name = "tabPageFluidProperties";
			tabPageFluidProperties.Size = new Size(538, 339);
			tabPageFluidProperties.TabIndex = 16;
			tabPageFluidProperties.Text = "~TabFluidProperties";
			tabPageFluidProperties.UseVisualStyleBackColor = true;
			// 
			// tabPageSound
			// 
			tabPageSound.Controls.Add(soundOptionsControl);
			tabPageSound.Location = new Point(4, 94);
			tabPageSound.Name = "tabPageSound";
			tabPageSound.Size = new Size(538, 339);
			tabPageSound.TabIndex = 17;
			tabPageSound.Text = "~TabOptionsSound";
			tabPageSound.UseVisualStyleBackColor = true;
			// 
			// tabPageDde
			// 
			tabPageDde.Controls.Add(checkBoxEnableDde);
			tabPageDde.Controls.Add(textBoxDdeServerName);
			tabPageDde.Controls.Add(label2);
			tabPageDde.Location = new Point(4, 94);
			tabPageDde.Name = "tabPageDde";
			tabPageDde.Size = new Size(538, 339);
			tabPageDde.TabIndex = 18;
			tabPageDde.Text = "~TabPageDDEConnection";
			tabPageDde.UseVisualStyleBackColor = true;
			// 
			// checkBoxEnableDde
			// 
			checkBoxEnableDde.AutoSize = true;
			checkBoxEnableDde.Location = new Point(22, 50);
			checkBoxEnableDde.Name = "checkBoxEnableDde";
			checkBoxEnableDde.Size = new Size(120, 17);
			checkBoxEnableDde.TabIndex = 2;
			checkBoxEnableDde.Text = "~OptionEnableDDE";
			checkBoxEnableDde.UseVisualStyleBackColor = true;
			// 
			// textBoxDdeServerName
			// 
			textBoxDdeServerName.Location = new Point(121, 24);
			textBoxDdeServerName.Name = "textBoxDdeServerName";
			textBoxDdeServerName.Size = new Size(192, 20);
			textBoxDdeServerName.TabIndex = 1;
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new Point(19, 27);
			label2.Name = "label2";
			label2.Size = new Size(96, 13);
			label2.TabIndex = 0;
			label2.Text = "~DDEServerName";
			// 
			// _f29_
			// 
			_f29_.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			_f29_.Location = new Point(483, 463);
			_f29_.Name = "_f29_";
			_f29_.Size = new Size(75, 23);
			_f29_.TabIndex = 12;
			_f29_.Text = "~ButtonHelp";
			_f29_.UseVisualStyleBackColor = true;
			_f29_.Click += new EventHandler(buttonHelp_Click);
			// 
			// checkBoxShowAllSettings
			// 
			checkBoxShowAllSettings.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			checkBoxShowAllSettings.AutoSize = true;
			checkBoxShowAllSettings.Location = new Point(16, 467);
			checkBoxShowAllSettings.Name = "checkBoxShowAllSettings";
			checkBoxShowAllSettings.Size = new Size(140, 17);
			checkBoxShowAllSettings.TabIndex = 13;
			checkBoxShowAllSettings.Text = "~OptionShowAllSettings";
			checkBoxShowAllSettings.UseVisualStyleBackColor = true;
			checkBoxShowAllSettings.CheckedChanged += new EventHandler(CheckBoxShowAllSettings_CheckedChanged);
			// 
			// simulationOptionsControl
			// 
			simulationOptionsControl.Location = new Point(3, 3);
			simulationOptionsControl.Name = "simulationOptionsControl";
			simulationOptionsControl.Size = new Size(522, 313);
			simulationOptionsControl.TabIndex = 0;
			// 
			// grafcetOptionsControl
			// 
			grafcetOptionsControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			grafcetOptionsControl.AutoSize = true;
			grafcetOptionsControl.Location = new Point(3, 7);
			grafcetOptionsControl.Name = "grafcetOptionsControl";
			grafcetOptionsControl.Size = new Size(533, 649);
			grafcetOptionsControl.TabIndex = 0;
			// 
			// physicalEnvironmentControl
			// 
			physicalEnvironmentControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			physicalEnvironmentControl.Location = new Point(4, 22);
			physicalEnvironmentControl.Margin = new Padding(0);
			physicalEnvironmentControl.Name = "physicalEnvironmentControl";
			physicalEnvironmentControl.Size = new Size(527, 468);
			physicalEnvironmentControl.TabIndex = 0;
			// 
			// fluidPropertiesControl
			// 
			fluidPropertiesControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			fluidPropertiesControl.Location = new Point(0, 12);
			fluidPropertiesControl.Margin = new Padding(0);
			fluidPropertiesControl.Name = "fluidPropertiesControl";
			fluidPropertiesControl.Size = new Size(529, 624);
			fluidPropertiesControl.TabIndex = 0;
			// 
			// soundOptionsControl
			// 
			soundOptionsControl.AutoSize = true;
			soundOptionsControl.Location = new Point(3, 3);
			soundOptionsControl.Name = "soundOptionsControl";
			soundOptionsControl.Size = new Size(328, 247);
			soundOptionsControl.TabIndex = 0;
			// 
			// OptionsDialog
			// 
			AcceptButton = ButtonOK;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			CancelButton = ButtonCancel;
			ClientSize = new Size(570, 498);
			this.Controls.Add(checkBoxShowAllSettings);
			this.Controls.Add(_f29_);
			this.Controls.Add(tabControl);
			this.Controls.Add(ButtonCancel);
			this.Controls.Add(ButtonOK);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			this.Name = "OptionsDialog";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			this.Text = "~TitleOptions";
			FormClosed += new FormClosedEventHandler(OptionDialog_FormClosed);
			Load += new EventHandler(OptionDialog_Load);
			groupBoxView.ResumeLayout(false);
			groupBoxView.PerformLayout();
			groupBoxGrid.ResumeLayout(false);
			groupBoxGrid.PerformLayout();
			groupBoxCatalog.ResumeLayout(false);
			groupBoxCatalog.PerformLayout();
			groupBoxProductSubSet.ResumeLayout(false);
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			((ISupportInitialize)numericUpDownAccessoryCount).EndInit();
			groupBoxProjectFiles.ResumeLayout(false);
			groupBoxProjectFiles.PerformLayout();
			groupBoxLibraryFiles.ResumeLayout(false);
			groupBoxLibraryFiles.PerformLayout();
			groupBoxCircuitFiles.ResumeLayout(false);
			groupBoxCircuitFiles.PerformLayout();
			tabControl.ResumeLayout(false);
			tabPageGeneral.ResumeLayout(false);
			tabPageGeneral.PerformLayout();
			groupBoxZoom.ResumeLayout(false);
			groupBoxZoom.PerformLayout();
			tabPageSave.ResumeLayout(false);
			tabPageSave.PerformLayout();
			tabPageFolders.ResumeLayout(false);
			groupBoxDatabaseFiles.ResumeLayout(false);
			groupBoxDatabaseFiles.PerformLayout();
			groupBoxFrameFiles.ResumeLayout(false);
			groupBoxFrameFiles.PerformLayout();
			tabPageLanguages.ResumeLayout(false);
			tabPageLanguages.PerformLayout();
			groupBoxTranslationTable.ResumeLayout(false);
			groupBoxTranslationTable.PerformLayout();
			tabPageDesignation.ResumeLayout(false);
			tabPageDesignation.PerformLayout();
			groupBoxDesignationDefaults.ResumeLayout(false);
			tabPageReferences.ResumeLayout(false);
			groupBoxReferenceDefaults.ResumeLayout(false);
			tabPageConnections.ResumeLayout(false);
			tabPageConnections.PerformLayout();
			groupBoxConnectAutomatically.ResumeLayout(false);
			groupBoxGrafcetConnector.ResumeLayout(false);
			groupBoxGrafcetConnector.PerformLayout();
			groupBoxDigitalConnector.ResumeLayout(false);
			groupBoxDigitalConnector.PerformLayout();
			groupBoxHydraulicConnector.ResumeLayout(false);
			groupBoxHydraulicConnector.PerformLayout();
			groupBoxElectricConnector.ResumeLayout(false);
			groupBoxElectricConnector.PerformLayout();
			groupBoxPneumaticConnector.ResumeLayout(false);
			groupBoxPneumaticConnector.PerformLayout();
			tabPageTextSizes.ResumeLayout(false);
			groupBoxTextSizeDefaults.ResumeLayout(false);
			groupBoxLabelAndAttribute.ResumeLayout(false);
			groupBoxLabelAndAttribute.PerformLayout();
			((ISupportInitialize)numericUpDownDimension).EndInit();
			((ISupportInitialize)numericUpDownLineIdentification).EndInit();
			((ISupportInitialize)numericUpDownComponentIdentification).EndInit();
			((ISupportInitialize)numericUpDownTextObject).EndInit();
			((ISupportInitialize)numericUpDownConnectorDescription).EndInit();
			((ISupportInitialize)numericUpDownCrossReference).EndInit();
			((ISupportInitialize)numericUpDownTerminalStripIdentification).EndInit();
			((ISupportInitialize)numericUpDownAttributeValue).EndInit();
			groupBoxListAndTable.ResumeLayout(false);
			groupBoxListAndTable.PerformLayout();
			((ISupportInitialize)numericUpDownCableList).EndInit();
			((ISupportInitialize)numericUpDownContactImage).EndInit();
			((ISupportInitialize)numericUpDownPartsList).EndInit();
			((ISupportInitialize)numericUpDownCableMap).EndInit();
			((ISupportInitialize)numericUpDownTerminalDiagram).EndInit();
			tabPageDimension.ResumeLayout(false);
			groupBoxDimensionDefaults.ResumeLayout(false);
			groupBoxDimensionDefaults.PerformLayout();
			((ISupportInitialize)numericUpDownDecimals).EndInit();
			tabPageDrawingWarnings.ResumeLayout(false);
			tabPageDrawingWarnings.PerformLayout();
			groupBoxDrawingWarnings.ResumeLayout(false);
			tabPageUpdates.ResumeLayout(false);
			groupBoxUpdatesAtStartup.ResumeLayout(false);
			groupBoxUpdatesAtStartup.PerformLayout();
			tabPageSimulation.ResumeLayout(false);
			tabPageGrafcet.ResumeLayout(false);
			tabPageGrafcet.PerformLayout();
			tabPagePhysicalEnvironment.ResumeLayout(false);
			tabPageFluidProperties.ResumeLayout(false);
			tabPageSound.ResumeLayout(false);
			tabPageSound.PerformLayout();
			tabPageDde.ResumeLayout(false);
			tabPageDde.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
