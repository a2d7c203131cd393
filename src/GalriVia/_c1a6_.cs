/*
 * Lays out components whose origin X is below -10000: places them in a row, aligns them to
 * neighbours, rebuilds and reroutes wires around obstacles, joins multi-connected nets through
 * junctions split into existing lines, closes empty horizontal bands and vertical columns, and
 * recreates text labels. _f2f21_ runs these stages in a fixed order over shared collections, and
 * each stage reads the positions and lines left by earlier ones. Several stages call the recursive
 * router _f2f45_, which scores its detours with CountCollisions and RouteLength; CollectConnected
 * gathers a multi-connected group. An outer catch discards any exception, so a failing stage
 * silently skips all later ones.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace GalriVia
{
    /// <summary>
    /// Holds no fields, so every call works only on its arguments and the objects they reach;
    /// nothing carries over from one call to the next.
    /// </summary>
    public class _c1a6_
    {
        /// <summary>
        /// Returns nothing; all results are changes to the passed objects. components holds the
        /// candidates for placement, while circuit.Components is scanned by most later stages and
        /// grows as labels and junctions are added. multi_connect maps a hub connector to the
        /// connectors that must share its net. connectorTexts is applied and then cleared during
        /// the first placement step, componentTexts feeds both component labels and line labels,
        /// and kb is only handed on to FTCircuit._f743_.
        /// </summary>
        public void _f2f21_(FTCircuit.ComponentList<FTComponent> components, Dictionary<FTConnector, List<FTConnector>> multi_connect,
            FTCircuit circuit, List<FTFileIO._c1ee_> componentTexts, List<FTFileIO._c1ef_> connectorTexts, ComponentLibrary kb)
        {
            try
            {
                // The extent is read once, before any component is placed, so every placed
                // component gets the same vertical argument, -extent.Top + 10, whatever the others
                // received.
                RectangleD extent = circuit.GetRealExtent();
                // Running X for the row. Each placed component receives the offset from its own
                // origin X to x, then x grows by its width plus 200. For widths 40 and 60, the
                // first two components get x = 100 and x = 340, and a third would get 640.
                double x = 100;
                // Capacity is only a hint. caComps keeps placement order, and the alignment passes
                // below visit components in that order.
                List<FTComponent> caComps = new List<FTComponent>(components.Count);
                // Only top-level components (no GroupParent) without an OwnerObject whose origin X
                // is below -10000 are placed. Children of a placed group are appended right after
                // their parent so later stages count them as placed, but only the parent is given
                // an offset here.
                foreach (FTComponent c in components)
                    if (c.GroupParent == null && c.OwnerObject == null && c.GraphProps.origin.X < -10000)
                    {
                        c._f2a50_(-c.GraphProps.origin.X + x, -extent.Top + 10);
                        x += c.GraphProps.extent.Width + 200;
                        caComps.Add(c);
                        if (c.GroupChildren != null)
                        {
                            foreach (FTComponent x2 in c._f2a3e_)
                                caComps.Add(x2);
                        }
                    }
                // Every later stage sits inside this test, so when nothing qualified the method
                // ends without touching the circuit.
                if (caComps.Count > 0)
                {
                    // Maps each connector to its Center.X, recorded only after its component has
                    // had its turn. A component can therefore align only to partners whose
                    // component came earlier in caComps order or was handled in an earlier pass.
                    Dictionary<FTConnector, double> connector_y = new Dictionary<FTConnector, double>();
                    // The do-while tests i++ < dir after each pass, so the body runs for i = 0
                    // through 10: eleven passes. The first ten include alignment (i < dir); the
                    // last does only the text, separation and recording steps.
                    int dir = 10;
                    int i = 0;
                    do
                    {
                        foreach (FTComponent c in caComps)
                        {
                            if (i < dir)
                            {
                                // Only the first connector whose partner already has a recorded X
                                // decides the outcome, because every path through this block ends
                                // in break. A Left or Right connector stops the search with no
                                // move, so a component shifts only when that first match sits on
                                // the Top or Bottom side.
                                foreach (FTConnector conA in c._f2ae1_(false, false))
                                    if (conA.connection != null && connector_y.ContainsKey(conA.connection))
                                    {
                                        bool dirX = conA.GetSide() == FTConnector.Pos.Top || conA.GetSide() == FTConnector.Pos.Bottom;
                                        if (!dirX)
                                        {
                                            break;
                                        }
                                        bool canMove = true;
                                        // Two wired connectors on the same side, for example both
                                        // Top, leave the component where it is.
                                        if (conA.connection != null && conA.GetSide() == conA.connection.GetSide())
                                            canMove = false;
                                        RectangleD r = c.GraphProps.GetRealExtent();
                                        // Both strips use x 0 and width 10, so intersecting them
                                        // compares only the vertical ranges of the two components.
                                        RectangleD left_column = new RectangleD(0, r.Top, 10, r.Height);
                                        // Origin X that would put conA's center on the partner's
                                        // recorded X. With origin 500, conA center 520 and
                                        // recorded X 300, targetX is 280, a shift of -220.
                                        double targetX = c.GraphProps.origin.X - conA.Center.X + connector_y[conA.connection];
                                        // The move is refused if it would carry the component past
                                        // the origin of any vertically overlapping component, in
                                        // either direction, so the left-to-right order of such
                                        // components is kept. c itself never blocks, because
                                        // neither strict comparison holds against its own origin.
                                        foreach (FTComponent c2 in caComps)
                                        {
                                            RectangleD otherRect = c2.GraphProps.GetRealExtent();
                                            RectangleD otherColumn = new RectangleD(0, otherRect.Top, 10, otherRect.Height);
                                            if (otherColumn.IntersectsWith(left_column))
                                            {
                                                if (c.GraphProps.origin.X < c2.GraphProps.origin.X && targetX > c2.GraphProps.origin.X)
                                                {
                                                    canMove = false;
                                                    break;
                                                }
                                                if (c.GraphProps.origin.X > c2.GraphProps.origin.X && targetX < c2.GraphProps.origin.X)
                                                {
                                                    canMove = false;
                                                    break;
                                                }
                                            }
                                        }
                                        if (!canMove)
                                        {
                                            break;
                                        }
                                        // The shift goes to the top group parent, so a grouped
                                        // component carries its whole group along. The break ends
                                        // the connector search after one move.
                                        c.GetTopGroupParent()._f2a50_(targetX - c.GraphProps.origin.X, 0);
                                        break;
                                    }
                            }
                            // Each record copies its designation onto its connector, sets that
                            // connector's _f2b00_._f2aea_ to -1 and calls FTComponent._f29b0_ with
                            // the record's height. The list is cleared right afterwards, during
                            // the very first component visit, so every later visit finds it empty.
                            foreach (FTFileIO._c1ef_ text in connectorTexts)
                            {
                                text.con.designation = text.designation;
                                text.con._f2b00_._f2aea_ = -1;
                                FTComponent._f29b0_(circuit, text.con, text.con.designation, true, text.height, false, false);
                            }
                            connectorTexts.Clear();
                            // Only top-level components push neighbours. The first top-level
                            // component in caComps order with a larger origin X whose _f28c9_
                            // rectangle, widened by 4 on each side, meets c's rectangle gets an X
                            // argument of a.Right - b.Left + 8. With a.Right 200 and widened
                            // b.Left 190 that argument is 18. The loop body runs once per visit,
                            // so a visit moves at most one neighbour.
                            if (c.GroupParent == null)
                            {
                                bool separated;
                                do
                                {
                                    separated = true;
                                    RectangleD a = c._f28c9_();
                                    a.Inflate(0, 0);
                                    foreach (FTComponent c2 in caComps)
                                        if (c != c2 && c2.GroupParent == null && c2.GraphProps.origin.X > c.GraphProps.origin.X)
                                        {
                                            RectangleD b = c2._f28c9_();
                                            b.Inflate(4, 0);
                                            if (a.IntersectsWith(b))
                                            {
                                                c2._f2a50_(a.Right - b.Left + 8, 0);
                                                break;
                                            }
                                        }
                                } while (!separated);
                            }
                            // Recorded after any move of c, so components visited later align to
                            // c's final connector positions.
                            foreach (FTConnector n in c)
                                connector_y[n] = n.Center.X;
                        }
                    } while (i++ < dir);
                    // Set of every connector that appears in a multi_connect value list. Hub keys
                    // count only when they also appear in some list. Horizontal alignment below
                    // rules out any component wired through one of these connectors.
                    Dictionary<FTConnector, bool> multiConnected = new Dictionary<FTConnector, bool>();
                    foreach (List<FTConnector> group in multi_connect.Values)
                    {
                        foreach (FTConnector n in group)
                            multiConnected[n] = true;
                    }
                    // Iterative alignment with up to 100 passes. Each pass first collects shifts
                    // for all components and then applies them. The loop stops early on the first
                    // pass in which every shift is zero by FTCompare.IsZero.
                    for (int pass = 0; pass < 100; pass++)
                    {
                        Dictionary<FTComponent, PointD> shifts = new Dictionary<FTComponent, PointD>();
                        // Horizontal case. Gathers c's Left connectors wired to a Right connector
                        // on a component with a smaller origin X. All such pairs must come from
                        // one source component with the same connector offset, within 1 unit in X
                        // and in Y. A second source, a differing offset or any multi-connected
                        // connector rules c out.
                        foreach (FTComponent c in circuit.Components)
                        {
                            FTComponent source = null;
                            Dictionary<FTConnector, FTConnector> pairs = new Dictionary<FTConnector, FTConnector>();
                            bool aligned = true;
                            SizeD offset = default(SizeD);
                            foreach (FTConnector conA in c)
                                if (conA.connection != null && conA.component != null)
                                {
                                    FTConnector connection = conA.connection;
                                    if (c.GraphProps.origin.X > connection.component.GraphProps.origin.X && conA.GetSide() == FTConnector.Pos.Left && connection.GetSide() == FTConnector.Pos.Right)
                                    {
                                        if (multiConnected.ContainsKey(conA) || multiConnected.ContainsKey(connection))
                                        {
                                            aligned = false;
                                            break;
                                        }
                                        // The test subtracts this pair's offset from the stored
                                        // one. A stored (50, 0) against a pair offset of (50.5,
                                        // 0.3) passes; against (52, 0) it fails.
                                        if (source != null && (source != connection.component || Math.Abs(offset.Width - conA.Center.X + connection.Center.X) > 1 || Math.Abs(offset.Height - conA.Center.Y + connection.Center.Y) > 1))
                                        {
                                            aligned = false;
                                            break;
                                        }
                                        offset = new SizeD(conA.Center.X - connection.Center.X, conA.Center.Y - connection.Center.Y);
                                        source = connection.component;
                                        pairs[conA] = connection;
                                    }
                                }
                            // Needs at least two matching pairs. xFactor is 1 only for ADJ_LEFT
                            // docking and 0 otherwise, which zeroes the X part so those components
                            // move only vertically. Only the first pair is used: with con at (200,
                            // 105) and partner at (150, 100) the delta is (-50, -5), or (0, -5)
                            // when xFactor is 0. If the source already has a shift this pass, that
                            // shift is added as well, so c follows its source.
                            if (aligned && source != null && pairs.Count > 1)
                            {
                                double xFactor = 0;
                                if (c.GraphProps.dock == ADJUSTMENTTYPE.ADJ_LEFT)
                                    xFactor = 1;
                                foreach (FTConnector con in pairs.Keys)
                                {
                                    FTConnector partner = pairs[con];
                                    if (!shifts.ContainsKey(c))
                                        shifts[c] = new PointD(0, 0);
                                    shifts[c] = new PointD((shifts[c].X + partner.Center.X - con.Center.X) * xFactor, shifts[c].Y + partner.Center.Y - con.Center.Y);
                                    if (!shifts.ContainsKey(partner.component))
                                    {
                                        break;
                                    }
                                    shifts[c] = new PointD((shifts[c].X + shifts[partner.component].X) * xFactor, shifts[c].Y + shifts[partner.component].Y);
                                    break;
                                }
                            }
                        }
                        // Vertical case: the same search, for c's Top connectors wired to a Bottom
                        // connector on a component with a smaller origin Y. Unlike the horizontal
                        // case, it ignores multi-connection and needs more than two pairs. It adds
                        // to any shift c already got in this pass, so a component can receive both
                        // kinds.
                        foreach (FTComponent c in circuit.Components)
                        {
                            FTComponent source = null;
                            Dictionary<FTConnector, FTConnector> pairs = new Dictionary<FTConnector, FTConnector>();
                            bool aligned = true;
                            SizeD offset = default(SizeD);
                            foreach (FTConnector conA in c)
                                if (conA.connection != null && conA.component != null)
                                {
                                    FTConnector connection = conA.connection;
                                    if (c.GraphProps.origin.Y > connection.component.GraphProps.origin.Y && conA.GetSide() == FTConnector.Pos.Top && connection.GetSide() == FTConnector.Pos.Bottom)
                                    {
                                        if (source != null && (source != connection.component || Math.Abs(offset.Width - conA.Center.X + connection.Center.X) > 1 || Math.Abs(offset.Height - conA.Center.Y + connection.Center.Y) > 1))
                                        {
                                            aligned = false;
                                            break;
                                        }
                                        offset = new SizeD(conA.Center.X - connection.Center.X, conA.Center.Y - connection.Center.Y);
                                        source = connection.component;
                                        pairs[conA] = connection;
                                    }
                                }
                            if (aligned && source != null && pairs.Count > 2)
                            {
                                foreach (FTConnector conA in pairs.Keys)
                                {
                                    FTConnector partner = pairs[conA];
                                    if (!shifts.ContainsKey(c))
                                        shifts[c] = new PointD(0, 0);
                                    shifts[c] = new PointD(shifts[c].X + partner.Center.X - conA.Center.X, shifts[c].Y + partner.Center.Y - conA.Center.Y);
                                    if (!shifts.ContainsKey(partner.component))
                                    {
                                        break;
                                    }
                                    shifts[c] = new PointD(shifts[c].X + shifts[partner.component].X, shifts[c].Y + shifts[partner.component].Y);
                                    break;
                                }
                            }
                        }
                        // Each shift goes to its component's top group parent. If two entries
                        // share one parent, that parent receives both.
                        bool moved = false;
                        foreach (FTComponent comp in shifts.Keys)
                        {
                            if (!FTCompare.IsZero(shifts[comp].X) || !FTCompare.IsZero(shifts[comp].Y))
                            {
                                moved = true;
                                comp.GetTopGroupParent()._f2a50_(shifts[comp].X, shifts[comp].Y);
                            }
                        }
                        if (!moved)
                        {
                            break;
                        }
                    }
                    // Detaches each connector for which _f2b0f_ returns a non-empty list, together
                    // with every connector in that list, by clearing both line and connection. The
                    // multi_connect stage further down only attaches connectors that have no
                    // connection, such as these.
                    foreach (FTComponent c in circuit.Components)
                        foreach (FTConnector n in c)
                        {
                            List<FTConnector> multiCons = n._f2b0f_(circuit.Components);
                            if (multiCons != null && multiCons.Count > 0)
                            {
                                n.line = null;
                                n.connection = null;
                                foreach (FTConnector other in multiCons)
                                {
                                    other.line = null;
                                    other.connection = null;
                                }
                            }
                        }
                    // The first string of each label text owned by a placed component is rebuilt
                    // from the owner's current designation. A text ending in a dot plus
                    // FTConst._f2f83_ points to the owner's ID and is stored as owner._f262c_.
                    // Otherwise the first attribute in owner._f2ad1_ whose name ends the text
                    // lends its ID and keeps the label in _f2a18_.
                    foreach (FTComponent textComp in components)
                    {
                        if (textComp.OwnerObject != null && textComp.OwnerObject is FTComponent && textComp.objectType == FTObject.ObjectType.Text && caComps.Contains((FTComponent)textComp.OwnerObject))
                        {
                            FTComponent owner = (FTComponent)textComp.OwnerObject;
                            if (textComp.GraphProps.text_box._f276a_ != null)
                                if (textComp.GraphProps.text_box._f276a_[0].EndsWith("." + FTConst._f2f83_))
                                {
                                    textComp.GraphProps.text_box._f276a_[0] = owner.designation + "." + FTConst._f2f83_;
                                    textComp.GraphProps.text_box._f276c_ = new long[]
                                    {
                                    owner.ID
                                    };
                                    owner._f262c_ = textComp;
                                }
                                else if (owner._f2ad1_ != null)
                                {
                                    foreach (FTComponent.ComponentAttribute componentAttribute in owner._f2ad1_)
                                    {
                                        if (textComp.GraphProps.text_box._f276a_[0].EndsWith("." + componentAttribute.name))
                                        {
                                            textComp.GraphProps.text_box._f276a_[0] = owner.designation + "." + componentAttribute.name;
                                            textComp.GraphProps.text_box._f276c_ = new long[]
                                            {
                                            componentAttribute.ID
                                            };
                                            componentAttribute._f2a18_ = textComp;
                                            break;
                                        }
                                    }
                                }
                        }
                    }
                    // usedBands is shared by all connectors in this stage. Bend routes record the
                    // horizontal band of their run, and later bend routes move their run 18
                    // further for each band they would cross, so parallel wires do not share one
                    // Y. relPoints and absPoints are reused buffers.
                    List<RectangleD> usedBands = new List<RectangleD>();
                    List<PointD> relPoints = new List<PointD>();
                    List<PointD> absPoints = new List<PointD>();
                    foreach (FTComponent comp in components)
                    {
                        foreach (FTConnector conA in comp)
                        {
                            // Each wire whose line._f2672_ is false is torn down and rebuilt from
                            // its two end connectors. The old line is kept so its properties can
                            // be copied to the new one. The obstacle list is fetched before the
                            // old connection is cleared, and parentId is 0 when the component has
                            // no _f2a23_.
                            if (conA.line != null && !conA.line._f2672_)
                            {
                                long parentId = (conA.component._f2a23_ == null) ? 0 : conA.component._f2a23_.ID;
                                List<RectangleD> obstacles = circuit._f249a_(conA, true, false, parentId);
                                FTLine oldLine = conA.line;
                                FTConnector partner = conA.connection;
                                partner.connection = null;
                                conA.connection = null;
                                conA.line = null;
                                FTConnector.Pos pos = conA.GetSide();
                                FTConnector.Pos pos2 = partner.GetSide();
                                int tries = 0;
                                bool routed = false;
                                // First choice for a Top connector with a larger Y than its Bottom
                                // partner: a four-point elbow from conA to bendY, across to the
                                // partner's X, then on to the partner. bendY starts 24 short of
                                // conA and moves 12 toward the partner per try while it stays more
                                // than 12 from the partner. With conA at Y 300 and the partner at
                                // 200, it tries 276, 264, 252, 240, 228 and 216; the first route
                                // with no collision is connected.
                                if (conA.Center.Y > partner.Center.Y && pos == FTConnector.Pos.Top && pos2 == FTConnector.Pos.Bottom)
                                {
                                    relPoints.Clear();
                                    absPoints.Clear();
                                    double bendY = conA.Center.Y - 24;
                                    while (bendY > partner.Center.Y + 12)
                                    {
                                        relPoints.Clear();
                                        absPoints.Clear();
                                        // relPoints are offsets from conA's center, the form that
                                        // Connect receives. absPoints hold the same points in
                                        // absolute coordinates for the collision test.
                                        relPoints.Add(new PointD(0, 0));
                                        relPoints.Add(new PointD(0, bendY - conA.Center.Y));
                                        relPoints.Add(new PointD(partner.Center.X - conA.Center.X, bendY - conA.Center.Y));
                                        relPoints.Add(new PointD(partner.Center.X - conA.Center.X, partner.Center.Y - conA.Center.Y));
                                        foreach (PointD item in relPoints)
                                        {
                                            absPoints.Add(new PointD(conA.Center.X + item.X, conA.Center.Y + item.Y));
                                        }
                                        if (CountCollisions(absPoints, obstacles) < 1)
                                        {
                                            routed = true;
                                            conA.Connect(partner, relPoints.ToArray(), true, false);
                                            for (int k = 1; k < absPoints.Count; k++)
                                            {
                                                RectangleD used = new RectangleD(absPoints[k - 1], absPoints[k]);
                                                used.Inflate(3, 3);
                                                obstacles.Add(used);
                                            }
                                            break;
                                        }
                                        bendY -= 12;
                                    }
                                }
                                // Fallbacks for when the elbow search found nothing or did not
                                // apply. The first covers a Top connector with a larger Y than a
                                // partner on its Right, Bottom or Left side.
                                if (!routed)
                                {
                                    if (conA.Center.Y > partner.Center.Y && ((pos == FTConnector.Pos.Top && pos2 == FTConnector.Pos.Right) || (pos == FTConnector.Pos.Top && pos2 == FTConnector.Pos.Bottom) || (pos == FTConnector.Pos.Top && pos2 == FTConnector.Pos.Left)))
                                    {
                                        List<PointD> route = new List<PointD>();
                                        // bendY starts halfway between the two Y values. Each used
                                        // band that the horizontal run would cross moves it 18
                                        // toward conA. Each obstacle taller than 8 crossed by the
                                        // vertical leg at bendX moves bendX 6 past that obstacle's
                                        // nearer edge. Both checks share tries, and once tries
                                        // reaches 100 no further retry is made.
                                        double bendY = (partner.Center.Y + conA.Center.Y) / 2;
                                        double startX = conA.Center.X;
                                        double bendX = partner.Center.X;
                                        bool retry;
                                        do
                                        {
                                            retry = false;
                                            foreach (RectangleD usedBand in usedBands)
                                            {
                                                if (usedBand.IntersectsWith(new Segment(conA.Center.X, bendY, partner.Center.X, bendY)) > 0)
                                                {
                                                    bendY += 18;
                                                    if (tries++ < 100)
                                                    {
                                                        retry = true;
                                                        break;
                                                    }
                                                }
                                            }
                                            if (!retry)
                                            {
                                                foreach (RectangleD r2 in obstacles)
                                                {
                                                    if (r2.Height > 8)
                                                        if (r2.IntersectsWith(new Segment(bendX, partner.Center.Y + 6, bendX, bendY)) > 0)
                                                        {
                                                            // Moves to whichever edge is nearer. With bendX 50
                                                            // and an obstacle spanning 40 to 70, the left edge
                                                            // is 10 away and the right edge 20, so bendX becomes
                                                            // 34.
                                                            if (bendX - r2.Left > r2.Right - bendX)
                                                                bendX = r2.Right + 6;
                                                            else
                                                                bendX = r2.Left - 6;
                                                            if (tries++ < 100)
                                                            {
                                                                retry = true;
                                                                break;
                                                            }
                                                        }
                                                }
                                            }
                                        } while (retry);
                                        // Route as offsets from conA. With conA at (100, 300), a
                                        // Bottom partner at (200, 200), bendY 250 and bendX moved
                                        // to 230, the points are (0,0), (0,-50), (130,-50),
                                        // (130,-94), (100,-94), (100,-100). The extra 6 makes the
                                        // route end with a short vertical into the Bottom
                                        // connector. When bendX was not moved, the fourth point is
                                        // skipped.
                                        route.Add(new PointD(0, 0));
                                        route.Add(new PointD(startX - conA.Center.X, bendY - conA.Center.Y));
                                        route.Add(new PointD(bendX - conA.Center.X, bendY - conA.Center.Y));
                                        double offsetY = 0;
                                        if (bendX != partner.Center.X)
                                        {
                                            if (pos2 == FTConnector.Pos.Bottom)
                                                offsetY = 6;
                                            route.Add(new PointD(bendX - conA.Center.X, partner.Center.Y - conA.Center.Y + offsetY));
                                        }
                                        route.Add(new PointD(partner.Center.X - conA.Center.X, partner.Center.Y - conA.Center.Y + offsetY));
                                        if (offsetY != 0)
                                            route.Add(new PointD(partner.Center.X - conA.Center.X, partner.Center.Y - conA.Center.Y));
                                        conA.Connect(partner, route.ToArray(), true, false);
                                        // Records a 12-high band centred on bendY across the run's
                                        // X span, whichever side conA is on, for later routes in
                                        // this stage to avoid.
                                        if (conA.Center.X < partner.Center.X)
                                        {
                                            usedBands.Add(new RectangleD(conA.Center.X, bendY - 6, partner.Center.X - conA.Center.X, 12));
                                        }
                                        else
                                        {
                                            usedBands.Add(new RectangleD(partner.Center.X, bendY - 6, conA.Center.X - partner.Center.X, 12));
                                        }
                                    }
                                    else if (conA.GetSide() == FTConnector.Pos.Right && partner.GetSide() == FTConnector.Pos.Top && Math.Abs(conA.Center.X - partner.Center.X) < 1)
                                    {
                                        List<PointD> route = new List<PointD>();
                                        route.Add(new PointD(0, 0));
                                        route.Add(new PointD(6, 0));
                                        route.Add(new PointD(6, partner.Center.Y - conA.Center.Y));
                                        route.Add(new PointD(partner.Center.X - conA.Center.X, partner.Center.Y - conA.Center.Y));
                                        conA.Connect(partner, route.ToArray(), true, false);
                                    }
                                    else if (conA.GetSide() == FTConnector.Pos.Bottom && partner.GetSide() == FTConnector.Pos.Left && conA.Center.X < partner.Center.X && conA.Center.Y >= partner.Center.Y)
                                    {
                                        double bendY = partner.Center.Y + 12;
                                        int bandTries = 0;
                                        bool retry;
                                        do
                                        {
                                            retry = false;
                                            foreach (RectangleD usedBand in usedBands)
                                            {
                                                if (usedBand.IntersectsWith(new Segment(conA.Center.X, bendY, partner.Center.X, bendY)) > 0)
                                                {
                                                    bendY += 18;
                                                    if (bandTries++ < 100)
                                                    {
                                                        retry = true;
                                                        break;
                                                    }
                                                }
                                            }
                                        } while (retry);
                                        List<PointD> route = new List<PointD>();
                                        route.Add(new PointD(0, 0));
                                        route.Add(new PointD(0, bendY - partner.Center.Y));
                                        route.Add(new PointD(partner.Center.X - conA.Center.X, bendY - partner.Center.Y));
                                        route.Add(new PointD(partner.Center.X - conA.Center.X, partner.Center.Y - conA.Center.Y));
                                        conA.Connect(partner, route.ToArray(), true, false);
                                        usedBands.Add(new RectangleD(conA.Center.X, bendY - 3, partner.Center.X - conA.Center.X, 6));
                                    }
                                    else
                                    {
                                        // Every other side combination uses Connect's full
                                        // overload with black, standard style, no caps and final
                                        // arguments 1 and 12.
                                        conA.Connect(null, circuit, partner, false, null, -1, null, -1, Color.Black, SharedResources._f252d_, LineStyle.STY_STDLINE, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE, 1, 12);
                                    }
                                }
                                // The old line's _f2ad1_, a clone of its DKI and its _f261b_ are
                                // copied only when a new line exists; otherwise they are dropped
                                // with the old line. _f261b_ is read again near the end, where
                                // connectors whose line has it set get _f2b28_.
                                if (conA.line != null)
                                {
                                    conA.line._f2ad1_ = oldLine._f2ad1_;
                                    conA.line.DKI = oldLine.DKI.Clone(false);
                                    conA.line._f261b_ = oldLine._f261b_;
                                }
                            }
                        }
                    }
                    // Second routing pass over every wire in the circuit. The line's points are
                    // read through _f2678_ and handed to _f2f45_ with both connector centres. The
                    // result is turned back into offsets from conA.Center before it replaces the
                    // stored points, and _f2697_ is called after each replacement.
                    foreach (FTComponent comp in circuit.Components)
                        foreach (FTConnector conA in comp)
                            if (conA.line != null)
                            {
                                long parentId = (conA.component._f2a23_ == null) ? 0 : conA.component._f2a23_.ID;
                                List<RectangleD> obstacles = circuit._f249a_(conA, true, false, parentId);
                                PointD[] points = new PointD[conA.line.GraphProps.point.Count];
                                for (int j = 0; j < conA.line.GraphProps.point.Count; j++)
                                {
                                    points[j] = conA.line._f2678_(j);
                                }
                                List<PointD> route = _f2f45_(conA.Center, conA.connection.Center, obstacles, new List<PointD>(points), 0);
                                points = new PointD[route.Count];
                                for (int j = 0; j < route.Count; j++)
                                    points[j] = new PointD(route[j].X - conA.Center.X, route[j].Y - conA.Center.Y);
                                conA.line.GraphProps.point = new List<PointD>(points);
                                conA.line._f2697_();
                            }
                    // branches maps an anchor to the junction connectors created for it, so later
                    // connectors of the same net can split those branch wires as well as the
                    // anchor's own. xOffsets counts splits per rounded X. The first split at a
                    // slot keeps its X and records 12; the second adds 24, and a third would add
                    // 36, spreading stacked junctions apart.
                    Dictionary<FTConnector, List<FTConnector>> branches = new Dictionary<FTConnector, List<FTConnector>>();
                    Dictionary<long, double> xOffsets = new Dictionary<long, double>();
                    foreach (FTConnector hub in multi_connect.Keys)
                    {
                        foreach (FTConnector other in multi_connect[hub])
                        {
                            // Normally the hub is the anchor whose wire gets split, and the listed
                            // connector is attached to it. If the hub has no connection, the roles
                            // swap. A pair whose free end is already connected is left alone.
                            FTConnector free = other;
                            FTConnector anchor = hub;
                            if (hub.connection == null)
                            {
                                free = hub;
                                anchor = other;
                            }
                            if (free.connection == null)
                            {
                                FTConnector target = anchor;
                                // Picks which wire to split. Any branch whose span, trimmed by 12
                                // at each end, contains free's X or Y becomes the target; when
                                // several match, the last one wins.
                                if (branches.ContainsKey(anchor))
                                {
                                    foreach (FTConnector branch in branches[anchor])
                                    {
                                        if (free.Center.X > Math.Min(branch.Center.X, branch.connection.Center.X) + 12 && free.Center.X < Math.Max(branch.Center.X, branch.connection.Center.X) - 12)
                                            target = branch;
                                        if (free.Center.Y > Math.Min(branch.Center.Y, branch.connection.Center.Y) + 12 && free.Center.Y < Math.Max(branch.Center.Y, branch.connection.Center.Y) - 12)
                                            target = branch;
                                    }
                                    // With no such branch, the target is the branch nearest by
                                    // distance to its straight end-to-end segment. Only branches
                                    // more than 32 from free at both ends, in X or in Y, count,
                                    // and only when one of their drawn segments spans free's X or
                                    // Y with 12 of clearance from both end connectors.
                                    if (target == anchor)
                                    {
                                        double bestDist = double.MaxValue;
                                        foreach (FTConnector branch in branches[anchor])
                                        {
                                            Segment seg = new Segment(branch.Center, branch.connection.Center);
                                            bool farY = Math.Abs(free.Center.Y - seg.p1.Y) > 32 && Math.Abs(free.Center.Y - seg.p2.Y) > 32;
                                            bool farX = Math.Abs(free.Center.X - seg.p1.X) > 32 && Math.Abs(free.Center.X - seg.p2.X) > 32;
                                            if (!farY && !farX)
                                                continue;
                                            if (FTCompare.DistanceToSegment(free.Center, seg) < bestDist)
                                            {
                                                bool crosses = false;
                                                FTLine line = branch.line;
                                                if (line == null)
                                                    line = branch.connection.line;
                                                for (int k = 1; k < line.GraphProps.point.Count; k++)
                                                {
                                                    double minX = Math.Min(line._f2679_(k).p1.X, line._f2679_(k).p2.X);
                                                    double maxX = Math.Max(line._f2679_(k).p1.X, line._f2679_(k).p2.X);
                                                    if (free.Center.X > minX && free.Center.X < maxX && Math.Abs(branch.Center.X - free.Center.X) > 12 && Math.Abs(branch.connection.Center.X - free.Center.X) > 12)
                                                    {
                                                        crosses = true;
                                                        break;
                                                    }
                                                    double minY = Math.Min(line._f2679_(k).p1.Y, line._f2679_(k).p2.Y);
                                                    double maxY = Math.Max(line._f2679_(k).p1.Y, line._f2679_(k).p2.Y);
                                                    if (free.Center.Y > minY && free.Center.Y < maxY && Math.Abs(branch.Center.Y - free.Center.Y) > 12 && Math.Abs(branch.connection.Center.Y - free.Center.Y) > 12)
                                                    {
                                                        crosses = true;
                                                        break;
                                                    }
                                                }
                                                if (crosses)
                                                {
                                                    bestDist = FTCompare.DistanceToSegment(free.Center, seg);
                                                    target = branch;
                                                }
                                            }
                                        }
                                    }
                                }
                                // A target without a line of its own uses its partner's line. With
                                // neither, this pair gets no junction.
                                FTLine targetLine = target.line;
                                if (targetLine == null && target.connection != null)
                                    targetLine = target.connection.line;
                                if (targetLine != null)
                                {
                                    // The default split point is the midpoint of the first
                                    // segment, with segIndex 1. For a target at the same X as its
                                    // partner within 1, the split instead uses the first segment
                                    // whose quarter point, (3·min + max)/4, lies more than 12 from
                                    // the target's Y. A segment from 100 to 300 gives 150.
                                    FTLine splitLine = targetLine;
                                    int segIndex = 1;
                                    double splitX = (targetLine._f2678_(0).X + targetLine._f2678_(1).X) / 2;
                                    double splitY = (targetLine._f2678_(0).Y + targetLine._f2678_(1).Y) / 2;
                                    if (Math.Abs(target.Center.X - target.connection.Center.X) < 1)
                                    {
                                        for (int k = 1; k < targetLine.GraphProps.point.Count; k++)
                                        {
                                            double minY = Math.Min(targetLine._f2679_(k).p1.Y, targetLine._f2679_(k).p2.Y);
                                            double maxY = Math.Max(targetLine._f2679_(k).p1.Y, targetLine._f2679_(k).p2.Y);
                                            double quarterY = (minY * 3 + maxY) / 4;
                                            if (Math.Abs(target.Center.Y - quarterY) > 12)
                                            {
                                                segIndex = k;
                                                splitY = quarterY;
                                                break;
                                            }
                                        }
                                    }
                                    else if (Math.Abs(targetLine._f2678_(0).X - targetLine._f2678_(1).X) < 1)
                                    {
                                        splitY = (targetLine._f2678_(0).Y + targetLine._f2678_(1).Y) / 2;
                                    }
                                    // A segment spanning free's X, at least 12 from both end
                                    // connectors' X, overrides the choice and splits at free's X
                                    // plus any xOffsets stacking. Failing that, a segment spanning
                                    // free's Y splits at free's Y. The first segment that meets
                                    // either rule wins.
                                    for (int k = 1; k < targetLine.GraphProps.point.Count; k++)
                                    {
                                        double minX = Math.Min(targetLine._f2679_(k).p1.X, targetLine._f2679_(k).p2.X);
                                        double maxX = Math.Max(targetLine._f2679_(k).p1.X, targetLine._f2679_(k).p2.X);
                                        if (free.Center.X > minX && free.Center.X < maxX && Math.Abs(target.Center.X - free.Center.X) > 12 && Math.Abs(target.connection.Center.X - free.Center.X) > 12)
                                        {
                                            segIndex = k;
                                            splitX = free.Center.X;
                                            long slot = (long)Math.Round(splitX);
                                            if (xOffsets.ContainsKey(slot))
                                            {
                                                xOffsets[slot] = xOffsets[slot] + 12;
                                                splitX += xOffsets[slot];
                                            }
                                            else
                                                xOffsets[slot] = 12;
                                            break;
                                        }
                                        double minY = Math.Min(targetLine._f2679_(k).p1.Y, targetLine._f2679_(k).p2.Y);
                                        double maxY = Math.Max(targetLine._f2679_(k).p1.Y, targetLine._f2679_(k).p2.Y);
                                        if (free.Center.Y > minY && free.Center.Y < maxY && Math.Abs(target.Center.Y - free.Center.Y) > 12 && Math.Abs(target.connection.Center.Y - free.Center.Y) > 12)
                                        {
                                            segIndex = k;
                                            splitY = free.Center.Y;
                                            break;
                                        }
                                    }
                                    // splitLine equals targetLine here, so this runs whenever the
                                    // chosen segment is vertical. It searches the anchor's wire
                                    // and its branch wires for a horizontal segment longer than 6
                                    // whose right end turns into a vertical segment. It takes the
                                    // one whose right end lies nearest to the left of free's X,
                                    // then splits the neighbouring vertical segment at the
                                    // horizontal's Y and right end.
                                    if (splitLine == null || splitLine._f2679_(segIndex).IsVertical)
                                    {
                                        List<FTConnector> candidates = new List<FTConnector>();
                                        candidates.Add(anchor);
                                        if (branches.ContainsKey(anchor))
                                            candidates.AddRange(branches[anchor]);
                                        // bestGap starts very large, so the first qualifying
                                        // corner is always taken.
                                        double bestGap = 10000000000.0;
                                        foreach (FTConnector candidate in candidates)
                                        {
                                            FTLine candLine = candidate.line;
                                            if (candLine == null)
                                                candLine = candidate.connection.line;
                                            for (int k = 1; k < candLine.GraphProps.point.Count; k++)
                                            {
                                                if (candLine._f2679_(k).IsHorizontal && Math.Abs(candLine._f2679_(k).p1.X - candLine._f2679_(k).p2.X) > 6)
                                                {
                                                    double startX = candLine._f2679_(k).p1.X;
                                                    double endX = candLine._f2679_(k).p2.X;
                                                    bool turnsAfter = startX < endX && k + 1 < candLine.GraphProps.point.Count && candLine._f2679_(k + 1).IsVertical;
                                                    bool turnsBefore = startX > endX && k > 1 && candLine._f2679_(k - 1).IsVertical;
                                                    if (!turnsAfter && !turnsBefore)
                                                    {
                                                        continue;
                                                    }
                                                    double rightX = Math.Max(startX, endX);
                                                    if (rightX < free.Center.X && free.Center.X - rightX < bestGap)
                                                    {
                                                        bestGap = free.Center.X - rightX;
                                                        target = candidate;
                                                        splitLine = candLine;
                                                        segIndex = (startX < endX) ? (k + 1) : (k - 1);
                                                        splitY = candLine._f2679_(k).p1.Y;
                                                        splitX = rightX;
                                                        double turnY1 = (startX >= endX) ? candLine._f2679_(k - 1).p1.Y : candLine._f2679_(k + 1).p1.Y;
                                                        double turnY2 = (startX >= endX) ? candLine._f2679_(k - 1).p2.Y : candLine._f2679_(k + 1).p2.Y;
                                                        // step is -12, or +12 when splitY lies less than 12
                                                        // past the smaller Y of the vertical neighbour.
                                                        // splitY then moves by step while another line's
                                                        // horizontal segment touches the 12-high strip
                                                        // running from the split point toward free. It
                                                        // repeats only while splitY stays within the
                                                        // vertical neighbour's Y range.
                                                        double step = -12;
                                                        if (splitY < Math.Min(turnY1, turnY2) + 12)
                                                            step = -step;
                                                        bool retry;
                                                        do
                                                        {
                                                            retry = false;
                                                            foreach (FTComponent c2 in circuit.Components)
                                                            {
                                                                foreach (FTConnector conB in c2)
                                                                {
                                                                    if (conB.line != null && conB != target && conB != target.connection)
                                                                    {
                                                                        for (int l2 = 1; l2 < conB.line.GraphProps.point.Count; l2++)
                                                                        {
                                                                            PointD point = conB.line._f2678_(l2 - 1);
                                                                            PointD point2 = conB.line._f2678_(l2);
                                                                            if (Math.Abs(point.Y - point2.Y) < 1)
                                                                            {
                                                                                Segment a3 = new Segment(point, point2);
                                                                                if (a3.IntersectsWith(new RectangleD(splitX - 6, splitY - 6, Math.Abs(splitX - free.Center.X), 12)))
                                                                                {
                                                                                    splitY += step;
                                                                                    if (splitY >= Math.Min(turnY1, turnY2) && splitY <= Math.Max(turnY1, turnY2))
                                                                                        retry = true;
                                                                                    break;
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                    if (retry)
                                                                        break;
                                                                }
                                                                if (retry)
                                                                    break;
                                                            }
                                                        } while (retry);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Flags describing the final target's wire. For a vertical
                                    // wire, splitY moves 12 at a time while a 6×6 box around the
                                    // split point touches another line. Passing the partner's Y
                                    // restores the value it had before that step and stops.
                                    bool horizontal = Math.Abs(target.Center.Y - target.connection.Center.Y) < 1;
                                    bool vertical = Math.Abs(target.Center.X - target.connection.Center.X) < 1;
                                    if (!horizontal)
                                    {
                                        if (vertical)
                                        {
                                            bool clear;
                                            do
                                            {
                                                clear = true;
                                                double savedY = splitY;
                                                foreach (FTComponent c2 in circuit.Components)
                                                {
                                                    foreach (FTConnector conB in c2)
                                                        if (conB.line != null && conB != target && conB != target.connection)
                                                        {
                                                            for (int l2 = 1; l2 < conB.line.GraphProps.point.Count; l2++)
                                                            {
                                                                PointD point3 = conB.line._f2678_(l2 - 1);
                                                                PointD point4 = conB.line._f2678_(l2);
                                                                Segment a3 = new Segment(point3, point4);
                                                                if (a3.IntersectsWith(new RectangleD(splitX - 3, splitY - 3, 6, 6)))
                                                                {
                                                                    splitY += 12;
                                                                    if (splitY > target.connection.Center.Y)
                                                                    {
                                                                        splitY = savedY;
                                                                        clear = true;
                                                                        break;
                                                                    }
                                                                    clear = false;
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                }
                                            } while (!clear);
                                        }
                                    }
                                    // A Top hub on a horizontal target, with the hub's Y smaller
                                    // than splitY, moves the split to 12 past the right edge of
                                    // the hub's component.
                                    if (hub.GetSide() == FTConnector.Pos.Top && horizontal && hub.Center.Y < splitY)
                                        splitX = hub.component.GraphProps.GetRealExtent().Right + 12;
                                    // Last nudge. While a perpendicular segment of any other line
                                    // touches the 6×6 box at the split point, the point steps 6
                                    // along the split segment: in Y for a vertical split segment,
                                    // in X for a horizontal one. A touching parallel segment
                                    // causes no step.
                                    bool shifted;
                                    do
                                    {
                                        shifted = false;
                                        foreach (FTComponent c2 in circuit.Components)
                                        {
                                            foreach (FTConnector conB in c2)
                                            {
                                                if (conB.line != null && conB.line != splitLine)
                                                {
                                                    for (int l2 = 1; l2 < conB.line.GraphProps.point.Count; l2++)
                                                    {
                                                        if (conB.line._f2679_(l2).IntersectsWith(new RectangleD(splitX - 3, splitY - 3, 6, 6)))
                                                        {
                                                            if (conB.line._f2679_(l2).IsHorizontal && splitLine._f2679_(segIndex).IsVertical)
                                                            {
                                                                splitY += 6;
                                                                shifted = true;
                                                                break;
                                                            }
                                                            if (conB.line._f2679_(l2).IsVertical && splitLine._f2679_(segIndex).IsHorizontal)
                                                            {
                                                                splitX += 6;
                                                                shifted = true;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                                if (shifted)
                                                    break;
                                            }
                                            if (shifted)
                                                break;
                                        }
                                    } while (shifted);
                                    // The split segment's orientation is read before _f269e_ is
                                    // called, and the side cases below use it to choose the shape
                                    // of free's wire.
                                    bool splitVertical = splitLine._f2679_(segIndex).IsVertical;
                                    FTComponent junction = splitLine._f269e_(circuit, segIndex, splitX, splitY, Color.Black, SharedResources._f252d_, LineStyle.STY_STDLINE, FTComponent.ComponentGraphics.ConnectorStyle.Normal);
                                    // _f269e_ may return null, and then free stays unconnected.
                                    // Otherwise free is wired to the first connector of the
                                    // junction's first layer.
                                    if (junction != null)
                                    {
                                        FTConnector junctionCon = junction.GraphProps.Layers[0].Connectors[0];
                                        free.Connect(null, circuit, junctionCon, false, null, -1, null, -1, Color.Black, SharedResources._f252d_, LineStyle.STY_STDLINE, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE, 1, 12);
                                        // The == compares two booleans, so the shape applies when
                                        // free has a larger X and a smaller Y than the junction,
                                        // or neither. The wire goes out sideX, along to the
                                        // junction's Y, then across. sideX starts at 12 and grows
                                        // by 12 for every other connector of the same component in
                                        // the same column (within 6) with a larger Y, so stacked
                                        // connectors get staggered legs; two such connectors give
                                        // 36.
                                        if (free.GetSide() == FTConnector.Pos.Right && splitVertical && free.Center.X > junctionCon.Center.X == free.Center.Y < junctionCon.Center.Y)
                                        {
                                            double sideX = 12.0;
                                            foreach (FTConnector sibling in free.component)
                                            {
                                                if (sibling != free && Math.Abs(sibling.Center.X - free.Center.X) < 6 && sibling.Center.Y > free.Center.Y)
                                                    sideX += 12.0;
                                            }
                                            free.line.GraphProps.point.Clear();
                                            free.line.GraphProps.point.Add(new PointD(0, 0));
                                            free.line.GraphProps.point.Add(new PointD(sideX, 0));
                                            free.line.GraphProps.point.Add(new PointD(sideX, junctionCon.Center.Y - free.Center.Y));
                                            free.line.GraphProps.point.Add(new PointD(junctionCon.Center.X - free.Center.X, junctionCon.Center.Y - free.Center.Y));
                                        }
                                        // Mirror case for a Left connector with the opposite X
                                        // test; sideX steps 12 further left for each stacked
                                        // connector with a larger Y.
                                        if (free.GetSide() == FTConnector.Pos.Left && splitVertical && free.Center.X < junctionCon.Center.X == free.Center.Y < junctionCon.Center.Y)
                                        {
                                            double sideX = -12.0;
                                            foreach (FTConnector sibling in free.component)
                                            {
                                                if (sibling != free && Math.Abs(sibling.Center.X - free.Center.X) < 6 && sibling.Center.Y > free.Center.Y)
                                                    sideX -= 12.0;
                                            }
                                            free.line.GraphProps.point.Clear();
                                            free.line.GraphProps.point.Add(new PointD(0, 0));
                                            free.line.GraphProps.point.Add(new PointD(sideX, 0));
                                            free.line.GraphProps.point.Add(new PointD(sideX, junctionCon.Center.Y - free.Center.Y));
                                            free.line.GraphProps.point.Add(new PointD(junctionCon.Center.X - free.Center.X, junctionCon.Center.Y - free.Center.Y));
                                        }
                                        // Left connector under the same X test as the Right case;
                                        // sideX stays at -12 however many connectors are stacked.
                                        if (free.GetSide() == FTConnector.Pos.Left && splitVertical && free.Center.X > junctionCon.Center.X == free.Center.Y < junctionCon.Center.Y)
                                        {
                                            double sideX = -12.0;
                                            foreach (FTConnector sibling in free.component)
                                            {
                                                if (sibling != free && Math.Abs(sibling.Center.X - free.Center.X) < 6 && sibling.Center.Y > free.Center.Y)
                                                    sideX = -12.0;
                                            }
                                            free.line.GraphProps.point.Clear();
                                            free.line.GraphProps.point.Add(new PointD(0, 0));
                                            free.line.GraphProps.point.Add(new PointD(sideX, 0));
                                            free.line.GraphProps.point.Add(new PointD(sideX, junctionCon.Center.Y - free.Center.Y));
                                            free.line.GraphProps.point.Add(new PointD(junctionCon.Center.X - free.Center.X, junctionCon.Center.Y - free.Center.Y));
                                        }
                                        // Bottom connector: straight to the junction's Y, then
                                        // across to it.
                                        if (free.GetSide() == FTConnector.Pos.Bottom && splitVertical && free.Center.X > junctionCon.Center.X == free.Center.Y < junctionCon.Center.Y)
                                        {
                                            free.line.GraphProps.point.Clear();
                                            free.line.GraphProps.point.Add(new PointD(0, 0));
                                            free.line.GraphProps.point.Add(new PointD(0, junctionCon.Center.Y - free.Center.Y));
                                            free.line.GraphProps.point.Add(new PointD(junctionCon.Center.X - free.Center.X, junctionCon.Center.Y - free.Center.Y));
                                        }
                                        // The chosen shape becomes _f2f45_'s starting route. The
                                        // result is converted back to offsets from free.Center, as
                                        // in the rerouting pass above.
                                        PointD[] points = new PointD[free.line.GraphProps.point.Count];
                                        for (int j = 0; j < free.line.GraphProps.point.Count; j++)
                                        {
                                            points[j] = free.line._f2678_(j);
                                        }
                                        long parentId = (free.component._f2a23_ == null) ? 0 : free.component._f2a23_.ID;
                                        List<RectangleD> obstacles = circuit._f249a_(free, true, false, parentId);
                                        List<PointD> route = _f2f45_(free.Center, junctionCon.Center, obstacles, new List<PointD>(points), 0);
                                        points = new PointD[route.Count];
                                        for (int j = 0; j < route.Count; j++)
                                        {
                                            points[j] = new PointD(route[j].X - free.Center.X, route[j].Y - free.Center.Y);
                                        }
                                        free.line.GraphProps.point = new List<PointD>(points);
                                        free.line._f2697_();
                                        // Each junction connector that ended up connected becomes
                                        // a branch of anchor, ready for later connectors of the
                                        // same net.
                                        if (!branches.ContainsKey(anchor))
                                            branches[anchor] = new List<FTConnector>();
                                        foreach (FTConnector junctionPin in junction)
                                            if (junctionPin.connection != null)
                                                branches[anchor].Add(junctionPin);
                                    }
                                }
                            }
                        }
                    }
                    // When the extent's left is greater than -100 and its top greater than -200,
                    // FTCircuit._f5a3_ gets every component with the offset that would put the
                    // extent's top-left at (6, 6).
                    RectangleD bounds = circuit.GetRealExtent();
                    if (bounds.Left > -100 && bounds.Top > -200)
                    {
                        FTCircuit.ComponentList<FTComponent> allComps = new FTCircuit.ComponentList<FTComponent>(circuit.Components.Count, circuit._f1dc5_);
                        foreach (FTComponent comp in circuit.Components)
                            allComps.Add(comp);
                        FTCircuit._f5a3_(allComps, new PointD(-bounds.X + 6, -bounds.Y + 6));
                    }
                    // Closes empty horizontal bands 20 high, scanning from Y 0 toward larger Y.
                    // Each round rebuilds the blockers: horizontal wire segments longer than 8, as
                    // 6-high strips, plus the extents of the top group parents of components on
                    // layer 1 or higher.
                    double bandY = 0;
                    double bandHeight = 20;
                    while (true)
                    {
                        bounds = circuit.GetRealExtent();
                        RectangleD band = new RectangleD(0, bandY, bounds.Width, bandHeight);
                        bool bandFree = true;
                        double nextTop = 10000000000.0;
                        FTCircuit.ComponentList<FTComponent> toMove = new FTCircuit.ComponentList<FTComponent>();
                        List<RectangleD> segRects = new List<RectangleD>();
                        foreach (FTComponent c in circuit.Components)
                        {
                            foreach (FTConnector n in c)
                            {
                                if (n.line != null)
                                {
                                    for (int k = 1; k < n.line.GraphProps.point.Count; k++)
                                    {
                                        Segment a = n.line._f2679_(k);
                                        if (a.IsHorizontal && a.Length > 8)
                                        {
                                            segRects.Add(new RectangleD(Math.Min(a.p1.X, a.p2.X), a.p1.Y - 3, a.Length, 6));
                                        }
                                    }
                                }
                            }
                        }
                        foreach (RectangleD r2 in segRects)
                        {
                            // A blocker reaching into the band sets bandY to its bottom, and the
                            // else branch then adds 20, so the next band starts 20 past that
                            // blocker. Strips lying fully past the band only lower nextTop, the
                            // nearest top beyond the band.
                            if (r2.Bottom > band.Top)
                            {
                                if (r2.IntersectsWith(band))
                                {
                                    bandY = r2.Bottom;
                                    bandFree = false;
                                    break;
                                }
                                if (r2.Top > band.Bottom && r2.Top < nextTop)
                                {
                                    nextTop = r2.Top;
                                }
                            }
                        }
                        foreach (FTComponent c in circuit.Components)
                        {
                            // Components on layer 0 neither block a band nor move. Those lying
                            // fully past the band are queued in toMove and also lower nextTop.
                            if (c.GraphProps.layer >= 1)
                            {
                                RectangleD realExtent = c.GetTopGroupParent().GraphProps._f28c8_();
                                if (realExtent.Bottom > band.Top)
                                {
                                    if (realExtent.IntersectsWith(band))
                                    {
                                        bandY = realExtent.Bottom;
                                        bandFree = false;
                                        break;
                                    }
                                    if (realExtent.Top > band.Bottom)
                                    {
                                        toMove.Add(c);
                                        if (realExtent.Top - 0 < nextTop)
                                        {
                                            nextTop = realExtent.Top - 0;
                                        }
                                    }
                                }
                            }
                        }
                        // When the band is free and something lies beyond it, everything from
                        // nextTop on is pulled back by nextTop - band.Top. With band.Top 100 and
                        // nextTop 160, the shift is 60.
                        if (bandFree && toMove.Count > 0)
                        {
                            circuit._f21c0_();
                            foreach (FTComponent c in circuit.Components)
                            {
                                foreach (FTConnector n in c)
                                {
                                    if (n.connection != null && n.line != null)
                                    {
                                        // Wire points are offsets from their connector, so each
                                        // wire is rewritten according to which end moves. A
                                        // connector at or before band.Top stays put, and its
                                        // points at or past nextTop get -60 in the example. A
                                        // connector past nextTop moves with its component, so its
                                        // points at or before band.Top get +60 and stay where they
                                        // were.
                                        List<PointD> newPoints = new List<PointD>(n.line.GraphProps.point.Count);
                                        newPoints.Add(new PointD(0, 0));
                                        if (n.Center.Y <= band.Top)
                                        {
                                            for (int k = 1; k < n.line.GraphProps.point.Count; k++)
                                            {
                                                PointD point = n.line.Point(k);
                                                if (n.line._f2678_(k).Y >= nextTop)
                                                {
                                                    newPoints.Add(new PointD(point.X, point.Y + band.Top - nextTop));
                                                }
                                                else
                                                {
                                                    newPoints.Add(new PointD(point.X, point.Y));
                                                }
                                            }
                                        }
                                        if (n.Center.Y > nextTop)
                                        {
                                            for (int k = 1; k < n.line.GraphProps.point.Count; k++)
                                            {
                                                PointD point = n.line.Point(k);
                                                if (n.line._f2678_(k).Y <= band.Top)
                                                {
                                                    newPoints.Add(new PointD(point.X, point.Y - band.Top + nextTop));
                                                }
                                                else
                                                {
                                                    newPoints.Add(new PointD(point.X, point.Y));
                                                }
                                            }
                                        }
                                        n.line.GraphProps.point = newPoints;
                                    }
                                }
                            }
                            // The queued components get the offset (0, band.Top - nextTop), -60 in
                            // the example. _f21c0_ is called before the wires are rewritten, and
                            // _f211d_ runs on each component afterwards.
                            FTCircuit._f5a3_(toMove, new PointD(0, band.Top - nextTop));
                            foreach (FTComponent c in circuit.Components)
                            {
                                circuit._f211d_(null, null, c);
                            }
                            // After a pull, the next band starts 20 past this band's bottom.
                            bandY = band.Bottom + bandHeight;
                        }
                        else
                        {
                            // Plain advance by 20. The scan ends once bandY passes the extent's
                            // bottom.
                            bandY += bandHeight;
                            if (bandY > bounds.Bottom)
                            {
                                break;
                            }
                        }
                    }
                    foreach (FTComponent c in circuit.Components)
                        foreach (FTConnector n in c)
                            if (n.line != null)
                                n.line._f2697_();
                    // Moves attributes held on connectors onto their wires with SetAttribute,
                    // using the connector's own line or its partner's. Then _f2ad1_ is cleared on
                    // every connector of the component, wired or not. The per-component catch
                    // makes a failure skip only that component's remaining connectors.
                    foreach (FTComponent comp in circuit.Components)
                    {
                        try
                        {
                            foreach (FTConnector conA in comp)
                            {
                                if (conA._f2ad1_ != null && conA._f2ad1_.Count > 0 && conA.connection != null)
                                {
                                    FTLine line = conA.line;
                                    if (line == null)
                                        line = conA.connection.line;
                                    if (line != null)
                                    {
                                        foreach (FTComponent.ComponentAttribute attrib in conA._f2ad1_)
                                            line.SetAttribute(attrib.name, attrib.value, attrib.comment);
                                    }
                                }
                                conA._f2ad1_ = null;
                            }
                        }
                        catch
                        {
                        }
                    }
                    // Creates a text component for each componentTexts record that has an owner.
                    // It is placed around the owner's center by x_offset and _f3a7_ - 10, on the
                    // owner's layer or the active layer as circuit.KeepOwnLayer chooses. The text
                    // reads the owner's designation, a dot and the attribute name.
                    foreach (FTFileIO._c1ee_ text2 in componentTexts)
                    {
                        FTComponent owner = text2.comp;
                        if (owner != null)
                        {
                            FTComponent parentComp = null;
                            if (owner != null)
                                parentComp = owner._f2a23_;
                            FTComponent label = new FTComponent(FTObject.ObjectType.Text, parentComp);
                            RectangleD realExtent = owner.GraphProps.GetRealExtent();
                            label.GraphProps.origin = owner._f2670_();
                            label.GraphProps.origin.X = owner.GraphProps.center.X + text2.x_offset;
                            label.GraphProps.origin.Y = owner.GraphProps.center.Y + text2._f3a7_ - 10;
                            label.GraphProps.rotation = text2.rotation;
                            label.GraphProps.extent.Width = 10;
                            label.GraphProps.extent.Height = 10;
                            label.GraphProps.layer = (circuit.KeepOwnLayer ? owner.GraphProps.layer : circuit.ActiveLayer);
                            string[] texts = new string[1];
                            texts[0] = owner.designation + "." + text2.attrib;
                            FTComponent.ComponentGraphics.HorizontalAlign horizAlign = FTComponent.ComponentGraphics.HorizontalAlign.Center;
                            // A zero halign is derived from the sign of x_offset: negative gives
                            // Right, positive gives Left, and zero keeps Center. Right-aligned
                            // text with a negative x_offset moves a further half width plus 10;
                            // with owner width 40 and x_offset -5, origin X ends at center - 35.
                            if (text2.halign != 0)
                            {
                                horizAlign = text2.halign;
                            }
                            else
                            {
                                if (text2.x_offset < 0)
                                    horizAlign = FTComponent.ComponentGraphics.HorizontalAlign.Right;
                                if (text2.x_offset > 0)
                                    horizAlign = FTComponent.ComponentGraphics.HorizontalAlign.Left;
                            }
                            if (horizAlign == FTComponent.ComponentGraphics.HorizontalAlign.Right)
                                if (text2.x_offset < 0)
                                    label.GraphProps.origin.X -= realExtent.Width / 2 + 10;
                                else
                                    label.GraphProps.origin.X += realExtent.Width / 2;
                            if (horizAlign == FTComponent.ComponentGraphics.HorizontalAlign.Left)
                                if (text2.x_offset > 0)
                                    label.GraphProps.origin.X += realExtent.Width / 2;
                                else
                                    label.GraphProps.origin.X -= realExtent.Width / 2;
                            // Vertical alignment comes from valign, or, when that is zero, from
                            // the sign of _f3a7_, but only when _f37ac_ is nonzero. Bottom moves
                            // the origin back by half the owner's height, and Top moves it forward
                            // by half the height plus the text height.
                            FTComponent.ComponentGraphics.VerticalAlign vertAlign = FTComponent.ComponentGraphics.VerticalAlign.Center;
                            if (text2.valign != 0)
                            {
                                vertAlign = text2.valign;
                            }
                            else
                            {
                                if (text2._f3a7_ < 0 && text2._f37ac_ != 0)
                                    vertAlign = FTComponent.ComponentGraphics.VerticalAlign.Bottom;
                                if (text2._f3a7_ > 0 && text2._f37ac_ != 0)
                                    vertAlign = FTComponent.ComponentGraphics.VerticalAlign.Top;
                            }
                            if (vertAlign == FTComponent.ComponentGraphics.VerticalAlign.Bottom)
                                label.GraphProps.origin.Y -= realExtent.Height / 2;
                            if (vertAlign == FTComponent.ComponentGraphics.VerticalAlign.Top)
                                label.GraphProps.origin.Y += realExtent.Height / 2 + text2.height;
                            // A positive rotation resets the alignment to Left and Top after the
                            // origin has already been adjusted, so it changes only the text box's
                            // alignment, not the position computed above.
                            if (text2.rotation > 0)
                            {
                                horizAlign = FTComponent.ComponentGraphics.HorizontalAlign.Left;
                                vertAlign = FTComponent.ComponentGraphics.VerticalAlign.Top;
                            }
                            label.GraphProps.text_box = new FTComponent.ComponentGraphics.FTTextBox(texts, "Arial", text2.height, FontStyle.Regular, 0, Color.Black, horizAlign, vertAlign, FTComponent.ComponentGraphics.FTTextBox.TextType._e15a_);
                            label.GraphProps.text_box._f651_ = text2.frame;
                            label.GraphProps.text_box._f277e_ = text2._f37aa_;
                            circuit.Components.Add(label);
                            // An attribute ending in FTConst._f2f83_ makes the label the owner's
                            // _f262c_ and sets its OwnerObject. Any other attribute goes to
                            // owner._f262b_ along with its name.
                            if (text2.attrib.EndsWith(FTConst._f2f83_))
                            {
                                label.OwnerObject = owner;
                                owner._f262c_ = label;
                            }
                            else
                                owner._f262b_(text2.attrib, label);
                        }
                    }
                    FTCircuit._f247f_(circuit.Components);
                    FTCircuit._f743_(circuit, null, kb);
                    // The same compaction runs across X, with columns 30 wide spanning from 10
                    // before the extent's top over twice its height. Blockers are vertical wire
                    // segments longer than 8, as 6-wide strips, plus the extents of layer 1+ top
                    // group parents.
                    double columnX = 0;
                    double columnWidth = 30;
                    while (true)
                    {
                        bounds = circuit.GetRealExtent();
                        RectangleD column = new RectangleD(columnX, bounds.Top - 10, columnWidth, bounds.Height * 2);
                        double nextLeft = 10000000000.0;
                        bool columnFree = true;
                        FTCircuit.ComponentList<FTComponent> toMove = new FTCircuit.ComponentList<FTComponent>();
                        List<RectangleD> segRects = new List<RectangleD>();
                        foreach (FTComponent c in circuit.Components)
                        {
                            foreach (FTConnector n in c)
                            {
                                if (n.line != null)
                                {
                                    for (int k = 1; k < n.line.GraphProps.point.Count; k++)
                                    {
                                        Segment a = n.line._f2679_(k);
                                        if (a.IsVertical && a.Length > 8)
                                        {
                                            segRects.Add(new RectangleD(a.p1.X - 3, Math.Min(a.p1.Y, a.p2.Y), 6, a.Length));
                                        }
                                    }
                                }
                            }
                        }
                        foreach (RectangleD r2 in segRects)
                        {
                            if (r2.Right > column.Left)
                            {
                                if (r2.IntersectsWith(column))
                                {
                                    // A blocker sets columnX to its right edge minus 30, and the
                                    // else branch adds 30 back, so the next column starts exactly
                                    // at the blocker's right edge. Bands, by contrast, leave a 20
                                    // gap.
                                    columnX = r2.Right - columnWidth;
                                    columnFree = false;
                                    break;
                                }
                                if (r2.Left > column.Right && r2.Left < nextLeft)
                                {
                                    nextLeft = r2.Left;
                                }
                            }
                        }
                        foreach (FTComponent c in circuit.Components)
                        {
                            if (c.GraphProps.layer >= 1)
                            {
                                RectangleD realExtent = c.GetTopGroupParent().GraphProps._f28c8_();
                                if (realExtent.Right > column.Left)
                                {
                                    if (realExtent.IntersectsWith(column))
                                    {
                                        columnX = realExtent.Right - columnWidth;
                                        columnFree = false;
                                        break;
                                    }
                                    if (realExtent.Left > column.Right)
                                    {
                                        toMove.Add(c);
                                        if (realExtent.Left - 0 < nextLeft)
                                        {
                                            nextLeft = realExtent.Left - 0;
                                        }
                                    }
                                }
                            }
                        }
                        if (columnFree && toMove.Count > 0)
                        {
                            circuit._f21c0_();
                            foreach (FTComponent c in circuit.Components)
                            {
                                foreach (FTConnector n in c)
                                {
                                    if (n.connection != null && n.line != null)
                                    {
                                        List<PointD> newPoints = new List<PointD>(n.line.GraphProps.point.Count);
                                        newPoints.Add(new PointD(0, 0));
                                        if (n.Center.X <= column.Left)
                                        {
                                            for (int k = 1; k < n.line.GraphProps.point.Count; k++)
                                            {
                                                PointD point = n.line.Point(k);
                                                if (n.line._f2678_(k).X >= nextLeft)
                                                {
                                                    newPoints.Add(new PointD(point.X + column.Left - nextLeft, point.Y));
                                                }
                                                else
                                                {
                                                    newPoints.Add(new PointD(point.X, point.Y));
                                                }
                                            }
                                        }
                                        if (n.Center.X > nextLeft)
                                        {
                                            for (int k = 1; k < n.line.GraphProps.point.Count; k++)
                                            {
                                                PointD point = n.line.Point(k);
                                                if (n.line._f2678_(k).X <= column.Left)
                                                {
                                                    newPoints.Add(new PointD(point.X - column.Left + nextLeft, point.Y));
                                                }
                                                else
                                                {
                                                    newPoints.Add(new PointD(point.X, point.Y));
                                                }
                                            }
                                        }
                                        n.line.GraphProps.point = newPoints;
                                    }
                                }
                            }
                            // Components reached through _f2b02_ on a connector of a moving
                            // component are moved as well, even when they lie at or before the
                            // column.
                            List<FTComponent> linked = new List<FTComponent>();
                            foreach (FTComponent c in toMove)
                            {
                                foreach (FTConnector n in c)
                                {
                                    if (n._f2b02_ != null && !toMove.Contains(n._f2b02_))
                                    {
                                        linked.Add(n._f2b02_);
                                    }
                                }
                            }
                            toMove.AddRange(linked);
                            FTCircuit._f5a3_(toMove, new PointD(column.Left - nextLeft, 0));
                            foreach (FTComponent c in circuit.Components)
                            {
                                circuit._f211d_(null, null, c);
                            }
                            // After a pull, the next column starts 30 past this column's right
                            // edge.
                            columnX = column.Right + columnWidth;
                        }
                        else
                        {
                            columnX += columnWidth;
                            if (columnX > bounds.Right)
                            {
                                break;
                            }
                        }
                    }
                    foreach (FTComponent c in circuit.Components)
                        foreach (FTConnector n in c)
                            if (n.line != null)
                                n.line._f2697_();
                    // Closes horizontal gaps for ADJ_SMART_LEFT components that have no wired Top
                    // or Bottom connector. The first Left connector wired to a Right connector of
                    // a component with a smaller origin X, at the same Y within 1, gives dx, the
                    // gap to that partner. CollectConnected gathers the multi-connected group, and
                    // each distinct top group parent receives dx once, tracked by ID.
                    foreach (FTComponent c in circuit.Components)
                    {
                        bool hasVertical = false;
                        foreach (FTConnector n in c)
                            if (n.connection != null && n.component != null)
                                if (n.GetSide() == FTConnector.Pos.Top || n.GetSide() == FTConnector.Pos.Bottom)
                                {
                                    hasVertical = true;
                                    break;
                                }
                        if (!hasVertical)
                        {
                            foreach (FTConnector n in c)
                                if (n.connection != null && n.component != null)
                                {
                                    FTConnector connection = n.connection;
                                    if (c.GraphProps.origin.X > connection.component.GraphProps.origin.X && n.GetSide() == FTConnector.Pos.Left && connection.GetSide() == FTConnector.Pos.Right && c.GraphProps.dock == ADJUSTMENTTYPE.ADJ_SMART_LEFT && Math.Abs(connection.Center.Y - n.Center.Y) < 1)
                                    {
                                        double dx = connection.Center.X - n.Center.X;
                                        List<FTComponent> group = CollectConnected(c, components);
                                        if (group != null)
                                        {
                                            Dictionary<long, FTComponent> movedComps = new Dictionary<long, FTComponent>();
                                            foreach (FTComponent c2 in group)
                                            {
                                                FTComponent root = c2.GetTopGroupParent();
                                                if (!movedComps.ContainsKey(root.ID))
                                                {
                                                    root._f2a50_(dx, 0);
                                                    movedComps.Add(root.ID, root);
                                                }
                                            }
                                            // Stops after the first connector that moved a group.
                                            // When CollectConnected returned null, the search goes
                                            // on to the next connector.
                                            break;
                                        }
                                    }
                                }
                        }
                    }
                    // Creates line labels for componentTexts records. The line is reached through
                    // text.line, or else through the record's connector or its partner. seenLines
                    // allows one label per line ID. The label is hung on line.connector.line,
                    // provided that line has at least two points, and an entry may therefore yield
                    // a component label and a line label.
                    Dictionary<long, bool> seenLines = new Dictionary<long, bool>();
                    foreach (FTFileIO._c1ee_ text in componentTexts)
                    {
                        try
                        {
                            FTLine line = text.line;
                            if (line == null && text.con != null)
                            {
                                line = text.con.line;
                                if (line == null)
                                    line = text.con.connection.line;
                            }
                            if (line != null && !seenLines.ContainsKey(line.ID))
                            {
                                seenLines.Add(line.ID, true);
                                if (line.connector != null && line.connector.line != null)
                                {
                                    line = line.connector.line;
                                    if (line.GraphProps.point != null && line.GraphProps.point.Count > 1)
                                    {
                                        FTComponent owner = line.connector.component;
                                        int layer = line.GraphProps.layer;
                                        FTComponent parentComp = null;
                                        if (owner != null)
                                            parentComp = owner._f2a23_;
                                        FTComponent label = new FTComponent(FTObject.ObjectType.Text, parentComp);
                                        if (line != null)
                                        {
                                            FTComponent.ComponentGraphics.HorizontalAlign orientation;
                                            double rotation;
                                            // Position and rotation come from line._f2670_. The
                                            // label text is the line's designation, a dot and the
                                            // attribute name.
                                            label.GraphProps.origin = line._f2670_(out orientation, out rotation, 0, 0);
                                            label.GraphProps.rotation = rotation;
                                        }
                                        else if (owner != null)
                                            label.GraphProps.origin = owner._f2670_();
                                        label.GraphProps.extent.Width = 10;
                                        label.GraphProps.extent.Height = 10;
                                        label.GraphProps.layer = (circuit.KeepOwnLayer ? layer : circuit.ActiveLayer);
                                        string[] texts = new string[1];
                                        texts[0] = line.designation + "." + text.attrib;
                                        FTComponent.ComponentGraphics.HorizontalAlign horizAlign = FTComponent.ComponentGraphics.HorizontalAlign.Center;
                                        FTComponent.ComponentGraphics.VerticalAlign vertAlign = FTComponent.ComponentGraphics.VerticalAlign.Top;
                                        label.GraphProps.text_box = new FTComponent.ComponentGraphics.FTTextBox(texts, "Arial", text.height, FontStyle.Regular, 0, Color.Black, horizAlign, vertAlign, FTComponent.ComponentGraphics.FTTextBox.TextType._e15a_);
                                        circuit.Components.Add(label);
                                        if (text.attrib.EndsWith(FTConst._f2f83_))
                                        {
                                            label.OwnerObject = owner;
                                            line._f262c_ = label;
                                        }
                                        else
                                            line._f262b_(text.attrib, label);
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                    FTCircuit._f743_(circuit, null, kb);
                    // Every ordering of the three connector indices, so each connector is tried in
                    // turn as first, second and third.
                    int[,] permutations = new int[,]
                    {
                    {
                        0,
                        1,
                        2
                    },
                    {
                        0,
                        2,
                        1
                    },
                    {
                        1,
                        0,
                        2
                    },
                    {
                        1,
                        2,
                        0
                    },
                    {
                        2,
                        0,
                        1
                    },
                    {
                        2,
                        1,
                        0
                    }
                    };
                    // Up to 100 rounds. A round that changes the circuit sets restart, and the
                    // scan begins again from the first component; a round with no change ends the
                    // loop.
                    int attempts = 0;
                    while (attempts++ < 100)
                    {
                        bool restart = false;
                        foreach (FTComponent c in components)
                        {
                            if (c.objectType == FTObject.ObjectType._e133_)
                            {
                                try
                                {
                                    // Only _e133_ components with exactly three connectors from
                                    // _f2ade_ are examined. When the third connector's partner
                                    // sits on another _e133_, the first connector of that
                                    // component whose partner is a non-_e133_ Left connector
                                    // stands in for it.
                                    List<FTConnector> cons = c._f2ade_();
                                    if (cons.Count == 3)
                                    {
                                        for (int p = 0; p < permutations.GetLength(0); p++)
                                        {
                                            FTConnector first = cons[permutations[p, 0]];
                                            FTConnector second = cons[permutations[p, 1]];
                                            FTConnector third = cons[permutations[p, 2]];
                                            FTConnector firstPartner = first.connection;
                                            FTConnector secondPartner = second.connection;
                                            FTConnector thirdPartner = third.connection;
                                            if (thirdPartner.component.objectType == FTObject.ObjectType._e133_)
                                            {
                                                foreach (FTConnector n in thirdPartner.component._f2ade_())
                                                {
                                                    if (n.connection.component.objectType != FTObject.ObjectType._e133_ && n.connection.GetSide() == FTConnector.Pos.Left)
                                                    {
                                                        thirdPartner = n.connection;
                                                        break;
                                                    }
                                                }
                                            }
                                            FTLine firstLine = (first.line != null) ? first.line : first.connection.line;
                                            double dist12 = FTCompare.Distance(firstPartner.Center, secondPartner.Center);
                                            double dist13 = FTCompare.Distance(firstPartner.Center, thirdPartner.Center);
                                            double dist23 = FTCompare.Distance(secondPartner.Center, thirdPartner.Center);
                                            // Acts when the third partner is a Left connector,
                                            // closer to the first partner than either other pair,
                                            // with a larger X than the first partner and the same
                                            // Y within 2, and the first wire has a segment.
                                            // Example: partners at (100, 50), (100, 200) and (160,
                                            // 50) give distances 150, 60 and about 162, so the
                                            // test passes.
                                            if (thirdPartner.GetSide() == FTConnector.Pos.Left && dist13 < dist12 && dist13 < dist23 && firstPartner.Center.X < thirdPartner.Center.X && Math.Abs(firstPartner.Center.Y - thirdPartner.Center.Y) < 2 && firstLine.GraphProps.point.Count > 1)
                                            {
                                                for (int k = 1; k < firstLine.GraphProps.point.Count; k++)
                                                {
                                                    Segment a = firstLine._f2679_(k);
                                                    if (a.IsVertical)
                                                    {
                                                        // The split lies 12 past the bottom of the first
                                                        // partner's component, on the first vertical segment
                                                        // of the first wire that spans that Y strictly.
                                                        PointD splitPoint = new PointD(a.p1.X, firstPartner.component.GraphProps.GetRealExtent().Bottom + 12);
                                                        if (splitPoint.Y > Math.Min(a.p1.Y, a.p2.Y) && splitPoint.Y < Math.Max(a.p1.Y, a.p2.Y))
                                                        {
                                                            FTComponent newJunction = firstLine._f269e_(circuit, k, splitPoint.X, splitPoint.Y, Color.Black, SharedResources._f252d_, LineStyle.STY_STDLINE, FTComponent.ComponentGraphics.ConnectorStyle.Normal);
                                                            if (newJunction != null)
                                                            {
                                                                // The component behind the third partner is saved
                                                                // before _f2b28_ runs. The third partner is then
                                                                // wired to the new junction's _f2adb_ connector by a
                                                                // vertical-then-horizontal route. If the saved
                                                                // component is _e133_ with two connectors, _f24ad_
                                                                // is called on them, and it is removed from
                                                                // components.
                                                                FTComponent component = thirdPartner.connection.component;
                                                                thirdPartner._f2b28_();
                                                                PointD[] dpoints = new PointD[]
                                                                {
                                                                new PointD(0, 0),
                                                                new PointD(0, newJunction.GraphProps.center.Y - thirdPartner.Center.Y),
                                                                new PointD(newJunction.GraphProps.center.X - thirdPartner.Center.X, newJunction.GraphProps.center.Y - thirdPartner.Center.Y)
                                                                };
                                                                thirdPartner.Connect(newJunction._f2adb_(), dpoints, true, false);
                                                                if (component.objectType == FTObject.ObjectType._e133_)
                                                                {
                                                                    List<FTConnector> oldCons = component._f2ade_();
                                                                    if (oldCons.Count == 2)
                                                                        component._f24ad_(oldCons[0], oldCons[1]);
                                                                }
                                                                components.Remove(component);
                                                                restart = true;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            if (restart)
                                                break;
                                        }
                                    }
                                }
                                catch
                                {
                                }
                            }
                            // Leaves the ordering loop and then the component loop, so the outer
                            // while starts a fresh scan over the changed list.
                            if (restart)
                                break;
                        }
                        if (!restart)
                            break;
                    }
                    // For ADJ_RIGHT components, _f26c1_ fills followers, and each follower gets
                    // _f2a50_(dx, 0). dx is the gap from the first Right connector to a Left
                    // partner with a larger X at the same Y within 1; with no such connector, dx
                    // is 0.
                    foreach (FTComponent c in components)
                    {
                        if (c.GraphProps.dock == ADJUSTMENTTYPE.ADJ_RIGHT)
                        {
                            List<FTComponent> followers = new List<FTComponent>();
                            c._f26c1_(circuit, followers);
                            double dx = 0;
                            foreach (FTConnector n in c)
                                if (n.connection != null && n.Center.X < n.connection.Center.X && n.GetSide() == FTConnector.Pos.Right && n.connection.GetSide() == FTConnector.Pos.Left && Math.Abs(n.Center.Y - n.connection.Center.Y) < 1)
                                {
                                    dx = n.connection.Center.X - n.Center.X;
                                    break;
                                }
                            foreach (FTComponent follower in followers)
                            {
                                follower._f2a50_(dx, 0);
                            }
                        }
                    }
                    // Calls _f2b28_ on every connector whose line has _f261b_ set, the flag copied
                    // from the old lines when wires were rebuilt.
                    foreach (FTComponent c in circuit.Components)
                    {
                        try
                        {
                            foreach (FTConnector n in c)
                                if (n.line != null && n.line._f261b_)
                                    n._f2b28_();
                        }
                        catch
                        {
                        }
                    }
                    // Targets small single-connector components: top-level, _f2ad8_ equal to 1,
                    // narrower than 13, with one Top connector wired to a Bottom connector of
                    // smaller Y. Both lines are cleared, and the component gets the offset that
                    // brings its connector onto the partner's center. It joins the partner
                    // component's group if there is one, and the partner's connection is cleared.
                    foreach (FTComponent c in circuit.Components)
                    {
                        if (c.GroupParent == null && c._f2ad8_ == 1 && c.GraphProps.GetRealExtent().Width < 13)
                        {
                            List<FTConnector> cons = c._f2ade_();
                            if (cons != null && cons.Count == 1)
                            {
                                FTConnector con = cons[0];
                                FTConnector connection = con.connection;
                                if (connection != null)
                                {
                                    if (con.Center.Y > connection.Center.Y && con.GetSide() == FTConnector.Pos.Top && connection.GetSide() == FTConnector.Pos.Bottom)
                                    {
                                        con.line = null;
                                        connection.line = null;
                                        c._f2a50_(-con.Center.X + connection.Center.X, -con.Center.Y + connection.Center.Y);
                                        if (connection.component.GroupParent != null)
                                        {
                                            connection.component.GroupParent.GroupChildren.Add(c);
                                            c.GroupParent = connection.component.GroupParent;
                                        }
                                        connection.connection = null;
                                    }
                                }
                            }
                        }
                    }
                    // Final reroute of every wire through _f2f45_, after all the moves above, done
                    // the same way as the earlier pass.
                    foreach (FTComponent c in circuit.Components)
                    {
                        foreach (FTConnector n in c)
                            if (n.line != null)
                            {
                                long parentId = (n.component._f2a23_ == null) ? 0L : n.component._f2a23_.ID;
                                List<RectangleD> obstacles = circuit._f249a_(n, true, false, parentId);
                                PointD[] points = new PointD[n.line.GraphProps.point.Count];
                                for (int j = 0; j < n.line.GraphProps.point.Count; j++)
                                {
                                    points[j] = n.line._f2678_(j);
                                }
                                List<PointD> route = _f2f45_(n.Center, n.connection.Center, obstacles, new List<PointD>(points), 0);
                                points = new PointD[route.Count];
                                for (int j = 0; j < route.Count; j++)
                                    points[j] = new PointD(route[j].X - n.Center.X, route[j].Y - n.Center.Y);
                                n.line.GraphProps.point = new List<PointD>(points);
                                n.line._f2697_();
                            }
                    }
                    // Moves top-level text off wires. Each crossing wire segment trims the text's
                    // extent on its nearer side to 2 past the segment, and the origin then moves
                    // by however far the top-left corner moved. With top 100, bottom 120 and a
                    // horizontal wire at 104, the top becomes 106 and origin Y grows by 6. Trims
                    // of the bottom or right edge do not move the origin.
                    foreach (FTComponent c in circuit.Components)
                    {
                        try
                        {
                            if (c.objectType == FTObject.ObjectType.Text && c.GroupParent == null)
                            {
                                RectangleD realExtent = c.GraphProps.GetRealExtent();
                                PointD topLeft = new PointD(realExtent.Left, realExtent.Top);
                                foreach (FTComponent c2 in circuit.Components)
                                {
                                    foreach (FTConnector n in c2)
                                    {
                                        if (n.line != null)
                                        {
                                            for (int k = 1; k < n.line.GraphProps.point.Count; k++)
                                            {
                                                Segment a = n.line._f2679_(k);
                                                if (a.IntersectsWith(realExtent))
                                                {
                                                    if (a.IsHorizontal)
                                                    {
                                                        if (Math.Abs(a.p1.Y - realExtent.Top) < Math.Abs(a.p1.Y - realExtent.Bottom))
                                                        {
                                                            realExtent.Top = a.p1.Y + 2;
                                                        }
                                                        else
                                                        {
                                                            realExtent.Bottom = a.p1.Y - 2;
                                                        }
                                                    }
                                                    if (a.IsVertical)
                                                    {
                                                        if (Math.Abs(a.p1.X - realExtent.Left) < Math.Abs(a.p1.X - realExtent.Right))
                                                        {
                                                            realExtent.Left = a.p1.X + 2;
                                                        }
                                                        else
                                                        {
                                                            realExtent.Right = a.p1.X - 2;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                c.GraphProps.origin.X += realExtent.Left - topLeft.X;
                                c.GraphProps.origin.Y += realExtent.Top - topLeft.Y;
                            }
                        }
                        catch
                        {
                        }
                    }
                    // Builds a set of free rectangles, starting from the whole extent. Any area
                    // wider than 100 and taller than 10 that meets a non-text component is
                    // replaced by up to four pieces: above, below, left and right of it. The test
                    // uses the extent shrunk by 2; the pieces use it grown by 2. Smaller areas are
                    // kept as they are. The foreach is left right after the list changes, since a
                    // List cannot be enumerated further after Remove or Add.
                    List<RectangleD> freeAreas = new List<RectangleD>();
                    freeAreas.Add(circuit.GetRealExtent());
                    bool split = true;
                    while (split)
                    {
                        split = false;
                        foreach (RectangleD area in freeAreas)
                        {
                            if (area.Width > 100 && area.Height > 10)
                            {
                                foreach (FTComponent c in circuit.Components)
                                {
                                    if (c.objectType != FTObject.ObjectType.Text)
                                    {
                                        RectangleD realExtent = c.GraphProps.GetRealExtent();
                                        realExtent.Inflate(-2, -2);
                                        if (area.IntersectsWith(realExtent))
                                        {
                                            realExtent.Inflate(4, 4);
                                            freeAreas.Remove(area);
                                            if (realExtent.Top >= area.Top)
                                                freeAreas.Add(new RectangleD(new PointD(area.Left, area.Top), new PointD(area.Right, realExtent.Top)));
                                            if (realExtent.Bottom <= area.Bottom)
                                                freeAreas.Add(new RectangleD(new PointD(area.Left, realExtent.Bottom), new PointD(area.Right, area.Bottom)));
                                            if (realExtent.Left >= area.Left)
                                                freeAreas.Add(new RectangleD(new PointD(area.Left, Math.Max(area.Top, realExtent.Top)), new PointD(realExtent.Left, Math.Min(area.Bottom, realExtent.Bottom))));
                                            if (realExtent.Right <= area.Right)
                                                freeAreas.Add(new RectangleD(new PointD(realExtent.Right, Math.Max(area.Top, realExtent.Top)), new PointD(area.Right, Math.Min(area.Bottom, realExtent.Bottom))));
                                            split = true;
                                            break;
                                        }
                                    }
                                }
                                if (split)
                                    break;
                            }
                        }
                    }
                    // Rotated texts owned by an FTLine move in Y, to the center Y of the first
                    // free area their extent meets. If none meets and freeAreas is not empty, newY
                    // ends at the text extent's own center Y.
                    foreach (FTComponent textComp in circuit.Components)
                    {
                        if (textComp.objectType == FTObject.ObjectType.Text && textComp.OwnerObject != null && textComp.OwnerObject is FTLine && !FTCompare.IsZero(textComp.GraphProps.rotation))
                        {
                            RectangleD realExtent = textComp.GraphProps.GetRealExtent();
                            double newY = textComp.GraphProps.origin.Y;
                            double originalY = newY;
                            double bestDistance = double.MaxValue;
                            foreach (RectangleD area in freeAreas)
                            {
                                if (realExtent.IntersectsWith(area))
                                {
                                    newY = area.Center.Y;
                                    break;
                                }
                                if (Math.Abs(realExtent.Center.Y - originalY) < bestDistance)
                                {
                                    newY = realExtent.Center.Y;
                                    bestDistance = Math.Abs(newY - originalY);
                                }
                            }
                            textComp.GraphProps.origin.Y = newY;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns c plus every component reachable through the _f2b0f_ lists, computed against
        /// comps, of any component already found, repeating until a round finds nothing new.
        /// Components are keyed by ID, so each appears once. New ones gather in added because found
        /// cannot be changed while its keys are enumerated. Any exception returns null, which the
        /// caller treats as no group.
        /// </summary>
        private static List<FTComponent> CollectConnected(FTComponent c, FTCircuit.ComponentList<FTComponent> comps)
        {
            try
            {
                Dictionary<long, FTComponent> found = new Dictionary<long, FTComponent>();
                found.Add(c.ID, c);
                List<FTComponent> added = new List<FTComponent>();
                while (true)
                {
                    added.Clear();
                    foreach (long key in found.Keys)
                    {
                        FTComponent comp = found[key];
                        foreach (FTConnector n in comp)
                        {
                            List<FTConnector> multiCons = n._f2b0f_(comps);
                            if (multiCons != null)
                            {
                                foreach (FTConnector n2 in multiCons)
                                {
                                    if (!found.ContainsKey(n2.component.ID))
                                        added.Add(n2.component);
                                }
                            }
                        }
                    }
                    if (added.Count <= 0)
                    {
                        break;
                    }
                    foreach (FTComponent c2 in added)
                        if (!found.ContainsKey(c2.ID))
                            found.Add(c2.ID, c2);
                }
                return new List<FTComponent>(found.Values);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Counts the segments of a polyline that hit at least one obstacle; each segment counts
        /// once however many obstacles it hits. A vertical segment ignores obstacles under 8 high,
        /// and a horizontal one ignores those under 8 wide. Three segments where only the middle
        /// one crosses two rectangles give 1. On an exception, the count so far is returned.
        /// </summary>
        private static int CountCollisions(List<PointD> points, List<RectangleD> obstacles)
        {
            int result = 0;
            try
            {
                for (int i = 1; i < points.Count; i++)
                {
                    Segment a = new Segment(points[i - 1], points[i]);
                    foreach (RectangleD r in obstacles)
                    {
                        if (r.IntersectsWith(a) > 0 && (!a.IsVertical || r.Height >= 8) && (!a.IsHorizontal || r.Width >= 8))
                        {
                            result++;
                            break;
                        }
                    }
                }
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Total Euclidean length divided by 10, which keeps length light next to the collision
        /// weight in _f2f45_'s scores. The route (0,0)-(0,30)-(40,30) gives 70 / 10 = 7.
        /// </summary>
        private static double RouteLength(List<PointD> points)
        {
            double num = 0;
            try
            {
                for (int i = 1; i < points.Count; i++)
                {
                    PointD A = points[i - 1];
                    PointD B = points[i];
                    num += FTCompare.Distance(A, B);
                }
            }
            catch
            {
            }
            return num / 10;
        }

        /// <summary>
        /// Recursive detour router in absolute coordinates. It finds the first segment of the
        /// polyline from p1 to p2 that crosses an obstacle, shrunk by 2 on each side. It then
        /// either splices in a detour and rescans, or builds two candidate detours, routes each one
        /// level deeper and returns the better. A depth beyond 6 or more than 100 points returns
        /// the points as they are, which bounds the recursion. The passed list can be edited in
        /// place.
        /// </summary>
        public static List<PointD> _f2f45_(PointD p1, PointD p2, List<RectangleD> obstacles, List<PointD> points, int depth)
        {
            try
            {
                if (depth > 6)
                {
                    return points;
                }
                // With fewer than two points, a default Z-route is appended: from p1 to the mid Y,
                // across to p2's X, then to p2. For p1 (0, 0) and p2 (40, 100) this gives (0,0),
                // (0,50), (40,50), (40,100). A one-point list keeps that point in front.
                if (points.Count < 2)
                {
                    points.Add(p1);
                    points.Add(new PointD(p1.X, (p1.Y + p2.Y) / 2));
                    points.Add(new PointD(p2.X, (p1.Y + p2.Y) / 2));
                    points.Add(p2);
                }
                bool restart = true;
                // Rescans from the first segment after every in-place splice: the splice sets
                // restart, the break leaves the obstacle loop, and the for condition leaves the
                // segment loop.
                while (restart)
                {
                    restart = false;
                    if (points.Count > 100)
                    {
                        return points;
                    }
                    for (int i = 1; i < points.Count && !restart; i++)
                    {
                        Segment seg = new Segment(points[i - 1], points[i]);
                        foreach (RectangleD r in obstacles)
                        {
                            RectangleD r2 = r;
                            r2.Inflate(-2, -2);
                            if (r2.IntersectsWith(seg) > 0)
                            {
                                if (seg.IsVertical)
                                {
                                    // Vertical segments ignore obstacles under 8 high.
                                    if (r.Height < 8)
                                    {
                                        continue;
                                    }
                                    // Handles a segment crossing from the top edge past the bottom
                                    // edge. For gaps 6 and 12, it builds left and right detours of
                                    // four points inserted before point i, routes each one level
                                    // deeper, and scores it as collisions × 100 plus point count.
                                    // A score under 100 (no collision, fewer than 100 points) is
                                    // returned at once; otherwise the lowest score wins. best
                                    // holds a copy because viaLeft and viaRight are refilled for
                                    // the next gap.
                                    if (seg.p1.Y <= r.Top && seg.p2.Y >= r.Bottom)
                                    {
                                        double bestScore = double.MaxValue;
                                        List<PointD> best = points;
                                        List<PointD> viaLeft = new List<PointD>(points);
                                        List<PointD> viaRight = new List<PointD>(points);
                                        for (double gap = 6; gap < 18.0; gap += 6.0)
                                        {
                                            PointD above = new PointD(seg.p1.X, r.Top - gap);
                                            PointD leftTop = new PointD(r.Left - gap, r.Top - gap);
                                            PointD leftBottom = new PointD(r.Left - gap, r.Bottom + gap);
                                            PointD rightTop = new PointD(r.Right + gap, r.Top - gap);
                                            PointD rightBottom = new PointD(r.Right + gap, r.Bottom + gap);
                                            PointD below = new PointD(seg.p1.X, r.Bottom + gap);
                                            viaLeft.Clear();
                                            viaLeft.AddRange(points);
                                            viaRight.Clear();
                                            viaRight.AddRange(points);
                                            viaLeft.InsertRange(i, new PointD[]
                                            {
                                                above,
                                                leftTop,
                                                leftBottom,
                                                below
                                            });
                                            viaRight.InsertRange(i, new PointD[]
                                            {
                                                above,
                                                rightTop,
                                                rightBottom,
                                                below
                                            });
                                            viaLeft = _f2f45_(p1, p2, obstacles, viaLeft, depth + 1);
                                            viaRight = _f2f45_(p1, p2, obstacles, viaRight, depth + 1);
                                            double scoreLeft = CountCollisions(viaLeft, obstacles) * 100 + viaLeft.Count;
                                            double scoreRight = CountCollisions(viaRight, obstacles) * 100 + viaRight.Count;
                                            if (scoreLeft < bestScore)
                                            {
                                                if (scoreLeft < 100)
                                                {
                                                    return viaLeft;
                                                }
                                                bestScore = scoreLeft;
                                                best = new List<PointD>(viaLeft);
                                            }
                                            if (scoreRight < bestScore)
                                            {
                                                if (scoreRight < 100)
                                                {
                                                    return viaRight;
                                                }
                                                bestScore = scoreRight;
                                                best = new List<PointD>(viaRight);
                                            }
                                        }
                                        return best;
                                    }
                                    // Same handling for a segment crossing the other way, with the
                                    // detour points in reverse order.
                                    if (seg.p1.Y >= r.Bottom && seg.p2.Y <= r.Top)
                                    {
                                        double bestScore = double.MaxValue;
                                        List<PointD> best = points;
                                        List<PointD> viaLeft = new List<PointD>(points);
                                        List<PointD> viaRight = new List<PointD>(points);
                                        for (double gap = 6; gap < 18.0; gap += 6.0)
                                        {
                                            PointD below = new PointD(seg.p1.X, r.Bottom + gap);
                                            PointD rightBottom = new PointD(r.Right + gap, r.Bottom + gap);
                                            PointD rightTop = new PointD(r.Right + gap, r.Top - gap);
                                            PointD leftBottom = new PointD(r.Left - gap, r.Bottom + gap);
                                            PointD leftTop = new PointD(r.Left - gap, r.Top - gap);
                                            PointD above = new PointD(seg.p1.X, r.Top - gap);
                                            viaLeft.Clear();
                                            viaLeft.AddRange(points);
                                            viaRight.Clear();
                                            viaRight.AddRange(points);
                                            viaLeft.InsertRange(i, new PointD[]
                                            {
                                                below,
                                                leftBottom,
                                                leftTop,
                                                above
                                            });
                                            viaRight.InsertRange(i, new PointD[]
                                            {
                                                below,
                                                rightBottom,
                                                rightTop,
                                                above
                                            });
                                            viaLeft = _f2f45_(p1, p2, obstacles, viaLeft, depth + 1);
                                            viaRight = _f2f45_(p1, p2, obstacles, viaRight, depth + 1);
                                            double scoreLeft = CountCollisions(viaLeft, obstacles) * 100 + viaLeft.Count;
                                            double scoreRight = CountCollisions(viaRight, obstacles) * 100 + viaRight.Count;
                                            if (scoreLeft < bestScore)
                                            {
                                                if (scoreLeft < 100)
                                                {
                                                    return viaLeft;
                                                }
                                                bestScore = scoreLeft;
                                                best = new List<PointD>(viaLeft);
                                            }
                                            if (scoreRight < bestScore)
                                            {
                                                if (scoreRight < 100)
                                                {
                                                    return viaRight;
                                                }
                                                bestScore = scoreRight;
                                                best = new List<PointD>(viaRight);
                                            }
                                        }
                                        return best;
                                    }
                                    // Handles a segment that starts at or before the top and ends
                                    // inside the obstacle, followed by a horizontal segment ending
                                    // fully left or right of it. Point i is replaced by three
                                    // points that pass the near top corner 6 out and reach the old
                                    // end Y 6 beyond that edge, and the scan restarts.
                                    if (!(seg.p1.Y >= r.Bottom && seg.p1.Y <= r.Top && seg.p2.Y >= r.Bottom && seg.p2.Y <= r.Top) && i + 1 < points.Count && seg.p1.Y <= r.Top && seg.p1.Y < seg.p2.Y && seg.p2.Y <= r.Bottom)
                                    {
                                        Segment next = new Segment(points[i], points[i + 1]);
                                        if (next.IsHorizontal)
                                        {
                                            if (next.p2.X <= r.Left)
                                            {
                                                PointD above = new PointD(seg.p1.X, r.Top - 6);
                                                PointD leftTop = new PointD(r.Left - 6, r.Top - 6);
                                                PointD leftEnd = new PointD(r.Left - 6, seg.p2.Y);
                                                points.RemoveAt(i);
                                                points.InsertRange(i, new PointD[]
                                                {
                                                    above,
                                                    leftTop,
                                                    leftEnd
                                                });
                                                restart = true;
                                                break;
                                            }
                                            if (next.p2.X >= r.Right)
                                            {
                                                PointD above = new PointD(seg.p1.X, r.Top - 6);
                                                PointD rightTop = new PointD(r.Right + 6, r.Top - 6);
                                                PointD rightEnd = new PointD(r.Right + 6, seg.p2.Y);
                                                points.RemoveAt(i);
                                                points.InsertRange(i, new PointD[]
                                                {
                                                    above,
                                                    rightTop,
                                                    rightEnd
                                                });
                                                restart = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                                // Horizontal segments need an obstacle at least 8 wide. A full
                                // left-to-right crossing builds top and bottom detours for gaps 6
                                // and 12, scored as collisions × 1000 plus RouteLength plus point
                                // count. A clear route of length 300 with 8 points scores 38 and
                                // is returned at once; one of length 1000 scores 108 and only
                                // competes for best.
                                if (seg.IsHorizontal && r.Width >= 8)
                                {
                                    if (seg.p1.X <= r.Left && seg.p2.X >= r.Right)
                                    {
                                        double bestScore = double.MaxValue;
                                        List<PointD> best = points;
                                        List<PointD> viaTop = new List<PointD>(points);
                                        List<PointD> viaBottom = new List<PointD>(points);
                                        for (double gap = 6; gap < 18.0; gap += 6.0)
                                        {
                                            PointD before = new PointD(r.Left - gap, seg.p1.Y);
                                            PointD leftTop = new PointD(r.Left - gap, r.Top - gap);
                                            PointD rightTop = new PointD(r.Right + gap, r.Top - gap);
                                            PointD leftBottom = new PointD(r.Left - gap, r.Bottom + gap);
                                            PointD rightBottom = new PointD(r.Right + gap, r.Bottom + gap);
                                            PointD after = new PointD(r.Right + gap, seg.p1.Y);
                                            viaTop.Clear();
                                            viaTop.AddRange(points);
                                            viaBottom.Clear();
                                            viaBottom.AddRange(points);
                                            viaTop.InsertRange(i, new PointD[]
                                            {
                                                before,
                                                leftTop,
                                                rightTop,
                                                after
                                            });
                                            viaBottom.InsertRange(i, new PointD[]
                                            {
                                                before,
                                                leftBottom,
                                                rightBottom,
                                                after
                                            });
                                            viaTop = _f2f45_(p1, p2, obstacles, viaTop, depth + 1);
                                            viaBottom = _f2f45_(p1, p2, obstacles, viaBottom, depth + 1);
                                            double scoreTop = CountCollisions(viaTop, obstacles) * 1000 + RouteLength(viaTop) + viaTop.Count;
                                            double scoreBottom = CountCollisions(viaBottom, obstacles) * 1000 + RouteLength(viaBottom) + viaBottom.Count;
                                            if (scoreTop < bestScore)
                                            {
                                                if (scoreTop < 100)
                                                {
                                                    return viaTop;
                                                }
                                                bestScore = scoreTop;
                                                best = new List<PointD>(viaTop);
                                            }
                                            if (scoreBottom < bestScore)
                                            {
                                                if (scoreBottom < 100)
                                                {
                                                    return viaBottom;
                                                }
                                                bestScore = scoreBottom;
                                                best = new List<PointD>(viaBottom);
                                            }
                                        }
                                        return best;
                                    }
                                    // Mirror case for a segment crossing fully from right to left.
                                    if (seg.p1.X >= r.Right && seg.p2.X <= r.Left)
                                    {
                                        double bestScore = double.MaxValue;
                                        List<PointD> best = points;
                                        List<PointD> viaTop = new List<PointD>(points);
                                        List<PointD> viaBottom = new List<PointD>(points);
                                        for (double gap = 6; gap < 18.0; gap += 6.0)
                                        {
                                            PointD before = new PointD(r.Right + gap, seg.p1.Y);
                                            PointD rightTop = new PointD(r.Right + gap, r.Top - gap);
                                            PointD leftTop = new PointD(r.Left - gap, r.Top - gap);
                                            PointD rightBottom = new PointD(r.Right + gap, r.Bottom + gap);
                                            PointD leftBottom = new PointD(r.Left - gap, r.Bottom + gap);
                                            PointD after = new PointD(r.Left - gap, seg.p1.Y);
                                            viaTop.Clear();
                                            viaTop.AddRange(points);
                                            viaBottom.Clear();
                                            viaBottom.AddRange(points);
                                            viaTop.InsertRange(i, new PointD[]
                                            {
                                                before,
                                                rightTop,
                                                leftTop,
                                                after
                                            });
                                            viaBottom.InsertRange(i, new PointD[]
                                            {
                                                before,
                                                rightBottom,
                                                leftBottom,
                                                after
                                            });
                                            viaTop = _f2f45_(p1, p2, obstacles, viaTop, depth + 1);
                                            viaBottom = _f2f45_(p1, p2, obstacles, viaBottom, depth + 1);
                                            double scoreTop = CountCollisions(viaTop, obstacles) * 1000 + RouteLength(viaTop) + viaTop.Count;
                                            double scoreBottom = CountCollisions(viaBottom, obstacles) * 1000 + RouteLength(viaBottom) + viaBottom.Count;
                                            if (scoreTop < bestScore)
                                            {
                                                if (scoreTop < 100)
                                                {
                                                    return viaTop;
                                                }
                                                bestScore = scoreTop;
                                                best = new List<PointD>(viaTop);
                                            }
                                            if (scoreBottom < bestScore)
                                            {
                                                if (scoreBottom < 100)
                                                {
                                                    return viaBottom;
                                                }
                                                bestScore = scoreBottom;
                                                best = new List<PointD>(viaBottom);
                                            }
                                        }
                                        return best;
                                    }
                                    // Handles a segment starting at or past the right edge,
                                    // heading left and stopping inside an obstacle larger than 18
                                    // both ways. Four points are inserted that go around the
                                    // nearer of the top and bottom edges, 6 out, and end 6 left of
                                    // the obstacle at the segment's Y. The existing point i
                                    // follows them, and the scan restarts.
                                    if (seg.p1.X >= r.Right && seg.p2.X < seg.p1.X && r.Width > 18 && r.Height > 18)
                                    {
                                        PointD before = new PointD(r.Right + 6, seg.p1.Y);
                                        PointD corner1 = (seg.p1.Y - r.Top < r.Bottom - seg.p1.Y) ? new PointD(r.Right + 6, r.Top - 6) : new PointD(r.Right + 6, r.Bottom + 6);
                                        PointD corner2 = (seg.p1.Y - r.Top < r.Bottom - seg.p1.Y) ? new PointD(r.Left - 6, r.Top - 6) : new PointD(r.Left - 6, r.Bottom + 6);
                                        PointD after = new PointD(r.Left - 6, seg.p1.Y);
                                        points.InsertRange(i, new PointD[]
                                        {
                                            before,
                                            corner1,
                                            corner2,
                                            after
                                        });
                                        restart = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            // Reached when a scan finds no crossing that one of the rules above handles, or after
            // an exception, carrying whatever edits were made so far.
            return points;
        }
    }
}
