/*
 * Holds a length as a double M plus a length unit, defaulting to 1.5 mm, and round-trips it
 * through a "basic-length" XML element whose M and unit attributes carry the number and the unit
 * text from FTConvert. Save builds a detached element that the caller must append itself. Load
 * reads that element back from a child of the given node. IsEqualTo compares two instances,
 * allowing a small tolerance on M.
 */
using System;
using System.Xml;
using ValdeVan.Common.Extensions;
using GalriVia;

namespace ValdeVan.EvviVan.DrawingFrame.Base
{
    public class FTBasicLength
    {
        public double M { get; set; }
        public FTUnitLength Unit { get; set; }

        public FTBasicLength()
        {
            Clear();
        }

        public void Clear()
        {
            // This matches the fallback Load uses for a missing M attribute, so a cleared object
            // and one loaded without M agree.
            M = 1.5;
            Unit = FTUnitLength.Unit_mm;
        }

        /// <summary>
        /// Exports attributes in xml element
        /// </summary>
        public XmlElement Save(XmlDocument doc)
        {
            XmlElement node = doc.CreateElement(_XMLKeys.BasicSize);

            try
            {
                node.AddAttribute(_XMLKeys.M, M);
                node.AddAttribute(_XMLKeys.Unit, FTConvert.GetUnitLengthStr(Unit));
            }
            catch (Exception)
            {
            }

            // An exception while adding attributes is swallowed, so the element can come back with
            // fewer attributes than expected.
            return node;
        }

        /// <summary>
        /// Imports attributes from xml element.
        /// </summary>
        public bool Load(XmlNode drawingFrameDataNode)
        {
            try
            {
                XmlNode node = drawingFrameDataNode.SelectSingleNode(_XMLKeys.BasicSize);
                // If there is no basic-length child, M and Unit stay unchanged and the method
                // still returns true.
                if (node != null)
                {
                    M = node.GetAttributeAsDouble(_XMLKeys.M, 1.5);
                    Unit = FTConvert.GetFTUnitLength(node.GetAttribute(_XMLKeys.Unit, ""));
                }
                return true;
            }
            catch (Exception)
            {
            }

            return false;
        }

        public bool IsEqualTo(FTBasicLength other)
        {
            try
            {
                if (Object.ReferenceEquals(other, null))
                    return false;

                if (Object.ReferenceEquals(other, this))
                    return true;

                // Values within 0.001 of each other count as equal; for example 1.5 and 1.5004
                // match.
                if (Math.Abs(M - other.M) > 0.001)
                    return false;
                if (Unit != other.Unit)
                    return false;

                return true;
            }
            catch (Exception)
            {
            }

            return false;
        }

        private static class _XMLKeys
        {
            public static string BasicSize = "basic-length";
            public static string M = "M";
            public static string Unit = "unit";
        }

    }
}
