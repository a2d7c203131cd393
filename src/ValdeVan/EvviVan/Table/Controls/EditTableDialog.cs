/*
 * A modal editor for a table drawing element that works on a private copy of the caller's table
 * and returns its results through properties. The constructor fills the layer list, copies the
 * table into the table view, builds a reference resolver and only then attaches event handlers.
 * Focus, command and geometry events from the view all lead to UpdateView, which copies the
 * focused cell's state into the link and picture controls while inPropertyInitialization is set.
 * The control handlers send user changes back through TableView methods such as ChangeCellContent
 * rather than editing the table directly. Most handlers catch and discard exceptions, so a failed
 * action leaves the dialog open and unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

using GalriVia;

using ValdeVan.EvviVan.Table.Base;
using FTSearchListCtrl;


namespace ValdeVan.EvviVan.Table.Controls
{
	/// <summary>
	/// Dialog box for editing tables
	/// </summary>
	public class EditTableDialog : System.Windows.Forms.Form
	{
		#region fields

		/// <summary>
		/// Set only while UpdateView writes to controls. The change handlers check it and return
		/// early, so programmatic updates do not act as user edits. Without it, setting
		/// checkBoxEmbedPictureFile.Checked would toggle the cell's embedded state, and setting the
		/// attribute-link checkbox would switch the cell's link state.
		/// </summary>
		private bool inPropertyInitialization = false;

		//last directory chosen for a picture file
		private string _sLastSelectedPath = null;

		//fields for the drawing element
		private int drawingLayer; //current drawing layer

		/// <summary>
		/// Project and circuit given to the constructor. They feed the reference resolver, the
		/// attribute browser and the translation-id lookup.
		/// </summary>
		private FTProject _currentProject;
		private FTCircuit _currentCircuit;
		/// <summary>
		/// Holds the constructor's _s_working_dir argument unchanged and is passed on to the
		/// attribute browser.
		/// </summary>
		private string _s_dbindex;
		private string _s_custom_language_str;
		/// <summary>
		/// Passed unchanged to the translation-id dialog.
		/// </summary>
		private ManageDataBase.ManageDataBaseDialog _manageTranslationsDialog;

		/// <summary>
		/// Copied once in the constructor from the resolver's HasLoadedTranslationTable. UpdateView
		/// enables the translation button only when this is true and a cell is focused.
		/// </summary>
		private bool _ws_is_db_translation = false;
		/// <summary>
		/// Created in the constructor. It is refreshed with CollectReferences before each table
		/// bitmap update.
		/// </summary>
		private ReferencesResolverForProjects _referencesResolver = null;
		/// <summary>
		/// if we link to data in some DB (e.g., WorkingStepsFluidSim) we wanna
		/// put a flag to the save file in that Project and update the changes DataBase.
		/// </summary>
		private SetChangedFlagCallBackDelegate setChangedFlagCallBack = null;

		/// <summary>
		/// Designer container; Dispose releases it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button buttonHelp;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPageContents;
		private System.Windows.Forms.TabPage tabPageDrawingProperties;
		private System.Windows.Forms.Label labelDrawingLayer;
		private System.Windows.Forms.ComboBox comboBoxDrawingLayer;
		private GeometricPropertiesControl geometricPropertiesControl1;
		private TableFormattingToolstrip tableFormattingToolstrip;
		private TableView tableView1;
		private System.Windows.Forms.Button buttonPredefinedVariable;
		private System.Windows.Forms.Button buttonBrowseAttributeLink;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBoxPictures;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TextBox textBoxCellContents;
		private System.Windows.Forms.CheckBox checkBoxEmbedPictureFile;
		private System.Windows.Forms.Button buttonBrowseForPicture;
		private System.Windows.Forms.CheckBox checkBoxIsAttributeLink;
		private System.Windows.Forms.CheckBox checkBoxNumberOfLinesPerPage;
		private System.Windows.Forms.NumericUpDown numericUpDownNumberOfLinesPerPage;
		private System.Windows.Forms.Button buttonShowTranslationTable;

		#endregion

		#region property accessors

		/// <summary>
		/// Layer number of the drawing element. The setter maps anything outside 0..255 to 1, so
		/// 300 becomes 1 while 0 and 255 are kept. Every set also calls UpdateView so the layer
		/// combo box follows.
		/// </summary>
		public Int32 DrawingLayer
		{
			get
			{
				return this.drawingLayer;
			}
			set
			{
				if ((value < 0) || (value > 255))
					this.drawingLayer = 1;
				else
					this.drawingLayer = value;
				this.UpdateView();
			}
		}

		/// <summary>
		/// This and the next four properties pass straight through to the geometric properties
		/// control on the second tab. The dialog keeps no copy of these values.
		/// </summary>
		public Boolean Anchor_Right
		{
			get
			{
				return this.geometricPropertiesControl1.Anchor_Right;
			}
			set
			{
				this.geometricPropertiesControl1.Anchor_Right = value;
			}
		}

		public Boolean Anchor_Bottom
		{
			get
			{
				return this.geometricPropertiesControl1.Anchor_Bottom;
			}
			set
			{
				this.geometricPropertiesControl1.Anchor_Bottom = value;
			}
		}

		public Double ScaleX
		{
			get
			{
				return this.geometricPropertiesControl1.ScaleX;
			}
			set
			{
				this.geometricPropertiesControl1.ScaleX = value;
			}
		}

		public Double ScaleY
		{
			get
			{
				return this.geometricPropertiesControl1.ScaleY;
			}
			set
			{
				this.geometricPropertiesControl1.ScaleY = value;
			}
		}

		public Double RotationAngleDegrees
		{
			get
			{
				return this.geometricPropertiesControl1.RotationAngleDegrees;
			}
			set
			{
				this.geometricPropertiesControl1.RotationAngleDegrees = value;
			}
		}

		/// <summary>
		/// Modifier key that the table view uses for zooming; the constructor sets it to Control.
		/// </summary>
		public Keys ZoomKey
		{
			get
			{
				return this.tableView1.ZoomKey;
			}
			set
			{
				this.tableView1.ZoomKey = value;
			}
		}

		/// <summary>
		/// The getter returns 0 when the checkbox is off, whatever value the spinner holds, so 0
		/// means no fixed line count.
		/// </summary>
		public int NumberOfLinesPerPage
		{
			get
			{
				if (checkBoxNumberOfLinesPerPage.Checked)
				{
					// Counted number of _evaluated_ lines per page.
					return (int)numericUpDownNumberOfLinesPerPage.Value;
				}
				else
				{
					// Automatically scale table height for different paper formats.
					return 0;
				}
			}
			// The setter clamps the value to 0..Maximum, which the designer sets to 1000. The
			// checkbox is then checked exactly when the result is positive. Example: 1500 stores
			// 1000 and checks it; -3 stores 0 and unchecks it. Checking the box also enables the
			// spinner through its CheckedChanged handler.
			set
			{
				if (value <= 0)
				{
					numericUpDownNumberOfLinesPerPage.Value = 0;
				}
				else if (value > numericUpDownNumberOfLinesPerPage.Maximum)
				{
					numericUpDownNumberOfLinesPerPage.Value = numericUpDownNumberOfLinesPerPage.Maximum;
				}
				else
				{
					numericUpDownNumberOfLinesPerPage.Value = value;
				}

				if (numericUpDownNumberOfLinesPerPage.Value > 0)
				{
					checkBoxNumberOfLinesPerPage.Checked = true;
				}
				else
				{
					checkBoxNumberOfLinesPerPage.Checked = false;
				}
			}
		}

		/// <summary>
		/// Returns the table held by the view, which is the edited copy and not the table passed to
		/// the constructor. Callers read it after the dialog closes with OK.
		/// </summary>
		public Table2D Table
		{
			get
			{
				return this.tableView1.Table;
			}
		}

		#endregion

		#region constructors
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="location">Dialog window position</param>
		/// <param name="table">Table content and format</param>
		/// <param name="_s_working_dir">Current working directory</param>
		/// <param name="currentCircuit">Current circuit within the current project</param>
		public EditTableDialog(Point location,
				Table2D table, 
				FTProject currentProject, 
				FTCircuit currentCircuit, 
				string _s_working_dir, 
				string customLanguage, 
				ManageDataBase.ManageDataBaseDialog manageTranslationsDialog,
				SetChangedFlagCallBackDelegate setChangedFlagCallBack)
		{
			//
			// Required for Windows Forms Designer support
			//
			this.InitializeComponent();

			//custom help button
			SharedResources.ReplaceHelpButton(this, this.buttonHelp, this.buttonHelp_Click);
			// Control texts are translated before the layer list is built, so the layer items
			// added below are not affected by it.
			SharedResources.TranslateControls(this);
			
			// Runs before the table is set, because DrawingLayer = 1 below calls UpdateView. The
			// combo box must already hold its layer items so that index 0 can be selected.
			this.AssignDialogLocation(location);
			this.SetDialogContraints(currentCircuit);
			// Setting the property instead of the field runs UpdateView. Event handlers are not
			// attached yet, so they do not fire during this setup.
			this.DrawingLayer = 1; //will be set to a current dlg layer; the updateView-method will be called also.
			this.ZoomKey = Keys.Control;

			//copy the passed table
			//this dlg must not modify the passed one ..

			this._currentProject = currentProject;
			this._currentCircuit = currentCircuit;
			this._s_dbindex = _s_working_dir;
			this._s_custom_language_str = customLanguage;
			this._manageTranslationsDialog = manageTranslationsDialog;
			this.setChangedFlagCallBack = setChangedFlagCallBack;

			// The view works on CreateCopy's result, so edits and a Cancel never touch the
			// caller's table.
			this.tableView1.SetTable(table.CreateCopy(), true);

			this.tableView1.EditMode = true;

			// The null check on the next line is always true after new. The flag that gates the
			// translation button therefore comes straight from the resolver.
			this._referencesResolver = new ReferencesResolverForProjects(_currentProject, _currentCircuit);
			if (this._referencesResolver != null)
				this._ws_is_db_translation = this._referencesResolver.HasLoadedTranslationTable;

			// Attached last, so none of the setup steps above reach the handlers.
			this.AddEventHandlers();
		}

		/// <summary>
		/// Position the dialog according to the given location
		/// </summary>
		/// <param name="location">Dialog window position</param>
		private void AssignDialogLocation(Point location)
		{
			// Int32.MinValue in either coordinate is treated as "no position given", and the
			// designer's CenterScreen start position is kept. Otherwise StartPosition must be
			// Manual, or the form would ignore Location when shown.
			if ((location.X != Int32.MinValue) && (location.Y != Int32.MinValue))
			{
				this.Location = location;
				this.StartPosition = FormStartPosition.Manual;
			}
		}

		/// <summary>
		/// Sets the constraints concerning content and behaviour of the dialog box by setting
		/// the properties of the geometric control panel and the combo box layer selection.
		/// </summary>
		/// <param name="currentCircuit">Current circuit</param>
		private void SetDialogContraints(FTCircuit currentCircuit)
		{
			try
			{
				// With no circuit the combo box keeps its 14 designer items "1" to "14", and
				// BeginUpdate has not been called yet.
				if (currentCircuit == null)
					return;
				
				this.comboBoxDrawingLayer.BeginUpdate();
				this.comboBoxDrawingLayer.Items.Clear();
				// Builds items for layers 1 to 255, so combo index i stands for layer i+1.
				// Layers[0] is never read. A layer's description is appended only when the
				// circuit's array is long enough and the entry has text; an item with a
				// description reads "3 Dimensions".
				for (Int32 counter = 1; counter < 256; counter++)
				{
					String LayerDescr = "";
					if ((currentCircuit.Layers != null)
						&& (counter < currentCircuit.Layers.Length)
						&& (currentCircuit.Layers[counter] != null) 
						&& !string.IsNullOrEmpty(currentCircuit.Layers[counter].description))
						LayerDescr = currentCircuit.Layers[counter].description;
					this.comboBoxDrawingLayer.Items.Add(counter.ToString() + " " + LayerDescr);
				}
			}
			catch (Exception)
			{
			}
			// Placed after the catch so an exception raised while filling the list still ends the
			// update.
			this.comboBoxDrawingLayer.EndUpdate();
		}

		/// <summary>
		/// Add required event handlers
		/// </summary>
		private void AddEventHandlers()
		{
			// Every later change in the geometry control, the focused cell or an executed command
			// leads to UpdateView.
			this.geometricPropertiesControl1.Changed +=
				new EventHandler(this.geometricPropertiesControl1_Changed);
			this.tableView1.FocusCellChanged +=
				new TableView.FocusCellEventHandler(this.tableView1_FocusCellChanged);
			this.tableView1.BeforeUpdateTableBitmap +=
				new System.EventHandler(this.tableView1_BeforeUpdateTableBitmap);

			if (this.tableView1.CommandManager != null)
				this.tableView1.CommandManager.CommandExecuted += new EventHandler(this.CommandManagerCommandExecuted);
		}
		#endregion

		#region event handlers

		/// <summary>
		/// Called when the dialog box is constructed and displayed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void EditTableDialog_Load(object sender, EventArgs e)
		{
			// Stores this window's handle in the shared static field, overwriting any earlier
			// value.
			SharedResources.global_dlg_handle = this.Handle;

			ResizeTableTab();
			// Done on Load instead of in the constructor because it reparents a control and
			// depends on final layout.
			SetButtonAndCheckBoxLocationAndSize(checkBoxIsAttributeLink, groupBox2);
		}

		/// <summary>
		/// Button OK has been clicked
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// OK already has DialogResult.OK in the designer, so the form closes after this
			// handler. It only clears the link flags of empty cells in the edited copy; a failure
			// here is swallowed and does not stop the close.
			try
			{
				if (this.tableView1.Table != null)
				{
					this.tableView1.Table.RemoveIsLinkFlagFromEmptyCells();
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Open context sensitive online help
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonHelp_Click(object sender, System.EventArgs e)
		{
			try
			{
				SharedResources.OpenHelp(this, "dialog-edit-drawing-element-table");
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Drawing layer has been changed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void comboBoxDrawingLayer_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Only user selections reach the field. UpdateView's own SelectedIndex assignment is
			// filtered out by the guard.
			if (inPropertyInitialization)
				return;
			try
			{
				// Maps combo index to layer number, so index 0 gives layer 1. The field is set
				// directly to avoid calling UpdateView again.
				this.drawingLayer = this.comboBoxDrawingLayer.SelectedIndex + 1;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Geometric properties has been changed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void geometricPropertiesControl1_Changed(object sender, System.EventArgs e)
		{
			if (inPropertyInitialization)
				return;
			this.UpdateView();
		}

		/// <summary>
		/// Focus cell changed, called from the table view: update controls
		/// </summary>
		private void tableView1_FocusCellChanged()
		{
			if (inPropertyInitialization)
				return;
			this.UpdateView();
		}

		/// <summary>
		/// Command manager executed command
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CommandManagerCommandExecuted(object sender, System.EventArgs e)
		{
			if (inPropertyInitialization)
				return;
			this.UpdateView();
		}

		/// <summary>
		/// Before update table bitmap
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tableView1_BeforeUpdateTableBitmap(System.Object sender, System.EventArgs e)
		{
			// References are collected again before every redraw of the table bitmap, so linked
			// cells show values from the current project and circuit state.
			if (this._referencesResolver != null)
			{
				this._referencesResolver.CollectReferences();
				this.tableView1.RefsResolver = this._referencesResolver;
			}
		}

		/// <summary>
		/// User wants to insert a predefined variable.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonPredefinedVariable_Click(object sender, EventArgs e)
		{
			// The chosen variable name is written into the current cell as its new content. The
			// null passed as link references leaves the cell without linked components. If no cell
			// is focused, dereferencing CurrentCell throws and the catch drops the action.
			try
			{
				PredefinedVariableSelectionDialog dlg = new PredefinedVariableSelectionDialog();
				
				//show dialog window
				if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					String selectedPredefinedVariable = dlg.SelectedVariable;
					if (!string.IsNullOrEmpty(selectedPredefinedVariable))
					{
						//write back
						this.tableView1.ChangeCellContent(this.tableView1.CurrentCell.Position, selectedPredefinedVariable, true, (long[])null);
					}
				}
			}				
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// User wants to select a attribute link by browsing.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonBrowseAttributeLink_Click(object sender, EventArgs e)
		{
			try
			{
				// The current text and the first link reference preselect the attribute browser.
				// selectedComponentRefNo stays -1 when the cell is not a link or is not a
				// TextCell.
				string currentContent = null;
				long selectedComponentRefNo = -1;
				if (this.tableView1.CurrentCell != null)
				{
					currentContent = this.tableView1.CurrentCell.Content as string;
					TextCell tmpCell = this.tableView1.CurrentCell as TextCell;
					if ((tmpCell != null) && tmpCell.IsLink)
						selectedComponentRefNo = tmpCell.GetLinkReference(0);
				}
						
				//instantiate dialog window
				BrowseObjectsCtrl.BrowseAttribs dlg = new BrowseObjectsCtrl.BrowseAttribs(
					this._currentProject,
					this._currentCircuit,
					this._s_dbindex,
					true,
					true,
					true,
					true,
					true,
					currentContent,
					selectedComponentRefNo,
					null,
					null);

				//show dialog window
				if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					// The text from _f6d_ is cut at its first dot, so "Valve1.Pressure" becomes
					// "Pressure" and "A.B.C" becomes "B.C". Because IndexOf must be greater than
					// 0, a leading dot is skipped by the first test and removed by the second, so
					// ".Flow" becomes "Flow". The single value of _f91c_ becomes the cell's link
					// reference array.
					String selectedAttribName = dlg._f6d_;
					if (!string.IsNullOrEmpty(selectedAttribName))
					{
						//get only the name (without component)
						if (selectedAttribName.IndexOf('.') > 0)
							selectedAttribName = selectedAttribName.Remove(0, selectedAttribName.IndexOf('.') + 1);//get attribute name only.
						if (selectedAttribName.StartsWith("."))
							selectedAttribName = selectedAttribName.Substring(1);
						long[] selectedComponentRefNos = new long[] { dlg._f91c_ };
						//write back
						this.tableView1.ChangeCellContent(this.tableView1.CurrentCell.Position, selectedAttribName, true, selectedComponentRefNos);
					}
				}
			}
			catch (Exception)
			{
			}
		}
		
		/// <summary>
		/// User wants to edit translation id (which is written into current cell).
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonSelectTextIdFromTranslationTable_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Without a focused cell there is nothing to write into, so the lookup dialog is
				// not opened.
				if (this.tableView1.CurrentCell == null)
					return;
				String strTextID = null;
				FTSearchListCtrl.TranslationIdDialog searchInTransDialog = null;
				// A language-column source is preferred and is shown with the custom language.
				// Only when none is available is the source from _f2596_ used. If neither exists,
				// no dialog opens and only the repaint below runs.
				SharedResources.LanguageColumn localBridge = 
					SharedResources.GetLanguageColumn(_currentCircuit, _currentProject);
				if (localBridge != null)
				{
					searchInTransDialog = new FTSearchListCtrl.TranslationIdDialog(
						localBridge, 
						_s_custom_language_str, 
						this._manageTranslationsDialog);
				}
				else
				{
					SharedResources.TranslationIds publicBridge = 
						SharedResources._f2596_(_currentCircuit, _currentProject);
					if (publicBridge != null)
						searchInTransDialog = new FTSearchListCtrl.TranslationIdDialog(publicBridge, this._manageTranslationsDialog);
				}
				if (searchInTransDialog != null)
				{
					if (searchInTransDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK 
						&& !string.IsNullOrEmpty(searchInTransDialog.str))
						strTextID = searchInTransDialog.str;
					// The changed-flag callback depends on TableChanged and not on OK, so edits to
					// the translation table are reported even when the dialog is cancelled.
					if (this.setChangedFlagCallBack != null && searchInTransDialog.TableChanged)
						this.setChangedFlagCallBack();
				}

				if (!string.IsNullOrEmpty(strTextID))
				{
					// A cell that shows a background image gets the image removed together with
					// the new content, so the text id replaces the picture instead of sitting
					// beneath it.
					Boolean wasBackgroundImageContained = this.tableView1.CurrentCell.BackgroundImage != null;
					if (wasBackgroundImageContained)
						this.tableView1.RemoveBackgroundImageAndChangeCellContent(this.tableView1.CurrentCell.Position, strTextID);
					else
						this.tableView1.ChangeCellContent(this.tableView1.CurrentCell.Position, strTextID);
				}
				// Invalidate followed by Update repaints the view at once instead of waiting for
				// the next paint message.
				this.tableView1.Invalidate();
				this.tableView1.Update();
			}
			catch (Exception)
			{
			}
		}



		/// <summary>
		/// User wants to pick a picture file for the current cell. Create a background image
		/// based on this file.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonBrowseForPicture_Click(object sender, EventArgs e)
		{
			try
			{
				// Unlike the other handlers, a missing cell here is reported to the user with a
				// translated message.
				if (this.tableView1.CurrentCell == null)
				{
					MessageBox.Show(SharedResources.TransProg("~MessagePleaseSelectCellFirst"));
					return;
				}
						
				OpenFileDialog dlg = new OpenFileDialog();
				dlg.CheckFileExists = true;
				dlg.CheckPathExists = true;
				dlg.Filter = SharedResources.TransProg("~FileTypeImageFiles") + " (*.bmp;*.jpg;*.png;*.gif)|*.bmp;*.jpg;*.png;*.gif|" + 
					SharedResources.TransProg("~FileTypeAllFiles") + " (*.*)|*.*";
				dlg.Multiselect = false;
				// Opens in the last folder that had a picture chosen from it, or the user's
				// Pictures folder on first use. RestoreDirectory makes the dialog put back the
				// process's current directory when it closes.
				dlg.InitialDirectory = _sLastSelectedPath ?? System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyPictures);
				dlg.RestoreDirectory = true;
				
				//show dialog window
				if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					// Replaces any existing background image of the cell with a new one built from
					// the file. UpdateView then refreshes the file name box and the embed
					// checkbox.
					this.tableView1.CreateNewBackgroundImageFromFile(this.tableView1.CurrentCell.Position, dlg.FileName);
					
					//save last selected path
					_sLastSelectedPath = Path.GetDirectoryName( dlg.FileName );
					
					this.UpdateView();
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// User wants to toggle embedding an image.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void checkBoxEmbedPictureFile_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (this.inPropertyInitialization)
					return;
				if (this.tableView1.CurrentCell == null)
					return;
				// Toggles the cell between the two image states. UpdateView disables this checkbox
				// once the image is a binary reference, so in the UI the box can be clicked only
				// while the image is a file reference.
				this.tableView1.SwitchCellBackgroundImageEmbeddedState(this.tableView1.CurrentCell.Position);
				this.UpdateView();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Background image filename is edited
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void textBoxCellContents_TextChanged(object sender, EventArgs e)
		{
			// Runs on every keystroke. A new background image is built only when the text names an
			// existing .bmp, .png, .jpg or .gif file. Any other text, including partial paths
			// typed so far, only turns the text red, and UpdateView resets the color.
			try
			{
				if (this.inPropertyInitialization)
					return;
				if (this.tableView1.CurrentCell == null)
					return;

				CellBase cell = this.tableView1.CurrentCell;
						
				String fileName = this.textBoxCellContents.Text;
						
				this.textBoxCellContents.ForeColor = Control.DefaultForeColor;
				if (IsValidImageFile(fileName))
				{
					this.tableView1.CreateNewBackgroundImageFromFile(cell.Position, fileName);
				}
				else
				{
					this.textBoxCellContents.ForeColor = Color.Red;
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Resize the table view area
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tabControl1_Resize(object sender, EventArgs e)
		{
			try
			{
				// The table view fills the space between the toolstrip and groupBox2, so it is
				// sized again whenever the tab control resizes.
				ResizeTableTab();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Checkbox "Attribute Link" in "Contents" tab: checked state has been changed.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void checkBoxIsAttributeLink_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// Runs before the inPropertyInitialization guard, so groupBox2's enabled state
				// follows the checkbox even when UpdateView sets Checked.
				SetButtonAndCheckBoxLocationAndSize(checkBoxIsAttributeLink, groupBox2);
						
				if (this.inPropertyInitialization)
					return;
				if (this.tableView1.Table != null
					&& this.tableView1.CurrentCell != null)
				{
					// After toggling, a cell that is now a link loses its background image. The
					// null content passed with the removal means only the image goes and no new
					// text is written.
					this.tableView1.SwitchCellAttributeLinkState(this.tableView1.CurrentCell.Position);

					if (this.tableView1.CurrentCell.IsLink && 
						this.tableView1.CurrentCell.BackgroundImage != null)
						this.tableView1.RemoveBackgroundImageAndChangeCellContent(this.tableView1.CurrentCell.Position, null);
				}
			}
			catch (Exception)
			{
			}
		}

		private void checkBoxNumberOfLinesPerPage_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// The spinner can only be edited while the option is checked. The getter returns 0
				// regardless of the spinner while unchecked.
				this.numericUpDownNumberOfLinesPerPage.Enabled = this.checkBoxNumberOfLinesPerPage.Checked;
			}
			catch (Exception)
			{
			}
		}

		#endregion

		#region utilities

		/// <summary>
		/// Update the controls of the dialog box while maintaining this.inPropertyInitialization wich
		/// prevents receiving events while the controls are modified.
		/// </summary>
		public void UpdateView()
		{
			try
			{
				// Every control write below happens while the flag is set. It is reset after the
				// catch, so an exception cannot leave the handlers blocked.
				this.inPropertyInitialization = true;

				// Falls back to the first layer when the list is too short. Example: layer 20 with
				// the 14 designer items selects index 0; with 255 circuit items it selects index
				// 19.
				if (this.comboBoxDrawingLayer.Items.Count >= this.DrawingLayer)
					this.comboBoxDrawingLayer.SelectedIndex = this.DrawingLayer - 1;
				else
					this.comboBoxDrawingLayer.SelectedIndex = 0;

				#region Drawing properties
				// OK is disabled while the geometry control reports a scalar point.
				if (this.geometricPropertiesControl1.IsScalarPoint)
					this.buttonOK.Enabled = false;
				else
					this.buttonOK.Enabled = true;
				#endregion

				#region Text/Links
				// With no focused cell the link checkbox is disabled and unchecked, and its
				// CheckedChanged handler disables groupBox2.
				this.checkBoxIsAttributeLink.Enabled = (this.tableView1.CurrentCell != null);
				this.checkBoxIsAttributeLink.Checked = (this.tableView1.CurrentCell != null) && (this.tableView1.CurrentCell.IsLink);
				#endregion

				#region Image references

				{
					this.groupBoxPictures.Enabled = (this.tableView1.CurrentCell != null);
					this.buttonShowTranslationTable.Enabled = (this.tableView1.CurrentCell != null) && this._ws_is_db_translation;
					
					if ((this.tableView1.Table != null) && (this.tableView1.CurrentCell != null))
					{
						CellBase cell = this.tableView1.CurrentCell;
						
						if (cell.BackgroundImage != null)
						{
							// A binary image has no file name to edit, so the text box is cleared
							// and locked. A file-based image shows its path and leaves the embed
							// checkbox checked and clickable.
							if (cell.BackgroundImage.IsBinaryRef)
							{
								this.textBoxCellContents.Text = "";
								this.textBoxCellContents.Enabled = false;
							}
							else
							{
								this.textBoxCellContents.Text = cell.BackgroundImage.FileName;
								this.textBoxCellContents.Enabled = true;
							}
							this.textBoxCellContents.ForeColor = Control.DefaultForeColor;
							this.checkBoxEmbedPictureFile.Checked = !cell.BackgroundImage.IsBinaryRef;
							this.checkBoxEmbedPictureFile.Enabled = !cell.BackgroundImage.IsBinaryRef;
						}
						else
						{
							this.textBoxCellContents.ForeColor = Control.DefaultForeColor;
							this.textBoxCellContents.Enabled = true;
							this.textBoxCellContents.Text = "";
							this.checkBoxEmbedPictureFile.Checked = false;
							this.checkBoxEmbedPictureFile.Enabled = false;
						}
					}
					else
					{
						this.textBoxCellContents.ForeColor = Control.DefaultForeColor;
						this.textBoxCellContents.Enabled = true;
						this.textBoxCellContents.Text = "";
						this.checkBoxEmbedPictureFile.Checked = false;
						this.checkBoxEmbedPictureFile.Enabled = false;
					}
				}
				#endregion
			}
			catch (Exception)
			{
			}

			this.inPropertyInitialization = false;
		}

		/// <summary>
		/// Select the given dialog page from page list.
		/// </summary>
		/// <param name="page">Dialog page</param>
		public void SelectPage(DialogPages page)
		{
			try
			{
				// Values other than the two enum members leave the selected tab unchanged.
				switch (page)
				{
					case DialogPages.Contents: 
					this.tabControl1.SelectedTab = this.tabPageContents; break;
					case DialogPages.DrawingProperties: 
					this.tabControl1.SelectedTab = this.tabPageDrawingProperties; break;
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Check if this file is a valid image file. Check file type (jpg, bmp, png, gif) and existation of file.
		/// </summary>
		/// <param name="fileName">File name</param>
		/// <returns>Result of validation: true, false</returns>
		private static bool IsValidImageFile(string fileName)
		{
			Boolean ret;
			try
			{
				// The extension check ignores case, so "logo.PNG" passes and "logo.jpeg" does not.
				// File.Exists is reached only after the extension matches. An exception from a
				// malformed path returns false instead of reaching the caller.
				ret = !string.IsNullOrEmpty(fileName)
						&& (
						fileName.EndsWith(".bmp",StringComparison.OrdinalIgnoreCase) ||
						fileName.EndsWith(".png",StringComparison.OrdinalIgnoreCase) ||
						fileName.EndsWith(".jpg",StringComparison.OrdinalIgnoreCase) ||
						fileName.EndsWith(".gif",StringComparison.OrdinalIgnoreCase)
						)
						&& File.Exists(fileName);
			}
			catch (Exception)
			{
				return false;
			}
			return ret;
		}
				
		/// <summary>
		/// Resize the table view tab page
		/// </summary>
		private void ResizeTableTab()
		{
			//assume that the tableFormattingToolStrip is placed at the top in tab page 1..

			Int32 fitOtoolstripToTop = 
				this.tableFormattingToolstrip.Location.Y + 
				this.tableFormattingToolstrip.Size.Height + 
				(Int32)(this.DefaultMargin.Vertical / 2.0 * GalriVia.SharedResources.dpi_scale); //set a little distance between tool and the table 

			// Height of the table view: from its top to groupBox2's top, minus one full scaled
			// vertical margin. Example with dpi_scale 1 and DefaultMargin.Vertical taken as 6: top
			// = 3 + 25 + 3 = 31, and with groupBox2 at Y 256, height = 256 - 31 - 6 = 219.
			Int32 fitOtoolstripToBottom = 
				this.groupBox2.Location.Y - 	//is not created factor dependent...
				fitOtoolstripToTop - 
				(Int32)(this.DefaultMargin.Vertical * GalriVia.SharedResources.dpi_scale); //another distance

			// Width is the tab page width minus one scaled horizontal margin; the X position is
			// kept.
			Int32 adapt_width = 
				this.tabPageContents.Width - 	//is not created factor dependent..
				(Int32)(this.DefaultMargin.Horizontal * GalriVia.SharedResources.dpi_scale);

			this.tableView1.Location = new Point(this.tableView1.Location.X, fitOtoolstripToTop);
			this.tableView1.Size = new Size(adapt_width, fitOtoolstripToBottom);
		}

		/// <summary>
		/// Sets location of the given checkbox control relative to a given groupbox
		/// and enables the groupbox according to the checked state
		/// </summary>
		/// <param name="control">Checkbox</param>
		/// <param name="group">Groupbox</param>
		private void SetButtonAndCheckBoxLocationAndSize(CheckBox control, GroupBox group)
		{
			// A disabled GroupBox disables its children, and this checkbox is what enables
			// groupBox2. It is therefore moved to the group's parent so it stays usable. Its
			// group-relative location is shifted by the group's offset so it stays in place on
			// screen. BringToFront keeps it drawn over the group frame it overlaps. After the
			// first call the Parent test fails, so the move happens only once.
			if (control.Parent == group)
			{
				group.Parent.Controls.Add(control); //--> control take location relative to the group (so move it out...)

				control.Location = new Point(control.Left + group.Left, control.Top + group.Top);
				control.BringToFront();
			}
			// The group is enabled only while the checkbox is checked.
			group.Enabled = control.Checked;
		}

		/// <summary>
		/// Exports the current table in the classic circuit format to a memory stream and writes it
		/// to a fixed file in the temp folder. FileMode.Create overwrites the file on each call.
		/// Any failure, including a missing table, results in no file and no error.
		/// </summary>
		private void WritePreviewCirc()
		{
			try
			{
				if (this.tableView1.Table == null)
					return;

				// export the table to memory in the classic circuit format, then write the memory buffer to a temporary file
				String tempPath = Path.Combine(Path.GetTempPath(), "EditTable_Preview.circ");
				
				ToCircExportParams tocircparams = new ToCircExportParams();

				using (MemoryStream outputMemory = TableExporter.ExportAsClassicFTTableCirc(
					this.tableView1.Table, 
					ref tocircparams,
					false, 
					true, 
					false,
					true
					))//bool FTContent, bool SlimStyle, bool DashedBorder, bool DXFContent))
				{
					using (FileStream fileStream = new FileStream(tempPath, FileMode.Create))
					{
						outputMemory.WriteTo(fileStream);
					}
				}
			}
			catch (Exception)
			{
			}
		}
		#endregion

		#region delegates

		/// <summary>
		/// Signature of the constructor's callback that marks the owning project as changed. It is
		/// invoked after the translation-id dialog reports that its table changed.
		/// </summary>
		public delegate void SetChangedFlagCallBackDelegate();

		#endregion
		#region dispose method

		/// <summary>
		/// Releases the designer components container when called with disposing set, then the
		/// form's own resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Forms Designer generated code
		/// <summary>
		/// This method is required for Designer support. Do not change 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			ValdeVan.EvviVan.Table.Base.CommandManager commandManager1 = new ValdeVan.EvviVan.Table.Base.CommandManager();
			this.buttonHelp = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPageContents = new System.Windows.Forms.TabPage();
			this.buttonShowTranslationTable = new System.Windows.Forms.Button();
			this.groupBoxPictures = new System.Windows.Forms.GroupBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.textBoxCellContents = new System.Windows.Forms.TextBox();
			this.checkBoxEmbedPictureFile = new System.Windows.Forms.CheckBox();
			this.buttonBrowseForPicture = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.checkBoxIsAttributeLink = new System.Windows.Forms.CheckBox();
			this.buttonPredefinedVariable = new System.Windows.Forms.Button();
			this.buttonBrowseAttributeLink = new System.Windows.Forms.Button();
			this.tableView1 = new ValdeVan.EvviVan.Table.Controls.TableView();
			this.tableFormattingToolstrip = new ValdeVan.EvviVan.Table.Controls.TableFormattingToolstrip();
			this.tabPageDrawingProperties = new System.Windows.Forms.TabPage();
			this.geometricPropertiesControl1 = new ValdeVan.EvviVan.Table.Controls.GeometricPropertiesControl();
			this.labelDrawingLayer = new System.Windows.Forms.Label();
			this.comboBoxDrawingLayer = new System.Windows.Forms.ComboBox();
			this.checkBoxNumberOfLinesPerPage = new System.Windows.Forms.CheckBox();
			this.numericUpDownNumberOfLinesPerPage = new System.Windows.Forms.NumericUpDown();
			this.tabControl1.SuspendLayout();
			this.tabPageContents.SuspendLayout();
			this.groupBoxPictures.SuspendLayout();
			this.panel1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.tabPageDrawingProperties.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumberOfLinesPerPage)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonHelp
			// 
			this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonHelp.Location = new System.Drawing.Point(747, 427);
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.Size = new System.Drawing.Size(75, 23);
			this.buttonHelp.TabIndex = 14;
			this.buttonHelp.Text = "~ButtonHelp";
			this.buttonHelp.UseVisualStyleBackColor = true;
			this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(585, 427);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 13;
			this.buttonOK.Text = "~ButtonOK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(666, 427);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 12;
			this.buttonCancel.Text = "~ButtonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// tabControl1
			// 
			this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl1.Controls.Add(this.tabPageContents);
			this.tabControl1.Controls.Add(this.tabPageDrawingProperties);
			this.tabControl1.Location = new System.Drawing.Point(12, 39);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(810, 382);
			this.tabControl1.TabIndex = 15;
			this.tabControl1.Resize += new System.EventHandler(this.tabControl1_Resize);
			// 
			// tabPageContents
			// 
			this.tabPageContents.Controls.Add(this.buttonShowTranslationTable);
			this.tabPageContents.Controls.Add(this.groupBoxPictures);
			this.tabPageContents.Controls.Add(this.groupBox2);
			this.tabPageContents.Controls.Add(this.tableView1);
			this.tabPageContents.Controls.Add(this.tableFormattingToolstrip);
			this.tabPageContents.Location = new System.Drawing.Point(4, 22);
			this.tabPageContents.Name = "tabPageContents";
			this.tabPageContents.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageContents.Size = new System.Drawing.Size(802, 356);
			this.tabPageContents.TabIndex = 0;
			this.tabPageContents.Text = "~TabContents";
			this.tabPageContents.UseVisualStyleBackColor = true;
			// 
			// buttonShowTranslationTable
			// 
			this.buttonShowTranslationTable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonShowTranslationTable.Location = new System.Drawing.Point(12, 320);
			this.buttonShowTranslationTable.Name = "buttonShowTranslationTable";
			this.buttonShowTranslationTable.Size = new System.Drawing.Size(179, 23);
			this.buttonShowTranslationTable.TabIndex = 43;
			this.buttonShowTranslationTable.Text = "~ButtonShowTranslationTable";
			this.buttonShowTranslationTable.UseVisualStyleBackColor = true;
			this.buttonShowTranslationTable.Click += new System.EventHandler(this.buttonSelectTextIdFromTranslationTable_Click);
			// 
			// groupBoxPictures
			// 
			this.groupBoxPictures.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.groupBoxPictures.AutoSize = true;
			this.groupBoxPictures.Controls.Add(this.panel1);
			this.groupBoxPictures.Location = new System.Drawing.Point(387, 256);
			this.groupBoxPictures.Name = "groupBoxPictures";
			this.groupBoxPictures.Size = new System.Drawing.Size(401, 94);
			this.groupBoxPictures.TabIndex = 42;
			this.groupBoxPictures.TabStop = false;
			this.groupBoxPictures.Text = "~ImagePicture";
			// 
			// panel1
			// 
			this.panel1.AutoSize = true;
			this.panel1.Controls.Add(this.textBoxCellContents);
			this.panel1.Controls.Add(this.checkBoxEmbedPictureFile);
			this.panel1.Controls.Add(this.buttonBrowseForPicture);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(3, 16);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(395, 75);
			this.panel1.TabIndex = 4;
			// 
			// textBoxCellContents
			// 
			this.textBoxCellContents.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxCellContents.Location = new System.Drawing.Point(4, 3);
			this.textBoxCellContents.Multiline = true;
			this.textBoxCellContents.Name = "textBoxCellContents";
			this.textBoxCellContents.Size = new System.Drawing.Size(387, 37);
			this.textBoxCellContents.TabIndex = 0;
			this.textBoxCellContents.TextChanged += new System.EventHandler(this.textBoxCellContents_TextChanged);
			// 
			// checkBoxEmbedPictureFile
			// 
			this.checkBoxEmbedPictureFile.AutoSize = true;
			this.checkBoxEmbedPictureFile.Location = new System.Drawing.Point(236, 52);
			this.checkBoxEmbedPictureFile.Name = "checkBoxEmbedPictureFile";
			this.checkBoxEmbedPictureFile.Size = new System.Drawing.Size(99, 17);
			this.checkBoxEmbedPictureFile.TabIndex = 2;
			this.checkBoxEmbedPictureFile.Text = "~IsExternalLink";
			this.checkBoxEmbedPictureFile.UseVisualStyleBackColor = true;
			this.checkBoxEmbedPictureFile.CheckedChanged += new System.EventHandler(this.checkBoxEmbedPictureFile_CheckedChanged);
			// 
			// buttonBrowseForPicture
			// 
			this.buttonBrowseForPicture.Location = new System.Drawing.Point(71, 49);
			this.buttonBrowseForPicture.Name = "buttonBrowseForPicture";
			this.buttonBrowseForPicture.Size = new System.Drawing.Size(159, 23);
			this.buttonBrowseForPicture.TabIndex = 3;
			this.buttonBrowseForPicture.Text = "~ButtonChoosePicture";
			this.buttonBrowseForPicture.UseVisualStyleBackColor = true;
			this.buttonBrowseForPicture.Click += new System.EventHandler(this.buttonBrowseForPicture_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.groupBox2.Controls.Add(this.checkBoxIsAttributeLink);
			this.groupBox2.Controls.Add(this.buttonPredefinedVariable);
			this.groupBox2.Controls.Add(this.buttonBrowseAttributeLink);
			this.groupBox2.Location = new System.Drawing.Point(6, 256);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(375, 56);
			this.groupBox2.TabIndex = 5;
			this.groupBox2.TabStop = false;
			// 
			// checkBoxIsAttributeLink
			// 
			this.checkBoxIsAttributeLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.checkBoxIsAttributeLink.AutoSize = true;
			this.checkBoxIsAttributeLink.Location = new System.Drawing.Point(6, 0);
			this.checkBoxIsAttributeLink.Name = "checkBoxIsAttributeLink";
			this.checkBoxIsAttributeLink.Size = new System.Drawing.Size(100, 17);
			this.checkBoxIsAttributeLink.TabIndex = 5;
			this.checkBoxIsAttributeLink.Text = "~IsAttributeLink";
			this.checkBoxIsAttributeLink.UseVisualStyleBackColor = true;
			this.checkBoxIsAttributeLink.CheckedChanged += new System.EventHandler(this.checkBoxIsAttributeLink_CheckedChanged);
			// 
			// buttonPredefinedVariable
			// 
			this.buttonPredefinedVariable.Location = new System.Drawing.Point(6, 19);
			this.buttonPredefinedVariable.Name = "buttonPredefinedVariable";
			this.buttonPredefinedVariable.Size = new System.Drawing.Size(179, 23);
			this.buttonPredefinedVariable.TabIndex = 3;
			this.buttonPredefinedVariable.Text = "~ButtonPredefinedVariable";
			this.buttonPredefinedVariable.UseVisualStyleBackColor = true;
			this.buttonPredefinedVariable.Click += new System.EventHandler(this.buttonPredefinedVariable_Click);
			// 
			// buttonBrowseAttributeLink
			// 
			this.buttonBrowseAttributeLink.Location = new System.Drawing.Point(191, 19);
			this.buttonBrowseAttributeLink.Name = "buttonBrowseAttributeLink";
			this.buttonBrowseAttributeLink.Size = new System.Drawing.Size(172, 23);
			this.buttonBrowseAttributeLink.TabIndex = 4;
			this.buttonBrowseAttributeLink.Text = "~ButtonBrowse";
			this.buttonBrowseAttributeLink.UseVisualStyleBackColor = true;
			this.buttonBrowseAttributeLink.Click += new System.EventHandler(this.buttonBrowseAttributeLink_Click);
			// 
			// tableView1
			// 
			this.tableView1.AllowDrop = true;
			this.tableView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tableView1.AutoScroll = true;
			this.tableView1.AutoScrollMinSize = new System.Drawing.Size(792, 206);
			this.tableView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.tableView1.CommandManager = commandManager1;
			this.tableView1.DrawControlBorder = true;
			this.tableView1.GridColor = System.Drawing.Color.LightGray;
			this.tableView1.Location = new System.Drawing.Point(3, 39);
			this.tableView1.MinimumSize = new System.Drawing.Size(100, 100);
			this.tableView1.Name = "tableView1";
			this.tableView1.RefsResolver = null;
			this.tableView1.EditMode = true;
			this.tableView1.ScaleFactorPerGridCellUnit = 10;
			this.tableView1.ScaleFactorPerPrintedCellUnit = 10;
			this.tableView1.Size = new System.Drawing.Size(796, 210);
			this.tableView1.TabIndex = 2;
			this.tableView1.ZoomKey = System.Windows.Forms.Keys.Control;
			// 
			// tableFormattingToolstrip
			// 
			this.tableFormattingToolstrip.TableView = this.tableView1;
			this.tableFormattingToolstrip.Location = new System.Drawing.Point(3, 3);
			this.tableFormattingToolstrip.Name = "tableFormattingToolstrip";
			this.tableFormattingToolstrip.Size = new System.Drawing.Size(796, 25);
			this.tableFormattingToolstrip.TabIndex = 1;
			this.tableFormattingToolstrip.Text = "tableFormattingToolstrip1";
			// 
			// tabPageDrawingProperties
			// 
			this.tabPageDrawingProperties.Controls.Add(this.geometricPropertiesControl1);
			this.tabPageDrawingProperties.Location = new System.Drawing.Point(4, 22);
			this.tabPageDrawingProperties.Name = "tabPageDrawingProperties";
			this.tabPageDrawingProperties.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageDrawingProperties.Size = new System.Drawing.Size(802, 356);
			this.tabPageDrawingProperties.TabIndex = 1;
			this.tabPageDrawingProperties.Text = "~TabDrawingProperties";
			this.tabPageDrawingProperties.UseVisualStyleBackColor = true;
			// 
			// geometricPropertiesControl1
			// 
			this.geometricPropertiesControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.geometricPropertiesControl1.IsScalarPoint = false;
			this.geometricPropertiesControl1.Location = new System.Drawing.Point(3, 3);
			this.geometricPropertiesControl1.MinimumSize = new System.Drawing.Size(550, 300);
			this.geometricPropertiesControl1.Name = "geometricPropertiesControl1";
			this.geometricPropertiesControl1.RotationAngleDegrees = 0;
			this.geometricPropertiesControl1.ScaleX = 1;
			this.geometricPropertiesControl1.ScaleY = 1;
			this.geometricPropertiesControl1.Size = new System.Drawing.Size(796, 350);
			this.geometricPropertiesControl1.TabIndex = 0;
			// 
			// labelDrawingLayer
			// 
			this.labelDrawingLayer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelDrawingLayer.AutoSize = true;
			this.labelDrawingLayer.Location = new System.Drawing.Point(483, 15);
			this.labelDrawingLayer.Name = "labelDrawingLayer";
			this.labelDrawingLayer.Size = new System.Drawing.Size(66, 13);
			this.labelDrawingLayer.TabIndex = 17;
			this.labelDrawingLayer.Text = "~LabelLayer";
			// 
			// comboBoxDrawingLayer
			// 
			this.comboBoxDrawingLayer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxDrawingLayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDrawingLayer.FormattingEnabled = true;
			this.comboBoxDrawingLayer.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14"});
			this.comboBoxDrawingLayer.Location = new System.Drawing.Point(601, 12);
			this.comboBoxDrawingLayer.Name = "comboBoxDrawingLayer";
			this.comboBoxDrawingLayer.Size = new System.Drawing.Size(221, 21);
			this.comboBoxDrawingLayer.TabIndex = 16;
			this.comboBoxDrawingLayer.SelectedIndexChanged += new System.EventHandler(this.comboBoxDrawingLayer_SelectedIndexChanged);
			// 
			// checkBoxNumberOfLinesPerPage
			// 
			this.checkBoxNumberOfLinesPerPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.checkBoxNumberOfLinesPerPage.AutoSize = true;
			this.checkBoxNumberOfLinesPerPage.Location = new System.Drawing.Point(16, 431);
			this.checkBoxNumberOfLinesPerPage.Name = "checkBoxNumberOfLinesPerPage";
			this.checkBoxNumberOfLinesPerPage.Size = new System.Drawing.Size(130, 17);
			this.checkBoxNumberOfLinesPerPage.TabIndex = 18;
			this.checkBoxNumberOfLinesPerPage.Text = "~OptionLinesPerPage";
			this.checkBoxNumberOfLinesPerPage.UseVisualStyleBackColor = true;
			this.checkBoxNumberOfLinesPerPage.CheckedChanged += new System.EventHandler(this.checkBoxNumberOfLinesPerPage_CheckedChanged);
			// 
			// numericUpDownNumberOfLinesPerPage
			// 
			this.numericUpDownNumberOfLinesPerPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.numericUpDownNumberOfLinesPerPage.Enabled = false;
			this.numericUpDownNumberOfLinesPerPage.Location = new System.Drawing.Point(168, 429);
			this.numericUpDownNumberOfLinesPerPage.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.numericUpDownNumberOfLinesPerPage.Name = "numericUpDownNumberOfLinesPerPage";
			this.numericUpDownNumberOfLinesPerPage.Size = new System.Drawing.Size(58, 20);
			this.numericUpDownNumberOfLinesPerPage.TabIndex = 19;
			this.numericUpDownNumberOfLinesPerPage.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// EditTableDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(834, 462);
			this.Controls.Add(this.numericUpDownNumberOfLinesPerPage);
			this.Controls.Add(this.checkBoxNumberOfLinesPerPage);
			this.Controls.Add(this.labelDrawingLayer);
			this.Controls.Add(this.comboBoxDrawingLayer);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.buttonHelp);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.MinimumSize = new System.Drawing.Size(800, 500);
			this.Name = "EditTableDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "~TitleEditTable";
			this.Load += new System.EventHandler(this.EditTableDialog_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabPageContents.ResumeLayout(false);
			this.tabPageContents.PerformLayout();
			this.groupBoxPictures.ResumeLayout(false);
			this.groupBoxPictures.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.tabPageDrawingProperties.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumberOfLinesPerPage)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Properties pages of dialog box. A page contains all controls of one property group.
		/// </summary>
		public enum DialogPages
		{
			/// <summary>
			/// Page for table text contents
			/// </summary>
			Contents,
			/// <summary>
			/// Page for table geometric properties
			/// </summary>
			DrawingProperties
		}
	}
}
