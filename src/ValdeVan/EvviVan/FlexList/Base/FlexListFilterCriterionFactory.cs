/*
 * Builds a filter tree from XML. An element named with the AND group's tag ("and") or the OR
 * group's tag becomes a group whose element children are loaded recursively; any other element is
 * loaded as a single criterion. A null node or any failure yields a default
 * FlexListFilterCriterion, which matches any non-null subject because its Property is empty.
 */
using System;
using System.Xml;
using ValdeVan.Common.Extensions;

namespace ValdeVan.EvviVan.FlexList.Base
{
    public static class FlexListFilterCriterionFactory
    {
        public static IFlexListFilterCriteria LoadFromXml(XmlNode node)
        {
            try
            {
                if (string.Equals(node.Name, FlexListFilterCriteriaGroupAND.Tag))
                {
                    var group = new FlexListFilterCriteriaGroupAND();
                    // Every child element becomes an entry; comments and text nodes are skipped. A
                    // child that cannot be loaded adds an empty criterion, which always matches.
                    foreach (XmlNode criteriaNode in node.ChildNodes)
                        if (criteriaNode is XmlElement)
                            group.Criteria.Add(LoadFromXml(criteriaNode));
                    return group;
                }

                if (string.Equals(node.Name, FlexListFilterCriteriaGroupOR.Tag))
                {
                    var group = new FlexListFilterCriteriaGroupOR();
                    foreach (XmlNode criteriaNode in node.ChildNodes)
                        if (criteriaNode is XmlElement)
                            group.Criteria.Add(LoadFromXml(criteriaNode));
                    return group;
                }

                var criteria = new FlexListFilterCriterion();
                // The node is non-null here, so Load succeeds unless it throws, and an element
                // with an unrecognised name still becomes a criterion.
                if (criteria.Load(node)) return criteria;
            }
            catch (Exception ex)
            {
            }

            return new FlexListFilterCriterion();
        }
    }
}
