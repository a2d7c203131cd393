/*
 * Builds connector-end symbol components and supports line placement around them. Silencer, _e192_
 * and _e193_ are first cloned from shared templates. Every type is otherwise drawn from line
 * primitives laid out around (0,0), and may get one connector at an edge and a scale.
 * FitComponentExtents resets each component's stored origin and extent to its measured real
 * extent. _f249a_ gathers the rectangles that a connector's new line has to avoid. The private
 * static helpers draw lines and triangles and set designations for the symbol builder.
 */
using System.Collections.Generic;

namespace GalriVia
{
	public partial class FTCircuit
	{
		/// <summary>
		/// Creates the symbol component for a connector end (plug, exhaust, silencer, ...).
		/// </summary>
		public static FTComponent _f2494_(int layer, FTConnector._f2b03_ type, FTObject.MediumType medium, double scale, bool create_connector_pin)
		{
			// A null component here is the signal to build the symbol from primitives below.
			FTComponent component = null;
			// Only one clone can run for a given type. If it throws, the exception is swallowed
			// and component stays null, so the drawn fallback is used instead.
			try
			{
				if (type == FTConnector._f2b03_.Silencer && SharedResources._f2539_ != null)
					component = SharedResources._f2539_.Clone(true, true, true);
				if (type == FTConnector._f2b03_._e192_ && SharedResources._f2538_ != null)
					component = SharedResources._f2538_.Clone(true, true, true);
				if (type == FTConnector._f2b03_._e193_ && SharedResources._f253a_ != null)
					component = SharedResources._f253a_.Clone(true, true, true);
			}
			catch
			{
			}

			// Each symbol is centred on the origin: top is minus half the extent height. For
			// example, an extent height of 8 gives top -4 and a bottom at +4.
			if (component == null)
			{
				FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] parts = null;
				component = new FTComponent(FTObject.ObjectType.Component);
				component._f64d_ = false;

				// The stem runs from y -2.5 to 2.5, and the bar runs from x -4 to 4 at y 2.5, so
				// the 8x5 extent is filled exactly.
				if (type == FTConnector._f2b03_._e18f_)
				{
					parts = new FTComponent.ComponentGraphics.GraphicsLayer.Primitive[2];
					component.GraphProps.extent = new SizeD(8d, 5d);
					double top = -2.5;
					AddSymbolLine(ref parts[0], new PointD(0d, top), new PointD(0d, top + 5d), System.Drawing.Color.Black);
					AddSymbolLine(ref parts[1], new PointD(-4d, top + 5d), new PointD(4d, top + 5d), System.Drawing.Color.Black);
					SetDesignation(component, "X");
				}
				else if (type == FTConnector._f2b03_._e190_)
				{
					parts = new FTComponent.ComponentGraphics.GraphicsLayer.Primitive[3];
					component.GraphProps.extent = new SizeD(10d, 8d);
					double top = -4d;
					AddTriangle(parts, new PointD(-5d, top), new PointD(5d, top), new PointD(0d, top + 8d));
					SetDesignation(component, "R");
				}
				else if (type == FTConnector._f2b03_._e191_ && !create_connector_pin)
				{
					parts = new FTComponent.ComponentGraphics.GraphicsLayer.Primitive[3];
					component.GraphProps.extent = new SizeD(10d, 8d);
					double top = -4d;
					AddTriangle(parts, new PointD(-5d, top), new PointD(5d, top), new PointD(0d, top + 8d));
				}
				else if (type == FTConnector._f2b03_._e191_ && create_connector_pin)
				{
					// AddTriangle fills only slots 0 to 2, so slot 3 holds a red line from (0,-4)
					// up to (0,-12), which lies outside the 10x8 extent.
					parts = new FTComponent.ComponentGraphics.GraphicsLayer.Primitive[4];
					component.GraphProps.extent = new SizeD(10d, 8d);
					double top = -4d;
					AddTriangle(parts, new PointD(-5d, top), new PointD(5d, top), new PointD(0d, top + 8d));
					AddSymbolLine(ref parts[3], new PointD(0d, top), new PointD(0d, top - 8d), System.Drawing.Color.Red);
				}
				else if (type == FTConnector._f2b03_._e194_)
				{
					// This narrower triangle spans y -7 to 1 inside an 11-high extent, so it sits
					// above the centre rather than on it.
					parts = new FTComponent.ComponentGraphics.GraphicsLayer.Primitive[3];
					component.GraphProps.extent = new SizeD(10d, 11d);
					double top = -7d;
					AddTriangle(parts, new PointD(-4d, top), new PointD(4d, top), new PointD(0d, top + 8d));
				}
				else if (type == FTConnector._f2b03_.Silencer)
				{
					// The box is 6 wide and runs from y -7.25 to 4.75. Three half-width stripes
					// alternate sides at +3, +6 and +9. Two lines run from x ±1.5 on the box
					// bottom to the tip at 7.25, which gives the full 14.5 height.
					parts = new FTComponent.ComponentGraphics.GraphicsLayer.Primitive[9];
					component.GraphProps.extent = new SizeD(6d, 14.5);
					double top = -7.25;
					PointD upperLeft = new PointD(-3d, top);
					PointD upperRight = new PointD(3d, top);
					PointD lowerLeft = new PointD(-3d, top + 12d);
					PointD lowerRight = new PointD(3d, top + 12d);
					PointD tip = new PointD(0d, top + 14.5);
					AddSymbolLine(ref parts[0], upperLeft, upperRight, System.Drawing.Color.Black);
					AddSymbolLine(ref parts[1], upperLeft, lowerLeft, System.Drawing.Color.Black);
					AddSymbolLine(ref parts[2], upperRight, lowerRight, System.Drawing.Color.Black);
					AddSymbolLine(ref parts[3], lowerLeft, lowerRight, System.Drawing.Color.Black);
					AddSymbolLine(ref parts[4], new PointD(0d, top + 3d), new PointD(3d, top + 3d), System.Drawing.Color.Black);
					AddSymbolLine(ref parts[5], new PointD(-3d, top + 6d), new PointD(0d, top + 6d), System.Drawing.Color.Black);
					AddSymbolLine(ref parts[6], new PointD(0d, top + 9d), new PointD(3d, top + 9d), System.Drawing.Color.Black);
					AddSymbolLine(ref parts[7], new PointD(-1.5, top + 12d), tip, System.Drawing.Color.Black);
					AddSymbolLine(ref parts[8], new PointD(1.5, top + 12d), tip, System.Drawing.Color.Black);
					SetDesignation(component, "R");
				}
				else if (type == FTConnector._f2b03_._e192_)
				{
					// This uses the silencer layout at double size: a 24-high box, stripes every
					// 6, and converging lines from x ±3 to a tip at 14.5.
					parts = new FTComponent.ComponentGraphics.GraphicsLayer.Primitive[9];
					component.GraphProps.extent = new SizeD(12d, 29d);
					double top = -14.5;
					PointD upperLeft = new PointD(-6d, top);
					PointD upperRight = new PointD(6d, top);
					PointD lowerLeft = new PointD(-6d, top + 24d);
					PointD lowerRight = new PointD(6d, top + 24d);
					PointD tip = new PointD(0d, top + 29d);
					AddSymbolLine(ref parts[0], upperLeft, upperRight, System.Drawing.Color.Black);
					AddSymbolLine(ref parts[1], upperLeft, lowerLeft, System.Drawing.Color.Black);
					AddSymbolLine(ref parts[2], upperRight, lowerRight, System.Drawing.Color.Black);
					AddSymbolLine(ref parts[3], lowerLeft, lowerRight, System.Drawing.Color.Black);
					AddSymbolLine(ref parts[4], new PointD(0d, top + 6d), new PointD(6d, top + 6d), System.Drawing.Color.Black);
					AddSymbolLine(ref parts[5], new PointD(-6d, top + 12d), new PointD(0d, top + 12d), System.Drawing.Color.Black);
					AddSymbolLine(ref parts[6], new PointD(0d, top + 18d), new PointD(6d, top + 18d), System.Drawing.Color.Black);
					AddSymbolLine(ref parts[7], new PointD(-3d, top + 24d), tip, System.Drawing.Color.Black);
					AddSymbolLine(ref parts[8], new PointD(3d, top + 24d), tip, System.Drawing.Color.Black);
					SetDesignation(component, "R");
				}
				else if (type == FTConnector._f2b03_._e193_)
				{
					// This matches the previous branch except that each stripe is only 3 wide at
					// an outer edge, and slot 9 adds a centre line from the top down to the box
					// bottom.
					parts = new FTComponent.ComponentGraphics.GraphicsLayer.Primitive[10];
					component.GraphProps.extent = new SizeD(12d, 29d);
					double top = -14.5;
					PointD upperLeft = new PointD(-6d, top);
					PointD upperRight = new PointD(6d, top);
					PointD lowerLeft = new PointD(-6d, top + 24d);
					PointD lowerRight = new PointD(6d, top + 24d);
					PointD tip = new PointD(0d, top + 29d);
					AddSymbolLine(ref parts[0], upperLeft, upperRight, System.Drawing.Color.Black);
					AddSymbolLine(ref parts[1], upperLeft, lowerLeft, System.Drawing.Color.Black);
					AddSymbolLine(ref parts[2], upperRight, lowerRight, System.Drawing.Color.Black);
					AddSymbolLine(ref parts[3], lowerLeft, lowerRight, System.Drawing.Color.Black);
					AddSymbolLine(ref parts[4], new PointD(3d, top + 6d), new PointD(6d, top + 6d), System.Drawing.Color.Black);
					AddSymbolLine(ref parts[5], new PointD(-6d, top + 12d), new PointD(-3d, top + 12d), System.Drawing.Color.Black);
					AddSymbolLine(ref parts[6], new PointD(3d, top + 18d), new PointD(6d, top + 18d), System.Drawing.Color.Black);
					AddSymbolLine(ref parts[7], new PointD(-3d, top + 24d), tip, System.Drawing.Color.Black);
					AddSymbolLine(ref parts[8], new PointD(3d, top + 24d), tip, System.Drawing.Color.Black);
					AddSymbolLine(ref parts[9], new PointD(0d, top), new PointD(0d, top + 24d), System.Drawing.Color.Black);
					SetDesignation(component, "R");
				}

				// parts is null only for a type that no branch matches. Such a component has no
				// layer and no connector, but it is still named, scaled and returned.
				if (parts != null)
				{
					// The connector below is attached through Layers[0], so the primitives must go
					// into this first layer.
					component.GraphProps.AddLayer("default");
					component.GraphProps.AddPrimitives(parts, 0);
					component.GraphProps.layer = layer;
					// When medium is the enum's default value, the symbol gets no connector.
					if (medium != default(FTObject.MediumType))
					{
						FTConnector connector = new FTConnector(medium);
						// The connector sits on the bottom edge for _e194_ and on the top edge for
						// all other types. For example, height 11 gives (0,5.5) and height 8 gives
						// (0,-4).
						if (type == FTConnector._f2b03_._e194_)
							connector.GraphProps._f2af3_ = new PointD(0d, component.GraphProps.extent.Height / 2d);
						else
							connector.GraphProps._f2af3_ = new PointD(0d, -component.GraphProps.extent.Height / 2d);
						component.AddConnector(component.GraphProps.Layers[0], connector);
						connector._f2b08_ = "A";
					}
				}
			}

			if (component != null)
			{
				// This covers cloned and drawn components alike. Media other than Pneumatic or
				// Hydraulic leave MoName unchanged.
				if (type != FTConnector._f2b03_._e18f_)
				{
					if (medium == FTObject.MediumType.Pneumatic)
						component._f261a_.MoName = "Pneu.Supply.Silencer";
					else if (medium == FTObject.MediumType.Hydraulic)
						component._f261a_.MoName = "Hyd.Supply.Silencer";
				}
				// Scaling is skipped when scale is almost 1, which avoids needless work on
				// primitives that are already at size.
				if (!FTCompare.AlmostEqual(scale, 1f))
					component.GraphProps._f2748_(scale, false, true);
				// _f64d_ is cleared again after scaling, so cloned components leave with the same
				// value as drawn ones.
				component._f64d_ = false;
			}
			return component;
		}

		/// <summary>
		/// Sets origin and extent of the listed components to their real extent.
		/// </summary>
		public static void FitComponentExtents(FTCircuit.ComponentList<FTComponent> component_list)
		{
			// A null list returns with nothing changed.
			if (component_list == null)
				return;

			foreach (FTComponent component in component_list)
			{
				// Only the _e135_ and _e137_ object types are processed; every other type is
				// skipped.
				if (component.objectType != FTObject.ObjectType._e135_ && component.objectType != FTObject.ObjectType._e137_)
					continue;

				// The real extent is measured once before any change. It is used both for the
				// shift below and for the new origin and extent.
				RectangleD real = component.GraphProps.GetRealExtent();
				if (component.objectType == FTObject.ObjectType._e137_)
				{
					FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] elements = component.GraphProps.Layers[0].Primitives;
					component.GraphProps.Layers[0]._f28bc_(elements[0]);
					// This is the stored box centre minus the real box centre. For example, origin
					// (0,0) with extent 10x10 has centre (5,5). A real box at (2,2) sized 10x10
					// has centre (7,7), which gives dx = dy = -2.
					double dx = component.GraphProps.origin.X + component.GraphProps.extent.Width / 2d - real.Left - real.Width / 2d;
					double dy = component.GraphProps.origin.Y + component.GraphProps.extent.Height / 2d - real.Top - real.Height / 2d;
					// The offset is turned through 180 minus the component rotation before it is
					// subtracted from the first primitive's start point.
					double shiftX = FTObject.RotateCoordinate(1, 180d - component.GraphProps.rotation, dx, dy);
					double shiftY = FTObject.RotateCoordinate(0, 180d - component.GraphProps.rotation, dx, dy);
					elements[0].x1 -= shiftX;
					elements[0].y1 -= shiftY;
					component.GraphProps.Layers[0].AddPrimitives(new FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] { elements[0] });
				}

				// At 90 or 270 degrees the stored size is unrotated: width and height are swapped,
				// and the origin keeps the real centre. For example, real (0,0,20,10) with centre
				// (10,5) gives origin (5,-5) and extent 10x20, whose centre is still (10,5).
				if (FTCompare.AlmostEqual(component.GraphProps.rotation, 90f) || FTCompare.AlmostEqual(component.GraphProps.rotation, 270f))
				{
					component.GraphProps.origin = new PointD(real.Left + real.Width / 2d - real.Height / 2d, real.Top + real.Height / 2d - real.Width / 2d);
					component.GraphProps.extent = new SizeD(real.Height, real.Width);
				}
				else
				{
					component.GraphProps.origin = new PointD(real.Left, real.Top);
					component.GraphProps.extent = new SizeD(real.Width, real.Height);
				}
			}
		}

		/// <summary>
		/// Collects the rectangles of components and connected lines that a new line for the connector has to avoid.
		/// </summary>
		public List<RectangleD> _f249a_(FTConnector connector, bool include_all_components, bool include_connector_rects, long parent_id)
		{
			// A component is kept when its _f2a23_ ID equals parent_id, or when _f2a23_ is null
			// and parent_id is not positive.
			List<RectangleD> rects = new List<RectangleD>(Components.Count);
			foreach (FTComponent component in Components)
			{
				if (component._f2a23_ != null && component._f2a23_.ID != parent_id)
					continue;
				if (component._f2a23_ == null && parent_id > 0L)
					continue;
				if (component.objectType == default(FTObject.ObjectType) || component.objectType == FTObject.ObjectType._e134_)
					continue;
				// Unless include_all_components is set, only the connector's own component and the
				// component at the other end of its connection are considered.
				if (!include_all_components
					&& !object.ReferenceEquals(connector.component, component)
					&& (connector.connection == null || !object.ReferenceEquals(connector.connection.component, component)))
					continue;

				// extent starts as the component's real extent and grows to cover connector boxes
				// when include_connector_rects is set.
				RectangleD extent = component.GraphProps.GetRealExtent();
				bool hasConnectors = false;
				foreach (FTConnector other in (System.Collections.IEnumerable)component)
				{
					hasConnectors = true;
					// The connector itself and its partner are skipped so that their own boxes and
					// lines do not block the new line. They still mark the component as having
					// connectors.
					if (object.ReferenceEquals(other, connector) || object.ReferenceEquals(other, connector.connection))
						continue;

					// Each box spans 8 on every side of the origin plus 5. For example, origin
					// (100,50) gives the box (97,47,16,16).
					double x = other.Origin.X + 5d;
					double y = other.Origin.Y + 5d;
					if (include_connector_rects)
						extent.Combine(new RectangleD(x - 8d, y - 8d, 16d, 16d));

					// Lines with fewer than two points give no segments.
					if (other.line == null || other.line.GraphProps.point == null || other.line.GraphProps.point.Count <= 1)
						continue;

					int count = other.line.GraphProps.point.Count;
					PointD previous = other.line.Point(0);
					// Each segment becomes a rectangle offset by (x,y), with 2 padding on the left
					// and top and 3 on the right and bottom. For example, points (0,0) to (10,0)
					// with x=105 and y=55 give (103,53,15,5).
					for (int n = 1; n < count; n++)
					{
						PointD next = other.line.Point(n);
						rects.Add(new RectangleD(
							x + System.Math.Min(previous.X, next.X) - 2d,
							y + System.Math.Min(previous.Y, next.Y) - 2d,
							System.Math.Abs(next.X - previous.X) + 5d,
							System.Math.Abs(next.Y - previous.Y) + 5d));
						previous = next;
					}
				}
				// The component box is added after its segment rectangles, and only if it has at
				// least one connector.
				if (hasConnectors)
					rects.Add(extent);
			}
			return rects;
		}

		/// <summary>
		/// The link is set to the single ID only when a text box exists, _f2775_ is true and
		/// _f2769_ has exactly one entry. Any exception is swallowed.
		/// </summary>
		private static void SetTextBoxLink(FTComponent component, long ID)
		{
			try
			{
				FTComponent.ComponentGraphics graphics = component.GraphProps;
				if (graphics.text_box != null && graphics.text_box._f2775_ && graphics.text_box._f2769_ != null && graphics.text_box._f2769_.Length == 1)
					graphics.text_box._f276c_ = new long[] { ID };
			}
			catch
			{
			}
		}

		private static void AddSymbolLine(ref FTComponent.ComponentGraphics.GraphicsLayer.Primitive element, PointD start, PointD end, System.Drawing.Color color)
		{
			// Every symbol line uses SharedResources._f252d_ and a standard style with no end
			// caps; only the colour varies.
			element.AddLine(start, end, SharedResources._f252d_, color, LineStyle.STY_STDLINE, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE);
		}

		/// <summary>
		/// This always writes slots 0 to 2, so parts needs at least three slots, and any extra
		/// lines must start at index 3.
		/// </summary>
		private static void AddTriangle(FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] parts, PointD left, PointD right, PointD tip)
		{
			AddSymbolLine(ref parts[0], left, right, System.Drawing.Color.Black);
			AddSymbolLine(ref parts[1], right, tip, System.Drawing.Color.Black);
			AddSymbolLine(ref parts[2], tip, left, System.Drawing.Color.Black);
		}

		private static void SetDesignation(FTComponent component, string designation)
		{
			// The same text goes to both AutoDesignation._f2a62_ and designation, with _f2a67_ set
			// true.
			component.AutoDesignation._f2a62_ = designation;
			component.designation = designation;
			component.AutoDesignation._f2a67_ = true;
		}
	}
}
