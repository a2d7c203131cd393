using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml;
using ValdeVan.Common;
using ValdeVan.Common.Extensions;

namespace ValdeVan.EvviVan.FlexList.Base
{
    /// <summary>
    /// A flex list object selection and optional filter criteria.
    /// </summary>
    public class FlexListObjectSelection : INotifyPropertyChanged
    {

        #region Construction and copying

        /// <summary>
        /// Initializes a new instance of the <see cref="FlexListObjectSelection"/> class.
        /// </summary>
        public FlexListObjectSelection()
        {
            // The class name starts empty, not null. In IsEqualTo an empty name matches any class.
            this.ObjectClass = "";
            this.SubSelections = new FlexListObjectSelectionCollection();
            // Changes anywhere below come back through this handler as a "SubSelections"
            // notification, so an edit at any depth reaches listeners on the root.
            this.SubSelections.CollectionChanged += new EventHandler(OnSubSelectionsCollectionChanged);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FlexListObjectSelection"/> class.
        /// </summary>
        /// <param name="objectClass">The class of the objects in this selection.</param>
        public FlexListObjectSelection(string objectClass) : this() => this.ObjectClass = objectClass;

        /// <summary>
        /// Initializes a new instance of the <see cref="FlexListObjectSelection"/> class.
        /// This constructor is used for creating copies.
        /// </summary>
        /// <param name="objectSelection">The object from which to take values to create the copy.</param>
        protected FlexListObjectSelection(FlexListObjectSelection objectSelection) : this(objectSelection.ObjectClass)
        {
            // This is a deep copy: the filter through its own CreateCopy and the sub-selections
            // recursively. An exception leaves a partial copy instead of failing the caller.
            try
            {
                if (objectSelection.Filter != null)
                    this.Filter = objectSelection.Filter.CreateCopy();

                foreach (FlexListObjectSelection subSelection in objectSelection.SubSelections)
                    this.SubSelections.Add(subSelection.CreateCopy());
            }
            catch (Exception ex) { }
        }

        /// <summary>
        /// Creates a copy of this instance.
        /// </summary>
        /// <returns>A copy of the specified instance.</returns>
        public FlexListObjectSelection CreateCopy() => new FlexListObjectSelection(this);

        #endregion

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        protected bool SetField<T>(ref T field, T value, string propertyName)
        {
            // Assigning an equal value raises no event.
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        /// <summary>
        /// This fires for adds, removals and replacements, and for any property change of a
        /// contained selection.
        /// </summary>
        private void OnSubSelectionsCollectionChanged(object sender, EventArgs e) => OnPropertyChanged("SubSelections");

        #endregion

        #region Data access

        /// <summary>
        /// Creates a selection result.
        /// </summary>
        /// <param name="rootObject">The object to be viewed.</param>
        /// <param name="includeSubSelections">True to include the results of the sub-selections.</param>
        /// <returns>An 'abstract' tree result, containing the object classes of this selection.</returns>
        public ITree<FlexListObjectClass> CreateAbstractSelectionResult(IFlexListObject rootObject, bool includeSubSelections)
        {
            try
            {
                FlexListObjectClass thisClass = this.GetObjectClassForSelection(rootObject);
                GenericTree<FlexListObjectClass> result = new GenericTree<FlexListObjectClass>(thisClass);

                if (includeSubSelections)
                {
                    foreach (FlexListObjectSelection selection in SubSelections)
                    {
                        ITree<FlexListObjectClass> subResult = selection.CreateAbstractSelectionResult(rootObject, includeSubSelections);
                        if (subResult != null)
                        {
                            result.Children.Add(subResult);
                            subResult.Parent = result;
                        }
                    }
                }

                return result;
            }
            catch(Exception ex) { }

            // This is reached only when building the tree throws.
            return null;
        }

        private FlexListObjectClass GetObjectClassForSelection(IFlexListObject rootObject)
        {
            try
            {
                if (rootObject != null)
                {
                    // The class is resolved through a dummy object from the root. Without a root
                    // or a dummy, a class named after ObjectClass is made up, using that name as
                    // its display name too.
                    IFlexListObject dummy = rootObject.GetDummyObjectFor(new FlexListObjectClassQuery(this.ObjectClass));
                    if (dummy != null) return dummy.ObjectClass;
                }
            }
            catch(Exception ex) { }

            return new FlexListObjectClass(this.ObjectClass, this.ObjectClass, "");
        }

        public class AbstractSelectionResultItem
        {
            public FlexListFilterCriterion Filter { get; set; }
            public List<string> ValueList { get; set; }
        }


        public IEnumerable<AbstractSelectionResultItem> CreateAbstractSelectionResult(IFlexListObject rootObject, FlexListObjectSelection parentSelection = null)
        {
            // Values for this level are gathered through a copy of the parent selection, including
            // its filter and sub-selections, with an unfiltered selection of this class added
            // under it. At the top level a plain selection of this class is used.
            FlexListObjectSelection ret = null;
            if (parentSelection == null)
                ret = new FlexListObjectSelection(this.ObjectClass);
            else
            {
                ret = parentSelection.CreateCopy();
                FlexListObjectSelection deepest = ret;
                while (deepest.SubSelections.Count > 0)
                    deepest = deepest.SubSelections[deepest.SubSelections.Count - 1];
                deepest.SubSelections.Add(new FlexListObjectSelection(this.ObjectClass));
            }

            if (this.Filter != null)
            {
                foreach (FlexListFilterCriterion filter in this.Filter)
                {
                    if(filter.FastChangeable)
                    {
                        List<string> filterValueList = null;
                        // Without a root the value list stays null, not empty.
                        if (rootObject != null)
                        {
                            filterValueList = new List<string>();

                            // This runs lazily during enumeration and repeats the whole selection
                            // once for each included filter.
                            ITree<IFlexListObject[]> selectionResult = ret.SelectObjects(rootObject);
                            foreach (ITree<IFlexListObject[]> resultItem in selectionResult)
                            {
                                if (!resultItem.IsEndNode && resultItem.ContentIsOk)
                                {
                                    // Each value comes from the first object of a node. Empty and
                                    // repeated values are skipped, and the list ends up sorted.
                                    string valueString = resultItem.Data[0].GetPropertyValue(filter.Property).ToString();
                                    if (!string.IsNullOrEmpty(valueString) && !filterValueList.Contains(valueString))
                                        filterValueList.Add(valueString);
                                }
                            }
                            filterValueList.Sort();
                        }

                        AbstractSelectionResultItem newItem = new AbstractSelectionResultItem();
                        newItem.Filter = filter;
                        newItem.ValueList = filterValueList;
                        yield return newItem;
                    }
                }
            }

            foreach (FlexListObjectSelection selection in this.SubSelections)
            {
                // ret is passed down, so each deeper level is selected within this level's chain
                // of selections.
                IEnumerable<AbstractSelectionResultItem> subSelectionResult = selection.CreateAbstractSelectionResult(rootObject, ret);

                // Recursion is allowed in iterator methods, which means that a sub-selection of
                // the current selection criterion has its own results.
                foreach (AbstractSelectionResultItem item in subSelectionResult)
                    yield return item;
            }

            yield break;
        }

        /// <summary>
        /// Recursively selects objects and their sub objects.
        /// </summary>
        /// <param name="rootObject">The object to be viewed.</param>
        /// <param name="allowIncompleteSubSelections">True to keep objects whose sub-selections are incomplete.</param>
        /// <param name="ignoreFilter">True to ignore the filter criteria.</param>
        /// <param name="circuitIDs">The circuit ids to restrict the selection to, or null for all circuits.</param>
        public ITree<IFlexListObject[]> SelectObjects(IFlexListObject rootObject, bool allowIncompleteSubSelections = false, bool ignoreFilter = false, long[] circuitIDs = null)
        {
            // This is the only null return. Otherwise the root object is always the top node, even
            // when nothing matches.
            if (rootObject == null) return null;

            ITree<IFlexListObject[]> result = new GenericTree<IFlexListObject[]>(new IFlexListObject[] { rootObject });

            try
            {
                // circuitIDs is passed unchanged to every level.
                foreach (IFlexListObject obj in rootObject.GetAllSubObjectsOf(new FlexListObjectClassQuery(this.ObjectClass, circuitIDs)))
                {
                    if (obj != null)
                    {
                        // Check if this sub-object meets the filter-criteria.
                        if (ignoreFilter || this.Filter == null || this.Filter.MeetsCriteria(obj))
                        {
                            // Leaf selections add matches to this result through AddData.
                            // Selections with sub-selections give each match its own child node
                            // holding the merged sub-results.
                            if (this.SubSelections.Count == 0)
                                result.AddData(new IFlexListObject[] { obj });
                            else
                            {
                                ITree<IFlexListObject[]> selectionObjectTree = new GenericTree<IFlexListObject[]>(new IFlexListObject[] { obj });

                                foreach (FlexListObjectSelection sel in this.SubSelections)
                                {
                                    ITree<IFlexListObject[]> subSelectionResult = sel.SelectObjects(obj, allowIncompleteSubSelections, ignoreFilter, circuitIDs);
                                    MergeSubSelection(selectionObjectTree, subSelectionResult);
                                }

                                // Do not add the selection-list if a sub-selection fails..
                                if ((CheckSubSelectionSuccess(selectionObjectTree) == false) || allowIncompleteSubSelections)
                                {
                                    // A node is kept when CheckSubSelectionSuccess reports false
                                    // for it, and always when incomplete sub-selections are
                                    // allowed.
                                    result.Children.Add(selectionObjectTree);
                                    selectionObjectTree.Parent = result;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex) { }

            // An exception stops the walk, and whatever was gathered up to that point is still
            // returned.
            return result;
        }

        private void MergeSubSelection(ITree<IFlexListObject[]> classObjectNode, ITree<IFlexListObject[]> subSelectionResult)
        {
            // Children are moved over only when the sub-result's ContentIsOk is false, and a null
            // sub-result is skipped.
            if (CheckSubSelectionSuccess(subSelectionResult) == false)
            {
                foreach (ITree<IFlexListObject[]> treeNode in subSelectionResult.Children)
                {
                    classObjectNode.Children.Add(treeNode);
                    treeNode.Parent = classObjectNode;
                }
            }
        }

        private bool CheckSubSelectionSuccess(ITree<IFlexListObject[]> subSelectionResult)
        {
            if (subSelectionResult != null)
                return subSelectionResult.ContentIsOk;

            // A null result counts as true.
            return true;
        }

        #endregion

        #region Serialization

        private static class SERIALIZATION_TAGS
        {
            /// <summary>
            /// These names form the stored XML and Load reads the same names, so renaming one stops
            /// stored picks from loading.
            /// </summary>
            public static string OBJECT_SELECTION = "object-selection";
            public static string SUB_SELECTION = "sub-selection";
            public static string CLASS = "class";
            public static string filter = "filter";
        }

        /// <summary>
        /// Creates XML from the object.
        /// </summary>
        /// <param name="doc">The XML document owning the newly created element.</param>
        /// <returns>The XML element with the new node.</returns>
        public XmlElement Save(XmlDocument doc) => this.Save(doc, createSubSelection: false);


        private XmlElement Save(XmlDocument doc, bool createSubSelection)
        {
            // The root is written as "object-selection" and nested levels as "sub-selection". Load
            // does not check the element's own name.
            XmlElement selection = doc.CreateElement(createSubSelection ? SERIALIZATION_TAGS.SUB_SELECTION : SERIALIZATION_TAGS.OBJECT_SELECTION);
            try
            {
                selection.AddAttribute(SERIALIZATION_TAGS.CLASS, this.ObjectClass);

                if (this.Filter != null)
                {
                    // The criterion sits inside a "filter" wrapper, and Load takes the wrapper's
                    // first child as the criterion.
                    XmlElement filters = doc.CreateElement(SERIALIZATION_TAGS.filter);
                    selection.AppendChild(filters);

                    XmlElement filter = this.Filter.Save(doc);
                    filters.AppendChild(filter);
                }

                if (this.SubSelections != null)
                {
                    if (this.SubSelections.Count > 0)
                    {
                        foreach (FlexListObjectSelection subSelectionElement in this.SubSelections)
                        {
                            XmlNode subSelectionSelection = subSelectionElement.Save(doc, createSubSelection: true);
                            selection.AppendChild(subSelectionSelection);
                        }
                    }
                }
            }
            catch (Exception ex) { }

            // On an exception the element is returned with whatever had been written by then.
            return selection;
        }

        /// <summary>
        /// Sets object values from the specified XML node.
        /// </summary>
        /// <param name="node">The node with the initialization data.</param>
        /// <returns>True if values are successfully set, otherwise false.</returns>
        public bool Load(XmlNode node)
        {
            try
            {
                if (node != null)
                {


                    // ObjectClass is set here without a change notification.
                    this.ObjectClass = node.GetAttribute(SERIALIZATION_TAGS.CLASS, "");

                    string xpath = SERIALIZATION_TAGS.filter;
                    XmlNode filter = node.SelectSingleNode(xpath);
                    // Without a "filter" child the current Filter is kept.
                    if (filter != null)
                        this.Filter = FlexListFilterCriterionFactory.LoadFromXml(filter.SelectSingleNode("*"));

                    xpath = SERIALIZATION_TAGS.SUB_SELECTION;
                    XmlNodeList subSelections = node.SelectNodes(xpath);
                    // Only direct "sub-selection" children are read. They are appended to any
                    // sub-selections already present, and one that fails to load is dropped.
                    foreach (XmlNode subSelection in subSelections)
                    {
                        FlexListObjectSelection newSelection = new FlexListObjectSelection();
                        if (newSelection.Load(subSelection))
                            this.SubSelections.Add(newSelection);
                    }

                    return true;
                }
            }
            catch (Exception ex) { }

            // False is also returned for a null node, and an exception may leave values partly
            // set.
            return false;
        }


        #endregion

        #region Comparison

        /// <summary>
        /// Determines whether the specified selection is equal to this instance.
        /// </summary>
        /// <param name="other">The selection to compare with this instance.</param>
        /// <returns>True if both selections are equal, otherwise false.</returns>
        public bool IsEqualTo(FlexListObjectSelection other)
        {
            try
            {
                if (Object.ReferenceEquals(null, other)) return false;
                if (Object.ReferenceEquals(this, other)) return true;

                // An empty class on either side matches any class.
                if (!string.IsNullOrEmpty(this.ObjectClass) && !string.IsNullOrEmpty(other.ObjectClass) && !string.Equals(this.ObjectClass, other.ObjectClass)) return false;

                if (this.Filter == null && other.Filter != null) return false;
                if (this.Filter != null && other.Filter == null) return false;
                if (this.Filter != null && !this.Filter.IsEqualTo(other.Filter)) return false;

                // Sub-selections must match in both count and order.
                if (this.SubSelections.Count != other.SubSelections.Count) return false;
                for (int index = 0; index < this.SubSelections.Count; index++)
                {
                    if (!this.SubSelections[index].IsEqualTo(other.SubSelections[index])) return false;
                }

                return true;
            }
            catch (Exception ex) { }

            return false;
        }

        #endregion

        #region Data properties

        /// <summary>
        /// Gets the class of the objects in this selection.
        /// </summary>
        /// <value>
        /// The class of the objects.
        /// </value>
        public string ObjectClass { get; protected set; }


        /// <summary>
        /// The sub-object selection.
        /// </summary>
        public FlexListObjectSelectionCollection SubSelections { get; protected set; }

        private IFlexListFilterCriteria m_Filter;

        /// <summary>
        /// Gets or sets the filter criterion.
        /// </summary>
        /// <value>
        /// The filter criterion.
        /// </value>
        public IFlexListFilterCriteria Filter
        {
            get { return m_Filter; }
            // Setting goes through SetField, so a filter change raises "Filter" and bubbles up
            // through any owning collection.
            set { this.SetField<IFlexListFilterCriteria>(ref m_Filter, value, "Filter"); }
        }

        #endregion
    }
}
