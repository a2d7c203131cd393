/*
 * Rebuilds a cylinder component's drawing from the named layers of a shared template component. It
 * picks body, cushioning, piston, rod, ring, end-piece and spring layers from the flags and from
 * the first layer name of `cyl_type`, then shifts them along x by the piston position ratio. Each
 * choice is recorded on `_f261a_` through `SetParameter`. The new layer array then replaces the
 * old one: connectors carry over by layer name, or their connections, lines and `_f2b02_` objects
 * move to new connectors, and the result is rescaled and recentred. Rotation, `_f0_` and `_f1_`
 * are zeroed for the layout and restored afterwards, even when an exception ends it early.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Collections;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Xml.XPath;
using System.Xml.Xsl;

namespace GalriVia
{
    public partial class FTComponent : FTObject, IEnumerable
    {
        /// <summary>
        /// `piston_pos` over `piston_max_pos` sets where the piston, cushioning, rod and springs
        /// sit. The flags choose which template layers are used. `circ_comps` is the list that
        /// removed text fields, `_f2b02_` objects and dissolved groups are taken out of.
        /// `remove_lost_connector_obects` decides whether connectors of layers that disappear hand
        /// their links to the new connectors or are cleaned up.
        /// </summary>
        public void _f853_(FTCircuit.ComponentList<FTComponent> circ_comps,
            bool remove_lost_connector_obects,
            double piston_pos, double piston_max_pos,
            bool is_single_acting_re, bool is_single_acting_ex, bool is_double_acting,
            bool has_left_spring, bool has_right_spring, bool has_cushioning, bool has_adjustable_cushioning, bool has_pps_cushioning,
            FTComponent cyl_type, FTComponent piston, FTComponent piston_rod)
        {
            // Every candidate layer is read from one of two shared template components, chosen by
            // `_f2a2b_`; the component's own layers are only used for scale, connector matching
            // and carried-over state.
            FTComponent container = _f2a2b_ ? SharedResources._f2534_ : SharedResources._f2533_;
            // Rotation and the `_f0_` and `_f1_` values are saved here and set to 0, 1 and 1, so
            // the layout and rescale run unrotated at unit factors. The restore at the end sits
            // after the outer catch, so it runs whether or not the rebuild finished.
            double oldr = GraphProps.rotation;
            double oldzoom = GraphProps._f0_;
            double oldzoom_ver = GraphProps._f1_;
            double scale = 1.0;
            GraphProps.rotation = 0.0;
            GraphProps._f0_ = GraphProps._f1_ = 1.0;
            try
            {
                // Snapshot of every current connector's `_f2af3_`, keyed by connector object, put
                // back after the `_f2748_` rescale so surviving connectors keep their stored
                // positions. A connector enumerated twice would make `Add` throw and end the
                // rebuild in the outer catch.
                Dictionary<GalriVia.FTConnector, PointD> prev_conn_pos = new Dictionary<FTConnector, PointD>();
                foreach (GalriVia.FTConnector con in this)
                {
                    // Flagged connectors get `_f2aff_` called and then the flag set again, so it
                    // is still set when the final loop clears it and calls `_f2afd_` on the
                    // visible ones.
                    if (con._f2b05_)
                    {
                        con._f2aff_();
                        con._f2b05_ = true;
                    }
                    prev_conn_pos.Add(con, con.GraphProps._f2af3_);
                }

                RectangleD newcon = new RectangleD();
                // The first current layer whose name starts with "CON" gives both the name to look
                // up in the template and the height used for the scale. If there is none,
                // `conname` stays empty, and the scale stays 1.0 unless the template has a layer
                // with an empty name.
                string conname = "";
                foreach (ComponentGraphics.GraphicsLayer grp in GraphProps.Layers)
                    if (grp.name.StartsWith("CON"))
                    {
                        conname = grp.name;
                        newcon = grp.GetRealExtent();
                        break;
                    }
                foreach (ComponentGraphics.GraphicsLayer grp in container.GraphProps.Layers)
                    if (grp.name == conname)
                    {
                        RectangleD oldcon = grp.GetRealExtent();
                        // Scale is the current CON layer height over the template's layer of the
                        // same name, for example 48 over 24 giving 2.0. A zero template height
                        // gives infinity or NaN in double division, not an exception.
                        scale = newcon.Height / oldcon.Height;
                        break;
                    }

                // glibal param
                double cyl_widht = Convert.ToDouble(54);
                double cyl_height = Convert.ToDouble(24);
                double left_margin = Convert.ToDouble(6);
                double margin = Convert.ToDouble(3);
                double part_width = Convert.ToDouble(4 * 3);
                double part_height = Convert.ToDouble(36);
                double pin_width = cyl_widht - 2 * left_margin - part_width;
                // `pp` is the piston position as a fraction of its maximum, for example 25 of 100
                // giving 0.25 and a 7.5 unit shift. It stays 0 when the maximum is zero or
                // negative.
                double pp = 0.0;
                try
                {
                    if (piston_max_pos > 0.0)
                        pp = piston_pos / piston_max_pos;
                }
                catch { pp = 0.0; }

                // Each variable holds the template-derived wrapper chosen for one part; a null
                // left here means that part is not drawn.
                FTComponent body_CON1 = null;
                FTComponent body_CON2 = null;
                FTComponent body_CU4 = null;
                FTComponent body_CU_B = null;
                FTComponent body_CU_A = null;
                FTComponent body_SPL_S = null;
                FTComponent body_SPR_S = null;
                FTComponent body_MC_end = null;
                FTComponent body_MC_attach = null;
                FTComponent body_MC_small = null;

                // Maps every template layer name to a fresh one-layer `FTComponent` holding a
                // clone with its reference point zeroed and its extent set to the clone's real
                // extent. Later lookups swap names against this table. Two template layers with
                // the same name make `Hashtable.Add` throw, which abandons the whole rebuild.
                Hashtable new_layers = new Hashtable();
                foreach (ComponentGraphics.GraphicsLayer grp in container.GraphProps.Layers)
                {
                    FTComponent fc = new FTComponent(ObjectType.Component);
                    fc.GraphProps.Layers = new ComponentGraphics.GraphicsLayer[1];
                    ComponentGraphics.GraphicsLayer grp2 = grp.Clone(true, true);
                    fc.GraphProps.Layers[0] = grp2;
                    grp2.reference_x = grp2.reference_y = 0.0;
                    RectangleD ere = grp2.GetRealExtent();
                    fc.GraphProps.extent = new SizeD(ere.Width, ere.Height);
                    new_layers.Add(grp.name, fc);

                    // CON1, CON1EX and CON2 all feed `body_CON1`, chosen by the
                    // single-acting-retract, single-acting-extend and double-acting flags. If more
                    // than one flag is true, the layer that comes later in the template wins.
                    if (grp.name.Equals("CON1"))
                    {
                        if (is_single_acting_re)
                            body_CON1 = fc;
                    }
                    if (grp.name.Equals("CON1EX"))
                    {
                        if (is_single_acting_ex)
                            body_CON1 = fc;
                    }
                    if (grp.name.Equals("CON2"))
                    {
                        if (is_double_acting)
                            body_CON1 = fc;
                    }
                    if (grp.name.Equals("SPL_S"))
                    {
                        if (has_left_spring)
                            body_SPL_S = fc;
                    }
                    if (grp.name.Equals("SPR_S"))
                    {
                        if (has_right_spring)
                            body_SPR_S = fc;
                    }
                    // Plain cushioning needs neither adjustable nor pps set. Adjustable picks
                    // CU_S_2 and pps picks CU_S_4, and with both set the later template layer
                    // wins. CU_S_3 is also kept for adjustable cushioning and replaces the choice
                    // only when the piston layer is PS_3.
                    if (grp.name.Equals("CU_S_1"))
                    {
                        if (has_cushioning && !has_adjustable_cushioning && !has_pps_cushioning)
                            body_CU4 = fc;
                    }
                    if (grp.name.Equals("CU_S_2"))
                    {
                        if (has_cushioning)
                            if (has_adjustable_cushioning)
                                body_CU4 = fc;
                    }
                    if (grp.name.Equals("CU_S_4"))
                    {
                        if (has_cushioning)
                            if (has_pps_cushioning)
                                body_CU4 = fc;
                    }
                    if (grp.name.Equals("CU_S_3"))
                    {
                        if (has_cushioning)
                            if (has_adjustable_cushioning)
                                body_CU_A = fc;
                    }
                    // The three end-piece layers are kept whenever the template has them. They are
                    // drawn only for tandem rods: MC_R always, MC_C_L or MC_L for the free double
                    // case.
                    if (grp.name.Equals("MC_L"))
                        body_MC_end = fc;
                    if (grp.name.Equals("MC_C_L"))
                        body_MC_attach = fc;
                    if (grp.name.Equals("MC_R"))
                        body_MC_small = fc;
                }

                List<ComponentGraphics.GraphicsLayer> layers = new List<ComponentGraphics.GraphicsLayer>();

                bool is_tandem = false;
                bool is_double = false;
                bool is_free_double = false;

                // The first layer name of `cyl_type` is split on underscores. The second token "T"
                // means tandem, the third token "2" means double, and tandem plus double plus a
                // name ending in "2" means free double. For example, "X_T_2_1" is tandem and
                // double but not free, since it ends in "1". The body layer is then looked up as
                // "B_" plus the second and third tokens, and names with fewer than three tokens
                // leave all three false.
                if (cyl_type != null && cyl_type.GraphProps.Layers != null && cyl_type.GraphProps.Layers.Length > 0)
                {
                    string name = cyl_type.GraphProps.Layers[0].name;
                    string[] nm = name.Split(new char[]{'_'});
                    if (nm.Length >= 3)
                    {
                        if (nm[1] == "T")
                            is_tandem = true;
                        if (nm[2] == "2")
                            is_double = true;
                        if (is_tandem)
                            if (is_double)
                                if (name.EndsWith("2"))
                                    is_free_double = true;

                        string body_cu_b = "B_"+nm[1]+"_"+nm[2];
                        if (new_layers.ContainsKey(body_cu_b))
                            body_CU_B = new_layers[body_cu_b] as FTComponent;
                    }
                }

                if (body_CON1 != null)
                {
                    // Each connector left of half the body width (27) is named "A", and any other
                    // is named "B". Because `c` is reset before every use, the post-increment does
                    // not carry over between connectors. `lefta` and `rightb` record which sides
                    // have at least one connector.
                    ComponentGraphics.GraphicsLayer grp = body_CON1.GraphProps.Layers[0].Clone(true, true);
                    // position connectors based on X position
                    if (grp.Connectors != null)
                    {
                        char c = 'A';
                        bool lefta = false;
                        bool rightb = false;
                        foreach (FTConnector con in grp.Connectors)
                        {
                            if (con.GraphProps._f2af3_.X < (cyl_widht / 2))
                            {
                                c = 'A';
                                lefta = true;
                            }
                            else
                            {
                                c = 'B';
                                rightb = true;
                            }
                            con._f2b08_ = c++.ToString();
                        }
                        // The medium of the first connector picks the parameter set name before
                        // the side flags are stored. An empty connector array throws here and ends
                        // the rebuild through the outer catch.
                        if (grp.Connectors[0]._f1d51_ == MediumType.Pneumatic)
                        {
                            _f261a_.MoName = "Pneu.Actuator.CYL_CONF";
                            _c1aa_.Verify(_f261a_.SetParameter("connector_left", lefta) != null);
                            _c1aa_.Verify(_f261a_.SetParameter("connector_right",rightb) != null);
                        }
                        else if (grp.Connectors[0]._f1d51_ == MediumType.Hydraulic)
                        {
                            _f261a_.MoName = "Hyd.Actuator.CYL_CONF";
                            _c1aa_.Verify(_f261a_.SetParameter("connector_left", lefta) != null);
                            _c1aa_.Verify(_f261a_.SetParameter("connector_right",rightb) != null);
                        }
                    }

                    // A tandem body is moved down by half the cylinder height, 12 units.
                    if (is_tandem)
                        grp.reference_y += cyl_height / 2;

                    layers.Add(grp);
                }
                if (body_CU_B != null)
                {
                    ComponentGraphics.GraphicsLayer grp = body_CU_B.GraphProps.Layers[0].Clone(true, true);

                    layers.Add(grp);
                }
                _c1aa_.Verify(_f261a_.SetParameter("cylNumber", is_tandem? 2: 1) != null);

                if (piston != null)
                {
                    // For tandem cylinders, every "S" in the layer name becomes "T" when such a
                    // template layer exists. The piston then sits at 6 + pp*30, for example 21 at
                    // pp = 0.5.
                    ComponentGraphics.GraphicsLayer grp = piston.GraphProps.Layers[0].Clone(true, true);
                    if (is_tandem)
                    {
                        string pis_t = grp.name.Replace("S", "T");
                        if (new_layers.ContainsKey(pis_t))
                        {
                            piston = new_layers[pis_t] as FTComponent;
                            grp = piston.GraphProps.Layers[0].Clone(true, true);
                        }
                    }
                    grp.reference_x += left_margin;
                    grp.reference_x += pp * pin_width;
                    layers.Add(grp);

                    // Only when the piston layer is PS_3, and both adjustable layers were found,
                    // does CU_S_3 take the place of CU_S_2 as the drawn cushioning.
                    if (body_CU4 != null && body_CU_A != null)
                        if (grp.name == "PS_3")
                            body_CU4 = body_CU_A;
                }
                // Cushioning gets the same tandem name swap. It sits one margin left of the
                // piston, at 3 + pp*30, for example 18 at pp = 0.5.
                if (body_CU4 != null)
                {
                    ComponentGraphics.GraphicsLayer grp = body_CU4.GraphProps.Layers[0].Clone(true, true);
                    if (is_tandem)
                    {
                        string pis_t = grp.name.Replace("S", "T");
                        if (new_layers.ContainsKey(pis_t))
                        {
                            body_CU4 = new_layers[pis_t] as FTComponent;
                            grp = body_CU4.GraphProps.Layers[0].Clone(true, true);
                        }
                    }
                    grp.reference_x += (left_margin - margin);
                    grp.reference_x += pp * pin_width;
                    layers.Add(grp);
                }
                // Both damping sides take the same value, true whenever a cushioning layer is
                // drawn.
                _c1aa_.Verify(_f261a_.SetParameter("damping_left", body_CU4 != null) != null);
                _c1aa_.Verify(_f261a_.SetParameter("damping_right", body_CU4 != null) != null);

                if (piston_rod != null)
                {
                    ComponentGraphics.GraphicsLayer grp = piston_rod.GraphProps.Layers[0].Clone(true, true);
                    try
                    {
                        // Rods whose names end in _3, _4 or _6 also get the retaining ring, LC_T
                        // or LC_S, shifted one margin right when cushioning is drawn. A missing
                        // ring layer makes the `Hashtable` indexer return null, and the throw is
                        // caught locally, so only the ring is skipped.
                        if (grp.name.EndsWith("_3") || grp.name.EndsWith("_4") || grp.name.EndsWith("_6"))
                        {
                            FTComponent retaining_ring = null;
                            retaining_ring = new_layers[is_tandem ? "LC_T" : "LC_S"] as FTComponent;
                            ComponentGraphics.GraphicsLayer grp_rr = retaining_ring.GraphProps.Layers[0].Clone(true, true);
                            if (body_CU4 != null)
                                grp_rr.reference_x += margin;
                            layers.Add(grp_rr);
                        }
                    }
                    catch { }

                    if (is_tandem)
                    {
                        // A tandem rod swaps every "S" for "T" and adds the MC_R end piece. It
                        // uses the same x as the rod: 6, plus 3 with cushioning, plus 12 with a
                        // piston, plus pp*30, for example 51 with all present at pp = 1.
                        string pr_t = grp.name.Replace("S", "T");
                        if (new_layers.ContainsKey(pr_t))
                        {
                            piston_rod = new_layers[pr_t] as FTComponent;
                            grp = piston_rod.GraphProps.Layers[0].Clone(true, true);
                            // modify end connector
                            ComponentGraphics.GraphicsLayer end = body_MC_small.GraphProps.Layers[0].Clone(true, true);
                            end.reference_x += left_margin;
                            if (body_CU4 != null)
                                end.reference_x += margin;
                            if (piston != null)
                                end.reference_x += part_width;
                            end.reference_x += pp * pin_width;
                            layers.Add(end);

                            // A free double tandem also adds a second end piece at the same x,
                            // MC_C_L when cushioning is drawn and MC_L otherwise.
                            if (is_free_double)
                            {
                                if (body_CU4 != null) end = body_MC_attach.GraphProps.Layers[0].Clone(true, true);
                                else end = body_MC_end.GraphProps.Layers[0].Clone(true, true);

                                end.reference_x += left_margin;
                                if (body_CU4 != null)
                                    end.reference_x += margin;
                                if (piston != null)
                                    end.reference_x += part_width;
                                end.reference_x += pp * pin_width;
                                layers.Add(end);
                            }
                        }
                    }

                    if (is_double)
                    {
                        // `Replace` inserts "_D_" at every underscore, so "PR_3" becomes "PR_D_3",
                        // or "PR_D_C_3" with cushioning. The lookup uses the name after any tandem
                        // swap, and a missing layer keeps the current rod.
                        string pr_d = grp.name.Replace("_", "_D_");
                        if (body_CU4 != null)
                            pr_d = pr_d.Replace("_D_", "_D_C_");
                        if (new_layers.ContainsKey(pr_d))
                        {
                            piston_rod = new_layers[pr_d] as FTComponent;
                            grp = piston_rod.GraphProps.Layers[0].Clone(true, true);
                        }
                    }

                    // Rod x follows the same offsets as the tandem end piece, so both stay
                    // attached as the piston moves.
                    grp.reference_x += left_margin;
                    if (body_CU4 != null)
                        grp.reference_x += margin;
                    if (piston != null)
                        grp.reference_x += part_width;
                    grp.reference_x += pp * pin_width;

                    layers.Add(grp);
                }
                // A rod on the left side is reported only for double-rod cylinders.
                _c1aa_.Verify(_f261a_.SetParameter("rod_right", piston_rod != null) != null);
                _c1aa_.Verify(_f261a_.SetParameter("rod_left", piston_rod != null && is_double) != null);

                // A tandem left spring swaps "_S" for "_T" and gets an extra half-height drop, 24
                // units in total with the drop below. `_f0_` is set to pp + (1-pp)*6/36: 1/6 at pp
                // = 0, about 0.583 at 0.5, and 1 at pp = 1.
                if (body_SPL_S != null)
                {
                    ComponentGraphics.GraphicsLayer grp = body_SPL_S.GraphProps.Layers[0].Clone(true, true); 
                    if (is_tandem)
                    {
                        string spl_s = grp.name.Replace("_S", "_T");
                        if (new_layers.ContainsKey(spl_s))
                        {
                            body_SPL_S = new_layers[spl_s] as FTComponent;
                            grp = body_SPL_S.GraphProps.Layers[0].Clone(true, true);

                            grp.reference_y += cyl_height/2;
                        }
                    }

                    grp._f0_ = pp + (1.0-pp) *left_margin / part_height;

                    grp.reference_y += cyl_height / 2;

                    layers.Add(grp);
                }
                _c1aa_.Verify(_f261a_.SetParameter("spring_left", body_SPL_S != null) != null);

                if (body_SPR_S != null)
                {
                    // The right spring starts at x = 54, the body's right edge. Its `_f0_` mirrors
                    // the left one, (1-pp) + pp*6/36, giving 1 at pp = 0 and 1/6 at pp = 1.
                    ComponentGraphics.GraphicsLayer grp = body_SPR_S.GraphProps.Layers[0].Clone(true, true);
                    if (is_tandem)
                    {
                        string br_s = grp.name.Replace("_S", "_T");
                        if (new_layers.ContainsKey(br_s))
                        {
                            body_SPR_S = new_layers[br_s] as FTComponent;
                            grp = body_SPR_S.GraphProps.Layers[0].Clone(true, true);

                            grp.reference_y += cyl_height / 2;
                        }
                    }

                    grp.reference_x += cyl_widht;

                    grp._f0_ = (1.0 - pp) + pp * left_margin / part_height;

                    grp.reference_y += cyl_height / 2;

                    layers.Add(grp);
                }
                _c1aa_.Verify(_f261a_.SetParameter("spring_right", body_SPR_S != null) != null);

                // With no chosen layers, the component's layers are left as they were, and only
                // the saved rotation and factors are restored.
                if (layers.Count > 0)
                {
                    // Current layers that have connectors are indexed by name; a duplicate name
                    // throws and ends the rebuild. `con_1org` comes from the last CON-named such
                    // layer, because the loop does not stop at the first.
                    PointD con_1org = new PointD();
                    Dictionary<string, ComponentGraphics.GraphicsLayer> prevlay = 
                        new Dictionary<string, ComponentGraphics.GraphicsLayer>();
                    foreach (ComponentGraphics.GraphicsLayer grp in GraphProps.Layers)
                        if (grp.Connectors != null && grp.Connectors.Length > 0)
                        {
                            prevlay.Add(grp.name, grp);
                            if (grp.name.StartsWith("CON"))
                                con_1org = grp.Connectors[0].Origin;
                        }
                    FTConnector fc1 = null;
                    FTConnector fc2 = null;
                    int index = 0;
                    // A new layer whose name matches an old one takes over the old connectors,
                    // `_f286e_` and `reference_y_before_move`, and those connectors are pointed
                    // back at the new layer. Matched names leave `prevlay`, so only layers that
                    // disappeared remain. `fc1` and `fc2` end up as the first two connectors of
                    // the last unmatched new layer that has connectors.
                    GraphProps.Layers = new ComponentGraphics.GraphicsLayer[layers.Count];
                    foreach (ComponentGraphics.GraphicsLayer grp in layers)
                    {
                        GraphProps.Layers[index++] = grp;
                        if (prevlay.ContainsKey(grp.name))
                        {
                            ComponentGraphics.GraphicsLayer grp2 = prevlay[grp.name];
                            grp.Connectors = grp2.Connectors;
                            grp._f286e_ = grp2._f286e_;
                            grp.reference_y_before_move = grp2.reference_y_before_move;

                            foreach (FTConnector con in grp2.Connectors)
                                con.layer = grp; // refresh members (especially reference_x)
                            prevlay.Remove(grp.name);
                        }
                        else if (grp.Connectors != null)
                        {
                            foreach (FTConnector con in grp.Connectors)
                                con.component = this;
                            fc1 = grp.Connectors[0];
                            if (grp.Connectors.Length > 1)
                                fc2 = grp.Connectors[1];
                        }
                    }
                    // For each layer that disappeared, its first connector hands designation,
                    // connection, line and `_f2b02_` to `fc1`, and its second hands them to `fc2`.
                    // The peer's back-link is also repointed, so the connection stays two-way. Any
                    // other connector, or one whose target is null, is disconnected and has its
                    // `_f2b02_` and text field taken out of groups and `circ_comps`.
                    if (remove_lost_connector_obects && prevlay.Count > 0)
                    {
                        foreach (ComponentGraphics.GraphicsLayer grp in prevlay.Values)
                            foreach (FTConnector con in grp.Connectors)
                                if (con == grp.Connectors[0] && fc1 != null)
                                {
                                    fc1.designation = con.designation;
                                    if (con.connection != null)
                                    {
                                        fc1.connection = con.connection;
                                        fc1.connection.connection = fc1;
                                        con.connection = null;
                                        if (con.line != null)
                                        {
                                            fc1.line = con.line;
                                            fc1.line.connector = fc1;
                                            con.line = null;
                                        }
                                    }
                                    if (con._f2b02_ != null)
                                    {
                                        fc1._f2b02_ = con._f2b02_;
                                        fc1._f2b02_.OwnerObject = fc1;
                                        con._f2b02_ = null;
                                    }
                                }
                                else if (grp.Connectors.Length > 1 && con == grp.Connectors[1] && fc2 != null)
                                {
                                    fc2.designation = con.designation;
                                    if (con.connection != null)
                                    {
                                        fc2.connection = con.connection;
                                        fc2.connection.connection = fc2;
                                        con.connection = null;
                                        if (con.line != null)
                                        {
                                            fc2.line = con.line;
                                            fc2.line.connector = fc2;
                                            con.line = null;
                                        }
                                    }
                                    if (con._f2b02_ != null)
                                    {
                                        fc2._f2b02_ = con._f2b02_;
                                        fc2._f2b02_.OwnerObject = fc2;
                                        con._f2b02_ = null;
                                    }
                                }
                                else
                                {
                                    // first remove line
                                    if (con.connection != null)
                                        con._f2b28_();
                                    if (con._f2b02_ != null)
                                    {
                                        if (con._f2b02_.GroupParent != null && con._f2b02_.GroupParent.GroupChildren.Contains(con._f2b02_))
                                            con._f2b02_.GroupParent.GroupChildren.Remove(con._f2b02_); 
                                        FTCircuit._f2162_(circ_comps, con._f2b02_);
                                    }
                                    FTComponent tf = null;
                                    if ((tf = con._f2b14_(circ_comps)) != null) // removes textfield from circuit
                                    {
                                        if (con.component.GroupParent != null && con.component.GroupParent.GroupChildren.Contains(tf))
                                            con.component.GroupParent.GroupChildren.Remove(tf); 
                                        FTCircuit._f2162_(circ_comps, tf);
                                    }
                                }
                    }
                    // also remove from groups
                    if (GroupParent != null && GroupParent.GroupChildren.Count < 2)
                    {
                        // A group left with fewer than two children is removed from the circuit,
                        // and this component is detached from it.
                        FTCircuit._f2162_(circ_comps, GroupParent);
                        GroupParent = null;
                        GraphProps._f2706_ = null;
                    }

                    // Origin, extent and their undo values are saved around `_f2748_` and written
                    // back. Any change it makes to these four is undone, while its other effects
                    // on the layers remain.
                    PointD bodyorg = GraphProps.origin;
                    SizeD bodymax = GraphProps.extent;
                    PointD rodorg = GraphProps.UndoOrigin;
                    SizeD rodext = GraphProps.UndoExtent;

                    GraphProps._f2748_(scale, true, false);

                    GraphProps.origin = bodyorg;
                    GraphProps.extent = bodymax;
                    GraphProps.UndoOrigin = rodorg;
                    GraphProps.UndoExtent = rodext;

                    // Connectors that existed before the rebuild get their snapshot positions
                    // back; new connectors keep theirs.
                    foreach (FTConnector con in this)
                        if (prev_conn_pos.ContainsKey(con))
                            con.GraphProps._f2af3_ = prev_conn_pos[con];

                    // re-nullify
                    double minx = 0;
                    // The bounding box starts at 0 on every side, so it always includes the
                    // origin. For example, layers spanning x 6 to 60 give a centre of 30, and
                    // every layer is then shifted left by 30.
                    double maxx = 0;
                    double miny = 0;
                    double maxy = 0;
                    double connectXOffs = 0;
                    foreach (ComponentGraphics.GraphicsLayer grp in GraphProps.Layers)
                    {
                        RectangleD re = grp.GetRealExtent();
                        if (re.X < minx) minx = re.X;
                        if ((re.X + re.Width) > maxx) maxx = re.X + re.Width;
                        if (re.Y < miny) miny = re.Y;
                        if ((re.Y + re.Height) > maxy) maxy = re.Y + re.Height;
                    }
                    double cx = (minx + maxx) / 2.0;
                    double cy = (miny + maxy) / 2.0;
                    foreach (ComponentGraphics.GraphicsLayer grp in GraphProps.Layers)
                    {
                        grp.reference_x -= cx;
                        grp.reference_y -= cy;
                        // The offset is how far the CON layer's first connector moved against its
                        // old origin. With several CON layers, the last one wins.
                        if (grp.name.StartsWith("CON") && grp.Connectors != null && grp.Connectors.Length > 0)
                            connectXOffs = grp.Connectors[0].Origin.X - con_1org.X;
                    }
                    // With no connector shift, the origin moves so that the new extent stays
                    // centred on the old box. For example, width 60 shrinking to 40 adds 10 to
                    // origin X. Otherwise the shift is also scaled by the saved `_f0_`, turned by
                    // the saved rotation through `RotateCoordinate` with 1 and with 0, and
                    // subtracted.
                    RectangleD actual = GraphProps.GetRealExtent();
                    if (FTCompare.IsZero(connectXOffs))
                        GraphProps.origin = new PointD(
                            GraphProps.origin.X + GraphProps.extent.Width / 2.0 - actual.Width / 2.0,
                            GraphProps.origin.Y + GraphProps.extent.Height / 2.0 - actual.Height / 2.0);
                    else
                    {
                        // kell egy origin eltolás
                        double xoffs = RotateCoordinate(1, oldr, (connectXOffs) * oldzoom, 0.0);
                        double yoffs = RotateCoordinate(0, oldr, (connectXOffs) * oldzoom, 0.0);
                        GraphProps.origin = new PointD(
                            GraphProps.origin.X - xoffs + GraphProps.extent.Width / 2.0 - actual.Width / 2.0,
                            GraphProps.origin.Y - yoffs + GraphProps.extent.Height / 2.0 - actual.Height / 2.0);
                    }
                    GraphProps.extent = new SizeD(actual.Width, actual.Height);
                    // refresh connectors orgs - connectors could be moved if CON1 group is moved
                    foreach (FTConnector con in this)
                        if (con._f2b05_)
                        {
                            // Flags set at the start are cleared here; `_f2afd_` runs only for
                            // connectors that are visible.
                            con._f2b05_ = false;
                            if (con.GraphProps.visible)
                                con._f2afd_(circ_comps._f1dc5_, false);
                        }
                }
            }
            catch { }
            GraphProps.rotation = oldr;
            GraphProps._f0_ = oldzoom;
            GraphProps._f1_ = oldzoom_ver;
        }

        /// <summary>
        /// Clones the first layer of `lc`, moves it right by `x`, appends it and returns the clone
        /// for further adjustment.
        /// </summary>
        private ComponentGraphics.GraphicsLayer _f86c_(List<ComponentGraphics.GraphicsLayer> layers, FTComponent lc, double x)
        {
            ComponentGraphics.GraphicsLayer grp = lc.GraphProps.Layers[0].Clone(true, true);
            grp.reference_x += x;
            layers.Add(grp);
            return grp;
        }
        // récszélesség visszaad
        private static void _f86d_(FTComponent body, List<ComponentGraphics.GraphicsLayer> layers, ref double x, ref int count)
        {
            // Appends a clone of the body's first layer at `x`, counts it, and advances `x` by its
            // real width. For example, x = 6 and width 12 leave x = 18 for the next piece.
            ComponentGraphics.GraphicsLayer grp = body.GraphProps.Layers[0].Clone(true, true);
            grp.reference_x += x;
            RectangleD re = grp.GetRealExtent();
            layers.Add(grp);
            count++;
            x += re.Width;
        }

        /// <summary>
        /// Returns true only when the first layer name starts with "AMAN" in any case and ends in
        /// the digit 2, 4, 6 or 8. A null argument gives false, and a missing layer array is caught
        /// and also gives false.
        /// </summary>
        public static bool _f2995_(FTComponent act)
        {
            try
            {
                if (act != null)
                {
                    string name = act.GraphProps.Layers[0].name;
                    // aman.c.2 = aman Compact2
                    if (name.ToUpper().StartsWith("AMAN"))
                        if (name.EndsWith("2") || name.EndsWith("4") || name.EndsWith("6") || name.EndsWith("8"))
                            return true;
                }
            }
            catch { }
            return false;
        }
        // -1 = negativ, 1 = pozitív, 0 = nem mozgatható elem
        private static int _f2996_(FTComponent act)
        {
            // The prefix test ignores case, but the suffix test does not, so a name ending in
            // capital "A" or "B" returns 0. A missing or empty layer array throws inside the try
            // and also returns 0.
            try
            {
                if (act != null)
                {
                    string name = act.GraphProps.Layers[0].name;
                    // amech.compact.a = amech bal oldali
                    if (name.ToUpper().StartsWith("AMECH") && name.EndsWith("a"))
                        return 1;
                    // amech.compact.b = amech jobb oldali
                    if (name.ToUpper().StartsWith("AMECH") && name.EndsWith("b"))
                        return -1;
                }
            }
            catch { }
            return 0;
        }
    }
}
