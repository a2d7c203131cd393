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
        public ObjectList<FTComponent> Clone(bool copy_primitives, bool new_id, bool deep_copy)
        {
            // The deep_copy argument is overwritten here, so every branch guarded by deep_copy
            // below always runs and the caller's value has no effect.
            deep_copy = true;

            // original	with copied	components
            ObjectList<FTComponent> copy = null;
            // The lock covers cloning and relinking so Components does not change while the
            // id-keyed map is built and read; the new-id pass below runs outside it and only
            // touches the copy.
            lock (this)
            {
                copy = new ObjectList<FTComponent>(Components.Count, Components._f1dc5_);
                copy.useless_components = new List<long>(Components.useless_components);
                // [original component] -> [copied component]
                Dictionary<long, FTComponent> hash_map = new Dictionary<long, FTComponent>(Components.Count);
                foreach (FTComponent c in Components)
                {
                    // Each component is cloned first and its lines are cloned after, because a
                    // line is reached only through the connector that holds it and must be
                    // attached to the copied connector at the same layer and index.
                    FTComponent n = c.Clone(copy_primitives, new_id, deep_copy);
                    copy.Add(n);
                    hash_map.Add(c.ID, n);
                    // vonalak és csatlakozások
                    for (int l = 0; l < c.GraphProps.Layers.Length; l++)
                    {
                        FTComponent.ComponentGraphics.LayersType layer = c.GraphProps.Layers[l];
                        // The copy is assumed to have the same layer count and connector order as
                        // the original, so index l and x address matching elements on both sides.
                        FTComponent.ComponentGraphics.LayersType new_layer = n.GraphProps.Layers[l];
                        if (layer.connectors != null &&
                            layer.connectors.Length > 0)
                            for (int x = 0; x < layer.connectors.Length; x++)
                            {
                                FTConnector connector = layer.connectors[x];
                                FTConnector nc = new_layer.connectors[x];
                                if (connector.line != null)
                                {
                                    // The line is cloned separately and wired in both directions
                                    // (connector to line, line back to connector), so the copied
                                    // line never refers to the original connector.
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
                    foreach (FTConnector nc in c)
                    {
                        // _task_data_buffer is read back as the original of this copied connector,
                        // so c.Clone must have set it on the copy; the crosslink pass depends on
                        // that link existing for every connector.
                        FTConnector connector = (FTConnector)nc._task_data_buffer;
                        FTConnector connection = connector.connection;
                        // connections
                        if (connection != null)
                        {
                            // The partner's own _task_data_buffer points at its copy only when the
                            // partner was cloned in this pass; for a partner outside the copied
                            // set it may be null, and the connection is then left null instead of
                            // pointing into the source circuit.
                            nc.connection = (FTConnector)connection._task_data_buffer;
                            if (nc.connection != null)
                                nc.connection.connection = nc;
                        }
                        // originProps
                        if (nc._prop_OriginComponent != null &&
                            nc._prop_OriginComponent._task_data_buffer != null)
                        {
                            // The origin component is replaced only when it is inside the copied
                            // set; otherwise it is dropped, so the copy never owns a part of the
                            // source diagram.
                            if (hash_map.ContainsKey(nc._prop_OriginComponent.ID))
                            {
                                nc._prop_OriginComponent = (FTComponent)nc._prop_OriginComponent._task_data_buffer;
                                // LinkOwner and Owner are set after swapping to the copy, making
                                // the copied origin component belong to this copied connector.
                                LinkOwner(nc._prop_OriginComponent, nc.ID);
                                nc._prop_OriginComponent.Owner = nc;
                            }
                            else
                                nc._prop_OriginComponent = null;
                        }
                        // line props
                        if (nc.line != null)
                        {
                            FTLine l = nc.line;
                            if (l.sourceComponent != null)
                            {
                                // Same rule for a line's source component: kept and re-owned only
                                // when it was part of the copy, else cleared.
                                if (hash_map.ContainsKey(l.sourceComponent.ID))
                                {
                                    l.sourceComponent = (FTComponent)l.sourceComponent._task_data_buffer;
                                    LinkOwner(l.sourceComponent, l.ID);
                                    l.sourceComponent.Owner = l;
                                }
                                else
                                    l.sourceComponent = null;
                            }
                            if (deep_copy)
                            {
                                // attribute links
                                foreach (FTComponent.ComponentAttribute a in l.attributes)
                                {
                                    if (a.setResultsAndDependentsInComponent != null)
                                    {
                                        if (hash_map.ContainsKey(a.setResultsAndDependentsInComponent.ID))
                                        {
                                            // An attribute target inside the set but without a
                                            // buffered copy is left unchanged, which keeps the
                                            // original reference; only targets outside the set are
                                            // cleared.
                                            if (a.setResultsAndDependentsInComponent._task_data_buffer != null)
                                            {
                                                a.setResultsAndDependentsInComponent = (FTComponent)a.setResultsAndDependentsInComponent._task_data_buffer;
                                                LinkOwner(a.setResultsAndDependentsInComponent, a.ID);
                                                a.setResultsAndDependentsInComponent.Owner = l;
                                            }
                                        }
                                        else
                                            a.setResultsAndDependentsInComponent = null;
                                    }
                                }
                            }
                        }
                    }
                    // groupComponents 
                    if (c.groupComponents != null)
                    {
                        // Group members are rebuilt from their copies only; members that were not
                        // cloned are silently left out, so a partially copied group shrinks
                        // instead of referencing originals.
                        List<FTComponent> groupc = new List<FTComponent>(c.groupComponents.Count);
                        foreach (FTComponent g in c.groupComponents)
                            if (g._task_data_buffer != null)
                            {
                                groupc.Add((FTComponent)g._task_data_buffer);
                                ((FTComponent)g._task_data_buffer).Owner = c;
                            }
                        c.groupComponents = groupc;
                    }
                    // primerComponents
                    if (c.primerComponents != null)
                    {
                        // Primer, sub-diagram and connected lists are filtered the same way,
                        // keeping only members that have a copy; unlike group members, their Owner
                        // is not changed.
                        ObjectList<FTComponent> pc = new ObjectList<FTComponent>(c.primerComponents.Count, _f1dc5_);
                        foreach (FTComponent g in c.primerComponents)
                            if (g._task_data_buffer != null)
                                pc.Add((FTComponent)g._task_data_buffer);
                        c.primerComponents = pc;
                    }
                    // subDigramComponents 
                    if (c.subDigramComponents != null)
                    {
                        ObjectList<FTComponent> sc = new ObjectList<FTComponent>(c.subDigramComponents.Count, _f1dc5_);
                        foreach (FTComponent g in c.subDigramComponents)
                            if (g._task_data_buffer != null)
                                sc.Add((FTComponent)g._task_data_buffer);
                        c.subDigramComponents = sc;
                    }
                    // sourceComponent
                    if (c.sourceComponent != null)
                    {
                        // A component's source component is kept and re-owned only when it was
                        // copied with it; otherwise the reference is cut.
                        if (hash_map.ContainsKey(c.sourceComponent.ID))
                        {
                            c.sourceComponent = (FTComponent)c.sourceComponent._task_data_buffer;
                            LinkOwner(c.sourceComponent, c.ID);
                            c.sourceComponent.Owner = c;
                        }
                        else
                            c.sourceComponent = null;
                    }
                    // derivateComponent
                    if (c.derivateComponent != null)
                    {
                        // Derivate and target references are swapped to their copies when in the
                        // set, else cleared; no ownership is changed for them.
                        if (hash_map.ContainsKey(c.derivateComponent.ID))
                            c.derivateComponent = (FTComponent)c.derivateComponent._task_data_buffer;
                        else
                            c.derivateComponent = null;
                    }
                    // ConnectedComponents 
                    if (c.ConnectedComponents != null)
                    {
                        ObjectList<FTComponent> con = new ObjectList<FTComponent>(c.ConnectedComponents.Count, _f1dc5_);
                        foreach (FTComponent g in c.ConnectedComponents)
                            if (g._task_data_buffer != null)
                                con.Add((FTComponent)g._task_data_buffer);
                        c.ConnectedComponents = con;
                    }
                    // targetComponent
                    if (c.targetComponent != null)
                    {
                        if (hash_map.ContainsKey(c.targetComponent.ID))
                            c.targetComponent = (FTComponent)c.targetComponent._task_data_buffer;
                        else
                            c.targetComponent = null;
                    }
                    if (deep_copy)
                    {
                        // attribute links
                        foreach (FTComponent.ComponentAttribute a in c.attributes)
                        {
                            if (a.setResultsAndDependentsInComponent != null)
                            {
                                if (hash_map.ContainsKey(a.setResultsAndDependentsInComponent.ID))
                                {
                                    if (a.setResultsAndDependentsInComponent._task_data_buffer != null)
                                    {
                                        a.setResultsAndDependentsInComponent = (FTComponent)a.setResultsAndDependentsInComponent._task_data_buffer;
                                        LinkOwner(a.setResultsAndDependentsInComponent, a.ID);
                                        a.setResultsAndDependentsInComponent.Owner = c;
                                    }
                                }
                                else
                                    a.setResultsAndDependentsInComponent = null;
                            }
                        }
                    }
                }
                // setup geometry
                SetupGeometry(copy);
            }

            // new ids
            if (new_id)
            {
                // id_map is filled by FillIdMap from this circuit, so it maps the ids of the
                // originals to their objects; each object's _task_data_buffer then leads to its
                // copy and that copy's new id.
                Hashtable id_map = new Hashtable();
                FillIdMap(id_map);

                // Every id stored as a plain number is translated here. An id with no entry, or
                // whose object has no copy, keeps its old value, so it still names an object of
                // the source circuit.
                foreach (FTComponent c in copy)
                {
                    // Any failure while translating one component's ids is swallowed, leaving that
                    // component partly translated while the rest are still processed.
                    try
                    {
                        // text_box
                        if (c.GraphProps.text_box != null &&
                            c.GraphProps.text_box.visible &&
                            c.GraphProps.text_box.owner_list_of_ids != null && c.GraphProps.text_box.owner_list_of_ids.Length > 0)
                        {
                            // The list is rebuilt into a new array; each slot starts as the old id
                            // and is overwritten only when a copy is found, e.g. ids {5, 9} with
                            // only 5 copied as 40 become {40, 9}.
                            long[] idlist = new long[c.GraphProps.text_box.owner_list_of_ids.Length];
                            for (int n = 0; n < c.GraphProps.text_box.owner_list_of_ids.Length; n++)
                            {
                                long old_id = c.GraphProps.text_box.owner_list_of_ids[n];
                                idlist[n] = old_id;
                                if (id_map.ContainsKey(old_id))
                                {
                                    object o = id_map[old_id];
                                    // The map holds mixed object kinds, so the id is translated
                                    // only when the object type matches a kind that has a buffered
                                    // copy.
                                    if (o is FTComponent)
                                    {
                                        if (((FTComponent)o)._task_data_buffer != null) idlist[n] = ((FTComponent)o)._task_data_buffer.ID;
                                    }
                                    else if (o is FTConnector)
                                    {
                                        if (((FTConnector)o)._task_data_buffer != null) idlist[n] = ((FTConnector)o)._task_data_buffer.ID;
                                    }
                                    else if (o is FTLine)
                                    {
                                        if (((FTLine)o)._task_data_buffer != null) idlist[n] = ((FTLine)o)._task_data_buffer.ID;
                                    }
                                    else if (o is FTComponent.ComponentAttribute)
                                    {
                                        if (((FTComponent.ComponentAttribute)o)._task_data_buffer != null) idlist[n] = ((FTComponent.ComponentAttribute)o)._task_data_buffer.ID;
                                    }
                                }
                            }
                            c.GraphProps.text_box.owner_list_of_ids = idlist;
                        }
                        // parent component
                        if (c.ParentLink.ParentId > 0)
                        {
                            long oldparid = c.ParentLink.ParentId;
                            if (id_map.ContainsKey(oldparid))
                            {
                                object o = id_map[oldparid];
                                if (o is FTComponent)
                                {
                                    if (((FTComponent)o)._task_data_buffer != null) c.ParentLink.ParentId = ((FTComponent)o)._task_data_buffer.ID;
                                }
                            }
                        }
                        // subDigramId
                        if (c.subDigramId > 0)
                        {
                            long oldparid = c.subDigramId;
                            if (id_map.ContainsKey(oldparid))
                            {
                                object o = id_map[oldparid];
                                if (o is FTComponent)
                                {
                                    if (((FTComponent)o)._task_data_buffer != null) c.subDigramId = ((FTComponent)o)._task_data_buffer.ID;
                                }
                            }
                        }
                        // terminal strip terminals
                        if (c.Type == FTObject.ObjectType.TerminalStrip && c.TerminalStrip != null && c.TerminalStrip.terminals != null)
                        {
                            foreach (FTComponent.ComponentTerminalStrip.Terminal t in c.TerminalStrip.terminals)
                            {
                                long oldparid = t.ConnectionComponentId;
                                if (id_map.ContainsKey(oldparid))
                                {
                                    object o = id_map[oldparid];
                                    // Terminal and cable connection ids are only translated when
                                    // they refer to a component; an id resolving to another object
                                    // kind is kept.
                                    if (o is FTComponent)
                                    {
                                        if (((FTComponent)o)._task_data_buffer != null) t.ConnectionComponentId = ((FTComponent)o)._task_data_buffer.ID;
                                    }
                                }
                            }
                        }
                        // connectorCable terminals
                        if (c.Type == FTObject.ObjectType.ConnectorCable && c.ConnectorCable != null && c.ConnectorCable.cables != null)
                        {
                            foreach (FTComponent.ComponentConnectorCable.Cable ca in c.ConnectorCable.cables)
                            {
                                long oldparid = ca.ConnectionComponentId;
                                if (id_map.ContainsKey(oldparid))
                                {
                                    object o = id_map[oldparid];
                                    if (o is FTComponent)
                                    {
                                        if (((FTComponent)o)._task_data_buffer != null) ca.ConnectionComponentId = ((FTComponent)o)._task_data_buffer.ID;
                                    }
                                }
                            }
                        }
                        // cable wires
                        if (c.Type == FTObject.ObjectType.Cable && c.Cable != null && c.Cable.wires != null)
                        {
                            foreach (FTComponent.ComponentCable.Wire w in c.Cable.wires)
                            {
                                long oldparid = w.ConnectorAId;
                                object o;
                                // A wire's two ends must resolve to connectors and its line id to
                                // a line; each of the three ids is translated independently.
                                if (id_map.ContainsKey(oldparid))
                                {
                                    o = id_map[oldparid];
                                    if (o is FTConnector)
                                    {
                                        if (((FTConnector)o)._task_data_buffer != null) w.ConnectorAId = ((FTConnector)o)._task_data_buffer.ID;
                                    }
                                }
                                oldparid = w.ConnectorBId;
                                if (id_map.ContainsKey(oldparid))
                                {
                                    o = id_map[oldparid];
                                    if (o is FTConnector)
                                    {
                                        if (((FTConnector)o)._task_data_buffer != null) w.ConnectorBId = ((FTConnector)o)._task_data_buffer.ID;
                                    }
                                }
                                oldparid = w.ConnectorLineId;
                                if (id_map.ContainsKey(oldparid))
                                {
                                    o = id_map[oldparid];
                                    if (o is FTLine)
                                    {
                                        if (((FTLine)o)._task_data_buffer != null) w.ConnectorLineId = ((FTLine)o)._task_data_buffer.ID;
                                    }
                                }
                            }
                        }
                        // connector links
                        foreach (FTConnector con in c)
                            if (con.actions != null)
                            {
                                // A failure in one connector's action ids is caught per connector,
                                // so the remaining connectors of the component are still
                                // translated.
                                try
                                {
                                    long oldparid = con.actions.CommandId;
                                    object o;
                                    if (id_map.ContainsKey(oldparid))
                                    {
                                        o = id_map[oldparid];
                                        if (o is FTComponent)
                                        {
                                            if (((FTComponent)o)._task_data_buffer != null) con.actions.CommandId = ((FTComponent)o)._task_data_buffer.ID;
                                        }
                                    }
                                    oldparid = con.actions.LinkConnectorId;
                                    if (id_map.ContainsKey(oldparid))
                                    {
                                        o = id_map[oldparid];
                                        if (o is FTConnector)
                                        {
                                            if (((FTConnector)o)._task_data_buffer != null) con.actions.LinkConnectorId = ((FTConnector)o)._task_data_buffer.ID;
                                        }
                                    }
                                }
                                catch { }
                            }
                        // components ports links
                        if (c.Ports != null)
                        {
                            try
                            {
                                for (int i = 0; i < c.Ports.PortIds.Length; i++)
                                {
                                    long oldparid = c.Ports.PortIds[i];
                                    // Unlike the other ids, a port id is reset to 0 first, so a
                                    // port whose target was not copied ends up unset instead of
                                    // keeping the old id.
                                    c.Ports.PortIds[i] = 0;
                                    if (id_map.ContainsKey(oldparid))
                                    {
                                        object o = id_map[oldparid];
                                        if (o is FTConnector)
                                        {
                                            if (((FTConnector)o)._task_data_buffer != null) c.Ports.PortIds[i] = ((FTConnector)o)._task_data_buffer.ID;
                                        }
                                    }
                                }
                            }
                            catch
                            {
                                // If translating the ports fails, for example because PortIds is
                                // null, the array is replaced with three empty ports.
                                c.Ports.PortIds = new long[3];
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
                c._task_data_buffer = null;
                foreach (FTComponent.ComponentAttribute a in c.attributes)
                    a._task_data_buffer = null;
                foreach (FTConnector connector in c)
                {
                    connector._task_data_buffer = null;
                    if (connector.line != null)
                    {
                        connector.line._task_data_buffer = null;
                        foreach (FTComponent.ComponentAttribute a in connector.line.attributes)
                            a._task_data_buffer = null;
                    }
                }
                // The copy starts unmodified; changed is cleared after all relinking, which would
                // otherwise have marked it.
                c.changed = false;
            }
            return copy;
        }
        #endregion





        #region SELECTION

        /// <summary>
        /// A kijelölt csoporttagok legfelső csoportjának kijelölése.
        /// </summary>
        public void PropagateSelectionToGroups()
        {
            // A selected member selects its whole top group, so a group is never partly selected
            // after this call.
            foreach (FTComponent c in Components)
                if (c.GraphProps.state == FTComponent.ComponentGraphics.State.Selected && c.GroupParent != null)
                    c.GetTopGroup().SetState(FTComponent.ComponentGraphics.State.Selected, FTCircuit.SelectionScope.All, false, 0);
        }
        /// <summary>
        /// Önmagukra kötött csatlakozások bontása, felesleges vonalvégek törlése és automatikus csatlakoztatás.
        /// </summary>
        /// <returns>Visszatérési érték igaz, ha alkatrész törlődött.</returns>
        public bool RefreshConnections()
        {
            // Junction connectors wired back to the same junction are disconnected first, before
            // line ends are evaluated, so such loops do not keep a line end alive.
            foreach (FTComponent c in Components)
                if (c.Type == FTObject.ObjectType.Junction)
                {
                    foreach (FTConnector connector in c)
                        if (connector.connection != null &&
                            connector.connection.component == c)
                            connector.Disconnect();
                }
            bool res = false;
            bool refind;
            // Removing a component invalidates the foreach over Components, so after each removal
            // the scan breaks out and restarts; it loops until a full pass removes nothing.
            do
            {
                refind = false;
                foreach (FTComponent c in Components)
                {
                    if (c.Type == FTObject.ObjectType.LineEnd)
                    {
                        try
                        {
                            FTConnector _konn0 = c.GraphProps.Layers[0].connectors[0];
                            FTConnector _konn1 = c.GraphProps.Layers[0].connectors[1];
                            FTConnector _conn0 = _konn0.connection;
                            FTConnector _conn1 = _konn1.connection;
                            // A line end with neither connector connected is useless and is
                            // removed. Line ends inside a group are never removed here, but the
                            // scan still breaks and is not repeated for them.
                            if (_conn0 == null && _conn1 == null)
                            {
                                if (c.GroupParent == null)
                                {
                                    Components.Remove(c);
                                    res = true;
                                    refind = true;
                                }
                                // This break also ends the pass when nothing was removed, so the
                                // components after this line end are not auto-connected in this
                                // pass.
                                break;
                            }
                            else
                                if (c.IsRedundant(_konn0, _konn1))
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
                            if (c.GroupParent == null)
                            {
                                Components.Remove(c);
                                res = true;
                                refind = true;
                            }
                            break;
                        }
                    }
                    try
                    {
                        if (c.AutoConnect)
                        {
                            bool retry;
                            // After each successful TryConnect the connector list is scanned again
                            // from the start, because a new connection can change the connectors;
                            // it stops once no free connector of c can connect.
                            do
                            {
                                retry = false;
                                foreach (FTConnector connector in c)
                                    if (connector.connection == null &&
                                        connector.component == c &&
                                        c.TryConnect(connector))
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
            // True only when at least one line end was removed; successful auto-connections alone
            // do not make it true.
            return res;
        }
        /// <summary>
        /// Kijelölt vonalak listája bizonyos mennyiségben.
        /// </summary>
        /// <param name="max">Maximális elemszám, ha "0" vagy kisebb akkor korlátlan!</param>
        /// <returns></returns>
        public System.Collections.Generic.List<FTLine> GetSelectedLines(int max)
        {
            // max of 0 or less means no limit; e.g. max 1 returns the first selected line found
            // and stops.
            System.Collections.Generic.List<FTLine> res = new System.Collections.Generic.List<FTLine>(Components.Count);
            try
            {
                foreach (FTComponent c in Components)
                    foreach (FTConnector connector in c)
                        if (connector.line != null && connector.line.GraphProps.state == FTLine.LineGraphics.State.Selected)
                        {
                            res.Add(connector.line);
                            if (max > 0 && res.Count >= max) return res;
                        }
            }
            catch { }
            // Any exception during the scan ends it, and the lines found so far are returned.
            return res;
        }
        /// <summary>
        /// A látható rétegen lévő látható alkatrészek. A max > 0 esetén csak maximum max darab elemből álló listát ad vissza, egyébként az összeset.
        /// </summary>
        /// <param name="max"></param>
        /// <returns></returns>
        public ObjectList<FTComponent> GetVisibleComponents(int max)
        {
            ObjectList<FTComponent> res;
            try
            {
                res = new ObjectList<FTComponent>(Components.Count, _f1dc5_);
                int index;
                foreach (FTComponent c in Components)
                    if (c.GraphProps.visible)
                    {
                        index = c.GraphProps.layer;
                        // Only layer indexes 0 to 255 are considered; a component on another index
                        // is skipped. A null layer entry counts as visible.
                        if ((index >= 0) && (index <= 0xFF) &&
                            (Layers[index] == null ||
                            Layers[index].visible))
                        {
                            res.Add(c);
                            if (max > 0 && res.Count >= max) return res;
                        }
                    }
            }
            catch { return new ObjectList<FTComponent>(); }
            return res;
        }
        /// <summary>
        /// A látható rétegen lévő látható alkatrészek gyűjteménye.
        /// </summary>
        /// <returns>A látható alkatrész gyűjtemény.</returns>
        public ObjectList<FTComponent> GetVisibleComponents()
        {
            // -1 means no limit.
            return GetVisibleComponents(-1);
        }
        /// <summary>
        /// Kijelölt connector-ok listája bizonyos mennyiségben.
        /// </summary>
        /// <param name="max">Maximális elemszám, ha "0" vagy kisebb akkor korlátlan!</param>
        /// <returns></returns>
        public System.Collections.Generic.List<FTConnector> GetSelectedConnectors(int max)
        {
            System.Collections.Generic.List<FTConnector> res = new System.Collections.Generic.List<FTConnector>(Components.Count);
            try
            {
                foreach (FTComponent c in Components)
                    foreach (FTConnector connector in c)
                        if (connector.GraphProps.state == FTConnector.ConnectorGraphics.State.Selected)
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
        public System.Collections.Generic.List<FTConnector> GetSelectedConnectors()
        {
            return GetSelectedConnectors(-1);
        }
        /// <summary>
        /// Az eddig kijelölt alkatrészek vagy csak a visszatérési tömb max számú eleme. A max > 0 esetén csak maximum max darab elemből álló listát ad vissza, egyébként az összes kijelölt alkatrészt felveszi a listába.
        /// </summary>
        /// <param name="max"></param>
        /// <returns></returns>
        public ObjectList<FTComponent> GetSelectedComponents(int max)
        {
            ObjectList<FTComponent> res = new ObjectList<FTComponent>(Components.Count, _f1dc5_);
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
        public ObjectList<FTComponent> GetSelectedComponents()
        {
            return this.GetSelectedComponents(-1);
        }
        /// <summary>
        /// Az eddig kijelölt, nem zárolt és nem rögzített alkatrészek. A max > 0 esetén csak maximum max darab elemből álló listát ad vissza, egyébként az összeset.
        /// </summary>
        /// <param name="max"></param>
        /// <returns></returns>
        public ObjectList<FTComponent> GetSelectedFreeComponents(int max)
        {
            ObjectList<FTComponent> res = new ObjectList<FTComponent>(Components.Count, _f1dc5_);
            foreach (FTComponent c in Components)
                if (c.GraphProps.state == FTComponent.ComponentGraphics.State.Selected
                    && !c.IsLocked
                    && !c.IsPinned)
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
        public ObjectList<FTComponent> GetSelectedFreeComponents()
        {
            return this.GetSelectedFreeComponents(-1);
        }
        /// <summary>
        /// Az eddig kijelölt csomópontok gyűjteménye.
        /// </summary>
        /// <returns>A kijelölt csomópontok gyűjteménye.</returns>
        public ObjectList<FTComponent> GetSelectedJunctions(int max)
        {
            ObjectList<FTComponent> res = new ObjectList<FTComponent>(Components.Count, _f1dc5_);
            foreach (FTComponent c in Components)
                if (c.Type == FTObject.ObjectType.Junction && c.GraphProps.state == FTComponent.ComponentGraphics.State.Selected)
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
        public ObjectList<FTComponent> GetSelectedJunctions()
        {
            return this.GetSelectedJunctions(-1);
        }
        /// <summary>
        /// Az eddig kijelölt, hivatkozásokkal rendelkező alkatrészek.
        /// </summary>
        /// <returns>A kijelölt alkatrészek listája.</returns>
        public ArrayList GetSelectedComponentsWithLinks()
        {
            ArrayList res = new ArrayList(Components.Count);
            foreach (FTComponent c in Components)
                if (c.GraphProps.state == FTComponent.ComponentGraphics.State.Selected &&
                    c.Links != null && c.Links.Count > 0)
                    res.Add(c);
            return res;
        }
        /// <summary>
        /// Az eddig kijelölt szöveg dobozok gyűjteménye.
        /// </summary>
        /// <returns>A kijelölt szöveg dobozok gyűjteménye.</returns>
        public ObjectList<FTComponent> GetSelectedTextBoxes(int max, bool only_if_owner_is_not_selected)
        {
            ObjectList<FTComponent> res = new ObjectList<FTComponent>(Components.Count, _f1dc5_);
            foreach (FTComponent c in Components)
            {
                try
                {
                    if (c.GraphProps.text_box != null && c.GraphProps.text_box.includeOwner)
                        if (c.GraphProps.state == FTComponent.ComponentGraphics.State.Selected || (c.derivateComponent != null && c.derivateComponent.GraphProps.state == FTComponent.ComponentGraphics.State.Selected))
                        {
                            bool add = true;
                            // When asked, a text box owned by a connector is skipped if that
                            // connector's component is selected, so it is not handled twice with
                            // its owner.
                            if (only_if_owner_is_not_selected && c.Owner != null && c.Owner is FTConnector)
                            {
                                FTConnector f = (FTConnector)c.Owner;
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
        public ObjectList<FTComponent> GetSelectedTopLevelComponents(int max)
        {
            ObjectList<FTComponent> res = new ObjectList<FTComponent>(Components.Count, _f1dc5_);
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
        public ObjectList<FTComponent> GetSelectedTopLevelComponents()
        {
            return this.GetSelectedTopLevelComponents(-1);
        }
        /// <summary>
        /// Másolja a kijelöltség állapotát a csoport objektumok alkatrészeire.
        /// </summary>
        public void CopySelectionState()
        {
            foreach (FTComponent c in Components)
            {
                FTComponent.ComponentGraphics.State state = c.GraphProps.state;
                // Only groups and tables pass their state on; other types are skipped.
                switch (c.Type)
                {
                    case FTObject.ObjectType.Group:
                        if (c.primerComponents != null)
                            foreach (FTComponent ch in c.primerComponents)
                                ch.CopySelectionState(state);
                        break;
                    case FTObject.ObjectType.Table:
                        if (c.derivateComponent != null)
                            c.derivateComponent.CopySelectionState(state);
                        break;
                }
            }
        }
        /// <summary>
        /// Az eddig kijelölt csoport objektumok gyűjteménye.
        /// </summary>
        /// <returns>A kijelölt csoport objektumok gyűjteménye.</returns>
        public ObjectList<FTComponent> GetSelectedGroups(int max)
        {
            ObjectList<FTComponent> res = new ObjectList<FTComponent>(Components.Count, _f1dc5_);
            // Only non-internal, top-level groups with at least one primer member count; an empty
            // group is never returned.
            foreach (FTComponent c in Components)
                if (!c.IsInternal && c.GroupParent == null && c.primerComponents != null && c.primerComponents.Count > 0 && c.GraphProps.state == FTComponent.ComponentGraphics.State.Selected && c.Type == FTObject.ObjectType.Group)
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
        public ObjectList<FTComponent> GetSelectedGroups()
        {
            return this.GetSelectedGroups(-1);
        }
        /// <summary>
        /// Az eddig kijelölt alkatrészek, amelyeknek nincs tulajdonosa, vagy a tulajdonosuk nincs kijelölve.
        /// </summary>
        /// <returns>A kijelölt alkatrészek gyűjteménye.</returns>
        public ObjectList<FTComponent> GetSelectedDetachedComponents(int max)
        {
            ObjectList<FTComponent> res = new ObjectList<FTComponent>(Components.Count, _f1dc5_);
            foreach (FTComponent c in Components)
            {
                try
                {
                    // Locked components are left out. A component is detached when it has no owner
                    // or its owner is not selected; for a connector owner, both the connector and
                    // its component must be unselected.
                    if (c.GraphProps.state == FTComponent.ComponentGraphics.State.Selected && !c.IsLocked)
                    {
                        bool add = false;
                        if (c.Owner == null)
                            add = true;
                        else
                            if (c.Owner is FTComponent && ((FTComponent)c.Owner).GraphProps.state != FTComponent.ComponentGraphics.State.Selected)
                            add = true;
                        else
                                if ((c.Owner is FTConnector
                                && ((FTConnector)c.Owner).GraphProps.state != FTConnector.ConnectorGraphics.State.Selected
                                && ((FTConnector)c.Owner).component.GraphProps.state != FTComponent.ComponentGraphics.State.Selected))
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
        public ObjectList<FTComponent> GetDetachedComponentsOfSelectedGroups(int max)
        {
            ObjectList<FTComponent> res = new ObjectList<FTComponent>(Components.Count, _f1dc5_);
            foreach (FTComponent c in Components)
            {
                try
                {
                    // Selection is taken from the top group, not the component itself, so every
                    // member of a selected group is considered even if unselected.
                    if (c.GetTopGroup().GraphProps.state == FTComponent.ComponentGraphics.State.Selected)
                    {
                        bool add = false;
                        if (c.Owner == null)
                            add = true;
                        else
                            if (c.Owner is FTComponent && ((FTComponent)c.Owner).GraphProps.state != FTComponent.ComponentGraphics.State.Selected)
                            add = true;
                        else
                                if ((c.Owner is FTConnector
                                && ((FTConnector)c.Owner).GraphProps.state != FTConnector.ConnectorGraphics.State.Selected
                                && ((FTConnector)c.Owner).component.GraphProps.state != FTComponent.ComponentGraphics.State.Selected))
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
        public ObjectList<FTComponent> GetSelectedPrimitives(int max)
        {
            try
            {
                ObjectList<FTComponent> res = new ObjectList<FTComponent>(Components.Count, _f1dc5_);
                // Tables are left out here; GetSelectedPrimitivesAndTables adds them back.
                foreach (FTComponent c in Components)
                    if (c.Owner == null && c.Type != FTObject.ObjectType.Table && c.GroupParent == null && !c.IsInternal && c.GraphProps.state == FTComponent.ComponentGraphics.State.Selected)
                    {
                        res.Add(c);
                        if (max > 0 && res.Count >= max) return res;
                    }
                return res;
            }
            catch { }
            // On error an empty list is returned, not the partial result.
            return new ObjectList<FTComponent>(1, _f1dc5_);
        }
        /// <summary>
        /// Az eddig kijelölt, tulajdonos nélküli primitívek és táblázatok gyűjteménye.
        /// </summary>
        /// <returns>A kijelölt primitívet tartalmazó alkatrészek gyűjteménye.</returns>
        public ObjectList<FTComponent> GetSelectedPrimitivesAndTables(int max)
        {
            ObjectList<FTComponent> res = new ObjectList<FTComponent>(Components.Count, _f1dc5_);
            foreach (FTComponent c in Components)
                if ((c.Owner == null) || (c.Type == FTObject.ObjectType.Table))
                    if (c.GroupParent == null && !c.IsInternal && c.GraphProps.state == FTComponent.ComponentGraphics.State.Selected)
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
        public ObjectList<FTComponent> GetSelectedPrimitivesAndTables()
        {
            return this.GetSelectedPrimitivesAndTables(-1);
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
        public FTComponent CreateJunction(FTObject.MediumType medium, double cx, double cy, FTComponent.ComponentGraphics.DrawStyle style, bool monoMode, FTComponent parentGroup)
        {
            // The junction is added to Components before its size and connectors are set.
            FTComponent c = new FTComponent(FTObject.ObjectType.Junction, parentGroup);
            c.GraphProps.Style = style;
            if (monoMode)
            {
                // Mono mode is recorded both as an attribute and on the MonoMode property.
                c.SetAttribute(FTConst.MonoAttribute, "", "");
                c.MonoMode = true;
            }
            c.MoInfo.MoName = FTObject.GetMoName(c.Type, medium);
            // Dirty is cleared here, before the junction is added and its geometry and connectors
            // are set.
            c.Dirty = false;
            this.Components.Add(c);
            // The origin is the top-left corner, so the 12x12 box is centred on (cx, cy): for a
            // centre of (100, 50) the origin is (94, 44).
            c.GraphProps.origin = new PointD(cx - 6.0d, cy - 6.0d);
            c.GraphProps.extent = new SizeD(12.0d, 12.0d);
            FTConnector co1 = new FTConnector(medium);
            FTConnector co2 = new FTConnector(medium);
            FTConnector co3 = new FTConnector(medium);
            FTConnector co4 = new FTConnector(medium);
            // Connectors go on layer 0, so one layer is created when the component has none.
            if (c.GraphProps.Layers.Length < 1)
                c.GraphProps.AddLayer("connectors");
            c.AddConnector(c.GraphProps.Layers[0], co1);
            c.AddConnector(c.GraphProps.Layers[0], co2);
            c.AddConnector(c.GraphProps.Layers[0], co3);
            c.AddConnector(c.GraphProps.Layers[0], co4);
            if (this._f808_ != null)
            {
                // Tokens 0 to 3 are given in the order the connectors were added, and only when
                // _f808_ is set; otherwise the connectors get no token.
                co1._prop_MoToken = this.GetConnectorToken(medium, 0);
                co2._prop_MoToken = this.GetConnectorToken(medium, 1);
                co3._prop_MoToken = this.GetConnectorToken(medium, 2);
                co4._prop_MoToken = this.GetConnectorToken(medium, 3);
            }
            // All four connectors share relative origin (0, 0) and a 10x10 size, so they overlap
            // in one spot.
            co1.GraphProps.relative_origin = new PointD(0.0d, 0.0d);
            co2.GraphProps.relative_origin = co1.GraphProps.relative_origin;
            co3.GraphProps.relative_origin = co1.GraphProps.relative_origin;
            co4.GraphProps.relative_origin = co1.GraphProps.relative_origin;
            co1.GraphProps.extent = new SizeD(10.0d, 10.0d);
            co2.GraphProps.extent = co1.GraphProps.extent;
            co3.GraphProps.extent = co1.GraphProps.extent;
            co4.GraphProps.extent = co1.GraphProps.extent;
            return c;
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
        public FTComponent CreateJunction(FTObject.MediumType medium, PointD center, FTComponent.ComponentGraphics.DrawStyle style, bool monoMode, FTComponent parentGroup)
        {
            return this.CreateJunction(medium, center.X, center.Y, style, monoMode, parentGroup);
        }
        #endregion

        #region UTILS

        /// <summary>
        /// Attribútum keresése a megadott listában.
        /// </summary>
        /// <param name="name">Attribútum neve.</param>
        /// <param name="list">Attribútumok listája.</param>
        /// <returns>Attribútum.</returns>
        private FTComponent.ComponentAttribute FindAttribute(string name, FTComponent.ComponentAttribute[] list)
        {
            try
            {
                // Returns the first attribute whose name matches exactly; null when there is none,
                // when the list is null or empty, or on any error.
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
