/*
 * Runs a Windows Forms print dialog that shows a live preview of the pages the parent window would
 * print. It lets the user pick the printer, copies, margins, scale, circuits and drawing layers,
 * and writes those choices back into the shared PrintDocument and project. Printer geometry
 * (resolution, paper size, printable area, hard margins and margins) comes from small getters that
 * cache a cloned PageSettings. They reload when the printer name changes, and most also reload
 * when the paper raw kind or orientation changes. Most control handlers clear the page cache and
 * set RefreshPending, which restarts a 10 ms timer, so a burst of changes leads to a single
 * RenderPreview call on the next tick. RenderPreview asks the parent window to lay out every page,
 * keeps the current page's image with its zoom in pageCache for navigation, and needs Document
 * assigned before the form loads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace EvviVan {
    public partial class CircuitPrintDialog : Form {
        public struct _c8c_ {
            public CircuitWindow _f1244_;
            public GalriVia.FTCircuit ref_circ;
            public ArrayList components;
        }

        /// <summary>
        /// Margins in the units PageSettings.Margins uses, hundredths of an inch; the dialog's
        /// numeric fields show them in millimetres.
        /// </summary>
        private struct PageMargins {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;

            public PageMargins(int l, int t, int r, int b) {
                this.Left = l;
                this.Top = t;
                this.Right = r;
                this.Bottom = b;
            }
        }

        /// <summary>
        /// One rendered preview page as stored in pageCache, with the zoom the parent window
        /// reported while drawing it, so navigation can restore the scale field without rendering
        /// again.
        /// </summary>
        private struct PreviewPage {
            public double zoom;
            public Bitmap image;
        }

        /// <summary>
        /// Grid chosen by the page-layout tool strip buttons; Load derives those buttons' checked
        /// states from these values.
        /// </summary>
        int Rows = 1;
        int Columns = 1;
        bool autoZoom = true;
        double Zoom = 1;
        /// <summary>
        /// Maps a page index (int) to its PreviewPage; entries own their bitmaps, which
        /// ClearPageCache disposes.
        /// </summary>
        Hashtable pageCache = new Hashtable();
        /// <summary>
        /// When false, the getters ignore the driver and assume a quarter-inch hard margin (25
        /// hundredths) on every side.
        /// </summary>
        bool useHardMargins = true;
        /// <summary>
        /// Raw paper kinds remembered by the margin, paper-size and printable-area caches; -1 never
        /// matches a real kind, so the first call to each getter reads the settings.
        /// </summary>
        int marginsRawKind = -1;
        int paperSizeRawKind = -1;
        int printableAreaRawKind = -1;
        /// <summary>
        /// When false, Load unchecks and disables the fit-to-paper box.
        /// </summary>
        public bool _f1b8f_ = true;

        public PrintDocument Document;

        /// <summary>
        /// DocumentProperties mode flags: prompt the user, fill the output buffer, merge the input
        /// buffer; the three bits are distinct, so adding them equals OR-ing them, giving 14.
        /// </summary>
        const int DM_IN_PROMPT = 0x4;
        const int DM_OUT_BUFFER = 0x2;
        const int DM_IN_BUFFER = 0x8;

        /// <summary>
        /// Global memory calls used to pin and release the DEVMODE handle returned by
        /// PrinterSettings.GetHdevmode.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern IntPtr GlobalLock(IntPtr hMem);
        [DllImport("kernel32.dll")]
        private static extern bool GlobalUnlock(IntPtr hMem);
        [DllImport("kernel32.dll")]
        private static extern bool GlobalFree(IntPtr hMem);
        /// <summary>
        /// With mode 0 this returns the byte size of the printer's DEVMODE; with the prompt flags
        /// it shows the driver's properties sheet and returns IDOK (1) when the user accepts.
        /// </summary>
        [DllImport("winspool.Drv", EntryPoint = "DocumentPropertiesW", SetLastError = true,
        ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        private static extern int DocumentProperties(IntPtr hwnd, IntPtr hPrinter, [MarshalAs(UnmanagedType.LPWStr)] string pDeviceName, IntPtr pDevModeOutput, IntPtr pDevModeInput, int fMode);

        bool refreshPending;
        /// <summary>
        /// Setting this stops the timer first; setting true restarts it and blanks the picture box,
        /// so repeated requests inside the 10 ms interval collapse into one render in _f7a_. Before
        /// Load creates the timer, only the flag changes.
        /// </summary>
        private bool RefreshPending {
            get { return refreshPending; }
            set {
                if (refreshTimer != null) refreshTimer.Stop();
                refreshPending = value;
                if (value && refreshTimer != null) {
                    refreshTimer.Start();
                    pictureBox1.Image = null;
                }
            }
        }
        /// <summary>
        /// Orientation and paper raw kind are cached here, with -1 meaning not yet read; assigning
        /// PrinterName resets both so they are read again for the new printer.
        /// </summary>
        int landscapeState = -1;
        int rawKindState = -1;
        /// <summary>
        /// Taken from the document on first read. Every geometry getter compares against this name,
        /// so assigning it is what invalidates their caches.
        /// </summary>
        private string PrinterName {
            get {
                if (printerName == null) printerName = Document.PrinterSettings.PrinterName;
                return printerName;
            }
            set {
                printerName = value;
                landscapeState = -1;
                rawKindState = -1;
            }
        }

        private bool Landscape {
            get {
                if (landscapeState < 0) landscapeState = Document.DefaultPageSettings.Landscape ? 1 : 0;
                return landscapeState > 0;
            }
        }

        /// <summary>
        /// Paper raw kind of the document's default page settings, read once per printer.
        /// </summary>
        private int RawKind {
            get {
                if (rawKindState < 0) rawKindState = Document.DefaultPageSettings.PaperSize.RawKind;
                return rawKindState;
            }
        }

        string printerName;

        /// <summary>
        /// True only while the circuit list is enabled and _f1bdd_ is checked.
        /// </summary>
        public bool _fda3_ {
            get {
                return this.listCircuits.Enabled ? this._f1bdd_.Checked : false;
            }
        }

        ApplicationWindow parentView;
        GalriVia.FTProject prj;
        GalriVia.FTCircuit circ;

        /// <summary>
        /// Translates the controls and swaps in the shared help button before storing the parent
        /// window, project and circuit; when the circuit is null, Load prints the whole project
        /// tree.
        /// </summary>
        public CircuitPrintDialog(ApplicationWindow parent, GalriVia.FTProject project, GalriVia.FTCircuit circuit) {
            this.InitializeComponent();
            GalriVia.SharedResources.TranslateControls(this);
            GalriVia.SharedResources.ReplaceHelpButton(this, this._f29_, this.Form_HelpButtonClicked);
            parentView = parent;
            prj = project;
            circ = circuit;
        }

        /// <summary>
        /// Matches by circuit reference only; any exception while enumerating is swallowed and
        /// counts as not found.
        /// </summary>
        bool IsInPrintCollection(List<GalriVia.FTCircuit._cef_> print_collection, GalriVia.FTCircuit circ, long tag) {
            try {
                foreach (GalriVia.FTCircuit._cef_ c in print_collection)
                    if (c.circ == circ) return true;
            } catch { }
            return false;
        }

        /// <summary>
        /// Fills every control from Document, the project and the parent window with updating set,
        /// so the handlers that check it neither write back nor clear the cache while the form is
        /// populated. Any exception silently abandons the rest of the setup.
        /// </summary>
        void FormPrint_Load(object sender, EventArgs e) {
            toolStrip1.Visible = false;
            updating = true;
            try {
                numericCopies.Value = Document.PrinterSettings.Copies;
                // Collating only matters for two or more copies, so below that it is cleared and
                // disabled.
                if (Document.PrinterSettings.Copies < 2) checkCollate.Checked = checkCollate.Enabled = false;
                // Distances between the form's size and the resizable controls, kept so
                // FormPrint_Resize can grow those controls by the same amount as the form.
                size_diff_x = this.Width - this.pictureBox1.Width;
                size_diff_y = this.Height - this.pictureBox1.Height;
                size_diff_y2 = this.Height - this.listCircuits.Height;
                size_diff_y3 = this.Height - this.groupProjectFiles.Height;
                toolStripButton1page.Checked = Columns == 1 && Rows == 1;
                toolStripButton2pages.Checked = Columns == 2 && Rows == 1;
                toolStripButton4pages.Checked = Columns == 2 && Rows == 2;
                toolStripButton6pages.Checked = Columns == 3 && Rows == 2;
                toolStripButton9pages.Checked = Columns == 3 && Rows == 3;
                FillPrinterList();
                checkPrintToFile.Checked = Document.PrinterSettings.PrintToFile;
                bool print_all = false;
                // The project's locked flag, which ButtonOK_Click writes from _f1bdd_, decides
                // whether a project print starts with the circuit list enabled.
                if (prj != null && prj.ProjectTree != null) {
                    print_all = prj.locked;
                    if (prj.print_collection == null) prj.print_collection = new List<GalriVia.FTCircuit._cef_>(prj.ProjectTree.AllCircuits.Count);
                    // Circuits whose _f2009_ is set are left out; the rest are added, checked when
                    // they are already in the saved print collection.
                    foreach (GalriVia.FTCircuit c in prj.ProjectTree) {
                        if (!c._f2009_) listCircuits.Items.Add(new GalriVia.FTCircuit._cef_(c, null), prj.print_collection != null && IsInPrintCollection(prj.print_collection, c, -1));
                    }
                } else _f1bdd_.Enabled = false;
                if (circ != null) {
                    Document.DocumentName = circ.description;
                    Document.DefaultPageSettings.Landscape = circ.PageFormat._f2600_;
                    listCircuits.Enabled = print_all;
                    _f1bdd_.Checked = print_all;
                } else {
                    Document.DocumentName = prj.ProjectTree.text;
                    _f1bdd_.Checked = true;
                    _f1bdd_.Enabled = false;
                }
                listCircuits.Enabled = _f1bdd_.Checked;
                buttonInvertSelection.Enabled = _f1bdd_.Checked;
                buttonSelectAll.Enabled = _f1bdd_.Checked;
                // The parent's _f1470_ is a factor and the scale field is a percentage: 1.25
                // becomes 125.
                numericScale.Value = (int)Math.Round(parentView._f1470_ * 100.0);
                if (!_f1b8f_) {
                    checkFitToPaper.Checked = false;
                    checkFitToPaper.Enabled = false;
                } else {
                    checkFitToPaper.Enabled = true;
                    checkFitToPaper.Checked = parentView._f1471_;
                }
                numericScale.Enabled = !checkFitToPaper.Checked;
                this.buttonFirst.Enabled = this.buttonPrev.Enabled = false;
                // Margins arrive in hundredths of an inch and are shown in millimetres: 100 (one
                // inch) times 0.254 gives 25.4, which rounds to 25. Each value is clamped into its
                // field's range before assignment, because NumericUpDown rejects values outside
                // it.
                int paper_margin_left = (int)Math.Round(GetMargins().Left * 2.54 / 10, 0);
                if (paper_margin_left < numericLeftMargin.Minimum) paper_margin_left = (int)numericLeftMargin.Minimum;
                if (paper_margin_left > numericLeftMargin.Maximum) paper_margin_left = (int)numericLeftMargin.Maximum;
                numericLeftMargin.Value = paper_margin_left;
                int paper_margin_top = (int)Math.Round(GetMargins().Top * 2.54 / 10, 0);
                if (paper_margin_top < numericTopMargin.Minimum) paper_margin_top = (int)numericTopMargin.Minimum;
                if (paper_margin_top > numericTopMargin.Maximum) paper_margin_top = (int)numericTopMargin.Maximum;
                numericTopMargin.Value = paper_margin_top;
                int paper_margin_right = (int)Math.Round(GetMargins().Right * 2.54 / 10, 0);
                if (paper_margin_right < numericRightMargin.Minimum) paper_margin_right = (int)numericRightMargin.Minimum;
                if (paper_margin_right > numericRightMargin.Maximum) paper_margin_right = (int)numericRightMargin.Maximum;
                numericRightMargin.Value = paper_margin_right;
                int paper_margin_bottom = (int)Math.Round(GetMargins().Bottom * 2.54 / 10, 0);
                if (paper_margin_bottom < numericBottomMargin.Minimum) paper_margin_bottom = (int)numericBottomMargin.Minimum;
                if (paper_margin_bottom > numericBottomMargin.Maximum) paper_margin_bottom = (int)numericBottomMargin.Maximum;
                numericBottomMargin.Value = paper_margin_bottom;
                // Baseline for CheckMarginsChanged, which schedules a render only when a field
                // differs from these values.
                this.old_left = (int)numericLeftMargin.Value;
                this.old_top = (int)numericTopMargin.Value;
                this.old_right = (int)numericRightMargin.Value;
                this.old_bottom = (int)numericBottomMargin.Value;
                // The first preview is rendered synchronously, before the refresh timer exists.
                this.pictureBox1.Image = RenderPreview(null);
                UpdatePageButtons();
                refreshTimer = new Timer();
                refreshTimer.Tick += new EventHandler(this._f7a_);
                refreshTimer.Interval = 10;
                // Called here for its side effect of updating the hidden-layer label.
                CollectLayers();
            } catch { }
            updating = false;
        }

        /// <summary>
        /// Timer tick: if a refresh is pending, clears the flag (which also stops the timer) and
        /// renders the current page again.
        /// </summary>
        public void _f7a_(Object state, EventArgs EventArgs) {
            if (RefreshPending) {
                RefreshPending = false;
                pictureBox1.Image = RenderPreview(null);
                UpdatePageButtons();
            }
        }

        bool monochromePreview;
        /// <summary>
        /// Zero-based index of the page being previewed; RenderPreview moves it to the last page if
        /// it points past the end.
        /// </summary>
        int currentPage;
        /// <summary>
        /// Guard raised while code itself sets controls, so numericMargin_ValueChanged and
        /// numericScale_ValueChanged ignore those changes.
        /// </summary>
        bool updating;
        int pageCount = 0; // number of printed pages

        /// <summary>
        /// Enables the back buttons above page 0 and the forward buttons below the last page, so a
        /// single page disables all four. It then syncs the page combo; an index out of range
        /// throws and is ignored.
        /// </summary>
        void UpdatePageButtons() {
            if (currentPage > 0) {
                buttonPrev.Enabled = true;
                buttonFirst.Enabled = true;
            } else {
                buttonPrev.Enabled = false;
                buttonFirst.Enabled = false;
            }
            if (currentPage < pageCount - 1) {
                buttonNext.Enabled = true;
                buttonLast.Enabled = true;
            } else {
                buttonNext.Enabled = false;
                buttonLast.Enabled = false;
            }
            try {
                if (comboPage.Items.Count > 0) comboPage.SelectedIndex = currentPage;
            } catch { }
        }
        /// <summary>
        /// Disposes every cached bitmap before emptying the table; called whenever a setting that
        /// affects the drawing changes, and when the form closes.
        /// </summary>
        void ClearPageCache() {
            foreach (int k in pageCache.Keys) {
                PreviewPage page = (PreviewPage)pageCache[k];
                if (page.image != null) page.image.Dispose();
            }
            pageCache.Clear();
        }

        Timer refreshTimer;
        string hardMarginPrinter;
        PointF hard_margin;
        string resolutionPrinter;
        PointF printer_resolution;
        /// <summary>
        /// Latest clone of the document's default page settings, replaced by whichever getter last
        /// reloaded; RenderPreview reads its Landscape flag and passes it into the page event args.
        /// </summary>
        PageSettings cachedPageSettings;
        /// <summary>
        /// Unprintable border in hundredths of an inch, read again when the printer or the
        /// orientation changes.
        /// </summary>
        PointF GetHardMargin() {
            if (!useHardMargins) return new PointF(25, 25);
            if (PrinterName != hardMarginPrinter || Landscape != hardMarginLandscape) {
                hardMarginPrinter = PrinterName;
                hardMarginLandscape = Landscape;
                cachedPageSettings = (PageSettings)Document.DefaultPageSettings.Clone();
                hard_margin = new PointF(cachedPageSettings.HardMarginX, cachedPageSettings.HardMarginY);
            }
            return hard_margin;
        }
        /// <summary>
        /// Printer dots per inch, read again only when the printer changes. PrinterResolution
        /// reports non-positive values for preset quality kinds, so a missing axis copies the
        /// other, and 600 dpi is assumed when both are missing.
        /// </summary>
        PointF GetPrinterResolution() {
            if (PrinterName != resolutionPrinter) {
                resolutionPrinter = PrinterName;
                cachedPageSettings = (PageSettings)Document.DefaultPageSettings.Clone();
                printer_resolution = new PointF(cachedPageSettings.PrinterResolution.X, cachedPageSettings.PrinterResolution.Y);
                if (printer_resolution.X < 1) printer_resolution.X = printer_resolution.Y;
                if (printer_resolution.Y < 1) printer_resolution.Y = printer_resolution.X;
                if (printer_resolution.X < 1 || printer_resolution.Y < 1) printer_resolution.X = printer_resolution.Y = 600;
            }
            return printer_resolution;
        }
        Size paper_size;
        string paperSizePrinter;
        /// <summary>
        /// Paper size in hundredths of an inch, as PaperSize reports it. A raw kind of zero or less
        /// is never accepted as a cache match, so such paper is read again on every call.
        /// </summary>
        public Size _f1b9b_() {
            if (PrinterName != paperSizePrinter || RawKind <= 0 || RawKind != paperSizeRawKind || Landscape != paperSizeLandscape) {
                paperSizePrinter = PrinterName;
                cachedPageSettings = (PageSettings)Document.DefaultPageSettings.Clone();
                paperSizeRawKind = cachedPageSettings.PaperSize.RawKind;
                paperSizeLandscape = Landscape;
                paper_size = new Size(cachedPageSettings.PaperSize.Width, cachedPageSettings.PaperSize.Height);
            }
            return paper_size;
        }
        RectangleF printable_area;
        string printableAreaPrinter;
        /// <summary>
        /// Printable width and height in hundredths of an inch, with origin 0,0. If the driver's
        /// value differs by more than 100 (one inch) from the paper size minus both hard margins,
        /// the computed size replaces it: paper 850 wide with hard margin 25 gives 800, so a
        /// reported 600 becomes 800.
        /// </summary>
        public RectangleF _f1b9c_() {
            // Without hard margins the area is the paper less 25 on each side, matching the fixed
            // margin GetHardMargin returns.
            if (!useHardMargins) return new RectangleF(0, 0, _f1b9b_().Width - 50, _f1b9b_().Height - 50);
            if (PrinterName != printableAreaPrinter || RawKind <= 0 || RawKind != printableAreaRawKind || Landscape != printableAreaLandscape) {
                printableAreaPrinter = PrinterName;
                cachedPageSettings = (PageSettings)Document.DefaultPageSettings.Clone();
                printableAreaRawKind = cachedPageSettings.PaperSize.RawKind;
                printableAreaLandscape = Landscape;
                printable_area = new RectangleF(0, 0, cachedPageSettings.PrintableArea.Width, cachedPageSettings.PrintableArea.Height);
                if (Math.Abs(_f1b9b_().Width - 2 * GetHardMargin().X - printable_area.Width) > 100) printable_area = new RectangleF(0, 0, _f1b9b_().Width - 2 * GetHardMargin().X, _f1b9b_().Height - 2 * GetHardMargin().Y);
            }
            return printable_area;
        }
        PageMargins margins;
        string marginsPrinter;
        /// <summary>
        /// Page margins in hundredths of an inch, reloaded when the printer or paper changes but
        /// not on orientation. numericMargin_ValueChanged edits the cached copy directly, so it
        /// stays in step with the document.
        /// </summary>
        private PageMargins GetMargins() {
            if (PrinterName != marginsPrinter || RawKind <= 0 || RawKind != marginsRawKind) {
                marginsPrinter = PrinterName;
                cachedPageSettings = (PageSettings)Document.DefaultPageSettings.Clone();
                marginsRawKind = cachedPageSettings.PaperSize.RawKind;
                int Left = cachedPageSettings.Margins.Left;
                int Top = cachedPageSettings.Margins.Top;
                int Right = cachedPageSettings.Margins.Right;
                int Bottom = cachedPageSettings.Margins.Bottom;
                margins = new PageMargins(Left, Top, Right, Bottom);
            }
            return margins;
        }

        /// <summary>
        /// Renders the current page at preview size and caches it. A worker, when given, can cancel
        /// between pages, which returns null; any exception also yields null and leaves the picture
        /// box empty.
        /// </summary>
        private Bitmap RenderPreview(System.ComponentModel.BackgroundWorker worker) {
            // Caps the cache at 100 pages by dropping all of it once it grows past that.
            if (pageCache.Count > 100) ClearPageCache();

            try {
                double resolution_x = GetPrinterResolution().X;
                double resolution_y = GetPrinterResolution().Y;
                // Paper size in printer dots, which is hundredths of an inch times dpi over 100: a
                // width of 827 at 600 dpi gives 4962.
                double paper_width = 1.0 * _f1b9b_().Width * resolution_x / 100;
                double paper_height = 1.0 * _f1b9b_().Height * resolution_y / 100;
                double margin_left = GetMargins().Left, margin_top = GetMargins().Top, margin_right = GetMargins().Right, margin_bottom = GetMargins().Bottom;
                // Margin bounds stay in hundredths of an inch and are passed to the parent's page
                // calls as the margin rectangle.
                int bounds_x = (int)margin_left, bounds_y = (int)margin_top;
                int bounds_width = (int)(1.0 * _f1b9b_().Width - margin_left - margin_right);
                int bounds_height = (int)(1.0 * _f1b9b_().Height - margin_top - margin_bottom);
                double print_width = _f1b9c_().Width, print_height = _f1b9c_().Height;
                // In landscape, width and height swap, and so do the two resolution axes, so the
                // preview comes out wide.
                if (cachedPageSettings.Landscape) {
                    resolution_x = GetPrinterResolution().Y;
                    resolution_y = GetPrinterResolution().X;
                    paper_width = 1.0 * _f1b9b_().Height * resolution_x / 100;
                    paper_height = 1.0 * _f1b9b_().Width * resolution_y / 100;
                    bounds_width = (int)(_f1b9b_().Height - margin_left - margin_right);
                    bounds_height = (int)(_f1b9b_().Width - margin_top - margin_bottom);
                    print_width = _f1b9c_().Height;
                    print_height = _f1b9c_().Width;
                }
                double bitmap_width = pictureBox1.Width, bitmap_height = pictureBox1.Height;
                bitmap_width = 600; bitmap_height = 600; // print meta width/height; ratio (above computed) have to same with width/height
                // Pixels per inch each axis would get if its paper side filled 600 pixels; the
                // smaller value is used for both axes so the whole page fits. For A4 at 600 dpi:
                // 600*600/4962 gives 72.6 across and 600*600/7014 gives 51.3 down, so the width
                // shrinks to about 424 pixels and both axes use 51.3.
                double dpi_x = bitmap_width * resolution_x / paper_width, dpi_y = bitmap_height * resolution_y / paper_height;
                if (dpi_x < dpi_y) {
                    // When either resolution is zero, the ratio falls back to the paper
                    // proportions alone.
                    if (!GalriVia.FTCompare.IsZero(resolution_x) && !GalriVia.FTCompare.IsZero(resolution_y)) bitmap_height = bitmap_width * paper_height * resolution_x / paper_width / resolution_y; else bitmap_height = bitmap_width * paper_height / paper_width;
                    dpi_y = dpi_x;
                } else {
                    if (!GalriVia.FTCompare.IsZero(resolution_x) && !GalriVia.FTCompare.IsZero(resolution_y)) bitmap_width = bitmap_height * paper_width * resolution_y / paper_height / resolution_x; else bitmap_width = bitmap_height * paper_width / paper_height;
                    dpi_x = dpi_y;
                }
                PixelFormat format = PixelFormat.Format24bppRgb;
                Bitmap bitmap = new Bitmap((int)bitmap_width, (int)bitmap_height, format);
                bitmap.SetResolution((float)dpi_x, (float)dpi_y);
                double zoom = 1;
                using (Graphics graphics = Graphics.FromImage(bitmap)) {
                    Rectangle bounds = new Rectangle(bounds_x, bounds_y, bounds_width, bounds_height);
                    Rectangle pageBounds = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
                    var pageArgs = new System.Drawing.Printing.PrintPageEventArgs(graphics, bounds, pageBounds, cachedPageSettings);
                    var printArgs = new System.Drawing.Printing.PrintEventArgs();
                    // Each pass starts a fresh print run in the parent and walks the pages until
                    // HasMorePages is false, counting them and listing them in the page combo.
                    // Only the current page is passed this dialog as sender, and its zoom is kept;
                    // the others get a null sender. If the current page lies past the end, it
                    // moves to the last page and the pass repeats: currentPage 5 with 3 pages
                    // becomes 2.
                    while (true) {
                        pageCount = 0;
                        parentView._f1486_(this, printArgs);
                        graphics.Clear(System.Drawing.Color.White);
                        comboPage.SuspendLayout();
                        comboPage.Items.Clear();
                        do {
                            if (worker != null && worker.CancellationPending) break;
                            if (pageCount == currentPage) {
                                parentView._f147c_(this, pageArgs);
                                zoom = parentView._f1470_;
                            } else parentView._f147c_(null, pageArgs);
                            pageCount++;
                            if (parentView._f1479_ != null) comboPage.Items.Add(string.Format("{0}: {1}", pageCount, parentView._f1479_._f2105_));
                        } while (pageArgs.HasMorePages);
                        // The parent receives the total page count after each pass.
                        parentView._f147a_ = pageCount;
                        comboPage.ResumeLayout();
                        if (worker != null && worker.CancellationPending) {
                            graphics.Dispose();
                            return null;
                        }
                        if (currentPage <= pageCount - 1) break;
                        currentPage = pageCount - 1;
                    }
                }
                // The final preview is a control-coloured sheet. The rendered page sits at the
                // hard-margin offset, clipped to the printable area and framed in black, so the
                // unprintable border shows grey. A margin of 25 hundredths at 51.3 dpi gives an
                // offset of 12 pixels.
                Bitmap newbitmap = new Bitmap(bitmap.Width, bitmap.Height);
                using (Graphics gs = Graphics.FromImage(newbitmap)) {
                    gs.Clear(System.Drawing.Color.FromKnownColor(KnownColor.ControlLight));
                    int x = (int)(GetHardMargin().X * dpi_x / 100);
                    int y = (int)(GetHardMargin().Y * dpi_y / 100);
                    if (cachedPageSettings.Landscape) {
                        x = (int)(GetHardMargin().Y * dpi_x / 100);
                        y = (int)(GetHardMargin().X * dpi_y / 100);
                    }
                    // The page is converted only when monochrome preview is on and the printer's
                    // default settings are not colour; the converted bitmap replaces the original,
                    // which is disposed.
                    if (monochromePreview && !Document.PrinterSettings.DefaultPageSettings.Color) {
                        Bitmap newbitmota = GalriVia._c164_._f2ce4_(bitmap);
                        if (newbitmota != null && newbitmota != bitmap) {
                            bitmap.Dispose();
                            bitmap = newbitmota;
                        }
                    }
                    gs.DrawImageUnscaledAndClipped(bitmap, new Rectangle(x, y, (int)(print_width * dpi_x / 100), (int)(print_height * dpi_x / 100)));
                    bitmap.Dispose();
                    gs.DrawRectangle(Pens.Black, 0, 0, newbitmap.Width - 1, newbitmap.Height - 1);
                }
                // Cached under the page index, so navigation can show it without rendering again.
                PreviewPage page = new PreviewPage();
                page.image = newbitmap;
                page.zoom = zoom;
                this.pageCache[this.currentPage] = page;
                this.labelPageCount.Text = "/ " + this.pageCount.ToString();
                // The scale field shows the zoom the parent used, clamped to the field's range;
                // updating keeps numericScale_ValueChanged from treating this as a user edit.
                this.updating = true;
                int percent = (int)Math.Round(zoom * 100);
                if (percent < numericScale.Minimum) percent = (int)numericScale.Minimum;
                if (percent > numericScale.Maximum) percent = (int)numericScale.Maximum;
                this.numericScale.Value = percent;
                this.updating = false;
                return newbitmap;
            } catch { }
            return null;
        }

        /// <summary>
        /// Next, previous, first and last all follow one pattern: move currentPage, then show the
        /// cached image or schedule a render. The parent's _f1470_ is set before the scale field,
        /// so numericScale_ValueChanged finds the two equal and leaves the cache intact.
        /// </summary>
        void buttonNext_Click(object sender, EventArgs e) {
            currentPage++;
            if (pageCache.ContainsKey(this.currentPage)) {
                PreviewPage page = (PreviewPage)pageCache[currentPage];
                this.pictureBox1.Image = page.image;
                parentView._f1470_ = page.zoom;
                numericScale.Value = (int)Math.Round(page.zoom * 100);
                this.UpdatePageButtons();
            } else {
                RefreshPending = true;
            }
        }

        private void buttonPrev_Click(object sender, EventArgs e) {
            if (currentPage > 0) currentPage--;
            if (pageCache.ContainsKey(this.currentPage)) {
                PreviewPage page = (PreviewPage)pageCache[currentPage];
                this.pictureBox1.Image = page.image;
                parentView._f1470_ = page.zoom;
                numericScale.Value = (int)Math.Round(page.zoom * 100);
                this.UpdatePageButtons();
            } else {
                RefreshPending = true;
            }
        }
        private void buttonFirst_Click(object sender, EventArgs e) {
            currentPage = 0;
            if (pageCache.ContainsKey(this.currentPage)) {
                PreviewPage page = (PreviewPage)pageCache[currentPage];
                this.pictureBox1.Image = page.image;
                parentView._f1470_ = page.zoom;
                numericScale.Value = (int)Math.Round(page.zoom * 100);
                this.UpdatePageButtons();
            } else {
                RefreshPending = true;
            }
        }

        private void buttonLast_Click(object sender, EventArgs e) {
            currentPage = pageCount - 1;
            if (pageCache.ContainsKey(this.currentPage)) {
                PreviewPage page = (PreviewPage)pageCache[currentPage];
                this.pictureBox1.Image = page.image;
                parentView._f1470_ = page.zoom;
                numericScale.Value = (int)Math.Round(page.zoom * 100);
                this.UpdatePageButtons();
            } else {
                RefreshPending = true;
            }
        }
        /// <summary>
        /// Cancels any pending render and saves _f1bdd_ into the project's locked flag, which Load
        /// reads back as the starting state next time.
        /// </summary>
        void ButtonOK_Click(object sender, EventArgs e) {
            RefreshPending = false;
            if (prj != null) prj.locked = _f1bdd_.Checked;
        }

        /// <summary>
        /// Shows the driver's own document properties sheet. It locks the DEVMODE handle, queries
        /// its size with mode 0, allocates a buffer of that size and runs the sheet with the input
        /// merged into that buffer. On OK the buffer goes into both the printer and the page
        /// settings; the handle and the buffer are freed whatever the result.
        /// </summary>
        private DialogResult ShowPrinterProperties(System.Drawing.Printing.PrinterSettings printerSettings, System.Drawing.Printing.PageSettings pageSettings) {
            DialogResult result = DialogResult.Cancel;
            IntPtr hDevMode = printerSettings.GetHdevmode(pageSettings);
            IntPtr pDevMode = GlobalLock(hDevMode);
            int sizeNeeded = DocumentProperties(this.Handle, IntPtr.Zero, printerSettings.PrinterName, IntPtr.Zero, pDevMode, 0);
            IntPtr devModeData = Marshal.AllocHGlobal(sizeNeeded);
            long res = DocumentProperties(this.Handle, IntPtr.Zero, printerSettings.PrinterName, devModeData, pDevMode, DM_IN_PROMPT + DM_OUT_BUFFER + DM_IN_BUFFER);
            GlobalUnlock(hDevMode);
            // DocumentProperties returns IDOK, which has the same value as DialogResult.OK.
            if (res == (long)DialogResult.OK) {
                result = DialogResult.OK;
                printerSettings.SetHdevmode(devModeData);
                pageSettings.SetHdevmode(devModeData);
            }
            GlobalFree(hDevMode);
            Marshal.FreeHGlobal(devModeData);
            return result;
        }

        /// <summary>
        /// Same sequence as ShowPrinterProperties, except that the handle stays locked until the
        /// settings have been updated.
        /// </summary>
        private DialogResult ShowPrinterPropertiesInPlace(System.Drawing.Printing.PrinterSettings printerSettings, System.Drawing.Printing.PageSettings pageSettings) {
            DialogResult result = DialogResult.Cancel;
            IntPtr hDevMode = printerSettings.GetHdevmode(pageSettings);
            IntPtr pDevMode = GlobalLock(hDevMode);
            int sizeNeeded = DocumentProperties(this.Handle, IntPtr.Zero, printerSettings.PrinterName, pDevMode, pDevMode, 0);
            IntPtr devModeData = Marshal.AllocHGlobal(sizeNeeded);
            long res = DocumentProperties(this.Handle, IntPtr.Zero, printerSettings.PrinterName, devModeData, pDevMode, DM_IN_PROMPT + DM_OUT_BUFFER + DM_IN_BUFFER);
            if (res == (long)DialogResult.OK) {
                result = DialogResult.OK;
                printerSettings.SetHdevmode(devModeData);
                pageSettings.SetHdevmode(devModeData);
            }
            GlobalUnlock(hDevMode);
            GlobalFree(hDevMode);
            Marshal.FreeHGlobal(devModeData);
            return result;
        }

        /// <summary>
        /// Opens either the driver's properties sheet or the standard page setup dialog, chosen by
        /// the shared settings flag. updating suppresses the margin handlers while the fields are
        /// reloaded.
        /// </summary>
        private void buttonProperties_Click(object sender, EventArgs e) {
            updating = true;
            try {
                DialogResult ret = DialogResult.None;
                // Remembered so that a cancelled dialog can put the paper size back.
                System.Drawing.Printing.PaperSize paper = Document.DefaultPageSettings.PaperSize;
                if (parentView.SharedSettings.special_printer_props_dialog) ret = ShowPrinterProperties(Document.PrinterSettings, Document.DefaultPageSettings);
                else {
                    pageSetupDialog.PrinterSettings = Document.PrinterSettings;
                    pageSetupDialog.PageSettings = Document.DefaultPageSettings;
                    // For printers whose name contains this text, the dialog starts from the
                    // default paper size instead of the current one.
                    if (pageSetupDialog.PrinterSettings.PrinterName.ToUpperInvariant().Contains("DESIGNJET T")) pageSetupDialog.PageSettings.PaperSize = new PageSettings().PaperSize;
                    ret = pageSetupDialog.ShowDialog();
                }
                if (ret == DialogResult.OK) {
                    // Forces GetMargins to reload from the settings the dialog may have changed.
                    marginsRawKind = -1;
                    // Hundredths of an inch to millimetres, as in Load.
                    numericLeftMargin.Value = (int)Math.Round(GetMargins().Left * 2.54 / 10, 0);
                    numericTopMargin.Value = (int)Math.Round(GetMargins().Top * 2.54 / 10, 0);
                    numericRightMargin.Value = (int)Math.Round(GetMargins().Right * 2.54 / 10, 0);
                    numericBottomMargin.Value = (int)Math.Round(GetMargins().Bottom * 2.54 / 10, 0);
                    // A copy count outside the field's range is not assigned, because
                    // NumericUpDown would reject it.
                    if (Document.PrinterSettings.Copies >= numericCopies.Minimum && Document.PrinterSettings.Copies <= numericCopies.Maximum) numericCopies.Value = Document.PrinterSettings.Copies;
                    checkCollate.Checked = Document.PrinterSettings.Collate;
                    // Refilling the list assigns PrinterName again, which resets the cached
                    // orientation and paper kind.
                    FillPrinterList();
                    ClearPageCache();
                    RefreshPending = true;
                } else Document.DefaultPageSettings.PaperSize = paper;
            } catch { }
            updating = false;
        }
        /// <summary>
        /// Lists the installed printers and selects the document's current one. PrinterName is
        /// assigned first so the geometry caches are invalidated before any selection handler runs.
        /// </summary>
        private void FillPrinterList() {
            try {
                comboPrinter.Items.Clear();
                PrinterName = Document.PrinterSettings.PrinterName;
                for (int i = 0; i < PrinterSettings.InstalledPrinters.Count; i++) {
                    string s = PrinterSettings.InstalledPrinters[i];
                    comboPrinter.Items.Add(s);
                    if (s == PrinterName) comboPrinter.SelectedItem = s;
                }
            } catch { }
        }
        /// <summary>
        /// Switches the document to the chosen printer only when the name differs, then rechecks
        /// the margins and schedules a fresh render, since the geometry may have changed.
        /// </summary>
        private void comboPrinter_SelectedIndexChanged(object sender, EventArgs e) {
            try {
                if (comboPrinter.SelectedIndex >= 0) {
                    if (PrinterName != comboPrinter.Text) PrinterName = Document.PrinterSettings.PrinterName = comboPrinter.Text;
                    CheckMarginsChanged();
                    ClearPageCache();
                    RefreshPending = true;
                }
            } catch { }
        }
        /// <summary>
        /// Compares the margin fields with the last values seen, records the current ones, and
        /// schedules a render if any differed; calling it again without edits does nothing.
        /// </summary>
        void CheckMarginsChanged() {
            bool changed = false;
            if (old_left != numericLeftMargin.Value) changed = true;
            if (old_top != numericTopMargin.Value) changed = true;
            if (old_right != numericRightMargin.Value) changed = true;
            if (old_bottom != numericBottomMargin.Value) changed = true;
            old_left = (int)numericLeftMargin.Value;
            old_top = (int)numericTopMargin.Value;
            old_right = (int)numericRightMargin.Value;
            old_bottom = (int)numericBottomMargin.Value;
            if (changed) RefreshPending = true;
        }

        /// <summary>
        /// Converts each field from millimetres back to hundredths of an inch, and writes into both
        /// the cached margins and the document only the values that differ. Example: 25 mm times
        /// 10/2.54 gives 98.4, which rounds to 98. Rounding both ways keeps a shown 25 at 98
        /// instead of returning it to 100.
        /// </summary>
        private void numericMargin_ValueChanged(object sender, EventArgs e) {
            if (updating) return;
            ClearPageCache();
            try {
                int v;
                v = (int)Math.Round((double)numericLeftMargin.Value * 10.0 / 2.54, 0);
                if (v != GetMargins().Left) margins.Left = Document.DefaultPageSettings.Margins.Left = v;
                v = (int)Math.Round((double)numericTopMargin.Value * 10.0 / 2.54, 0);
                if (v != GetMargins().Top) margins.Top = Document.DefaultPageSettings.Margins.Top = v;
                v = (int)Math.Round((double)numericRightMargin.Value * 10.0 / 2.54, 0);
                if (v != GetMargins().Right) margins.Right = Document.DefaultPageSettings.Margins.Right = v;
                v = (int)Math.Round((double)numericBottomMargin.Value * 10.0 / 2.54, 0);
                if (v != GetMargins().Bottom) margins.Bottom = Document.DefaultPageSettings.Margins.Bottom = v;
            } catch { }
            CheckMarginsChanged();
        }
        /// <summary>
        /// A typed value may not raise ValueChanged until the field is validated, so key-up checks
        /// for changes as well.
        /// </summary>
        private void numericMargin_KeyUp(object sender, KeyEventArgs e) {
            CheckMarginsChanged();
        }

        /// <summary>
        /// The grid buttons work as a radio group: each checks itself, unchecks the others and sets
        /// Columns and Rows before scheduling a render.
        /// </summary>
        private void toolStripButton1page_Click(object sender, EventArgs e) {
            toolStripButton1page.Checked = true; Columns = 1; Rows = 1;
            toolStripButton2pages.Checked = toolStripButton4pages.Checked = toolStripButton6pages.Checked = toolStripButton9pages.Checked = false;
            RefreshPending = true;
        }
        private void toolStripButton2pages_Click(object sender, EventArgs e) {
            toolStripButton2pages.Checked = true; Columns = 2; Rows = 1;
            toolStripButton1page.Checked = toolStripButton4pages.Checked = toolStripButton6pages.Checked = toolStripButton9pages.Checked = false;
            RefreshPending = true;
        }
        private void toolStripButton4pages_Click(object sender, EventArgs e) {
            toolStripButton4pages.Checked = true; Columns = 2; Rows = 2;
            toolStripButton1page.Checked = toolStripButton2pages.Checked = toolStripButton6pages.Checked = toolStripButton9pages.Checked = false;
            RefreshPending = true;
        }
        private void toolStripButton6pages_Click(object sender, EventArgs e) {
            toolStripButton6pages.Checked = true; Columns = 3; Rows = 2;
            toolStripButton1page.Checked = toolStripButton2pages.Checked = toolStripButton4pages.Checked = toolStripButton9pages.Checked = false;
            RefreshPending = true;
        }
        private void toolStripButton9pages_Click(object sender, EventArgs e) {
            toolStripButton9pages.Checked = true; Columns = 3; Rows = 3;
            toolStripButton1page.Checked = toolStripButton2pages.Checked = toolStripButton4pages.Checked = toolStripButton6pages.Checked = false;
            RefreshPending = true;
        }
        /// <summary>
        /// Zoom steps by the square root of two, so two clicks double or halve it; these handlers
        /// only change the fields.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e) {
            autoZoom = true;
        }
        private void toolStripButton5_Click(object sender, EventArgs e) {
            autoZoom = false;
            Zoom *= Math.Sqrt(2);
        }
        private void toolStripButton7_Click(object sender, EventArgs e) {
            autoZoom = false;
            Zoom /= Math.Sqrt(2);
        }
        int size_diff_x;
        int size_diff_y;
        int size_diff_y2;
        int size_diff_y3;
        int old_left;
        int old_top;
        int old_right;
        int old_bottom;
        /// <summary>
        /// Acts only after Load has recorded the offsets; resizing before that leaves the designed
        /// layout alone.
        /// </summary>
        private void FormPrint_Resize(object sender, EventArgs e) {
            if (this.size_diff_x > 0) {
                pictureBox1.Width = this.Width - size_diff_x;
                pictureBox1.Height = this.Height - size_diff_y;
                listCircuits.Height = this.Height - size_diff_y2;
                groupProjectFiles.Height = this.Height - size_diff_y3;
            }
        }

        private void checkCollate_CheckedChanged(object sender, EventArgs e) {
            Document.PrinterSettings.Collate = checkCollate.Checked;
        }
        /// <summary>
        /// The copy count is stored as a short; below two copies, collating is cleared and
        /// disabled.
        /// </summary>
        private void numericCopies_ValueChanged(object sender, EventArgs e) {
            Document.PrinterSettings.Copies = (short)numericCopies.Value;
            if (Document.PrinterSettings.Copies < 2) {
                checkCollate.Checked = false;
                checkCollate.Enabled = false;
            } else checkCollate.Enabled = true;
        }
        private void numericCopies_KeyUp(object sender, KeyEventArgs e) {
            this.numericCopies_ValueChanged(sender, e);
        }
        /// <summary>
        /// Switches between project and single-circuit printing. When on, the print collection is
        /// rebuilt from the checked list and the document takes the project's name; when off, it
        /// takes the circuit's description. Layers are collected again because they depend on which
        /// circuits print.
        /// </summary>
        private void checkPrintProject_CheckedChanged(object sender, EventArgs e) {
            ClearPageCache();
            listCircuits.Enabled = _f1bdd_.Checked;
            buttonSelectAll.Enabled = _f1bdd_.Checked;
            buttonInvertSelection.Enabled = _f1bdd_.Checked;
            RefreshPending = true;
            if (_f1bdd_.Checked) {
                Document.DocumentName = prj.ProjectTree.text;
                listCircuits_SelectedIndexChanged(sender, e);
            } else {
                Document.DocumentName = circ.description;
                RefreshPending = true;
            }
            CollectLayers();
        }
        /// <summary>
        /// Rebuilds the project's print collection from the checked items in list order, and
        /// schedules a render.
        /// </summary>
        private void listCircuits_SelectedIndexChanged(object sender, EventArgs e) {
            ClearPageCache();
            RefreshPending = true;
            prj.print_collection.Clear();
            for (int i = 0; i < listCircuits.Items.Count; i++) if (listCircuits.GetItemChecked(i)) prj.print_collection.Add((GalriVia.FTCircuit._cef_)listCircuits.Items[i]);
            RefreshPending = true;
        }
        /// <summary>
        /// Checks every item only when at least one is unchecked; otherwise only the cache clear
        /// and the scheduled render take effect.
        /// </summary>
        private void buttonSelectAll_Click(object sender, EventArgs e) {
            ClearPageCache();
            RefreshPending = true;
            if (listCircuits.CheckedItems.Count < listCircuits.Items.Count) {
                for (int i = 0; i < listCircuits.Items.Count; i++) listCircuits.SetItemChecked(i, true);
                listCircuits_SelectedIndexChanged(sender, e);
            }
        }
        /// <summary>
        /// Flips every item's check state, then rebuilds the print collection.
        /// </summary>
        private void buttonInvertSelection_Click(object sender, EventArgs e) {
            ClearPageCache();
            RefreshPending = true;
            for (int i = 0; i < listCircuits.Items.Count; i++) listCircuits.SetItemChecked(i, !listCircuits.GetItemChecked(i));
            listCircuits_SelectedIndexChanged(sender, e);
        }

        private void EmptyHandler(object sender, EventArgs e) {
        }

        /// <summary>
        /// Turns the percentage into the parent's factor (150 becomes 1.5) and renders again only
        /// when it differs from the rounded current factor. This way, values written back by
        /// navigation or rendering cause no loop.
        /// </summary>
        private void numericScale_ValueChanged(object sender, EventArgs e) {
            if (updating) return;
            if ((int)Math.Round(parentView._f1470_ * 100) != numericScale.Value) {
                ClearPageCache();
                parentView._f1470_ = (double)numericScale.Value / 100;
                RefreshPending = true;
            }
        }
        private void numericScale_KeyUp(object sender, KeyEventArgs e) {
            numericScale_ValueChanged(sender, e);
        }

        /// <summary>
        /// The parent's _f1471_ follows the box, and the manual scale is disabled while fitting is
        /// on.
        /// </summary>
        private void checkFitToPaper_CheckedChanged(object sender, EventArgs e) {
            ClearPageCache();
            parentView._f1471_ = checkFitToPaper.Checked;
            numericScale.Enabled = !checkFitToPaper.Checked;
            RefreshPending = true;
        }
        bool printableAreaLandscape;
        bool paperSizeLandscape;
        bool hardMarginLandscape;

        /// <summary>
        /// Frees the cached preview bitmaps.
        /// </summary>
        private void FormPrint_FormClosed(object sender, FormClosedEventArgs e) {
            ClearPageCache();
        }

        /// <summary>
        /// Jumps to the selected page the same way the navigation buttons do, then collects the
        /// layers again to refresh the hidden-layer label.
        /// </summary>
        private void comboPage_SelectedIndexChanged(object sender, EventArgs e) {
            int num = comboPage.SelectedIndex;
            currentPage = num;
            if (pageCache.ContainsKey(this.currentPage)) {
                PreviewPage page = (PreviewPage)this.pageCache[currentPage];
                this.pictureBox1.Image = page.image;
                parentView._f1470_ = page.zoom;
                numericScale.Value = (int)Math.Round(page.zoom * 100);
                this.UpdatePageButtons();
            } else {
                RefreshPending = true;
            }
            CollectLayers();
        }

        private void checkPrintToFile_CheckedChanged(object sender, EventArgs e) {
            Document.PrinterSettings.PrintToFile = checkPrintToFile.Checked;
        }

        private void buttonHelp_Click(object sender, EventArgs e) {
            GalriVia.SharedResources.OpenHelp(this, "dialog-print");
        }

        /// <summary>
        /// Cancelling stops the default help-cursor mode, so the form's help page opens instead.
        /// </summary>
        private void Form_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e) {
            e.Cancel = true;
            buttonHelp_Click(sender, new EventArgs());
        }

        /// <summary>
        /// Opens the layer dialog on the collected entries. On OK, the global mask _f2521_ becomes
        /// null when _f1d31_ is set; otherwise it gets 256 flags copied from the edited entries.
        /// The preview is then rebuilt.
        /// </summary>
        private void buttonLayers_Click(object sender, EventArgs e) {
            try {
                FormDrawLayers.LayerEntry[] layers = CollectLayers();
                if (layers != null) {
                    FormDrawLayers dialog = new FormDrawLayers(layers);
                    if (dialog.ShowDialog() == DialogResult.OK) {
                        if (dialog._f1d31_) {
                            GalriVia.SharedResources._f2521_ = null;
                        } else {
                            GalriVia.SharedResources._f2521_ = new bool[256];
                            for (int i = 0; i < layers.Length; i++) GalriVia.SharedResources._f2521_[i] = layers[i].active;
                        }
                        CollectLayers();
                        ClearPageCache();
                        RefreshPending = true;
                    }
                }
            } catch { }
        }

        /// <summary>
        /// Builds 256 layer entries for the circuits that will print: the project's print
        /// collection when _f1bdd_ is checked, otherwise the single circuit. Returns null on any
        /// exception.
        /// </summary>
        private FormDrawLayers.LayerEntry[] CollectLayers() {
            try {
                FormDrawLayers.LayerEntry[] layers = new FormDrawLayers.LayerEntry[256];
                List<GalriVia.FTCircuit> circs = new List<GalriVia.FTCircuit>();
                Dictionary<string, bool>[] layer_names = new Dictionary<string, bool>[256];
                if (_f1bdd_.Checked && prj != null && prj.ProjectTree != null) {
                    if (prj.print_collection != null)
                        foreach (GalriVia.FTCircuit._cef_ item in prj.print_collection) circs.Add(item.circ);
                } else circs.Add(circ);
                foreach (GalriVia.FTCircuit c2 in circs) {
                    for (int i = 0; i < c2.Layers.Length; i++) {
                        if (layer_names[i] == null) layer_names[i] = new Dictionary<string, bool>();
                        GalriVia.FTCircuit.DrawingLayer layer = c2.Layers[i];

                        // Without a mask, an index becomes active if any circuit has no layer
                        // there or has a visible one; with a mask, the mask decides. Indices
                        // beyond every circuit's layer array stay inactive.
                        if (GalriVia.SharedResources._f2521_ == null) {
                            if (layer == null) layers[i].active = true;
                        } else layers[i].active = GalriVia.SharedResources._f2521_[i];

                        if (layer != null) {
                            // Distinct descriptions are gathered per index; those starting with a
                            // tilde are translated first.
                            if (!string.IsNullOrEmpty(layer.description)) {
                                string description = layer.description;
                                if (description.StartsWith("~")) description = GalriVia.SharedResources.TransProg(description);
                                if (!layer_names[i].ContainsKey(description)) layer_names[i].Add(description, true);
                            }
                            if (GalriVia.SharedResources._f2521_ == null && layer.visible) layers[i].active = true;
                        }
                    }
                }
                // Each entry's name is its index followed by its descriptions, so index 3 with
                // descriptions A and B becomes "3 A, B".
                int hidden_count = 0;
                for (int j = 0; j < layers.Length; j++) {
                    if (!layers[j].active) hidden_count++;
                    layers[j].name = j.ToString();
                    if (layer_names[j] != null && layer_names[j].Count > 0) {
                        string[] names = new string[layer_names[j].Count];
                        layer_names[j].Keys.CopyTo(names, 0);
                        layers[j].name += " " + string.Join(", ", names);
                    }
                }
                // The label shows the count only when some, but not all, layers are hidden; the #
                // in the translated text is replaced by that number, such as 4.
                if (hidden_count < 1 || hidden_count == layers.Length) labelHiddenLayers.Visible = false;
                else {
                    labelHiddenLayers.Text = "(" + GalriVia.SharedResources.TransProg("~NoOfHiddenLayers").Replace("#", hidden_count.ToString()) + ")";
                    labelHiddenLayers.Visible = true;
                }
                return layers;
            } catch { }
            return null;
        }
    }
}
