using System;
using System.Collections.Generic;
using System.Drawing;

namespace GalriVia
{
  public partial class _c1a4_
  {
    /// <summary>
    /// Rebuilds a directional valve of an old file from the parts of the valve template (the
    /// counterpart of _f2ee0_ for cylinders): the port count comes from the class name, the body
    /// positions from VALUECLASS, the actuations, pilots, springs and reset position from the
    /// component's slots; the valve rebuild (_f859_) then composes the graphics. Any failure, such
    /// as a missing template part, is swallowed and leaves the valve as it was read.
    /// </summary>
    private static void _f2ef0_(FTComponent comp, FTComponent lib_wnd_SymbolTemplateWV, FTCircuit._cee_<FTComponent> circ_comps)
    {
      try
      {
        string label_con_name = null;
        PointD label_con_point = new PointD();
        // The first fluid connector and its position are kept so the rebuilt valve can be moved
        // back to match it.
        foreach (FTComponent.ComponentGraphics._c12c_ item in comp.GraphProps.Layers)
        {
          bool con_found = false;
          if (item._f286c_ != null)
            foreach (FTConnector con in item._f286c_)
              if (con._f1d51_ == FTObject._c297_.Pneumatic || con._f1d51_ == FTObject._c297_.Hydraulic)
              {
                label_con_name = con.MoGateMapping;
                label_con_point = con.Center;
                con_found = true;
                break;
              }
          if (con_found) break;
        }

        // The suffix of the class name gives the port count.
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

        // This one symbol gets a fixed two-position VALUECLASS.
        if (string.Compare(comp._f26ac_, "PVWM_DXF") == 0)
          comp._f2ac8_("VALUECLASS", "(1\tC3P-S) (2\tC3C-S)");
        string str = comp._f2ac7_("VALUECLASS");

        Dictionary<string, FTComponent> template_components = SetupTemplateComps(lib_wnd_SymbolTemplateWV);

        bool pilotl = comp._f2ac7_("PILOT_L") == "T";
        bool pilotr = comp._f2ac7_("PILOT_R") == "T";
        bool pneusprl = comp._f2ac7_("PNEU_SPRING_L") == "TRUE";
        bool pneusprr = comp._f2ac7_("PNEU_SPRING_R") == "TRUE";
        bool extl = comp._f2ac7_("EXT_L") == "T";
        bool extr = comp._f2ac7_("EXT_R") == "T";
        bool dom1 = false, dom25 = false, dom05 = false;
        string dominant = comp._f2ac7_("DOMINANT");
        if (!string.IsNullOrEmpty(dominant))
        {
          if (dominant != "1") dom1 = true;
          if (dominant == "2") dom25 = true;
          if (dominant == "0.5") dom05 = true;
        }
        bool sprl = comp._f261a_._f2a07_("springL");
        bool sprr = comp._f261a_._f2a07_("springR");

        // Each position code of VALUECLASS is mapped through the table for this port count to a
        // body template; the bodies fill body1 to body4 in VALUECLASS order.
        FTComponent body1 = null, body2 = null, body3 = null, body4 = null;
        if (str != null)
        {
          Dictionary<string, string> matches = null;
          if (num == 2) matches = v2bodies;
          if (num == 3) matches = v3bodies;
          if (num == 4) matches = v4bodies;
          if (num == 5) matches = v5bodies;
          if (num == 6) matches = v6bodies;
          if (num == 8) matches = v8bodies;
          if (matches != null)
            foreach (string s in str.Split("( )".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
            {
              string[] str2 = s.Split("\t".ToCharArray());
              if (str2.Length > 1 && matches.ContainsKey(str2[1]) && template_components.ContainsKey(matches[str2[1]]))
              {
                FTComponent tpl = template_components[matches[str2[1]]];
                if (body1 == null) body1 = tpl;
                else if (body2 == null) body2 = tpl;
                else if (body3 == null) body3 = tpl;
                else if (body4 == null) body4 = tpl;
              }
            }
        }

        FTComponent ma_rl = _f2ef1_(template_components, comp._f2ac7_("ACTUATION_L_MA"), "AL_MA", "AMANL");
        FTComponent ma_ll = _f2ef1_(template_components, comp._f2ac7_("ACTUATION_R_MA"), "AR_MA", "AMANR");
        FTComponent me_rl = _f2ef1_(template_components, comp._f2ac7_("ACTUATION_L_ME"), "AL_ME", "AMECHL");
        FTComponent ml = _f2ef1_(template_components, comp._f2ac7_("ACTUATION_R_ME"), "AR_ME", "AMECHR");
        FTComponent pilot_el_pn_rl = _f2ef2_(template_components, comp._f2ac7_("ACTUATION_L_EL_PN"), "AL_", "L");
        FTComponent pilot_el_pn_rl2 = _f2ef2_(template_components, comp._f2ac7_("ACTUATION_R_EL_PN"), "AR_", "R");

        // POS_RESET is matched by prefix; any other value counts as position one.
        bool pos_reset_one = false, pos_reset_two = false, pos_reset_three = false, pos_reset_four = false;
        str = comp._f2ac7_("POS_RESET");
        if (str != null)
          if (str.StartsWith("(2")) pos_reset_two = true;
          else if (str.StartsWith("(3")) pos_reset_three = true;
          else if (str.StartsWith("(4")) pos_reset_four = true;
          else pos_reset_one = true;

        comp._f859_(circ_comps, num, true, pilotl, pilotr, pneusprl, pneusprr, extl, extr, dom1, dom25, dom05, sprl, sprr,
          pos_reset_one, pos_reset_two, pos_reset_three, pos_reset_four,
          ma_rl, ma_ll, pilot_el_pn_rl, pilot_el_pn_rl2, me_rl, ml, body1, body2, body3, body4);

        // Marks the component as converted to the configurable directional valve symbol.
        comp.DKI.sym_name = "CONFDV";
        if (comp._f2ac6_ == null) comp._f2ac6_ = new FTComponent._c134_();
        comp._f2ac6_._fe85_ = "directional-valve";

        if (label_con_name != null)
        {
          FTConnector label_con = comp._f2ae4_(label_con_name);
          if (label_con != null)
          {
            // The rebuilt valve is shifted so the remembered connector is back in its place,
            // which keeps the attached lines where they were.
            comp.GraphProps.origin.Offset(label_con_point.X - label_con.Center.X, label_con_point.Y - label_con.Center.Y);
            comp.GraphProps._f2711_();
          }
        }
        foreach (FTConnector con in comp)
          if (con.connection != null)
          {
            FTConnector target_con = con;
            if (con.line == null) target_con = con.connection;
            if (target_con.line != null) target_con.line._f2697_();
          }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Template part of a manual or mechanical actuation: the old code prefix (e.g. "AL_MA") is
    /// replaced by the template prefix ("AMANL"), so "AL_MA2F" gives "AMANL2"; the mechanical
    /// variants 3/3B become "3a"/"3b". Other codes are used as template names directly.
    /// </summary>
    private static FTComponent _f2ef1_(Dictionary<string, FTComponent> templates, string code, string old_prefix, string prefix)
    {
      if (string.IsNullOrEmpty(code)) return null;
      string name = code;
      if (code.StartsWith(old_prefix))
      {
        string n = code.Substring(old_prefix.Length).TrimEnd('F');
        if (prefix.StartsWith("AMECH"))
        {
          if (n == "3") n = "3a";
          else if (n == "3B") n = "3b";
        }
        name = prefix + n;
      }
      return templates.ContainsKey(name) ? templates[name] : null;
    }

    /// <summary>
    /// Template part of an electric or pneumatic pilot actuation (codes *_PE1, *_PE2, *_PE12,
    /// *_PE2H, *_PE12H); other codes are used as template names directly.
    /// </summary>
    private static FTComponent _f2ef2_(Dictionary<string, FTComponent> templates, string code, string old_prefix, string side)
    {
      if (string.IsNullOrEmpty(code)) return null;
      string name = code;
      if (code == old_prefix + "PE1") name = "AEM" + side;
      else if (code == old_prefix + "PE2") name = "APNEU" + side;
      else if (code == old_prefix + "PE12") name = "APNEUEM" + side;
      else if (code == old_prefix + "PE2H") name = "AHYD" + side;
      else if (code == old_prefix + "PE12H") name = "AHYDEM" + side;
      return templates.ContainsKey(name) ? templates[name] : null;
    }
  }
}
