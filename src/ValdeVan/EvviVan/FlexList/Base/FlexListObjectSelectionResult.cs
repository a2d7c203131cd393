/*
 * Exposes a selection result tree as the sequence of its root's direct children, the top-level
 * matches, leaving out the root node itself.
 */
using System.Collections;
using System.Collections.Generic;
using ValdeVan.Common;

namespace ValdeVan.EvviVan.FlexList.Base
{
    public class FlexListObjectSelectionResult : IEnumerable<ITree<IFlexListObject[]>>
    {
        private ITree<IFlexListObject[]> m_FlexListObjectTree;

        public FlexListObjectSelectionResult(ITree<IFlexListObject[]> flexListObjectTree) =>
            m_FlexListObjectTree = flexListObjectTree;


        #region IEnumerable<ITree>

        public IEnumerator<ITree<IFlexListObject[]>> GetEnumerator()
        {
            // A null tree yields an empty sequence instead of throwing.
            if (m_FlexListObjectTree != null)
            {
                foreach (ITree<IFlexListObject[]> node in m_FlexListObjectTree.Children)
                    yield return node;

                yield break;
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => this.GetEnumerator();

        #endregion
    }
}
