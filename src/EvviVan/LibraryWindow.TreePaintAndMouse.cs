/*
 * Paints a project's library tree into the scrollable control _f7f0_ and handles the mouse,
 * keyboard and menu actions on it. DrawNode walks the tree recursively. It lays out a header row
 * for each visible node and a wrapping grid of circuit thumbnails, and it stores each row's and
 * cell's screen rectangle in draw_rect. Hit tests such as FindHitNode and FindOwnerNode read those
 * rectangles back, so they reflect the layout of the most recent paint. The paint handler and
 * DrawNode share the lock on this window, the edit mode in _f296_, currentProject and
 * SelectedCircuits. The paint handler also feeds the total drawn height back into the control's
 * scroll range. The remaining handlers open the circuit edit dialog, copy circuits to another
 * project, expand or collapse the tree, and save or restore which nodes are expanded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using GalriVia;

namespace EvviVan
{
    public partial class LibraryWindow : Form
    {

        #region Zeichnung mit Bitmap
        /// <summary>
        /// Recursive layout and paint of one node and its subtree. top carries the running y
        /// position in unscrolled content coordinates and depth the indent level; both are by ref
        /// so the caller sees the final height. R is the clip rectangle and offset the scroll
        /// position added to every coordinate. Any exception is swallowed, so a failure leaves the
        /// rest of that subtree unpainted but does not abort the paint.
        /// </summary>
        private void DrawNode(FTTreeNode tree, System.Drawing.Graphics g, System.Drawing.Rectangle R, System.Drawing.Point offset, ref int top, ref int depth)
        {
            // The paint handler already holds this lock when it calls in; Monitor locks are
            // reentrant, so the recursive calls on the same thread do not block.
            lock (this)
            {
                try
                {
                    // When the control's background is black, newly built thumbnails are converted
                    // further down before they are cached.
                    Boolean darkBackground = FTCompare.ColorEqual(_f7f0_.BackColor, Color.Black);
                    Pen signPen = GalriVia.SharedResources._f36e_;
                    Pen borderPen = GalriVia.SharedResources._f371_;
                    SolidBrush collapsedBrush = GalriVia.SharedResources._f7a4_;
                    SolidBrush expandedBrush = GalriVia.SharedResources._f7a5_;
                    SolidBrush textBrush = GalriVia.SharedResources._f373_;
                    SolidBrush selectionBrush = GalriVia.SharedResources._f378_;
                    Pen selectionPen = GalriVia.SharedResources._f379_;
                    SolidBrush base_q_brush = GalriVia.SharedResources._f7a6_;
                    SolidBrush labelBrush = GalriVia.SharedResources._f7a7_;
                    // Counts circuits with components in this node, so top is moved past the last
                    // thumbnail row only when a grid was actually laid out.
                    int circuitCount = 0;
                    int margin = (int)(2 * dpiScale);
                    // Target size a thumbnail is fitted into. For example, _f6d3_ = 80 at dpiScale
                    // 1.5 gives 120 - 3 = 117 pixels.
                    int innerSize = (int)(_f6d3_ * dpiScale) - (int)(2 * dpiScale);
                    int depth_width = (int)(16 * dpiScale);
                    // With 16 scaled pixels per level, depth 3 at scale 1 indents by 48 pixels.
                    int indent = depth * depth_width;
                    if (tree == null)
                        return;
                    // Only nodes that have text and a parent, and whose _f324b_ is false, get a
                    // header row. The root has no parent, so its own circuits and children start
                    // directly at the current top.
                    if (tree.text != null && tree.Parent != null && tree._f324b_ == false)
                    {
                        // The row spans the full client width and is 21 scaled pixels high, while
                        // top later advances by 26, which leaves a 5 pixel gap. The stored
                        // rectangle already includes the scroll offset, so it matches mouse
                        // coordinates as of this paint.
                        tree.draw_rect = new Rectangle(offset.X, top + offset.Y, _f7f0_.ClientSize.Width - 1, (int)(21 * dpiScale));
                        // In DragNodeMode the node being dragged (_f740_) gets no fill, so its
                        // slot looks empty while the paint handler draws a highlight at the drag
                        // position.
                        if (!(_f296_ == EditMode.DragNodeMode && _f740_ == tree))
                        {
                            if (tree._f324a_)
                                g.FillRectangle(collapsedBrush, tree.draw_rect);
                            else g.FillRectangle(expandedBrush, tree.draw_rect);
                            // The selection fill is painted over the background fill for the row
                            // held in _f6ce_.
                            if (_f6ce_ == tree)
                                g.FillRectangle(selectionBrush, tree.draw_rect);
                        }
                        g.DrawRectangle(borderPen, tree.draw_rect);
                        if (depth > 0)
                        {
                            // One vertical guide line per ancestor level. At scale 1 level i sits
                            // at x = 9 + 16·i and spans 17 pixels from top + 2.
                            for (int i = 0; i < depth; i++)
                                g.DrawLine(borderPen, new PointD(4 * dpiScale + i * depth_width + 5 * dpiScale + offset.X, top + 2 * dpiScale + offset.Y).ToInt(), new PointD(4 * dpiScale + i * depth_width + 5 * dpiScale + offset.X, top + 2 * dpiScale + 17 * dpiScale + offset.Y).ToInt());
                            // Horizontal connector at mid-row height (top + 10) from the parent's
                            // guide column to this node's box. At scale 1 it runs from x = indent
                            // - 6 to indent + 3.
                            g.DrawLine(borderPen, new PointD(4 * dpiScale + indent - depth_width + 6 * dpiScale + offset.X, top + 5 * dpiScale + 5 * dpiScale + offset.Y).ToInt(),
                                                new PointD(4 * dpiScale + indent - depth_width + 6 * dpiScale + 9 * dpiScale + offset.X, top + 5 * dpiScale + 5 * dpiScale + offset.Y).ToInt());
                        }
                        // The font size follows the row height: 21 / 2.6 ≈ 8.1 at scale 1.
                        double s_len = tree.draw_rect.Height / 2.6;
                        String t_s = tree.text;
                        // Texts starting with "~" are passed through SharedResources.TransProg, as
                        // the message-box text further down is.
                        if (t_s.StartsWith("~"))
                            t_s = SharedResources.TransProg(t_s);
                        // Right alignment is used only when the _f110a_ setting tested by _f2587_
                        // is on and the text has no right-to-left characters; otherwise the text
                        // is left aligned. In both cases the text box starts 18 scaled pixels past
                        // the indent. Collapsed nodes use a regular font and expanded ones bold.
                        if (SharedResources._f2587_(SharedResources._f110a_) && !_c1ac_.IsAnyCharacterRightToLeft(t_s))
                            GalriVia.FTComponent.ComponentGraphics.GraphicsLayer.Primitive.DrawString(g, null, textBrush, 18 * dpiScale + indent + offset.X, top + offset.Y, tree.draw_rect.Width - indent - 18 * dpiScale, tree.draw_rect.Height, "Arial", s_len, GalriVia.FTComponent.ComponentGraphics.HorizontalAlign.Right, GalriVia.FTComponent.ComponentGraphics.VerticalAlign.Center, tree._f324a_ ? FontStyle.Regular : FontStyle.Bold, t_s, true, true);
                        else GalriVia.FTComponent.ComponentGraphics.GraphicsLayer.Primitive.DrawString(g, null, textBrush, 18 * dpiScale + indent + offset.X, top + offset.Y, tree.draw_rect.Width - indent - 18 * dpiScale, tree.draw_rect.Height, "Arial", s_len, GalriVia.FTComponent.ComponentGraphics.HorizontalAlign.Left, GalriVia.FTComponent.ComponentGraphics.VerticalAlign.Center, tree._f324a_ ? FontStyle.Regular : FontStyle.Bold, t_s, true, true);
                        // Expand box: a 10×10 scaled square at x = 4 + indent, y = top + 5. The
                        // horizontal stroke drawn next through its middle forms a minus sign.
                        g.FillRectangle(base_q_brush, new RectangleD(4 * dpiScale + indent + offset.X, top + 5 * dpiScale + offset.Y, 10 * dpiScale, 10 * dpiScale).ToRectangle());
                        g.DrawRectangle(borderPen, new RectangleD(4 * dpiScale + indent + offset.X, top + 5 * dpiScale + offset.Y, 10 * dpiScale, 10 * dpiScale).ToRectangle());
                        g.DrawLine(signPen, new PointD(4 * dpiScale + indent + 2 * dpiScale + offset.X, top + 5 * dpiScale + 5 * dpiScale + offset.Y).ToInt(),
                                           new PointD(4 * dpiScale + indent + 2 * dpiScale + 6 * dpiScale + offset.X, top + 5 * dpiScale + 5 * dpiScale + offset.Y).ToInt());
                        // For nodes with _f324a_ set, a vertical stroke turns the minus into a
                        // plus; the same flag stops their circuits and children from being drawn
                        // below.
                        if (tree._f324a_)
                            g.DrawLine(signPen, new PointD(4 * dpiScale + indent + 5 * dpiScale + offset.X, top + 5 * dpiScale + 2 * dpiScale + offset.Y).ToInt(),
                                               new PointD(4 * dpiScale + indent + 5 * dpiScale + offset.X, top + 5 * dpiScale + 2 * dpiScale + 6 * dpiScale + offset.Y).ToInt());
                        // Row pitch of 26 scaled pixels; the header height above is 21.
                        top += (int)(26 * dpiScale);
                    }
                    // When _f324a_ is true nothing below the header is laid out. Hit tests
                    // therefore skip such subtrees, because their stored rectangles are not
                    // refreshed.
                    if (tree._f324a_ == false)
                    {
                        if (tree.Circuits != null)
                        {
                            // Thumbnails flow left to right and wrap when the next cell would
                            // overrun the client width. With _f6d3_ = 80, scale 1 and width 250,
                            // cells start at 2, 84 and 166. The fourth check, 248 + 80 + 2 > 250,
                            // wraps to a new row.
                            int left = margin;
                            foreach (FTCircuit circuit in tree.Circuits)
                            {
                                if (circuit.Components != null)
                                {
                                    if (left + _f6d3_ * dpiScale + margin > _f7f0_.ClientSize.Width)
                                    {
                                        top += (int)(_f6d3_ * dpiScale) + margin;
                                        left = margin;
                                    }
                                    // The square cell includes the scroll offset, like the header
                                    // rectangle.
                                    Rectangle cellRect = new Rectangle(left + offset.X, top + offset.Y, (int)(_f6d3_ * dpiScale), (int)(_f6d3_ * dpiScale));
                                    try
                                    {
                                        circuitCount++;
                                        // Only in NormalMode and DragSymbolMode is the circuit's
                                        // draw_rect set to its grid cell. In other modes it keeps
                                        // its current value, which the paint handler uses to draw
                                        // the circuits in _f6cf_ while a CircuitMode capture is
                                        // active.
                                        if (_f296_ == EditMode.NormalMode || _f296_ == EditMode.DragSymbolMode)
                                            circuit.CircuitGraphics.draw_rect = cellRect;
                                        FTComponent.ComponentGraphics.GraphicsLayer._c12f_ bounds_calculator = new FTComponent.ComponentGraphics.GraphicsLayer._c12f_(true, true, true, true, true, true, true);
                                        // The extent covers all component parts. The fit scale
                                        // maps its larger side onto innerSize; for example 78 /
                                        // max(156, 100) = 0.5.
                                        RectangleD r = circuit.GetRealExtent(bounds_calculator);
                                        double scale = (innerSize) / Math.Max(r.Width, r.Height);
                                        // Circuits outside the clip or marked invisible are not
                                        // rendered, but they still take their place in the layout.
                                        if (R.IntersectsWith(cellRect) && circuit.CircuitGraphics.visible)
                                        {
                                            System.Drawing.Bitmap bmp;
                                            // The thumbnail is built once and cached on
                                            // CircuitGraphics. Later paints reuse it as long as
                                            // bmp stays non-null. GetBitmap gets 0 instead of
                                            // SharedResources.dpi_scale as its last argument when
                                            // the fit scale is smaller than dpi_scale.
                                            if (circuit.CircuitGraphics.bmp == null)
                                            {
                                                circuit.CircuitGraphics.bmp = circuit.GetBitmap(g, (int)(_f6d3_ * dpiScale), (int)(_f6d3_ * dpiScale), scale < SharedResources.dpi_scale ? 0 : SharedResources.dpi_scale);
                                                if (circuit.CircuitGraphics.bmp != null)
                                                {
                                                    // White pixels are made transparent so the row
                                                    // background shows through the thumbnail.
                                                    circuit.CircuitGraphics.bmp.MakeTransparent(Color.White);
                                                    if (darkBackground)
                                                    {
                                                        try
                                                        {
                                                            // If _c164_._f2ce9_ returns a bitmap, it replaces
                                                            // the cached one and the previous bitmap is
                                                            // disposed. A null result or an exception keeps the
                                                            // unconverted thumbnail.
                                                            bmp = _c164_._f2ce9_(circuit.CircuitGraphics.bmp, Color.Black, Color.White);
                                                            if (bmp != null)
                                                            {
                                                                circuit.CircuitGraphics.bmp.Dispose();
                                                                circuit.CircuitGraphics.bmp = bmp;
                                                            }
                                                        }
                                                        catch
                                                        {
                                                        }
                                                    }
                                                }
                                            }
                                            if (circuit.CircuitGraphics.bmp != null)
                                                g.DrawImage(circuit.CircuitGraphics.bmp, cellRect);
                                            // Label strip of a fixed 12 pixels, not DPI scaled,
                                            // along the bottom of the cell.
                                            g.FillRectangle(labelBrush, new Rectangle(cellRect.X, cellRect.Y + cellRect.Height - 12, cellRect.Width, 12));
                                            // The cell is highlighted when the circuit's state
                                            // equals this.Selected or _f6c4_.
                                            if (circuit.CircuitGraphics.state == this.Selected || circuit.CircuitGraphics.state == _f6c4_)
                                            {
                                                g.FillRectangle(selectionBrush, cellRect);
                                                g.DrawRectangle(selectionPen, cellRect);
                                            }
                                            string desc = circuit.description;
                                            // An empty or null description falls back to the file
                                            // name of file_name.
                                            if (desc == null || desc.Length < 1)
                                                desc = Path.GetFileName(circuit.file_name);
                                            if (desc.StartsWith("~"))
                                                desc = SharedResources.TransProg(desc);
                                            // Label font size of 6.7 scaled points. It is centred
                                            // in a box as wide as the cell, placed near the cell's
                                            // bottom edge.
                                            double string_size = (6.7 * dpiScale);
                                            GalriVia.FTComponent.ComponentGraphics.GraphicsLayer.Primitive.DrawString(g, null, textBrush,
                                                left - margin + offset.X + 2 * dpiScale, top + innerSize - 15 * dpiScale + offset.Y, _f6d3_ * dpiScale, 20 * dpiScale, "Arial", string_size, GalriVia.FTComponent.ComponentGraphics.HorizontalAlign.Center, GalriVia.FTComponent.ComponentGraphics.VerticalAlign.Center, FontStyle.Regular, desc, true, true);
                                        }
                                    }
                                    catch
                                    {
                                    }
                                    // The border is drawn for every cell that intersects the clip,
                                    // even when the circuit is invisible or its rendering threw.
                                    if (R.IntersectsWith(cellRect))
                                        g.DrawRectangle(borderPen, cellRect);
                                    left += (int)(_f6d3_ * dpiScale) + margin;
                                }
                            }
                            // Moves top past the last thumbnail row plus 2 extra pixels, for
                            // example 80 + 2 + 2 = 84 at scale 1.
                            if (circuitCount > 0)
                                top += (int)(_f6d3_ * dpiScale) + margin + 2;
                        }
                        if (tree.Children != null)
                        {
                            foreach (FTTreeNode t in tree.Children)
                            {
                                // depth is shared by ref, so it is raised around each recursive
                                // call and restored after it; each child is one level deeper than
                                // this node.
                                depth++;
                                DrawNode(t, g, R, offset, ref top, ref depth);
                                depth--;
                            }
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Paint handler for the tree control. It first picks the cursor for the current edit mode.
        /// It then draws the tree, the selection rectangle and any drag feedback, and finally syncs
        /// the scroll range to the height DrawNode reports. Nothing happens without a current
        /// project.
        /// </summary>
        private void _f7af_(object sender, PaintEventArgs e)
        {
            if (currentProject == null)
                return;
            lock (this)
            {
                // Cursor choice: SelectMode uses _f2c8_. CircuitMode uses _f2c7_ or _f2cb_
                // depending on the project's _f201d_ flag when ParentWnd._f10e6_ is set, and
                // _f2c8_ otherwise. All other modes use the default cursor.
                if (_f296_ == EditMode.SelectMode)
                    _f32e_(_f2c8_);
                else if (_f296_ == EditMode.CircuitMode)
                {
                    if (ParentWnd._f10e6_ != null)
                    {
                        if (currentProject._f201d_)
                            _f32e_(_f2c7_);
                        else _f32e_(_f2cb_);
                    }
                    else _f32e_(_f2c8_);
                }
                else _f32e_(Cursors.Default);
                try
                {
                    System.Drawing.SolidBrush selectionBrush = GalriVia.SharedResources._f378_;
                    System.Drawing.Pen selectionPen = GalriVia.SharedResources._f379_;
                    Point scrollPos = _f7f0_.AutoScrollPosition;
                    int height = 0;
                    int depth = 0;
                    System.Drawing.Rectangle clip = e.ClipRectangle;
                    // dpiScale is refreshed from the shared setting on every paint, before any
                    // layout is computed.
                    dpiScale = SharedResources.dpi_scale;
                    // An empty clip skips everything, including the scroll-range update below.
                    if (clip.Width > 0 && clip.Height > 0)
                    {
                        // height starts at 0 and depth at 0 for the root, and both come back
                        // holding the total content height and the restored depth.
                        DrawNode(currentProject.ProjectTree, e.Graphics, clip, scrollPos, ref height, ref depth);
                        // _f6d0_ is kept in content coordinates and may have a negative width or
                        // height when dragged up or left. Normalising flips it, so X = 100, Width
                        // = -40 becomes X = 60, Width = 40. A zero height means there is no
                        // rectangle; _f7b8_ clears it that way.
                        if (_f6d0_.Height != 0)
                        {
                            System.Drawing.Rectangle R2 = _f6d0_;
                            R2.Offset(scrollPos);
                            if (R2.Width < 0)
                            {
                                R2.X += R2.Width;
                                R2.Width = -R2.Width;
                            }
                            if (R2.Height < 0)
                            {
                                R2.Y += R2.Height;
                                R2.Height = -R2.Height;
                            }
                            if (R2.Width < 0)
                            {
                                R2.X += R2.Width;
                                R2.Width = -R2.Width;
                            }
                            if (R2.Height < 0)
                            {
                                R2.Y += R2.Height;
                                R2.Height = -R2.Height;
                            }
                            e.Graphics.FillRectangle(selectionBrush, R2);
                            e.Graphics.DrawRectangle(selectionPen, R2);
                        }
                        // Mouse capture on the control marks a drag in progress, so feedback is
                        // drawn only then.
                        if (_f7f0_.Capture)
                        {
                            if (_f296_ == EditMode.CircuitMode)
                            {
                                // Each circuit in _f6cf_ is drawn at its draw_rect unless _f73d_()
                                // returns true. A missing cached thumbnail is built at draw_rect
                                // size for this paint only and is not stored back on the circuit.
                                if (_f6cf_.Count > 0 && !_f73d_())
                                {
                                    foreach (FTCircuit circuit in _f6cf_)
                                    {
                                        try
                                        {
                                            System.Drawing.Bitmap bmp = circuit.CircuitGraphics.bmp;
                                            if (bmp == null)
                                            {
                                                bmp = circuit.GetBitmap(e.Graphics, circuit.CircuitGraphics.draw_rect.Width, circuit.CircuitGraphics.draw_rect.Height, 0);
                                                bmp.MakeTransparent();
                                            }
                                            e.Graphics.DrawImage(bmp, circuit.CircuitGraphics.draw_rect);
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (!currentProject._f201d_)
                                {
                                    if (_f296_ == EditMode.DragNodeMode)
                                    {
                                        // The node-drag highlight appears only while the cursor is
                                        // over this window, as reported by ParentWnd._f1206_. It
                                        // is shifted down from the dragged node's row by
                                        // _f6d0_.Height.
                                        if (_f740_ != null && ParentWnd._f1206_(Cursor.Position) == this)
                                        {
                                            Rectangle rr = new Rectangle(_f740_.draw_rect.X, _f740_.draw_rect.Y + _f6d0_.Height, _f740_.draw_rect.Width, _f740_.draw_rect.Height);
                                            e.Graphics.FillRectangle(selectionBrush, rr);
                                        }
                                    }
                                }
                            }
                        }
                        // When the drawn height differs from the scroll range, the range is
                        // updated and another paint is requested. The next pass lays out against
                        // the new range, and the repainting settles once the height stops
                        // changing.
                        if (_f7f0_.AutoScrollMinSize.Height != height)
                        {
                            _f7f0_.AutoScrollMinSize = new Size(_f7f0_.AutoScrollMinSize.Width, height);
                            _f7f0_.Invalidate();
                        }
                        _f6c9_ = height;
                        // The scroll position is recorded per project in _f2fb_, keyed by the
                        // project object.
                        _f2fb_[currentProject] = _f7f0_.AutoScrollPosition;
                    }
                }
                catch
                {
                }
            }
        }
        #endregion

        #region Maus-Verhalten
        /// <summary>
        /// Depth-first search returning the first node whose last painted header row contains the
        /// point. It descends only into nodes whose _f324a_ is false, because collapsed subtrees
        /// keep stale rectangles. Thumbnail cells are not considered.
        /// </summary>
        FTTreeNode FindHitNode(Point point, FTTreeNode tree)
        {
            if (tree.draw_rect.Contains(point))
                return tree;
            if (tree._f324a_ == false && tree.Children != null)
            {
                foreach (FTTreeNode t in tree.Children)
                {
                    FTTreeNode ht = FindHitNode(point, t);
                    if (ht != null)
                        return ht;
                }
            }
            return null;
        }

        /// <summary>
        /// Like FindHitNode, but when no header row contains the point it returns the last node, in
        /// traversal order, whose subtree is open and whose row starts above and to the left of the
        /// point. Later matches replace earlier ones, so a point below two open headers yields the
        /// one drawn lower.
        /// </summary>
        FTTreeNode FindOwnerNode(Point point, FTTreeNode tree)
        {
            FTTreeNode rv = null;
            if (tree.draw_rect.Contains(point))
                return tree;
            if (tree._f324a_ == false && point.Y > tree.draw_rect.Y && tree.draw_rect.X < point.X)
                rv = tree;
            if (tree._f324a_ == false && tree.Children != null)
            {
                foreach (FTTreeNode t in tree.Children)
                {
                    FTTreeNode ht = FindOwnerNode(point, t);
                    if (ht != null)
                        rv = ht;
                }
            }
            return rv;
        }

        /// <summary>
        /// Mouse handler: in NormalMode it flips _f324a_ on the row under the mouse. With Shift
        /// alone held, the new value is also passed to _f3278_. The control is repainted and menu
        /// states refreshed even when nothing was hit.
        /// </summary>
        private void _f7b0_(object sender, MouseEventArgs e)
        {
            if (currentProject != null)
            {
                // Releasing a dragged node onto its own row resets the mode to NormalMode, so the
                // action is handled as a plain click.
                if (_f740_ != null && _f740_ == FindHitNode(e.Location, currentProject.ProjectTree))
                    _f296_ = EditMode.NormalMode;
                if (_f296_ == EditMode.NormalMode)
                {
                    FTTreeNode hitNode = FindHitNode(e.Location, currentProject.ProjectTree);
                    if (hitNode != null)
                    {
                        hitNode._f324a_ = !hitNode._f324a_;
                        if (ModifierKeys == System.Windows.Forms.Keys.Shift)
                            hitNode._f3278_(hitNode._f324a_);
                    }
                    _f7f0_.Invalidate();
                    ParentWnd.CheckCurrentMenuCommands();
                }
            }
        }

        /// <summary>
        /// Mouse handler: in NormalMode it calls _f3278_ with the hit node's current _f324a_ value
        /// without flipping it. In CircuitMode it opens the edit dialog for the circuit found by
        /// _f747_, but only when that circuit's _f2007_ is empty.
        /// </summary>
        private void _f7b1_(object sender, MouseEventArgs e)
        {
            if (currentProject != null)
            {
                if (_f740_ != null && _f740_ == FindHitNode(e.Location, currentProject.ProjectTree))
                    _f296_ = EditMode.NormalMode;
                if (_f296_ == EditMode.NormalMode)
                {
                    FTTreeNode hitNode = FindHitNode(e.Location, currentProject.ProjectTree);
                    if (hitNode != null)
                        hitNode._f3278_(hitNode._f324a_);
                }
                if (_f296_ == EditMode.CircuitMode)
                {
                    FTCircuit circuit = _f747_(e.Location, currentProject.ProjectTree);
                    if (circuit != null && String.IsNullOrEmpty(circuit._f2007_))
                    {
                        EditCircuit(circuit);
                    }
                }
                _f7f0_.Invalidate();
                ParentWnd.CheckCurrentMenuCommands();
            }
        }

        /// <summary>
        /// Opens the description and name dialog for one circuit after making it the only selected
        /// circuit. Nothing is edited when the project's _f201d_ flag is set. For a modified
        /// project the name field and its companion control are hidden, so only the description can
        /// change.
        /// </summary>
        private void EditCircuit(FTCircuit circ)
        {
            if (currentProject._f201d_ == false)
            {
                if (circ != null)
                {
                    _f3fb_(currentProject.ProjectTree);
                    circ.CircuitGraphics.state = GalriVia.FTComponent.ComponentGraphics.State.Selected;
                    SelectedCircuits.Add(circ);
                    _f7f0_.Invalidate();
                    LibraryCircuitDialog dialog = new LibraryCircuitDialog();
                    dialog.DescriptionTextBox.Text = circ.description;
                    if (currentProject.modified == true)
                        dialog._f1043_.Visible = dialog._f1044_.Visible = false;
                    else dialog._f1043_.Text = circ.file_name;
                    // The dialog is shown again only when the user declines to overwrite an
                    // existing name. Any other OK applies the changes and breaks out, and Cancel
                    // leaves the loop without touching the circuit.
                    while (dialog.ShowDialog() == DialogResult.OK)
                    {
                        circ.description = dialog.DescriptionTextBox.Text;
                        // The project is flagged through _f215d_ on every OK, even if the
                        // description is unchanged.
                        currentProject._f215d_ = true;
                        if (currentProject.modified == false)
                        {
                            // A conflict exists when the new name is non-empty, _f20a1_ finds it
                            // in the tree and _f3280_ maps it to a different circuit. Answering
                            // Yes removes that other circuit through _f3285_ before this one takes
                            // the name.
                            if (!String.IsNullOrEmpty(dialog._f1043_.Text) && currentProject.ProjectTree._f20a1_(dialog._f1043_.Text) && currentProject.ProjectTree._f3280_(dialog._f1043_.Text) != circ)
                            {
                                DialogResult result = MessageBox.Show(SharedResources.TransProg("~QuestionDataBaseOverrideSymbolName").Replace("#SymbolName#",dialog._f1043_.Text), "FluidDraw Demo", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if (result != DialogResult.Yes)
                                    continue;
                                currentProject._f3285_(currentProject.ProjectTree._f3280_(dialog._f1043_.Text));
                            }

                            circ.file_name = dialog._f1043_.Text;
                            ApplySymbolName(circ);
                        }
                        break;
                    }
                }
            }
            _f7f0_.Invalidate();
            ParentWnd.CheckCurrentMenuCommands();
        }

        /// <summary>
        /// Copies the circuit's file_name into DKI.sym_name, but only when exactly one top-level
        /// component, one without a GroupParent, is a Component or has _f2a33_ set. With zero or
        /// several such components nothing is changed.
        /// </summary>
        private static void ApplySymbolName(FTCircuit circ)
        {
            List<FTComponent> lst = new List<FTComponent>();
            foreach (FTComponent component in circ.Components)
            {
                if (component.GroupParent == null)
                {
                    if (component.objectType == FTObject.ObjectType.Component || component._f2a33_)
                        lst.Add(component);
                }
            }
            if (lst.Count == 1)
            {
                lst[0].DKI.sym_name = circ.file_name;
            }
        }

        /// <summary>
        /// Menu action: opens the editor only when exactly one circuit is selected.
        /// </summary>
        private void _f7b5_(object sender, EventArgs e)
        {
            if (SelectedCircuits.Count == 1)
                EditCircuit(SelectedCircuits[0]);
        }

        /// <summary>
        /// Menu action for a single selected circuit with a positive _f2006_. It finds the owning
        /// project, asks _f3f8_ for the connector matching _f2006_ and passes that connector's
        /// component to ParentWnd._f11f3_. Any failure is swallowed.
        /// </summary>
        private void _f7b6_(object sender, EventArgs e)
        {
            try
            {
                if (SelectedCircuits.Count == 1)
                {
                    FTCircuit _circ = SelectedCircuits[0];
                    if (_circ._f2006_ > 0)
                    {
                        FTProject _prj = ParentWnd.FindOwningProject(_circ);
                        if (_prj != null && _prj.ProjectTree != null)
                        {
                            FTCircuit parentCircuit;
                            FTConnector parentConnector = _prj._f3f8_(_circ._f2006_, out parentCircuit);
                            if (parentConnector != null)
                            {
                                ParentWnd._f11f3_(parentConnector.component);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        private void _f7b7_(object sender, KeyPressEventArgs e)
        {
            // Escape is forwarded to ParentWnd._f1238_; other keys are ignored.
            if (e.KeyChar == (char)(Keys.Escape))
                ParentWnd._f1238_();
        }

        /// <summary>
        /// Makes every circuit in the current tree visible. If the mode is not NormalMode, it also
        /// clears the selection rectangle, the selections and _f6cf_, calls _f302_(false) and
        /// returns to NormalMode with a repaint.
        /// </summary>
        public void _f7b8_()
        {
            if (currentProject != null && currentProject.ProjectTree != null)
            {
                foreach (FTCircuit circuit in currentProject.ProjectTree)
                    circuit.CircuitGraphics.visible = true;
            }
            if (_f296_ != EditMode.NormalMode)
            {
                _f28f_ = false;
                // A zero height is what the paint handler treats as "no selection rectangle".
                _f6d0_.Width = _f6d0_.Height = 0;
                Cursor = null;
                SelectedCircuits.Clear();
                _f6cf_.Clear();
                _f302_(false);
                _f296_ = EditMode.NormalMode;
                _f7f0_.Invalidate();
                ParentWnd.CheckCurrentMenuCommands();
            }
        }

        /// <summary>
        /// Runs the Escape handling with any exception swallowed.
        /// </summary>
        private void _f7b9_(object sender, KeyPressEventArgs e)
        {
            try
            {
                _f7b7_(sender, e);
            }
            catch
            {
            }
        }

        private void _f7ba_(object sender, EventArgs e)
        {
            try
            {
                ParentWnd.CheckCurrentMenuCommands();
            }
            catch
            {
            }
        }
        #endregion Maus-Verhalten

        private void _f7bb_(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clears hover-related state unless _f28f_ is set: the tooltip _f640_, the _f6c6_ tip,
        /// _f6d1_ set to (-1, -1), and _f6ce_, which removes the highlighted header row.
        /// _f6c8_._f134c_ is always called with an empty string first.
        /// </summary>
        private void _f7bc_(object sender, EventArgs e)
        {
            _f6c8_._f134c_("");
            if (_f28f_ == false)
            {
                _f738_ = null;
                _f739_ = null;
                _f640_.Hide(_f7f0_);
                if (_f6c6_ != null)
                    _f6c6_.HideTip();
                _f6d1_ = new System.Drawing.Point(-1, -1);
                _f6ce_ = null;
                _f7f0_.Invalidate();
            }
        }

        public void _f313_(MouseEventArgs e)
        {
            _f7f0_._f313_(e);
        }

        /// <summary>
        /// Without a parent control the wheel event goes to _f7f0_ through _f313_; otherwise
        /// ParentWnd._f1345_ handles it. The base handler is not called in either case.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (Parent == null)
            {
                _f313_(e);
                return;
            }
            ParentWnd._f1345_(e);
        }

        /// <summary>
        /// Adds the _f327a_ key of every node whose _f324a_ is false. It visits children of
        /// collapsed nodes too, so open nodes inside a collapsed branch are also recorded. An
        /// exception stops the walk of the current subtree only.
        /// </summary>
        void CollectExpandedNodes(List<String> list, FTProject root, FTTreeNode tree)
        {
            try
            {
                if (!tree._f324a_)
                    list.Add(root.ProjectTree._f327a_(tree));
                if (tree.Children != null)
                {
                    foreach (FTTreeNode t in tree.Children)
                        CollectExpandedNodes(list, root, t);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns the expanded-node keys for prj only when some tab's Tag is that same object. The
        /// list is empty when there is no current project. The method returns null when no tab
        /// matches or an exception occurs.
        /// </summary>
        public List<String> _f7bd_(FTProject prj)
        {
            try
            {
                foreach (TabPage tabPage in Tabs.TabPages)
                    if (tabPage.Tag != null && tabPage.Tag == prj)
                    {
                        List<String> list = new List<String>();
                        if (currentProject != null)
                            CollectExpandedNodes(list, prj, prj.ProjectTree);
                        return list;
                    }
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Restores expansion: any node whose key is in the list gets _f324a_ set to false, and
        /// nodes not in the list are left as they are. Keys are computed against the current
        /// project's tree.
        /// </summary>
        void _f7be_(List<String> list, FTTreeNode tree)
        {
            if (list != null && currentProject != null)
            {
                if (list.Contains(currentProject.ProjectTree._f327a_(tree)))
                    tree._f324a_ = false;
                if (tree.Children != null)
                {
                    foreach (FTTreeNode t in tree.Children)
                        _f7be_(list, t);
                }
            }
        }

        /// <summary>
        /// Stops _f6dc_ and, if the background worker _f6db_ is running, requests cancellation.
        /// CancelAsync only sets a pending flag that the worker's own code must check.
        /// </summary>
        public void _f7bf_()
        {
            _f6dc_.Stop();
            if (_f6db_.IsBusy)
                _f6db_.CancelAsync();
        }

        private void _f7c0_(object sender, FormClosingEventArgs e)
        {
            // Only user-initiated closing is intercepted and handed to _f6c8_._f148f_. Closing for
            // any other reason goes ahead.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true; // Prevent manual closing of sub-forms
                _f6c8_._f148f_();
                return;
            }
        }

        /// <summary>
        /// When _f79f_() allows it, the components from _f73e_ go to ParentWnd._f14a6_ and are then
        /// shifted so their extent's top-left lands at (12, 12). An extent with Left 40 and Top -10
        /// moves by (-28, 22). The result is passed to _f6c8_._f13a5_.
        /// </summary>
        private void _f7c1_(object sender, EventArgs e)
        {
            if (_f79f_())
            {
                FTCircuit.ComponentList<FTComponent> components = new FTCircuit.ComponentList<FTComponent>();
                components = _f73e_();
                ParentWnd._f14a6_(components);
                RectangleD R = FTCircuit.GetRealExtent(components);
                FTCircuit._f5a3_(components, new PointD(-R.Left + 12, -R.Top + 12));
                _f6c8_._f13a5_(components, null, 1, false, -1);
                _f6c8_.CheckCurrentMenuCommands();
            }
        }
        /// <summary>
        /// For an editable project, each circuit returned by _f74a_ is removed through _f3285_. The
        /// project is flagged, the tree passed to _f3fb_, _f302_(false) called and the view
        /// repainted.
        /// </summary>
        private void _f7c2_(object sender, EventArgs e)
        {
            if (currentProject != null && currentProject._f201d_ == false)
            {
                List<FTCircuit> list = _f74a_(currentProject.ProjectTree);
                foreach (FTCircuit circuit in list)
                    currentProject._f3285_(circuit);
                currentProject._f215d_ = true;
                _f3fb_(currentProject.ProjectTree);
                _f302_(false);
                _f7f0_.Invalidate();
                _f6c8_.CheckCurrentMenuCommands();
            }
        }

        /// <summary>
        /// Loads components through FTFileIO and wraps them in a new circuit that becomes the only
        /// selection. The components are first moved so their extent's top-left is at (16, 16): an
        /// extent at (100, 50) moves by (-84, -34).
        /// </summary>
        private void _f7c3_(object sender, EventArgs e)
        {
            if (currentProject != null && currentProject._f201d_ == false)
            {
                FTFileIO load_CP_dialog = new FTFileIO(ParentWnd._f808_);
                FTCircuit.ComponentList<FTComponent> components = new FTCircuit.ComponentList<FTComponent>();
                components = load_CP_dialog._f3861_(1);
                if (components != null)
                {
                    try
                    {
                        // An empty loaded list throws here and the catch skips adding a circuit.
                        // _f743_ below still runs.
                        FTComponent cp_component = components[0];
                        FTCircuit.ComponentList<FTComponent> new_components = components;
                        RectangleD R = FTCircuit.GetRealExtent(new_components);
                        PointD move_dist = new PointD(16 - R.X, 16 - R.Y);
                        FTCircuit._f5a3_(new_components, move_dist);
                        FTCircuit circ = new FTCircuit(ParentWnd._f808_);
                        circ.Components = new_components;
                        circ.SetChangedFlag();
                        _f3fb_(currentProject.ProjectTree);
                        circ.CircuitGraphics.state = GalriVia.FTComponent.ComponentGraphics.State.Selected;
                        currentProject.AddComponent(circ);
                        SelectedCircuits.Add(circ);
                        currentProject._f215d_ = true;
                        _f7f0_.Invalidate();
                        ParentWnd.CheckCurrentMenuCommands();
                    }
                    catch
                    {
                    }
                }
                _f743_(currentProject.ProjectTree);
            }
        }
        /// <summary>
        /// Sets the root's _f324a_ to false and passes false to _f3278_ for the tree.
        /// </summary>
        private void _f7c4_(object sender, EventArgs e)
        {
            if (currentProject != null)
            {
                currentProject.ProjectTree._f324a_ = false;
                currentProject.ProjectTree._f3278_(false);
            }
            _f7f0_.Invalidate();
            ParentWnd.CheckCurrentMenuCommands();
        }
        /// <summary>
        /// For an unmodified project each top-level child is collapsed, so the root stays open and
        /// their header rows remain visible. For a modified project the root itself is collapsed.
        /// The root has no header row, so then nothing is drawn for it.
        /// </summary>
        private void _f7c5_(object sender, EventArgs e)
        {
            if (currentProject != null)
            {
                if (currentProject.modified == false)
                {
                    if (currentProject.ProjectTree.Children != null)
                    {
                        foreach (FTTreeNode tree in currentProject.ProjectTree.Children)
                        {
                            tree._f324a_ = true;
                            tree._f3278_(true);
                        }
                    }
                }
                else
                {
                    currentProject.ProjectTree._f324a_ = true;
                    currentProject.ProjectTree._f3278_(true);
                }
            }
            _f7f0_.Invalidate();
            ParentWnd.CheckCurrentMenuCommands();
        }

        /// <summary>
        /// Before the context menu _f7eb_ opens, _f302_(true) is called and the menu item texts are
        /// translated.
        /// </summary>
        private void _f7c6_(object sender, CancelEventArgs e)
        {
            _f302_(true);
            GalriVia.SharedResources.TranslateControls(_f7eb_.Items);
        }

        /// <summary>
        /// Copies the selected circuits into the project held in the clicked item's Tag, unless
        /// that project's _f201d_ flag is set. The copies become the new selection, and the tab
        /// showing that project is then brought to front.
        /// </summary>
        private void _f7c7_(object sender, EventArgs e)
        {
            try
            {
                if (((ToolStripItem)sender).Tag is FTProject)
                {
                    FTProject prjDest = (FTProject)((ToolStripItem)sender).Tag;
                    if (prjDest._f201d_ == false)
                    {
                        List<FTCircuit> temp_SelectedCircuits = new List<FTCircuit>();
                        // SelectedCircuits is copied first because the loop below adds to it, and
                        // a List cannot be changed while it is being enumerated.
                        temp_SelectedCircuits.AddRange(SelectedCircuits);
                        _f3fb_(prjDest.ProjectTree);
                        foreach (FTCircuit circuit in temp_SelectedCircuits)
                        {
                            FTCircuit.ComponentList<FTComponent> components = circuit.Clone(true, true, true);
                            FTCircuit newCirc = new FTCircuit(ParentWnd._f808_);
                            newCirc.Components = components;
                            newCirc.description = circuit.description;
                            // The copy's name is the file name without extension. For a modified
                            // source project it is replaced by the sym_name of a qualifying
                            // top-level component; when several have one, the last one in order
                            // wins.
                            newCirc.file_name = Path.GetFileNameWithoutExtension(circuit.file_name);
                            if (currentProject.modified == true)
                            {
                                foreach (FTComponent sym in components)
                                {
                                    if (sym.GroupParent == null)
                                    {
                                        if (sym.objectType == FTObject.ObjectType.Component || sym._f2a33_)
                                            if (!String.IsNullOrEmpty(sym.DKI.sym_name))
                                                newCirc.file_name = sym.DKI.sym_name;
                                    }
                                }
                            }
                            newCirc.CircuitGraphics.state = GalriVia.FTComponent.ComponentGraphics.State.Selected;
                            prjDest.AddComponent(newCirc);
                            SelectedCircuits.Add(newCirc);
                            prjDest._f215d_ = true;
                        }
                    }
                    // _f743_ runs on the destination tree even when the copy was skipped.
                    _f743_(prjDest.ProjectTree);
                    foreach (TabPage tabPage in Tabs.TabPages)
                        if (tabPage.Tag == prjDest)
                        {
                            Tabs.SelectedTab = tabPage;
                            break;
                        }
                    _f7f0_.Invalidate();
                }
            }
            catch
            {
            }
        }
    }
}
