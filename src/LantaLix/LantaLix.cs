using System;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using System.Drawing;

#pragma warning disable 1591
namespace LantaLix
{
    /// <summary>
    /// Class for creating and saving pdf (Portable Document Format) files.
    /// 
    /// Units in this class are (if no special explanation is given) always in cm.
    /// 
    /// You can also use the PDFSharp library directly if you want. But this wrapper
    /// library hopefully gives the answers to the questions people commonly ask because
    /// there is no other C# wrapper library for simple pdf files available. Look at 
    /// http://pdfsharp.com/PDFsharp/index.php?option=com_content&task=view&id=1&Itemid=27
    /// to learn to use the library yourself.
    /// </summary>
    public class ELSATIX
    {
        #region VARIABLES
        #region members without global properties
        /// <summary>
        /// Inner PdfSharpPdfDocument object.
        /// </summary>
        private PdfDocument pdfSharpDoc;
        /// <summary>
        /// The page where you are currently writing to.
        /// </summary>
        private PdfPage currentPage;
        /// <summary>
        /// Current pen.
        /// </summary>
        private XPen currentPen;
        /// <summary>
        /// Current link pen.
        /// </summary>
        private XPen currentLinkPen;
        /// <summary>
        /// Current brush.
        /// </summary>
        private XSolidBrush currentBrush;
        /// <summary>
        /// Current link brush.
        /// </summary>
        private XSolidBrush currentLinkBrush;
        /// <summary>
        /// Current font.
        /// </summary>
        private System.Drawing.Font currentFont;
        /// <summary>
        /// Current link font.
        /// </summary>
        private System.Drawing.Font currentLinkFont;

        /// <summary>
        /// Height of the pdf page (+with the current value of this, if you create another new page).
        /// </summary>
        private double height;
        /// <summary>
        /// With of the pdf page (+with the current value of this, if you create another new page).
        /// </summary>
        private double width;
        /// <summary>
        /// Current global matrix.
        /// </summary>
        private XMatrix currentMatrix = new XMatrix();
        /// <summary>
        /// dpi
        /// </summary>
        private double dpi = 300;
        /// <summary>
        /// A font name has been set for the link font.
        /// </summary>
        private bool changedCurrentFont;
        /// <summary>
        /// Sets some specifications for current font (if link font is used).
        /// </summary>
        private bool useLinkFontSize, useLinkFontBold, useLinkFontItalic, useLinkFontUnderline, useLinkFontStrikeout;
        /// <summary>
        /// Set color for link pen?
        /// </summary>
        private bool changedLinkFontColor;
        /// <summary>
        /// Changed text color (for link)?
        /// </summary>
        private bool changedLinkBrushColor;
        #endregion
        #region members with global properties
        /// <summary>
        /// Gets/ sets the transformation matrix.
        /// </summary>
        public PdfSharp.Drawing.XMatrix matrix
        {
            get { return currentMatrix; }
            set { currentMatrix = value; }
        }
        /// <summary>
        /// Get or set font used to write text. It can be changed
        /// during the writing of the text (if several fonts are needed for
        /// one string). In this case you can stop writing the string, just
        /// change the current font and proceed to write the string - all you
        /// have to do is to begin writing each new string at the position where
        /// the old one stopped. 
        /// 
        /// Warning: the font size will be conserved in "font world" units and the
        /// font itself won't be most likely the one requested to be used (default font is set if
        /// the font (name) doesn't exist on the system).
        /// 
        /// You can find more information here: http://pdfsharp.com/PDFsharp/index.php?option=com_content&task=view&id=1&Itemid=27and here: http://wiki.creativecommons.org/File:Sample-of-font-families.svg
        /// </summary>
        public System.Drawing.Font font
        {
            get
            {
                // Built lazily from the system default font, in world units like any font set
                // through the setter.
                if (currentFont == null)
                {
                    System.Drawing.Font def = System.Drawing.SystemFonts.DefaultFont;
                    System.Drawing.Font conv = new System.Drawing.Font(def.FontFamily, def.Size,
                    def.Style, System.Drawing.GraphicsUnit.World);
                    currentFont = conv;
                }
                return currentFont;
            }
            set
            {
                currentFont = value;
                // don't beleive that this is useless - it will be resetted if I don't do this!
                // so don't erase it yourself.
                System.Drawing.Font conv = new System.Drawing.Font(value.FontFamily, value.Size,
                value.Style, System.Drawing.GraphicsUnit.World);
                currentFont = conv;
            }
        }
        /// <summary>
        /// Get or set link font used to write text of links. It can be changed
        /// during the writing of the text (if several fonts are needed for
        /// one string). In this case you can stop writing the string, just
        /// change the current font and proceed to write the string - all you
        /// have to do is to begin writing each new string at the position where
        /// the old one stopped. 
        /// 
        /// Warning: the font size will be conserved in "font world" units and the
        /// font itself won't be most likely the one requested to be used (default font is set if
        /// the font (name) doesn't exist on the system).
        /// 
        /// You can find more information here: http://pdfsharp.com/PDFsharp/index.php?option=com_content&task=view&id=1&Itemid=27and here: http://wiki.creativecommons.org/File:Sample-of-font-families.svg
        /// </summary>
        public System.Drawing.Font linkFont
        {
            get
            {
                if (currentLinkFont == null)
                {
                    System.Drawing.Font def = System.Drawing.SystemFonts.DefaultFont;
                    System.Drawing.Font conv = new System.Drawing.Font(def.FontFamily, def.Size,
                    def.Style, System.Drawing.GraphicsUnit.World);
                    currentLinkFont = conv;
                }
                return currentLinkFont;
            }
            set
            {
                currentLinkFont = value;
                // don't beleive that this is useless - it will be resetted if I don't do this!
                // so don't erase it yourself.
                System.Drawing.Font conv = new System.Drawing.Font(value.FontFamily, value.Size,
                value.Style, System.Drawing.GraphicsUnit.World);
                currentLinkFont = conv;
            }
        }

        /// <summary>
        /// Get the brush. If the brush.color.isTransparent then brush will return null. So take
        /// care if you use this value.
        /// </summary>
        public PdfSharp.Drawing.XSolidBrush brush
        {
            get
            {
                if (currentBrush == null)
                    currentBrush = new PdfSharp.Drawing.XSolidBrush(PdfSharp.Drawing.XColors.White);
                // A transparent brush is returned as null so PDFsharp draws only the outline;
                // callers must allow for null.
                if (currentBrush.Color == PdfSharp.Drawing.XColors.Transparent)
                    return null;
                return currentBrush;
            }
            set
            {
                currentBrush = value;
            }
        }
        /// <summary>
        /// Get the brush for links. If the brush.color.isTransparent then brush will return null. So take
        /// care if you use this value.
        /// </summary>
        public PdfSharp.Drawing.XSolidBrush linkBrush
        {
            get
            {
                if (currentLinkBrush == null)
                    currentLinkBrush = new PdfSharp.Drawing.XSolidBrush(brush.Color);
                if (currentLinkBrush.Color == PdfSharp.Drawing.XColors.Transparent)
                    return null;
                return currentLinkBrush;
            }
            set
            {
                currentLinkBrush = value;
            }
        }
        /// <summary>
        /// Get the pen.
        /// </summary>
        public PdfSharp.Drawing.XPen pen
        {
            get
            {
                if (currentPen == null)
                    currentPen = new PdfSharp.Drawing.XPen(PdfSharp.Drawing.XColors.Black);
                return currentPen;
            }
            set
            {
                currentPen = value;
            }
        }
        /// <summary>
        /// Get the pen for links.
        /// </summary>
        public PdfSharp.Drawing.XPen linkPen
        {
            get
            {
                if (currentLinkPen == null)
                    currentLinkPen = new PdfSharp.Drawing.XPen(PdfSharp.Drawing.XColors.Black);
                return currentLinkPen;
            }
            set
            {
                currentLinkPen = value;
            }
        }
        /// <summary>
        /// Get the page count of the pdf document.
        /// </summary>
        public int PageCount
        {
            get
            {
                if (pdfSharpDoc == null)
                    return 0;
                return pdfSharpDoc.PageCount;
            }
        }
        /// <summary>
        /// Get the width of the pdf page (+with the current value of this, if you create another new page).
        /// </summary>
        public double widthInCm
        {
            get
            {
                if (currentPage == null)
                    return -1;
                // Despite the name this gives the page width in points, and -1 before the first
                // page.
                return currentPage.Width.Point;
            }
        }
        /// <summary>
        /// Get the height of the pdf page (+with the current value of this, if you create another new page).
        /// </summary>
        public double heightInCm
        {
            get
            {
                if (currentPage == null)
                    return -1;
                // Height in points as well, and -1 before the first page.
                return currentPage.Height.Point;
            }
        }
        /// <summary>
        /// Get or set dpi as current unit for all integers. Default is dpi of 300.
        /// 
        /// (dpi --> dots per inch)
        /// 
        /// 1 inch = 2.54 cm
        /// 
        /// E.g.: If you have an pdf (document), which you want to use with the distance of 1 cm on a page, then
        /// you can set the value to: 300, for 300 dpi.
        /// 
        /// You can find more information here: http://pdfsharp.com/PDFsharp/index.php?option=com_content&task=view&id=1&Itemid=27
        /// </summary>
        public double integerDPI
        {
            // Every coordinate is multiplied by 72 / dpi; at 300 dpi one unit is 0.24 pt, at 72
            // dpi one unit is one point.
            get { return dpi; }
            set
            {
                // Zero would make the unit factor 72 / dpi divide by zero, so it is replaced by 1.
                if (value == 0 || Math.Abs(value) < double.Epsilon)
                    dpi = 1;
                else
                    dpi = value;
            }
        }
        #endregion
        #endregion VARIABLES
        #region METHODS

        /// <summary>
        /// Creates a new Fluid DS PDF document object.
        /// </summary>
        /// <param name="widthInCm">The width of the pdf page.</param>
        /// <param name="heightInCm">The height of the pdf page.</param>
        public ELSATIX(double widthInCm, double heightInCm)
        {
            // Both sizes must be positive; they are kept in cm for newPage().
            if (heightInCm <= 0) throw new ArgumentOutOfRangeException("heightInCm", "Value must be greater than 0.");
            if (widthInCm <= 0) throw new ArgumentOutOfRangeException("widthInCm", "Value must be greater than 0.");
            // PDFsharp finds no fonts by itself outside Windows.
            if (PdfSharp.Fonts.GlobalFontSettings.FontResolver == null)
                PdfSharp.Fonts.GlobalFontSettings.FontResolver = new FontResolver();
            pdfSharpDoc = new PdfDocument();
            // Page content streams are compressed when saved.
            pdfSharpDoc.Options.CompressContentStreams = true;
            this.height = heightInCm;
            this.width = widthInCm;
        }
        /// <summary>
        /// Saves the pdf document.
        /// </summary>
        /// <param name="filename">Path and filename (string) where should the file be saved.</param>
        /// <param name="openAfterSave">File should afterwards be opened with the associated file program?</param>
        /// <returns></returns>
        public bool save(string filename, bool openAfterSave)
        {
            if (pdfSharpDoc == null) throw new NullReferenceException("No inner pdf sharp pdfDocument.");
            try
            {
                // Any exception from saving is turned into false, so the caller gets no reason;
                // the file is opened only after a save that worked.
                pdfSharpDoc.Save(filename);
            }
            catch (Exception)
            {
                return false;
            }
            if (openAfterSave)
                System.Diagnostics.Process.Start(filename);
            return true;
        }
        /// <summary>
        /// Adds a new page to the pdf document (with the
        /// height and width in constructor).
        /// 
        /// Overload out of constructor.
        /// </summary>
        public bool newPage()
        {
            // Uses the size given to the constructor.
            return newPage(width, height);
        }
        /// <summary>
        /// Adds a new page to the pdf document (with the
        /// argument height and width in cm).
        /// </summary>
        public bool newPage(double widthInCm, double heightInCm)
        {
            if (pdfSharpDoc == null) return false;
            if (heightInCm <= 0) throw new ArgumentOutOfRangeException("heightInCm", "Value must be greater than 0.");
            if (widthInCm <= 0) throw new ArgumentOutOfRangeException("widthInCm", "Value must be greater than 0.");
            // The new page becomes the page all later drawing goes to; earlier pages cannot be
            // drawn on again through this class.
            currentPage = pdfSharpDoc.AddPage();
            // Sizes are given to PDFsharp in cm and kept in points.
            currentPage.Height = new XUnit(heightInCm, XGraphicsUnit.Centimeter);
            currentPage.Width = new XUnit(widthInCm, XGraphicsUnit.Centimeter);
            return true;
        }
        /// <summary>
        /// Sets the author property of the pdf document.
        /// </summary>
        /// <param name="author">Author name.</param>
        /// <returns></returns>
        public bool setAuthor(string author)
        {
            if (pdfSharpDoc == null) return false;
            pdfSharpDoc.Info.Author = author;
            return true;
        }
        /// <summary>
        /// Sets the creator property of the pdf document.
        /// </summary>
        /// <param name="creator">Creator name.</param>
        /// <returns></returns>
        public bool setCreator(string creator)
        {
            if (pdfSharpDoc == null) return false;
            pdfSharpDoc.Info.Creator = creator;
            return true;
        }
        /// <summary>
        /// Sets the keyword property of the pdf document.
        /// </summary>
        /// <param name="keywords">Additional keywords for this document.</param>
        /// <returns></returns>
        public bool setKeywords(string keywords)
        {
            if (pdfSharpDoc == null) return false;
            pdfSharpDoc.Info.Keywords = keywords;
            return true;
        }
        /// <summary>
        /// Sets the producer property of the pdf document.
        /// </summary>
        /// <param name="producer">Producer of this document.</param>
        /// <returns></returns>
        public bool setProducer(string producer)
        {
            if (pdfSharpDoc == null) return false;
            pdfSharpDoc.Info.Elements.SetString("/Producer", producer);
            return true;
        }
        /// <summary>
        /// Sets the subject property of the pdf document.
        /// </summary>
        /// <param name="subject">Subject of this document.</param>
        /// <returns></returns>
        public bool setSubject(string subject)
        {
            if (pdfSharpDoc == null) return false;
            pdfSharpDoc.Info.Subject = subject;
            return true;
        }
        /// <summary>
        /// Sets the title property of the pdf document.
        /// </summary>
        /// <param name="title">Title of this document.</param>
        /// <returns></returns>
        public bool setTitle(string title)
        {
            if (pdfSharpDoc == null) return false;
            pdfSharpDoc.Info.Title = title;
            return true;
        }
        /// <summary>
        /// Sets the creationDate property of the pdf document out of an DateTime.
        /// </summary>
        /// <param name="date">Creation date of this document.</param>
        /// <returns></returns>
        public bool setCreationDate(DateTime date)
        {
            if (pdfSharpDoc == null) return false;
            pdfSharpDoc.Info.CreationDate = date;
            return true;
        }
        /// <summary>
        /// Sets the creationDate property of the pdf document out of an FromOADate(num).
        /// </summary>
        /// <param name="date">Creation date of this document as OLE Automation date.</param>
        /// <returns></returns>
        public bool setCreationDate(double date)
        {
            if (pdfSharpDoc == null) return false;
            try
            {
                // FromOADate throws for values outside the OLE date range; that case returns false
                // and the date is not changed.
                pdfSharpDoc.Info.CreationDate = DateTime.FromOADate(date);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sets the pen's values. Color values must be a number between 0 and 255.
        /// </summary>
        /// <param name="r">red</param>
        /// <param name="g">green</param>
        /// <param name="b">blue</param>
        /// <param name="a">(0-1)</param>
        public void setSolidPen(byte r, byte g, byte b, double a)
        {
            setSolidPen(r, g, b, a, false);
        }
        /// <summary>
        /// Sets the pen's values. Color values must be a number between 0 and 255.
        /// </summary>
        /// <param name="r">red</param>
        /// <param name="g">green</param>
        /// <param name="b">blue</param>
        /// <param name="a">(0-1)</param>
        /// <param name="useForLink">if set to true the link pen is set</param>
        public void setSolidPen(byte r, byte g, byte b, double a, bool useForLink)
        {
            // For links only, a negative alpha means "no own link color": the flag is cleared and
            // the pen is left as it was.
            if (useForLink)
                if (a < 0)
                {
                    changedLinkFontColor = false;
                    return;
                }
            try
            {
                XColor c = alphaRgbToColor(r, g, b, a);
                if (useForLink)
                {
                    changedLinkFontColor = true;
                    linkPen.Color = c;
                }
                else
                    pen.Color = c;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Sets the pen's values. All values must be a number between 0.0 and 1.0.
        /// </summary>
        /// <param name="r">red</param>
        /// <param name="g">green</param>
        /// <param name="b">blue</param>
        /// <param name="a">(0-1)</param>
        public void setSolidPen(double r, double g, double b, double a)
        {
            setSolidPen(r, g, b, a, false);
        }
        /// <summary>
        /// Sets the pen's values. All values must be a number between 0.0 and 1.0.
        /// </summary>
        /// <param name="r">red</param>
        /// <param name="g">green</param>
        /// <param name="b">blue</param>
        /// <param name="a">(0-1)</param>
        /// <param name="useForLink">if set to true the link pen is set</param>
        public void setSolidPen(double r, double g, double b, double a, bool useForLink)
        {
            // Any negative component clears the link color flag instead of throwing, so link text
            // goes back to the normal brush.
            if (useForLink)
                if ((r < 0) || (g < 0) || (b < 0) || (a < 0))
                {
                    changedLinkFontColor = false;
                    return;
                }
            try
            {
                XColor c = alphaRgbToColor(r, g, b, a);
                if (useForLink)
                {
                    linkPen.Color = c;
                    changedLinkFontColor = true;
                }
                else
                    pen.Color = c;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Sets the pen's values.
        /// </summary>
        /// <param name="color">A System.Drawing.Color object</param>
        public void setSolidPen(System.Drawing.Color color)
        {
            setSolidPen(color, false);
        }
        /// <summary>
        /// Sets the pen's values.
        /// </summary>
        /// <param name="color">A System.Drawing.Color object</param>
        /// <param name="useForLink">if set to true the link pen is set</param>
        public void setSolidPen(System.Drawing.Color color, bool useForLink)
        {
            if (useForLink)
            {
                linkPen.Color = XColor.FromArgb(color.ToArgb());
                changedLinkFontColor = true;
            }
            else
            {
                pen.Color = XColor.FromArgb(color.ToArgb());
            }
        }

        /// <summary>
        /// Sets the brush's values. Color values must be a number between 0 and 255.
        /// </summary>
        /// <param name="r">red</param>
        /// <param name="g">green</param>
        /// <param name="b">blue</param>
        /// <param name="a">(0-1)</param>
        public void setSolidBrush(byte r, byte g, byte b, double a)
        {
            setSolidBrush(r, g, b, a, false);
        }
        /// <summary>
        /// Sets the brush's values. Color values must be a number between 0 and 255.
        /// </summary>
        /// <param name="r">red</param>
        /// <param name="g">green</param>
        /// <param name="b">blue</param>
        /// <param name="a">(0-1)</param>
        /// <param name="useForLink">if set to true the link brush is set</param>
        public void setSolidBrush(byte r, byte g, byte b, double a, bool useForLink)
        {
            // Same rule for the link brush: a negative alpha makes link text use the normal brush
            // again.
            if (useForLink)
                if (a < 0)
                {
                    changedLinkBrushColor = false;
                    return;
                }
            try
            {
                XColor c = alphaRgbToColor(r, g, b, a);
                // Goes through the Color overload so the link flag is set in one place.
                setSolidBrush(c.ToGdiColor(), useForLink);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Sets the brush's values. All values must be a number between 0.0 and 1.0.
        /// </summary>
        /// <param name="r">red</param>
        /// <param name="g">green</param>
        /// <param name="b">blue</param>
        /// <param name="a">(0-1)</param>
        public void setSolidBrush(double r, double g, double b, double a)
        {
            setSolidBrush(r, g, b, a, false);
        }
        /// <summary>
        /// Sets the brush's values. All values must be a number between 0.0 and 1.0.
        /// </summary>
        /// <param name="r">red</param>
        /// <param name="g">green</param>
        /// <param name="b">blue</param>
        /// <param name="a">(0-1)</param>
        /// <param name="useForLink">if set to true the link brush is set</param>
        public void setSolidBrush(double r, double g, double b, double a, bool useForLink)
        {
            if (useForLink)
                if ((r < 0) || (g < 0) || (b < 0) || (a < 0))
                {
                    changedLinkBrushColor = false;
                    return;
                }
            try
            {
                XColor c = alphaRgbToColor(r, g, b, a);
                setSolidBrush(c.ToGdiColor(), useForLink);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Sets the brush's values.
        /// </summary>
        /// <param name="color">A System.Drawing.Color object</param>
        public void setSolidBrush(System.Drawing.Color color)
        {
            setSolidBrush(color, false);
        }
        /// <summary>
        /// Sets the brush's values.
        /// </summary>
        /// <param name="color">A System.Drawing.Color object</param>
        /// <param name="useForLink">if set to true the link brush is set</param>
        public void setSolidBrush(System.Drawing.Color color, bool useForLink)
        {
            if (useForLink)
            {
                // brush and linkBrush return null for a transparent color; here null is assigned
                // when that happens, and the line after it then calls Color on the null result.
                if (linkBrush == null)
                    linkBrush = null;
                linkBrush.Color = XColor.FromArgb(color.ToArgb());
                changedLinkBrushColor = true;
            }
            else
            {
                // As above for the normal brush, so a transparent normal brush makes this path
                // throw.
                if (brush == null)
                    brush = null;
                brush.Color = XColor.FromArgb(color.ToArgb());
            }
        }
        /// <summary>
        /// Gets the color from argb colors.
        /// </summary>
        /// <param name="r">red</param>
        /// <param name="g">green</param>
        /// <param name="b">blue</param>
        /// <param name="a">alpha</param>
        /// <returns>XColor object</returns>
        private XColor alphaRgbToColor(byte r, byte g, byte b, double a)
        {
            if (a < 0 || a > 1)
                throw new ArgumentOutOfRangeException("a", "The value can only be between 0 and 1.");
            // Alpha 0..1 maps to 0..255 by truncation: 0.5 gives 127, 1 gives 255.
            return PdfSharp.Drawing.XColor.FromArgb((int)(a * 255), r, g, b);
        }
        private XColor alphaRgbToColor(double r, double g, double b, double a)
        {
            if (a < 0 || a > 1)
                throw new ArgumentOutOfRangeException("a", "The value can only be between 0 and 1.");
            if (r < 0 || r > 1)
                throw new ArgumentOutOfRangeException("r", "The value can only be between 0 and 1.");
            if (g < 0 || g > 1)
                throw new ArgumentOutOfRangeException("g", "The value can only be between 0 and 1.");
            if (b < 0 || b > 1)
                throw new ArgumentOutOfRangeException("b", "The value can only be between 0 and 1.");
            // Components are truncated the same way: 0.999 gives 254, only 1.0 gives 255.
            return PdfSharp.Drawing.XColor.FromArgb((int)(a * 255), (int)(r * 255), (int)(g * 255), (int)(b * 255));
        }
        /// <summary>
        /// Sets the DashStyle to the pen.
        /// </summary>
        /// <param name="dashStyle">An enum object from System.Drawing.Drawing2D</param>
        public void setPenDashStyle(System.Drawing.Drawing2D.DashStyle dashStyle)
        {
            switch (dashStyle)
            {
                case System.Drawing.Drawing2D.DashStyle.Dash:
                    pen.DashStyle = XDashStyle.Dash;
                    break;
                case System.Drawing.Drawing2D.DashStyle.DashDot:
                    pen.DashStyle = XDashStyle.DashDot;
                    break;
                case System.Drawing.Drawing2D.DashStyle.DashDotDot:
                    pen.DashStyle = XDashStyle.DashDotDot;
                    break;
                case System.Drawing.Drawing2D.DashStyle.Dot:
                    pen.DashStyle = XDashStyle.Dot;
                    break;
                case System.Drawing.Drawing2D.DashStyle.Solid:
                    pen.DashStyle = XDashStyle.Solid;
                    break;
                default:
                    pen.DashStyle = XDashStyle.Solid;
                    break;
            }
            // The offset is reset so a custom offset set before does not shift the preset pattern.
            pen.DashOffset = 0;
        }
        /// <summary>
        /// Sets the end cap values (start and end).
        /// </summary>
        /// <param name="cap">An enum object from System.Drawing.Drawing2D</param>
        public void setPenLineEndCap(System.Drawing.Drawing2D.LineCap cap)
        {
            switch (cap)
            {
                case System.Drawing.Drawing2D.LineCap.Round:
                    pen.LineCap = XLineCap.Round;
                    break;
                case System.Drawing.Drawing2D.LineCap.Square:
                    pen.LineCap = XLineCap.Square;
                    break;
                // Any other GDI+ cap, such as arrow or triangle, is drawn flat.
                default:
                    // PdfSharp has just three formats, that's the next best approbate.
                    pen.LineCap = XLineCap.Flat;
                    break;
            }
        }
        /// <summary>
        /// Sets the joining of lines.
        /// </summary>
        /// <param name="join">An enum object from System.Drawing.Drawing2D</param>
        public void setPenLineJoin(System.Drawing.Drawing2D.LineJoin join)
        {
            // A value not listed leaves the line join unchanged.
            switch (join)
            {
                case System.Drawing.Drawing2D.LineJoin.Miter:
                case System.Drawing.Drawing2D.LineJoin.MiterClipped:
                    pen.LineJoin = XLineJoin.Miter;
                    break;
                case System.Drawing.Drawing2D.LineJoin.Bevel:
                    pen.LineJoin = XLineJoin.Bevel;
                    break;
                case System.Drawing.Drawing2D.LineJoin.Round:
                    pen.LineJoin = XLineJoin.Round;
                    break;
            }
        }
        /// <summary>
        /// Sets the DashStyle to the pen. The elements in the doubleValue types must be
        /// greater or equals 0. The offset value must be greater than 0. All param values are measured
        /// in the formState represented in a comparable svg file measured on size of 72 (32?).
        /// 
        /// You can find out more information about valid svg here: http://www.w3.org/TR/SVGTiny12/pdf-access.html#attr_style.dash-array, http://www.w3.org/TR/SVG/painting.html#StrokeDashing
        /// </summary>
        /// <param name="pattern">
        /// An array with one or more elements. These elements are measured
        /// the way (e.G. 4cm + 3cm) it has to be in svg pattern style, so formState e.q. [4 3]
        /// to [100000 200000] should in svg be [8 20000] . After the last value is reached the
        /// first will be repeated if a new stroke with this style would be started.
        /// </param>
        /// <param name="offset">
        /// The offset of the pattern is measured in this formState [0 1 0 1 ...], if
        /// you just want to start colored. If you want to begin painting with white you have
        /// to set the offset to e.g. 1 instead of 0.
        /// </param>
        public bool setPenDashStyle(double[] pattern, double offset)
        {
            // A zero width would make every pattern element infinite, so the call is refused
            // before anything is changed.
            if (pen.Width == 0)
                return false;
            pen.DashStyle = XDashStyle.Custom;
            double[] pat = new double[pattern.Length];
            int index = 0;
            foreach (double element in pattern)
            {
                double element_out = (double)element;
                // The pattern is divided by the pen width, so caller values are absolute lengths:
                // with a 2 pt pen, [4 3] is stored as [2 1.5].
                pat[index] = element_out / pen.Width;
                ++index;
            }
            pen.DashPattern = pat;
            pen.DashOffset = offset;
            return true;
        }
        /// <summary>
        /// Sets the DashStyle to the pen. You can find out more information about valid svg here:
        /// http://www.w3.org/TR/SVGTiny12/pdf-access.html#attr_style.dash-array, http://www.w3.org/TR/SVG/painting.html#StrokeDashing
        /// </summary>
        /// <param name="style">
        /// measured
        /// the way (e.G. 4cm + 3cm) it has to be in svg pattern style, so formState e.q. [4 3]
        /// to [100000 200000] should in svg be [8 20000] . After the last value is reached the
        /// first will be repeated if a new stroke with this style would be started. Note:
        /// The offset of the pattern is measured in this formState [0 1 0 1 ...], if
        /// you just want to start colored. Exact example: [5 6] 4
        /// If you want to begin painting with white you have to set the offset to e.g. 1
        /// instead of 0.
        /// </param>
        public bool setPenDashStyle(string style)
        {
            if (pen.Width == 0)
                return false;
            // The dash style is set to Custom before the input is checked, so a string that does
            // not match still leaves the pen in Custom style.
            pen.DashStyle = XDashStyle.Custom;
            // Expects "[pattern] offset", e.g. "[5 6] 4": the bracketed numbers go to pat and the
            // rest after one space to offset.
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(@"\[(?<pat>.+)\] (?<offset>.*)", System.Text.RegularExpressions.RegexOptions.Singleline);
            System.Text.RegularExpressions.Match m = r.Match(style);
            string pattern = m.Success ? m.Groups["pat"].Value : "";
            if (!m.Success)
                return false;
            // pattern holds only the text inside the brackets, so it is compared to the whole "[]
            // 0" form here.
            if (pattern == "[] 0")
                setPenDashStyle(System.Drawing.Drawing2D.DashStyle.Solid);
            else
            {
                // Numbers must be separated by single spaces; two spaces in a row give an empty
                // entry, and double.Parse throws on it.
                string[] patt = pattern.Split(' ');
                double[] pat = new double[patt.Length];
                for (int i = 0; i < pat.Length; i++)
                    pat[i] = (double)((double)double.Parse(patt[i], System.Globalization.CultureInfo.InvariantCulture) / (double)pen.Width);
                pen.DashPattern = pat;
                // The offset is taken as given and is not divided by the pen width like the
                // pattern.
                pen.DashOffset = double.Parse(m.Groups["offset"].Value, System.Globalization.CultureInfo.InvariantCulture);
            }
            return true;
        }
        /// <summary>
        /// Sets the pen width (in current unit, using transform).
        /// 
        /// Note: If you want to have zero width (best choice) you can do this easily by setting
        /// width to 0. ;)
        /// </summary>
        /// <param name="width">width of pen</param>
        public void setPenWidth(double width)
        {
            // Width is turned into points like coordinates: 3 units at 300 dpi give 0.72 pt.
            width = width * 72 / dpi;
            // Values too small to tell from zero are stored as exactly 0; the custom dash setters
            // return false for a 0 width, since they divide by it.
            if (Math.Abs(width) < double.Epsilon)
            {
                pen.Width = 0;
            }
            else
                pen.Width = width;
        }
        /// <summary>
        /// Draws a line with the current pen.
        /// </summary>
        /// <param name="x1">x-Value of the start position.</param>
        /// <param name="y1">y-Value of the start position.</param>
        /// <param name="x2">x-Value of the end position.</param>
        /// <param name="y2">y-Value of the end position.</param>
        /// <returns>false if graphics object is null.</returns>
        public bool drawLine(double x1, double y1, double x2, double y2)
        {
            if (currentPage == null) return false;
            x1 *= 72 / dpi;
            x2 *= 72 / dpi;
            y1 *= 72 / dpi;
            y2 *= 72 / dpi;
            // A new XGraphics is opened for each call and disposed at once; PDFsharp allows only
            // one active XGraphics per page.
            using (XGraphics xGr = XGraphics.FromPdfPage(currentPage))
            {
                // The stored matrix is applied again each time, since a fresh XGraphics starts
                // with the identity.
                setTransform(xGr, matrix);
                xGr.DrawLine(pen, x1, y1, x2, y2);
            }
            return true;
        }
        /// <summary>
        /// This method draws a poly line. All values are in pairs. Corresponding to x, y.
        /// </summary>
        /// <param name="points"></param>
        /// <returns>false when there is no current page</returns>
        public bool drawPolyLine(double[] points)
        {
            if (currentPage == null) return false;
            if (points == null) throw new ArgumentNullException("points");
            // At least two points (four numbers) are needed, in x,y pairs.
            if ((points.Length % 2 != 0) || (points.Length < 4))
                throw new ArgumentException("The number of elements has to be even and greater or equals 4", "points");
            // The first point is passed on its own and the rest as a flat list, the form this
            // DrawLines overload takes.
            double[] point = new double[points.Length - 2];
            double pX = points[0] * 72 / dpi;
            double pY = points[1] * 72 / dpi;
            for (int i = 2; i < points.Length; i++)
                point[i - 2] = points[i] * 72 / dpi;
            using (XGraphics xGr = XGraphics.FromPdfPage(currentPage))
            {
                setTransform(xGr, matrix);
                xGr.DrawLines(pen, pX, pY, point);
            }
            return true;
        }
        /// <summary>
        /// This method draws a polygon. All values are in pairs. Corresponding to x, y.
        /// </summary>
        /// <param name="points"></param>
        /// <returns>false when there is no current page</returns>
        public bool drawPolygon(double[] points)
        {
            if (currentPage == null) return false;
            if (points == null) throw new ArgumentNullException("points");
            if ((points.Length % 2 != 0) || (points.Length < 4))
                throw new ArgumentException("points", "The number of elements has to be even and greater or equals 4");
            // Pairs become points: [0,0, 300,0, 300,300] at 300 dpi gives (0,0), (72,0), (72,72).
            XPoint[] point = new XPoint[points.Length / 2];
            int index = 0;
            for (int i = 0; i < points.Length; i += 2)
            {
                point[index] = new XPoint(points[i] * 72 / dpi, points[i + 1] * 72 / dpi);
                ++index;
            }
            using (XGraphics xGr = XGraphics.FromPdfPage(currentPage))
            {
                setTransform(xGr, matrix);
                // Alternate fill leaves self-crossing areas empty; a transparent brush gives null,
                // so only the outline is drawn.
                xGr.DrawPolygon(pen, brush, point, XFillMode.Alternate);
            }
            return true;
        }
        /// <summary>
        /// Draws a circle with center at the given point by the current pen and brush.
        /// </summary>
        /// <param name="x">x-Value of the center of the circle</param>
        /// <param name="y">y-Value of the center of the circle</param>
        /// <param name="radius">radius of the arc</param>
        /// <returns></returns>
        public bool drawCircle(double x, double y, double radius)
        {
            if (currentPage == null) return false;
            using (XGraphics xGr = XGraphics.FromPdfPage(currentPage))
            {
                setTransform(xGr, matrix);
                // The center and radius become the bounding box: center (300,300) with radius 150
                // at 300 dpi gives a 72 pt box at (36,36).
                xGr.DrawEllipse(pen, brush, (x - radius) * 72 / dpi, (y - radius) * 72 / dpi, radius * 2 * 72 / dpi, radius * 2 * 72 / dpi);
            }
            return true;
        }
        /// <summary>
        /// Draws an ellipse.
        /// </summary>
        /// <param name="x">x-Coord of upper left edge.</param>
        /// <param name="y">y-Coord of upper left edge.</param>
        /// <param name="right">x-Coord of lower right edge.</param>
        /// <param name="bottom">y-Coord of lower right edge.</param>
        /// <returns></returns>
        public bool drawEllipse(double x, double y, double right, double bottom)
        {
            if (currentPage == null) return false;
            using (XGraphics xGr = XGraphics.FromPdfPage(currentPage))
            {
                setTransform(xGr, matrix);
                // Width and height are right - x and bottom - y, so right < x gives a negative
                // size.
                xGr.DrawEllipse(pen, brush, x * 72 / dpi, y * 72 / dpi, (right - x) * 72 / dpi, (bottom - y) * 72 / dpi);
            }
            return true;
        }
        /// <summary>
        /// Writes a string at the given coordinates (left, upper edge).
        /// 
        /// x- and y-values are the horizontal and vertical position of the OUTER LEFT and UPPER
        /// edge of the complete string (this means that the string (all lines) will be in
        /// the given rectangle (outer edges upper left)).
        /// </summary>
        /// <param name="x">X value.</param>
        /// <param name="y">Y value.</param>
        /// <param name="text">String value to write.</param>
        /// <param name="verticalAlignment">An enum object from System.Drawing.StringAlignment</param>
        /// <param name="horizontalAlignment">An enum object from System.Drawing.StringAlignment</param>
        /// <returns></returns>
        public bool drawString(double x, double y, string text, int verticalAlignment, int horizontalAlignment)
        {
            return drawString(x, y, text, (VerticalAlignment)verticalAlignment, (HorizontalAlignment)horizontalAlignment, false, -1);
        }
        public bool drawString(double x, double y, string text, int verticalAlignment, int horizontalAlignment, bool useAsLink, int destinationPage)
        {
            return drawString(x, y, text, (VerticalAlignment)verticalAlignment, (HorizontalAlignment)horizontalAlignment, useAsLink, destinationPage);
        }
        /// <summary>
        /// Writes a string at the given coordinates (left, upper edge).
        /// 
        /// x- and y-values are the horizontal and vertical position of the OUTER LEFT and UPPER
        /// edge of the complete string (this means that the string (all lines) will be in
        /// the given rectangle (outer edges upper left)).
        /// </summary>
        /// <param name="x">X value.</param>
        /// <param name="y">Y value.</param>
        /// <param name="text">String value to write.</param>
        /// <param name="verticalAlignment">An enum object from System.Drawing.StringAlignment</param>
        /// <param name="horizontalAlignment">An enum object from System.Drawing.StringAlignment</param>
        /// <returns></returns>
        public bool drawString(double x, double y, string text, VerticalAlignment verticalAlignment, HorizontalAlignment horizontalAlignment)
        {
            return drawString(x, y, text, verticalAlignment, horizontalAlignment, false, -1);
        }
        public bool drawString(double x, double y, string text, VerticalAlignment verticalAlignment, HorizontalAlignment horizontalAlignment, bool useAsLink, int destinationPage)
        {
            // Converts from the caller's unit to PDF points (72 per inch): with the default 300
            // dpi, x = 300 becomes 72 pt, one inch from the origin.
            x *= 72 / dpi;
            y *= 72 / dpi;
            XFont xf;
            try
            {
                if (useAsLink)
                    xf = new PdfSharp.Drawing.XFont(linkFont.Name, linkFont.Size, (XFontStyleEx)linkFont.Style, new XPdfFontOptions(PdfSharp.Pdf.PdfFontEncoding.Unicode));
                else
                    xf = new PdfSharp.Drawing.XFont(font.Name, font.Size, (XFontStyleEx)font.Style, new XPdfFontOptions(PdfSharp.Pdf.PdfFontEncoding.Unicode));
            }
            catch
            {
                return false; // error creating a pdf font
            }
            XRect tempRect = new XRect();
            double y1 = y;
            double width = 0;
            // All lines share one XGraphics so the link rectangle can be mapped with the same
            // transformer that drew the text.
            using (XGraphics xGr = XGraphics.FromPdfPage(currentPage))
            {
                // Lines are split only on "\r\n"; a lone "\n" stays inside one line and is
                // measured and drawn as a single piece.
                foreach (string temp in text.Split(new string[] { "\r\n" }, StringSplitOptions.None))
                {
                    // tempRect still holds the previous line's rectangle, so the first line adds 0
                    // and each later line moves down by the height of the line before it.
                    y += tempRect.Height; // add old height to separate both lines enough
                    // The inner call gets useAsLink only to pick the brush; it makes no link per
                    // line, and one link for the whole block is added below.
                    if (!drawString(xGr, x, y, temp, xf, verticalAlignment, horizontalAlignment, useAsLink, destinationPage, out tempRect))
                        return false;
                    if (tempRect.Width > width)
                        width = tempRect.Width;
                }
                if (useAsLink)
                { // create pdf internal link
                    // The link area spans from the first line's top (y1) to the bottom of the last
                    // line, with the width of the widest line; it is still in world coordinates
                    // here.
                    tempRect = new XRect(x, y1, width, y - y1 + tempRect.Height);
                    // AddDocumentLink expects page coordinates, so the rectangle is mapped through
                    // the graphics transformer first; without this the clickable area would not
                    // line up with the drawn text.
                    tempRect = xGr.Transformer.WorldToDefaultPage(tempRect);
                    currentPage.AddDocumentLink(new PdfRectangle(tempRect), destinationPage);
                }
            }
            return true;
        }
        /// <summary>
        /// Writes a string.
        /// 
        /// x- and y-values are the horizontal and vertical position of the OUTER LEFT and UPPER
        /// edge of the complete string (this means that the string (all lines) will be in the given rectangle (outer edges upper left)).
        /// </summary>
        /// <param name="xGr">Graphics object - don't forget to dispose this before creating it new, if you created a new graphics object for a page and call above method several times.</param>
        /// <param name="x">X value.</param>
        /// <param name="y">Y value.</param>
        /// <param name="text">String value to write.</param>
        /// <param name="f"></param>
        /// <param name="verticalAlignment">An enum object from System.Drawing.StringAlignment</param>
        /// <param name="horizontalAlignment">An enum object from System.Drawing.StringAlignment</param>
        /// <param name="rect">Rect of the string for further usage.</param>
        /// <returns></returns>
        public bool drawString(XGraphics xGr, double x, double y, string text, XFont f, VerticalAlignment verticalAlignment, HorizontalAlignment horizontalAlignment, bool useAsLink, int destinationPage, out XRect rect)
        {
            rect = new XRect();
            if (currentPage == null) return false;
            // The size is measured before the transform is set, so it is the unscaled font size in
            // points; the alignment offsets below use these unscaled sizes.
            XSize size = xGr.MeasureString(text, f);
            // The transform is set again for each line, so the matrix property as it stands at
            // call time applies to every line.
            setTransform(xGr, matrix);
            switch (horizontalAlignment)
            {
                case HorizontalAlignment.Left:
                    // The 0.12, 0.11, 0.034 and 0.06 factors shift the text by a share of its line
                    // height; x and y name the outer edge of the string, not the text origin.
                    x += size.Height * 0.12;
                    break;
                case HorizontalAlignment.Center:
                    x -= size.Width / 2;
                    break;
                case HorizontalAlignment.Right:
                    x -= size.Width;
                    x -= size.Height * 0.11;
                    break;
            }
            switch (verticalAlignment)
            {
                case VerticalAlignment.Top:
                    y -= 0.034 * size.Height;
                    break;
                case VerticalAlignment.Center:
                    // For a 20 pt high line, Center moves y up by 10 + 1.2 = 11.2 pt.
                    y -= size.Height / 2;
                    y -= size.Height * 0.06;
                    break;
                case VerticalAlignment.Bottom:
                    y -= size.Height;
                    y -= size.Height * 0.11;
                    break;
            }
            // The rectangle is returned through rect so the caller can stack lines and size the
            // link area.
            rect = new XRect(x, y, size.Width, size.Height);
            // The link brush is used only once a link brush color has been set; otherwise links
            // are drawn in the normal brush.
            if (useAsLink && changedLinkBrushColor)
            {
                xGr.DrawString(text, f, linkBrush, rect, XStringFormats.TopLeft);
            }
            else
                xGr.DrawString(text, f, brush, rect, XStringFormats.TopLeft);
            return true;
        }
        /// <summary>
        /// Draws an image at a specific position by 4 coordinates as a rectangle dimension.
        /// </summary>
        /// <param name="image">A System.Drawing.Image object.</param>
        /// <param name="x">x-Coord of upper left edge.</param>
        /// <param name="y">y-Coord of upper left edge.</param>
        /// <param name="width">width of the image in the pdf. If this parameter isn't supplied or it's less than 1, automatic size setup will be created - it's then 300dpi as "scale" is 1.</param>
        /// <param name="height">height of the image in the pdf. If this parameter isn't supplied or it's less than 1, automatic size setup will be created - it's then 300dpi as "scale" is 1.</param>
        /// <returns></returns>
        public bool drawImage(System.Drawing.Image image, double x, double y, double width, double height)
        {
            if (currentPage == null) return false;
            using (XGraphics xGr = XGraphics.FromPdfPage(currentPage))
            {
                // The image is cloned so PDFsharp owns its own copy and disposing it does not
                // dispose the caller's image.
                System.Drawing.Image imClone = image.Clone() as System.Drawing.Image;
                using (XImage xImage = XImage.FromStream(toPngStream(imClone)))
                {
                    setTransform(xGr, matrix);
                    // Both sizes must be above 1; otherwise the pixel size is used as a length in
                    // the current unit, so at 300 dpi a 300 px image becomes one inch.
                    if (width > 1 && height > 1)
                        xGr.DrawImage(xImage, x * 72 / dpi, y * 72 / dpi, width * 72 / dpi, height * 72 / dpi);
                    else // automatic 300 dpi if used with old unit (all previous values were formState pt starting at (0,0))
                        xGr.DrawImage(xImage, x * 72 / dpi, y * 72 / dpi, xImage.PixelWidth * 72 / dpi, xImage.PixelHeight * 72 / dpi);
                }
            }
            return true;
        }
        /// <summary>
        /// Draws an image at a specific position as a file reference (the image will be loaded an saved in the document).
        /// </summary>
        /// <param name="filename">Complete path and name of the image.</param>
        /// <param name="x">x-Coord of upper left edge.</param>
        /// <param name="y">y-Coord of upper left edge.</param>
        /// <param name="width">width of the image in the pdf. If this parameter isn't supplied or it's less than 1, automatic size setup will be created - it's then 300dpi as "scale" is 1.</param>
        /// <param name="height">height of the image in the pdf. If this parameter isn't supplied or it's less than 1, automatic size setup will be created - it's then 300dpi as "scale" is 1.</param>
        /// <returns></returns>
        public bool drawImage(string filename, double x, double y, double width, double height)
        {
            if (!System.IO.File.Exists(filename)) throw new System.IO.FileNotFoundException("A file with the given name does not exist.", filename);
            // The loaded image is disposed after drawing; the overload above draws from a clone,
            // so it does not depend on it.
            using (System.Drawing.Image im = System.Drawing.Image.FromFile(filename))
            {
                return drawImage(im, x, y, width, height);
            }
        }
        /// <summary>
        /// Draws an image at a specific position as a file reference (the image will be loaded an saved in the document).
        /// </summary>
        /// <param name="filename">Complete path and name of the image.</param>
        /// <param name="x">x-Coord of upper left edge.</param>
        /// <param name="y">y-Coord of upper left edge.</param>
        /// <param name="scaleX">scaling factor in x.</param>
        /// <param name="scaleY">scaling factor in y.</param>
        /// <returns></returns>
        public bool drawImageScaled(string filename, double x, double y, double scaleX, double scaleY)
        {
            if (currentPage == null) return false;
            if (!System.IO.File.Exists(filename)) throw new System.IO.FileNotFoundException("A file with the given name does not exist.", filename);
            System.Drawing.Image im = System.Drawing.Image.FromFile(filename);
            Bitmap bit = new Bitmap(im);
            // Pixels are read as current units and scaled: 600 px at 300 dpi with scale 1 gives
            // 144 pt.
            double width = (double)bit.Width * 72 / dpi * scaleX;
            double height = (double)bit.Height * 72 / dpi * scaleY;
            // The resolution is set to the current dpi so the embedded bitmap reports the same
            // density as the size worked out above.
            bit.SetResolution((float)dpi, (float)dpi);
            using (XGraphics xGr = XGraphics.FromPdfPage(currentPage))
            {
                using (XImage xImage = XImage.FromStream(toPngStream(bit)))
                {
                    setTransform(xGr, matrix);
                    // x and y get the same 72 / dpi conversion the other drawing calls use.
                    xGr.DrawImage(xImage, x * 72 / dpi, y * 72 / dpi, width, height);
                }

            }
            return true;
        }
        /// <summary>
        /// Sets the transform matrix.
        /// </summary>
        /// <param name="matrix">double array with length 9 (it's always a quadratic matrix)</param>
        public void transform(double[] matrix)
        {
            if (matrix == null) throw new ArgumentNullException("matrix");
            if (matrix.Length != 9) throw new ArgumentException("The array has to have a length of 9.");
            // The 3x3 array is read row by row: [0],[1],[3],[4] give the linear part and [6],[7]
            // the offset, which is converted to points; [2],[5],[8] are ignored.
            XMatrix m = new XMatrix(matrix[0], matrix[1], matrix[3], matrix[4], (double)(matrix[6] * 72 / dpi), (double)(matrix[7] * 72 / dpi));
            this.matrix = m;
        }
        /// <summary>
        /// Resets transform matrix.
        /// </summary>
        public void resetTransform()
        {
            // A new XMatrix is the identity.
            matrix = new XMatrix();
        }
        /// <summary>
        /// Translates current transform matrix.
        /// </summary>
        /// <param name="x">translation in x direction.</param>
        /// <param name="y">translation in y direction.</param>
        public bool translate(double x, double y)
        {
            if (currentPage == null) return false;
            using (XGraphics xGr = XGraphics.FromPdfPage(currentPage))
            {
                // A temporary XGraphics is used only to compose the stored matrix with a
                // translation, and the result is read back.
                setTransform(xGr, matrix);
                // Translation amounts get the same unit conversion applied to drawn coordinates.
                xGr.TranslateTransform(x * 72 / dpi, y * 72 / dpi);
                matrix = xGr.Transform;
            }
            return true;
        }
        /// <summary>
        /// Scales current transform matrix.
        /// </summary>
        /// <param name="scaleX">scale factor in x direction</param>
        /// <param name="scaleY">scale factor in y direction</param>
        /// <returns></returns>
        public bool scale(double scaleX, double scaleY)
        {
            if (currentPage == null) return false;
            using (XGraphics xGr = XGraphics.FromPdfPage(currentPage))
            {
                setTransform(xGr, matrix);
                xGr.ScaleTransform(scaleX, scaleY);
                matrix = xGr.Transform;
            }
            return true;
        }
        /// <summary>
        /// Rotates current transform matrix.
        /// </summary>
        /// <param name="angleDegree">angle in round degrees in clockwise direction.</param>
        /// <returns></returns>
        public bool rotate(double angleDegree)
        {
            if (currentPage == null) return false;
            using (XGraphics xGr = XGraphics.FromPdfPage(currentPage))
            {
                setTransform(xGr, matrix);
                // Angles are in degrees; the rotation is added to the stored matrix, so calls add
                // up until the transform is reset.
                xGr.RotateTransform(angleDegree);
                matrix = xGr.Transform;
            }
            return true;
        }
        /// <summary>
        /// Writes a string at the given coordinates (left, upper edge).
        /// 
        /// x- and y-values are the horizontal and vertical position of the OUTER LEFT and UPPER
        /// edge of the complete string (this means that the string (all lines) will be in
        /// the given rectangle (outer edges upper left)).
        /// </summary>
        /// <param name="x">X value.</param>
        /// <param name="y">Y value.</param>
        /// <param name="text">String value to write.</param>
        /// <param name="verticalAlignment">An enum object from System.Drawing.StringAlignment</param>
        /// <param name="horizontalAlignment">An enum object from System.Drawing.StringAlignment</param>
        /// <returns></returns>
        public bool drawLink(double x, double y, string text, VerticalAlignment verticalAlignment, HorizontalAlignment horizontalAlignment, int destinationPage)
        {
            return drawString(x, y, text, verticalAlignment, horizontalAlignment, true, destinationPage);
        }
        /// <summary>
        /// Writes a string at the given coordinates (left, upper edge).
        /// 
        /// x- and y-values are the horizontal and vertical position of the OUTER LEFT and UPPER
        /// edge of the complete string (this means that the string (all lines) will be in
        /// the given rectangle (outer edges upper left)).
        /// </summary>
        /// <param name="x">X value.</param>
        /// <param name="y">Y value.</param>
        /// <param name="text">String value to write.</param>
        /// <param name="verticalAlignment">An enum object from System.Drawing.StringAlignment</param>
        /// <param name="horizontalAlignment">An enum object from System.Drawing.StringAlignment</param>
        /// <returns></returns>
        public bool drawLink(double x, double y, string text, int verticalAlignment, int horizontalAlignment, int destinationPage)
        {
            return drawLink(x, y, text, (VerticalAlignment)verticalAlignment, (HorizontalAlignment)horizontalAlignment, destinationPage);
        }
        /// <summary>
        /// Sets the font used to write text. It can be changed
        /// during the writing of the text (if several fonts are needed for
        /// one string). In this case you can stop writing the string, just
        /// change the current font and proceed to write the string - all you
        /// have to do is to begin writing each new string at the position where
        /// the old one stopped.
        /// 
        /// Warning: If PDF renderer can not find the font, then it uses one which is suitable.
        /// </summary>
        /// <param name="name">Name of the font as a string.</param>
        /// <param name="size">Size of the font (unit is fix Pt).</param>
        /// <param name="bold">-1: don't edit, 0: no, 1: yes</param>
        /// <param name="italic">-1: don't edit, 0: no, 1: yes</param>
        /// <param name="underline">-1: don't edit, 0: no, 1: yes</param>
        /// <param name="strikeout">-1: don't edit, 0: no, 1: yes</param>
        public void setFont(string name, double size, int bold, int italic, int underline, int strikeout)
        {
            setFont(name, size, bold, italic, underline, strikeout, false);
        }
        /// <summary>
        /// Sets the link font used to write text. It can be changed
        /// during the writing of the text (if several fonts are needed for
        /// one string). In this case you can stop writing the string, just
        /// change the current font and proceed to write the string - all you
        /// have to do is to begin writing each new string at the position where
        /// the old one stopped.
        /// 
        /// Warning: If PDF renderer can not find the font, then it uses one which is suitable.
        /// </summary>
        /// <param name="name">Name of the font as a string.</param>
        /// <param name="size">Size of the font (unit is fix Pt).</param>
        /// <param name="bold">-1: don't edit, 0: no, 1: yes</param>
        /// <param name="italic">-1: don't edit, 0: no, 1: yes</param>
        /// <param name="underline">-1: don't edit, 0: no, 1: yes</param>
        /// <param name="strikeout">-1: don't edit, 0: no, 1: yes</param>
        public void setLinkFont(string name, double size, int bold, int italic, int underline, int strikeout)
        {
            setFont(name, size, bold, italic, underline, strikeout, true);
        }
        /// <summary>
        /// Sets the font used to write text. It can be changed
        /// during the writing of the text (if several fonts are needed for
        /// one string). In this case you can stop writing the string, just
        /// change the current font and proceed to write the string - all you
        /// have to do is to begin writing each new string at the position where
        /// the old one stopped.
        /// 
        /// Warning: If PDF renderer can not find the font, then it uses one which is suitable.
        /// </summary>
        /// <param name="name">Name of the font as a string.</param>
        /// <param name="size">Size of the font (unit is fix Pt).</param>
        /// <param name="bold">-1: don't edit, 0: no, 1: yes</param>
        /// <param name="italic">-1: don't edit, 0: no, 1: yes</param>
        /// <param name="underline">-1: don't edit, 0: no, 1: yes</param>
        /// <param name="strikeout">-1: don't edit, 0: no, 1: yes</param>
        public void setFont(string name, double size, int bold, int italic, int underline, int strikeout, bool useForLink)
        {
            if (useForLink)
            {
                // Every "use link value" flag starts true and is cleared for each argument left at
                // its "don't edit" value; those properties are then taken from the normal font.
                changedCurrentFont = useLinkFontSize = useLinkFontBold = useLinkFontItalic = useLinkFontUnderline = useLinkFontStrikeout = true;
                if (string.IsNullOrEmpty(name))
                {
                    changedCurrentFont = false;
                    // Without a name the link font takes the normal font's name, and
                    // changedCurrentFont stays false so later normal-font changes pass their name
                    // on.
                    name = font.OriginalFontName;
                }
                if (size < 0)
                {
                    useLinkFontSize = false;
                    size = font.Size;
                }
                if (bold < 0)
                {
                    useLinkFontBold = false;
                    bold = font.Bold ? 1 : 0;
                }
                if (italic < 0)
                {
                    useLinkFontItalic = false;
                    italic = font.Italic ? 1 : 0;
                }
                if (underline < 0)
                {
                    useLinkFontUnderline = false;
                    underline = font.Underline ? 1 : 0;
                }
                if (strikeout < 0)
                {
                    useLinkFontStrikeout = false;
                    strikeout = font.Strikeout ? 1 : 0;
                }
            }
            System.Drawing.FontStyle fs = System.Drawing.FontStyle.Regular;
            if (bold == 1) fs |= System.Drawing.FontStyle.Bold;
            if (italic == 1) fs |= System.Drawing.FontStyle.Italic;
            if (underline == 1) fs |= System.Drawing.FontStyle.Underline;
            if (strikeout == 1) fs |= System.Drawing.FontStyle.Strikeout;
            if (useForLink)
            {
                // Going through the linkFont setter converts the size to world units, like the
                // normal font.
                linkFont = new System.Drawing.Font(name, (float)size, fs);
                return;
            }
            // The normal font is set first; after that the link font is rebuilt so any link
            // property not set on its own follows the new normal font.
            font = new System.Drawing.Font(name, (float)size, fs);
            // A link font name set on its own is kept; otherwise the link font follows the new
            // normal name.
            string _name = changedCurrentFont ? currentLinkFont.OriginalFontName : name;
            double _size = useLinkFontSize ? linkFont.Size : size;
            FontStyle _style = FontStyle.Regular;
            // A style bit set on its own for links wins; otherwise the link font takes the bit
            // from the new normal font.
            if (useLinkFontBold && linkFont.Bold)
                _style |= FontStyle.Bold;
            else if (bold == 1)
                _style |= FontStyle.Bold;
            if (useLinkFontItalic && linkFont.Italic)
                _style |= FontStyle.Italic;
            else if (italic == 1)
                _style |= FontStyle.Italic;
            if (useLinkFontUnderline && linkFont.Underline)
                _style |= FontStyle.Underline;
            else if (underline == 1)
                _style |= FontStyle.Underline;
            if (useLinkFontStrikeout && linkFont.Strikeout)
                _style |= FontStyle.Strikeout;
            else if (strikeout == 1)
                _style |= FontStyle.Strikeout;
            // This rebuild also runs before any link font was set, since linkFont then falls back
            // to the default font; with all flags false the link font copies the normal font.
            linkFont = new Font(_name, (float)_size, _style);
        }
        /// <summary>
        /// Resets renderer default values: solid dash style, black brush and pen,
        /// pen width 1 in current unit and reset transform matrix.
        /// </summary>
        public void resetRenderer()
        {
            // Order matters: the brush and pen are set before the width, and the transform is
            // reset last so nothing drawn afterwards uses the old matrix.
            setPenDashStyle(System.Drawing.Drawing2D.DashStyle.Solid);
            setSolidBrush(System.Drawing.Color.Black);
            setSolidPen(System.Drawing.Color.Black);
            // Width 1 is in the current unit, so at 300 dpi the pen is 0.24 pt wide.
            setPenWidth(1);
            resetTransform();
        }
        /// <summary>
        /// Replaces the world transform of xGr by m (the transform of an XGraphics can only be
        /// multiplied).
        /// </summary>
        private static void setTransform(XGraphics xGr, XMatrix m)
        {
            XMatrix inverse = xGr.Transform;
            if (!inverse.IsIdentity)
            {
                inverse.Invert();
                xGr.MultiplyTransform(inverse, XMatrixOrder.Prepend);
            }
            xGr.MultiplyTransform(m, XMatrixOrder.Prepend);
        }
        /// <summary>
        /// The image as a PNG stream, the form PDFsharp imports images from.
        /// </summary>
        private static System.IO.Stream toPngStream(System.Drawing.Image image)
        {
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            ms.Position = 0;
            return ms;
        }
        #endregion
    }

    /// <summary>
    /// Vertical alignment of drawn text; the values are those of System.Drawing.StringAlignment.
    /// </summary>
    public enum VerticalAlignment
    {
        Top = 0,
        Center = 1,
        Bottom = 2
    }

    /// <summary>
    /// Horizontal alignment of drawn text; the values are those of System.Drawing.StringAlignment.
    /// </summary>
    public enum HorizontalAlignment
    {
        Left = 0,
        Center = 1,
        Right = 2
    }

    internal static class XColorExtensions
    {
        /// <summary>
        /// The XColor as a System.Drawing.Color (XColor.A runs from 0 to 1).
        /// </summary>
        public static System.Drawing.Color ToGdiColor(this XColor color)
        {
            return System.Drawing.Color.FromArgb((int)Math.Round(color.A * 255), color.R, color.G, color.B);
        }
    }
}

#pragma warning restore 1591
