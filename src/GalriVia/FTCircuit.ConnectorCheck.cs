/*
 * Recomputes the warning markers on the components, connectors and lines of a circuit, driven by
 * the warnings object. Each check there is switched on by its _f2429_ member and supplies the
 * values that are passed to _f2663_. Connectors are first indexed by integer grid point. One pass
 * then resets every object's markers and applies the connector checks, and a series of further
 * checks follows. The grid dictionaries and the extents cache are read by later checks, so the
 * indexing loop must run first. Cancellation through worker returns null, a page flagged
 * WBT_NOEDIT returns comps untouched, and an exception ends the checks and returns comps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GalriVia
{
    /// <summary>
    /// A circuit which is the unit of work inside the graphical editor.
    /// </summary>
    public partial class FTCircuit
    {
        // sets the connector warnings for all components
        public static ComponentList<FTComponent> _f2427_(ComponentList<FTComponent> comps, FTCircuit ref_circ, TelriBex.ConnectionKnowledgeBase kb, SizeD max_circuit_size, FTProject prj, _c11a_ warnings, BackgroundWorker worker)
        {
            // Every check below runs inside this try. The empty catch at the end swallows any
            // exception, so a failure part way through keeps the markers set so far and still
            // returns comps.
            try
            {
                // readonly circuit?
                if ((ref_circ.PageFormat._f2602_ & _f25fd_.WBT_NOEDIT) != 0)
                    return comps;

                // Maps each integer grid point to the visible, unconnected Pneumatic or Hydraulic
                // connectors on it, leaving out components of type _e133_. When the list on one
                // point holds two or more entries, those connectors are exempt from several
                // warnings below.
                Dictionary<Point, List<FTConnector>> grid_conns = new Dictionary<Point, List<FTConnector>>(comps.Count);
                // Maps each grid point to every visible connector on it, whatever its medium or
                // connection. Only the neighbour search of the _f2432_ check reads this map.
                Dictionary<Point, List<FTConnector>> all_conns = new Dictionary<Point, List<FTConnector>>(comps.Count);
                // Holds the grid point of every connector of every component in comps, visible or
                // not. Lookups such as conn_grids[conn] below depend on this, and the capacity
                // comps.Count is only a starting size.
                Dictionary<FTConnector, Point> conn_grids = new Dictionary<FTConnector, Point>(comps.Count);
                // Holds the origin of each connector as read in this loop. The line checks read
                // these points back instead of asking each connector again.
                Dictionary<FTConnector, PointD> conn_points = new Dictionary<FTConnector, PointD>(comps.Count);

                // collect connectors by grid
                foreach (FTComponent comp in comps)
                {
                    // cancelled?
                    if (worker != null && worker.CancellationPending)
                        return null;

                    foreach (FTConnector conn in comp)
                    {
                        // pt.ToInt() gives the key for all grid lookups, so two connectors share a
                        // list only when their origins map to the same integer point.
                        PointD pt = conn.Origin;
                        Point grid = pt.ToInt();
                        // Dictionary.Add throws on a key that is already present, so a connector
                        // yielded twice ends the whole method through the outer catch.
                        conn_points.Add(conn, pt);
                        conn_grids.Add(conn, grid);

                        // Only visible, unconnected connectors on components not of type _e133_
                        // can enter grid_conns. The same three conditions gate the medium checks
                        // in the second loop.
                        if (conn.GraphProps.visible && conn.connection == null && comp.objectType != FTObject.ObjectType._e133_)
                        {
                            // Only the Pneumatic and Hydraulic media are indexed here. Connectors
                            // of other media never appear in grid_conns, though visible ones still
                            // go into all_conns.
                            if (conn._f1d51_ == FTObject.MediumType.Pneumatic ||
                                conn._f1d51_ == FTObject.MediumType.Hydraulic)
                            {
                                List<FTConnector> grid_conns_list;
                                // The list is created when a grid point is first used, and later
                                // connectors at that point append to it.
                                if (grid_conns.ContainsKey(grid))
                                {
                                    grid_conns_list = grid_conns[grid];
                                }
                                else
                                {
                                    grid_conns_list = new List<FTConnector>();
                                    grid_conns.Add(grid, grid_conns_list);
                                }
                                grid_conns_list.Add(conn);
                            }
                        }

                        // all_conns drops the connection, medium and _e133_ filters, so connected
                        // connectors of any medium are still found as neighbours.
                        if (conn.GraphProps.visible)
                        {
                            if (!all_conns.ContainsKey(grid))
                                all_conns.Add(grid, new List<FTConnector>());

                            List<FTConnector> all_conns_list = all_conns[grid];
                            all_conns_list.Add(conn);
                        }
                    }
                }

                // clear connector warnings
                foreach (FTComponent comp in comps)
                {
                    // cancelled?
                    if (worker != null && worker.CancellationPending)
                        return null;

                    // When _f2662_ reports AnimatedHighlighted, _f2666_ runs and then
                    // AnimatedHighlighted is passed to _f2663_ again, so that one value is carried
                    // across the reset. The same pattern is applied to each connector and to its
                    // line.
                    if (comp.GraphProps._f2662_(FTComponent.ComponentGraphics._f2657_.AnimatedHighlighted))
                    {
                        comp.GraphProps._f2666_();
                        comp.GraphProps._f2663_(FTComponent.ComponentGraphics._f2657_.AnimatedHighlighted);
                    }
                    else
                        comp.GraphProps._f2666_();

                    // The markers of each connector are reset and its checks run in this same
                    // loop, component by component, in the order of comps.
                    foreach (FTConnector conn in comp)
                    {
                        if (conn.GraphProps._f2662_(FTConnector._c145_._f2657_.AnimatedHighlighted))
                        {
                            conn.GraphProps._f2666_();
                            conn.GraphProps._f2663_(FTConnector._c145_._f2657_.AnimatedHighlighted);
                        }
                        else
                            conn.GraphProps._f2666_();

                        // A line is reset through the connector whose line field refers to it, and
                        // a connector with a null line has no line to reset.
                        if (conn.line != null)
                        {
                            if (conn.line.GraphProps._f2662_(FTLine._c124_._f2657_.AnimatedHighlighted))
                            {
                                conn.line.GraphProps._f2666_();
                                conn.line.GraphProps._f2663_(FTLine._c124_._f2657_.AnimatedHighlighted);
                            }
                            else
                                conn.line.GraphProps._f2666_();
                        }

                        // assign connector warnings
                        if (warnings._f2435_._f2429_ || warnings._f2436_._f2429_)
                            if (conn.GraphProps.visible && conn.connection == null && comp.objectType != FTObject.ObjectType._e133_)
                            {
                                // These connectors pass the same conditions that put a connector
                                // into grid_conns in the first loop, so when that list was built
                                // it held conn itself.
                                if (conn._f1d51_ == FTObject.MediumType.Pneumatic ||
                                    conn._f1d51_ == FTObject.MediumType.Hydraulic)
                                {
                                    // With _f2b05_ set, continue goes straight to the next
                                    // connector. That skips not only this check but also the
                                    // Electric/Digital, medium-mismatch and _f2432_ checks for
                                    // this connector.
                                    if (conn._f2b05_)
                                    {
                                        // ignore since all connector warnings are suppressed for this connector
                                        continue;
                                    }

                                    {
                                        Point grid = conn_grids[conn];
                                        // found starts false and turns true only when at least one
                                        // other connector is listed on the same grid point, so a
                                        // connector alone on its point is warned.
                                        bool found = false;
                                        if (grid_conns.ContainsKey(grid))
                                        {
                                            List<FTConnector> conns = grid_conns[grid];
                                            foreach (FTConnector conn2 in conns)
                                            {
                                                if (conn2 != conn)
                                                {
                                                    // Any other connector with a different medium or
                                                    // with a connection resets found to false and ends
                                                    // the scan. Example: a pneumatic conn followed by a
                                                    // pneumatic neighbour, then a hydraulic one, goes
                                                    // true, then false and breaks, so conn is warned.
                                                    if (conn2 == null || conn._f1d51_ != conn2._f1d51_ || conn2.connection != null)
                                                    {
                                                        // something is wrong, don't check the rest
                                                        found = false;
                                                        break;
                                                    }
                                                    found = true;
                                                }
                                            }
                                        }

                                        // Only the warning that matches the connector's own medium
                                        // is applied: _f2435_ for Pneumatic and _f2436_ for
                                        // Hydraulic. Each applies only if its _f2429_ is set, and
                                        // passes its _f242d_ to _f2663_.
                                        if (!found)
                                        {
                                            if (warnings._f2435_._f2429_ && conn._f1d51_ == FTObject.MediumType.Pneumatic)
                                                conn.GraphProps._f2663_(warnings._f2435_._f242d_);
                                            if (warnings._f2436_._f2429_ && conn._f1d51_ == FTObject.MediumType.Hydraulic)
                                                conn.GraphProps._f2663_(warnings._f2436_._f242d_);
                                        }
                                    }
                                }
                            }

                        // assign connector warnings
                        if (warnings._f2437_._f2429_ || warnings._f2438_._f2429_)
                            if (conn.GraphProps.visible && conn.connection == null && comp.objectType != FTObject.ObjectType._e133_)
                            {
                                if (conn._f1d51_ == FTObject.MediumType.Electric ||
                                    conn._f1d51_ == FTObject.MediumType.Digital)
                                {
                                    // grid_conns is built from Pneumatic and Hydraulic connectors
                                    // only, so the list read here holds no Electric or Digital
                                    // entries.
                                    Point grid = conn_grids[conn];
                                    bool found = false;
                                    if (grid_conns.ContainsKey(grid))
                                    {
                                        List<FTConnector> conns = grid_conns[grid];
                                        foreach (FTConnector conn2 in conns)
                                        {
                                            if (conn2 != conn)
                                            {
                                                if (conn2 == null || conn._f1d51_ != conn2._f1d51_ || conn2.connection != null)
                                                {
                                                    // something is wrong, don't check the rest
                                                    found = false;
                                                    break;
                                                }
                                                found = true;
                                            }
                                        }

                                    }

                                    // _f2437_ applies to Electric and _f2438_ to Digital
                                    // connectors, each only when its own _f2429_ is set.
                                    if (!found)
                                    {
                                        if (warnings._f2437_._f2429_ && conn._f1d51_ == FTObject.MediumType.Electric)
                                            conn.GraphProps._f2663_(warnings._f2437_._f242d_);
                                        if (warnings._f2438_._f2429_ && conn._f1d51_ == FTObject.MediumType.Digital)
                                            conn.GraphProps._f2663_(warnings._f2438_._f242d_);
                                    }
                                }
                            }

                        // found starts true. It is cleared when a visible, connected conn differs
                        // in _f1d51_ from its partner, or when an unconnected conn shares its grid
                        // point with a connector of another medium.
                        if (warnings._f243b_._f2429_)
                        {
                            bool found = true;
                            if (conn.GraphProps.visible && conn.connection != null && conn.connection != null)
                                if (conn._f1d51_ != conn.connection._f1d51_)
                                    found = false;

                            if (conn.connection == null)
                            {
                                // For an unconnected connector, every entry of grid_conns at its
                                // point is compared, and the first different medium ends the scan.
                                // A point with no grid_conns list leaves found true.
                                Point grid = conn_grids[conn];
                                if (grid_conns.ContainsKey(grid))
                                {
                                    List<FTConnector> conns = grid_conns[grid];
                                    foreach (FTConnector conn2 in conns)
                                    {
                                        if (conn2 != conn && conn2 != null)
                                        {
                                            if (conn._f1d51_ != conn2._f1d51_)
                                            {
                                                found = false;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }

                            // A mismatch marks conn with _f242d_ and passes _f242e_ for both its
                            // own line and its partner's line, so both lines attached to the pair
                            // are marked.
                            if (!found)
                            {
                                conn.GraphProps._f2663_(warnings._f243b_._f242d_);
                                // propagate warning to outgoing line
                                if (conn.line != null)
                                    conn.line.GraphProps._f2663_(warnings._f243b_._f242e_);
                                if (conn.connection != null && conn.connection.line != null)
                                    conn.connection.line.GraphProps._f2663_(warnings._f243b_._f242e_);
                            }
                        }

                        // assign connector warnings
                        if (warnings._f2432_._f2429_ && conn.GraphProps.visible)
                        {
                            // found stays true unless some neighbour is marked below, and it then
                            // decides whether conn and comp are marked as well.
                            bool found = true;
                            PointD pt = conn.Origin;
                            Point grid = pt.ToInt();
                            if (!grid_conns.ContainsKey(grid) || !grid_conns[grid].Contains(conn) || grid_conns[grid].Count < 2)
                            {
                                // The 19 by 19 window covers offsets -9 to +9 around the grid
                                // point. A distance under 10 keeps only the points inside the
                                // circle, so an axis offset such as (9,0) is kept and the
                                // window size is enough.
                                for (int x = grid.X - 9; x <= grid.X + 9; ++x)
                                {
                                    for (int y = grid.Y - 9; y <= grid.Y + 9; ++y)
                                    {
                                        Point newPoint = new Point(x, y);
                                        // FTCompare.Distance is used as a distance: points whose
                                        // result is 10.0 or more are dropped.
                                        if (newPoint != grid && FTCompare.Distance(newPoint, grid) < 10.0 && all_conns.ContainsKey(newPoint))
                                        {
                                            // The neighbours come from all_conns, so connected
                                            // connectors and connectors of any medium on nearby
                                            // points are considered.
                                            List<FTConnector> conns = all_conns[newPoint];
                                            foreach (FTConnector conn2 in conns)
                                            {
                                                // A neighbour counts only if it is on another
                                                // component with the same _f2a23_ value, is not
                                                // conn's own partner, and comp._f2a52_ of its
                                                // component is false. Example: conn at (100,100) and
                                                // a neighbour at (105,100) are 5 apart, well inside
                                                // the window.
                                                if (comp != conn2.component)
                                                {
                                                    if (comp._f2a23_ == conn2.component._f2a23_)
                                                    {
                                                        if (conn.connection != conn2)
                                                        {
                                                            if (comp._f2a52_(conn2.component))
                                                                continue;

                                                            PointD pt2 = conn2.Origin;
                                                            Point grid2 = pt2.ToInt();
                                                            // The neighbour is tested the same way as conn, so a
                                                            // close pair is marked from whichever connector is
                                                            // reached first, and the other connector's own pass
                                                            // marks the pair again.
                                                            if (!grid_conns.ContainsKey(grid2) || !grid_conns[grid2].Contains(conn2) || grid_conns[grid2].Count < 2)
                                                            {
                                                                // For components of type _e133_ only the component
                                                                // marker _f242c_ is set, and the connector itself is
                                                                // not marked.
                                                                if (conn2.component.objectType != FTObject.ObjectType._e133_)
                                                                    conn2.GraphProps._f2663_(warnings._f2432_._f242d_);
                                                                conn2.component.GraphProps._f2663_(warnings._f2432_._f242c_);
                                                                found = false;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            if (!found)
                            {
                                // The same rule applies to conn: a component of type _e133_ gets
                                // only the component marker.
                                if (comp.objectType != FTObject.ObjectType._e133_)
                                    conn.GraphProps._f2663_(warnings._f2432_._f242d_);
                                comp.GraphProps._f2663_(warnings._f2432_._f242c_);
                            }
                        }
                    }
                }

                // Warn that no grounding exists
                if (warnings._f242f_._f2429_ || warnings._f243c_._f2429_)
                {
                    // cable_references and empty_pots are filled only by the _f2468_ calls below.
                    // The grounding check reads cable_references, and the _f243c_ check reads
                    // empty_pots.
                    Dictionary<string, ComponentList<FTComponent>> cable_references = new Dictionary<string, ComponentList<FTComponent>>();
                    // Indexes comps by ID. It later decides which project components are skipped
                    // and which marked IDs belong to comps. A duplicate ID makes Add throw, which
                    // ends the method through the outer catch.
                    Dictionary<long, FTComponent> existing_comps = new Dictionary<long, FTComponent>(comps.Count);
                    // The candidates are components without OwnerObject that are not cross-reference
                    // objects, not flagged _f2a34_ or _f2a3f_, and not of type _e13a_.
                    ComponentList<FTComponent> _ungrounded_ = new ComponentList<FTComponent>();
                    Dictionary<long, ComponentList<FTComponent>> empty_pots = new Dictionary<long, ComponentList<FTComponent>>();

                    foreach (FTComponent comp in comps)
                    {
                        existing_comps.Add(comp.ID, comp);

                        // The same five conditions select candidates here and in the project-wide
                        // pass below. Only components from comps enter _ungrounded_, while both
                        // sets are passed to _f2468_.
                        if (comp.OwnerObject == null && !comp.is_cross_reference_object
                            && !comp._f2a34_ && comp.objectType != FTObject.ObjectType._e13a_
                            && !comp._f2a3f_)
                        {
                            _ungrounded_.Add(comp);
                            _f2468_(cable_references, empty_pots, comp);
                        }
                    }

                    // check the whole project as well for grounding comps
                    if (prj != null)
                    {
                        // Components elsewhere in the project tree are passed to _f2468_ but are
                        // never marked here. A reference shared with a component outside comps
                        // still counts toward a list of more than one.
                        if (prj.ProjectTree != null)
                        {
                            FTComponent[] comps1 = prj.ProjectTree._f327e_();
                            if (comps1 != null)
                            {
                                foreach (FTComponent comp in comps1)
                                {
                                    // cancelled?
                                    if (worker != null && worker.CancellationPending)
                                        return null;

                                    // Skipping IDs already in existing_comps keeps each component
                                    // of comps from being passed to _f2468_ twice.
                                    if (!existing_comps.ContainsKey(comp.ID))
                                    {
                                        if (comp.OwnerObject == null && !comp.is_cross_reference_object
                                            && !comp._f2a34_ && comp.objectType != FTObject.ObjectType._e13a_
                                            && !comp._f2a3f_)
                                            _f2468_(cable_references, empty_pots, comp);
                                    }
                                }
                            }
                        }
                    }

                    if (warnings._f242f_._f2429_)
                    {
                        // Used as a set: the bool value is never read, and ContainsKey guards each
                        // Add, so a component in several lists is collected once.
                        Dictionary<FTComponent, bool> with_no_grounding = new Dictionary<FTComponent, bool>(_ungrounded_.Count);

                        foreach (FTComponent comp in _ungrounded_)
                        {
                            // cancelled?
                            if (worker != null && worker.CancellationPending)
                                return null;

                            // could be a cable first
                            if (!string.IsNullOrEmpty(comp.designation))
                            {
                                // _f202b_ turns the designation into the key for cable_references.
                                // Only a key listing more than one component adds that whole list.
                                // Example: two components whose designations map to one key both
                                // enter with_no_grounding, while a key with one entry falls
                                // through to the connector designations.
                                string cable_ref = _f202b_(comp.designation);

                                if (cable_references.ContainsKey(cable_ref) && cable_references[cable_ref].Count > 1)
                                {
                                    ComponentList<FTComponent> cable = cable_references[cable_ref];
                                    foreach (FTComponent comp1 in cable)
                                    {
                                        if (!with_no_grounding.ContainsKey(comp1))
                                            with_no_grounding.Add(comp1, true);
                                    }
                                }
                                else
                                {
                                    // also check the connectors since they can carry the cable reference
                                    foreach (FTConnector conn in comp)
                                    {
                                        // Connector designations are used as keys directly,
                                        // without _f202b_, and only for connectors whose _f2b00_
                                        // is not null.
                                        if (conn._f2b00_ != null && !string.IsNullOrEmpty(conn.designation))
                                        {
                                            if (cable_references.ContainsKey(conn.designation) && cable_references[conn.designation].Count > 1)
                                            {
                                                ComponentList<FTComponent> cable = cable_references[conn.designation];
                                                foreach (FTComponent comp2 in cable)
                                                {
                                                    if (!with_no_grounding.ContainsKey(comp2))
                                                        with_no_grounding.Add(comp2, true);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // set the warning
                        if (kb != null && with_no_grounding.Count > 0)
                        {
                            // Failures while building or querying the knowledge base are swallowed
                            // here, so the cross-reference check and the later checks still run.
                            try
                            {
                                // The collected components are written to a MemoryStream by
                                // _f3866_, and the stream is loaded into a ProjectKnowledgeBase
                                // that is queried against kb.
                                FTFileIO temp = new FTFileIO(null);

                                MemoryStream temp_stream = temp._f3866_(new List<FTComponent>(with_no_grounding.Keys).ToArray(), worker);
                                // A null stream returns comps at once, so none of the later checks
                                // in this method run for this call.
                                if (temp_stream == null)
                                    return comps;

                                // Rewinds the stream so that intitialize reads what _f3866_ wrote
                                // from its first byte.
                                temp_stream.Position = 0;

                                TelriBex.ProjectKnowledgeBase ftdt1 = new TelriBex.ProjectKnowledgeBase();
                                // The queries run only when intitialize returns 0. Any other value
                                // leaves the grounding markers unset.
                                if (ftdt1.intitialize(temp_stream) == 0)
                                {
                                    Dictionary<long, FTComponent> attracting_comps = new Dictionary<long, FTComponent>();

                                    // check for missing grounding on connectors
                                    long[] no_grounding_conns = ftdt1.GetUnusableConnectors(kb);

                                    // IDs from GetUnusableConnectors are matched only against
                                    // connectors of _ungrounded_ components, so IDs of connectors
                                    // elsewhere in the project are ignored.
                                    if (no_grounding_conns != null && no_grounding_conns.Length > 0)
                                    {
                                        Dictionary<long, FTConnector> connectors = new Dictionary<long, FTConnector>();

                                        // connectors.Add throws on a repeated connector ID. The
                                        // inner catch then ends the grounding check without
                                        // marking anything further.
                                        foreach (FTComponent comp in _ungrounded_)
                                        {
                                            foreach (FTConnector conn in comp)
                                                connectors.Add(conn.ID, conn);
                                        }

                                        foreach (long id in no_grounding_conns)
                                        {
                                            if (connectors.ContainsKey(id))
                                            {
                                                FTConnector conn = connectors[id];

                                                // A connector whose _f2b00_ has _f2ae9_ set marks
                                                // its whole component with _f242c_, and any other
                                                // connector gets only its own _f242d_ marker.
                                                if (conn != null)
                                                {
                                                    // only mark the whole cable if it is a grounding
                                                    if (conn._f2b00_ != null
                                                        && conn._f2b00_._f2ae9_)
                                                        conn.component.GraphProps._f2663_(warnings._f242f_._f242c_);
                                                    else
                                                        conn.GraphProps._f2663_(warnings._f242f_._f242d_);
                                                }
                                            }
                                        }
                                    }

                                    // check for missing grounding on cables
                                    long[] no_grounding_cables = ftdt1.GetNonUniqueComponents(kb);

                                    // IDs from GetNonUniqueComponents mark the matching
                                    // _ungrounded_ components with _f242c_. attracting_comps maps
                                    // ID to component and is filled from _ungrounded_ when it is
                                    // empty.
                                    if (no_grounding_cables != null && no_grounding_cables.Length > 0)
                                    {
                                        if (attracting_comps.Count < 1)
                                        {
                                            foreach (FTComponent comp in _ungrounded_)
                                                attracting_comps.Add(comp.ID, comp);
                                        }

                                        foreach (long id in no_grounding_cables)
                                        {
                                            if (attracting_comps.ContainsKey(id))
                                            {
                                                FTComponent comp = attracting_comps[id];
                                                if (comp != null)
                                                    comp.GraphProps._f2663_(warnings._f242f_._f242c_);
                                            }
                                        }
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                    }

                    // Warn about cross referencing
                    if (warnings._f243c_._f2429_)
                    {
                        // Only groups in empty_pots that hold more than one component are marked:
                        // the component keyed by the group's ID, and each member found in
                        // existing_comps. Components outside comps are therefore never marked.
                        foreach (long id in empty_pots.Keys)
                        {
                            ComponentList<FTComponent> comp = empty_pots[id];
                            if (comp.Count > 1)
                            {
                                // An error in one group is swallowed, so the remaining groups are
                                // still checked.
                                try
                                {
                                    if (existing_comps.ContainsKey(id))
                                    {
                                        FTComponent comp2 = existing_comps[id];
                                        comp2.GraphProps._f2663_(warnings._f243c_._f242c_);
                                    }
                                    foreach (FTComponent comp2 in comp)
                                        if (existing_comps.ContainsKey(comp2.ID))
                                            comp2.GraphProps._f2663_(warnings._f243c_._f242c_);
                                }
                                catch { }
                            }
                        }
                    }
                }

                // warn about tab-terminated text that equals its link
                if (warnings._f243f_._f2429_)
                {
                    // A component is tested only when its text_box has as many Lines as _f2767_
                    // entries, so line i is compared with entry i.
                    foreach (FTComponent comp in comps)
                    {
                        // cancelled?
                        if (worker != null && worker.CancellationPending)
                            return null;

                        // Each component has its own try, so an exception skips only that
                        // component.
                        try
                        {
                            if (comp.GraphProps.text_box != null
                                && comp.GraphProps.text_box._f2767_ != null
                                && comp.GraphProps.visible
                                && comp.GraphProps.text_box.Lines != null
                                && comp.GraphProps.text_box.Lines.Length == comp.GraphProps.text_box._f2767_.Length)
                            {
                                // A line ending in tabs whose text without those tabs equals the
                                // matching _f2767_ entry marks the component and stops the scan.
                                // Example: Motor followed by two tabs trims to Motor, so an entry
                                // Motor marks it.
                                for (int i = 0; i < comp.GraphProps.text_box.Lines.Length; i++)
                                    if (comp.GraphProps.text_box.Lines[i] != null
                                        && comp.GraphProps.text_box.Lines[i].EndsWith("\t"))
                                        if (comp.GraphProps.text_box.Lines[i].TrimEnd('\t') == comp.GraphProps.text_box._f2767_[i])
                                        {
                                            comp.GraphProps._f2663_(warnings._f243f_._f242c_);
                                            break;
                                        }
                            }
                        }
                        catch
                        {
                        }
                    }
                }

                // warn about dynamic text not bound to anything
                if (warnings._f2440_._f2429_)
                {
                    foreach (FTComponent comp in comps)
                    {
                        // cancelled?
                        if (worker != null && worker.CancellationPending)
                            return null;

                        try
                        {
                            // The same equal-length precondition as the previous check pairs each
                            // line with its _f2767_ entry.
                            if (comp.GraphProps.text_box != null
                                && comp.GraphProps.text_box._f2767_ != null
                                && comp.GraphProps.visible
                                && comp.GraphProps.text_box.Lines != null
                                && comp.GraphProps.text_box.Lines.Length == comp.GraphProps.text_box._f2767_.Length
                                )
                            {
                                for (int i = 0; i < comp.GraphProps.text_box.Lines.Length; i++)
                                {
                                    // A line that differs from its non-empty _f2767_ entry marks
                                    // the component unless FTCompare._f2fb5_ returns true for that
                                    // entry. An empty or null entry never marks.
                                    string link_to = comp.GraphProps.text_box._f2767_[i];
                                    if (comp.GraphProps.text_box.Lines[i] != link_to
                                            && !string.IsNullOrEmpty(link_to)
                                            && !FTCompare._f2fb5_(link_to))
                                    {
                                        comp.GraphProps._f2663_(warnings._f2440_._f242c_);
                                        break;
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }

                // warn about dynamic text not bound to anything or missing bitmap
                if (warnings._f2431_._f2429_)
                {
                    foreach (FTComponent comp in comps)
                    {
                        // cancelled?
                        if (worker != null && worker.CancellationPending)
                            return null;

                        try
                        {
                            // With _f2775_ set on the text_box, each line that starts with < and
                            // ends with > passes _f242c_ to _f2663_. Example: <Name> matches and
                            // Name does not. There is no break, so the call is made once per
                            // matching line.
                            if (comp.GraphProps.text_box != null && comp.GraphProps.text_box._f2775_)
                            {
                                if (comp.GraphProps.visible && comp.GraphProps.text_box.Lines != null)
                                {
                                    for (int index = 0; index < comp.GraphProps.text_box.Lines.Length; index++)
                                        if (comp.GraphProps.text_box.Lines[index] != null && comp.GraphProps.text_box.Lines[index].StartsWith("<") && comp.GraphProps.text_box.Lines[index].EndsWith(">"))
                                            comp.GraphProps._f2663_(warnings._f2431_._f242c_);
                                }
                            }
                            else if (comp.objectType == FTObject.ObjectType.Bitmap && comp.GraphProps.Layers[0].get_prim_count > 0 && comp.GraphProps.Layers[0].Primitives[0]._f90e_ && comp.GraphProps.Layers[0].Primitives[0].image_link != null)
                            {
                                // A bitmap path starting with a single backslash is relative to
                                // SharedResources.ProgramDirectory. A path starting with a double backslash
                                // is a UNC path and is used as it stands. For example,
                                // "\img\a.png" becomes Path.Combine(root, "img\a.png").
                                string file = comp.GraphProps.Layers[0].Primitives[0].image_link;
                                // The length test of more than 2 keeps both index checks in range.
                                // A path of two characters or fewer goes to File.Exists unchanged.
                                if (file != null && file.Length > 2 && file[0] == '\\' && file[1] != '\\')
                                    file = Path.Combine(SharedResources.ProgramDirectory, comp.GraphProps.Layers[0].Primitives[0].image_link.Substring(1));

                                // File.Exists returns false both for a missing file and for a path
                                // it cannot check, so either case marks the bitmap component.
                                if (!File.Exists(file))
                                    comp.GraphProps._f2663_(warnings._f2431_._f242c_);
                            }
                        }
                        catch
                        {
                        }
                    }
                }

                // warn about invalid cable specification
                if (warnings._f243a_._f2429_)
                {
                    foreach (FTComponent comp in comps)
                    {
                        // cancelled?
                        if (worker != null && worker.CancellationPending)
                            return null;

                        try
                        {
                            // A component is marked if _f2a6f_ or _f2a70_ returns true for
                            // ref_circ and prj. _f2a70_ is not called when _f2a6f_ already returns
                            // true.
                            if (comp._f2a6f_(ref_circ, prj) || comp._f2a70_(ref_circ, prj))
                                comp.GraphProps._f2663_(warnings._f243a_._f242c_);
                        }
                        catch
                        {
                        }
                    }
                }

                // Caches extents from _f274e_ by component ID. The out-of-area, overlap and line
                // checks all check ContainsKey before calling _f274e_, so it runs at most once per
                // component per call.
                Dictionary<long, RectangleD> comps_extents = new Dictionary<long, RectangleD>(comps.Count);
                // warn about if the component is outside the circuit area
                if (warnings._f2439_._f2429_)
                {
                    foreach (FTComponent comp in comps)
                    {
                        // cancelled?
                        if (worker != null && worker.CancellationPending)
                            return null;

                        // Only visible components without the Static flag are tested. A component
                        // with a text_box is tested only when its first line is non-empty.
                        if ((comp.GraphProps._f272e_ & FTComponent.ComponentGraphics._f2723_.Static) == 0
                        && comp.GraphProps.visible)
                            if (comp.GraphProps.text_box == null || (comp.GraphProps.text_box.Lines != null && comp.GraphProps.text_box.Lines.Length >= 1 && !string.IsNullOrEmpty(comp.GraphProps.text_box.Lines[0])))
                            {
                                RectangleD extents;

                                if (comps_extents.ContainsKey(comp.ID))
                                    extents = comps_extents[comp.ID];
                                else
                                    comps_extents.Add(comp.ID, extents = comp.GraphProps._f274e_());

                                // On a layer above 0 the code passes -1 to Inflate. On layer 0 it
                                // passes minus half the width or height, capped at 20. Example: a
                                // 30 by 100 box gives Inflate(-15, -20).
                                if (comp.GraphProps.layer > 0)
                                    extents.Inflate(-1, -1);// don't check anchors on primitives in lower layers
                                else
                                    extents.Inflate(-Math.Min(Math.Abs(extents.Width / 2), 20), -Math.Min(Math.Abs(extents.Height / 2), 20));

                                PointD[] outer_corners = null;
                                // A rotation not almost equal to 0 tests the corners returned by
                                // _f26b5_ instead of the plain rectangle.
                                if (!FTCompare.AlmostEqual(comp.GraphProps.rotation, 0))
                                    outer_corners = FTObject._f26b5_(extents, comp.GraphProps.rotation);

                                bool found = false;
                                // Without rotation, the box is outside when Left or Top is below 0
                                // or a far edge passes max_circuit_size. Example: Left 480 and
                                // Width 30 against a width of 500 give 510 > 500, so it is
                                // outside.
                                if (outer_corners == null)
                                    found = (extents.Left < 0 || extents.Top < 0 || extents.Left + extents.Width > max_circuit_size.Width || extents.Top + extents.Height > max_circuit_size.Height);
                                else
                                {
                                    // With rotation, one corner beyond the same bounds is enough,
                                    // and the loop stops at that corner.
                                    foreach (PointD pt in outer_corners)
                                        if (pt.X < 0 || pt.Y < 0 || pt.X > max_circuit_size.Width || pt.Y > max_circuit_size.Height)
                                        {
                                            found = true;
                                            break;
                                        }
                                }

                                // The warning goes on the component that GetTopGroupParent returns, which
                                // need not be comp itself.
                                if (found)
                                    comp.GetTopGroupParent().GraphProps._f2663_(warnings._f2439_._f242c_);
                            }
                    }
                }

                // warn about terminals with missing designation or index
                if (warnings._f243d_._f2429_)
                {
                    foreach (FTComponent comp in comps)
                    {
                        // cancelled?
                        if (worker != null && worker.CancellationPending)
                            return null;

                        // A terminal with a position below 1, such as 0, or with an empty
                        // designation is marked. Components whose Terminal is null are skipped.
                        if (comp.objectType == FTObject.ObjectType.Terminal && comp.Terminal != null)
                            if (comp.Terminal.position < 1 || string.IsNullOrEmpty(comp.Terminal.designation))
                                comp.GraphProps._f2663_(warnings._f243d_._f242c_);
                    }
                }

                // warn about cables with missing cores
                if (warnings._f243e_._f2429_)
                {
                    // use local circuit first
                    FTComponent[] comps1 = null;
                    FTComponent[] comps2 = null;
                    // When _f20a1_ on the project tree accepts ref_circ, both lists come from the
                    // whole project tree, otherwise from ref_circ alone: comps1 from _f2282_ and
                    // comps2 from _f2283_.
                    if (prj != null && prj.ProjectTree != null && prj.ProjectTree._f20a1_(ref_circ))
                        comps1 = prj.ProjectTree._f2282_();
                    else
                        comps1 = ref_circ._f2282_();

                    if (prj != null && prj.ProjectTree != null && prj.ProjectTree._f20a1_(ref_circ))
                        comps2 = prj.ProjectTree._f2283_();
                    else
                        comps2 = ref_circ._f2283_();

                    // Maps IDs from comps2 to components. The indexer is used instead of Add, so a
                    // repeated ID replaces the earlier entry instead of throwing.
                    Hashtable cables = new Hashtable();

                    if (comps2 != null)
                    {
                        // add all cables found
                        foreach (FTComponent comp in comps2)
                            cables[comp.ID] = comp;
                    }

                    // Collects IDs of cables that some device in comps1 lists and that have a
                    // non-null wire list. A cable ID kept here escapes the _f243e_ marker later,
                    // provided its _f2a90_ is not empty.
                    Hashtable warnings1 = new Hashtable();

                    if (comps1 != null && cables.Count > 0)
                    {
                        // get all 'similar' devices first and add up the wires 
                        List<FTComponent> similar_devices = new List<FTComponent>();

                        foreach (FTComponent comp in comps1)
                        {
                            // Sums the wire counts of every cable this device lists that is found
                            // in cables. Example: cables of 4 and 3 wires give 7, and with
                            // _e139_._f18f7_ at 5, 7 > 5 puts the device into similar_devices.
                            int total_cable_wires = 0;

                            if (comp._e139_ != null && comp._e139_.cables != null)
                            {
                                foreach (FTComponent._c140_._c141_ e in comp._e139_.cables)
                                {
                                    // does the component exist in the list of cables?
                                    if (cables.ContainsKey(e._f7c_))
                                    {
                                        FTComponent cable_comp = (FTComponent)cables[e._f7c_];
                                        if (cable_comp.Cable != null && cable_comp.Cable.wires != null)
                                        {
                                            warnings1[e._f7c_] = true;
                                            total_cable_wires += cable_comp.Cable.wires.Count;
                                        }
                                    }
                                }
                            }

                            // A device with a null _e139_ also joins similar_devices, but the
                            // removal loop below passes over it because it has no cable list to
                            // read.
                            if (comp._e139_ == null || total_cable_wires > comp._e139_._f18f7_)
                                similar_devices.Add(comp);
                        }

                        // remove cables from devices that exceed their count
                        if (similar_devices != null && similar_devices.Count > 0)
                        {
                            // Every cable of an over-count device is removed from warnings1, so
                            // those cables are marked even when another device also lists them.
                            foreach (FTComponent comp in similar_devices)
                            {
                                if (comp._e139_ != null && comp._e139_.cables != null)
                                {
                                    foreach (FTComponent._c140_._c141_ e in comp._e139_.cables)
                                        if (warnings1.ContainsKey(e._f7c_))
                                            warnings1.Remove(e._f7c_);
                                }
                            }
                        }
                    }

                    foreach (FTComponent comp in comps)
                    {
                        // cancelled?
                        if (worker != null && worker.CancellationPending)
                            return null;

                        // A cable without _f2a8f_ is marked when its _f2a90_ is empty or its ID is
                        // absent from warnings1. Only cables in comps are marked, although the
                        // counts may come from the whole project.
                        if (comp.objectType == FTObject.ObjectType.Cable && comp.Cable != null)
                            if (!comp.Cable._f2a8f_)
                                if (string.IsNullOrEmpty(comp.Cable._f2a90_) || !warnings1.ContainsKey(comp.ID))
                                    comp.GraphProps._f2663_(warnings._f243e_._f242c_);
                    }
                }

                // highlight components that share the same grids
                if (warnings._f2432_._f2429_)
                {
                    // j starts at i + 1, so each unordered pair is tested once. For three
                    // components the pairs are (0,1), (0,2) and (1,2).
                    for (int i = 0; i < comps.Count; i++)
                    {
                        FTComponent comp = comps[i];

                        if (comp.GraphProps.visible)
                        {
                            // cancelled?
                            if (worker != null && worker.CancellationPending)
                                return null;

                            // A component takes part if it is not of type _e134_ or has _f2a33_,
                            // lacks _f2a3f_ and has _f2a5b_. comp2 must meet the same rules and
                            // share comp's _f2a23_ value.
                            if (comp.objectType != FTObject.ObjectType._e134_ || comp._f2a33_)
                                if (!comp._f2a3f_ && comp._f2a5b_)
                                {
                                    RectangleD extents;

                                    if (comps_extents.ContainsKey(comp.ID))
                                        extents = comps_extents[comp.ID];
                                    else
                                        comps_extents.Add(comp.ID, extents = comp.GraphProps._f274e_());

                                    // Extents of _e133_ components are passed -6 to Inflate and
                                    // all others -1 before the overlap test.
                                    if (comp.objectType == FTObject.ObjectType._e133_)
                                        extents.Inflate(-6, -6);
                                    else
                                        extents.Inflate(-1, -1);

                                    PointD[] corners1 = null;
                                    // corners1 is computed once for comp and reused against every
                                    // comp2 in the inner loop.
                                    if (!FTCompare.AlmostEqual(comp.GraphProps.rotation, 0))
                                        corners1 = FTObject._f26b5_(extents, comp.GraphProps.rotation);

                                    for (int j = i + 1; j < comps.Count; j++)
                                    {
                                        FTComponent comp2 = comps[j];

                                        if (comp2.GraphProps.visible)
                                        {
                                            // cancelled?
                                            if (worker != null && worker.CancellationPending)
                                                return null;

                                            if (comp._f2a23_ == comp2._f2a23_
                                                && (comp2.objectType != FTObject.ObjectType._e134_ || comp2._f2a33_)
                                                && !comp2._f2a3f_ && comp2._f2a5b_)
                                            {
                                                RectangleD extents2;

                                                if (comps_extents.ContainsKey(comp2.ID))
                                                    extents2 = comps_extents[comp2.ID];
                                                else
                                                    comps_extents.Add(comp2.ID, extents2 = comp2.GraphProps._f274e_());

                                                if (comp2.objectType == FTObject.ObjectType._e133_)
                                                    extents2.Inflate(-6, -6);
                                                else
                                                    extents2.Inflate(-1, -1);

                                                PointD[] corners2 = null;
                                                if (!FTCompare.AlmostEqual(comp2.GraphProps.rotation, 0))
                                                    corners2 = FTObject._f26b5_(extents2, comp2.GraphProps.rotation);

                                                bool found = false;

                                                // Four cases choose the test. Two plain rectangles
                                                // use IntersectsWith, two rotated shapes use
                                                // _f2fd9_, and a mixed pair uses _f2fdf_ with the
                                                // rotated corners first.
                                                if (corners1 == null && corners2 == null)
                                                    found = extents.IntersectsWith(extents2);
                                                else if (corners1 != null && corners2 != null)
                                                    found = FTCompare._f2fd9_(corners1, corners2);
                                                else if (corners1 != null && corners2 == null)
                                                    found = FTCompare._f2fdf_(corners1, extents2);
                                                else if (corners1 == null && corners2 != null)
                                                    found = FTCompare._f2fdf_(corners2, extents);

                                                // A pair for which comp._f2a52_(comp2) is true is
                                                // never marked. When one side is _e133_ and the
                                                // other a Component with Layers, _f2466_ replaces
                                                // the box result, with the _e133_ component passed
                                                // first.
                                                if (found && !comp._f2a52_(comp2))
                                                {
                                                    if (comp.objectType == FTObject.ObjectType._e133_ && comp2.objectType == FTObject.ObjectType.Component && comp2.GraphProps.Layers != null)
                                                        found = _f2466_(comp, comp2);
                                                    else if (comp2.objectType == FTObject.ObjectType._e133_ && comp.objectType == FTObject.ObjectType.Component && comp.GraphProps.Layers != null)
                                                        found = _f2466_(comp2, comp);

                                                    if (found)
                                                    {
                                                        comp.GraphProps._f2663_(warnings._f2432_._f242c_);
                                                        comp2.GraphProps._f2663_(warnings._f2432_._f242c_);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                        }
                    }
                }

                // check lines crossing components, connectors and other lines
                foreach (FTComponent comp in comps)
                    if (comp.GraphProps.visible)
                    {
                        // cancelled?
                        if (worker != null && worker.CancellationPending)
                            return null;

                        // Line checks start from each connected connector of a visible component
                        // that is not of type _e134_ and has _f2ad8_ above 0. Each segment of its
                        // line is tested against every visible component with the same _f2a23_
                        // value that meets these same rules.
                        if (comp.objectType != FTObject.ObjectType._e134_ && comp._f2ad8_ > 0)
                        {
                            foreach (FTConnector conn in comp)
                            {
                                // cancelled?
                                if (worker != null && worker.CancellationPending)
                                    return null;

                                if (conn.connection != null)
                                    if (conn.line != null && conn.line.GraphProps.point != null)
                                    {
                                        Point conn_grid = conn_grids[conn];
                                        PointD conn_point = conn_points[conn];
                                        // conns is the grid_conns list at conn's own point, or
                                        // null. Connectors in that list are not reported as
                                        // crossing conn's line.
                                        List<FTConnector> conns = grid_conns.ContainsKey(conn_grid) ? grid_conns[conn_grid] : null;

                                        // check for line crossings except for the source component as well as the destination
                                        for (int i = 1; i < conn.line.GraphProps.point.Count; i++)
                                        {
                                            // Line points are offsets that are added to conn_point
                                            // below, so segment i runs from point i - 1 to point
                                            // i.
                                            PointD pti = conn.line.Point(i - 1);
                                            PointD pti1 = conn.line.Point(i);

                                            // orthogonal lines must check beginning and end points
                                            if (conn.line.GraphProps._f265a_)
                                            {
                                                // With _f265a_ set, the whole line is reduced to one
                                                // segment from its first to its last point. The
                                                // break at the end of this loop stops after that
                                                // single pass.
                                                pti = conn.line.Point(0);
                                                pti1 = conn.line.Point(conn.line.GraphProps.point.Count - 1);
                                            }

                                            // Segments of length 0.9 or less are skipped.
                                            if (FTCompare.Distance(pti, pti1) > 0.9)
                                            {
                                                // The box is offset by 5 and each of its sizes grows
                                                // by 1. Example: conn_point (100, 200), pti (0, 0)
                                                // and pti1 (0, 40) give a box at (105, 205) with
                                                // width 1 and height 41.
                                                RectangleD line_extents = new RectangleD(conn_point.X + Math.Min(pti.X, pti1.X) + 5, conn_point.Y + Math.Min(pti.Y, pti1.Y) + 5, Math.Abs(pti1.X - pti.X) + 1, Math.Abs(pti1.Y - pti.Y) + 1);

                                                foreach (FTComponent comp2 in comps)
                                                {
                                                    // cancelled?
                                                    if (worker != null && worker.CancellationPending)
                                                        return null;

                                                    if (comp2.GraphProps.visible && comp2.objectType != FTObject.ObjectType._e134_ && comp2._f2ad8_ > 0 && comp._f2a23_ == comp2._f2a23_)
                                                    {
                                                        // The component test leaves out the line's own
                                                        // component and the component at the far end of the
                                                        // connection.
                                                        if (warnings._f2432_._f2429_ && comp != comp2 && conn.connection.component != comp2)
                                                        {
                                                            RectangleD comps_extent;

                                                            if (comps_extents.ContainsKey(comp2.ID))
                                                                comps_extent = comps_extents[comp2.ID];
                                                            else
                                                                comps_extents.Add(comp2.ID, comps_extent = comp2.GraphProps._f274e_());

                                                            // The cached extents are passed -2 to Inflate before
                                                            // they are tested against the line box.
                                                            comps_extent.Inflate(-2, -2);

                                                            bool found = false;
                                                            // Rotations almost equal to 0 or 180 use the plain
                                                            // rectangle. Other rotations test the corners from
                                                            // _f26b5_ with _f2fdf_.
                                                            if (!FTCompare.AlmostEqual(comp2.GraphProps.rotation, 0) && !FTCompare.AlmostEqual(comp2.GraphProps.rotation, 180))
                                                            {
                                                                PointD[] comp_corners = FTObject._f26b5_(comps_extent, comp2.GraphProps.rotation);
                                                                found = FTCompare._f2fdf_(comp_corners, line_extents);
                                                            }
                                                            else
                                                                found = comps_extent.IntersectsWith(line_extents);

                                                            if (found)
                                                            {
                                                                // For a _f265a_ line, a box hit is confirmed with a
                                                                // Segment from the first to the last point, using
                                                                // the same +5 offset.
                                                                if (conn.line.GraphProps._f265a_)
                                                                {
                                                                    Segment line_extents2 = new Segment(
                                                                    conn_point.X + pti.X + 5,
                                                                    conn_point.Y + pti.Y + 5,
                                                                    conn_point.X + pti1.X + 5,
                                                                    conn_point.Y + pti1.Y + 5);

                                                                    if (!FTCompare.AlmostEqual(comp2.GraphProps.rotation, 0) && !FTCompare.AlmostEqual(comp2.GraphProps.rotation, 180))
                                                                    {
                                                                        PointD[] comp_corners = FTObject._f26b5_(comps_extent, comp2.GraphProps.rotation);
                                                                        found = line_extents2.IntersectsWith(comp_corners);
                                                                    }
                                                                    else
                                                                        found = line_extents2.IntersectsWith(comps_extent);
                                                                }
                                                            }

                                                            if (found)
                                                            {
                                                                // For a Component with Layers, _f2466_ with the
                                                                // segment from _f2679_(i) decides the result. On a
                                                                // hit the line is marked with _f242e_ and comp2 with
                                                                // _f242c_.
                                                                if (comp2.objectType == FTObject.ObjectType.Component && comp2.GraphProps.Layers != null)
                                                                    found = _f2466_(conn.line._f2679_(i), comp2);
                                                                if (found)
                                                                {
                                                                    conn.line.GraphProps._f2663_(warnings._f2432_._f242e_);
                                                                    comp2.GraphProps._f2663_(warnings._f2432_._f242c_);
                                                                }
                                                            }
                                                        }

                                                        if (warnings._f2434_._f2429_)
                                                        {
                                                            // check for connectors crossing lines
                                                            foreach (FTConnector conn2 in comp2)
                                                            {
                                                                // Connectors of comp2 are tested unless they are
                                                                // conn itself, hidden, or conn's partner, or sit on
                                                                // an _e133_ or LineEnd component. They are also
                                                                // skipped when they are in conn's own grid_conns
                                                                // list.
                                                                if (conn != conn2 && conn2.GraphProps.visible && conn.connection != conn2
                                                                    && comp2.objectType != FTObject.ObjectType._e133_ && comp2.objectType != FTObject.ObjectType.LineEnd)
                                                                {
                                                                    if (conns == null || !conns.Contains(conn2))
                                                                    {
                                                                        // if this connector already aligns with the
                                                                        // line's source component connectors (then ignore if true)
                                                                        bool found = false;
                                                                        // conn_grids[conn.connection] needs the partner
                                                                        // connector to belong to a component of comps;
                                                                        // otherwise the indexer throws and the outer catch
                                                                        // ends the remaining checks. Connectors in the
                                                                        // partner's grid list are ignored.
                                                                        Point conn_grid3 = conn_grids[conn.connection];
                                                                        if (grid_conns.ContainsKey(conn_grid3))
                                                                        {
                                                                            List<FTConnector> conns3 = grid_conns[conn_grid3];
                                                                            found = conns3.Contains(conn2);
                                                                        }

                                                                        if (!found)
                                                                        {
                                                                            PointD point2 = conn_points[conn2];
                                                                            // Each connector is tested as a 10 by 10 box at its
                                                                            // recorded origin against the line box. For a
                                                                            // _f265a_ line, the Segment must hit that box as
                                                                            // well.
                                                                            RectangleD extents = new RectangleD(point2.X, point2.Y, 10, 10);
                                                                            found = extents.IntersectsWith(line_extents);

                                                                            if (found && conn.line.GraphProps._f265a_)
                                                                            {
                                                                                Segment line_extents2 = new Segment(conn_point.X + pti.X + 5, conn_point.Y + pti.Y + 5, conn_point.X + pti1.X + 5, conn_point.Y + pti1.Y + 5);
                                                                                found = line_extents2.IntersectsWith(extents);
                                                                            }

                                                                            // A hit marks the line with _f2434_'s _f242e_ and
                                                                            // the crossed connector with its _f242d_.
                                                                            if (found)
                                                                            {
                                                                                conn.line.GraphProps._f2663_(warnings._f2434_._f242e_);
                                                                                conn2.GraphProps._f2663_(warnings._f2434_._f242d_);
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        // check for line crossings
                                                        if (warnings._f2433_._f2429_)
                                                        {
                                                            // _f2433_ compares conn's segment with the segments
                                                            // of comp2's connected lines whose _f265a_ is not
                                                            // set. A match marks both lines with _f242e_ and
                                                            // ends the scan of that line.
                                                            foreach (FTConnector myconn in comp2)
                                                            {
                                                                if (conn != myconn)
                                                                {
                                                                    if (myconn.connection != null && myconn.line != null && myconn.line.GraphProps.point != null)
                                                                    {
                                                                        if (!myconn.line.GraphProps._f265a_)
                                                                        {
                                                                            PointD myconn_point = conn_points[myconn];
                                                                            // check against the destination component's connection line
                                                                            for (int j = 1; j < myconn.line.GraphProps.point.Count; j++)
                                                                            {
                                                                                PointD pt1 = myconn.line.Point(j - 1);
                                                                                PointD pt2 = myconn.line.Point(j);

                                                                                // skip zero-length segments
                                                                                if (FTCompare.Distance(pt1, pt2) > 0.9)
                                                                                {
                                                                                    // Both segments must be vertical, with equal X at
                                                                                    // their ends, lie within 1 of each other in X, and
                                                                                    // pass _f2422_ on their Y ranges. The else branch
                                                                                    // applies the same test with X and Y swapped.
                                                                                    // Example: X positions of 100 and 100.5 differ by
                                                                                    // 0.5, so _f2422_ decides.
                                                                                    if (FTCompare.AlmostEqual(pti.X, pti1.X)
                                                                                        && FTCompare.AlmostEqual(pt1.X, pt2.X)
                                                                                        && (Math.Abs(conn_grid.X + pti.X - (myconn_point.X + pt1.X)) < 1)
                                                                                        && (_f2422_(conn_grid.Y + pti.Y, conn_grid.Y + pti1.Y, myconn_point.Y + pt1.Y, myconn_point.Y + pt2.Y)))
                                                                                    {
                                                                                        conn.line.GraphProps._f2663_(warnings._f2433_._f242e_);
                                                                                        myconn.line.GraphProps._f2663_(warnings._f2433_._f242e_);
                                                                                        break;
                                                                                    }
                                                                                    else if (FTCompare.AlmostEqual(pti.Y, pti1.Y)
                                                                                            && FTCompare.AlmostEqual(pt1.Y, pt2.Y)
                                                                                            && (Math.Abs(conn_grid.Y + pti.Y - (myconn_point.Y + pt1.Y)) < 1)
                                                                                            && (_f2422_(conn_grid.X + pti.X, conn_grid.X + pti1.X, myconn_point.X + pt1.X, myconn_point.X + pt2.X)))
                                                                                    {
                                                                                        conn.line.GraphProps._f2663_(warnings._f2433_._f242e_);
                                                                                        myconn.line.GraphProps._f2663_(warnings._f2433_._f242e_);
                                                                                        break;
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

                                            // stop after the first line
                                            if (conn.line.GraphProps._f265a_)
                                                break;
                                        }
                                    }
                            }
                        }
                    }

                // warn about cables with same reference tags
                if (warnings._f2430_._f2429_)
                {
                    // The components for the duplicate check come from the project tree when
                    // _f20a1_ accepts ref_circ, and from ref_circ otherwise, both through _f11f2_.
                    FTComponent[] comps1 = null;
                    if (prj != null && prj.ProjectTree != null && prj.ProjectTree._f20a1_(ref_circ))
                        comps1 = prj.ProjectTree._f11f2_();
                    else
                        comps1 = ref_circ._f11f2_();

                    // Groups component IDs by their non-empty _f26c8_ value.
                    Dictionary<string, List<long>> cable_refs = new Dictionary<string, List<long>>();

                    if (comps1 != null && comps1.Length > 0)
                    {
                        foreach (FTComponent comp in comps1)
                            if (!string.IsNullOrEmpty(comp._f26c8_))
                            {
                                if (!cable_refs.ContainsKey(comp._f26c8_))
                                    cable_refs.Add(comp._f26c8_, new List<long>(1));

                                List<long> cable_times = cable_refs[comp._f26c8_];
                                cable_times.Add(comp.ID);
                            }
                    }

                    // Only components of comps are marked, looked up by ID. A duplicate ID makes
                    // Add throw, which ends the method through the outer catch.
                    Dictionary<long, FTComponent> all_components = new Dictionary<long, FTComponent>(comps.Count);

                    foreach (FTComponent comp in comps)
                        all_components.Add(comp.ID, comp);

                    // loop thru suspect cable refs
                    foreach (List<long> lst in cable_refs.Values)
                    {
                        // too many?
                        if (lst.Count > 2)
                        {
                            // A value shared by three or more components marks each one in comps
                            // with _f242c_, exactly two leaves them alone, and a single one gets
                            // LostLink. Example: counts of 3, 2 and 1 give _f242c_, nothing and
                            // LostLink.
                            foreach (long id in lst)
                            {
                                if (all_components.ContainsKey(id))
                                    all_components[id].GraphProps._f2663_(warnings._f2430_._f242c_);
                            }
                        }
                        else if (lst.Count == 1)
                        {
                            // warn about missing refs
                            foreach (long id in lst)
                            {
                                if (all_components.ContainsKey(id))
                                    all_components[id].GraphProps._f2663_(FTComponent.ComponentGraphics._f2657_.LostLink);
                            }
                        }
                    }
                }
            }
            catch { }

            // Reached after all the checks or after an exception. comps is returned with its
            // markers changed in place, while a cancellation has already returned null earlier.
            return comps;
        }
    }
}
