/*
 * Keeps the sub-selections of a selection in a list and turns any change to the list, or to a
 * contained selection's properties, into one parameterless CollectionChanged event.
 * FlexListObjectSelection answers its own SubSelections event by raising PropertyChanged for
 * "SubSelections", so a change deep in a nested selection travels up through each level's
 * collection. The class also walks its selections to build a tree of object classes or a flat list
 * of class names.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ValdeVan.Common;

namespace ValdeVan.EvviVan.FlexList.Base
{
    /// <summary>
    /// Flex-List object selection collection.
    /// </summary>
    public class FlexListObjectSelectionCollection : IList<FlexListObjectSelection>, INotifyCollectionChanged
    {
        /// <summary>
        /// Backing list, mutated only through this class's members, so each membership change stays
        /// paired with a subscription change on the item.
        /// </summary>
        private IList<FlexListObjectSelection> m_ObjectSelections;

        public FlexListObjectSelectionCollection()
        {
            m_ObjectSelections = new List<FlexListObjectSelection>();
        }


        #region IList<FlexListObjectSelection>

        public int IndexOf(FlexListObjectSelection item) => m_ObjectSelections.IndexOf(item);

        public void Insert(int index, FlexListObjectSelection item)
        {
            m_ObjectSelections.Insert(index, item);
            // Subscribing each item means a later property change on this selection also surfaces
            // as CollectionChanged.
            item.PropertyChanged += new PropertyChangedEventHandler(OnItemPropertyChanged);
            OnCollectionChanged();
        }

        public void RemoveAt(int index)
        {
            FlexListObjectSelection item = m_ObjectSelections[index];
            m_ObjectSelections.RemoveAt(index);
            // Unsubscribing with a new delegate works because delegates compare equal by target
            // and method, so this removes the handler added in Insert or Add.
            item.PropertyChanged -= new PropertyChangedEventHandler(OnItemPropertyChanged);
            OnCollectionChanged();
        }

        public FlexListObjectSelection this[int index]
        {
            get
            {
                return m_ObjectSelections[index];
            }
            set
            {
                // Null old or new values are tolerated: only non-null entries are unsubscribed or
                // subscribed, while CollectionChanged is raised either way.
                if (m_ObjectSelections[index] != null)
                    m_ObjectSelections[index].PropertyChanged -= new PropertyChangedEventHandler(OnItemPropertyChanged);
                m_ObjectSelections[index] = value;
                if (value != null)
                    m_ObjectSelections[index].PropertyChanged += new PropertyChangedEventHandler(OnItemPropertyChanged);
                OnCollectionChanged();
            }
        }

        #endregion

        #region ICollection<FlexListObjectSelection>

        public void Add(FlexListObjectSelection item)
        {
            m_ObjectSelections.Add(item);
            // Adding the same selection twice subscribes twice, so one property change then raises
            // CollectionChanged twice, and Remove drops only one copy and one subscription.
            item.PropertyChanged += new PropertyChangedEventHandler(OnItemPropertyChanged);
            OnCollectionChanged();
        }

        public void Clear()
        {
            // Handlers are detached while the items are still reachable, and a single
            // CollectionChanged is raised for the whole clear.
            for (int index = 0; index < m_ObjectSelections.Count; index++)
                m_ObjectSelections[index].PropertyChanged -= new PropertyChangedEventHandler(OnItemPropertyChanged);
            m_ObjectSelections.Clear();
            OnCollectionChanged();
        }

        public bool Contains(FlexListObjectSelection item) => m_ObjectSelections.Contains(item);

        public void CopyTo(FlexListObjectSelection[] array, int arrayIndex) => m_ObjectSelections.CopyTo(array, arrayIndex);

        public int Count => m_ObjectSelections.Count;

        public bool IsReadOnly => m_ObjectSelections.IsReadOnly;

        public bool Remove(FlexListObjectSelection item)
        {
            bool removed = m_ObjectSelections.Remove(item);
            if (removed)
                item.PropertyChanged -= new PropertyChangedEventHandler(OnItemPropertyChanged);
            // Raised whether or not the item was found.
            OnCollectionChanged();
            return removed;
        }

        #endregion

        #region IEnumerable<FlexListObjectSelection>

        public IEnumerator<FlexListObjectSelection> GetEnumerator() => m_ObjectSelections.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();

        #endregion

        #region Change notification

        public event EventHandler CollectionChanged;

        /// <summary>
        /// Copying the handler to a local keeps the null check and the call on the same delegate.
        /// </summary>
        protected virtual void OnCollectionChanged()
        {
            EventHandler handler = CollectionChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        private void OnItemPropertyChanged(object sender, EventArgs e) => OnCollectionChanged();

        #endregion


        #region Selection evaluation

        /// <summary>
        /// Generates a list of object class names that are used in the selection collection.
        /// </summary>
        /// <param name="rootObject">The root FlexList object.</param>
        /// <returns>An abstract FlexList object-class representation.</returns>
        public ITree<FlexListObjectClass> GetObjectClassDefinitions(IFlexListObject rootObject)
        {
            // The root node holds null data and only groups one child tree per top-level
            // selection.
            ITree<FlexListObjectClass> result = new GenericTree<FlexListObjectClass>(null);

            try
            {
                foreach (FlexListObjectSelection selection in this.m_ObjectSelections)
                {
                    // A selection whose call returns null, which happens after it catches an
                    // exception, is left out.
                    ITree<FlexListObjectClass> subResult = selection.CreateAbstractSelectionResult(rootObject, includeSubSelections: true);
                    if (subResult != null)
                    {
                        result.Children.Add(subResult);
                        subResult.Parent = result;
                    }
                }
            }
            catch (Exception ex) { }

            return result;
        }

        /// <summary>
        /// Generates a distinct list of object class names that are used in the selection collection.
        /// </summary>
        /// <returns>List of class names.</returns>
        public IList<string> GetDistinctListOfObjectClasses()
        {
            // Names are collected depth-first, a parent before its sub-selections, keeping the
            // first occurrence: top selections A (with subs B and A) and B give [A, B].
            IList<string> result = new List<string>();

            try
            {
                foreach (FlexListObjectSelection sel in this.m_ObjectSelections)
                    this.CreateClassList(result, sel);
            }
            catch (Exception ex) { }

            return result;
        }

        private void CreateClassList(IList<string> objectClasses, FlexListObjectSelection selection)
        {
            if (objectClasses.Contains(selection.ObjectClass) == false)
                objectClasses.Add(selection.ObjectClass);

            foreach (FlexListObjectSelection subSelection in selection.SubSelections)
                this.CreateClassList(objectClasses, subSelection);
        }

        #endregion
    }
}
