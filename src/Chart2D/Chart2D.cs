/*
 * Wraps a Canvas.Canvas that fills the control and keeps its axes and label spacing in step with
 * the chart settings. Most setters, SetBearPoints and every resize call UpdateImageSections. That
 * method picks the axis limits, either the stored ones or ranges that AutoRange computes from the
 * bear points. It then derives the label distances from the canvas size and the tick counts, and
 * refreshes and invalidates the canvas. The four limit setters do not update, so the caller runs
 * UpdateImageSections after changing them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Chart2D
{
    /// <summary>
    /// Chart of bear points and a curve on a Canvas.Canvas (DrawingCanvas), with the axes given
    /// by MinX/MaxX and MinY/MaxY. An axis whose maximum is not above its minimum is scaled to
    /// the bear points when AutoScale is on (to 0..1 when there are none), its limits rounded to
    /// Decimals places. TickCount sets about how many labels an axis gets.
    /// UpdateImageSections hands the axes to the canvas and redraws it.
    /// </summary>
    public class Chart2D : UserControl
    {
        readonly Canvas.Canvas canvas;
        ushort tickCountX = 10;
        ushort tickCountY = 10;
        bool autoScaleX = true;
        bool autoScaleY = true;
        int decimalsX;
        int decimalsY;
        double minX, maxX, minY, maxY;
        bool showLegend;

        public Chart2D()
        {
            canvas = new Canvas.Canvas();
            canvas.Dock = DockStyle.Fill;
            Controls.Add(canvas);
        }

        public Canvas.Canvas DrawingCanvas
        {
            get { return canvas; }
        }

        public ushort TickCountX
        {
            get { return tickCountX; }
            set { tickCountX = value; UpdateImageSections(); }
        }

        public ushort TickCountY
        {
            get { return tickCountY; }
            set { tickCountY = value; UpdateImageSections(); }
        }

        public bool AutoScaleX
        {
            get { return autoScaleX; }
            set { autoScaleX = value; UpdateImageSections(); }
        }

        public bool AutoScaleY
        {
            get { return autoScaleY; }
            set { autoScaleY = value; UpdateImageSections(); }
        }

        public int DecimalsX
        {
            get { return decimalsX; }
            set { decimalsX = value; UpdateImageSections(); }
        }

        public int DecimalsY
        {
            get { return decimalsY; }
            set { decimalsY = value; UpdateImageSections(); }
        }

        public double MinX
        {
            get { return minX; }
            set { minX = value; }
        }

        public double MaxX
        {
            get { return maxX; }
            set { maxX = value; }
        }

        public double MinY
        {
            get { return minY; }
            set { minY = value; }
        }

        public double MaxY
        {
            get { return maxY; }
            set { maxY = value; }
        }

        /// <summary>Shows the axis legends (the canvas' XLegendText and YLegendText).</summary>
        public bool ShowLegend
        {
            get { return showLegend; }
            set { showLegend = value; UpdateImageSections(); }
        }

        public Canvas.BearPoint[] GetBearPoints()
        {
            Canvas.BearPoint[] points = canvas.GetBearPoints();
            return points ?? new Canvas.BearPoint[0];
        }

        public void SetBearPoints(List<Canvas.BearPoint> points)
        {
            canvas.SetBearPoints(points);
            UpdateImageSections();
        }

        public void UpdateImageSections()
        {
            // The stored limits are never overwritten, so an axis left invalid is rescaled from
            // the current bear points on every update.
            double x0 = minX, x1 = maxX, y0 = minY, y1 = maxY;
            if (x1 <= x0 || y1 <= y0)
            {
                Canvas.BearPoint[] points = canvas.GetBearPoints();
                if (x1 <= x0 && autoScaleX) AutoRange(points, true, decimalsX, out x0, out x1);
                if (y1 <= y0 && autoScaleY) AutoRange(points, false, decimalsY, out y0, out y1);
            }
            // An axis that is still invalid, with autoscaling off, keeps whatever limits the
            // canvas already has.
            if (x1 > x0)
            {
                canvas.AxisMinX = x0;
                canvas.AxisMaxX = x1;
            }
            if (y1 > y0)
            {
                canvas.AxisMinY = y0;
                canvas.AxisMaxY = y1;
            }
            // A tick count of zero skips this, which also avoids dividing by it. Example: a 400
            // pixel wide canvas with 10 ticks gives d = 40, so labels sit 20 to 40 pixels apart;
            // at 50 pixels wide, 50 / 10 = 5 is raised to 10, giving 5 to 10.
            if (tickCountX > 0)
            {
                int d = Math.Max(10, canvas.Width / tickCountX);
                canvas.LabelDistanceMinX = d / 2;
                canvas.LabelDistanceMaxX = d;
            }
            if (tickCountY > 0)
            {
                int d = Math.Max(10, canvas.Height / tickCountY);
                canvas.LabelDistanceMinY = d / 2;
                canvas.LabelDistanceMaxY = d;
            }
            canvas.LabelsXVisible = canvas.LabelsYVisible = true;
            // This only clears: with the legend on, the canvas keeps whatever legend texts it
            // already holds.
            if (!showLegend)
                canvas.XLegendText = canvas.YLegendText = null;
            canvas.RefreshPanel();
            canvas.Invalidate();
        }

        /// <summary>
        /// Without points the range is 0..1. Otherwise the range spans the points, always includes
        /// zero, and is widened outward to multiples of 10^-decimals, with decimals clamped to
        /// 0..15. Example: X values 2.34 to 7.81 with 1 decimal give step 0.1, lo = 0 and hi = 7.9;
        /// if all values are 0, lo = hi = 0, so hi becomes one step, 0.1.
        /// </summary>
        static void AutoRange(Canvas.BearPoint[] points, bool xAxis, int decimals, out double lo, out double hi)
        {
            lo = 0.0;
            hi = 1.0;
            if (points == null || points.Length == 0) return;
            lo = double.MaxValue;
            hi = double.MinValue;
            foreach (Canvas.BearPoint p in points)
            {
                double v = xAxis ? p.X : p.Y;
                lo = Math.Min(lo, v);
                hi = Math.Max(hi, v);
            }
            lo = Math.Min(lo, 0.0);
            double step = Math.Pow(10, -Math.Max(0, Math.Min(15, decimals)));
            lo = Math.Floor(lo / step) * step;
            hi = Math.Ceiling(hi / step) * step;
            if (hi <= lo) hi = lo + step;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The null check covers a resize raised before the constructor body has assigned
            // canvas, such as one during base construction.
            if (canvas != null) UpdateImageSections();
        }
    }
}
