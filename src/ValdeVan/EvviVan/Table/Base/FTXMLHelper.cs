/*
 * Converts typed values to and from XML attribute text. Each CreateAttribute overload makes an
 * attribute on the given document and writes the value in a fixed text form: invariant numbers,
 * lower-case booleans, "#AARRGGBB" colors, enum names, and the keywords in XmlValues. Each
 * GetAttribute overload reads that same form back into an out parameter. Readers assign a default
 * first and return false when the node lacks the attribute or parsing throws, so a caller can keep
 * its own value on false. Writers and readers share the XmlValues keywords, so changing a keyword
 * stops earlier output from being read back.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Globalization;

#pragma warning disable 1591 // Missing XML comment for publicly visible type or member

namespace ValdeVan.EvviVan.Table.Base
{
    /// <summary>
    /// Every method catches exceptions raised while formatting or reading a value. In the writers,
    /// only doc.CreateAttribute runs outside a try.
    /// </summary>
    internal static class FTXMLHelper
    {
        /// <summary>
        /// XmlAttributeCreate
        /// </summary>
        public static XmlAttribute CreateAttribute(XmlDocument doc, string name, string value)
        {
            // A null document or an invalid XML name throws to the caller, because only the value
            // assignment is guarded; if that assignment fails, the attribute is returned without
            // the value.
            XmlAttribute attribute = doc.CreateAttribute(name);
            try { attribute.Value = value; } 
            catch (Exception) { }
            return attribute;
        }
        public static XmlAttribute CreateAttribute(XmlDocument doc, string name, double value)
        {
            XmlAttribute attribute = doc.CreateAttribute(name);
            // Invariant culture keeps "." as the decimal separator whatever the user's locale,
            // e.g. 2.5 gives "2.5" rather than "2,5", which matches the invariant parse in the
            // double reader.
            try { attribute.Value = value.ToString(CultureInfo.InvariantCulture); }
            catch (Exception) { }
            return attribute;
        }
        public static XmlAttribute CreateAttribute(XmlDocument doc, string name, int value)
        {
            XmlAttribute attribute = doc.CreateAttribute(name);
            try { attribute.Value = value.ToString(CultureInfo.InvariantCulture); }
            catch (Exception) { }
            return attribute;
        }
        public static XmlAttribute CreateAttribute(XmlDocument doc, string name, bool value)
        {
            XmlAttribute attribute = doc.CreateAttribute(name);
            // bool.ToString gives "True" or "False"; lower-casing writes "true" or "false", which
            // bool.TryParse in the reader accepts because it ignores case.
            try { attribute.Value = value.ToString(CultureInfo.InvariantCulture).ToLower(); }
            catch (Exception) { }
            return attribute;
        }
        public static XmlAttribute CreateAttribute(XmlDocument doc, string name, GalriVia.FTUnitLength unit)
        {
            XmlAttribute attribute = doc.CreateAttribute(name);
            // The text comes from FTConvert.GetUnitLengthStr; the reader turns it back into a unit
            // with FTConvert.GetFTUnitLength.
            try { attribute.Value = GalriVia.FTConvert.GetUnitLengthStr(unit); }
            catch (Exception) { }
            return attribute;
        }
        public static XmlAttribute CreateAttribute(XmlDocument doc, string name, GalriVia.PageDivisionData.DividerCountMode numberingScheme)
        {
            XmlAttribute attribute = doc.CreateAttribute(name);

            try
            {
                // Modes without their own case fall to default and are written as "numbers", the
                // same text as Number.
                switch (numberingScheme)
                {
                    case GalriVia.PageDivisionData.DividerCountMode._ea8_:
                        attribute.Value = FTXMLHelper.XmlValues.lowerLetters;
                        break;
                    case GalriVia.PageDivisionData.DividerCountMode._ea7_:
                        attribute.Value = FTXMLHelper.XmlValues.capitalLetters;
                        break;
                    case GalriVia.PageDivisionData.DividerCountMode.Number:
                        attribute.Value = FTXMLHelper.XmlValues.numbers;
                        break;
                    default:
                        attribute.Value = FTXMLHelper.XmlValues.numbers;
                        break;
                }
            }
            catch (Exception) { }

            return attribute;
        }
        public static XmlAttribute CreateAttribute(XmlDocument doc, string name, GalriVia.LineStyle style)
        {
            XmlAttribute attribute = doc.CreateAttribute(name);
            try
            {
                // Every style other than dash, dash-dot and dot, STY_STDLINE included, is written
                // as "solid", which the reader maps back to STY_STDLINE.
                switch (style)
                {
                    case GalriVia.LineStyle.STY_DASH:
                        attribute.Value = FTXMLHelper.XmlValues.dash;
                        break;
                    case GalriVia.LineStyle.STY_DASHDOT:
                        attribute.Value = FTXMLHelper.XmlValues.dashdot;
                        break;
                    case GalriVia.LineStyle.STY_DOT:
                        attribute.Value = FTXMLHelper.XmlValues.dot;
                        break;
                    default:
                        attribute.Value = FTXMLHelper.XmlValues.solid;
                        break;
                }
            }
            catch (Exception) { }

            return attribute;
        }
        public static XmlAttribute CreateAttribute(XmlDocument doc, string name, Color color)
        {
            XmlAttribute attribute = doc.CreateAttribute(name);
            // Alpha comes first in eight hex digits, e.g. opaque red (A 255, R 255, G 0, B 0)
            // gives "#FFFF0000". This is the layout Color.FromArgb(int) expects in the reader.
            try { attribute.Value = string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", color.A, color.R, color.G, color.B); }
            catch (Exception) { }
            return attribute;
        }
        public static XmlAttribute CreateAttribute(XmlDocument doc, string name, HorizontalAlignment align)
        {
            XmlAttribute attribute = doc.CreateAttribute(name);
            // The "g" format writes the member name, e.g. HorizontalAlignment.left gives "left"; a
            // value with no named member is written as its number.
            try { attribute.Value = Enum.Format(typeof(HorizontalAlignment), align, "g"); }
            catch (Exception) { }
            return attribute;
        }
        public static XmlAttribute CreateAttribute(XmlDocument doc, string name, VerticalAlignment align)
        {
            XmlAttribute attribute = doc.CreateAttribute(name);
            try { attribute.Value = Enum.Format(typeof(VerticalAlignment), align, "g"); }
            catch (Exception) { }
            return attribute;
        }
        public static XmlAttribute CreateAttribute(XmlDocument doc, string name, FontStyle style)
        {
            XmlAttribute attribute = doc.CreateAttribute(name);
            // FontStyle is a flags enum, so "g" lists combined flags: Bold | Italic gives "Bold,
            // Italic", lower-cased to "bold, italic". The reader's case-insensitive Enum.Parse
            // accepts that comma list.
            try { attribute.Value = Enum.Format(typeof(FontStyle), style, "g").ToLower(); }
            catch (Exception) { }
            return attribute;
        }
        /// <summary>
        /// XmlAttributeGet
        /// </summary>
        public static string GetAttribute(XmlNode node, string attribute)
        {
            try
            {
                if (node.Attributes != null)
                {
                    XmlAttribute xmlAttribute = node.Attributes[attribute];
                    if (xmlAttribute != null) return xmlAttribute.Value;
                }
            }
            catch (Exception) { }
            return "";
        }
        public static bool GetAttribute(XmlNode node, string attribute, out double value)
        {
            // Assigned before any check because an out parameter must be set on every path; a
            // false return leaves 0.0.
            value = 0.0;
            try
            {
                if (node.Attributes != null)
                {
                    XmlAttribute xmlAttribute = node.Attributes[attribute];
                    double val;
                    // NumberStyles.Number allows thousands separators and surrounding whitespace;
                    // AllowExponent also accepts the exponent form the writer emits, e.g. "1E-05".
                    if (xmlAttribute != null && double.TryParse(xmlAttribute.Value, NumberStyles.Number | NumberStyles.AllowExponent, CultureInfo.InvariantCulture, out val))
                    {
                        value = val;
                        return true;
                    }
                }
            }
            catch (Exception) { }
            return false;
        }
        public static bool GetAttribute(XmlNode node, string attribute, out int value)
        {
            value = 0;
            try
            {
                if (node.Attributes != null)
                {
                    XmlAttribute xmlAttribute = node.Attributes[attribute];
                    int val;
                    // NumberStyles.Number accepts surrounding whitespace, a sign and group
                    // separators, so "1,024" reads as 1024. Unlike the double reader, no exponent
                    // is allowed.
                    if (xmlAttribute != null && int.TryParse(xmlAttribute.Value, NumberStyles.Number, CultureInfo.InvariantCulture, out val))
                    {
                        value = val;
                        return true;
                    }
                }
            }
            catch (Exception) { }
            return false;
        }
        public static bool GetAttribute(XmlNode node, string attribute, out bool value)
        {
            value = false;
            try
            {
                if (node.Attributes != null)
                {
                    XmlAttribute xmlAttribute = node.Attributes[attribute];
                    bool val;
                    // bool.TryParse accepts "true" or "false" in any case; text such as "1" or
                    // "yes" fails and leaves false.
                    if (xmlAttribute != null && bool.TryParse(xmlAttribute.Value, out val))
                    {
                        value = val;
                        return true;
                    }
                }
            }
            catch (Exception) { }
            return false;
        }
        public static bool GetAttribute(XmlNode node, string attribute, out GalriVia.FTUnitLength unit)
        {
            // Unit_mm is the fallback only when the attribute is absent. Once it is present,
            // whatever GetFTUnitLength returns is taken and true is returned.
            unit = GalriVia.FTUnitLength.Unit_mm;
            try
            {
                if (node.Attributes != null)
                {
                    XmlAttribute xmlAttribute = node.Attributes[attribute];
                    if (xmlAttribute != null)
                    {
                        unit = GalriVia.FTConvert.GetFTUnitLength(xmlAttribute.Value);
                        return true;
                    }
                }
            }
            catch (Exception) { }
            return false;
        }
        public static bool GetAttribute(XmlNode node, string attribute, out GalriVia.PageDivisionData.DividerCountMode unit)
        {
            unit = GalriVia.PageDivisionData.DividerCountMode.Number;
            try
            {
                if (node.Attributes != null)
                {
                    XmlAttribute xmlAttribute = node.Attributes[attribute];
                    if (xmlAttribute != null)
                    {
                        // Three independent case-insensitive checks. Text matching none of them
                        // keeps Number and the method still returns true, so true means the
                        // attribute is present, not that it was recognized.
                        if (xmlAttribute.Value.Equals(FTXMLHelper.XmlValues.capitalLetters, StringComparison.InvariantCultureIgnoreCase))
                            unit = GalriVia.PageDivisionData.DividerCountMode._ea7_;
                        if (xmlAttribute.Value.Equals(FTXMLHelper.XmlValues.lowerLetters, StringComparison.InvariantCultureIgnoreCase))
                            unit = GalriVia.PageDivisionData.DividerCountMode._ea8_;
                        if (xmlAttribute.Value.Equals(FTXMLHelper.XmlValues.numbers, StringComparison.InvariantCultureIgnoreCase))
                            unit = GalriVia.PageDivisionData.DividerCountMode.Number;
                        return true;
                    }
                }
            }
            catch (Exception) { }
            return false;
        }
        public static bool GetAttribute(XmlNode node, string attribute, out GalriVia.LineStyle style)
        {
            style = GalriVia.LineStyle.STY_STDLINE;
            try
            {
                if (node.Attributes != null)
                {
                    XmlAttribute xmlAttribute = node.Attributes[attribute];
                    if (xmlAttribute != null)
                    {
                        // Same pattern as the counting mode reader: unknown text leaves
                        // STY_STDLINE and still returns true.
                        if (xmlAttribute.Value.Equals(FTXMLHelper.XmlValues.solid, StringComparison.InvariantCultureIgnoreCase)) 
                            style = GalriVia.LineStyle.STY_STDLINE;
                        if (xmlAttribute.Value.Equals(FTXMLHelper.XmlValues.dash, StringComparison.InvariantCultureIgnoreCase)) 
                            style = GalriVia.LineStyle.STY_DASH;
                        if (xmlAttribute.Value.Equals(FTXMLHelper.XmlValues.dot, StringComparison.InvariantCultureIgnoreCase)) 
                            style = GalriVia.LineStyle.STY_DOT;
                        if (xmlAttribute.Value.Equals(FTXMLHelper.XmlValues.dashdot, StringComparison.InvariantCultureIgnoreCase)) 
                            style = GalriVia.LineStyle.STY_DASHDOT;
                        return true;
                    }
                }
            }
            catch (Exception) { }
            return false;
        }
        public static bool GetAttribute(XmlNode node, string attribute, out Color color)
        {
            color = Color.Black;
            try
            {
                if (node.Attributes != null)
                {
                    XmlAttribute xmlAttribute = node.Attributes[attribute];
                    if (xmlAttribute != null)
                    {
                        string s = xmlAttribute.Value;
                        // Strips "#" and parses the rest as hex into an int. Eight digits with the
                        // high bit set give a negative int, which FromArgb splits into A, R, G, B
                        // bytes, so "#FFFF0000" becomes opaque red. Six digits such as "#FF0000"
                        // leave alpha 0, a fully transparent color. Non-hex text throws, which is
                        // caught, so the method returns false and color stays Black.
                        int num = int.Parse(s.Replace("#", ""), NumberStyles.HexNumber);
                        Color ret = Color.FromArgb(num);
                        color = ret;
                        return true;
                    }
                }
            }
            catch (Exception) { }
            return false;
        }
        public static bool GetAttribute(XmlNode node, string attribute, out HorizontalAlignment align)
        {
            align = HorizontalAlignment.left;
            try
            {
                if (node.Attributes != null)
                {
                    XmlAttribute xmlAttribute = node.Attributes[attribute];
                    if (xmlAttribute != null)
                    {
                        string s = xmlAttribute.Value;
                        // Parses the member name ignoring case; Enum.Parse also accepts a numeric
                        // string. Unknown text throws, which is caught, so align stays left and
                        // false is returned.
                        align = (HorizontalAlignment)Enum.Parse(typeof(HorizontalAlignment), s, true);
                        return true;
                    }
                }
            }
            catch (Exception) { }
            return false;
        }
        public static bool GetAttribute(XmlNode node, string attribute, out VerticalAlignment align)
        {
            align = VerticalAlignment.top;
            try
            {
                if (node.Attributes != null)
                {
                    XmlAttribute xmlAttribute = node.Attributes[attribute];
                    if (xmlAttribute != null)
                    {
                        string s = xmlAttribute.Value;
                        // Same as the horizontal reader, with top as the value kept on failure.
                        align = (VerticalAlignment)Enum.Parse(typeof(VerticalAlignment), s, true);
                        return true;
                    }
                }
            }
            catch (Exception) { }
            return false;
        }
        public static bool GetAttribute(XmlNode node, string attribute, out FontStyle style)
        {
            style = FontStyle.Regular;
            try
            {
                if (node.Attributes != null)
                {
                    XmlAttribute xmlAttribute = node.Attributes[attribute];
                    if (xmlAttribute != null)
                    {
                        string s = xmlAttribute.Value;
                        // Accepts the comma list written by the FontStyle writer, e.g. "bold,
                        // italic" gives Bold | Italic.
                        style = (FontStyle)Enum.Parse(typeof(FontStyle), s, true);
                        return true;
                    }
                }
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Keywords shared by the counting mode and line style writers and readers; the readers
        /// compare against them ignoring case.
        /// </summary>
        private class XmlValues
        {
            public static string capitalLetters = "capital-letters";
            public static string lowerLetters = "lower-letters";
            public static string numbers = "numbers";
            public static string solid = "solid";
            public static string dash = "dash";
            public static string dot = "dot";
            public static string dashdot = "dashdot";
        }
    }
}
