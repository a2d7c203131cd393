/*
 * Contract for an enumerable set of FlexListFilterCriterion items that can test objects against
 * its criteria, describe the filter as text, save itself to XML, copy itself and compare itself
 * with another set.
 */
using System.Collections;
using System.Collections.Generic;
using ValdeVan.Common;

namespace ValdeVan.EvviVan.FlexList.Base
{
    public interface IFlexListSortPriorityCollection : IEnumerable<FlexListFilterCriterion>, IEnumerable
    {
        bool MeetsCriteria(IFlexListObject testSubject);
        string GetFilterInfo(ref int pos);
        System.Xml.XmlElement Save(System.Xml.XmlDocument doc);
        IFlexListSortPriorityCollection CreateCopy();
        bool IsEqualTo(IFlexListSortPriorityCollection other);
    }
}
