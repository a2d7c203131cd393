/*
 * Copies and queries the components of a circuit. Clone copies every component in Components
 * together with its connector lines, then rewires each reference between copies. A link whose
 * target was copied is moved to that copy, and a link whose target lies outside the copied set is
 * cleared. When new ids are asked for, stored numeric ids are also mapped to the ids of the
 * copies, and a temporary _f26ab_ link between each original and its copy carries this mapping
 * until it is reset on the copies at the end. The selection methods scan Components in list order
 * and collect the Selected entries that pass further tests on type, group, owner or layer, and
 * they stop early once a positive max is reached. _f24ab_ tidies connections and removes stray
 * line ends, and _f24bf_ builds a four-connector node and adds it to the circuit.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace GalriVia
{
    /// <summary>
    /// Lokális hálózat.
    /// </summary>
    public partial class FTCircuit
    {
        #region PUBLIC METHODS

        /// <summary>
        /// Másolat készítése az alkatrészekről.
        /// </summary>
        /// <param name="copy_primitives">Az alkatrészek másolásához átadott jelző.</param>
        /// <param name="new_id">Ha igaz, a másolt objektumok azonosítóira mutató hivatkozások is átíródnak.</param>
        /// <param name="deep_copy">Mélymásolás; értéke a metódusban mindig igaz.</param>
        /// <returns>A másolat.</returns>
        /// <summary>
        /// Records the owner's ID in the text box of a linked text component, as new labels get it.
        /// </summary>
        private static void LinkOwner(FTComponent comp, long owner_id)
        {
            // Only components that have a text box are marked. The whole id array is replaced by a
            // one-element array, so any ids it held before are dropped. Clone calls this for each
            // relinked origin, source or attribute target, passing the id of the object that now
            // owns it.
            if (comp.GraphProps.text_box != null)
                comp.GraphProps.text_box._f276c_ = new long[] { owner_id };
        }
        /// <summary>
        /// Returns a new list holding a copy of every component in Components, in the same order,
        /// with references between copies rewired. copy_primitives is passed to each component
        /// Clone, and new_id is passed to both the component and the line Clone calls.
        /// </summary>
        public ComponentList<FTComponent> Clone(bool copy_primitives, bool new_id, bool deep_copy)
        {
            // The argument is overwritten here, so every deep_copy branch below runs whatever the
            // caller passes, including the attribute relinking for both components and lines.
            deep_copy = true;

            // original	with copied	components
            ComponentList<FTComponent> copy = null;
            // The monitor on this circuit is held while Components is read and the copies are
            // wired up. The new-id pass and the final clearing of temporary links run after the
            // monitor is released.
            lock (this)
            {
                // The copy is presized to the source count and takes the same _f1dc5_ value as the
                // source list.
                copy = new ComponentList<FTComponent>(Components.Count, Components._f1dc5_);
                // A new list is built from _f2005_, so later changes to the copy's list leave the
                // source's list untouched.
                copy._f2005_ = new List<long>(Components._f2005_);
                // [original component] -> [copied component]
                Dictionary<long, FTComponent> hash_map = new Dictionary<long, FTComponent>(Components.Count);
                foreach (FTComponent c in Components)
                {
                    // Connector lines are copied separately below. For that to work, the copied
                    // component's layers must hold connectors at the same layer and connector
                    // indexes as the original's.
                    FTComponent n = c.Clone(copy_primitives, new_id, deep_copy);
                    copy.Add(n);
                    hash_map.Add(c.ID, n);
                    // vonalak és csatlakozások
                    for (int l = 0; l < c.GraphProps.Layers.Length; l++)
                    {
                        FTComponent.ComponentGraphics.GraphicsLayer layer = c.GraphProps.Layers[l];
                        FTComponent.ComponentGraphics.GraphicsLayer new_layer = n.GraphProps.Layers[l];
                        if (layer.Connectors != null &&
                            layer.Connectors.Length > 0)
                            for (int x = 0; x < layer.Connectors.Length; x++)
                            {
                                FTConnector connector = layer.Connectors[x];
                                FTConnector nc = new_layer.Connectors[x];
                                // Each line attached to an original connector is cloned and tied
                                // to the copy's connector in both directions: the connector points
                                // at the line, and the line's connector field points back. This
                                // lets the crosslink pass reach the copied line from the copied
                                // connector.
                                if (connector.line != null)
                                {
                                    FTLine line = connector.line.Clone(new_id, deep_copy);
                                    nc.line = line;
                                    line.connector = nc;
                                }
                            }
                    }
                }
                // crosslinks
                foreach (FTComponent c in copy)
                {
                    // This pass starts only after every component has been copied, because each
                    // relink looks up the copy of a target that may come later in the list.
                    foreach (FTConnector nc in c)
                    {
                        // _f26ab_ is read back as the original of this copied connector,
                        // so c.Clone must have set it on the copy; the crosslink pass depends on
                        // that link existing for every connector.
                        FTConnector connector = (FTConnector)nc._f26ab_;
                        // connection is the partner of the original connector, so it is read from
                        // the source side of the pair.
                        FTConnector connection = connector.connection;
                        // connections
                        if (connection != null)
                        {
                            // The partner's own _f26ab_ points at its copy only when the
                            // partner was cloned in this pass; for a partner outside the copied
                            // set it may be null, and the connection is then left null instead of
                            // pointing into the source circuit.
                            nc.connection = (FTConnector)connection._f26ab_;
                            // Setting the partner's back link means a connected pair inside the
                            // copy is written once from each end. Either way, both copies end up
                            // pointing at each other.
                            if (nc.connection != null)
                                nc.connection.connection = nc;
                        }
                        // originProps
                        if (nc._f2b02_ != null &&
                            nc._f2b02_._f26ab_ != null)
                        {
                            // The origin reference moves to the copy only when its target's ID is
                            // a hash_map key, that is, when the target was cloned in this call. A
                            // target outside the copied set is cleared rather than left pointing
                            // into the source circuit. Ownership then passes to this copied
                            // connector: LinkOwner stores its ID in the target's text box, and
                            // OwnerObject is set to it.
                            if (hash_map.ContainsKey(nc._f2b02_.ID))
                            {
                                nc._f2b02_ = (FTComponent)nc._f2b02_._f26ab_;
                                LinkOwner(nc._f2b02_, nc.ID);
                                nc._f2b02_.OwnerObject = nc;
                            }
                            else
                                nc._f2b02_ = null;
                        }
                        // line props
                        if (nc.line != null)
                        {
                            FTLine l = nc.line;
                            if (l._f262c_ != null)
                            {
                                // The line's _f262c_ target follows the same rule. The copied line
                                // becomes its owner, and the line's ID is recorded in the target's
                                // text box.
                                if (hash_map.ContainsKey(l._f262c_.ID))
                                {
                                    l._f262c_ = (FTComponent)l._f262c_._f26ab_;
                                    LinkOwner(l._f262c_, l.ID);
                                    l._f262c_.OwnerObject = l;
                                }
                                else
                                    l._f262c_ = null;
                            }
                            // Always true because of the overwrite at the top, so the copied
                            // line's attributes are always rewired by the hash_map rule.
                            if (deep_copy)
                            {
                                // attribute links
                                foreach (FTComponent.ComponentAttribute a in l._f2a5e_)
                                {
                                    if (a._f2a18_ != null)
                                    {
                                        if (hash_map.ContainsKey(a._f2a18_.ID))
                                        {
                                            // When the target is in the copied set but has no
                                            // _f26ab_ link, the attribute keeps its current
                                            // reference instead of being cleared; only targets
                                            // outside the set are cleared. For a relinked target,
                                            // the recorded id is the attribute's, while the owner
                                            // object is the line.
                                            if (a._f2a18_._f26ab_ != null)
                                            {
                                                a._f2a18_ = (FTComponent)a._f2a18_._f26ab_;
                                                LinkOwner(a._f2a18_, a.ID);
                                                a._f2a18_.OwnerObject = l;
                                            }
                                        }
                                        else
                                            a._f2a18_ = null;
                                    }
                                }
                            }
                        }
                    }
                    // groupComponents 
                    if (c._f2ad3_ != null)
                    {
                        // Members whose _f26ab_ is null are dropped, so the rebuilt list can be
                        // shorter than the source. For example, three members of which one has no
                        // copy give a list of two. Each kept copy gets the copied component c as
                        // its OwnerObject.
                        List<FTComponent> groupc = new List<FTComponent>(c._f2ad3_.Count);
                        foreach (FTComponent g in c._f2ad3_)
                            if (g._f26ab_ != null)
                            {
                                groupc.Add((FTComponent)g._f26ab_);
                                ((FTComponent)g._f26ab_).OwnerObject = c;
                            }
                        c._f2ad3_ = groupc;
                    }
                    // primerComponents
                    if (c.GroupChildren != null)
                    {
                        // GroupChildren is rebuilt by the same _f26ab_ filter, but OwnerObject is
                        // left alone. The new list takes this circuit's _f1dc5_ value.
                        ComponentList<FTComponent> pc = new ComponentList<FTComponent>(c.GroupChildren.Count, _f1dc5_);
                        foreach (FTComponent g in c.GroupChildren)
                            if (g._f26ab_ != null)
                                pc.Add((FTComponent)g._f26ab_);
                        c.GroupChildren = pc;
                    }
                    // subDigramComponents 
                    if (c._f2a1f_ != null)
                    {
                        // Same filter as GroupChildren: only members that have a copy survive.
                        ComponentList<FTComponent> sc = new ComponentList<FTComponent>(c._f2a1f_.Count, _f1dc5_);
                        foreach (FTComponent g in c._f2a1f_)
                            if (g._f26ab_ != null)
                                sc.Add((FTComponent)g._f26ab_);
                        c._f2a1f_ = sc;
                    }
                    // sourceComponent
                    if (c._f262c_ != null)
                    {
                        // Unlike the lists above, which filter by _f26ab_, single references such
                        // as this one are filtered by hash_map membership. A kept source target is
                        // owned by c, and c's ID is recorded in its text box.
                        if (hash_map.ContainsKey(c._f262c_.ID))
                        {
                            c._f262c_ = (FTComponent)c._f262c_._f26ab_;
                            LinkOwner(c._f262c_, c.ID);
                            c._f262c_.OwnerObject = c;
                        }
                        else
                            c._f262c_ = null;
                    }
                    // derivateComponent
                    if (c._f2a1e_ != null)
                    {
                        // This reference is remapped without LinkOwner and without an owner
                        // change. A target outside the copied set is cleared.
                        if (hash_map.ContainsKey(c._f2a1e_.ID))
                            c._f2a1e_ = (FTComponent)c._f2a1e_._f26ab_;
                        else
                            c._f2a1e_ = null;
                    }
                    // ConnectedComponents 
                    if (c._f2a21_ != null)
                    {
                        // Connected components are rebuilt by the _f26ab_ filter, so entries
                        // without a copy are dropped.
                        ComponentList<FTComponent> con = new ComponentList<FTComponent>(c._f2a21_.Count, _f1dc5_);
                        foreach (FTComponent g in c._f2a21_)
                            if (g._f26ab_ != null)
                                con.Add((FTComponent)g._f26ab_);
                        c._f2a21_ = con;
                    }
                    // targetComponent
                    if (c._f2a23_ != null)
                    {
                        // Same rule as derivateComponent: remapped only, with no owner change.
                        if (hash_map.ContainsKey(c._f2a23_.ID))
                            c._f2a23_ = (FTComponent)c._f2a23_._f26ab_;
                        else
                            c._f2a23_ = null;
                    }
                    // The component's own attributes follow the same rule as the line attributes
                    // above, with c as the owner of each relinked target.
                    if (deep_copy)
                    {
                        // attribute links
                        foreach (FTComponent.ComponentAttribute a in c._f2a5e_)
                        {
                            if (a._f2a18_ != null)
                            {
                                if (hash_map.ContainsKey(a._f2a18_.ID))
                                {
                                    if (a._f2a18_._f26ab_ != null)
                                    {
                                        a._f2a18_ = (FTComponent)a._f2a18_._f26ab_;
                                        LinkOwner(a._f2a18_, a.ID);
                                        a._f2a18_.OwnerObject = c;
                                    }
                                }
                                else
                                    a._f2a18_ = null;
                            }
                        }
                    }
                }
                // setup geometry
                _f2478_(copy);
            }

            // new ids
            if (new_id)
            {
                // id_map is filled by FillIdMap from this circuit, so it maps the ids of the
                // originals to their objects; each object's _f26ab_ then leads to its
                // copy and that copy's new id.
                Hashtable id_map = new Hashtable();
                // _f211c_ fills id_map from this circuit. Lookups below treat its values as source
                // objects and take each new id from that object's _f26ab_ copy.
                _f211c_(id_map);

                // Each remapping below follows one pattern. It looks up the stored id, checks the
                // object's type, and replaces the id only when that object has a copy. An id that
                // is absent, belongs to another type, or has no copy keeps its old value.
                foreach (FTComponent c in copy)
                {
                    // An exception while remapping one component abandons the rest of that
                    // component's ids, but the loop goes on with the next component.
                    try
                    {
                        // text_box
                        if (c.GraphProps.text_box != null &&
                            c.GraphProps.text_box._f276c_ != null && c.GraphProps.text_box._f276c_.Length > 0)
                        {
                            // A fresh array is filled and then assigned back. For example, ids
                            // {42, 9} where 42 maps to a connector whose copy has id 130, and 9 is
                            // not in id_map, become {130, 9}.
                            long[] idlist = new long[c.GraphProps.text_box._f276c_.Length];
                            for (int n = 0; n < c.GraphProps.text_box._f276c_.Length; n++)
                            {
                                long old_id = c.GraphProps.text_box._f276c_[n];
                                idlist[n] = old_id;
                                if (id_map.ContainsKey(old_id))
                                {
                                    object o = id_map[old_id];
                                    // Text box ids may name a component, connector, line or
                                    // attribute, so each type is tried in turn. Any other object
                                    // leaves the id unchanged.
                                    if (o is FTComponent)
                                    {
                                        if (((FTComponent)o)._f26ab_ != null) idlist[n] = ((FTComponent)o)._f26ab_.ID;
                                    }
                                    else if (o is FTConnector)
                                    {
                                        if (((FTConnector)o)._f26ab_ != null) idlist[n] = ((FTConnector)o)._f26ab_.ID;
                                    }
                                    else if (o is FTLine)
                                    {
                                        if (((FTLine)o)._f26ab_ != null) idlist[n] = ((FTLine)o)._f26ab_.ID;
                                    }
                                    else if (o is FTComponent.ComponentAttribute)
                                    {
                                        if (((FTComponent.ComponentAttribute)o)._f26ab_ != null) idlist[n] = ((FTComponent.ComponentAttribute)o)._f26ab_.ID;
                                    }
                                }
                            }
                            c.GraphProps.text_box._f276c_ = idlist;
                        }
                        // parent component
                        if (c._f2a20_ > 0)
                        {
                            // Only positive parent ids are remapped, and only to component copies.
                            // Zero or negative values stay as they are.
                            long oldparid = c._f2a20_;
                            if (id_map.ContainsKey(oldparid))
                            {
                                object o = id_map[oldparid];
                                if (o is FTComponent)
                                {
                                    if (((FTComponent)o)._f26ab_ != null) c._f2a20_ = ((FTComponent)o)._f26ab_.ID;
                                }
                            }
                        }
                        // subDigramId
                        if (c._f2700_ > 0)
                        {
                            // Same rule as the parent id: positive values only, and component
                            // copies only.
                            long oldparid = c._f2700_;
                            if (id_map.ContainsKey(oldparid))
                            {
                                object o = id_map[oldparid];
                                if (o is FTComponent)
                                {
                                    if (((FTComponent)o)._f26ab_ != null) c._f2700_ = ((FTComponent)o)._f26ab_.ID;
                                }
                            }
                        }
                        // terminal strip terminals
                        if (c.objectType == FTObject.ObjectType.TerminalStrip && c.TerminalStrip != null && c.TerminalStrip.terminals != null)
                        {
                            foreach (FTComponent._c13b_._c13c_ t in c.TerminalStrip.terminals)
                            {
                                // Each terminal's _f7c_ is treated as a component id. An id
                                // without a component copy is kept unchanged.
                                long oldparid = t._f7c_;
                                if (id_map.ContainsKey(oldparid))
                                {
                                    object o = id_map[oldparid];
                                    if (o is FTComponent)
                                    {
                                        if (((FTComponent)o)._f26ab_ != null) t._f7c_ = ((FTComponent)o)._f26ab_.ID;
                                    }
                                }
                            }
                        }
                        // connectorCable terminals
                        if (c.objectType == FTObject.ObjectType._e139_ && c._e139_ != null && c._e139_.cables != null)
                        {
                            foreach (FTComponent._c140_._c141_ ca in c._e139_.cables)
                            {
                                // Each cable's _f7c_ is remapped as a component id, by the same
                                // rule as strip terminals.
                                long oldparid = ca._f7c_;
                                if (id_map.ContainsKey(oldparid))
                                {
                                    object o = id_map[oldparid];
                                    if (o is FTComponent)
                                    {
                                        if (((FTComponent)o)._f26ab_ != null) ca._f7c_ = ((FTComponent)o)._f26ab_.ID;
                                    }
                                }
                            }
                        }
                        // cable wires
                        if (c.objectType == FTObject.ObjectType.Cable && c.Cable != null && c.Cable.wires != null)
                        {
                            foreach (FTComponent.CableData.CableWire w in c.Cable.wires)
                            {
                                // A wire carries three ids. _f2a8c_ and _f2a8d_ are remapped only
                                // to connector copies, and _f1045_ only to line copies.
                                long oldparid = w._f2a8c_;
                                object o;
                                if (id_map.ContainsKey(oldparid))
                                {
                                    o = id_map[oldparid];
                                    if (o is FTConnector)
                                    {
                                        if (((FTConnector)o)._f26ab_ != null) w._f2a8c_ = ((FTConnector)o)._f26ab_.ID;
                                    }
                                }
                                oldparid = w._f2a8d_;
                                if (id_map.ContainsKey(oldparid))
                                {
                                    o = id_map[oldparid];
                                    if (o is FTConnector)
                                    {
                                        if (((FTConnector)o)._f26ab_ != null) w._f2a8d_ = ((FTConnector)o)._f26ab_.ID;
                                    }
                                }
                                oldparid = w._f1045_;
                                if (id_map.ContainsKey(oldparid))
                                {
                                    o = id_map[oldparid];
                                    if (o is FTLine)
                                    {
                                        if (((FTLine)o)._f26ab_ != null) w._f1045_ = ((FTLine)o)._f26ab_.ID;
                                    }
                                }
                            }
                        }
                        // connector links
                        foreach (FTConnector con in c)
                            if (con._f2b00_ != null)
                            {
                                // A failure in one connector's link is swallowed here, so the
                                // remaining connectors of the component are still processed.
                                try
                                {
                                    // _f2aea_ is remapped as a component id, and _f82_ as a
                                    // connector id.
                                    long oldparid = con._f2b00_._f2aea_;
                                    object o;
                                    if (id_map.ContainsKey(oldparid))
                                    {
                                        o = id_map[oldparid];
                                        if (o is FTComponent)
                                        {
                                            if (((FTComponent)o)._f26ab_ != null) con._f2b00_._f2aea_ = ((FTComponent)o)._f26ab_.ID;
                                        }
                                    }
                                    oldparid = con._f2b00_._f82_;
                                    if (id_map.ContainsKey(oldparid))
                                    {
                                        o = id_map[oldparid];
                                        if (o is FTConnector)
                                        {
                                            if (((FTConnector)o)._f26ab_ != null) con._f2b00_._f82_ = ((FTConnector)o)._f26ab_.ID;
                                        }
                                    }
                                }
                                catch { }
                            }
                        // components ports links
                        if (c._e13c_ != null)
                        {
                            try
                            {
                                // Unlike the other remappings, each port slot is set to 0 first,
                                // so an id without a connector copy ends as 0 instead of keeping
                                // the source id. For example, {12, 55, 0} where only 12 has a
                                // copy, with id 140, becomes {140, 0, 0}.
                                for (int i = 0; i < c._e13c_._f2aba_.Length; i++)
                                {
                                    long oldparid = c._e13c_._f2aba_[i];
                                    c._e13c_._f2aba_[i] = 0;
                                    if (id_map.ContainsKey(oldparid))
                                    {
                                        object o = id_map[oldparid];
                                        if (o is FTConnector)
                                        {
                                            if (((FTConnector)o)._f26ab_ != null) c._e13c_._f2aba_[i] = ((FTConnector)o)._f26ab_.ID;
                                        }
                                    }
                                }
                            }
                            catch
                            {
                                // If the slot array is null or any step throws, it is replaced by
                                // a zero-filled array of three slots.
                                c._e13c_._f2aba_ = new long[3];
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
            // clear temporary links
            foreach (FTComponent c in copy)
            {
                // The _f26ab_ links are only needed during Clone. They are reset on each copied
                // component, its attributes, its connectors, their lines and the lines'
                // attributes, so these fields of the returned copies no longer point to their
                // originals.
                c._f26ab_ = null;
                foreach (FTComponent.ComponentAttribute a in c._f2a5e_)
                    a._f26ab_ = null;
                foreach (FTConnector connector in c)
                {
                    connector._f26ab_ = null;
                    if (connector.line != null)
                    {
                        connector.line._f26ab_ = null;
                        foreach (FTComponent.ComponentAttribute a in connector.line._f2a5e_)
                            a._f26ab_ = null;
                    }
                }
                // Copies are returned marked unchanged.
                c.changed = false;
            }
            return copy;
        }
        #endregion





        #region SELECTION

        /// <summary>
        /// A kijelölt csoporttagok legfelső csoportjának kijelölése.
        /// </summary>
        public void _f24aa_()
        {
            // For each selected component inside a group, its topmost group parent gets _f2a4b_
            // with the Selected state. Components outside groups are skipped, and a parent shared
            // by several selected members is handled once per member.
            foreach (FTComponent c in Components)
                if (c.GraphProps.state == FTComponent.ComponentGraphics.State.Selected && c.GroupParent != null)
                    c.GetTopGroupParent()._f2a4b_(FTComponent.ComponentGraphics.State.Selected, FTCircuit.ObjectTypeFilter.All, false, 0);
        }
        /// <summary>
        /// Önmagukra kötött csatlakozások bontása, felesleges vonalvégek törlése és automatikus csatlakoztatás.
        /// </summary>
        /// <returns>Visszatérési érték igaz, ha alkatrész törlődött.</returns>
        public bool _f24ab_()
        {
            // First pass: on each _e133_ component (the type _f24bf_ builds), every connector
            // connected to another connector of the same component gets _f2b28_.
            foreach (FTComponent c in Components)
                if (c.objectType == FTObject.ObjectType._e133_)
                {
                    foreach (FTConnector connector in c)
                        if (connector.connection != null &&
                            connector.connection.component == c)
                            connector._f2b28_();
                }
            bool res = false;
            bool refind;
            // The scan repeats while a pass removed a line end, because removing from Components
            // ends that pass's foreach early. For example, two unconnected ungrouped line ends
            // take three passes: one removal each, then a pass that removes nothing.
            do
            {
                refind = false;
                foreach (FTComponent c in Components)
                {
                    if (c.objectType == FTObject.ObjectType.LineEnd)
                    {
                        try
                        {
                            // A line end is expected to have two connectors on layer 0. A missing
                            // layer or connector throws and lands in the catch below.
                            FTConnector _konn0 = c.GraphProps.Layers[0].Connectors[0];
                            FTConnector _konn1 = c.GraphProps.Layers[0].Connectors[1];
                            FTConnector _conn0 = _konn0.connection;
                            FTConnector _conn1 = _konn1.connection;
                            // A line end with neither connector connected, or one for which
                            // _f24ad_ returns true, is removed unless it belongs to a group.
                            // Either way the pass stops here, and another pass follows only if
                            // something was removed.
                            if (_conn0 == null && _conn1 == null)
                            {
                                if (c.GroupParent == null)
                                {
                                    Components.Remove(c);
                                    res = true;
                                    refind = true;
                                }
                                break;
                            }
                            else
                                if (c._f24ad_(_konn0, _konn1))
                            {
                                if (c.GroupParent == null)
                                {
                                    Components.Remove(c);
                                    res = true;
                                    refind = true;
                                }
                                break;
                            }
                        }
                        catch
                        {
                            // A line end whose connectors cannot be read is handled like an
                            // orphan: it is removed if it is outside any group, and the pass
                            // stops.
                            if (c.GroupParent == null)
                            {
                                Components.Remove(c);
                                res = true;
                                refind = true;
                            }
                            break;
                        }
                    }
                    // A failure during auto-connect is ignored, and the pass moves on to the next
                    // component.
                    try
                    {
                        // Auto-connect runs for every component reached in the pass, including
                        // line ends that were kept. Only free connectors belonging to c are tried.
                        // After each successful TryConnect the scan of c's connectors restarts,
                        // and it stops once a full scan connects nothing.
                        if (c.AutoConnect)
                        {
                            bool retry;
                            do
                            {
                                retry = false;
                                foreach (FTConnector connector in c)
                                    if (connector.connection == null &&
                                        connector.component == c &&
                                        c.TryConnect(connector, Components))
                                    {
                                        retry = true;
                                        break;
                                    }
                            }
                            while (retry);
                        }
                    }
                    catch
                    {
                    }
                }
            }
            while (refind);
            // True when at least one line end was removed; connections made or broken alone do not
            // set it.
            return res;
        }
        /// <summary>
        /// Kijelölt vonalak listája bizonyos mennyiségben.
        /// </summary>
        /// <param name="max">Maximális elemszám, ha "0" vagy kisebb akkor korlátlan!</param>
        /// <returns></returns>
        public System.Collections.Generic.List<FTLine> _f24af_(int max)
        {
            // Lines are found through the connectors that carry them, and the component count is
            // used only as the initial capacity. With max 2, the method returns as soon as the
            // second selected line is added, while 0 or -1 collects all. On an exception, the
            // lines gathered so far are returned.
            System.Collections.Generic.List<FTLine> res = new System.Collections.Generic.List<FTLine>(Components.Count);
            try
            {
                foreach (FTComponent c in Components)
                    foreach (FTConnector connector in c)
                        if (connector.line != null && connector.line.GraphProps.state == FTLine._c124_.State.Selected)
                        {
                            res.Add(connector.line);
                            if (max > 0 && res.Count >= max) return res;
                        }
            }
            catch { }
            return res;
        }
        /// <summary>
        /// A látható rétegen lévő látható alkatrészek. A max > 0 esetén csak maximum max darab elemből álló listát ad vissza, egyébként az összeset.
        /// </summary>
        /// <param name="max"></param>
        /// <returns></returns>
        public ComponentList<FTComponent> _f24b0_(int max)
        {
            ComponentList<FTComponent> res;
            try
            {
                // Any exception discards partial results and returns an empty list. The line and
                // connector queries instead return what they had gathered.
                res = new ComponentList<FTComponent>(Components.Count, _f1dc5_);
                int index;
                foreach (FTComponent c in Components)
                    if (c.GraphProps.visible)
                    {
                        index = c.GraphProps.layer;
                        // Only layer indexes 0 to 255 are accepted, and a layer with no entry in
                        // Layers counts as visible. For example, a visible component on layer 3
                        // with Layers[3] null is included, while one on layer 300 is not.
                        if ((index >= 0) && (index <= 0xFF) &&
                            (Layers[index] == null ||
                            Layers[index].visible))
                        {
                            res.Add(c);
                            if (max > 0 && res.Count >= max) return res;
                        }
                    }
            }
            catch { return new ComponentList<FTComponent>(); }
            return res;
        }
        /// <summary>
        /// A látható rétegen lévő látható alkatrészek gyűjteménye.
        /// </summary>
        /// <returns>A látható alkatrész gyűjtemény.</returns>
        public ComponentList<FTComponent> _f24b0_()
        {
            // -1 means no limit, since only a positive max caps the list.
            return _f24b0_(-1);
        }
        /// <summary>
        /// Kijelölt connector-ok listája bizonyos mennyiségben.
        /// </summary>
        /// <param name="max">Maximális elemszám, ha "0" vagy kisebb akkor korlátlan!</param>
        /// <returns></returns>
        public System.Collections.Generic.List<FTConnector> _f24b1_(int max)
        {
            // Connectors are chosen by their own selection state, whatever the state of their
            // component. On an exception, the connectors gathered so far are returned.
            System.Collections.Generic.List<FTConnector> res = new System.Collections.Generic.List<FTConnector>(Components.Count);
            try
            {
                foreach (FTComponent c in Components)
                    foreach (FTConnector connector in c)
                        if (connector.GraphProps.state == FTConnector._c145_.State.Selected)
                        {
                            res.Add(connector);
                            if (max > 0 && res.Count >= max) return res;
                        }
            }
            catch { }
            return res;
        }
        /// <summary>
        /// Az eddig kijelölt connector-ok listája.
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.List<FTConnector> _f24b1_()
        {
            return _f24b1_(-1);
        }
        /// <summary>
        /// Az eddig kijelölt alkatrészek vagy csak a visszatérési tömb max számú eleme. A max > 0 esetén csak maximum max darab elemből álló listát ad vissza, egyébként az összes kijelölt alkatrészt felveszi a listába.
        /// </summary>
        /// <param name="max"></param>
        /// <returns></returns>
        public ComponentList<FTComponent> SelectedCircuitComponents(int max)
        {
            // There is no try/catch here, so an exception raised while scanning components reaches
            // the caller.
            ComponentList<FTComponent> res = new ComponentList<FTComponent>(Components.Count, _f1dc5_);
            foreach (FTComponent c in Components)
                if (c.GraphProps.state == FTComponent.ComponentGraphics.State.Selected)
                {
                    res.Add(c);
                    if (max > 0 && res.Count >= max) return res;
                }
            return res;
        }
        /// <summary>
        /// Az eddig kijelölt alkatrészek gyűjteménye.
        /// </summary>
        /// <returns>A kijelölt alkatrész gyűjtemény.</returns>
        public ComponentList<FTComponent> SelectedCircuitComponents()
        {
            return this.SelectedCircuitComponents(-1);
        }
        /// <summary>
        /// Az eddig kijelölt, nem zárolt és nem rögzített alkatrészek. A max > 0 esetén csak maximum max darab elemből álló listát ad vissza, egyébként az összeset.
        /// </summary>
        /// <param name="max"></param>
        /// <returns></returns>
        public ComponentList<FTComponent> _f24b3_(int max)
        {
            // _f2a3c_ is called with the layer table and must return true. A layer index outside 0
            // to 255, or one with no Layers entry, counts as editable. For example, layer -1
            // passes, while layer 5 passes only if Layers[5] is null or editable.
            ComponentList<FTComponent> res = new ComponentList<FTComponent>(Components.Count, _f1dc5_);
            foreach (FTComponent c in Components)
                if (c.GraphProps.state == FTComponent.ComponentGraphics.State.Selected
                    && c._f2a3c_(Layers)
                    && (c.GraphProps.layer < 0 || c.GraphProps.layer > 255 || Layers[c.GraphProps.layer] == null || Layers[c.GraphProps.layer].editable))
                {
                    res.Add(c);
                    if (max > 0 && res.Count >= max) return res;
                }
            return res;
        }
        /// <summary>
        /// Az eddig kijelölt, nem zárolt és nem rögzített alkatrészek gyűjteménye.
        /// </summary>
        /// <returns>A kijelölt alkatrész gyűjtemény.</returns>
        public ComponentList<FTComponent> _f24b3_()
        {
            return this._f24b3_(-1);
        }
        /// <summary>
        /// Az eddig kijelölt csomópontok gyűjteménye.
        /// </summary>
        /// <returns>A kijelölt csomópontok gyűjteménye.</returns>
        public ComponentList<FTComponent> _f24b4_(int max)
        {
            // Only selected components of type _e133_ are collected, under the usual positive max
            // rule.
            ComponentList<FTComponent> res = new ComponentList<FTComponent>(Components.Count, _f1dc5_);
            foreach (FTComponent c in Components)
                if (c.objectType == FTObject.ObjectType._e133_ && c.GraphProps.state == FTComponent.ComponentGraphics.State.Selected)
                {
                    res.Add(c);
                    if (max > 0 && res.Count >= max) return res;
                }
            return res;
        }
        /// <summary>
        /// Az eddig kijelölt csomópontok gyűjteménye.
        /// </summary>
        /// <returns>A kijelölt csomópontok gyűjteménye.</returns>
        public ComponentList<FTComponent> _f24b4_()
        {
            return this._f24b4_(-1);
        }
        /// <summary>
        /// Az eddig kijelölt, hivatkozásokkal rendelkező alkatrészek.
        /// </summary>
        /// <returns>A kijelölt alkatrészek listája.</returns>
        public ArrayList GetSelectedComponentsWithLinks()
        {
            // Returns an untyped ArrayList. A component is included when it is selected and
            // _f2ad6_() yields a non-empty collection; that collection is built again for each
            // selected component during the test.
            ArrayList res = new ArrayList(Components.Count);
            foreach (FTComponent c in Components)
                if (c.GraphProps.state == FTComponent.ComponentGraphics.State.Selected &&
                    c._f2ad6_().Count > 0)
                    res.Add(c);
            return res;
        }
        /// <summary>
        /// Az eddig kijelölt szöveg dobozok gyűjteménye.
        /// </summary>
        /// <returns>A kijelölt szöveg dobozok gyűjteménye.</returns>
        public ComponentList<FTComponent> _f24b7_(int max, bool only_if_owner_is_not_selected)
        {
            // A component counts when it has a text box with a non-null _f276c_ id array, and
            // either it or its _f2a1e_ component is selected. An exception on one component skips
            // only that component.
            ComponentList<FTComponent> res = new ComponentList<FTComponent>(Components.Count, _f1dc5_);
            foreach (FTComponent c in Components)
            {
                try
                {
                    if (c.GraphProps.text_box != null && c.GraphProps.text_box._f276c_ != null)
                        if (c.GraphProps.state == FTComponent.ComponentGraphics.State.Selected || (c._f2a1e_ != null && c._f2a1e_.GraphProps.state == FTComponent.ComponentGraphics.State.Selected))
                        {
                            bool add = true;
                            // With only_if_owner_is_not_selected set, a text box owned by a
                            // connector whose component is selected is skipped. Owners that are
                            // not connectors never exclude it.
                            if (only_if_owner_is_not_selected && c.OwnerObject != null && c.OwnerObject is FTConnector)
                            {
                                FTConnector f = (FTConnector)c.OwnerObject;
                                if (f.component != null && f.component.GraphProps.state == FTComponent.ComponentGraphics.State.Selected)
                                    add = false;
                            }
                            if (add)
                            {
                                res.Add(c);
                                if (max > 0 && res.Count >= max) return res;
                            }
                        }
                }
                catch { }
            }
            return res;
        }
        /// <summary>
        /// Az eddig kijelölt, csoporthoz nem tartozó alkatrészek gyűjteménye, max mérettel.
        /// </summary>
        /// <returns>A kijelölt alkatrész gyűjtemény.</returns>
        public ComponentList<FTComponent> _f24b8_(int max)
        {
            // Selected components inside a group are left out, so only top-level selected entries
            // are returned.
            ComponentList<FTComponent> res = new ComponentList<FTComponent>(Components.Count, _f1dc5_);
            foreach (FTComponent c in Components)
                if (c.GroupParent == null &&
                    c.GraphProps.state == FTComponent.ComponentGraphics.State.Selected)
                {
                    res.Add(c);
                    if (max > 0 && res.Count >= max) return res;
                }
            return res;
        }
        /// <summary>
        /// Az eddig kijelölt, csoporthoz nem tartozó alkatrészek gyűjteménye.
        /// </summary>
        /// <returns>A kijelölt alkatrész gyűjtemény.</returns>
        public ComponentList<FTComponent> _f24b8_()
        {
            return this._f24b8_(-1);
        }
        /// <summary>
        /// Másolja a kijelöltség állapotát a csoport objektumok alkatrészeire.
        /// </summary>
        public void _f24b9_()
        {
            foreach (FTComponent c in Components)
            {
                // The component's own state is pushed down. Group objects (_e134_) pass it to each
                // GroupChildren member, tables pass it to their _f2a1e_ component, and other types
                // are ignored.
                FTComponent.ComponentGraphics.State state = c.GraphProps.state;
                switch (c.objectType)
                {
                    case FTObject.ObjectType._e134_:
                        if (c.GroupChildren != null)
                            foreach (FTComponent ch in c.GroupChildren)
                                ch._f24b9_(state);
                        break;
                    case FTObject.ObjectType.Table:
                        if (c._f2a1e_ != null)
                            c._f2a1e_._f24b9_(state);
                        break;
                }
            }
        }
        /// <summary>
        /// Az eddig kijelölt csoport objektumok gyűjteménye.
        /// </summary>
        /// <returns>A kijelölt csoport objektumok gyűjteménye.</returns>
        public ComponentList<FTComponent> _f24ba_(int max)
        {
            // A group qualifies when it is selected, is an _e134_ object, has at least one child,
            // is not itself inside a group, and has _f2a3f_ false.
            ComponentList<FTComponent> res = new ComponentList<FTComponent>(Components.Count, _f1dc5_);
            foreach (FTComponent c in Components)
                if (!c._f2a3f_ && c.GroupParent == null && c.GroupChildren != null && c.GroupChildren.Count > 0 && c.GraphProps.state == FTComponent.ComponentGraphics.State.Selected && c.objectType == FTObject.ObjectType._e134_)
                {
                    res.Add(c);
                    if (max > 0 && res.Count >= max) return res;
                }
            return res;
        }
        /// <summary>
        /// Az eddig kijelölt csoport objektumok gyűjteménye.
        /// </summary>
        /// <returns>A kijelölt csoport objektumok gyűjteménye.</returns>
        public ComponentList<FTComponent> _f24ba_()
        {
            return this._f24ba_(-1);
        }
        /// <summary>
        /// Az eddig kijelölt alkatrészek, amelyeknek nincs tulajdonosa, vagy a tulajdonosuk nincs kijelölve.
        /// </summary>
        /// <returns>A kijelölt alkatrészek gyűjteménye.</returns>
        public ComponentList<FTComponent> _f24bb_(int max)
        {
            ComponentList<FTComponent> res = new ComponentList<FTComponent>(Components.Count, _f1dc5_);
            foreach (FTComponent c in Components)
            {
                try
                {
                    // Selected components that pass _f2a3c_ are kept in three cases: they have no
                    // owner, their owner component is not selected, or their owner connector is
                    // neither selected nor on a selected component. An owner of any other type
                    // keeps them out. For example, a label owned by a connector on a selected
                    // component is skipped. An exception, such as an owner connector without a
                    // component, skips that entry.
                    if (c.GraphProps.state == FTComponent.ComponentGraphics.State.Selected && c._f2a3c_(Layers))
                    {
                        bool add = false;
                        if (c.OwnerObject == null)
                            add = true;
                        else
                            if (c.OwnerObject is FTComponent && ((FTComponent)c.OwnerObject).GraphProps.state != FTComponent.ComponentGraphics.State.Selected)
                            add = true;
                        else
                                if ((c.OwnerObject is FTConnector
                                && ((FTConnector)c.OwnerObject).GraphProps.state != FTConnector._c145_.State.Selected
                                && ((FTConnector)c.OwnerObject).component.GraphProps.state != FTComponent.ComponentGraphics.State.Selected))
                            add = true;
                        if (add)
                        {
                            res.Add(c);
                            if (max > 0 && res.Count >= max) return res;
                        }
                    }
                }
                catch { }
            }
            return res;
        }
        /// <summary>
        /// A kijelölt csoportok alkatrészei, amelyeknek nincs tulajdonosa, vagy a tulajdonosuk nincs kijelölve.
        /// </summary>
        /// <returns>Az alkatrészek gyűjteménye.</returns>
        public ComponentList<FTComponent> _f24bc_(int max)
        {
            ComponentList<FTComponent> res = new ComponentList<FTComponent>(Components.Count, _f1dc5_);
            foreach (FTComponent c in Components)
            {
                try
                {
                    // Same owner rules as _f24bb_, but the selection test is made on the topmost
                    // group parent rather than on the component itself, and _f2a3c_ is not
                    // checked.
                    if (c.GetTopGroupParent().GraphProps.state == FTComponent.ComponentGraphics.State.Selected)
                    {
                        bool add = false;
                        if (c.OwnerObject == null)
                            add = true;
                        else
                            if (c.OwnerObject is FTComponent && ((FTComponent)c.OwnerObject).GraphProps.state != FTComponent.ComponentGraphics.State.Selected)
                            add = true;
                        else
                                if ((c.OwnerObject is FTConnector
                                && ((FTConnector)c.OwnerObject).GraphProps.state != FTConnector._c145_.State.Selected
                                && ((FTConnector)c.OwnerObject).component.GraphProps.state != FTComponent.ComponentGraphics.State.Selected))
                            add = true;
                        if (add)
                        {
                            res.Add(c);
                            if (max > 0 && res.Count >= max) return res;
                        }
                    }
                }
                catch { }
            }
            return res;
        }
        /// <summary>
        /// Az eddig kijelölt, tulajdonos nélküli, csoporthoz nem tartozó primitívek gyűjteménye (táblázatok nélkül).
        /// </summary>
        /// <returns>A kijelölt primitívet tartalmazó alkatrészek gyűjteménye.</returns>
        public ComponentList<FTComponent> _f24bd_(int max)
        {
            try
            {
                // Components with an owner, group members and those with _f2a3f_ set are excluded
                // as well. On an exception, an empty list with capacity 1 is returned.
                ComponentList<FTComponent> res = new ComponentList<FTComponent>(Components.Count, _f1dc5_);
                // Tables are left out here; _f24be_ adds them back.
                foreach (FTComponent c in Components)
                    if (c.OwnerObject == null && c.objectType != FTObject.ObjectType.Table && c.GroupParent == null && !c._f2a3f_ && c.GraphProps.state == FTComponent.ComponentGraphics.State.Selected)
                    {
                        res.Add(c);
                        if (max > 0 && res.Count >= max) return res;
                    }
                return res;
            }
            catch { }
            return new ComponentList<FTComponent>(1, _f1dc5_);
        }
        /// <summary>
        /// Az eddig kijelölt, tulajdonos nélküli primitívek és táblázatok gyűjteménye.
        /// </summary>
        /// <returns>A kijelölt primitívet tartalmazó alkatrészek gyűjteménye.</returns>
        public ComponentList<FTComponent> _f24be_(int max)
        {
            ComponentList<FTComponent> res = new ComponentList<FTComponent>(Components.Count, _f1dc5_);
            foreach (FTComponent c in Components)
                if ((c.OwnerObject == null) || (c.objectType == FTObject.ObjectType.Table))
                    if (c.GroupParent == null && !c._f2a3f_ && c.GraphProps.state == FTComponent.ComponentGraphics.State.Selected)
                    {
                        res.Add(c);
                        if (max > 0 && res.Count >= max) return res;
                    }
            return res;
        }
        /// <summary>
        /// Az eddig kijelölt, tulajdonos nélküli primitívek és táblázatok gyűjteménye.
        /// </summary>
        /// <returns>A kijelölt primitívet tartalmazó alkatrészek gyűjteménye.</returns>
        public ComponentList<FTComponent> _f24be_()
        {
            // -1 lifts the limit, so every qualifying component is returned.
            return this._f24be_(-1);
        }
        /// <summary>
        /// Csomópont létrehozása négy csatlakozóval.
        /// </summary>
        /// <param name="medium">Objektum közege.</param>
        /// <param name="cx">Csomópont középpontja (x).</param>
        /// <param name="cy">Csomópont középpontja (y).</param>
        /// <param name="style">Stílus.</param>
        /// <param name="monoMode">Igaz esetén monomódus!</param>
        /// <param name="parentGroup">Szülő csoport.</param>
        /// <returns>Új alkatrész.</returns>
        public FTComponent _f24bf_(FTObject.MediumType medium, double cx, double cy, FTComponent.ComponentGraphics.ConnectorStyle style, bool monoMode, FTComponent parentGroup)
        {
            // The node is created with parentGroup passed to its constructor, and it is added to
            // Components before its geometry and connectors are set.
            FTComponent c = new FTComponent(FTObject.ObjectType._e133_, parentGroup);
            c.GraphProps._f10fa_ = style;
            if (monoMode)
            {
                // In mono mode, an attribute named by FTConst._f2f90_ is set with two empty
                // strings, and _f26ca_ is set.
                c.SetAttribute(FTConst._f2f90_, "", "");
                c._f26ca_ = true;
            }
            c._f261a_.MoName = FTObject._f26af_(c.objectType, medium);
            // changed is cleared before the component is added and before its geometry and
            // connectors are set.
            c.changed = false;
            this.Components.Add(c);
            // The origin is the center minus half of the 12 x 12 extent, so the box is centered on
            // the given point. For example, cx 100 and cy 50 give origin (94, 44) and a box
            // reaching (106, 56).
            c.GraphProps.origin = new PointD(cx - 6.0d, cy - 6.0d);
            c.GraphProps.extent = new SizeD(12.0d, 12.0d);
            FTConnector co1 = new FTConnector(medium);
            FTConnector co2 = new FTConnector(medium);
            FTConnector co3 = new FTConnector(medium);
            FTConnector co4 = new FTConnector(medium);
            // A connector layer is added only when the component has none, so all four connectors
            // go on layer 0.
            if (c.GraphProps.Layers.Length < 1)
                c.GraphProps.AddLayer("connectors");
            c.AddConnector(c.GraphProps.Layers[0], co1);
            c.AddConnector(c.GraphProps.Layers[0], co2);
            c.AddConnector(c.GraphProps.Layers[0], co3);
            c.AddConnector(c.GraphProps.Layers[0], co4);
            // Connector tokens are looked up only when the library _f808_ is set. Indexes 0 to 3
            // follow the order in which the connectors were added.
            if (this._f808_ != null)
            {
                co1._f2b08_ = this.GetConnectorToken(medium, 0);
                co2._f2b08_ = this.GetConnectorToken(medium, 1);
                co3._f2b08_ = this.GetConnectorToken(medium, 2);
                co4._f2b08_ = this.GetConnectorToken(medium, 3);
            }
            // All four connectors get the same _f2af3_ point (0, 0) and a 10 x 10 extent, both
            // taken from the first connector.
            co1.GraphProps._f2af3_ = new PointD(0.0d, 0.0d);
            co2.GraphProps._f2af3_ = co1.GraphProps._f2af3_;
            co3.GraphProps._f2af3_ = co1.GraphProps._f2af3_;
            co4.GraphProps._f2af3_ = co1.GraphProps._f2af3_;
            co1.GraphProps.extent = new SizeD(10.0d, 10.0d);
            co2.GraphProps.extent = co1.GraphProps.extent;
            co3.GraphProps.extent = co1.GraphProps.extent;
            co4.GraphProps.extent = co1.GraphProps.extent;
            return c;
        }
        /// <summary>
        /// Ident of connector number index of the multi-pin model of the medium in the library, or
        /// null when the library has no such model.
        /// </summary>
        private string GetConnectorToken(FTObject.MediumType medium, int index)
        {
            // The model name comes from the same _f26af_ lookup that sets a new node's MoName,
            // using the node type _e133_.
            string mo_name = FTObject._f26af_(FTObject.ObjectType._e133_, medium);
            if (mo_name == null) return null;
            ComponentLibrary.ComponentClass model = _f808_._f2dee_(mo_name);
            // _f1997_ is asked for the "ident" value at the given connector index of the model.
            return model != null ? model._f1997_("ident", index) : null;
        }
        /// <summary>
        /// Csomópont létrehozása négy csatlakozóval.
        /// </summary>
        /// <param name="medium">Objektum közege.</param>
        /// <param name="center">Csomópont középpontja (Pont).</param>
        /// <param name="style">Stílus.</param>
        /// <param name="monoMode">Igaz esetén monomódus!</param>
        /// <param name="parentGroup">Szülő csoport.</param>
        /// <returns>Új alkatrész.</returns>
        public FTComponent _f24bf_(FTObject.MediumType medium, PointD center, FTComponent.ComponentGraphics.ConnectorStyle style, bool monoMode, FTComponent parentGroup)
        {
            // Forwards the point's X and Y to the coordinate overload, which does all the work.
            return this._f24bf_(medium, center.X, center.Y, style, monoMode, parentGroup);
        }
        #endregion

        #region UTILS

        /// <summary>
        /// Attribútum keresése a megadott listában.
        /// </summary>
        /// <param name="name">Attribútum neve.</param>
        /// <param name="list">Attribútumok listája.</param>
        /// <returns>Attribútum.</returns>
        private FTComponent.ComponentAttribute _f903_(string name, FTComponent.ComponentAttribute[] list)
        {
            try
            {
                // Returns the first attribute whose name equals name under ordinal string
                // comparison, so of two attributes with the same name the earlier one wins. A null
                // or empty list, no match, or an exception gives null.
                if (list != null && list.Length > 0)
                {
                    foreach (FTComponent.ComponentAttribute a in list)
                        if (a.name == name)
                            return a;
                }
            }
            catch { }
            return null;
        }

        #endregion
    }

}
