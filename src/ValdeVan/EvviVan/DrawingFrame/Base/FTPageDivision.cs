/*
 * Holds the settings for dividing a span between a start and an end position into labeled
 * sections: a step size with its length unit or a fixed section count, the numbering scheme and
 * first label, the order, the font and font height, and the computed tab stop positions.
 * UpdateTabStops either builds the tab stops for a given start and end or moves and stretches the
 * existing ones. Setting Dimension or FixedNumber through its property drops the stops, so the
 * next update rebuilds them. Save and Load map the settings to attributes of an XML element whose
 * name the caller chooses, with the static Default instance supplying fallback values. Setting
 * NumberingScheme through its property also rewrites FirstItem to suit the new scheme.
 */
using ValdeVan.Common.Extensions;
using GalriVia;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace ValdeVan.EvviVan.DrawingFrame.Base
{
    public class FTPageDivision : NotifyPropertyChangedBase
    {
        #region Attributes string
        private static class AttributesStr
        {
            public const string Dimension = "dimension";
            public const string Unit = "unit";
            public const string FixedNumber = "fixed-number";
            public const string NumberingScheme = "numbering-scheme";
            public const string FirstItem = "first-item";
            public const string IsDescendingOrder = "descending-order";
            public const string TabStops = "tab-stops";
            public const string FontFamily = "font";
            public const string FontHeight = "height";

            public const string CapitalletterMode = "capital-letters";
            public const string LowerLetterMode = "lower-letters";
            public const string NumberMode = "numbers";
        }
        #endregion Attributes string

        #region Members
        private double m_Dimension;
        private FTUnitLength m_Unit;
        private int m_FixedNumber;
        private PageDivisionData.DividerCountMode m_NumberingScheme;
        private string m_FirstItem;
        private bool m_IsDescendingOrder;
        private double[] m_TabStops;
        private string m_FontFamily;
        /// <summary>
        /// Stored as text: a bare number, or a number with a "%" or "pt" suffix, interpreted by
        /// GetFontHeightInPoint.
        /// </summary>
        private string m_FontHeight;
        #endregion Members

        #region Properties

        /// <summary>
        /// Setting Dimension or FixedNumber clears m_TabStops, so the next UpdateTabStops call
        /// builds fresh stops with CalculateTabStops instead of rescaling the old ones.
        /// </summary>
        public double Dimension { get { return m_Dimension; } set { m_TabStops = null; SetField(ref m_Dimension, value, "Dimension"); } }
        /// <summary>
        /// Dimension converted from Unit to pixels by FTConvert; CalculateTabStops uses it as the
        /// step between stops.
        /// </summary>
        public double DimensionInPX { get { return FTConvert.Value2PX(m_Dimension, m_Unit); } }
        public FTUnitLength Unit { get { return m_Unit; } set { SetField(ref m_Unit, value, "Unit"); } }
        public int FixedNumber { get { return m_FixedNumber; } set { m_TabStops = null; SetField(ref m_FixedNumber, value, "FixedNumber"); } }
        /// <summary>
        /// AdjustFirstItem runs before SetField, so it can still compare the new scheme against the
        /// old one held in m_NumberingScheme.
        /// </summary>
        public PageDivisionData.DividerCountMode NumberingScheme { get { return m_NumberingScheme; } set { AdjustFirstItem(value); SetField(ref m_NumberingScheme, value, "NumberingScheme"); } }
        public string FirstItem { get { return m_FirstItem; } set { SetField(ref m_FirstItem, value, "FirstItem"); } }
        public bool IsDescendingOrder { get { return m_IsDescendingOrder; } set { SetField(ref m_IsDescendingOrder, value, "IsDescendingOrder"); } }
        public double[] TabStops { get { return m_TabStops; } set { SetField(ref m_TabStops, value, "TabStops"); } }
        public string FontFamily { get { return m_FontFamily; } set { SetField(ref m_FontFamily, value, "FontFamily"); } }
        public string FontHeight { get { return m_FontHeight; } set { SetField(ref m_FontHeight, value, "FontHeight"); } }
        #endregion Properties

        #region Operation
        /// <summary>
        /// Shared instance holding Clear's defaults, read by Load as fallback values. The instance
        /// itself can be changed, and any change alters those fallbacks.
        /// </summary>
        public static readonly FTPageDivision Default = new FTPageDivision();
        public FTPageDivision()
        {
            Clear();
        }

        /// <summary>
        /// Defaults: a 50 mm step, no fixed count, numbering from "1" in ascending order, no tab
        /// stops, Arial at 55%. Fields are written directly, so no change notices are raised.
        /// </summary>
        public void Clear()
        {
            m_Dimension = 50;
            m_Unit = FTUnitLength.Unit_mm;

            m_FixedNumber = 0;
            m_NumberingScheme = PageDivisionData.DividerCountMode.Number;
            m_FirstItem = "1";
            m_IsDescendingOrder = false;
            m_TabStops = null;

            m_FontFamily = "Arial";
            m_FontHeight = "55%";
        }

        /// <summary>
        /// Writes every field directly except IsDescendingOrder. Unlike the Dimension and
        /// FixedNumber setters, it keeps the supplied tab stops, and it does not run
        /// AdjustFirstItem on the first item.
        /// </summary>
        internal void SetData(double dimension, FTUnitLength unit, int fixedNumber, PageDivisionData.DividerCountMode numberingScheme, string firstItem, bool isDescendingOrder, double[] tabStops, string fontFamily, string fontHeight)
        {
            m_Dimension = dimension;
            m_Unit = unit;
            m_FixedNumber = fixedNumber;
            m_NumberingScheme = numberingScheme;
            m_FirstItem = firstItem;
            this.IsDescendingOrder = isDescendingOrder; // please update this.IsDescendingOrder to notify the UI control (if any)
            m_TabStops = tabStops;
            m_FontFamily = fontFamily;
            m_FontHeight = fontHeight;
        }

        /// <summary>
        /// A bare number or one ending in "pt" is taken as points and capped at heightLimitInPT. A
        /// value ending in "%" is taken as that share of heightLimitInPT with no upper cap. Both
        /// results are raised to at least minHeight. Examples: "55%" with a limit of 20 gives 11,
        /// and "30pt" with a limit of 20 gives 20. Empty or unparsable text yields 10.
        /// </summary>
        public double GetFontHeightInPoint(double heightLimitInPT, double minHeight)
        {
            try
            {
                if (!string.IsNullOrEmpty(m_FontHeight))
                {
                    string value = m_FontHeight; bool isAbsValue = true;
                    // Only "%" makes the value relative. A "pt" suffix is stripped, matching
                    // case-insensitively, and the value stays absolute.
                    if (m_FontHeight.EndsWith("%")) { value = m_FontHeight.Substring(0, m_FontHeight.Length - 1); isAbsValue = false; }
                    if (m_FontHeight.EndsWith("pt", StringComparison.OrdinalIgnoreCase)) value = m_FontHeight.Substring(0, m_FontHeight.Length - 2);

                    double height;
                    if (double.TryParse(value, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out height))
                    {
                        if (isAbsValue) return Math.Max(Math.Min(height, heightLimitInPT), minHeight);
                        else return Math.Max(height / 100.0 * heightLimitInPT, minHeight);
                    }
                }
            }
            catch (Exception) { }
            return 10.0;
        }

        /// <summary>
        /// Returns at once when the unit is unchanged; otherwise it converts the value with
        /// FTConvert and can round it to the given number of decimal digits. m_Dimension is
        /// assigned directly so the existing tab stops survive, while Unit goes through its setter.
        /// </summary>
        public void ConvertDimensionToNewUnit(FTUnitLength newUnit, bool roundNewValues, int digits)
        {
            try
            {
                if (Unit == newUnit) return;

                double newDim = FTConvert.Value2Value(Dimension, Unit, newUnit);
                if (roundNewValues) newDim = Math.Round(newDim, digits);



                m_Dimension = newDim;
                Unit = newUnit;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// With no stops yet, or with FixedNumber 0, the stops are rebuilt from scratch. Otherwise
        /// the existing stops are moved to start and, when the span length differs by more than
        /// 0.01, stretched by the ratio of the new span to the old. Example: stops 0, 50, 100
        /// updated to start 10 and end 210 give a scale of 2 and the stops 10, 110, 210.
        /// </summary>
        public void UpdateTabStops(double start, double end)
        {
            try
            {
                if (m_TabStops == null || FixedNumber == 0) { m_TabStops = CalculateTabStops(start, end); }
                else
                {
                    // Fewer than two stops give no span to scale from, so they are left unchanged.
                    if (m_TabStops.Length < 2) return;

                    double d1 = m_TabStops[m_TabStops.Length - 1] - m_TabStops[0], d2 = end - start, scaleFactor = 1;
                    bool isSameDist = false;
                    if (Math.Abs(d1 - d2) > 0.01) scaleFactor = d2 / d1;
                    else isSameDist = true;

                    bool isSameStart = Math.Abs(start - m_TabStops[0]) < 0.01;
                    // When both the start and the span length are within 0.01 of the current
                    // stops, nothing needs to move.
                    if (isSameDist && isSameStart) return;

                    // update tab stops
                    double[] tabStops = new double[m_TabStops.Length];
                    tabStops[0] = start;
                    for (int i = 1; i < m_TabStops.Length; i++)
                        if (isSameDist) tabStops[i] = m_TabStops[i] - m_TabStops[0] + tabStops[0];
                        else tabStops[i] = (m_TabStops[i] - m_TabStops[0]) * scaleFactor + tabStops[0];
                    m_TabStops = tabStops;
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Returns the stops shifted by offset as space-separated invariant-culture numbers. For
        /// example, stops 0 and 12.5 with offset 5 give "5 17.5". The stored array is copied first
        /// and left untouched, and when there are no stops the result is an empty string.
        /// </summary>
        public string GetTabStopsAsExpression(double offset)
        {
            try
            {
                if (TabStops != null)
                {
                    double[] tabStops = new double[TabStops.Length];
                    TabStops.CopyTo(tabStops, 0);
                    for (int i = 0; i < tabStops.Length; i++) tabStops[i] = tabStops[i] + offset;

                    return string.Join(" ", Array.ConvertAll(tabStops, x => x.ToString(CultureInfo.InvariantCulture)));
                }
            }
            catch (Exception) { }
            return "";
        }
        #endregion Operation

        #region Save/Load
        public XmlElement Save(XmlDocument doc, string elementName)
        {
            // The element is created outside the try block, so it is returned even when writing an
            // attribute throws, possibly carrying only part of the attributes.
            XmlElement pagePartitioning = doc.CreateElement(elementName);
            try
            {
                pagePartitioning.AddAttribute(AttributesStr.Dimension, m_Dimension);
                pagePartitioning.AddAttribute(AttributesStr.Unit, FTConvert.GetUnitLengthStr(m_Unit));
                pagePartitioning.AddAttribute(AttributesStr.FixedNumber, m_FixedNumber);
                pagePartitioning.AddAttribute(AttributesStr.NumberingScheme, NumberingSchemeToString(m_NumberingScheme));
                pagePartitioning.AddAttribute(AttributesStr.FirstItem, m_FirstItem);
                pagePartitioning.AddAttribute(AttributesStr.IsDescendingOrder, m_IsDescendingOrder);
                // Tab stops are written with offset 0, in the same space-separated form that
                // ExtractTabStops reads back. Empty font values are left out.
                if (m_TabStops != null) pagePartitioning.AddAttribute(AttributesStr.TabStops, GetTabStopsAsExpression(0));
                if (!string.IsNullOrEmpty(m_FontFamily)) pagePartitioning.AddAttribute(AttributesStr.FontFamily, m_FontFamily);
                if (!string.IsNullOrEmpty(m_FontHeight)) pagePartitioning.AddAttribute(AttributesStr.FontHeight, m_FontHeight);
            }
            catch (Exception) { }
            return pagePartitioning;
        }

        public bool Load(XmlNode drawingFrameDataNode, string elementName)
        {
            try
            {
                // Reads a direct child with the caller's element name. If it is missing, nothing
                // changes and Load returns false.
                XmlNode pagePartitioning = drawingFrameDataNode.SelectSingleNode(elementName);
                if (pagePartitioning != null)
                {
                    m_Dimension = pagePartitioning.GetAttributeAsDouble(AttributesStr.Dimension, Default.Dimension);
                    m_Unit = FTConvert.GetFTUnitLength(pagePartitioning.GetAttribute(AttributesStr.Unit, ""));
                    m_FixedNumber = pagePartitioning.GetAttributeAsInt(AttributesStr.FixedNumber, Default.FixedNumber);
                    // A missing numbering-scheme attribute arrives as an empty string, which
                    // DividerNumberingSchemeFromString turns into Number.
                    m_NumberingScheme = DividerNumberingSchemeFromString(pagePartitioning.GetAttribute(AttributesStr.NumberingScheme, ""));
                    m_FirstItem = pagePartitioning.GetAttribute(AttributesStr.FirstItem, Default.FirstItem);
                    m_IsDescendingOrder = pagePartitioning.GetAttributeAsBool(AttributesStr.IsDescendingOrder, Default.IsDescendingOrder);
                    string tabstopstr = pagePartitioning.GetAttribute(AttributesStr.TabStops, null);
                    // An absent or empty tab-stops attribute clears the stops, so the next
                    // UpdateTabStops call rebuilds them.
                    if (string.IsNullOrEmpty(tabstopstr)) m_TabStops = null;
                    else m_TabStops = ExtractTabStops(tabstopstr.Trim());
                    string tmp = pagePartitioning.GetAttribute(AttributesStr.FontFamily, Default.FontFamily);
                    // Empty font values keep the current field instead of overwriting it.
                    if (!string.IsNullOrEmpty(tmp)) m_FontFamily = tmp;
                    tmp = pagePartitioning.GetAttribute(AttributesStr.FontHeight, Default.FontHeight);
                    if (!string.IsNullOrEmpty(tmp)) m_FontHeight = tmp;
                    return true;
                }
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Writes _ea8_ as the lower-letters string and _ea7_ as capital-letters; Number and any
        /// other value become numbers. DividerNumberingSchemeFromString performs the reverse
        /// mapping.
        /// </summary>
        private string NumberingSchemeToString(PageDivisionData.DividerCountMode numberingScheme)
        {
            switch (numberingScheme)
            {
                case PageDivisionData.DividerCountMode._ea8_: return AttributesStr.LowerLetterMode;
                case PageDivisionData.DividerCountMode._ea7_: return AttributesStr.CapitalletterMode;
                case PageDivisionData.DividerCountMode.Number: return AttributesStr.NumberMode;
                default: return AttributesStr.NumberMode;
            }
        }

        /// <summary>
        /// Matching ignores case, and empty or unknown text falls back to Number.
        /// </summary>
        private PageDivisionData.DividerCountMode DividerNumberingSchemeFromString(string value)
        {
            if (string.IsNullOrEmpty(value)) return PageDivisionData.DividerCountMode.Number;
            if (value.Equals(AttributesStr.CapitalletterMode, StringComparison.OrdinalIgnoreCase)) return PageDivisionData.DividerCountMode._ea7_;
            if (value.Equals(AttributesStr.LowerLetterMode, StringComparison.OrdinalIgnoreCase)) return PageDivisionData.DividerCountMode._ea8_;
            if (value.Equals(AttributesStr.NumberMode, StringComparison.OrdinalIgnoreCase)) return PageDivisionData.DividerCountMode.Number;
            return PageDivisionData.DividerCountMode.Number;
        }
        #endregion Save/Load

        #region Helper
        /// <summary>
        /// Dimension and each tab stop are compared with a tolerance of 0.001, FirstItem ignoring
        /// case, and the font family and height exactly. An exception, such as a null FirstItem on
        /// this instance, makes the result false.
        /// </summary>
        public bool IsEqualTo(FTPageDivision other)
        {
            try
            {
                if (ReferenceEquals(other, null)) return false;
                if (ReferenceEquals(other, this)) return true;
                if (Math.Abs(Dimension - other.Dimension) > 0.001) return false;
                if (Unit != other.Unit) return false;
                if (FixedNumber != other.FixedNumber) return false;
                if (NumberingScheme != other.NumberingScheme) return false;
                if (!FirstItem.Equals(other.FirstItem, StringComparison.InvariantCultureIgnoreCase)) return false;
                if (IsDescendingOrder != other.IsDescendingOrder) return false;
                if (this.TabStops != null && other.TabStops == null || this.TabStops == null && other.TabStops != null) return false;
                // After the previous check, both arrays are either null or set, so other.TabStops
                // is not null here.
                if (this.TabStops != null && this.TabStops.Length != other.TabStops.Length) return false;
                if (this.TabStops != null) for (int i = 0; i < this.TabStops.Length; i++) if (Math.Abs(this.TabStops[i] - other.TabStops[i]) > 0.001) return false;
                if (!string.Equals(this.FontFamily, other.FontFamily, StringComparison.Ordinal)) return false;
                if (!string.Equals(this.FontHeight, other.FontHeight, StringComparison.Ordinal)) return false;
                return true;
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Splits on single spaces. A piece that does not parse, such as the empty piece between
        /// two adjacent spaces, leaves 0 in its slot, so the array length equals the number of
        /// pieces.
        /// </summary>
        private double[] ExtractTabStops(string tabStopsInSpaceDelimitedString)
        {
            try
            {
                if (string.IsNullOrEmpty(tabStopsInSpaceDelimitedString)) return null;

                string[] str = tabStopsInSpaceDelimitedString.Split(' ');
                double[] tabStops = new double[str.Length];
                for (int i = 0; i < str.Length; i++)
                {
                    double val;
                    if (double.TryParse(str[i], System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out val))
                        tabStops[i] = val;
                }
                return tabStops;
            }
            catch (Exception) { }
            return null;
        }

        /// <summary>
        /// The result begins with start and ends with end. With FixedNumber n greater than 0, the
        /// span is cut into n equal parts, and the loop stops half a step before end so accumulated
        /// floating-point error cannot add a point just short of end. Example: start 0, end 100 and
        /// n 4 give 0, 25, 50, 75, 100.
        /// </summary>
        private double[] CalculateTabStops(double start, double end)
        {
            try
            {
                List<double> values = new List<double>();
                values.Add(start);
                if (m_FixedNumber > 0)
                {
                    double step = (end - start) / m_FixedNumber;
                    for (double i = start + step; i < end - step / 2; i += step) values.Add(i);
                }
                else
                {
                    // Without a fixed count, the step is Dimension in pixels and stops are laid
                    // out from the middle of the span in both directions. The middle itself is
                    // added only when the step fits within half the span. Example: start 0, end
                    // 100 and step 30 give 0, 20, 50, 80, 100. A step of 0 or less adds only the
                    // middle.
                    double step = DimensionInPX, halfStep = (end - start) / 2, mid = start + halfStep;
                    if (step <= halfStep) values.Add(mid);
                    for (double i = mid - step; step > 0 && i > start; i -= step) values.Add(i);
                    for (double i = mid + step; step > 0 && i < end; i += step) values.Add(i);
                    // Sorting puts the points, which were added from the middle outward, into
                    // ascending order before end is appended.
                    values.Sort();
                }
                values.Add(end);
                return values.ToArray();
            }
            catch (Exception) { }
            return null;
        }

        /// <summary>
        /// Runs from the NumberingScheme setter while m_NumberingScheme still holds the old scheme;
        /// an unchanged scheme or an empty FirstItem leaves FirstItem alone. Between _ea8_ and
        /// _ea7_, only the letter case changes. Moving from either of them to another scheme, a
        /// single Latin letter becomes its alphabet position ("c" or "C" gives "3"), and anything
        /// else becomes "1". Moving from Number, a value from 1 to 26 becomes the matching
        /// lowercase letter (3 gives "c"), anything else becomes "a", and the result is uppercased
        /// for _ea7_.
        /// </summary>
        private void AdjustFirstItem(PageDivisionData.DividerCountMode newNumberingScheme)
        {
            try
            {
                if (m_NumberingScheme == newNumberingScheme) return;
                if (string.IsNullOrEmpty(m_FirstItem)) return;

                switch (m_NumberingScheme)
                {
                    case PageDivisionData.DividerCountMode._ea8_:
                        if (newNumberingScheme == PageDivisionData.DividerCountMode._ea7_) m_FirstItem = m_FirstItem.ToUpper();
                        else if (m_FirstItem.Length == 1)
                        {
                            int temp = Convert.ToInt32(m_FirstItem[0]);
                            if (temp > 96 && temp < 123) m_FirstItem = (temp - 96).ToString();
                            else if (temp > 64 && temp < 91) m_FirstItem = (temp - 64).ToString();
                            else m_FirstItem = "1";
                        }
                        else m_FirstItem = "1";
                        break;
                    case PageDivisionData.DividerCountMode._ea7_:
                        if (newNumberingScheme == PageDivisionData.DividerCountMode._ea8_) m_FirstItem = m_FirstItem.ToLower();
                        else if (m_FirstItem.Length == 1)
                        {
                            int temp = Convert.ToInt32(m_FirstItem[0]);
                            if (temp > 96 && temp < 123) m_FirstItem = (temp - 96).ToString();
                            else if (temp > 64 && temp < 91) m_FirstItem = (temp - 64).ToString();
                            else m_FirstItem = "1";
                        }
                        else m_FirstItem = "1";
                        break;
                    case PageDivisionData.DividerCountMode.Number:
                        int numValue;
                        if (Int32.TryParse(m_FirstItem, out numValue) && numValue > 0 && numValue <= 26) m_FirstItem = Convert.ToChar(numValue + 96).ToString();
                        else m_FirstItem = "a";

                        if (newNumberingScheme == PageDivisionData.DividerCountMode._ea7_) m_FirstItem = m_FirstItem.ToUpper();
                        break;
                }
            }
            catch (Exception) { }
        }
        #endregion Helper
    }
}
