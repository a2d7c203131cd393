/*
 * Draws and edits one signal sign of a distance-step diagram as a GraphicObject: a small
 * circle-based symbol chosen by SignalType, a SignalLinePointGraphic subobject through which a
 * signal line attaches, and an optional TextboxGraphic caption. The static AddSignPrimitives turns
 * type, position, selection and color into drawing primitives. Resize rebuilds those primitives
 * and sets Width and Height to their bounding box, which IsPointInside then uses for hit tests.
 * The mouse and key handlers read and change shared state on the DSD, such as Mode,
 * SelectedObject, IsEditable, the anchor and the undo state: MouseMove sets IsEditable and draws
 * the move preview, and LeftMouseUp reads it to decide whether to drop, reparent and reposition
 * the sign. The sign is stored in binary, as a token string and as XML; the readers fill type,
 * relative center and color in the order the data holds them, and the XML reader also rebinds the
 * caption and connector and sets the connector position for the type.
 */
namespace FS5FunctionDiagram
{
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Linq;
  using System.Text;
  using System.Windows.Forms;
  using System.Xml;
  using System.Globalization;
  using System.Text.RegularExpressions;

    /// <summary>
    /// SignalGraphic graphical object of derivate GraphicObject 
    /// draws signals and the signal definition dialog
    /// connects to SignalLinePointGraphic
    /// </summary>
    internal class SignalGraphic : GraphicObject
    {
        /// <summary>
        /// The sign's symbol. It selects the drawing branch in AddSignPrimitives and, in
        /// createFromXML and MouseDoubleClick, the connector position and the size; XML stores it
        /// by enum name.
        /// </summary>
        private SignalType type;
        /// <summary>
        /// When true the sign carries a caption TextboxGraphic. createFromXML binds descriptionBox
        /// only if this was set, and LeftMouseUp and KeyDown dereference DescriptionBox whenever it
        /// is true.
        /// </summary>
        private bool showText;
        private TextboxGraphic descriptionBox;
        /// <summary>
        /// The point through which a signal line attaches to this sign. It is also held in the
        /// subobject list, so Clone and RebindSubobjects find it again by scanning the subobjects.
        /// </summary>
        private SignalLinePointGraphic slpConnector;
        /// <summary>
        /// Sign center in diagram units: x divided by Dsd.StepWidth and y divided by Dsd.RowHeight.
        /// A center at x 100 with StepWidth 50 gives xCenterRel 2. LeftMouseUp recomputes both
        /// after each drop from the top-left corner plus half of SignSize.
        /// </summary>
        private double xCenterRel, yCenterRel;
        //static general sign width, heigth
        private static double signSize = 20d;
        /// <summary>
        /// Edge length of one basic sign, 20. All geometry in AddSignPrimitives and every connector
        /// position below is derived from it.
        /// </summary>
        public static double SignSize
        {
            get { return SignalGraphic.signSize; }
        }
        internal SignalLinePointGraphic Connector
        {
            get { return slpConnector; }
        }
        internal bool ShowText
        {
            get { return showText; }
            set { showText = value; }
        }
        internal double RelativeCenterY
        {
            get { return yCenterRel; }
            set { yCenterRel = value; }
        }
        internal double RelativeCenterX
        {
            get { return xCenterRel; }
            set { xCenterRel = value; }
        }
        private bool hideBasicDescription = false;
        /// <summary>
        /// Set while the caption box is kept but not shown as the sign's own description.
        /// </summary>
        internal bool HideBasicDescription
        {
            get { return hideBasicDescription; }
            set { hideBasicDescription = value; }
        }
        internal TextboxGraphic DescriptionBox
        {
            get { return descriptionBox; }
        }
        //width, heigth of selection signals
        private static double arrowInset = 4d;
        //signal color
        private System.Drawing.Color color = System.Drawing.Color.Black;
        //default constructor
        internal SignalGraphic()
        {
            // This constructor creates no connector, type or position; createFromXML binds the
            // connector from the XML children and sets the rest.
            this.Resizable = false;
        }
        //construktor
        internal SignalGraphic(double x, double y, double width, double height, DSD dsd, SignalType type)
            : base(x - SignSize / 2, y - SignSize / 2, width, height, dsd)
        {
            //pass type
            this.type = type;
            //not resizeable
            this.Resizable = false;
            //create connector
            slpConnector = new SignalLinePointGraphic(SignSize / 2, SignSize, dsd);
            //add to subobject
            addSubObject(slpConnector);
            //set type to input
            slpConnector.IsSignalConnector = true;
            //calc central x position
            xCenterRel = x / dsd.StepWidth;
            //calc central y position
            yCenterRel = y / dsd.RowHeight;
        }

        #region clone, read/write, xml

        /// <summary>
        /// esstential function
        /// Clone all attributes of top level SignalGraphic to a new SignalGraphic
        /// Clone all attributes of all subObjects
        /// depending wether its a clone or a copy with cloneAll boolean
        /// and store them in the new object
        ///! Call the cloneNew() routine of all subobjects
        /// </summary>
        /// <param name="cloneAll">
        /// clone all innder SignalLineGraphic
        /// false leaves all SignalLineGraphic not cloned
        /// so they canot be switched/reconnected to the cloned signal
        /// </param>
        /// <returns>cloned SignalGraphic</returns>
        protected internal override GraphicObject Clone(bool cloneAll)
        {
            // Cloning is memoized through CloneDic, so an object reached more than once while
            // cloning yields a single clone.
            try
            {
                //check CloneDictionary if object was already cloned
                if (CloneDic.ContainsKey(this)) return CloneDic[this];
                // The constructor treats x and y as the sign center and subtracts half of
                // signSize, so half is added back here. With this.x at 30 the call passes 40, and
                // the clone's corner is 30 again. The constructor also builds a fresh connector,
                // which the next lines discard.
                SignalGraphic clone = new SignalGraphic(
                    this.x + SignalGraphic.signSize / 2,
                    this.y + SignalGraphic.signSize / 2, 
                    base.width, base.height, base.Dsd, type);
                clone.Resizable = Resizable;
                clone.Moveable = Moveable;
                clone.Selectable = Selectable;
                clone.color = color;
                clone.showText = showText;
                clone.type = type;
                // Drops the connector the constructor just added, so the cloned subobjects below
                // take its place and the clone holds no extra connector.
                clone.subObjects.Clear();
                foreach (GraphicObject obj in Subobjects)
                {
                    // A subobject that is already cloned is reused rather than cloned again, so
                    // references shared in the original stay shared in the clone.
                    if (CloneDic.ContainsKey(obj)) clone.addSubObject(CloneDic[obj]);
                    else
                    {
                        GraphicObject newObj = obj.Clone(cloneAll);
                        clone.addSubObject(newObj);
                    }
                    // This lookup runs after cloning and expects each subobject's Clone to have
                    // entered itself in CloneDic, as this method does at its end. It points the
                    // clone's caption and connector fields at the cloned counterparts.
                    if (obj == DescriptionBox) clone.descriptionBox = CloneDic[obj] as TextboxGraphic;
                    else if (obj == slpConnector) clone.slpConnector = CloneDic[obj] as SignalLinePointGraphic;
                }
                // For a copy, the cloned connector loses its ConnectionParentLine, so it does not
                // stay attached to a line of the original.
                if (!cloneAll) clone.slpConnector.ConnectionParentLine = null;
                CloneDic.Add(this, clone);
                return clone;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// read a SignalGraphic from binary encode file
        /// and all subobjects, recursive called
        /// </summary>
        /// <param name="data">binary array read from file</param>
        /// <param name="id">retrieved id of object</param>
        /// <param name="index">index in specific file data, is incremented</param>
        /// <param name="dsdTop">top DistanceStepDiagram data structure, needed for recursion</param>
        /// <returns>true if sucessful</returns>
        protected internal override bool readFromFile(byte[] data, out int id, ref int index, out bool hasSubs, DSD dsdTop)
        {
            // The out parameters are set first, so they hold -1 and false when the base read fails
            // or returns false.
            id = -1;
            hasSubs = false;//subs exist or net
            try
            {
                // The base reads the common part of the record and reports in hasSubs whether
                // subobject records follow this one.
                if (!base.readFromFile(data, out id, ref index, out hasSubs, dsdTop)) return false;
                //SignalType
                index += sizeof(Int32);
                // Four bytes ahead of the type value are skipped first. The stored ObjectType is
                // mapped onto SignalType; any other value rejects the record with false and leaves
                // type unchanged.
                switch ((ObjectType)GraphicObject.getInt(data, ref index))
                {
                    case ObjectType.SignalOnOff:
                        type = SignalType.OnOff;
                        break;
                    case ObjectType.SignalTouch:
                        type = SignalType.Touch;
                        break;
                    case ObjectType.SignalOff:
                        type = SignalType.Off;
                        break;
                    case ObjectType.SignalOn:
                        type = SignalType.On;
                        break;
                    case ObjectType.SignalAuto:
                        type = SignalType.Auto;
                        break;
                    case ObjectType.SignalTwoHand:
                        type = SignalType.TwoHand;
                        break;
                    case ObjectType.SignalSelection1:
                        type = SignalType.Selection1;
                        break;
                    case ObjectType.SignalSelection2:
                        type = SignalType.Selection2;
                        break;
                    case ObjectType.SignalEmergencyStop:
                        type = SignalType.EmergencyStop;
                        break;
                    case ObjectType.SignalEmergencyCircle:
                        type = SignalType.EmergencyCircle;
                        break;
                    case ObjectType.SignalEmergencyFCircle:
                        type = SignalType.EmergencyFCircle;
                        break;
                    default: return false;
                }

                // After the type another four bytes are skipped, then the relative center is read
                // as two doubles. Each get call takes index by ref and moves it past the value it
                // read.
                index += sizeof(Int32);
                xCenterRel = GraphicObject.getDouble(data, ref index);
                yCenterRel = GraphicObject.getDouble(data, ref index);

                // These two doubles are read only to move index past them; fillSkeletonFromRead
                // stores the same pair as xConn and yConn.
                double x, y;
                x = getDouble(data, ref index);
                y = getDouble(data, ref index);
                
                int col = getInt(data, ref index);
                // Swaps the lowest and the third byte of the stored int and forces alpha to 0xFF.
                // For 0x00112233, col << 16 gives 0x22330000, col & 0xFF00 gives 0x2200 and col >>
                // 16 gives 0x11. Together with the alpha mask this yields 0xFF332211: red 0x33,
                // green 0x22, blue 0x11. The bits that col << 16 pushes into the top byte are
                // covered by the alpha mask.
                int b = (col << 16) | (col & 0xFF00) | (col >> 16) | unchecked((int)0xff000000);
                this.color = Color.FromArgb(b);
                // Skips four bytes after the color, before any subobject records.
                index += sizeof(Int32);

                // Subobject records follow only when the base reported them; they are handed to
                // createSubsBinary together with the shared index.
                if (hasSubs)
                {
                    GraphicObject.createSubsBinary(data, id, ref index, dsdTop);
                }
                //further processing in post function
                return true;
            }
            catch (Exception ex)
            {
                // Failures are logged and then rethrown, so the caller gets the exception rather
                // than false.
                SharedTools.Log("SignalGraphic readFromFile binary failed: " + ex.Message);
                throw;
            }
        }
        /// <summary>
        /// read a SignalGraphic from encoded string
        /// called all subobjects, recursive
        /// </summary>
        /// <param name="objectString">encoded string read from file</param>
        /// <param name="id">retrieved id of object</param>
        /// <param name="index">index in specific file data, is incremented</param>
        /// <param name="dsdTop">top DistanceStepDiagram data structure, needed for recursion</param>
        /// <returns>true if sucessful</returns>
        protected internal override bool readFromFile(string objectString, out int id, ref int index, DSD dsdTop)
        {
            // index is reset to 0 because it counts tokens of this object's string, not positions
            // in the file; the base then moves it past the common tokens.
            id = -1;
            index = 0;
            try
            {
                // regGetToken splits the string into tokens. Fields follow as a name token and
                // then a value token, and each step below checks the name and parses the token
                // after it.
                MatchCollection parts = regGetToken.Matches(
                    objectString);
                // An empty match set fails early, before the base parser runs.
                if (parts == null || parts.Count == 0) return false;
                if (!base.readFromFile(objectString, out id, ref index, dsdTop)) return false;

                //SignalType
                string token;
                int r;
                // Expects the name signalType followed by an integer ObjectType, mapped to
                // SignalType by the same table as the binary reader. A missing value, a non-number
                // or an unknown type returns false.
                switch (token = GraphicObject.getToken(index++, parts))
                {
                    case "signalType":
                        if ((token = GraphicObject.getToken(index++, parts)) != null)
                        {
                            int res;
                            if (!int.TryParse(token, out res)) return false;
                            switch ((ObjectType)res)
                            {
                                case ObjectType.SignalOnOff:
                                    type = SignalType.OnOff;
                                    break;
                                case ObjectType.SignalTouch:
                                    type = SignalType.Touch;
                                    break;
                                case ObjectType.SignalOff:
                                    type = SignalType.Off;
                                    break;
                                case ObjectType.SignalOn:
                                    type = SignalType.On;
                                    break;
                                case ObjectType.SignalAuto:
                                    type = SignalType.Auto;
                                    break;
                                case ObjectType.SignalTwoHand:
                                    type = SignalType.TwoHand;
                                    break;
                                case ObjectType.SignalSelection1:
                                    type = SignalType.Selection1;
                                    break;
                                case ObjectType.SignalSelection2:
                                    type = SignalType.Selection2;
                                    break;
                                case ObjectType.SignalEmergencyStop:
                                    type = SignalType.EmergencyStop;
                                    break;
                                case ObjectType.SignalEmergencyCircle:
                                    type = SignalType.EmergencyCircle;
                                    break;
                                case ObjectType.SignalEmergencyFCircle:
                                    type = SignalType.EmergencyFCircle;
                                    break;
                                default: return false;
                            }
                        }
                        else return false;
                        break;
                    default: return false;
                }

                // Numbers are parsed with InvariantCulture and NumberStyles.Any, so a stored "0.5"
                // reads as 0.5 whatever the current culture is.
                switch (token = GraphicObject.getToken(index++, parts))
                {
                    case "xCenterRel":
                        if ((token = GraphicObject.getToken(index++, parts)) != null)
                        {
                            double res;
                            if (!double.TryParse(token,
                                NumberStyles.Any,
                                CultureInfo.InvariantCulture,
                                out res))
                                return false;
                            this.xCenterRel = res;
                        }
                        else return false;
                        break;
                    default: return false;
                }

                switch (token = GraphicObject.getToken(index++, parts))
                {
                    case "yCenterRel":
                        if ((token = GraphicObject.getToken(index++, parts)) != null)
                        {
                            double res;
                            if (!double.TryParse(token,
                                NumberStyles.Any,
                                CultureInfo.InvariantCulture,
                                out res))
                                return false;
                            this.yCenterRel = res;
                        }
                        else return false;
                        break;
                    default: return false;
                }

                double x, y;
                // The xConn and yConn values must parse as numbers, so malformed input fails, but
                // they are not stored on the sign.
                switch (token = GraphicObject.getToken(index++, parts))
                {
                    case "xConn":
                        if ((token = GraphicObject.getToken(index++, parts)) != null)
                        {
                            double res;
                            if (!double.TryParse(token,
                                NumberStyles.Any,
                                CultureInfo.InvariantCulture,
                                out res))
                                return false;
                        }
                        else return false;
                        break;
                    default: return false;
                }
                switch (token = GraphicObject.getToken(index++, parts))
                {
                    case "yConn":
                        if ((token = GraphicObject.getToken(index++, parts)) != null)
                        {
                            double res;
                            if (!double.TryParse(token,
                                NumberStyles.Any,
                                CultureInfo.InvariantCulture,
                                out res))
                                return false;
                        }
                        else return false;
                        break;
                    default: return false;
                }

                // The color token is a decimal int and goes through the same byte swap and forced
                // alpha as in the binary reader.
                switch (token = GraphicObject.getToken(index++, parts))
                {
                    case "color":
                        if ((token = GraphicObject.getToken(index++, parts)) != null)
                        {
                            int res;
                            if (!int.TryParse(token, out res)) return false;
                            int b = (res << 16) | (res & 0xFF00) | (res >> 16) | unchecked((int)0xff000000);
                            this.color = Color.FromArgb(b);
                        }
                        else return false;
                        break;
                    default: return false;
                }

                // True is reached only after all six named fields were read in order; a name out
                // of order fails earlier.
                return true;
            }
            catch (Exception ex)
            {
                SharedTools.Log("SignalGraphic readFromFile plain failed: " + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Reads the same token sequence as readFromFile into an ObjectSkeleton instead of this
        /// sign and returns null at the first bad name or value. The type stays a raw ObjectType,
        /// the connector pair is kept, and the color stays the raw long without the byte swap.
        /// Exceptions from the regex or from the base propagate.
        /// </summary>
        protected internal override ObjectSkeleton fillSkeletonFromRead(string objectString, out int id, out int index)
        {
            //exception thrown
            MatchCollection parts = regGetToken.Matches(objectString);
            ObjectSkeleton res = base.fillSkeletonFromRead(objectString, out id, out index);
            //SignalType
            string token;
            int r;
            switch (token = GraphicObject.getToken(index++, parts))
            {
                case "signalType":
                    if ((token = GraphicObject.getToken(index++, parts)) != null)
                    {
                        if (!int.TryParse(token, out r)) return null;
                        res.signalType = (ObjectType)r;
                    }
                    else return null;
                    break;
                default: return null;
            }
            //xCenterRel
            switch (token = GraphicObject.getToken(index++, parts))
            {
                case "xCenterRel":
                    if ((token = GraphicObject.getToken(index++, parts)) != null)
                    {
                        double w;
                        if (!double.TryParse(token,
                            NumberStyles.Any,
                            CultureInfo.InvariantCulture,
                            out w))
                            return null;
                        res.xCenterRel = w;
                    }
                    else return null;
                    break;
                default: return null;
            }
            //yCenterRel
            switch (token = GraphicObject.getToken(index++, parts))
            {
                case "yCenterRel":
                    if ((token = GraphicObject.getToken(index++, parts)) != null)
                    {
                        double w;
                        if (!double.TryParse(token,
                            NumberStyles.Any,
                            CultureInfo.InvariantCulture,
                            out w))
                            return null;
                        res.yCenterRel = w;
                    }
                    else return null;
                    break;
                default: return null;
            }
            //xConn
            switch (token = GraphicObject.getToken(index++, parts))
            {
                case "xConn":
                    if ((token = GraphicObject.getToken(index++, parts)) != null)
                    {
                        double w;
                        if (!double.TryParse(token,
                            NumberStyles.Any,
                            CultureInfo.InvariantCulture,
                            out w))
                            return null;
                        // Unlike readFromFile, this reader keeps the connector pair in the
                        // skeleton.
                        res.xConn = w;
                    }
                    else return null;
                    break;
                default: return null;
            }
            //yConn
            switch (token = GraphicObject.getToken(index++, parts))
            {
                case "yConn":
                    if ((token = GraphicObject.getToken(index++, parts)) != null)
                    {
                        double w;
                        if (!double.TryParse(token,
                            NumberStyles.Any,
                            CultureInfo.InvariantCulture,
                            out w))
                            return null;
                        res.yConn = w;
                    }
                    else return null;
                    break;
                default: return null;
            }
            //color
            switch (token = GraphicObject.getToken(index++, parts))
            {
                case "color":
                    if ((token = GraphicObject.getToken(index++, parts)) != null)
                    {
                        long iCol;
                        if (!long.TryParse(token, out iCol)) return null;
                        // Stored exactly as parsed; this reader does not convert the color.
                        res.color = iCol;
                    }
                    else return null;
                    break;
                default: return null;
            }
            return res;
        }
        /// <summary>
        /// Binary counterpart of the skeleton read, using the same layout as readFromFile: four
        /// skipped bytes, the type, four more skipped bytes, four doubles, the color int and four
        /// trailing bytes. The type is not checked, so any int lands in signalType.
        /// </summary>
        protected internal override ObjectSkeleton fillSkeletonFromRead(byte[] data, out int id, ref int index)
        {
            try
            {
                ObjectSkeleton res = base.fillSkeletonFromRead(data, out id, ref index);
                //SignalType
                index += sizeof(Int32);
                res.signalType = (ObjectType)GraphicObject.getInt(data, ref index);

                index += sizeof(Int32);
                res.xCenterRel = GraphicObject.getDouble(data, ref index);
                res.yCenterRel = GraphicObject.getDouble(data, ref index);
                res.xConn = GraphicObject.getDouble(data, ref index);
                res.yConn = GraphicObject.getDouble(data, ref index);
                res.color = GraphicObject.getInt(data, ref index);
                index += sizeof(Int32);

                // Subobject records follow only when the base flagged them in hasSubs.
                if (res.hasSubs) res.subs = GraphicObject.createSubsBinary(data, ref index);
                return res;
            }
            catch (Exception ex)
            {
                throw;
            }
        }


        /// <summary>
        /// Create an XML element from this SignalGraphic, for serialization
        /// called all subobjects, recursiv
        /// </summary>
        /// <returns>XML element</returns>
        protected internal override XmlElement createXML()
        {
            try
            {
                // The element is built in its own XmlDocument. createBaseXML creates the "signal"
                // root with the common attributes, and DocumentElement then returns that root.
                XmlDocument doc = new XmlDocument();
                base.createBaseXML(doc, "signal");
                XmlElement element = doc.DocumentElement;
                //set xml attribute color
                XmlAttribute colorAttr = doc.CreateAttribute("color");
                // Written as the signed decimal of ToArgb, without a byte swap; createFromXML
                // reads it back with Color.FromArgb.
                colorAttr.Value = color.ToArgb().ToString();
                element.SetAttributeNode(colorAttr);

                XmlAttribute canvasAttr = doc.CreateAttribute("x-center-rel");
                // ToString uses the current culture, so the value can carry a decimal comma;
                // createFromXML turns commas into points before parsing.
                canvasAttr.Value = xCenterRel.ToString();
                element.SetAttributeNode(canvasAttr);
                canvasAttr = doc.CreateAttribute("y-center-rel");
                canvasAttr.Value = yCenterRel.ToString();
                element.SetAttributeNode(canvasAttr);
                //set xml attribute descriptionbox

                XmlAttribute showTextAttr = doc.CreateAttribute("show-text");
                showTextAttr.Value = showText.ToString();
                element.SetAttributeNode(showTextAttr);

                XmlAttribute typeAttr = doc.CreateAttribute("type");
                // The enum name is written, and createFromXML parses it back with Enum.Parse.
                typeAttr.Value = type.ToString();
                element.SetAttributeNode(typeAttr);

                // Each subobject's element comes from a different document and must be imported
                // before it can be appended here; the connector and any caption are written this
                // way.
                foreach (GraphicObject obj in subObjects)
                {
                    XmlNode objectNode = obj.createXML();
                    XmlElement objElement = doc.ImportNode(objectNode, true) as XmlElement;
                    element.AppendChild(objElement);
                }
                return doc.DocumentElement;
            }
            catch (Exception ex)
            {
                SharedTools.Log("SignalGraphic createXML failed: " + ex.Message);
                throw;
            }
        }
        /// <summary>
        /// create a SignalGraphic from XML
        /// </summary>
        /// <param name="element">XML element</param>
        /// <param name="dsdTop">top DistanceStepDiagram data structur, needed for recursion</param>
        /// <returns>true if sucessful</returns>
        protected internal override bool createFromXML(XmlElement element, DSD dsdTop)
        {
            try
            {
                // The base part must read first; if it fails, false is returned before any signal
                // attribute is touched.
                if (!base.createFromXML(element, dsdTop)) return false;
                string token = null;
                //set color
                token = element.GetAttribute("color");
                // GetAttribute gives an empty string for a missing attribute, so the Parse calls
                // throw, and the catch turns that into false.
                color = Color.FromArgb(int.Parse(token));
                //set xCenterRel
                token = element.GetAttribute("x-center-rel");
                // Commas become points, so both "0,5" and "0.5" read as 0.5 under
                // InvariantCulture. This matches createXML, which writes with the current culture.
                xCenterRel = double.Parse(token.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
                //set yCenterRel
                token = element.GetAttribute("y-center-rel");
                yCenterRel = double.Parse(token.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
                //set descriptionBox
                token = element.GetAttribute("show-text");
                showText = bool.Parse(token);

                token = element.GetAttribute("type");
                type = (SignalType)Enum.Parse(typeof(SignalType), token);
                // Each child is rebuilt by readXML and added as a subobject. The caption is bound
                // only when show-text was true, and a SignalLinePointGraphic child becomes the
                // connector; both checks need an exact type match.
                foreach (XmlElement ele in element.ChildNodes)
                {
                    GraphicObject obj = GraphicObject.readXML(ele, dsdTop);
                    addSubObject(obj);
                    if (showText && obj.GetType() == typeof(TextboxGraphic)) this.descriptionBox = obj as TextboxGraphic;
                    if (obj.GetType() == typeof(SignalLinePointGraphic))
                    {
                        this.slpConnector = obj as SignalLinePointGraphic;
                    }
                }
                // The connector position and size depend on the type, so this step must follow the
                // child loop that binds slpConnector. For TwoHand the connector moves to (30, 24),
                // where the hat lines of the two hands meet, and the sign becomes 60 by 24.
                if (this.type == SignalType.TwoHand)
                {
                    slpConnector.X = SignSize * 1.5;
                    slpConnector.Y = SignSize * 1.2;
                    Width = SignSize * 3;
                    Height = SignSize * 1.2;
                }
                else if (this.type == SignalType.Selection1 || this.type == SignalType.Selection2)
                {
                    // Selection signs keep their size here. Their connector sits at x 20, or at 19
                    // for Selection2, and at y 30 minus PointDiameter / 3 * 2.
                    slpConnector.X = (SignSize) + (this.type == SignalType.Selection2 ? -1 : 0);
                    slpConnector.Y = SignSize * 1.5 - (SignalLinePointGraphic.PointDiameter / 3 * 2);
                }
                else
                {
                    // Every other type is a plain 20 by 20 sign with the connector at its bottom
                    // middle, (10, 20).
                    slpConnector.X = SignSize / 2;
                    slpConnector.Y = SignSize;
                    Width = Height = SignSize;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Errors here are logged and reported as false, while the binary and token readers
                // rethrow them.
                SharedTools.Log("SignalGraphic createFromXML failed: " + ex.Message);
                return false;
            }
        }
        #endregion

        #region input
        protected internal override int LeftMouseDown(double x, double y)
        {
            // A click starts a signal line from this sign only while drawing lines, when the click
            // hits the sign and the connector has no line yet. Any current selection must also be
            // something other than a line point, or a line point whose owning line exists and that
            // is either free of the IsFirstPoint and IsLastPoint flags or flagged IsSignalConnector or IsSignalLineConnectionPoint.
            if (
              Dsd.Mode == EditMode.DrawSignalLine &&
              IsPointInside(x, y) &&
              Connector.SignalLine == null &&
              (
                Dsd.SelectedObject == null ||
                !(Dsd.SelectedObject is SignalLinePointGraphic) ||
                (
                  (Dsd.SelectedObject as SignalLinePointGraphic).SignalLine != null &&
                  (
                    (!(Dsd.SelectedObject as SignalLinePointGraphic).IsFirstPoint &&
                    !(Dsd.SelectedObject as SignalLinePointGraphic).IsLastPoint) ||
                      (Dsd.SelectedObject as SignalLinePointGraphic).IsSignalConnector ||
                      (Dsd.SelectedObject as SignalLinePointGraphic).IsSignalLineConnectionPoint
                  )
                )
              )
            )
            {
                // The click is forwarded at the connector's own coordinates, so a hit anywhere on
                // the sign acts like a hit on the connector.
                return Connector.LeftMouseDown(Connector.X, Connector.Y);
            }
            else return base.LeftMouseDown(x, y);
        }

        protected internal override int LeftMouseUp(double x, double y)
        {
            // The drop is handled here only for the selected sign in Move mode; anything else goes
            // to the base handler at the end.
            if (Dsd.SelectedObject != null && Dsd.SelectedObject == this && Dsd.Mode == EditMode.Move)
            {
                // A release without movement is an ordinary click and is left to the base.
                if (!Dsd.IsMouseMoving) return base.LeftMouseUp(x, y);

                double xAbs = x, yAbs = y;
                // The pointer is turned into viewport coordinates relative to the current parent;
                // if that fails, the drop is abandoned with -1.
                if (!Dsd.ToViewportCoordinates(ref xAbs, ref yAbs, this.parent)) return -1;

                GraphicObject objOfY = null;
                double absuluteYParentStep = .0;
                try
                {
                    // The object under the drop height becomes the candidate parent. If there is
                    // none, the drop is abandoned. An exception also marks the diagram not
                    // editable, which puts the move preview into its frozen state.
                    objOfY = Dsd.getColumnAt(yAbs);
                    if (objOfY == null) return -1;
                }
                catch (Exception e)
                {
                    Dsd.IsEditable = false;
                    return -1;
                }

                // The undo state is saved before any change to parent or position.
                Dsd.SaveUndoState();
                if (Dsd.IsEditable && Dsd.IsMouseMoving)
                {
                    // When the drop lands in another column, the sign moves into it. Both parents'
                    // y values are converted to viewport coordinates and their difference is kept.
                    // With the old parent at 100 and the new at 160 the step is 60, and the sign's
                    // y is reduced by 60 below so that it becomes relative to the new parent.
                    if (objOfY != this.parent)
                    {//parent changed
                        double yold = parent.Y, ynew = objOfY.Y;
                        double dummy = 0;
                        Dsd.ToViewportCoordinates(ref dummy, ref yold, this.parent);
                        Dsd.ToViewportCoordinates(ref dummy, ref ynew, objOfY);
                        // The sign is removed from the old parent before addSubObject, so it is
                        // never held by two parents.
                        if (Parent != null) Parent.Subobjects.Remove(this);
                        Parent = null;
                        objOfY.addSubObject(this);
                        absuluteYParentStep = ynew - yold;
                    }

                    // Adding x - this.x and subtracting the anchor sets this.x to the pointer x
                    // minus Dsd.AnchorX, the grab offset inside the sign. Pointer 50 and anchor 5
                    // give x 45; y is handled the same way.
                    double xPlus = x - this.x, yPlus = y - this.y;
                    this.x += xPlus - Dsd.AnchorX;
                    this.y += yPlus - Dsd.AnchorY;
                    this.y -= absuluteYParentStep;

                    // After the move, the caption's viewport position is checked against the
                    // viewport edges. If it lies more than 10 units left of or above the viewport,
                    // that coordinate is set to the viewport edge and converted back into the
                    // sign's local coordinates through calculateCoordinatesForGraphicObject.
                    if (ShowText)
                    {
                        double __immediateXT = DescriptionBox.X;
                        double __immediateYT = DescriptionBox.Y;
                        double __dummy = 0.0;

                        Dsd.ToViewportCoordinates(ref __immediateXT, ref __immediateYT, this);

                        if (__immediateXT < (Dsd.Viewport.X - 10))
                        {
                            __immediateXT = Dsd.Viewport.X;
                            Dsd.Viewport.calculateCoordinatesForGraphicObject(this, ref __immediateXT, ref __dummy);
                            DescriptionBox.X = __immediateXT;
                        }
                        if (__immediateYT < (Dsd.Viewport.Y - 10))
                        {
                            __immediateYT = Dsd.Viewport.Y;
                            Dsd.Viewport.calculateCoordinatesForGraphicObject(this, ref __dummy, ref __immediateYT);
                            DescriptionBox.Y = __immediateYT;
                        }
                    }
                    Dsd.OnCursorChange(Cursors.Arrow);
                }
                else return base.LeftMouseUp(x, y);

                // Leaves Move mode, rebuilds the primitives and the size, and recomputes the
                // relative center from the new corner plus half the sign size. A corner at x 30
                // with StepWidth 40 gives (30 + 10) / 40 = 1.
                Dsd.Mode = EditMode.Select;
                this.Resize();
                xCenterRel = (this.x + SignSize / 2) / Dsd.StepWidth;
                yCenterRel = (this.y + SignSize / 2) / Dsd.RowHeight;

                // Line bounds are refreshed only for a sign with an attached line, first its own
                // line and then every line of the diagram. A DataStructureCorruptedException there
                // is shown in a message box instead of being thrown.
                if (slpConnector != null && slpConnector.SignalLine != null)
                {
                    slpConnector.SignalLine.UpdateBounds();
                    try
                    {
                        Dsd.SignalLines.ForEach(slg => slg.UpdateBounds());
                    }
                    catch (DataStructureCorruptedException)
                    {
                        System.Windows.Forms.MessageBox.Show(
                            "The DistanceStepDiagram data structure " +
                            "is corrupted. The current state of work " +
                            "is copied to the clipboard.");
                    }
                }
                // Returns 1 to mark the drop as handled.
                return 1;
            }
            return base.LeftMouseUp(x, y);
        }
        protected internal override int MouseDoubleClick(double x, double y)
        {
            int res = 0;
            // The base handler gets the double click first, and any nonzero result is returned
            // unchanged.
            res = base.MouseDoubleClick(x, y);
            if (res != 0) return res;
            // Because && binds tighter than ||, the dialog opens when the mode is zero, or in Move
            // mode while the mouse is not moving, and in either case only for a hit on the sign.
            if (IsPointInside(x, y) && (Dsd.Mode == 0 || Dsd.Mode == EditMode.Move && !Dsd.IsMouseMoving))
            {
                // If another object is selected, the selection passes to this sign and the
                // primitives are rebuilt so that it is drawn as selected.
                if (Dsd.SelectedObject != null && Dsd.SelectedObject != this)
                {
                    Dsd.SelectedObject = this;
                    Resize();
                }
                SignalElementSpecificsForm dialog = new SignalElementSpecificsForm(type, color, Dsd.Help);
                dialog.SignalValue = showText;
                // Changes apply only on OK with a type other than None; a cancelled dialog still
                // reaches the Resize below.
                if (dialog.ShowDialog() == DialogResult.OK && dialog.SignalType != SignalType.None)
                {
                    Dsd.SaveUndoState();
                    // The connector and size are set from the new type, using the same values as
                    // createFromXML, before type itself is assigned. The Resize at the end
                    // recomputes Width and Height from the primitives.
                    if (dialog.SignalType == SignalType.TwoHand)
                    {
                        slpConnector.X = SignSize * 1.5;
                        slpConnector.Y = SignSize * 1.2;
                        Width = SignSize * 3;
                        Height = SignSize * 1.2;
                    }
                    else if (dialog.SignalType == SignalType.Selection1 || dialog.SignalType == SignalType.Selection2)
                    {
                        slpConnector.X = (SignSize) + (dialog.SignalType == SignalType.Selection2 ? -1 : 0);
                        slpConnector.Y = SignSize * 1.5 - (SignalLinePointGraphic.PointDiameter / 3 * 2);
                    }
                    else
                    {
                        slpConnector.X = SignSize / 2;
                        slpConnector.Y = SignSize;
                        Width = Height = SignSize;
                    }
                    this.type = dialog.SignalType;
                    showText = dialog.SignalValue;
                    color = dialog.SignalColor;
                    // With the caption turned on, a box is created, or the kept one re-added, only
                    // if no TextboxGraphic is among the subobjects yet, so repeated dialogs do not
                    // add a second box.
                    if (dialog.SignalValue)
                    {
                        if (!subObjects.Exists(obj => obj.GetType() == typeof(TextboxGraphic)))
                        {
                            if (descriptionBox == null)
                            {
                                // A new caption sits above the sign: with signSize 20 it starts at
                                // (-10, -30) and is 40 by 20. The flag set next marks it as this
                                // sign's caption for RebindSubobjects.
                                descriptionBox = new TextboxGraphic(-SignalGraphic.signSize / 2, -SignalGraphic.signSize * 1.5, SignalGraphic.signSize * 2, SignalGraphic.signSize, -1, Dsd);
                                descriptionBox.IsSignalDescription = true;
                            }
                            addSubObject(DescriptionBox);
                        }
                    }
                    else
                    {
                        // Turning the caption off removes the box from this sign and drops the
                        // reference, so turning it on later creates a new box.
                        if (descriptionBox != null)
                        {
                            descriptionBox.removeFromParent();
                            descriptionBox = null;
                        }
                    }
                }
                this.Resize();
                return 1;
            }
            return 0;
        }

        protected internal override int MouseMove(double x, double y)
        {
            // The connect cursor is shown under the same conditions under which LeftMouseDown
            // starts a line from the connector.
            if (Dsd.Mode == EditMode.DrawSignalLine &&
              IsPointInside(x, y) &&
              Connector.SignalLine == null &&
                (Dsd.SelectedObject == null ||
                !(Dsd.SelectedObject is SignalLinePointGraphic) ||
                (
                  (Dsd.SelectedObject as SignalLinePointGraphic).SignalLine != null &&
                  (
                    (!(Dsd.SelectedObject as SignalLinePointGraphic).IsFirstPoint &&
                    !(Dsd.SelectedObject as SignalLinePointGraphic).IsLastPoint) ||
                      (Dsd.SelectedObject as SignalLinePointGraphic).IsSignalConnector ||
                      (Dsd.SelectedObject as SignalLinePointGraphic).IsSignalLineConnectionPoint
                  )
                )
              ))
            {
                Dsd.OnCursorChange(DSD.ConnectCursor);
                return 1;
            }
            else if (Dsd.Mode == EditMode.Move)
            {
                if (Dsd.SelectedObject != null && Dsd.SelectedObject == this)
                {
                    // The pointer offset inside the sign is converted to viewport coordinates.
                    // More than 10 units left of or above the viewport, the move is marked not
                    // editable and the base handles the event.
                    double xAbs = x - this.x, yAbs = y - this.y;
                    Dsd.ToViewportCoordinates(ref xAbs, ref yAbs, this);
                    if (xAbs < (Dsd.Viewport.X - 10) || yAbs < (Dsd.Viewport.Y - 10))
                    {
                        Dsd.IsEditable = false;
                        return base.MouseMove(x, y);
                    }
                    // IsEditable is shared state: LeftMouseUp repositions the sign only when it is
                    // true, and updatePreviewPrimitives draws the sign frozen in place when it is
                    // false.
                    Dsd.IsEditable = true;
                    Dsd.OnCursorChange(Cursors.SizeAll);
                    updatePreviewPrimitives(x, y);
                    return 1;
                }
            }
            return base.MouseMove(x, y);
        }
        protected internal override int KeyDown(Keys key, bool control, bool shift, bool alt)
        {
            try
            {
                // Delete removes this sign only when it is the selected object and has a
                // connector; otherwise the key goes to the base.
                if (Keys.Delete == key)
                {
                    if (Dsd.SelectedObject != null && this == Dsd.SelectedObject)
                    {
                        // The undo state is saved first, then the attached line is deleted before
                        // the sign leaves its parent.
                        Dsd.SaveUndoState();
                        if (slpConnector != null)
                        {
                            if (slpConnector.SignalLine != null)
                            {
                                slpConnector.SignalLine.deleteSignalLine();
                            }
                            this.removeFromParent();
                            // The sign, and its box when it has a caption, are also removed from
                            // the per-type lists in Dsd.TypeDic, so lookups by type no longer find
                            // them.
                            if (ShowText && Dsd.TypeDic.ContainsKey(DescriptionBox.GetType()))
                            {
                                Dsd.TypeDic[DescriptionBox.GetType()].Remove(DescriptionBox);
                            }
                            if (Dsd.TypeDic.ContainsKey(GetType()))
                            {
                                Dsd.TypeDic[GetType()].Remove(this);
                            }
                            return 1;
                        }
                    }
                }
                return base.KeyDown(key, control, shift, alt);
            }
            catch (Exception)
            {
                // Any exception during deletion falls back to the base key handler.
                return base.KeyDown(key, control, shift, alt);
            }
        }
        #endregion

        /// <summary>
        /// Rebuild the drawing primitives and fit width and height
        /// to their bounding box
        /// </summary>
        protected internal override void Resize()
        {
            // The primitives are rebuilt for the current type, selection and color, and then Width
            // and Height are set to their bounding box. For Selection signs the box includes the
            // letter and digit primitives, so the size is larger than the circle.
            base.Resize();
            Primitives.Clear();
            createPrimitives(Primitives);
            double minX = double.MaxValue, minY = double.MaxValue;
            double maxX = double.MinValue, maxY = double.MinValue;
            Primitives.ForEach(prim =>
            {
                if (prim.X < minX) minX = prim.X;
                if (prim.Y < minY) minY = prim.Y;
                if (prim.X + prim.Width > maxX) maxX = prim.X + prim.Width;
                if (prim.Y + prim.Height > maxY) maxY = prim.Y + prim.Height;
            });
            double w = maxX - minX;
            double h = maxY - minY;
            this.Width = w;
            this.Height = h;
        }

        /// <summary>
        /// Builds the primitives of one sign at (x, y) into prim; a null list gets nothing. Rims
        /// use the rim style, while strokes and filled parts use fillStyle with color as both
        /// border and fill.
        /// </summary>
        internal static void AddSignPrimitives(List<Primitive> prim, double x, double y, SignalType sigType, bool selected, Color color, DSD dsd)
        {
            if (prim == null) return;

            double diameter = SignalGraphic.signSize;//width, height of signal
            double radius = SignalGraphic.signSize / 2;//center point x and y of signal
            double gap = 2;//distance of inner circle from rim
            double chordY = 0.2 * diameter;//y of circle center
            // With diameter 20: radius 10, gap 2 and chordY 4, so halfChord = sqrt(8 * 8 - 4 * 4),
            // about 6.93. That is half the chord of the inner circle (radius 8) at 4 units above
            // its center.
            double halfChord = Math.Sqrt(((radius - gap) * (radius - gap)) - (chordY * chordY));//delta x for half chord
            double hatY = 0.3 * diameter;//y of hat
            // hatY is 6, so hatHalf = sqrt(100 - 36) = 8. The hat base points (x + 2, y + 16) and
            // (x + 18, y + 16) therefore lie on the rim, 6 below the center.
            double hatHalf = Math.Sqrt(radius * radius - (hatY * hatY));//delta x for half side length of hat
            double x1 = 0;
            double y1 = 0;
            double x2 = 0;
            double y2 = 0;

            // The six-point font is used only for the letters and digits of the Selection signs.
            Font arrowFont = new System.Drawing.Font("Arial", 6);//font for desired arrow symbol

            GraphicStyle selectedStyle = DSD.Styles.BlackFrameWhiteStyle.Clone();
            selectedStyle.BorderColor = color;
            GraphicStyle normalStyle = DSD.Styles.GrayLine1.Clone();
            normalStyle.BorderColor = color;
            GraphicStyle fillStyle = DSD.Styles.SelectionStyleBorder.Clone();
            fillStyle.BorderColor = fillStyle.FillColor = color;

            // A selected sign gets its rim from the black-frame style and an unselected one from
            // the gray line style; both take color as border color.
            GraphicStyle rim = selected ? selectedStyle : normalStyle;

            switch (sigType)
            {
                case SignalType.On:
                    prim.Add(new PrimitiveEllipse(x, y, diameter, diameter, rim));//rim
                    // On: a vertical line through the center, from the top of the rim to its
                    // bottom.
                    prim.Add(new PrimitiveLine(x + radius, y, x + radius, diameter + y, fillStyle));//arrow
                    break;
                case SignalType.Off:
                    prim.Add(new PrimitiveEllipse(x, y, diameter, diameter, rim));//rim
                    prim.Add(new PrimitiveEllipse(x + gap, y + gap, diameter - gap * 2, diameter - gap * 2, rim));//inner circle
                    break;
                case SignalType.OnOff:
                    prim.Add(new PrimitiveEllipse(x, y, diameter, diameter, rim));//rim
                    prim.Add(new PrimitiveEllipse(x + gap, y + gap, diameter - gap * 2, diameter - gap * 2, rim));//inner circle
                    prim.Add(new PrimitiveLine(x + radius, y + gap, x + radius, diameter + y - gap, fillStyle));//arrow
                    break;
                case SignalType.Touch:
                    prim.Add(new PrimitiveEllipse(x, y, diameter, diameter, rim));//rim
                    prim.Add(new PrimitiveEllipse(x + gap, y + gap, diameter - gap * 2, diameter - gap * 2, rim));//inner circle
                    // Touch: the stroke runs from the chord 4 above the center down to 2 above the
                    // bottom, and the chord crosses it, all inside the inner circle.
                    prim.Add(new PrimitiveLine(x + radius, y + radius - chordY, x + radius, y + diameter - gap, fillStyle));//arrow
                    prim.Add(new PrimitiveLine(x + radius - halfChord, y + radius - chordY, x + radius + halfChord, y + radius - chordY, fillStyle));//3 1 hand
                    break;
                case SignalType.Auto:
                    prim.Add(new PrimitiveEllipse(x, y, diameter, diameter, rim));//rim
                    prim.Add(new PrimitiveLine(x + radius - hatHalf, y + radius + hatY, x + radius, y, fillStyle));//hat left
                    prim.Add(new PrimitiveLine(x + radius + hatHalf, y + radius + hatY, x + radius, y, fillStyle));//hat right
                    // The two hat lines and the horizontal line at y + 12 across the sign go to
                    // intersectionPoint; its results x1, y1 and x2, y2 become the ends of the
                    // crossbar drawn next.
                    GraphicObject.intersectionPoint(x + radius - hatHalf, y + radius + hatY, x + radius, y, x, radius * 1.2 + y, diameter + x, y + radius * 1.2, ref x1, ref y1);
                    GraphicObject.intersectionPoint(x + radius + hatHalf, y + radius + hatY, x + radius, y, x, radius * 1.2 + y, diameter + x, y + radius * 1.2, ref x2, ref y2);
                    prim.Add(new PrimitiveLine(x1, y1, x2, y2, fillStyle));//intersection line
                    break;
                case SignalType.TwoHand:
                    prim.Add(new PrimitiveEllipse(x, y, diameter, diameter, rim));//rim1
                    prim.Add(new PrimitiveEllipse(x + gap, y + gap, diameter - gap * 2, diameter - gap * 2, rim));//inner circle1
                    // The second hand is the same symbol moved right by radius * 4 = 40, so the
                    // pair spans x to x + 60.
                    prim.Add(new PrimitiveEllipse(x + radius * 4, y, diameter, diameter, rim));//rim2
                    prim.Add(new PrimitiveEllipse(x + radius * 4 + gap, y + gap, diameter - gap * 2, diameter - gap * 2, rim));//inner circle2
                    prim.Add(new PrimitiveLine(x + radius, y + radius - chordY, x + radius, y + diameter - gap, fillStyle));//arrow1
                    prim.Add(new PrimitiveLine(x + radius - halfChord, y + radius - chordY, x + radius + halfChord, y + radius - chordY, fillStyle));//1 hand
                    prim.Add(new PrimitiveLine(radius * 4 + x + radius, y + radius - chordY, radius * 4 + x + radius, y + diameter - gap, fillStyle));//arrow2
                    prim.Add(new PrimitiveLine(radius * 4 + x + radius - halfChord, y + radius - chordY, radius * 4 + x + radius + halfChord, y + radius - chordY, fillStyle));//2 hand

                    // The bottom points of both hands are joined at (x + 30, y + 24), midway
                    // between the signs and 4 below them. createFromXML and MouseDoubleClick put a
                    // TwoHand connector at the same spot.
                    x1 = diameter + radius;
                    y1 = diameter * 1.2;
                    prim.Add(new PrimitiveLine(x + radius, y + diameter, x + x1, y + y1, fillStyle));//hat1
                    prim.Add(new PrimitiveLine(radius * 4 + x + radius, y + diameter, x + x1, y + y1, fillStyle));//hat2
                    break;
                case SignalType.Selection1:
                    // The circle is shifted right by the width, and down by half the height, of
                    // the measured letter so that "E" fits at the top left of the circle and "A"
                    // at its top right.
                    Size size = (TextRenderer.MeasureText("E", arrowFont));
                    x += size.Width; y += (size.Height / 2);
                    prim.Add(new PrimitiveEllipse(x, y, diameter, diameter, rim));//rim
                    // A diagonal runs between the lower-left and upper-right corners, 4 units in.
                    // calcArrow gets the same segment ending at the upper right, with sizes 8 and
                    // 4, and the triangle joins that end with the two points it returns.
                    prim.Add(new PrimitiveLine(x + diameter - arrowInset, y + arrowInset, x + arrowInset, y + diameter - arrowInset, fillStyle));
                    GraphicObject.calcArrow(x + arrowInset, y + diameter - arrowInset, x + diameter - arrowInset, y + arrowInset, arrowInset * 2, arrowInset, out x1, out y1, out x2, out y2);
                    prim.Add(new PrimitiveTriangle(x + diameter - arrowInset, y + arrowInset, x1, y1, x2, y2, fillStyle));
                    prim.Add(new PrimitiveText(x - size.Width, y - size.Height, size.Width, size.Height, fillStyle, "E", arrowFont, dsd));
                    size = (TextRenderer.MeasureText("A", arrowFont));
                    prim.Add(new PrimitiveText(x + diameter, y - size.Height, size.Width, size.Height, fillStyle, "A", arrowFont, dsd));
                    break;
                case SignalType.Selection2:
                    size = (TextRenderer.MeasureText("1", arrowFont));
                    // Selection2 is shifted by the size of "1", and the digits 1 to 5 are placed
                    // around the circle from the left, over the top, to the right.
                    x += size.Width; y += (size.Height / 2);
                    prim.Add(new PrimitiveEllipse(x, y, diameter, diameter, rim));//rim
                    prim.Add(new PrimitiveLine(x + diameter - arrowInset, y + arrowInset, x + arrowInset, y + diameter - arrowInset, fillStyle));
                    GraphicObject.calcArrow(x + arrowInset, y + diameter - arrowInset, x + diameter - arrowInset, y + arrowInset, arrowInset * 2, arrowInset, out x1, out y1, out x2, out y2);
                    prim.Add(new PrimitiveTriangle(x + diameter - arrowInset / 1, y + arrowInset / 1, x1, y1, x2, y2, fillStyle));
                    prim.Add(new PrimitiveText(x - size.Width, y + radius - size.Height / 2, size.Width, size.Height, fillStyle, "1", arrowFont, dsd));
                    size = (TextRenderer.MeasureText("2", arrowFont));
                    prim.Add(new PrimitiveText(x - size.Width / 2, y + (radius) / 2 - size.Height, size.Width, size.Height, fillStyle, "2", arrowFont, dsd));
                    size = (TextRenderer.MeasureText("3", arrowFont));
                    prim.Add(new PrimitiveText(x + radius - size.Width / 2, y - size.Height, size.Width, size.Height, fillStyle, "3", arrowFont, dsd));
                    size = (TextRenderer.MeasureText("4", arrowFont));
                    prim.Add(new PrimitiveText(x + radius * 0.75 + size.Width, y + (radius) / 2 - size.Height, size.Width, size.Height, fillStyle, "4", arrowFont, dsd));
                    size = (TextRenderer.MeasureText("5", arrowFont));
                    prim.Add(new PrimitiveText(x + diameter * 1.05, y + radius - size.Height / 2, size.Width, size.Height, fillStyle, "5", arrowFont, dsd));
                    break;
                case SignalType.EmergencyStop:
                    prim.Add(new PrimitiveEllipse(x, y, diameter, diameter, rim));//rim
                    // EmergencyStop: the filled inner circle starts (10 + 3) / 2 = 6.5 in from the
                    // corner and is 7 across, so its center is the sign center.
                    prim.Add(new PrimitiveEllipse(x + (radius + 3) / 2, y + (radius + 3) / 2, radius - 3, radius - 3, fillStyle));//arrow
                    break;
                case SignalType.EmergencyCircle:
                    prim.Add(new PrimitiveEllipse(x, y, diameter, diameter, rim));//rim
                    break;
                case SignalType.EmergencyFCircle:
                    // The fill is set on rim only when the sign is unselected, that is, on the
                    // gray line style; the selected frame style keeps its own fill.
                    if (!selected) rim.FillColor = rim.BorderColor;
                    prim.Add(new PrimitiveEllipse(x, y, diameter, diameter, rim));//rim
                    break;
            }
        }

        private void createPrimitives(List<Primitive> prim)//for selection designation of input and output points must be sugested
        {
            // The sign is drawn as selected when it is the selected object, or when its caption is
            // selected while the left button is down.
            Boolean selected = Dsd.SelectedObject != null && (Dsd.SelectedObject == this || (DescriptionBox != null && Dsd.SelectedObject == DescriptionBox && Dsd.IsLeftMouseDown));
            AddSignPrimitives(prim, x, y, type, selected, color, Dsd);
        }

        /// <summary>
        /// Works like the other overload but places the sign at the given viewport position; the
        /// move preview uses it to draw into Dsd.Overlays.
        /// </summary>
        private void createPrimitives(List<Primitive> prim, double xAbs, double yAbs) //for selection designation of input and output points must be sugested
        {
            Boolean selected = Dsd.SelectedObject != null && (Dsd.SelectedObject == this || (DescriptionBox != null && Dsd.SelectedObject == DescriptionBox && Dsd.IsLeftMouseDown));
            AddSignPrimitives(prim, xAbs, yAbs, type, selected, color, Dsd);
        }

        protected internal override void updatePreviewPrimitives(double x, double y)
        {
            // Only Move mode draws a preview, and only for the selected sign; other modes leave
            // the primitives unchanged.
            EditMode drawMode = Dsd.Mode;
            switch (drawMode)
            {
                case EditMode.Move:
                    if (Dsd.SelectedObject != null && this == Dsd.SelectedObject)
                    {
                        double xAbs = x, yAbs = y;
                        // When IsEditable is false, the sign is drawn at its current position in
                        // viewport coordinates, its subobjects are previewed at their own position
                        // plus the anchor, and the cursor shows that the move is refused.
                        if (!Dsd.IsEditable)  //dont move
                        {
                            xAbs = this.x;
                            yAbs = this.y;
                            Dsd.ToViewportCoordinates(ref xAbs, ref yAbs, this.parent);
                            try
                            {
                                createPrimitives(Dsd.Overlays, xAbs, yAbs);
                            }
                            catch (DataStructureCorruptedException ex)
                            {
                                return;
                            }
                            foreach (GraphicObject sub in subObjects)
                            {
                                sub.updatePreviewPrimitives(sub.X + Dsd.AnchorX, sub.Y + Dsd.AnchorY);
                            }
                            Dsd.OnCursorChange(Cursors.No);
                        }
                        else
                        {
                            // The sign's own primitives are cleared so that only the overlay shows
                            // it during the drag. The overlay corner is the pointer minus the grab
                            // anchor, as in LeftMouseUp.
                            Primitives.Clear();
                            Dsd.ToViewportCoordinates(ref xAbs, ref yAbs, this.parent);
                            double xStart = xAbs, yStart = yAbs;
                            xAbs -= Dsd.AnchorX;
                            yAbs -= Dsd.AnchorY;
                            try
                            {
                                createPrimitives(Dsd.Overlays, xAbs, yAbs);
                            }
                            catch (DataStructureCorruptedException ex)
                            {
                                return;
                            }
                            xStart = xAbs;
                            yStart = yAbs;
                            foreach (GraphicObject obj in subObjects)
                            {
                                xAbs = xStart;
                                yAbs = yStart;
                                // With Alt held, each subobject follows the pointer at its offset
                                // within the sign instead of being placed from the sign's preview
                                // origin.
                                if ((Control.ModifierKeys == Keys.Alt))
                                {
                                    xAbs = x - this.x + obj.X;
                                    yAbs = y - this.y + obj.Y;
                                }
                                else
                                {
                                    // The caption is placed through the parent's viewport
                                    // conversion, plus its offset from the sign and the anchor;
                                    // other subobjects sit at the preview origin plus their local
                                    // position.
                                    if (obj == DescriptionBox)
                                    {
                                        Dsd.Viewport.calculateCoordinatesForGraphicObject(this.Parent, ref xAbs, ref yAbs);
                                        xAbs += -this.x + obj.X + Dsd.AnchorX;
                                        yAbs += -this.y + obj.Y + Dsd.AnchorY;
                                    }
                                    else
                                    {
                                        xAbs += obj.X;
                                        yAbs += obj.Y;
                                    }
                                }
                                obj.updatePreviewPrimitives(xAbs, yAbs);
                            }
                        }
                    }//end if
                    break;
                default:
                    break;
            }//end switch
        }

        /// <summary>
        /// Rebinds the caption and connector fields after the subobject list has changed. Both
        /// start as null, and only a TextboxGraphic flagged IsSignalDescription becomes the
        /// caption. If there are several connectors the last one wins, and both checks need an
        /// exact type match.
        /// </summary>
        internal void RebindSubobjects()
        {
            this.descriptionBox = null;
            slpConnector = null;
            foreach (GraphicObject obj in Subobjects)
            {
                if (obj.GetType() == typeof(TextboxGraphic))
                {
                    if ((obj as TextboxGraphic).IsSignalDescription) this.descriptionBox = obj as TextboxGraphic;
                }
                if (obj.GetType() == typeof(SignalLinePointGraphic))
                {
                    this.slpConnector = obj as SignalLinePointGraphic;
                }
            }
        }
        protected internal override Positions getPosition(double x, double y)
        {
            // Hit testing gives only two outcomes here; the edges of the sign are not told apart.
            if (IsPointInside(x, y)) return Positions.Inside;
            return Positions.Outside;
        }
        protected internal override Boolean IsPointInside(double x, double y)
        {
            Boolean res;
            // Plain signs test their own box first and then each subobject, with the point made
            // relative to the sign, because subobject coordinates are local to it.
            if (type != SignalType.Selection1 && type != SignalType.Selection2)
            {
                res = base.IsPointInside(x, y);
                if (res) return res;
                else
                {
                    foreach (GraphicObject obj in Subobjects)
                    {
                        if (obj.IsPointInside((x - X), (y - Y))) return true;
                    }
                    return false;
                }
            }
            else
            {//y coordinate of text box must be registered
                // Selection signs are drawn shifted by the letter size, so their primitives can
                // start above this.y. The smallest primitive x and y are found, and the point is
                // shifted by this.x - mc.x and this.y - mc.y before the base test. For Selection1
                // the letters begin half a letter height above this.y, so the point moves down by
                // that half height.
                MinCoord mc = new MinCoord();
                mc.x = mc.y = double.MaxValue;
                Primitives.ForEach(prim =>
                {
                    if (prim.X < mc.x) mc.x = prim.X;
                    if (prim.Y < mc.y) mc.y = prim.Y;
                });
                res = base.IsPointInside(x + (this.x - mc.x), y + (this.y - mc.y));
                if (res) return res;
                else
                {
                    foreach (GraphicObject obj in Subobjects)
                    {
                        if (obj.IsPointInside((x - this.x), (y - this.y))) return true;
                    }
                    return false;
                }
            }
        }
        /// <summary>
        /// Holds the smallest primitive coordinates found in IsPointInside; maxX and maxY are not
        /// set there.
        /// </summary>
        struct MinCoord
        {
            public double x, y, maxX, maxY;
        }
        /// <summary>
        /// Before the base removal, the connector is detached from its SignalLine and from its
        /// ConnectionParentLine, so neither line keeps a point of the removed sign. The connector
        /// must exist, because it is dereferenced without a check.
        /// </summary>
        protected internal override void removeFromParent()
        {
            if (slpConnector.SignalLine != null)
                slpConnector.SignalLine.deletePoint(slpConnector);
            if (slpConnector.ConnectionParentLine != null)
                slpConnector.ConnectionParentLine.removeConnector(slpConnector);
            base.removeFromParent();
        }
        protected internal override void convertToCirc(double xOffset, double yOffset, ref StringBuilder builder)
        {
            // Text primitives are offset by the viewport corner minus the local corner, instead of
            // xOffset, while all other primitives use the offset passed in.
            foreach (Primitive prim in Primitives)
            {
                //handle textboxes here
                if (prim is PrimitiveText)
                {
                    double xAbs = X, yAbs = Y;
                    Dsd.ToViewportCoordinates(ref xAbs, ref yAbs, this.Parent);
                    prim.createCircString((xAbs - X), (yAbs - Y), ref builder);
                }
                else prim.createCircString(xOffset, yOffset, ref builder);
            }
            // Subobjects get the offset plus this sign's corner, because their coordinates are
            // local to the sign.
            foreach (GraphicObject obj in subObjects) obj.convertToCirc((xOffset + x), (yOffset + y), ref builder);
        }
        protected internal override Boolean getToplevelCoordinates(out double xmin, out double xmax, out double ymin, out double ymax)
        {
            ymax = ymin = xmax = xmin = 0;
            try
            {
                // Without a parent, the local box is returned as it is; with one, the corner is
                // converted to viewport coordinates. If that conversion fails, all four values
                // stay 0 while true is still returned; only an exception gives false.
                if (parent == null)
                {
                    xmin = x;
                    ymin = y;
                    xmax = x + Width;
                    ymax = y + Height;
                }
                else
                {
                    double xAbs = x, yAbs = y;
                    if (Dsd.ToViewportCoordinates(ref xAbs, ref yAbs, Parent))
                    {
                        xmin = xAbs;
                        ymin = yAbs;
                        xmax = xAbs + Width;
                        ymax = yAbs + Height;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
    }
}
