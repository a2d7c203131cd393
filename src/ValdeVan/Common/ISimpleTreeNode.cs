namespace ValdeVan.Common
{
	using System.Collections.Generic;

    /// <summary>
    /// Enumerating yields child ISimpleTreeNode&lt;T&gt; nodes, not their Data values.
    /// </summary>
    public interface ISimpleTreeNode<T> : IEnumerable<ISimpleTreeNode<T>>
    {
        T Data { get; set; }

        ISimpleTreeNode<T> Parent { get; set; }

        ICollection<ISimpleTreeNode<T>> Children { get; set; }

        bool IsRoot { get; }
		
        bool IsLeaf { get; }

        int Level { get; }

        ISimpleTreeNode<T> AddChild(T data);

        string ToString();
    }
}
