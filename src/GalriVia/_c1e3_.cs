/*
 * Triangulates a simple polygon by ear clipping. Process first orders the vertex indices
 * counter-clockwise using the signed area from Area. It then repeatedly asks Snip whether the
 * corner at the middle of three consecutive remaining indices is a convex ear with no other
 * remaining vertex inside, and cuts it off. Each cut appends three points and shrinks the index
 * array by one, so n vertices give 3 * (n - 2) points, which is six for a square.
 */
using System;
using System.Collections.Generic;

namespace GalriVia
{
    /// <summary>
    /// Fills a simple polygon with triangles by cutting off ears; the result holds three points per
    /// triangle.
    /// </summary>
    public static class _c1e3_
    {
        private const double Epsilon = 1e-10;

        /// <summary>
        /// Shoelace sum over each edge p to q, with p wrapping from the last vertex to the first.
        /// For the unit square (0,0),(1,0),(1,1),(0,1) the terms are 0, 0, 1 and 1, so the area is
        /// 1, positive for counter-clockwise order.
        /// </summary>
        private static double Area(List<_c1e1_> contour)
        {
            int n = contour.Count;
            double a = 0.0;
            for (int p = n - 1, q = 0; q < n; p = q++)
                a += contour[p]._f3497_() * contour[q]._f3498_() - contour[q]._f3497_() * contour[p]._f3498_();
            return a * 0.5;
        }

        private static bool InsideTriangle(double ax, double ay, double bx, double by, double cx, double cy, double px, double py)
        {
            // Each cross product is nonnegative when p lies left of or on one edge, so points on
            // the boundary count as inside.
            double c1 = (cx - bx) * (py - by) - (cy - by) * (px - bx);
            double c2 = (bx - ax) * (py - ay) - (by - ay) * (px - ax);
            double c3 = (ax - cx) * (py - cy) - (ay - cy) * (px - cx);
            return c1 >= 0.0 && c2 >= 0.0 && c3 >= 0.0;
        }

        private static bool Snip(List<_c1e1_> contour, int u, int v, int w, int n, int[] V)
        {
            double ax = contour[V[u]]._f3497_(), ay = contour[V[u]]._f3498_();
            double bx = contour[V[v]]._f3497_(), by = contour[V[v]]._f3498_();
            double cx = contour[V[w]]._f3497_(), cy = contour[V[w]]._f3498_();
            // Rejects corners whose cross product is below Epsilon, which covers clockwise
            // (reflex) turns and nearly straight ones.
            if (Epsilon > ((bx - ax) * (cy - ay)) - ((by - ay) * (cx - ax)))
                return false;
            for (int p = 0; p < n; p++)
            {
                if (p == u || p == v || p == w)
                    continue;
                if (InsideTriangle(ax, ay, bx, by, cx, cy, contour[V[p]]._f3497_(), contour[V[p]]._f3498_()))
                    return false;
            }
            return true;
        }

        public static bool Process(List<_c1e1_> contour, out List<_c1e1_> result)
        {
            result = new List<_c1e1_>();
            // A null contour is treated like an empty one and returns false with an empty result.
            int n = contour == null ? 0 : contour.Count;
            if (n < 3)
                return false;
            int[] V = new int[n];
            // The vertices are walked counter-clockwise.
            if (Area(contour) > 0.0)
                for (int i = 0; i < n; i++) V[i] = i;
            else
                for (int i = 0; i < n; i++) V[i] = (n - 1) - i;
            int nv = n;
            // A simple polygon loses one ear per pass; 2 * nv passes without a cut mean a bad polygon.
            int count = 2 * nv;
            for (int v = nv - 1; nv > 2;)
            {
                // When this returns false, result still holds the triangles already cut.
                if (0 >= (count--))
                    return false;
                int u = v;
                if (nv <= u) u = 0;
                v = u + 1;
                if (nv <= v) v = 0;
                int w = v + 1;
                if (nv <= w) w = 0;
                if (Snip(contour, u, v, w, nv, V))
                {
                    result.Add(contour[V[u]]);
                    result.Add(contour[V[v]]);
                    result.Add(contour[V[w]]);
                    // Removes the ear tip V[v] by shifting the later indices left; v then names
                    // the old w, where the next pass starts.
                    for (int s = v, t = v + 1; t < nv; s++, t++)
                        V[s] = V[t];
                    nv--;
                    count = 2 * nv;
                }
            }
            return true;
        }
    }
}
