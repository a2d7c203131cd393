using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Xml;


namespace FS5FunctionDiagram
{
    /// <summary>
    /// Arrow drawn as a filled triangle on a signal line; the vertices are kept apart from the base
    /// bounding box, which the constructor and both text and binary readers always derive as the
    /// triangle's min/max box.
    /// </summary>
    class SignalLineArrowGraphic : GraphicObject
    {
        // Location of the triangle's vertices
        private double x1;      // X of the unique vertex
        private double y1;      // Y of the unique vertex
        private double x2;      // X of one of the base vertices
        private double y2;      // Y of one of the base vertices
        private double x3;      // X of another base vertex
        private double y3;      // Y of another base vertex

        // True if the arrow is at a segment's start, false if it is at a segment's end
        private bool isStartArrow = true;

        // Default height and base of the arrow
        internal static double DefaultHeight { get { return 20; } }
        /// <summary>
        /// Used as height and base width when the move preview builds the grey arrow with
        /// calcArrow.
        /// </summary>
        internal static double DefaultWidth { get { return 8; } }

        /// <summary>
        /// Calculates the estimated position of the arrow on the parent SignalLineGraphic
        /// </summary>
        /// <param name="xClicked">X position of arrow</param>
        /// <param name="yClicked">Y position of arrow</param>
        /// <param name="xStart">X of a vertex of the line's segment</param>
        /// <param name="yStart">Y of a vertex of the line's segment</param>
        /// <param name="xEnd">X of another vertex of the line's segmen</param>
        /// <param name="yEnd">Y of another vertex of the line's segmen</param>
        /// <returns>Apparent position, 0 is Start, 1 is End, values in between are accordingly weighted</returns>
        private static double CalculateApparentPosition(double xClicked, double yClicked, double xStart, double yStart, double xEnd, double yEnd)
        {
            // Stays 0 when both axis displacements are 0.01 or less, so a degenerate segment is
            // then clamped to 0.01 below.
            double apparentPosition = 0;

            // Determine how weighted is (xClicked, yClicked): starting point, or the end point
            if (Math.Abs(xStart - xEnd) > 0.01) // There's a displacement on the X axis between the points
                apparentPosition = (xClicked - xEnd) / (xStart - xEnd);
            else if (Math.Abs(yStart - yEnd) > 0.01) // There's a displacement on the Y axis between the points
                apparentPosition = (yClicked - yEnd) / (yStart - yEnd);
            
            /// If (xApparent, yApparent) is too close to one of the points (which could lead to precision arrors),
            /// disambiguate it
            if (apparentPosition < 0.01)
                apparentPosition = 0.01;
            else if (apparentPosition > 0.99)
                apparentPosition = 0.99;

            // Result is always within 0.01 to 0.99, so the arrow never lands exactly on a vertex.
            // Example: start (0,0), end (100,0), click at x=25 gives (25-100)/(0-100) = 0.75.
            return apparentPosition;
        }

        /// <summary>
        /// Twice the signed area of the triangle p1, p2, p3; the sign tells on which side of the
        /// line p2-p3 the point p1 lies.
        /// </summary>
        internal static double Sign(double p1x, double p1y, double p2x, double p2y, double p3x, double p3y)
        {
            return (p1x - p3x) * (p2y - p3y) - (p2x - p3x) * (p1y - p3y);
        }

        /// <summary>
        /// A null arrow counts as not hit, so callers need not check for null first.
        /// </summary>
        internal static bool IsPointInTriangle(double pointX, double pointY, SignalLineArrowGraphic slag)
        {
            if (slag == null)
                return false;
            else
                return IsPointInTriangle(pointX, pointY, slag.x1, slag.y1, slag.x2, slag.y2, slag.x3, slag.y3);
        }

        /// <summary>
        /// Inside when the point lies on the same side of all three edges, whatever the vertex
        /// winding. A point exactly on an edge gives 0, which counts as not negative.
        /// </summary>
        internal static bool IsPointInTriangle(double ptx, double pty, double v1x, double v1y, double v2x, double v2y, double v3x, double v3y)
        {
            bool s1 = Sign(ptx, pty, v1x, v1y, v2x, v2y) < 0;
            bool s2 = Sign(ptx, pty, v2x, v2y, v3x, v3y) < 0;
            bool s3 = Sign(ptx, pty, v3x, v3y, v1x, v1y) < 0;

            // Example: triangle (0,0), (10,0), (0,10) and point (2,2) give three signs of equal
            // polarity, so the point is inside.
            return ((s1 == s2) && (s2 == s3));
        }

        public bool IsStartArrow { get => isStartArrow; set => isStartArrow = value; }
        public double Y1 { get => y1; }
        public double X1 { get => x1; }

        internal SignalLineArrowGraphic()
        {
        }

        /// <summary>
        /// Create an arrow from three vertices
        /// </summary>
        /// <param name="x1">X of vertex's corner of the arrow</param>
        /// <param name="y1">Y of vertex's corner of the arrow</param>
        /// <param name="x2">X of one vertex of one its sides</param>
        /// <param name="y2">Y of one vertex of one its sides</param>
        /// <param name="x3">X of one vertex of another of its sides</param>
        /// <param name="y3">Y of one vertex of another of its sides</param>
        /// <param name="isStartArrow">True if the arrow is at a segment's start, false if it is at a segment's end</param>
        /// <param name="dsd">Diagram the arrow belongs to</param>
        internal SignalLineArrowGraphic(
            double x1, 
            double y1, 
            double x2, 
            double y2, 
            double x3, 
            double y3,
            bool isStartArrow,
            DSD dsd) 
            : base(
                 Math.Min(Math.Min(x1, x2), x3),
                 Math.Min(Math.Min(y1, y2), y3),
                 Math.Max(Math.Max(x1, x2), x3) - Math.Min(Math.Min(x1, x2), x3), 
                 Math.Max(Math.Max(y1, y2), y3) - Math.Min(Math.Min(y1, y2), y3),
                 dsd)
        {
            // An arrow can be dragged and selected but never resized; its shape comes only from
            // the three vertices.
            Moveable = true;
            Selectable = true;
            Resizable = false;

            this.isStartArrow = isStartArrow;
            this.x1 = x1;
            this.y1 = y1;
            this.x2 = x2;
            this.y2 = y2;
            this.x3 = x3;
            this.y3 = y3;
        }

        /// <summary>
        /// Return the clone of the graphical object.
        /// This clone supports the drawing of isolated graphical objects for icons and FHs.
        /// </summary>
        /// <returns>A clone of the graphical object</returns>
        protected internal override GraphicObject Clone(bool cloneAll)
        {
            try
            {
                // CloneDic makes every object cloned once per cloning pass, so shared sub-objects
                // and cycles map to a single clone.
                if (CloneDic.ContainsKey(this))
                    return CloneDic[this];

                SignalLineArrowGraphic clone = new SignalLineArrowGraphic(x1, y1, x2, y2, x3, y3, isStartArrow, Dsd);

                clone.Selectable = Selectable;
                clone.Moveable = Moveable;
                clone.Resizable = Resizable;

                foreach (GraphicObject subObject in Subobjects)
                {
                    if (CloneDic.ContainsKey(subObject))
                        clone.addSubObject(CloneDic[subObject]);
                    else
                    {
                        GraphicObject newObject = subObject.Clone(cloneAll);
                        clone.addSubObject(newObject);
                    }
                }

                // A sub-object clone may have reached this object recursively and registered it
                // already; returning that entry keeps one clone per object.
                if (CloneDic.ContainsKey(this))
                    return CloneDic[this];

                CloneDic.Add(this, clone);
                return clone;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads the arrow's vertices from binary data.
        /// </summary>
        protected internal override bool readFromFile(byte[] data, out int id, ref int index, out bool linked, DSD dsdTop)
        {
            id = -1;
            try
            {
                base.readFromFile(data, out id, ref index, out linked, dsdTop);

                // Skips four bytes after the base record before the six vertex doubles.
                index = index + 4;
                x1 = getDouble(data, ref index);
                y1 = getDouble(data, ref index);
                x2 = getDouble(data, ref index);
                y2 = getDouble(data, ref index);
                x3 = getDouble(data, ref index);
                y3 = getDouble(data, ref index);
                // Height and width are read to keep the stream position, then replaced below by
                // the box derived from the vertices.
                Height = getDouble(data, ref index);
                Width = getDouble(data, ref index);

                // Sets the backing fields directly, unlike the text reader, which goes through X
                // and Y.
                x = Math.Min(Math.Min(x1, x2), x3);
                y = Math.Min(Math.Min(y1, y2), y3);
                Width = Math.Max(Math.Max(x1, x2), x3) - Math.Min(Math.Min(x1, x2), x3);
                Height = Math.Max(Math.Max(y1, y2), y3) - Math.Min(Math.Min(y1, y2), y3);

                return true;
            }
            catch (Exception ex)
            {
                SharedTools.Log("SignalLineArrowGraphic readFromFile binary failed: " + ex.Message);
                throw;
            }
        }

        protected internal override bool readFromFile(string objectString, out int id, ref int index, DSD dsdTop)
        {
            id = -1;
            try
            {
                MatchCollection col = regGetToken.Matches(objectString);
                // Resets the token index, so the base reader and this reader both count from the
                // first token of objectString.
                index = 0;

                if (!base.readFromFile(objectString, out id, ref index, dsdTop))
                    return false;

                string token, temp;
                double val;


                // Tokens must come as name-value pairs in the fixed order x1, y1, x2, y2, x3, y3,
                // h, w; a wrong name, a missing value or an unparsable number returns false.
                token = getToken(index++, col);
                if (token == "x1" && (temp=getToken(index++,col))!=null)
                {
                    // double.TryParse uses the current culture, so the text must match the
                    // separator used when it was written.
                    if (double.TryParse(temp, out val))
                        x1 = val;
                    else
                        return false;
                }
                else
                    return false;

                token = getToken(index++, col);
                if (token == "y1" && (temp = getToken(index++, col)) != null)
                {
                    if (double.TryParse(temp, out val))
                        y1 = val;
                    else
                        return false;
                }
                else
                    return false;

                token = getToken(index++, col);
                if (token == "x2" && (temp = getToken(index++, col)) != null)
                {
                    if (double.TryParse(temp, out val))
                        x2 = val;
                    else
                        return false;
                }
                else
                    return false;

                token = getToken(index++, col);
                if (token == "y2" && (temp = getToken(index++, col)) != null)
                {
                    if (double.TryParse(temp, out val))
                        y2 = val;
                    else
                        return false;
                }
                else
                    return false;

                token = getToken(index++, col);
                if (token == "x3" && (temp = getToken(index++, col)) != null)
                {
                    if (double.TryParse(temp, out val))
                        x3 = val;
                    else
                        return false;
                }
                else
                    return false;

                token = getToken(index++, col);
                if (token == "y3" && (temp = getToken(index++, col)) != null)
                {
                    if (double.TryParse(temp, out val))
                        y3 = val;
                    else
                        return false;
                }
                else
                    return false;

                token = getToken(index++, col);
                if (token == "h" && (temp = getToken(index++, col)) != null)
                {
                    if (double.TryParse(temp, out val))
                        Height = val;
                    else
                        return false;
                }
                else
                    return false;

                token = getToken(index++, col);
                if (token == "w" && (temp = getToken(index++, col)) != null)
                {
                    if (double.TryParse(temp, out val))
                        Width = val;
                    else
                        return false;
                }
                else
                    return false;
                
                // As in the binary reader, the stored h and w are overridden by the vertex
                // bounding box.
                X = Math.Min(Math.Min(x1, x2), x3);
                Y = Math.Min(Math.Min(y1, y2), y3);
                Width = Math.Max(Math.Max(x1, x2), x3) - Math.Min(Math.Min(x1, x2), x3);
                Height = Math.Max(Math.Max(y1, y2), y3) - Math.Min(Math.Min(y1, y2), y3);

                return true;
            }
            catch (Exception ex)
            {
                SharedTools.Log("SignalLineArrowGraphic readFromFile plaintext failed: " + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Creates a collection of drawing primitives for screen drawing and clipboard copy
        /// </summary>
        protected internal override void Resize()
        {
            base.Resize();

            // The base primitives are dropped, so the arrow is drawn only from its own triangle.
            Primitives.Clear();

            Primitives.Add(new PrimitiveTriangle(x1, y1, x2, y2, x3, y3, DSD.Styles.SelectionStyleBorder));

            // When this arrow is the active object, two extra triangles of other styles are drawn
            // over the normal one.
            if (Dsd.SelectedObject != null && Dsd.SelectedObject == this)
            {
                Primitives.Add(new PrimitiveTriangle(x1, y1, x2, y2, x3, y3, DSD.Styles.GrayLine1));
                Primitives.Add(new PrimitiveTriangle(x1, y1, x2, y2, x3, y3, DSD.Styles.BlackFrameTransparentStyle));
            }
        }
                
        /// <summary>
        /// Create primitives that display the grey arrows during the moving of a line 
        /// </summary>
        protected internal override void updatePreviewPrimitives(double x, double y)
        {
            // Special drawing for the SignalLineArrowGraphic, the grey arrow follows the mouse on the segment
            // during a move operation
            if (Dsd.Mode == EditMode.Move && Dsd.SelectedObject != null && Dsd.SelectedObject == this)
            {
                // X, Y should always be inside a segment
                if (!Dsd.IsMouseMoving) 
                    return;

                /// Convert en absolute coordinates, search the closest segment of the parent SignalLineGraphic
                double apparentPosition = -1;
                // segmentIndex is filled by the parent from the clicked point, and the same index
                // is used for the segment's first point and index + 1 for its second.
                int segmentIndex = -1;
                double xClicked = x;
                double yClicked = y;
                // The mouse point is converted relative to the parent line before the closest
                // segment is searched.
                Dsd.ToViewportCoordinates(ref xClicked, ref yClicked, parent);
                ((parent as SignalLineGraphic)).findPointOnPath(ref xClicked, ref yClicked, ref segmentIndex);
                // parent is assumed to be a SignalLineGraphic here; otherwise slg is null.
                SignalLineGraphic slg = parent as SignalLineGraphic;

                if (isStartArrow)
                {
                    // Arrow is at a segment's start

                    // Get segment's vertices: point1, point2
                    SignalLinePointGraphic point1 = slg.getGraphicObject(segmentIndex);
                    // A null point, for an index past the ends, means no preview is drawn this
                    // time.
                    SignalLinePointGraphic point2 = slg.getGraphicObject(segmentIndex + 1);

                    if (point1 != null && point2 != null)
                    {
                        // Convert in absolute coordinates
                        double absXStart = point1.X;
                        double absYStart = point1.Y;
                        double absXEnd = point2.X;
                        double absYEnd = point2.Y;
                        // Each vertex is converted with its own parent, since the points may
                        // belong to different containers.
                        Dsd.ToViewportCoordinates(ref absXStart, ref absYStart, point1.Parent);
                        Dsd.ToViewportCoordinates(ref absXEnd, ref absYEnd, point2.Parent);

                        apparentPosition = CalculateApparentPosition(xClicked, yClicked, absXStart, absYStart, absXEnd, absYEnd);

                        // Calculate apparent position of arrow between its numeric positions that will be stored in the
                        // graphical object
                        double nx = apparentPosition * absXStart + (1 - apparentPosition) * absXEnd;
                        // Linear blend: position 1 gives the start vertex, 0 the end. Example:
                        // start (0,0), end (100,0), position 0.75 gives (75, 0).
                        double ny = apparentPosition * absYStart + (1 - apparentPosition) * absYEnd;

                        // Compute the base vertices of the arrow pointing at (nx, ny)
                        double nxa1, nya1, nxa2, nya2;
                        // The arrow points from the far vertex toward (nx, ny), so its tip sits on
                        // the segment.
                        GraphicObject.calcArrow(absXEnd, absYEnd, nx, ny,
                            DefaultHeight, DefaultWidth,
                            out nxa1, out nya1, out nxa2, out nya2);

                        // Create the arrow and add it to the previews
                        try
                        {
                            Dsd.Overlays.Add(new PrimitiveTriangle(nx, ny, nxa1, nya1, nxa2, nya2, DSD.Styles.BlackLine1));
                        }
                        catch (Exception)
                        {
                            // The arrow is outside of the drawing bits, exit
                            return;
                        }
                    }
                }
                else
                {
                    // Arrow is at a segment's end

                    // Get segment's vertices: point2, point1
                    SignalLinePointGraphic point2 = slg.getGraphicObject(segmentIndex + 1);
                    // For an end arrow the roles are swapped: point2 acts as start, so the tip
                    // points back toward point1.
                    SignalLinePointGraphic point1 = slg.getGraphicObject(segmentIndex);

                    if (point1 != null && point2 != null)
                    {
                        // Convert in absolute coordinates
                        double absXStart = point2.X;
                        double absYStart = point2.Y;
                        double absXEnd = point1.X;
                        double absYEnd = point1.Y;
                        Dsd.ToViewportCoordinates(ref absXStart, ref absYStart, point2.Parent);
                        Dsd.ToViewportCoordinates(ref absXEnd, ref absYEnd, point1.Parent);

                        apparentPosition = CalculateApparentPosition(xClicked, yClicked, absXStart, absYStart, absXEnd, absYEnd);

                        // Calculate apparent position of arrow between its numeric positions that will be stored in the
                        // graphical object
                        double nx = apparentPosition * absXStart + (1 - apparentPosition) * absXEnd;
                        double ny = apparentPosition * absYStart + (1 - apparentPosition) * absYEnd;

                        // Compute the base vertices of the arrow pointing at (nx, ny)
                        double nxa1, nya1, nxa2, nya2;
                        GraphicObject.calcArrow(absXEnd, absYEnd, nx, ny,
                            DefaultHeight, DefaultWidth,
                            out nxa1, out nya1, out nxa2, out nya2);

                        // Create the arrow and add it to the previews
                        try
                        {
                            // A failed add leaves only this preview undrawn; the base preview
                            // below is then skipped as well.
                            Dsd.Overlays.Add(new PrimitiveTriangle(nx, ny, nxa1, nya1, nxa2, nya2, DSD.Styles.BlackLine1));
                        }
                        catch (Exception)
                        {
                            // The arrow is outside of the drawing bits, exit
                            return;
                        }
                    }
                }
            }

            // Runs for any other mode or object, and after the arrow preview when it was added.
            base.updatePreviewPrimitives(x, y);
        }

        /// <summary>
        /// Ends the move of the arrow along its signal line and stores its new position in the line.
        /// </summary>
        /// <param name="x">X coordinate in Drawing coordinate.</param>
        /// <param name="y">Y coordinate in Drawing coordinate.</param>
        protected internal override int LeftMouseUp(double x, double y)
        {
            // Returns 1 when this arrow handled the mouse-up, 0 otherwise so other objects may
            // handle it.
            if (Dsd.Mode == EditMode.Move && Dsd.SelectedObject != null && Dsd.SelectedObject == this)
            {
                // If the clicked point isn't inside the body of the line (isn't selected), then arrow will able
                // to follow mouse, but will be on graphical object in the Z order after that of the SignalLineGraphic
                // body.  So the arrow would uselessly cover it.
                /// Solution: test if it's a click to select or a click+drag+release.
                if (!Dsd.IsMouseMoving)
                {
                    // If it's a click
                    Dsd.Mode = EditMode.Select;
                    // A plain click only leaves move mode, so the arrow keeps its stored position.
                    return 1;
                }

                // Remove graphical preview of drawing
                Dsd.SaveUndoState();

                // Convert SignalLineArrowGraphic position into two numbers (with the help of parent) : 
                // the segment and the apparent position
                double apparentPosition = -1;
                // Same closest-segment search as the preview, so the drop matches the grey arrow
                // shown last.
                int segmentIndex = -1;
                double xClicked = x;
                double yClicked = y;
                Dsd.ToViewportCoordinates(ref xClicked, ref yClicked, parent);
                ((parent as SignalLineGraphic)).findPointOnPath(ref xClicked, ref yClicked, ref segmentIndex);
                SignalLineGraphic slg = parent as SignalLineGraphic;

                if (isStartArrow)
                {
                    // Arrow is at a segment's start

                    // Get segment's vertices: point1, point2
                    SignalLinePointGraphic point1 = slg.getGraphicObject(segmentIndex);
                    SignalLinePointGraphic point2 = slg.getGraphicObject(segmentIndex + 1);

                    // Convert to absolute coordinates
                    if (point1 != null && point2 != null)
                    {
                        double absXStart = point1.X;
                        double absYStart = point1.Y;
                        double absXEnd = point2.X;
                        double absYEnd = point2.Y;
                        Dsd.ToViewportCoordinates(ref absXStart, ref absYStart, point1.Parent);
                        Dsd.ToViewportCoordinates(ref absXEnd, ref absYEnd, point2.Parent);


                        apparentPosition = CalculateApparentPosition(xClicked, yClicked, absXStart, absYStart, absXEnd, absYEnd);
                        // The start arrow's place is stored in the line as segment index and
                        // position, not as coordinates.
                        slg.StartArrowPointNo = segmentIndex;
                        slg.StartArrowRelPos = apparentPosition;
                    }
                }
                else
                {
                    // Arrow is at a segment's end

                    // Get segment's vertices: point1, point2   
                    SignalLinePointGraphic point1 = slg.getGraphicObject(segmentIndex);
                    // Unlike the preview, points are taken in forward order here, so the stored
                    // position is measured from point2 toward point1.
                    SignalLinePointGraphic point2 = slg.getGraphicObject(segmentIndex + 1);

                    // Convert to absolute coordinates
                    if (point1 != null && point2 != null)
                    {
                        double absXStart = point1.X;
                        double absYStart = point1.Y;
                        double absXEnd = point2.X;
                        double absYEnd = point2.Y;
                        Dsd.ToViewportCoordinates(ref absXStart, ref absYStart, point1.Parent);
                        Dsd.ToViewportCoordinates(ref absXEnd, ref absYEnd, point2.Parent);

                        apparentPosition = CalculateApparentPosition(xClicked, yClicked, absXStart, absYStart, absXEnd, absYEnd);
                        // The end arrow is stored against the segment's second point, hence index
                        // + 1.
                        slg.EndArrowPointNo = segmentIndex + 1;
                        slg.EndArrowRelPos = apparentPosition;
                    }
                }

                // Move mode ends before the redraw, so lines are rebuilt in select mode.
                Dsd.Mode = EditMode.Select;

                try
                {
                    // Redraw the SignalLineGraphic
                    Dsd.SignalLines.ForEach(line => line.UpdateBounds());
                }
                catch (DataStructureCorruptedException)
                {
                    // Only this exception type is caught; any other redraw failure propagates.
                    System.Windows.Forms.MessageBox.Show("The DistanceStepDiagram data structure is corrupted. The current state of work is copied to the clipboard.");
                }

                return 1;
            }

            return 0;
        }
        /// <summary>
        /// Creates a XML element representation of this object
        /// </summary>
        /// <returns>XmlElement of this object</returns>
        protected internal override XmlElement createXML()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                // createBaseXML is expected to make the document root an "arrow" element, used
                // below as the target.
                createBaseXML(doc, "arrow");

                XmlElement temp = doc.DocumentElement;

                XmlAttribute attribute = null;

                attribute = doc.CreateAttribute("x1");
                // Numbers are written with the current culture; createFromXML reads a comma as the
                // decimal point, so files from a comma-decimal locale load under any locale.
                attribute.Value = x1.ToString();
                temp.SetAttributeNode(attribute);

                attribute = doc.CreateAttribute("y1");
                attribute.Value = y1.ToString();
                temp.SetAttributeNode(attribute);

                attribute = doc.CreateAttribute("x2");
                attribute.Value = x2.ToString();
                temp.SetAttributeNode(attribute);

                attribute = doc.CreateAttribute("y2");
                attribute.Value = y2.ToString();
                temp.SetAttributeNode(attribute);

                attribute = doc.CreateAttribute("x3");
                attribute.Value = x3.ToString();
                temp.SetAttributeNode(attribute);

                attribute = doc.CreateAttribute("y3");
                attribute.Value = y3.ToString();
                temp.SetAttributeNode(attribute);

                attribute = doc.CreateAttribute("is-start-arrow");
                attribute.Value = isStartArrow.ToString();
                temp.SetAttributeNode(attribute);

                foreach (GraphicObject subObject in subObjects)
                {
                    XmlNode node = subObject.createXML();
                    // Child nodes come from other documents and must be imported before they can
                    // be appended.
                    XmlElement element = doc.ImportNode(node, true) as XmlElement;
                    temp.AppendChild(element);
                }

                return temp;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads the arrow from its XML element representation
        /// </summary>
        /// <param name="element">XML element of this object</param>
        /// <param name="dsdTop">Top diagram</param>
        /// <returns>True if the object was read, false otherwise</returns>
        protected internal override bool createFromXML(XmlElement element, DSD dsdTop)
        {
            try
            {
                if (!base.createFromXML(element, dsdTop))
                    return false;

                string temp = null;

                temp = element.GetAttribute("x1");
                // A missing attribute gives an empty string, which makes Parse throw; the catch
                // below turns that into false.
                x1 = double.Parse(temp.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);

                temp = element.GetAttribute("y1");
                y1 = double.Parse(temp.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);

                temp = element.GetAttribute("x2");
                x2 = double.Parse(temp.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);

                temp = element.GetAttribute("y2");
                y2 = double.Parse(temp.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);

                temp = element.GetAttribute("x3");
                x3 = double.Parse(temp.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);

                temp = element.GetAttribute("y3");
                y3 = double.Parse(temp.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);

                temp = element.GetAttribute("is-start-arrow");
                // bool.Parse accepts the "True"/"False" written by createXML.
                isStartArrow = bool.Parse(temp);

                // Every child node is cast to XmlElement; a text or comment child throws and the
                // whole read returns false.
                foreach (XmlElement childElement in element.ChildNodes)
                {
                    GraphicObject childG =  GraphicObject.readXML(childElement, dsdTop);
                    addSubObject(childG);
                }

                return true;
            }
            catch (Exception)
            {
                // Any failure yields false, and fields already read stay changed.
                return false;
            }
        }
        
        /// <summary>
        /// Defines if a position is inside the arrow's triangle.
        /// </summary>
        /// <param name="x">X coordinate in Drawing coordinate.</param>
        /// <param name="y">Y coordinate in Drawing coordinate.</param>
        /// <returns>The inside value if the position is inside the triangle, Outside otherwise.
        /// </returns>
        protected internal override Positions getPosition(double x, double y)
        {
            // Hit testing uses the real triangle rather than the bounding box, so clicks near the
            // arrow's corners miss it.
            if (IsPointInTriangle(x, y, this))
                return Positions.Inside;
            else
                return Positions.Outside;
        }
    }
}
