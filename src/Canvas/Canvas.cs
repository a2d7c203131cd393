/*
 * Draws a curve supplied by the host through GetYValue inside an inner panel, overlays editable
 * control points (BearPoints) as diamonds, and surrounds the panel with a frame, axis labels and
 * legends. Real values map to panel pixels through the section range (sectionMin/Max X and Y).
 * RealToDisplay* and DisplayToReal* convert between the two, and InvertY flips Y because panel
 * rows grow downward while real Y grows upward. Point edits go through a short history list whose
 * index 0 is the newest state: BearPoints() reads the entry at historyIndex, and each edit pushes
 * a new list. Painting runs in two stages: Canvas_Paint draws frame and labels and then
 * invalidates the panel, whose Paint handler renders grid, curve, points and drag rectangle into a
 * reused bitmap. The panel's MouseDown, MouseMove and MouseUp handlers share movingBearPoint,
 * rectangleStart/End and cancelMouseAction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace Canvas
{
    public partial class Canvas : UserControl
    {
        #region Konstanten
        /// <summary>
        /// Bit für gedrückte Taste bei GetKeyState
        /// </summary>
        public const ushort KeyDownBit = 128;
        /// <summary>
        /// Becomes the control's Name in InitializeComponent, which the constructor runs first.
        /// </summary>
        private const string ControlName = "Canvas";
        /// <summary>
        /// Upper bound on stored point states. AddToHistory inserts at the front and then trims
        /// entries past this count from the end. With five entries (index 0 to 4), at most four
        /// Undo steps are possible from the newest state.
        /// </summary>
        private const int HistoryMaxCount = 5;
        /// <summary>
        /// Pixel radius searched around the cursor in Panel_MouseMove for a grid line to snap to.
        /// With 4, columns e.X-4 through e.X+4 are checked, which is nine pixels, and rows are
        /// checked the same way.
        /// </summary>
        private const int SnapRange = 4;
        /// <summary>
        /// Minimum time in seconds between MouseDown on a point and a MouseMove that actually moves
        /// it. A quick click whose mouse jitters therefore only changes the selection and leaves
        /// the point where it was.
        /// </summary>
        private const double DragDelaySeconds = 0.2;
        #endregion

        #region Felder
        /// <summary>
        /// Delegat zum Holen des Y-Wertes zu einem X-Wert
        /// </summary>
        public delegate_GetYval GetYValue;

        /// <summary>
        /// Delegat zum Aktualisieren der BearPoints vor dem Zeichnen
        /// </summary>
        public delegate_RefreshBearPoints RefreshBearPoints;

        /// <summary>
        /// Display-space curve samples rebuilt on every panel paint. There is one sample per pixel
        /// column plus one per point's exact X, in display X order, with Y already inverted to
        /// panel rows and clamped to ±1e6. Samples for which GetYValue reported invalid are left
        /// out, so the list can be shorter than the column count.
        /// </summary>
        private List<PointD> curvePoints;
        /// <summary>
        /// Pairs of real X and display X fed to GetYValue during painting. They are sorted by
        /// display X so that column samples and point positions interleave, and the curve is
        /// evaluated at each point's exact X as well as at every pixel column.
        /// </summary>
        private List<RealDisplayValue> curveValues;
        /// <summary>
        /// Point states with the newest at index 0; historyIndex selects the one shown. Each entry
        /// is its own list, but entries hold references to the same point objects. Changes made
        /// directly on a point, such as dragging, therefore show in every entry that contains it.
        /// </summary>
        private List<List<BearPoint>> m_historyListBearPoints;
        /// <summary>
        /// Snapshot of the visible points, taken at the first drag step and kept until MouseUp or
        /// cancel. HideBearPointsOnSamePixel works on this snapshot, so points hidden earlier in
        /// the same drag stay in the list and can become visible again.
        /// </summary>
        private List<BearPoint> dragBearPoints;
        /// <summary>
        /// Reusable buffers for the three curve pieces, drawn with MaxCurvePen, CurvePen and
        /// MinCurvePen. GetBitmap allocates a new array only when the length a piece needs differs
        /// from the current one.
        /// </summary>
        private PointD[] curvePointsBefore;
        private PointD[] curvePointsBetween;
        private PointD[] curvePointsAfter;
        /// <summary>
        /// Point hit by the last left MouseDown. A non-null value marks a possible drag; MouseUp
        /// clears it, and Escape restores the point's original position before clearing it.
        /// </summary>
        private BearPoint movingBearPoint;
        /// <summary>
        /// Off-screen image the panel is drawn into. GetBitmap keeps it while the requested size is
        /// unchanged and returns it as it is when there is nothing to plot.
        /// </summary>
        private Bitmap panelBitmap;
        private Font axisLabelFont;
        private Font xLegendFont;
        private Font yLegendFont;
        /// <summary>
        /// Number format of the current culture, captured in Canvas_Load.
        /// </summary>
        private System.Globalization.NumberFormatInfo currentNumberFormat;
        /// <summary>
        /// Set by Escape so that the next MouseUp only clears the drag snapshot and the rectangle
        /// start, and adds, zooms or selects nothing. MouseUp resets the flag when it sees it.
        /// </summary>
        private bool cancelMouseAction;
        /// <summary>
        /// Each own* flag is true only when Canvas_Load created the matching pen or font itself,
        /// and Destructor disposes only those objects. The public pen setters clear their flag, so
        /// a pen passed in by the host is left to the host.
        /// </summary>
        private bool ownAxisLabelFont;
        private bool ownXLegendFont;
        private bool ownYLegendFont;
        private bool ownMaxCurvePen;
        private bool ownCurvePen;
        private bool ownMinCurvePen;
        private bool ownBearPointPen;
        private bool ownBearPointSelectedPen;
        private bool ownBearPointFixedPen;
        private bool ownRectanglePen;
        private bool ownRectangleHighlightedPen;
        private bool ownGridPen;
        private bool ownBorderPen;
        private bool ownBackgroundEnabledPen;
        private bool ownBackgroundDisabledPen;
        private bool ownTextPen;
        /// <summary>
        /// Real value of the grid line at each panel pixel column; gridValuesY does the same per
        /// row, counted from the top. Both are rebuilt in GetBitmap. An entry of 0.0 means there is
        /// no line at that pixel, so a line at real 0 is stored as double.MinValue, and
        /// Panel_MouseMove maps that back to 0 when snapping.
        /// </summary>
        private double[] gridValuesX;
        private double[] gridValuesY;
        /// <summary>
        /// Full axis range. Setting an Axis* property also moves the matching section bound to the
        /// same value.
        /// </summary>
        private double axisMinX;
        private double axisMaxX;
        /// <summary>
        /// Currently displayed range, used by every conversion and by all painting. The minimum
        /// must be below the maximum, or the plot and the labels are skipped.
        /// </summary>
        private double sectionMinX;
        private double sectionMaxX;
        private double axisMinY;
        private double axisMaxY;
        private double sectionMinY;
        private double sectionMaxY;
        /// <summary>
        /// Index of the history entry shown. 0 is the newest; Undo increases the index and Redo
        /// decreases it.
        /// </summary>
        private int historyIndex;
        /// <summary>
        /// The three curve pens split the curve at the points: maxCurvePen draws left of the first
        /// point, curvePen between the first and last point, and minCurvePen right of the last
        /// point.
        /// </summary>
        private Pen maxCurvePen;
        private Pen curvePen;
        private Pen minCurvePen;
        private Pen bearPointPen;
        private Pen bearPointSelectedPen;
        private Pen bearPointFixedPen;
        private Pen rectanglePen;
        private Pen rectangleHighlightedPen;
        private Pen gridPen;
        private Pen borderPen;
        private Pen backgroundEnabledPen;
        private Pen backgroundDisabledPen;
        private Pen textPen;
        private Brush rectangleHighlightedBrush;

        /// <summary>
        /// Point.Empty, which is (0,0), stands for "not set" in both fields, so a drag that starts
        /// exactly at panel pixel (0,0) is treated as no rectangle. rectangleEnd stays empty until
        /// the drag has moved far enough in both directions.
        /// </summary>
        private Point rectangleStart = Point.Empty;
        private Point rectangleEnd = Point.Empty;
        /// <summary>
        /// Normalized rectangle, computed during painting from rectangleStart and rectangleEnd.
        /// MouseUp reads it, so zooming and selection use the rectangle from the most recent panel
        /// paint.
        /// </summary>
        private Rectangle userRectangle = Rectangle.Empty;
        /// <summary>
        /// Time of the last MouseDown that hit a point. Panel_MouseMove compares it against
        /// DragDelaySeconds.
        /// </summary>
        private DateTime mouseDownTime = DateTime.MinValue;
        private bool borderVisible = true;
        private bool gridXVisible = true;
        private bool gridYVisible = true;
        private bool labelsXVisible = true;
        private bool labelsYVisible = true;
        /// <summary>
        /// Allowed pixel spacing between neighbouring grid lines and labels, passed to
        /// CalculateStepSize and CalcDecimalPlaces. The X defaults (30 to 80) are wider than the Y
        /// defaults (13 to 40).
        /// </summary>
        private int labelDistanceMinX = 30;
        private int labelDistanceMaxX = 80;
        private int labelDistanceMinY = 13;
        private int labelDistanceMaxY = 40;
        /// <summary>
        /// A drag that starts in empty space becomes a rectangle only after it has moved at least
        /// this many pixels in both X and Y.
        /// </summary>
        private int rectangleMinWidth = 4;
        private int rectangleMinHeight = 4;
        private int borderWidth = 2;
        private int maxCurveWidth = 1;
        private int curveWidth = 1;
        private int minCurveWidth = 1;
        private int gridWidth = 1;
        private int rectangleWidth = 2;
        private int rectangleHighlightedWidth = 2;
        /// <summary>
        /// Half-size in pixels of the square around a point's center that BearPointWasHit counts as
        /// a hit. X and Y are checked separately against it.
        /// </summary>
        private int hitTolerance = 6;
        private int selectionTolerance = 5;
        /// <summary>
        /// Distance in pixels from a point's center to each diamond corner. Selected points use
        /// bearPointSelectedSize instead.
        /// </summary>
        private int bearPointSize = 3;
        private int bearPointSelectedSize = 5;
        private Brush bearPointBrush = Brushes.Black;
        private Brush bearPointSelectedBrush = Brushes.Red;
        private Brush bearPointFixedBrush = Brushes.Green;
        /// <summary>
        /// Fill with alpha 40 for the drag rectangle. GetBitmap uses it only when ZoomByRectangle
        /// is false, so a selection rectangle is tinted while a zoom rectangle shows only its
        /// outline.
        /// </summary>
        private Brush rectangleBrush = new SolidBrush(Color.FromArgb(40, 51, 153, 255));
        private Color rectangleColor = Color.FromArgb(51, 153, 255);
        private Color rectangleHighlightedColor = Color.Blue;
        private Color bearPointColor = Color.FromArgb(132, 172, 221);
        private Color bearPointSelectedColor = Color.FromArgb(132, 172, 221);
        private Color bearPointFixedColor = Color.Black;
        private Color maxCurveColor = Color.Red;
        private Color curveColor = Color.Blue;
        private Color minCurveColor = Color.Green;
        private Color borderColor = Color.Gray;
        private Color gridColor = Color.LightGray;
        private Color textColor = Color.Black;
        private Color panelBackColor = Color.Gainsboro;
        private Color backgroundEnabledColor = Color.White;
        private Color backgroundDisabledColor = Color.FromKnownColor(KnownColor.Control);
        /// <summary>
        /// While this key is held during MouseDown, existing selections are kept and a hit point
        /// toggles. It defaults to the Control key, as does secondaryKey.
        /// </summary>
        private Keys multiSelectKey = Keys.ControlKey;
        private Keys secondaryKey = Keys.ControlKey;
        #endregion

        #region Events
        /// <summary>
        /// Tritt auf, wenn im Zeichnungsbereich die Maus gedrückt wird
        /// </summary>
        public event EventHandler<CanvasMouseClickEventArgs> EventMouseClick;

        /// <summary>
        /// Tritt auf, wenn im Zeichnungsbereich die Maus bewegt wird
        /// </summary>
        public event EventHandler<CanvasMouseMoveEventArgs> EventMouseMove;

        /// <summary>
        /// Tritt auf, wenn im Zeichnungsbereich das Mausrad gedreht wird
        /// </summary>
        public event EventHandler<MouseEventArgs> EventMouseWheel;

        /// <summary>
        /// Tritt auf, wenn ein BearPoint selektiert wird
        /// </summary>
        public event EventHandler<BearPointEventArgs> EventBearPointGetSelection;

        /// <summary>
        /// Tritt auf, wenn ein BearPoint deselektiert wird
        /// </summary>
        public event EventHandler<BearPointEventArgs> EventBearPointLostSelection;

        /// <summary>
        /// Tritt auf, wenn ein BearPoint hinzugefügt wird
        /// </summary>
        public event EventHandler<BearPointEventArgs> EventBearPointAdded;

        /// <summary>
        /// Tritt auf, wenn ein BearPoint gelöscht wird
        /// </summary>
        public event EventHandler<BearPointEventArgs> EventBearPointDeleted;

        /// <summary>
        /// Tritt auf, wenn der User ein Rechteck zum Zoomen aufgezogen hat
        /// </summary>
        public event EventHandler<ZoomRectangleEventArgs> EventZoomByDrawedRectangle;
        #endregion

        #region Eigenschaften
        public bool GridXVisible
        {
            get { return gridXVisible; }
            set
            {
                gridXVisible = value;
                // Setters that only call this.Invalidate repaint the outer control. Its Paint
                // handler ends by invalidating the panel, so the plot is redrawn as well.
                this.Invalidate();
            }
        }

        public bool GridYVisible
        {
            get { return gridYVisible; }
            set
            {
                gridYVisible = value;
                this.Invalidate();
            }
        }

        public Color GridColor
        {
            get { return gridColor; }
            set
            {
                gridColor = value;
                // Rebuilds the pen from the current color and width, so changing either one keeps
                // the other. Setting this before Load leaves gridPen non-null, so Canvas_Load
                // creates no pen of its own and ownGridPen stays false.
                gridPen = new Pen(gridColor, gridWidth);
                this.Invalidate();
            }
        }

        public bool BorderVisible
        {
            get { return borderVisible; }
            set
            {
                borderVisible = value;
                // Rebuilds the border pen from color and width. Canvas_Paint draws the frame only
                // while borderVisible is true and borderWidth is above 0.
                borderPen = new Pen(borderColor, borderWidth);
                this.Invalidate();
            }
        }

        public int BorderWidth
        {
            get { return borderWidth; }
            set
            {
                borderWidth = value;
                borderPen = new Pen(borderColor, borderWidth);
                this.Invalidate();
            }
        }

        public Color BorderColor
        {
            get { return borderColor; }
            set
            {
                borderColor = value;
                borderPen = new Pen(borderColor, borderWidth);
                this.Invalidate();
            }
        }

        public int HitTolerance
        {
            get { return hitTolerance; }
            set
            {
                hitTolerance = value;
                this.Invalidate();
            }
        }

        public int SelectionTolerance
        {
            get { return selectionTolerance; }
            set
            {
                selectionTolerance = value;
                this.Invalidate();
            }
        }

        public int BearPointSize
        {
            get { return bearPointSize; }
            set
            {
                bearPointSize = value;
                this.Invalidate();
            }
        }

        public int BearPointSelectedSize
        {
            get { return bearPointSelectedSize; }
            set
            {
                bearPointSelectedSize = value;
                this.Invalidate();
            }
        }

        public Color BearPointColor
        {
            get { return bearPointColor; }
            set
            {
                bearPointColor = value;
                this.Invalidate();
            }
        }

        public Color BearPointSelectedColor
        {
            get { return bearPointSelectedColor; }
            set
            {
                bearPointSelectedColor = value;
                this.Invalidate();
            }
        }

        public Color BearPointFixedColor
        {
            get { return bearPointFixedColor; }
            set
            {
                bearPointFixedColor = value;
                this.Invalidate();
            }
        }

        public Brush BearPointBrush
        {
            get { return bearPointBrush; }
            set
            {
                bearPointBrush = value;
                this.Invalidate();
            }
        }

        public Brush BearPointSelectedBrush
        {
            get { return bearPointSelectedBrush; }
            set
            {
                bearPointSelectedBrush = value;
                this.Invalidate();
            }
        }

        public Brush BearPointFixedBrush
        {
            get { return bearPointFixedBrush; }
            set
            {
                bearPointFixedBrush = value;
                this.Invalidate();
            }
        }

        public double SectionMinX
        {
            get { return sectionMinX; }
            set
            {
                // Section bounds are not checked against each other. If min is not below max,
                // GetBitmap returns the previous bitmap and Canvas_Paint draws only the frame.
                sectionMinX = value;
                this.Invalidate();
            }
        }

        public double SectionMaxX
        {
            get { return sectionMaxX; }
            set
            {
                sectionMaxX = value;
                this.Invalidate();
            }
        }

        public double SectionMinY
        {
            get { return sectionMinY; }
            set
            {
                sectionMinY = value;
                this.Invalidate();
            }
        }

        public double SectionMaxY
        {
            get { return sectionMaxY; }
            set
            {
                sectionMaxY = value;
                this.Invalidate();
            }
        }

        public double AxisMinX
        {
            get { return axisMinX; }
            set
            {
                // Setting an axis bound also moves the displayed section bound on that side, which
                // discards a zoom there. Example: with section 2..4 inside axis 0..10, AxisMinX =
                // -5 gives section -5..4.
                axisMinX = value;
                sectionMinX = axisMinX;
                this.Invalidate();
            }
        }

        public double AxisMaxX
        {
            get { return axisMaxX; }
            set
            {
                axisMaxX = value;
                sectionMaxX = axisMaxX;
                this.Invalidate();
            }
        }

        public double AxisMinY
        {
            get { return axisMinY; }
            set
            {
                axisMinY = value;
                sectionMinY = axisMinY;
                this.Invalidate();
            }
        }

        public double AxisMaxY
        {
            get { return axisMaxY; }
            set
            {
                axisMaxY = value;
                sectionMaxY = axisMaxY;
                this.Invalidate();
            }
        }

        public bool LabelsXVisible
        {
            get { return labelsXVisible; }
            set
            {
                labelsXVisible = value;
                this.Invalidate();
            }
        }

        public bool LabelsYVisible
        {
            get { return labelsYVisible; }
            set
            {
                labelsYVisible = value;
                this.Invalidate();
            }
        }

        public Color TextColor
        {
            get { return textColor; }
            set
            {
                textColor = value;
                this.Invalidate();
            }
        }

        public int PanelHeight
        {
            get { return drawingPanel.Height; }
            set
            {
                // Sizes the inner plot panel directly. Canvas_Load overwrites the panel's location
                // and size from the control's own size, so values set before Load are replaced.
                drawingPanel.Height = value;
                this.Invalidate();
            }
        }

        public int PanelWidth
        {
            get { return drawingPanel.Width; }
            set
            {
                drawingPanel.Width = value;
                this.Invalidate();
            }
        }

        public int PanelClientWidth
        {
            // Client width excludes the panel's FixedSingle border. All real/pixel conversions use
            // the client size, and Panel_MouseMove clamps dragged points to it.
            get { return drawingPanel.ClientRectangle.Width; }
        }

        public int PanelClientHeight
        {
            get { return drawingPanel.ClientRectangle.Height; }
        }

        public int PanelLeft
        {
            get { return drawingPanel.Left; }
            set
            {
                drawingPanel.Left = value;
                this.Invalidate();
            }
        }

        public int PanelTop
        {
            get { return drawingPanel.Top; }
            set
            {
                drawingPanel.Top = value;
                this.Invalidate();
            }
        }

        public int PanelBottom
        {
            get { return drawingPanel.Bottom; }
        }

        public int PanelRight
        {
            get { return drawingPanel.Right; }
        }

        public Point PanelLocation
        {
            get { return drawingPanel.Location; }
        }

        /// <summary>
        /// true: aufgezogenes Rechteck zoomt, false: aufgezogenes Rechteck selektiert BearPoints
        /// </summary>
        public bool ZoomByRectangle { get; set; }

        public int RectangleMinWidth
        {
            get { return rectangleMinWidth; }
            set { rectangleMinWidth = value; }
        }

        public int RectangleMinHeight
        {
            get { return rectangleMinHeight; }
            set { rectangleMinHeight = value; }
        }

        public Color ZoomRectangleColor
        {
            // Shares rectangleColor with RectangleColor. Canvas_Load builds rectanglePen from this
            // color when no pen is set yet.
            get { return rectangleColor; }
            set
            {
                rectangleColor = value;
                this.Invalidate();
            }
        }

        public Font AxisLabelFont
        {
            // Assigning a font before Load stops Canvas_Load from creating its own.
            // ownAxisLabelFont then stays false, and Destructor leaves the font to the caller; the
            // legend fonts work the same way.
            get { return axisLabelFont; }
            set { axisLabelFont = value; }
        }

        public Font XLegendFont
        {
            get { return xLegendFont; }
            set { xLegendFont = value; }
        }

        public Font YLegendFont
        {
            get { return yLegendFont; }
            set { yLegendFont = value; }
        }

        /// <summary>
        /// While this is null, Canvas_Paint skips the bottom legend; YLegendText does the same for
        /// the rotated legend on the left.
        /// </summary>
        public string XLegendText { get; set; }

        public string YLegendText { get; set; }

        public Pen MaxCurvePen
        {
            get { return maxCurvePen; }
            set
            {
                // Clears ownMaxCurvePen so Destructor does not dispose a pen the caller passed in.
                // It then invalidates only the panel, where the curve is drawn. The other pen
                // setters follow the same pattern.
                maxCurvePen = value;
                ownMaxCurvePen = false;
                RefreshPanel();
            }
        }

        public Pen CurvePen
        {
            get { return curvePen; }
            set
            {
                curvePen = value;
                ownCurvePen = false;
                RefreshPanel();
            }
        }

        public Pen PenBearPoint
        {
            get { return bearPointPen; }
            set
            {
                bearPointPen = value;
                ownBearPointPen = false;
                RefreshPanel();
            }
        }

        public Pen PenSelectedBearPoint
        {
            get { return bearPointSelectedPen; }
            set
            {
                bearPointSelectedPen = value;
                ownBearPointSelectedPen = false;
                RefreshPanel();
            }
        }

        public Pen MinCurvePen
        {
            get { return minCurvePen; }
            set
            {
                minCurvePen = value;
                ownMinCurvePen = false;
                RefreshPanel();
            }
        }

        public Keys MultiSelectKey
        {
            // Panel_MouseDown reads the current state of this key through GetKeyState.
            get { return multiSelectKey; }
            set { multiSelectKey = value; }
        }

        public Keys SecondaryKey
        {
            get { return secondaryKey; }
            set { secondaryKey = value; }
        }

        public Color RectangleColor
        {
            get { return rectangleColor; }
            set
            {
                rectangleColor = value;
                this.Invalidate();
            }
        }

        public Color RectangleHighlightedColor
        {
            get { return rectangleHighlightedColor; }
            set
            {
                rectangleHighlightedColor = value;
                this.Invalidate();
            }
        }

        public Brush RectangleHighlightedBrush
        {
            get { return rectangleHighlightedBrush; }
            set
            {
                rectangleHighlightedBrush = value;
                this.Invalidate();
            }
        }

        public Brush RectangleBrush
        {
            get { return rectangleBrush; }
            set
            {
                rectangleBrush = value;
                this.Invalidate();
            }
        }

        public int LabelDistanceMinX
        {
            get { return labelDistanceMinX; }
            set { labelDistanceMinX = value; }
        }

        public int LabelDistanceMaxX
        {
            get { return labelDistanceMaxX; }
            set { labelDistanceMaxX = value; }
        }

        public int LabelDistanceMinY
        {
            get { return labelDistanceMinY; }
            set { labelDistanceMinY = value; }
        }

        public int LabelDistanceMaxY
        {
            get { return labelDistanceMaxY; }
            set { labelDistanceMaxY = value; }
        }

        public Color PanelBackColor
        {
            get { return panelBackColor; }
            set
            {
                panelBackColor = value;
                // Panel_Paint also copies this color onto the panel on every paint.
                drawingPanel.BackColor = panelBackColor;
                this.Invalidate();
            }
        }

        public Color BackgroundEnabledColor
        {
            get { return backgroundEnabledColor; }
            set
            {
                backgroundEnabledColor = value;
                this.Invalidate();
            }
        }

        public Color CurveColor
        {
            get { return curveColor; }
            set
            {
                // Canvas_Load uses this color when it builds its own CurvePen, which happens only
                // if no pen has been set.
                curveColor = value;
                this.Invalidate();
            }
        }

        public int CurveWidth
        {
            get { return curveWidth; }
            set
            {
                curveWidth = value;
                this.Invalidate();
            }
        }

        public int GridWidth
        {
            get { return gridWidth; }
            set
            {
                gridWidth = value;
                gridPen = new Pen(gridColor, gridWidth);
                this.Invalidate();
            }
        }

        public int RectangleWidth
        {
            get { return rectangleWidth; }
            set
            {
                rectangleWidth = value;
                this.Invalidate();
            }
        }

        public int RectangleHighlightedWidth
        {
            get { return rectangleHighlightedWidth; }
            set
            {
                rectangleHighlightedWidth = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gibt an, ob ein älterer Stand in der Historie vorhanden ist
        /// </summary>
        public bool CanUndo
        {
            get
            {
                // Undo moves to a higher index, which is an older state, so it is allowed while
                // another entry exists after the current one. Example: three entries at
                // historyIndex 1 give 1 < 2, which is true.
                if (m_historyListBearPoints != null) return historyIndex < m_historyListBearPoints.Count - 1;
                return false;
            }
        }

        /// <summary>
        /// Gibt an, ob ein neuerer Stand in der Historie vorhanden ist
        /// </summary>
        public bool CanRedo
        {
            get
            {
                // Redo moves back toward index 0, the newest entry, so it is allowed at any index
                // above 0.
                if (m_historyListBearPoints != null) return historyIndex > 0;
                return false;
            }
        }
        #endregion

        #region Konstruktoren + Destruktor
        public Canvas()
        {
            // InitializeComponent creates the panel and connects its paint, mouse and key handlers
            // before the style flags are applied.
            InitializeComponent();
            // These style flags apply to this control, where the frame, labels and legends are
            // drawn.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.UpdateStyles();
        }

        /// <summary>
        /// Fills in each pen and font the host has not set, marks each one it creates as owned,
        /// then lays out the panel and records the culture number format. The panel's MouseWheel is
        /// connected here, not in InitializeComponent.
        /// </summary>
        private void Canvas_Load(object sender, EventArgs e)
        {
            // MouseWheel des Zeichnungsbereichs abonnieren
            this.drawingPanel.MouseWheel += new MouseEventHandler(Panel_MouseWheel);

            // BearPoint
            if (bearPointPen == null)
            {
                bearPointPen = new Pen(bearPointColor);
                ownBearPointPen = true;  // für Dispose
            }


            // BearPoint selektiert
            if (bearPointSelectedPen == null)
            {
                bearPointSelectedPen = new Pen(bearPointSelectedColor);
                ownBearPointSelectedPen = true;  // für Dispose
            }


            // BearPoint fixiert
            if (bearPointFixedPen == null)
            {
                bearPointFixedPen = new Pen(bearPointFixedColor);
                ownBearPointFixedPen = true;  // für Dispose
            }


            // Rectangle - User zieht mit der Maus über Panel ein Rechteck (Rectangle) auf, um Ausschnitt zu wählen
            if (rectanglePen == null)
            {
                rectanglePen = new Pen(rectangleColor, rectangleWidth);
                ownRectanglePen = true;  // für Dispose
            }


            // Rectangle Highlighted
            if (rectangleHighlightedPen == null)
            {
                rectangleHighlightedPen = new Pen(rectangleHighlightedColor, rectangleHighlightedWidth);
                ownRectangleHighlightedPen = true;  // für Dispose
            }


            // Pen für die Gitterlinien
            if (gridPen == null)
            {
                gridPen = new Pen(gridColor, gridWidth);
                ownGridPen = true;  // für Dispose
            }


            // Max Verlauf - Pen für Verlauf vor dem ersten BearPoint
            if (MaxCurvePen == null)
            {
                // Assigning through the MaxCurvePen property clears ownMaxCurvePen and invalidates
                // the panel. The owned flag must therefore be set after this assignment. The same
                // holds for CurvePen and MinCurvePen below.
                MaxCurvePen = new Pen(maxCurveColor, maxCurveWidth);
                // The dotted style marks the curve outside the span from the first to the last
                // point; MinCurvePen gets the same style.
                MaxCurvePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                ownMaxCurvePen = true;  // für Dispose
            }


            // Real Verlauf - Pen für Verlauf zwischen den BearPoints
            if (CurvePen == null)
            {
                CurvePen = new Pen(curveColor, curveWidth);
                ownCurvePen = true;  // für Dispose
            }


            // Min Verlauf - Pen für Verlauf nach dem letzten BearPoint
            if (MinCurvePen == null)
            {
                MinCurvePen = new Pen(minCurveColor, minCurveWidth);
                MinCurvePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                ownMinCurvePen = true;  // für Dispose
            }


            // Rahmen um Panel
            if (borderPen == null)
            {
                borderPen = new Pen(borderColor, borderWidth);
                ownBorderPen = true;  // für Dispose
            }


            // Hintergrund bei aktiviertem Panel
            if (backgroundEnabledPen == null)
            {
                backgroundEnabledPen = new Pen(backgroundEnabledColor);
                ownBackgroundEnabledPen = true;  // für Dispose
            }


            // Hintergrund bei deaktiviertem Panel
            if (backgroundDisabledPen == null)
            {
                backgroundDisabledPen = new Pen(backgroundDisabledColor);
                ownBackgroundDisabledPen = true;  // für Dispose
            }


            // Farbe der Beschriftung und LegendText
            if (textPen == null)
            {
                textPen = new Pen(textColor);
                ownTextPen = true;  // für Dispose
            }


            // Beschriftung der Achsen
            if (axisLabelFont == null)
            {
                axisLabelFont = new Font(System.Drawing.FontFamily.GenericSansSerif.Name, 8.0F);
                ownAxisLabelFont = true;  // für Dispose
            }


            // Legende X-Achse - Text unten
            if (xLegendFont == null)
            {
                xLegendFont = new Font(System.Drawing.FontFamily.GenericSansSerif.Name, 10.0F);
                ownXLegendFont = true;  // für Dispose
            }


            // Legende Y-Achse - Text links
            if (yLegendFont == null)
            {
                yLegendFont = new Font(System.Drawing.FontFamily.GenericSansSerif.Name, 12.0F);
                ownYLegendFont = true;  // für Dispose
            }

            // Puts the panel 50 px from the left and 10 px from the top, with 10 px to the right
            // and 20 px below, leaving room for Y labels, X labels and legend. The designer's
            // Anchor on all four sides keeps these margins when the control is resized. Example: a
            // 358×239 control gets a 298×209 panel.
            drawingPanel.Location = new System.Drawing.Point(50, 10);
            drawingPanel.Size = new Size(this.Width - 60, this.Height - 30);

            // Captured once here; later culture changes are not picked up.
            currentNumberFormat = System.Globalization.CultureInfo.CurrentCulture.NumberFormat;
        }


        /// <summary>
        /// Ruft Destructor zwecks Freigabe der Ressourcen auf
        /// </summary>
        ~Canvas()
        {
            // Runs Destructor when the object is finalized. Dispose(bool) in the designer part
            // disposes only components, so owned pens and fonts are released here or by calling
            // Destructor directly.
            Destructor();
        }


        /// <summary>
        /// Gibt Listen, Pens, Brushes und Fonts frei
        /// </summary>
        public void Destructor()
        {
            // Any exception ends the remaining releases and is passed to ShowError, whose body is
            // empty.
            try
            {
                // Listen auf null setzen
                m_historyListBearPoints = null;
                dragBearPoints = null;
                movingBearPoint = null;
                curvePoints = null;
                curveValues = null;

                // Pens freigeben, wenn sie selbst erzeugt wurden
                if (ownBearPointPen) bearPointPen.Dispose();
                // Each field is cleared whether or not its pen was owned; a pen supplied by the
                // host is only unreferenced here.
                bearPointPen = null;
                if (ownBearPointSelectedPen) bearPointSelectedPen.Dispose();
                bearPointSelectedPen = null;
                if (ownBearPointFixedPen) bearPointFixedPen.Dispose();
                bearPointFixedPen = null;
                if (ownRectanglePen) rectanglePen.Dispose();
                rectanglePen = null;
                if (ownRectangleHighlightedPen) rectangleHighlightedPen.Dispose();
                rectangleHighlightedPen = null;
                if (ownGridPen) gridPen.Dispose();
                gridPen = null;
                if (ownMaxCurvePen) maxCurvePen.Dispose();
                maxCurvePen = null;
                if (ownCurvePen) curvePen.Dispose();
                curvePen = null;
                if (ownMinCurvePen) minCurvePen.Dispose();
                minCurvePen = null;
                if (ownBorderPen) borderPen.Dispose();
                borderPen = null;
                if (ownBackgroundEnabledPen) backgroundEnabledPen.Dispose();
                backgroundEnabledPen = null;
                if (ownBackgroundDisabledPen) backgroundDisabledPen.Dispose();
                backgroundDisabledPen = null;
                if (ownTextPen) textPen.Dispose();
                textPen = null;

                // Brushes auf null setzen
                bearPointBrush = null;
                // Brushes are only unreferenced and never disposed here, including rectangleBrush,
                // which its field initializer created.
                bearPointSelectedBrush = null;
                bearPointFixedBrush = null;
                rectangleBrush = null;
                rectangleHighlightedBrush = null;

                // Fonts freigeben, wenn sie selbst erzeugt wurden
                if (ownAxisLabelFont) axisLabelFont.Dispose();
                axisLabelFont = null;
                if (ownXLegendFont) xLegendFont.Dispose();
                xLegendFont = null;
                if (ownYLegendFont) yLegendFont.Dispose();
                yLegendFont = null;
            }
            catch (Exception ex)
            {
                ShowError("Destructor", ex.Message);
            }
        }
        #endregion

        #region BearPoints
        /// <summary>
        /// Gibt alle sichtbaren BearPoints als Array zurück
        /// </summary>
        public BearPoint[] GetBearPoints()
        {
            // Returns null, not an empty array, when no history state exists. Points hidden by
            // HideBearPointsOnSamePixel are left out, because BearPoints() keeps only visible
            // points.
            BearPoint[] result = null;
            try
            {
                List<BearPoint> bearPoints = BearPoints();
                if (bearPoints != null) result = bearPoints.ToArray();
            }
            catch (Exception ex)
            {
                ShowError("GetBearPoints", ex.Message);
            }
            return result;
        }


        /// <summary>
        /// Setzt die BearPoints
        /// </summary>
        public void SetBearPoints(BearPoint[] bearPoints)
        {
            try
            {
                // Copies the array into a new list, so the history entry does not share the
                // caller's array; the point objects themselves still belong to the caller. A null
                // array pushes a null entry, which BearPoints() reads as "no points". No
                // same-pixel hiding runs here.
                List<BearPoint> bearPointList = null;
                if (bearPoints != null)
                {
                    bearPointList = new List<BearPoint>();
                    foreach (BearPoint bearPoint in bearPoints) bearPointList.Add(bearPoint);
                }
                AddToHistory(bearPointList, true);
                RefreshPanel();
            }
            catch (Exception ex)
            {
                ShowError("BearPointsSet", ex.Message);
            }
        }


        /// <summary>
        /// Setzt die BearPoints
        /// </summary>
        public void SetBearPoints(List<BearPoint> bearPointList)
        {
            try
            {
                // Stores the caller's list itself as the new state. Later changes the caller makes
                // to that list appear on the next paint.
                AddToHistory(bearPointList, true);
                RefreshPanel();
            }
            catch (Exception ex)
            {
                ShowError("BearPointsSet", ex.Message);
            }
        }


        /// <summary>
        /// Fügt einen BearPoint hinzu und selektiert ihn
        /// </summary>
        public void AddBearPoint(BearPoint newBearPoint)
        {
            try
            {
                // BearPoints() returns a fresh list, so adding to it leaves the current history
                // entry unchanged until AddToHistory pushes the extended list as the newest state.
                // Because BearPoints() skips invisible points, points hidden earlier are not
                // carried into the new state.
                List<BearPoint> bearPoints = BearPoints();
                if (bearPoints == null) bearPoints = new List<BearPoint>();
                bearPoints.Add(newBearPoint);
                // Hiding runs before the push, so any point in the new point's pixel column is
                // already invisible in the stored state.
                HideBearPointsOnSamePixel(bearPoints, newBearPoint);
                // After an Undo, the new state goes in front of all entries and the newer ones are
                // kept. Example: history [C, B, A] at index 1 (B) becomes [D, C, B, A] at index 0,
                // where D is B plus the new point, so an Undo from D shows C.
                AddToHistory(bearPoints, true);
                SelectBearPoint(newBearPoint);
                if (EventBearPointAdded != null) EventBearPointAdded(this, new BearPointEventArgs(newBearPoint));
                RefreshPanel();
            }
            catch (Exception ex)
            {
                ShowError("BearPointAdd", ex.Message);
            }
        }


        /// <summary>
        /// Löscht einen BearPoint
        /// </summary>
        public void DeleteBearPoint(BearPoint bpoint)
        {
            // Wraps a single point in an array; null is ignored.
            if (bpoint != null) DeleteBearPoint(new BearPoint[] { bpoint });
        }


        /// <summary>
        /// Löscht alle nicht fixierten BearPoints aus dem Array
        /// </summary>
        private void DeleteBearPoint(BearPoint[] bpoints)
        {
            try
            {
                // Fixed points are skipped. A new history state is pushed whenever the array is
                // non-empty, even if every point in it is fixed. A null or empty array, as the
                // Delete key passes when nothing is selected, only repaints.
                List<BearPoint> bearPoints = BearPoints();
                if (bearPoints != null)
                {
                    if (bpoints != null && bpoints.Length > 0)
                    {
                        foreach (BearPoint bearPoint in bpoints)
                            if (!bearPoint.IsFixed)
                            {
                                // Deselecting first makes EventBearPointLostSelection fire before
                                // EventBearPointDeleted for the same point.
                                DeselectBearPoint(bearPoint);
                                bearPoints.Remove(bearPoint);
                                if (EventBearPointDeleted != null) EventBearPointDeleted(this, new BearPointEventArgs(bearPoint));
                            }
                        AddToHistory(bearPoints, true);
                    }
                    drawingPanel.Invalidate();
                }
            }
            catch (Exception ex)
            {
                ShowError("DeleteBearPoint", ex.Message);
            }
        }


        /// <summary>
        /// Holt die sichtbaren BearPoints des aktuellen Historienstands, nach X sortiert
        /// </summary>
        private List<BearPoint> BearPoints()
        {
            List<BearPoint> result = null;
            try
            {
                // Returns null when the history is missing, the index is out of range or the entry
                // is null. Otherwise it builds a new list that skips nulls and invisible points
                // and sorts it by X, so callers can edit the result without touching history.
                if (m_historyListBearPoints != null && m_historyListBearPoints.Count > historyIndex && historyIndex > -1 && m_historyListBearPoints[historyIndex] != null)
                {
                    result = new List<BearPoint>(m_historyListBearPoints[historyIndex].Count);
                    foreach (BearPoint bearPoint in m_historyListBearPoints[historyIndex])
                        if (bearPoint != null && bearPoint.IsVisible) result.Add(bearPoint);
                    // X order is relied on elsewhere: GetBitmap takes the first and last entries
                    // as the curve's split points, and BearPointWasHit favours the leftmost
                    // overlapping point.
                    result.Sort(new BearPointComparerX());
                }
            }
            catch (Exception ex)
            {
                ShowError("BearPoints", ex.Message);
            }
            return result;
        }


        /// <summary>
        /// Fügt eine Liste von BearPoints vorn in die Historie ein
        /// </summary>
        private void AddToHistory(List<BearPoint> bearPointList, bool setIndexToList)
        {
            // Inserting at the front keeps index 0 the newest entry; entries past HistoryMaxCount
            // are then dropped from the end. Example: with five entries, a sixth insert removes
            // the entry at index 5. Every call in this file passes true, so the newest state is
            // shown after each edit.
            if (m_historyListBearPoints == null) m_historyListBearPoints = new List<List<BearPoint>>();
            m_historyListBearPoints.Insert(0, bearPointList);
            if (setIndexToList) historyIndex = 0;
            if (m_historyListBearPoints.Count > HistoryMaxCount) m_historyListBearPoints.RemoveRange(HistoryMaxCount, m_historyListBearPoints.Count - HistoryMaxCount);
        }


        /// <summary>
        /// Gibt die BearPoints innerhalb des sichtbaren Bereichs zurück
        /// </summary>
        public List<BearPoint> BearPointsInVisualRange(double xMin, double xMax, double yMin, double yMax)
        {
            List<BearPoint> result = null;
            // Bounds are inclusive on all four sides, and the result is null when there are no
            // points. GetBitmap passes the section bounds, so diamonds are drawn only for points
            // inside the visible range.
            List<BearPoint> bearPoints = BearPoints();
            try
            {
                if (bearPoints != null && bearPoints.Count > 0)
                {
                    result = new List<BearPoint>(bearPoints.Count);
                    foreach (BearPoint bearPoint in bearPoints)
                        if (bearPoint != null && bearPoint.X >= xMin && bearPoint.X <= xMax && bearPoint.Y >= yMin && bearPoint.Y <= yMax) result.Add(bearPoint);
                    result.Sort(new BearPointComparerX());
                }
            }
            catch (Exception ex)
            {
                ShowError("BearPointsInVisualRange", ex.Message);
            }
            return result;
        }


        /// <summary>
        /// Gibt einen BearPoint mit dem höchsten Wert zurück
        /// </summary>
        /// <param name="bearPointList">BearPoints</param>
        /// <returns></returns>
        private BearPoint GetTopMostBearPoint(List<BearPoint> bearPointList)
        {
            BearPoint topMostBearPoint = null;
            try
            {
                // The point with the largest Y wins. On ties the earliest in list order stays,
                // because only a strictly greater Y replaces the current choice.
                if (bearPointList == null || bearPointList.Count < 1) return null;
                foreach (BearPoint bearPoint in bearPointList)
                    if (topMostBearPoint == null || bearPoint.Y > topMostBearPoint.Y) topMostBearPoint = bearPoint;
            }
            catch (Exception ex)
            {
                ShowError("GetTopMostBearPoint", ex.Message);
            }
            return topMostBearPoint;
        }


        /// <summary>
        /// Geht in der Historie einen Stand zurück
        /// </summary>
        public void Undo()
        {
            if (CanUndo)
            {
                // Moves to the older state and repaints only the panel; no selection or deletion
                // events are raised for the change.
                historyIndex++;
                RefreshPanel();
            }
        }


        /// <summary>
        /// Geht in der Historie einen Stand vor
        /// </summary>
        public void Redo()
        {
            if (CanRedo)
            {
                // Moves to the newer state, the mirror of Undo.
                historyIndex--;
                RefreshPanel();
            }
        }


        /// <summary>
        /// Speichert die BearPoints zeilenweise als "X; Y" in eine Datei
        /// </summary>
        public void SaveBearPoints(string fileName)
        {
            List<BearPoint> bearPoints = BearPoints();
            // When there are no visible points, nothing is written and an existing file is left
            // unchanged.
            if (bearPoints == null || bearPoints.Count < 1) return;
            try
            {
                using (FileStream stream = new FileStream(fileName, FileMode.Create))
                {
                    using (StreamWriter writer = new StreamWriter(stream))
                    {
                        // X and Y are formatted with the current culture and commas are turned
                        // into dots. For example, 1,5 and -2 become "1.5; -2". FileMode.Create
                        // replaces any existing file.
                        foreach (BearPoint bearPoint in bearPoints) writer.WriteLine(bearPoint.X.ToString().Replace(",", ".") + "; " + bearPoint.Y.ToString().Replace(",", "."));
                    }
                }
            }
            catch (Exception ex)
            {
                ShowError("SaveBearPoints", ex.Message);
            }
        }


        /// <summary>
        /// Prüft, ob an der Mausposition ein BearPoint liegt
        /// </summary>
        private BearPoint BearPointWasHit(int mousePosX, int mousePosY, List<BearPoint> bearPointList)
        {
            // Tests a square of ±hitTolerance pixels around each point's center. Real coordinates
            // are converted to panel pixels, with Y inverted to rows from the top to match mouse
            // coordinates. Example: tolerance 6, center (100, 50), click (105, 44): distances 5
            // and 6 both pass, so the point is hit.
            if (bearPointList == null || bearPointList.Count < 1) return null;
            try
            {
                foreach (BearPoint bearPoint in bearPointList)
                {
                    double distanceX = Math.Abs(RealToDisplayX(bearPoint.X) - mousePosX);
                    double distanceY = Math.Abs(InvertY(RealToDisplayY(bearPoint.Y)) - mousePosY);
                    if (distanceX <= hitTolerance && distanceY <= hitTolerance) return bearPoint;
                }
            }
            catch (Exception ex)
            {
                ShowError("BearPointWasHit", ex.Message);
            }
            return null;
        }


        /// <summary>
        /// Prüft Liste der BearPoints und blendet BearPoints aus, die auf gleicher X-Pixelposition liegen wie fromBP.
        /// </summary>
        /// <param name="bearPointList">Liste von BearPoints</param>
        /// <param name="fromBP">BearPoint</param>
        /// <returns>true, wenn ein BearPoint ausgeblendet wurde</returns>
        private bool HideBearPointsOnSamePixel(List<BearPoint> bearPointList, BearPoint fromBP)
        {
            // Compares each other point with fromBP by truncated pixel column. A point in the same
            // column is set invisible. For a point in a different column, both it and fromBP are
            // set visible, so points hidden by an earlier call reappear once fromBP leaves their
            // column.
            bool tabooBPremoved = false;
            if (bearPointList != null && bearPointList.Count > 0)
            {
                BearPoint prevBP = fromBP;
                for (int i = 0; i < bearPointList.Count; i++)
                {
                    BearPoint nextBP = bearPointList[i];
                    if (nextBP != fromBP && prevBP != null && nextBP != null)
                    {
                        int prevBP_X = (int)RealToDisplayX(prevBP.X);
                        int nextBP_X = (int)RealToDisplayX(nextBP.X);
                        // Example: section 0..10 on a 100 px client width, fromBP at X 3.05 (30.5
                        // px) and another point at 3.0 (30 px). Both truncate to 30, so the other
                        // point is hidden and the method returns true.
                        if (prevBP_X == nextBP_X)
                        {
                            // liegt ein BP auf gleicher X-Pixelposition, wird er unsichtbar gesetzt
                            if (prevBP == fromBP) nextBP.IsVisible = false;
                            else if (nextBP == fromBP) prevBP.IsVisible = false;
                            // Hidden points drop out of BearPoints(), so they are not drawn,
                            // saved, hit-tested or returned by GetBearPoints.
                            tabooBPremoved = true;
                        }
                        else
                        {
                            prevBP.IsVisible = true;
                            nextBP.IsVisible = true;
                        }
                    }
                }
            }
            return tabooBPremoved;
        }


        /// <summary>
        /// Schaltet die Selektion aller BearPoints innerhalb des Rechtecks um
        /// </summary>
        private void ToggleSelectionInRectangle(Rectangle rect)
        {
            // Flips each point whose rounded pixel center lies inside the rectangle, edges
            // included, and raises the matching selection event for each flip. Points outside keep
            // their state; MouseDown has already cleared selections unless the multi-select key
            // was held.
            List<BearPoint> bearPoints = BearPoints();
            if (bearPoints != null)
            {
                foreach (BearPoint bearPoint in bearPoints)
                {
                    int x = (int)Math.Round(RealToDisplayX(bearPoint.X));
                    int y = (int)Math.Round(InvertY(RealToDisplayY(bearPoint.Y)));
                    if (x >= rect.X && x <= rect.Right && y >= rect.Y && y <= rect.Bottom)
                    {
                        if (bearPoint.IsSelected)
                        {
                            bearPoint.IsSelected = false;
                            RaiseBearPointLostSelection(bearPoint);
                        }
                        else
                        {
                            bearPoint.IsSelected = true;
                            RaiseBearPointGetSelection(bearPoint);
                        }
                    }
                }
            }
        }


        /// <summary>
		/// Setzt BearPoint auf selektiert
		/// </summary>
        /// <param name="bearPoint">bearPoint</param>
        private void SelectBearPoint(BearPoint bearPoint)
        {
            // EventBearPointGetSelection is raised even for null, with CurrentBearPoint set to
            // null.
            if (bearPoint != null) bearPoint.IsSelected = true;
            GetSelectedBearPoints();
            RaiseBearPointGetSelection(bearPoint);
        }


        /// <summary>
        /// Setzt BearPoint auf unselektiert
        /// </summary>
        /// <param name="bearPoint">bearPoint</param>
        private void DeselectBearPoint(BearPoint bearPoint)
        {
            // Like SelectBearPoint, this raises its event even for null.
            if (bearPoint != null) bearPoint.IsSelected = false;
            RaiseBearPointLostSelection(bearPoint);
        }


        /// <summary>
		/// Holt alle selektierten BearPoints aus Liste
		/// </summary>
        /// <returns>Array selektierter BearPoints</returns>
        public BearPoint[] GetSelectedBearPoints()
        {
            List<BearPoint> bearPoints = BearPoints();
            List<BearPoint> selectedBearPoints = null;

            // Returns null rather than an empty array when no visible point is selected, and also
            // when there are no points.
            if (bearPoints == null || bearPoints.Count < 1) return null;
            foreach (BearPoint bearPoint in bearPoints)
            {
                if (bearPoint != null && bearPoint.IsSelected)
                {
                    if (selectedBearPoints == null)
                        selectedBearPoints = new List<BearPoint>();
                    selectedBearPoints.Add(bearPoint);
                }
            }
            if (selectedBearPoints != null) return selectedBearPoints.ToArray();

            return null;
        }


        /// <summary>
        /// Selektiert alle BearPoints
        /// </summary>
        public void SelectAllBearPoints()
        {
            // Only points not yet selected are passed to SelectBearPoint, so each of them raises
            // exactly one EventBearPointGetSelection.
            List<BearPoint> bplist = BearPoints();
            if (bplist == null || bplist.Count < 1) return;
            foreach (BearPoint bearPoint in bplist)
                if (bearPoint != null && bearPoint.IsSelected == false) SelectBearPoint(bearPoint);
            RefreshPanel();
        }


        /// <summary>
		/// Deselektiert alle selektierten BearPoints
		/// </summary>
        public void DeselectAllBearPoints()
        {
            // The panel is repainted even when there are no points.
            List<BearPoint> bplist = BearPoints();
            if (bplist != null)
                foreach (BearPoint bearpoint in bplist)
                    if (bearpoint != null && bearpoint.IsSelected) DeselectBearPoint(bearpoint);
            RefreshPanel();
        }


        /// <summary>
		/// Zeichnet den Zeichnungsbereich neu
		/// </summary>
        public void RefreshPanel()
        {
            // Invalidates only the inner panel and leaves frame and labels alone; this.Invalidate
            // in the property setters repaints both.
            drawingPanel.Invalidate();
        }
        #endregion

        #region Ereignisse auslösen
        /// <summary>
        /// Each Raise* helper checks for subscribers first; with none, no event args are created.
        /// </summary>
        private void RaiseBearPointDeleted(BearPoint bearPoint)
        {
            if (EventBearPointDeleted != null) EventBearPointDeleted(this, new BearPointEventArgs(bearPoint));
        }

        private void RaiseBearPointGetSelection(BearPoint bearPoint)
        {
            if (EventBearPointGetSelection != null) EventBearPointGetSelection(this, new BearPointEventArgs(bearPoint));
        }

        private void RaiseBearPointLostSelection(BearPoint bearPoint)
        {
            if (EventBearPointLostSelection != null) EventBearPointLostSelection(this, new BearPointEventArgs(bearPoint));
        }

        private void RaiseMouseClick(BearPoint selectedBearPoint, double pXreal, double pYreal, int pXdisp, int pYdisp)
        {
            if (EventMouseClick != null) EventMouseClick(this, new CanvasMouseClickEventArgs(selectedBearPoint, pXreal, pYreal, pXdisp, pYdisp));
        }

        private void RaiseMouseMove(double pXreal, double pYreal, int pXdisp, int pYdisp, MouseButtons pressedButtons, BearPoint movedBearPoint)
        {
            if (EventMouseMove != null) EventMouseMove(this, new CanvasMouseMoveEventArgs(pXreal, pYreal, pXdisp, pYdisp, pressedButtons, movedBearPoint));
        }

        private void RaiseZoomByDrawedRectangle(Rectangle rectangleUserDrawed, double newXSectionMin, double newXSectionMax, double newYSectionMin, double newYSectionMax)
        {
            if (EventZoomByDrawedRectangle != null) EventZoomByDrawedRectangle(this, new ZoomRectangleEventArgs(rectangleUserDrawed, newXSectionMin, newXSectionMax, newYSectionMin, newYSectionMax));
        }
        #endregion

        #region Berechnung
        /// <summary>
        /// Ermittelt die Schrittweite der Achse so, dass der Abstand in Pixel zwischen dispStepMin und dispStepMax liegt
        /// </summary>
        public StepSize CalculateStepSize(double axisMin, double axisMax, int axisLengthDisplay, int dispStepMin, int dispStepMax)
        {
            // Works on half the axis: pixels per real unit are (length/2)/(range/2), with realStep
            // starting at 1. A step that is too wide is divided by 2, 4, 5, 8 or 10, a step that
            // is too narrow is multiplied, and each factor is tried from the same base. After
            // factor 10, the reached value becomes the new base.
            StepSize result = null;
            try
            {
                // Returns null for an empty or reversed range, unusable pixel limits or a
                // non-positive length. Callers then keep realStep 0, which turns off their grid
                // and label loops.
                if (axisMin >= axisMax || dispStepMin >= dispStepMax || axisLengthDisplay <= 0) return null;
                // Integer division drops an odd pixel. A length of 1 becomes 0, which the check
                // below raises back to 1.
                axisLengthDisplay /= 2;
                double halfRange = (axisMax - axisMin) / 2.0;
                double baseDisplayStep = axisLengthDisplay;
                double displayStep = 0.0;
                double baseRealStep = 1.0;
                double realStep = 1.0;
                int[] factors = new int[] { 2, 4, 5, 8, 10 };
                int index = 0;
                bool reduce = true;

                if (axisLengthDisplay < 1) axisLengthDisplay = 1;
                // baseDisplayStep becomes pixels per one real unit; the guard keeps the division
                // defined.
                if (halfRange != 0.0) baseDisplayStep = axisLengthDisplay / halfRange;
                displayStep = baseDisplayStep;
                // The direction is chosen once: the step grows if one unit is narrower than the
                // lower limit and shrinks otherwise. If the step already lies within the limits,
                // the loop does not run.
                if (displayStep < dispStepMin) reduce = false;

                // Example: axis 0..1 on 400 px with limits 30 and 80 gives 400 px per unit.
                // Dividing by 2 gives 200, by 4 gives 100, by 5 gives exactly 80, which fails the
                // strict check, and by 8 gives 50, so the result is realStep 0.125 at 50 px. Axis
                // 0..1000 on 400 px gives 0.4 px per unit: the first round ends at ×10 (4 px per
                // 10 units), and the second hits ×8 of that, 32 px per 80 units.
                while (displayStep < dispStepMin || displayStep > dispStepMax)
                {
                    double factor = factors[index % factors.Length];
                    if (reduce)
                    {
                        displayStep /= factor;
                        realStep /= factor;
                        // Overshooting the lower limit while shrinking, or the upper limit while
                        // growing, stops the search and returns the current base step.
                        if (displayStep < dispStepMin)
                        {
                            displayStep = baseDisplayStep;
                            realStep = baseRealStep;
                            break;
                        }
                    }
                    else
                    {
                        displayStep *= factor;
                        realStep *= factor;
                        if (displayStep > dispStepMax)
                        {
                            displayStep = baseDisplayStep;
                            realStep = baseRealStep;
                            break;
                        }
                    }

                    // Both limits are strict, so a step lying exactly on a limit moves on to the
                    // next factor.
                    if (displayStep > dispStepMin && displayStep < dispStepMax) break;

                    // nach dem letzten Faktor wird mit dem erreichten Wert weitergerechnet
                    if (index % factors.Length == factors.Length - 1)
                    {
                        baseDisplayStep = displayStep;
                        baseRealStep = realStep;
                    }
                    else
                    {
                        // Resetting here makes the factors alternatives tried from the same base
                        // rather than successive multipliers.
                        displayStep = baseDisplayStep;
                        realStep = baseRealStep;
                    }
                    index++;
                }

                result = new StepSize(realStep, displayStep);
            }
            catch (Exception ex)
            {
                ShowError("Calculating real step size for axis", ex.Message);
            }
            return result;
        }


        /// <summary>
        /// Entfernt Punkte, die auf einer Geraden liegen, und wandelt in Pixelpunkte um
        /// </summary>
        private static Point[] ReducePoints(PointD[] arrPointDDisplay)
        {
            try
            {
                // Keeps a start point and a candidate. The candidate is dropped when it lies
                // within 1e-8 of the straight line from the start to the next point; otherwise it
                // is kept and becomes the new start. Example: (0,0),(1,1),(2,2),(3,5) reduces to
                // (0,0),(2,2),(3,5).
                if (arrPointDDisplay != null && arrPointDDisplay.Length > 2)
                {
                    List<Point> reduced = new List<Point>();
                    reduced.Add(new Point((int)Math.Round(arrPointDDisplay[0].X), (int)Math.Round(arrPointDDisplay[0].Y)));
                    PointD startPoint = arrPointDDisplay[0];
                    PointD candidate = arrPointDDisplay[1];
                    for (int index = 2; index < arrPointDDisplay.Length; index++)
                    {
                        bool onLine = false;
                        PointD nextPoint = arrPointDDisplay[index];
                        // A next point whose X is within 0.001 of the start is never merged, which
                        // avoids dividing by a near-zero X difference. Vertical runs therefore
                        // keep every candidate.
                        if (Math.Abs(startPoint.X - nextPoint.X) > 0.001)
                        {
                            double slope = (nextPoint.Y - startPoint.Y) / (nextPoint.X - startPoint.X);
                            // offset works out to startPoint.Y, so expectedY is the line's value
                            // at the candidate's X.
                            double offset = nextPoint.Y - slope * (nextPoint.X - startPoint.X);
                            double expectedY = slope * (candidate.X - startPoint.X) + offset;
                            if (Math.Abs(candidate.Y - expectedY) < 1e-08)
                            {
                                onLine = true;
                                candidate = nextPoint;
                            }
                        }
                        if (!onLine)
                        {
                            reduced.Add(new Point((int)Math.Round(candidate.X), (int)Math.Round(candidate.Y)));
                            startPoint = candidate;
                            candidate = nextPoint;
                        }
                    }
                    // The last candidate is always kept, so the output ends at the input's last
                    // point.
                    reduced.Add(new Point((int)Math.Round(candidate.X), (int)Math.Round(candidate.Y)));
                    return reduced.ToArray();
                }
            }
            catch (Exception ex)
            {
                ShowError("ReducePoints", ex.Message);
            }

            // Fallback for two or fewer points, or after an exception: every point is rounded to
            // whole pixels. An exception here is ignored, and the points converted up to that
            // moment are returned.
            List<Point> points = null;
            if (arrPointDDisplay != null)
            {
                points = new List<Point>(arrPointDDisplay.Length);
                try
                {
                    foreach (PointD point in arrPointDDisplay) points.Add(new Point((int)Math.Round(point.X), (int)Math.Round(point.Y)));
                }
                catch
                {
                }
            }
            if (points != null) return points.ToArray();
            return null;
        }


        private string CreateNumberExample(double axisMinReal, double axisMaxReal, int axisLengthDisp, int labelDistanceMin, int labelDistanceMax)
        {
            // Gives a zero pattern sized for the axis. Example: range 10 on 400 px with spacing 30
            // to 80 gives 2 integer places and 2 decimals, so "00.00".
            int placesOfTrunc = 1;
            int decimalPlaces = CalcDecimalPlaces(axisMinReal, axisMaxReal, axisLengthDisp, labelDistanceMin, labelDistanceMax, out placesOfTrunc);
            return CreateNumberExample(placesOfTrunc, decimalPlaces);
        }


        /// <summary>
        /// Erzeugt eine Beispielzahl aus Nullen mit der angegebenen Anzahl Stellen
        /// </summary>
        private string CreateNumberExample(int placesOfTrunc, int decimalPlaces)
        {
            string result = "";
            try
            {
                // '0' repeated placesOfTrunc times, then a dot and decimalPlaces zeros when
                // decimals are wanted; 3 and 0 give "000". A negative count makes the string
                // constructor throw, and the empty result is returned.
                string truncPart = new string('0', placesOfTrunc);
                string decimalPart = "";
                if (decimalPlaces > 0)
                {
                    decimalPart = new string('0', decimalPlaces);
                    decimalPart = "." + decimalPart;
                }
                result = truncPart + decimalPart;
            }
            catch (Exception ex)
            {
                ShowError("CreateNumberExample", ex.Message);
            }
            return result;
        }


        private int CalcDecimalPlaces(double axisMinReal, double axisMaxReal, int axisLengthDisp, int labelDistanceMin, int labelDistanceMax)
        {
            // Overload that drops the integer-place count.
            int placesOfTrunc = 0;
            return CalcDecimalPlaces(axisMinReal, axisMaxReal, axisLengthDisp, labelDistanceMin, labelDistanceMax, out placesOfTrunc);
        }


        /// <summary>
        /// Ermittelt die Anzahl der Nachkommastellen für die Achsenbeschriftung
        /// </summary>
        private int CalcDecimalPlaces(double axisMinReal, double axisMaxReal, int axisLengthDisp, int labelDistanceMin, int labelDistanceMax, out int placesOfTrunc)
        {
            int decimalPlaces = 0;
            placesOfTrunc = 1;
            try
            {
                // Estimates the smallest and largest label step from how many labels fit. It takes
                // the larger natural logarithm of the two, drops the log's fraction and sign, adds
                // 2 and clamps the result to 0..15. Example: range 10 on 400 px with spacing 30 to
                // 80 allows 13 to 5 labels, so steps 0.77 and 2, logs -0.26 and 0.69, giving 0 + 2
                // = 2 decimals. Range 0.01 gives a larger log of -6.2, so 8 decimals.
                double range = axisMaxReal - axisMinReal;
                // Zero spacings are replaced by 1 so the divisions below stay defined.
                if (labelDistanceMin == 0) labelDistanceMin = 1;
                if (labelDistanceMax == 0) labelDistanceMax = 1;
                int maxLabelCount = axisLengthDisp / labelDistanceMin;
                int minLabelCount = axisLengthDisp / labelDistanceMax;
                double minStep = range / maxLabelCount;
                double maxStep = range / minLabelCount;
                // Counts the characters of the truncated range as the current culture formats it;
                // range 1234.5 gives "1234", so 4.
                placesOfTrunc = Math.Truncate(range).ToString().Length;
                double logMinStep = Math.Log(minStep);
                double logMaxStep = Math.Log(maxStep);
                double logStep = Math.Max(logMinStep, logMaxStep);
                logStep = Math.Abs(Math.Truncate(logStep));
                decimalPlaces = (int)logStep + 2;
                decimalPlaces = Math.Max(0, Math.Min(15, decimalPlaces));
            }
            catch (Exception ex)
            {
                ShowError("CalcDecimalPlaces", ex.Message);
            }
            return decimalPlaces;
        }
        #endregion

        #region Zeichnen
        /// <summary>
        /// Zeichnet den Zeichnungsbereich über eine Bitmap
        /// </summary>
        private void Panel_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // The host gets the chance to update its points through RefreshBearPoints before
                // anything is read.
                if (RefreshBearPoints != null) RefreshBearPoints();
                drawingPanel.BackColor = PanelBackColor;
                Graphics g = e.Graphics;
                Rectangle clip = e.ClipRectangle;
                // The bitmap is sized to the clip rectangle and drawn at the panel origin. If
                // GetBitmap fails it returns null and nothing is drawn; if there is nothing to
                // plot it returns the previous bitmap, which is drawn again.
                panelBitmap = GetBitmap(clip.Width, clip.Height, sectionMinX, sectionMaxX, sectionMinY, sectionMaxY);
                if (panelBitmap != null) g.DrawImage(panelBitmap, 0, 0);
            }
            catch (Exception ex)
            {
                ShowError("Panel_Paint", ex.Message);
            }
        }


        /// <summary>
        /// Zeichnet Gitter, Verlauf, BearPoints und das aufgezogene Rechteck in eine Bitmap
        /// </summary>
        private Bitmap GetBitmap(int bmpWidth, int bmpHeight, double xMin, double xMax, double yMin, double yMax)
        {
            // Draws the layers in a fixed order so later ones cover earlier ones: background, X
            // and Y grid lines, the curve in three pieces, the point diamonds, then the drag
            // rectangle. Along the way it records grid positions in gridValuesX/Y for snapping and
            // refreshes userRectangle for MouseUp.
            try
            {
                // Without GetYValue, or with an empty section, the previous bitmap comes back
                // unchanged.
                if (GetYValue == null || xMin >= xMax || yMin >= yMax) return panelBitmap;
                if (panelBitmap == null || panelBitmap.Width != bmpWidth || panelBitmap.Height != bmpHeight) panelBitmap = new Bitmap(bmpWidth, bmpHeight);
                // One curve sample per bitmap column; the count only presizes the lists.
                int pointCount = bmpWidth;

                using (Graphics g = Graphics.FromImage(panelBitmap))
                {
                    // Uses the brush of the enabled or disabled background pen, so a disabled
                    // panel shows backgroundDisabledColor.
                    g.FillRectangle(drawingPanel.Enabled ? backgroundEnabledPen.Brush : backgroundDisabledPen.Brush, 0, 0, drawingPanel.Width, drawingPanel.Height);

                    double startValue = 0.0;
                    double startPos = 0.0;
                    double pos = 0.0;
                    double value = 0.0;
                    double realStep = 0.0;
                    double displayStep = 0.0;
                    StepSize stepSize = null;
                    // Sized from the panel's outer size. Pixel indexes outside the arrays are
                    // skipped by the bound checks below.
                    gridValuesX = new double[drawingPanel.Width];
                    gridValuesY = new double[drawingPanel.Height];
                    int pixelX = 0;
                    int pixelY = 0;

                    // ################# Gitterlinien X-Achse
                    stepSize = CalculateStepSize(SectionMinX, SectionMaxX, drawingPanel.ClientSize.Width, labelDistanceMinX, labelDistanceMaxX);
                    if (stepSize != null)
                    {
                        realStep = stepSize.RealStep;
                        displayStep = stepSize.DisplayStep;
                    }
                    // Starts at 0 when the section spans it, so a grid line always sits on 0;
                    // otherwise at the next step above sectionMinX. Example: min 1.3, step 0.5:
                    // 1.3 % 0.5 = 0.3, so the start is 1.5. When min is an exact multiple, the
                    // start is one step above it, and the leftward loop still draws the line at
                    // min.
                    startValue = sectionMinX < 0.0 && sectionMaxX > 0.0 ? 0.0 : sectionMinX + (realStep - sectionMinX % realStep);
                    startPos = RealToDisplayX(startValue);
                    pos = startPos;
                    value = startValue;
                    // The first loop walks right from the start and the second walks left from one
                    // step below it, so lines cover the whole section wherever the start falls.
                    while (gridXVisible && realStep > 0.0 && value <= sectionMaxX)
                    {
                        g.DrawLine(gridPen, (int)Math.Round(pos), drawingPanel.ClientSize.Height, (int)Math.Round(pos), 0);
                        pixelX = (int)Math.Round(pos);
                        // 0.0 in the array means "no line", so a line at real 0 is stored as
                        // double.MinValue.
                        if (gridValuesX.Length > pixelX && pixelX >= 0) gridValuesX[pixelX] = value != 0.0 ? value : double.MinValue;
                        pos += displayStep;
                        value += realStep;
                    }
                    value = startValue - realStep;
                    pos = startPos - displayStep;
                    while (gridXVisible && realStep > 0.0 && value >= sectionMinX)
                    {
                        g.DrawLine(gridPen, (int)Math.Round(pos), drawingPanel.ClientSize.Height, (int)Math.Round(pos), 0);
                        pixelX = (int)Math.Round(pos);
                        if (gridValuesX.Length > pixelX && pixelX >= 0) gridValuesX[pixelX] = value != 0.0 ? value : double.MinValue;
                        pos -= displayStep;
                        value -= realStep;
                    }

                    // ################# Gitterlinien Y-Achse
                    stepSize = CalculateStepSize(SectionMinY, SectionMaxY, drawingPanel.ClientSize.Height, labelDistanceMinY, labelDistanceMaxY);
                    // Reset so that a null Y step does not reuse the X values still held in these
                    // variables.
                    realStep = 0.0;
                    displayStep = 0.0;
                    if (stepSize != null)
                    {
                        realStep = stepSize.RealStep;
                        displayStep = stepSize.DisplayStep;
                    }
                    startValue = sectionMinY < 0.0 && sectionMaxY > 0.0 ? 0.0 : sectionMinY + (realStep - sectionMinY % realStep);
                    startPos = RealToDisplayY(startValue);
                    pos = startPos;
                    value = startValue;
                    // pos counts pixels up from the bottom, and each line is drawn at row
                    // ClientSize.Height - pos. This loop walks down in value from the start, the
                    // next walks up from one step above it, and the row index matches e.Y for
                    // snapping.
                    while (gridYVisible && realStep > 0.0 && value >= sectionMinY)
                    {
                        g.DrawLine(gridPen, 0, (int)Math.Round(drawingPanel.ClientSize.Height - pos), drawingPanel.ClientSize.Width, (int)Math.Round(drawingPanel.ClientSize.Height - pos));
                        pixelY = (int)Math.Round(drawingPanel.ClientSize.Height - pos);
                        if (gridValuesY.Length > pixelY && pixelY >= 0) gridValuesY[pixelY] = value != 0.0 ? value : double.MinValue;
                        pos -= displayStep;
                        value -= realStep;
                    }
                    pos = startPos + displayStep;
                    value = startValue + realStep;
                    while (gridYVisible && realStep > 0.0 && value <= sectionMaxY)
                    {
                        g.DrawLine(gridPen, 0, (int)Math.Round(drawingPanel.ClientSize.Height - pos), drawingPanel.ClientRectangle.Width, (int)Math.Round(drawingPanel.ClientSize.Height - pos));
                        pixelY = (int)Math.Round(drawingPanel.ClientSize.Height - pos);
                        if (gridValuesY.Length > pixelY && pixelY >= 0) gridValuesY[pixelY] = value != 0.0 ? value : double.MinValue;
                        pos += displayStep;
                        value += realStep;
                    }

                    // ################# Verlauf berechnen
                    List<BearPoint> bearPoints = BearPoints();
                    // Both lists are recreated or cleared here, so nothing from the previous paint
                    // remains.
                    if (curvePoints == null || curvePoints.Count != pointCount) curvePoints = new List<PointD>(pointCount); else curvePoints.Clear();
                    int bearPointCount = 0;
                    if (bearPoints != null) bearPointCount = bearPoints.Count;
                    if (curveValues == null || curveValues.Count != pointCount + bearPointCount) curveValues = new List<RealDisplayValue>(pointCount + bearPointCount); else curveValues.Clear();

                    // Für jedes Pixel den Realwert ermitteln
                    for (double displayX = 0.0; displayX < drawingPanel.ClientRectangle.Width; displayX++)
                        curveValues.Add(new RealDisplayValue(DisplayToRealX(displayX), displayX));
                    // Adding each point's exact display X as an extra sample makes the curve get
                    // evaluated at the point itself, even between whole pixel columns.
                    if (bearPoints != null)
                    {
                        foreach (BearPoint bearPoint in bearPoints) curveValues.Add(new RealDisplayValue(bearPoint.X, RealToDisplayX(bearPoint.X)));
                    }
                    // Sorting by display X interleaves column samples and point samples, so
                    // DrawLines runs left to right.
                    curveValues.Sort(new DisplayValueComparer());

                    foreach (RealDisplayValue curveValue in curveValues)
                    {
                        bool isValid = false;
                        // Samples with an invalid Y are skipped, so a gap in validity is bridged
                        // by a straight segment between its neighbours rather than left open.
                        double yReal = GetYValue(curveValue.Real, out isValid);
                        if (isValid)
                        {
                            double xDisplay = curveValue.Display;
                            double yDisplay = RealToDisplayY(yReal);
                            yDisplay = InvertY(yDisplay);
                            // Clamping to ±1e6 keeps values well inside the int range used when
                            // ReducePoints rounds them.
                            if (xDisplay < -1e+06) xDisplay = -1e+06; else if (xDisplay > 1e+06) xDisplay = 1e+06;
                            if (yDisplay < -1e+06) yDisplay = -1e+06; else if (yDisplay > 1e+06) yDisplay = 1e+06;
                            curvePoints.Add(new PointD(xDisplay, yDisplay));
                        }
                    }

                    // ################# Verlauf zeichnen - vor, zwischen und nach den BearPoints
                    if (curvePoints != null && curvePoints.Count > 1)
                    {
                        // Without points, the whole curve uses CurvePen: firstIndex is 0 and
                        // lastIndex is Count-1.
                        int firstIndex = 0;
                        int lastIndex = curvePoints.Count - 1;
                        if (bearPoints != null && bearPoints.Count > 0)
                        {
                            double firstBearPointX = RealToDisplayX(bearPoints[0].X);
                            double lastBearPointX = RealToDisplayX(bearPoints[bearPoints.Count - 1].X);
                            firstIndex = 0;
                            lastIndex = 0;
                            // firstIndex ends at the first sample right of the first point (or at
                            // the last sample if none is), and lastIndex at the last sample at or
                            // left of the last point (or at 0). The pieces share the samples at
                            // these indexes, so they join.
                            for (int index = 0; index < curvePoints.Count; index++)
                            {
                                firstIndex = index;
                                if (curvePoints[index].X > firstBearPointX) break;
                            }
                            for (int index = curvePoints.Count - 1; index >= 0; index--)
                            {
                                lastIndex = index;
                                if (curvePoints[index].X <= lastBearPointX) break;
                            }
                        }

                        if (firstIndex > 0)
                        {
                            // The length firstIndex+1 includes the joining sample.
                            if (curvePointsBefore == null || curvePointsBefore.Length != firstIndex + 1) curvePointsBefore = new PointD[firstIndex + 1];
                            curvePoints.CopyTo(0, curvePointsBefore, 0, curvePointsBefore.Length);
                            // Each piece is drawn only with at least two points, the minimum
                            // DrawLines accepts.
                            if (curvePointsBefore.Length > 1)
                            {
                                Point[] points = ReducePoints(curvePointsBefore);
                                if (points != null && maxCurvePen != null) g.DrawLines(maxCurvePen, points);
                            }
                        }
                        if (lastIndex - firstIndex > 0)
                        {
                            if (curvePointsBetween == null || curvePointsBetween.Length != lastIndex - firstIndex + 1) curvePointsBetween = new PointD[lastIndex - firstIndex + 1];
                            curvePoints.CopyTo(firstIndex, curvePointsBetween, 0, curvePointsBetween.Length);
                            if (curvePointsBetween.Length > 1)
                            {
                                Point[] points = ReducePoints(curvePointsBetween);
                                if (points != null && curvePen != null) g.DrawLines(curvePen, points);
                            }
                        }
                        // The after piece needs at least two samples from lastIndex to the end.
                        if (curvePoints.Count - lastIndex > 1)
                        {
                            if (curvePointsAfter == null || curvePointsAfter.Length != curvePoints.Count - lastIndex) curvePointsAfter = new PointD[curvePoints.Count - lastIndex];
                            curvePoints.CopyTo(lastIndex, curvePointsAfter, 0, curvePointsAfter.Length);
                            if (curvePointsAfter.Length > 1)
                            {
                                Point[] points = ReducePoints(curvePointsAfter);
                                if (points != null && minCurvePen != null) g.DrawLines(minCurvePen, points);
                            }
                        }
                    }

                    // ################# BearPoints als Raute zeichnen
                    List<BearPoint> visibleBearPoints = BearPointsInVisualRange(sectionMinX, sectionMaxX, sectionMinY, sectionMaxY);
                    if (visibleBearPoints != null && visibleBearPoints.Count > 0)
                    {
                        foreach (BearPoint bearPoint in visibleBearPoints)
                            if (bearPoint != null && bearPoint.IsVisible)
                            {
                                Point[] diamond = new Point[5];
                                // The diamond has five corners, the last repeating the first.
                                // Outline and fill choose the selected style first, then fixed,
                                // then normal.
                                int size = bearPoint.IsSelected ? BearPointSelectedSize : BearPointSize;
                                double centerX = RealToDisplayX(bearPoint.X);
                                double centerY = InvertY(RealToDisplayY(bearPoint.Y));
                                diamond[0] = new Point((int)Math.Round(centerX - size), (int)Math.Round(centerY));
                                diamond[1] = new Point((int)Math.Round(centerX), (int)Math.Round(centerY - size));
                                diamond[2] = new Point((int)Math.Round(centerX + size), (int)Math.Round(centerY));
                                diamond[3] = new Point((int)Math.Round(centerX), (int)Math.Round(centerY + size));
                                diamond[4] = new Point((int)Math.Round(centerX - size), (int)Math.Round(centerY));
                                g.DrawPolygon(bearPoint.IsSelected ? bearPointSelectedPen : bearPoint.IsFixed ? bearPointFixedPen : bearPointPen, diamond);
                                g.FillPolygon(bearPoint.IsSelected ? BearPointSelectedBrush : bearPoint.IsFixed ? BearPointFixedBrush : BearPointBrush, diamond);
                            }
                    }

                    // ################# vom User aufgezogenes Rechteck
                    if (rectangleStart != Point.Empty && rectangleEnd != Point.Empty)
                    {
                        // Normalizing keeps width and height positive when the drag goes up or
                        // left. The result is stored in userRectangle for MouseUp.
                        int left = Math.Min(rectangleStart.X, rectangleEnd.X);
                        int right = Math.Max(rectangleStart.X, rectangleEnd.X);
                        int top = Math.Min(rectangleStart.Y, rectangleEnd.Y);
                        int bottom = Math.Max(rectangleStart.Y, rectangleEnd.Y);
                        userRectangle = new Rectangle(left, top, right - left, bottom - top);
                        g.DrawRectangle(rectanglePen, userRectangle);
                        // Only a selection rectangle is filled; a zoom rectangle shows just its
                        // outline.
                        if (!ZoomByRectangle && rectangleBrush != null) g.FillRectangle(rectangleBrush, userRectangle);
                    }
                    return panelBitmap;
                }
            }
            catch (Exception ex)
            {
                ShowError("GetBitmap", ex.Message);
            }
            return null;
        }


        /// <summary>
        /// Zeichnet einen um rotation Grad gedrehten Text zentriert in den angegebenen Bereich
        /// </summary>
        public void DrawText(Graphics g, string text, Font font, Brush brush, StringFormat format, float width, float height, float rotation)
        {
            // Saves the graphics state and replaces the transform with a rotation about the box
            // center (width/2, height/2). It draws the text centered there and restores the state,
            // so later drawing is unrotated. Canvas_Paint passes -90 degrees for the Y legend, so
            // the text reads from bottom to top.
            System.Drawing.Drawing2D.GraphicsState state = null;
            if (g != null) state = g.Save();
            try
            {
                float centerX = width / 2;
                float centerY = height / 2;
                System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix();
                matrix.RotateAt(rotation, new PointF(centerX, centerY), System.Drawing.Drawing2D.MatrixOrder.Append);
                g.Transform = matrix;
                SizeF textSize = g.MeasureString(text, font);
                g.DrawString(text, font, brush, width / 2 - textSize.Width / 2, height / 2 - textSize.Height / 2, format);
            }
            catch (Exception ex)
            {
                ShowError("DrawText", ex.Message);
            }
            if (g != null) g.Restore(state);
        }


        /// <summary>
        /// Zeichnet den Rahmen, die Legenden und die Achsenbeschriftung um den Zeichnungsbereich
        /// </summary>
        private void Canvas_Paint(object sender, PaintEventArgs e)
        {
            // Draws the frame and, when a plot is possible, the legends and axis labels. Labels
            // use the same step and start logic as the panel grid, so they line up with the grid
            // lines. Invalidating the panel at the end means each repaint of this control also
            // redraws the plot.
            try
            {
                Graphics g = e.Graphics;

                // ################# Rahmen um Zeichnungsfenster
                if (borderVisible && borderWidth > 0)
                {
                    // The outline is pushed out by half the pen width so that it lies around the
                    // panel. The closing point ends one more half-width to the left than the
                    // start. Example: width 2 gives an offset of 1.
                    int halfWidth = borderWidth / 2;
                    Point[] borderPoints = new Point[5];
                    borderPoints[0] = new Point(drawingPanel.Left - halfWidth, drawingPanel.Top - halfWidth);
                    borderPoints[1] = new Point(drawingPanel.Left - halfWidth, drawingPanel.Bottom + halfWidth);
                    borderPoints[2] = new Point(drawingPanel.Right + halfWidth, drawingPanel.Bottom + halfWidth);
                    borderPoints[3] = new Point(drawingPanel.Right + halfWidth, drawingPanel.Top - halfWidth);
                    borderPoints[4] = new Point(drawingPanel.Left - halfWidth - halfWidth, drawingPanel.Top - halfWidth);
                    g.DrawLines(borderPen, borderPoints);
                }

                // Without a data source, or with an empty section, only the frame is drawn.
                if (GetYValue == null || SectionMinX >= SectionMaxX || SectionMinY >= SectionMaxY) return;

                // ################# Legende X-Achse - Text am unteren Rand des Zeichnungsfensters
                SizeF textSize = SizeF.Empty;
                float textX = 0.0F;
                float textY = 0.0F;
                StringFormat format = null;
                if (XLegendText != null)
                {
                    textSize = g.MeasureString(XLegendText, xLegendFont);
                    textX = drawingPanel.Left + drawingPanel.Width / 2 - textSize.Width / 2;
                    // The legend is centered under the panel; its top sits at the control height
                    // minus its measured height, plus 4 pixels.
                    textY = this.Height - textSize.Height + 4;
                    format = new StringFormat();
                    format.FormatFlags = StringFormatFlags.NoWrap;
                    g.DrawString(XLegendText, xLegendFont, textPen.Brush, textX, textY, format);
                }


                // ################# Legende Y-Achse - gedrehter Text am linken Rand
                SizeF yLegendSize;
                if (YLegendText != null)
                {
                    yLegendSize = g.MeasureString(YLegendText, yLegendFont);
                    // The rotation box is the legend's line height plus 10 px wide and as tall as
                    // the panel, measured from this control's top-left corner.
                    DrawText(g, YLegendText, yLegendFont, textPen.Brush, System.Drawing.StringFormat.GenericDefault, yLegendSize.Height + 10, drawingPanel.Height, -90);
                }


                // ################# Beschriftung X-Achse #################

                // Realwert der ersten Beschriftung
                double startValue = 0.0;

                // Pixelposition der ersten Beschriftung
                double startPos = 0.0;

                // aktuelle Pixelposition
                double pos = 0.0;

                // aktueller Realwert
                double value = 0.0;

                // Schrittweite Realwert
                double realStep = 0.0;

                // Schrittweite in Pixel
                double displayStep = 0.0;

                // Position der Beschriftung
                double labelX = 0.0;
                double labelY = 0.0;

                // Wert zur Ermittlung der längsten Beschriftung
                double testValue = 0.0;

                // Stellen vor dem Komma
                int placesOfTrunc = 0;

                // Nachkommastellen
                int decimalPlaces = 0;

                StepSize stepSize = null;

                SizeF labelSize = SizeF.Empty;

                string longestLabel = null;
                string label = null;

                placesOfTrunc = 1;
                // decimalPlaces sets how each X label is rounded.
                decimalPlaces = CalcDecimalPlaces(SectionMinX, SectionMaxX, drawingPanel.ClientSize.Width, labelDistanceMinX, labelDistanceMaxX, out placesOfTrunc);


                // Schrittweite auf X-Achse
                stepSize = CalculateStepSize(SectionMinX, SectionMaxX, drawingPanel.ClientSize.Width, labelDistanceMinX, labelDistanceMaxX);

                if (stepSize != null)
                {
                    realStep = stepSize.RealStep;
                    displayStep = stepSize.DisplayStep;

                    // längste Beschriftung ermitteln
                    for (testValue = sectionMinX; realStep > 0.0 && testValue <= sectionMaxX; testValue += realStep)
                    {
                        // Each value from sectionMinX onward is measured to find the longest
                        // label. This uses current-culture formatting, while the drawn labels use
                        // EnglishNumberFormat.
                        label = System.Math.Round(testValue, decimalPlaces).ToString();
                        if (label != null)
                            if (longestLabel == null || longestLabel.Length < label.Length) longestLabel = label;
                    }

                    // Passt die Beschriftung nicht zwischen zwei Linien, wird die Schrittweite verdoppelt
                    labelSize = g.MeasureString(longestLabel, axisLabelFont);
                    // If the longest label is wider than one grid step, labels use twice the step
                    // and land on every second grid line. Example: a 40 px step and a 46 px label
                    // give labels every 80 px.
                    if (labelSize.Width > stepSize.DisplayStep)
                    {
                        displayStep *= 2;
                        realStep *= 2;
                    }
                }

                // Liegt die 0 im Bereich, wird dort begonnen
                startValue = sectionMinX < 0.0 && sectionMaxX > 0.0 ? 0.0 : sectionMinX + (realStep - (sectionMinX % realStep));
                startPos = RealToDisplayX(startValue);
                pos = startPos;
                value = startValue;
                labelX = 0.0;
                labelY = 0.0;
                // One pixel of space between the frame and the X labels.
                int labelOffset = 1;

                ////  Beschriftung nach rechts
                while (realStep > 0.0 && value <= sectionMaxX)
                {
                    string text = System.Math.Round(value, decimalPlaces).ToString(EnglishNumberFormat);
                    SizeF size = g.MeasureString(text, axisLabelFont);

                    // Breite des Panel-Rahmens
                    double borderDiff = drawingPanel.Width - drawingPanel.ClientSize.Width;

                    // Centers the label on its grid line: panel left plus half the panel border,
                    // plus pos, minus half the text width. labelY puts it below the panel and its
                    // frame.
                    labelX = drawingPanel.Left + borderDiff / 2 + pos - size.Width / 2;
                    labelY = drawingPanel.Bottom + borderWidth + labelOffset;
                    if (labelsXVisible) g.DrawString(text, axisLabelFont, textPen.Brush, (int)System.Math.Round(labelX), (int)System.Math.Round(labelY));

                    pos += displayStep;
                    value += realStep;
                }
                value = startValue - realStep;
                pos = startPos - displayStep;

                ////  Beschriftung nach links
                while (realStep > 0.0 && value >= sectionMinX)
                {
                    string text = System.Math.Round(value, decimalPlaces).ToString(EnglishNumberFormat);
                    SizeF size = g.MeasureString(text, axisLabelFont);

                    labelX = drawingPanel.Left + pos - size.Width / 2;
                    labelY = drawingPanel.Bottom + borderWidth + labelOffset;
                    if (labelsXVisible) g.DrawString(text, axisLabelFont, textPen.Brush, (int)System.Math.Round(labelX), (int)System.Math.Round(labelY));
                    pos -= displayStep;
                    value -= realStep;
                }


                // ################# Beschriftung Y-Achse #################

                placesOfTrunc = 1;
                decimalPlaces = CalcDecimalPlaces(SectionMinY, SectionMaxY, drawingPanel.ClientSize.Height, labelDistanceMinY, labelDistanceMaxY, out placesOfTrunc);


                // Schrittweite auf Y-Achse
                stepSize = CalculateStepSize(SectionMinY, SectionMaxY, drawingPanel.ClientSize.Height, labelDistanceMinY, labelDistanceMaxY);
                if (stepSize != null)
                {
                    realStep = stepSize.RealStep;
                    displayStep = stepSize.DisplayStep;

                    // For Y, only the rounded step itself is measured, and the comparison uses
                    // text height because these labels stack vertically.
                    longestLabel = System.Math.Round(realStep, decimalPlaces).ToString();
                    labelSize = g.MeasureString(longestLabel, axisLabelFont);

                    // Passt die Beschriftung nicht zwischen zwei Linien, wird die Schrittweite verdoppelt
                    if (labelSize.Height > stepSize.DisplayStep)
                    {
                        displayStep *= 2;
                        realStep *= 2;
                    }
                }

                // Liegt die 0 im Bereich, wird dort begonnen
                startValue = sectionMinY < 0.0 && sectionMaxY > 0.0 ? 0.0 : sectionMinY + (realStep - (sectionMinY % realStep));
                startPos = RealToDisplayY(startValue);
                pos = startPos;
                value = startValue;

                labelX = 0.0;
                labelY = 0.0;


                ////  Beschriftung nach unten
                while (realStep > 0.0 && value >= sectionMinY)
                {
                    string text = System.Math.Round(value, decimalPlaces).ToString(EnglishNumberFormat);
                    SizeF size = g.MeasureString(text, axisLabelFont);

                    labelX = drawingPanel.Left - borderWidth - size.Width;
                    // pos counts up from the panel bottom, so the label is centered vertically on
                    // its line at Bottom - pos. labelX right-aligns it against the frame.
                    labelY = drawingPanel.Bottom - pos - size.Height / 2;
                    if (labelsYVisible) g.DrawString(text, axisLabelFont, textPen.Brush, (int)System.Math.Round(labelX), (int)System.Math.Round(labelY));
                    pos -= displayStep;
                    value -= realStep;
                }
                pos = startPos + displayStep;
                value = startValue + realStep;

                ////  Beschriftung nach oben
                while (realStep > 0.0 && value <= sectionMaxY)
                {
                    string text = System.Math.Round(value, decimalPlaces).ToString(EnglishNumberFormat);
                    SizeF size = g.MeasureString(text, axisLabelFont);

                    labelX = drawingPanel.Left - borderWidth - size.Width;
                    labelY = drawingPanel.Bottom - pos - size.Height / 2;
                    if (labelsYVisible) g.DrawString(text, axisLabelFont, textPen.Brush, (int)System.Math.Round(labelX), (int)System.Math.Round(labelY));
                    pos += displayStep;
                    value += realStep;
                }

                // ################# Zeichnungsbereich neu zeichnen
                drawingPanel.Invalidate();
            }
            catch (Exception ex)
            {
                ShowError("Canvas_Paint", ex.Message);
            }
        }
        #endregion

        #region Maus + Tastatur
        /// <summary>
        /// Maus gedrückt: BearPoint treffen und selektieren oder Rechteck beginnen
        /// </summary>
        private void Panel_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Focus goes to the panel so that PreviewKeyDown receives Delete, Escape and
                // Ctrl+A. Only the left button goes further.
                drawingPanel.Focus();
                if (e.Button != MouseButtons.Left) return;
                movingBearPoint = BearPointWasHit(e.X, e.Y, BearPoints());
                // Without the multi-select key, every selection is cleared first, so the toggle
                // below then selects the hit point. With the key held, a hit toggles that point
                // alone.
                if (!IsKeyPressed(multiSelectKey)) DeselectAllBearPoints();
                if (movingBearPoint != null)
                {
                    // The time starts the drag delay, and OriginalX/OriginalY are what Escape
                    // restores.
                    mouseDownTime = DateTime.Now;
                    movingBearPoint.OriginalX = movingBearPoint.X;
                    movingBearPoint.OriginalY = movingBearPoint.Y;
                    if (!movingBearPoint.IsSelected) SelectBearPoint(movingBearPoint);
                    else DeselectBearPoint(movingBearPoint);
                }
                else rectangleStart = new Point(e.X, e.Y);
                // The reported real Y is flipped to count from the panel bottom. The event fires
                // for a hit and for a miss alike, with null as the point on a miss.
                RaiseMouseClick(movingBearPoint, DisplayToRealX(e.X), DisplayToRealY(InvertY(e.Y)), e.X, e.Y);
                drawingPanel.Invalidate();
            }
            catch (Exception ex)
            {
                ShowError("MouseDown", ex.Message);
                // On failure, the hit point is deselected and the drag is dropped.
                if (movingBearPoint != null) DeselectBearPoint(movingBearPoint);
                movingBearPoint = null;
            }
        }


        /// <summary>
        /// Maus bewegt: BearPoint verschieben oder Rechteck aufziehen
        /// </summary>
        private void Panel_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                drawingPanel.Focus();
                // Moving starts only after DragDelaySeconds. Until then, mouse moves over a held
                // point change nothing.
                if (movingBearPoint != null && DateTime.Now.Subtract(mouseDownTime).TotalSeconds >= DragDelaySeconds)
                {
                    // The snapshot is taken once per drag and cleared on MouseUp or cancel.
                    if (dragBearPoints == null) dragBearPoints = BearPoints();

                    // Positions outside the client area are clamped to its edges. e.Y above the
                    // top maps to sectionMaxY and below the bottom to sectionMinY.
                    if (e.X > PanelClientWidth) movingBearPoint.X = DisplayToRealX(PanelClientWidth);
                    else if (e.X < 0) movingBearPoint.X = DisplayToRealX(0.0);
                    else movingBearPoint.X = DisplayToRealX(e.X);

                    if (e.Y < 0) movingBearPoint.Y = DisplayToRealY(InvertY(0.0));
                    else if (e.Y > PanelClientHeight) movingBearPoint.Y = DisplayToRealY(0.0);
                    else movingBearPoint.Y = DisplayToRealY(InvertY(e.Y));

                    // In der Nähe einer Gitterlinie auf deren Wert einrasten
                    if (gridValuesX != null)
                    {
                        // Scans from the left; the first grid entry found wins. With lines at
                        // columns 97 and 103 and the cursor at 100, X snaps to the line at 97.
                        // Rows are scanned the same way from the top. The search is centered on
                        // the raw cursor even when the position was clamped.
                        for (int x = e.X - SnapRange; x <= e.X + SnapRange; x++)
                            if (x >= 0 && x < gridValuesX.Length && gridValuesX[x] != 0.0)
                            {
                                movingBearPoint.X = gridValuesX[x] != double.MinValue ? gridValuesX[x] : 0.0;
                                break;
                            }
                    }
                    if (gridValuesY != null)
                    {
                        for (int y = e.Y - SnapRange; y <= e.Y + SnapRange; y++)
                            if (y >= 0 && y < gridValuesY.Length && gridValuesY[y] != 0.0)
                            {
                                movingBearPoint.Y = gridValuesY[y] != double.MinValue ? gridValuesY[y] : 0.0;
                                break;
                            }
                    }
                    // Points in the dragged point's pixel column are hidden within the snapshot,
                    // and others are shown again. The drag changes the point object in place and
                    // adds no history entry.
                    HideBearPointsOnSamePixel(dragBearPoints, movingBearPoint);
                    RefreshPanel();
                }
                else if (rectangleStart != Point.Empty)
                {
                    int distanceX = Math.Abs(e.X - rectangleStart.X);
                    int distanceY = Math.Abs(e.Y - rectangleStart.Y);
                    // The rectangle starts only after the drag reaches rectangleMinWidth and
                    // rectangleMinHeight, and afterwards follows the mouse even if it shrinks.
                    // Example with 4: a 100 px horizontal drag with 2 px vertical movement never
                    // becomes a rectangle, and MouseUp then adds a point.
                    if (rectangleEnd != Point.Empty || distanceX >= rectangleMinWidth && distanceY >= rectangleMinHeight) rectangleEnd = new Point(e.X, e.Y);
                    RefreshPanel();
                }
                // Raised on every move, with movingBearPoint null when no point is held.
                RaiseMouseMove(DisplayToRealX(e.X), DisplayToRealY(InvertY(e.Y)), e.X, e.Y, e.Button, movingBearPoint);
            }
            catch (Exception ex)
            {
                ShowError("Panel_MouseMove", ex.Message);
            }
        }


        /// <summary>
        /// Maus losgelassen: BearPoint hinzufügen, Rechteck auswerten oder Vorgang abschließen
        /// </summary>
        private void Panel_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // After Escape or a right-button release, only the drag snapshot and the rectangle
                // start are cleared; nothing is added, zoomed or selected.
                if (cancelMouseAction || e.Button == MouseButtons.Right)
                {
                    cancelMouseAction = false;
                    dragBearPoints = null;
                    rectangleStart = Point.Empty;
                    return;
                }
                // A release with no point held and no rectangle is a click. Inside the client
                // area, edges included, it adds a point at that spot through AddBearPoint, which
                // selects it and pushes a history entry.
                if (movingBearPoint == null)
                {
                    if (rectangleEnd == Point.Empty)
                    {
                        bool insideX = e.X >= 0 && !(e.X > drawingPanel.ClientSize.Width);
                        bool insideY = e.Y >= 0 && !(e.Y > drawingPanel.ClientSize.Height);
                        if (insideX && insideY)
                        {
                            double x = DisplayToRealX(e.X);
                            double y = InvertY(e.Y);
                            y = DisplayToRealY(y);
                            BearPoint newBearPoint = new BearPoint(x, y);
                            AddBearPoint(newBearPoint);
                        }
                    }
                }
                else if (movingBearPoint.IsSelected) SelectBearPoint(movingBearPoint);

                // userRectangle was computed in the last panel paint. Its bottom edge gives the
                // lower real Y and its top edge the upper, because rows grow downward. Example:
                // section 0..10 on a 200×100 client, rectangle at columns 50..150 and rows 20..60:
                // X becomes 2.5..7.5 and Y becomes 4..8.
                if (rectangleStart != Point.Empty && rectangleEnd != Point.Empty)
                {
                    Rectangle rect = userRectangle;
                    double newXMin = DisplayToRealX(rect.X);
                    double newXMax = DisplayToRealX(rect.X + rect.Width);
                    double newYMin = DisplayToRealY(InvertY(rect.Y + rect.Height));
                    double newYMax = DisplayToRealY(InvertY(rect.Y));
                    if (ZoomByRectangle) RaiseZoomByDrawedRectangle(rect, newXMin, newXMax, newYMin, newYMax);
                    else ToggleSelectionInRectangle(rect);
                }
                // All drag and rectangle state is cleared for the next press.
                movingBearPoint = null;
                dragBearPoints = null;
                rectangleStart = Point.Empty;
                rectangleEnd = Point.Empty;
                userRectangle = Rectangle.Empty;
                drawingPanel.Invalidate();
            }
            catch (Exception ex)
            {
                ShowError("Panel_MouseUp", ex.Message);
            }
        }


        /// <summary>
        /// Setzt den aktuellen Mausvorgang zurück
        /// </summary>
        private void ResetMouseAction()
        {
            // Clears the same drag and rectangle state that MouseUp clears at its end.
            movingBearPoint = null;
            dragBearPoints = null;
            rectangleStart = Point.Empty;
            rectangleEnd = Point.Empty;
            userRectangle = Rectangle.Empty;
        }


        /// <summary>
        ///  Tastenkombinationen im Zeichnungsbereich
        /// </summary>
        private void Panel_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Delete)
                {
                    // alle selektierten BearPoints löschen
                    BearPoint[] selBPs = null;
                    // The selected non-fixed points are deleted as one history step.
                    selBPs = GetSelectedBearPoints();

                    DeleteBearPoint(selBPs);
                }

                if (e.KeyCode == Keys.Escape)
                {
                    // laufenden Mausvorgang abbrechen
                    cancelMouseAction = true;

                    // aufgezogenes Rechteck verwerfen
                    if (rectangleStart != Point.Empty)
                    {
                        rectangleStart = Point.Empty;
                        rectangleEnd = Point.Empty;
                        drawingPanel.Invalidate();
                    }

                    // verschobenen BearPoint an ursprüngliche Position zurücksetzen
                    if (movingBearPoint != null)
                    {
                        // Restores the position saved at MouseDown. cancelMouseAction, set above,
                        // makes the following MouseUp skip its usual handling.
                        movingBearPoint.X = movingBearPoint.OriginalX;
                        movingBearPoint.Y = movingBearPoint.OriginalY;
                        movingBearPoint.IsSelected = false;  // den BearPoint deselektieren
                        movingBearPoint = null;
                        // Repaints the frame, whose Paint handler then invalidates the panel.
                        this.Invalidate();
                    }
                }

                // KeyData includes the modifiers, so only Ctrl+A exactly matches; Ctrl+Shift+A
                // does not.
                if (e.KeyData == (Keys.A | Keys.Control))
                {
                    // alle BearPoints selektieren
                    SelectAllBearPoints();
                }
            }
            catch (Exception ex)
            {
                ShowError("PreviewKeyDown", ex.Message);
            }
        }


        /// <summary>
        /// Wenn Fenstergröße verändert wird
        /// </summary>
        private void Canvas_Resize(object sender, EventArgs e)
        {
            // The panel's anchors resize it. Invalidating redraws the labels, and that Paint
            // redraws the panel.
            this.Invalidate();
        }


        /// <summary>
        /// Sobald im Panel das Mausrad gedreht wird (Zoom)
        /// </summary>
        private void Panel_MouseWheel(object sender, MouseEventArgs e)
        {
            // Forwarded with the panel as sender; the control itself does not zoom.
            if (EventMouseWheel != null) EventMouseWheel(sender, e);
        }


        /// <summary>
        /// Deselektiert alle selektierten BearPoints
        /// </summary> 
        private void Canvas_MouseClick(object sender, MouseEventArgs e)
        {
            // A click on the control outside the panel clears every selection.
            DeselectAllBearPoints();
        }
        #endregion

        #region Umrechnung
        /// <summary>
        ///  Spiegelt einen Y-Pixelwert an der Höhe des Zeichnungsbereichs
        /// </summary>
        /// <param name="i">Wert</param>
        /// <returns></returns>
        public double InvertY(double i)
        {
            // Example: with client height 150, row 30 becomes 120 counted from the bottom;
            // applying the method twice gives the original value.
            double yPixel = drawingPanel.ClientRectangle.Height - i;
            return yPixel;
        }


        /// <summary>
        /// Konvertiert einen X-Pixelwert in einen X-Realwert
        /// </summary>
        /// <param name="d">X Pixel</param>
        /// <returns></returns>
        public double DisplayToRealX(double d)
        {
            // Linear map of pixels 0..client width onto sectionMinX..sectionMaxX; the formula
            // equals sectionMinX + d*range/width. Example: section 0..10, width 200, pixel 50
            // gives 2.5. A zero width returns 0.
            double result = 0.0;
            if (drawingPanel.ClientRectangle.Width != 0)
            {
                double range = sectionMaxX - sectionMinX;
                result = d * range / drawingPanel.ClientRectangle.Width - range + sectionMaxX;
            }
            return result;
        }


        /// <summary>
        /// Konvertiert einen Y-Pixelwert in einen Y-Realwert
        /// </summary>
        /// <param name="d">Y Pixel</param>
        /// <returns></returns>
        public double DisplayToRealY(double d)
        {
            // d must count from the bottom, so callers pass InvertY(e.Y).
            double result = 0.0;
            if (drawingPanel.ClientRectangle.Height != 0)
            {
                double range = sectionMaxY - sectionMinY;
                result = d * range / drawingPanel.ClientRectangle.Height - range + sectionMaxY;
            }
            return result;
        }


        /// <summary>
        ///  Konvertiert einen X-Realwert in einen X-Pixelwert
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        public double RealToDisplayX(double d)
        {
            return RealToDisplayX(d, sectionMinX, sectionMaxX);
        }


        /// <summary>
        /// Konvertiert einen X-Realwert in einen X-Pixelwert
        /// </summary>
        /// <param name="d">x Wert</param>
        /// <param name="minX">minimaler Wert des Bereichs</param>
        /// <param name="maxX">maximaler Wert des Bereichs</param>
        /// <returns></returns>
        public double RealToDisplayX(double d, double minX, double maxX)
        {
            // offset equals d - minX, so the result is width*(d-minX)/range. Values outside the
            // range map outside 0..width. Example: 2.5 on 0..10 over 200 px gives 50. A zero range
            // returns 0.
            double result = 0.0;
            double range = maxX - minX;  // gesamte Länge
            double offset = range - (maxX - d);

            if (range != 0.0)
                result = drawingPanel.ClientRectangle.Width * offset / range;

            return result;
        }

        /// <summary>
        /// Konvertiert einen Y-Realwert in einen Y-Pixelwert (von unten gezählt)
        /// </summary>
        public double RealToDisplayY(double d, double minY, double maxY)
        {

            // The Y counterpart counts from the bottom; callers pass the result through InvertY to
            // get a panel row.
            double result = 0.0;
            double range = maxY - minY;  // gesamte Länge
            double offset = range - (maxY - d);

            if (range != 0.0) result = drawingPanel.ClientRectangle.Height * offset / range;
            return result;
        }

        /// <summary>
        /// Konvertiert Y (Real) Werte in Y (Display) Wert
        /// </summary>
        /// <param name="d">Y Wert</param>
        /// <returns></returns>
        public double RealToDisplayY(double d)
        {
            return (RealToDisplayY(d, sectionMinY, sectionMaxY));
        }
        #endregion

        #region Fehlerbehandlung
        /// <summary>
        /// Meldet einen Fehler (keine Anzeige)
        /// </summary>
        /// <param name="msgTitle"></param>
        /// <param name="msgText"></param>
        public static void ShowError(string msgTitle, string msgText)
        {
        }


        /// <summary>
        /// Meldet einen Fehler (keine Anzeige)
        /// </summary>
        /// <param name="message"></param>
        public static void ShowError(string message)
        {
        }
        #endregion
    }
}
