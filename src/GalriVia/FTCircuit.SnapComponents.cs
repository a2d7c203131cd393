/*
 * Computes magnetic snapping for components being dragged inside a circuit drawing. Snap
 * candidates come from the components that are not being moved: connector origins, attached wire
 * segments, terminal centres, and the endpoints, midpoints and centres of shape primitives. Line
 * intersections are added when that snap mode is on. Each candidate is stored once as an exact
 * point and once as discretized x and y keys (coordinate × 10000, truncated). The dragged
 * connectors and outline points are then tested against those sorted keys, and the drag offset is
 * corrected when a candidate falls within the snap distance. Guide segments are built through the
 * rows and columns that were snapped to.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace GalriVia
{
	///<summary>
	///FTCircuit class that describes and encapsulates a single circuit.
	///</summary>
	public partial class FTCircuit
	{
		// Transform a point given in the local coordinates of comp, moved by the offset,
		// and snap it against edge_point, updating the distances and adjustments.
		void _f21a0_(
			FTComponent comp,
			double x,
			double y,
			double offset_x,
			double offset_y,
			PointD	edge_point,
			ArrayList horizontal_units,
			ArrayList vertical_units,
			ref double dist_x,
			ref double dist_y,
			ref double adjust_x,
			ref double adjust_y)
		{
			// apply scaling
			double xs = x * comp.GraphProps._f2715_;
			// This mirrors _f21a2_, but it uses _f2715_/_f2716_ scaling and UndoOrigin/UndoExtent
			// placement and adds the move offset. The grid-check flag that comes back is
			// discarded.
			double ys = y * comp.GraphProps._f2716_;

			// apply rotation
			double xr = FTObject.RotateCoordinate(1, comp.GraphProps.rotation, xs, ys);
			// The first argument of RotateCoordinate picks which rotated component is returned: 1
			// is used for x and 0 for y, with the same scaled pair passed both times.
			double yr = FTObject.RotateCoordinate(0, comp.GraphProps.rotation, xs, ys);

			// apply translation
			PointD	p = comp.GraphProps.UndoOrigin;
			// Local coordinates are measured from the component's centre, so half the stored
			// extent is added to the stored origin before the drag offset and the rotated point.
			p.X += comp.GraphProps.UndoExtent.Width/2 + offset_x + xr;
			p.Y += comp.GraphProps.UndoExtent.Height/2 + offset_y + yr;

			// The callee takes the adjustment refs before the distance refs, which is the reverse
			// of this method's parameter order, so the arguments are passed crosswise on purpose.
			bool	ignore_grid_check=false;
			_f21a0_(p, edge_point,
				ref adjust_x, ref adjust_y,
				ref dist_x, ref dist_y,
				ref ignore_grid_check);
		}

		// Given x and y in units of a components local coordinate system,
		// compute a point relative to the origin of the comp in screen space dist units.
		// The point is shifted by xy_offset in both directions.
		public static PointD _f21a2_( FTComponent comp, double x, double y, double xy_offset)
		{
			// apply scaling
			double xs = x * comp.GraphProps._f0_;
			// Scaling is done first and uses the live _f0_/_f1_ factors, so callers pass unscaled
			// local coordinates, such as raw primitive radii and extents.
			double ys = y * comp.GraphProps._f1_;

			// apply rotation
			double xr = FTObject.RotateCoordinate(1, comp.GraphProps.rotation, xs, ys);
			// Rotation is applied to the scaled pair, so a non-uniform scale distorts the shape
			// along the component's own axes before it is turned.
			double yr = FTObject.RotateCoordinate(0, comp.GraphProps.rotation, xs, ys);

			// apply translation
			PointD	p = comp.GraphProps.origin;
			// Example with origin (100,50), extent 40×20, scale 1, rotation 0, local point
			// (-20,-10) and xy_offset -5: X = 100+20-20-5 = 95 and Y = 50+10-10-5 = 45.
			p.X += comp.GraphProps.extent.Width/2 + xr + xy_offset;
			p.Y += comp.GraphProps.extent.Height/2 + yr + xy_offset;
			return p;
		}

		// Add a point given in the local coordinates of comp to the known snap points
		// and to the discretized horizontal and vertical coordinates.
		void _f21a3_(
			FTComponent comp,
			double x,
			double y,
			Dictionary<int, bool> x_points,
			Dictionary<int, bool> y_points,
			Dictionary<PointD, bool> static_comp_points)
		{
			// apply offset so that when a connector lands on a point in an
			// endpoint array, we can determine that it landed exactly on a
			// wire or other obstacle.
			PointD v = _f21a2_( comp, x, y, -5);
			// The exact point acts as a de-duplication key, so a corner shared by two primitives
			// adds its x and y keys only once.
			if ( !static_comp_points.ContainsKey( v))
			{
				static_comp_points.Add( v, true);
				// Multiplying by 10000 and casting truncates toward zero. For example, 95.12345
				// becomes 951234, so coordinates that differ by less than 1/10000 can share one
				// key.
				int v1 = (int)(v.X * 10000);
				int v2 = (int)(v.Y * 10000);
				if ( !x_points.ContainsKey( v1)) x_points.Add( v1, true);
				if ( !y_points.ContainsKey( v2)) y_points.Add( v2, true);
			}
		}

		// Add the line between two local points of c as a segment for intersection testing.
		void _f21a6_(FTComponent c, double x1, double y1, double x2, double y2,
			List<FTComponent.ComponentGraphics.GraphicsLayer.Primitive> segments)
		{
			// These primitives serve only as intersection geometry for the segment list, so width,
			// colour and line style are fixed values.
			FTComponent.ComponentGraphics.GraphicsLayer.Primitive prim = new FTComponent.ComponentGraphics.GraphicsLayer.Primitive();
			// Both endpoints get the same -5 shift as the recorded snap points, so intersections
			// computed from these lines fall in the same shifted space.
			PointD	p1 = _f21a2_(c, x1, y1, -5);
			PointD	p2 = _f21a2_(c, x2, y2, -5);
			prim.AddLine( p1, p2, 1, Color.Black, LineStyle.STY_STDLINE, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE);
			segments.Add(prim);
		}

		// Add the snap points and intersection segments of a primitive of c, depending on the snap mode
		void _f21a7_(SnapPointType snap_mode, Dictionary<int, bool> x_points, Dictionary<int, bool> y_points,
			Dictionary<PointD, bool> static_comp_points, List<FTComponent.ComponentGraphics.GraphicsLayer.Primitive> segments,
			FTComponent c, FTComponent.ComponentGraphics.GraphicsLayer l,
			FTComponent.ComponentGraphics.GraphicsLayer.Primitive prim)
		{
			// Text components and components with a text box are handled by their extent alone, so
			// the prim argument is not read in this branch, which is why the caller can pass an
			// empty primitive.
			if( c.objectType == FTObject.ObjectType.Text || c.GraphProps.text_box != null)
			{
				if( (snap_mode & SnapPointType.EndPoint) != 0)
				{
					// The four corners are ±half the extent around the local centre, and _f21a2_
					// then scales, rotates and places each one.
					_f21a3_( c, -c.GraphProps.extent.Width/2, -c.GraphProps.extent.Height/2,
						x_points, y_points, static_comp_points);
					_f21a3_( c, c.GraphProps.extent.Width/2, c.GraphProps.extent.Height/2,
						x_points, y_points, static_comp_points);
					_f21a3_( c, -c.GraphProps.extent.Width/2, c.GraphProps.extent.Height/2,
						x_points, y_points, static_comp_points);
					_f21a3_( c, c.GraphProps.extent.Width/2, -c.GraphProps.extent.Height/2,
						x_points, y_points, static_comp_points);
				}
				if( (snap_mode & SnapPointType.MidPoint) != 0)
				{
					_f21a3_( c, -c.GraphProps.extent.Width/2, 0,
						x_points, y_points, static_comp_points);
					_f21a3_( c, c.GraphProps.extent.Width/2, 0,
						x_points, y_points, static_comp_points);
					_f21a3_( c, 0, c.GraphProps.extent.Height/2,
						x_points, y_points, static_comp_points);
					_f21a3_( c, 0, -c.GraphProps.extent.Height/2,
						x_points, y_points, static_comp_points);
				}
				if( (snap_mode & SnapPointType.Center) != 0)
				{
					_f21a3_( c, 0, 0,
						x_points, y_points, static_comp_points);
				}
			}
			else
			{
				// The coordinates are copied so the layer reference offset can be added without
				// changing the stored primitive.
				double	x1 = prim.x1;
				double	y1 = prim.y1;
				double	x2 = prim.x2;
				double	y2 = prim.y2;

				// A null layer means the primitive's coordinates are already relative to the
				// component's centre.
				if( l != null)
				{
					x1 += l.reference_x;
					y1 += l.reference_y;
					x2 += l.reference_x;
					y2 += l.reference_y;
				}

				// Each shape kind lists its own snap candidates, and each candidate is added only
				// when its SnapPointType bit is set in snap_mode.
				switch( prim.ShapeKind)
				{
					case FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Line:
						if( (snap_mode & SnapPointType.Intersection) != 0)
							_f21a6_( c, x1, y1, x2, y2, segments);

						if( (snap_mode & SnapPointType.EndPoint) != 0)
						{
							_f21a3_( c, x1, y1, x_points, y_points, static_comp_points);
							_f21a3_( c, x2, y2, x_points, y_points, static_comp_points);
						}
						// A line has no separate centre, so its midpoint serves both the MidPoint
						// and the Center modes.
						if( (snap_mode & (SnapPointType.MidPoint | SnapPointType.Center)) != 0)
							_f21a3_( c, (x1+x2)/2, (y1+y2)/2, x_points, y_points, static_comp_points);
						break;

					case FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType._e15e_:
					{
						// A shape of this kind with no point arrays, or with fewer than two
						// points, adds nothing.
						if( prim.PointsX == null || prim.PointsY == null)
							break;

						int	count = prim.PointsX.Length;
						if( count <= 1)
							break;

						// Each consecutive pair of points is treated as its own line. An inner
						// vertex is offered twice, once as an end and once as a start, and the
						// de-duplication in _f21a3_ keeps it once.
						for( int ii=0; ii < count-1; ii++)
						{
							// Create a line primitive out of the points selected
							double	px1 = prim.PointsX[ii];
							double	py1 = prim.PointsY[ii];
							double	px2 = prim.PointsX[ii+1];
							double	py2 = prim.PointsY[ii+1];
							if( (snap_mode & SnapPointType.Intersection) != 0)
								_f21a6_( c, px1, py1, px2, py2, segments);

							if( (snap_mode & SnapPointType.EndPoint) != 0)
							{
								_f21a3_( c, px1, py1, x_points, y_points, static_comp_points);
								_f21a3_( c, px2, py2, x_points, y_points, static_comp_points);
							}
							if( (snap_mode & (SnapPointType.MidPoint | SnapPointType.Center)) != 0)
								_f21a3_( c, (px1+px2)/2, (py1+py2)/2, x_points, y_points, static_comp_points);
						}
						break;
					}

					// For all four curved kinds, (x1,y1) is the centre, r1 is the x radius and
					// _f2797_ is the y radius.
					case FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Circle:
					case FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Arc:
					case FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Ellipse:
					case FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType._e160_:
						if( (snap_mode & SnapPointType.Center) != 0)
							_f21a3_( c, x1, y1, x_points, y_points, static_comp_points);

						// Sweep endpoints exist only for a partial curve. A sweep of 360 degrees,
						// or equal start and end angles, is treated as closed, so it offers no
						// endpoints.
						if( (snap_mode & SnapPointType.EndPoint) != 0)
						{
							_f21a2_( c, x1, y1, -5);
							if( !FTCompare.AlmostEqual( prim.end-prim.StartAngle, 360f) &&
								!FTCompare.AlmostEqual( prim.end, prim.StartAngle))
							{
								// The curve counts as circular when its radii are equal after
								// scaling. For example, r1 = _f2797_ = 10 with scales 2 and 2
								// gives 20 and 20, which is circular, while scales 2 and 1 give 20
								// and 10, which goes to the elliptical branch.
								if( FTCompare.AlmostEqual( prim.r1*c.GraphProps._f0_,
									prim._f2797_*c.GraphProps._f1_))
								{
									PointD	arc_start, arc_end;

									arc_start = prim._f2817_( prim.StartAngle, 1, 1);
									arc_end = prim._f2817_( prim.end, 1, 1);
									// The angle helpers return offsets from the centre in unscaled
									// local units, so they are added to (x1,y1) before _f21a3_
									// applies the transform.
									_f21a3_( c, x1+arc_start.X, y1+arc_start.Y, x_points, y_points, static_comp_points);
									_f21a3_( c, x1+arc_end.X, y1+arc_end.Y, x_points, y_points, static_comp_points);
								}
								else
								{
									PointD	ellipse_start, ellipse_end;
									ellipse_start = prim._f280e_( prim.StartAngle, 1, 1, true);
									ellipse_end = prim._f280e_( prim.end, 1, 1, true);
									_f21a3_( c, x1+ellipse_start.X, y1+ellipse_start.Y, x_points, y_points, static_comp_points);
									_f21a3_( c, x1+ellipse_end.X, y1+ellipse_end.Y, x_points, y_points, static_comp_points);
								}
							}
						}
						// The four quadrant points lie at ±r1 along x and ±_f2797_ along y from
						// the centre. They are offered whatever the sweep is, even for a partial
						// arc.
						if( (snap_mode & SnapPointType.MidPoint) != 0)
						{
							_f21a3_( c, x1+prim.r1, y1,
								x_points, y_points, static_comp_points);
							_f21a3_( c, x1-prim.r1, y1,
								x_points, y_points, static_comp_points);
							_f21a3_( c, x1, y1+prim._f2797_,
								x_points, y_points, static_comp_points);
							_f21a3_( c, x1, y1-prim._f2797_,
								x_points, y_points, static_comp_points);
						}

						// The intersection copy is built directly in shifted screen space: the
						// centre goes through _f21a2_ and the radii are multiplied by the
						// component scales.
						if( (snap_mode & SnapPointType.Intersection) != 0)
						{
							// Explicitly construct an arc primitive
							FTComponent.ComponentGraphics.GraphicsLayer.Primitive		prim2 = new FTComponent.ComponentGraphics.GraphicsLayer.Primitive();

							// scaling, so add an offset to the origin
							PointD	origin = _f21a2_(c, x1, y1, -5);

							// Equal scaled radii give a circle, or an arc with the original
							// angles. Otherwise an ellipse, or an elliptical arc, is built and
							// given the primitive's rotation plus the component's.
							if( FTCompare.AlmostEqual( prim.r1 * c.GraphProps._f0_, prim._f2797_ * c.GraphProps._f1_))
							{
								if( FTCompare.AlmostEqual( prim.end - prim.StartAngle, 360) ||
									FTCompare.AlmostEqual( prim.end, prim.StartAngle))
								{
									prim2._f27b2_( origin, prim.r1 * c.GraphProps._f0_, 1,
										Color.Black, Color.Black,
										LineStyle.STY_STDLINE, true);
								}
								else
								{
									prim2._f27b4_( origin, prim.r1 * c.GraphProps._f0_,
										prim.StartAngle, prim.end, 1, Color.Black, Color.Black,
										LineStyle.STY_STDLINE, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE, true);
								}
							}
							else
							{
								if( FTCompare.AlmostEqual( prim.end - prim.StartAngle, 360) ||
									FTCompare.AlmostEqual( prim.end, prim.StartAngle))
								{
									prim2._f27b3_( origin, prim.r1*c.GraphProps._f0_, prim._f2797_*c.GraphProps._f1_,
										prim.Rotation+c.GraphProps.rotation, 1, Color.Black, Color.Black,
										LineStyle.STY_STDLINE, true);
								}
								else
								{
									// For the elliptical arc, the start and end angles are passed
									// through _c1b1_._f30f3_ together with the absolute scale
									// factors before they are used. Only the ellipse branches
									// receive a rotation.
									double start_angle = _c1b1_._f30f3_( prim.StartAngle, Math.Abs(c.GraphProps._f0_), Math.Abs(c.GraphProps._f1_));
									double end_angle = _c1b1_._f30f3_( prim.end, Math.Abs(c.GraphProps._f0_), Math.Abs(c.GraphProps._f1_));
									prim2._f27b5_( origin, prim.r1*c.GraphProps._f0_, prim._f2797_*c.GraphProps._f1_,
										start_angle, end_angle,
										prim.Rotation+c.GraphProps.rotation, 1, Color.Black, Color.Black,
										LineStyle.STY_STDLINE, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE, true);
								}
							}
							segments.Add( prim2);
						}
						break;

					// Here (x1,y1) and (x2,y2) are opposite corners, so the other two corners are
					// (x1,y2) and (x2,y1).
					case FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Rectangle:
					case FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Text:
					{
						if( (snap_mode & SnapPointType.Intersection) != 0)
						{
							// The four edges are added as separate line segments, going around the
							// outline from corner to corner.
							_f21a6_( c, x1, y1, x1, y2, segments);
							_f21a6_( c, x1, y2, x2, y2, segments);
							_f21a6_( c, x2, y2, x2, y1, segments);
							_f21a6_( c, x2, y1, x1, y1, segments);
						}
						if( (snap_mode & SnapPointType.EndPoint) != 0)
						{
							_f21a3_( c, x1, y1, x_points, y_points, static_comp_points);
							_f21a3_( c, x2, y2, x_points, y_points, static_comp_points);
							_f21a3_( c, x1, y2, x_points, y_points, static_comp_points);
							_f21a3_( c, x2, y1, x_points, y_points, static_comp_points);
						}
						// The edge midpoints are taken in the order top-or-bottom, right side,
						// other horizontal edge, left side, each holding one coordinate fixed at a
						// corner value.
						if( (snap_mode & SnapPointType.MidPoint) != 0)
						{
							_f21a3_( c, (x1+x2)/2, y1, x_points, y_points, static_comp_points);
							_f21a3_( c, x2, (y1+y2)/2, x_points, y_points, static_comp_points);
							_f21a3_( c, (x1+x2)/2, y2, x_points, y_points, static_comp_points);
							_f21a3_( c, x1, (y1+y2)/2, x_points, y_points, static_comp_points);
						}
						if( (snap_mode & SnapPointType.Center) != 0)
						{
							_f21a3_( c, (x1+x2)/2, (y1+y2)/2, x_points, y_points, static_comp_points);
						}
						break;
					}
				}
			}
		}

		// Compute the snapping of moved_comps when moved by the given offset; the offset is
		// adjusted and the horizontal and vertical guide segments are returned.
		public bool _f21a9_( ComponentList<FTComponent> moved_comps,
			ref double offset_x,
			ref double offset_y,
			out Segment[] horizontal_segments,		// output -- horizontal segments
			out Segment[] vertical_segments,		// output -- vertical segments
			double grid_width,			// width of the grid
			double snap_distance,			// snap distance when not snapping to the grid
			out bool on_line_start_point,
			SnapPointType snap_mode,
			long circuit_id			// ID of the circuit whose components are considered
		)
		{
			// Both outputs start as null, and the final result depends only on whether at least
			// one of them was assigned.
			vertical_segments = horizontal_segments = null;
			on_line_start_point = false;

			// A selection larger than _f20fc_ returns false at once with no offset change, so
			// large moves are never snapped.
			if( moved_comps.Count > _f20fc_)
				return false;

			try
			{
				double	snap_dist = snap_distance;
				// When the Grid bit is set, the grid width replaces the free snap distance as the
				// capture radius.
				if( (snap_mode & SnapPointType.Grid) == SnapPointType.Grid)
					snap_dist = grid_width;
				// The capture radius is kept in the same 1/10000 units as the keys. For example, a
				// snap distance of 8 gives 80000. glow belongs to the x axis and ghigh to the y
				// axis, and both go through the helpers by ref; an axis is snapped at the end only
				// if its value has dropped below this starting threshold.
				double	glow = snap_dist * 10000;
				double	ghigh = snap_dist * 10000;

				double	adjust_x=0;
				double	adjust_y=0;
				double	shift_x=0;
				double	shift_y=0;

				// These maps are keyed by coordinates rounded to tenths. They track how far each
				// guide line must stretch: vertical guides by x, and horizontal guides by y.
				Dictionary<int, double>	vertical_min_y = new Dictionary<int, double>( Components.Count);
				Dictionary<int, double>	vertical_max_y = new Dictionary<int, double>( Components.Count);
				Dictionary<int, double>	horizontal_min_x = new Dictionary<int, double>( Components.Count);
				Dictionary<int, double>	horizontal_max_x = new Dictionary<int, double>( Components.Count);

				// Check for points already in the circuit
				Dictionary<int, bool>	x_points = new Dictionary<int, bool>( Components.Count);
				Dictionary<int, bool>	y_points = new Dictionary<int, bool>( Components.Count);
				Dictionary<PointD, bool> static_comp_points = new Dictionary<PointD, bool>( Components.Count);
				// This set records the origins of the moved connectors before any offset, so
				// guides can later be placed at their snapped positions.
				Dictionary<PointD, bool> test_connector_points = new Dictionary<PointD, bool>( moved_comps.Count);

				// compute the line start point of the test connector for intersection testing
				int xts = 0;
				int yts = 0;
				// The line start point is set only when exactly one component is dragged and
				// _f2ad8_ equals 1. Otherwise xts and yts stay 0, and both the intersection query
				// and the start-point match use the point (0,0) plus the offset.
				if( moved_comps.Count == 1)
				{
					FTComponent test_comp = moved_comps[0];
					if( test_comp._f2ad8_ == 1)
					{
						FTConnector test_conn = test_comp._f2adb_();
						if( test_conn != null)
						{
							PointD	test_abs = test_conn._f2b1e_;
							int x1 = (int)(test_abs.X * 10000);
							int y1 = (int)(test_abs.Y * 10000);
							xts = x1;
							yts = y1;
						}
					}
				}

				// Find points from all primitives
				List<FTComponent.ComponentGraphics.GraphicsLayer.Primitive> segments =
					new List<FTComponent.ComponentGraphics.GraphicsLayer.Primitive>( Components.Count * 4);

                // The filter chain skips layers outside 0..255 and layers that are marked hidden.
                // A layer entry that is null counts as visible.
                foreach (FTComponent c in Components )
				{
                    // When _f2a3f_ is set, the layer comes from the object returned by _f2a3b_()
                    // and not from the component itself.
                    int layer = c._f2a3f_ ? c._f2a3b_().GraphProps.layer : c.GraphProps.layer;
                    if (layer >= 0 && layer <= 255)
                        if (Layers[layer] == null || Layers[layer].visible )
							if( c._f2a23_ == null || c._f2a23_.ID == circuit_id)
							if( c._f2a23_ != null || circuit_id <= 0)
							if( c.objectType != 0)
							if( !moved_comps.Contains( c))
							{
								if( (snap_mode & SnapPointType.Connector) != 0)
								{
									// Enumerating a component yields its connectors. Only visible
									// connectors contribute, and their origins are stored without
									// the -5 shift used for shape points.
									foreach( FTConnector conn in c)
										if( conn.GraphProps.visible)
										{
											PointD	p_tmp = conn.Origin;
											int	x1 = (int)(p_tmp.X * 10000);
											p_tmp = conn.Origin;
											int	y1 = (int)(p_tmp.Y * 10000);

											if( !static_comp_points.ContainsKey( conn.Origin))
												static_comp_points.Add( conn.Origin, true);
											if( !x_points.ContainsKey( x1))
												x_points.Add( x1, true);
											if( !y_points.ContainsKey( y1))
												y_points.Add( y1, true);

											// Wire geometry is added only when the connector has a
											// line and is connected to a component that is not
											// being moved. Otherwise the wire would move with the
											// selection.
											if( conn.line != null && conn.connection != null &&
												conn.connection.component != null &&
												!moved_comps.Contains( conn.connection.component))
											{
												foreach( Segment seg in conn.line)
												{
													// Each wire segment is offset by the connector
													// origin before use, which places its endpoints
													// alongside the other stored points.
													seg.Offset( conn.Origin);

													if( !static_comp_points.ContainsKey( seg.p1))
														static_comp_points.Add( seg.p1, true);
													if( !static_comp_points.ContainsKey( seg.p2))
														static_comp_points.Add( seg.p2, true);
													p_tmp = seg.p1;
													double	p1_x=p_tmp.X;
													p_tmp = seg.p2;
													// A vertical segment, where both x values are almost
													// equal, offers only its x key, and a non-vertical
													// one offers only its y key. In each case the key is
													// added only when the line's _f267b_ or _f267c_
													// check passes for the coordinate plus 5.
													if( FTCompare.AlmostEqual( p1_x, p_tmp.X))
													{
														p_tmp = seg.p1;
														if( conn.line._f267b_( p_tmp.X + 5))
														{
															p_tmp = seg.p1;
															x1 = (int)(p_tmp.X * 10000);
															if( !x_points.ContainsKey( x1))
																x_points.Add( x1, true);
														}
													}
													else
													{
														p_tmp = seg.p1;
														if( conn.line._f267c_( p_tmp.Y + 5))
														{
															p_tmp = seg.p1;
															y1 = (int)(p_tmp.Y * 10000);
															if( !y_points.ContainsKey( y1))
																y_points.Add( y1, true);
														}
													}
												}
											}
										}

									// A terminal offers its centre, shifted by -5 to match the
									// shift applied to points from _f21a2_.
									if( c.objectType == FTObject.ObjectType.Terminal)
									{
										double	cx = c.GraphProps.center.X - 5;
										double	cy = c.GraphProps.center.Y - 5;
										PointD	p_tmp = new PointD( cx, cy);

										int	x1 = (int)(cx * 10000);
										int	y1 = (int)(cy * 10000);
										if( !static_comp_points.ContainsKey( p_tmp))
											static_comp_points.Add( p_tmp, true);
										if( !x_points.ContainsKey( x1))
											x_points.Add( x1, true);
										if( !y_points.ContainsKey( y1))
											y_points.Add( y1, true);
									}
								}

								if( snap_mode != 0)
								{
									// This catch covers one component only. A layer or primitive
									// that cannot be read ends that component's contribution, and
									// the loop goes on with the next component.
									try
									{
										if( c._f26ae_)
										{
											// For these single-shape cases, only the first
											// primitive of the first layer is examined.
											FTComponent.ComponentGraphics.GraphicsLayer.Primitive		prim = c.GraphProps.Layers[0].Primitives[0];
											_f21a7_( snap_mode,
												x_points, y_points, static_comp_points, segments,
												c, c.GraphProps.Layers[0], prim);
										}

										if( c.objectType == FTObject.ObjectType.Line)
										{
											FTComponent.ComponentGraphics.GraphicsLayer.Primitive		prim = c.GraphProps.Layers[0].Primitives[0];
											_f21a7_( snap_mode,
												x_points, y_points, static_comp_points, segments,
												c, c.GraphProps.Layers[0], prim);
										}

										// For _e136_ components with at least two primitives, the
										// start point (x1,y1) of each of the first two primitives
										// is offered in EndPoint mode.
										if( c.objectType == FTObject.ObjectType._e136_ &&
											c.GraphProps.Layers[0].get_prim_count > 1 &&
											(snap_mode & SnapPointType.EndPoint) != 0)
										{
											FTComponent.ComponentGraphics.GraphicsLayer.Primitive		prim;
											prim = c.GraphProps.Layers[0].Primitives[0];
											_f21a3_( c, prim.x1, prim.y1,
												x_points, y_points, static_comp_points);
											prim = c.GraphProps.Layers[0].Primitives[1];
											_f21a3_( c, prim.x1, prim.y1,
												x_points, y_points, static_comp_points);
										}

										// Ordinary components that are not _f2a34_ offer every
										// primitive of every layer that has any, except primitives
										// flagged _f27a2_.
										if( c.objectType == FTObject.ObjectType.Component &&
											!c._f2a34_)
										{
											foreach( FTComponent.ComponentGraphics.GraphicsLayer l in c.GraphProps.Layers)
												if( l.get_prim_count > 0)
													foreach( FTComponent.ComponentGraphics.GraphicsLayer.Primitive prim in l.Primitives)
														if (!prim._f27a2_ )
															_f21a7_( snap_mode,
																x_points, y_points, static_comp_points, segments,
																c, l, prim);
										}

										if( c.objectType == FTObject.ObjectType._e135_ ||
											c.objectType == FTObject.ObjectType.Bitmap )
										{
											FTComponent.ComponentGraphics.GraphicsLayer.Primitive		prim;
											prim = c.GraphProps.Layers[0].Primitives[0];
											_f21a7_( snap_mode,
												x_points, y_points, static_comp_points, segments,
												c, c.GraphProps.Layers[0], prim);
										}

										// A fresh primitive and a null layer are passed because
										// the text branch of _f21a7_ reads only the extent.
										if( c.objectType == FTObject.ObjectType.Text || c.GraphProps.text_box != null)
											_f21a7_( snap_mode,
												x_points, y_points, static_comp_points, segments,
												c, null, new FTComponent.ComponentGraphics.GraphicsLayer.Primitive());

										if( c.objectType == FTObject.ObjectType._e137_)
										{
											FTComponent.ComponentGraphics.GraphicsLayer.Primitive		prim;
											prim = c.GraphProps.Layers[0].Primitives[0];
											_f21a7_( snap_mode,
												x_points, y_points, static_comp_points, segments,
												c, c.GraphProps.Layers[0], prim);

										}
									}
									catch {}
								}
							}
				}

				// Intersections need at least two segments. The segments are placed in a throwaway
				// component with one layer, so the layer's query can search them together.
				if( (snap_mode & SnapPointType.Intersection) != 0 && segments.Count > 1)
				{
					List<PointD>	intersections = new List<PointD>();
					FTComponent.ComponentGraphics.GraphicsLayer._c12f_	options = new FTComponent.ComponentGraphics.GraphicsLayer._c12f_(
						false, false, false, false, false, false, false);
					FTComponent	ctmp = new FTComponent( FTObject.ObjectType.Component);
					ctmp.GraphProps.AddLayer( "default");
					ctmp.GraphProps.Layers[0].AddPrimitives( segments.ToArray());
					PointD	nearest_point;
					// The query starts at the line start point plus the current drag offset,
					// converted back from 1/10000 units, and searches within the snap distance.
					List<FTComponent.ComponentGraphics.GraphicsLayer.Primitive> prims = ctmp.GraphProps.Layers[0]._f28a6_(
						new PointD( ((double)xts)/10000 + offset_x, ((double)yts)/10000 + offset_y),
						new PointD( 0, 0), out nearest_point, intersections,
						snap_dist, options);

					if( prims != null && prims.Count > 0)
					{
						// The +5 balances the -5 that _f21a3_ applies, so the nearest intersection
						// is recorded as a snap point.
						_f21a3_( ctmp,  nearest_point.X + 5, nearest_point.Y + 5,
							x_points, y_points, static_comp_points);
					}
				}

				// convert to int to discretize the world
				ArrayList horizontal_1000_units = new ArrayList( x_points.Keys);
				ArrayList	vertical_1000_units = new ArrayList( y_points.Keys);
				horizontal_1000_units.Sort();
				vertical_1000_units.Sort();

				foreach( FTComponent c in moved_comps)
				{
					foreach( FTConnector conn in c)
					if( conn.GraphProps.visible)
					{
						PointD	offset;
						// Each moved connector is tested at its stored position plus the current
						// drag offset, in the same 1/10000 key units.
						offset = conn._f2b1e_;
						offset.X += offset_x;
						offset.Y += offset_y;

						if( !test_connector_points.ContainsKey( conn._f2b1e_))
							test_connector_points.Add( conn._f2b1e_, true);

						int	new_x = (int)(offset.X*10000);
						int	new_y = (int)(offset.Y*10000);

						// glow and adjust_x are refined against the x keys, and ghigh and adjust_y
						// against the y keys. Every connector shares the same refs, so the outcome
						// is the one set by the last update across all of them.
						_f21ba_( ref glow, ref adjust_x, horizontal_1000_units, new_x);
						_f21ba_( ref ghigh, ref adjust_y, vertical_1000_units, new_y);

						// if we are performing magnetic grid snapping, then compute grid adjustment
						if( (snap_mode & SnapPointType.Grid) == SnapPointType.Grid)
							_f219f_( new PointD( offset.X + conn.GraphProps.extent.Width/2,
								offset.Y + conn.GraphProps.extent.Height/2), grid_width, ref adjust_x, ref adjust_y,
								ref glow, ref ghigh, ref on_line_start_point);
					}

				    // Outline points are tested only in grid mode and only for top-level
				    // components. Grouped members are skipped.
				    if( ( (snap_mode & SnapPointType.Grid) == SnapPointType.Grid) &&
					    ( c.GroupParent == null))
					{
						// _e134_ components use their four UndoExtent corners, measured around the
						// local centre.
						if( c.objectType == FTObject.ObjectType._e134_)
						{
							double half_width = c.GraphProps.UndoExtent.Width/2;
							double half_height = c.GraphProps.UndoExtent.Height/2;
							_f21a1_( c, -half_width, -half_height, offset_x, offset_y,grid_width,
								horizontal_1000_units, vertical_1000_units, ref glow, ref ghigh, ref adjust_x, ref adjust_y);
							_f21a1_( c, half_width, -half_height, offset_x, offset_y,grid_width,
								horizontal_1000_units, vertical_1000_units, ref glow, ref ghigh, ref adjust_x, ref adjust_y);
							_f21a1_( c, -half_width, half_height, offset_x, offset_y,grid_width,
								horizontal_1000_units, vertical_1000_units, ref glow, ref ghigh, ref adjust_x, ref adjust_y);
							_f21a1_( c, half_width, half_height, offset_x, offset_y,grid_width,
								horizontal_1000_units, vertical_1000_units, ref glow, ref ghigh, ref adjust_x, ref adjust_y);
						}
						else
						{
							try
							{
								if( c._f26ae_)
								{
									FTComponent.ComponentGraphics.GraphicsLayer.Primitive		prim = c.GraphProps.Layers[0].Primitives[0];
									_f21a1_( c, prim.x1, prim.y1, offset_x, offset_y,grid_width,
										horizontal_1000_units, vertical_1000_units, ref glow, ref ghigh, ref adjust_x, ref adjust_y);
									_f21a1_( c, prim.x2, prim.y2, offset_x, offset_y,grid_width,
										horizontal_1000_units, vertical_1000_units, ref glow, ref ghigh, ref adjust_x, ref adjust_y);
								}

								// Just as in the collection loop, only the start points of the
								// first two primitives are used.
								if( c.objectType == FTObject.ObjectType._e136_ &&
									c.GraphProps.Layers[0].get_prim_count > 1)
								{
									FTComponent.ComponentGraphics.GraphicsLayer.Primitive		prim;
									prim = c.GraphProps.Layers[0].Primitives[0];
									_f21a1_( c, prim.x1, prim.y1, offset_x, offset_y,grid_width,
										horizontal_1000_units, vertical_1000_units, ref glow, ref ghigh, ref adjust_x, ref adjust_y);
									prim = c.GraphProps.Layers[0].Primitives[1];
									_f21a1_( c, prim.x1, prim.y1, offset_x, offset_y,grid_width,
										horizontal_1000_units, vertical_1000_units, ref glow, ref ghigh, ref adjust_x, ref adjust_y);
								}

								if( c.objectType == FTObject.ObjectType._e135_ ||
									c.objectType == FTObject.ObjectType.Bitmap)
								{
									FTComponent.ComponentGraphics.GraphicsLayer.Primitive		prim;
									prim = c.GraphProps.Layers[0].Primitives[0];
									_f21a1_( c, prim.x1, prim.y1, offset_x, offset_y,grid_width,
										horizontal_1000_units, vertical_1000_units, ref glow, ref ghigh, ref adjust_x, ref adjust_y);
									_f21a1_( c, prim.x2, prim.y2, offset_x, offset_y,grid_width,
										horizontal_1000_units, vertical_1000_units, ref glow, ref ghigh, ref adjust_x, ref adjust_y);
									_f21a1_( c, prim.x1, prim.y2, offset_x, offset_y,grid_width,
										horizontal_1000_units, vertical_1000_units, ref glow, ref ghigh, ref adjust_x, ref adjust_y);
									_f21a1_( c, prim.x2, prim.y1, offset_x, offset_y,grid_width,
										horizontal_1000_units, vertical_1000_units, ref glow, ref ghigh, ref adjust_x, ref adjust_y);
								}
								// Text, text-box, table and functional-diagram components
								// contribute their four extent corners.
								if( c.objectType == FTObject.ObjectType.Text ||
									c.GraphProps.text_box != null ||
									c.objectType == FTObject.ObjectType.Table ||
									c.objectType == FTObject.ObjectType.FunctionalDiagram)
								{
									_f21a1_( c,
										-c.GraphProps.extent.Width/2, -c.GraphProps.extent.Height/2,
										offset_x, offset_y,grid_width,
										horizontal_1000_units, vertical_1000_units, ref glow, ref ghigh, ref adjust_x, ref adjust_y);
									_f21a1_( c,
										c.GraphProps.extent.Width/2, c.GraphProps.extent.Height/2,
										offset_x, offset_y,grid_width,
										horizontal_1000_units, vertical_1000_units, ref glow, ref ghigh, ref adjust_x, ref adjust_y);
									_f21a1_( c,
										-c.GraphProps.extent.Width/2, c.GraphProps.extent.Height/2,
										offset_x, offset_y,grid_width,
										horizontal_1000_units, vertical_1000_units, ref glow, ref ghigh, ref adjust_x, ref adjust_y);
									_f21a1_( c,
										c.GraphProps.extent.Width/2, -c.GraphProps.extent.Height/2,
										offset_x, offset_y,grid_width,
										horizontal_1000_units, vertical_1000_units, ref glow, ref ghigh, ref adjust_x, ref adjust_y);
								}

								// _e137_ components contribute their centre and the four quadrant
								// points at ±_f2797_ along y and ±r1 along x.
								if( c.objectType == FTObject.ObjectType._e137_)
								{
									FTComponent.ComponentGraphics.GraphicsLayer.Primitive		prim;
									prim = c.GraphProps.Layers[0].Primitives[0];
									_f21a1_( c, prim.x1, prim.y1, offset_x, offset_y,grid_width,
										horizontal_1000_units, vertical_1000_units, ref glow, ref ghigh, ref adjust_x, ref adjust_y);
									_f21a1_( c, prim.x1, prim.y1+prim._f2797_, offset_x, offset_y,grid_width,
										horizontal_1000_units, vertical_1000_units, ref glow, ref ghigh, ref adjust_x, ref adjust_y);
									_f21a1_( c, prim.x1, prim.y1-prim._f2797_, offset_x, offset_y,grid_width,
										horizontal_1000_units, vertical_1000_units, ref glow, ref ghigh, ref adjust_x, ref adjust_y);
									_f21a1_( c, prim.x1+prim.r1, prim.y1, offset_x, offset_y,grid_width,
										horizontal_1000_units, vertical_1000_units, ref glow, ref ghigh, ref adjust_x, ref adjust_y);
									_f21a1_( c, prim.x1-prim.r1, prim.y1, offset_x, offset_y,grid_width,
										horizontal_1000_units, vertical_1000_units, ref glow, ref ghigh, ref adjust_x, ref adjust_y);
								}
							}
							catch {}
						}
					}
				}

				// if things are too close, then move near the grid
				if( ( glow < snap_dist * 10000) || ( ghigh < snap_dist * 10000))
				{
					// if things are too close then move things
					bool	on_low = glow < snap_dist * 10000;
					bool	on_high = ghigh < snap_dist * 10000;

					// adjust_x is in 1/10000 units and is applied with its sign reversed. For
					// example, an adjust_x of 2500 moves the offset by -0.25. The returned
					// offset_x includes this shift.
					if( on_low)
					{
						shift_x = -adjust_x / 10000;
						offset_x += shift_x;
					}
					if( on_high)
					{
						shift_y = -adjust_y / 10000;
						offset_y += shift_y;
					}

					// Each moved connector seeds a guide at its snapped position, keyed by its
					// coordinate rounded to tenths. Both ends start at the connector's own other
					// coordinate, and a key that is already present is not seeded again.
					foreach( PointD connector_test_point in test_connector_points.Keys)
					{
						PointD	new_pos = connector_test_point;
						new_pos.X += offset_x;
						new_pos.Y += offset_y;
						int	new_x = (int)Math.Round( new_pos.X * 10);
						int	new_y = (int)Math.Round( new_pos.Y * 10);
						
						if( on_high && !horizontal_min_x.ContainsKey( new_y))
						{
							horizontal_min_x.Add( new_y, new_pos.X);
							horizontal_max_x.Add( new_y, new_pos.X);
						}

						if( on_low && !vertical_min_y.ContainsKey( new_x))
						{
							vertical_min_y.Add( new_x, new_pos.Y);
							vertical_max_y.Add( new_x, new_pos.Y);
						}
					}

					// line start point of the test connector in tenths
					double line_start_x = (xts + offset_x*10000)/1000;
					double line_start_y = (yts + offset_y*10000)/1000;

					// Math.Round uses banker's rounding by default. The tiny nudge in the
					// direction of the sign makes an exact .5 round away from zero, so 128.5
					// becomes 129.
					xts = (int)Math.Round( line_start_x + Math.Sign( line_start_x) * 0.0000000001);
					yts = (int)Math.Round( line_start_y + Math.Sign( line_start_y) * 0.0000000001);

					// extend the guide segments to the known points
					foreach( PointD p_tmp in static_comp_points.Keys)
					{
						// Stored points are rounded to tenths in the same way, so a point at x
						// 12.84 (key 128) matches a guide column or start point at 128.
						int x_t = (int)Math.Round( p_tmp.X * 10);
						int y_t = (int)Math.Round( p_tmp.Y * 10);

						if( x_t == xts && y_t == yts)
							on_line_start_point = true;

						// A stored point on a seeded row or column widens that guide's span. A
						// value below the minimum cannot also exceed the maximum, so the else-if
						// is enough.
						if( on_high && horizontal_min_x.ContainsKey( y_t))
						{
							if( p_tmp.X < (double)horizontal_min_x[y_t])
								horizontal_min_x[y_t] = p_tmp.X;
							else if( p_tmp.X > (double)horizontal_max_x[y_t])
								horizontal_max_x[y_t] = p_tmp.X;
						}
						if( on_low && vertical_min_y.ContainsKey( x_t))
						{
							if( p_tmp.Y < (double)vertical_min_y[x_t])
								vertical_min_y[x_t] = p_tmp.Y;
							else if( p_tmp.Y > (double)vertical_max_y[x_t])
								vertical_max_y[x_t] = p_tmp.Y;
						}
					}

					// Rebuild guide segments in screen cordinates
					if( vertical_min_y.Count > 0)
					{
						vertical_segments = new Segment[vertical_min_y.Count];
						int index=0;
						foreach( int x in vertical_min_y.Keys)
						{
							// The guide is drawn at the tenth-rounded key and not at the exact
							// coordinate. The +5 cancels the -5 shift on the stored points.
							double X = (double)x / 10;
                            vertical_segments[index++] = new Segment( new PointD( X + 5, (double)vertical_min_y[x] + 5), new PointD( X + 5, (double)vertical_max_y[x] + 5));
						}
					}
					if( horizontal_min_x.Count > 0)
					{
						horizontal_segments = new Segment[horizontal_min_x.Count];
						int index=0;
						foreach( int y in horizontal_min_x.Keys)
						{
							// Horizontal guides are built the same way as vertical ones, with x
							// and y swapped.
							double Y = (double) y / 10;
							horizontal_segments[index++] = new Segment( new PointD( (double)horizontal_min_x[y]+5, Y + 5),
								new PointD( (double)horizontal_max_x[y]+5, Y + 5));
						}
					}
				}
			}
			catch {}

			// The method returns false when no guide arrays were built, including when an
			// exception ended the computation early. In that case offset_x and offset_y may
			// already hold shifts applied before the exception.
			if( horizontal_segments == null && vertical_segments == null)
				return false;

			return true;
		}
	}
}
