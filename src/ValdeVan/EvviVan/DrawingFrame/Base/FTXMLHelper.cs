using System;
using System.Globalization;
using System.Xml;

using GalriVia;


namespace ValdeVan.EvviVan.DrawingFrame.Base{
    /// <summary>
    /// This class contains static methods, which serve as tools for saving to and loading from
    /// DOM XML data.
    /// </summary>
    internal static class FTXMLHelper{

        #region Attribute values
        /// <summary>
        /// These strings are the on-disk spelling of numbering schemes and line styles; the writers
        /// and readers below share them, so changing one breaks files written before the change.
        /// </summary>
        private static readonly string numberingScheme_A2A = "capital-letters";
        private static readonly string numberingScheme_A2z = "lower-letters";
        private static readonly string numbers = "numbers";
        private static readonly string solid = "solid";
        private static readonly string dash = "dash";
        private static readonly string dot = "dot";
        private static readonly string dashdot = "dashdot";
        #endregion

        #region Saving
        /// <summary>
        /// This method generates a string XML attribute.
        /// </summary>
        /// <param name="doc">The document where the XML stuff eventually gets written.
        /// IMPORTANT: This parameter cannot be null!</param>
        /// <param name="name"> The name of the attribute</param>
        /// <param name="value">The string value which is to be written</param>
        /// <returns>The attribute</returns>
        public static XmlAttribute CreateAttribute(XmlDocument doc, string name, string value){
            // The attribute is created before the try, so a null document throws to the caller
            // instead of being swallowed.
            XmlAttribute attr = doc.CreateAttribute(name);
            try{
                // Any failure while setting the value is swallowed and the attribute is returned
                // with an empty value.
                attr.Value = value;
            }catch( Exception ){
                /*ignore*/
            }
            return attr;
        }

        /// <summary>
        /// This method generates a double attribute.
        /// </summary>
        /// <param name="doc">The document where the XML stuff eventually gets written.
        /// IMPORTANT: This parameter cannot be null!</param>
        /// <param name="name"> The name of the attribute</param>
        /// <param name="value">The double value which is to be written</param>
        /// <returns>The attribute</returns>
        public static XmlAttribute CreateAttribute(XmlDocument doc, string name, double value){
            XmlAttribute attr = doc.CreateAttribute(name);
            try{
                // The invariant culture always writes a dot as decimal separator, e.g. 1.5 and
                // never "1,5", so the reader below, which also parses with the invariant culture,
                // can read it back whatever the user's locale.
                attr.Value = value.ToString(CultureInfo.InvariantCulture);
            }catch( Exception ){
                /*ignore*/
            }
            return attr;
        }

        /// <summary>
        /// This method generates a integer attribute.
        /// </summary>
        /// <param name="doc">The document where the XML stuff eventually gets written.
        /// IMPORTANT: This parameter cannot be null!</param>
        /// <param name="name"> The name of the attribute</param>
        /// <param name="value">The integer value which is to be written</param>
        /// <returns>The attribute</returns>
        public static XmlAttribute CreateAttribute(XmlDocument doc, string name, int value){
            XmlAttribute attr = doc.CreateAttribute(name);
            try{
                attr.Value = value.ToString(CultureInfo.InvariantCulture);
            }catch( Exception ){
                /*ignore*/
            }
            return attr;
        }

        /// <summary>
        /// This method generates a boolean attribute.
        /// </summary>
        /// <param name="doc">The document where the XML stuff eventually gets written.
        /// IMPORTANT: This parameter cannot be null!</param>
        /// <param name="name"> The name of the attribute</param>
        /// <param name="value">The boolean value which is to be written</param>
        /// <returns>The attribute</returns>
        public static XmlAttribute CreateAttribute(XmlDocument doc, string name, bool value){
            XmlAttribute attr = doc.CreateAttribute(name);
            try{
                // The bool reader uses bool.TryParse, which ignores case, so the lower-case
                // "true"/"false" written here reads back correctly.
                attr.Value = value.ToString(CultureInfo.InvariantCulture).ToLower();
            }catch( Exception ){
                /*ignore*/
            }
            return attr;
        }

        
        /// <summary>
        /// This method generates a page length unit atribute.
        /// </summary>
        /// <param name="doc">The document where the XML stuff eventually gets written.
        /// IMPORTANT: This parameter cannot be null!</param>
        /// <param name="name"> The name of the attribute</param>
        /// <param name="unit">The unit length which is to be written</param>
        /// <returns>The attribute</returns>
        public static XmlAttribute CreateAttribute(XmlDocument doc, string name, FTUnitLength unit){
            XmlAttribute attr = doc.CreateAttribute(name);
            try{
                // The text comes from FTConvert and is read back with FTConvert.GetFTUnitLength,
                // so the two must stay matched.
                attr.Value = FTConvert.GetUnitLengthStr(unit);
            }catch( Exception ){
                /*ignore*/
            }
            return attr;
        }

        /// <summary>
        /// This method generates a numbering scheme atribute.
        /// </summary>
        /// <param name="doc">The document where the XML stuff eventually gets written.
        /// IMPORTANT: This parameter cannot be null!</param>
        /// <param name="name"> The name of the attribute</param>
        /// <param name="numberingScheme">The numbering scheme which is to be written</param>
        /// <returns>The attribute</returns>
        public static XmlAttribute CreateAttribute(XmlDocument doc, string name,
            PageDivisionData.DividerCountMode numberingScheme){
            XmlAttribute attr = doc.CreateAttribute(name);
            try{
                switch( numberingScheme ){
                    case PageDivisionData.DividerCountMode._ea7_:
                        attr.Value = numberingScheme_A2A;
                        break;
                    case PageDivisionData.DividerCountMode._ea8_:
                        attr.Value = numberingScheme_A2z;
                        break;
                    case PageDivisionData.DividerCountMode.Number:
                        attr.Value = numbers;
                        break;
                    // Any value not listed is written as "numbers", so it reads back as Number.
                    default:
                        attr.Value = numbers;
                        break;
                }
            }catch( Exception ){
                /*ignore*/
            }
            return attr;
        }

        /// <summary>
        /// This method generates a line style attribute.
        /// </summary>
        /// <param name="doc">The document where the XML stuff eventually gets written.
        /// IMPORTANT: This parameter cannot be null!</param>
        /// <param name="name"> The name of the attribute</param>
        /// <param name="style">The line style which is to be written</param>
        /// <returns>The attribute</returns>
        public static XmlAttribute CreateAttribute(XmlDocument doc, string name,
            LineStyle style){
            XmlAttribute attr = doc.CreateAttribute(name);
            try{
                switch( style ){
                    case LineStyle.STY_DASH: 
                        attr.Value = dash;
                        break;
                    case LineStyle.STY_DASHDOT:
                        attr.Value = dashdot;
                        break;
                    case LineStyle.STY_DOT:
                        attr.Value = dot;
                        break;
                    // Every style other than dash, dashdot and dot, including STY_STDLINE, is
                    // written as "solid".
                    default:
                        attr.Value = solid;
                        break;
                }
            }catch( Exception ){
                /*ignore*/
            }
            return attr;
        }

        /// <summary>
        /// This method generates a color attribute. The attribute value follow that structure:
        /// #alpharrggbb. (r, g, b, alpha) = hex char. Example: #FF00FF00.
        /// </summary>
        /// <param name="doc">The document where the XML stuff eventually gets written.
        /// IMPORTANT: This parameter cannot be null!</param>
        /// <param name="name"> The name of the attribute</param>
        /// <param name="color">The color which is to be written</param>
        /// <returns>The attribute</returns>
        public static XmlAttribute CreateAttribute(XmlDocument doc, string name,
            System.Drawing.Color color){
            XmlAttribute attr = doc.CreateAttribute(name);
            try{
                // Alpha comes first, so opaque red is written as #FFFF0000; the reader parses this
                // as one 32-bit ARGB integer, so the order must stay A, R, G, B.
                attr.Value = string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", color.A, color.R, color.G,
                    color.B);
            }catch( Exception ){
                /*ignore*/
            }
            return attr;
        }

        /// <summary>
        /// This method generates a horizontal alignment attribute.
        /// </summary>
        /// <param name="doc">The document where the XML stuff eventually gets written.
        /// IMPORTANT: This parameter cannot be null!</param>
        /// <param name="name"> The name of the attribute</param>
        /// <param name="value">The horizontal alignment which is to be written</param>
        /// <returns>The attribute</returns>
        public static XmlAttribute CreateAttribute(XmlDocument doc, string name,
            HorizontalAlignment value){
            XmlAttribute attr = doc.CreateAttribute(name);
            try{
                // The "g" format writes the member name, e.g. "left"; the reader parses it by name
                // ignoring case. A value that is not a defined member is written as its number.
                attr.Value = Enum.Format(typeof(HorizontalAlignment), value, "g");
            }catch( Exception ){
                /*ignore*/
            }
            return attr;
        }

        /// <summary>
        /// This method generates a vertical alignment attribute attribute.
        /// </summary>
        /// <param name="doc">The document where the XML stuff eventually gets written.
        /// IMPORTANT: This parameter cannot be null!</param>
        /// <param name="name"> The name of the attribute</param>
        /// <param name="value">The vertical alignment which is to be written</param>
        /// <returns>The attribute</returns>
        public static XmlAttribute CreateAttribute(XmlDocument doc, string name,
            VerticalAlignment value){
            XmlAttribute attr = doc.CreateAttribute(name);
            try{
                attr.Value = Enum.Format(typeof(VerticalAlignment), value, "g");
            }catch( Exception ){
                /*ignore*/
            }
            return attr;
        }
        #endregion


        #region Loading
        /// <summary>
        /// Gets an XML atribute from a node and return its value as text (if the attribute does not
        /// exist we return an empty string)
        /// </summary>
        /// <param name="node">The node whose attribute we want</param>
        /// <param name="attribute">The name of the attribute</param>
        /// <returns>The value of the attribute; if the 'node' or 'attribute' does not exist, we 
        /// return an empty string</returns>
        public static string GetAttribute(XmlNode node, string attribute){
            // A null node throws inside the try and is swallowed, so this returns "" for a null
            // node, a node without attributes, or a missing attribute.
            try{
                if( node.Attributes != null ){
                    XmlAttribute attr = node.Attributes[attribute];
                    if( !ReferenceEquals(attr, null) ) return attr.Value;
                }
            }catch( Exception ){
                /*ignore*/
            }
            return "";
        }

        /// <summary>
        /// Gets an XML atribute from a node and returns its value as a double.
        /// </summary>
        /// <param name="node">The node whose attribute we want</param>
        /// <param name="attribute">The name of the attribute</param>
        /// <param name="value">The value of the attribute; if the 'node' or 'attribute' 
        /// does not exist, we set the 'value' to 0.0</param>
        /// <returns>'true' if the value is found; otherwise 'false'</returns>
        public static bool GetAttribute(XmlNode node, string attribute, out double value){
            // The out value is set first, so callers get 0 on every false return, including a
            // malformed value and a null node.
            value = 0;
            try{
                if( node.Attributes != null ){
                    XmlAttribute attr = node.Attributes[attribute];
                    double dummy;
                    // NumberStyles.Number allows a sign, thousands separators and a decimal point;
                    // AllowExponent also accepts the exponent form the writer emits, e.g. "1E5".
                    if( !ReferenceEquals(attr, null)
                        && double.TryParse(attr.Value, NumberStyles.Number | NumberStyles.AllowExponent, 
                        CultureInfo.InvariantCulture, out dummy) ){
                        value = dummy;
                        return true;
                    }
                }
            }catch( Exception ){
                /*ignore*/
            }
            return false;
        }

        /// <summary>
        /// Gets an XML atribute from a node and returns its value as an integer.
        /// </summary>
        /// <param name="node">The node whose attribute we want</param>
        /// <param name="attribute">The name of the attribute</param>
        /// <param name="value">The value of the attribute; if the 'node' or 'attribute' does 
        /// not exist, we set the 'value' to 0</param>
        /// <returns>'true' if the value is found; otherwise 'false'</returns>
        public static bool GetAttribute(XmlNode node, string attribute, out int value){
            value = 0;
            try{
                if( node.Attributes != null ){
                    XmlAttribute attr = node.Attributes[attribute];
                    int dummy;
                    if( !ReferenceEquals(attr, null)
                        && int.TryParse(attr.Value, NumberStyles.Number, 
                        CultureInfo.InvariantCulture, out dummy) ){
                        value = dummy;
                        return true;
                    }
                }
            }catch( Exception ){
                /*ignore*/
            }
            return false;
        }

        /// <summary>
        /// Gets an XML atribute from a node and returns its value as a boolean.
        /// </summary>
        /// <param name="node">The node whose attribute we want</param>
        /// <param name="attribute">The name of the attribute</param>
        /// <param name="value">The value of the attribute; if the 'node' or 'attribute' does not 
        /// exist, we set the 'value' to 'false'</param>
        /// <returns>'true' if the value is found; otherwise 'false'</returns>
        public static bool GetAttribute(XmlNode node, string attribute, out bool value){
            value = false;
            try{
                if( node.Attributes != null ){
                    XmlAttribute attr = node.Attributes[attribute];
                    bool dummy;
                    if( !ReferenceEquals(attr, null) 
                        && bool.TryParse(attr.Value, out dummy) ){
                        value = dummy;
                        return true;
                    }
                }
            }catch( Exception ){
                /*ignore*/
            }
            return false;
        }

        /// <summary>
        /// Gets an XML atribute from a node and returns its value as a unit length.
        /// </summary>
        /// <param name="node">The node whose attribute we want</param>
        /// <param name="attribute">The name of the attribute</param>
        /// <param name="unit">The value of the attribute; if the 'node' or 'attribute' does not 
        /// exist, we set the 'unit' to 'FTUnitLength.Unit_mm'</param>
        /// <returns>'true' if the value is found; otherwise 'false'</returns>
        public static bool GetAttribute(XmlNode node, string attribute, 
            out FTUnitLength unit){
            unit = FTUnitLength.Unit_mm;
            try{
                if( node.Attributes != null ){
                    XmlAttribute attr = node.Attributes[attribute];
                    // The attribute's presence alone makes this return true; whatever FTConvert
                    // returns for an unknown text is used as the unit.
                    if( !ReferenceEquals(attr, null) ){
                        unit = FTConvert.GetFTUnitLength(attr.Value);
                        return true;
                    }
                }
            }catch( Exception ){
                /*ignore*/
            }
            return false;
        }

        /// <summary>
        /// Gets an XML atribute from a node and returns its value as a numbering scheme.
        /// </summary>
        /// <param name="node">The node whose attribute we want</param>
        /// <param name="attribute">The name of the attribute</param>
        /// <param name="unit">The value of the attribute; if the 'node' or 'attribute' does 
        /// not exist, we set the 'unit' to 'PageDivisionData.DividerCountMode.Number'</param>
        /// <returns>'true' if the value is found; otherwise 'false'</returns>
        public static bool GetAttribute(XmlNode node, string attribute, 
            out PageDivisionData.DividerCountMode unit){
            unit = PageDivisionData.DividerCountMode.Number;
            try{
                if( node.Attributes != null ){
                    XmlAttribute attr = node.Attributes[attribute];
                    if( !ReferenceEquals(attr, null) ){
                        // The comparisons ignore case. A present but unknown value keeps the
                        // Number default and still returns true, so true means only that the
                        // attribute exists.
                        if( attr.Value.Equals(numberingScheme_A2z,
                            StringComparison.InvariantCultureIgnoreCase) )
                            unit = PageDivisionData.DividerCountMode._ea8_;
                        if( attr.Value.Equals(numberingScheme_A2A,
                            StringComparison.InvariantCultureIgnoreCase) )
                            unit = PageDivisionData.DividerCountMode._ea7_;
                        if( attr.Value.Equals(numbers,
                            StringComparison.InvariantCultureIgnoreCase) )
                            unit = PageDivisionData.DividerCountMode.Number;
                        return true;
                    }
                }
            }catch( Exception ){
                /*ignore*/
            }
            return false;
        }

        /// <summary>
        /// Gets an XML atribute from a node and returns its value as a line style.
        /// </summary>
        /// <param name="node">The node whose attribute we want</param>
        /// <param name="attribute">The name of the attribute</param>
        /// <param name="style">The value of the attribute; if the 'node' or 'attribute' does 
        /// not exist, we set the 'style' to 'LineStyle.STY_STDLINE'</param>
        /// <returns>'true' if the value is found; otherwise 'false'</returns>
        public static bool GetAttribute(XmlNode node, string attribute, 
            out LineStyle style){
            style = LineStyle.STY_STDLINE;
            try{
                if( node.Attributes != null ){
                    XmlAttribute attr = node.Attributes[attribute];
                    if( !ReferenceEquals(attr, null) ){
                        // As with the numbering scheme, an unknown text keeps STY_STDLINE and
                        // still returns true.
                        if( attr.Value.Equals(solid,
                            StringComparison.InvariantCultureIgnoreCase) )
                            style = LineStyle.STY_STDLINE;
                        if( attr.Value.Equals(dash,
                            StringComparison.InvariantCultureIgnoreCase) )
                            style = LineStyle.STY_DASH;
                        if( attr.Value.Equals(dot, 
                            StringComparison.InvariantCultureIgnoreCase) )
                            style = LineStyle.STY_DOT;
                        if( attr.Value.Equals(dashdot, 
                            StringComparison.InvariantCultureIgnoreCase) )
                            style = LineStyle.STY_DASHDOT;
                        return true;
                    }
                }
            }catch( Exception ){
                /*ignore*/
            }
            return false;
        }

        /// <summary>
        /// Gets an XML atribute from a node and returns its value as a color.
        /// </summary>
        /// <param name="node">The node whose attribute we want</param>
        /// <param name="attribute">The name of the attribute</param>
        /// <param name="color">The value of the attribute; if the 'node' or 'attribute' does 
        /// not exist, we set the 'color' to Black</param>
        /// <returns>'true' if the value is found; otherwise 'false'</returns>
        public static bool GetAttribute(XmlNode node, string attribute, 
            out System.Drawing.Color color){
            color = System.Drawing.Color.Black; 
            try{
                if( node.Attributes != null ){
                    XmlAttribute attr = node.Attributes[attribute];
                    if( !ReferenceEquals(attr, null) ){
                        string s = attr.Value;
                        // The "#" is removed and the rest is parsed as hex into a signed int:
                        // "#FF00FF00" gives 0xFF00FF00, a negative int, which FromArgb reads as
                        // A=FF, R=00, G=FF, B=00. A value that will not parse throws, is
                        // swallowed, and leaves Black with false.
                        int colorNum = Int32.Parse(s.Replace("#", ""),
                            System.Globalization.NumberStyles.HexNumber);
                        System.Drawing.Color c =
                            System.Drawing.Color.FromArgb(colorNum);
                        color = c;
                        return true;
                    }
                }
            }catch( Exception ){
                /*ignore*/
            }
            return false;
        }

        /// <summary>
        /// Gets an XML atribute from a node and returns its value as a horizontal alignment.
        /// </summary>
        /// <param name="node">The node whose attribute we want</param>
        /// <param name="attribute">The name of the attribute</param>
        /// <param name="value">The value of the attribute; if the 'node' or 'attribute' does not 
        /// exist, we set the 'value' to 'Alignment.left'</param>
        /// <returns>'true' if the value is found; otherwise 'false'</returns>
        public static bool GetAttribute(XmlNode node, string attribute, 
            out HorizontalAlignment value){
            value = HorizontalAlignment.left;
            try{
                if( node.Attributes != null ){
                    XmlAttribute attr = node.Attributes[attribute];
                    if( !ReferenceEquals(attr, null) ){
                        String s = attr.Value;
                        // Enum.Parse throws on an unknown name; the catch then leaves 'left' and
                        // returns false. A numeric text parses even if it is not a defined member.
                        HorizontalAlignment _align =
                            (HorizontalAlignment)Enum.Parse(typeof(HorizontalAlignment),
                                            s, true /*ignore case*/ );
                        value = _align;
                        return true;
                    }
                }
            }catch( Exception ){
                /*ignore*/
            }
            return false;
        }

        /// <summary>
        /// Gets an XML atribute from a node and returns its value as a vertical alignment.
        /// </summary>
        /// <param name="node">The node whose attribute we want</param>
        /// <param name="attribute">The name of the attribute</param>
        /// <param name="value">The value of the attribute; if the 'node' or 'attribute' does not 
        /// exist, we set the 'value' to 'Alignment.top'</param>
        /// <returns>'true' if the value is found; otherwise 'false'</returns>
        public static bool GetAttribute(XmlNode node, string attribute, 
            out VerticalAlignment value){
            value = VerticalAlignment.top;
            try{
                if( node.Attributes != null ){
                    XmlAttribute attr = node.Attributes[attribute];
                    if( !ReferenceEquals(attr, null) ){
                        String s = attr.Value;
                        // Parsed the same way as the horizontal alignment; an unknown name leaves
                        // 'top' and gives false.
                        VerticalAlignment _align =
                            (VerticalAlignment)Enum.Parse(typeof(VerticalAlignment),
                                            s, true /*ignore case*/ );
                        value = _align;
                        return true;
                    }
                }
            }catch( Exception ){
                /*ignore*/
            }
            return false;
        }
        #endregion

    }

}
