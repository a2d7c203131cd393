using System.Windows.Forms;

namespace DpiAwareToolStrip {
	/// <summary>
	/// This version adjusts the image scaling size if it is created while on a high-resolution monitor.
	/// </summary>
	public partial class DpiAwareToolStrip : ToolStrip {
		/// <summary>
		/// Scales the 16 px base icon size by DPI; at 144 DPI icons become 24x24. If the DPI cannot
		/// be read, the default size is kept.
		/// </summary>
		public DpiAwareToolStrip() {
			InitializeComponent();
			try {
				using (var graphics = this.CreateGraphics())
					this.ImageScalingSize = new System.Drawing.Size((int)(16 * graphics.DpiX / 96), (int)(16 * graphics.DpiY / 96));
			} catch { }
		}
	}
}
