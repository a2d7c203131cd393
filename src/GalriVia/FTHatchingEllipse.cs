/*
 * Describes an axis-aligned ellipse for hatching, given by a center and separate X and Y radii. It
 * can be built in code or read from an XML element, and written back to one. Line intersection is
 * not computed here but handed to a full 0 to 360 degree FTHatchingEllipseArc built from the same
 * values. XML stores Y with the opposite sign of the in-memory Y, and the reader and writer each
 * flip it, so a round trip restores the value.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

namespace GalriVia
{
    public class FTHatchingEllipse : FTHatchingShape
    {
        #region FTHatchingEllipse XML constant

        public const string XMLELEMENT = "ellipse";

        #endregion

        #region Constructor

        public FTHatchingEllipse(Vector2D center, double xRadius, double yRadius)
        {
            Center = center;
            XRadius = xRadius;
            YRadius = yRadius;
        }

        #region XML Constructor
        /// <summary>
        /// Reads cx, cy, rx and ry. A missing or unparsable cx or cy becomes 0, while rx and ry
        /// fall back to 1.0. For example, cy="5" gives Center.Y = -5.
        /// </summary>
        public FTHatchingEllipse(XmlNode circNode)
        {
            double cx = 0.0;
            GetAttributeValue(circNode, "cx", out cx);
            double cy = 0.0;
            if (GetAttributeValue(circNode, "cy", out cy))
                cy *= -1.0;
            double rx = 1.0;
            if (!GetAttributeValue(circNode, "rx", out rx))
                rx = 1.0;
            double ry = 1.0;
            if (!GetAttributeValue(circNode, "ry", out ry))
                ry = 1.0;
            Center = new Vector2D(cx, cy);
            XRadius = rx;
            YRadius = ry;
        }

        #endregion

        #endregion

        #region Public Properties

        public Vector2D Center
        {
            get;
            set;
        }

        public double XRadius
        {
            get;
            set;
        }

        public double YRadius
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
            try
            {
                // Angles 0 and 360 ask the arc for the whole outline. The arc's result is returned
                // unchanged, and any exception thrown while building or querying it becomes
                // ExceptionOccurred.
                FTHatchingEllipseArc arc = new FTHatchingEllipseArc(this.Center, this.XRadius, this.YRadius, 0.0, 360.0);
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
            // Without a document there is nowhere to create attributes, so a bare element from a
            // throwaway document is returned with no attributes.
            if (doc == null)
            {
                XmlDocument doc2 = new XmlDocument();
                return doc2.CreateElement(XMLELEMENT);
            }
            XmlElement node = doc.CreateElement(FTHatchingEllipse.XMLELEMENT);
            try
            {
                XmlAttribute cx = doc.CreateAttribute("cx");
                cx.Value = Center.X.ToString(CultureInfo.InvariantCulture);
                XmlAttribute cy = doc.CreateAttribute("cy");
                // Y is negated on write to undo the flip done on read, so Center.Y = -5 is written
                // as "5". The invariant culture keeps '.' as the decimal separator, so the
                // reader's invariant parse accepts the value.
                cy.Value = (Center.Y * -1.0).ToString(CultureInfo.InvariantCulture);
                XmlAttribute rx = doc.CreateAttribute("rx");
                rx.Value = XRadius.ToString(CultureInfo.InvariantCulture);
                XmlAttribute ry = doc.CreateAttribute("ry");
                ry.Value = YRadius.ToString(CultureInfo.InvariantCulture);
                node.Attributes.Append(cx);
                node.Attributes.Append(cy);
                node.Attributes.Append(rx);
                node.Attributes.Append(ry);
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
