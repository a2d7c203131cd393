/*
 * Gives a graphics layer its editing, drawing, extent, transform and hit-test operations, all
 * working on the layer's `primitives` array and its `Connectors` array. The structural edits add,
 * remove or replace connectors or points. The transforms scale, rotate or shift primitives and
 * connector positions. Each of these clears `_f2871_`, so the next `GetRealExtent` call rebuilds
 * the cached `extent` instead of reusing it. `Draw` renders each primitive with temporary colour
 * and thickness overrides, then restores them, and may route output through the `_f33e_` object.
 * The connector hit tests temporarily overwrite the layer's rotation, scale and offset fields and
 * restore them before returning.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace GalriVia
{
	public partial class FTComponent : FTObject, IEnumerable
	{
		#region ComponentGraphics

		public partial class ComponentGraphics
		{
			#region class GraphicsLayer

			public partial class GraphicsLayer
			{
				#region Internal Methods
				/// <summary>
				/// Inserts `new_point` directly after position `index`, but only when the layer
				/// holds exactly one primitive of kind `_e15e_`. For example, points [A,B,C] with
				/// index 1 become [A,B,P,C]. An out-of-range index, any other layout, or any
				/// exception leaves the arrays unchanged and reports nothing.
				/// </summary>
				public void _f2895_ ( int index , PointD new_point )
				{
					try
					{
						if ( primitives != null && primitives.Length == 1 && primitives[ 0 ].ShapeKind == FTComponent . ComponentGraphics . GraphicsLayer . Primitive . ShapeType . _e15e_ )
						{
							double [ ] xs = primitives[ 0 ].PointsX;
							double [ ] ys = primitives[ 0 ].PointsY;
							if ( xs != null && ys != null && index >= 0 && index < xs.Length )
							{
								// New arrays one slot longer replace the primitive's arrays first.
								// `xs` and `ys` still hold the old data, and both copy loops read
								// from them.
								primitives[ 0 ].PointsX = new double [ xs.Length + 1 ];
								primitives[ 0 ].PointsY = new double [ ys.Length + 1 ];
								// Copies positions 0 through `index` inclusive, so the new point
								// lands at `index + 1`.
								for ( int n = 0; n <= index; n++ )
								{
									primitives[ 0 ].PointsX[ n ] = xs[ n ];
									primitives[ 0 ].PointsY[ n ] = ys[ n ];
								}
								primitives[ 0 ].PointsX[ index + 1 ] = new_point.X;
								primitives[ 0 ].PointsY[ index + 1 ] = new_point.Y;
								// Copies the remaining old points one slot further along to make
								// room for the inserted point.
								for ( int n = index + 1; n < xs.Length; n++ )
								{
									primitives[ 0 ].PointsX[ n + 1 ] = xs[ n ];
									primitives[ 0 ].PointsY[ n + 1 ] = ys[ n ];
								}
							}
						}
					}
					catch
					{
					}
				}

				/// <summary>
				/// Removes the point at `index` from the single `_e15e_` primitive. It requires
				/// more than two points, so at least two always remain. For example, [A,B,C,D] with
				/// index 2 becomes [A,B,D]. Returns true only when a point was actually removed;
				/// exceptions are swallowed and give false.
				/// </summary>
				public bool _f2896_( int index )
				{
					try
					{
						if ( primitives != null && primitives.Length == 1 && primitives[ 0 ].ShapeKind == FTComponent . ComponentGraphics . GraphicsLayer . Primitive . ShapeType . _e15e_ )
						{
							double [ ] xs = primitives[ 0 ].PointsX;
							double [ ] ys = primitives[ 0 ].PointsY;
							if ( xs != null && ys != null && index >= 0 && index < xs.Length && xs.Length > 2 )
							{
								primitives[ 0 ].PointsX = new double [ xs.Length - 1 ];
								primitives[ 0 ].PointsY = new double [ ys.Length - 1 ];
								// Points before `index` keep their position. The second loop
								// shifts every point after `index` back by one, which drops the
								// point at `index`.
								for ( int n = 0; n < index; n++ )
								{
									primitives[ 0 ].PointsX[ n ] = xs[ n ];
									primitives[ 0 ].PointsY[ n ] = ys[ n ];
								}
								for ( int n = index + 1; n < xs.Length; n++ )
								{
									primitives[ 0 ].PointsX[ n - 1 ] = xs[ n ];
									primitives[ 0 ].PointsY[ n - 1 ] = ys[ n ];
								}
								return true;
							}
						}
					}
					catch
					{
					}
					return false;
				}

				/// <summary>
				/// Removes `con` by reference: clears its `layer`, then rebuilds `Connectors`
				/// without it, or sets it to null when it was the last one. Returns true whether or
				/// not `con` was found, and false only on an exception. The found path returns
				/// before `_f2871_` is touched.
				/// </summary>
				public bool _f4d9_(FTConnector con)
				{
					try
					{
						if(Connectors != null)
						{
							foreach(FTConnector c in Connectors)
								if(con == c)
								{
									con.layer = null;
									List<FTConnector> conlist = new List<FTConnector>(Connectors.Length);
									conlist.AddRange(Connectors);
									conlist.Remove(con);
									if(conlist.Count == 0)
										Connectors = null;
									else
									{
										Connectors  = new FTConnector[conlist.Count];
										conlist.CopyTo(Connectors);
									}
									conlist = null;
									return true;
								}
						}
					}
					catch
					{
						return(false);
					}
					_f2871_ = false;
					return(true);
				}

				/// <summary>
				/// Appends `con` and points its `layer` at this layer, growing the array by one
				/// slot. For example, 2 connectors become 3, and `con` lands at index 2. A null
				/// `con` throws on the first line and returns false with nothing added.
				/// </summary>
				public bool AddConnector(FTConnector con)
				{
					try
					{
						con.layer = this;
						if(Connectors == null)
							Connectors = new FTConnector[1];
						else
						{
							FTConnector[] newConnectors = new FTConnector[Connectors.Length + 1];
							Connectors.CopyTo(newConnectors, 0);
							Connectors = newConnectors;
							newConnectors = null;
						}
						Connectors[Connectors.Length - 1] = con;
					}
					catch
					{
						return(false);
					}
					_f2871_ = false;
					return(true);
				}

				/// <summary>
				/// Appends a batch of connectors, first setting `layer` and `component` on each.
				/// When the layer had none, it stores a clone of the array, so later changes to
				/// `cons` do not alter `Connectors`.
				/// </summary>
				public bool _f2898_(FTConnector[] cons, FTComponent comp)
				{
					try
					{
						foreach(FTConnector c in cons)
						{
							c.layer = this;
							c.component = comp;
						}
						if(Connectors == null)
							Connectors = (FTConnector[])cons.Clone();
						else
						{
							// For example, with 3 existing and 2 new connectors, the new array has
							// length 5. The old ones occupy 0–2 and `cons` is copied starting at 5
							// − 2 = 3.
							FTConnector[] newConnectors = new FTConnector[Connectors.Length + cons.Length];
							Connectors.CopyTo(newConnectors, 0);
							Connectors = newConnectors;
							// Connectors already points to the new array here, so the offset is the
							// old length.
							cons.CopyTo(newConnectors, Connectors.Length - cons.Length);
							newConnectors = null;
						}
					}
					catch
					{
						return(false);
					}
					_f2871_ = false;
					return(true);
				}

				/// <summary>
				/// Replaces the whole connector array with `cons` itself, not a copy, and sets
				/// `component` on each non-null entry. Unlike `_f2898_`, it does not set `layer`,
				/// and it accepts null to clear all connectors.
				/// </summary>
				public bool _f2899_(FTConnector[] cons, FTComponent comp)
				{
					try
					{
						Connectors = cons;
						if(Connectors != null)
						{
							foreach(FTConnector c in Connectors)
								if(c != null)
									c.component = comp;
						}
					}
					catch
					{
						return(false);
					}
					_f2871_ = false;
					return(true);
				}

				/// <summary>
				/// Draws every primitive of the layer. When `_f2766_` returns false for this zoom,
				/// scale and rotation, the primitives are painted again with any colour or
				/// thickness overrides. When `SharedResources.PDF` is zero, `_f33e_` is finally
				/// drawn at the screen position of `ori_point`. Returns true whenever `primitives`
				/// exists, regardless of whether each primitive drew successfully.
				/// </summary>
				public bool Draw(Graphics g, PointD ori_point, PointD ref_point, double _f860_, double _f861_, double c_rotation, double zoom,
					PointF _f2f2_, _c12f_ options, Color _f10f5_)
				{
					if(primitives != null)
					{
						options._f288a_ = (Hatching != null);
						if (!_f2766_(zoom, _f860_, _f861_, c_rotation))
						{
							// `_f33e_` is cleared and loaded with the screen reference position,
							// layer scale and rotation, caller scale and rotation, colour and zoom
							// used for this pass.
							if(_f33e_ != null)
							{
								_f33e_.Clear(true);
								_f33e_.reference_x = (int)(ori_point.X * zoom + _f2f2_.X);
								_f33e_.reference_y = (int)(ori_point.Y * zoom + _f2f2_.Y);
								_f33e_._f2b6c_ = _f0_;
								_f33e_.l_scale_y = _f1_;
								_f33e_._f860_ = _f860_;
								_f33e_._f861_ = _f861_;
								_f33e_.l_rot = rotation;
								_f33e_._f85f_ = c_rotation;
								_f33e_.color = _f10f5_;
								_f33e_.zoom = zoom;
							}
							// Outside PDF output, the shared target is set to `_f33e_` only when
							// `_f250d_` is set; otherwise it is null. It is reset to null after
							// the loop.
							if(SharedResources.PDF == IntPtr.Zero)
								SharedResources._f2515_ = SharedResources._f250d_ ? _f33e_ : null;
							bool allDrawn = true;
							double forcedThickness = options._f2886_;
							// A non-transparent colour in `options` takes precedence over the
							// `_f10f5_` argument for the whole pass.
							if(!FTCompare.ColorEqual(options._f10f5_, Color.Transparent))
								_f10f5_ = options._f10f5_;
							for(int i = 0 ; i < primitives.Length ; i++)
							{
								bool res = false;
								// Markers are drawn only when `options._f2881_` is set. A skipped
								// primitive leaves `res` false, so `allDrawn` becomes false as
								// well.
								if(options._f2881_ || primitives[i].ShapeKind != Primitive.ShapeType.Marker)
								{
									// Override path: each primitive's colours and thickness are
									// changed only for its own `Draw` call, then restored at the
									// end of the block, so the stored primitive keeps its own
									// values.
									if(!FTCompare.ColorEqual(_f10f5_, Color.Transparent) || forcedThickness >= 0 || options._f36c_)
									{
										Color forecolor = primitives[i].color;
										Color backcolor = primitives[i]._f20b0_;
										Color newForecolor = forecolor;
										Color newBackcolor = backcolor;
										// In this mode, black foreground or background is drawn as
										// white. Other colours pass through unchanged.
										if(options._f36c_)
										{
											if(FTCompare.ColorEqual(forecolor, Color.Black))
												newForecolor = Color.White;
											if(FTCompare.ColorEqual(backcolor, Color.Black))
												newBackcolor = Color.White;
										}
										// The override colour replaces the foreground only when
										// both it and the primitive's foreground are
										// non-transparent. The background is replaced only when
										// both the background and the override are
										// non-transparent. For example, with a red override, a
										// black foreground and a transparent background, the
										// primitive draws red with a transparent background.
										primitives[i].color = (FTCompare.ColorEqual(_f10f5_, Color.Transparent) || FTCompare.ColorEqual(forecolor, Color.Transparent)) ? newForecolor : _f10f5_;
										primitives[i]._f20b0_ = (FTCompare.ColorEqual(newBackcolor, Color.Transparent) || FTCompare.ColorEqual(_f10f5_, Color.Transparent)) ? newBackcolor : _f10f5_;
										double oldThickness = primitives[i].thickness;
										// A negative `forcedThickness` means no thickness
										// override.
										primitives[i].thickness = forcedThickness >= 0 ? forcedThickness : oldThickness;
										// With `options._f2880_`, the layer offset
										// `_f3dc_`/`_f3dd_` is added to the reference point;
										// otherwise the offset is ignored.
										if (options._f2880_)
											res = primitives[i].Draw(g, new PointD(ori_point.X, ori_point.Y),
												ref_point, new PointD(reference_x + _f3dc_, reference_y + _f3dd_), _f860_,
												_f0_, _f861_, _f1_, c_rotation, rotation, zoom, _f2f2_, options);
										else
											res = primitives[i].Draw(g, new PointD(ori_point.X, ori_point.Y), ref_point,
												new PointD(reference_x, reference_y), _f860_, _f0_, _f861_, _f1_,
												c_rotation, rotation, zoom, _f2f2_, options);
										primitives[i].color = forecolor;
										primitives[i]._f20b0_ = backcolor;
										primitives[i].thickness = oldThickness;
									}
									else
										if(options._f2880_)
											res = primitives[i].Draw(g, new PointD(ori_point.X, ori_point.Y),
												ref_point, new PointD(reference_x + _f3dc_, reference_y + _f3dd_), _f860_,
												_f0_, _f861_, _f1_, c_rotation, rotation, zoom, _f2f2_, options);
										else
											res = primitives[i].Draw(g, new PointD(ori_point.X, ori_point.Y), ref_point,
												new PointD(reference_x, reference_y), _f860_, _f0_, _f861_, _f1_,
												c_rotation, rotation, zoom, _f2f2_, options);
								}
								if (!res)
									allDrawn = false;
							}
							// Outside PDF output, a pass in which some primitive failed sets
							// `_f33e_.zoom` to 0. In PDF output, the shared target is drawn at the
							// origin with an empty rectangle and then cleared.
							if(SharedResources.PDF == IntPtr.Zero)
							{
								if (!allDrawn && _f33e_ != null)
									_f33e_.zoom = 0;
								SharedResources._f2515_ = null;
							}
							else
								if(SharedResources._f2515_ != null)
								{
									SharedResources._f2515_.Draw(g, 0, 0, new RectangleD());
									SharedResources._f2515_.Clear(false);
								}
						}
						if(_f33e_ != null && SharedResources.PDF == IntPtr.Zero)
						{
							RectangleD cliprect = new RectangleD(0, 0, 0, 0);
							// A non-empty `_f36b_` is mapped to device coordinates with the same
							// transform as the primitives. For example, with origin and ref at 0,
							// `reference_x` 10, `_f860_` 2, `_f36b_.X` 5, zoom 1 and `_f2f2_.X` 3,
							// the clip X is (10·2 + 5·2)·1 + 3 = 33. The clip is then grown by 1
							// on each side.
							if(_f36b_.Width > 0 && _f36b_.Height > 0)
							{
								cliprect = _f36b_;
								cliprect.Location = new PointD((ori_point.X + (ref_point.X + reference_x * _f860_ + cliprect.X * _f860_)) * zoom + _f2f2_.X, (ori_point.Y +
									(ref_point.Y + reference_y * _f861_ + cliprect.Y * _f861_)) * zoom + _f2f2_.Y);
								cliprect.Width *= _f860_ * zoom;
								cliprect.Height *= _f861_ * zoom;
								cliprect.Inflate(1, 1);
							}
							_f33e_.Draw(g, (int)(ori_point.X * zoom + _f2f2_.X), (int)(ori_point.Y * zoom + _f2f2_.Y), cliprect);
						}
					}
					return(primitives != null);
				}

				/// <summary>
				/// Draws one given primitive with the layer's transform composed onto the caller's:
				/// reference added to `ref_point`, scales multiplied, rotations added. The offset
				/// is applied only with `options._f2880_`. Always returns true, ignoring the
				/// primitive's own result.
				/// </summary>
				public bool Draw(Graphics g, Primitive prim, PointD ori_point, PointD ref_point, double _f860_, double _f861_,
					double c_rotation, double zoom, PointF _f2f2_, _c12f_ options)
				{
					if (options._f2880_)
						prim.Draw(g, new PointD(ori_point.X + _f3dc_, ori_point.Y + _f3dd_), new PointD(ref_point.X + reference_x, ref_point.Y + reference_y),
							_f860_ * _f0_, _f861_ * _f1_, c_rotation + rotation, zoom, _f2f2_, options);
					else
						prim.Draw(g, new PointD(ori_point.X, ori_point.Y), new PointD(ref_point.X + reference_x, ref_point.Y + reference_y),
							_f860_ * _f0_, _f861_ * _f1_, c_rotation + rotation, zoom, _f2f2_, options);
					return(true);
				}

				/// <summary>
				/// Returns the layer's bounding box in the parent's coordinates. `options` decides
				/// whether layer rotation and scale are applied. The box relative to the reference
				/// is cached in `extent` and reused while `_f2871_` is true and rotation and scale
				/// match the values last used. The reference and offset are added on every call,
				/// outside the cache.
				/// </summary>
				public RectangleD GetRealExtent(_c12f_ options)
				{
					double rot = (options._f287f_ ? this.rotation : 0);
					double scaleX = (options._f287e_ ? this._f0_ : 1);
					double scaleY = (options._f287e_ ? this._f1_ : 1);
					if(rot != _f2872_ || scaleX != _f2873_ || scaleY != _f2874_)
						_f2871_ = false;
					if(!_f2871_)
					{
						// The sentinels make the first included box set all four bounds. If
						// primitives exist but none passes the filter and no connectors are added,
						// the sentinels remain and the width comes out as −2.0E12.
						double minx = 1.0E12;
						double miny = 1.0E12;
						double maxx = -1.0E12;
						double maxy = -1.0E12;
						if(primitives != null)
						{
							for(int i = 0 ; i < this.get_prim_count ; i++)
							{
								// A primitive counts only when `SharedResources._f2526_` is set,
								// or when its `_fac4_` is below 1 and `_f27a8_` is false.
								if(SharedResources._f2526_ || ((primitives[i]._fac4_ < 1) && !primitives[i]._f27a8_))
								{
									RectangleD cur;
									cur = primitives[i].GetRealExtent(rot, scaleX, scaleY, Hatching != null);
									minx = Math.Min(minx, cur.X);
									miny = Math.Min(miny, cur.Y);
									maxx = Math.Max(maxx, (cur.X + cur.Width));
									maxy = Math.Max(maxy, (cur.Y + cur.Height));
								}
							}
						}
						// With `_f2877_` and a non-empty `_f36b_`, the box is clamped to that
						// rectangle and cannot grow past it.
						if(options._f2877_)
						{
							if(_f36b_.Width > 0 && _f36b_.Height > 0)
							{
								if(minx < _f36b_.Left)
									minx = _f36b_.Left;
								if(maxx > _f36b_.Right)
									maxx = _f36b_.Right;
								if(miny < _f36b_.Top)
									miny = _f36b_.Top;
								if(maxy > _f36b_.Bottom)
									maxy = _f36b_.Bottom;
							}
						}
						// Connectors add a 10×10 box centred on each `_f2af3_` position. This
						// happens only when `_f2525_` is set or the layer has no primitives.
						if(SharedResources._f2525_ || primitives == null)
							if(Connectors != null)
							{
								foreach(FTConnector con in Connectors)
								{
									minx = Math.Min(minx, con.GraphProps._f2af3_.X - 5.0);
									miny = Math.Min(miny, con.GraphProps._f2af3_.Y - 5.0);
									maxx = Math.Max(maxx, con.GraphProps._f2af3_.X + 5.0);
									maxy = Math.Max(maxy, con.GraphProps._f2af3_.Y + 5.0);
								}
							}
						// A layer with neither primitives nor connectors gets a zero-size box at
						// the reference point instead of sentinel bounds.
						if(primitives == null && Connectors == null)
						{
							double pt = 0;
							maxy = pt;
							miny = pt;
							maxx = pt;
							minx = pt;
						}
						_f2871_ = true;
						_f2872_ = rot;
						_f2873_ = scaleX;
						_f2874_ = scaleY;
						extent = new RectangleD (minx, miny, maxx - minx, maxy - miny);
					}
					return(new RectangleD(extent.X + reference_x + _f3dc_, extent.Y + reference_y + _f3dd_, extent.Width, extent.Height));
				}

				public RectangleD GetRealExtent()
				{
					// Builds options with all seven flags true and delegates to the other
					// overload.
					_c12f_ options = new _c12f_(true, true, true, true, true, true, true);
					return(GetRealExtent(options));
				}

				/// <summary>
				/// Scales the layer uniformly about its origin. This covers the reference point,
				/// `_f286e_`, `reference_y_before_move`, every primitive, both connector positions,
				/// and, when asked, the connector lines. A scale within tolerance of 1 changes
				/// nothing and returns false; otherwise it returns whether the layer has
				/// primitives. For example, a scale of 2 moves `reference_x` 10 to 20.
				/// </summary>
				public bool _f289b_(double scale, bool scale_line_segments)
				{
					if(FTCompare.AlmostEqual(scale, 1.0F))
						return(false);
					reference_x *= scale;
					reference_y *= scale;
					_f286e_ *= scale;
					reference_y_before_move *= scale;
					for(int i = 0 ; i < get_prim_count ; i++)
						primitives[i]._f2854_(scale);
					if(Connectors != null)
					{
						foreach(FTConnector con in Connectors)
						{
							con.GraphProps._f2af3_.X *= scale;
							con.GraphProps._f2af3_.Y *= scale;
							con.GraphProps._f2af4_.X *= scale;
							con.GraphProps._f2af4_.Y *= scale;
							if(con.line != null)
							{
								if(scale_line_segments && con.line != null)
									con.line._f267d_(scale);
							}
						}
					}
					_f2871_ = false;
					return(get_prim_count > 0);
				}

				/// <summary>
				/// Non-uniform variant of `_f289b_`. The reference point moves only when
				/// `scale_reference` is set, and only `_f2af3_` is scaled on connectors, not
				/// `_f2af4_`. It returns false without changes when both factors are within
				/// tolerance of 1.
				/// </summary>
				public bool _f289b_(double _f0_, double _f1_, bool scale_reference, bool scale_line_segments)
				{
					if(FTCompare.AlmostEqual(_f0_, 1.0F) && FTCompare.AlmostEqual(_f1_, 1.0F))
						return(false);
					if(scale_reference)
					{
						this.reference_x *= _f0_;
						this.reference_y *= _f1_;
					}
					for(int i = 0 ; i < get_prim_count ; i++)
						primitives[i]._f2854_(_f0_, _f1_);
					if(Connectors != null)
					{
						foreach(FTConnector con in Connectors)
						{
							con.GraphProps._f2af3_.X *= _f0_;
							con.GraphProps._f2af3_.Y *= _f1_;
							if(scale_line_segments && con.line != null)
								con.line._f267d_(_f0_, _f1_);
						}
					}
					_f2871_ = false;
					return(get_prim_count > 0);
				}

				/// <summary>
				/// Rotates every primitive and each connector's `_f2af3_` position by `rotation`.
				/// Angles within tolerance of 0 or 360 return false and change nothing; otherwise
				/// it returns whether primitives exist.
				/// </summary>
				public bool _f289c_(double rotation)
				{
					if(FTCompare.AlmostEqual(rotation, 0.0F) || FTCompare.AlmostEqual(rotation, 360.0F))
						return(false);
					for(int i = 0 ; i < get_prim_count ; i++)
						primitives[i]._f2850_(rotation);
					if(Connectors != null)
					{
						foreach(FTConnector con in Connectors)
						{
							// RotateCoordinate returns X for selector 1 and Y for selector 0. Both are
							// computed from the old coordinates before either one is written back.
							double sx = RotateCoordinate(1, rotation, con.GraphProps._f2af3_.X, con.GraphProps._f2af3_.Y);
							double sy = RotateCoordinate(0, rotation, con.GraphProps._f2af3_.X, con.GraphProps._f2af3_.Y);
							con.GraphProps._f2af3_.X = sx;
							con.GraphProps._f2af3_.Y = sy;
						}
					}
					_f2871_ = false;
					return(get_prim_count > 0);					
				}

				/// <summary>
				/// Moves every primitive and each connector's `_f2af3_` position by the given
				/// offset. The parameters hide the fields of the same name, so the layer's own
				/// `_f3dc_`/`_f3dd_` stay unchanged.
				/// </summary>
				public bool _f2855_(double _f3dc_, double _f3dd_)
				{
					for(int i = 0 ; i < get_prim_count ; i++)
					{
						primitives[i]._f2855_(_f3dc_, _f3dd_);
					}
					if(Connectors != null)
					{
						foreach(FTConnector c in Connectors)
							c.GraphProps._f2af3_ += new SizeD(_f3dc_, _f3dd_);
					}
					_f2871_ = false;
					return(get_prim_count > 0);					
				}

				/// <summary>
				/// Returns the first connector whose `_f1d51_` equals `type`, scanning in array
				/// order, or null when none matches or the array is null.
				/// </summary>
				public FTConnector _f289d_(MediumType type)
				{
					try
					{
						if(Connectors != null)
						{
							foreach(FTConnector con in Connectors)
								if(con._f1d51_ == type)
									return(con);
						}
					}
					catch
					{
					}
					return(null);
				}

				/// <summary>
				/// Returns the first connector, in array order, whose centre (`Origin` plus half
				/// its extent) lies within `_f2197_` of `point`. Returns null otherwise.
				/// `hit_point` receives the last centre tested, so it is set even when nothing
				/// matches. Offset, rotation and scale are replaced for the loop according to
				/// `options` and restored afterwards.
				/// </summary>
				public FTConnector _f3f8_(PointD point, PointD o, out PointD hit_point, double _f2197_, _c12f_ options)
				{
					hit_point = new PointD();
					FTConnector result = null;
					if(Connectors != null && this.visible)
					{
						double lrot = 0;
						double lscalex = 0;
						double lscaley = 0;
						double ldcx = 0;
						double ldcy = 0;
						lrot = this.rotation;
						lscalex = this._f0_;
						lscaley = this._f1_;
						ldcx = _f3dc_;
						ldcy = _f3dd_;
						if(!options._f2880_)
							_f3dc_ = _f3dd_ = 0;
						if(!options._f287f_)
							this.rotation = 0;
						if(!options._f287e_)
							_f0_ = _f1_ = 1;
						foreach (FTConnector con in Connectors)
						{
							hit_point = new PointD(con.Origin.X + con.GraphProps.extent.Width / 2, con.Origin.Y + con.GraphProps.extent.Height / 2);
							if(FTCompare.IsNear(hit_point, point, _f2197_))
							{
								result = con;
								break;
							}
						}
						rotation = lrot;
						_f0_ = lscalex;
						_f1_ = lscaley;
						_f3dc_ = ldcx;
						_f3dd_ = ldcy;
					}
					return(result);
				}
				
				/// <summary>
				/// Collects every connector whose centre lies inside `rect`, with the edges counted
				/// as inside, using the same temporary replacement and restore of layer transform
				/// fields as `_f3f8_`.
				/// </summary>
				public List<FTConnector> _f28a3_(RectangleD rect, PointD o, _c12f_ options)
				{
					List<FTConnector> res = new List<FTConnector>();
					if(Connectors != null && this.visible)
					{
						double lrot = 0;
						double lscalex = 0;
						double lscaley = 0;
						double ldcx = 0;
						double ldcy = 0;
						lrot = this.rotation;
						lscalex = this._f0_;
						lscaley = this._f1_;
						ldcx = _f3dc_;
						ldcy = _f3dd_;
						if(!options._f2880_)
							_f3dc_ = _f3dd_ = 0;
						if(!options._f287f_)
							this.rotation = 0;
						if(!options._f287e_)
							_f0_ = _f1_ = 1;
						foreach (FTConnector con in Connectors)
						{
							PointD hit_point = new PointD(con.Origin.X + con.GraphProps.extent.Width / 2, con.Origin.Y + con.GraphProps.extent.Height / 2);
							if(hit_point.X >= rect.X && hit_point.X <= rect.X + rect.Width &&
								hit_point.Y >= rect.Y && hit_point.Y <= rect.Y + rect.Height)
								res.Add(con);
						}
						rotation = lrot;
						_f0_ = lscalex;
						_f1_ = lscaley;
						_f3dc_ = ldcx;
						_f3dd_ = ldcy;
					}
					return(res);
				}

				/// <summary>
				/// Returns the first primitive whose `_f2818_` reports a hit by `line`, passing the
				/// layer reference added to `o` along with the layer transform. With no hit, or
				/// with a hidden or empty layer, it returns a new `Primitive` rather than null,
				/// with index 0.
				/// </summary>
				public Primitive _f274c_(Segment line, PointD o, out PointD hit_point, out int index, bool allow_line_crossing,
					int max_allowed_poly_intersections, double _f2197_, _c12f_ options)
				{
					if(primitives != null && this.visible)
					{
						foreach(Primitive prim in primitives)
						{
							if(prim._f2818_(line, new PointD(o.X + reference_x, o.Y + reference_y), rotation, 
								_f3dc_, _f3dd_, _f0_, _f1_, out hit_point, out index, allow_line_crossing, max_allowed_poly_intersections, _f2197_, options))
								return(prim);
						}
					}
					hit_point = new PointD();
					index = 0;
					return(new Primitive());
				}

				/// <summary>
				/// Tests only the given `prim`, but still requires the layer to have primitives and
				/// be visible. Otherwise it returns a new `Primitive` with a default `hit_point`
				/// and index 0.
				/// </summary>
				public Primitive _f28a4_(Primitive prim, PointD point, PointD o, out PointD hit_point, out int index, double _f2197_, _c12f_ options)
				{
					bool hit_inside_box;
					if(primitives != null && this.visible)
					{
						if(prim._f2828_(point, new PointD(o.X + reference_x, o.Y + reference_y), this.rotation, 
							_f3dc_, _f3dd_, _f0_, _f1_, false, out hit_point, out hit_inside_box, out index, _f2197_, options))
							return(prim);
					}
					hit_point = new PointD();
					index = 0;
					return(new Primitive());
				}

				/// <summary>
				/// Returns the first primitive in array order whose `_f2828_` hits `point` within
				/// tolerance. A miss yields a new `Primitive`.
				/// </summary>
				public Primitive _f274c_(PointD point, PointD o, out PointD hit_point, out int index, double _f2197_, _c12f_ options)
				{
					if(primitives != null && this.visible)
					{
						foreach(Primitive prim in primitives)
						{
							bool hit_inside_box;
							if(prim._f2828_(point, new PointD(o.X + reference_x, o.Y + reference_y), this.rotation, 
								_f3dc_, _f3dd_, _f0_, _f1_, false, out hit_point, out hit_inside_box, out index, _f2197_, options))
								return(prim);
						}
					}
					hit_point = new PointD();
					index = 0;
					return(new Primitive());
				}

				/// <summary>
				/// Unlike the previous overload, it checks every primitive and keeps the hit
				/// nearest to `point`. Ties keep the earlier primitive. When nothing hits on a
				/// visible layer, it still returns a new `Primitive`, with `hit_point` at (0,0).
				/// </summary>
				public Primitive _f274c_(PointD point, PointD o, bool consider_bounding_box, out PointD hit_point, double _f2197_, _c12f_ options)
				{
					int index = 0;

					if(primitives != null && this.visible)
					{
						PointD nearest = new PointD(0, 0);
						double mindist = 10000000;
						Primitive resprim = new Primitive();
						foreach(Primitive prim in primitives)
						{
							bool hit_inside_box;
							if(prim._f2828_(point, new PointD(o.X + reference_x, o.Y + reference_y), this.rotation, 
								_f3dc_, _f3dd_, _f0_, _f1_, consider_bounding_box, out hit_point, out hit_inside_box, out index, _f2197_, options))
							{
								double dist = FTCompare.Distance(point, hit_point);
								if(dist < mindist)
								{
									mindist = dist;
									resprim = prim;
									nearest = hit_point;
								}
							}
						}
						hit_point = nearest;
						return(resprim);
					}
					hit_point = new PointD();
					return(new Primitive());
				}

				/// <summary>
				/// Selects primitives whose extent, computed with no rotation and unit scale,
				/// intersects `rect`. The offset terms are multiplied by zero, so the layer offset
				/// does not shift the test.
				/// </summary>
				public List<Primitive> _f28a5_(Graphics g, RectangleD rect, PointD o, _c12f_ options)
				{
					List<Primitive> res = new List<Primitive>();
					if(primitives != null && this.visible)
					{
						foreach(Primitive ck in primitives)
						{
							RectangleD r = ck.GetRealExtent(0, 1, 1, Hatching != null);
							if(rect.IntersectsWith(new RectangleD(r.X + this._f3dc_ * 0, r.Y + this._f3dd_ * 0, r.Width, r.Height)))
								res.Add(ck);
						}
					}
					return(res);
				}

				/// <summary>
				/// Finds where two non-text primitives cross near `point`. For each pair i&lt;j,
				/// prim1 must hit `point` and prim2 must hit prim1's hit point. A damped Newton
				/// search on x then drives the gap between the primitives' y values to zero. The
				/// accepted crossing closest to `point` wins, and only crossings closer than the
				/// tolerance `_f2197_` qualify. Returns the pair with `hit_point` at the crossing,
				/// or an empty list.
				/// </summary>
				public List<Primitive> _f28a6_(PointD point, PointD o, out PointD hit_point,
					List<PointD> _f21af_, double _f2197_, _c12f_ options)
				{
					int index = 0;
					int wrk_index = 0;

					if(primitives != null && this.visible)
					{
						PointD crossPoint = new PointD(0, 0);
						double mindist = _f2197_;
						List<Primitive> resprim = new List<Primitive>(2);
						for(int i = 0 ; i < primitives.Length ; i++)
						{
							Primitive prim1 = primitives[i];
							if(prim1.ShapeKind != Primitive.ShapeType.Text)
							{
								bool hit_inside_box;
								if(prim1._f2828_(point, new PointD(o.X + reference_x, o.Y + reference_y), this.rotation,
									_f3dc_, _f3dd_, _f0_, _f1_, false, out hit_point, out hit_inside_box, out index, _f2197_, options))
								{
									// The inner loop overwrites `hit_point`, so prim1's hit is
									// saved here and restored for each prim2.
									PointD hit_point1 = hit_point;
									for(int j = i + 1 ; j < primitives.Length ; j++)
									{
										hit_point = hit_point1;
										Primitive prim2 = primitives[j];
										if(prim2.ShapeKind != Primitive.ShapeType.Text)
										{
											PointD hit_point2 = point;

											if(prim1.Equals(prim2))
												continue;

											if(prim2._f2828_(hit_point, new PointD(o.X + reference_x, o.Y + reference_y), this.rotation, 
												_f3dc_, _f3dd_, _f0_, _f1_, false, out hit_point2, out hit_inside_box, out wrk_index, _f2197_, options))
											{
												// Two lines with the same direction angle are
												// skipped, since they have no single crossing to
												// converge on. Opposite directions give different
												// `Atan2` results and are not skipped.
												if(prim1.ShapeKind == Primitive.ShapeType.Line && prim1.ShapeKind == prim2.ShapeKind)
													if(FTCompare.AlmostEqual(Math.Atan2(prim1.y1 - prim1.y2, prim1.x1 - prim1.x2), Math.Atan2(prim2.y1 - prim2.y2, prim2.x1 - prim2.x2)))
														continue;
												double dist = FTCompare.Distance(hit_point, hit_point2);
												double hp_x = hit_point.X;
												double p0 = hit_point.Y, q0 = hit_point2.Y;
												double p1 = hit_point.Y, q1 = hit_point2.Y;
												double p2 = hit_point.Y, q2 = hit_point2.Y;
												PointD rhp = hit_point;
												PointD rh0 = hit_point;
												PointD rh1 = hit_point;
												PointD rh2 = hit_point;
												
												// `delta` is the x step for the central-difference
												// slope estimate. `countidecr` counts iterations in
												// which the gap failed to shrink, in total rather
												// than consecutively.
												double delta = 0.001;
												int countidecr = 0;
												int safeloop = 0;
												while(true)
												{
													// Projects the current x onto prim2, then projects
													// that point onto prim1. `ydiff0` becomes the
													// vertical gap between the two primitives at this x.
													rhp.X = hp_x;
													rhp.Y = p0;
													hit_point2.X = rhp.X;
													prim2.GetYPoint(hit_point2, new PointD(o.X + reference_x, o.Y + reference_y), this.rotation, 
														this._f3dc_, this._f3dd_, this._f0_, this._f1_, false, out hit_point, wrk_index, options);
													p0 = hit_point.Y;
													rhp.Y = q0;
													prim1.GetYPoint(hit_point, new PointD(o.X + reference_x, o.Y + reference_y), this.rotation, 
														this._f3dc_, this._f3dd_, this._f0_, this._f1_, false, out hit_point2, index, options);
													q0 = hit_point2.Y;
													rhp.X = hit_point2.X;
													// If the two projections land at different x, prim2
													// is projected again at prim1's x. A remaining
													// mismatch ends the search.
													if(!FTCompare.AlmostEqual(hit_point.X, hit_point2.X))
													{
														rhp.X = hit_point2.X;
														prim2.GetYPoint(hit_point2, new PointD(o.X + reference_x, o.Y + reference_y), this.rotation, 
															this._f3dc_, this._f3dd_, this._f0_, this._f1_, false, out hit_point, wrk_index, options);
														if(!FTCompare.AlmostEqual(hit_point.X, hit_point2.X))	// crossing points common X don't match - break
															break;
														p0 = hit_point.Y;
														hit_point2.X = rhp.X = hit_point.X;
													}
													double ydiff0 = hit_point.Y - hit_point2.Y;
													double dist0 = FTCompare.Distance(hit_point, hit_point2);
													if(FTCompare.AlmostEqual(hit_point, hit_point2) || (dist0 < _f2197_ && FTCompare.Distance(point, hit_point) > mindist)) // if both crossing points come to 1 point - break
														break;
													// Samples the gap at x+delta (`ydiff1`) and x−delta
													// (`ydiff2`). The slope of the gap is (ydiff1 −
													// ydiff2)/(2·delta).
													rhp.X += delta;
													rhp.Y = p1;
													hit_point2.X = rhp.X;
													prim2.GetYPoint(hit_point2, new PointD(o.X + reference_x, o.Y + reference_y), this.rotation, 
														this._f3dc_, this._f3dd_, this._f0_, this._f1_, false, out rh0, wrk_index, options);
													p1 = rh0.Y;
													rhp.Y = q1;
													hit_point.X = rhp.X;
													prim1.GetYPoint(hit_point, new PointD(o.X + reference_x, o.Y + reference_y), this.rotation, 
														this._f3dc_, this._f3dd_, this._f0_, this._f1_, false, out rh1, index, options);
													q1 = rh1.Y;
													double ydiff1 = rh0.Y - rh1.Y;
													rhp.X -= 2 * delta;
													rhp.Y = p2;
													hit_point2.X = rhp.X;
													prim2.GetYPoint(hit_point2, new PointD(o.X + reference_x, o.Y + reference_y), this.rotation, 
														this._f3dc_, this._f3dd_, this._f0_, this._f1_, false, out rh0, wrk_index, options);
													p2 = rh0.Y;
													rhp.Y = q2;
													hit_point.X = rhp.X;
													prim1.GetYPoint(hit_point, new PointD(o.X + reference_x, o.Y + reference_y), this.rotation, 
														this._f3dc_, this._f3dd_, this._f0_, this._f1_, false, out rh2, index, options);
													q2 = rh2.Y;
													double ydiff2 = rh0.Y - rh2.Y;
													if(Math.Abs(ydiff1 - ydiff2) < 0.00000001) // if delta decrease - break
														break;
													rhp.X += delta;
													// Takes half a Newton step toward a zero gap. For
													// example, with ydiff0 = 0.4, ydiff1 = 0.402 and
													// ydiff2 = 0.398, the slope is 0.004/0.002 = 2, so x
													// moves by −0.4/2/2 = −0.1.
													hp_x = rhp.X - (ydiff0 / ((ydiff1 - ydiff2) / (2 * delta)) / 2);
													if(dist0 >= dist)
														countidecr++;
													if(countidecr > 10) // if distances didn't decrese more than 10 iteration - break
														break;
													if(safeloop++ > 100) // safe condition - break
														break;
													dist = dist0;
												}
												// Projects the final estimate onto both primitives.
												// The crossing is kept only if both still hit their
												// points and the two points coincide.
												prim2.GetYPoint(hit_point, new PointD(o.X + reference_x, o.Y + reference_y), this.rotation, 
													this._f3dc_, this._f3dd_, this._f0_, this._f1_, false, out hit_point2, wrk_index, options);
												prim1.GetYPoint(hit_point2, new PointD(o.X + reference_x, o.Y + reference_y), this.rotation, 
													this._f3dc_, this._f3dd_, this._f0_, this._f1_, false, out hit_point, index, options);
												if(prim2._f2828_(hit_point2, new PointD(o.X + reference_x, o.Y + reference_y), this.rotation, 
													this._f3dc_, this._f3dd_, this._f0_, this._f1_, false, out hit_point2, out hit_inside_box, out index, _f2197_, options)
													&& prim1._f2828_(hit_point, new PointD(o.X + reference_x, o.Y + reference_y), this.rotation, 
													this._f3dc_, this._f3dd_, this._f0_, this._f1_, false, out hit_point, out hit_inside_box, out index, _f2197_, options)
													&& FTCompare.AlmostEqual(hit_point, hit_point2))
												{
													// Rejects the crossing when, at x shifted by
													// `_f2703_`, both projections land on the same point
													// and that point differs from `hit_point`.
													PointD intsctn = new PointD(hit_point.X + _f2703_, hit_point.Y);
													PointD rIntsctn = new PointD(intsctn);
													prim2.GetYPoint(intsctn, new PointD(o.X + reference_x, o.Y + reference_y), this.rotation,
														this._f3dc_, this._f3dd_, this._f0_, this._f1_, false, out rIntsctn, wrk_index, options);
													prim1.GetYPoint(rIntsctn, new PointD(o.X + reference_x, o.Y + reference_y), this.rotation,
														this._f3dc_, this._f3dd_, this._f0_, this._f1_, false, out intsctn, index, options);
													if(FTCompare.AlmostEqual(intsctn, hit_point) || FTCompare.AlmostEqual(rIntsctn, hit_point) || !FTCompare.AlmostEqual(intsctn, rIntsctn))
													{
														dist = FTCompare.Distance(point, hit_point);
														// Each crossing that improves on the closest so far
														// replaces the stored pair and is appended to
														// `_f21af_`. The list can therefore gain several
														// points in one call, in order of improvement.
														if(dist < mindist)
														{
															mindist = dist;
															resprim.Clear();
															resprim.Add(prim1);																resprim.Add(prim2);
															crossPoint = hit_point2;
															_f21af_.Add(crossPoint);
														}
													}
												}
											}
										}
									}
								}
							}
						}
						if(resprim.Count > 1)
						{
							hit_point = crossPoint;
							return(resprim);
						}
					}
					hit_point = new PointD();
					return(new List<Primitive>());
				}
				#endregion
			}

			#endregion
		}

		#endregion
	}
}
