using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;

namespace FS5FunctionDiagram
{
    /// <summary>
    /// A drawing-viewport contains description-column(s), diagram-columm(s),
    /// textboxs, signals, etc.
    /// </summary>
    class ViewportGraphic : GraphicObject
    {
        /// <summary>
        /// The current rows displayed.
        /// Setting any value recalculates the amount of rows from the
        /// row-graphics stored in this viewport.
        /// </summary>
        internal int RowCount
        {
            get
            {
                return rowCount;
            }
            set
            {
                // The assigned value is ignored; any assignment recounts the RowGraphic
                // subobjects, so "RowCount = -1" is the idiom used to resync after adding rows.
                // Only the exact type RowGraphic is counted, not subclasses.
                rowCount = subObjects.FindAll((GraphicObject sobj) =>
                {
                    if (sobj.GetType() == typeof(RowGraphic))
                        return true;
                    else
                        return false;
                })
                .Count;
            }
        }
        /// <summary>
        /// Special non-drawn, non-moveable, non-selectable, non-resizeable
        /// rectangles that mark the item(s) that have to be redrawn in the next
        /// repaint-process.
        /// </summary>
        internal List<Primitive> Overlays
        {
            get
            {
                return previewPrimitives;
            }
        }
        /// <summary>
        /// The signallines drawn in this viewport
        /// </summary>
        internal List<SignalLineGraphic> SignalLines
        {
            get
            {
                return signalLines;
            }
        }

        // lists of graphic objects used for handling events
        private List<DiagramColumnGraphic> diagramColumns;
        private List<DescriptionColumnGraphic> descriptionColumns;
        private List<TextboxGraphic> textboxes;
        private List<SignalGraphic> universeSignals;
        private List<TextboxGraphic> universeTextboxes;
        private List<TextboxGraphic> foreignTextboxes;
        private List<SignalLinePointGraphic> connectorPoints;
        private List<SignalLinePointGraphic> signalLinePoints;
        private List<NodeGraphic> nodes;

        // the current amount of rows hold by this graphic
        private int rowCount = 0;
        // the signal lines stored in this object
        private List<SignalLineGraphic> signalLines = new List<SignalLineGraphic>();
        // the preview lines stored in this object (used for displaying
        // the lines that may have to be redrawn in the next repaint-process)
        private List<Primitive> previewPrimitives = new List<Primitive>();

        /// <summary>
        /// Simple but important constructor (currently only used for cloning)
        /// </summary>
        public ViewportGraphic()
        {
            Resizable = true;
            Moveable = false;
            Selectable = false;
        }
        /// <summary>
        /// Creates a viewport with RowCount 1 (with DescriptionColumnCount and DiagramColumnCount
        /// from Dsd). Viewports are not resizeable in x-direction but in y-direction.
        /// GraphicObject-objects are not moveable nor selectable.
        /// </summary>
        /// <param name="x">x-coordinate (screen)</param>
        /// <param name="y">y-coordinate (screen)</param>
        /// <param name="dsd"></param>
        internal ViewportGraphic(double x, double y, DSD dsd)
            : base(x, y, 1, 1, dsd)
        {
            Resizable = true;
            Moveable = false;
            Selectable = false;

            addRow();  // create a row at index 0
        }

        /// <summary>
        /// Clones anything and exchanges references of clones (signal-lines, textboxes to make
        /// correct clones on the next iteration. Use only with clones of other objects.
        /// </summary>
        /// <param name="cloneAll"> true: clones references, too; false: doesn't clone referenced
        ///     items and clones only subobjects with moveable = true</param>
        /// <returns></returns>
        protected internal override GraphicObject Clone(bool cloneAll)
        {
            try
            {
                // check if this item has a clone
                if (CloneDic.ContainsKey(this))
                    return CloneDic[this];
                // create a completly new item and set all properties
                ViewportGraphic c = new ViewportGraphic();
                // i don't use the localised properties here cause they're properties of unallocated objects
                c.X = this.x;
                c.Y = this.y;
                c.Width = this.width;
                c.Height = this.height;
                c.Dsd = this.Dsd;
                c.Resizable = Resizable;
                c.Moveable = Moveable;
                c.Selectable = Selectable;
                c.rowCount = this.rowCount;
                // clone subobjects
                foreach (GraphicObject i in subObjects)
                {
                    // clone subobject if it hasn't been cloned already
                    if (CloneDic.ContainsKey(i))
                        // if the object was cloned (already), add the clone
                        c.addSubObject(CloneDic[i]);
                    else
                    {
                        // if the object wasn't cloned already, clone it and add it
                        // to subObjects
                        GraphicObject cop = i.Clone(cloneAll);
                        c.addSubObject(cop);
                    }
                    // if this object is a signal-line add it to certain lists
                    if (i.GetType() == typeof(SignalLineGraphic))
                    {
                        if (c.signalLines == null)
                            c.signalLines = new List<SignalLineGraphic>();
                        c.signalLines.Add(CloneDic[i] as SignalLineGraphic);
                    }
                }

                // add this clone to the clone-dictioniary so it gets disposed
                // after all objects have been cloned
                CloneDic.Add(this, c);

                // return the clone
                return c;
            }
            catch (System.Exception)
            {
                throw;
            }
        }
        protected internal override int LeftMouseDown(double x, double y)
        {
            switch (Dsd.Mode)
            {
                case EditMode.AddTextbox:
                    // add a textbox to certain place
                    Dsd.SaveUndoState(); // add state to history
                    // create a textbox with default size at the click of the mouse
                    TextboxGraphic t = new TextboxGraphic(
                        x - TextboxGraphic.DefaultSize / 2 - this.x,
                        y - TextboxGraphic.DefaultSize / 2 - this.y,
                        TextboxGraphic.DefaultSize,
                        TextboxGraphic.DefaultSize,
                        -1, Dsd);
                    addSubObject(t); // add textbox to subobjects
                    Dsd.SelectedObject = t; // select textbox
                    // if only add one textbox, set mousestate to select
                    if (!Dsd.isDblClick)
                        Dsd.Mode = EditMode.Select;
                    // If _f47ac_ fails, the history state saved above is discarded with _f470a_;
                    // otherwise the new state is stored for redo.
                    if (t.editTextbox())
                        Dsd.OnInvalidate(); // add state to 'redo'-history
                    else    // redo failed, remove state from list of states
                        Dsd.DiscardLastUndo();
                    Resize();
                    return 1;
                default:
                    // let subobjects handle the event
                    int retVal = 0;
                    retVal = handleViewportEvent(ViewportEvent.LeftMouseDown, x, y);
                    Resize();
                    return retVal;
            }
        }
        protected internal override int LeftMouseUp(double x, double y)
        {
            if (Dsd.Mode == EditMode.Resize && Dsd.SelectedObject == null)
            {
                // resizing the row-height (with several rows in there)
                try
                {
                    if (!Dsd.IsMouseMoving)
                    {
                        // row can't be resized - return
                        return 1;
                    }
                    // get x and y-coordinates in the new coordinatesystem
                    double rowHeight = y - this.y;
                    double xPos = x - this.x;
                    RowGraphic r = null;
                    try
                    {
                        r = Dsd.getRowAt(0);
                        if (r == null)
                            return -1;
                    }
                    catch (System.Exception)
                    {
                        SharedTools.Log(
                            "getRow(0) failed.");
                        return -1;
                    }
                    // don't allow heights smaller than (default-)row-height for this viewport
                    if (DSD.MinimumArrowHeight * Dsd.RowCount > rowHeight)
                        rowHeight = RowCount * DSD.MinimumArrowHeight;
                    // rowHeight is now the height of a single row, because every row shares
                    // Dsd.RowHeight.
                    rowHeight /= RowCount;
                    // next if-part calculates the new column-count
                    int columnCount = 1;    // amount of new columns
                    // Drags left of the first diagram column's end always give one column.
                    if (xPos < r.DescriptionColumnGraphic.Width + Dsd.StepWidth)
                        columnCount = 1;
                    else
                    {
                        // The column count is the width dragged past the description column,
                        // divided by the column width and rounded, with a floor of 1; e.g.
                        // description width 100, column width 30 and xPos 190 gives round(3.0) =
                        // 3.
                        columnCount = (int)Math.Round(
                            (xPos - r.DescriptionColumnGraphic.Width)
                            / Dsd.StepWidth);
                        if (columnCount < 1)
                            columnCount = 1;
                    }
                    // update DSD with new info
                    if (Dsd.StepCount == columnCount && Dsd.RowHeight == rowHeight)
                        return 1;       // nothing to change
                    bool heightChanged = false;   // true if the row height changed
                    // Only the edges that start a resize in handleViewportEvent are handled here;
                    // other positions change nothing, and no history state is saved for them.
                    switch (Dsd.ResizePosition)
                    {
                        case Positions.Bottom: // allow variing height-size
                        case Positions.BottomLeftCorner:   // -> allow variing height-size
                            if (Dsd.RowHeight == rowHeight)
                                return 1;   // grafcet row height didn't change
                            Dsd.SaveUndoState(); // add state to history
                            Dsd.RowHeight = rowHeight;
                            heightChanged = true;
                            break;
                        case Positions.Right: // allow variing column-size
                        case Positions.TopRightCorner:   // -> allow variing column-size
                            if (Dsd.StepCount == columnCount)
                                return 1;   // grafcet column count didn't change
                            Dsd.SaveUndoState(); // add state to history
                            Dsd.StepCount = (int)columnCount;
                            break;
                        case Positions.BottomRightCorner: // allow variing height-/column-size
                            Dsd.SaveUndoState(); // add state to history
                            Dsd.RowHeight = rowHeight;
                            Dsd.StepCount = (int)columnCount;
                            heightChanged = true;
                            break;
                    }

                    // update textboxes if the row height changed
                    if (heightChanged)
                        foreach (GraphicObject sobj in Subobjects)
                            if (sobj.GetType() == typeof(TextboxGraphic))
                            {
                                TextboxGraphic tb = sobj as TextboxGraphic;
                                // Textboxes keep their relative vertical position: the centre's
                                // fraction of the old Height is applied to the new total height,
                                // e.g. centre 50 of height 100 becomes 80 when the total grows to
                                // 160.
                                double tbCenterOff = tb.Y + tb.Height / 2;
                                double percentOff = tbCenterOff / Height;
                                double newCenter = rowHeight * RowCount;
                                tb.Y = newCenter * percentOff - tb.Height / 2;
                            }
                    // row-number-changes should be updated immediately - signals-lines too
                    Dsd.UpdateRows(r);

                    // reset cursor to default
                    Dsd.OnCursorChange(Cursors.Arrow);
                    return 1;
                }
                finally
                {
                    // The finally block returns to Select mode and repaints on every exit,
                    // including early returns and errors.
                    Dsd.Mode = EditMode.Select;
                    Resize();
                }
            }
            else
            {
                // let subobjects handle the event
                int retVal = 0;
                retVal = handleViewportEvent(ViewportEvent.LeftMouseUp, x, y);
                return retVal;
            }
        }
        protected internal override int MouseMove(double x, double y)
        {
            int retVal = 0;
            // update preview primitives
            updatePreviewPrimitives(x, y);

            // use Dsd.IsEditable to 'lazy evaluate' - this saves unncessary
            // process-cycles
            Dsd.IsEditable = true;

            // standard return value - no subobject handled the event
            int retV = 0;

            // let subobjects handle the event
            retV = handleViewportEvent(ViewportEvent.MouseMove, x, y);

            switch (Dsd.Mode)
            {
                case EditMode.AddTextbox:
                    updatePreviewPrimitives(x, y);
                    break;
                case EditMode.Select:
                    // The resize cursor is shown only when no subobject took the move, so items
                    // keep their own cursor.
                    if (retV == 0 && Dsd.IsEditable)
                    {
                        // move cursor to resize-cursor
                        switch (getPosition(x, y))
                        {
                            case Positions.Bottom: // allow variing height-size
                            case Positions.BottomLeftCorner:   // -> allow variing height-size
                                Dsd.OnCursorChange(Cursors.SizeNS);
                                retVal = 1;
                                break;
                            case Positions.Right: // allow variing column-size
                            case Positions.TopRightCorner:   // -> allow variing column-size
                                Dsd.OnCursorChange(Cursors.SizeWE);
                                retVal = 1;
                                break;
                            case Positions.BottomRightCorner: // allow variing height-/column-size
                                Dsd.OnCursorChange(Cursors.SizeNWSE);
                                retVal = 1;
                                break;
                            default:
                                Dsd.OnCursorChange(Cursors.Arrow);
                                break;
                        }
                    }
                    break;
                case EditMode.Resize:
                    // display proper image only if relevant bool (Dsd.IsEditable) is true
                    if (Dsd.IsEditable)
                        switch (Dsd.ResizePosition)
                        {
                            case Positions.Bottom:
                            case Positions.Top:
                                Dsd.OnCursorChange(Cursors.SizeNS);
                                break;
                            case Positions.Left:
                            case Positions.Right:
                                Dsd.OnCursorChange(Cursors.SizeWE);
                                break;
                            case Positions.BottomRightCorner:
                            case Positions.TopLeftCorner:
                                Dsd.OnCursorChange(Cursors.SizeNWSE);
                                break;
                            case Positions.BottomLeftCorner:
                            case Positions.TopRightCorner:
                                Dsd.OnCursorChange(Cursors.SizeNESW);
                                break;
                        }
                    break;
                case EditMode.Move:
                    break;
                default:
                    break;
            }

            return retVal;
        }
        protected internal override int MouseDoubleClick(double x, double y)
        {
            // let subobjects handle the event
            int retVal = 0;
            retVal = handleViewportEvent(ViewportEvent.MouseDoubelClick, x, y);
            return retVal;
        }
        protected internal override int KeyDown(Keys key, bool control, bool shift, bool alt)
        {
            int retV = base.KeyDown(key, control, shift, alt);
            if (retV != 0)
                Resize();
            return retV;
        }
        private int handleViewportEvent(ViewportEvent vpEvent, double x, double y)
        {
            // store the return value
            int retVal = 0;

            // update lists
            if (signalLinePoints == null || 
                vpEvent != ViewportEvent.MouseMove)
                Dsd.CollectObjects(out diagramColumns, out descriptionColumns,
                    out textboxes, out universeSignals,
                    out foreignTextboxes, out universeTextboxes,
                    out connectorPoints, out signalLinePoints,
                    out nodes);
            // first of all, let the subobjects handle the event
            if (retVal == 0)
            {
                // textboxses
                foreach(TextboxGraphic textbox in textboxes)
                {
                    TextboxGraphic tb = textbox;
                    double x2 = x;
                    double y2 = y;
                    // no need to calculate coordinates here because
                    // textboxes subordinated to this viewport are
                    // no universe textboxes but textboxes used to label
                    // a signalline
                    switch (vpEvent)
                    {
                        case ViewportEvent.LeftMouseDown:
                            retVal = tb.LeftMouseDown(x2, y2);
                            break;
                        case ViewportEvent.MouseMove:
                            retVal = tb.MouseMove(x2, y2);
                            break;
                        case ViewportEvent.MouseDoubelClick:
                            retVal = tb.MouseDoubleClick(x2, y2);
                            break;
                        case ViewportEvent.LeftMouseUp:
                            retVal = tb.LeftMouseUp(x2, y2);
                            break;
                        default:
                            retVal = 0;
                            break;
                    }
                    if (retVal != 0)
                        break;
                }
            }
            // Only a handled LeftMouseDown on a textbox moves the selected item to index 0 of the
            // subobjects, so it is hit-tested first on the next event.
            if (retVal == 1 &&
                vpEvent == ViewportEvent.LeftMouseDown)
            {
                // move selected textbox on top
                if (Dsd.SelectedObject != null &&
                    Subobjects.Contains(Dsd.SelectedObject))
                    if (Subobjects.Remove(Dsd.SelectedObject))
                        Subobjects.Insert(0, Dsd.SelectedObject);
            }
            if (retVal == 0)
            {
                // universe textboxses
                foreach (TextboxGraphic textbox in universeTextboxes)
                {
                    TextboxGraphic tb = textbox;
                    // calculate coordinates relative to the parent of the textbox
                    double x2 = x;
                    double y2 = y;
                    calculateCoordinatesForGraphicObject(tb.Parent,
                        ref x2, ref y2);
                    switch (vpEvent)
                    {
                        case ViewportEvent.LeftMouseDown:
                            retVal = tb.LeftMouseDown(x2, y2);
                            break;
                        case ViewportEvent.MouseMove:
                            retVal = tb.MouseMove(x2, y2);
                            break;
                        case ViewportEvent.MouseDoubelClick:
                            retVal = tb.MouseDoubleClick(x2, y2);
                            break;
                        case ViewportEvent.LeftMouseUp:
                            retVal = tb.LeftMouseUp(x2, y2);
                            break;
                        default:
                            retVal = 0;
                            break;
                    }
                    if (retVal != 0)
                        break;
                }
            }
            if (retVal == 0)
            {
                // universe signals
                foreach (SignalGraphic signal in universeSignals)
                {
                    SignalGraphic vpl = signal;
                    double x2 = x;
                    double y2 = y;
                    calculateCoordinatesForGraphicObject(vpl.Parent,
                        ref x2, ref y2);
                    switch (vpEvent)
                    {
                        case ViewportEvent.LeftMouseDown:
                            retVal = vpl.LeftMouseDown(x2, y2);
                            break;
                        case ViewportEvent.MouseMove:
                            retVal = vpl.MouseMove(x2, y2);
                            break;
                        case ViewportEvent.MouseDoubelClick:
                            retVal = vpl.MouseDoubleClick(x2, y2);
                            break;
                        case ViewportEvent.LeftMouseUp:
                            retVal = vpl.LeftMouseUp(x2, y2);
                            break;
                        default:
                            retVal = 0;
                            break;
                    }
                    if (retVal != 0)
                        break;
                }
            }
            if (retVal == 0)
            {
                // signallines
                foreach (SignalLineGraphic signalLine in SignalLines)
                {
                    SignalLineGraphic sl = signalLine;
                    // This check never fires on entry because the loop is only entered with retVal
                    // 0; the inner break only leaves the textbox loop, so this line stops the
                    // outer loop on the next pass.
                    if (retVal != 0)
                        break;
                    double x2 = x;
                    double y2 = y;
                    calculateCoordinatesForGraphicObject(sl,
                        ref x2, ref y2);
                    // textboxes first (textboxes are in
                    // the foreground of the signallines)
                    foreach (GraphicObject tb in sl.Subobjects)
                    {
                        switch (vpEvent)
                        {
                            case ViewportEvent.LeftMouseDown:
                                retVal = tb.LeftMouseDown(x2, y2);
                                break;
                            case ViewportEvent.MouseMove:
                                retVal = tb.MouseMove(x2, y2);
                                break;
                            case ViewportEvent.MouseDoubelClick:
                                retVal = tb.MouseDoubleClick(x2, y2);
                                break;
                            case ViewportEvent.LeftMouseUp:
                                retVal = tb.LeftMouseUp(x2, y2);
                                break;
                            default:
                                retVal = 0;
                                break;
                        }
                        if (retVal != 0)
                            break;
                    }
                }
            }
            if (retVal == 0)
            {
                // signallinepoints
                foreach (SignalLinePointGraphic point in signalLinePoints)
                {
                    SignalLinePointGraphic slp = point;
                    double x2 = x;
                    double y2 = y;
                    calculateCoordinatesForGraphicObject(slp.Parent,
                        ref x2, ref y2);
                    switch (vpEvent)
                    {
                        case ViewportEvent.LeftMouseDown:
                            retVal = slp.LeftMouseDown(x2, y2);
                            break;
                        case ViewportEvent.MouseMove:
                            retVal = slp.MouseMove(x2, y2);
                            break;
                        case ViewportEvent.MouseDoubelClick:
                            retVal = slp.MouseDoubleClick(x2, y2);
                            break;
                        case ViewportEvent.LeftMouseUp:
                            retVal = slp.LeftMouseUp(x2, y2);
                            break;
                        default:
                            retVal = 0;
                            break;
                    }
                    if (retVal != 0)
                        break;
                }
            }
            if (retVal == 0)
            {
                // connectorpoints (endings of sublines inside a signal-line)
                foreach (SignalLinePointGraphic point in connectorPoints)
                {
                    SignalLinePointGraphic slp = point;
                    double x2 = x;
                    double y2 = y;
                    calculateCoordinatesForGraphicObject(slp.Parent,
                        ref x2, ref y2);
                    switch (vpEvent)
                    {
                        case ViewportEvent.LeftMouseDown:
                            retVal = slp.LeftMouseDown(x2, y2);
                            break;
                        case ViewportEvent.MouseMove:
                            retVal = slp.MouseMove(x2, y2);
                            break;
                        case ViewportEvent.MouseDoubelClick:
                            retVal = slp.MouseDoubleClick(x2, y2);
                            break;
                        case ViewportEvent.LeftMouseUp:
                            retVal = slp.LeftMouseUp(x2, y2);
                            break;
                        default:
                            retVal = 0;
                            break;
                    }
                    if (retVal != 0)
                        break;
                }
            }
            if (retVal == 0)
            {
                // signallines (a second time - signallines are not
                // only graphics out of the foreground but also some
                // (small) parts of the connecting signals)
                foreach (SignalLineGraphic signalLine in SignalLines)
                {
                    SignalLineGraphic sl = signalLine;
                    double x2 = x;
                    double y2 = y;
                    // no need to calculate coordinates here - graphics are
                    // neither in a viewport nor in a textbox
                    switch (vpEvent)
                    {
                        case ViewportEvent.LeftMouseDown:
                            retVal = sl.LeftMouseDown(x2, y2);
                            break;
                        case ViewportEvent.MouseMove:
                            retVal = sl.MouseMove(x2, y2);
                            break;
                        case ViewportEvent.MouseDoubelClick:
                            retVal = sl.MouseDoubleClick(x2, y2);
                            break;
                        case ViewportEvent.LeftMouseUp:
                            retVal = sl.LeftMouseUp(x2, y2);
                            break;
                        default:
                            retVal = 0;
                            break;
                    }
                    if (retVal != 0)
                        break;
                }
            }
            if (retVal == 0)
            {
                // nodes
                foreach (NodeGraphic node in nodes)
                {
                    NodeGraphic n = node;
                    double x2 = x;
                    double y2 = y;
                    calculateCoordinatesForGraphicObject(n.Parent,
                        ref x2, ref y2);
                    switch (vpEvent)
                    {
                        case ViewportEvent.LeftMouseDown:
                            retVal = n.LeftMouseDown(x2, y2);
                            break;
                        case ViewportEvent.MouseMove:
                            retVal = n.MouseMove(x2, y2);
                            break;
                        case ViewportEvent.LeftMouseUp:
                            retVal = n.LeftMouseUp(x2, y2);
                            break;
                        default:
                            retVal = 0;
                            break;
                    }
                    if (retVal != 0)
                        break;
                }
            }
            if (retVal == 0)
            {
                // diagram columns
                foreach (DiagramColumnGraphic column in diagramColumns)
                {
                    DiagramColumnGraphic dc = column;
                    double x2 = x;
                    double y2 = y;
                    calculateCoordinatesForGraphicObject(dc.Parent,
                        ref x2, ref y2);
                    switch (vpEvent)
                    {
                        case ViewportEvent.LeftMouseDown:
                            retVal = dc.LeftMouseDown(x2, y2);
                            break;
                        case ViewportEvent.MouseMove:
                            retVal = dc.MouseMove(x2, y2);
                            break;
                        case ViewportEvent.MouseDoubelClick:
                            retVal = dc.MouseDoubleClick(x2, y2);
                            break;
                        case ViewportEvent.LeftMouseUp:
                            retVal = dc.LeftMouseUp(x2, y2);
                            break;
                        default:
                            retVal = 0;
                            break;
                    }
                    if (retVal != 0)
                        break;
                }
            }
            if (retVal == 0)
            {
                // description columns
                foreach (DescriptionColumnGraphic column in descriptionColumns)
                {
                    DescriptionColumnGraphic dc = column;
                    double x2 = x;
                    double y2 = y;
                    calculateCoordinatesForGraphicObject(dc.Parent,
                        ref x2, ref y2);
                    switch (vpEvent)
                    {
                        case ViewportEvent.LeftMouseDown:
                            retVal = dc.LeftMouseDown(x2, y2);
                            break;
                        case ViewportEvent.MouseMove:
                            retVal = dc.MouseMove(x2, y2);
                            break;
                        case ViewportEvent.MouseDoubelClick:
                            retVal = dc.MouseDoubleClick(x2, y2);
                            break;
                        case ViewportEvent.LeftMouseUp:
                            retVal = dc.LeftMouseUp(x2, y2);
                            break;
                        default:
                            retVal = 0;
                            break;
                    }
                    if (retVal != 0)
                        break;
                }
            }
            // handle mousedown - event
            //   here because we need retVal for handling corresponding
            //   referenced objects
            if (retVal == 0 && vpEvent == ViewportEvent.LeftMouseDown)
                if (Dsd.Mode == EditMode.Select)
                {
                    // get relative position
                    Positions relativePosition = getPosition(x, y);
                    switch (relativePosition)
                    {
                        // check if user is trying to resize this
                        // viewport
                        case Positions.Bottom: // allow variing height-size
                        case Positions.Right: // allow variing column-size
                        case Positions.BottomLeftCorner:   // -> allow variing height-size
                        case Positions.BottomRightCorner: // allow variing height-/column-size
                        case Positions.TopRightCorner:   // -> allow variing column-size:
                            // set select mode to resize mode
                            Dsd.Mode = EditMode.Resize;
                            Dsd.AnchorX = x; // store x-position of mouse
                            Dsd.AnchorY = y; // store y-position of mouse
                            Dsd.ResizePosition = relativePosition; // store relative mouse-position
                            retVal = 1; // event has been handled
                            Dsd.SelectedObject = null; // no selected item in this viewport
                            break;
                        case Positions.Outside:
                            Dsd.SelectedObject = null; // no selected item in this viewport
                            break;
                        default:
                            break;
                    }
                }
            return retVal;
        }

        /// <summary>
        /// Adds a new row to this viewport and updates width and height of this viewport.
        /// </summary>
        /// <returns></returns>
        internal bool addRow()
        {
            RowGraphic r = null;
            // History is saved before the row is built, so an undo includes the row count at this
            // time.
            Dsd.SaveUndoState(); // save current state in history object
            // The new row is placed below the existing rows: y = rowCount times row height, width
            // = description columns times their width plus diagram columns times their width.
            r = new RowGraphic(0,
                rowCount * Dsd.RowHeight,
                Dsd.DescriptionColumnCount * Dsd.DescriptionColumnWidth + Dsd.StepWidth * Dsd.StepCount,
                Dsd.RowHeight, Dsd);
            // RowIndex takes the old count and rowCount is then increased; rows stay numbered
            // 0..rowCount-1.
            r.RowIndex = rowCount++;
            if (!addSubObject(r))
                return false;
            // re-paint the 'real' row at index 0
            // to avoid empty areas
            if (rowCount > 1)
                Dsd.UpdateRows(
                    subObjects.Find(
                    (GraphicObject o) => o is RowGraphic
                                  && (o as RowGraphic).RowIndex == 0)
                                  as RowGraphic);
            Width = r.DescriptionColumnGraphic.Width + Dsd.StepCount * Dsd.StepWidth;
            Height = rowCount * Dsd.RowHeight;
            // repaint this viewport
            Dsd.Recalculate();
            return true;
        }
        /// <summary>
        /// Copies the specified row and re-orders all following rows.
        /// </summary>
        /// <param name="rowIndex">The index of the row to copy, starting with 0</param>
        /// <exception cref="System.ArgumentOutOfRangeException">If rowIndex is out of range</exception>
        /// <returns></returns>
        internal bool copyRow(int rowIndex)
        {
            // ceeheck if rowIndex is valid
            if (rowIndex < 0 || rowIndex >= RowCount)
                throw new System.ArgumentOutOfRangeException(
                    "rowIndex", "rowIndex has to be equal or greater than 0 and less than RowCount");
            RowGraphic rg = getRow(rowIndex);
            if (rg == null)
                return false;   // this should never happen
            // create clone of row
            RowGraphic clone;
            try
            {
                // Cloning with false clones only moveable subobjects and not the referenced items.
                clone = rg.Clone(false) as RowGraphic;
            }
            catch (System.Exception)
            {
                return false;
            }
            // clear clone dictionary before next call
            CloneDic.Clear();

            // correct row number and place of clone
            clone.RowIndex += 1;
            // The clone goes directly below the source row; all rows below it are shifted by one
            // row height in the loop that follows.
            clone.applyOffset(0, Dsd.RowHeight);

            Dsd.SaveUndoState(); // save state in history

            // graphicObjects need to be recalculated in y-direction
            // reposition/change row-index of graphic-objects of rows that need to be moved
            foreach (GraphicObject g in Subobjects)
            {
                if (g.GetType() == typeof(RowGraphic))
                {
                    RowGraphic r = g as RowGraphic;
                    // Only rows after the source move, so the source stays in place and the clone
                    // fills the gap.
                    if (r.RowIndex > rg.RowIndex)
                    {
                        r.applyOffset(0, Dsd.RowHeight);
                        r.RowIndex += 1;
                    }
                }
            }

            // add clone to graphic-objects list
            addSubObject(clone);

            // update
            RowCount = -1;	// -1 causes RowCount to be calculated
            Height = rowCount * Dsd.RowHeight;
            // redraw everything that has changed
            Dsd.UpdateRows(rg);
            Dsd.Recalculate();
            return true;
        }
        /// <summary>
        /// Inserts a new row at the specified place.
        /// </summary>
        /// <param name="rowIndex">The index at which the new row should
        /// be inserted (starting with 0)</param>
        /// <exception cref="System.ArgumentOutOfRangeException">If rowIndex is out of range</exception>
        /// <returns></returns>
        internal bool insertRow(int rowIndex)
        {
            // check if rowIndex is valid
            if (rowIndex < 0 || rowIndex >= RowCount)
                throw new System.ArgumentOutOfRangeException(
                    "rowIndex",
                    "rowIndex has to be equal or greater than 0 and less than RowCount"
                    );
            Dsd.SaveUndoState();  // save state in history
            RowGraphic row = getRow(rowIndex);  // row at whose place the new row is inserted
            // create a new row
            RowGraphic r = new RowGraphic(0,
                Dsd.RowHeight * row.RowIndex, // row-index of row is 0-based - multiply by height
                Dsd.DescriptionColumnCount * Dsd.DescriptionColumnWidth + Dsd.StepWidth * Dsd.StepCount,
                Dsd.RowHeight, Dsd);
            r.RowIndex = row.RowIndex;
            // graphicObjects need to be recalculated in y-direction
            // reposition graphic-objects of rows from rowIndex on
            foreach (GraphicObject g in Subobjects)
            {
                // check if the current object is a row
                if (g.GetType() == typeof(RowGraphic))
                {
                    RowGraphic rg = g as RowGraphic;
                    // offset all rows at or behind the place of the new
                    // row in y-direction
                    if (rg.RowIndex >= r.RowIndex)
                    {
                        rg.applyOffset(0, Dsd.RowHeight);
                        // increase rowIndex
                        rg.RowIndex += 1;
                    }
                }

            }
            // add new row to subobject-list (of this viewport)
            addSubObject(r);
            // update
            RowCount = -1;	// -1 causes RowCount to be calculated
            Height = RowCount * Dsd.RowHeight;
            // repaint the whole row below and above because we've changed the row-index
            // of the added row
            Dsd.UpdateRows(row);
            // repaint
            Resize();
            return true;
        }
        /// <summary>
        /// Deletes a specific row.
        /// </summary>
        /// <param name="rowIndex">index of which the row should be deleted (0-based)</param>
        /// <exception cref="System.ArgumentOutOfRangeException">if rowIndex is out of range</exception>
        /// <returns></returns>
        internal bool deleteRow(int rowIndex)
        {
            // check if rowIndex is valid
            if (rowIndex < 0 || rowIndex >= RowCount)
                throw new System.ArgumentOutOfRangeException(
                    "rowIndex",
                    "rowIndex has to be equal or greater than 0 and less than RowCount"
                    );
            // viewport must not be empty
            if (rowCount == 1)
                return false;
            // get row
            RowGraphic r = Subobjects.Find((GraphicObject rg) => rg.GetType() == typeof(RowGraphic)
                               && (rg as RowGraphic).RowIndex == rowIndex) as RowGraphic;
            if (r == null)
                return false;
            // clear subobjects of this row - before doing that
            // check if objects stored in this row contain endings
            // of signallines and remove these signals from
            // the signal-line
            List<GraphicObject> subObjs = r.DiagramColumnGraphic.Subobjects;
            // removeFromParent removes the object from subObjs, so taking index 0 each time
            // empties the list; an object whose removal leaves it in the list would keep this loop
            // running.
            while (subObjs.Count > 0)
            {
                GraphicObject obj = subObjs[0];
                if (obj.GetType() == typeof(SignalLinePointGraphic))
                {
                    SignalLinePointGraphic slp = obj as SignalLinePointGraphic;
                    // Signal-line points in the row are first unlinked from their lines so that no
                    // line keeps a point that is deleted.
                    if (slp.SignalLine != null)
                        slp.SignalLine.deletePoint(slp);
                    if (slp.ConnectionParentLine != null)
                        slp.ConnectionParentLine.removeConnector(slp);
                }
                obj.removeFromParent();     // this will remove this object from subObjects of diagramColumnGraphic
            }
            // remove the row itself
            if (Subobjects.Remove(r))
            {
                // rowCount is decreased by hand here, unlike copyRow and insertRow, which recount.
                rowCount--;	// reduce rowcount
                // readjust graphic-objects to fit the upper screen-place
                // reposition graphic-objects of rows after rowIndex 
                foreach (GraphicObject g in Subobjects)
                {
                    // check if the current object is a row
                    if (g.GetType() == typeof(RowGraphic) &&
                        (g as RowGraphic).RowIndex > rowIndex)
                    {
                        // offset this row in y-direction
                        (g as RowGraphic).RowIndex -= 1;
                        (g as RowGraphic).applyOffset(0, -Dsd.RowHeight);
                    }

                }
                // update
                Height = Dsd.RowHeight * rowCount;
                Dsd.UpdateRows(getRow(0));
                // reset selected item
                Dsd.SelectedObject = null;
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Gets a specific row by its index.
        /// </summary>
        /// <param name="index">Index of row (0-based)</param>
        /// <exception cref="System.ArgumentOutOfRangeException">if index is out of range</exception>
        /// <returns>The row or null if there was an error</returns>
        internal RowGraphic getRow(int index)
        {
            // check if index is valid
            if (index < 0 || index >= RowCount)
                throw new System.ArgumentOutOfRangeException(
                    "index",
                    "index has to be equal or greater than 0 and less than RowCount"
                    );
            try
            {
                // Returns null when no row has this index; the range check above already throws
                // for indices outside 0..RowCount-1.
                return subObjects.Find((GraphicObject sObj) => sObj.GetType() == typeof(RowGraphic)
                    && (sObj as RowGraphic).RowIndex == index
                    ) as RowGraphic;
            }
            catch (System.Exception)
            {
                return null;
            }
        }
        public bool moveSelectedRow(bool up)
        {
            // check if user selected a row
            GraphicObject obj;
            // Throws if no item is selected, since _f46c9_ is read without a null check.
            if (Dsd.SelectedObject.GetParent(typeof(RowGraphic), out obj))
            {
                RowGraphic r = obj as RowGraphic;
                // The first row cannot move up and the last row cannot move down; the method then
                // returns false without saving history.
                if ((r.RowIndex == 0 && up) ||
                    (r.RowIndex == RowCount - 1 && !up))
                    return false;
                // ok, user selected a row
                Dsd.SaveUndoState(); // save state in history
                RowGraphic r2 = null;
                if (up)
                {
                    r2 = getRow(r.RowIndex - 1);
                    // The neighbour row and the selected row swap RowIndex and y-offset by one row
                    // height, e.g. with row height 40 rows 2 and 3 trade y 80 and y 120.
                    r2.RowIndex += 1;
                    r2.applyOffset(0, Dsd.RowHeight);
                    r.RowIndex -= 1;
                    r.applyOffset(0, -Dsd.RowHeight);
                }
                else
                {
                    r2 = getRow(r.RowIndex + 1);
                    r2.RowIndex -= 1;
                    r2.applyOffset(0, -Dsd.RowHeight);
                    r.RowIndex += 1;
                    r.applyOffset(0, Dsd.RowHeight);
                }

                try
                {
                    // order subobjects
                    DSD.InsertionSort<GraphicObject>(subObjects, GraphicObject.compareGraphicObjects);
                }
                catch (System.Exception e)
                {
                    SharedTools
                        .Log("InsertionSort failed: " + e.Message);
                }
                // recalculate signal-lines and repaint everything
                foreach (SignalLineGraphic sl in signalLines)
                    sl.UpdateBounds();
                Resize();
                Dsd.OnInvalidate();
                return true;
            }
            return false;
        }
        internal void updateDescriptionColumns(int count)
        {
            subObjects.ForEach(delegate(GraphicObject sobj)
            {
                if (sobj is RowGraphic)
                {
                    RowGraphic r = sobj as RowGraphic;
                    // The description-column count is applied to every row and each row's width is
                    // rebuilt from its two columns; the viewport Width is left unchanged here.
                    r.DescriptionColumnGraphic.ColumnCount = count;
                    r.Width = r.DescriptionColumnGraphic.Width
                              + r.DiagramColumnGraphic.Width;
                }
            });
        }
        protected internal override void Resize()
        {
            try
            {
                // clear primitives and redraw the whole viewport
                Primitives.Clear();
                // Rows are grouped in blocks: lastRow is the first row of a block and tr its last
                // row; vertical grid lines run from the top of lastRow to the bottom of tr.
                RowGraphic lastRow = null;       // first row of the current block of rows
                RowGraphic r = null, tr = null;
                int zoom = Dsd.StepCount;
                GraphicStyle style = DSD.Styles.GridStyle.Clone();
                style.BorderColor = style.FillColor = Dsd.GridColor;

                // The loop depends on rows having contiguous indices 0..rowCount-1, because
                // getRow(i) is used directly.
                for (int i = 0; i < rowCount; i++)
                {
                    // the horizontals
                    if (lastRow == null)
                    {
                        lastRow = getRow(i);
                        // check if we already have to add horizontals (too)
                        if (lastRow.DiagramColumnGraphic.ShowGridHorizontal)
                        {
                            // draw all horizontals
                            double rxOffset, ryOffset, h;
                            DiagramColumnGraphic dcg;
                            addHorizontalGridLines(lastRow, style, out rxOffset,
                                out ryOffset, out h, out dcg);
                        }
                        // A block starts only on a row whose _f476a_ flag is set; other rows are
                        // skipped as a start.
                        if (!lastRow.DiagramColumnGraphic.ShowGridVertical)
                        {
                            lastRow = null;
                            continue;
                        }
                        else if (i != rowCount - 1)
                            continue;
                    }
                    r = getRow(i);
                    // draw the horizontals of this row if needed
                    if (r.DiagramColumnGraphic.ShowGridHorizontal)
                    {
                        double rxOffset, ryOffset, h;
                        DiagramColumnGraphic dcg;
                        addHorizontalGridLines(r, style, out rxOffset,
                            out ryOffset, out h, out dcg);
                    }
                    if (r.DiagramColumnGraphic.ShowGridVertical)
                    {
                        tr = r;
                        if (i != rowCount - 1)
                            continue;
                        // the verticals
                        for (int j = 1; j < zoom; j++)
                        {
                            // the coordinates
                            double x2 = 0, x1 = 0;
                            double y2 = 0, y1 = 0;
                            // first coordinate
                            double firstX = 0;

                            // calculate offsets of the first and the last row
                            lastRow.DiagramColumnGraphic.calculateCoordinatesForGraphicObject(this, ref firstX,
                                                                                       ref y1);
                            tr.DiagramColumnGraphic.calculateCoordinatesForGraphicObject(this,
                                                                                     ref x1, ref y2);
                            // horizontal position of the line
                            x2 = firstX + j * Dsd.StepWidth;
                            // the heights
                            y2 += (i == rowCount - 1 ? Dsd.RowHeight : 0);
                            // add primitive to draw a line
                            Primitives.Add(new PrimitiveLine(x2, y1, x2, y2, style));
                        }
                        lastRow = null;
                        tr = null;
                    }
                    else
                    {
                        if (tr == null && lastRow != null)
                            tr = lastRow;
                        // the verticals
                        for (int j = 1; j < zoom; j++)
                        {
                            // the coordinates
                            double x2 = 0, x1 = 0;
                            double y2 = 0, y1 = 0;
                            // first coordinate
                            double firstX = 0;

                            // calculate offsets of the first and the last row
                            lastRow.DiagramColumnGraphic.calculateCoordinatesForGraphicObject(this,
                                                                                       ref firstX, ref y1);
                            tr.DiagramColumnGraphic.calculateCoordinatesForGraphicObject(this,
                                                                                     ref x1, ref y2);
                            // horizontal position of the line
                            x2 = firstX + j * Dsd.StepWidth;
                            // the heights
                            y2 += Dsd.RowHeight;
                            // add primitive to draw a line
                            Primitives.Add(new PrimitiveLine(x2, y1, x2, y2, style));
                        }
                        lastRow = null;
                        tr = null;
                    }	// the verticals

                }	// the horizontals
                base.Resize();

                // update signal-lines
                foreach (SignalLineGraphic sl in signalLines)
                    sl.UpdateBounds();

                // add border
                Primitives.Add(
                    new PrimitiveRectangle(x, y, width, height, DSD.Styles.SelectionStyleNoBorder));
            }
            catch (System.Exception)
            {
                base.Resize();
            }
        }
        private void addHorizontalGridLines(RowGraphic row,
            GraphicStyle gridStyle, out double xOffset,
            out double yOffset, out double lineDistance,
            out DiagramColumnGraphic dcg)
        {
            dcg = row.DiagramColumnGraphic;
            xOffset = dcg.X;
            yOffset = dcg.Y;
            // Line spacing spreads _f4650_ lines over the row height minus a margin of _f4761_ at
            // top and bottom; with one line the divisor is kept at 1 to avoid dividing by zero.
            // E.g. height 60, margin 5 and 6 lines gives spacing 10.
            lineDistance = (Dsd.RowHeight - DiagramColumnGraphic.DiagramOffset * 2)
                      / (dcg.NumOfStates - 1 == 0 ? 1
                                              : dcg.NumOfStates - 1);
            dcg.Parent.calculateCoordinatesForGraphicObject(this,
                ref xOffset, ref yOffset);
            for (int j = 0; j < dcg.NumOfStates; j++)
            {
                Primitives.Add(new PrimitiveLine(xOffset, yOffset
                    + DiagramColumnGraphic.DiagramOffset
                    + j * lineDistance,
                    xOffset + dcg.Width,
                    yOffset + DiagramColumnGraphic.DiagramOffset
                    + j * lineDistance,
                    gridStyle));
            }
        }
        protected internal override void updatePreviewPrimitives(double x, double y)
        {
            // go through sublines and update their preview-primitives
            foreach (SignalLineGraphic sl in signalLines)
                sl.updatePreviewPrimitives(x, y);
            // update preview primitives of this viewport (if we have a list
            // in which we can store data, that is)
            List<Primitive> pList;
            try
            {
                // A missing list or the DataStructureCorruptedException exception leaves the viewport previews unchanged,
                // after signal-line previews were already updated.
                pList = Dsd.Overlays;
                if (pList == null)
                    // list doesn't exist, return
                    return;
            }
            catch (DataStructureCorruptedException)
            {
                return;
            }
            switch (Dsd.Mode)
            {
                case EditMode.AddTextbox:
                    // recalculate x and y so the mouse is in the center of
                    // this object
                    pList.Add(new PrimitiveRectangle(x - TextboxGraphic.DefaultSize / 2,
                                         y - TextboxGraphic.DefaultSize / 2,
                                         TextboxGraphic.DefaultSize,
                                         TextboxGraphic.DefaultSize, DSD.Styles.SignalConnectorLine));
                    break;
                case EditMode.Resize:
                    // only handle if no textbox (or one of its subobjects)
                    // is selected
                    if (Dsd.SelectedObject == null)
                    {
                        // resizing the row-height (with several rows in there)
                        // get x and y-coordinates in the new coordinatesystem
                        double yPos = y - this.y;
						// following should never happen, but just in case...
                        if (yPos < Dsd.RowCount * DSD.MinimumArrowHeight)
                            yPos = Dsd.RowCount * DSD.MinimumArrowHeight;
                        RowGraphic r2 = null;
                        try
                        {
                            r2 = Dsd.getRowAt(0);
                            if (r2 == null)
                            {
                                break;
                            }
                        }
                        catch (System.Exception)
                        {
                            SharedTools.Log("getRowAt(0) while " +
                                        "updating preview primitives failed");
                            break;
                        }
                        // get x and y-coordinates in the new coordinatesystem
                        double xPos = x - this.x;
                        // calculate column count
                        int ccnt = 1; // amount of new cols
                        if (xPos < r2.DescriptionColumnGraphic.Width +
                            Dsd.StepWidth)
                            ccnt = 1;
                        else
                        {
                            ccnt = (int)Math.Round(
                                (xPos - r2.DescriptionColumnGraphic.Width)
                                / Dsd.StepWidth);
                            if (ccnt < 1)
                                ccnt = 1;
                        }
                        // get width of DiagramColumnGraphic
                        xPos = r2.DescriptionColumnGraphic.Width + 
							ccnt * Dsd.StepWidth;
                        switch (Dsd.ResizePosition)
                        {
                            case Positions.Bottom: // allow variing height-size
                            case Positions.BottomLeftCorner:   // -> allow variing height-size
                                // paint dotted line around whole viewport
                                pList.Add(new PrimitiveRectangle(X, Y,
                                            Width, yPos,
                                            DSD.Styles.BlackFrameWhiteStyle));
                                // paint dotted line around each row
                                for (int i = 0; i < Dsd.RowCount; i++)
                                {
                                    // Each row's preview box has the new height divided evenly
                                    // across the rows.
                                    pList.Add(new PrimitiveRectangle(this.x,
                                                     i * yPos / Dsd.RowCount,
                                                     Width, yPos / Dsd.RowCount,
                                                DSD.Styles.BlackFrameWhiteStyle));
                                }
                                break;
                            case Positions.Right: // allow variing column-size
                            case Positions.TopRightCorner:   // -> allow variing column-size
                                // paint dotted line around viewport with
                                // values calculated above
                                pList.Add(new PrimitiveRectangle(X, Y, xPos, Height,
                                            DSD.Styles.BlackFrameWhiteStyle));
                                break;
                            case Positions.BottomRightCorner: // allow variing height-/column-size
                                // paint dotted line around viewport with
                                // values calculated above
                                pList.Add(new PrimitiveRectangle(X, Y, xPos, yPos,
                                            DSD.Styles.BlackFrameWhiteStyle));
                                // paint dotted line around each row
                                for (int i = 0; i < Dsd.RowCount; i++)
                                {
                                    pList.Add(new PrimitiveRectangle(this.x,
                                                     i * yPos / Dsd.RowCount,
                                                     xPos, yPos / Dsd.RowCount,
                                                DSD.Styles.BlackFrameWhiteStyle));
                                }
                                break;
                        }
                    }
                    break;
            }
        }
        protected internal override void draw(Graphics g,
            double offsetX, double offsetY, double zoom)
        {
            // draw viewport
            drawPrimitives(g, offsetX, offsetY, zoom);

            // draw subobjects (with a little hacking)
            List<DiagramColumnGraphic> diagramColumnList;
            List<DescriptionColumnGraphic> descriptionColumnList;
            List<TextboxGraphic> textboxList;
            List<SignalGraphic> signalList;
            List<TextboxGraphic> textboxList2, textboxList3;
            List<SignalLinePointGraphic> pointList, pointList2;
            List<NodeGraphic> nodeList;
            Dsd.CollectObjects(out diagramColumnList, out descriptionColumnList, out textboxList,
                               out signalList, out textboxList2,
                               out textboxList3, out pointList,
                               out pointList2, out nodeList);
            // draw lines here (diagram columns, signal-lines)
            double xOff = offsetX; // copy to not change them each loop
            double yOff = offsetY; // -"-
            try
            {
                foreach (DescriptionColumnGraphic dcg in descriptionColumnList)
                {
                    // calculate new offsets
                    xOff = offsetX; yOff = offsetY;
                    Dsd.ToViewportCoordinates(ref xOff, ref yOff, dcg.Parent);
                    dcg.draw(g, xOff, yOff, zoom);
                }
                // Diagram columns and most lists are drawn last to first, so items earlier in a
                // list end up on top.
                for (int i = diagramColumnList.Count - 1; i >= 0; i--)
                {
                    DiagramColumnGraphic dcg = diagramColumnList[i];
                    // calculate new offsets
                    xOff = offsetX; yOff = offsetY;
                    Dsd.ToViewportCoordinates(ref xOff, ref yOff, dcg.Parent);
                    dcg.draw(g, xOff, yOff, zoom);
                }
                foreach (NodeGraphic n in nodeList)
                {
                    // calculate new offsets
                    xOff = offsetX; yOff = offsetY;
                    Dsd.ToViewportCoordinates(ref xOff, ref yOff, n.Parent);
                    n.draw(g, xOff, yOff, zoom);
                }
                for (int i = SignalLines.Count - 1; i >= 0; i--)
                {
                    SignalLineGraphic slg = SignalLines[i];
                    // signal-lines are drawn with the offsets of this viewport
                    xOff = offsetX; yOff = offsetY;
                    slg.draw(g, xOff, yOff, zoom);
                }
                for (int i = pointList.Count - 1; i >= 0; i--)
                {
                    SignalLinePointGraphic slpg = pointList[i];
                    // calculate new offsets
                    xOff = offsetX; yOff = offsetY;
                    Dsd.ToViewportCoordinates(ref xOff, ref yOff, slpg.Parent);
                    // each point can have a different parent
                    slpg.draw(g, xOff, yOff, zoom);
                }
                for (int i = pointList2.Count - 1; i >= 0; i--)
                {
                    SignalLinePointGraphic slpg = pointList2[i];
                    // calculate new offsets
                    xOff = offsetX; yOff = offsetY;
                    Dsd.ToViewportCoordinates(ref xOff, ref yOff, slpg.Parent);
                    // each point can have a different parent
                    slpg.draw(g, xOff, yOff, zoom);
                }
                // draw textboxes of 'real' signallines on top
                for (int i = SignalLines.Count - 1; i >= 0; i--)
                {
                    SignalLineGraphic slg = SignalLines[i];
                    for (int j = slg.Subobjects.Count - 1; j >= 0; j--)
                    {
                        GraphicObject tbox = (slg.Subobjects[j]);
                        // calculate new offsets
                        xOff = offsetX; yOff = offsetY;
                        Dsd.ToViewportCoordinates(ref xOff, ref yOff, slg as GraphicObject);
                        tbox.draw(g, xOff, yOff, zoom);
                    }
                }
                for (int i = signalList.Count - 1; i >= 0; i--)
                {
                    SignalGraphic vpl = signalList[i];
                    // calculate new offsets
                    xOff = offsetX; yOff = offsetY;
                    Dsd.ToViewportCoordinates(ref xOff, ref yOff, vpl.Parent);
                    // we need to calculate coordinates here because
                    // these signals aren't subobjects of this viewport
                    vpl.draw(g, xOff, yOff, zoom);
                }
                for (int i = textboxList2.Count - 1; i >= 0; i--)
                {
                    TextboxGraphic tb = textboxList2[i];
                    xOff = offsetX; yOff = offsetY;
                    // calculate new offsets
                    Dsd.ToViewportCoordinates(ref xOff, ref yOff, tb.Parent);
					// we need to calculate coordinates here because 
					// these textboxes aren't subobjects of this viewport
                    tb.draw(g, xOff, yOff, zoom);
                }
                for (int i = textboxList3.Count - 1; i >= 0; i--)
                {
                    TextboxGraphic tb = textboxList3[i];
                    xOff = offsetX; yOff = offsetY;
                    // calculate new offsets
                    Dsd.ToViewportCoordinates(ref xOff, ref yOff, tb.Parent);
					// we need to calculate coordinates here because 
					// these textboxes aren't subobjects of this viewport
                    tb.draw(g, xOff, yOff, zoom);
                }
                for (int i = textboxList.Count - 1; i >= 0; i--)
                {
                    TextboxGraphic tb = textboxList[i];
                    xOff = offsetX; yOff = offsetY;
					// we don't need to calculate coordinates cause these textboxes
					// are real subobjects of this viewport
                    tb.draw(g, xOff, yOff, zoom);
                }
            }
            catch (System.Exception)
            {
                // abort drawing process
                // better do nothing in this case cause it happens caused
                // of unfinished lists
            }
            drawPreviewPrimitives(g, offsetX, offsetY, zoom);

            // draw bounding boxes of subobjects (only for debugging purposes)
            if (Dsd.showObjectsOutsideDrawingArea)
            {
                List<RectangleF> boundingBoxes = Dsd.GetRectsOutsideViewport();
                foreach (RectangleF r in boundingBoxes)
                {
                    Primitive p = new PrimitiveRectangle(r.X, r.Y, r.Width, r.Height,
                        DSD.Styles.BlackDashedFrame1);
                    p.draw(g, offsetX, offsetY, zoom, null, null);
                }
            }
        }
        private void drawPreviewPrimitives(Graphics g, double offsetX, double offsetY, double zoom)
        {
            foreach (Primitive p in previewPrimitives)
                p.draw(g, offsetX, offsetY, zoom, null, null);
        }
        protected internal override XmlElement createXML()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                createBaseXML(doc, "viewport");
                XmlElement retElem = doc.DocumentElement; // just shorter to write as 'retElem'
                // register the signal-lines in the object-id map first
                foreach (SignalLineGraphic sl in signalLines)
                {
                    // Signal lines get their ids before any subobject writes its XML, so that
                    // points and textboxes serialized later can refer to a line by id even if the
                    // line element comes after them.
                    Dsd.ObjectIdMap.Add(sl, Dsd.IdCounter++);
                }
                // add the XML of all subobjects
                foreach (GraphicObject o in subObjects)
                {
                    XmlNode child = o.createXML();
                    XmlElement importedChild = doc.ImportNode(child, true) as XmlElement;
                    retElem.AppendChild(importedChild);
                }
                return retElem;
            }
            catch (System.Exception e)
            {
                SharedTools.Log("Viewport create XML failed: " + e.Message);
                throw;
            }
        }
        protected internal override bool createFromXML(XmlElement element, DSD dsdTop)
        {
            if (!base.createFromXML(element, dsdTop))
                return false;
            // read all signallines first, therefore go through loop twice, first with
            // signallines only
            foreach (object child in element.ChildNodes)
            {
                XmlElement childEle = (XmlElement)child;
                if (childEle.Name != "signal-line")
                    continue;
                GraphicObject o = readXML(childEle, dsdTop);
                addSubObject(o);
                signalLines.Add(o as SignalLineGraphic);
            }
            // second loop for anything that's not a signal-line
            foreach (object child in element.ChildNodes)
            {
                XmlElement childEle = (XmlElement)child;
                if (childEle.Name == "signal-line")
                    continue;

                GraphicObject o = readXML(childEle, dsdTop);
                // check additionaly if this is a row - count rows
                if (o.GetType() == typeof(RowGraphic))
                {
                    RowGraphic r = o as RowGraphic;
                    // Row indices are assigned in document order, starting from the current
                    // rowCount, so the XML order of rows defines their vertical order.
                    r.RowIndex = rowCount++;		// count up
                }
                addSubObject(o);
            }

            return true;
        }
        protected internal override GraphicObject FindClickedObject(double x, double y)
        {
            GraphicObject connectionToSearchFor = null;
            GraphicObject connectionByChance = null;
            if (IsPointInside(x, y))
            {
                foreach (GraphicObject o in subObjects)
                {
                    connectionToSearchFor = o.FindClickedObject(x - this.x, y - this.y);
                    if (connectionToSearchFor != null)
                    {
                        // A textbox owned directly by this viewport is only a fallback; any other
                        // hit, such as a signal line's, is returned first.
                        if (connectionToSearchFor.GetType() == typeof(TextboxGraphic)
                            && this == connectionToSearchFor.Parent)
                        {
                            connectionByChance = connectionToSearchFor;
                        }
                        else
                            return connectionToSearchFor;
                    }
                }
                // A point inside the viewport with no hit gives the viewport itself; outside gives
                // null.
                if (connectionByChance == null)
                    return this;
                else
                    return connectionByChance;
            }
            else
                return null;
        }
        protected internal override void convertToCirc(double xOffset,
            double yOffset, ref StringBuilder builder)
        {
            // create primitives
            foreach (Primitive p in Primitives)
                p.createCircString(xOffset, yOffset, ref builder);

            // create subobjects
            foreach (GraphicObject o in subObjects)
            {
                // Textboxes are written in a second pass, so their output follows all other
                // subobjects.
                if (o.GetType() != typeof(TextboxGraphic))
                    o.convertToCirc(xOffset + this.x, yOffset + this.y, ref builder);
            }
            // create textboxes
            foreach (GraphicObject o in subObjects)
            {
                if (o.GetType() == typeof(TextboxGraphic))
                {
                    o.convertToCirc(xOffset + this.x, yOffset + this.y, ref builder);
                }
            }
        }
        protected internal override bool getToplevelCoordinates(
            out double xmin, out double xmax, out double ymin, out double ymax)
        {
            List<RectangleF> bbs = new List<RectangleF>(); // bounding boxes of subobjects
            RectangleF bb = new RectangleF((float)X, (float)Y, (float)Width, (float)Height);
            List<DiagramColumnGraphic> diagramColumnList;
            List<DescriptionColumnGraphic> descriptionColumnList;
            List<TextboxGraphic> textboxList;
            List<SignalGraphic> signalList;
            List<TextboxGraphic> textboxList2, textboxList3;
            List<SignalLinePointGraphic> pointList, pointList2;
            List<NodeGraphic> nodeList;
            Dsd.CollectObjects(out diagramColumnList, out descriptionColumnList, out textboxList,
                               out signalList, out textboxList2, out textboxList3,
                               out pointList, out pointList2, out nodeList);
            // get bb for subobjects
            foreach (KeyValuePair<GraphicObject, RectangleF> kv in Dsd.BoundingBoxDic)
            {
                RectangleF r = kv.Value;
                bb = RectangleF.Union(bb, r);
            }

            xmin = bb.X;
            xmax = xmin + bb.Width;
            ymin = bb.Y;
            ymax = ymin + bb.Height;
            return true;
        }

        #region subtypes
        private enum ViewportEvent
        {
            LeftMouseDown,
            LeftMouseUp,
            MouseDoubelClick,
            MouseMove,
            KeyDown
        }		
		#endregion
    }
}
