/*
 * Turns a mouse release on a circuit window's drawing panel into a model change. After a
 * parent-window flag gate, it settles scale, measure and cross-window releases, resolves an
 * ambiguous multi-object pick, and ignores releases that stay within a click range in some draw
 * modes. It then dispatches on edit_mode to create shapes, tables, dimensions, potentials,
 * terminals and connections, or to finish moves, pastes, scales and rotations. Branches record
 * edits through TakeUndoSnapshot and AddUndoStep and keep the step id in cmd2_id; if none was
 * kept, a selection-state check picks the final undo action. The local emode is written to
 * edit_mode last, which decides whether the tool stays armed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ValdeVan.EvviVan.FlexList.Adapter;
using ValdeVan.EvviVan.FlexList.Base;
using ValdeVan.EvviVan.FlexList.Controls;
using ValdeVan.EvviVan.Table.Base;
using ValdeVan.EvviVan.Table.Controls;
using GalriVia;

namespace EvviVan
{
    public partial class CircuitWindow : Form
    {
        #region Event Handlers - Mouse
        /// <summary>
        /// Mouse-up handler for the drawing panel. sender is cast to Panel in two hit tests, so it
        /// has to be the drawing panel. e.X and e.Y are panel pixels; most positions below are e.X
        /// and e.Y minus _f2fb_, divided by zoom to reach model units. Exceptions in the main body
        /// are swallowed by empty catch blocks. A failure there skips the final write-back of
        /// emode, so edit_mode keeps its old value.
        /// </summary>
        private void DrawPanel_MouseUp(object sender, MouseEventArgs e)
        {
            // Nothing happens unless ParentWnd._f10e8_ is set. The flag is cleared right after the
            // demo check, so a further release that arrives before something sets it again is
            // ignored.
            if (!ParentWnd._f10e8_) return;

            // Returns while both the demo flag on SharedResources and DemoInfo.demo_end are true.
            // This return comes before the flag is cleared, so ParentWnd._f10e8_ stays set in that
            // case.
            if (GalriVia.SharedResources.FluidDrawDemo && DemoInfo.demo_end) return;

            ParentWnd._f10e8_ = false;

            // A release in ScaleImageMode ends that mode at once. edit_mode goes back to
            // NormalMode and scale_smallest_box is reset, without recording an undo step or
            // touching the selection.
            if (edit_mode == EditMode.ScaleImageMode)
            {
                edit_mode = EditMode.NormalMode;
                Circuit.InvalidateLast();
                scale_smallest_box = false;
                return;
            }

            // MeasureMode leaves edit_mode unchanged, so the tool stays active. The release only
            // triggers PerformMeasurement, followed by Circuit._f21f5_().
            if (edit_mode == EditMode.MeasureMode)
            {
                Circuit.InvalidateLast();
                PerformMeasurement();
                Circuit._f21f5_();
                return;
            }

            // Mode _e1d_ lasts for one release. edit_mode goes back to NormalMode and _f32e_
            // restores the default cursor, with no model change.
            if (edit_mode == EditMode._e1d_)
            {
                edit_mode = EditMode.NormalMode;
                _f32e_(Cursors.Default);
                return;
            }

            // Returns focus to the panel and then to the window when the panel does not hold it.
            if (!DrawPanel.Focused)
            {
                DrawPanel.Focus();
                this.Focus();
            }

            Point p = Point.Empty;
            p = _f2fb_;
            // diff_x and diff_y are the release point minus the point kept in _f2fb_, in panel
            // pixels; later code divides them by zoom to get model coordinates. Example: e.X = 300
            // with _f2fb_.X = 100 at zoom 2 gives diff_x = 200 and a model x of 100.
            int diff_x = e.X - p.X;
            int diff_y = e.Y - p.Y;

            // ParentWnd._f11fd_ is asked which circuit window lies under the release point in
            // screen coordinates. The answer decides whether this window keeps handling the
            // release.
            ParentWnd.InvalidateLastDrawing(this);
            CircuitWindow active_form = ParentWnd._f11fd_(DrawPanel.PointToScreen(e.Location));
            GalriVia.FTConnector active_con = null;

            // A release outside this window (another window, or none, since a null result also
            // differs from this) only refreshes measurement, property editor and views, unless
            // ConnectMode is active. No object is created or moved in either window.
            if (active_form != this && edit_mode != EditMode.ConnectMode)
            {
                PerformMeasurement();
                Circuit._f21f5_();
                ParentWnd.PropertyEditor.Browse();
                InvalidateAllViews(true);
                return;
            }

            // Multi-pick path. It runs only in NormalMode, with a temp_object whose layer passes
            // _f4da_ and an id string in _f2b7_. Any exception inside is swallowed, and the method
            // then falls through to the ordinary release handling.
            if (edit_mode == EditMode.NormalMode && temp_object != null && _f2b7_ != null
                && _f4da_(temp_object.GraphProps.layer))
            {
                try
                {
                    // _f2b7_ is split on ';'. Each entry's first character is skipped and the rest
                    // is parsed as a long, so an entry whose text after its first character is
                    // "17" yields id 17. In the loop, an entry that does not parse is skipped.
                    string[] uuids = _f2b7_.Split(";".ToCharArray());
                    // With more than one entry the user has to choose one; a single entry goes
                    // straight to the selection below.
                    if (uuids.Length > 1)
                    {
                        // circs and circ_uuids are filled together, so the dialog's SelectedIndex
                        // maps back to the matching id entry.
                        var circs = new List<_AmbiguityDlg.UnidentifiedObject>();
                        var circ_uuids = new List<string>();
                        foreach (string str in uuids)
                        {
                            long id;
                            if (!long.TryParse(str.Substring(1), out id))
                                continue;
                            FTProject prj_circ = null;
                            FTCircuit circ = Circuit;
                            // Each id is looked up in this circuit first. Only on a miss is the
                            // owning project searched, and that search also reports in circ the
                            // circuit that holds the object.
                            FTObject ftobj = Circuit.GetObjectFromID(id);
                            if (ftobj == null)
                                if ((prj_circ = ParentWnd.FindOwningProject(Circuit)) != null)
                                    ftobj = prj_circ.GetObjectFromID(id, out circ);

                            // Only components become choices. Connectors, lines and unknown ids
                            // are left out of the dialog and cannot be picked through it.
                            if (ftobj is FTComponent)
                            {
                                FTComponent comp = (FTComponent)ftobj;
                                // Each choice carries a 64 by 64 preview bitmap plus the
                                // component's designation and description text.
                                circs.Add(new _AmbiguityDlg.UnidentifiedObject(comp.GetBitmap(null, 64, 64, 1), comp.designation, comp.DKI.description));
                                circ_uuids.Add(str);
                            }
                        }
                        // When none of the entries is a component, no dialog opens and uuids[0] is
                        // used as it came in.
                        if (circs.Count > 0)
                        {
                            _AmbiguityDlg dlg = new _AmbiguityDlg(circs);
                            DialogResult dres = dlg.ShowDialog();
                            try
                            {
                                // The preview bitmaps are disposed once the dialog has closed.
                                // Errors while disposing are ignored, so they cannot cancel the
                                // pick.
                                foreach (var uo in circs)
                                    uo.bmp.Dispose();
                            }
                            catch { }
                            // On OK the chosen id overwrites uuids[0], which the selection step
                            // below reads. Any other result ends the whole release handling and
                            // leaves edit_mode as it is.
                            if (dres == DialogResult.OK)
                                uuids[0] = circ_uuids[dlg.SelectedIndex];
                            else
                                return;
                        }
                    }
                    long sel_id;
                    // Split always returns at least one entry, so the length test holds. An empty
                    // first entry makes Substring throw, and the surrounding catch swallows that.
                    if (uuids.Length > 0 && long.TryParse(uuids[0].Substring(1), out sel_id))
                    {
                        FTProject prj_circ = null;
                        FTCircuit circ = Circuit;
                        // Same two-stage lookup as in the loop: this circuit first, then the
                        // owning project.
                        FTObject ftobj = Circuit.GetObjectFromID(sel_id);
                        if (ftobj == null)
                            if ((prj_circ = ParentWnd.FindOwningProject(Circuit)) != null)
                                ftobj = prj_circ.GetObjectFromID(sel_id, out circ);

                        if (ftobj != null)
                        {
                            // Each object kind triggers a matching group selection in the parent
                            // window: components of the same type, all connectors of the parent,
                            // or all lines of the multi-path. The cursor is then reset,
                            // Circuit._f21f5_() is called and the method returns, so none of the
                            // edit-mode handling below runs.
                            if (ftobj is FTComponent)
                            {
                                FTComponent comp = (FTComponent)ftobj;
                                ParentWnd.SelectComponentsOfSameType(comp);
                                _f32e_(Cursors.Default);
                                Circuit._f21f5_();
                                return;
                            }
                            else if (ftobj is FTConnector)
                            {
                                FTConnector con = (FTConnector)ftobj;
                                ParentWnd.SelectAllConnectorsOfParent(con);
                                _f32e_(Cursors.Default);
                                Circuit._f21f5_();
                                return;
                            }
                            else if (ftobj is FTLine)
                            {
                                FTLine line = (FTLine)ftobj;
                                ParentWnd.SelectAllLinesOfMultiPath(line);
                                _f32e_(Cursors.Default);
                                Circuit._f21f5_();
                                return;
                            }
                        }
                        else
                        {
                            // An id that names no object may name a circuit. This circuit's own id
                            // ends handling; a circuit found in the owning project is opened in a
                            // view through Open1ViewDrawForm. prj_circ is non-null here only when
                            // the circuit lookup missed and an owning project exists.
                            if (Circuit.ID == sel_id)
                                return;
                            else if (prj_circ != null)
                            {
                                FTCircuit parent_circ = prj_circ.GetCircuitFromID(sel_id);
                                if (parent_circ != null)
                                {
                                    ParentWnd.Open1ViewDrawForm(parent_circ, -1, true);
                                    return;
                                }
                            }
                        }
                    }
                }
                catch
                {
                }
            }

            // Click tolerance in model units, which shrinks as zoom grows: 10 / zoom + 1 is 11 at
            // zoom 1, 6 at zoom 2 and 21 at zoom 0.5. dist_x and dist_y compare the corner held in
            // _f291_ with the release point in model units.
            double click_range = 10.0 / zoom + 1;
            double dist_x = Math.Abs(_f291_.X - diff_x / zoom);
            double dist_y = Math.Abs(_f291_.Y - diff_y / zoom);
            // In these two-point draw modes, a release inside the tolerance on both axes is
            // ignored unless the submode is _e31_. The method returns before any state is reset,
            // so edit_mode, _f29e_ and the draw points stay as they are.
            if ((edit_mode == EditMode._ee_ || edit_mode == EditMode._e10_ || edit_mode == EditMode._e23_ || edit_mode == EditMode.DrawPolyLine || edit_mode == EditMode.DrawRectangle || edit_mode == EditMode.DrawCircle) && dist_x < click_range && dist_y < click_range && _f29e_ != EditSubmode._e31_)
                return;

            // The ellipse and the first four dimension modes use the same filter, but exempt
            // submode _e32_ instead.
            if (edit_mode == EditMode.DrawEllipse || edit_mode == EditMode._e1e_ || edit_mode == EditMode._e1f_ || edit_mode == EditMode._e20_ || edit_mode == EditMode._e22_)
                if (dist_x < click_range && dist_y < click_range && _f29e_ != EditSubmode._e32_)
                    return;
            // Mode _e21_ is filtered the same way, with submode _e33_ as the exception.
            if (edit_mode == EditMode._e21_)
            {
                if (dist_x < click_range && dist_y < click_range && _f29e_ != EditSubmode._e33_)
                    return;
            }

            // Mode _e1c_ zooms to the rectangle in _f291_, stretched to the panel's aspect ratio.
            // Example: a panel of 800x600 at zoom 1 and a rectangle X 300, Y 200, W -200, H 100
            // becomes (100, 200, 200, 100). Then dax is about -66.7 and day is 50, giving (100,
            // 175, 200, 150); z_x and z_y are both 4, so SetZoom(4, (400, 700)) runs. This branch
            // does not return, so the code below still runs.
            if (edit_mode == EditMode._e1c_)
            {
                try
                {
                    Double left = 0;
                    Double top = 0;
                    // Old is the visible panel area in model units, starting at 0, 0. Only its
                    // aspect ratio is used below.
                    Double width = DrawPanel.ClientRectangle.Width / zoom;
                    Double height = DrawPanel.ClientRectangle.Height / zoom;

                    GalriVia.RectangleD Old = new GalriVia.RectangleD(left, top, width, height);
                    GalriVia.RectangleD New = new GalriVia.RectangleD((RectangleF)_f291_);

                    // A rectangle dragged up or left arrives with a negative width or height.
                    // Moving the corner and flipping the sign gives the same area with a positive
                    // size.
                    if (New.Width < 0)
                    {
                        New.X += New.Width;
                        New.Width = -New.Width;
                    }
                    if (New.Height < 0)
                    {
                        New.Y += New.Height;
                        New.Height = -New.Height;
                    }

                    // dax and day say how much width or height the rectangle lacks to match the
                    // panel's aspect ratio. At most one of them is positive, and that side grows
                    // by the same amount in both directions, so the center stays put.
                    double dax = (New.Height / Old.Height) * Old.Width - New.Width;
                    double day = (New.Width / Old.Width) * Old.Height - New.Height;

                    if (dax > 0)
                    {
                        New.X -= dax / 2;
                        New.Width += dax;
                    }
                    if (day > 0)
                    {
                        New.Y -= day / 2;
                        New.Height += day;
                    }

                    GalriVia.RectangleD New2 = new GalriVia.RectangleD(New.X, New.Y, New.Width, New.Height);

                    // A side narrower than 2 model units keeps the current zoom instead of
                    // dividing by a tiny size. The smaller of the two factors wins so the whole
                    // rectangle fits, and the result is then clamped to min_zoom and max_zoom.
                    double z_x = New2.Width < 2 ? zoom : DrawPanel.ClientRectangle.Width / New2.Width;
                    double z_y = New2.Height < 2 ? zoom : DrawPanel.ClientRectangle.Height / New2.Height;
                    double z = Math.Min(z_x, z_y);
                    if (z < min_zoom) z = min_zoom;
                    if (z > max_zoom) z = max_zoom;

                    // The second argument is the rectangle's top-left corner multiplied by the new
                    // zoom, that is, in zoomed pixels.
                    SetZoom(z, new PointD(New.X * z, New.Y * z));
                }
                catch
                {
                }
                // The repaint happens whether or not the zoom calculation threw.
                this.Invalidate();
            }

            // Focus goes to the parent window first and then back to this form.
            if (!this.Focused)
            {
                ParentWnd.Focus();
                this.Focus();
            }

            try
            {
                // Setup shared by every remaining branch. emode starts as NormalMode, so a branch
                // that never assigns it ends the tool after this release. cmd2_id starts at -1,
                // meaning no undo step has been recorded yet; the fallback checks at the end rely
                // on that value.
                SetRaster(false);
                EditMode emode = EditMode.NormalMode;
                scale_rectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
                Circuit.InvalidateLast();
                EditPanel.Hide(DrawPanel);
                int cmd2_id = -1;
                scale_smallest_box = false;

                SetCurrentMousePosition(diff_x, diff_y);
                // In FlexList mode, or when lock_electrical has the WBT_NOEDIT bit, the release
                // edits nothing. Pending copies in co_components are cleared and measurement and
                // views refresh. The method returns before emode is written back, so edit_mode
                // stays as it was.
                if (Circuit.FlexListMode || (Circuit.Properties.lock_electrical & GalriVia.LockElectrical.WBT_NOEDIT) != 0)
                {
                    if (co_components != null)
                        co_components.Clear();
                    PerformMeasurement();
                    InvalidateAllViews(false);
                    return;
                }

                // Both points start at (0, 0), which later code treats as "not set". The checks
                // test X > 0 && Y > 0, X < 1 || Y < 1, or FTCompare.IsZero.
                PointD old_connection_point = new PointD();
                PointD old_connection_point2 = new PointD();

                // When _f2c1_ is set, the point to reconnect is read first. It comes from the
                // current partner of _f2ac_, which is then disconnected, or else from _f2c1_'s own
                // center when a line is held in _f2af_. If reading throws, the point simply stays
                // (0, 0).
                if (_f2c1_ != null)
                {
                    try
                    {
                        if (_f2ac_ != null && _f2ac_.connection != null)
                        {
                            old_connection_point = _f2ac_.connection.Center;
                            _f2ac_.Disconnect();
                        }
                        else if (_f2af_ != null)
                            old_connection_point = _f2c1_.GraphProps.center;
                    }
                    catch
                    {
                    }
                    // _f2c1_ is passed by reference, so
                    // AddObjectAndIsConElectricalPortUpdateMembers may replace it.
                    AddObjectAndIsConElectricalPortUpdateMembers(ref _f2c1_);
                }
                // The second point follows the same pattern for _f2c2_, but it is read only from
                // _f2c2_'s center and only when _f2af_ is set.
                if (_f2c2_ != null)
                {
                    if (_f2af_ != null)
                        old_connection_point2 = _f2c2_.GraphProps.center;
                    AddObjectAndIsConElectricalPortUpdateMembers(ref _f2c2_);
                }

                // Mode _e1a_ removes a vertex. The hit test returns the object and, through
                // hit_line_index, the vertex under the release. Only objects of type _e136_, the
                // type the polyline branch creates, are edited. A failed DeletePoint, or an
                // exception, calls Circuit._f21f5_() instead of recording a step.
                if (edit_mode == EditMode._e1a_)
                {
                    try
                    {
                        var comp = _SelectObject(diff_x / zoom, diff_y / zoom, zoom, out hit_text_index, out hit_line_index, out hit_table_index, false, false, false, false, (Panel)sender);
                        if (comp != null && comp.objectType == FTObject.ObjectType._e136_ && hit_line_index >= 0)
                        {
                            if (comp.GraphProps.Layers[0].DeletePoint(hit_line_index))
                            {
                                // After a vertex is removed, the object's size and position are
                                // recomputed so its extent follows the remaining points. emode is
                                // set to NormalMode, which ends the tool.
                                comp.GraphProps.PerformAutoSizeAndReadjustPosition();
                                emode = EditMode.NormalMode;
                                Circuit.SetChangedFlag();
                                cmd2_id = Circuit.AddUndoStep("~ActionEditPolyLine", true);
                            }
                            else
                                Circuit._f21f5_();
                        }
                    }
                    catch
                    {
                        Circuit._f21f5_();
                    }
                }
                // Connector mode (_eb_) looks for an existing connector and an object at the
                // stored point _f29a_, and for a line at the release point. A line with no
                // connector gets a new component on the line. An object with neither connector nor
                // line gets a connector added to it. Any other case shows a warning and keeps the
                // tool armed.
                if (edit_mode == EditMode._eb_) //Connector
                {
                    try
                    {
                        double pt_x = _f29a_.X;
                        double pt_y = _f29a_.Y;
                        // con is probed at the stored point, while l is probed at the release
                        // point with medium _f299_. comp is the object at the stored point.
                        FTConnector con = _f3f8_(pt_x, pt_y, false, true, FTObject.MediumType.NA);
                        int line_index;
                        FTLine l = _f3f4_(diff_x / zoom, diff_y / zoom, out line_index, false, null, _f299_);

                        FTComponent comp = _SelectObject(pt_x, pt_y, zoom, out hit_text_index, out hit_line_index, out hit_table_index, true, false, false, false, (Panel)sender);
                        if (con == null && l != null)
                        {
                            // The snapshot is taken before anything changes. The paths below end
                            // it either with AddUndoStep or, on failure, with Circuit._f21f5_().
                            Circuit.TakeUndoSnapshot(true);
                            try
                            {
                                double dist1 = 0, dist2 = 0;
                                GalriVia.LineSegment[] dist_line1;
                                GalriVia.LineSegment[] dist_line2;

                                //Update SnapPoint:
                                if ((Control.ModifierKeys & Keys.Control) != Keys.Control)
                                    Circuit._SetAllSnapPoints((double)diff_x, (double)diff_y, zoom, ref dist1, ref dist2, out dist_line1, out dist_line2, ParentWnd.SharedSettings.GridWidthPixels(Circuit._f1dc5_), ParentWnd.SharedSettings.ShowUpper7Pts(), out selected_sp, ParentWnd.SharedSettings.SPWeightLine, ViewId);

                                // The insertion point is the release point in model units plus the
                                // snap corrections dist1 and dist2. Holding Ctrl skips the snap
                                // call, so both corrections stay 0 and the raw release point is
                                // used.
                                double x = dist1 + diff_x / zoom;
                                double y = dist2 + diff_y / zoom;
                                // _f269e_ receives the segment index from the line hit test and
                                // the point, plus default line color, thickness, style and
                                // connector style from the shared settings. The component it
                                // returns may be null, which is checked below.
                                FTComponent new_con = l._f269e_(Circuit, line_index, x, y, ParentWnd.SharedSettings._f10f5_, ParentWnd.SharedSettings.DefaultLineThickness, ParentWnd.SharedSettings.DefaultLineStyle, ParentWnd.SharedSettings._f10fa_);
                                cmd2_id = Circuit.AddUndoStep("~ActionDefineConnector", true);
                                // The connector is looked up again at the snapped point, this time
                                // with the third argument true and the line's own medium.
                                con = _f3f8_(x, y, true, true, l.connector._f1d51_);
                                if (con != null)
                                {
                                    if (new_con != null)
                                    {
                                        // Circuit._f3fb_() runs first and the new component is
                                        // then marked Selected, the same order the drawing
                                        // branches use.
                                        Circuit._f3fb_();
                                        new_con.GraphProps.state = FTComponent.ComponentGraphics.State.Selected;
                                    }
                                    // A second snapshot covers the optional connection line.
                                    // _ConnectionLine() decides whether a separate
                                    // "~ActionDrawConnectionLine" step is recorded.
                                    Circuit.TakeUndoSnapshot();
                                    if (_ConnectionLine())
                                        cmd2_id = Circuit.AddUndoStep("~ActionDrawConnectionLine", true);
                                    else Circuit._f21f5_();
                                }
                                // hot_link_found decides whether a tool stays armed. With it set
                                // the mode stays _eb_; otherwise the release returns to
                                // NormalMode. Almost every creating branch below follows the same
                                // rule.
                                if (hot_link_found)
                                    emode = EditMode._eb_;
                                else emode = EditMode.NormalMode;
                                Circuit.SetChangedFlag();
                            }
                            catch
                            {
                                Circuit._f21f5_();
                            }
                        }
                        else if (con == null && l == null && comp != null && comp.GraphProps != null && comp.GraphProps.Layers != null)
                        {
                            Circuit.TakeUndoSnapshot(true);
                            // A component without layers gets a "default" layer first, because the
                            // new connector is added to Layers[0].
                            if (comp.GraphProps.Layers.Length < 1)
                                comp.GraphProps.AddLayer("default");
                            try
                            {
                                // The click is converted into the component's own frame. It is
                                // offset from the component's center, rotated back by the
                                // component's rotation, divided by _f0_ and _f1_, and shifted by
                                // the layer reference. Example: origin (100, 50), extent 40 x 20,
                                // click (130, 60), rotation 0, _f0_ and _f1_ equal to 1 and
                                // references 0 give PosDefault (10, 0).
                                double mdp_x = comp.GraphProps.origin.X + comp.GraphProps.extent.Width / 2.0;
                                double mdp_y = comp.GraphProps.origin.Y + comp.GraphProps.extent.Height / 2.0;
                                double diff_x2 = pt_x - mdp_x;
                                double diff_y2 = pt_y - mdp_y;
                                // RotateCoordinate yields the x part when its first argument is 1
                                // and the y part when it is 0, as the paired calls show.
                                double n_x = GalriVia.FTObject.RotateCoordinate(1, -(comp.GraphProps.rotation), diff_x2, diff_y2);
                                double n_y = GalriVia.FTObject.RotateCoordinate(0, -(comp.GraphProps.rotation), diff_x2, diff_y2);
                                FTConnector new_con = new FTConnector(_f299_);
                                // A connector made with medium ELECTRICAL_COIL gets its own
                                // ConnectorDefinition with a fixed icon id and description key.
                                // Other media keep whatever the FTConnector constructor gives.
                                if (_f299_ == FTObject.MediumType.ELECTRICAL_COIL)
                                {
                                    new_con.CON_DEF = new FTConnector.ConnectorDefinition();
                                    new_con.CON_DEF.icone_id = "solenoid-valve-coil-target";
                                    new_con.CON_DEF.description = "~ElectricValveActuation";
                                }
                                // New connectors get a 10 by 10 extent.
                                new_con.GraphProps.extent = new SizeD(10, 10);
                                FTComponent.ComponentGraphics.Layer layer = comp.GraphProps.Layers[0];
                                new_con.GraphProps.PosDefault = new PointD(n_x / comp.GraphProps._f0_ - layer.reference_x, n_y / comp.GraphProps._f1_ - layer.reference_y);
                                comp.AddConnector(layer, new_con);
                            }
                            catch
                            {
                                Circuit._f21f5_();
                            }
                            if (hot_link_found)
                                emode = EditMode._eb_;
                            else emode = EditMode.NormalMode;
                            Circuit.SetChangedFlag();
                            cmd2_id = Circuit.AddUndoStep("~ActionDefineConnector", true);
                        }
                        else
                        {
                            // A release on an existing connector, or with nothing hit, shows a
                            // warning and keeps edit_mode at _eb_ so the user can try again.
                            MessageBox.Show(GalriVia.SharedResources.TransProg("~MessageNoObjectFound"), "FluidDraw Demo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            emode = EditMode._eb_;
                        }
                    }
                    catch { }
                }

                // Potential mode (_ef_) places one potential at the stored point. It goes on a
                // line when a line is hit there and no connector is, and stands free when nothing
                // is hit. A line hit counts only when line_index runs from 1 up to point count
                // minus 1; for a three-point line, indices 1 and 2 pass and 0 is refused.
                if (edit_mode == EditMode._ef_) //Potential
                {
                    try
                    {
                        double pt_x = _f29a_.X;
                        double pt_y = _f29a_.Y;
                        FTConnector con = _f3f8_(pt_x, pt_y, false, true, FTObject.MediumType.NA);
                        int line_index;
                        FTLine l = _f3f4_(pt_x, pt_y, out line_index, false, null, FTObject.MediumType.NA);
                        if (con == null && (l == null || (l != null && l.GraphProps.point != null && line_index >= 1 && line_index < l.GraphProps.point.Count)))
                        {
                            Circuit.TakeUndoSnapshot(true);
                            try
                            {
                                FTComponent pot = null;
                                if (l != null)
                                {
                                    // If Normalize reports a change, the hit test is repeated only
                                    // for its out index. The returned line is discarded, so l
                                    // keeps the same object while line_index is refreshed for the
                                    // altered point list.
                                    if (l.Normalize())
                                        _f3f4_(pt_x, pt_y, out line_index, false, null, FTObject.MediumType.NA);
                                    pot = l._f269e_(Circuit, line_index, pt_x, pt_y, ParentWnd.SharedSettings._f10f5_, ParentWnd.SharedSettings.DefaultLineThickness, ParentWnd.SharedSettings.DefaultLineStyle,
                                        FTComponent.ComponentGraphics.ConnectorStyle.Small);
                                    // A potential placed on a line gets an empty DESIG_HELPER
                                    // attribute and _DESIG_HELPER_CHANGED set; free-standing
                                    // potentials do not.
                                    pot.SetAttribute(FTConst.DESIG_HELPER, "", "");
                                    pot._DESIG_HELPER_CHANGED = true;
                                }
                                else
                                    pot = Circuit._f24bf_(_f299_, pt_x, pt_y, FTComponent.ComponentGraphics.ConnectorStyle.Small, true,
                                        Circuit._f3e2_(ViewId));
                                // Layer rule shared by most creating branches. With
                                // Circuit.KeepOwnLayer the object keeps the layer it was created
                                // with; otherwise it moves to Circuit.ActiveLayer.
                                pot.GraphProps.layer = Circuit.KeepOwnLayer ? pot.GraphProps.layer : Circuit.ActiveLayer;

                                // MovePotential gets a one-element list and true for both flags.
                                // The connection-line branch instead passes the parent window's
                                // start and end potential settings.
                                MovePotential(new FTCircuit.ComponentList<FTComponent>() { pot }, true, true, Circuit, ParentWnd.FindOwningProject(Circuit));
                                // The submode returns to NormalMode here, not to _e2f_ as in the
                                // drawing branches.
                                _f29e_ = EditSubmode.NormalMode;
                                Circuit.SetChangedFlag();
                                cmd2_id = Circuit.AddUndoStep("~ActionSetPotential", true);
                            }
                            catch
                            {
                                Circuit._f21f5_();
                            }
                            emode = EditMode._ef_;
                            if (!hot_link_found)
                                emode = EditMode.NormalMode;
                        }
                        else
                        {
                            // A refused spot shows an OK/Cancel warning. OK keeps the potential
                            // tool armed; Cancel returns to NormalMode.
                            if (MessageBox.Show(GalriVia.SharedResources.TransProg("~MessagePotentialsNotOnConnectors"),
                            "FluidDraw Demo", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                                emode = EditMode._ef_;
                            else emode = EditMode.NormalMode;
                        }
                    }
                    catch { }
                }

                // Terminal mode (_ed_) follows the potential branch, but a line only qualifies if
                // IsElectric is true. The terminal comes from the line's _f26a0_, or, with nothing
                // hit, from AddElectricalPort with medium Electric at the stored point.
                if (edit_mode == EditMode._ed_) //Terminal
                {
                    try
                    {
                        double pt_x = _f29a_.X;
                        double pt_y = _f29a_.Y;
                        FTConnector con = _f3f8_(pt_x, pt_y, false, true, FTObject.MediumType.NA);
                        int line_index;
                        FTLine l = _f3f4_(pt_x, pt_y, out line_index, false, null, FTObject.MediumType.NA);
                        if (con == null && (l == null || (l != null && l.IsElectric && l.GraphProps.point != null && line_index >= 1 && line_index < l.GraphProps.point.Count)))
                        {
                            Circuit.TakeUndoSnapshot(true);
                            try
                            {
                                FTComponent term = null;
                                if (l != null)
                                {
                                    if (l.Normalize())
                                        _f3f4_(pt_x, pt_y, out line_index, false, null, FTObject.MediumType.NA);
                                    // _f26a0_ gets the refreshed segment index, the point, the
                                    // default line settings and the circuit's _f3e2_ value for
                                    // this view.
                                    term = l._f26a0_(Circuit, line_index, pt_x, pt_y, ParentWnd.SharedSettings._f10f5_,
                                        ParentWnd.SharedSettings.DefaultLineThickness, ParentWnd.SharedSettings.DefaultLineStyle, Circuit._f3e2_(ViewId));
                                }
                                else
                                    term = Circuit.AddElectricalPort(FTObject.MediumType.Electric, pt_x, pt_y, 0, Circuit._f3e2_(ViewId));
                                term.GraphProps.layer = Circuit.KeepOwnLayer ? term.GraphProps.layer : Circuit.ActiveLayer;
                                _f29e_ = EditSubmode.NormalMode;
                                Circuit.SetChangedFlag();
                                cmd2_id = Circuit.AddUndoStep("~ActionSetTerminal", true);

                                // The finished terminal goes to _f4ed_ after its undo step, as the
                                // text and table branches do with their new objects.
                                _f4ed_(term);
                            }
                            catch
                            {
                                Circuit._f21f5_();
                            }
                            emode = EditMode._ed_;
                            if (!hot_link_found)
                                emode = EditMode.NormalMode;
                        }
                        else
                        {
                            if (MessageBox.Show(GalriVia.SharedResources.TransProg("~MessagePlaceTerminalsOnElectricalLines"),
                            "FluidDraw Demo", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                                emode = EditMode._ed_;
                            else emode = EditMode.NormalMode;
                        }
                    }
                    catch { }
                }

                // Electric-connection mode (_ec_) places a terminal exactly like the terminal
                // branch. It then configures the terminal from the _DT_ElConn_ fields when a
                // designation is set.
                if (edit_mode == EditMode._ec_) //Electric Connection
                {
                    try
                    {
                        double pt_x = _f29a_.X;
                        double pt_y = _f29a_.Y;
                        FTConnector con = _f3f8_(pt_x, pt_y, false, true, FTObject.MediumType.NA);
                        int line_index;
                        FTLine l = _f3f4_(pt_x, pt_y, out line_index, false, null, FTObject.MediumType.NA);
                        if (con == null && (l == null || (l != null && l.IsElectric && l.GraphProps.point != null && line_index >= 1 && line_index < l.GraphProps.point.Count)))
                        {
                            Circuit.TakeUndoSnapshot(true);
                            try
                            {
                                FTComponent term = null;
                                if (l != null)
                                {
                                    if (l.Normalize())
                                        _f3f4_(pt_x, pt_y, out line_index, false, null, FTObject.MediumType.NA);
                                    term = l._f26a0_(Circuit, line_index, pt_x, pt_y, ParentWnd.SharedSettings._f10f5_,
                                        ParentWnd.SharedSettings.DefaultLineThickness, ParentWnd.SharedSettings.DefaultLineStyle, Circuit._f3e2_(ViewId));
                                }
                                else
                                    term = Circuit.AddElectricalPort(FTObject.MediumType.Electric, pt_x, pt_y, 0, Circuit._f3e2_(ViewId));

                                // Without a _DT_ElConn_designation the terminal is left as
                                // created, and its layer is not adjusted. With one, the pin is
                                // kept only when _DT_ElConn_keep_number is set; otherwise the
                                // designation starts empty. Type, nominal current and layer then
                                // come from the stored fields before SetTerminalAccordingToDT
                                // applies the shared Beschaltung tables.
                                if (!string.IsNullOrEmpty(_DT_ElConn_designation))
                                {
                                    if (_DT_ElConn_keep_number)
                                        term.Terminal.designation = _DT_ElConn_pin;
                                    else
                                        term.Terminal.designation = "";
                                    term.Terminal.terminal_type = _DT_Beschaltung_Terminal_Type;
                                    term.Terminal.nominal_current = _DT_ElConn_nominal_current;
                                    term.GraphProps.layer = _DT_ElConn_layer;
                                    Circuit.SetTerminalAccordingToDT(_DT_ElConn_designation, term, ParentWnd.FindOwningProject(Circuit), ParentWnd.SharedSettings.Beschaltung_Type_DataTable, ParentWnd.SharedSettings.Beschaltung_Layer_DataTable,
                                        _DT_ElConn_keep_number, _DT_ElConn_pin, _DT_ElConn_position, _DT_ElConn_min_distance);
                                }

                                _f29e_ = EditSubmode.NormalMode;
                                Circuit.SetChangedFlag();
                                cmd2_id = Circuit.AddUndoStep("~ActionSetTerminal", true);
                            }
                            catch
                            {
                                Circuit._f21f5_();
                            }
                            emode = EditMode._ec_;
                            if (!hot_link_found)
                                emode = EditMode.NormalMode;
                        }
                        else
                        {
                            if (MessageBox.Show(GalriVia.SharedResources.TransProg("~MessagePlaceTerminalsOnElectricalLines"),
                            "FluidDraw Demo", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                                emode = EditMode._ec_;
                            else emode = EditMode.NormalMode;
                        }
                    }
                    catch { }
                }

                // Mode _ee_ finishes a connection drawn from the start connector _f2ac_, in
                // submodes _e30_ and _e31_ only. The release point becomes draw_point2 and the
                // submode becomes _e2f_. If the release hits neither connector nor line, a new end
                // potential is created there and joined to the start, with optional parallel
                // copies. On a hit, the joining happens in the connect block further down, which
                // _ee_ shares with _e5_.
                if (edit_mode == EditMode._ee_)
                {
                    if (_f29e_ == EditSubmode._e30_ || _f29e_ == EditSubmode._e31_)
                    {
                        var start_pots = new FTCircuit.ComponentList<FTComponent>();
                        var end_pots = new FTCircuit.ComponentList<FTComponent>();
                        draw_point2 = new PointD(diff_x / zoom, diff_y / zoom);
                        _f29e_ = EditSubmode._e2f_;
                        FTConnector hit_con = _f3f8_(diff_x / zoom, diff_y / zoom, false, true, FTObject.MediumType.NA);
                        int hit_index;
                        FTLine hit_line = _f3f4_(diff_x / zoom, diff_y / zoom, out hit_index, true, null, FTObject.MediumType.NA);
                        if (hit_con == null && hit_line == null)
                        {
                            // A stored reconnect point replaces the release point. Any coordinate
                            // nearly equal to the start point's is set exactly equal, so a nearly
                            // straight connection becomes exactly horizontal or vertical and
                            // qualifies for the parallel-line step below.
                            if (old_connection_point.X > 0 && old_connection_point.Y > 0)
                            {
                                draw_point2 = old_connection_point;
                                if (FTCompare.NearlyEqual(draw_point2.X, _f29a_.X)) draw_point2.X = _f29a_.X;
                                if (FTCompare.NearlyEqual(draw_point2.Y, _f29a_.Y)) draw_point2.Y = _f29a_.Y;
                            }
                            // The end potential uses the parent window's PotentialSymbolType at
                            // draw_point2. Its connector from _f2adb_() becomes active_con.
                            FTComponent end_pot = Circuit._f24bf_(_f299_, draw_point2, ParentWnd.PotentialSymbolType, true, Circuit._f3e2_(ViewId));
                            if (!Circuit.KeepOwnLayer)
                                end_pot.GraphProps.layer = Circuit.ActiveLayer;
                            Circuit.SetChangedFlag();
                            active_con = end_pot._f2adb_();
                            var end_symbol = ParentWnd.PotentialSymbolType;
                            // start_symbol and end_symbol hold the styles that are later reused
                            // for the parallel potentials.
                            var start_symbol = _f2ac_.component.GraphProps._f10fa_;
                            try
                            {
                                if (active_con != null)
                                {
                                    start_pots.Add(_f2ac_.component);
                                    end_pots.Add(end_pot);
                                    // When the connection runs more vertically than horizontally
                                    // (dy > dx between the connector origins), styles INTL and
                                    // INTR on both ends are replaced by INTT and INTB. Example:
                                    // origins (0, 0) and (10, 50) give dx 10 and dy 50, so the
                                    // swap applies. Errors here are ignored and the styles stay as
                                    // they were.
                                    double dx = Math.Abs(_f2ac_.Origin.X - active_con.Origin.X);
                                    double dy = Math.Abs(_f2ac_.Origin.Y - active_con.Origin.Y);
                                    if (dy > dx)
                                    {
                                        if (end_pot.GraphProps._f10fa_ == FTComponent.ComponentGraphics.ConnectorStyle.INTL) end_pot.GraphProps._f10fa_ = FTComponent.ComponentGraphics.ConnectorStyle.INTT;
                                        if (end_pot.GraphProps._f10fa_ == FTComponent.ComponentGraphics.ConnectorStyle.INTR) end_pot.GraphProps._f10fa_ = FTComponent.ComponentGraphics.ConnectorStyle.INTB;
                                        end_symbol = end_pot.GraphProps._f10fa_;
                                        if (_f2ac_.component.GraphProps._f10fa_ == FTComponent.ComponentGraphics.ConnectorStyle.INTL) _f2ac_.component.GraphProps._f10fa_ = FTComponent.ComponentGraphics.ConnectorStyle.INTT;
                                        if (_f2ac_.component.GraphProps._f10fa_ == FTComponent.ComponentGraphics.ConnectorStyle.INTR) _f2ac_.component.GraphProps._f10fa_ = FTComponent.ComponentGraphics.ConnectorStyle.INTB;
                                        start_symbol = _f2ac_.component.GraphProps._f10fa_;
                                    }
                                }
                            }
                            catch
                            {
                            }
                            // Connect joins _f2ac_ to the new end connector using the default line
                            // settings. The layer argument is 1 when KeepOwnLayer is set and the
                            // active layer otherwise; the grid width in pixels is passed last.
                            _f2ac_.Connect(new GalriVia.SetStatusTextDelegate(ParentWnd._f134c_), Circuit, active_con, false, null, 0, null, 0,
                                ParentWnd.SharedSettings._f10f5_, ParentWnd.SharedSettings.DefaultLineThickness, ParentWnd.SharedSettings.DefaultLineStyle, ParentWnd.SharedSettings._f10f8_, ParentWnd.SharedSettings._f10f9_,
                                Circuit.KeepOwnLayer ? 1 : Circuit.ActiveLayer, ParentWnd.SharedSettings.GridWidthPixels(Circuit._f1dc5_));
                            // active_con is cleared after use, so the fallback target in the
                            // connect block below finds nothing from this path.
                            active_con = null;
                            double start_x = _f29a_.X;
                            double start_y = _f29a_.Y;
                            double end_x = draw_point2.X;
                            double end_y = draw_point2.Y;
                            // Parallel copies are drawn only for an axis-aligned connection.
                            // ParallelLineCount - 1 extra pairs of potentials are made, each
                            // shifted across the line: in x for a vertical line, in y for a
                            // horizontal one. Example: a count of 3 and a spacing of 10 give
                            // copies offset by 10 and 20. A count of 1 or less adds none.
                            if (FTCompare.NearlyEqual(start_x, end_x) || FTCompare.NearlyEqual(start_y, end_y))
                            {
                                bool vertical = FTCompare.NearlyEqual(start_x, end_x);
                                for (int i = 0; i < ParentWnd.ParallelLineCount - 1; i++)
                                {
                                    // The spacing converts ParallelLineDistance in
                                    // ParallelLineUnit to pixels through Value2PX with the
                                    // circuit's _f1dc5_. It is the same on every pass, and the
                                    // running start and end values add it up.
                                    double spacing = GalriVia.FTConvert.Value2PX(ParentWnd.ParallelLineDistance, ParentWnd.ParallelLineUnit, Circuit._f1dc5_);
                                    if (vertical)
                                    {
                                        start_x += spacing;
                                        end_x += spacing;
                                    }
                                    else
                                    {
                                        start_y += spacing;
                                        end_y += spacing;
                                    }
                                    // Each copy gets potentials with the remembered start and end
                                    // styles, the same layer rule and its own Connect call. Both
                                    // potentials are added to the lists used by MovePotential.
                                    FTComponent start_pot = Circuit._f24bf_(_f299_, new PointD(start_x, start_y), start_symbol, true, Circuit._f3e2_(ViewId));
                                    if (!Circuit.KeepOwnLayer)
                                        start_pot.GraphProps.layer = Circuit.ActiveLayer;
                                    FTConnector start_con = start_pot._f2adb_();
                                    FTComponent next_pot = Circuit._f24bf_(_f299_, new PointD(end_x, end_y), end_symbol, true, Circuit._f3e2_(ViewId));
                                    if (!Circuit.KeepOwnLayer)
                                        next_pot.GraphProps.layer = Circuit.ActiveLayer;
                                    FTConnector end_con = next_pot._f2adb_();
                                    start_pots.Add(start_pot);
                                    end_pots.Add(next_pot);
                                    start_con.Connect(new GalriVia.SetStatusTextDelegate(ParentWnd._f134c_), Circuit, end_con, false, null, 0, null, 0,
                                        ParentWnd.SharedSettings._f10f5_, ParentWnd.SharedSettings.DefaultLineThickness, ParentWnd.SharedSettings.DefaultLineStyle, ParentWnd.SharedSettings._f10f8_, ParentWnd.SharedSettings._f10f9_,
                                        Circuit.KeepOwnLayer ? 1 : Circuit.ActiveLayer, ParentWnd.SharedSettings.GridWidthPixels(Circuit._f1dc5_));
                                }
                            }
                            // Connections are refreshed once, after all potentials and lines
                            // exist.
                            Circuit.UpdateConnections();
                        }
                        // (0, 0) marks the draw points as unset for the next gesture. Several
                        // branches test for exactly 0 before taking the release point instead.
                        _f29a_ = draw_point2 = draw_point3 = new PointD(0, 0);
                        emode = EditMode._ee_;
                        if (!hot_link_found)
                            emode = EditMode.NormalMode;
                        // If the start component has type _e133_, its connector goes back to
                        // Normal state and the component is marked Selected.
                        if (_f2ac_ != null && _f2ac_.component.objectType == FTObject.ObjectType._e133_)
                        {
                            _f2ac_.GraphProps.state = FTConnector._c145_.State.Normal;
                            _f2ac_.component.GraphProps.state = FTComponent.ComponentGraphics.State.Selected;
                        }
                        // Start and end potentials are moved separately, each with the parent
                        // window's own X and Y settings for that end. The lists are empty when the
                        // release hit an existing connector or line, and the
                        // "~ActionDrawConnectionLine" step is recorded in both cases.
                        MovePotential(start_pots, ParentWnd.MoveStartPotentialX, ParentWnd.MoveStartPotentialY, Circuit, ParentWnd.FindOwningProject(Circuit));
                        MovePotential(end_pots, ParentWnd.MoveEndPotentialX, ParentWnd.MoveEndPotentialY, Circuit, ParentWnd.FindOwningProject(Circuit));
                        cmd2_id = Circuit.AddUndoStep("~ActionDrawConnectionLine", true);
                    }
                }
                else if (edit_mode == EditMode._e10_ || (edit_mode == EditMode.DrawPolyLine && _f29d_.Count < 3))
                {
                    // Mode _e10_ draws a straight line. A polyline with fewer than three collected
                    // points in _f29d_ is handled the same way: its first point is the start and
                    // its second point, if any, is the end.
                    if (_f29e_ == EditSubmode._e30_ || _f29e_ == EditSubmode._e31_)
                    {
                        Circuit.TakeUndoSnapshot();
                        // If draw_point2 is still (0, 0), no end was set during the drag, so the
                        // release point in model units is used.
                        if (draw_point2.X == 0 && draw_point2.Y == 0)
                            draw_point2 = new PointD(diff_x / zoom, diff_y / zoom);
                        _f29e_ = EditSubmode._e2f_;
                        if (edit_mode == EditMode.DrawPolyLine)
                        {
                            _f29a_ = _f29d_[0];
                            if (_f29d_.Count > 1)
                                draw_point2 = _f29d_[1];
                            _f29d_.Clear();
                        }
                        // Zero-length lines are skipped. The line is stored as a horizontal
                        // primitive of the measured length centered on 0, with the real direction
                        // carried by rotation. Example: start (0, 0) and end (30, 40) give center
                        // (15, 20), length 50 and angle -53.13, which is raised to 306.87; origin
                        // is (-11, 18) and extent 52 x 4.
                        if (!FTCompare.NearlyEqual(_f29a_, draw_point2))
                        {
                            var shape = default(FTComponent.ComponentGraphics.GraphicsLayer.Primitive);
                            var center = new PointD((_f29a_.X + draw_point2.X) / 2.0, (_f29a_.Y + draw_point2.Y) / 2.0);
                            _f29a_.Offset(-center.X, -center.Y);
                            draw_point2.Offset(-center.X, -center.Y);
                            double length = FTCompare.Distance(_f29a_, draw_point2);
                            // Atan2 takes the y difference reversed (start minus end). The angle
                            // is then converted to degrees and raised into the range 0 to 360.
                            double angle = Math.Atan2(_f29a_.Y - draw_point2.Y, draw_point2.X - _f29a_.X) * 180.0 / Math.PI;
                            while (angle < 0)
                                angle += 360;
                            shape.AddLine(new PointD(-length / 2.0, 0), new PointD(length / 2.0, 0), ParentWnd.SharedSettings.DefaultLineThickness, ParentWnd.SharedSettings._f10f5_, ParentWnd.SharedSettings.DefaultLineStyle, ParentWnd.SharedSettings._f10f8_, ParentWnd.SharedSettings._f10f9_);
                            var comp = new FTComponent(FTObject.ObjectType.Line, Circuit._f3e2_(ViewId));
                            // The new component gets _f64d_ set to false, one "default" layer
                            // holding the primitive, and the Foreground z-location, the same setup
                            // the other shape branches use.
                            comp._f64d_ = false;
                            comp.GraphProps.AddLayer("default");
                            comp.GraphProps._f272d_ = FTComponent.ComponentGraphics.ZLocation.Foreground;
                            comp.GraphProps.AddPrimitives(new FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] { shape }, 0);
                            comp.GraphProps.rotation = angle;
                            comp.GraphProps.origin = new PointD(center.X - length / 2.0 - 1, center.Y - 2);
                            comp.GraphProps.extent = new SizeD(length + 2, 4);
                            if (!Circuit.KeepOwnLayer)
                                comp.GraphProps.layer = Circuit.ActiveLayer;
                            Circuit.Components.Add(comp);
                            // As in all shape branches, Circuit._f3fb_() runs before the new
                            // object is marked Selected and the step is recorded.
                            Circuit._f3fb_();
                            comp.GraphProps.state = FTComponent.ComponentGraphics.State.Selected;
                            cmd2_id = Circuit.AddUndoStep("~ActionDrawLine", true);
                        }
                        _f29a_ = draw_point2 = draw_point3 = new PointD(0, 0);
                        // With hot_link_found the same mode stays armed (DrawPolyLine or _e10_);
                        // otherwise the release returns to NormalMode.
                        emode = edit_mode == EditMode.DrawPolyLine ? EditMode.DrawPolyLine : EditMode._e10_;
                        if (!hot_link_found)
                            emode = EditMode.NormalMode;
                    }
                }
                else if (edit_mode == EditMode._e23_)
                {
                    // Mode _e23_ draws a cable. It uses the same line geometry as _e10_, but the
                    // object is typed Cable, with prefix "W", automatic designation, the Symbols
                    // z-location and an attached designation text.
                    if (_f29e_ == EditSubmode._e30_ || _f29e_ == EditSubmode._e31_)
                    {
                        Circuit.TakeUndoSnapshot();
                        if (draw_point2.X == 0 && draw_point2.Y == 0)
                            draw_point2 = new PointD(diff_x / zoom, diff_y / zoom);
                        _f29e_ = EditSubmode._e2f_;
                        if (!FTCompare.NearlyEqual(_f29a_, draw_point2))
                        {
                            var shape = default(FTComponent.ComponentGraphics.GraphicsLayer.Primitive);
                            var center = new PointD((_f29a_.X + draw_point2.X) / 2.0, (_f29a_.Y + draw_point2.Y) / 2.0);
                            _f29a_.Offset(-center.X, -center.Y);
                            draw_point2.Offset(-center.X, -center.Y);
                            double length = FTCompare.Distance(_f29a_, draw_point2);
                            // When both ends share x, the angle is set to 90 directly. Otherwise
                            // it comes from Atan2 as for lines, but here a negative angle is kept
                            // as it is.
                            double angle = _f29a_.X == draw_point2.X ? 90 : Math.Atan2(_f29a_.Y - draw_point2.Y, draw_point2.X - _f29a_.X) * 180.0 / Math.PI;
                            shape.AddLine(new PointD(-length / 2.0, 0), new PointD(length / 2.0, 0), ParentWnd.SharedSettings.DefaultLineThickness, ParentWnd.SharedSettings._f10f5_, ParentWnd.SharedSettings.DefaultLineStyle, ParentWnd.SharedSettings._f10f8_, ParentWnd.SharedSettings._f10f9_);
                            var cable = new FTComponent(FTObject.ObjectType.Cable, Circuit._f3e2_(ViewId));
                            cable.Cable = new FTComponent.CableInfo();
                            cable.Cable.prefix = "W";
                            cable.Cable.auto_designation = true;
                            cable._f64d_ = false;
                            cable.GraphProps.AddLayer("default");
                            cable.GraphProps._f272d_ = FTComponent.ComponentGraphics.ZLocation.Symbols;
                            cable.GraphProps.AddPrimitives(new FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] { shape }, 0);
                            cable.GraphProps.rotation = angle;
                            cable.GraphProps.origin = new PointD(center.X - length / 2.0 - 1, center.Y - 2);
                            cable.GraphProps.extent = new SizeD(length + 2, 4);
                            // Cable designations are refreshed through the owning project before
                            // the cable joins the component list.
                            Circuit.UpdateCableDesignations(ParentWnd.FindOwningProject(Circuit));
                            if (!Circuit.KeepOwnLayer)
                                cable.GraphProps.layer = Circuit.ActiveLayer;
                            Circuit.Components.Add(cable);
                            Circuit._f3fb_();
                            cable.GraphProps.state = FTComponent.ComponentGraphics.State.Selected;
                            try
                            {
                                // The designation text is a separate Text component bound to the
                                // cable. Its mirror parent is the cable's MirrorParent, and
                                // GetDesignationPosition supplies its place and alignment (and may
                                // also adjust text_height). It shows the designation plus
                                // DESIG_SUFFIX and references the designation attribute by id. Any
                                // failure here leaves the cable without its text but keeps the
                                // cable.
                                var desig_att = cable.SetAttribute(FTConst.DESIGNATION, cable.Cable.prefix, "");
                                var h_align = FTComponent.ComponentGraphics.HAlign.Center;
                                var v_align = FTComponent.ComponentGraphics.VAlign.Center;
                                var text = new FTComponent(FTObject.ObjectType.Text, cable.MirrorParent);
                                double text_height = ParentWnd.SharedSettings.DesignationTextHeight;
                                string text_str = "?";
                                text.GraphProps.origin = cable.GetDesignationPosition(Circuit.translator, (FTConnector)null, out h_align, out v_align, ref text_height, ref text_str, true, Circuit._f1dc5_);
                                text.GraphProps.extent.Width = 10;
                                text.GraphProps.extent.Height = 10;
                                text.GraphProps.layer = Circuit.KeepOwnLayer ? cable.GraphProps.layer : Circuit.ActiveLayer;
                                string[] lines = new string[] { cable.designation + FTConst.DESIG_SUFFIX };
                                text.GraphProps.text_box = new FTComponent.ComponentGraphics.FTTextBox(lines, "Arial", text_height, FontStyle.Regular, 0, Color.Black, h_align, v_align, FTComponent.ComponentGraphics.FTTextBox.TextType.Attribute);
                                text.GraphProps.text_box.attribute_ids = new long[] { desig_att.ID };
                                Circuit.Components.Add(text);
                                cable.SetAttributeText(FTConst.DESIGNATION, text);
                                Circuit.PushObjectInfo();
                                // _f2718_, _f2715_ and _f2716_ on the cable are set to 0, 1 and 1
                                // before FitToParent fits the text to the cable's center and
                                // rotation.
                                cable.GraphProps._f2718_ = 0;
                                cable.GraphProps._f2715_ = 1;
                                cable.GraphProps._f2716_ = 1;
                                double mid_x = cable.GraphProps.origin.X + cable.GraphProps.extent.Width / 2.0;
                                double mid_y = cable.GraphProps.origin.Y + cable.GraphProps.extent.Height / 2.0;
                                text.FitToParent(cable, cable.GraphProps._f0_, cable.GraphProps._f1_, cable.GraphProps.rotation, mid_x, mid_y, false, false);
                                text.GraphProps.state = FTComponent.ComponentGraphics.State.Selected;
                            }
                            catch
                            {
                            }
                            // The step is recorded after the text is attached, so both objects
                            // belong to one "~ActionDrawElectricCable" step.
                            cmd2_id = Circuit.AddUndoStep("~ActionDrawElectricCable", true);
                            Circuit.SetChangedFlag();
                        }
                        _f29a_ = draw_point2 = draw_point3 = new PointD(0, 0);
                        emode = EditMode._e23_;
                        if (!hot_link_found)
                            emode = EditMode.NormalMode;
                    }
                }
                else if (edit_mode == EditMode.DrawPolyLine)
                {
                    // This branch sees polylines with at least three collected points, since fewer
                    // went to the straight-line branch, so the Count > 1 test below holds here.
                    if (_f29e_ == EditSubmode._e30_ || _f29e_ == EditSubmode._e31_)
                    {
                        Circuit.TakeUndoSnapshot();
                        if (draw_point2.X == 0 && draw_point2.Y == 0)
                            draw_point2 = new PointD(diff_x / zoom, diff_y / zoom);
                        _f29e_ = EditSubmode._e2f_;
                        if (_f29d_.Count > 1)
                        {
                            var shape = default(FTComponent.ComponentGraphics.GraphicsLayer.Primitive);
                            // _f27af_ puts all collected points into one primitive with a
                            // transparent fill.
                            shape._f27af_(_f29d_.ToArray(), ParentWnd.SharedSettings.DefaultLineThickness, ParentWnd.SharedSettings._f10f5_, Color.Transparent, ParentWnd.SharedSettings.DefaultLineStyle, ParentWnd.SharedSettings._f10f8_, ParentWnd.SharedSettings._f10f9_);
                            var comp = new FTComponent(FTObject.ObjectType._e136_, Circuit._f3e2_(ViewId));
                            comp._f64d_ = false;
                            comp.GraphProps.AddLayer("default");
                            comp.GraphProps._f272d_ = FTComponent.ComponentGraphics.ZLocation.Foreground;
                            comp.GraphProps.AddPrimitives(new FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] { shape }, 0);
                            comp.GraphProps.rotation = 0;
                            // The polyline's points are re-centered around 0. The primitive's real
                            // extent is measured, the layer is offset by that box's center, and
                            // origin becomes the box's top-left corner. Example, if the extent is
                            // the bare bounding box: points (10, 10), (50, 10), (50, 30) give left
                            // 10, top 10 and size 40 x 20, so the layer shifts by (-30, -20) and
                            // origin is (10, 10). A width or height below 4 is raised to 4.
                            GalriVia.RectangleD real_ext = comp.GraphProps.GetRealExtent();
                            comp.GraphProps.extent = real_ext.Extent;
                            if (comp.GraphProps.extent.Width < 4) comp.GraphProps.extent.Width = 4;
                            if (comp.GraphProps.extent.Height < 4) comp.GraphProps.extent.Height = 4;
                            comp.GraphProps.Layers[0].Offset(-real_ext.Left - real_ext.Width / 2.0, -real_ext.Top - real_ext.Height / 2.0);
                            comp.GraphProps.origin = new PointD(real_ext.Left, real_ext.Top);
                            if (!Circuit.KeepOwnLayer)
                                comp.GraphProps.layer = Circuit.ActiveLayer;
                            Circuit.Components.Add(comp);
                            Circuit._f3fb_();
                            comp.GraphProps.state = FTComponent.ComponentGraphics.State.Selected;
                            cmd2_id = Circuit.AddUndoStep("~ActionDrawPolyLine", true);
                        }
                        _f29a_ = draw_point2 = draw_point3 = new PointD(0, 0);
                        emode = EditMode.DrawPolyLine;
                        // The point list is emptied so the next polyline starts fresh.
                        _f29d_.Clear();
                        if (!hot_link_found)
                            emode = EditMode.NormalMode;
                    }
                }
                else if (edit_mode == EditMode.DrawRectangle)
                {
                    // A rectangle needs both coordinates to differ, so a zero-width or zero-height
                    // drag creates nothing. Example: corners (10, 20) and (40, 60) give center
                    // (25, 40), size 30 x 40 and origin (10, 20). The primitive itself is drawn
                    // centered on 0.
                    if (_f29e_ == EditSubmode._e30_ || _f29e_ == EditSubmode._e31_)
                    {
                        Circuit.TakeUndoSnapshot();
                        if (draw_point2.X == 0 && draw_point2.Y == 0)
                            draw_point2 = new PointD(diff_x / zoom, diff_y / zoom);
                        _f29e_ = EditSubmode._e2f_;
                        if (!FTCompare.NearlyEqual(_f29a_.X, draw_point2.X) && !FTCompare.NearlyEqual(_f29a_.Y, draw_point2.Y))
                        {
                            var shape = default(FTComponent.ComponentGraphics.GraphicsLayer.Primitive);
                            var center = new PointD((_f29a_.X + draw_point2.X) / 2.0, (_f29a_.Y + draw_point2.Y) / 2.0);
                            _f29a_.Offset(-center.X, -center.Y);
                            draw_point2.Offset(-center.X, -center.Y);
                            double min_x = Math.Min(_f29a_.X, draw_point2.X);
                            double max_x = Math.Max(_f29a_.X, draw_point2.X);
                            double min_y = Math.Min(_f29a_.Y, draw_point2.Y);
                            double max_y = Math.Max(_f29a_.Y, draw_point2.Y);
                            double rect_width = max_x - min_x;
                            double rect_height = max_y - min_y;
                            shape._f27b0_(new PointD(-rect_width / 2.0, -rect_height / 2.0), new SizeD(rect_width, rect_height), ParentWnd.SharedSettings.DefaultLineThickness, ParentWnd.SharedSettings._f10f5_,
                                Color.Transparent, Color.Transparent, ParentWnd.SharedSettings.DefaultLineStyle, FTComponent.ComponentGraphics.GraphicsLayer.Primitive.GratientDirection.None);
                            var comp = new FTComponent(FTObject.ObjectType._e135_, Circuit._f3e2_(ViewId));
                            comp.GraphProps._f272d_ = FTComponent.ComponentGraphics.ZLocation.Foreground;
                            comp._f64d_ = false;
                            comp.GraphProps.AddLayer("default");
                            comp.GraphProps.AddPrimitives(new FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] { shape }, 0);
                            comp.GraphProps.origin = new PointD(center.X - rect_width / 2.0, center.Y - rect_height / 2.0);
                            comp.GraphProps.extent = new SizeD(rect_width, rect_height);
                            if (!Circuit.KeepOwnLayer)
                                comp.GraphProps.layer = Circuit.ActiveLayer;
                            Circuit.Components.Add(comp);
                            Circuit._f3fb_();
                            comp.GraphProps.state = FTComponent.ComponentGraphics.State.Selected;
                            cmd2_id = Circuit.AddUndoStep("~ActionDrawRectangle", true);
                        }
                        _f29a_ = draw_point2 = draw_point3 = new PointD(0, 0);
                        emode = EditMode.DrawRectangle;
                        if (!hot_link_found)
                            emode = EditMode.NormalMode;
                    }
                }
                else if (edit_mode == EditMode.DrawCircle)
                {
                    // A circle uses the first point as center and the distance to draw_point2 as
                    // radius. Its bounding box is a square with side 2 * radius around the center.
                    // Example: center (100, 100) and edge (103, 104) give radius 5 and extent 10 x
                    // 10.
                    if (_f29e_ == EditSubmode._e30_ || _f29e_ == EditSubmode._e31_)
                    {
                        Circuit.TakeUndoSnapshot();
                        if (draw_point2.X == 0 && draw_point2.Y == 0)
                            draw_point2 = new PointD(diff_x / zoom, diff_y / zoom);
                        _f29e_ = EditSubmode._e2f_;
                        if (!FTCompare.NearlyEqual(_f29a_, draw_point2))
                        {
                            var shape = default(FTComponent.ComponentGraphics.GraphicsLayer.Primitive);
                            var center = _f29a_;
                            _f29a_.Offset(-center.X, -center.Y);
                            draw_point2.Offset(-center.X, -center.Y);
                            double radius = FTCompare.Distance(_f29a_, draw_point2);
                            shape._f27b2_(new PointD(0, 0), radius, ParentWnd.SharedSettings.DefaultLineThickness, ParentWnd.SharedSettings._f10f5_, Color.Transparent, ParentWnd.SharedSettings.DefaultLineStyle, true);
                            var comp = new FTComponent(FTObject.ObjectType._e137_, Circuit._f3e2_(ViewId));
                            comp.GraphProps._f272d_ = FTComponent.ComponentGraphics.ZLocation.Foreground;
                            comp._f64d_ = false;
                            comp.GraphProps.AddLayer("default");
                            comp.GraphProps.AddPrimitives(new FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] { shape }, 0);
                            comp.GraphProps.origin = new PointD(center.X - radius, center.Y - radius);
                            comp.GraphProps.extent = new SizeD(2.0 * radius, 2.0 * radius);
                            if (!Circuit.KeepOwnLayer)
                                comp.GraphProps.layer = Circuit.ActiveLayer;
                            Circuit.Components.Add(comp);
                            Circuit._f3fb_();
                            comp.GraphProps.state = FTComponent.ComponentGraphics.State.Selected;
                            cmd2_id = Circuit.AddUndoStep("~ActionDrawCircle", true);
                        }
                        _f29a_ = draw_point2 = draw_point3 = new PointD(0, 0);
                        emode = EditMode.DrawCircle;
                        if (!hot_link_found)
                            emode = EditMode.NormalMode;
                    }
                }
                else if (edit_mode == EditMode.DrawEllipse)
                {
                    // An ellipse needs two releases. In _e30_ the release only fixes draw_point2,
                    // which gives the x radius, and moves to _e31_; it returns before emode is
                    // written back. The next release in _e31_ or _e32_ fixes draw_point3, which
                    // gives the y radius, and creates the shape.
                    if (_f29e_ == EditSubmode._e30_)
                    {
                        if (draw_point2.X == 0 && draw_point2.Y == 0)
                            draw_point2 = new PointD(diff_x / zoom, diff_y / zoom);
                        _f29e_ = EditSubmode._e31_;
                        return;
                    }
                    if (_f29e_ == EditSubmode._e31_ || _f29e_ == EditSubmode._e32_)
                    {
                        Circuit.TakeUndoSnapshot();
                        if (draw_point3.X == 0 && draw_point3.Y == 0)
                            draw_point3 = new PointD(diff_x / zoom, diff_y / zoom);
                        _f29e_ = EditSubmode._e2f_;
                        // Both radii must be nonzero: x comes from the first and second points, y
                        // from the first and third. Example: center (50, 50), a second point with
                        // x 80 and a third with y 70 give radii 30 and 20 and extent 60 x 40.
                        if (!FTCompare.NearlyEqual(_f29a_.X, draw_point2.X) && !FTCompare.NearlyEqual(_f29a_.Y, draw_point3.Y))
                        {
                            var shape = default(FTComponent.ComponentGraphics.GraphicsLayer.Primitive);
                            var center = _f29a_;
                            _f29a_.Offset(-center.X, -center.Y);
                            draw_point2.Offset(-center.X, -center.Y);
                            draw_point3.Offset(-center.X, -center.Y);
                            double len_x = Math.Abs(_f29a_.X - draw_point2.X);
                            double len_y = Math.Abs(_f29a_.Y - draw_point3.Y);
                            shape._f27b3_(new PointD(0, 0), len_x, len_y, 0, ParentWnd.SharedSettings.DefaultLineThickness, ParentWnd.SharedSettings._f10f5_, Color.Transparent, ParentWnd.SharedSettings.DefaultLineStyle, true);
                            var comp = new FTComponent(FTObject.ObjectType._e137_, Circuit._f3e2_(ViewId));
                            comp.GraphProps._f272d_ = FTComponent.ComponentGraphics.ZLocation.Foreground;
                            comp._f64d_ = false;
                            comp.GraphProps.AddLayer("default");
                            comp.GraphProps.AddPrimitives(new FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] { shape }, 0);
                            comp.GraphProps.origin = new PointD(center.X - len_x, center.Y - len_y);
                            comp.GraphProps.extent = new SizeD(2.0 * len_x, 2.0 * len_y);
                            if (!Circuit.KeepOwnLayer)
                                comp.GraphProps.layer = Circuit.ActiveLayer;
                            Circuit.Components.Add(comp);
                            Circuit._f3fb_();
                            comp.GraphProps.state = FTComponent.ComponentGraphics.State.Selected;
                            cmd2_id = Circuit.AddUndoStep("~ActionDrawEllipse", true);
                        }
                        _f29a_ = draw_point2 = draw_point3 = new PointD(0, 0);
                        emode = EditMode.DrawEllipse;
                        if (!hot_link_found)
                            emode = EditMode.NormalMode;
                    }
                }
                else if (edit_mode == EditMode.DrawText)
                {
                    // Text is placed with one release in submode _e30_ at the stored point. It
                    // gets a 20 x 20 starting box and takes font, size and colors from the shared
                    // settings. Unlike shapes, it is not marked Selected; it is passed to _f4ed_
                    // instead.
                    if (_f29e_ == EditSubmode._e30_)
                    {
                        Circuit.TakeUndoSnapshot();
                        _f29e_ = EditSubmode._e2f_;

                        var comp = new FTComponent(FTObject.ObjectType.Text, Circuit._f3e2_(ViewId));
                        comp._f64d_ = false;
                        comp.GraphProps.AddLayer("default");
                        comp.GraphProps.text_box = new FTComponent.ComponentGraphics.FTTextBox();
                        comp.GraphProps.text_box.color = ParentWnd.SharedSettings._f10f5_;
                        comp.GraphProps.text_box.height = ParentWnd.SharedSettings._f1189_;
                        comp.GraphProps.text_box.font_name = ParentWnd.SharedSettings._f10f6_;
                        comp.GraphProps.text_box.text_color = ParentWnd.SharedSettings.TextColor;
                        comp.GraphProps.origin = new GalriVia.PointD(_f29a_.X, _f29a_.Y);
                        comp.GraphProps.extent = new SizeD(20, 20);
                        if (!Circuit.KeepOwnLayer)
                            comp.GraphProps.layer = Circuit.ActiveLayer;
                        Circuit.Components.Add(comp);

                        _f4ed_(comp);

                        _f29a_ = draw_point2 = draw_point3 = new PointD(0, 0);
                        emode = EditMode.DrawText;
                        if (!hot_link_found)
                            emode = EditMode.NormalMode;
                        cmd2_id = Circuit.AddUndoStep("~ActionInsertText", true);
                    }
                }
                else if (edit_mode == EditMode._e12_)
                {
                    // Mode _e12_ inserts a parts list: a text box of type _ea6_ flagged
                    // is_partslist, with header and border colors from the shared settings. It is
                    // selected like a shape, and Circuit.RefreshTables() runs after the undo step.
                    if (_f29e_ == EditSubmode._e30_)
                    {
                        Circuit.TakeUndoSnapshot();
                        _f29e_ = EditSubmode._e2f_;
                        var comp = new FTComponent(FTObject.ObjectType._ea6_, Circuit._f3e2_(ViewId));
                        comp._f64d_ = false;
                        comp.GraphProps.AddLayer("default");
                        comp.GraphProps.text_box = new FTComponent.ComponentGraphics.FTTextBox();
                        comp.GraphProps.origin = new GalriVia.PointD(_f29a_.X, _f29a_.Y);
                        comp.GraphProps.extent = new SizeD(20, 20);
                        comp.GraphProps.text_box.is_partslist = true;
                        comp.GraphProps.text_box.PartsListSettings = new FTCircuit.PartsListSettings();
                        comp.GraphProps.text_box.PartsListSettings.font_name = ParentWnd.SharedSettings._f10f6_;
                        comp.GraphProps.text_box.PartsListSettings.header_fillcolor = ParentWnd.SharedSettings.header_fillcolor;
                        comp.GraphProps.text_box.PartsListSettings.header_font_color = ParentWnd.SharedSettings.TextColor;
                        comp.GraphProps.text_box.PartsListSettings.header_border_color = ParentWnd.SharedSettings._f10f5_;
                        comp.GraphProps.text_box.PartsListSettings.cells_border_color = ParentWnd.SharedSettings._f10f5_;
                        if (!Circuit.KeepOwnLayer)
                            comp.GraphProps.layer = Circuit.ActiveLayer;
                        Circuit.Components.Add(comp);
                        Circuit._f3fb_();
                        comp.GraphProps.state = FTComponent.ComponentGraphics.State.Selected;

                        _f29a_ = draw_point2 = draw_point3 = new PointD(0, 0);
                        emode = EditMode._e12_;
                        if (!hot_link_found)
                            emode = EditMode.NormalMode;
                        cmd2_id = Circuit.AddUndoStep("~ActionInsertPartsList", true);
                        Circuit.RefreshTables();
                    }
                }
                else if (edit_mode == EditMode._e13_)
                {
                    // Mode _e13_ inserts a terminal assignment diagram: a Table component whose
                    // text box starts with the placeholder line "<...>" and carries its own
                    // settings object. The next three modes follow the same pattern, each with
                    // another flag, settings object and header color.
                    if (_f29e_ == EditSubmode._e30_)
                    {
                        Circuit.TakeUndoSnapshot();
                        _f29e_ = EditSubmode._e2f_;
                        var comp = new FTComponent(FTObject.ObjectType.Table, Circuit._f3e2_(ViewId));
                        comp._f64d_ = false;
                        comp.GraphProps.AddLayer("default");
                        comp.GraphProps.text_box = new FTComponent.ComponentGraphics.FTTextBox();
                        comp.GraphProps.origin = new GalriVia.PointD(_f29a_.X, _f29a_.Y);
                        comp.GraphProps.extent = new SizeD(20, 20);
                        comp.GraphProps.text_box.text = new string[] { "<...>" };
                        comp.GraphProps.text_box.is_terminal_assignment_diagram = true;
                        comp.GraphProps.text_box.TerminalAssignmentDiagram = new FTCircuit.TerminalAssignmentDiagram();
                        comp.GraphProps.text_box.TerminalAssignmentDiagram.font_name = ParentWnd.SharedSettings._f10f6_;
                        comp.GraphProps.text_box.TerminalAssignmentDiagram.header_fillcolor = ParentWnd.SharedSettings.terminal_list_header_fillcolor;
                        comp.GraphProps.text_box.TerminalAssignmentDiagram.header_font_color = ParentWnd.SharedSettings.TextColor;
                        comp.GraphProps.text_box.TerminalAssignmentDiagram.header_border_color = ParentWnd.SharedSettings._f10f5_;
                        comp.GraphProps.text_box.TerminalAssignmentDiagram.cells_border_color = ParentWnd.SharedSettings._f10f5_;
                        if (!Circuit.KeepOwnLayer)
                            comp.GraphProps.layer = Circuit.ActiveLayer;
                        Circuit.Components.Add(comp);
                        _f4ed_(comp);
                        _f29a_ = draw_point2 = draw_point3 = new PointD(0, 0);
                        emode = EditMode._e13_;
                        if (!hot_link_found)
                            emode = EditMode.NormalMode;
                        cmd2_id = Circuit.AddUndoStep("~ActionInsertTerminalAssignmentDiagram", true);
                        Circuit.RefreshTables();
                    }
                }
                else if (edit_mode == EditMode._e14_)
                {
                    // Mode _e14_ inserts a cable map using the cable map header fill color.
                    if (_f29e_ == EditSubmode._e30_)
                    {
                        Circuit.TakeUndoSnapshot();
                        _f29e_ = EditSubmode._e2f_;
                        var comp = new FTComponent(FTObject.ObjectType.Table, Circuit._f3e2_(ViewId));
                        comp._f64d_ = false;
                        comp.GraphProps.AddLayer("default");
                        comp.GraphProps.text_box = new FTComponent.ComponentGraphics.FTTextBox();
                        comp.GraphProps.origin = new GalriVia.PointD(_f29a_.X, _f29a_.Y);
                        comp.GraphProps.extent = new SizeD(20, 20);
                        comp.GraphProps.text_box.text = new string[] { "<...>" };
                        comp.GraphProps.text_box.is_cable_map = true;
                        comp.GraphProps.text_box.CableMap = new FTCircuit.CableMap();
                        comp.GraphProps.text_box.CableMap.font_name = ParentWnd.SharedSettings._f10f6_;
                        comp.GraphProps.text_box.CableMap.header_fillcolor = ParentWnd.SharedSettings.cable_map_header_fillcolor;
                        comp.GraphProps.text_box.CableMap.header_font_color = ParentWnd.SharedSettings.TextColor;
                        comp.GraphProps.text_box.CableMap.header_border_color = ParentWnd.SharedSettings._f10f5_;
                        comp.GraphProps.text_box.CableMap.cells_border_color = ParentWnd.SharedSettings._f10f5_;
                        if (!Circuit.KeepOwnLayer)
                            comp.GraphProps.layer = Circuit.ActiveLayer;
                        Circuit.Components.Add(comp);
                        _f4ed_(comp);
                        _f29a_ = draw_point2 = draw_point3 = new PointD(0, 0);
                        emode = EditMode._e14_;
                        if (!hot_link_found)
                            emode = EditMode.NormalMode;
                        cmd2_id = Circuit.AddUndoStep("~ActionInsertCableMap", true);
                        Circuit.RefreshTables();
                    }
                }
                else if (edit_mode == EditMode._e15_)
                {
                    // Mode _e15_ inserts a cable list; its settings object is an FTCircuit._cfd_.
                    if (_f29e_ == EditSubmode._e30_)
                    {
                        Circuit.TakeUndoSnapshot();
                        _f29e_ = EditSubmode._e2f_;
                        var comp = new FTComponent(FTObject.ObjectType.Table, Circuit._f3e2_(ViewId));
                        comp._f64d_ = false;
                        comp.GraphProps.AddLayer("default");
                        comp.GraphProps.text_box = new FTComponent.ComponentGraphics.FTTextBox();
                        comp.GraphProps.origin = new GalriVia.PointD(_f29a_.X, _f29a_.Y);
                        comp.GraphProps.extent = new SizeD(20, 20);
                        comp.GraphProps.text_box.text = new string[] { "<...>" };
                        comp.GraphProps.text_box.is_cable_list = true;
                        comp.GraphProps.text_box.CableList = new FTCircuit._cfd_();
                        comp.GraphProps.text_box.CableList.font_name = ParentWnd.SharedSettings._f10f6_;
                        comp.GraphProps.text_box.CableList.header_fillcolor = ParentWnd.SharedSettings.cable_list_header_fillcolor;
                        comp.GraphProps.text_box.CableList.header_font_color = ParentWnd.SharedSettings.TextColor;
                        comp.GraphProps.text_box.CableList.header_border_color = ParentWnd.SharedSettings._f10f5_;
                        comp.GraphProps.text_box.CableList.cells_border_color = ParentWnd.SharedSettings._f10f5_;
                        if (!Circuit.KeepOwnLayer)
                            comp.GraphProps.layer = Circuit.ActiveLayer;
                        Circuit.Components.Add(comp);
                        _f4ed_(comp);
                        _f29a_ = draw_point2 = draw_point3 = new PointD(0, 0);
                        emode = EditMode._e15_;
                        if (!hot_link_found)
                            emode = EditMode.NormalMode;
                        cmd2_id = Circuit.AddUndoStep("~ActionInsertCableList", true);
                        Circuit.RefreshTables();
                    }
                }
                else if (edit_mode == EditMode._e17_)
                {
                    // Mode _e17_ inserts a connection list, recorded as "~ActionInsertTubeList";
                    // its settings object is an FTCircuit._cfe_.
                    if (_f29e_ == EditSubmode._e30_)
                    {
                        Circuit.TakeUndoSnapshot();
                        _f29e_ = EditSubmode._e2f_;
                        var comp = new FTComponent(FTObject.ObjectType.Table, Circuit._f3e2_(ViewId));
                        comp._f64d_ = false;
                        comp.GraphProps.AddLayer("default");
                        comp.GraphProps.text_box = new FTComponent.ComponentGraphics.FTTextBox();
                        comp.GraphProps.origin = new GalriVia.PointD(_f29a_.X, _f29a_.Y);
                        comp.GraphProps.extent = new SizeD(20, 20);
                        comp.GraphProps.text_box.text = new string[] { "<...>" };
                        comp.GraphProps.text_box.is_connection_list = true;
                        comp.GraphProps.text_box.ConnectionList = new FTCircuit._cfe_();
                        comp.GraphProps.text_box.ConnectionList.font_name = ParentWnd.SharedSettings._f10f6_;
                        comp.GraphProps.text_box.ConnectionList.header_fillcolor = ParentWnd.SharedSettings.connection_list_header_fillcolor;
                        comp.GraphProps.text_box.ConnectionList.header_font_color = ParentWnd.SharedSettings.TextColor;
                        comp.GraphProps.text_box.ConnectionList.header_border_color = ParentWnd.SharedSettings._f10f5_;
                        comp.GraphProps.text_box.ConnectionList.cells_border_color = ParentWnd.SharedSettings._f10f5_;
                        if (!Circuit.KeepOwnLayer)
                            comp.GraphProps.layer = Circuit.ActiveLayer;
                        Circuit.Components.Add(comp);
                        _f4ed_(comp);
                        _f29a_ = draw_point2 = draw_point3 = new PointD(0, 0);
                        emode = EditMode._e17_;
                        if (!hot_link_found)
                            emode = EditMode.NormalMode;
                        cmd2_id = Circuit.AddUndoStep("~ActionInsertTubeList", true);
                        Circuit.RefreshTables();
                    }
                }
                else if (edit_mode == EditMode._e16_)
                {
                    // Mode _e16_ also fills ConnectionList with an FTCircuit._cfe_ but sets
                    // is_wiring_list. The two modes differ only by flag, header color and step
                    // label.
                    if (_f29e_ == EditSubmode._e30_)
                    {
                        Circuit.TakeUndoSnapshot();
                        _f29e_ = EditSubmode._e2f_;
                        var comp = new FTComponent(FTObject.ObjectType.Table, Circuit._f3e2_(ViewId));
                        comp._f64d_ = false;
                        comp.GraphProps.AddLayer("default");
                        comp.GraphProps.text_box = new FTComponent.ComponentGraphics.FTTextBox();
                        comp.GraphProps.origin = new GalriVia.PointD(_f29a_.X, _f29a_.Y);
                        comp.GraphProps.extent = new SizeD(20, 20);
                        comp.GraphProps.text_box.text = new string[] { "<...>" };
                        comp.GraphProps.text_box.is_wiring_list = true;
                        comp.GraphProps.text_box.ConnectionList = new FTCircuit._cfe_();
                        comp.GraphProps.text_box.ConnectionList.font_name = ParentWnd.SharedSettings._f10f6_;
                        comp.GraphProps.text_box.ConnectionList.header_fillcolor = ParentWnd.SharedSettings.wiring_list_header_fillcolor;
                        comp.GraphProps.text_box.ConnectionList.header_font_color = ParentWnd.SharedSettings.TextColor;
                        comp.GraphProps.text_box.ConnectionList.header_border_color = ParentWnd.SharedSettings._f10f5_;
                        comp.GraphProps.text_box.ConnectionList.cells_border_color = ParentWnd.SharedSettings._f10f5_;
                        if (!Circuit.KeepOwnLayer)
                            comp.GraphProps.layer = Circuit.ActiveLayer;
                        Circuit.Components.Add(comp);
                        _f4ed_(comp);
                        _f29a_ = draw_point2 = draw_point3 = new PointD(0, 0);
                        emode = EditMode._e16_;
                        if (!hot_link_found)
                            emode = EditMode.NormalMode;
                        cmd2_id = Circuit.AddUndoStep("~ActionInsertWiringList", true);
                        Circuit.RefreshTables();
                    }
                }
                else if (edit_mode == EditMode._e29_)
                {
                    // Mode _e29_ inserts a list from a definition file picked in a dialog. It runs
                    // only when _f24ff_ accepts the FlexList entry and the submode is _e30_.
                    // Exceptions anywhere in it are swallowed, leaving emode at NormalMode.
                    if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.FlexList) && _f29e_ == EditSubmode._e30_)
                    {
                        try
                        {
                            IFlexListObject flexListObject;
                            // With no Circuit_ptr in the parent window, the dialog works on this
                            // circuit through a circuit adapter; otherwise it gets a project
                            // adapter for Circuit_ptr.
                            if (ParentWnd.Circuit_ptr == null)
                                flexListObject = new FTCircuitToFlexListAdapter(null, Circuit);
                            else
                                flexListObject = new FTProjectToFlexListAdapter(ParentWnd.Circuit_ptr);

                            var file_list_select_dlg = new FlexListDefinitionManagementDialog(new System.Drawing.Point(int.MinValue, int.MinValue), flexListObject, false);

                            // The template project is lists.prj in the "lst" folder under
                            // EvviVanCommonAppData. When it cannot be loaded or has no file_info,
                            // no dialog opens and nothing is inserted.
                            var my_template_dir = Path.Combine(SharedResources.EvviVanCommonAppData, "lst");
                            GalriVia.FTFileConverter ftlib_conv = new GalriVia.FTFileConverter(ParentWnd.FTTranslate);

                            var myTemplateFiles = ftlib_conv.LoadProject(Path.Combine(my_template_dir, "lists.prj"), (FTCircuit[])null);
                            if (myTemplateFiles != null && myTemplateFiles.file_info != null)
                            {
                                myTemplateFiles.file_info.text = GalriVia.SharedResources.TransProg("~LabelListsAndTables");
                                // The user's own template list comes from the parent window's
                                // "lst" project file, if there is one. now_used keeps that file's
                                // current symbols for the comparison below.
                                var prj = ParentWnd.GetProjectFile("lst");
                                file_list_select_dlg.SetProjectTemplates(myTemplateFiles.GetCircuitSymbols());
                                string[] now_used = null;
                                if (prj != null)
                                {
                                    now_used = prj.GetCircuitSymbols();
                                    file_list_select_dlg.SetUserDefinedTemplates(now_used);
                                }

                                // The table is inserted only when the dialog returns OK and the
                                // chosen file exists; otherwise Circuit._f21f5_() is called.
                                if (file_list_select_dlg.ShowDialog() == DialogResult.OK && File.Exists(file_list_select_dlg.FileName))
                                {
                                    //Save defined Templates:
                                    if (prj != null)
                                    {
                                        try
                                        {
                                            string file_name = prj.file_info != null ? prj.file_info.file_name : null;
                                            if (file_name != null)
                                            {
                                                string[] templates = file_list_select_dlg.UserDefinedTemplates;
                                                // Template lists are compared as colon-joined
                                                // strings, ignoring case, and the project is
                                                // rewritten only on a difference. Example: ["A",
                                                // "b"] and ["a", "B"] both become "A:B", so nothing
                                                // is saved. A save replaces the project's circuit
                                                // list with one entry per template, and a failed
                                                // save shows an error naming the file.
                                                string now_str = now_used == null ? "" : String.Join(":", now_used);
                                                string new_str = templates == null ? "" : String.Join(":", templates);
                                                if (now_str.ToUpper() != new_str.ToUpper())
                                                {
                                                    prj.file_info.Circuits = new List<FTCircuit>();
                                                    prj.file_info.symbol_info = null;
                                                    if (templates != null)
                                                    {
                                                        foreach (var symbol in templates)
                                                            prj.file_info.AddCircuit(new FTCircuit(symbol, (GalriVia.LibraryDefinition)null));
                                                    }

                                                    if (!ftlib_conv.SaveProject(prj.file_name, prj, false, null))
                                                        MessageBox.Show(file_name + "\n" + GalriVia.SharedResources.TransProg("~MessageFailedToSaveFile"),
                                                        "FluidDraw Demo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                }
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }

                                    // The snapshot is taken only after the dialog, right before
                                    // the table is built.
                                    Circuit.TakeUndoSnapshot();
                                    _f29e_ = EditSubmode._e2f_;
                                    var comp = new FTComponent(FTObject.ObjectType.Table, Circuit._f3e2_(ViewId));
                                    comp._f64d_ = false;
                                    comp.GraphProps.AddLayer("default");
                                    comp.GraphProps.text_box = new FTComponent.ComponentGraphics.FTTextBox();
                                    comp.GraphProps.origin = new GalriVia.PointD(_f29a_.X, _f29a_.Y);
                                    comp.GraphProps.extent = new SizeD(20, 20);
                                    comp.GraphProps.text_box.text = new string[] { "<...>" };
                                    comp.GraphProps.text_box.is_flexlist = true;
                                    comp.GraphProps.text_box.FlexList = new FTCircuit.FlexList();
                                    comp.GraphProps.text_box.FlexList.flex_def = new FlexListDefinition();
                                    // The list definition is loaded from the chosen file into a
                                    // new FlexListDefinition.
                                    comp.GraphProps.text_box.FlexList.flex_def.Load(file_list_select_dlg.FileName);

                                    if (!Circuit.KeepOwnLayer)
                                        comp.GraphProps.layer = Circuit.ActiveLayer;
                                    Circuit.Components.Add(comp);
                                    _f4ed_(comp);
                                    _f29a_ = draw_point2 = draw_point3 = new PointD(0, 0);
                                    emode = EditMode._e29_;
                                    if (!hot_link_found)
                                        emode = EditMode.NormalMode;
                                    cmd2_id = Circuit.AddUndoStep("~ActionInsertFlexList", true);
                                    Circuit.RefreshTables();
                                }
                                else
                                    Circuit._f21f5_();
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                else if (edit_mode == EditMode._e11_)
                {
                    // Mode _e11_ inserts a static table; it needs _f24ff_ to accept its feature
                    // entry and the submode to be _e30_. The snapshot is taken before the dialog
                    // opens, and cancelling calls Circuit._f21f5_().
                    if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.FluidDrawV6) && _f29e_ == EditSubmode._e30_)
                    {
                        Circuit.TakeUndoSnapshot();
                        _f29e_ = EditSubmode._e2f_;
                        // InsertTableDialog is opened at Point(int.MinValue, int.MinValue), the
                        // same position the list dialog uses, with 6 and 4 as its other arguments.
                        // CreateTable builds the Table2D stored in StaticTable.
                        var insert_table_dlg = new InsertTableDialog(new System.Drawing.Point(int.MinValue, int.MinValue), 6, 4);
                        if (insert_table_dlg.ShowDialog(this) == DialogResult.OK)
                        {
                            Table2D table = insert_table_dlg.CreateTable();
                            var comp = new FTComponent(FTObject.ObjectType.Table, Circuit._f3e2_(ViewId));
                            comp._f64d_ = false;
                            comp.GraphProps.AddLayer("default");
                            comp.GraphProps.text_box = new FTComponent.ComponentGraphics.FTTextBox();
                            comp.GraphProps.origin = new GalriVia.PointD(_f29a_.X, _f29a_.Y);
                            comp.GraphProps.extent = new SizeD(20, 20);
                            comp.GraphProps.text_box.text = new string[] { "<...>" };
                            comp.GraphProps.text_box.is_static_table = true;
                            comp.GraphProps.text_box.StaticTable = new FTCircuit.StaticTable();
                            comp.GraphProps.text_box.StaticTable.table = table;
                            if (!Circuit.KeepOwnLayer)
                                comp.GraphProps.layer = Circuit.ActiveLayer;
                            Circuit.Components.Add(comp);

                            _f29a_ = draw_point2 = draw_point3 = new PointD(0, 0);
                            emode = EditMode._e11_;
                            if (!hot_link_found)
                                emode = EditMode.NormalMode;
                            cmd2_id = Circuit.AddUndoStep("~ActionInsertStaticTable", true);
                            Circuit.RefreshTables();
                            _f4ed_(comp);
                        }
                        else
                            Circuit._f21f5_();
                    }
                }
                else if (edit_mode == EditMode.DrawImage)
                {
                    // Mode DrawImage places a picture file at the stored point. The file dialog
                    // offers common image extensions plus all files.
                    if (_f29e_ == EditSubmode._e30_)
                    {
                        GalriVia.FTFileConverter bmp_conv = new GalriVia.FTFileConverter(ParentWnd.FTTranslate);
                        GalriVia.FileSelectDlg file_select_dlg = new GalriVia.FileSelectDlg(new GalriVia.FTFileConverter.GetBitmapFromFileDelegate(bmp_conv.GetBitmapFromFile), false,
                            GalriVia.SharedResources.TransProg("~TitleSelectFile"));
                        file_select_dlg.ToolbarLocation = GalriVia.Controls.ToolbarPosition.Bottom;
                        file_select_dlg.SaveFileDialog.AddExtension = true;
                        file_select_dlg.SaveFileDialog.Filter = GalriVia.SharedResources.TransProg("~FileTypeImageFiles") + "|*.jpg;*.jpeg;*.jpe;*.bmp;*.gif;*.tif;*.tiff;*.png" +
                            "|" + GalriVia.SharedResources.TransProg("~FileTypeAllFiles") + "|*.*";
                        // The file name is read before the dialog is disposed. The image is
                        // inserted only on OK and only when the file exists.
                        DialogResult res = file_select_dlg.ShowDialog(this);
                        string file_name = file_select_dlg.SaveFileDialog.FileName;
                        file_select_dlg.Dispose();
                        if (res == DialogResult.OK && File.Exists(file_name))
                        {
                            Circuit.TakeUndoSnapshot();
                            _f29e_ = EditSubmode._e2f_;
                            var symbol = default(FTComponent.ComponentGraphics.GraphicsLayer.Primitive);
                            var comp = new FTComponent(FTObject.ObjectType.Bitmap, Circuit._f3e2_(ViewId));
                            comp.GraphProps._f272d_ = FTComponent.ComponentGraphics.ZLocation.Foreground;
                            comp._f64d_ = false;
                            comp.GraphProps.AddLayer("default");
                            System.Drawing.Size bitmapSize;
                            // The bitmap is opened only to read its pixel size and is disposed at
                            // once; the primitive keeps just the file name.
                            using (Bitmap bmp = new Bitmap(file_name))
                            {
                                bitmapSize = bmp.Size;
                            }
                            // The pixel size becomes the extent in model units, and a zero size
                            // falls back to 20 x 20. Example: a 640 x 480 picture gets extent 640
                            // x 480.
                            if (bitmapSize.Width > 0 && bitmapSize.Height > 0)
                                comp.GraphProps.extent = new SizeD((SizeF)bitmapSize);
                            else
                                comp.GraphProps.extent = new SizeD(20, 20);

                            // The picture primitive is centered on 0, while origin is set to the
                            // stored point.
                            symbol._f27b1_(file_name, new PointD(-comp.GraphProps.extent.Width / 2.0, -comp.GraphProps.extent.Height / 2.0), comp.GraphProps.extent, true);
                            comp.GraphProps.AddPrimitives(new FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] { symbol }, 0);
                            comp.GraphProps.origin = new GalriVia.PointD(_f29a_.X, _f29a_.Y);
                            if (!Circuit.KeepOwnLayer)
                                comp.GraphProps.layer = Circuit.ActiveLayer;
                            Circuit.Components.Add(comp);
                            Circuit._f3fb_();
                            comp.GraphProps.state = GalriVia.FTComponent.ComponentGraphics.State.Selected;
                            _f29a_ = draw_point2 = draw_point3 = new PointD(0, 0);
                            emode = EditMode.DrawImage;
                            if (!hot_link_found)
                                emode = EditMode.NormalMode;
                            cmd2_id = Circuit.AddUndoStep("~ActionInsertImage", true);
                        }
                    }
                }
                else if (edit_mode == EditMode._e1e_ || edit_mode == EditMode._e1f_ || edit_mode == EditMode._e20_ || edit_mode == EditMode._e22_)
                {
                    // Linear dimension modes _e1e_, _e1f_, _e20_ and _e22_. The first release in
                    // _e30_ only fixes draw_point2 and moves to _e31_, returning without writing
                    // emode. The next release creates the dimension, taking draw_point3 and
                    // draw_point4 from the release if they are still (0, 0).
                    if (_f29e_ == EditSubmode._e30_)
                    {
                        if (draw_point2.X == 0 && draw_point2.Y == 0)
                            draw_point2 = new PointD(diff_x / zoom, diff_y / zoom);
                        _f29e_ = EditSubmode._e31_;
                        return;
                    }
                    if (_f29e_ == EditSubmode._e31_ || _f29e_ == EditSubmode._e32_ || _f29e_ == EditSubmode._e33_)
                    {
                        Circuit.TakeUndoSnapshot();
                        if (draw_point3.X == 0 && draw_point3.Y == 0)
                            draw_point3 = new PointD(diff_x / zoom, diff_y / zoom);
                        if (draw_point4.X == 0 && draw_point4.Y == 0)
                            draw_point4 = new PointD(diff_x / zoom, diff_y / zoom);
                        _f29e_ = EditSubmode._e2f_;
                        double angle = 0;
                        // _e1f_ measures along a fixed 90 degree direction. _e20_ measures along
                        // the line from the first to the second point, with angle = 360 minus that
                        // line's Atan2 angle. Points 2 and 3 are rotated by -angle around the
                        // first point so the measurement lies along x, and OffsetRotation turns
                        // the finished component back. Example: first (0, 0) and second (30, 30)
                        // give Atan2 45 and angle 315.
                        if (edit_mode == EditMode._e1f_ || edit_mode == EditMode._e20_)
                        {
                            if (edit_mode == EditMode._e1f_)
                                angle = 90;
                            else
                                angle = 360.0 - Math.Atan2(draw_point2.Y - _f29a_.Y, draw_point2.X - _f29a_.X) / Math.PI * 180.0;
                            double rx2 = GalriVia.FTObject.RotateCoordinate(1, -angle, draw_point2.X - _f29a_.X, draw_point2.Y - _f29a_.Y) + _f29a_.X;
                            double ry2 = GalriVia.FTObject.RotateCoordinate(0, -angle, draw_point2.X - _f29a_.X, draw_point2.Y - _f29a_.Y) + _f29a_.Y;
                            draw_point2 = new PointD(rx2, ry2);
                            double rx3 = GalriVia.FTObject.RotateCoordinate(1, -angle, draw_point3.X - _f29a_.X, draw_point3.Y - _f29a_.Y) + _f29a_.X;
                            double ry3 = GalriVia.FTObject.RotateCoordinate(0, -angle, draw_point3.X - _f29a_.X, draw_point3.Y - _f29a_.Y) + _f29a_.Y;
                            draw_point3 = new PointD(rx3, ry3);
                        }
                        // Nothing is created when the first and second points share x after any
                        // rotation.
                        if (!FTCompare.NearlyEqual(_f29a_.X, draw_point2.X))
                        {
                            var symbols = new FTComponent.ComponentGraphics.GraphicsLayer.Primitive[3];

                            // A is the measured width. Extension lines end 6 units (diffYorg) past
                            // the dimension line, at O3 and O4. They start at O2 and O1, which are
                            // pushed 6 units further when a point sits at the dimension line's y.
                            // Example: first (0, 0), second (40, 0), third (20, 30) give both
                            // signs -1, O3 = O4 = 36 and O1 = O2 = 0, so B = 36 and the offset is
                            // (20, 18).
                            double A = Math.Abs(_f29a_.X - draw_point2.X);
                            double diffYorg = 6;
                            double signO2O3 = Math.Sign(_f29a_.Y - draw_point3.Y);
                            double O2 = _f29a_.Y;
                            if (GalriVia.FTCompare.IsZero(signO2O3))
                            {
                                signO2O3 = -1;
                                O2 = O2 + signO2O3 * diffYorg;
                            }
                            double O3 = draw_point3.Y - signO2O3 * diffYorg;
                            double signO1O4 = Math.Sign(draw_point2.Y - draw_point3.Y);
                            double O1 = draw_point2.Y;
                            if (GalriVia.FTCompare.IsZero(signO1O4))
                            {
                                signO1O4 = -1;
                                O1 = O1 + signO1O4 * diffYorg;
                            }
                            double O4 = draw_point3.Y - signO1O4 * diffYorg;
                            double minO = Math.Min(_f29a_.Y, draw_point2.Y);
                            minO = Math.Min(minO, O3);
                            minO = Math.Min(minO, O4);
                            double maxO = Math.Max(_f29a_.Y, draw_point2.Y);
                            maxO = Math.Max(maxO, O3);
                            maxO = Math.Max(maxO, O4);
                            double B = maxO - minO;

                            // All points and O values are shifted by the box center, so the
                            // primitives are built around 0. In the example above, the first point
                            // becomes (-20, -18) and the dimension line's y becomes 12.
                            var offset = new PointD((_f29a_.X + draw_point2.X) / 2.0, (maxO + minO) / 2.0);
                            _f29a_.Offset(-offset.X, -offset.Y);
                            draw_point2.Offset(-offset.X, -offset.Y);
                            draw_point3.Offset(-offset.X, -offset.Y);
                            draw_point4.Offset(-offset.X, -offset.Y);
                            O3 -= offset.Y;
                            O4 -= offset.Y;
                            O2 -= offset.Y;
                            O1 -= offset.Y;

                            // _e22_ builds three primitives. The first is an arrow line from the
                            // first point to the second. The second is a level line from the
                            // second point across to the third point's x. The third comes from
                            // _f27b0_, spans the first and second points, and uses transparent
                            // colors.
                            if (edit_mode == EditMode._e22_)
                            {
                                symbols[0].AddLine(_f29a_.X, _f29a_.Y, draw_point2.X, draw_point2.Y,
                                    ParentWnd.SharedSettings.DefaultLineThickness, ParentWnd.SharedSettings._f10f5_, ParentWnd.SharedSettings.DefaultLineStyle,
                                    GalriVia.LineCapStyle.CAP_ARROW2, GalriVia.LineCapStyle.CAP_NONE);

                                symbols[1].AddLine(draw_point2.X, draw_point2.Y, draw_point3.X, draw_point2.Y,
                                    ParentWnd.SharedSettings.DefaultLineThickness, ParentWnd.SharedSettings._f10f5_, ParentWnd.SharedSettings.DefaultLineStyle,
                                    GalriVia.LineCapStyle.CAP_NONE, GalriVia.LineCapStyle.CAP_NONE);

                                symbols[2]._f27b0_(new PointD(_f29a_.X, _f29a_.Y), new PointD(draw_point2.X, draw_point2.Y), ParentWnd.SharedSettings.DefaultLineThickness,
                                    Color.Transparent, Color.Transparent, ParentWnd.SharedSettings.DefaultLineStyle);
                            }
                            else
                            {
                                // The other modes build two extension lines, each starting 3 units
                                // inside O2 or O1 and running to O3 or O4. They add the dimension
                                // line at the third point's y, with arrows at both ends. In the
                                // example, the extension lines run from y -15 to y 18 at x -20 and
                                // x 20, and the dimension line lies at y 12.
                                symbols[0].AddLine(_f29a_.X, O2 - 3 * signO2O3, _f29a_.X, O3,
                                    ParentWnd.SharedSettings.DefaultLineThickness, ParentWnd.SharedSettings._f10f5_, ParentWnd.SharedSettings.DefaultLineStyle,
                                    GalriVia.LineCapStyle.CAP_NONE, GalriVia.LineCapStyle.CAP_NONE);

                                symbols[1].AddLine(draw_point2.X, O1 - 3 * signO1O4, draw_point2.X, O4,
                                    ParentWnd.SharedSettings.DefaultLineThickness, ParentWnd.SharedSettings._f10f5_, ParentWnd.SharedSettings.DefaultLineStyle,
                                    GalriVia.LineCapStyle.CAP_NONE, GalriVia.LineCapStyle.CAP_NONE);

                                symbols[2].AddLine(_f29a_.X, draw_point3.Y, draw_point2.X, draw_point3.Y,
                                    ParentWnd.SharedSettings.DefaultLineThickness, ParentWnd.SharedSettings._f10f5_, ParentWnd.SharedSettings.DefaultLineStyle,
                                    GalriVia.LineCapStyle.CAP_ARROW2, GalriVia.LineCapStyle.CAP_ARROW2);
                            }

                            var comp = new FTComponent(FTObject.ObjectType._e13a_, Circuit._f3e2_(ViewId));
                            comp._f64d_ = false;
                            comp.GraphProps.AddLayer("default");
                            comp.GraphProps.AddPrimitives(symbols, 0);
                            comp.GraphProps.origin = new GalriVia.PointD(offset.X - A / 2.0, offset.Y - B / 2.0);
                            comp.GraphProps.extent = new SizeD(A, B);

                            // The box is then fitted to the drawn geometry. The real extent d_o is
                            // measured, and _SetOriginPoint and _Offset shift origin and
                            // primitives by amounts taken from the difference between the planned
                            // box and the real one. The extent then becomes d_o's extent.
                            GalriVia.RectangleD d_o = comp.GraphProps.GetRealExtent();
                            var diffwx = comp.GraphProps.extent.Width - d_o.Width;
                            var diffwy = comp.GraphProps.extent.Height - d_o.Height;
                            var tra_x = -d_o.X + comp.GraphProps.origin.X + diffwx / 2.0;
                            var tra_y = -d_o.Y + comp.GraphProps.origin.Y + diffwy / 2.0;
                            comp.GraphProps._SetOriginPoint(tra_x, tra_y, false);
                            comp.GraphProps._Offset(-tra_x + diffwx / 2.0, -tra_y + diffwy / 2.0);
                            comp.GraphProps.extent = d_o.Extent;

                            // A positive _f1145_ setting gives dimensions a fixed layer and
                            // overrides the usual layer rule.
                            if (ParentWnd.SharedSettings._f1145_ > 0)
                                comp.GraphProps.layer = ParentWnd.SharedSettings._f1145_;
                            else if (!Circuit.KeepOwnLayer)
                                comp.GraphProps.layer = Circuit.ActiveLayer;

                            Circuit.Components.Add(comp);
                            Circuit._f3fb_();
                            comp.GraphProps.state = GalriVia.FTComponent.ComponentGraphics.State.Selected;

                            // The attribute list is replaced, then unit, optional "~ShowUnit",
                            // scale, decimals and an empty "~DimensionValueString" are set. Unless
                            // _f1144_ is set, _f2a9f_ computes "~DimensionValue" before the
                            // component is rotated back.
                            comp.ComponentAttributes = new List<FTComponent.ComponentAttribute>();
                            comp.SetAttribute("~DimensionUnit", GalriVia.FTConvert.GetUnitLengthStr(ParentWnd.SharedSettings._f1140_), "");
                            if (ParentWnd.SharedSettings._f1141_)
                                comp.SetAttribute("~ShowUnit", "True", "");
                            comp.SetAttribute("~DimensionScale", ParentWnd.SharedSettings._f1143_.ToString(), "");
                            comp.SetAttribute("~DimensionDecimals", ParentWnd.SharedSettings._f1142_.ToString(), "");
                            var caption = new FTComponent.ComponentAttribute("~DimensionValueString", "", "");
                            comp.ComponentAttributes.Add(caption);

                            if (!ParentWnd.SharedSettings._f1144_)
                                comp.SetAttribute("~DimensionValue", comp._f2a9f_(true, ParentWnd.SharedSettings._f1140_).ToString(), "");
                            // The rotation pivot is the first point in circuit coordinates, that
                            // is, the shifted point plus the offset.
                            if (edit_mode == EditMode._e1f_ || edit_mode == EditMode._e20_)
                                comp.OffsetRotation(angle, _f29a_.X + offset.X, _f29a_.Y + offset.Y, false);

                            // CreateDimensionText may return null. Otherwise the text joins the
                            // circuit and is selected; for _e22_ it is also centered horizontally
                            // between the second and third points.
                            FTComponent sub_comp = comp.CreateDimensionText(ParentWnd.SharedSettings.DimensionTextSettings);
                            if (sub_comp != null)
                            {
                                Circuit.Components.Add(sub_comp);
                                if (edit_mode == EditMode._e22_)
                                    sub_comp.GraphProps.origin.X = (draw_point2.X + draw_point3.X) / 2 + offset.X - sub_comp.GraphProps.extent.Width / 2;
                                sub_comp.GraphProps.state = GalriVia.FTComponent.ComponentGraphics.State.Selected;
                            }

                            // The parts list is refreshed for the circuit and its owning project
                            // before the "~ActionDimension" step is recorded.
                            FTCircuit.UpdatePartsList(Circuit, ParentWnd.FindOwningProject(Circuit), ParentWnd.FTTranslate);
                            cmd2_id = Circuit.AddUndoStep("~ActionDimension", true);
                            Circuit.SetChangedFlag();
                        }

                        // All four draw points are cleared. With hot_link_found the same dimension
                        // mode stays armed.
                        _f29a_ = draw_point2 = draw_point3 = draw_point4 = new PointD(0, 0);
                        emode = edit_mode;
                        if (!hot_link_found)
                            emode = EditMode.NormalMode;
                    }
                }
                else if (edit_mode == EditMode._e21_)
                {
                    // Mode _e21_ creates an angular dimension in the same two-release way, with an
                    // angle unit instead of a length unit. It proceeds when the second or third
                    // point differs from the first, and everything is built relative to the first
                    // point.
                    if (_f29e_ == EditSubmode._e30_)
                    {
                        if (draw_point2.X == 0 && draw_point2.Y == 0)
                            draw_point2 = new PointD(diff_x / zoom, diff_y / zoom);
                        _f29e_ = EditSubmode._e31_;
                        return;
                    }
                    if (_f29e_ == EditSubmode._e31_ || _f29e_ == EditSubmode._e32_ || _f29e_ == EditSubmode._e33_)
                    {
                        Circuit.TakeUndoSnapshot();
                        if (draw_point3.X == 0 && draw_point3.Y == 0)
                            draw_point3 = new PointD(diff_x / zoom, diff_y / zoom);
                        if (draw_point4.X == 0 && draw_point4.Y == 0)
                            draw_point4 = new PointD(diff_x / zoom, diff_y / zoom);
                        _f29e_ = EditSubmode._e2f_;
                        double angle = 0;

                        if (!FTCompare.NearlyEqual(_f29a_, draw_point2) || !FTCompare.NearlyEqual(_f29a_, draw_point3))
                        {
                            var symbols = new FTComponent.ComponentGraphics.GraphicsLayer.Primitive[3];

                            double A = Math.Abs(_f29a_.X - draw_point2.X);
                            double diffYorg = 6;
                            double signO2O3 = Math.Sign(_f29a_.Y - draw_point3.Y);
                            double O2 = _f29a_.Y;
                            if (GalriVia.FTCompare.IsZero(signO2O3))
                            {
                                signO2O3 = -1;
                                O2 = O2 + signO2O3 * diffYorg;
                            }
                            double O3 = draw_point3.Y - signO2O3 * diffYorg;
                            double signO1O4 = Math.Sign(draw_point2.Y - draw_point3.Y);
                            double O1 = draw_point2.Y;
                            if (GalriVia.FTCompare.IsZero(signO1O4))
                            {
                                signO1O4 = -1;
                                O1 = O1 + signO1O4 * diffYorg;
                            }
                            double O4 = draw_point3.Y - signO1O4 * diffYorg;
                            double minO = Math.Min(_f29a_.Y, draw_point2.Y);
                            minO = Math.Min(minO, O3);
                            minO = Math.Min(minO, O4);
                            double maxO = Math.Max(_f29a_.Y, draw_point2.Y);
                            maxO = Math.Max(maxO, O3);
                            maxO = Math.Max(maxO, O4);
                            double B = maxO - minO;

                            var offset = _f29a_;
                            _f29a_.Offset(-offset.X, -offset.Y);
                            draw_point2.Offset(-offset.X, -offset.Y);
                            draw_point3.Offset(-offset.X, -offset.Y);
                            draw_point4.Offset(-offset.X, -offset.Y);
                            double radius = 0;
                            // With arc_sweep_angle zero, the three primitives stay default and
                            // angle stays 0. Otherwise the radius is the distance from the first
                            // point to draw_point4. a_b and a_a are the directions of the second
                            // and third points, taken as 360 minus the Atan2 angle and kept within
                            // 0 to 360.
                            if (!GalriVia.FTCompare.IsZero(arc_sweep_angle))
                            {
                                var p_m = _f29a_;
                                var p_b = draw_point2;
                                var p_a3 = draw_point3;
                                var p_ao3 = draw_point4;

                                radius = GalriVia.FTCompare.Distance(p_m, p_ao3);
                                var a_b = 360.0 - Math.Atan2(p_b.Y - p_m.Y, p_b.X - p_m.X) / Math.PI * 180.0;
                                while (a_b < 0)
                                    a_b += 360.0;
                                while (a_b > 360)
                                    a_b -= 360.0;

                                var a_a = 360.0 - Math.Atan2(p_a3.Y - p_m.Y, p_a3.X - p_m.X) / Math.PI * 180.0;
                                while (a_a < 0)
                                    a_a += 360.0;
                                while (a_a > 360)
                                    a_a -= 360.0;

                                // Points on the circle are found by adding cos to x and
                                // subtracting sin from y, which matches the 360-minus direction
                                // convention. The chord between the two circle points gives angle.
                                // Both picked points are then rotated by -angle and the directions
                                // and circle points are recomputed, so the construction lies in
                                // the unrotated frame and OffsetRotation can turn it back.
                                var a45x = p_m.X + Math.Cos(a_b * Math.PI / 180) * radius;
                                var a45y = p_m.Y - Math.Sin(a_b * Math.PI / 180) * radius;
                                var a90x = p_m.X + Math.Cos(a_a * Math.PI / 180) * radius;
                                var a90y = p_m.Y - Math.Sin(a_a * Math.PI / 180) * radius;
                                angle = 360.0 - Math.Atan2(a45y - a90y, a45x - a90x) / Math.PI * 180.0;
                                while (angle < 0)
                                    angle += 360;
                                while (angle > 360)
                                    angle -= 360;

                                var rot_x = GalriVia.FTObject.RotateCoordinate(1, -angle, p_b.X - p_m.X, p_b.Y - p_m.Y) + p_m.X;
                                var rot_y = GalriVia.FTObject.RotateCoordinate(0, -angle, p_b.X - p_m.X, p_b.Y - p_m.Y) + p_m.Y;
                                p_b = new GalriVia.PointD(rot_x, rot_y);

                                var rot_x1 = GalriVia.FTObject.RotateCoordinate(1, -angle, p_a3.X - p_m.X, p_a3.Y - p_m.Y) + p_m.X;
                                var rot_y1 = GalriVia.FTObject.RotateCoordinate(0, -angle, p_a3.X - p_m.X, p_a3.Y - p_m.Y) + p_m.Y;
                                p_a3 = new GalriVia.PointD(rot_x1, rot_y1);

                                a_b = 360.0 - Math.Atan2(p_b.Y - p_m.Y, p_b.X - p_m.X) / Math.PI * 180.0;
                                while (a_b < 0)
                                    a_b += 360.0;
                                while (a_b > 360)
                                    a_b -= 360.0;

                                a_a = 360.0 - Math.Atan2(p_a3.Y - p_m.Y, p_a3.X - p_m.X) / Math.PI * 180.0;
                                while (a_a < 0)
                                    a_a += 360.0;
                                while (a_a > 360)
                                    a_a -= 360.0;

                                a45x = p_m.X + Math.Cos(a_b * Math.PI / 180) * radius;
                                a45y = p_m.Y - Math.Sin(a_b * Math.PI / 180) * radius;
                                a90x = p_m.X + Math.Cos(a_a * Math.PI / 180) * radius;
                                a90y = p_m.Y - Math.Sin(a_a * Math.PI / 180) * radius;

                                // symbols[0] and symbols[1] join each picked point to its point on
                                // the arc, without arrow caps.
                                symbols[0].AddLine(p_b.X, p_b.Y, a45x, a45y,
                                       ParentWnd.SharedSettings.DefaultLineThickness, ParentWnd.SharedSettings._f10f5_, ParentWnd.SharedSettings.DefaultLineStyle,
                                       GalriVia.LineCapStyle.CAP_NONE, GalriVia.LineCapStyle.CAP_NONE);

                                symbols[1].AddLine(p_a3.X, p_a3.Y, a90x, a90y,
                                    ParentWnd.SharedSettings.DefaultLineThickness, ParentWnd.SharedSettings._f10f5_, ParentWnd.SharedSettings.DefaultLineStyle,
                                    GalriVia.LineCapStyle.CAP_NONE, GalriVia.LineCapStyle.CAP_NONE);
                                // The arc starts at 360 minus arc_start_angle and covers
                                // arc_sweep_angle. A positive sweep swaps the ends so start holds
                                // the lower value before the rotation is taken off. Example: start
                                // 30 and sweep 60 give 330 and 270, swapped to start 270 and end
                                // 330; with angle 0 they stay so after wrapping into 0 to 360.
                                var start = 360.0 - arc_start_angle;
                                var end = start - arc_sweep_angle;
                                if (arc_sweep_angle > 0)
                                {
                                    var temp = end;
                                    end = start;
                                    start = temp;
                                }
                                start -= angle;
                                while (start < 0)
                                    start += 360.0;
                                while (start > 360)
                                    start -= 360.0;

                                end -= angle;
                                while (end < 0)
                                    end += 360.0;
                                while (end > 360)
                                    end -= 360.0;
                                // The arc primitive uses the first point as center and carries
                                // arrow caps at both ends.
                                symbols[2]._f27b4_(p_m, radius, start, end,
                                       ParentWnd.SharedSettings.DefaultLineThickness, ParentWnd.SharedSettings._f10f5_, Color.Transparent, ParentWnd.SharedSettings.DefaultLineStyle,
                                       GalriVia.LineCapStyle.CAP_ARROW2, GalriVia.LineCapStyle.CAP_ARROW2,
                                       true);
                            }

                            var comp = new FTComponent(FTObject.ObjectType._e13a_, Circuit._f3e2_(ViewId));
                            comp._f64d_ = false;
                            comp.GraphProps.AddLayer("default");
                            comp.GraphProps.AddPrimitives(symbols, 0);
                            comp.GraphProps.origin = new GalriVia.PointD(offset.X - A / 2.0, offset.Y - B / 2.0);
                            comp.GraphProps.extent = new SizeD(A, B);

                            GalriVia.RectangleD d_o = comp.GraphProps.GetRealExtent();
                            var diffwx = comp.GraphProps.extent.Width - d_o.Width;
                            var diffwy = comp.GraphProps.extent.Height - d_o.Height;
                            var tra_x = -d_o.X + comp.GraphProps.origin.X + diffwx / 2.0;
                            var tra_y = -d_o.Y + comp.GraphProps.origin.Y + diffwy / 2.0;
                            comp.GraphProps._SetOriginPoint(tra_x, tra_y, false);
                            comp.GraphProps._Offset(-tra_x + diffwx / 2.0, -tra_y + diffwy / 2.0);
                            comp.GraphProps.extent = d_o.Extent;

                            if (ParentWnd.SharedSettings._f1145_ > 0)
                                comp.GraphProps.layer = ParentWnd.SharedSettings._f1145_;
                            else if (!Circuit.KeepOwnLayer)
                                comp.GraphProps.layer = Circuit.ActiveLayer;

                            Circuit.Components.Add(comp);
                            Circuit._f3fb_();
                            comp.GraphProps.state = GalriVia.FTComponent.ComponentGraphics.State.Selected;

                            comp.ComponentAttributes = new List<FTComponent.ComponentAttribute>();
                            // The unit is the angle unit from GetUnitStr; the other attributes
                            // match the linear dimension.
                            comp.SetAttribute("~DimensionUnit", GalriVia.FTConvert.GetUnitStr(GalriVia.PhysicalUnit.Angle), "");
                            if (ParentWnd.SharedSettings._f1141_)
                                comp.SetAttribute("~ShowUnit", "True", "");
                            comp.SetAttribute("~DimensionScale", ParentWnd.SharedSettings._f1143_.ToString(), "");
                            comp.SetAttribute("~DimensionDecimals", ParentWnd.SharedSettings._f1142_.ToString(), "");
                            var caption = new FTComponent.ComponentAttribute("~DimensionValueString", "", "");
                            comp.ComponentAttributes.Add(caption);

                            if (!ParentWnd.SharedSettings._f1144_)
                                comp.SetAttribute("~DimensionValue", comp._f2a9f_(true, ParentWnd.SharedSettings._f1140_).ToString(), "");
                            // Unlike the linear modes, the rotation back by angle is applied
                            // unconditionally.
                            comp.OffsetRotation(angle, _f29a_.X + offset.X, _f29a_.Y + offset.Y, false);

                            FTComponent sub_comp = comp.CreateDimensionText(ParentWnd.SharedSettings.DimensionTextSettings);
                            if (sub_comp != null)
                            {
                                Circuit.Components.Add(sub_comp);
                                sub_comp.GraphProps.state = GalriVia.FTComponent.ComponentGraphics.State.Selected;
                            }

                            FTCircuit.UpdatePartsList(Circuit, ParentWnd.FindOwningProject(Circuit), ParentWnd.FTTranslate);
                            cmd2_id = Circuit.AddUndoStep("~ActionDimension", true);
                            Circuit.SetChangedFlag();
                        }

                        _f29a_ = draw_point2 = draw_point3 = draw_point4 = new PointD(0, 0);
                        emode = edit_mode;
                        if (!hot_link_found)
                            emode = EditMode.NormalMode;
                    }
                }
                else if (edit_mode == EditMode._e3_ || (edit_mode == EditMode._e1_ && move_con == null))
                {
                    // This branch finishes a move or plain select (_e3_, or _e1_ with no move_con)
                    // with three checks: a release on an electrical description, a release on a
                    // component to become a mirror parent, and whether anything moved. For the
                    // first check, an electrical description in Normal state under the release is
                    // linked to a component. Every component from GetComponents() with electric
                    // parameters is offered to SelectElementDescription, and the last one accepted
                    // becomes target_id. The description info is created on first use.
                    FTComponent component_add2 = _SelectElectricalDescription(diff_x / zoom, diff_y / zoom, zoom);
                    if (component_add2 != null && component_add2.objectType == FTObject.ObjectType.ElectricalDescription && component_add2.GraphProps.state == FTComponent.ComponentGraphics.State.Normal)
                    {
                        long eldes_id = -1;
                        bool found_element = false;
                        FTCircuit.ElectricalDescriptionInfo ed = component_add2.GraphProps.ElectricalDesription;
                        foreach (FTComponent comp in Circuit.GetComponents())
                        {
                            if (ed == null)
                                ed = component_add2.GraphProps.ElectricalDesription = new FTCircuit.ElectricalDescriptionInfo();
                            if (comp != null && comp.ElectricElement != null && comp.ElectricElement.Parameter != null)
                            {
                                FTCircuit.ElectricalDescriptionInfo.ElementParameter param = ed.SelectElementDescription(comp, true);
                                if (param != null)
                                {
                                    found_element = true;
                                    eldes_id = comp.ID;
                                }
                            }
                        }
                        // PopObjectInfo runs before the decision. Without a match the undo
                        // snapshot is restored and no properties dialog opens.
                        Circuit.PopObjectInfo();
                        if (found_element)
                        {
                            cmd2_id = Circuit.AddUndoStep("~ActionEditComponentProperties", true);
                            component_add2.GraphProps.ElectricalDesription.target_id = eldes_id;
                            ParentWnd.DrawForm_InvokeOpenComponentProperties(Circuit, component_add2);
                        }
                        else
                            Circuit.RestoreUndoSnapshot();
                    }
                    // Mirror link: the component under the release, or else a text box there, in
                    // Normal state becomes the mirror parent of every component from
                    // GetComponents().
                    FTComponent component_add3 = _SelectComponent(diff_x / zoom, diff_y / zoom, zoom);
                    if (component_add3 == null)
                        component_add3 = _SelectTextBox(diff_x / zoom, diff_y / zoom, zoom);
                    if (component_add3 != null && component_add3.GraphProps.state == FTComponent.ComponentGraphics.State.Normal)
                    {
                        bool all_have_connectors = true;

                        // If the parent is mirrored vertically or horizontally, every component
                        // that has connectors must allow that mirroring. One that does not aborts
                        // the link and restores the undo snapshot.
                        bool v_mirror = component_add3.mirrored_v;
                        bool h_mirror = component_add3.mirrored_h;
                        foreach (FTComponent comp in Circuit.GetComponents())
                        {
                            if (v_mirror && comp.connectors && !comp.can_mirror_v)
                            {
                                all_have_connectors = false;
                                break;
                            }
                            if (h_mirror && comp.connectors && !comp.can_mirror_h)
                            {
                                all_have_connectors = false;
                                break;
                            }
                        }

                        bool flag = false;

                        Circuit.PopObjectInfo();
                        if (all_have_connectors)
                        {
                            // Each component is added to MirrorChilds only once. flag records
                            // whether any was new, and only then are links cut and the step
                            // recorded.
                            foreach (FTComponent comp in Circuit.GetComponents())
                            {
                                comp.MirrorParent = component_add3;
                                if (component_add3.MirrorChilds == null)
                                    component_add3.MirrorChilds = new List<FTComponent>();
                                if (!component_add3.MirrorChilds.Contains(comp))
                                {
                                    component_add3.MirrorChilds.Add(comp);
                                    flag = true;
                                }
                            }
                            if (flag)
                            {
                                // Connections between components with different mirror parents are
                                // cut. The side carrying the line is chosen: the connector itself,
                                // or its partner when it has no line. On that side both connection
                                // ends and the line reference are cleared.
                                foreach (FTComponent cs in Circuit.GetComponents())
                                {
                                    foreach (FTConnector con in cs)
                                        if (con.connection != null && con.connection.component.MirrorParent != cs.MirrorParent)
                                        {
                                            var con_to_delete = con;
                                            if (con_to_delete.connection != null && con_to_delete.line == null)
                                                con_to_delete = con_to_delete.connection;
                                            if (con_to_delete.line != null)
                                            {
                                                if (con_to_delete.connection != null)
                                                    con_to_delete.connection.connection = null;
                                                con_to_delete.connection = null;
                                                con_to_delete.line = null;
                                            }
                                        }
                                }
                                cmd2_id = Circuit.AddUndoStep("~ActionEditComponentProperties", true);
                                ParentWnd.DrawForm_InvokeOpenComponentProperties(Circuit, component_add3);
                            }
                        }
                        else
                            Circuit.RestoreUndoSnapshot();
                    }

                    // The first component whose origin differs from UndoOrigin records
                    // "~ActionMoveObjects" and stops the scan. StoreOldPositions then records the
                    // new positions.
                    bool all_unchanged = true;
                    foreach (FTComponent comp in Circuit.Components)
                    {
                        if (!FTCompare.NearlyEqual(comp.GraphProps.UndoOrigin, comp.GraphProps.origin))
                        {
                            cmd2_id = Circuit.AddUndoStep("~ActionMoveObjects", true);
                            all_unchanged = false;
                            break;
                        }
                    }
                    if (!all_unchanged)
                        Circuit.StoreOldPositions();

                    // When nothing moved and Ctrl is not held, a single selected component updates
                    // the positions of its subobjects whose attributes move with the parent.
                    if (all_unchanged && (ModifierKeys & Keys.Control) != Keys.Control)
                    {
                        var sel_list = Circuit.GetSelectedComponents();
                        if (sel_list.Count == 1)
                        {
                            var movdrag_with_obj = (FTComponent)sel_list[0];
                            foreach (FTComponent.SubObject moveobj in movdrag_with_obj.subobjects_with_att_pos)
                                if (moveobj.attributes_position == FTComponent.SubObject.PositionMode.MoveWithParent)
                                    Update_attribute_pos(moveobj);
                        }
                    }

                    // A release that moved nothing selects the remembered line at point index
                    // auto_move_sel_line_con_index, but only when that index is above 0. The
                    // remembered line and index are reset either way.
                    if (all_unchanged && auto_move_sel_line != null && auto_move_sel_line_con_index > 0)
                    {
                        UnselectAll();
                        auto_move_sel_line.SetState(GalriVia.FTLine.LineGraphics.State.Selected);
                        auto_move_sel_line.GraphProps.point_sel = auto_move_sel_line_con_index;
                    }
                    auto_move_sel_line = null;
                    auto_move_sel_line_con_index = -1;

                    // After a real move with DrawConnectionLineAffterMoving set, connection lines
                    // are drawn both by the circuit and by _ConnectionLine(). Either one drawing a
                    // line is enough to record a step; otherwise Circuit._f21f5_() is called.
                    if (!all_unchanged && ParentWnd.SharedSettings.DrawConnectionLineAffterMoving)
                    {
                        Circuit.TakeUndoSnapshot();
                        bool isLineDrawn = Circuit.ConnectionLine(ParentWnd.SharedSettings._f10f5_, ParentWnd.SharedSettings.DefaultLineThickness, ParentWnd.SharedSettings.DefaultLineStyle);
                        if (this._ConnectionLine())
                            isLineDrawn = true;
                        if (isLineDrawn)
                            cmd2_id = Circuit.AddUndoStep("~ActionDrawConnectionLine", true);
                        else Circuit._f21f5_();
                    }
                }
                else if (edit_mode == EditMode._e4_)
                {
                    // Mode _e4_ finishes a paste of co_components, and the submode returns to
                    // NormalMode. The pasted objects are placed, added to the circuit and recorded
                    // as "~ActionCopyObjects". A link may then be inserted and the copy mode
                    // reset.
                    FTProject prj_circ = null;
                    _f29e_ = EditSubmode.NormalMode;
                    if (co_components != null)
                    {
                        Circuit.SetChangedFlag();
                        // A snapshot is taken here only when ParentWnd.PaC is null or belongs to
                        // another circuit. In the latter case, PaC's circuit also restores its own
                        // snapshot.
                        if (ParentWnd.PaC == null || ParentWnd.PaC.Circuit != Circuit)
                        {
                            Circuit.TakeUndoSnapshot();
                            if (ParentWnd.PaC != null)
                                ParentWnd.PaC.Circuit.RestoreUndoSnapshot();
                        }
                        foreach (FTComponent comp in co_components)
                            comp.SetCSPos();
                        // only_move_g is true when there is no PaC. It is passed twice to
                        // AddComponents, together with the paste offsets, designation height,
                        // Beschaltung type table and paste settings.
                        bool only_move_g = ParentWnd.PaC == null;
                        Circuit.AddComponents(co_components, only_move_g, ParentWnd.SharedSettings.PasteOffsetX, ParentWnd.SharedSettings.PasteOffsetY, true, true,
                            ParentWnd.FindOwningProject(Circuit), ParentWnd.SharedSettings.DesignationTextHeight, ParentWnd.SharedSettings.Beschaltung_Type_DataTable, ParentWnd.SharedSettings.PasteSettings, only_move_g);
                        Circuit.Components.AddRange(co_components);
                        // SetPartsList may fill prj_circ. A filled prj_circ forces the link step
                        // below even when InsertLink returns false.
                        SetPartsList(co_components, ref prj_circ);
                        ParentWnd.PaC = null;
                        cmd2_id = Circuit.AddUndoStep("~ActionCopyObjects", true);
                        if (ParentWnd.SharedSettings.DrawConnectionLineAffterMoving)
                        {
                            Circuit.TakeUndoSnapshot();
                            bool isLineDrawn = Circuit.ConnectionLine(ParentWnd.SharedSettings._f10f5_, ParentWnd.SharedSettings.DefaultLineThickness, ParentWnd.SharedSettings.DefaultLineStyle);
                            if (this._ConnectionLine())
                                isLineDrawn = true;
                            if (isLineDrawn)
                                cmd2_id = Circuit.AddUndoStep("~ActionDrawConnectionLine", true);
                            else Circuit._f21f5_();
                        }
                    }

                    //Insert Link
                    if (ParentWnd.PropertyEditor.InsertLink(Circuit, ref prj_circ) || prj_circ != null)
                    {
                        // A found project is linked into the circuit. The owning project, if any,
                        // is then marked changed and its table dialog opened.
                        if (prj_circ != null)
                            Circuit.LinkProject(prj_circ, true);
                        FTProject project = ParentWnd.FindOwningProject(Circuit);
                        if (project != null)
                        {
                            project.IsChanged = true;
                            ParentWnd.OpenProjectTableDialog(project);
                        }
                    }

                    // co_components is cleared whether or not anything was pasted. ResetCopyMode
                    // runs unless scale_smallest_box is set.
                    co_components = null;
                    if (!scale_smallest_box)
                        ParentWnd.ResetCopyMode();
                    this.BringToFront();
                }
                else if (edit_mode == EditMode._e8_)
                {
                    // Mode _e8_ ends a scaling gesture, and selected groups push their state to
                    // their members. A component counts as changed when its _f2715_ or _f2716_
                    // differ from _f0_ or _f1_, or its extent differs from UndoExtent. Changed
                    // dimension components of type _e13a_ recompute their value, with errors
                    // ignored.
                    bool changed = false;
                    foreach (FTComponent comp in Circuit.Components)
                    {
                        if (comp.GraphProps.state == FTComponent.ComponentGraphics.State.Selected && comp.objectType == FTObject.ObjectType.Group)
                        {
                            comp.SetGroupState(FTComponent.ComponentGraphics.State.Selected, FTCircuit.SelectFlags.All, false, 0);
                            comp.UpdateGroupSelection();
                        }
                        if (comp.GraphProps._f2715_ != comp.GraphProps._f0_ || comp.GraphProps._f2716_ != comp.GraphProps._f1_
                            || !FTCompare.NearlyEqual(comp.GraphProps.extent, comp.GraphProps.UndoExtent))
                        {
                            if (comp.objectType == FTObject.ObjectType._e13a_)
                            {
                                try
                                {
                                    comp.UpdateDimensionValue();
                                }
                                catch
                                {
                                }
                            }
                            changed = true;
                        }
                    }
                    if (changed)
                        cmd2_id = Circuit.AddUndoStep("~ActionScaleObjects", true);
                }
                else if (edit_mode == EditMode._e18_)
                    cmd2_id = Circuit.AddUndoStep("~ActionScaleObjects", true);
                else if (edit_mode == EditMode._e19_)
                    cmd2_id = Circuit.AddUndoStep("~ActionEditPolyLine", true);
                else if (edit_mode == EditMode._e1b_)
                    cmd2_id = Circuit.AddUndoStep("~ActionEditPolyLine", true);
                else if (edit_mode == EditMode._e9_)
                {
                    // Mode _e9_ ends a rotation, and selected groups update their members. A step
                    // is recorded only if some component's rotation differs from its _f2718_
                    // value.
                    bool changed = false;
                    foreach (FTComponent comp in Circuit.Components)
                    {
                        if (comp.GraphProps.state == FTComponent.ComponentGraphics.State.Selected && comp.objectType == FTObject.ObjectType.Group)
                        {
                            comp.SetGroupState(FTComponent.ComponentGraphics.State.Selected, FTCircuit.SelectFlags.All, false, 0);
                            comp.UpdateGroupSelection();
                        }
                        if (comp.GraphProps._f2718_ != comp.GraphProps.rotation)
                            changed = true;
                    }
                    if (changed)
                        cmd2_id = Circuit.AddUndoStep("~ActionRotateObjects", true);
                }
                else if (edit_mode == EditMode._e2_ && _f2af_ != null && _f2af_.GraphProps.point != null && !_f2af_.is_locked)
                {
                    // Mode _e2_ ends dragging part of the line held in _f2af_, which must have
                    // points and must not be locked. Dropping on a connector of the line's medium
                    // that passes _f2b0b_ and fails _f2a52_ creates a component at _f291_ on
                    // segment _f2b0_ and connects it. Dropping on another line creates one
                    // component on each line and connects them. Otherwise a move of the line is
                    // recorded.
                    FTConnector target_con = _f3f8_(diff_x / zoom, diff_y / zoom, false, true, _f2af_.connector._f1d51_);
                    if (target_con != null)
                    {
                        if (target_con._f2b0b_ && !target_con._f2a52_(Circuit.Components))
                        {
                            cmd2_id = Circuit.AddUndoStep("~ActionDrawConnectionLine", true);
                            _f2af_.SaveUndo();
                            FTComponent line_pot = _f2af_._f269e_(Circuit, _f2b0_, _f291_.X, _f291_.Y, ParentWnd.SharedSettings._f10f5_, ParentWnd.SharedSettings.DefaultLineThickness, ParentWnd.SharedSettings.DefaultLineStyle, ParentWnd.SharedSettings._f10fa_);
                            line_pot._f2adb_().Connect(new GalriVia.SetStatusTextDelegate(ParentWnd._f134c_), Circuit, target_con, false, null, 0, null, 0,
                                ParentWnd.SharedSettings._f10f5_, ParentWnd.SharedSettings.DefaultLineThickness, ParentWnd.SharedSettings.DefaultLineStyle, ParentWnd.SharedSettings._f10f8_, ParentWnd.SharedSettings._f10f9_,
                                Circuit.KeepOwnLayer ? 1 : Circuit.ActiveLayer, ParentWnd.SharedSettings.GridWidthPixels(Circuit._f1dc5_));
                        }
                    }
                    else
                    {
                        int target_index = 0;
                        FTLine target_line = _f3f4_(diff_x / zoom, diff_y / zoom, out target_index, true, null, _f2af_.connector._f1d51_);
                        if (target_line != null && target_line != _f2af_)
                        {
                            cmd2_id = Circuit.AddUndoStep("~ActionDrawConnectionLine", true);
                            _f2af_.SaveUndo();
                            // The reconnect points saved at the start are used when set. A
                            // coordinate below 1 falls back to _f291_ for the first point and to
                            // the release point for the second.
                            double x1 = old_connection_point.X;
                            double y1 = old_connection_point.Y;
                            double x2 = old_connection_point2.X;
                            double y2 = old_connection_point2.Y;
                            if (x1 < 1 || y1 < 1)
                            {
                                x1 = _f291_.X;
                                y1 = _f291_.Y;
                            }
                            if (x2 < 1 || y2 < 1)
                            {
                                x2 = diff_x / zoom;
                                y2 = diff_y / zoom;
                            }
                            FTComponent pot1 = _f2af_._f269e_(Circuit, _f2b0_, x1, y1, ParentWnd.SharedSettings._f10f5_, ParentWnd.SharedSettings.DefaultLineThickness, ParentWnd.SharedSettings.DefaultLineStyle, ParentWnd.SharedSettings._f10fa_);
                            FTComponent pot2 = target_line._f269e_(Circuit, target_index, x2, y2, ParentWnd.SharedSettings._f10f5_, ParentWnd.SharedSettings.DefaultLineThickness, ParentWnd.SharedSettings.DefaultLineStyle, ParentWnd.SharedSettings._f10fa_);
                            pot1._f2adb_().Connect(new GalriVia.SetStatusTextDelegate(ParentWnd._f134c_), Circuit, pot2._f2adb_(), false, null, 0, null, 0,
                                ParentWnd.SharedSettings._f10f5_, ParentWnd.SharedSettings.DefaultLineThickness, ParentWnd.SharedSettings.DefaultLineStyle, ParentWnd.SharedSettings._f10f8_, ParentWnd.SharedSettings._f10f9_,
                                Circuit.KeepOwnLayer ? 1 : Circuit.ActiveLayer, ParentWnd.SharedSettings.GridWidthPixels(Circuit._f1dc5_));
                        }
                        else if (_f2af_.HasMoved())
                        {
                            // If Normalize changed the line, the line is found again at the
                            // release point, which refreshes _f2af_ and _f2b0_.
                            cmd2_id = Circuit.AddUndoStep("~ActionMoveConnectionLine", true);
                            if (_f2af_.Normalize())
                                _f2af_ = _f3f4_(diff_x / zoom, diff_y / zoom, out _f2b0_, true, null, FTObject.MediumType.NA);
                        }
                    }
                }

                // Mode _e1_ with move_con: a connector that is connected after the move gets its
                // line optimized and connections refreshed. With StrictConnectorTypes and
                // differing media, it is disconnected again without a step.
                if (edit_mode == EditMode._e1_ && move_con != null)
                {
                    if (move_con.connection != null)
                    {
                        try
                        {
                            if (move_con.line != null)
                                move_con.line = Circuit.OptimizeLine(move_con.line);
                        }
                        catch
                        {
                        }
                        Circuit.UpdateConnections();
                        if (ParentWnd.SharedSettings.StrictConnectorTypes && move_con._f1d51_ != move_con.connection._f1d51_)
                            move_con.Disconnect();
                        else
                            cmd2_id = Circuit.AddUndoStep("~ActionDrawConnectionLine", true);
                    }
                    else
                    {
                        // An unconnected move_con becomes the start connector and edit_mode
                        // switches to _e5_ in place, so the connect block below handles it in this
                        // same release.
                        _f2ac_ = move_con;
                        edit_mode = EditMode._e5_;
                    }
                }

                bool type_mismatch = false;
                // Connect block shared by _e5_ and _ee_. It may first split a line under the
                // release and may add a connector to temp_object. It then connects the start
                // connector _f2ac_ to a target or, with no target and no move_con, starts a manual
                // path.
                if (edit_mode == EditMode._e5_ || edit_mode == EditMode._ee_)
                {
                    bool start_occupied = _f2ac_._f2a52_(Circuit.Components);
                    FTConnector new_con = null;
                    // Splitting a line needs a start connector that passes _f2b0b_ and is not
                    // occupied, plus an unlocked line in _f2af_. The line is probed again at the
                    // release with the start's medium, and the segment index must lie between 1
                    // and point count minus 1.
                    if (_f2ac_ != null && _f2ac_._f2b0b_ && !start_occupied && _f2af_ != null && _f2af_.GraphProps.point != null && !_f2af_.is_locked)
                    {
                        _f2af_ = _f3f4_(diff_x / zoom, diff_y / zoom, out _f2b0_, true, null, _f2ac_._f1d51_);
                        if (_f2af_ != null && _f2b0_ >= 1 && _f2b0_ < _f2af_.GraphProps.point.Count)
                        {
                            FTComponent start_comp = _f2ac_.component;
                            bool moved = false;
                            // In _e5_, a start component of type _e133_ whose center x matches the
                            // saved point is moved onto the line by MovePotentialToLine. Only if
                            // that does not happen is a new component created on the line, at the
                            // saved point or, when none was saved, at the release.
                            if (edit_mode == EditMode._e5_ && start_comp.objectType == FTObject.ObjectType._e133_)
                            {
                                if (FTCompare.NearlyEqual(old_connection_point.X, start_comp.GraphProps.center.X))
                                    moved = Circuit.MovePotentialToLine(start_comp, old_connection_point, _f2af_, _f2b0_);
                            }
                            if (!moved)
                            {
                                FTComponent line_pot = null;
                                if (old_connection_point.X > 0 && old_connection_point.Y > 0)
                                    line_pot = _f2af_._f269e_(Circuit, _f2b0_, old_connection_point.X, old_connection_point.Y, ParentWnd.SharedSettings._f10f5_, ParentWnd.SharedSettings.DefaultLineThickness, ParentWnd.SharedSettings.DefaultLineStyle, ParentWnd.SharedSettings._f10fa_);
                                else
                                    line_pot = _f2af_._f269e_(Circuit, _f2b0_, diff_x / zoom, diff_y / zoom, ParentWnd.SharedSettings._f10f5_, ParentWnd.SharedSettings.DefaultLineThickness, ParentWnd.SharedSettings.DefaultLineStyle, ParentWnd.SharedSettings._f10fa_);
                                if (line_pot != null)
                                    new_con = line_pot._f2adb_();
                            }
                            Circuit.UpdateConnections();
                            Circuit.SetChangedFlag();
                        }
                    }
                    // temp_object can receive a new connector of the start's medium when it allows
                    // added connectors. With StrictConnectorTypes this is limited to Grafcet; any
                    // other medium sets type_mismatch, which skips the connection and ends the
                    // tool.
                    if (_f2ac_ != null && _f2ac_._f2b0b_ && temp_object != null && temp_object.allow_add_connectors)
                    {
                        if (!ParentWnd.SharedSettings.StrictConnectorTypes || _f2ac_._f1d51_ == FTObject.MediumType.Grafcet)
                        {
                            FTConnector added_con = new FTConnector(_f2ac_._f1d51_);
                            if (temp_object.GraphProps.Layers.Length < 1)
                                temp_object.GraphProps.AddLayer("connectors");
                            if (temp_object.AddConnector(temp_object.GraphProps.Layers[0], added_con))
                            {
                                // pos_x is the center x minus the saved point's x, or minus the
                                // release x when none was saved. pos_y places the connector at
                                // minus or plus half the height, depending on the sign of center y
                                // minus release y. Example: center (100, 100), height 40 and
                                // release (90, 120) give pos_x 10 and pos_y -20.
                                double pos_x = temp_object.GraphProps.center.X - (FTCompare.IsZero(old_connection_point) ? diff_x / zoom : old_connection_point.X);
                                double pos_y = temp_object.GraphProps.center.Y - diff_y / zoom < 0 ? -temp_object.GraphProps.extent.Height / 2.0 : temp_object.GraphProps.extent.Height / 2.0;
                                added_con.GraphProps.PosDefault = new PointD(pos_x, pos_y);
                                added_con.GraphProps.extent = new SizeD(10, 10);
                                new_con = added_con;
                                Circuit.SetChangedFlag();
                            }
                        }
                        else
                        {
                            emode = EditMode.NormalMode;
                            type_mismatch = true;
                        }
                    }
                    if (!type_mismatch)
                    {
                        if (_f2ac_ != null && _f2ac_._f2b0b_ && !start_occupied)
                        {
                            bool blocked = false;
                            // The target is first a connector of the start's medium at the
                            // release. Failing that, it is the connector just added to temp_object
                            // if that is still free, and then a connector of any medium. That last
                            // kind is accepted only when it accepts_any and connector types are
                            // not strict.
                            FTConnector target_con = _f3f8_(diff_x / zoom, diff_y / zoom, false, true, _f2ac_._f1d51_);
                            if (target_con == null && new_con != null && new_con.connection == null)
                                target_con = new_con;
                            if (target_con == null)
                            {
                                target_con = _f3f8_(diff_x / zoom, diff_y / zoom, false, true, FTObject.MediumType.NA);
                                if (target_con != null && !target_con.accepts_any)
                                    blocked = true;
                                if (target_con != null && ParentWnd.SharedSettings.StrictConnectorTypes)
                                    blocked = true;
                            }
                            if (!blocked)
                            {
                                // In _ee_ with no target, active_con is the fallback.
                                if (edit_mode == EditMode._ee_ && target_con == null)
                                    target_con = active_con;
                                if (target_con != null)
                                {
                                    bool target_occupied = target_con._f2a52_(Circuit.Components);
                                    // A valid target is another connector that passes _f2b0b_ and
                                    // is not occupied. It may not sit on the same component when
                                    // that component has type _e133_. _ee_ records no step here
                                    // because its branch above already recorded one.
                                    if (_f2ac_ != target_con && target_con._f2b0b_ && !target_occupied
                                        && (_f2ac_.component != target_con.component || _f2ac_.component.objectType != FTObject.ObjectType._e133_))
                                    {
                                        if (edit_mode != EditMode._ee_)
                                            cmd2_id = Circuit.AddUndoStep("~ActionDrawConnectionLine", true);
                                        _f2ac_.Connect(new GalriVia.SetStatusTextDelegate(ParentWnd._f134c_), Circuit, target_con, false, null, 0, null, 0,
                                            ParentWnd.SharedSettings._f10f5_, ParentWnd.SharedSettings.DefaultLineThickness, ParentWnd.SharedSettings.DefaultLineStyle, ParentWnd.SharedSettings._f10f8_, ParentWnd.SharedSettings._f10f9_,
                                            Circuit.KeepOwnLayer ? 1 : Circuit.ActiveLayer, ParentWnd.SharedSettings.GridWidthPixels(Circuit._f1dc5_));
                                        // The line is optimized after connecting; on error the
                                        // unoptimized line is kept.
                                        try
                                        {
                                            if (_f2ac_.line != null)
                                                _f2ac_.line = Circuit.OptimizeLine(_f2ac_.line);
                                        }
                                        catch
                                        {
                                        }
                                        // In _ee_, the start potential is moved with the
                                        // start-potential settings after connecting.
                                        if (edit_mode == EditMode._ee_)
                                        {
                                            try
                                            {
                                                var pots = new FTCircuit.ComponentList<FTComponent>();
                                                pots.Add(_f2ac_.component);
                                                MovePotential(pots, ParentWnd.MoveStartPotentialX, ParentWnd.MoveStartPotentialY, Circuit, ParentWnd.FindOwningProject(Circuit));
                                            }
                                            catch
                                            {
                                            }
                                        }
                                        Circuit.UpdateConnections();
                                        Circuit.SetChangedFlag();
                                    }
                                }
                                else if (move_con == null)
                                {
                                    // With no target, a manual path begins: a new line on _f2ac_
                                    // whose points are relative to the connector origin, starting
                                    // at (0, 0). The first leg runs vertically for a Top or Bottom
                                    // connector and horizontally otherwise, and the third point
                                    // stops 5 units short on both axes. Example: origin (100,
                                    // 100), position Top and end (140, 160) give points (0, 0),
                                    // (0, 55) and (35, 55).
                                    FTLine path_line = new FTLine();
                                    _f2ac_.line = path_line;
                                    path_line.connector = _f2ac_;
                                    path_line.GraphProps.point = new List<PointD>(4);
                                    path_line.GraphProps.point.Add(new PointD(0, 0));
                                    path_line.GraphProps.color = ParentWnd.SharedSettings._f10f5_;
                                    path_line.GraphProps.thickness = ParentWnd.SharedSettings.DefaultLineThickness;
                                    path_line.GraphProps.style = ParentWnd.SharedSettings.DefaultLineStyle;
                                    path_line.GraphProps.layer = Circuit.KeepOwnLayer ? 1 : Circuit.ActiveLayer;
                                    FTConnector.Pos start_pos = _f2ac_.GetPosition();
                                    // last_up_point keeps the release in pixels; the path block
                                    // compares the next release with it.
                                    last_up_point = new PointD(diff_x, diff_y);
                                    double end_x = old_connection_point.X;
                                    double end_y = old_connection_point.Y;
                                    if (FTCompare.IsZero(old_connection_point))
                                    {
                                        end_x = diff_x / zoom;
                                        end_y = diff_y / zoom;
                                    }
                                    path_line.InitStyle(Circuit.translator);
                                    if (start_pos == FTConnector.Pos.Top || start_pos == FTConnector.Pos.Bottom)
                                        path_line.GraphProps.point.Add(new PointD(0, end_y - _f2ac_.Origin.Y - 5));
                                    else
                                        path_line.GraphProps.point.Add(new PointD(end_x - _f2ac_.Origin.X - 5, 0));
                                    path_line.GraphProps.point.Add(new PointD(end_x - _f2ac_.Origin.X - 5, end_y - _f2ac_.Origin.Y - 5));
                                    path_line.UpdateExtent();
                                    // In the active form, emode carries ConnectionPathMode to the
                                    // next release. In any other form, edit_mode is set to
                                    // ConnectionPathMode now, so the path block below runs at
                                    // once, and emode NormalMode then ends the path at the
                                    // write-back.
                                    if (ParentWnd.ActiveDrawForm == this)
                                        emode = EditMode.ConnectionPathMode;
                                    else
                                    {
                                        emode = EditMode.NormalMode;
                                        edit_mode = EditMode.ConnectionPathMode;
                                    }
                                }
                            }
                        }
                        // When the connect block recorded nothing, a moved component still yields
                        // "~ActionMoveObjects", followed by an optional connection-line step, as
                        // in the move branch.
                        if (cmd2_id < 0)
                        {
                            foreach (FTComponent comp in Circuit.Components)
                            {
                                if (!FTCompare.NearlyEqual(comp.GraphProps.UndoOrigin, comp.GraphProps.origin))
                                {
                                    cmd2_id = Circuit.AddUndoStep("~ActionMoveObjects", true);
                                    Circuit.TakeUndoSnapshot();
                                    if (_ConnectionLine())
                                    {
                                        cmd2_id = Circuit.AddUndoStep("~ActionDrawConnectionLine", true);
                                        break;
                                    }
                                    Circuit._f21f5_();
                                    break;
                                }
                            }
                        }
                    }
                }

                // Path block, reached when edit_mode is ConnectionPathMode, a start connector
                // exists and there is no type mismatch. Each release extends, ends or connects the
                // path line, and all points are relative to _f2ac_'s origin.
                if (!type_mismatch && edit_mode == EditMode.ConnectionPathMode && _f2ac_ != null)
                {
                    FTLine line = _f2ac_.line;
                    if (line != null && line.GraphProps.point.Count > 1)
                    {
                        // last_point is read before any change. p_prev and p_last give the
                        // direction of the last segment; equal x means vertical.
                        PointD last_point = line.Point(line.GraphProps.point.Count - 1);
                        line.SaveUndo();
                        int count = line.GraphProps.point.Count;
                        PointD p_prev = line.Point(count - 2);
                        PointD p_last = line.Point(count - 1);
                        FTConnector new_con = null;
                        // As in the connect block, temp_object may receive a new connector, but
                        // here pos_x always uses the release x.
                        if (_f2ac_ != null && _f2ac_._f2b0b_ && temp_object != null && temp_object.allow_add_connectors)
                        {
                            if (!ParentWnd.SharedSettings.StrictConnectorTypes || _f2ac_._f1d51_ == FTObject.MediumType.Grafcet)
                            {
                                FTConnector added_con = new FTConnector(_f2ac_._f1d51_);
                                if (temp_object.GraphProps.Layers.Length < 1)
                                    temp_object.GraphProps.AddLayer("connectors");
                                if (temp_object.AddConnector(temp_object.GraphProps.Layers[0], added_con))
                                {
                                    double pos_x = temp_object.GraphProps.center.X - diff_x / zoom;
                                    double pos_y = temp_object.GraphProps.center.Y - diff_y / zoom < 0 ? -temp_object.GraphProps.extent.Height / 2.0 : temp_object.GraphProps.extent.Height / 2.0;
                                    added_con.GraphProps.PosDefault = new PointD(pos_x, pos_y);
                                    added_con.GraphProps.extent = new SizeD(10, 10);
                                    new_con = added_con;
                                    Circuit.SetChangedFlag();
                                }
                            }
                        }
                        // The target is a connector of the start's medium at the release, or the
                        // newly added connector if it is still free.
                        FTConnector target_con = _f3f8_(diff_x / zoom, diff_y / zoom, false, true, _f2ac_._f1d51_);
                        if (target_con == null && new_con != null && new_con.connection == null)
                            target_con = new_con;
                        if (target_con != null)
                        {
                            bool target_occupied = target_con._f2a52_(Circuit.Components);
                            // To join a target, both connection fields are set and the target's
                            // connector graphics updated. Elbow points are then added before the
                            // final point at the target. After a vertical segment, a Bottom or Top
                            // target gets a detour 5 units below or above it; after a horizontal
                            // one, a Left or Right target gets one 5 units to its side. Example:
                            // start (100, 100), a Top target at (160, 200) and last point (0, 50)
                            // add (0, 95), (60, 95) and (60, 100).
                            if (_f2ac_ != target_con && target_con._f2b0b_ && !target_occupied)
                            {
                                // The elbows are skipped when the target is on the same component
                                // and that component is a LineEnd, but the final point is still
                                // added.
                                if (target_con.component != _f2ac_.component || _f2ac_.component.objectType != FTObject.ObjectType.LineEnd)
                                {
                                    cmd2_id = Circuit.AddUndoStep("~ActionDrawConnectionLine", true);
                                    FTConnector.Pos target_pos = target_con.GetPosition();
                                    _f2ac_.connection = target_con;
                                    target_con.connection = _f2ac_;
                                    target_con.component.GraphProps.UpdateConnector(target_con, false);
                                    if (FTCompare.NearlyEqual(p_prev.X, p_last.X))
                                    {
                                        if (target_pos == FTConnector.Pos.Bottom)
                                        {
                                            double y = target_con.Origin.Y - _f2ac_.Origin.Y + 5;
                                            line.GraphProps.point.Add(new PointD(p_last.X, y));
                                            line.GraphProps.point.Add(new PointD(target_con.Origin.X - _f2ac_.Origin.X, y));
                                        }
                                        else if (target_pos == FTConnector.Pos.Top)
                                        {
                                            double y = target_con.Origin.Y - _f2ac_.Origin.Y - 5;
                                            line.GraphProps.point.Add(new PointD(p_last.X, y));
                                            line.GraphProps.point.Add(new PointD(target_con.Origin.X - _f2ac_.Origin.X, y));
                                        }
                                        else
                                            line.GraphProps.point.Add(new PointD(p_last.X, target_con.Origin.Y - _f2ac_.Origin.Y));
                                    }
                                    else if (target_pos == FTConnector.Pos.Left)
                                    {
                                        double x = target_con.Origin.X - _f2ac_.Origin.X - 5;
                                        line.GraphProps.point.Add(new PointD(x, p_last.Y));
                                        line.GraphProps.point.Add(new PointD(x, target_con.Origin.Y - _f2ac_.Origin.Y));
                                    }
                                    else if (target_pos == FTConnector.Pos.Right)
                                    {
                                        double x = target_con.Origin.X - _f2ac_.Origin.X + 5;
                                        line.GraphProps.point.Add(new PointD(x, p_last.Y));
                                        line.GraphProps.point.Add(new PointD(x, target_con.Origin.Y - _f2ac_.Origin.Y));
                                    }
                                    else
                                        line.GraphProps.point.Add(new PointD(target_con.Origin.X - _f2ac_.Origin.X, p_last.Y));
                                }
                                // The final point lands on the target's origin, relative to the
                                // start, and the line is then optimized.
                                line.GraphProps.point.Add(new PointD(target_con.Origin.X - _f2ac_.Origin.X, target_con.Origin.Y - _f2ac_.Origin.Y));
                                if (_f2ac_.line != null)
                                    _f2ac_.line = Circuit.OptimizeLine(_f2ac_.line);
                            }
                            else
                                emode = EditMode.ConnectionPathMode;
                        }
                        else
                        {
                            // Without a target connector, the release is probed for a line of the
                            // start's medium. If none is found, the release counts as a hit on the
                            // path's own end when it lies within tolerance: 2 units, or half the
                            // grid width when snapping is on. The end check adds 5 to both
                            // coordinates of the connector origin.
                            _f2af_ = _f3f4_(diff_x / zoom, diff_y / zoom, out _f2b0_, true, null, _f2ac_._f1d51_);
                            if (_f2af_ == null)
                            {
                                try
                                {
                                    count = line.GraphProps.point.Count;
                                    double tolerance = 2;
                                    if (ParentWnd.SharedSettings.SnapToGrid)
                                        tolerance = ParentWnd.SharedSettings.GridWidthPixels(Circuit._f1dc5_) / 2.0;
                                    PointD end_pt = line.Point(count - 1);
                                    if (FTCompare.IsNear(new PointD(_f2ac_.Origin.X + 5 + end_pt.X, _f2ac_.Origin.Y + 5 + end_pt.Y), new PointD(diff_x / zoom, diff_y / zoom), tolerance))
                                    {
                                        _f2af_ = line;
                                        _f2b0_ = _f2af_.GraphProps.point.Count - 1;
                                    }
                                }
                                catch
                                {
                                    _f2af_ = null;
                                }
                            }
                            // A release on the path's own line within 3 pixels of the previous
                            // release ends the path. Points after the hit index are removed, a
                            // duplicated last point is dropped, and a LineEnd component is placed
                            // at the end.
                            if (_f2af_ != null && _f2af_ == _f2ac_.line && FTCompare.IsNear(last_up_point, new PointD(diff_x, diff_y), 3))
                            {
                                cmd2_id = Circuit.AddUndoStep("~ActionDrawConnectionLine", true);
                                line.GraphProps.point.RemoveRange(_f2b0_ + 1, count - _f2b0_ - 1);
                                count = line.GraphProps.point.Count;
                                p_prev = line.Point(count - 2);
                                p_last = line.Point(count - 1);
                                if (FTCompare.NearlyEqual(p_prev, p_last) && count > 2)
                                {
                                    line.GraphProps.point.RemoveAt(count - 1);
                                    count = line.GraphProps.point.Count;
                                    p_prev = line.Point(count - 2);
                                    p_last = line.Point(count - 1);
                                }
                                FTComponent line_end = new FTComponent(FTObject.ObjectType.LineEnd, Circuit._f3e2_(ViewId));
                                Circuit.Components.Add(line_end);
                                // The LineEnd is turned to match the last segment. A vertical
                                // segment gives 180 when the path runs toward smaller y and 0
                                // otherwise; a horizontal one gives 270 toward smaller x and 90
                                // otherwise. Its origin sits 1 unit before the end point, and the
                                // line gets a final point at that origin plus 1.
                                if (FTCompare.NearlyEqual(p_prev.X, p_last.X))
                                {
                                    if (p_last.Y < p_prev.Y)
                                        line_end.GraphProps.rotation = 180;
                                    else
                                        line_end.GraphProps.rotation = 0;
                                    line_end.GraphProps.origin = new PointD(_f2ac_.Origin.X + p_prev.X - 1, _f2ac_.Origin.Y + p_last.Y - 1);
                                }
                                else
                                {
                                    line_end.GraphProps.origin = new PointD(_f2ac_.Origin.X + p_last.X - 1, _f2ac_.Origin.Y + p_prev.Y - 1);
                                    if (p_last.X < p_prev.X)
                                        line_end.GraphProps.rotation = 270;
                                    else
                                        line_end.GraphProps.rotation = 90;
                                }
                                line.GraphProps.point.Add(new PointD(line_end.GraphProps.origin.X - _f2ac_.Origin.X + 1, line_end.GraphProps.origin.Y - _f2ac_.Origin.Y + 1));
                                line_end.GraphProps.extent = new SizeD(12, 12);
                                // Two connectors of the start's medium are added at (0, 0) with a
                                // 10 x 10 extent. They get definitions 0 and 1 when the circuit
                                // has a translator, and only the first is connected to the start.
                                FTConnector end_con1 = new FTConnector(_f2ac_._f1d51_);
                                FTConnector end_con2 = new FTConnector(_f2ac_._f1d51_);
                                if (line_end.GraphProps.Layers.Length < 1)
                                    line_end.GraphProps.AddLayer("connectors");
                                line_end.AddConnector(line_end.GraphProps.Layers[0], end_con1);
                                line_end.AddConnector(line_end.GraphProps.Layers[0], end_con2);
                                if (Circuit.translator != null)
                                {
                                    end_con1.definition = Circuit.GetConnectorDefinition(_f2ac_._f1d51_, 0);
                                    end_con2.definition = Circuit.GetConnectorDefinition(_f2ac_._f1d51_, 1);
                                }
                                end_con1.GraphProps.PosDefault = end_con2.GraphProps.PosDefault = new PointD(0, 0);
                                end_con1.GraphProps.extent = end_con2.GraphProps.extent = new SizeD(10, 10);
                                end_con1.connection = _f2ac_;
                                _f2ac_.connection = end_con1;
                            }
                            else if (_f2af_ != null && _f2af_ != _f2ac_.line)
                            {
                                // A release on another line creates a component on it at the
                                // stored point _f29a_. The component's first connector is
                                // connected to the start, and the path gets an elbow and a final
                                // point at that connector.
                                FTComponent line_pot = _f2af_._f269e_(Circuit, _f2b0_, _f29a_.X, _f29a_.Y, ParentWnd.SharedSettings._f10f5_, ParentWnd.SharedSettings.DefaultLineThickness, ParentWnd.SharedSettings.DefaultLineStyle, ParentWnd.SharedSettings._f10fa_);
                                if (line_pot != null)
                                {
                                    cmd2_id = Circuit.AddUndoStep("~ActionDrawConnectionLine", true);
                                    target_con = line_pot.GraphProps.Layers[0].connectors[0];
                                    _f2ac_.connection = target_con;
                                    target_con.connection = _f2ac_;
                                    if (FTCompare.NearlyEqual(p_prev.X, p_last.X))
                                        line.GraphProps.point.Add(new PointD(p_last.X, target_con.Origin.Y - _f2ac_.Origin.Y));
                                    else
                                        line.GraphProps.point.Add(new PointD(target_con.Origin.X - _f2ac_.Origin.X, p_last.Y));
                                    line.GraphProps.point.Add(new PointD(target_con.Origin.X - _f2ac_.Origin.X, target_con.Origin.Y - _f2ac_.Origin.Y));
                                }
                            }
                            else
                            {
                                // Otherwise the path grows by an elbow at a right angle to the
                                // last segment, then by last_point, and the path mode is kept.
                                if (FTCompare.NearlyEqual(p_prev.X, p_last.X))
                                    line.GraphProps.point.Add(new PointD(p_last.X, last_point.Y));
                                else
                                    line.GraphProps.point.Add(new PointD(last_point.X, p_last.Y));
                                line.GraphProps.point.Add(last_point);
                                line.UpdateExtent();
                                emode = EditMode.ConnectionPathMode;
                            }
                        }
                        // After every path step the release is remembered, connections are
                        // refreshed and the line is normalized; both point indices are reset to
                        // -1.
                        last_up_point = new PointD(diff_x, diff_y);
                        Circuit.UpdateConnections();
                        line.Normalize();
                        sel_point_index = _f2b0_ = -1;
                    }
                }

                // Fallback when no step was recorded and no path is open. AutoSelected components
                // become Selected unless they have the Static flag, and AutoUnselected ones become
                // Normal. Any state that differs from old_state, on components, connectors or
                // lines, or a changed point_sel, counts as a selection change.
                if (cmd2_id < 0 && emode != EditMode.ConnectionPathMode)
                {
                    bool changed = false;
                    foreach (FTComponent comp in Circuit.Components)
                    {
                        if (comp.GraphProps.state == FTComponent.ComponentGraphics.State.AutoSelected)
                        {
                            if ((comp.GraphProps.flags & FTComponent.ComponentGraphics.Flags.Static) == 0)
                                comp.GraphProps.state = FTComponent.ComponentGraphics.State.Selected;
                            comp.SetLockState(comp.GraphProps.state, ParentWnd.ObjectRasterColor, ParentWnd.ObjectRasterWidth, Circuit.ActiveLayer);
                            changed = true;
                        }
                        else if (comp.GraphProps.state == FTComponent.ComponentGraphics.State.AutoUnselected)
                        {
                            comp.GraphProps.state = FTComponent.ComponentGraphics.State.Normal;
                            changed = true;
                            comp.SetLockState(comp.GraphProps.state, ParentWnd.ObjectRasterColor, ParentWnd.ObjectRasterWidth, Circuit.ActiveLayer);
                        }
                        if (comp.GraphProps.state != comp.GraphProps.old_state)
                            changed = true;

                        foreach (FTConnector con in comp)
                        {
                            if (con.GraphProps.state != con.GraphProps.old_state)
                                changed = true;
                            if (con.line != null && con.line.GraphProps.state != con.line.GraphProps.old_state)
                                changed = true;
                            if (con.line != null && con.line.GraphProps.point_sel != con.line.GraphProps.old_point_sel)
                                changed = true;
                        }
                    }

                    // Without a change, Circuit._f21f5_() is called. A change records
                    // "~ActionSelectObjects" with false, followed by PushObjectInfo when _f24ff_
                    // accepts its feature entry.
                    if (!changed)
                        Circuit._f21f5_();
                    else
                    {
                        Circuit.AddUndoStep("~ActionSelectObjects", false);
                        if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.FluidDrawV6))
                            Circuit.PushObjectInfo();
                    }
                }
                // A finished move in _e3_ is completed through FinishMove before the mode is
                // switched.
                if (edit_mode == EditMode._e3_)
                    FinishMove();
                // The chosen next mode takes effect here. _f2ac_ and move_con are kept for the
                // next release only when the path stays open.
                edit_mode = emode;
                if (edit_mode != EditMode.ConnectionPathMode)
                    _f2ac_ = move_con = null;
                // The size of _f291_ is cleared, then the status bar and all views are refreshed.
                _f291_.Width = _f291_.Height = 0;
                ParentWnd.SetStatusBarTexts();
                InvalidateAllViews(true);
            }
            catch
            {
            }
        }
        #endregion
    }
}
