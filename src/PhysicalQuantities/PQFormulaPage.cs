/*
 * Draws a labelled value grid for a characteristic: a plot rectangle inset by fixed margins,
 * evenly spaced vertical and horizontal grid lines, and a number under or beside each line that
 * interpolates linearly between the axis minimum and maximum. Every property setter stores its
 * field and invalidates, so all drawing happens in OnPaint, which reads PlotArea and Range afresh
 * on each repaint; there is no cached layout and no order of calls to respect.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace PhysicalQuantities
{
    /// <summary>
    /// Page that shows the axes of a characteristic over a grid of GridLinesX by GridLinesY
    /// cells. Axis labels carry XAxisDecimals / YAxisDecimals places; InvertXAxis lets x grow to
    /// the left. An axis whose maximum is not above its minimum spans 0..1.
    /// </summary>
    public class PQFormulaPage : UserControl
    {
        uint gridLinesX = 10;
        uint gridLinesY = 10;
        bool showGrid = true;
        int xAxisDecimals;
        int yAxisDecimals;
        double xMinimum, xMaximum, yMinimum, yMaximum;
        bool invertXAxis;
        bool readOnly;

        /// <summary>
        /// The margins reserve room outside the plot rectangle: the left one for the right-aligned
        /// y labels, the bottom one for the x labels drawn just below the frame.
        /// </summary>
        const int MarginLeft = 50, MarginBottom = 24, MarginTop = 8, MarginRight = 12;

        public PQFormulaPage()
        {
            // Double buffering plus ResizeRedraw makes every resize repaint the whole grid without
            // flicker, since all positions are derived from ClientSize.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw
                | ControlStyles.UserPaint, true);
        }

        public uint GridLinesX { get { return gridLinesX; } set { gridLinesX = value; Invalidate(); } }
        public uint GridLinesY { get { return gridLinesY; } set { gridLinesY = value; Invalidate(); } }
        public bool ShowGrid { get { return showGrid; } set { showGrid = value; Invalidate(); } }
        public int XAxisDecimals { get { return xAxisDecimals; } set { xAxisDecimals = value; Invalidate(); } }
        public int YAxisDecimals { get { return yAxisDecimals; } set { yAxisDecimals = value; Invalidate(); } }
        public double XMinimum { get { return xMinimum; } set { xMinimum = value; Invalidate(); } }
        public double XMaximum { get { return xMaximum; } set { xMaximum = value; Invalidate(); } }
        public double YMinimum { get { return yMinimum; } set { yMinimum = value; Invalidate(); } }
        public double YMaximum { get { return yMaximum; } set { yMaximum = value; Invalidate(); } }
        public bool InvertXAxis { get { return invertXAxis; } set { invertXAxis = value; Invalidate(); } }
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; Invalidate(); } }

        Rectangle PlotArea
        {
            get
            {
                // Width and height are clamped to at least 1, so a control smaller than its
                // margins still yields a valid rectangle instead of a negative size.
                return new Rectangle(MarginLeft, MarginTop, Math.Max(1, ClientSize.Width - MarginLeft - MarginRight),
                    Math.Max(1, ClientSize.Height - MarginTop - MarginBottom));
            }
        }

        void Range(bool x, out double lo, out double hi)
        {
            lo = x ? xMinimum : yMinimum;
            hi = x ? xMaximum : yMaximum;
            // Any range that is not strictly increasing falls back to 0..1: equal bounds such as 5
            // and 5, reversed bounds, or a NaN bound, since every comparison with NaN is false.
            if (hi > lo) return;
            lo = 0.0;
            hi = 1.0;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Rectangle r = PlotArea;
            g.FillRectangle(readOnly ? SystemBrushes.Control : SystemBrushes.Window, r);
            double x0, x1, y0, y1;
            Range(true, out x0, out x1);
            Range(false, out y0, out y1);
            // At least one cell per axis, so the divisions by nx and ny below never divide by
            // zero; a grid count of 0 draws just the two edge lines.
            uint nx = Math.Max(1u, gridLinesX), ny = Math.Max(1u, gridLinesY);
            using (StringFormat right = new StringFormat() { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center })
            using (StringFormat below = new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Near })
            {
                for (uint i = 0; i <= nx; i++)
                {
                    float x = r.Left + r.Width * (float)i / nx;
                    if (showGrid) g.DrawLine(Pens.LightGray, x, r.Top, x, r.Bottom);
                    // With invertXAxis only the label index is mirrored: for 0..100 and nx = 10,
                    // the line at i = 3 (30% from the left) reads 30 normally and 70 inverted,
                    // while the line itself stays in place.
                    double v = x0 + (x1 - x0) * (invertXAxis ? nx - i : i) / nx;
                    // A negative decimals setting is treated as 0 places; labels use the current
                    // culture's number format.
                    g.DrawString(v.ToString("F" + Math.Max(0, xAxisDecimals), CultureInfo.CurrentCulture), Font, SystemBrushes.ControlText, x, r.Bottom + 2, below);
                }
                for (uint i = 0; i <= ny; i++)
                {
                    // Pixel y grows downward, so i counts up from the bottom edge; v grows with i,
                    // which puts y0 at the bottom and y1 at the top.
                    float y = r.Bottom - r.Height * (float)i / ny;
                    if (showGrid) g.DrawLine(Pens.LightGray, r.Left, y, r.Right, y);
                    double v = y0 + (y1 - y0) * i / ny;
                    g.DrawString(v.ToString("F" + Math.Max(0, yAxisDecimals), CultureInfo.CurrentCulture), Font, SystemBrushes.ControlText, r.Left - 2, y, right);
                }
            }
            // The frame is drawn last so it sits on top of the edge grid lines.
            g.DrawRectangle(SystemPens.ControlDark, r);
        }
    }
}
