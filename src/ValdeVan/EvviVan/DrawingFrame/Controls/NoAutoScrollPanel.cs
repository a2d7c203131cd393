/*
 * A double-buffered panel that keeps its scroll position when a child control becomes active.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ValdeVan.EvviVan.DrawingFrame.Controls
{
	/// <summary>
	/// スクロールの制御機能を強化した Panel コントロールです。
	/// </summary>
	public class NoAutoScrollPanel : Panel
	{
		public NoAutoScrollPanel()
		{
			// Double buffering draws each repaint off-screen first, which reduces flicker.
			this.DoubleBuffered = true;
		}

		protected override Point ScrollToControl(Control activeControl)
		{
			// マウスイベントを受けるコントロールがアクティブ化されて
			// スクロールが発生することがないように、
			// 現在のスクロール位置を返し続ける。
			return this.DisplayRectangle.Location; 
		}
	}
}
