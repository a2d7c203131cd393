using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GalriVia;

namespace EvviVan
{
	// Mouse-up of the drawing panel and the handlers the designer (PiDWindow.Designer.cs) wires
	// that had no body in this object model.
	public partial class CircuitWindow
	{
		/// <summary>
		/// Completes the gesture that _f4db_ started and _f403_ carried along. ParentWnd._f10e8_ is
		/// the press marker _f4db_ sets (and clears where a press must not be completed), so a
		/// release without a press is ignored. A band selection (_e6_) turns its provisional
		/// marks into the selection; a zoom band (_e1c_) zooms to the band; a move, resize,
		/// rotation, vertex or line drag that changed anything becomes one undo step from the
		/// snapshot _f4db_ took, otherwise that snapshot is dropped. The drawing tools keep their
		/// mode: their points are collected by the presses.
		/// </summary>
		private void DrawPanel_MouseUp(object sender, MouseEventArgs e)
		{
			if (!ParentWnd._f10e8_)
				return;
			ParentWnd._f10e8_ = false;
			if (_f288_ == null || !_f28f_)
				return;
			try
			{
				if (!DrawPanel.Focused)
					DrawPanel.Focus();
				Point pt = _f2fb_;
				int x = e.X - pt.X, y = e.Y - pt.Y;
				bool moved = (int)(x / zoom) != _f291_.X || (int)(y / zoom) != _f291_.Y;
				string action = null;
				switch (_f296_)
				{
					case EditMode._e6_:
						foreach (FTComponent c in _f288_.Components)
							if (c.GraphProps.state == FTComponent.ComponentGraphics.State._f6c4_)
								c.GraphProps.state = FTComponent.ComponentGraphics.State.Selected;
							else if (c.GraphProps.state == FTComponent.ComponentGraphics.State._f6c5_)
								c.GraphProps.state = FTComponent.ComponentGraphics.State.Normal;
						_f288_._f21f5_();
						break;
					case EditMode._e1c_:
						{
							Rectangle band = _f291_;
							if (band.Width < 0) { band.X += band.Width; band.Width = -band.Width; }
							if (band.Height < 0) { band.Y += band.Height; band.Height = -band.Height; }
							if (band.Width > 0 && band.Height > 0)
							{
								double new_zoom = Math.Min(DrawPanel.ClientSize.Width / (double)band.Width,
									DrawPanel.ClientSize.Height / (double)band.Height);
								new_zoom = Math.Max(_f289_, Math.Min(_f28a_, new_zoom));
								_f315_(new_zoom, new PointD(band.X * new_zoom, band.Y * new_zoom));
							}
						}
						break;
					case EditMode._e1d_:
						_f32e_(Cursors.Default);
						break;
					case EditMode._e0_:
						// The double-click (_f54c_) that opened a dialog ends here: back to the normal mode.
						break;
					case EditMode._e3_:
						action = "~ActionMoveObjects";
						break;
					case EditMode._e1_:
					case EditMode._e5_:
						action = "~ActionDrawConnectionLine";
						break;
					case EditMode._e2_:
						action = "~ActionMoveConnectionLine";
						break;
					case EditMode._e8_:
					case EditMode._e18_:
						action = "~ActionScaleObjects";
						break;
					case EditMode._e9_:
						action = "~ActionRotateObjects";
						break;
					case EditMode._e19_:
					case EditMode._e1b_:
						action = "~ActionEditPolyLine";
						break;
					case EditMode._e4_:
						// The objects that followed the pointer (dropped from the library or
						// another view, or copied with Shift) go into the circuit, as a paste does.
						// A release outside this sheet inserts nothing (as a release over another view).
						if (_f28e_ != null && _f28e_.Count > 0 && ParentWnd._f11fd_(DrawPanel.PointToScreen(e.Location)) == this)
						{
							FTProject prj = ParentWnd.FindOwningProject(_f288_);
							_f288_.TakeUndoSnapshot();
							_f288_._f21c8_(_f28e_, false, ParentWnd.SharedSettings._f1103_, ParentWnd.SharedSettings._f1104_, true, true, prj);
							_f288_.Components.AddRange(_f28e_);
							_f288_.SetChangedFlag();
							_f288_.AddUndoStep("~ActionInsertObjects", true);
							if (prj != null && prj.ProjectTree != null)
								prj.SetChangedFlag(_f288_);
						}
						_f28e_ = null;
						ParentWnd._f10e6_ = null;
						break;
					default:
						// A drawing tool makes its object once its last point is in (FinishDrawingTool); until
						// then it goes on with its next press. The update the press opened (Lock
						// in _f4db_) is closed.
						FinishDrawingTool(x, y);
						_f288_.Unlock();
						return;
				}
				if (action != null)
				{
					if (moved)
					{
						_f288_.SetChangedFlag();
						_f288_.AddUndoStep(action, true);
					}
					else
						_f288_._f21f5_();
				}
				if (_f2c1_ != null)
					_f3ff_(ref _f2c1_);
				if (_f2c2_ != null)
					_f3ff_(ref _f2c2_);
				_f28f_ = false;
				_f2ac_ = _f2ad_ = null;
				_f296_ = EditMode.NormalMode;
				_f29e_ = EditSubmode.NormalMode;
				_f291_.Width = _f291_.Height = 0;
				_f358_(false);
				_f288_.Unlock();
				InvalidateAllViews(true);
				ParentWnd.CheckCurrentMenuCommands();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Makes the object of the drawing tool in _f296_ once the presses (_f4db_) have collected
		/// its points; x, y is the release point in panel pixels. A line, rectangle or circle is
		/// also made by a drag from its first point; a click leaves the tool waiting for the next
		/// point. The object goes into the circuit as the paste does: one undo step, selected,
		/// redrawn. Text and terminals open their properties afterwards. Then the tool starts
		/// again (permanent mode hot_link_found) or the normal mode returns.
		/// </summary>
		void FinishDrawingTool(int x, int y)
		{
			ApplicationWindow.ApplicationOptions o = ParentWnd.SharedSettings;
			FTComponent logo = _f288_._f3e2_(ViewId);
			FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] prims = new FTComponent.ComponentGraphics.GraphicsLayer.Primitive[3];
			FTComponent comp = null;
			string action = null;
			bool added = false, edit = false, finished = true;
			PointD p1 = _f29a_, p2 = draw_point2, p3 = draw_point3;
			double range = 10.0 / zoom + 1;
			bool dragged = Math.Abs(x / zoom - _f291_.X) >= range || Math.Abs(y / zoom - _f291_.Y) >= range;
			FTComponent.ComponentGraphics.FTTextBox.TextType table = FTComponent.ComponentGraphics.FTTextBox.TextType.Normal;
			double table_font = 0;
			switch (_f296_)
			{
				case EditMode._e10_:
				case EditMode.DrawRectangle:
				case EditMode.DrawCircle:
					if (_f29e_ != EditSubmode._e31_ && (_f29e_ != EditSubmode._e30_ || !dragged))
						return;
					if (_f296_ == EditMode.DrawRectangle && !FTCompare.NearlyEqual(p1.X, p2.X) && !FTCompare.NearlyEqual(p1.Y, p2.Y))
					{
						double w = Math.Abs(p1.X - p2.X), h = Math.Abs(p1.Y - p2.Y);
						prims[0]._f27b0_(new PointD(-w / 2.0, -h / 2.0), new SizeD(w, h), o.DefaultLineThickness, o._f10f5_, Color.Transparent, Color.Transparent, o.DefaultLineStyle);
						comp = NewDrawnShape(FTObject.ObjectType._e135_, prims, 1, (p1.X + p2.X - w) / 2.0, (p1.Y + p2.Y - h) / 2.0, w, h, logo);
						action = "~ActionDrawRectangle";
					}
					else if (_f296_ == EditMode.DrawCircle && !FTCompare.IsZero(FTCompare.Distance(p1, p2)))
					{
						double r = FTCompare.Distance(p1, p2);
						prims[0]._f27b2_(new PointD(0, 0), r, o.DefaultLineThickness, o._f10f5_, Color.Transparent, o.DefaultLineStyle, true);
						comp = NewDrawnShape(FTObject.ObjectType._e137_, prims, 1, p1.X - r, p1.Y - r, 2.0 * r, 2.0 * r, logo);
						action = "~ActionDrawCircle";
					}
					else if (_f296_ == EditMode._e10_ && !FTCompare.AlmostEqual(p1, p2))
					{
						// A line lies level about its middle, turned by its angle; its box is 4 high
						// and 1 longer at each end so that it can be picked.
						double len = FTCompare.Distance(p1, p2);
						double ang = Math.Atan2(p1.Y - p2.Y, p2.X - p1.X) * 180.0 / Math.PI;
						while (ang < 0)
							ang += 360;
						prims[0].AddLine(new PointD(-len / 2.0, 0), new PointD(len / 2.0, 0), o.DefaultLineThickness, o._f10f5_, o.DefaultLineStyle, o._f10f8_, o._f10f9_);
						comp = NewDrawnShape(FTObject.ObjectType._e138_, prims, 1, (p1.X + p2.X - len) / 2.0 - 1, (p1.Y + p2.Y) / 2.0 - 2, len + 2, 4, logo);
						comp.GraphProps.rotation = ang;
						action = "~ActionDrawLine";
					}
					break;
				case EditMode.DrawEllipse:
					// Centre, then the point giving the x radius, then the one giving the y radius.
					if (_f29e_ != EditSubmode._e32_)
						return;
					if (!FTCompare.NearlyEqual(p1.X, p2.X) && !FTCompare.NearlyEqual(p1.Y, p3.Y))
					{
						double rx = Math.Abs(p1.X - p2.X), ry = Math.Abs(p1.Y - p3.Y);
						prims[0]._f27b3_(new PointD(0, 0), rx, ry, 0, o.DefaultLineThickness, o._f10f5_, Color.Transparent, o.DefaultLineStyle, true);
						comp = NewDrawnShape(FTObject.ObjectType._e137_, prims, 1, p1.X - rx, p1.Y - ry, 2.0 * rx, 2.0 * ry, logo);
						action = "~ActionDrawEllipse";
					}
					break;
				case EditMode.DrawPolyLine:
					// A press on the last vertex ends the polyline (_e31_); the shape is centred on
					// the box of its points, which is at least 4 by 4 so that it can be picked.
					if (_f29e_ != EditSubmode._e31_)
						return;
					if (_f29d_.Count > 1)
					{
						double l = double.MaxValue, t = double.MaxValue, r = double.MinValue, b = double.MinValue;
						foreach (PointD p in _f29d_)
						{
							l = Math.Min(l, p.X); t = Math.Min(t, p.Y); r = Math.Max(r, p.X); b = Math.Max(b, p.Y);
						}
						PointD c = new PointD((l + r) / 2.0, (t + b) / 2.0);
						PointD[] pts = new PointD[_f29d_.Count];
						for (int i = 0; i < pts.Length; i++)
							pts[i] = new PointD(_f29d_[i].X - c.X, _f29d_[i].Y - c.Y);
						prims[0]._f27af_(pts, o.DefaultLineThickness, o._f10f5_, Color.Transparent, o.DefaultLineStyle, o._f10f8_, o._f10f9_);
						double w = Math.Max(4, r - l), h = Math.Max(4, b - t);
						comp = NewDrawnShape(FTObject.ObjectType._e136_, prims, 1, c.X - w / 2.0, c.Y - h / 2.0, w, h, logo);
						action = "~ActionDrawPolyLine";
					}
					break;
				case EditMode._e1e_:
				case EditMode._e1f_:
				case EditMode._e20_:
				case EditMode._e21_:
				case EditMode._e22_:
					// Three presses; the angular dimension takes a fourth for its arc.
					if (_f29e_ != (_f296_ == EditMode._e21_ ? EditSubmode._e33_ : EditSubmode._e32_))
						return;
					comp = NewDimension(p1, p2, p3, draw_point4, o, logo);
					action = "~ActionDimension";
					break;
				case EditMode.DrawText:
					if (_f29e_ != EditSubmode._e30_)
						return;
					comp = new FTComponent(FTObject.ObjectType.Text, logo);
					comp.GraphProps.AddLayer("default");
					comp.GraphProps.text_box = new FTComponent.ComponentGraphics.FTTextBox();
					comp.GraphProps.text_box.color = o._f10f5_;
					comp.GraphProps.text_box.height = o._f1189_;
					comp.GraphProps.text_box.font_name = o._f10f6_;
					comp.GraphProps.origin = p1;
					comp.GraphProps.extent = new SizeD(20, 20);
					action = "~ActionInsertText";
					edit = true;
					break;
				case EditMode._e12_:
					table = FTComponent.ComponentGraphics.FTTextBox.TextType._ea6_;
					table_font = o._f118d_;
					action = "~ActionInsertPartsList";
					goto case EditMode._e17_;
				case EditMode._e13_:
					table = FTComponent.ComponentGraphics.FTTextBox.TextType.TerminalAssignmentDiagram;
					table_font = o._f118e_;
					goto case EditMode._e17_;
				case EditMode._e14_:
					table = FTComponent.ComponentGraphics.FTTextBox.TextType.CableMap;
					table_font = o._f118f_;
					goto case EditMode._e17_;
				case EditMode._e15_:
					table = FTComponent.ComponentGraphics.FTTextBox.TextType.CableList;
					table_font = o._f1190_;
					goto case EditMode._e17_;
				case EditMode._e16_:
					table = FTComponent.ComponentGraphics.FTTextBox.TextType._e15b_;
					table_font = o._f1192_;
					goto case EditMode._e17_;
				case EditMode._e17_:
					// The lists start as a 20 by 20 box at the click; the list update (_f743_)
					// fills and sizes them.
					if (_f29e_ != EditSubmode._e30_)
						return;
					if (table == FTComponent.ComponentGraphics.FTTextBox.TextType.Normal)
					{
						table = FTComponent.ComponentGraphics.FTTextBox.TextType._e15c_;
						table_font = o._f1191_;
					}
					comp = new FTComponent(table == FTComponent.ComponentGraphics.FTTextBox.TextType._ea6_ ? FTObject.ObjectType._ea6_ : FTObject.ObjectType.Table, logo);
					comp.GraphProps.AddLayer("default");
					comp.GraphProps.text_box = new FTComponent.ComponentGraphics.FTTextBox(new string[] { "<...>" }, o._f10f6_, table_font,
						o._f10f7_, 0, o._f10f5_, FTComponent.ComponentGraphics.HorizontalAlign.Left, FTComponent.ComponentGraphics.VerticalAlign.Top, table);
					if (table == FTComponent.ComponentGraphics.FTTextBox.TextType.CableList)
						comp.GraphProps.text_box.CableList = new FTCircuit._cfd_();
					else if (table == FTComponent.ComponentGraphics.FTTextBox.TextType._e15b_ || table == FTComponent.ComponentGraphics.FTTextBox.TextType._e15c_)
						comp.GraphProps.text_box.ConnectionList = new FTCircuit._cfe_();
					comp.GraphProps.origin = p1;
					comp.GraphProps.extent = new SizeD(20, 20);
					if (action == null)
						action = "~ActionInsertTable";
					break;
				case EditMode.DrawImage:
					if (_f29e_ != EditSubmode._e30_)
						return;
					using (ProgramFileDialog dlg = new ProgramFileDialog(new FTFileIO.GetBitmapFromFileDelegate(new FTFileIO(ParentWnd._f808_).RenderFileBitmap), false,
						SharedResources.TransProg("~TitleSelectFile")))
					{
						dlg._f310b_ = GalriVia.Controls._f3117_.Bottom;
						dlg.OpenDialog.Filter = SharedResources.TransProg("~FileTypeImageFiles") + "|*.jpg;*.jpeg;*.jpe;*.bmp;*.gif;*.tif;*.tiff;*.png" +
							"|" + SharedResources.TransProg("~FileTypeAllFiles") + "|*.*";
						if (dlg.ShowDialog(this) == DialogResult.OK && System.IO.File.Exists(dlg.OpenDialog.FileName))
						{
							SizeD size = new SizeD(20, 20);
							using (Bitmap bmp = new Bitmap(dlg.OpenDialog.FileName))
								if (bmp.Width > 0 && bmp.Height > 0)
									size = new SizeD(bmp.Width, bmp.Height);
							prims[0]._f27b1_(dlg.OpenDialog.FileName, new PointD(-size.Width / 2.0, -size.Height / 2.0), size, true);
							comp = NewDrawnShape(FTObject.ObjectType.Bitmap, prims, 1, p1.X, p1.Y, size.Width, size.Height, logo);
							action = "~ActionInsertImage";
						}
					}
					break;
				case EditMode._ee_:
					{
						// The conduction line (DrawForm.cs, ConnectionLineMode): from the start
						// connector the press took (_f2ac_) to a connector or line met at the end,
						// or to a new end potential on empty space; a mostly vertical line turns
						// side-facing potential symbols to face up or down.
						if (_f29e_ != EditSubmode._e31_ && (_f29e_ != EditSubmode._e30_ || !dragged))
							return;
						FTConnector start = _f2ac_;
						if (start == null)
							break;
						PointD end = new PointD(x / zoom, y / zoom);
						FTConnector target = _f3f8_(end.X, end.Y, false, true, FTObject.MediumType.NA);
						int seg = 0;
						FTLine line = target == null ? _f3f4_(end.X, end.Y, out seg, true, null, FTObject.MediumType.NA) : null;
						if (line != null && line.GraphProps.point != null && seg >= 1 && seg < line.GraphProps.point.Count)
						{
							FTComponent line_pot = line._f269e_(_f288_, seg, end.X, end.Y, o._f10f5_, o.DefaultLineThickness, o.DefaultLineStyle, o._f10fa_);
							if (line_pot != null)
								target = line_pot._f2adb_();
						}
						if (target == null)
						{
							FTComponent end_pot = _f288_._f24bf_(_f299_, end, o._f10fa_, true, logo);
							if (!_f288_.KeepOwnLayer)
								end_pot.GraphProps.layer = _f288_.ActiveLayer;
							target = end_pot._f2adb_();
							if (target != null && Math.Abs(start.Origin.Y - target.Origin.Y) > Math.Abs(start.Origin.X - target.Origin.X))
								foreach (FTComponent pot in new FTComponent[] { end_pot, start.component })
									if (pot.GraphProps._f10fa_ == FTComponent.ComponentGraphics.ConnectorStyle.INTL)
										pot.GraphProps._f10fa_ = FTComponent.ComponentGraphics.ConnectorStyle.INTT;
									else if (pot.GraphProps._f10fa_ == FTComponent.ComponentGraphics.ConnectorStyle.INTR)
										pot.GraphProps._f10fa_ = FTComponent.ComponentGraphics.ConnectorStyle.INTB;
						}
						if (target != null && target != start && (start.component != target.component || start.component.objectType != FTObject.ObjectType._e133_))
							start.Connect(new SetStatusTextDelegate(ParentWnd._f134c_), _f288_, target, false, null, 0, null, 0,
								o._f10f5_, o.DefaultLineThickness, o.DefaultLineStyle, o._f10f8_, o._f10f9_, _f288_.KeepOwnLayer ? 1 : _f288_.ActiveLayer, o.GridWidthPixels(_f288_._f1dc5_));
						if (start.component.objectType == FTObject.ObjectType._e133_)
						{
							start.GraphProps.state = FTConnector._c145_.State.Normal;
							start.component.GraphProps.state = FTComponent.ComponentGraphics.State.Selected;
						}
						_f2ac_ = _f2ae_ = null;
						_f288_.SetChangedFlag();
						_f288_.AddUndoStep("~ActionDrawConnectionLine", true);
					}
					break;
				case EditMode._ec_:
					{
						// Terminals go on an electric line (splitting it) or on empty space.
						FTConnector con = _f3f8_(p1.X, p1.Y, false, true, FTObject.MediumType.NA);
						int seg;
						FTLine line = _f3f4_(p1.X, p1.Y, out seg, false, null, FTObject.MediumType.NA);
						if (con == null && (line == null || (line.connector._f1d51_ == FTObject.MediumType.Electric && line.GraphProps.point != null
							&& seg >= 1 && seg < line.GraphProps.point.Count)))
						{
							_f288_.TakeUndoSnapshot();
							if (line != null)
								comp = line._f26a0_(_f288_, seg, p1.X, p1.Y, o._f10f5_, o.DefaultLineThickness, o.DefaultLineStyle, logo);
							else
								comp = _f288_._f2055_(FTObject.MediumType.Electric, p1.X, p1.Y, 0, logo);
							added = true;
							edit = true;
							action = "~ActionSetTerminal";
						}
						else
							finished = MessageBox.Show(SharedResources.TransProg("~MessagePlaceTerminalsOnElectricalLines"), ApplicationWindow._f10a6_,
								MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK;
					}
					break;
				default:
					return;
			}
			if (comp != null)
			{
				if (!added)
				{
					_f288_.TakeUndoSnapshot();
					_f288_.Components.Add(comp);
				}
				// Drawn objects, texts, lists and tables stay out of the parts list (_f64d_), as in the
				// first commit's mouse-up (DrawForm.cs).
				comp._f64d_ = false;
				if (!_f288_.KeepOwnLayer)
					comp.GraphProps.layer = _f288_.ActiveLayer;
				if (comp.objectType == FTObject.ObjectType._e13a_ && o._f1145_ > 0)
					comp.GraphProps.layer = o._f1145_;
				_f288_._f3fb_();
				comp.GraphProps.state = FTComponent.ComponentGraphics.State.Selected;
				if (comp.objectType == FTObject.ObjectType._e13a_)
				{
					// The value text of a dimension is its own text object, linked to the attribute.
					FTComponent text = comp._f2ad5_(o._f118b_);
					if (text != null)
					{
						text.GraphProps.layer = comp.GraphProps.layer;
						// The value of a flag sits on its shoulder, between the second and third point.
						if (_f296_ == EditMode._e22_)
							text.GraphProps.origin.X = (p2.X + p3.X) / 2.0 - text.GraphProps.extent.Width / 2.0;
						_f288_.Components.Add(text);
						text.GraphProps.state = FTComponent.ComponentGraphics.State.Selected;
					}
					comp._f2aa4_(true);
					// The box takes the size of the value just written, as the circuit does for the texts it binds.
					if (text != null)
						text.GraphProps._f2740_();
				}
				if (table != FTComponent.ComponentGraphics.FTTextBox.TextType.Normal || comp.objectType == FTObject.ObjectType._e13a_)
					FTCircuit._f743_(_f288_, ParentWnd.FindOwningProject(_f288_), ParentWnd._f808_);
				_f288_.SetChangedFlag();
				_f288_.AddUndoStep(action, true);
			}
			_f29a_ = draw_point2 = draw_point3 = draw_point4 = new PointD(0, 0);
			_f29d_.Clear();
			_f28f_ = false;
			if (finished && !hot_link_found)
			{
				_f296_ = EditMode.NormalMode;
				_f29e_ = EditSubmode.NormalMode;
			}
			else
				_f29e_ = EditSubmode._e2f_;
			InvalidateAllViews(true);
			ParentWnd.CheckCurrentMenuCommands();
			if (comp != null && edit)
				_f4ed_(comp);
		}

		/// <summary>
		/// A drawn graphic object: the first count primitives (drawn about the centre) on layer
		/// "default", in front of the symbols, at the given box.
		/// </summary>
		FTComponent NewDrawnShape(FTObject.ObjectType type, FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] prims, int count,
			double left, double top, double width, double height, FTComponent logo)
		{
			FTComponent comp = new FTComponent(type, logo);
			comp.GraphProps._f272d_ = FTComponent.ComponentGraphics.ZLocation.Foreground;
			comp.GraphProps.AddLayer("default");
			comp.GraphProps.AddPrimitives(prims, 0, count);
			comp.GraphProps.origin = new PointD(left, top);
			comp.GraphProps.extent = new SizeD(width, height);
			return comp;
		}

		/// <summary>
		/// A dimension. Linear, from the measured points p1, p2 to the dimension line through p3:
		/// horizontal (_e1e_), vertical (_e1f_, measured turned by 90 degrees), aligned with p1-p2
		/// (_e20_), or a flag (_e22_: leader with arrow, shoulder, frame); two extension lines end
		/// 6 units before the dimension line. Angular (_e21_): vertex p1, arms through p2 and p3,
		/// the arc through p4 on the side of p4, stored turned so that its chord lies level.
		/// The box is fitted to the shapes. The unit, scale, decimals and unit display come from
		/// the options; without automatic dimensioning the value is kept as fixed text. Returns
		/// null when there is nothing to measure.
		/// </summary>
		FTComponent NewDimension(PointD p1, PointD p2, PointD p3, PointD p4, ApplicationWindow.ApplicationOptions o, FTComponent logo)
		{
			FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] prims = new FTComponent.ComponentGraphics.GraphicsLayer.Primitive[3];
			double angle = 0;
			PointD c = p1;
			string unit = FTConvert.GetUnitLengthStr(o._f1140_);
			if (_f296_ == EditMode._e21_)
			{
				double r = FTCompare.Distance(p1, p4);
				double start = Math.Atan2(p2.Y - p1.Y, p2.X - p1.X) / Math.PI * 180.0, end = Math.Atan2(p3.Y - p1.Y, p3.X - p1.X) / Math.PI * 180.0;
				double mouse = Math.Atan2(p4.Y - p1.Y, p4.X - p1.X) / Math.PI * 180.0;
				while (start < 0) start += 360.0;
				while (end < 0) end += 360.0;
				while (mouse < 0) mouse += 360.0;
				if (end < start) end += 360.0;
				double sweep = end - start;
				// The arc runs the short way from arm to arm unless p4 lies on the other side.
				if (sweep > 180.0)
				{
					if (mouse >= end - 360.0 && mouse <= start || end <= 360.0 && mouse >= end && mouse <= start + 360.0)
						sweep = -(360.0 - sweep);
				}
				else if (!(mouse >= start) || !(mouse <= end))
				{
					if (!(end >= 360.0) || !(start <= mouse + 360.0) || !(mouse + 360.0 <= end))
						sweep = -(360.0 - sweep);
				}
				if (FTCompare.AlmostEqual(p1, p2) || FTCompare.AlmostEqual(p1, p3) || FTCompare.IsZero(sweep) || FTCompare.IsZero(r))
					return null;
				PointD b = new PointD(p2.X - p1.X, p2.Y - p1.Y), a = new PointD(p3.X - p1.X, p3.Y - p1.Y);
				for (int pass = 0; pass < 2; pass++)
				{
					double a_b = 360.0 - Math.Atan2(b.Y, b.X) / Math.PI * 180.0, a_a = 360.0 - Math.Atan2(a.Y, a.X) / Math.PI * 180.0;
					PointD eb = new PointD(Math.Cos(a_b * Math.PI / 180) * r, -Math.Sin(a_b * Math.PI / 180) * r);
					PointD ea = new PointD(Math.Cos(a_a * Math.PI / 180) * r, -Math.Sin(a_a * Math.PI / 180) * r);
					if (pass == 0)
					{
						angle = 360.0 - Math.Atan2(eb.Y - ea.Y, eb.X - ea.X) / Math.PI * 180.0;
						while (angle < 0) angle += 360;
						while (angle > 360) angle -= 360;
						b = new PointD(FTObject.RotateCoordinate(1, -angle, b.X, b.Y), FTObject.RotateCoordinate(0, -angle, b.X, b.Y));
						a = new PointD(FTObject.RotateCoordinate(1, -angle, a.X, a.Y), FTObject.RotateCoordinate(0, -angle, a.X, a.Y));
						continue;
					}
					prims[0].AddLine(b.X, b.Y, eb.X, eb.Y, o.DefaultLineThickness, o._f10f5_, o.DefaultLineStyle, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE);
					prims[1].AddLine(a.X, a.Y, ea.X, ea.Y, o.DefaultLineThickness, o._f10f5_, o.DefaultLineStyle, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE);
				}
				double s = 360.0 - start, e = s - sweep;
				if (sweep > 0) { double t = e; e = s; s = t; }
				s -= angle; e -= angle;
				while (s < 0) s += 360.0;
				while (s > 360) s -= 360.0;
				while (e < 0) e += 360.0;
				while (e > 360) e -= 360.0;
				prims[2]._f27b4_(new PointD(0, 0), r, s, e, o.DefaultLineThickness, o._f10f5_, Color.Transparent, o.DefaultLineStyle, LineCapStyle.CAP_ARROW2, LineCapStyle.CAP_ARROW2, true);
				unit = FTConvert._f3000_(FTUnitAngle.Unit_deg);
			}
			else
			{
				if (_f296_ == EditMode._e1f_ || _f296_ == EditMode._e20_)
				{
					angle = _f296_ == EditMode._e1f_ ? 90 : 360.0 - Math.Atan2(p2.Y - p1.Y, p2.X - p1.X) / Math.PI * 180.0;
					p2 = new PointD(FTObject.RotateCoordinate(1, -angle, p2.X - p1.X, p2.Y - p1.Y) + p1.X, FTObject.RotateCoordinate(0, -angle, p2.X - p1.X, p2.Y - p1.Y) + p1.Y);
					p3 = new PointD(FTObject.RotateCoordinate(1, -angle, p3.X - p1.X, p3.Y - p1.Y) + p1.X, FTObject.RotateCoordinate(0, -angle, p3.X - p1.X, p3.Y - p1.Y) + p1.Y);
				}
				if (FTCompare.NearlyEqual(p1.X, p2.X))
					return null;
				double s13 = Math.Sign(p1.Y - p3.Y), o1 = p1.Y;
				if (FTCompare.IsZero(s13)) { s13 = -1; o1 += s13 * 6; }
				double e1 = p3.Y - s13 * 6;
				double s23 = Math.Sign(p2.Y - p3.Y), o2 = p2.Y;
				if (FTCompare.IsZero(s23)) { s23 = -1; o2 += s23 * 6; }
				double e2 = p3.Y - s23 * 6;
				double min = Math.Min(Math.Min(p1.Y, p2.Y), Math.Min(e1, e2)), max = Math.Max(Math.Max(p1.Y, p2.Y), Math.Max(e1, e2));
				c = new PointD((p1.X + p2.X) / 2.0, (max + min) / 2.0);
				PointD q1 = new PointD(p1.X - c.X, p1.Y - c.Y), q2 = new PointD(p2.X - c.X, p2.Y - c.Y), q3 = new PointD(p3.X - c.X, p3.Y - c.Y);
				o1 -= c.Y; o2 -= c.Y; e1 -= c.Y; e2 -= c.Y;
				if (_f296_ == EditMode._e22_)
				{
					prims[0].AddLine(q1.X, q1.Y, q2.X, q2.Y, o.DefaultLineThickness, o._f10f5_, o.DefaultLineStyle, LineCapStyle.CAP_ARROW2, LineCapStyle.CAP_NONE);
					prims[1].AddLine(q2.X, q2.Y, q3.X, q2.Y, o.DefaultLineThickness, o._f10f5_, o.DefaultLineStyle, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE);
					prims[2]._f27b0_(q1, q2, o.DefaultLineThickness, Color.Transparent, Color.Transparent, o.DefaultLineStyle);
				}
				else
				{
					prims[0].AddLine(q1.X, o1 - 3 * s13, q1.X, e1, o.DefaultLineThickness, o._f10f5_, o.DefaultLineStyle, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE);
					prims[1].AddLine(q2.X, o2 - 3 * s23, q2.X, e2, o.DefaultLineThickness, o._f10f5_, o.DefaultLineStyle, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE);
					prims[2].AddLine(q1.X, q3.Y, q2.X, q3.Y, o.DefaultLineThickness, o._f10f5_, o.DefaultLineStyle, LineCapStyle.CAP_ARROW2, LineCapStyle.CAP_ARROW2);
				}
			}
			// The shapes are drawn about c; the box is then moved onto what they really cover.
			FTComponent comp = NewDrawnShape(FTObject.ObjectType._e13a_, prims, 3, c.X, c.Y, 0, 0, logo);
			RectangleD real = comp.GraphProps.GetRealExtent();
			comp.GraphProps._f274d_(c.X - real.Left - real.Width / 2.0, c.Y - real.Top - real.Height / 2.0, false);
			comp.GraphProps.origin = new PointD(real.Left, real.Top);
			comp.GraphProps.extent = new SizeD(real.Width, real.Height);
			comp.SetAttribute("~DimensionUnit", unit, "");
			if (o._f1141_)
				comp.SetAttribute("~ShowUnit", "True", "");
			comp.SetAttribute("~DimensionScale", o._f1143_.ToString(), "");
			comp.SetAttribute("~DimensionDecimals", o._f1142_.ToString(), "");
			comp.SetAttribute("~DimensionValueString", "", "");
			if (!o._f1144_)
				comp.SetAttribute("~DimensionValue", comp._f2a9f_(true, unit).ToString(), "");
			if (!FTCompare.IsZero(angle))
				comp._f29c6_(angle, p1.X, p1.Y, false);
			return comp;
		}

		/// <summary>
		/// The terminal block the main window's terminal tool asks for (FormTermsDef: the numbers,
		/// anchor corner, count across and down, spacing, angle and shared designation). Nothing in
		/// this circuit window places a block from them, so they are not kept.
		/// </summary>
		public void _f49a_(string nums, int anchor, int pc_x, int pc_y, double offset_x, double offset_y, double angle, string def)
		{
		}

		/// <summary>The layout command of the main window that dissolves the selected groups.</summary>
		public bool _f55d_(bool only_check) { return UngroupObjects(only_check); }

		/// <summary>
		/// Selects, besides the one selected component, every component of the circuit that
		/// carries the same designation.
		/// </summary>
		public bool _f63b_(bool only_check)
		{
			if (_f288_ == null)
				return false;
			FTCircuit.ComponentList<FTComponent> sel = _f288_.SelectedCircuitComponents(2);
			if (sel.Count != 1 || string.IsNullOrEmpty(sel[0].designation))
				return false;
			foreach (FTComponent c in _f288_.Components)
				if (c != sel[0] && c.designation == sel[0].designation)
					c.GraphProps.state = FTComponent.ComponentGraphics.State.Selected;
			InvalidateAllViews(true);
			ParentWnd.CheckCurrentMenuCommands();
			return true;
		}

		/// <summary>
		/// Opens the properties of the selected object: the item of the connector menu takes the
		/// selected connector, that of the line menu the selected line, the others the one
		/// selected component (or else the one connector or line).
		/// </summary>
		void GUI_EreignisMenuPropertiesObjekt(object sender, EventArgs e)
		{
			if (_f288_ == null)
				return;
			List<FTConnector> cons = _f288_._f24b1_(2);
			List<FTLine> lines = _f288_._f24af_(2);
			FTCircuit.ComponentList<FTComponent> comps = _f288_.SelectedCircuitComponents(2);
			if (sender == ConnectorContextMenuProperties && cons.Count == 1)
				_f4ee_(cons[0]);
			else if (sender == ContextMenuPropertiesLine && lines.Count == 1)
				_f551_(lines[0]);
			else if (comps.Count == 1)
				_f4ed_(comps[0]);
			else if (cons.Count == 1)
				_f4ee_(cons[0]);
			else if (lines.Count == 1)
				_f551_(lines[0]);
		}

		/// <summary>The description entry opens the properties of the selected component.</summary>
		void GUI_Ereignis_ContextMenuCompDescr_Click(object sender, EventArgs e)
		{
			if (_f288_ == null)
				return;
			FTCircuit.ComponentList<FTComponent> comps = _f288_.SelectedCircuitComponents(2);
			if (comps.Count == 1)
				_f4ed_(comps[0]);
		}

		/// <summary>Splits the selected group through the main window's layout command.</summary>
		void GUI_EreignisMenuGruppeSpalten(object sender, EventArgs e) { ContextMenuLayoutCommandB_Click(sender, e); }

		/// <summary>Removes the selected connectors (a licensed feature, as in the main menu).</summary>
		void ConnectToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (!SharedResources._f24ff_(SharedResources._f24f9_.DefineAndDeleteConnector))
				return;
			if (_f288_ == null)
				return;
			_f4d9_();
			InvalidateAllViews(false);
			ParentWnd.CheckCurrentMenuCommands();
		}

		/// <summary>
		/// Moves the selected components out of the drawing into the project's circuit of virtual
		/// objects (FTProject._f32a8_), as one undo step.
		/// </summary>
		void GUI_EreignisMenuConvertIntoVirtualObject(object sender, EventArgs e)
		{
			if (!SharedResources._f24ff_(SharedResources._f24f9_.ObjectBrowser) || _f288_ == null)
				return;
			FTProject prj = ParentWnd.FindOwningProject(_f288_);
			FTCircuit virtual_circ = prj != null ? prj._f32a8_(true) : null;
			if (virtual_circ == null || virtual_circ == _f288_)
				return;
			FTCircuit.ComponentList<FTComponent> comps = _f288_.SelectedCircuitComponents();
			if (comps.Count < 1)
				return;
			_f288_.TakeUndoSnapshot();
			try
			{
				foreach (FTComponent c in comps)
				{
					_f288_.Delete(c);
					c.GraphProps.state = FTComponent.ComponentGraphics.State.Normal;
					virtual_circ.Components.Add(c);
				}
				_f288_.SetChangedFlag();
				virtual_circ.SetChangedFlag();
				_f288_.AddUndoStep("~ActionCutObjects", true);
				prj.SetChangedFlag(_f288_);
			}
			catch
			{
				_f288_.RestoreUndoSnapshot();
			}
			InvalidateAllViews(true);
			ParentWnd.CheckCurrentMenuCommands();
		}

		/// <summary>Shows the designation of the object under the pointer as a tool tip.</summary>
		void DrawPanel_MouseHover(object sender, EventArgs e)
		{
			toolTip.SetToolTip(DrawPanel, temp_object != null ? temp_object.designation : null);
		}

		/// <summary>
		/// Selects the next node of the tree (after the selected one, then from the top) whose
		/// text contains the search text.
		/// </summary>
		void GUI_Ereignis_ButtonSearch_Click(object sender, EventArgs e)
		{
			string text = textBoxSearchText.Text;
			if (string.IsNullOrEmpty(text))
				return;
			List<TreeNode> nodes = new List<TreeNode>();
			Stack<TreeNode> stack = new Stack<TreeNode>();
			for (int i = treeViewDida.Nodes.Count - 1; i >= 0; i--)
				stack.Push(treeViewDida.Nodes[i]);
			while (stack.Count > 0)
			{
				TreeNode n = stack.Pop();
				nodes.Add(n);
				for (int i = n.Nodes.Count - 1; i >= 0; i--)
					stack.Push(n.Nodes[i]);
			}
			int start = treeViewDida.SelectedNode != null ? nodes.IndexOf(treeViewDida.SelectedNode) + 1 : 0;
			for (int k = 0; k < nodes.Count; k++)
			{
				TreeNode n = nodes[(start + k) % nodes.Count];
				if (n.Text != null && n.Text.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0)
				{
					treeViewDida.SelectedNode = n;
					n.EnsureVisible();
					treeViewDida.Focus();
					return;
				}
			}
		}

		// The splitter on the tree panel: dragging it sets the panel's width (the panel sits at
		// the right of the drawing), the drawing area then follows (_f32f_). _f46a_ marks a drag.
		void GUI_Ereignis_Splitter_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
				_f46a_ = true;
		}
		void GUI_Ereignis_Splitter_MouseMove(object sender, MouseEventArgs e)
		{
			if (_f46a_ && e.X != 0)
			{
				DidaTreeViewPanel.Width = Math.Max(Splitter.Width, DidaTreeViewPanel.Width - e.X);
				_f32f_();
			}
		}
		void GUI_Ereignis_Splitter_MouseUp(object sender, MouseEventArgs e)
		{
			_f46a_ = false;
			_f32f_();
			DrawPanel.Invalidate();
		}
		void GUI_Ereignis_Splitter_MouseCaptureChanged(object sender, EventArgs e) { _f46a_ = false; }
		void GUI_Ereignis_Splitter_MouseEnter(object sender, EventArgs e) { Splitter.Cursor = Cursors.VSplit; }
		void GUI_Ereignis_Splitter_MouseLeave(object sender, EventArgs e) { Splitter.Cursor = Cursors.Default; }
		void GUI_Ereignis_Splitter_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			_f32f_();
			DrawPanel.Invalidate();
		}

		/// <summary>Once shown, the window lays out its areas and, if it sizes itself, fits the drawing at 1:1 at most.</summary>
		void GUI_Ereignis_Form1_Shown(object sender, EventArgs e)
		{
			_f32f_();
			if (AutoSizeDocument)
				FitToWindow(1d);
			UpdateRulers();
		}
	}
}
