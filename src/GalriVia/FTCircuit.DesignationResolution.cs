/*
 * Relates circuit components through their connectors. CollectCables groups cables under the
 * component their Cable._f2a90_ names. _f104d_ lists _e133_ components with _f26ca_ set, filtered
 * by medium type and optionally by an unshared _f2650_(FTConst._f2f92_) value. _f228a_ uses that
 * list to group components by value into a potentials map, then calls FindTerminals for each
 * connector of each terminal at five levels and writes the sorted positions it reaches into
 * Terminal._f2a85_. ResolveSwitchingElements fills switching element tables from
 * SharedResources.SymbolSpecification. _f229d_ and PropagateConnections walk connections, keeping
 * results and visited tables that the caller supplies and shares across the recursion.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using GalriVia;
using System.Text;

namespace GalriVia
{
    public partial class FTCircuit
    {
        #region private vars


        #endregion[private vars]

        #region helper public functions
        //Get cable components
        private static void CollectCables(FTComponent[] cbls, FTComponent[] components,
            Hashtable table, Hashtable cables, DesignationFormat format, string prefix,
            string infix, string suffix, BackgroundWorker worker)
        {
            // Any exception ends the pass silently, and groups already written to cables stay as
            // they are.
            try
            {
                // Only entries of cbls that are cables, have a Cable object and have _f2a8f_ set
                // are grouped; components is searched for each one's source.
                foreach (FTComponent c in cbls)
                {
                    // -1 marks "no source found". Only a positive ID is grouped, so a component
                    // with ID 0 is treated the same as no match.
                    long source_id = -1;
                    if (c.objectType == FTObject.ObjectType.Cable && c.Cable != null && c.Cable._f2a8f_)
                    {
                        // Cancellation is checked once per qualifying cable, and returning here
                        // leaves cables partly filled.
                        if (worker != null && worker.CancellationPending) return;
                        //try to find cable source component
                        if (c.Cable._f2a90_ != null)
                            foreach (FTComponent f1 in components)
                            {
                                // Only entries of ObjectType.Component can be a cable's source.
                                if (f1.objectType != FTObject.ObjectType.Component) continue;
                                // A component matches if its computed _f2a75_ string (tried only
                                // when AutoDesignation._f2a67_ is set) or its stored designation
                                // equals Cable._f2a90_. The first match in the order of components
                                // wins.
                                if (f1.AutoDesignation._f2a67_
                                    && f1._f2a75_(format, true, prefix, infix, suffix, prefix, infix, suffix) == c.Cable._f2a90_)
                                {
                                    source_id = f1.ID;
                                    break;
                                }
                                if (f1.designation == c.Cable._f2a90_)
                                {
                                    source_id = f1.ID; break;
                                }
                            }
                        // A cable whose _f2a90_ is null or matches no component is left out of
                        // cables.
                        if (source_id > 0)
                        {
                            // cables maps a source ID to an inner Hashtable of cable ID to cable,
                            // created on first use. Example: cables 10 and 11 both naming
                            // component 5 give cables[5] = {10: c10, 11: c11}.
                            Hashtable h2 = (Hashtable)cables[source_id];
                            if (h2 == null)
                            {
                                h2 = new Hashtable();
                                cables.Add(source_id, h2);
                            }
                            // A cable listed twice, or already stored by an earlier call, is added
                            // once. Hashtable.Add would throw on the duplicate key, and the outer
                            // catch would then end the whole pass.
                            if (!h2.ContainsKey(c.ID))
                                h2.Add(c.ID, c);
                        }
                    }
                }
            }
            catch { }
        }

        //get components by type - if only_free only free components are returned
        public FTComponent[] _f104d_(FTObject.MediumType type, bool only_free, long exclude_id, FTProject prj)
        {
            // Any exception returns null, the same as when no component array is available;
            // _f228a_ checks for that null.
            try
            {
                FTComponent[] coms = null;
                // The array comes from the project tree's _f22af_ when _f18f1_ returns a value for
                // this circuit; otherwise from this circuit's Components.
                if (prj != null && prj.ProjectTree != null && prj.ProjectTree._f18f1_(this) != null)//our components -- use preloaded
                    coms = prj.ProjectTree._f22af_();
                else
                    coms = this.Components.ToArray();

                if (coms != null)
                {

                    // counts records how many candidate components share each non-empty
                    // _f2650_(FTConst._f2f92_) value, for the only_free filter.
                    ComponentList<FTComponent> ret = new ComponentList<FTComponent>(coms.Length, 0d);
                    Dictionary<string, int> counts = new Dictionary<string, int>(coms.Length);

                    // own_potential is the value of the component whose ID is exclude_id. With -1,
                    // as _f228a_ passes, it stays empty unless some component has ID -1.
                    string own_potential = string.Empty;
                    foreach (FTComponent cm in coms)
                        if (cm.ID == exclude_id)
                        {
                            own_potential = cm._f2650_(FTConst._f2f92_);
                            break;
                        }

                    // Candidates are every component other than the excluded one that is of type
                    // _e133_ and has _f26ca_ set.
                    foreach (FTComponent c in coms)
                        if (c.ID != exclude_id && c.objectType == FTObject.ObjectType._e133_ && c._f26ca_)
                        {
                            try
                            {
                                // A candidate is listed when no medium filter is given, when its
                                // _f2ae0_() equals type, or when it shares a non-empty value with
                                // the excluded component. If these calls throw, the candidate is
                                // not listed but is still counted below.
                                if (type == FTObject.MediumType.NA || c._f2ae0_() == type ||
                                    !string.IsNullOrEmpty(own_potential) && own_potential == c._f2650_(FTConst._f2f92_))
                                    ret.Add(c);
                            }
                            catch { }

                            // Every candidate is counted, including those the medium test left
                            // out, so a value shared with an unlisted candidate still removes a
                            // listed one.
                            if (only_free)
                            {
                                string potential = c._f2650_(FTConst._f2f92_);
                                if (!string.IsNullOrEmpty(potential))
                                {
                                    if (!counts.ContainsKey(potential))
                                        counts.Add(potential, 1);
                                    else
                                        counts[potential] = counts[potential] + 1;
                                }
                            }
                        }



                    // When only_free is false counts stays empty and the loop below removes
                    // nothing. This return only skips that loop when there is no medium filter.
                    if (!only_free && type == FTObject.MediumType.NA)
                        return ret.ToArray();


                    // The loop runs over a copy so that ret can be changed inside it. Example with
                    // only_free: values "A", "A", "B" give counts A=2, B=1, so both "A" components
                    // are dropped and "B" is kept. A component with an empty value is always kept.
                    foreach (FTComponent c in ret.ToArray())
                    {
                        string potential = c._f2650_(FTConst._f2f92_);
                        if (!string.IsNullOrEmpty(potential) && counts.ContainsKey(potential) && counts[potential] > 1)
                            ret.Remove(c);
                    }
                    return ret.ToArray();
                }
            }
            catch { }

            // Reached only when coms is null or an exception was caught.
            return null;
        }

        #endregion [helper public functions]


        #region Recursive Designation calculation

        /// <summary>
        /// Returns the Terminal connections on strip term_stip that can be reached from con. The
        /// walk passes through _e133_ components and through components that share their _f2650_
        /// value, and accepts a terminal only at this level of hierarchy. results caches lists by
        /// key across calls. visited holds the components already expanded during one outermost
        /// call.
        /// </summary>
        public static List<FTConnector> FindTerminals(FTConnector con, Hashtable results,
            Hashtable visited, string term_stip, int level, int found_level,
            Dictionary<string, List<FTComponent>> potentials)
        {
            // The cache key holds connector, strip, level and found level, so the same connector is
            // evaluated separately for each of them.
            string key = con.ID.ToString() + "\t" + term_stip + "\t" + level.ToString() + "\t" + found_level.ToString();
            // Inner calls always arrive after a component has been added to visited, so only a
            // call made with an empty visited table counts as outermost. _f228a_ passes a new
            // table for each connector so that its result can be cached.
            bool outermost = visited.Count == 0;
            //first check in table
            if (results.ContainsKey(key)) return (List<FTConnector>)results[key];

            // found collects this call's terminals and the results of every recursive call beneath
            // it.
            List<FTConnector> found = new List<FTConnector>();

            // Any exception returns the connectors found so far, and they are not cached.
            try
            {
                if (con.connection != null && con.connection.component != null)
                {
                    // The line is taken from this connector, or else from the connector it is
                    // joined to.
                    FTLine line = con.line;
                    if (line == null) line = con.connection.line;

                    // A line with _f266e_ sets found_level to that object's level. Otherwise the
                    // incoming value is kept: -1 from _f228a_, which accepts every level until
                    // such a line is met.
                    found_level = (line._f266e_ == null) ? found_level : line._f266e_.level;//bridge level?
                    //Note here - all cables pass as level cables and as sub-levels as well

                    if (level == found_level || found_level < 0) //accept only at our 'level' of hierarchy -- except components that are not inside cable
                    {
                        // _e133_ components are walked through. A matching Terminal ends this
                        // branch and records the connection instead.
                        if (con.connection.component.objectType == FTObject.ObjectType._e133_)//just continue in circuit
                        {
                            // visited is keyed by component, so a component is expanded once per
                            // outermost call, whichever of its connectors the walk enters by.
                            if (!visited.Contains(con.connection.component)) //not done yet
                            {
                                visited.Add(con.connection.component, true);

                                // All other connected connectors of the reached component are
                                // candidates for continuing; the entry connector is skipped.
                                foreach (FTConnector c in con.connection.component)
                                    if (c != con.connection && c.connection != null)
                                    {
                                        // As above, the next connector's own line is preferred
                                        // over its partner's.
                                        FTLine next_line = c.line; if (next_line == null) next_line = c.connection.line;
                                        // The walk continues only if the entry line has _f266e_,
                                        // or the next line has one and con's own component is not
                                        // _e133_. Example: entering by a plain line from an _e133_
                                        // component stops here.
                                        if (line._f266e_ != null || (next_line._f266e_ != null && (con.component.objectType != FTObject.ObjectType._e133_)))//same?
                                            found.AddRange(FindTerminals(c, results, visited, term_stip, level, found_level, potentials));
                                    }

                                // Components that share the reached component's _f2650_ value are
                                // entered through their connectors whose _f2b00_._f2ae9_ is set.
                                // They share visited, so each is expanded at most once.
                                if (con.connection.component._f26ca_ && potentials != null)
                                {
                                    //check other free components with same designations
                                    try
                                    {
                                        string potential = con.connection.component._f2650_(FTConst._f2f92_);
                                        if (!string.IsNullOrEmpty(potential) && potentials.ContainsKey(potential))
                                        {
                                            // The list holds every candidate component with this
                                            // value, including the reached component itself, which
                                            // is skipped below.
                                            List<FTComponent> plts = potentials[potential];
                                            foreach (FTComponent other in plts)
                                                if (other.ID != con.connection.component.ID)
                                                {//search virtual connectors of this potential component
                                                    foreach (FTConnector c in other)
                                                        if ((c._f2b00_ != null && c._f2b00_._f2ae9_))
                                                            found.AddRange(FindTerminals(c, results, visited, term_stip, level, found_level, potentials));
                                                }
                                        }

                                    }
                                    catch { }
                                }
                            }
                        }
                        else if (con.connection.component.objectType == FTObject.ObjectType.Terminal && con.connection.component.Terminal != null
                            && con.connection.component.Terminal._f2a81_ == term_stip && found_level >= 0)
                            found.Add(con.connection);


                    }//..on level
                }

                // The result is stored only after the whole subtree has been searched. Only the
                // outermost call stores it, since inner calls can be cut short by visited.
                key = con.ID.ToString() + "\t" + term_stip + "\t" + level.ToString() + "\t" + found_level.ToString();
                // The key is rebuilt from the found_level that may have been updated above, so it
                // can differ from the key looked up at entry. Example: an entry with found_level
                // -1 looks up "7\tX\t0\t-1", but a line with _f266e_ at level 0 stores the result
                // under "7\tX\t0\t0".
                if (outermost && !results.ContainsKey(key)) results.Add(key, found); //add result to table
            }
            catch { }

            // The result is a new list when nothing was cached, and the cached list object when
            // the lookup succeeded.
            return found;
        }

        //PE calculation
        public static ComponentList<FTComponent> _f228a_(ComponentList<FTComponent> comps, FTCircuit circ, FTProject prj,
           BackgroundWorker worker, out bool changed)
        {
            // changed stays false unless the _f2a85_ string of some terminal ends up different
            // from its old value.
            changed = false;
            // One cache is shared by all terminals and levels in this call, and its keys keep
            // strip and level apart.
            Hashtable results = new Hashtable(comps.Count * 5);
            // Only Terminal components with a Terminal object are processed; the others are
            // returned unchanged.
            foreach (FTComponent c in comps)
                if (c.objectType == FTObject.ObjectType.Terminal && c.Terminal != null)//not anymore a switching element
                {
                    // Returning on cancellation keeps the updates to earlier terminals, and
                    // changed reflects only those.
                    if (worker != null && worker.CancellationPending) return comps;

                    // The old text is kept for comparison, and the field is cleared so that each
                    // level can append to it.
                    string t_old = c.Terminal._f2a85_;
                    c.Terminal._f2a85_ = "";

                    // Levels 0 to 4 are searched separately, and each level appends its own
                    // segment.
                    for (int level = 0; level < 5; level++)
                    {
                        // eq starts with c itself, so a level with no other terminal found yields
                        // one position and writes nothing.
                        Dictionary<FTComponent, string> eq = new Dictionary<FTComponent, string>();
                        eq.Add(c, c.Terminal.designation);

                        foreach (FTConnector con in c)
                            if (con.connection != null)
                            {
                                // A new visited table makes each FindTerminals call outermost, so
                                // its result can be cached.
                                Hashtable visited = new Hashtable(comps.Count);

                                //Points all equipotential components
                                Dictionary<string, List<FTComponent>> potentials = new Dictionary<string, List<FTComponent>>();
                                // All candidates, not only free ones, are grouped by their _f2650_
                                // value. This lets FindTerminals jump between components that
                                // carry the same value.
                                FTComponent[] pots = circ._f104d_(FTObject.MediumType.NA, false, -1, prj);
                                if (pots != null)
                                    foreach (FTComponent cc in pots)
                                    {
                                        string potential = cc._f2650_(FTConst._f2f92_);
                                        if (!string.IsNullOrEmpty(potential))
                                        {
                                            List<FTComponent> plts = null;
                                            if (potentials.ContainsKey(potential)) plts = potentials[potential];
                                            else potentials.Add(potential, plts = new List<FTComponent>(1));
                                            plts.Add(cc);
                                        }
                                    }

                                // The starting found_level of -1 accepts components reached before
                                // any line with _f266e_, whatever the level.
                                List<FTConnector> terminals = FTCircuit.FindTerminals(con, results, visited, c.Terminal._f2a81_, level, -1, potentials);

                                if (terminals.Count > 0)
                                {
                                    // eq is keyed by component, so a terminal reached through
                                    // several connectors is counted once.
                                    foreach (FTConnector cc in terminals)
                                        if (cc.component != null && cc.component.Terminal != null
                                            && !eq.ContainsKey(cc.component))
                                            eq.Add(cc.component, cc.component.Terminal.designation);
                                }
                            }

                        //create string
                        long[] ps = new long[eq.Keys.Count];
                        // The collected terminals are turned into a list of their positions.
                        int index = 0;
                        foreach (FTComponent cm in eq.Keys)
                            ps[index++] = cm.Terminal.position;
                        // Sorting the positions in ascending order means the text does not depend
                        // on the order of the walk.
                        Array.Sort(ps);

                        // Example: positions 7, 1 and 3 give "1;3;7;".
                        string positions = "";
                        for (int i = 0; i < ps.Length; i++)
                            positions += ps[i].ToString() + ";";
                        // Text is written only when more than one terminal was found. Example:
                        // level 0 finds positions 1 and 4, giving "(0)--> 1;4;"; level 2 then
                        // finds 1, 4 and 9 and appends "(2)--> 1;4;9;".
                        if (ps.Length > 1)
                        {
                            // At level 0 three or more terminals set the field to null, and later
                            // levels then append to it. In C#, null + "x" gives "x", so the text
                            // starts fresh from the next level that finds two or more terminals.
                            if (level > 0 || ps.Length < 3)
                                c.Terminal._f2a85_ += "(" + level.ToString() + ")--> " + positions;
                            else
                                c.Terminal._f2a85_ = null;
                        }
                    }


                    // null and "" are not equal here, so a change from empty to null marks the
                    // terminal as changed.
                    if (c.Terminal._f2a85_ != t_old)
                        c.changed = changed = true;
                }

            // comps is returned as it was passed in; only its terminals were changed in place.
            return comps;
        }

        #endregion [Recursive Designation calculation]

        #region component designation calculation and circuit resolution

        //resolve potential switching components
        public static void ResolveSwitchingElements(FTProject prj, FTCircuit ref_circ, ComponentList<FTComponent> comps, Dictionary<FTComponent, FTCircuit> switch_comps,
            Dictionary<long, FTCircuit> circs, ref bool changed, BackgroundWorker worker)
        {
            // Without a symbol specification no switching table is touched.
            Dictionary<string, _c1a0_> ss = SharedResources.SymbolSpecification;
            if (ss == null) return;

            // An exception stops the whole pass. Sources already processed keep their new tables,
            // and later ones keep their old tables.
            try
            {
                //create connection maps according to designation of switching elements
                Dictionary<string, ComponentList<FTComponent>> switch_comps_d = new Dictionary<string, ComponentList<FTComponent>>();
                // Switching components are grouped by designation. Example: two contacts
                // designated "K1" end up in one list under "K1".
                if (switch_comps != null)
                {
                    switch_comps_d = new Dictionary<string, ComponentList<FTComponent>>(switch_comps.Count);
                    foreach (FTComponent c in switch_comps.Keys)
                    {
                        // comls only creates the list the first time a designation is seen; cl
                        // then adds the component to the list for its designation.
                        ComponentList<FTComponent> comls;
                        if (!switch_comps_d.ContainsKey(c.designation))
                        {
                            comls = new ComponentList<FTComponent>();
                            switch_comps_d.Add(c.designation, comls);
                        }
                        ComponentList<FTComponent> cl = switch_comps_d[c.designation];
                        cl.Add(c);
                    }
                }

                // A table component carries a SwitchingElementsTable on its text box. The table is
                // filled for the component that owns the table component's owner connector.
                foreach (FTComponent table_comp in comps)
                    if (table_comp.GraphProps.text_box != null && table_comp.GraphProps.text_box.SwitchingElementsTable != null)
                    {
                        FTObject o1 = table_comp.OwnerObject;
                        if (o1 != null && o1 is FTConnector)
                        {
                            FTComponent src = ((FTConnector)o1).component;
                            // The table is reset to an empty array first, so a source with no
                            // matching switching element shows an empty table and none of its
                            // earlier entries.
                            src._f2acf_ = new FTComponent._c138_();
                            src._f2acf_._f2a80_ = new FTComponent._c138_._c139_[0];

                            //search all matching switching elements
                            if (switch_comps_d.ContainsKey(src.designation))
                            {
                                // Every switching component with the source's designation is a
                                // candidate for the table.
                                ComponentList<FTComponent> scl = switch_comps_d[src.designation];

                                // elements gathers one entry for each _c19e_ of each matching
                                // symbol, in symbol and list order.
                                List<FTComponent._c138_._c139_> elements = new List<FTComponent._c138_._c139_>();

                                if (ss != null) //check symbol database
                                {
                                    //if found in symbols database - 
                                    foreach (FTComponent cm in scl)
                                        if (ss.ContainsKey(cm.DKI.sym_name.ToUpper()))
                                        {
                                            // Lookup uses the upper-case symbol name, matching the
                                            // ContainsKey test just above.
                                            _c1a0_ es = ss[cm.DKI.sym_name.ToUpper()];//can rise exception

                                            foreach (_c19e_ c in es._f2dfb_)
                                            {
                                                FTComponent._c138_._c139_ sce = new FTComponent._c138_._c139_();
                                                sce._f2a7f_ = c.type;

                                                // Pins are 1-based indexes into the connectors from
                                                // _f2ae1_(false, true). Example: pin1 "2" with three
                                                // connectors picks its[1]. A pin that is not numeric
                                                // or out of range leaves that connector null.
                                                FTConnector[] its = cm._f2ae1_(false, true);
                                                FTConnector con1 = null;
                                                FTConnector con2 = null;
                                                FTConnector con3 = null;
                                                int count, pin1, pin2, pin3;
                                                try
                                                {
                                                    count = its.Length; pin1 = 0; pin2 = 0; pin3 = 0;
                                                    if (int.TryParse(c.pin1, out pin1))
                                                        if (pin1 > 0 && pin1 <= count)
                                                            con1 = its[pin1 - 1];
                                                    if (int.TryParse(c.pin2, out pin2))
                                                        if (pin2 > 0 && pin2 <= count)
                                                            con2 = its[pin2 - 1];
                                                    if (int.TryParse(c.pin3, out pin3))
                                                        if (pin3 > 0 && pin3 <= count)
                                                            con3 = its[pin3 - 1];
                                                }
                                                catch { }

                                                // A pin whose connector is missing or has no
                                                // designation stays as an empty string.
                                                sce.pin1 = ""; sce.pin2 = ""; sce.pin3 = "";

                                                if (con1 != null && !string.IsNullOrEmpty(con1.designation))
                                                    sce.pin1 = con1.designation;
                                                if (con2 != null && !string.IsNullOrEmpty(con2.designation))
                                                    sce.pin2 = con2.designation;
                                                if (con3 != null && !string.IsNullOrEmpty(con3.designation))
                                                    sce.pin3 = con3.designation;

                                                // The switching component's designation comes from
                                                // _f2409_, with "?" when it returns null.
                                                string designation = _f2409_(prj, ref_circ, cm, true, circs);
                                                sce._fccf_ = (designation != null) ? designation : "?";
                                                sce._f7c_ = cm.ID;

                                                elements.Add(sce);
                                            }
                                        }
                                }

                                // The new entries replace the empty table set above.
                                src._f2acf_._f2a80_ = elements.ToArray();
                            }//... any more to search?-- no
                        }
                    }


            }
            catch { }
        }

        //sort designations for triangle connectors
        // Four directions:
        //        4 - west
        //        6 - east
        //        8 - north
        //        2 - south

        private static List<FTConnector> SortTriangleConnectors(FTComponent tri, FTConnector src_con, List<FTConnector> cons)
        {
            // Only a list of exactly three connectors is reordered; null or any other count is
            // returned unchanged.
            if (cons == null || cons.Count != 3) return cons;

            try
            {
                List<FTConnector> sorted = new List<FTConnector>(cons.Count);

                List<FTConnector> west = new List<FTConnector>(1);
                List<FTConnector> east = new List<FTConnector>(1);
                List<FTConnector> north = new List<FTConnector>(1);
                List<FTConnector> south = new List<FTConnector>(1);

                // Connectors without a connection, or with a direction code other than 2, 4, 6 or
                // 8, are not put in any list and so are left out of the sorted result.
                foreach (FTConnector con in cons)
                    if (con.connection != null)
                    {
                        // _f2b13_ gives the direction code decoded by the comment above.
                        int dir = con._f2b13_();

                        if (dir == 4) west.Add(con);
                        else if (dir == 6) east.Add(con);
                        else if (dir == 8) north.Add(con);
                        else if (dir == 2) south.Add(con);
                    }

                // The first letter of the style names the primary side. If src_con is not on that
                // side, the result is the primary side's connectors alone. If it is, the result is
                // the other two sides in the order of the second and third letters. Example: SNW
                // with the source on the north gives the south list; with the source on the south
                // it gives north, then west.
                switch (tri.GraphProps._f10fa_)
                {
                    case FTComponent.ComponentGraphics.ConnectorStyle.SNW:
                        if (!south.Contains(src_con)) sorted.AddRange(south);
                        else { sorted.AddRange(north); sorted.AddRange(west); }
                        break;
                    case FTComponent.ComponentGraphics.ConnectorStyle.SNE:
                        if (!south.Contains(src_con)) sorted.AddRange(south);
                        else { sorted.AddRange(north); sorted.AddRange(east); }
                        break;
                    case FTComponent.ComponentGraphics.ConnectorStyle.SWE:
                        if (!south.Contains(src_con)) sorted.AddRange(south);
                        else { sorted.AddRange(west); sorted.AddRange(east); }
                        break;
                    case FTComponent.ComponentGraphics.ConnectorStyle.SEW:
                        if (!south.Contains(src_con)) sorted.AddRange(south);
                        else { sorted.AddRange(east); sorted.AddRange(west); }
                        break;
                    case FTComponent.ComponentGraphics.ConnectorStyle.NSW:
                        if (!north.Contains(src_con)) sorted.AddRange(north);
                        else { sorted.AddRange(south); sorted.AddRange(west); }
                        break;
                    case FTComponent.ComponentGraphics.ConnectorStyle.NSE:
                        if (!north.Contains(src_con)) sorted.AddRange(north);
                        else { sorted.AddRange(south); sorted.AddRange(east); }
                        break;
                    case FTComponent.ComponentGraphics.ConnectorStyle.NWE:
                        if (!north.Contains(src_con)) sorted.AddRange(north);
                        else { sorted.AddRange(west); sorted.AddRange(east); }
                        break;
                    case FTComponent.ComponentGraphics.ConnectorStyle.NEW:
                        if (!north.Contains(src_con)) sorted.AddRange(north);
                        else { sorted.AddRange(east); sorted.AddRange(west); }
                        break;
                    case FTComponent.ComponentGraphics.ConnectorStyle.WES:
                        if (!west.Contains(src_con)) sorted.AddRange(west);
                        else { sorted.AddRange(east); sorted.AddRange(south); }
                        break;
                    case FTComponent.ComponentGraphics.ConnectorStyle.WEN:
                        if (!west.Contains(src_con)) sorted.AddRange(west);
                        else { sorted.AddRange(east); sorted.AddRange(north); }
                        break;
                    case FTComponent.ComponentGraphics.ConnectorStyle.WSN:
                        if (!west.Contains(src_con)) sorted.AddRange(west);
                        else { sorted.AddRange(south); sorted.AddRange(north); }
                        break;
                    case FTComponent.ComponentGraphics.ConnectorStyle.WNS:
                        if (!west.Contains(src_con)) sorted.AddRange(west);
                        else { sorted.AddRange(north); sorted.AddRange(south); }
                        break;
                    case FTComponent.ComponentGraphics.ConnectorStyle.EWS:
                        if (!east.Contains(src_con)) sorted.AddRange(east);
                        else { sorted.AddRange(west); sorted.AddRange(south); }
                        break;
                    case FTComponent.ComponentGraphics.ConnectorStyle.EWN:
                        if (!east.Contains(src_con)) sorted.AddRange(east);
                        else { sorted.AddRange(west); sorted.AddRange(north); }
                        break;
                    case FTComponent.ComponentGraphics.ConnectorStyle.ESN:
                        if (!east.Contains(src_con)) sorted.AddRange(east);
                        else { sorted.AddRange(south); sorted.AddRange(north); }
                        break;
                    case FTComponent.ComponentGraphics.ConnectorStyle.ENS:
                        if (!east.Contains(src_con)) sorted.AddRange(east);
                        else { sorted.AddRange(north); sorted.AddRange(south); }
                        break;

                    // A style not listed here leaves the connector order unchanged.
                    default:
                        return cons;
                }

                return sorted;
            }
            catch { }
            // Reached after an exception and returns the input order.
            return cons;
        }


        /// <summary>
        /// The key is the component ID followed by each connector ID with no separator. Example:
        /// component 12 with connectors 3 and 45 gives "12345". A null list throws inside the try
        /// and leaves only the component ID.
        /// </summary>
        private static string GetVisitKey(FTComponent comp, List<FTConnector> cons)
        {
            StringBuilder key = new StringBuilder(comp.ID.ToString());
            try
            {
                foreach (FTConnector c in cons)
                    key.Append(c.ID.ToString());
            }
            catch { }
            return key.ToString();
        }


        //select connected connectors according to different directions
        //e.g.potentials
        public static List<FTConnector> _f229d_(FTConnector con,
            Dictionary<long, List<FTConnector>> results, Dictionary<string, bool> visited,
            Dictionary<string, List<FTComponent>> potentials,
            KBFault kb,
            bool search_through_bridges, bool search_through_galvanic_clusters,
            bool search_through_terminals, bool consider_tri_con_directions)
        {
            // A connector already in results returns an empty list, so it contributes only the
            // first time it is reached during a walk. A connector with no connection returns empty
            // and is not cached.
            if (results.ContainsKey(con.ID) || con.connection == null) return new List<FTConnector>();
            List<FTConnector> found = new List<FTConnector>();
            FTLine line = con.line;

            // A line with _f266e_ is followed only when search_through_bridges is true; a line
            // without one is always followed.
            bool first_line = (line != null) && (search_through_bridges || (con.line._f266e_ == null));
            bool second_line = (con.connection.line != null) && (search_through_bridges || (con.connection.line._f266e_ == null));

            if (con.connection != null && con.connection.component != null)
                if (first_line || second_line)//either first or second line (in the case of switches
                {
                    List<FTConnector> cons = null;
                    bool terminal = false;
                    // A connected _e133_ is walked through when _f26ca_ is false or its _f2650_
                    // value is non-empty. Any other component is an end point, and its connection
                    // is added to found.
                    if (con.connection.component.objectType == FTObject.ObjectType._e133_)
                        if (!con.connection.component._f26ca_ || !string.IsNullOrEmpty(con.connection.component._f2650_(FTConst._f2f92_)))
                            terminal = true;

                    if (terminal)
                    {
                        FTComponent target = con.connection.component;

                        // Because terminal is true only for _e133_ targets, the key is built from
                        // the target and its _f2ade_ connectors.
                        string key = (target.objectType == FTObject.ObjectType._e133_) ? GetVisitKey(target, target._f2ade_()) : GetVisitKey(target, cons);//cable or terminal
                        if (!visited.ContainsKey(key))
                        {
                            visited.Add(key, true);

                            // cons3 lists the connectors of the target to continue from. cons is
                            // never assigned above, so the electric-only filter below does not
                            // run.
                            List<FTConnector> cons3 = target._f2ade_();
                            if (cons != null)
                            {
                                cons3 = new List<FTConnector>();
                                if (cons != null)
                                    foreach (FTConnector c in cons)
                                        if (c._f1d51_ == FTObject.MediumType.Electric)//terminals
                                            cons3.Add(c);
                            }

                            // Triangle ordering applies only when it is asked for and the target
                            // is an IsSWagComponent. The walk then keeps only the first direction
                            // that yields results.
                            bool triangle = false;
                            if (consider_tri_con_directions && target.IsSWagComponent)
                            {
                                triangle = true;
                                cons3 = SortTriangleConnectors(target, con.connection, cons3);
                                // sort cons3 according to some direction to make sure in equipment potential we pick the right source direction
                            }

                            // Each connector of the target other than the entry connector is
                            // followed recursively with the same tables and flags.
                            foreach (FTConnector c in cons3)
                                if (c != con.connection)
                                {
                                    List<FTConnector> next = _f229d_(c, results, visited, potentials, kb, search_through_bridges, search_through_galvanic_clusters,
                                        search_through_terminals, consider_tri_con_directions);
                                    if (next.Count > 0)
                                    {
                                        found.AddRange(next);
                                        if (triangle)// stop after first direction
                                            break;
                                    }
                                }

                            //find in potentials
                            if (con.connection.component._f26ca_ && potentials != null)
                            {
                                // Any exception in the potential search is dropped, and the
                                // connectors found so far are kept.
                                try
                                {
                                    string potential = con.connection.component._f2650_(FTConst._f2f92_);

                                    if (!string.IsNullOrEmpty(potential) && potentials.ContainsKey(potential))
                                    {
                                        // The other components carrying the same value are
                                        // searched, except those at both ends of the current
                                        // connection.
                                        List<FTComponent> plts = potentials[potential];
                                        //get all concatenated connectors in free components -- and add conductor comps

                                        foreach (FTComponent other in plts)
                                            if (other.ID != con.connection.component.ID && other.ID != con.component.ID)
                                            {//search virtual connectors of this potential component
                                                foreach (FTConnector c in other)
                                                    if ((c._f2b00_ != null && c._f2b00_._f2ae9_))
                                                    {
                                                        List<FTConnector> fgf = _f229d_(c, results, visited, potentials, kb, search_through_bridges, search_through_galvanic_clusters,
                                                            search_through_terminals, consider_tri_con_directions);
                                                        if (fgf.Count > 0)
                                                        {
                                                            // Connectors already in found are removed from fgf
                                                            // before merging. Example: found {a, b} and fgf {b,
                                                            // c} add only c.
                                                            foreach (FTConnector known in found)
                                                                if (fgf.Contains(known))
                                                                    fgf.Remove(known);
                                                            found.AddRange(fgf);
                                                            if (triangle && fgf.Count > 0)// stop after first direction
                                                                break;
                                                        }

                                                    }
                                            }
                                    }
                                }
                                catch { }
                            }
                        }
                    }
                    else found.Add(con.connection);


                }
            // found is cached under con.ID, so a later visit to this connector returns an empty
            // list at entry.
            if (!results.ContainsKey(con.ID)) results.Add(con.ID, found);
            return found;
        }


        /// <summary>
        /// Same walk as _f229d_, but with every line followed, triangle ordering
        /// always applied, and visited keyed by component ID alone.
        /// </summary>
        public static List<FTConnector> PropagateConnections(FTConnector con, Dictionary<long, List<FTConnector>> results,
            Dictionary<long, bool> visited, Dictionary<string, List<FTComponent>> potentials)
        {
            // As in _f229d_, an already cached or unconnected connector yields an empty list.
            if (results.ContainsKey(con.ID) || con.connection == null) return new List<FTConnector>();
            List<FTConnector> found = new List<FTConnector>();
            FTLine line = con.line;

            // Every line is followed, whether or not it has _f266e_; only one side of the
            // connection needs a line.
            bool first_line = (line != null);
            bool second_line = (con.connection.line != null);

            if (con.connection != null && con.connection.component != null)
                if (first_line || second_line)//either first or second line
                {
                    List<FTConnector> cons = null;
                    bool terminal = false;
                    if (con.connection.component.objectType == FTObject.ObjectType._e133_)
                        if (!con.connection.component._f26ca_ || !string.IsNullOrEmpty(con.connection.component._f2650_(FTConst._f2f92_)))
                            terminal = true;

                    if (terminal)
                    {
                        FTComponent target = con.connection.component;

                        // visited is keyed by component ID, so each component is expanded once per
                        // visited dictionary, whichever connector enters it.
                        if (!visited.ContainsKey(target.ID))
                        {
                            visited.Add(target.ID, true);

                            List<FTConnector> cons3 = target._f2ade_();
                            // cons is null here, so cons3 stays as the target's _f2ade_
                            // connectors.
                            if (cons != null) cons3 = cons;  //cable/terminal-- just continue


                            bool triangle = false;
                            // Triangle ordering is applied to every IsSWagComponent, with no flag
                            // to turn it off.
                            if (target.IsSWagComponent)
                            {
                                triangle = true;
                                cons3 = SortTriangleConnectors(target, con.connection, cons3);
                                // sort cons3 according to some direction to make sure in equipment potential we pick the right source direction
                            }

                            // With triangle ordering, the loop stops at the first connector whose
                            // branch finds anything.
                            foreach (FTConnector c in cons3)
                                if (c != con.connection)
                                {
                                    List<FTConnector> next = PropagateConnections(c, results, visited, potentials);
                                    if (next.Count > 0)
                                    {
                                        found.AddRange(next);
                                        if (triangle)// stop after first direction
                                            break;
                                    }
                                }

                            //find in potentials
                            if (con.connection.component._f26ca_ && potentials != null)
                            {
                                try
                                {
                                    string potential = con.connection.component._f2650_(FTConst._f2f92_);

                                    if (!string.IsNullOrEmpty(potential) && potentials.ContainsKey(potential))
                                    {
                                        List<FTComponent> plts = potentials[potential];
                                        //get all concatenated connectors in free components -- and add conductor comps

                                        foreach (FTComponent other in plts)
                                            if (other.ID != con.connection.component.ID && other.ID != con.component.ID)
                                            {//search virtual connectors of this potential component
                                                // Only connectors whose _f2b00_._f2ae9_ is set link
                                                // a component that shares the value into the walk.
                                                foreach (FTConnector c in other)
                                                    if ((c._f2b00_ != null && c._f2b00_._f2ae9_))
                                                    {
                                                        List<FTConnector> fgf = PropagateConnections(c, results, visited, potentials);
                                                        if (fgf.Count > 0)
                                                        {
                                                            // Connectors already found are removed from fgf
                                                            // before merging, so found does not get the same
                                                            // connector twice from this step.
                                                            foreach (FTConnector known in found)
                                                                if (fgf.Contains(known))
                                                                    fgf.Remove(known);
                                                            found.AddRange(fgf);
                                                            if (triangle && fgf.Count > 0)// stop after first direction
                                                                break;
                                                        }

                                                    }
                                            }
                                    }
                                }
                                catch { }
                            }
                        }

                    }
                    else
                    {
                        // A component that is not walked through is an end point, and the
                        // connector reached on it is the result.
                        found.Add(con.connection);
                    }
                }
            // Caching found under con.ID marks this connector as done for later calls that share
            // the results dictionary.
            if (!results.ContainsKey(con.ID)) results.Add(con.ID, found);
            return found;
        }
        
        #endregion [component designation calculation and circuit resolution]

        private bool _f22a6_(FTComponent c1, FTComponent c2)
        {
            return false;
        }
    }

}
