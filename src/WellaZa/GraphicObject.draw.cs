using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace WellaZa
{
	public partial class GraphicObject
	{
		public int draw(Graphics g, double offsetX, double offsetY, double zoom, int drawMode)
		{
			if (Hidden)
				return	0;

			offsetX	+= this.X;
			offsetY	+= this.Y;
			double	x0 = 0, y0 = 0;
			Positions	pos;
			GraphicObject	obj = getDraggedObject(out x0, out y0, out pos);
			// While a drag is active in default mode, marked objects are drawn moved by the
			// offset, and their children with them; a marked object under a marked parent already
			// has the offset and does not add it again.
			bool	preMarked = false;
			for (GraphicObject pre = Pre; pre != null; pre = pre.Pre)
				preMarked |= pre.Marked;
			if (obj != null  &&  CurrentMode == Mode.Default  &&  Marked  &&  !preMarked)
			{
				offsetX	+= s_dragOffsetX;
				offsetY	+= s_dragOffsetY;
			}
			// Children are drawn before this object's own shapes, so the shapes appear on top.
			foreach (GraphicObject son in Successors)
				son.draw(g, offsetX, offsetY, zoom, drawMode);
			foreach (Shape shape in m_shapes)
				shape.draw(g, offsetX, offsetY, zoom, drawMode);

			// The rubber band is drawn only by the root, so it appears once, after everything
			// else.
			if (this.Pre == null  &&  CurrentMode == Mode.RubberBand)
			{
				RectShape rubber = new RectShape(s_rubberX, s_rubberY, s_rubberWidth, s_rubberHeight, DashStyle.Dot, Color.Black, Color.Transparent, 1);
				rubber.draw(g, offsetX, offsetY, zoom, drawMode);
			}

			return	0;
		}
	}
}
