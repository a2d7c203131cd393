using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Linq;

namespace GalriVia
{   
    /// <summary>
    /// This class represents a component to show formatted and zoomable text 
    /// in rich text format using an higher precision than normal standard .NET classes
    /// </summary>
    public class FluidLabel : UserControl
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets a bool value that make visible or hidden rectangles surrounding links of active zones
        /// </summary>
        public bool DrawLinkRectangles
        {
            get { return internalRtf.DrawRectangles; }
            set
            {
                internalRtf.DrawRectangles = value;

                printRtf.DrawRectangles = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the edit mode. The control is visible only while this property is true.
        /// Usually if you are using this component in your applications you want to set this property to false
        /// </summary>
        public bool EditMode 
        {
            get { return editMode; }
            set
            {
                editMode = value;
                // Visibility always follows the edit mode.
                this.Visible = editMode;
                
                CheckText();
            }
        }
        /// <summary>
        /// Gets or sets a list of active zone parameters contained in this component
        /// </summary>
        public List<_c1d3_> ActiveZones
        {
            get { return activeZones; }
            set { activeZones = value; }
        }

        /// <summary>
        /// Gets or sets a boolean value that indicates if this control must be drawn with a little margin
        /// </summary>
        public bool DrawFrames
        {
            get { return drawFrames; }
            set { drawFrames = value; }
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Return the text contained in this component
        /// </summary>
        public override string ToString()
        {
            return internalRtf.Text;
        }
        #endregion

        #region Events

        /// <summary>
        /// Raised when a user click on a link
        /// </summary>
        public event EventHandler<LinkClickedEventArgs> LinkClicked;
        /// <summary>
        /// Raise the LinkClicked event
        /// </summary>
        /// <param name="e">An instance of LinkClickedEventArgs that contains the target of the active link</param>
        protected virtual void OnLinkClicked(LinkClickedEventArgs e) {
            if (LinkClicked != null) LinkClicked(this, e);
        }

        /// <summary>
        /// Raised when user move the mouse over a link
        /// </summary>
        public event EventHandler<LinkEnterEventArgs> LinkEnter;
        /// <summary>
        /// Raise the LinkEnter event
        /// </summary>
        /// <param name="e">An instance of LinkEnterEventArgs that contains the target
        /// of the active link under the mouse pointer</param>
        protected virtual void OnLinkEnter(LinkEnterEventArgs e) {
            EventHandler<LinkEnterEventArgs> handler = LinkEnter;
            if (handler != null) handler(this, e);
        }

        /// <summary>
        /// Raised when user move the mouse out from a link
        /// </summary>
        public event EventHandler LinkLeave;
        /// <summary>
        /// Raise the LinkLeave event
        /// </summary>
        protected virtual void OnLinkLeave() {
            EventHandler handler = LinkLeave;
            // The event arguments passed here are null.
            if (handler != null) handler(this, null);
        }
        #endregion

        #region Private Methods (event handlers)

        /// <summary>
        /// Handle the MouseClick event of the internal control
        /// </summary>
        /// <param name="sender">Internal control</param>
        /// <param name="e">Provides information about event args</param>
        private void fluidRichTextBoxMouseClick(object sender, MouseEventArgs e)
        {
            // Only the first zone that contains the point raises the event.
            foreach (_c1d3_ ap in activeZones) {
                if (ap._f32f4_(e.Location)) {
                    OnLinkClicked(new LinkClickedEventArgs(ap.target));
                    break;
                }
            }
        }

        /// <summary>
        /// Handle the MouseMove event of the internal control
        /// </summary>
        /// <param name="sender">Internal control</param>
        /// <param name="e">Provides information about event args</param>
        private void fluidRichTextBoxMouseMove(object sender, MouseEventArgs e)
        {
            // LinkEnter is raised on every move inside a zone, and LinkLeave on every move outside
            // all zones, not only when the pointer crosses a zone edge.
            foreach (_c1d3_ ap in activeZones) {
                if (ap._f32f4_(e.Location)) {
                    OnLinkEnter(new LinkEnterEventArgs(ap.target));
                    return;
                }
            }
            OnLinkLeave();
        }

        /// <summary>
        /// Handle the TextChange event of the internal control
        /// </summary>
        /// <param name="sender">Internal control</param>
        /// <param name="e">Provides information about event args</param>
        private void fluidRichTextBoxTextChanged(object sender, EventArgs e)
        {
            CheckText();
        }

        /// <summary>
        /// Handle the SizeChanged event of this control and reformat internal controls
        /// </summary>
        /// <param name="sender">This control</param>
        /// <param name="e">Provides information about event args</param>
        private void FluidLabelSizeChanged(object sender, EventArgs e)
        {
            CheckText();
            internalRtf.Refresh();
            
            // The print box is not docked, so its size is copied by hand.
            printRtf.Size = this.Size;
            printRtf.Refresh();
            
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor for the FluidLabel class
        /// </summary>
        /// <param name="width">Desired width for this instance</param>
        /// <param name="height">Desired height for this instance</param>
        /// <param name="useFontSettings">Indicates whether the font settings of the rich edit 5.0 control are used</param>
        public FluidLabel(int width, int height, bool useFontSettings)
            : this(useFontSettings)
        {
            // A zero size is raised to 1, so the control always has a nonzero size to zoom from.
            if (height == 0) height += 1;            
            this.Height = height;

            if (width == 0) width += 1;
            this.Width = width;
          
            // This is the base size that every zoom call scales from.
            originalSize = new Size(this.Size.Width, this.Size.Height);
        }
        #endregion

        #region Private Fields

        /// <summary>
        /// A string that contains internal text in RTF format
        /// </summary>
        private string rtfText = "";

        /// <summary>
        /// The desired size of the component, if you use the move voice, this property track the original size
        /// </summary>
        private Size originalSize = new Size(0, 0);        

        /// <summary>
        /// The desired location for the component, used to track the original position of the component if we use zoom methods        
        /// </summary>
        private Point originalLocation = new Point(0, 0);        

        /// <summary>
        /// These are the RTF control words whose numeric argument is scaled together with the zoom:
        /// font size, tabs, indents, paragraph spacing, line spacing and cell edges.
        /// </summary>
        private List<string> patterns = new List<string>(){
                                                            @"\fs", @"\tx-", @"\tx", @"\li",
                                                            @"\sa", @"\sb", @"\sl",
                                                            @"\fi", @"\fi-", @"\cellx"
                                                            };

        private bool dPIaware = true;

        private const int MaxControlWidth = 32232;
        #endregion

        /// <summary>
        /// It's the last zoom level, relative to the original size of the control
        /// </summary>
        private double lastzoomLevel;

        private bool callByPrintDoc = true;

        #region Initializers
        /// <summary>
        /// Constructor for the FluidLabel class
        /// </summary>
        /// <param name="useFontSettings">Indicates whether the font settings of the rich edit 5.0 control are used</param>
        public FluidLabel(bool useFontSettings)
        {
            // The box used for bitmaps and printing is created without the transparent window
            // style.
            printRtf = new RichTextBoxEx(false);

            // The rich edit choice is a static flag that is read when the window is created. The
            // lock keeps other constructors from changing it between setting it here and
            // initializing the components.
            lock (initLock)
            {
                RichTextBoxBase.UseRichEdit50 = useFontSettings;
                InitializeComponent();
            }

            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;

            CheckText();

            internalRtf.ScrollBars = RichTextBoxScrollBars.None;
            originalSize = new Size(this.Size.Width, this.Size.Height);
            
            // Going through the property hides the control and rebuilds the zones and the text
            // height.
            EditMode = false;

            this.useFontSettings = useFontSettings;
        }
        
        /// <summary>
        /// This is a serial method to construct a new instance of this class and setting its main parameters in only one instruction.
        /// This method doesn't use draw links, if you want to use links in your text, please, use the FluidLabel public
        /// constructor and set the property FluidLabel.DrawLinkRectangles to true
        /// </summary>
        /// <param name="parent">The control that would contain this instance</param>
        /// <param name="x">The x position of the new instance in the parent</param>
        /// <param name="y">The y position of the new instance in the parent</param>
        /// <param name="width">Desired width for the new instance</param>
        /// <param name="height">Desired height for the new instance</param>
        /// <param name="useFontSettings">Indicates whether the font settings of the rich edit 5.0 control are used</param>
        /// <returns>An instance of the FluidLabel class</returns>
        public static FluidLabel Create(Control parent, int x, int y, 
                                                int width, int height, bool useFontSettings)
        {       
            FluidLabel fr = new FluidLabel(width, height, useFontSettings)
            {
                Parent = parent,
                Location = new Point(x, y),
                originalLocation = new Point(x, y),
                EditMode = false,              
                DrawLinkRectangles = false
            };

            return fr;
        }
        #endregion

        #region Public Methods
       

        /// <summary>
        /// Set this control with some RTF text
        /// </summary>
        /// <param name="rtf">The RTF text</param>
        public void SetRtf(string rtf)
        {
            using (Graphics g = this.CreateGraphics()) {
                try {
                    rtfText = rtf;

                    // Scales the incoming RTF by 96 / DpiY and keeps the result as the new base
                    // text. For example, at 144 DPI the factor is about 0.667, so \fs24 becomes
                    // \fs16.
                    internalRtf.Rtf = printRtf.Rtf = rtfText = ScaleRtf(96f / g.DpiY);

                    CheckText();
                } catch {
                    internalRtf.Rtf = printRtf.Rtf = rtfText = "";
                }
            }
        }

        /// <summary>
        /// Set this control using a file as source for text to show
        /// </summary>
        /// <param name="filename">The filename that contains the RTF text to show</param>
        public void LoadRtfFile(string filename)
        {
            // A path that does not exist leaves the current text unchanged.
            if (File.Exists(filename))
            {
                using (Graphics g = this.CreateGraphics()) {
                    try {                        
                        // The scaling below reads rtfText, so the raw file text must be stored
                        // there first.
                        string s = File.ReadAllText(filename);
                        rtfText = s;
                        internalRtf.Rtf = printRtf.Rtf = rtfText = ScaleRtf(96f / g.DpiY);

                        CheckText();
                    } catch {
                        internalRtf.Rtf = printRtf.Rtf = rtfText = "";
                    }
                }
            }
        }

        /// <summary>
        /// Perform some checks on the RTF text contained in this instance and update some internal fields 
        /// relative to the height of the text and its active zones (links)
        /// </summary>
        public void CheckText()
        {
            activeZones = _c1d3_._f32ee_(internalRtf);
            // Both rich text boxes share the same zone list, so the rectangles they draw match the
            // zones used for hit testing.
            internalRtf.activeZones = printRtf.activeZones = activeZones;
            UpdateTextHeight();
        }

        /// <summary>
        /// Zoom this control, enlarging or reducing its size. The original size of the control is important,
        /// the procedure sets an original size when this instance is initialized. When an error occurs
        /// this method returns the same values of the actual zoom factor, otherwise return the obtained one.
        /// </summary>        
        /// <param name="factor">An arbitrary factor for zoom, ( 1 means no changes )</param>
        public double zoom(double factor)
        {
            return zoom(factor, false); 
        }
        public double zoom(double factor, bool print)
        {
            try {
                if (this.InvokeRequired) return factor;
                // Returns at once when the same factor is asked for again in the same print mode.
                // The RTF is then not rebuilt.
                if (Math.Abs(lastzoomLevel - factor) < 0.00001 && print == callByPrintDoc) return factor;
                if (this.snapshot != null) this.snapshot.Dispose();
                this.snapshot = null;
                lastzoomLevel = factor;
                callByPrintDoc = print;                
                counter = 0;
                factor = Math.Abs(factor);              
                var visible = this.Visible;
                // The control stays hidden while the RTF is scaled many times. Every exit path
                // below sets Visible to true and then restores the saved value.
                if (visible == true) this.Visible = false;

                zoomFactor = factor;
                // Each zoom starts again from the original size, location and RTF, so zoom factors
                // never add up from one call to the next.
                RestoreOriginal();                
                
                // Holds the line count of the unscaled text. A count of zero skips the height
                // search below.
                int font = lineCount;
                Graphics g = null;
                if (dPIaware == true) {
                    g = this.CreateGraphics();
                } else {
                    print = false;
                }
                // Sets the target height for the scaled text. For example, a textHeight of 200 at
                // factor 1.5 on screen gives 300. In print mode at 192 DPI X it gives 200 * 2 *
                // 1.5 = 600.
                newTextHeight = internalRtf.newTextHeight = printRtf.newTextHeight = (int)( textHeight * (print ? g.DpiX / 96 : 1) * factor);
                
                if (dPIaware == true) {
                    this.Size = new Size((int)(originalSize.Width * (print ? g.DpiX / 96 : 1) * factor),
                                                       (int)((originalSize.Height) * (print ? g.DpiY / 96 : 1) * factor));
                } else {
                    this.Size = new Size((int)(originalSize.Width * factor),
                                                    (int)((originalSize.Height) * factor));
                }
                // Keeps the width between 1 and MaxControlWidth and the height at least 1.
                if (this.Size.Width == 0) this.Size = new Size(1, this.Size.Height);
                else if (this.Size.Width > MaxControlWidth) this.Size = new Size(MaxControlWidth, this.Size.Height);
                if (this.Size.Height == 0) this.Size = new Size(this.Size.Width, 1);

                // Location was just restored to originalLocation, so this scales the original
                // position and not a position that was already zoomed.
                this.Location = new Point((int)(this.Location.X * factor), (int)(this.Location.Y * factor));

                if (dPIaware == true && g != null) g.Dispose();
                // With the font settings in use, the fonts are scaled directly by the factor and
                // no height search is done.
                if (useFontSettings) {
                    ScaleRtf(zoomFactor);
                    this.Visible = true;
                    this.Visible = visible;
                    return zoomFactor;
                }
                if (lineCount == 0 || font == 0) {
                    ScaleRtf(zoomFactor);
                    this.Visible = true;
                    this.Visible = visible;
                    return zoomFactor;
                }
                if (newTextHeight == 0) {
                    this.Visible = true;
                    this.Visible = visible;
                    return 0;
                };
                
                // The factor never goes below 0.1. That is the lower bound for the whole search.
                if (factor <= 0.1) {
                    ScaleRtf(0.1);
                    this.Visible = true;
                    this.Visible = visible;
                    return 0.1;
                };
                
                double facOld = 1;
                // diffOld is the original height minus the target height. A positive value means
                // the text must shrink, a negative value means it must grow, and zero means factor
                // 1 already fits.
                int diffOld = textHeight - newTextHeight;
                if (diffOld == 0) {
                    this.Visible = true;
                    this.Visible = visible;
                    return 1;
                }
                int sizeOld = GetMaxFontSize(); 
                double facNew = factor;
                int diffNew, sizeNew;
                do {
                   
                    // Moves the factor by steps of 1.3 until the height difference changes sign,
                    // so that facOld and facNew bracket the factor where the text height matches
                    // newTextHeight. A positive diffOld shrinks the factor and a negative one
                    // grows it. The loop also stops once the largest font reaches 1 or the factor
                    // falls to 0.1 or below.
                    facNew = diffOld > 0 ? facNew / 1.3 : facNew * 1.3;                    
                    ScaleRtf(facNew);
                    diffNew = textHeight - newTextHeight;
                    sizeNew = GetMaxFontSize();
                } while (diffNew * diffOld > 0 && sizeNew != 1 && facNew > 0.1);
                
                if (diffNew == 0 || sizeNew == 1) {
                    this.Visible = true;
                    this.Visible = visible;
                    return facNew;
                }
                // Orders the bracket so the Old values hold the smaller difference and the New
                // values the larger one. The interpolation below depends on this order.
                if (diffOld > diffNew) {
                    int d = diffOld; diffOld = diffNew; diffNew = d;
                    double t = facOld; facOld = facNew; facNew = t;
                    int s = sizeOld; sizeOld = sizeNew; sizeNew = s;
                }
                double facOvr;
                int diffOvr;
                int sizeOvr;
                do {
                   
                    // Regula falsi step: the straight line through (facOld, diffOld) and (facNew,
                    // diffNew) crosses zero here. For example, facOld 1 with diffOld -40 and
                    // facNew 0.5 with diffNew 20 give (1*20 - 0.5*(-40)) / (20 - (-40)) = 40 / 60
                    // ≈ 0.667.
                    facOvr = (facOld * diffNew - facNew * diffOld) / (diffNew - diffOld);
                    if (facOvr <= 0.1)
                    {
                        ScaleRtf(0.1);
                        this.Visible = true;
                        this.Visible = visible;
                        return 0.1;
                    }
                    ScaleRtf(facOvr);
                    diffOvr = textHeight - newTextHeight;
                    sizeOvr = GetMaxFontSize();
                    if (diffOvr == 0) { facOld = facOvr; break; }
                    // Replaces whichever end of the bracket has the same sign as the new
                    // difference, so the two ends keep opposite signs.
                    if (diffOvr < 0) {
                        facOld = facOvr;
                        diffOld = diffOvr;
                        sizeOld = sizeOvr;
                    }
                    else if (diffOvr > 0) {
                        facNew = facOvr;
                        diffNew = diffOvr;
                        sizeNew = sizeOvr;
                    }
                    if (Math.Abs(Math.Abs(sizeOld) - Math.Abs(sizeNew)) <= 1 && //La soluzione byFont (Abs) è troppo precisa, che non 
                        diffOld < 0 && diffNew > 0)                             //viene MAI raggiunto un risultato accettabile.
                        break;                                                  //Per esempio: diffOld = -10, diffNew = 10 , font 1 vs 1
                } while (diffNew - diffOld != 0);
                // When the last step did not tighten the New end, the text is scaled again with
                // facOld. This way the text shown matches the factor that is returned.
                if (diffNew == diffOvr) ScaleRtf(facOld);               

                this.Visible = true;
                this.Visible = visible;
                return facOld;
            } catch {
            }
            return factor;
        }

        private void RestoreOriginal()
        {
            this.Size = printRtf.Size = originalSize;

            this.Location = originalLocation;
            internalRtf.Rtf = printRtf.Rtf = rtfText;
        }

        /// <summary>
        /// Get active zone target text
        /// </summary>
        /// <param name="x">Point x of relative control</param>
        /// <param name="y">Point y of relative control</param>
        /// <returns></returns>
        public string GetTarget(int x, int y)
        {
            return GetTarget(new Point(x, y));
        }

        /// <summary>
        /// Get active zone target text
        /// </summary>
        /// <param name="p">Point p of relative control</param>
        /// <returns></returns>
        public string GetTarget(Point p)
        {
            foreach (_c1d3_ ap in activeZones) {
                if (ap._f32f4_(p)) return ap.target;
            }
            return null;
        }

        /// <summary>
        /// Recalculate Size of font
        /// </summary>
        /// <param name="facNew"></param>
        /// <returns></returns>
        private string ScaleRtf(double facNew)
        {
            counter++;
            string rich2 = "{0}(?<number>\\d+)";
            string number = "";
            int adr = 0;
            // Scaling always starts from rtfText, never from the text currently shown, so repeated
            // calls do not compound.
            string rich = rtfText;
            foreach (string pattern in patterns) {
                // Every number after a listed control word is multiplied by the factor and rounded
                // half up. For example, \fs24 at 1.5 becomes \fs36, and \fi-360 at 0.5 becomes
                // \fi-180. The sign is kept because the replacement writes the pattern back
                // unchanged.
                rich = Regex.Replace(rich, string.Format(rich2, "\\" + pattern), m => {
                    number = m.Groups["number"].Value;
                    adr = (int)(double.Parse(number) * facNew + 0.5);
                    // A value that would round to 0 is written as 1, so a size or spacing never
                    // becomes zero.
                    if (adr == 0) adr = 1;
                    return pattern + adr.ToString(); });
            }

            internalRtf.Rtf = printRtf.Rtf = rich;
            internalRtf.Refresh();
            printRtf.Refresh();
            
            return rich;
        }

        private int GetMaxFontSize()
        {
            string rich = @"\\fs(?<number>\d+)";
            // Starts at 1, so a text with no \fs word, or with only sizes below 1, reports 1. The
            // zoom search uses 1 to mean that the fonts cannot shrink further.
            int min = 1;
            foreach (Match m in Regex.Matches(internalRtf.Rtf, rich)) {
                int fontSize;
                int.TryParse(m.Groups["number"].Value, out fontSize);
                if (fontSize > min) min = fontSize;
            }

            return min;
        }
        #endregion

        #region Methods for printing and bitmap

        /// <summary>
        /// Create a Bitmap that represents a snapshot of the currently visible control at his current actual zoom value
        /// </summary>
        /// <returns>A bitmap derived from the instant snapshot of the control at the default screen DPIs</returns>        
        public Bitmap ToBitmap()
        {
            Bitmap bmp;
            using (Graphics g = this.CreateGraphics()) {
                try 
                {
                     bmp = ToBitmap(g.DpiX, g.DpiY);
                     return bmp;
                } 
                catch { return null; }
            }
        }

        /// <summary>
        /// Create a Bitmap that represents a snapshot of the currently visible control at his current actual zoom value
        /// </summary>
        /// <param name="dpiX">The DPI for X axis e.g. DesignDevice DPI</param>
        /// <param name="dpiY">The DPI for Y axis e.g DesignDevice DPI</param>
        /// <returns>A bitmap derived from the instant snapshot of the control at the supplied DPIs</returns>        
        public Bitmap ToBitmap(float dpiX, float dpiY)
        {
            using (Graphics g = this.CreateGraphics()) {    
                try                
                {    
                    // Converts the control size from screen DPI to the requested DPI. For example,
                    // a width of 300 at 96 screen DPI and 300 requested DPI gives 937 pixels.
                    Bitmap bmp = new Bitmap((int)((printRtf.Size.Width) * (dpiX / g.DpiX)),
                                                    (int)((printRtf.Size.Height) * (dpiY / g.DpiY)));
                    bmp.SetResolution(dpiX, dpiY);

                    Render(bmp);
                    // Frees the formatting data that the render cached in the rich edit control.
                    ReleaseRender(true);

                    return bmp;
                } 
                catch { return null; }
            }
        }

        /// <summary>
        /// Internal function that print this control
        /// </summary>
        /// <param name="g">Destination Graphics object</param>
        /// <param name="x">X position where to print in the Graphics g</param>
        /// <param name="y">Y position where to print in the Graphics g</param>
        /// <param name="printerMode">Set true when using PrintDocument, false when using bitmaps</param>
        /// <param name="recalculateOffset">Indicated whether we need to recalculate offset based on DPI</param>
        /// <returns></returns>
        public int print(Graphics g, int x, int y, bool printerMode, bool recalculateOffset)
        {
            if (g == null) return -1;
            using (Graphics g2 = this.CreateGraphics())
            {
                try
                {
                    // The visible client size is converted from screen DPI to the DPI of the
                    // target Graphics.
                    int result = Render(g, (int)(internalRtf.ClientRectangle.Width * g.DpiX / g2.DpiX),
                                          (int)(internalRtf.ClientRectangle.Height * g.DpiY / g2.DpiY),
                                          x, y, printerMode, recalculateOffset, false);
                    ReleaseRender(false);
                    return result;
                }
                catch
                {
                    return -1;
                }
            }
        }

        /// <summary>
        /// Method to set the size of the control.   
        /// </summary>
        /// <param name="width">Actual width</param>
        /// <param name="height">Actual heigth</param>
        public void SetOriginalSize(int width, int height)
        {
            try 
            {
                this.Size = printRtf.Size = new Size(width, height);
                originalSize = new Size(width, height);       
            } 
            catch 
            {
                this.Size = printRtf.Size = originalSize;    
            }
        }

        /// <summary>
        /// Try to move on the position relative to its parent.
        /// </summary>
        /// <param name="x"> New X</param>
        /// <param name="y"> New Y</param>
        public void move(int x, int y)
        {
            try 
            {
                this.Location = new Point(x, y);       
            } 
            catch 
            {
                this.Location = new Point(0, 0);      
            }
        }

        /// <summary>
        /// Initialize some fields to maintain consistency of draw operations and have the correct height of the control contained text
        /// </summary>
        private void UpdateTextHeight()
        {
            // The height is measured as the Y distance from the first line to the start of line
            // lineCount, added up one line at a time.
            lineCount = internalRtf.GetLineFromCharIndex(internalRtf.TextLength);
            textHeight = 0;
            for (int i = 0; i < lineCount; i++) {
                textHeight += internalRtf.GetPositionFromCharIndex(
                    internalRtf.GetFirstCharIndexFromLine(i + 1)).Y -
                        internalRtf.GetPositionFromCharIndex(internalRtf.GetFirstCharIndexFromLine(i)).Y;
            }
            internalRtf.textHeight = printRtf.textHeight = textHeight;
        }

        /// <summary>
        /// Copy this component to a Bitmap
        /// </summary>
        /// <param name="bmp">The output bitmap</param>
        private int Render(Bitmap bmp)
        {
            using (Graphics g = Graphics.FromImage(bmp))
            {
                try
                {                    
                    return Render(g, bmp.Width, bmp.Height, false, false, true);
                }
                catch
                {
                    return -1;
                }
            }
        }


        private int Render(Graphics g, int width, int height, bool printerMode, bool recalculateOffset, bool offscreenBitmap)
        {
            if (g == null) return -1;

            return Render(g, width, height, 0, 0, printerMode, recalculateOffset, offscreenBitmap);
        }

        private int Render(Graphics g, int width, int height, int x, int y, bool printerMode, bool recalculateOffset, bool offscreenBitmap)
        {
            if (g == null) return -1;
            int ret;
           
            // Bitmaps are drawn from the print box and everything else from the visible box.
            // ReleaseRender must be called with the same flag.
            if (offscreenBitmap)
                ret = printRtf.Render(g, width, height, x, y, printerMode, recalculateOffset);
            else
                ret = internalRtf.Render(g, width, height, x, y, printerMode, recalculateOffset);                

            if (drawFrames)
            {
                Rectangle rect = new Rectangle();
                rect.X = x;
                rect.Y = y;
                // In printer mode the frame follows the zoomed original size, otherwise the client
                // area. The -1 keeps the right and bottom edges inside the area.
                rect.Width = (printerMode ?  (int)(originalSize.Width * zoomFactor) : this.ClientRectangle.Width) -  1;
                rect.Height = (printerMode ? (int)(originalSize.Height * zoomFactor) : this.ClientRectangle.Height) -  1;

                g.DrawRectangle(Pens.Black, rect);
            }
            return ret;
        }

        private void ReleaseRender(bool offscreenBitmap)
        {
            if (offscreenBitmap)
            {
                printRtf.ReleaseRender();
                return;
            }
            internalRtf.ReleaseRender();
        }
   
        #endregion


        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Middle of the constructor method responsible for the initialization of child components
        /// </summary>
        private void InitializeComponent()
        {
            internalRtf = new RichTextBoxEx();
            this.SuspendLayout();
            // 
            // internalRtf
            // 
            internalRtf.BackColor = Color.White;
            internalRtf.BorderStyle = BorderStyle.None;
            internalRtf.Cursor = Cursors.Arrow;
            internalRtf.DetectUrls = false;
            internalRtf.Dock = DockStyle.Fill;
            internalRtf.DrawRectangles = true;
            internalRtf.Location = new Point(0, 0);
            internalRtf.Name = "internalRtf";
            internalRtf.Size = new Size(150, 150);
            internalRtf.TabIndex = 0;
            internalRtf.Text = "";
            internalRtf.MouseClick += fluidRichTextBoxMouseClick;
            internalRtf.TextChanged += fluidRichTextBoxTextChanged;
            internalRtf.MouseMove += fluidRichTextBoxMouseMove;
            // 
            // FluidLabel
            // 
            this.BackColor = SystemColors.Control;
            Controls.Add(internalRtf);
            Name = "FluidLabel";
            SizeChanged += FluidLabelSizeChanged;
            ResumeLayout(false);

        }

        #endregion

        #region Private Fields
        private bool editMode = false;

        private bool useFontSettings;

        private bool drawFrames = false;

        /// <summary>
        /// Original height of the text
        /// </summary>
        private int textHeight;

        private int newTextHeight = 0;

        public Bitmap snapshot = null;

        public int counter = 0;

        private RichTextBoxEx printRtf; //Fonte per il PrintDocument

        /// <summary>
        /// Zoom factor
        /// </summary>
        public double zoomFactor = 1;

        /// <summary>
        /// Lines number
        /// </summary>
        private int lineCount;

        private List<_c1d3_> activeZones;

        private static object initLock = new object();

        /// <summary>
        /// Internally used to render the text
        /// </summary>
        private RichTextBoxEx internalRtf;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion
    }

    #region RichTextBoxBase
    /// <summary>
    /// Internal class to replace standard RichTextBox for horizontal interior padding
    /// </summary>
    public class RichTextBoxBase : RichTextBox
    {
        private bool transparent = false;

        /// <summary>
        /// Create a new instance of the RichTextBoxBase class
        /// </summary>
        /// <param name="transparent">Whether the window is created with a transparent extended style</param>
        public RichTextBoxBase(bool transparent)
        {

            this.transparent = transparent;
        }

        /// <summary>
        ///  The CreateParams contain information about how the rich edit control is to be instantiated.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                if (useRichEdit50) {
                    // The module is loaded once per process and the handle is kept in a static
                    // field. A value below 32 is treated as a load failure.
                    if (richEditModule == IntPtr.Zero) {
                        richEditModule = LoadLibrary("msftedit.dll");
                        if (richEditModule.ToInt64() < 32) throw new Win32Exception(Marshal.GetLastWin32Error(), "Unable to load msftedit.dll");
                    }

                    CreateParams cp = base.CreateParams;
                    // This window class requires msftedit.dll to be loaded first. Because the
                    // class is replaced, the scroll bar and border styles are set again below.
                    cp.ClassName = "RichEdit50W";

                    if (Multiline) {
                        if ((ScrollBars & RichTextBoxScrollBars.Horizontal) != 0 && !WordWrap) {
                            cp.Style |= 0x100000; /*WS_HSCROLL*/
                            if ((ScrollBars & RichTextBoxScrollBars.ForcedHorizontal) == RichTextBoxScrollBars.ForcedHorizontal) cp.Style |= 0x2000; /*ES_DISABLENOSCROLL*/
                        }
                        if ((ScrollBars & RichTextBoxScrollBars.Vertical) != 0) {
                            cp.Style |= 0x200000; /*WS_VSCROLL*/
                            if ((ScrollBars & RichTextBoxScrollBars.ForcedVertical) == RichTextBoxScrollBars.ForcedVertical) cp.Style |= 0x2000; /*ES_DISABLENOSCROLL*/
                        }
                    }

                    // A single fixed border is drawn as a client edge instead of a plain border.
                    if (BorderStyle.FixedSingle == base.BorderStyle && (cp.Style & 0x00800000 /*WS_BORDER*/) != 0) {
                        //Apply WS_EX_CLIENTEDGE for various Visual styles.
                        cp.Style &= ~0x00800000; /*WS_BORDER*/
                        cp.ExStyle |= 0x00000200; /*WS_EX_CLIENTEDGE*/
                    }

                    return cp;
                }
                else {
                    CreateParams cp = base.CreateParams;
                    // The transparent extended style is applied only when the RichEdit 5.0 class
                    // is not in use.
                    if (transparent) { cp.ExStyle |= 0x00000020; }//WS_EX_TRANSPARENT
                    return cp;
                }


            }
        }

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern IntPtr LoadLibrary(string path);

        public static bool UseRichEdit50
        {
            get { return useRichEdit50; }
            set { useRichEdit50 = value; }
        }

        private static bool useRichEdit50 = false;

        private static IntPtr richEditModule;//msftedit.dll
    }
    #endregion

    #region RichTextBoxEx
    /// <summary>
    /// Internal class to replace standard rich text box showing a more precise sized text
    /// </summary>
    internal class RichTextBoxEx : RichTextBoxBase
    {
        #region Import functions from user32.dll

        private const int WM_PAINT = 0x000F;
        public int textHeight;
        public int newTextHeight;
        private const int WM_MOUSEMOVE = 0x200;
        private const int WM_KEYDOWN = 0x100;
        private const int WM_KEYUP = 0x101;
        private const int WM_LBUTTONDBLCLK = 0x203;        

        private const int WM_USER = 0x400;
        private const int EM_FORMATRANGE = WM_USER + 57;
        private const int RenderText = 1;

        private const int RightPadding = -2;
        private const int BottomPadding = 20;

        /// <summary>
        /// Sends a message to the specified window.
        /// </summary>
        /// <param name="hWnd"></param>
        /// <param name="Msg"></param>
        /// <param name="wParam"></param>
        /// <param name="lParam"></param>
        /// <returns></returns>
        [DllImport("user32.dll")]
        static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, IntPtr lParam);

        /// <summary>
        /// Selectively hides the caret for the specified window. Invoked if no more focus.
        /// </summary>
        /// <param name="hWnd"></param>
        /// <returns></returns>
        [DllImport("user32.dll")]
        public static extern Boolean HideCaret(IntPtr hWnd);

        #endregion

        #region Private Fields

        /// <summary>
        /// 'rect' structure used by the DLL
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        /// <summary>
        /// 'charrange' structure used by the DLL
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct CHARRANGE
        {
            public int cpMin;
            public int cpMax;
        }

        /// <summary>
        /// 'formatrange'  structure used by the DLL
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct FORMATRANGE
        {
            //we might think that hdc and hdcTarget are the same, however
            //careful: SendMessage call changes hdc to 0 after being sent
            public IntPtr hdc;           //HDC
            public IntPtr hdcTarget;     //HDC
            public RECT rc; // Range to render.
            public RECT rcPage; //The entire print area as a rectangle.
            public CHARRANGE chrg; // Range of text to print.
        }

        /// <summary>
        /// Indicates whether the outline rectangles are drawn after each paint
        /// </summary>
        private bool drawRectangles;     

        #endregion

        #region Public Properties 
               
        /// <summary>
        /// Indicate whether we drowh rectangles or not
        /// </summary>
        public bool DrawRectangles
        {
            get { return drawRectangles; }
            set { drawRectangles = value; }
        }
        #endregion

        #region Public Methods

        public RichTextBoxEx() : this(true) {}

        /// <summary>
        /// Active zones outlined when painting
        /// </summary>
        public List<_c1d3_> activeZones = new List<_c1d3_>();
        public RichTextBoxEx(bool transparent) : base(transparent) 
        {
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;
        }

        /// <summary>
        /// After a paint message, draws the outline rectangles when enabled
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // The outline rectangles are drawn after the base paint, so they appear on top of the
            // text.
            if (drawRectangles && m.Msg == WM_PAINT) {
                using (Graphics g = this.CreateGraphics()) {
                    try {
                        OnPaint(new PaintEventArgs(g, this.ClientRectangle));
                    } catch {
                    }
                }
            }
        }

        /// <summary>
        /// Paint this control 
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e) 
        {
            Graphics g = e.Graphics;
            if (g == null) return;

            using (Pen p = new Pen(Color.Red, 1)) {
                foreach (_c1d3_ ap in activeZones) {
                    Rectangle rect = ap._f32f5_();
                    g.DrawRectangle(p, rect);
                }
            } 
            
            using (Pen p = new Pen(Brushes.LightGreen, 1)) {
                // The light green rectangle shows the original text height and the dark green one
                // shows the target height after zoom.
                g.DrawRectangle(p, new Rectangle(1, 1, (this.ClientRectangle.Width - 2), textHeight));
            }

            using (Pen p = new Pen(Brushes.DarkGreen, 1))
            {
                g.DrawRectangle(p, new Rectangle(1, 1, (this.ClientRectangle.Width - 2), newTextHeight));
            }
            
        }

        public int Render(Graphics g, int width, int heigth, bool recalculateOffset) {return Render(g, width, heigth, 0, 0, false, recalculateOffset);}
        
        /// <summary>
        /// Internal method to set the current formatted text inside a bitmap or printer device setting the output area as specified
        /// </summary>
        /// <param name="g">The output destination Graphics element : bitmap or printer page</param>
        /// <param name="width">Desired width</param>
        /// <param name="heigth">Desired height</param>
        /// <param name="recalculateOffset"></param>
        /// <returns></returns>
        public int Render(Graphics g, int width, int heigth, int x, int y, bool printermode, bool recalculateOffset)
        {
            if (g == null) return -1;
            try
            {
                if (this.InvokeRequired) return -1;
                float dpiX = g.DpiX;
                float dpix = g.DpiY;
                // Converts the offset from screen pixels to pixels of the target device.
                if (recalculateOffset) {
                    using (Graphics g1 = this.CreateGraphics()) {
                        x = (int)(x * g.DpiX / g1.DpiX);
                        y = (int)(y * g.DpiY / g1.DpiY);
                    }
                }

                //Find out the exact render area in twips.
                IntPtr hdc = g.GetHdc(); //PrinterGraphics
               
                CHARRANGE charrange; //Range of text to print 
                charrange.cpMin = 0; //print the entire
                // cpMax -1 together with cpMin 0 renders the whole text.
                charrange.cpMax = -1; //range of text.
                
                RECT rect;
                rect.top = ToTwips(y, dpix);
                // The bottom is extended by BottomPadding pixels. The left edge starts 1 pixel in,
                // and the right edge moves in by 2 pixels. In printer mode it moves in a further
                // 257 twips.
                rect.bottom = ToTwips(heigth + BottomPadding + y, dpix);
                rect.left = ToTwips(0 + 1 + x, dpiX);
                rect.right = ToTwips(width + RightPadding + x , dpiX) - (printermode ? 257 : 0);

                FORMATRANGE fmtRange;
                fmtRange.chrg = charrange; //Range of text to print
                fmtRange.hdc = hdc;            
                fmtRange.hdcTarget = hdc;             
                fmtRange.rc = rect; //Range to format, specify any rectangle with proper right and bottom margins,  doesn't work in preview, but works when printing.
                fmtRange.rcPage = rect; //Total range of text

                int direction = RenderText;

                // The structure is copied into unmanaged memory for SendMessage and freed right
                // after the call, before the HDC is released.
                IntPtr lParam = Marshal.AllocCoTaskMem(Marshal.SizeOf(fmtRange));
                Marshal.StructureToPtr(fmtRange, lParam, false);
                               
                // A nonzero wParam renders the text into the HDC, not only measures it.
                int result = SendMessage(this.Handle, EM_FORMATRANGE, direction, lParam);

                Marshal.FreeCoTaskMem(lParam);
                g.ReleaseHdc(hdc); //ReleaseHdc 'hdc'
                return result;
            }
            catch { }
            return -1;
        }

        private int ToTwips(int n, float dpi)
        {
            // Converts pixels to twips at 1440 per inch. For example, 96 pixels at 96 DPI is 1440
            // twips.
            return (int)((n / dpi) * 1440); //1440 twips per inch
        }

        /// <summary>
        /// Releases the formatting information cached by the rich edit control
        /// </summary>
        public void ReleaseRender()
        {
            try 
            {
                if (this.InvokeRequired) return;
                IntPtr hdc = new IntPtr(0);
                // EM_FORMATRANGE with a null lParam frees the formatting data cached by the
                // earlier render calls.
                int result = SendMessage(this.Handle, EM_FORMATRANGE, 0, hdc);
                return;
            } 
            catch { }
        }
        #endregion

     
    }
    #endregion

    #region Event Arguments

    /// <summary>
    /// Defines the interface EventArgs that carries the TargetName parameter for the click of an active zone in the text
    /// </summary>
    public class LinkClickedEventArgs : EventArgs 
    {
        private string target;

        /// <summary>
        /// Gets the value for the click of an active zone in the text
        /// </summary>
        public string Target
        {
            get { return target; }
        }
        public LinkClickedEventArgs(string target) { this.target = target; }
    }

    /// <summary>
    /// Defines the interface EventArgs that carries the TargetName parameter for the link enter of the mouse in an active zone of the text
    /// </summary>
    public class LinkEnterEventArgs : EventArgs
    {
        private string target;
        /// <summary>
        /// Gets the value for the link enter of the mouse in an active zone of the text
        /// </summary>
        public string Target
        {
            get { return target; }
        }
        public LinkEnterEventArgs(string target) { this.target = target; }
    }    
#endregion
}
