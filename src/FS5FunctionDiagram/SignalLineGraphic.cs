/*
 * Models one diagram signal line as an ordered list of point objects with optional attached parts:
 * a description text box that may hold an additional text, start and end arrows, and connector
 * points of other lines. Each part is stored as a segment index plus a weight, and UpdateBounds
 * turns these into viewport positions, rebuilds the arrows, moves the description and connectors,
 * then calls Resize to regenerate the primitives. Append, prepend, insert and delete shift those
 * indices before refreshing every line in the diagram. Settings are read from binary, token and
 * XML input, written as XML, and edited through mouse, keyboard and a dialog.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Xml;

namespace FS5FunctionDiagram
{
    /// <summary>
    /// Segment indices follow one convention throughout: segment i runs from points[i] to
    /// points[i+1], and a weight r places a part at r*first + (1-r)*second, so r = 1 is the
    /// segment's first point and r = 0 its second. Only the end arrow differs: it stores the index
    /// of its segment's second point. Subobject coordinates are relative to x, y, which
    /// UpdateBounds sets to the top-left corner of the points' bounding box.
    /// </summary>
    internal class SignalLineGraphic : GraphicObject
    {
        #region Variables
        /// <summary>
        /// The list position of a point is its point number, which every *PointNo field and each
        /// connector's ConnectionPointNo refer to. Resize, however, draws segments by following
        /// each point's NextPoint link.
        /// </summary>
        private List<SignalLinePointGraphic> points = new List<SignalLinePointGraphic>();  //Every point
        /// <summary>
        /// Cached first point, compared by reference in isFirstPoint; prependPoint, deletePoint and
        /// setPointList keep it in step with the list.
        /// </summary>
        SignalLinePointGraphic start; //Start of the signal line
        /// <summary>
        /// Cached last point, compared by reference in isLastPoint; appendPoint, deletePoint and
        /// setPointList keep it in step with the list.
        /// </summary>
        SignalLinePointGraphic end; //End of the signal line
        /// <summary>
        /// Each connector stores its own segment index (ConnectionPointNo) and weight
        /// (ConnectionRelativePosition). The point-list edits shift those indices, and UpdateBounds
        /// resolves them to a position and parent column.
        /// </summary>
        private List<SignalLinePointGraphic> connectors = new List<SignalLinePointGraphic>();  //Crosses with other signal lines
        bool showStartArrow = false;
        bool showEndArrow = false;
        /// <summary>
        /// showDescription gates where UpdateBounds places the description and whether
        /// IsPointInside tests it. All file readers set it together with showAdditonalDescription
        /// from one stored value.
        /// </summary>
        bool showDescription = false;
        bool showAdditonalDescription = false;
        /// <summary>
        /// Weight of the description's anchor on its segment; the default 0.5 puts it halfway
        /// between points[descriptionPointNo] and the next point.
        /// </summary>
        double descriptionRelPos = 0.5;
        int descriptionPointNo = 0; //The point or line the description is 'attached'to
        /// <summary>
        /// With startArrowPointNo 0, the default weight 1.0 puts the start arrow exactly on
        /// points[0].
        /// </summary>
        double startArrowRelPos = 1.0;
        int startArrowPointNo = 0;  //The point or line the start arrow is 'attached'to
        double endArrowRelPos = 0.0;
        /// <summary>
        /// With the default weight 0.0, the end arrow sits exactly on points[1], the second point
        /// of segment 0.
        /// </summary>
        int endArrowPointNo = 1;    //The point or line the end arrow is 'attached'to
        /// <summary>
        /// Stored line colour. While the line is selected, Resize draws with the selection colour
        /// instead, without changing this field.
        /// </summary>
        Color color = Color.Black;
        /// <summary>
        /// The binary and token readers derive this from attribute flags, while the XML reader and
        /// the dialog set it directly.
        /// </summary>
        DashStyle LineStyle = DashStyle.Solid;
        /// <summary>
        /// Cached child text box used as the line's label; findSubObjects and createFromXML recover
        /// it from the subobjects.
        /// </summary>
        TextboxGraphic description = null;
        /// <summary>
        /// Cached arrow subobjects. Each UpdateBounds run with the flag set replaces the arrow with
        /// a new object.
        /// </summary>
        SignalLineArrowGraphic startArrow = null;
        SignalLineArrowGraphic endArrow = null;
        #endregion

        #region Properties
        /// <summary>
        /// The index and weight accessors only store values. Nothing is repositioned until
        /// UpdateBounds runs, and no range check ties them to the current point count.
        /// </summary>
        public int EndArrowPointNo
        {
            get { return endArrowPointNo; }
            set { endArrowPointNo = value; }
        }

        public double EndArrowRelPos
        {
            get { return endArrowRelPos; }
            set { endArrowRelPos = value; }
        }

        public int StartArrowPointNo
        {
            get { return startArrowPointNo; }
            set { startArrowPointNo = value; }
        }

        public double StartArrowRelPos
        {
            get { return startArrowRelPos; }
            set { startArrowRelPos = value; }
        }

        public double DescriptionRelPos
        {
            get { return descriptionRelPos; }
            set { descriptionRelPos = value; }
        }

        public int DescriptionPointNo
        {
            get { return descriptionPointNo; }
            set { descriptionPointNo = value; }
        }

        /// <summary>
        /// A changed value reruns UpdateBounds, which builds a fresh end arrow whenever the flag is
        /// now true; assigning the same value does nothing.
        /// </summary>
        public bool ShowEndArrow
        {
            get { return showEndArrow; }
            set
            {
                if (showEndArrow != value)
                {
                    showEndArrow = value;
                    UpdateBounds();
                }
            }
        }

        /// <summary>
        /// Same behaviour as ShowEndArrow, for the start arrow on segment startArrowPointNo.
        /// </summary>
        public bool ShowStartArrow
        {
            get { return showStartArrow; }
            set
            {
                if (showStartArrow != value)
                {
                    showStartArrow = value;
                    UpdateBounds();
                }
            }
        }

        /// <summary>
        /// Unlike the arrow flags, this setter does not call UpdateBounds. The description object
        /// itself is created or removed in MouseDoubleClick.
        /// </summary>
        public bool ShowDescription
        {
            get { return showDescription; }
            set { showDescription = value; }
        }

        public bool ShowAdditionalDescription
        {
            get { return showAdditonalDescription; }
            set { showAdditonalDescription = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// A 'dummy' constructor: it does not create any signal line.
        /// </summary>
        internal SignalLineGraphic()
        {
            // Clone uses this constructor to get an empty shell whose fields it then fills
            // directly. Dsd is not assigned here, so it must be set before any method that
            // converts coordinates.
            points = new List<SignalLinePointGraphic>();
            Moveable = false;
            Selectable = false;
            Resizable = false;
        }

        /// <summary>
        /// Reads an array of doubles from the binary data. Six ints come first, and only the third,
        /// elementCount, is used: it gives the number of doubles that follow. On any exception the
        /// method logs and returns an empty list, leaving index wherever reading stopped, so later
        /// reads from the same buffer continue from that position.
        /// </summary>
        static protected List<double> createPointList(byte[] data, ref int index)
        {
            try
            {
                List<double> retL = new List<double>();
                int elementSize = getInt(data, ref index);
                int count = getInt(data, ref index);
                int elementCount = getInt(data, ref index);
                int minSize = getInt(data, ref index);
                int maxSize = getInt(data, ref index);
                int reserved = getInt(data, ref index);
                for (int i = 0; i < elementCount; i++)
                {
                    double d = getDouble(data, ref index);
                    retL.Add(d);
                }

                return retL;
            }
            catch (System.Exception e)
            {
                SharedTools.Log("SignaLineGraphic createPointList failed: " + e.Message);
                return new List<double>();
            }
        }

        /// <summary>
        /// Creates a new signal line. The connection to other GraphicObjects is done by
        /// changing the connection-points of these GraphicObjects to 'private'. They will stick
        /// to this signal line until removeFromParent() is called (or start and end are changed in
        /// the ways described in the methods).
        /// </summary>
        /// <param name="start">the start of the signal line</param>
        /// <param name="end">the end of the signal line</param>
        internal SignalLineGraphic(SignalLinePointGraphic start, SignalLinePointGraphic end, DSD dsd)
            : base(0.0, 0.0, 0.0, 0.0, dsd)
        {
            // A new line always starts with exactly two points, start first, and no connectors.
            points = new List<SignalLinePointGraphic>();
            points.Add(start);
            points.Add(end);
            connectors = new List<SignalLinePointGraphic>();
            this.start = start;
            this.end = end;
            // Dsd and both points' SignalLine links are set before UpdateBounds. UpdateBounds
            // reads Dsd to convert every point into viewport coordinates and replaces the zero
            // rectangle given to the base with the points' bounding box.
            this.Dsd = dsd;
            // Both endpoints point back to this line; deletePoint and deleteSignalLine clear this
            // link again.
            end.SignalLine = start.SignalLine = this;
            UpdateBounds();
            // The line is not movable, selectable or resizable as a plain object. Selection
            // happens through the path hit test in LeftMouseDown instead.
            Moveable = false;
            Selectable = false;
            Resizable = false;
        }
        #endregion

        #region Clone
        /// <summary>
        /// CloneDic is shared across one clone operation. An object that was already cloned is
        /// reused rather than copied again, so points and subobjects shared with other objects each
        /// map to a single copy.
        /// </summary>
        protected override internal GraphicObject Clone(bool cloneAll)
        {
            try
            {
                // Returns the clone already made for this line in the current operation, if any.
                if (CloneDic.ContainsKey(this) && CloneDic[this] != null) return CloneDic[this];

                SignalLineGraphic newSLG = new SignalLineGraphic();
                newSLG.Dsd = this.Dsd;
                newSLG.Resizable = this.Resizable;
                newSLG.Moveable = this.Moveable;
                newSLG.Selectable = this.Selectable;
                // Starts with an empty subobject list, so the loop below adds only clones and
                // never the original's children.
                newSLG.subObjects.Clear();

                GraphicObject newSubObj;
                foreach (GraphicObject subObj in Subobjects)
                {
                    if (CloneDic.ContainsKey(subObj))
                        newSLG.addSubObject(CloneDic[subObj]);
                    else
                    {
                        // Subobjects not yet cloned are cloned with the same cloneAll flag.
                        newSubObj = subObj.Clone(cloneAll);
                        newSLG.addSubObject(newSubObj);
                    }
                }

                // Points are copied in order, so every stored point number stays valid in the
                // clone. Each point clone's SignalLine is redirected to the new line.
                foreach (SignalLinePointGraphic slpg in points)
                {
                    GraphicObject item = slpg;
                    if (CloneDic.ContainsKey(item))
                    {
                        newSLG.points.Add(CloneDic[item] as SignalLinePointGraphic);
                        (CloneDic[item] as SignalLinePointGraphic).SignalLine = newSLG;
                    }
                    else
                    {
                        newSubObj = item.Clone(cloneAll);
                        (newSubObj as SignalLinePointGraphic).SignalLine = newSLG;
                        newSLG.points.Add(newSubObj as SignalLinePointGraphic);
                    }
                }

                // Connector clones are re-attached to the new line through SetConnectionParentLine
                // instead of SignalLine.
                foreach (SignalLinePointGraphic slpg in connectors)
                {
                    GraphicObject item = slpg;
                    if (CloneDic.ContainsKey(item))
                    {
                        newSLG.connectors.Add(CloneDic[item] as SignalLinePointGraphic);
                        (CloneDic[item] as SignalLinePointGraphic).SetConnectionParentLine(newSLG);
                    }
                    else
                    {
                        newSubObj = item.Clone(cloneAll);
                        (newSubObj as SignalLinePointGraphic).SetConnectionParentLine(newSLG);
                        newSLG.connectors.Add(newSubObj as SignalLinePointGraphic);
                    }
                }

                // start and end are looked up rather than cloned again. They must already be keys
                // of CloneDic, or the indexer throws a KeyNotFoundException.
                newSLG.start = CloneDic[this.start] as SignalLinePointGraphic;
                newSLG.end = CloneDic[this.end] as SignalLinePointGraphic;

                // Settings are copied into fields directly, bypassing the arrow property setters,
                // so no UpdateBounds runs on the half-built clone.
                newSLG.showDescription = this.showDescription;
                newSLG.showAdditonalDescription = this.showAdditonalDescription;
                newSLG.descriptionPointNo = this.descriptionPointNo;
                newSLG.descriptionRelPos = this.descriptionRelPos;
                newSLG.showEndArrow = this.showEndArrow;
                newSLG.showStartArrow = this.showStartArrow;
                newSLG.startArrowPointNo = this.startArrowPointNo;
                newSLG.startArrowRelPos = this.startArrowRelPos;
                newSLG.endArrowPointNo = this.endArrowPointNo;
                newSLG.endArrowRelPos = this.endArrowRelPos;
                newSLG.color = this.color;
                newSLG.LineStyle = this.LineStyle;

                // Re-links the description and arrow caches to the cloned subobjects.
                newSLG.findSubObjects();

                // The line is registered only now, after its parts. An existing key with a null
                // value, which the check at the top ignores, is overwritten.
                if (CloneDic.ContainsKey(this))
                    CloneDic[this] = newSLG;
                else
                    CloneDic.Add(this, newSLG);

                return newSLG;

            }
            catch (System.Exception)
            {
                throw;
            }
        }
        #endregion

        #region Save/Load
        /// <summary>
        /// Parses this line's part of a token stream into an ObjectSkeleton after the base fields.
        /// The names must appear in exactly this order, each followed by its value. A wrong name, a
        /// missing token or an unparsable number makes the whole result null, and index is still
        /// left after the last token consumed.
        /// </summary>
        protected override internal ObjectSkeleton fillSkeletonFromRead(string objectString, out int id, out int index)
        {
            MatchCollection matchC = regGetToken.Matches(objectString);
            ObjectSkeleton retSL = base.fillSkeletonFromRead(objectString, out id, out index);
            int posBool;
            double posDouble;
            long posLong;

            // Integer flags act as booleans: any nonzero value means true, so 2 gives true and 0
            // gives false.
            string token = getToken(index++, matchC);
            switch (token)
            {
                case "arrowAtStartP":
                    token = getToken(index++, matchC);
                    if (token == null) return null;
                    if (!int.TryParse(token, out posBool))
                        return null;
                    retSL.arrowAtStartP = (posBool != 0);
                    break;
                default:
                    return null;
            }

            token = getToken(index++, matchC);
            switch (token)
            {
                case "arrowAtStartPointNo":
                    token = getToken(index++, matchC);
                    if (token == null) return null;
                    if (!int.TryParse(token, out posBool))
                        return null;
                    retSL.arrowAtStartPointNo = posBool;
                    break;
                default:
                    return null;
            }

            token = getToken(index++, matchC);
            switch (token)
            {
                case "arrowAtStartRelPos":
                    token = getToken(index++, matchC);
                    if (token == null) return null;
                    // Doubles are parsed with the invariant culture, so the result does not depend
                    // on the machine's regional settings.
                    if (!double.TryParse(token, NumberStyles.Any, CultureInfo.InvariantCulture, out posDouble))
                        return null;
                    retSL.arrowAtStartRelPos = posDouble;
                    break;
                default:
                    return null;
            }

            token = getToken(index++, matchC);
            switch (token)
            {
                case "arrowAtEndP":
                    token = getToken(index++, matchC);
                    if (token == null) return null;
                    if (!int.TryParse(token, out posBool))
                        return null;
                    retSL.arrowAtEndP = (posBool != 0);
                    break;
                default:
                    return null;
            }

            token = getToken(index++, matchC);
            switch (token)
            {
                case "arrowAtEndPointNo":
                    token = getToken(index++, matchC);
                    if (token == null) return null;
                    if (!int.TryParse(token, out posBool))
                        return null;
                    retSL.arrowAtEndPointNo = posBool;
                    break;
                default:
                    return null;
            }

            token = getToken(index++, matchC);
            switch (token)
            {
                case "arrowAtEndRelPos":
                    token = getToken(index++, matchC);
                    if (token == null) return null;
                    if (!double.TryParse(token, NumberStyles.Any, CultureInfo.InvariantCulture, out posDouble))
                        return null;
                    retSL.arrowAtEndRelPos = posDouble;
                    break;
                default:
                    return null;
            }

            token = getToken(index++, matchC);
            switch (token)
            {
                case "showDescriptionP":
                    token = getToken(index++, matchC);
                    if (token == null) return null;
                    if (!int.TryParse(token, out posBool))
                        return null;
                    // One stored flag drives both the description and the additional description.
                    retSL.showDescriptionP = retSL.showAdditonalDescriptionP = (posBool != 0);
                    break;
                default:
                    return null;
            }

            token = getToken(index++, matchC);
            switch (token)
            {
                case "descriptionPointNo":
                    token = getToken(index++, matchC);
                    if (token == null) return null;
                    if (!int.TryParse(token, out posBool))
                        return null;
                    retSL.descriptionPointNo = posBool;
                    break;
                default:
                    return null;
            }


            token = getToken(index++, matchC);
            switch (token)
            {
                case "descriptionRelPos":
                    token = getToken(index++, matchC);
                    if (token == null) return null;
                    if (!double.TryParse(token, NumberStyles.Any, CultureInfo.InvariantCulture, out posDouble))
                        return null;
                    retSL.descriptionRelPos = posDouble;
                    break;
                default:
                    return null;
            }

            token = getToken(index++, matchC);
            switch (token)
            {
                case "connection1":
                    token = getToken(index++, matchC);
                    if (token == null) return null;
                    if (!int.TryParse(token, out posBool))
                        return null;
                    retSL.connection1 = posBool;
                    break;
                default:
                    return null;
            }

            token = getToken(index++, matchC);
            switch (token)
            {
                case "connection2":
                    token = getToken(index++, matchC);
                    if (token == null) return null;
                    if (!int.TryParse(token, out posBool))
                        return null;
                    retSL.connection2 = posBool;
                    break;
                default:
                    return null;
            }

            token = getToken(index++, matchC);
            switch (token)
            {
                // A nonzero value announces that a point array follows the colour token; zero
                // leaves isLine false, and no array tokens are read.
                case "pointList":
                    token = getToken(index++, matchC);
                    if (token == null) return null;
                    if (!int.TryParse(token, out posBool))
                        return null;
                    if (posBool != 0) retSL.isLine = true;
                    break;
                default:
                    return null;
            }

            token = getToken(index++, matchC);
            switch (token)
            {
                case "color":
                    token = getToken(index++, matchC);
                    if (token == null) return null;
                    // The colour is kept as the raw number here, whereas readFromFile swaps its
                    // red and blue bytes.
                    if (!long.TryParse(token, out posLong))
                        return null;
                    retSL.color = posLong;
                    break;
                default:
                    return null;
            }

            // Optional point array: pointListArray, then an optional size check (numOfEntries N,
            // objSize S, total L, requiring N*S == L, so 3 entries of 8 bytes need 24), then the
            // data token.
            if (retSL.isLine)
            {
                long numOfEntries = 0;
                long objSize = 0;

                token = getToken(index++, matchC);
                if (token == "pointListArray")
                {
                    //number of elements in the array
                    token = getToken(index++, matchC);
                    // If the token after pointListArray is not numOfEntries, the size check is
                    // skipped and the next token is taken as the data.
                    if (token == "numOfEntries" && (token = getToken(index++, matchC)) != null)
                    {
                        if (!long.TryParse(token, out numOfEntries)) return null;

                        //verify Data
                        token = getToken(index++, matchC);
                        if (token != "objSize") return null;
                        token = getToken(index++, matchC);
                        if (token == null) return null;
                        if (!long.TryParse(token, out objSize)) return null;
                        long size = numOfEntries * objSize;

                        token = getToken(index++, matchC);
                        if (token == null) return null;
                        long comlen;
                        if (!long.TryParse(token, out comlen)) return null;

                        if (size != comlen)
                        {
                            return null;
                        }
                    }

                    token = getToken(index++, matchC);
                    if (token != null)
                    {
                        try
                        {
                            // Every 8 bytes become one double through BitConverter, in the
                            // machine's byte order. A byte count that is not a multiple of 8 makes
                            // the last conversion throw, which returns null. A missing data token
                            // leaves pointList empty.
                            byte[] d1 = StringToByteArray(token);
                            for (int i = 0; i < d1.Length; i += 8)
                            {
                                retSL.pointList.Add(BitConverter.ToDouble(d1, i));
                            }
                        }
                        catch { return null; }
                    }
                }
            }

            return retSL;
        }

        /// <summary>
        /// Binary counterpart of the token parser: it reads the same fields in the same order,
        /// without names or checks. A layout mismatch therefore shows only as wrong values or as an
        /// exception from the readers, which is rethrown.
        /// </summary>
        protected override internal ObjectSkeleton fillSkeletonFromRead(byte[] data, out int id, ref int index)
        {
            try
            {
                ObjectSkeleton retSL = base.fillSkeletonFromRead(data, out id, ref index);

                // Skips four bytes that precede the line's own fields; they are not interpreted.
                index += 4;
                retSL.arrowAtStartP = getBool(data, ref index);
                retSL.arrowAtStartPointNo = getInt(data, ref index);
                retSL.arrowAtStartRelPos = getDouble(data, ref index);
                retSL.arrowAtEndP = getBool(data, ref index);
                retSL.arrowAtEndPointNo = getInt(data, ref index);
                retSL.arrowAtEndRelPos = getDouble(data, ref index);
                // One stored flag sets both description flags, as in the token parser.
                retSL.showDescriptionP = retSL.showAdditonalDescriptionP = getBool(data, ref index);
                retSL.descriptionPointNo = getInt(data, ref index);
                retSL.descriptionRelPos = getDouble(data, ref index);
                retSL.connection1 = getInt(data, ref index);
                retSL.connection2 = getInt(data, ref index);
                // The colour is stored raw, as in the token parser.
                retSL.color = getInt(data, ref index);
                // A nonzero subsCount means a point array follows. When hasSubs is set, the
                // subobject block is read before it, matching the layout.
                int subsCount = getInt(data, ref index);
                if (retSL.hasSubs) retSL.subs = createSubsBinary(data, ref index);

                if (subsCount != 0) //point number array of double (refering to a point in selection)
                    retSL.pointList = createPointList(data, ref index);

                return retSL;
            }
            catch (System.Exception)
            {
                throw;
            }

        }
        /// <summary>
        /// Reads the settings straight into this object instead of into a skeleton. The point
        /// numbers are not resolved to points here; they are stored under this object's id in
        /// dsdTop.IdPointMap. Failures are logged and rethrown.
        /// </summary>
        protected override internal bool readFromFile(byte[] data, out int id, ref int index, out bool hasSubObjects
           , DSD dsdTop)
        {
            id = -1;
            hasSubObjects = false;

            try
            {
                // The base reader fills id and hasSubObjects, which the rest of the method depends
                // on.
                base.readFromFile(data, out id, ref index, out hasSubObjects, dsdTop);
                // The dash style comes from the attribute flags stored for this id, tested in a
                // fixed priority. If several flags are set, Dot wins over Dash, which wins over
                // DashDot; with none of them set the line is Solid.
                int sel = dsdTop.IdAttributeMap[id];
                if (Flags.isFlagSet(2048L, sel))
                    LineStyle = DashStyle.Dot;
                else if (Flags.isFlagSet(1024L, sel))
                    LineStyle = DashStyle.Dash;
                else if (Flags.isFlagSet(4096L, sel))
                    LineStyle = DashStyle.DashDot;
                else
                    LineStyle = DashStyle.Solid;
                // Skips the same four leading bytes as the skeleton reader.
                index += 4;
                // Fields are written directly, not through ShowStartArrow or ShowEndArrow, so no
                // arrows are built while loading.
                showStartArrow = getBool(data, ref index);
                startArrowPointNo = getInt(data, ref index);
                startArrowRelPos = getDouble(data, ref index);
                showEndArrow = getBool(data, ref index);
                endArrowPointNo = getInt(data, ref index);
                endArrowRelPos = getDouble(data, ref index);
                showDescription = showAdditonalDescription = getBool(data, ref index);
                descriptionPointNo = getInt(data, ref index);
                descriptionRelPos = getDouble(data, ref index);
                int conn1 = getInt(data, ref index);
                int conn2 = getInt(data, ref index);
                int colorInt = getInt(data, ref index);
                // Moves the low byte up to bits 16 to 23 and those bits down to the low byte,
                // keeps the middle byte and forces alpha to 255. For example, 0x0000FF becomes
                // 0xFFFF0000 (opaque red) and 0xFF0000 becomes 0xFF0000FF (opaque blue).
                int colorLong = (int)((colorInt << 16) | (colorInt & 0xff00) | (colorInt >> 16) | 0xff000000);
                color = Color.FromArgb(colorLong);
                int subsCount = getInt(data, ref index);
                // Subobjects are read before the point array, matching the layout.
                if (hasSubObjects)
                {
                    createSubsBinary(data, id, ref index, dsdTop);
                }

                if (subsCount != 0) //point number array of double (refering to a point in selection)
                {
                    // Stored under this object's id in the diagram's point map; nothing in this
                    // method turns the numbers into points.
                    List<double> _pointArray = createPointList(data, ref index);
                    dsdTop.IdPointMap.Add(id, _pointArray);
                }
                return true;
            }
            catch (System.Exception ex)
            {
                SharedTools.Log("SignalLineGraphic readFromFile binary failed: " + ex.Message);
                throw;
            }
        }
        /// <summary>
        /// Token-text counterpart of the binary reader. It restarts index at 0, lets the base class
        /// consume its tokens, then expects the same named fields in the same order as the skeleton
        /// parser. A wrong name, a missing token or an unparsable value returns false, with the
        /// fields read so far already applied. Exceptions are logged and rethrown.
        /// </summary>
        protected override internal bool readFromFile(string objectString, out int id,
            ref int index, DSD dsdTop)
        {
            id = -1;
            index = 0;

            try
            {
                MatchCollection matchC = regGetToken.Matches(objectString);
                // A string without any tokens fails before the base class is asked.
                if (matchC == null || matchC.Count == 0) return false;
                bool createPointArray = false;
                int posBool;
                double posDouble;

                if (!base.readFromFile(objectString, out id, ref index, dsdTop))
                    return false;
                // Same flag priority as the binary reader: Dot, then Dash, then DashDot, otherwise
                // Solid.
                long sel = dsdTop.IdAttributeMap[id];
                if (Flags.isFlagSet(2048L, sel))
                    LineStyle = DashStyle.Dot;
                else if (Flags.isFlagSet(1024L, sel))
                    LineStyle = DashStyle.Dash;
                else if (Flags.isFlagSet(4096L, sel))
                    LineStyle = DashStyle.DashDot;
                else
                    LineStyle = DashStyle.Solid;

                string token = getToken(index++, matchC);
                switch (token)
                {
                    case "arrowAtStartP":
                        token = getToken(index++, matchC);
                        if (token == null) return false;
                        if (!int.TryParse(token, out posBool))
                            return false;
                        showStartArrow = (posBool != 0);
                        break;
                    default:
                        return false;
                }
                token = getToken(index++, matchC);
                switch (token)
                {
                    case "arrowAtStartPointNo":
                        token = getToken(index++, matchC);
                        if (token == null) return false;
                        if (!int.TryParse(token, out posBool))
                            return false;
                        startArrowPointNo = posBool;
                        break;
                    default:
                        return false;
                }
                token = getToken(index++, matchC);
                switch (token)
                {
                    case "arrowAtStartRelPos":
                        token = getToken(index++, matchC);
                        if (token == null) return false;
                        if (!double.TryParse(token, NumberStyles.Any, CultureInfo.InvariantCulture, out posDouble))
                            return false;
                        startArrowRelPos = posDouble;
                        break;
                    default:
                        return false;
                }
                token = getToken(index++, matchC);
                switch (token)
                {
                    case "arrowAtEndP":
                        token = getToken(index++, matchC);
                        if (token == null) return false;
                        if (!int.TryParse(token, out posBool))
                            return false;
                        showEndArrow = (posBool != 0);
                        break;
                    default:
                        return false;
                }
                token = getToken(index++, matchC);
                switch (token)
                {
                    case "arrowAtEndPointNo":
                        token = getToken(index++, matchC);
                        if (token == null) return false;
                        if (!int.TryParse(token, out posBool))
                            return false;
                        endArrowPointNo = posBool;
                        break;
                    default:
                        return false;
                }
                token = getToken(index++, matchC);
                switch (token)
                {
                    case "arrowAtEndRelPos":
                        token = getToken(index++, matchC);
                        if (token == null) return false;
                        if (!double.TryParse(token, NumberStyles.Any, CultureInfo.InvariantCulture, out posDouble))
                            return false;
                        endArrowRelPos = posDouble;
                        break;
                    default:
                        return false;
                }
                token = getToken(index++, matchC);
                switch (token)
                {
                    case "showDescriptionP":
                        token = getToken(index++, matchC);
                        if (token == null) return false;
                        if (!int.TryParse(token, out posBool))
                            return false;
                        // Both description flags share the stored value.
                        showDescription = showAdditonalDescription = (posBool != 0);
                        break;
                    default:
                        return false;
                }
                token = getToken(index++, matchC);
                switch (token)
                {
                    case "descriptionPointNo":
                        token = getToken(index++, matchC);
                        if (token == null) return false;
                        if (!int.TryParse(token, out posBool))
                            return false;
                        descriptionPointNo = posBool;
                        break;
                    default:
                        return false;
                }
                token = getToken(index++, matchC);
                switch (token)
                {
                    case "descriptionRelPos":
                        token = getToken(index++, matchC);
                        if (token == null) return false;
                        if (!double.TryParse(token, NumberStyles.Any, CultureInfo.InvariantCulture, out posDouble))
                            return false;
                        descriptionRelPos = posDouble;
                        break;
                    default:
                        return false;
                }
                token = getToken(index++, matchC);
                switch (token)
                {
                    case "connection1":
                        token = getToken(index++, matchC);
                        if (token == null) return false;
                        if (!int.TryParse(token, out posBool))
                            return false;
                        break;
                    default:
                        return false;
                }
                token = getToken(index++, matchC);
                switch (token)
                {
                    case "connection2":
                        token = getToken(index++, matchC);
                        if (token == null) return false;
                        if (!int.TryParse(token, out posBool))
                            return false;
                        break;
                    default:
                        return false;
                }
                token = getToken(index++, matchC);
                switch (token)
                {
                    case "pointList":
                        token = getToken(index++, matchC);
                        if (token == null) return false;
                        if (!int.TryParse(token, out posBool))
                            return false;
                        if (posBool != 0)
                            createPointArray = true;
                        break;
                    default:
                        return false;
                }
                token = getToken(index++, matchC);
                switch (token)
                {
                    case "color":
                        token = getToken(index++, matchC);
                        if (token == null) return false;
                        int posInt;
                        if (!int.TryParse(token, out posInt))
                            return false;
                        // Same red and blue swap as the binary reader, so 255 becomes opaque red.
                        int colorInt = (int)((posInt << 16) | (posInt & 0xff00) | (posInt >> 16) | 0xff000000);
                        color = Color.FromArgb(colorInt);
                        break;
                    default:
                        return false;
                }
                
                // The array is read only when the pointList token was nonzero. Otherwise no entry
                // is made in IdPointMap.
                if (createPointArray)
                {
                    long numOfEntries = 0;
                    long objSize = 0;

                    token = getToken(index++, matchC);
                    if (token == "pointListArray")
                    {
                        //number of elements in the array
                        token = getToken(index++, matchC);
                        if (token == "numOfEntries" && (token = getToken(index++, matchC)) != null)
                        {
                            if (!long.TryParse(token, out numOfEntries)) return false;

                            //verify Data
                            token = getToken(index++, matchC);
                            if (token != "objSize") return false;
                            token = getToken(index++, matchC);
                            if (token == null) return false;
                            if (!long.TryParse(token, out objSize)) return false;
                            long size = numOfEntries * objSize;

                            token = getToken(index++, matchC);
                            if (token == null) return false;
                            long comlen;
                            if (!long.TryParse(token, out comlen)) return false;
                            if (size != comlen)
                            {
                                return false;
                            }
                        }

                        token = getToken(index++, matchC);
                        if (token != null)
                        {
                            try
                            {
                                // A second array for the same id counts as an error: the throw is
                                // caught just below and the method returns false.
                                if (dsdTop.IdPointMap.ContainsKey(id)) throw new Exception("id " + id + " is already in PointMap.");
                                dsdTop.IdPointMap.Add(id, new List<double>());
                                // Each 8 bytes become one double, appended in order. A byte count
                                // that is not a multiple of 8 ends in an exception, which also
                                // gives false.
                                byte[] d1 = StringToByteArray(token);
                                for (int i = 0; i < d1.Length; i += 8)
                                {
                                    dsdTop.IdPointMap[id].Add(BitConverter.ToDouble(d1, i));
                                }
                            }
                            catch { return false; }
                        }
                    }
                }
                return true;
            }
            catch (System.Exception ex)
            {
                SharedTools.Log("SignalLineGraphic readFromFile plain failed:" + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Builds a standalone signal-line element with the base attributes plus every setting as
        /// an attribute, then adds each subobject's XML as a child. Only the number of points is
        /// written, as point-count, not the points themselves. The id comes from Dsd.ObjectIdMap,
        /// so the line must be registered there. Failures are logged and rethrown.
        /// </summary>
        protected override internal XmlElement createXML()
        {
            try
            {
                // A fresh XmlDocument is made per call, so the returned element belongs to it.
                // Callers import it, as this method does with its children.
                XmlDocument doc = new XmlDocument();
                createBaseXML(doc, "signal-line");
                XmlElement objectIDElement = doc.DocumentElement;
                XmlAttribute attr;
                attr = doc.CreateAttribute("id");
                attr.Value = this.Dsd.ObjectIdMap[this].ToString();
                objectIDElement.SetAttributeNode(attr);
                attr = doc.CreateAttribute("show-description");
                attr.Value = showDescription.ToString();
                objectIDElement.SetAttributeNode(attr);
                attr = doc.CreateAttribute("show-additional-description");
                attr.Value = showAdditonalDescription.ToString();
                objectIDElement.SetAttributeNode(attr);
                attr = doc.CreateAttribute("description-rel-pos");
                // Doubles are written with the current culture. parseXmlDouble accepts a decimal
                // comma as well as a point when reading them back.
                attr.Value = this.descriptionRelPos.ToString();
                objectIDElement.SetAttributeNode(attr);
                attr = doc.CreateAttribute("description-point");
                attr.Value = this.descriptionPointNo.ToString();
                objectIDElement.SetAttributeNode(attr);
                attr = doc.CreateAttribute("show-start-arrow");
                attr.Value = this.showStartArrow.ToString();
                objectIDElement.SetAttributeNode(attr);
                attr = doc.CreateAttribute("start-arrow-rel-pos");
                attr.Value = this.startArrowRelPos.ToString();
                objectIDElement.SetAttributeNode(attr);
                attr = doc.CreateAttribute("start-arrow-point");
                attr.Value = this.startArrowPointNo.ToString();
                objectIDElement.SetAttributeNode(attr);
                attr = doc.CreateAttribute("show-end-arrow");
                attr.Value = showEndArrow.ToString();
                objectIDElement.SetAttributeNode(attr);
                attr = doc.CreateAttribute("end-arrow-rel-pos");
                attr.Value = this.endArrowRelPos.ToString();
                objectIDElement.SetAttributeNode(attr);
                attr = doc.CreateAttribute("end-arrow-point");
                attr.Value = this.endArrowPointNo.ToString();
                objectIDElement.SetAttributeNode(attr);
                attr = doc.CreateAttribute("color");
                // ToArgb gives a signed int (opaque red is -65536), which createFromXML passes
                // straight back to Color.FromArgb.
                attr.Value = this.color.ToArgb().ToString();
                objectIDElement.SetAttributeNode(attr);
                attr = doc.CreateAttribute("dash-style");
                // Written as the enum name, such as Dash, which Enum.Parse reads back.
                attr.Value = this.LineStyle.ToString();
                objectIDElement.SetAttributeNode(attr);
                attr = doc.CreateAttribute("point-count");
                attr.Value = this.points.Count.ToString();
                objectIDElement.SetAttributeNode(attr);
                // Each subobject writes its own element in another document, so it is imported
                // before being appended.
                foreach (GraphicObject gpo in subObjects)
                {
                    XmlNode node = gpo.createXML();
                    XmlElement elem = doc.ImportNode(node, true) as XmlElement;
                    objectIDElement.AppendChild(elem);
                }
                return doc.DocumentElement;
            }
            catch (System.Exception ex)
            {
                SharedTools.Log("SignalLineGraphic createXML failed:" + ex.Message);
                throw;
            }
        }
        /// <summary>
        /// Turns a decimal comma into a point before parsing with the invariant culture, so "0,5"
        /// and "0.5" both give 0.5.
        /// </summary>
        private static double parseXmlDouble(string s)
        {
            return Double.Parse(s.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads the attributes written by createXML. All of them except
        /// show-additional-description are required: a missing one yields an empty string, its
        /// parse throws, and the method logs and returns false. Values parsed before a failure stay
        /// applied.
        /// </summary>
        protected override internal bool createFromXML(XmlElement element, DSD dsdTop)
        {
            try
            {
                if (!base.createFromXML(element, dsdTop)) return false;
                string str = null;
                str = element.GetAttribute("color");
                color = Color.FromArgb(Int32.Parse(str));
                str = element.GetAttribute("description-rel-pos");
                descriptionRelPos = parseXmlDouble(str);
                str = element.GetAttribute("description-point");
                descriptionPointNo = Int32.Parse(str);
                str = element.GetAttribute("show-description");
                showDescription = Boolean.Parse(str);
                // Elements without this attribute take the value of show-description.
                if (element.HasAttribute("show-additional-description"))
                {
                    str = element.GetAttribute("show-additional-description");
                    showAdditonalDescription = Boolean.Parse(str);
                }
                else
                    showAdditonalDescription = showDescription;
                str = element.GetAttribute("start-arrow-rel-pos");
                startArrowRelPos = parseXmlDouble(str);
                str = element.GetAttribute("start-arrow-point");
                startArrowPointNo = Int32.Parse(str);
                str = element.GetAttribute("show-start-arrow");
                showStartArrow = Boolean.Parse(str);
                str = element.GetAttribute("end-arrow-point");
                endArrowPointNo = Int32.Parse(str);
                str = element.GetAttribute("end-arrow-rel-pos");
                endArrowRelPos = parseXmlDouble(str);
                str = element.GetAttribute("show-end-arrow");
                showEndArrow = Boolean.Parse(str);
                str = element.GetAttribute("dash-style");
                LineStyle = (DashStyle)Enum.Parse(typeof(DashStyle), str);
                str = element.GetAttribute("id");
                int id = Int32.Parse(str);
                // Registers this line under its saved id in the diagram's object map.
                dsdTop.IdObjectMap.Add(id, this);
                str = element.GetAttribute("point-count");
                int numberPoints = Int32.Parse(str);
                // Adds point-count new point objects; this method sets none of their data.
                for (int i = 0; i < numberPoints; i++)
                    points.Add(new SignalLinePointGraphic());

                // Each child element becomes an object and is added as a subobject. A description
                // text box and the arrows are also cached by exact type, and any arrow that is not
                // a start arrow is taken as the end arrow.
                foreach (XmlElement elem in element.ChildNodes)
                {
                    GraphicObject gpo = readXML(elem, dsdTop);
                    addSubObject(gpo);
                    if (gpo.GetType() == typeof(TextboxGraphic))
                    {
                        TextboxGraphic tbg = gpo as TextboxGraphic;
                        if (tbg.IsSignalLineDescription) description = tbg;
                    }
                    if (gpo.GetType() == typeof(SignalLineArrowGraphic))
                    {
                        SignalLineArrowGraphic slag = gpo as SignalLineArrowGraphic;
                        if (slag.IsStartArrow) startArrow = slag;
                        else endArrow = slag;
                    }
                }
                return true;
            }
            catch (System.Exception ex)
            {
                SharedTools.Log("SignalLineGraphic createFromXML failed: " + ex.Message);
                // Unlike the other readers, this one reports failure by its return value and does
                // not rethrow.
                return false;
            }
        }
        #endregion

        #region Point manipulation
        /// <summary>
        /// This method is used when drawing a signal line
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        private bool completed = false;
        /// <summary>
        /// Set once the user has finished drawing the line.
        /// </summary>
        internal bool Completed
        {
            get { return completed; }
            set { completed = value; }
        }

        /// <summary>
        /// A line is drawn from its points' coordinates, so its own origin is put back to 0,0.
        /// </summary>
        internal void normalizePosition()
        {
            x = 0.0;
            y = 0.0;
        }

        /// <summary>
        /// Adds a point at the end, makes it the new end and links it to this line, then refreshes
        /// every line in the diagram, because a changed end can move connectors and arrows. A
        /// DsdException from that refresh only shows a message, and the append still returns true.
        /// Any other exception is logged and gives false.
        /// </summary>
        internal bool appendPoint(SignalLinePointGraphic point)
        {
            try
            {
                this.end = point;
                // While the end arrow is hidden, its index tracks the last point. After a fourth
                // point is appended it is 3, so with weight 0.0 the arrow would appear on the new
                // end once it is shown.
                points.Add(point);
                if (!showEndArrow) //The endarrow has to be updated if the end point is moved and it indicates the end of the signal line
                    endArrowPointNo = points.Count - 1;
                point.SignalLine = this;

                try
                {
                    // All lines are refreshed, not only this one. This runs after the point is
                    // linked, so the new end is included.
                    Dsd.SignalLines.ForEach(slg => slg.UpdateBounds());
                }
                catch (DsdException)
                {
                    MessageBox.Show("The DistanceStepDiagram data structure is corrupted. The current state of work is copied to the clipboard.");
                }
                return true;
            }
            catch (System.Exception ex)
            {
                SharedTools.Log("SignalLineGraphic appendPoint failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// This method is used when drawing a signal line
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        internal bool prependPoint(SignalLinePointGraphic point)
        {
            // Inserting at index 0 moves every existing point up by one, so each stored segment
            // index is shifted to stay on the same points.
            try
            {
                this.start = point;
                points.Insert(0, point);
                // A shown start arrow stays on its segment. A hidden one is reset to point 0 with
                // weight 1.0, which is the new start.
                if (showStartArrow)
                    startArrowPointNo += 1;
                else
                {
                    startArrowPointNo = 0;
                    startArrowRelPos = 1.0;
                }
                // The end arrow index always shifts. When the arrow is hidden, weight 0.0 keeps it
                // on the same last point.
                endArrowPointNo += 1;
                if (!showEndArrow)
                    endArrowRelPos = 0.0;
                // Connectors on this line shift with the points.
                foreach (SignalLinePointGraphic slpg in connectors)
                {
                    slpg.ConnectionPointNo += 1;
                }
                point.SignalLine = this;
                try
                {
                    Dsd.SignalLines.ForEach(slg => slg.UpdateBounds());
                }
                catch (DsdException)
                {
                    MessageBox.Show("The DistanceStepDiagram data structure is corrupted. The current state of work is copied to the clipboard.");
                }
                return true;
            }
            catch (System.Exception ex)
            {
                SharedTools.Log("SignalLineGraphic prependPoint failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// This method is used when drawing a signal line
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        internal bool deletePoint(SignalLinePointGraphic point)
        {
            // Only an exact SignalLinePointGraphic is accepted; subclasses and null give false.
            // When the point is the cached end or start, the cache moves to its neighbour. Stored
            // indices are then shifted down and clamped at 0. If fewer than two points remain, the
            // whole line dissolves; otherwise connectors and every line's bounds are refreshed.
            try
            {
                //Error Handling 
                if (point == null || point.GetType() != typeof(SignalLinePointGraphic))
                    return false;

                //Change start or end if the deleted point is one of them
                if (isLastPoint(point))
                    end = point.PreviousPoint;
                else if (isFirstPoint(point))
                    start = point.NextPoint;

                //Adoption of endArrowPointNo
                int pointNo = getPointNo(point);
                // pointNo is taken before removal, so points.Count - 1 is the deleted point's
                // index when it is the last one. With points 0 to 3 and endArrowPointNo 3,
                // deleting point 1 or point 3 gives 2. With endArrowPointNo 2, deleting point 3
                // leaves it unchanged, because segment 1 to 2 survives.
                if (pointNo < endArrowPointNo || (pointNo == endArrowPointNo && pointNo == points.Count - 1))
                    endArrowPointNo -= 1;
                //Adoption of startArrowPointNo
                if (pointNo <= startArrowPointNo)
                {
                    // Deleting point 0 with startArrowPointNo 0 would give -1, which is clamped
                    // back to 0.
                    startArrowPointNo -= 1;
                    if (startArrowPointNo < 0)
                        startArrowPointNo = 0;
                }

                //Adoption of descriptionPointNo
                if (pointNo == descriptionPointNo + 1 && pointNo == points.Count - 1 ||
                    pointNo <= descriptionPointNo)
                {
                    // The description's segment disappears when its second point is the deleted
                    // last point: with 3 points and descriptionPointNo 1, deleting point 2 gives
                    // 0. Any deletion at or before the segment's first point also shifts it down.
                    descriptionPointNo -= 1;
                    if (descriptionPointNo < 0)
                        descriptionPointNo = 0;
                }

                //Adoption of Connectors 
                foreach (SignalLinePointGraphic connector in connectors)
                {
                    // Connectors follow the same rule as the description.
                    if (connector.ConnectionPointNo + 1 == pointNo && pointNo == points.Count - 1 ||
                        pointNo <= connector.ConnectionPointNo)
                    {
                        connector.ConnectionPointNo -= 1;
                        if (connector.ConnectionPointNo < 0)
                            connector.ConnectionPointNo = 0;
                    }
                }
                // The point leaves the list only after all index adjustments, which need the old
                // positions and count.
                points.Remove(point);
                point.removeFromParent();

                // Fewer than two points cannot form a segment. Connectors are detached, any
                // remaining point is unlinked but not removed from its parent here, and the line
                // leaves the diagram's line list and its own parent.
                if (points.Count < 2)
                {
                    connectors.ForEach(delegate (SignalLinePointGraphic con)
                        {
                            con.IsSignalLineConnectionPoint = false;
                            con.ConnectionParentLine = null;
                        });
                    foreach (SignalLinePointGraphic item in points)
                    {
                        item.SignalLine = null;
                    }
                    try
                    {
                        Dsd.SignalLines.Remove(this);
                    }
                    catch (DsdException)
                    {
                        MessageBox.Show("The DistanceStepDiagram data structure is corrupted. The current state of work is copied to the clipboard.");
                    }
                    removeFromParent();
                }
                else
                {
                    // Otherwise connectors update their positions before every line's bounds are
                    // refreshed.
                    foreach (SignalLinePointGraphic item in connectors)
                    {
                        item.UpdateConnectionPosition();
                    }
                    try
                    {
                        Dsd.SignalLines.ForEach(slg => slg.UpdateBounds());
                    }
                    catch (DsdException)
                    {
                        MessageBox.Show("The DistanceStepDiagram data structure is corrupted. The current state of work is copied to the clipboard.");
                    }
                }

                return true;
            }
            catch (System.Exception ex)
            {
                SharedTools.Log("SignalLineGraphic deletePoint failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// This method inserts a new point at position index.
        /// </summary>
        /// <param name="point">the new point</param>
        /// <param name="index">position of new point in list. Position is *before* given index, i.e. point is new points[index]</param>
        /// <returns></returns>
        internal bool insertPoint(SignalLinePointGraphic point, int index)
        {
            try
            {
                // Every stored index at or after the insertion position moves up by one. For
                // example, a start arrow on segment 2 (points 2 and 3) moves to segment 3 when a
                // point is inserted at 2, so it stays on the same two points.
                points.Insert(index, point);
                if (startArrowPointNo >= index)
                    startArrowPointNo++;
                if (endArrowPointNo >= index)
                    endArrowPointNo++;
                foreach (SignalLinePointGraphic connector in connectors)
                {
                    if (connector.ConnectionPointNo >= index)
                        connector.ConnectionPointNo++;
                }

                point.SignalLine = this;
                // After linking, the description's segment and weight are recomputed from its
                // current centre, and the arrows' from their current positions. This also
                // refreshes descriptionPointNo when the description is shown, which the shift
                // above leaves alone. Connectors update next, then every line's bounds.
                setConnectionPoint();
                setArrowPoints();
                setPointListConnectionPoint();

                try
                {
                    Dsd.SignalLines.ForEach(slg => slg.UpdateBounds());
                }
                catch (DsdException) { MessageBox.Show("The DistanceStepDiagram data structure is corrupted. The current state of work is copied to the clipboard."); }
                return true;
            }
            catch (System.Exception ex)
            {
                SharedTools.Log("SignalLineGraphic insertPoint failed: " + ex.Message);
                return false;
            }
        }

        internal bool isFirstPoint(SignalLinePointGraphic point)
        {
            // This is a reference comparison with the cached start, so a different object at the
            // same position is not the first point.
            if (start == point) return true;
            else return false;
        }
        internal bool isLastPoint(SignalLinePointGraphic point)
        {
            if (end == point) return true;
            else return false;
        }

        /// <summary>
        /// Get the GraphicObject the pathpoint is connected to
        /// </summary>
        /// <param name="index">index of the path point, which is to be queried</param>
        /// <returns></returns>
        internal SignalLinePointGraphic getGraphicObject(int index)
        {
            // Out-of-range indices give null rather than throwing. Callers rely on this to detect
            // a missing segment end, such as point i+1 after the last point.
            if (index < 0 || index >= points.Count) return null;
            else return points[index];
        }

        /// <summary>
        /// Takes the given list itself, not a copy, and re-caches start and end from it; p[0]
        /// throws on an empty list. Point links, stored indices and bounds are not updated here.
        /// </summary>
        internal void setPointList(List<SignalLinePointGraphic> p)
        {
            points = p;
            start = p[0];
            end = p[p.Count - 1];
        }

        internal List<SignalLinePointGraphic> getPointList()
        {
            // Returns the live list, so any change the caller makes changes this line.
            return points;
        }

        internal int getPointNo(SignalLinePointGraphic point)
        {
            // IndexOf already yields -1 for an absent point, so both branches return its result
            // unchanged.
            int p = points.IndexOf(point);
            if (p >= 0) return p;
            else return -1;
        }

        /// <summary>
        /// Moves the given coordinates to the nearest point on the signal line and returns
        /// the number of the point preceding that position.
        /// </summary>
        internal void findPointOnPath(ref double x, ref double y, ref int prePointNumber)
        {
            double xmin = -1;
            double ymin = -1;
            // With no points, the arguments are left untouched. All comparisons happen in viewport
            // coordinates, so the caller's x and y must be in that system.
            if (points.Count < 1) return;
            SignalLinePointGraphic one = getGraphicObject(0);
            if (one == null) return;
            xmin = one.X;
            ymin = one.Y;

            Dsd.ToViewportCoordinates(ref xmin, ref ymin, one.Parent);
            // The first point is the initial best candidate, with prePointNumber 0.
            double mindist = distance(x, y, xmin, ymin);

            //Inits nearest point
            double min_x = xmin;
            double min_y = ymin;
            prePointNumber = 0;

            // For each segment, both the projection of the query point onto it and the segment's
            // end point are candidates. The closer one wins and records the segment's first index.
            for (int i = 1; i < points.Count; i++) //running for all points of the line
            {
                one = getGraphicObject(i);
                if (one == null) { break; }
                double two_x = one.X;
                double two_y = one.Y;
                double cx = x;
                double cy = y;
                // The call below receives the segment's first point and its direction, then the
                // query point and the segment direction rotated by 90 degrees. It writes its point
                // to cx and cy.
                Dsd.ToViewportCoordinates(ref two_x, ref two_y, one.Parent);

                // get coordinates for projection
                double cxtemp = intersectionPointByDirection(xmin, ymin, xmin - two_x, ymin - two_y, x, y, ymin - two_y, two_x - xmin, ref cx, ref cy);

                // Each product is at most zero only when cx (or cy) lies between the segment's
                // ends, within 0.001. With ends at 0 and 10, cx = 4 gives -24 (inside) and cx = 12
                // gives 24 (outside). When the call returns -1 and the point is inside this box,
                // the query point is kept as it is and the search stops.
                if (cxtemp == -1 && (xmin - cx) * (two_x - cx) <= 0.001 && (ymin - cy) * (two_y - cy) <= 0.001)
                {
                    min_x = x;
                    min_y = y;
                    prePointNumber = i - 1;
                    break;
                }
                //Calculate dist
                double dist = distance(x, y, cx, cy);

                //if suitable new point found
                if (cxtemp == 1.0 && (xmin - cx) * (two_x - cx) <= 0.001 && (ymin - cy) * (two_y - cy) <= 0.001 && dist < mindist)
                {
                    // A projection counts only when the call returned 1.0, the point lies within
                    // the segment's box, and it is closer than the best so far.
                    min_x = cx;
                    min_y = cy;
                    mindist = dist;
                    prePointNumber = i - 1;
                }

                // watch points themselves
                xmin = two_x;
                ymin = two_y;
                // The segment's end becomes the next segment's start. A nearest vertex i reports
                // prePointNumber i-1, the segment that ends there.
                dist = distance(x, y, two_x, two_y);
                if (dist < mindist)
                {
                    min_x = two_x;
                    min_y = two_y;
                    mindist = dist;
                    prePointNumber = i - 1;
                }
            }
            x = min_x;
            y = min_y;
        }

        /// <summary>
        /// True when the nearest path point lies less than 5 viewport units from (x, y). x and y
        /// are passed by ref but are not changed.
        /// </summary>
        internal bool isOnPathPoint(ref double x, ref double y)
        {
            double p_x = x;
            double p_y = y;
            int pre_point = 0;
            findPointOnPath(ref p_x, ref p_y, ref pre_point);
            if (distance(x, y, p_x, p_y) < 5)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Snaps (x, y) to a horizontal or vertical line through a neighbouring point and returns
        /// whether it did so. x and y are always rewritten, keeping their own values when nothing
        /// snaps. With slope = |dy/dx|, a slope above 10 snaps x and a slope below 0.1 snaps y. A
        /// gap |dx| &lt; 1 snaps x before any division, so the slope is never computed with a zero
        /// divisor.
        /// </summary>
        internal static bool allignPoint(ref double x, ref double y, SignalLinePointGraphic point)
        {
            // Without a point, nothing is changed and false is returned.
            if (point == null) return false;
            SignalLineGraphic parent = null;
            int array_pos = -1;
            if (point.SignalLine != null)
            {
                parent = point.SignalLine;
                array_pos = parent.getPointNo(point);
            }
            bool do_it = false;
            double x_def = x;
            double y_def = y;
            double def = 1;
            // In Move mode, the point's predecessor and successor in its line are the anchors; a
            // point that belongs to no line is not snapped.
            if (point.Dsd.Mode == EditMode.Move)
             {
                if (parent == null) return false;
                int c = parent.points.Count;
                if (array_pos > 0) //if not first
                {
                    SignalLinePointGraphic prev = parent.getGraphicObject(array_pos - 1);
                    if (prev == null){ return false;}
                    double prev_x = prev.X;
                    double prev_y = prev.Y;
                    point.Dsd.ToViewportCoordinates(ref prev_x, ref prev_y, prev.Parent);

                    // Example: with the predecessor at (100, 50) and the cursor at (102, 80), |dx|
                    // = 2 and the slope is 30/2 = 15 > 10, so x snaps to 100. def keeps this slope
                    // for the successor test and stays 1 for the first point.
                    if (Math.Abs(x - prev_x) < 1 || (def = Math.Abs((prev_y - y) / (prev_x - x))) > 10)
                    {
                        x_def = prev_x;
                        do_it = true;

                    }
                    else if (def < 0.1)
                    {
                        y_def = prev_y;
                        do_it = true;

                    }
                }
                if (array_pos + 1 < c) //if not last
                {
                    SignalLinePointGraphic succ = parent.getGraphicObject(array_pos + 1); //Get successor
                    if (succ == null) { return false; } //Must be successor (if exists)
                    double succ_x = succ.X;
                    double succ_y = succ.Y;
                    point.Dsd.ToViewportCoordinates(ref succ_x, ref succ_y, succ.Parent);
                    double def2;

                    // && binds tighter than ||. x snaps to the successor when |dx| < 1, or when
                    // its slope is above 10 and steeper than the predecessor's. y snaps when the
                    // slope is below 0.1 and flatter than the predecessor's. A successor snap
                    // overrides the same coordinate taken from the predecessor.
                    if (Math.Abs(x - succ_x) < 1 || (def2 = Math.Abs((succ_y - y) / (succ_x - x))) > 10 && def2 > def)
                    {
                        x_def = succ_x;
                        do_it = true;
                    }
                    else if (def2 < def && def2 < 0.1)
                    {
                        y_def = succ_y;
                        do_it = true;
                    }
                }
            }   
            else if (point.Dsd.Mode == EditMode.DrawSignalLine)
            {
               // While drawing, the given point itself is the anchor for the cursor position, and
               // its line is not consulted.
               SignalLinePointGraphic prev = point;
                double prev_x = prev.X;
                double prev_y = prev.Y;
                point.Dsd.ToViewportCoordinates(ref prev_x, ref prev_y, prev.Parent);

                if (Math.Abs(x - prev_x) < 1 || (def = Math.Abs((prev_y - y) / (prev_x - x))) > 10)
                {
                    x_def = prev_x;
                    do_it = true;

                }
                else if (def < 0.1)
                {
                    y_def = prev_y;
                    do_it = true;
                }
            }
            x = x_def;
            y = y_def;
            return do_it;
        }

        /// <summary>
        /// Null is ignored. List.Add does not check for duplicates, so the same connector can be
        /// added twice.
        /// </summary>
        internal void addNewConnector(SignalLinePointGraphic connector)
        {
            if (connector == null) return;
            connectors.Add(connector);
        }
        /// <summary>
        /// Removes only the first occurrence; null is ignored.
        /// </summary>
        internal void removeConnector(SignalLinePointGraphic connector)
        {
            if (connector == null) return;
            connectors.Remove(connector);
        }
        #endregion

        #region MouseHandling
        /// <summary>
        /// Offers the click to the subobjects first, in line-local coordinates (x - X, y - Y), and
        /// the first nonzero answer wins. Otherwise, in Select mode, a click within 5 units of the
        /// path selects the line, passes the snapped path point rather than the raw click to
        /// updatePreviewPrimitives, and returns 1. All other cases return 0.
        /// </summary>
        protected override internal int LeftMouseDown(double x, double y)
        {
            int ret = 0;
            double xx = x;
            double yy = y;
            foreach (GraphicObject gpo in Subobjects)
            {
                ret = gpo.LeftMouseDown(x - X, y - Y);
                if (ret != 0) return ret;
            }

            xx = x;
            yy = y;

            switch (Dsd.Mode)
            {
                case EditMode.Select:
                    if (isOnPathPoint(ref xx, ref yy))
                    {
                        Dsd.SelectedObject = this;
                        updatePreviewPrimitives(xx, yy);
                        return 1;
                    }
                    break;
                case EditMode.Move:
                    break;
                default:
                    break;
            }

            return 0;
        }

        /// <summary>
        /// Called when the user double clicks on this GraphicObject. Opens the
        /// configure-dialog for signal lines
        /// </summary>
        /// <param name="x">x-coordinate of mouse pointer when double click occurred</param>
        /// <param name="y">y-coordinate of mouse pointer when double click occurred</param>
        /// <returns></returns>
        protected override internal int MouseDoubleClick(double x, double y)
        {
            int ret = 0;
            // The base handler gets the first chance; a nonzero result ends the handling.
            ret = base.MouseDoubleClick(x, y);
            if (ret != 0) return ret;

            switch (Dsd.Mode)
            {
                case EditMode.Select:
                case EditMode.Move:
                case EditMode.CopyText:
                    // While dragging in Move mode, the double click is left to the base handler.
                    if (Dsd.Mode == EditMode.Move && Dsd.IsDragging)
                    {
                        ret = base.MouseDoubleClick(x, y);
                        return ret;
                    }
                    double xx = x;
                    double yy = y;
                    // The path test snaps xx and yy to the nearest path point. That snapped point
                    // is what connectors and connection points receive, converted into each one's
                    // parent coordinates, and the first nonzero answer wins.
                    if (isOnPathPoint(ref xx, ref yy)) //Point of signalline is clicked
                    {
                        if (connectors != null && connectors.Count != 0)
                        {
                            double x_off, y_off;
                            foreach (SignalLinePointGraphic spg in connectors)
                            {
                                x_off = xx;
                                y_off = yy;
                                parent.calculateCoordinatesForGraphicObject(spg.Parent, ref x_off, ref y_off);
                                ret = spg.MouseDoubleClick(x_off, y_off);
                                if (ret != 0)
                                    return ret;
                            }
                        }
                        if (points != null)
                        {
                            double x_off, y_off;
                            foreach (SignalLinePointGraphic spg in points)
                            {
                                if (spg.IsSignalLineConnectionPoint)
                                {
                                    x_off = xx;
                                    y_off = yy;
                                    parent.calculateCoordinatesForGraphicObject(spg.Parent, ref x_off, ref y_off);
                                    ret = spg.MouseDoubleClick(x_off, y_off);
                                    if (ret != 0)
                                        return ret;
                                }
                            }
                        }
                        // The description works in line-local coordinates, like the subobjects in
                        // LeftMouseDown.
                        if (showDescription && description != null)
                        {
                            ret = description.MouseDoubleClick(x - this.x, y - this.y);
                            if (ret != 0) return ret;
                        }
                        // The line becomes selected before the dialog opens, with its current
                        // settings as the dialog's initial values.
                        Dsd.SelectedObject = this;
                        //Create dialog of signal line
                        SignalLineDialog cfg = new SignalLineDialog(
                            showStartArrow, showEndArrow,
                            showDescription, showAdditonalDescription, color, LineStyle, Dsd.Help);
                        // Only OK applies the dialog, and the undo state is saved first so the
                        // whole change can be undone as one step. Either way, the double click
                        // counts as handled and returns 1.
                        if (cfg.ShowDialog() == DialogResult.OK)
                        {
                            Dsd.SaveUndoState();

                            // Colour and dash style apply at once. The description and arrow
                            // objects are then brought in line with the new flags below.
                            color = cfg.LineColor;
                            LineStyle = cfg.LineStyle;
                            showDescription = cfg.ShowDescription;
                            showAdditonalDescription = cfg.ShowAdditionalDescription;

                            //Handle visibility of description
                            double xa;
                            double row;

                            // A missing description is created centred on the path point nearest
                            // the click, in line-local coordinates. Its top-left corner is half
                            // the default size up and left of that point.
                            if (showDescription)
                            {
                                if (description == null)
                                {
                                    xa = x;
                                    row = y;
                                    int i = 0;

                                    findPointOnPath(ref xa, ref row, ref i);

                                    description = new TextboxGraphic(xa - TextboxGraphic.DefaultSize / 2.0 - this.x, row - TextboxGraphic.DefaultSize / 2.0 - this.y,
                                            TextboxGraphic.DefaultSize, TextboxGraphic.DefaultSize, -1, Dsd);
                                    // Records the segment and weight for the new description from
                                    // its centre, before it is added and flagged so findSubObjects
                                    // and createFromXML recognise it.
                                    setConnectionPoint();
                                    addSubObject(description);
                                    description.IsSignalLineDescription = true;
                                }

                                //See if an additional description text was already added
                                GraphicObject subGPO = description.Subobjects.Find(delegate (GraphicObject sobj)
                                {
                                    if (sobj.GetType() == typeof(TextboxGraphic))
                                    {
                                        TextboxGraphic tg = sobj as TextboxGraphic;
                                        if (tg.IsSignalLineAdditionalDescription) return true;
                                    }
                                    return false;
                                });

                                // The additional text is found among the description's own
                                // children, so it is neither duplicated nor left behind. It is
                                // created as a child of the description, to the right of its
                                // default width, so it moves with the description.
                                if (showAdditonalDescription)
                                {
                                    if (subGPO == null)
                                    {
                                        TextboxGraphic addDescription =
                                            new TextboxGraphic(TextboxGraphic.DefaultSize + 5, TextboxGraphic.DefaultSize / 2.0 - 10, 50, 20, -1, Dsd);
                                        addDescription.IsSignalLineAdditionalDescription = true;
                                        description.addSubObject(addDescription);
                                    }
                                }
                                else
                                { if (subGPO != null) subGPO.removeFromParent(); }
                            }
                            else
                            {
                                // Hiding the description removes the object together with its
                                // children. The stored segment and weight are kept.
                                if (description != null)
                                {
                                    description.removeFromParent();
                                    description = null;
                                }
                            }

                            // The start arrow is built on segment startArrowPointNo at its stored
                            // weight. Both segment ends must exist, so an index at the last point
                            // builds no arrow.
                            showStartArrow = cfg.StartArrow;
                            SignalLinePointGraphic p, q;
                            if (cfg.StartArrow)
                            {
                                if (startArrow == null)
                                {
                                    p = getGraphicObject(startArrowPointNo);
                                    q = getGraphicObject(startArrowPointNo + 1);
                                    if (p != null && q != null)
                                    {
                                        double x1 = p.X;
                                        double x2 = q.X;
                                        double y1 = p.Y;
                                        double y2 = q.Y;
                                        Dsd.ToViewportCoordinates(ref x1, ref y1, p.Parent);
                                        Dsd.ToViewportCoordinates(ref x2, ref y2, q.Parent);

                                        // Weighted point on the segment: weight 0.25 between x1 =
                                        // 0 and x2 = 100 gives 0.25*0 + 0.75*100 = 75.
                                        double signlineMiddleX = startArrowRelPos * x1 + (1 - startArrowRelPos) * x2;
                                        double signlineMiddleY = startArrowRelPos * y1 + (1 - startArrowRelPos) * y2;

                                        double ax, ay, bx, by;
                                        // For the start arrow, calcArrow receives the segment's
                                        // second point, while the end arrow passes the first. Its
                                        // outputs, like the tip, are stored relative to the line
                                        // origin; true marks a start arrow.
                                        calcArrow(x2, y2, signlineMiddleX, signlineMiddleY, SignalLineArrowGraphic.DefaultHeight, SignalLineArrowGraphic.DefaultWidth, out ax, out ay, out bx, out by);

                                        double xmin = Math.Min(Math.Min(signlineMiddleX, x1), x2);
                                        double ymin = Math.Min(Math.Min(signlineMiddleY, y1), y2);

                                        startArrow = new SignalLineArrowGraphic(
                                            signlineMiddleX - this.x, signlineMiddleY - this.y,
                                            ax - this.x, ay - this.y, bx - this.x, by - this.y, true, Dsd);
                                        addSubObject(startArrow);
                                    }
                                }
                            }
                            else
                            {
                                // Turning the arrow off resets its attachment to the default:
                                // point 0 with weight 1.0.
                                if (startArrow != null)
                                {
                                    startArrow.removeFromParent();
                                    startArrow = null;
                                    startArrowPointNo = 0;
                                    startArrowRelPos = 1.0;
                                }
                            }
                            showEndArrow = cfg.EndArrow;
                            if (cfg.EndArrow)
                            {
                                if (endArrow == null)
                                {
                                    // The end arrow's segment ends at endArrowPointNo, so its
                                    // first point is endArrowPointNo - 1.
                                    p = getGraphicObject(endArrowPointNo - 1);
                                    q = getGraphicObject(endArrowPointNo);
                                    if (p != null && q != null)
                                    {
                                        double x1 = p.X;
                                        double x2 = q.X;
                                        double y1 = p.Y;
                                        double y2 = q.Y;
                                        Dsd.ToViewportCoordinates(ref x1, ref y1, p.Parent);
                                        Dsd.ToViewportCoordinates(ref x2, ref y2, q.Parent);

                                        double signlineMiddleX = endArrowRelPos * x1 + (1 - endArrowRelPos) * x2;
                                        double signlineMiddleY = endArrowRelPos * y1 + (1 - endArrowRelPos) * y2;

                                        //Calculate ArrowPoints
                                        double ax, ay, bx, by;
                                        calcArrow(x1, y1, signlineMiddleX, signlineMiddleY, SignalLineArrowGraphic.DefaultHeight, SignalLineArrowGraphic.DefaultWidth, out ax, out ay, out bx, out by);
                                        double xmin = Math.Min(Math.Min(signlineMiddleX, x1), x2);
                                        double ymin = Math.Min(Math.Min(signlineMiddleY, y1), y2);

                                        endArrow = new SignalLineArrowGraphic(
                                            signlineMiddleX - this.x, signlineMiddleY - this.y,
                                            ax - this.x, ay - this.y, bx - this.x, by - this.y, false, Dsd);
                                        addSubObject(endArrow);
                                    }
                                }
                            }
                            else
                            {
                                // Turning the end arrow off resets it to the last point with
                                // weight 0.0.
                                if (endArrow != null)
                                {
                                    subObjects.Remove(endArrow);
                                    endArrow = null;
                                    endArrowPointNo = points.Count - 1;
                                    endArrowRelPos = 0.0;
                                }
                            }
                            // Regenerates the primitives so the new colour and dash style show.
                            Resize();
                        }
                        ret = 1;
                        return ret;
                    }
                    break;
                case EditMode.Resize:
                default:
                    break;
            }
            // Other modes, and clicks that miss the path, fall through to the base handler.
            ret = base.MouseDoubleClick(x, y);
            return ret;
        }

        protected override internal int MouseMove(double x, double y)
        {
            // In Select mode, hovering within 5 units of the path shows the arrow cursor and
            // consumes the move.
            double xx = x;
            double yy = y;
            if (Dsd.Mode == EditMode.Select && isOnPathPoint(ref xx, ref yy))
            {
                Dsd.OnCursorChange(Cursors.Arrow);
                return 1;
            }
            else
                return base.MouseMove(x, y);
        }


        protected override internal int KeyDown(System.Windows.Forms.Keys key,
            bool control, bool shift, bool alt)
        {
            // Delete removes this line only when it is the selected object, then clears the
            // selection and requests a repaint; other keys go to the base handler.
            if (key == Keys.Delete)
            {
                if (Dsd.SelectedObject != null && this == Dsd.SelectedObject)
                {
                    deleteSignalLine();
                    Dsd.SelectedObject = null;
                    Dsd.OnInvalidate();
                    return 1;
                }
            }
            return base.KeyDown(key, control, shift, alt);
        }
        #endregion

        #region Operations
        /// <summary>
        /// Removes the whole line after saving an undo state. Connectors on it are detached. Its
        /// own points leave their parents and the point entry of Dsd.TypeDic, while points flagged
        /// IsSignalConnector stay in place with only their line link cleared. The line then leaves
        /// the type index, the diagram's line list and its parent. Exceptions are logged with their
        /// stack trace and give false.
        /// </summary>
        internal bool deleteSignalLine()
        {
            try
            {
                Dsd.SaveUndoState();
                Dictionary<GraphicObject, bool> removeDic = null;
                if (Dsd.TypeDic.ContainsKey(typeof(SignalLinePointGraphic)))
                    removeDic = Dsd.TypeDic[typeof(SignalLinePointGraphic)];

                connectors.ForEach(delegate (SignalLinePointGraphic con)
                {
                    con.IsSignalLineConnectionPoint = false;
                    con.ConnectionParentLine = null;
                }
                );

                points.ForEach(point =>
                {
                    if (!point.IsSignalConnector)
                    {
                        point.removeFromParent();
                        removeDic.Remove(point);
                    }
                    else
                    {
                        point.SignalLine = null;
                    }
                });
                if (Dsd.TypeDic.ContainsKey(GetType()))
                    Dsd.TypeDic[GetType()].Remove(this);

                try
                {
                    Dsd.SignalLines.Remove(this);
                }
                catch (DsdException) { MessageBox.Show("The DistanceStepDiagram data structure is corrupted. The current state of work is copied to the clipboard."); }
                removeFromParent();
                return true;
            }
            catch (Exception e)
            {
                SharedTools.Log("deleteSignalLine caused an exception: " + e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Determines the point and relative position the description is attached to
        /// </summary>
        internal void setConnectionPoint()
        {
            if (showDescription && description != null)
            {
                int i = 0;
                double rel = 0.5;
                // Centre of the description, converted from line-local to viewport coordinates and
                // snapped onto the path; i becomes the segment that holds it.
                double middleX = description.X + description.Width / 2.0;
                double middleY = description.Y + description.Height / 2.0;
                Dsd.ToViewportCoordinates(ref middleX, ref middleY, this);
                findPointOnPath(ref middleX, ref middleY, ref i);
                SignalLinePointGraphic v1 = getGraphicObject(i);
                // If the snapped segment has no second point, the stored attachment is left
                // unchanged.
                if (v1==null){return;}
                double x1 = v1.X, y1 = v1.Y;
                Dsd.ToViewportCoordinates(ref x1, ref y1, v1.Parent);
                SignalLinePointGraphic v2 = getGraphicObject(i + 1);
                if (v2==null){return;}
                double x2 = v2.X, y2 = v2.Y;
                Dsd.ToViewportCoordinates(ref x2, ref y2, v2.Parent);
                // The weight inverts the interpolation used in UpdateBounds, using x unless the
                // segment is almost vertical. With x1 = 0, x2 = 100 and centre 25, it is (25 -
                // 100)/(0 - 100) = 0.75, and 0.75*0 + 0.25*100 gives back 25. A segment shorter
                // than 0.01 on both axes keeps 0.5.
                if (Math.Abs(x1 - x2) > 0.01) rel = (double)(middleX - x2) / (x1 - x2);
                else if (Math.Abs(y1 - y2) > 0.01) rel = (double)(middleY - y2) / (y1 - y2);
                descriptionRelPos = rel;
                descriptionPointNo = i;
            }
        }

        /// <summary>
        /// Runs after edits that renumber or move points, such as insertPoint, so each connector
        /// updates its connection position.
        /// </summary>
        internal void setPointListConnectionPoint()
        {
            foreach (SignalLinePointGraphic slpg in connectors)
            {
                slpg.UpdateConnectionPosition();
            }
        }

        /// <summary>
        /// Determines the points and relative positions the start and end arrows are attached to
        /// </summary>
        internal void setArrowPoints()
        {
            int pointNo = 0;
            double rel;
            double arrowX, arrowY;
            SignalLinePointGraphic p1, p2;
            double x1, y1, x2, y2;
            // startArrow must exist whenever showStartArrow is set. Its X1, Y1 are converted from
            // line-local to viewport coordinates and snapped to the path, and pointNo receives the
            // segment found.
            if (showStartArrow)
            {
                rel = 1.0;
                arrowX = startArrow.X1;
                arrowY = startArrow.Y1;
                Dsd.ToViewportCoordinates(ref arrowX, ref arrowY, this);
                findPointOnPath(ref arrowX, ref arrowY, ref pointNo);
                p1 = getGraphicObject(pointNo);
                p2 = getGraphicObject(pointNo + 1);
                if (p1 != null && p2 != null)
                {
                    x1 = p1.X;
                    y1 = p1.Y;
                    Dsd.ToViewportCoordinates(ref x1, ref y1, p1.Parent);
                    x2 = p2.X;
                    y2 = p2.Y;
                    Dsd.ToViewportCoordinates(ref x2, ref y2, p2.Parent);
                    // Same inversion as setConnectionPoint; a segment shorter than 0.01 on both
                    // axes gives 1.0.
                    if (Math.Abs(x1 - x2) > 0.01) rel = (double)(arrowX - x2) / (x1 - x2);
                    else if (Math.Abs(y1 - y2) > 0.01) rel = (double)(arrowY - y2) / (y1 - y2);
                    startArrowPointNo = pointNo;
                    startArrowRelPos = rel;
                }
            }
            if (showEndArrow)
            {
                rel = 1.0;
                arrowX = endArrow.X1;
                arrowY = endArrow.Y1;
                Dsd.ToViewportCoordinates(ref arrowX, ref arrowY, this);
                findPointOnPath(ref arrowX, ref arrowY, ref pointNo);
                p1 = getGraphicObject(pointNo);
                p2 = getGraphicObject(pointNo + 1);
                if (p1 != null && p2 != null)
                {
                    x1 = p1.X;
                    y1 = p1.Y;
                    Dsd.ToViewportCoordinates(ref x1, ref y1, p1.Parent);
                    x2 = p2.X;
                    y2 = p2.Y;
                    Dsd.ToViewportCoordinates(ref x2, ref y2, p2.Parent);
                    if (Math.Abs(x1 - x2) > 0.01) rel = (double)(arrowX - x2) / (x1 - x2);
                    else if (Math.Abs(y1 - y2) > 0.01) rel = (double)(arrowY - y2) / (y1 - y2);
                    // Stored as pointNo + 1 because the end arrow names its segment by the second
                    // point, matching UpdateBounds.
                    endArrowPointNo = pointNo + 1;
                    endArrowRelPos = rel;
                }
            }
        }

        /// <summary>
        /// Rebuilds the description and arrow caches from the subobjects by exact type. Any arrow
        /// without IsStartArrow becomes the end arrow, and a later match replaces an earlier one.
        /// </summary>
        internal void findSubObjects()
        {
            foreach (GraphicObject gpo in Subobjects)
            {
                if (gpo.GetType() == typeof(TextboxGraphic))
                {
                    if ((gpo as TextboxGraphic).IsSignalLineDescription) description = gpo as TextboxGraphic;
                }
                else if (gpo.GetType() == typeof(SignalLineArrowGraphic))
                {
                    if ((gpo as SignalLineArrowGraphic).IsStartArrow) startArrow = gpo as SignalLineArrowGraphic;
                    else endArrow = gpo as SignalLineArrowGraphic;
                }
            }
        }

        internal void removeDescription()
        {
            // Removes the description with its children and clears the cache; does nothing when
            // there is none.
            if (description != null)
            {
                description.removeFromParent();
                description = null;
            }
        }
        #endregion

        #region Drawing
        /// <summary>
        /// Writes every primitive except triangles, then passes the subobjects an offset shifted by
        /// the line origin, since their coordinates are relative to it.
        /// </summary>
        protected override internal void convertToCirc(double xOffset, double yOffset, ref StringBuilder builder)
        {
            foreach (Primitive pri in Primitives)
                if (pri.GetType() != typeof(PrimitiveTriangle))
                    pri.createCircString(xOffset, yOffset, ref builder);
            foreach (GraphicObject gpo in subObjects) gpo.convertToCirc(xOffset + x, yOffset + y, ref builder);
        }

        /// <summary>
        /// Always returns null, so this lookup never yields the line or its parts.
        /// </summary>
        protected override internal GraphicObject FindClickedObject(double x, double y)
        {
            return null;
        }

        /// <summary>
        /// A shown description is tested in line-local coordinates. A shown arrow widens the line's
        /// box by the arrow's size plus BoundingBoxTolerance on every side: with the box at x 100,
        /// width 50, arrow width 10 and tolerance 2, any x strictly between 88 and 162 passes.
        /// </summary>
        protected override internal bool IsPointInside(double x, double y)
        {
            if (showDescription && description != null)
            {
                if (description.IsPointInside(x - this.x, y - this.y)) return true;
            }
            if (showStartArrow && startArrow != null)
            {
                if (x > this.x - startArrow.Width - BoundingBoxTolerance && x < this.x + startArrow.Width + width + BoundingBoxTolerance &&
                    y > this.y - startArrow.Height - BoundingBoxTolerance && y < this.y + startArrow.Height + height + BoundingBoxTolerance) return true;
            }
            if (showEndArrow && endArrow != null)
            {
                if (x > this.x - endArrow.Width - BoundingBoxTolerance && x < this.x + endArrow.Width + width + BoundingBoxTolerance &&
                    y > this.y - endArrow.Height - BoundingBoxTolerance && y < this.y + endArrow.Height + height + BoundingBoxTolerance) return true;
            }
            return base.IsPointInside(x, y);
        }

        /// <summary>
        /// When the additional description is shown, reports the box of the description's first
        /// text-box child in viewport coordinates, found by converting that child's origin (0, 0).
        /// Otherwise, or on any exception, the base box is used.
        /// </summary>
        protected override internal bool getToplevelCoordinates(out double xmin, out double xmax, out double ymin, out double ymax)
        {
            try
            {
                if (showAdditonalDescription && description != null)
                {
                    // Takes the first text-box child, whichever it is.
                    GraphicObject gpo1 = description.Subobjects.Find(delegate(GraphicObject d) { return d is TextboxGraphic; });
                    if (gpo1 == null)
                        return base.getToplevelCoordinates(out xmin, out xmax, out ymin, out ymax);
                    double tmpx = 0.0, tmpy = 0.0;
                    Dsd.ToViewportCoordinates(ref tmpx, ref tmpy, gpo1);
                    xmin = tmpx;
                    xmax = tmpx + gpo1.Width;
                    ymin = tmpy;
                    ymax = tmpy + gpo1.Height;

                    return true;
                }
            }
            catch (Exception) { }
            return base.getToplevelCoordinates(out xmin, out xmax, out ymin, out ymax);
        }

        /// <summary>
        /// Recomputes the line's box from its points, then places every attached part from its
        /// stored segment and weight: the description is recentred, arrows are rebuilt as new
        /// objects, and connectors are moved and reparented when needed. Ends with Resize. With no
        /// points, x stays double.MaxValue and Width becomes negative infinity.
        /// </summary>
        internal void UpdateBounds()  //called every time something involving the rectangle changes
        {
            //Get min/max x and y pos of all points
            double xmin = double.MaxValue;
            double xmax = double.MinValue;
            double ymin = double.MaxValue;
            double ymax = double.MinValue;
            // Each point's coordinates are relative to its own parent, so all are converted to
            // viewport coordinates before comparing.
            foreach (SignalLinePointGraphic point in points)
            {
                double xx = point.X;
                double yy = point.Y;
                Dsd.ToViewportCoordinates(ref xx, ref yy, point.Parent);
                if (xx > xmax) xmax = xx;
                if (xx < xmin) xmin = xx;
                if (yy > ymax) ymax = yy;
                if (yy < ymin) ymin = yy;
            }
            // From here on, subobject coordinates are relative to this new origin, which is why
            // every position below subtracts x and y.
            x = xmin; y = ymin; Width = xmax - xmin; Height = ymax - ymin;  //rectbase-pos and size

            if (showDescription)
            {
                SignalLinePointGraphic sp0 = getGraphicObject(descriptionPointNo);
                SignalLinePointGraphic sp1 = getGraphicObject(descriptionPointNo + 1);
                if (sp1 != null && sp0 != null)
                {
                    double sx0 = sp0.X, sx1 = sp1.X, sy0 = sp0.Y, sy1 = sp1.Y;
                    Dsd.ToViewportCoordinates(ref sx0, ref sy0, sp0.Parent);
                    Dsd.ToViewportCoordinates(ref sx1, ref sy1, sp1.Parent);
                    // Weighted point on the description's segment, on which the description is
                    // centred. If either segment end is missing, the description keeps its old
                    // position.
                    double ddx = descriptionRelPos * sx0 + (1 - descriptionRelPos) * sx1;
                    double ddy = descriptionRelPos * sy0 + (1 - descriptionRelPos) * sy1;
                    description.X = ddx - x - description.Width / 2.0;
                    description.Y = ddy - y - description.Height / 2.0;
                    if (showAdditonalDescription)
                    {
                        GraphicObject sobj = description.Subobjects.Find(delegate(GraphicObject sub) {
                            if (sub.GetType() == typeof(TextboxGraphic) && (sub as TextboxGraphic).IsSignalLineAdditionalDescription) return true; else return false; });
                        if (sobj != null)
                        {
                            double x_1, y_1;
                            // If the additional text lies outside the viewport, it is shifted back
                            // by the offsets that CheckInsideViewport returns.
                            if (!Dsd.CheckInsideViewport(sobj, out x_1, out y_1))
                            {
                                sobj.X += x_1; sobj.Y += y_1;
                            }
                        }
                    }
                }
            }

            // createNew records whether the replaced arrow was selected.
            bool createNew = false;
            if (showStartArrow)
            {
                SignalLinePointGraphic sp0 = getGraphicObject(startArrowPointNo);
                SignalLinePointGraphic sp1 = getGraphicObject(startArrowPointNo + 1);
                if (sp1 != null && sp0 != null)
                {
                    double sx0 = sp0.X, sx1 = sp1.X, sy0 = sp0.Y, sy1 = sp1.Y;
                    Dsd.ToViewportCoordinates(ref sx0, ref sy0, sp0.Parent);
                    Dsd.ToViewportCoordinates(ref sx1, ref sy1, sp1.Parent);
                    double middleX = startArrowRelPos * sx0 + (1 - startArrowRelPos) * sx1;
                    double middleY = startArrowRelPos * sy0 + (1 - startArrowRelPos) * sy1;
                    double ax, ay, bx, by;
                    // For the start arrow, calcArrow receives the segment's second point.
                    calcArrow(sx1, sy1, middleX, middleY, SignalLineArrowGraphic.DefaultHeight, SignalLineArrowGraphic.DefaultWidth, out ax, out ay, out bx, out by);

                    // The old arrow is replaced by a new object. If it was selected, the selection
                    // moves to the replacement.
                    if (startArrow != null)
                    {
                        if (Dsd.SelectedObject != null && Dsd.SelectedObject == startArrow) createNew = true;
                        startArrow.removeFromParent();
                    }
                    startArrow = new SignalLineArrowGraphic(middleX - x, middleY - y, ax - x, ay - y, bx - x, by - y, true, Dsd);
                    addSubObject(startArrow);
                    if (createNew)
                    {
                        Dsd.SelectedObject = startArrow;
                        createNew = false;
                    }
                }
            }
            if (showEndArrow)
            {
                // End arrow segment: points endArrowPointNo - 1 and endArrowPointNo; calcArrow
                // receives the first of them.
                SignalLinePointGraphic sp0 = getGraphicObject(endArrowPointNo - 1);
                SignalLinePointGraphic sp1 = getGraphicObject(endArrowPointNo);
                if (sp1 != null && sp0 != null)
                {
                    double sx0 = sp0.X, sx1 = sp1.X, sy0 = sp0.Y, sy1 = sp1.Y;
                    Dsd.ToViewportCoordinates(ref sx0, ref sy0, sp0.Parent);
                    Dsd.ToViewportCoordinates(ref sx1, ref sy1, sp1.Parent);
                    double middleX = endArrowRelPos * sx0 + (1 - endArrowRelPos) * sx1;
                    double middleY = endArrowRelPos * sy0 + (1 - endArrowRelPos) * sy1;
                    double ax, ay, bx, by;
                    calcArrow(sx0, sy0, middleX, middleY, SignalLineArrowGraphic.DefaultHeight, SignalLineArrowGraphic.DefaultWidth, out ax, out ay, out bx, out by);
                    if (endArrow != null)
                    {
                        if (Dsd.SelectedObject != null && Dsd.SelectedObject == endArrow) createNew = true;
                        endArrow.removeFromParent();
                    }
                    endArrow = new SignalLineArrowGraphic(middleX - x, middleY - y, ax - x, ay - y, bx - x, by - y, false, Dsd);
                    addSubObject(endArrow);
                    if (createNew)
                    {
                        Dsd.SelectedObject = endArrow;
                        createNew = false;
                    }
                }
            }
            // Each connector is placed at its weighted point on its own segment of this line.
            foreach (SignalLinePointGraphic sp in connectors)
            {
                SignalLinePointGraphic sp0 = getGraphicObject(sp.ConnectionPointNo);
                SignalLinePointGraphic sp1 = getGraphicObject(sp.ConnectionPointNo + 1);
                if (sp1 != null && sp0 != null)
                {
                    double x0 = sp0.X, x1 = sp1.X, y0 = sp0.Y, y1 = sp1.Y;
                    Dsd.ToViewportCoordinates(ref x0, ref y0, sp0.Parent);
                    Dsd.ToViewportCoordinates(ref x1, ref y1, sp1.Parent);
                    double signlineMiddleX = sp.ConnectionRelativePosition * x0 + (1 - sp.ConnectionRelativePosition) * x1;
                    double signlineMiddleY = sp.ConnectionRelativePosition * y0 + (1 - sp.ConnectionRelativePosition) * y1;
                    // The connector moves to the column found at its new y when that column
                    // differs from its current parent. Its position is then converted into that
                    // parent's coordinates before being stored.
                    DiagramColumnGraphic newConnParent = Dsd.getColumnAt(signlineMiddleY);
                    if (newConnParent != null && newConnParent != sp.Parent)
                    {
                        sp.removeFromParent();
                        newConnParent.addSubObject(sp);
                    }
                    Dsd.Viewport.calculateCoordinatesForGraphicObject(sp.Parent, ref signlineMiddleX, ref signlineMiddleY);
                    sp.X = signlineMiddleX; sp.Y = signlineMiddleY;
                }
            }
            // The primitives are rebuilt last, once the box and all parts are final.
            Resize();
        }
        /// <summary>
        /// Clears and rebuilds the drawing primitives after the base resize.
        /// </summary>
        protected override internal void Resize()
        {
            base.Resize();
            Primitives.Clear();
            GraphicStyle pen = DSD.Styles.SignalConnectorLine.Clone();
            // Pen width is half the zoom but at least 1: zoom 1.5 gives 1 and zoom 4 gives 2. The
            // width is doubled while the line is selected.
            pen.Width = (float)(Dsd.Zoom * 0.5 < 1.0 ? 1.0 : Dsd.Zoom * 0.5);
            Color c = pen.BorderColor = color;
            pen.FillColor = c;
            pen.DashStyle = LineStyle;

            if (Dsd.SelectedObject != null && this == Dsd.SelectedObject)        //selected
            {
                pen.FillColor = c = DSD.Styles.SelectionColor;
                pen.BorderColor = c;
                pen.Width *= 2;
            }
            // Segments follow each point's NextPoint link rather than the list order. Segments are
            // inserted at the front while point markers are appended, so in the list every marker
            // comes after every segment.
            foreach (SignalLinePointGraphic slpg in points)     //connecting lines
            {
                pen.DashStyle = LineStyle;
                if (slpg.NextPoint != null)
                {
                    SignalLinePointGraphic node = slpg.NextPoint;
                    double slpgx = slpg.X;
                    double slsgx = node.X;
                    double slpgy = slpg.Y;
                    double slsgy = node.Y;
                    Dsd.ToViewportCoordinates(ref slpgx, ref slpgy, slpg.Parent);
                    Dsd.ToViewportCoordinates(ref slsgx, ref slsgy, node.Parent);
                    // While a point or its parent is being dragged in Move mode, the segments
                    // touching that point are dashed.
                    if (Dsd.Mode == EditMode.Move && Dsd.SelectedObject != null && Dsd.IsDragging)
                    {
                        if (Dsd.SelectedObject == node || Dsd.SelectedObject == slpg || Dsd.SelectedObject == slpg.Parent)
                            pen.DashStyle = DashStyle.Dash;
                    }
                    Primitives.Insert(0, new PrimitiveLine(slpgx, slpgy, slsgx, slsgy, pen));
                }
            }
            foreach (SignalLinePointGraphic slpg in points)     //The previewpoints
            {
                // This reads as (this line is selected) || (drawing mode). In that case every
                // point gets a marker, and a selected point gets the selection border.
                if (Dsd.SelectedObject != null && Dsd.SelectedObject == this || Dsd.Mode == EditMode.DrawSignalLine)
                {
                    double slpgx = slpg.X;
                    double slpgy = slpg.Y;
                    Dsd.ToViewportCoordinates(ref slpgx, ref slpgy, slpg.Parent);
                    Primitives.Add(new PrimitiveRectangle(
                        slpgx - slpg.Width / 2.0,
                        slpgy - slpg.Height / 2.0,
                        slpg.Width,
                        slpg.Height,
                        (Dsd.SelectedObject != null && Dsd.SelectedObject == slpg) ? DSD.Styles.SelectionStyleBorder : DSD.Styles.BlackFrameWhiteStyle));
                }
                else if (Dsd.SelectedObject != null && Dsd.SelectedObject == slpg && points.Contains(slpg))
                {
                    // Otherwise only a selected point of this line gets a marker: a white-framed
                    // square overlaid with the selection border.
                    double slpgx = slpg.X;
                    double slpgy = slpg.Y;
                    Dsd.ToViewportCoordinates(ref slpgx, ref slpgy, slpg.Parent);
                    Primitives.Add(new PrimitiveRectangle(
                        slpgx - slpg.Width / 2.0,
                        slpgy - slpg.Height / 2.0,
                        slpg.Width,
                        slpg.Height,
                        DSD.Styles.BlackFrameWhiteStyle));
                    Primitives.Add(new PrimitiveRectangle(
                        slpgx - slpg.Width / 2.0,
                        slpgy - slpg.Height / 2.0,
                        slpg.Width,
                        slpg.Height, DSD.Styles.SelectionStyleBorder));
                }
            }
        }
        #endregion

        #region right click menu

        /// <summary>
        /// Method is used to determine if the signal line or one of its parts is hit
        /// </summary>
        /// <param name="xx"></param>
        /// <param name="yy"></param>
        /// <returns>Returns whether the position is inside or outside</returns>
        protected override internal Positions getPosition(double xx, double yy)
        {
            // Inside exactly when IsPointInside is true, including the description and arrow
            // areas.
            return IsPointInside(xx, yy) ? Positions.Inside : Positions.Outside;
        }
        #endregion
    }
}
