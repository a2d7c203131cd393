/*
 * Provides the shared base behaviour for every diagram object: reading it from a whitespace-token
 * text form, a binary form or XML; nesting it in a parent/sub-object tree; drawing it; and
 * handling mouse edits. Each object's x and y are relative to its parent, so drawing, circuit
 * export and mouse handlers pass offsets or translated points down the tree. Mouse events go to
 * sub-objects first, in list order, and the first one returning non-zero stops the search. The DSD
 * instance held by every object is shared state: edit mode, anchors, selected object, the type
 * registry and clone map. During file reading, its id-to-parent and id-to-attribute maps are used
 * to cross-check objects.
 */
#region using

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using System.Text.RegularExpressions;

#endregion

namespace FS5FunctionDiagram
{
    /// <summary>
    /// base class for any import/drawing object
    /// </summary>
    internal class GraphicObject
    {
        #region consts

        /// <summary>
        /// Half-width of the band around the edges that counts as a hit. getPosition divides it by
        /// Zoom/DpiFactor. IsPointInside uses it unscaled, with a floor of 1.
        /// </summary>
        internal static double BoundingBoxTolerance = 3;
        /// <summary>
        /// Band width used by getPosition to extend edge and interior tests past the object's
        /// extent. It is scaled by zoom the same way as BoundingBoxTolerance.
        /// </summary>
        internal static double borderHitTolerance = 2;

        #endregion

        #region regex

        /// <summary>
        /// With Singleline, the greedy first ".*" runs to the last occurrence of "type". The lazy
        /// tail then stops at the end of that line, so the capture covers the first "type" through
        /// the line holding the last one.
        /// </summary>
        static internal Regex regGetDSDPart = new Regex("(?<objects>type.*type.*?\\n)", RegexOptions.Singleline);
        /// <summary>
        /// Splits text into lines, each match including its trailing newline. Text after the final
        /// newline is not matched.
        /// </summary>
        static internal Regex regGetObjects = new Regex(".*?\\n", RegexOptions.Singleline);
        /// <summary>
        /// Captures a key and the value after it, each ending at a whitespace character. Both must
        /// be followed by whitespace to match.
        /// </summary>
        static internal Regex regGetValues = new Regex("(?<key>.*?)\\s(?<value>.*?)\\s");
        /// <summary>
        /// Captures the token that follows "type" and one whitespace character, up to the next
        /// whitespace.
        /// </summary>
        private static Regex regGetObjectType = new Regex(@"type\s(?<typeInt>.*?)\s");
        /// <summary>
        /// Each match is one token plus its trailing whitespace character, and getToken trims that
        /// character off. A final token is only matched if whitespace follows it.
        /// </summary>
        static internal Regex regGetToken = new Regex(".*?\\s");

        #endregion

        #region helpers

        /// <summary>
        /// Turns a hex string into bytes, two characters per byte, high nibble first. For example
        /// "0A1F" gives {0x0A, 0x1F}. Only the digits 0-9 and upper-case A-F are handled by
        /// GetHexVal.
        /// </summary>
        static internal byte[] StringToByteArray(string hex)
        {
            if (hex == null) throw new System.ArgumentNullException("hex");
            if (hex.Length % 2 == 1)
                throw new System.ArgumentException("Odd number of digits in hexString");

            // Length >> 1 halves the character count. The odd-length check above guarantees no
            // character is left over.
            byte[] converted = new byte[hex.Length >> 1];
            for (int i = 0; i < (hex.Length >> 1); ++i)
            {
                try
                {
                    // i << 1 is the index of the high-nibble character of byte i. Shifting its
                    // value left by 4 places it in the upper half: 'A' gives 10 << 4 = 160, and a
                    // following '3' adds 3 for 163.
                    int u = GetHexVal(hex[i << 1]) << 4;
                    int l = GetHexVal(hex[(i << 1) + 1]);
                    converted[i] = (byte)(u+l);
                }
                catch (ArgumentOutOfRangeException)
                {
                    throw;
                }
            }
            return converted;
        }

        /// <summary>
        /// Comparison used by DSD.InsertionSort to order sub-object lists. The order matters
        /// because mouse handlers and FindClickedObject try sub-objects first to last, while draw
        /// paints them last to first, so earlier entries are hit first and appear on top. Any
        /// exception, such as a null argument, yields 0.
        /// </summary>
        protected internal static int compareGraphicObjects(GraphicObject g1, GraphicObject g2)
        {
            try
            {
                Type t1 = g1.GetType();
                Type t2 = g2.GetType();

                // Objects of the same runtime type are ordered only for nodes, signal line points
                // and rows. All other same-type pairs compare equal.
                if (t1 == t2)
                {
                    if (t1 == typeof(NodeGraphic))
                    {
                        NodeGraphic node1 = g1 as NodeGraphic;
                        NodeGraphic node2 = g2 as NodeGraphic;
                        // Ascending by NodeIndex. Equal indexes return 1 rather than 0, so two
                        // nodes with the same index never compare equal.
                        if (node1.NodeIndex < node2.NodeIndex)
                            return -1;
                        else return 1;
                    }
                    else if (t1 == typeof(SignalLinePointGraphic))
                    {
                        SignalLinePointGraphic slp1 = g1 as SignalLinePointGraphic;
                        SignalLinePointGraphic slp2 = g2 as SignalLinePointGraphic;
                        // Connector points sort before non-connector points. When both or neither
                        // are connectors, control falls through to return 0.
                        if (slp1.IsSignalConnector && !slp2.IsSignalConnector)
                            return -1;
                        if (!slp1.IsSignalConnector && slp2.IsSignalConnector)
                            return 1;
                    }
                    else if (t1 == typeof(RowGraphic))
                    {
                        // Ascending by RowIndex. As with nodes, equal indexes return 1.
                        RowGraphic row1 = g1 as RowGraphic;
                        RowGraphic row2 = g2 as RowGraphic;

                        if (row1.RowIndex < row2.RowIndex)
                            return -1;
                        else return 1;
                    }
                    return 0;
                }
                // From here, mixed-type pairs use fixed pairwise rules checked in sequence. The
                // first rule matching the pair decides, and unmatched pairs return 0.
                if (t1 == typeof(TextboxGraphic) && t2 == typeof(SignalLineGraphic))
                    return -1;
                else if (t2 == typeof(TextboxGraphic) && t1 == typeof(SignalLineGraphic))
                    return 1;

                if (t1 == typeof(SignalGraphic) && t2 == typeof(SignalLinePointGraphic))
                    return -1;
                else if (t2 == typeof(SignalGraphic) && t1 == typeof(SignalLinePointGraphic))
                    return 1;

                if (t1 == typeof(TextboxGraphic) && t2 == typeof(SignalLinePointGraphic))
                    return -1;
                else if (t2 == typeof(TextboxGraphic) && t1 == typeof(SignalLinePointGraphic))
                    return 1;
                // A row sorts before a signal line and after every other type not already decided
                // by an earlier rule. The mirrored branch below keeps the result antisymmetric.
                if (t1 == typeof(RowGraphic))
                {
                    if (t2 == typeof(SignalLineGraphic))
                        return -1;
                    else return 1;
                }
                else if (t2 == typeof(RowGraphic))
                {
                    if (t1 == typeof(SignalLineGraphic))
                        return 1;
                    else return -1;
                }

                // Signal line points come before nodes. Because the pair rule for signal and
                // signal line point was checked earlier, that rule wins for those types.
                if (t1 == typeof(SignalLinePointGraphic) && t2 == typeof(NodeGraphic))
                    return -1;
                else if (t1 == typeof(NodeGraphic) && t2 == typeof(SignalLinePointGraphic))
                    return 1;

                if (t1 == typeof(DescriptionColumnGraphic) && t2 == typeof(DiagramColumnGraphic))
                    return -1;
                else if (t2 == typeof(DescriptionColumnGraphic) && t1 == typeof(DiagramColumnGraphic))
                    return 1;

                // A textbox sorts before a signal, and a signal sorts before a node.
                if (t1 == typeof(SignalGraphic) && t2 == typeof(TextboxGraphic))
                    return 1;
                if (t2 == typeof(SignalGraphic) && t1 == typeof(TextboxGraphic))
                    return -1;

                if (t1 == typeof(SignalGraphic) && t2 == typeof(NodeGraphic))
                    return -1;
                if (t2 == typeof(SignalGraphic) && t1 == typeof(NodeGraphic))
                    return 1;
                // Pairs not named by any rule, such as two different column types other than
                // description/diagram, are treated as equal.
                return 0;
            }
            catch
            {
                // Swallowing the exception keeps the sort running. The offending pair is simply
                // treated as equal.
                return 0;
            }
        }


        /// <summary>
        /// get hex value for char c
        /// </summary>
        /// <param name="hex">hex value as character</param>
        /// <returns>hex value as int</returns>
        internal static int GetHexVal(char hex)
        {
            // Subtracts 48 for characters below ':' (digits) and 55 otherwise, so 'F' (70) gives
            // 15. Lower-case 'a' (97) gives 42 and is rejected by the range check.
            int val = (int)hex;
            int res = val - (val < 58 ? 48 : 55);
            if (res < 0 || res > 15) throw new System.ArgumentOutOfRangeException("hex", "The character can either be 0-9 or A-F.");
            return res;
        }

        /// <summary>
        /// Extracts a token for an index in a MatchCollection and trims the outgoing string.
        /// </summary>
        /// <param name="index">index of the requested token</param>
        /// <param name="matches">Matchcollection of all tokens</param>
        /// <returns>trimmed token as string</returns>
        internal static string getToken(int index, MatchCollection matches)
        {
            // A negative or too-large index makes the MatchCollection indexer throw. The exception
            // is logged and turned into null, which the parsers treat as "token missing".
            try
            {
                return (matches[index].ToString().Trim());
            }
            catch (Exception e)
            {
                SharedTools.Log("getToken failed: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Extracts the type of the current (DSD) object.
        /// </summary>
        /// <param name="objectString">DSD string of the current object</param>
        /// <returns>Type of the current object</returns>
        internal static ObjectType getTypeForObjectString(string objectString)
        {
            // The regex needs "type", one whitespace character and a token ending in whitespace.
            // The first such occurrence in the string is used.
            Match m = regGetObjectType.Match(objectString);
            if (m.Success)
            {
                int parsedInt;
                // A missing or non-numeric type gives ObjectType.Error. Numbers are cast without a
                // range check.
                if (int.TryParse(m.Groups["typeInt"].ToString(), out parsedInt))
                    return (ObjectType)parsedInt;
            }
            return ObjectType.Error;
        }

        /// <summary>
        /// Reads a double from the data at index.   
        /// </summary>
        /// <param name="data">Byte array with all data.</param>
        /// <param name="index">Start index that will be increased by 8.</param>
        /// <returns></returns>
        internal static double getDouble(byte[] data, ref int index)
        {
            try
            {
                // BitConverter reads the 8 bytes in the machine's byte order. Too few bytes left,
                // or a null array, throws; the exception is logged and passed on.
                double ret = BitConverter.ToDouble(data, index);
                index += 8;
                return ret;
            }
            catch (Exception e)
            {
                SharedTools.Log("getDouble failed: " + e.Message);
                throw;
            }
        }

        /// <summary>
        /// Reads an integer from the data at index.   
        /// </summary>
        /// <param name="data">Byte array with all data.</param>
        /// <param name="index">Start index that will be increased by 4.</param>
        /// <returns></returns>
        internal static int getInt(byte[] data, ref int index)
        {
            try
            {
                // Reads 4 bytes in the machine's byte order and advances the cursor by the same 4.
                int ret = BitConverter.ToInt32(data, index);
                index += 4;
                return ret;
            }
            catch (Exception e)
            {
                SharedTools.Log("getInt failed: " + e.Message);
                throw;
            }
        }


        /// <summary>
        /// Reads a boolean from the data at index. 
        /// </summary>
        /// <param name="data">Byte array with all data.</param>
        /// <param name="index">Start index that will be increased by 4.</param>
        /// <returns></returns>
        internal static bool getBool(byte[] data, ref int index)
        {
            try
            {
                // BitConverter.ToBoolean tests only the first byte for non-zero, but the cursor
                // moves 4 bytes because the flag occupies a 4-byte slot.
                bool ret = BitConverter.ToBoolean(data, index);
                index += 4;
                return ret;
            }
            catch (Exception e)
            {
                SharedTools.Log("getBool failed: " + e.Message);
                throw;
            }
        }

        /// <summary>
        /// Creates a list of the substructures for an object from a binary file.
        /// </summary>
        /// <param name="data">Byte array with all data.</param>
        /// <param name="index">Start index that will be increased with decoding.</param>
        /// <returns>List of IDs of sub elements.</returns>
        internal static List<int> createSubsBinary(byte[] data, ref int index)
        {
            // The record starts with six 4-byte header ints, 24 bytes in all. Only numOfEntries
            // and objSize steer the loop; the rest are read to move the cursor past them.
            try
            {
                List<int> r = new List<int>();
                int bbt = getInt(data, ref index);
                int subsarray = getInt(data, ref index);
                int numOfEntries = getInt(data, ref index);
                int objSize = getInt(data, ref index);
                int subsArrayOffset = getInt(data, ref index);
                int val = getInt(data, ref index);
                // Each entry is objSize bytes wide, and only its first 4 bytes are read as the id.
                // With numOfEntries 3 and objSize 4, ids are read at index, index+4 and index+8,
                // leaving the cursor 12 bytes further on. A zero count reads nothing and returns
                // an empty list.
                for (int i = 0; i < numOfEntries; i++)
                {
                    int id = BitConverter.ToInt32(data, index);
                    r.Add(id);
                    index += objSize;
                }
                return r;
            }
            catch (Exception e)
            {
                SharedTools.Log("createSubsBinary failed: " + e.Message);
                throw;
            }
        }

        /// <summary>
        /// Creates the subelement structure for an object from a binary file.
        /// </summary>
        /// <param name="data">Byte array with all data.</param>
        /// <param name="id">The id of the current element.</param>
        /// <param name="index">Start index that will be increased with decoding.</param>
        /// <param name="dsdTop">Top DSD instance.</param>
        /// <returns>Success of creating the subelement structure.</returns>
        internal static bool createSubsBinary(byte[] data, int id, ref int index, DSD dsdTop)
        {
            try
            {
                // The inner overload either throws or returns a list, and any throw other than
                // DsdFormatException makes this method return false.
                List<int> parsedList = createSubsBinary(data, ref index);
                if (parsedList == null) return false;
                foreach (int pId in parsedList)
                {
                    // The first object listing a child fixes that child's parent id. A later
                    // listing naming a different parent raises DsdFormatException, which is
                    // rethrown to the caller instead of becoming false. A repeat listing by the
                    // same parent is accepted silently.
                    if (!dsdTop.IdParentMap.ContainsKey(pId))
                        dsdTop.IdParentMap.Add(pId, id);
                    else if (dsdTop.IdParentMap[pId] != id)
                        throw new DsdFormatException("ID parent mismatch. ID " + dsdTop.IdParentMap[pId] + " should be ID " + id + ".");

                }
                return true;
            }
            catch (DsdFormatException)
            {
                throw;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion

        #region attributes

        /// <summary>
        /// All three interaction flags default to true. createFromXML and Clone overwrite them, and
        /// the mouse handlers consult them to decide whether a click selects, moves or resizes.
        /// </summary>
        private bool resizable = true;
        private bool moveable = true;
        private bool selectable = true;

        /// <summary>
        /// the Dictonary for cloning
        /// </summary>
        protected Dictionary<GraphicObject, GraphicObject> CloneDic
        {
            // The map lives on the DSD, so all objects cloned in one pass share it. The object
            // must have a DSD assigned before Clone is called.
            get { return dsd.CloneDic; }
        }

        /// <summary>
        /// primitive objects for drawing a complex graphic object
        /// </summary>
        private List<Primitive> primitives = new List<Primitive>();
        /// <summary>
        /// Shapes drawn by drawPrimitives and emitted by convertToCirc. They are positioned by the
        /// offsets passed in, not by this object's own x and y.
        /// </summary>
        protected List<Primitive> Primitives
        {
            get { return primitives; }
            set { primitives = value; }
        }

        /// <summary>
        ///  horizontal coordinate
        /// </summary>        
        protected double x;
        /// <summary>
        /// Virtual so subclasses can react when the position changes. The constructor assigns
        /// through these setters, so an override runs before the subclass constructor body.
        /// </summary>
        virtual internal double X { get { return x; } set { x = value; } }

        /// <summary>
        /// vertical coordinate
        /// </summary>        
        protected double y;
        virtual internal double Y { get { return y; } set { y = value; } }

        /// <summary>
        /// list to append sub objects
        /// </summary>        
        protected List<GraphicObject> subObjects = new List<GraphicObject>();
        /// <summary>
        /// Order matters: addSubObject and LeftMouseDown keep it sorted with compareGraphicObjects,
        /// and draw temporarily reverses it.
        /// </summary>
        protected internal List<GraphicObject> Subobjects { get { return subObjects; } set { subObjects = value; } }

        /// <summary>
        /// parent object if it is a sub object
        /// </summary>        
        protected GraphicObject parent;
        /// <summary>
        /// Set only by addSubObject and cleared by removeFromParent, keeping it consistent with the
        /// parent's subObjects list.
        /// </summary>
        protected internal GraphicObject Parent { get { return parent; } set { parent = value; } }

        /// <summary>
        /// height of an object
        /// </summary>        
        protected double height;
        internal double Height { get { return height; } set { height = value; } }

        /// <summary>
        /// width of an object
        /// </summary>        
        protected double width;
        internal double Width { get { return width; } set { width = value; } }

        /// <summary>
        /// reference to dsd
        /// </summary>
        private DSD dsd;
        /// <summary>
        /// Plain setter: it does not touch the type registry. handleTypeRegistration(DSD) has to be
        /// called to move an object between DSD registries.
        /// </summary>
        protected internal DSD Dsd { get { return dsd; } set { dsd = value; } }

        protected internal bool Resizable
        {
            get { return resizable; }
            set { resizable = value; }
        }

        protected internal bool Moveable
        {
            get { return moveable; }
            set { moveable = value; }
        }

        protected internal bool Selectable
        {
            get { return selectable; }
            set { selectable = value; }
        }
        #endregion

        #region constructurs
        /// <summary>
        /// Leaves the DSD unset and does no type registration. readXML relies on this before
        /// createFromXML assigns Dsd.
        /// </summary>
        internal GraphicObject()
        {
        }

        /// <summary>
        /// Registers the new object in dsd.TypeDic under its runtime type. Constructing the same
        /// instance's registration twice would fail on the duplicate key, but that error is
        /// swallowed there.
        /// </summary>
        internal GraphicObject(double x, double y, double width, double height, DSD dsd)
        {
            X = x;
            Y = y;
            Height = height;
            Width = width;
            this.dsd = dsd;
            // this.dsd is already equal to dsd here, so the registration only adds the entry and
            // never removes one from another DSD.
            handleTypeRegistration(dsd);
        }
        #endregion


        #region functions

        /// <summary>
        /// Clones the current object with all sub objects
        /// </summary>
        /// <param name="cloneAll">set to false to abort cloning</param>
        /// <returns>Cloned Object</returns>
        protected internal virtual GraphicObject Clone(bool cloneAll)
        {
            try
            {
                // Memoised through CloneDic: an object reached twice in one cloning pass yields
                // the same clone. The pass is therefore shared by sub-objects and any shared
                // references.
                if (CloneDic.ContainsKey(this)) return CloneDic[this];
                // The clone is built through the public constructor, so it is also registered in
                // the DSD's type registry. cloneAll is only passed on to the sub-object clones.
                GraphicObject gCloneTop = new GraphicObject(x, y, width, height, dsd);
                //set the parmeters
                gCloneTop.resizable = resizable;
                gCloneTop.selectable = selectable;
                gCloneTop.moveable = moveable;
                //set the subobject
                foreach (GraphicObject gClone in subObjects)
                {
                    // addSubObject detaches a node from any parent it already has. If an existing
                    // clone is found in CloneDic, it is moved out of its previous parent into this
                    // clone.
                    if (CloneDic.ContainsKey(gClone)) gCloneTop.addSubObject(CloneDic[gClone]);
                    else
                    {
                        GraphicObject g = gClone.Clone(cloneAll);
                        gCloneTop.addSubObject(g);
                    }
                }
                // The entry is added after all sub-objects are cloned. Calling Clone again on this
                // object within the same pass then returns this clone instead of throwing on a
                // duplicate key.
                CloneDic.Add(this, gCloneTop);
                return gCloneTop;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// fills a skeleton object from a string version of an object
        /// </summary>
        /// <param name="objectString">DSD string of the current object</param>
        /// <param name="id">id of the current object</param>
        /// <param name="index">Start index that will be increased with decoding.</param>
        /// <returns>a filled skeleton</returns>
        protected internal virtual ObjectSkeleton fillSkeletonFromRead(string objectString, out int id, out int index)
        {
            // The text form is a fixed token sequence: type, id, attributes, x, y, width, height,
            // super, subs, boundingBoxTolerance, then an optional subsarray block. Each key is
            // followed by its value. index counts tokens consumed, so on return it points past the
            // last token read.
            id = -1;
            index = 0;
            ObjectSkeleton g = new ObjectSkeleton();
            // Matches returns an empty collection rather than null when nothing matches. An empty
            // string therefore fails at the first getToken and throws the 'type' error.
            MatchCollection m = regGetToken.Matches(objectString);
            if (m == null) throw new Exception("Creating Skeleton failed: No Matches.");
            string match;

            //type 
            if ((match = getToken(index++, m)) != null && match == "type" && (match = getToken(index++, m)) != null)
            {
                // The type number is cast without a range check. Numbers outside ObjectType's
                // defined values are stored as they are.
                int typeInt;
                if (int.TryParse(match, out typeInt))
                    g.type = (ObjectType)typeInt;
                else throw new Exception("Creating Skeleton failed: parsing 'type' failed.");
            }
            else throw new Exception("Creating Skeleton failed: parsing 'type' failed.");


            //id
            if ((match = getToken(index++, m)) != null && match == "id" && (match = getToken(index++, m)) != null)
            {

                // The id parsed here is also returned through the out parameter, so the caller
                // gets it even though the skeleton holds it too.
                if (int.TryParse(match, out id))
                    g.id = id;
                else throw new Exception("Creating Skeleton failed: parsing 'id' failed.");
            }
            else throw new Exception("Creating Skeleton failed: parsing 'id' failed.");

            //attribute
            if ((match = getToken(index++, m)) != null && match == "attributes" && (match = getToken(index++, m)) != null)
            {
                // Attributes are parsed as long here, while readFromFile parses the same token as
                // int.
                long attribute;
                if (long.TryParse(match, out attribute))
                    g.attributes = attribute;
                else throw new Exception("Creating Skeleton failed: parsing 'attributes' failed.");
            }
            else throw new Exception("Creating Skeleton failed: parsing 'attributes' failed.");

            //x
            if ((match = getToken(index++, m)) != null && match == "x" && (match = getToken(index++, m)) != null)
            {
                double valueX;
                // Invariant culture keeps '.' as the decimal separator whatever the user's locale.
                // NumberStyles.Any also allows signs, thousands separators, exponents and currency
                // symbols.
                if (double.TryParse(match, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out valueX))
                    g.x = valueX;
                else throw new Exception("Creating Skeleton failed: parsing 'x' failed.");
            }
            else throw new Exception("Creating Skeleton failed: parsing 'x' failed.");

            //y
            if ((match = getToken(index++, m)) != null && match == "y" && (match = getToken(index++, m)) != null)
            {
                double valueY;
                if (double.TryParse(match, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out valueY))
                    g.y = valueY;
                else throw new Exception("Creating Skeleton failed: parsing 'y' failed.");
            }
            else throw new Exception("Creating Skeleton failed: parsing 'y' failed.");

            //width
            if ((match = getToken(index++, m)) != null && match == "width" && (match = getToken(index++, m)) != null)
            {
                double valueWidth;
                if (double.TryParse(match, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out valueWidth))
                    g.width = valueWidth;
                else throw new Exception("Creating Skeleton failed: parsing 'width' failed.");
            }
            else throw new Exception("Creating Skeleton failed: parsing 'width' failed.");

            //height
            if ((match = getToken(index++, m)) != null && match == "height" && (match = getToken(index++, m)) != null)
            {
                double valueHeight;
                if (double.TryParse(match, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out valueHeight))
                    g.height = valueHeight;
                else throw new Exception("Creating Skeleton failed: parsing 'height' failed.");
            }
            else throw new Exception("Creating Skeleton failed: parsing 'height' failed.");

            //supreID
            if ((match = getToken(index++, m)) != null && match == "super" && (match = getToken(index++, m)) != null)
            {
                int superID;
                // The super id is stored as given. Parent checks against the DSD maps happen only
                // in readFromFile.
                if (int.TryParse(match, out superID))
                    g.super = superID;
                else throw new Exception("Creating Skeleton failed: parsing 'super' failed.");
            }
            else throw new Exception("Creating Skeleton failed: parsing 'super' failed.");

            //subs
            if ((match = getToken(index++, m)) != null && match == "subs" && (match = getToken(index++, m)) != null)
            {
                int subs;
                // Any non-zero integer counts as having sub-objects.
                if (int.TryParse(match, out subs))
                    g.hasSubs = (subs == 0 ? false : true);
                else throw new Exception("Creating Skeleton failed: parsing 'subs' failed.");
            }
            else throw new Exception("Creating Skeleton failed: parsing 'subs' failed.");

            //boundingBoxTolerance
            long boundingBoxTolerance;
            // The local declared above is reused later as scratch for the entries-times-size
            // check. g.boundingBoxTolerance is set here first, so that later reuse does not change
            // the skeleton.
            if ((match = getToken(index++, m)) != null && match == "boundingBoxTolerance" && (match = getToken(index++, m)) != null)
            {

                if (long.TryParse(match, out boundingBoxTolerance))
                    g.boundingBoxTolerance = boundingBoxTolerance;
                else throw new Exception("Creating Skeleton failed: parsing 'boundingBoxTolerance' failed.");
            }
            else throw new Exception("Creating Skeleton failed: parsing 'boundingBoxTolerance' failed.");

            // When subs is 0, anything after boundingBoxTolerance is ignored. Tokens after the
            // expected sequence are never checked.
            if (g.hasSubs)
            {
                long numOfEntries = 0, objSize = 0;
                // Without a "subsarray" token the skeleton is returned with an empty subs list,
                // even though hasSubs is true.
                if ((match = getToken(index++, m)) != null && match == "subsarray")
                {
                    //numOfEntries 
                    if ((match = getToken(index++, m)) != null && match == "numOfEntries" && (match = getToken(index++, m)) != null)
                    {

                        // If the token after "subsarray" is not "numOfEntries", that token is
                        // still consumed. The next token is then read as the hex id list.
                        if (!long.TryParse(match, out numOfEntries))
                            throw new Exception("Creating Skeleton failed: parsing 'numOfEntries' failed.");

                        //objSize (not needed, but important for automatic input validation)
                        if ((match = getToken(index++, m)) != null && match == "objSize" && (match = getToken(index++, m)) != null)
                        {
                            // The token after objSize must equal numOfEntries * objSize, the byte
                            // length of the array. For example, 3 entries of size 4 must be
                            // followed by 12.
                            if (long.TryParse(match, out objSize))
                            {
                                boundingBoxTolerance = numOfEntries * objSize;
                                if ((match = getToken(index++, m)) != null)
                                {
                                    long val2;
                                    if (!long.TryParse(match, out val2))
                                        throw new Exception("Creating Skeleton failed: parsing 'objSize value' failed.");
                                    if (boundingBoxTolerance != val2)
                                    {
                                        throw new Exception("Creating Skeleton failed: caluclated objSize != objSize value.");
                                    }
                                }
                                else throw new Exception("Creating Skeleton failed.");
                            }
                            else throw new Exception("Creating Skeleton failed: parsing 'objSize' failed.");
                        }
                        else throw new Exception("Creating Skeleton failed: parsing 'objSize' failed.");
                    }
                    //subs
                    if ((match = getToken(index++, m)) != null)
                    {
                        try
                        {
                            // The hex list is decoded to bytes and read 4 bytes per id in the
                            // machine's byte order. On a little-endian machine "02000000" is id 2.
                            // A byte count that is not a multiple of 4 fails in ToInt32 and
                            // surfaces as the generic subs error.
                            byte[] b = StringToByteArray(match);
                            for (int i = 0; i < b.Length; i += 4)
                            {
                                int x = System.BitConverter.ToInt32(b, i);
                                g.subs.Add(x);
                            }
                        }
                        catch
                        {
                            throw new Exception("Creating Skeleton failed: creating subs failed.");
                        }
                    }
                }
            }
            // The skeleton carries only what the text held. Nothing is cross-checked with a DSD
            // here.
            return g;
        }


        /// <summary>
        /// fills a skeleton object from a binary version of an object
        /// </summary>
        /// <param name="data">Byte array with all data.</param>
        /// <param name="id">id of the current object</param>
        /// <param name="index">Start index that will be increased with decoding.</param>
        /// <returns>a filled skeleton</returns>
        protected internal virtual ObjectSkeleton fillSkeletonFromRead(byte[] data, out int id, ref int index)
        {
            // Binary layout after the cursor: 8 skipped bytes, then type, super, hasSubs and the
            // subsarray flag as 4-byte ints; x, y, width and height as 8-byte doubles; then
            // attributes, boundingBoxTolerance and id as ints. A record is 68 bytes in all, and
            // index moves by exactly that.
            id = -1;
            try
            {
                ObjectSkeleton g = new ObjectSkeleton();
                // The 8 bytes before the fields are skipped without being read.
                index += 8; //offset of 8
                g.type = (ObjectType)getInt(data, ref index);
                g.super = getInt(data, ref index);
                // Any non-zero int means the object has sub-objects. The sub-id list itself is
                // read separately by createSubsBinary.
                g.hasSubs = (getInt(data, ref index) == 0 ? false : true);
                bool subsarray = (getInt(data, ref index) == 0 ? false : true);
                g.x = getDouble(data, ref index);
                g.y = getDouble(data, ref index);
                g.width = getDouble(data, ref index);
                g.height = getDouble(data, ref index);
                g.attributes = getInt(data, ref index);
                g.boundingBoxTolerance = getInt(data, ref index);
                // Unlike the text form, the id is the last field. id stays -1 if any earlier read
                // throws.
                g.id = id = getInt(data, ref index);
                return g;
            }
            catch (Exception e)
            {
                SharedTools.Log("fillSkeletonFromRead binary failed: " + e.Message);
                throw;
            }
        }

        /// <summary>
        /// completes an skeleton by parsing the complete string data
        /// </summary>
        /// <param name="objectString">DSD string of the current object</param>
        /// <param name="id">id of the current object</param>
        /// <param name="index">Start index that will be increased with decoding.</param>
        /// <param name="dsdTop">top DSD to check attributes and super IDs</param>
        /// <returns>existence of sub structures</returns>
        protected internal virtual bool readFromFile(string objectString, out int id, ref int index, DSD dsdTop)
        {
            // Same token order as fillSkeletonFromRead, but the values are written into this
            // object and checked against dsdTop. Malformed or missing tokens return false.
            // Inconsistency with ids already registered throws DsdFormatException.
            id = -1;
            bool subs = false;
            // index is reset to 0 and counts tokens, so on return it does not refer to a byte or
            // character position.
            MatchCollection m = regGetToken.Matches(objectString);
            index = 0;
            string match;

            //type 
            if ((match = getToken(index++, m)) != null && match == "type" && (match = getToken(index++, m)) != null)
            {
                
            }
            else return false;

            //id
            if ((match = getToken(index++, m)) != null && match == "id" && (match = getToken(index++, m)) != null)
            {
                // id stays -1 if the id token is absent, and it holds the parsed value when a
                // later step fails.
                if (!(int.TryParse(match, out id)))
                    return false;
            }
            else return false;

            //attribute
            if ((match = getToken(index++, m)) != null && match == "attributes" && (match = getToken(index++, m)) != null)
            {
                // Parsed as int here, so values beyond the int range fail parsing and return
                // false.
                int attributes;
                if (!(int.TryParse(match, out attributes)))
                    return false;
                // The first record for an id fixes its attributes. Any later record for the same
                // id must carry the same value.
                if (dsdTop.IdAttributeMap.ContainsKey(id))
                {
                    if (dsdTop.IdAttributeMap[id] != attributes)
                    {
                        throw new DsdFormatException("Attributes of id " + id + "is " + attributes + " but should be " + dsdTop.IdAttributeMap[id] + ".");
                    }
                }
                else
                {
                    dsdTop.IdAttributeMap.Add(id, attributes);
                }
            }
            else return false;

            //x
            if ((match = getToken(index++, m)) != null && match == "x" && (match = getToken(index++, m)) != null)
            {
                double valueX;
                if (!(double.TryParse(match, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out valueX)))
                    return false;
                // Position and size are assigned as they are parsed. If a later token fails, the
                // object keeps the new values already set.
                X = valueX;
            }
            else return false;

            //y
            if ((match = getToken(index++, m)) != null && match == "y" && (match = getToken(index++, m)) != null)
            {
                double valueY;
                if (!(double.TryParse(match, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out valueY)))
                    return false;
                Y = valueY;
            }
            else return false;

            //width
            if ((match = getToken(index++, m)) != null && match == "width" && (match = getToken(index++, m)) != null)
            {
                double valueWidth;
                if (!(double.TryParse(match, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out valueWidth)))
                    return false;
                Width = valueWidth;
            }
            else return false;

            //height
            if ((match = getToken(index++, m)) != null && match == "height" && (match = getToken(index++, m)) != null)
            {
                double valueHeight;
                if (!(double.TryParse(match, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out valueHeight)))
                    return false;
                Height = valueHeight;
            }
            else return false;

            //supreID
            if ((match = getToken(index++, m)) != null && match == "super" && (match = getToken(index++, m)) != null)
            {
                int superID;
                if (!(int.TryParse(match, out superID)))
                    return false;
                // The Dictionary indexer requires this id to be present in IdParentMap already,
                // which happens when an earlier record listed it as a sub-object. Otherwise
                // KeyNotFoundException is thrown rather than false returned.
                if (dsdTop.IdParentMap[id] != superID)
                {
                    throw new DsdFormatException("ID parent mismatch. ID " + dsdTop.IdParentMap[id] + " should be ID " + superID + ".");
                }
            }
            else return false;

            //subs
            if ((match = getToken(index++, m)) != null && match == "subs" && (match = getToken(index++, m)) != null)
            {
                int sub;
                if (!(int.TryParse(match, out sub)))
                    return false;
                // Any non-zero value means sub-objects follow.
                subs = (sub == 0 ? false : true);
            }
            else return false;

            //boundingBoxTolerance
            if ((match = getToken(index++, m)) != null && match == "boundingBoxTolerance" && (match = getToken(index++, m)) != null)
            {
                // The value is only checked to be a long integer. It is not stored.
                long boundingBoxTolerance;
                if (!(long.TryParse(match, out boundingBoxTolerance)))
                    return false;
            }
            else return false;

            // The same entries-times-size check as fillSkeletonFromRead applies here. A mismatch
            // returns false instead of throwing.
            if (subs)
            {
                long numOfEntries = 0, objSize = 0;
                if ((match = getToken(index++, m)) != null && match == "subsarray")
                {
                    //numOfEntries 
                    if ((match = getToken(index++, m)) != null && match == "numOfEntries" && (match = getToken(index++, m)) != null)
                    {
                        if (!(long.TryParse(match, out numOfEntries)))
                            return false;

                        //objSize
                        if ((match = getToken(index++, m)) != null && match == "objSize" && (match = getToken(index++, m)) != null)
                        {
                            if (!(long.TryParse(match, out objSize)))
                                return false;
                            else
                            {
                                // For example, numOfEntries 2 and objSize 4 require the next token
                                // to be 8.
                                long boundingBoxTolerance = numOfEntries * objSize;
                                if ((match = getToken(index++, m)) != null)
                                {
                                    long val2;
                                    if (!long.TryParse(match, out val2))
                                        return false;
                                    if (boundingBoxTolerance != val2)
                                    {
                                        return false;
                                    }
                                }
                                else return false;
                            }
                        }
                        else return false;
                    }
                    //subs
                    if ((match = getToken(index++, m)) != null)
                    {
                        try
                        {
                            // Each 4-byte id, read in the machine's byte order, is recorded with
                            // this object as its parent. That is how later records pass the super
                            // check above.
                            byte[] b = StringToByteArray(match);
                            for (int i = 0; i < b.Length; i += 4)
                            {
                                int x = System.BitConverter.ToInt32(b, i);
                                // A child already recorded under another parent raises
                                // DsdFormatException, which is rethrown by the next catch. Other
                                // decoding errors are logged and return false.
                                if (!dsdTop.IdParentMap.ContainsKey(x))
                                    dsdTop.IdParentMap.Add(x, id);
                                else if (dsdTop.IdParentMap[x] != id)
                                    throw new DsdFormatException("ID parent mismatch. ID " + dsdTop.IdParentMap[x] + " should be ID " + id + ".");
                            }
                        }
                        catch (DsdFormatException)
                        {
                            throw;
                        }
                        catch (Exception e)
                        {
                            // A hex string with an invalid digit, odd length, or a byte count that
                            // is not a multiple of 4 ends here.
                            SharedTools.Log("readFromFile plaintext failed: " + e.Message);
                            return false;
                        }
                    }
                }
            }
            return true;
        }


        /// <summary>
        /// creates an object from a binary byte array
        /// </summary>
        /// <param name="data">Byte array with all data.</param>
        /// <param name="id">id of the current object</param>
        /// <param name="index">Start index that will be increased with decoding.</param>
        /// <param name="subs">existence of sub structures</param>
        /// <param name="dsdTop">top DSD to check attributes and super IDs</param>
        /// <returns>success of creating</returns>
        protected internal virtual bool readFromFile(byte[] data, out int id, ref int index, out bool subs, DSD dsdTop)
        {
            // Reads the same 68-byte record as the binary fillSkeletonFromRead. Here it writes
            // into this object and applies the DSD checks, which are done after all fields are
            // read.
            id = -1;
            subs = false;
            // The cursor moves past the 8 skipped bytes before the try, so it stays advanced even
            // if a later read fails.
            index += 8;
            int typeValue;
            int superValue;
            int subsValue;
            int subsarrayvalue;
            int attr;
            int bbt;

            try
            {
                // Only the reads are guarded. A short buffer returns false with X, Y, Width and
                // Height possibly already changed.
                typeValue = getInt(data, ref index); //type
                superValue = getInt(data, ref index);  //superValue
                subsValue = getInt(data, ref index);  //subsValue
                subsarrayvalue = getInt(data, ref index);  //subsarrayvalue
                X = getDouble(data, ref index);
                Y = getDouble(data, ref index);
                Width = getDouble(data, ref index);
                Height = getDouble(data, ref index);
                attr = getInt(data, ref index);  //attribute
                bbt = getInt(data, ref index);  //bbt
                id = getInt(data, ref index);
            }
            catch (Exception e)
            {
                SharedTools.Log("readFromFile binary failed: " + e.Message);
                return false;
            }

            // The first record for an id fixes its attributes, and any later mismatch throws.
            if (dsdTop.IdAttributeMap.ContainsKey(id))
            {
                if (dsdTop.IdAttributeMap[id] != attr)
                {
                    throw new DsdFormatException("Attributes of id " + id + "is " + attr + " but should be " + dsdTop.IdAttributeMap[id] + ".");
                }
            }
            else
            {
                dsdTop.IdAttributeMap.Add(id, attr);
            }

            // Unlike the text form, an id with no recorded parent is accepted. The check only
            // applies when createSubsBinary or the text reader has already registered a parent for
            // it.
            if (dsdTop.IdParentMap.ContainsKey(id) && dsdTop.IdParentMap[id] != superValue)
            {
                throw new DsdFormatException("ID parent mismatch. ID " + dsdTop.IdParentMap[id] + " should be ID " + superValue + ".");
            }

            // The caller must read the sub-id list itself, for example with createSubsBinary, when
            // subs is true.
            subs = (subsValue == 0 ? false : true);

            return true;
        }

        /// <summary>
        /// creates the xml base element and base attributes for x,y,width,height
        /// </summary>
        /// <param name="doc">top xmldocument</param>
        /// <param name="elementName">name of element</param>
        /// <returns>success of creation</returns>
        protected internal bool createBaseXML(XmlDocument doc, string elementName)
        {
            // A null document gives false without an exception. XML errors are logged and rethrown
            // instead of returning false.
            if (doc == null) return false;
            try
            {
                XmlElement element = doc.CreateElement(elementName);
                // The element is appended directly to the document. XmlDocument allows only one
                // root element, so the document must not have one yet or AppendChild throws.
                doc.AppendChild(element);
                XmlAttribute xattr;

                xattr = doc.CreateAttribute("x");
                xattr.Value = x.ToString(CultureInfo.InvariantCulture);
                element.SetAttributeNode(xattr);

                xattr = doc.CreateAttribute("y");
                xattr.Value = y.ToString(CultureInfo.InvariantCulture);
                element.SetAttributeNode(xattr);

                xattr = doc.CreateAttribute("width");
                xattr.Value = width.ToString(CultureInfo.InvariantCulture);
                element.SetAttributeNode(xattr);

                xattr = doc.CreateAttribute("height");
                xattr.Value = height.ToString(CultureInfo.InvariantCulture);
                element.SetAttributeNode(xattr);

                //set selectable, movable and resizable
                xattr = doc.CreateAttribute("selectable");
                // bool.ToString writes "True" or "False", which Boolean.Parse in createFromXML
                // reads back.
                xattr.Value = selectable.ToString();
                element.SetAttributeNode(xattr);

                xattr = doc.CreateAttribute("moveable");
                xattr.Value = moveable.ToString();
                element.SetAttributeNode(xattr);

                // The attribute is spelled "resizeable", and createFromXML reads the same
                // spelling. Both must change together.
                xattr = doc.CreateAttribute("resizeable");
                xattr.Value = resizable.ToString();
                element.SetAttributeNode(xattr);

                return true;
            }
            catch (Exception e)
            {
                SharedTools.Log("createBaseXML failed: " + e.Message);
                throw;
            }
        }

        /// <summary>
        /// creates the xml element of the graphical object. needed for automatic xml writing
        /// </summary>
        /// <returns>xml element</returns>
        protected internal virtual XmlElement createXML()
        {
            // Returns null here. Objects that do not override it produce no element.
            return (null);
        }

        /// <summary>
        /// creates a graphic object from an xml element
        /// </summary>
        /// <param name="element">xml element</param>
        /// <param name="dsdTop">top dsd object</param>
        /// <returns>graphic object</returns>
        internal static GraphicObject readXML(XmlElement element, DSD dsdTop)
        {
            // Picks the concrete type from the element name and lets its createFromXML fill it. A
            // false result, or an unknown name, becomes an exception instead of a null return.
            switch (element.Name)
            {
                case "viewport":
                    {
                        ViewportGraphic v = new ViewportGraphic();
                        if (v.createFromXML(element, dsdTop)) return (v);
                        throw new Exception("Creating an object from XML failed: Viewport");
                    }
                case "row":
                    {
                        RowGraphic r = new RowGraphic();
                        if (r.createFromXML(element, dsdTop)) return (r);
                        throw new Exception("Creating an object from XML failed: RowGraphic");
                    }
                case "description-column":
                    {

                        DescriptionColumnGraphic dc = new DescriptionColumnGraphic();
                        if (dc.createFromXML(element, dsdTop)) return (dc);
                        throw new Exception("Creating an object from XML failed: DescriptionColumnGraphic");
                    }
                case "diagram-column":
                    {

                        DiagramColumnGraphic dc = new DiagramColumnGraphic();
                        if (dc.createFromXML(element, dsdTop)) return (dc);
                        throw new Exception("Creating an object from XML failed: DiagramColumnGraphic");
                    }
                case "textbox":
                    {
                        TextboxGraphic tb = new TextboxGraphic();
                        if (tb.createFromXML(element, dsdTop)) return (tb);
                        throw new Exception("Creating an object from XML failed: TextboxGraphic");
                    }
                case "node":
                    {
                        NodeGraphic n = new NodeGraphic();
                        if (n.createFromXML(element, dsdTop)) return (n);
                        throw new Exception("Creating an object from XML failed: NodeGraphic");
                    }
                case "signal":
                    {
                        SignalGraphic s = new SignalGraphic();
                        if (s.createFromXML(element, dsdTop)) return (s);
                        throw new Exception("Creating an object from XML failed: SignalGraphic");
                    }
                case "signal-line":
                    {
                        SignalLineGraphic s = new SignalLineGraphic();
                        if (s.createFromXML(element, dsdTop)) return (s);
                        throw new Exception("Creating an object from XML failed: SignalLineGraphic");
                    }
                case "arrow":
                    {
                        SignalLineArrowGraphic s = new SignalLineArrowGraphic();
                        if (s.createFromXML(element, dsdTop)) return (s);
                        throw new Exception("Creating an object from XML failed: SignalLineArrowGraphic");
                    }
                case "signal-line-point":
                    {
                        SignalLinePointGraphic s = new SignalLinePointGraphic();
                        if (s.createFromXML(element, dsdTop)) return (s);
                        throw new Exception("Creating an object from XML failed: SignalLinePointGraphic");
                    }
                // Element names not listed above, including differences in letter case, end here.
                default:
                    throw new Exception("can not create an object from XML for defaultType");
            }
        }

        /// <summary>
        /// creates an object from an xml base element
        /// </summary>
        /// <param name="element">xml element</param>
        /// <param name="dsdTop">top dsd</param>
        /// <returns>success of creating</returns>
        protected internal virtual bool createFromXML(XmlElement element, DSD dsdTop)
        {
            try
            {
                // Attributes are read in a fixed order. Any failure returns false, leaving the
                // earlier properties already set.
                string a = null;
                // The DSD is assigned without type registration, because the parameterless
                // constructor used by readXML does not register either.
                Dsd = dsdTop;

                // GetAttribute returns an empty string for a missing attribute. Double.Parse then
                // throws, which the catch turns into false.
                a = element.GetAttribute("x");
                X = Double.Parse(a, CultureInfo.InvariantCulture);

                a = element.GetAttribute("y");
                Y = Double.Parse(a, CultureInfo.InvariantCulture);

                a = element.GetAttribute("width");
                Width = Double.Parse(a, CultureInfo.InvariantCulture);

                a = element.GetAttribute("height");
                Height = Double.Parse(a, CultureInfo.InvariantCulture);

                a = element.GetAttribute("selectable");
                // Boolean.Parse ignores case and surrounding whitespace, so "true" and "True" are
                // both accepted.
                selectable = Boolean.Parse(a);

                a = element.GetAttribute("moveable");
                moveable = Boolean.Parse(a);

                a = element.GetAttribute("resizeable");
                resizable = Boolean.Parse(a);

                return true;
            }
            catch (Exception e)
            {
                SharedTools.Log("createFromXML failed: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Calculates absolut coordinates of the current element.
        /// </summary>
        /// <param name="target">Top level graphical element. Can be null. Stops at graphic element top.</param>
        /// <param name="x">x coordinate, the offsets of the parent objects are applied.</param>
        /// <param name="y">y coordinate, the offsets of the parent objects are applied.</param>
        /// <returns></returns>
        protected internal virtual bool calculateCoordinatesForGraphicObject(GraphicObject target, ref double x, ref double y)
        {
            // With a null target the method returns false and leaves x and y unchanged.
            if (target == null) return false;

            // x and y start as a point relative to this object's origin. Each step up adds the
            // current object's offset, giving the point in its parent's frame. For example, this
            // object at (5,5) inside A at (10,20): passing A as target adds (5,5) and returns
            // true.
            GraphicObject src = this;
            while (src.parent != null)
            {
                x += src.x;
                y += src.y;
                src = src.parent;
                if (src == target) return true;
            }

            // If target is not an ancestor, src is now this object's root. Walking up from target
            // subtracts target's offset and that of each ancestor below its root, turning root
            // coordinates into target-relative ones.
            GraphicObject tsrc = src;
            src = target;
            while (src.parent != null)
            {
                x -= src.x;
                y -= src.y;
                src = src.parent;
            }
            // Success needs both objects under the same root. Otherwise false is returned and x
            // and y still hold the partly converted values.
            if (src == tsrc) return true;
            return false;
        }


        /// <summary>
        /// calculates toplevel coordinates
        /// is used by exportAsImage
        /// </summary>
        /// <param name="xmin">out left coordinate</param>
        /// <param name="xmax">out right coordinate</param>
        /// <param name="ymin">out top coordinate</param>
        /// <param name="ymax">out bottom coordinate</param>
        /// <returns></returns>
        protected internal virtual bool getToplevelCoordinates(out double xmin, out double xmax, out double ymin, out double ymax)
        {
            // The result is the box of this object and every descendant. The -1 values remain for
            // this object's own box if ToViewportCoordinates returns false.
            xmax = xmin = -1;
            ymax = ymin = -1;
            try
            {
                // A root object's x and y are already top-level. Children are converted through
                // DSD.ToViewportCoordinates with their parent passed along.
                if (parent == null)
                {
                    xmin = x;
                    ymin = y;
                    xmax = x + Width;
                    ymax = y + Height;

                }
                else
                {
                    double _x1 = x;
                    double _y1 = y;
                    if (dsd.ToViewportCoordinates(ref _x1, ref _y1, Parent))
                    {
                        xmin = _x1; ymin = _y1;
                        xmax = _x1 + Width;
                        ymax = _y1 + Height;
                    }
                }
                // Each sub-object reports its own full box, so recursion covers the whole subtree.
                // A sub-object whose call returns false is skipped.
                foreach (GraphicObject g in Subobjects)
                {
                    double _xmin, _xmax, _ymin, _ymax;
                    if (g.getToplevelCoordinates(out _xmin, out _xmax, out _ymin, out _ymax))
                    {
                        if (_xmin < xmin) xmin = _xmin;
                        if (_xmax > xmax) xmax = _xmax;
                        if (_ymin < ymin) ymin = _ymin;
                        if (_ymax > ymax) ymax = _ymax;
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Writes the circuit text into builder, depth first. Own primitives get the offset passed
        /// in, while children get that offset plus this object's x and y. For example, a child of
        /// an object at (10,20) called with (0,0) receives (10,20).
        /// </summary>
        protected internal virtual void convertToCirc(double offsetx, double offsety, ref StringBuilder builder)
        {
            foreach (Primitive p in primitives)
                p.createCircString(offsetx, offsety, ref builder);
            foreach (GraphicObject g in subObjects)
                g.convertToCirc(offsetx + x, offsety + y, ref builder);
        }

        /// <summary>
        /// Recalculates the object and its sub objects. Can be overridden.
        /// </summary>
        protected internal virtual void Resize()
        {
            // Resize propagates down the tree only. Subclasses that override it recalculate their
            // own layout.
            if (subObjects == null) return;
            foreach (GraphicObject g in subObjects)
                g.Resize();
        }

        #endregion

        #region Events
        /// <summary>
        /// updates the objects primitives and marks with a transparent blue.
        /// can be overridden.
        /// </summary>
        /// <param name="x">horizontal position where the primitives should be drawn</param>
        /// <param name="y">vertical position where the primitives should be drawn</param>
        protected internal virtual void updatePreviewPrimitives(double x, double y)
        {
        }

        /// <summary>
        /// Draws an object with its primitives. Can be overridden.
        /// </summary>
        /// <param name="g">graphics where the object should be paint on</param>
        /// <param name="offsetX">offset for the object position</param>
        /// <param name="offsetY">offset for the object position</param>
        /// <param name="zoom">zoom level for resizing the output</param>
        protected virtual void drawPrimitives(Graphics g, double offsetX, double offsetY, double zoom)
        {
            // The first failing primitive is logged, and the remaining primitives of this object
            // are skipped. Sub-objects are still drawn by draw.
            try
            {
                foreach (Primitive p in primitives)
                    p.draw(g, offsetX, offsetY, zoom, null, null);
            }
            catch (Exception e)
            {
                SharedTools.Log("drawPrimitives failed: " + e.Message);
            }
        }

        /// <summary>
        /// Draws the object. Can be overridden to ensure that the object is not drawn.
        /// </summary>
        /// <param name="g">Graphics that is used for drawing.</param>
        /// <param name="offsetX">Offset for x coordinates.</param>
        /// <param name="offsetY">Offset for y coordinates.</param>
        /// <param name="zoom">Zoom factor.</param>
        protected internal virtual void draw(Graphics g, double offsetX, double offsetY, double zoom)
        {
            // Own primitives are painted before sub-objects, so sub-objects appear above their
            // parent.
            drawPrimitives(g, offsetX, offsetY, zoom);
            if (subObjects == null) return;
            // Reversing makes the first entry in sorted order paint last, on top. That matches the
            // mouse handlers, which try the first entry first. The second Reverse restores the
            // order they depend on.
            subObjects.Reverse();
            subObjects.ForEach(sObj => sObj.draw(g, x + offsetX, y + offsetY, zoom));
            subObjects.Reverse();
        }

        /// <summary>
        /// Handles the left mouse down event.
        /// </summary>
        /// <param name="x">X coordinate in mouse event.</param>
        /// <param name="y">Y coordinate in mouse event.</param>
        /// <returns>Result of LeftMouseDown call. 1 if the event was handled, 0 otherwise.</returns>
        protected internal virtual int LeftMouseDown(double x, double y)
        {
            // x and y are in the parent's frame, the same frame as this.x and this.y. Each
            // sub-object gets them translated into this object's frame.
            int resEvHandler = 0;

            foreach (GraphicObject sObj in subObjects)
            {
                resEvHandler = sObj.LeftMouseDown(x - this.x, y - this.y);
                if (resEvHandler != 0) return resEvHandler;
            }

            // Own selection, move and resize only start in Select mode. In any other mode a click
            // not handled by a sub-object returns 0.
            if (dsd.Mode != EditMode.Select) return 0;


            Positions p;
            // Edge and corner hits start a resize, an interior hit starts a move.
            // Positions.Outside falls through to return 0 without changing the selection.
            switch (p = getPosition(x, y))
            {
                case Positions.BottomLeftCorner:
                case Positions.BottomRightCorner:
                case Positions.TopLeftCorner:
                case Positions.TopRightCorner:
                case Positions.Top:
                case Positions.Bottom:
                case Positions.Left:
                case Positions.Right:

                    // A non-selectable border clears the selection and returns 0 unless the object
                    // is resizable.
                    resEvHandler = 0; //when clicking on the border (in case there is no object)
                    if (selectable == true)
                    {
                        dsd.SelectedObject = this;
                        resEvHandler = 1; //we found an object to be selected 
                    }
                    else dsd.SelectedObject = null;

                    if (resizable == false)
                    {
                        return resEvHandler;    //if object is not resizeable .. abort
                    }

                    //the opposite border stays fixed while resizing
                    switch (p)
                    {
                        case Positions.Top:
                        case Positions.TopLeftCorner:
                        case Positions.TopRightCorner:
                            // The anchor is the edge opposite the grabbed one, in the parent's
                            // frame. For an object at (10,20) of size 100x50, grabbing the
                            // top-left corner gives AnchorX 110 and AnchorY 70, while grabbing the
                            // bottom-right corner gives 10 and 20.
                            dsd.AnchorY = this.y + height;
                            break;
                        default: dsd.AnchorY = this.y;
                            break;
                    }
                    switch (p)
                    {
                        case Positions.Left:
                        case Positions.TopLeftCorner:
                        case Positions.BottomLeftCorner:
                            dsd.AnchorX = this.x + width;
                            break;
                        default: dsd.AnchorX = this.x;
                            break;
                    }

                    // Resize mode and the grabbed position are kept on the DSD. Later MouseMove
                    // and LeftMouseUp calls use them to find the object being resized.
                    dsd.Mode = EditMode.Resize;
                    dsd.ResizePosition = p;
                    return 1;
                case Positions.Inside:
                    try
                    {
                        // Re-sorting here keeps event and draw order consistent after a selection.
                        // A sort failure is logged and the click is still handled.
                        DSD.InsertionSort(subObjects, new Comparison<GraphicObject>(compareGraphicObjects));
                    }
                    catch (Exception e)
                    {
                        SharedTools.Log("InsertionSort failed: " + e.Message);
                    }

                    // Selection follows the selectable flag whether or not the object can move.
                    if (selectable) dsd.SelectedObject = this;
                    else dsd.SelectedObject = null;

                    if (moveable == true)
                    {
                        // For a move, the anchor is the click's offset from the object's origin. A
                        // click at (15,30) on an object at (10,20) gives (5,10), and LeftMouseUp
                        // subtracts it to place the object.
                        dsd.AnchorX = x - this.x;
                        dsd.AnchorY = y - this.y;

                        dsd.Mode = EditMode.Move;

                        // The cursor and preview update only when previews are on and one exists.
                        // Without them, the move is recorded only as the mode and anchor.
                        if (dsd.PreviewPrimitives && dsd.PreviewExists)
                        {
                            dsd.OnCursorChange(Cursors.SizeAll);
                            updatePreviewPrimitives(x, y);
                        }

                        return 1;
                    }
                    else if (selectable == true)
                    {
                        // Reached only for objects that are not moveable. Selecting them still
                        // counts as handled.
                        dsd.SelectedObject = this;
                        return 1;
                    }
                    // An object that is neither moveable nor selectable returns 0 so a click
                    // inside it does not count as handled.
                    dsd.SelectedObject = null;
                    return 0;
            }
            // Reached only for Positions.Outside.
            return 0;
        }


        /// <summary>
        /// Handles the mouseHandler up event call.
        /// </summary>
        /// <param name="x">X coordinate in mouse event.</param>
        /// <param name="y">Y coordinate in mouse event.</param>
        /// <returns>Result of LeftMouseUp call. 1 if the event was handled, 0 otherwise.</returns>
        protected internal virtual int LeftMouseUp(double x, double y)
        {
            // Sub-objects see the release first, in this object's frame. The first one returning
            // non-zero ends the search, as in LeftMouseDown.
            int resEvHandler = 0;

            foreach (GraphicObject sObj in subObjects)
            {
                resEvHandler = sObj.LeftMouseUp(x - this.x, y - this.y);
                if (resEvHandler != 0) return resEvHandler;
            }

            // The mode set by LeftMouseDown decides what the release completes. Other modes return
            // 0.
            switch (dsd.Mode)
            {
                case (EditMode.Move):
                    {
                        // Only the selected object finishes the move. Other objects in the tree
                        // return 0 so the search continues.
                        if (dsd.SelectedObject != null && this == (GraphicObject)dsd.SelectedObject)
                        {
                            if (dsd.PreviewPrimitives && dsd.PreviewExists)
                            {
                                dsd.RemovePreview();
                            
                                // After the subtraction x is the release point relative to the old
                                // origin. Adding (x - AnchorX) moves the origin to release point
                                // minus anchor: anchor 5 and a release at parent x 45 put this.x
                                // at 40. The position changes only when a preview was active.
                                x -= this.x;
                                y -= this.y;
                                this.x += x - dsd.AnchorX;
                                this.y += y - dsd.AnchorY;
                            }

                            // Resize runs after the move so that sub-objects can recalculate for
                            // the new position.
                            Resize();

                            dsd.Mode = EditMode.Select;

                            dsd.OnCursorChange(Cursors.Arrow);
                            

                            return 1;
                        }
                        else return 0;
                    }
                case (EditMode.Resize):
                    {
                        // The preview is removed before applyResize. A subclass that computes new
                        // dimensions therefore sees the final mouse position, not a preview.
                        if (dsd.SelectedObject != null && this == (GraphicObject)dsd.SelectedObject)
                        {
                            dsd.RemovePreview();
                            // The base applyResize always returns 1 and resets the mode to Select.
                            // An override returning anything else falls through to return 0 with
                            // the mode unchanged here.
                            if (applyResize(x, y) == 1)
                            {
                                Resize();
                                return 1;
                            }
                        }
                        break;
                    }
                case (EditMode.CopyText):
                    {
                        // With previews off, any release ends CopyText mode. With previews on, the
                        // release must fall inside the object.
                        if (IsPointInside(x, y) || dsd.PreviewPrimitives == false)
                        {
                            dsd.Mode = EditMode.Select;
                            Resize();
                            return 1;
                        }
                        break;
                    }
            }
            return 0;
        }


        /// <summary>
        /// Handles the mouseHandler double click event call.
        /// </summary>
        /// <param name="x">X coordinate in mouse event.</param>
        /// <param name="y">Y coordinate in mouse event.</param>
        /// <returns>Result of MouseDoubleClick call. 0 if no sub object handled the event.</returns>
        protected internal virtual int MouseDoubleClick(double x, double y)
        {
            // Forwards the double click only. The base class does nothing with it itself, so the
            // result is 0 unless a sub-object handles it.
            int resEvHandler = 0;
            foreach (GraphicObject sObj in subObjects)
            {
                resEvHandler = sObj.MouseDoubleClick(x - this.x, y - this.y);
                if (resEvHandler != 0) return resEvHandler;
            }
            return resEvHandler;
        }

        /// <summary>
        /// Handles the mouseHandler move event.
        /// </summary>
        /// <param name="x">X coordinate in mouse event.</param>
        /// <param name="y">Y coordinate in mouse event.</param>
        /// <returns>Result of MouseMove call. 1 if the event was handled, 0 otherwise.</returns>
        protected internal virtual int MouseMove(double x, double y)
        {
            // Sub-objects get the move first, in this object's frame, and the first non-zero
            // result ends the search.
            int resEvHandler = 0;

            foreach (GraphicObject sObj in subObjects)
            {
                resEvHandler = sObj.MouseMove(x - this.x, y - this.y);
                if (resEvHandler != 0)
                {
                    return resEvHandler;
                }
            }

            // In Select mode the move only drives hover feedback. In Move and Resize mode only the
            // selected object updates its preview.
            switch (dsd.Mode)
            {
                case (EditMode.Select):
                    {
                        // IsPointInside does not scale its tolerance by zoom, while getPosition
                        // does. A point can therefore pass here yet get Positions.Outside below,
                        // which returns 0.
                        if (IsPointInside(x, y))
                        {
                            // Resizable objects set the cursor to match the edge or corner under
                            // the mouse. Returning 1 after an edge hit stops the search even if
                            // the object is not selectable.
                            if (resizable == true)
                            {
                                switch (getPosition(x, y))
                                {
                                    case Positions.Bottom:
                                    case Positions.Top:
                                        dsd.OnCursorChange(Cursors.SizeNS);
                                        break;
                                    case Positions.Left:
                                    case Positions.Right:
                                        dsd.OnCursorChange(Cursors.SizeWE);
                                        break;
                                    case Positions.BottomLeftCorner:
                                    case Positions.TopRightCorner:
                                        dsd.OnCursorChange(Cursors.SizeNESW);
                                        break;
                                    case Positions.BottomRightCorner:
                                    case Positions.TopLeftCorner:
                                        dsd.OnCursorChange(Cursors.SizeNWSE);
                                        break;
                                    // The interior shows the normal arrow and counts as handled
                                    // only for moveable objects. A non-moveable object lets the
                                    // parent or siblings handle the move.
                                    case Positions.Inside:
                                        dsd.OnCursorChange(Cursors.Arrow);
                                        {
                                            if (moveable == true)
                                                return 1;
                                            else return 0;
                                        }
                                    // Positions.Outside ends here without changing the cursor.
                                    default:
                                        return 0;
                                }
                                return 1;
                            }   
                            else
                            {
                                // For non-resizable objects the preview is updated on every hover
                                // move inside the box.
                                dsd.OnCursorChange(Cursors.Arrow);
                                updatePreviewPrimitives(x, y);

                                if (moveable == true && getPosition(x, y) == Positions.Inside) return 1;
                            }
                        }
                        return 0;
                    }

                case (EditMode.Move):
                    {
                        // Only the object being moved or resized updates its preview. All others
                        // return 0 and the search continues.
                        if (dsd.SelectedObject != null && dsd.SelectedObject == this)
                        {
                            updatePreviewPrimitives(x, y);
                            return 1;
                        }
                        return 0;
                    }
                case (EditMode.Resize):
                    {
                        if (dsd.SelectedObject != null && dsd.SelectedObject == this)
                        {
                            {
                                updatePreviewPrimitives(x, y);
                                return 1;
                            }
                        }
                        else return 0;
                    }
            }
            return 0;
        }





        /// <summary>
        /// Handles the right mouseHandler down event.
        /// </summary>
        /// <param name="x">X coordinate in mouse event.</param>
        /// <param name="y">Y coordinate in mouse event.</param>
        /// <returns>Result of RightMouseDown call. 0 if no sub object handled the event.</returns>
        protected internal virtual int RightMouseDown(double x, double y)
        {
            // Forwards the press only. The base class itself never handles a right click.
            int resEvHandler = 0;

            foreach (GraphicObject sObj in subObjects)
            {
                resEvHandler = sObj.RightMouseDown(x - this.x, y - this.y);
                if (resEvHandler != 0) return resEvHandler;
            }

            return 0;
        }

        /// <summary>
        /// Handles the key down event. Can be overridden.
        /// </summary>
        /// <param name="key">Pressed Key</param>
        /// <returns>Result of KeyDown call. 0 if no sub object handled the event.</returns>
        protected internal virtual int KeyDown(Keys key, bool control, bool shift, bool alt)
        {
            // Key events are not translated or hit-tested. Every sub-object in turn gets the key
            // until one returns non-zero.
            int resEvHandler = 0;

            foreach (GraphicObject sObj in subObjects)
            {
                resEvHandler = sObj.KeyDown(key, control, shift, alt);
                if (resEvHandler != 0) return resEvHandler;
            }

            return resEvHandler;
        }


        #endregion

        #region mouse+graphic handling

        /// <summary>
        /// Checks if a point given by x and y with the BoundingBoxTolerance
        /// is inside the rectangle given by the objects coordinates and dimensions.
        /// </summary>
        /// <param name="x">Horizontal coordinate of the point</param>
        /// <param name="y">Vertical coordinate of the point</param>
        /// <returns></returns>
        protected internal virtual bool IsPointInside(double x, double y)
        {
            // Uses the unscaled tolerance with a floor of 1. The tests are strict, so a point
            // exactly on the widened border counts as outside. For x 10, width 100 and tolerance
            // 3, x must lie in (7, 113).
            double bbt = BoundingBoxTolerance;
            if (bbt < 1) bbt = 1;
            // this.x and this.y are relative to the parent, so x and y must already be in the
            // parent's frame.
            if (x > this.x - bbt && x < this.x + width + bbt && y > this.y - bbt && y < this.y + height + bbt)
                return (true);
            else return (false);
        }

        //Check if point is on border of local rectangle
        protected internal virtual Positions getPosition(double x, double y)
        {
            // Dividing by Zoom/DpiFactor keeps the hit band about the same on screen at any zoom.
            // With Zoom 2 and DpiFactor 1 the band is 1.5 units, and with Zoom 4 it would be 0.75
            // but is raised to 1.
            double bbt = BoundingBoxTolerance / (Dsd.Zoom / Dsd.DpiFactor);
            if (bbt < 1) bbt = 1;
            // The edge-extension band uses the same scaling and floor as bbt.
            double bbtb = borderHitTolerance / (Dsd.Zoom / Dsd.DpiFactor);
            if (bbtb < 1) bbtb = 1;

            // The left band is tested first, then the right band, then the top and bottom bands.
            // Corners win over edges. Where bands overlap on a narrow object, left beats right and
            // top beats bottom.
            if (x > this.x - bbt && x < this.x + bbt)
            {
                if (this.y - bbt < y && this.y + bbt > y) return (Positions.TopLeftCorner);
                else if (this.y + height - bbt < y && this.y + height + bbt > y) return Positions.BottomLeftCorner;
                else if (y > this.y - bbtb && y < this.y + height + bbtb) return Positions.Left;
                else return Positions.Outside;
            }
            else if (x > this.x + width - bbt && x < this.x + width + bbt)
            {
                if (this.y - bbt < y && this.y + bbt > y) return (Positions.TopRightCorner);
                else if (this.y + height - bbt < y && this.y + height + bbt > y) return Positions.BottomRightCorner;
                else if (y > this.y - bbtb && y < this.y + height + bbtb) return Positions.Right;
                else return Positions.Outside;
            }
            else if (y > this.y - bbt && y < this.y + bbt)
            {
                if (x > this.x - bbtb && x < this.x + width + bbtb) return (Positions.Top);
                else return Positions.Outside;
            }
            else if (this.y + height - bbt < y && this.y + height + bbt > y)
            {
                if (x > this.x - bbtb && x < this.x + width + bbtb) return (Positions.Bottom);
                else return Positions.Outside;
            }
            else if (x > this.x && x < this.x + width + bbtb &&
                    y > this.y && y < this.y + height + bbtb)
            {
                // The interior starts strictly at this.x and this.y but extends bbtb past the
                // right and bottom. Points there that missed the edge bands still count as Inside.
                return (Positions.Inside);
            }
            return (Positions.Outside);
        }

        /// <summary>
        /// Changes the object location by adding an x and y offset. 
        /// It can be overridden.
        /// </summary>
        /// <param name="xOff">x offset</param>
        /// <param name="yOff">y offset</param>
        /// <returns>1 on success, -1 on error</returns>
        protected internal virtual int applyOffset(double xOff, double yOff)
        {
            // The old position is kept so that a non-finite result, or an exception from Resize,
            // leaves the object where it was.
            double x_backup = x;
            double y_backup = y;

            try
            {
                x += xOff;
                y += yOff;

                // Adding an infinite or NaN offset, or overflowing a very large coordinate, fails
                // here. The position is then restored and -1 returned.
                if (double.IsNaN(x) || double.IsInfinity(x)) throw new System.NotFiniteNumberException(x);
                if (double.IsNaN(y) || double.IsInfinity(y)) throw new System.NotFiniteNumberException(y);

                Resize();
                return 1;
            }
            catch (Exception e)
            {
                // Changes made by Resize before it threw are not undone. Only x and y are
                // restored.
                SharedTools.Log("applyOffset failed: " + e.Message);
                x = x_backup;
                y = y_backup;
                return -1;
            }
        }

        /// <summary>
        /// The base version ends the resize without changing size or position. It resets mode,
        /// anchors and grabbed position so the next click starts afresh.
        /// </summary>
        protected virtual int applyResize(double x, double y)
        {
            //this mode can be overridden
            dsd.Mode = EditMode.Select;
            dsd.AnchorX = 0;
            dsd.AnchorY = 0;
            dsd.ResizePosition = Positions.Outside;

            Resize();

            return 1;
        }

        /// <summary>
        /// Calculates new dimensions. This function is intern. it is used in applyResize
        /// </summary>
        /// <param name="x">x coordinate</param>
        /// <param name="y">y coordinate</param>
        /// <param name="xOut">new x coordinate</param>
        /// <param name="yOut">new y coordinate</param>
        /// <param name="widthOut">new width</param>
        /// <param name="heightOut">new height</param>
        /// <returns>success</returns>
        protected virtual bool getNewDimensions(double x, double y, out double xOut, out double yOut, out double widthOut, out double heightOut)
        {
            // All outputs are -1 and the result is false, so callers must check the result before
            // using the outputs.
            heightOut = widthOut = yOut = xOut = -1;
            return (false);
        }

        #endregion

        #region calculation functions

        /// <summary>
        /// Intersects the lines a1 + t*b1 and a2 + s*b2. It returns 0 when they are parallel, -1
        /// when s is near zero (the crossing is at or next to a2), and 1 with the crossing point
        /// otherwise. xOut and yOut are written only for 1. s is not limited to 0..1, so the point
        /// may lie outside the segments.
        /// </summary>
        protected static int intersectionPointByDirection(double a1x, double a1y, double b1x, double b1y,
                                                double a2x, double a2y, double b2x, double b2y,
                                                ref double xOut, ref double yOut)
        {
            int res = 1;
            // denom is the cross product of the two directions. Near zero means the lines are
            // parallel or identical, and no unique point exists.
            double denom = b1y * b2x - b1x * b2y;
            if (Math.Abs(denom) < 1e-10)
            {
                res = 0;    //coincide, error
            }
            else
            {
                // paramS/denom solves for s by crossing both sides of a1 + t*b1 = a2 + s*b2 with
                // b1. For a1 (0,0), b1 (1,1), a2 (0,2) and b2 (1,-1): denom is 2 and paramS is 2,
                // so s is 1, giving the point (1,1).
                double paramS = (b1x * (a2y - a1y) + b1y * (a1x - a2x));
                // The cutoff applies to the unscaled numerator, not to s itself, so whether it
                // triggers also depends on the length of b1.
                if (Math.Abs(paramS) < 1e-3)
                {
                    res = -1; //has intersection point, but not on the part defined by x1 etc
                }
                else
                {
                    double paramSNeg = paramS / denom;
                    xOut = a2x + paramSNeg * b2x;
                    yOut = a2y + paramSNeg * b2y;
                }
            }
            return res;
        }

        protected static int intersectionPoint(double x11, double y11, double x12, double y12,
                                                double x21, double y21, double x22, double y22,
                                                ref double xOut, ref double yOut)
        {
            // Endpoints become direction vectors, so s = 0 and s = 1 correspond to the second
            // segment's start and end points.
            return (intersectionPointByDirection(x11, y11, x12 - x11, y12 - y11, x21, y21, x22 - x21, y22 - y21, ref xOut, ref yOut));
        }

        /// <summary>
       /// calculates the distance between two points
        /// </summary>
        /// <param name="x1">first point x coordinate</param>
       /// <param name="y1">first point y coordinate</param>
       /// <param name="x2">second point x coordinate</param>
       /// <param name="y2">second point y coordinate</param>
       /// <returns>distance</returns>
       protected static double distance(double x1, double y1, double x2, double y2)
       {
           // Euclidean distance. Used by calcArrow to normalise the shaft direction.
           return (Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1)));
       }                       

       /// <summary>
       /// Calculates coordinates of an arrowhead
       /// </summary>
       /// <param name="x1">origin x coordinate</param>
       /// <param name="y1">origin y coordinate</param>
       /// <param name="x2">tip x coordinate</param>
       /// <param name="y2">tip y coordinate</param>
       /// <param name="h">height (distance from tip to tail)</param>
       /// <param name="w">width at the tails</param>
       /// <param name="x1Out">out first tail coordinate x</param>
       /// <param name="y1Out">out first tail coordinate y</param>
       /// <param name="x2Out">out second tail coordinate x</param>
       /// <param name="y2Out">out second tail coordinate y</param>
       /// <returns>success</returns>
        protected static bool calcArrow(
           double x1, double y1, double x2, double y2,
           double h, double w, 
           out double x1Out, out double y1Out, out double x2Out, out double y2Out)
       {
           // Steps back h from the tip along the shaft and then w/2 to each side. For origin
           // (0,0), tip (10,0), h 4 and w 2, the tails are (6,1) and (6,-1).
           x1Out = y1Out = x2Out = y2Out = -1;
           try
           {
               // When origin and tip coincide, d is 0. Double division then yields NaN outputs
               // without throwing, so the method still returns true.
               double d = distance(x1, y1, x2, y2);
               double cHyp = h / d * (x2 - x1);
               double cOpp = 0.5 * w / d * (y1 - y2);
               double cOppHyp = h / d * (y2 - y1);
               double cOppOpp = 0.5 * w / d * (x2 - x1);

               // cHyp and cOppHyp are the shaft-direction components scaled to h. cOpp and cOppOpp
               // form the perpendicular scaled to w/2, added for one tail and subtracted for the
               // other.
               x1Out = x2 - cHyp + cOpp;
               y1Out = y2 - cOppHyp + cOppOpp;
               x2Out = x2 - cHyp - cOpp;
               y2Out = y2 - cOppHyp - cOppOpp;

               return (true);
           }
           catch (Exception e)
           {
               SharedTools.Log("calcArrow failed: " + e.Message);
               return (false);
           }
       }


        /// <summary>
        /// measures the text size and returns the size. can be used to calculate the necessary place for a (multiline) string
        /// </summary>
        /// <param name="text">used string</param>
        /// <param name="Font">used font</param>
        /// <returns></returns>
        public static Size MeasureText(string text, Font Font)
        {
            // Measures on a screen device context, so results follow the screen's DPI, not that of
            // any target the text is later drawn on.
            try
           { 
                // The very large layout rectangle stops wrapping, so the width is the widest line
                // of a multi-line string.
                RectangleF layoutRect = new RectangleF(0, 0, float.MaxValue, float.MaxValue);
                SizeF size;

                using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
                {
                    using (StringFormat strFormat = new StringFormat())
                    {
                        CharacterRange characterRange = new CharacterRange(0, text.Length);
                        Region[] stringRegions = new Region[1];
                        strFormat.SetMeasurableCharacterRanges(new CharacterRange[] { characterRange });
                        // The character-range bounds are stored in layoutRect. The returned size
                        // is taken only from MeasureString below.
                        stringRegions = g.MeasureCharacterRanges(text, Font, layoutRect, strFormat);

                        if (stringRegions.Length != 0)
                            layoutRect = stringRegions[0].GetBounds(g); // Just getting 1st character
                    }

                    //measure text a second time without char extents to get the correct vertical size
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

                    using (StringFormat strFormat = new StringFormat())
                    {
                        // The int.MaxValue width again disables wrapping. The measured size
                        // depends on the anti-alias hint set just before.
                        size = g.MeasureString(text, Font, int.MaxValue, strFormat);
                        var s = System.Windows.Forms.TextRenderer.MeasureText(text, Font);
                    }
                }
                // Each dimension is rounded up, so 12.3 by 15.1 becomes 13 by 16 and the text
                // never gets less room than measured.
                return new Size((int)Math.Ceiling(size.Width), (int)Math.Ceiling(size.Height));
            }
            catch (ArgumentNullException e)
            {
                // Only these two exception types are caught and turned into Size.Empty. Others
                // propagate.
                SharedTools.Log("MeasureText failed: " + e.Message);
                return (Size.Empty);
            }
            catch (OverflowException e)
            {
                SharedTools.Log("MeasureText failed: " + e.Message);
                return (Size.Empty);
            }
        } 

        #endregion

        #region ObjectTreeStuff
        /// <summary>
        /// Registers this object and its whole subtree in the DSD's per-type registry.
        /// Dictionary.Add throws if an object is already registered, and nothing here catches it.
        /// Without a DSD, nothing happens.
        /// </summary>
        internal void handleTypeRegistration()
        {
            if (Dsd != null)
            {
                if (!dsd.TypeDic.ContainsKey(GetType()))
                    dsd.TypeDic.Add(GetType(), new Dictionary<GraphicObject, bool>());
                // The key is the runtime type, so subclasses are registered under their own type,
                // not under GraphicObject.
                dsd.TypeDic[GetType()].Add(this, true);
                foreach (GraphicObject g in subObjects)
                    g.handleTypeRegistration();                  
            }
        }
        /// <summary>
        /// Adds an object as a subobject and sorts the subobjects afterwards.
        /// </summary>
        /// <param name="subObj">Object that should be added as a subobject.</param>
        /// <returns></returns>
        protected internal bool addSubObject(GraphicObject subObj)
        {
            // A null object or list gives false. Otherwise the object is detached from any former
            // parent first, so it belongs to only one sub-object list.
            if (subObj != null && subObjects != null)
            {
                // Detaching first keeps parent and list membership in step. Re-adding an object to
                // its current parent removes and re-appends it instead of duplicating it.
                if (subObj.Parent != null)
                    subObj.removeFromParent();
                subObjects.Add(subObj);
                subObj.parent = this;

                try
                {
                    // The whole list is re-sorted after each insert. A failure is logged and
                    // leaves the list unsorted, but the object stays added.
                    DSD.InsertionSort(subObjects, new Comparison<GraphicObject>(compareGraphicObjects));
                }
                catch (Exception e)
                {
                    SharedTools.Log("InsertionSort failed: " + e.Message);
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes an object from it parent object list. Or the doesn't do anything.
        /// </summary>

        protected internal virtual void removeFromParent()
        {
            // List.Remove drops only the first matching entry. The parent link is cleared even
            // when there was no parent.
            if (parent != null)
                parent.subObjects.Remove(this);
            parent = null;
        }



        /// <summary>
        /// Walks up to the nearest ancestor whose runtime type equals t exactly; subclasses of t do
        /// not match. parent is null when no ancestor matches.
        /// </summary>
        protected internal bool GetParent(Type t, out GraphicObject parent)
        {
            if (this.parent != null)
            {
                if (this.parent.GetType() == t)
                {
                    parent = this.parent;
                    return true;
                }
                else return this.parent.GetParent(t, out parent);
            }
            else
            {
                parent = null;
                return false;
            }
        }

        /// <summary>
        /// Sets the DSD for the whole subtree without touching any type registry.
        /// handleTypeRegistration must be used to move registry entries.
        /// </summary>
        protected internal void handleDsdRegistration(DSD dsd)
        {
            this.dsd = dsd;
            foreach (GraphicObject g in subObjects)
                g.handleDsdRegistration(dsd);
        }
        /// <summary>
        /// Moves this object's registry entry from its current DSD to the given one. Only this
        /// object is handled, not its sub-objects, and it does not assign the DSD field itself.
        /// </summary>
        protected internal void handleTypeRegistration(DSD dsd)
        {
            try
            {
                Type guiDataType = this.GetType();
                // The old entry is removed only when a different DSD is given, so registering
                // twice with the same DSD hits a duplicate Add.
                if (Dsd != null && dsd != Dsd)
                {
                    if (Dsd.TypeDic.ContainsKey(guiDataType))
                        Dsd.TypeDic[guiDataType].Remove(this);
                }
                // A null DSD unregisters this object from the old one without adding it anywhere.
                if (dsd == null) return;
                if (!dsd.TypeDic.ContainsKey(guiDataType))
                    dsd.TypeDic.Add(guiDataType, new Dictionary<GraphicObject, bool>());
                // A duplicate entry makes Add throw, and the empty catch below swallows it,
                // leaving the existing registration in place.
                dsd.TypeDic[guiDataType].Add(this, true);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns the deepest object whose tolerance-widened box contains the point, taking the
        /// first match in sub-object order. It returns null when the point is outside this object.
        /// </summary>
        protected internal virtual GraphicObject FindClickedObject(double x, double y)
        {
            GraphicObject o = null;
            if (IsPointInside(x, y))
            {
                // Each sub-object gets the point translated into this object's frame, and the
                // first non-null result wins.
                foreach (GraphicObject sObj in subObjects)
                {
                    o = sObj.FindClickedObject(x - this.x, y - this.y);
                    if (o != null)
                        return o;
                }
                // No sub-object claimed the point, so this object itself is the one clicked.
                return this;
            }
            return null;
        }

        #endregion
    }
}
