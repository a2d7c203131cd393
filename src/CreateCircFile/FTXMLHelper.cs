/*
 * Static helpers that build XML elements and attributes and read typed attribute values back from
 * nodes. Writers turn doubles and ints into invariant-culture text, bools into lowercase
 * "true"/"false", DashStyle into the names held in the nested enumElements class, and Color into
 * "#AARRGGBB" hex. Each reader parses the matching form, so a value written here reads back to the
 * same value. Most methods catch exceptions, send the message to Trace and report failure through
 * a false, null or empty return instead of throwing. The overloads without an out parameter
 * delegate to the string-valued SetAttribute or CreateAttribute.
 */
using System;
using System.Diagnostics;
using System.Xml;
using System.Globalization;
using System.Drawing;

namespace CreateCircFile
{
	internal static class FTXMLHelper
	{
        #region *** Create new XMLNode ***
        #region * create
        /// <summary>
        /// The element is created but not attached, so the caller must append it somewhere; a null
        /// document yields null.
        /// </summary>
        public static XmlNode CreateNode(XmlDocument doc, string name)
        {
            if (doc == null)
                return null;

			return doc.CreateElement(name);
        }
        #endregion
        #region * add to parentNode
        public static bool AddChildNode(XmlNode parentNode, string name)
        {
            XmlNode dontcare;
            return AddChildNode(parentNode, name, out dontcare);
        }
        /// <summary>
        /// nodeNew is null on the early failure paths. Passing an XmlDocument itself as parentNode
        /// fails here too, because a document's OwnerDocument is null, so CreateNode returns null.
        /// </summary>
        public static bool AddChildNode(XmlNode parentNode, string name, out XmlNode nodeNew)
        {
            nodeNew = null;

            if (parentNode == null)
                return false;

            XmlDocument doc = parentNode.OwnerDocument;

			nodeNew = CreateNode(doc, name);
            if (nodeNew == null)
                return false;

            // If AppendChild throws, false is returned but nodeNew still refers to the created,
            // unattached element.
            try
            {
                parentNode.AppendChild(nodeNew);
            }
            catch (Exception e)
            {
                Trace.WriteLine("Exception in FTXMLHelper.AddChildNode(XmlNode, string): " + e.Message);
                return false;
            }

            return true;
        }    
        #endregion
        #endregion

        #region *** Create XMLAttribute

        #region * Create and Set XMLAttribute to XMLElement

        /// <summary>
        /// An existing attribute of the same name is overwritten in place, so repeated calls never
        /// produce duplicates and attNew then points at that existing attribute. A null element or
        /// missing owner document gives false with attNew null.
        /// </summary>
        public static bool SetAttribute(XmlElement parentNode, string name, string value, out XmlAttribute attNew)
        {
            attNew = null;

            if (parentNode == null || parentNode.OwnerDocument == null)
				return false;
			XmlDocument doc = parentNode.OwnerDocument;

			if (parentNode.HasAttribute(name))
			{
				attNew = parentNode.GetAttributeNode(name);
				attNew.Value = value;
				return true;
			}

			// doc was checked above, so CreateAttribute cannot return null on this path.
			attNew = CreateAttribute(doc, name, value);

			try
			{
				// On failure attNew is left referring to the new attribute even though it was
				// never attached.
				parentNode.Attributes.Append(attNew);
			}
			catch (Exception e)
			{
				Trace.WriteLine("Exception in FTXMLHelper.AddAttribute(XmlNode, string, string, XmlAttribute): " + e.Message);
				return false;
			}

			return true;
        }

		public static bool SetAttribute(XmlElement parentNode, string name, string value)
        {
            XmlAttribute dontcare;
            return SetAttribute(parentNode, name, value, out dontcare);
        }

        public static bool SetAttribute(XmlElement parentNode, string name, double value, out XmlAttribute attNew)
        {
            // Invariant culture keeps the decimal point as ".", so 1.5 is written as "1.5"
            // whatever the thread culture is.
            return SetAttribute(parentNode, name, value.ToString(CultureInfo.InvariantCulture), out attNew);
        }

        public static bool SetAttribute(XmlElement parentNode, string name, int value, out XmlAttribute attNew)
        {
            return SetAttribute(parentNode, name, value.ToString(CultureInfo.InvariantCulture), out attNew);
        }

        public static bool SetAttribute(XmlElement parentNode, string name, bool value, out XmlAttribute attNew)
        {
            // bool.ToString gives "True" or "False", which is lowered to "true" or "false"; the
            // reader uses bool.TryParse, which ignores case, so the value round-trips.
            return SetAttribute(parentNode, name, value.ToString(CultureInfo.InvariantCulture).ToLower(), out attNew);
        }

        /// <summary>
        /// Any value outside the four named members, such as (DashStyle)7, falls to the default
        /// branch and is written as the solid name.
        /// </summary>
        public static bool SetAttribute(XmlElement parentNode, string name, DashStyle style, out XmlAttribute attNew)
        {
            string styleName;
            switch (style)
            {
                case DashStyle.Dash:
                    styleName = enumElements.dash;
                    break;
                case DashStyle.DashDot:
                    styleName = enumElements.dashdot;
                    break;
                case DashStyle.Dot:
                    styleName = enumElements.dot;
                    break;
                default:
                    styleName = enumElements.solid;
                    break;
            }

            return SetAttribute(parentNode, name, styleName, out attNew);
        }

        public static bool SetAttribute(XmlElement parentNode, string name, Color color, out XmlAttribute attNew)
        {
            // Alpha comes first so the text matches the packed order of Color.ToArgb. For example,
            // Color.FromArgb(255, 16, 32, 64) becomes "#FF102040", which the Color reader parses
            // back to the same components.
            string colorString = string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", 
                color.A,
                color.R,
                color.G,
                color.B);

            return SetAttribute(parentNode, name, colorString, out attNew);
        }



        // without optional output parameter
        public static bool SetAttribute(this XmlElement parentNode, string name, double value)
        {
            // The extension overloads below use the same formatting as the out-parameter versions
            // above and pass the text to the string overload.
            return SetAttribute(parentNode, name, value.ToString(CultureInfo.InvariantCulture));
        }

        public static bool SetAttribute(this XmlElement parentNode, string name, int value)
        {
            return SetAttribute(parentNode, name, value.ToString(CultureInfo.InvariantCulture));
        }

        public static bool SetAttribute(this XmlElement parentNode, string name, bool value)
        {
            return SetAttribute(parentNode, name, value.ToString(CultureInfo.InvariantCulture).ToLower());
        }

        public static bool SetAttribute(this XmlElement parentNode, string name, DashStyle style)
        {
            string styleName;
            switch (style)
            {
                case DashStyle.Dash:
                    styleName = enumElements.dash;
                    break;
                case DashStyle.DashDot:
                    styleName = enumElements.dashdot;
                    break;
                case DashStyle.Dot:
                    styleName = enumElements.dot;
                    break;
                default:
                    styleName = enumElements.solid;
                    break;
            }

            return SetAttribute(parentNode, name, styleName);
        }

        public static bool SetAttribute(this XmlElement parentNode, string name, Color color)
        {
            string colorString = string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", 
                color.A,
                color.R,
                color.G,
                color.B);

            return SetAttribute(parentNode, name, colorString);
        }


        #endregion


        #region * Create XMLAttribute

        /// <summary>
        /// Returns a detached attribute, or null when doc is null. If setting Value throws, the
        /// message is traced and the attribute is still returned without that value.
        /// </summary>
        public static XmlAttribute CreateAttribute(XmlDocument doc, string name, string value)
        {
            if (doc == null)
                return null;

            XmlAttribute attNew = doc.CreateAttribute(name);

			try
			{
				attNew.Value = value;
			}
			catch (Exception e)
			{
				Trace.WriteLine("Exception in FTXMLHelper.CreateAttribute(string): " + e.Message);
			}

			return attNew;
        }

        /// <summary>
        /// These extension overloads format values exactly as the SetAttribute counterparts do, so
        /// created and set attributes read back the same way.
        /// </summary>
        public static XmlAttribute CreateAttribute(this XmlDocument doc, string name, double value)
        {
            return CreateAttribute(doc, name, value.ToString(CultureInfo.InvariantCulture));
        }

        public static XmlAttribute CreateAttribute(this XmlDocument doc, string name, Int32 value)
        {
            return CreateAttribute(doc, name, value.ToString(CultureInfo.InvariantCulture));
        }

        public static XmlAttribute CreateAttribute(this XmlDocument doc, string name, bool value)
        {
            return CreateAttribute(doc, name, value.ToString(CultureInfo.InvariantCulture).ToLower());
        }

        public static XmlAttribute CreateAttribute(this XmlDocument doc, string name, DashStyle style)
        {
            string styleName;
            switch (style)
            {
                case DashStyle.Dash:
                    styleName = enumElements.dash;
                    break;
                case DashStyle.DashDot:
                    styleName = enumElements.dashdot;
                    break;
                case DashStyle.Dot:
                    styleName = enumElements.dot;
                    break;
                default:
                    styleName = enumElements.solid;
                    break;
            }

            return CreateAttribute(doc, name, styleName);
        }

        public static XmlAttribute CreateAttribute(this XmlDocument doc, string name, Color color)
        {
            string colorString = string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", 
                color.A,
                color.R,
                color.G,
                color.B);

            return CreateAttribute(doc, name, colorString);
        }

        #endregion

        #endregion


        #region *** attribute GET values ***

        /// <summary>
        /// Returns "" both when the attribute is absent and when it holds an empty value, so
        /// callers cannot tell the two apart. A null node throws inside the try, is traced and also
        /// yields "". Non-element nodes whose Attributes is null give "" as well.
        /// </summary>
        public static string GetAttribute(XmlNode node, string attribute)
        {
            try
            {
                if (node.Attributes != null)
                {
                    XmlAttribute a = node.Attributes[attribute];

                    if (a != null)
                        return a.Value;
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("Exception in FTXMLHelper.GetStringAttribute: " + e.Message);
            }

            return "";
        }

        /// <summary>
        /// Returns false with value 0 when the node has no such attribute or its text does not
        /// parse.
        /// </summary>
        public static bool GetAttribute(XmlNode node, string attribute, out double value)
		{
			value = 0;

			try
			{
				if (node.Attributes != null)
				{
                    XmlAttribute a = node.Attributes[attribute];

                    double d;
                    // NumberStyles.Number accepts a sign, surrounding spaces and "," group
                    // separators, so " -1,234.5 " parses to -1234.5; an exponent such as "1E+20" is also accepted.
                    if (a != null &&
                        double.TryParse(a.Value, NumberStyles.Number | NumberStyles.AllowExponent, CultureInfo.InvariantCulture, out d))
                    {
                        value = d;
                        return true;
                    }
                }
            }
			catch (Exception e)
			{
				Trace.WriteLine("Exception in FTXMLHelper.GetAttribute(double): " + e.Message);
			}

			return false;
		}

        // int
        public static bool GetAttribute(XmlNode node, string attribute, out int value)
        {
            value = 0;

            try
            {
                if (node.Attributes != null)
                {
                    XmlAttribute a = node.Attributes[attribute];

                    int i;
                    // NumberStyles.Number allows "," group separators, so "1,234" reads as 1234,
                    // but no exponent is accepted and a value with a nonzero fraction such as
                    // "12.5" fails.
                    if (a != null &&
                        int.TryParse(a.Value, NumberStyles.Number, CultureInfo.InvariantCulture, out i))
                    {
                        value = i;
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("Exception in FTXMLHelper.GetAttribute(int): " + e.Message);
            }

            return false;
        }

        // bool
        public static bool GetAttribute(XmlNode node, string attribute, out bool value)
        {
            value = false;

            try
            {
                if (node.Attributes != null)
                {
                    XmlAttribute a = node.Attributes[attribute];

                    bool b;
                    // bool.TryParse accepts "true" or "false" in any case with surrounding white
                    // space; "1" or "yes" fail and leave value false.
                    if (a != null &&
                        bool.TryParse(a.Value, out b))
                    {
                        value = b;
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("Exception in FTXMLHelper.GetAttribute(bool): " + e.Message);
            }

            return false;
        }

        /// <summary>
        /// Returns true whenever the attribute exists, even if its text matches none of the four
        /// names; in that case style stays Solid. Matching ignores case, so "DASH" gives Dash, and
        /// since the names differ at most one test matches.
        /// </summary>
        public static bool GetAttribute(XmlNode node, string attribute, out DashStyle style)
        {
            style = DashStyle.Solid;
            try
            {
                if (node.Attributes != null)
                {
                    XmlAttribute a = node.Attributes[attribute];

                    if (a != null)
                    {
                        if (a.Value.Equals(enumElements.solid, StringComparison.InvariantCultureIgnoreCase))
                            style = DashStyle.Solid;
                        if (a.Value.Equals(enumElements.dash, StringComparison.InvariantCultureIgnoreCase))
                            style = DashStyle.Dash;
                        if (a.Value.Equals(enumElements.dot, StringComparison.InvariantCultureIgnoreCase))
                            style = DashStyle.Dot;
                        if (a.Value.Equals(enumElements.dashdot, StringComparison.InvariantCultureIgnoreCase))
                            style = DashStyle.DashDot;

                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("Exception in FTXMLHelper.GetAttribute(bool): " + e.Message);
            }

            return false;
        }

        /// <summary>
        /// Returns false with Color.Black when the attribute is missing or its text is not valid
        /// hex.
        /// </summary>
        public static bool GetAttribute(XmlNode node, string attribute, out Color color)
        {
            color = Color.Black;

            try
            {
                if (node.Attributes != null)
                {
                    XmlAttribute a = node.Attributes[attribute];

                    if (a != null)
                    {
                        string colorString = a.Value;
                        // not only string of hex, try to convert
                        int colorInt = int.Parse(colorString.Replace("#", ""), NumberStyles.HexNumber);
                        Color colorO = Color.FromArgb((int)colorInt);
                        
                        color = colorO;
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("Exception in FTXMLHelper.GetAttribute(bool): " + e.Message);
            }

            return false;
        }

        #endregion

        /// <summary>
        /// These texts are the names written for DashStyle values and compared, ignoring case, when
        /// reading them back, so writers and reader must share them.
        /// </summary>
        private class enumElements
        {
            public static string solid = "solid";
            public static string dash = "dash";
            public static string dot = "dot";
            public static string dashdot = "dashdot";
        }
    }
}
