/*
 * Routes a mouse press to visible children, rebuilding the event arguments with the point moved
 * into each child's frame, and stops once handled.
 */
using System.Windows.Forms;

namespace WellaZa
{
	public partial class GraphicObject
	{
		protected int OnMouseDownSuccs(MouseEventArgs args, ref bool handled)
		{
			int ret = 0;
			if (Hidden)
				return ret;
			foreach (GraphicObject obj in Successors)
			{
				if (obj.Hidden)
					continue;
				// Adding 0.5 before the int cast rounds positive values to the nearest pixel: 10 -
				// 3.4 + 0.5 = 7.1 gives 7.
				MouseEventArgs args2 = new MouseEventArgs(args.Button, args.Clicks, (int)(args.X - obj.X + 0.5), (int)(args.Y - obj.Y + 0.5), args.Delta);
				int result = obj.OnMouseDown_(args2, ref handled);
				if (result != 0)
					ret = result;
				if (handled)
					break;
			}
			return ret;
		}
		public virtual int OnMouseDown_(MouseEventArgs args, ref bool handled)
		{
			return OnMouseDownSuccs(args, ref handled);
		}
	}
}
