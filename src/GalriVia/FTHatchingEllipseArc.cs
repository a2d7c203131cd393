/*
 * Models an elliptical arc used as a hatching boundary. It is built from degrees or from an XML
 * element, and it intersects a hatching line with the full ellipse. Only the crossings whose polar
 * angle around Center lies inside the arc are kept. Angles are held in radians, and the XML y
 * value is sign-flipped on both read and write. When ClosedShape is set, the closing chord is
 * intersected through FTHatchingLineSegment and its crossings are merged into the same list; when
 * IncludeCenterPoint is also set, the two radii through Center are used instead.
 */
using System;
using System.Collections.Generic;

namespace GalriVia
{
     
    public class FTHatchingEllipseArc : FTHatchingShape
    {
        /// <summary>
        /// Element name written by ToXmlElement; the XML constructor does not check the node's
        /// name.
        /// </summary>
        public const string FT_HATCHING_SHAPE_CIRCLE = "ellipse-arc";
        public Vector2D Center { get; set; }
        public double XRadius { get; set; }
        public double YRadius { get; set; }
        /// <summary>
        /// Both angles are stored in radians; they are converted from degrees by the constructors
        /// and back to degrees only in ToXmlElement.
        /// </summary>
        private double _startAngle;
        private double _endAngle;

        public double StartAngle { get { return _startAngle; } set { _startAngle = value; } }    // Start angle in radi
        public double EndAngle { get { return _endAngle; } set { _endAngle = value; } }      // End angle in radi
        public bool ClosedShape { get; set; }       // If true, the polyline will be closed i.e. a line will be drawn
                                                    // between the last and the first points if the rest of the attributes 
                                                    // don't do it already.
        public bool IncludeCenterPoint { get; set; } // If this parameter is true, then the pi segment will be closed weith a line 
                                                    // going (through their other points) to the center of the ecclipse
        public FTHatchingEllipseArc(Vector2D center, double xRadius, double yRadius, double startAngleDegrees, double endAngleDegrees)
        {
            // Degrees become radians, e.g. 90 gives π/2. ClosedShape and IncludeCenterPoint keep
            // their false defaults, unlike in the XML constructor.
            this.Center = center;
            this.XRadius = xRadius;
            this.YRadius = yRadius;
            this._startAngle = Math.PI * startAngleDegrees / 180.0;
            this._endAngle = Math.PI * endAngleDegrees / 180.0;
        }

        public FTHatchingEllipseArc(System.Xml.XmlNode circNode)
        {
            double cx;
            GetAttributeValue(circNode, "cx", out cx);
            double cy;
            // The attribute is negated here and negated again in ToXmlElement, so cy round-trips;
            // e.g. cy="5" gives Center.Y = -5.
            if (GetAttributeValue(circNode, "cy", out cy))
                cy *= -1.0;

            double rx;
            // Missing radii default to 1 and missing angles to 0. With both angles at 0, the arc
            // accepts only crossings at exactly angle 0.
            if (!GetAttributeValue(circNode, "rx", out rx))
                rx = 1.0;
            double ry;
            if (!GetAttributeValue(circNode, "ry", out ry))
                ry = 1.0;

            double start;
            if (!GetAttributeValue(circNode, "start", out start))
                start = 0.0;
            double end;
            if (!GetAttributeValue(circNode, "end", out end))
                end = 0.0;

            this.Center = new Vector2D(cx, cy);
            this.XRadius = rx;
            this.YRadius = ry;
            this._startAngle = Math.PI * (start / 180.0);
            this._endAngle = Math.PI * (end / 180.0);
            // Shapes read from XML are always closed, by the chord, since IncludeCenterPoint stays
            // false.
            this.ClosedShape = true;
        }

        /// <summary>
        /// Returns the arc's start point, computed through PointAtPolarAngle, rather than Center.
        /// </summary>
        public override Vector2D GetCenter() { return PointAtPolarAngle(_startAngle); }
        //P{}=\frac{ae^{2}}{\sqrt{1-e^{2}cos^{2}(\theta})}
        //P\left\{x=\frac{a\sqrt{a^{2}-b^{2}}}{a^{2}}\cdot\cos\left(\theta\right)\right\}
        //y=\frac{b}{\sqrt{1-\left(\frac{\sqrt{b^{2}-a^{2}}}{b^{2}}\right)^{2}\cdot\sin\left(\theta\right)^{2}}}\cdot\sin\left(\theta\right)

        private Vector2D PointAtPolarAngle(double polarAngle)
        {
            // Uses the centre-based polar form r = minor / sqrt(1 − e²·cos²θ), with sin replacing
            // cos when YRadius is larger, so e stays in [0, 1). E.g. XRadius 2, YRadius 1, θ 0: e²
            // = 0.75, r = 1/√0.25 = 2, giving Center + (2, 0).
            if (this.XRadius >= this.YRadius)
            {
                double e = Math.Sqrt((this.XRadius * this.XRadius) - (this.YRadius * this.YRadius)) / this.XRadius;
                double r = this.YRadius / Math.Sqrt(1.0 - Math.Pow(e, 2) * Math.Pow(Math.Cos(polarAngle), 2));
                Vector2D pr = new Vector2D(r * Math.Cos(polarAngle), r * Math.Sin(polarAngle));
                return pr + this.Center;
            }

            {
                // Same as the branch above with the axes exchanged: e comes from YRadius and the
                // sine term replaces the cosine.
                double e = Math.Sqrt((this.YRadius * this.YRadius) - (this.XRadius * this.XRadius)) / this.YRadius;
                double r = this.XRadius / Math.Sqrt(1.0 - Math.Pow(e, 2) * Math.Pow(Math.Sin(polarAngle), 2));
                Vector2D pr = new Vector2D(r * Math.Cos(polarAngle), r * Math.Sin(polarAngle));
                return pr + this.Center;
            }
        }

        public override IntersectionResult CalculateIntersectionPoints(FTHatchingLine line, List<Vector2D> pointList)
        {
            if (line == null)
                return IntersectionResult.InvalidArguments;

            if (pointList == null)
                return IntersectionResult.InvalidArguments;

            try
            {
                double m;
                double c;
                double A;
                double B;
                double S;
                double sqrtSqrt;
                double thetaX1;
                double thetaY1;
                double thetaX2;
                double thetaY2;
                double x;
                // The line, taken from its start point and direction as y = m·x + c relative to
                // Center, is substituted into x²/XRadius² + y²/YRadius² = 1. That gives A·x² +
                // 2·XRadius²·m·c·x + XRadius²(c² − YRadius²) = 0, whose discriminant is A − c²
                // times XRadius²·YRadius².
                if (line.DirectionVector.X != 0.0)
                {
                    m = line.DirectionVector.Y / line.DirectionVector.X;
                    c = line.StartVector.Y - Center.Y - (line.StartVector.X - Center.X) * m;
                    A = (this.YRadius * this.YRadius) + (this.XRadius * this.XRadius) * m * m;
                    sqrtSqrt = A - (c * c);
                    // A non-positive discriminant returns OK with no points, so a tangent touch is
                    // also dropped.
                    if (sqrtSqrt <= 0.0)
                        return IntersectionResult.OK;
                    // The roots are x = B ∓ S·√(A − c²). E.g. a unit circle with m = 0 and c = 0
                    // gives A = 1, B = 0, S = 1, so x = ±1 and y = 0.
                    B = -1.0 * this.XRadius * this.XRadius * m * c / A;
                    S = this.XRadius * this.YRadius / A;
                    thetaX1 = B - S * Math.Sqrt(sqrtSqrt);
                    thetaX2 = B + S * Math.Sqrt(sqrtSqrt);
                    thetaY1 = m * thetaX1 + c;
                    thetaY2 = m * thetaX2 + c;
                }
                else // The corresponding method is based on a verticle line x = b = constant
                {
                    // With x fixed, y = ±YRadius·√(1 − x²/XRadius²), written as one fraction; |x|
                    // ≥ XRadius gives no points.
                    x = line.StartVector.X - Center.X;
                    sqrtSqrt = (this.XRadius * this.XRadius * this.YRadius * this.YRadius - (this.YRadius * this.YRadius) * x * x) / (this.XRadius * this.XRadius);
                    if (sqrtSqrt <= 0.0)
                        return IntersectionResult.OK;
                    thetaX1 = thetaX2 = x;
                    thetaY1 = Math.Sqrt(sqrtSqrt);
                    thetaY2 = -1.0 * thetaY1;
                }

                // Atan2's (−π, π] range is shifted to [0, 2π) so each crossing's polar angle can
                // be compared with the stored arc angles.
                double startTheta = Math.Atan2(thetaY1, thetaX1);
                if (startTheta < 0)
                    startTheta += 2 * Math.PI;
                double endTheta = Math.Atan2(thetaY2, thetaX2);
                if (endTheta < 0)
                    endTheta += 2 * Math.PI;

                // When start > end, the arc wraps past 0. E.g. start 300° and end 60° accept
                // angles at or above 300° or at or below 60°.
                if (this._startAngle <= this._endAngle)      // Normal order
                {
                    if (startTheta >= this._startAngle && startTheta <= this._endAngle)
                        pointList.Add(new Vector2D(thetaX1 + Center.X, thetaY1 + Center.Y));
                    if (endTheta >= this._startAngle && endTheta <= this._endAngle)
                        pointList.Add(new Vector2D(thetaX2 + Center.X, thetaY2 + Center.Y));
                }
                else    // Inverted (circular) order
                {
                    if (startTheta >= this._startAngle || startTheta <= this._endAngle)
                        pointList.Add(new Vector2D(thetaX1 + Center.X, thetaY1 + Center.Y));
                    if (endTheta >= this._startAngle || endTheta <= this._endAngle)
                        pointList.Add(new Vector2D(thetaX2 + Center.X, thetaY2 + Center.Y));
                }

                if (ClosedShape)
                {
                    Vector2D startPoint = PointAtPolarAngle(this._startAngle);
                    Vector2D endPoint = PointAtPolarAngle(this._endAngle);
                    // Each radius is intersected into its own list, and the points are added only
                    // if neither reports UnlimitedIntersections. A line running along a radius
                    // therefore adds no points from either radius.
                    if (IncludeCenterPoint)
                    {
                        FTHatchingLineSegment line2Center = new FTHatchingLineSegment(startPoint, this.Center);
                        FTHatchingLineSegment center2Line = new FTHatchingLineSegment(this.Center, endPoint);
                        List<Vector2D> line2CenterPointList = new List<Vector2D>();
                        IntersectionResult line2CenterCalculationErrorCode = line2Center.CalculateIntersectionPoints(line, line2CenterPointList);
                        List<Vector2D> center2LinePointList = new List<Vector2D>();
                        IntersectionResult center2LineCalculationErrorCode = center2Line.CalculateIntersectionPoints(line, center2LinePointList);
                        if (line2CenterCalculationErrorCode != IntersectionResult.UnlimitedIntersections && center2LineCalculationErrorCode != IntersectionResult.UnlimitedIntersections)
                        {
                            pointList.AddRange(line2CenterPointList);
                            pointList.AddRange(center2LinePointList);
                        }
                    }
                    else
                    {
                        FTHatchingLineSegment closingLine = new FTHatchingLineSegment(startPoint, endPoint);
                        // The chord's points go straight into pointList, and its return code is
                        // ignored.
                        closingLine.CalculateIntersectionPoints(line, pointList);
                    }
                    // The arc and its closing edges share their end points, and the radii share
                    // Center, so one crossing could be reported twice; points closer than 0.001
                    // are collapsed.
                    FTHatchingShape.EraseDuplicates(pointList, 0.001);
                }
                return IntersectionResult.OK;
            }
            catch (System.Exception)
            {
                // Points appended before an exception stay in pointList.
                return IntersectionResult.ExceptionOccurred;
            }
        }

        public override System.Xml.XmlElement ToXmlElement(System.Xml.XmlDocument doc)
        {
            System.Xml.XmlDocument newDoc;
            // Without a document, an empty element with no attributes is returned from a new
            // XmlDocument.
            if (doc == null)
            {
                newDoc = new System.Xml.XmlDocument();
                return newDoc.CreateElement(FT_HATCHING_SHAPE_CIRCLE);
            }

            // Create an ejection drawing (circle) element
            System.Xml.XmlElement element = doc.CreateElement(FT_HATCHING_SHAPE_CIRCLE);

            try
            {
                System.Xml.XmlAttribute attrib = doc.CreateAttribute("cx");
                // Invariant culture keeps the decimal point independent of the machine's locale,
                // matching how the values are parsed back.
                attrib.Value = this.Center.X.ToString(System.Globalization.CultureInfo.InvariantCulture);
                System.Xml.XmlAttribute attrib1 = doc.CreateAttribute("cy");
                attrib1.Value = (this.Center.Y * -1.0).ToString(System.Globalization.CultureInfo.InvariantCulture);
                System.Xml.XmlAttribute attrib2 = doc.CreateAttribute("rx");
                attrib2.Value = this.XRadius.ToString(System.Globalization.CultureInfo.InvariantCulture);
                System.Xml.XmlAttribute attrib3 = doc.CreateAttribute("ry");
                attrib3.Value = this.YRadius.ToString(System.Globalization.CultureInfo.InvariantCulture);

                System.Xml.XmlAttribute attrib4 = doc.CreateAttribute("start");
                attrib4.Value = (this.StartAngle * 180.0 / Math.PI).ToString(System.Globalization.CultureInfo.InvariantCulture);
                System.Xml.XmlAttribute attrib5 = doc.CreateAttribute("end");
                attrib5.Value = (this.EndAngle * 180.0 / Math.PI).ToString(System.Globalization.CultureInfo.InvariantCulture);

                // Only geometry is written; ClosedShape and IncludeCenterPoint are not stored, and
                // reading the element back sets ClosedShape to true.
                element.Attributes.Append(attrib);
                element.Attributes.Append(attrib1);
                element.Attributes.Append(attrib2);
                element.Attributes.Append(attrib3);
                element.Attributes.Append(attrib4);
                element.Attributes.Append(attrib5);
            }
            catch (System.Exception)
            {
            }
            // Exceptions during attribute creation are swallowed, and the element is still
            // returned, possibly with fewer attributes.
            return element;
        }
    }    
}
