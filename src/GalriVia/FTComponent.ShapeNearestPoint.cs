/*
 * Tests a point against one drawing primitive under an optional outer rotation, scale and offset,
 * and finds where the point meets the shape. _f2828_ is a hit test with a tolerance. It turns the
 * point back into the shape's unrotated frame and checks it against the outline. It returns a
 * snapped hit point, a segment index for point lists and an inside flag. GetYPoint uses no
 * tolerance and clamps or projects the point onto the shape. Both methods read the options flags
 * to decide which of rotation, scale and offset apply, and both place shape coordinates as
 * reference point plus coordinate times scale plus offset.
 */
using System;

namespace GalriVia;

public partial class FTComponent
{
	public partial class ComponentGraphics
	{
		public partial class GraphicsLayer
		{
			public partial struct Primitive
			{
				/// <summary>
				/// Returns true and a snapped hit_point when point lies within tolerance of the
				/// outline. inside reports whether the hit fell within the shape's extent, which is
				/// the segment's bounding box for line kinds and the angle range for arcs. With
				/// check_outside, hits beyond that extent also count. A miss, or a type with no
				/// case, returns false with a default hit point.
				/// </summary>
				public bool _f2828_(PointD point, PointD pref, double rotation, double offset_x, double offset_y, double scale_x, double scale_y, bool check_outside, out PointD hit_point, out bool inside, out int index, double tolerance, _c12f_ options)
				{
					double x = point.X, y = point.Y, x0 = pref.X, y0 = pref.Y;
					inside = false;
					index = 0;
					// Each outer transform is neutralised when its options flag is off: rotation
					// becomes 0, scale 1 and offset 0.
					double rot = options._f287f_ ? rotation : 0, sx = options._f287e_ ? scale_x : 1, sy = options._f287e_ ? scale_y : 1, x_offset = options._f2880_ ? offset_x : 0, y_offset = options._f2880_ ? offset_y : 0;

					switch (type)
					{
						case Primitive.ShapeType.Marker:
							// Rotation is skipped when rot times _f2704_ truncates to zero.
							// RotateCoordinate with 1 gives the value used for x and with 0 the
							// value used for y, both turned about the reference point plus offset.
							if ((int)(rot * _f2704_) != 0) { double x_ = FTObject.RotateCoordinate(1, -rot, x - x0 - x_offset, y - y0 - y_offset) + x0 + x_offset, y_ = FTObject.RotateCoordinate(0, -rot, x - x0 - x_offset, y - y0 - y_offset) + y0 + y_offset; x = x_; y = y_; }
							double xm = x0 + x1 * sx + x_offset, ym = y0 + y1 * sy + y_offset;
							// A marker is a single point, so the test is plain distance to its
							// placed position, and that position becomes the hit.
							if (FTCompare.Distance(new PointD(x, y), new PointD(xm, ym)) < tolerance)
							{
								hit_point = new(xm, ym);
								return true;
							}
							break;

						case Primitive.ShapeType.Line:
						case Primitive.ShapeType._e15e_:
							if ((int)(rot * _f2704_) != 0) { double x_ = FTObject.RotateCoordinate(1, -rot, x - x0 - x_offset, y - y0 - y_offset) + x0 + x_offset, y_ = FTObject.RotateCoordinate(0, -rot, x - x0 - x_offset, y - y0 - y_offset) + y0 + y_offset; x = x_; y = y_; }
							// index is 1 for a single line. For the point list it becomes the
							// segment of the closest slanted hit, or of the first axis-aligned
							// hit.
							index = 1;
							int index_min = 0;
							PointD hit_point_min = new();
							// Starting at twice tolerance lets any slanted candidate with d below
							// 2*tolerance replace it. The test after the loop still accepts only d
							// below tolerance.
							double min_dist = 2 * tolerance;

							while (true)
							{
								inside = false;

								if (type == Primitive.ShapeType._e15e_)
								{
									// For the point list, the struct's x1..y2 fields hold the
									// current segment's endpoints. They are zeroed again once the
									// placed coordinates are computed.
									x1 = PointsX[index - 1];
									y1 = PointsY[index - 1];
									x2 = PointsX[index];
									y2 = PointsY[index];
								}

								double x1d = x0 + x1 * sx + x_offset, y1d = y0 + y1 * sy + y_offset;
								double x2d = x0 + x2 * sx + x_offset, y2d = y0 + y2 * sy + y_offset;

								if (type == Primitive.ShapeType._e15e_)
									x1 = x2 = y1 = y2 = 0;

								// inside marks a point within the segment's bounding box grown by
								// tolerance on every side.
								if ((x >= Math.Min(x1d, x2d) - tolerance && x <= Math.Max(x1d, x2d) + tolerance &&
									y >= Math.Min(y1d, y2d) - tolerance && y <= Math.Max(y1d, y2d) + tolerance)
									) inside = true;

								if (inside || check_outside)
								{
									// Vertical and horizontal segments are handled first because
									// the slope formula below would divide by zero. They return at
									// once with the point moved straight onto the segment's line,
									// without clamping to its ends or comparing later segments.
									if (FTCompare.AlmostEqual(x1d, x2d))
									{
										if (FTCompare.IsNear(x, x1d, tolerance))
										{
											hit_point = new PointD(x1d, y);
											return true;
										}
									}
									else if (FTCompare.AlmostEqual(y1d, y2d))
									{
										if (FTCompare.IsNear(y, y1d, tolerance))
										{
											hit_point = new(x, y1d);
											return true;
										}
									}
									else if (FTCompare.IsNear(y, y1d + (x - x1d) * (y2d - y1d) / (x2d - x1d), tolerance) ||
										FTCompare.IsNear(x, x1d + (y - y1d) * (x2d - x1d) / (y2d - y1d), tolerance))
									{
										// The foot lies where y = a*x + b meets y = -x/a + c, with
										// c = y + x/a. For a segment from (0,0) to (2,2) and point
										// (1, 0.2): a = 1, b = 0, c = 1.2, x_ = 1.2/2 = 0.6, y_ =
										// 0.6 and d ≈ 0.57.
										double a = (y2d - y1d) / (x2d - x1d), b = y1d - a * x1d, c = y + 1 / a * x, x_ = (c - b) / (a + 1 / a);
										// Without check_outside the foot is clamped to the
										// segment's x range, so a point beyond an end snaps to
										// that end.
										if (!check_outside) { if (x_ < Math.Min(x1d, x2d)) x_ = Math.Min(x1d, x2d); if (x_ > Math.Max(x1d, x2d)) x_ = Math.Max(x1d, x2d); }
										double y_ = b + a * x_, d = FTCompare.Distance(new PointD(x, y), new PointD(x_, y_));
										// Only the closest segment found so far is kept, together
										// with its index.
										if (d < min_dist) { hit_point_min = new(x_, y_); index_min = index; min_dist = d; }
									}
								}

								if (type == Primitive.ShapeType.Line)
									break;

								// Segment index runs from 1 to PointsX.Length-1 and pairs point
								// index-1 with point index. With fewer than two points the first
								// read at index 1 would go out of range.
								if (type == Primitive.ShapeType._e15e_)
									if (++index >= PointsX.Length)
										break;
							}

							// Only slanted segments reach this test, and the closest foot is
							// returned when it lies within tolerance.
							if (min_dist < tolerance)
							{
								hit_point = hit_point_min;
								index = index_min;
								return true;
							}

							break;

						case Primitive.ShapeType.Rectangle:
						case Primitive.ShapeType._e15f_:
						case Primitive.ShapeType.Text:
							// The rectangle's own rotation Rotation turns around the anchor
							// (_f5db_, _f5ea_) and is undone before the outer rotation. The order
							// is the reverse of how the shape is placed.
							if ((int)(Rotation * _f2704_) != 0) { double x_ = FTObject.RotateCoordinate(1, -Rotation, x - x0 - _f5db_ - x_offset, y - y0 - _f5ea_ - y_offset) + x0 + _f5db_ + x_offset, y_ = FTObject.RotateCoordinate(0, -Rotation, x - x0 - _f5db_ - x_offset, y - y0 - _f5ea_ - y_offset) + y0 + _f5ea_ + y_offset; x = x_; y = y_; }
							// The outer rotation is undone after the shape's own rotation, about
							// the reference point plus offset.
							if ((int)(rot * _f2704_) != 0) { double x_ = FTObject.RotateCoordinate(1, -rot, x - x0 - x_offset, y - y0 - y_offset) + x0 + x_offset, y_ = FTObject.RotateCoordinate(0, -rot, x - x0 - x_offset, y - y0 - y_offset) + y0 + y_offset; x = x_; y = y_; }

							// The placed rectangle runs from (x1r, y1r) to (x2r, y2r), with w and
							// h scaled by sx and sy. (x1t, y1t) is the placed anchor about which
							// the hit is later rotated back.
							double x1r = x0 + x1 * sx + x_offset, y1r = y0 + y1 * sy + y_offset;
							double x2r = x1r + w * sx, y2r = y1r + h * sy;
							double x1t = x0 + _f5db_ * sx + x_offset, y1t = y0 + _f5ea_ * sy + y_offset;
							bool found = false;
							hit_point = new();

							// Edges are tried in this order: top, bottom, left, right, then the
							// centre. The first band that holds the point wins, and each edge band
							// reaches tolerance past the corners.
							if (FTCompare.IsNear(y, y1r, tolerance) && x >= x1r - tolerance && x <= x2r + tolerance)
							{
								// A point lying exactly on a side edge inside the rectangle keeps
								// its position. Otherwise y snaps to whichever horizontal edge is
								// nearer.
								if ((FTCompare.AlmostEqual(x, x1r) || FTCompare.AlmostEqual(x, x2r)) && y >= y1r && y <= y2r) hit_point = new(x, y);
								else hit_point = new(x, Math.Abs(y - y1r) < Math.Abs(y - y2r) ? y1r : y2r);
								found = true;
							}
							else if (FTCompare.IsNear(y, y2r, tolerance) && x >= x1r - tolerance && x <= x2r + tolerance)
							{
								if ((FTCompare.AlmostEqual(x, x1r) || FTCompare.AlmostEqual(x, x2r)) && y >= y1r && y <= y2r) hit_point = new(x, y);
								else hit_point = new(x, Math.Abs(y - y1r) < Math.Abs(y - y2r) ? y1r : y2r);
								found = true;
							}
							else if (FTCompare.IsNear(x, x1r, tolerance) && y >= y1r - tolerance && y <= y2r + tolerance)
							{
								// The same rule applies on vertical edges: a point exactly on a
								// top or bottom edge is kept, otherwise x snaps to the nearer
								// side.
								if ((FTCompare.AlmostEqual(y, y1r) || FTCompare.AlmostEqual(y, y2r)) && x >= x1r && x <= x2r) hit_point = new(x, y);
								else hit_point = new(Math.Abs(x - x1r) < Math.Abs(x - x2r) ? x1r : x2r, y);
								found = true;
							}
							else if (FTCompare.IsNear(x, x2r, tolerance) && y >= y1r - tolerance && y <= y2r + tolerance)
							{
								if ((FTCompare.AlmostEqual(y, y1r) || FTCompare.AlmostEqual(y, y2r)) && x >= x1r && x <= x2r) hit_point = new(x, y);
								else hit_point = new(Math.Abs(x - x1r) < Math.Abs(x - x2r) ? x1r : x2r, y);
								found = true;
							}
							else if (FTCompare.IsNear(x, (x1r + x2r) / 2, tolerance) && FTCompare.IsNear(y, (y1r + y2r) / 2, tolerance))
							{
								hit_point = new((x1r + x2r) / 2, (y1r + y2r) / 2);
								found = true;
							}
							else if (type == Primitive.ShapeType.Text)
								if (new RectangleD(x1r, y1r, x2r - x1r, y2r - y1r).Contains(new PointD(x, y)))
								{
									hit_point = new((x1r + x2r) / 2, (y1r + y2r) / 2);
									found = true;
								}

							if (found)
							{
								// The hit point is rotated back by Rotation around the text anchor
								// so it is returned in drawn coordinates.
								double x_ = hit_point.X - x1t, y_ = hit_point.Y - y1t;
								if ((int)(Rotation * _f2704_) != 0) { double x__ = FTObject.RotateCoordinate(1, Rotation, x_, y_), y__ = FTObject.RotateCoordinate(0, Rotation, x_, y_); x_ = x__; y_ = y__; }
								hit_point = new(x_ + x1t, y_ + y1t);
								return true;
							}

							break;

						case Primitive.ShapeType.Circle:
						case Primitive.ShapeType.Arc:
							if ((int)(rot * _f2704_) != 0) { double x_ = FTObject.RotateCoordinate(1, -rot, x - x0 - x_offset, y - y0 - y_offset) + x0 + x_offset, y_ = FTObject.RotateCoordinate(0, -rot, x - x0 - x_offset, y - y0 - y_offset) + y0 + y_offset; x = x_; y = y_; }

							double xc = x0 + x1 * sx + x_offset, yc = y0 + y1 * sy + y_offset;
							double rd = r1 * sx;
							double rd1 = r1 * sx, rd2 = r1 * sx;
							if (FTCompare.IsNear(FTCompare.Distance(new PointD(x, y), new PointD(xc, yc)), rd, tolerance))
							{
								// angle is in degrees with y negated, the same convention the
								// endpoint formulas below use with cos and -sin.
								double a1 = StartAngle, a2 = end, angle = -Math.Atan2(y - yc, x - xc) * 180 / Math.PI;
								if (type == Primitive.ShapeType.Circle)
									inside = true;
								else
								{
									// The start and point angles are moved into 0..360 and the end
									// angle into (0, 360]. When a1 > a2 the arc crosses 0, so the
									// second branch accepts either side. For example, with a1 =
									// 300 and a2 = 30, angles 350 and 10 pass and 100 fails. The
									// same tolerance value widens the range in degrees.
									if (a1 < 0) a1 += 360;
									if (a2 <= 0) a2 += 360;
									if (angle < 0) angle += 360;
									if (angle >= a1 - tolerance && angle <= a2 + tolerance || a1 > a2 && (angle >= a1 - tolerance || angle <= a2 + tolerance))
										inside = true;
								}
								if (inside || check_outside)
								{
									double x__, y__;
									// The hit is taken along the ray from the centre through the
									// point. The two axis cases avoid an infinite slope.
									if (FTCompare.AlmostEqual(x, xc)) { x__ = 0; y__ = y < yc ? -rd2 : rd2; }
									else if (FTCompare.AlmostEqual(y, yc)) { x__ = x < xc ? -rd1 : rd1; y__ = 0; }
									else
									{
										double k__ = (y - yc) / (x - xc);
										// This is r/sqrt(1+k²) written as sqrt(r²(1+k²))/(1+k²).
										// With centre (0,0), r = 5 and point (3.3, 4.4): k = 4/3,
										// giving x = 3 and y = 4. The sign flips for points left
										// of the centre, because the slope alone loses the side.
										x__ = 1 / (1 + k__ * k__) * Math.Sqrt(rd * rd * (1 + k__ * k__));
										y__ = k__ / (1 + k__ * k__) * Math.Sqrt(rd * rd * (1 + k__ * k__));
										if (x < xc) { x__ = -x__; y__ = -y__; }
									}
									// Without check_outside this block runs only when inside is
									// true, so it covers points within the angle tolerance past an
									// arc end. Such points snap to the nearer endpoint instead of
									// the ray point.
									if (!check_outside && type != Primitive.ShapeType.Circle)
										if (angle < a1 || angle > a2)
											if (!(a1 > a2) || angle < a1 && angle > a2)
											{
												// Endpoint offsets from the centre use cos and -sin
												// of the raw angles, scaled by the radius.
												double x1_ = Math.Cos(StartAngle * Math.PI / 180) * rd1, y1_ = -Math.Sin(StartAngle * Math.PI / 180) * rd1;
												double x2_ = Math.Cos(end * Math.PI / 180) * rd1, y2_ = -Math.Sin(end * Math.PI / 180) * rd1;
												if (FTCompare.Distance(new PointD(x1_ + xc, y1_ + yc), new PointD(x, y)) < FTCompare.Distance(new PointD(x2_ + xc, y2_ + yc), new PointD(x, y))) { x__ = x1_; y__ = y1_; }
												else { x__ = x2_; y__ = y2_; }
											}
									hit_point = new(x__ + xc, y__ + yc);
									return true;
								}
							}

							// With check_outside, the corners of the circle's bounding square also
							// count as hits.
							if (check_outside)
								if (FTCompare.IsNear(x, xc + rd, tolerance) && FTCompare.IsNear(y, yc + rd, tolerance))
								{ hit_point = new(xc + rd, yc + rd); return true; }
								else if (FTCompare.IsNear(x, xc - rd, tolerance) && FTCompare.IsNear(y, yc + rd, tolerance))
								{ hit_point = new(xc - rd, yc + rd); return true; }
								else if (FTCompare.IsNear(x, xc + rd, tolerance) && FTCompare.IsNear(y, yc - rd, tolerance))
								{ hit_point = new(xc + rd, yc - rd); return true; }
								else if (FTCompare.IsNear(x, xc - rd, tolerance) && FTCompare.IsNear(y, yc - rd, tolerance))
								{ hit_point = new(xc - rd, yc - rd); return true; }

							break;

						case Primitive.ShapeType.Ellipse:
						case Primitive.ShapeType._e160_:
							// The ellipse's own Rotation is undone about the reference point plus
							// its unscaled centre and offset, before the outer rotation is undone.
							if ((int)(Rotation * _f2704_) != 0) { double x_ = FTObject.RotateCoordinate(1, -Rotation, x - x0 - x1 - x_offset, y - y0 - y1 - y_offset) + x0 + x1 + x_offset, y_ = FTObject.RotateCoordinate(0, -Rotation, x - x0 - x1 - x_offset, y - y0 - y1 - y_offset) + y0 + y1 + y_offset; x = x_; y = y_; }
							if ((int)(rot * _f2704_) != 0) { double x_ = FTObject.RotateCoordinate(1, -rot, x - x0 - x_offset, y - y0 - y_offset) + x0 + x_offset, y_ = FTObject.RotateCoordinate(0, -rot, x - x0 - x_offset, y - y0 - y_offset) + y0 + y_offset; x = x_; y = y_; }

							double xe = x0 + x1 * sx + x_offset, ye = y0 + y1 * sy + y_offset;
							// rxe and rye are the scaled semi-axes. k is the focal distance
							// sqrt(major² - minor²), and the foci sit on the longer axis at either
							// side of the centre.
							double rxe = r1 * sx, rye = _f2797_ * sy;
							double k = rxe >= rye ? Math.Sqrt(rxe * rxe - rye * rye) : Math.Sqrt(rye * rye - rxe * rxe);
							double xef = rxe >= rye ? xe - k : xe;
							double yef = rxe >= rye ? ye : ye - k;
							double xei = rxe >= rye ? xe + k : xe;
							double yei = rxe >= rye ? ye : ye + k;
							// A point lies on an ellipse when its distances to the two foci add up
							// to the major axis. With rxe = 5 and rye = 3: k = 4, the foci sit at
							// xe ± 4, and the point (xe + 5, ye) gives 9 + 1 = 10 = 2 * 5.
							if (FTCompare.IsNear(2 * Math.Max(rxe, rye), FTCompare.Distance(new PointD(x, y), new PointD(xef, yef)) + FTCompare.Distance(new PointD(x, y), new PointD(xei, yei)), tolerance))
							{
								double a1 = StartAngle, a2 = end, angle = -Math.Atan2(y - ye, x - xe) * 180 / Math.PI;
								if (type == Primitive.ShapeType.Ellipse)
									inside = true;
								else
								{
									if (a1 < 0) a1 += 360;
									if (a2 <= 0) a2 += 360;
									if (angle < 0) angle += 360;
									if (angle >= a1 - tolerance && angle <= a2 + tolerance || a1 > a2 && (angle >= a1 - tolerance || angle <= a2 + tolerance))
										inside = true;
								}
								if (inside || check_outside)
								{
									double x__, y__;
									if (FTCompare.AlmostEqual(x, xe)) { x__ = 0; y__ = y < ye ? -rye : rye; }
									else if (FTCompare.AlmostEqual(y, ye)) { x__ = x < xe ? -rxe : rxe; y__ = 0; }
									else
									{
										double k__ = (y - ye) / (x - xe);
										// The ray from the centre with slope k__ meets the ellipse
										// at x = rxe*rye/sqrt(rye² + rxe²k__²), written here with
										// the square root split out, and y = k__ * x.
										x__ = rxe * rye / (rye * rye + rxe * rxe * k__ * k__) * Math.Sqrt(rxe * rxe * k__ * k__ + rye * rye);
										y__ = rxe * rye * k__ / (rye * rye + rxe * rxe * k__ * k__) * Math.Sqrt(rxe * rxe * k__ * k__ + rye * rye);
										if (x < xe) { x__ = -x__; y__ = -y__; }
									}
									if (!check_outside && type != Primitive.ShapeType.Ellipse)
										if (angle < a1 || angle > a2)
											if (!(a1 > a2) || angle < a1 && angle > a2)
											{
												// The arc endpoints come from _f280e_ for the start
												// and end angles, scaled by sx and sy. The nearer
												// endpoint replaces the ray point.
												PointD rp1 = _f280e_(StartAngle, sx, sy, false), rp2 = _f280e_(end, sx, sy, false);
												double x1 = rp1.X * sx, y1 = rp1.Y * sy, x2 = rp2.X * sx, y2 = rp2.Y * sy;
												if (FTCompare.Distance(new PointD(x1 + xe, y1 + ye), new PointD(x, y)) < FTCompare.Distance(new PointD(x2 + xe, y2 + ye), new PointD(x, y))) { x__ = x1; y__ = y1; }
												else { x__ = x2; y__ = y2; }
											}
									// The hit is rotated back by Rotation around the ellipse
									// centre.
									if ((int)(Rotation * _f2704_) != 0) { double x_ = FTObject.RotateCoordinate(1, Rotation, x__, y__), y_ = FTObject.RotateCoordinate(0, Rotation, x__, y__); x__ = x_; y__ = y_; }
									hit_point = new(x__ + xe, y__ + ye);
									return true;
								}
							}

							// With check_outside, the corners of the ellipse's bounding box also
							// count as hits.
							if (check_outside)
								if (FTCompare.IsNear(x, xe + rxe, tolerance) && FTCompare.IsNear(y, ye + rye, tolerance))
								{ hit_point = new(xe + rxe, ye + rye); return true; }
								else if (FTCompare.IsNear(x, xe - rxe, tolerance) && FTCompare.IsNear(y, ye + rye, tolerance))
								{ hit_point = new(xe - rxe, ye + rye); return true; }
								else if (FTCompare.IsNear(x, xe + rxe, tolerance) && FTCompare.IsNear(y, ye - rye, tolerance))
								{ hit_point = new(xe + rxe, ye - rye); return true; }
								else if (FTCompare.IsNear(x, xe - rxe, tolerance) && FTCompare.IsNear(y, ye - rye, tolerance))
								{ hit_point = new(xe - rxe, ye - rye); return true; }

							break;
					}

					// Every miss and every type without a case ends here.
					hit_point = new();
					return false;
				}

				/// <summary>
				/// Finds a point on the primitive without any tolerance. Line kinds give the line's
				/// value at the point's clamped x, and rectangles give a clamped or nearest-edge
				/// point. Circles and ellipses give the outline point at the point's x. For the
				/// point list, index selects the segment from point index-1 to point index. Returns
				/// false only for a bad segment index, a type with no case, or an exception.
				/// </summary>
				public bool GetYPoint(PointD point, PointD pref, double rotation, double offset_x, double offset_y, double scale_x, double scale_y, bool check_outside, out PointD hit_point, int index, _c12f_ options)
				{
					try
					{
						double x = point.X, y = point.Y, x0 = pref.X, y0 = pref.Y;
						double rot = options._f287f_ ? rotation : 0, sx = options._f287e_ ? scale_x : 1, sy = options._f287e_ ? scale_y : 1, x_offset = options._f2880_ ? offset_x : 0, y_offset = options._f2880_ ? offset_y : 0;

						switch (type)
						{
							case Primitive.ShapeType.Line:
							case Primitive.ShapeType._e15e_:
								if (type == Primitive.ShapeType._e15e_)
									if (index < 1 || index >= PointsX.Length)
									{ hit_point = new(); return false; }
								if ((int)(rot * _f2704_) != 0) { double x_ = FTObject.RotateCoordinate(1, -rot, x - x0 - x_offset, y - y0 - y_offset) + x0 + x_offset, y_ = FTObject.RotateCoordinate(0, -rot, x - x0 - x_offset, y - y0 - y_offset) + y0 + y_offset; x = x_; y = y_; }
								if (type == Primitive.ShapeType._e15e_)
								{
									x1 = PointsX[index - 1];
									y1 = PointsY[index - 1];
									x2 = PointsX[index];
									y2 = PointsY[index];
								}

								double x1d = x0 + x1 * sx + x_offset, y1d = y0 + y1 * sy + y_offset;
								double x2d = x0 + x2 * sx + x_offset, y2d = y0 + y2 * sy + y_offset;
								double tmp;
								if (type == Primitive.ShapeType._e15e_)
									x1 = x2 = y1 = y2 = 0;
								// The endpoints are ordered by x, with their y values swapped
								// along, so the clamp below can treat x1d as the low end.
								if (x1d > x2d)
								{ tmp = x1d; x1d = x2d; x2d = tmp; tmp = y1d; y1d = y2d; y2d = tmp; }

								double xl;
								// x is clamped to the segment, then y is read from the line at
								// that x, which is a vertical projection rather than a
								// perpendicular foot. For the segment (0,0)-(4,2), point (5,7)
								// gives (4,2) and point (2,9) gives (2,1).
								if (x <= x1d) xl = x1d;
								else if (x >= x2d) xl = x2d;
								else xl = x;

								double yl;
								// A vertical segment has no single y for a given x, so y is
								// clamped to the segment's span instead.
								if (FTCompare.AlmostEqual(x1d, x2d)) { xl = x1d; if (y <= Math.Min(y1d, y2d)) yl = Math.Min(y1d, y2d); else if (y >= Math.Max(y1d, y2d)) yl = Math.Max(y1d, y2d); else yl = y; }
								else { double a = (y2d - y1d) / (x2d - x1d), b = y1d - a * x1d; yl = b + a * xl; }

								hit_point = new(xl, yl);
								return true;

							case Primitive.ShapeType.Rectangle:
							case Primitive.ShapeType._e15f_:
							case Primitive.ShapeType.Text:
								if ((int)(rot * _f2704_) != 0) { double x_ = FTObject.RotateCoordinate(1, -rot, x - x0 - x_offset, y - y0 - y_offset) + x0 + x_offset, y_ = FTObject.RotateCoordinate(0, -rot, x - x0 - x_offset, y - y0 - y_offset) + y0 + y_offset; x = x_; y = y_; }

								double x1r = x0 + x1 * sx + x_offset, y1r = y0 + y1 * sy + y_offset;
								double x2r = x1r + w * sx, y2r = y1r + h * sy;
								double x__;
								// x is clamped into the box. On a side edge y is clamped too;
								// otherwise y becomes whichever of top or bottom is nearer.
								if (x <= x1r) x__ = x1r;
								else if (x >= x2r) x__ = x2r;
								else x__ = x;

								double y__;
								if (FTCompare.AlmostEqual(x__, x1r)) { x__ = x1r; if (y <= y1r) y__ = y1r; else if (y >= y2r) y__ = y2r; else y__ = y; }
								else if (FTCompare.AlmostEqual(x__, x2r)) { x__ = x2r; if (y <= y1r) y__ = y1r; else if (y >= y2r) y__ = y2r; else y__ = y; }
								else if (FTCompare.Distance(point, new PointD(x__, y1r)) < FTCompare.Distance(point, new PointD(x__, y2r))) y__ = y1r;
								else y__ = y2r;

								hit_point = new(x__, y__);
								return true;

							case Primitive.ShapeType.Circle:
							case Primitive.ShapeType.Arc:
								if ((int)(rot * _f2704_) != 0) { double x_ = FTObject.RotateCoordinate(1, -rot, x - x0 - x_offset, y - y0 - y_offset) + x0 + x_offset, y_ = FTObject.RotateCoordinate(0, -rot, x - x0 - x_offset, y - y0 - y_offset) + y0 + y_offset; x = x_; y = y_; }

								double xc = x0 + x1 * sx + x_offset, yc = y0 + y1 * sy + y_offset;
								double rd = r1 * sx;
								double rd2 = r1 * sx;
								double x_hit, y_hit;
								// On the vertical through the centre the hit is the top or bottom
								// of the circle. Beyond the left or right extent it is the
								// leftmost or rightmost point.
								if (FTCompare.AlmostEqual(x, xc)) { x_hit = 0; y_hit = y < yc ? -rd2 : rd2; }
								else if (x <= xc - rd) { x_hit = -rd; y_hit = 0; }
								else if (x >= xc + rd) { x_hit = rd; y_hit = 0; }
								else
								{
									// Within the x range, y is the circle's height at that offset,
									// sqrt(r² - dx²). The candidates with y and -y are compared by
									// distance to point, and the nearer sign is kept.
									x_hit = x - xc; y_hit = Math.Sqrt(rd * rd * (1 - x_hit * x_hit / (rd * rd)));
									double x_hitp = x_hit - point.X + xc, y_hitp = y_hit - point.Y + yc, x_hitd = x_hit - point.X + xc, y_hitd = -y_hit - point.Y + yc;
									if (FTCompare.Distance(new(x_hitd + xc, y_hitd + yc), point) < FTCompare.Distance(new(x_hitp + xc, y_hitp + yc), point)) y_hit = -y_hit;
								}
								hit_point = new(x_hit + xc, y_hit + yc);
								return true;

							case Primitive.ShapeType.Ellipse:
							case Primitive.ShapeType._e160_:
								if ((int)(Rotation * _f2704_) != 0) { double x_ = FTObject.RotateCoordinate(1, -Rotation, x - x0 - x1 - x_offset, y - y0 - y1 - y_offset) + x0 + x1 + x_offset, y_ = FTObject.RotateCoordinate(0, -Rotation, x - x0 - x1 - x_offset, y - y0 - y1 - y_offset) + y0 + y1 + y_offset; x = x_; y = y_; }
								if ((int)(rot * _f2704_) != 0) { double x_ = FTObject.RotateCoordinate(1, -rot, x - x0 - x_offset, y - y0 - y_offset) + x0 + x_offset, y_ = FTObject.RotateCoordinate(0, -rot, x - x0 - x_offset, y - y0 - y_offset) + y0 + y_offset; x = x_; y = y_; }

								double xe = x0 + x1 * sx + x_offset, ye = y0 + y1 * sy + y_offset;
								double rxe = r1 * sx, rye = _f2797_ * sy;
								double x_hite, y_hite;
								if (FTCompare.AlmostEqual(x, xe)) { x_hite = 0; y_hite = y < ye ? -rye : rye; }
								else if (x <= xe - rxe) { x_hite = -rxe; y_hite = 0; }
								else if (x >= xe + rxe) { x_hite = rxe; y_hite = 0; }
								else
								{
									// This is a damped Newton iteration on the x offset. dx_pos is
									// the x difference between the rotated ellipse point placed at
									// the centre and point, and the loop drives it towards zero.
									double step = 1E-3;
									x_hite = x - xe;
									int iteration = 0;

									while (true)
									{
										y_hite = Math.Sqrt(rye * rye * (1 - x_hite * x_hite / (rxe * rxe)));
										// Each candidate is rotated by Rotation. The upper and
										// lower halves are compared, and the one nearer to point
										// is kept.
										double dx_pos = FTObject.RotateCoordinate(1, Rotation, x_hite, y_hite) - point.X + xe, dy_pos = FTObject.RotateCoordinate(0, Rotation, x_hite, y_hite) - point.Y + ye;
										double x_hited = FTObject.RotateCoordinate(1, Rotation, x_hite, -y_hite) - point.X + xe, y_hited = FTObject.RotateCoordinate(0, Rotation, x_hite, -y_hite) - point.Y + ye;
										if (FTCompare.Distance(new(x_hited + xe, y_hited + ye), point) < FTCompare.Distance(new(dx_pos + xe, dy_pos + ye), point))
										{ dx_pos = x_hited; y_hite = -y_hite; }

										// The iteration has converged once the x difference falls
										// below 1E-08.
										if (Math.Abs(dx_pos) < 1E-08)
											break;
										// The slope comes from a forward difference with step
										// 1E-3, and the stepped offset is first checked against
										// the end of the axis.
										double x_hite1 = x_hite + step;

										if (Math.Abs(x_hite1) >= Math.Abs(rxe))
										{ x_hite = Math.Sign(x_hite) * Math.Abs(rxe); y_hite = 0; break; }

										double y_hite1 = Math.Sqrt(rye * rye * (1 - x_hite1 * x_hite1 / (rxe * rxe)));
										double x_hite1d = FTObject.RotateCoordinate(1, Rotation, x_hite1, y_hite1) - point.X + xe, y_hite1d = FTObject.RotateCoordinate(0, Rotation, x_hite1, y_hite1) - point.Y + ye;
										double x_hite1m = FTObject.RotateCoordinate(1, Rotation, x_hite1, -y_hite1) - point.X + xe, y_hite1m = FTObject.RotateCoordinate(0, Rotation, x_hite1, -y_hite1) - point.Y + ye;

										if (FTCompare.Distance(new(x_hite1m + xe, y_hite1m + ye), point) < FTCompare.Distance(new(x_hite1d + xe, y_hite1d + ye), point))
										{ x_hite1d = x_hite1m; y_hite1 = -y_hite1; }

										// This is a Newton step, dx_pos divided by the slope
										// (x_hite1d - dx_pos)/step, halved so each move covers
										// half a plain Newton step.
										x_hite -= dx_pos / ((x_hite1d - dx_pos) / step) / 2;

										// Running past the semi-axis pins the hit to the ellipse's
										// end on that side.
										if (Math.Abs(x_hite) >= Math.Abs(rxe))
										{ x_hite = Math.Sign(x_hite) * Math.Abs(rxe); y_hite = 0; break; }

										// After roughly a hundred iterations the loop stops and
										// keeps the last x offset, even if it has not converged.
										if (iteration++ > 100) { break; }
									}
								}
								// The hit offset is rotated by Rotation and placed at the ellipse
								// centre.
								if ((int)(Rotation * _f2704_) != 0) { double x_rot = FTObject.RotateCoordinate(1, Rotation, x_hite, y_hite), y_rot = FTObject.RotateCoordinate(0, Rotation, x_hite, y_hite); x_hite = x_rot; y_hite = y_rot; }
								hit_point = new(x_hite + xe, y_hite + ye);
								return true;
						}
					}
					catch { }

					// Any exception inside the switch lands here, as does a type with no case, and
					// either one yields false with a default hit point.
					hit_point = new();
					return false;
				}
			}
		}
	}
}
