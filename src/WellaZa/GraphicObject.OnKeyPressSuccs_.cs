/*
 * Passes a key press to visible children in list order and stops once one sets handled; the last
 * nonzero result from any visited child is returned.
 */
using System.Windows.Forms;

namespace WellaZa
{
	public partial class GraphicObject
	{
		protected int OnKeyPressSuccs(KeyPressEventArgs e, ref bool handled)
		{
			int ret = 0;
			if (Hidden)
				return ret;
			foreach (GraphicObject obj in Successors)
			{
				if (obj.Hidden)
					continue;
				int result = obj.HandleKeyPress(e, ref handled);
				if (result != 0)
					ret = result;
				if (handled)
					break;
			}
			return ret;
		}
		public virtual int HandleKeyPress(KeyPressEventArgs e, ref bool handled)
		{
			return OnKeyPressSuccs(e, ref handled);
		}
	}
}
