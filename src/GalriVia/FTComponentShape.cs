/*
 * Computes special points of one primitive near a cursor position. Each method places the stored
 * geometry in cursor space by scaling it with sx/sy and adding the reference point and offset.
 * Instead of rotating the shape, it rotates the cursor backwards. _f283a_ yields line ends or box
 * corners, _f283c_ the marker position, _f283d_ mid and centre points, and _f2840_ the bounding
 * corners of round shapes. The methods that take a list append every computed candidate to the
 * caller's points list, even when nothing is hit. A type a method does not handle, or a miss,
 * gives false with a default hit_point.
 */
using System.Collections.Generic;
using System.Drawing;

namespace GalriVia
{
	public partial class FTComponent : FTObject, System.Collections.IEnumerable
	{
		public partial class ComponentGraphics
		{
			public partial class GraphicsLayer
			{
				public partial struct Primitive
				{
					/// <summary>
					/// Finds the end or corner nearest the cursor. For the line types and the
					/// rectangle/text group it returns true once the geometry is valid, with no
					/// tolerance test, and appends the ends or four corners to points. For Arc and
					/// _e160_ it appends both ends and returns true only when the nearer end is
					/// within tolerance.
					/// </summary>
					public bool _f283a_(PointD point, PointD pref, double rotation, double offsetX, double offsetY, double scaleX, double scaleY, bool check_outside,
						out PointD hit_point, List<PointD> points, int index, double tolerance,
						_c12f_ options)
					{
						double px = point.X;
						double py = point.Y;
						double refX = pref.X;
						double refY = pref.Y;
						// Each option flag turns its transform off by putting in the identity:
						// zero angle, unit scale, zero offset. With all three false, x1 = 2 over a
						// reference X of 10 lands at 12.
						double angle = options._f287f_ ? rotation : 0;
						double sx = options._f287e_ ? scaleX : 1;
						double sy = options._f287e_ ? scaleY : 1;
						double ox = options._f2880_ ? offsetX : 0;
						double oy = options._f2880_ ? offsetY : 0;
						switch (type)
						{
						case ShapeType.Line:
						case ShapeType._e15e_:
							{
								// For _e15e_ the segment runs between PointsX/PointsY entries
								// index-1 and index, so index must be from 1 to Length-1. Index 0
								// has no previous entry and fails here, before points is touched.
								if (type == ShapeType._e15e_)
								{ if (index < 1 || index >= PointsX.Length) { hit_point = new PointD(); return false; } }
								// The angle times _f2704_ is truncated to int, so products
								// strictly between -1 and 1 count as no rotation. Otherwise the
								// cursor is turned by -angle about (refX+ox, refY+oy), bringing it
								// into the unrotated frame of the shape. RotateCoordinate with 1
								// yields the X part and with 0 the Y part, as used throughout.
								if ((int)(angle * _f2704_) != 0)
								{
									double rotX = FTObject.RotateCoordinate(1, -angle, px - refX - ox, py - refY - oy) + refX + ox;
									double rotY = FTObject.RotateCoordinate(0, -angle, px - refX - ox, py - refY - oy) + refY + oy;
									px = rotX;
									py = rotY;
								}

								if (type == ShapeType._e15e_)
								{
									// The segment is loaded into the shared x1..y2 fields so the
									// code below serves both types.
									x1 = PointsX[index - 1];
									y1 = PointsY[index - 1];

									x2 = PointsX[index];
									y2 = PointsY[index];
								}

								double startX = refX + x1 * sx + ox;
								double startY = refY + y1 * sy + oy;

								double endX = refX + x2 * sx + ox;
								double endY = refY + y2 * sy + oy;

								// Zeroes the fields loaded from the segment so they do not keep
								// the last segment read.
								if (type == ShapeType._e15e_) { x1 = y1 = x2 = y2 = 0; }

								// Orders the ends left to right and swaps Y together with X so
								// each pair stays intact. Ends at X 15 and 10 are stored as 10
								// then 15; equal X keeps the order.
								if (startX > endX)
								{
									double swap = startX;
									startX = endX;
									endX = swap;
									swap = startY;
									startY = endY;
									endY = swap;
								}

								double nearX, nearY;
								var cursor = new PointD(px, py);
								// The comparison is strict, so a tie picks the end point.
								if (FTCompare.Distance(cursor, new PointD(startX, startY)) < FTCompare.Distance(cursor, new PointD(endX, endY)))
								{ nearX = startX; nearY = startY; }
								else { nearX = endX; nearY = endY; }

								// Both ends are appended whatever the distance, and the nearer one
								// is returned with true.
								points.Add(new PointD(startX, startY));
								points.Add(new PointD(endX, endY));

								hit_point = new PointD(nearX, nearY);
								return true;
							}
						case ShapeType.Rectangle:
						case ShapeType._e15f_:
						case ShapeType.Text:
							{
								// Undoes two rotations: first the shape's own Rotation about its
								// pivot offset by _f5db_/_f5ea_, then the caller's angle about the
								// reference point.
								if ((int)(Rotation * _f2704_) != 0)
								{
									double rotX = FTObject.RotateCoordinate(1, -Rotation, px - refX - _f5db_ - ox, py - refY - _f5ea_ - oy) + refX + _f5db_ + ox;
									double rotY = FTObject.RotateCoordinate(0, -Rotation, px - refX - _f5db_ - ox, py - refY - _f5ea_ - oy) + refY + _f5ea_ + oy;
									px = rotX;
									py = rotY;
								}
								if ((int)(angle * _f2704_) != 0)
								{
									double rotX = FTObject.RotateCoordinate(1, -angle, px - refX - ox, py - refY - oy) + refX + ox;
									double rotY = FTObject.RotateCoordinate(0, -angle, px - refX - ox, py - refY - oy) + refY + oy;
									px = rotX;
									py = rotY;
								}
								// Axis-aligned box in the shape frame. For example, ref (0,0), x1
								// = 2, y1 = 3, w = 4, h = 2, sx = 2, sy = 1 gives left 4, top 3,
								// right 12, bottom 5.
								double left = refX + x1 * sx + ox;
								double top = refY + y1 * sy + oy;
								double right = left + w * sx;
								double bottom = top + h * sy;
								double centerX = refX + _f5db_ * sx + ox;
								double centerY = refY + _f5ea_ * sy + oy;
								var cursor = new PointD(px, py);
								double nearX = left, nearY = top;
								// corner records the winner (1 left-top, 2 right-bottom, 3
								// left-bottom, 4 right-top), so the same corner can be picked
								// again after the corners are rotated below. Each test is strict,
								// so on a tie the earlier corner stays.
								int corner = 1;
								if (FTCompare.Distance(cursor, new PointD(right, bottom)) < FTCompare.Distance(cursor, new PointD(nearX, nearY)))
								{ nearX = right; nearY = bottom; corner = 2; }
								if (FTCompare.Distance(cursor, new PointD(left, bottom)) < FTCompare.Distance(cursor, new PointD(nearX, nearY)))
								{ nearX = left; nearY = bottom; corner = 3; }
								if (FTCompare.Distance(cursor, new PointD(right, top)) < FTCompare.Distance(cursor, new PointD(nearX, nearY)))
								{ nearX = right; nearY = top; corner = 4; }

								double x3 = left, y3 = bottom;
								double x4 = right, y4 = top;
								// Turns all four corners forward by Rotation about the centre
								// built from _f5db_/_f5ea_, giving their drawn positions. The
								// nearest corner was already chosen in the unrotated frame.
								if ((int)(Rotation * _f2704_) != 0)
								{
									double turnX = FTObject.RotateCoordinate(1, Rotation, left - centerX, top - centerY);
									double turnY = FTObject.RotateCoordinate(0, Rotation, left - centerX, top - centerY);
									left = turnX + centerX; top = turnY + centerY;
									turnX = FTObject.RotateCoordinate(1, Rotation, right - centerX, bottom - centerY);
									turnY = FTObject.RotateCoordinate(0, Rotation, right - centerX, bottom - centerY);
									right = turnX + centerX; bottom = turnY + centerY;
									turnX = FTObject.RotateCoordinate(1, Rotation, x3 - centerX, y3 - centerY);
									turnY = FTObject.RotateCoordinate(0, Rotation, x3 - centerX, y3 - centerY);
									x3 = turnX + centerX; y3 = turnY + centerY;
									turnX = FTObject.RotateCoordinate(1, Rotation, x4 - centerX, y4 - centerY);
									turnY = FTObject.RotateCoordinate(0, Rotation, x4 - centerX, y4 - centerY);
									x4 = turnX + centerX; y4 = turnY + centerY;
								}

								// Appended as two diagonal pairs: left-top, right-bottom, then
								// left-bottom, right-top.
								points.Add(new PointD(left, top));
								points.Add(new PointD(right, bottom));
								points.Add(new PointD(x3, y3));
								points.Add(new PointD(x4, y4));
								if (corner == 1) { nearX = left; nearY = top; }
								else if (corner == 2) { nearX = right; nearY = bottom; }
								else if (corner == 3) { nearX = x3; nearY = y3; }
								else if (corner == 4) { nearX = x4; nearY = y4; }
								hit_point = new PointD(nearX, nearY);
								return true;
							}
						case ShapeType.Arc:
							{
								if ((int)(angle * _f2704_) != 0)
								{
									double rotX = FTObject.RotateCoordinate(1, -angle, px - refX - ox, py - refY - oy) + refX + ox;
									double rotY = FTObject.RotateCoordinate(0, -angle, px - refX - ox, py - refY - oy) + refY + oy;
									px = rotX;
									py = rotY;
								}

								// The arc ends come from _f2817_ as offsets from the centre at
								// x1,y1. The shape's own Rotation is not applied in this branch.
								double centerX = refX + x1 * sx + ox;
								double centerY = refY + y1 * sy + oy;

								PointD startPoint = _f2817_(StartAngle, sx, sy);
								startPoint.X += centerX; startPoint.Y += centerY;
								PointD endPoint = _f2817_(end, sx, sy);
								endPoint.X += centerX; endPoint.Y += centerY;
								points.Add(startPoint);
								points.Add(endPoint);

								var cursor = new PointD(px, py);
								// startPoint is reused to hold the nearer end; a tie keeps the
								// start.
								if (FTCompare.Distance(cursor, endPoint) < FTCompare.Distance(cursor, startPoint))
									startPoint = endPoint;

								// A miss falls through to the false return, though both ends are
								// already in points.
								if (FTCompare.Distance(cursor, startPoint) < tolerance)
								{
									hit_point = new PointD(startPoint.X, startPoint.Y);
									return true;
								}
								break;
							}
						case ShapeType._e160_:
							{
								// Undoes the shape's own Rotation about the unscaled point x1,y1
								// before undoing the caller's angle.
								if ((int)(Rotation * _f2704_) != 0)
								{
									double rotX = FTObject.RotateCoordinate(1, -Rotation, px - refX - x1 - ox, py - refY - y1 - oy) + refX + x1 + ox;
									double rotY = FTObject.RotateCoordinate(0, -Rotation, px - refX - x1 - ox, py - refY - y1 - oy) + refY + y1 + oy;
									px = rotX;
									py = rotY;
								}
								if ((int)(angle * _f2704_) != 0)
								{
									double rotX = FTObject.RotateCoordinate(1, -angle, px - refX - ox, py - refY - oy) + refX + ox;
									double rotY = FTObject.RotateCoordinate(0, -angle, px - refX - ox, py - refY - oy) + refY + oy;
									px = rotX;
									py = rotY;
								}
								double centerX = refX + x1 * sx + ox;
								double centerY = refY + y1 * sy + oy;

								// The ends from _f280e_ are offsets from the centre. Turning them
								// by Rotation about the origin therefore turns them about the
								// centre once the centre is added.
								PointD startPoint = _f280e_(StartAngle, sx, sy, false);
								PointD endPoint = _f280e_(end, sx, sy, false);
								double startX = startPoint.X;
								double startY = startPoint.Y;
								double endX = endPoint.X;
								double endY = endPoint.Y;

								if ((int)(Rotation * _f2704_) != 0)
								{
									double turnX = FTObject.RotateCoordinate(1, Rotation, startX, startY);
									double turnY = FTObject.RotateCoordinate(0, Rotation, startX, startY);
									startX = turnX; startY = turnY;

									turnX = FTObject.RotateCoordinate(1, Rotation, endX, endY);
									turnY = FTObject.RotateCoordinate(0, Rotation, endX, endY);
									endX = turnX; endY = turnY;
								}

								points.Add(new PointD(startX + centerX, startY + centerY));
								points.Add(new PointD(endX + centerX, endY + centerY));

								var cursor = new PointD(px, py);
								// The nearer end and the tolerance test use the unrotated offsets
								// from _f280e_, while the stored and returned point use the
								// rotated startX/startY. That is why both pairs are swapped
								// together.
								if (FTCompare.Distance(cursor, new PointD(endPoint.X + centerX, endPoint.Y + centerY)) < FTCompare.Distance(cursor, new PointD(startPoint.X + centerX, startPoint.Y + centerY)))
								{ startPoint = endPoint; startX = endX; startY = endY; }
								if (FTCompare.Distance(cursor, new PointD(startPoint.X + centerX, startPoint.Y + centerY)) < tolerance)
								{
									hit_point = new PointD(startX + centerX, startY + centerY);
									return true;
								}
								break;
							}
						}

						// Reached for unhandled types and for arc ends outside tolerance.
						hit_point = new PointD();
						return false;
					}
					/// <summary>
					/// Handles only Marker. The marker sits at x1,y1, scaled and offset from pref,
					/// and is hit when the un-rotated cursor is strictly closer than tolerance.
					/// Every other type returns false with a default point.
					/// </summary>
					public bool _f283c_(PointD point, PointD pref, double rotation, double offsetX, double offsetY, double scaleX, double scaleY, out PointD hit_point, double tolerance,
						_c12f_ options)
					{
						double px = point.X;
						double py = point.Y;
						double refX = pref.X;
						double refY = pref.Y;
						double angle = options._f287f_ ? rotation : 0;
						double sx = options._f287e_ ? scaleX : 1;
						double sy = options._f287e_ ? scaleY : 1;
						double ox = options._f2880_ ? offsetX : 0;
						double oy = options._f2880_ ? offsetY : 0;
						if (type == ShapeType.Marker)
						{
							if ((int)(angle * _f2704_) != 0)
							{
								double rotX = FTObject.RotateCoordinate(1, -angle, px - refX - ox, py - refY - oy) + refX + ox;
								double rotY = FTObject.RotateCoordinate(0, -angle, px - refX - ox, py - refY - oy) + refY + oy;
								px = rotX;
								py = rotY;
							}

							double markerX = refX + x1 * sx + ox;
							double markerY = refY + y1 * sy + oy;

							if (FTCompare.Distance(new PointD(px, py), new PointD(markerX, markerY)) < tolerance)
							{ hit_point = new PointD(markerX, markerY); return true; }
						}
						hit_point = new PointD();
						return false;
					}
					/// <summary>
					/// Finds a mid or centre point within tolerance. Lines offer the segment
					/// midpoint, the rectangle group five mid points, and round types the centre
					/// and four axis points. Each candidate is appended to points whether or not it
					/// is hit.
					/// </summary>
					public bool _f283d_(PointD point, PointD pref, double rotation, double offsetX, double offsetY, double scaleX, double scaleY, bool check_outside,
						out PointD hit_point, List<PointD> points, int index, double tolerance,
						_c12f_ options)
					{
						double px = point.X;
						double py = point.Y;
						double refX = pref.X;
						double refY = pref.Y;
						double angle = options._f287f_ ? rotation : 0;
						double sx = options._f287e_ ? scaleX : 1;
						double sy = options._f287e_ ? scaleY : 1;
						double ox = options._f2880_ ? offsetX : 0;
						double oy = options._f2880_ ? offsetY : 0;
						switch (type)
						{
						case ShapeType.Line:
						case ShapeType._e15e_:
							{
								if ((int)(angle * _f2704_) != 0)
								{
									double rotX = FTObject.RotateCoordinate(1, -angle, px - refX - ox, py - refY - oy) + refX + ox;
									double rotY = FTObject.RotateCoordinate(0, -angle, px - refX - ox, py - refY - oy) + refY + oy;
									px = rotX;
									py = rotY;
								}
								// Reads entries index-1 and index, so for _e15e_ the caller must
								// pass an index from 1 to PointsX.Length - 1.
								if (type == ShapeType._e15e_)
								{
									x1 = PointsX[index - 1];
									y1 = PointsY[index - 1];

									x2 = PointsX[index];
									y2 = PointsY[index];
								}

								double startX = refX + x1 * sx + ox;
								double startY = refY + y1 * sy + oy;

								double endX = refX + x2 * sx + ox;
								double endY = refY + y2 * sy + oy;

								if (type == ShapeType._e15e_) { x1 = y1 = x2 = y2 = 0; }

								// For example, ends (10,20) and (15,17) give the midpoint
								// (12.5,18.5).
								double midX = (startX + endX) / 2;
								double midY = (startY + endY) / 2;
								points.Add(new PointD(midX, midY));
								if (FTCompare.Distance(new PointD(px, py), new PointD(midX, midY)) < tolerance)
								{ hit_point = new PointD(midX, midY); return true; }
								break;
							}
						case ShapeType.Rectangle:
						case ShapeType._e15f_:
						case ShapeType.Text:
							{
								if ((int)(Rotation * _f2704_) != 0)
								{
									double rotX = FTObject.RotateCoordinate(1, -Rotation, px - refX - _f5db_ - ox, py - refY - _f5ea_ - oy) + refX + _f5db_ + ox;
									double rotY = FTObject.RotateCoordinate(0, -Rotation, px - refX - _f5db_ - ox, py - refY - _f5ea_ - oy) + refY + _f5ea_ + oy;
									px = rotX;
									py = rotY;
								}
								if ((int)(angle * _f2704_) != 0)
								{
									double rotX = FTObject.RotateCoordinate(1, -angle, px - refX - ox, py - refY - oy) + refX + ox;
									double rotY = FTObject.RotateCoordinate(0, -angle, px - refX - ox, py - refY - oy) + refY + oy;
									px = rotX;
									py = rotY;
								}
								double left = refX + x1 * sx + ox;
								double top = refY + y1 * sy + oy;
								double right = left + w * sx;
								double bottom = top + h * sy;
								double centerX = refX + _f5db_ * sx + ox;
								double centerY = refY + _f5ea_ * sy + oy;

								// Set to the default first so it is assigned even when no mid
								// point matches.
								hit_point = new PointD();
								var cursor = new PointD(px, py);
								bool found = false;
								// Five candidates are tested in turn: the centre, then the top,
								// bottom, left and right edge midpoints. points receives each one
								// turned forward by Rotation about the centre, but the distance
								// test compares its unrotated position with the un-rotated cursor.
								// Later matches overwrite earlier ones, so with a large tolerance
								// the right-edge midpoint wins over the centre.
								var mid = new PointD((left + right) / 2, (top + bottom) / 2);
								if ((int)(Rotation * _f2704_) != 0)
								{
									double turnX = FTObject.RotateCoordinate(1, Rotation, mid.X - centerX, mid.Y - centerY);
									double turnY = FTObject.RotateCoordinate(0, Rotation, mid.X - centerX, mid.Y - centerY);
									points.Add(new PointD(turnX + centerX, turnY + centerY));
								}
								else points.Add(mid);
								if (FTCompare.Distance(cursor, mid) < tolerance)
								{ hit_point = mid; found = true; }

								mid = new PointD((left + right) / 2, top);
								if ((int)(Rotation * _f2704_) != 0)
								{
									double turnX = FTObject.RotateCoordinate(1, Rotation, mid.X - centerX, mid.Y - centerY);
									double turnY = FTObject.RotateCoordinate(0, Rotation, mid.X - centerX, mid.Y - centerY);
									points.Add(new PointD(turnX + centerX, turnY + centerY));
								}
								else points.Add(mid);
								if (FTCompare.Distance(cursor, mid) < tolerance)
								{ hit_point = mid; found = true; }

								mid = new PointD((left + right) / 2, bottom);
								if ((int)(Rotation * _f2704_) != 0)
								{
									double turnX = FTObject.RotateCoordinate(1, Rotation, mid.X - centerX, mid.Y - centerY);
									double turnY = FTObject.RotateCoordinate(0, Rotation, mid.X - centerX, mid.Y - centerY);
									points.Add(new PointD(turnX + centerX, turnY + centerY));
								}
								else points.Add(mid);
								if (FTCompare.Distance(cursor, mid) < tolerance)
								{ hit_point = mid; found = true; }

								mid = new PointD(left, (top + bottom) / 2);
								if ((int)(Rotation * _f2704_) != 0)
								{
									double turnX = FTObject.RotateCoordinate(1, Rotation, mid.X - centerX, mid.Y - centerY);
									double turnY = FTObject.RotateCoordinate(0, Rotation, mid.X - centerX, mid.Y - centerY);
									points.Add(new PointD(turnX + centerX, turnY + centerY));
								}
								else points.Add(mid);
								if (FTCompare.Distance(cursor, mid) < tolerance)
								{ hit_point = mid; found = true; }

								mid = new PointD(right, (top + bottom) / 2);
								if ((int)(Rotation * _f2704_) != 0)
								{
									double turnX = FTObject.RotateCoordinate(1, Rotation, mid.X - centerX, mid.Y - centerY);
									double turnY = FTObject.RotateCoordinate(0, Rotation, mid.X - centerX, mid.Y - centerY);
									points.Add(new PointD(turnX + centerX, turnY + centerY));
								}
								else points.Add(mid);
								if (FTCompare.Distance(cursor, mid) < tolerance)
								{ hit_point = mid; found = true; }

								// The winning point is still in the unrotated frame. It is turned
								// forward by Rotation about the centre, which makes it match the
								// entry added to points.
								if (found)
								{
									double hitX = hit_point.X - centerX;
									double hitY = hit_point.Y - centerY;
									if ((int)(Rotation * _f2704_) != 0)
									{
										double turnX = FTObject.RotateCoordinate(1, Rotation, hitX, hitY);
										double turnY = FTObject.RotateCoordinate(0, Rotation, hitX, hitY);
										hitX = turnX; hitY = turnY;
									}
									hit_point = new PointD(hitX + centerX, hitY + centerY);
									return true;
								}
								break;
							}
						case ShapeType.Circle:
						case ShapeType.Arc:
						case ShapeType.Ellipse:
						case ShapeType._e160_:
							{
								// Round shapes undo the caller's angle first and then their own
								// Rotation about x1,y1. This is the opposite order from the
								// rectangle branch.
								if ((int)(angle * _f2704_) != 0)
								{
									double rotX = FTObject.RotateCoordinate(1, -angle, px - refX - ox, py - refY - oy) + refX + ox;
									double rotY = FTObject.RotateCoordinate(0, -angle, px - refX - ox, py - refY - oy) + refY + oy;
									px = rotX;
									py = rotY;
								}
								if ((int)(Rotation * _f2704_) != 0)
								{
									double rotX = FTObject.RotateCoordinate(1, -Rotation, px - refX - x1 - ox, py - refY - y1 - oy) + refX + x1 + ox;
									double rotY = FTObject.RotateCoordinate(0, -Rotation, px - refX - x1 - ox, py - refY - y1 - oy) + refY + y1 + oy;
									px = rotX;
									py = rotY;
								}

								double centerX = refX + x1 * sx + ox;
								double centerY = refY + y1 * sy + oy;

								// r1 and _f2797_ give the X and Y half axes, scaled separately.
								// The winning candidate is kept as an offset from the centre in
								// foundX/foundY.
								double radiusX = r1 * sx;
								double radiusY = _f2797_ * sy;
								var cursor = new PointD(px, py);
								double foundX = 0.0;
								double foundY = 0.0;
								bool found = false;

								points.Add(new PointD(centerX, centerY));
								// The centre is always a candidate. A hit leaves the offset at
								// zero, so the result is the centre itself.
								if (FTCompare.Distance(cursor, new PointD(centerX, centerY)) < tolerance)
								{
									foundX = 0; foundY = 0; found = true;
								}

								// Left axis point (-radiusX, 0), turned by Rotation.
								double pointX = -radiusX;
								double pointY = 0.0;
								if ((int)(Rotation * _f2704_) != 0)
								{
									double turnX = FTObject.RotateCoordinate(1, Rotation, pointX, pointY);
									double turnY = FTObject.RotateCoordinate(0, Rotation, pointX, pointY);
									pointX = turnX; pointY = turnY;
								}
								var candidate = new PointD(pointX + centerX, pointY + centerY);

								bool isOutside;
								int hitIndex;
								// The candidate is passed through _f2828_ and kept only when that
								// call returns true with a hit_point almost equal to the
								// candidate. Only then is it appended and compared with the
								// original point, not the un-rotated cursor. The call overwrites
								// hit_point, so the result is rebuilt at the end.
								if (_f2828_(candidate, pref, rotation, offsetX, offsetY, scaleX, scaleY, check_outside, out hit_point, out isOutside, out hitIndex, tolerance, options)
									&& FTCompare.AlmostEqual(hit_point, candidate))
								{
									points.Add(candidate);
									if (FTCompare.Distance(point, candidate) < tolerance)
									{
										foundX = pointX; foundY = pointY; found = true;
									}
								}

								// Right axis point (radiusX, 0), checked the same way.
								pointX = radiusX;
								pointY = 0;
								if ((int)(Rotation * _f2704_) != 0)
								{
									double turnX = FTObject.RotateCoordinate(1, Rotation, pointX, pointY);
									double turnY = FTObject.RotateCoordinate(0, Rotation, pointX, pointY);
									pointX = turnX; pointY = turnY;
								}
								candidate = new PointD(pointX + centerX, pointY + centerY);

								if (_f2828_(candidate, pref, rotation, offsetX, offsetY, scaleX, scaleY, check_outside, out hit_point, out isOutside, out hitIndex, tolerance, options)
									&& FTCompare.AlmostEqual(hit_point, candidate))
								{
									points.Add(candidate);
									if (FTCompare.Distance(point, candidate) < tolerance)
									{
										foundX = pointX; foundY = pointY; found = true;
									}
								}

								// Axis point (0, -radiusY), checked the same way.
								pointX = 0;
								pointY = -radiusY;
								if ((int)(Rotation * _f2704_) != 0)
								{
									double turnX = FTObject.RotateCoordinate(1, Rotation, pointX, pointY);
									double turnY = FTObject.RotateCoordinate(0, Rotation, pointX, pointY);
									pointX = turnX; pointY = turnY;
								}
								candidate = new PointD(pointX + centerX, pointY + centerY);

								if (_f2828_(candidate, pref, rotation, offsetX, offsetY, scaleX, scaleY, check_outside, out hit_point, out isOutside, out hitIndex, tolerance, options)
									&& FTCompare.AlmostEqual(hit_point, candidate))
								{
									points.Add(candidate);
									if (FTCompare.Distance(point, candidate) < tolerance)
									{
										foundX = pointX; foundY = pointY; found = true;
									}
								}

								// Axis point (0, radiusY), checked the same way.
								pointX = 0;
								pointY = radiusY;
								if ((int)(Rotation * _f2704_) != 0)
								{
									double turnX = FTObject.RotateCoordinate(1, Rotation, pointX, pointY);
									double turnY = FTObject.RotateCoordinate(0, Rotation, pointX, pointY);
									pointX = turnX; pointY = turnY;
								}
								candidate = new PointD(pointX + centerX, pointY + centerY);

								if (_f2828_(candidate, pref, rotation, offsetX, offsetY, scaleX, scaleY, check_outside, out hit_point, out isOutside, out hitIndex, tolerance, options) &&
									FTCompare.AlmostEqual(hit_point, candidate))
								{
									points.Add(candidate);
									if (FTCompare.Distance(point, candidate) < tolerance)
									{
										foundX = pointX; foundY = pointY; found = true;
									}
								}

								// The last match wins, in the order centre, (-radiusX,0),
								// (radiusX,0), (0,-radiusY), (0,radiusY).
								if (found)
								{
									hit_point = new PointD(foundX + centerX, foundY + centerY);
									return true;
								}
								break;
							}
						}

						hit_point = new PointD();
						return false;
					}

					/// <summary>
					/// Appends the four bounding corners (±radiusX, ±radiusY), each turned by
					/// Rotation about the centre, and returns the last one within tolerance of
					/// point. The options affect only scale and offset here; point is not
					/// un-rotated by the caller's angle.
					/// </summary>
					public bool _f2840_(PointD point, PointD pref, double rotation, double offsetX, double offsetY, double scaleX, double scaleY, out PointD hit_point, List<PointD> points, int index, double tolerance,
						_c12f_ options)
					{
						double refX = pref.X;
						double refY = pref.Y;
						double sx = options._f287e_ ? scaleX : 1;
						double sy = options._f287e_ ? scaleY : 1;
						double ox = options._f2880_ ? offsetX : 0;
						double oy = options._f2880_ ? offsetY : 0;
						switch (type)
						{
						case ShapeType.Circle:
						case ShapeType.Arc:
						case ShapeType.Ellipse:
						case ShapeType._e160_:
							{
								double centerX = refX + x1 * sx + ox;
								double centerY = refY + y1 * sy + oy;

								double radiusX = r1 * sx;
								double radiusY = _f2797_ * sy;
								double foundX = 0, foundY = 0;
								bool found = false;

								double cornerX = radiusX;
								double cornerY = radiusY;
								if ((int)(Rotation * _f2704_) != 0)
								{
									double turnX = FTObject.RotateCoordinate(1, Rotation, cornerX, cornerY);
									double turnY = FTObject.RotateCoordinate(0, Rotation, cornerX, cornerY);
									cornerX = turnX; cornerY = turnY;
								}
								points.Add(new PointD(centerX + cornerX, centerY + cornerY));
								// The distance test uses the corner before Rotation, while
								// foundX/foundY take the rotated offset.
								if (FTCompare.Distance(point, new PointD(centerX + radiusX, centerY + radiusY)) < tolerance)
								{ foundX = cornerX; foundY = cornerY; found = true; }

								cornerX = radiusX;
								cornerY = -radiusY;
								if ((int)(Rotation * _f2704_) != 0)
								{
									double turnX = FTObject.RotateCoordinate(1, Rotation, cornerX, cornerY);
									double turnY = FTObject.RotateCoordinate(0, Rotation, cornerX, cornerY);
									cornerX = turnX; cornerY = turnY;
								}
								points.Add(new PointD(centerX + cornerX, centerY + cornerY));
								if (FTCompare.Distance(point, new PointD(centerX + radiusX, centerY - radiusY)) < tolerance)
								{ foundX = cornerX; foundY = cornerY; found = true; }

								cornerX = -radiusX;
								cornerY = radiusY;
								if ((int)(Rotation * _f2704_) != 0)
								{
									double turnX = FTObject.RotateCoordinate(1, Rotation, cornerX, cornerY);
									double turnY = FTObject.RotateCoordinate(0, Rotation, cornerX, cornerY);
									cornerX = turnX; cornerY = turnY;
								}
								points.Add(new PointD(centerX + cornerX, centerY + cornerY));
								if (FTCompare.Distance(point, new PointD(centerX - radiusX, centerY + radiusY)) < tolerance)
								{ foundX = cornerX; foundY = cornerY; found = true; }

								cornerX = -radiusX;
								cornerY = -radiusY;
								if ((int)(Rotation * _f2704_) != 0)
								{
									double turnX = FTObject.RotateCoordinate(1, Rotation, cornerX, cornerY);
									double turnY = FTObject.RotateCoordinate(0, Rotation, cornerX, cornerY);
									cornerX = turnX; cornerY = turnY;
								}
								points.Add(new PointD(centerX + cornerX, centerY + cornerY));
								if (FTCompare.Distance(point, new PointD(centerX - radiusX, centerY - radiusY)) < tolerance)
								{ foundX = cornerX; foundY = cornerY; found = true; }

								// For example, centre (0,0), r1 = 3, _f2797_ = 2, unit scale and
								// no Rotation: a point at (3.1,1.9) with tolerance 0.5 matches
								// only the first corner, about 0.14 away, and returns (3,2).
								if (found)
								{
									hit_point = new PointD(foundX + centerX, foundY + centerY);
									return true;
								}
								break;
							}
						}

						// No handled round type, or no corner within tolerance.
						hit_point = new PointD();
						return false;
					}
				}
			}
		}
	}
}
