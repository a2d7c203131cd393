namespace ValdeVan.Common
{
	using System.Collections.Generic;

    /// <summary>
    /// Enumerating yields child Tree_&lt;T&gt; nodes, not their Data values.
    /// </summary>
    public interface Tree_<T> : IEnumerable<Tree_<T>>
    {
        T Data { get; set; }

        Tree_<T> Parent { get; set; }

        ICollection<Tree_<T>> Children { get; set; }

        bool IsRoot { get; }
		
        bool IsLeaf { get; }

        int Level { get; }

        Tree_<T> AddChild(T data);

        string ToString();
    }
}
