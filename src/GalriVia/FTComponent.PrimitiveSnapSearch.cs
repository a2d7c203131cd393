/*
 * Hit-tests and snaps a point against the primitives of one graphics layer, and removes primitives
 * from that layer. Each search walks the `primitives` array and tests every primitive with
 * `_f2828_` around a centre made from `o` plus `reference_x`/`reference_y`. It then moves the hit
 * point with a per-primitive snap routine and keeps only the primitive whose moved point is
 * closest to the click, strictly within `tolerance`. The removal methods copy the array, drop
 * entries, call `_f2891_` and then pass the copy to `SetPrimitives`. The nested `Primitive` struct
 * packs its geometry into generic slots `f1`–`f9`, whose meaning depends on `ShapeKind`.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GalriVia
{
	public partial class FTComponent : FTObject, IEnumerable
	{
		public partial class ComponentGraphics
		{
			public partial class GraphicsLayer
			{
				/// <summary>
				/// Built only if `SharedResources._f250d_` is true when the layer is constructed;
				/// otherwise it stays null.
				/// </summary>
				private _c14b_ _my_icomponentdlg = SharedResources._f250d_ ? new _c14b_() : null;
				public string description = "";

				public RectangleD _f36b_ = new RectangleD();
				private double my_width_scale = 1;
				private double my_height_scale = 1;
				private double _f286f_ = 1;
				private double my_scale_y = 1;
				public bool visible = true;

				/// <summary>
				/// A single static instance shared by every `GraphicsLayer`, built with six true
				/// arguments and one false.
				/// </summary>
				public static _c12f_ _f288c_ = new _c12f_(true, true, true, true, true, true, false);

				/// <summary>
				/// Returns at most one primitive, since each new winner clears `found`, and on a
				/// tie the earlier primitive in the array wins. `hit_point` is overwritten by every
				/// primitive tested, so it is reset from `best_point` before returning. An empty
				/// list with `default(PointD)` comes back when `primitives` is null, the layer is
				/// hidden, or nothing lands within tolerance.
				/// </summary>
				public List<Primitive> _f28b3_(PointD point, PointD o, out PointD hit_point, List<PointD> snap_points, double tolerance, _c12f_ options)
				{
					// Filled by `_f2828_` with the part of the primitive that was hit, then handed
					// to the snap step.
					int segment = 0;
					if (primitives != null && visible)
					{
						PointD best_point = default(PointD);
						// Starting at `tolerance` with a strict `<` means a snapped point exactly
						// at the tolerance is rejected. With tolerance 5 and snapped distances 3
						// and 4, the primitive at 3 is kept.
						double best_distance = tolerance;
						List<Primitive> found = new List<Primitive>(2);
						PointD center = new PointD(o.X + reference_x, o.Y + reference_y);
						for (int k = 0; k < primitives.Length; k++)
						{
							Primitive prim = primitives[k];
							bool inside;
							if (prim._f2828_(point, center, rotation, _f3dc_, _f3dd_, _f0_, _f1_, false, out hit_point, out inside, out segment, tolerance, options))
							{
								// The raw hit goes in and the snapped point comes out through the
								// same variable. `snap_points` is passed to every primitive that
								// was hit, so anything they add stays even for primitives that
								// lose the distance test.
								prim._f283a_(hit_point, center, rotation, _f3dc_, _f3dd_, _f0_, _f1_, false, out hit_point, snap_points, segment, tolerance, options);
								// Distance is measured from the original click, not from the raw
								// hit, so snapping can push a primitive out of range.
								double distance = FTCompare.Distance(point, hit_point);
								if (distance < best_distance)
								{
									best_distance = distance;
									found.Clear();
									found.Add(prim);
									best_point = hit_point;
								}
							}
						}
						if (found.Count > 0)
						{
							hit_point = best_point;
							return found;
						}
					}
					// A fresh list each time, so callers can change the empty result freely.
					hit_point = default(PointD);
					return new List<Primitive>();
				}

				/// <summary>
				/// Unlike the previous search, every primitive whose ShapeKind is not _e15e_ is
				/// tested even when the click is not on it; the click point itself is then the
				/// start point for _f283c_.
				/// </summary>
				public List<Primitive> _f28b4_(PointD point, PointD o, out PointD hit_point, double tolerance, _c12f_ options)
				{
					int segment = 0;
					if (primitives != null && visible)
					{
						PointD best_point = default(PointD);
						double best_distance = tolerance;
						List<Primitive> found = new List<Primitive>(2);
						PointD center = new PointD(o.X + reference_x, o.Y + reference_y);
						for (int k = 0; k < primitives.Length; k++)
						{
							Primitive prim = primitives[k];
							bool inside, on_prim;
							// `_f2828_` is the left operand, so it runs for every primitive.
							// Primitives of any kind other than `_e15e_` enter the block even when
							// missed.
							if ((on_prim = prim._f2828_(point, center, rotation, _f3dc_, _f3dd_, _f0_, _f1_, false, out hit_point, out inside, out segment, tolerance, options)) || prim.ShapeKind != Primitive.ShapeType._e15e_)
							{
								if (!on_prim)
									hit_point = point;
								// `_f283c_` receives neither `segment` nor a snap list.
								prim._f283c_(hit_point, center, rotation, _f3dc_, _f3dd_, _f0_, _f1_, out hit_point, tolerance, options);
								double distance = FTCompare.Distance(point, hit_point);
								if (distance < best_distance)
								{
									best_distance = distance;
									found.Clear();
									found.Add(prim);
									best_point = hit_point;
								}
							}
						}
						if (found.Count > 0)
						{
							hit_point = best_point;
							return found;
						}
					}
					hit_point = default(PointD);
					return new List<Primitive>();
				}

				/// <summary>
				/// Works like the previous search, but each primitive's snap points are gathered in
				/// `prim_points`, and some of them are appended to the caller's `snap_points` at
				/// the end.
				/// </summary>
				public List<Primitive> _f28b5_(PointD point, PointD o, out PointD hit_point, List<PointD> snap_points, double tolerance, _c12f_ options)
				{
					int segment = 0;
					if (primitives != null && visible)
					{
						List<PointD> prim_points = new List<PointD>();
						List<PointD> best_points = new List<PointD>();
						bool has_points = false;
						PointD best_point = default(PointD);
						double best_distance = tolerance;
						List<Primitive> found = new List<Primitive>(2);
						PointD center = new PointD(o.X + reference_x, o.Y + reference_y);
						for (int k = 0; k < primitives.Length; k++)
						{
							Primitive prim = primitives[k];
							// Cleared per primitive so each snap call starts from an empty list.
							prim_points.Clear();
							bool inside, on_prim;
							if ((on_prim = prim._f2828_(point, center, rotation, _f3dc_, _f3dd_, _f0_, _f1_, false, out hit_point, out inside, out segment, tolerance, options)) || prim.ShapeKind != Primitive.ShapeType._e15e_)
							{
								if (!on_prim)
									hit_point = point;
								prim._f283d_(hit_point, center, rotation, _f3dc_, _f3dd_, _f0_, _f1_, false, out hit_point, prim_points, segment, tolerance, options);
								// `best_distance` stays at `tolerance` only until the first
								// winner, so this gathers points from primitives that were hit
								// only while no winner exists. When a primitive is hit but snaps
								// to distance 6 with tolerance 5, its points are still handed back
								// even though the returned list is empty.
								if (on_prim && best_distance >= tolerance)
								{
									best_points.AddRange(prim_points);
									has_points = true;
								}
								double distance = FTCompare.Distance(point, hit_point);
								if (distance < best_distance)
								{
									// The winner's points replace everything gathered so far, so
									// once a winner exists only its points reach the caller.
									best_points.Clear();
									best_points.AddRange(prim_points);
									has_points = true;
									best_distance = distance;
									found.Clear();
									found.Add(prim);
									best_point = hit_point;
								}
							}
						}
						// Appends to the caller's list and never clears it.
						if (has_points)
							snap_points.AddRange(best_points);
						if (found.Count > 0)
						{
							hit_point = best_point;
							return found;
						}
					}
					hit_point = default(PointD);
					return new List<Primitive>();
				}

				/// <summary>
				/// Same flow as `_f28b5_`, except that `_f2828_` is called with `true` in place of
				/// `false` and the snap step is `_f2840_`, which takes no such flag.
				/// </summary>
				public List<Primitive> _f28b9_(PointD point, PointD o, out PointD hit_point, List<PointD> snap_points, double tolerance, _c12f_ options)
				{
					int segment = 0;
					if (primitives != null && visible)
					{
						List<PointD> prim_points = new List<PointD>();
						List<PointD> best_points = new List<PointD>();
						bool has_points = false;
						PointD best_point = default(PointD);
						double best_distance = tolerance;
						List<Primitive> found = new List<Primitive>(2);
						PointD center = new PointD(o.X + reference_x, o.Y + reference_y);
						for (int k = 0; k < primitives.Length; k++)
						{
							Primitive prim = primitives[k];
							prim_points.Clear();
							bool inside, on_prim;
							if ((on_prim = prim._f2828_(point, center, rotation, _f3dc_, _f3dd_, _f0_, _f1_, true, out hit_point, out inside, out segment, tolerance, options)) || prim.ShapeKind != Primitive.ShapeType._e15e_)
							{
								if (!on_prim)
									hit_point = point;
								prim._f2840_(hit_point, center, rotation, _f3dc_, _f3dd_, _f0_, _f1_, out hit_point, prim_points, segment, tolerance, options);
								if (on_prim && best_distance >= tolerance)
								{
									best_points.AddRange(prim_points);
									has_points = true;
								}
								double distance = FTCompare.Distance(point, hit_point);
								if (distance < best_distance)
								{
									best_points.Clear();
									best_points.AddRange(prim_points);
									has_points = true;
									best_distance = distance;
									found.Clear();
									found.Add(prim);
									best_point = hit_point;
								}
							}
						}
						if (has_points)
							snap_points.AddRange(best_points);
						if (found.Count > 0)
						{
							hit_point = best_point;
							return found;
						}
					}
					hit_point = default(PointD);
					return new List<Primitive>();
				}

				/// <summary>
				/// Snaps each hit toward `target` with `_f2841_`, then hit-tests the snapped point
				/// again. The primitive counts only if that second test lands on the same point,
				/// within `FTCompare.AlmostEqual`.
				/// </summary>
				public List<Primitive> _f28ba_(PointD point, PointD target, PointD o, out PointD hit_point, List<PointD> snap_points, double tolerance, _c12f_ options)
				{
					int segment = 0;
					if (primitives != null && visible)
					{
						PointD best_point = default(PointD);
						double best_distance = tolerance;
						List<Primitive> found = new List<Primitive>(2);
						PointD center = new PointD(o.X + reference_x, o.Y + reference_y);
						for (int k = 0; k < primitives.Length; k++)
						{
							Primitive prim = primitives[k];
							bool inside;
							if (prim._f2828_(point, center, rotation, _f3dc_, _f3dd_, _f0_, _f1_, false, out hit_point, out inside, out segment, tolerance, options))
							{
								prim._f2841_(hit_point, target, center, rotation, _f3dc_, _f3dd_, _f0_, _f1_, false, out hit_point, snap_points, segment, tolerance, options);
								PointD check_point;
								// This second `_f2828_` call overwrites `inside` and `segment`. A
								// snapped point that falls off the primitive drops it entirely,
								// although anything `_f2841_` added to `snap_points` remains.
								if (prim._f2828_(hit_point, center, rotation, _f3dc_, _f3dd_, _f0_, _f1_, false, out check_point, out inside, out segment, tolerance, options) && FTCompare.AlmostEqual(hit_point, check_point))
								{
									double distance = FTCompare.Distance(point, hit_point);
									if (distance < best_distance)
									{
										best_distance = distance;
										found.Clear();
										found.Add(prim);
										best_point = hit_point;
									}
								}
							}
						}
						if (found.Count > 0)
						{
							hit_point = best_point;
							return found;
						}
					}
					hit_point = default(PointD);
					return new List<Primitive>();
				}

				/// <summary>
				/// Identical to `_f28ba_` except that `_f2846_` does the target-directed snap.
				/// </summary>
				public List<Primitive> _f28bb_(PointD point, PointD target, PointD o, out PointD hit_point, List<PointD> snap_points, double tolerance, _c12f_ options)
				{
					int segment = 0;
					if (primitives != null && visible)
					{
						PointD best_point = default(PointD);
						double best_distance = tolerance;
						List<Primitive> found = new List<Primitive>(2);
						PointD center = new PointD(o.X + reference_x, o.Y + reference_y);
						for (int k = 0; k < primitives.Length; k++)
						{
							Primitive prim = primitives[k];
							bool inside;
							if (prim._f2828_(point, center, rotation, _f3dc_, _f3dd_, _f0_, _f1_, false, out hit_point, out inside, out segment, tolerance, options))
							{
								prim._f2846_(hit_point, target, center, rotation, _f3dc_, _f3dd_, _f0_, _f1_, false, out hit_point, snap_points, segment, tolerance, options);
								PointD check_point;
								if (prim._f2828_(hit_point, center, rotation, _f3dc_, _f3dd_, _f0_, _f1_, false, out check_point, out inside, out segment, tolerance, options) && FTCompare.AlmostEqual(hit_point, check_point))
								{
									double distance = FTCompare.Distance(point, hit_point);
									if (distance < best_distance)
									{
										best_distance = distance;
										found.Clear();
										found.Add(prim);
										best_point = hit_point;
									}
								}
							}
						}
						if (found.Count > 0)
						{
							hit_point = best_point;
							return found;
						}
					}
					hit_point = default(PointD);
					return new List<Primitive>();
				}

				/// <summary>
				/// `List.Remove` matches through `Primitive`'s equality and drops only the first
				/// match. An absent primitive still causes the array to be rebuilt and
				/// `SetPrimitives` to run. It returns true in every case, including when
				/// `primitives` is null and nothing happens.
				/// </summary>
				public bool _f28bc_(Primitive prim)
				{
					if (primitives != null)
					{
						// The existing array is copied before _f2891_ runs, because that call
						// comes first and SetPrimitives then receives the new array.
						List<Primitive> remaining = new List<Primitive>(get_prim_count);
						remaining.AddRange(primitives);
						remaining.Remove(prim);
						Primitive[] result = new Primitive[remaining.Count];
						remaining.CopyTo(result);
						_f2891_();
						SetPrimitives(result);
					}
					return true;
				}

				/// <summary>
				/// Each entry of `del_prims` removes one matching element, so an entry listed twice
				/// removes two equal primitives. A null `del_prims` throws from the `foreach`.
				/// </summary>
				public bool _f28be_(List<Primitive> del_prims)
				{
					if (primitives != null)
					{
						List<Primitive> remaining = new List<Primitive>(get_prim_count);
						remaining.AddRange(primitives);
						foreach (Primitive prim in del_prims)
							remaining.Remove(prim);
						Primitive[] result = new Primitive[remaining.Count];
						remaining.CopyTo(result);
						_f2891_();
						SetPrimitives(result);
					}
					return true;
				}

				/// <summary>
				/// Removes the line primitives marked by _f27a2_. Candidates are enumerated from
				/// Primitives, while the removal works on a copy of primitives.
				/// </summary>
				public bool _f28bf_()
				{
					if (primitives != null)
					{
						List<Primitive> remaining = new List<Primitive>(get_prim_count);
						remaining.AddRange(primitives);
						foreach (Primitive prim in Primitives)
							if (prim.ShapeKind == Primitive.ShapeType.Line && prim._f27a2_)
								remaining.Remove(prim);
						Primitive[] result = new Primitive[remaining.Count];
						remaining.CopyTo(result);
						_f2891_();
						SetPrimitives(result);
					}
					return true;
				}

				/// <summary>
				/// Plain holder of five `_s22_` values with no behaviour of its own.
				/// </summary>
				public class _c12d_
				{
					public _s22_ ScaleX;
					public _s22_ ScaleY;
					public _s22_ Rotation;
					public _s22_ _f279b_;
					public _s22_ _f279c_;
				}

				/// <summary>
				/// Hatch settings with defaults of spacing 5, angle 45 and a standard line.
				/// </summary>
				public class _c12e_
				{
					public Color col;
					public double spacing = 5.0;
					public double angle = 45.0;
					public LineStyle style = LineStyle.STY_STDLINE;
					public double thickness = SharedResources._f252d_;

					/// <summary>
					/// Only spacing is scaled: spacing 5 at scale 2 gives 10, while angle and line
					/// width pass through unchanged.
					/// </summary>
					public HatchingSettings _f279d_(double scale)
					{
						return new HatchingSettings() { Angle = angle, Color = col, Spacing = spacing * scale, LineStyle = style, LineWidth = thickness };
					}

					public _c12e_ Clone()
					{
						// `MemberwiseClone` gives a shallow field-by-field copy.
						return (_c12e_)MemberwiseClone();
					}
				}

				public partial struct Primitive
				{
					/// <summary>
					/// Slots `f1`–`f9` are shared storage read through several properties. For
					/// example, `f5` backs `r1`, `_f97_`, the line flag `_f27a2_` and the rectangle
					/// gradient code, so writing one overwrites the others.
					/// </summary>
					private double f1;
					private double f2;
					private double f3;
					private double f4;
					private double f5;
					private double f6;
					private double f7;
					private double f8;
					private double f9;
					private double[] xs;
					private double[] ys;
					public Color _f24eb_;
					public Color _f20b0_;
					public Color bg_color2;
					private ShapeType type;
					public LineStyle style;
					public LineCapStyle _f265c_;
					public LineCapStyle _f265d_;
					public ComponentGraphics.HorizontalAlign _f2773_;
					public ComponentGraphics.VerticalAlign _f2774_;
					public string[] Lines;
					public double[] _f102f_;
					public string font_name;
					public FontStyle _fade_;
					public long _fac4_;
					private SharedResources._c121_ image_resource;
					public bool _f27a6_;
					public double thickness;

					public static bool _f250c_
					{
						get { return SharedResources._f250c_; }
					}

					public string text
					{
						// This requires Lines to be non-null with at least one element,
						// otherwise it throws.
						get { return Lines[0]; }
						set { Lines[0] = value; }
					}

					public string comment
					{
						// `comment` and `font_name` are the same storage; setting one changes the
						// other.
						get { return font_name; }
						set { font_name = value; }
					}

					/// <summary>
					/// When _f90e_ is set, the link is kept as the text string; otherwise it comes
					/// from a shared image resource. Setting the link in that mode replaces the
					/// whole Lines array with a single entry.
					/// </summary>
					public string image_link
					{
						get
						{
							if (!_f90e_)
							{
								if (image_resource != null)
									return image_resource.file_name;
								return null;
							}
							return text;
						}
						set
						{
							if (_f90e_)
							{
								Lines = new string[] { value };
								return;
							}
							image_resource = SharedResources._f25c3_(value, true);
						}
					}

					/// <summary>
					/// Read-only; in this code `type` is set only by `AddLine` and `_f27af_`.
					/// </summary>
					public ShapeType ShapeKind
					{
						get { return type; }
					}

					public double x1
					{
						get { return f1; }
						set { f1 = value; }
					}

					public double y1
					{
						get { return f2; }
						set { f2 = value; }
					}

					/// <summary>
					/// For `Rectangle`, `Text` and `_e15f_`, `f3` holds a width, so `x2` is
					/// derived. Rectangle `x1`=10, `f3`=4 gives 14, while a line stores 14
					/// directly. The setter always writes `f3` raw, so on those shapes it sets the
					/// width.
					/// </summary>
					public double x2
					{
						get
						{
							if (type != ShapeType.Rectangle && type != ShapeType.Text && type != ShapeType._e15f_)
								return f3;
							return f1 + f3;
						}
						set { f3 = value; }
					}

					/// <summary>
					/// Same split as `x2`, using `f2` and `f4`.
					/// </summary>
					public double y2
					{
						get
						{
							if (type != ShapeType.Rectangle && type != ShapeType.Text && type != ShapeType._e15f_)
								return f4;
							return f2 + f4;
						}
						set { f4 = value; }
					}

					/// <summary>
					/// For lines the width is computed as `f3` − `f1`, but the setter writes `f3`
					/// directly. On a line, setting `w` to 4 therefore sets the end x to 4.
					/// </summary>
					public double w
					{
						get
						{
							if (type != ShapeType.Rectangle && type != ShapeType.Text && type != ShapeType._e15f_)
								return f3 - f1;
							return f3;
						}
						set { f3 = value; }
					}

					public double h
					{
						// Returns `f4` for every type, so on lines it is the end y rather than a
						// difference.
						get { return f4; }
						set { f4 = value; }
					}

					/// <summary>
					/// Anchor x for text. A negative `_f2785_` swaps the meaning of Left and Right.
					/// With `x1`=10 and `w`=20, Right gives 30 normally and 10 when `_f2785_` is
					/// negative, and Center gives 20. Other shapes and unmatched alignments return
					/// `x1`.
					/// </summary>
					public double _f5db_
					{
						get
						{
							double x = x1;
							if (type == ShapeType.Text)
							{
								if ((_f2785_ >= 0.0 && _f2773_ == ComponentGraphics.HorizontalAlign.Left) || (_f2785_ < 0.0 && _f2773_ == ComponentGraphics.HorizontalAlign.Right))
									x = x1;
								else if ((_f2785_ >= 0.0 && _f2773_ == ComponentGraphics.HorizontalAlign.Right) || (_f2785_ < 0.0 && _f2773_ == ComponentGraphics.HorizontalAlign.Left))
									x = x2;
								else if (_f2773_ == ComponentGraphics.HorizontalAlign.Center)
									x = x1 + w / 2.0;
							}
							return x;
						}
					}

					/// <summary>
					/// Anchor y for text. With `y1`=0 and `h`=20, Bottom gives 20, Center 10 and
					/// Baseline 15 (three quarters of the height).
					/// </summary>
					public double _f5ea_
					{
						get
						{
							double y = y1;
							if (type == ShapeType.Text)
							{
								if (_f2774_ == ComponentGraphics.VerticalAlign.Top)
									y = y1;
								else if (_f2774_ == ComponentGraphics.VerticalAlign.Bottom)
									y = y2;
								else if (_f2774_ == ComponentGraphics.VerticalAlign.Center)
									y = y1 + h / 2.0;
								else if (_f2774_ == ComponentGraphics.VerticalAlign.Baseline)
									y = y1 + h * 0.75;
							}
							return y;
						}
					}

					/// <summary>
					/// Stored as 1/0 in `f5` and read after rounding, only for lines. The setter
					/// writes regardless of type.
					/// </summary>
					public bool _f27a2_
					{
						get
						{
							if (type == ShapeType.Line)
								return Math.Round(f5) != 0.0;
							return false;
						}
						set { f5 = value ? 1 : 0; }
					}

					/// <summary>
					/// Rounds `f5` first, so 5.6 reads as 6 (E). Codes outside the eight listed, or
					/// any non-rectangle, read as None. Setting None or an unlisted value leaves
					/// `f5` unchanged.
					/// </summary>
					public GratientDirection _f27a3_
					{
						get
						{
							if (type == ShapeType.Rectangle)
							{
								if (Math.Round(f5) == 6.0) return GratientDirection.E;
								if (Math.Round(f5) == 9.0) return GratientDirection.NE;
								if (Math.Round(f5) == 8.0) return GratientDirection.N;
								if (Math.Round(f5) == 7.0) return GratientDirection.NW;
								if (Math.Round(f5) == 4.0) return GratientDirection.W;
								if (Math.Round(f5) == 1.0) return GratientDirection.SW;
								if (Math.Round(f5) == 2.0) return GratientDirection.S;
								if (Math.Round(f5) == 3.0) return GratientDirection.SE;
							}
							return GratientDirection.None;
						}
						set
						{
							if (value == GratientDirection.E) f5 = 6.0;
							if (value == GratientDirection.NE) f5 = 9.0;
							if (value == GratientDirection.N) f5 = 8.0;
							if (value == GratientDirection.NW) f5 = 7.0;
							if (value == GratientDirection.W) f5 = 4.0;
							if (value == GratientDirection.SW) f5 = 1.0;
							if (value == GratientDirection.S) f5 = 2.0;
							if (value == GratientDirection.SE) f5 = 3.0;
						}
					}

					public double r1
					{
						get { return f5; }
						set { f5 = value; }
					}

					public double _f97_
					{
						get { return f5; }
						set { f5 = value; }
					}

					/// <summary>
					/// `_f2797_`, `_f2785_`, `_f90e_` and `_f27a4_` all share `f6`.
					/// </summary>
					public double _f2797_
					{
						get { return f6; }
						set { f6 = value; }
					}

					public double _f2785_
					{
						get { return f6; }
						set { f6 = value; }
					}

					public bool _f90e_
					{
						// True when `f6` is not zero by `FTCompare.IsZero`; writing the flag
						// replaces any numeric value with 1 or 0.
						get { return !FTCompare.IsZero(f6); }
						set { f6 = value ? 1 : 0; }
					}

					public bool _f27a4_
					{
						get
						{
							// Uses rounding, unlike `_f90e_`, so `f6`=0.3 reads false here.
							if (type == ShapeType.Line)
								return Math.Round(f6) != 0.0;
							return false;
						}
						set { f6 = value ? 1 : 0; }
					}

					/// <summary>
					/// Wraps into 0..360 by repeated steps of 360: −90 becomes 270 and −1000
					/// becomes 80. Exactly 360 is kept, since only values above 360 wrap.
					/// </summary>
					public double StartAngle
					{
						get { return f3; }
						set
						{
							f3 = value;
							while (f3 < 0)
								f3 = 360 + f3;
							while (f3 > 360)
								f3 = f3 - 360;
						}
					}

					public double end
					{
						get { return f4; }
						set
						{
							f4 = value;
							while (f4 < 0)
								f4 = 360 + f4;
							while (f4 > 360)
								f4 = f4 - 360;
						}
					}

					/// <summary>
					/// Normalised like `StartAngle`; `_f27a7_` writes the same `f7` without
					/// wrapping.
					/// </summary>
					public double Rotation
					{
						get { return f7; }
						set
						{
							f7 = value;
							while (f7 < 0)
								f7 = 360 + f7;
							while (f7 > 360)
								f7 = f7 - 360;
						}
					}

					public double _f27a7_
					{
						get { return f7; }
						set { f7 = value; }
					}

					public bool _f27a8_
					{
						get { return !FTCompare.IsZero(f8); }
						set { f8 = value ? 1 : 0; }
					}

					public double _f27a9_
					{
						get { return f9; }
						set { f9 = value; }
					}

					public Color color
					{
						get { return _f24eb_; }
						set { _f24eb_ = value; }
					}

					public double[] PointsX
					{
						get { return xs; }
						set { xs = value; }
					}

					public double[] PointsY
					{
						get { return ys; }
						set { ys = value; }
					}

					/// <summary>
					/// A plain struct copy would share arrays, so non-empty `PointsX`, `PointsY`,
					/// `Lines` and `_f102f_` are cloned. Null or empty arrays and `image_resource`
					/// stay shared with the original.
					/// </summary>
					public Primitive Clone()
					{
						Primitive copy = this;
						if (PointsX != null && PointsX.Length > 0)
							copy.PointsX = (double[])PointsX.Clone();
						if (PointsY != null && PointsY.Length > 0)
							copy.PointsY = (double[])PointsY.Clone();
						if (Lines != null && Lines.Length > 0)
							copy.Lines = (string[])Lines.Clone();
						if (_f102f_ != null && _f102f_.Length > 0)
							copy._f102f_ = (double[])_f102f_.Clone();
						return copy;
					}

					/// <summary>
					/// Turns polar angles in degrees into ellipse parameters `t` in radians, with
					/// `tan t = tan(angle)·rx/ry`, so the point `(rx·cos t, ry·sin t)` lies at that
					/// angle. The pair is returned as X=start, Y=stop.
					/// </summary>
					public static PointD _f27ac_(double rx, double ry, double start_angle, double end_angle)
					{
						double start = 0.0;
						if (FTCompare.AlmostEqual(start_angle, 0f))
							start = 0.0;
						// Exact quarter angles skip `Math.Tan`, which is unbounded at 90 and 270.
						if (FTCompare.AlmostEqual(start_angle, 90f))
							start = Math.PI / 2;
						else if (FTCompare.AlmostEqual(start_angle, 180f))
							start = Math.PI;
						else if (FTCompare.AlmostEqual(start_angle, 270f))
							start = 1.5 * Math.PI;
						else
						{
							double tan_start = Math.Tan(start_angle * Math.PI / 180.0);
							// `Atan` only covers −π/2..π/2, so π is added when the sine has the
							// wrong sign for the angle's half. With `rx`=2, `ry`=1: 45° gives
							// `atan(2)`≈1.107, while 225° gives 1.107+π≈4.249.
							start = Math.Atan(tan_start * rx / ry);
							if (start_angle >= 0.0 && start_angle <= 180.0)
							{
								if (ry * Math.Sin(start) < 0.0)
									start += Math.PI;
							}
							else if (ry * Math.Sin(start) > 0.0)
								start += Math.PI;
						}

						// Same conversion as the start angle, applied to `end_angle`.
						double stop = 0.0;
						if (FTCompare.AlmostEqual(end_angle, 0f))
							stop = 0.0;
						if (FTCompare.AlmostEqual(end_angle, 90f))
							stop = Math.PI / 2;
						else if (FTCompare.AlmostEqual(end_angle, 180f))
							stop = Math.PI;
						else if (FTCompare.AlmostEqual(end_angle, 270f))
							stop = 1.5 * Math.PI;
						else
						{
							double tan_stop = Math.Tan(end_angle * Math.PI / 180.0);
							stop = Math.Atan(tan_stop * rx / ry);
							if (end_angle >= 0.0 && end_angle <= 180.0)
							{
								if (ry * Math.Sin(stop) < 0.0)
									stop += Math.PI;
							}
							else if (ry * Math.Sin(stop) > 0.0)
								stop += Math.PI;
						}
						return new PointD(start, stop);
					}

					/// <summary>
					/// Line width outside 0..10 is reset to 0, so 12 becomes 0. Fields not assigned
					/// here, such as `PointsX`, `Lines` and `f6`–`f9`, keep whatever the struct
					/// held before. Always returns true.
					/// </summary>
					public bool AddLine(PointD p1, PointD p2, double line_width, Color col, LineStyle sty, LineCapStyle start, LineCapStyle end, bool hatch_line)
					{
						type = ShapeType.Line;
						x1 = p1.X;
						y1 = p1.Y;
						x2 = p2.X;
						y2 = p2.Y;
						thickness = line_width;
						if (thickness < 0 || thickness > 10)
							thickness = 0;
						color = col;
						style = sty;
						_f265c_ = start;
						_f265d_ = end;
						_f27a2_ = hatch_line;
						return true;
					}

					public bool AddLine(PointD p1, PointD p2, double line_width, Color col, LineStyle sty, LineCapStyle start, LineCapStyle end)
					{
						// Convenience overload that passes false for the hatch-line flag.
						return AddLine(p1, p2, line_width, col, sty, start, end, false);
					}

					/// <summary>
					/// Same as the point overload, with coordinates given separately.
					/// </summary>
					public bool AddLine(double start_x, double start_y, double end_x, double end_y, double line_width, Color col, LineStyle sty, LineCapStyle start, LineCapStyle end, bool hatch_line)
					{
						type = ShapeType.Line;
						x1 = start_x;
						y1 = start_y;
						x2 = end_x;
						y2 = end_y;
						thickness = line_width;
						if (thickness < 0 || thickness > 10)
							thickness = 0;
						color = col;
						style = sty;
						_f265c_ = start;
						_f265d_ = end;
						_f27a2_ = hatch_line;
						return true;
					}

					public bool AddLine(double start_x, double start_y, double end_x, double end_y, double line_width, Color col, LineStyle sty, LineCapStyle start, LineCapStyle end)
					{
						return AddLine(start_x, start_y, end_x, end_y, line_width, col, sty, start, end, false);
					}

					/// <summary>
					/// Copies the points into new arrays, so later changes to `points` do not
					/// affect the primitive. A null `points` throws, and an empty one gives
					/// zero-length arrays. The fill colour goes through `SharedResources._f25bb_`,
					/// and thickness is stored without the 0..10 check that `AddLine` applies.
					/// </summary>
					public bool _f27af_(PointD[] points, double line_width, Color pen_color, Color fill_color, LineStyle sty, LineCapStyle start, LineCapStyle end)
					{
						type = ShapeType._e15e_;
						int count = points.Length;
						PointsX = new double[count];
						PointsY = new double[count];
						for (int k = 0; k < count; k++)
						{
							PointsX[k] = points[k].X;
							PointsY[k] = points[k].Y;
						}
						thickness = line_width;
						_f24eb_ = pen_color;
						_f20b0_ = SharedResources._f25bb_(fill_color);
						style = sty;
						_f265c_ = start;
						_f265d_ = end;
						return true;
					}

					/// <summary>
					/// Keeps the caller's arrays by reference rather than copying them, and does
					/// not check that their lengths match.
					/// </summary>
					public bool _f27af_(double[] x, double[] y, double line_width, Color pen_color, Color fill_color, LineStyle sty, LineCapStyle start, LineCapStyle end)
					{
						type = ShapeType._e15e_;
						PointsX = x;
						PointsY = y;
						thickness = line_width;
						_f24eb_ = pen_color;
						_f20b0_ = SharedResources._f25bb_(fill_color);
						style = sty;
						_f265c_ = start;
						_f265d_ = end;
						return true;
					}
				}
			}
		}
	}
}
