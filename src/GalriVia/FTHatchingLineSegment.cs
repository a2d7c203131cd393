using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

namespace GalriVia
{
    /// <summary>
    /// A finite segment from A to B. It is written under the same "line" element as FTHatchingLine,
    /// so the element name alone cannot tell them apart.
    /// </summary>
    public class FTHatchingLineSegment : FTHatchingShape
    {
        #region FTHatchingLineSegment XML constant

        public const string XMLELEMENT = "line";    // same as for FTHatchingLine

        #endregion

        #region Constructor

        public FTHatchingLineSegment(Vector2D a, Vector2D b)
        {
            A = a;
            B = b;
        }

        #region XML Constructor
        /// <summary>
        /// create a line segment object from its XML description
        /// </summary>
        /// <param name="circNode">the XML node</param>
        public FTHatchingLineSegment(XmlNode circNode)
        {
            double x1 = 0.0;
            GetAttributeValue(circNode, "x1", out x1);
            double y1 = 0.0;
            if (GetAttributeValue(circNode, "y1", out y1))
                y1 *= -1.0;
            double x2 = x1;
            // A missing end point falls back to the start, which gives a segment of zero length.
            if (!GetAttributeValue(circNode, "x2", out x2))
                x2 = x1;
            double y2 = y1;
            if (!GetAttributeValue(circNode, "y2", out y2))
                y2 = y1;
            else
                y2 *= -1.0;
            A = new Vector2D(x1, y1);
            B = new Vector2D(x2, y2);
        }

        #endregion

        #endregion

        #region Public Properties

        /// <summary>
        /// start point of the line segment
        /// </summary>
        public Vector2D A
        {
            get;
            set;
        }

        /// <summary>
        /// end point of the line segment
        /// </summary>
        public Vector2D B
        {
            get;
            set;
        }

        #endregion

        #region Public Override Methods

        public override Vector2D GetCenter()
        {
            return new Vector2D(A.X + (B.X - A.X) / 2.0, A.Y + (B.Y - A.Y) / 2.0);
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
                Vector2D Pa = this.A;
                Vector2D Da = this.B - this.A; // not a unit vector!!!
                Vector2D Pb = line.StartVector;
                Vector2D Db = line.DirectionVector;  // unit vector

                // Compute denominator in order to find out whether there are an
                // unlimited number of intersections or none at all

                // Parallel lines
                double d = (Da.Y * Db.X - Da.X * Db.Y);
                // Da is not a unit vector, so the 0.01 limits on d and n1 are scaled by the
                // segment length, which makes them independent of how long the segment is.
                double len = Math.Sqrt(Da.X * Da.X + Da.Y * Da.Y);
                if (Math.Abs(d) < 0.01 * len)
                {
                    double n1 = (Pa - Pb).X * Da.Y - (Pa - Pb).Y * Da.X;
                    if (Math.Abs(n1) < 0.01 * len)
                        return IntersectionResult.UnlimitedIntersections;
                    return IntersectionResult.OK;
                }

                // Compute intersection vector
                Vector2D AB = (Pb - Pa);
                // tau is the position along the segment, from 0 at A to 1 at B. The small
                // tolerance keeps crossings that fall exactly on an end point despite rounding.
                double tau = (AB.Y * Db.X - AB.X * Db.Y) / d;
                if (tau >= -0.00001 && tau <= 1.00001)
                {
                    Vector2D p = Pa + tau * Da;
                    intersectionPoints.Add(p);
                }
                return IntersectionResult.OK;
            }
            catch (Exception)
            {
                return IntersectionResult.ExceptionOccurred;
            }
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
        public IntersectionResult CalculateIntersectionPoints(FTHatchingLineSegment line, List<Vector2D> intersectionPoints)
        {
            if (line == null)
                return IntersectionResult.InvalidArguments;
            if (intersectionPoints == null)
                return IntersectionResult.InvalidArguments;
            try
            {
                Vector2D Pa = this.A;
                Vector2D Da = this.B - this.A; // not a unit vector!!!
                Vector2D Pb = line.A;
                Vector2D Db = line.B - line.A; // not a unit vector!!!

                // Compute denominator in order to find out whether there are an
                // unlimited number of intersections or none at all

                // Parallel lines
                double d = (Da.Y * Db.X - Da.X * Db.Y);
                // Both directions are unscaled here, so the parallel limit depends on the product
                // of the two segment lengths.
                if (Math.Abs(d) < 0.01)
                {
                    double n1 = (Pa - Pb).X * Da.Y - (Pa - Pb).Y * Da.X;
                    if (Math.Abs(n1) < 0.01)
                        return IntersectionResult.UnlimitedIntersections;
                    return IntersectionResult.OK;
                }

                // Compute intersection vector
                Vector2D AB = (Pb - Pa);
                double ta = (AB.Y * Db.X - AB.X * Db.Y) / d;
                // tb is the position along the other segment. A point is added only when it lies
                // within both segments, within 0.0001.
                double tb = (AB.Y * Da.X - AB.X * Da.Y) / d;
                if (ta >= -0.0001 && ta <= 1.0001 && tb >= -0.0001 && tb <= 1.0001)
                {
                    Vector2D p = Pa + ta * Da;
                    intersectionPoints.Add(p);
                }
                return IntersectionResult.OK;
            }
            catch (Exception)
            {
                return IntersectionResult.ExceptionOccurred;
            }
        }

        /// <summary>
        /// Returns the XML representation of the line segment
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
            XmlElement node = doc.CreateElement(FTHatchingLineSegment.XMLELEMENT);
            try
            {
                XmlAttribute x1 = doc.CreateAttribute("x1");
                x1.Value = A.X.ToString(CultureInfo.InvariantCulture);
                XmlAttribute y1 = doc.CreateAttribute("y1");
                y1.Value = (A.Y * -1.0).ToString(CultureInfo.InvariantCulture);
                XmlAttribute x2 = doc.CreateAttribute("x2");
                x2.Value = B.X.ToString(CultureInfo.InvariantCulture);
                XmlAttribute y2 = doc.CreateAttribute("y2");
                y2.Value = (B.Y * -1.0).ToString(CultureInfo.InvariantCulture);
                node.Attributes.Append(x1);
                node.Attributes.Append(y1);
                node.Attributes.Append(x2);
                node.Attributes.Append(y2);
            }
            catch (Exception)
            {
                // dummy
            }
            return node;
        }

        #endregion
    }
}
