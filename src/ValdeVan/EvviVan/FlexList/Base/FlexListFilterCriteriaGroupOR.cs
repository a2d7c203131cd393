/*
 * A criteria group that lets a subject pass when any of its child criteria passes, and writes its
 * children as one parenthesized OR expression. Copying, saving under the or tag, and equality all
 * build on the base group. Equality first checks that the other side is also an OR group.
 */
using ValdeVan.Common;
using ValdeVan.Common.Extensions;
using System.Xml;
using System;

namespace ValdeVan.EvviVan.FlexList.Base
{
  public class FlexListFilterCriteriaGroupOR : FlexListFilterCriteriaGroup
  {
    public FlexListFilterCriteriaGroupOR()
    {
    }

    protected FlexListFilterCriteriaGroupOR(FlexListFilterCriteriaGroupOR filterGroup)
      : base(filterGroup)
    {
    }

    /// <summary>
    /// Stops at the first passing criterion. An empty group, or an exception thrown by any check,
    /// gives false.
    /// </summary>
    public override bool MeetsCriteria(IFlexListObject testSubject)
    {
      try
      {
        foreach (IFlexListFilterCriteria criteria in Criteria)
          if (criteria.MeetsCriteria(testSubject))
            return true;
      }
      catch (Exception)
      {
      }
      return false;
    }

    /// <summary>
    /// The counter is passed by reference through the children in order, so any advance made by one
    /// child is seen by the next. Children a and b give (a OR b), and an empty group gives ().
    /// </summary>
    public override string GetWildCardFilter(ref int nextFreeFakeVariableNo)
    {
      string progText = "(";

      foreach (IFlexListFilterCriteria criteria in Criteria)
      {
        if (progText.Length > 1)
          progText += " OR ";
        progText += criteria.GetWildCardFilter(ref nextFreeFakeVariableNo);
      }
      progText += ")";
      return progText;
    }


		public static string Tag = "or";

    public override IFlexListFilterCriteria CreateCopy()
    {
      return new FlexListFilterCriteriaGroupOR(this);
    }

		public override XmlElement Save(XmlDocument doc)
		{
		 return SaveCriteria(doc, Tag);
		}

		public override bool IsEqualTo(IFlexListFilterCriteria other)
		{
			try
			{
				// A group of any other type fails this cast and returns false before the base
				// comparison runs.
				FlexListFilterCriteriaGroupOR otherGroup = other as FlexListFilterCriteriaGroupOR;
				if (ReferenceEquals(null, otherGroup))
					return false;
				if (ReferenceEquals(this, otherGroup))
					return true;

				return base.IsEqualTo(otherGroup);
			}
			catch (Exception)
			{
			}
			return false;
		}
	}
}
