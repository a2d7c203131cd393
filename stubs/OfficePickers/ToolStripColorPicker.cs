// Stand-in for OfficePickers.ColorPicker.ToolStripColorPicker (the OfficePickers library): a tool
// strip split button that picks a colour. Only the members TableFormattingToolstrip calls; written
// from that caller, not the library's code.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OfficePickers.ColorPicker
{
    /// <summary>How the button shows the chosen colour.</summary>
    public enum ToolStripColorPickerDisplayType
    {
        /// <summary>The image with a bar of the chosen colour below it.</summary>
        UnderLineAndImage
    }

    /// <summary>
    /// A split button: the button part re-applies the current colour (ButtonPortionClicked), the
    /// drop-down offers a palette, "no colour" and a colour dialog (SelectedColorChanged).
    /// </summary>
    public class ToolStripColorPicker : ToolStripSplitButton
    {
        private static readonly Color[] s_Palette =
        {
            Color.Black, Color.DimGray, Color.Gray, Color.DarkGray, Color.Silver, Color.LightGray, Color.WhiteSmoke, Color.White,
            Color.DarkRed, Color.Red, Color.Orange, Color.Yellow, Color.YellowGreen, Color.Green, Color.DarkGreen, Color.Olive,
            Color.Teal, Color.Cyan, Color.LightBlue, Color.Blue, Color.DarkBlue, Color.Navy, Color.Purple, Color.Magenta,
            Color.Brown, Color.Chocolate, Color.Tan, Color.Pink, Color.Salmon, Color.Gold, Color.LightGreen, Color.SkyBlue
        };

        private Color m_Color = Color.Black;
        private readonly ToolStripMenuItem m_NoColorItem;
        private readonly ToolStripMenuItem m_MoreColorsItem;

        public ToolStripColorPicker()
        {
            ToolStripDropDownMenu menu = new ToolStripDropDownMenu { ShowImageMargin = true };
            foreach (Color color in s_Palette)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(color.Name, CreateSwatch(color)) { Tag = color };
                item.Click += PaletteItem_Click;
                menu.Items.Add(item);
            }
            menu.Items.Add(new ToolStripSeparator());
            m_NoColorItem = new ToolStripMenuItem("No color") { Tag = Color.Transparent, Visible = false };
            m_NoColorItem.Click += PaletteItem_Click;
            menu.Items.Add(m_NoColorItem);
            m_MoreColorsItem = new ToolStripMenuItem("More colors...");
            m_MoreColorsItem.Click += MoreColorsItem_Click;
            menu.Items.Add(m_MoreColorsItem);
            DropDown = menu;

            ButtonClick += (s, e) => OnButtonPortionClicked(EventArgs.Empty);
        }

        /// <summary>Raised when a colour is chosen from the drop-down.</summary>
        public event EventHandler SelectedColorChanged;

        /// <summary>Raised when the button part (not the arrow) is clicked.</summary>
        public event EventHandler ButtonPortionClicked;

        /// <summary>The callers leave the tool tip alone (false).</summary>
        public bool AddColorNameToToolTip { get; set; }

        public ToolStripColorPickerDisplayType ButtonDisplayStyle { get; set; }

        public string MoreColorsButtonText
        {
            get { return m_MoreColorsItem.Text; }
            set { m_MoreColorsItem.Text = value; }
        }

        public string NoColorButtonText
        {
            get { return m_NoColorItem.Text; }
            set { m_NoColorItem.Text = value; }
        }

        public bool ShowNoColorButton
        {
            get { return m_NoColorItem.Visible; }
            set { m_NoColorItem.Visible = value; }
        }

        /// <summary>The chosen colour (Transparent for "no colour").</summary>
        public Color Color
        {
            get { return m_Color; }
            set
            {
                m_Color = value;
                Invalidate();
            }
        }

        protected virtual void OnSelectedColorChanged(EventArgs e)
        {
            EventHandler handler = SelectedColorChanged;
            if (handler != null)
                handler(this, e);
        }

        protected virtual void OnButtonPortionClicked(EventArgs e)
        {
            EventHandler handler = ButtonPortionClicked;
            if (handler != null)
                handler(this, e);
        }

        private void PaletteItem_Click(object sender, EventArgs e)
        {
            Color = (Color)((ToolStripItem)sender).Tag;
            OnSelectedColorChanged(EventArgs.Empty);
        }

        private void MoreColorsItem_Click(object sender, EventArgs e)
        {
            using (ColorDialog dialog = new ColorDialog { Color = m_Color, FullOpen = true })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    Color = dialog.Color;
                    OnSelectedColorChanged(EventArgs.Empty);
                }
            }
        }

        private static Image CreateSwatch(Color color)
        {
            Bitmap bitmap = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                using (Brush brush = new SolidBrush(color))
                    g.FillRectangle(brush, 1, 1, 14, 14);
                g.DrawRectangle(Pens.Gray, 1, 1, 13, 13);
            }
            return bitmap;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle bounds = ButtonBounds;
            const int barHeight = 4;
            Rectangle bar = new Rectangle(bounds.X + 3, bounds.Bottom - barHeight - 2, Math.Max(0, bounds.Width - 6), barHeight);
            if (m_Color.A == 0)
                e.Graphics.DrawRectangle(Pens.Gray, bar.X, bar.Y, bar.Width - 1, bar.Height - 1);
            else
                using (Brush brush = new SolidBrush(m_Color))
                    e.Graphics.FillRectangle(brush, bar);
        }
    }
}
