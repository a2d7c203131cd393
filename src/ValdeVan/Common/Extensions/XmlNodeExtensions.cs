/*
 * Writes typed values as XML attributes and reads them back with a fallback default, using text
 * forms that match in both directions: invariant-culture numbers, lowercase booleans and enum
 * names, and #AARRGGBB colors. Every method catches all exceptions; the adders report failure as
 * false, and the getters return the supplied default when the node, its attributes or the
 * attribute are missing or the text cannot be parsed.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace ValdeVan.Common.Extensions
{
    public static class XmlNodeExtensions
    {
        #region Add attribute

        /// <summary>
        /// An owner document is needed to create the attribute, which excludes an XmlDocument
        /// itself, whose OwnerDocument is null; the name must be non-empty.
        /// </summary>
        public static bool AddAttribute(this XmlNode node, string name, string value)
        {
            if (node == null || node.OwnerDocument == null || string.IsNullOrEmpty(name))
                return false;
            try
            {
                XmlAttribute xmlAttribute = node.OwnerDocument.CreateAttribute(name);
                xmlAttribute.Value = value;
                // Nodes other than elements have null Attributes, so this throws and the method
                // returns false; an attribute of the same name already on the node is replaced.
                node.Attributes.Append(xmlAttribute);
                return true;
            }
            catch (Exception)
            {
            }

            return false;
        }

        public static bool AddAttribute(this XmlNode node, string name, double value)
        {
            if (node == null || node.OwnerDocument == null || string.IsNullOrEmpty(name))
                return false;
            try
            {
                XmlAttribute xmlAttribute = node.OwnerDocument.CreateAttribute(name);
                // InvariantCulture keeps a period as decimal separator on any machine, matching
                // what GetAttributeAsDouble parses.
                xmlAttribute.Value = value.ToString(CultureInfo.InvariantCulture);
                node.Attributes.Append(xmlAttribute);
                return true;
            }
            catch (Exception)
            {
            }

            return false;
        }

        public static bool AddAttribute(this XmlNode node, string name, int value)
        {
            if (node == null || node.OwnerDocument == null || string.IsNullOrEmpty(name))
                return false;
            try
            {
                XmlAttribute xmlAttribute = node.OwnerDocument.CreateAttribute(name);
                xmlAttribute.Value = value.ToString(CultureInfo.InvariantCulture);
                node.Attributes.Append(xmlAttribute);
                return true;
            }
            catch (Exception)
            {
            }

            return false;
        }

        public static bool AddAttribute(this XmlNode node, string name, bool value)
        {
            if (node == null || node.OwnerDocument == null || string.IsNullOrEmpty(name))
                return false;
            try
            {
                XmlAttribute xmlAttribute = node.OwnerDocument.CreateAttribute(name);
                // bool.ToString gives "True" or "False"; lowering writes "true" or "false", which
                // bool.TryParse reads back since it ignores case.
                xmlAttribute.Value = value.ToString(CultureInfo.InvariantCulture).ToLower();
                node.Attributes.Append(xmlAttribute);
                return true;
            }
            catch (Exception)
            {
            }

            return false;
        }

        public static bool AddAttribute(this XmlNode node, string name, Enum value)
        {
            if (node == null || node.OwnerDocument == null || string.IsNullOrEmpty(name))
                return false;
            try
            {
                XmlAttribute xmlAttribute = node.OwnerDocument.CreateAttribute(name);
                // Format "g" yields the member name, comma-separated names for a combination of
                // flags, or the number when no name matches.
                xmlAttribute.Value = Enum.Format(value.GetType(), value, "g").ToLower();
                node.Attributes.Append(xmlAttribute);
                return true;
            }
            catch (Exception)
            {
            }

            return false;
        }

        public static bool AddAttribute(this XmlNode node, string name, Color value)
        {
            if (node == null || node.OwnerDocument == null || string.IsNullOrEmpty(name))
                return false;
            try
            {
                XmlAttribute xmlAttribute = node.OwnerDocument.CreateAttribute(name);
                // Each channel becomes two hex digits, alpha first: Color.Red (A 255, R 255, G 0,
                // B 0) is written "#FFFF0000".
                xmlAttribute.Value = String.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", value.A, value.R, value.G, value.B);

                node.Attributes.Append(xmlAttribute);
                return true;
            }
            catch (Exception)
            {
            }

            return false;
        }
        #endregion

        #region Get attribute

        /// <summary>
        /// Returns the raw text, even when empty; only a missing node, attribute collection or
        /// attribute falls back to defaultValue.
        /// </summary>
        public static string GetAttribute(this XmlNode node, string attribute, string defaultValue)
        {
            try
            {
                if (node != null && node.Attributes != null)
                {
                    XmlAttribute xmlAttribute = node.Attributes[attribute];
                    if (xmlAttribute != null)
                        return xmlAttribute.Value;
                }
            }
            catch (Exception)
            {
            }

            return defaultValue;
        }

        public static double GetAttributeAsDouble(this XmlNode node, string attribute, double defaultValue)
        {
            try
            {
                if (node != null && node.Attributes != null)
                {
                    XmlAttribute xmlAttribute = node.Attributes[attribute];
                    if (xmlAttribute != null)
                    {
                        double res;
                        // NumberStyles.Number accepts a sign, decimal point and group separators;
                        // AllowExponent adds the exponent that the writer may emit.
                        if (double.TryParse(xmlAttribute.Value, NumberStyles.Number | NumberStyles.AllowExponent, CultureInfo.InvariantCulture, out res))
                            return res;
                    }
                }
            }
            catch (Exception)
            {
            }

            return defaultValue;
        }

        public static int GetAttributeAsInt(this XmlNode node, string attribute, int defaultValue)
        {
            try
            {
                if (node != null && node.Attributes != null)
                {
                    XmlAttribute xmlAttribute = node.Attributes[attribute];
                    if (xmlAttribute != null)
                    {
                        int res;
                        // NumberStyles.Number admits group separators and a decimal point, so
                        // "1,000" reads as 1000 and "5.0" as 5, while "5.5" fails and yields
                        // defaultValue.
                        if (int.TryParse(xmlAttribute.Value, NumberStyles.Number, CultureInfo.InvariantCulture, out res))
                            return res;
                    }
                }
            }
            catch (Exception)
            {
            }

            return defaultValue;
        }

        public static bool GetAttributeAsBool(this XmlNode node, string attribute, bool defaultValue)
        {
            try
            {
                if (node != null && node.Attributes != null)
                {
                    XmlAttribute xmlAttribute = node.Attributes[attribute];
                    if (xmlAttribute != null)
                    {
                        bool res;
                        // bool.TryParse ignores case and surrounding whitespace but accepts only
                        // "true" or "false", not "1" or "yes".
                        if (bool.TryParse(xmlAttribute.Value, out res))
                            return res;
                    }
                }
            }
            catch (Exception)
            {
            }

            return defaultValue;
        }

        public static object GetAttributeAsEnum(this XmlNode node, string attribute, Enum defaultValue)
        {
            try
            {
                if (node != null && node.Attributes != null)
                {
                    XmlAttribute xmlAttribute = node.Attributes[attribute];
                    if (xmlAttribute != null)
                    {
                        // ignoreCase true reads back the lowercase names AddAttribute writes, and
                        // numeric text is accepted too; an unknown name throws and the catch
                        // returns defaultValue. The result is boxed, so callers cast it to the
                        // enum type that defaultValue carries.
                        object res = Enum.Parse(defaultValue.GetType(), xmlAttribute.Value, true);
                        return res;
                    }
                }
            }
            catch (Exception)
            {
            }

            return defaultValue;
        }

        public static Color GetAttributeAsColor(this XmlNode node, string attribute, Color defaultValue)
        {
            try
            {
                if (node != null && node.Attributes != null)
                {
                    XmlAttribute xmlAttribute = node.Attributes[attribute];
                    if (xmlAttribute != null)
                    {
                        string value = xmlAttribute.Value;

                        int color;
                        // Every "#" is removed and the rest parsed as a signed 32-bit hex value:
                        // "#FFFF0000" gives -65536, which FromArgb unpacks to A 255, R 255, G 0, B
                        // 0. Six digits such as "FF0000" leave alpha 0, a fully transparent color,
                        // and more than eight digits fail and give defaultValue.
                        if (int.TryParse(value.Replace("#", ""), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out color))
                            return Color.FromArgb(color);
                    }
                }
            }
            catch (Exception)
            {
            }

            return defaultValue;
        }
        #endregion
    }
}
