/*
 * Holds a component's drawing state: origin, extent, scale factors, colour, visibility, a layer
 * number, a bit-flag state word and an array of GraphicsLayer objects that carry primitives and
 * connectors. The two alignment methods fit the origin and extent to a text rectangle. They
 * compute one anchor point on the old symbol box and the same anchor on the text box, then shift
 * the origin by the difference, rotated about each box's centre when the component is rotated. The
 * layer methods add, find, remove, merge, translate and scale layers, and the plug routine scans
 * layer 0 for fixed primitive patterns at a connector point. The bounds methods turn origin,
 * extent and scale into double or integer rectangles under an offset and zoom.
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
			public PointD _f2709_ = new PointD(double.MinValue, double.MinValue);
			/// <summary>
			/// Horizontal factor, read as sx by both alignment methods and as an absolute value by
			/// _f274e_; the value 1 takes the unscaled shortcut in _f274e_.
			/// </summary>
			public double _f0_ = 1d;
			/// <summary>
			/// Vertical counterpart of _f0_, read as sy in the same places.
			/// </summary>
			public double _f1_ = 1d;
			public double _f2715_ = 1d;
			public double _f2716_ = 1d;
			public Color color = Color.Transparent;
			public bool visible = true;
			public bool _f2719_ = true;
			public int layer = 1;
			public ComponentGraphics.ZLocation _f272d_ = ComponentGraphics.ZLocation.Symbols;
			/// <summary>
			/// Written only by the two-argument _f2663_, and only for a nonzero id, so it stays -1
			/// until such a call.
			/// </summary>
			public long _f265f_ = -1L;

			/// <summary>
			/// Starts with an empty array rather than null, so loops over Layers run zero times on
			/// a fresh instance and AddLayer grows it from length 0 to 1.
			/// </summary>
			public ComponentGraphics() => Layers = new ComponentGraphics.GraphicsLayer[0];

			/// <summary>
			/// Backed by a lazily created _c12b_: the getter reports 0 while none exists, and the
			/// setter ignores 0, so assigning zero never allocates it. A stored nonzero value also
			/// cannot be reset to zero: setting 5 and then 0 leaves 5.
			/// </summary>
			public double _f2729_ 
			{ 
				get
				{
					if (_f272f_ == null) return 0;
					return _f272f_._f2725_; 
				}
				set
				{
					if (value != 0)
					{
						if (_f272f_ == null) _f272f_ = new ComponentGraphics._c12b_();
						_f272f_._f2725_ = value;
					}
				}
			}
			/// <summary>
			/// Same lazy storage and zero rule as _f2729_, using field _f2726_.
			/// </summary>
			public double _f272a_ 
			{ 
				get
				{
					if (_f272f_ == null) return 0;
					return _f272f_._f2726_;
				}
				set
				{
					if (value != 0)
					{
						if (_f272f_ == null) _f272f_ = new ComponentGraphics._c12b_();
						_f272f_._f2726_ = value;
					}
				}
			}
			/// <summary>
			/// Same lazy storage and zero rule as _f2729_, using field _f2727_.
			/// </summary>
			public double _f272b_ 
			{ 
				get
				{
					if (_f272f_ == null) return 0;
					return _f272f_._f2727_;
				}
				set
				{
					if (value != 0)
					{
						if (_f272f_ == null) _f272f_ = new ComponentGraphics._c12b_();
						_f272f_._f2727_ = value;
					}
				}
			}
			/// <summary>
			/// Same lazy storage and zero rule as _f2729_, using field _f2728_.
			/// </summary>
			public double _f272c_ 
			{ 
				get
				{
					if (_f272f_ == null) return 0;
					return _f272f_._f2728_;
				}
				set
				{
					if (value != 0)
					{
						if (_f272f_ == null) _f272f_ = new ComponentGraphics._c12b_();
						_f272f_._f2728_ = value;
					}
				}
			}

			/// <summary>
			/// Matches the string exactly and case-sensitively against each defined member name. A
			/// lower-case name, a combined value such as "Bold, Italic", or null all fall through
			/// to Regular.
			/// </summary>
			public static FontStyle _f2731_(string style_str)
			{
				foreach (FontStyle style in Enum.GetValues(typeof(FontStyle)))
					if (style.ToString() == style_str) return style;
				return FontStyle.Regular;
			}

			/// <summary>
			/// Exact, case-sensitive name match over HorizontalAlign members; anything unmatched,
			/// including null, gives None.
			/// </summary>
			public static HorizontalAlign _f2732_(string adj_str)
			{
				foreach (HorizontalAlign adj in Enum.GetValues(typeof(HorizontalAlign)))
					if (adj.ToString() == adj_str) return adj;
				return HorizontalAlign.None;
			}

			/// <summary>
			/// Exact, case-sensitive name match over VerticalAlign members; anything unmatched
			/// gives None.
			/// </summary>
			public static VerticalAlign _f2733_(string adj_str)
			{
				foreach (VerticalAlign adj in Enum.GetValues(typeof(VerticalAlign)))
					if (adj.ToString() == adj_str) return adj;
				return VerticalAlign.None;
			}

			/// <summary>
			/// Only ADJ_LEFT and ADJ_RIGHT change the result. Every other value, including vertical
			/// ones such as ADJ_TOP, yields Center.
			/// </summary>
			private static HorizontalAlign _f2734_(ADJUSTMENTTYPE adj)
			{
				HorizontalAlign ret_val = HorizontalAlign.Center;
				if (adj == ADJUSTMENTTYPE.ADJ_LEFT) ret_val = HorizontalAlign.Left;
				if (adj == ADJUSTMENTTYPE.ADJ_RIGHT) ret_val = HorizontalAlign.Right;
				if (adj == ADJUSTMENTTYPE.ADJ_CENTER) ret_val = HorizontalAlign.Center;
				return ret_val;
			}

			/// <summary>
			/// Only ADJ_TOP, ADJ_BASELINE and ADJ_BOTTOM change the result. Horizontal values such
			/// as ADJ_LEFT yield Center.
			/// </summary>
			private static VerticalAlign _f2735_(ADJUSTMENTTYPE adj)
			{
				VerticalAlign ret_val = VerticalAlign.Center;
				if (adj == ADJUSTMENTTYPE.ADJ_TOP) ret_val = VerticalAlign.Top;
				if (adj == ADJUSTMENTTYPE.ADJ_BASELINE) ret_val = VerticalAlign.Baseline;
				if (adj == ADJUSTMENTTYPE.ADJ_BOTTOM) ret_val = VerticalAlign.Bottom;
				return ret_val;
			}

			/// <summary>
			/// Mutates origin and extent in place, then returns them as a rectangle. The unchanged
			/// box is returned when there is no text box, or when _f2763_ is false while _f2767_ is
			/// set. An exception is swallowed, and the method returns whatever origin and extent
			/// hold at that moment.
			/// </summary>
			public RectangleD _f2740_()
			{
				//return the rotated boundary to include the text in this component
				if (this.text_box == null) return new RectangleD(this.origin, this.extent);
				try
				{
					if (!this.text_box._f2763_ && this.text_box._f2767_ != null) return new RectangleD(this.origin, this.extent);
					PointD o = this.origin;
					double sx = this._f0_;
					double sy = this._f1_;
					double x = this.origin.X;
					double y = this.origin.Y;
					double cx = x + this.extent.Width / 2.0;
					double cy = y + this.extent.Height / 2.0;
					// The text rectangle is measured at the current origin. Both centres are taken
					// from the same x and y, so their difference depends only on the two sizes.
					RectangleD text_rect = this.text_box._f2781_(o);
					double text_cx = x + text_rect.Width / 2.0;
					double text_cy = y + text_rect.Height / 2.0;
					double symbol_y = 0;
					double tb_y = 0;
					// Center compares the two centres. Top and Bottom move each centre by half its
					// own height times sy. Any other value, such as Baseline, leaves both at 0, so
					// no vertical shift happens.
					if (this.text_box._f2774_ == VerticalAlign.Center) { symbol_y = cy; tb_y = text_cy; }
					else if (this.text_box._f2774_ == VerticalAlign.Top)
					{
						symbol_y = y + cy - (this.extent.Height / 2.0) * sy;
						tb_y = y + text_cy - (text_rect.Height / 2.0) * sy;
					}
					else if (this.text_box._f2774_ == VerticalAlign.Bottom)
					{
						symbol_y = y + cy + (this.extent.Height / 2.0) * sy;
						tb_y = y + text_cy + (text_rect.Height / 2.0) * sy;
					}

					double symbol_x = 0;
					double tb_x = 0;
					// Same scheme on x with sx. A horizontal value other than Center, Right or
					// Left leaves both at 0 and gives no horizontal shift.
					if (this.text_box._f2773_ == HorizontalAlign.Center) { symbol_x = cx;tb_x = text_cx; }
					else if (this.text_box._f2773_ == HorizontalAlign.Right)
					{
						symbol_x = x + cx + (this.extent.Width / 2.0) * sx;
						tb_x = x + text_cx + (text_rect.Width / 2.0) * sx;
					}
					else if (this.text_box._f2773_ == HorizontalAlign.Left)
					{
						symbol_x = x + cx - (this.extent.Width / 2.0) * sx;
						tb_x = x + text_cx - (text_rect.Width / 2.0) * sx;
					}
					// Example with zero rotation and both alignments Center: origin (0,0), extent
					// 40x20, text 30x10 give cx=20 and text_cx=15, so X shifts by +5. Likewise
					// cy=10 and text_cy=5 shift Y by +5. The text box then sits centred in the old
					// box.
					if (FTCompare.IsZero(this.rotation))
					{
						this.origin.X = this.origin.X - (tb_x - symbol_x);
						this.origin.Y = this.origin.Y - (tb_y - symbol_y);
					}
					else
					{
						// Each anchor offset is rotated about its own box's centre, with 1 used
						// for the x result and 0 for the y result throughout this file. The origin
						// then moves by the difference of the rotated anchors.
						double orig_symbol_x = FTObject.RotateCoordinate(1, this.rotation, symbol_x - cx, symbol_y - cy) + cx;
						double orig_symbol_y = FTObject.RotateCoordinate(0, this.rotation, symbol_x - cx, symbol_y - cy) + cy;
						double orig_tb_x = FTObject.RotateCoordinate(1, this.rotation, tb_x - text_cx, tb_y - text_cy) + text_cx;
						double orig_tb_y = FTObject.RotateCoordinate(0, this.rotation, tb_x - text_cx, tb_y - text_cy) + text_cy;

						this.origin.X = this.origin.X - (orig_tb_x - orig_symbol_x);
						this.origin.Y = this.origin.Y - (orig_tb_y - orig_symbol_y);
					}
					// Extent is overwritten only after the shift, because the anchor arithmetic
					// above needs the old extent.
					this.extent.Height = text_rect.Height;
					this.extent.Width = text_rect.Width;
				}
				catch
				{
				}
				return new RectangleD(this.origin, this.extent);
			}

			/// <summary>
			/// Same realignment, but the text rectangle is supplied by the caller and the anchor is
			/// always an edge: bottom or top, right or left. The edge is chosen by flags rather
			/// than by text alignment. There is no early return for a missing text box, and its
			/// origin and extent are mutated in place.
			/// </summary>
			public RectangleD _f2744_(RectangleD text_rect)
			{
				double sx = this._f0_;
				double sy = this._f1_;
				double x = this.origin.X;
				double y = this.origin.Y;
				double cx = x + this.extent.Width / 2.0;
				double cy = y + this.extent.Height / 2.0;
				double text_cx = x + text_rect.Width / 2.0;
				double text_cy = y + text_rect.Height / 2.0;
				double symbol_y = 0;
				double tb_y = 0;
				bool flip_y = false;
				try
				{
					// flip_y becomes true when any listed non-null object has _f518_ set. An
					// exception in the chain, such as a null text_box, leaves it false, and the
					// method then uses the top edge.
					if (this.text_box.TerminalAssignmentDiagram != null && this.text_box.TerminalAssignmentDiagram._f518_) flip_y = true;
					else if (this.text_box.CableList != null && this.text_box.CableList._f518_) flip_y = true;
					else if (this.text_box.CableMap != null && this.text_box.CableMap._f518_) flip_y = true;
					else if (this.text_box.SwitchingElementsTable != null && this.text_box.SwitchingElementsTable._f518_) flip_y = true;
					else if (this.text_box.ConnectionList != null && this.text_box.ConnectionList._f518_) flip_y = true;
					else if (this.text_box._f2770_ != null && this.text_box._f2770_._f518_) flip_y = true;
					else if (this.text_box._f276f_ != null && this.text_box._f276f_._f518_) flip_y = true;
				}
				catch
				{
					flip_y = false;
				}

				// Example with no rotation and sx=sy=1: origin (0,0), extent 40x20, text 30x10.
				// Unflipped, both top anchors are 0, so Y is unchanged. Flipped, symbol_y=40 and
				// tb_y=20, so Y moves by +20.
				if (flip_y)
				{
					symbol_y = y + cy + (this.extent.Height / 2.0) * sy;
					tb_y = y + text_cy + (text_rect.Height / 2.0) * sy;
				}
				else
				{
					symbol_y = y + cy - (this.extent.Height / 2.0) * sy;
					tb_y = y + text_cy - (text_rect.Height / 2.0) * sy;
				}
				
				double symbol_x = 0;
				double tb_x = 0;
				bool flip_x = false;
				try
				{
					// Same any-of rule as flip_y, reading _f517_ instead; an exception again
					// defaults to false, which means the left edge.
					if (this.text_box.TerminalAssignmentDiagram != null && this.text_box.TerminalAssignmentDiagram._f517_) flip_x = true;
					else if (this.text_box.CableList != null && this.text_box.CableList._f517_) flip_x = true;
					else if (this.text_box.CableMap != null && this.text_box.CableMap._f517_) flip_x = true;
					else if (this.text_box.SwitchingElementsTable != null && this.text_box.SwitchingElementsTable._f517_) flip_x = true;
					else if (this.text_box.ConnectionList != null && this.text_box.ConnectionList._f517_) flip_x = true;
					else if (this.text_box._f2770_ != null && this.text_box._f2770_._f517_) flip_x = true;
					else if (this.text_box._f276f_ != null && this.text_box._f276f_._f517_) flip_x = true;
				}
				catch
				{
					flip_x = false;
				}

				// Example with the same numbers: unflipped, both left anchors are 0 and X stays.
				// Flipped, symbol_x=40 and tb_x=30, so X moves by +10 and the right edges line up
				// at 40.
				if (flip_x)
				{
					symbol_x = x + cx + (this.extent.Width / 2.0) * sx;
					tb_x = x + text_cx + (text_rect.Width / 2.0) * sx;
				}
				else
				{
					symbol_x = x + cx - (this.extent.Width / 2.0) * sx;
					tb_x = x + text_cx - (text_rect.Width / 2.0) * sx;
				}

				// Same rotated-anchor step as in _f2740_; the old extent must still be in place
				// when it runs.
				if (FTCompare.IsZero(this.rotation))
				{
					this.origin.X = this.origin.X - (tb_x - symbol_x);
					this.origin.Y = this.origin.Y - (tb_y - symbol_y);
				}
				else
				{
					double orig_symbol_x = FTObject.RotateCoordinate(1, this.rotation, symbol_x - cx, symbol_y - cy) + cx;
					double orig_symbol_y = FTObject.RotateCoordinate(0, this.rotation, symbol_x - cx, symbol_y - cy) + cy;
					double orig_tb_x = FTObject.RotateCoordinate(1, this.rotation, tb_x - text_cx, tb_y - text_cy) + text_cx;
					double orig_tb_y = FTObject.RotateCoordinate(0, this.rotation, tb_x - text_cx, tb_y - text_cy) + text_cy;

					this.origin.X = this.origin.X - (orig_tb_x - orig_symbol_x);
					this.origin.Y = this.origin.Y - (orig_tb_y - orig_symbol_y);
				}
				this.extent.Width = text_rect.Width;
				this.extent.Height = text_rect.Height;
				return new RectangleD(this.origin, this.extent);
			}

			/// <summary>
			/// True only when every bit of state is set in _f265e_. A state whose value is 0
			/// therefore always tests true.
			/// </summary>
			public bool _f2662_(_f2657_ state) => (this._f265e_ & (int)state) == (int)state;

			/// <summary>
			/// True as soon as any one state passes the all-bits test; an empty array gives false.
			/// </summary>
			public bool _f2662_(_f2657_[] states)
			{
				foreach (FTComponent.ComponentGraphics._f2657_ state in states)
				{
					if (this._f2662_(state))
						return true;
				}
				return false;
			}

			public void _f2663_(_f2657_ state) => this._f265e_ |= (int)state;

			/// <summary>
			/// A zero id is ignored completely: neither _f265f_ nor the state bits change.
			/// </summary>
			public void _f2663_(_f2657_ state, long id)
			{
				if (id != 0L)
				{
					this._f265f_ = id;
					this._f265e_ |= (int)state;
				}
			}

			public void _f2664_(_f2657_ state) => this._f265e_ &= ~(int)state;

			/// <summary>
			/// Keeps only the bits present in mask; a mask of 0 clears everything, like _f2666_.
			/// </summary>
			public void _f2665_(int mask) => this._f265e_ &= mask;

			public void _f2666_() => this._f265e_ = 0;

			/// <summary>
			/// Copies into a new array one element longer, so anyone holding the old array does not
			/// see the added layer. The new layer is always last and is returned for the caller to
			/// fill.
			/// </summary>
			public ComponentGraphics.GraphicsLayer AddLayer(string name)
			{
				ComponentGraphics.GraphicsLayer new_layer = new ComponentGraphics.GraphicsLayer();
				new_layer.name = name;
				if (this.Layers == null)
				{
					this.Layers = new ComponentGraphics.GraphicsLayer[1];
					this.Layers[0] = new_layer;
				}
				else
				{
					ComponentGraphics.GraphicsLayer[] temp = new ComponentGraphics.GraphicsLayer[this.Layers.Length + 1];
					this.Layers.CopyTo(temp, 0);
					this.Layers = temp;
					this.Layers[this.Layers.Length - 1] = new_layer;
				}
				return new_layer;
			}

			/// <summary>
			/// Searches only layer 0, and only at the connector point _f2af3_. When only_check is
			/// true it reports a match without changing anything. Otherwise it calls _f2765_ on the
			/// layer and returns the result of _f28be_ on the collected primitives. Any exception,
			/// including a missing layer 0, gives false.
			/// </summary>
			public bool _f2746_(FTConnector con, bool only_check)
			{
				//only deletes a plug drawn on the end of a connector
				try
				{
					PointD con_pt = con.GraphProps._f2af3_;
					List<ComponentGraphics.GraphicsLayer.Primitive> delete_arr = new List<ComponentGraphics.GraphicsLayer.Primitive>();
					// The break at the top runs before the next primitive is read. All patterns
					// found at one index are kept, and later indices are not scanned.
					for (int i = 0; i < this.Layers[0].get_prim_count; i++)
					{
						//delete one of the possible plugs (.x1/.y1 or .x2/.y2)
						//also append the connector jumper in this case too
						if (delete_arr.Count > 0) break;

						ComponentGraphics.GraphicsLayer.Primitive prim = this.Layers[0].Primitives[i];
						if (prim.ShapeKind == ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Line)
						{
							// A single line with a plug cap counts when that end matches the
							// connector point within 0.0001. Its other end must lie farther from
							// zero on the same side. Example: connector X=10 accepts x2=14 but not
							// x2=4.
							if (prim._f265d_ == LineCapStyle.CAP_BLIND_PLUG0 || prim._f265d_ == LineCapStyle.CAP_BLIND_PLUG1)
							if (Math.Abs(prim.x1 - con_pt.X) < 0.0001 && Math.Abs(prim.y1 - con_pt.Y) < 0.0001)
							{
								if ((con_pt.X < 0 && con_pt.X > prim.x2) || (con_pt.X > 0 && con_pt.X < prim.x2)) delete_arr.Add(this.Layers[0].Primitives[i]);
								if ((con_pt.Y < 0 && con_pt.Y > prim.y2) || (con_pt.Y > 0 && con_pt.Y < prim.y2)) delete_arr.Add(this.Layers[0].Primitives[i]);
							}
							if (prim._f265c_ == LineCapStyle.CAP_BLIND_PLUG0 || prim._f265d_ == LineCapStyle.CAP_BLIND_PLUG1)
							if (Math.Abs(prim.x2 - con_pt.X) < 0.0001 && Math.Abs(prim.y2 - con_pt.Y) < 0.0001)
								if ((con_pt.X < 0 && con_pt.X > prim.x1) || (con_pt.X > 0 && con_pt.X < prim.x1)) delete_arr.Add(this.Layers[0].Primitives[i]);
						}
						// The five-primitive patterns read up to index i+4, and this bound keeps
						// those reads inside the list. With 7 primitives, i stops at 2, which
						// reads up to index 6.
						if (i <= this.Layers[0].get_prim_count - 5)
						{
							// Pattern of a polyline, three lines and an 18 by 9 rectangle. The
							// polyline's second point must share X or Y with the connector, and
							// the connector must fall inside the rectangle after Inflate(2.0,
							// 2.0).
							if (prim.ShapeKind == ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Polyline && 
								this.Layers[0].Primitives[i + 1].ShapeKind == ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Line && 
								this.Layers[0].Primitives[i + 2].ShapeKind == ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Line && 
								this.Layers[0].Primitives[i + 3].ShapeKind == ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Line && 
								this.Layers[0].Primitives[i + 4].ShapeKind == ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Rectangle &&
								Math.Abs(this.Layers[0].Primitives[i + 4].w - 18.0) < 0.0001 && Math.Abs(this.Layers[0].Primitives[i + 4].h - 9.0) < 0.0001 &&
								prim.PointsX.Length > 1)
								if (Math.Abs(prim.PointsY[1] - con_pt.Y) < 0.0001 || Math.Abs(prim.PointsX[1] - con_pt.X) < 0.0001)
							{
									RectangleD rd = new RectangleD(this.Layers[0].Primitives[i + 4].x1, this.Layers[0].Primitives[i + 4].y1, this.Layers[0].Primitives[i + 4].w, this.Layers[0].Primitives[i + 4].h);
									rd.Inflate(2.0, 2.0);
								if (rd.Contains(con_pt))
								{
									delete_arr.Add(this.Layers[0].Primitives[i]);
									delete_arr.Add(this.Layers[0].Primitives[i + 1]);
									delete_arr.Add(this.Layers[0].Primitives[i + 2]);
									delete_arr.Add(this.Layers[0].Primitives[i + 3]);
									delete_arr.Add(this.Layers[0].Primitives[i + 4]);
								}
							}
							// Same five-primitive pattern, with the rectangle 16 wide and 32 high.
							if (prim.ShapeKind == ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Polyline && 
								this.Layers[0].Primitives[i + 1].ShapeKind == ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Line && 
								this.Layers[0].Primitives[i + 2].ShapeKind == ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Line && 
								this.Layers[0].Primitives[i + 3].ShapeKind == ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Line && 
								this.Layers[0].Primitives[i + 4].ShapeKind == ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Rectangle &&
								Math.Abs(this.Layers[0].Primitives[i + 4].w - 16.0) < 0.0001 && Math.Abs(this.Layers[0].Primitives[i + 4].h - 32.0) < 0.0001 &&
								prim.PointsX.Length > 1)
								if (Math.Abs(prim.PointsY[1] - con_pt.Y) < 0.0001 || Math.Abs(prim.PointsX[1] - con_pt.X) < 0.0001)
							{
									RectangleD rd = new RectangleD(this.Layers[0].Primitives[i + 4].x1, this.Layers[0].Primitives[i + 4].y1, this.Layers[0].Primitives[i + 4].w, this.Layers[0].Primitives[i + 4].h);
									rd.Inflate(2.0, 2.0);
								if (rd.Contains(con_pt))
								{
									delete_arr.Add(this.Layers[0].Primitives[i]);
									delete_arr.Add(this.Layers[0].Primitives[i + 1]);
									delete_arr.Add(this.Layers[0].Primitives[i + 2]);
									delete_arr.Add(this.Layers[0].Primitives[i + 3]);
									delete_arr.Add(this.Layers[0].Primitives[i + 4]);
								}
							}
							// Same pattern, with the rectangle drawn as a polyline of at least
							// five points. Side lengths from points 0 to 2 must match 9 by 18 in
							// either orientation, or 12 by 24 in one orientation.
							if (prim.ShapeKind == ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Polyline && 
								this.Layers[0].Primitives[i + 1].ShapeKind == ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Line && 
								this.Layers[0].Primitives[i + 2].ShapeKind == ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Line && 
								this.Layers[0].Primitives[i + 3].ShapeKind == ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Line && 
								this.Layers[0].Primitives[i + 4].ShapeKind == ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Polyline)
								{
								ComponentGraphics.GraphicsLayer.Primitive rect_prim = this.Layers[0].Primitives[i + 4];
								if (prim.PointsX.Length > 1 && rect_prim.PointsX.Length > 4)
								{
									bool delete = false;
									if (Math.Abs(Math.Abs(rect_prim.PointsY[0] - rect_prim.PointsY[1]) - 9.0) < 0.0001 &&
										Math.Abs(Math.Abs(rect_prim.PointsX[1] - rect_prim.PointsX[2]) - 18.0) < 0.0001) delete = true;
									if (Math.Abs(Math.Abs(rect_prim.PointsY[1] - rect_prim.PointsY[2]) - 18.0) < 0.0001 &&
										Math.Abs(Math.Abs(rect_prim.PointsX[0] - rect_prim.PointsX[1]) - 9.0) < 0.0001) delete = true;
									if (Math.Abs(Math.Abs(rect_prim.PointsY[1] - rect_prim.PointsY[2]) - 24.0) < 0.0001 &&
										Math.Abs(Math.Abs(rect_prim.PointsX[0] - rect_prim.PointsX[1]) - 12.0) < 0.0001) delete = true;
									if (delete)
									if (Math.Abs(prim.PointsY[1] - con_pt.Y) < 0.0001 || Math.Abs(prim.PointsX[1] - con_pt.X) < 0.0001)
									{
											double min_x = rect_prim.PointsX[0];
											double max_x = rect_prim.PointsX[0];
											double min_y = rect_prim.PointsY[0];
											double max_y = rect_prim.PointsY[0];
											// The box is taken from the extremes of all points, so
											// the drawing direction and the starting corner do not
											// matter.
											for (int k = 0; k < rect_prim.PointsX.Length; k++)
										{
											if (rect_prim.PointsX[k] < min_x) min_x = rect_prim.PointsX[k];
											if (rect_prim.PointsX[k] > max_x) max_x = rect_prim.PointsX[k];
											if (rect_prim.PointsY[k] < min_y) min_y = rect_prim.PointsY[k];
											if (rect_prim.PointsY[k] > max_y) max_y = rect_prim.PointsY[k];
										}
											RectangleD rd = new RectangleD(min_x, min_y, max_x - min_x, max_y - min_y);
											rd.Inflate(2.0, 2.0);
										if (rd.Contains(con_pt))
										{
											delete_arr.Add(this.Layers[0].Primitives[i]);
											delete_arr.Add(this.Layers[0].Primitives[i + 1]);
											delete_arr.Add(this.Layers[0].Primitives[i + 2]);
											delete_arr.Add(this.Layers[0].Primitives[i + 3]);
											delete_arr.Add(this.Layers[0].Primitives[i + 4]);
										}
									}
								}
							}
							// Pattern of three lines followed by two polylines. The test box takes
							// its left from point 2 of the last polyline and its top from point 1
							// of the first, with sizes from the point differences.
							if (prim.ShapeKind == ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Line && 
								this.Layers[0].Primitives[i + 1].ShapeKind == ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Line && 
								this.Layers[0].Primitives[i + 2].ShapeKind == ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Line && 
								this.Layers[0].Primitives[i + 3].ShapeKind == ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Polyline && 
								this.Layers[0].Primitives[i + 4].ShapeKind == ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Polyline && 
								Math.Abs(this.Layers[0].Primitives[i + 1].y1 - this.Layers[0].Primitives[i + 1].y2) - 6.0 < 0.0001)
							{
								ComponentGraphics.GraphicsLayer.Primitive prim0 = this.Layers[0].Primitives[i + 3];
								ComponentGraphics.GraphicsLayer.Primitive prim1 = this.Layers[0].Primitives[i + 4];
								if (prim0.PointsY.Length > 1 && prim1.PointsX.Length > 3) 
									if (Math.Abs(prim0.PointsY[1] - con_pt.Y) < 0.0001 || Math.Abs(prim1.PointsX[3] - con_pt.X) < 0.0001)
								{
									RectangleD rd = new RectangleD(prim1.PointsX[2], prim0.PointsY[1], prim1.PointsX[2] - prim1.PointsX[3], prim0.PointsY[0] - prim0.PointsY[1]);
									rd.Inflate(2.0, 2.0);
									if (rd.Contains(con_pt))
									{
										delete_arr.Add(this.Layers[0].Primitives[i]);
										delete_arr.Add(this.Layers[0].Primitives[i + 1]);
										delete_arr.Add(this.Layers[0].Primitives[i + 2]);
										delete_arr.Add(this.Layers[0].Primitives[i + 3]);
										delete_arr.Add(this.Layers[0].Primitives[i + 4]);
									}
								}
							}
							// Variant where the leading polyline plays the role of prim0, and the
							// three lines sit between it and the closing polyline.
							if (prim.ShapeKind == ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Polyline && 
								this.Layers[0].Primitives[i + 1].ShapeKind == ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Line && 
								this.Layers[0].Primitives[i + 2].ShapeKind == ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Line && 
								this.Layers[0].Primitives[i + 3].ShapeKind == ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Line && 
								this.Layers[0].Primitives[i + 4].ShapeKind == ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Polyline && 
								Math.Abs(this.Layers[0].Primitives[i + 2].y1 - this.Layers[0].Primitives[i + 2].y2) - 6.0 < 0.0001)
							{
								ComponentGraphics.GraphicsLayer.Primitive prim0 = prim;
								ComponentGraphics.GraphicsLayer.Primitive prim1 = this.Layers[0].Primitives[i + 4];
								if (prim0.PointsY.Length > 1 && prim1.PointsX.Length > 3) 
									if (Math.Abs(prim0.PointsY[1] - con_pt.Y) < 0.0001 || Math.Abs(prim1.PointsX[3] - con_pt.X) < 0.0001)
								{
									RectangleD rd = new RectangleD(prim1.PointsX[2], prim0.PointsY[1], prim1.PointsX[2] - prim1.PointsX[3], prim0.PointsY[0] - prim0.PointsY[1]);
									rd.Inflate(2.0, 2.0);
									if (rd.Contains(con_pt))
									{
										delete_arr.Add(this.Layers[0].Primitives[i]);
										delete_arr.Add(this.Layers[0].Primitives[i + 1]);
										delete_arr.Add(this.Layers[0].Primitives[i + 2]);
										delete_arr.Add(this.Layers[0].Primitives[i + 3]);
										delete_arr.Add(this.Layers[0].Primitives[i + 4]);
									}
								}
							}
						}
					}
					if (delete_arr.Count > 0)
					{
						//the plug and the connector jumper is drawn on the device
						if (only_check) return true;
						this.Layers[0]._f2765_();
						return this.Layers[0]._f28be_(delete_arr);
					}
				}
				catch
				{
				}
				return false;
			}

			/// <summary>
			/// Merges every layer into one target: the named layer when a name is given and found,
			/// else layer 0. On any exception, including an empty Layers array, it returns null,
			/// possibly after some layers were already processed.
			/// </summary>
			public ComponentGraphics.GraphicsLayer _c244_(string target_layer_name)
			{
				//appends all layers to the target layer
				try
				{
					ComponentGraphics.GraphicsLayer target = null;
					if (target_layer_name != null) target = this._f274a_(target_layer_name);
					if (target == null) target = this.Layers[0];
					List<ComponentGraphics.GraphicsLayer.Primitive> arr_list = new List<ComponentGraphics.GraphicsLayer.Primitive>();
				    List<FTConnector> con_list = new List<FTConnector>();
					foreach (ComponentGraphics.GraphicsLayer layer_obj in this.Layers)
					{
						// _f2855_ receives the offset from each layer's reference point to the
						// target's, and that is (0, 0) for the target itself. This runs before the
						// primitives are collected.
						layer_obj._f2855_(layer_obj.reference_x - target.reference_x, layer_obj.reference_y - target.reference_y);
						if (layer_obj.get_prim_count > 0) arr_list.AddRange(layer_obj.Primitives);
					    if (layer_obj.Connectors != null)
					    {
					        con_list.AddRange(layer_obj.Connectors);
					        // Connector lists are gathered in layer order, including the target's
					        // own.
					        layer_obj._f286b_ = null; //force update of connectors
					    }
					}
				    // The array is replaced only after the loop, which is still enumerating the
				    // old one. The target's own primitives are part of arr_list, so SetPrimitives
				    // does not lose them.
				    this.Layers = new ComponentGraphics.GraphicsLayer[] {target};
					target.SetPrimitives(arr_list.ToArray());
				    target.Connectors = con_list.ToArray();
					return target;
				}
				catch { }
				return null;
			}

			/// <summary>
			/// Scales the layers, the optional font height, the origin, the extent and UndoOrigin
			/// about the coordinate zero point. For example, with a scale of 2 the origin (3,4)
			/// becomes (6,8).
			/// </summary>
			public void _f2748_(double scale, bool scale_font_size, bool scale_line_segments)
			{
				//scales primitives in lines, rectangles and text
				//scales line segments in lines only if specified
				if (scale == 1) return;
				// A null Layers array is skipped; only the geometry below is scaled then.
				if (this.Layers != null)
				{
					foreach (ComponentGraphics.GraphicsLayer layer_obj in this.Layers)
						layer_obj._f289b_(scale, scale_line_segments);
				}
				if (this.text_box != null)
				{
					if (scale_font_size) this.text_box.height = this.text_box.height * scale;
					// _f2765_ runs whether or not the font height was scaled.
					this.text_box._f2765_();
				}

				this.origin.X *= scale;
				this.origin.Y *= scale;
				this.extent.Width *= scale;
				this.extent.Height *= scale;
				// UndoExtent is set to the extent after scaling, so the two stay equal after this
				// call.
				this.UndoExtent = this.extent;
				// UndoOrigin is scaled about zero just like origin; the two are not made equal.
				this.UndoOrigin.X *= scale;
				this.UndoOrigin.Y *= scale;
			}

			/// <summary>
			/// Moves only this object's origin and then recurses into every child in _f2705_. Layer
			/// primitives are not touched here, unlike in _f274d_.
			/// </summary>
			public void _f2749_(double dx, double dy)
			{
				//moves the origin and subobjects by dx/dy
				this.origin.X += dx;
				this.origin.Y += dy;
				if (this._f2705_ != null)
				{
					foreach (ComponentGraphics child in this._f2705_)
						child._f2749_(dx, dy);
				}
			}

			/// <summary>
			/// The comparison ignores case, and the first matching layer in array order is
			/// returned.
			/// </summary>
			public ComponentGraphics.GraphicsLayer _f274a_(string name)
			{
				//find a top-level named layer
				if (Layers != null)
				{
					foreach (ComponentGraphics.GraphicsLayer layer_obj in this.Layers)
						if (layer_obj.name.Equals(name, StringComparison.OrdinalIgnoreCase)) return layer_obj;
				}
				return null;
			}

			/// <summary>
			/// Returns the first layer, in array order, whose connector list holds an ID equal to
			/// conID; null if none does.
			/// </summary>
			public ComponentGraphics.GraphicsLayer _f274a_(long conID)
			{
				//find a named layer containing a connector it matches "conID"
				if (Layers != null)
				{
					foreach (ComponentGraphics.GraphicsLayer layer_obj in this.Layers)
					{
						if (layer_obj.Connectors != null)
						{
							foreach (FTConnector con in layer_obj.Connectors)
								if (con.ID == conID) return layer_obj;
						}
					}
				}
				return null;
			}

			/// <summary>
			/// The first layer equal to del_layer is dropped into a new array one shorter. The
			/// method returns false when the layer is absent or when Layers is null.
			/// </summary>
			public bool _f274b_(ComponentGraphics.GraphicsLayer del_layer)
			{
				//delete the reference of a top-level named layer
				if (del_layer == null) return false;
				if (Layers != null)
				{
					int found = -1;
					for (int i = 0; i < Layers.Length; i++)
						if (Layers[i].Equals(del_layer))
					    {
					        found = i;
					        break;
					    }
					if (found >= 0)
					{
						ComponentGraphics.GraphicsLayer[] temp = new ComponentGraphics.GraphicsLayer[Layers.Length - 1];
						int count = 0;
						for (int i = 0; i < Layers.Length; i++)
							if (i != found) temp[count++] = Layers[i];
						Layers = temp;
						return true;
					}
				}
				return false;
			}

			/// <summary>
			/// Does nothing when a text box is present. Each layer's primitives are cloned and
			/// edited, then the layer is cleared with _f2891_ and refilled from the clones.
			/// Flipping maps y to -y - dy: with y1=5 and dy=3, flipped gives -8 and unflipped gives
			/// 8.
			/// </summary>
			public void _f274d_(double dx, double dy, bool flip_y)
			{
				//translates the primitives of all layers by dx/dy, optionally mirrored vertically
				if (this.text_box != null) return;
				foreach (ComponentGraphics.GraphicsLayer layer_obj in this.Layers)
				{
					GraphicsLayer.Primitive[] temp = new ComponentGraphics.GraphicsLayer.Primitive[layer_obj.get_prim_count];
					int count = 0;
					foreach (ComponentGraphics.GraphicsLayer.Primitive Primitive in layer_obj.Primitives)
					{
						temp[count] = Primitive.Clone();
						
						switch (Primitive.ShapeKind)
						{
							// Both endpoints are moved, and both y values are mirrored when flip_y
							// is set.
							case ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Line:
								temp[count].x1 += dx;
								if (flip_y)
									temp[count].y1 = -temp[count].y1 - dy;
								else
									temp[count].y1 = temp[count].y1 + dy;

								temp[count].x2 = temp[count].x2 + dx ;
								if (flip_y)
									temp[count].y2 = -temp[count].y2 - dy;
								else
									temp[count].y2 = temp[count].y2 + dy;
								break;

							// When flipped, the height h is also subtracted, and Top and Bottom
							// alignment swap so the text keeps its visual anchor. Other alignments
							// stay unchanged.
							case ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Text:
								temp[count].x1 = temp[count].x1 + dx;
								if (flip_y)
								{
									temp[count].y1 = -temp[count].y1 - temp[count].h - dy;
									if (temp[count]._f2774_ == VerticalAlign.Top)
										temp[count]._f2774_ = VerticalAlign.Bottom;
									else if (temp[count]._f2774_ == VerticalAlign.Bottom)
										temp[count]._f2774_ = VerticalAlign.Top;
								}
								else
									temp[count].y1 = temp[count].y1 + dy;
								break;

							// Every point of the polyline is moved, and its y is mirrored when
							// flip_y is set.
							case ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Polyline:
								for (int j = 0; j < temp[count].PointsX.Length; j++)
								{
									temp[count].PointsX[j] = temp[count].PointsX[j] + dx;
									if (flip_y)
										temp[count].PointsY[j] = -temp[count].PointsY[j] - dy;
									else
										temp[count].PointsY[j] = temp[count].PointsY[j] + dy;
								}
								break;

							// These kinds move only their x1/y1 reference point. Kinds not listed
							// are cloned unchanged.
							case ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Rectangle:
							case ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Polygon:
							case ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Circle:
							case ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Arc:
							case ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Ellipse:
							case ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Chord:
							case ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Marker:
								temp[count].x1 = temp[count].x1 + dx;
								if (flip_y)
									temp[count].y1 = -temp[count].y1 - dy;
								else
									temp[count].y1 = temp[count].y1 + dy;
								break;
						}
						count++;
					}
					layer_obj._f2891_();
					layer_obj.AddPrimitives(temp);
				}
			}

			/// <summary>
			/// When both factors are almost 1, the box is just zoomed and offset. Otherwise it is
			/// shrunk or grown about its centre by the absolute factors. Example: origin (10,10),
			/// extent 40x20, sx=0.5, sy=1, zoom 2 give left (10+10)*2=40, top 20, width 40 and
			/// height 40.
			/// </summary>
			public RectangleD _f274e_(double dx, double dy, double zoom)
			{
				if (FTCompare.AlmostEqual(this._f0_, 1f) && FTCompare.AlmostEqual(this._f1_, 1f))
					return new RectangleD((this.origin.X * zoom) + dx, (this.origin.Y * zoom) + dy, this.extent.Width * zoom, this.extent.Height * zoom);
				double sx = Math.Abs(this._f0_);
				double sy = Math.Abs(this._f1_);
				return new RectangleD(((this.origin.X + (this.extent.Width - (this.extent.Width * sx))/2.0) * zoom) + dx, ((this.origin.Y + (this.extent.Height - (this.extent.Height * sy))/2.0) * zoom) + dy, this.extent.Width * sx * zoom, this.extent.Height * sy * zoom);
			}

			/// <summary>
			/// Unscaled by zoom and offset: zoom 1, dx and dy 0.
			/// </summary>
			public RectangleD _f274e_() => _f274e_(0, 0, 1);

			/// <summary>
			/// Left, top, width and height are rounded separately with Math.Round, which rounds
			/// halves to even. A left of 2.5 and a width of 2.5 therefore both become 2.
			/// </summary>
			public Rectangle _f274f_(double dx, double dy, double zoom)
			{
				RectangleD rect = _f274e_(dx, dy, zoom);
				return new Rectangle((int)Math.Round(rect.Left), (int)Math.Round(rect.Top), (int)Math.Round(rect.Width), (int)Math.Round(rect.Height));
			}

			/// <summary>
			/// Integer bounds at zoom 1 with no offset.
			/// </summary>
			public Rectangle _f274f_() => _f274f_(0, 0, 1);
		}
	}
}
