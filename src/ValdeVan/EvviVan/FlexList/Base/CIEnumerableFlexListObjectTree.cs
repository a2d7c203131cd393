/*
 * Flattens a tree of object arrays into one path per leaf. For each non-root leaf that the wrapped
 * tree's enumerator yields, it climbs parent links to just below the root and yields a new
 * GenericTree holding the first object of each node on that path, top first. A null tree yields
 * nothing.
 */
using System.Collections;
using System.Collections.Generic;
using ValdeVan.Common;

namespace ValdeVan.EvviVan.FlexList.Base
{
  public class CIEnumerableFlexListObjectTree : IEnumerable<ITree<IFlexListObject[]>>
  {
    public CIEnumerableFlexListObjectTree(ITree<IFlexListObject[]> flexListObjectTree)
    {
      m_FlexListObjectTree = flexListObjectTree;
    }

    public IEnumerator<ITree<IFlexListObject[]>> GetEnumerator()
    {
      if (m_FlexListObjectTree != null)
      {
        foreach (ITree<IFlexListObject[]> sequence in m_FlexListObjectTree)
        {
          // A root that is also a leaf is skipped, so a tree holding only its root yields nothing.
          if (sequence.IsLeaf && sequence.IsRoot == false)
          {
            List<IFlexListObject> sequenceData = new List<IFlexListObject>();
            ITree<IFlexListObject[]> currentNode = sequence;

            do
            {
              // Inserting at the front while climbing keeps the path top-down. For example, root,
              // then A, then leaf B gives [A.Data[0], B.Data[0]]. The root's own data is never
              // included.
              sequenceData.Insert(0, currentNode.Data[0]);
              currentNode = currentNode.Parent;
            }
            while (currentNode != null && currentNode.IsRoot == false);

            yield return new GenericTree<IFlexListObject[]>(sequenceData.ToArray());
          }
        }
      }
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }

    private ITree<IFlexListObject[]> m_FlexListObjectTree;
  }
}
