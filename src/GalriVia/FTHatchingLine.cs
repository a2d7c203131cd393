using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

namespace GalriVia
{
    /// <summary>
    /// An infinite line through StartVector. It serves as the hatching line that the other shapes
    /// are intersected with.
    /// </summary>
    public class FTHatchingLine : FTHatchingShape
    {
        #region FTHatchingLine XML constant

        public const string XMLELEMENT = "line";

        #endregion

        #region Constructor

        public FTHatchingLine(Vector2D startVector, double degrees)
        {
            StartVector = startVector;
            // The four right angles are set exactly, so horizontal and vertical hatching gets
            // exact 0 and 1 components instead of values like cos(90°) ≈ 6e-17.
            if (degrees == 0.0)
            {
                DirectionVector = new Vector2D(1.0, 0.0);
            }
            else if (degrees == 90.0)
            {
                DirectionVector = new Vector2D(0.0, 1.0);
            }
            else if (degrees == 180.0)
            {
                DirectionVector = new Vector2D(-1.0, 0.0);
            }
            else if (degrees == 270.0)
            {
                DirectionVector = new Vector2D(0.0, -1.0);
            }
            else
            {
                // Any other angle gives a unit vector, e.g. 45° gives (0.7071, 0.7071).
                // DirectionVector is always unit length.
                double rad = Math.PI * degrees / 180.0;
                DirectionVector = new Vector2D(Math.Cos(rad), Math.Sin(rad));
            }
        }

        #endregion

        #region Public Properties

        public Vector2D StartVector
        {
            get;
            set;
        }

        public Vector2D DirectionVector
        {
            get;
            set;
        }

        #endregion

        #region Public Override Methods

        /// <summary>
        /// Returns the start vector of the line
        /// (for internal use only)
        /// </summary>
        /// <returns></returns>
        public override Vector2D GetCenter()
        {
            return StartVector;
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
                Vector2D Pa = StartVector;
                Vector2D Da = DirectionVector;
                Vector2D Pb = line.StartVector;
                Vector2D Db = line.DirectionVector;

                // Compute denominator in order to find out whether there are an
                // unlimited number of intersections or none at all

                // Parallel lines
                double d = (Da.Y * Db.X - Da.X * Db.Y);
                // The cross product of the two directions is near 0 when the lines are nearly
                // parallel. With unit vectors 0.01 is about 0.57°, so lines closer to parallel
                // than that are never crossed.
                if (Math.Abs(d) < 0.01)
                {
                    double n1 = (Pa - Pb).X * Da.Y - (Pa - Pb).Y * Da.X;
                    // For parallel lines this checks whether the other start point lies on this
                    // line as well. A coincident line counts as endless crossings, and no point is
                    // added.
                    if (Math.Abs(n1) < 0.01)
                        return IntersectionResult.UnlimitedIntersections;
                    return IntersectionResult.OK;
                }

                // Compute intersection vector
                Vector2D AB = (Pb - Pa);
                // By Cramer's rule, ta is the distance along this line to the crossing. The line
                // has no ends, so ta is never range-checked.
                double ta = (AB.Y * Db.X - AB.X * Db.Y) / d;
                Vector2D p = Pa + ta * Da;
                intersectionPoints.Add(p);
                return IntersectionResult.OK;
            }
            catch(Exception)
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
            XmlElement node = doc.CreateElement(FTHatchingLine.XMLELEMENT);
            try
            {
                XmlAttribute x1 = doc.CreateAttribute("x1");
                x1.Value = StartVector.X.ToString(CultureInfo.InvariantCulture);
                XmlAttribute y1 = doc.CreateAttribute("y1");
                // Y is stored negated in XML, which flips the drawing's y-up axis to the file's
                // y-down axis. The XML constructors negate it back.
                y1.Value = (StartVector.Y * -1.0).ToString(CultureInfo.InvariantCulture);
                XmlAttribute x2 = doc.CreateAttribute("x2");
                // A line has no end, so the second point written is StartVector plus one unit of
                // direction. The angle is only kept as that direction.
                x2.Value = (StartVector + DirectionVector).X.ToString(CultureInfo.InvariantCulture);
                XmlAttribute y2 = doc.CreateAttribute("y2");
                y2.Value = ((StartVector + DirectionVector).Y * -1.0).ToString(CultureInfo.InvariantCulture);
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

        public override string ToString()
        {
            return string.Format("line: {0} -> {1}", StartVector, DirectionVector);
        }

        #endregion
    }
}
