using System.Collections.Generic;

namespace ValdeVan.Common
{
    /// <summary>
    /// Represents a base class of generic simple node for generic tree
    /// </summary>
    /// <typeparam name="T">An element of node</typeparam>
    public class SimpleTreeNode<T> : ISimpleTreeNode<T>, IEnumerable<ISimpleTreeNode<T>>
    {
        /// <summary>
        /// Gets or sets a element of node
        /// </summary>
        public T Data { get; set; }

        /// <summary>
        /// Gets or sets a parent of node
        /// </summary>
        public ISimpleTreeNode<T> Parent { get; set; }

        /// <summary>
        /// Gets or sets a collection children of node
        /// </summary>
        public ICollection<ISimpleTreeNode<T>> Children { get; set; }

        /// <summary>
        /// Gets a value indicating whether the node is root
        /// </summary>
        public bool IsRoot { get { return this.Parent == null; } }

        /// <summary>
        /// Gets a value indicating whether the node is leav
        /// </summary>
        public bool IsLeaf { get { return this.Children.Count == 0; } }

        /// <summary>
        /// Gets a level of node in tree where root node is level 0
        /// </summary>
        public int Level
        {
            // Walks the parent chain on every call, so cost grows with depth; a grandchild of the
            // root returns 2.
            get
            {
                if (this.IsRoot)
                    return 0;
                return this.Parent.Level + 1;
            }
        }

        /// <summary>
        /// Creates new instance of node with specified element
        /// </summary>
        /// <param name="data">An element of node</param>
        public SimpleTreeNode(T data)
        {
            this.Data = data;
            // SetupChildren is virtual and runs from this constructor before any subclass
            // constructor body, so overrides must not rely on subclass fields.
            this.Children = this.SetupChildren();
        }

        /// <summary>
        /// Creates new collection children of node. Override to create other collection for node
        /// default is LinkedList
        /// </summary>
        protected virtual ICollection<ISimpleTreeNode<T>> SetupChildren()
        {
            //default is LinkedList
            return new LinkedList<ISimpleTreeNode<T>>();
        }

        /// <summary>
        /// Create new Node with element and add to children collection
        /// </summary>
        /// <param name="data">An element of new node</param>
        public ISimpleTreeNode<T> AddChild(T data)
        {
            // Going through CreateChild lets subclasses add their own node type with Parent
            // already set.
            ISimpleTreeNode<T> child = this.CreateChild(data);
            this.Children.Add(child);
            return child;
        }

        /// <summary>
        /// Creates new node with specified element and sets the parent node
        /// </summary>
        /// <param name="data">An element of new node</param>
        protected virtual ISimpleTreeNode<T> CreateChild(T data)
        {
            return new SimpleTreeNode<T>(data) { Parent = this };
        }

        /// <summary>
        /// Gets a string representation of node
        /// </summary>
        public override string ToString()
        {
            // For value types Data is never null, so only reference and nullable types reach this
            // branch.
            if (this.Data == null)
                return "[data null]";
            return this.Data.ToString();
        }

        #region IEnumerable<T> Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        /// <summary>
        /// Gets a enumerator of this node followed by all its descendants
        /// </summary>
        public IEnumerator<ISimpleTreeNode<T>> GetEnumerator()
        {
            // Pre-order, depth first: a root with children A (holding A1) and B yields root, A,
            // A1, B. Each level adds a nested iterator, so deep trees cost more per item.
            yield return this;
            // Changing Children while enumerating throws from the underlying collection.
            foreach (var node in this.Children)
            {
                foreach (var child in node)
                {
                    yield return (child);
                }
            }
        }

        #endregion
    }
}
