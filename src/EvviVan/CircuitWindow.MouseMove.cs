/*
 * Handles a pointer move over the circuit drawing panel. The pointer is turned into panel pixels,
 * per-move state is reset, and then the edit mode in _f296_ picks one branch. Depending on the
 * mode, the branch snaps the pointer, draws a band, pans, moves or reshapes parts, drags a line
 * segment, reconnects a line end, or hands the whole drag to another open view. Most branches
 * measure from the press point in _f291_ and from each part's UndoOrigin, so every move works out
 * positions from the drag start instead of adding per-move steps. Snap guide segments are stored
 * in _f294_ and _f295_ after _f358_(false) has run, and branches that finish their work return
 * before the shared tail of _f46c_ and Update.
 */
namespace EvviVan
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    using GalriVia;

    /// <summary>
    /// Summary description for CircuitWindow.
    /// </summary>
    public partial class CircuitWindow : System.Windows.Forms.Form
    {
        /// <summary>
        /// Runs once per pointer move. Its only results are changes to this window's fields, to
        /// parts and lines in _f288_, and invalidated screen areas. sender is cast to Panel at the
        /// very end for _f46c_. If sender is not a Panel, that cast throws, the outer catch
        /// swallows it, and _f46c_ and Update are skipped for that move.
        /// </summary>
        private void _f403_(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Pointer position moved into drawing-panel coordinates by removing the panel offset.
            // Values are still in pixels and are divided by zoom wherever drawing units are
            // needed.
            Point pt = this._f2fb_;
            // Example: with _f2fb_ at (20, 10) and the pointer at (120, 60) in the event's frame,
            // x becomes 100 and y becomes 50. Branches that need drawing units divide these by
            // zoom, so at zoom 2 the same pointer lies at (50, 25).
            int x = e.X - pt.X;
            int y = e.Y - pt.Y;

            // Per-move state is reset first: no cursor override, the captured index copied into
            // its working copy, and the snap flags cleared. Branches that snap or reshape set them
            // again.
            this._f2fd_ = null;
            // _f2b5_ starts every move equal to _f2b0_. The segment-drag branch may then shift it
            // by one when a point is inserted at the front, or move it to wherever the dragged
            // point ends up after the point list is rebuilt. The _e7_ branch sets both to -1.
            this._f2b5_ = this._f2b0_;
            // _f2da_ and _f2db_ are written by the _f21a9_ snap calls further down, _f2db_ through
            // an out parameter. Clearing them here means that a mode which never snaps, or a move
            // with Control held, leaves both false for this move rather than keeping the previous
            // move's values.
            this._f2da_ = false;
            this._f2db_ = false;

            // The whole handler sits inside one try with an empty catch at the end. An exception
            // anywhere ends the move with no message, and it skips _f46c_ and the forced Update.
            // Any fields or part origins already changed before the throw stay as they were set.
            try
            {
                // _f456_ and _f5d6_ run on every move before any mode is tested, so they also run
                // on moves that later return early from a mode branch.
                this._f456_();
                this._f5d6_();

                // ls and ls2 receive the two segment lists returned by each _f21a9_ call. They are
                // declared once and reused by every branch. Across the handler, segments from ls
                // always go to _f294_ and segments from ls2 to _f295_.
                Segment[] ls;
                Segment[] ls2;

                // Drawing and placing modes only track the pointer. The last condition includes
                // _e24_ only while _f29b_ is below 1.
                if (this._f296_ == EditMode._e10_
                  || this._f296_ == EditMode._e23_
                  || this._f296_ == EditMode.DrawPolyLine
                  || this._f296_ == EditMode.DrawRectangle
                  || this._f296_ == EditMode.DrawCircle
                  || this._f296_ == EditMode.DrawEllipse
                  || this._f296_ == EditMode.DrawText
                  || this._f296_ == EditMode.DrawImage
                  || this._f296_ == EditMode._e12_
                  || this._f296_ == EditMode._e13_
                  || this._f296_ == EditMode._e14_
                  || this._f296_ == EditMode._e15_
                  || this._f296_ == EditMode._e17_
                  || this._f296_ == EditMode._e16_
                  || this._f296_ == EditMode._e29_
                  || this._f296_ == EditMode._e11_
                  || this._f296_ == EditMode._eb_
                  || this._f296_ == EditMode._ec_
                  || this._f296_ == EditMode._ed_
                  || this._f296_ == EditMode._ee_
                  || this._f296_ == EditMode._ef_
                  || this._f296_ == EditMode._e1e_
                  || this._f296_ == EditMode._e1f_
                  || this._f296_ == EditMode._e20_
                  || this._f296_ == EditMode._e21_
                  || this._f296_ == EditMode._e22_
                  || (this._f296_ == EditMode._e24_ && this._f29b_ < 1)
                  )
                {
                    // These are the snap corrections in drawing units. They stay 0 when Control is
                    // held or when no snap target is found, so the stored construction point is
                    // then the raw pointer divided by zoom. Example: x = 101 at zoom 2 with no
                    // snap stores 50.5.
                    double distance_x = 0;
                    double distance_y = 0;

                    // _f358_(false) runs before every snap query and before the snap results are
                    // collected into _f294_ and _f295_. Each snap call appends segments to these
                    // lists; without it they would grow on every move.
                    this._f358_(false);

                    // Holding Control turns snapping off. The raw pointer is then used with zero
                    // correction.
                    if ((ModifierKeys & Keys.Control) != Keys.Control)
                    {
                        // Point snap: the pointer in pixels and the zoom are passed, together with
                        // the grid width for this circuit's unit and the shared snap settings. The
                        // correction needed to reach the snap target is written into distance_x
                        // and distance_y. The bool result is also kept in _f2da_, so it stays
                        // readable after this move.
                        this._f2da_ = this._f288_._f21a9_((double)x, (double)y, this.zoom, ref distance_x,
                            ref distance_y, out ls, out ls2, ParentWnd.SharedSettings.GridWidthPixels(this._f288_._f1dc5_), ParentWnd.SharedSettings._f112a_(), out this._f2db_,
                            ParentWnd.SharedSettings._f112b_, ViewId);

                        if (this._f2da_)
                        {
                            if (ls != null)
                            {
                                // Each returned segment is rebuilt from its two end points before
                                // it is stored. A null list from the snap call is simply skipped.
                                foreach (Segment segment in ls) this._f294_.Add(new Segment(segment.p1, segment.p2));
                            }
                            if (ls2 != null)
                            {
                                foreach (Segment segment in ls2) this._f295_.Add(new Segment(segment.p1, segment.p2));
                            }
                        }
                    }

                    // The override is written back into draw_point1_mode itself, so for modes
                    // _eb_, _ec_, _ed_ and _ef_ the submode stays at the first step after this
                    // move as well, not only for the assignment just below.
                    if (this._f296_ == EditMode._eb_) this.draw_point1_mode = EditSubmode._e2f_;
                    if (this._f296_ == EditMode._ec_ || this._f296_ == EditMode._ed_) this.draw_point1_mode = EditSubmode._e2f_;
                    if (this._f296_ == EditMode._ef_) this.draw_point1_mode = EditSubmode._e2f_;
                    // Stores the snapped pointer in whichever construction point the current step
                    // fills. Modes _eb_, _ec_, _ed_ and _ef_ are forced to the first point here.
                    if (this.draw_point1_mode == EditSubmode._e2f_) this._f29a_ = new PointD((double)x / zoom + distance_x, (double)y / zoom + distance_y);
                    else if (this.draw_point1_mode == EditSubmode._e30_) this.draw_point2 = new PointD((double)x / zoom + distance_x, (double)y / zoom + distance_y);
                    else if (this.draw_point1_mode == EditSubmode._e31_) this.draw_point3 = new PointD((double)x / zoom + distance_x, (double)y / zoom + distance_y);
                    else if (this.draw_point1_mode == EditSubmode._e32_) this.draw_point4 = new PointD((double)x / zoom + distance_x, (double)y / zoom + distance_y);
                    // Views are redrawn only when one of the four construction steps is active.
                    // Under any other submode the snapped point is not stored and nothing is
                    // invalidated here, though snap segments were still collected.
                    if (this.draw_point1_mode == EditSubmode._e2f_ || this.draw_point1_mode == EditSubmode._e30_ || this.draw_point1_mode == EditSubmode._e31_ || this.draw_point1_mode == EditSubmode._e32_)
                        this.InvalidateAllViews(false);
                }

                // In _e1c_, this view alone is invalidated on every move unless the circuit is
                // still in its Start state. The rubber-band branch below repeats the same Start
                // test before it invalidates again.
                if (this._f296_ == EditMode._e1c_ && this._f288_._f2023_ != FTCircuit._f2022_.Start)
                    this.Invalidate();

                // Finds which open view, if any, lies under the pointer in screen coordinates. The
                // second lookup runs only when no view of this type is found. These results decide
                // the hand-over to another view below.
                CircuitWindow view = ParentWnd._f11fd_(this.DrawPanel.PointToScreen(e.Location));
                // project6D stays null whenever a CircuitWindow lies under the pointer, so a
                // library window is never chosen over a circuit view.
                LibraryWindow project6D = null;
                // The dialog lookup runs on every move, whether or not a circuit view was found,
                // unlike the library lookup just below. All three lookups use the same screen
                // point, converted from the panel's coordinates.
                DimensionObjectDialog project6000_wuc = ParentWnd._f1208_(this.DrawPanel.PointToScreen(e.Location));
                if (view == null) project6D = ParentWnd._f1206_(this.DrawPanel.PointToScreen(e.Location));

                // The rest of the branches run only while _f28f_ is set.
                if (this._f28f_)
                {
                    // Rubber band for _e1c_. The band is updated only while the pointer stays over
                    // this same view. Whether it is over this view or not, the branch returns, so
                    // none of the later branches run in this mode.
                    if (this._f296_ == EditMode._e1c_)
                    {
                        if (view == this)
                        {
                            // The rubber band is stored in drawing units, anchored at the press
                            // point, and may have a negative size until it is normalised below.
                            this._f291_.Width = (int)((double)x / zoom - this._f291_.X);
                            // Example: a press at X 50 in drawing units, zoom 2 and x = 161 give a
                            // width of (int)(80.5 - 50) = 30. The int cast truncates toward zero,
                            // so a negative width of -30.5 becomes -30.
                            this._f291_.Height = (int)((double)y / zoom - this._f291_.Y);
                            // The band is turned back into panel pixels by multiplying each value
                            // by zoom. It is then shifted by the panel offset, which puts it in
                            // the same frame as e.Location.
                            RectangleD rect = new RectangleD(this._f291_.Left * zoom,
                                this._f291_.Top * zoom, this._f291_.Width * zoom, this._f291_.Height * zoom);
                            rect.Offset(pt);

                            // Normalises a band dragged up or to the left. Example: X 100 with
                            // width -30 becomes X 70 with width 30.
                            if (rect.Width < 0)
                            {
                                rect.X += rect.Width;
                                rect.Width = -rect.Width;
                            }
                            if (rect.Height < 0)
                            {
                                rect.Y += rect.Height;
                                rect.Height = -rect.Height;
                            }

                            if (this._f288_._f2023_ != FTCircuit._f2022_.Start) this.Invalidate();
                        }
                        // This return also skips _f46c_ and the forced Update at the end of the
                        // handler.
                        return;
                    }

                    // _e1d_ pans this view while the pointer stays over it. Like the rubber band,
                    // this branch returns whether or not the pointer is over this view.
                    if (this._f296_ == EditMode._e1d_)
                    {
                        if (view == this)
                        {
                            // Pan offset from the press point. A negative result is clamped to 0
                            // and the anchor is reset to the current pointer, so panning past the
                            // top-left edge does not keep a backlog that would have to be dragged
                            // back.
                            double mX = e.X / zoom - this._f291_.X;
                            // Unlike the other branches, mX and mY are taken from e.X and e.Y
                            // directly, without removing the panel offset, and are then divided by
                            // zoom.
                            double mY = e.Y / zoom - this._f291_.Y;

                            // pt2 is the position handed to _f315_, in pixels: the stored start
                            // _f2d7_, less the pointer's travel, negated and multiplied by zoom.
                            // Example: _f2d7_.X = -100, a travel mX of 10 and zoom 2 give (100 -
                            // 10) × 2 = 180.
                            PointD pt2 = new PointD((-this._f2d7_.X - mX) * zoom,
                                (-this._f2d7_.Y - mY) * zoom);

                            if (pt2.X < 0)
                            {
                                pt2.X = 0;
                                this._f291_.X = (int)(e.X / zoom);
                                this._f2d7_.X = this._f2d6_.X / zoom;
                            }
                            if (pt2.Y < 0)
                            {
                                pt2.Y = 0;
                                this._f291_.Y = (int)(e.Y / zoom);
                                this._f2d7_.Y = this._f2d6_.Y / zoom;
                            }

                            // _f315_ receives the current zoom together with the clamped position.
                            // The panel is then invalidated, and Update forces the paint at once
                            // instead of waiting for the next idle moment.
                            this._f315_(this.zoom, pt2);

                            this.DrawPanel.Invalidate();
                            this.Update();
                        }
                        return;
                    }

                    // _e6_ is band selection. The band is clamped to the visible client area, each
                    // eligible part is tested against it, and its temporary state is set or
                    // undone. Only the band's ring and the changed parts are then redrawn, and the
                    // branch returns.
                    if (this._f296_ == EditMode._e6_)
                    {
                        // Holds the rectangles of parts whose state changed on this move. It is an
                        // ArrayList of RectangleD values, which is turned back into a typed array
                        // by element type when the views are invalidated below.
                        ArrayList aryRects = new ArrayList();

                        try
                        {
                            // Keeps the band inside the visible client area, less any visible
                            // scroll bar, so selection does not run past the panel edge. Errors
                            // from the scroll queries are ignored and the raw value is kept.
                            int width = this.DrawPanel.VerticalScroll.Visible ? SystemInformation.VerticalScrollBarWidth : 0;
                            // Example: a panel 500 pixels wide showing a vertical scroll bar 17
                            // pixels wide, with pt.X = 20. Any x of 463 or more becomes 463, so x
                            // + pt.X stops at 483. A negative x is then raised to 0.
                            if (x + pt.X >= this.DrawPanel.Width - width) x = this.DrawPanel.Width - width - pt.X;
                            if (x < 0) x = 0;
                            int height = this.DrawPanel.HorizontalScroll.Visible ? SystemInformation.HorizontalScrollBarHeight : 0;
                            if (y + pt.Y >= this.DrawPanel.Height - height) y = this.DrawPanel.Height - height - pt.Y;
                            if (y < 0) y = 0;
                        }
                        catch { }

                        // Same truncating size update as the rubber band, but it uses the clamped
                        // x and y, so the band's far corner cannot pass the panel edges or the
                        // scroll bars.
                        this._f291_.Width = (int)((double)x / zoom - this._f291_.X);
                        this._f291_.Height = (int)((double)y / zoom - this._f291_.Y);
                        RectangleD rect1 = new RectangleD(this._f291_.Left * zoom,
                            this._f291_.Top * zoom, this._f291_.Width * zoom, this._f291_.Height * zoom);
                        rect1.Offset(pt);

                        if (rect1.Width < 0)
                        {
                            rect1.X += rect1.Width;
                            rect1.Width = -rect1.Width;
                        }
                        if (rect1.Height < 0)
                        {
                            rect1.Y += rect1.Height;
                            rect1.Height = -rect1.Height;
                        }

                        // Band selection skips connectors, parts refused by _f367_, layer 0,
                        // layers outside 0..255 and layers that cannot be edited. It also skips
                        // grouped parts rejected by _f2a3c_, Static parts and parts that fail the
                        // _f202c_ filter.
                        foreach (FTComponent component in this._f288_.Components)
                            if (component.objectType != FTObject.ObjectType.Connector && this._f367_(component))
                            {
                                // A part whose _f2a3f_ flag is set takes its layer from the part
                                // that _f2a3b_ returns. Any other part uses its own
                                // GraphProps.layer.
                                int layerIndex = component._f2a3f_
                                      ? component._f2a3b_().GraphProps.layer : component.GraphProps.layer;
                                // The two bounds tests together allow only layers 1 to 255. A
                                // missing entry in the Layers table counts as editable. A part
                                // with a non-empty GroupChildren list must also pass _f2a3c_ with
                                // the layer table, while parts with no children skip that test.
                                if (layerIndex != 0 && layerIndex >= 0 && layerIndex <= 255)
                                    if (this._f288_.Layers[layerIndex] == null || this._f288_.Layers[layerIndex].editable)
                                        if (component.GroupChildren == null || component.GroupChildren.Count <= 0 || component._f2a3c_(this._f288_.Layers))
                                            if ((component.GraphProps._f272e_ & FTComponent.ComponentGraphics._f2723_.Static) == 0
                                              && FTCircuit._f202c_(component, ParentWnd.TypeFilter, ParentWnd._f10b3_, this._f288_.ActiveLayer))
                                            {
                                                // _f274e_ is called with the panel offset and zoom,
                                                // and its result is compared with rect1, which is in
                                                // panel-offset pixels.
                                                RectangleD rectD = component.GraphProps._f274e_((double)pt.X, (double)pt.Y, this.zoom);
                                                // selected1 becomes true only when this move changed
                                                // the part's state, in either direction. Only such
                                                // parts have their rectangle collected for redraw.
                                                // selected2 holds the result of the band hit test.
                                                bool selected1 = false;
                                                bool selected2 = false;

                                                // A rotated part is tested by its four corner
                                                // points, an unrotated one by plain rectangle
                                                // overlap.
                                                if (!FTCompare.AlmostEqual(component.GraphProps.rotation, 0))
                                                {
                                                    // For a rotated part, _f26b5_ receives the box and
                                                    // the rotation. The returned corner points are then
                                                    // tested against the band with _f2fdf_.
                                                    PointD[] pts = FTObject._f26b5_(rectD, component.GraphProps.rotation);
                                                    selected2 = FTCompare._f2fdf_(pts, rect1);
                                                }
                                                else selected2 = rect1.IntersectsWith(rectD);

                                                if (selected2)
                                                {
                                                    // Entering the band marks Normal parts as _f6c4_ and
                                                    // Selected parts as _f6c5_, together with their
                                                    // related parts. These temporary states can be
                                                    // undone while the band still changes.
                                                    if (component.GraphProps.state == FTComponent.ComponentGraphics.State.Normal)
                                                    {
                                                        // A Normal part and every part returned by its
                                                        // _f2ad6_ are marked together, so related parts
                                                        // enter the band as one unit.
                                                        component.GraphProps.state = FTComponent.ComponentGraphics.State._f6c4_;

                                                        FTCircuit.ComponentList<FTComponent> components1
                                                            = component._f2ad6_();
                                                        foreach (FTComponent component1 in components1)
                                                            component1.GraphProps.state = FTComponent.ComponentGraphics.State._f6c4_;

                                                        selected1 = true;
                                                    }
                                                    else if (component.GraphProps.state == FTComponent.ComponentGraphics.State.Selected)
                                                    {
                                                        // Parts that are already selected get the separate
                                                        // state _f6c5_. This lets leaving the band return
                                                        // them to Selected rather than to Normal.
                                                        component.GraphProps.state = FTComponent.ComponentGraphics.State._f6c5_;

                                                        FTCircuit.ComponentList<FTComponent> components1
                                                            = component._f2ad6_();
                                                        foreach (FTComponent component1 in components1)
                                                            component1.GraphProps.state = FTComponent.ComponentGraphics.State._f6c5_;

                                                        selected1 = true;
                                                    }
                                                }
                                                else
                                                {
                                                    // Leaving the band undoes a temporary state only if
                                                    // the owner does not hold the same temporary state.
                                                    // Otherwise the part stays marked together with its
                                                    // owner.
                                                    if (component.GraphProps.state == FTComponent.ComponentGraphics.State._f6c4_)
                                                    {
                                                        // Example: a label whose OwnerObject is a connector
                                                        // returns to Normal only if that connector's part is
                                                        // not itself _f6c4_. A part with no owner, or whose
                                                        // owner is neither a part nor a connector, always
                                                        // returns.
                                                        if (component.OwnerObject == null
                                                            || (!(component.OwnerObject is FTComponent)
                                                                && !(component.OwnerObject is FTConnector)))
                                                            component.GraphProps.state = FTComponent.ComponentGraphics.State.Normal;
                                                        else if (component.OwnerObject is FTComponent
                                                            && ((FTComponent)component.OwnerObject).GraphProps.state != FTComponent.ComponentGraphics.State._f6c4_)
                                                            component.GraphProps.state = FTComponent.ComponentGraphics.State.Normal;
                                                        else if (component.OwnerObject is FTConnector
                                                            && ((FTConnector)component.OwnerObject).component.GraphProps.state != FTComponent.ComponentGraphics.State._f6c4_)
                                                            component.GraphProps.state = FTComponent.ComponentGraphics.State.Normal;

                                                        selected1 = component.GraphProps.state == FTComponent.ComponentGraphics.State.Normal;
                                                    }
                                                    else if (component.GraphProps.state == FTComponent.ComponentGraphics.State._f6c5_)
                                                    {
                                                        if (component.OwnerObject == null
                                                            || (!(component.OwnerObject is FTComponent)
                                                                && !(component.OwnerObject is FTConnector)))
                                                            component.GraphProps.state = FTComponent.ComponentGraphics.State.Selected;
                                                        else if (component.OwnerObject is FTComponent
                                                            && ((FTComponent)component.OwnerObject).GraphProps.state != FTComponent.ComponentGraphics.State._f6c5_)
                                                            component.GraphProps.state = FTComponent.ComponentGraphics.State.Selected;
                                                        else if (component.OwnerObject is FTConnector
                                                            && ((FTConnector)component.OwnerObject).component.GraphProps.state != FTComponent.ComponentGraphics.State._f6c5_)
                                                            component.GraphProps.state = FTComponent.ComponentGraphics.State.Selected;

                                                        selected1 = component.GraphProps.state == FTComponent.ComponentGraphics.State.Selected;
                                                    }
                                                }

                                                // Parts of type _e134_ pass their current state on
                                                // through _f2a4b_, with the All filter, false and 0.
                                                // This runs for every eligible part of that type on
                                                // every move, whether or not its state changed this
                                                // time.
                                                if (component.objectType == FTObject.ObjectType._e134_)
                                                    component._f2a4b_(component.GraphProps.state,
                                                        FTCircuit.ObjectTypeFilter.All, false, 0);

                                                // At most 200 changed rectangles are collected.
                                                // Beyond that many, single updates would cost more
                                                // than they save.
                                                if (selected1 && aryRects.Count < 200)
                                                    aryRects.Add(component.GraphProps._f2751_());
                                            }
                            }

                        // Redraws only the band's outline: a 4-pixel ring around the old and new
                        // edges, with their shrunk overlap left out, so the inside is not
                        // repainted on every move.
                        Rectangle draw_rect = this._f292_;
                        // _f292_ is read as the previous band outline in integer pixels. The new
                        // band is turned into a Rectangle so the two can be combined in regions.
                        Rectangle intersect_rect = rect1.ToRectangle();
                        // Example: old and new bands of 100 by 100 at the same place shrink to 96
                        // by 96, and their overlap is region1. Grown to 104 by 104, their union
                        // less region1 leaves a frame 4 pixels wide, which straddles the band
                        // edge.
                        draw_rect.Inflate(-2, -2);
                        intersect_rect.Inflate(-2, -2);
                        Region region1 = new Region(intersect_rect);
                        region1.Intersect(draw_rect);
                        draw_rect.Inflate(4, 4);
                        intersect_rect.Inflate(4, 4);
                        Region region2 = new Region(intersect_rect);
                        region2.Union(draw_rect);
                        region2.Exclude(region1);
                        // Invalidate with region2 repaints only that frame on this form. The
                        // rectangles of parts whose state changed are sent to all views
                        // separately, just below.
                        this.Invalidate(region2);

                        // Only parts whose state changed, and at most 200 of them, are redrawn
                        // across all views. When none changed, the frame repaint above is the only
                        // redraw for this move.
                        if (aryRects.Count > 0) this.InvalidateAllViews((RectangleD[])aryRects.ToArray(typeof(RectangleD)), true);
                        return;
                    }

                    // With the pointer over no view, any pending transfer owned by this view is
                    // cancelled and all views are redrawn.
                    if (view == null && project6D == null && project6000_wuc == null)
                    {
                        // _f21c1_ runs only when ParentWnd._f10e6_ is this view. That field is set
                        // to this view when a drag of the selection out to another window is
                        // started further down.
                        if (ParentWnd._f10e6_ == this) this._f288_._f21c1_();

                        this.InvalidateAllViews(false);
                        return;
                    }

                    // _e2_ drags one segment of the line held in _f2af_. When no line is held,
                    // nothing is done, and the branch still returns at its end.
                    if (this._f296_ == EditMode._e2_)
                    {
                        if (this._f2af_ != null)
                        {
                            // The hand-over needs a different view whose _f305_ check is false and
                            // which shows the same circuit _f288_. A view of another circuit, or
                            // the pointer over this view, keeps the drag here.
                            if (view != null && view != this && !view._f305_() && view._f288_ == this._f288_)
                            {
                                // Capture moves to the target view together with the full drag
                                // state. Local references are then cleared, so both views never
                                // act on the same drag.
                                this.SetCapture(false);

                                // _f308_ receives the mode, the submode, the held line, its
                                // captured index, both end parts and the press point, in that
                                // order. Capture is released before the call and given to the
                                // target after it.
                                view._f308_(this._f296_, this.draw_point1_mode, this._f2af_, this._f2b0_, this.comp_from, this.comp_to,
                                    new Point(this._f291_.X / 1, this._f291_.Y / 1));

                                view.SetCapture(true);
                                this.comp_from = this.comp_to = null;
                                this._f2ac_ = this._f2ad_ = null;

                                // This view drops back to NormalMode, so later moves that still
                                // reach it take none of the drag branches.
                                this._f296_ = EditMode.NormalMode;
                                this.draw_point1_mode = EditSubmode.NormalMode;

                                this.InvalidateAllViews(true);
                                return;
                            }

                            // The start part's connector is handled before the search, so the
                            // search knows its layer type and the connector does not find itself.
                            FTObject.MediumType src_layer_type = FTObject.MediumType.NA;
                            if (this.comp_from != null)
                            {
                                this.comp_from.GraphProps.Layers[0].Connectors[0]._f2b28_();
                                src_layer_type = this.comp_from.GraphProps.Layers[0].Connectors[0]._f1d51_;
                            }
                            if (this.comp_to != null)
                                this.comp_to.GraphProps.Layers[0].Connectors[0]._f2b28_();

                            // _f3f8_ is given the pointer in drawing units, two true flags and the
                            // start connector's medium type, which stays NA when there is no start
                            // part. A non-null result ends this branch after the connection
                            // attempt.
                            FTConnector tmp_connector = this._f3f8_((double)x / zoom, (double)y / zoom, true, true, src_layer_type);
                            if (tmp_connector != null)
                            {
                                // _f26a9_ is called on the held line before any part is moved or
                                // connected. The same call opens the line-over-line branch below.
                                this._f2af_._f26a9_();

                                if (this.comp_from != null)
                                {
                                    try
                                    {
                                        // dst_connector is the start part's first connector.
                                        // Connect is later called on the found connector with
                                        // dst_connector as its partner.
                                        FTConnector dst_connector = this.comp_from.GraphProps.Layers[0].Connectors[0];
                                        // orgX and orgY are the press point in drawing units.
                                        // Dividing by 1 leaves the integer values unchanged before
                                        // they are widened to double.
                                        double orgX = this._f291_.X / 1;
                                        double orgY = this._f291_.Y / 1;

                                        // A connection is made only to a connector that passes
                                        // _f2b0b_ and _f2aed_, is not refused by _f2a52_ and is
                                        // not Rotational. Otherwise the failure cursor is shown.
                                        if (tmp_connector._f2b0b_ && tmp_connector._f2aed_
                                            && !tmp_connector._f2a52_(this._f288_.Components)
                                            && tmp_connector._f1d51_ != FTObject.MediumType.Rotational)
                                        {
                                            tmp_connector._f2b28_();

                                            // With a captured index of 0 there is no previous
                                            // point to compare with, so both coordinates fall back
                                            // to the press point less 6. Example for index 1 or
                                            // above: a press at (80, 40) on a horizontal segment
                                            // with Y = 30, on a line whose connector origin Y is
                                            // 100, places the part at (74, 129).
                                            if (this._f2b0_ > 0)
                                            {
                                                // When the segment at the captured index is vertical
                                                // (equal X at both ends), the part follows the
                                                // segment's X and only Y comes from the press point.
                                                // Otherwise it follows the segment's Y. This keeps
                                                // the part on the line it splits.
                                                if (FTCompare.AlmostEqual(this._f2af_.Point(this._f2b0_).X, this._f2af_.Point(this._f2b0_ - 1).X))
                                                    this.comp_from.GraphProps.origin = new PointD(
                                                        this._f2af_.connector.Origin.X + this._f2af_.Point(this._f2b0_).X - 1, orgY - 6);
                                                else
                                                    this.comp_from.GraphProps.origin = new PointD(orgX - 6,
                                                        this._f2af_.connector.Origin.Y + this._f2af_.Point(this._f2b0_).Y - 1);
                                            }
                                            else this.comp_from.GraphProps.origin = new PointD(orgX - 6, orgY - 6);

                                            // Connect receives, in order, the status-text
                                            // callback, the circuit, the start connector, true, no
                                            // target line with index 0, the held line with its
                                            // captured index, and the line defaults from the
                                            // shared settings. It then gets layer 1 when
                                            // KeepOwnLayer is set, otherwise the active layer, and
                                            // finally the grid width. Success shows cursor _f2c6_
                                            // and failure shows _f2c7_.
                                            if (tmp_connector.Connect(new SetStatusTextDelegate(ParentWnd._f134c_),
                                                this._f288_, dst_connector, true, null, 0, this._f2af_, this._f2b0_,
                                                ParentWnd.SharedSettings._f10f5_, ParentWnd.SharedSettings.DefaultLineThickness, ParentWnd.SharedSettings.DefaultLineStyle,
                                                ParentWnd.SharedSettings._f10f8_, ParentWnd.SharedSettings._f10f9_,
                                                this._f288_.KeepOwnLayer ? 1 : this._f288_.ActiveLayer,
                                                ParentWnd.SharedSettings.GridWidthPixels(this._f288_._f1dc5_)))
                                            {
                                                // _f26aa_ runs on the new line only after Connect
                                                // reports success.
                                                tmp_connector.line._f26aa_();
                                                this._f2fd_ = this._f2c6_;
                                            }
                                            else this._f2fd_ = this._f2c7_;
                                        }
                                        else this._f2fd_ = this._f2c7_;
                                    }
                                    finally
                                    {
                                        // The finally redraws all views even when the origin math
                                        // or Connect throws. The exception then travels on to the
                                        // outer catch.
                                        this.InvalidateAllViews(true);
                                    }
                                }
                                // The branch returns as soon as a connector was found, whether
                                // comp_from existed or not and whether or not the connection
                                // succeeded.
                                return;
                            }

                            // Next the search looks for another line under the pointer. The
                            // dragged line is excluded by the check below.
                            int index = 0;
                            // _f3f4_ returns the line under the pointer and reports, through
                            // index, the segment that was hit. The held line and its medium type
                            // are passed in, so the search matches that type.
                            FTLine line = this._f3f4_((double)x / zoom, (double)y / zoom, out index,
                                true, this._f2af_, this._f2af_.connector._f1d51_);

                            if (line != null && line != this._f2af_)
                            {
                                this._f2af_._f26a9_();

                                double distance_x = 0;
                                double distance_y = 0;

                                this._f358_(false);

                                if ((ModifierKeys & Keys.Control) != Keys.Control)
                                    if (this._f288_._f21a9_((double)x, (double)y, this.zoom, ref distance_x,
                                        ref distance_y, out ls, out ls2, ParentWnd.SharedSettings.GridWidthPixels(this._f288_._f1dc5_), ParentWnd.SharedSettings._f112a_(), out this._f2db_,
                                        ParentWnd.SharedSettings._f112b_, ViewId))
                                    {
                                        if (ls != null)
                                        {
                                            foreach (Segment segment in ls) this._f294_.Add(new Segment(segment.p1, segment.p2));
                                        }
                                        if (ls2 != null)
                                        {
                                            foreach (Segment segment in ls2) this._f295_.Add(new Segment(segment.p1, segment.p2));
                                        }
                                    }

                                // The -6 matches the -6 offsets given to the start part above.
                                // Both parts are placed about 6 units up and to the left of the
                                // snapped point.
                                distance_x = distance_x + (double)x / zoom - 6.0;
                                distance_y = distance_y + (double)y / zoom - 6.0;

                                // Both end parts must exist. Without them no connection is made,
                                // though _f26a9_ has already run and the snap segments collected
                                // above stay stored.
                                if (this.comp_from != null && this.comp_to != null)
                                {
                                    try
                                    {
                                        FTConnector connector_from = this.comp_from.GraphProps.Layers[0].Connectors[0];
                                        FTConnector connector_to = this.comp_to.GraphProps.Layers[0].Connectors[0];
                                        double orgX = this._f291_.X / 1;
                                        double orgY = this._f291_.Y / 1;

                                        if (this._f2b0_ > 0)
                                        {
                                            if (FTCompare.AlmostEqual(this._f2af_.Point(this._f2b0_).X, this._f2af_.Point(this._f2b0_ - 1).X))
                                                this.comp_from.GraphProps.origin = new PointD(
                                                    this._f2af_.connector.Origin.X + this._f2af_.Point(this._f2b0_).X - 1, orgY - 6);
                                            else
                                                this.comp_from.GraphProps.origin = new PointD(orgX - 6,
                                                    this._f2af_.connector.Origin.Y + this._f2af_.Point(this._f2b0_).Y - 1);
                                        }
                                        else this.comp_from.GraphProps.origin = new PointD(orgX - 6, orgY - 6);

                                        // The end part follows the hit line's segment in the same
                                        // way the start part follows the held line. Equal X at
                                        // index and index - 1 takes X from the line, and otherwise
                                        // Y. Example: a line origin X of 200 and a point X of 15
                                        // on a vertical segment give X = 214.
                                        if (index > 0)
                                        {
                                            if (FTCompare.AlmostEqual(line.Point(index).X, line.Point(index - 1).X))
                                                this.comp_to.GraphProps.origin = new PointD(
                                                    line.connector.Origin.X + line.Point(index).X - 1, distance_y);
                                            else
                                                this.comp_to.GraphProps.origin = new PointD(distance_x,
                                                    line.connector.Origin.Y + line.Point(index).Y - 1);
                                        }
                                        else this.comp_to.GraphProps.origin = new PointD(distance_x, distance_y);

                                        // When the two end parts are within 5 units in X or Y, the
                                        // starting one is aligned to the other, so the new
                                        // connection does not show a small step.
                                        if (Math.Abs(this.comp_from.GraphProps.origin.X - this.comp_to.GraphProps.origin.X) < 5)
                                            this.comp_from.GraphProps.origin.X = this.comp_to.GraphProps.origin.X;
                                        // Example for Y: values of 40 and 43.2 differ by 3.2, so
                                        // the start part's Y becomes 43.2. Values of 40 and 45
                                        // differ by exactly 5 and stay apart, because the test is
                                        // strictly below 5.
                                        if (Math.Abs(this.comp_from.GraphProps.origin.Y - this.comp_to.GraphProps.origin.Y) < 5)
                                            this.comp_from.GraphProps.origin.Y = this.comp_to.GraphProps.origin.Y;

                                        // Connect is called on the end part's connector, with the
                                        // start connector as partner, the hit line and its index,
                                        // and the held line with its captured index. Its result is
                                        // not tested, and the cursor below is set once the call
                                        // returns.
                                        connector_to.Connect(new SetStatusTextDelegate(ParentWnd._f134c_),
                                            this._f288_, connector_from, true, line, index, this._f2af_, this._f2b0_,
                                            ParentWnd.SharedSettings._f10f5_, ParentWnd.SharedSettings.DefaultLineThickness, ParentWnd.SharedSettings.DefaultLineStyle,
                                            ParentWnd.SharedSettings._f10f8_, ParentWnd.SharedSettings._f10f9_,
                                            this._f288_.KeepOwnLayer ? 1 : this._f288_.ActiveLayer,
                                            ParentWnd.SharedSettings.GridWidthPixels(this._f288_._f1dc5_));

                                        // The end connector's line is read after Connect, and
                                        // _f26aa_ runs on it, as after the single-connector
                                        // connection above.
                                        FTLine line1 = connector_to.line;
                                        line1._f26aa_();
                                        this._f2fd_ = this._f2c6_;
                                    }
                                    finally
                                    {
                                        this.InvalidateAllViews(true);
                                    }
                                }
                                return;
                            }

                            // Plain segment drag: no connector and no other line lies under the
                            // pointer. The start part's first connector still gets _f2b28_ when
                            // there is a start part.
                            if (this.comp_from != null)
                            {
                                FTConnector from_connector = this.comp_from.GraphProps.Layers[0].Connectors[0];
                                from_connector._f2b28_();
                            }

                            // These are the total travel since the press, in drawing units. The
                            // segment is always rebuilt from the reference points in _f265b_ plus
                            // this total, which _f265b_ is only read here, so repeated moves do
                            // not add up.
                            double distance_xx = (double)x / zoom - this._f291_.X;
                            double distance_yy = (double)y / zoom - this._f291_.Y;

                            this._f358_(false);

                            if ((ModifierKeys & Keys.Control) != Keys.Control)
                            {
                                // Moves the whole segment between index-1 and index. The segment
                                // itself is snapped, not the pointer.
                                PointD pt1 = this._f2af_._f267a_(this._f2b0_ - 1);
                                PointD pt2 = this._f2af_._f267a_(this._f2b0_);

                                if (this._f288_._f21a9_(new Segment(pt1, pt2), ref distance_xx,
                                    ref distance_yy, out ls, out ls2, ParentWnd.SharedSettings.GridWidthPixels(this._f288_._f1dc5_), ParentWnd.SharedSettings._f112a_(), out this._f2db_,
                                    ParentWnd.SharedSettings._f112b_))
                                {
                                    if (ls != null)
                                    {
                                        foreach (Segment segment in ls)
                                        {
                                            // These rectangles are built and inflated but never
                                            // collected; only the segments are stored.
                                            RectangleD rect = new RectangleD(segment.p1, segment.p2);
                                            rect.Inflate(1, 1);
                                            this._f294_.Add(new Segment(segment.p1, segment.p2));
                                        }
                                    }
                                    if (ls2 != null)
                                    {
                                        foreach (Segment segment in ls2)
                                        {
                                            RectangleD rect = new RectangleD(segment.p1, segment.p2);
                                            rect.Inflate(1, 1);
                                            this._f295_.Add(new Segment(segment.p1, segment.p2));
                                        }
                                    }
                                }
                            }

                            // When the held line has no connector, the point list is left as it is
                            // for this move, and no redraw happens in this branch.
                            FTConnector connector = this._f2af_.connector;
                            if (connector != null)
                            {
                                this._f2b5_ = this._f2b0_;

                                try
                                {
                                    // The copy of _f265b_ is edited, and the live point list is
                                    // refilled from it. _f265b_ is never written here, so it stays
                                    // the reference for the next move.
                                    PointD[] points = (PointD[])this._f2af_.GraphProps._f265b_.Clone();
                                    // The captured index must be at least 1, because it is read
                                    // together with the point before it. An index of 0 throws
                                    // here, and the finally block still runs.
                                    double x1 = points[this._f2b0_ - 1].X;
                                    double y1 = points[this._f2b0_ - 1].Y;
                                    double x2 = points[this._f2b0_].X;
                                    double y2 = points[this._f2b0_].Y;

                                    // A segment that is taller than it is wide is vertical, so it
                                    // is dragged sideways in X. Otherwise it moves in Y. Only the
                                    // two end points of the captured segment shift, which keeps
                                    // its neighbours orthogonal.
                                    bool firstDirectionIsXAxis = Math.Abs(y1 - y2) > Math.Abs(x1 - x2);

                                    // bb records whether any point moved. Either bb or a live
                                    // point count that differs from the reference length makes the
                                    // live list get rebuilt.
                                    bool bb = false;

                                    // Example: end points (10, 0) and (10, 40) differ by 40 in Y
                                    // and 0 in X, so the segment counts as vertical and
                                    // distance_xx moves both points sideways. In this case any Y
                                    // travel is ignored, and no travel in X leaves bb false.
                                    if (firstDirectionIsXAxis && distance_xx != 0)
                                    {
                                        // This test keeps index - 1 and index inside the copied
                                        // array. A captured index past the end leaves bb false, so
                                        // nothing moves.
                                        if (this._f2b0_ >= 1 && this._f2b0_ <= points.Length - 1)
                                        {
                                            points[this._f2b0_ - 1].X = points[this._f2b0_ - 1].X + distance_xx;
                                            points[this._f2b0_].X = points[this._f2b0_].X + distance_xx;

                                            bb = true;
                                        }
                                    }
                                    else if (!firstDirectionIsXAxis && distance_yy != 0)
                                    {
                                        if (this._f2b0_ >= 1 && this._f2b0_ <= points.Length - 1)
                                        {
                                            points[this._f2b0_ - 1].Y = points[this._f2b0_ - 1].Y + distance_yy;
                                            points[this._f2b0_].Y = points[this._f2b0_].Y + distance_yy;

                                            bb = true;
                                        }
                                    }

                                    // The list is also rebuilt when the live count differs from
                                    // the reference, for example after an earlier move added end
                                    // points. In that case the list returns to the reference
                                    // points plus any travel.
                                    if (bb || this._f2af_.GraphProps.point.Count != points.Length)
                                    {
                                        List<PointD> list = this._f2af_.GraphProps.point;
                                        // The same list instance held in GraphProps.point is
                                        // cleared and refilled, rather than replaced by a new
                                        // list.
                                        list.Clear();
                                        list.AddRange(points);

                                        // When the first or last segment is dragged, the original
                                        // end point is put back at that end, so the line still
                                        // starts and ends on its connectors. A point added at the
                                        // front shifts every index by one, which is why _f2b5_ is
                                        // increased.
                                        if (this._f2b0_ == 1 && this._f2b0_ <= points.Length - 1)
                                        {
                                            // Example: a 4-point line dragged at index 1. The copy
                                            // keeps 4 points, with points 0 and 1 moved. Point 0
                                            // of _f265b_ is then put in front, giving 5 points,
                                            // and _f2b5_ goes from 1 to 2 so it still names the
                                            // moved end of the segment.
                                            this._f2b5_ = this._f2b5_ + 1;
                                            list.Insert(0, this._f2af_.GraphProps._f265b_[0]);
                                        }
                                        // Example: with 4 points and index 3, the last segment,
                                        // the last point of _f265b_ is appended after the moved
                                        // point, giving 5 points. A 2-point line at index 1 passes
                                        // both tests and gets a fixed point at each end.
                                        if (this._f2b0_ >= 1 && this._f2b0_ == points.Length - 1)
                                            list.Add(this._f2af_.GraphProps._f265b_[this._f2af_.GraphProps._f265b_.Length - 1]);
                                    }
                                }
                                finally
                                {
                                    // Picks the cursor from the captured segment's direction:
                                    // equal X at both ends means a vertical segment.
                                    if (this._f2b5_ > 0 && this._f2b5_ < this._f2af_.GraphProps.point.Count)
                                    {
                                        // Cursor _f2cd_ is shown for a vertical captured segment
                                        // and _f2ce_ for any other. When the index lies outside 1
                                        // to Count - 1, the cursor stays null, as it was reset at
                                        // the start of the move.
                                        if (FTCompare.AlmostEqual(this._f2af_.Point(this._f2b5_).X, this._f2af_.Point(this._f2b5_ - 1).X))
                                            this._f2fd_ = this._f2cd_;
                                        else
                                            this._f2fd_ = this._f2ce_;
                                    }

                                    // _f2697_ can merge or reorder points, so the captured point
                                    // is found again by value and the index is reset to where it
                                    // now lies.
                                    PointD newPt = this._f2af_.Point(this._f2b5_);
                                    this._f2af_._f2697_();

                                    // The first point within tolerance of newPt wins. Both _f2b5_
                                    // and the line's _f1046_ are set to its position, and the loop
                                    // stops there.
                                    int i = 0;
                                    foreach (PointD point in this._f2af_.GraphProps.point)
                                    {
                                        if (FTCompare.AlmostEqual(point, newPt))
                                        {
                                            this._f2b5_ = i;
                                            this._f2af_.GraphProps._f1046_ = i;
                                            break;
                                        }
                                        i++;
                                    }

                                    // An index equal to the point count means the dragged point
                                    // was not found again after _f2697_. Attached parts are then
                                    // left where they are.
                                    if (this._f2b5_ < this._f2af_.GraphProps.point.Count)
                                    {
                                        // _f458_ moves the attached parts by the same total
                                        // travel. The line's _f262c_ part is handled first, then
                                        // each attribute part that is still in the circuit.
                                        if (this._f2af_._f262c_ != null) this._f458_(distance_xx, distance_yy, this._f2af_._f262c_);
                                        foreach (FTComponent.ComponentAttribute attribute in this._f2af_._f2a5e_)
                                        {
                                            try
                                            {
                                                // The Contains test skips attribute parts that are
                                                // no longer in the circuit. Each attribute has its
                                                // own try, so one failure does not stop the others.
                                                if (attribute._f2a18_ != null && this._f288_.Components.Contains(attribute._f2a18_))
                                                {
                                                    FTComponent component = attribute._f2a18_;
                                                    this._f458_(distance_xx, distance_yy, component);
                                                }
                                            }
                                            catch { }
                                        }
                                    }

                                    this.InvalidateAllViews(true);
                                }
                            }
                        }
                        // Every _e2_ path ends in a return, so _f46c_ and the forced Update at the
                        // end never run for this mode.
                        return;
                    }

                    // _e3_, _e5_ and _e7_ move the current selection within this view unless the
                    // drag is turning into a transfer.
                    if (this._f296_ == EditMode._e3_ || this._f296_ == EditMode._e5_ || this._f296_ == EditMode._e7_)
                    {
                        // Rectangles collected here are redrawn across all views at the end of
                        // this branch. They are collected whether parts moved, one part was reset,
                        // or a transfer was started.
                        List<RectangleD> aryRects = new List<RectangleD>();
                        bool movingIntoArea = false;

                        // A transfer starts only when nothing is held yet, and either Shift is
                        // down or the pointer is over another open view that allows it.
                        if (this._f296_ == EditMode._e3_ && this._f28e_ == null)
                        {
                            // Shift alone is enough to start a transfer, even while the pointer is
                            // still over this view.
                            if ((ModifierKeys & Keys.Shift) == Keys.Shift)
                                movingIntoArea = true;
                            else
                            {
                                if (view != null && view != this && !view._f305_())
                                    movingIntoArea = true;
                                // A library window or dialog counts as a target only when its own
                                // _f305_ test is false. project6D can be set only when no circuit
                                // view lies under the pointer.
                                if (project6D != null && !project6D._f305_()) movingIntoArea = true;
                                if (project6000_wuc != null && !project6000_wuc._f305_()) movingIntoArea = true;
                            }
                        }

                        if (movingIntoArea)
                        {
                            // The selection is copied out and this view becomes the owner, and the
                            // mode becomes _e4_. The pending check below then does the hand-over.
                            this._f28e_ = this._f288_._f21d6_(true);
                            // ParentWnd._f10e6_ marks this view as the owner of the pending list.
                            // The no-view branch above and the cancel test in _e4_ both read it.
                            ParentWnd._f10e6_ = this;
                            this._f288_._f21c1_();
                            this._f358_(false);

                            this._f296_ = EditMode._e4_;
                        }
                        else
                        {
                            // cuiCompArray comes from _f24b4_ and cui_comp_array from _f24bc_(-1).
                            // The second is the set handed to snapping in the general move. The
                            // first is replaced by the selection when the single-part reset does
                            // not apply.
                            FTCircuit.ComponentList<FTComponent> cuiCompArray = this._f288_._f24b4_();
                            FTCircuit.ComponentList<FTComponent> cui_comp_array = this._f288_._f24bc_(-1);

                            // A single part attached to a line, while no auto-move line is set, is
                            // put back at its drag-start origin along with its label and attached
                            // parts, and its lines are redrawn.
                            if (cuiCompArray.Count == 1 && this.auto_move_sel_line == null
                                && (this._f2ae_ != null || this._f2af_ != null))
                            {
                                // _f463_ receives aryRects before the origin is reset, and then
                                // the part goes back to UndoOrigin. While this case holds, the
                                // part stays at its drag-start place on every move.
                                FTComponent component = cuiCompArray[0];
                                this._f463_(component, aryRects);
                                component.GraphProps.origin = component.GraphProps.UndoOrigin;
                                try
                                {
                                    if (component._f262c_ != null)
                                        component._f262c_.GraphProps.origin = component._f262c_.GraphProps.UndoOrigin;
                                    foreach (FTComponent.ComponentAttribute attribute in component._f2a5e_)
                                        if (attribute._f2a18_ != null)
                                            attribute._f2a18_.GraphProps.origin = attribute._f2a18_.GraphProps.UndoOrigin;
                                }
                                catch { }

                                // Each of the part's connectors uses its own line, or its
                                // partner's line when it has none. That line gets _f26a9_, and
                                // _f2681_ adds its area to the redraw list.
                                foreach (FTConnector connector in component)
                                {
                                    FTConnector connector1 = connector;
                                    if (connector1.line == null || connector1.line.GraphProps.point == null)
                                        if (connector1.connection != null)
                                            connector1 = connector1.connection;
                                    if (connector1.line != null && connector1.line.GraphProps.point != null)
                                    {
                                        connector1.line._f26a9_();
                                        connector1.line._f2681_(aryRects);
                                    }
                                }
                            }
                            else
                            {
                                // The selection is read again for the general move, replacing the
                                // _f24b4_ list used by the test above.
                                cuiCompArray = this._f288_.SelectedCircuitComponents();

                                try
                                {
                                    // When either shared setting is on and exactly one Text part
                                    // owned by a connector is selected, _f2a4b_ is applied to the
                                    // top group parent of that connector's part, using the text's
                                    // state. The selection is read again afterwards. Exceptions in
                                    // this step are ignored.
                                    if (ParentWnd.SharedSettings._f1106_ || ParentWnd.SharedSettings._f1105_)
                                        if (cuiCompArray.Count == 1)
                                        {
                                            FTComponent component = cuiCompArray[0];
                                            // _f2656_ must be 0 unless _f1105_ is on. That setting
                                            // lifts this test.
                                            if (component.GraphProps._f2656_ == 0 || ParentWnd.SharedSettings._f1105_)
                                                if (component.objectType == FTObject.ObjectType.Text)
                                                {
                                                    if (component.OwnerObject is FTConnector)
                                                    {
                                                        FTConnector connector = (FTConnector)component.OwnerObject;
                                                        connector.component.GetTopGroupParent()._f2a4b_(component.GraphProps.state, ParentWnd.TypeFilter, ParentWnd._f10b3_, this._f288_.ActiveLayer);
                                                    }

                                                    cuiCompArray = this._f288_.SelectedCircuitComponents();
                                                }
                                        }
                                }
                                catch { }

                                // _f454_ receives the final selection before the drag threshold is
                                // checked, so it runs even on moves too small to start a drag.
                                this._f454_(cuiCompArray);

                                // Example: a press at X 50 in drawing units, x = 130 and zoom 2
                                // give a travel of 15.
                                double distance_x1 = (double)x / zoom - this._f291_.X;
                                double distance_y1 = (double)y / zoom - this._f291_.Y;

                                // A drag starts only once the pointer has moved more than 2 pixels
                                // in either axis. This keeps a click from moving parts. Once set,
                                // _f2eb_ stays on for later moves.
                                if (Math.Abs(distance_x1 * this.zoom) > 2 || Math.Abs(distance_y1 * this.zoom) > 2)
                                    this._f2eb_ = true;

                                // Example: at zoom 2, a travel of 1.2 drawing units is 2.4 pixels,
                                // which starts the drag. At zoom 0.5, the same travel is 0.6
                                // pixels and the move is ignored. Below the threshold the handler
                                // returns here, before any redraw.
                                if (!this._f2eb_) return;

                                // The previous move's snap guide segments are added to the redraw
                                // list, each grown by 1, before _f358_(false) runs. This way the
                                // areas they covered are repainted.
                                foreach (Segment l1 in this._f294_)
                                {
                                    RectangleD rect = new RectangleD(l1.p1, l1.p2);
                                    rect.Inflate(1, 1);
                                    aryRects.Add(rect);
                                }

                                foreach (Segment l1 in this._f295_)
                                {
                                    RectangleD rect = new RectangleD(l1.p1, l1.p2);
                                    rect.Inflate(1, 1);
                                    aryRects.Add(rect);
                                }

                                this._f358_(false);

                                if (cuiCompArray.Count > 0 && (ModifierKeys & Keys.Control) != Keys.Control)
                                {
                                    // When some selected parts pass _f2a5b_, only those are
                                    // snapped. If none do, the whole set is snapped.
                                    FTCircuit.ComponentList<FTComponent> temp_comps = new FTCircuit.ComponentList<FTComponent>(cui_comp_array.Count, cui_comp_array._f1dc5_);
                                    foreach (FTComponent component in cui_comp_array)
                                        if (component._f2a5b_)
                                            temp_comps.Add(component);
                                    if (temp_comps.Count > 0) cui_comp_array = temp_comps;

                                    // The travel is passed by reference, so the call may correct
                                    // it before the parts are placed. Its bool result only decides
                                    // whether new guide segments are stored and redrawn.
                                    bool snapped = this._f288_._f21a9_(cui_comp_array, ref distance_x1, ref distance_y1, out ls, out ls2,
                                        ParentWnd.SharedSettings.GridWidthPixels(this._f288_._f1dc5_), ParentWnd.SharedSettings._f112a_(),
                                        out this._f2db_, ParentWnd.SharedSettings._f112b_, ViewId);

                                    // Drops the sub-pixel fraction of the pointer's drawing
                                    // coordinate below four decimal places, so the offset that
                                    // ends up in the origins follows the pointer's whole
                                    // ten-thousandths. Example: with x / zoom = 12.34567, the
                                    // product by 10000 is 123456.7 and its truncation is 123456,
                                    // so 0.7 / 10000 = 0.00007 is taken off. The cast to int
                                    // truncates toward zero, so for a negative coordinate the
                                    // fraction removed is negative and the offset grows instead.
                                    distance_x1 = distance_x1 - ((double)x / zoom * 10000.0 - (int)((double)x / zoom * 10000.0)) / 10000.0;
                                    distance_y1 = distance_y1 - ((double)y / zoom * 10000.0 - (int)((double)y / zoom * 10000.0)) / 10000.0;

                                    if (snapped)
                                    {
                                        if (ls != null)
                                        {
                                            foreach (Segment segment in ls)
                                            {
                                                RectangleD rect = new RectangleD(segment.p1, segment.p2);
                                                rect.Inflate(1, 1);
                                                aryRects.Add(rect);
                                                this._f294_.Add(new Segment(segment.p1, segment.p2));
                                            }
                                        }
                                        if (ls2 != null)
                                        {
                                            foreach (Segment segment in ls2)
                                            {
                                                RectangleD rect = new RectangleD(segment.p1, segment.p2);
                                                rect.Inflate(1, 1);
                                                aryRects.Add(rect);
                                                this._f295_.Add(new Segment(segment.p1, segment.p2));
                                            }
                                        }
                                    }
                                }

                                // Each selected part's current box, grown by 1, and the areas from
                                // _f463_ are collected before the parts move, so their old places
                                // are repainted.
                                foreach (FTComponent component in cuiCompArray)
                                {
                                    RectangleD rect = component.GraphProps._f2751_();
                                    rect.Inflate(1, 1);
                                    if (aryRects.Count < 200) aryRects.Add(rect);
                                    this._f463_(component, aryRects);
                                }

                                // Collects each connector whose line end was dragged along, for
                                // _f461_ after all parts are placed.
                                List<FTConnector> movedConnectors = new List<FTConnector>();
                                // The grid width for this circuit's unit. It is read once per move
                                // and used by the drift snap below.
                                double gridSize = ParentWnd.SharedSettings.GridWidthPixels(this._f288_._f1dc5_);

                                foreach (FTComponent component in cuiCompArray)
                                {
                                    // oldOrigin lets the change since the previous move be
                                    // measured. That change shifts this part's redraw rectangle.
                                    PointD oldOrigin = component.GraphProps.origin;

                                    // Positions are always worked out from the drag-start origin
                                    // plus the total offset, not the previous position, so
                                    // rounding does not pile up across moves.
                                    double posX = component.GraphProps.UndoOrigin.X + distance_x1;
                                    double posY = component.GraphProps.UndoOrigin.Y + distance_y1;

                                    double roundPosX = Math.Round(posX, 2);
                                    double roundPosY = Math.Round(posY, 2);
                                    // A position counts as two-decimal only when rounding to 8
                                    // places gives the same value as rounding to 2. Example:
                                    // 10.2500000001 rounds to 10.25 both ways and becomes 10.25,
                                    // while 10.2537 rounds to 10.2537 at 8 places and to 10.25 at
                                    // 2 places, so it is left as it is. This removes
                                    // floating-point residue without moving real positions.
                                    if (Math.Round(posX, 8) == roundPosX) posX = roundPosX;
                                    if (Math.Round(posY, 8) == roundPosY) posY = roundPosY;

                                    if ((ParentWnd.SharedSettings._f112b_ & FTCircuit.SnapPointType.Grid) == FTCircuit.SnapPointType.Grid)
                                    {
                                        // Snaps only values already within 0.0001 of a grid line,
                                        // so it removes drift rather than pulling parts onto the
                                        // grid. Example: with gridSize 5, posX 24.99996 becomes
                                        // 25, but 24.9 stays. A gridSize of zero makes posX /
                                        // gridSize NaN or infinite; the comparison is then false
                                        // and posX is kept.
                                        if (Math.Abs(Math.Round(posX / gridSize) * gridSize - posX) < 0.0001)
                                            posX = Math.Round(posX / gridSize) * gridSize;
                                        if (Math.Abs(Math.Round(posY / gridSize) * gridSize - posY) < 0.0001)
                                            posY = Math.Round(posY / gridSize) * gridSize;
                                    }

                                    component.GraphProps.origin = new PointD(posX, posY);

                                    // Example: the last move left the part at X 30 and this one
                                    // puts it at X 32.5, so distance_x2 is 2.5 and the redraw box
                                    // is offset by that.
                                    double distance_x2 = component.GraphProps.origin.X - oldOrigin.X;
                                    double distance_y2 = component.GraphProps.origin.Y - oldOrigin.Y;

                                    RectangleD rect = component.GraphProps._f2751_();
                                    rect.Inflate(1, 1);
                                    rect.Offset(distance_x2, distance_y2);
                                    if (aryRects.Count < 200)
                                    {
                                        aryRects.Add(rect);
                                        this._f463_(component, aryRects);
                                    }

                                    foreach (FTConnector connector in component)
                                    {
                                        FTConnector connector1 = connector;
                                        if (connector1.line == null || connector1.line.GraphProps.point == null)
                                            if (connector1.connection != null)
                                                connector1 = connector1.connection;
                                        if (connector1.line != null && connector1.line.GraphProps.point != null)
                                        {
                                            FTConnector connector2 = connector1.connection;

                                            // A line end is dragged along only when the far part
                                            // is not selected. If both ends move, the line moves
                                            // with both parts anyway.
                                            if (connector2 != null)
                                                if (connector2.component.GraphProps.state == FTComponent.ComponentGraphics.State.Normal
                                                    || (connector != connector1 && connector1.component.GraphProps.state == FTComponent.ComponentGraphics.State.Normal))
                                                {
                                                    // _f2b39_ is called on the connector that owns the
                                                    // line, with the part's own connector and the total
                                                    // travel since the press, not the per-move change.
                                                    connector1._f2b39_(connector, distance_x1, distance_y1);
                                                    movedConnectors.Add(connector);
                                                }

                                            if (aryRects.Count < 200) connector1.line._f2681_(aryRects);
                                        }
                                    }

                                    // Cable parts also move their wire labels. The cable's new box
                                    // edges are read after its origin has changed.
                                    if (component.objectType == FTObject.ObjectType.Cable)
                                    {
                                        RectangleD rect1 = component.GraphProps._f2751_();
                                        double x1 = rect1.Left;
                                        double x2 = rect1.Right;
                                        double y1 = rect1.Top;
                                        double y2 = rect1.Bottom;

                                        if (component.Cable != null && component.Cable.wires != null)
                                            foreach (FTComponent.CableData.CableWire wire in component.Cable.wires)
                                            {
                                                // Each wire is looked up by its _f1045_. Wires whose
                                                // line is missing or has no label part are skipped.
                                                FTLine line = this._f288_._f3f4_(wire._f1045_);
                                                if (line != null && line._f262c_ != null)
                                                {
                                                    double origin_x = line._f262c_.GraphProps.origin.X;
                                                    double origin_y = line._f262c_.GraphProps.origin.Y;
                                                    double width = line._f262c_.GraphProps.extent.Width;
                                                    double height = line._f262c_.GraphProps.extent.Height;
                                                    // dx1 and dy1 are the label's drag-start origin plus
                                                    // the total travel, the place it would have if it
                                                    // moved with the cable.
                                                    double dx1 = line._f262c_.GraphProps.UndoOrigin.X + distance_x1;
                                                    double dy1 = line._f262c_.GraphProps.UndoOrigin.Y + distance_y1;

                                                    // Cable wire labels slide along the cable's long
                                                    // axis. A label returns to its drag-start spot when
                                                    // it would leave the span between the wire's
                                                    // connectors or lies more than 5 units away from the
                                                    // cable.
                                                    bool horizontal = rect1.Width > rect1.Height;
                                                    bool mayBeMove = true;

                                                    FTConnector connector1 = line.connector;
                                                    FTConnector connector2 = line.connector.connection;
                                                    if (connector1 != null && connector2 != null)
                                                    {
                                                        double x1a = Math.Min(connector1.Center.X, connector2.Center.X);
                                                        double x2a = Math.Max(connector1.Center.X, connector2.Center.X);
                                                        double y1a = Math.Min(connector1.Center.Y, connector2.Center.Y);
                                                        double y2a = Math.Max(connector1.Center.Y, connector2.Center.Y);

                                                        // Example: a vertical cable whose wire connectors
                                                        // are at X 100 and 180, with a label 20 wide. dx1
                                                        // may run from 80 to 180. At dx1 = 185, mayBeMove
                                                        // becomes false and the label returns to its
                                                        // drag-start place.
                                                        if (!horizontal && (dx1 + width < x1a || dx1 > x2a)) mayBeMove = false;
                                                        else if (horizontal && (dy1 + height < y1a || dy1 > y2a)) mayBeMove = false;
                                                    }

                                                    // On a horizontal cable only the label's Y follows
                                                    // the travel, and on a vertical one only its X. The
                                                    // 5-unit margin tests the label's current origin
                                                    // against the cable box.
                                                    if (mayBeMove && horizontal && (origin_x + width + 5 > x1 && origin_x - 5 < x2))
                                                        line._f262c_.GraphProps.origin.Y = dy1;
                                                    else if (mayBeMove && !horizontal && (origin_y + height + 5 > y1 && origin_y - 5 < y2))
                                                        line._f262c_.GraphProps.origin.X = dx1;
                                                    else
                                                        line._f262c_.GraphProps.origin = line._f262c_.GraphProps.UndoOrigin;
                                                }
                                            }
                                    }
                                }

                                // _f461_ gets all collected redraw rectangles and the connectors
                                // whose line ends moved on this move.
                                this._f461_(aryRects, movedConnectors);
                            }
                        }

                        // Runs for _e3_, _e5_ and _e7_ whether parts moved, one part was reset, or
                        // a transfer was just started. Moves below the drag threshold returned
                        // earlier.
                        this.InvalidateAllViews(aryRects.ToArray(), true);
                    }

                    // _e4_ with a held list first waits, then cancels, then hands the list to the
                    // view, library window or dialog under the pointer. Failing all of these, it
                    // moves the held parts within this view. This block has no final return, so
                    // later mode tests still run.
                    if (this._f296_ == EditMode._e4_ && this._f28e_ != null)
                    {
                        // While another view is starting up, the pending transfer waits.
                        if (view != null && view._f288_._f2023_ == FTCircuit._f2022_.Start) return;

                        // Moving back into the owning view without Shift cancels the transfer and
                        // returns to a normal move.
                        if ((ModifierKeys & Keys.Shift) != Keys.Shift && view == this && ParentWnd._f10e6_ != null && ParentWnd._f10e6_._f288_ == this._f288_)
                        {
                            this._f28e_ = null;
                            ParentWnd._f10e6_ = null;

                            this._f296_ = EditMode._e3_;

                            this.InvalidateAllViews(true);
                            return;
                        }
                        else if (view != null && view != this && !view._f305_())
                        {
                            // Capture is released before _f306_ and given to the target after it.
                            // The last two flags tell the target whether the submode was _e34_,
                            // plus false.
                            this.SetCapture(false);
                            this._f296_ = EditMode.NormalMode;

                            // The press point is divided by the circuit unit before it is passed
                            // on, so the target can scale it to its own unit.
                            view._f306_(this._f28e_, new Point((int)(this._f291_.X / this._f288_._f1dc5_),
                                (int)(this._f291_.Y / this._f288_._f1dc5_)), this._f288_._f1dc5_,
                                 (this.draw_point1_mode == EditSubmode._e34_), false);
                            view.SetCapture(true);

                            this._f28e_ = null;
                            this.InvalidateAllViews(true);
                            return;
                        }
                        else if (project6D != null && !project6D._f305_())
                        {
                            this.SetCapture(false);
                            // Library-window hand-over: _f306_ takes only the list, the press
                            // point divided by the unit, and the unit. Unlike the circuit-view
                            // case, this view's mode is not set back to NormalMode here.
                            project6D._f306_(this._f28e_, new Point((int)(this._f291_.X / this._f288_._f1dc5_),
                                (int)(this._f291_.Y / this._f288_._f1dc5_)), this._f288_._f1dc5_);
                            project6D.SetCapture(true);

                            this._f28e_ = null;
                            this.InvalidateAllViews(true);
                            return;
                        }
                        else if (project6000_wuc != null && !project6000_wuc._f305_())
                        {
                            this.SetCapture(false);
                            project6000_wuc._f306_(this._f28e_, new Point((int)(this._f291_.X / this._f288_._f1dc5_),
                                (int)(this._f291_.Y / this._f288_._f1dc5_)), this._f288_._f1dc5_);
                            project6000_wuc.SetCapture(true);

                            this._f28e_ = null;
                            this.InvalidateAllViews(true);
                            return;
                        }

                        // comps1 refers to the held list in _f28e_. The loop below moves its parts
                        // within this view while no target takes them.
                        FTCircuit.ComponentList<FTComponent> comps1 = this._f28e_;
                        // With no held parts, or an empty list, the move goes straight to the
                        // local repaint below.
                        if (comps1 != null && comps1.Count > 0)
                        {
                            // When ParentWnd._f10e7_ is set, the library window gets _f731_ with
                            // this circuit on every move of a pending transfer.
                            if (ParentWnd._f10e7_) ParentWnd.ComponentLibraryWindow._f731_(this._f288_);

                            double distance_x1 = (double)x / zoom - this._f291_.X;
                            double distance_y1 = (double)y / zoom - this._f291_.Y;

                            this._f358_(false);

                            if (comps1.Count > 0 && (ModifierKeys & Keys.Control) != Keys.Control)
                            {
                                // Filtering builds the separate list temp_comps1. The held list in
                                // _f28e_ is not modified by this filter.
                                FTCircuit.ComponentList<FTComponent> temp_comps = new FTCircuit.ComponentList<FTComponent>(comps1);
                                FTCircuit.ComponentList<FTComponent> temp_comps1 = new FTCircuit.ComponentList<FTComponent>(temp_comps.Count, temp_comps._f1dc5_);
                                foreach (FTComponent component in temp_comps)
                                    if (component._f2a5b_)
                                        temp_comps1.Add(component);
                                if (temp_comps1.Count > 0) temp_comps = temp_comps1;

                                bool snapped = this._f288_._f21a9_(temp_comps, ref distance_x1, ref distance_y1,
                                    out ls, out ls2, ParentWnd.SharedSettings.GridWidthPixels(this._f288_._f1dc5_), ParentWnd.SharedSettings._f112a_(),
                                    out this._f2db_, ParentWnd.SharedSettings._f112b_, ViewId);

                                // Same ten-thousandths trim as in the move-within-the-view branch:
                                // x / zoom = 12.34567 takes 0.00007 off the offset. It runs after
                                // the snap call, so any snap correction already folded into
                                // distance_x1 stays and only the pointer's fraction is removed.
                                distance_x1 = distance_x1 - ((double)x / zoom * 10000.0 - (int)((double)x / zoom * 10000.0)) / 10000.0;
                                distance_y1 = distance_y1 - ((double)y / zoom * 10000.0 - (int)((double)y / zoom * 10000.0)) / 10000.0;

                                if (snapped)
                                {
                                    if (ls != null)
                                    {
                                        foreach (Segment segment in ls)
                                        {
                                            RectangleD rect = new RectangleD(segment.p1, segment.p2);
                                            rect.Inflate(1, 1);
                                            this._f294_.Add(new Segment(segment.p1, segment.p2));
                                        }
                                    }
                                    if (ls2 != null)
                                    {
                                        foreach (Segment segment in ls2)
                                        {
                                            RectangleD rect = new RectangleD(segment.p1, segment.p2);
                                            rect.Inflate(1, 1);
                                            this._f295_.Add(new Segment(segment.p1, segment.p2));
                                        }
                                    }
                                }
                            }
                            // Example: UndoOrigin (40, 20) with a travel of (7.5, -3) puts the
                            // part at (47.5, 17) on this move, however many moves came before.
                            foreach (FTComponent component in comps1)
                            {
                                // A pending transfer also follows the pointer in its own view.
                                // Each part is its drag-start origin plus the snapped offset.
                                component.GraphProps.origin = component.GraphProps.UndoOrigin
                                    + new SizeD(distance_x1, distance_y1);

                                // Lines are pulled along only for parts with no _f2a23_ or whose
                                // _f2a23_ ID matches ViewId.
                                if (component._f2a23_ == null || component._f2a23_.ID == this.ViewId)
                                    foreach (FTConnector connector in component)
                                    {
                                        FTConnector connector1 = connector;
                                        if (connector1.line == null || connector1.line.GraphProps.point == null)
                                            if (connector1.connection != null)
                                                connector1 = connector1.connection;
                                        if (connector1.line != null && connector1.line.GraphProps.point != null)
                                        {
                                            FTConnector connector2 = connector1.connection;

                                            if (connector2 != null)
                                                if (connector2.component.GraphProps.state == FTComponent.ComponentGraphics.State.Normal
                                                    || (connector != connector1 && connector1.component.GraphProps.state == FTComponent.ComponentGraphics.State.Normal))
                                                {
                                                    // Unlike the move within the view, connectors moved
                                                    // here are not collected and no redraw rectangles
                                                    // are built. The whole view is repainted just below.
                                                    connector1._f2b39_(connector, distance_x1, distance_y1);
                                                }
                                        }
                                    }
                            }
                        }

                        // Only this view is invalidated and painted at once. Other views are not
                        // refreshed by this block.
                        this.Invalidate();
                        this.Update();
                    }

                    // _e1_, _e5_ and _ee_ move the end part comp_from and reconnect its line on
                    // each move. When the pointer is over another view of the same circuit, they
                    // hand the whole drag to that view instead.
                    if (this._f296_ == EditMode._e1_ || this._f296_ == EditMode._e5_ || this._f296_ == EditMode._ee_)
                    {
                        if (view != null && view != this && !view._f305_() && view._f288_ == this._f288_)
                        {
                            this.SetCapture(false);

                            // _f307_ receives the mode, the submode, both held connectors, both
                            // end parts, the first construction point _f29a_ and the press point,
                            // in that order.
                            view._f307_(this._f296_, this.draw_point1_mode, this._f2ac_, this._f2ad_, this.comp_from,
                                this.comp_to, this._f29a_, new Point(this._f291_.X, this._f291_.Y));

                            view.SetCapture(true);
                            this.comp_from = this.comp_to = null;
                            this._f2ac_ = this._f2ad_ = null;

                            this._f296_ = EditMode.NormalMode;
                            this.draw_point1_mode = EditSubmode.NormalMode;

                            this.InvalidateAllViews(true);
                            return;
                        }

                        // The end being dragged is _f2ad_ when a target connector or line is under
                        // the pointer. Otherwise _f2ad_ is cleared and nothing is connected.
                        FTConnector connector1 = this._f2ac_;
                        // Example: with _f2ad_ and _f2ae_ both set, the drag works on _f2ad_. With
                        // _f2ad_ set but neither _f2ae_ nor _f2af_, _f2b28_ is called on _f2ad_
                        // and nothing is dragged on this move.
                        if (this._f2ad_ != null)
                            if (this._f2ae_ != null || this._f2af_ != null)
                            {
                                connector1 = this._f2ad_;
                            }
                            else
                            {
                                this._f2ad_._f2b28_();
                                connector1 = null;
                            }

                        // Needs both an end part and a connector. Otherwise the handler goes on to
                        // the trailing branches.
                        if (this.comp_from != null && connector1 != null)
                        {
                            FTConnector connector2 = this.comp_from.GraphProps.Layers[0].Connectors[0];
                            connector1._f2b28_();

                            // A target connector _f2ae_, when present, must pass both _f2b0b_ and
                            // _f2aed_. With no target, the drag goes ahead.
                            if (this._f2ae_ == null || (this._f2ae_._f2b0b_ && this._f2ae_._f2aed_))
                            {
                                double distance_x = 0;
                                double distance_y = 0;

                                this._f358_(false);

                                // With Control held, neither the _ee_ orthogonal rule nor snapping
                                // applies, and the part is placed from the raw pointer less 6.
                                // Example with the rule: first point (10, 10) and pointer (30, 14)
                                // in drawing units differ by 20 in X and 4 in Y, so y is reset to
                                // 10 × zoom.
                                if ((ModifierKeys & Keys.Control) != Keys.Control)
                                {
                                    // In _ee_ the line is kept orthogonal: the smaller offset from
                                    // the first point is set to zero, so the segment is either
                                    // horizontal or vertical.
                                    if (this._f296_ == EditMode._ee_)
                                        if (Math.Abs((double)x / zoom - this._f29a_.X) > Math.Abs((double)y / zoom - this._f29a_.Y))
                                            y = (int)(this._f29a_.Y * zoom);
                                        else
                                            x = (int)(this._f29a_.X * zoom);

                                    if (this._f288_._f21a9_((double)x, (double)y, this.zoom, ref distance_x,
                                        ref distance_y, out ls, out ls2, ParentWnd.SharedSettings.GridWidthPixels(this._f288_._f1dc5_), ParentWnd.SharedSettings._f112a_(),
                                        out this._f2db_, ParentWnd.SharedSettings._f112b_, ViewId))
                                    {
                                        if (ls != null)
                                        {
                                            foreach (Segment segment in ls) this._f294_.Add(new Segment(segment.p1, segment.p2));
                                        }
                                        if (ls2 != null)
                                        {
                                            foreach (Segment segment in ls2) this._f295_.Add(new Segment(segment.p1, segment.p2));
                                        }
                                    }
                                }

                                distance_x = distance_x + (double)x / zoom - 6.0;
                                distance_y = distance_y + (double)y / zoom - 6.0;

                                // Example: a pointer at (100, 60) in drawing units with a snap
                                // correction of (0.5, 0) places the end part at (94.5, 54).
                                this.comp_from.GraphProps.origin = new PointD(distance_x, distance_y);

                                // Four ways to reconnect are tried in order. The first is a
                                // different target connector _f2ae_ that passes _f2b0b_. The next
                                // is the held line _f2af_, when _f2ac_ is not that line's own
                                // connector. Then comes the connector made from temp_object when
                                // its _f26d5_ is set, and last the start part's own connector.
                                if (this._f2ae_ != null && this._f2ae_ != connector1 && this._f2ae_._f2b0b_)
                                    connector1.Connect(new SetStatusTextDelegate(ParentWnd._f134c_), this._f288_, this._f2ae_, true, null, 0,
                                        null, 0,
                                        ParentWnd.SharedSettings._f10f5_, ParentWnd.SharedSettings.DefaultLineThickness, ParentWnd.SharedSettings.DefaultLineStyle,
                                        ParentWnd.SharedSettings._f10f8_, ParentWnd.SharedSettings._f10f9_,
                                        this._f288_.KeepOwnLayer ? 1 : this._f288_.ActiveLayer,
                                        ParentWnd.SharedSettings.GridWidthPixels(this._f288_._f1dc5_));
                                else if (this._f2af_ != null
                                    && this._f2ac_ != this._f2af_.connector)
                                {
                                    FTComponent component = connector1.component;

                                    // In _e5_ an _e133_ part does not reconnect while its X stays
                                    // the same. This avoids rebuilding the line on purely vertical
                                    // moves.
                                    if (this._f296_ != EditMode._e5_
                                        || component.objectType != FTObject.ObjectType._e133_
                                        || !FTCompare.AlmostEqual(distance_x, component.GraphProps.origin.X))
                                        connector1.Connect(new SetStatusTextDelegate(ParentWnd._f134c_), this._f288_,
                                            connector2, (this._f2af_ != null), null, 0, this._f2af_, this._f2b0_,
                                            ParentWnd.SharedSettings._f10f5_, ParentWnd.SharedSettings.DefaultLineThickness, ParentWnd.SharedSettings.DefaultLineStyle,
                                            ParentWnd.SharedSettings._f10f8_, ParentWnd.SharedSettings._f10f9_,
                                            this._f288_.KeepOwnLayer ? 1 : this._f288_.ActiveLayer,
                                            ParentWnd.SharedSettings.GridWidthPixels(this._f288_._f1dc5_));
                                }
                                else if (this.temp_object != null && this.temp_object._f26d5_)
                                {
                                    // _f2ae8_ on temp_object supplies the connector, which is kept
                                    // in _f2ae_ for later moves and made visible before Connect.
                                    this._f2ae_ = this.temp_object._f2ae8_();
                                    this._f2ae_.GraphProps.visible = true;

                                    connector1.Connect(new SetStatusTextDelegate(ParentWnd._f134c_), this._f288_, this._f2ae_, true, null, 0,
                                        null, 0,
                                        ParentWnd.SharedSettings._f10f5_, ParentWnd.SharedSettings.DefaultLineThickness, ParentWnd.SharedSettings.DefaultLineStyle,
                                        ParentWnd.SharedSettings._f10f8_, ParentWnd.SharedSettings._f10f9_,
                                        this._f288_.KeepOwnLayer ? 1 : this._f288_.ActiveLayer,
                                        ParentWnd.SharedSettings.GridWidthPixels(this._f288_._f1dc5_));
                                }
                                else
                                    connector1.Connect(new SetStatusTextDelegate(ParentWnd._f134c_), this._f288_, connector2,
                                        (this._f2af_ != null), null, 0, null, 0,
                                        ParentWnd.SharedSettings._f10f5_, ParentWnd.SharedSettings.DefaultLineThickness, ParentWnd.SharedSettings.DefaultLineStyle,
                                        ParentWnd.SharedSettings._f10f8_, ParentWnd.SharedSettings._f10f9_,
                                        this._f288_.KeepOwnLayer ? 1 : this._f288_.ActiveLayer,
                                        ParentWnd.SharedSettings.GridWidthPixels(this._f288_._f1dc5_));

                                // After whichever Connect ran, _f26aa_ runs on the connector's
                                // resulting line if it has one.
                                if (connector1.line != null)
                                {
                                    FTLine line1 = connector1.line;
                                    line1._f26aa_();
                                }
                            }

                            // All views are redrawn whenever the end part and connector exist,
                            // even when the _f2ae_ test skipped the reconnect.
                            this.InvalidateAllViews(true);
                        }
                    }

                    // _e18_ rebuilds the first primitive of the single selected part as a straight
                    // chord from a fixed end to the snapped pointer. It then resizes the box and
                    // rescales the connector offsets. This branch always returns.
                    if (this._f296_ == EditMode._e18_)
                    {
                        try
                        {
                            FTCircuit.ComponentList<FTComponent> components = this._f288_.SelectedCircuitComponents();

                            if (components.Count == 1)
                            {
                                FTComponent component = components[0];
                                FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] arc = component.GraphProps.Layers[0].Primitives;

                                // Throughout this handler, selector 1 gives the X result of
                                // RotateCoordinate and selector 0 the Y result. The chord's first
                                // end is scaled by _f0_ and _f1_, rotated by the part's rotation
                                // and added to the box centre, giving its place in drawing units.
                                double distance_x1 = FTObject.RotateCoordinate(1, component.GraphProps.rotation,
                                    arc[0].x1 * component.GraphProps._f0_, arc[0].y1 * component.GraphProps._f1_);
                                double distance_y1 = FTObject.RotateCoordinate(0, component.GraphProps.rotation,
                                    arc[0].x1 * component.GraphProps._f0_, arc[0].y1 * component.GraphProps._f1_);
                                PointD startPoint = new PointD(component.GraphProps.origin.X + component.GraphProps.extent.Width / 2 + distance_x1,
                                    component.GraphProps.origin.Y + component.GraphProps.extent.Height / 2 + distance_y1);
                                double distance_x2 = FTObject.RotateCoordinate(1, component.GraphProps.rotation,
                                    arc[0].x2 * component.GraphProps._f0_, arc[0].y2 * component.GraphProps._f1_);
                                double distance_y2 = FTObject.RotateCoordinate(0, component.GraphProps.rotation,
                                    arc[0].x2 * component.GraphProps._f0_, arc[0].y2 * component.GraphProps._f1_);
                                PointD endPoint = new PointD(component.GraphProps.origin.X + component.GraphProps.extent.Width / 2 + distance_x2,
                                    component.GraphProps.origin.Y + component.GraphProps.extent.Height / 2 + distance_y2);

                                // These corrections stay 0 with Control held, so the raw pointer
                                // position is used.
                                double distance_x3 = 0;
                                double distance_y3 = 0;

                                if (components.Count > 0 && (ModifierKeys & Keys.Control) != Keys.Control)
                                {
                                    this.draw_point1_mode = EditSubmode.NormalMode;

                                    this._f358_(false);

                                    this._f2da_ = this._f288_._f21a9_((double)x, (double)y, this.zoom, ref distance_x3, ref distance_y3, out ls, out ls2,
                                        ParentWnd.SharedSettings.GridWidthPixels(this._f288_._f1dc5_), ParentWnd.SharedSettings._f112a_(), out this._f2db_,
                                        ParentWnd.SharedSettings._f112b_, ViewId);
                                }

                                PointD mousePoint = new PointD((double)x / zoom + distance_x3,
                                    (double)y / zoom + distance_y3);

                                // Example: with ends (0, 0) and (40, 0) and the pointer at (35,
                                // 5), the end is nearer, so the start stays fixed as _f29a_ and
                                // the pointer becomes draw_point2.
                                double angle = 1;
                                // The arc end closer to the pointer is the one being dragged. The
                                // other end stays fixed, so the arc is rebuilt from the fixed end
                                // to the snapped pointer position.
                                if (FTCompare.Distance(startPoint, mousePoint) < FTCompare.Distance(endPoint, mousePoint))
                                {
                                    this.draw_point2 = endPoint;
                                    this._f29a_ = mousePoint;
                                }
                                else
                                {
                                    this._f29a_ = startPoint;
                                    this.draw_point2 = mousePoint;
                                }

                                // center is the midpoint of the new chord in drawing units. It
                                // becomes the centre of the rebuilt box below.
                                PointD center = new PointD((this._f29a_.X + this.draw_point2.X) / 2,
                                    (this._f29a_.Y + this.draw_point2.Y) / 2);

                                // Both end points are moved so that the chord's midpoint becomes
                                // the origin. Length and angle are then measured about the centre,
                                // which matches arc x1 = -length/2 and x2 = +length/2 below.
                                this._f29a_.Offset(-center.X, -center.Y);
                                this.draw_point2.Offset(-center.X, -center.Y);

                                // Example: centred ends at (-15, 0) and (15, 0) give a length of
                                // 30.
                                double length = FTCompare.Distance(this._f29a_, this.draw_point2);

                                // Angle of the new chord in degrees, with Y negated because screen
                                // Y grows downward. A vertical chord (equal X) is fixed at 90
                                // without calling Atan2. Negative results are shifted into 0..360.
                                // Example: from (0,0) to (10,-10) gives Atan2(10, 10) = 45
                                // degrees.
                                double aux_y = (this._f29a_.X == this.draw_point2.X) ? 90 : Math.Atan2(
                                    this._f29a_.Y - this.draw_point2.Y, this.draw_point2.X - this._f29a_.X) * 180 / Math.PI;
                                // Example: from (0, 0) to (10, 10) in screen coordinates, Atan2(0
                                // - 10, 10 - 0) is -45 degrees, which is shifted to 315.
                                if (aux_y < 0) aux_y += 360;

                                // The old chord width must be read before x1 and x2 are
                                // overwritten just below, because it is the denominator that
                                // rescales the connector offsets. When it is zero the rescale is
                                // skipped.
                                double aux_x = arc[0].x2 - arc[0].x1;

                                arc[0].x1 = -length / 2;
                                arc[0].x2 = length / 2;
                                // The rotation takes the chord angle, and both scales are reset to
                                // 1, so the stored ends match the true length.
                                component.GraphProps.rotation = aux_y;
                                component.GraphProps._f0_ = 1;
                                component.GraphProps._f1_ = 1;

                                // Rebuilds the bounding box around the new chord. It is 1 unit
                                // wider on each side than the chord and 4 units tall, centred on
                                // the chord's midpoint. The scales are reset to 1 just above
                                // because length is already in drawing units.
                                component.GraphProps.origin = new PointD(center.X - length / 2 - 1, center.Y - 2);
                                // Example: a centre of (100, 50) and a length of 30 give an origin
                                // of (84, 48) and an extent of 32 by 4.
                                component.GraphProps.extent = new SizeD(length + 2, 4);
                                // _f208a_ runs after the box is set and before the connector
                                // offsets are rescaled.
                                component._f208a_();

                                try
                                {
                                    if (component.GraphProps.Layers != null && component.GraphProps.Layers.Length > 0
                                        && component.GraphProps.Layers[0].Connectors != null
                                        && !FTCompare.IsZero(aux_x))
                                    {
                                        foreach (FTConnector connector in component.GraphProps.Layers[0].Connectors)
                                        {
                                            // Scales each connector's X offset by the ratio of the
                                            // new chord length to the old one, so connectors keep
                                            // their relative place along the arc. Example: an old
                                            // width of 40 and a new length of 60 move an offset of
                                            // 10 to 15. angle is fixed at 1 and leaves the product
                                            // unchanged.
                                            connector.GraphProps._f2af3_.X *= (length / aux_x) * angle;

                                            // Each connected line is recomputed through _f2697_
                                            // right after its connector's offset changes.
                                            if (connector.connection != null
                                                && connector.connection.line != null)
                                                connector.connection.line._f2697_();
                                        }
                                    }
                                }
                                catch { }

                                // Clears the temporary drag points after use, so later paint code
                                // does not draw this move's construction lines.
                                this.draw_point2 = this.draw_point3 = this._f29a_ = new PointD(0, 0);

                                List<RectangleD> aryRects = new List<RectangleD>();
                                // _f211d_ fills aryRects for this part, with the status-text
                                // callback. All views are then redrawn in full just below.
                                this._f288_._f211d_(aryRects, new SetStatusTextDelegate(ParentWnd._f134c_), component);
                            }
                        }
                        catch { }

                        // Runs even when no single part is selected or the reshape threw, so every
                        // move in _e18_ repaints all views.
                        this.InvalidateAllViews(true);
                        return;
                    }

                    // _e19_ moves one point of the single selected part's first primitive, the
                    // point at arc_point_index, to the snapped pointer. This branch always
                    // returns.
                    if (this._f296_ == EditMode._e19_)
                    {
                        try
                        {
                            FTCircuit.ComponentList<FTComponent> components = this._f288_.SelectedCircuitComponents();

                            if (components.Count == 1)
                            {
                                FTComponent component = components[0];
                                // The rotation and scales are read before the point changes. They
                                // turn the pointer offset into the part's own frame below.
                                double rotation = component.GraphProps.rotation;
                                double scaleX = component.GraphProps._f0_;
                                double scaleY = component.GraphProps._f1_;
                                FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] arc = component.GraphProps.Layers[0].Primitives;

                                double distance_x3 = 0;
                                double distance_y3 = 0;

                                if (components.Count > 0 && (ModifierKeys & Keys.Control) != Keys.Control)
                                {
                                    this.draw_point1_mode = EditSubmode.NormalMode;

                                    this._f358_(false);

                                    this._f2da_ = this._f288_._f21a9_((double)x, (double)y, this.zoom, ref distance_x3, ref distance_y3, out ls, out ls2,
                                        ParentWnd.SharedSettings.GridWidthPixels(this._f288_._f1dc5_), ParentWnd.SharedSettings._f112a_(), out this._f2db_,
                                        ParentWnd.SharedSettings._f112b_, ViewId);
                                }

                                this.draw_point2 = new PointD((double)x / zoom + distance_x3,
                                    (double)y / zoom + distance_y3);

                                // The pointer is made relative to the part's centre before it is
                                // stored.
                                PointD center = component.GraphProps.center;
                                this.draw_point2.Offset(-center.X, -center.Y);

                                // The rotation test uses the tolerance comparison, not an exact
                                // zero check, so rotations within tolerance of zero take the
                                // cheaper path. A scale of zero in either axis makes the stored
                                // point infinite or NaN.
                                if (FTCompare.IsZero(rotation))
                                {
                                    // Example: a pointer offset of (20, -10) with scales of 2 and
                                    // 1 stores (10, -10).
                                    arc[0].PointsX[arc_point_index] = this.draw_point2.X / scaleX;
                                    arc[0].PointsY[arc_point_index] = this.draw_point2.Y / scaleY;
                                }
                                else
                                {
                                    // When the part is rotated, the pointer offset is turned back
                                    // by -rotation before it is divided by the scales, so the
                                    // stored arc point is in the part's own unrotated, unscaled
                                    // frame. With no rotation the plain division is enough.
                                    arc[0].PointsX[arc_point_index] = FTObject.RotateCoordinate(1, -rotation, this.draw_point2.X, this.draw_point2.Y) / scaleX;
                                    arc[0].PointsY[arc_point_index] = FTObject.RotateCoordinate(0, -rotation, this.draw_point2.X, this.draw_point2.Y) / scaleY;
                                }

                                // The geometry is recomputed after the arc point changes and
                                // before the layer is refreshed with the circuit's unit. This
                                // order lets the layer see the new bounds.
                                component.GraphProps._f2754_();
                                component.GraphProps.Layers[0]._f2876_(this._f288_._f1dc5_, true);

                                // All three construction points are zeroed after the edit, as in
                                // _e18_.
                                this.draw_point3 = this.draw_point2 = this._f29a_ = new PointD(0, 0);
                            }
                        }
                        catch { }

                        this.InvalidateAllViews(true);
                        return;
                    }

                    // _e8_ resizes the single selected part by changing its scales from the
                    // pointer travel since the press. The handle in selected_table_object chooses
                    // which axes change. A successful resize returns from inside the try.
                    if (this._f296_ == EditMode._e8_)
                    {
                        try
                        {
                            // Total travel in drawing units. For some part types it is
                            // snap-corrected and trimmed below before use.
                            double distance_x = (double)x / zoom - this._f291_.X;
                            double distance_y = (double)y / zoom - this._f291_.Y;

                            FTCircuit.ComponentList<FTComponent> components = this._f288_.SelectedCircuitComponents();
                            if (components.Count == 1)
                            {
                                FTComponent component = components[0];

                                // The text box's _f276f_ is marked for update on every resize move
                                // when the part has one.
                                if (component.GraphProps.text_box != null && component.GraphProps.text_box._f276f_ != null)
                                    component.GraphProps.text_box._f276f_.update = true;

                                bool bInflateWidth = true;
                                bool bInflateHeight = true;

                                // widthAlwaysScale holds for parts scaled evenly about their
                                // centre: not _f26d4_ or _f26d6_, not of the listed types, and
                                // with no text box or a centred one. heightAlwaysScale applies the
                                // same tests except _f26d4_, using the vertical alignment.
                                bool widthAlwaysScale = !component._f26d4_ && component.objectType != FTObject.ObjectType._e135_
                                    && component.objectType != FTObject.ObjectType.Bitmap && component.objectType != FTObject.ObjectType._e13b_
                                    && !component._f26d6_ && component.objectType != FTObject.ObjectType._e13a_
                                    && (component.GraphProps.text_box == null
                                        || component.GraphProps.text_box._f2773_ == FTComponent.ComponentGraphics.HorizontalAlign.Center);
                                bool heightAlwaysScale = component.objectType != FTObject.ObjectType._e135_
                                    && component.objectType != FTObject.ObjectType.Bitmap && component.objectType != FTObject.ObjectType._e13b_
                                    && !component._f26d6_ && component.objectType != FTObject.ObjectType._e13a_
                                    && (component.GraphProps.text_box == null
                                        || component.GraphProps.text_box._f2774_ == FTComponent.ComponentGraphics.VerticalAlign.Center);

                                // Without Shift, the submode becomes _e2e_, which turns on scale
                                // rounding below. With Shift it is NormalMode, and scales stay
                                // unrounded.
                                if ((ModifierKeys & Keys.Shift) != Keys.Shift)
                                {
                                    this.draw_point1_mode = EditSubmode._e2e_;

                                    // Only the listed types snap during a resize, and only without
                                    // Control. Their snap also sets the submode back to
                                    // NormalMode, so their scales are not rounded.
                                    if ((component.objectType == FTObject.ObjectType._e135_ || component.objectType == FTObject.ObjectType.Bitmap
                                        || component.objectType == FTObject.ObjectType._e138_ || component.objectType == FTObject.ObjectType._e137_
                                        || component.objectType == FTObject.ObjectType.Cable || component.objectType == FTObject.ObjectType._e13b_
                                        || component.objectType == FTObject.ObjectType.FunctionalDiagram || component.objectType == FTObject.ObjectType.Table)
                                        && (components.Count > 0 && (ModifierKeys & Keys.Control) != Keys.Control))
                                    {
                                        this.draw_point1_mode = EditSubmode.NormalMode;

                                        this._f358_(false);

                                        this._f2da_ = this._f288_._f21a9_(components, ref distance_x, ref distance_y, out ls, out ls2, ParentWnd.SharedSettings.GridWidthPixels(this._f288_._f1dc5_), ParentWnd.SharedSettings._f112a_(), out this._f2db_, ParentWnd.SharedSettings._f112b_,
                                            ViewId);

                                        // Same ten-thousandths trim used for moves. It sits inside
                                        // the snap branch, so a resize with Shift held, or with
                                        // Control held, keeps the raw fraction of the pointer
                                        // offset.
                                        distance_x = distance_x - ((double)x / zoom * 10000.0 - (int)((double)x / zoom * 10000.0)) / 10000.0;
                                        distance_y = distance_y - ((double)y / zoom * 10000.0 - (int)((double)y / zoom * 10000.0)) / 10000.0;
                                    }
                                }
                                else
                                    this.draw_point1_mode = EditSubmode.NormalMode;

                                List<RectangleD> aryRects = new List<RectangleD>();
                                // _f274e_() runs before the drag-start scales _f2715_ and _f2716_
                                // and the rotation are read.
                                component.GraphProps._f274e_();
                                double auxScaleX = component.GraphProps._f2715_;
                                double auxScaleY = component.GraphProps._f2716_;
                                double aux_rotation = component.GraphProps.rotation;

                                // Example with _f2d8_ = 1: a width of 40 at scale 1 and a travel
                                // of 10 give (10 + 20) × 2 / 40 = 1.5 with factor 1, so each edge
                                // moves 10. With factor 0.5 the result is 1.25, and the width
                                // grows by 10 in total.
                                double factorX = 1, factorY = 1;

                                if (!widthAlwaysScale)
                                {
                                    RectangleD rect11 = component.GraphProps._f2750_(0, 0, 1);

                                    // Parts whose width does not always scale are resized from one
                                    // edge. The pointer offset is halved because the scale formula
                                    // below treats the offset as a change at both edges about the
                                    // centre.
                                    factorX = factorX / 2;

                                    // Rotates the press point back into the part's own frame about
                                    // the box centre. Its side of the centre, adjusted by the sign
                                    // of the starting X scale, decides whether the width grows
                                    // from the left or from the right edge.
                                    double distance_x1 = FTObject.RotateCoordinate(1, -aux_rotation,
                                        this._f291_.X - rect11.Left - rect11.Width / 2,
                                        this._f291_.Y - rect11.Top - rect11.Height / 2) + rect11.Left + rect11.Width / 2;

                                    // Example: a box from X 0 to 40 with scale 1 has its centre at
                                    // 20. A press at X 30 leaves bInflateWidth true, and a press
                                    // at X 10 clears it. A negative starting scale flips both
                                    // sides of the test.
                                    if (distance_x1 * Math.Sign(component.GraphProps._f2715_)
                                        < (rect11.Left + rect11.Width / 2) * Math.Sign(component.GraphProps._f2715_))
                                        bInflateWidth = false;
                                }

                                if (!heightAlwaysScale)
                                {
                                    RectangleD rect2 = component.GraphProps._f2750_(0, 0, 1);

                                    factorY = factorY / 2;

                                    double distance_y1 = FTObject.RotateCoordinate(0, -aux_rotation,
                                        this._f291_.X - rect2.Left - rect2.Width / 2,
                                        this._f291_.Y - rect2.Top - rect2.Height / 2) + rect2.Top + rect2.Height / 2;

                                    if (distance_y1 * Math.Sign(component.GraphProps._f2716_)
                                        < (rect2.Top + rect2.Height / 2) * Math.Sign(component.GraphProps._f2716_))
                                        bInflateHeight = false;
                                }

                                // The part's current box and related areas are collected before
                                // the scales change, so the old extent is repainted.
                                aryRects.Add(component.GraphProps._f2751_());
                                this._f463_(component, aryRects);

                                bool keepProportion = false;
                                // Splits the rotation into eight 45-degree sectors centred on
                                // multiples of 45 degrees. Near 0, 90, 180 and 270 degrees,
                                // proportional scaling follows the _e3a_ and _e3b_ handles. On the
                                // diagonal sectors it follows _e38_ and _e39_. For example, 30
                                // degrees falls in the else branch.
                                if (aux_rotation >= 0 && aux_rotation < 22.5 || aux_rotation >= 337.5
                                    || aux_rotation >= 67.5 && aux_rotation < 112.5 || aux_rotation >= 247.5 && aux_rotation < 292.5
                                    || aux_rotation >= 157.5 && aux_rotation < 202.5)
                                    keepProportion = selected_table_object == _f3e0_._e3a_ || selected_table_object == _f3e0_._e3b_;
                                else
                                    keepProportion = selected_table_object == _f3e0_._e38_ || selected_table_object == _f3e0_._e39_;

                                // _f26d6_ parts change their real width instead of their scale,
                                // then return.
                                if (component._f26d6_)
                                {
                                    try
                                    {
                                        // deltaWidth is the travel turned into the part's frame
                                        // and multiplied by _f2d8_. Only the X result is used, so
                                        // the height never changes here.
                                        double deltaWidth = FTObject.RotateCoordinate(1, -aux_rotation,
                                            this._f2d8_ * distance_x,
                                            this._f2d8_ * distance_y);
                                        double auxWidth = component.GraphProps.UndoExtent.Width;
                                        double auxCenterX = component.GraphProps.UndoOrigin.X + auxWidth / 2;
                                        double auxCenterY = component.GraphProps.UndoOrigin.Y + component.GraphProps.UndoExtent.Height / 2;

                                        // Example: an old width of 40 and a deltaWidth of 10 give
                                        // a new width of 50, with the centre moving 5 along the
                                        // part's own X before rotation.
                                        double newWidth = auxWidth + deltaWidth;
                                        double newCenterX = auxCenterX + (newWidth - auxWidth) / 2;
                                        double newCenterY = auxCenterY;
                                        // The fixed edge is found by rotating half the old and
                                        // half the new width about the part's centre. The origin
                                        // is then moved by the edge difference, so the edge not
                                        // being dragged stays in place on screen after rotation.
                                        double auxEdgeX = auxCenterX - this._f2d8_ * FTObject.RotateCoordinate(1, aux_rotation, auxWidth / 2, 0);
                                        double auxEdgeY = auxCenterY - this._f2d8_ * FTObject.RotateCoordinate(0, aux_rotation, auxWidth / 2, 0);
                                        double newEdgeX = newCenterX - this._f2d8_ * FTObject.RotateCoordinate(1, aux_rotation, newWidth / 2, 0);
                                        double newEdgeY = newCenterY - this._f2d8_ * FTObject.RotateCoordinate(0, aux_rotation, newWidth / 2, 0);
                                        double currentWidth = component.GraphProps.extent.Width;

                                        // Width changes are accepted only when the new width stays
                                        // above 16 and every connector stays within the new
                                        // half-width, less half its own width. Otherwise the part
                                        // is left unchanged for this move.
                                        bool widthValid = newWidth > 16;

                                        foreach (FTConnector connector in component)
                                        {
                                            // Example with _f2d8_ = 1: going from a current width
                                            // of 40 to 50 shifts each offset by -5. A connector at
                                            // offset 20 moves to 15, which must stay within 25
                                            // less half its own width.
                                            double move_x = connector.GraphProps._f2af3_.X
                                                - this._f2d8_ * (newWidth - currentWidth) / 2;
                                            if (Math.Abs(move_x) > newWidth / 2 - connector.GraphProps.extent.Width / 2)
                                                widthValid = false;
                                        }

                                        if (widthValid)
                                        {
                                            // The origin is set from UndoOrigin plus the edge
                                            // difference, so repeated moves do not add up.
                                            component.GraphProps.origin.X = component.GraphProps.UndoOrigin.X + auxEdgeX - newEdgeX;
                                            component.GraphProps.origin.Y = component.GraphProps.UndoOrigin.Y + auxEdgeY - newEdgeY;
                                            foreach (FTConnector connector in component)
                                                connector.GraphProps._f2af3_.X -=
                                                    this._f2d8_ * (newWidth - currentWidth) / 2;
                                            component.GraphProps.extent.Width = newWidth;

                                            // The part's outline is rebuilt as two horizontal
                                            // lines at ±height/2 across the new width, replacing
                                            // the layer's previous line list.
                                            FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] arc1 = new FTComponent.ComponentGraphics.GraphicsLayer.Primitive[2];
                                            arc1[0] = new FTComponent.ComponentGraphics.GraphicsLayer.Primitive();
                                            arc1[0].AddLine(new PointD(-component.GraphProps.extent.Width / 2,
                                                component.GraphProps.extent.Height / 2),
                                                new PointD(component.GraphProps.extent.Width / 2, component.GraphProps.extent.Height / 2),
                                                SharedResources._f252d_, Color.Black, LineStyle.STY_STDLINE, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE);

                                            arc1[1] = new FTComponent.ComponentGraphics.GraphicsLayer.Primitive();
                                            arc1[1].AddLine(new PointD(-component.GraphProps.extent.Width / 2,
                                                -component.GraphProps.extent.Height / 2),
                                                new PointD(component.GraphProps.extent.Width / 2, -component.GraphProps.extent.Height / 2),
                                                SharedResources._f252d_, Color.Black, LineStyle.STY_STDLINE, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE);
                                            component.GraphProps.Layers[0].SetPrimitives(arc1);

                                            // _f208a_ runs after the new outline is set. All views
                                            // are redrawn only when the width was accepted.
                                            component._f208a_();

                                            this.InvalidateAllViews(true);
                                        }
                                    }
                                    catch { }

                                    // A _f26d6_ part always returns here, so the scale logic below
                                    // never applies to it.
                                    return;
                                }

                                // Each sector block sets _f0_, _f1_ or both, depending on the
                                // handle in selected_table_object. keepProportion sets both. New
                                // scale = (_f2d8_ or _f2d9_ × travel × factor + half the scaled
                                // extent) × 2 / extent. Near 0 degrees the travel is used
                                // unrotated.
                                if (aux_rotation >= 0 && aux_rotation < 22.5 || aux_rotation >= 337.5)
                                {
                                    if (keepProportion || selected_table_object == _f3e0_._e39_ || selected_table_object == _f3e0_._e3a_ || selected_table_object == _f3e0_._e3b_)
                                        component.GraphProps._f0_ = (_f2d8_ * distance_x * factorX + component.GraphProps.extent.Width * auxScaleX / 2) * 2 / component.GraphProps.extent.Width;
                                    if (keepProportion || selected_table_object == _f3e0_._e38_ || selected_table_object == _f3e0_._e3a_ || selected_table_object == _f3e0_._e3b_)
                                        component.GraphProps._f1_ = (_f2d9_ * distance_y * factorY + component.GraphProps.extent.Height * auxScaleY / 2) * 2 / component.GraphProps.extent.Height;
                                }
                                else if (aux_rotation >= 22.5 && aux_rotation < 67.5 ||
                                        aux_rotation >= 202.5 && aux_rotation < 247.5)
                                {
                                    // On the diagonal sectors the offset is turned back by
                                    // -rotation, so the scale follows the part's own axes and not
                                    // the screen's.
                                    double rotatedX = FTObject.RotateCoordinate(1, -aux_rotation, distance_x, distance_y) * factorX;
                                    double rotatedY = FTObject.RotateCoordinate(0, -aux_rotation, distance_x, distance_y) * factorY;

                                    if (keepProportion || selected_table_object == _f3e0_._e3b_ || selected_table_object == _f3e0_._e39_
                                       || selected_table_object == _f3e0_._e38_)
                                        component.GraphProps._f0_ = (_f2d8_ * rotatedX + component.GraphProps.extent.Width * auxScaleX / 2) * 2 / component.GraphProps.extent.Width;
                                    if (keepProportion || selected_table_object == _f3e0_._e3a_ || selected_table_object == _f3e0_._e39_
                                        || selected_table_object == _f3e0_._e38_)
                                        component.GraphProps._f1_ = (_f2d9_ * rotatedY + component.GraphProps.extent.Height * auxScaleY / 2) * 2 / component.GraphProps.extent.Height;
                                }
                                else if (aux_rotation >= 67.5 && aux_rotation < 112.5
                                    || aux_rotation >= 247.5 && aux_rotation < 292.5)
                                {
                                    // Near 90 and 270 degrees, _e38_ and _e39_ swap roles compared
                                    // with the near-0 sector.
                                    double rotatedX = FTObject.RotateCoordinate(1, -aux_rotation, distance_x, distance_y) * factorX;
                                    double rotatedY = FTObject.RotateCoordinate(0, -aux_rotation, distance_x, distance_y) * factorY;

                                    if (keepProportion || selected_table_object == _f3e0_._e38_
                                        || selected_table_object == _f3e0_._e3b_ || selected_table_object == _f3e0_._e3a_)
                                        component.GraphProps._f0_ = (_f2d8_ * rotatedX + component.GraphProps.extent.Width * auxScaleX / 2) * 2 / component.GraphProps.extent.Width;
                                    if (keepProportion || selected_table_object == _f3e0_._e39_
                                        || selected_table_object == _f3e0_._e3b_ || selected_table_object == _f3e0_._e3a_)
                                        component.GraphProps._f1_ = (_f2d9_ * rotatedY + component.GraphProps.extent.Height * auxScaleY / 2) * 2 / component.GraphProps.extent.Height;
                                }
                                else if (aux_rotation >= 112.5 && aux_rotation < 157.5 ||
                                        aux_rotation >= 292.5 && aux_rotation < 337.5)
                                {
                                    // Compared with the 22.5 to 67.5 sector, _e3a_ and _e3b_ swap
                                    // roles here.
                                    double rotatedX = FTObject.RotateCoordinate(1, -aux_rotation, distance_x, distance_y) * factorX;
                                    double rotatedY = FTObject.RotateCoordinate(0, -aux_rotation, distance_x, distance_y) * factorY;

                                    if (keepProportion || selected_table_object == _f3e0_._e3a_
                                        || selected_table_object == _f3e0_._e38_ || selected_table_object == _f3e0_._e39_)
                                        component.GraphProps._f0_ = (_f2d8_ * rotatedX + component.GraphProps.extent.Width * auxScaleX / 2) * 2 / component.GraphProps.extent.Width;
                                    if (keepProportion || selected_table_object == _f3e0_._e3b_
                                        || selected_table_object == _f3e0_._e38_ || selected_table_object == _f3e0_._e39_)
                                        component.GraphProps._f1_ = (_f2d9_ * rotatedY + component.GraphProps.extent.Height * auxScaleY / 2) * 2 / component.GraphProps.extent.Height;
                                }
                                else if (aux_rotation >= 157.5 && aux_rotation < 202.5)
                                {
                                    // Near 180 degrees, the handle sets match the near-0 sector,
                                    // but the travel is turned back by -rotation, unlike near 0.
                                    double rotatedX = FTObject.RotateCoordinate(1, -aux_rotation, distance_x, distance_y) * factorX;
                                    double rotatedY = FTObject.RotateCoordinate(0, -aux_rotation, distance_x, distance_y) * factorY;

                                    if (keepProportion || selected_table_object == _f3e0_._e39_
                                        || selected_table_object == _f3e0_._e3a_ || selected_table_object == _f3e0_._e3b_)
                                        component.GraphProps._f0_ = (_f2d8_ * rotatedX + component.GraphProps.extent.Width * auxScaleX / 2) * 2 / component.GraphProps.extent.Width;
                                    if (keepProportion || selected_table_object == _f3e0_._e38_
                                        || selected_table_object == _f3e0_._e3a_ || selected_table_object == _f3e0_._e3b_)
                                        component.GraphProps._f1_ = (_f2d9_ * rotatedY + component.GraphProps.extent.Height * auxScaleY / 2) * 2 / component.GraphProps.extent.Height;
                                }

                                // Rounding and limits apply only when a scale actually differs
                                // from its drag-start value.
                                if (!FTCompare.AlmostEqual(component.GraphProps._f0_, component.GraphProps._f2715_)
                                    || !FTCompare.AlmostEqual(component.GraphProps._f1_, component.GraphProps._f2716_))
                                {
                                    if (draw_point1_mode == EditSubmode._e2e_)
                                    {
                                        // With _e2e_ (Shift not held), a changed scale below 2 is
                                        // rounded to 0.05 steps and one of 2 or more to 0.25
                                        // steps. Rounding is half away from zero. Example: 1.337 ×
                                        // 20 = 26.74, plus 0.5 gives 27.24, which truncates to 27,
                                        // so the scale becomes 1.35. A scale of 3.1 becomes 3.0.
                                        if (!FTCompare.AlmostEqual(component.GraphProps._f0_, component.GraphProps._f2715_))
                                            if (Math.Abs(component.GraphProps._f0_) < 2)
                                                component.GraphProps._f0_ =
                                                    (int)(component.GraphProps._f0_ * 20 + Math.Sign(component.GraphProps._f0_) * 0.5) / 20.0;
                                            else
                                                component.GraphProps._f0_ =
                                                    (int)(component.GraphProps._f0_ * 4 + Math.Sign(component.GraphProps._f0_) * 0.5) / 4.0;
                                        if (!FTCompare.AlmostEqual(component.GraphProps._f1_, component.GraphProps._f2716_))
                                            if (Math.Abs(component.GraphProps._f1_) < 2)
                                                component.GraphProps._f1_ =
                                                    (int)(component.GraphProps._f1_ * 20 + Math.Sign(component.GraphProps._f1_) * 0.5) / 20.0;
                                            else
                                                component.GraphProps._f1_ =
                                                    (int)(component.GraphProps._f1_ * 4 + Math.Sign(component.GraphProps._f1_) * 0.5) / 4.0;
                                    }

                                    // A lower limit applies so that the scaled size never falls
                                    // below one drawing unit and the scale never falls below 0.01
                                    // in magnitude. Math.Sign keeps a mirrored (negative) scale
                                    // mirrored. A scale that is exactly 0 has sign 0, so it stays
                                    // 0 after the 0.01 step.
                                    if (Math.Abs(component.GraphProps._f0_ * component.GraphProps.extent.Width) < 1)
                                        component.GraphProps._f0_ = 1 / component.GraphProps.extent.Width;
                                    // Example: a height of 40 and a scale of 0.02 give 0.8 units,
                                    // below 1, so the scale becomes 1 / 40 = 0.025, which is
                                    // positive.
                                    if (Math.Abs(component.GraphProps._f1_ * component.GraphProps.extent.Height) < 1)
                                        component.GraphProps._f1_ = 1 / component.GraphProps.extent.Height;
                                    if (Math.Abs(component.GraphProps._f0_) < 0.01)
                                        component.GraphProps._f0_ = Math.Sign(component.GraphProps._f0_) * 0.01;
                                    if (Math.Abs(component.GraphProps._f1_) < 0.01)
                                        component.GraphProps._f1_ = Math.Sign(component.GraphProps._f1_) * 0.01;

                                    // Example: scales of 1.5 and -0.8 become 1.5 and -1.5.
                                    if (keepProportion)
                                    {
                                        // Proportional resize uses the larger of the two absolute
                                        // scales for both axes and keeps each axis's own sign, so
                                        // a mirrored axis stays mirrored.
                                        double scale1 = Math.Max(Math.Abs(component.GraphProps._f0_), Math.Abs(component.GraphProps._f1_));
                                        component.GraphProps._f0_ = Math.Sign(component.GraphProps._f0_) * scale1;
                                        component.GraphProps._f1_ = Math.Sign(component.GraphProps._f1_) * scale1;
                                    }
                                }

                                // These ratios to the scales at drag start are what grouped
                                // children and the general rescale receive. They are relative
                                // factors, not absolute scales. A starting scale of 0 makes them
                                // infinite or NaN.
                                double aux_scaleX = component.GraphProps._f0_ / component.GraphProps._f2715_;
                                double aux_scaleY = component.GraphProps._f1_ / component.GraphProps._f2716_;

                                // Grouped parts hand the relative scales to _f2a40_, with angle 0
                                // and the circuit's parts. Other parts are placed here.
                                if (component.GroupChildren != null && component.GroupChildren.Count > 0)
                                    component._f2a40_(aux_scaleX, aux_scaleY, 0, this._f288_.Components);
                                else
                                {
                                    // The pivot for _f2a4c_ is the drag-start box centre.
                                    double aux_center_x = component.GraphProps.UndoOrigin.X + component.GraphProps.extent.Width / 2;
                                    double aux_center_y = component.GraphProps.UndoOrigin.Y + component.GraphProps.extent.Height / 2;

                                    if (!widthAlwaysScale || !heightAlwaysScale)
                                    {
                                        double change_x1 = 0;
                                        double change_y1 = 0;

                                        if (!widthAlwaysScale)
                                            if (bInflateWidth)
                                            {
                                                // One-edge resize moves the origin by the half-size
                                                // change, so the opposite edge stays fixed. Example:
                                                // extent 40 with the scale going from 1 to 1.5 gives
                                                // change_x1 = 30 - 20 = 10. The change is rotated by
                                                // the part's rotation before it is added.
                                                change_x1 = component.GraphProps.extent.Width / 2 * component.GraphProps._f0_ -
                                                    component.GraphProps.extent.Width / 2 * component.GraphProps._f2715_;
                                                aux_center_x = component.GraphProps.UndoOrigin.X;
                                            }
                                            else
                                            {
                                                change_x1 = component.GraphProps.extent.Width / 2 * component.GraphProps._f2715_ -
                                                    component.GraphProps.extent.Width / 2 * component.GraphProps._f0_;
                                                aux_center_x = component.GraphProps.UndoOrigin.X + component.GraphProps.extent.Width;
                                            }

                                        if (!heightAlwaysScale)
                                            if (bInflateHeight)
                                            {
                                                change_y1 = component.GraphProps.extent.Height / 2 * component.GraphProps._f1_ -
                                                    component.GraphProps.extent.Height / 2 * component.GraphProps._f2716_;
                                                aux_center_y = component.GraphProps.UndoOrigin.Y;
                                            }
                                            else
                                            {
                                                change_y1 = component.GraphProps.extent.Height / 2 * component.GraphProps._f2716_ -
                                                    component.GraphProps.extent.Height / 2 * component.GraphProps._f1_;
                                                aux_center_y = component.GraphProps.UndoOrigin.Y + component.GraphProps.extent.Height;
                                            }

                                        component.GraphProps.origin.X = component.GraphProps.UndoOrigin.X
                                            + FTObject.RotateCoordinate(1, aux_rotation, change_x1, change_y1);
                                        component.GraphProps.origin.Y = component.GraphProps.UndoOrigin.Y
                                            + FTObject.RotateCoordinate(0, aux_rotation, change_x1, change_y1);

                                        if (component.objectType == FTObject.ObjectType._e13a_)
                                        {
                                            // For _e13a_ parts, the child named
                                            // ~DimensionValueString follows the box. If it or the
                                            // layers are missing, or there are fewer than 3
                                            // primitives, nothing is done.
                                            FTComponent component1 = component._f2651_("~DimensionValueString");

                                            if (component1 != null && component.GraphProps.Layers != null && component.GraphProps.Layers.Length > 0)
                                            {
                                                FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] arc = component.GraphProps.Layers[0].Primitives;
                                                if (arc.Length > 2)
                                                {
                                                    if (arc[2].ShapeKind == FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Arc)
                                                    {
                                                        // For an arc-type dimension line, the arc's midpoint
                                                        // Y sign shows which side the value text sits on.
                                                        // The text is later moved by the change of the box
                                                        // edge on that side.
                                                        PointD arcMid = arc[2]._f2817_(arc[2].StartAngle + (GalriVia._c1b1_._f30f2_(arc[2].StartAngle, arc[2].end)) / 2,
                                                            1, 1);
                                                        double sign = Math.Sign(arcMid.Y);

                                                        // offset_x is the shift of the box centre. offset_y
                                                        // also adds the change in half-height on the text's
                                                        // side. Example: height 20, sign 1, the scale going
                                                        // from 1 to 1.5 and no origin change give 15 - 10 =
                                                        // 5.
                                                        double offset_x = component.GraphProps.origin.X + component.GraphProps.extent.Width / 2
                                                            - (component.GraphProps.UndoOrigin.X + component.GraphProps.extent.Width / 2);
                                                        double offset_y = component.GraphProps.origin.Y + component.GraphProps.extent.Height / 2
                                                            + component.GraphProps.extent.Height / 2 * component.GraphProps._f1_ * sign
                                                            - (component.GraphProps.UndoOrigin.Y + component.GraphProps.extent.Height / 2
                                                            + component.GraphProps.extent.Height / 2 * component.GraphProps._f2716_ * sign);

                                                        // The text is first reset to its drag-start origin
                                                        // and rotated back about the old centre. It is then
                                                        // shifted in the unrotated frame and rotated forward
                                                        // about the new centre. Skipping the reset would
                                                        // pile up offsets on every mouse move.
                                                        component1.GraphProps.origin.X = component1.GraphProps.UndoOrigin.X;
                                                        component1.GraphProps.origin.Y = component1.GraphProps.UndoOrigin.Y;
                                                        component1._f29c6_(-component.GraphProps.rotation, component.GraphProps.UndoOrigin.X + component.GraphProps.extent.Width / 2,
                                                            component.GraphProps.UndoOrigin.Y + component.GraphProps.extent.Height / 2, true);

                                                        component1.GraphProps.origin.X += offset_x;
                                                        component1.GraphProps.origin.Y += offset_y;

                                                        component1._f29c6_(component.GraphProps.rotation, component.GraphProps.origin.X + component.GraphProps.extent.Width / 2,
                                                            component.GraphProps.origin.Y + component.GraphProps.extent.Height / 2, true);
                                                    }
                                                    else
                                                    {
                                                        // For a non-arc third primitive, the sign of its y1
                                                        // picks the side instead.
                                                        double sign = Math.Sign(arc[2].y1);

                                                        double offset_x = component.GraphProps.origin.X + component.GraphProps.extent.Width / 2
                                                            - (component.GraphProps.UndoOrigin.X + component.GraphProps.extent.Width / 2);
                                                        double offset_y = component.GraphProps.origin.Y + component.GraphProps.extent.Height / 2
                                                            + component.GraphProps.extent.Height / 2 * component.GraphProps._f1_ * sign
                                                            - (component.GraphProps.UndoOrigin.Y + component.GraphProps.extent.Height / 2
                                                            + component.GraphProps.extent.Height / 2 * component.GraphProps._f2716_ * sign);

                                                        component1.GraphProps.origin.X = component1.GraphProps.UndoOrigin.X;
                                                        component1.GraphProps.origin.Y = component1.GraphProps.UndoOrigin.Y;
                                                        component1._f29c6_(-component.GraphProps.rotation, component.GraphProps.UndoOrigin.X + component.GraphProps.extent.Width / 2,
                                                            component.GraphProps.UndoOrigin.Y + component.GraphProps.extent.Height / 2, true);

                                                        component1.GraphProps.origin.X += offset_x;
                                                        component1.GraphProps.origin.Y += offset_y;
                                                        component1._f29c6_(component.GraphProps.rotation, component.GraphProps.origin.X + component.GraphProps.extent.Width / 2,
                                                            component.GraphProps.origin.Y + component.GraphProps.extent.Height / 2, true);
                                                    }
                                                }
                                            }
                                        }
                                        else if (component.objectType == FTObject.ObjectType.Table && component._f2a1e_ != null)
                                            component._f2a4e_(aux_scaleX, aux_scaleY);
                                    }
                                    else
                                        component._f2a4c_(aux_scaleX, aux_scaleY, 0, aux_center_x, aux_center_y,
                                            this._f288_.Components);
                                }

                                // The new box is added after the scales and origin changed, so
                                // both the old and new areas are repainted.
                                if (aryRects.Count < 200) aryRects.Add(component.GraphProps._f2751_());

                                if (component.GroupChildren != null && component.GroupChildren.Count > 0)
                                {
                                    foreach (FTComponent child in component.GroupChildren)
                                        this._f288_._f211d_(aryRects, new SetStatusTextDelegate(ParentWnd._f134c_), child);
                                }

                                // _f211d_ runs for each group child and then for the part itself,
                                // with the status-text callback, adding their areas to aryRects.
                                this._f288_._f211d_(aryRects, new SetStatusTextDelegate(ParentWnd._f134c_), component);

                                // This return sits inside the try. If anything throws, or no
                                // single part is selected, the handler goes on to the later
                                // branches.
                                this.InvalidateAllViews(aryRects.ToArray(), true);
                                return;
                            }
                        }
                        catch { }
                    }

                    if (this._f296_ == EditMode._e9_)
                    {
                        List<RectangleD> aryRects = new List<RectangleD>();

                        FTCircuit.ComponentList<FTComponent> components = this._f288_.SelectedCircuitComponents();
                        if (components.Count == 1)
                        {
                            if ((ModifierKeys & Keys.Shift) != Keys.Shift)
                                this.draw_point1_mode = EditSubmode._e2e_;
                            else
                                this.draw_point1_mode = EditSubmode.NormalMode;

                            FTComponent component = components[0];
                            // rect is the part's box in drawing units from _f274e_(). Its centre
                            // is the point the pointer angle is measured around.
                            RectangleD rect = component.GraphProps._f274e_();
                            aryRects.Add(component.GraphProps._f2751_());
                            this._f463_(component, aryRects);

                            double originX = rect.Left + rect.Width / 2;
                            double originY = rect.Top + rect.Height / 2;

                            // Example: a press 10 units right of the centre (0 degrees) and a
                            // pointer 10 units above it (90 degrees), with a start angle of 20,
                            // give a rotation of 110.
                            double offset_x1 = (double)this._f291_.X - originX;
                            double offset_y1 = (double)this._f291_.Y - originY;
                            double offset_x2 = (double)x / zoom - originX;
                            double offset_y2 = (double)y / zoom - originY;

                            // Rotation follows the change in pointer angle about the box centre
                            // since the press, added to the angle at drag start. Y is negated
                            // because screen Y grows downward. The result is then wrapped into
                            // 0..360.
                            double angle = component.GraphProps._f2718_ + (Math.Atan2(-offset_y2, offset_x2) - Math.Atan2(-offset_y1, offset_x1)) * 180 / Math.PI;
                            while (angle < 0) angle += 360;
                            while (angle > 360) angle -= 360;

                            // Without Shift, the angle snaps to the nearest 15 degrees. Example:
                            // 37 + 7.5 = 44.5, divided by 15 and truncated gives 2, so the angle
                            // is 30. The line below truncates any result to whole degrees.
                            if (draw_point1_mode == EditSubmode._e2e_) angle = (int)((angle + 7.5) / 15) * 15;

                            // Example: 359.7 becomes 359. With snapping, 356 + 7.5 = 363.5,
                            // divided by 15 gives 24.23, and 24 × 15 = 360, so 360 can result.
                            angle = (int)(angle);
                            component.GraphProps.rotation = angle;
                            // Children and the general rotation receive the change from the
                            // drag-start angle, not the absolute angle.
                            double difAngle = component.GraphProps.rotation - component.GraphProps._f2718_;
                            // Tables use _f2a4d_ with the angle change and the drag-start centre.
                            // Groups use _f2a40_ with unit scales. Other parts use _f2a4c_ about
                            // the drag-start centre.
                            if (component.objectType == FTObject.ObjectType.Table && component._f2a1e_ != null)
                                component._f2a4d_(difAngle, component.GraphProps.UndoOrigin.X + component.GraphProps.extent.Width / 2,
                                    component.GraphProps.UndoOrigin.Y + component.GraphProps.extent.Height / 2);
                            else if (component.GroupChildren != null && component.GroupChildren.Count > 0)
                                component._f2a40_(1, 1, difAngle, this._f288_.Components);
                            else
                            {
                                double originX1 = component.GraphProps.UndoOrigin.X + component.GraphProps.extent.Width / 2;
                                double originY1 = component.GraphProps.UndoOrigin.Y + component.GraphProps.extent.Height / 2;
                                component._f2a4c_(1, 1, difAngle, originX1, originY1, this._f288_.Components);
                            }

                            // The status text shows the new rotation and the pointer offset from
                            // the centre, separated by spaces.
                            ParentWnd._f134c_(component.GraphProps.rotation + " " + offset_x2 + " " + offset_y2);

                            aryRects.Add(component.GraphProps._f2751_());

                            // A 100-pixel square around the rotation centre, expressed in drawing
                            // units, so its on-screen size does not change with zoom.
                            RectangleD rect1 = new RectangleD(originX - 50 / zoom, originY - 50 / zoom, 100 / zoom, 100 / zoom);
                            aryRects.Add(rect1);

                            // Example: a pointer 30 left of and 10 below the centre gives (-30,
                            // 10). This becomes a box starting 30 left of the centre, 30 wide and
                            // 10 tall.
                            double prevX = (double)x / zoom - originX;
                            double prevY = (double)y / zoom - originY;

                            double prevX1 = originX;
                            double prevY1 = originY;

                            // Builds a box from the centre to the pointer with a non-negative
                            // width and height by swapping to the other corner when an offset is
                            // negative.
                            if (prevX < 0)
                            {
                                prevX1 = prevX1 + prevX;
                                prevX = -prevX;
                            }

                            if (prevY < 0)
                            {
                                prevY1 = prevY1 + prevY;
                                prevY = -prevY;
                            }

                            // The previous guide rectangle is added before it is replaced, so both
                            // the old and the new area are redrawn and no trail is left behind.
                            aryRects.Add(this._f293_);
                            this._f293_ = new RectangleD(prevX1, prevY1, prevX, prevY);
                            // The rectangle is grown by 2 units on each side. The next move adds
                            // this grown rectangle as the old area.
                            this._f293_.Inflate(2, 2);
                            aryRects.Add(this._f293_);

                            if (component.GroupChildren != null && component.GroupChildren.Count > 0)
                            {
                                foreach (FTComponent child in component.GroupChildren)
                                    this._f288_._f211d_(aryRects, new SetStatusTextDelegate(ParentWnd._f134c_), child);
                            }

                            this._f288_._f211d_(aryRects, new SetStatusTextDelegate(ParentWnd._f134c_), component);
                            this.InvalidateAllViews(aryRects.ToArray(), true);
                        }
                        // _e9_ always returns, even when no single part is selected.
                        return;
                    }
                }

                // _e7_ and the first step of _ee_ follow the snapped pointer after the other modes
                // are done, whether or not _f28f_ is set.
                if (this._f296_ == EditMode._e7_
                    || (this._f296_ == EditMode._ee_ && this.draw_point1_mode == EditSubmode._e2f_))
                {
                    double distance_x = 0;
                    double distance_y = 0;

                    this._f358_(false);

                    if ((ModifierKeys & Keys.Control) != Keys.Control)
                    {
                        if (this._f288_._f21a9_((double)x, (double)y, this.zoom, ref distance_x,
                            ref distance_y, out ls, out ls2, ParentWnd.SharedSettings.GridWidthPixels(this._f288_._f1dc5_), ParentWnd.SharedSettings._f112a_(), out this._f2db_,
                            ParentWnd.SharedSettings._f112b_, ViewId))
                        {
                            if (ls != null)
                            {
                                foreach (Segment segment in ls) this._f294_.Add(new Segment(segment.p1, segment.p2));
                            }
                            if (ls2 != null)
                            {
                                foreach (Segment segment in ls2) this._f295_.Add(new Segment(segment.p1, segment.p2));
                            }
                        }
                    }

                    // _f29a_ takes the snapped pointer both in _e7_ and in the first step of _ee_.
                    this._f29a_ = new PointD((double)x / zoom + distance_x,
                        (double)y / zoom + distance_y);

                    if (this._f296_ == EditMode._e7_)
                    {
                        // _e7_ extends the line of the held connector _f2ac_. Lines with fewer
                        // than 2 points are left alone.
                        FTLine line = this._f2ac_.line;
                        if (line != null && line.GraphProps.point.Count > 1)
                        {
                            line._f26a9_();

                            int num = line.GraphProps.point.Count;
                            // Adds an orthogonal corner and then the end point. The corner takes
                            // its coordinate from the last segment's direction so that all
                            // segments stay at right angles. The 5 offsets the connector's origin.
                            distance_x = distance_x + ((double)x / zoom - this._f2ac_.Origin.X - 5);
                            // Example: with a connector origin of (100, 50) and the pointer at
                            // (130, 80) in drawing units with no snap, the end lies at (25, 25),
                            // relative to the connector's origin.
                            distance_y = distance_y + ((double)y / zoom - this._f2ac_.Origin.Y - 5);

                            PointD pt6 = line.Point(num - 2);
                            PointD pt7 = line.Point(num - 1);
                            // Example: a last segment from (0, 0) to (0, 20) is vertical, so the
                            // corner (0, 25) is added, followed by (25, 25).
                            if (FTCompare.AlmostEqual(pt6.X, pt7.X))
                                line.GraphProps.point.Add(new PointD(pt7.X, distance_y));
                            else
                                line.GraphProps.point.Add(new PointD(distance_x, pt7.Y));

                            line.GraphProps.point.Add(new PointD(distance_x, distance_y));

                            // Index -1 marks that no segment is captured after the line grows.
                            this._f2b0_ = this._f2b5_ = -1;
                            // _f2697_ runs once both new points are in place, and the captured
                            // index is left at -1.
                            line._f2697_();
                        }
                    }

                    this.InvalidateAllViews(true);
                }

                // _f46c_ runs at the end of every move that has not returned earlier.
                this._f46c_(x, y, (Panel)sender);

                // Painting is forced right away in edit modes, so the drag keeps up with the
                // pointer.
                if (this._f296_ != EditMode.NormalMode) this.Update();
            }
            catch { }
        }
    }
}
