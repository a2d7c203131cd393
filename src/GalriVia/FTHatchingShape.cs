using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

namespace GalriVia
{
    /// <summary>
    /// Base class for every hatchable shape. Each subclass adds its crossings with a hatching line
    /// to a list and writes itself as an XML element.
    /// </summary>
    public abstract class FTHatchingShape
    {
        #region Constructor

        protected FTHatchingShape()
        {
        }

        #endregion

        #region Public Abstract Methods

        /// <summary>
        /// Retrieves the center position of the shape
        /// (for internal use only)
        /// </summary>
        /// <returns></returns>
        public abstract Vector2D GetCenter();

        /// <summary>
        /// Converts this shape to an XML element
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public abstract XmlElement ToXmlElement(XmlDocument doc);

        #endregion

        #region CalculateIntersectionPoints (for line intersection)

        /// <summary>
        /// Calculates the intersection points of this shape with
        /// the given hatching line and puts the found intersection
        /// points into the given list
        /// (for internal use only)
        /// </summary>
        /// <param name="line"></param>
        /// <param name="intersectionPoints"></param>
        /// <returns></returns>
        public abstract IntersectionResult CalculateIntersectionPoints(FTHatchingLine line, List<Vector2D> intersectionPoints);

        #endregion

        #region EraseDuplicates

        /// <summary>
        /// Remove a point from a list if there are similar points
        /// </summary>
        /// <param name="listWithDuplicates"></param>
        public static void EraseDuplicates(List<Vector2D> listWithDuplicates, double threshold)
        {
            // A null or empty list is left as it is.
            if (listWithDuplicates == null || listWithDuplicates.Count == 0)
                return;
            try
            {
                // Each point removes all later points within the threshold on both axes, so the
                // first point of a cluster is the one kept. The check is a square of side 2 *
                // threshold, not a circle.
                for (int i = 0; i < listWithDuplicates.Count; i++)
                {
                    int j = i + 1;
                    while (j < listWithDuplicates.Count)
                    {
                        double X = Math.Abs(listWithDuplicates[i].X - listWithDuplicates[j].X);
                        double Y = Math.Abs(listWithDuplicates[i].Y - listWithDuplicates[j].Y);
                        if (X <= threshold && Y <= threshold)
                        {
                            // j is not advanced after a removal, because the next point has moved
                            // down into index j.
                            listWithDuplicates.RemoveAt(j);
                        }
                        else
                        {
                            j++;
                        }
                    }
                }
            }
            catch (Exception)
            { 
                // dummy
            }
        }

        #endregion

        #region FTHatchingShape Static Methods

        /// <summary>
        /// Gets the value of the given attribute of the given node (if present)
        /// and converts it to a double
        /// </summary>
        /// <param name="node"></param>
        /// <param name="attribute"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool GetAttributeValue(XmlNode node, string attribute, out double value)
        {
            try
            {
                if (node.Attributes != null)
                {
                    XmlAttribute attr = node.Attributes[attribute];
                    if (attr != null)
                        return Double.TryParse(attr.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out value);
                }
            }
            catch (Exception)
            {
                // dummy
            }
            // value is 0 whenever the node or the attribute is missing, or when parsing fails.
            value = 0.0;
            return false;
        }

        #endregion

        #region FTHatchingShape Protected Methods

        /// <summary>
        /// Gets the value of the given attribute of the given node (if present)
        /// (for internal use only)
        /// </summary>
        /// <param name="node"></param>
        /// <param name="attribute"></param>
        /// <returns></returns>
        protected string GetAttributeValue(XmlNode node, string attribute)
        {
            try
            {
                if (node.Attributes != null)
                {
                    XmlAttribute attr = node.Attributes[attribute];
                    if (attr != null)
                        return attr.Value;
                }
            }
            catch (Exception)
            {
                // dummy
            }
            // A missing attribute gives an empty string, never null.
            return "";
        }
        #endregion
    }
}
