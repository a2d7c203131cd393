/*
 * Lets the user keep a list of XML DataSet files and edit one at a time in a grid, either as a
 * product database with products and suppliers tables or as a translation table with a single
 * words table; the constructor flag fixes the mode. Choosing a file in the combo box saves the
 * bound DataSet to the previous file, and LoadFile then reads the new one and ShowDataSet binds
 * it. New and Import build a DataSet through CreateNewFile, write it with its schema and load it
 * back. In product mode a symbol can be picked for the selected rows and copied into a side
 * library; in translation mode texts can be pulled from the project or the current page. The
 * shared state is currentFileName, which names the file the bound DataSet is saved to, and
 * isLoading, which mutes button updates and error boxes while binding.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using GalriVia;
using GalriVia.Controls;

namespace ManageDataBase
{
	/// <summary>
	/// Each lookup of paths and component libraries goes through the delegates the host passes to
	/// the constructor.
	/// </summary>
	public class ManageDataBaseDialog : Form
	{
		/// <summary>
		/// Returns the folder to start a file dialog in for a given extension such as ".xmltt" or
		/// ".txt".
		/// </summary>
		public delegate string GetLastPathDelegate(string ext);
		/// <summary>
		/// Every caller here passes the full path of the file just chosen in a dialog.
		/// </summary>
		public delegate void SetLastPathDelegate(string ext);
		/// <summary>
		/// Called with a side library path (database path with ".lib"); a null result makes the
		/// symbol assignment create and save the library itself.
		/// </summary>
		public delegate FTProject AddCompLibDelegate(string file_name);
		/// <summary>
		/// Looks up an already loaded library by its path; a null result means it is not loaded.
		/// </summary>
		public delegate FTProject GetCompLibByFileNameDelegate(string file_name);
		/// <summary>
		/// With more than one library returned, the symbol search uses them in place of the
		/// standard tree.
		/// </summary>
		public delegate FTProject[] GetLibsDelegate();
		private ManageDataBaseDialog.GetLastPathDelegate getLastPath;
		private ManageDataBaseDialog.SetLastPathDelegate setLastPath;
		private ManageDataBaseDialog.AddCompLibDelegate addCompLib;
		private ManageDataBaseDialog.GetCompLibByFileNameDelegate getCompLibByFileName;
		private ManageDataBaseDialog.GetLibsDelegate getLibs;
		private ComponentLibrary ftKb;
		private FTProject prj;
		/// <summary>
		/// File the bound DataSet belongs to and is written back to; null until the first
		/// successful load.
		/// </summary>
		private string currentFileName;
		/// <summary>
		/// Fixed for the form's lifetime; picks the visible tab, the grid the DataSet lives in,
		/// file extensions and help topic.
		/// </summary>
		private bool isTranslationTable;
		private DkiDatabase.LanguageEntry[] dkiLanguages;
		/// <summary>
		/// True only while ShowDataSet binds, so UpdateButtons and the DataError handler do nothing
		/// during that time.
		/// </summary>
		private bool isLoading;
		/// <summary>
		/// In translation mode this file, compared case-insensitively, is preferred over the
		/// current translation table when the list is filled.
		/// </summary>
		private string selectedTable;
		private string appName;
		private string appVersion;
		private FTCircuit circuitRef;
		private DataBaseOptions dataBaseOptions;
		/// <summary>
		/// Tab pages taken out of the tab control; they are no longer children of the form, so
		/// FormClosed disposes them here.
		/// </summary>
		private List<TabPage> removedPages = new List<TabPage>();
		private bool compressFiles;
		/// <summary>
		/// Tree searched first when a symbol is assigned.
		/// </summary>
		private FTProject standardSymbolTree;
		/// <summary>
		/// This flag and the four search window fields are only handed on to FindSymbolDialog.
		/// </summary>
		private bool fuzzySearch;
		private bool searchWindowMinimized;
		private bool searchWindowMaximized;
		private Point searchWindowPosition;
		private Size searchWindowSize;
		private IContainer components;
		public Button ButtonHelp;
		public Button ButtonCancel;
		public Button ButtonOK;
		private DataGridView dataGridViewProducts;
		private Button buttonAddAttribute;
		private Button buttonDelete;
		private ComboBox comboBoxFiles;
		private Label labelDataBase;
		private Button buttonNew;
		private Button buttonImport;
		private Button buttonRemoveFile;
		private Button buttonEditAttribute;
		private Button buttonOpen;
		private TabControl tabControl;
		private TabPage tabPageProducts;
		private TabPage tabPageSuppliers;
		private DataGridView dataGridViewSuppliers;
		private Button buttonExport;
		private Button buttonAssignSymbol;
		private TabPage tabPageWords;
		private DataGridView dataGridViewWords;
		private Button buttonExtractFromProject;
		private Button buttonExtractFromPage;
		/// <summary>
		/// InitializeComponent must run first because the body reads and changes the designer's
		/// controls.
		/// </summary>
		public ManageDataBaseDialog(ComponentLibrary _FTKb, DataBaseOptions _data_base_options, ManageDataBaseDialog.GetLastPathDelegate _GetLastPath, ManageDataBaseDialog.SetLastPathDelegate _SetLastPath, ManageDataBaseDialog.AddCompLibDelegate _AddCompLib, ManageDataBaseDialog.GetCompLibByFileNameDelegate _GetCompLibByFileName, ManageDataBaseDialog.GetLibsDelegate _GetLibs, FTProject current_prj, bool is_trans_table, DkiDatabase.LanguageEntry[] dki_lngs, string sel_table, string _AppName, string _AppVersion, FTCircuit _circ_ref, bool _compress_files, FTProject _standard_sym_tree, bool _fuzzy_search, bool _search_window_minimized, bool _search_window_maximized, Point _search_window_position, Size _search_window_size)
		{
			this.InitializeComponent();
			this.ftKb = _FTKb;
			this.dataBaseOptions = _data_base_options;
			this.getLastPath = _GetLastPath;
			this.setLastPath = _SetLastPath;
			this.addCompLib = _AddCompLib;
			this.getCompLibByFileName = _GetCompLibByFileName;
			this.getLibs = _GetLibs;
			this.selectedTable = sel_table;
			this.appName = _AppName;
			this.appVersion = _AppVersion;
			this.circuitRef = _circ_ref;
			this.compressFiles = _compress_files;
			this.standardSymbolTree = _standard_sym_tree;
			this.fuzzySearch = _fuzzy_search;
			this.searchWindowMinimized = _search_window_minimized;
			this.searchWindowMaximized = _search_window_maximized;
			this.searchWindowPosition = _search_window_position;
			this.searchWindowSize = _search_window_size;
			if (is_trans_table)
			{
				// These keys are set before SharedResources.TranslateControls runs, so they are
				// handled like the designer's own "~" texts.
				this.Text = "~TitleManageTranslationTables";
				this.labelDataBase.Text = "~LabelTranslationTable";
				this.buttonAssignSymbol.Visible = false;
				this.buttonAddAttribute.Text = "~ButtonAddLanguage";
				this.buttonEditAttribute.Text = "~ButtonEditLanguageProperties";
				// Extracting from the project needs a project, extracting from a page needs
				// circuitRef; without them the buttons stay disabled.
				if (current_prj == null)
				{
					this.buttonExtractFromProject.Enabled = false;
				}
				if (this.circuitRef == null)
				{
					this.buttonExtractFromPage.Enabled = false;
				}
			}
			else
			{
				// The extract buttons only make sense for translation tables, so product mode
				// hides them.
				this.buttonExtractFromPage.Visible = false;
				this.buttonExtractFromProject.Visible = false;
			}
			SharedResources.TranslateControls(this);
			// The title-bar help button is redirected to Form_HelpButtonClicked, which opens the
			// same topic as the Help button.
			SharedResources.ReplaceHelpButton(this, this.ButtonHelp, new CancelEventHandler(this.Form_HelpButtonClicked));
			this.prj = current_prj;
			this.isTranslationTable = is_trans_table;
			this.dkiLanguages = dki_lngs;
			// Each tab's Tag is the name of the DataSet table it shows; the add, edit, export and
			// assign handlers use the selected tab's Tag as the key into DataSet.Tables.
			this.tabPageProducts.Tag = FTConst._f2f59_;
			this.tabPageSuppliers.Tag = FTConst._f2f58_;
			this.tabPageWords.Tag = FTConst._f2f56_;
			// Only the tabs of the current mode remain: words alone for translation tables,
			// products and suppliers otherwise.
			if (is_trans_table)
			{
				this.HidePage(this.tabPageProducts);
				this.HidePage(this.tabPageSuppliers);
				return;
			}
			this.HidePage(this.tabPageWords);
		}
		/// <summary>
		/// Takes a page out of the tab control and records it once; a page that is not shown is
		/// ignored, so repeated calls are harmless.
		/// </summary>
		private void HidePage(TabPage page)
		{
			if (this.tabControl.TabPages.Contains(page))
			{
				this.tabControl.TabPages.Remove(page);
				if (!this.removedPages.Contains(page))
				{
					this.removedPages.Add(page);
				}
			}
		}
		/// <summary>
		/// Rebinds the mode's grid or grids to a freshly read DataSet and sizes their columns, with
		/// isLoading set the whole time.
		/// </summary>
		private void ShowDataSet(DataSet dataSet)
		{
			this.isLoading = true;
			if (this.isTranslationTable)
			{
				this.dataGridViewWords.SuspendLayout();
				// Clearing drops the previous file's columns so they do not linger next to the new
				// file's columns.
				this.dataGridViewWords.Columns.Clear();
				this.dataGridViewWords.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
				// A binding failure is swallowed; the grid then shows whatever columns it built.
				try
				{
					this.dataGridViewWords.DataSource = dataSet;
					this.dataGridViewWords.DataMember = FTConst._f2f56_;
				}
				catch
				{
				}
				SharedResources.TransProg(this.dataGridViewWords.Columns);
				this.AdjustColumnWidths(this.dataGridViewWords);
				// Key warnings are set after binding, since binding creates the rows they attach
				// to.
				this.CheckKeyNumbers();
				this.dataGridViewWords.ResumeLayout();
			}
			else
			{
				this.dataGridViewProducts.SuspendLayout();
				this.dataGridViewSuppliers.SuspendLayout();
				this.dataGridViewProducts.Columns.Clear();
				this.dataGridViewSuppliers.Columns.Clear();
				// Columns are sized only once bound: Mono's grid sizes them while binding adds
				// rows and reads cells the rows do not have yet.
				this.dataGridViewProducts.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
				this.dataGridViewSuppliers.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
				try
				{
					// The supplier column of products is shown as a drop-down: the cell value is
					// the product's supplier column (DataPropertyName) and the list shows
					// SupplierName from the suppliers table.
					DataGridViewComboBoxColumn dataGridViewComboBoxColumn = new DataGridViewComboBoxColumn();
					dataGridViewComboBoxColumn.DataSource = dataSet.Tables[FTConst._f2f58_];
					dataGridViewComboBoxColumn.DisplayMember = "SupplierName";
					dataGridViewComboBoxColumn.DataPropertyName = FTConst._f2f58_;
					dataGridViewComboBoxColumn.HeaderText = FTConst._f2f58_;
					dataGridViewComboBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
					this.dataGridViewProducts.Columns.Add(dataGridViewComboBoxColumn);
					this.dataGridViewProducts.DataSource = dataSet;
					this.dataGridViewProducts.DataMember = FTConst._f2f59_;
					this.dataGridViewSuppliers.DataSource = dataSet;
					this.dataGridViewSuppliers.DataMember = FTConst._f2f58_;
					// The first supplier column gets the suppliers table name as its header.
					if (this.dataGridViewSuppliers.Columns != null && this.dataGridViewSuppliers.Columns.Count > 0)
					{
						this.dataGridViewSuppliers.Columns[0].HeaderText = FTConst._f2f58_;
					}
					// Mono's grid gives the rows it adds while binding no cell for every column
					// when a column was added first; refreshing the list builds them again whole.
					((CurrencyManager)this.dataGridViewProducts.BindingContext[dataSet, FTConst._f2f59_]).Refresh();
				}
				catch
				{
				}
				// After binding, columns are sized to their content so AdjustColumnWidths can
				// compare their total with the grid width.
				this.dataGridViewProducts.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
				this.dataGridViewSuppliers.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
				SharedResources.TransProg(this.dataGridViewProducts.Columns);
				SharedResources.TransProg(this.dataGridViewSuppliers.Columns);
				this.AdjustColumnWidths(this.dataGridViewProducts);
				this.AdjustColumnWidths(this.dataGridViewSuppliers);
				this.dataGridViewProducts.ResumeLayout();
				this.dataGridViewSuppliers.ResumeLayout();
			}
			this.isLoading = false;
		}
		/// <summary>
		/// Chooses the final column sizing from the current widths. If their total is below the
		/// client width the columns stretch to fill it; otherwise they are sized to all cells once
		/// and sizing is then switched off so the user can drag them. Example: three 100-pixel
		/// columns in a 557-pixel grid total 300, so the grid switches to Fill; columns totalling
		/// 800 keep their content widths.
		/// </summary>
		private void AdjustColumnWidths(DataGridView dv)
		{
			int num = 0;
			foreach (DataGridViewColumn dataGridViewColumn in dv.Columns)
			{
				num += dataGridViewColumn.Width;
			}
			if (num < dv.ClientRectangle.Width)
			{
				dv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
				return;
			}
			dv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
			dv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
		}
		/// <summary>
		/// Marks each words row whose first cell holds a non-empty text that FTCompare._f2fb5_
		/// rejects with a translated warning. Rows with a null first cell are skipped, and error
		/// texts are only set here; the cell-validated handler is what clears them.
		/// </summary>
		private void CheckKeyNumbers()
		{
			try
			{
				foreach (DataGridViewRow dataGridViewRow in this.dataGridViewWords.Rows)
				{
					if (dataGridViewRow.Cells != null && dataGridViewRow.Cells.Count > 0 && dataGridViewRow.Cells[0].Value != null)
					{
						string str = dataGridViewRow.Cells[0].Value.ToString();
						if (!string.IsNullOrEmpty(str) && !FTCompare._f2fb5_(str))
						{
							dataGridViewRow.Cells[0].ErrorText = SharedResources.TransProg("~MessageDrawingWarningTranslatedNumbers");
						}
					}
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// Reads the file with an inferred or embedded schema, adds it to the combo box and the
		/// mode's remembered list if it is not listed yet, and binds it. Returns false on any
		/// failure, in which case nothing has been changed when the read itself failed.
		/// </summary>
		private bool LoadFile(string file_name)
		{
			bool result;
			try
			{
				DataSet dataSet = new DataSet();
				dataSet.ReadXml(file_name, XmlReadMode.Auto);
				if (this.isTranslationTable)
				{
					if (!this.dataBaseOptions._f11e2_.Contains(file_name))
					{
						this.comboBoxFiles.Items.Add(file_name);
						this.dataBaseOptions._f11e2_.Add(file_name);
					}
				}
				else if (!this.dataBaseOptions.DataBaseFiles.Contains(file_name))
				{
					this.comboBoxFiles.Items.Add(file_name);
					this.dataBaseOptions.DataBaseFiles.Add(file_name);
				}
				// currentFileName is set before the combo box text: setting Text on the drop-down
				// list selects the item and raises SelectedIndexChanged, and the handler then sees
				// the same name and neither saves nor reloads.
				this.ShowDataSet(dataSet);
				this.currentFileName = file_name;
				this.comboBoxFiles.Text = this.currentFileName;
				result = true;
				return result;
			}
			catch
			{
			}
			result = false;
			return result;
		}
		/// <summary>
		/// Runs before the form closes with OK (the button's DialogResult): the edits are saved and
		/// an existing file becomes the application's current database or translation table.
		/// </summary>
		private void ButtonOK_Click(object sender, EventArgs e)
		{
			this.SaveCurrentFile();
			if (!string.IsNullOrEmpty(this.currentFileName) && File.Exists(this.currentFileName))
			{
				if (!this.isTranslationTable)
				{
					SharedResources.CurrentDataBase = this.currentFileName;
					return;
				}
				SharedResources.CurrentTranslationTable = this.currentFileName;
			}
		}
		/// <summary>
		/// Writes the whole bound DataSet back to currentFileName with its schema, so column types,
		/// keys, relations and extended properties such as link-type survive the next read. In
		/// product mode the products grid's source holds the suppliers table too. Nothing is
		/// written without a current file or when its folder no longer exists, and write failures
		/// are swallowed.
		/// </summary>
		private void SaveCurrentFile()
		{
			try
			{
				if (this.currentFileName != null && Directory.Exists(Path.GetDirectoryName(this.currentFileName)))
				{
					if (this.isTranslationTable)
					{
						DataSet dataSet = (DataSet)this.dataGridViewWords.DataSource;
						dataSet.WriteXml(this.currentFileName, XmlWriteMode.WriteSchema);
					}
					else
					{
						DataSet dataSet = (DataSet)this.dataGridViewProducts.DataSource;
						dataSet.WriteXml(this.currentFileName, XmlWriteMode.WriteSchema);
					}
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// Adds a column to the table of the selected tab. The existing captions go to
		/// AddAttributeForm; its second argument is true for the products and words tables, and
		/// languages are offered only in translation mode.
		/// </summary>
		private void buttonAddAttribute_Click(object sender, EventArgs e)
		{
			try
			{
				DataSet dataSet = (DataSet)this.dataGridViewProducts.DataSource;
				if (this.tabControl.SelectedTab == this.tabPageWords)
				{
					dataSet = (DataSet)this.dataGridViewWords.DataSource;
				}
				string key = (string)this.tabControl.SelectedTab.Tag;
				List<string> list = new List<string>(dataSet.Tables[key].Columns.Count);
				foreach (DataColumn dataColumn in dataSet.Tables[key].Columns)
				{
					list.Add(dataColumn.Caption);
				}
				AddAttributeForm dialog = new AddAttributeForm(list, key == FTConst._f2f59_ || key == FTConst._f2f56_, this.isTranslationTable ? this.dkiLanguages : null);
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					DataTable dataTable = dataSet.Tables[key];
					try
					{
						// String columns with a chosen format keep it as the "link-type" extended
						// property, which SaveCurrentFile stores in the schema; a name already in
						// the table makes Add throw and nothing is added.
						DataColumn dataColumn = dataTable.Columns.Add(dialog.AttributeName, dialog.AttributeType);
						if (dialog.AttributeType == typeof(string) && !string.IsNullOrEmpty(dialog.AttributeFormat))
						{
							dataColumn.ExtendedProperties.Add("link-type", dialog.AttributeFormat);
						}
						if (this.isTranslationTable)
						{
							SharedResources.TransProg(this.dataGridViewWords.Columns);
						}
						else
						{
							SharedResources.TransProg(this.dataGridViewProducts.Columns);
							SharedResources.TransProg(this.dataGridViewSuppliers.Columns);
						}
					}
					catch
					{
					}
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// The dialog is given the selected tab's table directly; its result is ignored, so
		/// whatever it changes it changes on that table.
		/// </summary>
		private void buttonEditAttribute_Click(object sender, EventArgs e)
		{
			try
			{
				DataSet dataSet = (DataSet)this.dataGridViewProducts.DataSource;
				if (this.tabControl.SelectedTab == this.tabPageWords)
				{
					dataSet = (DataSet)this.dataGridViewWords.DataSource;
				}
				string key = (string)this.tabControl.SelectedTab.Tag;
				AttributePropertiesDialog dialog = new AttributePropertiesDialog(dataSet.Tables[key], this.isTranslationTable);
				dialog.ShowDialog();
			}
			catch
			{
			}
		}
		/// <summary>
		/// Deletes the selected rows of the visible tab's grid, which removes the bound rows from
		/// the DataTable; the new-row placeholder is skipped because the grid cannot remove it.
		/// </summary>
		private void buttonDelete_Click(object sender, EventArgs e)
		{
			if (this.tabControl.SelectedTab == this.tabPageProducts)
			{
				foreach (DataGridViewRow dataGridViewRow in this.dataGridViewProducts.SelectedRows)
				{
					if (!dataGridViewRow.IsNewRow)
					{
						this.dataGridViewProducts.Rows.Remove(dataGridViewRow);
					}
				}
				return;
			}
			if (this.tabControl.SelectedTab == this.tabPageSuppliers)
			{
				foreach (DataGridViewRow dataGridViewRow in this.dataGridViewSuppliers.SelectedRows)
				{
					if (!dataGridViewRow.IsNewRow)
					{
						this.dataGridViewSuppliers.Rows.Remove(dataGridViewRow);
					}
				}
				return;
			}
			if (this.tabControl.SelectedTab == this.tabPageWords)
			{
				foreach (DataGridViewRow dataGridViewRow in this.dataGridViewWords.SelectedRows)
				{
					if (!dataGridViewRow.IsNewRow)
					{
						this.dataGridViewWords.Rows.Remove(dataGridViewRow);
					}
				}
			}
		}
		/// <summary>
		/// Buttons that need an open file depend on a combo selection; Delete depends on selected
		/// rows of the visible grid, and Assign symbol is enabled only on the products tab with a
		/// selection.
		/// </summary>
		private void UpdateButtons()
		{
			if (!this.isLoading)
			{
				this.buttonRemoveFile.Enabled = (this.comboBoxFiles.SelectedIndex >= 0);
				this.buttonAddAttribute.Enabled = (this.comboBoxFiles.SelectedIndex >= 0);
				this.buttonEditAttribute.Enabled = (this.comboBoxFiles.SelectedIndex >= 0);
				this.buttonExport.Enabled = (this.comboBoxFiles.SelectedIndex >= 0);
				if (this.tabControl.SelectedTab == this.tabPageProducts)
				{
					this.buttonDelete.Enabled = (this.dataGridViewProducts.SelectedRows.Count > 0);
					this.buttonAssignSymbol.Enabled = (this.dataGridViewProducts.SelectedRows.Count > 0);
					return;
				}
				if (this.tabControl.SelectedTab == this.tabPageSuppliers)
				{
					this.buttonDelete.Enabled = (this.dataGridViewSuppliers.SelectedRows.Count > 0);
					this.buttonAssignSymbol.Enabled = false;
					return;
				}
				if (this.tabControl.SelectedTab == this.tabPageWords)
				{
					this.buttonDelete.Enabled = (this.dataGridViewWords.SelectedRows.Count > 0);
					this.buttonAssignSymbol.Enabled = false;
				}
			}
		}
		private void dataGridView_SelectionChanged(object sender, EventArgs e)
		{
			this.UpdateButtons();
		}
		/// <summary>
		/// Switching tabs reruns the selection logic so the buttons follow the newly visible grid.
		/// </summary>
		private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.dataGridView_SelectionChanged(sender, e);
		}
		private void buttonNew_Click(object sender, EventArgs e)
		{
			this.CreateNewFile(null, null);
		}
		/// <summary>
		/// Asks for a file name, builds a DataSet from table (or an empty table when null) in the
		/// mode's layout, makes its keys unique, writes it with its schema and loads it. New passes
		/// no table; Import passes the imported table and a suggested name. Cancelling the dialog
		/// leaves everything unchanged.
		/// </summary>
		private void CreateNewFile(DataTable table, string def_file_name)
		{
			FTFileIO bitmapLoader = new FTFileIO(this.ftKb);
			ProgramFileDialog fileDialog = new ProgramFileDialog(new FTFileIO.GetBitmapFromFileDelegate(bitmapLoader.RenderFileBitmap), true, SharedResources.TransProg(this.isTranslationTable ? "~LabelTranslationTable" : "~LabelProductDataBase"));
			fileDialog._f310b_ = _f3117_.Bottom;
			fileDialog.SaveDialog.AddExtension = true;
			if (this.isTranslationTable)
			{
				fileDialog.SaveDialog.DefaultExt = "xmltt";
				fileDialog.SaveDialog.InitialDirectory = this.getLastPath(".xmltt");
				fileDialog.SaveDialog.Filter = SharedResources.TransProg("~FileTypeDataTranslationTables") + " (*.xmltt)|*.xmltt|" + SharedResources.TransProg("~FileTypeAllFiles") + "|*.*";
			}
			else
			{
				fileDialog.SaveDialog.DefaultExt = "xmldb";
				fileDialog.SaveDialog.InitialDirectory = this.getLastPath(".xmldb");
				fileDialog.SaveDialog.Filter = SharedResources.TransProg("~FileTypeDataBaseFiles") + " (*.xmldb)|*.xmldb|" + SharedResources.TransProg("~FileTypeAllFiles") + "|*.*";
			}
			if (def_file_name != null)
			{
				fileDialog.SaveDialog.FileName = def_file_name;
			}
			DialogResult dialogResult = fileDialog.ShowDialog(this);
			if (dialogResult != DialogResult.OK)
			{
				return;
			}
			string fileName = fileDialog.SaveDialog.FileName;
			fileDialog.Dispose();
			if (dialogResult == DialogResult.OK)
			{
				this.setLastPath(fileName);
				_c1a7_._f2faf_(fileName);
				DataSet dataSet = new DataSet();
				if (this.isTranslationTable)
				{
					if (table == null)
					{
						table = new DataTable();
					}
					// The table gets the words table name so the grid's DataMember finds it after
					// loading.
					table.TableName = FTConst._f2f56_;
					DataColumn dataColumn;
					// The key column of the source table is reused when present, otherwise an
					// empty string column is added.
					if (table.Columns.Contains(FTConst._f2f57_))
					{
						dataColumn = table.Columns[FTConst._f2f57_];
					}
					else
					{
						dataColumn = table.Columns.Add(FTConst._f2f57_, typeof(string));
					}
					// dictionary maps every upper-case key taken so far to the next suffix to try;
					// dataTable, keyed on its single column, is a second check against duplicates.
					Dictionary<string, int> dictionary = new Dictionary<string, int>();
					DataTable dataTable = new DataTable();
					dataTable.Columns.Add("unique");
					DataColumn dataColumn2 = dataTable.Columns[0];
					dataTable.PrimaryKey = new DataColumn[]
					{
						dataColumn2
					};
					foreach (DataRow dataRow in table.Rows)
					{
						string text = (dataRow.ItemArray[dataColumn.Ordinal] as string) ?? "";
						string text2 = text.ToUpperInvariant();
						// Empty keys and keys already taken (ignoring case) are renamed to base +
						// "_" + n, with "?" as base for empty ones. Example: keys "Motor",
						// "MOTOR", "", "" become "Motor", "MOTOR_1", "?_1", "?_2": "MOTOR" finds
						// MOTOR with next suffix 1, then MOTOR's next suffix is stored as 2.
						if (string.IsNullOrEmpty(text2) || dictionary.ContainsKey(text2))
						{
							string str = (text != null && text.Length > 0) ? text : "?";
							string key = str.ToUpperInvariant();
							int num = dictionary.ContainsKey(key) ? dictionary[key] : 1;
							for (;;)
							{
								text = str + "_" + num.ToString();
								if (!dictionary.ContainsKey(text.ToUpperInvariant()))
								{
									break;
								}
								num++;
							}
							dataRow[dataColumn] = text;
							dictionary[key] = num + 1;
							text2 = text.ToUpperInvariant();
						}
						// If the key table already holds this key, Add throws, and an underscore
						// is appended to both forms until the add succeeds.
						for (;;)
						{
							try
							{
								dataTable.Rows.Add(new string[]
								{
									text2
								});
								break;
							}
							catch
							{
								text += "_";
								text2 += "_";
							}
						}
						dictionary.Add(text2, 1);
						dataRow[dataColumn] = text;
					}
					// The now unique key column becomes the primary key, which the Rows.Contains
					// and Rows.Find calls in ExtractTexts rely on.
					table.PrimaryKey = new DataColumn[]
					{
						dataColumn
					};
					dataSet.Tables.Add(table);
				}
				else
				{
					if (table == null)
					{
						table = new DataTable();
					}
					table.TableName = FTConst._f2f59_;
					DataTable dataTable = new DataTable();
					dataTable.TableName = FTConst._f2f58_;
					DataColumn dataColumn3;
					// Product key column (FTConst._f2f5b_) is reused or added; the FTConst._f2f5a_
					// column is the one the symbol assignment writes symbol names to.
					if (table.Columns.Contains(FTConst._f2f5b_))
					{
						dataColumn3 = table.Columns[FTConst._f2f5b_];
					}
					else
					{
						dataColumn3 = table.Columns.Add(FTConst._f2f5b_, typeof(string));
					}
					if (!table.Columns.Contains(FTConst._f2f5a_))
					{
						table.Columns.Add(FTConst._f2f5a_, typeof(string));
					}
					// Collects supplier names by upper-case key so differently cased spellings
					// count once, keeping the first spelling; the empty name and one preset name
					// are always present.
					Dictionary<string, string> dictionary2 = new Dictionary<string, string>();
					dictionary2.Add("", "");
					dictionary2.Add("ZALLEVIA", "Zallevia");
					DataColumn dataColumn4;
					if (table.Columns.Contains(FTConst._f2f58_))
					{
						dataColumn4 = table.Columns[FTConst._f2f58_];
						foreach (DataRow dataRow in table.Rows)
						{
							string text3 = (string)dataRow.ItemArray[dataColumn4.Ordinal];
							if (text3 != null)
							{
								string key2 = text3.ToUpper();
								if (!dictionary2.ContainsKey(key2))
								{
									try
									{
										dictionary2.Add(key2, text3);
									}
									catch
									{
									}
								}
							}
						}
					}
					else
					{
						dataColumn4 = table.Columns.Add(FTConst._f2f58_, typeof(string));
					}
					// The suppliers table has one SupplierName column, its primary key, with one
					// row per collected name.
					DataColumn dataColumn5 = dataTable.Columns.Add(FTConst.SupplierName, typeof(string));
					dataTable.PrimaryKey = new DataColumn[]
					{
						dataColumn5
					};
					List<string> list = new List<string>(dictionary2.Values.Count);
					foreach (string value in dictionary2.Values)
					{
						try
						{
							list.Add(value);
						}
						catch
						{
						}
					}
					// Sorting puts the empty name first and gives the suppliers table alphabetical
					// rows.
					list.Sort();
					foreach (string value2 in list)
					{
						dataTable.Rows.Add(new object[]
						{
							value2
						});
					}
					// Product keys are made unique as in translation mode but with culture-aware
					// ToUpper and no second check. Example: "A1" then "a1" gives "A1" and "a1_1",
					// and A1's next suffix becomes 2.
					Dictionary<string, int> dictionary3 = new Dictionary<string, int>();
					foreach (DataRow dataRow in table.Rows)
					{
						string text4 = (dataRow.ItemArray[dataColumn3.Ordinal] as string) ?? "";
						string key3 = text4.ToUpper();
						if (!string.IsNullOrEmpty(key3) && !dictionary3.ContainsKey(key3))
						{
							dictionary3.Add(key3, 1);
						}
						else
						{
							string str2 = (!string.IsNullOrEmpty(text4)) ? text4 : "?";
							string key4 = str2.ToUpper();
							int num2 = dictionary3.ContainsKey(key4) ? dictionary3[key4] : 1;
							for (;;)
							{
								text4 = str2 + "_" + num2.ToString();
								if (!dictionary3.ContainsKey(text4.ToUpper()))
								{
									break;
								}
								num2++;
							}
							dataRow[dataColumn3] = text4;
							dictionary3[key4] = num2 + 1;
							dictionary3.Add(text4.ToUpper(), 1);
						}
						// Non-string supplier cells, such as DBNull, become "", which the seeded
						// empty supplier row matches, so the relation below can be added.
						if (!(dataRow.ItemArray[dataColumn4.Ordinal] is string) || dataRow.ItemArray[dataColumn4.Ordinal] == null)
						{
							dataRow[dataColumn4] = "";
						}
					}
					// Primary key is supplier plus product key.
					table.PrimaryKey = new DataColumn[]
					{
						dataColumn4,
						dataColumn3
					};
					dataSet.Tables.Add(table);
					dataSet.Tables.Add(dataTable);
					// Links supplier names (parent) to the products' supplier column (child); this
					// also adds a foreign key constraint, which needs every product supplier to
					// exist as a supplier row.
					dataSet.Relations.Add(dataColumn5, dataColumn4);
				}
				// The file is written first and then read back through LoadFile, so it is listed,
				// remembered and bound like an opened file.
				dataSet.WriteXml(fileName, XmlWriteMode.WriteSchema);
				this.LoadFile(fileName);
			}
		}
		/// <summary>
		/// Shows an open dialog with the mode's file filter and loads the chosen file; a file that
		/// cannot be read leaves the current one shown.
		/// </summary>
		private void buttonOpen_Click(object sender, EventArgs e)
		{
			FTFileIO bitmapLoader = new FTFileIO(this.ftKb);
			ProgramFileDialog fileDialog = new ProgramFileDialog(new FTFileIO.GetBitmapFromFileDelegate(bitmapLoader.RenderFileBitmap), false, SharedResources.TransProg(this.isTranslationTable ? "~LabelTranslationTable" : "~LabelProductDataBase"));
			fileDialog._f310b_ = _f3117_.Bottom;
			fileDialog.OpenDialog.AddExtension = true;
			if (this.isTranslationTable)
			{
				fileDialog.OpenDialog.InitialDirectory = this.getLastPath(".xmltt");
				fileDialog.OpenDialog.Filter = SharedResources.TransProg("~FileTypeDataTranslationTables") + " (*.xmltt)|*.xmltt|" + SharedResources.TransProg("~FileTypeAllFiles") + "|*.*";
			}
			else
			{
				fileDialog.OpenDialog.InitialDirectory = this.getLastPath(".xmldb");
				fileDialog.OpenDialog.Filter = SharedResources.TransProg("~FileTypeDataBaseFiles") + " (*.xmldb)|*.xmldb|" + SharedResources.TransProg("~FileTypeAllFiles") + "|*.*";
			}
			DialogResult dialogResult = fileDialog.ShowDialog(this);
			string fileName = fileDialog.OpenDialog.FileName;
			fileDialog.Dispose();
			if (dialogResult == DialogResult.OK)
			{
				this.setLastPath(fileName);
				try
				{
					this.LoadFile(fileName);
				}
				catch
				{
				}
			}
		}
		/// <summary>
		/// Fills the combo box with the remembered files that still exist and preselects one. In
		/// translation mode a file matching selectedTable wins; otherwise the first match with the
		/// current translation table is taken. In product mode the last file matching the current
		/// database is taken. Setting SelectedIndex raises SelectedIndexChanged, which loads the
		/// file because currentFileName is still null.
		/// </summary>
		private void Form_Load(object sender, EventArgs e)
		{
			try
			{
				int selectedIndex = -1;
				if (this.isTranslationTable)
				{
					foreach (string text in this.dataBaseOptions._f11e2_)
					{
						if (File.Exists(text))
						{
							this.comboBoxFiles.Items.Add(text);
							if (this.selectedTable != null && this.selectedTable.ToLower() == text.ToLower())
							{
								selectedIndex = this.comboBoxFiles.Items.Count - 1;
							}
							else if (selectedIndex < 0 && !string.IsNullOrEmpty(SharedResources.CurrentTranslationTable) && SharedResources.CurrentTranslationTable.ToLower() == text.ToLower())
							{
								selectedIndex = this.comboBoxFiles.Items.Count - 1;
							}
						}
					}
				}
				else
				{
					foreach (string text2 in this.dataBaseOptions.DataBaseFiles)
					{
						if (File.Exists(text2))
						{
							this.comboBoxFiles.Items.Add(text2);
							if (!string.IsNullOrEmpty(SharedResources.CurrentDataBase) && SharedResources.CurrentDataBase.ToLower() == text2.ToLower())
							{
								selectedIndex = this.comboBoxFiles.Items.Count - 1;
							}
						}
					}
				}
				if (selectedIndex >= 0)
				{
					this.comboBoxFiles.SelectedIndex = selectedIndex;
				}
			}
			catch
			{
			}
			this.UpdateButtons();
		}
		/// <summary>
		/// Switching files saves the bound data to the previous file before loading the new one;
		/// reselecting the current name does nothing.
		/// </summary>
		private void comboBoxFiles_SelectedIndexChanged(object sender, EventArgs e)
		{
			string text = this.comboBoxFiles.Text;
			try
			{
				if (text != this.currentFileName)
				{
					this.SaveCurrentFile();
					this.LoadFile(text);
				}
			}
			catch
			{
			}
			this.UpdateButtons();
		}
		/// <summary>
		/// Removes the file only from the combo box and the remembered list; the file itself stays
		/// on disk. Clearing the columns empties the grids.
		/// </summary>
		private void buttonRemoveFile_Click(object sender, EventArgs e)
		{
			string item = this.comboBoxFiles.Text;
			try
			{
				this.comboBoxFiles.Items.Remove(item);
			}
			catch
			{
			}
			try
			{
				if (this.isTranslationTable)
				{
					this.dataBaseOptions._f11e2_.Remove(item);
				}
				else
				{
					this.dataBaseOptions.DataBaseFiles.Remove(item);
				}
			}
			catch
			{
			}
			this.dataGridViewProducts.Columns.Clear();
			this.dataGridViewSuppliers.Columns.Clear();
			this.dataGridViewWords.Columns.Clear();
			this.buttonRemoveFile.Enabled = (this.comboBoxFiles.SelectedIndex >= 0);
		}
		/// <summary>
		/// Reads a text or CSV file through ImportDataBase and turns the resulting table into a new
		/// file through CreateNewFile. The suggested name keeps the source path with the mode's
		/// extension, so "parts.csv" suggests "parts.xmldb" in product mode.
		/// </summary>
		private void buttonImport_Click(object sender, EventArgs e)
		{
			FTFileIO bitmapLoader = new FTFileIO(this.ftKb);
			ProgramFileDialog fileDialog = new ProgramFileDialog(new FTFileIO.GetBitmapFromFileDelegate(bitmapLoader.RenderFileBitmap), false, SharedResources.TransProg(this.isTranslationTable ? "~LabelTranslationTable" : "~LabelProductDataBase"));
			fileDialog._f310b_ = _f3117_.Bottom;
			fileDialog.OpenDialog.AddExtension = true;
			fileDialog.OpenDialog.InitialDirectory = this.getLastPath(".txt");
			fileDialog.OpenDialog.Filter = SharedResources.TransProg("~FileTypeTextFiles") + " (*.txt;*.csv)|*.txt;*.csv|" + SharedResources.TransProg("~FileTypeAllFiles") + "|*.*";
			DialogResult dialogResult = fileDialog.ShowDialog(this);
			string fileName = fileDialog.OpenDialog.FileName;
			fileDialog.Dispose();
			if (dialogResult == DialogResult.OK)
			{
				this.setLastPath(fileName);
				try
				{
					ImportDataBase importDataBase = new ImportDataBase(fileName, this.isTranslationTable, this.dkiLanguages, this.appName);
					if (importDataBase.ShowDialog() == DialogResult.OK)
					{
						DataTable importedTable = importDataBase.newDataTable;
						if (importedTable != null)
						{
							this.CreateNewFile(importedTable, Path.ChangeExtension(fileName, this.isTranslationTable ? "xmltt" : "xmldb"));
						}
					}
				}
				catch
				{
				}
			}
		}
		/// <summary>
		/// Exports the table of the visible tab as text lines built by ExportDataBase. The sorted
		/// column index (0 when unsorted) and an order of 1 ascending, -1 descending or 0 none are
		/// passed on.
		/// </summary>
		private void buttonExport_Click(object sender, EventArgs e)
		{
			try
			{
				string key = (string)this.tabControl.SelectedTab.Tag;
				DataGridView dataGridView = this.isTranslationTable ? this.dataGridViewWords : ((key == FTConst._f2f58_) ? this.dataGridViewSuppliers : this.dataGridViewProducts);
				DataSet dataSet = (DataSet)dataGridView.DataSource;
				int index = (dataGridView.SortedColumn != null) ? dataGridView.SortedColumn.Index : 0;
				int sortOrder = 0;
				if (dataGridView.SortOrder == SortOrder.Ascending)
				{
					sortOrder = 1;
				}
				else if (dataGridView.SortOrder == SortOrder.Descending)
				{
					sortOrder = -1;
				}
				ExportDataBase exportDataBase = new ExportDataBase(dataSet.Tables[key], index, sortOrder, this.isTranslationTable);
				if (exportDataBase.ShowDialog() == DialogResult.OK)
				{
					string[] lines = exportDataBase.result_text;
					if (lines != null)
					{
						FTFileIO bitmapLoader = new FTFileIO(this.ftKb);
						ProgramFileDialog fileDialog = new ProgramFileDialog(new FTFileIO.GetBitmapFromFileDelegate(bitmapLoader.RenderFileBitmap), true, SharedResources.TransProg(this.isTranslationTable ? "~LabelTranslationTable" : "~LabelProductDataBase"));
						fileDialog._f310b_ = _f3117_.Bottom;
						fileDialog.SaveDialog.AddExtension = true;
						fileDialog.SaveDialog.DefaultExt = "txt";
						fileDialog.SaveDialog.InitialDirectory = this.getLastPath(".txt");
						fileDialog.SaveDialog.Filter = SharedResources.TransProg("~FileTypeTextFiles") + " (*.txt;*.csv)|*.txt;*.csv|" + SharedResources.TransProg("~FileTypeAllFiles") + "|*.*";
						if (this.comboBoxFiles.Text != null && File.Exists(this.comboBoxFiles.Text))
						{
							// Only the name is suggested, without the folder: a database
							// "parts.xmldb" suggests "parts.txt" in the last used text folder.
							fileDialog.SaveDialog.FileName = Path.GetFileNameWithoutExtension(this.comboBoxFiles.Text) + ".txt";
						}
						DialogResult dialogResult = fileDialog.ShowDialog(this);
						string fileName = fileDialog.SaveDialog.FileName;
						fileDialog.Dispose();
						if (dialogResult == DialogResult.OK)
						{
							this.setLastPath(fileName);
							// Lines are written with the encoding chosen in the export dialog.
							File.WriteAllLines(fileName, lines, exportDataBase.encoding);
						}
					}
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// Lets the user pick a symbol for the selected product rows, copies it into the side
		/// library named after the database with a ".lib" extension, and writes the symbol's file
		/// name without extension into the rows' symbol column.
		/// </summary>
		private void buttonAssignSymbol_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.tabControl.SelectedTab == this.tabPageProducts)
				{
					// name becomes the symbol shared by all selected rows that have one, or null
					// if they differ. Example: "M1", "M1" gives "M1"; "M1", "M2" gives null.
					string name = null;
					foreach (DataGridViewRow dataGridViewRow in this.dataGridViewProducts.SelectedRows)
					{
						if (dataGridViewRow.Cells[FTConst._f2f5a_].Value is string)
						{
							string text = (string)dataGridViewRow.Cells[FTConst._f2f5a_].Value;
							if (name != null && text != name)
							{
								name = null;
								break;
							}
							name = text;
						}
					}
					// Default search roots are the standard tree plus the side library when the
					// host already has it loaded.
					List<FTTreeNode> list = new List<FTTreeNode>();
					list.Add(this.standardSymbolTree.ProjectTree);
					FTProject ftproject = null;
					try
					{
						// Path.ChangeExtension returns null for a null path, so without a current
						// file no side library is looked up.
						string text2 = Path.ChangeExtension(this.currentFileName, ".lib");
						if (text2 != null)
						{
							ftproject = this.getCompLibByFileName(text2);
							if (ftproject != null && ftproject.ProjectTree != null)
							{
								list.Add(ftproject.ProjectTree);
							}
						}
					}
					catch
					{
					}
					try
					{
						FTProject[] array = this.getLibs();
						// With more than one library loaded, the search covers all loaded
						// libraries (except those flagged modified) instead of the standard tree
						// plus the side library.
						if (array != null && array.Length > 1)
						{
							list = new List<FTTreeNode>(array.Length);
							foreach (FTProject ftproject2 in array)
							{
								if (ftproject2.ProjectTree != null && !ftproject2.modified)
								{
									list.Add(ftproject2.ProjectTree);
								}
							}
						}
					}
					catch
					{
					}
					// The side library's tree text is passed to the search dialog when that
					// library is loaded.
					string text3 = null;
					if (ftproject != null && ftproject.ProjectTree != null)
					{
						text3 = ftproject.ProjectTree.text;
					}
					FindSymbolDialog searchDialog = new FindSymbolDialog(list, this.fuzzySearch, this.searchWindowMinimized, this.searchWindowMaximized, this.searchWindowPosition, this.searchWindowSize, name, text3, null, null, false);
					if (searchDialog.ShowDialog() == DialogResult.OK)
					{
						FTCircuit ftcircuit = searchDialog.result;
						if (ftcircuit != null)
						{
							DataSet dataSet = (DataSet)this.dataGridViewProducts.DataSource;
							string key = (string)this.tabControl.SelectedTab.Tag;
							DataTable dataTable = dataSet.Tables[key];
							// Adds the symbol column to files created without it.
							if (!dataTable.Columns.Contains(FTConst._f2f5a_))
							{
								dataTable.Columns.Add(FTConst._f2f5a_, typeof(string));
								SharedResources.TransProg(this.dataGridViewProducts.Columns);
							}
							try
							{
								// When the host has not loaded the side library, it is first asked
								// to add it; failing that, a new library with an empty tree named
								// after the file is saved and then added, and a failed save is
								// reported and leaves no library.
								if (ftproject == null)
								{
									string text4 = Path.ChangeExtension(this.currentFileName, ".lib");
									if (text4 != null)
									{
										ftproject = this.addCompLib(text4);
									}
									if (ftproject == null)
									{
										ftproject = new FTProject(text4);
										if (ftproject != null)
										{
											ftproject.ProjectTree = new FTTreeNode(null);
											ftproject.ProjectTree.text = Path.GetFileNameWithoutExtension(text4);
											ftproject.project_is_directory = true;
											FTFileIO projectWriter = new FTFileIO(this.ftKb)
											{
												_f2532_ = this.appName,
												_f13b6_ = this.appVersion
											};
											if (!projectWriter._f3893_(text4, ftproject, this.compressFiles, null))
											{
												MessageBox.Show(text4 + "\n" + SharedResources.TransProg("~MessageFailedToSaveFile"), this.appName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
											}
											else
											{
												ftproject = this.addCompLib(text4);
											}
										}
									}
								}
								// The chosen circuit is cloned into the side library unless its
								// tree's _f20a1_ check reports that file name; the copy is marked
								// changed so the library is saved later.
								if (ftproject != null && !ftproject.ProjectTree._f20a1_(ftcircuit.file_name))
								{
									FTCircuit ftcircuit2 = new FTCircuit(this.ftKb, ftcircuit.Clone(true, true, true))
									{
										description = ftcircuit.description,
										file_name = ftcircuit.file_name,
										_f1dc5_ = ftcircuit._f1dc5_,
										_f211a_ = ftcircuit._f211a_
									};
									ftproject.AddComponent(ftcircuit2);
									ftproject.SetChangedFlag(ftcircuit2);
									ftproject._f215d_ = true;
								}
							}
							catch
							{
							}
							// Rows get the symbol name even when the library copy failed, since
							// those errors are swallowed above.
							string value = Path.GetFileNameWithoutExtension(ftcircuit.file_name);
							foreach (DataGridViewRow dataGridViewRow2 in this.dataGridViewProducts.SelectedRows)
							{
								dataGridViewRow2.Cells[FTConst._f2f5a_].Value = value;
							}
						}
					}
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// Shows grid data errors, with every "~" key in the message translated, except during
		/// binding, when they are dropped silently. Example: a message containing "~MessageX" shows
		/// the translation of "~MessageX" in its place.
		/// </summary>
		private void dataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			if (!this.isLoading)
			{
				string text = e.Exception.Message;
				try
				{
					foreach (Match match in Regex.Matches(e.Exception.Message, "~[a-zA-Z0-9]+"))
					{
						text = text.Replace(match.Value, SharedResources.TransProg(match.Value));
					}
				}
				catch
				{
					text = e.Exception.Message;
				}
				MessageBox.Show(text, this.appName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				e.Cancel = false;
			}
		}
		private void buttonHelp_Click(object sender, EventArgs e)
		{
			if (this.isTranslationTable)
			{
				SharedResources.OpenHelp(this, "dlg-manage-translation-tables");
				return;
			}
			SharedResources.OpenHelp(this, "dlg-manage-product-db");
		}
		/// <summary>
		/// Cancelling stops the title-bar help mode; the dialog's help topic opens instead.
		/// </summary>
		private void Form_HelpButtonClicked(object sender, CancelEventArgs e)
		{
			e.Cancel = true;
			this.buttonHelp_Click(sender, new EventArgs());
		}
		/// <summary>
		/// Records text under lang: text_dic lists the languages each text was found in, without
		/// repeats. When translations has an entry for the text, all_trans keeps it per language,
		/// and the first translation found for a language is the one kept.
		/// </summary>
		private void AddText(string text, string lang, Dictionary<string, List<string>> text_dic, Dictionary<string, SharedResources.LanguageColumn> all_trans, SharedResources.LanguageColumn translations)
		{
			if (!text_dic.ContainsKey(text))
			{
				text_dic.Add(text, new List<string>());
			}
			if (!text_dic[text].Contains(lang))
			{
				text_dic[text].Add(lang);
			}
			try
			{
				if (translations != null && translations.Translations.ContainsKey(text))
				{
					if (!all_trans.ContainsKey(text))
					{
						all_trans.Add(text, new SharedResources.LanguageColumn());
					}
					if (!all_trans[text].Translations.ContainsKey(lang))
					{
						all_trans[text].Translations.Add(lang, translations.Translations[text]);
					}
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// Returns the translation AddText stored for the text and language, or null when there is
		/// none.
		/// </summary>
		private string GetTranslation(string text, string lang, Dictionary<string, SharedResources.LanguageColumn> all_trans)
		{
			try
			{
				if (all_trans.ContainsKey(text) && all_trans[text].Translations.ContainsKey(lang))
				{
					return all_trans[text].Translations[lang];
				}
			}
			catch
			{
			}
			return null;
		}
		/// <summary>
		/// Walks a project tree and records attribute names (except "~" keys), attribute values and
		/// node texts in each node's own language. Each recursive call has its own catch, so a
		/// failing child stops only its own subtree.
		/// </summary>
		private void CollectTreeNodeTexts(FTTreeNode node, Dictionary<string, List<string>> all_text, Dictionary<string, SharedResources.LanguageColumn> all_trans)
		{
			try
			{
				string lang = node._f326c_();
				SharedResources.LanguageColumn translations = SharedResources.GetLanguageColumn(node, this.prj);
				if (node._f2ad1_ != null)
				{
					foreach (FTComponent.ComponentAttribute componentAttribute in node._f2ad1_)
					{
						if (!string.IsNullOrEmpty(componentAttribute.name) && !componentAttribute.name.StartsWith("~"))
						{
							this.AddText(componentAttribute.name, lang, all_text, all_trans, translations);
						}
						if (!string.IsNullOrEmpty(componentAttribute.value))
						{
							this.AddText(componentAttribute.value, lang, all_text, all_trans, translations);
						}
					}
				}
				if (!string.IsNullOrEmpty(node.text))
				{
					this.AddText(node.text, lang, all_text, all_trans, translations);
				}
				if (node.Children != null)
				{
					foreach (FTTreeNode node2 in node.Children)
					{
						this.CollectTreeNodeTexts(node2, all_text, all_trans);
					}
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// Fills the words table with texts from the whole project or from the current page. Texts
		/// are gathered per language with any existing translations, then one column per language
		/// is ensured, and rows are added or completed.
		/// </summary>
		private void ExtractTexts(bool entire_project)
		{
			if (!this.isTranslationTable)
			{
				return;
			}
			try
			{
				DataSet dataSet = (DataSet)this.dataGridViewWords.DataSource;
				// With no table bound, the user is first asked to create one; if that dialog is
				// cancelled, the check below ends the method.
				if (dataSet == null || dataSet.Tables.Count < 1)
				{
					this.CreateNewFile(null, null);
				}
				if (this.dataGridViewWords.DataSource != null)
				{
					Dictionary<string, List<string>> dictionary = new Dictionary<string, List<string>>();
					Dictionary<string, SharedResources.LanguageColumn> all_trans = new Dictionary<string, SharedResources.LanguageColumn>();
					List<string> list = new List<string>();
					List<FTCircuit> list2 = new List<FTCircuit>();
					// The whole project adds every circuit of the tree plus the tree nodes' own
					// texts; otherwise only circuitRef is scanned.
					if (entire_project && this.prj != null && this.prj.ProjectTree != null)
					{
						foreach (FTCircuit item in this.prj.ProjectTree)
						{
							list2.Add(item);
						}
						this.CollectTreeNodeTexts(this.prj.ProjectTree, dictionary, all_trans);
					}
					else if (this.circuitRef != null)
					{
						list2.Add(this.circuitRef);
					}
					foreach (FTCircuit ftcircuit in list2)
					{
						// Circuits with _f2009_ set are skipped.
						if (!ftcircuit._f2009_)
						{
							string text = ftcircuit._f212a_(this.prj);
							SharedResources.LanguageColumn translations = SharedResources.GetLanguageColumn(ftcircuit, this.prj);
							if (string.IsNullOrEmpty(text))
							{
								text = ftcircuit._f212a_(this.prj);
							}
							if (!string.IsNullOrEmpty(text))
							{
								// If the language key is known to the resources (its translation
								// does not start with "~"), the key becomes the column name in
								// place of the raw code.
								string text2 = "~P_LANGUAGE_ISO_" + text;
								if (!SharedResources.TransProg(text2).StartsWith("~"))
								{
									text = text2;
								}
								if (!list.Contains(text))
								{
									list.Add(text);
								}
							}
							if (ftcircuit._f2ad1_ != null)
							{
								foreach (FTComponent.ComponentAttribute componentAttribute in ftcircuit._f2ad1_)
								{
									if (!string.IsNullOrEmpty(componentAttribute.name) && !componentAttribute.name.StartsWith("~"))
									{
										this.AddText(componentAttribute.name, text, dictionary, all_trans, translations);
									}
									if (!string.IsNullOrEmpty(componentAttribute.value))
									{
										this.AddText(componentAttribute.value, text, dictionary, all_trans, translations);
									}
								}
							}
							if (!string.IsNullOrEmpty(ftcircuit.description))
							{
								this.AddText(ftcircuit.description, text, dictionary, all_trans, translations);
							}
							foreach (FTComponent ftcomponent in ftcircuit.Components)
							{
								// Table objects contribute only their fixed texts; nothing else of
								// them is scanned.
								if (ftcomponent.objectType == FTObject.ObjectType.Table && ftcomponent.GraphProps.text_box != null && ftcomponent.GraphProps.text_box._f276f_ != null && ftcomponent.GraphProps.text_box._f276f_._f2092_ != null)
								{
									try
									{
										string[] allFixedTexts = ftcomponent.GraphProps.text_box._f276f_._f2092_.GetAllFixedTexts();
										if (allFixedTexts != null)
										{
											string[] array2 = allFixedTexts;
											for (int i = 0; i < array2.Length; i++)
											{
												string text3 = array2[i];
												this.AddText(text3, text, dictionary, all_trans, translations);
											}
										}
										continue;
									}
									catch
									{
										continue;
									}
								}
								// Only the listed object types, or objects with _f2a33_ set, carry
								// texts; free Text objects count only when they have no owner and
								// _f2ad2_ is positive.
								bool hasTexts = ftcomponent.objectType == FTObject.ObjectType.Component
									|| (ftcomponent.objectType == FTObject.ObjectType.Text && ftcomponent.OwnerObject == null && ftcomponent._f2ad2_ > 0)
									|| ftcomponent.objectType == FTObject.ObjectType.Cable
									|| ftcomponent.objectType == FTObject.ObjectType._e138_
									|| ftcomponent.objectType == FTObject.ObjectType._e135_
									|| ftcomponent.objectType == FTObject.ObjectType._e137_
									|| ftcomponent.objectType == FTObject.ObjectType._e136_
									|| ftcomponent.objectType == FTObject.ObjectType._e139_
									|| ftcomponent.objectType == FTObject.ObjectType.Terminal
									|| ftcomponent.objectType == FTObject.ObjectType.TerminalStrip
									|| ftcomponent.objectType == FTObject.ObjectType.Bitmap
									|| ftcomponent._f2a33_;
								// Drawing frames, rulers and objects flagged by GetTopGroupParent()._f2a36_
								// are skipped.
								if (!hasTexts || ftcomponent.GetTopGroupParent()._f2a36_ || ftcomponent.GetAttributeValue("$DRAWINGFRAME_BORDER") != null || ftcomponent.GetAttributeValue("$DRAWINGFRAME_FIXED") != null || ftcomponent.designation == "$DIV_RULER_COMP")
								{
									continue;
								}
								if (ftcomponent._f2ad1_ != null)
								{
									foreach (FTComponent.ComponentAttribute componentAttribute2 in ftcomponent._f2ad1_)
									{
										if (!string.IsNullOrEmpty(componentAttribute2.name) && !componentAttribute2.name.StartsWith("~"))
										{
											this.AddText(componentAttribute2.name, text, dictionary, all_trans, translations);
										}
										// Values of attributes named by three FTConst constants
										// are not collected; their names still are.
										if (!string.IsNullOrEmpty(componentAttribute2.value) && componentAttribute2.name != FTConst._f2f8e_ && componentAttribute2.name != FTConst._f2f8c_ && componentAttribute2.name != FTConst._f2f90_)
										{
											this.AddText(componentAttribute2.value, text, dictionary, all_trans, translations);
										}
									}
								}
								if (ftcomponent.DKI._f2a96_ != null)
								{
									foreach (FTComponent.ComponentAttribute componentAttribute3 in ftcomponent.DKI._f2a96_)
									{
										if (!string.IsNullOrEmpty(componentAttribute3.name) && !componentAttribute3.name.StartsWith("~"))
										{
											this.AddText(componentAttribute3.name, text, dictionary, all_trans, translations);
										}
										if (!string.IsNullOrEmpty(componentAttribute3.value))
										{
											this.AddText(componentAttribute3.value, text, dictionary, all_trans, translations);
										}
									}
								}
								// The text box's _f2767_ list is used when present; its Lines only
								// when that list is null.
								if (ftcomponent.GraphProps.text_box != null && ftcomponent.GraphProps.text_box._f2767_ != null)
								{
									foreach (string text4 in ftcomponent.GraphProps.text_box._f2767_)
									{
										if (!string.IsNullOrEmpty(text4))
										{
											this.AddText(text4, text, dictionary, all_trans, translations);
										}
									}
								}
								else if (ftcomponent.GraphProps.text_box != null && ftcomponent.GraphProps.text_box.Lines != null)
								{
									foreach (string text5 in ftcomponent.GraphProps.text_box.Lines)
									{
										if (!string.IsNullOrEmpty(text5))
										{
											this.AddText(text5, text, dictionary, all_trans, translations);
										}
									}
								}
								// Attributes of the lines on the component's connectors are
								// collected as well.
								foreach (FTConnector ftconnector in ftcomponent)
								{
									if (ftconnector.line != null && ftconnector.line._f2ad1_ != null)
									{
										foreach (FTComponent.ComponentAttribute componentAttribute4 in ftconnector.line._f2ad1_)
										{
											if (!string.IsNullOrEmpty(componentAttribute4.name) && !componentAttribute4.name.StartsWith("~"))
											{
												this.AddText(componentAttribute4.name, text, dictionary, all_trans, translations);
											}
											if (!string.IsNullOrEmpty(componentAttribute4.value))
											{
												this.AddText(componentAttribute4.value, text, dictionary, all_trans, translations);
											}
										}
									}
								}
							}
						}
					}
					// Language columns are added before rows are filled, so every collected
					// language can receive a value.
					DataSet dataSet2 = (DataSet)this.dataGridViewWords.DataSource;
					DataTable dataTable = dataSet2.Tables[FTConst._f2f56_];
					foreach (string columnName in list)
					{
						if (!dataTable.Columns.Contains(columnName))
						{
							dataTable.Columns.Add(columnName, typeof(string));
						}
					}
					SharedResources.TransProg(this.dataGridViewWords.Columns);
					if (!dataTable.Columns.Contains(FTConst._f2f57_))
					{
						dataTable.Columns.Add(FTConst._f2f57_, typeof(string));
					}
					foreach (string text6 in dictionary.Keys)
					{
						try
						{
							double num;
							// Keeps only texts longer than one character, not starting with "~" or
							// "%" and not parsing as a number: "5" and "12.5" are skipped, "Pump"
							// is kept.
							if (text6.Length > 1 && !text6.StartsWith("~") && !text6.StartsWith("%") && !double.TryParse(text6, out num))
							{
								// Rows.Contains and Find search the primary key set when the file
								// was created; a failure for one text only skips that text.
								if (dataTable.Rows.Contains(text6))
								{
									DataRow dataRow = dataTable.Rows.Find(text6);
									for (int i = 0; i < dataTable.Columns.Count; i++)
									{
										DataColumn dataColumn2 = dataTable.Columns[i];
										// Existing rows get only empty cells filled, and only for
										// languages the text was found in; filled cells are never
										// overwritten.
										if (!(dataRow.ItemArray[i] is string) || string.IsNullOrEmpty((string)dataRow.ItemArray[i]))
										{
											if (dictionary[text6].Contains(dataColumn2.Caption))
											{
												dataRow[i] = this.GetTranslation(text6, dataColumn2.Caption, all_trans);
											}
										}
									}
								}
								else
								{
									// New rows hold the text in the key column and the known
									// translation, or null, in each matching language column.
									string[] array3 = new string[dataTable.Columns.Count];
									for (int i = 0; i < dataTable.Columns.Count; i++)
									{
										DataColumn dataColumn3 = dataTable.Columns[i];
										if (dataColumn3.Caption == FTConst._f2f57_)
										{
											array3[i] = text6;
										}
										else if (dictionary[text6].Contains(dataColumn3.Caption))
										{
											array3[i] = this.GetTranslation(text6, dataColumn3.Caption, all_trans);
										}
									}
									dataTable.Rows.Add(array3);
								}
							}
						}
						catch
						{
						}
					}
				}
			}
			catch
			{
			}
		}
		private void buttonExtractFromProject_Click(object sender, EventArgs e)
		{
			// The button is hidden in product mode, and ExtractTexts returns there as well.
			if (this.isTranslationTable)
			{
				this.ExtractTexts(true);
			}
		}
		private void buttonExtractFromPage_Click(object sender, EventArgs e)
		{
			this.ExtractTexts(false);
		}
		/// <summary>
		/// Pages still in the tab control are disposed with the form, so only pages taken out by
		/// HidePage are disposed here.
		/// </summary>
		private void Form_FormClosed(object sender, FormClosedEventArgs e)
		{
			foreach (object obj in this.tabControl.TabPages)
			{
				TabPage item = (TabPage)obj;
				if (this.removedPages.Contains(item))
				{
					this.removedPages.Remove(item);
				}
			}
			foreach (TabPage tabPage in this.removedPages)
			{
				tabPage.Dispose();
			}
		}
		/// <summary>
		/// Checks the key column after an edit and sets or clears its warning; a null value makes
		/// ToString throw and is ignored.
		/// </summary>
		private void dataGridViewWords_CellValidated(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				if (e.RowIndex >= 0 && e.ColumnIndex == 0)
				{
					string text = this.dataGridViewWords.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
					if (!string.IsNullOrEmpty(text) && !FTCompare._f2fb5_(text))
					{
						this.dataGridViewWords.Rows[e.RowIndex].Cells[0].ErrorText = SharedResources.TransProg("~MessageDrawingWarningTranslatedNumbers");
					}
					else
					{
						this.dataGridViewWords.Rows[e.RowIndex].Cells[0].ErrorText = null;
					}
				}
			}
			catch
			{
			}
		}
		private void dataGridViewWords_ColumnSortModeChanged(object sender, DataGridViewColumnEventArgs e)
		{
		}
		/// <summary>
		/// The check is run again after every sort so the warnings appear on the rows as they are
		/// now ordered.
		/// </summary>
		private void dataGridViewWords_Sorted(object sender, EventArgs e)
		{
			this.CheckKeyNumbers();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Designer layout: texts are "~" keys translated in the constructor, OK and Cancel close
		/// the form through their DialogResult, and the file combo box is a drop-down list, so its
		/// text is always a listed file or empty.
		/// </summary>
		private void InitializeComponent()
		{
			this.ButtonHelp = new Button();
			this.ButtonCancel = new Button();
			this.ButtonOK = new Button();
			this.dataGridViewProducts = new DataGridView();
			this.buttonAddAttribute = new Button();
			this.buttonDelete = new Button();
			this.comboBoxFiles = new ComboBox();
			this.labelDataBase = new Label();
			this.buttonNew = new Button();
			this.buttonImport = new Button();
			this.buttonRemoveFile = new Button();
			this.buttonEditAttribute = new Button();
			this.buttonOpen = new Button();
			this.tabControl = new TabControl();
			this.tabPageProducts = new TabPage();
			this.tabPageSuppliers = new TabPage();
			this.dataGridViewSuppliers = new DataGridView();
			this.tabPageWords = new TabPage();
			this.dataGridViewWords = new DataGridView();
			this.buttonExport = new Button();
			this.buttonAssignSymbol = new Button();
			this.buttonExtractFromProject = new Button();
			this.buttonExtractFromPage = new Button();
			((ISupportInitialize)this.dataGridViewProducts).BeginInit();
			this.tabControl.SuspendLayout();
			this.tabPageProducts.SuspendLayout();
			this.tabPageSuppliers.SuspendLayout();
			((ISupportInitialize)this.dataGridViewSuppliers).BeginInit();
			this.tabPageWords.SuspendLayout();
			((ISupportInitialize)this.dataGridViewWords).BeginInit();
			base.SuspendLayout();
			this.ButtonHelp.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.ButtonHelp.Location = new Point(508, 445);
			this.ButtonHelp.Name = "ButtonHelp";
			this.ButtonHelp.Size = new Size(75, 23);
			this.ButtonHelp.TabIndex = 15;
			this.ButtonHelp.Text = "~ButtonHelp";
			this.ButtonHelp.UseVisualStyleBackColor = true;
			this.ButtonHelp.Click += new EventHandler(this.buttonHelp_Click);
			this.ButtonCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.ButtonCancel.DialogResult = DialogResult.Cancel;
			this.ButtonCancel.Location = new Point(427, 445);
			this.ButtonCancel.Name = "ButtonCancel";
			this.ButtonCancel.Size = new Size(75, 23);
			this.ButtonCancel.TabIndex = 14;
			this.ButtonCancel.Text = "~ButtonCancel";
			this.ButtonCancel.UseVisualStyleBackColor = true;
			this.ButtonOK.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.ButtonOK.DialogResult = DialogResult.OK;
			this.ButtonOK.Location = new Point(346, 445);
			this.ButtonOK.Name = "ButtonOK";
			this.ButtonOK.Size = new Size(75, 23);
			this.ButtonOK.TabIndex = 13;
			this.ButtonOK.Text = "~ButtonOK";
			this.ButtonOK.UseVisualStyleBackColor = true;
			this.ButtonOK.Click += new EventHandler(this.ButtonOK_Click);
			this.dataGridViewProducts.AllowUserToOrderColumns = true;
			this.dataGridViewProducts.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
			this.dataGridViewProducts.BackgroundColor = SystemColors.Control;
			this.dataGridViewProducts.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewProducts.Dock = DockStyle.Fill;
			this.dataGridViewProducts.Location = new Point(3, 3);
			this.dataGridViewProducts.Name = "dataGridViewProducts";
			this.dataGridViewProducts.Size = new Size(557, 266);
			this.dataGridViewProducts.TabIndex = 6;
			this.dataGridViewProducts.DataError += new DataGridViewDataErrorEventHandler(this.dataGridView_DataError);
			this.dataGridViewProducts.SelectionChanged += new EventHandler(this.dataGridView_SelectionChanged);
			this.buttonAddAttribute.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.buttonAddAttribute.Location = new Point(195, 401);
			this.buttonAddAttribute.Name = "buttonAddAttribute";
			this.buttonAddAttribute.Size = new Size(123, 23);
			this.buttonAddAttribute.TabIndex = 10;
			this.buttonAddAttribute.Text = "~ButtonAddAttribute";
			this.buttonAddAttribute.UseVisualStyleBackColor = true;
			this.buttonAddAttribute.Click += new EventHandler(this.buttonAddAttribute_Click);
			this.buttonDelete.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.buttonDelete.Location = new Point(12, 401);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new Size(129, 23);
			this.buttonDelete.TabIndex = 9;
			this.buttonDelete.Text = "~ButtonDelete";
			this.buttonDelete.UseVisualStyleBackColor = true;
			this.buttonDelete.Click += new EventHandler(this.buttonDelete_Click);
			this.comboBoxFiles.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.comboBoxFiles.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxFiles.FormattingEnabled = true;
			this.comboBoxFiles.Location = new Point(195, 12);
			this.comboBoxFiles.Name = "comboBoxFiles";
			this.comboBoxFiles.Size = new Size(388, 21);
			this.comboBoxFiles.TabIndex = 1;
			this.comboBoxFiles.SelectedIndexChanged += new EventHandler(this.comboBoxFiles_SelectedIndexChanged);
			this.labelDataBase.AutoSize = true;
			this.labelDataBase.Location = new Point(12, 15);
			this.labelDataBase.Name = "labelDataBase";
			this.labelDataBase.Size = new Size(124, 13);
			this.labelDataBase.TabIndex = 0;
			this.labelDataBase.Text = "~LabelProductDataBase";
			this.buttonNew.Location = new Point(12, 39);
			this.buttonNew.Name = "buttonNew";
			this.buttonNew.Size = new Size(138, 23);
			this.buttonNew.TabIndex = 2;
			this.buttonNew.Text = "~ButtonNew";
			this.buttonNew.UseVisualStyleBackColor = true;
			this.buttonNew.Click += new EventHandler(this.buttonNew_Click);
			this.buttonImport.Location = new Point(300, 39);
			this.buttonImport.Name = "buttonImport";
			this.buttonImport.Size = new Size(138, 23);
			this.buttonImport.TabIndex = 4;
			this.buttonImport.Text = "~ButtonImport";
			this.buttonImport.UseVisualStyleBackColor = true;
			this.buttonImport.Click += new EventHandler(this.buttonImport_Click);
			this.buttonRemoveFile.Location = new Point(444, 39);
			this.buttonRemoveFile.Name = "buttonRemoveFile";
			this.buttonRemoveFile.Size = new Size(138, 23);
			this.buttonRemoveFile.TabIndex = 5;
			this.buttonRemoveFile.Text = "~ButtonRemoveFileFromList";
			this.buttonRemoveFile.UseVisualStyleBackColor = true;
			this.buttonRemoveFile.Click += new EventHandler(this.buttonRemoveFile_Click);
			this.buttonEditAttribute.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.buttonEditAttribute.Location = new Point(324, 401);
			this.buttonEditAttribute.Name = "buttonEditAttribute";
			this.buttonEditAttribute.Size = new Size(129, 23);
			this.buttonEditAttribute.TabIndex = 11;
			this.buttonEditAttribute.Text = "~ButtonEditAttributeProperties";
			this.buttonEditAttribute.UseVisualStyleBackColor = true;
			this.buttonEditAttribute.Click += new EventHandler(this.buttonEditAttribute_Click);
			this.buttonOpen.Location = new Point(156, 39);
			this.buttonOpen.Name = "buttonOpen";
			this.buttonOpen.Size = new Size(138, 23);
			this.buttonOpen.TabIndex = 3;
			this.buttonOpen.Text = "~ButtonOpen";
			this.buttonOpen.UseVisualStyleBackColor = true;
			this.buttonOpen.Click += new EventHandler(this.buttonOpen_Click);
			this.tabControl.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.tabControl.Controls.Add(this.tabPageProducts);
			this.tabControl.Controls.Add(this.tabPageSuppliers);
			this.tabControl.Controls.Add(this.tabPageWords);
			this.tabControl.Location = new Point(12, 97);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new Size(571, 298);
			this.tabControl.TabIndex = 16;
			this.tabControl.SelectedIndexChanged += new EventHandler(this.tabControl_SelectedIndexChanged);
			this.tabPageProducts.Controls.Add(this.dataGridViewProducts);
			this.tabPageProducts.Location = new Point(4, 22);
			this.tabPageProducts.Name = "tabPageProducts";
			this.tabPageProducts.Padding = new Padding(3);
			this.tabPageProducts.Size = new Size(563, 272);
			this.tabPageProducts.TabIndex = 0;
			this.tabPageProducts.Text = "~TabProducts";
			this.tabPageProducts.UseVisualStyleBackColor = true;
			this.tabPageSuppliers.Controls.Add(this.dataGridViewSuppliers);
			this.tabPageSuppliers.Location = new Point(4, 22);
			this.tabPageSuppliers.Name = "tabPageSuppliers";
			this.tabPageSuppliers.Padding = new Padding(3);
			this.tabPageSuppliers.Size = new Size(563, 272);
			this.tabPageSuppliers.TabIndex = 1;
			this.tabPageSuppliers.Text = "~TabSupplier";
			this.tabPageSuppliers.UseVisualStyleBackColor = true;
			this.dataGridViewSuppliers.AllowUserToOrderColumns = true;
			this.dataGridViewSuppliers.BackgroundColor = SystemColors.Control;
			this.dataGridViewSuppliers.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewSuppliers.Dock = DockStyle.Fill;
			this.dataGridViewSuppliers.Location = new Point(3, 3);
			this.dataGridViewSuppliers.Name = "dataGridViewSuppliers";
			this.dataGridViewSuppliers.Size = new Size(557, 266);
			this.dataGridViewSuppliers.TabIndex = 0;
			this.dataGridViewSuppliers.DataError += new DataGridViewDataErrorEventHandler(this.dataGridView_DataError);
			this.dataGridViewSuppliers.SelectionChanged += new EventHandler(this.dataGridView_SelectionChanged);
			this.tabPageWords.Controls.Add(this.dataGridViewWords);
			this.tabPageWords.Location = new Point(4, 22);
			this.tabPageWords.Name = "tabPageWords";
			this.tabPageWords.Padding = new Padding(3);
			this.tabPageWords.Size = new Size(563, 272);
			this.tabPageWords.TabIndex = 2;
			this.tabPageWords.Text = "~TabWords";
			this.tabPageWords.UseVisualStyleBackColor = true;
			this.dataGridViewWords.AllowUserToOrderColumns = true;
			this.dataGridViewWords.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
			this.dataGridViewWords.BackgroundColor = SystemColors.Control;
			this.dataGridViewWords.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewWords.Dock = DockStyle.Fill;
			this.dataGridViewWords.Location = new Point(3, 3);
			this.dataGridViewWords.Name = "dataGridViewWords";
			this.dataGridViewWords.Size = new Size(557, 266);
			this.dataGridViewWords.TabIndex = 7;
			this.dataGridViewWords.CellValidated += new DataGridViewCellEventHandler(this.dataGridViewWords_CellValidated);
			this.dataGridViewWords.ColumnSortModeChanged += new DataGridViewColumnEventHandler(this.dataGridViewWords_ColumnSortModeChanged);
			this.dataGridViewWords.DataError += new DataGridViewDataErrorEventHandler(this.dataGridView_DataError);
			this.dataGridViewWords.SelectionChanged += new EventHandler(this.dataGridView_SelectionChanged);
			this.dataGridViewWords.Sorted += new EventHandler(this.dataGridViewWords_Sorted);
			this.buttonExport.Location = new Point(444, 68);
			this.buttonExport.Name = "buttonExport";
			this.buttonExport.Size = new Size(138, 23);
			this.buttonExport.TabIndex = 8;
			this.buttonExport.Text = "~ButtonExport";
			this.buttonExport.UseVisualStyleBackColor = true;
			this.buttonExport.Click += new EventHandler(this.buttonExport_Click);
			this.buttonAssignSymbol.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.buttonAssignSymbol.Location = new Point(459, 401);
			this.buttonAssignSymbol.Name = "buttonAssignSymbol";
			this.buttonAssignSymbol.Size = new Size(123, 23);
			this.buttonAssignSymbol.TabIndex = 12;
			this.buttonAssignSymbol.Text = "~ButtonAssignSymbol";
			this.buttonAssignSymbol.UseVisualStyleBackColor = true;
			this.buttonAssignSymbol.Click += new EventHandler(this.buttonAssignSymbol_Click);
			this.buttonExtractFromProject.Location = new Point(12, 68);
			this.buttonExtractFromProject.Name = "buttonExtractFromProject";
			this.buttonExtractFromProject.Size = new Size(200, 23);
			this.buttonExtractFromProject.TabIndex = 6;
			this.buttonExtractFromProject.Text = "~ButtonExtractTextsFromProject";
			this.buttonExtractFromProject.UseVisualStyleBackColor = true;
			this.buttonExtractFromProject.Click += new EventHandler(this.buttonExtractFromProject_Click);
			this.buttonExtractFromPage.Location = new Point(218, 68);
			this.buttonExtractFromPage.Name = "buttonExtractFromPage";
			this.buttonExtractFromPage.Size = new Size(200, 23);
			this.buttonExtractFromPage.TabIndex = 7;
			this.buttonExtractFromPage.Text = "~ButtonExtractTextsFromPage";
			this.buttonExtractFromPage.UseVisualStyleBackColor = true;
			this.buttonExtractFromPage.Click += new EventHandler(this.buttonExtractFromPage_Click);
			base.AcceptButton = this.ButtonOK;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.CancelButton = this.ButtonCancel;
			base.ClientSize = new Size(595, 480);
			base.Controls.Add(this.buttonExtractFromPage);
			base.Controls.Add(this.buttonExtractFromProject);
			base.Controls.Add(this.buttonAssignSymbol);
			base.Controls.Add(this.buttonExport);
			base.Controls.Add(this.tabControl);
			base.Controls.Add(this.buttonOpen);
			base.Controls.Add(this.buttonEditAttribute);
			base.Controls.Add(this.buttonRemoveFile);
			base.Controls.Add(this.buttonImport);
			base.Controls.Add(this.buttonNew);
			base.Controls.Add(this.labelDataBase);
			base.Controls.Add(this.comboBoxFiles);
			base.Controls.Add(this.buttonDelete);
			base.Controls.Add(this.buttonAddAttribute);
			base.Controls.Add(this.ButtonHelp);
			base.Controls.Add(this.ButtonCancel);
			base.Controls.Add(this.ButtonOK);
			base.MinimizeBox = false;
			base.MinimumSize = new Size(600, 500);
			base.Name = "ManageDataBaseDialog";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "~TitleManageProductDataBase";
			base.FormClosed += new FormClosedEventHandler(this.Form_FormClosed);
			base.Load += new EventHandler(this.Form_Load);
			((ISupportInitialize)this.dataGridViewProducts).EndInit();
			this.tabControl.ResumeLayout(false);
			this.tabPageProducts.ResumeLayout(false);
			this.tabPageSuppliers.ResumeLayout(false);
			((ISupportInitialize)this.dataGridViewSuppliers).EndInit();
			this.tabPageWords.ResumeLayout(false);
			((ISupportInitialize)this.dataGridViewWords).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
