/*
 * Models one connection point of a circuit component and the line that joins it to a partner
 * connector. The canvas position comes from the stored offset, passed through the owning layer's
 * and component's scale and rotation (CalcOrigin feeding Origin and Center). GetSide turns that
 * position into the component edge the connector sits on. Connect uses both ends' edges to pick an
 * orthogonal polyline shape; when that shape overlaps obstacles too much, it hands the line to
 * _f2b57_, which searches segment moves recursively in Route and scores them with LineCost.
 * _f2afd_ and _f2aff_ swap a short stub for arrow strokes and back, sharing the saved offset
 * _f2af4_ with GetSide, while nested types hold per-connector graphics state, the router's visited
 * table and its rectangle orderings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GalriVia {
  
  /// <summary>
  /// Connectors are enumerated from their component (a foreach over a component yields its
  /// connectors) and link to a partner through connection, which the Connect overloads set on both
  /// ends at once.
  /// </summary>
  public class FTConnector : FTObject {
		
		public enum Pos {
			Left, 
			Right, 
			Top, 
			Bottom, 
			Center,
			Upper,
			Lower,
		}
		
		public const double DefaultScale = 1;
		
		/// <summary>
		/// Kind held in _f2b04_; _f2afd_ and _f2aff_ reset it to None, and _f2b0b_ treats a
		/// connector as free only while it is None.
		/// </summary>
		public enum _f2b03_ {
			None,
			_e18f_,
			_e190_,
			_e191_,
			Silencer,
			_e192_,
			_e193_,
			_e194_,
		}
		
		public List<FTComponent.ComponentAttribute> _f2ad1_;
    
		/// <summary>
		/// Extra attributes created on demand by _f2b0d_ for _e1d4_ connectors; Clone copies this
		/// object separately, so a copy does not share it with the original.
		/// </summary>
		public _c144_ _f2b00_;
    
		/// <summary>
		/// Backing fields shared by the property pairs below: show_p, ShowPressure and ShowValue
		/// all read and write m_show_p, and show_q and ShowFlow both use m_show_q, so setting one
		/// name changes what the others return.
		/// </summary>
		private bool m_show_p, m_show_q;
		public bool _f2af0_, _f2af1_, _f2af2_;
		
		/// <summary>
		/// Medium of the connector, set by the constructor; it selects the branch taken in _f2b0d_
		/// and the groups tested by _f2aed_ and _f2b0a_.
		/// </summary>
		public MediumType _f1d51_;

		/// <summary>
		/// Line that starts at this connector. Connect stores a new line only on the connector it
		/// is called on, so in a connected pair the partner may hold null; _f2b11_ and _f2b29_ then
		/// read the partner's line from its far end.
		/// </summary>
		private FTLine m_line;
    public FTConnector connection;
    public FTComponent component;

    public FTComponent _f2b02_;
	  public _f2b03_ _f2b04_;
    
	  /// <summary>
	  /// True while _f2afd_ has replaced the stub with arrow strokes; _f2aff_ clears it. While it
	  /// is true, GetSide measures from the saved offset _f2af4_ and _f2b0b_ reports the connector
	  /// as not free.
	  /// </summary>
	  public bool _f2b05_;
    
	  /// <summary>
	  /// Graphics layer that holds this connector. Origin and Center read its rotation, scale,
	  /// reference point and offsets, and _f2b0d_ reads its name, so it must be set before those
	  /// are used; Clone resets it to null.
	  /// </summary>
	  public FTComponent.ComponentGraphics.GraphicsLayer layer;
    
	  public string name, label;
		private string m_designation;
		private string m_alt_designation;
		/// <summary>
		/// Short code written by _f2b0d_ from the layer name, such as "Y1", "PL" or "SER"; ToString
		/// shows it and MoGateMapping translates it.
		/// </summary>
		public string _f2b08_;

    /// <summary>
    /// Debug text built from both IDs plus the optional code and designation. Example: ID 7 on
    /// component 3 with _f2b08_ "Y1" and designation "K1" gives 7 (3) [Y1] 'K1*. The component must
    /// be set.
    /// </summary>
    public override string ToString() {
	    String s = ID + " (" + component.ID + ")";
	    if (!String.IsNullOrEmpty(_f2b08_)) s += " [" + _f2b08_ + "]";
      if (!String.IsNullOrEmpty(designation)) s += " '" + designation + "*";
	    return s;
    }

    public bool _f2aed_ {
      get {
        return _f1d51_ == MediumType.Pneumatic ||
               _f1d51_ == MediumType.Hydraulic ||
               _f1d51_ == MediumType.Electric  ||
               _f1d51_ == MediumType.Digital   ||
               _f1d51_ == MediumType.Grafcet   ||
               _f1d51_ == MediumType.Rotational;
      }
    }
    
    public bool show_p { get { return m_show_p; } set { m_show_p = value; } }
    public bool show_q { get { return m_show_q; } set { m_show_q = value; } }

    public bool ShowPressure { get { return m_show_p; } set { m_show_p = value; } }
    public bool ShowFlow { get { return m_show_q; } set { m_show_q = value; } }

    public bool ShowValue { get { return m_show_p; } set { m_show_p = value; } }
    
    // generates a text box with the designation of a connector
    public void _f2af7_(FTComponent term, double font_size, FTCircuit circ, FTProject prj) {
      // Runs only for a terminal that has a designation not starting with "?" (the marker _f2b0c_
      // adds when auto-designation is off), has no text component in _f262c_ yet and is not
      // flagged _f2a3f_. Because _f262c_ is filled below, a second call for the same terminal does
      // nothing. Any exception is discarded.
      try {
        if(!string.IsNullOrEmpty(term.designation) && !term.designation.StartsWith("?") && term._f262c_ == null && !term._f2a3f_) {
          FTComponent designation = new FTComponent(FTObject.ObjectType.Text, term._f2a23_);
          designation.GraphProps.extent.Width = 10;
          designation.GraphProps.extent.Height = 10;
          // The text anchor lies 8 units beyond half the terminal's height, turned by the
          // terminal's rotation, relative to its center. Example: height 20 gives (0, 18) before
          // rotation; if the rotation leaves it unchanged, Y is 18 > 10, so the text is
          // top-aligned below the terminal and centered horizontally.
          PointD pos = FTObject._f26b3_(term.GraphProps.rotation, new GalriVia.PointD(0, (term.GraphProps.extent.Height/2)+8));
          FTComponent.ComponentGraphics.HorizontalAlign h_align = FTComponent.ComponentGraphics.HorizontalAlign.Center;
          FTComponent.ComponentGraphics.VerticalAlign v_align = FTComponent.ComponentGraphics.VerticalAlign.Center;

          // Alignment makes the text grow away from the terminal. An axis leaves Center only for
          // offsets beyond 10 units on it, so a sideways offset such as (-18, 0) gives Right
          // alignment and keeps the vertical alignment at Center.
          if(pos.X < -10) h_align = FTComponent.ComponentGraphics.HorizontalAlign.Right;
          if(pos.X > 10) h_align = FTComponent.ComponentGraphics.HorizontalAlign.Left;
          if(pos.Y < -10) v_align = FTComponent.ComponentGraphics.VerticalAlign.Bottom;
          if(pos.Y > 10) v_align = FTComponent.ComponentGraphics.VerticalAlign.Top;

          // The alignment tests above need the offset relative to the terminal, so the center is
          // added only afterwards to get the absolute origin.
          pos.Offset(term.GraphProps.center);
          designation.GraphProps.origin = pos;
          designation.GraphProps.layer = term.GraphProps.layer;
          designation.GraphProps.state = FTComponent.ComponentGraphics.State.Selected;

          // The single line is the designation followed by the FTConst suffix; the width check
          // below may replace it with the bare designation.
          string[] lines = new string[] {
                term.designation+FTConst._f2f84_
          };
          designation.GraphProps.text_box = new FTComponent.ComponentGraphics.FTTextBox(lines,
              "Arial", font_size, System.Drawing.FontStyle.Regular, 0f, System.Drawing.Color.Black,
              h_align, v_align, FTComponent.ComponentGraphics.FTTextBox.TextType._e15a_
          );
          designation.GraphProps.text_box._f651_ = term._f29c3_(circ.GetDesignationFormat(prj));
          circ.Components.Add(designation);
          // Links run both ways: the terminal reaches its text through _f262c_, and the text
          // reaches the terminal through OwnerObject.
          term._f262c_ = designation;
          designation.OwnerObject = term;

          // The text component was created 10 wide. While its width is still under 11, the suffix
          // is dropped, leaving only the designation, and _f2740_ is called on its graphics again.
          if(term._f262c_ != null && term._f262c_.GraphProps.extent.Width < 11) {
            term._f262c_.GraphProps.text_box.Lines = new string[]{term.designation};
            term._f262c_.GraphProps._f2740_();
          }
          // The new text starts hidden; this method does not make it visible.
          designation.GraphProps.visible = false;
        }
      }
      catch { }
    }
    
		/// <summary>
		/// Maps a side given for the unrotated component to the side it faces after the component's
		/// rotation _f2717_, bucketed into 90, 180 and 270 degrees; angles of 45 or less and of 315
		/// or more return the input. Example: at 100 degrees, Bottom becomes Left and Left becomes
		/// Top. In each rotated bucket the last else catches every remaining value, including
		/// Center, Upper and Lower, and yields Bottom. An exception returns the input unchanged.
		/// </summary>
		public Pos _f2af8_(Pos con_pos) {
			try {
				FTConnector source = this;
				double rot = source.component.GraphProps._f2717_;
				if(rot > 45 && rot < 135) { // 90 degrees
					if(con_pos == Pos.Bottom) con_pos = Pos.Left;
					else if(con_pos == Pos.Top) con_pos = Pos.Right;
					else if(con_pos == Pos.Left) con_pos = Pos.Top;
					else con_pos = Pos.Bottom;
				} else if(rot >= 135 && rot <= 225) { // 180 degrees
					if(con_pos == Pos.Right) con_pos = Pos.Left;
					else if(con_pos == Pos.Bottom) con_pos = Pos.Top;
					else if(con_pos == Pos.Left) con_pos = Pos.Right;
					else con_pos = Pos.Bottom;
				} else if(rot > 225 && rot < 315) { // 270 degrees
					if(con_pos == Pos.Right) con_pos = Pos.Top;
					else if(con_pos == Pos.Top) con_pos = Pos.Left;
					else if(con_pos == Pos.Bottom) con_pos = Pos.Right;
					else con_pos = Pos.Bottom;
				}
			} catch {
			}
			return con_pos;		
		}
		
		/// <summary>
		/// Recognises a short connecting stub: a Line primitive, axis-aligned, touching the
		/// connector offset _f2af3_. It returns the stub's far end as (bx, by) and a 6*bus step in
		/// x or y pointing from that far end toward the connector end. Example with bus 1: a line
		/// (0,0)-(0,10) with offset (0,10) is vertical, so bx is 0, by is 0, y is 6, and the result
		/// is true.
		/// </summary>
		private bool FindEndLine(FTComponent.ComponentGraphics.GraphicsLayer.Primitive p, out double x, out double y, out double bx, out double by, out bool vertical, double bus) {
			x = y = bx = by = 0;
			vertical = false;
			try {
				if (p.ShapeKind == FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Line) {
					PointD end = GraphProps._f2af3_;
          // Only lines shorter than 15*bus on both axes count as stubs; CrossesLine uses the same
          // 15*bus limit the other way, accepting only bars longer than it.
          if(System.Math.Abs(p.x1-p.x2) < 15*bus && System.Math.Abs(p.y1-p.y2) < 15*bus) {
  					// A vertical stub must lie on the offset's X. Which endpoint equals the
  					// offset's Y decides which end is the base; a line whose endpoints share both
  					// coordinates matches no branch and falls through to the horizontal test.
  					if (FTCompare.AlmostEqual(p.x1, p.x2) && FTCompare.AlmostEqual(p.x1, end.X)) {
  						vertical = true;
  						bx = p.x1;
  						if (FTCompare.AlmostEqual(p.y2, end.Y) && p.y1 < p.y2) {
  							y = 6*bus;
  							by = p.y1;
  							return true;
  						} else if (FTCompare.AlmostEqual(p.y2, end.Y) && p.y1 > p.y2) {
  							y = -6*bus;
  							by = p.y1;
  							return true;
  						} else if (FTCompare.AlmostEqual(p.y1, end.Y) && p.y1 < p.y2) {
  							y = -6*bus;
  							by = p.y2;
  							return true;
  						} else if (FTCompare.AlmostEqual(p.y1, end.Y) && p.y1 > p.y2) {
  							y = 6*bus;
  							by = p.y2;
  							return true;
  						}
  					}
  					if (FTCompare.AlmostEqual(p.y1, p.y2) && FTCompare.AlmostEqual(p.y1, end.Y)) {
  						by = p.y1;
  						if (FTCompare.AlmostEqual(p.x2, end.X) && p.x1 < p.x2) {
  							x = 6*bus;
  							bx = p.x1;
  							return true;
  						} else if (FTCompare.AlmostEqual(p.x2, end.X) && p.x1 > p.x2) {
  							x = -6*bus;
  							bx = p.x1;
  							return true;
  						} else if (FTCompare.AlmostEqual(p.x1, end.X) && p.x1 < p.x2) {
  							x = -6*bus;
  							bx = p.x2;
  							return true;
  						} else if (FTCompare.AlmostEqual(p.x1, end.X) && p.x1 > p.x2) {
  							x = 6*bus;
  							bx = p.x2;
  							return true;
  						}
  					}
          }
				}
			} catch {
			}
			return false;
		}
		
		/// <summary>
		/// Tells whether primitive p is a bar crossing the stub base pt at right angles. pt is
		/// first shifted by (dx, dy), the difference of the two layers' reference points, so both
		/// are compared in p's layer. For a vertical stub it accepts a horizontal line, or a
		/// rectangle's top or bottom edge, lying within 0.2*bus of pt in Y, reaching at least bus
		/// past pt on both sides and longer than 15*bus; a horizontal stub is tested the same way
		/// with the axes swapped.
		/// </summary>
		private bool CrossesLine(FTComponent.ComponentGraphics.GraphicsLayer.Primitive p, PointD pt, double dx, double dy, bool vertical, double bus) {
			try {
				pt.Offset(dx, dy);
				double tol_len = bus * 1;
				double tol = bus * 0.2;
				if (p.ShapeKind == FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Line) {
					// Example with bus 1 and pt (0,0): a line from (-20, 0.1) to (20, 0.1) is
					// within 0.2 in Y, reaches past -1 and 1 in X, and is 40 long, so it counts as
					// crossing.
					if (vertical && FTCompare.AlmostEqual(p.y1, p.y2) && System.Math.Abs(p.y1 - pt.Y) < tol &&
						((p.x1 <= pt.X - tol_len && p.x2 >= pt.X + tol_len) || (p.x2 <= pt.X - tol_len && p.x1 >= pt.X + tol_len)) && System.Math.Abs(p.x1-p.x2) > 15*bus) {
						return true;
					}
				} else if (p.ShapeKind == FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Rectangle) {
					if (vertical) {
						if ((System.Math.Abs(p.y1 - pt.Y) < tol || System.Math.Abs(p.y1 + p.h - pt.Y) < tol) &&
							((p.x1 <= pt.X - tol_len && p.x1 + p.w >= pt.X + tol_len) || (p.x1 + p.w <= pt.X - tol_len && p.x1 >= pt.X + tol_len))) {
							if(System.Math.Abs(p.w) > 15*bus) return true;
						}
					}
				}
				if(!vertical) {
					if (p.ShapeKind == FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Line) {
						if (FTCompare.AlmostEqual(p.x1, p.x2) && System.Math.Abs(p.x1 - pt.X) < tol &&
							((p.x1 <= pt.X - tol_len && p.x2 >= pt.X + tol_len) || (p.x2 <= pt.X - tol_len && p.x1 >= pt.X + tol_len)) && System.Math.Abs(p.x1-p.x2) > 15*bus) {
							return true;
						}
					} else if (p.ShapeKind == FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Rectangle && !vertical) {
						if ((System.Math.Abs(p.x1 - pt.X) < tol || System.Math.Abs(p.x1 + p.w - pt.X) < tol) &&
							((p.y1 <= pt.Y - tol_len && p.y1 + p.h >= pt.Y + tol_len) || (p.y1 + p.h <= pt.Y - tol_len && p.y1 >= pt.Y + tol_len))) {
							if(System.Math.Abs(p.h) > 15*bus) return true;
						}
					}
				}
			} catch {
			}
			return false;
		}
		
		/// <summary>
		/// True when either endpoint of a Line primitive matches pt within FTCompare tolerance;
		/// every other shape gives false.
		/// </summary>
		private bool EndsAt(FTComponent.ComponentGraphics.GraphicsLayer.Primitive p, PointD pt) {
			try {
				if (p.ShapeKind == FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Line) {
					if (FTCompare.AlmostEqual(p.x1, pt.X) && FTCompare.AlmostEqual(p.y1, pt.Y)) return true;
					if (FTCompare.AlmostEqual(p.x2, pt.X) && FTCompare.AlmostEqual(p.y2, pt.Y)) return true;
				}
			} catch {
			}
			return false;
		}
		
		/// <summary>
		/// With only_check set, it only reports whether an arrow applies: true if one is already
		/// drawn, or if any stub that FindEndLine finds in any layer is crossed by a line or
		/// rectangle in any layer. Otherwise, for a free connector without an arrow, it converts
		/// the first such stub into two arrow strokes plus a transparent copy of the stub, moves
		/// the offset to the arrow tip and rewrites only that layer. The result tells whether a
		/// match or conversion happened; exceptions are discarded and the value reached so far is
		/// returned.
		/// </summary>
		public bool _f2afd_(double scale, bool only_check) {
			bool result = false;
			try {
				if (only_check) {
					if (this._f2b05_) return true;
					foreach (FTComponent.ComponentGraphics.GraphicsLayer lay in component.GraphProps.Layers) {
						if (lay.get_prim_count > 0) {
							foreach (FTComponent.ComponentGraphics.GraphicsLayer.Primitive prim in lay.Primitives) {
								double x, y, bx, by;
								bool vertical;
								if(prim.ShapeKind == FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Line) {
									if (FindEndLine(prim, out x, out y, out bx, out by, out vertical, scale)) {
										foreach (FTComponent.ComponentGraphics.GraphicsLayer lay2 in component.GraphProps.Layers) {
											if (lay2.get_prim_count > 0) {
												foreach (FTComponent.ComponentGraphics.GraphicsLayer.Primitive prim2 in lay2.Primitives) {
													if (prim2.ShapeKind == FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Line || prim2.ShapeKind == FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Rectangle) {
														// The difference of the layer reference points lets
														// a stub in one layer be tested against bars drawn
														// in another layer.
														if (CrossesLine(prim2, new GalriVia.PointD(bx, by), (lay.reference_x-lay2.reference_x),
															(lay.reference_y-lay2.reference_y), vertical, scale)) {
															return true;
														}
													}												
												}
											}
										}
									}
								}
							}
						}
					}
				} else if (!this._f2b05_ && this._f2b0b_) {
					foreach (FTComponent.ComponentGraphics.GraphicsLayer lay in component.GraphProps.Layers) {
						if (lay.get_prim_count > 0) {
							List<FTComponent.ComponentGraphics.GraphicsLayer.Primitive> new_prims = new List<FTComponent.ComponentGraphics.GraphicsLayer.Primitive>();
							foreach (FTComponent.ComponentGraphics.GraphicsLayer.Primitive prim in lay.Primitives) {
								FTComponent.ComponentGraphics.GraphicsLayer.Primitive new_prim = prim;
								double x, y, bx, by;
								bool vertical;
								// The repeated !_f2b05_ tests stop further conversions once the
								// first stub has become an arrow. The break below leaves only the
								// innermost loop, so the outer loops keep running but skip all
								// later work.
								if(!this._f2b05_ && prim.ShapeKind == FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Line) {
									if (FindEndLine(prim, out x, out y, out bx, out by, out vertical, scale)) {
										foreach (FTComponent.ComponentGraphics.GraphicsLayer lay2 in component.GraphProps.Layers) {
											if(lay2.get_prim_count > 0) {
												foreach (FTComponent.ComponentGraphics.GraphicsLayer.Primitive prim2 in lay2.Primitives) {
													if (prim2.ShapeKind == FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Line || prim2.ShapeKind == FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Rectangle) {
														if (!this._f2b05_ && CrossesLine(prim2, new PointD(bx, by), (lay.reference_x-lay2.reference_x),
															(lay.reference_y-lay2.reference_y), vertical, scale)) {
															_f2b04_ = _f2b03_.None;
															_f2b05_ = true;
															// _f2af4_ must be taken before offset moves,
															// because _f2aff_ and GetSide rely on it.
															GraphProps._f2af4_ = GraphProps._f2af3_;
															result = true;
															// y is ±6*scale for a vertical stub and 0 for a
															// horizontal one, so this picks the vertical branch
															// whenever scale is above 1/6. Example with scale 1,
															// base (0,0) and y 6: strokes run from (-3,0) and
															// (3,0) to the tip (0,6), and the offset's Y becomes
															// 6.
															if(System.Math.Abs(y) > 1) {
                                new_prim.AddLine(prim.x1-3*scale, by, prim.x1, by+y, prim.thickness,
                                  prim.color, LineStyle.STY_STDLINE, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE);
                                new_prim._f27a4_ = true;
                                new_prims.Add(new_prim);
                                new_prim.AddLine(prim.x1+3*scale, by, prim.x1, by+y, prim.thickness,
                                  prim.color, LineStyle.STY_STDLINE, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE);
                                new_prim._f27a4_ = true;
                                new_prims.Add(new_prim);
																// The stub itself is kept as a clone flagged _f27a4_
																// and drawn transparent. It is appended after the
																// loops, and it is what _f2aff_ later turns black
																// again.
																new_prim = prim.Clone();
                                new_prim._f27a4_ = true;
                                new_prim.color = System.Drawing.Color.Transparent;
  															GraphProps._f2af3_.Y = by + y;
															} else {
																// Horizontal case, mirroring the vertical one:
																// strokes start 3*scale above and below the base and
																// end at (bx+x, prim.y1), and the offset's X moves
																// to that tip.
																new_prim.AddLine(bx, prim.y1-3*scale, bx+x, prim.y1, prim.thickness,
																	prim.color, LineStyle.STY_STDLINE, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE);
                                new_prim._f27a4_ = true;
																new_prims.Add(new_prim);
                                new_prim.AddLine(bx, prim.y1+3*scale, bx+x, prim.y1, prim.thickness,
                                  prim.color, LineStyle.STY_STDLINE, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE);
                                new_prim._f27a4_ = true;
                                new_prims.Add(new_prim);
                                new_prim = prim.Clone();
                                new_prim._f27a4_ = true;
                                new_prim.color = System.Drawing.Color.Transparent;
  															GraphProps._f2af3_.X = bx+x;
															}
														 break;
														}
													}												
												}
											}
										}
									}
								}
								// Every primitive is appended here, unchanged ones included, so
								// the rewritten layer keeps its full content plus the new strokes.
								new_prims.Add(new_prim);
							}
							// Only the first layer with a conversion is replaced and refreshed
							// through _f2765_; the break ends the layer scan there.
							if (result) {
								lay.SetPrimitives(new_prims);
								lay._f2765_();
								break;
							}
						}
					}
				}
			} catch {
			}
			return result;
		}
		
		/// <summary>
		/// Drops arrow strokes that end at the tip or at the saved offset, turns the transparent
		/// stub copy black again, and restores offset. &amp;&amp; binds tighter than ||, so a
		/// primitive ending at _f2af4_ matches even when it is not flagged _f27a4_.
		/// </summary>
		public bool _f2aff_() {
			bool result = false;
			try {
				// Nothing is undone unless an arrow is currently marked. Both arrow markers are
				// cleared before the scan, even when no matching primitive is found afterwards.
				if (this._f2b05_) {
					_f2b05_ = false;
					_f2b04_ = _f2b03_.None;
					foreach (FTComponent.ComponentGraphics.GraphicsLayer lay in component.GraphProps.Layers) {
						List<FTComponent.ComponentGraphics.GraphicsLayer.Primitive> new_prims = new List<FTComponent.ComponentGraphics.GraphicsLayer.Primitive>();
						foreach (FTComponent.ComponentGraphics.GraphicsLayer.Primitive prim in lay.Primitives) {
							FTComponent.ComponentGraphics.GraphicsLayer.Primitive new_prim = prim;
							if (prim._f27a4_ && EndsAt(prim, GraphProps._f2af3_)
							 || EndsAt(prim, GraphProps._f2af4_)) {
								result = true;
								// The transparent stub copy becomes an ordinary black primitive
								// again. Every other match, meaning the arrow strokes and any
								// other line ending at the saved offset, is skipped by continue
								// and so dropped from the layer.
								if(FTCompare.ColorEqual(prim.color, System.Drawing.Color.Transparent)) {
    							new_prim = prim.Clone();
                  new_prim._f27a4_ = false;
  								new_prim.color = System.Drawing.Color.Black;
								} else continue;
							}
							new_prims.Add(new_prim);
						}
						// The offset goes back to the value saved before the arrow was drawn, and
						// the scan stops at the first layer that had a match; later layers are not
						// visited.
						if (result) {
							GraphProps._f2af3_ = GraphProps._f2af4_;
							lay.SetPrimitives(new_prims);
							lay._f2765_();
							break;
						}
					}
				}
			} catch {
			}
			return result;
		}
		
		/// <summary>
		/// Registers this connector under its ID and the containing circuit under the negated ID in
		/// the same table, then lets the line register itself. Example: ID 42 stores the connector
		/// at 42 and the circuit at -42; with ID 0 both writes use key 0 and the circuit is what
		/// remains.
		/// </summary>
		public void _f211c_(Hashtable table, FTCircuit containing_circ) {
			table[ID] = this;
			table[-ID] = containing_circ;
			if(line != null) line._f211c_(table, containing_circ);
		}
    
		/// <summary>
		/// Sets only the connector's own graphics state to Selected; the component's state is not
		/// touched.
		/// </summary>
		public void SelectObject() {
			GraphProps.state = FTConnector._c145_.State.Selected;
		}
		
		public FTLine line {
			get { return m_line; }
			// The owning component is marked changed only when the reference really changes and
			// the component is known; the new value is stored in every case, including null.
			set { if(this.line != value && component != null) component.changed = true; m_line = value; }
		}
		
    public string designation {
  		set { m_designation = value; }
  		get { return m_designation; }
  	}
  	
  	public string alt_designation  {
  	  set { m_alt_designation = value; }
  	  // Falls back to designation while no alternate value is stored; assigning null brings the
  	  // fallback back.
  	  get { if(m_alt_designation == null) return designation; else return m_alt_designation; }
  	}

		/// <summary>
		/// Maps the connector to a gate code. _e133_ and Terminal components give "A". The Y1 and
		/// Y2 connectors of a component whose _f2ac6_ reports "directional-valve" give "EL" and
		/// "ER". Components flagged _f26d6_ give "A", and every other case gives _f2b08_. A
		/// directional valve is never checked for _f26d6_, so its other connectors, such as one
		/// coded "PL", return their own code.
		/// </summary>
		public string MoGateMapping {
			get { 
				if(component.objectType == ObjectType._e133_ || component.objectType == ObjectType.Terminal) return "A";
				else if(component._f2ac6_ != null && component._f2ac6_._fe85_ == "directional-valve") {
					if("Y1".Equals(_f2b08_)) return "EL";
					else if("Y2".Equals(_f2b08_)) return "ER";
				} else if(component._f26d6_) return "A";
				return _f2b08_;
			}
		}
		
		/// <summary>
		/// Per-connector drawing state: offset, size, layer number, state and flag bits. Clone
		/// gives each copy its own instance.
		/// </summary>
		public _c145_ GraphProps = new _c145_();
		
	  /// <summary>
	  /// Every connector starts 10 by 10. The +5 and -5 adjustments in CalcOrigin, GetSide, the
	  /// draw methods and the router equal half of this size.
	  /// </summary>
	  public FTConnector(MediumType type) {
	  	objectType = ObjectType.Connector;
	  	this._f1d51_ = type;
      GraphProps.extent = new SizeD(10, 10);
	  }
		
		public bool _f2b0a_ { get  {
			return _f1d51_ == MediumType._e1d5_ || _f1d51_ == MediumType._e1d4_ || _f1d51_ == MediumType._e1d6_ || _f1d51_ == MediumType._e1d7_ || _f1d51_ == MediumType.RotationalLabel;
		}}
		
		/// <summary>
		/// A connector is free to accept a new connection only when it has no partner, no _f2b04_
		/// kind and no arrow, and is visible. Both Connect overloads require this of the drop
		/// target.
		/// </summary>
		public bool _f2b0b_ {
			get { return connection == null  && _f2b04_ == _f2b03_.None && !_f2b05_ && GraphProps.visible; }
		}
		
		/// <summary>
		/// Acts only when both term and this connector's component are set. If the component
		/// auto-designates with system _e16b_, the terminal joins that scheme: its _f2a67_ is set,
		/// it may get a numeric suffix, and it records the system, the component ID in _f801_, and
		/// false in _f2419_. Otherwise the terminal leaves auto-designation and gets a "?" prefix,
		/// which _f2af7_ and the check below skip; a null designation becomes just "?". Exceptions
		/// are discarded.
		/// </summary>
		public void _f2b0c_(FTComponent term, FTCircuit.ComponentList<FTComponent> comps) {
			try {
				if(term != null && component != null) {
					if(component.AutoDesignation._f2a67_ && component.AutoDesignation.designating_system == FTComponent.DesignatingSystem._e16b_) {
						term.AutoDesignation._f2a67_ = true;
						if(comps != null && term.designation != null && !term.designation.StartsWith("?")) {
							// Collects names already used by terminals on the component's other
							// connectors, found through _f2b14_. Both their designations are
							// included, and also their auto-designation values when those
							// terminals take part in the scheme.
							List<string> names = new List<string>();
							foreach(FTConnector con in component) if(con != this) {
								FTComponent term2 = con._f2b14_(comps);
								if (term2 != null) {
                  names.Add(term2.designation);
									if (term2.AutoDesignation._f2a67_) names.Add(term2.AutoDesignation._f2a62_);
								}
							}
							// A suffix is needed when the designation is already used or does not
							// end in a digit. _f2a67_ was set above, so the suffix goes onto
							// _f2a62_. Example: designation "X", _f2a62_ "X" and names {"X1"}: i=1
							// gives "X1", which is taken, so i becomes 2 and _f2a62_ becomes "X2".
							if(names.Contains(term.designation) || !Char.IsDigit(term.designation[term.designation.Length-1])) {
								int i = 1;
								while(true) {
									if(term.AutoDesignation._f2a67_) {
										while(names.Contains(term.AutoDesignation._f2a62_ + i)) i++;
										term.AutoDesignation._f2a62_ += i;
										break;
									} else {
										while(names.Contains(term.designation + i)) i++;
										term.designation += i;
										break;
									}
								}
							}
						}
						term.AutoDesignation.designating_system = FTComponent.DesignatingSystem._e16b_;
						term.AutoDesignation._f801_ = component.ID;
						term.AutoDesignation._f2419_ = false;
					} else {
						term.AutoDesignation._f2a67_ = false;
						term.designation = "?" + term.designation;
					}
				}
			}
			catch {
			}
		}
		
		/// <summary>
		/// Assigns the connector code _f2b08_ from the medium and the layer name, compared in upper
		/// case. Layer names not listed leave the code as it was, except for _e1d4_, which always
		/// gets Y1 or Y2. _e1d6_ connectors get ML or MR only while no code is set yet. With no
		/// layer, the name lookup throws and the exception is discarded.
		/// </summary>
		public void _f2b0d_() {
			try {
				if(this._f1d51_ == FTObject.MediumType._e1d4_) {
					if(_f2b00_ == null) _f2b00_ = new _c144_();
					// An _e1d4_ connector gets _f2b00_ created if needed and marked with the
					// "solenoid-valve-coil-target" value, and _f2aec_ records whether it is the
					// left connector.
					_f2b00_._f8e1_ = "solenoid-valve-coil-target";
					bool left;
					if(layer.name.ToUpper() == "AEML") left = true;
					else if(layer.name.ToUpper() == "APNEUEML") left = true;
					else if(layer.name.ToUpper() == "AHYDEML") left = true;
					else if(layer.name.ToUpper() == "AEMR") left = false;
					else if(layer.name.ToUpper() == "APNEUEMR") left = false;
					else if(layer.name.ToUpper() == "AHYDEMR") left = false;
					else {
						// For other layer names the side comes from the offset: a mostly
						// horizontal offset counts as left when X is negative, and a mostly
						// vertical one counts as left when Y is positive. Example: (-20, 3) is
						// horizontal with X < 0, so Y1; (2, 15) is vertical with Y > 0, so also
						// Y1; (20, 3) gives Y2. Equal |X| and |Y| counts as vertical.
						bool horizontal = System.Math.Abs(GraphProps._f2af3_.X) > System.Math.Abs(GraphProps._f2af3_.Y);
						left = (horizontal && GraphProps._f2af3_.X < 0) || (!horizontal && GraphProps._f2af3_.Y > 0);
					}
					if(left) {
						_f2b08_ = "Y1";
						_f2b00_.description = "~ElectricValveActuation";
						_f2b00_._f2aec_ = true;
					} else {
						_f2b08_ = "Y2";
						_f2b00_.description = "~ElectricValveActuation";
						_f2b00_._f2aec_ = false;
					}
				} else if(this._f1d51_ == FTObject.MediumType.Pneumatic) {
					if(layer.name.ToUpper() == "EXTSUPL") _f2b08_ = "SEL";
					else if(layer.name.ToUpper() == "EXTSUPR") _f2b08_ = "SER";
					else if(layer.name.ToUpper() == "APNEUL") _f2b08_ = "PL";
					else if(layer.name.ToUpper() == "APNEUR") _f2b08_ = "PR";
					else if(layer.name.ToUpper() == "APNEUEML") _f2b08_ = "PL";
					else if(layer.name.ToUpper() == "APNEUEMR") _f2b08_ = "PR";
				} else if(this._f1d51_ == FTObject.MediumType.Hydraulic) {
					if(layer.name.ToUpper() == "EXTSUPL") _f2b08_ = "SEL";
					else if(layer.name.ToUpper() == "EXTSUPR") _f2b08_ = "SER";
					else if(layer.name.ToUpper() == "AHYDL") _f2b08_ = "HL";
					else if(layer.name.ToUpper() == "AHYDR") _f2b08_ = "HR";
					else if(layer.name.ToUpper() == "AHYDEML") _f2b08_ = "HL";
					else if(layer.name.ToUpper() == "AHYDEMR") _f2b08_ = "HR";
				} else if(this._f1d51_ == FTObject.MediumType._e1d6_) {
					if(string.IsNullOrEmpty(_f2b08_) && layer.name.ToUpper().StartsWith("AMECHL")) _f2b08_ = "ML";
					else if(string.IsNullOrEmpty(_f2b08_) && layer.name.ToUpper().StartsWith("AMECHR")) _f2b08_ = "MR";
				}
			}
			catch {
			}
		}
		
		// only approximately equal coordinates:
		public List<FTConnector> _f2b0f_(FTCircuit.ComponentList<FTComponent> comps) {
			// Returns the visible connectors of other components in the same _f2a23_ whose Origin
			// lies within 1 unit of this one's. The result is null, not empty, when nothing
			// matches or this connector is hidden. An exception returns whatever was collected
			// before it.
			List<FTConnector> term_list = null;
			if(GraphProps.visible) {
				PointD pos = this.Origin;
				try {
					foreach (FTComponent comp in comps) {
						if(comp != component && component._f2a23_ == comp._f2a23_) {
							foreach (FTConnector con in comp) {
								if(con.GraphProps.visible && FTCompare.Distance(pos, con.Origin) < 1) {
									if (term_list == null) term_list = new List<FTConnector>();
									term_list.Add(con);
								}
							}
						}
					}
				}
				catch {
				}
			}
			return term_list;
		}
		
		/// <summary>
		/// Same search against precomputed origins. Only the keys of con_map are used, and each
		/// must also be in origins_list; otherwise the lookup throws and the list gathered so far
		/// is returned.
		/// </summary>
		public List<FTConnector> _f2b0f_(Dictionary<FTConnector,FTComponent> con_map, Dictionary<FTConnector, PointD> origins_list) {
			List<FTConnector> term_list = null;
			if(GraphProps.visible) {
				PointD pos = this.Origin;
				try {
					foreach(FTConnector con in con_map.Keys) {
						if(con.GraphProps.visible && con.component != component && component._f2a23_ == con.component._f2a23_) {
							if(FTCompare.Distance(pos, origins_list[con]) < 1) {
								if (term_list == null) term_list = new List<FTConnector>();
								term_list.Add(con);
							}
						}
					}
				}
				catch {
				}
			}
			return term_list;
		}

		// approximately equal coordinates, consider only direction, not exact distance:
		public bool _f2a52_(FTCircuit.ComponentList<FTComponent> comps) {
			if(GraphProps.visible) {
				try {
					// Components whose objectType is the default value are ignored: such an owner
					// gives false, and such candidates are skipped. The first visible connector
					// within 1 unit gives true; hidden connectors, no match, or an exception give
					// false.
					if(component.objectType != default(ObjectType)) {
						PointD pos = this.Origin;
						foreach (FTComponent comp in comps) {
							if (comp != component && comp.objectType != default(ObjectType)) {
								if(component._f2a23_ == comp._f2a23_) {
									foreach (FTConnector con in comp) {
										if(con.GraphProps.visible && FTCompare.Distance(pos, con.Origin) < 1) {
											return true;
										}
									}
								}
							}
						}
					}
				}
				catch {
				}
			}
			return false;
		}
		
		// approximately equal coordinates, consider only direction, not exact distance:
		public bool HasConnectorAt(Dictionary<FTConnector,FTComponent> con_map, Dictionary<FTConnector, PointD> origins_list) {
			if(GraphProps.visible) {
				try {
					// Same rules as _f2a52_, but positions come from origins_list instead of
					// computing Origin for each candidate.
					if(component.objectType != default(ObjectType)) {
						PointD pos = this.Origin;
						foreach(FTConnector con in con_map.Keys) {
							if(con.GraphProps.visible && con.component != component && con.component.objectType != default(ObjectType)) {
								if(component._f2a23_ == con.component._f2a23_) {
									if(FTCompare.Distance(pos, origins_list[con]) < 1) {
										return true;
									}
								}
							}
						}
					}
				}
				catch {
				}
			}
			return false;
		}

		// approximately equal coordinates, consider only direction, not exact distance:
		public bool IsAt(FTConnector c_con) {
			// Unlike the searches above, this connector's own visibility and the identity of the
			// two components are not tested. A null argument or a missing component ends in the
			// catch and gives false.
			try {
				return c_con.GraphProps.visible && component._f2a23_ == c_con.component._f2a23_ 
				&& FTCompare.Distance(this.Origin, c_con.Origin) < 1;
			}
			catch {
			}
			return false;
		}

		/// <summary>
		/// Returns the first line point away from this connector, which _f2b13_ uses as its
		/// direction reference; unconnected connectors and exceptions give the component center. If
		/// this connector holds the line, the scan runs forward past points equal to their
		/// predecessor: [P, P, Q, R] gives Q. If the partner holds it, the scan runs backward from
		/// the end: [A, B, C, C] gives B. A result within 1.5 of the component center is replaced
		/// by the next point along, when one exists.
		/// </summary>
		public PointD _f2b11_() {
			try {
				if(this.connection != null) {
					PointD con_pos = component.GraphProps.center;
					if(this.line != null) {
						int i;
						for(i = 1; i < this.line.GraphProps.point.Count-1; i++) {
							if(FTCompare.AlmostEqual(this.line._f2678_(i), this.line._f2678_(i-1))) continue;
							break;
						}
						con_pos = this.line._f2678_(i);
						if(FTCompare.IsNear(component.GraphProps.center, con_pos, 1.5) && line.GraphProps.point.Count > i+1) con_pos = this.line._f2678_(i+1);
					} else if(this.connection.line != null) {
						int i;
						for(i = this.connection.line.GraphProps.point.Count-1;i > 1; i--) {
							if(FTCompare.AlmostEqual(this.connection.line._f2678_(i), this.connection.line._f2678_(i-1))) continue;
							break;
						}
						con_pos = this.connection.line._f2678_(i-1);
						if(FTCompare.IsNear(component.GraphProps.center, con_pos, 1.5) && i > 1) con_pos = this.connection.line._f2678_(i-2);
					}
					return con_pos;
				}
			}
			catch {
			}
			return component.GraphProps.center;
		}
		
		/// <summary>
		/// Encodes the direction from this connector's center to the neighbouring line point like a
		/// numeric keypad: 4 left, 6 right, 8 up and 2 down. It returns 5 when unconnected,
		/// coincident or failing. Both points are rounded to whole units first, and X is tested
		/// before Y, so a diagonal neighbour reports left or right. Example: center (100, 50) and
		/// neighbour (100, 80) give 2.
		/// </summary>
		public int _f2b13_() {
			try {
				if(this.connection != null) {
					PointD pos = this.Center;
					int x = (int)System.Math.Round(pos.X);
					int y = (int)System.Math.Round(pos.Y);
					PointD con_pos = this._f2b11_();
					int x2 = (int)System.Math.Round(con_pos.X);
					int y2 = (int)System.Math.Round(con_pos.Y);
					if(x2 < x) return 4; // left
					if(x2 > x) return 6; // right
					if(y2 < y) return 8; // up
					if(y2 > y) return 2; // down
				}
			}
			catch {
			}
			return 5;
		}

		/// <summary>
		/// Finds the terminal attached to a free connector. It needs exactly one connector within 1
		/// unit, on a component with the same GroupParent whose _f2ad8_ is 1. Every other case,
		/// including an existing connection, gives null.
		/// </summary>
		public FTComponent _f2b14_(FTCircuit.ComponentList<FTComponent> component_list) {
			if(this.connection != null) return null;
			List<FTConnector> found = _f2b0f_(component_list);
			if(found == null || found.Count != 1) return null;
			if(found[0].component.GroupParent != component.GroupParent) return null;
			if(found[0].component._f2ad8_ != 1) return null;
			return found[0].component;
		}

		/// <summary>
		/// Same rules, using the precomputed connector positions.
		/// </summary>
		public FTComponent _f2b14_(Dictionary<FTConnector,FTComponent> con_map, Dictionary<FTConnector, PointD> origins_list) {
			if(this.connection != null) return null;
			List<FTConnector> found = _f2b0f_(con_map, origins_list);
			if(found == null || found.Count != 1) return null;
			if(found[0].component.GroupParent != component.GroupParent) return null;
			if(found[0].component._f2ad8_ != 1) return null;
			return found[0].component;
		}
    
    /// <summary>
    /// Places terminal term at this connector and groups it with the component. The rotation is the
    /// component's plus a quarter-turn multiple that turns the terminal's own unrotated side c3 to
    /// face side con_pos: 180 when both sides are equal, 0 when they are opposite, and 90 or 270
    /// otherwise. Example: con_pos Left and c3 Right add 0; con_pos Top and c3 Top add 180. A group
    /// is created when the component has none, and the terminal joins it before _f2478_ is called.
    /// </summary>
    public void _f2b16_(FTCircuit.ComponentList<FTComponent> new_comps, FTComponent term, Pos con_pos) {
			FTComponent comp = this.component;
			double rot = comp.GraphProps.rotation;
			Pos c1 = con_pos;
			FTConnector c2 = term._f2adb_();
			Pos c3 = c2._f2b27_(false);
			if (c1 == Pos.Top) {
				if (c3 == Pos.Top) rot += 180;
				else if (c3 == Pos.Left) rot += 90;
				else if (c3 == Pos.Right) rot += 270;
				else rot += 0;
			} else if (c1 == Pos.Left) {
				if (c3 == Pos.Top) rot += 270;
				else if (c3 == Pos.Left) rot += 180;
				else if (c3 == Pos.Right) rot += 0;
				else rot += 90;
			} else if (c1 == Pos.Right) {
				if (c3 == Pos.Top) rot += 90;
				else if (c3 == Pos.Left) rot += 0;
				else if (c3 == Pos.Right) rot += 180;
				else rot += 270;
			} else {
				if (c3 == Pos.Top) rot += 0;
				else if (c3 == Pos.Left) rot += 270;
				else if (c3 == Pos.Right) rot += 90;
				else rot += 180;
			}
			if(c2 != null) {
				// The terminal connector's offset is scaled by the component's scale and rotated
				// by the new rotation. Subtracting it, plus half the terminal size minus the
				// connector's 5, puts that connector's box on this one. Example: if the rotation
				// leaves offset (0, 10) unchanged, a 20 by 20 terminal gets its origin at this
				// Origin plus (-5, -15).
				PointD offs = c2.GraphProps._f2af3_;
				double x = offs.X * comp.GraphProps._f0_;
				double y = offs.Y * comp.GraphProps._f1_;
				double dx = 
					FTObject.RotateCoordinate(1, rot, x, y);
				double dy = 
					FTObject.RotateCoordinate(0, rot, x, y);
				term.GraphProps._f0_ = comp.GraphProps._f0_;
				term.GraphProps._f1_ = comp.GraphProps._f1_;
				term.GraphProps.origin = this.Origin + new SizeD(
						-(dx + term.GraphProps.extent.Width/2-5), 
						-(dy + term.GraphProps.extent.Height/2-5));
			}
			term.GraphProps.rotation = rot;
			new_comps.Add(term);
			FTComponent group = comp.GroupParent;
			if(group == null) {
				group = new FTComponent(ObjectType._e134_);
				group.GraphProps.layer = comp.GraphProps.layer;
				new_comps.Add(group);
				comp.GroupParent = group;
				group.GroupChildren = new FTCircuit.ComponentList<FTComponent>(2, new_comps._f1dc5_);
				group.GroupChildren.Add(comp);
			}
			term.GroupParent = group;
			group.GroupChildren.Add(term);
			group._f2478_();
    }
    
    /// <summary>
    /// Same placement as _f2b16_, with additions for a component with a negative y scale: it adds a
    /// further 180 degrees and the angle is brought below 360. Afterwards the group takes the
    /// component's rotation and both scales. The whole method runs inside a try, so an exception is
    /// discarded and leaves whatever was already placed.
    /// </summary>
    public void AttachTerminalMirrored(FTCircuit.ComponentList<FTComponent> new_comps, FTComponent term, Pos con_pos) {
    	try {
  			FTComponent comp = this.component;
  			double rot = comp.GraphProps.rotation;
  			Pos c1 = con_pos;
  			FTConnector c2 = term._f2adb_();
  			Pos c3 = c2._f2b27_(false);
  			if (c1 == Pos.Top) {
  				if (c3 == Pos.Top) rot += 180;
  				else if (c3 == Pos.Left) rot += 90;
  				else if (c3 == Pos.Right) rot += 270;
  				else rot += 0;
  			} else if (c1 == Pos.Left) {
  				if (c3 == Pos.Top) rot += 270;
  				else if (c3 == Pos.Left) rot += 180;
  				else if (c3 == Pos.Right) rot += 0;
  				else rot += 90;
  			} else if (c1 == Pos.Right) {
  				if (c3 == Pos.Top) rot += 90;
  				else if (c3 == Pos.Left) rot += 0;
  				else if (c3 == Pos.Right) rot += 180;
  				else rot += 270;
  			} else {
  				if (c3 == Pos.Top) rot += 0;
  				else if (c3 == Pos.Left) rot += 270;
  				else if (c3 == Pos.Right) rot += 90;
  				else rot += 180;
  			}
  			if(c2 != null) {
  				PointD offs = c2.GraphProps._f2af3_;
  				double x = offs.X * comp.GraphProps._f0_;
  				double y = offs.Y * comp.GraphProps._f1_;
  				if(comp.GraphProps._f1_ < 0) {
  					rot += 180;  // mirrored vertically
  				}
  				while(rot >= 360) {
  					rot -= 360;
  				}
  				double dx = 
  					FTObject.RotateCoordinate(1, rot, x, y);
  				double dy = 
  					FTObject.RotateCoordinate(0, rot, x, y);
  				term.GraphProps._f0_ = comp.GraphProps._f0_;
  				term.GraphProps._f1_ = comp.GraphProps._f1_;
  				term.GraphProps.origin = this.Origin + new SizeD(
  						-(dx + term.GraphProps.extent.Width/2-5), 
  						-(dy + term.GraphProps.extent.Height/2-5));
  			}
  			term.GraphProps.rotation = rot;
  			new_comps.Add(term);
  			FTComponent group = comp.GroupParent;
  			if(group == null) {
  				group = new FTComponent(ObjectType._e134_);
  				group.GraphProps.layer = comp.GraphProps.layer;
  				new_comps.Add(group);
  				comp.GroupParent = group;
  				group.GroupChildren = new FTCircuit.ComponentList<FTComponent>(2, new_comps._f1dc5_);
  				group.GroupChildren.Add(comp);
  			}
  			term.GroupParent = group;
  			group.GroupChildren.Add(term);
  			group._f2478_();
  			group.GraphProps.rotation = component.GraphProps.rotation;
  			group.GraphProps._f0_ = component.GraphProps._f0_;
  			group.GraphProps._f1_ = component.GraphProps._f1_;
      }
      catch {
      }
    }

		/// <summary>
		/// Applies rotation and scale about center to each point in place. The general _f24cb_
		/// transform runs whenever rotation or either scale differs from identity; otherwise only
		/// RotateAt runs.
		/// </summary>
		private static void TransformPoints(PointD center, double rotation, double scale_x, double scale_y, PointD[] pts) {
			bool scaled = !FTCompare.IsZero(rotation) || !FTCompare.AlmostEqual(scale_x, 1f) || !FTCompare.AlmostEqual(scale_y, 1f);
			for(int i = 0; i < pts.Length; i++) {
				if(scaled) pts[i]._f24cb_(center, rotation, scale_x, scale_y);
				else pts[i].RotateAt(center, rotation);
			}
		}

		/// <summary>
		/// Draws a stop symbol at the connector center in screen space, which is Origin plus 5,
		/// scaled by zoom and shifted by offset. The symbol is a stem 5*zoom long from the center
		/// and a crossbar 8*zoom wide at its end, built before rotation and scale are applied
		/// around the center. Example: zoom 2 gives a 10-pixel stem and a 16-pixel bar.
		/// </summary>
		public void DrawStop(System.Drawing.Graphics g, System.Drawing.Pen pen, double rotation, double scale_x, double scale_y, double zoom, System.Drawing.PointF offset) {
			double x = (Origin.X + 5) * zoom + offset.X;
			double y = (Origin.Y + 5) * zoom + offset.Y;
			PointD center = new PointD(x, y);
			PointD[] pts = new PointD[] {
				new PointD(x, y + 5 * zoom),
				new PointD(x - 4 * zoom, y + 5 * zoom),
				new PointD(x + 4 * zoom, y + 5 * zoom)
			};
			TransformPoints(center, rotation, scale_x, scale_y, pts);
			FTComponent.ComponentGraphics.GraphicsLayer.Primitive.DrawLine(g, pen, center, pts[0]);
			FTComponent.ComponentGraphics.GraphicsLayer.Primitive.DrawLine(g, pen, pts[1], pts[2]);
		}

		/// <summary>
		/// Draws an exhaust triangle from the connector center: a base 10*zoom wide through the
		/// center and an apex 8*zoom beyond it, transformed the same way as DrawStop.
		/// </summary>
		public void DrawExhaust(System.Drawing.Graphics g, System.Drawing.Pen pen, double rotation, double scale_x, double scale_y, double zoom, System.Drawing.PointF offset) {
			double x = (Origin.X + 5) * zoom + offset.X;
			double y = (Origin.Y + 5) * zoom + offset.Y;
			PointD center = new PointD(x, y);
			PointD[] pts = new PointD[] {
				new PointD(x - 5 * zoom, y),
				new PointD(x + 5 * zoom, y),
				new PointD(x, y + 8 * zoom)
			};
			TransformPoints(center, rotation, scale_x, scale_y, pts);
			FTComponent.ComponentGraphics.GraphicsLayer.Primitive.DrawLine(g, pen, pts[0], pts[1]);
			FTComponent.ComponentGraphics.GraphicsLayer.Primitive.DrawLine(g, pen, pts[1], pts[2]);
			FTComponent.ComponentGraphics.GraphicsLayer.Primitive.DrawLine(g, pen, pts[2], pts[0]);
		}

		/// <summary>
		/// Draws a silencer starting at the connector center. It is a box 6*zoom wide and 12*zoom
		/// long, with three half-width ticks at 3, 6 and 9 alternating right, left and right, and a
		/// V from 1.5*zoom either side of the box end to a point 14.5*zoom from the center. The
		/// lines join points by index, so the order of pts must stay as listed.
		/// </summary>
		public void DrawSilencer(System.Drawing.Graphics g, System.Drawing.Pen pen, double rotation, double scale_x, double scale_y, double zoom, System.Drawing.PointF offset) {
			double x = (Origin.X + 5) * zoom + offset.X;
			double y = (Origin.Y + 5) * zoom + offset.Y;
			PointD center = new PointD(x, y);
			PointD[] pts = new PointD[] {
				new PointD(x - 3 * zoom, y),
				new PointD(x + 3 * zoom, y),
				new PointD(x - 3 * zoom, y + 12 * zoom),
				new PointD(x + 3 * zoom, y + 12 * zoom),
				new PointD(x, y + 3 * zoom),
				new PointD(x + 3 * zoom, y + 3 * zoom),
				new PointD(x - 3 * zoom, y + 6 * zoom),
				new PointD(x, y + 6 * zoom),
				new PointD(x, y + 9 * zoom),
				new PointD(x + 3 * zoom, y + 9 * zoom),
				new PointD(x - 1.5 * zoom, y + 12 * zoom),
				new PointD(x + 1.5 * zoom, y + 12 * zoom),
				new PointD(x, y + 14.5 * zoom)
			};
			TransformPoints(center, rotation, scale_x, scale_y, pts);
			FTComponent.ComponentGraphics.GraphicsLayer.Primitive.DrawLine(g, pen, pts[0], pts[1]);
			FTComponent.ComponentGraphics.GraphicsLayer.Primitive.DrawLine(g, pen, pts[0], pts[2]);
			FTComponent.ComponentGraphics.GraphicsLayer.Primitive.DrawLine(g, pen, pts[1], pts[3]);
			FTComponent.ComponentGraphics.GraphicsLayer.Primitive.DrawLine(g, pen, pts[2], pts[3]);
			FTComponent.ComponentGraphics.GraphicsLayer.Primitive.DrawLine(g, pen, pts[4], pts[5]);
			FTComponent.ComponentGraphics.GraphicsLayer.Primitive.DrawLine(g, pen, pts[6], pts[7]);
			FTComponent.ComponentGraphics.GraphicsLayer.Primitive.DrawLine(g, pen, pts[8], pts[9]);
			FTComponent.ComponentGraphics.GraphicsLayer.Primitive.DrawLine(g, pen, pts[10], pts[12]);
			FTComponent.ComponentGraphics.GraphicsLayer.Primitive.DrawLine(g, pen, pts[11], pts[12]);
		}

		public void Draw(System.Drawing.Graphics g, double zoom, System.Drawing.PointF offset) {
		}

		/// <summary>
		/// Copies the connector with MemberwiseClone, optionally under a fresh ID from
		/// SharedResources, and gives the copy its own GraphProps and _f2b00_. Original and copy
		/// point at each other through _f26ab_. The copy starts with no line, partner, component or
		/// layer, so it must be attached before Origin, Center or GetSide are used on it.
		/// </summary>
		public FTConnector Clone(bool new_id) {
			FTConnector con = (FTConnector)this.MemberwiseClone();
			if(new_id) con.ID = SharedResources._f25a8_;
			con.GraphProps = GraphProps.Clone();
			if(_f2b00_ != null) con._f2b00_ = _f2b00_.Clone();
			_f26ab_ = con;
			con._f26ab_ = this;
			con.line = null;
			con.connection = null;
			con.component = null;
			con.layer = null;
			return con;
		}

		/// <summary>
		/// Transforms the stored offset into the top-left of the connector's 10-unit box. It adds
		/// the layer offsets, applies the layer scale, rotates by the layer angle, adds the layer
		/// reference point, applies the component scale and rotates by the component angle. The
		/// result is then placed relative to the bounds center, minus 5. Example: with rotations
		/// leaving points unchanged, unit scales, zero layer offsets and reference, offset (10, 0)
		/// and bounds (100, 100, 40, 20) give (125, 105).
		/// </summary>
		public PointD CalcOrigin(double c_rot, double l_rot, double c_scale_x, double c_scale_y, double l_scale_x, double l_scale_y,
				double l_ref_x, double l_ref_y, double l_offs_x, double l_offs_y, RectangleD bounds) {
			double x = (GraphProps._f2af3_.X + l_offs_x) * l_scale_x;
			double y = (GraphProps._f2af3_.Y + l_offs_y) * l_scale_y;
			double lx = FTObject.RotateCoordinate(1, l_rot, x, y);
			double ly = FTObject.RotateCoordinate(0, l_rot, x, y);
			double cx = (lx + l_ref_x) * c_scale_x;
			double cy = (ly + l_ref_y) * c_scale_y;
			double rx = FTObject.RotateCoordinate(1, c_rot, cx, cy);
			double ry = FTObject.RotateCoordinate(0, c_rot, cx, cy);
			return new PointD(bounds.X + bounds.Width/2 + rx - 5, bounds.Y + bounds.Height/2 + ry - 5);
		}

		/// <summary>
		/// Current top-left of the connector box, using the component's rotation, scale and _f274e_
		/// bounds; component and layer must both be set.
		/// </summary>
		public PointD Origin {
			get {
				return CalcOrigin(component.GraphProps.rotation, layer.rotation, component.GraphProps._f0_, component.GraphProps._f1_,
					layer._f0_, layer._f1_, layer.reference_x, layer.reference_y, layer._f3dc_, layer._f3dd_, component.GraphProps._f274e_());
			}
		}

		/// <summary>
		/// Center of the connector box: Origin moved by half the extent, which is 5 units each way
		/// at the default size.
		/// </summary>
		public PointD Center {
			get {
				PointD pos = CalcOrigin(component.GraphProps.rotation, layer.rotation, component.GraphProps._f0_, component.GraphProps._f1_,
					layer._f0_, layer._f1_, layer.reference_x, layer.reference_y, layer._f3dc_, layer._f3dd_, component.GraphProps._f274e_());
				pos.Offset(GraphProps.extent.Width/2, GraphProps.extent.Height/2);
				return pos;
			}
		}

		/// <summary>
		/// Same transform, fed with the component's _f2718_, _f2715_, _f2716_ and _f2750_(0, 0, 1)
		/// bounds and the layer's _f286e_ and reference_y_before_move in place of the current
		/// values.
		/// </summary>
		public PointD _f2b1e_ {
			get {
				return CalcOrigin(component.GraphProps._f2718_, layer.rotation, component.GraphProps._f2715_, component.GraphProps._f2716_,
					layer._f0_, layer._f1_, layer._f286e_, layer.reference_y_before_move, layer._f3dc_, layer._f3dd_, component.GraphProps._f2750_(0, 0, 1));
			}
		}

		/// <summary>
		/// Classifies the connector as lying on the Left, Right, Top or Bottom edge of the
		/// component, or at Center. Components with the default objectType or _e133_ always give
		/// Center. Distances from the connector center to the four edges are rounded to whole
		/// units, and the nearer horizontal or vertical edge wins. With exact_edge, a connector
		/// more than 5 units from every edge is Center. With consider_macro_parent and the
		/// component flagged _f2a3f_, the bounds of the _f2a3b_ parent are used instead.
		/// </summary>
		public Pos GetSide(bool exact_edge, bool consider_macro_parent) {
			if(component.objectType == default(ObjectType)) return Pos.Center;
			if(component.objectType == ObjectType._e133_) return Pos.Center;
			FTComponent.ComponentGraphics.GraphicsLayer._c12f_ opts = new FTComponent.ComponentGraphics.GraphicsLayer._c12f_(true, true, true, true, true, true, true);
			opts._f2878_ = false;
			RectangleD bounds = component.GraphProps.GetRealExtent(opts);
			// Small components, under 11 on both axes, with nothing drawn in their first layer
			// fall back to the _f274e_ bounds.
			if(bounds.Width < 11 && bounds.Height < 11 && component.GraphProps.Layers != null && component.GraphProps.Layers.Length > 0 &&
				component.GraphProps.Layers[0].get_prim_count < 1) bounds = component.GraphProps._f274e_();
			PointD pt = Origin;
			// An arrow moves offset to its tip. The side is judged from the original stub end in
			// _f2af4_.
			if(_f2b05_) pt.Offset(GraphProps._f2af4_.X - GraphProps._f2af3_.X, GraphProps._f2af4_.Y - GraphProps._f2af3_.Y);
			// Origin is the box's top-left, so adding 5 moves the test point to the connector
			// center.
			pt.Offset(new PointD(5, 5));
			if(consider_macro_parent && component._f2a3f_) {
				FTComponent parent = component._f2a3b_();
				bounds = parent.GraphProps.GetRealExtent();
			}
			int left = (int)System.Math.Round(System.Math.Abs(pt.X - bounds.Left));
			int right = (int)System.Math.Round(System.Math.Abs(bounds.Left + bounds.Width - pt.X));
			int top = (int)System.Math.Round(System.Math.Abs(pt.Y - bounds.Top));
			int bottom = (int)System.Math.Round(System.Math.Abs(bounds.Top + bounds.Height - pt.Y));
			if(exact_edge && left > 5 && right > 5 && top > 5 && bottom > 5) return Pos.Center;
			// is_right is simply the opposite of is_left, so equal left and right distances give
			// Right.
			bool is_left = left < right;
			bool is_right = !is_left;
			bool is_top = top < bottom;
			int min_h = System.Math.Min(left, right);
			int min_v = System.Math.Min(top, bottom);
			// A tie between the nearest horizontal and vertical distances goes to left or right
			// only when the horizontal spread is larger and the point is not on the top edge.
			// Example: bounds 40 by 20 at (0,0) and point (0,0) give both minima 0 and 40 > 20,
			// but top is 0, so the result is Top. Point (0,10) has min_h 0 < min_v 10, so Left.
			if(min_h == min_v) {
				if(System.Math.Max(left, right) > System.Math.Max(top, bottom) && top != 0) is_top = false;
				else is_left = is_right = false;
			} else if(min_h < min_v) is_top = false;
			else is_left = is_right = false;
			if(is_left) return Pos.Left;
			if(is_right) return Pos.Right;
			if(is_top) return Pos.Top;
			return Pos.Bottom;
		}

		public Pos GetSide() {
			return GetSide(false, true);
		}

		/// <summary>
		/// Classifies the side as if the component were unrotated and unscaled. Rotation and scale
		/// are set to identity just for the GetSide call and then put back.
		/// </summary>
		public Pos _f2b27_(bool consider_macro_parent) {
			double rot = component.GraphProps.rotation;
			double scale_x = component.GraphProps._f0_;
			double scale_y = component.GraphProps._f1_;
			component.GraphProps.rotation = 0;
			component.GraphProps._f0_ = 1;
			component.GraphProps._f1_ = 1;
			Pos pos = GetSide(false, consider_macro_parent);
			component.GraphProps.rotation = rot;
			component.GraphProps._f0_ = scale_x;
			component.GraphProps._f1_ = scale_y;
			return pos;
		}

		/// <summary>
		/// Breaks the connection on both ends. The partner's line and link are cleared, then this
		/// connector's, so whichever end held the drawn line loses it. Returns false when there was
		/// no partner, leaving line untouched.
		/// </summary>
		public bool _f2b28_() {
			if(connection != null) {
				connection.line = null;
				connection.connection = null;
				connection = null;
				line = null;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Finds which directions around the component are still free of attached lines, for a
		/// connector whose side is Center. Each connector of the component is checked: a line it
		/// holds blocks the side its first segment leaves by, and otherwise the partner's line
		/// blocks the side its last segment arrives from. Example: first points (10, 10) then (10,
		/// 0) form a segment going up, so top becomes false. Lines with fewer than two points are
		/// ignored.
		/// </summary>
		public void _f2b29_(out bool top, out bool bottom, out bool left, out bool right) {
			top = true;
			bottom = true;
			left = true;
			right = true;
			foreach(FTConnector con in component) {
				if(con.line != null && con.line.GraphProps.point != null && con.line.GraphProps.point.Count > 1) {
					PointD p0 = con.line.Point(0);
					PointD p1 = con.line.Point(1);
					if(System.Math.Abs(p0.X - p1.X) < System.Math.Abs(p0.Y - p1.Y)) {
						if(p0.Y > p1.Y) top = false; else bottom = false;
					} else {
						if(p0.X > p1.X) left = false; else right = false;
					}
				} else {
					FTConnector other = con.connection;
					if(other != null && other.line != null && other.line.GraphProps.point != null && other.line.GraphProps.point.Count > 1) {
						int n = other.line.GraphProps.point.Count;
						PointD last = other.line.Point(n-1);
						PointD prev = other.line.Point(n-2);
						if(System.Math.Abs(last.X - prev.X) < System.Math.Abs(last.Y - prev.Y)) {
							if(prev.Y < last.Y) top = false; else bottom = false;
						} else {
							if(prev.X < last.X) left = false; else right = false;
						}
					}
				}
			}
		}

		/// <summary>
		/// Routes a new line from this connector to drop_con. It returns false only when an
		/// exception occurs, and returns true even when the preconditions fail and nothing is
		/// connected. On success both connectors point at each other and this connector holds the
		/// line, whose points are relative to this Origin.
		/// </summary>
		public bool Connect(SetStatusTextDelegate set_status, FTCircuit circ, FTConnector drop_con, bool drop_preview, FTLine line1, int sindex1,
				FTLine line2, int sindex2, System.Drawing.Color color, double thickness, LineStyle style, LineCapStyle start_cap, LineCapStyle end_cap,
				int layer_no, double extra_dist_grid) {
			try {
				bool retry = false;
				// The detour distance e used by every shape below is capped at 24.
				if(extra_dist_grid > 24) extra_dist_grid = 24;
				if(connection == null && drop_con != null && this != drop_con && drop_con._f2b0b_) {
					// A _e133_ target is always accepted; other targets are accepted only when no
					// other component's connector already sits at the drop point.
					if(drop_con.component.objectType == ObjectType._e133_ || !drop_con._f2a52_(circ.Components)) {
						FTComponent comp1 = component;
						FTComponent comp2 = drop_con.component;
						comp1.GraphProps._f2746_(this, false);
						comp2.GraphProps._f2746_(drop_con, false);
						FTComponent split = null;
						FTConnector split_con = null, split_partner = null, orig_drop = null;
						// Handles a drop onto a line, meaning a component with the default
						// objectType. The line's owner temporarily gets a clone of line2, and
						// _f269e_ is called with segment sindex2 and the drop point. When that
						// returns a component, its connector becomes the routing target; the block
						// at the end deletes it and restores line2, the old partner and the
						// dropped connector.
						if(comp2.objectType == default(ObjectType) && line2 != null && drop_con.component == comp2) {
							orig_drop = drop_con;
							PointD drop_center = drop_con.Center;
							split_con = line2.connector;
							split_partner = split_con.connection;
							split_con.line = line2.Clone(true, true);
							split_con.line.connector = split_con;
							split = split_con.line._f269e_(circ, sindex2, drop_center.X, drop_center.Y, color, thickness, style, FTComponent.ComponentGraphics.ConnectorStyle.None);
							if(split != null) {
								comp2 = split;
								drop_con = split._f2adb_();
								sindex2 = 0;
							}
						}
						Pos pos1 = GetSide();
						Pos pos2 = drop_con.GetSide();
						bool top1 = true, bottom1 = true, left1 = true, right1 = true;
						bool top2 = true, bottom2 = true, left2 = true, right2 = true;
						// A known side leaves only its own direction open; a Center side takes the
						// directions that _f2b29_ finds unused.
						if(pos1 == Pos.Center) _f2b29_(out top1, out bottom1, out left1, out right1);
						else {
							if(pos1 == Pos.Left) right1 = bottom1 = top1 = false;
							if(pos1 == Pos.Right) left1 = bottom1 = top1 = false;
							if(pos1 == Pos.Top) right1 = bottom1 = left1 = false;
							if(pos1 == Pos.Bottom) right1 = left1 = top1 = false;
						}
						if(pos2 == Pos.Center) drop_con._f2b29_(out top2, out bottom2, out left2, out right2);
						else {
							if(pos2 == Pos.Left) right2 = bottom2 = top2 = false;
							if(pos2 == Pos.Right) left2 = bottom2 = top2 = false;
							if(pos2 == Pos.Top) right2 = bottom2 = left2 = false;
							if(pos2 == Pos.Bottom) right2 = left2 = top2 = false;
						}
						// When the route starts from segment sindex1 of line1, that segment's
						// orientation is ruled out. A mostly vertical segment clears top and
						// bottom; any other segment clears left and right.
						if(line1 != null && sindex1 > 0) {
							if(System.Math.Abs(line1.Point(sindex1).X - line1.Point(sindex1-1).X) < System.Math.Abs(line1.Point(sindex1).Y - line1.Point(sindex1-1).Y)) top1 = bottom1 = false;
							else left1 = right1 = false;
						}
						if(line2 != null && sindex2 > 0) {
							if(System.Math.Abs(line2.Point(sindex2).X - line2.Point(sindex2-1).X) < System.Math.Abs(line2.Point(sindex2).Y - line2.Point(sindex2-1).Y)) top2 = bottom2 = false;
							else left2 = right2 = false;
						}
						// A Center side is resolved to face the other end when that direction is
						// open. Example: with drop_con on a Bottom side, this connector lower on
						// the canvas (larger Y) and top free, the side becomes Top.
						if(pos1 == Pos.Center) {
							if(pos2 == Pos.Bottom && Origin.Y > drop_con.Origin.Y && top1) pos1 = Pos.Top;
							if(pos2 == Pos.Top && Origin.Y < drop_con.Origin.Y && bottom1) pos1 = Pos.Bottom;
							if(pos2 == Pos.Left && Origin.X > drop_con.Origin.X && right1) pos1 = Pos.Right;
							if(pos2 == Pos.Right && Origin.X < drop_con.Origin.X && left1) pos1 = Pos.Left;
						}
						if(pos2 == Pos.Center) {
							if(pos1 == Pos.Bottom && Origin.Y < drop_con.Origin.Y && top2) pos2 = Pos.Top;
							if(pos1 == Pos.Top && Origin.Y > drop_con.Origin.Y && bottom2) pos2 = Pos.Bottom;
							if(pos1 == Pos.Left && Origin.X < drop_con.Origin.X && right2) pos2 = Pos.Right;
							if(pos1 == Pos.Right && Origin.X > drop_con.Origin.X && left2) pos2 = Pos.Left;
						}
						// Box relations then override the sides; the rules run in order, and each
						// later match overwrites earlier ones. Example: comp1 at (0,0), 20 wide
						// and 40 high, and comp2 at (50,30): comp1 lies fully left, giving
						// Right/Left. Then, if top2 is open, the diagonal rule gives Right/Top,
						// and if bottom1 and left2 are open, the next rule makes it Bottom/Left.
						double ox1 = comp1.GraphProps.origin.X, oy1 = comp1.GraphProps.origin.Y;
						double ox2 = comp2.GraphProps.origin.X, oy2 = comp2.GraphProps.origin.Y;
						if(ox1 + comp1.GraphProps.extent.Width < ox2 && right1 && left2) { pos1 = Pos.Right; pos2 = Pos.Left; }
						if(ox1 > ox2 + comp2.GraphProps.extent.Width && left1 && right2) { pos1 = Pos.Left; pos2 = Pos.Right; }
						if(oy1 + comp1.GraphProps.extent.Height < oy2 && bottom1 && top2) { pos1 = Pos.Bottom; pos2 = Pos.Top; }
						if(oy1 > oy2 + comp2.GraphProps.extent.Height && top1 && bottom2) { pos1 = Pos.Top; pos2 = Pos.Bottom; }
						if(ox1 < ox2 && oy1 < oy2 && right1 && top2) { pos1 = Pos.Right; pos2 = Pos.Top; }
						if(ox1 < ox2 && oy1 < oy2 && bottom1 && left2) { pos1 = Pos.Bottom; pos2 = Pos.Left; }
						if(ox1 < ox2 && oy1 > oy2 && right1 && bottom2) { pos1 = Pos.Right; pos2 = Pos.Bottom; }
						if(ox1 < ox2 && oy1 > oy2 && top1 && left2) { pos1 = Pos.Top; pos2 = Pos.Left; }
						if(ox1 > ox2 && oy1 < oy2 && left1 && top2) { pos1 = Pos.Left; pos2 = Pos.Top; }
						if(ox1 > ox2 && oy1 < oy2 && bottom1 && right2) { pos1 = Pos.Bottom; pos2 = Pos.Right; }
						if(ox1 > ox2 && oy1 > oy2 && left1 && bottom2) { pos1 = Pos.Left; pos2 = Pos.Bottom; }
						if(ox1 > ox2 && oy1 > oy2 && top1 && right2) { pos1 = Pos.Top; pos2 = Pos.Right; }
						// A side still at Center takes the last open direction in the order left,
						// right, top, bottom, so bottom wins when everything is open.
						if(pos1 == Pos.Center) {
							if(left1) pos1 = Pos.Left;
							if(right1) pos1 = Pos.Right;
							if(top1) pos1 = Pos.Top;
							if(bottom1) pos1 = Pos.Bottom;
						}
						if(pos2 == Pos.Center) {
							if(left2) pos2 = Pos.Left;
							if(right2) pos2 = Pos.Right;
							if(top2) pos2 = Pos.Top;
							if(bottom2) pos2 = Pos.Bottom;
						}
						FTLine new_line;
						List<RectangleD> obstacles;
						// At most two passes: the first builds the plain shape. If its LineCost
						// against the obstacles exceeds 40000, the loop runs once more with retry
						// set to build the alternative shape, then stops whatever that costs.
						while(true) {
							new_line = new FTLine();
							new_line.GraphProps.color = color;
							new_line.GraphProps.thickness = thickness;
							new_line.GraphProps.style = style;
							new_line.GraphProps.layer = layer_no;
							if(SharedResources._f24ff_(SharedResources._f24f9_.FluidDrawV6)) {
								new_line.GraphProps._f265c_ = start_cap;
								new_line.GraphProps._f265d_ = end_cap;
							}
							// The line is attached to this connector before routing because
							// _f249a_ and _f2b57_ read this.line.
							line = new_line;
							new_line.connector = this;
							// Points are relative to this Origin: the first is (0,0) and the last
							// is (dx, dy), the offset to drop_con's Origin.
							double x1 = Origin.X;
							double y1 = Origin.Y;
							double x2 = drop_con.Origin.X;
							double y2 = drop_con.Origin.Y;
							double dx = x2 - x1;
							double dy = y2 - y1;
							double e = extra_dist_grid;
							List<PointD> pts;
							// A drop straight onto a line target that was not split, outside
							// preview, gets one bend: vertical first for a Top or Bottom start,
							// horizontal first otherwise.
							if(split == null && drop_con.component.objectType == default(ObjectType) && !drop_preview) {
								pts = new List<PointD>(4);
								pts.Add(new PointD(0, 0));
								if(pos1 == Pos.Top || pos1 == Pos.Bottom) pts.Add(new PointD(0, dy));
								else pts.Add(new PointD(dx, 0));
								pts.Add(new PointD(dx, dy));
							} else if((pos1 == Pos.Bottom && pos2 == Pos.Top && y1 < y2) || (pos1 == Pos.Top && pos2 == Pos.Bottom && y1 > y2) ||
									(pos1 == Pos.Right && pos2 == Pos.Left && x1 > x2) || (pos1 == Pos.Left && pos2 == Pos.Right && x1 < x2)) {
								pts = new List<PointD>(6);
								pts.Add(new PointD(0, 0));
								double ex = 0;
								if(pos1 == Pos.Left) ex = -e;
								if(pos1 == Pos.Right) ex = e;
								if(ex != 0) pts.Add(new PointD(ex, 0));
								if(ex == 0 && retry) {
									double ey = pos1 == Pos.Bottom ? e : -e;
									pts.Add(new PointD(0, ey));
									pts.Add(new PointD(dx/2, ey));
									pts.Add(new PointD(dx/2, dy - ey));
									pts.Add(new PointD(dx, dy - ey));
								} else {
									pts.Add(new PointD(ex, dy/2));
									ex = dx;
									if(pos2 == Pos.Left) ex = dx - e;
									if(pos2 == Pos.Right) ex = dx + e;
									pts.Add(new PointD(ex, dy/2));
									if(ex != dx) pts.Add(new PointD(ex, dy));
								}
								pts.Add(new PointD(dx, dy));
							} else if((pos1 == Pos.Right && pos2 == Pos.Left && x1 < x2) || (pos1 == Pos.Left && pos2 == Pos.Right && x1 > x2) ||
									(pos1 == Pos.Bottom && pos2 == Pos.Top && y1 > y2) || (pos1 == Pos.Top && pos2 == Pos.Bottom && y1 < y2)) {
								pts = new List<PointD>(6);
								pts.Add(new PointD(0, 0));
								double ey = 0;
								if(pos1 == Pos.Top) ey = -e;
								if(pos1 == Pos.Bottom) ey = e;
								if(ey != 0) pts.Add(new PointD(0, ey));
								if(ey == 0 && retry) {
									double ex = pos1 == Pos.Right ? e : -e;
									pts.Add(new PointD(ex, 0));
									pts.Add(new PointD(ex, dy/2));
									pts.Add(new PointD(dx - ex, dy/2));
									pts.Add(new PointD(dx - ex, dy));
								} else {
									pts.Add(new PointD(dx/2, ey));
									ey = dy;
									if(pos2 == Pos.Top) ey = dy - e;
									if(pos2 == Pos.Bottom) ey = dy + e;
									pts.Add(new PointD(dx/2, ey));
									if(ey != dy) pts.Add(new PointD(dx, ey));
								}
								pts.Add(new PointD(dx, dy));
							} else if((pos1 == Pos.Top && pos2 == Pos.Left && y1 > y2 && x1 < x2) || (pos1 == Pos.Top && pos2 == Pos.Right && y1 > y2 && x1 > x2) ||
									(pos1 == Pos.Bottom && pos2 == Pos.Left && y1 < y2 && x1 < x2) || (pos1 == Pos.Bottom && pos2 == Pos.Right && y1 < y2 && x1 > x2)) {
								pts = new List<PointD>(5);
								pts.Add(new PointD(0, 0));
								if(retry) {
									pts.Add(new PointD(0, dy/2));
									pts.Add(new PointD(dx/2, dy/2));
									pts.Add(new PointD(dx/2, dy));
								} else pts.Add(new PointD(0, dy));
								pts.Add(new PointD(dx, dy));
							} else if((pos1 == Pos.Left && pos2 == Pos.Top && y1 < y2 && x1 > x2) || (pos1 == Pos.Right && pos2 == Pos.Top && y1 < y2 && x1 < x2) ||
									(pos1 == Pos.Left && pos2 == Pos.Bottom && y1 > y2 && x1 > x2) || (pos1 == Pos.Right && pos2 == Pos.Bottom && y1 > y2 && x1 < x2)) {
								pts = new List<PointD>(4);
								pts.Add(new PointD(0, 0));
								if(retry) {
									pts.Add(new PointD(dx/2, 0));
									pts.Add(new PointD(dx/2, dy/2));
									pts.Add(new PointD(dx, dy/2));
								} else pts.Add(new PointD(dx, 0));
								pts.Add(new PointD(dx, dy));
							} else if(pos1 == Pos.Left && pos2 == Pos.Left) {
								pts = new List<PointD>(4);
								double d = -e;
								pts.Add(new PointD(0, 0));
								if(retry) {
									pts.Add(new PointD(System.Math.Min(dx/2 + d, d), 0));
									pts.Add(new PointD(System.Math.Min(dx/2 + d, d), dy/2));
									if(x1 > x2) {
										pts.Add(new PointD(System.Math.Min(dx + d, d), dy/2));
										pts.Add(new PointD(System.Math.Min(dx + d, d), dy));
									} else {
										pts.Add(new PointD(dx/2 + d, dy/2));
										pts.Add(new PointD(dx/2 + d, dy));
									}
								} else {
									pts.Add(new PointD(System.Math.Min(dx + d, d), 0));
									pts.Add(new PointD(System.Math.Min(dx + d, d), dy));
								}
								pts.Add(new PointD(dx, dy));
							} else if(pos1 == Pos.Right && pos2 == Pos.Right) {
								pts = new List<PointD>(6);
								double d = e;
								pts.Add(new PointD(0, 0));
								if(retry) {
									pts.Add(new PointD(System.Math.Max(dx/2 + d, d), 0));
									pts.Add(new PointD(System.Math.Max(dx/2 + d, d), dy/2));
									if(x1 < x2) {
										pts.Add(new PointD(System.Math.Max(dx + d, d), dy/2));
										pts.Add(new PointD(System.Math.Max(dx + d, d), dy));
									} else {
										pts.Add(new PointD(dx/2 + d, dy/2));
										pts.Add(new PointD(dx/2 + d, dy));
									}
								} else {
									pts.Add(new PointD(System.Math.Max(dx + d, d), 0));
									pts.Add(new PointD(System.Math.Max(dx + d, d), dy));
								}
								pts.Add(new PointD(dx, dy));
							} else if(pos1 == Pos.Top && pos2 == Pos.Top) {
								pts = new List<PointD>(4);
								double d = -e;
								pts.Add(new PointD(0, 0));
								if(retry) {
									pts.Add(new PointD(0, System.Math.Min(dy/2 + d, d)));
									pts.Add(new PointD(dx/2, System.Math.Min(dy/2 + d, d)));
									if(y1 > y2) {
										pts.Add(new PointD(dx/2, System.Math.Min(dy + d, d)));
										pts.Add(new PointD(dx, System.Math.Min(dy + d, d)));
									} else {
										pts.Add(new PointD(dx/2, dy/2 + d));
										pts.Add(new PointD(dx, dy/2 + d));
									}
								} else {
									pts.Add(new PointD(0, System.Math.Min(dy + d, d)));
									pts.Add(new PointD(dx, System.Math.Min(dy + d, d)));
								}
								pts.Add(new PointD(dx, dy));
							} else if(pos1 == Pos.Bottom && pos2 == Pos.Bottom) {
								pts = new List<PointD>(4);
								double d = e;
								pts.Add(new PointD(0, 0));
								if(retry) {
									pts.Add(new PointD(0, System.Math.Max(dy/2 + d, d)));
									pts.Add(new PointD(dx/2, System.Math.Max(dy/2 + d, d)));
									if(y1 < y2) {
										pts.Add(new PointD(dx/2, System.Math.Max(dy + d, d)));
										pts.Add(new PointD(dx, System.Math.Max(dy + d, d)));
									} else {
										pts.Add(new PointD(dx/2, dy/2 + d));
										pts.Add(new PointD(dx, dy/2 + d));
									}
								} else {
									pts.Add(new PointD(0, System.Math.Max(dy + d, d)));
									pts.Add(new PointD(dx, System.Math.Max(dy + d, d)));
								}
								pts.Add(new PointD(dx, dy));
							} else if((pos1 == Pos.Left && (pos2 == Pos.Top || pos2 == Pos.Bottom) && x1 < x2) ||
									(pos1 == Pos.Right && (pos2 == Pos.Top || pos2 == Pos.Bottom) && x1 > x2) ||
									((pos1 == Pos.Right || pos1 == Pos.Left) && pos2 == Pos.Top && y1 > y2) ||
									((pos1 == Pos.Right || pos1 == Pos.Left) && pos2 == Pos.Bottom && y1 < y2)) {
								double ex = pos1 == Pos.Left ? -e : e;
								double ey = pos2 == Pos.Top ? -e : e;
								pts = new List<PointD>(4);
								pts.Add(new PointD(0, 0));
								pts.Add(new PointD(ex, 0));
								pts.Add(new PointD(ex, dy + ey));
								pts.Add(new PointD(dx, dy + ey));
								pts.Add(new PointD(dx, dy));
							} else if(((pos1 == Pos.Top || pos1 == Pos.Bottom) && pos2 == Pos.Left && x1 > x2) ||
									((pos1 == Pos.Top || pos1 == Pos.Bottom) && pos2 == Pos.Right && x1 < x2) ||
									((pos2 == Pos.Right || pos2 == Pos.Left) && pos1 == Pos.Top && y1 < y2) ||
									((pos2 == Pos.Right || pos2 == Pos.Left) && pos1 == Pos.Bottom && y1 > y2)) {
								double ey = pos1 == Pos.Top ? -e : e;
								double ex = pos2 == Pos.Left ? -e : e;
								pts = new List<PointD>(4);
								pts.Add(new PointD(0, 0));
								pts.Add(new PointD(0, ey));
								pts.Add(new PointD(dx + ex, ey));
								pts.Add(new PointD(dx + ex, dy));
								pts.Add(new PointD(dx, dy));
							} else if(!FTCompare.AlmostEqual(x1, x2)) {
								pts = new List<PointD>(4);
								pts.Add(new PointD(0, 0));
								if(pos1 == Pos.Top && y2 > y1) {
									pts.Add(new PointD(0, -e));
									pts.Add(new PointD(dx, -e));
								} else {
									pts.Add(new PointD(0, dy/2));
									pts.Add(new PointD(dx, dy/2));
								}
								pts.Add(new PointD(dx, dy));
							} else {
								pts = new List<PointD>(4);
								pts.Add(new PointD(0, 0));
								if(pos1 == Pos.Left && x2 > x1) {
									pts.Add(new PointD(-e, 0));
									pts.Add(new PointD(-e, dy));
								} else {
									pts.Add(new PointD(dx/2, 0));
									pts.Add(new PointD(dx/2, dy));
								}
								pts.Add(new PointD(dx, dy));
							}
							new_line.GraphProps.point = pts;
							// The link is set before the obstacles are gathered; each pass assigns
							// it again with the same values.
							connection = drop_con;
							drop_con.connection = this;
							if(comp1.objectType == ObjectType._e133_ && comp2.objectType == ObjectType._e133_) new_line._f2697_();
							// Obstacles come from the circuit for this connector's line; the
							// circuit ID is 0 when the component or its _f2a23_ is missing.
							long circ_id = (component != null && component._f2a23_ != null) ? component._f2a23_.ID : 0;
							obstacles = circ._f249a_(this, true, true, circ_id);
							if(retry) break;
							// The line is shifted to the connector center for scoring. Each unit
							// of obstacle overlap costs 1000, so a 200-unit line with 40 units of
							// overlap scores 40200 and triggers the retry.
							if(!(LineCost(new_line.GraphProps.point, new PointD(Origin.X + 5, Origin.Y + 5), obstacles) > 40000)) break;
							retry = true;
						}
						// Only a retried line goes through the obstacle router _f2b57_; a first
						// shape that is cheap enough is kept as built.
						if(retry) this._f2b57_(set_status, obstacles);
						// Undoes the temporary split: the split component is deleted, line2
						// returns to its owner and partner, and this connector is linked to the
						// connector originally dropped on, keeping the routed line.
						if(split != null) {
							circ.Delete(split);
							split_con.line = line2;
							split_con.connection = split_partner;
							split_partner.connection = split_con;
							connection = orig_drop;
							orig_drop.connection = this;
							line = new_line;
						}
					}
				}
				return true;
			} catch {
				return false;
			}
		}

		/// <summary>
		/// Links this connector to drop_con with a bare line holding the given points, if any, and
		/// returns that line. The preconditions match the other Connect plus both components being
		/// set; otherwise it returns null. With check_for_fixed_terminator set, _f2746_ is called
		/// on both components with false. If connect_only_if_no_fixed_terminator is also set, a
		/// true result from _f2746_ called with true on either side returns null before anything
		/// changes.
		/// </summary>
		public FTLine Connect(FTConnector drop_con, PointD[] points, bool check_for_fixed_terminator, bool connect_only_if_no_fixed_terminator) {
			if(connection == null && drop_con != null && this != drop_con && drop_con._f2b0b_) {
				FTComponent comp1 = component;
				FTComponent comp2 = drop_con.component;
				if(comp1 != null && comp2 != null) {
					if(check_for_fixed_terminator) {
						if(connect_only_if_no_fixed_terminator) {
							if(comp1.GraphProps._f2746_(this, true)) return null;
							if(comp2.GraphProps._f2746_(drop_con, true)) return null;
						}
						comp1.GraphProps._f2746_(this, false);
						comp2.GraphProps._f2746_(drop_con, false);
					}
					line = new FTLine();
					line.connector = this;
					if(points != null) line.GraphProps.point = new List<PointD>(points);
					connection = drop_con;
					drop_con.connection = this;
					return line;
				}
			}
			return null;
		}

		/// <summary>
		/// Reshapes the line after one of its ends moved by (dx, dy). Each call starts from the
		/// saved point copy _f265b_, so repeated calls during a drag do not accumulate. Nothing
		/// happens when either array has fewer than two points, and exceptions are discarded.
		/// </summary>
		public void _f2b39_(FTConnector c_gate, double dx, double dy) {
			try {
				if(line.GraphProps._f265b_ != null) {
					List<PointD> points = line.GraphProps.point;
					int count = points.Count;
					int n = line.GraphProps._f265b_.Length;
					if(count >= 2 && n >= 2) {
						PointD[] pts = (PointD[])line.GraphProps._f265b_.Clone();
						bool start_vertical = System.Math.Abs(pts[0].Y - pts[1].Y) > System.Math.Abs(pts[0].X - pts[1].X);
						bool end_vertical = System.Math.Abs(pts[n-1].Y - pts[n-2].Y) > System.Math.Abs(pts[n-1].X - pts[n-2].X);
						// This end moved: point 0 stays at the connector, and since the points are
						// relative to it, the other points shift by the opposite amount.
						if(c_gate == this) {
							// With a vertical first segment, a Y move just lengthens that segment,
							// and an X move shifts everything from the first horizontal segment
							// on. If there is no horizontal segment, a jog is inserted halfway
							// along the first segment. Example: points (0,0), (0,40) with dx 10
							// become (0,0), (0,20), (-10,20), (-10,40).
							if(start_vertical) {
								if(dy != 0) {
									for(int i = 1; i < n; i++) pts[i].Y -= dy;
								}
								if(dx != 0) {
									bool found = false;
									for(int i = 1; i < n; i++) {
										if(FTCompare.AlmostEqual(pts[i-1].Y, pts[i].Y)) found = true;
										if(found) pts[i].X -= dx;
									}
									if(!found) {
										double mid = (pts[0].Y + pts[1].Y) / 2;
										PointD[] ext = new PointD[n + 2];
										ext[0] = pts[0];
										ext[1] = new PointD(pts[0].X, mid);
										ext[2] = new PointD(pts[1].X - dx, mid);
										for(int i = 1; i < n; i++) {
											ext[i+2].X = pts[i].X - dx;
											ext[i+2].Y = pts[i].Y;
										}
										points.Clear();
										points.AddRange(ext);
										return;
									}
								}
							} else {
								// Horizontal first segment: the same steps with the axes swapped.
								if(dx != 0) {
									for(int i = 1; i < n; i++) pts[i].X -= dx;
								}
								if(dy != 0) {
									bool found = false;
									for(int i = 1; i < n; i++) {
										if(FTCompare.AlmostEqual(pts[i-1].X, pts[i].X)) found = true;
										if(found) pts[i].Y -= dy;
									}
									if(!found) {
										double mid = (pts[0].X + pts[1].X) / 2;
										PointD[] ext = new PointD[n + 2];
										ext[0] = pts[0];
										ext[1] = new PointD(mid, pts[0].Y);
										ext[2] = new PointD(mid, pts[1].Y - dy);
										for(int i = 1; i < n; i++) {
											ext[i+2].X = pts[i].X;
											ext[i+2].Y = pts[i].Y - dy;
										}
										points.Clear();
										points.AddRange(ext);
										return;
									}
								}
							}
							points.Clear();
							points.AddRange(pts);
						} else {
							// The partner end moved: the last point shifts by +dx or +dy along the
							// last segment, and the cross move shifts the points from the last
							// segment running across it onward. Without such a segment, the jog
							// goes into the first segment and every later point shifts.
							if(end_vertical) {
								if(dy != 0) pts[n-1].Y += dy;
								if(dx != 0) {
									bool found = false;
									int index = -1;
									for(int i = n-1; i > 0; i--) {
										if(FTCompare.AlmostEqual(pts[i-1].Y, pts[i].Y)) {
											found = true;
											index = i;
											break;
										}
									}
									if(found) {
										for(int i = n-1; i >= index; i--) pts[i].X += dx;
									} else {
										double mid = (pts[0].Y + pts[1].Y) / 2;
										PointD[] ext = new PointD[n + 2];
										ext[0] = pts[0];
										ext[1] = new PointD(pts[0].X, mid);
										ext[2] = new PointD(pts[1].X + dx, mid);
										for(int i = 1; i < n; i++) {
											ext[i+2].X = pts[i].X + dx;
											ext[i+2].Y = pts[i].Y;
										}
										points.Clear();
										points.AddRange(ext);
										return;
									}
								}
							} else {
								if(dx != 0) pts[n-1].X += dx;
								if(dy != 0) {
									bool found = false;
									int index = -1;
									for(int i = n-1; i > 0; i--) {
										if(FTCompare.AlmostEqual(pts[i-1].X, pts[i].X)) {
											found = true;
											index = i;
											break;
										}
									}
									if(found) {
										for(int i = n-1; i >= index; i--) pts[i].Y += dy;
									} else {
										double mid = (pts[0].X + pts[1].X) / 2;
										PointD[] ext = new PointD[n + 2];
										ext[0] = pts[0];
										ext[1] = new PointD(mid, pts[0].Y);
										ext[2] = new PointD(mid, pts[1].Y + dy);
										for(int i = 1; i < n; i++) {
											ext[i+2].X = pts[i].X;
											ext[i+2].Y = pts[i].Y + dy;
										}
										points.Clear();
										points.AddRange(ext);
										return;
									}
								}
							}
							points.Clear();
							points.AddRange(pts);
						}
					}
				}
			} catch {
			}
		}
		
		/// <summary>
		/// Converts double points to PointF for System.Drawing's DrawLines, which needs at least
		/// two points.
		/// </summary>
		public static void DrawLines(System.Drawing.Graphics e, System.Drawing.Pen pen, PointD[] pointsd) {
			System.Drawing.PointF[] pointsf = new System.Drawing.PointF[pointsd.Length];
			for(int i = 0; i < pointsd.Length; i++) {
				pointsf[i].X = (float)pointsd[i].X;
				pointsf[i].Y = (float)pointsd[i].Y;
			}
			e.DrawLines(pen, pointsf);
		}
		
		public static void DrawRectangles(System.Drawing.Graphics e, System.Drawing.Pen pen, RectangleD[] rects) {
			System.Drawing.RectangleF[] bounds = new System.Drawing.RectangleF[rects.Length];
			for(int i = 0; i < bounds.Length; i++) {
				bounds[i] = new System.Drawing.RectangleF((float)rects[i].X, (float)rects[i].Y,
						(float)rects[i].Width, (float)rects[i].Height);
			}
			e.DrawRectangles(pen, bounds);
		}

    /// <summary>
    /// Per-point hash mixing both truncated coordinates with the point's index, so the route hash
    /// depends on where each point sits in the array.
    /// </summary>
    private static int PointHash(double x, double y, int i) {
      return (int)x << i ^ ((int)y << i) + i + 1;
    }
		
		/// <summary>
		/// XOR of PointHash over all points. Because XOR undoes itself, the HashMove helpers can
		/// update this value for a moved point by XORing out the old point's hash and XORing in the
		/// new one.
		/// </summary>
		private unsafe static int ArrayHash(PointD* darray, int len) {
		  int ic = 0;
		  for(int i = 0; i < len; i++) {
		    ic = ic ^ PointHash(darray[i].X, darray[i].Y, i);
		  }
		  return ic;
		}
		
		/// <summary>
		/// Cost of one segment: its length on its main axis plus 1000 times IntersectsWith for each
		/// obstacle. Example: (0,0)-(100,0) against a rectangle at (40,-10) sized 20 by 20 crosses
		/// it fully, scores 20 - 5 = 15, and costs 100 + 15000 = 15100.
		/// </summary>
		private unsafe static double LineCost(Segment line, RectangleD* rects, int rect_count) {
      double t = FTCompare.AlmostEqual(line.p1.Y, line.p2.Y) ? System.Math.Abs(line.p1.X - line.p2.X) : System.Math.Abs(line.p1.Y - line.p2.Y);
      for(int j = 0; j < rect_count; j++) {
        RectangleD rect = rects[j];
        t += IntersectsWith(rect, line) * 1000;
      }
      return t;
		}
		
		/// <summary>
		/// Total cost of a polyline: the sum of its segment costs, computed as in the Segment
		/// overload.
		/// </summary>
		private unsafe static double LineCost(PointD* p_array, int array_len, RectangleD* rects, int rect_count) {
      double r = 0;
      double pxx = p_array[0].X;
      double pyy = p_array[0].Y;
      for(int i = 1; i < array_len; i++) {
        double pxx2 = p_array[i].X;
        double pyy2 = p_array[i].Y;
        Segment line = new Segment(new PointD(pxx, pyy), new PointD(pxx2, pyy2));
        double t = FTCompare.AlmostEqual(pyy, pyy2) ? System.Math.Abs(pxx - pxx2) : System.Math.Abs(pyy - pyy2);
        r += t;
        // test for collision with rectangles:
        for(int j = 0; j < rect_count; j++) {
          RectangleD rect = rects[j];
          r += IntersectsWith(rect, line) * 1000;
        }
        pxx = pxx2;
        pyy = pyy2;
      }
      return r;
		}
		
		/// <summary>
		/// Same sum for list points shifted by offset; Connect uses it to score a new line placed
		/// at the connector center.
		/// </summary>
		private static double LineCost(List<PointD> p_array, PointD offset, List<RectangleD> rects) {
      double r = 0;
      double pxx = offset.X + p_array[0].X;
      double pyy = offset.Y + p_array[0].Y;
      for(int i = 1; i < p_array.Count; i++) {
        double pxx2 = offset.X + p_array[i].X;
        double pyy2 = offset.Y + p_array[i].Y;
        Segment line = new Segment(new PointD(pxx, pyy), new PointD(pxx2, pyy2));
        double t = FTCompare.AlmostEqual(pyy, pyy2) ? System.Math.Abs(pxx - pxx2) : System.Math.Abs(pyy - pyy2);
        r += t;
        // test for collision with rectangles:
        for(int j = 0; j < rects.Count; j++) {
          RectangleD rect = rects[j];
          r += IntersectsWith(rect, line) * 1000;
        }
        pxx = pxx2;
        pyy = pyy2;
      }
      return r;
		}

		/// <summary>
		/// Inclusive bounds test: points on an edge count as inside.
		/// </summary>
		private static bool Contains(RectangleD rect, double x, double y) {
      if(x < rect.X || x > rect.X + rect.Width) return false;
      if(y < rect.Y || y > rect.Y + rect.Height) return false;
      return true;
		}

		private static double IntersectsWith(RectangleD rect, Segment l) {
			return IntersectsWith(rect, l.p1.X, l.p1.Y, l.p2.X, l.p2.Y);
		}
		
		/// <summary>
		/// Scores how far an axis-parallel segment runs inside a rectangle. A segment counts as
		/// vertical when x1 equals x2 and as horizontal otherwise, and it scores only when its
		/// fixed coordinate lies strictly inside, so a segment on an edge scores 0. The score is
		/// the overlap length, or the rectangle's size minus 5 when the segment spans it
		/// completely; a zero-length segment strictly inside scores 1. Example: x 5 from y 0 to 30
		/// against (0, 20, 10, 40) scores 10.
		/// </summary>
		private static double IntersectsWith(RectangleD rect, double x1, double y1, double x2, double y2) {
			if(FTCompare.AlmostEqual(x1, x2)) { // vertical:
        if(FTCompare.AlmostEqual(y1, y2) && x1-0 > rect.X && x1+0 < rect.X + rect.Width &&
          y1-0 > rect.Y && y1+0 < rect.Y + rect.Height) return 1;
        if(x1-0 > rect.X && x1+0 < rect.X + rect.Width) { double low = System.Math.Min(y1, y2);
          double deeplen = System.Math.Max(y1, y2);
          if(deeplen <= rect.Y || low >= rect.Y + rect.Height) return 0;
          if(low <= rect.Y && deeplen >= rect.Y + rect.Height) return rect.Height-5;
          if(low <= rect.Y && deeplen >= rect.Y) return deeplen - rect.Y;
          if(low <= rect.Y + rect.Height && deeplen >= rect.Y + rect.Height) return rect.Y + rect.Height - low;
          return deeplen - low;
        }
			} else { // horizontal:
        if(y1-0 > rect.Y && y1+0 < rect.Y + rect.Height) { double low = System.Math.Min(x1, x2);
          double deeplen = System.Math.Max(x1, x2);
          if(deeplen <= rect.X || low >= rect.X + rect.Width) return 0;
          if(low <= rect.X && deeplen >= rect.X + rect.Width) return rect.Width-5;
          if(low <= rect.X && deeplen >= rect.X) return deeplen - rect.X;
          if(low <= rect.X + rect.Width && deeplen >= rect.X + rect.Width) return rect.X + rect.Width - low;
          return deeplen - low;
        }
			}
			return 0;
		}
		
		/// <summary>
		/// Pushes x left past obstacles containing (x, y): each such rectangle moves x to 8 units
		/// left of its left edge, and the scan continues with the new x. The rectangles are sorted
		/// by descending left edge (LeftComparer), so the binary search first skips part of the
		/// leading run that starts right of x.
		/// </summary>
		private unsafe static double MoveLeft(RectangleD* rects, int rect_count, double x, double y) {
      int left = 0;
      int right = rect_count - 1;
      int mid;  
      while(right - left > 1) {
        mid = (left + right) / 2;
        if(rects[left].X > x && rects[mid].X > x) {left = mid;} else {right = mid;}
      }
      bool repeat = true;
      while(repeat) {
        repeat = false;
        for(int j = left; j < rect_count; j++) {
          RectangleD rect = rects[j];
          if(Contains(rect, x, y)) x = rect.X - 8;
        }
      }
      return x;
		}
		
		/// <summary>
		/// Mirror of MoveLeft: x moves to 8 right of each containing rectangle's right edge,
		/// scanning rectangles sorted by ascending right edge.
		/// </summary>
		private unsafe static double MoveRight(RectangleD* rects, int rect_count, double x, double y) {
      int left = 0;
      int right = rect_count - 1;
      int mid;  
      while(right - left > 1) {
        mid = (left + right) / 2;
        if(rects[left].X < x && rects[mid].X < x) {left = mid;} else {right = mid;}
      }
      bool repeat = true;
      while(repeat) {
        repeat = false;
        for(int j = left; j < rect_count; j++) {
          RectangleD rect = rects[j];
          if(Contains(rect, x, y)) x = rect.X + rect.Width + 8;
        }
      }
      return x;
		}
		
		/// <summary>
		/// Vertical counterpart: y moves to 8 above each containing rectangle, scanning rectangles
		/// sorted by descending top.
		/// </summary>
		private unsafe static double MoveUp(RectangleD* rects, int rect_count, double x, double y) {
      int left = 0;
      int right = rect_count - 1;
      int mid;  
      while(right - left > 1) {
        mid = (left + right) / 2;
        if(rects[left].Y > y && rects[mid].Y > y) {left = mid;} else {right = mid;}
      }
      bool repeat = true;
      while(repeat) {
        repeat = false;
        for(int j = left; j < rect_count; j++) {
          RectangleD rect = rects[j];
          if(Contains(rect, x, y)) y = rect.Y - 8;
        }
      }
      return y;
		}
		
		/// <summary>
		/// y moves to 8 below each containing rectangle, scanning rectangles sorted by ascending
		/// bottom.
		/// </summary>
		private unsafe static double MoveDown(RectangleD* rects, int rect_count, double x, double y) {
      int left = 0;
      int right = rect_count - 1;
      int mid;  
      while(right - left > 1) {
        mid = (left + right) / 2;
        if(rects[left].Y < y && rects[mid].Y < y) {left = mid;} else {right = mid;}
      }
      bool repeat = true;
      while(repeat) {
        repeat = false;
        for(int j = left; j < rect_count; j++) {
          RectangleD rect = rects[j];
          if(Contains(rect, x, y)) y = rect.Y + rect.Height + 8;
        }
      }
      return y;
		}

		/// <summary>
		/// Segment form of MoveLeft: a vertical segment at x from y1 to y2 moves left of every
		/// rectangle it overlaps by more than 5 units, so a slight overlap is tolerated.
		/// </summary>
		private unsafe static double MoveLeft(RectangleD* rects, int rect_count, double x, double y1, double y2) {
      int left = 0;
      int right = rect_count - 1;
      int mid;  
      while(right - left > 1) {
        mid = (left + right) / 2;
        if(rects[left].X > x && rects[mid].X > x) {left = mid;} else {right = mid;}
      }
      bool repeat = true;
      while(repeat) {
        repeat = false;
        for(int j = left; j < rect_count; j++) {
          RectangleD rect = rects[j];
          if(IntersectsWith(rect, x, y1, x, y2) > 5) x = rect.X - 8;
        }
      }
      return x;
		}
		
		/// <summary>
		/// Segment form of MoveRight, with the same 5-unit tolerance.
		/// </summary>
		private unsafe static double MoveRight(RectangleD* rects, int rect_count, double x, double y1, double y2) {
      int left = 0;
      int right = rect_count - 1;
      int mid;  
      while(right - left > 1) {
        mid = (left + right) / 2;
        if(rects[left].X < x && rects[mid].X < x) {left = mid;} else {right = mid;}
      }
      bool repeat = true;
      while(repeat) {
        repeat = false;
        for(int j = left; j < rect_count; j++) {
          RectangleD rect = rects[j];
          if(IntersectsWith(rect, x, y1, x, y2) > 5) x = rect.X + rect.Width + 8;
        }
      }
      return x;
		}
		
		/// <summary>
		/// Segment form of MoveUp for a horizontal segment from x1 to x2 at y.
		/// </summary>
		private unsafe static double MoveUp(RectangleD* rects, int rect_count, double x1, double x2, double y) {
      int left = 0;
      int right = rect_count - 1;
      int mid;  
      while(right - left > 1) {
        mid = (left + right) / 2;
        if(rects[left].Y > y && rects[mid].Y > y) {left = mid;} else {right = mid;}
      }
      bool repeat = true;
      while(repeat) {
        repeat = false;
        for(int j = left; j < rect_count; j++) {
          RectangleD rect = rects[j];
          if(IntersectsWith(rect, x1, y, x2, y) > 5) y = rect.Y - 8;
        }
      }
      return y;
		}
		
		/// <summary>
		/// Segment form of MoveDown for a horizontal segment from x1 to x2 at y.
		/// </summary>
		private unsafe static double MoveDown(RectangleD* rects, int rect_count, double x1, double x2, double y) {
      int left = 0;
      int right = rect_count - 1;
      int mid;  
      while(right - left > 1) {
        mid = (left + right) / 2;
        if(rects[left].Y < y && rects[mid].Y < y) {left = mid;} else {right = mid;}
      }
      bool repeat = true;
      while(repeat) {
        repeat = false;
        for(int j = left; j < rect_count; j++) {
          RectangleD rect = rects[j];
          if(IntersectsWith(rect, x1, y, x2, y) > 5) y = rect.Y + rect.Height + 8;
        }
      }
      return y;
		}
		
		/// <summary>
		/// Cost after moving point i to new_x. The two segments touching point i are taken out of
		/// the running cost, the point is moved in place, and the segments are scored again. The
		/// array keeps the move, so the caller must restore it; i needs neighbours on both sides.
		/// </summary>
		private unsafe static double CostMoveX(PointD* p_array, RectangleD* rects, int rect_count, double cost,
				int i, double new_x) {
			double r = cost
        - LineCost(new Segment(p_array[i], p_array[i-1]), rects, rect_count)
        - LineCost(new Segment(p_array[i], p_array[i+1]), rects, rect_count);
      p_array[i].X = new_x;
      r += LineCost(new Segment(p_array[i], p_array[i-1]), rects, rect_count)
          + LineCost(new Segment(p_array[i], p_array[i+1]), rects, rect_count);
      return r;
		}
		
		/// <summary>
		/// Hash of the array after moving point i to new_x, computed without a full pass: the old
		/// term is XORed out and the new one XORed in.
		/// </summary>
		private unsafe static int HashMoveX(PointD* p_array, int i, double new_x, int hash) {
			hash ^= PointHash(p_array[i].X, p_array[i].Y, i);
			hash ^= PointHash(new_x, p_array[i].Y, i);
			return hash;
		}
		
		/// <summary>
		/// Same incremental update for a Y move of point i.
		/// </summary>
		private unsafe static double CostMoveY(PointD* p_array, RectangleD* rects, int rect_count, double cost,
				int i, double new_y) {
			double r = cost
        - LineCost(new Segment(p_array[i], p_array[i-1]), rects, rect_count)
        - LineCost(new Segment(p_array[i], p_array[i+1]), rects, rect_count);
      p_array[i].Y = new_y;
      r += LineCost(new Segment(p_array[i], p_array[i-1]), rects, rect_count)
          + LineCost(new Segment(p_array[i], p_array[i+1]), rects, rect_count);
			return r;
		}
		
		private unsafe static int HashMoveY(PointD* p_array, int i, double new_y, int hash) {
			hash ^= PointHash(p_array[i].X, p_array[i].Y, i);
			hash ^= PointHash(p_array[i].X, new_y, i);
			return hash;
		}
		
		/// <summary>
		/// Moves points i and i-1 together to new_x, shifting the segment between them sideways so
		/// both stay aligned with their other neighbours; the three segments touching them are
		/// rescored. Requires i of at least 2.
		/// </summary>
		private unsafe static double CostMoveX2(PointD* p_array, RectangleD* rects, int rect_count, double cost,
				int i, double new_x) {
			double r = cost
        - LineCost(new Segment(p_array[i], p_array[i-1]), rects, rect_count)
        - LineCost(new Segment(p_array[i-1], p_array[i-2]), rects, rect_count)
        - LineCost(new Segment(p_array[i], p_array[i+1]), rects, rect_count);
      p_array[i].X = p_array[i-1].X = new_x;
      r += LineCost(new Segment(p_array[i], p_array[i-1]), rects, rect_count)
          + LineCost(new Segment(p_array[i-1], p_array[i-2]), rects, rect_count)
          + LineCost(new Segment(p_array[i], p_array[i+1]), rects, rect_count);
			return r;
		}
		
		/// <summary>
		/// Hash update for both points i and i-1 moved to new_x, matching CostMoveX2.
		/// </summary>
		private unsafe static int HashMoveX2(PointD* p_array, int i, double new_x, int hash) {
			hash ^= PointHash(p_array[i].X, p_array[i].Y, i);
			hash ^= PointHash(p_array[i-1].X, p_array[i-1].Y, i-1);
			hash ^= PointHash(new_x, p_array[i].Y, i);
			hash ^= PointHash(new_x, p_array[i-1].Y, i-1);
			return hash;
		}
		
		private unsafe static double CostMoveY2(PointD* p_array, RectangleD* rects, int rect_count, double cost,
				int i, double new_y) {
			double r = cost
        - LineCost(new Segment(p_array[i], p_array[i-1]), rects, rect_count)
        - LineCost(new Segment(p_array[i-1], p_array[i-2]), rects, rect_count)
        - LineCost(new Segment(p_array[i], p_array[i+1]), rects, rect_count);
      p_array[i].Y = p_array[i-1].Y = new_y;
      r += LineCost(new Segment(p_array[i], p_array[i-1]), rects, rect_count)
          + LineCost(new Segment(p_array[i-1], p_array[i-2]), rects, rect_count)
          + LineCost(new Segment(p_array[i], p_array[i+1]), rects, rect_count);
			return r;
		}
		
		private unsafe static int HashMoveY2(PointD* p_array, int i, double new_y, int hash) {
			hash ^= PointHash(p_array[i].X, p_array[i].Y, i);
			hash ^= PointHash(p_array[i-1].X, p_array[i-1].Y, i-1);
			hash ^= PointHash(p_array[i].X, new_y, i);
			hash ^= PointHash(p_array[i-1].X, new_y, i-1);
			return hash;
		}

    /// <summary>
    /// Marks each grid cell whose padded area the segment touches. The cell geometry (10000/8 =
    /// 1250, padding 2 and 4) must match the grid built in _f2b57_.
    /// </summary>
    private unsafe static void FlagGridCells(Segment line, RectangleD** rect_grid, bool* rects_flag) {
			int width = 10000;
			int height = 10000;
      int ii = 0;
      for(int i = 0; i < 8; i++) {
        for(int j = 0; j < 8; j++) {
          ii = i + 8 * j;
          bool used = rect_grid[ii] != null;
          // Cells with no obstacle list are never flagged, so Route never scans them.
          if(used) {
            RectangleD rect = new RectangleD(
                i * width / 8 - 2, 
                j * height / 8 - 2,
                width / 8 + 4,
                height / 8 + 4);
            if(IntersectsWith(rect, line) > 0) {
              rects_flag[ii] = true;
            }
          }
        }
      }
		}

		/// <summary>
		/// Depth-first search for a cheaper route. From index start it first recurses with the
		/// point unchanged. Then, for each later segment that overlaps an obstacle in a flagged
		/// grid cell, it tries moving the segment's end point, or the whole segment, past the
		/// obstacle on either side, recursing from the next point and restoring the array
		/// afterwards. Finished routes are recorded in done by hash, and the cheapest is copied to
		/// p_best_points; best_res carries its cost out.
		/// </summary>
		private unsafe static double Route(PointD* p_array, int array_len, int start, RectangleD* rects, int rect_count,
				int rek, VisitedTable done, bool try_swap, ref double best_res, PointD* p_best_points, double cost,
				int p_hash, RectangleD** rect_grid, RectangleD* p_sorted_rects_left, RectangleD* p_sorted_rects_right, int lr_rect_count,
				RectangleD* p_sorted_rects_top, RectangleD* p_sorted_rects_bottom, int tb_rect_count) {
      // A cost under 1 counts as perfect and ends the search at once; a caller receiving it
      // returns 0 without trying further moves.
      if(cost < 1) return cost;
			// More than 10 levels of nesting gives a prohibitive cost, so that branch is
			// abandoned.
			if(rek > 10) return 1000000;
      // Fewer than two points left from start means the route is complete: its hash is recorded,
      // and it replaces the best route when cheaper.
      if(array_len - start < 2) {
        if(!done.ContainsKey(p_hash)) done.Add(p_hash, cost);
        if(cost < best_res) {
    			best_res = cost;
          for(int i = 0; i < array_len; i++) p_best_points[i] = p_array[i];
        }
        return cost;
      }
  		// Leaving point start unchanged is tried only for configurations not yet recorded.
  		if(!done.ContainsKey(p_hash)) {
        if(Route(p_array, array_len, start+1, rects, rect_count, rek+1, done, true, ref best_res, p_best_points, cost, p_hash, rect_grid, p_sorted_rects_left, p_sorted_rects_right, lr_rect_count,
    				p_sorted_rects_top, p_sorted_rects_bottom, tb_rect_count) < 1) return 0;
  		}
  		
  		int removed = 0;
  		
      for(int i = start; i < array_len-1; i++) {
        // For i = 1 there is no point before i-1, so p0 is a dummy and both prev flags are false.
        PointD p0 = i > 1 ? p_array[i-2] : new PointD(0,0);
        PointD p1 = p_array[i-1];
    		PointD p = p_array[i];
    		PointD p2 = p_array[i+1];
    		// Orientation uses exact equality, so only exactly axis-aligned segments qualify for
    		// moves.
    		bool prev_horizontal = i > 1 ? p1.Y == p0.Y : false;
    		bool prev_vertical = i > 1 ? p1.X == p0.X : false;
    		bool horizontal = p.Y == p1.Y;
    		bool vertical = p.X == p1.X;
    		bool next_horizontal = p.Y == p2.Y;
    		bool next_vertical = p.X == p2.X;
        Segment line = new Segment(p, p1);
        bool* rects_flag = stackalloc bool[64];
        FlagGridCells(line, rect_grid, rects_flag);
        int cell = -1;
        for(int j = 0; j < 8; j++) {
          for(int k = 0; k < 8; k++) {
            // j and k only count; cell walks all 64 indices of rects_flag, and only flagged cells
            // have their obstacle lists scanned.
            if(rects_flag[++cell]) {
          		for(int g = 0;; g++) {
          		  RectangleD rect = rect_grid[cell][g];
          		  // Each grid cell's list ends with an all-zero rectangle that
          		  // _f2b57_ appends. The scan stops there, so a real obstacle placed
          		  // exactly at (0,0) with zero size would also end the list.
          		  if(rect.X == 0 && rect.Y == 0 && rect.Width == 0 && rect.Height == 0) break;
                double q = IntersectsWith(rect, line);
                if(q > 0) {
                  // When both segments at point i are horizontal, the point slides to 8 units left
                  // of the obstacle (further if MoveLeft finds more in the way). The search
                  // recurses and restores, then tries the right side the same way.
                  if(horizontal) {
                    if(next_horizontal) {
                      double x = MoveLeft(p_sorted_rects_left, lr_rect_count, rect.X - 8, p.Y) - removed;
                      int hash2 = HashMoveX(p_array, i, x, p_hash);
                      if(!done.ContainsKey(hash2)) {
                        double y = CostMoveX(p_array, rects, rect_count, cost, i, x);
                        Route(p_array, array_len, i+1, rects, rect_count, rek+1, done, true, ref best_res, p_best_points, y, hash2, rect_grid, p_sorted_rects_left, p_sorted_rects_right, lr_rect_count,
                  				p_sorted_rects_top, p_sorted_rects_bottom, tb_rect_count);
                        p_array[i].X = p.X;
                      }
    							    x = MoveRight(p_sorted_rects_right, lr_rect_count, rect.X + rect.Width + 8, p.Y) + removed;
    							    hash2 = HashMoveX(p_array, i, x, p_hash);
    							    if(!done.ContainsKey(hash2)) {
                        double y = CostMoveX(p_array, rects, rect_count, cost, i, x);
                        Route(p_array, array_len, i+1, rects, rect_count, rek+1, done, true, ref best_res, p_best_points, y, hash2, rect_grid, p_sorted_rects_left, p_sorted_rects_right, lr_rect_count,
                  				p_sorted_rects_top, p_sorted_rects_bottom, tb_rect_count);
                        p_array[i].X = p.X;
                      }
                    }
                    // A horizontal segment between two vertical ones is shifted as a whole above,
                    // then below, the obstacle, moving points i and i-1 together.
                    if(i > 1) {
                      if(prev_vertical && next_vertical) {
                        double y = MoveUp(p_sorted_rects_top, tb_rect_count, p.X, p1.X, rect.Y - 8) - removed;
      							    int hash2 = HashMoveY2(p_array, i, y, p_hash);
      							    if(!done.ContainsKey(hash2)) {
                          double x = CostMoveY2(p_array, rects, rect_count, cost, i, y);
                          Route(p_array, array_len, i+1, rects, rect_count, rek+1, done, true, ref best_res, p_best_points, x, hash2, rect_grid, p_sorted_rects_left, p_sorted_rects_right, lr_rect_count,
                    				p_sorted_rects_top, p_sorted_rects_bottom, tb_rect_count);
                          p_array[i].Y = p_array[i-1].Y = p.Y;
                        }
        							  y = MoveDown(p_sorted_rects_bottom, tb_rect_count, p.X, p1.X, rect.Y + rect.Height + 8) + removed;
        							  hash2 = HashMoveY2(p_array, i, y, p_hash);
        							  if(!done.ContainsKey(hash2)) {
                          double x = CostMoveY2(p_array, rects, rect_count, cost, i, y);
                          Route(p_array, array_len, i+1, rects, rect_count, rek+1, done, true, ref best_res, p_best_points, x, hash2, rect_grid, p_sorted_rects_left, p_sorted_rects_right, lr_rect_count,
                    			p_sorted_rects_top, p_sorted_rects_bottom, tb_rect_count);
                          p_array[i].Y = p_array[i-1].Y = p.Y;
                        }
                      }
                    }
                  }
                  // Vertical segments mirror this: point i slides above or below the obstacle when
                  // the next segment is vertical too, or the whole vertical segment shifts left or
                  // right when it sits between horizontal ones.
                  if(vertical) {
                    if(next_vertical) {
                      double y = MoveUp(p_sorted_rects_top, tb_rect_count, p.X, rect.Y - 8) - removed;
    							    int hash2 = HashMoveY(p_array, i, y, p_hash);
    							    if(!done.ContainsKey(hash2)) {
                        double x = CostMoveY(p_array, rects, rect_count, cost, i, y);
                        Route(p_array, array_len, i+1, rects, rect_count, rek+1, done, true, ref best_res, p_best_points, x, hash2, rect_grid, p_sorted_rects_left, p_sorted_rects_right, lr_rect_count,
                  				p_sorted_rects_top, p_sorted_rects_bottom, tb_rect_count);
                        p_array[i].Y = p.Y;
                      }
    									double y2 = MoveDown(p_sorted_rects_bottom, tb_rect_count, p.X, rect.Y + rect.Height + 8) + removed;
    							    hash2 = HashMoveY(p_array, i, y2, p_hash);
    							    if(!done.ContainsKey(hash2)) {
                        double x = CostMoveY(p_array, rects, rect_count, cost, i, y2);
                        Route(p_array, array_len, i+1, rects, rect_count, rek+1, done, true, ref best_res, p_best_points, x, hash2, rect_grid, p_sorted_rects_left, p_sorted_rects_right, lr_rect_count,
                    			p_sorted_rects_top, p_sorted_rects_bottom, tb_rect_count);
                        p_array[i].Y = p.Y;
                      }
                    }
                    if(i > 1) {
    									if(prev_horizontal) {
      									if(next_horizontal) {
    									  double x = MoveLeft(p_sorted_rects_left, lr_rect_count, rect.X - 8, p1.Y, p.Y) - removed;
    									  int hash2 = HashMoveX2(p_array, i, x, p_hash);
    									  if(!done.ContainsKey(hash2)) {
                          double y = CostMoveX2(p_array, rects, rect_count, cost, i, x);
                          Route(p_array, array_len, i+1, rects, rect_count, rek+1, done, true, ref best_res, p_best_points, y, hash2, rect_grid, p_sorted_rects_left, p_sorted_rects_right, lr_rect_count,
                    			p_sorted_rects_top, p_sorted_rects_bottom, tb_rect_count);
                          p_array[i].X = p_array[i-1].X = p.X;
                        }
    									  x = MoveRight(p_sorted_rects_right, lr_rect_count, rect.X + rect.Width + 8, p1.Y, p.Y) + removed;
    									  hash2 = HashMoveX2(p_array, i, x, p_hash);
    									  if(!done.ContainsKey(hash2)) {
                          double y = CostMoveX2(p_array, rects, rect_count, cost, i, x);
                          Route(p_array, array_len, i+1, rects, rect_count, rek+1, done, true, ref best_res, p_best_points, y, hash2, rect_grid, p_sorted_rects_left, p_sorted_rects_right, lr_rect_count,
                    			p_sorted_rects_top, p_sorted_rects_bottom, tb_rect_count);
                          p_array[i].X = p_array[i-1].X = p.X;
                        }
      									}
    									}
                    }
                  }
                }
              }
            }
          }
        }
      }
      // The return is the best cost found anywhere in the search so far, not necessarily this
      // branch's.
      return best_res;
		}
    
		/// <summary>
		/// Improves this connector's line around obstacles and writes the best route back to the
		/// line. Points are made absolute from the connector center, searched by Route, then
		/// converted back. Returns false only on an exception.
		/// </summary>
		public unsafe bool _f2b57_(SetStatusTextDelegate set_status, List<RectangleD> obstacles) {
			try {
				// Rectangles taller than 5 can block left and right moves, and those wider than 5
				// can block up and down moves; each list is sorted for the binary searches in the
				// Move helpers.
				List<RectangleD> rects_left = new List<RectangleD>(obstacles.Count);
				List<RectangleD> rects_bottom = new List<RectangleD>(obstacles.Count);
				foreach(RectangleD obstacle in obstacles) {
				  if(obstacle.Height > 5)
  					rects_left.Add(obstacle);
  			  if(obstacle.Width > 5)
  					rects_bottom.Add(obstacle);
				}
				List<RectangleD> rects_right = new List<RectangleD>(rects_left);
				List<RectangleD> rects_top = new List<RectangleD>(rects_bottom);
				LeftComparer left_comparer = new LeftComparer();
				RightComparer right_comparer = new RightComparer();
				TopComparer top_comparer = new TopComparer();
				BottomComparer bottom_comparer = new BottomComparer();
				rects_left.Sort(left_comparer);
				rects_right.Sort(right_comparer);
				rects_top.Sort(top_comparer);
				rects_bottom.Sort(bottom_comparer);
				RectangleD[] sorted_left = rects_left.ToArray();
				RectangleD[] sorted_top = rects_top.ToArray();
				RectangleD[] sorted_right = rects_right.ToArray();
				RectangleD[] sorted_bottom = rects_bottom.ToArray();
				// Visited configurations are kept in 10000 slots keyed by the array hash.
				VisitedTable done = new VisitedTable(10000);
				FTLine route_line = this.line;
				PointD origin = this.Origin;
				double offs_x = origin.X + 5;
				double offs_y = origin.Y + 5;
        // Obstacles are bucketed into an 8 by 8 grid over 0..10000 on both axes, with cells 1250
        // wide plus 2 units of margin on each side; an obstacle goes into every cell it meets.
        // Obstacles wholly outside that range land in no cell, so Route's move search never finds
        // them, though LineCost still scores them.
        int len_1 = 10000;
        int len_2 = 10000;
        List<RectangleD>[] grid = new List<RectangleD>[8 * 8];
        for(int i = 0; i < 8; i++) {
          for(int j = 0; j < 8; j++) {
            RectangleD rect1 = new RectangleD(
                i * (len_1 / 8) - 2, 
                j * (len_2 / 8) - 2,
                len_1 / 8 + 4,
                len_2 / 8 + 4);
            foreach (RectangleD rect2 in obstacles) {
              if(rect2.IntersectsWith(rect1)) {
                if(grid[i + 8 * j] == null)
                    grid[i + 8 * j] = new List<RectangleD>();
                grid[i + 8 * j].Add(rect2);
              }
            }
          }
        }
      double best_res = 0;
      PointD[] points = null;
      int pl = route_line.GraphProps.point.Count;
      int ii = 0;
      points = new PointD[pl];
      foreach(PointD pt in route_line.GraphProps.point) {
        points[ii++] = new PointD(pt.X + offs_x, pt.Y + offs_y);
      }
      int len = points.Length;
      PointD[] best_points = new PointD[len];
			RectangleD[] rects = obstacles.ToArray();
			fixed(PointD* p_array = points, p_best_points = best_points) {
			  int hash = ArrayHash(p_array, len);
				fixed(RectangleD* p_rects = rects, p_left = sorted_left, p_right = sorted_right,
						p_top = sorted_top, p_bottom = sorted_bottom) {
          double start_cost = LineCost(p_array, len, p_rects, rects.Length);
          double best_cost = start_cost;
          for(int ii2 = 0; ii2 < len; ii2++) p_best_points[ii2] = p_array[ii2];
          // The per-cell arrays are stackalloc'd inside the fixed block, so they live until this
          // method returns and stay valid through the Route call.
          RectangleD** rect_grid = stackalloc RectangleD*[8 * 8];
          for(int i = 0; i < 8 * 8; i++) {
            if(grid[i] != null) {
              grid[i].Add(new RectangleD(0, 0, 0, 0));
              RectangleD* cell = stackalloc RectangleD[grid[i].Count];
              for(int j = 0; j < grid[i].Count; j++) cell[j] = grid[i][j];
              rect_grid[i] = cell;
            }
          }
        		// The search starts at index 1 because point 0 stays fixed at the connector;
        		// start_cost serves as both the current cost and the best cost.
        		best_res = Route(p_array, len, 1, p_rects, rects.Length, 0, done, true, ref best_cost, p_best_points,
        				start_cost, hash, rect_grid, p_left, p_right, sorted_left.Length,
        				p_top, p_bottom, sorted_top.Length);
				}
			}
			// The line is rewritten only when best_res is positive; the status callback, when
			// given, receives the cost as text.
			if(best_res > 0) {
				if(set_status != null) set_status(best_res.ToString());
				route_line.GraphProps.point.Clear();
				for(int ii2 = 0; ii2 < points.Length; ii2++)
					route_line.GraphProps.point.Add(new PointD((best_points[ii2].X - offs_x), (best_points[ii2].Y - offs_y)));
			}
			} catch {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Extra attributes attached to a connector; _f2419_ and _f2aec_ default to true, and Clone
		/// makes a member-by-member copy.
		/// </summary>
		public class _c144_ {
			public string _f8e1_, description;
			public bool editable;
			public bool _f2ae9_;
      public long _f82_;
      public long _f2aea_, _f2aeb_;
			public string _f85_;
			public bool _f2419_ = true;
			public bool _f2aec_ = true;
			
			public _c144_ Clone() { return (_c144_)this.MemberwiseClone(); }
		}
		
		/// <summary>
		/// Per-connector drawing state, held in GraphProps.
		/// </summary>
		public class _c145_ {
			
			public enum State {
				Normal,
				Selected,
				Highlighted,
				Hover
			}
			
			/// <summary>
			/// Bit flags, each a distinct power of two, combined in the private flags field below.
			/// </summary>
			public enum _f2657_ {
				None = 0,
				OpenPneumatic = 1,
				OpenElectric = 2,
				OpenHydraulic = 4,
				OpenMechanical = 8,
				Flagged = 16,
				DoubleIds = 32,
				GrafcetConnection = 64,
				IncompatibleConnection = 128,
				ConIntersect = 256,
				OpenDigital = 512,
				AnimatedHighlighted = 1024,
				_f2fd6_ = 2048
			}
			
			/// <summary>
			/// _f2af3_ is the connector offset that CalcOrigin transforms; _f2af4_ keeps that
			/// offset while an arrow has moved _f2af3_ to its tip.
			/// </summary>
			public PointD _f2af3_, _f2af4_;
			public SizeD extent;
			public int Layer;
			public State state, _f2656_;
			private int flags = 0;
	
			/// <summary>
			/// True only if every bit of state is set. This means _f2662_(_f2657_.None) is always
			/// true.
			/// </summary>
			public bool _f2662_(_f2657_ state) {
				return (flags & (int)state) == (int)state;
			}
			
			/// <summary>
			/// True when any listed flag group is fully set; an empty array gives false.
			/// </summary>
			public bool _f2662_(_f2657_[] states) {
				foreach (_f2657_ state in states) {
					if (_f2662_(state)) return true;
				}
				return false;
			}
			
			/// <summary>
			/// Sets the given bits. _f2664_ clears them, _f2665_ keeps only the bits in mask, and
			/// _f2666_ clears all. Example: flags 5 (OpenPneumatic | OpenHydraulic) tests true for
			/// OpenPneumatic, and after _f2665_(4) only OpenHydraulic remains.
			/// </summary>
			public void _f2663_(_f2657_ state) {
				flags |= (int)state;
			}
			
			public void _f2664_(_f2657_ state) {
				flags &= ~(int)state;
			}
			
			public void _f2665_(int mask) {
				flags &= mask;
			}
			
			public void _f2666_() {
				flags = 0x0;
			}
			
			public bool visible = true;

			public _c145_ Clone() { return (_c145_)this.MemberwiseClone(); }
		}
		
		//------------------------------------------------------
		public class VisitedTable {
		
		  /// <summary>
		  /// A fixed-size table indexed by the key's absolute value modulo its length, holding one
		  /// cost per slot. A slot counts as present when its value is non-zero, and keys sharing a
		  /// slot are not told apart.
		  /// </summary>
		  double[] values;
		  int len = 10000;
      public VisitedTable(int size) { len = size; values = new double[size]; }
      public bool ContainsKey(int key) { return values[System.Math.Abs(key) % len] != 0; }
      public void Add(int key, double val) { values[System.Math.Abs(key) % len] = val;     }
      
		}
		//------------------------------------------------------
		public class LeftComparer : System.Collections.Generic.IComparer<RectangleD> {
			/// <summary>
			/// Descending left edge, the order MoveLeft searches.
			/// </summary>
			public int Compare(RectangleD a, RectangleD b) { return -(int)(a.X - b.X); }
		}
		//------------------------------------------------------
		public class RightComparer : System.Collections.Generic.IComparer<RectangleD> {
			/// <summary>
			/// Ascending right edge, for MoveRight.
			/// </summary>
			public int Compare(RectangleD a, RectangleD b) { return (int)(a.X + a.Width - b.X - b.Width); }
		}
		//------------------------------------------------------
		public class TopComparer : System.Collections.Generic.IComparer<RectangleD> {
			/// <summary>
			/// Descending top, for MoveUp.
			/// </summary>
			public int Compare(RectangleD a, RectangleD b) { return -(int)(a.Y - b.Y); }
		}
		//------------------------------------------------------
		public class BottomComparer : System.Collections.Generic.IComparer<RectangleD> {
			/// <summary>
			/// Ascending bottom edge, for MoveDown.
			/// </summary>
			public int Compare(RectangleD a, RectangleD b) { return (int)(a.Y + a.Height - b.Y - b.Height); }
		}
  }
}
