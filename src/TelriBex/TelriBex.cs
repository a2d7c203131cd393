/*
 * Works out where the designation label and connector labels of a drawn component go, in drawing
 * units scaled per call, and sorts layout rectangles into reading order. TextPositioner loads
 * per-symbol label positions from an XML stream into a dictionary keyed by lowercase symbol name.
 * DetermineTextPositions then applies those positions, or built-in rules per domain when none fit,
 * and every offset passes through scaled with the factor set by the latest call. Parse errors are
 * appended to the static errorMessage and raised as plain exceptions. LayoutObject.Sort groups
 * rectangles into rows or columns by centre coordinate, then orders them by group and position for
 * a chosen Direction.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;

namespace TelriBex
{
    /// <summary>
    /// Each instance owns one symbol dictionary, filled once from its stream.
    /// DetermineTextPositions also writes scaleFactor and, for components that carry their own
    /// position attributes, one dictionary entry.
    /// </summary>
    public class TextPositioner
    {
        /// <summary>
        /// P, H, E and M are the domains used throughout; parseDomain maps any unrecognised domain
        /// text to M. ET is the domain callers give a component designated in the electric system.
        /// </summary>
        public enum Domain { P, H, E, M, ET };
        /// <summary>
        /// A result combines one horizontal flag with one vertical flag; Center is both centre
        /// flags, which alignmentFromOffset returns for NaN offsets.
        /// </summary>
        [Flags]
        public enum Alignment { Left = 1, CenterH = 2, Right = 4, Top = 8, CenterV = 16, Bottom = 32, Center = CenterH | CenterV };

        /// <summary>
        /// Keys are symbol names passed through ToLowerInvariant. Element 0 is the designation
        /// position; the following elements are connector positions in the order of the connectors
        /// attribute.
        /// </summary>
        private Dictionary<string, UserTextPosition[]> textPosOfSymbol;

        /// <summary>
        /// Static, so it is shared by every instance, and each new instance's constructor clears
        /// messages left by earlier loads.
        /// </summary>
        public static string errorMessage = "";

        /// <summary>
        /// Overwritten by every DetermineTextPositions call and kept after it returns; scaled
        /// multiplies each offset by it.
        /// </summary>
        private double scaleFactor = 1; 

        private static string defaultFontName = "Arial";

        /// <summary>
        /// Loading the description file throws if the root element is not "evvivan" or if a
        /// symbol entry has a syntax error.
        /// </summary>
        public TextPositioner(Stream domainKbStream)
        {
            // Cleared before loading so that the messages describe only this stream.
            errorMessage = "";



            // Must exist before readDomainKB runs, because each addSymbol call stores its result
            // here.
            textPosOfSymbol = new Dictionary<string, UserTextPosition[]>();

            readDomainKB(domainKbStream);
        }

        /// <summary>
        /// One output label: an anchor point (x, y) in component coordinates, with y growing
        /// downward, plus the side of the text placed on that anchor. text stays null unless a user
        /// position or a CONFDV mapping sets it.
        /// </summary>
        public class TextPosition
        {
            public long ID;
            public double x;
            public double y;
            public string fontName;
            public Alignment alignment;
            public string text;

            public override string ToString()
            {
                return "{ID: " + ID + " # " + text + " # " + x + ";" + y + " " + alignment + "}";
            }
        }

        /// <summary>
        /// MoGateMapping is read only in the CONFDV branch of determineConnectorTextPosition; x and
        /// y are measured from the component origin.
        /// </summary>
        public class FTConnector
        {
            public long ID;
            public double x;
            public double y;
            public Domain domain;
            public string MoGateMapping;

            public override string ToString()
            {
                return "[" + ID + "] " + domain + " (" + x + ";" + y + ")";
            }
        }

        /// <summary>
        /// designationPos and connectorPos use the same syntax as the designation-pos and
        /// connectors XML attributes. They are used only when both are non-empty and the symbol
        /// name is not in the dictionary. A null connectors array means only the designation label
        /// is placed.
        /// </summary>
        public class FTComponent
        {
            public long ID;
            public string symbolName;

            public double width;
            public double height;

            public string designationPos;
            public string connectorPos;
            public Domain domain;

            public FTConnector[] connectors;
        }

        public class IdLabel
        {
            public long ID;
            public string label;

            public override string ToString()
            {
                return "[" + ID + "] " + label;
            }
        }

        /// <summary>
        /// Returns one TextPosition for the designation at index 0 and one per connector after it,
        /// or null if parsing or placement throws. When user positions are applied,
        /// component.connectors is re-sorted in place, and the results follow that new order.
        /// </summary>
        public TextPosition[] DetermineTextPositions(FTComponent component, double scale, bool useDomainKB)
        {
            TextPosition[] ptArray = null;

            // Stored in the field because every helper reaches the factor only through scaled.
            scaleFactor = scale;
            // Kept because symbolName may be swapped for a temporary key below; every return path
            // restores it.
            string symbolName = component.symbolName;

            UserTextPosition[] userPositions;

            // The two ifs nest. The temporary symbol is built only when useDomainKB is set, both
            // position attributes are non-empty, and the symbol name is empty or unknown, so a
            // symbol already in the dictionary takes precedence over the component's own
            // attributes.
            if (useDomainKB && !string.IsNullOrEmpty(component.designationPos) && !string.IsNullOrEmpty(component.connectorPos))
            if (string.IsNullOrEmpty(component.symbolName) || !textPosOfSymbol.TryGetValue(component.symbolName.ToLowerInvariant(), out userPositions))
            {
                // Temporary key under which addSymbol registers the component's attributes, so the
                // lookups below find them. The entry stays in the dictionary and is replaced by
                // the next such call.
                component.symbolName = "@XYZ_53784!";
                // addSymbol throws on a syntax error after appending to errorMessage; the name is
                // restored and no positions are returned.
                try
                {
                    addSymbol(component.symbolName,  component.domain, "", "", component.designationPos, component.connectorPos);
                }
                catch
                {
                    component.symbolName = symbolName;
                    return null;
                }
            }

            try
            {
                if (component.connectors == null)
                    ptArray = determineOnlyIdTextPosition(component, useDomainKB);
                else
                {
                    // Index 0 is reserved for the designation, so a component with 3 connectors
                    // gets 4 entries.
                    ptArray = new TextPosition[component.connectors.Length + 1];
                    for (int i = 0; i < ptArray.Length; i++ )
                        ptArray[i] = new TextPosition();

                    if (useDomainKB && !string.IsNullOrEmpty(component.symbolName) && textPosOfSymbol.TryGetValue(component.symbolName.ToLowerInvariant(), out userPositions))
                    {
                        // User positions are used only when their count matches exactly. A symbol
                        // with 2 connector entries (length 3) on a component with 3 connectors
                        // (needs 4) falls back to built-in rules for every label, including the
                        // designation.
                        if (userPositions != null && userPositions.Length == component.connectors.Length + 1)
                            ptArray = applyUserDefinedTextPositions(component, ptArray, userPositions);
                        else
                        {
                            determineIdTextPosition(component, ptArray[0]);
                            for (int i = 0; i < component.connectors.Length; i++)
                                determineConnectorTextPosition(component, i, ptArray[i + 1]);
                        }
                    }
                    else
                    {
                        determineIdTextPosition(component, ptArray[0]);
                        for (int i = 0; i < component.connectors.Length; i++)
                            determineConnectorTextPosition(component, i, ptArray[i + 1]);
                    }
                }
            }
            catch
            {
                // Any exception thrown by a helper ends the whole call with null, rather than a
                // partly filled array.
                component.symbolName = symbolName;
                ptArray = null;
            }

            // Reached on the non-throwing path, so a temporary key never stays in
            // component.symbolName.
            component.symbolName = symbolName;

            return ptArray;
        }

        /// <summary>
        /// One unit before scaling. parsePosition also uses it for every compass offset of a
        /// connector.
        /// </summary>
        private static double ConnectorTextDistance { get { return 1; } }

        /// <summary>
        /// Electric components get the label right of the box and vertically centred; all others
        /// get it left of the origin. With scale 2 and a 20 by 10 box, domain E gives (26, 5) with
        /// Left|CenterV, and other domains give (-2, 8) with Right|Bottom.
        /// </summary>
        private void determineIdTextPosition(FTComponent component, TextPosition textPosition)
        {
            textPosition.ID = component.ID;
            double width = component.width;
            double height = component.height;

            if (component.domain == Domain.E)
            {
                textPosition.x = width + scaled(3);
                textPosition.y = 0.5 * height;
                textPosition.alignment = Alignment.Left | Alignment.CenterV;
            }
            else
            {
                textPosition.x = scaled(-1);
                textPosition.y = scaled(4);
                textPosition.alignment = Alignment.Right | Alignment.Bottom;
            }
            textPosition.fontName = defaultFontName;
        }

        /// <summary>
        /// Every symbol stored by addSymbol has at least the designation entry, so a known symbol
        /// uses its user position here. applyUserDefinedTextPositions returns after element 0
        /// because the array has length 1.
        /// </summary>
        private TextPosition[] determineOnlyIdTextPosition(FTComponent component, bool useDomainKB)
        {
            TextPosition[] textPos = new TextPosition[1];
            textPos[0] = new TextPosition();
            
            UserTextPosition[] userPositions = null;
            if (useDomainKB && !string.IsNullOrEmpty(component.symbolName) && textPosOfSymbol.TryGetValue(component.symbolName.ToLowerInvariant(), out userPositions) && userPositions != null && userPositions.Length > 0)
                return applyUserDefinedTextPositions(component, textPos, userPositions);
            else
            {
                determineIdTextPosition(component, textPos[0]);
                return textPos;
            }
        }
        
        /// <summary>
        /// The CONFDV test is an exact, case-sensitive comparison on the current symbolName, which
        /// holds the temporary key while one is in use. In that case the generic rules apply even
        /// to such a component.
        /// </summary>
        private void determineConnectorTextPosition(FTComponent component, int connIndex, TextPosition textPosition)
        {
            FTConnector connector = component.connectors[connIndex];

            textPosition.ID = connector.ID;

            if (component.symbolName == "CONFDV")
            {
                double x = 0;
                double y = 0;
                // Messages are thrown away here; every call below passes a compass string, which
                // parsePosition resolves without error.
                string dummyError = "";
                bool relative;

                // With isConnector true, "s" yields (0, 1), so the label is centred below the
                // connector. Scale 2 and a connector at (10, 20) give (10, 22). The domain
                // argument matters only for an empty position string.
                if (connector.MoGateMapping == "PL")
                {
                    parsePosition("dummy", Domain.P, "s", true, ref dummyError, out x, out y, out relative);
                    textPosition.alignment = Alignment.CenterH | Alignment.Top;
                }
                else if (connector.MoGateMapping == "PR")
                {
                    parsePosition("dummy", Domain.P, "s", true, ref dummyError, out x, out y, out relative);
                    textPosition.alignment = Alignment.CenterH | Alignment.Top;
                }
                else if (connector.MoGateMapping == "SEL")
                {
                    // "sw" yields (-1, 1): one unit left and one below, with the text's right edge
                    // at the anchor.
                    parsePosition("dummy", Domain.P, "sw", true, ref dummyError, out x, out y, out relative);

                    textPosition.alignment = Alignment.Right | Alignment.Top;
                }
                else if (connector.MoGateMapping == "SER")
                {
                    parsePosition("dummy", Domain.P, "se", true, ref dummyError, out x, out y, out relative);

                    textPosition.alignment = Alignment.Left | Alignment.Top;
                }
                else if (connector.MoGateMapping == "HL")
                {
                    parsePosition("dummy", Domain.H, "s", true, ref dummyError, out x, out y, out relative);
                 
                    textPosition.alignment = Alignment.CenterH | Alignment.Top;
                }
                else if (connector.MoGateMapping == "HR")
                {
                    parsePosition("dummy", Domain.H, "s", true, ref dummyError, out x, out y, out relative);

                    textPosition.alignment = Alignment.CenterH | Alignment.Top;
                }
                else if (connector.MoGateMapping == "ML" || connector.MoGateMapping == "Y1")
                {
                    // "w" yields (-1, 0), putting the text to the left of the connector; "e" in
                    // the next branch mirrors it to the right.
                    parsePosition("dummy", Domain.M, "w", true, ref dummyError, out x, out y, out relative);

                    textPosition.alignment = Alignment.Right | Alignment.CenterV;
                }
                else if (connector.MoGateMapping == "MR" || connector.MoGateMapping == "Y2")
                {
                    parsePosition("dummy", Domain.M, "e", true, ref dummyError, out x, out y, out relative);

                    textPosition.alignment = Alignment.Left | Alignment.CenterV;
                }
                else if (connector.MoGateMapping == "CON2.1")
                {
                    // The CON mappings skip parsePosition: x stays 0, y is 11 above or below
                    // before scaling, and a fixed digit becomes the label text.
                    y = 11;
                    textPosition.alignment = Alignment.Right | Alignment.Bottom;
                    textPosition.text = "2";
                }
                else if (connector.MoGateMapping == "CON2.2")
                {
                    y = -11;
                    textPosition.alignment = Alignment.Right | Alignment.Top;
                    textPosition.text = "1";
                }
                else if (connector.MoGateMapping == "CON3.1")
                {
                    y = 11;
                    textPosition.alignment = Alignment.Right | Alignment.Bottom;
                    textPosition.text = "2";
                }
                else if (connector.MoGateMapping == "CON3.2")
                {
                    y = -11;
                    textPosition.alignment = Alignment.Right | Alignment.Top;
                    textPosition.text = "1";
                }
                else if (connector.MoGateMapping == "CON3.3")
                {
                    y = -11;
                    textPosition.alignment = Alignment.Left | Alignment.Top;
                    textPosition.text = "3";
                }
                else if (connector.MoGateMapping == "CON4.1")
                {
                    y = 11;
                    textPosition.alignment = Alignment.Right | Alignment.Bottom;
                    textPosition.text = "4";
                }
                else if (connector.MoGateMapping == "CON4.2")
                {
                    y = -11;
                    textPosition.alignment = Alignment.Right | Alignment.Top;
                    textPosition.text = "1";
                }
                else if (connector.MoGateMapping == "CON4.3")
                {
                    y = -11;
                    textPosition.alignment = Alignment.Left | Alignment.Top;
                    textPosition.text = "3";
                }
                else if (connector.MoGateMapping == "CON4.4")
                {
                    y = 11;
                    textPosition.alignment = Alignment.Left | Alignment.Bottom;
                    textPosition.text = "2";
                }
                else if (connector.MoGateMapping == "CON5.1")
                {
                    y = 11;
                    textPosition.alignment = Alignment.Right | Alignment.Bottom;
                    textPosition.text = "4";
                }
                else if (connector.MoGateMapping == "CON5.2")
                {
                    y = -11;
                    textPosition.alignment = Alignment.Right | Alignment.Top;
                    textPosition.text = "5";
                }
                else if (connector.MoGateMapping == "CON5.3")
                {
                    y = -11;
                    textPosition.alignment = Alignment.Right | Alignment.Top;
                    textPosition.text = "1";
                }
                else if (connector.MoGateMapping == "CON5.4")
                {
                    y = 11;
                    textPosition.alignment = Alignment.Right | Alignment.Bottom;
                    textPosition.text = "2";
                }
                else if (connector.MoGateMapping == "CON5.5")
                {
                    y = -11;
                    textPosition.alignment = Alignment.Left | Alignment.Top;
                    textPosition.text = "3";
                }
                else
                    goto lb_general;

                // Mappings not listed above jumped to lb_general. For the listed ones, the table
                // offset is scaled and added to the connector position. Scale 1.5, a connector at
                // (8, 4) and CON2.2 give (8, 4 - 16.5) = (8, -12.5).
                textPosition.x = connector.x + scaled(x);
                textPosition.y = connector.y + scaled(y);
                textPosition.fontName = defaultFontName;
                return;
            }

        // Reached by every symbol other than CONFDV and by CONFDV mappings missing from the table.
        lb_general:

            if (connector.domain == Domain.E)
            {
                // Electric connectors get their label one scaled unit to the right, with its left
                // edge on the anchor.
                textPosition.x = connector.x + scaled(ConnectorTextDistance);
                textPosition.y = connector.y;
                textPosition.alignment = Alignment.Left | Alignment.CenterV;
            }
            else if (connector.domain == Domain.M)
            {
                // The side depends on where the connector lies across the box. With width 20 and
                // connector x 4, 4 < 10 puts the text at 4 - 3 × scale with Right|CenterV. A
                // connector exactly at the middle goes to the right.
                textPosition.alignment = Alignment.CenterV;
                textPosition.y = connector.y;

                if (connector.x < component.width / 2)
                {
                    textPosition.x = connector.x - scaled(3);
                    textPosition.alignment |= Alignment.Right;
                }
                else
                {
                    textPosition.x = connector.x + scaled(3);
                    textPosition.alignment |= Alignment.Left;
                }
            }
            else
            {
                // P, H and ET connectors get their label one scaled unit to the left, with its
                // right edge on the anchor.
                textPosition.x = connector.x - scaled(ConnectorTextDistance);
                textPosition.y = connector.y;
                textPosition.alignment = Alignment.Right | Alignment.CenterV;
            }
            textPosition.fontName = defaultFontName;
        }

        private static Dictionary<string, string[]> readConnectorLabelList(string connectorLabelList)
        {
            string[] lines = connectorLabelList.Split(new char[] { '\n', '\r' });
            char[] ch1 = new char[] { ';' };
            Dictionary<string, string[]> textByGate = new Dictionary<string, string[]>();
            try
            {
                for (int i = 0; i < lines.Length; i++)
                {
                    if (lines[i] == "")
                        continue;

                    string[] parts = lines[i].Split(ch1);
                    string[] items = new string[parts.Length - 1];
                    Array.Copy(parts, 1, items, 0, items.Length);
                    textByGate[parts[0]] = items;                 
                }
            }
            catch
            {
                textByGate = null;
            }

            return textByGate;
        }

        /// <summary>
        /// Reading order: connectors whose y differs by less than 1 count as one row and are
        /// ordered by x; otherwise the smaller y comes first. The x difference is truncated to int,
        /// so c1 at (5, 10) against c2 at (2, 10.4) returns 3, while x values less than 1 apart
        /// compare equal.
        /// </summary>
        private static int compareConnectors(FTConnector c1, FTConnector c2)
        {
            if (Math.Abs(c1.y - c2.y) < 1)
                return (int)(c1.x - c2.x);
            else if (c1.y < c2.y)
                return -1;
            else
                return 1;
        }

        /// <summary>
        /// Places the designation from entry 0 and connectors from the following entries. Relative
        /// (compass) offsets count from the box edge facing that way: "e" gives (3, 0), and with
        /// scale 1 and a 20 by 10 box this becomes (23, 5) with Left|CenterV. Absolute "8/4"
        /// becomes (6, 3) and is checked against the box centre: (6 - 10, 3 - 5) = (-4, -2) gives
        /// Right|Bottom at (6, 3).
        /// </summary>
        private TextPosition[] applyUserDefinedTextPositions(FTComponent component, TextPosition[] textPositions, UserTextPosition[] userDefinedTextPositions)
        {
            double x = scaled(userDefinedTextPositions[0].x); 
            double y = scaled(userDefinedTextPositions[0].y);

            double width = component.width;
            double height = component.height;

            Alignment alignment = userDefinedTextPositions[0].relative ? alignmentFromOffset(x, y) : alignmentFromOffset(x - width / 2, y - height / 2);
            // An offset within 0.5 of the reference point on both axes, or a NaN offset, gives
            // Center, which is replaced by Left|Top.
            if (alignment == Alignment.Center)
                alignment = Alignment.Left | Alignment.Top;

            if ((alignment & Alignment.Right) != 0)
                textPositions[0].x = x;
            else if ((alignment & Alignment.Left) != 0)
                textPositions[0].x = x + (userDefinedTextPositions[0].relative ? width : 0);
            else if ((alignment & Alignment.CenterH) != 0)
                textPositions[0].x = x + (userDefinedTextPositions[0].relative ? width / 2 : 0);

            if ((alignment & Alignment.Bottom) != 0)
                textPositions[0].y = y;
            else if ((alignment & Alignment.Top) != 0)
                textPositions[0].y = y + (userDefinedTextPositions[0].relative ? height : 0);
            else if ((alignment & Alignment.CenterV) != 0)
                textPositions[0].y = y + (userDefinedTextPositions[0].relative ? height / 2 : 0);

            textPositions[0].ID = component.ID;
            textPositions[0].alignment = alignment;
            textPositions[0].fontName = defaultFontName;
            textPositions[0].text = userDefinedTextPositions[0].text;

            // A relative Right|Bottom label moves down 5 scaled units. The default "nw"
            // designation (-1, -1) at scale 1 thus lands at (-1, 4), the same as the built-in
            // non-electric position.
            if ((alignment & Alignment.Right) != 0 && (alignment & Alignment.Bottom) != 0 && userDefinedTextPositions[0].relative)
                textPositions[0].y += scaled(5);

            // Only the designation was requested, so component.connectors is neither sorted nor
            // read.
            if (textPositions.Length == 1)
                return textPositions;

            FTConnector[] connectors = component.connectors;
            // Sorts the caller's connector array in place. User entries are matched to connectors
            // by this top-to-bottom, left-to-right order, not by their original order or mapping.
            Array.Sort<FTConnector>(connectors, compareConnectors);

            for (int i = 0; i < connectors.Length; i++)
            {
                // Connectors beyond the user entries fall back to the built-in rule for their
                // index in the sorted array.
                if (i + 1 >= userDefinedTextPositions.Length)
                    determineConnectorTextPosition(component, i, textPositions[i + 1]);
                else
                {
                    UserTextPosition tp1 = userDefinedTextPositions[i + 1];
                    TextPosition tp2 = textPositions[i + 1];
                    FTConnector connector = connectors[i];

                    tp2.ID = connector.ID;
                    // The alignment comes from the unscaled entry offset, while the position adds
                    // the scaled offset. Entry "e" (1, 0) at scale 2 on a connector at (10, 0)
                    // gives (12, 0) with Left|CenterV.
                    tp2.alignment = alignmentFromOffset(tp1.x, tp1.y);
                    tp2.x = connector.x + scaled(tp1.x);
                    tp2.y = connector.y + scaled(tp1.y);
                    tp2.fontName = defaultFontName;                    
                    tp2.text = tp1.text;
                }
            }
            return textPositions;
        }

        /// <summary>
        /// x and y are unscaled offsets. relative is true only for designation compass values, and
        /// it selects box-edge placement in applyUserDefinedTextPositions.
        /// </summary>
        private class UserTextPosition
        {
            public double x;
            public double y;
            public string text;

            public bool relative;

            public override string ToString()
            {
                return "{" + (relative ? "relative: " : "") + x + ";" + y + "}";
            }
        }

        /// <summary>
        /// With XmlResolver set to null, external resources referenced by the document are not
        /// fetched. The root element must be "evvivan", and only the first section with type
        /// symbol-specification is read; later ones are ignored because of the break.
        /// </summary>
        private void readDomainKB(Stream domainKbStream)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(domainKbStream);

            XmlElement root = doc.DocumentElement;
            if (root.Name != "evvivan")
                throw new Exception();


            foreach (XmlNode node in root.SelectNodes("section"))
            {
                XmlElement hexeSection = (XmlElement)node;
                string type = hexeSection.GetAttribute("type");
                if (type == "symbol-specification")
                {
                    readSymbolSpecification(hexeSection);
                    break;
                }
            }
        }

        private void readSymbolSpecification(XmlElement node)
        {
            foreach (XmlNode cursor in node.SelectNodes("symbol"))
                addSymbol((XmlElement)cursor);
        }
        
        /// <summary>
        /// Missing attributes come back from GetAttribute as empty strings, so defaults apply. The
        /// domain only chooses the default designation position when designation-pos is empty.
        /// </summary>
        private void addSymbol(XmlElement node)
        {
            string symbolName = node.GetAttribute("name");
            List<UserTextPosition> positions = new List<UserTextPosition>();

            UserTextPosition point = new UserTextPosition();
            Domain domain = parseDomain(node.GetAttribute("domain"));

            parsePosition(symbolName, domain, node.GetAttribute("designation-pos"), false, 
                    ref errorMessage, out point.x, out point.y, out point.relative);
            point.text = node.GetAttribute("designation");

            positions.Add(point);

            string connectors = node.GetAttribute("connectors");
            if (connectors.Trim() != "")
                readConnectorPositions(symbolName, connectors, positions);

            // Indexer assignment lets a later symbol replace an earlier one whose name differs
            // only in case.
            if (positions != null)
                textPosOfSymbol[symbolName.ToLowerInvariant()] = positions.ToArray();
        }

        /// <summary>
        /// Same parsing as the XML overload, but fed from the component's own strings. connectors
        /// must not be null, because Trim is called on it.
        /// </summary>
        private void addSymbol(string symbolName, Domain domain, string compType, string designation, 
            string designationPos, string connectors)
        {
            List<UserTextPosition> positions = new List<UserTextPosition>();

            UserTextPosition point = new UserTextPosition();
            
            parsePosition(symbolName, domain, designationPos, false, ref errorMessage, out point.x, out point.y, out point.relative);

            point.text = designation;
            positions.Add(point);

            // An empty or whitespace connectors string leaves only the designation entry.
            if (connectors.Trim() != "")
                readConnectorPositions(symbolName, connectors, positions);

            if (positions != null)
                textPosOfSymbol[symbolName.ToLowerInvariant()] = positions.ToArray();
        }

        /// <summary>
        /// Expects "label,position" items separated by ';'. For example, "1,e;2,4/-4" yields two
        /// entries. Any item without exactly one comma, including the empty item after a trailing
        /// ';', appends error (1) and throws. An empty position defaults to "e", because Domain.E
        /// and isConnector are passed.
        /// </summary>
        private void readConnectorPositions(string symbolName, string connectorsStr, List<UserTextPosition> positions)
        {
            string[] pairs = connectorsStr.Split(new char[] { ';' });
            string[] parts;
            char[] ch1 = new char[] { ',' };

            foreach (string pair in pairs)
            {
                parts = pair.Split(ch1);
                if (parts == null || parts.Length != 2)
                {
                    errorMessage += "Syntax error (1) in 'connectors' attribute of symbol " + symbolName + "\n";
                    throw new Exception();
                }

                UserTextPosition point;
                point = new UserTextPosition();                
                point.text = parts[0];

                parsePosition(symbolName, Domain.E, parts[1], true, ref errorMessage, out point.x, out point.y, out point.relative);

                positions.Add(point);
            }
        }

        /// <summary>
        /// The comparison ignores case, and any other text, including an empty string, maps to M;
        /// ET is never returned here.
        /// </summary>
        private Domain parseDomain(string domain)
        {
            domain = domain.ToLowerInvariant();
            if (domain == "p")
                return Domain.P;
            else if (domain == "h")
                return Domain.H;
            else if (domain == "e")
                return Domain.E;
            else
                return Domain.M;
        }

        private double scaled(double offset)
        {
            return scaleFactor * offset;
        }

        /// <summary>
        /// Compass values give straight offsets of ds and diagonal offsets of dd on both axes, with
        /// north negative. Designations use ds 3 and dd 1 and are marked relative; connectors use 1
        /// for both and are not. Any other text must be "x/y".
        /// </summary>
        private static void parsePosition(string symbolName, Domain domain, string posStr, bool isConnector, ref string errorMessage,
            out double x, out double y, out bool relative)
        {
            x = y = double.NaN;
            relative = isConnector ? false : true;

            double ds = isConnector ? ConnectorTextDistance : 3;
            double dd = isConnector ? ConnectorTextDistance : 1;

            posStr = posStr.Trim().ToLowerInvariant();
            // Empty input falls back to "e" for connectors, "w" for electric designations and "nw"
            // for all other designations.
            if (string.IsNullOrEmpty(posStr))
                if (domain == Domain.E)
                    posStr = isConnector ? "e" : "w";
                else
                    posStr = isConnector ? "e" : "nw";

            if (posStr == "n")
            {
                x = 0;
                y = -ds;
                return;
            }
            if (posStr == "ne")
            {
                x = dd;
                y = -dd;
                return;
            }
            if (posStr == "e")
            {
                x = ds;
                y = 0;
                return;
            }
            if (posStr == "se")
            {
                x = dd;
                y = dd;
                return;
            }
            if (posStr == "s")
            {
                x = 0;
                y = ds;
                return;
            }
            if (posStr == "sw")
            {
                x = -dd;
                y = dd;
                return;
            }
            if (posStr == "w")
            {
                x = -ds;
                y = 0;
                return;
            }
            if (posStr == "nw")
            {
                x = -dd;
                y = -dd;
                return;
            }

            // More or fewer than one '/' appends error (2) to the message and throws.
            string[] parts = posStr.Split(new char[] { '/' });
            if (parts == null || parts.Length != 2)
            {
                errorMessage += "Syntax error (2) in symbol " + symbolName + "\n";
                throw new Exception();
            }

            // Both coordinates are multiplied by 0.75 here, and scaled applies scaleFactor later:
            // "8/-4" becomes (6, -3).
            x = parseDouble(parts[0]) * 0.75;
            y = parseDouble(parts[1]) * 0.75;
            relative = false;

            // parseDouble returns NaN for empty or unparsable text, which is reported as error
            // (3).
            if (double.IsNaN(x) || double.IsNaN(y))
            {
                errorMessage += "Syntax error (3) in symbol " + symbolName + "\n";
                throw new Exception();
            }
        }

        private static char[] separators = "; ".ToCharArray();
        /// <summary>
        /// With the en-US format, '.' is the decimal separator whatever the current culture is.
        /// </summary>
        private static NumberFormatInfo numberFormat = new CultureInfo("en-US", false).NumberFormat;

        /// <summary>
        /// Exceptions from double.Parse are swallowed, so failure shows only as NaN.
        /// </summary>
        private static double parseDouble(string str)
        {
            double retVal = double.NaN;
            if (!string.IsNullOrEmpty(str))
            {
                try { retVal = double.Parse(str, numberFormat); }
                catch { }
            }
            return retVal;
        }

        /// <summary>
        /// Each axis has a dead zone of ±0.5. A positive x (east) gives Left and a positive y
        /// (south) gives Top, so the text's near edge faces the anchor. For example, (-4, -2) gives
        /// Right|Bottom.
        /// </summary>
        private static Alignment alignmentFromOffset(double x, double y)
        {
            if (double.IsNaN(x) || double.IsNaN(y))
                return Alignment.Center;

            Alignment retVal = 0;

            if (x > 0.5)
                retVal |= Alignment.Left;
            else if (x < -0.5)
                retVal |= Alignment.Right;
            else
                retVal |= Alignment.CenterH;

            if (y > 0.5)
                retVal |= Alignment.Top;
            else if (y < -0.5)
                retVal |= Alignment.Bottom;
            else
                retVal |= Alignment.CenterV;

            return retVal;
        }
    }

    #region Layout

    /// <summary>
    /// A rectangle with an ID. level is private and is set only by Sort on its own copy.
    /// </summary>
    public struct LayoutObject
    {
        public enum Direction { LeftRightTopBottom, LeftRightBottomTop, RightLeftTopBottom, RightLeftBottomTop, TopBottomLeftRight, TopBottomRightLeft, BottomTopLeftRight, BottomTopRightLeft }

        /// <summary>
        /// Null or empty input is returned as given. Left/right directions group objects into rows
        /// by CenterY; top/bottom directions group them into columns by CenterX. Groups get
        /// ascending levels, and a final sort orders by level and position.
        /// </summary>
        public static LayoutObject[] Sort(LayoutObject[] objects, Direction direction)
        {
            int numObjects = objects == null ? 0 : objects.Length;
            if (numObjects == 0)
                return objects;

            bool horizontal = true;
            switch(direction)
            {
                case Direction.TopBottomLeftRight:
                case Direction.TopBottomRightLeft:
                case Direction.BottomTopLeftRight:
                case Direction.BottomTopRightLeft: horizontal = false; break;
                default: break;
            }

            // Cloning an array of structs copies every element, so level assignment never changes
            // the caller's objects.
            LayoutObject[] sortedObjects = (LayoutObject[])objects.Clone();

            // Starts at 1, because level 0 marks an object not yet grouped.
            int level = 1;

            // Pre-sorts along the grouping axis so that each group is a contiguous run. The
            // comparers truncate to int, so centres less than 1 apart compare equal.
            if (horizontal)
                Array.Sort(sortedObjects, new CenterYComparer()); 
            else
                Array.Sort(sortedObjects, new CenterXComparer()); 

            // Each still-unassigned object starts a new group, with a tolerance of 50 units.
            for (int i = 0; i < numObjects; i++)
                if (sortedObjects[i].level == 0)
                    assignLevel(sortedObjects, i, 50, horizontal, ref level);

            Array.Sort(sortedObjects, new DirectionComparer(direction));

            return sortedObjects;
        }

        public long ID;
        public double X;
        public double Y;
        public double W;
        public double H;

        private double CenterX { get { return X + W / 2; } }
        private double CenterY { get { return Y + H / 2; } }

        private int level;

        public LayoutObject(long id, double x, double y, double w, double h)
        {
            ID = id;
            X = x;
            Y = y;
            W = w;
            H = h;
            level = 0;
        }

        /// <summary>
        /// Among candidates within tolerance of the start, each is kept only if every object from
        /// the start up to it lies within tolerance of it; the run then extends forward. The
        /// longest run wins. With centres 0, 40, 80 and 130, candidate 40 covers 0 to 80 (three
        /// objects), while 80 is too far from 0, so 0, 40 and 80 share one level and 130 gets the
        /// next.
        /// </summary>
        private static void assignLevel(LayoutObject[] objects, int startIndex, double tolerance, bool horizontal, ref int level)
        {
            int numObjects = objects.Length;
            int maxElements = 0;
            int endIndex = -1;

            double startCoord = horizontal ? objects[startIndex].CenterY : objects[startIndex].CenterX;

            for (int i = startIndex; i < numObjects; i++)
                if (objects[i].level == 0)
                {
                    double coord = horizontal ? objects[i].CenterY : objects[i].CenterX;
                    if (Math.Abs(coord - startCoord) > tolerance)
                        break;

                    int numElements = 0;
                    bool ok = true;

                    for (int j = i; j >= startIndex; j--)
                    {
                        if (Math.Abs((horizontal ? objects[j].CenterY : objects[j].CenterX) - coord) > tolerance)
                        {
                            ok = false;
                            break;
                        }
                        numElements++;
                    }

                    if (ok) // alle vorhergehenden Objekten haben "genÃ¼gend" nahe Koordinate
                    {
                        // Extends the run past i while the following centres stay within tolerance
                        // of i's coordinate.
                        int ei = i;
                        for (int j = i + 1; j < numObjects; j++)
                        {
                            if (Math.Abs((horizontal ? objects[j].CenterY : objects[j].CenterX) - coord) > tolerance)
                                break;

                            numElements++;
                            ei = j;
                        }
                        
                        if (numElements > maxElements)
                        {
                            maxElements = numElements;
                            endIndex = ei;
                        }
                    }
                }

            // Candidate startIndex always qualifies, so endIndex is at least startIndex and at
            // least one object gets this level.
            for (int i = startIndex; i <= endIndex; i++)
                objects[i].level = level;

            level++;
        }

        /// <summary>
        /// Within one level, objects are ordered along the primary axis, and positions within 3
        /// units fall back to the cross axis. Across levels, objects are ordered by level, reversed
        /// for bottom-to-top rows or right-to-left columns, because levels rise with the centre
        /// coordinate.
        /// </summary>
        private class DirectionComparer : IComparer<LayoutObject>
        {
            private Direction direction;

            private bool horizontal;
            private bool reverseX;
            private bool reverseY;

            public DirectionComparer(Direction dir)
            {
                direction = dir;
                switch(dir)
                {
                    case Direction.LeftRightTopBottom: horizontal = true; break;
                    case Direction.LeftRightBottomTop: horizontal = true; reverseY = true; break;
                    case Direction.RightLeftTopBottom: horizontal = true; reverseX = true; break;
                    case Direction.RightLeftBottomTop: horizontal = true; reverseX = true; reverseY = true; break;

                    case Direction.TopBottomLeftRight: break;
                    case Direction.TopBottomRightLeft: reverseX = true; break;
                    case Direction.BottomTopLeftRight: reverseY = true; break;
                    case Direction.BottomTopRightLeft: reverseX = true; reverseY = true; break;
                }
            }

            public int Compare(LayoutObject a, LayoutObject b)
            {
                int diffLevel = a.level - b.level;
                // Compares the X and Y corners, not the centres, truncated to int. In
                // LeftRightTopBottom, X values of 10 and 12 give diffX 2, so Y decides.
                int diffX = (int)(reverseX ? b.X - a.X : a.X - b.X);
                int diffY = (int)(reverseY ? b.Y - a.Y : a.Y - b.Y);

                if (diffLevel == 0)
                {
                    if (horizontal)
                    {
                        if (Math.Abs(diffX) < 3)
                            return diffY;
                        else
                            return diffX;                       
                    }
                    else
                    {
                        if (Math.Abs(diffY) < 3)
                            return diffX;
                        else
                            return diffY;
                    }
                }
                // Levels grow downward or rightward, so BottomTop rows and RightLeft columns
                // negate the level difference.
                if (horizontal && reverseY || !horizontal && reverseX)
                    return -diffLevel;
                else
                    return diffLevel;
            }
        }

        private class CenterXComparer : IComparer<LayoutObject>
        {
            public int Compare(LayoutObject a, LayoutObject b)
            {
                // The difference is truncated toward zero, so centres less than 1 apart count as
                // equal.
                return (int)(a.CenterX - b.CenterX);
            }
        }

        private class CenterYComparer : IComparer<LayoutObject>
        {
            public int Compare(LayoutObject a, LayoutObject b)
            {
                // Same truncation as CenterXComparer, applied to CenterY.
                return (int)(a.CenterY - b.CenterY);
            }
        }
    }

    #endregion
}
