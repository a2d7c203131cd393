/*
 * A collection of properties keyed by name, where the first property added under a name is kept
 * and later ones with the same name are ignored. Items with a null or empty name are never stored.
 * Membership and removal also go by name alone, not by the property's other fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Policy;

namespace ValdeVan.EvviVan.FlexList.Base
{
  public class FlexListPropertiesCollection : ICollection<FlexListProperty>
  {
    public FlexListPropertiesCollection()
    {
    }

    /// <summary>
    /// Null input gives an empty collection. Each item goes through Add, so the duplicate and
    /// empty-name rules apply.
    /// </summary>
    public FlexListPropertiesCollection(IEnumerable<FlexListProperty> initialProperties)
    {
      if (initialProperties != null)
      {
        foreach (FlexListProperty property in initialProperties)
          Add(property);
      }
    }

    public void Add(FlexListProperty item)
    {
      try
      {
        if (item == null || string.IsNullOrEmpty(item.Name))
          return;

        // A duplicate name is dropped silently, so the stored entry keeps the first property's
        // display name, types and category.
        if (!m_PropertiesHash.ContainsKey(item.Name))
          m_PropertiesHash[item.Name] = item;
      }
      catch (Exception)
      {
      }
    }

    public void Clear()
    {
      m_PropertiesHash.Clear();
    }

    public bool Contains(FlexListProperty item)
    {
      try
      {
        if (item == null || string.IsNullOrEmpty(item.Name))
          return false;

        // Any property with the same name counts as contained, even when its other fields differ.
        return m_PropertiesHash.ContainsKey(item.Name);
      }
      catch (Exception)
      {
      }
      return false;
    }

    public void CopyTo(FlexListProperty[] array, int arrayIndex)
    {
      m_PropertiesHash.Values.CopyTo(array, arrayIndex);
    }

    public int Count => m_PropertiesHash.Count;

    public bool IsReadOnly => false;

    public bool Remove(FlexListProperty item)
    {
      try
      {
        if (item == null || string.IsNullOrEmpty(item.Name))
          return false;

        return m_PropertiesHash.Remove(item.Name);
      }
      catch (Exception)
      {
      }
      return false;
    }

    public IEnumerator<FlexListProperty> GetEnumerator() => m_PropertiesHash.Values.GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

    /// <summary>
    /// Uses the default string comparer, so names are matched case-sensitively.
    /// </summary>
    private readonly Dictionary<string, FlexListProperty> m_PropertiesHash = new Dictionary<string, FlexListProperty>();
  }
}
