using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

namespace GalriVia
{
    /// <summary>
    /// A circular arc with its angles stored in radians, running counter-clockwise from StartAngle
    /// to EndAngle.
    /// </summary>
    public class FTHatchingArc : FTHatchingShape
    {
        #region FTHatchingArc XML constant

        public const string XMLELEMENT = "arc";

        #endregion

        #region Constructor

        public FTHatchingArc(Vector2D center, double radius, double startAngleDegrees, double endAngleDegrees)
        {
            Center = center;
            Radius = radius;
            StartAngle = Math.PI * (startAngleDegrees / 180.0);
            EndAngle = Math.PI * (endAngleDegrees / 180.0);
        }

        #region XML Constructor
        public FTHatchingArc(XmlNode circNode)
        {
            double cx = 0.0;
            GetAttributeValue(circNode, "cx", out cx);
            double cy = 0.0;
            if (GetAttributeValue(circNode, "cy", out cy))
                cy *= -1.0;
            double radius = 1.0;
            if (!GetAttributeValue(circNode, "r", out radius))
                radius = 1.0;
            double beginAngle = 0.0;
            if (!GetAttributeValue(circNode, "start", out beginAngle))
                beginAngle = 0.0;
            double endAngle = 0.0;
            if (!GetAttributeValue(circNode, "end", out endAngle))
                endAngle = 0.0;
            Center = new Vector2D(cx, cy);
            Radius = radius;
            StartAngle = Math.PI * (beginAngle / 180.0);
            EndAngle = Math.PI * (endAngle / 180.0);
            // Only arcs loaded from XML are closed. Arcs made by the other constructor start open
            // unless isClosed is set.
            isClosed = true;
        }

        #endregion

        #endregion

        #region Public Properties

        /// <summary>
        /// Center position of the arc
        /// </summary>
        public Vector2D Center
        {
            get;
            set;
        }

        /// <summary>
        /// Radius of the arc
        /// </summary>
        public double Radius
        {
            get;
            set;
        }

        /// <summary>
        /// Start angle of the arc in radians
        /// </summary>
        public double StartAngle
        {
            get;
            set;
        }

        /// <summary>
        /// End angle of the arc in radians
        /// </summary>
        public double EndAngle
        {
            get;
            set;
        }

        /// <summary>
        /// the arc is closed, either by a chord from the start
        /// to the end position or by the radii towards the center
        /// </summary>
        public bool isClosed
        {
            get;
            set;
        }

        /// <summary>
        /// close the arc by the radii from the start and the end position
        /// towards the center instead of a chord
        /// only valid if the arc is closed
        /// </summary>
        public bool show_radius_to_center
        {
            get;
            set;
        }

        #endregion

        #region Public Override Methods

        public override Vector2D GetCenter()
        {
            // This returns the point on the arc at the start angle, not the circle's center.
            return rolerCircle(this.StartAngle);
        }

        /// <summary>
        /// Returns the intersection points between this shape and the given line
        /// The results are filled in the given array (if not null)
        /// The function returns IntersectionResult indicating whether the given line
        /// intersected this shape at all and/or whether there were an unlimited
        /// number of intersections (i.e. whether the given line is on this shape)
        /// </summary>
        /// <param name="line"></param>
        /// <param name="intersectionPoints"></param>
        /// <returns></returns>
        public override IntersectionResult CalculateIntersectionPoints(FTHatchingLine line, List<Vector2D> intersectionPoints)
        {
            if (line == null)
                return IntersectionResult.InvalidArguments;
            if (intersectionPoints == null)
                return IntersectionResult.InvalidArguments;
            try
            {
                Vector2D E = this.Center; // center of sphere
                double R = this.Radius; // radius of sphere
                Vector2D Ro = line.StartVector; // origin of the line
                Vector2D Rd = line.DirectionVector; // direction of the line
                // L is the distance from the line start to the closest point
                // on the line to the sphere center
                double L = -1.0 * (Ro - E) * Rd;
                // This is L² - (|Ro - E|² - R²). Its square root is half the chord length. For
                // example, with R = 5 and the center 3 away from the line, the half-chord is 4.
                double rootparam = L * L - (Ro * Ro - 2 * (Ro * E) + E * E - R * R);
                // A tangent line, with rootparam = 0, counts as no crossing, so a single touching
                // point is never added.
                if (rootparam <= 0) // no intersection
                    return IntersectionResult.OK;
                double l1 = L + Math.Sqrt(rootparam); // distance from intersection 1 to start of line
                double l2 = L - Math.Sqrt(rootparam); // distance from intersection 2 to start of line
                Vector2D p1 = Ro + l1 * Rd; // intersection 1 position
                Vector2D p2 = Ro + l2 * Rd; // intersection 2 position
                // see if the found intersection points are actually on the arc
                Vector2D p1a = p1 - this.Center;
                Vector2D p2a = p2 - this.Center;
                // Atan2 gives angles in (-π, π]. Shifting them into [0, 2π) lets them be compared
                // with the start and end angles.
                double beta1 = Math.Atan2(p1a.Y, p1a.X);
                if (beta1 < 0.0)
                    beta1 += 2.0 * Math.PI;
                double beta2 = Math.Atan2(p2a.Y, p2a.X);
                if (beta2 < 0.0)
                    beta2 += 2.0 * Math.PI;
                // This range test measures each angle counter-clockwise from StartAngle, so start
                // and end angles outside [0, 2π], e.g. -90°, are handled as well.
                double span = this.EndAngle - this.StartAngle;
                if (span < 0.0)
                {   // arc crossing the zero angle
                    // When StartAngle > EndAngle the arc passes 0°. For example, 300° to 60° keeps
                    // angles at or above 300° and at or below 60°.
                    span += 2.0 * Math.PI;
                }
                double d1 = beta1 - this.StartAngle;
                d1 -= 2.0 * Math.PI * Math.Floor(d1 / (2.0 * Math.PI));
                double d2 = beta2 - this.StartAngle;
                d2 -= 2.0 * Math.PI * Math.Floor(d2 / (2.0 * Math.PI));
                if (d1 <= span)
                    intersectionPoints.Add(p1);
                if (d2 <= span)
                    intersectionPoints.Add(p2);

                // special case: check intersection with the closing lines
                if (isClosed)
                {
                    Vector2D x1 = rolerCircle(this.StartAngle);
                    Vector2D y1 = rolerCircle(this.EndAngle);
                    if (this.show_radius_to_center)
                    {
                        FTHatchingLineSegment line1 = new FTHatchingLineSegment(x1, Center);
                        FTHatchingLineSegment line2 = new FTHatchingLineSegment(Center, y1);
                        List<Vector2D> z1 = new List<Vector2D>();
                        IntersectionResult ok1 = line1.CalculateIntersectionPoints(line, z1);
                        List<Vector2D> z2 = new List<Vector2D>();
                        IntersectionResult ok2 = line2.CalculateIntersectionPoints(line, z2);
                        // The two radii are added only when neither of them lies on the hatching
                        // line, and the radii are checked against a list of their own for that
                        // reason.
                        if (ok1 != IntersectionResult.UnlimitedIntersections &&
                            ok2 != IntersectionResult.UnlimitedIntersections)
                        {
                            intersectionPoints.AddRange(z1);
                            intersectionPoints.AddRange(z2);
                        }
                    }
                    else
                    {
                        FTHatchingLineSegment line3 = new FTHatchingLineSegment(x1, y1);
                        line3.CalculateIntersectionPoints(line, intersectionPoints);
                    }
                    // may need to remove duplicates (example: hatching a corner of the arc)
                    FTHatchingShape.EraseDuplicates(intersectionPoints, 0.001);
                }

                return IntersectionResult.OK;
            }
            catch (Exception)
            {
                return IntersectionResult.ExceptionOccurred;
            }
        }

        /// <summary>
        /// Returns the XML representation of this shape
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public override XmlElement ToXmlElement(XmlDocument doc)
        {
            if (doc == null)
            {
                XmlDocument doc2 = new XmlDocument();
                return doc2.CreateElement(XMLELEMENT);
            }
            XmlElement node = doc.CreateElement(FTHatchingArc.XMLELEMENT);
            try
            {
                XmlAttribute cx = doc.CreateAttribute("cx");
                cx.Value = Center.X.ToString(CultureInfo.InvariantCulture);
                XmlAttribute cy = doc.CreateAttribute("cy");
                cy.Value = (Center.Y * -1.0).ToString(CultureInfo.InvariantCulture);
                XmlAttribute r = doc.CreateAttribute("r");
                r.Value = Radius.ToString(CultureInfo.InvariantCulture);
                XmlAttribute start = doc.CreateAttribute("start");
                // Angles are written back in degrees, to match what the XML constructor reads.
                start.Value = (StartAngle * 180.0 / Math.PI).ToString(CultureInfo.InvariantCulture);
                XmlAttribute end = doc.CreateAttribute("end");
                end.Value = (EndAngle * 180.0 / Math.PI).ToString(CultureInfo.InvariantCulture);
                node.Attributes.Append(cx);
                node.Attributes.Append(cy);
                node.Attributes.Append(r);
                node.Attributes.Append(start);
                node.Attributes.Append(end);
            }
            catch (Exception)
            {
                // dummy
            }
            return node;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// calculate the point on the arc at the given angle
        /// </summary>
        /// <param name="angle">angle in radians</param>
        /// <returns>Vector2D point on the arc</returns>
        private Vector2D rolerCircle(double angle)
        {
            // This returns Center + Radius * (cos a, sin a), measured counter-clockwise in y-up
            // space.
            Vector2D a = Radius * new Vector2D(Math.Cos(angle), Math.Sin(angle));
            return a + Center;
        }

        #endregion
    }
}
