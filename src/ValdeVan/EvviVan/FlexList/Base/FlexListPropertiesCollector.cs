/*
 * Builds, per object class, the set of properties found for a selection of objects. Collect first
 * clears earlier results. It then gets a dummy object for each distinct class named in the
 * selection and seeds that class's set with the dummy's supported properties. Next it runs each
 * selection against the root and adds the supported properties of every result object whose class
 * was seeded. Results are read afterwards through GetPropertiesFor or ObjectClassProperties. A
 * rejected call leaves them empty, and a failed call can leave them partly filled.
 */
using ValdeVan.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValdeVan.EvviVan.FlexList.Base
{
  public class FlexListPropertiesCollector
  {
    public FlexListPropertiesCollector()
    {
    }

    /// <summary>
    /// Assigns a property list to each object class
    /// </summary>
    public bool Collect(FlexListObjectSelectionCollection objectSelection, IFlexListObject rootObject)
    {
      try
      {
        // Clearing before the argument checks means a rejected call also drops the previous
        // results.
        m_ObjectClassProperties.Clear();

        if (objectSelection == null || rootObject == null)
          return false;

        if (objectSelection.Count == 0)
          return false;

        CollectDummyObjectsForSelection(objectSelection, rootObject);
        CollectPropertiesFromObjects(objectSelection, rootObject);

        return true;
      }
      catch (Exception)
      {
      }
      return false;
    }

    /// <summary>
    /// A linear search comparing class names case-insensitively. It returns the first match, or
    /// null for an empty name, an unknown class or an error.
    /// </summary>
    public FlexListPropertiesCollection GetPropertiesFor(string objectClassName)
    {
      try
      {
        if (m_ObjectClassProperties != null
          && !string.IsNullOrEmpty(objectClassName))
        {
          foreach (KeyValuePair<FlexListObjectClass, FlexListPropertiesCollection> objClassAndProps in m_ObjectClassProperties)
            if (string.Equals(objClassAndProps.Key.Name, objectClassName, StringComparison.OrdinalIgnoreCase))
              return objClassAndProps.Value;
        }
      }
      catch (Exception)
      {
      }
      return null;
    }


    #region Public properties

    public Dictionary<FlexListObjectClass, FlexListPropertiesCollection> ObjectClassProperties => m_ObjectClassProperties;

    #endregion

    #region Private methods

    private void CollectDummyObjectsForSelection(FlexListObjectSelectionCollection objectSelection, IFlexListObject rootObject)
    {
      IList<string> objectClasses = objectSelection.GetDistinctListOfObjectClasses();

      foreach (string objClassName in objectClasses)
      {
        IFlexListObject dummyObject = rootObject.GetDummyObjectFor(new FlexListObjectClassQuery(objClassName));
        if (dummyObject != null)
          m_ObjectClassProperties.Add(dummyObject.ObjectClass, new FlexListPropertiesCollection(dummyObject.GetSupportedProperties()));
      }
    }

    private void CollectPropertiesFromObjects(FlexListObjectSelectionCollection objectSelection, IFlexListObject rootObject)
    {
      foreach (FlexListObjectSelection singleSelection in objectSelection)
      {
        ITree<IFlexListObject[]> resultRootSequence = singleSelection.SelectObjects(rootObject, true, true, null);

        // Each node the result tree yields is handled alike by reading the first object in its
        // array. Objects whose class got no dummy object have no seeded set and are skipped.
        foreach (ITree<IFlexListObject[]> sequence in resultRootSequence)
        {
          FlexListPropertiesCollection properties = GetPropertiesFor(sequence.Data[0].ObjectClass);
          if (properties != null)
            CollectFromObject(properties, sequence.Data[0].GetSupportedProperties());
        }
      }
    }

    /// <summary>
    /// Exact key lookup using the class type's own equality, unlike the public overload, which
    /// compares names.
    /// </summary>
    private FlexListPropertiesCollection GetPropertiesFor(FlexListObjectClass flexListObjectClass)
    {
      if (m_ObjectClassProperties.TryGetValue(flexListObjectClass, out FlexListPropertiesCollection avaliableProperties))
        return avaliableProperties;

      return null;
    }

    private void CollectFromObject(FlexListPropertiesCollection propertyList, IEnumerable<FlexListProperty> supportedProperties)
    {
      // Matching is by name, so a property already present keeps the fields it was first stored
      // with.
      foreach (FlexListProperty property in supportedProperties)
        if (propertyList.Contains(property) == false)
          propertyList.Add(property);
    }

    #endregion

    private Dictionary<FlexListObjectClass, FlexListPropertiesCollection> m_ObjectClassProperties  = new Dictionary<FlexListObjectClass, FlexListPropertiesCollection>();
  }
}
