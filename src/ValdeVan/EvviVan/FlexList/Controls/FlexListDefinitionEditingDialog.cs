/*
 * Shows a tabbed dialog for editing one FlexListDefinition, with pages for name and category,
 * object selection, column selection and appearance. The constructor builds the designer layout,
 * translates it, places the window, then assigns the definition and the project, and each of these
 * setters hands the same object to the page controls. The column and appearance controls are wired
 * to each other's events so that a change on one page refreshes the other.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using GalriVia;

using ValdeVan.EvviVan.FlexList.Base;

namespace ValdeVan.EvviVan.FlexList.Controls
{
    public partial class FlexListDefinitionEditingDialog : Form
    {
        /// <summary>
        /// The single definition being edited. The setter gives this same instance to all four page
        /// controls, so every page works on one shared object.
        /// </summary>
        private FlexListDefinition _listDefinition = null;
        private IFlexListObject _currentProject = null;

        public FlexListDefinition ListDefinition
        {
            get { return _listDefinition; }
            set
            {
                // The field is assigned before UpdateTitle runs because UpdateTitle reads
                // _listDefinition to build the caption.
                _listDefinition = value;

                UpdateTitle();

                _nameAndCategoryControl.ListDefinition = _listDefinition;
                _objectSelectionControl.ListDefinition = _listDefinition;
                _columnSelectionControl.m_ListDefinition = _listDefinition;
                _appearanceControl.ListDefinition = _listDefinition;
            }
        }

        public IFlexListObject CurrentProject
        {
            get { return _currentProject; }
            set
            {
                _currentProject = value;

                // Only the object, column and appearance controls receive the project. The name
                // page has no project property here.
                _objectSelectionControl.FlexListObject = _currentProject;
                _columnSelectionControl.m_SelectedObject = _currentProject;
                _appearanceControl.ObjectClassification = _currentProject;
            }
        }

        /// <summary>
        /// Has no storage of its own and reads and writes the appearance control's zoom key
        /// directly.
        /// </summary>
        public Keys ZoomKey
        {
            get { return _appearanceControl.ZoomKey; }
            set { _appearanceControl.ZoomKey = value; }
        }

        public enum EditPage
        {
            Name,
            ObjectSelection,
            ColumnSelection,
            Appearance
        };

        /// <summary>
        /// Pass int.MinValue as X or Y in location to keep the designer's centered start position.
        /// A null listDefinitionToEdit starts editing a new, empty definition.
        /// </summary>
        public FlexListDefinitionEditingDialog(Point location, FlexListDefinition listDefinitionToEdit, IFlexListObject currentProject)
        {
            InitializeComponent();

            SharedResources.ReplaceHelpButton(this, _buttonHelp, new System.ComponentModel.CancelEventHandler(buttonHelp_Click));
            SharedResources.TranslateControls(this);

            // This runs after InitializeComponent, which sets StartPosition to CenterScreen, so
            // switching to Manual here replaces that centering.
            InitializeLocationData(location);

            InitializeListDefinition(listDefinitionToEdit);
            InitializeEvents();

            CurrentProject = currentProject;

            // default is ctrl for zoom
            ZoomKey = Keys.Control;
        }

        private void InitializeLocationData(Point location)
        {
            // set location, if given
            if (location.X != int.MinValue && location.Y != int.MinValue)
            {
                this.Location = location;
                this.StartPosition = FormStartPosition.Manual;
            }
        }

        private void InitializeListDefinition(FlexListDefinition _listDefinitionToEdit)
        {
            try
            {
                // Either way the setter runs, so the title and all page controls get a definition.
                // If the setter throws, the exception is caught and discarded.
                if (_listDefinitionToEdit != null)
                    ListDefinition = _listDefinitionToEdit;
                else // if we got nothing, we start with an empty/new list definition
                    ListDefinition = new FlexListDefinition();
            }
            catch (System.Exception) { }
        }

        private void InitializeEvents()
        {
            // The two handlers form a two-way refresh. A column change updates the appearance
            // view, and an appearance command updates the column view.
            _columnSelectionControl.ColumnsChanged += new EventHandler(columnSelectionControl_ColumnsChanged);
            _appearanceControl.CommandExecuted += new EventHandler(detailedViewCustomizingControl_CommandExecuted);
        }

        private void Dialog_Load(object sender, EventArgs e)
        {
            // Each time the dialog loads, its window handle is stored in the shared
            // SharedResources.global_dlg_handle field.
            SharedResources.global_dlg_handle = this.Handle;
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the help topic for this dialog under the key "flexlist-edit-definition".
                SharedResources.OpenHelp(this, @"flexlist-edit-definition");
            }
            catch (System.Exception)
            {
            }
        }

        private void columnSelectionControl_ColumnsChanged(object sender, EventArgs e)
        {
            try
            {
                // Update View Settings, too.
                _appearanceControl.UpdateView();
            }
            catch (System.Exception)
            {
            }
        }

        private void detailedViewCustomizingControl_CommandExecuted(object sender, EventArgs e)
        {
            try
            {
                // Update ColumnSelection, too.
                _columnSelectionControl.UpdateView();
            }
            catch (System.Exception)
            {
            }
        }

        public void SelectPage(EditPage page)
        {
            try
            {
                // A value that matches no case leaves the selected tab unchanged.
                switch (page)
                {
                    case EditPage.Name:
                        _tabControlPages.SelectedTab = _nameTabPage;
                        break;

                    case EditPage.ObjectSelection:
                        _tabControlPages.SelectedTab = _objectSelectionTabPage;
                        break;

                    case EditPage.ColumnSelection:
                        _tabControlPages.SelectedTab = _columnSelectionTabPage;
                        break;

                    case EditPage.Appearance:
                        _tabControlPages.SelectedTab = _appearanceTabPage;
                        break;
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Update the dialogs title, to list the configured template.
        /// </summary>
        private void UpdateTitle()
        {
            try
            {
                // Both the prefix and the definition's name go through TransProg. A name "X" gives
                // the translated prefix, then ": ", then the translated "X". A null definition or
                // an empty name leaves only the prefix.
                string _title = SharedResources.TransProg("~ListTemplate");
                if ((this._listDefinition != null) && (!string.IsNullOrEmpty(this._listDefinition.Name)))
                {
                    _title += ": " + SharedResources.TransProg(this._listDefinition.Name);
                }
                this.Text = _title;
            }
            catch (System.Exception)
            {
            }
        }
    }
}
