/*
 * Converts program values (numbers, booleans, length units, divider counting modes, line styles
 * and colours) to and from XML attribute text in matching pairs. The CreateAttribute overloads
 * format a value into a new attribute of the given document, and the GetAttribute overloads read
 * the same attribute back from a node. Numbers go through the invariant culture both ways, and
 * enumerations go through the shared tokens in AttributeValues, so text written by one side is
 * understood by the other. Exceptions raised while setting or reading a value are swallowed:
 * writers return the attribute without that value, and readers return false (or "" for the string
 * reader) with the out parameter left at a fixed default.
 */
using System;
using System.Xml;
using System.Globalization;
using GalriVia;
using System.Drawing;

namespace CreateCircFileM2
{
    static class FTXMLHelper
    {
        #region Create Attributes
        /// <summary>
        /// The text is stored as given; doc.CreateAttribute runs outside the try, so an invalid
        /// attribute name still throws to the caller.
        /// </summary>
        public static XmlAttribute CreateAttribute(XmlDocument doc, string name, string value)
        {
            XmlAttribute attribute = doc.CreateAttribute(name);
            try
            {
                attribute.Value = value;
            }
            catch (Exception)
            {
            }

            return attribute;
        }

        public static XmlAttribute CreateAttribute(XmlDocument doc, string name, double value)
        {
            XmlAttribute attribute = doc.CreateAttribute(name);
            try
            {
                // The invariant culture keeps '.' as the decimal point whatever the machine's
                // culture, so 2.5 is written as "2.5" and never as "2,5", which is what the
                // invariant-culture double reader expects.
                attribute.Value = value.ToString(CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
            }

            return attribute;
        }

        public static XmlAttribute CreateAttribute(XmlDocument doc, string name, int value)
        {
            XmlAttribute attribute = doc.CreateAttribute(name);
            try
            {
                // Invariant formatting keeps the text independent of the machine's culture, to
                // match the int reader below.
                attribute.Value = value.ToString(CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
            }

            return attribute;
        }

        public static XmlAttribute CreateAttribute(XmlDocument doc, string name, bool value)
        {
            XmlAttribute attribute = doc.CreateAttribute(name);
            try
            {
                // bool.ToString gives "True" or "False", and lowering it gives "true" or "false";
                // bool.TryParse in the reader ignores case, so both spellings read back.
                attribute.Value = value.ToString(CultureInfo.InvariantCulture).ToLower();
            }
            catch (Exception)
            {
            }

            return attribute;
        }

        public static XmlAttribute CreateAttribute(XmlDocument doc, string name, FTUnitLength unit)
        {
            XmlAttribute attribute = doc.CreateAttribute(name);
            try
            {
                // The unit text comes from FTConvert, and the unit reader passes it back through
                // FTConvert.GetFTUnitLength.
                attribute.Value = FTConvert.GetUnitLengthStr(unit);
            }
            catch (Exception)
            {
            }

            return attribute;
        }

        public static XmlAttribute CreateAttribute(XmlDocument doc, string name, PageDivisionData.DividerCountMode numberingScheme)
        {
            XmlAttribute attribute = doc.CreateAttribute(name);
            try
            {
                // Any mode not listed is written as "numbers", so it reads back as Number.
                switch (numberingScheme)
                {
                    case GalriVia.PageDivisionData.DividerCountMode._ea7_: attribute.Value = AttributeValues.capitalLetters; break;
                    case GalriVia.PageDivisionData.DividerCountMode._ea8_: attribute.Value = AttributeValues.lowerLetters; break;
                    case GalriVia.PageDivisionData.DividerCountMode.Number: attribute.Value = AttributeValues.numbers; break;
                    default: attribute.Value = AttributeValues.numbers; break;
                }
            }
            catch (Exception)
            {
            }

            return attribute;
        }

        public static XmlAttribute CreateAttribute(XmlDocument doc, string name, LineStyle style)
        {
            XmlAttribute attribute = doc.CreateAttribute(name);
            try
            {
                // STY_STDLINE and any style not listed are written as "solid", which reads back as
                // STY_STDLINE.
                switch (style)
                {
                    case LineStyle.STY_DASH: attribute.Value = AttributeValues.dash; break;
                    case LineStyle.STY_DASHDOT: attribute.Value = AttributeValues.dashdot; break;
                    case LineStyle.STY_DOT: attribute.Value = AttributeValues.dot; break;
                    default: attribute.Value = AttributeValues.solid; break;
                }
            }
            catch (Exception)
            {
            }

            return attribute;
        }

        public static XmlAttribute CreateAttribute(XmlDocument doc, string name,Color color)
        {
            XmlAttribute attribute = doc.CreateAttribute(name);
            try
            {
                // Alpha comes first, as #AARRGGBB; for example Color.FromArgb(255, 0, 128, 255)
                // becomes "#FF0080FF", the packed layout that Color.FromArgb(int) in the reader
                // expects.
                attribute.Value = String.Format("#{0:X2}{1:X2}{2:X2}{3:X2}",color.A,color.R, color.G, color.B);
            }
            catch (Exception)
            {
            }

            return attribute;
        }
        #endregion

        #region Read Attributes
        /// <summary>
        /// Returns "" when the node has no attribute collection (non-element nodes), the attribute
        /// is missing, or an exception occurs, so a missing attribute can't be told apart from one
        /// present with no text.
        /// </summary>
        public static string GetAttribute(XmlNode node,string attribute)
        {
            try
            {
                if (node.Attributes != null)
                {
                    XmlAttribute att = node.Attributes[attribute];
                    if (att != null)
                        return att.Value;
                }
            }
            catch (Exception)
            {
            }

            return "";
        }

        /// <summary>
        /// On failure the out value is 0 and the result is false. NumberStyles.Number accepts
        /// thousands separators and a sign; exponent notation such as "1e3" is also accepted.
        /// </summary>
        public static bool GetAttribute(XmlNode node, string attribute, out double value)
        {
            value = default(double);

            try
            {
                if (node.Attributes != null)
                {
                    XmlAttribute att = node.Attributes[attribute];
                    if (att != null)
                    {
                        double result;
                        // With the invariant culture ',' is only a thousands separator, so "1,5"
                        // reads as 15, not 1.5.
                        if (Double.TryParse(att.Value, NumberStyles.Number | NumberStyles.AllowExponent, CultureInfo.InvariantCulture, out result))
                        {
                            value = result;
                            return true;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return false;
        }

        public static bool GetAttribute(XmlNode node, string attribute, out int value)
        {
            value = default(int);

            try
            {
                if (node.Attributes != null)
                {
                    XmlAttribute att = node.Attributes[attribute];
                    if (att != null)
                    {
                        int result;
                        // NumberStyles.Number allows a decimal point, so "3.0" reads as 3, while
                        // "3.5", "1e3" or a value outside the int range fails and leaves 0.
                        if (int.TryParse(att.Value, NumberStyles.Number, CultureInfo.InvariantCulture, out result))
                        {
                            value = result;
                            return true;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return false;
        }

        public static bool GetAttribute(XmlNode node, string attribute, out bool value)
        {
            value = default(bool);

            try
            {
                if (node.Attributes != null)
                {
                    XmlAttribute att = node.Attributes[attribute];
                    if (att != null)
                    {
                        bool result;
                        // Only "true" or "false" is accepted, in any case and with surrounding
                        // whitespace; "1" or "yes" fails and leaves false.
                        if (bool.TryParse(att.Value, out result))
                        {
                            value = result;
                            return true;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return false;
        }

        public static bool GetAttribute(XmlNode node, string attribute, out FTUnitLength unit)
        {
            unit = FTUnitLength.Unit_mm;

            try
            {
                if (node.Attributes != null)
                {
                    XmlAttribute att = node.Attributes[attribute];
                    if (att != null)
                    {
                        // Any present attribute returns true with whatever GetFTUnitLength gives;
                        // if it throws, the unit stays Unit_mm and the result is false.
                        FTUnitLength result = FTConvert.GetFTUnitLength(att.Value);
                        unit = result;
                        return true;
                    }
                }
            }
            catch (Exception)
            {
            }

            return false;
        }

        public static bool GetAttribute(XmlNode node, string attribute, out PageDivisionData.DividerCountMode unit)
        {
            unit = PageDivisionData.DividerCountMode.Number;

            try
            {
                if (node.Attributes != null)
                {
                    XmlAttribute att = node.Attributes[attribute];
                    if (att != null)
                    {                        
                        // The tokens are tested in turn and ignore case; text matching none of
                        // them keeps Number and still returns true, so the result only says the
                        // attribute exists.
                        if (att.Value.Equals(AttributeValues.capitalLetters,StringComparison.InvariantCultureIgnoreCase)) unit = PageDivisionData.DividerCountMode._ea7_;
                        if (att.Value.Equals(AttributeValues.lowerLetters, StringComparison.InvariantCultureIgnoreCase)) unit = PageDivisionData.DividerCountMode._ea8_;
                        if (att.Value.Equals(AttributeValues.numbers, StringComparison.InvariantCultureIgnoreCase)) unit = PageDivisionData.DividerCountMode.Number;
                      
                        return true;
                    }
                }
            }
            catch (Exception)
            {
            }

            return false;
        }

        public static bool GetAttribute(XmlNode node, string attribute, out LineStyle style)
        {
            style = LineStyle.STY_STDLINE;

            try
            {
                if (node.Attributes != null)
                {
                    XmlAttribute att = node.Attributes[attribute];
                    if (att != null)
                    {
                        // As with the counting mode, unknown text keeps STY_STDLINE and still
                        // returns true.
                        if (att.Value.Equals(AttributeValues.solid, StringComparison.InvariantCultureIgnoreCase)) style = LineStyle.STY_STDLINE;
                        if (att.Value.Equals(AttributeValues.dash, StringComparison.InvariantCultureIgnoreCase)) style = LineStyle.STY_DASH;
                        if (att.Value.Equals(AttributeValues.dot, StringComparison.InvariantCultureIgnoreCase)) style = LineStyle.STY_DOT;
                        if (att.Value.Equals(AttributeValues.dashdot, StringComparison.InvariantCultureIgnoreCase)) style = LineStyle.STY_DASHDOT;

                        return true;
                    }
                }
            }
            catch (Exception)
            {
            }

            return false;
        }

        public static bool GetAttribute(XmlNode node, string attribute, out Color color)
        {
            color = Color.Black;

            try
            {
                if (node.Attributes != null)
                {
                    XmlAttribute att = node.Attributes[attribute];
                    if (att != null)
                    {
                        string val = att.Value;
                        // HexNumber parses all eight digits into the int bit pattern, so
                        // "FF0080FF" becomes a negative int that Color.FromArgb unpacks as A=255,
                        // R=0, G=128, B=255. Six digits such as "#0080FF" leave alpha at 0, giving
                        // a fully transparent colour.
                        int i = Int32.Parse(val.Replace("#", ""), System.Globalization.NumberStyles.HexNumber);
                        Color c = Color.FromArgb(i);

                        color = c;                        
                        return true;
                    }
                }
            }
            catch (Exception)
            {
            }

            // Reached on a missing attribute or on text that isn't valid hex or is too long for an
            // int; the colour stays Black.
            return false;
        }

        #endregion

        /// <summary>
        /// Tokens shared by the writers and readers, so both sides always use the same spelling.
        /// </summary>
        private class AttributeValues
        {
            public static string capitalLetters="capital-letters";
            public static string lowerLetters="lower-letters";
            public static string numbers="numbers";
            public static string solid="solid";
            public static string dash="dash";
            public static string dot="dot";
            public static string dashdot="dashdot";

        }
    }
}
