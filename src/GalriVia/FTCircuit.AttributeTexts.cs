/*
 * Keeps the derived texts of a circuit in step with its content. One pass walks wire lines,
 * resolves each end to the connectors it really reaches, and stores ids, designations and labels
 * on the wire, falling back on stored labels resolved through the reference table. Another pass
 * repairs circuit links and connector pairings and queues connectors that specification
 * requirements expect. The attribute pass recomputes linked text lines, and placeholder templates
 * turn designation, page and grid data into labels. All passes share an id-to-object map that also
 * holds each object's circuit under the negated id, stop when a BackgroundWorker asks to cancel,
 * and swallow exceptions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;


using System.Text.RegularExpressions;

namespace GalriVia
{
    public partial class FTCircuit
    {
        /// <summary>
        /// Returns the list it was given unchanged; the real output is the wire fields and _f69_.
        /// _f69_ is set true whenever a stored target id changes and is never cleared here, so
        /// callers must reset it. Cancellation or any exception ends the pass early, and the wires
        /// already processed keep their updates.
        /// </summary>
        public static FTCircuit.ComponentList<FTComponent> _f2401_(FTCircuit.ComponentList<FTComponent> comps, FTCircuit circ, FTProject prj, Hashtable _f1389_, Hashtable references, FTLine[] wire_lines, PageDivisionData _f171_, ref bool _f69_, BackgroundWorker _f2380_)
        {
            try
            {
                // One dictionary is reused and cleared per line so its capacity is allocated once.
                Dictionary<long, List<FTConnector>> conns_to_conns = new Dictionary<long, List<FTConnector>>(comps.Count);
                foreach (FTLine line in wire_lines) {
                    if (_f2380_ != null && _f2380_.CancellationPending) return comps;
                    conns_to_conns.Clear();
                    List<FTConnector> line_conns = new List<FTConnector>(2);
                    FTConnector conn = line.connector;
                    line_conns.Add(conn);
                    line_conns.Add(conn.connection);

                    int side = 0;
                    // A flipped wire starts at side -1, so the loop's first pass takes the start
                    // branch and the second pass (side 0) the end branch; otherwise the connector
                    // is the end side and its partner the start side.
                    if (line.Wire._f1d71_) side = -1;

                    foreach (FTConnector side_conn in line_conns)
                    {
                        List<FTConnector> targets;
                        // Only components of this one type are looked through to find the
                        // connectors really reached; any other component is its own single target.
                        if (side_conn.component.objectType != FTObject.ObjectType._e133_)
                            targets = new List<FTConnector>(1) { side_conn };
                        else
                        {
                            Dictionary<string, bool> messages = new Dictionary<string, bool>();
                            Dictionary<string, List<FTComponent>> specs_by_class = new Dictionary<string, List<FTComponent>>();
                            // The spec map is rebuilt from every component of the circuit for each
                            // such side. Components are grouped by the string _f2650_ returns for
                            // FTConst._f2f92_, and components with an empty value are left out.
                            FTComponent[] circ_comps = circ._f104d_(FTObject.MediumType.NA, false, -1, prj);
                            if (circ_comps != null)
                                foreach (FTComponent spec_comp in circ_comps)
                                {
                                    string spec_class = spec_comp._f2650_(FTConst._f2f92_);
                                    if (!String.IsNullOrEmpty(spec_class))
                                    {
                                        List<FTComponent> dspec_list = null;
                                        if (specs_by_class.ContainsKey(spec_class)) dspec_list = specs_by_class[spec_class]; else specs_by_class.Add(spec_class, dspec_list = new List<FTComponent>(1));
                                        dspec_list.Add(spec_comp);
                                    }
                                }

                            // Resolution starts from the partner connector inside the
                            // looked-through component; conns_to_conns, cleared once per line, is
                            // shared by both sides of that line.
                            targets = _f229d_(side_conn.connection, conns_to_conns, messages, specs_by_class, null, false, false, false, true);
                        }

                        if (targets.Count > 0)
                        {
                            // Direction is only decided when neither end label exists yet: the
                            // wire is flipped when the connector lies below or right of its
                            // partner along the dominant axis.
                            if (line.Wire._f2633_ == null && line.Wire._f2639_ == null)
                                if (Math.Abs(line.connector.Center.Y - line.connector.connection.Center.Y) > Math.Abs(line.connector.Center.X - line.connector.connection.Center.X))
                                {
                                    // When the direction flips during the first pass, side drops
                                    // to -1, so this pass stores start data and the partner's
                                    // pass, at side 0, stores end data. A flip found on the second
                                    // pass only sets the flag.
                                    if (line.connector.Center.Y > line.connector.connection.Center.Y) { if (!line.Wire._f1d71_ && side == 0) side = -1; line.Wire._f1d71_ = true; }
                                }
                                else
                                { if (line.connector.Center.X > line.connector.connection.Center.X) { if (!line.Wire._f1d71_ && side == 0) side = -1; line.Wire._f1d71_ = true; } }

                            // Side 0 fills the end fields (_f263a_, _f2636_, _f2635_, _f2639_); -1
                            // or 1 fills the matching start fields.
                            if (side == 0)
                            {
                                // The stored id array is reused when its length matches, and each
                                // differing id sets the changed flag, so an unchanged wire reports
                                // no change.
                                if (line.Wire._f263a_ == null || line.Wire._f263a_.Length != targets.Count) line.Wire._f263a_ = new long[targets.Count];
                                FTConnector end_con = null;
                                for (int i = 0; i < line.Wire._f263a_.Length; i++)
                                {
                                    if (line.Wire._f263a_[i] != targets[i].ID)
                                    {
                                        _f69_ = true;
                                        line.Wire._f263a_[i] = targets[i].ID;
                                    }
                                    // The previously chosen end id is kept when it is still among
                                    // the targets; for example, targets 5 and 7 with stored end 7
                                    // keep 7.
                                    if (line.Wire._f2636_ == targets[i].ID) end_con = targets[i];
                                }

                                // With a single target it is always taken as the end, whatever id
                                // was stored before.
                                if (targets.Count == 1) end_con = targets[0];

                                // Otherwise the stored end label is resolved again through the
                                // references, preferring a connector that is among the targets.
                                if (end_con == null && !String.IsNullOrEmpty(line.Wire._f2639_))
                                    end_con = _f2404_(_f1389_, references, line.Wire._f2639_, targets);

                                if (end_con != null)
                                {
                                    line.Wire._f2636_ = end_con.ID;
                                    line.Wire._f2635_ = end_con.designation;

                                    // A terminal's own designation replaces the connector
                                    // designation when it is set.
                                    if (end_con.component.objectType == FTObject.ObjectType.Terminal && end_con.component.Terminal != null && !String.IsNullOrEmpty(end_con.component.Terminal.designation))
                                        line.Wire._f2635_ = end_con.component.Terminal.designation;

                                    // The circuit owning a connector is stored under the negated
                                    // connector id.
                                    if (_f1389_.ContainsKey(-end_con.ID) && _f1389_[-end_con.ID] is FTCircuit)
                                    {
                                        FTCircuit end_circ = (FTCircuit)_f1389_[-end_con.ID];

                                        // An end in another circuit gets a full path label. An end
                                        // in this circuit uses "O" + component id + "." + _f2b08_;
                                        // for example, component id 12 and _f2b08_ 3 give "O12.3".
                                        if (end_circ != circ)
                                            line.Wire._f2639_ = _f2403_(prj, end_con, end_circ);
                                        else
                                            line.Wire._f2639_ = "O" + end_con.component.ID + "." + end_con._f2b08_;

                                        // Both values come from the circuit that owns the end
                                        // connector, not from circ.
                                        line.Wire._f2637_ = _f2249_(end_con.component, end_circ.PageDivision);
                                        line.Wire._f2638_ = end_circ._f2107_;
                                    }
                                }
                            }
                            else
                            {
                                // Mirrors the end branch for the start fields: _f2634_ holds the
                                // ids, _f2630_ the chosen id, _f262f_ the designation and _f2633_
                                // the label.
                                if (line.Wire._f2634_ == null || line.Wire._f2634_.Length != targets.Count) line.Wire._f2634_ = new long[targets.Count];
                                FTConnector start_con = null;
                                for (int i = 0; i < line.Wire._f2634_.Length; i++)
                                {
                                    if (line.Wire._f2634_[i] != targets[i].ID)
                                    {
                                        _f69_ = true;
                                        line.Wire._f2634_[i] = targets[i].ID;
                                    }
                                    if (line.Wire._f2630_ == targets[i].ID) start_con = targets[i];
                                }

                                if (targets.Count == 1) start_con = targets[0];

                                if (start_con == null && !String.IsNullOrEmpty(line.Wire._f2633_))
                                    start_con = _f2404_(_f1389_, references, line.Wire._f2633_, targets);

                                if (start_con != null)
                                {
                                    line.Wire._f2630_ = start_con.ID;
                                    line.Wire._f262f_ = start_con.designation;

                                    if (start_con.component.objectType == FTObject.ObjectType.Terminal && start_con.component.Terminal != null && !String.IsNullOrEmpty(start_con.component.Terminal.designation))
                                        line.Wire._f262f_ = start_con.component.Terminal.designation;

                                    if (_f1389_.ContainsKey(-start_con.ID) && _f1389_[-start_con.ID] is FTCircuit)
                                    {
                                        FTCircuit start_circ = (FTCircuit)_f1389_[-start_con.ID];

                                        if (start_circ != circ)
                                            line.Wire._f2633_ = _f2403_(prj, start_con, start_circ);
                                        else
                                            line.Wire._f2633_ = "O" + start_con.component.ID + "." + start_con._f2b08_;

                                        line.Wire._f2631_ = _f2249_(start_con.component, start_circ.PageDivision);
                                        line.Wire._f2632_ = start_circ._f2107_;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // No reachable target clears this side's ids and designation.
                            if (side == 0)
                            {
                                // Only ids and designation are cleared. The label and chosen id
                                // stay, so a later pass can still resolve the stored label at the
                                // fallback step.
                                line.Wire._f263a_ = null;
                                line.Wire._f2635_ = null;
                            }
                            else
                            {
                                line.Wire._f2634_ = null;
                                line.Wire._f262f_ = null;
                            }
                        }

                        // Runs after either branch, so the second connector always gets the next
                        // side value.
                        side++;
                    }
                }
            }
            catch { }

            return comps;
        }

        /// <summary>
        /// Builds a cross-circuit label for connector tcon in circuit _f1cef_, or returns null when
        /// prj is null or building fails. For example, a non-terminal connector "3" on "K1" gives
        /// path + ".K1.3" + separator, while a terminal gives path + ".K1" + separator + "." +
        /// _f2b08_.
        /// </summary>
        public static string _f2403_(FTProject prj, FTConnector tcon, FTCircuit _f1cef_)
        {
            try
            {
                if (prj != null)
                {
                    // Label shape is circuit path "." component designation, then connector
                    // designation only for non-terminal connectors that have one, then the
                    // separator, then the connector key for the other cases.
                    string tpn = prj.ProjectTree._f327a_(_f1cef_) + "." + tcon.component.designation;
                    if (tcon.component.Terminal == null && !String.IsNullOrEmpty(tcon.designation))
                        tpn += "." + tcon.designation;

                    tpn += FTConst._f2f84_;

                    if (tcon.component.Terminal != null || String.IsNullOrEmpty(tcon.designation))
                        tpn += "." + tcon._f2b08_;

                    return tpn;
                }
            }
            catch { }

            return null;
        }

        /// <summary>
        /// Maps a stored label _f2295_ to a connector through the references table (label to a list
        /// of object references) and the object map, preferring candidates in _f220b_. Returns null
        /// when nothing matches or on any exception.
        /// </summary>
        private static FTConnector _f2404_(Hashtable _f1389_, Hashtable references, string _f2295_, List<FTConnector> _f220b_)
        {
            FTConnector result = null;
            try
            {
                // A missing key gives null from the Hashtable indexer rather than an exception,
                // which leads into the prefix retry.
                List<FTObject.ObjectReference> refs_to_conn = (List<FTObject.ObjectReference>)references[_f2295_];
                // A key not found as a whole is retried as a prefix ending in the separator plus a
                // connector designation after it; the "+ 1" skips one more character after the
                // separator, e.g. "X" + sep + ".3" yields designation "3".
                if (refs_to_conn == null && !_f2295_.EndsWith(FTConst._f2f84_) && _f2295_.Contains(FTConst._f2f84_))
                {
                    int idx = _f2295_.IndexOf(FTConst._f2f84_);
                    // tpn keeps everything up to and including the first separator, the form
                    // _f2403_ writes before "." + _f2b08_ for terminals or connectors without a
                    // designation.
                    string tpn = _f2295_.Substring(0, idx + FTConst._f2f84_.Length);
                    string cdsgn = _f2295_.Substring(idx + FTConst._f2f84_.Length + 1);

                    refs_to_conn = (List<FTObject.ObjectReference>)references[tpn];
                    if (refs_to_conn != null && refs_to_conn.Count > 0)
                    {
                        // The first component reference whose component yields a connector for
                        // cdsgn wins; references to other object types are skipped.
                        foreach (FTObject.ObjectReference entry in refs_to_conn)
                            if (_f1389_.ContainsKey(entry._f4fb_) && _f1389_[entry._f4fb_] is FTComponent)
                            {
                                FTComponent comp = (FTComponent)_f1389_[entry._f4fb_];
                                result = comp._f2ae4_(cdsgn);
                                if (result != null)
                                    break;
                            }
                    }
                }
                else if (refs_to_conn != null && refs_to_conn.Count > 0)
                {
                    // A connector that is also among the current targets wins; otherwise the first
                    // connector known for the reference is taken.
                    if (_f220b_ != null)
                        foreach (FTObject.ObjectReference entry in refs_to_conn)
                            if (_f1389_.ContainsKey(entry._f4fb_) && _f1389_[entry._f4fb_] is FTConnector && _f220b_.Contains((FTConnector)_f1389_[entry._f4fb_]))
                            {
                                result = (FTConnector)_f1389_[entry._f4fb_];
                                return result;
                            }

                    // In this fallback scan, the order of refs_to_conn decides which connector is
                    // chosen.
                    foreach (FTObject.ObjectReference entry in refs_to_conn)
                        if (_f1389_.ContainsKey(entry._f4fb_) && _f1389_[entry._f4fb_] is FTConnector)
                        {
                            result = (FTConnector)_f1389_[entry._f4fb_];
                            break;
                        }
                }
            }
            catch { result = null; }

            return result;
        }

        /// <summary>
        /// Returns true when any link, pairing or queue entry changed. New link ids and names are
        /// written into the circuits of the project tree, and queued connector ids are appended to
        /// related_comps_to_be_added, which must be non-null. Cancellation returns false even when
        /// changes were already made.
        /// </summary>
        public static bool _f2405_(Dictionary<string, _c1a0_> specs, FTCircuit.ComponentList<FTComponent> comps, FTCircuit ref_circ, List<long> related_comps_to_be_added, FTProject prj, FTObject._c127_ references, FTProject._c1cd_ ref_tree, Hashtable _f1389_, BackgroundWorker _f2380_)
        {
            bool changed = false;

            // Circuits with this flag set are never processed and always report no change.
            if (ref_circ._f2009_) return false;

            try
            {
                if (prj != null && prj.ProjectTree != null)
                {
                    // References and object map are collected here only when the caller passed
                    // none.
                    if (references == null || _f1389_ == null)
                    {
                        // The collected tree and references go into the parameter copies only, so
                        // the caller's variables stay unchanged.
                        prj.CollectReferences(ref_circ, out ref_tree, out references, true, true, true, true, true, false, false);
                        _f1389_ = prj._f211c_(ref_circ);
                    }

                    // Records connector ids already handled as links. A connector shared by
                    // several link circuits is processed only for the first, and the requirement
                    // scan below skips these connectors.
                    Dictionary<long, FTCircuit> checked_obj = new Dictionary<long, FTCircuit>();
                    FTTreeNode tree = prj.ProjectTree._f328c_();
                    if (tree != null)
                        foreach (FTCircuit link_circ in tree)
                        {
                            if (_f2380_ != null && _f2380_.CancellationPending) return false;

                            // The name before any update decides, at the end of the loop body,
                            // whether an unresolved link still changed.
                            string prev_link = link_circ._f2007_;

                            // A link whose target id is missing or not a component or connector is
                            // re-resolved by its stored name plus separator.
                            if (link_circ._f2006_ < 1 || !_f1389_.ContainsKey(link_circ._f2006_) || !(_f1389_[link_circ._f2006_] is FTComponent || _f1389_[link_circ._f2006_] is FTConnector))
                            {
                                if (!String.IsNullOrEmpty(link_circ._f2007_))
                                {
                                    List<FTObject.ObjectReference> refs_to_comp = (List<FTObject.ObjectReference>)references[link_circ._f2007_ + FTConst._f2f84_];
                                    if (refs_to_comp != null && refs_to_comp.Count > 0)
                                    {
                                        foreach (FTObject.ObjectReference entry in refs_to_comp)
                                            if (_f1389_.ContainsKey(entry._f4fb_) && _f1389_[entry._f4fb_] is FTComponent)
                                            {
                                                FTComponent ref_comp = (FTComponent)_f1389_[entry._f4fb_];
                                                if (ref_comp != null)
                                                {
                                                    // With a connector name on the link, the id points
                                                    // at that connector; otherwise it points at the
                                                    // component. Only the first component reference
                                                    // found is used.
                                                    if (!String.IsNullOrEmpty(link_circ._f2008_))
                                                    {
                                                        FTConnector ref_conn = ref_comp._f2ae4_(link_circ._f2008_);
                                                        // The connector named on the link is missing, so the
                                                        // id stays unresolved.
                                                        if (ref_conn == null) break;
                                                        link_circ._f2006_ = ref_conn.ID;
                                                    }
                                                    else
                                                        link_circ._f2006_ = ref_comp.ID;

                                                    break;
                                                }
                                            }
                                    }
                                }
                            }

                            // At this point _f2006_ holds a component or connector id when it
                            // could be resolved; an id missing from the map resets the link to 0.
                            if (link_circ._f2006_ > 0 && _f1389_.ContainsKey(link_circ._f2006_))
                            {
                                string design = null;
                                if (_f1389_[link_circ._f2006_] is FTComponent)
                                {
                                    FTComponent comp = (FTComponent)_f1389_[link_circ._f2006_];
                                    design = comp.designation;

                                    // A component link refreshes its description and name when the
                                    // name is empty or the designation changed. _f241f_ prefixes
                                    // the name with the component's circuit path only when that
                                    // circuit differs from the link circuit.
                                    if (String.IsNullOrEmpty(link_circ._f2007_) || link_circ.description != design)
                                    {
                                        link_circ.description = design;
                                        FTCircuit c_circ = (FTCircuit)_f1389_[-comp.ID];
                                        link_circ._f2007_ = _f241f_(link_circ, prj, comp, c_circ, design);
                                        changed = true;

                                        // _f215d_ is set inside a lock on the link circuit, the
                                        // same lock every flag update in this method takes.
                                        lock (link_circ)
                                        {
                                            link_circ._f215d_ = true;
                                        }
                                    }
                                }
                                else if (_f1389_[link_circ._f2006_] is FTConnector && !checked_obj.ContainsKey(link_circ._f2006_))
                                {
                                    checked_obj.Add(link_circ._f2006_, link_circ);
                                    FTConnector tcon = (FTConnector)_f1389_[link_circ._f2006_];

                                    // A connector that already links to another existing object
                                    // drops the circuit link.
                                    if (tcon._f2b00_ != null && tcon._f2b00_._f82_ > 0 && _f1389_.ContainsKey(tcon._f2b00_._f82_))
                                    {
                                        link_circ._f2006_ = 0;
                                    }
                                    else
                                    {
                                        FTComponent comp = tcon.component;
                                        design = tcon.designation;
                                        
                                        if (!String.IsNullOrEmpty(comp.designation) && !String.IsNullOrEmpty(design) && design.StartsWith(comp.designation))
                                        {
                                            string new_design = design.Substring(comp.designation.Length);
                                            // A connector designation that repeats the component
                                            // designation is shortened to the part after the first
                                            // separator character, e.g. "K1.3" under "K1" becomes
                                            // "3"; the shortened value is written back to the
                                            // connector.
                                            if (new_design.IndexOfAny(".-:_,;*+/\\|".ToCharArray()) == 0)
                                            {
                                                new_design = new_design.TrimStart(".-:_,;*+/\\|".ToCharArray());
                                                // A remainder made only of separators, such as "K1."
                                                // under "K1", trims to nothing and leaves the
                                                // designation unchanged.
                                                if (new_design.Length > 0) tcon.designation = design = new_design;
                                            }
                                        }

                                        // The description becomes component designation + "." +
                                        // connector designation, for example "K1.3", while the
                                        // name built by _f241f_ uses the component designation
                                        // only.
                                        if (String.IsNullOrEmpty(link_circ._f2007_) || link_circ.description != comp.designation + "." + design)
                                        {
                                            FTCircuit c_circ = (FTCircuit)_f1389_[-comp.ID];
                                            link_circ.description = comp.designation + "." + design;
                                            link_circ._f2007_ = _f241f_(link_circ, prj, comp, c_circ, comp.designation);
                                            changed = true;

                                            lock (link_circ)
                                            {
                                                // Connector links also call SetChangedFlag, which
                                                // component links do not.
                                                link_circ.SetChangedFlag();
                                                link_circ._f215d_ = true;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                                link_circ._f2006_ = 0;

                            // A link that stays unresolved but whose name changed still counts as
                            // a change.
                            if (link_circ._f2006_ < 1 && prev_link != link_circ._f2007_)
                            {
                                lock (link_circ)
                                {
                                    changed = true;
                                    link_circ._f215d_ = true;
                                }
                            }
                        }

                    foreach (FTComponent comp in comps)
                    {
                        if (_f2380_ != null && _f2380_.CancellationPending) return false;

                        // A connector whose _f2aeb_ points at another connector is checked against
                        // that connector's _f82_. The partner's circuit, when it differs from
                        // ref_circ, is marked changed whether or not the pairing is cleared.
                        foreach (FTConnector tcon in comp)
                            if (tcon._f2b00_ != null && tcon._f2b00_._f2aeb_ > 0 && _f1389_.ContainsKey(tcon._f2b00_._f2aeb_) && _f1389_[tcon._f2b00_._f2aeb_] is FTConnector)
                            {
                                FTConnector tcon_b = (FTConnector)_f1389_[tcon._f2b00_._f2aeb_];
                                if (tcon_b._f2b00_ != null)
                                {
                                    try
                                    {
                                        // A missing entry makes c_circ null and the call throw,
                                        // and a non-circuit entry fails the cast; the inner catch
                                        // ignores both, so the pairing check below still runs.
                                        FTCircuit c_circ = (FTCircuit)_f1389_[-tcon._f2b00_._f2aeb_];
                                        if (c_circ != ref_circ)
                                            c_circ.SetChangedFlag();
                                    }
                                    catch { }

                                    // A back-reference that points at this connector is cleared so
                                    // only one side holds the pairing.
                                    if (tcon_b._f2b00_._f82_ == tcon.ID)
                                    {
                                        tcon._f2b00_._f2aeb_ = 0;
                                        changed = true;
                                    }
                                }
                            }
                    }
                    // Third pass: each component whose upper-cased symbol name has a specification
                    // is checked for connectors its requirements name.
                    foreach (FTComponent comp in comps)
                    {
                        if (_f2380_ != null && _f2380_.CancellationPending) return false;

                        if (comp.DKI != null && !String.IsNullOrEmpty(comp.DKI.sym_name))
                        {
                            // Spec keys must be upper case to match, while the compatibility map
                            // below is keyed with the symbol name as it is.
                            string sym_key = comp.DKI.sym_name.ToUpper();
                            if (specs.ContainsKey(sym_key))
                            {
                                _c1a0_ spec = specs[sym_key];
                                if (spec.requirements != null && spec.requirements.Count > 0)
                                {

                                    foreach (_c19d_ req in spec.requirements)
                                        if (!String.IsNullOrEmpty(req.connector))
                                        {
                                            FTConnector tcon = comp._f2ae4_(req.connector);
                                            // The requirement's connector name is also looked up
                                            // through a compatibility map keyed by symbol name and
                                            // connector.
                                            if (tcon == null && _c1a0_.CompatConnectionMapping.ContainsKey(comp.DKI.sym_name + "." + req.connector))
                                                tcon = comp._f2ae4_(_c1a0_.CompatConnectionMapping[comp.DKI.sym_name + "." + req.connector]);

                                            // A required connector is queued when its _f82_ is
                                            // below 1 or missing from the map; connectors with a
                                            // null _f2b00_ are not considered.
                                            if (tcon != null && tcon._f2b00_ != null)
                                            {
                                                if (tcon._f2b00_._f82_ < 1 || !_f1389_.ContainsKey(tcon._f2b00_._f82_))
                                                {
                                                    // Connectors already handled as circuit links are
                                                    // not queued again.
                                                    if (!checked_obj.ContainsKey(tcon.ID))
                                                    {
                                                        related_comps_to_be_added.Add(tcon.ID);
                                                        changed = true;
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
            catch { }
            return changed;
        }

        /// <summary>
        /// Fills a label template. Each bracket group holding a placeholder (%ID%, %PG%, %PN%,
        /// %CL%, %RW%, %TO%, %TC%) becomes its value wrapped in the group's own text, and a
        /// placeholder outside brackets stays as literal text. Bracket groups cannot nest, since a
        /// group may not contain "[" or "]".
        /// </summary>
        public static string _f2409_(string _f2dd8_,
                            bool _f663_, string id, string pg, string _f588_, string _f76e_, string _f32a_, string to, string tc)
        {
            try
            {
                if (_f2dd8_ != null && _f2dd8_.Length > 0)
                {
                    if (_f663_)
                    {
                        // With hidden page info, any bracket group holding %PN% or %PG% is dropped
                        // whole, brackets and surrounding text included, before the substitutions
                        // below run.
                        _f2dd8_ = Regex.Replace(_f2dd8_, "\\[[^\\[\\]]*?%PN%[^\\[\\]]*?\\]", "");
                        _f2dd8_ = Regex.Replace(_f2dd8_, "\\[[^\\[\\]]*?%PG%[^\\[\\]]*?\\]", "");
                    }

                    // Each bracket group "[pre%ID%post]" keeps its pre and post text only when the
                    // value is non-empty; with an empty value the whole group vanishes, so
                    // "[-%ID%]" gives "" for no id and "-K1" for id "K1".
                    if (id == null || id.Length < 1) _f2dd8_ = Regex.Replace(_f2dd8_, "\\[[^\\[\\]]*?%ID%[^\\[\\]]*?\\]", ""); else _f2dd8_ = Regex.Replace(_f2dd8_, "\\[(?<pre>[^\\[\\]]*?)%ID%(?<post>[^\\[\\]]*?)\\]", "${pre}" + id + "${post}");
                    // Substitutions run in the fixed order ID, PG, PN, CL, RW, TO, TC. A group
                    // with two placeholders loses its brackets at the first one, so the second
                    // stays literal; for example, "[%ID%/%PG%]" with id "K1" gives "K1/%PG%".
                    if (pg == null || pg.Length < 1) _f2dd8_ = Regex.Replace(_f2dd8_, "\\[[^\\[\\]]*?%PG%[^\\[\\]]*?\\]", ""); else _f2dd8_ = Regex.Replace(_f2dd8_, "\\[(?<pre>[^\\[\\]]*?)%PG%(?<post>[^\\[\\]]*?)\\]", "${pre}" + pg + "${post}");
                    if (_f588_ == null || _f588_.Length < 1) _f2dd8_ = Regex.Replace(_f2dd8_, "\\[[^\\[\\]]*?%PN%[^\\[\\]]*?\\]", ""); else _f2dd8_ = Regex.Replace(_f2dd8_, "\\[(?<pre>[^\\[\\]]*?)%PN%(?<post>[^\\[\\]]*?)\\]", "${pre}" + _f588_ + "${post}");
                    if (_f76e_ == null || _f76e_.Length < 1) _f2dd8_ = Regex.Replace(_f2dd8_, "\\[[^\\[\\]]*?%CL%[^\\[\\]]*?\\]", ""); else _f2dd8_ = Regex.Replace(_f2dd8_, "\\[(?<pre>[^\\[\\]]*?)%CL%(?<post>[^\\[\\]]*?)\\]", "${pre}" + _f76e_ + "${post}");
                    if (_f32a_ == null || _f32a_.Length < 1) _f2dd8_ = Regex.Replace(_f2dd8_, "\\[[^\\[\\]]*?%RW%[^\\[\\]]*?\\]", ""); else _f2dd8_ = Regex.Replace(_f2dd8_, "\\[(?<pre>[^\\[\\]]*?)%RW%(?<post>[^\\[\\]]*?)\\]", "${pre}" + _f32a_ + "${post}");
                    if (to == null || to.Length < 1) _f2dd8_ = Regex.Replace(_f2dd8_, "\\[[^\\[\\]]*?%TO%[^\\[\\]]*?\\]", ""); else _f2dd8_ = Regex.Replace(_f2dd8_, "\\[(?<pre>[^\\[\\]]*?)%TO%(?<post>[^\\[\\]]*?)\\]", "${pre}" + to + "${post}");
                    if (tc == null || tc.Length < 1) _f2dd8_ = Regex.Replace(_f2dd8_, "\\[[^\\[\\]]*?%TC%[^\\[\\]]*?\\]", ""); else _f2dd8_ = Regex.Replace(_f2dd8_, "\\[(?<pre>[^\\[\\]]*?)%TC%(?<post>[^\\[\\]]*?)\\]", "${pre}" + tc + "${post}");

                    // The template uses the two-character sequence backslash-n as a line break, so
                    // each trim removes 2 characters; "\nA\n" becomes "A".
                    while (_f2dd8_.EndsWith("\\n"))
                        _f2dd8_ = _f2dd8_.Substring(0, _f2dd8_.Length - 2);

                    // Leading line breaks are trimmed the same way, so only inner breaks remain.
                    while (_f2dd8_.StartsWith("\\n"))
                        _f2dd8_ = _f2dd8_.Substring(2);

                    return _f2dd8_;

                }
            }
            catch { }

            // On null, empty or failing templates the plain id is used, and "<?>" only when there
            // is no id either.
            if (id != null && id.Length >= 1) return id;

            return "<?>";
        }

        /// <summary>
        /// Builds the label of comp as seen from display_circ. The format comes from display_circ,
        /// and the page data come from the circuit holding comp, found directly, through _f1832_
        /// (component id to circuit) or through the project. Returns "&lt;?&gt;" when no holding
        /// circuit is found, the component has no _f56a_ text, or anything fails.
        /// </summary>
        public static string _f2409_(FTProject prj, FTCircuit display_circ, FTComponent comp, bool _f240f_, Dictionary<long, FTCircuit> _f1832_)
        {
            try
            {
                string format = display_circ._f2122_(prj);

                FTCircuit comp_circ = null;
                string to_text = null;
                string tc_text = null;
                bool hide_page = false;
                // Page hiding applies only when the component sits in the display circuit itself.
                // For components found elsewhere, hide_page stays false, and a prebuilt _f1832_ is
                // tried before the project search.
                if (display_circ.Components.Contains(comp) || display_circ._f3e2_(comp.ID) != null)
                {
                    comp_circ = display_circ;
                    if (_f240f_)
                        hide_page = display_circ._f2123_(prj);
                }
                else if (prj != null && prj.ProjectTree != null && prj.ProjectTree._f20a1_(display_circ))
                    if (_f1832_ != null && _f1832_.ContainsKey(comp.ID))
                        comp_circ = _f1832_[comp.ID];
                    else
                        prj._f3e2_(comp.ID, out comp_circ);

                if (comp_circ != null)
                {
                    // Flagged components are swapped for the result of this call before their text
                    // is read.
                    if (comp._f2a3f_) comp = comp.GetTopGroupParent();

                    if (comp._f56a_ != null)
                    {
                        // The text must split into exactly two tab-separated parts, used as column
                        // and row; any other shape gives "<?>".
                        string[] parts = comp._f56a_.Split("\t".ToCharArray());
                        if (parts.Length == 2)
                        {
                            string designation = comp.designation;
                            // For these components the designation comes from the _f2f90_
                            // attribute and the TO and TC values are filled. Otherwise both stay
                            // null and their bracket groups vanish.
                            if (comp._f26ca_)
                            {
                                designation = comp.GetAttributeValue(FTConst._f2f90_);
                                comp._f2702_(out to_text, out tc_text);
                            }

                            // The arguments map designation to %ID%, circuit description to %PG%,
                            // _f2106_ to %PN%, parts[0] to %CL% and parts[1] to %RW%; for example,
                            // _f56a_ "3\tB" gives CL "3" and RW "B".
                            return _f2409_(format, hide_page, designation, comp_circ.description, comp_circ._f2106_, parts[0], parts[1], to_text, tc_text);
                        }
                    }
                }
            }
            catch { }

            return "<?>";
        }

        /// <summary>
        /// Returns true once the collections are filled. The component-circuit map is filled only
        /// for circuits in the project tree and stays empty otherwise.
        /// </summary>
        public static bool _f240c_(FTCircuit circ, FTProject prj, out FTProject._c1cd_ ref_tree, out FTObject._c127_ references, out Hashtable _f1389_, out Dictionary<long, FTCircuit> _f1832_)
        {
            // All out values are set first so callers get empty, non-null collections even when
            // collection fails and false is returned.
            ref_tree = new FTProject._c1cd_(); references = new FTObject._c127_(); _f1389_ = new Hashtable(); _f1832_ = new Dictionary<long, FTCircuit>();
            try
            {
                // Circuits known to the project use project-wide references; others build a tree
                // from the circuit alone.
                if (prj != null && prj.ProjectTree != null && prj.ProjectTree._f20a1_(circ))
                {
                    prj.CollectReferences(circ, out ref_tree, out references, true, true, true, true, true, false, false);
                    _f1389_ = prj._f211c_(circ);
                    _f1832_ = prj.GetComponetCircuits();
                }
                else
                {
                    ref_tree = new FTProject._c1cd_(SharedResources.TransProg("~AttributeTree"), 0, null, null);
                    ref_tree = FTTreeNode.AddCircuitReferences(circ, null, "", references, ref_tree, true, true, true, true, true, true, false, false, null);
                    _f1389_ = circ._f211c_();
                }

                return true;
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Shorthand that updates all components of circ with freshly collected references and
        /// discards every result flag.
        /// </summary>
        public static void _f743_(FTCircuit circ, FTProject prj, ComponentLibrary _ff5d_)
        {
            bool changed = false;
            bool added = false;
            bool removed = false;
            bool update = true;
            FTProject._c1cd_ ref_tree = new FTProject._c1cd_();

            _f743_(circ.Components, circ, prj, null, ref_tree, null, null, _ff5d_, out changed, out added, out removed, ref update, null);
        }

        /// <summary>
        /// Same for a single component, wrapped in a one-item list built with circ's _f1dc5_.
        /// </summary>
        public static void _f743_(FTComponent comp, FTCircuit circ, FTProject prj, ComponentLibrary _ff5d_)
        {
            ComponentList<FTComponent> list = new ComponentList<FTComponent>(1, circ._f1dc5_);
            list.Add(comp);
            bool changed = false;
            bool added = false;
            bool removed = false;
            bool update = true;
            FTProject._c1cd_ ref_tree = new FTProject._c1cd_();

            _f743_(list, circ, prj, null, ref_tree, null, null, _ff5d_, out changed, out added, out removed, ref update, null);
        }

        /// <summary>
        /// Variant that lets the worker collect references itself, by passing null, and hands the
        /// flags back to the caller.
        /// </summary>
        public static ComponentList<FTComponent> _f743_(ComponentList<FTComponent> comps, FTCircuit ref_circ, FTProject prj, ComponentLibrary _ff5d_, out bool _f69_, out bool _f1253_, out bool _f1255_, ref bool _f1246_, BackgroundWorker _f2380_)
        {
            _f69_ = false;
            _f1253_ = false;
            _f1255_ = false;

            FTProject._c1cd_ ref_tree = new FTProject._c1cd_();

            return _f743_(comps, ref_circ, prj, null, ref_tree, null, null, _ff5d_, out _f69_, out _f1253_, out _f1255_, ref _f1246_, _f2380_);
        }

        /// <summary>
        /// Attribute pass: every linked text (attribute, designation and variable texts) gets its
        /// lines recomputed from its keys through the reference table, the linked object or the
        /// component's own attributes. References are collected first when none are given.
        /// </summary>
        public static ComponentList<FTComponent> _f743_(ComponentList<FTComponent> comps, FTCircuit ref_circ, FTProject prj, FTObject._c127_ references, FTProject._c1cd_ ref_tree, Hashtable _f1389_, Dictionary<long, FTCircuit> _f1832_, ComponentLibrary _ff5d_, out bool _f69_, out bool _f1253_, out bool _f1255_, ref bool _f1246_, BackgroundWorker _f2380_)
        {
            // _f1253_ and _f1255_ are only reset here, and _f1246_ is not touched. _f69_ becomes
            // true once any text box gets new lines.
            _f69_ = false;
            _f1253_ = false;
            _f1255_ = false;
            try
            {
                // A null references table triggers a fresh collection that also replaces ref_tree,
                // _f1389_ and _f1832_.
                if (references == null)
                    _f240c_(ref_circ, prj, out ref_tree, out references, out _f1389_, out _f1832_);
                // The designation format and the three ids are read once per call and reused for
                // every component.
                DesignationFormat df = ref_circ.GetDesignationFormat(prj);
                string plant_id = ref_circ._f212c_(prj);
                string circ_id = ref_circ._f212d_(prj);
                string loc_id = ref_circ._f212e_(prj);
                foreach (FTComponent comp in comps)
                {
                    if (_f2380_ != null && _f2380_.CancellationPending)
                        return comps;
                    FTComponent.ComponentGraphics.FTTextBox tb = comp.GraphProps.text_box;
                    // Components without a text box or without keys in _f276a_ are skipped, as are
                    // text types other than the four listed.
                    if (tb == null || tb._f276a_ == null || tb._f276a_.Length < 1)
                        continue;
                    if (tb.text_type != FTComponent.ComponentGraphics.FTTextBox.TextType.Attribute &&
                        tb.text_type != FTComponent.ComponentGraphics.FTTextBox.TextType._e15a_ &&
                        tb.text_type != FTComponent.ComponentGraphics.FTTextBox.TextType.Designation &&
                        tb.text_type != FTComponent.ComponentGraphics.FTTextBox.TextType.Variable)
                        continue;
                    // ids holds the linked object id per key and is passed by ref, so _f21f6_ may
                    // replace it. It is written back even when the lines did not change.
                    long[] ids = tb._f276c_;
                    string[] values = _f21f6_(references, comp, tb._f276a_, null, df, plant_id, circ_id, loc_id, ref ids);
                    if (values == null)
                        continue;
                    // Null values become empty strings, so a missing key yields an empty line
                    // rather than a null in Lines.
                    for (int i = 0; i < values.Length; i++)
                        if (values[i] == null) values[i] = "";
                    // Only a single value can be split into several lines; results with several
                    // values keep one line per key.
                    if (values.Length == 1)
                        _f241c_(comp, ref values, values[0]);
                    // Lines are replaced only when their count or any line differs, so an
                    // unchanged box keeps its graphics and does not mark the component changed.
                    bool differs = tb.Lines == null || tb.Lines.Length != values.Length;
                    for (int i = 0; !differs && i < values.Length; i++)
                        if (tb.Lines[i] != values[i]) differs = true;
                    tb._f276c_ = ids;
                    if (differs)
                    {
                        tb.Lines = values;
                        comp.GraphProps._f2740_();
                        comp.changed = true;
                        _f69_ = true;
                    }
                }
            }
            catch { }
            return comps;
        }

        /// <summary>
        /// Returns true when the text was split. The ref array is replaced by the lines, and the
        /// box's key and id arrays are rebuilt from their first entries, so the box must already
        /// hold at least one of each.
        /// </summary>
        private static bool _f241c_(FTComponent comp, ref string[] _f2417_, string _f2741_)
        {
            try
            {
                // Text with a literal backslash-n, or an existing multi-line box, is split into
                // lines and every line gets the first line's style and value, so the arrays keep
                // the same length as the lines.
                if (_f2741_.Contains(@"\n") || _f2417_.Length > 1)
                {
                    // For example, "A\nB" written with a literal backslash-n becomes the lines "A"
                    // and "B", both with the first style and the first id.
                    string text = _f2741_.Replace(@"\n", "\n");
                    string[] lines = text.Split("\n".ToCharArray());
                    _f2417_ = lines;

                    string first_style = comp.GraphProps.text_box._f276a_[0];

                    string[] styles = new string[lines.Length];
                    for (int i = 0; i < lines.Length; i++)
                        styles[i] = first_style;

                    comp.GraphProps.text_box._f276a_ = styles;

                    long first_value = comp.GraphProps.text_box._f276c_[0];

                    long[] values = new long[lines.Length];
                    for (int i = 0; i < lines.Length; i++)
                        values[i] = first_value;

                    comp.GraphProps.text_box._f276c_ = values;

                    return true;
                }
            }
            catch { }

            return false;
        }

        private static string _f241f_(FTCircuit ref_circ, FTProject prj, FTComponent c, FTCircuit c_circ, string _f8de_)
        {
            // Only a component in another circuit gets that circuit's path prefixed.
            if (c_circ == null || c_circ == ref_circ) return _f8de_;

            // For example, designation "K1" of a component whose circuit path is P, seen from
            // another circuit, gives "P.K1".
            return prj.ProjectTree._f327a_(c_circ) + "." + _f8de_;
        }

        /// <summary>
        /// Returns comps after updating extents, or null when cancelled. Cancellation is checked
        /// after each component, so the current component is always finished first.
        /// </summary>
        public static ComponentList<FTComponent> _f2420_(ComponentList<FTComponent> comps, BackgroundWorker _f2380_)
        {
            foreach (FTComponent comp in comps)
            {
                // These components are refreshed first so the extents computed in the second pass
                // use the updated data.
                if (comp.objectType == FTObject.ObjectType._e134_ && comp.GroupChildren != null)
                    comp._f2a49_();

                // Cancellation returns null instead of the list, so callers can tell a partial
                // run.
                if (_f2380_ != null && _f2380_.CancellationPending) return null;
            }

            FTComponent.ComponentGraphics.GraphicsLayer._c12f_ ice = new FTComponent.ComponentGraphics.GraphicsLayer._c12f_(true, true, true, true, true, true, true);
            foreach (FTComponent comp in comps)
            {
                // The extent is recomputed with all seven options set.
                comp.GraphProps._f2753_(comp.GraphProps.GetRealExtent(ice));

                if (_f2380_ != null && _f2380_.CancellationPending) return null;
            }

            return comps;
        }

        private static bool _f2422_(double p1, double p2, double q1, double q2)
        {
            // Sorting a two-element array only orders the pair; for example, (10, 0) gives pmin 0
            // and pmax 10.
            double[] ord1 = new double[] { p1, p2 };
            Array.Sort(ord1);
            double pmin = ord1[0];
            double pmax = ord1[1];

            double[] ord2 = new double[] { q1, q2 };
            Array.Sort(ord2);
            double qmin = ord2[0];
            double qmax = ord2[1];

            // Both spans are normalised so either end may come first; spans count as overlapping
            // only when they share more than 3 units beyond touching, e.g. [0,10] and [7,20]
            // overlap by exactly 3 and return false, while [0,10] and [6,20] return true.
            if (pmax <= qmin + 3 || pmin >= qmax - 3) return false;

            return true;
        }
    }

}
