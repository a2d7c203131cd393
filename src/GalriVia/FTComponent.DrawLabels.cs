/*
 * Draws the labels, action arrows, step dots and frames of a component and loads its picture
 * primitives from a library. Each drawing method shown here draws to g2 when it is non-null and
 * otherwise to the GDI+ Graphics g, with the same geometry for both. Positions come from
 * GraphProps: its points and sizes are multiplied by zoom and shifted by origin, a negative _f0_
 * or _f1_ mirrors an axis, and rotation is an angle in degrees. _f28da_ reads parameters through
 * _f261a_ and, guarded by the _f26d4_, _f26d3_, _f26d5_ and _f26d7_ flags, calls DrawActionArrow,
 * DrawStepDot, DrawText and DrawLabel. _f2984_ fills layer 0 and the marker layers and sets
 * _f271f_, and a few pointer helpers scan null-terminated char buffers.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GalriVia
{
	public partial class FTComponent : FTObject, IEnumerable
	{
		/// <summary>
		/// Anchors text at the component centre plus a scaled offset and adjusts alignment for
		/// mirroring and rotation. It can draw a background box, then draws the text. It returns at
		/// once when both targets are null, and any exception is swallowed, so one bad label does
		/// not stop the rest of the drawing.
		/// </summary>
		private void DrawLabel(Graphics g, _c14b_ g2, double zoom, double scale, double fontSize, Point origin, string text, PointD offset, ComponentGraphics.HorizontalAlign hAlign, ComponentGraphics.VerticalAlign vAlign, Color foreground_color, Color textColor, bool flip_text_pos, bool colorFlag, bool drawFrame)
		{
			if (g == null && g2 == null) return;
			// The alignments as passed in are kept here because hAlign and vAlign are rewritten
			// below; these unmodified values decide where the background box is placed relative to
			// the anchor.
			ComponentGraphics.HorizontalAlign horizontalAlignment = hAlign;
			ComponentGraphics.VerticalAlign verticalAlignment = vAlign;

			try
			{
				// The offset is scaled here and later multiplied by zoom and by _f0_/_f1_, so it
				// is given in unscaled component units.
				offset = new PointD(offset.X * scale, offset.Y * scale);

				var format = new StringFormat();

				// A negative _f0_ swaps Left and Right and leaves Center as it is; the else
				// belongs to the inner if, so a Right that has just been set is not swapped back.
				if (GraphProps._f0_ < 0.0)
					if (hAlign == ComponentGraphics.HorizontalAlign.Left)
						hAlign = ComponentGraphics.HorizontalAlign.Right;
					else if (hAlign == ComponentGraphics.HorizontalAlign.Right)
						hAlign = ComponentGraphics.HorizontalAlign.Left;

				if (GraphProps._f1_ < 0.0)
					if (vAlign == ComponentGraphics.VerticalAlign.Top)
						vAlign = ComponentGraphics.VerticalAlign.Bottom;
					else if (vAlign == ComponentGraphics.VerticalAlign.Bottom)
						vAlign = ComponentGraphics.VerticalAlign.Top;

				double textAngle = GraphProps.rotation;
				double adjustAngle = textAngle;

				// Example: rotation 90 gives adjustAngle 0, so the text is drawn unrotated, and
				// rotation 270 gives 180, which the step below turns into 360.
				if (_f26d5_)
				{
					if (textAngle > 45 && textAngle < 135 || textAngle > 225 && textAngle < 315)
					{
						// we must have text orientation that is parallel to component orientation
						adjustAngle -= 90;
						if (adjustAngle < 0) adjustAngle += 360;
						// A centred label becomes vertically centred and left or right aligned by
						// quadrant and by the sign of _f1_; for example, rotation 100 with _f1_ 1
						// gives Left.
						if (hAlign == ComponentGraphics.HorizontalAlign.Center)
						{
							vAlign = ComponentGraphics.VerticalAlign.Center;
							if (textAngle > 45 && textAngle < 135)
								hAlign = (GraphProps._f1_ > 0.0 ? ComponentGraphics.HorizontalAlign.Left : ComponentGraphics.HorizontalAlign.Right);
							else
								hAlign = (GraphProps._f1_ > 0.0 ? ComponentGraphics.HorizontalAlign.Right : ComponentGraphics.HorizontalAlign.Left);
						}
						else
						{
							// At 45 to 135 degrees, Left becomes Bottom and anything else becomes
							// Top; in the other band this is reversed; the horizontal alignment
							// then becomes Center.
							if (textAngle > 45 && textAngle < 135)
								vAlign = (hAlign == ComponentGraphics.HorizontalAlign.Left ? ComponentGraphics.VerticalAlign.Bottom : ComponentGraphics.VerticalAlign.Top);
							else
								vAlign = (hAlign == ComponentGraphics.HorizontalAlign.Left ? ComponentGraphics.VerticalAlign.Top : ComponentGraphics.VerticalAlign.Bottom);
							hAlign = ComponentGraphics.HorizontalAlign.Center;
						}
					}
				}
				// Angles strictly between 90 and 270 get 180 added, giving a value between 270 and
				// 450; for example, 180 becomes 360, which the modulo test before the matrix
				// treats as no rotation.
				if (adjustAngle > 90 && adjustAngle < 270)
					adjustAngle += 180;

				// Always make sure the text direction is left-to-right and readable.
				if (textAngle > 90 && textAngle < 270)
				{
					// With flip_text_pos set, the anchor is turned a further 180 degrees, since
					// textAngle is later the angle for the offset rotation and the box polygon.
					// Otherwise both alignments are swapped instead.
					if (flip_text_pos)
						textAngle += 180;
					else
					{
						if (hAlign == ComponentGraphics.HorizontalAlign.Left)
							hAlign = ComponentGraphics.HorizontalAlign.Right;
						else if (hAlign == ComponentGraphics.HorizontalAlign.Right)
							hAlign = ComponentGraphics.HorizontalAlign.Left;
						if (vAlign == ComponentGraphics.VerticalAlign.Top)
							vAlign = ComponentGraphics.VerticalAlign.Bottom;
						else if (vAlign == ComponentGraphics.VerticalAlign.Bottom)
							vAlign = ComponentGraphics.VerticalAlign.Top;
					}
				}

				// Left and Top map to Near, Right and Bottom map to Far, and any other value means
				// Center.
				switch (hAlign)
				{
					case ComponentGraphics.HorizontalAlign.Left:
						format.Alignment = StringAlignment.Near;
						break;
					case ComponentGraphics.HorizontalAlign.Right:
						format.Alignment = StringAlignment.Far;
						break;
					default:
						format.Alignment = StringAlignment.Center;
						break;
				}

				switch (vAlign)
				{
					case ComponentGraphics.VerticalAlign.Top:
						format.LineAlignment = StringAlignment.Near;
						break;
					case ComponentGraphics.VerticalAlign.Bottom:
						format.LineAlignment = StringAlignment.Far;
						break;
					default:
						format.LineAlignment = StringAlignment.Center;
						break;
				}

				// The component centre in screen pixels; for example, centre (10,20) with zoom 2
				// and origin (100,50) gives (120,90).
				PointD label_position = new PointD(GraphProps.center.X * zoom + origin.X, GraphProps.center.Y * zoom + origin.Y);


				PointD label_location = label_position;
				// Multiplying by _f0_/_f1_ moves a mirrored label to the other side; for example,
				// offset X 5 with _f0_ -1 and zoom 2 shifts X by -10.
				label_location.Offset(offset.X * GraphProps._f0_ * zoom, offset.Y * GraphProps._f1_ * zoom);

				// The pivot is the unshifted centre, so only the offset follows textAngle and the
				// centre stays fixed.
				label_location.RotateAt(label_position, textAngle);

				// Moves the anchor one zoomed pixel down.
				label_location.Offset(0, 1.0 * zoom);

				Font font = SharedResources._f25ba_(g, "Arial", fontSize, FontStyle.Regular);
				SolidBrush fgBrush;
				// The colour is passed through _f28ca_ only when colorFlag and _f26d5_ are both
				// set and the "enabled" parameter is read successfully.
				if (colorFlag && _f26d5_)
				{
					Color modifiedColor = textColor;
					int active = 0;
					if (_f261a_._f2a09_("enabled", out active))
						modifiedColor = _f28ca_(active, modifiedColor);
					fgBrush = SharedResources._f25c0_(modifiedColor);
				}
				else
				{
					fgBrush = SharedResources._f25c0_(textColor);
				}

				// Set the transform matrix for rotated text drawing if required:
				Matrix matrix = new Matrix();
				// The matrix pivots on the anchor and uses the negated angle, and it stays the
				// identity when adjustAngle is a multiple of 360.
				if (!FTCompare.IsZero(adjustAngle % 360.0))
					matrix.RotateAt(-(float)adjustAngle, label_location._f24ca_(), MatrixOrder.Append);

				SizeF textSize;
				// With only g2 to draw on, a disposable 1x1 bitmap provides a Graphics just for
				// measuring.
				if (g != null)
					textSize = g.MeasureString(text, font, label_location._f24ca_(), format);
				else
					using (var measureBitmap = new Bitmap(1, 1))
					using (var measureGraphics = Graphics.FromImage(measureBitmap))
						textSize = measureGraphics.MeasureString(text, font, label_location._f24ca_(), format);
				PointF reference_location = label_location._f24ca_();
				double left_local_x = 0.0, left_local_y = 0.0;

				// Offset from the anchor to the box's top-left corner; for example, width 40 with
				// Right gives -40 and with Center gives -20.
				if (horizontalAlignment == ComponentGraphics.HorizontalAlign.Center)
					left_local_x = -textSize.Width / 2;
				else if (horizontalAlignment == ComponentGraphics.HorizontalAlign.Right)
					left_local_x = -textSize.Width;
				if (verticalAlignment == ComponentGraphics.VerticalAlign.Center)
					left_local_y = -textSize.Height / 2;
				else if (verticalAlignment == ComponentGraphics.VerticalAlign.Bottom)
					left_local_y = -textSize.Height;

				// The sign of _f0_/_f1_ flips the shift for mirrored axes. With _f0_ -1 and Center
				// width 40, X moves +20 and the width below becomes -40. A zero scale gives a
				// zero-size box.
				reference_location.X += (int)(Math.Sign(GraphProps._f0_) * left_local_x);
				reference_location.Y += (int)(Math.Sign(GraphProps._f1_) * left_local_y);

				var cutout = new Rectangle((int)reference_location.X, (int)reference_location.Y, (int)(Math.Sign(GraphProps._f0_) * textSize.Width), (int)(Math.Sign(GraphProps._f1_) * textSize.Height));

				if (g2 != null)
				{
					// The background box is drawn only when the foreground colour passes the
					// IsTransparent check; Color.Transparent is what all the callers in this file pass.
					if (!FTCompare.IsTransparent(foreground_color))
						if (!FTCompare.IsZero(textAngle % 360))
						{
							// For any angle that is not a multiple of 360, the box is the point
							// array that FTObject._f26b5_ returns for the cutout, the anchor and
							// textAngle.
							Point[] cutout_poly = FTObject._f26b5_(cutout, label_location, textAngle);
							g2._f2b79_(SharedResources._f25c0_(foreground_color), cutout_poly);
							if (drawFrame)
								g2._f2b6f_(Pens.Black, cutout_poly);
						}
						else
						{
							// A negative size is normalised to the same area; for example, X 120
							// with width -40 becomes X 80 with width 40.
							if (cutout.Width < 0) { cutout.Offset(cutout.Width, 0); cutout.Width = -cutout.Width; }
							if (cutout.Height < 0) { cutout.Offset(0, cutout.Height); cutout.Height = -cutout.Height; }
							g2._f2b75_(SharedResources._f25c0_(foreground_color), cutout, matrix);
							if (drawFrame)
								g2._f27b0_(Pens.Black, cutout);
						}

					// The rotation is not applied here; the matrix is handed to g2 along with the
					// text.
					g2.AddText(text, font, fgBrush, label_location.X, label_location.Y, format, matrix, colorFlag);
				}
				else
				{
					if (!FTCompare.IsTransparent(foreground_color))
						if (!FTCompare.IsZero(textAngle % 360))
						{
							Point[] cutout_poly = FTObject._f26b5_(cutout, label_location, textAngle);
							g.FillPolygon(SharedResources._f25c0_(foreground_color), cutout_poly);
							if (drawFrame)
								g.DrawPolygon(Pens.Black, cutout_poly);
						}
						else
						{
							if (cutout.Width < 0) { cutout.Offset(cutout.Width, 0); cutout.Width = -cutout.Width; }
							if (cutout.Height < 0) { cutout.Offset(0, cutout.Height); cutout.Height = -cutout.Height; }
							g.FillRectangle(SharedResources._f25c0_(foreground_color), cutout);
							if (drawFrame)
								g.DrawRectangle(Pens.Black, cutout);
						}

					// The transform is replaced, not combined, only when a rotation exists, and
					// the saved state is restored afterwards; the inner catch lets the restore run
					// even if drawing throws.
					GraphicsState gstate = null;
					if (!matrix.IsIdentity)
					{
						gstate = g.Save();
						g.Transform = matrix;
					}
					try
					{
						if (colorFlag)
						{
							// Coordinates are rounded to ints with Math.Round's default to-even
							// rule, so 2.5 becomes 2.
							ComponentGraphics.GraphicsLayer.Primitive._f27dc_(g, text, font, fgBrush, (int)Math.Round(label_location.X), (int)Math.Round(label_location.Y), format);
						}
						else
						{
							g.DrawString(text, font, fgBrush, label_location._f24ca_(), format);
						}
					}
					catch { }
					if (gstate != null)
						g.Restore(gstate);
				}
			}
			catch { }
		}

		/// <summary>
		/// Forwards to DrawText with centred alignment and the Window system colour.
		/// </summary>
		private void DrawLabel(Graphics g, _c14b_ g2, double zoom, double scale, Point origin, string text, PointD offset)
		{
			DrawText(g, g2, zoom, scale, origin, text, offset, ComponentGraphics.HorizontalAlign.Center, ComponentGraphics.VerticalAlign.Center, System.Drawing.Color.FromKnownColor(KnownColor.Window));
		}

		public void DrawActionArrow(Graphics g, _c14b_ g2, RectangleD rect, double abs_x_offset, double rel_y_offset, PointD t1, PointD t2, PointD t3, double zoom, Point origin, bool is_screen, bool simulating)
		{
			double angle = GraphProps.rotation;
			double z_x = GraphProps._f0_;
			double zvx = Math.Sign(z_x);
			double z_y = GraphProps._f1_;
			double zvy = Math.Sign(z_y);

			double x1 = rect.Center.X;
			double y1 = rect.Center.Y;

			bool is_rotated = !FTCompare.IsZero(angle);

			Pen pen = SharedResources.GetPen(Color.Black, SharedResources._f252d_ * zoom);
			SolidBrush brush = SharedResources._f25c0_(Color.Black);

			// The line runs upward when rel_y_offset is negative and downward otherwise, and zvy
			// flips this for a mirrored Y axis.
			double baseP = rel_y_offset < 0 ? -1 : 1;

			// X is the left edge of rect, or the right edge when _f0_ is negative, moved inward by
			// abs_x_offset zoomed pixels; Y is the centre plus rel_y_offset of the height, so -0.5
			// with _f1_ 1 is the top edge.
			PointD top = new PointD(x1 - rect.Width / 2 * z_x + abs_x_offset * zvx * zoom, y1 + rect.Height * rel_y_offset * z_y);
			PointD bottom = new PointD(top.X, top.Y + baseP * 14 * zoom * zvy);

			PointD[] arrow = new PointD[3];
			// Each yoff works out to the matching t.Y times zvy; for example, t2 (0,-14) puts the
			// tip 14 zoomed pixels above top, which is exactly where the line ends for actionType
			// 2.
			double yoff1 = t1.Y * zvy;
			double yoff2 = yoff1 + (t2.Y - t1.Y) * zvy;
			double yoff3 = yoff1 + (t3.Y - t1.Y) * zvy;
			arrow[0] = new PointD(top.X + t1.X * zvx * zoom, top.Y + yoff1 * zoom);
			arrow[1] = new PointD(top.X + t2.X * zvx * zoom, top.Y + yoff2 * zoom);
			arrow[2] = new PointD(top.X + t3.X * zvx * zoom, top.Y + yoff3 * zoom);

			// Under rotation, the triangle and both ends of the line are replaced by what _f26b4_
			// and _f26b6_ return for rect.Center and the angle.
			if (is_rotated)
			{
				arrow = FTObject._f26b4_(arrow, rect.Center, angle);
				PointD[] promTB = FTObject._f26b6_(top, bottom, rect.Center, angle);
				top = promTB[0];
				bottom = promTB[1];
			}
			if (g2 != null)
				g2.AddLine(pen, top.ToInt(), bottom.ToInt());
			else
				g.DrawLine(pen, top.ToInt(), bottom.ToInt());

			if (g2 != null)
			{
				// g2 receives three rounded vertex pairs, while the GDI+ path closes the polygon
				// by repeating the first point.
				g2._f2b70_(brush, (int)Math.Round(arrow[0].X), (int)Math.Round(arrow[0].Y), (int)Math.Round(arrow[1].X), (int)Math.Round(arrow[1].Y), (int)Math.Round(arrow[2].X), (int)Math.Round(arrow[2].Y));
			}
			else
				g.FillPolygon(brush, new Point[] { arrow[0].ToInt(), arrow[1].ToInt(), arrow[2].ToInt(), arrow[0].ToInt() });
		}

		/// <summary>
		/// Fills a circle of radius r zoomed pixels whose centre sits at the given fractions of
		/// rect's size from its centre. For example, height 40, rel_y1_offset 0.25, r 4 and zoom 1
		/// put the corner 6 pixels below the centre.
		/// </summary>
		public void DrawStepDot(Graphics g, _c14b_ g2, RectangleD rect, double rel_x1_offset, double rel_y1_offset, double r, double zoom, Point origin, bool is_screen, bool simulating)
		{
			double angle = GraphProps.rotation;
			double z_x = GraphProps._f0_;
			double z_y = GraphProps._f1_;

			double x1 = rect.Center.X;
			double y1 = rect.Center.Y;

			bool is_rotated = !FTCompare.IsZero(angle);

			SolidBrush brush = SharedResources._f25c0_(Color.Black);

			// The computed point is the circle's top-left corner, which is what FillEllipse
			// expects.
			PointD p1 = new PointD(x1 + rect.Width * rel_x1_offset * z_x - r * zoom, y1 + rect.Height * rel_y1_offset * z_y - r * zoom);

			if (is_rotated)
			{
				var prom = FTObject._f26b4_(new[] { p1 }, rect.Center, angle);
				p1 = prom[0];
			}
			if (g2 != null)
				g2._f2b7c_(brush, p1.ToInt().X, p1.ToInt().Y, (int)(2.0 * r * zoom), (int)(2.0 * r * zoom));
			else
				g.FillEllipse(brush, p1.ToInt().X, p1.ToInt().Y, (int)(2.0 * r * zoom), (int)(2.0 * r * zoom));
		}

		/// <summary>
		/// Draws the extra decoration of the elements only when SharedResources._f24ff_ accepts
		/// Grafcet and _f26cc_ is set; any exception ends the drawing silently.
		/// </summary>
		public void _f28da_(Graphics g, ComponentLibrary.ComponentClass graphicsDef, _c14b_ g2, double zoom, double scale, Point origin, bool is_screen, FTCircuit._f2022_ options, FTCircuit._f2013_ gfc_display, FTCircuit circ, bool simulating)
		{
			try
			{
				if (SharedResources._f24ff_(SharedResources._f24f9_.Grafcet) && _f26cc_)
				{
					// The element's extent in screen pixels, the same mapping as in DrawLabel.
					RectangleD ereal = new RectangleD(GraphProps.origin.X * zoom + origin.X, GraphProps.origin.Y * zoom + origin.Y, GraphProps.extent.Width * zoom, GraphProps.extent.Height * zoom);
					if (_f26d4_)
					{
						int actionType = 0;
						_f261a_._f2a09_("actionType", out actionType);

						int active = 0;
						_f261a_._f2a09_("active", out active);
						Pen fg_Pen = SharedResources.GetPen(_f28ca_(active, Color.Black), SharedResources._f252d_ * zoom);

						double angle = GraphProps.rotation;
						double z_x = GraphProps._f0_;
						double z_y = GraphProps._f1_;

						double x1 = ereal.Center.X;
						double y1 = ereal.Center.Y;

						bool is_rotated = !FTCompare.IsZero(angle);

						// Only actionType values 1, 2, 3, 5 and 6 draw a shape: 6 a surrounding
						// frame, 2 an arrow up, 3 an arrow down, 5 an arrow with a sideways
						// triangle, and 1 the line alone.
						if (actionType == 6)
						{
							// The frame is enlarged by 4/|scale| zoomed units; for example, width
							// 100, zoom 1 and _f0_ 2 give 102.
							double rw = ereal.Width + 4 / Math.Abs(z_x) * zoom;
							double rh = ereal.Height + 4 / Math.Abs(z_y) * zoom;

							// A signed width and height mirror the frame around the centre with
							// the scale.
							RectangleD r = new RectangleD(x1 - rw / 2 * z_x, y1 - rh / 2 * z_y, rw * z_x, rh * z_y);
							if (is_rotated)
							{
								PointD[] pre = FTObject._f26b5_(r, angle);
								var pl = new PointF[]{pre[0]._f24ca_(), pre[1]._f24ca_(),
								pre[2]._f24ca_(), pre[3]._f24ca_(), pre[0]._f24ca_()};

								if (g2 != null)
									g2._f2b6d_(fg_Pen, pl);
								else
									g.DrawLines(fg_Pen, pl);
							}
							else
							{
								if (g2 != null)
									g2._f27b0_(fg_Pen, r.ToRectangle());
								else
									g.DrawRectangle(fg_Pen, r.ToRectangle());
							}
						}

						if (actionType == 2)
						{
							DrawActionArrow(g, g2, ereal, 0, -0.5, new PointD(-5, -7), new PointD(0, -14), new PointD(5, -7), zoom, origin, is_screen, simulating);
						}

						if (actionType == 3)
						{
							DrawActionArrow(g, g2, ereal, 0, 0.5, new PointD(-5, 7), new PointD(0, 14), new PointD(5, 7), zoom, origin, is_screen, simulating);
						}

						if (actionType == 5)
						{
							DrawActionArrow(g, g2, ereal, 8, -0.5, new PointD(0, -7), new PointD(-8, -11), new PointD(0, -14), zoom, origin, is_screen, simulating);
						}

						if (actionType == 1)
						{
							DrawActionArrow(g, g2, ereal, 8, -0.5, default(PointD), default(PointD), default(PointD), zoom, origin, is_screen, simulating);
						}

						if (actionType==5 || actionType==1)
						{
							// The description replaces the condition either in Description mode
							// when it is non-empty, or when the mode is not _e7e_ and
							// "show-cond-descr" is set; an empty result draws nothing.
							string lex = _f261a_.GetStringParameter("condition");
							bool show_descr = gfc_display == FTCircuit._f2013_.Description && !string.IsNullOrEmpty(_f261a_.GetStringParameter("cond-descr"));
							if (gfc_display!=FTCircuit._f2013_._e7e_ && _f261a_._f2a07_("show-cond-descr"))
								show_descr = true;

							if (show_descr)
								lex = _f261a_.GetStringParameter("cond-descr");

							if (!string.IsNullOrEmpty(lex))
								DrawText(g, g2, zoom, scale, origin, lex, new PointD(-GraphProps.extent.Width / 2 + 10 / Math.Abs(z_x), -GraphProps.extent.Height / 2 - 4 / Math.Abs(z_y)), ComponentGraphics.HorizontalAlign.Left, ComponentGraphics.VerticalAlign.Bottom, Color.Transparent, false, true);
						}

						string text = _f261a_.GetStringParameter("allocation");
						bool show_descr_alloc = gfc_display == FTCircuit._f2013_.Description && !string.IsNullOrEmpty(_f261a_.GetStringParameter("alloc-descr"));
						if (gfc_display != FTCircuit._f2013_._e7e_ && _f261a_._f2a07_("show-alloc-descr"))
							show_descr_alloc = true;

						// In order of priority: the allocation description; for sub-grafcet, "G"
						// plus sub-grafcet plus the steps in braces; otherwise VAR, with " := "
						// and the allocation for types 2 to 5. For example, VAR "x" with
						// allocation "5" and type 2 gives "x := 5".
						if (show_descr_alloc)
							text = _f261a_.GetStringParameter("alloc-descr");
						else if (actionType == 6) // sub-grafcet
							text = "G" + _f261a_.GetStringParameter("sub-grafcet") + " { " + _f261a_.GetStringParameter("steps") + " }";
						else
						{
							string variable = _f261a_.GetStringParameter("VAR");
							switch (actionType)
							{
								case 2:
								case 3:
								case 4:
								case 5:
									variable = variable + " := " + text;
									break;
							}
							text = variable;
						}

						double dvn;
						// During simulation the value is appended in G3 form with the format
						// provider SharedResources._f3a_; for example, 3.14159 becomes " (3.14)".
						if (simulating && _f261a_._f2a08_("value", out dvn))
							text += string.Format(SharedResources._f3a_, " ({0:G3})", dvn);

						if (!string.IsNullOrEmpty(text))
							DrawText(g, g2, zoom, scale, origin, text, new PointD(-GraphProps.extent.Width / 2 + 4 / Math.Abs(z_x), 0), ComponentGraphics.HorizontalAlign.Left, ComponentGraphics.VerticalAlign.Center, Color.Transparent, false, true);
					}

					if (_f26d3_)
					{
						int active = 0;
						_f261a_._f2a09_("active", out active);

						Pen fg_Pen = SharedResources.GetPen(_f28ca_(active, Color.Black), SharedResources._f252d_ * zoom);

						double angle = GraphProps.rotation;
						double z_x = GraphProps._f0_;
						double z_y = GraphProps._f1_;

						double x1 = ereal.Center.X;
						double y1 = ereal.Center.Y;

						bool is_rotated = !FTCompare.IsZero(angle);

						string xname = _f261a_.GetStringParameter("name");
						if (xname == null) xname = "";

						string flags = _f261a_.GetStringParameter("flags");
						if (flags == null) flags = "";

						// Only the first matching flag adds a prefix, checked in the order shown;
						// for example, name "5" with "macro" becomes "M5". Contains matches
						// substrings of the flags string.
						if (flags.Contains("mentry"))
							xname = 'E' + xname;
						else if (flags.Contains("mexit"))
							xname = 'S' + xname;
						else if (flags.Contains("macro"))
							xname = 'M' + xname;

						if (!string.IsNullOrEmpty(xname))
							DrawText(g, g2, zoom, scale, origin, xname, new PointD(), ComponentGraphics.HorizontalAlign.Center, ComponentGraphics.VerticalAlign.Bottom, Color.Transparent);

						// auto-linked flag:
						if (flags.Contains("alink"))
							DrawLabel(g, g2, zoom, scale, 14 * zoom, origin, "*", new PointD(-GraphProps.extent.Width / 2 - 15, 0), ComponentGraphics.HorizontalAlign.Center, ComponentGraphics.VerticalAlign.Center, Color.Transparent, Color.Black, false, false, false);

						// A dot of radius 4 centred horizontally and a quarter of the height below
						// the centre.
						if (active == 1)
							DrawStepDot(g, g2, ereal, 0, 0.25, 4, zoom, origin, is_screen, simulating);

						// Same enlarged frame as action type 6.
						if (flags.Contains("initial"))
						{
							double rw = ereal.Width + 4 / Math.Abs(z_x) * zoom;
							double rh = ereal.Height + 4 / Math.Abs(z_y) * zoom;

							RectangleD r = new RectangleD(x1 - rw / 2 * z_x, y1 - rh / 2 * z_y, rw * z_x, rh * z_y);
							if (is_rotated)
							{
								PointD[] pre = FTObject._f26b5_(r, angle);
								var pl = new PointF[] { pre[0]._f24ca_(), pre[1]._f24ca_(),
								pre[2]._f24ca_(), pre[3]._f24ca_(), pre[0]._f24ca_() };

								if (g2 != null)
									g2._f2b6d_(fg_Pen, pl);
								else
									g.DrawLines(fg_Pen, pl);
							}
							else
							{
								if (g2 != null)
									g2._f27b0_(fg_Pen, r.ToRectangle());
								else
									g.DrawRectangle(fg_Pen, r.ToRectangle());
							}
						}
					}

					if (_f26d5_)
					{

						string xname = _f261a_.GetStringParameter("name");
						if (!string.IsNullOrEmpty(xname))
						{
							// Trim removes only leading and trailing parentheses, so both "(t1)"
							// and "t1" are drawn as "(t1)".
							xname = xname.Trim(new char[] { '(', ')' });
							DrawText(g, g2, zoom, scale, origin, "(" + xname + ")", new PointD(-GraphProps.extent.Width / 2 - 4, 0), ComponentGraphics.HorizontalAlign.Right, ComponentGraphics.VerticalAlign.Center, Color.Transparent, true, false);
						}
						string lex = _f261a_.GetStringParameter("condition");
						bool show_descr = gfc_display == FTCircuit._f2013_.Description && !string.IsNullOrEmpty(_f261a_.GetStringParameter("cond-descr"));
						if (gfc_display != FTCircuit._f2013_._e7e_ && _f261a_._f2a07_("show-cond-descr"))
							show_descr = true;

						if (show_descr)
							lex = _f261a_.GetStringParameter("cond-descr");

						// The condition goes to the right of the element and target-info goes
						// below it.
						if (!string.IsNullOrEmpty(lex))
							DrawText(g, g2, zoom, scale, origin, lex, new PointD(GraphProps.extent.Width / 2 + 4, 0), ComponentGraphics.HorizontalAlign.Left, ComponentGraphics.VerticalAlign.Center, Color.Transparent, true, true);

						string text = _f261a_.GetStringParameter("target-info");
						if (!string.IsNullOrEmpty(text))
							DrawText(g, g2, zoom, scale, origin, text, new PointD(0, GraphProps.extent.Height / 2 + 8), ComponentGraphics.HorizontalAlign.Center, ComponentGraphics.VerticalAlign.Top, Color.Transparent, false, false);
					}

					if (_f26d7_)
					{
						string xname = _f261a_.GetStringParameter("name");
						// The name is drawn on a white box near the left of the bottom edge, and
						// ActivatedByStep at the same X on the top edge.
						if (!string.IsNullOrEmpty(xname))
							DrawText(g, g2, zoom, scale, origin, " G" + xname + " ", new PointD(-GraphProps.extent.Width / 2 + 10, GraphProps.extent.Height / 2), ComponentGraphics.HorizontalAlign.Left, ComponentGraphics.VerticalAlign.Center, Color.White);

						string step = _f2ac7_("ActivatedByStep");
						if (!string.IsNullOrEmpty(step))
							DrawText(g, g2, zoom, scale, origin, step + " ", new PointD(-GraphProps.extent.Width / 2 + 10, -GraphProps.extent.Height / 2), ComponentGraphics.HorizontalAlign.Left, ComponentGraphics.VerticalAlign.Center, Color.White);
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Counts chars up to the first '\0'; p must point into a null-terminated buffer.
		/// </summary>
		private static unsafe int WideStrLen(char* p)
		{
			int i = 0;
			while (*p++ != 0)
			{
				i++;
			}
			return i;
		}

		/// <summary>
		/// Accepts only ASCII letters, digits and '@', '$', '_', '.'; '\0' and non-ASCII letters
		/// are rejected.
		/// </summary>
		private static bool IsIdentChar(char c)
		{
			if (c >= 'a' && c <= 'z' || c >= 'A' && c <= 'Z' || c >= '0' && c <= '9'
				|| c == '@' || c == '$' || c == '_' || c == '.') return true;
			return false;
		}

		private static unsafe bool is_key_word(char* p)
		{
			// True for "RE" or "FE" followed by a non-identifier char or the terminator: "RE x"
			// and "RE" match, "REx" does not. The length test keeps p+2 within the buffer.
			if (WideStrLen(p) > 1 && *p == (ushort)'R' && *(p + 1) == (ushort)'E' && !IsIdentChar((char)(*(p + 2))))
				return true;
			if (WideStrLen(p) > 1 && *p == (ushort)'F' && *(p + 1) == (ushort)'E' && !IsIdentChar((char)(*(p + 2))))
				return true;
			return false;
		}

		private static unsafe int char_diff(char* q, char* new_start)
		{
			// The byte distance is halved because a char is two bytes; a q six bytes past
			// new_start gives 3.
			return (int)((ulong)q - (ulong)new_start) / 2;
		}


		public RectangleD GetCombinedExtent()
		{
			// Starts from the real extent of the top group parent and grows it by the extent of
			// each c2 that _f2ad7_ yields for each entry of that parent's _f2a3e_.
			RectangleD rect = GetTopGroupParent().GraphProps.GetRealExtent();
			foreach (FTComponent c in GetTopGroupParent()._f2a3e_)
			{
				foreach (FTComponent c2 in c._f2ad7_())
				{
					RectangleD r = c2.GraphProps.GetRealExtent();
					rect.Combine(r);
				}
			}
			return rect;
		}

		public void _f2984_(ComponentLibrary library, double zoom, bool is_autosim)
		{
			try
			{
				// Layer 0 must exist before Layers[0] is used below.
				if (GraphProps.Layers.Length < 1)
					GraphProps.AddLayer("default"); // layer must exist.

				string image = _f261a_.GetStringParameter("picture");
				// In autosim mode, a picture name equal to the stored prev_picture returns early
				// and skips the reload; a null picture is not cached.
				if (is_autosim && image != null)
				{
					if (GetAttributeValue("prev_picture") == image)
						return;
					SetAttribute("prev_picture", image, "");
				}

				if (library != null)
				{
					ComponentLibrary.ComponentClass defaultGraphics = library._f2df3_(_f26ac_);
					if (defaultGraphics != null)
					{
						// An empty picture parameter falls back to the library class's _f2d06_.
						if (string.IsNullOrEmpty(image))
							image = defaultGraphics._f2d06_;

						if (!is_autosim)
						{
							if(_f261a_.MoName != null && _f261a_.MoName== "Pneu.ValveGroup.TAA_FS4")
							{
								int IniPos = 0;
								// Pictures for these models are chosen from parameters only
								// outside autosim; for example, initialPosNo 1 picks "pg1b.pic".
								if (_f261a_._f2a09_("initialPosNo", out IniPos) && IniPos == 1)
									image = "pg1b.pic";
								else
									image = "pg1.pic";
							}
							else if(_f261a_.MoName != null && _f261a_.MoName == "Pneu.ValveGroup.TAB_FS4")
							{
								int IniPos = 0;
								if (_f261a_._f2a09_("initialPosNo", out IniPos) && IniPos == 2)
									image = "pg2b.pic";
								else
									image = "pg2.pic";
							}
							else if(_f261a_.MoName != null && _f261a_.MoName == "Pneu.Actuator.SemiRotaryMotor2")
							{
								double start_i, max_i;
								// For example, xStartIn 10 with xMaxIn 90 picks "par1o.pic"; if
								// either read fails, the image stays as it was.
								if (_f261a_._f2a08_("motor.xStartIn", out start_i) && _f261a_._f2a08_("motor.xMaxIn", out max_i))
									if (start_i < max_i/2)
										image = "par1o.pic";
									else
										image = "par1u.pic";

								// The TRI layer gets a cloned copy of the TRI primitives of
								// SharedResources._f2537_ and starts hidden, at reference_x -4.
								var turn_tri = GraphProps.AddLayer("TRI");
								var compHandle = SharedResources._f2537_;
								if (compHandle != null)
								{
									var tri = compHandle.GraphProps._f274a_("TRI");
									if (tri != null)
										turn_tri.SetPrimitives(tri.Clone(true, true).Primitives);
								}

								turn_tri.reference_x = -4.0;
								turn_tri.visible = false;
							}
							else if(_f261a_.MoName != null && _f261a_.MoName == "Pneu.Sensor.Flowmeter")
							{
								var flow_vol = GraphProps.AddLayer("VOLM");
								var compHandle = SharedResources._f2537_;
								if (compHandle != null)
								{
									var vol = compHandle.GraphProps._f274a_("VOLM");
									if (vol != null)
										flow_vol.SetPrimitives(vol.Clone(true, true).Primitives);
								}

								string mvol = _f2ac7_("MEASURE_VOL");
								// The VOLM layer is visible when MEASURE_VOL starts with T in any
								// case, such as "true" or "T".
								bool active = !string.IsNullOrEmpty(mvol) && mvol.ToUpper().StartsWith("T");
								flow_vol.visible = active;
							}
						}

						// A null image leads to _f271f_ being set to _e13d_ below.
						if (_f261a_.MoName != null && _f261a_.MoName == "Mech.FS3.DistanceRule")
							image = null;

						if (image != null)
						{
							// Only the first entry of a comma-separated list is used, trimmed;
							// "a.pic, b.pic" gives "a.pic".
							if (image.Contains(","))
							{
								var imglst = image.Split(new char[] { ',' });
								image = imglst[0].Trim();
							}

							// The lookup uses the uppercase name; a name that is not found leaves
							// layer 0 and _f271f_ unchanged.
							if (library._f17b4_.ContainsKey(image.ToUpper()))
							{
								var gr = library._f17b4_[image.ToUpper()].Clone(true, true, false);

								if (!FTCompare.AlmostEqual(zoom, 1))
									gr.GraphProps._f2748_(zoom, true, false);

								// By default the picture is centred; for example, a picture 40
								// wide on a component 30 wide gives dx 5. When layer 0 has a
								// positive _f288e_, the first connector's _f2af3_ sets the shift
								// instead.
								var dx = (gr.GraphProps.extent.Width - GraphProps.extent.Width) / 2;
								var dy = (gr.GraphProps.extent.Height - GraphProps.extent.Height) / 2;

								if (GraphProps.Layers[0]._f288e_ > 0)
								{
									FTConnector cXn = GraphProps.Layers[0].Connectors[0];
									dx = gr.GraphProps.origin.X - gr.GraphProps.extent.Width / 2 - cXn.GraphProps._f2af3_.X;
									dy = gr.GraphProps.origin.Y - gr.GraphProps.extent.Height / 2 - cXn.GraphProps._f2af3_.Y;
								}

								var layer = gr.GraphProps.Layers[0];
								// The clone's primitives are shifted by the negated offsets before
								// they replace the primitives of layer 0.
								layer._f2855_(-dx, -dy);
								GraphProps.Layers[0].SetPrimitives(layer.Primitives);
								GraphProps._f271f_ = ComponentGraphics._f271d_.Normal;
							}
						}
						else
							GraphProps._f271f_ = ComponentGraphics._f271d_._e13d_;

						// The marker layer is added only when "actuated" exists and no CAM layer
						// is present yet, which keeps repeated calls from stacking markers.
						if (GraphProps.Layers != null && GraphProps.Layers.Length > 0 && _f261a_._f9b9_("actuated") != null && GraphProps._f274a_("CAM") == null)
						{
							double dx = -GraphProps.extent.Width / 2;
							double xoffs = -0.5; // x offset
							string name = "ARROW";
							if (_f26ac_ != null && _f26ac_ == "hupe")
							{
								name = "SND";
								dx = GraphProps.extent.Width / 2;
								xoffs = -0.5;
							}

							var markers = GraphProps.AddLayer("CAM");
							var compHandle = SharedResources._f2537_;
							if (compHandle != null)
							{
								var marker = compHandle.GraphProps._f274a_(name);
								if (marker != null)
									markers.SetPrimitives(marker.Clone(true, true).Primitives);
							}

							// For example, extent width 40 and marker width 10 give -20 - 5 = -25;
							// "hupe" uses the right edge instead.
							markers.reference_x = dx + xoffs * markers.GetRealExtent().Width;
							markers.visible = false;
						}
					}
				}
				else
					GraphProps._f271f_ = ComponentGraphics._f271d_._e13d_;
			}
			catch
			{
				// Any failure marks the graphics as _e13d_, the same as when no library is given.
				GraphProps._f271f_ = ComponentGraphics._f271d_._e13d_;
			}
		}
	}
}
