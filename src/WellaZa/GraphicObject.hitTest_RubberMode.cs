/*
 * Maintains rubber band selection: the band is rebuilt from the drag start and the pointer, and
 * each object compares its absolute bounds with the band to update its flag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WellaZa
{
	public partial class GraphicObject
	{
		/// <summary>
		/// With start (10,10) and pointer (4,15) the band becomes x 4, y 10, width 6, height 5.
		/// </summary>
		void	UpdateRubberRect(double x, double y)
		{
			s_rubberX = (float)(x < s_dragStartX ? x : s_dragStartX);
			s_rubberY = (float)(y < s_dragStartY ? y : s_dragStartY);
			s_rubberWidth = (float)Math.Abs(x - s_dragStartX);
			s_rubberHeight = (float)Math.Abs(y - s_dragStartY);
		}
		/// <summary>
		/// Returns 1 only when the flag changes, after calling OnRubberMarkedChanged; a band that
		/// only touches an edge gives an empty intersection and counts as outside.
		/// </summary>
		public int		UpdateRubberMarked()
		{
			double x0 = 0, y0 = 0;
			ToAbsolute(ref x0, ref y0);
			
			if (	RectangleF.Intersect(	new RectangleF((float)s_rubberX, (float)s_rubberY, (float)s_rubberWidth, (float)s_rubberHeight),
									new RectangleF((float)x0, (float)y0, (float)this.Width, (float)this.Height)	).IsEmpty)
			{
				if (RubberMarked)
				{
					RubberMarked = false;
					OnRubberMarkedChanged();
					return 1;
				}
			}
			else
			{
				if (!RubberMarked)
				{
					RubberMarked = true;
					OnRubberMarkedChanged();
					return 1;
				}
			}
			return 0;
		}
		/// <summary>
		/// True only when Control is the one modifier held; Control with Shift gives false.
		/// </summary>
		public static bool		IsControlPressed()
		{
			return Control.ModifierKeys != Keys.Control ? false : true;
		}
		public static bool		IsShiftPressed()
		{
			return Control.ModifierKeys != Keys.Shift ? false : true;
		}
	}
}
