/*
 * Handles mouse moves: while rubber band mode is active the root grows the band, then the move
 * goes to visible children in their own coordinates; a helper records the drag offset for the
 * dragged object.
 */
namespace WellaZa
{
	public partial class GraphicObject
	{
		protected int OnMoveDraggedObject(double x, double y)
		{
			double x0, y0;
			Positions pos;
			GraphicObject obj = getDraggedObject(out x0, out y0, out pos);
			if (obj == this)
			{
				// x0 and y0 are the drag start in this object's frame, so the offset is the
				// distance moved since the drag began.
				s_dragOffsetX	= x - x0;
				s_dragOffsetY	= y - y0;
				return 1;
			}
			return 0;
		}
		protected int OnMouseMoveSuccs(double x, double y, ref bool handled)
		{
			int ret = 0;
			if (Hidden)
				return ret;
			if (this.Pre == null  &&  CurrentMode == Mode.RubberBand)
			{
				UpdateRubberRect(x, y);
				ret = 1;
			}
			foreach (GraphicObject obj in Successors)
			{
				if (obj.Hidden)
					continue;
				int result = obj.OnMouseMove_(x - obj.X, y - obj.Y, ref handled);
				if (result != 0)
					ret = result;
				if (handled)
					break;
			}
			return ret;
		}
		public virtual int OnMouseMove_(double x, double y, ref bool handled)
		{
			return OnMouseMoveSuccs(x, y, ref handled);
		}
	}
}
