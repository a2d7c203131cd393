#define TRACE

using System;
using System.Xml;
using FTLib = GalriVia;
using FTConvert = GalriVia.FTConvert;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing.Printing;
using System.Management;
using System.Security.Cryptography;
using ValdeVan.Common;
using ValdeVan.Common.Extensions;

namespace ValdeVan.EvviVan.DrawingFrame.Base
{
	public class FTDrawingSize : NotifyPropertyChangedBase
	{
        public struct FoldingMark
        {
            public int X1, Y1, X2, Y2;

            public FoldingMark(int x1, int y1, int x2, int y2)
            {
                this.X1 = x1;
                this.Y1 = y1;
                this.X2 = x2;
                this.Y2 = y2;
            }

            public override string ToString()
            {
                return String.Format("({0}/{1}) - ({2}/{3})", this.X1, this.Y1, this.X2, this.Y2);
            }
        }

        private static class CXMLNames
        {
            public static string DrawingSize = "drawing-size";
            public static string Width = "width";
            public static string Height = "height";
            public static string Unit = "unit";
            public static string Landscape = "landscape";
        }

        enum FoldingFormat
        {
            NotSupported = 0,
            DINA3_Landscape = 1,
            DINA2_Landscape = 2,
            DINA1_Landscape = 3,
            DINA0_Landscape = 4
        }

		private double m_Width;
		public double Width { get { return m_Width; } set { SetField(ref m_Width, value); } }
		public double PXWidth { get { return FTConvert.Value2PX(m_Width, m_Unit); } }

		private double m_Height;
		public double Height { get { return m_Height; } set { SetField(ref m_Height, value); } }
		public double PXHeight { get { return FTConvert.Value2PX(m_Height, m_Unit); } }

		private FTLib.FTUnitLength m_Unit;
		public FTLib.FTUnitLength Unit { get { return m_Unit; } set { SetField(ref m_Unit, value); } }

        private bool m_Landscape;
        public bool IsLandscape { get { return m_Landscape; } set {SetField(ref m_Landscape, value); } }

        private static Dictionary<FoldingFormat, List<FoldingMark>> m_FoldingMarks;
        public bool HasFoldingMarks { get { return DetermineFoldingFormat() != FoldingFormat.NotSupported; } }

        public FTDrawingSize()
		{
			this.Clear();
            SetupFoldingMarks();
		}

		private void SetupFoldingMarks()
		{
			try
			{
                if (m_FoldingMarks != null)
                    return;

                m_FoldingMarks = new Dictionary<FoldingFormat, List<FoldingMark>>();
                List<FoldingMark> markPoints;

				markPoints = new List<FoldingMark>();
                markPoints.Add(new FoldingMark(-340,-594,-340,-574));
                markPoints.Add(new FoldingMark(80, -594, 80, -574));
                markPoints.Add(new FoldingMark(80,574,80,594));
                markPoints.Add(new FoldingMark(-340,574,-340,594));
                m_FoldingMarks.Add(FoldingFormat.DINA3_Landscape, markPoints);

                markPoints = new List<FoldingMark>();
                markPoints.Add(new FoldingMark(-728, -840, -748, -820));
                markPoints.Add(new FoldingMark(-348, -840, -348, -820));
                markPoints.Add(new FoldingMark(420, -840, 420, -820));
                markPoints.Add(new FoldingMark(1168, -348, 1188, -348));
                markPoints.Add(new FoldingMark(420, 820, 420, 840));
                markPoints.Add(new FoldingMark(-348, 820, -348, 840));
                markPoints.Add(new FoldingMark(-1188, -348, -1168, -348));
                markPoints.Add(new FoldingMark(-1188, -348, -1168, -368));
                m_FoldingMarks.Add(FoldingFormat.DINA2_Landscape, markPoints);

                
                markPoints = new List<FoldingMark>();
                markPoints.Add(new FoldingMark(-1222, -1188, -1229, -1168));
                markPoints.Add(new FoldingMark(-842, -1188, -842, -1168));
                markPoints.Add(new FoldingMark(-82, -1188, -82, -1168));
                markPoints.Add(new FoldingMark(922, -1188, 922, -1168));
                markPoints.Add(new FoldingMark(1662, 0, 1682, 0));
                markPoints.Add(new FoldingMark(922, 1168, 922, 1188));
                markPoints.Add(new FoldingMark(-82, 1168, -82, 1188));
                markPoints.Add(new FoldingMark(-842, 1168, -842, 1188));
                markPoints.Add(new FoldingMark(-1682, 0, -1662, 0));
                markPoints.Add(new FoldingMark(-1682, 0, -1662, -55));
                m_FoldingMarks.Add(FoldingFormat.DINA1_Landscape, markPoints);

                
                markPoints = new List<FoldingMark>();
                markPoints.Add(new FoldingMark(-1958, -1682, -1962, -1662));
                markPoints.Add(new FoldingMark(-1538, -1682, -1538, -1662));
                markPoints.Add(new FoldingMark(-778, -1682, -778, -1662));
                markPoints.Add(new FoldingMark(-18, -1682, -18, -1662));
                markPoints.Add(new FoldingMark(1618, -1682, 1618, -1662));
                markPoints.Add(new FoldingMark(2358, -334, 2378, -334));
                markPoints.Add(new FoldingMark(2358, 494, 2378, 494));
                markPoints.Add(new FoldingMark(1618, 1662, 1618, 1682));
                markPoints.Add(new FoldingMark(-18, 1662, -18, 1682));
                markPoints.Add(new FoldingMark(-778, 1662, -778, 1682));
                markPoints.Add(new FoldingMark(-1538, 1662, -1538, 1682));
                markPoints.Add(new FoldingMark(-2378, 494, -2358, 494));
                markPoints.Add(new FoldingMark(-2378, -334, -2358, -334));
                markPoints.Add(new FoldingMark(-2378, 494, -2358, 391));
                m_FoldingMarks.Add(FoldingFormat.DINA0_Landscape, markPoints);             
			}
			catch (Exception)
			{
			}
		}

		public void Clear()
		{
			m_Width = 297;
			m_Height = 420;
			m_Unit = FTLib.FTUnitLength.Unit_mm;
			m_Landscape = true;
		}

		public void Set(double width, double height, FTLib.FTUnitLength unit)
		{
			m_Width = width;
			m_Height = height;
			m_Unit = unit;

			OnPropertyChanged("Unit");
		}

        public void ConvertDimensionToNewUnit(FTLib.FTUnitLength newUnit, bool roundNewValues, int round_digits)
        {
            try
            {
                if (this.Unit == newUnit)
                    return;

                double width = FTConvert.Value2Value(this.Width, this.Unit, newUnit);
                double height = FTConvert.Value2Value(this.Height, this.Unit, newUnit);   

                // round
                if (roundNewValues)
                {
                    width = Math.Round(width, round_digits);
                    height = Math.Round(height, round_digits);
                }

                m_Width = width;
                m_Height = height;
                this.Unit = newUnit;
            }
            catch (Exception ex)
            {
#if DEBUG
				Trace.WriteLine(ex.Message + "\r\n" + ex.StackTrace, FTps.CTracePrefix);
#endif
            }
        }

        public IList<FoldingMark> GetFoldingMarks()
        {
            try
            {
                FoldingFormat fFormat = DetermineFoldingFormat();
                if (fFormat != FoldingFormat.NotSupported)
                {
                    if (m_FoldingMarks != null && m_FoldingMarks.ContainsKey(fFormat))
                        return m_FoldingMarks[fFormat];
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        private FoldingFormat DetermineFoldingFormat()
        {
            try
            {
                if (PXWidth == 1188.0 && PXHeight == 1680.0 && IsLandscape == true)
                    return FoldingFormat.DINA3_Landscape;
                if (PXWidth == 1680.0 && PXHeight == 2376.0 && IsLandscape == true)
                    return FoldingFormat.DINA2_Landscape;
                if (PXWidth == 2376.0 && PXHeight == 3364.0&& IsLandscape == true)
                    return FoldingFormat.DINA1_Landscape;
                if (PXWidth == 3364.0 && PXHeight == 4756.0 && IsLandscape == true)
                    return FoldingFormat.DINA0_Landscape;
            }
            catch (Exception)
            {
            }
            return FoldingFormat.NotSupported;
        }

        #region ########## Serialisation ########
        //--------------------------------------------------
        public XmlElement Save(XmlDocument doc)
        {
            System.Xml.XmlElement root = doc.CreateElement(CXMLNames.DrawingSize);

            try
            {
                root.AddAttribute(CXMLNames.Width, this.Width);
                root.AddAttribute(CXMLNames.Height, this.Height);
                root.AddAttribute(CXMLNames.Unit, FTLib.FTConvert.GetUnitLengthStr(this.Unit));
                root.AddAttribute(CXMLNames.Landscape, this.IsLandscape);
            }
            catch (Exception ex)
            {
#if DEBUG
				Trace.WriteLine(ex.Message + "\r\n" + ex.StackTrace, FTps.CTracePrefix);
#endif
            }

            return root;
        }

        public bool Load(System.Xml.XmlNode drawingFrameDataNode)
        {
            try
            {
                XmlNode root = drawingFrameDataNode.SelectSingleNode(CXMLNames.DrawingSize);
                if (root != null)
                {
                    m_Width = root.GetAttributeAsDouble(CXMLNames.Width, 297);
                    m_Height = root.GetAttributeAsDouble(CXMLNames.Height, 420);
                    m_Unit = FTLib.FTConvert.GetFTUnitLength(root.GetAttribute(CXMLNames.Unit, ""));
                    m_Landscape = root.GetAttributeAsBool(CXMLNames.Landscape, true);
                }

                return true;
            }
            catch (Exception ex)
            {
#if DEBUG
				Trace.WriteLine(ex.Message + "\r\n" + ex.StackTrace, FTps.CTracePrefix);
#endif
            }
            return false;
        }
        #endregion ########## Serialisation ########

        public bool IsEqualTo(FTDrawingSize other)
        {
            try
            {
                if (ReferenceEquals(other, null))
                    return false;

                if (ReferenceEquals(other, this))
                    return true;

                if (Math.Abs(this.Width - other.Width) > 0.001) return false;
                if (Math.Abs(this.Height - other.Height) > 0.001) return false;

                if (this.Unit != other.Unit)
                    return false;

                if (this.IsLandscape != other.IsLandscape)
                    return false;

                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }
	}

	public class FTMargin : NotifyPropertyChangedBase
	{
        private static class CXMLNames
        {
            public static string Left = "left";
            public static string Right = "right";
            public static string Top = "top";
            public static string Bottom = "bottom";
            public static string Unit = "unit";
        }

		private double m_Left;
		public double Left { get { return m_Left; } set { SetField(ref m_Left, value); } }
        public double PXLeft { get { return FTConvert.Value2PX(m_Left, m_Unit); } }

		private double m_Right;
		public double Right { get { return m_Right; } set { SetField(ref m_Right, value); } }
		public double PXRight { get { return FTConvert.Value2PX(m_Right, m_Unit); } }

		private double m_Top;
		public double Top { get { return m_Top; } set { SetField(ref m_Top, value); } }
        public double PXTop { get { return FTConvert.Value2PX(m_Top, m_Unit); } }

		private double m_Bottom;
		public double Bottom { get { return m_Bottom; } set { SetField(ref m_Bottom, value); } }
        public double PXBottom { get { return FTConvert.Value2PX(m_Bottom, m_Unit); } }

		private FTLib.FTUnitLength m_Unit;
		public FTLib.FTUnitLength Unit { get { return m_Unit; } set { SetField(ref m_Unit, value); } }

		//--------------------------------------------------

		public void Clear()
		{
			m_Left =
			m_Top =
			m_Bottom =
			m_Right = 0;

			m_Unit = FTLib.FTUnitLength.Unit_mm;
		}

		internal void Set(int left, int top, int right, int bottom, FTLib.FTUnitLength unit)
		{
			m_Left = left;
			m_Top = top;
			m_Right = right;
			m_Bottom = bottom;
			m_Unit = unit;
		}

        public void ConvertDimensionToNewUnit(FTLib.FTUnitLength newUnit, bool roundNewValues, int round_digits)
        {
            try
            {
                if (this.Unit == newUnit)
                    return;

                double left = FTConvert.Value2Value(this.Left, this.Unit, newUnit);
                double right = FTConvert.Value2Value(this.Right, this.Unit, newUnit);
                double top = FTConvert.Value2Value(this.Top, this.Unit, newUnit);
                double bottom = FTConvert.Value2Value(this.Bottom, this.Unit, newUnit);

                // round
                if (roundNewValues)
                {
                    left = Math.Round(left, round_digits);
                    right = Math.Round(right, round_digits);
                    top = Math.Round(top, round_digits);
                    bottom = Math.Round(bottom, round_digits);
                }

                m_Left = left;
                m_Right = right;
                m_Top = top;
                m_Bottom = bottom;
                this.Unit = newUnit;
            }
            catch (Exception ex)
            {
#if DEBUG
				Trace.WriteLine(ex.Message + "\r\n" + ex.StackTrace, FTps.CTracePrefix);
#endif
            }
        }

        #region ########## Serialisation ########
        //--------------------------------------------------
        public XmlElement Save(XmlDocument doc, string elementName)
        {
            System.Xml.XmlElement root = doc.CreateElement(elementName);

            try
            {
                root.AddAttribute(CXMLNames.Left, this.Left);
                root.AddAttribute(CXMLNames.Right, this.Right);
                root.AddAttribute(CXMLNames.Top, this.Top);
                root.AddAttribute(CXMLNames.Bottom, this.Bottom);
                root.AddAttribute(CXMLNames.Unit, FTLib.FTConvert.GetUnitLengthStr(this.Unit));
            }
            catch (Exception ex)
            {
#if DEBUG
				Trace.WriteLine(ex.Message + "\r\n" + ex.StackTrace, FTps.CTracePrefix);
#endif
            }

            return root;
        }

        public bool Load(System.Xml.XmlNode drawingFrameDataNode, string elementName)
        {
            try
            {
                XmlNode root = drawingFrameDataNode.SelectSingleNode(elementName);
                if (root != null)
                {
                    m_Left = root.GetAttributeAsDouble(CXMLNames.Left, 0);
                    m_Right = root.GetAttributeAsDouble(CXMLNames.Right, 0);
                    m_Top = root.GetAttributeAsDouble(CXMLNames.Top, 0);
                    m_Bottom = root.GetAttributeAsDouble(CXMLNames.Bottom, 0);
                    m_Unit = FTLib.FTConvert.GetFTUnitLength(root.GetAttribute(CXMLNames.Unit, ""));
                }

                return true;
            }
            catch (Exception ex)
            {
#if DEBUG
				Trace.WriteLine(ex.Message + "\r\n" + ex.StackTrace, FTps.CTracePrefix);
#endif
            }
            return false;
        }
        #endregion ########## Serialisation ########

        public bool IsEqualTo(FTMargin other)
        {
            try
            {
                if (ReferenceEquals(other, null))
                    return false;

                if (ReferenceEquals(other, this))
                    return true;

                if (Math.Abs(this.Left - other.Left) > 0.001) return false;
                if (Math.Abs(this.Right - other.Right) > 0.001) return false;
                if (Math.Abs(this.Top - other.Top) > 0.001) return false;
                if (Math.Abs(this.Bottom - other.Bottom) > 0.001) return false;

                if (this.Unit != other.Unit)
                    return false;

                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }
	}
}
