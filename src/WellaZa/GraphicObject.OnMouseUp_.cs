/*
 * Ends a mouse press: the shared drag offset is reset on every call, even for hidden objects, and
 * the release then goes to visible children with the point shifted and rounded into each child's
 * frame, stopping once handled.
 */
using System.Windows.Forms;

namespace WellaZa
{
	public partial class GraphicObject
	{
		protected int OnMouseUpSuccs(MouseEventArgs args, ref bool handled)
		{
			s_dragOffsetX	= 0;
			s_dragOffsetY	= 0;
			int ret = 0;
			if (Hidden)
				return ret;
			foreach (GraphicObject child in Successors)
			{
				if (child.Hidden)
					continue;
				MouseEventArgs childArgs = new MouseEventArgs(args.Button, args.Clicks, (int)(args.X - child.X + 0.5), (int)(args.Y - child.Y + 0.5), args.Delta);
				int result = child.OnMouseUp_(childArgs, ref handled);
				if (result != 0)
					ret = result;
				if (handled)
					break;
			}
			return ret;
		}
		public virtual int OnMouseUp_(MouseEventArgs args, ref bool handled)
		{
			return OnMouseUpSuccs(args, ref handled);
		}
	}
}
