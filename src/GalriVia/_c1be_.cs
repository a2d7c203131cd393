/*
 * Holds a double-precision point and a tree of nested polygon contours. Each PolyNode owns one
 * contour, its children and its position among its parent's children. AddChild keeps parent and
 * index in step, which GetNext and GetNextSiblingUp need to walk the tree depth-first. PolyTree is
 * the root node and also lists nodes in allPolys.
 */
using System.Collections.Generic;

namespace GalriVia
{
	public struct DoublePoint
	{
		public double X;
		public double Y;
		public DoublePoint(double x = 0, double y = 0)
		{
			X = x; Y = y;
		}
		public DoublePoint(DoublePoint dp)
		{
			X = dp.X;
			Y = dp.Y;
		}
		public DoublePoint(_s3a_ ip)
		{
			X = ip.X;
			Y = ip.Y;
		}
	};

	//------------------------------------------------------------------------------
	// PolyTree & PolyNode classes
	//------------------------------------------------------------------------------

	public class PolyNode
	{
		internal PolyNode parentNode;
		internal List<_s3a_> polygon = new List<_s3a_>();
		internal int index;
		internal _f316e_ joinType;
		internal _f316f_ endType;
		internal List<PolyNode> children = new List<PolyNode>();
		/// <summary>
		/// Starts at true and flips once per ancestor. A top-level node under the tree has one
		/// ancestor and is not a hole, its children are holes, and so on.
		/// </summary>
		private bool IsHoleNode()
		{
			bool result = true;
			for (PolyNode polynode = this.parentNode; polynode != null; polynode = polynode.parentNode)
			{
				result = !result;
			}
			return result;
		}
		public int ChildCount
		{
			get
			{
				return this.children.Count;
			}
		}
		public List<_s3a_> Contour
		{
			get
			{
				return this.polygon;
			}
		}
		/// <summary>
		/// index must equal the child's position in children, because GetNextSiblingUp uses it to
		/// find the following sibling.
		/// </summary>
		internal void AddChild(PolyNode Child)
		{
			int count = this.children.Count;
			this.children.Add(Child);
			Child.parentNode = this;
			Child.index = count;
		}
		/// <summary>
		/// Takes one pre-order step: the first child, else the next sibling of this node or of the
		/// nearest ancestor that has one, and null after the last node.
		/// </summary>
		public PolyNode GetNext()
		{
			if (this.children.Count > 0)
				return this.children[0];
			else
				return GetNextSiblingUp();
		}
		internal PolyNode GetNextSiblingUp()
		{
			if (this.parentNode == null)
				return null;
			if (this.index == this.parentNode.children.Count - 1)
				return this.parentNode.GetNextSiblingUp();
			else
				return this.parentNode.children[this.index + 1];
		}

		public List<PolyNode> Children
		{
			get
			{
				return this.children;
			}
		}

		public PolyNode Parent
		{
			get
			{
				return this.parentNode;
			}
		}

		public bool IsHole
		{
			get
			{
				return IsHoleNode();
			}
		}
		public bool IsOpen { get; set; }
	}//Polynode

	public class PolyTree : PolyNode
	{
		/// <summary>
		/// The finalizer runs Clear, dropping the node references.
		/// </summary>
		~PolyTree()
		{
			Clear();
		}
		public void Clear()
		{
			for (int i = 0; i < allPolys.Count; i++)
				allPolys[i] = null;
			allPolys.Clear();
			children.Clear();
		}
		public PolyNode GetFirst()
		{
			if (children.Count > 0)
				return children[0];
			else
				return null;
		}
		/// <summary>
		/// Counts allPolys, minus one when the list is non-empty and its first entry is not the
		/// first top-level child.
		/// </summary>
		public int Total
		{
			get
			{
				int result = allPolys.Count;
				if (result > 0 && children[0] != allPolys[0]) result--;
				return result;
			}
		}

		internal List<PolyNode> allPolys = new List<PolyNode>();

	}
}
