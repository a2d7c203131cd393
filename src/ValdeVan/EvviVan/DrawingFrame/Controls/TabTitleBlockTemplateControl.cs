using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ValdeVan.EvviVan.DrawingFrame.Controls
{
    public partial class TabTitleBlockTemplateControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Flag that indicates that an UI update task is in progress.
        /// It is necessary to avoid dataloss by UI events.
        /// </summary>
        private bool _uiUpdateInProgress = false;

        /// <summary>
        /// Directory of the last custom titleblock template chosen in the file dialog.
        /// </summary>
        private string _lastBrowseDirectory;

        /// <summary>
        /// Gets/Sets the table data model of the preview.
        /// </summary>
        public ValdeVan.EvviVan.Table.Base.Table2D Table
        {
            get { return this.tableView.Table; }
            set { this.tableView.ShowTable(value, true); }
        }

        /// <summary>
        /// Gets/Sets the zoom modifier key.
        /// </summary>
        public Keys ZoomKey
        {
            get { return this.tableView.ZoomKey; }
            set { this.tableView.ZoomKey = value; }
        }

        /// <summary>
        /// Gets/Sets the DrawingFrameAttributeCollection used by this control.
        /// </summary>
        public ValdeVan.EvviVan.Table.Base.DrawingFrameAttributeCollection DrawingFrameAttributes { get; set; }

        /// <summary>
        /// Gets/Sets the boolean flag that indicates wether titleblock from built-in sources should be loaded.
        /// Affects data export/import only.
        /// </summary>
        public bool UseBuiltInTitleBlockTemplate { get; set; }

        /// <summary>
        /// Gets/Sets the filepath of the selected built-in titleblock template.
        /// </summary>
        public string BuiltInTitleBlockTemplateFile { get; set; }

        /// <summary>
        /// Gets/Sets the filepath of the selected custom titleblock template.
        /// </summary>
        public string CustomTitleBlockTemplateFile { get; set; }

        public TabTitleBlockTemplateControl()
        {
            this.InitializeComponent();

            GalriVia.SharedResources.TranslateControls(this);

            //Initialize all controls
            this.InitializeControls();
        }

        #region Init
        /// <summary>
        /// Initializes all controls
        /// </summary>
        private void InitializeControls()
        {
        }

        /// <summary>
        /// Assing event handers of controls
        /// </summary>
        private void AssignEventHandlers()
        {
            //titleblock
            this.radioButtonBuiltInTemplate.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // The custom radio button has no handler of its own. It shares groupBox1 with the
            // built-in one, so switching it also raises the built-in button's CheckedChanged,
            // wired above.
            this.comboBoxTitleBlockTemplate.SelectedIndexChanged += new System.EventHandler(this.Control_ValueChanged);
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowseForTitleBlockTemplate_Click);
            // The text box uses its own handler instead of Control_ValueChanged, so a typed path
            // only takes effect once it names an existing file.
            this.textBoxCustomTitleBlockTemplate.TextChanged += new System.EventHandler(this.textBoxCustomTitleBlockTemplate_TextChanged);
        }
        #endregion

        private void TabTitleBlockTemplateControl_Load(object sender, System.EventArgs e)
        {
            this.AssignEventHandlers();
        }
        #region Handling Controls Events

        private void buttonBrowseForTitleBlockTemplate_Click(object sender, System.EventArgs e)
        {
            try
            {
                System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
                openFileDialog.CheckFileExists = true;
                openFileDialog.CheckPathExists = true;
                openFileDialog.Filter = GalriVia.SharedResources.TransProg("~LabelListsAndTables") + " (*.tbl)|*.tbl|" + GalriVia.SharedResources.TransProg("~FileTypeAllFiles") + " (*.*)|*.*";
                openFileDialog.Multiselect = false;
                openFileDialog.InitialDirectory = this._lastBrowseDirectory != null ? this._lastBrowseDirectory : "";
                // The dialog restores the current directory on close, so the chosen folder is kept
                // in _lastBrowseDirectory instead.
                openFileDialog.RestoreDirectory = true;

                if (openFileDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    this.CustomTitleBlockTemplateFile = openFileDialog.FileName;
                    this.UseBuiltInTitleBlockTemplate = false;
                    this._lastBrowseDirectory = System.IO.Path.GetDirectoryName(openFileDialog.FileName);

                    this.UpdateTSM();
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void textBoxCustomTitleBlockTemplate_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                // CheckCustomTitleBlockTemplate runs first on every change, so the colour always
                // follows the text. The case-insensitive compare stops a reload when UpdateView
                // writes the stored path back into the box, or when only the letter case differs.
                if (this.CheckCustomTitleBlockTemplate() == true &&
                    System.String.Equals(this.CustomTitleBlockTemplateFile, this.textBoxCustomTitleBlockTemplate.Text, System.StringComparison.OrdinalIgnoreCase) == false)
                {
                    this.CustomTitleBlockTemplateFile = this.textBoxCustomTitleBlockTemplate.Text;
                    this.UseBuiltInTitleBlockTemplate = false;

                    this.UpdateTSM();
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void UpdateTSM()
        {
            // The built-in branch skips loading when no file is set. The custom branch passes its
            // path unchecked and relies on LoadTitleBlock to catch a failing load.
            if (this.UseBuiltInTitleBlockTemplate == true)
            {
                string filepath = this.BuiltInTitleBlockTemplateFile;

                if (string.IsNullOrEmpty(filepath))
                {
                    return;
                }

                this.LoadTitleBlock(filepath, false);
            }
            else
            {
                this.LoadTitleBlock(this.CustomTitleBlockTemplateFile, true);
            }
        }

        private void Control_ValueChanged(object sender, System.EventArgs e)
        {
            if (this._uiUpdateInProgress == false)
            {
                this.UpdateData();
                this.UpdateView();
            }
        }
        #endregion //Handling Controls Events

        #region Update Controls
        /// <summary>
        /// Update controls in this tab (view -> GUI).
        /// Use UpdateView() if you have to update the GUI without
        /// changing data.
        /// </summary>
        public void UpdateView()
        {
            try
            {
                //Start UI update.
                this._uiUpdateInProgress = true;

                // refresh table view
                this.tableView.Table.DrawingFrameAttributes = this.DrawingFrameAttributes;
                // If tableView.Table is null, the assignment above throws and the enable states
                // below are skipped.
                this.tableView.Invalidate();

                //Titleblock
                bool titleBlockOnlyBuiltInTemplates = this.UseBuiltInTitleBlockTemplate;
                this.radioButtonBuiltInTemplate.Checked = titleBlockOnlyBuiltInTemplates;
                this.radioButtonCustomTemplate.Checked = !titleBlockOnlyBuiltInTemplates;
                // Enabling follows the stored flag, not the radio button.
                this.comboBoxTitleBlockTemplate.Enabled = titleBlockOnlyBuiltInTemplates;
                this.textBoxCustomTitleBlockTemplate.Enabled = !titleBlockOnlyBuiltInTemplates;
                this.buttonBrowse.Enabled = !titleBlockOnlyBuiltInTemplates;
                // This can raise TextChanged even with the flag set. The handler's equality check
                // keeps it from loading the file again.
                this.textBoxCustomTitleBlockTemplate.Text = this.CustomTitleBlockTemplateFile;
            }
            catch (Exception ex)
            {
            }
            finally
            {
                this._uiUpdateInProgress = false;
            }
        }

        /// <summary>
        /// Update data (GUI -> Model)
        /// </summary>
        public void UpdateData()
        {
            try
            {
                //titleblock
                this.UseBuiltInTitleBlockTemplate = this.radioButtonBuiltInTemplate.Checked;
                // With an empty combobox the previous built-in file is kept. Items must be
                // TitleBlockTemplateItem; any other type throws here, and the swallowed exception
                // skips the rest, including UpdateTSM.
                if (this.comboBoxTitleBlockTemplate.SelectedItem != null) this.BuiltInTitleBlockTemplateFile = ((TitleBlockTemplateItem)this.comboBoxTitleBlockTemplate.SelectedItem).Filename;
                this.CustomTitleBlockTemplateFile = this.textBoxCustomTitleBlockTemplate.Text;

                // update TSM from TitleBlockTemplateControl
                this.UpdateTSM();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Adds all built-in titleblock templates to the combobox and selects the defaultSelection. 
        /// </summary>
        /// <param name="builtInTitleBlockTemplates">list to add to the combobox</param>
        /// <param name="defaultSelection">element that will be selected and loaded</param>
        public void DefineBuiltInTitleBlockTemplates(List<TitleBlockTemplateItem> builtInTitleBlockTemplates, TitleBlockTemplateItem defaultSelection)
        {
            try
            {
                this._uiUpdateInProgress = true; // avoid event update loops

                // clear and set items of combobox
                this.comboBoxTitleBlockTemplate.Items.Clear();
                if (builtInTitleBlockTemplates != null)
                {
                    foreach (TitleBlockTemplateItem t in builtInTitleBlockTemplates)
                    {
                        this.comboBoxTitleBlockTemplate.Items.Add(t);
                    }
                }

                // select combobox item and load selected titleblock
                if (defaultSelection != null)
                {
                    // TitleBlockTemplateItem does not override Equals, so defaultSelection must be
                    // the same instance as one in the list. Otherwise nothing is selected.
                    this.comboBoxTitleBlockTemplate.SelectedItem = defaultSelection;
                    // LoadTitleBlock calls UpdateView, which clears _uiUpdateInProgress before
                    // this method's finally does, so anything added after this call runs
                    // unguarded. The file is loaded even if the selection above found no match.
                    this.LoadTitleBlock(defaultSelection.Filename, false);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                this._uiUpdateInProgress = false;
            }
        }

        /// <summary>
        /// Gets list of all items in the built-in dropdown. 
        /// </summary>
        /// <returns>item list</returns>
        public List<TitleBlockTemplateItem> GetBuiltInTitleBlockTemplates()
        {
            // Builds a new list each time, so changing it does not change the combobox. An item of
            // another type ends the loop, and the items collected so far are returned.
            var list = new List<TitleBlockTemplateItem>();

            try
            {
                foreach (TitleBlockTemplateItem t in this.comboBoxTitleBlockTemplate.Items)
                {
                    list.Add(t);
                }
            }
            catch (Exception)
            {
            }

            return list;
        }

        /// <summary>
        /// Resets the colour first, so a red state clears once the path is valid. Returns true only
        /// for a non-empty path to an existing file; empty text also turns red.
        /// </summary>
        private bool CheckCustomTitleBlockTemplate()
        {
            this.textBoxCustomTitleBlockTemplate.ForeColor = System.Windows.Forms.Control.DefaultForeColor;
            try
            {
                // turn text red if not a valid file path
                if (!String.IsNullOrEmpty(this.textBoxCustomTitleBlockTemplate.Text) &&
                    System.IO.File.Exists(this.textBoxCustomTitleBlockTemplate.Text))
                {
                    return true;
                }
                else
                {
                    this.textBoxCustomTitleBlockTemplate.ForeColor = System.Drawing.Color.Red;
                    return false;
                }
            }
            catch (Exception)
            {
                this.textBoxCustomTitleBlockTemplate.ForeColor = System.Drawing.Color.Red;
            }
            return false;
        }

        /// <summary>
        /// Returns false with a warning when the file yields no table or any exception occurs.
        /// In both cases the preview and the model keep their previous values. On
        /// success the preview is replaced first, then the path and flag chosen by
        /// isCustomTitleBlock, then the view.
        /// </summary>
        private bool LoadTitleBlock(string filename, bool isCustomTitleBlock)
        {
            try
            {
                var table = ValdeVan.EvviVan.Table.Base.Table2D.CreateFromXmlFile(filename);
                if (table == null)
                {
                    System.Windows.Forms.MessageBox.Show(
                        GalriVia.SharedResources.TransProg("~MessageTitleBlockNotCompatible"),
                        GalriVia.SharedResources.TransProg("~DrawingFrameWindowTitle"),
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Warning);

                    return false;
                }

                // update view
                this.tableView.ShowTable(table, true);
                
                // update model
                if (isCustomTitleBlock)
                {
                    this.CustomTitleBlockTemplateFile = filename;
                    this.UseBuiltInTitleBlockTemplate = false;
                }
                else
                {
                    this.BuiltInTitleBlockTemplateFile = filename;
                    this.UseBuiltInTitleBlockTemplate = true;
                }

                this.UpdateView();
                return true;
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show(
                    GalriVia.SharedResources.TransProg("~MessageTitleBlockNotCompatible"),
                    GalriVia.SharedResources.TransProg("~DrawingFrameWindowTitle"),
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning);
            }
            return false;
        }
        #endregion Update Controls
    }

    /// <summary>
    /// Helper class holding a filename and display name for a titleblock template item in the a combobox to be used by TabTitleBlockTemplateControl.
    /// </summary>
    public class TitleBlockTemplateItem
    {
        /// <summary>
        /// Gets the filename of the titleblock.
        /// </summary>
        public string Filename { get; private set; }

        /// <summary>
        /// Gets the display name of the titleblock.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Initialize a titleblock template item.
        /// </summary>
        /// <param name="filename">templates filename</param>
        /// <param name="name">name that will be displayed in combobox</param>
        public TitleBlockTemplateItem(string filename, string name)
        {
            this.Filename = filename;
            this.Name = name;
        }

        /// <summary>
        /// Get string representation of a titleblock template that will be displayed in the combobox.
        /// </summary>
        public override string ToString()
        {
            // Name goes through TransProg on every call, so the combobox shows the translated
            // text.
            return GalriVia.SharedResources.TransProg(this.Name);
        }
    }

}//end namespace
