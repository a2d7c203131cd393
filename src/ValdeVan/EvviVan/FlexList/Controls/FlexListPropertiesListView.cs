using System;
using System.Windows.Forms;
using ValdeVan.EvviVan.FlexList.Base;
using GalriVia;

namespace ValdeVan.EvviVan.FlexList.Controls
{
    /// <summary>
    /// Shows a list of criteria (properties) defined by FlexListDefinition.
    /// </summary>
    public class FlexListPropertiesListView : ListView
    {
        #region [Members]

        FlexListDefinition _listDefinition = null;
        IFlexListObject _selection = null;
        bool _internalUpdate = false;

        #endregion

        #region [Constructors]

        public FlexListPropertiesListView()
            : base()
        {
            ColumnHeader header1 = new ColumnHeader()
            {
                DisplayIndex = 0,
                Text = GalriVia.SharedResources.TransProg("~ColumnHeaderParameterDesignation")
            };

            ColumnHeader header2 = new ColumnHeader()
            {
                DisplayIndex = 1,
                Text = GalriVia.SharedResources.TransProg("~ColumnHeaderVariable")
            };

            Columns.Add(header1);
            Columns.Add(header2);

            View = View.Details;
            //add some fancyness
            FullRowSelect = true;
            DoubleBuffered = true;
        }

        #endregion

        #region [Properties]

        /// <summary>
        /// Sets/Gets the definition instance to evaluate the data for this control.
        /// </summary>
        public FlexListDefinition ListDefinition
        {
            get { return _listDefinition; }
            // Each assignment rebuilds the list, even when the same definition is assigned again.
            set
            {
                // Unsubscribe from the old definition first, otherwise it keeps calling UpdateView
                // on this control after being replaced. Reassigning the same instance ends with
                // exactly one subscription.
                if (_listDefinition != null)
                    _listDefinition.ObjectSelectionChanged -= new EventHandler(m_ListDefinition_ObjectSelectionChanged);
                _listDefinition = value;
                if (value != null)
                    _listDefinition.ObjectSelectionChanged += new EventHandler(m_ListDefinition_ObjectSelectionChanged);
                UpdateView();
            }
        }

        /// <summary>
        /// Gets/Sets the selected object.
        /// </summary>
        public IFlexListObject Selection
        {
            get { return _selection; }
            // Rebuilds on every assignment, unchanged value included, because the collected
            // properties depend on the selected object.
            set
            {
                _selection = value;
                UpdateView();
            }
        }
        #endregion

        #region [Methods]

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                ListDefinition = null; // call setter for unsubscribing the event handler

            base.Dispose(disposing);
        }

        /// <summary>
        /// Rebuilds all groups and items from the current definition and selection. Does nothing
        /// once disposed, and any error during the rebuild is swallowed.
        /// </summary>
        public void UpdateView()
        {
            if (this.IsDisposed)
                return;

            try
            {
                _internalUpdate = true;
                //recreate items anew
                UpdatePropertiesList();
            }
            catch (Exception)
            {
            }
            // Reset outside the try so the flag is cleared even when the rebuild throws.
            _internalUpdate = false;
        }

        /// <summary>
        /// One group per object class and one item per property. With no definition, or when
        /// Collect returns false, the list stays empty and the columns are not resized.
        /// </summary>
        private void UpdatePropertiesList()
        {
            try
            {
                // Paired with EndUpdate below, which sits outside the try so painting resumes even
                // if the rebuild throws.
                BeginUpdate();
                //clear content
                Items.Clear();

                //check and abort here if there is no dictionary to visualize
                if (ListDefinition != null)
                {
                    //fetch all available properties from the object evaluator via a collector
                    FlexListPropertiesCollector _collector = new FlexListPropertiesCollector();
                    if (_collector.Collect(ListDefinition.ObjectSelection, Selection))
                    {
                        //build new items from the collected data
                        foreach (FlexListObjectClass _class in _collector.ObjectClassProperties.Keys)
                        {
                            //Add the current objectclass as a group heading
                            ListViewGroup _group = new ListViewGroup(_class.Name,
                                GalriVia.SharedResources.TransProg(_class.DisplayName));
                            Groups.Add(_group);

                            foreach (FlexListProperty _property in _collector.ObjectClassProperties[_class])
                            {
                                //Add property as an item of the group.
                                ListViewItem _item = new ListViewItem(
                                    GalriVia.SharedResources.TransProg(_property.DisplayName, true),
                                    _group);
                                // The first column shows the translated display name, the second
                                // the raw property name.
                                _item.SubItems.Add(_property.Name);
                                // Callers get the property back from the selected item through
                                // Tag.
                                _item.Tag = _property;
                                Items.Add(_item);
                            }
                        }
                        //now correctly resize the columns
                        AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
                    }
                }
            }
            catch (Exception)
            {
            }
            EndUpdate();
        }

        #endregion

        #region [Event Handlers]

        /// <summary>
        /// A selection change inside the definition changes the collectable properties, so the
        /// whole list is rebuilt.
        /// </summary>
        private void m_ListDefinition_ObjectSelectionChanged(object sender, EventArgs e)
        {
            UpdateView();
        }
        #endregion
    }
}
