/*
 * A list of sort criteria that can be deep-copied, compared element by element, and saved to or
 * loaded from XML as one sort-by child element per criterion. Saving writes the entries in list
 * order, and loading appends them in document order.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using ValdeVan.Common;

namespace ValdeVan.EvviVan.FlexList.Base
{
  public class FlexListSortCriteriaList : List<FlexListSortCriteria>
  {
    private static class XmlDefinitions
    {
      public static string SortInfoEntry = "sort-by";
    }

    public FlexListSortCriteriaList()
      : base()
    {
    }

    protected FlexListSortCriteriaList(FlexListSortCriteriaList collection)
      : this()
    {
      // Each criterion is copied with CreateCopy, so editing the copy does not change the source
      // entries.
      for (int i = 0; i < collection.Count; i++)
        Add(collection[i].CreateCopy());
    }

		public FlexListSortCriteriaList CreateCopy()
		{
			return new FlexListSortCriteriaList(this);
		}

    public bool IsEqualTo(FlexListSortCriteriaList other)
    {
      try
      {
        if (ReferenceEquals(null, other))
          return false;

        if (ReferenceEquals(other, this))
          return true;

        if (Count != other.Count)
          return false;

        // Comparison is pairwise by position, so [a, b] and [b, a] are not equal.
        for (int i = 0; i < Count; i++)
          if (other[i].IsEqualTo(this[i]) == false)
            return false;

        return true;
      }
      catch (Exception)
      {
      }
      return false;
    }

    public bool Save(XmlNode listNode)
    {
      try
      {
        if (listNode == null || listNode.OwnerDocument == null)
          return false;

        for (int i = 0; i < Count; i++)
        {
          XmlNode sortCriteriaNode = listNode.OwnerDocument.CreateElement(XmlDefinitions.SortInfoEntry);
          // A criterion whose Save fails is left out, so the saved list can be shorter than this
          // one; the method still returns true.
          if (this[i].Save(sortCriteriaNode))
            listNode.AppendChild(sortCriteriaNode);
        }
        return true;
      }
      catch (Exception)
      {
      }
      return false;
    }

    public bool Load(XmlNode listNode)
    {
      try
      {
        if (listNode == null)
          return false;

        // The bare tag name selects only direct children. Load appends to the existing entries
        // without clearing them first.
        XmlNodeList sortCriteriaNodes = listNode.SelectNodes(XmlDefinitions.SortInfoEntry);
        if (sortCriteriaNodes != null
          && sortCriteriaNodes.Count > 0)
        {
          foreach (XmlNode collNode in sortCriteriaNodes)
          {
            // Each entry starts at column 0, then reads its column, direction and comparison type
            // from the node, using defaults for any missing attribute.
            FlexListSortCriteria sortCriteria = new FlexListSortCriteria(0);
            if (sortCriteria.Load(collNode))
              Add(sortCriteria);
          }
        }
        // Finding no sort-by children is not an error: the list is left as it was and true is
        // returned.
        return true;
      }
      catch (Exception)
      {
      }
      return false;
    }
  }
}
