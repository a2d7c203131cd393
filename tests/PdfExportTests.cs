using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GalriVia;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;
using PdfSharp.Pdf.Content;
using PdfSharp.Pdf.Content.Objects;
using PdfSharp.Pdf.IO;
using Xunit;

namespace EvviVan.Tests
{
    /// <summary>
    /// File > Export circuit with PDF (the managed writer), the plain legacy .ct file, and the
    /// product database's CSV import and grid under Mono.
    /// </summary>
    public class PdfExportTests
    {
        static string TempFile(string ext)
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, "out." + ext);
        }

        /// <summary>File > New file.</summary>
        static void NewFile(EvviVan.ApplicationWindow form)
        {
            ((ToolStripItem)typeof(EvviVan.ApplicationWindow).GetField("MenuItemNewFile", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).PerformClick();
        }

        /// <summary>
        /// The text shown on the page: its text operators' glyphs read through each font's
        /// ToUnicode map (one-glyph ranges, as PDFsharp writes them).
        /// </summary>
        static string PageText(PdfPage page)
        {
            var map = new Dictionary<int, char>();
            PdfDictionary fonts = page.Resources.Elements.GetDictionary("/Font");
            foreach (string key in fonts.Elements.Keys)
            {
                var cmap = (fonts.Elements.GetDictionary(key).Elements.GetReference("/ToUnicode").Value as PdfDictionary).Stream;
                cmap.TryUncompress();
                foreach (Match m in Regex.Matches(Encoding.ASCII.GetString(cmap.Value), @"<([0-9A-Fa-f]{4})><[0-9A-Fa-f]{4}><([0-9A-Fa-f]{4})>"))
                    map[Convert.ToInt32(m.Groups[1].Value, 16)] = (char)Convert.ToInt32(m.Groups[2].Value, 16);
            }
            var text = new StringBuilder();
            foreach (CObject o in ContentReader.ReadContent(page))
                if (o is COperator op && op.OpCode.OpCodeName == OpCodeName.Tj && op.Operands[0] is CString s)
                    for (int i = 0; i + 1 < s.Value.Length; i += 2)
                        text.Append(map.TryGetValue(s.Value[i] << 8 | s.Value[i + 1], out char c) ? c : '?');
            return text.ToString();
        }

        /// <summary>
        /// File > Export circuit's routine (what the dialog's OK runs, the file name given) with
        /// PDF at res dpi, on a sheet with a 60 long line and a text 5 high; width: the page width
        /// the dialog gives.
        /// </summary>
        static string ExportSheet(int res, out double width)
        {
            string file = TempFile("pdf");
            bool done = false;
            double w = 0;
            UiThread.Run(() =>
            {
                var form = new EvviVan.ApplicationWindow(new string[0]);
                form.Show();
                Application.DoEvents();
                SharedResources.ProgramDirectory = AppDomain.CurrentDomain.BaseDirectory;
                NewFile(form);
                FTCircuit circ = form.ActiveSheet._f288_;
                var line = new FTComponent.ComponentGraphics.GraphicsLayer.Primitive();
                line.AddLine(new PointD(-30, 0), new PointD(30, 0), 0.35, Color.Black, LineStyle.STY_STDLINE, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE);
                FTComponent l = new FTComponent(FTObject.ObjectType._e138_, null);
                l.GraphProps.AddLayer("default");
                l.GraphProps.AddPrimitives(new[] { line }, 0, 1);
                l.GraphProps.origin = new PointD(20, 20);
                l.GraphProps.extent = new SizeD(60, 4);
                circ.Components.Add(l);
                // As the text tool makes it, its text typed in.
                FTComponent t = new FTComponent(FTObject.ObjectType.Text, null);
                t.GraphProps.AddLayer("default");
                t.GraphProps.text_box = new FTComponent.ComponentGraphics.FTTextBox { color = Color.Black, height = 5, font_name = "Arial", Lines = new[] { "Pump K1" } };
                t.GraphProps.origin = new PointD(20, 40);
                t.GraphProps.extent = new SizeD(40, 10);
                circ.Components.Add(t);
                var opt = new FTComponent.ComponentGraphics.GraphicsLayer._c12f_(true, true, true, true, true, true, true);
                RectangleD ext = circ.GetRealExtent(opt);
                ext.Inflate(4, 4);
                var dlg = new EvviVan.ExportCircuitDialog(null, (int)ext.Width, (int)ext.Height, circ, -1, null, true);
                dlg.format = "PDF";
                dlg.res = res;
                dlg._fdb2_();
                w = dlg.pixelWidth * 72.0 / dlg.res;
                MethodInfo export = typeof(EvviVan.ApplicationWindow).GetMethod("_f1561_", BindingFlags.NonPublic | BindingFlags.Instance);
                done = (bool)export.Invoke(form, new object[] { circ, opt, ext, null, dlg, file });
                dlg.Dispose();
                circ._f215d_ = false;
                form.Close();
                Application.DoEvents();
            });
            Assert.True(done);
            width = w;
            return file;
        }

        /// <summary>
        /// PDF at 300 dpi: one page of the sheet's size holding a stroked line and the text.
        /// </summary>
        [Fact]
        public void ExportCircuit_PdfHoldsTheSheetsLineAndText()
        {
            string file = ExportSheet(300, out double width);
            // The screen draws on screen again.
            Assert.Equal(IntPtr.Zero, SharedResources.PDF);
            using (PdfDocument doc = PdfReader.Open(file, PdfDocumentOpenMode.Import))
            {
                Assert.Equal(1, doc.PageCount);
                Assert.Equal(width, doc.Pages[0].Width.Point, 0);
                Assert.Equal("Pump K1", PageText(doc.Pages[0]));
                Assert.Contains(ContentReader.ReadContent(doc.Pages[0]).OfType<COperator>(), o => o.OpCode.OpCodeName == OpCodeName.S);
            }
        }

        static double Number(CObject o)
        {
            return o is CReal r ? r.Value : ((CInteger)o).Value;
        }

        /// <summary>
        /// PDF at 96 and at 300 dpi: the text's font size against the 60 long line is the same at
        /// both and the sheet's (the em of a 5 high text on the 96 dpi screen, in sheet units).
        /// </summary>
        [Fact]
        public void ExportCircuit_PdfTextKeepsItsSizeAgainstTheDrawing()
        {
            Font font = SharedResources._f25ba_(SharedResources.GetResolutionGraphics(96), "Arial", 5, FontStyle.Regular);
            double sheet = font.SizeInPoints * 96 / 72;
            foreach (int res in new[] { 96, 300 })
                using (PdfDocument doc = PdfReader.Open(ExportSheet(res, out double width), PdfDocumentOpenMode.Import))
                {
                    COperator[] ops = ContentReader.ReadContent(doc.Pages[0]).OfType<COperator>().ToArray();
                    Func<OpCodeName, int, double> operand = (name, i) => Number(ops.First(o => o.OpCode.OpCodeName == name).Operands[i]);
                    double em = operand(OpCodeName.Tf, 1) / (operand(OpCodeName.l, 0) - operand(OpCodeName.m, 0)) * 60;
                    Assert.InRange(em, sheet * 0.98, sheet * 1.02);
                }
        }

        /// <summary>
        /// A legacy circuit file in the plain text form (header "Schaltkreis4", a preview, then
        /// its objects, coordinates in 1/1024) opens as File > Open reads a .ct, although the
        /// tables of the scrambled form are not there: a rectangle and a text with its line.
        /// </summary>
        [Fact]
        public void LegacyCircuit_PlainFileOpens()
        {
            string file = TempFile("ct");
            var bytes = new List<byte>();
            bytes.AddRange(Encoding.ASCII.GetBytes("FluidSIM Schaltkreis4 4.2 2004-06-01 12:00:00\r\nDESCR1 Plain sheet\r\nPREVIEW 1\r\n"));
            bytes.AddRange(new byte[5]);
            bytes.AddRange(Encoding.ASCII.GetBytes("ENDPREVIEW\r\n" +
                "CAD_RECT O1 10240 10240 51200 30720 0 0 0\r\n" +
                "TEXT O2 10240 40960 61440 51200 0 0 0\r\n" +
                " S text S Pump K1\r\n"));
            File.WriteAllBytes(file, bytes.ToArray());

            FTCircuit circ = new FTCircuit(file, new ComponentLibrary());

            Assert.Equal("Plain sheet", circ.description);
            Assert.Equal(new[] { FTObject.ObjectType._e135_, FTObject.ObjectType.Text }, circ.Components.Cast<FTComponent>().Select(c => c.objectType).ToArray());
            Assert.Equal(40.0, circ.Components[0].GraphProps.extent.Width, 6);
            Assert.Equal(new[] { "Pump K1" }, circ.Components[1].GraphProps.text_box.Lines);
        }

        /// <summary>
        /// A legacy plain file with a circle whose start angle slot holds a fraction opens on a
        /// system whose culture writes a decimal comma: the slot's dot is still the decimal point.
        /// </summary>
        [Fact]
        public void LegacyCircuit_FractionalAngleSlotReadsUnderDecimalComma()
        {
            string file = TempFile("ct");
            var bytes = new List<byte>();
            bytes.AddRange(Encoding.ASCII.GetBytes("FluidSIM Schaltkreis4 4.2 2004-06-01 12:00:00\r\nDESCR1 Arc sheet\r\nPREVIEW 1\r\n"));
            bytes.AddRange(new byte[5]);
            bytes.AddRange(Encoding.ASCII.GetBytes("ENDPREVIEW\r\n" +
                "CAD_ELLIPSE O1 10240 10240 30720 30720 0 0 0\r\n" +
                " S b_ang F 135.5\r\n"));
            File.WriteAllBytes(file, bytes.ToArray());

            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            FTCircuit circ;
            try { circ = new FTCircuit(file, new ComponentLibrary()); }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }

            Assert.Equal(45.5, circ.Components[0].GraphProps.Layers[0].Primitives[0].StartAngle, 6);
        }

        static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// Insert objects > Find product > Import with a CSV file: the import dialog takes the
        /// file's encoding and lists the file's columns for assignment.
        /// </summary>
        [Fact]
        public void ProductImport_DialogListsTheCsvColumns()
        {
            string file = TempFile("csv");
            File.WriteAllText(file, "PartNo;Description;Supplier\n1001;Valve 3/2;Festo\n1002;Cylinder;Festo\n");
            string[] columns = null;
            string encoding = null;
            UiThread.Run(() =>
            {
                using (var dlg = new ManageDataBase.ImportDataBase(file, false, null, null))
                {
                    dlg.Show();
                    Application.DoEvents();
                    columns = ((DataGridView)Field(dlg, "dataGridViewColumns")).Rows.Cast<DataGridViewRow>()
                        .Where(r => !r.IsNewRow).Select(r => (string)r.Cells[0].Value).ToArray();
                    encoding = ((ComboBox)Field(dlg, "comboBoxEncoding")).Text;
                    dlg.Close();
                }
            });
            Assert.Equal(new[] { "PartNo", "Description", "Supplier" }, columns);
            Assert.StartsWith(Encoding.UTF8.CodePage + " ", encoding);
        }

        /// <summary>
        /// Insert objects > Find product with a product database file: the products grid shows the
        /// file's products (the supplier as a drop-down) and paints.
        /// </summary>
        [Fact]
        public void ProductDatabase_GridShowsAndPaintsTheProducts()
        {
            string file = TempFile("xmldb");
            var ds = new System.Data.DataSet();
            System.Data.DataTable suppliers = ds.Tables.Add(FTConst._f2f58_);
            suppliers.Columns.Add("SupplierName");
            suppliers.Rows.Add("Zallevia");
            System.Data.DataTable products = ds.Tables.Add(FTConst._f2f59_);
            foreach (string c in new[] { "PartNo", "Description", FTConst._f2f5a_, FTConst._f2f58_ })
                products.Columns.Add(c);
            products.Rows.Add("1001", "Valve 3/2", "", "Zallevia");
            products.Rows.Add("1002", "Cylinder", "", "Zallevia");
            ds.WriteXml(file, System.Data.XmlWriteMode.WriteSchema);
            int rows = -1;
            bool loaded = false;
            UiThread.Run(() =>
            {
                using (var dlg = new ManageDataBase.ManageDataBaseDialog(null, new ManageDataBase.DataBaseOptions(null, null, null, null, null, null), null, null, null, null, null, null,
                    false, null, null, "", "", null, false, null, false, false, false, Point.Empty, Size.Empty))
                {
                    dlg.Show();
                    Application.DoEvents();
                    loaded = (bool)typeof(ManageDataBase.ManageDataBaseDialog).GetMethod("LoadFile", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dlg, new object[] { file });
                    var grid = (DataGridView)Field(dlg, "dataGridViewProducts");
                    rows = grid.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow);
                    using (var bmp = new Bitmap(grid.Width, grid.Height))
                        grid.DrawToBitmap(bmp, new Rectangle(0, 0, grid.Width, grid.Height));
                    dlg.Close();
                }
            });
            Assert.True(loaded);
            Assert.Equal(2, rows);
        }

        /// <summary>
        /// Manage translation tables opened for a named table that is first in the list: it stays
        /// selected although the last-used table comes later in the list.
        /// </summary>
        [Fact]
        public void TranslationTables_RequestedFirstTableStaysSelected()
        {
            string first = TempFile("xmldb"), last = TempFile("xmldb");
            File.WriteAllText(first, "");
            File.WriteAllText(last, "");
            var options = new ManageDataBase.DataBaseOptions(null, null, null, null, null, null);
            options._f11e2_.Add(first);
            options._f11e2_.Add(last);
            string saved = SharedResources.CurrentTranslationTable;
            SharedResources.CurrentTranslationTable = last;
            int index = -1;
            try
            {
                UiThread.Run(() =>
                {
                    using (var dlg = new ManageDataBase.ManageDataBaseDialog(null, options, null, null, null, null, null, null,
                        true, null, first, "", "", null, false, null, false, false, false, Point.Empty, Size.Empty))
                    {
                        dlg.Show();
                        Application.DoEvents();
                        index = ((ComboBox)Field(dlg, "comboBoxFiles")).SelectedIndex;
                        dlg.Close();
                    }
                });
            }
            finally { SharedResources.CurrentTranslationTable = saved; }
            Assert.Equal(0, index);
        }

        /// <summary>
        /// Edit attributes with a column renamed to another column's name, then OK: the rename is
        /// refused with a message and the column keeps its name and values.
        /// </summary>
        [Fact]
        public void ProductDatabase_RenamingAnAttributeToATakenNameKeepsTheColumn()
        {
            var table = new System.Data.DataTable("products");
            table.Columns.Add("Maker");
            table.Columns.Add("Price");
            table.Rows.Add("Zallevia", "12");
            UiThread.Run(() =>
            {
                using (var dlg = new ManageDataBase.AttributePropertiesDialog(table, false))
                {
                    dlg.Show();
                    Application.DoEvents();
                    ((DataGridView)Field(dlg, "gridAttributes")).Rows[1].Cells[0].Value = "Maker";
                    var box = new Timer { Interval = 200 };
                    box.Tick += delegate { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != dlg).ToList()) f.Close(); };
                    box.Start();
                    typeof(ManageDataBase.AttributePropertiesDialog).GetMethod("ButtonOK_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dlg, new object[] { null, EventArgs.Empty });
                    box.Stop();
                    dlg.Close();
                }
            });
            Assert.Equal("12", table.Rows[0]["Price"]);
        }
    }
}
