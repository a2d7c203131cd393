/*
 * Hit-testing for the circuit canvas: finds the component, line, connector, text box or bitmap
 * under a point in circuit coordinates. It also draws markers, builds a temporary one-connector
 * component and sets selection state in bulk. FindComponent and FindComponentOfType first refresh
 * each component's _f2720_ rank through UpdateSortOrder. They then scan _f288_.Components, keeping
 * only layers 1 to 255 that are editable, map the point into each component's unrotated frame with
 * RotateToLocal, and keep the best-ranked hit. FindComponent also reports which edge or corner was
 * hit, remapped for the component's rotation. AddTemporaryComponent and RemoveTemporaryComponent
 * work as a pair, and the removal unlinks the connection from both sides.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GalriVia;

namespace EvviVan
{
	public partial class CircuitWindow : Form
	{
		/// <summary>
		/// Looks up the three stored connector IDs (_f29b_, connector2ID, connector3ID) in the
		/// circuit. Each out value stays null unless the object found is an FTConnector, so an ID
		/// that resolves to another object type gives null instead of a cast failure.
		/// </summary>
		private void GetConnectors(out FTConnector connector1, out FTConnector connector2, out FTConnector connector3)
		{
			connector1 = null;
			connector2 = null;
			connector3 = null;
			FTObject obj1 = _f288_._f21dc_(_f29b_);
			if (obj1 is FTConnector)
				connector1 = (FTConnector)obj1;
			FTObject obj2 = _f288_._f21dc_(connector2ID);
			if (obj2 is FTConnector)
				connector2 = (FTConnector)obj2;
			FTObject obj3 = _f288_._f21dc_(connector3ID);
			if (obj3 is FTConnector)
				connector3 = (FTConnector)obj3;
		}

		/// <summary>
		/// Replaces layer layerIndex of c's graphics with a circle at (x, y), and adds a green X
		/// inside it when intensity is positive. The radius is 6 unless the component width lies
		/// strictly between 12 and 50, in which case it is half the width. For example, width 30
		/// gives radius 15, while width 60 or width 10 keeps 6.
		/// </summary>
		private static void AddSignalMarker(FTComponent c, double intensity, int layerIndex, double x, double y)
		{
			FTComponent.ComponentGraphics.GraphicsLayer layer = new FTComponent.ComponentGraphics.GraphicsLayer();
			List<FTComponent.ComponentGraphics.GraphicsLayer.Primitive> shapes = new List<FTComponent.ComponentGraphics.GraphicsLayer.Primitive>();
			FTComponent.ComponentGraphics.GraphicsLayer.Primitive circle = default(FTComponent.ComponentGraphics.GraphicsLayer.Primitive);
			double radius = 6.0;
			if (c.GraphProps.extent.Width > 12.0 && c.GraphProps.extent.Width < 50.0)
				radius = c.GraphProps.extent.Width / 2.0;
			Color fillColor = Color.Transparent;
			Color lineColor = Color.Black;
			// The fill comes from the component's "sig_color" attribute through _f2e8a_ when that
			// attribute exists, otherwise yellow. Any exception while reading or converting it
			// also falls back to yellow.
			if (intensity > 0.0)
			{
				try
				{
					int colorValue;
					if (c._f261a_._f2a09_("sig_color", out colorValue))
						fillColor = ForeignCircuitParser._f2e8a_(colorValue);
					else
						fillColor = Color.Yellow;
					// An intensity below 1 fades fill and outline together with alpha 255 *
					// intensity, so 0.5 gives alpha 127. At 1 or above both colours stay opaque.
					if (intensity >= 0.0 && intensity < 1.0)
					{
						fillColor = Color.FromArgb((byte)(255.0 * intensity), fillColor);
						lineColor = Color.FromArgb((byte)(255.0 * intensity), lineColor);
					}
				}
				catch
				{
					fillColor = Color.Yellow;
				}
			}
			// An active marker gets an outline width of 2, and an inactive one gets the shared
			// default width.
			circle._f27b2_(new PointD(x, y), radius,
				intensity > 0.0 ? 2.0 : SharedResources._f252d_,
				lineColor, fillColor, LineStyle.STY_STDLINE, true);
			shapes.Add(circle);
			if (intensity > 0.0)
			{
				// Half the side of a square inscribed in the circle, less one unit, keeps the X
				// strokes inside the outline. For radius 6: sqrt(72) / 2 - 1 ≈ 3.24, so each
				// diagonal spans about ±3.24 around the centre.
				double half = Math.Sqrt(2.0 * radius * radius) / 2.0 - 1.0;
				double left = x - half;
				double right = x + half;
				double top = y - half;
				double bottom = y + half;
				FTComponent.ComponentGraphics.GraphicsLayer.Primitive line1 = default(FTComponent.ComponentGraphics.GraphicsLayer.Primitive);
				line1.AddLine(new PointD(left, top), new PointD(right, bottom), SharedResources._f252d_,
					Color.Green, LineStyle.STY_STDLINE, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE);
				shapes.Add(line1);
				FTComponent.ComponentGraphics.GraphicsLayer.Primitive line2 = default(FTComponent.ComponentGraphics.GraphicsLayer.Primitive);
				line2.AddLine(new PointD(left, bottom), new PointD(right, top), SharedResources._f252d_,
					Color.Green, LineStyle.STY_STDLINE, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE);
				shapes.Add(line2);
			}
			layer.SetPrimitives(shapes.ToArray());
			c.GraphProps.SetPrimitives(layer.Primitives, layerIndex);
		}

		/// <summary>
		/// Copies layer 0 of the component registered in ParentWnd._f17b4_ under line_pic (matched
		/// upper-cased) into layer layerIndex of c, drawn black at the default width. An unknown
		/// name leaves c untouched. Any exception is swallowed, which also leaves c unchanged.
		/// </summary>
		private void CopyLinePicture(object dummy, FTComponent c, int layerIndex, string line_pic, double pressure)
		{
			try
			{
				if (ParentWnd._f17b4_.ContainsKey(line_pic.ToUpper()))
				{
					FTComponent source = ParentWnd._f17b4_[line_pic.ToUpper()];
					// By default the copied picture is centred on c: for a source 40 wide and a c
					// 20 wide, offsetX = (40 - 20) / 2 = 10.
					double offsetX = (source.GraphProps.extent.Width - c.GraphProps.extent.Width) / 2.0;
					double offsetY = (source.GraphProps.extent.Height - c.GraphProps.extent.Height) / 2.0;
					// When c has connectors on layer 0, the offset instead aligns the source's
					// origin, less half its extent, with c's first connector position.
					if (c.GraphProps.Layers[0]._f288e_ > 0)
					{
						FTConnector connector = c.GraphProps.Layers[0].Connectors[0];
						offsetX = source.GraphProps.origin.X - source.GraphProps.extent.Width / 2.0 - connector.GraphProps._f2af3_.X;
						offsetY = source.GraphProps.origin.Y - source.GraphProps.extent.Height / 2.0 - connector.GraphProps._f2af3_.Y;
					}
					Color color = Color.Black;
					double width = SharedResources._f252d_;
					FTComponent.ComponentGraphics.GraphicsLayer layer = source.GraphProps.Layers[0].Clone(true, true);
					// The cloned layer is shifted by the negated offsets before it is handed to c.
					layer._f2855_(-offsetX, -offsetY);
					c.GraphProps.SetPrimitives(layer.Primitives, layerIndex, color, width);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Draws a red cross with arms 8 pixels long around draw_point, after scaling by zoom and
		/// shifting by offset. When _f2db_ is set it also draws two circles. Drawing errors are
		/// swallowed, and offset is returned unchanged.
		/// </summary>
		private Point DrawCrossMarker(Graphics g, Point offset, PointD draw_point)
		{
			try
			{
				PointF p1 = new PointF((float)(draw_point.X * zoom + offset.X), (float)(draw_point.Y * zoom + offset.Y - 8.0));
				PointF p2 = new PointF((float)(draw_point.X * zoom + offset.X), (float)(draw_point.Y * zoom + offset.Y + 8.0));
				g.DrawLine(Pens.Red, p1, p2);
				p1 = new PointF((float)(draw_point.X * zoom + offset.X - 8.0), (float)(draw_point.Y * zoom + offset.Y));
				p2 = new PointF((float)(draw_point.X * zoom + offset.X + 8.0), (float)(draw_point.Y * zoom + offset.Y));
				g.DrawLine(Pens.Red, p1, p2);
				if (_f2db_)
				{
					// p1 is now the left end of the horizontal arm (centre X - 8), so both
					// ellipses are concentric with the cross. The first spans centre ±6 (radius 6)
					// and the second spans centre ±10 (radius 10).
					g.DrawEllipse(Pens.Red, p1.X + 2f, p1.Y - 6f, 12f, 12f);
					g.DrawEllipse(Pens.Red, p1.X - 2f, p1.Y - 10f, 20f, 20f);
				}
			}
			catch
			{
			}
			return offset;
		}

		/// <summary>
		/// Sets _f2720_ on every non-connector component to minus its _f274e_ area, so smaller
		/// parts rank higher. For example, 10×20 gives -200 and 40×40 gives -1600. With
		/// zeroSpecialObjects, _e13c_ objects get 0, which is at or above any area-based rank. The
		/// two component finders compare these values to choose among overlapping hits.
		/// </summary>
		private void UpdateSortOrder(bool zeroSpecialObjects)
		{
			foreach (FTComponent comp in _f288_.Components)
			{
				if (comp.objectType == FTObject.ObjectType.Connector)
					continue;
				if (zeroSpecialObjects && comp.objectType == FTObject.ObjectType._e13c_)
				{
					comp.GraphProps._f2720_ = 0;
				}
				else
				{
					RectangleD bounds = comp.GraphProps._f274e_();
					// The cast truncates the area toward zero before negation, so 10.7×10 gives
					// -107.
					comp.GraphProps._f2720_ = -(int)(bounds.Width * bounds.Height);
				}
			}
		}

		/// <summary>
		/// Returns the best component under (x, y), or null. Through its out values it also reports
		/// what part was hit: edge_type is _e37_ when no edge applies, and the polyline indices are
		/// -1 when no vertex or segment was near. Exceptions are swallowed, so the partial result
		/// found so far is returned.
		/// </summary>
		private FTComponent FindComponent(double x, double y, double zoom, out _f3e0_ edge_type,
			out int polyline_point_index, out int polyline_line_index, bool groupMode,
			bool find_macro_members, bool find_text_boxes, bool find_non_editable, Panel panel)
		{
			FTComponent found = null;
			edge_type = _f3e0_._e37_;
			polyline_point_index = -1;
			polyline_line_index = -1;
			try
			{
				bool special = _f288_._f2023_ != FTCircuit._f2022_.None;
				// The tolerance is 4 screen pixels scaled by dpi and converted to circuit units:
				// at zoom 2 and dpi_scale 1 it is 2 units.
				double tolerance = 4.0 * SharedResources.dpi_scale / zoom;
				double bestDist = 0.0;
				UpdateSortOrder(special);
				foreach (FTComponent comp in _f288_.Components)
				{
					// Components snapped at the top or bottom are never picked.
					if (comp.GraphProps.snap_top != 0 || comp.GraphProps.snap_bottom != 0)
						continue;
					if (comp.objectType == FTObject.ObjectType.Connector || comp._f2a36_ || !_f367_(comp))
						continue;
					// Components flagged _f2a3f_ use the layer of the component returned by
					// _f2a3b_(). Layer 0 and anything above 255 are excluded.
					int layer = comp._f2a3f_ ? comp._f2a3b_().GraphProps.layer : comp.GraphProps.layer;
					if (layer <= 0 || layer > 255)
						continue;
					// A null entry in Layers counts as editable.
					if (!find_non_editable && _f288_.Layers[layer] != null && !_f288_.Layers[layer].editable)
						continue;
					if (!find_macro_members && comp.GroupParent != null && comp._f2a3f_)
						continue;
					if (!groupMode && comp.GroupParent != null && !comp.GroupParent._f2a33_)
						continue;
					if (comp.objectType == FTObject.ObjectType._e134_ && groupMode && !comp._f2a33_)
						continue;
					if ((comp.objectType == FTObject.ObjectType.Text || comp.GraphProps.text_box != null) && !find_text_boxes)
						continue;
					if (comp.objectType == FTObject.ObjectType.NA)
						continue;
					double rot = comp.GraphProps.rotation;
					RectangleD bounds = comp.GraphProps._f274e_();
					double localX, localY;
					RotateToLocal(x, y, comp, rot, bounds, out localX, out localY);
					// A candidate must lie inside its bounds grown by the tolerance on every side.
					// A group must pass _f2a3c_. Its rank must not be below that of the current
					// best.
					if (bounds.X - tolerance <= localX && localX <= bounds.Left + bounds.Width + tolerance &&
						bounds.Y - tolerance <= localY && localY <= bounds.Y + bounds.Height + tolerance &&
						(comp.GroupChildren == null || comp.GroupChildren.Count <= 0 || comp._f2a3c_(_f288_.Layers)) &&
						(found == null || comp.GraphProps._f2720_ >= found.GraphProps._f2720_))
					{
						double distX = Math.Abs(bounds.Center.X - localX);
						double distY = Math.Abs(bounds.Center.Y - localY);
						double dist = Math.Max(distX, distY);
						// A higher rank always wins. Otherwise ranks within 100 of each other are
						// compared by Chebyshev distance to the bounds centre, and an equal
						// distance lets the later component win. Example: best rank -400 at
						// distance 5, candidate rank -400 at distance 3, so the candidate replaces
						// it.
						if (found == null || comp.GraphProps._f2720_ > found.GraphProps._f2720_ ||
							Math.Abs(comp.GraphProps._f2720_ - found.GraphProps._f2720_) < 100 && bestDist >= dist)
						{
							found = comp;
							bestDist = dist;
						}
					}
				}
				if (found == null)
					return null;
				PointD mouse = new PointD(x, y);
				// In _f10e2_ mode on a _f26ae_ component, only layer 0's first primitive is
				// checked. If it is a Line and the mouse is within 3 units of either transformed
				// endpoint, edge_type becomes _e3c_. The method returns here and skips the edge
				// classification below.
				if (ParentWnd._f10e2_ && found._f26ae_)
				{
					FTComponent.ComponentGraphics.GraphicsLayer.Primitive shape = found.GraphProps.Layers[0].Primitives[0];
					if (shape.ShapeKind == FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Line)
					{
						PointD start = FTCircuit._f21a2_(found, shape.x1, shape.y1, 0.0);
						PointD end = FTCircuit._f21a2_(found, shape.x2, shape.y2, 0.0);
						if (FTCompare.IsNear(mouse, start, 3.0) || FTCompare.IsNear(mouse, end, 3.0))
							edge_type = _f3e0_._e3c_;
					}
					return found;
				}
				// For _e136_ polylines, polyline_point_index becomes the last vertex within 3
				// units. Only if no vertex matched, polyline_line_index becomes the last segment
				// (index of its first vertex) within 3 units.
				if (ParentWnd._f10e4_ && found.objectType == FTObject.ObjectType._e136_)
				{
					FTComponent.ComponentGraphics.GraphicsLayer.Primitive shape = found.GraphProps.Layers[0].Primitives[0];
					if (shape.ShapeKind == FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType._e15e_ &&
						shape.PointsX != null && shape.PointsY != null)
					{
						int count = shape.PointsX.Length;
						if (count > 0)
						{
							for (int i = 0; i < count; i++)
							{
								PointD point = FTCircuit._f21a2_(found, shape.PointsX[i], shape.PointsY[i], 0.0);
								if (FTCompare.IsNear(mouse, point, 3.0))
									polyline_point_index = i;
							}
							if (polyline_point_index < 0)
							{
								for (int i = 0; i < count - 1; i++)
								{
									PointD p1 = FTCircuit._f21a2_(found, shape.PointsX[i], shape.PointsY[i], 0.0);
									PointD p2 = FTCircuit._f21a2_(found, shape.PointsX[i + 1], shape.PointsY[i + 1], 0.0);
									Segment segment = new Segment(p1, p2);
									if (FTCompare.DistanceToSegment(new PointD(x, y), segment) < 3.0)
										polyline_line_index = i;
								}
							}
						}
					}
				}
				if ((ParentWnd._f10e2_ || ParentWnd._f10e3_ || ParentWnd._f10e4_ && found.objectType == FTObject.ObjectType._e136_) &&
					found.objectType != FTObject.ObjectType._e133_)
				{
					double rot = found.GraphProps.rotation;
					RectangleD bounds = found.GraphProps._f274e_();
					double localX, localY;
					RotateToLocal(x, y, found, rot, bounds, out localX, out localY);
					// An edge counts only if the component's on-screen size along it reaches
					// _f3ec_ * dpi_scale. For example, a threshold of 8 at zoom 1 means a part 6
					// units wide never reports a left or right edge.
					double minSize = ParentWnd.SharedSettings._f3ec_ * SharedResources.dpi_scale;
					bool wideEnough = bounds.Width * zoom >= minSize;
					bool highEnough = bounds.Height * zoom >= minSize;
					bool atLeft = Math.Abs(bounds.X - localX) < tolerance && wideEnough;
					bool atRight = Math.Abs(bounds.X + bounds.Width - localX) < tolerance && wideEnough;
					bool atTop = Math.Abs(bounds.Y - localY) < tolerance && highEnough;
					bool atBottom = Math.Abs(bounds.Y + bounds.Height - localY) < tolerance && highEnough;
					// Top-left and bottom-right map to _e3a_, bottom-left and top-right map to
					// _e3b_, a left or right side alone maps to _e39_, and a top or bottom side
					// alone maps to _e38_.
					if (atLeft)
					{
						if (atTop)
							edge_type = _f3e0_._e3a_;
						else if (atBottom)
							edge_type = _f3e0_._e3b_;
						else
							edge_type = _f3e0_._e39_;
					}
					else if (atRight)
					{
						if (atTop)
							edge_type = _f3e0_._e3b_;
						else if (atBottom)
							edge_type = _f3e0_._e3a_;
						else
							edge_type = _f3e0_._e39_;
					}
					else if (atTop || atBottom)
					{
						edge_type = _f3e0_._e38_;
					}
					// For _f26d6_ components, corners collapse to the side kind _e39_, and top or
					// bottom hits are dropped to _e37_.
					if (found._f26d6_)
					{
						if (edge_type == _f3e0_._e3a_ || edge_type == _f3e0_._e3b_)
							edge_type = _f3e0_._e39_;
						if (edge_type == _f3e0_._e38_)
							edge_type = _f3e0_._e37_;
					}
					// The kind is remapped by 45° sector of the rotation. Around 45°/225° the
					// kinds rotate one way. Around 90°/270° _e39_ and _e38_ swap, and so do _e3a_
					// and _e3b_. Around 135°/315° the kinds rotate the other way. Any angle
					// outside these sectors, including near 0°/180°, keeps the kind. Example:
					// rotation 90 turns a left-edge _e39_ into _e38_.
					if (edge_type != _f3e0_._e37_)
					{
						if (rot >= 22.5 && rot < 67.5 || rot >= 202.5 && rot < 247.5)
						{
							if (edge_type == _f3e0_._e39_)
								edge_type = _f3e0_._e3b_;
							else if (edge_type == _f3e0_._e3b_)
								edge_type = _f3e0_._e38_;
							else if (edge_type == _f3e0_._e38_)
								edge_type = _f3e0_._e3a_;
							else
								edge_type = _f3e0_._e39_;
						}
						else if (rot >= 67.5 && rot < 112.5 || rot >= 247.5 && rot < 292.5)
						{
							if (edge_type == _f3e0_._e39_)
								edge_type = _f3e0_._e38_;
							else if (edge_type == _f3e0_._e38_)
								edge_type = _f3e0_._e39_;
							else if (edge_type == _f3e0_._e3a_)
								edge_type = _f3e0_._e3b_;
							else
								edge_type = _f3e0_._e3a_;
						}
						else if (rot >= 112.5 && rot < 157.5 || rot >= 292.5 && rot < 337.5)
						{
							if (edge_type == _f3e0_._e39_)
								edge_type = _f3e0_._e3a_;
							else if (edge_type == _f3e0_._e3a_)
								edge_type = _f3e0_._e38_;
							else if (edge_type == _f3e0_._e38_)
								edge_type = _f3e0_._e3b_;
							else
								edge_type = _f3e0_._e39_;
						}
					}
				}
			}
			catch
			{
			}
			return found;
		}

		private FTComponent FindSpecialObject(double x, double y, double zoom)
		{
			return FindComponentOfType(x, y, zoom, FTObject.ObjectType._e13b_, null);
		}

		private FTComponent FindLogoBox(double x, double y, double zoom)
		{
			return FindComponentOfType(x, y, zoom, FTObject.ObjectType.Component, "Digital.Logo.Logobox");
		}

		private FTComponent FindGrafcetPlc(double x, double y, double zoom)
		{
			return FindComponentOfType(x, y, zoom, FTObject.ObjectType.Component, "Grafcet.GrafcetPLC_8D_8D");
		}

		/// <summary>
		/// Uses the same ranking as FindComponent, but with fixed filters. Non-editable layers and
		/// _f2a3f_ group members are always skipped, and the component must match type and, when
		/// mo_class is given, MoName. The tolerance is 4 / zoom with no dpi scaling. No edge
		/// information is produced, and an exception yields the hit found so far.
		/// </summary>
		private FTComponent FindComponentOfType(double x, double y, double zoom, FTObject.ObjectType type, string mo_class)
		{
			FTComponent found = null;
			try
			{
				double tolerance = 4.0 / zoom;
				double bestDist = 0.0;
				UpdateSortOrder(_f288_._f2023_ != FTCircuit._f2022_.None);
				foreach (FTComponent comp in _f288_.Components)
				{
					if (comp.objectType == FTObject.ObjectType.Connector || comp._f2a36_ || !_f367_(comp))
						continue;
					int layer = comp._f2a3f_ ? comp._f2a3b_().GraphProps.layer : comp.GraphProps.layer;
					if (layer <= 0 || layer > 255)
						continue;
					if (_f288_.Layers[layer] != null && !_f288_.Layers[layer].editable)
						continue;
					if (comp.GroupParent != null && comp._f2a3f_)
						continue;
					if (comp.objectType != type)
						continue;
					if (mo_class != null && comp._f261a_.MoName != mo_class)
						continue;
					double rot = comp.GraphProps.rotation;
					RectangleD bounds = comp.GraphProps._f274e_();
					double localX, localY;
					RotateToLocal(x, y, comp, rot, bounds, out localX, out localY);
					if (bounds.X - tolerance <= localX && localX <= bounds.Left + bounds.Width + tolerance &&
						bounds.Y - tolerance <= localY && localY <= bounds.Y + bounds.Height + tolerance &&
						(comp.GroupChildren == null || comp.GroupChildren.Count <= 0 || comp._f2a3c_(_f288_.Layers)) &&
						(found == null || comp.GraphProps._f2720_ >= found.GraphProps._f2720_))
					{
						double distX = Math.Abs(bounds.Center.X - localX);
						double distY = Math.Abs(bounds.Center.Y - localY);
						double dist = Math.Max(distX, distY);
						if (found == null || comp.GraphProps._f2720_ > found.GraphProps._f2720_ ||
							Math.Abs(comp.GraphProps._f2720_ - found.GraphProps._f2720_) < 100 && bestDist >= dist)
						{
							found = comp;
							bestDist = dist;
						}
					}
				}
				if (found == null)
					return null;
			}
			catch
			{
			}
			return found;
		}

		/// <summary>
		/// Rotates (px, py) by -rot about the centre of bounds, so the point can be compared
		/// against the unrotated bounds. A rotation almost equal to 0 returns the point unchanged.
		/// RotateCoordinate with selector 1 supplies X and with 0 supplies Y.
		/// </summary>
		private static void RotateToLocal(double px, double py, FTComponent c, double rot, RectangleD bounds, out double x, out double y)
		{
			x = px;
			y = py;
			if (!FTCompare.AlmostEqual(rot, 0f))
			{
				double centerX = bounds.X + bounds.Width / 2.0;
				double centerY = bounds.Y + bounds.Height / 2.0;
				x = x - centerX;
				y = y - centerY;
				double rotatedX = FTObject.RotateCoordinate(1, -rot, x, y) + centerX;
				double rotatedY = FTObject.RotateCoordinate(0, -rot, x, y) + centerY;
				x = rotatedX;
				y = rotatedY;
			}
		}

		/// <summary>
		/// Returns the first line in scan order with a segment within tolerance of (x, y), with no
		/// ranking. segment_index is the 1-based index of the segment's end point, or -1 with null
		/// when nothing is hit. The tolerance is min(4, 4 / zoom), so zoom 0.5 keeps 4 and zoom 2
		/// gives 2.
		/// </summary>
		private FTLine FindLine(double x, double y, out int segment_index, bool exclude_selected, FTLine exclude_line, FTObject.MediumType type)
		{
			bool filterByType = ParentWnd.SharedSettings._f36d_;
			double tolerance = Math.Min(4.0, 4.0 / zoom);
			foreach (FTComponent comp in _f288_.Components)
			{
				// With exclude_selected in _e5_ mode, selected components are skipped. In _e5_ or
				// _e1_ mode, connectors whose partner belongs to a selected or NA component are
				// skipped as well.
				if (exclude_selected && _f296_ == EditMode._e5_ &&
					comp.GraphProps.state == FTComponent.ComponentGraphics.State.Selected)
					continue;
				if (!_f367_(comp))
					continue;
				foreach (FTConnector connector in comp)
				{
					if (exclude_selected && (_f296_ == EditMode._e5_ || _f296_ == EditMode._e1_) &&
						connector.connection != null &&
						(connector.connection.component.GraphProps.state == FTComponent.ComponentGraphics.State.Selected ||
						 connector.connection.component.objectType == FTObject.ObjectType.NA))
						continue;
					FTLine line = connector.line;
					if (line == null || line.GraphProps.point == null || ReferenceEquals(line, exclude_line))
						continue;
					int layer = line.GraphProps.layer;
					if (layer <= 0 || layer > 255)
						continue;
					if (_f288_.Layers[layer] != null && !_f288_.Layers[layer].editable)
						continue;
					// Filtering by medium happens only when the _f36d_ setting is on and a
					// concrete type is requested.
					if (filterByType && type != FTObject.MediumType.NA && connector._f1d51_ != type)
						continue;
					// _f265a_ lines are tested as one straight segment between the two connector
					// centres and always report segment 1.
					if (line.GraphProps._f265a_)
					{
						Segment segment = new Segment(connector.Center, connector.connection.Center);
						if (!segment.Contains(x, y, tolerance))
							continue;
						segment_index = 1;
						return line;
					}
					// Line points are compared in the connector's frame, that is, relative to its
					// origin shifted by 5 on each axis.
					double localX = x - connector.Origin.X - 5.0;
					double localY = y - connector.Origin.Y - 5.0;
					int count = line.GraphProps.point.Count;
					for (int i = 1; i < count; i++)
					{
						PointD p = line.GraphProps.point[i - 1];
						PointD q = line.GraphProps.point[i];
						// Segments that are mostly horizontal are matched by vertical distance
						// within their X span. Every segment is then also tried as a vertical one
						// against p.X within its Y span.
						bool horizontal = Math.Abs(p.Y - q.Y) < Math.Abs(p.X - q.X);
						if (horizontal && Math.Abs(localY - p.Y) < tolerance &&
							localX >= Math.Min(p.X, q.X) && localX <= Math.Max(p.X, q.X))
						{
							segment_index = i;
							return line;
						}
						if (Math.Abs(localX - p.X) < tolerance &&
							localY >= Math.Min(p.Y, q.Y) && localY <= Math.Max(p.Y, q.Y))
						{
							segment_index = i;
							return line;
						}
					}
				}
			}
			segment_index = -1;
			return null;
		}

		/// <summary>
		/// Returns the connector whose rectangle (Origin to Origin + extent, no tolerance) contains
		/// (x, y). Invisible connectors, Mechanical ones and, unless find_triconnector, _e133_
		/// components are ignored. An unconnected connector displaces a connected one. Among the
		/// same kind, a later one with a rank no greater than the current best replaces it. The
		/// ranks are read as last written by UpdateSortOrder, without refreshing them.
		/// </summary>
		private FTConnector FindConnector(double x, double y, bool exclude_selected, bool find_triconnector, FTObject.MediumType type)
		{
			FTConnector found = null;
			bool filterByType = ParentWnd.SharedSettings._f36d_;
			foreach (FTComponent comp in _f288_.Components)
			{
				if (!_f367_(comp) || comp.objectType == FTObject.ObjectType.NA)
					continue;
				if (exclude_selected && _f296_ == EditMode._e5_ &&
					comp.GraphProps.state == FTComponent.ComponentGraphics.State.Selected)
					continue;
				if (!find_triconnector && comp.objectType == FTObject.ObjectType._e133_)
					continue;
				int layer = comp.GraphProps.layer;
				if (layer <= 0 || layer > 255)
					continue;
				if (_f288_.Layers[layer] != null && !_f288_.Layers[layer].editable)
					continue;
				foreach (FTConnector connector in comp)
				{
					if (connector._f1d51_ == FTObject.MediumType.Mechanical || !connector.GraphProps.visible)
						continue;
					// When a medium is requested, connectors without _f2aed_ are skipped.
					if (!connector._f2aed_ && type != FTObject.MediumType.NA)
						continue;
					if (filterByType && type != FTObject.MediumType.NA && connector._f1d51_ != type)
						continue;
					if (connector.Origin.X > x || x > connector.Origin.X + connector.GraphProps.extent.Width ||
						connector.Origin.Y > y || y > connector.Origin.Y + connector.GraphProps.extent.Height)
						continue;
					if (connector.connection == null)
					{
						if (found == null || found.connection != null ||
							connector.component.GraphProps._f2720_ <= found.component.GraphProps._f2720_)
							found = connector;
					}
					else if (found == null || found.connection != null &&
						connector.component.GraphProps._f2720_ <= found.component.GraphProps._f2720_)
					{
						// A connected candidate whose partner is _f2ac_ is kept against other
						// connected connectors.
						if (found == null || !ReferenceEquals(found.connection, _f2ac_))
							found = connector;
					}
				}
			}
			return found;
		}

		/// <summary>
		/// Returns the first component in list order on layer 0 that has a _f2775_ text box and no
		/// OwnerObject and whose bounds, grown by 4 units, contain the point. Rotation and zoom are
		/// ignored.
		/// </summary>
		private FTComponent FindTextBox(double x, double y)
		{
			double tolerance = 4.0;
			foreach (FTComponent comp in _f288_.Components)
			{
				if (comp.GraphProps.layer == 0 && comp.GraphProps.text_box != null &&
					comp.GraphProps.text_box._f2775_ && comp.OwnerObject == null)
				{
					RectangleD bounds = comp.GraphProps._f274e_();
					if (comp.objectType != FTObject.ObjectType.NA &&
						bounds.X - tolerance <= x && x <= bounds.Left + bounds.Width + tolerance &&
						bounds.Y - tolerance <= y && y <= bounds.Y + bounds.Height + tolerance)
						return comp;
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the first Bitmap in list order on layer 0, not flagged _f2a3f_, whose bounds
		/// grown by 4 units contain the point. Rotation and zoom are ignored.
		/// </summary>
		private FTComponent FindBitmap(double x, double y)
		{
			double tolerance = 4.0;
			foreach (FTComponent comp in _f288_.Components)
			{
				if (comp.GraphProps.layer == 0 && comp.objectType == FTObject.ObjectType.Bitmap && !comp._f2a3f_)
				{
					RectangleD bounds = comp.GraphProps._f274e_();
					if (comp.objectType != FTObject.ObjectType.NA &&
						bounds.X - tolerance <= x && x <= bounds.Left + bounds.Width + tolerance &&
						bounds.Y - tolerance <= y && y <= bounds.Y + bounds.Height + tolerance)
						return comp;
				}
			}
			return null;
		}

		public void _f3fb_()
		{
			_f288_._f3fb_();
		}

		/// <summary>
		/// Only under the FluidDrawV6 feature: each component, connector and line whose _f2656_
		/// state is Selected is re-checked with _f202c_ against the type filter, _f10b3_ and the
		/// active layer. It is set to Selected if accepted, otherwise Normal. Objects whose _f2656_
		/// is not Selected are left as they are.
		/// </summary>
		public void _f3fc_()
		{
			try
			{
				if (SharedResources._f24ff_(SharedResources._f24f9_.FluidDrawV6))
				{
					foreach (FTComponent comp in _f288_.Components)
					{
						if (comp.GraphProps._f2656_ == FTComponent.ComponentGraphics.State.Selected)
						{
							if (FTCircuit._f202c_(comp, ParentWnd.TypeFilter, ParentWnd._f10b3_, _f288_.ActiveLayer))
								comp.GraphProps.state = FTComponent.ComponentGraphics.State.Selected;
							else
								comp.GraphProps.state = FTComponent.ComponentGraphics.State.Normal;
						}
						foreach (FTConnector connector in comp)
						{
							if (connector.GraphProps._f2656_ == FTConnector._c145_.State.Selected)
							{
								if (FTCircuit._f202c_(connector, ParentWnd.TypeFilter, ParentWnd._f10b3_, _f288_.ActiveLayer))
									connector.GraphProps.state = FTConnector._c145_.State.Selected;
								else
									connector.GraphProps.state = FTConnector._c145_.State.Normal;
							}
							FTLine line = connector.line;
							if (line != null && line.GraphProps._f2656_ == FTLine._c124_.State.Selected)
							{
								if (FTCircuit._f202c_(line, ParentWnd.TypeFilter, ParentWnd._f10b3_, _f288_.ActiveLayer))
									line.GraphProps.state = FTLine._c124_.State.Selected;
								else
									line.GraphProps.state = FTLine._c124_.State.Normal;
							}
						}
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Selects everything selectable, with the same layer and group filters as the finders, and
		/// skips terminal strips. Under V6, non-Static components, visible connectors and lines on
		/// editable layers 1 to 255 are selected when _f202c_ accepts them, and _f21c0_ runs at the
		/// end. Otherwise each non-Static component is selected and its connectors and lines are
		/// reset to Normal.
		/// </summary>
		public void _f3fd_()
		{
			try
			{
				bool v6 = SharedResources._f24ff_(SharedResources._f24f9_.FluidDrawV6);
				foreach (FTComponent comp in _f288_.Components)
				{
					int layer = comp._f2a3f_ ? comp._f2a3b_().GraphProps.layer : comp.GraphProps.layer;
					if (layer <= 0 || layer > 255)
						continue;
					if (_f288_.Layers[layer] != null && !_f288_.Layers[layer].editable)
						continue;
					if (comp.GroupChildren != null && comp.GroupChildren.Count > 0 && !comp._f2a3c_(_f288_.Layers))
						continue;
					if (comp.objectType == FTObject.ObjectType.TerminalStrip)
						continue;
					// Parts outside the current ViewId group are forced back to normal. When
					// ViewId is above 0, ungrouped parts count as outside it.
					if (comp._f2a23_ != null && comp._f2a23_.ID != ViewId || comp._f2a23_ == null && ViewId > 0L)
					{
						comp.GraphProps.state = FTComponent.ComponentGraphics.State.Normal;
						continue;
					}
					if (v6)
					{
						if (FTCircuit._f202c_(comp, ParentWnd.TypeFilter, ParentWnd._f10b3_, _f288_.ActiveLayer) &&
							(comp.GraphProps._f272e_ & FTComponent.ComponentGraphics._f2723_.Static) == 0)
							comp.GraphProps.state = FTComponent.ComponentGraphics.State.Selected;
						foreach (FTConnector connector in comp)
						{
							if (FTCircuit._f202c_(connector, ParentWnd.TypeFilter, ParentWnd._f10b3_, _f288_.ActiveLayer) &&
								connector.GraphProps.visible)
								connector.GraphProps.state = FTConnector._c145_.State.Selected;
							FTLine line = connector.line;
							if (line != null && line.GraphProps.point != null)
							{
								int lineLayer = line.GraphProps.layer;
								if (lineLayer > 0 && lineLayer <= 255 &&
									(_f288_.Layers[lineLayer] == null || _f288_.Layers[lineLayer].editable) &&
									FTCircuit._f202c_(line, ParentWnd.TypeFilter, ParentWnd._f10b3_, _f288_.ActiveLayer))
									line.GraphProps.state = FTLine._c124_.State.Selected;
							}
						}
						continue;
					}
					if ((comp.GraphProps._f272e_ & FTComponent.ComponentGraphics._f2723_.Static) == 0)
						comp.GraphProps.state = FTComponent.ComponentGraphics.State.Selected;
					foreach (FTConnector connector in comp)
					{
						connector.GraphProps.state = FTConnector._c145_.State.Normal;
						if (connector.line != null)
							connector.line.GraphProps.state = FTLine._c124_.State.Normal;
					}
				}
				if (v6)
					_f288_._f21c0_();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Builds an NA component with a "default" layer holding one NA connector, 10×10 at local
		/// (0, 0). The component is 12×12 at (x, y) and is appended to the circuit. It is stored in
		/// comp and also returned. Being NA, it is skipped by FindComponent and FindConnector.
		/// </summary>
		private FTComponent AddTemporaryComponent(ref FTComponent comp, double x, double y, FTComponent logo_box)
		{
			comp = new FTComponent(FTObject.ObjectType.NA, logo_box);
			comp.GraphProps.AddLayer("default");
			comp.GraphProps.Layers[0].Connectors = new FTConnector[1];
			FTConnector connector = new FTConnector(FTObject.MediumType.NA);
			comp.GraphProps.Layers[0].Connectors[0] = connector;
			connector.component = comp;
			connector.layer = comp.GraphProps.Layers[0];
			connector.GraphProps._f2af3_ = new PointD(0.0, 0.0);
			connector.GraphProps.extent = new SizeD(10.0, 10.0);
			comp.GraphProps.origin = new PointD(x, y);
			comp.GraphProps.extent = new SizeD(12.0, 12.0);
			_f288_.Components.Add(comp);
			return comp;
		}

		/// <summary>
		/// Clears the partner connector's connection and line, then this connector's connection, so
		/// no dangling link remains. It then removes comp from the circuit and nulls the caller's
		/// reference. comp must be non-null with at least one layer.
		/// </summary>
		private void RemoveTemporaryComponent(ref FTComponent comp)
		{
			if (comp.GraphProps.Layers[0].Connectors != null && comp.GraphProps.Layers[0].Connectors[0].connection != null)
			{
				comp.GraphProps.Layers[0].Connectors[0].connection.connection = null;
				comp.GraphProps.Layers[0].Connectors[0].connection.line = null;
				comp.GraphProps.Layers[0].Connectors[0].connection = null;
			}
			_f288_.Components.Remove(comp);
			comp = null;
		}
	}
}
