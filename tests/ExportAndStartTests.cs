using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Xunit;
using z_opcReadWrite;

// Windows Forms and GDI+ under Mono are not safe to drive from several test threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EvviVan.Tests
{
    public class ExportAndStartTests
    {
        static string TempFile(string ext)
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, "out." + ext);
        }

        #region Bitmap export (the main window's fragment writer driving ImageWriters)

        // GIF is left out: the fragment writer's GIF writer needs the native gif library (libgif-6),
        // which is not here. File > Export circuit writes GIF through System.Drawing (see
        // ExportCircuit_WritesTheSheetAsImage).

        /// <summary>
        /// A 24 bpp fragment as the export hands it over (an encoded bitmap in a stream): left half
        /// one colour, right half another.
        /// </summary>
        static MemoryStream Fragment(int width, int height, Color left, Color right)
        {
            using (Bitmap bmp = new Bitmap(width, height, PixelFormat.Format24bppRgb))
            {
                for (int y = 0; y < height; y++)
                    for (int x = 0; x < width; x++)
                        bmp.SetPixel(x, y, x < width / 2 ? left : right);
                MemoryStream ms = new MemoryStream();
                bmp.Save(ms, ImageFormat.Bmp);
                ms.Position = 0;
                return ms;
            }
        }

        /// <summary>
        /// Calls the main window's own export routine (WriteImageFragments, what SaveImage runs
        /// for a drawing split into fragments); it shows no dialog.
        /// </summary>
        static bool WriteFragments(string file, List<MemoryStream> fragments, int imageHeight, int colorBits, string format, bool transparent)
        {
            MethodInfo m = typeof(EvviVan.ApplicationWindow).GetMethod("WriteImageFragments", BindingFlags.NonPublic | BindingFlags.Static);
            Assert.NotNull(m);
            return (bool)m.Invoke(null, new object[] { file, fragments, imageHeight, 96, colorBits, format, transparent, null });
        }

        static void AssertColor(Color expected, Color actual, int tolerance, string where)
        {
            Assert.True(Math.Abs(expected.R - actual.R) <= tolerance && Math.Abs(expected.G - actual.G) <= tolerance &&
                Math.Abs(expected.B - actual.B) <= tolerance, where + ": expected " + expected + " got " + actual);
        }

        /// <summary>
        /// Two fragments 30 pixels wide (rows padded to the stride), 16 rows each, for an image 30
        /// rows high: rows past the image height are dropped, the colours come out in place.
        /// color_bits 24 keeps 24 bpp; 8 steps TIF/PNG/BMP down to the 256 colour palette.
        /// </summary>
        [Theory]
        [InlineData("TIF", 24, 0)]
        [InlineData("PNG", 24, 0)]
        [InlineData("BMP", 24, 0)]
        [InlineData("JPG", 24, 40)]
        [InlineData("TIF", 8, 0)]
        [InlineData("PNG", 8, 0)]
        [InlineData("BMP", 8, 0)]
        public void BitmapExport_WritesFragmentsAsImage(string format, int colorBits, int tolerance)
        {
            string file = TempFile(format.ToLowerInvariant());
            var fragments = new List<MemoryStream> {
                Fragment(30, 16, Color.FromArgb(255, 0, 0), Color.FromArgb(0, 0, 255)),
                Fragment(30, 16, Color.FromArgb(0, 255, 0), Color.FromArgb(0, 0, 0)) };

            Assert.True(WriteFragments(file, fragments, 30, colorBits, format, false));

            using (Bitmap read = new Bitmap(file))
            {
                Assert.Equal(new Size(30, 30), read.Size);
                AssertColor(Color.FromArgb(255, 0, 0), read.GetPixel(4, 4), tolerance, "top left");
                AssertColor(Color.FromArgb(0, 0, 255), read.GetPixel(25, 4), tolerance, "top right");
                AssertColor(Color.FromArgb(0, 255, 0), read.GetPixel(4, 25), tolerance, "bottom left");
                AssertColor(Color.FromArgb(0, 0, 0), read.GetPixel(25, 25), tolerance, "bottom right");
            }
        }

        /// <summary>
        /// 256 colour TIF: the colour map holds 16-bit values, as TIFF defines it, so full red is
        /// 65535 and not 255 (which strict readers show nearly black).
        /// </summary>
        [Fact]
        public void BitmapExport_PaletteTifColourMapIsSixteenBit()
        {
            string file = TempFile("tif");
            var fragments = new List<MemoryStream> { Fragment(30, 10, Color.FromArgb(255, 0, 0), Color.FromArgb(0, 0, 255)) };

            Assert.True(WriteFragments(file, fragments, 10, 8, "TIF", false));

            using (var tif = BitMiracle.LibTiff.Classic.Tiff.Open(file, "r"))
            {
                var map = tif.GetField(BitMiracle.LibTiff.Classic.TiffTag.COLORMAP);
                Assert.Equal(65535, map[0].ToShortArray().Select(v => (ushort)v).Max());
            }
        }

        /// <summary>Transparent PNG: white becomes fully transparent, every other colour opaque.</summary>
        [Fact]
        public void BitmapExport_TransparentPngKeysOutWhite()
        {
            string file = TempFile("png");
            var fragments = new List<MemoryStream> { Fragment(30, 10, Color.FromArgb(255, 255, 255), Color.FromArgb(0, 0, 255)) };

            Assert.True(WriteFragments(file, fragments, 10, 32, "PNG", true));

            using (Bitmap read = new Bitmap(file))
            {
                Assert.Equal(new Size(30, 10), read.Size);
                Assert.Equal(0, read.GetPixel(3, 3).A);
                Assert.Equal(Color.FromArgb(255, 0, 0, 255).ToArgb(), read.GetPixel(25, 3).ToArgb());
            }
        }

        /// <summary>An unknown format string opens no writer: the export reports failure.</summary>
        [Fact]
        public void BitmapExport_UnknownFormatFails()
        {
            string file = TempFile("xyz");
            var fragments = new List<MemoryStream> { Fragment(8, 8, Color.Red, Color.Blue) };

            Assert.False(WriteFragments(file, fragments, 8, 24, "XYZ", false));
            Assert.False(File.Exists(file));
        }

        /// <summary>
        /// A bitmap export whose target folder does not exist: SaveImage gives no bitmap back, so
        /// the export's completion reports the failed save.
        /// </summary>
        [Fact]
        public void BitmapExport_SaveIntoAMissingFolderGivesNoBitmap()
        {
            string file = Path.Combine(Path.GetDirectoryName(TempFile("png")), "missing", "out.png");
            MethodInfo m = typeof(EvviVan.ApplicationWindow).GetMethod("SaveImage", BindingFlags.NonPublic | BindingFlags.Static);

            Assert.Null(m.Invoke(null, new object[] { file, "PNG", new Bitmap(8, 8), null, 8, 24, false, null }));
        }

        #endregion

        #region PDF export (the document the display list draws into)

        [Fact]
        public void PdfExport_LineAndTextGiveOnePagePdf()
        {
            string file = TempFile("pdf");
            var pdf = new LantaLix.ELSATIX(21.0, 29.7);
            Assert.True(pdf.newPage());
            // As the display list feeds it: colour in 0..1, widths and positions in 300 dpi units.
            pdf.setSolidPen(0.0, 0.0, 0.0, 1.0);
            pdf.setSolidBrush(0.0, 0.0, 0.0, 1.0);
            pdf.setPenWidth(3);
            Assert.True(pdf.drawLine(300, 300, 1500, 300));
            pdf.setFont("Arial", 12, 0, 0, 0, 0);
            Assert.True(pdf.drawString(300, 600, "-K1", 0, 0));
            Assert.True(pdf.save(file, false));

            using (PdfDocument doc = PdfReader.Open(file, PdfDocumentOpenMode.Import))
            {
                Assert.Equal(1, doc.PageCount);
                // A4 in points: 21 cm = 595.3 pt.
                Assert.Equal(595.3, doc.Pages[0].Width.Point, 0);
            }
        }

        #endregion

        #region OPC read/write

        const string OpcServer = "Local.MemoryServer.DA.1";

        [Fact]
        public void Opc_WriteThenReadReturnsValue()
        {
            string item = "T3.Write." + Guid.NewGuid().ToString("N");
            using (var writer = new cOPCDAReadWrite(OpcServer, item, false))
            {
                Assert.True(writer.IsConnected);
                cOPCDAReadWrite.ReadResultItem written = writer.SetValueActive("42", true);
                Assert.NotNull(written);
                Assert.Equal("42", written.Value);

                Assert.Equal("42", writer.GetValue(false));
            }
        }

        [Fact]
        public void Opc_ReadOfItemNeverWrittenFails()
        {
            string item = "T3.Never." + Guid.NewGuid().ToString("N");
            using (var reader = new cOPCDAReadWrite(OpcServer, item, false))
            {
                reader.MaxRetries = 3;
                var errors = new List<string>();
                reader.EventError += (s, e) => errors.Add(e.FunctionName + ": " + e.Error.Message);

                Assert.Null(reader.GetValueItem(false));
                Assert.Contains(errors, e => e.StartsWith("GetValue: Failed reading value"));
            }
        }

        /// <summary>
        /// WriteDataType overrides the item's type: the text is turned into that type before it
        /// is written; text that does not parse is refused and nothing is written.
        /// </summary>
        [Theory]
        [InlineData(cOPCDAReadWrite.DataType.Int32, "42", true)]
        [InlineData(cOPCDAReadWrite.DataType.Bool, "True", true)]
        [InlineData(cOPCDAReadWrite.DataType.Int32, "4x2", false)]
        public void Opc_WriteDataTypeParsesValue(cOPCDAReadWrite.DataType type, string value, bool accepted)
        {
            string item = "T3.Typed." + Guid.NewGuid().ToString("N");
            using (var writer = new cOPCDAReadWrite(OpcServer, item, false))
            {
                writer.WriteDataType = type;
                writer.MaxRetries = 3;
                var errors = new List<string>();
                writer.EventError += (s, e) => errors.Add(e.FunctionName + ": " + e.Error.Message);

                cOPCDAReadWrite.ReadResultItem written = writer.SetValueActive(value, true);

                if (accepted)
                {
                    Assert.NotNull(written);
                    Assert.Equal(value, writer.GetValue(false));
                }
                else
                {
                    Assert.Null(written);
                    Assert.Contains(errors, e => e.StartsWith("SetValueActive: Value is not valide"));
                }
            }
        }

        /// <summary>
        /// A write is confirmed when the server holds the parsed value, also where its text
        /// differs from the input ("007" is stored as 7, "true" as True).
        /// </summary>
        [Theory]
        [InlineData(cOPCDAReadWrite.DataType.Int32, "007", "7")]
        [InlineData(cOPCDAReadWrite.DataType.Bool, "true", "True")]
        public void Opc_WriteOfParsedValueIsConfirmed(cOPCDAReadWrite.DataType type, string value, string stored)
        {
            string item = "T3.Parsed." + Guid.NewGuid().ToString("N");
            using (var writer = new cOPCDAReadWrite(OpcServer, item, false))
            {
                writer.WriteDataType = type;
                writer.MaxRetries = 3;

                Assert.NotNull(writer.SetValueActive(value, true));
                Assert.Equal(stored, writer.GetValue(false));
            }
        }

        [Fact]
        public void Opc_ActiveReadRightAfterPassiveReadReturnsValue()
        {
            string item = "T3.Active." + Guid.NewGuid().ToString("N");
            using (var reader = new cOPCDAReadWrite(OpcServer, item, false))
            {
                Assert.NotNull(reader.SetValueActive("42", true));
                reader.GetValue(true);

                Assert.Equal("42", reader.GetValue(false));
            }
        }

        /// <summary>A log file that cannot be written is reported once as an error.</summary>
        [Fact]
        public void Opc_UnwritableLogFileIsReportedOnce()
        {
            string item = "T3.Log." + Guid.NewGuid().ToString("N");
            using (var writer = new cOPCDAReadWrite(OpcServer, item, false))
            {
                var errors = new List<string>();
                writer.EventError += (s, e) => errors.Add(e.FunctionName);
                writer.LogFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "opc.log");
                writer.WriteLogFile = true;

                Assert.NotNull(writer.SetValueActive("42", true));
                Assert.Equal(new[] { "WriteLog" }, errors);
            }
        }

        /// <summary>Buffered reading keeps one entry per value read, also after failed reads.</summary>
        [Fact]
        public void Opc_BufferedReadingKeepsEachValue()
        {
            string item = "T3.Puffer." + Guid.NewGuid().ToString("N");
            using (var reader = new cOPCDAReadWrite(OpcServer, item, false))
            {
                reader.MaxRetries = 1;
                reader.PufferInterval = 20;
                reader.PufferReading = true;
                Thread.Sleep(100);

                foreach (string value in new[] { "1", "2" })
                {
                    Assert.NotNull(reader.SetValueActive(value, true));
                    for (int i = 0; i < 100 && (reader.ReadPuffer == null || !reader.ReadPuffer.Any(r => r != null && r.Value == value)); i++)
                        Thread.Sleep(20);
                }
                reader.PufferReading = false;

                Assert.Equal(new[] { "1", "2" }, reader.ReadPuffer.Select(r => r?.Value));
            }
        }

        [Fact]
        public void Opc_DisposeStopsBufferedReading()
        {
            string item = "T3.Stop." + Guid.NewGuid().ToString("N");
            var reader = new cOPCDAReadWrite(OpcServer, item, false);
            var errors = new List<string>();
            reader.EventError += (s, e) => errors.Add(e.FunctionName);
            Assert.NotNull(reader.SetValueActive("42", true));
            reader.PufferInterval = 20;
            reader.PufferReading = true;

            reader.Dispose();
            Thread.Sleep(200);

            Assert.Empty(errors);
        }

        [Theory]
        [InlineData("Srv.DA.1/{6F17505C-4351-46AC-BC1E-CDE34BB53FAA}", true, "opcda:///Srv.DA.1")]
        [InlineData("opcda:///Srv.DA.1", true, "opcda:///Srv.DA.1")]
        [InlineData("opcda:///Srv.DA.1/{6F17505C-4351-46AC-BC1E-CDE34BB53FAA}", false, "Srv.DA.1")]
        public void Opc_NormalizeServerUrl(string url, bool plusUrlStart, string expected)
        {
            Assert.Equal(expected, cOPCDAReadWrite.NormalizeServerUrl(url, plusUrlStart));
        }

        #endregion

        #region Label positions from the knowledge base

        static TelriBex.TextPositioner KnowledgeBase()
        {
            string xml = "<evvivan><section type='symbol-specification'>" +
                "<symbol name='VALVE1' domain='p' designation-pos='4/-8' designation='-V1' connectors='1,s;2,e'/>" +
                "</section></evvivan>";
            return new TelriBex.TextPositioner(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(xml)));
        }

        static TelriBex.TextPositioner.FTComponent Valve()
        {
            return new TelriBex.TextPositioner.FTComponent
            {
                ID = 5, symbolName = "Valve1", width = 20, height = 10, domain = TelriBex.TextPositioner.Domain.P,
                connectors = new[] {
                    new TelriBex.TextPositioner.FTConnector { ID = 11, x = 20, y = 5, domain = TelriBex.TextPositioner.Domain.E },
                    new TelriBex.TextPositioner.FTConnector { ID = 10, x = 0, y = 2, domain = TelriBex.TextPositioner.Domain.P } }
            };
        }

        static void AssertPosition(TelriBex.TextPositioner.TextPosition p, long id, double x, double y, TelriBex.TextPositioner.Alignment alignment, string text)
        {
            Assert.Equal(id, p.ID);
            Assert.Equal(x, p.x, 6);
            Assert.Equal(y, p.y, 6);
            Assert.Equal(alignment, p.alignment);
            Assert.Equal(text, p.text);
        }

        /// <summary>
        /// The symbol's entry (looked up ignoring case) places the designation ("4/-8" is an
        /// absolute offset times 0.75) and the connector labels, matched to the connectors in
        /// top-to-bottom order.
        /// </summary>
        [Fact]
        public void KnowledgeBase_SymbolEntryPlacesLabels()
        {
            TelriBex.TextPositioner.TextPosition[] pos = KnowledgeBase().DetermineTextPositions(Valve(), 1.0, true);

            Assert.Equal(3, pos.Length);
            AssertPosition(pos[0], 5, 3, -6, TelriBex.TextPositioner.Alignment.Right | TelriBex.TextPositioner.Alignment.Bottom, "-V1");
            AssertPosition(pos[1], 10, 0, 3, TelriBex.TextPositioner.Alignment.CenterH | TelriBex.TextPositioner.Alignment.Top, "1");
            AssertPosition(pos[2], 11, 21, 5, TelriBex.TextPositioner.Alignment.Left | TelriBex.TextPositioner.Alignment.CenterV, "2");
        }

        /// <summary>
        /// Without the knowledge base the domain rules apply, scaled: a P designation above left,
        /// E connector labels to the right, others to the left.
        /// </summary>
        [Fact]
        public void KnowledgeBase_OffUsesDomainRules()
        {
            TelriBex.TextPositioner.TextPosition[] pos = KnowledgeBase().DetermineTextPositions(Valve(), 2.0, false);

            Assert.Equal(3, pos.Length);
            AssertPosition(pos[0], 5, -2, 8, TelriBex.TextPositioner.Alignment.Right | TelriBex.TextPositioner.Alignment.Bottom, null);
            AssertPosition(pos[1], 11, 22, 5, TelriBex.TextPositioner.Alignment.Left | TelriBex.TextPositioner.Alignment.CenterV, null);
            AssertPosition(pos[2], 10, -2, 2, TelriBex.TextPositioner.Alignment.Right | TelriBex.TextPositioner.Alignment.CenterV, null);
        }

        /// <summary>A wrong root element, or a connector list ending in ';', stops the loading.</summary>
        [Theory]
        [InlineData("<other/>")]
        [InlineData("<evvivan><section type='symbol-specification'><symbol name='X' connectors='1,s;'/></section></evvivan>")]
        public void KnowledgeBase_BadFileIsRefused(string xml)
        {
            Assert.ThrowsAny<Exception>(() => new TelriBex.TextPositioner(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(xml))));
        }

        #endregion

        #region Start

        // Walks the sub-menus by hand: Mono's ToolStripItemCollection.Find does not reach them.
        static void FindItems(ToolStripItemCollection items, string name, List<ToolStripItem> found)
        {
            foreach (ToolStripItem item in items)
            {
                if (item.Name == name)
                    found.Add(item);
                if (item is ToolStripDropDownItem)
                    FindItems(((ToolStripDropDownItem)item).DropDownItems, name, found);
            }
        }

        static IEnumerable<ToolStrip> Strips(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is ToolStrip)
                    yield return (ToolStrip)c;
                foreach (ToolStrip m in Strips(c))
                    yield return m;
            }
        }

        static ToolStripItem Item(Form form, string name)
        {
            var found = new List<ToolStripItem>();
            foreach (ToolStrip strip in Strips(form))
                FindItems(strip.Items, name, found);
            return found.Single();
        }

        /// <summary>The main window as Main builds it, shown; with a sheet made by File > New file when asked.</summary>
        static EvviVan.ApplicationWindow StartMainWindow(bool newSheet)
        {
            var form = new EvviVan.ApplicationWindow(new string[0]);
            form.Show();
            Application.DoEvents();
            if (newSheet)
                Item(form, "MenuItemNewFile").PerformClick();
            return form;
        }

        /// <summary>Closes the main window; its sheet counts as saved, so nothing asks.</summary>
        static void CloseMainWindow(EvviVan.ApplicationWindow form)
        {
            if (form.ActiveSheet != null && form.ActiveSheet._f288_ != null)
                form.ActiveSheet._f288_._f215d_ = false;
            form.Close();
            Application.DoEvents();
        }

        /// <summary>
        /// The main window as Main builds it shows up titled; File > Quit closes it.
        /// </summary>
        [Fact]
        public void MainWindow_StartsAndQuitCloses()
        {
            bool shown = false, closed = false, projectShown = false;
            string title = null;
            UiThread.Run(() =>
            {
                var form = StartMainWindow(false);
                shown = form.Visible;
                title = form.Text;
                // A display option with no sheet open changes nothing and does not fail.
                ToolStripItem terminalDirections = Item(form, "MenuItemDisplayTerminalDirectionsAll");
                Assert.True(terminalDirections.Enabled);
                terminalDirections.PerformClick();
                // View > Project shows the project window that the start creates.
                Item(form, "MenuItemViewProject").PerformClick();
                Application.DoEvents();
                projectShown = Application.OpenForms.OfType<EvviVan.ProjectWindow>().Any(f => f.Visible);
                Item(form, "MenuItemQuit").PerformClick();
                Application.DoEvents();
                closed = form.IsDisposed;
            });
            Assert.True(shown);
            Assert.True(projectShown);
            Assert.False(string.IsNullOrEmpty(title));
            Assert.True(closed);
        }

        /// <summary>
        /// File > Print's job as its dialog previews and prints it: the focused sheet's drawing is
        /// the one page, drawn inside the margins.
        /// </summary>
        [Fact]
        public void Print_JobDrawsTheFocusedSheetOnOnePage()
        {
            int pages = -1;
            bool more = true;
            Rectangle ink = Rectangle.Empty;
            var margins = new Rectangle(40, 30, 320, 240);
            UiThread.Run(() =>
            {
                var form = StartMainWindow(true);
                GalriVia.FTCircuit circ = form.ActiveSheet._f288_;
                foreach (GalriVia.FTComponent comp in CircuitFileTests.DrawnCircuit(circ._f808_).Components.Cast<GalriVia.FTComponent>().ToList())
                    circ.Components.Add(comp);
                using (var page = new Bitmap(400, 300))
                using (var g = Graphics.FromImage(page))
                {
                    g.Clear(Color.White);
                    form._f1486_(null, new System.Drawing.Printing.PrintEventArgs());
                    var args = new System.Drawing.Printing.PrintPageEventArgs(g, margins, new Rectangle(0, 0, 400, 300), null);
                    form._f147c_(form, args);
                    more = args.HasMorePages;
                    pages = form.PrintPageCount;
                    int left = page.Width, top = page.Height, right = -1, bottom = -1;
                    for (int x = 0; x < page.Width; x++)
                        for (int y = 0; y < page.Height; y++)
                            if (page.GetPixel(x, y).ToArgb() != Color.White.ToArgb())
                            {
                                left = Math.Min(left, x); right = Math.Max(right, x);
                                top = Math.Min(top, y); bottom = Math.Max(bottom, y);
                            }
                    if (right >= 0) ink = Rectangle.FromLTRB(left, top, right + 1, bottom + 1);
                }
                CloseMainWindow(form);
            });
            Assert.Equal(1, pages);
            Assert.False(more);
            // Fit to paper: the drawing fills the margins' width or height, and stays inside them
            // but for the pen's half width.
            Rectangle inside = Rectangle.Inflate(margins, 3, 3);
            Assert.True(inside.Contains(ink), "drawn at " + ink);
            Assert.True(ink.Width >= margins.Width - 6 || ink.Height >= margins.Height - 6, "drawn at " + ink);
        }

        /// <summary>
        /// The undo button's drop-down lists the sheet's steps, the last first; its last item
        /// undoes them all.
        /// </summary>
        [Fact]
        public void UndoDropDown_ListsTheStepsAndUndoesToTheChosenOne()
        {
            string[] listed = null;
            int left = -1;
            UiThread.Run(() =>
            {
                var form = StartMainWindow(true);
                GalriVia.FTCircuit circ = form.ActiveSheet._f288_;
                // Two steps as the sheet records them: snapshot, change, named step.
                foreach (var step in new[] { "~ActionMoveObjects", "~ActionMoveConnectionLine" })
                {
                    circ.TakeUndoSnapshot();
                    circ.Components.Add(CircuitFileTests.DrawnCircuit(circ._f808_).Components[0]);
                    circ.AddUndoStep(step, true);
                }
                var undo = (ToolStripSplitButton)Item(form, "ToolStripSplitButtonUndo");
                undo.ShowDropDown();
                Application.DoEvents();
                listed = undo.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
                undo.DropDownItems[undo.DropDownItems.Count - 1].PerformClick();
                left = form.ActiveSheet._f288_.Components.Count;
                undo.HideDropDown();
                CloseMainWindow(form);
            });
            Assert.Equal(new[] { GalriVia.SharedResources.TransProg("~ActionMoveConnectionLine"), GalriVia.SharedResources.TransProg("~ActionMoveObjects") }, listed);
            Assert.Equal(0, left);
        }

        /// <summary>
        /// View > Parts list turns the sheet into its parts list, also where the product catalogue
        /// cannot be read (here: none beside the test host), instead of waiting forever.
        /// </summary>
        [Fact]
        public void PartsListView_OpensWhenTheCatalogueCannotBeRead()
        {
            bool partsList = false;
            UiThread.Run(() =>
            {
                var form = StartMainWindow(true);
                Item(form, "MenuItemViewPartsList").PerformClick();
                partsList = form.ActiveSheet._f288_._f210d_ == GalriVia.FTCircuit._f210c_._ea6_;
                CloseMainWindow(form);
            });
            Assert.True(partsList);
        }

        /// <summary>
        /// File > Export circuit's routine (what the export dialog's OK runs, here with the file
        /// name given so no file dialog opens): the drawn sheet comes out as a PNG or GIF at the dialog's
        /// pixel size, its outline drawn.
        /// </summary>
        [Theory]
        [InlineData("PNG")]
        [InlineData("GIF")]
        public void ExportCircuit_WritesTheSheetAsImage(string format)
        {
            string file = TempFile(format.ToLowerInvariant());
            bool done = false;
            Size size = Size.Empty;
            UiThread.Run(() =>
            {
                var form = StartMainWindow(false);
                // The program's folder, with the data files it ships (the start takes the test host's).
                GalriVia.SharedResources.ProgramDirectory = AppDomain.CurrentDomain.BaseDirectory;
                Item(form, "MenuItemNewFile").PerformClick();
                GalriVia.FTCircuit circ = form.ActiveSheet._f288_;
                foreach (GalriVia.FTComponent comp in CircuitFileTests.DrawnCircuit(circ._f808_).Components.Cast<GalriVia.FTComponent>().ToList())
                    circ.Components.Add(comp);
                var opt = new GalriVia.FTComponent.ComponentGraphics.GraphicsLayer._c12f_(true, true, true, true, true, true, true);
                GalriVia.RectangleD ext = circ.GetRealExtent(opt);
                ext.Inflate(4, 4);
                var dlg = new EvviVan.ExportCircuitDialog(null, (int)ext.Width, (int)ext.Height, circ, -1, null, true);
                dlg.format = format;
                dlg.res = 100;
                dlg._fdb2_();
                size = new Size(dlg.pixelWidth, dlg.pixelHeight);
                MethodInfo export = typeof(EvviVan.ApplicationWindow).GetMethod("_f1561_", BindingFlags.NonPublic | BindingFlags.Instance);
                done = (bool)export.Invoke(form, new object[] { circ, opt, ext, null, dlg, file });
                dlg.Dispose();
                CloseMainWindow(form);
            });
            Assert.True(done);
            using (Bitmap read = new Bitmap(file))
            {
                Assert.Equal(size, read.Size);
                int dark = 0;
                for (int x = 0; x < read.Width; x++)
                    for (int y = 0; y < read.Height; y++)
                        if (read.GetPixel(x, y).GetBrightness() < 0.5) dark++;
                Assert.True(dark > 50, dark + " dark pixels");
            }
        }

        static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in AllControls(c))
                    yield return d;
            }
        }

        /// <summary>
        /// File > New > Project: the file named in its dialog holds an empty project named after
        /// it, and that project is open in the project window.
        /// </summary>
        [Fact]
        public void NewProject_WritesAndOpensAnEmptyProject()
        {
            string file = TempFile("prj");
            string opened = null;
            UiThread.Run(() =>
            {
                var form = StartMainWindow(false);
                // Fills in the file dialog (Mono's, a form) once it is up, and saves.
                var t = new System.Windows.Forms.Timer { Interval = 300 };
                t.Tick += (s, e) =>
                {
                    Form dlg = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == GalriVia.SharedResources.TransProg("~TitleNewProject"));
                    if (dlg == null) return;
                    t.Stop();
                    AllControls(dlg).OfType<ComboBox>().First(c => c.Text == "noname.prj").Text = file;
                    AllControls(dlg).OfType<Button>().First(b => b.Text == "Save").PerformClick();
                };
                t.Start();
                Item(form, "MenuItemProjectNew").PerformClick();
                t.Stop();
                opened = form.Projects.Count == 1 ? form.Projects[0].file_name : null;
                CloseMainWindow(form);
            });
            Assert.Equal(file, opened);
            GalriVia.FTProject back = new GalriVia.FTFileIO(new GalriVia.ComponentLibrary())._f385c_(file, null);
            Assert.Equal(Path.GetFileNameWithoutExtension(file), back.ProjectTree.text);
            Assert.Empty(back.ProjectTree.Circuits);
        }

        #endregion
    }
}
