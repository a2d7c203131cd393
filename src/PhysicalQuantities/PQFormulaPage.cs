using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace PhysicalQuantities
{
    /// <summary>
    /// Page that shows a characteristic as a curve through points over a grid of GridLinesX by
    /// GridLinesY cells. Axis labels carry XAxisDecimals / YAxisDecimals places; InvertXAxis lets
    /// x grow to the left. An axis whose maximum is not above its minimum spans the points (0..1
    /// when there are none). Unless ReadOnly, a left click adds a point and a right click removes
    /// the nearest one.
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
        readonly List<PointF> points = new List<PointF>();

        const int MarginLeft = 50, MarginBottom = 24, MarginTop = 8, MarginRight = 12;

        public PQFormulaPage()
        {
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
                return new Rectangle(MarginLeft, MarginTop, Math.Max(1, ClientSize.Width - MarginLeft - MarginRight),
                    Math.Max(1, ClientSize.Height - MarginTop - MarginBottom));
            }
        }

        void Range(bool x, out double lo, out double hi)
        {
            lo = x ? xMinimum : yMinimum;
            hi = x ? xMaximum : yMaximum;
            if (hi > lo) return;
            lo = 0.0;
            hi = 1.0;
            foreach (PointF p in points)
            {
                double v = x ? p.X : p.Y;
                lo = Math.Min(lo, v);
                hi = Math.Max(hi, v);
            }
        }

        PointF ToScreen(double x, double y)
        {
            Rectangle r = PlotArea;
            double x0, x1, y0, y1;
            Range(true, out x0, out x1);
            Range(false, out y0, out y1);
            double fx = (x - x0) / (x1 - x0);
            if (invertXAxis) fx = 1.0 - fx;
            double fy = (y - y0) / (y1 - y0);
            return new PointF((float)(r.Left + fx * r.Width), (float)(r.Bottom - fy * r.Height));
        }

        PointF ToValue(Point p)
        {
            Rectangle r = PlotArea;
            double x0, x1, y0, y1;
            Range(true, out x0, out x1);
            Range(false, out y0, out y1);
            double fx = (p.X - r.Left) / (double)r.Width;
            if (invertXAxis) fx = 1.0 - fx;
            double fy = (r.Bottom - p.Y) / (double)r.Height;
            return new PointF((float)(x0 + fx * (x1 - x0)), (float)(y0 + fy * (y1 - y0)));
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (readOnly || !PlotArea.Contains(e.Location)) return;
            if (e.Button == MouseButtons.Left)
            {
                points.Add(ToValue(e.Location));
                points.Sort((a, b) => a.X.CompareTo(b.X));
            }
            else if (e.Button == MouseButtons.Right && points.Count > 0)
            {
                int best = 0;
                double bestDist = double.MaxValue;
                for (int i = 0; i < points.Count; i++)
                {
                    PointF s = ToScreen(points[i].X, points[i].Y);
                    double d = (s.X - e.X) * (s.X - e.X) + (s.Y - e.Y) * (s.Y - e.Y);
                    if (d < bestDist) { bestDist = d; best = i; }
                }
                points.RemoveAt(best);
            }
            Invalidate();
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
            uint nx = Math.Max(1u, gridLinesX), ny = Math.Max(1u, gridLinesY);
            using (StringFormat right = new StringFormat() { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center })
            using (StringFormat below = new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Near })
            {
                for (uint i = 0; i <= nx; i++)
                {
                    float x = r.Left + r.Width * (float)i / nx;
                    if (showGrid) g.DrawLine(Pens.LightGray, x, r.Top, x, r.Bottom);
                    double v = x0 + (x1 - x0) * (invertXAxis ? nx - i : i) / nx;
                    g.DrawString(v.ToString("F" + Math.Max(0, xAxisDecimals), CultureInfo.CurrentCulture), Font, SystemBrushes.ControlText, x, r.Bottom + 2, below);
                }
                for (uint i = 0; i <= ny; i++)
                {
                    float y = r.Bottom - r.Height * (float)i / ny;
                    if (showGrid) g.DrawLine(Pens.LightGray, r.Left, y, r.Right, y);
                    double v = y0 + (y1 - y0) * i / ny;
                    g.DrawString(v.ToString("F" + Math.Max(0, yAxisDecimals), CultureInfo.CurrentCulture), Font, SystemBrushes.ControlText, r.Left - 2, y, right);
                }
            }
            g.DrawRectangle(SystemPens.ControlDark, r);
            if (points.Count > 0)
            {
                PointF[] screen = new PointF[points.Count];
                for (int i = 0; i < points.Count; i++) screen[i] = ToScreen(points[i].X, points[i].Y);
                if (screen.Length > 1) g.DrawLines(Pens.Blue, screen);
                foreach (PointF s in screen) g.FillRectangle(Brushes.Blue, s.X - 2, s.Y - 2, 5, 5);
            }
        }
    }
}
