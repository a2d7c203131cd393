using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

namespace GalriVia
{
    /// <summary>
    /// A full circle. Intersection is delegated to an arc that covers 0 to 360 degrees.
    /// </summary>
    public class FTHatchingCircle : FTHatchingShape
    {
        #region FTHatchingCircle XML constant

        public const string XMLELEMENT = "circle";

        #endregion

        #region Constructor

        public FTHatchingCircle(Vector2D center, double radius)
        {
            Center = center;
            Radius = radius;
        }

        #region XML Constructor
        public FTHatchingCircle(XmlNode circNode)
        {
            double cx = 0.0;
            GetAttributeValue(circNode, "cx", out cx);
            double cy = 0.0;
            if (GetAttributeValue(circNode, "cy", out cy))
                cy *= -1.0;
            // A missing radius falls back to 1, and a missing center coordinate falls back to 0.
            double radius = 1.0;
            if (!GetAttributeValue(circNode, "r", out radius))
                radius = 1.0;
            Center = new Vector2D(cx, cy);
            Radius = radius;
        }

        #endregion

        #endregion

        #region Public Properties

        public Vector2D Center
        {
            get;
            set;
        }

        public double Radius
        {
            get;
            set;
        }

        #endregion

        #region Public Override Methods

        public override Vector2D GetCenter()
        {
            return Center;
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
                // The arc built here is never closed, because only the XML constructor of
                // FTHatchingArc sets isClosed. Such a circle adds no chord crossings and never
                // removes duplicates.
                FTHatchingArc arc = new FTHatchingArc(this.Center, this.Radius, 0.0, 360.0);
                return arc.CalculateIntersectionPoints(line, intersectionPoints);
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
            XmlElement node = doc.CreateElement(FTHatchingCircle.XMLELEMENT);
            try
            {
                XmlAttribute cx = doc.CreateAttribute("cx");
                cx.Value = Center.X.ToString(CultureInfo.InvariantCulture);
                XmlAttribute cy = doc.CreateAttribute("cy");
                cy.Value = (Center.Y * -1.0).ToString(CultureInfo.InvariantCulture);
                XmlAttribute r = doc.CreateAttribute("r");
                r.Value = Radius.ToString(CultureInfo.InvariantCulture);
                node.Attributes.Append(cx);
                node.Attributes.Append(cy);
                node.Attributes.Append(r);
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
