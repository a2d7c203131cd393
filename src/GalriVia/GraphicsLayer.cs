/*
 * Moves a single drawing primitive and works out how much space it covers once scaled and rotated,
 * and adds two small value holders for the graphics layer. _f2855_ shifts the stored coordinates
 * in place. GetRealExtent leaves them untouched and builds an axis-aligned RectangleD: it scales,
 * applies the shape's own Rotation about its pivot where used, then the caller's rotation through
 * FTObject.RotateCoordinate. Rotated curves are bounded by sampling points along the outline
 * instead of with a formula. Several ShapeType names share one value, so each switch case also
 * serves its aliases.
 */
using System;
using System.Collections;
using System.Drawing;

namespace GalriVia
{
    public partial class FTComponent
    {
        public partial class ComponentGraphics
        {
            public partial class GraphicsLayer
            {
                public partial struct Primitive
                {
                    /// <summary>
                    /// Polyline and Path equal _e15e_, Bitmap equals _e15f_, and EllipticalArc and
                    /// Sector equal _e160_, so these names are the same value to every switch;
                    /// Polygon and Chord appear in no case below and take the default branches.
                    /// </summary>
                    public enum ShapeType { None, Line, _e15e_, Rectangle, _e15f_, Circle, Arc, Ellipse, _e160_, Text, Marker, Polygon, Chord, Polyline = _e15e_, Path = _e15e_, Bitmap = _e15f_, EllipticalArc = _e160_, Sector = _e160_ };
                    public enum GratientDirection { None, E, NE, N, NW, W, SW, S, SE };
                    private static double _f27b7_ = 1.5;
                    private static double _f27b8_ = 5;
                    private static double _f27b9_ = 0.5;
                    private static double _f27ba_ = 6;
                    private static double _f27bb_ = 8;
                    private static double _f27bc_ = 4;
                    /// <summary>
                    /// Moves the shape by (dx, dy) and returns true only if its coordinates
                    /// changed. A move that FTCompare.AlmostEqual treats as zero on both axes returns
                    /// false, and so does an unlisted kind.
                    /// </summary>
                    public bool _f2855_(double dx, double dy) {
                        // The test runs before the type switch, so a near-zero move returns false
                        // for every kind of shape without touching it.
                        if (FTCompare.AlmostEqual(dx, 0) && FTCompare.AlmostEqual(dy, 0)) return false;
                        switch (type) {
                            // A marker has one point, so only x1, y1 shift.
                            case ShapeType.Marker:
                                x1 += dx;
                                y1 += dy;
                                return true;
                            case ShapeType.Line:
                                x1 += dx;
                                y1 += dy;
                                x2 += dx;
                                y2 += dy;
                                return true;
                            case ShapeType._e15e_:
                                // The point arrays PointsX (x) and PointsY (y) are walked in
                                // parallel, so PointsY must be at least as long as PointsX.
                                for (int i = 0; i < PointsX.Length; ++i) {
                                    PointsX[i] += dx;
                                    PointsY[i] += dy;
                                }
                                return true;
                            case ShapeType.Rectangle:
                            case ShapeType._e15f_:
                            case ShapeType.Circle:
                            case ShapeType.Arc:
                            case ShapeType.Ellipse:
                            case ShapeType._e160_:
                                x1 += dx;
                                y1 += dy;
                                return true;
                            case ShapeType.Text:
                                x1 += dx;
                                y1 += dy;
                                return true;
                            // Covers None, Polygon and Chord, which are not moved.
                            default:
                                return false;
                        }
                    }
                    /// <summary>
                    /// Retrieves the coordinates of the rectangle enclosing the graphic object this
                    ///		struct contains, taking into account the scaling that should be applied to it and the
                    ///		rotation
                    /// </summary>
                    public RectangleD GetRealExtent(double rotation, double scale_x, double scale_y, bool hatching) {
                        switch (type) {
                            case ShapeType.Marker:
                                double x = x1 * scale_x;
                                double y = y1 * scale_y;
                                // A rotation counts as present only if its product with _f2704_ is
                                // nonzero after truncation toward zero; smaller values skip
                                // RotateCoordinate entirely.
                                if ((int)(rotation * _f2704_) != 0) {
                                    // For FTObject.RotateCoordinate, the first argument selects the
                                    // coordinate returned: 1 gives x and 0 gives y of the rotated
                                    // point. Both calls must get the same inputs.
                                    double xx = FTObject.RotateCoordinate(1, rotation, x, y);
                                    double yy = FTObject.RotateCoordinate(0, rotation, x, y);
                                    // Markers get a fixed 1 by 1 box at the scaled, possibly
                                    // rotated, point, whatever the scale.
                                    return new RectangleD(xx, yy, 1, 1);
                                }
                                return new RectangleD(x, y, 1, 1);
                            case ShapeType.Line:
                                double xstart = x1 * scale_x;
                                double ystart = y1 * scale_y;
                                double xend = x2 * scale_x;
                                double yend = y2 * scale_y;
                                if ((int)(rotation * _f2704_) != 0) {
                                    double startx = FTObject.RotateCoordinate(1, rotation, xstart, ystart);
                                    double starty = FTObject.RotateCoordinate(0, rotation, xstart, ystart);
                                    double endx = FTObject.RotateCoordinate(1, rotation, xend, yend);
                                    double endy = FTObject.RotateCoordinate(0, rotation, xend, yend);
                                    double left = Math.Min(startx, endx),
                                       right = Math.Max(startx, endx),
                                       top = Math.Min(starty, endy),
                                       bottom = Math.Max(starty, endy);
                                    return new RectangleD(left, top, right - left, bottom - top);
                                }
                                // Unrotated, the box spans the two scaled endpoints in any order;
                                // (2,5) to (6,1) at scale 1 gives left 2, top 1, width 4, height
                                // 4.
                                return new RectangleD(Math.Min(xstart, xend), Math.Min(ystart, yend), Math.Abs(xend - xstart), Math.Abs(yend - ystart));
                            case ShapeType._e15e_:
                                // Reads the first point unguarded, so a shape with an empty
                                // PointsX throws here.
                                double firstx = PointsX[0] * scale_x;
                                double firsty = PointsY[0] * scale_y;
                                if ((int)(rotation * _f2704_) != 0) {
                                    firstx = FTObject.RotateCoordinate(1, rotation, ((PointsX[0]) * scale_x), ((PointsY[0]) * scale_y));
                                    firsty = FTObject.RotateCoordinate(0, rotation, ((PointsX[0]) * scale_x), ((PointsY[0]) * scale_y));
                                }
                                double minx = firstx, maxx = firstx, miny = firsty, maxy = firsty;
                                for (int i = 1; i < PointsX.Length; i++) {
                                    double xx = (PointsX[i]) * scale_x;
                                    double yy = (PointsY[i]) * scale_y;
                                    if ((int)(rotation * _f2704_) != 0) {
                                        xx = FTObject.RotateCoordinate(1, rotation, ((PointsX[i]) * scale_x), ((PointsY[i]) * scale_y));
                                        yy = FTObject.RotateCoordinate(0, rotation, ((PointsX[i]) * scale_x), ((PointsY[i]) * scale_y));
                                    }
                                    // The else is sound because min and max both start at the
                                    // first point, and no value can be both below the minimum and
                                    // above the maximum.
                                    if (xx < minx) minx = xx; else if (xx > maxx) maxx = xx;
                                    if (yy < miny) miny = yy; else if (yy > maxy) maxy = yy;
                                }
                                return new RectangleD(minx, miny, maxx - minx, maxy - miny);
                            case ShapeType.Rectangle:
                            case ShapeType._e15f_:
                            case ShapeType.Text:
                                // Despite the names, left1 and top1 carry the two scaled x values
                                // (x1, x2), while right1 and bottom1 carry the two y values (y1,
                                // y2); later steps depend on this pairing.
                                double left1 = x1 * scale_x;
                                double right1 = y1 * scale_y;
                                double top1 = x2 * scale_x;
                                double bottom1 = y2 * scale_y;
                                // The shape's own rotation Rotation is applied first, about the
                                // pivot (_f5db_, _f5ea_). All four corners are rotated because a
                                // rotated rectangle's extremes can be at any corner. The min/max
                                // results are then written back into the same x/y variables.
                                if ((int)(Rotation * _f2704_) != 0) {
                                    double r1x = FTObject.RotateCoordinate(1, Rotation, left1 - _f5db_, right1 - _f5ea_) + _f5db_;
                                    double r1y = FTObject.RotateCoordinate(0, Rotation, left1 - _f5db_, right1 - _f5ea_) + _f5ea_;
                                    double r2x = FTObject.RotateCoordinate(1, Rotation, top1 - _f5db_, bottom1 - _f5ea_) + _f5db_;
                                    double r2y = FTObject.RotateCoordinate(0, Rotation, top1 - _f5db_, bottom1 - _f5ea_) + _f5ea_;
                                    double r3x = FTObject.RotateCoordinate(1, Rotation, top1 - _f5db_, right1 - _f5ea_) + _f5db_;
                                    double r3y = FTObject.RotateCoordinate(0, Rotation, top1 - _f5db_, right1 - _f5ea_) + _f5ea_;
                                    double r4x = FTObject.RotateCoordinate(1, Rotation, left1 - _f5db_, bottom1 - _f5ea_) + _f5db_;
                                    double r4y = FTObject.RotateCoordinate(0, Rotation, left1 - _f5db_, bottom1 - _f5ea_) + _f5ea_;
                                    left1 = Math.Min(Math.Min(r1x, r2x), Math.Min(r3x, r4x));
                                    top1 = Math.Max(Math.Max(r1x, r2x), Math.Max(r3x, r4x));
                                    right1 = Math.Min(Math.Min(r1y, r2y), Math.Min(r3y, r4y));
                                    bottom1 = Math.Max(Math.Max(r1y, r2y), Math.Max(r3y, r4y));
                                }
                                // The outer rotation turns all four corners again, about the
                                // origin this time, and the box is rebuilt from their extremes.
                                if ((int)(rotation * _f2704_) != 0) {
                                    double rlx = FTObject.RotateCoordinate(1, rotation, left1, right1);
                                    double rly = FTObject.RotateCoordinate(0, rotation, left1, right1);
                                    double rtx = FTObject.RotateCoordinate(1, rotation, top1, bottom1);
                                    double rty = FTObject.RotateCoordinate(0, rotation, top1, bottom1);
                                    double rtrlx = FTObject.RotateCoordinate(1, rotation, top1, right1);
                                    double rtrly = FTObject.RotateCoordinate(0, rotation, top1, right1);
                                    double rblx = FTObject.RotateCoordinate(1, rotation, left1, bottom1);
                                    double rbly = FTObject.RotateCoordinate(0, rotation, left1, bottom1);
                                    double nleft = Math.Min(Math.Min(rlx, rtx), Math.Min(rtrlx, rblx));
                                    double nright = Math.Max(Math.Max(rlx, rtx), Math.Max(rtrlx, rblx));
                                    double ntop = Math.Min(Math.Min(rly, rty), Math.Min(rtrly, rbly));
                                    double nbottom = Math.Max(Math.Max(rly, rty), Math.Max(rtrly, rbly));
                                    return new RectangleD(nleft, ntop, nright - nleft, nbottom - ntop);
                                } else return new RectangleD(Math.Min(left1, top1), Math.Min(right1, bottom1), Math.Abs(top1 - left1), Math.Abs(bottom1 - right1));
                            case ShapeType.Circle:
                            case ShapeType.Ellipse:
                                // x1, y1 is the centre, r1 the horizontal radius and _f2797_ the
                                // vertical one.
                                double xc = x1*scale_x;
                                double yc = y1*scale_y;
                                double left3, top3, left2, top2, angle, pointx, pointy, left4, top4, right2, bottom2;
                                // Either the caller's rotation or the shape's own Rotation
                                // triggers sampling; the box is seeded with the rotated centre,
                                // which lies inside the outline and never widens it.
                                if ((int)(rotation*_f2704_) != 0 || (int)(Rotation*_f2704_) != 0) {
                                    left2 = FTObject.RotateCoordinate(1, rotation, xc, yc);
                                    top2 = FTObject.RotateCoordinate(0, rotation, xc, yc);
                                    left3 = left2;
                                    top3 = top2;
                                    // Stepping by pi/1000 samples 2000 points around the outline;
                                    // the samples all lie on the curve, so the box can fall very
                                    // slightly inside the true extent but never outside it.
                                    for (angle = 0; angle < 2*Math.PI; angle += (Math.PI/1000)) {
                                        pointx = r1*Math.Cos(angle);
                                        // The sine term is negated, so angle 90 maps to the
                                        // smaller y value, the same direction the Arc branch uses
                                        // for its top edge.
                                        pointy = -_f2797_*Math.Sin(angle);
                                        left4 = xc + FTObject.RotateCoordinate(1, Rotation, pointx, pointy)*scale_x;
                                        top4 = yc + FTObject.RotateCoordinate(0, Rotation, pointx, pointy)*scale_y;
                                        right2 = FTObject.RotateCoordinate(1, rotation, left4, top4);
                                        bottom2 = FTObject.RotateCoordinate(0, rotation, left4, top4);
                                        if (right2 < left2) left2 = right2; else if (right2 > left3) left3 = right2;
                                        if (bottom2 < top2) top2 = bottom2; else if (bottom2 > top3) top3 = bottom2;
                                    }
                                    return new RectangleD(left2, top2, left3 - left2, top3 - top2);
                                }
                                // Unrotated, the box is the centre plus or minus each scaled
                                // radius; centre (10,10), r1 3, _f2797_ 2, scale 1 give (7, 8, 6,
                                // 4). Abs keeps the size positive under a negative scale.
                                x = r1*scale_x;
                                y = _f2797_*scale_y;
                                return new RectangleD(xc - Math.Abs(r1*scale_x), yc - Math.Abs(_f2797_*scale_y), Math.Abs(2*x), Math.Abs(2*y));
                            case ShapeType.Arc:
                            case ShapeType._e160_:
                                double xx2 = x1 * scale_x;
                                double yy1 = y1 * scale_y;
                                double rx = r1 * scale_x;
                                double ry = _f2797_ * scale_y;
                                // ll and lll are the unscaled offsets from the centre of the start
                                // and end points, taken from _f2817_ when the scaled radii are
                                // almost equal and from _f280e_ otherwise.
                                PointD ll = (FTCompare.AlmostEqual(rx, ry)) ? _f2817_(StartAngle, 1, 1) : _f280e_(StartAngle, 1, 1, false);
                                PointD lll = FTCompare.AlmostEqual(rx, ry) ? _f2817_(end, 1, 1) : _f280e_(end, 1, 1, false);
                                // A negative scale also takes this sampling branch, because
                                // mirroring breaks the quadrant reasoning of the unrotated branch.
                                if ((int)(rotation * _f2704_) != 0 || (int)(Rotation * _f2704_) != 0 || scale_x < 0 || scale_y < 0) {
                                    // Acos only yields 0 to pi, so an angle above 180 degrees is
                                    // mirrored to 2*pi minus it; StartAngle 300 gives Acos = pi/3
                                    // and then s = 5*pi/3.
                                    double s = Math.Acos(ll.X / Math.Abs(r1));
                                    double e = Math.Acos(lll.X / Math.Abs(r1));
                                    if (StartAngle > 180) s = 2 * Math.PI - s;
                                    if (end > 180) e = 2 * Math.PI - e;
                                    // A sweep that passes 0 degrees gets a larger end; start 300
                                    // and end 60 become 5*pi/3 to 7*pi/3, one sweep from 300 to
                                    // 420 degrees.
                                    if (s > e) e += (2 * Math.PI);
                                    // A filled or hatched arc without _f27a6_ seeds the box with
                                    // the rotated centre so the pie shape is covered; otherwise
                                    // the ±100000 sentinels let the first sampled point set every
                                    // edge, leaving only the curve.
                                    if ((!FTCompare.ColorEqual(_f20b0_, Color.Transparent)) || hatching) {
                                        if (_f27a6_) {
                                            left2 = 100000;
                                            top2 = 100000;
                                            right2 = -100000;
                                            bottom2 = -100000;
                                        } else {
                                            left2 = FTObject.RotateCoordinate(1, rotation, xx2, yy1);
                                            top2 = FTObject.RotateCoordinate(0, rotation, xx2, yy1);
                                            right2 = left2;
                                            bottom2 = top2;
                                        }
                                    } else {
                                        left2 = 100000;
                                        top2 = 100000;
                                        right2 = -100000;
                                        bottom2 = -100000;
                                    }
                                    // Each sample is rotated by the shape's Rotation, scaled,
                                    // moved to the scaled centre and then rotated by the caller's
                                    // rotation before it updates the box.
                                    for (angle = s; angle <= e; angle += (Math.PI / 1000)) {
                                        pointx = r1 * Math.Cos(angle);
                                        pointy = -_f2797_ * Math.Sin(angle);
                                        double x11 = xx2 + FTObject.RotateCoordinate(1, Rotation, pointx, pointy) * scale_x;
                                        double y11 = yy1 + FTObject.RotateCoordinate(0, Rotation, pointx, pointy) * scale_y;
                                        double newx = FTObject.RotateCoordinate(1, rotation, x11, y11);
                                        double newy = FTObject.RotateCoordinate(0, rotation, x11, y11);
                                        if (newx < left2) left2 = newx;
                                        if (newx > right2) right2 = newx;
                                        if (newy < top2) top2 = newy;
                                        if (newy > bottom2) bottom2 = newy;
                                    }
                                    return new RectangleD(left2, top2, right2 - left2, bottom2 - top2);
                                } else {
                                    // A sweep that does not wrap reaches the left, top or bottom
                                    // extreme only when it spans 180, 90 or 270 degrees; 0 degrees
                                    // can only be an endpoint, so the right edge always comes from
                                    // the endpoints.
                                    if (StartAngle <= end) {
                                        if (StartAngle <= 180 && end >= 180) left2 = xx2 - rx;
                                        else left2 = xx2 + Math.Min(ll.X, lll.X) * scale_x;
                                        right2 = xx2 + Math.Max(ll.X, lll.X) * scale_x;
                                        if (StartAngle <= 90 && end >= 90) top2 = yy1 - ry;
                                        else top2 = yy1 + Math.Min(ll.Y, lll.Y) * scale_y;
                                        if (StartAngle <= 270 && end >= 270) bottom2 = yy1 + ry;
                                        else bottom2 = yy1 + Math.Max(ll.Y, lll.Y) * scale_y;
                                    } else {
                                        // A wrapping sweep always passes 0 degrees, so the right
                                        // edge is centre plus rx, and any other angle lies in the
                                        // sweep if it is at least StartAngle or at most end.
                                        if (StartAngle <= 180 || end >= 180) left2 = xx2 - rx;
                                        else left2 = xx2 + Math.Min(ll.X, lll.X) * scale_x;
                                        right2 = xx2 + rx;
                                        if (StartAngle <= 90 || end >= 90) top2 = yy1 - ry;
                                        else top2 = yy1 + Math.Min(ll.Y, lll.Y) * scale_y;
                                        if (StartAngle <= 270 || end >= 270) bottom2 = yy1 + ry;
                                        else bottom2 = yy1 + Math.Max(ll.Y, lll.Y) * scale_y;
                                    }
                                    // The same rule as the seed above: filled or hatched arcs
                                    // without _f27a6_ are widened to include the centre.
                                    if ((!FTCompare.ColorEqual(_f20b0_, Color.Transparent)) || hatching) {
                                        if (!_f27a6_) {
                                            left2 = Math.Min(left2, xx2);
                                            top2 = Math.Min(top2, yy1);
                                            right2 = Math.Max(right2, xx2);
                                            bottom2 = Math.Max(bottom2, yy1);
                                        }
                                    }
                                    return new RectangleD(left2, top2, right2 - left2, bottom2 - top2);
                                }
                            // None, Polygon, Chord and any other kind get an empty rectangle at
                            // the origin.
                            default:
                                return new RectangleD(0, 0, 0, 0);
                        }
                    }
                }
                public struct _s22_ {
                    public string _f279a_;
                    public double Multiplier;
                }
                public class _c12f_ {
                    public bool _f2877_, _f2879_, _f287a_, _f2881_, _f2883_, _f2884_;
                    public bool _f2878_ = true, _f287b_ = true, _f287c_ = true, _f287d_ = true, _f287e_ = true, _f287f_ = true, _f2880_ = true, _f2882_ = true;
                    public Hashtable _f207b_,_f2885_;
                    public bool _f2887_, _f36c_, _f2889_, _f288a_;
                    public double _f2024_;
                    public double _f2886_ = -1, _f1dc5_ = 1;
                    public Color _f10f5_ = Color.Transparent;
                    public bool _f2888_ = true, _f288b_ = true;
                    /// <summary>
                    /// Seven flags come from the arguments in order: _f102f_ and _f102e_ set
                    /// _f287b_ and _f287c_, then line_caps, scale, rotation, offset and
                    /// offscreen_context set _f287d_ to _f2880_ and _f2883_. Every other field
                    /// keeps its initializer, so _f2878_ and _f2882_ stay true and both Hashtables
                    /// stay null.
                    /// </summary>
                    public _c12f_(bool _f102f_, bool _f102e_, bool line_caps, bool scale, bool rotation, bool offset, bool offscreen_context) {
                        _f287b_ = _f102f_;
                        _f287c_ = _f102e_;
                        _f287d_ = line_caps;
                        _f287e_ = scale;
                        _f287f_ = rotation;
                        _f2880_ = offset;
                        _f2883_ = offscreen_context;
                    }
                }
            }
        }
    }
}
