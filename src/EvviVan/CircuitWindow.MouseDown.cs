/*
 * Handles a mouse press on the circuit drawing surface, plus a few helpers the window uses for
 * navigation and for handing work to the parent window. The main handler first calls _f2666_ on
 * the graphics of every component, connector and attached line. It then either picks a context
 * menu, or, by the edit mode in _f296_ and the submode in _f29e_, records click points for
 * multi-press drawing, starts a connector or line drag, selects or toggles a component, starts a
 * handle drag, or opens a property or drawing-frame editor. The outcome is left in shared fields
 * (_f296_, _f29e_, temp_object, _f2ac_, _f2ae_, _f2af_, the draw points) rather than returned, and
 * in this method _f288_.Unlock is called only on the two editor branches that return early. _f4e7_
 * keeps a list of tab names with a current index, and _f4e9_ resolves a hyperlink to a circuit,
 * and optionally a component, in the owning project.
 */
namespace EvviVan
{
	public partial class CircuitWindow : System.Windows.Forms.Form
	{
		/// <summary>
		/// Mouse-down handler; sender is cast to Panel for the component hit test further down, so
		/// it must be raised by a Panel. Most presses end in an early return once a mode has been
		/// handled.
		/// </summary>
		private void _f4db_(object sender,
			System.Windows.Forms.MouseEventArgs e)
		{
			// The reset pass runs only when a circuit is loaded, its _f2023_ is 0 and it has a
			// component list. Enumerating a component yields its FTConnector items, and a
			// connector's line is reset only when one is attached.
			if (_f288_ != null && (int) _f288_._f2023_ == 0 && _f288_.Components != null)
			{
				foreach (GalriVia.FTComponent c  in _f288_.Components)
				{
					c.GraphProps._f2666_();
					foreach (GalriVia.FTConnector con  in c)
					{
						con.GraphProps._f2666_();
						if (con.line != null) 
							con.line.GraphProps._f2666_();
					}
				}
			}
			// In this method, every press that reaches this line sets the flag, including presses
			// the next check ignores. Only the drawing-frame branch further down clears it again.
			ParentWnd._f10e8_ = true;
			// In mode 0, a press is ignored while temp_object and _f2b7_ are set and _f4da_ accepts the
			// layer of temp_object.
			if ((int) _f296_ == 0 && 
				temp_object != null && _f2b7_ != null && _f4da_(temp_object.GraphProps.layer))
				return;
			// The right button shows a context menu unless _f4cb_ returns true. It never reaches
			// the Lock call below, and it ends with the mode set to _ea_.
			if (e.Button == System.Windows.Forms.MouseButtons.Right && !_f4cb_()) //for context menu
			{
				// bLine needs exactly one entry in selConn, none in selLines, and every selected
				// component owned by a Selected FTLine. bConn is the mirror case with FTConnector
				// owners. An empty selComps leaves the flag true. Example: selConn has 1 entry,
				// selLines has 0, and two selected components are both owned by Selected lines, so
				// the line menu is chosen; if one of them has no owner, the component menu is used
				// instead.
				bool bLine = false, bConn = false;
				// Any exception, for instance when _f288_ is null, leaves both flags false, so the
				// component menu is used.
				try
				{
					var selConn = _f288_._f24af_(1);
					var selLines = _f288_._f24b1_(1);
					var selComps = _f288_.SelectedCircuitComponents();
					if (selConn.Count == 1 && selLines.Count < 1)
					{
						bLine = true;
						foreach (var cmp  in selComps)
						{
							if (cmp.OwnerObject == null ||
								!(cmp.OwnerObject is GalriVia.FTLine) ||
								((GalriVia.FTLine) cmp.OwnerObject).GraphProps.state !=
									GalriVia.FTLine._c124_.State.Selected)
							{
								bLine = false;
								break;
							}
						}
					}
					else if (selConn.Count < 1 && selLines.Count == 1)
					{
						bConn = true;
						foreach (var cmp  in selComps)
						{
							if (cmp.OwnerObject == null ||
								!(cmp.OwnerObject is GalriVia.FTConnector) ||
								((GalriVia.FTConnector) cmp.OwnerObject).GraphProps.state !=
									GalriVia.FTConnector._c145_.State.Selected)
							{
								bConn = false;
								break;
							}
						}
					}
				}
				catch
				{
				}
				// bLine is tested first, but the two flags are never both true because their count
				// conditions exclude each other.
				if (bLine)
					ContextMenuStrip = contextMenuStripLine;
				else if (bConn)
					ContextMenuStrip = contextMenuStripConnector;
				else
					ContextMenuStrip = contextMenuComponent;
				_f296_ = CircuitWindow.EditMode._ea_;
				return;
			}
			// Modes _e7_ and _e3_ ignore the press before any flag is touched or the lock is
			// taken.
			if (_f296_ == CircuitWindow.EditMode._e7_)
				return;
			if (_f296_ == CircuitWindow.EditMode._e3_)
				return;
			// Every press that gets past this point sets these two flags and calls Lock, even
			// if a later mode check returns straight away.
			_f28f_ = true;
			_f2eb_ = false;
			_f288_.Lock();
			// Modes _eb_, _ec_, _ed_ and _ef_ return after the lock is taken, without recording a
			// position.
			if (_f296_ == CircuitWindow.EditMode._eb_)
				return;
			if (_f296_ == CircuitWindow.EditMode._ec_ || _f296_ == CircuitWindow.EditMode._ed_)
				return;
			if (_f296_ == CircuitWindow.EditMode._ef_)
				return;
			try
			{
				// x and y are pixel offsets from _f2fb_, and _f291_ becomes a zero-size rectangle
				// at the unzoomed point. Example: e.X=250, _f2fb_.X=50 and zoom=2 give x=200 and
				// _f291_.X=100. Later steps divide x and y by zoom wherever they need circuit
				// coordinates.
				System.Drawing.Point p = _f2fb_;
				int x = e.X - p.X, y = e.Y - p.Y;
				_f291_.X = (int) (x/zoom);
				_f291_.Y = (int) (y/zoom);
				_f291_.Width = _f291_.Height = 0;
				// Mode _e1c_ only needs the anchor recorded above.
				if (_f296_ == CircuitWindow.EditMode._e1c_)
					return;
				// The middle button switches to _e1d_ from any mode that got this far. It
				// re-anchors _f291_ at the raw e.X and e.Y without the _f2fb_ offset, then calls
				// _f32e_ with _f2c9_.
				if (e.Button == System.Windows.Forms.MouseButtons.Middle)
				{
					_f296_ = CircuitWindow.EditMode._e1d_;
					_f2d7_.X = _f2fa_.X/zoom;
					_f2d7_.Y = _f2fa_.Y/zoom;
					_f291_.X = (int) (e.X/zoom);
					_f291_.Y = (int) (e.Y/zoom);
					_f32e_(_f2c9_);
					return;
				}
				// In mode _ee_, the first press (submode _e2f_) fixes the start point, moves to
				// _e30_ and finds or makes a start connector. A press in _e30_ only advances to
				// _e31_. This branch returns before the tracking fields are cleared below.
				if (_f296_ == CircuitWindow.EditMode._ee_)
				{
					if (_f29e_ == CircuitWindow.EditSubmode._e2f_)
					{
						// A zero _f29a_ counts as unset, so a start point that is already nonzero
						// is kept and the click position is ignored.
						if (_f29a_.X == 0 && _f29a_.Y == 0)
							_f29a_ = new GalriVia.PointD(x/zoom, y/zoom);
						_f29e_ = CircuitWindow.EditSubmode._e30_;
						// The undo snapshot is taken before any line is changed or component
						// created below.
						_f288_._f21c0_();
						_f288_.TakeUndoSnapshot();
						// The first choice is an existing connector under the point with medium
						// _f299_. Failing that, a line hit gives the segment index in line_seg.
						var draw_conn = _f3f8_(x/zoom, y/zoom, true, true, _f299_);
						if (draw_conn == null)
						{
							int line_seg;
							GalriVia.FTLine draw_line = _f3f4_(x/zoom, y/zoom, out line_seg, false, null, _f299_);
							if (draw_line != null)
							{
								double x_off = 0, y_off = 0;
								System.Windows.Forms.Keys keys = System.Windows.Forms.Control.ModifierKeys;
								//Check for ctrl
								if ((keys & System.Windows.Forms.Keys.Control) != System.Windows.Forms.Keys.Control)
								{
									GalriVia.Segment[] x_snaps, y_snaps;
									_f288_._f21a9_(x, y, zoom, ref x_off, ref y_off, out x_snaps, out y_snaps,
										ParentWnd.SharedSettings.GridWidthPixels(_f288_._f1dc5_),
										ParentWnd.SharedSettings._f112a_(), out _f2db_, ParentWnd.SharedSettings._f112b_,
										ViewId);
								}
								// The offsets become absolute circuit coordinates. Example: x=200,
								// zoom=2 and a snap offset of 0.5 give 100.5.
								x_off += x/zoom;
								y_off += y/zoom;
								// After _f269e_ is called on the hit line at the snapped point, a
								// connector is sought there using the medium of the line's own
								// connector rather than _f299_.
								draw_line._f269e_(_f288_, line_seg, x_off, y_off, ParentWnd.SharedSettings._f10f5_,
									ParentWnd.SharedSettings.DefaultLineThickness,
									ParentWnd.SharedSettings.DefaultLineStyle,
									ParentWnd.SharedSettings._f10fa_);
								draw_conn = _f3f8_(x_off, y_off, true, true, draw_line.connector._f1d51_);
							}
							// If neither an existing connector nor a line yields one, a new
							// component is made by _f24bf_ at _f29a_ and its _f2adb_ connector is
							// used. The component takes the active layer unless KeepOwnLayer is
							// set.
							if (draw_conn == null)
							{
								GalriVia.FTComponent comp = _f288_._f24bf_
								(
									_f299_, _f29a_, ParentWnd.SharedSettings._f10fa_, true, _f288_._f3e2_(ViewId)
								);
								// The new component goes on the current layer unless KeepOwnLayer is
								// set.
								if (!_f288_.KeepOwnLayer)
									comp.GraphProps.layer = _f288_.ActiveLayer;
								draw_conn = comp._f2adb_();
							}
						}
						if (draw_conn != null)
						{
							// _f2ae_ and _f2ac_ both point at the start connector, and _f3fb_ is
							// called before that connector's state is set to Selected.
							_f2ae_ = draw_conn;
							_f2ac_ = draw_conn;
							_f3fb_();
							draw_conn.GraphProps.state = GalriVia.FTConnector._c145_.State.Selected;

							// When _f2b0b_ is set, _f3fe_ fills _f2c1_ from the origin shifted by
							// -1 on both axes and from the owning component's _f2a23_.
							if (_f2ac_._f2b0b_)
								_f3fe_(ref _f2c1_, draw_conn.Origin.X - 1, draw_conn.Origin.Y - 1, _f2ac_.component._f2a23_);
						}

					}
					else if (_f29e_ == CircuitWindow.EditSubmode._e30_)
						_f29e_ = CircuitWindow.EditSubmode._e31_;
					return;
				}
				// Tracking references are cleared only for modes past _ee_, so the drawing
				// branches below and the selection logic start without an old connector, line or
				// temp_object.
				_f2ae_ = _f2ad_ = _f2ac_ = null;
				temp_object = null;
				_f2af_ = null;
				// This mode and the ones that follow only record points and advance _f29e_;
				// nothing is created here. Two-press modes go _e2f_ to _e30_ to _e31_. DrawText,
				// DrawImage and _e11_ through _e17_ and _e29_ stop after the first press.
				if (_f296_ == CircuitWindow.EditMode._e10_)
				{
					if (_f29e_ == CircuitWindow.EditSubmode._e2f_)
					{
						if (_f29a_.X == 0 && _f29a_.Y == 0)
							_f29a_ = new GalriVia.PointD(x/zoom, y/zoom);
						_f29e_ = CircuitWindow.EditSubmode._e30_;
					}
					else if (_f29e_ == CircuitWindow.EditSubmode._e30_)
						_f29e_ = CircuitWindow.EditSubmode._e31_;
					return;
				}
				if (_f296_ == CircuitWindow.EditMode._e23_)
				{
					if (_f29e_ == CircuitWindow.EditSubmode._e2f_)
					{
						if (_f29a_.X == 0 && _f29a_.Y == 0)
							_f29a_ = new GalriVia.PointD(x/zoom, y/zoom);
						_f29e_ = CircuitWindow.EditSubmode._e30_;
					}
					else if (_f29e_ == CircuitWindow.EditSubmode._e30_)
						_f29e_ = CircuitWindow.EditSubmode._e31_;
					return;
				}
				// A polyline starts with a list holding _f29a_. Each later press adds draw_point2
				// unless the list already has two or more points and the new one almost equals the
				// last point; that repeat press ends the line with _e31_. Example: with [A,B], a
				// press at B leaves the list as it is and finishes. With only [A], a press at A is
				// still added.
				if (_f296_ == CircuitWindow.EditMode.DrawPolyLine)
				{
					if (_f29e_ == CircuitWindow.EditSubmode._e2f_)
					{
						if (_f29a_.X == 0 && _f29a_.Y == 0)
							_f29a_ = new GalriVia.PointD(x/zoom, y/zoom);
						_f29d_ = new System.Collections.Generic.List<GalriVia.PointD>();
						_f29d_.Add (_f29a_);
						_f29e_ = CircuitWindow.EditSubmode._e30_;

					}
					else if (_f29e_ == CircuitWindow.EditSubmode._e30_)
					{
						// draw_point2, like _f29a_, keeps any nonzero value it already has; the
						// click position is used only when it is (0,0).
						if (draw_point2.X == 0 && draw_point2.Y == 0)
							draw_point2 = new GalriVia.PointD(x/zoom, y/zoom);
						if (_f29d_.Count < 2 ||
							!GalriVia.FTCompare.AlmostEqual(draw_point2, _f29d_[_f29d_.Count - 1]))
							_f29d_.Add (draw_point2);
						else
						{
							_f29e_ = CircuitWindow.EditSubmode._e31_;
						}

					}
					return;
				}
				if (_f296_ == CircuitWindow.EditMode.DrawRectangle)
				{
					if (_f29e_ == CircuitWindow.EditSubmode._e2f_)
					{
						if (_f29a_.X == 0 && _f29a_.Y == 0)
							_f29a_ = new GalriVia.PointD(x/zoom, y/zoom);
						_f29e_ = CircuitWindow.EditSubmode._e30_;
					}
					else if (_f29e_ == CircuitWindow.EditSubmode._e30_)
						_f29e_ = CircuitWindow.EditSubmode._e31_;
					return;
				}
				if (_f296_ == CircuitWindow.EditMode.DrawCircle)
				{
					if (_f29e_ == CircuitWindow.EditSubmode._e2f_)
					{
						if (_f29a_.X == 0 && _f29a_.Y == 0)
							_f29a_ = new GalriVia.PointD(x/zoom, y/zoom);
						_f29e_ = CircuitWindow.EditSubmode._e30_;
					}
					else if (_f29e_ == CircuitWindow.EditSubmode._e30_)
						_f29e_ = CircuitWindow.EditSubmode._e31_;
					return;
				}
				// An ellipse takes three presses: _e2f_ to _e30_ for the start, _e30_ to _e31_ for
				// the second point, then _e31_ to _e32_.
				if (_f296_ == CircuitWindow.EditMode.DrawEllipse)
				{
					if (_f29e_ == CircuitWindow.EditSubmode._e2f_)
					{
						if (_f29a_.X == 0 && _f29a_.Y == 0)
							_f29a_ = new GalriVia.PointD(x/zoom, y/zoom);
						_f29e_ = CircuitWindow.EditSubmode._e30_;
					}
					else if (_f29e_ == CircuitWindow.EditSubmode._e30_)
					{
						if (draw_point2.X == 0 && draw_point2.Y == 0)
							draw_point2 = new GalriVia.PointD(x/zoom, y/zoom);
						_f29e_ = CircuitWindow.EditSubmode._e31_;
					}
					else if (_f29e_ == CircuitWindow.EditSubmode._e31_)
						_f29e_ = CircuitWindow.EditSubmode._e32_;
					return;
				}
				if (_f296_ == CircuitWindow.EditMode.DrawText)
				{
					if (_f29e_ == CircuitWindow.EditSubmode._e2f_)
					{
						if (_f29a_.X == 0 && _f29a_.Y == 0)
							_f29a_ = new GalriVia.PointD(x/zoom, y/zoom);
						_f29e_ = CircuitWindow.EditSubmode._e30_;
					}
					return;
				}
				if (_f296_ == CircuitWindow.EditMode._e11_)
				{
					if (_f29e_ == CircuitWindow.EditSubmode._e2f_)
					{
						if (_f29a_.X == 0 && _f29a_.Y == 0)
							_f29a_ = new GalriVia.PointD(x/zoom, y/zoom);
						_f29e_ = CircuitWindow.EditSubmode._e30_;
					}
					return;
				}
				if (_f296_ == CircuitWindow.EditMode._e12_)
				{
					if (_f29e_ == CircuitWindow.EditSubmode._e2f_)
					{
						if (_f29a_.X == 0 && _f29a_.Y == 0)
							_f29a_ = new GalriVia.PointD(x/zoom, y/zoom);
						_f29e_ = CircuitWindow.EditSubmode._e30_;
					}
					return;
				}
				if (_f296_ == CircuitWindow.EditMode._e13_)
				{
					if (_f29e_ == CircuitWindow.EditSubmode._e2f_)
					{
						if (_f29a_.X == 0 && _f29a_.Y == 0)
							_f29a_ = new GalriVia.PointD(x/zoom, y/zoom);
						_f29e_ = CircuitWindow.EditSubmode._e30_;
					}
					return;
				}
				if (_f296_ == CircuitWindow.EditMode._e14_)
				{
					if (_f29e_ == CircuitWindow.EditSubmode._e2f_)
					{
						if (_f29a_.X == 0 && _f29a_.Y == 0)
							_f29a_ = new GalriVia.PointD(x/zoom, y/zoom);
						_f29e_ = CircuitWindow.EditSubmode._e30_;
					}
					return;
				}
				if (_f296_ == CircuitWindow.EditMode._e15_)
				{
					if (_f29e_ == CircuitWindow.EditSubmode._e2f_)
					{
						if (_f29a_.X == 0 && _f29a_.Y == 0)
							_f29a_ = new GalriVia.PointD(x/zoom, y/zoom);
						_f29e_ = CircuitWindow.EditSubmode._e30_;
					}
					return;
				}
				if (_f296_ == CircuitWindow.EditMode._e17_)
				{
					if (_f29e_ == CircuitWindow.EditSubmode._e2f_)
					{
						if (_f29a_.X == 0 && _f29a_.Y == 0)
							_f29a_ = new GalriVia.PointD(x/zoom, y/zoom);
						_f29e_ = CircuitWindow.EditSubmode._e30_;
					}
					return;
				}
				if (_f296_ == CircuitWindow.EditMode._e16_)
				{
					if (_f29e_ == CircuitWindow.EditSubmode._e2f_)
					{
						if (_f29a_.X == 0 && _f29a_.Y == 0)
							_f29a_ = new GalriVia.PointD(x/zoom, y/zoom);
						_f29e_ = CircuitWindow.EditSubmode._e30_;
					}
					return;
				}
				if (_f296_ == CircuitWindow.EditMode._e29_)
				{
					if (_f29e_ == CircuitWindow.EditSubmode._e2f_)
					{
						if (_f29a_.X == 0 && _f29a_.Y == 0)
							_f29a_ = new GalriVia.PointD(x/zoom, y/zoom);
						_f29e_ = CircuitWindow.EditSubmode._e30_;
					}
					return;
				}
				if (_f296_ == CircuitWindow.EditMode.DrawImage)
				{
					if (_f29e_ == CircuitWindow.EditSubmode._e2f_)
					{
						if (_f29a_.X == 0 && _f29a_.Y == 0)
							_f29a_ = new GalriVia.PointD(x/zoom, y/zoom);
						_f29e_ = CircuitWindow.EditSubmode._e30_;
					}
					return;
				}
				// These five modes collect up to three points (_e32_). Only _e21_ takes a fourth
				// press to _e33_; the other modes stay in _e32_ on further presses.
				if (_f296_ == CircuitWindow.EditMode._e1e_ ||
					_f296_ == CircuitWindow.EditMode._e1f_ ||
					_f296_ == CircuitWindow.EditMode._e20_ ||
					_f296_ == CircuitWindow.EditMode._e21_ ||
					_f296_ == CircuitWindow.EditMode._e22_)
				{
					if (_f29e_ == CircuitWindow.EditSubmode._e2f_)
					{
						if (_f29a_.X == 0 && _f29a_.Y == 0)
							_f29a_ = new GalriVia.PointD(x/zoom, y/zoom);
						_f29e_ = CircuitWindow.EditSubmode._e30_;
					}
					else if (_f29e_ == CircuitWindow.EditSubmode._e30_)
					{
						if (draw_point2.X == 0 && draw_point2.Y == 0)
							draw_point2 = new GalriVia.PointD(x/zoom, y/zoom);
						_f29e_ = CircuitWindow.EditSubmode._e31_;
					}
					else if (_f29e_ == CircuitWindow.EditSubmode._e31_)
					{
						if (draw_point3.X == 0 && draw_point3.Y == 0)
							draw_point3 = new GalriVia.PointD(x/zoom, y/zoom);
						_f29e_ = CircuitWindow.EditSubmode._e32_;
					}
					else if (_f296_ == CircuitWindow.EditMode._e21_ &&
						_f29e_ == CircuitWindow.EditSubmode._e32_)
					{
						if (draw_point4.X == 0 && draw_point4.Y == 0)
							draw_point4 = new GalriVia.PointD(x/zoom, y/zoom);
						_f29e_ = CircuitWindow.EditSubmode._e33_;
					}
					return;
				}
				// In the remaining modes a press selects or tracks objects. The changed flag and
				// the undo snapshot are set before it is known whether anything changes, and _e6_
				// stays the mode unless a branch below replaces it.
				_f288_.SetChangedFlag();
				_f296_ = CircuitWindow.EditMode._e6_;
				bool bIsLineInCircle = false;
				_f288_.TakeUndoSnapshot();
				_f288_._f21c0_();
				// Connectors are hit with any medium. A connector whose component is of type
				// _e133_ and has no group parent is not tracked as a connector; bIsLineInCircle
				// sends such presses on to the line and component checks.
				var con_track = _f3f8_(x/zoom, y/zoom, true, true, GalriVia.FTObject.MediumType.NA);
				if (con_track != null && con_track.component != null &&
					con_track.component.objectType == GalriVia.FTObject.ObjectType._e133_ && con_track.component.GroupParent == null)
					bIsLineInCircle = true;
				if (!bIsLineInCircle && con_track != null)
				{
					// A connector with _f2aed_ starts connector tracking in mode _e1_ from itself.
					// Any other connector is only selected, and its _f2b02_ is flagged.
					if (con_track._f2aed_)
					{
						_f296_ = CircuitWindow.EditMode._e1_;
						_f2ae_ = con_track;
						_f2ac_ = con_track;
						_f3fb_();
						con_track.GraphProps.state = GalriVia.FTConnector._c145_.State.Selected;
						if (con_track._f2b02_ != null)
							con_track._f2b02_.GraphProps._f2663_(GalriVia.FTComponent.ComponentGraphics._f2657_.Flagged);
						// _f3fe_ runs only when _f2b0b_ is set and _f2a52_ over the circuit's
						// components returns false.
						if (_f2ac_._f2b0b_ && !_f2ac_._f2a52_(_f288_.Components))
							_f3fe_(ref _f2c1_, con_track.Origin.X - 1, con_track.Origin.Y - 1, _f2ac_.component._f2a23_);
					}
					else
					{
						_f3fb_();
						con_track.GraphProps.state = GalriVia.FTConnector._c145_.State.Selected;
						if (con_track._f2b02_ != null)
							con_track._f2b02_.GraphProps._f2663_(GalriVia.FTComponent.ComponentGraphics._f2657_.Flagged);
						// Only connectors with _f2b00_ set report their ID to ComponentLibraryWindow.
						if (con_track._f2b00_ != null)
							ParentWnd.ComponentLibraryWindow._f734_(con_track.ID);
					}
				}
				else
				{
					// The index of the segment that was hit goes into _f2b0_.
					var track_line = _f3f4_(x/zoom, y/zoom, out _f2b0_, false, null, GalriVia.FTObject.MediumType.NA);
					try
					{
						if (track_line != null && track_line.GraphProps.state !=
							GalriVia.FTLine._c124_.State.Selected)
						{
							//Check for ctrl
							if (System.Windows.Forms.Control.ModifierKeys != System.Windows.Forms.Keys.Control
								&& !bIsLineInCircle)
							{
								// This compares ModifierKeys as a whole, so Ctrl plus Shift counts
								// as no Ctrl here. When _f2668_ returns a component, the
								// components it marked true in sel_comps are selected, and the
								// press is redirected to that component's center and first
								// connector. The line is kept in auto_move_sel_line, the segment
								// in _f2b4_, and track_line is cleared so the component path
								// handles the press.
								System.Collections.Generic.Dictionary<GalriVia.FTComponent, bool> sel_comps = new System.Collections.Generic.Dictionary
									<GalriVia.FTComponent, bool>();
								GalriVia.FTComponent lmp_sel_comp = null;
								if ((lmp_sel_comp = track_line._f2668_(_f2b0_, sel_comps)) != null)
								{
									_f3fb_();
									foreach (var sel_comp  in sel_comps.Keys)
									{
										if (sel_comps[sel_comp])
											sel_comp._f266f_(GalriVia.FTComponent.ComponentGraphics.State.Selected,
												GalriVia.FTCircuit.ObjectTypeFilter.All, false);
									}
									// x and y are scaled back to zoomed pixels so that the later
									// x/zoom gives the center again. Example: center.X=40 and
									// zoom=1.5 give x=60 and then 40; the int cast truncates any
									// fraction.
									x = (int) (lmp_sel_comp.GraphProps.center.X*zoom);
									y = (int) (lmp_sel_comp.GraphProps.center.Y*zoom);
									con_track = lmp_sel_comp.GraphProps.Layers[0].Connectors[0];
									auto_move_sel_line = track_line;
									_f2b4_ = _f2b0_;
									track_line = null;
								}
							}
						}
					}
					catch
					{
						// An exception clears bIsLineInCircle, so a line that was hit can still be
						// tracked below.
						bIsLineInCircle = false;
					}
					if (!bIsLineInCircle && track_line != null)
					{
						// Line tracking uses mode _e2_. Without Ctrl, pressing an unselected line
						// calls _f3fb_ first.
						_f296_ = CircuitWindow.EditMode._e2_;
						_f2af_ = track_line;
						if (track_line.GraphProps.state != GalriVia.FTLine._c124_.State.Selected &&
							System.Windows.Forms.Control.ModifierKeys != System.Windows.Forms.Keys.Control)
							_f3fb_();
						// Ctrl on a line that is not Normal turns it Normal; every other case
						// makes it Selected. Example: a Selected line with Ctrl becomes Normal,
						// and a Normal line with Ctrl becomes Selected.
						track_line.GraphProps.state =
							(track_line.GraphProps.state !=
							GalriVia.FTLine._c124_.State.Normal && System.Windows.Forms.Control.ModifierKeys ==
							System.Windows.Forms.Keys.Control)
								? GalriVia.FTLine._c124_.State.Normal
								: GalriVia.FTLine._c124_.State.Selected;
						track_line._f266f_(track_line.GraphProps.state);
						// The segment index is stored on the line, and _f2c1_ and _f2c2_ are both
						// filled by _f3fe_ at (0,0) from the component of the line's connector.
						track_line.GraphProps._f1046_ = _f2b0_;
						_f3fe_(ref _f2c1_, 0, 0, track_line.connector.component._f2a23_);
						_f3fe_(ref _f2c2_, 0, 0, track_line.connector.component._f2a23_);
					}
					else
					{
						//Select a component.
						GalriVia.FTComponent track_comp = _f3e2_(x/zoom, y/zoom, zoom,
							out selected_table_object, out selected_table_column, out selected_table_item, false, false, true, false,
							(System.Windows.Forms.Panel) sender);
						// Pressing empty space or an unselected component without Ctrl calls
						// _f3fb_. Pressing an already Selected component leaves other selections
						// as they are.
						if (track_comp == null ||
							track_comp.GraphProps.state != GalriVia.FTComponent.ComponentGraphics.State.Selected)
						{
							//Check for ctrl
							if (System.Windows.Forms.Control.ModifierKeys != System.Windows.Forms.Keys.Control)
								_f3fb_();
						}
						if (track_comp != null)
						{
							if (track_comp.objectType == GalriVia.FTObject.ObjectType.Cable)
							{
								try
								{
									// For cables, the first text layer is passed back to SetPrimitives
									// before _f208a_. If the layer is missing the exception is
									// swallowed and selection goes on.
									var texlay = track_comp.GraphProps.Layers[0].Primitives[0];
									track_comp.GraphProps.Layers[0].SetPrimitives(new[] { texlay });
									track_comp._f208a_();
								}
								catch
								{
								}
							}
							// Any handle hit (selected_table_object is nonzero, or a vertex/edge index is 0 or
							// more) starts a resize, rotate or vertex drag instead of a plain
							// selection.
							if (selected_table_object != 0 || selected_table_column >= 0 || selected_table_item >= 0)
							{
								// _f3fb_ runs before the component is marked Selected, and a
								// Static component is not marked at all.
								_f3fb_();
								temp_object = track_comp;
								if ((track_comp.GraphProps._f272e_ & GalriVia.FTComponent.ComponentGraphics._f2723_.Static) == 0)
									track_comp.GraphProps.state = GalriVia.FTComponent.ComponentGraphics.State.Selected;
								var bbox = track_comp.GraphProps._f274e_();
								double track_rot = track_comp.GraphProps.rotation;
								//Handle rotated components.
								double track_x = x/zoom, track_y = y/zoom;
								double xc = bbox.X + bbox.Width/2;
								double yc = bbox.Y + bbox.Height/2;
								if (!GalriVia.FTCompare.AlmostEqual(track_rot, 0f))
								{
									double xr =
										GalriVia.FTObject.RotateCoordinate(
											1,
											-track_rot, track_x - xc, track_y - yc) + xc;
									double yr =
										GalriVia.FTObject.RotateCoordinate(
											0,
											-track_rot, track_x - xc, track_y - yc) + yc;
									track_x = xr;
									track_y = yr;
								}
								// Each sign is +1 when the point is past the center on that axis
								// and -1 otherwise, ties included. A negative _f0_ or _f1_ flips
								// the sign. Example: center (100,50), press (120,40) and rotation
								// 0 give _f2d8_=1 and _f2d9_=-1.
								_f2d8_ = track_x > xc ? 1 : -1;
								_f2d9_ = track_y > yc ? 1 : -1;
								//Handle scaled components.
								if (track_comp.GraphProps._f0_ < 0) _f2d8_ = -_f2d8_;
								if (track_comp.GraphProps._f1_ < 0) _f2d9_ = -_f2d9_;
								// With _f10e4_ set and a type _e136_ component, a column hit
								// enters _e1b_ when Ctrl is held and _e19_ otherwise. An item-only
								// hit enters _e19_, passes the item and its offset from the center
								// to _f2895_, and then sets the column to item+1 (item 2 gives
								// column 3). Each case calls _f21f5_ and takes an undo snapshot
								// first.
								if (ParentWnd._f10e4_ && track_comp.objectType ==
									GalriVia.FTObject.ObjectType._e136_ && (selected_table_column >= 0 || selected_table_item >= 0))
								{
									if (selected_table_column >= 0)
									{
										if (System.Windows.Forms.Control.ModifierKeys ==
											System.Windows.Forms.Keys.Control)
											_f296_ = CircuitWindow.EditMode._e1b_;
										else
											_f296_ = CircuitWindow.EditMode._e19_;
										_f288_._f21f5_();
										_f288_.TakeUndoSnapshot(true);
									}
									else
									{
										_f296_ = CircuitWindow.EditMode._e19_;
										_f288_._f21f5_();
										_f288_.TakeUndoSnapshot(true);
										track_comp.GraphProps.Layers[0]._f2895_
											(selected_table_item, new GalriVia.PointD(track_x - xc, track_y - yc));
										selected_table_column = selected_table_item + 1;
									}
								}
								else if (ParentWnd._f10e2_)
									if (track_comp._f26ae_)
									{
										_f296_ = CircuitWindow.EditMode._e18_;
										_f288_._f21f5_();
										_f288_.TakeUndoSnapshot(true);
									} else _f296_ = CircuitWindow.EditMode._e8_;
								else if (ParentWnd._f10e3_)
									_f296_ = CircuitWindow.EditMode._e9_;
							}
							else if ((track_comp.GraphProps._f272e_ & GalriVia.FTComponent.ComponentGraphics._f2723_.Static) != 0)
							{
								// A Static component with no handle hit is only remembered in
								// temp_object; its selection state is not changed.
								_f296_ = CircuitWindow.EditMode.NormalMode;
								temp_object = track_comp;
							}
							else
							{
								// Ctrl on a component that is not Normal turns it Normal; any
								// other press makes it Selected. Deselecting is always applied,
								// but selecting only when _f202c_ accepts the component under the
								// type filter, _f10b3_ and the active layer. _f46b_ is stamped
								// whenever the state actually changed.
								var old_state = track_comp.GraphProps.state;
								var new_state = ((track_comp.GraphProps.state !=
									GalriVia.FTComponent.ComponentGraphics.State.Normal &&
									System.Windows.Forms.Control.ModifierKeys == System.Windows.Forms.Keys.Control))
									? GalriVia.FTComponent.ComponentGraphics.State.Normal
									: GalriVia.FTComponent.ComponentGraphics.State.Selected;
								if (new_state != GalriVia.FTComponent.ComponentGraphics.State.Selected ||
									GalriVia.FTCircuit._f202c_(track_comp, ParentWnd.TypeFilter,
										ParentWnd._f10b3_, _f288_.ActiveLayer))
								{
									track_comp.GraphProps.state = new_state;
									track_comp._f2a4b_
									(
										track_comp.GraphProps.state, ParentWnd.TypeFilter,
										ParentWnd._f10b3_, _f288_.ActiveLayer
									);
								}
								if (old_state != track_comp.GraphProps.state)
									_f46b_ = System.DateTime.Now;
								// A component owned by a connector flags that connector. It also
								// flags the connector's component when the connector is hidden, or
								// when its _f2b00_ has _f2ae9_ set.
								if (track_comp.OwnerObject != null &&
									track_comp.OwnerObject is GalriVia.FTConnector)
								{
									GalriVia.FTConnector con = (GalriVia.FTConnector) track_comp.OwnerObject;
									con.GraphProps._f2663_(GalriVia.FTConnector._c145_._f2657_.Flagged);
									if (!con.GraphProps.visible)
										con.component.GraphProps._f2663_(GalriVia.FTComponent.ComponentGraphics._f2657_.Flagged);
									else if ((con._f2b00_ != null) && (con._f2b00_._f2ae9_))
										con.component.GraphProps._f2663_(GalriVia.FTComponent.ComponentGraphics._f2657_.Flagged);
								}
								// A Selected component enters _e3_ with temp_object set.
								if (track_comp.GraphProps.state == GalriVia.FTComponent.ComponentGraphics.State.Selected)
								{
									_f296_ = CircuitWindow.EditMode._e3_;
									temp_object = track_comp;
									if (bIsLineInCircle)
									{
										// When exactly one component is returned, the mode becomes
										// _e5_ with that component's _f2adb_ connector in _f2ad_.
										// con_track is not null here, because bIsLineInCircle is
										// set only with a non-null con_track, and con_track is
										// reassigned only on the path where that flag is false.
										var comp_sel = _f288_._f24b4_();
										if (comp_sel.Count == 1)
										{
											_f296_ = CircuitWindow.EditMode._e5_;
											_f2ad_ = comp_sel[0]._f2adb_();
										}

										_f3fe_(ref _f2c1_, con_track.Origin.X - 1, con_track.Origin.Y - 1,
											track_comp._f2a23_);
									}
								}
								else
								{
									// A component that ended up not Selected clears _f28f_ and
									// returns to NormalMode, still remembered in temp_object.
									_f28f_ = false;
									_f296_ = CircuitWindow.EditMode.NormalMode;
									temp_object = track_comp;
								}
							}
						}
						else
						{
							// When no component is hit, an object from _f3f9_ that has a text box
							// opens a settings dialog keyed by the first entry of _f276a_. The
							// lock is released before returning.
							var tr_rec = _f3f9_(x/zoom, y/zoom);
							if (tr_rec != null && tr_rec != null && tr_rec.GraphProps.text_box != null)
							{
								_f28f_ = false;
								_f296_ = CircuitWindow.EditMode.NormalMode;
								try
								{
									if (tr_rec.GraphProps.text_box != null && tr_rec.GraphProps.text_box._f276a_ != null &&
										tr_rec.GraphProps.text_box._f276a_.Length > 0)
									{
										// The tab is _e75_ unless the _c137_ resource check passes
										// and the key equals one of three constants, which gives
										// _e7a_. Keys _f2fae_ and _f2fa9_ go to _f142b_ with _e75_
										// when an owning project exists, ignoring edit_props_tab.
										CircuitSettingsDialog.StartTab edit_props_tab = CircuitSettingsDialog.StartTab._e75_;
										var key = tr_rec.GraphProps.text_box._f276a_[0];
										if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_._c137_) && !string.IsNullOrEmpty(key))
											if (key == GalriVia.FTConst._f2fa3_ || key == GalriVia.FTConst._f2fa5_ || key == GalriVia.FTConst._f2fa4_)
												edit_props_tab = CircuitSettingsDialog.StartTab._e7a_;
										var prj = ParentWnd.FindOwningProject(_f288_);
										if (prj != null && !string.IsNullOrEmpty(key) &&
											(key == GalriVia.FTConst._f2fae_ || key == GalriVia.FTConst._f2fa9_))
											ParentWnd._f142b_(prj, prj.ProjectTree, null, CircuitSettingsDialog.StartTab._e75_, this);
										else
											ParentWnd.OpenCircuitProps(_f288_, edit_props_tab, key, this);
									}
								}
								catch
								{
								}
								_f288_.Unlock();
								return;
							}
							// _f3fa_ is tried only when _f3f9_ found nothing. It acts only on
							// objects without _f2a5b_ and clears the parent flag set at the start
							// of the handler.
							if (tr_rec == null)
							{
								tr_rec = _f3fa_(x/zoom, y/zoom);
								if (tr_rec != null && !tr_rec._f2a5b_)
								{
									_f28f_ = false;
									_f296_ = CircuitWindow.EditMode.NormalMode;
									ParentWnd._f10e8_ = false;
									try
									{
										if (GalriVia.SharedResources._f24ff_
												(GalriVia.SharedResources._f24f9_.DrawingFrameEditor) && !string.IsNullOrEmpty
												(_f288_._f210e_._f25d9_))
										{
											// With the DrawingFrameEditor resource and a nonempty
											// _f25d9_, a clone of the circuit carrying that value
											// is written to a temp file and loaded into the form
											// from _cc4_._f1d01_. Only on OK is the file read back
											// and its components installed as the drawing frame,
											// with _f2115_ and the changed flag set. Otherwise
											// _f4ed_ handles the object.
											GalriVia.FTFileIO fil = new GalriVia.FTFileIO(_f288_._f808_);
											string path = System.IO.Path.GetTempFileName();
											if (path != null)
											{
												
												GalriVia.FTCircuit cir = new GalriVia.FTCircuit
												(_f288_._f808_, _f288_.Clone(true, true, true));
												cir._f210e_._f25d9_ = _f288_._f210e_._f25d9_;
												fil._f370f_ = true;
												fil._f387d_(path, cir, null, true, false);
												var dft_forms = _cc4_._f1d01_(ParentWnd.SharedSettings, null, null, false);
												if (dft_forms.LoadDrawingFrame (path, true))
												{
													dft_forms.SelectTitleBlockCustomizingPage();
													System.Windows.Forms.DialogResult edDlg = dft_forms.ShowDialog(this);
													if (edDlg == System.Windows.Forms.DialogResult.OK)
													{
														GalriVia.FTCircuit cir2 = fil._f3830_(path, null);
														if (cir2 != null)
														{
															_f288_.SetDrawingFrameComponents(cir2.Components, cir2._f210e_._f25d9_);
															_f288_._f2115_ = true;
															_f288_.SetChangedFlag();
														}
													}
												}
												// The temp file is deleted whether or not the frame
												// loaded or the dialog was accepted; a failed delete
												// is ignored.
												try
												{
													System.IO.File.Delete(path);
												}
												catch
												{
												}
											}
										}
										else
											_f4ed_(tr_rec);
									}
									catch
									{
									}
									_f288_.Unlock();
									return;
								}
							}
						}
					}
				}
				// Presses that reach here from the connector, line or component paths redraw every
				// view. Any exception in the try is swallowed, leaving whatever state was set
				// before it.
				InvalidateAllViews(true);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Pushes a tab name onto _f4e5_, with _f4e6_ as the current index. A null str falls back
		/// to the file name, without extension, in the string Tag of the selected tree node.
		/// Entries after the current index are dropped before the append. Example: [A,B,C] at index
		/// 1 plus D gives [A,B,D] at index 2, and pushing B at index 1 changes nothing. With index
		/// -1 the whole list is cleared before the append.
		/// </summary>
		private void _f4e7_(string str)
		{
			try
			{
				string tab_name = str;
				if (str == null && treeViewDida.SelectedNode != null && treeViewDida.SelectedNode.Tag != null &&
					treeViewDida.SelectedNode.Tag is string)
					tab_name = System.IO.Path.GetFileNameWithoutExtension((string) treeViewDida.SelectedNode.Tag);
				if (!string.IsNullOrEmpty(tab_name))
				{
					if (_f4e6_ >= 0 && _f4e6_ < _f4e5_.Count && _f4e5_[_f4e6_] == tab_name)
						return;
					if (_f4e5_.Count >= _f4e6_ + 1)
						_f4e5_.RemoveRange(_f4e6_ + 1, _f4e5_.Count - _f4e6_ - 1);
					_f4e5_.Add(tab_name);
					_f4e6_++;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Returns false when the circuit has no owning project or the link kind is neither case
		/// below. Otherwise it returns true once a circuit matches, even if no component does.
		/// </summary>
		private bool _f4e9_(GalriVia.FTComponent.Hyperlink ev)
		{
			var prj = ParentWnd.FindOwningProject(_f288_);
			if (prj == null)
				return false;
			switch (ev._fe7c_)
			{
				case GalriVia.FTComponent.Hyperlink._f2a12_._e166_:
					foreach (GalriVia.FTCircuit cir  in prj.ProjectTree)
					{
						var cir_path = prj.ProjectTree._f327a_(cir);
						// The link must be a circuit path, a dot, then a designation with no dot,
						// so the last dot sits exactly at the path's length. Example: path "P/S1"
						// and link "P/S1.K3" put the dot at index 4, leaving "K3". Only the first
						// component with that designation is highlighted.
						if (ev.obj.StartsWith(cir_path) && ev.obj.LastIndexOf('.') == cir_path.Length)
						{
							_f554_(cir);
							var cmp_ts = ev.obj.Substring(cir_path.Length + 1);
							foreach (GalriVia.FTComponent cmp  in cir.Components)
								if (cmp.designation == cmp_ts)
								{
									cmp.GraphProps._f2663_(GalriVia.FTComponent.ComponentGraphics._f2657_.AnimatedHighlighted);
									break;
								}
							return true;
						}
					}
					break;
				case GalriVia.FTComponent.Hyperlink._f2a12_._e167_:
					foreach (GalriVia.FTCircuit cir  in prj.ProjectTree)
					{
						var cir_path = prj.ProjectTree._f327a_(cir);
						// This link kind needs an exact match with a circuit path and only calls
						// _f554_.
						if (ev.obj == cir_path)
						{
							_f554_(cir);
							return true;
						}
					}
					break;
			}
			return false;
		}

		/// <summary>
		/// Releases capture, then, if the circuit has changes, calls FTCircuit._f743_ with it and
		/// its owning project, ignoring any error. The parent window's _f4ed_ is called either way.
		/// </summary>
		private void _f4ed_(GalriVia.FTComponent c)
		{
			SetCapture(false);
			try
			{
				if (_f288_.Changed)
					GalriVia.FTCircuit._f743_(_f288_, ParentWnd.FindOwningProject(_f288_), ParentWnd._f808_);
			}
			catch
			{
			}
			ParentWnd._f4ed_(_f288_, c);
		}

		private void _f4ee_(GalriVia.FTConnector con)
		{
			ParentWnd._f4ee_(_f288_, con);
		}

		/// <summary>
		/// Passes ten values from SharedSettings, in order, to the circuit's own _f4ef_ and returns
		/// its result.
		/// </summary>
		internal bool _f4ef_()
		{
			var par_dels = ParentWnd.SharedSettings;
			return _f288_._f4ef_(par_dels._f1135_, par_dels._f1136_, par_dels._f1137_, par_dels._f1138_,
				par_dels._f1139_, par_dels._f113a_, par_dels._f113b_, par_dels._f113c_,
				par_dels._f113d_, par_dels._f113e_);
		}

		public System.Collections.Generic.List<GalriVia.FTCircuit> _f4f0_(GalriVia.FTCircuit.ComponentList<GalriVia.FTComponent> inserted_comps,
			ref GalriVia.FTProject _f2142_)
		{
			System.Collections.Generic.List<GalriVia.FTCircuit> ref_cirs = new System.Collections.Generic.List<GalriVia.FTCircuit>();
			return ref_cirs;
		}
	}
}
