namespace ValdeVan.Common
{
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// A node of a generic tree whose nodes carry data; enumerating yields this node and then
    /// all its descendants (pre-order).
    /// </summary>
    public interface ITree<T> : IEnumerable<ITree<T>>
    {
        T Data { get; set; }

        ITree<T> Parent { get; set; }

        ICollection<ITree<T>> Children { get; }

        bool IsRoot { get; }

        bool IsLeaf { get; }

        /// <summary>
        /// Depth of the node: 0 for the root, 1 for its children and so on.
        /// </summary>
        int Level { get; }

        /// <summary>
        /// True for the node that starts the tree (it has no parent).
        /// </summary>
        bool IsEndNode { get; }

        /// <summary>
        /// True when the node holds its own content only (no child nodes below it).
        /// </summary>
        bool ContentIsOk { get; }

        /// <summary>
        /// Adds a child node holding the given data.
        /// </summary>
        ITree<T> AddData(T data);
    }

    /// <summary>
    /// Default tree node implementation.
    /// </summary>
    public class GenericTree<T> : ITree<T>
    {
        private readonly List<ITree<T>> m_Children = new List<ITree<T>>();

        public GenericTree(T data)
        {
            this.Data = data;
        }

        public T Data { get; set; }

        public ITree<T> Parent { get; set; }

        public ICollection<ITree<T>> Children { get { return m_Children; } }

        public bool IsRoot { get { return this.Parent == null; } }

        public bool IsLeaf { get { return m_Children.Count == 0; } }

        public int Level { get { return this.IsRoot ? 0 : this.Parent.Level + 1; } }

        public bool IsEndNode { get { return this.IsRoot; } }

        public bool ContentIsOk { get { return this.IsLeaf; } }

        public ITree<T> AddData(T data)
        {
            GenericTree<T> child = new GenericTree<T>(data);
            child.Parent = this;
            m_Children.Add(child);
            return child;
        }

        public IEnumerator<ITree<T>> GetEnumerator()
        {
            yield return this;
            foreach (ITree<T> node in m_Children)
            {
                foreach (ITree<T> child in node)
                    yield return child;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
