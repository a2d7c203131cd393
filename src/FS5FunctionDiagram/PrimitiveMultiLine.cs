using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;

namespace FS5FunctionDiagram
{
    /// <summary>
    /// Draws multi-line.
    /// </summary>
    class PrimitiveMultiLine : Primitive
    {
        /// <summary>
        /// Point collections.
        /// </summary>
        private PointF[] points;

        /// <summary>
        /// Constructor that gets the points.
        /// </summary>
        /// <param name="points">Double array of (x, y) pairs e.g. (1, 2, 4, 5, 6, 7, 8, 9).</param>
        internal PrimitiveMultiLine(double[] points)
        {
            // An odd count throws, because the last x would have no y. Example: 8 values make 4
            // points.
            if (points.Length % 2 != 0)
                throw new Exception("Number of points has to be even.");
            this.points = new PointF[points.Length / 2];
            int j = 0;
            for (int i = 0; i < points.Length; i += 2)
            {
                // Coordinates are stored as float, so very large or precise doubles lose
                // precision.
                this.points[j++] = new PointF((float)points[i], (float)points[i + 1]);
            }
        }

        /// <summary>
        /// Draws the connected lines.
        /// </summary>
        /// <param name="g"></param>
        /// <param name="offsetX"></param>
        /// <param name="offsetY"></param>
        /// <param name="zoom"></param>
        /// <param name="p"></param>
        /// <param name="b"></param>
        internal override void draw(Graphics g, double offsetX, double offsetY, double zoom, Pen p, Brush b)
        {
            // Clone the points first.
            PointF[] clonedPoints = new PointF[points.Length];
            // Works on a copy so zooming for the screen never changes the stored points.
            points.CopyTo(clonedPoints, 0);
            // Change the local coordinates.
            for (int i = 0; i < clonedPoints.Length; i++)
            {
                PointF pf = clonedPoints[i];
                pf.X = (float)((pf.X + offsetX) * zoom);
                pf.Y = (float)((pf.Y + offsetY) * zoom);
                clonedPoints[i] = pf;
            }

            if (p == null)
            {
                using (p = new Pen(Style.BorderColor, (float)Style.Width))
                {
                    p.DashStyle = Style.DashStyle;
                    g.DrawLines(p, clonedPoints);
                }
            }
            else
            {
                p.DashStyle = Style.DashStyle;
                g.DrawLines(p, clonedPoints);
            }
        }

        /// <summary>
        /// Multi-lines are never written to the circuit file.
        /// </summary>
        internal override void createCircString(double offsetX, double offsetY, ref StringBuilder builder)
        {
        }
    }
}
