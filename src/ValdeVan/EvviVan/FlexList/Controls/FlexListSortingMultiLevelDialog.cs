/*
 * Edits a working copy of a FlexList view's sort settings, one level of the root object's class
 * tree at a time. The constructor copies the view's sorting, fills the level list box from the
 * class tree and shows level 0. Picking a level or toggling the inherit box changes the copy and
 * calls UpdateView, which raises m_SquelchControlEvents so that control changes it makes itself
 * are ignored by the handlers. Only the OK handler writes the copy back to the view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GalriVia;

using FTTypes = ValdeVan.EvviVan.FlexList.Base;

namespace ValdeVan.EvviVan.FlexList.Controls
{
    public partial class FlexListSortingMultiLevelDialog : Form
    {
        /// <summary>
        /// Get/Set the sorting for all levels to be edited
        /// </summary>
        public FTTypes.FlexListSorting Sorting
        {
            get
            {
                return m_Sorting;
            }

            set
            {
                // A null value is ignored: the previous working copy stays, but the controls are
                // still refreshed. A non-null value is copied, so edits in the dialog never touch
                // the caller's object.
                if (value != null)
                {
                    m_Sorting = value.CreateCopy();
                }

                UpdateView();
            }
        }

        /// <summary>
        /// Get/Set the FlexList object which defines the level of the first highest layer
        /// </summary>
        public FTTypes.IFlexListObject rootObject
        {
            get
            {
                return m_RootObject;
            }

            set
            {
                // Only the controls are refreshed; the level list box keeps the entries built from
                // the root object given to the constructor.
                m_RootObject = value;
                UpdateView();
            }
        }

        #region private member variables...
        
        private readonly FTTypes.FlexListDefinition m_FlexListDefinition;
        private FTTypes.IFlexListObject m_RootObject;
        /// <summary>
        /// Zero-based level index; it is both the list box index and the key into the sorting's
        /// levels.
        /// </summary>
        private int m_LevelShown;

        private readonly FTTypes.FlexListView m_FlexListView;
        private FTTypes.FlexListSorting m_Sorting;
        /// <summary>
        /// True while UpdateView sets control values, so the CheckedChanged and
        /// SelectedIndexChanged handlers return without changing the working copy.
        /// </summary>
        private bool m_SquelchControlEvents;

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public FlexListSortingMultiLevelDialog(FTTypes.FlexListDefinition flexListDefinition, FTTypes.IFlexListObject rootObject)
        {
            InitializeComponent();
            SharedResources.ReplaceHelpButton(this, this.buttonHelp, new CancelEventHandler(buttonHelp_Click));
            SharedResources.TranslateControls(this);

            try
            {
                m_FlexListDefinition = flexListDefinition;
                m_RootObject = rootObject;

                // With no definition, the view and sorting stay null, so UpdateLayerControls does
                // nothing and FillLayerListBox throws on the definition and swallows it, leaving
                // an empty list.
                if (m_FlexListDefinition != null)
                {
                    m_FlexListView = flexListDefinition.View;
                    // Working on a copy lets Cancel close the dialog with the view's sorting
                    // unchanged.
                    m_Sorting = flexListDefinition.View.Sorting.CreateCopy();
                }

                m_LevelShown = 0;
                InitializeControls();
                UpdateView();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Perform control initialization tasks
        /// </summary>
        private void InitializeControls()
        {
            try
            {
                FillLayerListBox();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Fill the control that shows the user all available Levels
        /// </summary>
        private void FillLayerListBox()
        {
            try
            {
                listBoxLayers.BeginUpdate();
                listBoxLayers.Items.Clear();

                // Keys sort ascending, so entries are listed in level order and list box index i
                // is taken to mean level i.
                SortedDictionary<int, string> mapLevelNameLists = new SortedDictionary<int, string>();

                ValdeVan.Common.ITree<FTTypes.FlexListObjectClass> listObjectClassDefs =
                    m_FlexListDefinition.ObjectSelection.GetObjectClassDefinitions(m_RootObject);

                foreach (ValdeVan.Common.ITree<FTTypes.FlexListObjectClass> objClassLevelDefinition in listObjectClassDefs)
                {
                    // End nodes get no level entry of their own.
                    if (objClassLevelDefinition.IsEndNode)
                    {
                        continue;
                    }

                    // Tree levels start at 1 here: a node at Level 1 goes under key 0 and is
                    // listed as "1: ...".
                    int ilevelIndex = objClassLevelDefinition.Level - 1;

                    string strObjectList;
                    if (!mapLevelNameLists.TryGetValue(ilevelIndex, out strObjectList))
                    {
                        strObjectList = "";
                    }

                    // The duplicate test is a substring search on the joined text, so a display
                    // name already contained in it is not appended again.
                    if (!strObjectList.Contains(objClassLevelDefinition.Data.DisplayName))
                    {
                        if (strObjectList.Length > 0)
                        {
                            strObjectList += ", ";
                        }

                        strObjectList += objClassLevelDefinition.Data.DisplayName;
                        mapLevelNameLists[ilevelIndex] = strObjectList;
                    }
                }

                foreach (KeyValuePair<int, string> pair in mapLevelNameLists)
                {
                    // For example, key 1 with names "A, B" becomes "2: A, B" after translation.
                    listBoxLayers.Items.Add((pair.Key + 1).ToString() + ": " + SharedResources.TransProg(pair.Value, true));
                }

                // This raises SelectedIndexChanged; it is not squelched at this point, so the
                // handler stores the index and calls UpdateView. An index with no entry throws and
                // is swallowed by the catch.
                listBoxLayers.SelectedIndex = m_LevelShown;
            }
            catch (Exception)
            {
            }
            // Kept outside the try so the list box leaves update mode even when filling fails.
            listBoxLayers.EndUpdate();
        }

        /// <summary>
        /// Update control values with datamodel values...
        /// </summary>
        public void UpdateView()
        {
            try
            {
                m_SquelchControlEvents = true;

                UpdateLayerControls();
                UpdateLayerGroupControls();
            }
            catch (Exception)
            {
            }
            // Reset outside the try, so a failing update cannot leave the handlers muted.
            m_SquelchControlEvents = false;
        }
        
        /// <summary>
        /// Update the group of controls that are Level specific
        /// </summary>
        private void UpdateLayerControls()
        {
            try
            {
                if (m_FlexListView != null)
                {
                    // The column choices are reloaded on every refresh, before the null-sorting
                    // early return.
                    sortCriteriaControl.UpdateViewColumns(m_FlexListView.GetAllColumnHeadings());

                    if (m_Sorting == null)
                    {
                        return;
                    }

                    // A null result means the level has no criteria of its own and is shown as
                    // inheriting, with the criteria editor disabled.
                    FTTypes.FlexListSortCriteriaList listLevel = m_Sorting.GetCriteriaFor(m_LevelShown, false);

                    if (listLevel == null)
                    {
                        checkBoxInheritFromParent.Checked = true;
                        sortCriteriaControl.Enabled = false;
                    }
                    else
                    {
                        checkBoxInheritFromParent.Checked = false;
                        sortCriteriaControl.Enabled = true;
                    }

                    // Level 0 has no parent to inherit from, so its box cannot be changed.
                    checkBoxInheritFromParent.Enabled = !(m_LevelShown == 0);

                    // When inheriting, the editor receives null.
                    this.sortCriteriaControl.SortCriteria = listLevel;
                    this.sortCriteriaControl.UpdateView();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Update the group of controls that are Level Group specific
        /// </summary>
        private void UpdateLayerGroupControls()
        {
            // The caption is the translated label, a space and the selected list entry; with no
            // selection, the cast gives null and only the label and space remain.
            string strGroupBoxName = SharedResources.TransProg("~LabelSortingFor");
            strGroupBoxName += " ";
            strGroupBoxName += listBoxLayers.SelectedItem as string;
            groupBoxSorting.Text = strGroupBoxName;
        }

        private void FlexListSortingDialog1_Load(object sender, EventArgs e)
        {
            // Stores this dialog's window handle in a shared static field when the form loads.
            SharedResources.global_dlg_handle = Handle;
        }

        #region form event handlers...

        /// <summary>
        /// User clicked on the Help button...
        /// </summary>
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            try
            {
                SharedResources.OpenHelp(this, "flexlist-sorting-simple");
            }
            catch (Exception)
            {
            }
        }
        
        /// <summary>
        /// User clicked on the OK button...
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_FlexListView == null)
                {
                    return;
                }

                // A second copy keeps the dialog's working object separate from the one the view
                // now holds; the button's DialogResult then closes the form.
                m_FlexListView.Sorting = m_Sorting.CreateCopy();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// User changed Level selection
        /// </summary>
        private void listBoxLayers_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (m_SquelchControlEvents)
                {
                    return;
                }

                // SelectedIndex is -1 when nothing is selected, and that value is stored as the
                // level.
                m_LevelShown = listBoxLayers.SelectedIndex;
                UpdateView();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// User changed value of Inherit from parent...
        /// </summary>
        private void checkBoxInheritFromParent_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (m_SquelchControlEvents)
                {
                    return;
                }

                // Checking removes the level's entry so GetCriteriaFor returns null; unchecking
                // stores a new empty criteria list for it, and UpdateView then enables the editor
                // on that list.
                if (checkBoxInheritFromParent.Checked)
                {
                    m_Sorting.Levels.Remove(m_LevelShown);
                }
                else
                {
                    FTTypes.FlexListSortCriteriaList list = new FTTypes.FlexListSortCriteriaList();
                    m_Sorting.Levels[m_LevelShown] = list;
                }

                UpdateView();
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
