/*
 * Holds the state of one drawn circuit object: flags, designation, grouping links, graphics in
 * GraphProps and model data in _f261a_, whose MoName drives most of the type predicates.
 * Connectors are reached by enumerating the component itself with foreach, and that feeds the
 * power test, the extent, the line-merge in _f24ad_ and the recursive style propagation in
 * _f26c4_. _f26c4_ calls SetLineDirection and LockCircuit, which share a circuits dictionary so
 * that each other circuit is locked at most once per pass. The drawing helpers at the end send
 * text either to a _c14b_ canvas or straight to a Graphics. Many members catch every exception and
 * fall back to false, null or a default.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms.VisualStyles;
using System.Windows.Forms;

namespace GalriVia
{
    public partial class FTComponent : FTObject, System.Collections.IEnumerable 
    {
        public bool changed_;
        private string remark_;
        public string _f56a_;
        public bool marked;
        public bool is_potential;
        public _c128_ _f26e2_;
        /// <summary>
        /// _f26ba_ needs this below one, while _f26bb_ and _f26ff_ treat any value above zero as
        /// set.
        /// </summary>
        public long _f2700_;
        public string _f2701_;
        private static TelriBex.TextPositioner _f29cb_;
        public List<Hyperlink> _f3911_;
        public FTCircuit.ComponentList<FTComponent> GroupChildren;
        public FTComponent GroupParent;
        public FTComponent _f2a1e_;
        /// <summary>
        /// _f26bd_ fills this list lazily, and each member added gets this component's ID in its
        /// _f2a20_.
        /// </summary>
        public FTCircuit.ComponentList<FTComponent> _f2a1f_;
        public long _f2a20_;
        public List<FTComponent> _f2ad3_;
        private FTComponent source_component;
        public bool is_graphic_object;
        public bool is_cross_reference_object;
        public bool is_temporary;
        public bool is_excluded;
        /// <summary>
        /// Components with a non-null OwnerObject fail _f26b9_ and are skipped by the column scan
        /// in _f26c1_.
        /// </summary>
        public FTObject OwnerObject;
        private string _f2619_;
        public _c143_ _e13c_;
        public _c134_ _f2ac6_;
        public Dictionary<string, string> Slots;
        public _c142_ DKI;
        public _c13a_ Terminal;
        public _c13b_ TerminalStrip;
        public _c140_ _e139_;
        public _c138_ _f2acf_;
        public CableData Cable;
        public _c13d_ wire_info;
        public List<ComponentAttribute> _f2ad1_;
        public FTComponent _f262c_;
        public List<FTComponent> _f2a3e_;
        public string _f26c8_;
        public bool _f26c9_;
        public bool _f26ca_;
        public bool _f64d_ = true;
        public bool _f2a33_;
        public bool _f2a36_;
        /// <summary>
        /// Only the two-argument constructor sets this, from its logo_box argument.
        /// </summary>
        private FTComponent _f2a22_;
        public List<FTComponent> _f2a21_;
        public bool _f2a35_;
        public bool is_designation_fixed;
        public bool is_without_designation;
        public bool show_label_always;
        public bool is_set_allow_continuous_drawing;

        /// <summary>
        /// A plain wrapper over the public changed_ field, so writing either one has the same
        /// effect.
        /// </summary>
        public bool changed
        {
            get { return changed_; }
            set { changed_ = value; }
        }

        public string remark
        {
            get
            {
                return remark_;
            }
            set
            {
                // Only a different value raises changed, so assigning the same remark again leaves
                // the flag as it was.
                if (remark_ != value)
                {
                    changed = true;
                    remark_ = value;
                }
            }
        }

        /// <summary>
        /// Checks _f26ac_ first, then MoName, then falls back to the bare ID. Only '.' and '+' are
        /// replaced. For example, ID 12 with _f26ac_ "A1.K+2" gives "O12_A1_K_2", and with both
        /// names empty it gives "O12".
        /// </summary>
        public string UniqueName
        {
            get
            {
                if (!string.IsNullOrEmpty(_f26ac_))
                    return "O" + ID.ToString() + "_" + _f26ac_.Replace(".", "_").Replace("+", "_");

                if (!string.IsNullOrEmpty(_f261a_.MoName))
                    return "O" + ID.ToString() + "_" + _f261a_.MoName.Replace(".", "_").Replace("+", "_");

                return "O" + ID.ToString();
            }
        }

        public _c137_ AutoDesignation = new _c137_();

        public bool active = true;

        public ComponentGraphics GraphProps = new ComponentGraphics();

        public _c132_ _f261a_ = new _c132_();

        public CompassDirection origin_anchor = CompassDirection.NW;

        public FTComponent(FTObject.ObjectType type)
        {
            objectType = type;
            // The "?" prefix marks a designation as not yet set by the user; _f24ad_ relies on
            // this prefix.
            designation = "?" + ID.ToString();
            // Both constructors create DKI, so it is never null right after construction.
            DKI = new _c142_();
        }

        /// <summary>
        /// Does the same as the one-argument constructor, and also keeps logo_box in _f2a22_.
        /// </summary>
        public FTComponent(FTObject.ObjectType type, FTComponent logo_box)
        {
            objectType = type;
            designation = "?" + ID.ToString();
            _f2a22_ = logo_box;
            DKI = new _c142_();
        }

        /// <summary>
        /// True only for a visible object on a layer above zero that is not excluded, is a
        /// Component, a Text or a graphic object, is neither a cross-reference nor _f2a3f_, and has
        /// no OwnerObject. Layer zero or below always gives false.
        /// </summary>
        public bool _f26b9_
        {
            get
            {
                if (GraphProps.visible && GraphProps.layer > 0 && !is_excluded)
                {
                    if (objectType == FTObject.ObjectType.Component || is_graphic_object ||
                        objectType == FTObject.ObjectType.Text)
                        if (!is_cross_reference_object && !_f2a3f_)
                            return OwnerObject == null;
                    return false;
                }
                return false;
            }
        }

        /// <summary>
        /// Builds on _f26b9_ and needs _f2700_ below one. When AutoDesignation._f2a67_ is set,
        /// AutoDesignation._f801_ must also be below one.
        /// </summary>
        public bool _f26ba_
        {
            get
            {
                if (_f26b9_ && _f2700_ < 1L)
                {
                    if (AutoDesignation._f2a67_)
                        return AutoDesignation._f801_ < 1L;

                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// _f26ff_ is already true whenever _f2700_ is above zero, so the result comes down to
        /// _f26b9_ together with _f2700_ &gt; 0.
        /// </summary>
        public bool _f26bb_
        {
            get
            {
                if (_f26b9_ && _f26ff_)
                    return _f2700_ > 0L;

                return false;
            }
        }

        public bool _f26bc_
        {
            get
            {
                if (_f26b9_ && AutoDesignation._f2a67_)
                    return AutoDesignation._f801_ > 0L;

                return false;
            }
        }

        /// <summary>
        /// Adds obj at most once. obj._f2a20_ is stamped only when it is actually added, so passing
        /// an obj that is already listed changes nothing.
        /// </summary>
        public void _f26bd_(FTComponent obj)
        {
            if (_f2a1f_ == null)
            {
                _f2a1f_ = new FTCircuit.ComponentList<FTComponent>() { obj };
                obj._f2a20_ = ID;
            }
            else if (!_f2a1f_.Contains(obj))
            {
                _f2a1f_.Add(obj);
                obj._f2a20_ = ID;
            }
        }

        /// <summary>
        /// Only the first connector's medium is tested. If it is not Electric, the result is false
        /// whatever the others are, and any exception also gives false.
        /// </summary>
        public bool IsPowerComponent(bool inverted)
        {
            try
            {
                FTComponent obj = this;
                bool power = false;
                List<FTConnector> connectors = obj._f2ade_();

                if (connectors != null && connectors.Count > 0 && connectors[0]._f1d51_ == FTObject.MediumType.Electric) 
                {
                    // `&&` binds tighter than `||`, so either a set _f2ac6_._f2a0f_ or an
                    // "ET.Relay." model name is enough on its own.
                    if (obj._f2ac6_ != null && obj._f2ac6_._f2a0f_ || (obj._f261a_ != null && obj._f261a_.MoName != null && obj._f261a_.MoName.StartsWith("ET.Relay.")))
                        power = true;
                    else if (obj.objectType == FTObject.ObjectType.Terminal)
                        power = true;
                    else
                    {
                        bool has_top = false;
                        bool has_bottom = false;

                        // Connectors of any other type count as power once the scan has seen one
                        // with _f2b13_ 8 and one with 2. For example, values [2, 8] set
                        // has_bottom, then has_top, and break on the second connector.
                        foreach (FTConnector connector in connectors)
                        {
                            if (connector._f2b13_() == 8)
                                has_top = true;

                            if (connector._f2b13_() == 2)
                                has_bottom = true;

                            if (has_top == true && has_bottom == true)
                            {
                                power = true;
                                break;
                            }

                            // An _e133_ object needs only one side: a 2 when not inverted, or an 8
                            // when inverted. This check runs after the both-sides test on each
                            // pass, so [2] with inverted false returns true at once.
                            if (obj.objectType == ObjectType._e133_)
                            {
                                if ((!inverted && has_bottom == true) ||
                                     (inverted && has_top == true))
                                {
                                    power = true;
                                    break;
                                }
                            }
                        }
                    }
                }

                return power;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Collects the top group parent of this component, then of every top-level component whose
        /// centre X lies strictly inside this component's horizontal span (origin.X to origin.X +
        /// extent.Width). Y is ignored.
        /// </summary>
        public bool _f26c1_(FTCircuit circ, List<FTComponent> comps)
        {
            // The first entry is added without a Contains check, and later entries are checked
            // against it, so it is not listed twice.
            comps.Add(GetTopGroupParent());

            try
            {
                foreach (FTComponent comp in circ.Components)
                {
                    if (comp.OwnerObject == null)
                    {
                        if (comp.GraphProps.center.X > GraphProps.origin.X)
                        {
                            if (comp.GraphProps.center.X < GraphProps.origin.X + GraphProps.extent.Width && !comps.Contains(comp.GetTopGroupParent()))
                                comps.Add(comp.GetTopGroupParent());
                        }
                    }
                }
            }
            catch
            {
            }

            // Always returns true, even if an exception stopped the loop early. In that case comps
            // keeps whatever was added before the failure.
            return true;
        }

        /// <summary>
        /// Joins the lines on either side of con1 and con2 into one polyline owned by con1c, and
        /// links con1c and con2c directly. con1 and con2 are left unconnected and without lines.
        /// Returns false when either connector has no connection, or when neither side of a pair
        /// carries a line with points.
        /// </summary>
        public bool _f24ad_(FTConnector con1, FTConnector con2)
        {
            bool reverse1 = false;
            bool reverse2 = false;
            FTConnector con1c = con1.connection;
            FTConnector con2c = con2.connection;

            if (con1c != null && con2c != null)
            {
                FTConnector line_con = null;
                FTConnector txt_con = null;
                string line_txt = null;

                // When con1 itself owns the line, reverse1 is set so its points are turned around
                // once they are moved into con1c's frame.
                if (con1.line != null && con1.line.GraphProps.point != null)
                {
                    line_con = con1;
                    reverse1 = true;
                }
                else
                {
                    if (con1c.line != null && con1c.line.GraphProps.point != null)
                        line_con = con1c;
                }

                if (line_con == null)
                    return false;

                line_txt = line_con.line.designation;

                // For the second pair the rule is mirrored: reverse2 is set when the line is found
                // on the far connector con2c.
                if (con2.line != null && con2.line.GraphProps.point != null)
                    txt_con = con2;
                else
                {
                    if (con2c.line != null && con2c.line.GraphProps.point != null)
                    {
                        txt_con = con2c;
                        reverse2 = true;
                    }
                }

                if (txt_con == null)
                    return false;
                // A designation that is empty or starts with the "?" not-yet-set prefix gives way
                // to the other line's designation.
                if (String.IsNullOrEmpty(line_txt) || line_txt.StartsWith("?"))
                    line_txt = txt_con.line.designation;

                FTLine line1 = line_con.line;
                FTLine line2 = txt_con.line;

                // Colour, thickness, style and layer are read from line1 before the connectors are
                // cleared, because line1 is no longer reachable after that.
                Color color2 = line1.GraphProps.color;
                double thickness2 = line1.GraphProps.thickness;
                LineStyle style2 = line1.GraphProps.style;
                int layer2 = line1.GraphProps.layer;                

                if (line1 != null && line1.GraphProps.point != null && line2 != null && line2.GraphProps.point != null)
                {
                    List<PointD> point = new List<PointD>(line1.GraphProps.point.Count + line2.GraphProps.point.Count);

                    double x01 = con1c.Origin.X;
                    double y01 = con1c.Origin.Y;
                    double x02 = line_con.Origin.X;
                    double y02 = line_con.Origin.Y;

                    // Every point is moved by line_con.Origin minus con1c.Origin, so the merged
                    // points are all relative to con1c's origin.
                    foreach (PointD p in line1.GraphProps.point)
                        point.Add(new PointD(p.X + x02 - x01, p.Y + y02 - y01));

                    if (reverse1)
                        point.Reverse();

                    PointD last = point[point.Count - 1];
                    PointD first = reverse2 ? line2.GraphProps.point[line2.GraphProps.point.Count - 1] : line2.GraphProps.point[0];
                    first.Offset(txt_con.Origin);
                    first.Offset(-x01, -y01);

                    // When the join points differ in both X and Y, a corner is inserted to keep
                    // the path orthogonal. If the last segment is vertical, the corner keeps
                    // last.X. For example, previous (10,-5), last (10,0) and first (30,20) give a
                    // corner at (10,20).
                    if (!FTCompare.AlmostEqual(last.X, first.X) && !FTCompare.AlmostEqual(last.Y, first.Y))
                    {
                        if (point.Count > 1)
                        {
                            if (FTCompare.AlmostEqual(point[point.Count - 2].X, last.X))
                                point.Add(new PointD(last.X, first.Y));
                            else
                                point.Add(new PointD(first.X, last.Y));
                        }
                        else
                            point.Add(new PointD(first.X, last.Y));
                    }

                    double x03 = txt_con.Origin.X;
                    double y03 = txt_con.Origin.Y;

                    // line2's points use txt_con's origin, in the same con1c-relative frame.
                    foreach (PointD p in line2.GraphProps.point)
                        point.Add(new PointD(p.X + x03 - x01, p.Y + y03 - y01));

                    // Only the appended tail of line2's point count is reversed, so line1's part
                    // keeps its order.
                    if (reverse2)
                        point.Reverse(point.Count - line2.GraphProps.point.Count, line2.GraphProps.point.Count);
                    
                    // All six links are cleared before the new line is attached, so no connector
                    // still points at the old lines.
                    con1.connection = null;
                    con2.connection = null;
                    con1.line = null;
                    con2.line = null;
                    con1c.line = null;
                    con2c.line = null;

                    con1c.line = new FTLine();
                    con1c.line.designation = line_txt;
                    con1c.line.GraphProps.point = point;
                    con1c.line.connector = con1c;
                    con1c.connection = con2c;                    
                    con2c.connection = con1c;

                    con1c.line._f2697_();

                    // The saved style values are assigned after _f2697_, so the new line ends up
                    // with line1's colour, thickness, style and layer.
                    con1c.line.GraphProps.color = color2;
                    con1c.line.GraphProps.thickness = thickness2;
                    con1c.line.GraphProps.style = style2;
                    con1c.line.GraphProps.layer = layer2;

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns doLock unchanged. Callers pass "value would change" and use the result as their
        /// condition, locking only when a change happens.
        /// </summary>
        bool LockCircuit(bool doLock, FTComponent comp, Dictionary<FTCircuit, bool> circuits, FTCircuit circ, FTProject prj)
        {
            try
            {
                if (doLock)
                {
                    // Acts only on a component that is not in circ. It looks up the project
                    // circuit that holds the component's ID, and locks and flags that circuit
                    // once, recording it in circuits so that later calls skip it.
                    if (!circ.Components.Contains(comp) && prj != null)
                    {
                        FTCircuit circMain;

                        if (prj._f3e2_(comp.ID, out circMain) != null && circMain != null && circMain != circ && !circuits.ContainsKey(circMain))
                        {
                            circuits[circMain] = true;
                            circMain.Lock();
                            circMain.SetChangedFlag();
                            circMain._f215d_ = true;
                        }
                    }
                }
            }
            catch
            {
            }

            return doLock;
        }

        /// <summary>
        /// Does nothing unless con's _f2b13_ equals line_dir. The flag is kept in
        /// GraphProps._f2654_ when line._f263e_ is set, and in Wire._f1d71_ otherwise.
        /// </summary>
        void SetLineDirection(Dictionary<FTCircuit, bool> circuits, FTCircuit circ, FTProject prj, FTConnector con, FTConnector con2, FTConnector line_con, int line_dir, ComponentGraphics.ConnectorStyle positiveSide, ComponentGraphics.ConnectorStyle positiveSideR)
        {
            try
            {
                if (con._f2b13_() == line_dir)
                {
                    // When this component's _f10fa_ is positiveSide, the flag becomes whether con2
                    // owns the line. When it is positiveSideR, the flag becomes whether con owns
                    // it. LockCircuit is told before the write whether the value will change.
                    if (GraphProps._f10fa_ == positiveSide)
                    {
                        if (line_con.line._f263e_)
                        {
                            LockCircuit(line_con.line.GraphProps._f2654_ != (con2 == line_con),
                                line_con.component, circuits, circ, prj);

                            line_con.line.GraphProps._f2654_ = (con2 == line_con);
                        }
                        else
                        {
                            LockCircuit(line_con.line.Wire._f1d71_ != (con2 == line_con),
                                line_con.component, circuits, circ, prj);

                            line_con.line.Wire._f1d71_ = (con2 == line_con);
                        }
                    }

                    if (GraphProps._f10fa_ == positiveSideR)
                    {
                        if (line_con.line._f263e_)
                        {
                            LockCircuit(line_con.line.GraphProps._f2654_ != (con == line_con),
                                line_con.component, circuits, circ, prj);

                            line_con.line.GraphProps._f2654_ = (con == line_con);
                        }
                        else
                        {
                            LockCircuit(line_con.line.Wire._f1d71_ != (con == line_con),
                                line_con.component, circuits, circ, prj);

                            line_con.line.Wire._f1d71_ = (con == line_con);
                        }
                    }
                }
            }
            catch
            {
            }
        }



        /// <summary>
        /// A depth-first spread of this component's _f10fa_. visited_pots marks each component on
        /// entry, so cycles end, and a later call for the same component returns at once. Nothing
        /// happens unless _f26ca_ is set.
        /// </summary>
        public void _f26c4_(FTComponent[] all_pots, Dictionary<FTComponent, bool> visited_pots, Dictionary<FTCircuit, bool> circuits, FTCircuit circ, FTProject prj)
        {
            try
            {
                if (visited_pots.ContainsKey(this))
                    return;

                visited_pots[this] = true;
                
                if (_f26ca_)
                {
                    foreach (FTConnector con in this)
                    {
                        if (con.connection != null)
                        {
                            FTConnector con2 = con.connection;
                            // line_con is whichever end of the connection holds the line. Without
                            // one, the direction and neighbour steps are skipped for this
                            // connector.
                            FTConnector line_con = con.line != null ? con : con2;

                            if (line_con.line != null)
                            {
                                // Pairs directions 4, 6, 8 and 2 with INTL, INTR, INTT and INTB,
                                // each with its opposite style as the reversed case.
                                SetLineDirection(circuits, circ, prj, con, con2, line_con, 4, ComponentGraphics.ConnectorStyle.INTL, ComponentGraphics.ConnectorStyle.INTR);
                                SetLineDirection(circuits, circ, prj, con, con2, line_con, 6, ComponentGraphics.ConnectorStyle.INTR, ComponentGraphics.ConnectorStyle.INTL);
                                SetLineDirection(circuits, circ, prj, con, con2, line_con, 8, ComponentGraphics.ConnectorStyle.INTT, ComponentGraphics.ConnectorStyle.INTB);
                                SetLineDirection(circuits, circ, prj, con, con2, line_con, 2, ComponentGraphics.ConnectorStyle.INTB, ComponentGraphics.ConnectorStyle.INTT);
                                

                                {
                                    bool xpos = 
                                        GraphProps._f10fa_ == ComponentGraphics.ConnectorStyle.INTL ||
                                        GraphProps._f10fa_ == ComponentGraphics.ConnectorStyle.INTR;

                                    bool ypos =
                                        GraphProps._f10fa_ == ComponentGraphics.ConnectorStyle.INTT ||
                                        GraphProps._f10fa_ == ComponentGraphics.ConnectorStyle.INTB;

                                    bool connected = false;

                                    // A neighbour is followed only when both styles lie on the
                                    // same axis, L/R or T/B. For example, this INTL and a
                                    // neighbour INTR match, so the neighbour becomes INTL and is
                                    // visited. A neighbour INTT is left as it is.
                                    if (xpos)
                                    {
                                        if (con2.component.GraphProps._f10fa_ == ComponentGraphics.ConnectorStyle.INTL ||
                                            con2.component.GraphProps._f10fa_ == ComponentGraphics.ConnectorStyle.INTR)
                                                connected = true;
                                    }

                                    if (ypos)
                                    {
                                        if (con2.component.GraphProps._f10fa_ == ComponentGraphics.ConnectorStyle.INTT ||
                                            con2.component.GraphProps._f10fa_ == ComponentGraphics.ConnectorStyle.INTB)
                                        connected = true;
                                    }

                                    if (connected)
                                    {
                                        // The recursion and SetChangedFlag run only when the
                                        // neighbour's style really differs, so neighbours that
                                        // already match are not visited from here.
                                        if (LockCircuit(con2.component.GraphProps._f10fa_ != GraphProps._f10fa_, line_con.component, circuits, circ, prj))
                                        {
                                            con2.component.GraphProps._f10fa_ = GraphProps._f10fa_;
                                            con2.component._f26c4_(all_pots, visited_pots, circuits, circ, prj);
                                            circ.SetChangedFlag();
                                        }
                                    }
                                }
                            }
                        }
                    }

                    if (GraphProps._f10fa_ == ComponentGraphics.ConnectorStyle.INTL ||
                        GraphProps._f10fa_ == ComponentGraphics.ConnectorStyle.INTR ||
                        GraphProps._f10fa_ == ComponentGraphics.ConnectorStyle.INTT ||
                        GraphProps._f10fa_ == ComponentGraphics.ConnectorStyle.INTB)
                    {

                        // Components in all_pots with the same non-empty _f2650_(FTConst._f2f92_)
                        // value and the same axis are also given this style and visited, even if
                        // they are not wired to this one.
                        string strPM_ID = _f2650_(FTConst._f2f92_);

                        if (!String.IsNullOrEmpty(strPM_ID))
                        {
                            foreach (FTComponent comp in all_pots)
                            {
                                if (comp != this)
                                {
                                    if (strPM_ID == comp._f2650_(FTConst._f2f92_))
                                    {
                                        bool same_axis = false;

                                        if (GraphProps._f10fa_ == ComponentGraphics.ConnectorStyle.INTL ||
                                            GraphProps._f10fa_ == ComponentGraphics.ConnectorStyle.INTR)
                                        {
                                            if (comp.GraphProps._f10fa_ == ComponentGraphics.ConnectorStyle.INTL ||
                                                comp.GraphProps._f10fa_ == ComponentGraphics.ConnectorStyle.INTR)
                                                same_axis = true;
                                        }
                                        else if (GraphProps._f10fa_ == ComponentGraphics.ConnectorStyle.INTT ||
                                            GraphProps._f10fa_ == ComponentGraphics.ConnectorStyle.INTB)
                                        {
                                            if (comp.GraphProps._f10fa_ == ComponentGraphics.ConnectorStyle.INTT ||
                                                comp.GraphProps._f10fa_ == ComponentGraphics.ConnectorStyle.INTB)
                                                same_axis = true;
                                        }

                                        if (same_axis)
                                        {
                                            if (LockCircuit(comp.GraphProps._f10fa_ != GraphProps._f10fa_, comp, circuits, circ, prj))
                                            {
                                                comp.GraphProps._f10fa_ = GraphProps._f10fa_;
                                                comp._f26c4_(all_pots, visited_pots, circuits, circ, prj);
                                            }
                                        }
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
        }

        /// <summary>
        /// Maps the object type to a dialog key, and returns null for any type not listed.
        /// </summary>
        public string GetDialogKey()
        {
            FTComponent comp = this;

            if (comp.objectType == ObjectType.Table)
                return "compTerminalDiagram";
            else if (comp.objectType == ObjectType._e13b_)
                return "compSimDiagram";
            else if (comp.objectType == ObjectType.FunctionalDiagram)
                return "compFunctionalDiagram";
            else if (comp.objectType == ObjectType._ea6_)
                return "compPartsList";
            else if (comp.objectType == ObjectType._e135_)
                return "compRectangle";
            else if (comp.objectType == ObjectType._e137_)
                return "compEllipse";
            else if (comp.objectType == ObjectType.Bitmap)
                return "compBitmap";
            else if (comp.objectType == ObjectType._e136_)
                return "dlg-polyline";

            return null;
        }

        /// <summary>
        /// Needs an exact model-name match. The neighbouring Grafcet and PLC checks below test only
        /// a prefix.
        /// </summary>
        public bool _f37f_
        {
            get
            {
                if (_f261a_.MoName != null)
                    return _f261a_.MoName == "Digital.Logo.Logobox";

                return false;
            }
        }

        public bool _f380_
        {
            get
            {
                if (_f261a_.MoName != null)
                    return _f261a_.MoName.StartsWith("Grafcet.GrafcetPLC_");

                return false;
            }
        }

        public bool _f26cb_
        {
            get
            {
                if (_f261a_.MoName != null)
                    return _f261a_.MoName.StartsWith("ET.PLC.GrafcetIO_");

                return false;
            }
        }

        public bool _f26cc_
        {
            get
            {
                if (_f261a_.MoName != null)
                    return _f261a_.MoName.StartsWith("Grafcet.");

                return false;
            }
        }

        /// <summary>
        /// True for a "Grafcet.Step" or a "Grafcet.Transition".
        /// </summary>
        public bool _f26cd_
        {
            get
            {
                if (_f26d3_)
                    return true;

                return _f26d5_;
            }
        }

        /// <summary>
        /// Widens _f26cd_ to also accept "Grafcet.SyncRule".
        /// </summary>
        public bool _f26ce_
        {
            get
            {
                if (!_f26d3_ && !_f26d5_)
                    return _f26d6_;
                return true;
            }
        }

        public bool _f26cf_
        {
            get
            {
                if (_f261a_.MoName != null)
                    return _f261a_.MoName.StartsWith("ET.Sensor.Oscilloscope");

                return false;
            }
        }

        /// <summary>
        /// True when any connected neighbour component has the exact model name "Grafcet.Action".
        /// An exception during enumeration gives false.
        /// </summary>
        public bool _f26d0_
        {
            get
            {
                try
                {
                    foreach (FTConnector con in this)
                    {
                        if (con.connection != null)
                        {
                            if (con.connection.component != null)
                            {
                                if (con.connection.component._f26d4_)
                                    return true;
                            }
                        }
                    }
                }
                catch
                {
                }

                return false;
            }
        }

        /// <summary>
        /// Reads text_box._f276e_ only when _f2a1e_ is set and a text box exists. Otherwise it is
        /// false.
        /// </summary>
        public bool HasOwnerText
        {
            get
            {
                if (_f2a1e_ != null)
                {
                    if (GraphProps.text_box != null)
                        return GraphProps.text_box._f276e_;
                }

                return false;
            }
        }

        /// <summary>
        /// Same prefix test as _f26cc_, except that an _e133_ object is always false.
        /// </summary>
        public bool _f26d2_
        {
            get
            {
                if (objectType != FTObject.ObjectType._e133_)
                {
                    if (_f261a_.MoName != null)
                        return _f261a_.MoName.StartsWith("Grafcet.");
                }

                return false;
            }
        }

        public bool _f26d3_
        {
            get
            {
                if (_f261a_.MoName != null)
                    return _f261a_.MoName == "Grafcet.Step";

                return false;
            }
        }

        public bool _f26d4_
        {
            get
            {
                if (_f261a_.MoName != null)
                    return _f261a_.MoName == "Grafcet.Action";

                return false;
            }
        }

        public bool _f26d5_
        {
            get
            {
                if (_f261a_.MoName != null)
                    return _f261a_.MoName == "Grafcet.Transition";

                return false;
            }
        }

        public bool _f26d6_
        {
            get
            {
                if (_f261a_.MoName != null)
                    return _f261a_.MoName == "Grafcet.SyncRule";

                return false;
            }
        }

        public bool _f26d7_
        {
            get
            {
                if (_f261a_.MoName != null)
                    return _f261a_.MoName == "Grafcet.SubGrafcet";

                return false;
            }
        }

        /// <summary>
        /// True as soon as one connector reports _f2b05_.
        /// </summary>
        public bool _f26df_
        {
            get
            {
                try
                {
                    foreach (FTConnector con in this)
                    {
                        if (con._f2b05_)
                            return true;
                    }
                }
                catch
                {
                }

                return false;
            }

        }

        /// <summary>
        /// True when _f2700_ is above zero. Otherwise true only if _f2701_ is non-null, and an
        /// empty string counts as set.
        /// </summary>
        public bool _f26ff_
        {
            get
            {
                if (_f2700_ <= 0L)
                    return _f2701_ != null;

                return true;
            }
        }

        /// <summary>
        /// A fresh component with ID 12 shows as "?12 (12)".
        /// </summary>
        public override string ToString()
        {
            return designation.ToString() + " (" + ID.ToString() + ")";
        } 

        /// <summary>
        /// Disposes only the innermost _f32b6_ object and nulls it. A missing text box or _f2771_
        /// leaves everything as it is.
        /// </summary>
        ~FTComponent()
        {
            if (GraphProps.text_box != null)
            {
                if (GraphProps.text_box._f2771_ != null)
                {
                    if (GraphProps.text_box._f2771_._f32b6_ != null)
                    {
                        GraphProps.text_box._f2771_._f32b6_.Dispose();
                        GraphProps.text_box._f2771_._f32b6_ = null;
                    }
                }
            }
        }

        /// <summary>
        /// Works only for a component with exactly one connector. Both outputs stay null on
        /// failure.
        /// </summary>
        public bool _f2702_(out string left, out string right)
        {
            left = right = null;

            try
            {
                List<FTConnector> connectors = _f2ade_();

                if (connectors != null && connectors.Count == 1)
                {
                    FTLine line = connectors[0].line;

                    // When the connector has no line of its own, the line is taken from its
                    // connection. With no connection either, the exception is caught and false is
                    // returned.
                    if (line == null)
                        line = connectors[0].connection.line;

                    if (line != null)
                    {
                        // The stored direction is inverted when the connector itself owns the
                        // line, because the flag is set from the other end's point of view. Not
                        // reversed selects _f261c_ and _f261d_, and reversed selects _f261e_ and
                        // _f261f_.
                        bool reverse = line._f263e_ ? line.GraphProps._f2654_ : line.Wire._f1d71_;

                        if (connectors[0].line == line)
                            reverse = !reverse;

                        if (!reverse)
                        {
                            left = line._f261c_;
                            right = line._f261d_;
                        }
                        else
                        {
                            left = line._f261e_;
                            right = line._f261f_;
                        }

                        return true;
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Starts from the graphics extent with all seven options and _f287a_ on, then grows it by
        /// the extent of each connector's _f2b02_ object.
        /// </summary>
        public RectangleD _f28c9_()
        {
            ComponentGraphics.GraphicsLayer._c12f_ extentOptions = new ComponentGraphics.GraphicsLayer._c12f_(true, true, true, true, true, true, true);

            extentOptions._f287a_ = true;

            RectangleD rect = GraphProps.GetRealExtent(extentOptions);

            foreach (FTConnector con in this)
            {
                if (con._f2b02_ != null)                
                    rect.Combine(con._f2b02_.GraphProps.GetRealExtent());                
            }
            
            return rect;
        }

        /// <summary>
        /// Looks up the integer stored under "color" plus the number, so 1 reads "color1", and
        /// turns it into an ARGB colour. A missing key or any exception returns default_color.
        /// </summary>
        public Color _f28ca_(int enabled, Color default_color)
        {
            try
            {
                Int32 color;

                if (_f261a_._f2a09_("color" + enabled.ToString(), out color))
                    return Color.FromArgb(color);
            }
            catch
            {
            }

            return default_color;
        }

        /// <summary>
        /// Uses a 7-unit font scaled by zoom, black text, flip_text_pos true and no emphasis.
        /// </summary>
        private void DrawText(System.Drawing.Graphics g, _c14b_ canvas, double zoom, double border, System.Drawing.Point canvasPoint, string text, PointD offset, ComponentGraphics.HorizontalAlign alignX, ComponentGraphics.VerticalAlign alignY, Color back_color)
        {
            DrawLabel(g, canvas, zoom, border, 7.0 * zoom, canvasPoint, text, offset, alignX, alignY, back_color, Color.Black, true, false, false);
        }

        /// <summary>
        /// Same as above, except that the caller chooses the text colour.
        /// </summary>
        private void DrawText(System.Drawing.Graphics g, _c14b_ canvas, double zoom, double border, System.Drawing.Point canvasPoint, string text, PointD offset, ComponentGraphics.HorizontalAlign alignX, ComponentGraphics.VerticalAlign alignY, Color back_color, Color color)
        {
            DrawLabel(g, canvas, zoom, border, 7.0 * zoom, canvasPoint, text, offset, alignX, alignY, back_color, color, true, false, false);
        }

        /// <summary>
        /// Keeps black text and passes the caller's flip and emphasis flags through.
        /// </summary>
        private void DrawText(System.Drawing.Graphics g, _c14b_ canvas, double zoom, double border, System.Drawing.Point canvasPoint, string text, PointD offset, ComponentGraphics.HorizontalAlign alignX, ComponentGraphics.VerticalAlign alignY, Color back_color, bool flip_text_pos, bool emphasized)
        {
            DrawLabel(g, canvas, zoom, border, 7.0 * zoom, canvasPoint, text, offset, alignX, alignY, back_color, Color.Black, flip_text_pos, emphasized, false);
        }

        /// <summary>
        /// g is always required, even when drawing goes to a canvas, because the text is measured
        /// with g.MeasureString.
        /// </summary>
        private void DrawTextLabel(System.Drawing.Graphics g, _c14b_ canvas, double zoom, double border, double fontSize, System.Drawing.Point canvasPoint, string text, PointD offset, ComponentGraphics.HorizontalAlign alignX, ComponentGraphics.VerticalAlign alignY, Color back_color, Color color)
        {
            if (g == null)
                return;

            try
            {
                // The offset is first scaled by border and later by zoom. For example, offset
                // (1,0), border 5 and zoom 2 place the text 10 pixels right of canvasPoint.
                offset = new PointD(offset.X * border, offset.Y * border);

                System.Drawing.StringFormat format = new System.Drawing.StringFormat();

                // A negative _f0_ or _f1_ mirrors the left/right or top/bottom alignment, so text
                // stays on the same visual side of a flipped symbol.
                if (GraphProps._f0_ < 0.0)
                {
                    if (alignX == ComponentGraphics.HorizontalAlign.Left)
                        alignX = ComponentGraphics.HorizontalAlign.Right;
                    else if (alignX == ComponentGraphics.HorizontalAlign.Right)
                        alignX = ComponentGraphics.HorizontalAlign.Left;
                }

                if (GraphProps._f1_ < 0.0)
                {
                    if (alignY == ComponentGraphics.VerticalAlign.Top)
                        alignY = ComponentGraphics.VerticalAlign.Bottom;
                    else if (alignY == ComponentGraphics.VerticalAlign.Bottom)
                        alignY = ComponentGraphics.VerticalAlign.Top;
                }

                switch (alignX)
                {
                    case ComponentGraphics.HorizontalAlign.Left:
                        format.Alignment = System.Drawing.StringAlignment.Near;
                        break;
                    case ComponentGraphics.HorizontalAlign.Right:
                        format.Alignment = System.Drawing.StringAlignment.Far;
                        break;
                    default:
                        format.Alignment = System.Drawing.StringAlignment.Center;
                        break;
                }

                switch (alignY)
                {
                    case ComponentGraphics.VerticalAlign.Top:
                        format.LineAlignment = System.Drawing.StringAlignment.Near;
                        break;
                    case ComponentGraphics.VerticalAlign.Bottom:
                        format.LineAlignment = System.Drawing.StringAlignment.Far;
                        break;
                    default:
                        format.LineAlignment = System.Drawing.StringAlignment.Center;
                        break;
                }

                PointD textPoint = new PointD(offset.X * zoom + canvasPoint.X, offset.Y * zoom + canvasPoint.Y);
                // Moves the anchor down by one unit at the current zoom.
                textPoint.Offset(0.0, 1.0 * zoom);

                System.Drawing.Font font = SharedResources._f25ba_(g, "Arial", fontSize, System.Drawing.FontStyle.Regular);
                System.Drawing.SolidBrush fontBrush = SharedResources._f25c0_(color);
                System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix();

                System.Drawing.SizeF size = g.MeasureString(text, font, textPoint._f24ca_(), format);
                System.Drawing.PointF rectLocation = textPoint._f24ca_();

                // Turns the alignment-relative anchor into the top-left corner of the background
                // box. For example, centred text 40 wide moves the box 20 to the left.
                if (alignX == ComponentGraphics.HorizontalAlign.Center)
                    rectLocation.X -= size.Width / 2;
                else if (alignX == ComponentGraphics.HorizontalAlign.Right)
                    rectLocation.X -= size.Width;

                if (alignY == ComponentGraphics.VerticalAlign.Center)
                    rectLocation.Y -= size.Height / 2;
                else if (alignY == ComponentGraphics.VerticalAlign.Bottom)
                    rectLocation.Y -= size.Height;

                if (canvas != null)
                {
                    // The background is filled only for colours that IsTransparent does not flag, and
                    // always before the text, so the text is drawn on top.
                    if (!FTCompare.IsTransparent(back_color))
                    {
                        var rect = new System.Drawing.Rectangle((int)rectLocation.X, (int)rectLocation.Y, (int)size.Width, (int)size.Height);
                        canvas._f2b75_(SharedResources._f25c0_(back_color), rect, matrix);
                    }

                    // The canvas gets the aligned anchor with the format, so the text lines up
                    // with the box computed above.
                    canvas.AddText(text, font, fontBrush, textPoint.X, textPoint.Y, format, matrix, false);
                }
                else
                {
                    System.Drawing.Drawing2D.GraphicsState state = null;

                    if (!matrix.IsIdentity)
                    {
                        state = g.Save();
                        g.Transform = matrix;
                    }

                    try
                    {
                        // The background is filled before DrawString, so the text lands on top.
                        // Drawing errors are caught so that a saved graphics state is still
                        // restored.
                        if (!FTCompare.IsTransparent(back_color))
                            g.FillRectangle(SharedResources._f25c0_(back_color), new System.Drawing.RectangleF(rectLocation, size));

                        g.DrawString(text, font, fontBrush, textPoint._f24ca_(), format);
                    }
                    catch
                    {
                    }

                    if (state != null)
                        g.Restore(state);
                }
            }
            catch
            {
            }
        }
    }
}
