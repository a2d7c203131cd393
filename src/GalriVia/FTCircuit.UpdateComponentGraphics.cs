/*
 * Recomputes connector offsets and connector glyph primitives for each component in a list while
 * holding the FTProject._f3292_ lock, and shifts attached wire points whenever a connector's
 * offset moves. For each component of object type _e133_, every connector's old offset is saved
 * and reset to zero. A new offset of 6 units on one or both axes, plus an optional line primitive,
 * is then chosen from the component's connector style and from which side of the rounded component
 * center the connector point lies on. The collected primitives replace layer 0 only when they
 * differ from what is already there. The out flag reports offset changes only, not graphic
 * replacement.
 */
using System;
using System.Collections.Generic;
using GalriVia;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace GalriVia
{
	public partial class FTCircuit
	{
        /// <summary>
        /// Update the graphics and connector offsets of the given components
        /// Return the components, or null if the worker was cancelled
        /// </summary>
		public static ComponentList<FTComponent> _f2448_ (ComponentList<FTComponent> comps, out bool bChanged, BackgroundWorker worker)
        {
            // Assigned before anything else because the out parameter must be set on every exit
            // path, including the early cancellation return and the swallowed-exception path.
            bChanged = false;

            // Any exception escaping the per-component handler is swallowed here, and the method
            // still returns the same list it was given.
            try
            {
                // One list is reused for all components and cleared per component, so at most one
                // component's primitives are held at a time.
                List<FTComponent.ComponentGraphics.GraphicsLayer.Primitive> prims = new List<FTComponent.ComponentGraphics.GraphicsLayer.Primitive>(2);

                // Everything, including the cancellation return, runs inside the lock; returning
                // from inside a lock statement still releases it.
                lock (FTProject._f3292_)
                {
                    foreach (FTComponent comp in comps)
                    {
                        // Cancellation is polled once per component, so a component already being
                        // processed is finished before the null return takes effect.
                        if (worker != null && worker.CancellationPending)
                            return null;
                        // A failure inside one component is swallowed, which abandons the rest of
                        // that component's connectors and graphic update, while the loop continues
                        // with the next component.
                        try
                        {
                            // Components of any other object type pass through untouched and
                            // cannot set bChanged.
                            if (comp.objectType == FTObject.ObjectType._e133_)
                            {
                                prims.Clear();

                                // Guarantees that Layers[0] exists for the primitive comparison
                                // and replacement further down.
                                if (comp.GraphProps.Layers.Length < 1)
                                    comp.GraphProps.AddLayer("default");

                                // Update connector GraphProps and Layers
                                foreach (FTConnector conn in comp)
                                {
                                    PointD offset;
                                    // These are the relative start (x1,y1) and end (x2,y2) of the
                                    // glyph line; they stay zero unless a style branch below sets
                                    // them.
                                    double x1 = 0, y1 = 0, x2 = 0, y2 = 0;

                                    // Math.Round defaults to round-half-to-even, so a center of
                                    // 2.5 becomes 2 and 3.5 becomes 4; the connector point below
                                    // is rounded the same way before comparing.
                                    double compX = Math.Round(comp.GraphProps.center.X);
                                    double compY = Math.Round(comp.GraphProps.center.Y);
                                    // The old offset is kept so the code can later detect a change
                                    // and compute how far the wires must move.
                                    offset = conn.GraphProps._f2af3_;
                                    // Every connector starts from a zero offset, so a connector
                                    // that matches no style rule below ends up with no offset.
                                    conn.GraphProps._f2af3_ = new PointD(0, 0);				// Reset the offset
                                    if (conn.connection == null)
                                    {
                                        // An unconnected connector only reports a change if it
                                        // previously had a non-zero offset; it gets no primitive
                                        // and its wires are not shifted.
                                        if (!FTCompare.AlmostEqual(offset, conn.GraphProps._f2af3_))
                                        {
                                            comp.changed = bChanged = true;
                                        }

                                        continue;
                                    }

                                    // The point from _f2b11_ is rounded and compared against the
                                    // rounded center to decide which side of the component the
                                    // connector is on.
                                    PointD newpoint = conn._f2b11_();
                                    double x = Math.Round(newpoint.X);
                                    double y = Math.Round(newpoint.Y);
                                    // Only connectors more than 6 units from the center on either
                                    // axis, after adding the old offset, get an offset or glyph.
                                    // Example: center (100,100), point (90,100), old offset (0,0)
                                    // gives |90-100| = 10 > 6, so the branch is taken; point
                                    // (97,103) is skipped and keeps the zero offset.
                                    if (Math.Abs(x + offset.X - compX) > 6 || Math.Abs(y + offset.Y - compY) > 6)
                                    {
                                        FTComponent.ComponentGraphics.ConnectorStyle direction = comp.GraphProps._f10fa_;
                                        // Each of the eight styles here fires only for one
                                        // horizontal side and sets an X offset plus a line from
                                        // (0,±6) to (±6,0). Example: SNW with x = 90 < 100 gives
                                        // offset X = -6 and a line from (0,6) to (-6,0). A point
                                        // with x equal to compX matches none of them.
                                        if (direction == FTComponent.ComponentGraphics.ConnectorStyle.SNW && x < compX)
                                        {
                                            conn.GraphProps._f2af3_.X = -6;
                                            y1 = 6; x2 = -6;
                                        }
                                        if (direction == FTComponent.ComponentGraphics.ConnectorStyle.SNE && x > compX)
                                        {
                                            conn.GraphProps._f2af3_.X = 6;
                                            y1 = 6; x2 = 6;
                                        }
                                        if (direction == FTComponent.ComponentGraphics.ConnectorStyle.SWE && x > compX)
                                        {
                                            conn.GraphProps._f2af3_.X = 6;
                                            y1 = 6; x2 = 6;
                                        }
                                        if (direction == FTComponent.ComponentGraphics.ConnectorStyle.SEW && x < compX)
                                        {
                                            conn.GraphProps._f2af3_.X = -6;
                                            y1 = 6; x2 = -6;
                                        }
                                        if (direction == FTComponent.ComponentGraphics.ConnectorStyle.NSW && x < compX)
                                        {
                                            conn.GraphProps._f2af3_.X = -6;
                                            y1 = -6; x2 = -6;
                                        }
                                        if (direction == FTComponent.ComponentGraphics.ConnectorStyle.NSE && x > compX)
                                        {
                                            conn.GraphProps._f2af3_.X = 6;
                                            y1 = -6; x2 = 6;
                                        }
                                        if (direction == FTComponent.ComponentGraphics.ConnectorStyle.NWE && x > compX)
                                        {
                                            conn.GraphProps._f2af3_.X = 6;
                                            y1 = -6; x2 = 6;
                                        }
                                        if (direction == FTComponent.ComponentGraphics.ConnectorStyle.NEW && x < compX)
                                        {
                                            conn.GraphProps._f2af3_.X = -6;
                                            y1 = -6; x2 = -6;
                                        }

                                        // These eight styles mirror the ones above on the other
                                        // axis: they test the vertical side, set a Y offset and
                                        // draw from (±6,0) to (0,±6). Example: WES with y = 110 >
                                        // 100 gives offset Y = 6 and a line from (-6,0) to (0,6).
                                        if (direction == FTComponent.ComponentGraphics.ConnectorStyle.WES && y > compY)
                                        {
                                            conn.GraphProps._f2af3_.Y = 6;
                                            x1 = -6; y2 = 6;
                                        }
                                        if (direction == FTComponent.ComponentGraphics.ConnectorStyle.WEN && y < compY)
                                        {
                                            conn.GraphProps._f2af3_.Y = -6;
                                            x1 = -6; y2 = -6;
                                        }
                                        if (direction == FTComponent.ComponentGraphics.ConnectorStyle.WSN && y < compY)
                                        {
                                            conn.GraphProps._f2af3_.Y = -6;
                                            x1 = -6; y2 = -6;
                                        }
                                        if (direction == FTComponent.ComponentGraphics.ConnectorStyle.WNS && y > compY)
                                        {
                                            conn.GraphProps._f2af3_.Y = 6;
                                            x1 = -6; y2 = 6;
                                        }
                                        if (direction == FTComponent.ComponentGraphics.ConnectorStyle.EWS && y > compY)
                                        {
                                            conn.GraphProps._f2af3_.Y = 6;
                                            x1 = 6; y2 = 6;
                                        }
                                        if (direction == FTComponent.ComponentGraphics.ConnectorStyle.EWN && y < compY)
                                        {
                                            conn.GraphProps._f2af3_.Y = -6;
                                            x1 = 6; y2 = -6;
                                        }
                                        if (direction == FTComponent.ComponentGraphics.ConnectorStyle.ESN && y < compY)
                                        {
                                            conn.GraphProps._f2af3_.Y = -6;
                                            x1 = 6; y2 = -6;
                                        }
                                        if (direction == FTComponent.ComponentGraphics.ConnectorStyle.ENS && y > compY)
                                        {
                                            conn.GraphProps._f2af3_.Y = 6;
                                            x1 = 6; y2 = 6;
                                        }

                                        // The INT styles set only an offset and leave the line
                                        // coordinates at zero, which routes them into the arrow
                                        // branch below.
                                        if (direction == FTComponent.ComponentGraphics.ConnectorStyle.INTL || direction == FTComponent.ComponentGraphics.ConnectorStyle.INTR)
                                            if (x < compX)
                                                conn.GraphProps._f2af3_.X = -6;
                                        if (direction == FTComponent.ComponentGraphics.ConnectorStyle.INTL || direction == FTComponent.ComponentGraphics.ConnectorStyle.INTR)
                                            if (x > compX)
                                                conn.GraphProps._f2af3_.X = 6;
                                        if (direction == FTComponent.ComponentGraphics.ConnectorStyle.INTT || direction == FTComponent.ComponentGraphics.ConnectorStyle.INTB)
                                            if (y < compY)
                                                conn.GraphProps._f2af3_.Y = -6;
                                        if (direction == FTComponent.ComponentGraphics.ConnectorStyle.INTT || direction == FTComponent.ComponentGraphics.ConnectorStyle.INTB)
                                            if (y > compY)
                                                conn.GraphProps._f2af3_.Y = 6;

                                        // BR styles can set both axes. Example: BRS with point
                                        // (90,95) and center (100,100) gives offset (-6,6) and a
                                        // line from (-6,0) to (0,6). With x equal to compX, only
                                        // the Y offset is set, no line coordinates are set, and no
                                        // primitive is produced.
                                        if (direction == FTComponent.ComponentGraphics.ConnectorStyle.BRS)
                                        {
                                            if (x < compX) { conn.GraphProps._f2af3_.X = -6; x1 = -6; y2 = 6; }
                                            if (x > compX) { conn.GraphProps._f2af3_.X = 6; x1 = 6; y2 = 6; }
                                            if (y > compY || y < compY) conn.GraphProps._f2af3_.Y = 6;
                                        }
                                        if (direction == FTComponent.ComponentGraphics.ConnectorStyle.BRN)
                                        {
                                            if (x < compX) { conn.GraphProps._f2af3_.X = -6; x1 = -6; y2 = -6; }
                                            if (x > compX) { conn.GraphProps._f2af3_.X = 6; x1 = 6; y2 = -6; }
                                            if (y > compY || y < compY) conn.GraphProps._f2af3_.Y = -6;
                                        }
                                        if (direction == FTComponent.ComponentGraphics.ConnectorStyle.BRE)
                                        {
                                            if (y < compY) { conn.GraphProps._f2af3_.Y = -6; y1 = -6; x2 = 6; }
                                            if (y > compY) { conn.GraphProps._f2af3_.Y = 6; y1 = 6; x2 = 6; }
                                            if (x > compX || x < compX) conn.GraphProps._f2af3_.X = 6;
                                        }
                                        if (direction == FTComponent.ComponentGraphics.ConnectorStyle.BRW)
                                        {
                                            if (y < compY) { conn.GraphProps._f2af3_.Y = -6; y1 = -6; x2 = -6; }
                                            if (y > compY) { conn.GraphProps._f2af3_.Y = 6; y1 = 6; x2 = -6; }
                                            if (x > compX || x < compX) conn.GraphProps._f2af3_.X = -6;
                                        }

                                        // A non-zero coordinate means a style branch asked for a
                                        // plain line; all-zero means either an INT style or no
                                        // matching rule at all.
                                        if (!FTCompare.IsZero(x1) || !FTCompare.IsZero(y1) || !FTCompare.IsZero(x2) || !FTCompare.IsZero(y2))
                                        {
                                            // regular symbol outside of component border
                                            FTComponent.ComponentGraphics.GraphicsLayer.Primitive p = new FTComponent.ComponentGraphics.GraphicsLayer.Primitive();
                                            // Coordinates are relative, as set above, with no end
                                            // caps.
                                            p.AddLine(x1, y1, x2, y2, SharedResources._f252d_, Color.Black, LineStyle.STY_STDLINE, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE);
                                            prims.Add(p);
                                        }
                                        else
                                        {
                                            // internal connection
                                            switch (direction)
                                            {
                                                // Styles that reach the default case, including BR
                                                // styles with the connector exactly on the center
                                                // axis, add no primitive.
                                                case FTComponent.ComponentGraphics.ConnectorStyle.INTL:
                                                case FTComponent.ComponentGraphics.ConnectorStyle.INTR:
                                                case FTComponent.ComponentGraphics.ConnectorStyle.INTT:
                                                case FTComponent.ComponentGraphics.ConnectorStyle.INTB:
                                                    // INT lines are drawn regardless of which side the
                                                    // connector is on. Example: INTL draws from (6,0) to
                                                    // (-6,0).
                                                    if (direction == FTComponent.ComponentGraphics.ConnectorStyle.INTL) { x1 = 6; x2 = -6; }
                                                    if (direction == FTComponent.ComponentGraphics.ConnectorStyle.INTR) { x1 = -6; x2 = 6; }
                                                    if (direction == FTComponent.ComponentGraphics.ConnectorStyle.INTT) { y1 = 6; y2 = -6; }
                                                    if (direction == FTComponent.ComponentGraphics.ConnectorStyle.INTB) { y1 = -6; y2 = 6; }
                                                    FTComponent.ComponentGraphics.GraphicsLayer.Primitive p = new FTComponent.ComponentGraphics.GraphicsLayer.Primitive();
                                                    // Differs from the line above only by an arrow cap
                                                    // at the end point (x2,y2).
                                                    p.AddLine(x1, y1, x2, y2, SharedResources._f252d_, Color.Black, LineStyle.STY_STDLINE, LineCapStyle.CAP_NONE, LineCapStyle.CAP_ARROW3);
                                                    prims.Add(p);
                                                    break;
                                                default:
                                                    break;
                                            }
                                        }
                                    }

                                    // Also runs for connectors that skipped the style block
                                    // because they were within 6 units, so an old non-zero offset
                                    // reset to zero still moves the wires.
                                    if (!FTCompare.AlmostEqual(offset, conn.GraphProps._f2af3_)) // Offset has changed
                                    {
                                        // The delta is old minus new. Example: old (0,0), new
                                        // (-6,0) gives (6,0).
                                        double xOffsetDelta = offset.X - conn.GraphProps._f2af3_.X;
                                        double yOffsetDelta = offset.Y - conn.GraphProps._f2af3_.Y;

                                        // Shift wire to new offset
                                        if (conn.line != null)
                                        {
                                            // Starts at index 1, so point 0 of this connector's
                                            // own wire is not moved; every later point gets the
                                            // delta added, and then _f2697_ is called on the wire.
                                            for (int p = 1; p < conn.line.GraphProps.point.Count; p++)
                                                conn.line.GraphProps.point[p] = new PointD(conn.line.GraphProps.point[p].X + xOffsetDelta, conn.line.GraphProps.point[p].Y + yOffsetDelta);
                                            conn.line._f2697_();
                                        }
                                        else
                                        {
                                            // Without an own wire, only the last point of the
                                            // connected connector's wire is moved, and the delta
                                            // is subtracted rather than added.
                                            int p = conn.connection.line.GraphProps.point.Count - 1;

                                            conn.connection.line.GraphProps.point[p] = new PointD(conn.connection.line.GraphProps.point[p].X - xOffsetDelta, conn.connection.line.GraphProps.point[p].Y - yOffsetDelta);
                                            conn.connection.line._f2697_();
                                        }
                                        // Both the component flag and the out flag are raised only
                                        // for offset changes; a replaced graphic alone does not
                                        // set them.
                                        comp.changed = bChanged = true;
                                    }
                                }

                                // Check if we need to replace the graphic
                                bool bDifferent = false;
                                // A count mismatch is decided without comparing individual
                                // primitives.
                                if (prims.Count != comp.GraphProps.Layers[0].get_prim_count)
                                    bDifferent = true;
                                else
                                {
                                    // Primitives are compared pairwise in order, and the loop
                                    // stops at the first mismatch, so the same primitives in a
                                    // different order count as different.
                                    for (int p = 0; p < prims.Count; p++)
                                        if (!FTCompare._f2fbc_(prims[p], comp.GraphProps.Layers[0].Primitives[p]))
                                        {
                                            bDifferent = true;
                                            break;
                                        }
                                }

                                // When nothing differs, layer 0 is left as it is and _f208a_ is
                                // not called.
                                if (bDifferent)
                                {
                                    // An empty primitive list goes through _f2891_ instead of
                                    // SetPrimitives.
                                    if (prims.Count > 0)
                                        comp.GraphProps.Layers[0].SetPrimitives(prims);
                                    else
                                        comp.GraphProps.Layers[0]._f2891_();
                                    // Called only after layer 0 has been replaced or emptied.
                                    comp._f208a_();
                                }
                            }
                        }
                        catch { }
                    }
                }
            }
            catch { }
            // Returns the same list instance that was passed in, including after a swallowed
            // exception; only cancellation returns null.
            return comps;
        }
	}
}
