using System.Collections.Generic;
using System.Xml;

namespace GalriVia
{
    public partial class FTFileIO
    {
        // Names of the sets file (user variables, observed, disabled and highlighted gates,
        // controller slots) written by SaveXMLSets and read by LoadXMLSets. No other file reads
        // this format; the root and the type/symbol names are the document's own.
        private static string fluiddraw5 { get { return _f357a_; } }
        private static string type { get { return TagType; } }
        private static string symbol { get { return _f3582_; } }
        private const string sets = "sets";
        private const string varname = "var-name";
        private const string var_value = "var-value";
        private const string user_vars_set = "user-variables";
        private const string observed_gates_set = "observed-gates";
        private const string observed_gate = "observed-gate";
        private const string observed_signals_set = "observed-signals";
        private const string observed_signal = "observed-signal";
        private const string disabled_gates_set = "disabled-gates";
        private const string disabled_gate = "disabled-gate";
        private const string hilighted_gates_set = "highlighted-gates";
        private const string hilighted_gate = "highlighted-gate";
        private const string controller_slots_set = "controller-slots";
        private const string controller_slot = "controller-slot";

        /// <summary> One element holding the strings as lines of its text. </summary>
        private void WriteStringCollectionElement(string internal_name, string[] values)
        {
            TryWriteStartElement(internal_name);
            WriteStringArray(internal_name, values);
            output.WriteEndElement();
        }

        /// <summary>
        /// The lines of the element the reader stands on when it has the given name; otherwise
        /// default_value.
        /// </summary>
        private string[] ReadStringCollectionElement(string internal_name, string[] default_value)
        {
            if (input.NodeType == XmlNodeType.Element && input.Name == internal_name)
            {
                if (input.IsEmptyElement) return new string[0];
                return ReadStringArrayAttribute(internal_name, default_value);
            }
            return default_value;
        }

        /// <summary>
        /// Reads one enumeration element of a library: its name (ident) and the value of each
        /// symbol child, e.g. Mode: Inactive = 0, Active = 1. The reader ends on the enumeration's
        /// end tag.
        /// </summary>
        private Dictionary<string, int> LoadEnumeration(XmlReader reader, out string enum_name)
        {
            enum_name = reader.GetAttribute(TagIdent);
            Dictionary<string, int> symbols = new Dictionary<string, int>();
            if (reader.IsEmptyElement) return symbols;
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == _f3582_)
                    {
                        string symbol_name = reader.GetAttribute(TagIdent);
                        int symbol_value;
                        if (symbol_name != null && int.TryParse(reader.GetAttribute(TagValue), out symbol_value))
                            symbols[symbol_name] = symbol_value;
                    }
                    _f3856_();
                }
                else if (reader.NodeType == XmlNodeType.EndElement) break;
            }
            return symbols;
        }
    }
}
