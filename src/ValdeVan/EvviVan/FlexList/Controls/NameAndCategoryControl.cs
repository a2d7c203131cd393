/*
 * A user control that binds a name text box and a category drop-down list to one
 * FlexListDefinition in both directions. UpdateView copies the definition's translated name and
 * matching category into the widgets while _internalUpdate is set. UpdateData writes the user's
 * edits back into the definition. Each change handler calls UpdateData and then UpdateView, and
 * the flag stops the widget events raised during UpdateView from writing back again. Categories
 * are a fixed set of '~'-prefixed keys added in the constructor; they are shown translated but
 * stored untranslated.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GalriVia;
using ValdeVan.EvviVan.FlexList.Base;

namespace ValdeVan.EvviVan.FlexList.Controls
{
    /// <summary>
    /// This user control displays the name and category of aFLexListDefinition object
    /// </summary>
    public class NameAndCategoryControl : UserControl
    {
        #region [Private Classes]

        /// <summary>
        /// Displays the translated category in the combobox
        /// </summary>
        private class ComboItemPair
        {
            /// <summary>
            /// This holds the untranslated category key. Only ToString translates it, so the list
            /// shows translated text while SelectCategory and UpdateData compare and store the key.
            /// </summary>
            public string Category { get; set; }

            public ComboItemPair(string category)
            {
                Category = category;
            }

            public override string ToString()
            {
                // A null or empty key shows as a blank entry instead of being translated.
                if (!string.IsNullOrEmpty(Category))
                    return GalriVia.SharedResources.TransProg(Category);
                else
                    return "";
            }
        }

        #endregion

        #region [Members]

        FlexListDefinition _listDefinition = null;
        /// <summary>
        /// This is true while UpdateView pushes model values into the widgets. UpdateData and both
        /// change handlers check it so that those values are not fed back into the definition.
        /// </summary>
        bool _internalUpdate = false;

        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private Label label2;
        private TextBox textBoxName;
        private ComboBox comboboxCategory;
        #endregion

        #region [Constructors]

        /// <summary>
        /// Default constructor in order drag and drop the control on a user form
        /// </summary>
        public NameAndCategoryControl()
        {
            InitializeComponent();
            
            //all labels and texts of this user control in localization file need to have the prefix characters '~'
            GalriVia.SharedResources.TranslateControls(this);

            // The handlers are hooked after InitializeComponent and translation. Setting up the
            // designer texts therefore reaches no handler.
            comboboxCategory.SelectedIndexChanged += new EventHandler(comboboxCategory_SelectedIndexChanged);
            textBoxName.TextChanged += new EventHandler(textBoxName_TextChanged);
            
            // These are the category keys the list offers. A definition whose category matches
            // none of them, ignoring case, shows no selection.
            string[] constants = { "~PartsLists", "~ConnectionLists", "~TerminalAssignmentDiagrams", "~IndexAndDirectories", "~FolderMiscellaneous" };

            DefineCategories(constants);
        }
        #endregion

        #region [Properties]

        /// <summary>
        /// Sets/Gets the list definition instance to evaluate the data for this control
        /// </summary>
	    public FlexListDefinition ListDefinition
	    {
		    get {return _listDefinition;}
		    set
		    {
                _listDefinition = value;
                // The widgets refresh immediately. Assigning null empties the name box but leaves
                // the category selection as it was, because SelectCategory returns early.
                UpdateView();
            }
	    }
	    #endregion
        #region [Methods]

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();

                ListDefinition = null;
            }

            base.Dispose(disposing);
        }

        public void DefineCategories(string[] categories)
        {
            // Null or empty input keeps the current items instead of clearing them.
            if (categories == null || categories.Length == 0)
                return;

            comboboxCategory.BeginUpdate();
            try
            {
                comboboxCategory.Items.Clear();
                foreach (string category in categories)
                {
                    // Empty keys are skipped, so the list can be shorter than the array.
                    if (!string.IsNullOrEmpty(category))
                        comboboxCategory.Items.Add(new ComboItemPair(category));
                }

                // Clear dropped the selection, so the definition's category is selected again
                // among the new items.
                SelectCategory();
            }
            catch (Exception)
            {
            }
            // EndUpdate sits outside the try, so drawing resumes even if filling the list throws.
            comboboxCategory.EndUpdate();
        }
        /// <summary>
        /// Does nothing once the control is disposed; OnLoad calls it again.
        /// </summary>
        public void UpdateView()
        {
            if (this.IsDisposed)
                return;
            try
            {
                // The flag is raised before any widget changes, because setting Text or
                // SelectedItem fires the change handlers right away.
                _internalUpdate = true;
                //update textbox via the definition data
                if (ListDefinition != null && ListDefinition.Name != null)
                    textBoxName.Text = GalriVia.SharedResources.TransProg(ListDefinition.Name);
                else
                    textBoxName.Text = null;
                SelectCategory();
            }
            catch (Exception)
            {
            }

            // The flag is reset outside the try, so a failed update does not leave the control
            // ignoring later user edits.
            _internalUpdate = false;
        }
        public void UpdateData()
        {
            if (ListDefinition == null) return;
            // Writes are skipped while UpdateView is filling the widgets; otherwise the translated
            // name shown in the box would be stored as the definition's name.
            if (_internalUpdate) return;
            try
            {
                String sNameTranslate = String.IsNullOrEmpty(ListDefinition.Name) ? null : GalriVia.SharedResources.TransProg(ListDefinition.Name);
                // The box shows the translated name, so the name is overwritten only when the text
                // differs from that translation. For example, a name "~Parts" that translates to
                // "Parts" stays "~Parts" while the box reads "Parts". Typing "Parts2" stores
                // "Parts2" as the name. A null or empty name always takes the box text.
                if (sNameTranslate == null || (sNameTranslate != null && !sNameTranslate.Equals(textBoxName.Text)))
                    ListDefinition.Name = textBoxName.Text;

                //update model from view
                ComboItemPair item = comboboxCategory.SelectedItem as ComboItemPair;
                // If nothing is selected, the definition keeps its current category.
                if (item != null)
                    ListDefinition.Category = item.Category;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Selects the currently active category in the combobox
        /// </summary>
        private void SelectCategory()
        {
            // Matching ignores case. No category or no match clears the selection.
            if (ListDefinition == null) return;

            // An empty category clears the selection rather than keeping the previous one.
            if (string.IsNullOrEmpty(ListDefinition.Category))
            {
                comboboxCategory.SelectedIndex = -1;
                return;
            }

            try
            {
                // Find the category to select
                foreach (ComboItemPair category in comboboxCategory.Items)
                {
                    if (string.Equals(ListDefinition.Category, category.Category, StringComparison.OrdinalIgnoreCase))
                    {
                        // The first matching item is selected and the search stops.
                        comboboxCategory.SelectedItem = category;
                        return;
                    }
                }
                comboboxCategory.SelectedIndex = -1;
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region [Events]
        protected override void OnLoad(EventArgs e)
        {
            // The view is refreshed before the base method raises Load, so Load subscribers see
            // the widgets already filled.
            UpdateView();

            base.OnLoad(e);
        }

        /// <summary>
        /// Handles changes on property
        /// </summary>
        private void comboboxCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_internalUpdate)
            {
                // The edit is written into the definition, and then the widgets are redrawn from
                // it. The name box therefore shows the translated form of whatever was stored.
                UpdateData();
                UpdateView();
            }
        }

        private void textBoxName_TextChanged(object sender, EventArgs e)
        {
            if (!_internalUpdate)
            {
                // This follows the same path as a category change: store the typed text, then
                // redisplay it from the definition.
                UpdateData();
                UpdateView();
            }
        }
#endregion

        #region [Designer]

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.textBoxName = new TextBox();
            this.comboboxCategory = new ComboBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(3, 6);
            this.label1.Name = "label1";
            this.label1.Size = new Size(93, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "~LabelDescription";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(3, 44);
            this.label2.Name = "label2";
            this.label2.Size = new Size(82, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "~LabelCategory";
            // 
            // textBoxName
            // 
            this.textBoxName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxName.Location = new Point(161, 3);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new Size(326, 20);
            this.textBoxName.TabIndex = 2;
            // 
            // comboboxCategory
            // 
            this.comboboxCategory.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboboxCategory.FormattingEnabled = true;
            this.comboboxCategory.Location = new Point(161, 41);
            this.comboboxCategory.Name = "comboboxCategory";
            this.comboboxCategory.Size = new Size(249, 21);
            this.comboboxCategory.TabIndex = 3;
            // 
            // NameAndCategoryControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.comboboxCategory);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.MinimumSize = new Size(400, 66);
            this.Name = "NameAndCategoryControl";
            this.Size = new Size(490, 66);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
