/*
 * Describes an axis-aligned rectangle for hatching, anchored at its top-left corner with Y growing
 * upward. The rectangle therefore extends down to TopLeft.Y - Height and right to TopLeft.X +
 * Width. It intersects a hatching line by turning its four edges into FTHatchingLineSegment
 * objects and collecting their hits. It reads and writes its corner, width and height as an XML
 * element whose Y value has the opposite sign of the in-memory one.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

namespace GalriVia
{
    public class FTHatchingRectangle : FTHatchingShape
    {
        #region FTHatchingRectangle XML constant

        public const string XMLELEMENT = "rect";

        #endregion

        #region Constructor

        public FTHatchingRectangle(Vector2D topLeft, double width, double height)
        {
            TopLeft = topLeft;
            Width = width;
            Height = height;
        }

        #region XML Constructor
        /// <summary>
        /// create a rectangle object from its XML description
        /// </summary>
        /// <param name="circNode">the XML node</param>
        public FTHatchingRectangle(XmlNode circNode)
        {
            // A missing or unparsable x1 or y1 becomes 0, and a missing width or height becomes
            // 1.0. y1 is negated, so y1="3" gives TopLeft.Y = -3.
            double x1 = 0.0;
            GetAttributeValue(circNode, "x1", out x1);
            double y1 = 0.0;
            if (GetAttributeValue(circNode, "y1", out y1))
                y1 *= -1.0;
            double width = 1.0;
            if (!GetAttributeValue(circNode, "width", out width))
                width = 1.0;
            double height = 1.0;
            if (!GetAttributeValue(circNode, "height", out height))
                height = 1.0;
            TopLeft = new Vector2D(x1, y1);
            Width = width;
            Height = height;
        }

        #endregion

        #endregion

        #region Public Properties

        public Vector2D TopLeft
        {
            get;
            set;
        }

        public double Width
        {
            get;
            set;
        }

        public double Height
        {
            get;
            set;
        }

        #endregion

        #region Public Override Methods

        public override Vector2D GetCenter()
        {
            // Takes the point halfway across and halfway down from the corner: TopLeft (2, 10),
            // Width 4 and Height 6 give (4, 7).
            return new Vector2D(TopLeft.X + Width / 2.0, TopLeft.Y - Height / 2.0);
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
                // Edges go bottom, right, top, left, each ending where the next begins, so
                // together they trace the closed outline counterclockwise.
                List<FTHatchingLineSegment> sides = new List<FTHatchingLineSegment>();
                sides.Add(new FTHatchingLineSegment(
                    new Vector2D(TopLeft.X, TopLeft.Y - this.Height),
                    new Vector2D(TopLeft.X + this.Width, TopLeft.Y - this.Height)));
                sides.Add(new FTHatchingLineSegment(
                    new Vector2D(TopLeft.X + this.Width, TopLeft.Y - this.Height),
                    new Vector2D(TopLeft.X + this.Width, TopLeft.Y)));
                sides.Add(new FTHatchingLineSegment(
                    new Vector2D(TopLeft.X + this.Width, TopLeft.Y),
                    new Vector2D(TopLeft.X, TopLeft.Y)));
                sides.Add(new FTHatchingLineSegment(
                    new Vector2D(TopLeft.X, TopLeft.Y),
                    new Vector2D(TopLeft.X, TopLeft.Y - this.Height)));

                // Hits are gathered in a local list first. If any edge reports
                // UnlimitedIntersections, which the segment code returns when the line runs along
                // that edge, the method returns early and the caller's list gets none of the
                // points found on earlier edges.
                List<Vector2D> intersections = new List<Vector2D>();
                foreach (FTHatchingLineSegment side in sides)
                {
                    if (side.CalculateIntersectionPoints(line, intersections) == IntersectionResult.UnlimitedIntersections)
                        return IntersectionResult.UnlimitedIntersections;
                }
                // No duplicate removal is done here, and the segment test accepts both ends of an
                // edge. A line passing exactly through a corner therefore adds that corner once
                // for each of the two edges meeting there.
                foreach (Vector2D p in intersections)
                    intersectionPoints.Add(p);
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
            // A null document yields a bare rect element from a throwaway document, with no
            // attributes.
            if (doc == null)
            {
                XmlDocument doc2 = new XmlDocument();
                return doc2.CreateElement(XMLELEMENT);
            }
            // Attributes mirror the XML constructor: x1 and y1 give the corner with y1 negated
            // back, and width and height are written as they are, all in the invariant culture.
            XmlElement node = doc.CreateElement(FTHatchingRectangle.XMLELEMENT);
            try
            {
                XmlAttribute x1 = doc.CreateAttribute("x1");
                x1.Value = TopLeft.X.ToString(CultureInfo.InvariantCulture);
                XmlAttribute y1 = doc.CreateAttribute("y1");
                y1.Value = (TopLeft.Y * -1.0).ToString(CultureInfo.InvariantCulture);
                XmlAttribute width = doc.CreateAttribute("width");
                width.Value = Width.ToString(CultureInfo.InvariantCulture);
                XmlAttribute height = doc.CreateAttribute("height");
                height.Value = Height.ToString(CultureInfo.InvariantCulture);
                node.Attributes.Append(x1);
                node.Attributes.Append(y1);
                node.Attributes.Append(width);
                node.Attributes.Append(height);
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
