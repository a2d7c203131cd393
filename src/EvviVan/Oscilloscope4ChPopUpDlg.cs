/*
 * Backs a four-channel oscilloscope pop-up form. It keeps the view settings in fields: time range,
 * per-channel vertical scale and offset, trigger level, slope and source, draw mode, colours and
 * channel inversion. Property setters round each value and push it into a matching parameter
 * object. Control event handlers turn steering-wheel positions into those properties, then call
 * Invalidate and Update on the drawing area so it repaints at once, unless _suppressRedraw is set.
 * Mode buttons keep the draw mode consistent by unchecking the buttons that conflict with them,
 * whose own handlers then run. Static helpers thin polylines by merging nearly collinear points,
 * and ComputeXyzPoints pairs two time-ordered traces into XY points, interpolating where their
 * sample times differ.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

using GalriVia;
using static GalriVia.ComponentLibrary.ComponentClass;

namespace EvviVan
{
    public partial class Oscilloscope4ChPopUpDlg : Form {
        public const bool DRAW_Y_ZERO_LINE = false;

        public const bool USE_COUNTER_FOR_FLASH_ANIMATION = false;

        /// <summary>
        /// Chooses how the matching ChNVertScale setter rounds. When true, RoundScale snaps the
        /// value to a stepped table; when false, the value is rounded up to the next tenth.
        /// UpdateScaleWheelRange flips this flag in step with the wheel's Maximum.
        /// </summary>
        private bool _ch1FixedScale;
        private bool _ch2FixedScale;
        private bool _ch3FixedScale;
        private bool _ch4FixedScale;
        /// <summary>
        /// Read by _timeAxisPanel_Paint at indices 0 to 10, so it needs at least 11 entries. While
        /// it is null, no labels are drawn.
        /// </summary>
        private double[] _timeAxisLabels;
        private Point _lastPoint;
        private ApplicationWindow _mainWindow;
        private FTCircuit circ;

        /// <summary>
        /// These flags decide which channel voltages the cursor readout lists in Individual mode.
        /// Only CH1 starts on, which matches _ch1Button being checked in the designer.
        /// </summary>
        private bool draw_ch1 = true;
        private bool draw_ch2 = false;
        private bool draw_ch3 = false;
        private bool draw_ch4 = false;
        // True if Ch2 wave is inverted
        private bool invert_ch2 = false;
        // True if Ch3 wave is inverted
        private bool invert_ch3 = false;
        // True if Ch4 wave is inverted
        private bool invert_ch4 = false;

        private long _invocationCounterCh1;
        public long invocationCounterCh1 { get { return _invocationCounterCh1; } }
        /// <summary>
        /// Each setter below writes its value into one of these parameter objects through SetValue,
        /// intValue or boolValue.
        /// </summary>
        private FTParameterReal param;

        private FTParameterReal _horizontalOffsetParam;
        private FTParameterReal _ch1VertOffsetParam;
        private FTParameterReal _horizontalScaleParam;
        private FTParameterReal _ch1VertScaleParam;
        private FTParameterReal _triggerLevelParam;
        private FTParameterInt _triggerSlopeParam;
        private FTParameterInt _ch1ColorParam;
        private FTParameterInt _ch2ColorParam;
        private FTParameterInt _ch3ColorParam;
        private FTParameterInt _ch4ColorParam;
        private FTParameterInt _addColorParam;
        private FTParameterInt _xyColorParam;
        private FTParameterInt _xyzColorParam;
        /// <summary>
        /// The type name is used as it stands. The mode, trigger and invert handlers only write
        /// boolValue on these objects.
        /// </summary>
        private ComponentLibrary.ComponentClass._c19a_ _triggerCh1Param;
        private ComponentLibrary.ComponentClass._c19a_ _ch1ModeSWParam;
        private ComponentLibrary.ComponentClass._c19a_ _ch2ModeSWParam;
        private ComponentLibrary.ComponentClass._c19a_ _ch3ModeSWParam;
        private ComponentLibrary.ComponentClass._c19a_ _ch4ModeSWParam;
        private ComponentLibrary.ComponentClass._c19a_ _addModeSWParam;
        private ComponentLibrary.ComponentClass._c19a_ _xyModeSWParam;
        private ComponentLibrary.ComponentClass._c19a_ _xyzModeSWParam;
        private ComponentLibrary.ComponentClass._c19a_ _invertCh2Param;
        private ComponentLibrary.ComponentClass._c19a_ _invertCh3Param;
        private ComponentLibrary.ComponentClass._c19a_ _invertCh4Param;
        private string _paramName1;
        private string _paramName2;
        private string _paramName3;
        private string _paramName4;
        private string _paramName5;
        private string _paramName6;
        private string _paramName7;
        private string _paramName8;
        private string _paramName9;
        private string _paramName10;
        private string _paramName11;
        private string _paramName12;
        private string _paramName13;
        private string _paramName14;
        private string _paramName15;
        private string _paramName16;
        private string _paramName17;
        private string _paramName18;

        private long _invocationCounterCh2;
        public long invocationCounterCh2 { get { return _invocationCounterCh2; } }
        private FTParameterReal param2;
        private FTParameterReal _ch2VertOffsetParam;
        private FTParameterReal _ch2VertScaleParam;
        private ComponentLibrary.ComponentClass._c19a_ _triggerCh2Param;
        private string _ch2ParamName1;
        private string _ch2ParamName2;
        private string _ch2ParamName3;
        private string _ch2ParamName4;

        private long _invocationCounterCh3;
        public long invocationCounterCh3 { get { return _invocationCounterCh3; } }
        private FTParameterReal param3;
        private FTParameterReal _ch3VertOffsetParam;
        private FTParameterReal _ch3VertScaleParam;
        private string _ch3ParamName1;
        private string _ch3ParamName2;
        private string _ch3ParamName3;

        private long _invocationCounterCh4;
        public long invocationCounterCh4 { get { return _invocationCounterCh4; } }
        private FTParameterReal param4;
        private FTParameterReal _ch4VertOffsetParam;
        private FTParameterReal _ch4VertScaleParam;
        private string _ch4ParamName1;
        private string _ch4ParamName2;
        private string _ch4ParamName3;

        /// <summary>
        /// Backing fields for the properties below. The CH2 to CH4 offset setters skip this field
        /// entirely while their parameter object is null.
        /// </summary>
        private double _triggerLevel;
        private double _horizontalOffset;
        private double _ch1VertOffset;
        private double _ch2VertOffset;
        private bool _triggerCh2;
        private double _ch3VertOffset;
        private double _ch4VertOffset;
        /// <summary>
        /// When true, the steering-wheel handlers still update the values but skip the immediate
        /// repaint.
        /// </summary>
        private bool _suppressRedraw;
        /// <summary>
        /// Together with _controlPanelHeight, this lets
        /// _optionShowControlPanelButton_CheckedChanged restore the form's full height and minimum
        /// size when the control groups are shown again.
        /// </summary>
        private Size _fullMinimumSize;
        private int _controlPanelHeight;
        /// <summary>
        /// Set on MouseDown and cleared on MouseUp or when the form is deactivated. While it is
        /// set, the cursor readout shows values relative to the mouse-down point.
        /// </summary>
        private bool _mouseDownActive;
        /// <summary>
        /// When true, the instance AddPointFiltered appends every point without any reduction.
        /// </summary>
        private bool test;

        private DrawMode _drawMode = DrawMode.Individual;
        private Color color_ch1 = Color.White;
        private Color color_ch2 = Color.LimeGreen;
        private Color color_ch3 = Color.Yellow;
        private Color color_ch4 = Color.Blue;
        private Color color_add = Color.Red;
        private Color color_xy = Color.Orange;
        private Color color_xyz = Color.Cyan;
        /// <summary>
        /// The PointF lists hold screen-space polylines. ComputeXyzPoints fills an XYZPoint list
        /// from two of them.
        /// </summary>
        private List<PointD> _ch1Values = new List<PointD>();
        private List<PointF> _ch1Points = new List<PointF>();
        private List<PointD> _ch2Values = new List<PointD>();
        private List<PointD> _ch3Values = new List<PointD>();
        private List<PointD> _ch4Values = new List<PointD>();
        private List<PointF> _ch2Points = new List<PointF>();
        private List<PointF> _addPoints = new List<PointF>();
        private List<PointF> _ch3Points = new List<PointF>();
        private List<PointF> _ch4Points = new List<PointF>();
        private List<XYZPoint> _xyPoints = new List<XYZPoint>();
        private List<XYZPoint> _xyzPoints = new List<XYZPoint>();
        /// <summary>
        /// The time in seconds that the drawing area's full width represents. The mouse readout
        /// computes time as e.X * TimeRange / width.
        /// </summary>
        private double _timeRange = 0.1;
        /// <summary>
        /// The voltage span that the drawing area's usable height represents. With a scale of 10, a
        /// cursor 50 px above centre on a 200 px high area reads 2.5 V before the offset is
        /// subtracted.
        /// </summary>
        private double _ch1VertScale = 10.0;
        private bool _risingEdge = true;
        private bool _triggerCh1 = true;
        private double _ch2VertScale = 10.0;
        private double _ch3VertScale = 10.0;
        private double _ch4VertScale = 10.0;
        /// <summary>
        /// The trigger and horizontal Auto Adjust click handlers set their flags back to true.
        /// </summary>
        private bool _autoAdjustCh1 = true;
        private bool _autoAdjustTrigger = true;
        private bool _autoAdjustHorizontal = true;
        private bool _autoAdjustCh2 = true;
        private bool _initPending = true;
        private bool _autoAdjustCh3 = true;
        private bool _autoAdjustCh4 = true;
        private Point _mousePosition = default(Point);
        private Point _mouseDownPosition = default(Point);
        private bool _firstPaint = true;

        /// <summary>
        /// A fixed en-US number format, so readouts and axis labels always use '.' as the decimal
        /// separator whatever the user's culture is.
        /// </summary>
        private static NumberFormatInfo _nformat = new CultureInfo("en-US", false).NumberFormat;

        private static double _initScale = 10;

        public Oscilloscope4ChPopUpDlg() {
        }

        /// <summary>
        /// Splits the width into 12 divisions and rounds the per-division time up to one
        /// significant digit. For 0.05 s: 0.05/12 = 0.00417, the power-of-ten scale is 0.001,
        /// ceil(4.17) = 5, so the range becomes 5 * 0.001 * 12 = 0.06 s. Results of 1.07999 s or
        /// more are capped at 1.2 s.
        /// </summary>
        private double TimeRange {
            get { return _timeRange; }
            set {
                // The 0.9999999 factor nudges the value just below itself before Log10 and Floor
                // pick the power of ten for one division.
                double scale = Math.Pow(10, Math.Floor(Math.Log10(Math.Abs(value * 0.9999999) / 12)));
                double v = Math.Ceiling(value / 12 / scale);
                _timeRange = v * scale * 12;
                if (_timeRange >= 1.07999) _timeRange = 1.2;
                _horizontalScaleParam.SetValue(_timeRange, "s");
            }
        }
        /// <summary>
        /// Only a changed value is processed. In free mode, 3.14 is rounded up to 3.2. In fixed
        /// mode, RoundScale turns 37 into 40. The rounded result, not the requested value, is what
        /// gets stored and sent to the parameter.
        /// </summary>
        private double Ch1VertScale {
            get { return _ch1VertScale; }
            set {
                if (_ch1VertScale != value) {
                    if (_ch1FixedScale) _ch1VertScale = RoundScale(value);
                    else _ch1VertScale = Math.Ceiling(value * 10) / 10;
                    _ch1VertScaleParam.SetValue(_ch1VertScale, "V");
                }
            }
        }
        /// <summary>
        /// Reversing the table makes it ascending, so the loop returns the first entry times ten
        /// that exceeds the input: 0.1, 0.2, ... up to 1000. For 37 the candidates pass 30 and stop
        /// at 40. An exact table value such as 40 stays at 40 because of the 0.9999999 factor.
        /// Inputs above 1000 fall through the loop and come back only slightly reduced.
        /// </summary>
        private static double RoundScale(double value) {
            double scale = value * 0.9999999;
            try
            {
                double[] vs = new double[] { 100, 90, 80, 75, 70, 60, 50, 40, 30, 25, 24, 20, 18, 16, 15, 14, 12, 10, 7.5, 6, 5, 4, 3, 2.5, 2, 1.5, 1, 0.9, 0.8, 0.7, 0.6, 0.5, 0.4, 0.3, 0.25, 0.2, 0.1, 0.09, 0.08, 0.07, 0.06, 0.05, 0.04, 0.03, 0.02, 0.01 };
                Array.Reverse(vs);
                foreach (var v in vs) {
                    if (scale < v * 10) return scale = v * 10;
                }
            }
            catch { }
            return scale;
        }
        /// <summary>
        /// Rounds to two decimals before storing, so 1.23456 becomes 1.23 in both the field and the
        /// parameter.
        /// </summary>
        private double TriggerLevel {
            get { return _triggerLevel; }
            set { _triggerLevel = Math.Round(value, 2); _triggerLevelParam.SetValue(_triggerLevel, "V"); }
        }
        /// <summary>
        /// The horizontal offset in seconds, pushed to its parameter with unit "s".
        /// </summary>
        private double x_offset {
            get { return _horizontalOffset; }
            set { _horizontalOffset = value; _horizontalOffsetParam.SetValue(_horizontalOffset, "s"); }
        }
        private double Ch1VertOffset {
            get { return _ch1VertOffset; }
            set { _ch1VertOffset = value; _ch1VertOffsetParam.SetValue(_ch1VertOffset, "V"); }
        }
        /// <summary>
        /// Stored in the slope parameter as 0 for a rising edge and 1 for a falling edge.
        /// </summary>
        private bool RisingEdge {
            get { return _risingEdge; }
            set {
                _risingEdge = value; _triggerSlopeParam.SetValue(_risingEdge ? 0 : 1, (string)null);
            }
        }
        private bool TriggerCh1 {
            get { return _triggerCh1; }
            set { _triggerCh1 = value; _triggerCh1Param.SetValue(_triggerCh1); }
        }
        /// <summary>
        /// Rounds the same way as Ch1VertScale. Here the field is still updated while the parameter
        /// object is null; only the SetValue call is skipped.
        /// </summary>
        private double Ch2VertScale {
            get { return _ch2VertScale; }
            set {
                if (_ch2VertScale != value) {
                    if (_ch2FixedScale) _ch2VertScale = RoundScale(value);
                    else _ch2VertScale = Math.Ceiling(value * 10) / 10;
                    if (_ch2VertScaleParam != null) _ch2VertScaleParam.SetValue(_ch2VertScale, "V");
                }
            }
        }
        /// <summary>
        /// Unlike the scale setter, this one ignores the assignment entirely while
        /// _ch2VertOffsetParam is null, so the getter keeps returning the old offset.
        /// </summary>
        private double Ch2VertOffset {
            get { return _ch2VertOffset; }
            set {
                if (_ch2VertOffsetParam != null) {
                    _ch2VertOffset = value;
                    _ch2VertOffsetParam.SetValue(_ch2VertOffset, "V");
                }
            }
        }
        /// <summary>
        /// Ignored while _triggerCh2Param is null, so _triggerCh2 can stay false even when the CH2
        /// trigger button shows as checked.
        /// </summary>
        private bool TriggerCh2 {
            get { return _triggerCh2; }
            set {
                if (_triggerCh2Param != null) {
                    _triggerCh2 = value;
                    _triggerCh2Param.SetValue(_triggerCh2);
                }
            }
        }
        /// <summary>
        /// Same rounding and null handling as Ch2VertScale.
        /// </summary>
        private double Ch3VertScale {
            get { return _ch3VertScale; }
            set {
                if (_ch3VertScale != value) {
                    if (_ch3FixedScale) _ch3VertScale = RoundScale(value);
                    else _ch3VertScale = Math.Ceiling(value * 10) / 10;
                    if (_ch3VertScaleParam != null) _ch3VertScaleParam.SetValue(_ch3VertScale, "V");
                }
            }
        }
        /// <summary>
        /// Same null-parameter behaviour as Ch2VertOffset.
        /// </summary>
        private double Ch3VertOffset {
            get { return _ch3VertOffset; }
            set {
                if (_ch3VertOffsetParam != null) {
                    _ch3VertOffset = value;
                    _ch3VertOffsetParam.SetValue(_ch3VertOffset, "V");
                }
            }
        }
        /// <summary>
        /// Same rounding and null handling as Ch2VertScale.
        /// </summary>
        private double Ch4VertScale {
            get { return _ch4VertScale; }
            set {
                if (_ch4VertScale != value) {
                    if (_ch4FixedScale) _ch4VertScale = RoundScale(value);
                    else _ch4VertScale = Math.Ceiling(value * 10) / 10;
                    if (_ch4VertScaleParam != null) _ch4VertScaleParam.SetValue(_ch4VertScale, "V");
                }
            }
        }
        /// <summary>
        /// Same null-parameter behaviour as Ch2VertOffset.
        /// </summary>
        private double Ch4VertOffset {
            get { return _ch4VertOffset; }
            set {
                if (_ch4VertOffsetParam != null) {
                    _ch4VertOffset = value;
                    _ch4VertOffsetParam.SetValue(_ch4VertOffset, "V");
                }
            }
        }

        private void Oscilloscope2ChDlg_Load(object sender, EventArgs e) {
        }

        /// <summary>
        /// Clearing this here means a button release that happens outside the form, after focus is
        /// lost, does not leave the readout stuck in relative mode.
        /// </summary>
        private void Oscilloscope2ChDlg_Deactivate(object sender, EventArgs e) {
            _mouseDownActive = false;
        }

        private void _drawingArea_Paint(object sender, PaintEventArgs e) {
        }

        /// <summary>
        /// Walks both time-ordered lists with two indices, where each PointF.X is the shared time
        /// axis. Each output point takes its horizontal position from the x trace's Y, remapped
        /// across the width; its vertical position from the y trace's Y; and its Z from the sample
        /// time. The result list is cleared and reused. The method returns null only if something
        /// outside the loop throws.
        /// </summary>
        private static List<XYZPoint> ComputeXyzPoints(int w, int h, int margin, List<PointF> xPoints, List<PointF> yPoints, List<XYZPoint> result) {
            try {
                PointF[] pending = new PointF[10];
                int pendingCount = 0;
                double deviation = 0d;
                // The caller's list is cleared here, so it must not still be in use for drawing.
                result.Clear();
                int i = 0;
                int j = 0;
                while (i < xPoints.Count && j < yPoints.Count) {
                    try {
                        // The times match within 1e-8. The x trace's vertical pixel is turned into
                        // a horizontal one: with w=1200, h=600, margin=3, a Y of 303 maps to
                        // (300-303+3)*1200*10/12/600 + 600 = 600, the centre.
                        if (Math.Abs(xPoints[i].X - yPoints[j].X) < 1e-08) {
                            AddPointFiltered(result, new PointF((h / 2 - xPoints[i].Y + margin) * w * 10f / 12f / h + w / 2, yPoints[j].Y), xPoints[i].X, pending, ref pendingCount, ref deviation);
                            i++;
                            j++;
                        } else if (xPoints[i].X > yPoints[j].X) {
                            // The x sample is later than the y sample. Step i back to the last x
                            // sample at or before the y time, then interpolate the x trace at that
                            // time between xPoints[i] and xPoints[savedI].
                            int savedI = i;
                            while (i > 0) {
                                i--;
                                if (!(xPoints[i].X > yPoints[j].X)) break;
                            }
                            // Stepping back landed exactly on a matching time. The next pass of
                            // the loop takes the equal-time branch with this i.
                            if (Math.Abs(xPoints[i].X - yPoints[j].X) < 1e-08) continue;
                            // If even xPoints[0] is later than the y sample, this fails and the y
                            // sample is skipped with no output.
                            if (i >= 0 && savedI < xPoints.Count && yPoints[j].X >= xPoints[i].X) {
                                double y;
                                // A flat segment uses the left value directly instead of computing
                                // a slope.
                                if (Math.Abs(xPoints[savedI].Y - xPoints[i].Y) < 1e-08) {
                                    y = xPoints[i].Y;
                                } else {
                                    // Example: x samples (t=2, Y=10) and (t=4, Y=20) with a y
                                    // sample at t=3 give slope 5, and both fromLeft and fromRight
                                    // equal 15. Averaging the two estimates only evens out
                                    // rounding.
                                    double slope = (xPoints[savedI].Y - xPoints[i].Y) / (xPoints[savedI].X - xPoints[i].X);
                                    double fromLeft = xPoints[i].Y + slope * (yPoints[j].X - xPoints[i].X);
                                    double fromRight = xPoints[savedI].Y - slope * (xPoints[savedI].X - yPoints[j].X);
                                    y = (fromLeft + fromRight) / 2d;
                                }
                                AddPointFiltered(result, new PointF((h / 2 - (float)y + margin) * w * 10f / 12f / h + w / 2, yPoints[j].Y), yPoints[j].X, pending, ref pendingCount, ref deviation);
                            }
                            // The y sample has been consumed. i returns to savedI so the later x
                            // sample is compared with the next y sample.
                            j++;
                            i = savedI;
                        } else {
                            // The mirror case: the y sample is later, so step j back and
                            // interpolate the y trace at xPoints[i].X.
                            int savedJ = j;
                            while (j > 0) {
                                j--;
                                if (!(xPoints[i].X < yPoints[j].X)) break;
                            }
                            if (Math.Abs(xPoints[i].X - yPoints[j].X) < 1e-08) continue;
                            if (j >= 0 && savedJ < yPoints.Count && xPoints[i].X >= yPoints[j].X) {
                                double y;
                                if (Math.Abs(yPoints[savedJ].Y - yPoints[j].Y) < 1e-08) {
                                    y = yPoints[j].Y;
                                } else {
                                    double slope = (yPoints[savedJ].Y - yPoints[j].Y) / (yPoints[savedJ].X - yPoints[j].X);
                                    double fromLeft = yPoints[j].Y + slope * (xPoints[i].X - yPoints[j].X);
                                    double fromRight = yPoints[savedJ].Y - slope * (yPoints[savedJ].X - xPoints[i].X);
                                    y = (fromLeft + fromRight) / 2d;
                                }
                                // Here the horizontal position comes straight from the x sample,
                                // and the vertical one from the interpolated y value.
                                AddPointFiltered(result, new PointF((h / 2 - xPoints[i].Y + margin) * w * 10f / 12f / h + w / 2, (float)y), xPoints[i].X, pending, ref pendingCount, ref deviation);
                            }
                            i++;
                            j = savedJ;
                        }
                    } catch {
                    }
                }
                return result;
            } catch {
                return null;
            }
        }

        /// <summary>
        /// Thins a polyline in place, using a 0.25 px tolerance. Once the list has at least three
        /// points, the new point replaces the last one instead of being appended in three cases.
        /// First, the last three points form a near-vertical run moving one way in Y. Second, they
        /// form a near-horizontal run moving one way in X. Third, the last point lies close to the
        /// line from prev to p.
        /// </summary>
        private static void AddPointReduced(List<PointF> points, PointF p) {
            float tolerance = 0.25f;
            try {
                int count = points.Count;
                if (count > 2) {
                    PointF last = points[count - 1];
                    PointF prev = points[count - 2];
                    if (Math.Abs(prev.X - last.X) < tolerance && Math.Abs(last.X - p.X) < tolerance) {
                        if ((prev.Y <= last.Y && last.Y <= p.Y) || (prev.Y >= last.Y && last.Y >= p.Y)) {
                            points[count - 1] = p;
                            return;
                        }
                    }
                    if (Math.Abs(prev.Y - last.Y) < tolerance && Math.Abs(last.Y - p.Y) < tolerance) {
                        if ((prev.X <= last.X && last.X <= p.X) || (prev.X >= last.X && last.X >= p.X)) {
                            points[count - 1] = p;
                            return;
                        }
                    }
                    // The error is the vertical miss times dx, so long spans tolerate less. For
                    // prev (0,0), last (1,1.1) and p (2,2): the slope is 1, the expected Y is 1,
                    // and 0.1*2 = 0.2 < 0.25, so last is replaced by p.
                    double dx = p.X - prev.X;
                    if (Math.Abs(dx) > 0.0001) {
                        double dy = p.Y - prev.Y;
                        double slope = dy / dx;
                        double expected = prev.Y + slope * (last.X - prev.X);
                        if (Math.Abs((expected - last.Y) * dx) < tolerance) {
                            points[count - 1] = p;
                            return;
                        }
                    }
                }
            } catch {
            }
            points.Add(p);
        }

        /// <summary>
        /// Same idea as AddPointReduced, with a 0.4 tolerance plus memory of what was merged.
        /// pending, pendingCount and deviation must be the same objects across all calls for one
        /// polyline and start at zero. Each append resets pendingCount and deviation to zero.
        /// </summary>
        private void AddPointFiltered(List<PointF> points, PointF p, PointF[] pending, ref int pendingCount, ref double deviation) {
            if (test) {
                points.Add(p);
                return;
            }
            try {
                int count = points.Count;
                if (count > 2) {
                    float tolerance = 0.4f;
                    PointF last = points[count - 1];
                    PointF prev = points[count - 2];
                    // A near-vertical run that is not monotonic in Y matches this branch but does
                    // not merge, so control falls through to the append.
                    if (Math.Abs(prev.X - last.X) < tolerance && Math.Abs(last.X - p.X) < tolerance) {
                        if ((prev.Y <= last.Y && last.Y <= p.Y) || (prev.Y >= last.Y && last.Y >= p.Y)) {
                            points[count - 1] = p;
                            pendingCount = 0;
                            deviation = 0d;
                            return;
                        }
                    } else if (pendingCount < pending.Length - 1) {
                        pending[pendingCount] = last;
                        pendingCount++;
                        double dy = p.Y - prev.Y;
                        double dx = p.X - prev.X;
                        double slope = dy / dx;
                        bool exceeded = false;
                        for (int i = 0; i < pendingCount; i++) {
                            double y = pending[i].Y;
                            double weight = ((prev.Y <= y && y <= p.Y) || (prev.Y >= y && y >= p.Y)) ? Math.Max(Math.Abs(slope / 2d), 1d) : 1d;
                            double expected = prev.Y + slope * (pending[i].X - prev.X);
                            if (Math.Abs((expected - y) / weight) > tolerance) {
                                exceeded = true;
                                break;
                            }
                        }
                        // A successful merge keeps the pending entries, so the next check covers
                        // every point dropped since the last append.
                        if (!exceeded) {
                            points[count - 1] = p;
                            return;
                        }
                    } else {
                        // Once the buffer is full, only the newest dropped point is checked. Its
                        // weighted error adds up in deviation, and merging stops when the total
                        // would reach 0.4.
                        double dy = p.Y - prev.Y;
                        double dx = p.X - prev.X;
                        double slope = dy / dx;
                        double weight = ((prev.Y <= last.Y && last.Y <= p.Y) || (prev.Y >= last.Y && last.Y >= p.Y)) ? Math.Max(Math.Abs(slope / 2d), 1d) : 1d;
                        double expected = prev.Y + slope * (last.X - prev.X);
                        double error = Math.Abs(expected - last.Y) / weight;
                        if (deviation + error < tolerance) {
                            points[count - 1] = p;
                            deviation += error;
                            return;
                        }
                    }
                }
            } catch {
            }
            points.Add(p);
            pendingCount = 0;
            deviation = 0d;
        }

        /// <summary>
        /// The XYZ version of the filter above, with the same three regimes. On a merge, the
        /// replacement carries the new point's z, so the z values of dropped points are lost.
        /// </summary>
        private static void AddPointFiltered(List<XYZPoint> points, PointF p, float z, PointF[] pending, ref int pendingCount, ref double deviation) {
            try {
                int count = points.Count;
                if (count > 2) {
                    float tolerance = 0.4f;
                    XYZPoint last = points[count - 1];
                    XYZPoint prev = points[count - 2];
                    if (Math.Abs(prev.X - last.X) < tolerance && Math.Abs(last.X - p.X) < tolerance) {
                        if ((prev.Y <= last.Y && last.Y <= p.Y) || (prev.Y >= last.Y && last.Y >= p.Y)) {
                            points[count - 1] = new XYZPoint(p, z);
                            pendingCount = 0;
                            deviation = 0d;
                            return;
                        }
                    } else if (pendingCount < pending.Length - 1) {
                        pending[pendingCount] = last.XY;
                        pendingCount++;
                        double dy = p.Y - prev.Y;
                        double dx = p.X - prev.X;
                        double slope = dy / dx;
                        bool exceeded = false;
                        for (int i = 0; i < pendingCount; i++) {
                            double y = pending[i].Y;
                            double weight = ((prev.Y <= y && y <= p.Y) || (prev.Y >= y && y >= p.Y)) ? Math.Max(Math.Abs(slope / 2d), 1d) : 1d;
                            double expected = prev.Y + slope * (pending[i].X - prev.X);
                            if (Math.Abs((expected - y) / weight) > tolerance) {
                                exceeded = true;
                                break;
                            }
                        }
                        if (!exceeded) {
                            points[count - 1] = new XYZPoint(p, z);
                            return;
                        }
                    } else {
                        double dy = p.Y - prev.Y;
                        double dx = p.X - prev.X;
                        double slope = dy / dx;
                        double weight = ((prev.Y <= last.Y && last.Y <= p.Y) || (prev.Y >= last.Y && last.Y >= p.Y)) ? Math.Max(Math.Abs(slope / 2d), 1d) : 1d;
                        double expected = prev.Y + slope * (last.X - prev.X);
                        double error = Math.Abs(expected - last.Y) / weight;
                        if (deviation + error < tolerance) {
                            points[count - 1] = new XYZPoint(p, z);
                            deviation += error;
                            return;
                        }
                    }
                }
            } catch {
            }
            points.Add(new XYZPoint(p, z));
            pendingCount = 0;
            deviation = 0d;
        }

        /// <summary>
        /// This invalidates the whole form, not just the drawing area.
        /// </summary>
        private void _drawingArea_Resize(object sender, EventArgs e) {
            this.Invalidate();
        }

        /// <summary>
        /// Calling Update right after Invalidate forces the repaint to happen now instead of
        /// waiting for the message queue.
        /// </summary>
        private void _animationTimer_Tick(object sender, EventArgs e) {
            _drawingArea.Invalidate();
            _drawingArea.Update();
        }

        /// <summary>
        /// The wheel runs from 0 to 50 and maps on a log scale. With _timeOffsetUnit 1, 10 gives
        /// 0.1 s, which the TimeRange setter rounds to 0.108 s. 0 gives 1 s, which becomes 1.2 s.
        /// Writing the position wheel afterwards keeps its dial at the same offset expressed as a
        /// percentage of the new range.
        /// </summary>
        private void _horizontalScaleSteeringWheel_ValueChanged(object sender, EventArgs e) {
            try {
                TimeRange = Math.Pow(10, -(_horizontalScaleSteeringWheel.Value / 10 * _timeOffsetUnit)) * _timeOffsetUnit;
                _horizontalPositionSteeringWheel.Value = x_offset / TimeRange * 100;
                if (!_suppressRedraw) {
                    _drawingArea.Invalidate();
                    _drawingArea.Update();
                }
            } catch { }
        }

        /// <summary>
        /// The wheel's range of -1000 to 1000 divided by 10 gives offsets of -100 to 100 V. The
        /// same applies to the other three position handlers.
        /// </summary>
        private void _ch1VertPositionSteeringWheel_ValueChanged(object sender, EventArgs e) {
            try {
                Ch1VertOffset = _ch1VertPositionSteeringWheel.Value / 10;
                if (!_suppressRedraw) {
                    _drawingArea.Invalidate();
                    _drawingArea.Update();
                }
            } catch { }
        }

        private void _ch2VertPositionSteeringWheel_ValueChanged(object sender, EventArgs e) {
            try {
                Ch2VertOffset = _ch2VertPositionSteeringWheel.Value / 10;
                if (!_suppressRedraw) {
                    _drawingArea.Invalidate();
                    _drawingArea.Update();
                }
            } catch { }
        }

        private void _ch3VertPositionSteeringWheel_ValueChanged(object sender, EventArgs e) {
            try {
                Ch3VertOffset = _ch3VertPositionSteeringWheel.Value / 10;
                if (!_suppressRedraw) {
                    _drawingArea.Invalidate();
                    _drawingArea.Update();
                }
            } catch { }
        }

        private void _ch4VertPositionSteeringWheel_ValueChanged(object sender, EventArgs e) {
            try {
                Ch4VertOffset = _ch4VertPositionSteeringWheel.Value / 10;
                if (!_suppressRedraw) {
                    _drawingArea.Invalidate();
                    _drawingArea.Update();
                }
            } catch { }
        }

        /// <summary>
        /// The wheel value divided by 10, then rounded to two decimals by the TriggerLevel setter.
        /// </summary>
        private void _triggerLevelSteeringWheel_ValueChanged(object sender, EventArgs e) {
            try {
                TriggerLevel = _triggerLevelSteeringWheel.Value / 10;
                if (!_suppressRedraw) {
                    _drawingArea.Invalidate();
                    _drawingArea.Update();
                }
            } catch { }
        }

        /// <summary>
        /// Unchecking a trigger button never checks the other one, so both can end up off. If there
        /// is no usable source, this picks CH2 only when the view is Individual, showing CH2 but
        /// not CH1. Otherwise it picks CH1. Checking a button runs its handler, which unchecks the
        /// other.
        /// </summary>
        private void _triggerAutoButton_Click(object sender, EventArgs e) {
            try {
                if (!_trigger1Button.Checked && (!_trigger2Button.Checked || param2 == null)) {
                    if (_drawMode != DrawMode.Individual || !draw_ch2 || draw_ch1) _trigger1Button.Checked = true;
                    else _trigger2Button.Checked = true;
                }
                _autoAdjustTrigger = true;
            } catch { }
        }

        private void _horizontalAutoAdjustButton_Click(object sender, EventArgs e) {
            _autoAdjustHorizontal = true;
        }

        private void _ch1VertAutoAdjustButton_Click(object sender, EventArgs e) {
        }

        private void _ch2VertAutoAdjustButton_Click(object sender, EventArgs e) {
        }

        private void _ch3VertAutoAdjustButton_Click(object sender, EventArgs e) {
        }

        private void _ch4VertAutoAdjustButton_Click(object sender, EventArgs e) {
        }

        /// <summary>
        /// The offset is the wheel value in percent of the time range. With TimeRange 0.12 s and
        /// the wheel at 50, x_offset is 0.06 s, so the wheel's ±1000 spans ±10 ranges.
        /// </summary>
        private void _horizontalPositionSteeringWheel_ValueChanged(object sender, EventArgs e) {
            try {
                x_offset = TimeRange / 100 * _horizontalPositionSteeringWheel.Value;
                if (!_suppressRedraw) {
                    _drawingArea.Invalidate();
                    _drawingArea.Update();
                }
            } catch { }
        }

        /// <summary>
        /// Holding exactly Ctrl (Ctrl+Shift does not count) while the scale is fixed switches it to
        /// free, with Maximum 10000. Without Ctrl, a free scale switches back to fixed with Maximum
        /// 29. It returns true only when the mode actually changed.
        /// </summary>
        private static bool UpdateScaleWheelRange(SteeringWheelCtrl.SteeringWheel wheel, ref bool fixedScale) {
            if (Control.ModifierKeys == Keys.Control) {
                if (fixedScale) {
                    fixedScale = false;
                    wheel.Maximum = 10000;
                    return true;
                }
            }
            if (Control.ModifierKeys != Keys.Control && !fixedScale) {
                fixedScale = true;
                wheel.Maximum = 29;
                return true;
            }
            return false;
        }

        private void _ch1VertScaleSteeringWheel_ValueChanged(object sender, EventArgs e) {
        }

        private void _ch2VertScaleSteeringWheel_ValueChanged(object sender, EventArgs e) {
        }

        private void _ch3VertScaleSteeringWheel_ValueChanged(object sender, EventArgs e) {
        }

        private void _ch4VertScaleSteeringWheel_ValueChanged(object sender, EventArgs e) {
        }

        /// <summary>
        /// The visibility of _ch1VertGroup records whether the panel is currently shown, so a
        /// repeated event with the same state does nothing. Both branches rebuild the same vertical
        /// stack: drawing area, then time axis, then the checkbox with the readout box
        /// bottom-aligned to it.
        /// </summary>
        private void _optionShowControlPanelButton_CheckedChanged(object sender, EventArgs e) {
            try {
                if (_optionShowControlPanelButton.Checked) {
                    if (!_ch1VertGroup.Visible) {
                        // The form grows before the larger MinimumSize is restored, so the new
                        // minimum does not itself resize the form.
                        this.Height += _controlPanelHeight;
                        this.MinimumSize = _fullMinimumSize;
                        _optionShowControlPanelButton.Top = _ch1VertGroup.Top - _ch1VertGroup.Margin.Top - _optionShowControlPanelButton.Height - _optionShowControlPanelButton.Margin.Bottom;
                        _cursorValueTextBox.Top = _optionShowControlPanelButton.Bottom - _cursorValueTextBox.Height;
                        _drawingArea.Height = _optionShowControlPanelButton.Top - _timeAxisPanel.Margin.Bottom - _drawingArea.Top - _drawingArea.Margin.Bottom - _timeAxisPanel.Height - _timeAxisPanel.Margin.Top - _timeAxisPanel.Margin.Bottom;
                        _timeAxisPanel.Top = _drawingArea.Bottom + _timeAxisPanel.Margin.Top + _drawingArea.Margin.Bottom;
                        _ch1VertGroup.Visible = true;
                        _horizontalGroup.Visible = true;
                        _triggerGroupBox.Visible = true;
                        _modeGroup.Visible = true;
                        _ch2VertGroup.Visible = true;
                        _ch3VertGroup.Visible = true;
                        _ch4VertGroup.Visible = true;
                    }
                } else if (_ch1VertGroup.Visible) {
                    // The minimum is lowered before the height shrinks; otherwise the old, larger
                    // minimum would clamp the shrink.
                    this.MinimumSize = new Size(250, 150);
                    this.Height -= _controlPanelHeight;
                    _ch1VertGroup.Visible = false;
                    _horizontalGroup.Visible = false;
                    _triggerGroupBox.Visible = false;
                    _modeGroup.Visible = false;
                    _ch2VertGroup.Visible = false;
                    _ch3VertGroup.Visible = false;
                    _ch4VertGroup.Visible = false;
                    _optionShowControlPanelButton.Top = this.ClientRectangle.Height - _optionShowControlPanelButton.Height - _optionShowControlPanelButton.Margin.Bottom;
                    _cursorValueTextBox.Top = _optionShowControlPanelButton.Bottom - _cursorValueTextBox.Height;
                    _drawingArea.Height = _optionShowControlPanelButton.Top - _timeAxisPanel.Margin.Bottom - _drawingArea.Top - _drawingArea.Margin.Bottom - _timeAxisPanel.Height - _timeAxisPanel.Margin.Top - _timeAxisPanel.Margin.Bottom;
                    _timeAxisPanel.Top = _drawingArea.Bottom + _timeAxisPanel.Margin.Top + _drawingArea.Margin.Bottom;
                }
            } catch { }
        }

        /// <summary>
        /// Places 11 labels on the inner grid lines of 12 divisions, at x = (k+1)*width/12. Narrow
        /// panels skip labels: a width of 500 gives step 2, so only k = 0, 2, ..., 10 are drawn.
        /// Ranges below 0.1 s are shown in milliseconds, so 0.005 is printed as 5.
        /// </summary>
        private void _timeAxisPanel_Paint(object sender, PaintEventArgs e) {
            try {
                if (_timeAxisLabels != null) {
                    StringFormat format = new StringFormat();
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Center;
                    Font font = this.Font;
                    int width = _timeAxisPanel.ClientRectangle.Width;
                    int height = _timeAxisPanel.ClientRectangle.Height;
                    int step = 1;
                    if (width < 800) step = 2;
                    if (width < 400) step = 3;
                    if (width < 200) step = 4;
                    if (width < 150) step = 5;
                    if (width < 100) step = 6;
                    bool useMilliseconds = TimeRange < 0.1;
                    double factor = useMilliseconds ? 1000 : 1;
                    for (int k = 0; k < 11; k++) {
                        if (k % step == 0) {
                            int x = (k + 1) * width / 12;
                            e.Graphics.DrawString(string.Format(_nformat, "{0:G4}", _timeAxisLabels[k] * factor), font, Brushes.White, x, height / 2, format);
                        }
                    }
                    format.Alignment = StringAlignment.Far;
                    // The unit is drawn right-aligned, 4 px from the right edge.
                    e.Graphics.DrawString(useMilliseconds ? "ms" : "s", font, Brushes.White, width - 4, height / 2, format);
                }
            } catch { }
        }

        private void Oscilloscope4ChPopUpDlg_FormClosed(object sender, FormClosedEventArgs e) {
            // Takes this form off the main window's OpenDialogs list when it closes.
            _mainWindow.OpenDialogs.Remove(this);
        }

        private void _drawingArea_MouseLeave(object sender, EventArgs e) {
            _cursorValueTextBox.Text = "";
        }

        /// <summary>
        /// Turns the cursor pixel back into time and voltage. The usable height leaves out
        /// _drawingMargin at the top and bottom, and mouseY counts upward from the centre. With a
        /// client height of 206, the height is 200, and e.Y = 53 gives 100 - 53 + 3 = 50 px above
        /// centre. The time ignores x_offset.
        /// </summary>
        private void _drawingArea_MouseMove(object sender, MouseEventArgs e) {
            try {
                int width = _drawingArea.ClientRectangle.Width;
                int height = _drawingArea.ClientRectangle.Height - 2 * _drawingMargin;
                int mouseY = height / 2 - e.Y + _drawingMargin;
                int downY = height / 2 - _mouseDownPosition.Y + _drawingMargin;
                if (_drawMode == DrawMode.XY) {
                    // XY mode maps the horizontal axis through the CH1 scale. The 12/10 factor
                    // reverses the 10/12 width factor used in ComputeXyzPoints.
                    double x = (e.X - width / 2) * Ch1VertScale / width * 12 / 10 - Ch1VertOffset;
                    double y = mouseY * Ch2VertScale / height - Ch2VertOffset;
                    string prefix = "";
                    // While the button is held, the value at the mouse-down point is subtracted,
                    // giving a difference marked "rel.".
                    if (_mouseDownActive) {
                        x -= (_mouseDownPosition.X - width / 2) * Ch1VertScale / width * 12 / 10 - Ch1VertOffset;
                        y -= downY * Ch2VertScale / height - Ch2VertOffset;
                        prefix = "rel. ";
                    }
                    _cursorValueTextBox.Text = string.Format(_nformat, prefix + "{0:G4} V / {1:G4} V", x, y);
                } else if (_drawMode == DrawMode.Individual) {
                    double time = e.X * TimeRange / width;
                    double v1 = mouseY * Ch1VertScale / height - Ch1VertOffset;
                    double v2 = mouseY * Ch2VertScale / height - Ch2VertOffset;
                    double v3 = mouseY * Ch3VertScale / height - Ch3VertOffset;
                    double v4 = mouseY * Ch4VertScale / height - Ch4VertOffset;
                    string prefix = "";
                    if (_mouseDownActive) {
                        time -= _mouseDownPosition.X * TimeRange / width;
                        v1 -= downY * Ch1VertScale / height - Ch1VertOffset;
                        v2 -= downY * Ch2VertScale / height - Ch2VertOffset;
                        v3 -= downY * Ch3VertScale / height - Ch3VertOffset;
                        v4 -= downY * Ch4VertScale / height - Ch4VertOffset;
                        prefix = "rel. ";
                    }
                    StringBuilder text = new StringBuilder(string.Format(_nformat, prefix + "{0:G4} s", time));
                    if (draw_ch1) text.Append(string.Format(_nformat, " / {0:G4} V", v1));
                    if (draw_ch2) text.Append(string.Format(_nformat, " / {0:G4} V", v2));
                    if (draw_ch3) text.Append(string.Format(_nformat, " / {0:G4} V", v3));
                    if (draw_ch4) text.Append(string.Format(_nformat, " / {0:G4} V", v4));
                    _cursorValueTextBox.Text = text.ToString();
                } else {
                    double time = e.X * TimeRange / width;
                    double v1 = mouseY * Ch1VertScale / height - Ch1VertOffset;
                    string prefix = "";
                    if (_mouseDownActive) {
                        time -= _mouseDownPosition.X * TimeRange / width;
                        v1 -= downY * Ch1VertScale / height - Ch1VertOffset;
                        prefix = "rel. ";
                    }
                    _cursorValueTextBox.Text = string.Format(_nformat, prefix + "{0:G4} s / {1:G4} V", time, v1);
                }
            } catch {
                _cursorValueTextBox.Text = "";
            }
            // Stores the location and forces an immediate repaint after every move.
            _mousePosition = e.Location;
            _drawingArea.Invalidate();
            _drawingArea.Update();
        }

        private void _drawingArea_MouseDown(object sender, MouseEventArgs e) {
            _mouseDownPosition = e.Location;
            _mouseDownActive = true;
        }

        private void _drawingArea_MouseUp(object sender, MouseEventArgs e) {
            _mouseDownActive = false;
        }

        /// <summary>
        /// Both radio buttons are wired to this handler. It reads _risingButton whatever the sender
        /// is, so whichever event arrives last leaves the correct slope.
        /// </summary>
        private void _risingButton_CheckedChanged(object sender, EventArgs e) {
            RisingEdge = _risingButton.Checked;
        }

        /// <summary>
        /// Checking CH1 unchecks CH2, whose handler then sets TriggerCh2 to false. Unchecking CH1
        /// leaves CH2 as it is.
        /// </summary>
        private void _trigger1Button_CheckedChanged(object sender, EventArgs e) {
            TriggerCh1 = _trigger1Button.Checked;
            if (_trigger1Button.Checked) _trigger2Button.Checked = false;
        }

        private void _trigger2Button_CheckedChanged(object sender, EventArgs e) {
            TriggerCh2 = _trigger2Button.Checked;
            if (_trigger2Button.Checked) _trigger1Button.Checked = false;
        }

        /// <summary>
        /// Selecting CH1 forces Individual mode before it unchecks XYZ, XY and Add. Their handlers
        /// then run and leave the mode at Individual.
        /// </summary>
        private void _ch1Button_CheckedChanged(object sender, EventArgs e) {
            _ch1ModeSWParam.boolValue = _ch1Button.Checked;
            if (_ch1Button.Checked) {
                _drawMode = DrawMode.Individual;
                draw_ch1 = true;
                _addButton.Checked = _xyButton.Checked = _xyzButton.Checked = false;
            } else draw_ch1 = false;
            _drawingArea.Invalidate();
            _drawingArea.Update();
            UpdateUnitColorPanels();
        }

        private void _ch2Button_CheckedChanged(object sender, EventArgs e) {
            _ch2ModeSWParam.boolValue = _ch2Button.Checked;
            if (_ch2Button.Checked) {
                _drawMode = DrawMode.Individual;
                draw_ch2 = true;
                _addButton.Checked = _xyButton.Checked = _xyzButton.Checked = false;
            } else draw_ch2 = false;
            _drawingArea.Invalidate();
            _drawingArea.Update();
            UpdateUnitColorPanels();
        }

        /// <summary>
        /// CH3 only leaves XYZ mode. XY mode stays in effect and CH3 is added on top.
        /// </summary>
        private void _ch3Button_CheckedChanged(object sender, EventArgs e) {
            _ch3ModeSWParam.boolValue = _ch3Button.Checked;
            if (_ch3Button.Checked) {
                if (_drawMode == DrawMode.XYZ) _drawMode = DrawMode.Individual;
                draw_ch3 = true;
                _xyzButton.Checked = false;
            } else draw_ch3 = false;
            _drawingArea.Invalidate();
            _drawingArea.Update();
            UpdateUnitColorPanels();
        }

        /// <summary>
        /// CH4 only toggles its draw flag and never changes the mode or any other button.
        /// </summary>
        private void _ch4Button_CheckedChanged(object sender, EventArgs e) {
            _ch4ModeSWParam.boolValue = _ch4Button.Checked;
            if (_ch4Button.Checked) draw_ch4 = true;
            else draw_ch4 = false;
            _drawingArea.Invalidate();
            _drawingArea.Update();
            UpdateUnitColorPanels();
        }

        private void _addButton_CheckedChanged(object sender, EventArgs e) {
        }

        /// <summary>
        /// The mode is set to XY before the other buttons are unchecked. Their handlers see
        /// _xyButton already checked, so they do not fall back to Individual. CH3 and CH4 keep
        /// their state.
        /// </summary>
        private void _xyButton_CheckedChanged(object sender, EventArgs e) {
            _xyModeSWParam.boolValue = _xyButton.Checked;
            if (_xyButton.Checked) {
                _drawMode = DrawMode.XY;
                _ch1Button.Checked = _ch2Button.Checked = _addButton.Checked = _xyzButton.Checked = false;
            } else if (!_addButton.Checked && !_xyzButton.Checked) _drawMode = DrawMode.Individual;
            _drawingArea.Invalidate();
            _drawingArea.Update();
            UpdateUnitColorPanels();
        }

        /// <summary>
        /// Like XY, but it also unchecks CH3. Only CH4 can stay on alongside XYZ.
        /// </summary>
        private void _xyzButton_CheckedChanged(object sender, EventArgs e) {
            _xyzModeSWParam.boolValue = _xyzButton.Checked;
            if (_xyzButton.Checked) {
                _drawMode = DrawMode.XYZ;
                _ch1Button.Checked = _ch2Button.Checked = _ch3Button.Checked = _addButton.Checked = _xyButton.Checked = false;
            } else if (!_addButton.Checked && !_xyButton.Checked) _drawMode = DrawMode.Individual;
            _drawingArea.Invalidate();
            _drawingArea.Update();
            UpdateUnitColorPanels();
        }

        /// <summary>
        /// All three invert buttons share this handler. It rereads every button, so the sender does
        /// not matter.
        /// </summary>
        private void _chInvertButton_CheckedChanged(object sender, EventArgs e) {
            invert_ch2 = _invertCh2Button.Checked;
            _invertCh2Param.boolValue = invert_ch2;
            invert_ch3 = _invertCh3Button.Checked;
            _invertCh3Param.boolValue = invert_ch3;
            invert_ch4 = _invertCh4Button.Checked;
            _invertCh4Param.boolValue = invert_ch4;
            _drawingArea.Invalidate();
            _drawingArea.Update();
        }

        /// <summary>
        /// The CH1 and CH2 unit swatches take the combined-mode colour in Add, XY and XYZ modes.
        /// CH3 takes it only in XYZ mode, and CH4 always shows its own colour. The colours are read
        /// from the ColorButtons, not from the color_* fields.
        /// </summary>
        private void UpdateUnitColorPanels() {
            if (_drawMode == DrawMode.Add) _ch1VertUnitColorButtonPanel.BackColor = _addColorButton.color;
            else if (_drawMode == DrawMode.XY) _ch1VertUnitColorButtonPanel.BackColor = _xyColorButton.color;
            else if (_drawMode == DrawMode.XYZ) _ch1VertUnitColorButtonPanel.BackColor = _xyzColorButton.color;
            else _ch1VertUnitColorButtonPanel.BackColor = _ch1ColorButton.color;
            if (_drawMode == DrawMode.Add) _ch2VertUnitColorButtonPanel.BackColor = _addColorButton.color;
            else if (_drawMode == DrawMode.XY) _ch2VertUnitColorButtonPanel.BackColor = _xyColorButton.color;
            else if (_drawMode == DrawMode.XYZ) _ch2VertUnitColorButtonPanel.BackColor = _xyzColorButton.color;
            else _ch2VertUnitColorButtonPanel.BackColor = _ch2ColorButton.color;
            if (_drawMode == DrawMode.XYZ) _ch3VertUnitColorButtonPanel.BackColor = _xyzColorButton.color;
            else _ch3VertUnitColorButtonPanel.BackColor = _ch3ColorButton.color;
            _ch4VertUnitColorButtonPanel.BackColor = _ch4ColorButton.color;
        }

        /// <summary>
        /// Packs the colour with red in the low byte, then green, then blue. Orange (255,165,0)
        /// becomes 255 | 165&lt;&lt;8 = 42495. If the parameter is null, the exception is swallowed
        /// after color_ch1 has already changed, and the swatch refresh is skipped.
        /// </summary>
        public void SetColorCh1(Color col) {
            try {
                color_ch1 = col;
                int rgb = col.R | col.G << 8 | col.B << 16;
                _ch1ColorParam.intValue = rgb;
                UpdateUnitColorPanels();
            } catch { }
        }

        /// <summary>
        /// Same packing and failure behaviour as SetColorCh1.
        /// </summary>
        public void SetColorCh2(Color col) {
            try {
                color_ch2 = col;
                int rgb = col.R | col.G << 8 | col.B << 16;
                _ch2ColorParam.intValue = rgb;
                UpdateUnitColorPanels();
            } catch { }
        }

        public void SetColorCh3(Color col) {
            try {
                color_ch3 = col;
                int rgb = col.R | col.G << 8 | col.B << 16;
                _ch3ColorParam.intValue = rgb;
                UpdateUnitColorPanels();
            } catch { }
        }

        public void SetColorCh4(Color col) {
            try {
                color_ch4 = col;
                int rgb = col.R | col.G << 8 | col.B << 16;
                _ch4ColorParam.intValue = rgb;
                UpdateUnitColorPanels();
            } catch { }
        }

        /// <summary>
        /// Same packing as SetColorCh1. The Add colour reaches the CH1 and CH2 swatches only while
        /// in Add mode.
        /// </summary>
        public void SetColorAdd(Color col) {
            try {
                color_add = col;
                int rgb = col.R | col.G << 8 | col.B << 16;
                _addColorParam.intValue = rgb;
                UpdateUnitColorPanels();
            } catch { }
        }

        public void SetColorXY(Color col) {
            try {
                color_xy = col;
                int rgb = col.R | col.G << 8 | col.B << 16;
                _xyColorParam.intValue = rgb;
                UpdateUnitColorPanels();
            } catch { }
        }

        public void SetColorXYZ(Color col) {
            try {
                color_xyz = col;
                int rgb = col.R | col.G << 8 | col.B << 16;
                _xyzColorParam.intValue = rgb;
                UpdateUnitColorPanels();
            } catch { }
        }

        /// <summary>
        /// Holds a screen XY pair plus a Z value, which ComputeXyzPoints fills with the sample
        /// time. It has no setters, so the filters replace whole entries instead of editing them.
        /// </summary>
        public class XYZPoint {
            private PointF _xy;
            private float z;
            public float X { get { return _xy.X; } }
            public float Y { get { return _xy.Y; } }
            public PointF XY { get { return _xy; } }
            /// <summary>
            /// Projects the point onto X and Z by building a new PointF each time.
            /// </summary>
            public PointF XZ { get { return new PointF(_xy.X, z); } }
            public float Z { get { return z; } }
            public XYZPoint(float x, float y, float _z) {
                _xy = new PointF(x, y);
                z = _z;
            }
            public XYZPoint(PointF _xy, float _z) {
                this._xy = _xy;
                z = _z;
            }
        }

        /// <summary>
        /// The cursor readout has its own branches only for XY and Individual. Every other value
        /// here falls through to the time-plus-CH1 readout.
        /// </summary>
        private enum DrawMode : int {
            None = 0,
            Individual = 1,
            Add = 2,
            Sub = 3,
            XY = 4,
            XYZ = 5,
        }
    }
}
