using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvviVan
{
    /// <summary>
    /// Tab control whose tabs carry a close button (the image in _f1e2b_) at their right end. A
    /// click on it raises TabCloseClicked with the index of the tab; the tab itself is left to the
    /// handler. The owner sets DrawMode to OwnerDrawFixed so the tabs are drawn here.
    /// </summary>
    public class ClosableTabControl : TabControl
    {
        public delegate void TabCloseEventHandler(object sender, TabCloseEventArgs e);

        public class TabCloseEventArgs : EventArgs
        {
            public int Index;

            public TabCloseEventArgs(int index)
            {
                Index = index;
            }
        }

        public event TabCloseEventHandler TabCloseClicked;

        private Image closeImage;

        public Image _f1e2b_
        {
            get { return closeImage; }
            set { closeImage = value; Invalidate(); }
        }

        /// <summary>
        /// Sets the text of a tab. With room_for_button the text is padded with blanks so the
        /// close button fits behind it.
        /// </summary>
        public void _f1e2d_(TabPage page, string text, bool room_for_button)
        {
            if (page == null) return;
            if (room_for_button && closeImage != null)
            {
                int blank = Math.Max(1, TextRenderer.MeasureText(" ", Font).Width);
                int count = (closeImage.Width + 4) / blank + 1;
                text = text + new string(' ', count);
            }
            page.Text = text;
        }

        private Rectangle CloseRect(int index)
        {
            Rectangle tab = GetTabRect(index);
            if (closeImage == null) return Rectangle.Empty;
            int w = Math.Min(closeImage.Width, tab.Height - 4);
            int h = Math.Min(closeImage.Height, tab.Height - 4);
            return new Rectangle(tab.Right - w - 3, tab.Top + (tab.Height - h) / 2, w, h);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            if (e.Index < 0 || e.Index >= TabPages.Count) return;
            Rectangle tab = GetTabRect(e.Index);
            bool selected = e.Index == SelectedIndex;
            using (Brush back = new SolidBrush(selected ? SystemColors.Window : SystemColors.Control))
                e.Graphics.FillRectangle(back, tab);
            Rectangle close = CloseRect(e.Index);
            Rectangle textRect = tab;
            if (close != Rectangle.Empty) textRect.Width = Math.Max(0, close.Left - tab.Left);
            TextRenderer.DrawText(e.Graphics, TabPages[e.Index].Text.TrimEnd(), Font, textRect, SystemColors.ControlText,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            if (close != Rectangle.Empty)
                e.Graphics.DrawImage(closeImage, close);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Left || closeImage == null) return;
            for (int i = 0; i < TabPages.Count; i++)
            {
                if (CloseRect(i).Contains(e.Location))
                {
                    if (TabCloseClicked != null) TabCloseClicked(this, new TabCloseEventArgs(i));
                    return;
                }
            }
        }
    }
}
