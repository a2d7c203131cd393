using System;
using System.Drawing;
using System.Windows.Forms;

namespace ImagePreview
{
    /// <summary>
    /// Picture box of the picture preview. The host sets how an imported picture would be placed
    /// (scale, offset, AutoZoom) and its grid; the box draws the calculated grid (CalculatedGrid
    /// divisions across the box, 10 when 0), its lines TransparencyMax percent transparent.
    /// UpdateImageSections draws the box again.
    /// </summary>
    public class SectionPictureBox : Control
    {
        uint transparencyMax;
        bool showCalculatedGrid;
        int calculatedGrid;

        public SectionPictureBox()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw
                | ControlStyles.UserPaint, true);
        }

        public uint TransparencyMin { get; set; }

        public uint TransparencyMax
        {
            get { return transparencyMax; }
            set { transparencyMax = Math.Min(100u, value); Invalidate(); }
        }

        public bool ShowImportedGrid { get; set; }

        public int ImportedGrid { get; set; }

        public bool ShowCalculatedGrid
        {
            get { return showCalculatedGrid; }
            set { showCalculatedGrid = value; Invalidate(); }
        }

        public int CalculatedGrid
        {
            get { return calculatedGrid; }
            set { calculatedGrid = value; Invalidate(); }
        }

        public double OffsetX { get; set; }

        public double OffsetY { get; set; }

        public double ScaleX { get; set; }

        public double ScaleY { get; set; }

        public bool AutoZoom { get; set; }

        public void UpdateImageSections()
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            Graphics g = pe.Graphics;
            g.Clear(BackColor);
            if (showCalculatedGrid)
            {
                int divisions = calculatedGrid > 0 ? calculatedGrid : 10;
                float w = ClientSize.Width - 1, h = ClientSize.Height - 1;
                using (Pen pen = new Pen(Color.FromArgb((int)(255 * (1f - transparencyMax / 100f)), Color.Gray)))
                    for (int i = 0; i <= divisions; i++)
                    {
                        g.DrawLine(pen, w * i / divisions, 0, w * i / divisions, h);
                        g.DrawLine(pen, 0, h * i / divisions, w, h * i / divisions);
                    }
            }
            // Paint handlers of the owner draw last.
            base.OnPaint(pe);
        }
    }
}
