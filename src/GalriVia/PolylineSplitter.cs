/*
 * Cuts a polyline into dashed pieces following a pattern whose even-indexed entries are dash
 * lengths and odd-indexed entries are gap lengths. Split passes each pair of neighbouring points
 * to SplitPolyline. Three ref values (pending dash length, pending gap length and current pattern
 * index) carry the pattern across corners, so it does not restart at each vertex. HandleCarryovers
 * uses up those pending lengths at the start of each segment before the regular pattern loop
 * resumes.
 */
using System;
using System.Collections.Generic;

namespace GalriVia
{
    public class PolylineSplitter
    {
        /// <summary>
        /// Private constructor means no instances; every member is static.
        /// </summary>
        private PolylineSplitter() { }

        /// <summary>
        /// Splits polyline into subpolylines considering pattern specified by dashPattern argument.
        /// </summary>
        static public List<PointD[]> Split(PointD[] polyline, double[] dashPattern)
        {
            // Every exit returns this list, and exceptions are swallowed, so a failure part-way
            // through yields the pieces built so far.
            List<PointD[]> expandedPoll = new List<PointD[]>();
            try {
                if (polyline == null)
                    return expandedPoll;
                // With too few points or fewer than two pattern entries, the result is one copy of
                // the input, not the input array itself.
                if (polyline.Length < 2 || dashPattern == null || dashPattern.Length < 2) {
                    PointD[] expandedPt = new PointD[polyline.Length];
                    polyline.CopyTo(expandedPt, 0);
                    expandedPoll.Add(expandedPt);
                    return expandedPoll;
                }
                // Shared by all segments; the walk starts at the first dash with nothing pending.
                double dashCarryover = 0;
                double gapCarryover = 0;
                int carryoverInd = 0;
                for (int i = 0; i < polyline.Length - 1; i++)
                    SplitPolyline(expandedPoll, polyline[i], polyline[i + 1], dashPattern, 
                        ref dashCarryover,  ref gapCarryover, ref carryoverInd);
            }
            catch (Exception) { }
            return expandedPoll;
        }
       

        static private void SplitPolyline(List<PointD[]> expandedPolyline,
            PointD startPoint, PointD endPoint, double[] dashPattern, ref double dashCarryover,
            ref double gapCarryover, ref int carryoverInd)
        {

            try {
                if (expandedPolyline == null)
                    return;
                if (dashPattern == null || dashPattern.Length < 2)
                    return;
                Vector2D lineSegment = new Vector2D(endPoint.X - startPoint.X, endPoint.Y - startPoint.Y);
                double lineSegmentLength = lineSegment.Length;
                List<Vector2D> dashes = new List<Vector2D>();
                // An odd-length pattern drops its last entry, e.g. five entries give four dash
                // vectors, and the index never reaches the fifth.
                for (int i = 0; i < (dashPattern.Length - (dashPattern.Length % 2)); i++) {
                    // The loop below treats this vector's length as dashPattern[i] when it tests
                    // whether a piece fits.
                    Vector2D dash = new Vector2D(lineSegment);
                    dash._f34b7_();
                    dash.Scale(dashPattern[i]);
                    dashes.Add(dash);
                }
                // handling possible carryovers from the previous segment of the parent polyline
                double localCarryover;
                PointD newStart = HandleCarryovers(expandedPolyline, lineSegment, startPoint, endPoint,
                    ref dashCarryover, ref gapCarryover, out localCarryover);

                // localCarryover is the distance already used along this segment, and each pass
                // places one pattern entry. Example: pattern {4,2}, segment length 5, index 0: the
                // dash 0..4 is emitted, then the gap 4..6 overshoots, so gapCarryover becomes 1
                // and the next segment starts 1 unit in.
                while (localCarryover < lineSegmentLength) {
                    PointD newEnd;
                    if (localCarryover + dashPattern[carryoverInd] <= lineSegmentLength) {
                        newEnd = new PointD(newStart.X + dashes[carryoverInd].X, 
                            newStart.Y + dashes[carryoverInd].Y);
                    }
                    else {
                        // The entry runs past the segment end, so it is clipped here and the rest
                        // is stored. For a dash, the whole following gap is stored too, so the
                        // next segment applies the dash remainder and then the gap.
                        newEnd = endPoint;
                        if (((carryoverInd) % 2) == 0) {
                            dashCarryover = (localCarryover + dashPattern[carryoverInd]) - lineSegmentLength;
                            gapCarryover = carryoverInd + 1 < dashPattern.Length ?
                                dashPattern[carryoverInd + 1] : 0;
                        }
                        else {
                            dashCarryover = 0;
                            gapCarryover = (localCarryover + dashPattern[carryoverInd]) - lineSegmentLength;
                        }
                    }
                    // Only even-indexed entries are drawn; gaps just move the start point.
                    if ((carryoverInd) % 2 == 0) {
                        PointD[] splitLine = { newStart, newEnd };
                        expandedPolyline.Add(splitLine);
                    }
                    newStart = newEnd;
                    localCarryover += dashPattern[carryoverInd];
                    // After a dash overshoots, its gap is already held in gapCarryover, so the
                    // index skips it. With {4,2} and segment length 3, index 0 goes to 1 and then
                    // wraps to 0.
                    if (dashCarryover > 0)
                        carryoverInd++;
                    if (carryoverInd < dashes.Count - 1)
                        carryoverInd++;
                    else carryoverInd = 0;
                } // while (localCarry...
            }
            catch (Exception) { }
        }

        /// <summary>
        /// produces part of the polyline if there is a need for a carryover, extends the last polyline,
        /// recalculates localCarryover and returns the new start point
        /// </summary>

        static private PointD HandleCarryovers(List<PointD[]> expandedPolyline,
            Vector2D lineSegment, PointD startPoint, PointD endPoint, 
            ref double dashCarryover, ref double gapCarryover, out double localCarryover)
        {
            localCarryover = 0d;
            PointD newStart = startPoint;
            try {
                double lineSegmentLength = lineSegment.Length;
                // A pending dash extends the last emitted piece by one point, so that piece bends
                // at the corner. The list is non-empty here because dashCarryover is only set
                // after a piece was added.
                if (dashCarryover > 0) {
                    Vector2D localDash = new Vector2D(lineSegment);
                    localDash._f34b7_();
                    localDash.Scale(dashCarryover);
                    PointD newEnd;
                    // Strictly shorter means the dash ends inside this segment. Otherwise it
                    // covers the whole segment, and the remainder, possibly zero, moves on.
                    if (dashCarryover < lineSegmentLength) {
                        newEnd = new PointD(newStart.X + localDash.X, newStart.Y + localDash.Y);
                        localCarryover += dashCarryover;
                        dashCarryover = 0;
                    }
                    else {
                        newEnd = endPoint;
                        dashCarryover = dashCarryover - lineSegmentLength;
                        localCarryover = lineSegmentLength;
                    }
                    PointD[] lastPolyline = expandedPolyline[expandedPolyline.Count - 1];
                    PointD[] newPolyline = new PointD[lastPolyline.Length + 1];
                    lastPolyline.CopyTo(newPolyline, 0);
                    newPolyline[newPolyline.Length - 1] = newEnd;
                    expandedPolyline.RemoveAt(expandedPolyline.Count - 1);
                    expandedPolyline.Add(newPolyline);
                    newStart = newEnd;
                }
                // The gap is applied only if the dash left room; otherwise it waits, unchanged,
                // for the next segment.
                if (gapCarryover > 0 && localCarryover < lineSegmentLength) {
                    Vector2D localGap = new Vector2D(lineSegment);
                    localGap._f34b7_();
                    localGap.Scale(gapCarryover);
                    PointD newEnd;
                    if (localCarryover + gapCarryover < lineSegmentLength) {
                        newEnd = new PointD(newStart.X + localGap.X, newStart.Y + localGap.Y);
                        localCarryover += gapCarryover;
                        gapCarryover = 0;
                    }
                    else {
                        newEnd = endPoint;
                        // Only the part left after the dash counts, e.g. length 5, dash remainder
                        // 1, gap 6 leaves 6 - (5 - 1) = 2.
                        gapCarryover = gapCarryover - (lineSegmentLength - localCarryover);
                        // Marking the segment as fully used keeps SplitPolyline's loop from
                        // running on it.
                        localCarryover = lineSegmentLength;
                    }
                    newStart = newEnd;
                }
            }
            catch (Exception) { }
            return newStart;
        }
    }
}
