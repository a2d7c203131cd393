/*
 * Post-processes a list of circuit components: it repairs group and link back-references,
 * classifies open connector ends against cached template components and attaches end components to
 * them, draws short pin stubs, and turns small text primitives into standalone text components.
 * _f247e_ stores a kind in each connector's _f2b04_, and _f247f_ only attaches ends where that
 * kind is not None, so _f247e_ has to run first. FindNearestLabel is the shared search used by
 * RemoveConnectorLabels and ExtractConnectorLabels. Per-layer done flags keep any text primitive
 * from being claimed twice, and claimed primitives are handed back to their layers only after the
 * search. New components are gathered in a side list and appended to the input list at the end.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Data.OleDb;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.XPath;
using System.Drawing.Imaging;


namespace GalriVia
{
    public partial class FTCircuit
    {
        /// <summary>
        /// Makes the parent/child and linked-ID references in the list agree with each other. For
        /// each group, every entry in its GroupChildren is given that group as GroupParent. Every
        /// entry in its _f2a1f_ is given that group's ID in _f2a20_, and it is removed from the
        /// list of whichever component held it before. A null list does nothing.
        /// </summary>
        public static void _f2478_(FTCircuit.ComponentList<FTComponent> component_list)
        {
            if (component_list != null)
            {
                // Indexes components by ID so the link repair below can find a member's previous
                // owner. A duplicate ID keeps the last component that has it.
                Dictionary<long, FTComponent> byId = new Dictionary<long, FTComponent>();
                foreach (FTComponent comp in component_list)
                {
                    byId[comp.ID] = comp;
                    // Components of object type _e134_ also get their instance _f2478_ call during
                    // this first pass, before any group repair runs.
                    if (comp.objectType == FTObject.ObjectType._e134_) comp._f2478_();
                }
                foreach (FTComponent group in component_list)
                {
                    if (group.GroupChildren != null)
                    {
                        // Each pass fixes at most one mismatched member and then breaks out of the
                        // foreach. The while loop rescans from the start until a full pass finds
                        // nothing to change, so the collection is never iterated after a change is
                        // made.
                        bool changed = true;
                        while (changed)
                        {
                            changed = false;
                            foreach (FTComponent member in group.GroupChildren)
                            {
                                if (!ReferenceEquals(member.GroupParent, group))
                                {
                                    if (member.GroupParent != null)
                                    {
                                        // The member is detached from its old parent's child list
                                        // and that parent's graphics children, so it ends up in
                                        // only one group.
                                        member.GroupParent.GroupChildren.Remove(member);
                                        if (member.GroupParent.GraphProps._f2705_ != null) member.GroupParent.GraphProps._f2705_.Remove(member.GraphProps);
                                    }
                                    // The graphics parent pointer is kept in step with the logical
                                    // GroupParent.
                                    member.GraphProps._f2706_ = group.GraphProps;
                                    member.GroupParent = group;
                                    changed = true;
                                    break;
                                }
                            }
                        }
                    }
                    // The same one-fix-per-pass loop is used for linked components. Here ownership
                    // is recorded as the owner's ID in _f2a20_ rather than as a reference.
                    if (group._f2a1f_ != null)
                    {
                        bool changed = true;
                        while (changed)
                        {
                            changed = false;
                            foreach (FTComponent linked in group._f2a1f_)
                            {
                                if (linked._f2a20_ != group.ID)
                                {
                                    // If the old owner ID is not in the list, the member is simply
                                    // taken over without any removal. Without the ContainsKey
                                    // check, the indexer would throw KeyNotFoundException.
                                    if (byId.ContainsKey(linked._f2a20_))
                                    {
                                        FTComponent previous = byId[linked._f2a20_];
                                        if (previous._f2a1f_ != null) previous._f2a1f_.Remove(linked);
                                    }
                                    linked._f2a20_ = group.ID;
                                    changed = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Assigns a kind (_f2b04_) to each connector of a Component or LineEnd by finding the
        /// component at its end. Connectors with no end are reset to None. Connectors that already
        /// have a kind other than None keep it. Returns null if the worker asks to cancel, and
        /// otherwise returns the same list instance that was passed in.
        /// </summary>
        public static FTCircuit.ComponentList<FTComponent> _f247e_(FTCircuit.ComponentList<FTComponent> component_list, double scale, BackgroundWorker worker)
        {
            try
            {
                // The template end components are built once and cached in static fields, so the
                // scale given on the first call fixes them for later calls. If building one fails,
                // the rest are skipped and stay null, and the null checks below then bypass them.
                if (_f2479_ == null) _f2479_ = _f2494_(1, FTConnector._f2b03_._e18f_, FTObject.MediumType.NA, scale, false);
                if (_f247a_ == null) _f247a_ = _f2494_(1, FTConnector._f2b03_._e191_, FTObject.MediumType.NA, scale, false);
                if (_f247b_ == null) _f247b_ = _f2494_(1, FTConnector._f2b03_.Silencer, FTObject.MediumType.NA, scale, false);
                if (_f247c_ == null) _f247c_ = _f2494_(1, FTConnector._f2b03_._e192_, FTObject.MediumType.NA, scale, false);
                if (_f247d_ == null) _f247d_ = _f2494_(1, FTConnector._f2b03_._e193_, FTObject.MediumType.NA, scale, false);
            }
            catch
            {
            }
            try
            {
                // Each connector is mapped to its owner and to its current Origin so that _f2b14_
                // can look up end components. The capacity assumes about ten connectors per
                // component. Dictionary.Add throws on a connector seen twice, and the outer catch
                // then ends all classification while still returning the list.
                Dictionary<FTConnector, FTComponent> owners = new Dictionary<FTConnector, FTComponent>(component_list.Count * 10);
                Dictionary<FTConnector, PointD> origins = new Dictionary<FTConnector, PointD>(component_list.Count * 10);
                foreach (FTComponent comp in component_list)
                {
                    foreach (FTConnector con in comp)
                    {
                        owners.Add(con, comp);
                        origins.Add(con, con.Origin);
                    }
                }
                foreach (FTComponent comp in component_list)
                {
                    // Cancellation is checked once per component, and a cancelled run returns null
                    // instead of the list, so callers must tell the two apart.
                    if (worker != null && worker.CancellationPending) return null;
                    if (comp.objectType == FTObject.ObjectType.Component || comp.objectType == FTObject.ObjectType.LineEnd)
                    {
                        foreach (FTConnector con in comp)
                        {
                            // If no end component is found, the connector kind is cleared to None
                            // even if it was set before.
                            FTComponent end = con._f2b14_(owners, origins);
                            if (end != null)
                            {
                                // Only unset kinds are classified. The end is matched in order
                                // against the _e191_, Silencer, _e192_ and _e193_ templates, then
                                // by a MoName containing "Silencer", and finally an empty or null
                                // MoName gives _e18f_. If nothing matches, the kind stays None.
                                if (con._f2b04_ == FTConnector._f2b03_.None)
                                {
                                    if (_f247a_ != null && FTCompare._f2fd2_(end, _f247a_)) con._f2b04_ = FTConnector._f2b03_._e191_;
                                    else if (_f247b_ != null && FTCompare._f2fd2_(end, _f247b_)) con._f2b04_ = FTConnector._f2b03_.Silencer;
                                    else if (_f247c_ != null && FTCompare._f2fd2_(end, _f247c_)) con._f2b04_ = FTConnector._f2b03_._e192_;
                                    else if (_f247d_ != null && FTCompare._f2fd2_(end, _f247d_)) con._f2b04_ = FTConnector._f2b03_._e193_;
                                    else if (end._f261a_.MoName != null && end._f261a_.MoName.Contains("Silencer")) con._f2b04_ = FTConnector._f2b03_.Silencer;
                                    else if (string.IsNullOrEmpty(end._f261a_.MoName)) con._f2b04_ = FTConnector._f2b03_._e18f_;
                                }
                            }
                            else con._f2b04_ = FTConnector._f2b03_.None;
                        }
                    }
                }
            }
            catch
            {
            }
            return component_list;
        }

        /// <summary>
        /// Attaches a generated end component to each free connector of each Component. A connector
        /// qualifies when it has no connection, no other connector touches it, and it has a kind
        /// other than None, as set by _f247e_.
        /// </summary>
        public static void _f247f_(FTCircuit.ComponentList<FTComponent> component_list)
        {
            try
            {
                FTCircuit.ComponentList<FTComponent> added = new FTCircuit.ComponentList<FTComponent>();
                foreach (FTComponent comp in component_list)
                {
                    if (comp.objectType == FTObject.ObjectType.Component)
                    {
                        foreach (FTConnector con in comp)
                        {
                            if (con.connection == null)
                            {
                                // A null or empty result from _f2b0f_ means no connector in the
                                // list touches this one, so an end is attached only to connectors
                                // that are truly open.
                                List<FTConnector> touching = con._f2b0f_(component_list);
                                if (touching == null || touching.Count <= 0)
                                {
                                    try
                                    {
                                        if (con._f2b04_ != FTConnector._f2b03_.None)
                                        {
                                            // The end is built on the owning component's layer,
                                            // using the connector's kind and medium and the list's
                                            // _f1dc5_ value. If building or attaching fails, only
                                            // this connector is skipped, because of the inner
                                            // catch.
                                            FTComponent end = _f2494_(comp.GraphProps.layer, con._f2b04_, con._f1d51_, component_list._f1dc5_, false);
                                            if (end != null)
                                            {
                                                // The connector is connected to the new end, and
                                                // _f2b16_ then receives the side list, the end and
                                                // the connector's position from _f2b27_(true).
                                                con._f2b0c_(end, component_list);
                                                con._f2b16_(added, end, con._f2b27_(true));
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                        // After a component's connectors have been handled, its group parent's
                        // _f2a49_ is called, once for each grouped component.
                        if (comp.GroupParent != null) comp.GroupParent._f2a49_();
                    }
                }
                // New ends are appended only after the loop, because adding to component_list
                // while it is being enumerated would break the foreach.
                if (added.Count > 0) component_list.AddRange(added);
            }
            catch
            {
            }
        }

        /// <summary>
        /// For components whose _f26ac_ starts with "WV_" or equals "PVWPV_DXF", draws a 6-unit
        /// line from each qualifying connector point and stores all such lines on a new layer named
        /// "pins". Any exception stops the whole pass silently.
        /// </summary>
        public static void AddPinLines(FTCircuit.ComponentList<FTComponent> component_list)
        {
            try
            {
                foreach (FTComponent comp in component_list)
                {
                    if (comp._f26ac_ != null && comp._f26ac_.StartsWith("WV_") || comp._f26ac_ == "PVWPV_DXF")
                    {
                        List<FTComponent.ComponentGraphics.GraphicsLayer.Primitive> pins = new List<FTComponent.ComponentGraphics.GraphicsLayer.Primitive>();
                        FTComponent.ComponentGraphics.GraphicsLayer.Primitive pin;
                        double dx, dy;
                        FTConnector.Pos pos;
                        Color color;
                        foreach (FTConnector con in comp)
                        {
                            if (con.GraphProps.visible && con._f1d51_ == FTObject.MediumType.Pneumatic || con._f1d51_ == FTObject.MediumType.Hydraulic)
                            {
                                pin = default(FTComponent.ComponentGraphics.GraphicsLayer.Primitive);
                                dx = 0d;
                                dy = 0d;
                                // The stub direction comes from the connector's side, from
                                // _f2b27_(false). For example, a Top connector at (10, 0) gets a
                                // line to (10, 6), and a Right connector gets a line to (4, 0).
                                // Any position other than Top, Left or Right falls through to dy =
                                // -6.
                                pos = con._f2b27_(false);
                                if (pos == FTConnector.Pos.Top) dy = 6d;
                                else if (pos == FTConnector.Pos.Left) dx = 6d;
                                else if (pos == FTConnector.Pos.Right) dx = -6d;
                                else dy = -6d;
                                color = comp.GraphProps.color;
                                // A transparent component colour would make the stubs invisible,
                                // so black is used instead.
                                if (FTCompare.ColorEqual(color, Color.Transparent)) color = Color.Black;
                                pin.AddLine(con.GraphProps._f2af3_.X, con.GraphProps._f2af3_.Y, con.GraphProps._f2af3_.X + dx, con.GraphProps._f2af3_.Y + dy, SharedResources._f252d_, color, LineStyle.STY_STDLINE, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE);
                                pins.Add(pin);
                            }
                        }
                        // The layer is added even when no connector qualified, in which case it is
                        // given an empty primitive array.
                        FTComponent.ComponentGraphics.GraphicsLayer pinLayer = comp.GraphProps.AddLayer("pins");
                        pinLayer.AddPrimitives(pins.ToArray());
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns the in-layer index of the closest unclaimed text primitive, from 1 to 9
        /// characters long, that lies within 25 units of the connector point _f2af3_, or -1 if
        /// there is none. The layer index, the distance and the layer-local text anchor are
        /// returned through the out parameters. If an exception occurs, the best match found so far
        /// is returned.
        /// </summary>
        private static int FindNearestLabel(FTComponent comp, int layerCount, bool[][] done, FTConnector con, out int layerIndex, out double distance, out double textX, out double textY, Dictionary<string, FTConnector[]> ori_cons_on_prim_layer, bool explicit_link)
        {
            int found = -1;
            layerIndex = -1;
            // The starting distance of 25 acts as the search radius. A primitive is only taken
            // when it is strictly closer, so among equal distances the first one scanned wins.
            distance = 25d;
            textX = 0d;
            textY = 0d;
            try
            {
                // total counts every primitive across all scanned layers, while primNo restarts at
                // zero in each layer. Only total is used in the lookup key, and primNo is what
                // gets returned and indexes done.
                int total = 0;
                for (int layerNo = 0; layerNo < layerCount; layerNo++)
                {
                    int primNo = 0;
                    FTComponent.ComponentGraphics.GraphicsLayer layer = comp.GraphProps.Layers[layerNo];
                    FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] prims = layer.Primitives;
                    if (prims != null && prims.Length > 0)
                    {
                        foreach (FTComponent.ComponentGraphics.GraphicsLayer.Primitive prim in prims)
                        {
                            if (prim.ShapeKind == FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Text)
                            {
                                if (ori_cons_on_prim_layer != null)
                                {
                                    bool belongs = false;
                                    // The key is a plain string concatenation of component ID,
                                    // layer name and running index. For example, ID 7, layer "L"
                                    // and index 12 give "7L12". With a map present, a text
                                    // primitive is skipped unless this connector is listed under
                                    // its key.
                                    string key = comp.ID.ToString() + layer.name + total.ToString();
                                    if (ori_cons_on_prim_layer.ContainsKey(key))
                                    {
                                        FTConnector[] cons = ori_cons_on_prim_layer[key];
                                        if (cons != null)
                                        {
                                            foreach (FTConnector other in cons)
                                            {
                                                if (ReferenceEquals(other, con))
                                                {
                                                    belongs = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    if (!belongs)
                                    {
                                        // Skipped primitives still advance both counters, so later
                                        // indexes stay aligned with positions in the layer.
                                        primNo++;
                                        total++;
                                        continue;
                                    }
                                }
                                // Text already claimed by an earlier connector, and empty or long
                                // text, is never a label candidate.
                                if (!done[layerNo][primNo] && prim.text != null && prim.text.Length > 0 && prim.text.Length < 10)
                                {
                                    double x = prim.x1;
                                    double y = prim.y1;
                                    FTComponent.ComponentGraphics.HorizontalAlign hAlign = prim._f2773_;
                                    FTComponent.ComponentGraphics.VerticalAlign vAlign = prim._f2774_;
                                    // The anchor follows the alignment. Left and Top use x1 and
                                    // y1, Right uses x2, Bottom uses y2, and Center uses the
                                    // midpoint. For example, Center with x1 = 10 and x2 = 20 gives
                                    // x = 15.
                                    if (hAlign == FTComponent.ComponentGraphics.HorizontalAlign.Right) x = prim.x2;
                                    if (hAlign == FTComponent.ComponentGraphics.HorizontalAlign.Center) x = (x + prim.x2) / 2d;
                                    if (vAlign == FTComponent.ComponentGraphics.VerticalAlign.Bottom) y = prim.y2;
                                    if (vAlign == FTComponent.ComponentGraphics.VerticalAlign.Center) y = (y + prim.y2) / 2d;
                                    double dist = 10000d;
                                    // In explicit-link mode geometry is ignored. A primitive whose
                                    // _fac4_ equals the connector ID gets distance 0, and any
                                    // other gets 10000, which can never beat the radius of 25.
                                    if (explicit_link)
                                    {
                                        if (prim._fac4_ == con.ID) dist = 0d;
                                    }
                                    else dist = FTCompare.Distance(con.GraphProps._f2af3_, new PointD(layer.reference_x + x, layer.reference_y + y));
                                    if (dist < distance)
                                    {
                                        found = primNo;
                                        layerIndex = layerNo;
                                        distance = dist;
                                        textX = x;
                                        textY = y;
                                    }
                                }
                            }
                            primNo++;
                            total++;
                        }
                    }
                }
            }
            catch
            {
            }
            return found;
        }

        /// <summary>
        /// Changes every text primitive that is exactly "1" and left-aligned to right alignment,
        /// keeping its coordinates. This moves the anchor that FindNearestLabel uses from x1 to x2.
        /// </summary>
        public static void AlignNumberOneLabels(FTCircuit.ComponentList<FTComponent> comps)
        {
            foreach (FTComponent comp in comps)
            {
                for (int layerNo = 0; layerNo < comp.GraphProps.Layers.Length; layerNo++)
                {
                    FTComponent.ComponentGraphics.GraphicsLayer layer = comp.GraphProps.Layers[layerNo];
                    FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] prims = layer.Primitives;
                    if (prims != null && prims.Length > 0)
                    {
                        List<FTComponent.ComponentGraphics.GraphicsLayer.Primitive> copies = new List<FTComponent.ComponentGraphics.GraphicsLayer.Primitive>();
                        foreach (FTComponent.ComponentGraphics.GraphicsLayer.Primitive prim in prims)
                        {
                            // The primitives are cloned and the layer's array is replaced through
                            // SetPrimitives rather than edited in place.
                            FTComponent.ComponentGraphics.GraphicsLayer.Primitive copy = prim.Clone();
                            if (copy.ShapeKind == FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Text && copy.text == "1" && copy._f2773_ == FTComponent.ComponentGraphics.HorizontalAlign.Left) copy._f2773_ = FTComponent.ComponentGraphics.HorizontalAlign.Right;
                            copies.Add(copy);
                        }
                        layer.SetPrimitives(copies);
                    }
                }
            }
        }

        /// <summary>
        /// Recolours every text primitive on every layer of the component light green, replacing
        /// each layer's primitives with recoloured clones.
        /// </summary>
        private static void HighlightTexts(FTComponent comp)
        {
            for (int layerNo = 0; layerNo < comp.GraphProps.Layers.Length; layerNo++)
            {
                FTComponent.ComponentGraphics.GraphicsLayer layer = comp.GraphProps.Layers[layerNo];
                FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] prims = layer.Primitives;
                if (prims != null && prims.Length > 0)
                {
                    List<FTComponent.ComponentGraphics.GraphicsLayer.Primitive> copies = new List<FTComponent.ComponentGraphics.GraphicsLayer.Primitive>();
                    foreach (FTComponent.ComponentGraphics.GraphicsLayer.Primitive prim in prims)
                    {
                        FTComponent.ComponentGraphics.GraphicsLayer.Primitive copy = prim.Clone();
                        if (copy.ShapeKind == FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Text) copy.color = Color.LightGreen;
                        copies.Add(copy);
                    }
                    layer.SetPrimitives(copies);
                }
            }
        }

        /// <summary>
        /// For each connector whose medium is not in export_types, claims its nearest label through
        /// FindNearestLabel without the key filter, and then passes each layer's claimed primitives
        /// to that layer's _f28be_. Connectors are served in enumeration order, so an earlier
        /// connector can take a label that is closer to a later one.
        /// </summary>
        public static void RemoveConnectorLabels(FTComponent comp, List<FTObject.MediumType> export_types, bool explicit_link)
        {
            if (comp.objectType == FTObject.ObjectType.Component && comp.GraphProps.Layers != null && comp.GraphProps.Layers.Length > 0)
            {
                int layerCount = comp.GraphProps.Layers.Length;
                // The done flags and label lists are sized by get_prim_count for each layer, and
                // they are indexed by the same primNo that FindNearestLabel returns.
                bool[][] done = new bool[layerCount][];
                List<FTComponent.ComponentGraphics.GraphicsLayer.Primitive>[] labels = new List<FTComponent.ComponentGraphics.GraphicsLayer.Primitive>[layerCount];
                for (int layerNo = 0; layerNo < layerCount; layerNo++)
                {
                    int primCount = comp.GraphProps.Layers[layerNo].get_prim_count;
                    done[layerNo] = new bool[primCount];
                    labels[layerNo] = new List<FTComponent.ComponentGraphics.GraphicsLayer.Primitive>(primCount);
                }
                foreach (FTConnector con in comp)
                {
                    if (!export_types.Contains(con._f1d51_))
                    {
                        int layerIndex;
                        double distance, textX, textY;
                        int primIndex = FindNearestLabel(comp, layerCount, done, con, out layerIndex, out distance, out textX, out textY, null, explicit_link);
                        if (primIndex >= 0)
                        {
                            // Marking the primitive as done keeps any later connector from
                            // claiming the same label.
                            done[layerIndex][primIndex] = true;
                            FTComponent.ComponentGraphics.GraphicsLayer layer = comp.GraphProps.Layers[layerIndex];
                            FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] prims = layer.Primitives;
                            labels[layerIndex].Add(prims[primIndex]);
                        }
                    }
                }
                // Primitives are handed over only after all connectors have been searched.
                // Changing a layer's primitives earlier would shift the indexes that the done
                // flags and later searches depend on.
                for (int layerNo = 0; layerNo < layerCount; layerNo++) comp.GraphProps.Layers[layerNo]._f28be_(labels[layerNo]);
            }
        }

        /// <summary>
        /// Orders candidates by ascending distance for List.Sort.
        /// </summary>
        public static int CompareByDistance(FTCircuit._c11b_ a, FTCircuit._c11b_ b)
        {
            // The difference is scaled by 1000 and truncated toward zero. For example, 3.0 against
            // 1.0 gives 2000, so it sorts after. Distances 1.2345 and 1.2341 give 0.4, which
            // truncates to 0, so they compare equal.
            return (int)(a.dist * 1000d - b.dist * 1000d);
        }

        /// <summary>
        /// Turns each small text primitive near an unlabelled connector into a separate Text
        /// component linked to that connector. The connector's designation is set to the text, and
        /// the claimed primitives are passed to each layer's _f28be_. Components whose _f26ac_
        /// starts with "DDE", and components without layers, are left alone.
        /// </summary>
        public static void ExtractConnectorLabels(FTCircuit.ComponentList<FTComponent> component_list, Dictionary<string, FTConnector[]> ori_cons_on_prim_layer, bool explicit_link)
        {
            FTCircuit.ComponentList<FTComponent> added = new FTCircuit.ComponentList<FTComponent>();
            foreach (FTComponent comp in component_list)
            {
                if (comp.objectType != FTObject.ObjectType.Component) continue;
                if (!string.IsNullOrEmpty(comp._f26ac_) && comp._f26ac_.StartsWith("DDE")) continue;
                if (comp.GraphProps.Layers == null || comp.GraphProps.Layers.Length <= 0) continue;

                int layerCount = comp.GraphProps.Layers.Length;
                bool[][] done = new bool[layerCount][];
                List<FTComponent.ComponentGraphics.GraphicsLayer.Primitive>[] labels = new List<FTComponent.ComponentGraphics.GraphicsLayer.Primitive>[layerCount];
                for (int layerNo = 0; layerNo < layerCount; layerNo++)
                {
                    int primCount = comp.GraphProps.Layers[layerNo].get_prim_count;
                    done[layerNo] = new bool[primCount];
                    labels[layerNo] = new List<FTComponent.ComponentGraphics.GraphicsLayer.Primitive>(primCount);
                }
                // The first pass only measures each connector's best distance while nothing is
                // claimed yet, so that the connectors can be served closest-first.
                List<FTCircuit._c11b_> candidates = new List<FTCircuit._c11b_>();
                foreach (FTConnector con in comp)
                {
                    if (con._f2b02_ == null)
                    {
                        int layerIndex;
                        double distance, textX, textY;
                        int primIndex = FindNearestLabel(comp, layerCount, done, con, out layerIndex, out distance, out textX, out textY, ori_cons_on_prim_layer, explicit_link);
                        if (primIndex >= 0) candidates.Add(new FTCircuit._c11b_(con, distance));
                    }
                }
                // After sorting, the connector closest to its label claims first. For example, if
                // A is 3 units and B is 8 units from the same text, A takes it, and B then gets
                // its next-nearest unclaimed text within 25 units, or none.
                candidates.Sort(CompareByDistance);
                foreach (FTCircuit._c11b_ candidate in candidates)
                {
                    FTConnector con = candidate.con;
                    if (con._f2b02_ == null)
                    {
                        int layerIndex;
                        double distance, textX, textY;
                        // The search is run again because an earlier candidate may already have
                        // claimed this connector's first choice.
                        int primIndex = FindNearestLabel(comp, layerCount, done, con, out layerIndex, out distance, out textX, out textY, ori_cons_on_prim_layer, explicit_link);
                        if (primIndex >= 0)
                        {
                            done[layerIndex][primIndex] = true;
                            FTComponent.ComponentGraphics.GraphicsLayer layer = comp.GraphProps.Layers[layerIndex];
                            FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] prims = layer.Primitives;
                            labels[layerIndex].Add(prims[primIndex]);
                            // The connector's designation is set before the label line is built,
                            // so lines[0] already uses the new text.
                            con.designation = prims[primIndex].text;
                            FTComponent label = new FTComponent(FTObject.ObjectType.Text, comp._f2a23_);
                            FTComponent.ComponentGraphics.HorizontalAlign hAlign = prims[primIndex]._f2773_;
                            FTComponent.ComponentGraphics.VerticalAlign vAlign = prims[primIndex]._f2774_;
                            // The label is placed at the component centre plus the layer-space
                            // anchor, rotated about the origin by the component's rotation, so it
                            // follows a rotated symbol.
                            PointD offset = new PointD(layer.reference_x + textX, layer.reference_y + textY);
                            offset.RotateAt(default(PointD), comp.GraphProps.rotation);
                            label.GraphProps.origin = comp.GraphProps.center;
                            label.GraphProps.origin.Offset(offset);
                            label.GraphProps.extent.Width = 0d;
                            label.GraphProps.extent.Height = 0d;
                            label.GraphProps.layer = comp.GraphProps.layer;
                            label.GraphProps.rotation = prims[primIndex].Rotation;
                            // The constructor receives the combined "component.connector.suffix"
                            // line. Lines is then replaced with the raw primitive text, so the
                            // label shows only the original text.
                            string[] lines = new string[1];
                            lines[0] = comp.designation + "." + con.designation + "." + FTConst._f2f83_;
                            string fontName = "Arial";
                            FontStyle fontStyle = FontStyle.Regular;
                            Color color = Color.Black;
                            fontName = prims[primIndex].font_name;
                            fontStyle = prims[primIndex]._fade_;
                            color = prims[primIndex].color;
                            label.GraphProps.text_box = new FTComponent.ComponentGraphics.FTTextBox(lines, fontName, prims[primIndex]._f97_, fontStyle, 0d, color, hAlign, vAlign, FTComponent.ComponentGraphics.FTTextBox.TextType._e15a_);
                            string[] texts = new string[1];
                            texts[0] = prims[primIndex].text;
                            label.GraphProps.text_box.Lines = texts;
                            // _f276c_ stores the connector ID as the label's link.
                            label.GraphProps.text_box._f276c_ = new long[] { con.ID };
                            added.Add(label);
                            // The connector and the label point to each other. A set _f2b02_ also
                            // makes later runs skip this connector, so running the method again
                            // does not add a second label.
                            con._f2b02_ = label;
                            label.OwnerObject = con;
                        }
                    }
                }
                for (int layerNo = 0; layerNo < layerCount; layerNo++) comp.GraphProps.Layers[layerNo]._f28be_(labels[layerNo]);
            }
            // Labels are appended after the loop, because adding to the list being enumerated
            // would break the foreach.
            if (added.Count > 0) component_list.AddRange(added);
        }

        /// <summary>
        /// Moves a component's designation text, which is the text primitive with _f27a8_ set, into
        /// a separate Text component placed at the same point, and stores the text as the
        /// component's designation. The primitive is then passed to its layer's _f28be_. Components
        /// whose _f26ac_ starts with "DDE", and components without layers, are skipped.
        /// </summary>
        public static void ExtractDesignationLabels(FTCircuit.ComponentList<FTComponent> component_list)
        {
            FTCircuit.ComponentList<FTComponent> added = new FTCircuit.ComponentList<FTComponent>();
            foreach (FTComponent comp in component_list)
            {
                if (comp.objectType != FTObject.ObjectType.Component) continue;
                if (!string.IsNullOrEmpty(comp._f26ac_) && comp._f26ac_.StartsWith("DDE")) continue;
                if (comp.GraphProps.Layers == null || comp.GraphProps.Layers.Length <= 0) continue;

                FTComponent.ComponentGraphics.GraphicsLayer foundLayer = null;
                int foundIndex = -1;
                foreach (FTComponent.ComponentGraphics.GraphicsLayer layer in comp.GraphProps.Layers)
                {
                    int primNo = 0;
                    if (layer.Primitives == null) continue;
                    foreach (FTComponent.ComponentGraphics.GraphicsLayer.Primitive prim in layer.Primitives)
                    {
                        if (prim.ShapeKind == FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Text && prim._f27a8_)
                        {
                            foundLayer = layer;
                            foundIndex = primNo;
                            // The break only leaves the inner loop. Scanning goes on in later
                            // layers, so the match used is the first flagged text in the last
                            // layer that has one.
                            break;
                        }
                        primNo++;
                    }
                }
                if (foundIndex >= 0)
                {
                    FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] prims = foundLayer.Primitives;
                    // The position comes from _f5db_ and _f5ea_, not from the alignment-based
                    // x1/x2 anchor that connector labels use. It is rotated with the component in
                    // the same way.
                    double x = prims[foundIndex]._f5db_;
                    double y = prims[foundIndex]._f5ea_;
                    FTComponent label = new FTComponent(FTObject.ObjectType.Text, comp._f2a23_);
                    FTComponent.ComponentGraphics.HorizontalAlign hAlign = prims[foundIndex]._f2773_;
                    FTComponent.ComponentGraphics.VerticalAlign vAlign = prims[foundIndex]._f2774_;
                    PointD offset = new PointD(foundLayer.reference_x + x, foundLayer.reference_y + y);
                    offset.RotateAt(default(PointD), comp.GraphProps.rotation);
                    label.GraphProps.origin = comp.GraphProps.center;
                    label.GraphProps.origin.Offset(offset);
                    label.GraphProps.extent.Width = 0d;
                    label.GraphProps.extent.Height = 0d;
                    label.GraphProps.layer = comp.GraphProps.layer;
                    // When AutoDesignation._f2a67_ is set, the text goes to
                    // AutoDesignation._f2a62_ and comp.designation is left unchanged. Otherwise it
                    // becomes the designation.
                    if (comp.AutoDesignation._f2a67_) comp.AutoDesignation._f2a62_ = prims[foundIndex].text;
                    else comp.designation = prims[foundIndex].text;
                    string[] lines = new string[1];
                    lines[0] = comp.designation + "." + FTConst._f2f83_;
                    string fontName = "Arial";
                    FontStyle fontStyle = FontStyle.Regular;
                    Color color = Color.Black;
                    fontName = prims[foundIndex].font_name;
                    fontStyle = prims[foundIndex]._fade_;
                    color = prims[foundIndex].color;
                    label.GraphProps.text_box = new FTComponent.ComponentGraphics.FTTextBox(lines, fontName, prims[foundIndex]._f97_, fontStyle, 0d, color, hAlign, vAlign, FTComponent.ComponentGraphics.FTTextBox.TextType._e15a_);
                    string[] texts = new string[1];
                    texts[0] = prims[foundIndex].text;
                    label.GraphProps.text_box.Lines = texts;
                    // The label is linked by the component ID, and the component and the label
                    // point to each other through _f262c_ and OwnerObject.
                    label.GraphProps.text_box._f276c_ = new long[] { comp.ID };
                    added.Add(label);
                    comp._f262c_ = label;
                    label.OwnerObject = comp;
                    foundLayer._f28bc_(foundLayer.Primitives[foundIndex]);
                }
            }
            // New labels are appended after the scan, for the same reason as in
            // ExtractConnectorLabels.
            if (added.Count > 0) component_list.AddRange(added);
        }
    }
}
