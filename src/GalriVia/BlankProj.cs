/*
 * Computes hatch lines for a symbol outline read from XML and also holds a console or stream text
 * reader and some settings types. The symbol path starts in CreateHatching, which runs
 * ParseXmlInput, then DefineStartPoint, then CalculateHatching. CalculateHatching casts parallel
 * rays from the first outline shape's centre and intersects each ray with every outline shape. It
 * keeps the segments between consecutive intersections whose midpoint tests inside the outline.
 * The public overloads turn that list into XML strings or Segment values with Y negated. The
 * static In class reads from the console or a stack of opened streams, sharing one pushback
 * character and a success flag across all its readers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GalriVia;
using System.Runtime.InteropServices;
using System.IO;
using System.Security;
using System.Xml;
namespace GalriVia
{
    /// <summary>
    /// Pairs a controller number with either one axis read through getValue or two axes read
    /// through getWheel; the constructor used decides which delegate is set.
    /// </summary>
    struct ControllerAxis
    {
        #region Variables
        public int controllerNumber;
        public int axis;
        public int axis2;

        public GetVal getValue;
        public GetWheel getWheel;  
        #endregion


        #region Constructor

        /// <summary>
        /// Single-axis form: axis2 is set to -1 and getWheel to null, because a struct constructor
        /// must assign every field before it returns.
        /// </summary>
        public ControllerAxis(int controllerNumber, int axis, GetVal getValue)
        {
            this.controllerNumber = controllerNumber;
            this.axis             = axis;
            this.getValue         = getValue;

            this.axis2    = -1;
            this.getWheel = null;
        }

        /// <summary>
        /// Two-axis form: stores both axis indexes with the wheel delegate and sets getValue to
        /// null, so at most one delegate is non-null.
        /// </summary>
        public ControllerAxis(int controllerNumber, int axis, int axis2, GetWheel getWheel)
        {
            this.controllerNumber = controllerNumber;
            this.axis = axis;
            this.axis2    = axis2;
            this.getWheel = getWheel;

            this.getValue = null;
        }

        #endregion

    }
    /// <summary>
    /// Every failure inside the pipeline is caught and turned into an empty or partial result, so
    /// callers never see an exception from these methods.
    /// </summary>
    public class Hatching
    {
        /// <summary>
        /// Upper bound on rays cast by CalculateHatching, counted across both sweep directions
        /// together.
        /// </summary>
        public int MaxRays { get; set; }
        /// <summary>
        /// Consecutive rays without any intersection that are tolerated before a sweep direction
        /// ends; with the default 5, the sixth empty ray in a row ends it.
        /// </summary>
        public int MaxEmptyRays { get; set; }
        /// <summary>
        /// Only symbol-layer elements whose ident attribute matches this, ignoring case, feed the
        /// outline.
        /// </summary>
        public string LayerIdent { get; set; }
        public Hatching()
        {
            MaxRays = 1000;
            MaxEmptyRays = 5;
            LayerIdent = "default";
        }

        /// <summary>
        /// Returns plain Segment values; a spacing of zero or below returns an empty array before
        /// any XML is parsed.
        /// </summary>
        public Segment[] CreateHatching(string symbolXml, double degrees, double spacing, bool connectEndPointsViaCenter)
        {
            try
            {
                Segment[] oLines = new Segment[0];

                // Spacing is the distance between rays, so zero would put every ray on the start
                // point.
                if (spacing <= 0)
                    return oLines;

                HatchingSymbol oSymbol = new HatchingSymbol();
                List<FTHatchingShape> hatching = CreateHatching(symbolXml,
                                                          degrees,
                                                          spacing,
                                                          connectEndPointsViaCenter,
                                                          ref oSymbol);
                oLines = CreateLineDOutput(hatching);

                return oLines;
            }
            catch (Exception)
            { return new Segment[0]; }
        }
        /// <summary>
        /// Returns one XML string per hatch segment. The ref arguments receive the parsed symbol
        /// and the hatch list only when the caller passes them non-null; null arguments stay null.
        /// </summary>
        public string[] CreateHatching(string symbolXml,
                                                           double degrees,
                                                           double spacing,
                                                           bool connectEndPointsViaCenter,
                                                           ref HatchingSymbol outSymbol,
                                                           ref List<FTHatchingShape> outHatching)
        {
            string[] result = new string[0];

            if (spacing <= 0)
                return result;

            try
            {
                HatchingSymbol oSymbol = new HatchingSymbol();
                List<FTHatchingShape> hatching = CreateHatching(symbolXml,
                                                          degrees,
                                                          spacing,
                                                          connectEndPointsViaCenter,
                                                          ref oSymbol);
                result = CreateXmlOutput(hatching);
                // On an exception these assignments are skipped, and the caller's objects and the
                // empty result array are kept.
                if (outSymbol != null) outSymbol = oSymbol;
                if (outHatching != null) outHatching = hatching;
            }
            catch (Exception)
            { }
            return result;
        }
        /// <summary>
        /// Parses the XML and then computes the hatch list. outSymbol receives the parsed symbol
        /// only when the caller passed a non-null instance.
        /// </summary>
        public List<FTHatchingShape> CreateHatching(string symbolXml,
                                                    double degrees,
                                                    double spacing,
                                                    bool connectEndPointsViaCenter,
                                                    ref HatchingSymbol outSymbol)
        {
            List<FTHatchingShape> hatching = new List<FTHatchingShape>();
            try
            {
                HatchingSymbol symbol = ParseXmlInput(symbolXml, connectEndPointsViaCenter);
                Vector2D startPoint = DefineStartPoint(symbol);
                hatching = CalculateHatching(symbol, startPoint, degrees, spacing);
                if (outSymbol != null) outSymbol = symbol;
            }
            catch (Exception)
            { }
            return hatching;
        }
        /// <summary>
        /// Skips parsing and hatches an already built symbol; a null symbol throws inside
        /// CalculateHatching, and the catch there yields an empty list.
        /// </summary>
        public List<FTHatchingShape> CreateHatching(HatchingSymbol symbol, double degrees, double spacing)
        {
            List<FTHatchingShape> hatching = new List<FTHatchingShape>();
            try
            {
                Vector2D startPoint = DefineStartPoint(symbol);
                hatching = CalculateHatching(symbol, startPoint, degrees, spacing);
            }
            catch (Exception)
            { }
            return hatching;
        }

      
        /// <summary>
        /// A null string gives an empty symbol. A parse error part way through returns whatever
        /// outline shapes and attributes were read before the failure.
        /// </summary>
        private HatchingSymbol ParseXmlInput(string symbolXml, bool connectEndPointsViaCenter)
        {
            HatchingSymbol oSymbol = new HatchingSymbol();
            if (symbolXml == null)
                return oSymbol;

            try
            {

                XmlDocument symbolDocument = new XmlDocument();
                // With no resolver, LoadXml fetches no external DTDs or entities.
                symbolDocument.XmlResolver = null;
                
                symbolDocument.LoadXml(symbolXml);

                #region Move outline into the List "outline"
                // The search is document-wide, so matching symbol-layer elements at any depth
                // contribute, and their shapes are added in document order.
                XmlNodeList nodes = symbolDocument.SelectNodes("//symbol-layer");
                if (nodes.Count > 0)
                {
                    foreach (XmlNode node in nodes)
                    {
                        // Children with any other local name are ignored.
                        if (CheckNode(node) == true)
                        {
                            foreach (XmlNode childNode in node.ChildNodes)
                            {
                                switch (childNode.LocalName)
                                {
                                    case "line":
                                        oSymbol.Outline.Add(new FTHatchingLineSegment(childNode));
                                        break;
                                    case "rect":
                                        oSymbol.Outline.Add(new FTHatchingRectangle(childNode));
                                        break;
                                    case "circle":
                                        oSymbol.Outline.Add(new FTHatchingCircle(childNode));
                                        break;
                                    case "arc":
                                        oSymbol.Outline.Add(new FTHatchingArc(childNode));
                                        break;
                                    case "ellipse":
                                        oSymbol.Outline.Add(new FTHatchingEllipse(childNode));
                                        break;
                                    case "ellipse-arc":
                                        oSymbol.Outline.Add(new FTHatchingEllipseArc(childNode));
                                        break;
                                    case "polyline":
                                        oSymbol.Outline.Add(new FTHatchingPolyline(childNode));
                                        break;
                                }
                            }
                        }
                    }

                    // With several outline shapes, arcs, ellipse arcs and polylines get their closed flag
                    // cleared. With a single shape, arcs and ellipse arcs take
                    // connectEndPointsViaCenter instead.
                    if (oSymbol.Outline.Count > 1)
                    {
                        foreach (FTHatchingShape shape in oSymbol.Outline)
                        {
                            if (shape is FTHatchingArc) ((shape as FTHatchingArc)).isClosed = false;
                            if (shape is FTHatchingEllipseArc) (shape as FTHatchingEllipseArc).ClosedShape = false;
                            if (shape is FTHatchingPolyline) (shape as FTHatchingPolyline).ClosedShape = false;
                        }
                    }
                    else
                    {
                        foreach (FTHatchingShape shape in oSymbol.Outline)
                        {
                            if (shape is FTHatchingArc) ((shape as FTHatchingArc)).show_radius_to_center = connectEndPointsViaCenter;
                            if (shape is FTHatchingEllipseArc) (shape as FTHatchingEllipseArc).IncludeCenterPoint = connectEndPointsViaCenter;
                        }
                    }
                }
                #endregion
                
                #region Get "rotation" and "scale" from symbol element
                // Only the first component element in document order is read. Missing attributes
                // leave the defaults of rotation 0 and scale 1.
                XmlNode symbolElementNode = symbolDocument.SelectSingleNode("//component");
                if (symbolElementNode != null)
                {
                    double rotation;
                    if (FTHatchingShape.GetAttributeValue(symbolElementNode, "rotation", out rotation))
                        oSymbol.Rotation = rotation;
                    double scaleX;
                    if (FTHatchingShape.GetAttributeValue(symbolElementNode, "scale-x", out scaleX))
                        oSymbol.ScaleX = scaleX;
                    double scaleY;
                    if (FTHatchingShape.GetAttributeValue(symbolElementNode, "scale-y", out scaleY))
                        oSymbol.ScaleY = scaleY;
                }
                #endregion
            }
            catch (Exception)
            {
                
            }
            // An XML string with no matching layer gives an empty outline. CalculateHatching then
            // sees only empty rays and stops after about twelve of them with no segments.
            return oSymbol;
        }
        /// <summary>
        /// A layer qualifies only if it has child nodes and an ident attribute equal to LayerIdent,
        /// ignoring case; for example, "Default" matches the default "default".
        /// </summary>
        private bool CheckNode(XmlNode node)
        {           
            try
            {
                if (node.HasChildNodes == true)
                    if (node.Attributes != null && node.Attributes["ident"] != null)
                        if (String.Equals(node.Attributes["ident"].Value, this.LayerIdent, StringComparison.OrdinalIgnoreCase) == true)
                            return true;
            }
            catch (Exception)
            {

            }

            return false;
        }
        /// <summary>
        /// Uses the centre of the first outline shape only; an empty or null symbol yields a
        /// default Vector2D.
        /// </summary>
        private Vector2D DefineStartPoint(HatchingSymbol symbol)
        {
            Vector2D result = new Vector2D();

            try
            {
                if (symbol == null || symbol.Outline.Count == 0)
                    return result;
                result = symbol.Outline[0].GetCenter();
            }
            catch (Exception)
            {
            }
            return result;
        }
        /// <summary>
        /// Sweeps rays outward from the start point in one perpendicular direction, then in the
        /// opposite one. Each ray's sorted intersections are paired up as candidate segments.
        /// </summary>
        private List<FTHatchingShape> CalculateHatching(HatchingSymbol symbol, Vector2D startPoint, double degrees, double spacing)
        {
            List<FTHatchingShape> hatching = new List<FTHatchingShape>();

            try
            {
                int step = 0;
                bool positiveDirection = true;
                // i only limits the total ray count. step is the offset index of the ray within
                // the current direction.
                for (int i = 0, emptyCounter = 0; i < this.MaxRays; i++)
                {
                    FTHatchingLine ray = GetRay(startPoint, degrees, spacing, step, positiveDirection, symbol.Rotation, symbol.ScaleX, symbol.ScaleY);

                    List<Vector2D> intersections = new List<Vector2D>();
                    foreach (FTHatchingShape shape in symbol.Outline)
                        shape.CalculateIntersectionPoints(ray, intersections);
                    // Duplicates are erased before the count test, so a point reported twice does
                    // not by itself make a pair.
                    FTHatchingShape.EraseDuplicates(intersections, 0.001);
                    // Exactly one intersection neither resets nor advances emptyCounter, so a
                    // tangent ray does not count as empty.
                    if (intersections.Count > 1)
                    {
                        // The points are ordered along the ray by this comparer before consecutive
                        // points are paired.
                        _c1e4_ comparer = new _c1e4_(5);
                        intersections.Sort(comparer);
                        // With sorted points p0..p3 the pairs are p0-p1, p1-p2 and p2-p3. Testing
                        // each midpoint drops pairs that span a gap or hole, so for a simple shape
                        // the p1-p2 pair is the one outside.
                        for (int j = 0; j < intersections.Count - 1; j++)
                        {
                            Vector2D point = new Vector2D((intersections[j].X + intersections[j + 1].X) / 2d,
                                                    (intersections[j].Y + intersections[j + 1].Y) / 2d);
                            if (IsPointInsideSymbol(symbol.Outline, point) == true)
                                hatching.Add(new FTHatchingLineSegment(intersections[j], intersections[j + 1]));
                        }
                        emptyCounter = 0;
                    }
                    else if (intersections.Count == 0)
                        emptyCounter++;
                    // With MaxEmptyRays 5, the sixth empty ray in a row triggers this. step is not
                    // advanced on that pass, and the reverse sweep restarts at step 1, so the ray
                    // at step 0 is not cast twice.
                    if (emptyCounter > this.MaxEmptyRays)
                    {
                        if (positiveDirection == false)
                        {
                            break;
                        }
                        else
                        {
                            positiveDirection = false;
                            step = 1;
                            emptyCounter = 0;
                        }
                    }
                    else
                        step++;
                }
            }
            catch (Exception)
            { }
            return hatching;
        }
        /// <summary>
        /// Builds the ray for one step. It is offset from startPoint by step times spacing along
        /// the normal of its direction, with the offset divided per axis by the symbol scale.
        /// </summary>
        private FTHatchingLine GetRay(Vector2D startPoint, double degrees, double spacing, int step,
            bool positiveDirection, double outlineRotation,
            double outlineScaleX, double outlineScaleY)
        {
            // The symbol rotation is subtracted so the hatch angle is expressed relative to the
            // rotated outline.
            FTHatchingLine result = new FTHatchingLine(startPoint, degrees - outlineRotation);
            // The direction is divided per axis by the scale before _f34b7_ is applied, which
            // keeps the angle correct in the outline's unscaled coordinates.
            Vector2D tempPoint = new Vector2D(result.DirectionVector.X / outlineScaleX, result.DirectionVector.Y / outlineScaleY);
            tempPoint._f34b7_();
            result.DirectionVector = tempPoint;
            // The positive direction rotates the direction by +90 degrees as (-y, x), and the
            // negative one by -90 degrees as (y, -x). For a direction (1,0) that gives (0,1) and
            // (0,-1).
            Vector2D stepVector = new Vector2D();
            if (positiveDirection == true)
            {
                stepVector.X = -1d * result.DirectionVector.Y;
                stepVector.Y = result.DirectionVector.X;
            }
            else
            {
                stepVector.X = result.DirectionVector.Y;
                stepVector.Y = -1d * result.DirectionVector.X;
            }

            // The scale makes the offset length exactly step times spacing. Continuing the example
            // with step 2 and spacing 5, the offset is (0,10).
            stepVector.Scale(((double)step * spacing) / stepVector.Length);
            // With ScaleY 2 the offset becomes (0,5), so hatch spacing stays the requested size
            // after the outline is scaled. Absolute values keep a mirrored scale from flipping the
            // sweep.
            stepVector.X = stepVector.X / Math.Abs(outlineScaleX);
            stepVector.Y = stepVector.Y / Math.Abs(outlineScaleY);
            Vector2D secondPoint = new Vector2D(startPoint.X + stepVector.X, startPoint.Y + stepVector.Y);
            result.StartVector = secondPoint;
            return result;
        }
        /// <summary>
        /// Even-odd test: counts intersections with X at or right of the point. An odd count means
        /// inside, and an empty outline means outside.
        /// </summary>
        private bool IsPointInsideSymbol(List<FTHatchingShape> symbol, Vector2D point)
        {
            if (symbol == null || symbol.Count == 0)
                return false;

            try
            {
                // A ray that makes any shape report UnlimitedIntersections, such as one running
                // along an edge, is discarded. Up to two more rays at random angles between 0 and
                // 60 degrees are tried, and after three failed rays the point counts as outside.
                bool allRaysWitOneIntersection = false;
                int iteration = 0;
                Random random = new Random();
                while (allRaysWitOneIntersection == false && iteration < 3)
                {
                    allRaysWitOneIntersection = true;
                    FTHatchingLine ray;
                    if (iteration == 0)
                        ray = new FTHatchingLine(point, 0);
                    else
                        ray = new FTHatchingLine(point, random.NextDouble() * 60d);
                    List<Vector2D> intersections = new List<Vector2D>();

                    // Every shape still adds its points even when the ray is rejected, but the
                    // list is rebuilt on the next iteration.
                    foreach (FTHatchingShape shape in symbol)
                        if (shape.CalculateIntersectionPoints(ray, intersections) == IntersectionResult.UnlimitedIntersections)
                            allRaysWitOneIntersection = false;

                    // The X comparison picks the half of the ray in the +X direction. This holds
                    // for the angle-0 ray and also for the angled ones, whose direction has a
                    // positive X part below 90 degrees.
                    int intersectionsCounter = 0;
                    foreach (Vector2D intersection in intersections)
                        if (intersection.X >= point.X)
                            intersectionsCounter++;

                    // For example, 3 crossings to the right is odd and means inside; 2 is even and
                    // means outside.
                    if (allRaysWitOneIntersection == true)
                        return (intersectionsCounter % 2 == 0) ? false : true;

                    iteration++;
                }
            }
            catch (Exception)
            { }

            // Reached on three rejected rays or on an exception.
            return false;
        }

        /// <summary>
        /// Each shape is serialised through ToXmlElement into a shared XmlDocument. The array keeps
        /// the shape order, and if serialisation throws part way, the remaining entries stay null.
        /// </summary>
        private string[] CreateXmlOutput(List<FTHatchingShape> hatching)
        {
            string[] oHatch = new string[hatching.Count];
            try
            {
                XmlDocument oDocument = new XmlDocument();
                List<XmlElement> oElements = new List<XmlElement>();
                foreach (FTHatchingShape shape in hatching) oElements.Add(shape.ToXmlElement(oDocument));
                for (int i = 0; i < oElements.Count; i++) oHatch[i] = oElements[i].OuterXml;
            }
            catch (Exception)
            { }

            return oHatch;
        }
        /// <summary>
        /// Only FTHatchingLineSegment shapes are converted; other shape types in the list are
        /// skipped silently.
        /// </summary>
        private Segment[] CreateLineDOutput(List<FTHatchingShape> hatching)
        {
            Segment[] llines = new Segment[0];
            try
            {
                List<Segment> oLineD = new List<Segment>();
                foreach (FTHatchingShape shape in hatching)
                    if (shape is FTHatchingLineSegment)
                    {
                        FTHatchingLineSegment ls = shape as FTHatchingLineSegment;
                        //  ( Y * (-1) da der 0-Ppunkt bei DWG Y=0 ist oben aber ein y von 10 wuerde im Programm nicht angezeigt)
                        oLineD.Add(new Segment(ls.A.X, ls.A.Y * (-1), ls.B.X, ls.B.Y * (-1)));
                    }

                llines = oLineD.ToArray();

            }
            catch (Exception)
            { }

            return llines;
        }


    }
}
namespace GalriVia
{
    /// <summary>
    /// Symbol on which the symbol-layer to hatch are selected
    /// </summary>
    public class HatchingSymbol
    {
        #region Variables
        /// <summary>
        /// Default 0 degrees. GetRay subtracts it from the requested hatch angle.
        /// </summary>
        public double Rotation;
        public List<FTHatchingShape> Outline = new List<FTHatchingShape>();
        /// <summary>
        /// Scale values default to 1, and GetRay divides by them per axis.
        /// </summary>
        public double ScaleX = 1;
        public double ScaleY = 1;
        #endregion
    }
    /// <summary>
    /// Holds the user's style for one or two hatch passes. The second set of fields applies when
    /// CrossHatching is enabled.
    /// </summary>
    public class HatchingSettings
    { 
        #region Properties

        public System.Drawing.Color Color
        {
            get;
            set;
        }

        public System.Drawing.Color SecondColor
        {
            get;
            set;
        }

        public LineStyle LineStyle
        {
            get;
            set;
        }

        public LineStyle SecondLineStyle
        {
            get;
            set;
        }

        public double LineWidth
        {
           get;
           set;
        }
 
        public double SecondLineWidth
        {
            get;
            set;
        }

        public double Angle
        {
            get;
            set;
        }

        public double SecondAngle
        {
            get;
            set;
        }

        public double Spacing
        {
            get;
            set;
        }

        public double SecondSpacing
        {
            get;
            set;
        }

        public string SpacingUnit
        {
            get;
            set; 
        }

        public string SecondSpacingUnit
        {
            get;
            set;
        }

        public bool CrossHatching
        {
            get;
            set;
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Defaults give two black standard-style passes at +45 and -45 degrees, each 5 mm apart,
        /// with cross hatching off.
        /// </summary>
        public HatchingSettings()
        {
            this.Color = System.Drawing.Color.Black;
            this.SecondColor = System.Drawing.Color.Black;
            this.LineStyle = LineStyle.STY_STDLINE;
            this.SecondLineStyle = LineStyle.STY_STDLINE;
            this.LineWidth = SharedResources._f252d_;
            this.SecondLineWidth = SharedResources._f252d_;
            this.Angle = 45.0;
            this.SecondAngle = -45.0;
            this.Spacing = 5.0;
            this.SecondSpacing = 5.0;
            this.SpacingUnit = FTConvert.GetUnitLengthStr(FTUnitLength.Unit_mm);
            this.SecondSpacingUnit = FTConvert.GetUnitLengthStr(FTUnitLength.Unit_mm);
            this.CrossHatching = false;
        }

        #endregion
        #region Public Methods
        /// <summary>
        /// MemberwiseClone gives a shallow copy: value fields are copied and the unit strings are
        /// shared, which is harmless since strings are immutable.
        /// </summary>
        public HatchingSettings Clone()
        {
            return (HatchingSettings)this.MemberwiseClone();
        }
        #endregion
        #region
        /// <summary>
        /// Converts Spacing through FTConvert._f2fe7_, using the unit parsed from SpacingUnit, and
        /// multiplies by 4. If _f2fe7_ returned 2.5, the result would be 10.
        /// </summary>
        public double ScaledSpacing
        {
            get
            {
                
                    double ptX = FTConvert._f2fe7_(Spacing, FTConvert.GetFTUnitLength(SpacingUnit));
                    double result = ptX * 4;
                    return result;
                }
    
        }

        /// <summary>
        /// Same conversion for the second pass, using SecondSpacing and SecondSpacingUnit.
        /// </summary>
        public double SecondScaledSpacing
        {
            get
            {
              
                    double ptY = FTConvert._f2fe7_(SecondSpacing, FTConvert.GetFTUnitLength(SecondSpacingUnit));
                    
                    double result = ptY * 4;
                    return result;
                }
            }
    
    #endregion
        }
}
/// <summary>
/// All state is static, so every caller shares one current source, one pushback character and one
/// success flag.
/// </summary>
public class In {

	/// <summary>
	/// Returned by Read once the source is exhausted. Because it compares greater than ' ', the
	/// whitespace and token loops stop on it.
	/// </summary>
	public const char EOF = '\uffff';
	
	/// <summary>
	/// Marks that no character is pushed back. Its value differs from EOF and from any character
	/// Read returns while the source still has data.
	/// </summary>
	private const char empty = (char)0xfffe;

	/// <summary>
	/// Success flag of the last operation, exposed through _f2e76_. Read only ever clears it, and
	/// each parser sets it.
	/// </summary>
	private static bool done;
	private static StreamReader r;
	private static char ch;
	/// <summary>
	/// One-character pushback. Parsers store the character that ended a token here, so the next
	/// Read returns it instead of reading the source again.
	/// </summary>
	private static char last;
	private static System.Globalization.NumberFormatInfo nfi;
	/// <summary>
	/// Earlier readers and their pushback characters are saved on these two stacks in step, so
	/// Close can restore both together.
	/// </summary>
	private static System.Collections.Stack streams;
	private static System.Collections.Stack lastStack;

		
	// --------------------------------------------------------------------------------
	/// <summary>value of signal OK</summary>
	public static bool _f2e76_ {
		get { return done; }
	}
		
	// --------------------------------------------------------------------------------
	/// <summary>open input file</summary>
	public static void Open(string path) {
		// If the file cannot be opened, done becomes false and the current reader stays in use.
		try {
			Open(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read));
		}
		catch { done = false; }
	}

	// --------------------------------------------------------------------------------
	/// <summary>switch to input stream</summary>
	public static void Open(Stream s) {
		// The current reader, which is null while reading the console, is pushed along with its
		// pushback character. The new stream then starts with no pushback.
		StreamReader file = new StreamReader(s);
		streams.Push(r);
		lastStack.Push(last);
		r = file;
		last = empty;
		done = true;
	}

	// --------------------------------------------------------------------------------
	/// <summary>close file</summary>
	public static void Close() {
		// Closing the last opened stream restores a null reader, so reads go back to the console.
		if (r != null) r.Close();
		if (streams.Count > 0) {
			r = (StreamReader)streams.Pop();
			last = (char)lastStack.Pop();
		} else {
			r = null;
			last = empty;
		}
	}
	
	// --------------------------------------------------------------------------------
	/// <summary>first character after skipping whitespaces</summary>
	private static char Skip() {
		// Whitespace here means any character up to and including ' ', so control characters are
		// skipped too.
		char c;
		do {c = Read();} while (c <= ' ');
			return c;
	}
		
	// --------------------------------------------------------------------------------
	private static string Digits() {
		// Accepts an optional leading '-' and then digits, with no '+'. The first character that
		// is not a digit is pushed back.
		System.Text.StringBuilder buf = new System.Text.StringBuilder();
		char c = Skip();
		if (c == '-') {buf.Append(c); c = Read();}
		while (char.IsDigit(c)) {
			buf.Append(c); c = Read();
		}
		last = c;
		return buf.ToString();
	}
		
	// --------------------------------------------------------------------------------
	private static string Floats() {
		// Collects sign, integer digits, an optional fraction and an optional exponent without
		// checking that any digit is present. For example, "  -12.5e3x" yields "-12.5e3" and
		// pushes back 'x'.
		System.Text.StringBuilder buf = new System.Text.StringBuilder();
		char c = Skip();
		if (c == '+' || c == '-') {buf.Append(c); c = Read();}
		while (char.IsDigit(c)) {buf.Append(c); c = Read();}
		if (c == '.') {
			buf.Append(c); c = Read();
			while (char.IsDigit(c)) {buf.Append(c); c = Read();}
		}
		if (c == 'e' || c == 'E') {
			buf.Append(c); c = Read();
			if (c == '+' || c == '-') {
				buf.Append(c);
				c = Read();
			}
			while (char.IsDigit(c)) {
				buf.Append(c); c = Read();
			}
		}
		last = c;
		return buf.ToString();
	}

	// --------------------------------------------------------------------------------
	/// <summary>retutn next character without skipping whitespaces</summary>
	public static char Read() {
		// A pushed-back EOF is never cleared here, so once the source ends every later Read
		// returns EOF.
		if (last == empty) {int k;
			if (r == null) k = Console.Read(); else k = r.Read();
			if (k < 0) {ch = EOF; last = EOF; done = false;}
			else ch = (char)k;
		} else {
			ch = last;
			if (last != EOF) last = empty;
		}
		return ch;
	}
	
	// --------------------------------------------------------------------------------
	/// <summary>read signed integer</summary>
	public static int Int() {
		// An empty digit string or a value outside the Int32 range makes Convert throw; the catch
		// then returns 0 with done false.
		string s = Digits();
		try {
			done = true; return Convert.ToInt32(s);
		}
		catch {
			done = false; return 0;
		}
	}

	// --------------------------------------------------------------------------------
	/// <summary>read signed long</summary>
	public static long Long() {
		string s = Digits();
		try {
			done = true; return Convert.ToInt64(s);
		}
		catch {
			done = false; return 0;
		}
	}
	
	// --------------------------------------------------------------------------------
	/// <summary>read float</summary>
	public static float Float() {
		// Parsed with the en-US number format fixed in the static constructor, so '.' is the
		// decimal point whatever the current culture is.
		string s = Floats();
		try {
			done = true; return Convert.ToSingle(s, nfi);
		}
		catch {
			done = false; return 0;
		}
	}

	// --------------------------------------------------------------------------------
	/// <summary>read double</summary>
	public static double Double() {
		string s = Floats();
		try {
			done = true; return Convert.ToDouble(s, nfi);
		}
		catch {
			done = false; return 0;
		}
	}
	
	// --------------------------------------------------------------------------------
	/// <summary>read logical value</summary>
	public static bool Bool() {
		// The comparison is case-sensitive, so only lowercase "true" and "false" are accepted; any
		// other word returns false with done false.
		string s = Ident();
		done = true;
		if (s == "true") return true;
		else if (s == "false") return false;
		else { done = false; return false; }
	}
	
	// --------------------------------------------------------------------------------
	/// <summary>read identifier (letter { letter | digit | "_" })</summary>
	public static string Ident() {
		// If the first non-space character is neither a letter nor '_', it is pushed back unread
		// and an empty string is returned with done false.
		System.Text.StringBuilder buf = new System.Text.StringBuilder();
		char ch = Skip();
		if (char.IsLetter(ch) || ch == '_') {
			buf.Append(ch); ch = Read();
			while (char.IsLetterOrDigit(ch) || ch == '_') {buf.Append(ch); ch = Read();}
		}
		last = ch;
		done = buf.Length > 0;
		return buf.ToString();
	}

	// --------------------------------------------------------------------------------
	/// <summary>read string (" {char} ")</summary>
	public static string ReadString() {
		// Reads a double-quoted string with no escape handling. After the closing quote one more
		// character is read and pushed back. A missing closing quote ends at EOF with done false.
		System.Text.StringBuilder buf = new System.Text.StringBuilder();
		char ch = Skip();
		if (ch == '"') {
			ch = Read();
			while (ch != EOF && ch != '"') {
				buf.Append(ch); ch = Read();
			}
			if (ch == '"') {
				done = true; ch = Read();
			} else done = false;
		} else done = false;
		last = ch;
		return buf.ToString();
	}
	
	// --------------------------------------------------------------------------------
	/// <summary>read token (char { char }), terminated by ' ', LF, etc. </summary>
	public static string Token() {
		// Reads a run of characters above ' ' and pushes back the terminating whitespace or EOF.
		System.Text.StringBuilder buf = new System.Text.StringBuilder();
		char ch = Skip();
		while (ch > ' ' && ch != EOF) {
			buf.Append(ch); ch = Read();
		}
		last = ch;
		done = buf.Length > 0;
		return buf.ToString();
	}
	
	// --------------------------------------------------------------------------------
	/// <summary>read compund token (char { char }), terminated by end-of-line or end-of-file </summary>
	public static string ReadLine() {
		// Does not skip leading whitespace and stops at a carriage return, which is left out of
		// the result.
		System.Text.StringBuilder buf = new System.Text.StringBuilder();
		char ch = Read();
		done = ch != EOF;
		while (ch != EOF && ch != '\u000D') {
			buf.Append(ch); ch = Read();
		}
		// This extra Read consumes the character after the carriage return, normally the line feed
		// of a CRLF pair, and then clears any pushback.
		Read(); last = empty;
		return buf.ToString();
	}
	
	// --------------------------------------------------------------------------------
	/// <summary>read character stream until unsigned EOF is reached</summary>
	public static string ReadAll() {
		// Appends characters until Read reaches the end and clears done; the EOF character itself
		// is not appended.
		System.Text.StringBuilder buf = new System.Text.StringBuilder();
		char ch = Read();
		while (done) {buf.Append(ch); ch = Read();}
		// EOF is left pushed back so later reads return EOF at once, while done is reset to true
		// to report that ReadAll itself succeeded.
		last = EOF;
		done = true;
		return buf.ToString();
	}
		
	// --------------------------------------------------------------------------------
	/// <summary>read next character without deleting it from the input stream</summary>
	public static char Peek() {
		// Skipping whitespace consumes it; only the first non-space character stays available for
		// the next read.
		char c = Skip();
		last = c;
		return c;
	}

	// --------------------------------------------------------------------------------
	static In() {
		// Starts in console mode with no pushback, empty stream stacks and done true.
		done = true;
		r = null; ch = ' '; last = empty;
		nfi = null;
		streams = new System.Collections.Stack();
		lastStack = new System.Collections.Stack();
		// A fixed en-US format makes Float and Double parse the same way on every machine.
		nfi = new System.Globalization.CultureInfo("en-US").NumberFormat;
	}

}
