using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace ImagePreview
{
    /// <summary>
    /// Picture box that shows an imported picture (for example a measured curve) placed by
    /// scale and offset, or fitted to the box with AutoZoom, with two grids over it: the grid of
    /// the imported picture (ImportedGrid divisions across the picture) and a calculated grid
    /// (CalculatedGrid divisions across the box, 10 when 0). TransparencyMin is the transparency
    /// in percent of the picture, TransparencyMax that of the grid lines.
    /// UpdateImageSections lays picture and grids out again.
    /// </summary>
    public class SectionPictureBox : Control
    {
        Image image;
        uint transparencyMin;
        uint transparencyMax;
        bool showImportedGrid;
        int importedGrid;
        bool showCalculatedGrid;
        int calculatedGrid;
        double offsetX;
        double offsetY;
        double scaleX;
        double scaleY;
        bool autoZoom;
        RectangleF imageRect = RectangleF.Empty;

        public SectionPictureBox()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw
                | ControlStyles.UserPaint, true);
        }

        public Image Image
        {
            get { return image; }
            set { image = value; UpdateImageSections(); }
        }

        public uint TransparencyMin
        {
            get { return transparencyMin; }
            set { transparencyMin = Math.Min(100u, value); Invalidate(); }
        }

        public uint TransparencyMax
        {
            get { return transparencyMax; }
            set { transparencyMax = Math.Min(100u, value); Invalidate(); }
        }

        public bool ShowImportedGrid
        {
            get { return showImportedGrid; }
            set { showImportedGrid = value; Invalidate(); }
        }

        public int ImportedGrid
        {
            get { return importedGrid; }
            set { importedGrid = value; Invalidate(); }
        }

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

        public double OffsetX
        {
            get { return offsetX; }
            set { offsetX = value; UpdateImageSections(); }
        }

        public double OffsetY
        {
            get { return offsetY; }
            set { offsetY = value; UpdateImageSections(); }
        }

        public double ScaleX
        {
            get { return scaleX; }
            set { scaleX = value; UpdateImageSections(); }
        }

        public double ScaleY
        {
            get { return scaleY; }
            set { scaleY = value; UpdateImageSections(); }
        }

        public bool AutoZoom
        {
            get { return autoZoom; }
            set { autoZoom = value; UpdateImageSections(); }
        }

        /// <summary>
        /// Places the picture again: fitted to the box with its aspect ratio kept when AutoZoom is
        /// on, else scaled by ScaleX/ScaleY (1 when 0) and moved by OffsetX/OffsetY pixels.
        /// </summary>
        public void UpdateImageSections()
        {
            Image img = Image;
            if (img == null)
            {
                imageRect = RectangleF.Empty;
            }
            else if (autoZoom)
            {
                float z = Math.Min((float)ClientSize.Width / img.Width, (float)ClientSize.Height / img.Height);
                float w = img.Width * z, h = img.Height * z;
                imageRect = new RectangleF((ClientSize.Width - w) / 2f, (ClientSize.Height - h) / 2f, w, h);
            }
            else
            {
                double sx = scaleX == 0.0 ? 1.0 : scaleX;
                double sy = scaleY == 0.0 ? 1.0 : scaleY;
                imageRect = new RectangleF((float)offsetX, (float)offsetY, (float)(img.Width * sx), (float)(img.Height * sy));
            }
            Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateImageSections();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            Graphics g = pe.Graphics;
            g.Clear(BackColor);
            Image img = Image;
            if (img != null)
            {
                if (imageRect.IsEmpty) UpdateImageSections();
                using (ImageAttributes attributes = new ImageAttributes())
                {
                    ColorMatrix matrix = new ColorMatrix();
                    matrix.Matrix33 = 1f - transparencyMin / 100f;
                    attributes.SetColorMatrix(matrix);
                    g.DrawImage(img, Rectangle.Round(imageRect), 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, attributes);
                }
            }
            int alpha = (int)(255 * (1f - transparencyMax / 100f));
            if (showImportedGrid && importedGrid > 0 && !imageRect.IsEmpty)
                using (Pen pen = new Pen(Color.FromArgb(alpha, Color.Blue)))
                    DrawGrid(g, pen, imageRect, importedGrid);
            if (showCalculatedGrid)
                using (Pen pen = new Pen(Color.FromArgb(alpha, Color.Gray)))
                    DrawGrid(g, pen, new RectangleF(0, 0, ClientSize.Width - 1, ClientSize.Height - 1), calculatedGrid > 0 ? calculatedGrid : 10);
            // Paint handlers of the owner draw last.
            base.OnPaint(pe);
        }

        static void DrawGrid(Graphics g, Pen pen, RectangleF r, int divisions)
        {
            for (int i = 0; i <= divisions; i++)
            {
                float x = r.X + r.Width * i / divisions;
                float y = r.Y + r.Height * i / divisions;
                g.DrawLine(pen, x, r.Y, x, r.Bottom);
                g.DrawLine(pen, r.X, y, r.Right, y);
            }
        }
    }
}
