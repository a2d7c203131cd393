/*
 * Places a guide box below a component, fills designation pick lists, rebuilds component
 * designations, restyles or merges pipe segments, builds captions, and resolves circuit settings
 * from the project tree. _f205d_ works in two passes over the list: first it copies designation
 * settings from reference components, then it builds the designation strings and copies them onto
 * flagged connectors. _f2070_ runs that update on this circuit's own components between Lock and
 * Unlock. Most setting getters return the circuit's own value when it is set. Otherwise they look
 * up this circuit's node through prj.ProjectTree._f18f1_ and fall back to a SharedResources
 * default or null when the project, tree or node is missing. Many methods swallow exceptions and
 * return whatever result they had reached.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Messaging;
using System.Windows.Forms;
using D = System.Windows.Forms.Keys;

namespace GalriVia {
    public partial class FTCircuit {

        // Moves the guide box downwards to avoid collision with a comp.
        // Returns the new center
        public static PointD _f2057_(ComponentList<FTComponent> comps, FTComponent c, double _f1a09_, double y_start, double x_offset, double _f3a7_, int _f533_, int _f447_) {
            // The box is centred horizontally under the component's real extent and starts _f3a7_
            // below its bottom. Example: X=10 and Width=40 give x_center=30, and Bottom=100 with
            // _f3a7_=10 gives post_process_y=110, so the box spans x -20..80 and y 110..140.
            RectangleD gc = c.GraphProps.GetRealExtent();
            double x_center = gc.X + gc.Width / 2;
            double post_process_y = gc.Bottom + _f3a7_;
            const double guide_box_width = 100.0;
            const double guide_box_height = 30.0;
            const double max_shift = 200;
            RectangleD guide_box = new RectangleD(x_center - guide_box_width / 2, post_process_y, guide_box_width, guide_box_height);
            // This is a single pass in list order, and the box top only ever moves down. A
            // component checked earlier is not tested again after the box moves.
            foreach (FTComponent c2 in comps) {
                // Tables and layer-0 components are ignored. If c is in comps it cannot push the
                // box, because its bottom plus the gap equals the starting top and is not greater
                // than it.
                if (c2.objectType != FTObject.ObjectType.Table && c2.GraphProps.layer != 0) {
                    RectangleD rc2 = c2.GraphProps.GetRealExtent();
                    // The second test makes sure the top only increases, to the obstacle's bottom
                    // plus the same gap.
                    if (guide_box.IntersectsWith(rc2) && rc2.Bottom + _f3a7_ > guide_box.Top) guide_box.Top = rc2.Bottom + _f3a7_;
                    // Try with lines too
                    foreach (FTConnector conn in c2) {
                        // Each segment of a connector's line is tested as a thin rectangle. Its
                        // points are relative to the connector origin, shifted by 5 and widened by
                        // 1, so that horizontal and vertical segments still have area.
                        if (conn.line != null) {
                            PointD p = conn.Origin;
                            for (int i = 1; i < conn.line.GraphProps.point.Count; ++i) {
                                PointD p1 = conn.line.Point(i - 1);
                                PointD p2 = conn.line.Point(i);
                                // Example: origin (100,50) with points (0,0) and (40,0) gives a
                                // rectangle at (105,55) of size 41x1.
                                RectangleD ln = new RectangleD(p.X + Math.Min(p1.X, p2.X) + 5, p.Y + Math.Min(p1.Y, p2.Y) + 5, Math.Abs(p2.X - p1.X) + 1, Math.Abs(p2.Y - p1.Y) + 1);
                                if (guide_box.IntersectsWith(ln) && ln.Bottom + _f3a7_ > guide_box.Top) guide_box.Top = ln.Bottom + _f3a7_;
                            }
                        }
                    }
                }
            }
            // The downward shift is capped at 200. Example: post_process_y=110 means the top never
            // goes past 310.
            if (guide_box.Top > post_process_y + max_shift) guide_box.Top = post_process_y + max_shift;
            // The returned Y is the box's top edge, not its vertical centre.
            return new PointD(x_center, guide_box.Top);
        }

        // Terminal strip designator list
        public static int _f2059_(FTProject prj, FTCircuit circ, string _f64_, long tsd_id, List<string> _f65_) {
            // The method returns -1 when no designation equals _f64_ or when an exception stops
            // the scan.
            int ix_selected = -1;
            try {
                ComponentList<FTComponent> tmp = new ComponentList<FTComponent>();
                // When the project tree accepts circ through _f20a1_, the candidates come from the
                // tree's _f227f_. Otherwise they are this circuit's TerminalStrip components.
                if (prj != null && prj.ProjectTree != null && prj.ProjectTree._f20a1_(circ)) {
                    FTComponent[] a = prj.ProjectTree._f227f_();
                    if (a != null) tmp.AddRange(a);
                } else {
                    foreach (FTComponent tri in circ.Components) if (tri.objectType == FTObject.ObjectType.TerminalStrip) tmp.Add(tri);
                }
                // cnt counts only non-null designations. The returned index is therefore a
                // position among the entries added by this call, and it does not account for items
                // already in _f65_.
                int cnt = 0;
                foreach (FTComponent pump in tmp) {
                    string d = pump.designation;
                    if (d != null) {
                        _f65_.Add(d);
                        // Duplicate designations are all listed. The first match is taken, and a
                        // later match replaces it only when its TerminalStrip returns >= 0 for
                        // tsd_id. Example: "X1" at positions 0 and 2, where only the second holds
                        // tsd_id, selects 2.
                        if (_f64_ == d) if (ix_selected < 0 || pump.TerminalStrip._f2a88_(tsd_id) >= 0) ix_selected = cnt;
                        cnt++;
                    }
                }
            } catch {
            }
            // After an exception, _f65_ may be partly filled and the index reflects only what was
            // scanned.
            return ix_selected;
        }

        // Pump designator list, each designation listed once
        public static int _f205c_(FTProject prj, FTCircuit circ, string _f1e37_, List<string> _f1e38_) {
            int ix_selected = -1;
            try {
                ComponentList<FTComponent> tmp = new ComponentList<FTComponent>();
                // The source of candidates is chosen the same way as for terminal strips, but uses
                // the tree's _f2282_ or the circuit's _e139_ components.
                if (prj != null && prj.ProjectTree != null && prj.ProjectTree._f20a1_(circ)) {
                    FTComponent[] a = prj.ProjectTree._f2282_();
                    if (a != null) tmp.AddRange(a);
                } else {
                    foreach (FTComponent pump in circ.Components) if (pump.objectType == FTObject.ObjectType._e139_) tmp.Add(pump);
                }
                int cnt = 0;
                // The dictionary keeps only the first occurrence of each designation. Example:
                // "P1","P2","P1" with _f1e37_="P1" yields the list [P1,P2] and index 0.
                Dictionary<string, bool> done = new Dictionary<string, bool>(tmp.Count);
                foreach (FTComponent pump in tmp) {
                    string d = pump.designation;
                    if (d != null && !done.ContainsKey(d)) {
                        _f1e38_.Add(d);
                        if (_f1e37_ == d) ix_selected = cnt;
                        cnt++;
                        done.Add(d, true);
                    }
                }
            } catch {
            }
            return ix_selected;
        }

        // Update the texts for designating codes, especially when designating code specification for a circuit is modified.
        public static ComponentList<FTComponent> _f205d_(ComponentList<FTComponent> comps, FTCircuit ref_circ, FTProject prj, out bool _f69_, BackgroundWorker _f2380_) {
            // _f69_ becomes true as soon as any component or connector is modified. Modified
            // components also get changed=true.
            _f69_ = false;
            try {
                // The format and the three circuit-level codes are resolved once from ref_circ and
                // reused for every component in the second pass.
                DesignationFormat s = ref_circ.GetDesignationFormat(prj);
                string pd = ref_circ._f212c_(prj);
                string td = ref_circ._f212d_(prj);
                string id = ref_circ._f212e_(prj);
                // Pass one handles only components with _f26ff_ set. Each one's reference
                // component is looked up by _f2700_, first in ref_circ and then across the
                // project.
                foreach (FTComponent c in comps) if (c._f26ff_) {//reference copy has valid connector lists
                    // On cancellation the method returns null instead of comps, and edits already
                    // made stay in place.
                    if (_f2380_ != null && _f2380_.CancellationPending) return null;
                    FTCircuit ref_comp_circ = ref_circ; FTComponent ref_comp = ref_circ._f3e2_(c._f2700_);
                    if (ref_comp == null && prj != null) ref_comp = prj._f3e2_(c._f2700_, out ref_comp_circ);
                    // The else below pairs with this inner test. A found reference that is not
                    // auto-designated has its plain designation copied, while a reference that is
                    // not found changes nothing.
                    if (ref_comp != null) if (ref_comp.AutoDesignation._f2a67_) {//reference component is designated
                        FTCircuit pcirc = ref_circ; FTComponent pcomp = pcirc._f3e2_(ref_comp.AutoDesignation._f801_);
                        if (pcomp == null && prj != null) pcomp = prj._f3e2_(ref_comp.AutoDesignation._f801_, out pcirc);
                        // The stored parent text is used unless the parent component can be
                        // resolved, in which case _f241f_ recomputes it from the parent's current
                        // designation.
                        string parent_text = ref_comp.AutoDesignation._f2a5f_;
                        if (pcomp != null) {
                            string pdesignation = pcomp.designation;
                            parent_text = _f241f_(ref_circ, prj, pcomp, pcirc, pdesignation);
                        }
                        // Fields are copied only when at least one differs, so unchanged
                        // components keep their changed flag as it was.
                        if (c.AutoDesignation._f2a62_ != ref_comp.AutoDesignation._f2a62_ || c.AutoDesignation._f667_ != ref_comp.AutoDesignation._f667_ ||
                            c.AutoDesignation._f668_ != ref_comp.AutoDesignation._f668_ || c.AutoDesignation._f669_ != ref_comp.AutoDesignation._f669_ ||
                            c.AutoDesignation._f2a64_ != ref_comp.AutoDesignation._f2a64_ || c.AutoDesignation._f2a65_ != ref_comp.AutoDesignation._f2a65_ ||
                            c.AutoDesignation._f2a66_ != ref_comp.AutoDesignation._f2a66_ || c.AutoDesignation._f801_ != ref_comp.AutoDesignation._f801_ ||
                            c.AutoDesignation._f2a5f_ != parent_text || c.AutoDesignation._f2a60_ != ref_comp.AutoDesignation._f2a60_) {
                            c.AutoDesignation._f2a62_ = ref_comp.AutoDesignation._f2a62_;
                            c.AutoDesignation._f667_ = ref_comp.AutoDesignation._f667_;
                            c.AutoDesignation._f668_ = ref_comp.AutoDesignation._f668_;
                            c.AutoDesignation._f669_ = ref_comp.AutoDesignation._f669_;
                            c.AutoDesignation._f2a64_ = ref_comp.AutoDesignation._f2a64_;
                            c.AutoDesignation._f2a65_ = ref_comp.AutoDesignation._f2a65_;
                            c.AutoDesignation._f2a66_ = ref_comp.AutoDesignation._f2a66_;
                            c.AutoDesignation._f801_ = ref_comp.AutoDesignation._f801_;
                            c.AutoDesignation._f2a5f_ = ref_comp.AutoDesignation._f2a5f_;
                            c.AutoDesignation._f2a60_ = ref_comp.AutoDesignation._f2a60_;
                            c.changed = _f69_ = true;
                        }
                    } else if (c.designation != ref_comp.designation) {
                        c.designation = ref_comp.designation;
                        c.changed = _f69_ = true;
                    }
                }//foreach comps

                // Pass two visits every component. Designations are rebuilt only for
                // auto-designated components without _f2a0e_, but the connector sync at the end
                // runs for all of them.
                foreach (FTComponent c in comps) {
                    if (c.AutoDesignation._f2a67_ && !c._f2a0e_) {
                        if (_f2380_ != null && _f2380_.CancellationPending) return null;
                        // The codes start from the circuit-level values and may then be replaced
                        // by parent or reference values.
                        string s_pd = pd;
                        string s_td = td;
                        string s_id = id;
                        string prefix = null;
                        FTCircuit pci; FTComponent pc;
                        // A parent is used only when _f801_ is positive and _f2a6f_ is false.
                        // Otherwise the stored prefix is cleared.
                        if (c.AutoDesignation._f801_ > 0 && !c._f2a6f_(ref_circ, prj)) {
                            pci = ref_circ; pc = ref_circ._f3e2_(c.AutoDesignation._f801_);
                            if (pc == null && prj != null) pc = prj._f3e2_(c.AutoDesignation._f801_, out pci);
                            // The prefix is the parent's designation plus a tab, and it is set
                            // only if the parent is itself auto-designated. Each code is taken
                            // from the parent only when its own flag is set.
                            if (pc != null && pc.AutoDesignation._f2a67_) {
                                prefix = pc.designation + "\t";
                                if (c.AutoDesignation._f2a64_) s_pd = pc._f2a72_(pci, prj);
                                if (c.AutoDesignation._f2a66_) s_td = pc._f2a73_(pci, prj);
                                if (c.AutoDesignation._f2a65_) s_id = pc._f2a74_(pci, prj);
                            }
                            c.AutoDesignation._f2a60_ = prefix;
                        } else c.AutoDesignation._f2a60_ = null;
                        // Reference values are applied after parent values, so for a reference
                        // copy they win.
                        if (c._f26ff_) {
                            FTCircuit ref_comp_circ = ref_circ; FTComponent ref_comp = ref_circ._f3e2_(c._f2700_);
                            if (ref_comp == null && prj != null) ref_comp = prj._f3e2_(c._f2700_, out ref_comp_circ);
                            if (ref_comp != null) {
                                if (c.AutoDesignation._f2a64_) s_pd = ref_comp._f2a72_(ref_comp_circ, prj);
                                if (c.AutoDesignation._f2a66_) s_td = ref_comp._f2a73_(ref_comp_circ, prj);
                                if (c.AutoDesignation._f2a65_) s_id = ref_comp._f2a74_(ref_comp_circ, prj);
                            }
                        }
                        // Electric and UserDefined select their own project code. Any other system
                        // uses the fluidic code.
                        string prj_code = s.fluidic;
                        if (c.AutoDesignation.designating_system == FTComponent.DesignatingSystem.Electric) prj_code = s.electric;
                        else if (c.AutoDesignation.designating_system == FTComponent.DesignatingSystem.UserDefined) prj_code = s._f2616_;
                        // Each flag chooses between the inherited code (s_pd/s_td/s_id) and the
                        // component's own stored code.
                        string pd_code = c.AutoDesignation._f2a64_ ? s_pd : c.AutoDesignation._f667_;
                        string td_code = c.AutoDesignation._f2a66_ ? s_td : c.AutoDesignation._f669_;
                        string prefix1 = c.AutoDesignation._f2a60_;
                        string s_prefix = c.AutoDesignation._f2a62_;
                        string id_code = c.AutoDesignation._f2a65_ ? s_id : c.AutoDesignation._f668_;
                        // With a parent prefix present, the three codes are dropped and the
                        // designation is built around the prefix instead.
                        if (prefix1 != null) {
                            id_code = null; td_code = null; pd_code = null;
                        }
                        string new_designation = FTComponent._c137_._f2a68_(prj_code, pd_code, td_code, prefix1, c.AutoDesignation._f2a61_, s_prefix, c.AutoDesignation._f2a63_, id_code, null);
                        // The designation is assigned only when the new text differs, which keeps
                        // _f69_ false on a no-op run.
                        if (new_designation != c.designation) {
                            c.designation = new_designation;
                            c.changed = _f69_ = true;
                        }
                    }//if has own code
                    // Connectors whose _f2b00_ has _f2ae9_ set mirror the owning component's
                    // designation. The change flag is set on the connector's component.
                    foreach (FTConnector conn in c) if (conn._f2b00_ != null && conn._f2b00_._f2ae9_ && conn.designation != c.designation) {
                        conn.designation = c.designation;
                        conn.component.changed = _f69_ = true;
                    }
                }//foreach comps
            } catch {
            }
            // The same list object is returned, with changes made in place, including after a
            // swallowed exception.
            return comps;
        }

        /// <summary>
        /// Rebuilds designations of this circuit's components with the circuit itself as reference
        /// and returns _f205d_'s change flag. No worker is passed, so the update cannot be
        /// cancelled.
        /// </summary>
        public bool _f2070_(FTProject prj) {
            bool ret = false;
            // Lock and Unlock bracket the update and run even when it throws.
            Lock();
            try {
                // The returned list is ignored because the components are modified in place.
                _f205d_(Components, this, prj, out ret, null);
            } catch {
            }
            Unlock();
            return ret;
        }

        public override string ToString() {
            // Returns the caption from _f2105_, which combines _f2106_ with the translated text or
            // the description.
            return _f2105_;
        }

        public void _f208a_() {
            foreach (FTComponent c in Components) c._f208a_();
        }

        private bool _f208b_(double x, double y) {
            // The tolerance is strict at 0.1. Example: 5.0 and 5.05 match, while 5.0 and 5.15 do
            // not.
            return Math.Abs(x - y) < 0.1;
        }

        // Change color of selected pipe segments, only between lateral straigth through connectors
        // Return values: true if a segment has been modified, false otherwise
        public bool _f208c_(System.Drawing.Color color, double thickness, LineStyle style) {
            // The result becomes true once any connector pair has a segment restyled, and an
            // exception later does not reset it.
            bool ret = false;
            try {
                // This maps every segment of every connected line to its line and segment index. A
                // segment key that appears twice keeps the later entry.
                System.Collections.Hashtable tmp = new System.Collections.Hashtable(Components.Count);
                foreach (FTComponent c in Components) {
                    foreach (FTConnector conn in c) if (conn.connection != null && conn.line != null && conn.line.GraphProps.point != null) {
                            for (int ix = 1; ix < conn.line.GraphProps.point.Count; ++ix) tmp[conn.line._f2679_(ix)] = new _s15_(conn.line, ix);
                        }
                }//foreach
                // Precheck
                foreach (FTComponent c in Components) if (c.GraphProps.state == FTComponent.ComponentGraphics.State.Selected) {
                        // Orientation 0 groups connectors by rounded X, which pairs them
                        // vertically, and orientation 1 groups them by rounded Y. Example: centres
                        // (10,0) and (10,40) both round to X=10 and form a pair.
                        for (int orientation = 0; orientation < 2; ++orientation) {
                            List<FTConnector> lst = c._f2add_();
                            Dictionary<int, List<FTConnector>> grp = new Dictionary<int, List<FTConnector>>();
                            foreach (FTConnector conn in lst) {
                                int v = (int)Math.Round(orientation == 0 ? conn.Center.X : conn.Center.Y);
                                if (!grp.ContainsKey(v)) grp[v] = new List<FTConnector>(2);
                                grp[v].Add(conn);
                            }
                            // Only groups with exactly two connectors count, and the pair must
                            // share the same _f1d51_ value.
                            foreach (List<FTConnector> pr in grp.Values) if (pr.Count == 2) {
                                    FTConnector conn1 = pr[0], conn2 = pr[1];
                                    if (conn1._f1d51_ == conn2._f1d51_) {
                                        PointD p1 = conn1.Center, p2 = conn2.Center;
                                        _s15_ x1 = default(_s15_);
                                        _s15_ x2 = default(_s15_);
                                        // x1 and x2 persist across iterations, so each end can be
                                        // found on a different segment. They only match once both
                                        // point to the same line.
                                        foreach (Segment p in tmp.Keys) {
                                            if (p.IsHorizontal) {
                                                // A horizontal segment matches a connector centre
                                                // that lies on its Y within tolerance and inside its
                                                // X span. Vertical segments use the same test with
                                                // the axes swapped.
                                                if (_f208b_(p.p1.Y, p1.Y)) if (p1.X >= Math.Min(p.p1.X, p.p2.X)) if (p1.X <= Math.Max(p.p1.X, p.p2.X)) x1 = (_s15_)tmp[p];
                                                if (_f208b_(p.p1.Y, p2.Y)) if (p2.X >= Math.Min(p.p1.X, p.p2.X)) if (p2.X <= Math.Max(p.p1.X, p.p2.X)) x2 = (_s15_)tmp[p];
                                            } else {
                                                if (_f208b_(p.p1.X, p1.X)) if (p1.Y >= Math.Min(p.p1.Y, p.p2.Y)) if (p1.Y <= Math.Max(p.p1.Y, p.p2.Y)) x1 = (_s15_)tmp[p];
                                                if (_f208b_(p.p1.X, p2.X)) if (p2.Y >= Math.Min(p.p1.Y, p.p2.Y)) if (p2.Y <= Math.Max(p.p1.Y, p.p2.Y)) x2 = (_s15_)tmp[p];
                                            }
                                            // The matching line must not start or end at c itself,
                                            // and its connector must share conn1's _f1d51_.
                                            if (x1.line != null && x2.line != null && x1.line == x2.line &&
                                                x1.line.connector.component != c && x1.line.connector.connection.component != c &&
                                                conn1._f1d51_ == x1.line.connector._f1d51_
                                            ) {
                                                x1.line._f26a5_(this, c, conn1, conn2, x1._f2b0_, x2._f2b0_, color, thickness, style);
                                                ret = true;
                                                // The break ends the segment scan for this pair
                                                // only. Other pairs and the other orientation are
                                                // still processed.
                                                break;
                                            }
                                        }//foreach points
                                    }
                                }//foreach component connector pairs
                        }//for orientation 
                    }
            } catch {
            }
            return ret;
        }

        // Delete a fluidic therm when a pipe `line' is attached to it On failure leave everything unchanged
        public bool _f208f_(FTComponent term) {
            try {
                // lock(this) serialises access on the circuit's monitor. Nothing is removed unless
                // every check passes.
                lock (this) {
                    if (Components.Contains(term)) {
                        List<FTConnector> lst = term._f2ade_();
                        // The component qualifies only with exactly two entries from _f2ade_, and
                        // only if _f24ad_ on them returns true.
                        if (lst.Count == 2) {
                            FTConnector conn1 = lst[0], conn2 = lst[1];
                            if (term._f24ad_(conn1, conn2)) {
                                ComponentList<FTComponent> aux = term._f2ad7_();
                                // The auxiliary components from _f2ad7_ are removed first, then
                                // term itself.
                                foreach (FTComponent c in aux) Components.Remove(c);
                                Components.Remove(term);
                                return true;
                            }//if Combine
                        }//if covers the middle of a pipe segment
                    }//if in comps
                }//lock  
            } catch {
            }
            return false;
        }

        public bool _f2090_(FTComponent tri, PointD new_center, FTLine line, int _f2b0_) {
            try {
                lock (this) {//avoid accessing the components during thread execution
                    // Only a horizontal segment at index _f2b0_ is accepted. Otherwise nothing is
                    // moved.
                    if (!line._f2679_(_f2b0_).IsHorizontal) return false;
                    if (Components.Contains(tri)) {
                        List<FTConnector> lst = tri._f2ade_();
                        if (lst.Count > 1) {
                            FTConnector conn1 = null, conn2 = null;
                            // conn1 is the connector whose _f2b13_ is 4 and conn2 the one whose
                            // value is 6. If several match, the last one wins.
                            foreach (FTConnector c in lst) if (c._f2b13_() == 4) conn1 = c; else if (c._f2b13_() == 6) conn2 = c;
                            if (conn1 != null && conn2 != null && tri._f24ad_(conn1, conn2)) {
                                // The origin is set so that the extent is centred on new_center.
                                // Example: centre (100,50) with a 20x10 extent gives origin
                                // (90,45).
                                tri.GraphProps.origin = new PointD(new_center.X - tri.GraphProps.extent.Width / 2, new_center.Y - tri.GraphProps.extent.Height / 2);
                                // Each connector's own line, or the line of its connection, is
                                // refreshed with _f2697_ after the move.
                                foreach (FTConnector conn in lst) {
                                    if (conn.line != null) conn.line._f2697_();
                                    else if (conn.connection != null && conn.connection.line != null) conn.connection.line._f2697_();
                                }
                                // Both segment indices are _f2b0_, and the line's current colour,
                                // thickness and style are passed back in.
                                return line._f26a5_(this, tri, conn1, conn2, _f2b0_, _f2b0_, line.GraphProps.color, line.GraphProps.thickness, line.GraphProps.style);
                            }//DoCombine
                        }//at least one connection
                    }//if in comps
                }//lock 
            } catch {
            }
            return false;
        }

        public bool _f2101_(SharedResources.LanguageColumn _ff96_) {
            // The previous translation is kept so the method can report whether this call changed
            // it.
            string s = _f2100_;
            try {
                // _f2100_ becomes the translation keyed by _f20ff_, or null when there is no key,
                // column or entry.
                if (!string.IsNullOrEmpty(_f20ff_) && _ff96_ != null && _ff96_.Translations.ContainsKey(_f20ff_)) _f2100_ = _ff96_.Translations[_f20ff_];
                else _f2100_ = null; //no translation available
                return s != _f2100_;
            } catch {
                return false;
            }
        }

        public string description {
            get {
                // When _f20ff_ is empty the file name without extension is used. Example:
                // "Pump.ftc" becomes "Pump".
                return string.IsNullOrEmpty(_f20ff_) ? Path.GetFileNameWithoutExtension(file_name) : _f20ff_;
            }
            set {
                // The setter writes both the raw and the translated text. A later _f2101_ may then
                // replace the translated text.
                _f20ff_ = value;
                _f2100_ = value;
            }
        }

        // The caption to be used on top of the form and in selection dialogs
        public string _f2105_ {
            get {
                // Tabs are trimmed from the ends of the translated text. When _f2106_ is set it is
                // prefixed with two spaces. Example: "A1" and "Main" give "A1  Main".
                string desc = !string.IsNullOrEmpty(_f2100_) ? _f2100_.Trim(new char[] { '\t' }) : description;
                if (!string.IsNullOrEmpty(_f2106_)) desc = _f2106_ + "  " + desc;
                return desc;
            }
        }

        // The caption to be printed on a vignette, excludes file name. 
        public string _f2107_ {
            get {
                // _f2106_ alone takes priority. Otherwise the description is used, which can still
                // fall back to the file name.
                if (!string.IsNullOrEmpty(_f2106_)) return _f2106_;
                else if (!string.IsNullOrEmpty(description)) return description;
                else return "";
            }
        }

        public string password {
            get { return _f2108_; }
            set { _f2108_ = value; }
        }

        // Service part has not been specified (or is empty) and this circuit should supply it
        public bool _f2119_ {
            get {
                // True when _f110c_ is null or has zero length. The _f2128_ and _f2129_ getters
                // depend on this.
                return _f110c_ == null || _f110c_.Length == 0;
            }
        }

        public double _f1dc5_ {
            get {
                // Without a component list the value is 1.0, and the setter does nothing.
                return Components == null ? 1.0 : Components._f1dc5_;
            }
            set {
                if (Components != null) Components._f1dc5_ = value;
            }
        }

        public void _f211c_(Hashtable _f1389_) {
            // Registers this circuit under its ID, then lets attributes and components register
            // themselves with this circuit as owner. Equal keys overwrite earlier entries.
            _f1389_[ID] = this;
            if (_f2ad1_ != null) {
                foreach (FTComponent.ComponentAttribute at in _f2ad1_) at._f211c_(_f1389_, this);
            }
            if (Components != null) {
                foreach (FTComponent c in Components) c._f211c_(_f1389_, this);
            }
        }

        public Hashtable _f211c_() {
            // The table is created with _f20fc_ as its initial capacity.
            Hashtable ret = new Hashtable(_f20fc_);
            _f211c_(ret);
            return ret;
        }

        // Recompute post-process coordinates
        public void _f211d_(List<RectangleD> _f369_, SetStatusTextDelegate _f134c_, FTComponent comp) {
            try {
                // Line data is collected into _f369_ only while it holds fewer than 200
                // rectangles. The same cap applies later and across recursion.
                foreach (FTConnector conn in comp)
                    if (_f369_ != null && _f369_.Count < 200)
                        if (conn.connection != null && conn.line != null && conn.line.GraphProps.point != null) conn.line._f2681_(_f369_);
                // Evaluate post-process translations
                foreach (FTConnector conn1 in comp) {
                    FTConnector conn = conn1;
                    // Origin 0: Incoming connection, Origin 1: Dipstick
                    if (conn.connection != null && conn.line != null && conn.line.GraphProps.point != null) {
                        PointD p_ix0 = conn1._f2b1e_;
                        FTConnector dipstick = conn.connection;
                        PointD p_ix4 = dipstick._f2b1e_;

                        PointD p_ix1 = conn.line.GraphProps.point[conn.line.GraphProps.point.Count - 1];
                        // This is the offset between the two connectors' post-process positions.
                        // Example: origin X 100 with post-process X 90 gives 10, and the other
                        // end's 200 and 195 give 5, so x_diff=5.
                        double x_diff = -p_ix0.X + conn1.Origin.X - (dipstick.Origin.X - p_ix4.X);
                        double y_diff = -p_ix0.Y + conn1.Origin.Y - (dipstick.Origin.Y - p_ix4.Y);
                        // The line's last point is relative to the connector origin, so it is
                        // offset before being compared with the far connector's origin.
                        p_ix1.Offset(conn.Origin);
                        // _f2b39_ runs only when the line's end does not already land on the far
                        // connector.
                        if (!FTCompare.AlmostEqual(p_ix1, dipstick.Origin)) conn._f2b39_(conn1, x_diff, y_diff);
                    }
                }
                // This mirror pass handles lines drawn from the far connector back to this
                // component's connectors.
                foreach (FTConnector dipstick in comp) {
                    FTConnector conn = dipstick.connection;
                    // Origin 0: Incoming connection, Origin 1: Dipstick
                    if (conn != null && conn.line != null && conn.line.GraphProps.point != null) {
                        PointD p_ix0 = dipstick._f2b1e_;
                        PointD p_ix4 = conn._f2b1e_;

                        PointD p_ix1 = conn.line.GraphProps.point[conn.line.GraphProps.point.Count - 1];
                        double x_diff = -p_ix0.X + dipstick.Origin.X - (conn.Origin.X - p_ix4.X);
                        double y_diff = -p_ix0.Y + dipstick.Origin.Y - (conn.Origin.Y - p_ix4.Y);
                        p_ix1.Offset(conn.Origin);
                        if (!FTCompare.AlmostEqual(p_ix1, dipstick.Origin)) conn._f2b39_(dipstick, x_diff, y_diff);
                    }
                }
                // Each connected line is refreshed, routed with _f2b57_ around boxes from _f249a_,
                // and refreshed again. owner_id is 0 when _f2a23_ is null.
                foreach (FTConnector conn in comp)
                    if (conn.connection != null && conn.line != null && conn.line.GraphProps.point != null) {
                        conn.line._f2697_();
                        long owner_id = comp._f2a23_ == null ? 0 : comp._f2a23_.ID;
                        List<RectangleD> boxes = _f249a_(conn, false, false, owner_id);
                        conn._f2b57_(_f134c_, boxes);
                        conn.line._f2697_();
                        if (_f369_ != null && _f369_.Count < 200) conn.line._f2681_(_f369_);
                    }
                if (comp.GroupChildren != null && comp.GroupChildren.Count > 0) {
                    // Group children are processed recursively with the same list and status
                    // delegate.
                    foreach (FTComponent c in comp.GroupChildren) _f211d_(_f369_, _f134c_, c);
                }
            } catch {
            }
        }

        public string _f2122_(FTProject prj) {
            // When _f2026_ is false the circuit's own _f1108_ is used. Otherwise the tree node's
            // value is used, with the shared default when no node is found.
            if (!_f2026_) return _f1108_;
            if (prj == null || prj.ProjectTree == null) return SharedResources._f1108_;
            FTTreeNode node = prj.ProjectTree._f18f1_(this);
            if (node == null) return SharedResources._f1108_;
            return node._f3267_;
        }

        public bool _f2123_(FTProject prj) {
            if (!_f2026_) return _f1109_;
            if (prj == null || prj.ProjectTree == null) return SharedResources._f1109_;
            FTTreeNode node = prj.ProjectTree._f18f1_(this);
            if (node == null) return SharedResources._f1109_;
            return node._f3268_;
        }

        /// <summary>
        /// _e16b_ maps to fluidic and Electric to electric. Every other system gets the third code.
        /// </summary>
        public string _f2124_(FTProject prj, FTComponent.DesignatingSystem system) {
            DesignationFormat df = GetDesignationFormat(prj);
            if (system == FTComponent.DesignatingSystem._e16b_) return df.fluidic;
            if (system == FTComponent.DesignatingSystem.Electric) return df.electric;
            else return df._f2616_;
        }

        public FTTreeNode _f2125_(FTProject prj) {
            if (!_f2025_.inherit) return null;
            if (prj == null || prj.ProjectTree == null) return null;
            FTTreeNode node = prj.ProjectTree._f18f1_(this);
            if (node == null) return null;
            return node._f3270_();
        }

        public DesignationFormat GetDesignationFormat(FTProject prj) {
            // A non-inheriting circuit returns its own format. Without a project or node, a new
            // DesignationFormat(true) is returned.
            if (!_f2025_.inherit) return _f2025_;
            else if (prj == null || prj.ProjectTree == null) return new DesignationFormat(true);
            FTTreeNode node = prj.ProjectTree._f18f1_(this);
            if (node == null) return new DesignationFormat(true);
            return node._f3269_;
        }

        public FTTreeNode _f2127_(FTProject prj) {
            if (!_f2026_) return null; // Ignore designators from node
            if (prj == null || prj.ProjectTree == null) return null;
            FTTreeNode node = prj.ProjectTree._f18f1_(this);
            if (node == null) return null;
            return node._f3271_();
        }

        public string _f2128_(FTProject prj) {
            // If _f110c_ has content, _f110e_ is returned unchanged even when null. Otherwise the
            // value comes from the tree node or SharedResources.
            if (_f110e_ != null || !_f2119_) return _f110e_;// User has specified it or nothing to be returned
            if (prj == null || prj.ProjectTree == null) {
                if (!_f2119_) return "";
                else return SharedResources._f2586_;
            }
            FTTreeNode node = prj.ProjectTree._f18f1_(this);
            if (node == null) {
                if (!_f2119_) return "";
                else return SharedResources._f2586_;
            }
            return node._f326b_();
        }

        public string _f2129_(FTProject prj) {
            // Same rule as above, applied to _f110d_ with its own node value and shared default.
            if (_f110d_ != null || !_f2119_) return _f110d_;// User has specified it or nothing to be returned
            if (prj == null || prj.ProjectTree == null) {
                if (!_f2119_) return "";
                else return SharedResources._f2585_;
            }
            FTTreeNode node = prj.ProjectTree._f18f1_(this);
            if (node == null) {
                if (!_f2119_) return "";
                else return SharedResources._f2585_;
            }
            return node._f326c_();
        }

        public string _f212a_(FTProject prj) {
            // Any non-null _f110c_ wins, including an empty string.
            if (_f110c_ != null) return _f110c_;// User has specified it
            if (prj == null || prj.ProjectTree == null) return SharedResources._f2584_;
            FTTreeNode node = prj.ProjectTree._f18f1_(this);
            if (node == null) return SharedResources._f2584_;
            return node._f326d_();
        }

        public double _f212b_(FTProject prj) {
            // When _f211b_ is false, or there is no tree or node, the circuit's own basic unit is
            // used.
            if (!_f211b_ || prj == null || prj.ProjectTree == null) return _f1dc5_;
            FTTreeNode node = prj.ProjectTree._f18f1_(this);
            if (node == null) return _f1dc5_;
            return node._f326e_();
        }

        public string _f212c_(FTProject prj) {
            // The three code getters return the circuit's own code, then the node's, and null
            // otherwise. _f205d_ uses them as base codes.
            if (_f667_ != null) return _f667_;
            if (prj == null || prj.ProjectTree == null) return null;
            FTTreeNode node = prj.ProjectTree._f18f1_(this);
            if (node == null) return null;
            return node._f3272_();
        }

        public string _f212d_(FTProject prj) {
            if (_f669_ != null) return _f669_;
            if (prj == null || prj.ProjectTree == null) return null;
            FTTreeNode node = prj.ProjectTree._f18f1_(this);
            if (node == null) return null;
            return node._f3273_();
        }

        public string _f212e_(FTProject prj) {
            if (_f668_ != null) return _f668_;
            if (prj == null || prj.ProjectTree == null) return null;
            FTTreeNode node = prj.ProjectTree._f18f1_(this);
            if (node == null) return null;
            return node._f3274_();
        }

        public static bool _f212f_(ComponentList<FTComponent> comps, double new_basic_unit) {
            double old = comps._f1dc5_;
            if (comps != null && !FTCompare.AlmostEqual(new_basic_unit, old)) {
                // Example: changing the unit from 5 to 10 gives a ratio of 2, which scales
                // graphics of layer > 0 components. Layer-0 components are left alone.
                double ratio = new_basic_unit / old;
                foreach (FTComponent c in comps) if (c.GraphProps.layer > 0) {
                        c.GraphProps._f2748_(ratio, false, true);
                        c._f208a_();
                    }
                comps._f1dc5_ = new_basic_unit;
                return true;
            } else return false;
        }

        public bool _f212f_(double new_basic_unit) {
            // When Components is null the setter ignores the value, so the unit stays 1.0 even
            // though true is returned.
            if (!FTCompare.AlmostEqual(new_basic_unit, this._f1dc5_)) {
                if (Components != null) _f212f_(Components, new_basic_unit);
                this._f1dc5_ = new_basic_unit;
                return true;
            } else return false;
        }

        public void _f6e3_(List<FTFileIO.CatalogArticle> _ff7d_, string lang) {
            if (_ff7d_ != null) {
                // A null article list leaves the components and the changed flag untouched.
                _f2131_(Components, _ff7d_, lang, null);
                SetChangedFlag();
            }
        }

    }//FTCircuit  
}//FTLib 
