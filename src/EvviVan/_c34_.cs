using System;
using System.Windows.Forms;

namespace EvviVan
{
	/// <summary>
	/// The diagram area at the top of the position-sensor panel: a double-buffered control the
	/// panel sizes and places; it draws only its background.
	/// </summary>
	public class _c34_ : UserControl
	{
		public _c34_()
		{
			this.DoubleBuffered = true;
		}
	}
}
