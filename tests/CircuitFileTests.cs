using System;
using System.Drawing;
using System.IO;
using System.Linq;
using GalriVia;
using Xunit;

namespace EvviVan.Tests
{
    /// <summary>
    /// Circuit and project files, DXF import, the feature gate and the unit and tolerance rules
    /// the file reader and writer rest on; each through the calls the program makes.
    /// </summary>
    public class CircuitFileTests
    {
        static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        // A drawn object as the drawing tools make it (CircuitWindow.NewDrawnShape): one primitive about
        // the centre on layer "default", in front of the symbols, at the given box.
        static FTComponent DrawnShape(FTObject.ObjectType type, FTComponent.ComponentGraphics.GraphicsLayer.Primitive prim,
            double left, double top, double width, double height)
        {
            FTComponent comp = new FTComponent(type, null);
            comp.GraphProps._f272d_ = FTComponent.ComponentGraphics.ZLocation.Foreground;
            comp.GraphProps.AddLayer("default");
            comp.GraphProps.AddPrimitives(new[] { prim }, 0, 1);
            comp.GraphProps.origin = new PointD(left, top);
            comp.GraphProps.extent = new SizeD(width, height);
            return comp;
        }

        // A circuit with a drawn rectangle, circle and line, as the drawing tools add them.
        internal static FTCircuit DrawnCircuit(ComponentLibrary kb)
        {
            FTCircuit circuit = new FTCircuit(kb);
            var rect = new FTComponent.ComponentGraphics.GraphicsLayer.Primitive();
            rect._f27b0_(new PointD(-20, -10), new SizeD(40, 20), 0.35, Color.Black, Color.Transparent, Color.Transparent, LineStyle.STY_STDLINE);
            circuit.Components.Add(DrawnShape(FTObject.ObjectType._e135_, rect, 100, 50, 40, 20));
            var circle = new FTComponent.ComponentGraphics.GraphicsLayer.Primitive();
            circle._f27b2_(new PointD(0, 0), 15, 0.5, Color.Blue, Color.Transparent, LineStyle.STY_STDLINE, true);
            circuit.Components.Add(DrawnShape(FTObject.ObjectType._e137_, circle, 185, 35, 30, 30));
            var line = new FTComponent.ComponentGraphics.GraphicsLayer.Primitive();
            line.AddLine(new PointD(-30, 0), new PointD(30, 0), 0.35, Color.Red, LineStyle.STY_DASH, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE);
            FTComponent l = DrawnShape(FTObject.ObjectType._e138_, line, 69, 118, 62, 4);
            l.GraphProps.rotation = 30;
            circuit.Components.Add(l);
            return circuit;
        }

        static void AssertDrawnCircuit(FTCircuit back)
        {
            Assert.NotNull(back);
            Assert.Equal(3, back.Components.Count);
            var kinds = back.Components.Cast<FTComponent>().Select(c => c.objectType).ToArray();
            Assert.Equal(new[] { FTObject.ObjectType._e135_, FTObject.ObjectType._e137_, FTObject.ObjectType._e138_ }, kinds);
            var boxes = back.Components.Cast<FTComponent>()
                .Select(c => new[] { c.GraphProps.origin.X, c.GraphProps.origin.Y, c.GraphProps.extent.Width, c.GraphProps.extent.Height }).ToArray();
            Assert.Equal(new double[] { 100, 50, 40, 20 }, boxes[0]);
            Assert.Equal(new double[] { 185, 35, 30, 30 }, boxes[1]);
            Assert.Equal(new double[] { 69, 118, 62, 4 }, boxes[2]);
            Assert.Equal(30, ((FTComponent)back.Components[2]).GraphProps.rotation, 6);
            foreach (FTComponent c in back.Components)
                Assert.Single(c.GraphProps.Layers.SelectMany(layer => layer.Primitives ?? new FTComponent.ComponentGraphics.GraphicsLayer.Primitive[0]));
        }

        [Fact]
        public void CircuitFile_SaveAndReopen_KeepsDrawnObjectsAndBasicLength()
        {
            var kb = new ComponentLibrary();
            FTCircuit circuit = DrawnCircuit(kb);
            // basic length 3 mm, kept in inches: written as 0.118 in, read back as scale 2
            circuit._f1dc5_ = 2;
            circuit._f211a_ = FTUnitLength.Unit_in;
            string file = Path.Combine(TempDir(), "page.ct");

            Assert.True(new FTFileIO(kb)._f387d_(file, circuit, null, false, false));
            FTCircuit back = new FTFileIO(kb)._f3830_(file, null);

            AssertDrawnCircuit(back);
            Assert.Equal(2, back._f1dc5_, 6);
            Assert.Equal(FTUnitLength.Unit_in, back._f211a_);
        }

        [Fact]
        public void CircuitFile_ReadOnlyTargetIsRefusedAndMissingFileGivesNull()
        {
            var kb = new ComponentLibrary();
            string file = Path.Combine(TempDir(), "locked.ct");
            File.WriteAllText(file, "x");
            File.SetAttributes(file, FileAttributes.ReadOnly);
            try
            {
                Assert.False(new FTFileIO(kb)._f387d_(file, DrawnCircuit(kb), null, false, false));
                Assert.Equal("x", File.ReadAllText(file));
            }
            finally { File.SetAttributes(file, FileAttributes.Normal); }
            Assert.Null(new FTFileIO(kb)._f3830_(Path.Combine(TempDir(), "none.ct"), null));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ProjectFile_SaveAndOpen_KeepsItsEmbeddedPage(bool compress)
        {
            var kb = new ComponentLibrary();
            string dir = TempDir();
            FTCircuit page = DrawnCircuit(kb);
            page.file_name = Path.Combine(dir, "page1.ct");
            FTTreeNode tree = new FTTreeNode(null);
            tree.text = "Project";
            tree.AddComponent(page);
            FTProject project = new FTProject(tree);
            project.file_name = Path.Combine(dir, "project.prj");
            project.project_is_directory = true;   // pages embedded, as the main window saves projects

            Assert.True(new FTFileIO(kb)._f3893_(project.file_name, project, compress, null));
            FTProject back = new FTFileIO(kb)._f385c_(project.file_name, null);

            Assert.NotNull(back);
            Assert.NotNull(back.ProjectTree);
            Assert.Equal("Project", back.ProjectTree.text);
            Assert.Single(back.ProjectTree.Circuits);
            AssertDrawnCircuit(back.ProjectTree.Circuits[0]);
            Assert.Equal("page1.ct", Path.GetFileName(back.ProjectTree.Circuits[0].file_name));
        }

        /// <summary>
        /// A project file cut off after its first page reference is refused, not opened with one
        /// page as if it were whole.
        /// </summary>
        [Fact]
        public void ProjectFile_CutOffIsRefusedRatherThanOpenedInPart()
        {
            var kb = new ComponentLibrary();
            string dir = TempDir();
            FTTreeNode tree = new FTTreeNode(null);
            tree.text = "Project";
            foreach (string name in new[] { "page1.ct", "page2.ct" })
            {
                FTCircuit page = DrawnCircuit(kb);
                page.file_name = Path.Combine(dir, name);
                Assert.True(new FTFileIO(kb)._f387d_(page.file_name, page, null, false, false));
                tree.AddComponent(page);
            }
            FTProject project = new FTProject(tree);
            project.file_name = Path.Combine(dir, "project.prj");
            Assert.True(new FTFileIO(kb)._f3893_(project.file_name, project, false, null));
            string text = File.ReadAllText(project.file_name);
            File.WriteAllText(project.file_name, text.Substring(0, text.IndexOf("page2.ct")));

            Assert.Null(new FTFileIO(kb)._f385c_(project.file_name, null));
        }

        [Fact]
        public void DxfImport_LineAndCircleComeOutAtTheirPlaces()
        {
            string file = Path.Combine(TempDir(), "drawing.dxf");
            File.WriteAllText(file, string.Join("\n", new[] {
                "0", "SECTION", "2", "ENTITIES",
                "0", "LINE", "8", "0", "10", "10.0", "20", "20.0", "30", "0.0", "11", "50.0", "21", "20.0", "31", "0.0",
                "0", "CIRCLE", "8", "0", "10", "30.0", "20", "40.0", "30", "0.0", "40", "5.0",
                "0", "ENDSEC", "0", "EOF", "" }));
            var kb = new ComponentLibrary();

            // as the main window opens a DXF file: scale 4 (units per mm), paper, model space
            FTCircuit circ = new _c15f_(null, null)._f2ca2_(file, kb, 4.0, true, true, false);

            Assert.NotNull(circ);
            Assert.Equal(2, circ.Components.Count);
            FTComponent line = (FTComponent)circ.Components[0], circle = (FTComponent)circ.Components[1];
            // DXF y points up: the drawing is turned upright below its top edge (y = 45)
            Assert.Equal(FTObject.ObjectType._e138_, line.objectType);
            Assert.Equal(0, line.GraphProps.origin.X, 6);
            Assert.Equal(100, line.GraphProps.origin.Y, 6);
            Assert.Equal(160, line.GraphProps.extent.Width, 6);
            Assert.Equal(FTObject.ObjectType._e137_, circle.objectType);
            Assert.Equal(60, circle.GraphProps.origin.X, 6);
            Assert.Equal(0, circle.GraphProps.origin.Y, 6);
            Assert.Equal(40, circle.GraphProps.extent.Width, 6);
            Assert.Equal(40, circle.GraphProps.extent.Height, 6);
            // the page takes the drawing's size in mm, landscape as it is wider than high
            Assert.Equal(FTUnitLength.Unit_mm, circ.PageFormat.unit);
            Assert.Equal(40, circ.PageFormat._f25ff_, 6);
            Assert.Equal(25, circ.PageFormat._f1407_, 6);
            Assert.True(circ.PageFormat._f2600_);
        }

        [Fact]
        public void DxfImport_RefusesBinaryDxf()
        {
            string file = Path.Combine(TempDir(), "binary.dxf");
            File.WriteAllText(file, "AutoCAD Binary DXF\r\n\u001a\0");
            Assert.Null(new _c15f_(null, null)._f2ca2_(file, new ComponentLibrary(), 4.0, true, true, false));
        }

        [Theory]
        [InlineData(SharedResources._f24f9_.DrawingFrameEditor, false)]
        [InlineData(SharedResources._f24f9_.Simulation, false)]
        [InlineData(SharedResources._f24f9_.ObjectBrowser, false)]
        [InlineData(SharedResources._f24f9_.ExportPDFLinks, false)]
        [InlineData(SharedResources._f24f9_.Dimensioning | SharedResources._f24f9_.Simulation, false)]
        [InlineData(SharedResources._f24f9_.Dimensioning, true)]
        public void FeatureGate_ReportsUnlicensedFeaturesOff(SharedResources._f24f9_ feature, bool enabled)
        {
            Assert.Equal(enabled, SharedResources._f24ff_(feature));
        }

        [Theory]
        [InlineData(25.4, FTUnitLength.Unit_in, FTUnitLength.Unit_mm, 645.16)]
        [InlineData(254, FTUnitLength.Unit_mm, FTUnitLength.Unit_in, 10)]
        [InlineData(1, FTUnitLength.Unit_ft, FTUnitLength.Unit_cm, 30.48)]
        [InlineData(1500, FTUnitLength.Unit_mm, FTUnitLength.Unit_m, 1.5)]
        public void LengthUnits_ConvertThroughMillimetres(double value, FTUnitLength from, FTUnitLength to, double expected)
        {
            Assert.Equal(expected, FTConvert.Value2Value(value, from, to), 9);
        }

        [Theory]
        [InlineData("mm", FTUnitLength.Unit_mm)]
        [InlineData(" IN ", FTUnitLength.Unit_in)]
        [InlineData("M", FTUnitLength.Unit_Modul)]
        [InlineData("m", FTUnitLength.Unit_m)]
        [InlineData("furlong", FTUnitLength.Unit_mm)]
        [InlineData(null, FTUnitLength.Unit_mm)]
        public void LengthUnits_ParseTheUnitTextTheFilesHold(string text, FTUnitLength expected)
        {
            Assert.Equal(expected, FTConvert.GetFTUnitLength(text));
        }

        [Theory]
        [InlineData(1.00005, 1.0, true)]
        [InlineData(1.0002, 1.0, false)]
        public void Tolerance_CoordinatesEqualWithinATenThousandth(double a, double b, bool equal)
        {
            Assert.Equal(equal, FTCompare.AlmostEqual(a, b));
            Assert.Equal(equal, FTCompare.AlmostEqual(new PointD(a, 5), new PointD(b, 5)));
        }

        /// <summary>
        /// Two components with the same own attributes but another catalog value, as the parts
        /// book fills them, do not compare equal.
        /// </summary>
        [Fact]
        public void ComponentCompare_AnotherCatalogValueIsNotEqual()
        {
            FTComponent[] comps = new FTComponent[3];
            string[] part_numbers = { "152887", "152887", "152888" };
            for (int i = 0; i < 3; i++)
            {
                comps[i] = new FTComponent(FTObject.ObjectType.Component, null);
                comps[i].SetAttribute("Pressure", "6 bar", "");
                comps[i].DKI.SetAttribute("~DKIPartID", "Part number", part_numbers[i], "");
            }
            Assert.True(FTCompare._f2fd1_(comps[0], comps[1]));
            Assert.False(FTCompare._f2fd1_(comps[0], comps[2]));
        }

        /// <summary>
        /// The workbench flags a circuit file carries (WBT) are single bits: a page flagged only
        /// dark background is neither locked against editing nor against simulation.
        /// </summary>
        [Fact]
        public void WorkbenchFlags_DarkBackgroundIsNotNoEditOrNoSimulation()
        {
            var page = new FTCircuit((ComponentLibrary)null);
            page.PageFormat._f2602_ = _f25fd_.WBT_DARK_BACKGROUND;
            Assert.Equal((_f25fd_)0, page.PageFormat._f2602_ & _f25fd_.WBT_NOEDIT);
            Assert.Equal((_f25fd_)0, page.PageFormat._f2602_ & _f25fd_.WBT_NOSIM);
        }

        /// <summary>
        /// A text anchored to a part that has no anchored text yet (Anchor text, ProjectView)
        /// names its part, and keeps the anchor through save and reopen.
        /// </summary>
        [Fact]
        public void AnchoredText_FirstTextKeepsItsAnchorThroughSaveAndReopen()
        {
            var kb = new ComponentLibrary();
            FTCircuit circuit = DrawnCircuit(kb);
            FTComponent part = (FTComponent)circuit.Components[0];
            FTComponent text = new FTComponent(FTObject.ObjectType.Text);
            text.GraphProps.text_box = new FTComponent.ComponentGraphics.FTTextBox();
            text.GraphProps.text_box.Lines = new[] { "note" };
            text.GraphProps.origin = new PointD(150, 50);
            text.GraphProps.extent = new SizeD(20, 10);
            circuit.Components.Add(text);

            part._f26bd_(text);
            Assert.Equal(part.ID, text._f2a20_);

            string file = Path.Combine(TempDir(), "anchored.ct");
            Assert.True(new FTFileIO(kb)._f387d_(file, circuit, null, false, false));
            FTCircuit back = new FTFileIO(kb)._f3830_(file, null);
            FTComponent back_text = back.Components.Cast<FTComponent>().Single(c => c.objectType == FTObject.ObjectType.Text);
            FTComponent back_part = back.Components.Cast<FTComponent>().Single(c => c._f2a1f_ != null);
            Assert.Equal(back_part.ID, back_text._f2a20_);
            Assert.Same(back_text, back_part._f2a1f_.Single());
        }

        /// <summary>
        /// Merging the lines at a part's two connectors (as removing a line end does) when both
        /// are joined straight to their partners without a line (or only the first by a line)
        /// returns false and changes nothing.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void MergeLines_ConnectorsWithoutLinesReturnFalseAndStayJoined(bool first_has_line)
        {
            FTComponent middle = new FTComponent(FTObject.ObjectType.LineEnd);
            middle.GraphProps.AddLayer("default");
            FTConnector[] own = new FTConnector[2], partner = new FTConnector[2];
            for (int i = 0; i < 2; i++)
            {
                own[i] = new FTConnector(FTObject.MediumType.Pneumatic);
                Assert.True(middle.AddConnector(middle.GraphProps.Layers[0], own[i]));
                FTComponent other = new FTComponent(FTObject.ObjectType.Component);
                other.GraphProps.AddLayer("default");
                partner[i] = new FTConnector(FTObject.MediumType.Pneumatic);
                Assert.True(other.AddConnector(other.GraphProps.Layers[0], partner[i]));
                own[i].connection = partner[i];
                partner[i].connection = own[i];
            }
            if (first_has_line)
            {
                own[0].line = new FTLine();
                own[0].line.connector = own[0];
                own[0].line.GraphProps.point = new System.Collections.Generic.List<PointD> { new PointD(0, 0), new PointD(20, 0) };
            }

            Assert.False(middle._f24ad_(own[0], own[1]));
            Assert.Same(partner[0], own[0].connection);
            Assert.Same(partner[1], own[1].connection);
        }

        [Theory]
        [InlineData("1.6.20.0", "1.6.21.0", -1)]
        [InlineData("5.1.0.3", "5.1.0.3", 0)]
        [InlineData("5.10.0.0", "5.9.0.0", 1)]
        [InlineData("1.6", "1.6.21.0", -1)]
        [InlineData("", "1.6.21.0", 0)]
        public void VersionCompare_OrdersTheFilesGeneratorVersion(string v1, string v2, int sign)
        {
            Assert.Equal(sign, Math.Sign(FTCompare._f2fb0_(v1, v2)));
        }

        /// <summary>
        /// An Add circuits item whose file is neither at its own path nor under the app data
        /// folder but lies under the circuit folder is found there.
        /// </summary>
        [Fact]
        public void AddCircuitsItem_FindsAFileUnderTheCircuitFolder()
        {
            string appData = TempDir(), circuits = TempDir();
            Directory.CreateDirectory(Path.Combine(circuits, "topics"));
            string file = Path.Combine(circuits, "topics", "a.shw");
            File.WriteAllText(file, "");
            string oldAppData = SharedResources._f2564_, oldCircuits = SharedResources._f2565_;
            try
            {
                SharedResources._f2564_ = appData;
                SharedResources._f2565_ = circuits;
                Type itemType = typeof(EvviVan.AddCircuitsForm).GetNestedType("AddCircuitsDialogItem", System.Reflection.BindingFlags.NonPublic);
                object item = Activator.CreateInstance(itemType, Path.DirectorySeparatorChar + Path.Combine("topics", "a.shw"), "A", null);
                Assert.Equal(file, itemType.GetProperty("LocalInstallPath").GetValue(item));
            }
            finally
            {
                SharedResources._f2564_ = oldAppData;
                SharedResources._f2565_ = oldCircuits;
            }
        }

        /// <summary>
        /// Ticking "hidden objects" in the DXF import dialog reloads the file with a circle on a
        /// hidden layer; the preview's extent (and so its size and fit) is that of the new drawing.
        /// </summary>
        [Fact]
        public void DxfImportDialog_ReloadReadsTheNewDrawingsExtent()
        {
            string file = Path.Combine(TempDir(), "hidden.dxf");
            File.WriteAllText(file, string.Join("\n", new[] {
                "0", "SECTION", "2", "TABLES",
                "0", "LAYER", "2", "HID", "70", "0", "62", "-5", "6", "CONTINUOUS",
                "0", "ENDSEC", "0", "SECTION", "2", "ENTITIES",
                "0", "LINE", "8", "0", "10", "10.0", "20", "20.0", "30", "0.0", "11", "50.0", "21", "20.0", "31", "0.0",
                "0", "CIRCLE", "8", "HID", "10", "200.0", "20", "200.0", "30", "0.0", "40", "10.0",
                "0", "ENDSEC", "0", "EOF", "" }));
            RectangleD shown = new RectangleD(), drawing = new RectangleD();
            FTCircuit kept = null;
            UiThread.Run(() =>
            {
                var kb = new ComponentLibrary();
                var dxf = new _c15f_(null, null);
                var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
                using (var dlg = new EvviVan.ImportDXFDlg(dxf._f2ca2_(file, kb, 4.0, true, true, false), dxf, kb, 4.0))
                {
                    dlg.Show();
                    System.Windows.Forms.Application.DoEvents();
                    ((System.Windows.Forms.CheckBox)typeof(EvviVan.ImportDXFDlg).GetField("cbIncludeHidden", flags).GetValue(dlg)).Checked = true;
                    shown = (RectangleD)typeof(EvviVan.ImportDXFDlg).GetField("_Extent", flags).GetValue(dlg);
                    drawing = ((FTCircuit)typeof(EvviVan.ImportDXFDlg).GetField("circ", flags).GetValue(dlg)).GetRealExtent();
                    // Unticking model space leaves nothing to import: the last drawing stays shown.
                    ((System.Windows.Forms.CheckBox)typeof(EvviVan.ImportDXFDlg).GetField("checkBoxUseDXF", flags).GetValue(dlg)).Checked = false;
                    kept = (FTCircuit)typeof(EvviVan.ImportDXFDlg).GetField("circ", flags).GetValue(dlg);
                    dlg.Close();
                }
            });
            Assert.True(drawing.Width > 500, "drawing " + drawing.Width);
            Assert.Equal(drawing.Width, shown.Width, 6);
            Assert.Equal(drawing.Height, shown.Height, 6);

            Assert.NotNull(kept);
        }

        /// <summary>
        /// Moving a page or a folder to the last place of its project folder (index = count) keeps
        /// it in the folder, now last.
        /// </summary>
        [Fact]
        public void ProjectTree_MoveToLastPlaceKeepsPageAndFolder()
        {
            var kb = new ComponentLibrary();
            FTTreeNode tree = new FTTreeNode(null);
            FTCircuit a = new FTCircuit(kb), b = new FTCircuit(kb);
            tree.AddComponent(a);
            tree.AddComponent(b);
            Assert.True(tree._f3287_(a, 2));
            Assert.Equal(new[] { b, a }, tree.Circuits);
            FTTreeNode x = new FTTreeNode(tree), y = new FTTreeNode(tree);
            tree.Children = new System.Collections.Generic.List<FTTreeNode> { x, y };
            Assert.True(tree._f3288_(x, 2));
            Assert.Equal(new[] { y, x }, tree.Children);
        }

        /// <summary>
        /// A pasted part with its own installation (not the circuit's default), in a format
        /// without %CM%, is designated with its own installation.
        /// </summary>
        [Fact]
        public void Paste_OwnInstallationIsKeptInDesignationWithoutCounter()
        {
            FTCircuit circuit = new FTCircuit(new ComponentLibrary());
            circuit._f2025_ = new DesignationFormat { inherit = false, fluidic = "[%IN%-]Z" };
            circuit._f667_ = "D";
            FTComponent comp = new FTComponent(FTObject.ObjectType._e135_, null);
            comp.designation = "Z";
            comp.AutoDesignation._f2a67_ = true;
            comp.AutoDesignation._f2a64_ = false;
            comp.AutoDesignation._f667_ = "P";
            comp.AutoDesignation._f2a62_ = "1";
            circuit._f21c8_(new FTCircuit.ComponentList<FTComponent> { comp }, false, false, false, false, false, null);
            Assert.Equal("P-Z", comp.designation);
        }

        /// <summary>
        /// A directional valve whose symbol shows two ports with the same number, or whose reset
        /// position is a lone "(", is still converted to the configurable valve on import.
        /// </summary>
        [Theory]
        [InlineData("1", "(2)")]
        [InlineData("2", "(")]
        public void ValveImport_DuplicatePortNumberOrShortResetStillConverts(string second, string pos_reset)
        {
            FTComponent valve = new FTComponent(FTObject.ObjectType.Component);
            valve._f261a_.MoName = "Pneu.DirectionalValve.ThreePins";
            valve._f2ac8_("POS_RESET", pos_reset);
            valve.GraphProps.AddLayer("default");
            foreach (string number in new[] { "C1", "1", second })
            {
                FTConnector con = new FTConnector(FTObject.MediumType.Pneumatic) { _f2b08_ = number };
                Assert.True(valve.AddConnector(valve.GraphProps.Layers[0], con));
            }
            FTComponent template = new FTComponent(FTObject.ObjectType.Component);
            template.GraphProps.AddLayer("CON3");
            typeof(ForeignCircuitParser).GetMethod("_f2ef0_", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                .Invoke(null, new object[] { valve, template, new FTCircuit.ComponentList<FTComponent> { valve } });
            Assert.Equal("CONFDV", valve.DKI.sym_name);
        }

        /// <summary>
        /// Two frame text boxes asking for the same variable give the project folder, and a page
        /// that takes the frame, one empty attribute of that name, not two.
        /// </summary>
        [Fact]
        public void ProjectTree_FrameVariableUsedTwiceIsAddedOnce()
        {
            var frame = new FTCircuit.ComponentList<FTComponent>();
            for (int i = 0; i < 2; i++)
            {
                FTComponent text = new FTComponent(FTObject.ObjectType.Text);
                text.GraphProps.text_box = new FTComponent.ComponentGraphics.FTTextBox { _f2775_ = true, Lines = new[] { "AUTHOR" }, _f276a_ = new[] { "AUTHOR" } };
                frame.Add(text);
            }
            FTTreeNode node = new FTTreeNode(null);
            node._f2173_(frame);
            Assert.Single(node._f2ad1_);
            var page = new FTCircuit((ComponentLibrary)null);
            page._f2173_(frame);
            Assert.Single(page._f2ad1_);
        }
    }
}
