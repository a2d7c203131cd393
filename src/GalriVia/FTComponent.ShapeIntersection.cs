/*
 * Finds points on a primitive's elliptical outline and tests whether a segment meets a primitive.
 * _f280e_ returns where a ray from the centre at a given angle meets the scaled ellipse,
 * optionally turned by Rotation; _f2817_ returns the parametric point at that angle and never
 * turns it. _f2818_ leaves the shape where it is and maps the test segment into the shape's own
 * frame by undoing its rotations. It then tests that segment by shape type, against the marker
 * point, the line or polyline segments, the box edges, or the circle or ellipse outline. For
 * circles and ellipses, each hit is rotated forward again and must also be accepted by _f2828_
 * before it is reported.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace GalriVia
{
    public partial class FTComponent : FTObject, IEnumerable
    {
        public partial class ComponentGraphics
        {
            public partial class GraphicsLayer
            {
                public partial struct Primitive
                {
                    /// <summary>
                    /// This overload always applies the Rotation axis rotation.
                    /// </summary>
                    public PointD _f280e_(double _f3c0_,double _f0_,double _f1_)
                    {
                        // Delegates with consider_axis_rot set. Even so, the four-argument
                        // overload still skips the turn when Rotation compares equal to zero.
                        return _f280e_(_f3c0_, _f0_, _f1_, true);
                    }

                    /// <summary>
                    /// Finds where a ray from the centre at angle _f3c0_ (degrees) crosses the
                    /// ellipse with radii r1 and _f2797_, scaled by _f0_ and _f1_. It is a polar
                    /// intersection, not a parametric point: at 45 degrees with radii 2 and 1 it
                    /// gives about (0.894, -0.894), whereas _f2817_ gives (1.414, -0.707).
                    /// </summary>
                    public PointD _f280e_(double _f3c0_,double _f0_,double _f1_,bool consider_axis_rot)
                    {
                        // These radii keep the sign of the scale factors, so the exact-angle
                        // branches below mirror the point directly when a scale is negative.
                        double radiusX  = r1 * _f0_;
                        double radiusY = _f2797_ * _f1_;
                        // The general formula needs magnitudes; the signs are restored afterwards
                        // by the quadrant flip and the scale-sign checks.
                        double absRadiusX = Math.Abs(radiusX);
                        double absRadiusY = Math.Abs(radiusY);
                        double x;
                        double y;

                        // The four axis angles are answered exactly. At 90 and 270 the tangent
                        // used below would be enormous or unbounded, and the result would lose
                        // precision.
                        if (FTCompare.AlmostEqual(_f3c0_, 0f))
                        {
                            x = radiusX;
                            y = 0.0;
                        }
                        else if (FTCompare.AlmostEqual(_f3c0_, 90f))
                        {
                            x = 0.0;
                            // An angle of 90 maps to negative y, so increasing angles turn toward
                            // negative y. The general branch keeps to this by negating the
                            // tangent.
                            y = -radiusY;
                        }
                        else if (FTCompare.AlmostEqual(_f3c0_, 180f))
                        {
                            x = -radiusX;
                            y = 0.0;
                        }
                        else if (FTCompare.AlmostEqual(_f3c0_, 270f))
                        {
                            x = 0.0;
                            y = radiusY;
                        }
                        else
                        {
                            // The ray's slope, y = slope * x, with the sign flipped to match the
                            // negative-y convention of the axis cases.
                            double slope = -Math.Tan((_f3c0_ * 3.1415926535897931) / 180.0);
                            // Substituting y = m*x into x²/a² + y²/b² = 1 gives x = a*b / sqrt(b²
                            // + a²m²), written here as a*b/(b²+a²m²) times the same square root.
                            // With a=2, b=1 and 45 degrees, m=-1, so x = 2/5 * sqrt(5) ≈ 0.894.
                            double pointX = ((absRadiusY * absRadiusX) / ((absRadiusY * absRadiusY) + (((absRadiusX * absRadiusX) * slope) * slope))) * Math.Sqrt(((absRadiusX * absRadiusX) * slope) * slope + absRadiusY * absRadiusY);
                            // y is slope times x, so in the 45 degree example it is -0.894. The
                            // point lies on the ellipse: 0.894²/4 + 0.894² = 1.
                            double pointY = (((absRadiusY * absRadiusX) * slope) / ((absRadiusY * absRadiusY) + (((absRadiusX * absRadiusX) * slope) * slope))) * Math.Sqrt(((absRadiusX * absRadiusX) * slope) * slope + absRadiusY * absRadiusY);
                            // The tangent repeats every 180 degrees, so the formula always yields
                            // a positive x. For 135 degrees, slope is 1 and gives (0.894, 0.894);
                            // negating it gives (-0.894, -0.894), which is on the correct side.
                            if (((_f3c0_ > 90.0) && (_f3c0_ < 270.0)))
                            {
                                pointX = -pointX;
                                pointY = -pointY;
                            }

                            // The general branch works on absolute radii, so a negative scale
                            // mirrors the point here, matching what the signed radii do in the
                            // axis cases.
                            if (_f0_ < 0.0)
                                pointX = -pointX;

                            if (_f1_ < 0.0)
                                pointY = -pointY;

                            x = pointX;
                            y = pointY;
                        }

                        // The axis rotation is applied after the outline point is found, around
                        // the ellipse's own centre (the origin here). It is skipped when Rotation
                        // compares equal to zero.
                        if (consider_axis_rot && !FTCompare.AlmostEqual(Rotation, 0f))
                        {
                            // The first argument picks which rotated coordinate comes back, 1 for
                            // X and 0 for Y as the results are assigned. Both are computed from
                            // the unrotated x and y before either is overwritten, because turning
                            // y from an already-turned x would give a wrong point.
                            double rotatedX = RotateCoordinate(1, Rotation, x, y);
                            double rotatedY = RotateCoordinate(0, Rotation, x, y);
                            x = rotatedX;
                            y = rotatedY;
                        }

                        return new PointD(x, y);
                    }

                    /// <summary>
                    /// This returns the point at parametric angle _f3c0_ (degrees) on the scaled
                    /// outline. It applies no Rotation rotation, unlike _f280e_.
                    /// </summary>
                    public PointD _f2817_(double _f3c0_,double _f0_,double _f1_)
                    {
                        // Radii carry the scale signs, so a negative scale mirrors the point in
                        // every branch and needs no separate sign fix.
                        double radiusX = r1 * _f0_;
                        double radiusY = _f2797_ * _f1_;
                        double x;
                        double y;


                        // The axis angles are special-cased so the zero coordinate is exactly 0.
                        // Otherwise cos(90°) would leave a tiny nonzero residue.
                        if (FTCompare.AlmostEqual(_f3c0_, 0f))
                        {
                            x = radiusX;
                            y = 0.0;
                        }
                        else if (FTCompare.AlmostEqual(_f3c0_, 90f))
                        {
                            x = 0.0;
                            y = -radiusY;
                        }
                        else if (FTCompare.AlmostEqual(_f3c0_, 180f))
                        {
                            x = -radiusX;
                            y = 0.0;
                        }
                        else if (FTCompare.AlmostEqual(_f3c0_, 270f))
                        {
                            x = 0.0;
                            y = radiusY;
                        }
                        else
                        {
                            // Standard parametric form with y negated to match the axis cases. For
                            // example, 60 degrees with radii 2 and 1 gives (1, -0.866).
                            x = (Math.Cos(((_f3c0_ * 3.1415926535897931) / 180.0)) * radiusX);
                            y = -Math.Sin(((_f3c0_ * 3.1415926535897931) / 180.0)) * radiusY;
                        }

                        return new PointD(x, y);
                    }

                    /// <summary>
                    /// Reports whether segment line meets this primitive once it is placed at pref,
                    /// turned by rotation, scaled by _f0_/_f1_ and shifted by (_f3dc_, _f3dd_).
                    /// Rather than move the shape, it applies the inverse rotations to the segment
                    /// about the placement pivot and intersects in the shape's frame. On success it
                    /// returns true with hit_point set. Otherwise it returns false with hit_point
                    /// at its default value. index is only meaningful for the line, polyline,
                    /// circle and ellipse paths.
                    /// </summary>
                    public bool _f2818_(Segment line, PointD pref, double rotation, double _f3dc_, double _f3dd_, double _f0_, double _f1_, out PointD hit_point, out int index, bool allow_line_crossing, int max_allowed_poly_intersections, double _f2197_, _c12f_ options)
                    {
                        PointD point = line.p1;
                        double lineX1 = point.X;
                        point = line.p1;
                        double lineY1 = point.Y;
                        point = line.p2;
                        double lineX2 = point.X;
                        point = line.p2;
                        double lineY2 = point.Y;
                        double x = pref.X;
                        double y = pref.Y;
                        index = 0;
                        // Each transform can be switched off through options, and a disabled one
                        // falls back to its identity value: rotation 0, scale 1, offset 0. With
                        // only _f287e_ set, for example, the shape is scaled about pref but
                        // neither turned nor shifted.
                        double rot = options._f287f_ ? rotation : 0.0;
                        double scaleX = options._f287e_ ? _f0_ : 1.0;
                        double scaleY = options._f287e_ ? _f1_ : 1.0;
                        double offsetX = options._f2880_ ? _f3dc_ : 0.0;
                        double offsetY = options._f2880_ ? _f3dd_ : 0.0;

                        // The out parameter must be assigned before any return, and this default
                        // is also what a miss reports.
                        hit_point = new PointD();
                        switch(type)
                        {
                            case ShapeType.Marker:
                            {
                                double rotX1;
                                double rotY1;
                                double rotX2;
                                double rotY2;
                                // The rotation is skipped when rot times _f2704_ truncates to
                                // zero, so very small angles count as no rotation.
                                if ((((int)(rot * _f2704_)) != 0))
                                {
                                    // The pivot is pref plus the offset, and the segment is turned
                                    // by -rot about it. This brings the segment into the unturned
                                    // frame, so the shape's coordinates can be used as they are.
                                    rotX1 = (RotateCoordinate(1, -rot, lineX1 - x - offsetX, lineY1 - y - offsetY) + x) + offsetX;
                                    rotY1 = (RotateCoordinate(0, -rot, lineX1 - x - offsetX, lineY1 - y - offsetY) + y) + offsetY;
                                    rotX2 = (RotateCoordinate(1, -rot, lineX2 - x - offsetX, lineY2 - y - offsetY) + x) + offsetX;
                                    rotY2 = (RotateCoordinate(0, -rot, lineX2 - x - offsetX, lineY2 - y - offsetY) + y) + offsetY;
                                    lineX1 = rotX1;
                                    lineY1 = rotY1;
                                    lineX2 = rotX2;
                                    lineY2 = rotY2;
                                }

                                // The marker is a single point at its scaled position. The shape's
                                // own Rotation is not applied to it, only the placement
                                // transforms.
                                double pointX = (x + (x1 * scaleX)) + offsetX;
                                double pointY = (y + (y1 * scaleY)) + offsetY;
                                Segment lineRect = new Segment(lineX1, lineY1, lineX2, lineY2);

                                // This is a containment test within tolerance _f2197_, not a
                                // crossing test, because a point has no extent to cross.
                                if (lineRect.Contains(new PointD(pointX, pointY), _f2197_))
                                {
                                    hit_point = new PointD(pointX, pointY);
                                    return true;
                                }

                                break;
                            }
                            case ShapeType.Line:
                            case ShapeType._e15e_:
                            {

                                double rotX1;
                                double rotY1;
                                double rotX2;
                                double rotY2;
                                if ((((int)(rot * _f2704_)) != 0))
                                {
                                    rotX1 = (RotateCoordinate(1, -rot, lineX1 - x - offsetX, lineY1 - y - offsetY) + x) + offsetX;
                                    rotY1 = (RotateCoordinate(0, -rot, lineX1 - x - offsetX, lineY1 - y - offsetY) + y) + offsetY;
                                    rotX2 = (RotateCoordinate(1, -rot, lineX2 - x - offsetX, lineY2 - y - offsetY) + x) + offsetX;
                                    rotY2 = (RotateCoordinate(0, -rot, lineX2 - x - offsetX, lineY2 - y - offsetY) + y) + offsetY;
                                    lineX1 = rotX1;
                                    lineY1 = rotY1;
                                    lineX2 = rotX2;
                                    lineY2 = rotY2;
                                }

                                // index names the end point of the segment under test. A Line has
                                // one segment and stays at 1; a polyline walks 1, 2, … up to the
                                // last point.
                                index = 1;
                                int crossings = 0;

                                while(true)
                                {
                                    // The polyline borrows the struct's x1, y1, x2 and y2 fields
                                    // as scratch for the current segment. This needs at least two
                                    // points and PointsY at least as long as PointsX.
                                    if(type == ShapeType._e15e_)
                                    {
                                        x1 = PointsX[index - 1];
                                        y1 = PointsY[index - 1];
                                        x2 = PointsX[index];
                                        y2 = PointsY[index];
                                    }

                                    double startX = (x + (x1 * scaleX)) + offsetX;
                                    double startY = (y + (y1 * scaleY)) + offsetY;
                                    double endX = (x + (x2 * scaleX)) + offsetX;
                                    double endY = (y + (y2 * scaleY)) + offsetY;

                                    if(type == ShapeType._e15e_)
                                    {
                                        // The scratch fields are cleared after use, so a polyline
                                        // is left with x1..y2 at zero after this method runs.
                                        x1 = y1 = x2 = y2 = 0.0;
                                    }
                                            
                                    Segment lineRect = new Segment(lineX1, lineY1, lineX2, lineY2);

                                    if(lineRect.IntersectsWith(new Segment(startX, startY, endX, endY)))
                                    {
                                        Segment segmentRect = new Segment(startX, startY, endX, endY);
                                        // hit_point is updated on every crossing, even one that
                                        // does not end the search. The final reset before return
                                        // false discards such leftovers.
                                        hit_point = _c1b1_._f30e1_(lineRect, segmentRect);

                                        // Two horizontal or two vertical segments that register as
                                        // intersecting are reported at once, before any crossing
                                        // counting.
                                        if((lineRect.IsHorizontal && segmentRect.IsHorizontal) || (lineRect.IsVertical && segmentRect.IsVertical))
                                            return true;

                                        // Without allow_line_crossing, the first intersection of
                                        // any segment counts as the hit. With it set, a single
                                        // Line crossing is not reported and falls through to
                                        // return false.
                                        if(!allow_line_crossing)
                                            return true;

                                        // The polyline returns only once its crossings exceed the
                                        // limit. With max_allowed_poly_intersections = 1, the
                                        // first crossing makes the count 1 (not > 1) and the
                                        // second makes it 2, so the second crossing is reported
                                        // with its segment's index.
                                        if(
                                            type == ShapeType._e15e_ && 
                                            ((++crossings) > max_allowed_poly_intersections))
                                        {
                                            return true;
                                        }
                                    }

                                    if(type == ShapeType.Line)
                                        break;

                                    // The loop ends after the segment whose end point is the last
                                    // entry of PointsX.
                                    if(type == ShapeType._e15e_ && ((++index) >= PointsX.Length))
                                        break;
                                }

                                break;
                            }
                            case ShapeType.Rectangle:
                            case ShapeType._e15f_:
                            case ShapeType.Text:
                            {
                                double axisX1;
                                double axisY1;
                                double axisX2;
                                double axisY2;
                                // Undoing the transforms runs in reverse order. First comes the
                                // shape's own Rotation rotation about its anchor (x+_f5db_,
                                // y+_f5ea_), then the placement rotation below. Swapping the two
                                // gives a different line whenever both are non-zero.
                                if ((((int)(Rotation * _f2704_)) != 0))
                                {
                                    axisX1 = ((RotateCoordinate(1, -Rotation, (lineX1 - x) - _f5db_ - offsetX, (lineY1 - y) - _f5ea_ - offsetY) + x) + _f5db_) + offsetX;
                                    axisY1 = ((RotateCoordinate(0, -Rotation, (lineX1 - x) - _f5db_ - offsetX, (lineY1 - y) - _f5ea_ - offsetY) + y) + _f5ea_) + offsetY;
                                    axisX2 = ((RotateCoordinate(1, -Rotation, (lineX2 - x) - _f5db_ - offsetX, (lineY2 - y) - _f5ea_ - offsetY) + x) + _f5db_) + offsetX;
                                    axisY2 = ((RotateCoordinate(0, -Rotation, (lineX2 - x) - _f5db_ - offsetX, (lineY2 - y) - _f5ea_ - offsetY) + y) + _f5ea_) + offsetY;
                                    lineX1 = axisX1;
                                    lineY1 = axisY1;
                                    lineX2 = axisX2;
                                    lineY2 = axisY2;
                                }
                                double rotX1;
                                double rotY1;
                                double rotX2;
                                double rotY2;
                                // After the shape's own rotation, the placement rotation is undone
                                // about pref plus the offset, the same pivot used by the other
                                // shape types.
                                if ((((int)(rot * _f2704_)) != 0))
                                {
                                    rotX1 = (RotateCoordinate(1, -rot, lineX1 - x - offsetX, lineY1 - y - offsetY) + x) + offsetX;
                                    rotY1 = (RotateCoordinate(0, -rot, lineX1 - x - offsetX, lineY1 - y - offsetY) + y) + offsetY;
                                    rotX2 = (RotateCoordinate(1, -rot, lineX2 - x - offsetX, lineY2 - y - offsetY) + x) + offsetX;
                                    rotY2 = (RotateCoordinate(0, -rot, lineX2 - x - offsetX, lineY2 - y - offsetY) + y) + offsetY;
                                    lineX1 = rotX1;
                                    lineY1 = rotY1;
                                    lineX2 = rotX2;
                                    lineY2 = rotY2;
                                }

                                // The box is built in the shape's unturned frame from its scaled
                                // corner and size. hit_point is therefore reported in that frame,
                                // since nothing here rotates it back. The anchor offsets _f5db_
                                // and _f5ea_ take part only in the rotation pivot and are added
                                // unscaled.
                                double left = ((x + (x1 * scaleX))) + offsetX;
                                double top = (y + (y1 * scaleY)) + offsetY;
                                double right = left + (w * scaleX);
                                double bottom = top + (h * scaleY);
                                Segment control1 = new Segment(lineX1, lineY1, lineX2, lineY2);
                                Segment control2 = new Segment(left, top, left, bottom);

                                // The edges are tried in a fixed order, left, bottom, right, top,
                                // and the first edge that intersects supplies the hit point. A
                                // segment lying wholly inside the box crosses no edge and counts
                                // as a miss.
                                if(control1.IntersectsWith(control2))
                                {
                                    hit_point = _c1b1_._f30e1_(control1, control2);
                                    return true;
                                }

                                Segment control3 = new Segment(left, bottom, right, bottom);
                                if(control1.IntersectsWith(control3))
                                {
                                    hit_point = _c1b1_._f30e1_(control1, control3);
                                    return true;
                                }

                                Segment control4 = new Segment(right, bottom, right, top);
                                if(control1.IntersectsWith(control4))
                                {
                                    hit_point = _c1b1_._f30e1_(control1, control4);
                                    return true;
                                }

                                Segment control5 = new Segment(right, top, left, top);
                                if(control1.IntersectsWith(control5))
                                {
                                    hit_point = _c1b1_._f30e1_(control1, control5);
                                    return true;
                                }

                                break;
                            }
                            case ShapeType.Circle:
                            case ShapeType.Arc:
                            {
                                double rotX1;
                                double rotY1;
                                double rotX2;
                                double rotY2;
                                if ((((int)(rot * _f2704_)) != 0))
                                {
                                    rotX1 = (RotateCoordinate(1, -rot, lineX1 - x - offsetX, lineY1 - y - offsetY) + x) + offsetX;
                                    rotY1 = (RotateCoordinate(0, -rot, lineX1 - x - offsetX, lineY1 - y - offsetY) + y) + offsetY;
                                    rotX2 = (RotateCoordinate(1, -rot, lineX2 - x - offsetX, lineY2 - y - offsetY) + x) + offsetX;
                                    rotY2 = (RotateCoordinate(0, -rot, lineX2 - x - offsetX, lineY2 - y - offsetY) + y) + offsetY;
                                    lineX1 = rotX1;
                                    lineY1 = rotY1;
                                    lineX2 = rotX2;
                                    lineY2 = rotY2;
                                }

                                // The circle's centre uses the scaled offset; unequal scale
                                // factors stretch it into an ellipse with radii r1*scaleX and
                                // r1*scaleY.
                                double centerX = ((x + (x1 * scaleX))) + offsetX;
                                double centerY = (y + (y1 * scaleY)) + offsetY;
                                double radiusX = r1 * scaleX;
                                double radiusY = r1 * scaleY;
                                Segment rect1 = new Segment(lineX1, lineY1, lineX2, lineY2);

                                PointD firstPoint;
                                PointD secondPoint;

                                // The overload returns how many outline points the segment meets,
                                // 0, 1 or 2, filling firstPoint and then secondPoint.
                                int count = _c1b1_._f30e1_(rect1, new PointD(centerX, centerY), radiusX, radiusY, out firstPoint, out secondPoint);

                                if(count > 0)
                                {

                                    // Each candidate is carried forward into the placed frame,
                                    // first by Rotation about the centre built from unscaled x1
                                    // and y1, then by rot about pref plus the offset.
                                    if((((int)(Rotation * _f2704_)) != 0))
                                    {
                                        double axisX = ((RotateCoordinate(1, Rotation, (firstPoint.X - x) - x1 - offsetX, (firstPoint.Y - y) - y1 - offsetY) + x) + x1) + offsetX;
                                        double axisY = ((RotateCoordinate(0, Rotation, (firstPoint.X - x) - x1 - offsetX, (firstPoint.Y - y) - y1 - offsetY) + y) + y1) + offsetY;

                                        firstPoint.X = axisX;
                                        firstPoint.Y = axisY;
                                    }

                                    if((((int)(rot * _f2704_)) != 0))
                                    {
                                        double turnedX = (RotateCoordinate(1, rot, (firstPoint.X - x) - offsetX, (firstPoint.Y - y) - offsetY) + x) + offsetX;
                                        double turnedY = (RotateCoordinate(0, rot, (firstPoint.X - x) - offsetX, (firstPoint.Y - y) - offsetY) + y) + offsetY;
                                        firstPoint.X = turnedX;
                                        firstPoint.Y = turnedY;
                                    }

                                    // _f2828_ has the final say on a candidate point. Its out
                                    // values overwrite hit_point, index and the local
                                    // allow_line_crossing, so a rejected first point can leave
                                    // them changed before the second point is tried.
                                    if(_f2828_(firstPoint, pref, rotation, _f3dc_, _f3dd_, _f0_, _f1_, false, out hit_point, out allow_line_crossing, out index, _f2197_, options))
                                    {
                                        return true;
                                    }

                                    // The second point is only tried when a second intersection
                                    // exists and the first was rejected.
                                    if(count > 1)
                                    {

                                        if((((int)(Rotation * _f2704_)) != 0))
                                        {
                                            double axisX = ((RotateCoordinate(1, Rotation, (secondPoint.X - x) - x1 - offsetX, (secondPoint.Y - y) - y1 - offsetY) + x) + x1) + offsetX;
                                            double axisY = ((RotateCoordinate(0, Rotation, (secondPoint.X - x) - x1 - offsetX, (secondPoint.Y - y) - y1 - offsetY) + y) + y1) + offsetY;
                                            secondPoint.X = axisX;
                                            secondPoint.Y = axisY;
                                        }

                                        if((((int)(rot * _f2704_)) != 0))
                                        {
                                            double turnedX = (RotateCoordinate(1, rot, (secondPoint.X - x) - offsetX, (secondPoint.Y - y) - offsetY) + x) + offsetX;
                                            double turnedY = (RotateCoordinate(0, rot, (secondPoint.X - x) - offsetX, (secondPoint.Y - y) - offsetY) + y) + offsetY;
                                            secondPoint.X = turnedX;
                                            secondPoint.Y = turnedY;
                                        }

                                        if (_f2828_(secondPoint, pref, rotation, _f3dc_, _f3dd_, _f0_, _f1_, false, out hit_point, out allow_line_crossing, out index,_f2197_,options))
                                        {
                                            return true;
                                        }
                                    }
                                }

                                break;
                            }
                            case ShapeType.Ellipse:
                            case ShapeType._e160_:
                            {
                                double axisX1;
                                double axisY1;
                                double axisX2;
                                double axisY2;
                                // Unlike the circle case, the ellipse's own Rotation is undone on
                                // the segment before intersecting, about the centre built from
                                // unscaled x1 and y1 plus pref and the offset.
                                if ((((int)(Rotation * _f2704_)) != 0))
                                {
                                    axisX1 = ((RotateCoordinate(1, -Rotation, lineX1 - x - x1 - offsetX, lineY1 - y - y1 - offsetY) + x) + x1) + offsetX;
                                    axisY1 = ((RotateCoordinate(0, -Rotation, lineX1 - x - x1 - offsetX, lineY1 - y - y1 - offsetY) + y) + y1) + offsetY;
                                    axisX2 = ((RotateCoordinate(1, -Rotation, lineX2 - x - x1 - offsetX, lineY2 - y - y1 - offsetY) + x) + x1) + offsetX;
                                    axisY2 = ((RotateCoordinate(0, -Rotation, lineX2 - x - x1 - offsetX, lineY2 - y - y1 - offsetY) + y) + y1) + offsetY;
                                    lineX1 = axisX1;
                                    lineY1 = axisY1;
                                    lineX2 = axisX2;
                                    lineY2 = axisY2;
                                }

                                double rotX1;
                                double rotY1;
                                double rotX2;
                                double rotY2;

                                if ((((int)(rot * _f2704_)) != 0))
                                {
                                    rotX1 = (RotateCoordinate(1, -rot, lineX1 - x - offsetX, lineY1 - y - offsetY) + x) + offsetX;
                                    rotY1 = (RotateCoordinate(0, -rot, lineX1 - x - offsetX, lineY1 - y - offsetY) + y) + offsetY;
                                    rotX2 = (RotateCoordinate(1, -rot, lineX2 - x - offsetX, lineY2 - y - offsetY) + x) + offsetX;
                                    rotY2 = (RotateCoordinate(0, -rot, lineX2 - x - offsetX, lineY2 - y - offsetY) + y) + offsetY;
                                    lineX1 = rotX1;
                                    lineY1 = rotY1;
                                    lineX2 = rotX2;
                                    lineY2 = rotY2;
                                }

                                double centerX = ((x + (x1 * scaleX))) + offsetX;
                                double centerY = (y + (y1 * scaleY)) + offsetY;
                                double radiusX = r1 * scaleX;
                                // The ellipse uses separate radii, r1 horizontally and _f2797_
                                // vertically, each scaled on its own axis.
                                double radiusY = _f2797_ * scaleY;
                                Segment rect2 = new Segment(lineX1, lineY1, lineX2, lineY2);

                                PointD firstPoint;
                                PointD secondPoint;

                                // This is the same segment-against-ellipse overload as in the
                                // circle case, returning 0, 1 or 2 points in the shape's unturned
                                // frame.
                                int count = _c1b1_._f30e1_(rect2, new PointD(centerX, centerY), radiusX, radiusY, out firstPoint, out secondPoint);

                                if(count > 0)
                                {

                                    if((((int)(Rotation * _f2704_)) != 0))
                                    {
                                        double axisX = ((RotateCoordinate(1, Rotation, (firstPoint.X - x) - x1 - offsetX, (firstPoint.Y - y) - y1 - offsetY) + x) + x1) + offsetX;
                                        double axisY = ((RotateCoordinate(0, Rotation, (firstPoint.X - x) - x1 - offsetX, (firstPoint.Y - y) - y1 - offsetY) + y) + y1) + offsetY;

                                        firstPoint.X = axisX;
                                        firstPoint.Y = axisY;
                                    }

                                    if((((int)(rot * _f2704_)) != 0))
                                    {
                                        double turnedX = (RotateCoordinate(1, rot, (firstPoint.X - x) - offsetX, (firstPoint.Y - y) - offsetY) + x) + offsetX;
                                        double turnedY = (RotateCoordinate(0, rot, (firstPoint.X - x) - offsetX, (firstPoint.Y - y) - offsetY) + y) + offsetY;

                                        firstPoint.X = turnedX;
                                        firstPoint.Y = turnedY;
                                    }

                                    // The first point is turned back by Rotation and then by rot,
                                    // and is reported only if _f2828_ accepts it. Otherwise the
                                    // second point, if any, gets the same treatment.
                                    if(_f2828_(firstPoint, pref, rotation, _f3dc_, _f3dd_, _f0_, _f1_, false, out hit_point, out allow_line_crossing, out index, _f2197_, options))
                                    {
                                        return true;
                                    }

                                    if(count > 1)
                                    {

                                        if((((int)(Rotation * _f2704_)) != 0) ){
                                            double axisX = ((RotateCoordinate(1, Rotation, (secondPoint.X - x) - x1 - offsetX, (secondPoint.Y - y) - y1 - offsetY) + x) + x1) + offsetX;
                                            double axisY = ((RotateCoordinate(0, Rotation, (secondPoint.X - x) - x1 - offsetX, (secondPoint.Y - y) - y1 - offsetY) + y) + y1) + offsetY;

                                            secondPoint.X = axisX;
                                            secondPoint.Y = axisY;
                                        }

                                        if((((int)(rot * _f2704_)) != 0))
                                        {
                                            double turnedX = (RotateCoordinate(1, rot, (secondPoint.X - x) - offsetX, (secondPoint.Y - y) - offsetY) + x) + offsetX;
                                            double turnedY = (RotateCoordinate(0, rot, (secondPoint.X - x) - offsetX, (secondPoint.Y - y) - offsetY) + y) + offsetY;

                                            secondPoint.X = turnedX;
                                            secondPoint.Y = turnedY;
                                        }

                                        if(_f2828_(secondPoint, pref, rotation, _f3dc_, _f3dd_, _f0_, _f1_, false, out hit_point, out allow_line_crossing, out index, _f2197_, options))
                                        {
                                            return true;
                                        }
                                    }
                                }

                                break;
                            }
                        }

                        // hit_point is reset here because the polyline loop or _f2828_ may have
                        // written a value that did not lead to a hit.
                        hit_point = new PointD();
                        return false;
                    }
                }
            }
        }
    }
}
