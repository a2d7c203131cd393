/*
 * Holds an ordered vertex list as a hatching boundary, optionally closed by an edge from the last
 * vertex back to the first. It reads and writes the vertices as a space-separated "x,y" list with
 * y sign-flipped, and it intersects a hatching line with each edge through FTHatchingLineSegment.
 * It can also rewrite itself so that crossings between its own edges become vertices. That rewrite
 * runs ReplaceAllIntersectionsWithPolygonPoints, ReplaceNextPolygonIntersectionWithPoints,
 * GetNextInnerIntersection and CalculateIntersection in turn. Each pass inserts one crossing into
 * _points and restarts the search from the first edge.
 */
using System;
using System.Collections.Generic;

namespace GalriVia
{
     
    public class FTHatchingPolyline : FTHatchingShape
    {
        /// <summary>
        /// Element name written by ToXmlElement.
        /// </summary>
        public const string FT_HATCHING_SHAPE_POLYLINE = "polyline";

        /// <summary>
        /// Vertex i joins vertex i+1. The closing edge exists only when ClosedShape is set and the
        /// last vertex differs exactly from the first.
        /// </summary>
        private List<Vector2D> _points;

        /// <summary>
        /// Returns a new array on each call, so changing it leaves _points as it is.
        /// </summary>
        public Vector2D[] _f3314_ { get { return this._points.ToArray(); } }
        public bool ClosedShape { get; set; }

        /// <summary>
        /// A null array gives an empty polyline; ClosedShape stays false, unlike in the XML
        /// constructor.
        /// </summary>
        public FTHatchingPolyline(Vector2D[] points)
        {
            this._points = new List<Vector2D>();
            if (points != null)
                foreach (Vector2D p in points)
                    this._points.Add(p);
        }

        public FTHatchingPolyline Clone()
        {
            // The copy gets its own list, filled from _f3314_, so inserting vertices into one
            // polyline does not change the other.
            FTHatchingPolyline newPolyline = new FTHatchingPolyline(this._f3314_);
            newPolyline.ClosedShape = ClosedShape;
            return newPolyline;
        }

        public FTHatchingPolyline(System.Xml.XmlNode circNode)
        {
            _points = new List<Vector2D>();
            string pointsStr = GetAttributeValue(circNode, "points");
            // Tokens are split on single spaces and kept only if they hold exactly one comma, so
            // empty tokens from repeated spaces are dropped. An unparsable coordinate becomes 0.
            // E.g. "1,2  3,4" gives (1,-2) and (3,-4).
            string[] pointsArray = pointsStr.Split(new char[] { ' ' });
            if (pointsArray.Length > 0)
            {
                foreach (string pointStr in pointsArray)
                {
                    string[] valueStrs = pointStr.Split(new char[] { ',' });
                    if (valueStrs.Length == 2)
                    {
                        double x;
                        if (!Double.TryParse(valueStrs[0], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out x))
                            x = 0.0;
                        double y;
                        // Y is negated here and again in ToXmlElement, so values round-trip.
                        if (Double.TryParse(valueStrs[1], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out y))
                            y *= -1.0;
                        else
                            y = 0.0;
                        this._points.Add(new Vector2D(x, y));
                    }
                }
            }
            // Polylines read from XML are always treated as closed.
            this.ClosedShape = true;
        }

        /// <summary>
        /// An index outside the list returns a default Vector2D instead of throwing.
        /// </summary>
        public Vector2D _f3317_(int index) { if (this._points != null && index >= 0 && index < this._points.Count) return this._points[index]; return new Vector2D(); }

        /// <summary>
        /// Returns the first vertex, or a default Vector2D when there are none; no centre is
        /// computed.
        /// </summary>
        public override Vector2D GetCenter()
        {
            if (this._points != null && this._points.Count > 0)
                return this._points[0];
            return new Vector2D();
        }
        
        public override IntersectionResult CalculateIntersectionPoints(FTHatchingLine line, List<Vector2D> pointList)
        {
            if (line == null)
                return IntersectionResult.InvalidArguments;

            if (pointList == null)
                return IntersectionResult.InvalidArguments;

            try
            {
                List<FTHatchingLineSegment> lines = new List<FTHatchingLineSegment>();
                for (int i = 0; i < this._points.Count - 1; i++)
                    lines.Add(new FTHatchingLineSegment(this._points[i], this._points[i + 1]));
                // With no vertices and ClosedShape set, this check reads index -1 and the catch
                // returns ExceptionOccurred. A single vertex gives no edges and returns OK.
                if (this.ClosedShape)
                    if (this._points[this._points.Count - 1].X != this._points[0].X || this._points[this._points.Count - 1].Y != this._points[0].Y)
                        lines.Add(new FTHatchingLineSegment(this._points[this._points.Count - 1], this._points[0]));
                // Crossings are gathered separately, so pointList is untouched if an edge throws.
                // A vertex shared by two edges may be reported by both, and no duplicates are
                // removed here.
                List<Vector2D> tempPointList = new List<Vector2D>();
                IntersectionResult result = IntersectionResult.OK;
                foreach (FTHatchingLineSegment l in lines)
                    if (l.CalculateIntersectionPoints(line, tempPointList) == IntersectionResult.UnlimitedIntersections)
                        result = IntersectionResult.UnlimitedIntersections;
                foreach (Vector2D p in tempPointList)
                    pointList.Add(p);
                return result;
            }
            catch (Exception)
            {
                return IntersectionResult.ExceptionOccurred;
            }
        }

        public override System.Xml.XmlElement ToXmlElement(System.Xml.XmlDocument doc)
        {
            System.Xml.XmlDocument newDoc;
            if (doc == null)
            {
                newDoc = new System.Xml.XmlDocument();
                return newDoc.CreateElement(FT_HATCHING_SHAPE_POLYLINE);
            }

            // Create an ejection drawing (polyline) element
            System.Xml.XmlElement element = doc.CreateElement(FT_HATCHING_SHAPE_POLYLINE);
            try
            {
                // Add the line's attributes
                System.Xml.XmlAttribute attrib = doc.CreateAttribute("points");
                // Each vertex becomes "x,-y" in invariant culture, joined by single spaces; e.g.
                // (1,2) and (3,-4) give "1,-2 3,4". With no vertices, the attribute is still
                // appended with no value set.
                if (this._points != null && this._points.Count > 0)
                {
                    bool firstTime = true;
                    foreach (Vector2D point in this._points)
                    {
                        if (!firstTime)
                            attrib.Value += " ";
                        attrib.Value += point.X.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + (point.Y * -1.0).ToString(System.Globalization.CultureInfo.InvariantCulture);
                        firstTime = false;
                    }
                }
                element.Attributes.Append(attrib);
            }
            catch (System.Exception)
            {
            }

            // Return the populated element
            return element;
        }

        /// <summary>
        /// Turns self-crossings into shared vertices until none are found or the cap is reached.
        /// Returns true if at least one pass changed the list.
        /// </summary>
        public bool ReplaceAllIntersectionsWithPolygonPoints()
        {
            bool didOne = false;
            try
            {
                // E.g. five starting vertices allow 50 passes. The cap is fixed from the starting
                // count even though each pass adds vertices.
                int maxIterations = this._points.Count * 10;     // Should be enough, since a number of new vertices equal to the current number or larger would never comply
                // The replacement runs before the bound is tested, so the call that meets the cap
                // still modifies the list.
                for (int i = 0; this.ReplaceNextPolygonIntersectionWithPoints() && i < maxIterations; i++)
                    didOne = true;
            }
            catch (System.Exception)
            {
            }
            return didOne;
        }
        
        /// <summary>
        /// Finds the first two polygon edges crossed by a line segment, at points
        /// CalculateIntersection does not treat as vertices, and orients each edge's index pair.
        /// Shapes other than a segment return false with all indices 0.
        /// </summary>
        public bool IdentifyIntersectingEdges(FTHatchingShape hatchingLine, out int indexOfIntersectionStartPoint1, out int indexOfIntersectionEndPoint1, out int indexOfIntersectionStartPoint2, out int indexOfIntersectionEndPoint2)
        {
            indexOfIntersectionStartPoint1 = indexOfIntersectionEndPoint1 = indexOfIntersectionStartPoint2 = indexOfIntersectionEndPoint2 = 0;
            try
            {
                if (hatchingLine is FTHatchingLineSegment)
                {
                    FTHatchingLineSegment l = hatchingLine as FTHatchingLineSegment;
                    int firstGuyStartIndex = 0;
                    Vector2D intersectionPoint;
                    if (CalculateIntersection(l, firstGuyStartIndex, out indexOfIntersectionStartPoint1, out indexOfIntersectionEndPoint1, out intersectionPoint))
                    {
                        // The second search starts at the first edge's end vertex. A first hit on
                        // the closing edge (end index 0) would restart at edge 0, so that case
                        // returns false.
                        if (indexOfIntersectionEndPoint1 != 0)
                            firstGuyStartIndex = indexOfIntersectionEndPoint1;
                        else
                            return false;
                        if (CalculateIntersection(l, firstGuyStartIndex, out indexOfIntersectionStartPoint2, out indexOfIntersectionEndPoint2, out intersectionPoint))
                        {
                            // z is the cross product of the edge direction with the vector to the
                            // segment's GetCenter point. Swapping the indices flips z's sign, so
                            // afterwards that point lies on the non-negative side of start→end.
                            // E.g. edge (0,0)→(1,0) and point (0.5,−1) give z = −1, so the start
                            // becomes (1,0).
                            Vector2D p = l.GetCenter();
                            Vector2D prev = this._points[indexOfIntersectionStartPoint1];
                            Vector2D next = this._points[indexOfIntersectionEndPoint1];
                            double z = (next.X - prev.X) * (p.Y - prev.Y) - (next.Y - prev.Y) * (p.X - prev.X);
                            if (z < 0)
                            {
                                int temp = indexOfIntersectionStartPoint1;
                                indexOfIntersectionStartPoint1 = indexOfIntersectionEndPoint1;
                                indexOfIntersectionEndPoint1 = temp;
                            }

                            prev = this._points[indexOfIntersectionStartPoint2];
                            next = this._points[indexOfIntersectionEndPoint2];
                            z = (next.X - prev.X) * (p.Y - prev.Y) - (next.Y - prev.Y) * (p.X - prev.X);
                            if (z < 0)
                            {
                                int temp = indexOfIntersectionStartPoint2;
                                indexOfIntersectionStartPoint2 = indexOfIntersectionEndPoint2;
                                indexOfIntersectionEndPoint2 = temp;
                            }

                            return true;
                        }   // Otherwise the intersection belongs to a single edge
                    }
                }
            }
            catch (System.Exception)
            {
            }
            return false;
        }
        
        private bool ReplaceNextPolygonIntersectionWithPoints()
        {
            try
            {
                int firstGuyStartIndex;
                int firstGuyEndIndex;
                int secondGuy2StartIndex;
                int secondGuyEndIndex;
                Vector2D ip;
                // The first crossing pairs edge i→i+1 with a later edge j→j+1, or last→0. The
                // point ip is inserted into both edges, so the polyline meets itself at a vertex
                // instead of crossing mid-edge.
                if (this.GetNextInnerIntersection(out firstGuyStartIndex, out firstGuyEndIndex, out secondGuy2StartIndex, out secondGuyEndIndex, out ip))
                {
                    int insertCorrection = 0;
                    // Points count as equal when Compare returns 0. On the first edge, ip is
                    // skipped if it matches that edge's start vertex.
                    _c1e4_ intersectionPointCompare = new _c1e4_(3);     // Arbitrary precision (1000)
                    if (intersectionPointCompare.Compare(this._points[firstGuyStartIndex],ip) != 0)
                    {
                        this._points.Insert(firstGuyEndIndex, ip);      // Insert before the END point and after the START point
                        // The first insertion lies before the second edge's end, so that index
                        // shifts by one. E.g. for edges 0→1 and 2→3, ip goes to index 1, old
                        // vertex 3 moves to 4, and the second copy goes in at 4.
                        insertCorrection = 1;
                    }
                    if (intersectionPointCompare.Compare(this._points[secondGuyEndIndex],ip)!=0)
                        if (secondGuyEndIndex != 0)
                            this._points.Insert(secondGuyEndIndex + insertCorrection, ip);
                        else
                            this._points.Add(ip);
                    return true;
                }
                return false;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        private bool GetNextInnerIntersection(out int indexOfIntersectionStartPoint1, out int indexOfIntersectionEndPoint1, out int indexOfIntersectionStartPoint2, out int indexOfIntersectionEndPoint2, out Vector2D intersectionPoint)
        {
            indexOfIntersectionStartPoint1 = indexOfIntersectionEndPoint1 = indexOfIntersectionStartPoint2 = indexOfIntersectionEndPoint2 = 0;
            intersectionPoint = new Vector2D();

            // Fewer than four vertices return false without searching.
            if (this._points.Count < 4)
                return false;
            try
            {
                FTHatchingLineSegment l;
                // Edge i is tested against the edges from i+1 onward, including the closing edge.
                // The first crossing found therefore has the smallest first-edge index.
                for (int i = 0; i < this._points.Count - 1; i++)
                {
                    l = new FTHatchingLineSegment(this._points[i], this._points[i + 1]);
                    indexOfIntersectionStartPoint1 = i;
                    indexOfIntersectionEndPoint1 = i + 1;
                    if (CalculateIntersection(l, i + 1, out indexOfIntersectionStartPoint2, out indexOfIntersectionEndPoint2, out intersectionPoint))
                        // No need to check for the last edge, since that results in a collinear problem (i.e. the intersection with the last poligon edge will also be a node)
                        return true;
                }
                return false;
            }
            catch (System.Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Scans edges from firstGuyStartIndex for the first one the segment crosses in exactly one
        /// accepted point. When it returns false, the out indices still hold the last edge that was
        /// built.
        /// </summary>
        private bool CalculateIntersection(FTHatchingLineSegment line, int firstGuyStartIndex, out int indexOfIntersectionStartPoint, out int indexOfIntersectionEndPoint, out Vector2D intersectionPoint)
        {
            indexOfIntersectionStartPoint = indexOfIntersectionEndPoint = 0;
            intersectionPoint = new Vector2D();
            try
            {
                for (int i = firstGuyStartIndex; i < this._points.Count; i++)
                {
                    FTHatchingLineSegment edgeLine = null;
                    if (i < this._points.Count - 1)
                    {
                        edgeLine = new FTHatchingLineSegment(this._points[i], this._points[i + 1]);
                        indexOfIntersectionStartPoint = i;
                        indexOfIntersectionEndPoint = i + 1;
                    }
                    else
                        if (this.ClosedShape)
                        if (this._points[this._points.Count - 1].X != this._points[0].X || this._points[this._points.Count - 1].Y != this._points[0].Y)
                        {
                            edgeLine = new FTHatchingLineSegment(this._points[this._points.Count - 1], this._points[0]);
                            indexOfIntersectionStartPoint = this._points.Count - 1;
                            indexOfIntersectionEndPoint = 0;
                        }
                    if (edgeLine != null)
                    {
                        List<Vector2D> intersectionPointList = new List<Vector2D>();
                        // Edges with zero, several or unlimited crossings, such as a collinear
                        // overlap, are skipped.
                        if (line.CalculateIntersectionPoints(edgeLine, intersectionPointList) == IntersectionResult.OK && intersectionPointList.Count == 1)
                        {
                            bool intersectionIsVertex = false;
                            _c1e4_ cmp = new _c1e4_(3);     // Arbitrary precision (1000)
                            // A hit that matches any vertex is normally ignored. Edges that merely
                            // share a vertex, and points already inserted by
                            // ReplaceNextPolygonIntersectionWithPoints, therefore do not count
                            // again.
                            foreach (Vector2D p in this._points)
                                if (cmp.Compare(p, intersectionPointList[0]) == 0)
                                {
                                    intersectionIsVertex = true;
                                    break;
                                }
                            if (intersectionIsVertex)
                            {
                                // Two kinds of vertex hit are still kept. One matches only the
                                // segment's start A and neither edge end; the other matches only
                                // the edge's end B and neither segment end.
                                if (cmp.Compare(line.A, intersectionPointList[0]) == 0 && cmp.Compare(line.B, intersectionPointList[0]) != 0 && cmp.Compare(edgeLine.A, intersectionPointList[0]) != 0 && cmp.Compare(edgeLine.B, intersectionPointList[0]) != 0)
                                    intersectionIsVertex = false;
                                if (cmp.Compare(edgeLine.B, intersectionPointList[0]) == 0 && cmp.Compare(edgeLine.A, intersectionPointList[0]) != 0 && cmp.Compare(line.A, intersectionPointList[0]) != 0 && cmp.Compare(line.B, intersectionPointList[0]) != 0)
                                    intersectionIsVertex = false;
                            }
                            if (!intersectionIsVertex)
                            {
                                intersectionPoint = intersectionPointList[0];
                                return true;    // This is the only intersection of this line
                            }
                        }
                        // Ignore this particular case if the line intersects at a vertex
                    }
                }
                return false;
            }
            catch (System.Exception)
            {
            }
            return false;
        }
    }
}
