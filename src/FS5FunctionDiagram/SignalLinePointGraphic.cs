/*
 * Models one point of a signal line in the diagram. It can be an ordinary bend or end point, an
 * end fixed on a signal (a connector), or a junction where a line joins another line with an Or,
 * And or And2 operator. The point keeps its position as absolute coordinates and as fractions of
 * the diagram's step width and row height; a junction also keeps the segment of its parent line it
 * sits on and where along that segment. The binary and token readers, the skeleton readers, XML
 * export and import, and Clone all carry these fields, and the readers resolve neighbouring
 * objects through the DSD id maps, so those objects must be known before a point is read. While
 * editing, the mouse and key handlers switch on the diagram's edit mode, draw preview overlays,
 * snap to column nodes, move the point into another diagram column and rebuild its primitives in
 * Resize.
 */
namespace FS5FunctionDiagram
{
    #region namespaces

    using System;
    using System.Collections.Generic;
    using System.Xml;
    using System.Windows.Forms;
    using System.Globalization;
    using System.Text.RegularExpressions;

    #endregion namespaces

    /// <summary>
    /// Overrides the GraphicObject hooks for serialization, cloning, drawing, hit testing and
    /// input; shared editing state (mode, selection, overlays, id maps, anchor) is read from Dsd
    /// rather than kept here.
    /// </summary>
    internal class SignalLinePointGraphic: GraphicObject
    {
        #region static area

        #region properties

        /// <summary>
        /// Size of an ordinary point: used as width and height by the constructor, as the hit-test
        /// square in IsPointInside and as the diameter of the control and preview circles.
        /// </summary>
        internal static double PointDiameter { get { return 8; } }

        /// <summary>
        /// Size a point takes once it becomes a junction (IsSignalLineConnectionPoint), and the
        /// diameter of the Or circle and the And/And2 strokes drawn for it.
        /// </summary>
        internal static double ConnectionDiameter { get { return 10; } }

        #endregion properties

        #endregion static area

        /// <summary>
        /// Line that owns this point as one of its points; NextPoint, PreviousPoint, IsFirstPoint
        /// and IsLastPoint all go through it, and null means the point belongs to no line yet.
        /// </summary>
        private SignalLineGraphic signalLine = null;
        /// <summary>
        /// Other line on whose path this point lies when it is a junction; UpdateConnectionPosition
        /// projects onto this line, and the Move preview and Delete handling use it.
        /// </summary>
        private SignalLineGraphic connectionParentLine = null;

        /// <summary>
        /// Set for an end that sits on a signal; going through the IsSignalConnector property also
        /// switches Moveable, while Clone and createFromXML assign the field directly.
        /// </summary>
        private bool isSignalConnector = false;
        /// <summary>
        /// Set for a junction on another line; the property setter changes the drawn size, while
        /// the readers and Clone assign the field without resizing.
        /// </summary>
        private bool isSignalLineConnectionPoint = false;

        /// <summary>
        /// Operator of a junction; Resize and the Move preview pick the sign to draw from it, and a
        /// value the readers do not recognize leaves this default in place.
        /// </summary>
        private ConnectionOperator connectionType = ConnectionOperator.Or;

        /// <summary>
        /// Fraction along the segment from point ConnectionPointNo to the next point, as computed
        /// in UpdateConnectionPosition: 1 at the segment start, 0 at its end.
        /// </summary>
        private double connectionRelPos = 0.0;
        /// <summary>
        /// Position divided by StepWidth and by RowHeight; recomputed by the constructor and after
        /// a move of a non-junction point, and written to and read from XML.
        /// </summary>
        private double xRel = 0.0;
        private double yRel = 0.0;

        /// <summary>
        /// Index on the parent line of the point that starts the segment holding this junction, as
        /// returned by findPointOnPath.
        /// </summary>
        private int connectionPointNo = 0;// previous point number

        /// <summary>
        /// Leaves all fields of this class at their defaults, so a point created this way gets its
        /// state from one of the read methods.
        /// </summary>
        internal SignalLinePointGraphic() { }

        internal SignalLinePointGraphic(double x, double y, DSD dsd)
            : base(x, y, PointDiameter, PointDiameter, dsd)
        {
            Moveable = true;
            Selectable = true;
            Resizable = false;
            // Example: x = 120 with StepWidth 40 gives xRel 3; y = 30 with RowHeight 20 gives yRel
            // 1.5.
            xRel = x / dsd.StepWidth;
            yRel = y / dsd.RowHeight;
        }

        #region properties

        public double RelativeX
        {
            get { return xRel; }
            set { xRel = value; }
        }

        public double RelativeY
        {
            get { return yRel; }
            set { yRel = value; }
        }

        public int ConnectionPointNo
        {
            get { return connectionPointNo; }
            set { connectionPointNo = value; }
        }

        public double ConnectionRelativePosition
        {
            get { return connectionRelPos; }
            set { connectionRelPos = value; }
        }

        internal SignalLineGraphic ConnectionParentLine
        {
            get { return connectionParentLine; }
            set
            {
                // Only a null assignment unregisters the point from the line it was connected to;
                // assigning another line registers it with that line and leaves the previous
                // line's connector list as it was.
                if (value == null)
                    if (connectionParentLine != null) connectionParentLine.removeConnector(this);
                connectionParentLine = value;
                if (value == null) return;
                // UpdateConnectionPosition reads connectionParentLine, so the field must already hold the new line
                // at this point.
                UpdateConnectionPosition();
                connectionParentLine.addNewConnector(this);
            }
        }

        internal bool IsSignalLineConnectionPoint
        {
            get { return isSignalLineConnectionPoint; }
            set
            {
                // The size only changes on a real switch: a junction becomes 10 by 10, an ordinary
                // point 8 by 8, and Resize rebuilds the primitives for the new size and sign.
                if (isSignalLineConnectionPoint != value)
                {
                    isSignalLineConnectionPoint = value;
                    double d = value ? ConnectionDiameter : PointDiameter;
                    Width = d;
                    Height = d;
                    Resize();
                }
            }
        }

        internal bool IsSignalConnector
        {
            get { return isSignalConnector; }
            set
            {
                // A connector is pinned to its signal and cannot be dragged; clearing the flag
                // makes the point moveable again whatever Moveable was before.
                isSignalConnector = value;
                Moveable = !value;
            }
        }

        internal SignalLineGraphic SignalLine
        {
            get { return signalLine; }
            set
            {
                signalLine = value;
            }
        }

        internal SignalLinePointGraphic NextPoint
        {
            get
            {
                if (SignalLine != null)
                {
                    // The neighbour is found by the point's index in its line; callers such as the
                    // Move preview treat a null result as having no neighbour on that side.
                    int i = SignalLine.getPointNo(this);
                    return signalLine.getGraphicObject(i + 1);
                }
                else return null;
            }
        }

        internal SignalLinePointGraphic PreviousPoint
        {
            get
            {
                if (SignalLine != null)
                {
                    int i = SignalLine.getPointNo(this);
                    return signalLine.getGraphicObject(i - 1);
                }
                else return null;
            }
        }

        /// <summary>
        /// A point with no line counts as neither first nor last, so IsEndPoint is false for it as
        /// well.
        /// </summary>
        internal bool IsFirstPoint
        {
            get
            {
                if (signalLine == null) return false;
                else if (signalLine.isFirstPoint(this)) return true;
                else return false;
            }
        }

        internal bool IsLastPoint
        {
            get
            {
                if (signalLine == null) return false;
                else if (signalLine.isLastPoint(this)) return true;
                else return false;
            }
        }
        /// <summary>
        /// True for the first and the last point of its signal line.
        /// </summary>
        internal bool IsEndPoint
        {
            get { return IsFirstPoint || IsLastPoint; }
        }
        #endregion properties

        #region methods

        /// <summary>
        /// Clones are memoized in CloneDic so that an object reached through several paths is
        /// cloned only once and the cloned graph keeps its sharing.
        /// </summary>
        protected internal override GraphicObject Clone(bool cloneAll)
        {
            try
            {
                if (CloneDic.ContainsKey(this)) return CloneDic[this];
                // The constructor recomputes xRel and yRel from x, y and Dsd; the copied values
                // below overwrite them, so the clone keeps the stored fractions exactly.
                SignalLinePointGraphic sig_p = new SignalLinePointGraphic(x, y, Dsd);
                sig_p.Selectable = Selectable;
                sig_p.Moveable = Moveable;
                sig_p.Resizable = Resizable;
                // The flags are copied as fields rather than through their properties, so the
                // clone's Width, Height and Moveable are not touched by setter side effects;
                // connectionParentLine is not copied here.
                sig_p.isSignalLineConnectionPoint = isSignalLineConnectionPoint;
                sig_p.isSignalConnector = isSignalConnector;
                sig_p.connectionType = connectionType;
                sig_p.connectionRelPos = connectionRelPos;
                sig_p.connectionPointNo = connectionPointNo;
                sig_p.xRel = xRel;
                sig_p.yRel = yRel;
                // signalLine setting must be done later in progress of the cloning of the superior line
                foreach (GraphicObject p in Subobjects)
                {
                    // A sub object that was already cloned elsewhere is reused rather than cloned
                    // a second time.
                    if (CloneDic.ContainsKey(p))
                        sig_p.addSubObject(CloneDic[p]);
                    else
                    {
                        GraphicObject p_ = p.Clone(cloneAll);
                        sig_p.addSubObject(p_);
                    }
                }
                // Cloning a sub object can reach back and clone this point; the second lookup then
                // returns that clone instead of adding a duplicate key.
                if (CloneDic.ContainsKey(this)) return CloneDic[this];
                CloneDic.Add(this, sig_p);
                return sig_p;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads the binary record after the GraphicObject part: a skipped super id, the operator,
        /// the owning line id, a start-point flag, the previous point number, the relative position
        /// and, for plugin data, the sub objects.
        /// </summary>
        protected internal override bool readFromFile(byte[] data, out int id, ref int index, out bool isPluginData, DSD dsdTop)
        {
            id = -1;
            isPluginData = false;
            try
            {
                base.readFromFile(data, out id, ref index, out isPluginData, dsdTop);
                // The four skipped bytes hold the super id of the record; the field layout here
                // must stay identical to the binary fillSkeletonFromRead.
                index = index + 4;// for super (always -1)
                // The point's kind is taken from its parent object: a SignalGraphic parent makes
                // it a connector, any other parent makes it a junction whose parent line is that
                // object.
                int hfunc = dsdTop.IdParentMap[id];
                GraphicObject preObject = dsdTop.IdObjectMap[hfunc];
                if (preObject.GetType() == typeof(SignalGraphic))
                    IsSignalConnector = true;
                else
                {
                    // The field is set directly, so the size stays PointDiameter and the line's
                    // connector list is not changed at this step.
                    isSignalLineConnectionPoint = true;
                    connectionParentLine = dsdTop.IdObjectMap[hfunc] as SignalLineGraphic;
                }
                // A value that is not one of the three operators leaves connectionType unchanged.
                switch (GraphicObject.getInt(data, ref index))
                {
                    case (int)ConnectionOperator.And:
                        connectionType = ConnectionOperator.And;
                        break;
                    case (int)ConnectionOperator.Or:
                        connectionType = ConnectionOperator.Or;
                        break;
                    case (int)ConnectionOperator.And2:
                        connectionType = ConnectionOperator.And2;
                        break;
                }
                // An owning line id of -1 means the point is not part of any line, and signalLine
                // stays null.
                int ofunc = GraphicObject.getInt(data, ref index);
                if (ofunc != -1)
                    signalLine = dsdTop.IdObjectMap[ofunc] as SignalLineGraphic;
                // Each of these reads advances index past its field, so the order must match the
                // writer exactly.
                bool startPointConnected = GraphicObject.getBool(data, ref index);
                connectionPointNo = GraphicObject.getInt(data, ref index);
                connectionRelPos = GraphicObject.getDouble(data, ref index);
                // isPluginData comes from the base read; only then does a list of sub objects
                // follow the point's own fields.
                if (isPluginData)
                {
                    GraphicObject.createSubsBinary(data, id, ref index, dsdTop); // fill SignalLinePointGraphic.subs 
                }
                return true;
            }
            catch (System.Exception e)
            {
                // Any failure, such as a missing id in IdParentMap or a short buffer, is logged
                // and reported as false; id and index may already have been advanced.
                SharedTools.Log("SignalLinePointGraphic readFromFile binary failed: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Reads the plain token format: after the GraphicObject tokens come five name/value pairs
        /// in fixed order, and a wrong name, a missing value or an unparsable number makes the read
        /// return false.
        /// </summary>
        protected internal override bool readFromFile(string objectString, out int id, ref int index, DSD dsdTop)
        {
            id = -1;
            try
            {
                // index counts tokens of the regex match list, not characters, and the base read
                // moves it past the common tokens.
                index = 0;
                MatchCollection mc = GraphicObject.regGetToken.Matches(objectString);
                if (mc == null || mc.Count == 0) return false;
                try
                {
                    if (!base.readFromFile(objectString, out id, ref index, dsdTop)) return false;
                    int hfunc = dsdTop.IdParentMap[id];
                    GraphicObject preObject = dsdTop.IdObjectMap[hfunc];
                    if (preObject.GetType() == typeof(SignalGraphic))
                        IsSignalConnector = true;
                    else
                    {
                        isSignalLineConnectionPoint = true;
                        // In this format the parent line of a junction is taken from the
                        // skeleton's super id rather than from IdParentMap.
                        connectionParentLine = dsdTop.IdObjectMap[dsdTop.IdSkeletonMap[id].super] as SignalLineGraphic;
                    }
                    string var = GraphicObject.getToken(index++, mc);
                    if (var == "connectionType")
                    {
                        var = GraphicObject.getToken(index++, mc);
                        if (var == null) return false;
                        long lLineConnectionType;
                        if (long.TryParse(var, out lLineConnectionType) == false) return false;
                        else if (!isSignalConnector)
                        {
                            // A connector must still carry a numeric connectionType token, but
                            // only a non-connector point takes its operator from it.
                            switch (lLineConnectionType)
                            {
                                case (long)ConnectionOperator.And: connectionType = ConnectionOperator.And;
                                    break;
                                case (long)ConnectionOperator.Or: connectionType = ConnectionOperator.Or;
                                    break;
                                case (long)ConnectionOperator.And2: connectionType = ConnectionOperator.And2;
                                    break;
                            }
                        }
                    }
                    else return false;
                    var = GraphicObject.getToken(index++, mc);
                    if (var == "connLine")
                    {
                        var = GraphicObject.getToken(index++, mc);
                        if (var == null) return false;
                        int ifunc;
                        if (int.TryParse(var, out ifunc) == false) return false;
                        if (ifunc != -1)
                            signalLine = dsdTop.IdObjectMap[ifunc] as SignalLineGraphic;
                    }
                    else return false;
                    var = GraphicObject.getToken(index++, mc);
                    if (var == "connectedWithStartPointP")
                    {
                        var = GraphicObject.getToken(index++, mc);
                        if (var == null) return false;
                        // The value must be present and be an integer, otherwise the read fails.
                        int ifunc = 0;
                        if (int.TryParse(var, out ifunc) == false) return false;
                    }
                    else return false;
                    var = GraphicObject.getToken(index++, mc);
                    if (var == "connectionPointNo")
                    {
                        var = GraphicObject.getToken(index++, mc);
                        if (var == null) return false;
                        int ifunc;
                        if (int.TryParse(var, out ifunc) == false) return false;
                        connectionPointNo = ifunc;
                    }
                    else return false;
                    var = GraphicObject.getToken(index++, mc);
                    if (var == "connectionRelPos")
                    {
                        var = GraphicObject.getToken(index++, mc);
                        if (var == null) return false;
                        double dfunc;
                        // The invariant culture is used so that "0.25" parses the same under any
                        // locale.
                        if (double.TryParse(var, System.Globalization.NumberStyles.Any,
                            System.Globalization.CultureInfo.InvariantCulture, out dfunc) == false) return false;
                        connectionRelPos = dfunc;
                    }
                    else return false;
                }
                catch { return false; }
                // Exceptions inside the inner block end as false; only failures before it, such as
                // in the token match, reach the outer catch, are logged and rethrown.
                return true;
            }
            catch (System.Exception e)
            {
                SharedTools.Log("SignalLinePointGraphic readFromFile plain failed: " + e.Message);
                throw;
            }
        }

        /// <summary>
        /// First pass over the plain token format: it fills an ObjectSkeleton with raw ids and
        /// values and returns null as soon as a token name or value does not match.
        /// </summary>
        protected internal override ObjectSkeleton fillSkeletonFromRead(string objectString, out int id, out int index)
        {
            MatchCollection mc = GraphicObject.regGetToken.Matches(objectString);
            ObjectSkeleton skel = base.fillSkeletonFromRead(objectString, out id, out index);
            string var = GraphicObject.getToken(index++, mc);
            if (var == "connectionType")
            {
                var = GraphicObject.getToken(index++, mc);
                if (var == null) return null;
                int parse;
                if (int.TryParse(var, out parse) == false) return null;
                skel.signalType = (ObjectType)parse;
            }
            else return null;
            var = GraphicObject.getToken(index++, mc);
            if (var == "connLine")
            {
                var = GraphicObject.getToken(index++, mc);
                if (var == null) return null;
                int slg_id;
                if (int.TryParse(var, out slg_id) == false) return null;
                // The line id is kept as the raw number, including -1, and is resolved to an
                // object only later.
                skel.connLine = slg_id;
            }
            else return null;
            var = GraphicObject.getToken(index++, mc);
            if (var == "connectedWithStartPointP")
            {
                var = GraphicObject.getToken(index++, mc);
                if (var == null) return null;
                int parse;
                if (int.TryParse(var, out parse) == false) return null;
                // Only 1 counts as true; any other integer is read as false.
                skel.connectedWithStartPointP = parse == 1;
            }
            else return null;
            var = GraphicObject.getToken(index++, mc);
            if (var == "connectionPointNo")
            {
                var = GraphicObject.getToken(index++, mc);
                if (var == null) return null;
                int parse;
                if (int.TryParse(var, out parse) == false) return null;
                skel.connectionPointNo = parse;
            }
            else return null;
            var = GraphicObject.getToken(index++, mc);
            if (var == "connectionRelPos")
            {
                var = GraphicObject.getToken(index++, mc);
                if (var == null) return null;
                double parse;
                if (double.TryParse(var, System.Globalization.NumberStyles.Any,
                    System.Globalization.CultureInfo.InvariantCulture, out parse) == false) return null;
                skel.connectionRelPos = parse;
            }
            else return null;
            return skel;
        }

        /// <summary>
        /// Binary counterpart of the skeleton pass; it walks the same layout as the binary
        /// readFromFile and keeps the values as raw numbers in the skeleton.
        /// </summary>
        protected internal override ObjectSkeleton fillSkeletonFromRead(byte[] data, out int id, ref int index)
        {
            try
            {
                ObjectSkeleton skel = base.fillSkeletonFromRead(data, out id, ref index);
                // Four bytes for the super id are skipped, as in the binary readFromFile.
                index = index + 4;// for super (always -1)
                skel.connectionType = GraphicObject.getInt(data, ref index);
                skel.connLine = GraphicObject.getInt(data, ref index);
                skel.connectedWithStartPointP = GraphicObject.getBool(data, ref index);
                skel.connectionPointNo = GraphicObject.getInt(data, ref index);
                skel.connectionRelPos = GraphicObject.getDouble(data, ref index);
                // hasSubs is filled by the base skeleton read and decides whether a sub-object
                // block follows.
                if (skel.hasSubs)
                {
                    skel.subs = GraphicObject.createSubsBinary(data, ref index); // fill SignalLinePointGraphic.subs 
                }
                return skel;
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Builds a signal-line-point element in a fresh XmlDocument; the caller imports the
        /// returned element into its own document.
        /// </summary>
        protected internal override XmlElement createXML()
        {
            try
            {
                // Each call creates its own document, which is why the sub objects below must be
                // imported before they are appended.
                XmlDocument xmlDocument = new XmlDocument();
                createBaseXML(xmlDocument, "signal-line-point");
                XmlElement xmlElement = xmlDocument.DocumentElement;
                XmlAttribute xmlAttribute = xmlDocument.CreateAttribute("is-signal-connector");
                xmlAttribute.Value = isSignalConnector.ToString();
                xmlElement.SetAttributeNode(xmlAttribute);
                xmlAttribute = xmlDocument.CreateAttribute("is-signal-line-connection");
                xmlAttribute.Value = isSignalLineConnectionPoint.ToString();
                xmlElement.SetAttributeNode(xmlAttribute);
                // The operator is written only for junctions, and createFromXML reads it back only
                // when this attribute exists.
                if (isSignalLineConnectionPoint)
                {
                    xmlAttribute = xmlDocument.CreateAttribute("signal-line-connection-type");
                    xmlAttribute.Value = connectionType.ToString();
                    xmlElement.SetAttributeNode(xmlAttribute);
                }
                xmlAttribute = xmlDocument.CreateAttribute("relative-pos");
                // ToString here uses the current culture; createFromXML reads a comma as the
                // decimal point, so files from a comma-decimal locale load under any locale.
                xmlAttribute.Value = connectionRelPos.ToString();
                xmlElement.SetAttributeNode(xmlAttribute);
                xmlAttribute = xmlDocument.CreateAttribute("previous-relative-point-number");
                xmlAttribute.Value = connectionPointNo.ToString();
                xmlElement.SetAttributeNode(xmlAttribute);
                xmlAttribute = xmlDocument.CreateAttribute("x-rel");
                // xRel and yRel are written with the current culture as well and are read back
                // with the same comma handling as relative-pos.
                xmlAttribute.Value = xRel.ToString();
                xmlElement.SetAttributeNode(xmlAttribute);
                xmlAttribute = xmlDocument.CreateAttribute("y-rel");
                xmlAttribute.Value = yRel.ToString();
                xmlElement.SetAttributeNode(xmlAttribute);
                // The owning line is stored as its id from Dsd.ObjectIdMap together with this
                // point's index in it; a line missing from that map throws, which is logged and
                // rethrown.
                if (signalLine != null)
                {
                    xmlAttribute = xmlDocument.CreateAttribute("signal-line-id");
                    xmlAttribute.Value = Dsd.ObjectIdMap[signalLine].ToString();
                    xmlElement.SetAttributeNode(xmlAttribute);
                    xmlAttribute = xmlDocument.CreateAttribute("points-index");
                    xmlAttribute.Value = signalLine.getPointNo(this).ToString();
                    xmlElement.SetAttributeNode(xmlAttribute);
                }
                if (connectionParentLine != null)
                {
                    xmlAttribute = xmlDocument.CreateAttribute("connection-signal-line-id");
                    xmlAttribute.Value = Dsd.ObjectIdMap[connectionParentLine].ToString();
                    xmlElement.SetAttributeNode(xmlAttribute);
                }
                // Sub objects are serialized recursively; ImportNode with deep copy is needed
                // because each child element belongs to the document its own createXML built.
                foreach (GraphicObject sub in subObjects)
                {
                    XmlNode xmlSub = sub.createXML();
                    XmlElement sub_e = xmlDocument.ImportNode(xmlSub, true) as XmlElement;
                    xmlElement.AppendChild(sub_e);
                }
                return xmlDocument.DocumentElement;
            }
            catch (System.Exception e)
            {
                SharedTools.Log("SignalLinePointGraphic createXML failed: " + e.Message);
                throw;
            }
        }

        /// <summary>
        /// Restores a point from XML after the base attributes; any exception, including a missing
        /// or malformed attribute, is logged and turns into false.
        /// </summary>
        protected internal override bool createFromXML(XmlElement element, DSD dsdTop)
        {
            try
            {
                if(!base.createFromXML(element, dsdTop)) return false;
                string var = null;
                var = element.GetAttribute("is-signal-connector");
                // bool.Parse accepts only True or False without regard to case, so a missing or
                // misspelt flag throws and the method returns false.
                isSignalConnector = bool.Parse(var);
                var = element.GetAttribute("is-signal-line-connection");
                isSignalLineConnectionPoint = bool.Parse(var);
                SignalLineGraphic slg;
                // The operator and parent line are read only for a junction that carries a type
                // attribute; the parent line must already be in IdObjectMap.
                if (isSignalLineConnectionPoint && element.HasAttribute("signal-line-connection-type"))
                {
                    var = element.GetAttribute("signal-line-connection-type");
                    connectionType = (ConnectionOperator)Enum.Parse(typeof(ConnectionOperator), var);
                    var = element.GetAttribute("connection-signal-line-id");
                    slg = dsdTop.IdObjectMap[int.Parse(var)] as SignalLineGraphic;
                    // The point is registered with its parent line directly and the field is
                    // assigned without the property, so the relative position read later from the
                    // file is kept rather than recalculated.
                    slg.addNewConnector(this);
                    connectionParentLine = slg;
                }
                // The owning line must be created before its points: its point list already holds
                // an entry at points-index, and that entry is swapped for this object.
                if (element.HasAttribute("signal-line-id"))
                {
                    var = element.GetAttribute("signal-line-id");
                    slg = dsdTop.IdObjectMap[int.Parse(var)] as SignalLineGraphic;
                    signalLine = slg;
                    var = element.GetAttribute("points-index");
                    int index = int.Parse(var);
                    List<SignalLinePointGraphic> slg_Points = slg.getPointList();
                    // Example: points-index 2 in a list of four replaces the third entry; an index
                    // outside the list throws from RemoveAt and the method returns false.
                    slg_Points.RemoveAt(index);
                    slg_Points.Insert(index, this);
                    slg.setPointList(slg_Points);
                }
                var = element.GetAttribute("relative-pos");
                // NumberStyles.Float accepts a sign, decimal point and exponent, but no thousands
                // separator.
                connectionRelPos = double.Parse(var.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
                var = element.GetAttribute("previous-relative-point-number");
                connectionPointNo = int.Parse(var);
                var = element.GetAttribute("x-rel");
                xRel = double.Parse(var.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
                var = element.GetAttribute("y-rel");
                yRel = double.Parse(var.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
                // Every child element is one serialized sub object, rebuilt by readXML and
                // attached to this point.
                foreach (XmlElement subElement in element.ChildNodes)
                {
                    GraphicObject sub = GraphicObject.readXML(subElement, dsdTop);
                    addSubObject(sub);
                }
                return true;
            }
            catch (System.Exception e)
            {
                SharedTools.Log("SignalLinePointGraphic createXML failed: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Rebuilds the drawing primitives from scratch after the base resize, depending on the
        /// point's kind, the edit mode and what is selected.
        /// </summary>
        protected internal override void Resize()
        {
            base.Resize();
            Primitives.Clear();
            // A junction always draws its operator sign; the selection frame and the small control
            // circle are added on top only in the cases below.
            if (isSignalLineConnectionPoint)
            {
                // Show the selection frame, the signal line connection sign and the control circle
                if (Dsd.SelectedObject != null && this == Dsd.SelectedObject)
                {
                    // show control frame at selected connection points
                    Primitives.Add(new PrimitiveRectangle(x - ConnectionDiameter / 2 - ConnectionDiameter / 4,
                        y - ConnectionDiameter / 2 - ConnectionDiameter / 4,
                        ConnectionDiameter + ConnectionDiameter / 2, ConnectionDiameter + ConnectionDiameter / 2,
                        DSD.Styles.GrayLine1));
                }
                // Example with ConnectionDiameter 10: the selection frame is 15 by 15 and starts
                // 7.5 left of and above the point, the Or circle spans x−5 to x+5.
                switch (connectionType)
                {
                    case ConnectionOperator.Or: Primitives.Add(new PrimitiveEllipse(x - ConnectionDiameter / 2, y - ConnectionDiameter / 2, 
                        ConnectionDiameter, ConnectionDiameter, DSD.Styles.SelectionStyleBorder)); break;
                    // The And stroke runs from (x−5, y+5) to (x+5, y−5); the And2 stroke below
                    // runs the other diagonal, from (x−5, y−5) to (x+5, y+5).
                    case ConnectionOperator.And: Primitives.Add(new PrimitiveLine(x - ConnectionDiameter / 2, y - ConnectionDiameter / 2 + ConnectionDiameter,
                        x - ConnectionDiameter / 2 + ConnectionDiameter, y - ConnectionDiameter / 2, 
                        DSD.Styles.DiagramLineBold)); break;
                    case ConnectionOperator.And2: Primitives.Add(new PrimitiveLine(x - ConnectionDiameter / 2, y - ConnectionDiameter / 2, 
                        x - ConnectionDiameter / 2 + ConnectionDiameter, y - ConnectionDiameter / 2 + ConnectionDiameter,
                        DSD.Styles.DiagramLineBold)); break;
                }
                // && binds tighter than ||, so the control circle shows either in line-drawing
                // mode or when the owning line is the selected object.
                if (Dsd.Mode == EditMode.DrawSignalLine || Dsd.SelectedObject != null && Dsd.SelectedObject == signalLine)
                    Primitives.Add(new PrimitiveEllipse(x - PointDiameter / 2, y - PointDiameter / 2, PointDiameter, PointDiameter,
                        DSD.Styles.GrayLine1));
            }
            else
            {
                // Show the control circle and the segment points of a selected signal line and the selection frame of a selected point
                if (Dsd.Mode == EditMode.DrawSignalLine || Dsd.SelectedObject != null && Dsd.SelectedObject == signalLine)
                {
                    // An ordinary point gets no primitives at all unless the diagram is in
                    // line-drawing mode, its line is selected or the point itself is selected, so
                    // it is otherwise invisible.
                    Primitives.Add(new PrimitiveEllipse(x - PointDiameter / 2, y - PointDiameter / 2, PointDiameter, PointDiameter,
                        DSD.Styles.GrayLine1));
                    if (Dsd.SelectedObject != null && this == Dsd.SelectedObject)
                    {
                        Primitives.Add(new PrimitiveEllipse(x - PointDiameter / 2, y - PointDiameter / 2, 
                            PointDiameter, PointDiameter, DSD.Styles.BlackFrameWhiteStyle));
                    }
                }
                // A selected point gets its control circle and white frame whether or not its line
                // is selected.
                if (Dsd.SelectedObject != null && this == Dsd.SelectedObject)
                {
                    // Show control circle for this point in a selected line and a selection frame around
                    Primitives.Add(new PrimitiveEllipse(x - PointDiameter / 2, y - PointDiameter / 2, 
                        PointDiameter, PointDiameter, DSD.Styles.GrayLine1));
                    Primitives.Add(new PrimitiveEllipse(x - PointDiameter / 2, y - PointDiameter / 2, 
                        PointDiameter, PointDiameter, DSD.Styles.BlackFrameWhiteStyle));
                }
            }
        }

        /// <summary>
        /// Adds temporary primitives for the current mouse position to Dsd.Overlays; x and y are
        /// the mouse coordinates and are converted to viewport coordinates before drawing.
        /// </summary>
        protected internal override void updatePreviewPrimitives(double x, double y)
        {
            List<Primitive> previewPrimList;
            try
            {
                // Reading the overlay list can throw DataStructureCorruptedException, and a null
                // list means there is nothing to draw into.
                previewPrimList = Dsd.Overlays;
                if (previewPrimList == null) return;
            }
            catch (DataStructureCorruptedException)
            {
                // ignored, called on MouseMove
                return;
            }
            // x_ and y_ start as the top-left corner of the point's circle, 4 units left of and
            // above its centre.
            bool clickIsHolds = false;
            double x_ = this.x - PointDiameter / 2;
            double y_ = this.y - PointDiameter / 2;
            double x2 = x;
            double y2 = y;
            // Only Select, DrawSignalLine and Move produce a preview; other modes add nothing.
            switch (Dsd.Mode)
            {
                case EditMode.Select:
                    // check for double click - Mouse down did select the point so it must be ignored for preview
                    if (Dsd.SelectedObject == this) return;
                    // Hovering in select mode shows a gray circle over an unselected point.
                    x_ = this.x - PointDiameter / 2;
                    y_ = this.y - PointDiameter / 2;
                    Dsd.ToViewportCoordinates(ref x_, ref y_, parent);
                    previewPrimList.Add(new PrimitiveEllipse(x_, y_, PointDiameter, PointDiameter,
                        DSD.Styles.GrayLine1));
                    break;
                case EditMode.DrawSignalLine:
                    // preview drawing of signal line as a straight line
                    if (signalLine != null && (IsSignalConnector || IsSignalLineConnectionPoint)) return;
                    // The start corner and the mouse position are converted separately because
                    // they may belong to different parents.
                    x_ = this.x - PointDiameter / 2;
                    y_ = this.y - PointDiameter / 2;
                    x2 = x;
                    y2 = y;
                    Dsd.ToViewportCoordinates(ref x2, ref y2, parent);
                    Dsd.ToViewportCoordinates(ref x_, ref y_, parent);
                    // While the mouse is held on a connector, the preview routes the new line to
                    // the grid point under the mouse in three segments; failing to find a column
                    // leaves the switch without drawing.
                    if (IsSignalConnector && Dsd.IsMouseDown)
                    {
                        DiagramColumnGraphic dcg;
                        try
                        {
                            dcg = (DiagramColumnGraphic)Dsd.getColumnAt(y2);
                        }
                        catch (System.Exception)
                        {
                            break;
                        }
                        // The target is snapped to the column grid and converted back to viewport
                        // coordinates before the bends are computed.
                        Dsd.Viewport.calculateCoordinatesForGraphicObject(dcg, ref x2, ref y2);
                        int a, b;
                        dcg.snapToGrid(x2, y2, out x2, out y2, out a, out b);
                        Dsd.ToViewportCoordinates(ref x2, ref y2, dcg);
                        double x3 = x_;
                        // y3 equals y2 minus half the horizontal distance, whichever side the
                        // target is on. Example: x_ 0, y_ 0, x2 40, y2 100 gives y3 80, vyc 40,
                        // hxc 0, so the lines run (4,4), (4,44), (4,84), (40,100).
                        double y3 = y2 + ((x_ < x2) ? .5 : -.5) * (x_ - x2);
                        double hxc, vyc;
                        // When the bend would lie above the start, midpoints are used instead.
                        // Example: x_ 0, y_ 100, x2 40, y2 0 gives y3 −20, then x3 and hxc 20, vyc
                        // 75, y3 25, and the lines run (4,104), (24,79), (24,29), (40,0).
                        if (y3 < y_)
                        {
                            double midx = (x_ + x2) / 2;
                            double midy = (y_ + y2) / 2;
                            hxc = midx;
                            x3 = midx;
                            vyc = (y_ + midy) / 2;
                            y3 = (y2 + midy) / 2;
                        }
                        else
                        {
                            vyc = (y_ + y3) / 2;
                            hxc = x_;
                        }
                        previewPrimList.Insert(0, new PrimitiveLine(x_ + PointDiameter / 2, y_ + PointDiameter / 2,
                            hxc + PointDiameter / 2, vyc + PointDiameter / 2, DSD.Styles.BlackLine2));
                        previewPrimList.Insert(0, new PrimitiveLine(hxc + PointDiameter / 2, vyc + PointDiameter / 2,
                            x3 + PointDiameter / 2, y3 + PointDiameter / 2, DSD.Styles.BlackLine2));
                        previewPrimList.Insert(0, new PrimitiveLine(x3 + PointDiameter / 2, y3 + PointDiameter / 2,
                            x2, y2, DSD.Styles.BlackLine2));
                        Dsd.OnCursorChange(Cursors.Arrow);
                        break;
                    }
                    // While a point is dragged, a node other than the one its own position snaps
                    // to is offered as a target when the pointer is inside it.
                    if (Dsd.IsDragging && Dsd.IsMouseMoving)
                    {
                        // Hold the point at the border of DistanceStepDiagram
                        double xt = x, yt = y;
                        Dsd.ToViewportCoordinates(ref xt, ref yt, parent);
                        // Without a diagram column as parent the break leaves the switch, so no
                        // preview is drawn.
                        DiagramColumnGraphic dcg = parent as DiagramColumnGraphic;
                        if (dcg == null)
                        {
                            // the point muss be moved in a diagram column
                            break;
                        }
                        DiagramColumnGraphic dcg2;
                        try
                        {
                            // The column under the pointer can differ from the point's own column;
                            // a missing column or a failed lookup ends the preview.
                            dcg2 = (DiagramColumnGraphic)Dsd.getColumnAt(yt);
                            if (dcg2 == null)
                            {
                                break;
                            }
                        }
                        catch (System.Exception)
                        {
                            break;
                        }
                        Dsd.Viewport.calculateCoordinatesForGraphicObject(dcg2, ref xt, ref yt);
                        int a = dcg2.getStep(xt);
                        int b = dcg2.getState(yt);
                        // The node under the pointer is found from the step and state indices of
                        // that column.
                        NodeGraphic mg = dcg2.findNode(a, b);
                        double rx, ry;
                        // snapToGrid overwrites a and b with the grid cell of the point's own
                        // position, and the following findNode compares that node with the one
                        // under the pointer.
                        if (mg != null && dcg.snapToGrid(this.x, this.y, out rx, out ry, out a, out b) &&
                            mg != dcg.findNode(a, b) && mg.IsPointInside(xt, yt))
                        {
                            xt = X; yt = Y;
                            double x3 = mg.X + NodeGraphic.Radius;
                            double y3 = mg.Y + NodeGraphic.Radius;
                            Dsd.ToViewportCoordinates(ref xt, ref yt, Parent);
                            Dsd.ToViewportCoordinates(ref x3, ref y3, mg.Parent);
                            double midy = (yt + y3) / 2;
                            double vxc = (xt + x3) / 2;
                            double vyc = (yt + midy) / 2;
                            double hyc = (y3 + midy) / 2;
                            // The middle segment is shifted 20 units: left when the node lies
                            // below or level with the point, right when it lies above. Example:
                            // from (0,0) to (100,200): midy 100, vxc 30, vyc 50, hyc 150.
                            if (yt <= y3) vxc -= 20; else vxc += 20;
                            double hxc = vxc;
                            previewPrimList.Insert(0, new PrimitiveLine(xt, yt, vxc, vyc, DSD.Styles.BlackLine2));
                            previewPrimList.Insert(0, new PrimitiveLine(vxc, vyc, hxc, hyc, DSD.Styles.BlackLine2));
                            previewPrimList.Insert(0, new PrimitiveLine(hxc, hyc, x3, y3, DSD.Styles.BlackLine2));
                            Dsd.OnCursorChange(DSD.ConnectCursor);
                            break;
                        }
                        // Reached only when no other node is offered, so the cursor returns to the
                        // arrow.
                        Dsd.OnCursorChange(Cursors.Arrow);
                    }
                    // The unaligned target is kept so it can be restored when alignment fails and
                    // used for the connection search.
                    double d_x2 = x2;
                    double d_y2 = y2;
                    // Straighten the line
                    if (Control.ModifierKeys == Keys.Shift)
                    {
                        // With Shift held allignPoint may straighten the target; when it returns
                        // false the original target is restored, and a true result also skips the
                        // connection search below.
                        if (!(clickIsHolds = SignalLineGraphic.allignPoint(ref x2, ref y2, this)))
                        {
                            x2 = d_x2;
                            y2 = d_y2;
                        }
                    }
                    // search for connection points of an defined signal line only at the ends and inside of an ORed Or an ANDed line 
                    if (signalLine == null || signalLine.isFirstPoint(this) || signalLine.isLastPoint(this))
                    {
                        // The search runs only for free points and for the ends of a line, since a
                        // new segment can only start from those.
                        bool connectionPointFound = false;
                        double x3 = d_x2;
                        double y3 = d_y2;
                        try
                        {
                            SignalLineGraphic g = null;
                            // FindSignalLineAt looks for another line near the unaligned target
                            // and returns the hit position in x3 and y3.
                            if (!clickIsHolds) connectionPointFound = Dsd.FindSignalLineAt(x3, y3, Dsd.Viewport, out g, out x3, out y3);
                            // A hit on the point's own line does not count as a connection.
                            if (connectionPointFound && signalLine != null && g == signalLine) connectionPointFound = false;
                            // With no line found, a node of the column under the mouse is tried
                            // instead; holding Alt prevents snapping to a node.
                            if (!connectionPointFound && !clickIsHolds)
                            {
                                x3 = x;
                                y3 = y;
                                Dsd.ToViewportCoordinates(ref x3, ref y3, Parent);
                                // search for a diagram column where a grid point would snap,
                                // ignoring an parent to avoid exception if the mouse is outside an diagram column
                                DiagramColumnGraphic dcg = null;
                                try
                                {
                                    dcg = (DiagramColumnGraphic)Dsd.getColumnAt(y3);
                                    if (dcg == null)
                                    {
                                        break;
                                    }
                                }
                                catch (System.Exception)
                                {
                                    // A failed column lookup leaves the switch as well.
                                    break;
                                }
                                Dsd.Viewport.calculateCoordinatesForGraphicObject(dcg, ref x3, ref y3);
                                int i, j;
                                // On a node hit, x3 and y3 become the node's grid coordinates
                                // converted back to the viewport.
                                if (dcg.isOnNode(x3, y3, out i, out j) &&
                                    Control.ModifierKeys != Keys.Alt)
                                {
                                    connectionPointFound = true;
                                    x3 = dcg.getStepX(i);
                                    y3 = dcg.getStateY(j);
                                    Dsd.ToViewportCoordinates(ref x3, ref y3, dcg);
                                }
                                else
                                {
                                    x3 = d_x2;
                                    y3 = d_y2;
                                }
                            }
                        }
                        catch (DataStructureCorruptedException)
                        {
                            // After the message the preview still draws, using whatever was found
                            // before the error.
                            MessageBox.Show("The DistanceStepDiagram data structure is corrupted. " +
                                "The current state of work is copied to the clipboard.");
                        }
                        // Without a target the preview is a line to the mouse with a small circle;
                        // with a target it is a line to the snapped position with a junction-sized
                        // circle and the connect cursor.
                        if (!connectionPointFound)
                        {
                            previewPrimList.Insert(0, new PrimitiveLine(x_ + PointDiameter / 2,
                                y_ + PointDiameter / 2,
                                x2, y2, DSD.Styles.BlackLine2));
                            previewPrimList.Insert(0, new PrimitiveEllipse(x2 - PointDiameter / 2,
                                y2 - PointDiameter / 2,
                                PointDiameter, PointDiameter, DSD.Styles.SignalConnectorLine));
                            Dsd.OnCursorChange(Cursors.Arrow);
                        }
                        else
                        {
                            previewPrimList.Insert(0, new PrimitiveLine(x_ + ConnectionDiameter / 2,
                                y_ + ConnectionDiameter / 2,
                                x3, y3, DSD.Styles.BlackLine2));
                            previewPrimList.Insert(0, new PrimitiveEllipse(x3 - ConnectionDiameter / 2,
                                y3 - ConnectionDiameter / 2,
                                ConnectionDiameter, ConnectionDiameter, DSD.Styles.SignalConnectorLine));
                            Dsd.OnCursorChange(DSD.ConnectCursor);
                        }
                    }
                    break;
                case EditMode.Move:
                    // preview moving a selected signal line point
                    if (!Dsd.IsMouseMoving || !Dsd.IsEditable) return;
                    // Resizing the owning line clears its control-point primitives during the
                    // move.
                    if (signalLine != null) signalLine.Resize(); // remove red control points
                    // Subtracting the anchor keeps the offset between the grab position and the
                    // point's centre while it follows the mouse.
                    x2 = x - Dsd.AnchorX;
                    y2 = y - Dsd.AnchorY;
                    Dsd.ToViewportCoordinates(ref x2, ref y2, parent);
                    // A junction can only slide along its parent line, so the preview is projected
                    // onto that path and drawn with the junction's operator sign.
                    if (IsSignalLineConnectionPoint && ConnectionParentLine != null)
                    {
                        int n = 0;
                        // findPointOnPath moves x2 and y2 onto the parent line by reference; the
                        // segment index it returns is not needed for the preview.
                        ConnectionParentLine.findPointOnPath(ref x2, ref y2, ref n);
                        switch (connectionType)
                        {
                            case ConnectionOperator.Or: previewPrimList.Add(new PrimitiveEllipse(x2 - ConnectionDiameter / 2, y2 - ConnectionDiameter / 2,
                                ConnectionDiameter, ConnectionDiameter, DSD.Styles.SignalConnectorLine)); break;
                            case ConnectionOperator.And: previewPrimList.Add(new PrimitiveLine(x2 - ConnectionDiameter / 2,
                                y2 - ConnectionDiameter / 2 + ConnectionDiameter,
                                x2 - ConnectionDiameter / 2 + ConnectionDiameter,
                                y2 - ConnectionDiameter / 2, DSD.Styles.DiagramLineBold)); break;
                            case ConnectionOperator.And2: previewPrimList.Add(new PrimitiveLine(x2 - ConnectionDiameter / 2,
                                y2 - ConnectionDiameter / 2,
                                x2 - ConnectionDiameter / 2 + ConnectionDiameter,
                                y2 - ConnectionDiameter / 2 + ConnectionDiameter, DSD.Styles.DiagramLineBold)); break;
                        }
                    }
                    else
                    {
                        x2 = x - Dsd.AnchorX;
                        y2 = y - Dsd.AnchorY;
                        Dsd.ToViewportCoordinates(ref x2, ref y2, parent);
                        // Shift aligns only points that belong to a line, and a successful
                        // alignment skips the node snapping.
                        if (SignalLine != null && Control.ModifierKeys == Keys.Shift)
                        {
                            clickIsHolds = SignalLineGraphic.allignPoint(ref x2, ref y2, this);
                        }
                        // Without alignment or Alt, the preview snaps to the node under the
                        // pointer; outside any column the preview ends without drawing.
                        if(!clickIsHolds && Control.ModifierKeys != Keys.Alt) {
                            // check for connection to target column
                            DiagramColumnGraphic dcg = null;
                            try
                            {
                                dcg = (DiagramColumnGraphic)Dsd.getColumnAt(y2);
                                if (dcg == null)
                                {
                                    // if mouse is out of diagram targetColumn will be null
                                    break;
                                }
                                x_ = x2;
                                y_ = y2;
                                Dsd.Viewport.calculateCoordinatesForGraphicObject(dcg, ref x_, ref y_);
                                int i = dcg.getStep(x_);
                                int j = dcg.getState(y_);
                                NodeGraphic mg = dcg.findNode(i, j);
                                // The snap needs both a node at the grid cell and the pointer
                                // inside that node.
                                if (mg != null && mg.IsPointInside(x_, y_))
                                {
                                    x2 = dcg.getStepX(i);
                                    y2 = dcg.getStateY(j);
                                    Dsd.ToViewportCoordinates(ref x2, ref y2, dcg);
                                    Dsd.OnCursorChange(DSD.ConnectCursor);
                                }
                                else Dsd.OnCursorChange(Cursors.Arrow);
                            }
                            catch (System.Exception)
                            { break; }
                        }
                        else
                        {
                            Dsd.OnCursorChange(Cursors.Arrow);
                        }
                        if (IsSignalConnector)
                        {
                            x2 = x;
                            y2 = y;
                        }
                        previewPrimList.Insert(0, new PrimitiveEllipse(x2 - PointDiameter / 2,
                            y2 - PointDiameter / 2,
                            PointDiameter, PointDiameter, DSD.Styles.SignalConnectorLine));
                    }
                    // Rubber-band lines to both neighbours show how the adjoining segments would
                    // bend; each neighbour's position is converted through its own parent.
                    SignalLinePointGraphic spl = NextPoint;
                    if (spl != null)
                    {
                        x_ = spl.x;
                        y_ = spl.y;
                        Dsd.ToViewportCoordinates(ref x_, ref y_, spl.parent != parent ? spl.parent : parent);
                        previewPrimList.Insert(0, new PrimitiveLine(x2, y2, x_, y_, DSD.Styles.BlackLine2));
                    }
                    SignalLinePointGraphic spl2 = PreviousPoint;
                    if (spl2 != null)
                    {
                        x_ = spl2.x;
                        y_ = spl2.y;
                        Dsd.ToViewportCoordinates(ref x_, ref y_, spl2.parent != parent ? spl2.parent : parent);
                        previewPrimList.Insert(0, new PrimitiveLine(x2, y2, x_, y_, DSD.Styles.BlackLine2));
                    }
                    break;
            }
        }

        /// <summary>Mouse handle.</summary>
        /// <param name="x">X-coordinate of the mouse click.</param>
        /// <param name="y">Y-coordinate of the mouse click.</param>
        protected internal override int LeftMouseDown(double x, double y)
        {
            // In line-drawing mode a click selects this point as the start of a new segment only
            // if it is hit, is free or a plain line end, and the current selection cannot itself
            // be continued; 1 means handled, 0 not handled, and other modes go to the base
            // handler.
            switch (Dsd.Mode)
            {
                case EditMode.DrawSignalLine:
                    // test on connector (point or line connection), allow selecting connectors of a new line only if
                    // no line is defined yet
                    SignalLinePointGraphic spg = Dsd.SelectedObject as SignalLinePointGraphic;
                    // The current selection may be replaced when nothing is selected or it is an
                    // inner point, a connector or a junction of an existing line.
                    if ((spg == null || spg.SignalLine != null && (
                        (!spg.IsLastPoint && !spg.IsFirstPoint) || spg.IsSignalConnector || spg.IsSignalLineConnectionPoint)) &&
                        IsPointInside(x, y) && (SignalLine == null || 
                        ((IsFirstPoint || IsLastPoint) && !IsSignalConnector && !IsSignalLineConnectionPoint)))
                    {
                        // accept only end or break or OR connection points of an undefined line
                        Dsd.SelectedObject = this;
                        return 1;
                    }
                    return 0;
            }
            return base.LeftMouseDown(x, y);
        }

        /// <summary>Mouse handle.</summary>
        protected internal override int LeftMouseUp(double x, double y)
        {
            // Finishes a move of the selected point; -1 reports an aborted move, 1 a completed
            // one, and other cases fall through to the base handler.
            switch(Dsd.Mode) 
            {
                case EditMode.Move:
                    try
                    {
                        // Only the selected point handles the release, and only after the mouse
                        // has actually moved.
                        if (Dsd.SelectedObject == null || this != Dsd.SelectedObject || !Dsd.IsMouseMoving) break;
                        double x_ = x;
                        double y_ = y;
                        // The release position goes to viewport coordinates; a position more than
                        // 10 units left of or above the viewport origin is then moved to the
                        // origin, while one up to 10 units outside stays as it is.
                        if (!Dsd.ToViewportCoordinates(ref x_, ref y_, parent))
                        {
                            break;
                        }
                        // test for point outside of diagram and shift to border
                        if (x_ < Dsd.Viewport.X - 10) x_ = Dsd.Viewport.X;
                        if (y_ < Dsd.Viewport.Y - 10) y_ = Dsd.Viewport.Y;
                        // search for target diagram column
                        DiagramColumnGraphic l_dcg = null;
                        try
                        {
                            // The target column is found from the vertical position; none found or
                            // a failed lookup aborts with -1.
                            l_dcg = (DiagramColumnGraphic)Dsd.getColumnAt(y_);
                            if (l_dcg == null)
                            {
                                return -1;
                            }
                        }
                        catch (System.Exception)
                        {
                            return -1;
                        }
                        // Shift alignment applies only to points of a line, and the column is
                        // looked up again because alignment may change the vertical position.
                        bool isAlligned = false;
                        // Straighten the line
                        if (SignalLine != null && Control.ModifierKeys == Keys.Shift)
                        {
                            isAlligned = SignalLineGraphic.allignPoint(ref x_, ref y_, this);
                            l_dcg = (DiagramColumnGraphic)Dsd.getColumnAt(y_);
                        }
                        // Ordinary points and connectors move freely; junctions are handled in the
                        // else branch and stay on their parent line.
                        if (!IsSignalLineConnectionPoint)
                        {
                            if (l_dcg == null)
                            {
                                Dsd.IsEditable = false;
                                break;
                            }
                            if (!Dsd.IsMouseMoving)
                            {
                                return base.LeftMouseUp(x, y);
                            }
                            // step up to new parent diagram column
                            Dsd.SaveUndoState();
                            // The undo state is saved before the point changes parent, so one undo
                            // restores both the parent and the position.
                            if (l_dcg != parent) // a new diagram column
                            {
                                removeFromParent();
                                l_dcg.addSubObject(this);
                            }
                            // Coordinates are converted into the local coordinates of the
                            // (possibly new) parent before they are stored.
                            Dsd.Viewport.calculateCoordinatesForGraphicObject(parent, ref x_, ref y_);
                            if (!isAlligned)
                            {
                                double x2 = x_;
                                double y2 = y_;
                                int i = l_dcg.getStep(x2);
                                int j = l_dcg.getState(y2);
                                NodeGraphic mg = l_dcg.findNode(i, j);
                                // Without Alt, a release inside a node snaps the point to that
                                // node's grid position.
                                if (mg != null && mg.IsPointInside(x2, y2) && Control.ModifierKeys != Keys.Alt)
                                {
                                    this.x = l_dcg.getStepX(i);
                                    this.y = l_dcg.getStateY(j);
                                }
                                else
                                {
                                    // isAlligned is false in this branch, so the anchor offset is
                                    // subtracted to keep the grab offset.
                                    this.x = x_ - (isAlligned ? 0 : Dsd.AnchorX);
                                    this.y = y_ - (isAlligned ? 0 : Dsd.AnchorY);
                                }
                            }
                            else
                            {
                                this.x = x_;
                                this.y = y_;
                            }
                            // The relative position is recomputed from the new absolute position,
                            // as in the constructor.
                            xRel = this.x / Dsd.StepWidth;
                            yRel = this.y / Dsd.RowHeight;
                            if (signalLine != null)
                            {
                                try 
                                {
                                    // Every line's bounds are refreshed, because moving this point
                                    // changes its own line and possibly lines that join it.
                                    Dsd.SignalLines.ForEach((slg) => slg.UpdateBounds());
                                }
                                catch (DataStructureCorruptedException)
                                {
                                    return -1;
                                }
                            }
                            // Leaving move mode here ends the move after a single release.
                            Dsd.Mode = EditMode.Select;// set escape from move mode
                            Resize();
                            Dsd.OnCursorChange(Cursors.Arrow);
                            return 1;
                        }
                        else
                        {   
                            // The junction branch starts again from the raw release position,
                            // dropping any clamping or alignment done above.
                            x_ = x;
                            y_ = y;
                            Dsd.ToViewportCoordinates(ref x_, ref y_, parent);
                            if (ConnectionParentLine != null && Dsd.IsEditable)
                            {
                                int a = -1;
                                x_ -= Dsd.AnchorX;
                                y_ -= Dsd.AnchorY;
                                // After removing the anchor offset the position is projected onto
                                // the parent line, so the junction cannot leave that path.
                                connectionParentLine.findPointOnPath(ref x_, ref y_, ref a);
                                l_dcg = (DiagramColumnGraphic)Dsd.getColumnAt(y_);
                                if (l_dcg == null)
                                {
                                    Dsd.IsEditable = false;
                                    break;
                                }
                                if (!Dsd.IsMouseMoving)
                                {
                                    return base.LeftMouseUp(x, y);
                                }
                                // As for ordinary points, the undo state is saved before the
                                // parent change.
                                Dsd.SaveUndoState();
                                if (parent != l_dcg) // a new target diagram column
                                {
                                    removeFromParent();
                                    l_dcg.addSubObject(this);
                                }
                                Dsd.Viewport.calculateCoordinatesForGraphicObject(parent, ref x_, ref y_);
                                X = x_;
                                Y = y_;
                                // Recomputes the segment index and relative position from the new
                                // location on the parent line.
                                UpdateConnectionPosition();
                                if (signalLine != null)
                                {
                                    try
                                    {
                                        Dsd.SignalLines.ForEach((slg) => slg.UpdateBounds());
                                    }
                                    catch (DataStructureCorruptedException) 
                                    {
                                        MessageBox.Show("The DistanceStepDiagram data structure is corrupted. " +
                                            "The current state of work is copied to the clipboard.");
                                    }
                                }
                                Dsd.Mode = EditMode.Select;// set escape from this move mode
                                Dsd.OnCursorChange(Cursors.Arrow);
                                return 1;
                            }
                        }
                    }
                    catch (System.Exception)
                    { return -1; }
                    // A junction with no parent line, or in a non-editable diagram, falls through
                    // to the base handler after this break.
                    break;
                case EditMode.DrawSignalLine:
                    // A release while dragging in line-drawing mode keeps the point selected and
                    // returns 0 without creating a segment.
                    if (Dsd.IsDragging) return 0;// hold point, but nothing created
                    break;
            }
            int ret = base.LeftMouseUp(x, y);
            return ret;
        }

        /// <summary>Mouse handle.</summary>
        protected internal override int MouseMove(double x, double y)
        {
            // Hover and drag previews are handled here; 1 means handled, 0 means ignored, and
            // anything else goes to the base handler.
            int ret = 0;
            switch (Dsd.Mode)
            {
                case EditMode.Select:
                    // for preview point
                    if (IsPointInside(x, y) && (Dsd.SelectedObject == null || (Dsd.SelectedObject != null && this != Dsd.SelectedObject)))
                    {
                        // In select mode only an unselected point under the mouse shows the hover
                        // preview.
                        updatePreviewPrimitives(x, y);
                        return 1;
                    }
                    break;
                case EditMode.DrawSignalLine:
                case EditMode.Move:
                    // for preview selected or moving point (preview on mouse down or move)
                    if (Dsd.SelectedObject != null && Dsd.SelectedObject == this)
                    {
                        // Drawing cannot start from an inner point, connector or junction of an
                        // existing line, so those return 0 without a preview.
                        if (Dsd.Mode == EditMode.DrawSignalLine && SignalLine != null &&
                            ((!IsFirstPoint && !IsLastPoint) || IsSignalConnector || IsSignalLineConnectionPoint)) return 0;// no start of defined lines supported
                        updatePreviewPrimitives(x, y);
                        ret = 1;
                    }
                    if(ret != 0) 
                        return ret;
                    break;
            }
            return base.MouseMove(x, y);
        }

        /// <summary>Key handle.</summary>
        protected internal override int KeyDown(Keys key, bool control, bool shift, bool alt)
        {
            // Only the selected point reacts, and only to Delete; other keys go to the base
            // handler.
            if (Dsd.SelectedObject != null && Dsd.SelectedObject == this && key == Keys.Delete)
            {
                // The undo state is saved before any structure changes.
                Dsd.SaveUndoState();
                // A connector stays on its signal: it is taken out of its line and added back to
                // the parent it had before deletePoint, then its line link is cleared.
                if (isSignalConnector)
                {
                    if (signalLine != null)
                    {
                        GraphicObject oldParent = parent;
                        SignalLine.deletePoint(this);
                        oldParent.addSubObject(this);
                        signalLine = null;
                    }
                }
                else
                {
                    // A junction is unregistered from the line it joins before the point itself is
                    // removed.
                    if (IsSignalLineConnectionPoint) ConnectionParentLine.removeConnector(this);
                    if (SignalLine == null)
                    {
                        removeFromParent();
                    }
                    else
                    {
                        SignalLine.deletePoint(this);
                    }
                }
                // The selection is cleared because the point may no longer be part of the diagram.
                Dsd.SelectedObject = null;
                return 1;
            }
            return base.KeyDown(key, control, shift, alt);
        }

        /// <summary>
        /// A double click on a junction opens the operator dialog, and one on a connector is passed
        /// on to its parent; other points return 0.
        /// </summary>
        protected internal override int MouseDoubleClick(double x, double y)
        {
            int ret = 0;
            // Clicks outside the point are ignored before any mode is checked.
            if (!IsPointInside(x, y)) return 0;
            else if(IsSignalLineConnectionPoint && (Dsd.Mode == EditMode.Select || 
                Dsd.Mode == EditMode.Move && !Dsd.IsMouseMoving))
            {
                // In Move mode the dialog opens only when the mouse has not moved, so a finished
                // drag does not open it.
                SignalLinkDialog signallineconnectiontype = new SignalLinkDialog(connectionType, Dsd.Help);
                if (signallineconnectiontype.ShowDialog() == DialogResult.OK)
                {
                    // An undo state is saved and the sign redrawn only when the chosen operator
                    // differs; a cancelled dialog changes nothing but still returns 1.
                    if (connectionType != signallineconnectiontype.ConverterType)
                    {
                        Dsd.SaveUndoState();
                        connectionType = signallineconnectiontype.ConverterType;
                        Resize();// update point representation
                    }
                }
                return 1;
            } 
            else if (IsSignalConnector) 
            {
                // The parent's own position is passed, so the parent's hit test succeeds whatever
                // point of it the forwarding came from.
                return Parent.MouseDoubleClick(Parent.X, Parent.Y);
            }
            return ret;
        }

        /// <summary>
        /// Hit test on a square of side PointDiameter around the centre, widened by
        /// BoundingBoxTolerance on each side except for connectors; the bounds are strict.
        /// </summary>
        protected internal override bool IsPointInside(double x, double y)
        {
            // Example: a point at x 100 with tolerance 2 accepts 94 < x < 106, while a connector
            // at 100 accepts only 96 < x < 104.
            if (x > this.x - PointDiameter / 2 - (IsSignalConnector ? 0 : BoundingBoxTolerance))
                if (x < this.x + PointDiameter / 2 + (IsSignalConnector ? 0 : BoundingBoxTolerance))
                    if (y > this.y - PointDiameter / 2 - (IsSignalConnector ? 0 : BoundingBoxTolerance))
                        if (y < this.y + PointDiameter / 2 + (IsSignalConnector ? 0 : BoundingBoxTolerance))
                            return true;
            return false;
        }

        /// <summary>
        /// A point cannot be resized, so only Inside and Outside are reported and no handle
        /// positions.
        /// </summary>
        protected internal override Positions getPosition(double x, double y)
        {
            return this.IsPointInside(x, y) ? Positions.Inside : Positions.Outside;
        }

        /// <summary>
        /// Returns the point's extent in viewport coordinates, measured from its centre, and
        /// reports success in every case.
        /// </summary>
        protected internal override bool getToplevelCoordinates(out double _f37e7_, out double _f37e8_, out double ymin,
            out double ymax)
        {
            // With width and height 8 the extent runs from −4 to 4 around the centre in both
            // directions before the conversion.
            _f37e7_ = -PointDiameter / 2;
            _f37e8_ = width - PointDiameter / 2;
            ymin = -PointDiameter / 2;
            ymax = height - PointDiameter / 2;
            Dsd.ToViewportCoordinates(ref _f37e7_, ref ymin, this);
            Dsd.ToViewportCoordinates(ref _f37e8_, ref ymax, this);
            return true;
        }

        #endregion methods

        #region private

        /// <summary>
        /// Sets the parent line without the property side effects: no registration as a connector
        /// and no recalculation of the position.
        /// </summary>
        internal void SetConnectionParentLine(SignalLineGraphic connLine)
        {
            connectionParentLine = connLine;
        }

        /// <summary>
        /// Recomputes ConnectionPointNo and ConnectionRelativePosition for a junction from its
        /// current position; for any other point it does nothing.
        /// </summary>
        internal void UpdateConnectionPosition()
        {
            if(!IsSignalLineConnectionPoint) return;
            double x_ = x;
            double y_ = y;
            int i = -1;
            Dsd.ToViewportCoordinates(ref x_, ref y_, parent);
            // findPointOnPath updates x_ and y_ onto the parent line by reference and sets i to
            // the index of the segment's start point.
            connectionParentLine.findPointOnPath(ref x_, ref y_, ref i);
            // calculate the relative position and the previous point number
            double f = 0.5;
            // When either segment end is missing the method returns early and the previous segment
            // index and fraction stay as they were.
            SignalLinePointGraphic spg1 = connectionParentLine.getGraphicObject(i);
            SignalLinePointGraphic spg2 = connectionParentLine.getGraphicObject(i + 1);
            if (spg1 == null || spg2 == null) return;
            double x1 = spg1.X, x2 = spg2.X, y1 = spg1.Y, y2 = spg2.Y;
            Dsd.ToViewportCoordinates(ref x1, ref y1, spg1.Parent);
            Dsd.ToViewportCoordinates(ref x2, ref y2, spg2.Parent);
            // The fraction uses x unless the segment is vertical within 0.01, then y; when both
            // ends coincide it stays 0.5. Example: x1 0, x2 100, x_ 25 gives f = (25 − 100) / (0 −
            // 100) = 0.75.
            if (Math.Abs(x1 - x2) > .01) f = (x_ - x2) / (x1 - x2);
            else if (Math.Abs(y1 - y2) > .01) f = (y_ - y2) / (y1 - y2);
            ConnectionRelativePosition = f;// relative position here (0..1)
            ConnectionPointNo = i;
        }

        #endregion private
    }
}
