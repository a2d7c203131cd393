/*
 * Rebuilds a valve component's graphics from named symbol pieces, keeping its connectors and
 * whatever is attached to them. Layers of a template component, chosen from SharedResources by
 * _f2a2e_, are each cloned into a single-layer component. Those pieces and the caller's selected
 * actuators are appended in order to one layer list: the left actuator stack, up to four body
 * pieces, then the right actuator stack, with a running x offset. That list replaces
 * GraphProps.Layers. Connectors of layers that disappear are handed to matching new actuator
 * connectors or detached. The graphics are then rescaled and recentred, and rotation and both
 * scale fields are restored at the end.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace GalriVia
{
    /// <summary>
    /// Represents active component in fluid circuit
    /// </summary>
    public partial class FTComponent : FTObject, IEnumerable
    {
        /// <summary>
        /// The valve rebuild (_f859_) lays the actuators out with the alternative graphics: the
        /// spring variants SPLT/SPLS and SPRT/SPRS and the narrowed, stacked actuators. Off, the
        /// actuators are stacked in slots (ExamineActuatorAdj).
        /// </summary>
        public static bool new_shape_alt_graph = false;

        /// <summary>
        /// Examines whether component is composed of one or several pieces
        /// </summary>
        public void _f859_(FTCircuit.ComponentList<FTComponent> circ_comps, int pins, bool remove_lost_connector_obects, bool _gen_left_pilot_, bool _gen_right_pilot_, bool _gen_add_left_pilot_, bool _gen_add_right_pilot_, bool _gen_left_ex_up_, bool _gen_right_ex_up_, bool _gen_ex_dn_, bool _is_left_spring_connected_, bool _is_right_spring_connected_, bool graph_movement_left, bool graph_movement_right, bool add_first_dprc, bool add_second_dprc, bool add_third_dprc, bool add_fourth_dprc, FTComponent symLeftManualAct_selected_comp, FTComponent symRightManualAct_selected_comp, FTComponent symLeftElPneuAct_selected_comp, FTComponent symRightElPneuAct_selected_comp, FTComponent symLeftMechAct_selected_comp, FTComponent symRightMechAct_selected_comp, FTComponent symBody1_selected_comp, FTComponent symBody2_selected_comp, FTComponent symBody3_selected_comp, FTComponent symBody4_selected_comp)
        {
            // Read once, so the left side and the right side always use the same layout even if
            // the static flag changes while this runs.
            bool new_sx = new_shape_alt_graph;
            // The template whose named layers (CONn, SPLB, PLTL, EXTL1, DOMR2 …) supply every
            // generated piece below.
            FTComponent new_mirr = (_f2a2e_ ? SharedResources._f2536_ : SharedResources._f2535_);
            // Rotation and the two scale fields are saved here and reset just below, so every
            // extent is measured unrotated and at unit scale. They are put back after the
            // try/catch, so the restore runs whether or not an exception occurred.
            double orig_rotation = GraphProps.rotation;
            double orig_hscale = GraphProps._f0_;
            double orig_vscale = GraphProps._f1_;
            // Ratio between this component's connector layer and the template's. It stays 1.0 when
            // this component has no matching CON layer.
            double psc = 1.0;
            GraphProps.rotation = 0.0;
            GraphProps._f0_ = (GraphProps._f1_ = 1.0);
            // Any exception thrown inside is swallowed by the empty catch, and control then
            // continues to the restore of rotation and scales.
            try
            {
                // Snapshot of each connector's _f2af3_ value, written back after the _f2748_ call
                // further down so that call does not change it.
                Dictionary<FTConnector, PointD> connections = new Dictionary<FTConnector, PointD>();
                foreach (FTConnector comp_conn in this)
                {
                    // For flagged connectors, _f2aff_ is called and the flag is set again, so it
                    // survives that call. It is cleared and acted on at the end of the rebuild.
                    if (comp_conn._f2b05_)
                    {
                        comp_conn._f2aff_();
                        comp_conn._f2b05_ = true;
                    }
                    // Dictionary.Add throws on a repeated key, so each connector must be
                    // enumerated only once.
                    connections.Add(comp_conn, comp_conn.GraphProps._f2af3_);
                }
                // Extent of the template's connector layer for this pin count, for example "CON5"
                // when pins is 5. If no layer has that name, the rectangle keeps its default
                // value.
                RectangleD new_main_connector_extent = new RectangleD();
                foreach (ComponentGraphics.GraphicsLayer geometry_layer in new_mirr.GraphProps.Layers)
                {
                    if (geometry_layer.name.Equals("CON" + pins.ToString()))
                    {
                        new_main_connector_extent = geometry_layer.GetRealExtent();
                        break;
                    }
                }

                foreach (ComponentGraphics.GraphicsLayer geometry_layer in GraphProps.Layers)
                {
                    if (geometry_layer.name.Equals("CON" + pins.ToString()))
                    {
                        // Height ratio of the current connector layer to the template's. For
                        // example, 48 / 24 gives psc 2, which is later passed to _f2748_ so the
                        // rebuilt pieces match the component's present size.
                        psc = geometry_layer.GetRealExtent().Height / new_main_connector_extent.Height;
                        break;
                    }
                }

                // Horizontal and vertical layout steps. Actuators are shifted by 3/4 of _d_ (18)
                // sideways and by dy/2 (12) vertically.
                double _d_ = 24.0;
                double dy = 24.0;

                FTComponent comp_left = null;
                FTComponent comp_left2 = null;
                FTComponent comp_left3 = null;
                FTComponent comp_right = null;
                FTComponent comp_right2 = null;
                FTComponent comp_right3 = null;
                FTComponent comp_manual = null;
                FTComponent comp_eletr = null;
                FTComponent comp_ext_left1 = null;
                FTComponent comp_ext_left2 = null;
                FTComponent comp_ext_left3 = null;
                FTComponent comp_ext_right1 = null;
                FTComponent comp_ext_right2 = null;
                FTComponent comp_ext_right3 = null;
                FTComponent comp_ext_eletr1 = null;
                FTComponent comp_ext_eletr2 = null;
                FTComponent comp_ext_supp_left = null;
                FTComponent comp_ext_supp_right = null;
                FTComponent comp_dom_left = null;
                FTComponent comp_dom_right = null;
                FTComponent comp_conn_cyl = null;

                // Every template layer becomes its own one-layer component, with its reference
                // point zeroed and its extent set to the layer's real extent. The pieces can then
                // be placed relative to final_x.
                foreach (ComponentGraphics.GraphicsLayer geometry_layer in new_mirr.GraphProps.Layers)
                {
                    FTComponent new_menu_comp = new FTComponent(FTObject.ObjectType.Component);
                    new_menu_comp.GraphProps.Layers = new ComponentGraphics.GraphicsLayer[1];
                    ComponentGraphics.GraphicsLayer layer_copy = geometry_layer.Clone(true, true);
                    new_menu_comp.GraphProps.Layers[0] = layer_copy;
                    layer_copy.reference_y = (layer_copy.reference_x = 0.0);
                    RectangleD geometry_extent = layer_copy.GetRealExtent();
                    new_menu_comp.GraphProps.extent = new SizeD(geometry_extent.Width, geometry_extent.Height);
                    // Kept separate from the chain below, so the CON layer is stored whatever else
                    // its name matches.
                    if (geometry_layer.name.Equals("CON" + pins.ToString()))
                        comp_conn_cyl = new_menu_comp;
                    // At most one role per layer. A later layer with the same role overwrites an
                    // earlier one. PLTL and PPLTL both fill comp_manual (left side), and PLTR and
                    // PPLTR both fill comp_eletr (right side), each gated by its flag. DOML1/DOMR1
                    // are chosen when the spring flag of that side is set, DOML2/DOMR2 when it is
                    // clear, and both need _gen_ex_dn_.
                    if (geometry_layer.name.Equals("SPLB")) comp_left = new_menu_comp;
                    else if (geometry_layer.name.Equals("SPRB")) comp_right = new_menu_comp;
                    else if (geometry_layer.name.Equals("SPLT")) comp_left2 = new_menu_comp;
                    else if (geometry_layer.name.Equals("SPRT")) comp_right2 = new_menu_comp;
                    else if (geometry_layer.name.Equals("SPLS")) comp_left3 = new_menu_comp;
                    else if (geometry_layer.name.Equals("SPRS")) comp_right3 = new_menu_comp;
                    else if (geometry_layer.name.Equals("PLTL") && _gen_left_pilot_ != false) comp_manual = new_menu_comp;
                    else if (geometry_layer.name.Equals("PLTR") && _gen_right_pilot_ != false) comp_eletr = new_menu_comp;
                    else if (geometry_layer.name.Equals("PPLTL") && _gen_add_left_pilot_ != false) comp_manual = new_menu_comp;
                    else if (geometry_layer.name.Equals("PPLTR") && _gen_add_right_pilot_ != false) comp_eletr = new_menu_comp;
                    else if (geometry_layer.name.Equals("EXTL1")) comp_ext_left1 = new_menu_comp;
                    else if (geometry_layer.name.Equals("EXTL2")) comp_ext_left2 = new_menu_comp;
                    else if (geometry_layer.name.Equals("EXTL3")) comp_ext_left3 = new_menu_comp;
                    else if (geometry_layer.name.Equals("EXTR1")) comp_ext_right1 = new_menu_comp;
                    else if (geometry_layer.name.Equals("EXTR2")) comp_ext_right2 = new_menu_comp;
                    else if (geometry_layer.name.Equals("EXTR3")) comp_ext_right3 = new_menu_comp;
                    else if (geometry_layer.name.Equals("EXTV1")) comp_ext_eletr1 = new_menu_comp;
                    else if (geometry_layer.name.Equals("EXTV2")) comp_ext_eletr2 = new_menu_comp;
                    else if (geometry_layer.name.Equals("EXTSUPL") && _gen_left_ex_up_ != false) comp_ext_supp_left = new_menu_comp;
                    else if (geometry_layer.name.Equals("EXTSUPR") && _gen_right_ex_up_ != false) comp_ext_supp_right = new_menu_comp;
                    else if (geometry_layer.name.Equals("DOML1") && _gen_ex_dn_ != false && _is_left_spring_connected_ != false)
                        comp_dom_left = new_menu_comp;
                    else if (geometry_layer.name.Equals("DOML2") && _gen_ex_dn_ != false && _is_left_spring_connected_ == false)
                        comp_dom_left = new_menu_comp;
                    else if (geometry_layer.name.Equals("DOMR1") && _gen_ex_dn_ != false && _is_right_spring_connected_ != false)
                        comp_dom_right = new_menu_comp;
                    else if (geometry_layer.name.Equals("DOMR2"))
                    {
                        if (_gen_ex_dn_ != false && _is_right_spring_connected_ == false)
                            comp_dom_right = new_menu_comp;
                    }
                }

                // Caller-selected actuator symbols. A null value means that side has no actuator
                // of that kind.
                FTComponent pilotL = symLeftManualAct_selected_comp;
                FTComponent pilotR = symRightManualAct_selected_comp;
                FTComponent actL_elpneu = symLeftElPneuAct_selected_comp;
                FTComponent actR_elpneu = symRightElPneuAct_selected_comp;
                FTComponent actL_mech = symLeftMechAct_selected_comp;
                FTComponent actR_mech = symRightMechAct_selected_comp;

                int left_el_y_pos;
                int left_spring_y_pos;
                int left_mech_y_pos;
                int left_man_y_pos;
                int left_el_x_pos;
                int left_mech_x_pos;
                int left_man_x_pos;
                double left_mech_xy_scal;
                double left_man_xy_scal;

                // The pilot layer comp_manual goes to ExamineActuator's pilot parameter, and
                // pilotL goes to its act_man parameter.
                ExamineActuator(graph_movement_left, comp_manual, pilotL, actL_elpneu, actL_mech, out left_el_y_pos, out left_spring_y_pos, out left_mech_y_pos, out left_man_y_pos, out left_el_x_pos, out left_mech_x_pos, out left_man_x_pos, out left_mech_xy_scal, out left_man_xy_scal);

                int right_el_y_pos;
                int right_spring_y_pos;
                int right_mech_y_pos;
                int right_man_y_pos;
                int right_el_x_pos;
                int right_mech_x_pos;
                int right_man_x_pos;
                double right_mech_xy_scal;
                double right_man_xy_scal;

                // Right-side counterpart. Here comp_eletr takes the pilot parameter and pilotR the
                // act_man parameter.
                ExamineActuator(graph_movement_right, comp_eletr, pilotR, actR_elpneu, actR_mech, out right_el_y_pos, out right_spring_y_pos, out right_mech_y_pos, out right_man_y_pos, out right_el_x_pos, out right_mech_x_pos, out right_man_x_pos, out right_mech_xy_scal, out right_man_xy_scal);

                FTComponent body1 = symBody1_selected_comp;
                FTComponent body2 = symBody2_selected_comp;
                FTComponent body3 = symBody3_selected_comp;
                FTComponent body4 = symBody4_selected_comp;

                FTComponent spring_left = null;
                FTComponent spring_right = null;

                // The spring is SPLB by default. In the alternative layout it becomes SPLT when an
                // el-pneu actuator or pilot layer is present, and SPLS when a manual actuator,
                // mechanical actuator or DOML piece is present. SPLS wins when both conditions
                // hold, for example when actL_elpneu and actL_mech are both set. With
                // graph_movement_left off there is no spring.
                if (graph_movement_left)
                {
                    spring_left = comp_left;
                    if (new_sx)
                    {
                        if (actL_elpneu != null || comp_manual != null)
                            spring_left = comp_left2;
                        if (pilotL != null || actL_mech != null || comp_dom_left != null)
                            spring_left = comp_left3;
                    }
                }
                // Mirrors the left choice with SPRB, SPRT and SPRS.
                if (graph_movement_right)
                {
                    spring_right = comp_right;
                    if (new_sx)
                    {
                        if (actR_elpneu != null || comp_eletr != null)
                            spring_right = comp_right2;
                        if (pilotR != null || actR_mech != null || comp_dom_right != null)
                            spring_right = comp_right3;
                    }
                }

                // The "pilotL" value is 0 for none, 1 for the pilot, or 3 for the additional pilot
                // (only when the pilot flag is off), plus 1 for the exhaust-up flag. Pilot with
                // exhaust up gives 2, and additional pilot with exhaust up gives 4.
                int extsup_y = 0;
                if (_gen_left_pilot_) extsup_y = 1;
                else if (_gen_add_left_pilot_) extsup_y = 3;
                if (_gen_left_ex_up_) extsup_y++;
                _c1aa_.Verify(_f261a_.SetParameter("pilotL", extsup_y) != null);

                // The same encoding is used for the right side, stored as "pilotR".
                int extsup_y_2 = 0;
                if (_gen_right_pilot_) extsup_y_2 = 1;
                else if (_gen_add_right_pilot_) extsup_y_2 = 3;
                if (_gen_right_ex_up_) extsup_y_2++;
                _c1aa_.Verify(_f261a_.SetParameter("pilotR", extsup_y_2) != null);

                // A spring parameter is true only when that side has a spring and _f2995_ is false
                // for both manual actuators.
                _c1aa_.Verify(_f261a_.SetParameter("springL", spring_left != null && !_f2995_(pilotL) && !_f2995_(pilotR)) != null);
                _c1aa_.Verify(_f261a_.SetParameter("springR", spring_right != null && !_f2995_(pilotL) && !_f2995_(pilotR)) != null);
                // Unlike the parameters above, these results are not passed to _c1aa_.Verify.
                _f261a_.SetParameter("dirL", _f2996_(actL_mech));
                _f261a_.SetParameter("dirR", _f2996_(actR_mech));
                // aFL depends on the right-side spring flag and aFR on the left-side one. Each is
                // 5 when _gen_ex_dn_ and that flag are both set, otherwise 10.
                _f261a_.SetParameter("aFL", _gen_ex_dn_ && _is_right_spring_connected_ ? 5 : 10);
                _f261a_.SetParameter("aFR", _gen_ex_dn_ && _is_left_spring_connected_ ? 5 : 10);

                // Collects the rebuilt layers in left-to-right order. final_x is the running x
                // position, passed by ref to _f86d_ for each body, so every later piece is placed
                // after the previous ones.
                List<ComponentGraphics.GraphicsLayer> final_component_layers = new List<ComponentGraphics.GraphicsLayer>();
                double final_x = 0.0;

                // Connectors found by medium on the new actuator layers. Left-side ones have no
                // suffix and right-side ones end in _r. They take over attachments from connectors
                // whose layers disappear.
                FTConnector outcon_mech = null;
                FTConnector outcon_el = null;
                FTConnector outcon_pneu = null;
                FTConnector outcon_hyd = null;
                FTConnector outcon_mech_r = null;
                FTConnector outcon_el_r = null;
                FTConnector outcon_pneu_r = null;
                FTConnector outcon_hyd_r = null;

                // Stacked layout, with dir −1 for the left side.
                if (!new_sx)
                    ExamineActuatorAdj(-1.0, _d_, dy, comp_manual, comp_ext_left3, comp_ext_eletr1, comp_ext_eletr2, comp_ext_supp_left, comp_dom_left, pilotL, actL_elpneu, actL_mech, left_el_y_pos, left_spring_y_pos, left_mech_y_pos, left_man_y_pos, left_el_x_pos, left_mech_x_pos, left_man_x_pos, left_mech_xy_scal, left_man_xy_scal, spring_left, final_component_layers, ref final_x, ref outcon_mech, ref outcon_el, ref outcon_pneu, ref outcon_hyd);
                else
                {
                    // expd_left is set when an actuator ends up left of x 0, and expd_left2 when
                    // it ends up left of −24. Either one adds an extension piece.
                    bool expd_left = false;
                    bool expd_left2 = false;
                    if (actL_mech != null)
                    {
                        // Left pieces are cloned and appended directly rather than placed through
                        // _f86c_ at final_x.
                        ComponentGraphics.GraphicsLayer comp_mech_m1_comp = actL_mech.GraphProps.Layers[0].Clone(true, true);
                        final_component_layers.Add(comp_mech_m1_comp);
                        outcon_mech = comp_mech_m1_comp._f289d_(FTObject.MediumType.Mechanical);
                        // When the mechanical actuator shares the side with a manual or el-pneu
                        // one, it is drawn at 0.7, raised 12, and moved 18 left if a spring is
                        // present but no pilot layer. For example, with a spring, a pilot and an
                        // el-pneu actuator, starting at x 0, it moves to −18 and then −36, which
                        // is below −24, so EXTL2 is added.
                        if (pilotL != null || actL_elpneu != null)
                        {
                            comp_mech_m1_comp._f0_ = 0.7;
                            comp_mech_m1_comp.reference_y -= dy / 2.0;
                            if (spring_left != null && comp_manual == null)
                                comp_mech_m1_comp.reference_x -= _d_ * 3.0 / 4.0;
                        }
                        if (pilotL != null && actL_elpneu != null)
                            comp_mech_m1_comp.reference_x -= _d_ * 3.0 / 4.0;
                        if (comp_manual != null)
                            comp_mech_m1_comp.reference_x -= _d_ * 3.0 / 4.0;
                        if (comp_mech_m1_comp.reference_x < 0.0)
                            expd_left = true;
                        if (comp_mech_m1_comp.reference_x < (0.0 - _d_))
                            expd_left2 = true;
                    }
                    if (pilotL != null)
                    {
                        // The manual actuator follows the same rules. It is offset only by the
                        // el-pneu actuator and the pilot layer, not by the mechanical one.
                        ComponentGraphics.GraphicsLayer comp_left_m1_comp = pilotL.GraphProps.Layers[0].Clone(true, true);
                        final_component_layers.Add(comp_left_m1_comp);
                        if (actL_elpneu != null)
                        {
                            comp_left_m1_comp._f0_ = 0.7;
                            comp_left_m1_comp.reference_y -= dy / 2.0;
                            if (spring_left != null && comp_manual == null)
                                comp_left_m1_comp.reference_x -= _d_ * 3.0 / 4.0;
                        }
                        if (comp_manual != null)
                            comp_left_m1_comp.reference_x -= _d_ * 3.0 / 4.0;
                        if (comp_left_m1_comp.reference_x < 0.0)
                            expd_left = true;
                        if (comp_left_m1_comp.reference_x < (0.0 - _d_))
                            expd_left2 = true;
                    }
                    // EXTL2 or EXTL1 must exist in the template when required. Otherwise a null
                    // dereference aborts the rebuild through the catch.
                    if (expd_left2)
                        final_component_layers.Add(comp_ext_left2.GraphProps.Layers[0].Clone(true, true));
                    else if (expd_left)
                        final_component_layers.Add(comp_ext_left1.GraphProps.Layers[0].Clone(true, true));
                    if (actL_elpneu != null)
                    {
                        // The el-pneu clone supplies the left electric, pneumatic and hydraulic
                        // connectors. It moves 18 left when the pilot layer is also present.
                        ComponentGraphics.GraphicsLayer comp_el_m1 = actL_elpneu.GraphProps.Layers[0].Clone(true, true);
                        final_component_layers.Add(comp_el_m1);
                        outcon_el = comp_el_m1._f289d_(FTObject.MediumType.Electric);
                        outcon_pneu = comp_el_m1._f289d_(FTObject.MediumType.Pneumatic);
                        outcon_hyd = comp_el_m1._f289d_(FTObject.MediumType.Hydraulic);
                        if (comp_manual != null)
                            comp_el_m1.reference_x -= _d_ * 3.0 / 4.0;
                    }
                    if (comp_manual != null)
                        final_component_layers.Add(comp_manual.GraphProps.Layers[0].Clone(true, true));
                    if (comp_ext_supp_left != null)
                        final_component_layers.Add(comp_ext_supp_left.GraphProps.Layers[0].Clone(true, true));
                    if (spring_left != null)
                        final_component_layers.Add(spring_left.GraphProps.Layers[0].Clone(true, true));
                    // The EXTL3 extension is added only when a spring precedes the DOML piece. The
                    // throwaway counter ll keeps the body counter i untouched, while final_x still
                    // advances.
                    if (comp_dom_left != null)
                    {
                        if (spring_left != null)
                            final_component_layers.Add(comp_ext_left3.GraphProps.Layers[0].Clone(true, true));
                        int ll = 0;
                        _f86d_(comp_dom_left, final_component_layers, ref final_x, ref ll);
                    }
                }

                // A body counter shared by all four bodies through _f86d_.
                int i = 0;
                if (body1 != null)
                {
                    // Each add_*_dprc flag inserts the CONn piece at the current final_x ahead of
                    // its body.
                    if (add_first_dprc)
                        _f86c_(final_component_layers, comp_conn_cyl, final_x);
                    _f86d_(body1, final_component_layers, ref final_x, ref i);
                }

                if (body2 != null)
                {
                    if (add_second_dprc)
                        _f86c_(final_component_layers, comp_conn_cyl, final_x);
                    _f86d_(body2, final_component_layers, ref final_x, ref i);
                }

                if (body3 != null)
                {
                    if (add_third_dprc)
                        _f86c_(final_component_layers, comp_conn_cyl, final_x);
                    _f86d_(body3, final_component_layers, ref final_x, ref i);
                }

                if (body4 != null)
                {
                    if (add_fourth_dprc)
                        _f86c_(final_component_layers, comp_conn_cyl, final_x);
                    _f86d_(body4, final_component_layers, ref final_x, ref i);
                }

                // Stacked layout, with dir +1 for the right side, placed after the bodies.
                if (!new_sx)
                    ExamineActuatorAdj(1.0, _d_, dy, comp_eletr, comp_ext_right3, comp_ext_eletr1, comp_ext_eletr2, comp_ext_supp_right, comp_dom_right, pilotR, actR_elpneu, actR_mech, right_el_y_pos, right_spring_y_pos, right_mech_y_pos, right_man_y_pos, right_el_x_pos, right_mech_x_pos, right_man_x_pos, right_mech_xy_scal, right_man_xy_scal, spring_right, final_component_layers, ref final_x, ref outcon_mech_r, ref outcon_el_r, ref outcon_pneu_r, ref outcon_hyd_r);
                else
                {
                    // In the right alternative layout, shifts go right and pieces are placed
                    // through _f86c_ at final_x. The DOMR piece comes first here, whereas on the
                    // left it comes last, so in both lists it sits next to the bodies.
                    bool expd_right = false;
                    bool expd_right2 = false;
                    if (comp_dom_right != null)
                    {
                        if (spring_right != null)
                            _f86c_(final_component_layers, comp_ext_right3, final_x);
                        int l = 0;
                        _f86d_(comp_dom_right, final_component_layers, ref final_x, ref l);
                    }

                    if (actR_mech != null)
                    {
                        ComponentGraphics.GraphicsLayer comp_mech_m2 = _f86c_(final_component_layers, actR_mech, final_x);
                        outcon_mech_r = comp_mech_m2._f289d_(FTObject.MediumType.Mechanical);
                        if (pilotR != null || actR_elpneu != null)
                        {
                            comp_mech_m2._f0_ = 0.7;
                            comp_mech_m2.reference_y -= dy / 2.0;
                            if (spring_right != null && comp_eletr == null)
                                comp_mech_m2.reference_x += _d_ * 3.0 / 4.0;
                        }
                        if (pilotR != null && actR_elpneu != null)
                            comp_mech_m2.reference_x += _d_ * 3.0 / 4.0;
                        if (comp_eletr != null)
                            comp_mech_m2.reference_x += _d_ * 3.0 / 4.0;
                        // Expansion is measured from final_x. For example, with final_x 100 and a
                        // mechanical actuator at 136, 36 is more than 24, so EXTR2 is chosen.
                        if (comp_mech_m2.reference_x - final_x > 0.0)
                            expd_right = true;
                        if (comp_mech_m2.reference_x - final_x > _d_)
                            expd_right2 = true;
                    }

                    if (pilotR != null)
                    {
                        ComponentGraphics.GraphicsLayer comp_manual_m2 = _f86c_(final_component_layers, pilotR, final_x);
                        if (actR_elpneu != null)
                        {
                            comp_manual_m2._f0_ = 0.7;
                            comp_manual_m2.reference_y -= dy / 2.0;
                            if (spring_right != null && comp_eletr == null)
                                comp_manual_m2.reference_x += _d_ * 3.0 / 4.0;
                        }
                        if (comp_eletr != null)
                            comp_manual_m2.reference_x += _d_ * 3.0 / 4.0;
                        if (comp_manual_m2.reference_x - final_x > 0.0)
                            expd_right = true;
                        if (comp_manual_m2.reference_x - final_x > _d_)
                            expd_right2 = true;
                    }
                    if (expd_right2)
                        _f86c_(final_component_layers, comp_ext_right2, final_x);
                    else if (expd_right)
                        _f86c_(final_component_layers, comp_ext_right1, final_x);
                    // The el-pneu clone supplies the right-side connectors. It moves 18 right when
                    // the pilot layer is present.
                    if (actR_elpneu != null)
                    {
                        ComponentGraphics.GraphicsLayer comp_el_m2 = _f86c_(final_component_layers, actR_elpneu, final_x);
                        outcon_el_r = comp_el_m2._f289d_(FTObject.MediumType.Electric);
                        outcon_pneu_r = comp_el_m2._f289d_(FTObject.MediumType.Pneumatic);
                        outcon_hyd_r = comp_el_m2._f289d_(FTObject.MediumType.Hydraulic);
                        if (comp_eletr != null)
                            comp_el_m2.reference_x += _d_ * 3.0 / 4.0;
                    }
                    if (comp_eletr != null)
                        _f86c_(final_component_layers, comp_eletr, final_x);
                    if (comp_ext_supp_right != null)
                        _f86c_(final_component_layers, comp_ext_supp_right, final_x);

                    if (spring_right != null)
                        _f86c_(final_component_layers, spring_right, final_x);
                }

                // With no collected layers, the graphics are left unchanged and only rotation and
                // scales are restored.
                if (final_component_layers.Count > 0)
                {
                    PointD temp_part_origin = new PointD();
                    // Only layers with connectors are indexed by name, and a repeated name makes
                    // Add throw. temp_part_origin ends up as the first connector origin of the
                    // last such CON layer.
                    Dictionary<string, ComponentGraphics.GraphicsLayer> old_layers = new Dictionary<string, ComponentGraphics.GraphicsLayer>();
                    Dictionary<long, PointD> old_connections = new Dictionary<long, PointD>();
                    foreach (ComponentGraphics.GraphicsLayer layer in GraphProps.Layers)
                    {
                        if (layer.Connectors != null && layer.Connectors.Length > 0)
                        {
                            old_layers.Add(layer.name, layer);
                            if (layer.name.StartsWith("CON"))
                                temp_part_origin = layer.Connectors[0].Origin;
                            foreach (FTConnector pt in layer.Connectors)
                                old_connections.Add(pt.ID, pt.Origin);
                        }
                    }
                    int pos = 0;
                    // A new layer with the same name as an old one adopts that layer's _f286e_,
                    // reference_y_before_move and Connectors array. Existing connector objects and
                    // their links therefore carry over. Matched names are removed from old_layers,
                    // so the entries left over are layers that vanished.
                    GraphProps.Layers = new ComponentGraphics.GraphicsLayer[final_component_layers.Count];
                    foreach (ComponentGraphics.GraphicsLayer layer in final_component_layers)
                    {
                        GraphProps.Layers[pos++] = layer;
                        if (old_layers.ContainsKey(layer.name))
                        {
                            ComponentGraphics.GraphicsLayer old_layer = old_layers[layer.name];
                            layer._f286e_ = old_layer._f286e_;
                            layer.reference_y_before_move = old_layer.reference_y_before_move;
                            layer.Connectors = old_layer.Connectors;
                            old_layers.Remove(layer.name);
                        }
                        else if (layer.Connectors != null)
                        {
                            foreach (FTConnector pt in layer.Connectors)
                                pt.component = this;
                        }
                    }
                    // Connectors of vanished layers are handled only when the caller asks for it.
                    if (remove_lost_connector_obects && old_layers.Count > 0)
                    {
                        foreach (ComponentGraphics.GraphicsLayer layer in old_layers.Values)
                        {
                            foreach (FTConnector pt in layer.Connectors)
                            {
                                if (pt._f1d51_ == FTObject.MediumType.Pneumatic || pt._f1d51_ == FTObject.MediumType.Hydraulic)
                                {
                                    // A layer name ending in "R", in any letter case, selects the
                                    // right-side connector. A transfer happens only if that
                                    // connector exists and GetSide matches.
                                    FTConnector out_pneu2 = layer.name.ToUpper().EndsWith("R") ? outcon_pneu_r : outcon_pneu;
                                    FTConnector out_hyd2 = layer.name.ToUpper().EndsWith("R") ? outcon_hyd_r : outcon_hyd;
                                    FTConnector out_pneuhyd2 = pt._f1d51_ == FTObject.MediumType.Pneumatic ? out_pneu2 : out_hyd2;
                                    if (out_pneuhyd2 != null && out_pneuhyd2.GetSide() == pt.GetSide())
                                    {
                                        // The new connector takes over the designation, the
                                        // two-way connection, any line, and the _f2b02_ object
                                        // with its owner reassigned. _f2b39_ receives the position
                                        // difference between the old and new connectors.
                                        out_pneuhyd2.designation = pt.designation;
                                        if (pt.connection != null)
                                        {
                                            out_pneuhyd2.connection = pt.connection;
                                            out_pneuhyd2.connection.connection = out_pneuhyd2;
                                            pt.connection = null;
                                            if (pt.line != null)
                                            {
                                                out_pneuhyd2.line = pt.line;
                                                out_pneuhyd2.line.connector = out_pneuhyd2;
                                                pt.line = null;
                                                out_pneuhyd2._f2b39_(out_pneuhyd2, out_pneuhyd2.GraphProps._f2af3_.X - pt.GraphProps._f2af3_.X, out_pneuhyd2.GraphProps._f2af3_.Y - pt.GraphProps._f2af3_.Y);
                                            }
                                            else
                                                out_pneuhyd2.connection._f2b39_(out_pneuhyd2, out_pneuhyd2.GraphProps._f2af3_.X - pt.GraphProps._f2af3_.X, out_pneuhyd2.GraphProps._f2af3_.Y - pt.GraphProps._f2af3_.Y);
                                        }
                                        if (pt._f2b02_ != null)
                                        {
                                            out_pneuhyd2._f2b02_ = pt._f2b02_;
                                            out_pneuhyd2._f2b02_.OwnerObject = out_pneuhyd2;
                                            pt._f2b02_ = null;
                                        }
                                    }
                                    else
                                    {
                                        // With no matching new connector, the old connector's
                                        // attachments are detached. Its _f2b02_ object and its
                                        // line are removed from their group and from circ_comps.
                                        if (pt.connection != null)
                                            pt._f2b28_();
                                        if (pt._f2b02_ != null)
                                        {
                                            if (pt._f2b02_.GroupParent != null && pt._f2b02_.GroupParent.GroupChildren.Contains(pt._f2b02_))
                                                pt._f2b02_.GroupParent.GroupChildren.Remove(pt._f2b02_);
                                            FTCircuit._f2162_(circ_comps, pt._f2b02_);
                                        }
                                        FTComponent line = pt._f2b14_(circ_comps);
                                        if (line != null)
                                        {
                                            if (pt.component.GroupParent != null && pt.component.GroupParent.GroupChildren.Contains(line))
                                                pt.component.GroupParent.GroupChildren.Remove(line);
                                            FTCircuit._f2162_(circ_comps, line);
                                        }
                                    }
                                }
                                else if (pt._f1d51_ == FTObject.MediumType.Mechanical || pt._f1d51_ == FTObject.MediumType.Electric)
                                {
                                    // The mechanical side is picked by "MECHR" anywhere in the
                                    // name, while the electric side uses a trailing "R". Only the
                                    // designation and the _f2b02_ object move over.
                                    FTConnector out_mech2 = layer.name.ToUpper().Contains("MECHR") ? outcon_mech_r : outcon_mech;
                                    FTConnector out_el2 = layer.name.ToUpper().EndsWith("R") ? outcon_el_r : outcon_el;
                                    FTConnector out_mechel2 = pt._f1d51_ == FTObject.MediumType.Mechanical ? out_mech2 : out_el2;
                                    if (out_mechel2 != null)
                                    {
                                        out_mechel2.designation = pt.designation;
                                        if (pt._f2b02_ != null)
                                        {
                                            out_mechel2._f2b02_ = pt._f2b02_;
                                            out_mechel2._f2b02_.OwnerObject = out_mechel2;
                                            pt._f2b02_ = null;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Removals above can leave the group with fewer than two members. In that case
                    // the group itself is removed and unlinked.
                    if (GroupParent != null && GroupParent.GroupChildren.Count < 2)
                    {
                        FTCircuit._f2162_(circ_comps, GroupParent);
                        GroupParent = null;
                        GraphProps._f2706_ = null;
                    }
                    // These four values are saved around _f2748_ and reassigned afterwards, so
                    // that call leaves them unchanged. The connector snapshot is restored right
                    // after.
                    PointD conn_unzoomed_origin = GraphProps.origin;
                    SizeD conn_unzoomed_extent = GraphProps.extent;
                    PointD conn_unzoomed_grp = GraphProps.UndoOrigin;
                    SizeD conn_unzoomed_grp_xt = GraphProps.UndoExtent;
                    GraphProps._f2748_(psc, true, false);
                    GraphProps.origin = conn_unzoomed_origin;
                    GraphProps.extent = conn_unzoomed_extent;
                    GraphProps.UndoOrigin = conn_unzoomed_grp;
                    GraphProps.UndoExtent = conn_unzoomed_grp_xt;
                    foreach (FTConnector con_o in this)
                    {
                        if (connections.ContainsKey(con_o))
                            con_o.GraphProps._f2af3_ = connections[con_o];
                    }
                    // The bounds start at 0, so the point (0,0) always falls inside. For example,
                    // layers spanning x 10 to 50 give min_x 0, max_x 50 and x_shift 25, not 30.
                    double min_x = 0.0;
                    double max_x = 0.0;
                    double min_y = 0.0;
                    double max_y = 0.0;
                    double lay_diff = 0.0;
                    foreach (ComponentGraphics.GraphicsLayer final_layer in GraphProps.Layers)
                    {
                        RectangleD layr_extent = final_layer.GetRealExtent();
                        if (layr_extent.X < min_x)
                            min_x = layr_extent.X;
                        if (layr_extent.X + layr_extent.Width > max_x)
                            max_x = layr_extent.X + layr_extent.Width;
                        if (layr_extent.Y < min_y)
                            min_y = layr_extent.Y;
                        if (layr_extent.Y + layr_extent.Height > max_y)
                            max_y = layr_extent.Y + layr_extent.Height;
                    }
                    // Every layer is shifted by the box centre. lay_diff is how far the CON
                    // connector's X moved compared with temp_part_origin.
                    double x_shift = (min_x + max_x) / 2.0;
                    double y_shift = (min_y + max_y) / 2.0;
                    foreach (ComponentGraphics.GraphicsLayer final_layer in GraphProps.Layers)
                    {
                        final_layer.reference_x -= x_shift;
                        final_layer.reference_y -= y_shift;
                        if (final_layer.name.StartsWith("CON") && final_layer.Connectors != null && final_layer.Connectors.Length > 0)
                            lay_diff = final_layer.Connectors[0].Origin.X - temp_part_origin.X;
                    }
                    RectangleD new_extent = GraphProps.GetRealExtent();
                    // When the connector did not move, the origin keeps the old centre. For
                    // example, origin x 100, old width 60 and new width 80 give 100 + 30 − 40 =
                    // 90. Otherwise the connector shift, scaled by the original horizontal scale
                    // and run through RotateCoordinate at the original rotation, is also
                    // subtracted.
                    if (FTCompare.IsZero(lay_diff))
                        GraphProps.origin = new PointD(GraphProps.origin.X + GraphProps.extent.Width / 2.0 - new_extent.Width / 2.0, GraphProps.origin.Y + GraphProps.extent.Height / 2.0 - new_extent.Height / 2.0);
                    else
                    {
                        double x_diff3 = FTObject.RotateCoordinate(1, orig_rotation, lay_diff * orig_hscale, 0.0);
                        double y_diff3 = FTObject.RotateCoordinate(0, orig_rotation, lay_diff * orig_hscale, 0.0);
                        GraphProps.origin = new PointD(GraphProps.origin.X - x_diff3 + GraphProps.extent.Width / 2.0 - new_extent.Width / 2.0, GraphProps.origin.Y - y_diff3 + GraphProps.extent.Height / 2.0 - new_extent.Height / 2.0);
                    }
                    GraphProps.extent = new SizeD(new_extent.Width, new_extent.Height);
                    // Each _f2b02_ object is moved by the same amount as its connector's Origin,
                    // matched by connector ID.
                    if (remove_lost_connector_obects)
                    {
                        foreach (FTConnector old_conn in this)
                        {
                            if (old_conn._f2b02_ != null && old_connections.ContainsKey(old_conn.ID))
                                old_conn._f2b02_.GraphProps.origin.Offset(old_conn.Origin.X - old_connections[old_conn.ID].X, old_conn.Origin.Y - old_connections[old_conn.ID].Y);
                        }
                    }
                    // Clears the flag set at the start and calls _f2afd_ for each visible flagged
                    // connector.
                    foreach (FTConnector final_conn in this)
                    {
                        if (final_conn._f2b05_)
                        {
                            final_conn._f2b05_ = false;
                            if (final_conn.GraphProps.visible)
                                final_conn._f2afd_(circ_comps._f1dc5_, false);
                        }
                    }
                }
            }
            catch
            {
            }
            GraphProps.rotation = orig_rotation;
            GraphProps._f0_ = orig_hscale;
            GraphProps._f1_ = orig_vscale;
        }

        /// <summary>
        /// Computes, for one side, how many half-steps (dy/2) each actuator is raised and how many
        /// 3/4-steps (_d_) it is pushed outward, together with the scale for the manual and
        /// mechanical actuators. The pilot parameter receives the pilot-layer piece, and act_man
        /// receives the selected manual actuator.
        /// </summary>
        private static void ExamineActuator(bool _gen_, FTComponent pilot, FTComponent act_man, FTComponent act_elpneu, FTComponent act_mech, out int act_elpneu_y_pos, out int spring_y_pos, out int act_mech_y_pos, out int act_man_y_pos, out int act_elpneu_x_pos, out int act_mech_x_pos, out int act_man_x_pos, out double act_mech_xy_scal, out double act_man_xy_scal)
        {
            act_elpneu_y_pos = 0;
            spring_y_pos = 0;
            act_mech_y_pos = 0;
            act_man_y_pos = 0;
            act_elpneu_x_pos = 0;
            act_mech_x_pos = 0;
            act_man_x_pos = 0;
            act_mech_xy_scal = 1.0;
            act_man_xy_scal = 1.0;
            // With no pilot layer, nothing moves sideways. The el-pneu actuator lifts the spring,
            // manual and mechanical actuators one slot each. _gen_ lifts the manual and mechanical
            // actuators one more, and the mechanical actuator lifts the manual one. For example,
            // el-pneu plus mechanical with _gen_ gives spring 1, mechanical 2 and manual 3.
            if (pilot == null)
            {
                if (act_elpneu != null)
                {
                    spring_y_pos++;
                    act_man_y_pos++;
                    act_mech_y_pos++;
                }
                if (_gen_)
                {
                    act_man_y_pos++;
                    act_mech_y_pos++;
                }
                if (act_mech != null)
                    act_man_y_pos++;
            }
            else
            {
                // With a pilot layer, every actuator moves one slot outward, _gen_ is not
                // consulted, and the spring is raised at least one slot.
                act_elpneu_x_pos++;
                act_man_x_pos++;
                act_mech_x_pos++;
                if (act_elpneu != null)
                {
                    spring_y_pos++;
                    act_man_y_pos++;
                    act_mech_y_pos++;
                }
                if (act_mech != null)
                {
                    spring_y_pos++;
                    act_man_y_pos++;
                }
                if (act_man != null)
                    spring_y_pos++;
                if (spring_y_pos < 1)
                    spring_y_pos++;
            }

            // An actuator that moves, or that shares the side with the other kind, is drawn at
            // 0.75.
            if (act_man_y_pos > 0 || act_man_x_pos > 0 || act_mech != null)
                act_man_xy_scal = 0.75;
            if (act_mech_y_pos > 0 || act_mech_x_pos > 0 || act_man != null)
                act_mech_xy_scal = 0.75;
        }

        /// <summary>
        /// Places one side's stacked actuators through _f86c_ at x. dir is −1 for the left and +1
        /// for the right. Each piece is raised dy/2 per y slot and moved dir·18 per x slot. For
        /// example, on the right a mechanical actuator with y slot 2 and x slot 1 is raised 24 and
        /// moved +18.
        /// </summary>
        private void ExamineActuatorAdj(double dir, double d, double dy, FTComponent pilot, FTComponent ext_3, FTComponent extv_1, FTComponent extv_2, FTComponent extsup, FTComponent dom, FTComponent act_man, FTComponent act_elpneu, FTComponent act_mech, int act_elpneu_y_pos, int spring_y_pos, int act_mech_y_pos, int act_man_y_pos, int act_elpneu_x_pos, int act_mech_x_pos, int act_man_x_pos, double act_mech_xy_scal, double act_man_xy_scal, FTComponent spring, List<ComponentGraphics.GraphicsLayer> layers, ref double x, ref FTConnector mech, ref FTConnector el, ref FTConnector pneu, ref FTConnector hyd)
        {
            // The DOM piece comes first on the right and last on the left, next to the bodies in
            // either case.
            if (dom != null && dir > 0.0)
            {
                if (spring != null)
                    _f86c_(layers, ext_3, x);
                int pos = 0;
                _f86d_(dom, layers, ref x, ref pos);
            }
            if (pilot != null)
                _f86c_(layers, pilot, x);
            if (act_elpneu != null)
            {
                ComponentGraphics.GraphicsLayer comp_el = _f86c_(layers, act_elpneu, x);
                el = comp_el._f289d_(FTObject.MediumType.Electric);
                pneu = comp_el._f289d_(FTObject.MediumType.Pneumatic);
                hyd = comp_el._f289d_(FTObject.MediumType.Hydraulic);
                comp_el.reference_y -= dy / 2.0 * act_elpneu_y_pos;
                comp_el.reference_x += dir * (d * 3.0 / 4.0 * act_elpneu_x_pos);
            }
            if (act_mech != null)
            {
                ComponentGraphics.GraphicsLayer comp_mech = _f86c_(layers, act_mech, x);
                mech = comp_mech._f289d_(FTObject.MediumType.Mechanical);
                comp_mech.reference_y -= dy / 2.0 * act_mech_y_pos;
                comp_mech.reference_x += dir * (d * 3.0 / 4.0 * act_mech_x_pos);
                ResizeComponent(act_mech_xy_scal, comp_mech);
            }
            if (act_man != null)
            {
                ComponentGraphics.GraphicsLayer comp_man = _f86c_(layers, act_man, x);
                comp_man.reference_y -= dy / 2.0 * act_man_y_pos;
                comp_man.reference_x += dir * (d * 3.0 / 4.0 * act_man_x_pos);
                ResizeComponent(act_man_xy_scal, comp_man);
            }
            if (spring != null)
            {
                ComponentGraphics.GraphicsLayer comp_spring = _f86c_(layers, spring, x);
                comp_spring.reference_y -= dy / 2.0 * spring_y_pos;
                // A spring raised more than two slots gets the EXTV2 extension, and one raised
                // exactly two slots gets EXTV1.
                if (spring_y_pos > 2)
                    _f86c_(layers, extv_2, x);
                else if (spring_y_pos > 1)
                    _f86c_(layers, extv_1, x);
            }
            if (extsup != null)
                _f86c_(layers, extsup, x);
            if (dom != null && dir < 0.0)
            {
                // On the left, the EXTL3 clone is appended directly instead of being placed at x.
                if (spring != null)
                    layers.Add(ext_3.GraphProps.Layers[0].Clone(true, true));
                int pos = 0;
                _f86d_(dom, layers, ref x, ref pos);
            }
        }

        /// <summary>
        /// Writes the scale into both _f0_ and _f1_. When the scale is not about 1, it rebuilds the
        /// primitives. Vertical lines that start at the layer origin have y2 divided by the scale:
        /// at 0.75, a y2 of 12 becomes 16. The array is sized by get_prim_count, so Primitives must
        /// yield no more than that many items.
        /// </summary>
        private static void ResizeComponent(double act_xy_scal, ComponentGraphics.GraphicsLayer mirr_act)
        {
            mirr_act._f0_ = act_xy_scal;
            mirr_act._f1_ = act_xy_scal;
            if (!FTCompare.NearlyEqual(act_xy_scal, 1.0))
            {
                ComponentGraphics.GraphicsLayer.Primitive[] prims = new ComponentGraphics.GraphicsLayer.Primitive[mirr_act.get_prim_count];
                int pri_count = 0;
                foreach (ComponentGraphics.GraphicsLayer.Primitive prim in mirr_act.Primitives)
                {
                    prims[pri_count] = prim.Clone();
                    if (prim.ShapeKind == ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Line
                        && FTCompare.NearlyEqual(prims[pri_count].x1, prims[pri_count].x2)
                        && FTCompare.IsZero(prims[pri_count].x1)
                        && FTCompare.IsZero(prims[pri_count].y1))
                        prims[pri_count].y2 /= act_xy_scal;
                    pri_count++;
                }
                mirr_act.SetPrimitives(prims);
            }
        }
    }
}
