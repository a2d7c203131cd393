/*
 * Finds snap points on a single drawing primitive, turns it about the origin, and scales its
 * stored geometry. The snap test maps the primitive into the caller's frame through a reference
 * point, a per-axis scale and an offset, each of which the options flags can switch off. It undoes
 * rotations on the cursor and then works out candidate outline points for each shape type. For
 * round shapes, each candidate must first be accepted by _f2828_. Accepted candidates pile up in
 * the caller's list; for every type except segments, the nearest candidate within the distance
 * limit becomes the hit. The rotate method passes rotated positions and combined angles to the
 * shape-adding calls, while the scale method changes coordinates, radii and sizes in place and can
 * switch a round shape between its circular and elliptic types.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace GalriVia {
    public partial class FTComponent : FTObject, IEnumerable {
        public partial class ComponentGraphics {
            public partial class GraphicsLayer {
                public partial struct Primitive {
                    /// <summary>
                    /// Finds where the guide from _f1859_ meets this shape's outline near the
                    /// cursor at point. On success it returns true, sets hit_point and adds every
                    /// accepted candidate to _f21af_, so the list can grow even when no single hit
                    /// is chosen. On failure hit_point is an empty PointD.
                    /// </summary>
                    public bool _f2846_(PointD point, PointD _f1859_, PointD pref, double rotation,
                        double _f3dc_, double _f3dd_, double _f0_, double _f1_, bool check_outside, out PointD hit_point,
                        List<PointD> _f21af_, int index, double _f2197_, _c12f_ options) {
                        // x and y start as the cursor and are rewritten in place by each case's
                        // rotation steps. point itself stays unchanged, and the round shapes
                        // measure their distances from it.
                        double x = point.X;
                        double y = point.Y;
                        // cx and cy move every stored coordinate into the caller's frame, so shape
                        // fields are kept relative to this reference point and are never scaled
                        // themselves.
                        double cx = pref.X;
                        double cy = pref.Y;
                        // The options flags turn rotation, scale and offset on or off. A disabled
                        // transform falls back to identity: 0 rotation, scale 1, offset 0.
                        double rot = options._f287f_ ? rotation : 0;
                        double xscale = options._f287e_ ? _f0_ : 1;
                        double yscale = options._f287e_ ? _f1_ : 1;
                        // Offsets are added after scaling, so a scale factor never changes the
                        // size of the offset.
                        double xoffset = options._f2880_ ? _f3dc_ : 0;
                        double yoffset = options._f2880_ ? _f3dd_ : 0;
                        // Types with no case here, such as Marker, leave the switch at once and
                        // reach the shared failure at the end.
                        switch (type) {
                            // Line tests its own stored segment. The polyline type borrows the
                            // same x1..y2 fields to hold one segment picked by index.
                            case ShapeType.Line:
                            case ShapeType._e15e_: {
                                    // The product is truncated to int, so a rotation whose product
                                    // with _f2704_ is below 1 in size counts as none and skips the
                                    // rotate step.
                                    if ((int)(rot * _f2704_) != 0) {
                                        // Rotates the cursor by -rot about the shifted reference
                                        // point. The segment can then be tested in its unrotated
                                        // frame. In the calls here, a first argument of 1 yields x
                                        // and 0 yields y.
                                        double p_x = FTObject.RotateCoordinate(1, -rot, x - cx - xoffset, y - cy - yoffset) + cx + xoffset;
                                        double p_y = FTObject.RotateCoordinate(0, -rot, x - cx - xoffset, y - cy - yoffset) + cy + yoffset;
                                        x = p_x;
                                        y = p_y;
                                    }
                                    // For the polyline type, the segment tested runs from vertex
                                    // index-1 to vertex index. index must be at least 1 and less
                                    // than the vertex count.
                                    if (type == ShapeType._e15e_) {
                                        x1 = PointsX[index - 1];
                                        y1 = PointsY[index - 1];
                                        x2 = PointsX[index];
                                        y2 = PointsY[index];
                                    }
                                    // Endpoints land in the caller's frame as reference plus
                                    // scaled value plus offset. For example, cx=10, x1=2, xscale=3
                                    // and xoffset=1 give x1_=17.
                                    double x1_ = cx + x1 * xscale + xoffset;
                                    double y1_ = cy + y1 * yscale + yoffset;
                                    double x2_ = cx + x2 * xscale + xoffset;
                                    double y2_ = cy + y2 * yscale + yoffset;

                                    // The guide origin is used exactly as given here. Unlike the
                                    // rectangle and ellipse cases, it is not rotated first.
                                    PointD p_ = new PointD(_f1859_.X, _f1859_.Y);
                                    double w_x = p_.X;
                                    double w_y = p_.Y;

                                    // The polyline borrowed x1..y2 for one segment. Clearing them
                                    // leaves those fields at zero for this type afterwards.
                                    if (type == ShapeType._e15e_) {
                                        y2 = x2 = y1 = x1 = 0;
                                    }

                                    double s_x, s_y;
                                    // Vertical segment: the point kept is the one on the segment's
                                    // x at the guide origin's height.
                                    if (FTCompare.AlmostEqual(x1_, x2_)) {
                                        s_x = x1_;
                                        s_y = w_y;
                                    } else if (FTCompare.AlmostEqual(y1_, y2_)) {
                                        s_x = w_x;
                                        s_y = y1_;
                                    } else {
                                        // General case: the foot of the perpendicular from the
                                        // guide origin onto the segment's line. C is the intercept
                                        // of the perpendicular of slope -1/A through the origin.
                                        // For example, segment (0,0)-(2,2) with origin (2,0) gives
                                        // A=1, B=0, C=2, and s=(1,1).
                                        double A = (y2_ - y1_) / (x2_ - x1_);
                                        // B is the y-intercept of the segment's line y = A·x + B,
                                        // in the caller's frame.
                                        double B = y1_ - A * x1_;
                                        double C = w_y + (1.0 / A) * w_x;
                                        // s_x solves A·x + B = -x/A + C, the point where the
                                        // segment's line crosses the perpendicular. s_y then reads
                                        // the segment's line at that x.
                                        s_x = (C - B) / (A + 1 / A);
                                        s_y = B + A * s_x;
                                    }
                                    // The foot counts only when it falls inside the segment's
                                    // bounding box. Otherwise the case ends with no hit.
                                    if (s_x >= System.Math.Min(x1_, x2_) && s_x <= System.Math.Max(x1_, x2_) &&
                                        s_y >= System.Math.Min(y1_, y2_) && s_y <= System.Math.Max(y1_, y2_)) {
                                        // Segments apply no distance limit. Any foot inside the
                                        // box is returned whatever its distance from the cursor,
                                        // and it is the only candidate this case adds to the list.
                                        hit_point = new PointD(s_x, s_y);
                                        _f21af_.Add(hit_point);
                                        return true;
                                    }
                                    // Breaking here leaves hit_point for the shared tail after the
                                    // switch, which sets it to an empty PointD and returns false.
                                    break;
                                }

                            case ShapeType.Rectangle:
                            case ShapeType._e15f_:
                            case ShapeType.Text: {
                                    // Rectangle, its other type and text are tested in the frame
                                    // of their own rotation Rotation around (_f5db_, _f5ea_), then
                                    // in the frame of the symbol rotation.
                                    PointD o_ = new PointD(_f1859_.X, _f1859_.Y);
                                    // o_x and o_y hold the guide origin. When the shape has its
                                    // own rotation, they are turned together with the cursor just
                                    // below.
                                    double o_x = o_.X;
                                    double o_y = o_.Y;

                                    // Undoes the shape's own rotation for both the cursor and the
                                    // guide origin, so edges become axis-aligned. Candidates are
                                    // rotated back about _cp_ before they are stored.
                                    if ((int)(Rotation * _f2704_) != 0) {
                                        double p_x = FTObject.RotateCoordinate(1, -Rotation, x - cx - _f5db_ - xoffset, y - cy - _f5ea_ - yoffset) + cx + _f5db_ + xoffset;
                                        double p_y = FTObject.RotateCoordinate(0, -Rotation, x - cx - _f5db_ - xoffset, y - cy - _f5ea_ - yoffset) + cy + _f5ea_ + yoffset;
                                        x = p_x;
                                        y = p_y;

                                        double lt_x = FTObject.RotateCoordinate(1, -Rotation, o_x - cx - _f5db_ - xoffset, o_y - cy - _f5ea_ - yoffset) + cx + _f5db_ + xoffset;
                                        double lt_y = FTObject.RotateCoordinate(0, -Rotation, o_x - cx - _f5db_ - xoffset, o_y - cy - _f5ea_ - yoffset) + cy + _f5ea_ + yoffset;
                                        o_x = lt_x;
                                        o_y = lt_y;
                                    }
                                    // The symbol rotation is undone second and only for the
                                    // cursor. The guide origin goes through the first step alone.
                                    if ((int)(rot * _f2704_) != 0) {
                                        double p_x = FTObject.RotateCoordinate(1, -rot, x - cx - xoffset, y - cy - yoffset) + cx + xoffset;
                                        double p_y = FTObject.RotateCoordinate(0, -rot, x - cx - xoffset, y - cy - yoffset) + cy + yoffset;
                                        x = p_x;
                                        y = p_y;
                                    }
                                    // The box runs from the scaled corner (x1_, y1_) across the
                                    // scaled size. For example, x1=0, w=4 and xscale=2, with cx
                                    // and xoffset 0, give x1_=0 and x2_=8. A negative w or scale
                                    // puts x2_ left of x1_, and the Min/Max tests below accept
                                    // either order.
                                    double x1_ = cx + x1 * xscale + xoffset;
                                    double y1_ = cy + y1 * yscale + yoffset;
                                    double x2_ = x1_ + w * xscale;
                                    double y2_ = y1_ + h * yscale;
                                    // _cp_ is the scaled anchor. Candidates and the final hit are
                                    // rotated back about it into the shape's rotated frame.
                                    double _cp_x = cx + _f5db_ * xscale + xoffset;
                                    double _cp_y = cy + _f5ea_ * yscale + yoffset;

                                    // Set here so that every way out of this case has a value. It
                                    // is replaced only when a hit is chosen.
                                    hit_point = new PointD();
                                    double ht_x = 0;
                                    double ht_y = 0;
                                    // Only candidates closer to the cursor than twice _f2197_ can
                                    // win. Among those, the nearest one is taken.
                                    double Dist = 2 * _f2197_;
                                    // ht records whether any candidate beat the limit. ht_x and
                                    // ht_y stay in the unrotated frame until the shape's rotation
                                    // is reapplied at the end.
                                    bool ht = false;

                                    // o_x1 and o_y1 are scratch values for the rotated-back copy
                                    // of each stored candidate.
                                    double o_x1, o_y1;
                                    // Four candidates: the guide origin's y projected onto the
                                    // left and right edges, and its x projected onto the top and
                                    // bottom edges. Each counts only if it lies within the
                                    // rectangle's box.
                                    double _x_ = x1_;
                                    double _y_ = o_y;
                                    // A candidate is added to _f21af_ even when it is too far to
                                    // become the hit.
                                    if (_x_ >= System.Math.Min(x1_, x2_) && _x_ <= System.Math.Max(x1_, x2_) &&
                                        _y_ >= System.Math.Min(y1_, y2_) && _y_ <= System.Math.Max(y1_, y2_)) {
                                        // The list gets the candidate in the shape's rotated
                                        // frame. The distance test below still compares the
                                        // unrotated copy against the unrotated cursor, so both
                                        // sides share one frame.
                                        if ((int)(Rotation * _f2704_) != 0) {
                                            o_x1 = FTObject.RotateCoordinate(1, Rotation, _x_ - _cp_x, _y_ - _cp_y);
                                            o_y1 = FTObject.RotateCoordinate(0, Rotation, _x_ - _cp_x, _y_ - _cp_y);
                                            _f21af_.Add(new PointD(o_x1 + _cp_x, o_y1 + _cp_y));
                                        } else _f21af_.Add(new PointD(_x_, _y_));

                                        // The test is strict, so on a tie the earlier candidate is
                                        // kept. Candidates are tried in this order: the x1_ edge,
                                        // the x2_ edge, the y1_ edge, then the y2_ edge.
                                        double dist = FTCompare.Distance(new PointD(x, y), new PointD(_x_, _y_));
                                        if (dist < Dist) {
                                            ht_x = _x_;
                                            ht_y = _y_;
                                            Dist = dist;
                                            ht = true;
                                        }
                                    }

                                    // Second vertical edge, at x2_. For both vertical edges the x
                                    // part of the box test always passes, so only the guide
                                    // origin's height decides.
                                    _x_ = x2_;
                                    _y_ = o_y;
                                    if (_x_ >= System.Math.Min(x1_, x2_) && _x_ <= System.Math.Max(x1_, x2_) &&
                                        _y_ >= System.Math.Min(y1_, y2_) && _y_ <= System.Math.Max(y1_, y2_)) {
                                        if ((int)(Rotation * _f2704_) != 0) {
                                            o_x1 = FTObject.RotateCoordinate(1, Rotation, _x_ - _cp_x, _y_ - _cp_y);
                                            o_y1 = FTObject.RotateCoordinate(0, Rotation, _x_ - _cp_x, _y_ - _cp_y);
                                            _f21af_.Add(new PointD(o_x1 + _cp_x, o_y1 + _cp_y));
                                        } else _f21af_.Add(new PointD(_x_, _y_));

                                        double dist = FTCompare.Distance(new PointD(x, y), new PointD(_x_, _y_));
                                        if (dist < Dist) {
                                            ht_x = _x_;
                                            ht_y = _y_;
                                            Dist = dist;
                                            ht = true;
                                        }
                                    }

                                    // Horizontal edge at y1_. The guide origin's x is used here,
                                    // so the box test now decides on x alone.
                                    _x_ = o_x;
                                    _y_ = y1_;
                                    if (_x_ >= System.Math.Min(x1_, x2_) && _x_ <= System.Math.Max(x1_, x2_) &&
                                        _y_ >= System.Math.Min(y1_, y2_) && _y_ <= System.Math.Max(y1_, y2_)) {
                                        if ((int)(Rotation * _f2704_) != 0) {
                                            o_x1 = FTObject.RotateCoordinate(1, Rotation, _x_ - _cp_x, _y_ - _cp_y);
                                            o_y1 = FTObject.RotateCoordinate(0, Rotation, _x_ - _cp_x, _y_ - _cp_y);
                                            _f21af_.Add(new PointD(o_x1 + _cp_x, o_y1 + _cp_y));
                                        } else _f21af_.Add(new PointD(_x_, _y_));

                                        double dist = FTCompare.Distance(new PointD(x, y), new PointD(_x_, _y_));
                                        if (dist < Dist) {
                                            ht_x = _x_;
                                            ht_y = _y_;
                                            Dist = dist;
                                            ht = true;
                                        }
                                    }

                                    // Horizontal edge at y2_, handled exactly like the y1_ edge.
                                    _x_ = o_x;
                                    _y_ = y2_;
                                    if (_x_ >= System.Math.Min(x1_, x2_) && _x_ <= System.Math.Max(x1_, x2_) &&
                                        _y_ >= System.Math.Min(y1_, y2_) && _y_ <= System.Math.Max(y1_, y2_)) {
                                        if ((int)(Rotation * _f2704_) != 0) {
                                            o_x1 = FTObject.RotateCoordinate(1, Rotation, _x_ - _cp_x, _y_ - _cp_y);
                                            o_y1 = FTObject.RotateCoordinate(0, Rotation, _x_ - _cp_x, _y_ - _cp_y);
                                            _f21af_.Add(new PointD(o_x1 + _cp_x, o_y1 + _cp_y));
                                        } else _f21af_.Add(new PointD(_x_, _y_));

                                        double dist = FTCompare.Distance(new PointD(x, y), new PointD(_x_, _y_));
                                        if (dist < Dist) {
                                            ht_x = _x_;
                                            ht_y = _y_;
                                            Dist = dist;
                                            ht = true;
                                        }
                                    }

                                    // The hit is tracked in the unrotated frame, so it gets the
                                    // shape's rotation reapplied here.
                                    if (ht) {
                                        // The hit is rotated back about _cp_ with the same formula
                                        // as the stored candidates, so it equals one of the list
                                        // entries.
                                        if ((int)(Rotation * _f2704_) != 0) {
                                            double p_x = FTObject.RotateCoordinate(1, Rotation, ht_x - _cp_x, ht_y - _cp_y);
                                            double p_y = FTObject.RotateCoordinate(0, Rotation, ht_x - _cp_x, ht_y - _cp_y);
                                            hit_point = new PointD(p_x + _cp_x, p_y + _cp_y);
                                        } else hit_point = new PointD(ht_x, ht_y);
                                        return true;
                                    }
                                    // No candidate beat the limit, so the case ends without a hit.
                                    // Any in-box candidates have already been added to the list.
                                    break;
                                }

                            case ShapeType.Circle:
                            case ShapeType.Arc: {
                                    // Circle and arc undo only the symbol rotation. These shapes
                                    // carry no rotation of their own in this test.
                                    if ((int)(rot * _f2704_) != 0) {
                                        double p_x = FTObject.RotateCoordinate(1, -rot, x - cx - xoffset, y - cy - yoffset) + cx + xoffset;
                                        double p_y = FTObject.RotateCoordinate(0, -rot, x - cx - xoffset, y - cy - yoffset) + cy + yoffset;
                                        x = p_x;
                                        y = p_y;
                                    }

                                    // Centre of the circle or arc in the caller's frame, using the
                                    // same mapping as the segment endpoints.
                                    double x1_ = cx + x1 * xscale + xoffset;
                                    double y1_ = cy + y1 * yscale + yoffset;
                                    // The radii are scaled per axis, so unequal scales give
                                    // different rx_ and ry_ even when r1 equals _f2797_.
                                    double rx_ = r1 * xscale;
                                    double ry_ = _f2797_ * yscale;

                                    // o_ is the guide origin relative to the scaled centre.
                                    PointD o_ = new PointD(_f1859_.X - x1_, _f1859_.Y - y1_);
                                    double o_x = o_.X;
                                    double o_y = o_.Y;

                                    // Same limit as for rectangles. Here the candidates stay in
                                    // the caller's frame without rotation, so distances are
                                    // measured from the unchanged point.
                                    double Dist = 2 * _f2197_;
                                    PointD ht = new PointD();
                                    // ht_ok is shared by the axis branches and the general branch.
                                    // If an axis branch sets it, the method returns before the
                                    // general search runs.
                                    bool ht_ok = false;

                                    double _x_, _y_;
                                    // When the guide origin is straight above or below the centre,
                                    // the candidates are the top and bottom of the outline. Both
                                    // are tried, and the one nearer the cursor wins.
                                    if (FTCompare.AlmostEqual(o_x, 0)) {
                                        _x_ = 0;
                                        // The first candidate is on the cursor's side: a cursor y
                                        // less than y1_ picks -ry_, otherwise +ry_.
                                        _y_ = y < y1_ ? -ry_ : ry_;
                                        PointD r_ = new PointD(_x_ + x1_, _y_ + y1_);
                                        // flag and _out take outputs of _f2828_ that this method
                                        // never reads.
                                        bool flag;
                                        int _out;
                                        // A candidate counts only if _f2828_ accepts it and
                                        // returns the same point. For an arc this is what keeps
                                        // points outside its sweep from being taken. hit_point is
                                        // overwritten by each call, so the final value is set
                                        // below.
                                        if (_f2828_(r_, pref, rotation, _f3dc_, _f3dd_, _f0_, _f1_, check_outside, out hit_point,
                                            out flag, out _out, _f2197_, options) && (FTCompare.AlmostEqual(hit_point, r_))) {
                                            _f21af_.Add(r_);
                                            // Distance is measured from point, not from the
                                            // rotated cursor x and y.
                                            double dist = FTCompare.Distance(point, r_);
                                            if (dist < Dist) {
                                                Dist = dist;
                                                ht = r_;
                                                ht_ok = true;
                                            }
                                        }

                                        // Mirror of the first candidate, on the far side of the
                                        // centre, so both ends of the vertical diameter are tried.
                                        r_ = new PointD(_x_ + x1_, -_y_ + y1_);
                                        if (_f2828_(r_, pref, rotation, _f3dc_, _f3dd_, _f0_, _f1_, check_outside, out hit_point,
                                            out flag, out _out, _f2197_, options) && (FTCompare.AlmostEqual(hit_point, r_))) {
                                            _f21af_.Add(r_);
                                            double dist = FTCompare.Distance(point, r_);
                                            if (dist < Dist) {
                                                Dist = dist;
                                                ht = r_;
                                                ht_ok = true;
                                            }
                                        }
                                    }

                                    // When the guide origin is level with the centre, the
                                    // candidates are the left and right ends of the outline.
                                    if (FTCompare.AlmostEqual(o_y, 0)) {
                                        // The first end is on the cursor's side in x: a cursor x
                                        // less than x1_ picks -rx_. The second candidate below is
                                        // its mirror.
                                        _x_ = x < x1_ ? -rx_ : rx_;
                                        _y_ = 0;
                                        PointD r_ = new PointD(_x_ + x1_, _y_ + y1_);
                                        bool flag;
                                        int _out;
                                        if (_f2828_(r_, pref, rotation, _f3dc_, _f3dd_, _f0_, _f1_, check_outside, out hit_point,
                                            out flag, out _out, _f2197_, options) && (FTCompare.AlmostEqual(hit_point, r_))) {
                                            _f21af_.Add(r_);
                                            double dist = FTCompare.Distance(point, r_);
                                            if (dist < Dist) {
                                                Dist = dist;
                                                ht = r_;
                                                ht_ok = true;
                                            }
                                        }

                                        r_ = new PointD(-_x_ + x1_, _y_ + y1_);
                                        if (_f2828_(r_, pref, rotation, _f3dc_, _f3dd_, _f0_, _f1_, check_outside, out hit_point,
                                            out flag, out _out, _f2197_, options) && (FTCompare.AlmostEqual(hit_point, r_))) {
                                            _f21af_.Add(r_);
                                            double dist = FTCompare.Distance(point, r_);
                                            if (dist < Dist) {
                                                Dist = dist;
                                                ht = r_;
                                                ht_ok = true;
                                            }
                                        }
                                    }

                                    // An axis-aligned candidate takes priority over the general
                                    // search below.
                                    if (ht_ok) {
                                        hit_point = ht;
                                        return true;
                                    }

                                    // ищем точки на эллипсе
                                    if (!FTCompare.AlmostEqual(o_x, 0) && !FTCompare.AlmostEqual(o_y, 0)) {
                                        // Point at distance rx_ from the centre along the
                                        // direction of the guide origin: x = rx_/sqrt(1+k²), y =
                                        // k·x. For example, rx_=5 with o_=(3,4) gives k=4/3 and
                                        // the point (3,4). Only rx_ is used here.
                                        double dx = o_y / o_x;
                                        _x_ = 1 / (1 + dx * dx) * System.Math.Sqrt(rx_ * rx_ * (1 + dx * dx));
                                        _y_ = (dx / (1 + dx * dx)) * System.Math.Sqrt(rx_ * rx_ * (1 + dx * dx));
                                        // The cursor's side of the centre picks which end of the
                                        // diameter is tried first. The opposite end is also tried
                                        // below.
                                        if (x < x1_) {
                                            _x_ = -_x_;
                                            _y_ = -_y_;
                                        }
                                        // For circles and arcs only the two ends of this one
                                        // diameter are tried. Ellipses use the quartic solve
                                        // instead.
                                        PointD r_ = new PointD(_x_ + x1_, _y_ + y1_);
                                        bool flag;
                                        int _out;
                                        if (_f2828_(r_, pref, rotation, _f3dc_, _f3dd_, _f0_, _f1_, check_outside, out hit_point,
                                            out flag, out _out, _f2197_, options) && (FTCompare.AlmostEqual(hit_point, r_))) {
                                            _f21af_.Add(r_);
                                            double dist = FTCompare.Distance(point, r_);
                                            if (dist < Dist) {
                                                Dist = dist;
                                                ht = r_;
                                                ht_ok = true;
                                            }
                                        }

                                        // The opposite end of the same diameter. It goes through
                                        // the same acceptance check and distance limit.
                                        r_ = new PointD(-_x_ + x1_, -_y_ + y1_);
                                        if (_f2828_(r_, pref, rotation, _f3dc_, _f3dd_, _f0_, _f1_, check_outside, out hit_point,
                                            out flag, out _out, _f2197_, options) && (FTCompare.AlmostEqual(hit_point, r_))) {
                                            _f21af_.Add(r_);
                                            double dist = FTCompare.Distance(point, r_);
                                            if (dist < Dist) {
                                                Dist = dist;
                                                ht = r_;
                                                ht_ok = true;
                                            }
                                        }

                                        // An accepted end within the limit returns here. Otherwise
                                        // the case breaks to the shared failure.
                                        if (ht_ok) {
                                            hit_point = ht;
                                            return true;
                                        }
                                    }


                                    break;
                                }
                            // Ellipse and the elliptic-arc type share this path. As with circles,
                            // _f2828_ decides whether a candidate lies on the drawn part of the
                            // outline.
                            case ShapeType.Ellipse:
                            case ShapeType._e160_: {
                                    // Ellipses undo the symbol rotation, then their own rotation
                                    // Rotation about their centre. The guide origin _f1859_ is
                                    // rotated too, so both sit in the ellipse's axis-aligned
                                    // frame.
                                    if ((int)(rot * _f2704_) != 0) {
                                        double p_x = FTObject.RotateCoordinate(1, -rot, x - cx - xoffset, y - cy - yoffset) + cx + xoffset;
                                        double p_y = FTObject.RotateCoordinate(0, -rot, x - cx - xoffset, y - cy - yoffset) + cy + yoffset;
                                        x = p_x;
                                        y = p_y;
                                    }
                                    if ((int)(Rotation * _f2704_) != 0) {
                                        // The own rotation is undone about (cx + x1 + xoffset, cy
                                        // + y1 + yoffset), after the symbol rotation has already
                                        // been removed.
                                        double p_x = FTObject.RotateCoordinate(1, -Rotation, x - cx - x1 - xoffset, y - cy - y1 - yoffset) + cx + x1 + xoffset;
                                        double p_y = FTObject.RotateCoordinate(0, -Rotation, x - cx - x1 - xoffset, y - cy - y1 - yoffset) + cy + y1 + yoffset;
                                        x = p_x;
                                        y = p_y;

                                        double _p_x = FTObject.RotateCoordinate(1, -Rotation, _f1859_.X - cx - x1 - xoffset, _f1859_.Y - cy - y1 - yoffset) + cx + x1 + xoffset;
                                        double _p_y = FTObject.RotateCoordinate(0, -Rotation, _f1859_.X - cx - x1 - xoffset, _f1859_.Y - cy - y1 - yoffset) + cy + y1 + yoffset;
                                        // The rest of this case reads _f1859_, so it sees the
                                        // rotated guide origin.
                                        _f1859_.X = _p_x;
                                        _f1859_.Y = _p_y;
                                    }

                                    // Centre and radii in the caller's frame, mapped as in the
                                    // circle case.
                                    double x1_ = cx + x1 * xscale + xoffset;
                                    double y1_ = cy + y1 * yscale + yoffset;
                                    double Rx = r1 * xscale;
                                    double Ry = _f2797_ * yscale;

                                    // o_ is the guide origin relative to the centre, in the
                                    // ellipse's own frame after the rotations above.
                                    PointD o_ = new PointD(_f1859_.X - x1_, _f1859_.Y - y1_);
                                    double o_x = o_.X;
                                    double o_y = o_.Y;

                                    // Same limit and the same ht_ok rule as in the circle case: an
                                    // axis candidate returns before the quartic is solved.
                                    double Dist = 2 * _f2197_;
                                    PointD ht = new PointD();
                                    bool ht_ok = false;

                                    // Axis-aligned guide: the candidates are the ends of the
                                    // vertical axis, at ±Ry. They are rotated back by Rotation
                                    // before being offset to the centre.
                                    if (FTCompare.AlmostEqual(o_x, 0)) {
                                        double t1 = 0;
                                        // Ends of the vertical axis relative to the centre.
                                        // (0,-Ry) is tried first and (0,Ry) second, whichever side
                                        // the cursor is on.
                                        double t2 = -Ry;
                                        double t3 = Ry;
                                        // _x_ and _y_ hold the first end and xc and yc the second.
                                        // Each pair is rotated separately before it is used.
                                        double _x_ = t1, _y_ = t2, xc = t1, yc = t3;
                                        if ((int)(Rotation * _f2704_) != 0) {
                                            double p_x = FTObject.RotateCoordinate(1, Rotation, _x_, _y_);
                                            double p_y = FTObject.RotateCoordinate(0, Rotation, _x_, _y_);
                                            _x_ = p_x;
                                            _y_ = p_y;
                                        }
                                        // The candidate is moved to the centre only after
                                        // rotation, so it lies on the rotated ellipse.
                                        PointD r_ = new PointD(_x_ + x1_, _y_ + y1_);
                                        bool flag;
                                        int _out;
                                        if (_f2828_(r_, pref, rotation, _f3dc_, _f3dd_, _f0_, _f1_, check_outside, out hit_point,
                                            out flag, out _out, _f2197_, options) && (FTCompare.AlmostEqual(hit_point, r_))) {
                                            _f21af_.Add(r_);
                                            double dist = FTCompare.Distance(point, r_);
                                            if (dist < Dist) {
                                                Dist = dist;
                                                ht = r_;
                                                ht_ok = true;
                                            }
                                        }

                                        if ((int)(Rotation * _f2704_) != 0) {
                                            double p_x = FTObject.RotateCoordinate(1, Rotation, xc, yc);
                                            double p_y = FTObject.RotateCoordinate(0, Rotation, xc, yc);
                                            xc = p_x;
                                            yc = p_y;
                                        }
                                        r_ = new PointD(xc + x1_, yc + y1_);
                                        if (_f2828_(r_, pref, rotation, _f3dc_, _f3dd_, _f0_, _f1_, check_outside, out hit_point,
                                            out flag, out _out, _f2197_, options) && (FTCompare.AlmostEqual(hit_point, r_))) {
                                            _f21af_.Add(r_);
                                            double dist = FTCompare.Distance(point, r_);
                                            if (dist < Dist) {
                                                Dist = dist;
                                                ht = r_;
                                                ht_ok = true;
                                            }
                                        }
                                    }
                                    // Guide level with the centre: the candidates are the ends of
                                    // the horizontal axis, at ±Rx.
                                    if (FTCompare.AlmostEqual(o_y, 0)) {
                                        // Ends of the horizontal axis: (-Rx,0) is tried first and
                                        // (Rx,0) second, whichever side the cursor is on.
                                        double t1 = -Rx;
                                        double t2 = Rx;
                                        double t3 = 0;
                                        double _x_ = t1, _y_ = t3, xc = t2, yc = t3;
                                        if ((int)(Rotation * _f2704_) != 0) {
                                            double p_x = FTObject.RotateCoordinate(1, Rotation, _x_, _y_);
                                            double p_y = FTObject.RotateCoordinate(0, Rotation, _x_, _y_);
                                            _x_ = p_x;
                                            _y_ = p_y;
                                        }
                                        PointD r_ = new PointD(_x_ + x1_, _y_ + y1_);
                                        bool flag;
                                        int _out;
                                        if (_f2828_(r_, pref, rotation, _f3dc_, _f3dd_, _f0_, _f1_, check_outside, out hit_point,
                                            out flag, out _out, _f2197_, options) && (FTCompare.AlmostEqual(hit_point, r_))) {
                                            _f21af_.Add(r_);
                                            double dist = FTCompare.Distance(point, r_);
                                            if (dist < Dist) {
                                                Dist = dist;
                                                ht = r_;
                                                ht_ok = true;
                                            }
                                        }

                                        if ((int)(Rotation * _f2704_) != 0) {
                                            double p_x = FTObject.RotateCoordinate(1, Rotation, xc, yc);
                                            double p_y = FTObject.RotateCoordinate(0, Rotation, xc, yc);
                                            xc = p_x;
                                            yc = p_y;
                                        }
                                        r_ = new PointD(xc + x1_, yc + y1_);
                                        if (_f2828_(r_, pref, rotation, _f3dc_, _f3dd_, _f0_, _f1_, check_outside, out hit_point,
                                            out flag, out _out, _f2197_, options) && (FTCompare.AlmostEqual(hit_point, r_))) {
                                            _f21af_.Add(r_);
                                            double dist = FTCompare.Distance(point, r_);
                                            if (dist < Dist) {
                                                Dist = dist;
                                                ht = r_;
                                                ht_ok = true;
                                            }
                                        }
                                    }

                                    // Axis-aligned candidates return here, before any quartic
                                    // work.
                                    if (ht_ok) {
                                        hit_point = ht;
                                        return true;
                                    }

                                    // ищем точки на эллипсе
                                    if (!FTCompare.AlmostEqual(o_x, 0) && !FTCompare.AlmostEqual(o_y, 0)) {
                                        // General case: the ellipse points whose normal passes
                                        // through the guide origin are the roots of a quartic in
                                        // x/Rx. Its coefficients come from Rx, Ry and o_.
                                        int h_r = 0;
                                        // h stores the distinct x roots already tried, and h_r
                                        // counts them.
                                        double[] h = new double[4];
                                        // dh starts at -2·Rx, which no root on the ellipse can
                                        // equal. The first root is therefore never skipped as a
                                        // repeat of it.
                                        double dh = -2 * Rx;
                                        // n is the polynomial degree, so coef holds five
                                        // coefficients.
                                        int n = 4;
                                        // _r and _suma are passed by ref to _f30e0_, which fills
                                        // them.
                                        double[] _suma = new double[4];
                                        double[] _r = new double[4];
                                        try {
                                            double[] coef = new double[n + 1];
                                            // coef[4] equals (Rx²−Ry²)². coef[3] and coef[1] are
                                            // −2·o_x·Rx·(Rx²−Ry²) and its negative. All three
                                            // vanish when Rx equals Ry.
                                            coef[4] = Ry * Ry * Ry * Ry - 2 * (Ry * Ry) * Rx * Rx + Rx * Rx * Rx * Rx;
                                            coef[3] = -2 * o_x * Rx * Rx * Rx + 2 * (Ry * Ry) * o_x * Rx;
                                            coef[2] = 2 * (Ry * Ry) * Rx * Rx - Rx * Rx * Rx * Rx + (o_y * o_y) * (Ry * Ry) + Rx * Rx * (o_x * o_x) - (Ry * Ry) * (Ry * Ry);
                                            coef[1] = 2 * o_x * (Rx * Rx) * Rx - 2 * (Ry * Ry) * o_x * Rx;
                                            // coef[0] is −Rx²·o_x², which is non-zero here because
                                            // o_x does not compare equal to zero.
                                            coef[0] = -Rx * Rx * (o_x * o_x);
                                            _c1b1_._f30e0_(n, coef, ref _r, ref _suma);
                                        } catch {
                                            hit_point = new PointD();
                                            return false;
                                        }
                                        for (int i = 0; i < 4; i++) {
                                            // Only roots whose _suma entry compares equal to zero
                                            // are used. Roots already stored in h are skipped, so
                                            // each x is tried once, at most four times.
                                            if (FTCompare.AlmostEqual(_suma[i], 0)) {
                                                // The solver works in units of Rx, so each root is
                                                // scaled back into an x offset from the centre.
                                                double _x_ = Rx * _r[i];
                                                // dh holds the last x accepted and gives a quick
                                                // repeat check before the full scan of h.
                                                if (!FTCompare.AlmostEqual(dh, _x_)) {
                                                    int j;
                                                    for (j = 0; j < h_r; j++)
                                                        if (FTCompare.AlmostEqual(_x_, h[j]))
                                                            break;
                                                    if (j >= h_r) {
                                                        dh = _x_;
                                                        h[h_r++] = _x_;
                                                        // y for the root x comes from the normal-line
                                                        // condition through o_. It is then rotated back by
                                                        // Rotation.
                                                        double _y_ = o_y / (1 + (Rx * Rx) * (o_x - _x_) / (Ry * Ry * _x_));
                                                        // For example, with Rx=Ry=5 and o_=(3,4), the root
                                                        // x=3 gives y = 4/(1+0) = 4, which is the point
                                                        // (3,4) on the outline.
                                                        double xc = _x_, yc = _y_;
                                                        if ((int)(Rotation * _f2704_) != 0) {
                                                            double p_x = FTObject.RotateCoordinate(1, Rotation, xc, yc);
                                                            double p_y = FTObject.RotateCoordinate(0, Rotation, xc, yc);
                                                            xc = p_x;
                                                            yc = p_y;
                                                        }
                                                        // The point is moved to the ellipse centre after
                                                        // rotation, as in the axis cases.
                                                        PointD r_ = new PointD(xc + x1_, yc + y1_);
                                                        bool flag;
                                                        int _out;
                                                        if (_f2828_(r_, pref, rotation, _f3dc_, _f3dd_, _f0_, _f1_, check_outside, out hit_point,
                                                            out flag, out _out, _f2197_, options) && (FTCompare.AlmostEqual(hit_point, r_))) {
                                                            _f21af_.Add(r_);
                                                            double dist = FTCompare.Distance(point, r_);
                                                            if (dist < Dist) {
                                                                Dist = dist;
                                                                ht = r_;
                                                                ht_ok = true;
                                                            }
                                                        }
                                                        // h holds at most four roots, so the loop stops once
                                                        // it is full.
                                                        if (h_r >= 4)
                                                            break;
                                                    }
                                                }
                                            }
                                        }
                                        // Of the roots that were accepted and fall within the
                                        // limit, the nearest one becomes the hit.
                                        if (ht_ok) {
                                            hit_point = ht;
                                            return true;
                                        }
                                    }
                                    if (ht_ok) {
                                        hit_point = ht;
                                        return true;
                                    }
                                    break;
                                }
                        }
                        // Shared failure path for every case that breaks out of the switch and for
                        // types with no case.
                        hit_point = new PointD();
                        return false;
                    }

                    /// <summary>
                    /// Redraws this shape rotated by _f3c0_ about the origin, using the shape's
                    /// stored style. Every type ends by returning true.
                    /// </summary>
                    public bool _f2850_(double _f3c0_) {
                        // Each type test in this method is separate. A shape matches at most one
                        // of them, because type holds a single value.
                        if (type == ShapeType.Circle || type == ShapeType.Arc || type == ShapeType.Ellipse || type == ShapeType._e160_) {
                            // The centre is rotated, and the shape's own angle is combined with
                            // _f3c0_ below. Equal radii draw a plain circle, because rotating one
                            // changes nothing.
                            double xc = FTObject.RotateCoordinate(1, _f3c0_, x1, y1);
                            double yc = FTObject.RotateCoordinate(0, _f3c0_, x1, y1);

                            if (type == ShapeType.Circle || type == ShapeType.Ellipse) {
                                // Equal radii use the circle call with r1 alone.
                                if (FTCompare.AlmostEqual(r1, _f2797_))
                                    _f27b2_(
                                        new PointD(xc, yc), r1,
                                        thickness, _f24eb_, _f20b0_, style, true);
                                else {
                                    // Combined angles are reduced only from above. A negative sum
                                    // is passed on unchanged.
                                    double rot = Rotation + _f3c0_;
                                    while (rot >= 360) rot -= 360;

                                    // The ellipse call takes both radii and the combined angle.
                                    // For example, Rotation 300 with _f3c0_ 90 gives 390, reduced
                                    // to 30.
                                    _f27b3_(
                                        new PointD(xc, yc), r1, _f2797_, rot,
                                        thickness, _f24eb_, _f20b0_, style, true);
                                }
                            }

                            if (type == ShapeType.Arc || type == ShapeType._e160_) {
                                if (FTCompare.AlmostEqual(r1, _f2797_)) {
                                    // For a circular arc, the turn is applied to the start and end
                                    // angles instead of to an own rotation.
                                    double rot1 = StartAngle + _f3c0_;
                                    // rot1 and rot2 are passed on exactly as computed, with no
                                    // reduction.
                                    double rot2 = end + _f3c0_;

                                    while (StartAngle >= 360) StartAngle -= 360;
                                    while (end >= 360) end -= 360;
                                    // The two loops just above reduce the stored StartAngle and
                                    // end fields in place. This call therefore also changes the
                                    // shape's own angles whenever they were 360 or more.
                                    _f27b4_(
                                        new PointD(xc, yc), r1,
                                        rot1, rot2, thickness, _f24eb_, _f20b0_, style, _f265c_, _f265d_, true);
                                }
                                else {
                                    double rot = Rotation + _f3c0_;
                                    while (rot >= 360) rot -= 360;
                                    // The elliptic arc keeps its stored start and end angles and
                                    // takes the turn through its combined rotation instead.
                                    _f27b5_(
                                        new PointD(xc, yc), r1, _f2797_, StartAngle,
                                        end, rot, thickness, _f24eb_, _f20b0_, style, _f265c_, _f265d_, true);
                                }
                            }

                        }
                        if (type == ShapeType.Marker) {
                            // A marker only moves. Its colour and comment are passed through
                            // unchanged.
                            double xc = FTObject.RotateCoordinate(1, _f3c0_, x1, y1);
                            double yc = FTObject.RotateCoordinate(0, _f3c0_, x1, y1);
                            _f27b6_(
                                new PointD(xc, yc), color, comment);
                        }
                        if (type == ShapeType.Line) {
                            // Both endpoints turn about the origin, and the stored caps are passed
                            // on.
                            double x1_ = FTObject.RotateCoordinate(1, _f3c0_, x1, y1);
                            double y1_ = FTObject.RotateCoordinate(0, _f3c0_, x1, y1);
                            double x2_ = FTObject.RotateCoordinate(1, _f3c0_, x2, y2);
                            double y2_ = FTObject.RotateCoordinate(0, _f3c0_, x2, y2);
                            AddLine(new PointD(x1_, y1_), new PointD(x2_, y2_),
                            thickness, _f24eb_, style, _f265c_, _f265d_);
                        }
                        if (type == ShapeType._e15e_) {
                            // Every vertex is rotated into a new array, so PointsX and PointsY are
                            // left as they were. Empty vertex arrays give an empty point array.
                            int num = PointsX.Length;
                            PointD[] points = new PointD[num];
                            for (int i = 0; i < num; i++) {
                                double xp = PointsX[i];
                                double yp = PointsY[i];
                                points[i].X = FTObject.RotateCoordinate(1, _f3c0_, xp, yp);
                                points[i].Y = FTObject.RotateCoordinate(0, _f3c0_, xp, yp);
                            }
                            _f27af_(points,
                                thickness, _f24eb_, _f20b0_, style, _f265c_, _f265d_);
                        }
                        // Rectangle uses its stored x1, y1, x2 and y2 here, not w and h. The
                        // _e15f_ type has no branch in this method, so it emits nothing and still
                        // returns true.
                        if (type == ShapeType.Rectangle) {
                            // The four corners are rotated one by one and the first is repeated to
                            // close the outline. A rotated rectangle is therefore drawn as a
                            // closed polyline, not an axis-aligned box.
                            PointD[] points = new PointD[5];
                            points[0].X = FTObject.RotateCoordinate(1, _f3c0_, x1, y1);
                            points[0].Y = FTObject.RotateCoordinate(0, _f3c0_, x1, y1);
                            points[1].X = FTObject.RotateCoordinate(1, _f3c0_, x1, y2);
                            points[1].Y = FTObject.RotateCoordinate(0, _f3c0_, x1, y2);
                            points[2].X = FTObject.RotateCoordinate(1, _f3c0_, x2, y2);
                            points[2].Y = FTObject.RotateCoordinate(0, _f3c0_, x2, y2);
                            points[3].X = FTObject.RotateCoordinate(1, _f3c0_, x2, y1);
                            points[3].Y = FTObject.RotateCoordinate(0, _f3c0_, x2, y1);
                            points[4].X = points[0].X;
                            points[4].Y = points[0].Y;

                            // The outline is emitted with no caps, whatever caps the shape stores.
                            _f27af_(points,
                            thickness, _f24eb_, _f20b0_, style, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE);
                        }
                        if (type == ShapeType.Text) {
                            // Text is placed at its rotated anchor (_f5db_, _f5ea_), and its angle
                            // gains _f3c0_.
                            double xt = _f5db_, yt = _f5ea_;
                            double xp = FTObject.RotateCoordinate(1, _f3c0_, xt, yt);
                            double yp = FTObject.RotateCoordinate(0, _f3c0_, xt, yt);
                            // For example, Rotation 350 with _f3c0_ 20 gives 370, reduced to 10.
                            double rot = Rotation + _f3c0_;
                            while (rot >= 360) rot -= 360;
                            // Only the anchor and the angle change. Font name, size and the
                            // remaining text fields pass through as stored.
                            AddText(new PointD(xp, yp), font_name, _fade_,
                            _f97_, _f2773_, _f2774_, rot, _f2785_, _f27a9_, _f24eb_, _f20b0_, Lines, _fac4_);
                        }
                        return true;
                    }

                    /// <summary>
                    /// Scales the shape's geometry by _f0_ in x and _f1_ in y. It returns false,
                    /// changing nothing, when both factors compare equal to 1, and also for types
                    /// not listed.
                    /// </summary>
                    public bool _f2854_(double _f0_, double _f1_) {
                        // The check allows a tolerance, so factors that close to 1 also count as
                        // no change. A call where only one factor is 1 still scales.
                        if (FTCompare.AlmostEqual(_f0_, 1) && FTCompare.AlmostEqual(_f1_, 1)) return false;
                        switch (type) {
                            case ShapeType.Marker: {
                                    // Only the marker's position is scaled.
                                    x1 *= _f0_;
                                    y1 *= _f1_;
                                    return true;
                                }

                            case ShapeType.Line: {
                                    // Each endpoint coordinate is scaled by its own axis factor.
                                    x1 *= _f0_;
                                    y1 *= _f1_;
                                    x2 *= _f0_;
                                    y2 *= _f1_;
                                    return true;
                                }

                            case ShapeType._e15e_: {
                                    // Vertices are scaled in place in the existing arrays.
                                    int num = PointsX.Length;
                                    for (int i = 0; i < num; i++) {
                                        PointsX[i] = PointsX[i] * _f0_;
                                        PointsY[i] = PointsY[i] * _f1_;
                                    }
                                    return true;
                                }

                            case ShapeType.Rectangle:
                            case ShapeType._e15f_: {
                                    // w and h are multiplied as they are, so a negative factor
                                    // leaves a negative size. Only the round types take absolute
                                    // values.
                                    x1 *= _f0_;
                                    y1 *= _f1_;
                                    w *= _f0_;
                                    h *= _f1_;
                                    return true;
                                }

                            case ShapeType.Circle: {
                                    x1 *= _f0_;
                                    y1 *= _f1_;
                                    // Radii are kept non-negative, so a negative factor mirrors
                                    // only the centre.
                                    r1 = System.Math.Abs(r1 * _f0_);
                                    _f2797_ = System.Math.Abs(_f2797_ * _f1_);
                                    // Unequal radii after scaling turn the circle into an ellipse.
                                    // Equal radii turn an ellipse back into a circle.
                                    if (!FTCompare.NearlyEqual(r1, _f2797_))
                                        type = ShapeType.Ellipse;
                                    return true;
                                }
                            case ShapeType.Ellipse: {
                                    x1 *= _f0_;
                                    y1 *= _f1_;
                                    r1 = System.Math.Abs(r1 * _f0_);
                                    _f2797_ = System.Math.Abs(_f2797_ * _f1_);
                                    // An Ellipse becomes a Circle when its radii end up nearly
                                    // equal. Its Rotation is left as stored.
                                    if (FTCompare.NearlyEqual(r1, _f2797_))
                                        type = ShapeType.Circle;
                                    return true;
                                }

                            case ShapeType.Arc: {
                                    // An arc keeps its start and end angles and its Rotation when
                                    // it changes to the elliptic-arc type.
                                    x1 *= _f0_;
                                    y1 *= _f1_;
                                    r1 = System.Math.Abs(r1 * _f0_);
                                    _f2797_ = System.Math.Abs(_f2797_ * _f1_);
                                    // Unequal radii turn the arc into the elliptic-arc type.
                                    if (!FTCompare.AlmostEqual(r1, _f2797_))
                                        type = ShapeType._e160_;

                                    return true;
                                }
                            case ShapeType._e160_: {
                                    x1 *= _f0_;
                                    y1 *= _f1_;
                                    r1 = System.Math.Abs(r1 * _f0_);
                                    _f2797_ = System.Math.Abs(_f2797_ * _f1_);
                                    // An elliptic arc that becomes circular folds its own rotation
                                    // into its start and end angles before becoming an Arc. The
                                    // rotation is then reset to 0, because Arc has no own
                                    // rotation.
                                    if (FTCompare.AlmostEqual(r1, _f2797_)) {
                                        // A zero own rotation needs no folding, so only the type
                                        // changes.
                                        if (!FTCompare.IsZero(Rotation)) {
                                            // For example, StartAngle 300 with Rotation 90 gives
                                            // 390, reduced to 30.
                                            StartAngle = StartAngle + Rotation;
                                            while (StartAngle >= 360) StartAngle -= 360;
                                            end = end + Rotation;
                                            while (end >= 360) end -= 360;
                                            Rotation = 0;
                                        }
                                        type = ShapeType.Arc;
                                    }

                                    return true;
                                }

                            case ShapeType.Text: {
                                    x1 *= _f0_;
                                    // The text box is scaled like a rectangle.
                                    y1 *= _f1_;
                                    w *= _f0_;
                                    h *= _f1_;
                                    // The font size follows only the vertical factor.
                                    _f97_ *= _f1_;
                                    // _f27f6_ receives the anchor as stored, since this method
                                    // does not scale _f5db_ or _f5ea_ itself. For example, a size
                                    // of 10 with _f1_ 1.5 becomes 15 just above.
                                    _f27f6_(new PointD(_f5db_, _f5ea_));

                                    return true;
                                }

                            // Any other type leaves the shape unchanged and returns false.
                            default:
                                return false;
                        }
                    }

                    /// <summary>
                    /// Uniform scale: the same factor is used for x and y.
                    /// </summary>
                    public bool _f2854_(double scale) {
                        // For example, scale 2 gives (2, 2), while scale 1 returns false and
                        // changes nothing.
                        return _f2854_(scale, scale);
                    }
                }
            }
        }
    }
}
