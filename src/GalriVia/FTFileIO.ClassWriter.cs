/*
 * Serializes a tree of `_c1f3_` nodes to XML and prepares the tree beforehand. `_f38b6_` writes
 * one element per non-root node: the node's own attributes, an element per slot in `_f3907_`, a
 * `facet` element per slot field, and, for a slot tied to a `SWITCH_SLOT`, generated
 * `eventhandler` elements. It then recurses into `_f38b1_` so that child elements nest inside the
 * parent's element. `_f38c2_` copies slots that every child has up into the parent, and `_f38c3_`
 * strips unwanted slots, both working from the leaves upward. Two small regex evaluators rewrite a
 * captured value through a lookup table.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Schema;
using System.Windows.Forms;

namespace GalriVia
{
    /// <summary>
    /// XML encapsulation
    /// </summary>
    public partial class FTFileIO
    {
        private partial class _c1f3_
        {
            /// <summary>
            /// Writes this node and, recursively, its children. Slots are written in list order.
            /// Switch details found while writing slots are kept in locals and used after the slot
            /// loop to build the event handlers, so the handlers always follow the slot elements
            /// they refer to.
            /// </summary>
            public void _f38b6_(XmlWriter output)
            {
                // Numbers are formatted with en-US rules so reals always use a dot as the decimal
                // separator, whatever the machine culture is. For example, 20.5 is written as
                // "20.5" and not "20,5".
                NumberFormatInfo nfi = new CultureInfo("en-US", false).NumberFormat;

                // The node named "root" writes no element of its own, only its children. The
                // matching check before the final end-element keeps start and end tags balanced.
                if (name != "root")
                {
                    // These locals collect switch state while the slots are written: the
                    // Active/Inactive picture map, the OPEN/CLOSED number map, the switch
                    // variable's name and user flag, the touch_switch value, the ACTIVE_VALUE text
                    // and the sound. They are read only by the event handler section after the
                    // loop.
                    Dictionary<string, string> picture_translation = new Dictionary<string, string>();
                    Dictionary<string, int> switch_values = new Dictionary<string, int>();
                    string user_switch_var_name = null;
                    bool user_switch = false;
                    bool has_switch_false = false;
                    string active_value = null;
                    string switch_sound = null;
                    // This element stays open until the end of the method, so slot, facet, handler
                    // and child elements all nest inside it.
                    output.WriteStartElement(_f35c0_);
                    output.WriteAttributeString(TagIdent, name);
                    // The two optional attributes are written only when their text is non-null and
                    // non-empty.
                    if (_f13b1_ != null && _f13b1_.Length > 0)
                        output.WriteAttributeString(_f35d0_, _f13b1_);
                    if (_f1233_ != null && _f1233_.Length > 0)
                        output.WriteAttributeString(_f35c1_, _f1233_);
                    foreach (KnowledgeBase.KbObject.KbSlot g in _f3907_)
                    {
                        // `sim_var` is cleared only for the slot named "picture". It is written
                        // out only in the STRING branch.
                        bool sim_var = true;
                        // Companion slots ending in _MIN, _MAX, _FEST or _RESET get no element of
                        // their own. _MIN and _MAX supply range attributes for their base float
                        // slot, and _RESET changes the element kind of its base slot.
                        if (!g.name.EndsWith("_MIN") && !g.name.EndsWith("_MAX") &&
                            !g.name.EndsWith("_FEST") &&  !g.name.EndsWith("_RESET"))
                        {
                            // The element kind defaults to "VAR". A slot with a MoName becomes
                            // "output". Each later check overwrites the earlier result, so the
                            // last one that matches wins. For example, slot "X" with a MoName,
                            // listed in all_mo_const and with a sibling "X_RESET", ends up as
                            // `_f35cd_`.
                            string var_type = "VAR";
                            if (g.GetString("MoName") != null)
                            {
                                var_type = "output";
                                // The lookup result is null-checked before use. A missing
                                // all_mo_params or all_mo_const slot leaves the kind unchanged.
                                KnowledgeBase.KbObject.KbSlot mo_params = _f2de9_("all_mo_params");
                                if (mo_params != null)
                                {
                                    foreach (string h in mo_params.Values)
                                        if (h == g.name) { var_type = _f35c2_; break; }
                                }
                                KnowledgeBase.KbObject.KbSlot mo_const = _f2de9_("all_mo_const");
                                if (mo_const != null)
                                {
                                    foreach (string h in mo_const.Values)
                                        if (h == g.name) { var_type = _f35c3_; break; }
                                }

                                foreach (KnowledgeBase.KbObject.KbSlot h in _f3907_)
                                    if (h.name == g.name + "_RESET") { var_type = _f35cd_; break; }
                            }
                            
                            // Any VALUECLASS forces `_f35cd_`, even without a MoName. PRESSURE has
                            // its valueclass dropped entirely, so it gets neither that kind, nor
                            // the valueclass attribute, nor multistate handling.
                            string valueclass = g.GetString("VALUECLASS");
                            if (g.name == "PRESSURE") valueclass = null;
                            if (valueclass != null) var_type = _f35cd_;

                            // Each mapping value becomes its own element with a 1-based index. For
                            // example, values ["a","b"] give index "1" and "2". The values are
                            // cast to string, so they must hold strings.
                            if (g.name == "MoGateMapping")
                            {
                                for (int i = 0; i < g.Values.Count; i++)
                                {
                                    output.WriteStartElement(_f3556_);
                                    output.WriteAttributeString(TagIdent, (string)g.Values[i]);
                                    output.WriteAttributeString(_f35d0_, string.Format("{0:D}", i + 1));
                                    output.WriteAttributeString(_f35db_, "-1");
                                    output.WriteAttributeString("compat-outputs", "-1");
                                    output.WriteEndElement();
                                }
                            }
                            else if (g.name == "MoLabelMapping")
                            {
                                // Label mappings use the same 1-based indexing as gate mappings,
                                // but add a "-label" suffix to the label type, for example
                                // "3-label" when label_type is 3, and add component lists.
                                for (int i = 0; i < g.Values.Count; i++)
                                {
                                    output.WriteStartElement(_f3556_);
                                    output.WriteAttributeString(TagIdent, (string)g.Values[i]);
                                    output.WriteAttributeString(_f35d0_, string.Format("{0:D}", i + 1));
                                    output.WriteAttributeString(_f35db_, string.Format("{0:D}-label", _f1996_("label_type")));
                                    // The label_comp components are joined with single spaces. For
                                    // example, a count of 3 with values 1, 4 and 7 gives "1 4 7".
                                    // A count of zero or less omits the compat-outputs attribute.
                                    // The same list is written for every mapping value.
                                    int label_comp = _f38b4_("label_comp");
                                    if (label_comp > 0)
                                    {
                                        StringBuilder sb = new StringBuilder(label_comp * 20);
                                        for (int k = 0; k < label_comp; k++)
                                        {
                                            sb.AppendFormat("{0:D}", _f1996_("label_comp", k));
                                            if (k < (label_comp - 1))
                                                sb.Append(" ");
                                        }
                                        output.WriteAttributeString("compat-outputs", sb.ToString());
                                    }
                                    output.WriteEndElement();
                                }
                            }
                            else if (g.HasValue())
                            {
                                string mo_name = g.GetString("MoName");
                                // The picture slot is forced to kind `_f35c2_`, uses its own name
                                // as its ident and is marked as not a simulation variable.
                                if (g.name == "picture") 
                                {
                                    var_type = _f35c2_;
                                    sim_var = false;
                                    mo_name = g.name;
                                }

                                // The element name is the kind chosen above, and attributes
                                // follow. The ident attribute is written only when a MoName, or
                                // the picture override, exists.
                                output.WriteStartElement(var_type);
                                if (mo_name == null) var_type = "VAR";
                                if (mo_name != null) output.WriteAttributeString(TagIdent, mo_name);
                                output.WriteAttributeString(TagName, g.name);
                                // Each value type writes a type label and a value. A type outside
                                // these five cases gets only the ident and name attributes.
                                switch (g.type)
                                {
                                    case KnowledgeBase.KbObject.KbSlot.SlotType.INT:
                                        output.WriteAttributeString(TagType, "Integer");
                                        output.WriteAttributeString(TagValue, g.IntValue.ToString());
                                        break;
                                    case KnowledgeBase.KbObject.KbSlot.SlotType.FLOAT:
                                        output.WriteAttributeString(TagType, "Real");
                                        // Min and max come from the first sibling slots named with
                                        // _MIN and _MAX. For example, TEMP = 20.5 with TEMP_MIN =
                                        // 0 and TEMP_MAX = 100 writes value "20.5", `_f35ca_` "0"
                                        // and `_f35cb_` "100". A missing companion simply omits
                                        // its attribute.
                                        output.WriteAttributeString(TagValue, string.Format(nfi, "{0:G}", g.FloatValue));
                                        foreach (KnowledgeBase.KbObject.KbSlot h in _f3907_)
                                            if (h.name == g.name + "_MIN") { output.WriteAttributeString(_f35ca_, string.Format(nfi, "{0:G}", h.FloatValue)); break; }
                                        foreach (KnowledgeBase.KbObject.KbSlot h in _f3907_)
                                            if (h.name == g.name + "_MAX") { output.WriteAttributeString(_f35cb_, string.Format(nfi, "{0:G}", h.FloatValue)); break; }
                                        break;
                                    case KnowledgeBase.KbObject.KbSlot.SlotType.BOOLEAN:
                                        output.WriteAttributeString(TagType, "Boolean");
                                        // `bool.ToString()` writes "True" or "False".
                                        output.WriteAttributeString(TagValue, g.BoolValue.ToString());
                                        // A true touch_switch makes the handler section emit a
                                        // MouseDown/MouseUp pair, which gives a momentary button,
                                        // instead of a single toggling MouseDown handler.
                                        if (g.name == "touch_switch")
                                            has_switch_false = g.BoolValue;
                                        break;
                                    case KnowledgeBase.KbObject.KbSlot.SlotType.STRING:
                                        // Multiple values are joined with commas. For example,
                                        // ["A","B"] gives "A,B", and an empty list gives "".
                                        StringBuilder sb = new StringBuilder(g.Values.Count * 20);
                                        for (int i = 0; i < g.Values.Count; i++)
                                        {
                                            sb.Append((string)g.Values[i]);
                                            if (i < g.Values.Count - 1)
                                                sb.Append(",");
                                        }

                                        // ACTIVE_VALUE and switch_sound are captured from the
                                        // joined text before any OPEN/CLOSED rewriting below. This
                                        // way ACTIVE_VALUE can still be looked up in
                                        // `switch_values` by its token.
                                        if (g.name == "ACTIVE_VALUE")
                                            active_value = sb.ToString();
                                        if (g.name == "switch_sound")
                                            switch_sound = sb.ToString();

                                        // need this because we may be inside a switch
                                        // and this turns it into a multistate variable
                                        bool multistate = false;
                                        // RESET is read here so that it can be rewritten to Active
                                        // or Inactive when it matches one of the switch tokens.
                                        string reset_switch = g.GetString("RESET");
                                        StringBuilder domain = new StringBuilder();
                                        // The loop finds the first sibling SWITCH_SLOT whose first
                                        // value names this slot. The switch variable and its
                                        // USER_SWITCH flag are recorded even when the valueclass
                                        // does not qualify for multistate.
                                        foreach (KnowledgeBase.KbObject.KbSlot h in _f3907_)
                                        {
                                            if (h.name == "SWITCH_SLOT" &&
                                                (string)h.Values[0] == g.name)
                                            {
                                                user_switch_var_name = mo_name;
                                                user_switch = h.GetBool("USER_SWITCH");
                                                if (!string.IsNullOrEmpty(valueclass) &&
                                                    valueclass.Length > 0)
                                                {
                                                    // The valueclass must split on spaces into exactly
                                                    // two tokens for multistate to be considered. For
                                                    // example, "OPEN CLOSED" qualifies, and "OPEN" alone
                                                    // does not.
                                                    string[] values = valueclass.Split(" ".ToCharArray(),
                                                        StringSplitOptions.RemoveEmptyEntries);
                                                    if (values.Length == 2)
                                                    {
                                                        multistate = true;
                                                        // `multistate` stays true only if both tokens are
                                                        // OPEN or CLOSED. Each qualifying token is still
                                                        // recorded. For example, "OPEN FOO" records OPEN but
                                                        // writes a plain "String".
                                                        foreach (string str in values)
                                                            if (str != "OPEN" && str != "CLOSED")
                                                                multistate = false;
                                                            else
                                                            {
                                                                // find numeric association
                                                                int snum = (str == "OPEN" ? 0 : 1);
                                                                // By default OPEN is 0 and CLOSED is 1. The first
                                                                // field whose name parses as an int and whose first
                                                                // value equals the token overrides this. For
                                                                // example, a field named "5" holding "OPEN" maps
                                                                // OPEN to 5.
                                                                foreach (KnowledgeBase.KbObject.KbSlot.KbField f in g.Fields)
                                                                {
                                                                    int fv;
                                                                    if (f.Values[0] is string &&
                                                                        (string)f.Values[0] == str &&
                                                                        int.TryParse(f.name, out fv))
                                                                    {
                                                                        snum = fv;
                                                                        break;
                                                                    }
                                                                }
                                                                // The number 0 maps to "Inactive" and any other
                                                                // number maps to "Active". With the defaults, OPEN
                                                                // is Inactive and CLOSED is Active.
                                                                string fs4 = (snum == 0 ? "Inactive" : "Active");
                                                                // `Dictionary.Add` throws ArgumentException on a
                                                                // repeated key. A valueclass such as "OPEN OPEN"
                                                                // therefore stops the write.
                                                                switch_values.Add(str, snum);
                                                                // The domain collects token:number pairs, for
                                                                // example "OPEN:0 CLOSED:1 ". The trailing space is
                                                                // trimmed when the domain is written.
                                                                domain.Append(str + ":" + snum.ToString() + " ");
                                                                // A slot value equal to the token is replaced by its
                                                                // state name. For example, "CLOSED" with the default
                                                                // numbering becomes "Active".
                                                                if (sb.ToString() == str)
                                                                    sb = new StringBuilder(fs4);
                                                                if (reset_switch == str)
                                                                    reset_switch = fs4;
                                                                // A PICTURE_OPEN or PICTURE_CLOSED entry on the slot
                                                                // is stored under the token's state name, so the
                                                                // handlers can swap pictures. Empty entries are
                                                                // skipped.
                                                                string slot_value = g.GetString("PICTURE_" + str);
                                                                if (!string.IsNullOrEmpty(slot_value))
                                                                    picture_translation.Add(fs4, slot_value);
                                                            }
                                                    }
                                                }
                                                break;
                                            }
                                        }
                                        // A qualifying switch slot is typed "Mode" and everything
                                        // else is typed "String".
                                        output.WriteAttributeString(TagType, multistate ? "Mode" : "String");
                                        output.WriteAttributeString(TagValue, sb.ToString());
                                        if (valueclass != null) output.WriteAttributeString(_f35da_, valueclass);
                                        if (multistate)
                                        {
                                            // The reset value has already been translated to
                                            // Active or Inactive when it matched a token, and it
                                            // is written only if non-empty.
                                            if (!string.IsNullOrEmpty(reset_switch))
                                                output.WriteAttributeString(_f3546_, reset_switch);
                                            string x = domain.ToString().TrimEnd(' ');
                                            output.WriteAttributeString("fs4-domain", x);
                                        }
                                        // The sim-var flag is written as "False" only here, so it
                                        // reaches the output only when the picture slot is of
                                        // STRING type.
                                        if (!sim_var)
                                            output.WriteAttributeString("sim-var", false.ToString());
                                        break;
                                    case KnowledgeBase.KbObject.KbSlot.SlotType.SYMBOL:
                                        // Symbols are joined with commas like strings but get no
                                        // switch handling.
                                        output.WriteAttributeString(TagType, "Symbol");
                                        StringBuilder symbols = new StringBuilder(g.Values.Count * 20);
                                        for (int i = 0; i < g.Values.Count; i++)
                                        {
                                            symbols.Append((string)g.Values[i]);
                                            if (i < g.Values.Count - 1)
                                                symbols.Append(",");
                                        }
                                        output.WriteAttributeString(TagValue, symbols.ToString());
                                        break;
                                }
                                // The slot element is closed before its facets, so facet elements
                                // are siblings that point back to the slot through the "slot"
                                // attribute.
                                output.WriteEndElement();

                                // A null field list writes no facets. Each field otherwise becomes
                                // one facet named after the field.
                                if (g.Fields != null)
                                {
                                    foreach (KnowledgeBase.KbObject.KbSlot.KbField h in g.Fields)
                                    {
                                        output.WriteStartElement("facet"); // facet
                                        output.WriteAttributeString(TagName, h.name);
                                        output.WriteAttributeString("slot", g.name);
                                        switch (h.type)
                                        {
                                            case KnowledgeBase.KbObject.KbSlot.SlotType.INT:
                                                output.WriteAttributeString(TagType, "Integer");
                                                output.WriteAttributeString(TagValue, h.IntValue.ToString());
                                                break;
                                            case KnowledgeBase.KbObject.KbSlot.SlotType.FLOAT:
                                                output.WriteAttributeString(TagType, "Real");
                                                output.WriteAttributeString(TagValue, string.Format(nfi, "{0:G}", h.FloatValue));
                                                break;
                                            case KnowledgeBase.KbObject.KbSlot.SlotType.BOOLEAN:
                                                output.WriteAttributeString(TagType, "Boolean");
                                                output.WriteAttributeString(TagValue, h.BoolValue.ToString());
                                                break;
                                            case KnowledgeBase.KbObject.KbSlot.SlotType.STRING:
                                                output.WriteAttributeString(TagType, "String");
                                                StringBuilder sb = new StringBuilder(h.Values.Count * 20);
                                                for (int i = 0; i < h.Values.Count; i++)
                                                {
                                                    sb.Append((string)h.Values[i]);
                                                    if (i < h.Values.Count - 1)
                                                        sb.Append(",");
                                                }
                                                output.WriteAttributeString(TagValue, sb.ToString());
                                                // String facets also carry the parent slot's
                                                // valueclass, not a valueclass of their own.
                                                if (valueclass != null) output.WriteAttributeString(_f35da_, valueclass);
                                                break;
                                            case KnowledgeBase.KbObject.KbSlot.SlotType.SYMBOL:
                                                output.WriteAttributeString(TagType, "Symbol");
                                                StringBuilder facet_symbols = new StringBuilder(h.Values.Count * 20);
                                                for (int i = 0; i < h.Values.Count; i++)
                                                {
                                                    facet_symbols.Append((string)h.Values[i]);
                                                    if (i < h.Values.Count - 1)
                                                        facet_symbols.Append(",");
                                                }
                                                output.WriteAttributeString(TagValue, facet_symbols.ToString());
                                                break;
                                        }
                                        output.WriteEndElement();
                                    }
                                }
                            }
                        }
                    }

                    // Handlers are emitted only when a SWITCH_SLOT matched and at least one
                    // OPEN/CLOSED token was recorded. This can happen even when the slot itself
                    // was not marked multistate.
                    if (user_switch_var_name != null && switch_values.Count > 0)
                    {
                        // even if the switch is hidden, we want behave in the same way on SCADA
                        if (user_switch)
                        {
                            // On MouseDown, an Inactive switch is set to Active and updates its
                            // picture, arrow and sound. When touch_switch is false, the else
                            // branch sets it back to Inactive, which makes the switch a toggle.
                            output.WriteStartElement("eventhandler"); // eventhandler
                            output.WriteAttributeString(TagType, "MouseDown");
                            output.WriteStartElement("if");
                            output.WriteStartElement("equal");
                            output.WriteAttributeString("var", user_switch_var_name);
                            output.WriteAttributeString("value", "Inactive");
                            output.WriteEndElement(); // equal
                            output.WriteEndElement(); // if

                            output.WriteStartElement("then");
                            output.WriteStartElement("action");
                            output.WriteAttributeString("var", user_switch_var_name);
                            output.WriteAttributeString("value", "Active");
                            output.WriteEndElement(); // action
                            if (picture_translation.ContainsKey("Active"))
                            {
                                output.WriteStartElement("action");
                                output.WriteAttributeString("var", "picture");
                                output.WriteAttributeString("value", picture_translation["Active"]);
                                output.WriteEndElement(); // action
                            }
                            if (active_value != null && switch_values.ContainsKey(active_value))
                            {
                                output.WriteStartElement("action");
                                output.WriteAttributeString("var", "active-arrow");
                                // The arrow is "True" when ACTIVE_VALUE's number is exactly 1. For
                                // example, ACTIVE_VALUE "CLOSED" with the default numbering gives
                                // "True" here. A field-assigned number such as 5 gives "False" in
                                // both branches.
                                output.WriteAttributeString("value", (switch_values[active_value] == 1).ToString());
                                output.WriteEndElement(); // action
                            }
                            if (switch_sound != null)
                            {
                                output.WriteStartElement("action");
                                output.WriteAttributeString("play-sound", switch_sound);
                                output.WriteEndElement(); // action
                            }
                            output.WriteEndElement(); // then

                            // With touch_switch true there is no else branch. The separate MouseUp
                            // handler below resets the switch instead.
                            if (!has_switch_false)
                            {
                                output.WriteStartElement("else");
                                output.WriteStartElement("action");
                                output.WriteAttributeString("var", user_switch_var_name);
                                output.WriteAttributeString("value", "Inactive");
                                output.WriteEndElement(); // action
                                if (picture_translation.ContainsKey("Inactive"))
                                {
                                    output.WriteStartElement("action");
                                    output.WriteAttributeString("var", "picture");
                                    output.WriteAttributeString("value", picture_translation["Inactive"]);
                                    output.WriteEndElement(); // action
                                }
                                if (active_value != null && switch_values.ContainsKey(active_value))
                                {
                                    output.WriteStartElement("action");
                                    output.WriteAttributeString("var", "active-arrow");
                                    // When returning to Inactive, the arrow is "True" only when
                                    // ACTIVE_VALUE's number is 0.
                                    output.WriteAttributeString("value", (switch_values[active_value] == 0).ToString());
                                    output.WriteEndElement(); // action
                                }
                                if (switch_sound != null)
                                {
                                    output.WriteStartElement("action");
                                    output.WriteAttributeString("play-sound", switch_sound);
                                    output.WriteEndElement(); // action
                                }
                                output.WriteEndElement(); // else
                            }
                            output.WriteEndElement(); // eventhandler

                            // The MouseUp handler turns an Active switch back to Inactive, which
                            // completes the momentary press that MouseDown started.
                            if (has_switch_false)
                            {
                                output.WriteStartElement("eventhandler"); // eventhandler
                                output.WriteAttributeString(TagType, "MouseUp");
                                output.WriteStartElement("if");
                                output.WriteStartElement("equal");
                                output.WriteAttributeString("var", user_switch_var_name);
                                output.WriteAttributeString("value", "Active");
                                output.WriteEndElement(); // equal
                                output.WriteEndElement(); // if

                                output.WriteStartElement("then");
                                output.WriteStartElement("action");
                                output.WriteAttributeString("var", user_switch_var_name);
                                output.WriteAttributeString("value", "Inactive");
                                output.WriteEndElement(); // action
                                if (picture_translation.ContainsKey("Inactive"))
                                {
                                    output.WriteStartElement("action");
                                    output.WriteAttributeString("var", "picture");
                                    output.WriteAttributeString("value", picture_translation["Inactive"]);
                                    output.WriteEndElement(); // action
                                }
                                if (active_value != null && switch_values.ContainsKey(active_value))
                                {
                                    output.WriteStartElement("action");
                                    output.WriteAttributeString("var", "active-arrow");
                                    output.WriteAttributeString("value", (switch_values[active_value] == 0).ToString());
                                    output.WriteEndElement(); // action
                                }
                                if (switch_sound != null)
                                {
                                    output.WriteStartElement("action");
                                    output.WriteAttributeString("play-sound", switch_sound);
                                    output.WriteEndElement(); // action
                                }
                                output.WriteEndElement(); // then

                                output.WriteEndElement(); // eventhandler
                            }
                        }
                       
                        // A switch variable named "mode" also gets a ValueChanged handler, whether
                        // or not it is a user switch, so that the picture, arrow and sound follow
                        // value changes from any source.
                        if (user_switch_var_name == "mode")
                        {
                            output.WriteStartElement("eventhandler"); // eventhandler
                            output.WriteAttributeString(TagType, "ValueChanged");

                            output.WriteStartElement("if");

                            output.WriteStartElement("equal");
                            output.WriteAttributeString("var", user_switch_var_name);
                            output.WriteAttributeString("value",  "Inactive");
                            output.WriteEndElement(); // equal
                            output.WriteEndElement(); // if

                            output.WriteStartElement("then");
                            // This handler swaps pictures only when both the Active and Inactive
                            // pictures exist.
                            if (picture_translation.ContainsKey("Inactive") &&
                                picture_translation.ContainsKey("Active"))
                            {
                                output.WriteStartElement("action");
                                output.WriteAttributeString("var", "picture");
                                output.WriteAttributeString("value", picture_translation["Inactive"]);
                                output.WriteEndElement(); // action
                            }
                            if (active_value != null && switch_values.ContainsKey(active_value))
                            {
                                output.WriteStartElement("action");
                                output.WriteAttributeString("var", "active-arrow");
                                output.WriteAttributeString("value", (switch_values[active_value] == 0).ToString());
                                output.WriteEndElement(); // action
                            }
                            if (switch_sound != null)
                            {
                                output.WriteStartElement("action");
                                output.WriteAttributeString("play-sound", switch_sound);
                                output.WriteEndElement(); // action
                            }

                            output.WriteEndElement(); // then

                            output.WriteStartElement("else");
                            if (picture_translation.ContainsKey("Active") &&
                                picture_translation.ContainsKey("Inactive"))
                            {
                                output.WriteStartElement("action");
                                output.WriteAttributeString("var", "picture");
                                output.WriteAttributeString("value", picture_translation["Active"]);
                                output.WriteEndElement(); // action
                            }
                            if (active_value != null && switch_values.ContainsKey(active_value))
                            {
                                output.WriteStartElement("action");
                                output.WriteAttributeString("var", "active-arrow");
                                output.WriteAttributeString("value", (switch_values[active_value] == 1).ToString());
                                output.WriteEndElement(); // action
                            }
                            if (switch_sound != null)
                            {
                                output.WriteStartElement("action");
                                output.WriteAttributeString("play-sound", switch_sound);
                                output.WriteEndElement(); // action
                            }
                            output.WriteEndElement(); // else

                            output.WriteEndElement(); // eventhandler
                        }
                    }
                }

                // Children are written after this node's slots and handlers, so they nest inside
                // this element. For the root node they are written at top level.
                if (_f38b1_.Count > 0)
                {
                    foreach (_c1f3_ h in _f38b1_)
                        h._f38b6_(output);
                }
                if (name != "root")
                    output.WriteEndElement();
            }
            /// <summary>
            /// Works bottom-up: each child first processes its own children. Then every slot name
            /// is counted across all children's lists, and a name whose count equals the number of
            /// children is added to this node once, using the first child's slot object. For
            /// example, with 3 children that each have "speed", the count is 3, so "speed" is
            /// copied up. Counts are per occurrence, so a child listing a name twice adds 2. Names
            /// already present in this node are left as they are, and the children keep their own
            /// slots.
            /// </summary>
            public void _f38c2_()
            {
                if (_f38b1_.Count > 0)
                {
                    foreach (_c1f3_ c in _f38b1_)
                        c._f38c2_();

                    List<KnowledgeBase.KbObject.KbSlot> duplicates = new List<KnowledgeBase.KbObject.KbSlot>();

                    // get variables that exist in all children, move one level up
                    Dictionary<string, int> counts = new Dictionary<string, int>();
                    foreach (_c1f3_ c in _f38b1_)
                    {
                        foreach (KnowledgeBase.KbObject.KbSlot j in c._f3907_)
                        {
                            if (!counts.ContainsKey(j.name))
                                counts.Add(j.name, 1);
                            else
                                counts[j.name]++;
                        }
                    }
                    foreach (_c1f3_ c in _f38b1_)
                        foreach (KnowledgeBase.KbObject.KbSlot j in c._f3907_)
                            if (counts[j.name] == _f38b1_.Count)
                            {
                                bool found = false;
                                foreach (KnowledgeBase.KbObject.KbSlot k in this._f3907_)
                                    if (k.name == j.name)
                                    {
                                        found = true; break;
                                    }
                                if (!found)
                                    this._f3907_.Add(j);
                            }
                    List<KnowledgeBase.KbObject.KbSlot> new_list = new List<KnowledgeBase.KbObject.KbSlot>();
                    foreach (KnowledgeBase.KbObject.KbSlot j in this._f3907_)
                        if (!duplicates.Contains(j)) new_list.Add(j);
                    this._f3907_ = new_list;
                }
            }

            /// <summary>
            /// Works bottom-up, removing from every node any slot whose name is in `_f38b2_` or
            /// starts with "con_descr".
            /// </summary>
            public void _f38c3_() 
            {
                if (_f38b1_.Count > 0)
                {
                    foreach (_c1f3_ c in _f38b1_)
                        c._f38c3_();
                }

                // remove uninteresting variables
                bool done = false;
                // The scan restarts after each removal, because removing from a list during
                // `foreach` makes the enumerator throw InvalidOperationException. The loop ends
                // after a pass that removes nothing.
                while (!done)
                {
                    done = true;
                    foreach (KnowledgeBase.KbObject.KbSlot h in _f3907_)
                        if (_f38b2_.Contains(h.name) || h.name.StartsWith("con_descr"))
                        {
                            _f3907_.Remove(h);
                            done = false;
                            break;
                        }
                }
            }
        }
        
#region Private methods

#region Regular expression cleanup methods

        /// <summary>
        /// A regex match evaluator. It keeps the "pre" group and replaces the "bin" group with its
        /// mapped value when the map has it, otherwise with the original text. It always appends a
        /// closing double quote, so the pattern should consume that quote. For example, pre
        /// `src="`, with bin "a" mapped to "b", gives `src="b"`.
        /// </summary>
        private sealed class bp
        {
            /// <summary>
            /// The lookup map must be assigned before `adt` is used, because the method reads it
            /// without a null check.
            /// </summary>
            public Dictionary<string, string> _f3900_;

            public string adt(Match m)
            {
                string bin = m.Groups["bin"].Value;
                if (_f3900_.ContainsKey(bin))
                    return m.Groups["pre"].Value + _f3900_[bin] + "\"";
                return m.Groups["pre"].Value + bin + "\"";
            }
        }

        /// <summary>
        /// A regex match evaluator like `bp`, but a known "bin" value is replaced by `_f3667_`
        /// followed by its integer from `bin_ref`. For example, {"x": 4} turns bin "x" into
        /// `_f3667_` + "4" plus the closing quote. An unknown bin is kept unchanged.
        /// </summary>
        private sealed class bq
        {
            /// <summary>
            /// Must be assigned before `adu` is used. Each key maps to the number written after
            /// `_f3667_`.
            /// </summary>
            public Dictionary<string, int> bin_ref;

            public string adu(Match m)
            {
                string bin = m.Groups["bin"].Value;
                if (bin_ref.ContainsKey(bin))
                    return m.Groups["pre"].Value + _f3667_ + bin_ref[bin].ToString() + "\"";
                return m.Groups["pre"].Value + bin + "\"";
            }
        }

#endregion

#endregion

#region delegates

        /// <summary>
        /// delegate for asking user password
        /// </summary>
        public delegate string AskForPasswordDelegate(FTFileIO xml, string filename);
        /// <summary>
        /// delegate for translating picture file URI to Bitmap
        /// </summary>
        public delegate Bitmap GetBitmapFromFileDelegate(string filename, int w, int h, BackgroundWorker _f2380_);
        /// <summary>
        /// delegate for showing validation messages
        /// </summary>
        public delegate string ShowValidationMessagesDelegate(FTFileIO xml, string filename);

#endregion
    }
}
