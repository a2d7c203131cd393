/*
 * Models a connection drawn from a start connector to the connector it is linked to, as a polyline
 * whose points are stored relative to the start connector's origin. Attribute data comes from two
 * places, the catalog-filled DKI set and the line's own list, and _f2a5e_ walks them in that
 * order. Geometry helpers turn the stored points into absolute segments, which feed label
 * placement, Draw, branch selection and the splitting methods. The splitting methods insert a
 * component into a segment and hand the tail points to a new FTLine. Those methods call _f2697_ to
 * reshape each piece into axis-aligned form, and _f26aa_ snapshots the points into _f265b_, which
 * the saved-point helpers read and _f26a9_ restores.
 */
using System;
using System.Collections;

using System.Collections.Generic;
using System.Drawing;

namespace GalriVia
{
    #region FTLine

    /// <summary>
    /// Enumerating an FTLine yields one Segment per pair of consecutive points. Those segments are
    /// built from the raw relative points, without the connector offset that _f2679_ adds.
    /// </summary>
    public class FTLine : FTObject, IEnumerable
    {
        public partial class _c123_
        {
            /// <summary>
            /// When true, _f2620_ writes the from/to labels in reverse order, with the same effect
            /// as GraphProps._f2654_.
            /// </summary>
            public bool _f1d71_;
            public string _f262f_, _f2631_, _f2632_, _f2633_, _f2635_, _f2637_, _f2638_, _f2639_;
            public long _f2630_, _f2636_;
            public long[] _f2634_, _f263a_;
            public Int32 position;

            /// <summary>
            /// MemberwiseClone already copies the value fields and the string references. The two
            /// long arrays are copied again so that writing into a clone's array does not change
            /// the source's array.
            /// </summary>
            public _c123_ Clone()
            {
                _c123_ clone = (_c123_)MemberwiseClone();
                if (_f2634_ != null)
                    clone._f2634_ = (long[])_f2634_.Clone();
                if (_f263a_ != null)
                    clone._f263a_ = (long[])_f263a_.Clone();
                return clone;
            }

            public _c123_()
            {
            }
        }

        public bool _f64d_, display_in_tube_or_wiring_lists;
        /// <summary>
        /// Backing field of designation. The constructor fills it with "?" plus the ID, so the
        /// computed name in the designation getter is only built once something sets designation to
        /// null. The split methods also treat a "?" prefix as a name not worth copying.
        /// </summary>
        string _f2619_;
        public FTComponent._c132_ _f261a_;
        /// <summary>
        /// Builds "O" plus the ID, and appends "_" and the MoName of _f261a_ with every "." and "+"
        /// replaced by "_" when that name is present. Example: ID 42 with MoName "a.b+c" gives
        /// "O42_a_b_c", and with no MoName it gives "O42".
        /// </summary>
        public string _f2618_
        {
            get
            {
                if (_f261a_ != null && !string.IsNullOrEmpty(_f261a_.MoName))
                    return "O" + ID.ToString() + "_" + _f261a_.MoName.Replace(".", "_").Replace("+", "_");
                return "O" + ID.ToString();
            }
        }

        public bool _f21cd_, _f261b_;
        /// <summary>
        /// These four strings hold the from-component, from-connector, to-component and
        /// to-connector labels. _f2620_ writes them and _f2629_ joins them. They start as empty
        /// strings rather than null, which is what the change test in _f2620_ compares against.
        /// </summary>
        public string _f261c_ = "";
        public string _f261d_ = "";
        public string _f261e_ = "";
        public string _f261f_ = "";

        /// <summary>
        /// Line-level attribute list. SetAttribute creates it lazily, so null simply means no
        /// attributes. The lookups on this list see only these entries, while _f2a5e_ and _f2652_
        /// also see the DKI attributes.
        /// </summary>
        public List<FTComponent.ComponentAttribute> _f2ad1_;

        /// <summary>
        /// objectType marks the instance as a line for code that only sees the FTObject base. DKI
        /// starts empty so that _f2a5e_ and _f264c_ can use it without a null check.
        /// </summary>
        public FTLine()
        {
            _f2619_ = "?" + ID.ToString();
            objectType = ObjectType.Line;
            DKI = new FTComponent._c142_();
        }

        /// <summary>
        /// Copies a catalog article into the DKI attribute set. Each attribute gets a label
        /// translated into lang, and part number, type and the four fixed text fields are always
        /// written. Several fields are written only when present: a single-entry _fbf7_ list, a
        /// count unless dbs._f14bc_ is set, a non-empty _f940_ or _ffd1_, and a price only when
        /// _f110f_ is true. Extra name/value pairs in dbs._f14c5_ then become line attributes.
        /// </summary>
        public void _f264c_(FTFileIO.CatalogArticle dbs, string lang, bool _f110f_)
        {
            // DKI._f133c_ takes its value from the article here, and its nullness decides further
            // down whether the line gets its own FTConst._f2f58_ attribute.
            DKI._f133c_ = dbs._f2a93_;
            DKI.part_nr = dbs.partno;
            DKI.SetAttribute(FTConst._f2f5b_, SharedResources.TranslateTo(FTConst._f2f5b_, lang), dbs.partno, "");
            // Only a list holding exactly one entry is copied. An empty list or one with several
            // entries leaves the attribute unset.
            if (dbs._fbf7_ != null && dbs._fbf7_.Count == 1)
                DKI.SetAttribute(FTConst._f2f5c_, SharedResources.TranslateTo(FTConst._f2f5c_, lang), dbs._fbf7_[0].ToString(), "");
            if (!dbs._f14bc_)
                DKI.SetAttribute("~DKIAmountOfItems", SharedResources.TranslateTo("~DKIAmountOfItems", lang), dbs.count.ToString(), "");
            if (dbs._f940_ != null && dbs._f940_.Length > 0)
                DKI.SetAttribute(FTConst._f2f65_, SharedResources.TranslateTo(FTConst._f2f65_, lang), dbs._f940_, "");
            // _c1a8_.Price receives the translated "~DKIOnRequest" text as its second argument.
            if (_f110f_)
                DKI.SetAttribute(FTConst._f2f7d_, SharedResources.TranslateTo(FTConst._f2f7d_, lang), _c1a8_.Price(dbs._f37e3_, SharedResources.TranslateTo("~DKIOnRequest", lang)), "");
            DKI.SetAttribute(FTConst._f2f5d_, SharedResources.TranslateTo(FTConst._f2f5d_, lang), dbs.type, "");
            DKI.SetAttribute(FTConst._f2f61_, SharedResources.TranslateTo(FTConst._f2f61_, lang), dbs._f37f1_, "");
            DKI.SetAttribute(FTConst._f2f62_, SharedResources.TranslateTo(FTConst._f2f62_, lang), dbs._f14c1_, "");
            DKI.SetAttribute(FTConst._f2f63_, SharedResources.TranslateTo(FTConst._f2f63_, lang), dbs._f14c2_, "");
            DKI.SetAttribute(FTConst._f2f64_, SharedResources.TranslateTo(FTConst._f2f64_, lang), dbs._f14c4_, "");
            if (dbs._ffd1_ != null && dbs._ffd1_.Length > 0)
                DKI.SetAttribute(FTConst._f2f67_, SharedResources.TranslateTo(FTConst._f2f67_, lang), dbs._ffd1_, "");
            // This call uses the line's own SetAttribute, not DKI.SetAttribute, so the value lands
            // in _f2ad1_.
            if (DKI._f133c_ == null)
                SetAttribute(FTConst._f2f58_, "Zallevia", "");
            // Entries shorter than two strings are skipped. Every copied attribute is flagged
            // _f2a19_ except one named FTConst._f2f58_, so a later _f264e_ call removes all the
            // catalog extras but keeps that one.
            if (dbs._f14c5_ != null && dbs._f14c5_.Count > 0)
                foreach (string[] entry in dbs._f14c5_)
                    if (entry != null && entry.Length > 1)
                        SetAttribute(entry[0], entry[1], "", entry[0] != FTConst._f2f58_);
        }

        /// <summary>
        /// Upsert by name, using the ordinal, case-sensitive == on strings. The first attribute
        /// with a matching name gets its value and comment overwritten and is returned. Otherwise a
        /// new attribute is appended. When the list is still null it is created and the search is
        /// skipped, since an empty list cannot match.
        /// </summary>
        public FTComponent.ComponentAttribute SetAttribute(string name_str, string _f2aa5_, string _f3dfd_)
        {
            if (_f2ad1_ == null)
                _f2ad1_ = new List<FTComponent.ComponentAttribute>(1);
            else
                foreach (FTComponent.ComponentAttribute attribute in _f2ad1_)
                {
                    if (attribute.name == name_str)
                    {
                        attribute.value = _f2aa5_;
                        attribute.comment = _f3dfd_;
                        return attribute;
                    }
                }

            FTComponent.ComponentAttribute attr = new FTComponent.ComponentAttribute(name_str, _f2aa5_, _f3dfd_);
            _f2ad1_.Add(attr);
            return attr;
        }

        /// <summary>
        /// Same upsert as the three-argument overload, and it also stores the _f2a19_ flag. _f264e_
        /// removes attributes carrying that flag. The first overload never returns null, so the
        /// null test only guards against a change in that overload.
        /// </summary>
        public FTComponent.ComponentAttribute SetAttribute(string name_str, string _f2aa5_, string _f3dfd_, bool _f2a19_)
        {
            FTComponent.ComponentAttribute ret = SetAttribute(name_str, _f2aa5_, _f3dfd_);
            if (ret != null)
                ret._f2a19_ = _f2a19_;
            return ret;
        }

        /// <summary>
        /// Removes the first attribute with this name and reports whether one was found. Returning
        /// right after Remove is what keeps the foreach from continuing over a list it has just
        /// changed, which would throw. Duplicate names beyond the first stay in place.
        /// </summary>
        public bool _f264d_(string name_str)
        {
            if (_f2ad1_ != null)
                foreach (FTComponent.ComponentAttribute attribute in _f2ad1_)
                {
                    if (attribute.name == name_str)
                    {
                        _f2ad1_.Remove(attribute);
                        return true;
                    }
                }

            return false;
        }

        /// <summary>
        /// Removes every attribute whose _f2a19_ flag is set and returns true if at least one went.
        /// Each removal breaks out and restarts the scan, because a foreach cannot go on after its
        /// list changes. Example: for [A flagged, B, C flagged], the first pass removes A, the
        /// second removes C, and the third finds nothing and ends the loop, with the method
        /// returning true.
        /// </summary>
        public bool _f264e_()
        {
            bool ret = false;
            if (_f2ad1_ != null)
            {
                bool removed;
                do
                {
                    removed = false;
                    foreach (FTComponent.ComponentAttribute attribute in _f2ad1_)
                    {
                        if (attribute._f2a19_)
                        {
                            _f2ad1_.Remove(attribute);
                            ret = removed = true;
                            break;
                        }
                    }
                }
                while (removed);
            }
            return ret;
        }

        /// <summary>
        /// Returns the value of the first own attribute with this name. It returns null when there
        /// is no list or no match, so the caller cannot tell a missing attribute from one whose
        /// value is null. DKI attributes are not searched.
        /// </summary>
        public string GetAttributeValue(string name_str)
        {
            if (_f2ad1_ != null)
                foreach (FTComponent.ComponentAttribute attribute in _f2ad1_)
                    if (attribute.name == name_str)
                        return attribute.value;
            return null;
        }

        /// <summary>
        /// Same search as GetAttributeValue, returning the comment instead of the value.
        /// </summary>
        public string _f2650_(string name_str)
        {
            if (_f2ad1_ != null)
                foreach (FTComponent.ComponentAttribute attribute in _f2ad1_)
                    if (attribute.name == name_str)
                        return attribute.comment;
            return null;
        }

        /// <summary>
        /// Returns the text component that _f262b_ bound to the named attribute, or null when the
        /// attribute is absent or unbound.
        /// </summary>
        public FTComponent _f2651_(string name_str)
        {
            if (_f2ad1_ != null)
                foreach (FTComponent.ComponentAttribute attribute in _f2ad1_)
                    if (attribute.name == name_str)
                        return attribute._f2a18_;
            return null;
        }

        /// <summary>
        /// Searches both DKI and own attributes through _f2a5e_ and matches either the name or a
        /// non-null id. Because DKI attributes come first, a DKI attribute wins when both sets hold
        /// the same name. The result is -1 when nothing matches.
        /// </summary>
        public long _f2652_(string name_str)
        {
            foreach (FTComponent.ComponentAttribute attribute in _f2a5e_)
                if (attribute.name == name_str || ((attribute.id != null) && (attribute.id == name_str))) 
                    return attribute.ID;
            return -1;
        }
        /// <summary>
        /// This is a lazy iterator, so the lists are read while the caller loops. Adding or
        /// removing attributes inside such a loop throws for the own list, and likely for DKI as
        /// well.
        /// </summary>
        public IEnumerable<FTComponent.ComponentAttribute> _f2a5e_
        {
            get
            {
                if (DKI != null)
                    foreach (FTComponent.ComponentAttribute attribute in DKI)
                        yield return attribute;

                if (_f2ad1_ != null)
                    foreach (FTComponent.ComponentAttribute attribute in _f2ad1_)
                        yield return attribute;
            }
        }

        /// <summary>
        /// Recursively selects the junction components of type _e133_ that sit on the given segment
        /// and continue in the same direction. On the first segment it checks the start component,
        /// and on the last segment the end component. A component counts only if its center is
        /// within 4 units of the segment across the segment's axis. Each hit is marked Selected and
        /// recorded as true in tri_done. The method returns the first hit, or null when there is
        /// none or when anything throws.
        /// </summary>
        public FTComponent _f2668_(Int32 line_segment, Dictionary<FTComponent, bool> tri_done)
        {
            try
            {
                // Segment numbers start at 1, since segment n joins points n-1 and n, so 0 and
                // negatives have no segment.
                if (line_segment < 1)
                    return null;
                Segment segment = _f2679_(line_segment);
                bool horizontal = segment.IsHorizontal;
                List<FTConnector> nodes = new List<FTConnector>(2);
                if (connector.component.objectType == ObjectType._e133_
                    && line_segment == 1 && !tri_done.ContainsKey(connector.component))
                {
                    if (horizontal)
                    {
                        // For a horizontal segment only the Y values are compared. Example: a
                        // center at Y 102 against a segment at Y 100 differs by 2, which is under
                        // 4, so it counts. A center at Y 105 does not count.
                        if (System.Math.Abs(connector.component.GraphProps.center.Y - _f2678_(line_segment - 1).Y) < 4)
                            nodes.Add(connector);
                    }
                    else if (System.Math.Abs(connector.component.GraphProps.center.X - _f2678_(line_segment - 1).X) < 4)
                        nodes.Add(connector);
                }
                if (connector.connection.component.objectType == ObjectType._e133_
                    && line_segment == GraphProps.point.Count - 1 && !tri_done.ContainsKey(connector.connection.component))
                {
                    if (horizontal)
                    {
                        // Here too the start point of the segment is used. On a horizontal or
                        // vertical segment both ends share the coordinate being compared, so the
                        // result is the same as using the end point.
                        if (System.Math.Abs(connector.connection.component.GraphProps.center.Y - _f2678_(line_segment - 1).Y) < 4)
                            nodes.Add(connector.connection);
                    }
                    else if (System.Math.Abs(connector.connection.component.GraphProps.center.X - _f2678_(line_segment - 1).X) < 4)
                        nodes.Add(connector.connection);
                }
                if (nodes.Count > 0)
                {
                    foreach (FTConnector node_con in nodes)
                    {
                        FTComponent node = node_con.component;
                        node.GraphProps.state = FTComponent.ComponentGraphics.State.Selected;
                        if (tri_done.ContainsKey(node))
                            tri_done[node] = true;
                        else
                            tri_done.Add(node, true);
                        // Walks every connector of the selected junction to find lines that
                        // continue from it into another junction not yet seen in tri_done.
                        foreach (FTConnector branch in node)
                        {
                            if (branch.connection != null
                                && branch.connection.component.objectType == ObjectType._e133_
                                && !tri_done.ContainsKey(branch.connection.component))
                            {
                                Segment branch_segment;
                                branch_segment = new Segment();
                                Int32 segment_index = 0;

                                // A connector that owns its line is that line's start, so the
                                // branch is checked from segment 1. Otherwise the line belongs to
                                // the far connector and this end is its last segment, at index
                                // Count - 1.
                                FTLine branch_line = branch.line;
                                if (branch_line != null)
                                    branch_segment = branch_line._f2679_(segment_index = 1);
                                if (branch_line == null)
                                {
                                    branch_line = branch.connection.line;
                                    branch_segment = branch_line._f2679_(segment_index = branch_line.GraphProps.point.Count - 1);
                                }
                                // Skipping this line stops the walk from coming straight back
                                // along the segment it arrived on.
                                if (branch_line != null && branch_line != this)
                                {
                                    bool branch_horizontal = branch_segment.IsHorizontal;
                                    // Only a branch with the same orientation continues the
                                    // selection. A perpendicular branch's far junction is stored
                                    // as false, which marks it visited without selecting it, so
                                    // later walks skip it.
                                    if (horizontal == branch_horizontal)
                                        branch_line._f2668_(segment_index, tri_done);
                                    else
                                        tri_done.Add(branch.connection.component, false);
                                }
                            }
                        }
                    }
                    return nodes[0].component;
                }
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// The connector the line starts at. The far end is connector.connection, and every stored
        /// point is an offset from this connector's origin, so most geometry methods need it set.
        /// </summary>
        public FTConnector connector
        {
            get { return con; }
            set { con = value; }
        }
        FTConnector con;

        /// <summary>
        /// Drawing state of a line: its points, a saved copy of them, style, caps, a marked
        /// segment, and a bit set of _f2657_ flags.
        /// </summary>
        public class _c124_
        {
            public enum State
            {
                Normal = 0,
                Selected = 1,
                _f6c5_ = 2,
                _f6c4_ = 3
            }

            /// <summary>
            /// Index of a marked segment, where -1 means none. Draw highlights it when _f3a0_ is
            /// given, and _f2670_ prefers it for label placement. Setting state resets it.
            /// </summary>
            public int _f1046_ = -1;
            public int _f2655_ = -1;
            public State _f2653_, _f2656_;
            public bool _f2654_, _f265a_;
            public int layer = 1;
            public LineStyle style = LineStyle.STY_STDLINE;
            public System.Drawing.Color color = System.Drawing.Color.Black;
            public double thickness = SharedResources._f252d_;

            public LineCapStyle _f265c_ = LineCapStyle.CAP_NONE, _f265d_ = LineCapStyle.CAP_NONE;

            /// <summary>
            /// Offsets from connector.Origin. Segment n runs from point n-1 to point n.
            /// </summary>
            public List<PointD> point;
            /// <summary>
            /// Snapshot of point written by _f26aa_ and read by _f26a9_, _f2674_, _f2675_, _f267a_,
            /// _f267b_, _f267c_ and _f2682_. It is null until the first snapshot.
            /// </summary>
            public PointD[] _f265b_;
            public long _f265f_ = -1;

            /// <summary>
            /// Writing the state always clears the marked segment _f1046_ to -1. A caller that
            /// wants a marked segment must set _f1046_ after setting the state.
            /// </summary>
            public State state
            {
                get { return _f2653_; }
                set
                {
                    _f2653_ = value;
                    _f1046_ = -1;
                }
            }

            /// <summary>
            /// The point list is copied into a new list so that edits to the clone do not move the
            /// source. The snapshot is dropped, so the clone has no saved points until _f26aa_ runs
            /// on it.
            /// </summary>
            public _c124_ Clone()
            {
                _c124_ clone = (_c124_)MemberwiseClone();
                if (point != null)
                    clone.point = new List<PointD>(point);
                clone._f265b_ = null;
                return clone;
            }

            private int _f265e_;

            /// <summary>
            /// True only when every bit of state is set. Example: with flags 5 (CompIntersect |
            /// _f2fd6_), asking for CompIntersect gives true and asking for ConIntersect gives
            /// false. Asking for None is always true, because a mask of 0 always equals 0.
            /// </summary>
            public bool _f2662_(_f2657_ state)
            {
                return (_f265e_ & (int)state) == (int)state;
            }

            /// <summary>
            /// True if any one of the given flags passes the all-bits test. An empty array gives
            /// false.
            /// </summary>
            public bool _f2662_(_f2657_[] states)
            {
                foreach (_f2657_ state in states)
                    if (_f2662_(state))
                        return true;
                return false;
            }

            public void _f2663_(_f2657_ state)
            {
                _f265e_ |= (int)state;
            }

            /// <summary>
            /// Besides setting the flag, this records _f22cc_ in _f265f_ and the segment in
            /// _f2660_. A value of 0 for _f22cc_ makes the whole call do nothing, including leaving
            /// the flag unset.
            /// </summary>
            public void _f2663_(_f2657_ state, Int32 line_segment, long _f22cc_)
            {
                if (_f22cc_ != 0)
                {
                    _f265f_ = _f22cc_;
                    _f2660_ = line_segment;
                    _f265e_ |= (int)state;
                }
            }

            public void _f2664_(_f2657_ state)
            {
                _f265e_ &= ~(int)state;
            }

            /// <summary>
            /// Keeps only the bits present in the mask. Example: flags 0b1011 with mask 0b0011
            /// become 0b0011.
            /// </summary>
            public void _f2665_(Int32 _f12b8_)
            {
                _f265e_ &= _f12b8_;
            }

            public void _f2666_()
            {
                _f265e_ = 0;
            }

            public Int32 _f2660_;
            /// <summary>
            /// Each member is its own power of two, so the members combine as bits in _f265e_.
            /// </summary>
            public enum _f2657_
            {
                None = 0,
                CompIntersect = 1,
                ConIntersect = 2,
                _f2fd6_ = 4,
                AnimatedHighlighted = 8,
                DigitalOutputsConnected = 16,
                DigitalLoop = 32,
                IncompatibleConnection = 64,
                _e9f_ = 128,
                Repaired = 256,
                IncorrectDefect = 512
            }
        }
        public _c124_ GraphProps = new _c124_();
        public _c123_ Wire = new _c123_();

        /// <summary>
        /// Extra settings of a line. The type is not stored but derived from level: a level of 1 or
        /// more reports _e132_, and anything below 1 reports Wire. With the default level of 1 the
        /// type is _e132_.
        /// </summary>
        public class _c125_
        {
            public bool _f266d_;
            public _f266c_ type
            {
                get
                {
                    if (level >= 1)
                        return _f266c_._e132_;
                    return _f266c_.Wire;
                }
            }

            public enum _f266c_
            {
                _e132_ = 0,
                Wire = 1,
            }
            public int level = 1;

            /// <summary>
            /// Every field is a plain value, so MemberwiseClone is a full copy.
            /// </summary>
            public _c125_ Clone()
            {
                return (_c125_)MemberwiseClone();
            }
        }

        /// <summary>
        /// May be null. When present it is cloned by Clone and copied to the tail line that _f269e_
        /// creates.
        /// </summary>
        public _c125_ _f266e_;

        /// <summary>
        /// Depth-first search for a component flagged _f26d3_. From a connector it follows the link
        /// to its partner. When the component is an _e133_ junction, it also fans out through every
        /// other connector of that component. Passing through a component of another type is
        /// limited to the link itself. visited holds connector IDs so that loops in the network end
        /// the search, and any exception reads as false.
        /// </summary>
        bool TracesToSource(FTConnector con, Dictionary<Int64, Boolean> visited)
        {
            try
            {
                visited[con.ID] = true;
                if (con.component != null)
                {
                    if (con.component._f26d3_)
                        return true;
                    if (con.connection != null
                        && !visited.ContainsKey(con.connection.ID)
                        && TracesToSource(con.connection, visited))
                        return true;
                    if (con.component.objectType == ObjectType._e133_)
                        foreach (FTConnector other in con.component)
                            if (other != con
                                && other.connection != null
                                && !visited.ContainsKey(other.connection.ID)
                                && TracesToSource(other.connection, visited))
                                return true;
                }
            }
            catch
            {
            }
            return  false;
        }

        bool TracesToSource(FTConnector con)
        {
            return TracesToSource(con, new Dictionary<Int64, Boolean>());
        }

        /// <summary>
        /// Same search as TracesToSource, but the goal is a component flagged _f26d5_ or _f26d6_.
        /// </summary>
        bool TracesToTarget(FTConnector con, Dictionary<Int64, Boolean> visited)
        {
            try
            {
                visited[con.ID] = true;
                if (con.component != null)
                {
                    if (con.component._f26d5_ || con.component._f26d6_)
                        return true;
                    if (con.connection != null && !visited.ContainsKey(con.connection.ID) && TracesToTarget(con.connection, visited))
                        return true;
                    if (con.component.objectType == ObjectType._e133_)
                        foreach (FTConnector other in con.component)
                            if (other != con
                                && other.connection != null
                                && !visited.ContainsKey(other.connection.ID)
                                && TracesToTarget(other.connection, visited))
                                return true;
                }
            }
            catch
            {
            }
            return  false;
        }

        bool TracesToTarget(FTConnector con)
        {
            return TracesToTarget(con, new Dictionary<Int64, Boolean>());
        }

        /// <summary>
        /// Tells Draw to put arrows on this Grafcet line in the "up" direction. It needs both ends
        /// to be Grafcet, the start component to be _f26cd_ or a junction, and the end component to
        /// be _f26ce_ or a junction. The start connector's _f2b13_ must not be 2 and the end's must
        /// not be 8, unless that end is a junction. The start center must have the smaller Y, and a
        /// target must be reachable from the start. Missing ends, flagged junctions, and two
        /// sources or two targets at both ends all give false.
        /// </summary>
        public bool _f2644_
        {
            get
            {
                try
                {
                    if (connector == null
                            || connector.connection == null
                            || connector.component == null)
                        return  false;
                    if (connector.component.objectType == ObjectType._e133_
                            && connector.component._f26d0_)
                        return  false;
                    if (connector.connection.component.objectType == ObjectType._e133_
                            && connector.connection.component._f26d0_)
                        return  false;
                    if (connector.component._f26d3_ && connector.connection.component._f26d3_)
                        return  false;
                    if (connector.component._f26d5_ && connector.connection.component._f26d5_)
                        return  false;

                    // In the return expression, comparing a bool with != false is the same as
                    // using the bool itself, so all four parts must simply be true.
                    bool part1 = ((connector._f1d51_ == FTComponent.MediumType.Grafcet)
                                    && (connector.component._f26cd_ 
                                            || connector.component.objectType == ObjectType._e133_));
                    bool part2 = ((connector.connection._f1d51_ == FTComponent.MediumType.Grafcet)
                                        && (connector.connection.component._f26ce_
                                                || connector.connection.component.objectType == ObjectType._e133_));
                    bool part3 = (connector._f2b13_() != 2) || connector.component.objectType == ObjectType._e133_;
                    bool part4 = (connector.connection._f2b13_() != 8) || connector.connection.component.objectType == ObjectType._e133_;
                    
                    
                    return part1 && part3 != false && part2 != false && part4 != false
                           && (connector.component.GraphProps.center.Y < connector.connection.component.GraphProps.center.Y)
                           && TracesToTarget(connector);
                    
                }
                catch
                {
                }
                return  false;
            }
        }

        /// <summary>
        /// Mirror image of _f2644_. The component flags and the two _f2b13_ values swap roles, the
        /// start center must have the larger Y, and the search runs toward a source instead of a
        /// target.
        /// </summary>
        public bool _f2649_
        {
            get
            {
                try
                {
                    if (connector == null
                            || connector.connection == null
                            || connector.component == null)
                        return false;
                    if (connector.component.objectType == ObjectType._e133_
                            && connector.component._f26d0_)
                        return false;
                    if (connector.connection.component.objectType == ObjectType._e133_
                            && connector.connection.component._f26d0_)
                        return false;
                    if (connector.component._f26d3_ && connector.connection.component._f26d3_)
                        return false;
                    if (connector.component._f26d5_ && connector.connection.component._f26d5_)
                        return false;

                    bool part1 = (connector._f1d51_ == FTComponent.MediumType.Grafcet)
                                    && (connector.component._f26ce_
                                            || connector.component.objectType == ObjectType._e133_);
                    bool part2 = (connector.connection._f1d51_ == FTComponent.MediumType.Grafcet)
                                    && (connector.connection.component._f26cd_
                                            || connector.connection.component.objectType == ObjectType._e133_);
                    bool part3 = (connector._f2b13_() != 8) ||
                                    (connector.component.objectType == ObjectType._e133_);
                    bool part4 = (connector.connection._f2b13_() != 2)
                                    || connector.connection.component.objectType == ObjectType._e133_;
                    
                    
                    return part1 && part3 != false && part2 != false && part4 != false
                           && (connector.component.GraphProps.center.Y > connector.connection.component.GraphProps.center.Y)
                           && TracesToSource(connector);
                }
                catch
                {
                }
                return false;
            }
        }

        //--------------------------------------------
        public bool _f263b_
        {
            // The medium properties below all read the start connector's medium and return false
            // when the line has no connector.
            get
            {
                if (connector != null)
                    return connector._f1d51_ == MediumType.Electric;
                return false;
            }
        }

        public bool _f263c_
        {
            get
            {
                if (connector != null)
                    return connector._f1d51_ == MediumType.Pneumatic;
                return false;
            }
        }

        public bool _f263d_
        {
            get
            {
                if (connector != null)
                    return connector._f1d51_ == MediumType.Hydraulic;
                return false;
            }
        }

        /// <summary>
        /// True for either of the two fluid media.
        /// </summary>
        public bool _f263e_
        {
            get { return _f263c_ || _f263d_; }
        }

        public bool _f263f_
        {
            get
            {
                if (connector != null)
                    return connector._f1d51_ == MediumType.Digital;
                return false;
            }
        }

        public bool _f2640_
        {
            get
            {
                if (connector != null)
                    return connector._f1d51_ == MediumType.Grafcet;
                return false;
            }
        }

        public bool _f2641_
        {
            get
            {
                if (connector != null)
                    return connector._f1d51_ == MediumType.Rotational;
                return false;
            }
        }
        //--------------------------------------------

        public bool _f2620_(FTConnector src_con, FTConnector _f2272_, ref Boolean _f69_)
        {
            // Fills the four from/to label fields from the two given connectors. A component in a
            // group (_f2a3f_) is named by its top group parent. A component flagged _f26ca_ uses
            // its FTConst._f2f90_ attribute value instead of its designation. Null names become
            // empty strings. It returns true whenever con2 and its component exist, and false
            // otherwise or when anything throws.
            try
            {
                FTConnector con1 = src_con;
                FTConnector con2 = _f2272_;
                FTComponent comp = con1.component;
                if (con2 != null && con2.component != null)
                {
                    FTComponent src_comp = comp._f2a3f_ ? comp.GetTopGroupParent() : comp;
                    FTComponent dst_comp = con2.component._f2a3f_ ? con2.component.GetTopGroupParent() : con2.component;
                    String src_name = src_comp.designation;
                    String dst_name = dst_comp.designation;
                    String src_con_name = con1.designation;
                    String dst_con_name = con2.designation;
                    if (src_comp._f26ca_)
                        src_name = src_comp.GetAttributeValue(FTConst._f2f90_);
                    if (dst_comp._f26ca_)
                        dst_name = dst_comp.GetAttributeValue(FTConst._f2f90_);

                    String old_from = _f261c_, old_from_con = _f261d_, old_to = _f261e_, old_to_con = _f261f_;

                    // Either the line's own _f2654_ flag or the wire's _f1d71_ flag makes the
                    // destination the "from" side.
                    if (!GraphProps._f2654_ && (Wire == null || !Wire._f1d71_))
                    {
                        _f261c_ = src_name != null ? src_name : "";
                        _f261d_ = src_con_name != null ? src_con_name : "";
                        _f261e_ = dst_name != null ? dst_name : "";
                        _f261f_ = dst_con_name != null ? dst_con_name : "";
                    }
                    else
                    {
                        _f261c_ = dst_name != null ? dst_name : "";
                        _f261d_ = dst_con_name != null ? dst_con_name : "";
                        _f261e_ = src_name != null ? src_name : "";
                        _f261f_ = src_con_name != null ? src_con_name : "";
                    }
                    

                    // _f69_ is only ever set to true here and never cleared. A caller can
                    // therefore pass the same flag for many lines and learn whether any label
                    // changed.
                    if (old_from != _f261c_ || old_from_con != _f261d_ || old_to != _f261e_ || old_to_con != _f261f_)
                        _f69_ = true;
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }
        
        /// <summary>
        /// Joins the labels as from:fromcon/to:tocon. The colon is used only when the component
        /// label is non-empty, and an empty connector label drops that part. Example: "K1", "3", ""
        /// and "4" give "K1:3/4". If the four labels were "", "", "X" and "" the result would be
        /// "/X".
        /// </summary>
        public string _f2629_() //return the content of line
        {
            try
            {
                string from = _f261c_, from_label = !string.IsNullOrEmpty(from) ? ":" + _f261d_ : _f261d_;
                if (string.IsNullOrEmpty(_f261d_))
                    from_label = "";
                string destination = _f261e_, destination_label = !string.IsNullOrEmpty(destination) ? ":" + _f261f_ : _f261f_;
                if (string.IsNullOrEmpty(_f261f_))
                    destination_label = "";
                string ret = from + from_label + "/" + destination + destination_label;
                return ret;
            }
            catch
            {
            }
            return designation;
        }

        /// <summary>
        /// Label text component created by _f262e_. _f2670_ steers new labels away from it, and
        /// _f266f_ keeps its selection state in step with the line.
        /// </summary>
        public FTComponent _f262c_;

        public bool _f262a_(ComponentLibrary _f808_)
        {
            return false;
        }

        /// <summary>
        /// Binds text_comp to the first own attribute with this name and makes the line its owner.
        /// It returns false, without touching text_comp, when no such attribute exists.
        /// </summary>
        public bool _f262b_(string name_str, FTComponent text_comp)
        {
            if (_f2ad1_ != null)
                foreach (FTComponent.ComponentAttribute attribute in _f2ad1_)
                    if (attribute.name == name_str)
                    {
                        attribute._f2a18_ = text_comp;
                        text_comp.OwnerObject = this;
                        return true;
                    }
            return  false;
        }

        public FTComponent._c142_ DKI;

        /// <summary>
        /// Registers the line under its ID and the containing circuit under the negated ID.
        /// Example: ID 17 stores the line at key 17 and the circuit at key -17. Each attribute, DKI
        /// ones included, then registers itself with the line as owner.
        /// </summary>
        public void _f211c_(Hashtable _f1389_, FTCircuit containing_circ)
        {
            _f1389_[ID] = this;
            _f1389_[-ID] = containing_circ;
            foreach (FTComponent.ComponentAttribute attribute in _f2a5e_)
                attribute._f211c_(_f1389_, this);
        }

        /// <summary>
        /// Creates the line's label, whose text is the designation plus "." and FTConst._f2f83_. It
        /// sits 10 units off the marked segment, or off the longest segment when none is marked,
        /// and takes that segment's rotation. The label is added to the circuit and remembered in
        /// _f262c_. It returns null if anything throws, for example when there is no connector.
        /// </summary>
        public FTComponent _f262e_(FTCircuit circ, bool _f5b4_, double _f1186_)
        {
            try
            {
                FTComponent text_comp = new FTComponent(ObjectType.Text, connector.component._f2a23_);
                FTComponent.ComponentGraphics.HorizontalAlign adj;
                double rotation;
                text_comp.GraphProps.origin = _f2670_(out adj, out rotation, GraphProps._f1046_, 10);
                // The alignment that _f2670_ returns is replaced by Center here, while its
                // rotation is kept.
                adj = FTComponent.ComponentGraphics.HorizontalAlign.Center;
                text_comp.GraphProps.extent.Width = text_comp.GraphProps.extent.Height = 10;
                // The label takes the line's own layer only when the circuit keeps own layers, and
                // otherwise goes on the circuit's active layer.
                text_comp.GraphProps.layer = circ.KeepOwnLayer ? GraphProps.layer : circ.ActiveLayer;
                text_comp.GraphProps.text_box = new FTComponent.ComponentGraphics.FTTextBox(new string[] { designation + "." + FTConst._f2f83_ }, "Arial", _f1186_, System.Drawing.FontStyle.Regular, 0, System.Drawing.Color.Black, adj, FTComponent.ComponentGraphics.VerticalAlign.Top, FTComponent.ComponentGraphics.FTTextBox.TextType._e15a_);
                text_comp.GraphProps.text_box._f651_ = _f5b4_;
                text_comp.GraphProps.text_box._f276c_ = new long[] { ID };
                circ.Components.Add(text_comp);
                _f262c_ = text_comp;
                text_comp.OwnerObject = this;
                text_comp.GraphProps.rotation = rotation;
                return text_comp;
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// The line may take any _c124_ state, but its label and attribute texts know only Selected
        /// and Normal, so every state other than Selected becomes Normal for them.
        /// </summary>
        public void _f266f_(_c124_.State new_state)
        {
            GraphProps.state = new_state;
            FTComponent.ComponentGraphics.State comp_state;
            if (new_state == _c124_.State.Selected)
                comp_state = FTComponent.ComponentGraphics.State.Selected;
            else
                comp_state = FTComponent.ComponentGraphics.State.Normal;
            if (_f262c_ != null)
                _f262c_.GraphProps.state = comp_state;
            foreach (FTComponent.ComponentAttribute attribute in _f2a5e_)
                if (attribute._f2a18_ != null)
                    attribute._f2a18_.GraphProps.state = comp_state;
        }

        /// <summary>
        /// Picks the marked segment if its index is in range, otherwise the longest segment, with
        /// the first one winning ties. It returns that segment's midpoint pushed `distance` off the
        /// line. Vertical segments shift right and report rotation 90 with Left alignment.
        /// Horizontal segments shift down with rotation 0. Without a segment of positive length the
        /// result is connector.Origin.
        /// </summary>
        public PointD _f2670_(out FTComponent.ComponentGraphics.HorizontalAlign adj, out double rotation, Int32 _f1046_, double distance)
        {
            Segment segment = new Segment();
            double length = -1;
            adj = FTComponent.ComponentGraphics.HorizontalAlign.Center;
            rotation = 0;
            if (_f1046_ > 0 && _f1046_ < GraphProps.point.Count)
            {
                segment = _f2679_(_f1046_);
                length = segment.Length;
            }
            else
                for (int i = 1; i < GraphProps.point.Count; i++)
                {
                    Segment line_seg = _f2679_(i);
                    if (length < 0 || line_seg.Length > length)
                    {
                        length = line_seg.Length;
                        segment = line_seg;
                    }
                }
            double x = connector.Origin.X, y = connector.Origin.Y;
            if (length > 0)
            {
                x = (segment.p1.X + segment.p2.X) / 2;
                y = (segment.p1.Y + segment.p2.Y) / 2;
                if (segment.IsVertical)
                {
                    rotation = 90;
                    adj = FTComponent.ComponentGraphics.HorizontalAlign.Left;
                    x += distance;
                    // Repeats until a pass finds no overlap. A probe box 30 wide and 100 high,
                    // standing at the candidate point, is tested against the label and every
                    // attribute text. Each hit moves the point to 10 units beyond that text's
                    // right edge.
                    bool placed = false;
                    while (!placed)
                    {
                        placed = true;
                        if (_f262c_ != null)
                        {
                            RectangleD extent = _f262c_.GraphProps.GetRealExtent();
                            if (extent.IntersectsWith(new RectangleD(x, y - 50, 30, 100)))
                            {
                                x = extent.X + extent.Width + 10;
                                placed = false;
                            }
                        }
                        foreach (FTComponent.ComponentAttribute attribute in _f2a5e_)
                            if (attribute._f2a18_ != null)
                            {
                                RectangleD extent = attribute._f2a18_.GraphProps.GetRealExtent();
                                if (extent.IntersectsWith(new RectangleD(x, y - 50, 30, 100)))
                                {
                                    x = extent.X + extent.Width + 10;
                                    placed = false;
                                }
                            }
                    }
                }
                else
                {
                    // The same search turned sideways. Example: midpoint (50,0) with distance 10
                    // gives y = 10. A text spanning Y 5 to 25 meets the 100 by 30 probe, so y
                    // becomes 35 and the loop runs again.
                    y += distance;
                    bool placed = false;
                    while (!placed)
                    {
                        placed = true;
                        if (_f262c_ != null)
                        {
                            RectangleD extent = _f262c_.GraphProps.GetRealExtent();
                            if (extent.IntersectsWith(new RectangleD(x - 50, y, 100, 30)))
                            {
                                y = extent.Y + extent.Height + 10;
                                placed = false;
                            }
                        }
                        foreach (FTComponent.ComponentAttribute attribute in _f2a5e_)
                            if (attribute._f2a18_ != null)
                            {
                                RectangleD extent = attribute._f2a18_.GraphProps.GetRealExtent();
                                if (extent.IntersectsWith(new RectangleD(x - 50, y, 100, 30)))
                                {
                                    y = extent.Y + extent.Height + 10;
                                    placed = false;
                                }
                            }
                    }
                }
            }
            return new PointD(x, y);
        }

        /// <summary>
        /// Unlike _f266f_, this leaves the label and attribute texts in their current state. The
        /// state setter still clears _f1046_.
        /// </summary>
        public void SelectObject()
        {
            GraphProps.state = _c124_.State.Selected;
        }

        public bool _f2672_
        {
            get
            {
                try
                {
                    return GraphProps.point != null && GraphProps.point.Count > 1;
                }
                catch
                {
                }
                return false;
            }
        }

        /// <summary>
        /// Reports the number of points, except that a single point, or none, counts as 0.
        /// </summary>
        public Int32 _f2673_
        {
            get
            {
                try
                {
                    return GraphProps.point != null && GraphProps.point.Count > 1 ? GraphProps.point.Count : 0;
                }
                catch
                {
                }
                return 0;
            }
        }
        

        /// <summary>
        /// Raw offset from connector.Origin, exactly as stored.
        /// </summary>
        public PointD Point(Int32 index)
        {
            return GraphProps.point[index];
        }

        /// <summary>
        /// Raw entry of the snapshot, which must have been taken by _f26aa_.
        /// </summary>
        public PointD _f2674_(Int32 index)
        {
            return GraphProps._f265b_[index];
        }

        /// <summary>
        /// Absolute versions of the saved points, worked out through _f267a_. It throws when no
        /// snapshot exists.
        /// </summary>
        public PointD[] _f2675_()
        {
            PointD[] ret = new PointD[GraphProps._f265b_.Length];
            for (int i = 0; i < ret.Length; i++)
                ret[i] = _f267a_(i);
            return ret;
        }

        /// <summary>
        /// Finds the segment of the point array nearest to obj_center. For an axis-aligned segment
        /// whose span covers the center along the segment's axis, FTCompare.Distance to the segment
        /// is used. For any other segment the nearer of its two endpoints is used. A null, empty or
        /// single-point array, or an exception, yields a default Segment.
        /// </summary>
        public static Segment _f2676_(PointD obj_center, PointD[] points_array) 
        {
            try
            {
                if (points_array != null && points_array.Length > 0)
                {
                    Segment segment = new Segment();
                    double segment_length = -1;
                    for (int i = 1; i < points_array.Length; i++)
                    {
                        PointD point1 = points_array[i - 1], point2 = points_array[i];
                        Segment line_seg = new Segment(point1, point2);
                        double length;
                        if (line_seg.IsVertical && obj_center.Y >= Math.Min(point1.Y, point2.Y) && obj_center.Y <= Math.Max(point1.Y, point2.Y))
                            length = FTCompare.Distance(obj_center, line_seg);
                        else if (line_seg.IsHorizontal && obj_center.X >= Math.Min(point1.X, point2.X) && obj_center.X <= Math.Max(point1.X, point2.X))
                            length = FTCompare.Distance(obj_center, line_seg);
                        else
                            length = Math.Min(FTCompare.Distance(point1, obj_center), FTCompare.Distance(point2, obj_center));
                        if (segment_length < 0 || length < segment_length)
                        {
                            segment_length = length;
                            segment = line_seg;
                        }
                    }
                    return segment;
                }
            }
            catch
            {
            }
            return new Segment();
        }

        /// <summary>
        /// Absolute position of a stored point, measured from the connector's origin corner.
        /// </summary>
        public PointD _f2677_(Int32 index)
        {
            PointD ret = GraphProps.point[index];
            ret.Offset(connector.Origin);
            return ret;
        }

        /// <summary>
        /// Absolute position measured from the connector's center, found by adding half its extent.
        /// Example: origin (100,50), extent 10 by 10 and stored point (20,0) give (125,55). Every
        /// segment built by _f2679_ uses this form.
        /// </summary>
        public PointD _f2678_(Int32 index)
        {
            PointD ret = GraphProps.point[index];
            ret.Offset(connector.Origin);
            ret.Offset(connector.GraphProps.extent.Width / 2, connector.GraphProps.extent.Height / 2);
            return ret;
        }

        /// <summary>
        /// Segment n joins points n-1 and n in absolute coordinates, so n must lie between 1 and
        /// Count - 1.
        /// </summary>
        public Segment _f2679_(Int32 index)
        {
            PointD point1, point2;
            point1 = _f2678_(index - 1);
            point2 = _f2678_(index);
            return new Segment(point1, point2);
        }

        /// <summary>
        /// Absolute form of a saved point. It is based on connector._f2b1e_ rather than Origin,
        /// plus half the connector extent.
        /// </summary>
        public PointD _f267a_(Int32 index)
        {
            PointD ret = GraphProps._f265b_[index];
            ret.Offset(connector._f2b1e_);
            ret.Offset(connector.GraphProps.extent.Width / 2, connector.GraphProps.extent.Height / 2);
            return ret;
        }

        /// <summary>
        /// True when some saved segment lies on the vertical line at x, with both ends AlmostEqual
        /// to it. With no snapshot the answer is true.
        /// </summary>
        public bool _f267b_(double x)
        {
            if (GraphProps._f265b_ == null)
                return true;
            for (int i = 1; i < GraphProps._f265b_.Length; i++)
            {
                PointD point1, point2;
                point1 = _f267a_(i - 1);
                point2 = _f267a_(i);
                if (FTCompare.AlmostEqual(x, point1.X) && FTCompare.AlmostEqual(x, point2.X))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Horizontal counterpart of _f267b_, testing y against both ends' Y.
        /// </summary>
        public bool _f267c_(double y)
        {
            if (GraphProps._f265b_ == null)
                return true;
            for (int i = 1; i < GraphProps._f265b_.Length; i++)
            {
                PointD point1, point2;
                point1 = _f267a_(i - 1);
                point2 = _f267a_(i);
                if (FTCompare.AlmostEqual(y, point1.Y) && FTCompare.AlmostEqual(y, point2.Y))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Scales X and Y separately and puts the results in a new list. Anyone holding the old
        /// list keeps the unscaled points.
        /// </summary>
        public void _f267d_(double _f0_, double _f1_)
        {
            List<PointD> points = new List<PointD>(GraphProps.point.Count);
            foreach (PointD point in GraphProps.point)
                points.Add(new PointD(point.X * _f0_, point.Y * _f1_));
            GraphProps.point = points;
        }

        public void _f267d_(double scale)
        {
            _f267d_(scale, scale);
        }

        /// <summary>
        /// Multiplies the points the same way as _f267d_ with two factors.
        /// </summary>
        public void _f267f_(double _f533_, double _f447_)
        {
            List<PointD> points = new List<PointD>(GraphProps.point.Count);
            foreach (PointD point in GraphProps.point)
                points.Add(new PointD(point.X * _f533_, point.Y * _f447_));
            GraphProps.point = points;
        }

        /// <summary>
        /// Each point is rebuilt from RotateCoordinate, with selector 1 giving the new X and 0
        /// giving the new Y, both from the old X and Y.
        /// </summary>
        public void _f2680_(double deg)
        {
            List<PointD> points = new List<PointD>(GraphProps.point.Count);
            foreach (PointD point in GraphProps.point)
            {
                double nX, nY;
                nX = RotateCoordinate(1, deg, point.X, point.Y);
                nY = RotateCoordinate(0, deg, point.X, point.Y);
                points.Add(new PointD(nX, nY));
            }
            GraphProps.point = points;
        }

        /// <summary>
        /// MemberwiseClone shares every reference at first. GraphProps, Wire and _f266e_ are always
        /// copied. DKI, _f261a_ and the attribute list are copied only when _f33ec_ is true, and
        /// are shared otherwise. The label _f262c_ stays shared in both cases. new_id gives the
        /// clone a fresh ID from SharedResources._f25a8_, and the attribute copies are told to do
        /// the same.
        /// </summary>
        public FTLine Clone(bool new_id, bool _f33ec_)
        {
            FTLine clone = (FTLine)MemberwiseClone();
            if (new_id)
                clone.ID = SharedResources._f25a8_;
            clone.GraphProps = GraphProps.Clone();
            if (_f33ec_)
            {
                if (DKI != null)
                    clone.DKI = DKI.Clone(new_id);
                if (_f261a_ != null)
                    clone._f261a_ = _f261a_.Clone();
                if (_f2ad1_ != null)
                {
                    clone._f2ad1_ = new List<FTComponent.ComponentAttribute>(_f2ad1_.Count);
                    foreach (FTComponent.ComponentAttribute attribute in _f2ad1_)
                        clone._f2ad1_.Add(attribute.Clone(new_id));
                }
            }
            // The clone starts detached and needs a connector before any of its geometry methods
            // can run.
            clone.connector = null;
            if (_f266e_ != null)
                clone._f266e_ = _f266e_.Clone();
            if (Wire != null)
                clone.Wire = Wire.Clone();
            // The original and the clone point at each other through _f26ab_. The field on the
            // original is overwritten, so only the latest clone stays linked.
            _f26ab_ = clone;
            clone._f26ab_ = this;
            return clone;
        }

        /// <summary>
        /// Adds one hit rectangle per segment, padded by 2 on every side and placed at the
        /// connector origin plus 5. Example: origin (100,100) and points (0,0) and (40,0) give a
        /// rectangle at (103,103) sized 44 by 4. A null list does nothing.
        /// </summary>
        public void _f2681_(List<RectangleD> _f369_)
        {
            if (_f369_ == null)
                return;
            RectangleD rect;
            PointD pt0, pt1;
            double x, y;

            double _c_x = connector.Origin.X + 5, _c_y = connector.Origin.Y + 5;
            for (int j = 1; j < GraphProps.point.Count; j++)
            {
                pt0 = Point(j - 1);
                pt1 = Point(j);
                x = Math.Min(pt0.X, pt1.X);
                y = Math.Min(pt0.Y, pt1.Y);
                rect = new RectangleD(_c_x + x - 2, _c_y + y - 2, Math.Abs(pt0.X - pt1.X) + 4, Math.Abs(pt0.Y - pt1.Y) + 4);
                _f369_.Add(rect);
            }
        }

        /// <summary>
        /// True when the current points differ from the snapshot in count or in any position beyond
        /// AlmostEqual. It needs _f265b_ to be set.
        /// </summary>
        public bool _f2682_()
        {
            if (GraphProps.point.Count != GraphProps._f265b_.Length)
                return true;
            for (int i = 0; i < GraphProps._f265b_.Length; i++)
                if (!FTCompare.AlmostEqual(Point(i), GraphProps._f265b_[i]))
                    return true;
            return false;
        }

        /// <summary>
        /// Only tests a vertical n against a horizontal m, with 8 units of slack on both spans, and
        /// the ends of each segment may come in either order. Example: n from (10,0) to (10,50) and
        /// m from (0,20) to (30,20) cross. The caller tries both argument orders to cover the
        /// horizontal-n case.
        /// </summary>
        bool SegmentsCross(PointD pn0, PointD pn1, PointD pm0, PointD pm1)
        {
            double tolerance = 8;
            if (FTCompare.AlmostEqual(pn0.X, pn1.X) && FTCompare.AlmostEqual(pm0.Y, pm1.Y))
                if ((pm0.X - tolerance <= pn0.X && pm1.X >= pn0.X - tolerance)
                        || (pm0.X >= pn0.X - tolerance && pm1.X - tolerance <= pn0.X))
                    if ((pn0.Y - tolerance <= pm0.Y && pn1.Y >= pm0.Y - tolerance)
                            || (pn0.Y >= pm0.Y - tolerance && pn1.Y - tolerance <= pm0.Y))
                        return true;
            return  false;
        }

        /// <summary>
        /// Converts each stored point to a screen point as (offset + point) * scale * zoom +
        /// _f2f2_, rounded, and draws the polyline, which always yields true. When
        /// SharedResources._f2515_ is set, every drawing call goes to it instead of g. With a valid
        /// segment _f2b0_, the whole line is drawn with SharedResources._f379_ and that segment
        /// again with _f2519_. A non-null _f3a0_ adds translucent selection boxes.
        /// </summary>
        public bool Draw(System.Drawing.Graphics g, System.Drawing.Pen pen, SizeD offset,
                            double _f2742_, double _f2743_, double zoom, double _f1381_, SizeF _f2f2_, Int32 _f2b0_, System.Drawing.SolidBrush _f3a0_,
                            bool interrupt_first_line_segment, bool interrupt_last_line_segment, bool supprerss_flow_dir)
        {
            // Any out-of-range segment index becomes -1, so the later "_f2b0_ > 0" tests also
            // serve as the bounds check.
            if (_f2b0_ <= 0 || _f2b0_ >= GraphProps.point.Count)
                _f2b0_ = -1;

            PointF[] points = new PointF[GraphProps.point.Count];
            Int32 i = 0;

            double grab_radius_first = 0;
            double grab_radius_last = 0;
            try
            {
                // An end at a junction drawn as a circle is pulled back by a quarter of the
                // connector width plus 0.75 model units, so the line stops at the circle's edge.
                // Example: width 10 gives 3.25, which at zoom 1 and scale 1 rounds to 3 pixels.
                // The last end also uses the start connector's width.
                if (connector.component != null && connector.component.objectType == ObjectType._e133_
                    && connector.component.GraphProps._f10fa_ == FTComponent.ComponentGraphics.ConnectorStyle.Circle)
                    grab_radius_first = connector.GraphProps.extent.Width / 4.0 + 0.75;
                if (connector.connection != null && connector.connection.component != null && connector.connection.component.objectType == ObjectType._e133_
                    && connector.connection.component.GraphProps._f10fa_ == FTComponent.ComponentGraphics.ConnectorStyle.Circle)
                    grab_radius_last = connector.GraphProps.extent.Width / 4.0 + 0.75;
            }
            catch
            {
            }

            foreach (PointD point in GraphProps.point)
                points[i++] = new PointF((float)Math.Round((offset.Width + point.X) * _f2742_ * zoom + _f2f2_.Width), (float)Math.Round((offset.Height + point.Y) * _f2743_ * zoom + _f2f2_.Height));

            if (points.Length > 1)
            {
                if (grab_radius_first > 0)
                {
                    double theta;
                    // In straight mode (_f265a_) only the first and last points are drawn, so the
                    // pull-back follows the chord between them rather than the first segment.
                    if (GraphProps._f265a_)
                        theta = Math.Atan2(points[points.Length - 1].Y - points[0].Y, points[points.Length - 1].X - points[0].X);
                    else
                        theta = Math.Atan2(points[1].Y - points[0].Y, points[1].X - points[0].X);
                    double dx = Math.Cos(theta) * grab_radius_first, dy = Math.Sin(theta) * grab_radius_first;
                    points[0].X += (float)(Math.Round(dx * _f2742_ * zoom));
                    points[0].Y += (float)(Math.Round(dy * _f2743_ * zoom));
                }
                if (grab_radius_last > 0)
                {
                    double theta;
                    if (GraphProps._f265a_)
                        theta = Math.Atan2(-points[0].Y + points[points.Length - 1].Y, -points[0].X + points[points.Length - 1].X);
                    else
                        theta = Math.Atan2(points[points.Length - 1].Y - points[points.Length - 2].Y, points[points.Length - 1].X - points[points.Length - 2].X);
                    double dx = Math.Cos(theta) * grab_radius_last, dy = Math.Sin(theta) * grab_radius_last;
                    points[points.Length - 1].X -= (float)(Math.Round(dx * _f2742_ * zoom));
                    points[points.Length - 1].Y -= (float)(Math.Round(dy * _f2743_ * zoom));
                }

                // Straight mode draws a single stroke and returns early. Grafcet arrows,
                // per-segment boxes, the marked-segment box and the _f2b0_ segment overlay are all
                // skipped.
                if (GraphProps._f265a_)
                {
                    if (SharedResources._f2515_ != null)
                        SharedResources._f2515_._f2b6d_(_f2b0_ > 0 ? SharedResources._f379_ : pen, new PointF[] { points[0], points[points.Length - 1] });
                    else
                        try
                        {
                            g.DrawLines(_f2b0_ > 0 ? SharedResources._f379_ : pen, new PointF[] { points[0], points[points.Length - 1] });
                        }
                        catch
                        {
                        }

                    if (_f3a0_ != null)
                    {
                        // Half the scaled line thickness plus 2 pixels, applied on each side of
                        // the highlight.
                        int margin = (int)(GraphProps.thickness * zoom / 2) + 2;
                        Pen p = SharedResources.GetPen(Color.FromArgb(120, 50, 105, 200), 2 * margin);

                        if (SharedResources._f2515_ != null)
                            SharedResources._f2515_.AddLine(p, points[0], points[points.Length - 1]);
                        else
                        try
                        {
                            g.DrawLine(p, points[0], points[points.Length - 1]);
                        }
                        catch
                        {
                        }
                    }

                    if (SharedResources._f24ff_(SharedResources._f24f9_.FluidDrawV6) && points.Length > 1)
                    {
                        if (GraphProps._f265c_ != LineCapStyle.CAP_NONE)
                        {
                            int last = points.Length - 1;
                            // Math.Atan2 gives radians and the result is turned into degrees. The
                            // sign is flipped because screen Y grows downward. The cap at each end
                            // points away from the other end.
                            double angle = -Math.Atan2(points[0].Y - points[last].Y, points[0].X - points[last].X) * 180.0 / Math.PI;
                            FTComponent.ComponentGraphics.GraphicsLayer.Primitive._f15bd_(g, pen, pen.Color, new PointD(points[0]), GraphProps._f265c_, 1, 1, 1, 1, pen.Width, zoom, angle, 0, 0, false, false, _f1381_);
                        }
                        if (GraphProps._f265d_ != LineCapStyle.CAP_NONE)
                        {
                            int last = points.Length - 1;
                            double angle = -Math.Atan2(points[last].Y - points[0].Y, points[last].X - points[0].X) * 180.0 / Math.PI;
                            FTComponent.ComponentGraphics.GraphicsLayer.Primitive._f15bd_(g, pen, pen.Color, new PointD(points[last]), GraphProps._f265d_, 1, 1, 1, 1, pen.Width, zoom, angle, 0, 0, false, false, _f1381_);
                        }
                    }
                    return true;
                }
                if (SharedResources._f2515_ != null)
                    SharedResources._f2515_._f2b6d_(_f2b0_ > 0 ? SharedResources._f379_ : pen, points);
                else
                    try
                    {
                        g.DrawLines(_f2b0_ > 0 ? SharedResources._f379_ : pen, points);
                    }
                    catch
                    {
                    }
                try
                {
                    // Custom dash patterns appear to carry an offset between calls, so it is put
                    // back to 0 after each stroke.
                    if (pen.DashStyle == System.Drawing.Drawing2D.DashStyle.Custom)
                        pen.DashOffset = 0f;  // reset the dash offset of the flow pen
                }
                catch
                {
                }

                if (SharedResources._f24ff_(SharedResources._f24f9_.Grafcet))
                {
                    try
                    {
                        bool arrow_up = _f2644_;
                        bool arrow_down = _f2649_;

                        if (arrow_up || arrow_down)
                        {
                            // Arrows go only on vertical segments whose Y runs in the chosen
                            // direction. A downward line uses segments with falling Y and an
                            // upward one uses segments with rising Y.
                            int direction = arrow_down ? 1 : -1;
                            SolidBrush brush = SharedResources._f25c0_(pen.Color);
                            // Example: thickness 1 at zoom 1 gives (1 + 2) * 1 + 2 = 5 pixels. The
                            // triangle's tip sits 5 pixels above the segment's midpoint, and its
                            // 10-pixel base lies 10 pixels below the tip.
                            int arrow_size = (int)(((GraphProps.thickness) + 2) * zoom) + 2;
                            for (i = 1; i < GraphProps.point.Count; i++)
                            {
                                PointD pt0 = Point(i - 1);
                                PointD pt1 = Point(i);
                                if (FTCompare.AlmostEqual(pt0.X, pt1.X) && pt0.Y * direction > pt1.Y * direction)
                                {
                                    float x = (float)Math.Round(pt0.X, 1);
                                    x = (float)((offset.Width + x) * _f2742_ * zoom + _f2f2_.Width);
                                    float y = (float)Math.Round((pt0.Y + pt1.Y) / 2, 1);
                                    y = (float)((offset.Height + y) * _f2743_ * zoom + _f2f2_.Height) - arrow_size;
                                    PointF[] arrows = new PointF[] { new PointF(x, y), new PointF(x - arrow_size, y + 2 * arrow_size), new PointF(x + arrow_size, y + 2 * arrow_size), new PointF(0, 0) };
                                    // The fourth point repeats the tip to close the polygon.
                                    arrows[3] = arrows[0];
                                    if (SharedResources._f2515_ != null)
                                        SharedResources._f2515_._f2b79_(brush, arrows);
                                    else
                                        g.FillPolygon(brush, arrows);
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                if (SharedResources._f24ff_(SharedResources._f24f9_.FluidDrawV6) && points.Length > 1)
                {
                    if (GraphProps._f265c_ != LineCapStyle.CAP_NONE)
                    {
                        // In normal mode each cap is angled along its end segment, not along the
                        // chord.
                        double angle = -Math.Atan2(points[0].Y - points[1].Y, points[0].X - points[1].X) * 180.0 / Math.PI;
                        FTComponent.ComponentGraphics.GraphicsLayer.Primitive._f15bd_(g, pen, pen.Color, new PointD(points[0]), GraphProps._f265c_, 1, 1, 1, 1, pen.Width, zoom, angle, 0, 0, false, false, _f1381_);
                    }
                    if (GraphProps._f265d_ != LineCapStyle.CAP_NONE)
                    {
                        int last = points.Length - 1;
                        double angle = -Math.Atan2(points[last].Y - points[last - 1].Y, points[last].X - points[last - 1].X) * 180.0 / Math.PI;
                        FTComponent.ComponentGraphics.GraphicsLayer.Primitive._f15bd_(g, pen, pen.Color, new PointD(points[last]), GraphProps._f265d_, 1, 1, 1, 1, pen.Width, zoom, angle, 0, 0, false, false, _f1381_);
                    }
                }
                if (_f3a0_ != null)
                {
                    // Each segment's screen box is enlarged by the margin. The array has one entry
                    // per point, so its last slot stays an empty rectangle.
                    Rectangle[] rects = new Rectangle[GraphProps.point.Count];
                    int margin = (int)(GraphProps.thickness * zoom / 2) + 2;
                    for (i = 1; i < GraphProps.point.Count; i++)
                    {
                        double x = Math.Min(points[i - 1].X, points[i].X);
                        double y = Math.Min(points[i - 1].Y, points[i].Y);
                        double width = Math.Abs(points[i - 1].X - points[i].X);
                        double height = Math.Abs(points[i - 1].Y - points[i].Y);
                        rects[i - 1] = new Rectangle((int)x - margin, (int)y - margin, (int)width + margin * 2, (int)height + margin * 2);
                    }
                    if (SharedResources._f2515_ != null)
                    {
                        foreach (Rectangle rect in rects)
                            SharedResources._f2515_._f2b75_(_f3a0_, rect);
                    }
                    else
                        g.FillRectangles(_f3a0_, rects);
                    // The marked segment gets a second translucent box drawn in its own brush.
                    // This box is computed from the unrounded model points rather than from the
                    // screen array.
                    if (GraphProps._f1046_ > 0 && GraphProps._f1046_ < GraphProps.point.Count)
                    {
                        _f3a0_ = SharedResources._f25c0_(Color.FromArgb(120, 50, 105, 200));
                        Rectangle rect = new Rectangle();
                        PointD pt0 = Point(GraphProps._f1046_ - 1);
                        PointD pt1 = Point(GraphProps._f1046_);
                        double x = Math.Min(pt0.X, pt1.X);
                        double y = Math.Min(pt0.Y, pt1.Y);
                        double width = Math.Abs(pt0.X - pt1.X);
                        double height = Math.Abs(pt0.Y - pt1.Y);
                        rect = new Rectangle((int)((offset.Width + x) * _f2742_ * zoom + _f2f2_.Width) - margin, (int)((offset.Height + y) * _f2743_ * zoom + _f2f2_.Height) - margin,
                                             (int)(width * _f2742_ * zoom) + margin * 2, (int)(height * _f2743_ * zoom) + margin * 2);
                        if (SharedResources._f2515_ != null)
                            SharedResources._f2515_._f2b75_(_f3a0_, rect);
                        else
                            g.FillRectangle(_f3a0_, rect); // draw marked line segment
                    }
                }
                if (_f2b0_ > 0)
                    if (SharedResources._f2515_ != null)
                        SharedResources._f2515_.AddLine(SharedResources._f2519_, points[_f2b0_ - 1], points[_f2b0_]);
                    else
                        try
                        {
                            g.DrawLine(SharedResources._f2519_, points[_f2b0_ - 1], points[_f2b0_]);
                        }
                        catch
                        {
                        }
            }
            return true;
        }

        /// <summary>
        /// Shortens the first and/or last screen segment by 12 * zoom * dpi_scale pixels toward its
        /// neighbour point, never going past that point. The direction comes from whichever axis
        /// differs by more than 1 pixel, with X checked first. Example: (0,0) followed by (100,0)
        /// at zoom 1 and scale 1 gives a start of (12,0). With the neighbour at (8,0) the start
        /// stops at 8.
        /// </summary>
        public static void _f2696_(double zoom, bool interrupt_first_line_segment, bool interrupt_last_line_segment, PointF[] _f390a_, out PointF start_p, out PointF end_p)
        {
            start_p = _f390a_[0];
            end_p = _f390a_[_f390a_.Length - 1];
            if (interrupt_first_line_segment && _f390a_.Length > 1)
            {
                if (_f390a_[0].X < _f390a_[1].X - 1)
                    start_p.X = (float)Math.Min(_f390a_[0].X + 12 * zoom * SharedResources.dpi_scale, _f390a_[1].X);
                else if (_f390a_[0].X > _f390a_[1].X + 1)
                    start_p.X = (float)Math.Max(_f390a_[0].X - 12 * zoom * SharedResources.dpi_scale, _f390a_[1].X);
                else if (_f390a_[0].Y < _f390a_[1].Y - 1)
                    start_p.Y = (float)Math.Min(_f390a_[0].Y + 12 * zoom * SharedResources.dpi_scale, _f390a_[1].Y);
                else if (_f390a_[0].Y > _f390a_[1].Y + 1)
                    start_p.Y = (float)Math.Max(_f390a_[0].Y - 12 * zoom * SharedResources.dpi_scale, _f390a_[1].Y);
            }
            if (interrupt_last_line_segment && _f390a_.Length > 1)
            {
                int last = _f390a_.Length - 1;
                if (_f390a_[last - 1].X < _f390a_[last].X - 1)
                    end_p.X = (float)Math.Max(_f390a_[last].X - 12 * zoom * SharedResources.dpi_scale, _f390a_[last - 1].X);
                else if (_f390a_[last - 1].X > _f390a_[last].X + 1)
                    end_p.X = (float)Math.Min(_f390a_[last].X + 12 * zoom * SharedResources.dpi_scale, _f390a_[last - 1].X);
                else if (_f390a_[last - 1].Y < _f390a_[last].Y - 1)
                    end_p.Y = (float)Math.Max(_f390a_[last].Y - 12 * zoom * SharedResources.dpi_scale, _f390a_[last - 1].Y);
                else if (_f390a_[last - 1].Y > _f390a_[last].Y + 1)
                    end_p.Y = (float)Math.Min(_f390a_[last].Y + 12 * zoom * SharedResources.dpi_scale, _f390a_[last - 1].Y);
            }
        }

        /// <summary>
        /// Reshapes the points into a clean axis-aligned path. Each pass straightens diagonal
        /// segments, removes tiny drift near the end, adds an L-shaped tail when the end misses the
        /// far connector, drops points in the middle of straight runs, and cuts out loops where two
        /// segments cross. Passes repeat while anything changed, up to about 100. It returns true
        /// if anything changed, and false on an exception, leaving any partly changed points in
        /// place.
        /// </summary>
        public bool _f2697_()
        {
            bool ret = false;
            Int32 error_iter = 0;
            try
            {
                bool changed;
                do
                {
                    changed = false;
                    List<PointD> points = new List<PointD>(GraphProps.point.Count);
                    points.Add(GraphProps.point[0]);
                    for (int i = 0; i < GraphProps.point.Count - 1; i++)
                    {
                        PointD pt0 = Point(i), pt1 = Point(i + 1);
                        // A diagonal segment loses its smaller difference. Example: (0,0) to
                        // (10,3) has dx 10 greater than dy 3, so the end becomes (10,0). Each test
                        // reads the stored points, not the ones just adjusted.
                        if (pt0.X != pt1.X
                                && pt0.Y != pt1.Y)
                            if (Math.Abs(pt0.X - pt1.X) < Math.Abs(pt0.Y - pt1.Y))
                                pt1.X = pt0.X;
                            else
                                pt1.Y = pt0.Y;
                        points.Add(pt1);
                    }

                    // Walks back from the end while neighbouring points differ by less than 0.01
                    // on one axis, copying the later point's coordinate onto the earlier one. It
                    // stops at the first exactly horizontal pair or the first clear difference in
                    // Y.
                    for (int i = points.Count - 1; i > 1; i--)
                    {
                        if (points[i].X != points[i - 1].X)
                        {
                            if (Math.Abs(points[i].X - points[i - 1].X) < .01)
                            {
                                points[i - 1] = new PointD(points[i].X, points[i - 1].Y);
                                continue;
                            }
                        }
                        if (points[i].Y == points[i - 1].Y)
                        {
                            break;
                        }
                        if (Math.Abs(points[i].Y - points[i - 1].Y) < .01)
                        {
                            points[i - 1] = new PointD(points[i - 1].X, points[i].Y);
                        }
                        else
                        {
                            break;
                        }
                    }
                    PointD last = points[points.Count - 1];

                    // Example: connector center (0,0), last point (50,0) and far center (80,40).
                    // dy is 40, so (50,40) and (80,40) are appended, first down to the far Y and
                    // then across to the far X.
                    if (connector.connection != null
                            && !FTCompare.AlmostEqual(connector.Center + new SizeD(last), connector.connection.Center))
                    {
                        double dy = connector.connection.Center.Y - connector.Center.Y;
                        points.Add(new PointD(last.X, dy));
                        points.Add(new PointD(connector.connection.Center.X - connector.Center.X, dy));
                        changed = ret = true;
                    }
                    GraphProps.point = points;

                    points = new List<PointD>(GraphProps.point.Count);
                    points.Add(GraphProps.point[0]);
                    PointD prev = Point(0);
                    // A point between two neighbours that share X, or share Y, within 0.1 adds
                    // nothing and is skipped. Comparing with the last kept point lets a long
                    // straight run collapse to its two ends.
                    for (int i = 1; i < GraphProps.point.Count - 1; i++)
                    {
                        PointD cur = Point(i), next = Point(i + 1);
                        if (Math.Abs(prev.X - cur.X) < .1 && Math.Abs(cur.X - next.X) < .1)
                            continue;

                        if (Math.Abs(prev.Y - cur.Y) < .1 && Math.Abs(cur.Y - next.Y) < .1)
                            continue;
                        points.Add(prev = cur);
                    }

                    points.Add(GraphProps.point[GraphProps.point.Count - 1]);
                    if (GraphProps.point.Count != points.Count)
                        changed = ret = true;

                    GraphProps.point = points;

                    // When segment i and a later, non-adjacent segment j cross, points i through
                    // j-1 are replaced by the corner at the crossing. This removes the loop
                    // between them.
                    for (int i = 1; i < GraphProps.point.Count; i++)
                    {
                        for (Int32 j = i + 2; j < GraphProps.point.Count; j++)
                        {
                            PointD pt0 = Point(i - 1), pt1 = Point(i), pt2 = Point(j - 1), pt3 = Point(j);
                            if (SegmentsCross(pt0, pt1, pt2, pt3))
                            {
                                PointD pt = new PointD(pt0.X, pt2.Y);
                                GraphProps.point.RemoveRange(i, j - i);
                                GraphProps.point.Insert(i, pt);
                                changed = ret = true;
                            }
                            else if (SegmentsCross(pt2, pt3, pt0, pt1))
                            {
                                PointD pt = new PointD(pt2.X, pt0.Y);
                                GraphProps.point.RemoveRange(i, j - i);
                                GraphProps.point.Insert(i, pt);
                                changed = ret = true;
                            }
                        }
                    }

                    // The bends may have changed which side each end enters from, so both
                    // connectors recompute their side.
                    if (connector.connection != null)
                    {
                        connector.GetSide();
                        connector.connection.GetSide();
                    }
                    if (error_iter++ > 100)
                        return ret;
                }
                while (changed);
            }
            catch
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Splits this line at segment _f2b0_ by inserting a new 12 by 12 junction of type _e133_
        /// with four connectors. This line is cut off at the junction, and its remaining points
        /// move to a new line starting at conn5 that keeps the original far end. conn6 is left
        /// free. A rotational line returns null, and so does any exception.
        /// </summary>
        public FTComponent _f269e_(FTCircuit _f288_, Int32 _f2b0_, double x, double y, Color color, double thickness, LineStyle _f102e_, FTComponent.ComponentGraphics.ConnectorStyle _f1f40_)
        {
            try
            {
                if (_f2641_)
                    return null;
                PointD pt0 = Point(_f2b0_ - 1), pt1 = Point(_f2b0_);
                bool vertical = Math.Abs(pt0.X - pt1.X) < Math.Abs(pt0.Y - pt1.Y);
                FTConnector con1 = connector, con2 = con1.connection;
                // A connector medium of 0 falls back to the far end's medium.
                FTObject.MediumType medium = con1._f1d51_;
                if (medium == 0)
                    medium = con2._f1d51_;
                FTComponent comp = new FTComponent(FTComponent.ObjectType._e133_, connector.component._f2a23_);
                comp._f261a_.MoName = FTComponent._f26af_(comp.objectType, medium);
                comp._f64d_ = false;
                _f288_.Components.Add(comp);
                // The junction is centered on the segment across its axis and on the given x or y
                // along it. Example: on a vertical segment with con1.Origin.X 100, pt0.X 4 and y
                // 50, the origin is (103,44), so the junction's center X is 109. That X is the
                // segment's X when con1 is 10 wide.
                if (vertical)
                    comp.GraphProps.origin = new PointD(con1.Origin.X - 1 + pt0.X, y - 6);
                else
                    comp.GraphProps.origin = new PointD(x - 6, con1.Origin.Y - 1 + pt0.Y);
                comp.GraphProps.extent = new SizeD(12, 12);
                FTConnector conn3, conn4, conn5, conn6;
                conn3 = new FTConnector(medium);
                conn4 = new FTConnector(medium);
                conn5 = new FTConnector(medium);
                conn6 = new FTConnector(medium);
                if (comp.GraphProps.Layers.Length < 1)
                    comp.GraphProps.AddLayer("connectors");
                comp.AddConnector(comp.GraphProps.Layers[0], conn3);
                comp.AddConnector(comp.GraphProps.Layers[0], conn4);
                comp.AddConnector(comp.GraphProps.Layers[0], conn5);
                comp.AddConnector(comp.GraphProps.Layers[0], conn6);

                // Connector names are only assigned when the circuit has _f808_. Otherwise _f2b08_
                // is left as the constructor set it.
                if (_f288_._f808_ != null)
                {
                    conn3._f2b08_ = _f288_._f2147_(medium, 0);
                    conn4._f2b08_ = _f288_._f2147_(medium, 1);
                    conn5._f2b08_ = _f288_._f2147_(medium, 2);
                    conn6._f2b08_ = _f288_._f2147_(medium, 3);
                }
                conn3.GraphProps._f2af3_ = conn4.GraphProps._f2af3_ = conn5.GraphProps._f2af3_ = conn6.GraphProps._f2af3_ = new PointD(0, 0);
                conn3.GraphProps.extent = conn4.GraphProps.extent = conn5.GraphProps.extent = conn6.GraphProps.extent = new SizeD(10, 10);
                PointD[] old_points = new PointD[GraphProps.point.Count];
                GraphProps.point.CopyTo(old_points);
                // Points from _f2b0_ on are dropped here. The copy in old_points keeps them for
                // the tail line.
                GraphProps.point.RemoveRange(_f2b0_, GraphProps.point.Count - _f2b0_);
                GraphProps.point.Add(new PointD(conn3.Origin.X - con1.Origin.X, conn3.Origin.Y - con1.Origin.Y));
                con1.connection = conn4;
                conn4.connection = con1;
                // This line now ends at conn3's position but is linked to conn4, and _f2697_ adds
                // a tail if the two positions do not match.
                _f2697_();

                conn5.line = new FTLine();
                conn5.line.connector = conn5;
                conn5.line.GraphProps.point = new List<PointD>(old_points.Length - _f2b0_ + 1);
                conn5.line.GraphProps.point.Add(new PointD(0, 0));
                conn5.line.GraphProps.color = GraphProps.color;
                conn5.line.GraphProps.thickness = GraphProps.thickness;
                conn5.line.GraphProps.style = GraphProps.style;
                if (_f266e_ != null)
                    conn5.line._f266e_ = _f266e_.Clone();
                double dx, dy;
                // The tail's points were offsets from con1. Adding con1.Origin minus conn5.Origin
                // re-bases them onto conn5 without moving them on screen.
                dx = con1.Origin.X - conn5.Origin.X;
                dy = con1.Origin.Y - conn5.Origin.Y;
                for (int i = _f2b0_; i < old_points.Length; i++)
                    conn5.line.GraphProps.point.Add(new PointD(old_points[i].X + dx, old_points[i].Y + dy));
                if (con2 != null)
                    con2.connection = conn5;
                conn5.connection = con2;
                conn5.line._f2697_();
                comp.GraphProps._f10fa_ = _f1f40_;
                // A name starting with "?" is only the constructor placeholder, so the tail line
                // keeps its own.
                if (!string.IsNullOrEmpty(designation) && !designation.StartsWith("?"))
                    conn5.line.designation = designation;
                return comp;
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Splits this line at segment _f2b0_ and puts in a two-connector component built by the
        /// circuit's _f2055_. The first part ends at the component's input side and a new line
        /// carries the rest from its output side. The component is placed with angle 0 on vertical
        /// segments and 90 on horizontal ones. It returns null if anything throws.
        /// </summary>
        public FTComponent _f26a0_(FTCircuit _f288_, Int32 _f2b0_, double x, double y, Color color, double thickness, LineStyle style, FTComponent _f2a22_)
        {
            try
            {
                bool moved = false;
                PointD pt0, pt1;
                bool vertical;
                while (true)
                {
                    pt0 = Point(_f2b0_ - 1);
                    pt1 = Point(_f2b0_);
                    vertical = Math.Abs(pt0.X - pt1.X) < Math.Abs(pt0.Y - pt1.Y);
                    if (moved)
                        break;
                    // A segment shorter than 6 along its own direction is too short to hold the
                    // component. The next segment is used instead, or the previous one when it
                    // exists. The drop point moves 6 units toward the new segment's line, or onto
                    // it when it is within 6. Example: segment X 20 and x 30 give x 24.
                    if (!vertical && Math.Abs(pt0.X - pt1.X) < 6)
                    {
                        if (_f2b0_ > 1)
                            _f2b0_--;
                        else
                            _f2b0_++;
                        double seg_x = _f2678_(_f2b0_ - 1).X;
                        if (seg_x > x && seg_x - x > 6)
                            x += 6;
                        else if (seg_x < x && x - seg_x > 6)
                            x -= 6;
                        else
                            x = seg_x;
                        // After one move the loop runs once more only to re-read pt0, pt1 and
                        // vertical for the new segment, then leaves. This guarantees at most one
                        // move.
                        moved = true;
                    }
                    else if (vertical && Math.Abs(pt0.Y - pt1.Y) < 6)
                    {
                        if (_f2b0_ > 1)
                            _f2b0_--;
                        else
                            _f2b0_++;
                        double seg_y = _f2678_(_f2b0_ - 1).Y;
                        if (seg_y > y && seg_y - y > 6)
                            y += 6;
                        else if (seg_y < y && y - seg_y > 6)
                            y -= 6;
                        else
                            y = seg_y;
                        moved = true;
                    }
                    else
                        break;
                }

                FTConnector con1 = connector, con2 = con1.connection;
                FTObject.MediumType medium = con1._f1d51_;
                if (medium == 0)
                    medium = con2._f1d51_;
                double angle = 0;
                double xx, yy;
                if (vertical)
                {
                    xx = con1.Origin.X - 1 + pt0.X + 6;
                    yy = y;
                }
                else
                {
                    xx = x + 6;
                    yy = con1.Origin.Y - 1 + pt0.Y;
                    angle = 90;
                }

                FTComponent comp = _f288_._f2055_(medium, xx, yy, angle, _f2a22_);
                FTConnector con_a = comp.GraphProps.Layers[0].Connectors[0], con_b = comp.GraphProps.Layers[0].Connectors[1];
                FTConnector in_con = con_a, out_con = con_b;
                // A segment running toward smaller X or Y enters the component from its second
                // connector, so the roles of the two connectors swap.
                if (pt0.X > pt1.X || pt0.Y > pt1.Y)
                {
                    in_con = con_b;
                    out_con = con_a;
                }
                PointD[] old_points = GraphProps.point.ToArray();
                GraphProps.point.RemoveRange(_f2b0_, GraphProps.point.Count - _f2b0_);
                PointD end_point = new PointD(in_con.Origin.X - con1.Origin.X, in_con.Origin.Y - con1.Origin.Y);
                GraphProps.point.Add(end_point);
                if (GraphProps.point.Count > 3)
                {
                    double sign = 0;
                    // Top and Left sides give sign 1 and all others -1. The test below then asks
                    // whether the last vertical or horizontal leg approaches from the wrong side.
                    switch (in_con.GetSide())
                    {
                        case FTConnector.Pos.Top:
                        case FTConnector.Pos.Left:
                            sign = 1;
                            break;
                        default:
                            sign = -1;
                            break;
                    }
                    Int32 last = GraphProps.point.Count - 1;
                    // If the final leg is vertical and comes from the wrong side after a
                    // horizontal jog, the jog is moved to the end point's Y. The line then runs
                    // level into the connector, and _f2697_ later drops the point that has become
                    // redundant.
                    if (FTCompare.AlmostEqual(GraphProps.point[last].X, GraphProps.point[last - 1].X))
                        if (sign * GraphProps.point[last].Y < sign * GraphProps.point[last - 1].Y)
                            if (GraphProps.point[last - 1].Y == GraphProps.point[last - 2].Y)
                            {
                                PointD p1 = GraphProps.point[last - 1], p2 = GraphProps.point[last - 2];
                                GraphProps.point.RemoveRange(last - 2, 3);
                                p2.Y = p1.Y = end_point.Y;
                                GraphProps.point.Add(p2);
                                GraphProps.point.Add(p1);
                                GraphProps.point.Add(end_point);
                            }
                    if (FTCompare.AlmostEqual(GraphProps.point[last].Y, GraphProps.point[last - 1].Y))
                        if (sign * GraphProps.point[last].X < sign * GraphProps.point[last - 1].X)
                            if (GraphProps.point[last - 1].X == GraphProps.point[last - 2].X)
                            {
                                PointD p1 = GraphProps.point[last - 1], p2 = GraphProps.point[last - 2];
                                GraphProps.point.RemoveRange(last - 2, 3);
                                p1.X = p2.X = end_point.X;
                                GraphProps.point.Add(p2);
                                GraphProps.point.Add(p1);
                                GraphProps.point.Add(end_point);
                            }
                }
                con1.connection = in_con;
                in_con.connection = con1;
                _f2697_();

                out_con.line = new FTLine();
                out_con.line.connector = out_con;
                out_con.line.GraphProps.point = new List<PointD>(old_points.Length - _f2b0_ + 1);
                out_con.line.GraphProps.point.Add(new PointD(0, 0));
                out_con.line.GraphProps.color = GraphProps.color;
                out_con.line.GraphProps.thickness = GraphProps.thickness;
                out_con.line.GraphProps.style = GraphProps.style;
                double dx, dy;
                dx = con1.Origin.X - out_con.Origin.X;
                dy = con1.Origin.Y - out_con.Origin.Y;
                for (Int32 i = _f2b0_; i < old_points.Length; i++)
                    out_con.line.GraphProps.point.Add(new PointD(old_points[i].X + dx, old_points[i].Y + dy));
                // The tail gets the same treatment at its start. Its first jog is moved to 0 on
                // the right axis, so that it leaves out_con level with the connector.
                if (out_con.line.GraphProps.point.Count > 3)
                {
                    double sign = 0;
                    switch (out_con.GetSide())
                    {
                        case FTConnector.Pos.Top:
                        case FTConnector.Pos.Left:
                            sign = 1;
                            break;
                        default:
                            sign = -1;
                            break;
                    }
                    if (FTCompare.AlmostEqual(out_con.line.GraphProps.point[0].X, out_con.line.GraphProps.point[1].X))
                    {
                        if (sign * out_con.line.GraphProps.point[0].Y < sign * out_con.line.GraphProps.point[1].Y)
                            if (out_con.line.GraphProps.point[1].Y == out_con.line.GraphProps.point[2].Y)
                            {
                                PointD p1 = out_con.line.GraphProps.point[1], p2 = out_con.line.GraphProps.point[2];
                                out_con.line.GraphProps.point.RemoveRange(1, 2);
                                p2.Y = p1.Y = 0;
                                out_con.line.GraphProps.point.Insert(1, p1);
                                out_con.line.GraphProps.point.Insert(2, p2);
                            }
                    }
                    if (FTCompare.AlmostEqual(out_con.line.GraphProps.point[0].Y, out_con.line.GraphProps.point[1].Y))
                    {
                        if (sign * out_con.line.GraphProps.point[0].X < sign * out_con.line.GraphProps.point[1].X)
                            if (out_con.line.GraphProps.point[1].X == out_con.line.GraphProps.point[2].X)
                            {
                                PointD p1 = out_con.line.GraphProps.point[1], p2 = out_con.line.GraphProps.point[2];
                                out_con.line.GraphProps.point.RemoveRange(1, 2);
                                p2.X = p1.X = 0;
                                out_con.line.GraphProps.point.Insert(1, p1);
                                out_con.line.GraphProps.point.Insert(2, p2);
                            }
                    }
                }
                if (con2 != null)
                    con2.connection = out_con;
                out_con.connection = con2;
                out_con.line._f2697_();
                if (!string.IsNullOrEmpty(designation) && !designation.StartsWith("?"))
                    out_con.line.designation = designation;
                return comp;
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Routes this line through an existing component by cutting it between two segments. The
        /// first part ends at con1 and a new line from con2 carries the points after segment
        /// _f40a_. Points between the two segments are dropped. Both parts are reshaped by _f2697_
        /// and snapshotted by _f26aa_. It returns false on any exception.
        /// </summary>
        public bool _f26a5_(FTCircuit _f288_, FTComponent comp, FTConnector con1, FTConnector con2, Int32 segment_index1, Int32 _f40a_, Color color, double thickness, LineStyle style)
        {
            try
            {
                // The segment indices are put in order, with the connectors swapped along with
                // them. Example: indices 4 and 2 become 2 and 4.
                if (segment_index1 > _f40a_)
                {
                    int swap = segment_index1;
                    segment_index1 = _f40a_;
                    _f40a_ = swap;
                    FTConnector swap_con = con1;
                    con1 = con2;
                    con2 = swap_con;
                }
                PointD pt0 = Point(segment_index1 - 1), pt1 = Point(segment_index1);
                bool vertical_segment1 = Math.Abs(pt0.X - pt1.X) < Math.Abs(pt0.Y - pt1.Y);
                PointD pt2 = Point(_f40a_ - 1), pt3 = Point(_f40a_);
                bool vertical_segment2 = Math.Abs(pt2.X - pt3.X) < Math.Abs(pt2.Y - pt3.Y);
                // When both segments run the same way, the connectors swap if the line travels
                // opposite to their order. This way the first part always ends at the connector
                // nearer its own side.
                if (vertical_segment1 && vertical_segment2)
                {
                    if ((pt0.Y > pt1.Y && con1.Origin.Y < con2.Origin.Y) || (pt0.Y < pt1.Y && con1.Origin.Y > con2.Origin.Y))
                    {
                        FTConnector swap_con = con1;
                        con1 = con2;
                        con2 = swap_con;
                    }
                }
                else if (!vertical_segment1 && !vertical_segment2)
                    if ((pt0.X > pt1.X && con1.Origin.X < con2.Origin.X)
                            || (pt0.X < pt1.X && con1.Origin.X > con2.Origin.X))
                    {
                        FTConnector swap_con = con1;
                        con1 = con2;
                        con2 = swap_con;
                    }

                FTConnector start_con = connector, end_con = start_con.connection;
                PointD[] old_points = new PointD[GraphProps.point.Count];
                GraphProps.point.CopyTo(old_points);
                // Example: with six points and segments 2 and 4, this line keeps points 0 and 1
                // plus an end at con1. The new line gets (0,0) plus old points 4 and 5, re-based
                // onto con2.
                GraphProps.point.RemoveRange(segment_index1, GraphProps.point.Count - segment_index1);
                GraphProps.point.Add(new PointD(con1.Origin.X - start_con.Origin.X, con1.Origin.Y - start_con.Origin.Y));
                start_con.connection = con1;
                con1.connection = start_con;
                _f2697_();
                _f26aa_();

                con2.line = new FTLine();
                con2.line.connector = con2;
                con2.line.GraphProps.point = new List<PointD>(old_points.Length - _f40a_ + 1);
                con2.line.GraphProps.point.Add(new PointD(0, 0));
                con2.line.GraphProps.color = GraphProps.color;
                con2.line.GraphProps.thickness = GraphProps.thickness;
                con2.line.GraphProps.style = GraphProps.style;
                double dx = start_con.Origin.X - con2.Origin.X;
                double dy = start_con.Origin.Y - con2.Origin.Y;
                for (Int32 i = _f40a_; i < old_points.Length; i++)
                    con2.line.GraphProps.point.Add(new PointD(old_points[i].X + dx, old_points[i].Y + dy));
                if (end_con != null)
                    end_con.connection = con2;
                con2.connection = end_con;
                con2.line._f2697_();
                con2.line._f26aa_();
                return true;
            }
            catch
            {
            }
            return  false;
        }


        /// <summary>
        /// Copies the snapshot back into the live list, which may change the point count. It
        /// returns false, changing nothing, when no snapshot exists.
        /// </summary>
        public bool _f26a9_()
        {
            if (GraphProps._f265b_ != null)
            {
                GraphProps.point.Clear();
                GraphProps.point.AddRange(GraphProps._f265b_);
                return true;
            }
            return  false;
        }

        /// <summary>
        /// Saves the current points into _f265b_, reusing the array when the length matches. A lone
        /// point is doubled first, so the line has one zero-length segment and the segment loops
        /// over points and snapshot both run once.
        /// </summary>
        public bool _f26aa_()
        {
            if (GraphProps.point != null)
            {
                if (GraphProps.point.Count == 1)
                    GraphProps.point.Add(GraphProps.point[0]);
                if (GraphProps._f265b_ == null || GraphProps._f265b_.Length != GraphProps.point.Count)
                    GraphProps._f265b_ = new PointD[GraphProps.point.Count];
                GraphProps.point.CopyTo(GraphProps._f265b_);
                return true;
            }
            return false;
        }



        IEnumerator IEnumerable.GetEnumerator()
        {
            if (GraphProps.point != null && GraphProps.point.Count > 1)
                for (int line_segment = 1; line_segment < GraphProps.point.Count; line_segment++)
                {
                    PointD point0 = Point(line_segment - 1), point1 = Point(line_segment);
                    yield return new Segment(point0, point1);
                }
        }

        /// <summary>
        /// Returns the stored name if any. Otherwise it builds componentDesignation.connectorName
        /// for each end and joins the two with "_", falling back to _f2b08_ when a connector has no
        /// designation, and caches the result. Example: own "A.1" and far "B" with empty name and
        /// _f2b08_ "2" give "A.1_B.2". It returns null when there is no far connector.
        /// </summary>
        public string designation
        {
            get
            {
                if (_f2619_ != null)
                    return _f2619_;
                if (connector != null && connector.connection != null)
                {
                    FTConnector own = connector, other = connector.connection;
                    FTComponent own_comp = own.component, other_comp = other.component;
                    String n1, n2;
                    if (own.designation != null && own.designation.Length > 0)
                        n1 = own_comp.designation + "." + own.designation;
                    else
                        n1 = own_comp.designation + "." + own._f2b08_;
                    if (other.designation != null && other.designation.Length > 0)
                        n2 = other_comp.designation + "." + other.designation;
                    else
                        n2 = other_comp.designation + "." + other._f2b08_;
                    return _f2619_ = n1 + "_" + n2;
                }
                return  null;
            }
            set { _f2619_ = value; }
        }
    }

    #endregion
}
