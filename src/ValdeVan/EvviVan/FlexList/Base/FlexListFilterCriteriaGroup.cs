/*
 * Base for filter groups holding an ordered list of child criteria, which may themselves be
 * groups, forming a tree. Copying, saving and comparing walk the children in list order, and
 * enumeration flattens the tree into its leaf criteria. Subclasses supply the matching logic, the
 * wildcard filter text and the element name passed to SaveCriteria.
 */
namespace ValdeVan.EvviVan.FlexList.Base
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Xml;

  public abstract class FlexListFilterCriteriaGroup : IFlexListFilterCriteria, IEnumerable<FlexListFilterCriterion>
  {
    public List<IFlexListFilterCriteria> Criteria;
    
    public FlexListFilterCriteriaGroup()
    {
      this.Criteria = new List<IFlexListFilterCriteria>();
    }

    /// <summary>
    /// Deep copy through each child's CreateCopy; if one throws, the copies made so far are kept
    /// and the remaining children are dropped.
    /// </summary>
    protected FlexListFilterCriteriaGroup(FlexListFilterCriteriaGroup filterGroup)
      : this() 
    {
      try
      {
        foreach (IFlexListFilterCriteria criterion in filterGroup.Criteria)
        {
          this.Criteria.Add(criterion.CreateCopy());
        }
      }
      catch (Exception)
      {
        // ignore errors
      }
    }

    public abstract bool MeetsCriteria(IFlexListObject testSubject);

    public abstract XmlElement Save(XmlDocument doc);

    /// <summary>
    /// Returns null for a null document or an empty name; if a child throws while saving, the loop
    /// stops and the partly filled element is still returned.
    /// </summary>
    protected XmlElement SaveCriteria(XmlDocument doc, string groupName)
    {
      if (ReferenceEquals(doc, null) || string.IsNullOrEmpty(groupName))
      {
        return null;
      }

      XmlElement node = doc.CreateElement(groupName);
      try
      {
        foreach (IFlexListFilterCriteria criterion in this.Criteria)
        {
          XmlElement element = criterion.Save(node.OwnerDocument);
          node.AppendChild(element);
        }
      }
      catch (Exception)
      {
        // ignore errors
      }

      return node;
    }

    public abstract string GetWildCardFilter(ref int bracketCounter);

    public abstract IFlexListFilterCriteria CreateCopy();

    public virtual bool IsEqualTo(IFlexListFilterCriteria other)
    {
      try
      {
        FlexListFilterCriteriaGroup node = other as FlexListFilterCriteriaGroup;
        if (ReferenceEquals(null, node))
        {
          return false;
        }

        if (ReferenceEquals(this, node))
        {
          return true;
        }

        // Order matters: the same children in a different order compare unequal.
        if (this.Criteria.Count != node.Criteria.Count)
        {
          return false;
        }

        for (int i = 0; i < this.Criteria.Count; i++)
        {
          if (!this.Criteria[i].IsEqualTo(node.Criteria[i]))
          {
            return false;
          }
        }

        return true;
      }
      catch (Exception)
      {
        // ignore errors
      }

      return false;
    }

    /// <summary>
    /// Walks each child's own enumeration, so nested groups yield their leaves depth-first in list
    /// order.
    /// </summary>
    public virtual IEnumerator<FlexListFilterCriterion> GetEnumerator()
    {
      foreach (IFlexListFilterCriteria criterium in this.Criteria)
      {
        foreach (FlexListFilterCriterion result in criterium)
        {
          yield return result;
        }
      }
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return this.GetEnumerator();
    }
  }
}
