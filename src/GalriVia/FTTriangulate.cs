/*
 * Triangulates a closed contour in two ways and keeps one of the two results. Process hands the
 * contour straight to _c1e3_.Process and also to TriangulatePolyline. TriangulatePolyline resolves
 * self-intersections and uses hatching lines at angles 45 and 0 to group the pairs of polygon
 * edges that each line crosses. It then orders and merges those groups into closed sub-polygons
 * and passes each sub-polygon to _c1e3_.Process. The groups are lists of IndexPair vertex indices
 * into one cloned polyline, and FindCorrectEdgeOrder, TransformIndexListsToPolylines and
 * MergeConnectedEdgeLists reshape that shared list in turn until it is empty or a pass cap is
 * reached. Each step catches its own exceptions, so a failure gives a partial or empty result
 * instead of an exception.
 */
using System;
using System.Collections.Generic;

namespace GalriVia
{
    public static class FTTriangulate
    {
        /// <summary>
        /// Returns true with the chosen list, or false with an empty list if anything throws. The
        /// hatching result wins only when TriangulatePolyline reports success and yields at least
        /// as many entries as the direct call; ties go to the hatching result.
        /// </summary>
        public static bool Process(List<_c1e1_> contour, out List<_c1e1_> result)
        {
            result = new List<_c1e1_>();
            
            try
            {
                List<_c1e1_> fillFromEdgesResult;
                // The out list from this direct call is both the fallback and the count the
                // hatching result must reach.
                _c1e3_.Process(contour, out fillFromEdgesResult);
                List<_c1e1_> triangulatePolyline;
                bool validTriangulation =  TriangulatePolyline(contour, out triangulatePolyline);
                // Example: if the direct call yields 12 entries and the hatching path yields 9,
                // the direct 12 are kept; with 12 against 12 the hatching list is used.
                if (validTriangulation && triangulatePolyline.Count >= fillFromEdgesResult.Count) result = triangulatePolyline;
                else result = fillFromEdgesResult;
                return true;
            }
            catch(Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Try different hatchings with the polyline (in order to find the "right" holes/concavities), 
        /// determine valid polygons by cutting the hatching lines with the polyline and send these results to the fillFromEdges-Algorithm
        /// </summary>
        private static bool TriangulatePolyline(List<_c1e1_> contour, out List<_c1e1_> result)
        {
            result = new List<_c1e1_>();
            
            try
            {                
                List<Vector2D> points = new List<Vector2D>();
                // _f3497_ and _f3498_ supply the x and y of each contour point.
                foreach (_c1e1_ item in contour) points.Add(new Vector2D(item._f3497_(), item._f3498_()));

                FTHatchingPolyline polyline = new FTHatchingPolyline(points.ToArray());
                polyline.ClosedShape = true;

                List<FTHatchingPolyline> polylines = DetermineValidPolygonsViaHatching(polyline);

                foreach (FTHatchingPolyline onePolyline in polylines)
                {
                    /* convert to Polygon Points */
                    List<_c1e1_> polygonPoints = new List<_c1e1_>();

                    // _f3314_ yields each sub-polygon's points, which are turned back into _c1e1_
                    // values for _c1e3_.Process.
                    foreach (Vector2D polylinePoint in onePolyline._f3314_)
                    {
                        polygonPoints.Add(new _c1e1_(polylinePoint.X, polylinePoint.Y));
                    }
                    
                    /* Call triangulation algorithm */
                    List<_c1e1_> triangles = new List<_c1e1_>();
                    bool success = _c1e3_.Process(polygonPoints, out triangles);
                    // A sub-polygon whose call reports failure adds nothing, and the method still
                    // returns true; only an exception returns false, and result may then be partly
                    // filled.
                    if (success)
                    {
                        foreach (_c1e1_ item in triangles) result.Add(item);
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
        /// Identify valid polygons via hatching, i.e. the parts of the polygon cut by the hatching lines
        /// </summary>
        private static List<FTHatchingPolyline> DetermineValidPolygonsViaHatching(FTHatchingPolyline originalPolyline)
        {
            List<FTHatchingPolyline> result = new List<FTHatchingPolyline>();
            // Intersection points are inserted into the clone, and every IndexPair built below
            // indexes the clone's vertices, so all point lookups must go through polyline, not
            // originalPolyline.
            FTHatchingPolyline polyline = originalPolyline.Clone();
            try
            {
                // When the intersections can't be replaced, the unchanged original becomes the
                // only polygon.
                if (!polyline.ReplaceAllIntersectionsWithPolygonPoints()) result.Add(originalPolyline);
                else
                {
                    // Hatching lines come from the original outline, while edge indices come from
                    // the clone.
                    List<FTHatchingShape> hatchingLines = CalculateHatchingLines(originalPolyline);
                    List<List<IndexPair>> polygonEdgesEnclosedByHatchingLines = GetPolygonEdgesEnclosedByHatchingLines(polyline, hatchingLines);
                    // Each pass reorders, extracts closed loops, then merges. Merging removes one
                    // group whenever two or more exist, and the cap of four passes per initial
                    // group bounds the loop even if some group never closes. Example: 3 initial
                    // groups allow at most 12 passes.
                    int maxLoop = polygonEdgesEnclosedByHatchingLines.Count * 4;
                    for (int i = 0; polygonEdgesEnclosedByHatchingLines.Count > 0 && i < maxLoop; i++)
                    {
                        FindCorrectEdgeOrder(polyline, polygonEdgesEnclosedByHatchingLines);
                        TransformIndexListsToPolylines(polyline, polygonEdgesEnclosedByHatchingLines, result);
                        MergeConnectedEdgeLists(polyline, polygonEdgesEnclosedByHatchingLines);
                    }
                }
            }
            catch (Exception)
            {
            }
            // After an exception, the polygons found so far are still returned.
            return result;
        }

        /// <summary>
        /// Builds hatching over a HatchingSymbol whose only outline is the original polyline, and
        /// returns the lines for angle 45 followed by those for angle 0. If either call throws, the
        /// list comes back empty, because nothing is added until both calls have returned.
        /// </summary>
        private static List<FTHatchingShape> CalculateHatchingLines(FTHatchingPolyline originalPolyline)
        {
            List<FTHatchingShape> result = new List<FTHatchingShape>();
            try
            {
                Hatching hatching = new Hatching();
                // Doubles the allowed run of empty rays before generating lines at 45 and 0 degrees.
                hatching.MaxEmptyRays=hatching.MaxEmptyRays*2;
                HatchingSymbol area = new HatchingSymbol();
                area.Outline.Add(originalPolyline);

                List<FTHatchingShape> diagonalHatchingLines = new List<FTHatchingShape>();
                diagonalHatchingLines = hatching.CreateHatching(area, 45, 4);
                List<FTHatchingShape> verticalHatchingLines = new List<FTHatchingShape>();
                verticalHatchingLines = hatching.CreateHatching(area, 0, 4);

                result.AddRange(diagonalHatchingLines);
                result.AddRange(verticalHatchingLines);
            }
            catch (Exception)
            {
            }            
            return result;
        }

        /// <param name="hatchingLines">all hatching lines</param>
        /// <returns>determined polygon vertex indices</returns>
        private static List<List<IndexPair>> GetPolygonEdgesEnclosedByHatchingLines(FTHatchingPolyline polyline, List<FTHatchingShape> hatchingLines)
        {
            // Each accepted hatching line gives two crossed edges. The pair joins the first group
            // that already holds either edge, or else starts a new group. Matching uses
            // IndexPair.Equals, so (3,4) and (4,3) count as different edges. A pair that touches
            // two groups joins only the first one, and MergeConnectedEdgeLists joins such groups
            // later.
            List<List<IndexPair>> result = new List<List<IndexPair>>();
            try
            {
                for (int i = 0; i < hatchingLines.Count; i++)
                {
                    int firstStart, firstEnd, secondStart, secondEnd;
                    // Example: lines giving (0,1)/(5,6) and then (5,6)/(7,8) build one group
                    // [(0,1),(5,6),(7,8)]; a later (2,3)/(9,10) starts a second group.
                    if (polyline.IdentifyIntersectingEdges(hatchingLines[i], out firstStart, out firstEnd, out secondStart, out secondEnd))
                    {
                        bool found = false;
                        for (int j = 0; j < result.Count && !found; j++)
                        {
                            IndexPair first = new IndexPair(firstStart, firstEnd);
                            IndexPair second = new IndexPair(secondStart, secondEnd);
                            if (result[j].Contains(first))
                            {
                                if (!result[j].Contains(second)) result[j].Add(second);
                                found = true;
                            }
                            else if (result[j].Contains(second))
                            {
                                if (!result[j].Contains(first)) result[j].Add(first);
                                found = true;
                            }
                        }
                        if (!found)
                        {
                            List<IndexPair> vertexIndexesList = new List<IndexPair>();
                            vertexIndexesList.Add(new IndexPair(firstStart, firstEnd));
                            vertexIndexesList.Add(new IndexPair(secondStart, secondEnd));
                            result.Add(vertexIndexesList);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// Everything has to follow the order of the polyline, so reordering via angle not necessary for allowed polylines
        /// </summary>
        private static void FindCorrectEdgeOrder(FTHatchingPolyline polyline, List<List<IndexPair>> polygonVertexIndexesList)
        {
            try
            {
                _c1e4_ pointComparer = new _c1e4_(3);
                // Within each group, edges are chained so that the edge at j+1 starts where edge j
                // ends, with points judged equal when _c1e4_(3).Compare returns 0. Only later
                // positions are searched, so earlier placements stay fixed. Example:
                // [(0,1),(4,5),(1,2)] becomes [(0,1),(1,2),(4,5)] when only (1,2) starts at the
                // point of vertex 1.
                for (int i = 0; i < polygonVertexIndexesList.Count; i++)
                {
                    for (int j = 0; j < polygonVertexIndexesList[i].Count - 1; j++)
                    {
                        Vector2D lastPoint = polyline._f3317_(polygonVertexIndexesList[i][j].Second);

                        List<int> matchingPointIndices = new List<int>();
                        for (int k = j + 1; k < polygonVertexIndexesList[i].Count; k++)
                        {
                            if (pointComparer.Compare(lastPoint, polyline._f3317_(polygonVertexIndexesList[i][k].First)) == 0) matchingPointIndices.Add(k);
                        }

                        int moveIndex = -1;
                        // Nothing moves when the single match already sits at j+1 or when there is
                        // no match.
                        if (matchingPointIndices.Count == 1)
                        {
                            if (matchingPointIndices[0] > j + 1) moveIndex = matchingPointIndices[0];
                        }
                        else if (matchingPointIndices.Count > 1)
                        {
                            // With several candidates, the one that turns least from edge j's
                            // direction wins. The product of the two direction vectors divided by
                            // both lengths is used as the cosine and passed to Math.Acos.
                            Vector2D direction = polyline._f3317_(polygonVertexIndexesList[i][j].Second) - polyline._f3317_(polygonVertexIndexesList[i][j].First);

                            double minAngle = 99999;
                            int bestIndex = 0;
                            for (int k = 0; k < matchingPointIndices.Count; k++)
                            {
                                Vector2D otherDirection =
                                    polyline._f3317_(polygonVertexIndexesList[i][matchingPointIndices[k]].Second) -
                                    polyline._f3317_(polygonVertexIndexesList[i][matchingPointIndices[k]].First);

                                double angle = Math.Acos((direction * otherDirection) / (direction.Length * otherDirection.Length));

                                // An angle of 0 (same direction) is skipped, as is NaN from a
                                // zero-length edge, because both comparisons fail. If every
                                // candidate is skipped, bestIndex stays 0 and nothing moves.
                                if (angle > 0 && angle < minAngle)
                                {
                                    minAngle = angle;
                                    bestIndex = matchingPointIndices[k];
                                }
                            }

                            if (bestIndex > j + 1) moveIndex = bestIndex;
                        }
                        if (moveIndex > -1)
                        {
                            // Since moveIndex is past j+1, RemoveAt does not shift the insert
                            // position, and the other edges keep their relative order.
                            IndexPair helper = polygonVertexIndexesList[i][moveIndex];
                            polygonVertexIndexesList[i].RemoveAt(moveIndex);
                            polygonVertexIndexesList[i].Insert(j + 1, helper);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// A closed polygon is marked by a series of points p0, p1, ..., pn, p0!
        /// There may be more closed polygons out of one intersection, so go until point was used twice, group up the points and remove the used elements.
        /// </summary>
        private static void TransformIndexListsToPolylines(FTHatchingPolyline polyline, List<List<IndexPair>> polygonVertexIndexesList, List<FTHatchingPolyline> polylineResult)
        {
            try
            {
                int maxLoopCount = polygonVertexIndexesList.Count * 4;
                int loopCounter = 0;
                // i advances only when group i does not close. After a closed loop is cut off, the
                // same i is checked again, because the rest of that group may form another loop or
                // RemoveAt has shifted the next group into place. loopCounter caps the total
                // checks at four per group.
                for (int i = 0; i < polygonVertexIndexesList.Count && loopCounter < maxLoopCount; loopCounter++)
                {
                    int secondUsedIndex;
                    if (IsClosedPolygon(polyline, polygonVertexIndexesList[i], out secondUsedIndex))
                    {
                        List<Vector2D> polygonPoints = new List<Vector2D>();
                        // Both endpoints of every edge up to the closing one are collected, so
                        // shared vertices appear twice in a row until EraseConsecutiveDuplicates
                        // drops them. Example: edges (a,b),(b,c),(c,a) give a,b,b,c,c,a and then
                        // a,b,c,a.
                        for (int j = 0; j <= secondUsedIndex; j++)
                        {
                            polygonPoints.Add(polyline._f3317_(polygonVertexIndexesList[i][j].First));
                            polygonPoints.Add(polyline._f3317_(polygonVertexIndexesList[i][j].Second));
                        }                       
                        EraseConsecutiveDuplicates(polygonPoints);
                        polylineResult.Add(new FTHatchingPolyline(polygonPoints.ToArray()));
                        // A loop that uses the whole group removes the group; otherwise only its
                        // first secondUsedIndex + 1 edges are removed.
                        if (secondUsedIndex == polygonVertexIndexesList[i].Count - 1) polygonVertexIndexesList.RemoveAt(i);
                        else polygonVertexIndexesList[i].RemoveRange(0, secondUsedIndex + 1);
                    }
                    else i++;
                }
            }
            catch (Exception)
            {                
            }
        }

        /// <returns>true if point at index 0 appears later in index list. index contains point index there</returns>
        private static bool IsClosedPolygon(FTHatchingPolyline polyline, List<IndexPair> vertexIndexesList, out int index)
        {
            // Set before the try so the out value exists even when an empty list makes
            // vertexIndexesList[0] throw; the last index is also what the final whole-list check
            // reports.
            index = vertexIndexesList.Count - 1;            
            try
            {
                Vector2D firstPoint = polyline._f3317_(vertexIndexesList[0].First);
                _c1e4_ pointComparer = new _c1e4_(3);
                
                // Every consecutive pair must chain end-to-start, or the group counts as open.
                // From the second edge on, a return to the first start point closes the loop
                // early, so the shortest loop of three or more edges is found. Example:
                // [(0,1),(1,2),(2,0),(0,3)] closes at i = 1 with index 2.
                for (int i = 0; i < vertexIndexesList.Count - 1; i++)
                {
                    Vector2D point1 = polyline._f3317_(vertexIndexesList[i].Second);
                    Vector2D point2 = polyline._f3317_(vertexIndexesList[i + 1].First);
                    if (pointComparer.Compare(point1, point2) != 0) return false;
                    
                    if (i > 0) // check cyclic closing
                    {
                        Vector2D lastPoint = polyline._f3317_(vertexIndexesList[i + 1].Second);
                        if (pointComparer.Compare(firstPoint, lastPoint) == 0)
                        {
                            index = i + 1;
                            return true;
                        }
                    }
                }

                // check also cyclic closing if last straight line's end point is equal to first polygon's start point
                Vector2D startPoint=firstPoint;
                // Groups of one or two edges are tested only here: they close when the last end
                // point matches the first start point.
                Vector2D endPoint=polyline._f3317_(vertexIndexesList[vertexIndexesList.Count - 1].Second);
                if (pointComparer.Compare(startPoint, endPoint) != 0) return false;
                
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Erase duplicate points, because they may occur from polyline intersection -> polygon points injections as 
        /// polygonization needs polygon without duplicates
        /// e.g. (p0, p1, p2im, p2im, p2) becomes (p0, p1, p2im, p2)
        /// </summary>
        private static void EraseConsecutiveDuplicates(List<Vector2D> polygonPoints)
        {
            try
            {
                int i = 0;
                double epsilon = 0.001; // I think that EPSILON is too small, because we work with polygonization points p2im etc., so set to 0,001
                // i is not advanced after a removal, so a run of near-equal points collapses to
                // its first point. Points count as equal when X and Y each differ by at most
                // epsilon; repeats that are not neighbours, such as a closing point equal to the
                // first, are kept.
                while (i < polygonPoints.Count - 1)
                {
                    if (Math.Abs(polygonPoints[i].X - polygonPoints[i + 1].X) <= epsilon && Math.Abs(polygonPoints[i].Y - polygonPoints[i + 1].Y) <= epsilon)
                        polygonPoints.RemoveAt(i + 1);
                    else i++;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Would be enough if we add at the end, because of the ordering
        /// </summary>
        private static void MergeConnectedEdgeLists(FTHatchingPolyline polyline, List<List<IndexPair>> polygonVertexIndexesList)
        {
            if (polygonVertexIndexesList.Count < 2) return;
            
            try
            {
                int firstIndex, secondIndex;
                // If no linked pair is found, the defaults 0 and 1 are used, so groups 0 and 1 are
                // merged anyway. Either way the group count drops by one, which keeps the loop in
                // DetermineValidPolygonsViaHatching moving.
                GetMatchingEdgeLists(polyline, polygonVertexIndexesList, out firstIndex, out secondIndex);
                
                for (int i = 0; i < polygonVertexIndexesList[secondIndex].Count; i++)
                {
                    IndexPair item = polygonVertexIndexesList[secondIndex][i];
                    // Edges already in the first group are skipped by IndexPair equality. Appended
                    // edges go at the end and are put into chain order by the next
                    // FindCorrectEdgeOrder pass.
                    if (!polygonVertexIndexesList[firstIndex].Contains(item)) polygonVertexIndexesList[firstIndex].Add(item);
                }
                polygonVertexIndexesList.RemoveAt(secondIndex);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Finds the first group pair i &lt; k, in scan order, where some edge of group i ends at
        /// the point where some edge of group k starts; only that direction is tested. The values
        /// stay 0 and 1 when no such pair exists or an exception occurs.
        /// </summary>
        private static void GetMatchingEdgeLists(FTHatchingPolyline polyline, List<List<IndexPair>> polygonVertexIndexesList, out int firstIndex, out int secondIndex)
        {
            firstIndex = 0;
            secondIndex = 1;

            try
            {
                _c1e4_ pointComparer = new _c1e4_(3);
                for (int i = 0; i < polygonVertexIndexesList.Count - 1; i++)
                {
                    for (int j = 0; j < polygonVertexIndexesList[i].Count; j++)
                    {
                        Vector2D currentFirstPoint = polyline._f3317_(polygonVertexIndexesList[i][j].Second);
                        for (int k = i + 1; k < polygonVertexIndexesList.Count; k++)
                        {
                            for (int l = 0; l < polygonVertexIndexesList[k].Count; l++)
                            {
                                Vector2D currentSecondPoint = polyline._f3317_(polygonVertexIndexesList[k][l].First);

                                if (pointComparer.Compare(currentFirstPoint, currentSecondPoint) == 0)
                                {
                                    firstIndex = i;
                                    secondIndex = k;
                                    return;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Ordered pair of vertex indices for one polygon edge, running from First to Second.
        /// </summary>
        private class IndexPair
        {
            public int First
            { get; private set; }
            public int Second
            { get; private set; }

            public IndexPair(int first, int second)
            {
                First = first;
                Second = second;
            }
            /// <summary>
            /// Reverses the edge direction; after swapping, the pair no longer equals its former
            /// value.
            /// </summary>
            public void Swap()
            {
                int helper = First;
                First = Second;
                Second = helper;
            }

            /// <summary>
            /// Equality is ordered: (2,5) equals (2,5) but not (5,2).
            /// </summary>
            public override bool Equals(object obj)
            {
                if (object.ReferenceEquals(this, obj)) return true;

                IndexPair other = obj as IndexPair;
                if (null == other) return false;

                if (this.First == other.First) return this.Second == other.Second;

                return false;
            }
            /// <summary>
            /// XOR gives (2,5) and (5,2) the same hash. Equal pairs still hash equally, and
            /// reversed pairs only collide.
            /// </summary>
            public override int GetHashCode()
            {
                return First.GetHashCode() ^ Second.GetHashCode();
            }
        }
    }
}
