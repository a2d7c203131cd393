using System;
using System.Drawing;
using System.Windows.Forms;

namespace ScrollPanel
{
    /// <summary>
    /// Double-buffered auto-scroll panel for owner-drawn content: it repaints whole after every
    /// scroll, since its owner draws relative to AutoScrollPosition, and scrolls vertically on
    /// the mouse wheel also when the wheel reaches its parent (Update_v_scroll).
    /// </summary>
    public class ScrollPanel : DoubleBufferedCtrls.DoubleBufferedPanel
    {
        /// <summary>
        /// Scrolls by the wheel turn of e, three lines of 16 pixels a notch as the system does.
        /// </summary>
        public void Update_v_scroll(MouseEventArgs e)
        {
            if (e == null || !VerticalScroll.Visible) return;
            int step = SystemInformation.MouseWheelScrollLines * 16 * e.Delta / 120;
            Point pos = AutoScrollPosition;
            int y = -pos.Y - step;
            if (y < 0) y = 0;
            AutoScrollPosition = new Point(-pos.X, y);
            Invalidate();
        }

        protected override void OnScroll(ScrollEventArgs se)
        {
            base.OnScroll(se);
            Invalidate();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Takes the focus so that the wheel reaches this panel.
            Focus();
            base.OnMouseDown(e);
        }
    }
}
