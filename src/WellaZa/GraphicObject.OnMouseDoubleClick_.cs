/*
 * Routes a double click down the tree, shifting the point into each child's frame by subtracting
 * the child's X and Y, and stops at the first child that sets handled.
 */
namespace WellaZa
{
	public partial class GraphicObject
	{
		protected int OnMouseDoubleClickSuccs(double x, double y, ref bool handled)
		{
			int ret = 0;
			if (Hidden)
				return ret;
			foreach (GraphicObject obj in Successors)
			{
				if (obj.Hidden)
					continue;
				int result = obj.OnMouseDoubleClick_(x - obj.X, y - obj.Y, ref handled);
				if (result != 0)
					ret = result;
				if (handled)
					break;
			}
			return ret;
		}
		public virtual int OnMouseDoubleClick_(double x, double y, ref bool handled)
		{
			return OnMouseDoubleClickSuccs(x, y, ref handled);
		}
	}
}
