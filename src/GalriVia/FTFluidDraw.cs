/*
 * Rebuilds an imported directional valve as a configurable valve symbol. It reads the valve's
 * attributes and reshapes its graphics to match a template component. _f2ef0_ first works out the
 * pin count from the configuration name. It then resizes and re-spaces the connectors whose
 * numbers start with "C" against the template's "CON<n>" layer, moving attached components and
 * lines so connections follow. Next it maps attribute codes for bodies and actuations to named
 * template parts, moving matching connectors onto actuation layers through
 * AssignConnectorsToLayer, and hands every result to comp._f859_. Any exception ends the work
 * silently and leaves the steps already done in place.
 */
using System;
using System.Collections.Generic;

using System.Drawing;
using System.Drawing.Drawing2D;

using System.Windows.Forms;



using System.Security.Cryptography;




namespace GalriVia
{
	public partial class ForeignCircuitParser
	{
        /// <summary>
        /// comp is changed in place. templateWV supplies the reference connector spacing and,
        /// through SetupTemplateComps, the named parts. circ_comps is searched for components
        /// attached to the connectors that get moved.
        /// </summary>
        static void _f2ef0_(FTComponent comp,
            FTComponent templateWV,
            FTCircuit.ComponentList<FTComponent> circ_comps)
        {
            // The empty catch at the end swallows every failure, so a missing layer or a duplicate
            // dictionary key stops the conversion part way with nothing reported to the caller.
            try
            {
                // num stays 0 when the configuration name ends in none of these suffixes. In that
                // case the template layer sought is "CON0" and no bodies table is chosen further
                // down.
                int num = 0;
                string cfgname = comp._f261a_.MoName;
                if (cfgname.EndsWith("TwoPins")) num = 2;
                else if (cfgname.EndsWith("ThreePins")) num = 3;
                else if (cfgname.EndsWith("FourPins")) num = 4;
                else if (cfgname.EndsWith("FivePins")) num = 5;
                else if (cfgname.EndsWith("SixPins")) num = 6;
                else if (cfgname.EndsWith("SevenPins")) num = 7;
                else if (cfgname.EndsWith("EightPins")) num = 8;
                else if (cfgname.EndsWith("NinePins")) num = 9;
                else if (cfgname.EndsWith("TenPins")) num = 10;

                // rom counts the positions listed in VALUECLASS and pos holds the reset position;
                // both are overwritten with 1 below whenever a layer has C connectors.
                int rom = 0;
                int pos = 0;
                // For this source type the VALUECLASS attribute is overwritten with a fixed
                // two-position value before it is read, so such valves are always read as having
                // two positions.
                if (string.Compare(comp._f26ac_, "PVWM_DXF") == 0)
                    comp._f2ac8_("VALUECLASS", "(1\tC3P-S) (2\tC3C-S)");
                string str = comp._f2ac7_("VALUECLASS");
                if (str != null)
                {
                    // Splits on '(', ' ' and ')' but not on tab, so "(1\tC3P-S) (2\tC3C-S)" gives
                    // the two tokens "1\tC3P-S" and "2\tC3C-S", and rom becomes 2, one per listed
                    // position.
                    string[] ptr = str.Split("( )".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    if (ptr != null && ptr.Length > 0)
                        rom = ptr.Length;
                }
                string pos_str = comp._f2ac7_("POS_RESET");
                // Takes the single character after the leading '(' as the reset position. A value
                // shorter than two characters leaves pos at 0.
                if (pos_str != null && pos_str.Length > 1) int.TryParse(pos_str.Substring(1, 1), out pos);


                // comp_connectors maps connector number to connector for the actuation steps
                // below. comp_connector_centers keeps each fluid connector's center from before
                // any move, so the later pass can measure how far it travelled.
                Dictionary<string, FTConnector> comp_connectors = new Dictionary<string, FTConnector>();
                Dictionary<FTConnector, PointD> comp_connector_centers = new Dictionary<FTConnector, PointD>();
                // Starts far above any real offset so the first pneumatic or hydraulic connector
                // of the template's "CON<num>" layer replaces it; if no such layer exists it keeps
                // this value.
                double min_con_offset_x = 1000000;
                foreach (FTComponent.ComponentGraphics.GraphicsLayer lyr in templateWV.GraphProps.Layers)
                    if (lyr.name == "CON" + num.ToString() && lyr.Connectors != null)
                    {
                        foreach (FTConnector con in lyr.Connectors)
                            if (con._f1d51_ == FTObject.MediumType.Pneumatic || con._f1d51_ == FTObject.MediumType.Hydraulic)
                                if (con.GraphProps._f2af3_.X < min_con_offset_x)
                                    min_con_offset_x = con.GraphProps._f2af3_.X;
                        // Only the first template layer with the wanted name is read.
                        break;
                    }
                // Every layer of comp that has connectors is reworked: fluid connectors numbered
                // "C..." are re-spaced, and afterwards the layer keeps only those.
                foreach (FTComponent.ComponentGraphics.GraphicsLayer lyr in comp.GraphProps.Layers)
                    if (lyr.Connectors != null)
                    {
                        List<FTConnector> lyr_connectors = new List<FTConnector>();
                        double con_offset_x = 1000000;
                        double con_offset_y = 1000000;
                        foreach (FTConnector con in lyr.Connectors)
                            if (!string.IsNullOrEmpty(con._f2b08_))
                            {
                                // Only visible numbered connectors can be found later by
                                // AssignConnectorsToLayer. Of several with the same number, the
                                // first is kept.
                                if (con.GraphProps.visible && !comp_connectors.ContainsKey(con._f2b08_)) comp_connectors.Add(con._f2b08_, con);
                                if (con._f1d51_ == FTObject.MediumType.Pneumatic || con._f1d51_ == FTObject.MediumType.Hydraulic)
                                {
                                    // Dictionary.Add throws if the same connector object appears
                                    // twice, which ends the whole conversion through the outer
                                    // catch.
                                    comp_connector_centers.Add(con, con.Center);
                                    // Only connectors whose number begins with "C" are re-spaced;
                                    // other fluid connectors keep their place but still have their
                                    // center recorded.
                                    if (con._f2b08_.StartsWith("C"))
                                    {
                                        // The layer is renamed to match the template layer, so any
                                        // layer holding C connectors takes the name "CON<num>"
                                        // whatever it was called before.
                                        lyr.name = "CON" + num.ToString();
                                        lyr_connectors.Add(con);
                                        if (con.GraphProps._f2af3_.X < con_offset_x)
                                            con_offset_x = con.GraphProps._f2af3_.X;
                                        if (con.GraphProps._f2af3_.Y < con_offset_y)
                                            con_offset_y = con.GraphProps._f2af3_.Y;
                                    }
                                }
                            }
                        if (lyr_connectors.Count > 0)
                        {
                            // Connectors with no attached component are left out of this map, so
                            // only components actually found are moved below.
                            Dictionary<FTConnector, FTComponent> con_components = new Dictionary<FTConnector, FTComponent>();
                            foreach (FTConnector con in lyr_connectors)
                            {
                                // Looks up the component in circ_comps that is attached to this
                                // connector, if there is one; it is moved along with the connector
                                // further down.
                                FTComponent fcon = con._f2b14_(circ_comps);
                                if (fcon != null)
                                    con_components.Add(con, fcon);
                            }
                            // The first C connector is the anchor. After resizing, the component
                            // origin is shifted by this connector's movement so its center is
                            // restored.
                            double old_con_x = lyr_connectors[0].Center.X;
                            double old_con_y = lyr_connectors[0].Center.Y;

                            // The symbol is set to 36 by 48 units, and Y offsets scale by the same
                            // 48/36 ratio below, so an offset of 12 becomes 16.
                            comp.GraphProps.extent.Width = 36;
                            comp.GraphProps.extent.Height = 48;
                            foreach (FTConnector con in lyr_connectors)
                            {
                                // Aligns the leftmost C connector with the leftmost fluid
                                // connector of the template. With con_offset_x 10 and
                                // min_con_offset_x 4, every X offset drops by 6, which keeps the
                                // spacing between connectors.
                                con.GraphProps._f2af3_.X += min_con_offset_x - con_offset_x;
                                con.GraphProps._f2af3_.Y *= 48.0 / 36.0;
                            }
                            // The origin moves by the anchor's old center minus its new one. With
                            // an old center of (50, 20) and a new one of (44, 24), that is (+6,
                            // -4).
                            comp.GraphProps.origin.X += (-lyr_connectors[0].Center.X + old_con_x);
                            comp.GraphProps.origin.Y += (-lyr_connectors[0].Center.Y + old_con_y);

                            // Nudges the origin 6 units along the axis chosen by the rotation, in
                            // the direction of the sign of _f0_ or _f1_; a zero sign gives no
                            // nudge. Rotations other than 90, 180 and 270 take the last branch.
                            if (FTCompare.NearlyEqual(comp.GraphProps.rotation, 90f))
                                comp.GraphProps.origin.X -= 6 * Math.Sign(comp.GraphProps._f0_);
                            else if (FTCompare.NearlyEqual(comp.GraphProps.rotation, 180f))
                                comp.GraphProps.origin.Y += 6 * Math.Sign(comp.GraphProps._f1_);
                            else if (FTCompare.NearlyEqual(comp.GraphProps.rotation, 270f))
                                comp.GraphProps.origin.X += 6 * Math.Sign(comp.GraphProps._f0_);
                            else
                                comp.GraphProps.origin.Y -= 6 * Math.Sign(comp.GraphProps._f1_);

                            foreach (FTConnector con in lyr_connectors)
                            {
                                // con_dx and con_dy are the connector's original center minus its
                                // final one, measured after all the moves above.
                                double con_dx = comp_connector_centers[con].X - con.Center.X;
                                double con_dy = comp_connector_centers[con].Y - con.Center.Y;

                                if (con_components.ContainsKey(con))
                                {
                                    FTComponent fcon = con_components[con];
                                    // Offsetting by minus that difference moves the attached
                                    // component by exactly the distance the connector travelled,
                                    // so the two stay joined.
                                    fcon.GraphProps.origin.Offset(-con_dx, -con_dy);
                                }
                                // A wired connector also has its line moved by the same amount
                                // through _f2b39_.
                                if (con.connection != null && con.line != null)
                                    con._f2b39_(con, -con_dx, -con_dy);
                            }

                            // From here on the layer holds only the C connectors. Its other
                            // numbered connectors remain reachable only through comp_connectors.
                            lyr.Connectors = lyr_connectors.ToArray();

                            FTComponent.ComponentGraphics.GraphicsLayer.Primitive span = new FTComponent.ComponentGraphics.GraphicsLayer.Primitive();
                            // rom and pos are reset to 1 here, so the outline is always one 36 by
                            // 48 rectangle spanning x from -12 to 24 and y from -24 to 24,
                            // whatever VALUECLASS held.
                            rom = pos = 1;
                            span._f27b0_(new RectangleD(-18 * rom + 6, -24, 36 * rom, 48), 0, System.Drawing.Color.Transparent, System.Drawing.Color.Black, LineStyle.STY_STDLINE);
                            // The rectangle replaces every earlier primitive of the layer.
                            lyr.SetPrimitives(new FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] { span });
                        }
                        else
                            lyr.Connectors = null;
                    }


                // Template parts are keyed by name. Every body and actuation lookup below goes
                // through this dictionary, and a name missing from it leaves the matching variable
                // null.
                Dictionary<string, FTComponent> template_components = SetupTemplateComps(templateWV);

                bool pilotl = false;
                bool pilotr = false;
                bool pneusprl = false;
                bool pneusprr = false;
                bool extl = false;
                bool extr = false;
                bool dom1 = false;
                bool dom25 = false;
                bool dom05 = false;
                bool sprl = false;
                bool sprr = false;
                bool pos_reset_one = false;
                bool pos_reset_two = false;
                bool pos_reset_three = false;
                bool pos_reset_four = false;
                FTComponent ma_rl = null;
                FTComponent ma_ll = null;
                FTComponent pilot_el_pn_rl = null;
                FTComponent pilot_el_pn_rl2 = null;
                FTComponent me_rl = null;
                FTComponent ml = null;
                FTComponent body1 = null;
                FTComponent body2 = null;
                FTComponent body3 = null;
                FTComponent body4 = null;

                // string.Compare returns nonzero for a null attribute, so an absent attribute
                // leaves its flag false. Pilots compare against "T" and pneumatic springs against
                // "TRUE".
                if (string.Compare(comp._f2ac7_("PILOT_L"), "T") == 0)
                    pilotl = true;
                if (string.Compare(comp._f2ac7_("PILOT_R"), "T") == 0)
                    pilotr = true;
                if (string.Compare(comp._f2ac7_("PNEU_SPRING_L"), "TRUE") == 0)
                    pneusprl = true;
                if (string.Compare(comp._f2ac7_("PNEU_SPRING_R"), "TRUE") == 0)
                    pneusprr = true;

                if (string.Compare(comp._f2ac7_("EXT_L"), "T") == 0)
                {
                    extl = true;
                    // The external supply connector "SEL" keeps its name but takes the position of
                    // the connector with that name in the template part "EXTSUPL".
                    FTComponent.ComponentGraphics.GraphicsLayer lyr = comp.GraphProps._f274a_("EXTSUPL");
                    AssignConnectorsToLayer("SEL", "EXTSUPL", comp_connectors, template_components, lyr);
                }
                if (string.Compare(comp._f2ac7_("EXT_R"), "T") == 0)
                {
                    extr = true;
                    FTComponent.ComponentGraphics.GraphicsLayer lyr = comp.GraphProps._f274a_("EXTSUPR");
                    AssignConnectorsToLayer("SER", "EXTSUPR", comp_connectors, template_components, lyr);
                }
                string dominant = comp._f2ac7_("DOMINANT");
                if (!string.IsNullOrEmpty(dominant))
                {
                    // dom1 is set for any value other than "1", so "2" sets both dom1 and dom25,
                    // and "0.5" sets both dom1 and dom05.
                    if (dominant != "1") dom1 = true;
                    if (dominant == "2") dom25 = true;
                    if (dominant == "0.5") dom05 = true;
                }
                if (comp._f261a_._f2a07_("springL")) sprl = true;
                if (comp._f261a_._f2a07_("springR")) sprr = true;

                // str still holds VALUECLASS here; it is reused for POS_RESET further down.
                if (str != null)
                {
                    Dictionary<string, string> matches = null;
                    // num values 0, 7, 9 and 10 have no bodies table, so for them all four bodies
                    // stay null.
                    if (num == 2) matches = v2bodies;
                    if (num == 3) matches = v3bodies;
                    if (num == 4) matches = v4bodies;
                    if (num == 5) matches = v5bodies;
                    if (num == 6) matches = v6bodies;
                    if (num == 8) matches = v8bodies;
                    if (matches != null)
                    {
                        string[] ptr = str.Split("( )".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                        if (ptr != null && ptr.Length > 0)
                        {
                            foreach (string s in ptr)
                            {
                                string[] str2 = s.Split("\t".ToCharArray());
                                // The text after the tab in each token, such as "C3P-S", picks a
                                // template name. Matches fill body1 to body4 in order, and any
                                // past the fourth are dropped. A token without a tab is skipped.
                                if (str2 != null && str2.Length > 1 && matches.ContainsKey(str2[1]))
                                {
                                    string tpl = matches[str2[1]];
                                    if (template_components.ContainsKey(tpl))
                                        if (body1 == null) body1 = template_components[tpl];
                                        else if (body2 == null) body2 = template_components[tpl];
                                        else if (body3 == null) body3 = template_components[tpl];
                                        else if (body4 == null) body4 = template_components[tpl];
                                }
                            }
                        }
                    }
                }
                string actmarl = comp._f2ac7_("ACTUATION_L_MA");
                if (!string.IsNullOrEmpty(actmarl))
                {
                    // A code not in this list is used unchanged as the template name. The left
                    // manual actuation is stored in ma_rl, and the right one below in ma_ll.
                    string soarl = actmarl;
                    if (actmarl == "AL_MA1") soarl = "AMANL1";
                    else if (actmarl == "AL_MA2F") soarl = "AMANL2";
                    else if (actmarl == "AL_MA3") soarl = "AMANL3";
                    else if (actmarl == "AL_MA4F") soarl = "AMANL4";
                    else if (actmarl == "AL_MA5") soarl = "AMANL5";
                    else if (actmarl == "AL_MA6F") soarl = "AMANL6";
                    else if (actmarl == "AL_MA7") soarl = "AMANL7";
                    else if (actmarl == "AL_MA8F") soarl = "AMANL8";
                    if (soarl != null)
                        if (template_components.ContainsKey(soarl)) ma_rl = template_components[soarl];
                }
                string actmarr = comp._f2ac7_("ACTUATION_R_MA");
                if (!string.IsNullOrEmpty(actmarr))
                {
                    string soarr = actmarr;
                    if (actmarr == "AR_MA1") soarr = "AMANR1";
                    else if (actmarr == "AR_MA2F") soarr = "AMANR2";
                    else if (actmarr == "AR_MA3") soarr = "AMANR3";
                    else if (actmarr == "AR_MA4F") soarr = "AMANR4";
                    else if (actmarr == "AR_MA5") soarr = "AMANR5";
                    else if (actmarr == "AR_MA6F") soarr = "AMANR6";
                    else if (actmarr == "AR_MA7") soarr = "AMANR7";
                    else if (actmarr == "AR_MA8F") soarr = "AMANR8";
                    if (soarr != null)
                        if (template_components.ContainsKey(soarr)) ma_ll = template_components[soarr];
                }
                string actmel = comp._f2ac7_("ACTUATION_L_ME");
                if (!string.IsNullOrEmpty(actmel))
                {
                    string soamel = actmel;
                    if (actmel == "AL_ME1") soamel = "AMECHL1";
                    else if (actmel == "AL_ME2") soamel = "AMECHL2";
                    else if (actmel == "AL_ME3") soamel = "AMECHL3a";
                    else if (actmel == "AL_ME3B") soamel = "AMECHL3b";
                    else if (actmel == "AL_ME4") soamel = "AMECHL4";
                    else if (actmel == "AL_ME5") soamel = "AMECHL5";
                    if (soamel != null)
                        if (template_components.ContainsKey(soamel))
                        {
                            // Mechanical actuation also moves connector "ML" onto the comp layer
                            // of the same name, positioned like "ML" in the template part.
                            me_rl = template_components[soamel];
                            FTComponent.ComponentGraphics.GraphicsLayer lyr = comp.GraphProps._f274a_(soamel);
                            AssignConnectorsToLayer("ML", soamel, comp_connectors, template_components, lyr);
                        }
                }
                string actmer = comp._f2ac7_("ACTUATION_R_ME");
                if (!string.IsNullOrEmpty(actmer))
                {
                    string soamer = actmer;
                    if (actmer == "AR_ME1") soamer = "AMECHR1";
                    else if (actmer == "AR_ME2") soamer = "AMECHR2";
                    else if (actmer == "AR_ME3") soamer = "AMECHR3a";
                    else if (actmer == "AR_ME3B") soamer = "AMECHR3b";
                    else if (actmer == "AR_ME4") soamer = "AMECHR4";
                    else if (actmer == "AR_ME5") soamer = "AMECHR5";
                    if (soamer != null)
                        if (template_components.ContainsKey(soamer))
                        {
                            // As on the left, connector "MR" moves onto the comp layer named after
                            // the template part.
                            ml = template_components[soamer];
                            FTComponent.ComponentGraphics.GraphicsLayer lyr = comp.GraphProps._f274a_(soamer);
                            AssignConnectorsToLayer("MR", soamer, comp_connectors, template_components, lyr);
                        }
                }
                string acteell = comp._f2ac7_("ACTUATION_L_EL_PN");
                if (!string.IsNullOrEmpty(acteell))
                {
                    string oactell = acteell;
                    if (acteell == "AL_PE1")
                        oactell = "AEML";
                    else if (acteell == "AL_PE2") oactell = "APNEUL";
                    else if (acteell == "AL_PE12") oactell = "APNEUEML";
                    else if (acteell == "AL_PE2H") oactell = "AHYDL";
                    else if (acteell == "AL_PE12H") oactell = "AHYDEML";
                    if (oactell != null)
                        if (template_components.ContainsKey(oactell))
                        {
                            pilot_el_pn_rl = template_components[oactell];
                            FTComponent.ComponentGraphics.GraphicsLayer lyr = comp.GraphProps._f274a_(oactell);
                            // The pilot connector "PL" keeps its name. The electric connector "EL"
                            // is renamed "Y1" and has its coil flag set true in
                            // AssignConnectorsToLayer.
                            AssignConnectorsToLayer("PL", oactell, comp_connectors, template_components, lyr);
                            AssignConnectorsToLayer("EL", "Y1", oactell, comp_connectors, template_components, lyr);
                        }
                }
                string acteer = comp._f2ac7_("ACTUATION_R_EL_PN");
                if (!string.IsNullOrEmpty(acteer))
                {
                    string oactrr = acteer;
                    if (acteer == "AR_PE1") oactrr = "AEMR";
                    else if (acteer == "AR_PE2") oactrr = "APNEUR";
                    else if (acteer == "AR_PE12") oactrr = "APNEUEMR";
                    else if (acteer == "AR_PE2H") oactrr = "AHYDR";
                    else if (acteer == "AR_PE12H") oactrr = "AHYDEMR";
                    if (oactrr != null)
                        if (template_components.ContainsKey(oactrr))
                        {
                            pilot_el_pn_rl2 = template_components[oactrr];
                            FTComponent.ComponentGraphics.GraphicsLayer lyr = comp.GraphProps._f274a_(oactrr);
                            AssignConnectorsToLayer("PR", oactrr, comp_connectors, template_components, lyr);
                            // On the right, "ER" becomes "Y2" and its coil flag is set false,
                            // since that flag is true only for "EL".
                            AssignConnectorsToLayer("ER", "Y2", oactrr, comp_connectors, template_components, lyr);
                        }
                }

                // Rereads POS_RESET by its prefix. Any non-null value not starting with "(2", "(3"
                // or "(4" counts as position one, and a missing attribute sets none of the four
                // flags.
                str = comp._f2ac7_("POS_RESET");
                if (str != null)
                    if (str.StartsWith("(2")) pos_reset_two = true;
                    else if (str.StartsWith("(3")) pos_reset_three = true;
                    else if (str.StartsWith("(4")) pos_reset_four = true;
                    else pos_reset_one = true;
                // All results pass to _f859_ in one call. Parts that were not found are passed as
                // null, and unset flags stay false.
                comp._f859_(circ_comps, num, true, pilotl, pilotr, pneusprl, pneusprr, extl, extr, dom1, dom25, dom05, sprl, sprr,
                    pos_reset_one, pos_reset_two, pos_reset_three, pos_reset_four,
                    ma_rl, ma_ll, pilot_el_pn_rl, pilot_el_pn_rl2, me_rl, ml, body1, body2, body3, body4);
                // These settings are made only if every earlier step succeeded, since an exception
                // jumps straight to the catch.
                comp.DKI.sym_name = "CONFDV";
                if (comp._f2ac6_ == null) comp._f2ac6_ = new FTComponent._c134_();
                comp._f2ac6_._fe85_ = "directional-valve";
            }
            catch
            {
            }
        }

        /// <summary>
        /// Moves the connector numbered con_name onto layer and copies the position of the
        /// connector named new_con_name in template part tpl_layer_name. Nothing happens if no
        /// visible connector of that number was collected. Without the template part, the connector
        /// is added but keeps its position. Only electric connectors are renamed and given the coil
        /// target, description and flag.
        /// </summary>
        static void AssignConnectorsToLayer(string con_name, string new_con_name, string tpl_layer_name, Dictionary<string, FTConnector> connectors, Dictionary<string, FTComponent> layer_components, FTComponent.ComponentGraphics.GraphicsLayer layer)
        {
            try
            {
                if (connectors.ContainsKey(con_name))
                {
                    FTConnector con = connectors[con_name];
                    layer.AddConnector(con);
                    if (layer_components.ContainsKey(tpl_layer_name))
                    {
                        FTConnector myconn = layer_components[tpl_layer_name]._f2ae4_(new_con_name);
                        if (myconn != null)
                            con.GraphProps._f2af3_ = myconn.GraphProps._f2af3_;
                        if (con._f1d51_ == FTObject.MediumType.Electric)
                        {
                            if (con._f2b00_ == null) con._f2b00_ = new FTConnector._c144_();
                            con._f2b00_._f8e1_ = "solenoid-valve-coil-target";
                            con._f2b00_.description = "~ElectricValveActuation";
                            con._f2b00_._f2aec_ = con_name == "EL";
                            // The rename leaves the key in connectors unchanged, so the entry is
                            // still found under con_name.
                            con._f2b08_ = new_con_name;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Passes con_name as both names, so an electric connector sent here keeps its own name.
        /// </summary>
        static void AssignConnectorsToLayer(string con_name, string tpl_layer_name, Dictionary<string, FTConnector> connectors, Dictionary<string, FTComponent> layer_components, FTComponent.ComponentGraphics.GraphicsLayer layer)
            => AssignConnectorsToLayer(con_name, con_name, tpl_layer_name, connectors, layer_components, layer);
	}
}
