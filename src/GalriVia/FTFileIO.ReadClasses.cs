using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace GalriVia
{
  public partial class FTFileIO
  {
    /// <summary>
    /// Reads one class ("file" element of a library's circuits section) into the library: the
    /// class itself under father, its parameters, slots, facets and gate mappings, and its nested
    /// classes. It is the reverse of the class writer _c1f3_._f38b6_. The reader stands on the
    /// class element and ends on its end tag.
    /// </summary>
    /// <param name="reader">the library reader (the input of this object)</param>
    /// <param name="father">the class the new class derives from</param>
    /// <param name="enumerations">global enumerations of the library (type name to symbol values)</param>
    /// <param name="enumer">enumerations of parameters of the enclosing classes (parameter name to symbol values)</param>
    /// <param name="aliases">display texts of the library (text id to language texts)</param>
    private ComponentLibrary.ComponentClass _f38e9_(XmlReader reader, ComponentLibrary.ComponentClass father, Dictionary<string, Dictionary<string, int>> enumerations, Dictionary<string, Dictionary<string, int>> enumer, Dictionary<string, Dictionary<string, string>> aliases)
    {
      string ident = ReadStringAttribute(TagIdent, null);
      if (string.IsNullOrEmpty(ident) || father == null)
      {
        _f3856_();
        return null;
      }
      int version = ReadIntAttribute("file-version", 100);
      ComponentLibrary.ComponentClass c = _f808_._f2dee_(ident, father, version, true);
      // A class already read with a newer version keeps its definition.
      if (c._f2d08_ > version)
      {
        _f3856_();
        return c;
      }
      string text_id = ReadStringAttribute(_f35d0_, null);
      if (!string.IsNullOrEmpty(text_id) && aliases != null && aliases.ContainsKey(text_id)) c.display_names = aliases[text_id];
      string id = ReadStringAttribute(_f35c1_, null);
      if (!string.IsNullOrEmpty(id)) c._f1233_ = id;
      string alias = ReadStringAttribute("alias", null);
      if (!string.IsNullOrEmpty(alias)) c.aliases = alias;
      c.domains = ReadStringAttribute("domains", c.domains);
      c.help = ReadStringAttribute("help-id", c.help);
      c.shape = ReadStringAttribute("shape", c.shape);
      c.isAbstract = ReadBoolAttribute("abstract", c.isAbstract);
      c.isHidden = ReadBoolAttribute("hidden", c.isHidden);
      c.level = ReadIntAttribute("level", c.level);
      if (reader.IsEmptyElement) return c;

      // Enumerated parameters of this class reach its nested classes, never its siblings.
      Dictionary<string, Dictionary<string, int>> class_enumer = new Dictionary<string, Dictionary<string, int>>(enumer);
      while (reader.Read())
      {
        if (reader.NodeType == XmlNodeType.Element)
        {
          string element = reader.Name;
          if (element == _f35c0_) _f38e9_(reader, c, enumerations, class_enumer, aliases);   // nested class
          else if (element == "output" || element == "VAR" || element == _f35c2_ || element == _f35c3_ || element == _f35cd_ || element == _f35ce_)
          {
            _f38ea_(c, element, enumerations, class_enumer);
            _f3856_();
          }
          else if (element == "facet")
          {
            string facet = ReadStringAttribute(TagName, null);
            string slot = ReadStringAttribute("slot", null);
            if (facet != null && slot != null) _f38eb_(c, slot + ":" + facet);
            _f3856_();
          }
          else if (element == _f3556_)
          {
            // Gate mappings are numbered from 1 in the file and are added in file order.
            string gate = ReadStringAttribute(TagIdent, null);
            string kind = ReadStringAttribute(_f35db_, "");
            if (!string.IsNullOrEmpty(gate)) c.AddSlotString(kind.EndsWith("-label") ? "MoLabelMapping" : "MoGateMapping", gate);
            _f3856_();
          }
          else if (element == _f35f2_)
          {
            // Symbol data of the class, as the component reader reads it (_f37b6_).
            if (!reader.IsEmptyElement)
            {
              while (reader.Read())
              {
                if (reader.NodeType == XmlNodeType.Element)
                {
                  if (reader.Name == TagType && reader.HasAttributes) c._fe85_ = ReadStringAttribute(TagValue, "");
                  else if (reader.Name == _f35f3_ && reader.HasAttributes) c._f2a0e_ = ReadBoolAttribute(TagValue, false);
                  else if (reader.Name == _f35f4_ && reader.HasAttributes) c._f2ae9_ = ReadBoolAttribute(TagValue, false);
                  _f3856_();
                }
                else if (reader.NodeType == XmlNodeType.EndElement) break;
              }
            }
          }
          else _f3856_();   // event handlers and unknown elements
        }
        else if (reader.NodeType == XmlNodeType.EndElement) break;
      }
      return c;
    }

    /// <summary>
    /// One variable element of a class. With a name (MoName) it is a parameter of the kind its
    /// element names; without one it is a slot of the class under its id.
    /// </summary>
    private void _f38ea_(ComponentLibrary.ComponentClass c, string element, Dictionary<string, Dictionary<string, int>> enumerations, Dictionary<string, Dictionary<string, int>> enumer)
    {
      string name = ReadStringAttribute(TagIdent, null);
      string old_name = ReadStringAttribute(TagName, null);
      if (string.IsNullOrEmpty(name))
      {
        if (!string.IsNullOrEmpty(old_name)) _f38eb_(c, old_name);
        return;
      }
      string type = ReadStringAttribute(TagType, "");
      string unit = ReadStringAttribute(_f366c_, null);
      ComponentLibrary.ComponentClass.ParameterBase param = null;
      if (type == "Real")
        param = c.AddParam(name, old_name, unit, unit, ReadDoubleAttribute(TagValue, 0d), ReadDoubleAttribute(_f35ca_, 0d), ReadDoubleAttribute(_f35cb_, 0d));
      else if (type == "Integer")
        param = c.AddParam(name, old_name, ReadIntAttribute(TagValue, 0), ReadIntAttribute(_f35ca_, 0), ReadIntAttribute(_f35cb_, 0));
      else if (type == "Boolean")
        param = c.AddParam(name, old_name, ReadBoolAttribute(TagValue, false));
      else if (enumerations != null && enumerations.ContainsKey(type))
      {
        // Enumerated values are integers; a symbol that is not in the enumeration maps to 0.
        Dictionary<string, int> symbols = enumerations[type];
        string value = ReadStringAttribute(TagValue, "");
        param = c.AddParam(name, old_name, symbols.ContainsKey(value) ? symbols[value] : 0, 0, 0);
        c.SetValueMapping(name, symbols);
        if (!enumer.ContainsKey(name)) enumer.Add(name, symbols);
      }
      else if (type == "" && enumer.ContainsKey(name))
      {
        // A derived class gives the value of an enumerated parameter of its father as a symbol.
        Dictionary<string, int> symbols = enumer[name];
        string value = ReadStringAttribute(TagValue, "");
        param = c.AddParam(name, old_name, symbols.ContainsKey(value) ? symbols[value] : 0, 0, 0);
        c.SetValueMapping(name, symbols);
      }
      else
      {
        param = c.AddParam(name, old_name, ReadStringAttribute(TagValue, ""));
        // A two-state switch ("Mode") lists its states as "state:number" pairs.
        string domain = ReadStringAttribute("fs4-domain", null);
        if (!string.IsNullOrEmpty(domain))
        {
          Dictionary<string, int> mapping = new Dictionary<string, int>();
          foreach (string pair in domain.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
          {
            string[] parts = pair.Split(':');
            int n;
            if (parts.Length == 2 && int.TryParse(parts[1], out n)) mapping[parts[0]] = n;
          }
          if (mapping.Count > 0) c.SetValueMapping(name, mapping);
        }
      }
      if (param == null) return;
      param.SetKind(element);
      string label = ReadStringAttribute(_f356b_, null);
      if (!string.IsNullOrEmpty(label)) param._f9d6_ = label;
      string label_id = ReadStringAttribute(_f35d0_, null);
      if (!string.IsNullOrEmpty(label_id)) param._f9d2_ = label_id;
      int index = ReadIntAttribute("index", -1);
      if (index >= 0) param.index = index;
      double factor = ReadDoubleAttribute("factor", 1.0);
      if (factor != 1.0) c.SetParamFactor(name, factor);
    }

    /// <summary>
    /// A slot (or a facet stored as slot "slot:id") of a class with the value of the element the
    /// reader stands on. Lists are written comma separated.
    /// </summary>
    private void _f38eb_(ComponentLibrary.ComponentClass c, string slot_name)
    {
      string type = ReadStringAttribute(TagType, "");
      string value = ReadStringAttribute(TagValue, "");
      if (type == "Integer")
      {
        int n;
        if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out n)) c.SetSlotInt(slot_name, n);
      }
      else if (type == "Boolean")
      {
        bool b;
        if (bool.TryParse(value, out b)) c.SetSlotBool(slot_name, b);
      }
      else if (type == "Real")
      {
        double d;
        if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
        {
          ComponentLibrary.ComponentClass.FTSlot slot = c._f2de9_(slot_name, true);
          slot.type = ComponentLibrary.ComponentClass.FTSlot.SlotType.FLOAT;
          slot.FloatValue = d;
        }
      }
      else
      {
        ComponentLibrary.ComponentClass.FTSlot slot = c._f2de9_(slot_name, true);
        slot.values.Clear();
        foreach (string s in value.Split(','))
          c.AddSlotString(slot_name, s);
      }
    }
  }
}
