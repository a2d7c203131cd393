using System.Collections.Generic;
using System.Xml;

namespace ValdeVan.EvviVan.FlexList.Base
{
    /// <summary>
    /// A filter criterion or a group of filter criteria; enumerating yields the single criteria.
    /// </summary>
    public interface IFlexListFilterCriteria : IEnumerable<FlexListFilterCriterion>
    {
        bool MeetsCriteria(IFlexListObject testSubject);

        XmlElement Save(XmlDocument doc);

        string GetWildCardFilter(ref int counter);

        IFlexListFilterCriteria CreateCopy();

        bool IsEqualTo(IFlexListFilterCriteria other);
    }
}
