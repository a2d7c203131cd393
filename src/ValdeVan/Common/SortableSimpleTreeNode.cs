/*
 * Tree node that keeps its children in a List so they can be reordered; CreateChild makes children
 * of the same class, so every level of a tree grown through AddChild can be sorted.
 */
using System;
using System.Collections.Generic;

namespace ValdeVan.Common
{
    public class SortableSimpleTreeNode<T> : SimpleTreeNode<T>
    {
        public SortableSimpleTreeNode(T data) : base(data) { }

        protected override System.Collections.Generic.ICollection<ISimpleTreeNode<T>> SetupChildren()
        {
            return new System.Collections.Generic.List<ISimpleTreeNode<T>>();
        }

        protected override ISimpleTreeNode<T> CreateChild(T data)
        {
            return new SortableSimpleTreeNode<T>(data) { Parent = this };
        }

        /// <summary>
        /// Sort children nodes
        /// </summary>
        /// <param name="level">0 - children level</param>
        /// <param name="comparer">node comparer</param>
        public void SortChildren(int level, IComparer<ISimpleTreeNode<T>> comparer)
        {
            try
            {
                // level counts down from this node: 0 sorts this node's own children, 1 sorts each
                // child's children and leaves this node's child order alone. A negative level or
                // null comparer does nothing.
                if (level < 0 || comparer == null)
                    return;

                // If Children has been replaced by a collection that is not a List, nothing is
                // sorted at this node.
                List<ISimpleTreeNode<T>> childrenList = this.Children as List<ISimpleTreeNode<T>>;
                if (childrenList != null)
                {
                    // List.Sort is unstable, so nodes the comparer rates equal may change places.
                    if (level == 0)
                        childrenList.Sort(comparer);
                    else
                    {
                        // A child of another node class makes this cast throw; the catch then ends
                        // the walk with only the siblings before it processed.
                        foreach (SortableSimpleTreeNode<T> childNode in childrenList)
                            childNode.SortChildren(level - 1, comparer);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
