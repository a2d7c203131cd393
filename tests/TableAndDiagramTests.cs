/*
 * Tests for the table template converter, the Table2D model, the function diagram editor (DSD),
 * FlexList evaluation, the id search list and GraphicObject drawing and writing, each driven
 * through the same calls the editors make. Small helpers build the inputs: a fixed table template,
 * UTF-8 streams, page projects, a one-column page list, and saved diagram streams rewound for
 * reading. Tests that switch the thread culture restore the previous culture in a finally block,
 * so later tests run under the culture they started with. Tests that create controls or dialogs
 * run their body through UiThread.Run.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using FS5FunctionDiagram;
using GalriVia;
using ValdeVan.EvviVan.FlexList.Adapter;
using ValdeVan.EvviVan.FlexList.Base;
using ValdeVan.EvviVan.Table.Base;
using Xunit;

namespace EvviVan.Tests
{
    public class TableAndDiagramTests
    {
        // A table template as the circuit code hands it to the converter: styles section first,
        // then the tables section.
        private static string TableTemplate(string tableAttributes)
        {
            // The attributes are spliced into the table element, so the theory cases can add scale
            // or spacing settings to an otherwise fixed table: 200 wide, columns of 50, "r1" and
            // no width, and rows of 20 and 10, giving 30 in all. The first row's empty cell is the
            // one covered by the colspan, and the "a" cell overrides the style's font and height.
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<evvivan>" +
                "<section type=\"styles\"><style name=\"head\" font=\"Arial\" height=\"8\" style=\"bold\" color=\"#FF0000FF\" grid-color=\"#FF00FF00\"/></section>" +
                "<section type=\"tables\"><table style=\"head\" width=\"200\" " + tableAttributes + ">" +
                "<borders><inside-vertical/><inside-horizontal/></borders>" +
                "<columns><column width=\"50\"/><column width=\"r1\"/><column/></columns><rows>" +
                "<row height=\"20\"><cell colspan=\"2\"><text halign=\"center\">Title</text></cell><cell/><cell><text>X</text></cell></row>" +
                "<row height=\"10\"><cell><text font=\"Courier\" height=\"5\">a</text></cell><cell><text>b</text></cell><cell><text>c</text></cell></row>" +
                "</rows></table></section></evvivan>";
        }

        private static MemoryStream Utf8(string s)
        {
            // Each call returns a new stream at position 0, so every conversion reads its input
            // from the start.
            return new MemoryStream(Encoding.UTF8.GetBytes(s));
        }

        /// <summary>
        /// The converter's output must read back as a circuit whose text components carry the cell
        /// texts at the cell positions, with the style's height and colour unless a cell sets its
        /// own.
        /// </summary>
        [Fact]
        public void TableConverter_TemplateBecomesCircuitWithCellTextsSpansAndStyles()
        {
            MemoryStream converted = new FTTable.TableIO().ConvertTable(Utf8(TableTemplate("")), false);
            Assert.NotNull(converted);

            // The circuit code reads the converter's output with the circuit reader.
            FTFileIO reader = new FTFileIO(null);
            // The flag is set before the stream is read and the circuit is built from the reader,
            // the same order of calls the circuit code uses.
            reader._f3709_ = true;
            Assert.True(reader._f3726_(converted));
            FTCircuit circuit = reader._f3830_(null, null);
            Assert.NotNull(circuit);

            // Texts are keyed by their joined lines; the template's texts are all distinct, so no
            // entry is overwritten. The ordinal sort puts the capitals "Title" and "X" ahead of
            // "a", "b" and "c".
            var texts = new Dictionary<string, FTComponent>();
            foreach (FTComponent c in circuit.Components)
                if (c.objectType == FTObject.ObjectType.Text)
                    texts[string.Join("|", c.GraphProps.text_box.Lines)] = c;
            Assert.Equal(new[] { "Title", "X", "a", "b", "c" }, texts.Keys.OrderBy(k => k, StringComparer.Ordinal).ToArray());

            // Columns: 50 fixed, the two relative ones share the remaining 150.
            // The first cell spans two columns (50 + 75), the covered cell gets no text of its own.
            Assert.Equal(0.0, texts["Title"].GraphProps.origin.X, 3); Assert.Equal(0.0, texts["Title"].GraphProps.origin.Y, 3);
            // 200 - 50 leaves 150 for the two relative columns, 75 each, so the spanning title is
            // 50 + 75 = 125 wide.
            Assert.Equal(125.0, texts["Title"].GraphProps.extent.Width, 3);
            Assert.Equal(20.0, texts["Title"].GraphProps.extent.Height, 3);
            // "X" sits in the third column, after 50 + 75 = 125; "b" starts the second column at
            // 50 and the second row at the first row's height of 20.
            Assert.Equal(125.0, texts["X"].GraphProps.origin.X, 3); Assert.Equal(0.0, texts["X"].GraphProps.origin.Y, 3);
            Assert.Equal(50.0, texts["b"].GraphProps.origin.X, 3); Assert.Equal(20.0, texts["b"].GraphProps.origin.Y, 3);
            Assert.Equal(10.0, texts["b"].GraphProps.extent.Height, 3);

            // The table style gives font height and colour; a cell's own height wins.
            Assert.Equal(8.0, texts["b"].GraphProps.text_box.height, 3);
            // The style colour "#FF0000FF" is expected as alpha 255, red 0, green 0, blue 255.
            Assert.Equal(System.Drawing.Color.FromArgb(255, 0, 0, 255).ToArgb(), texts["b"].GraphProps.text_box.color.ToArgb());
            Assert.Equal(5.0, texts["a"].GraphProps.text_box.height, 3);
        }

        /// <summary>
        /// Inside borders must stop at the spanning title cell instead of cutting through it.
        /// </summary>
        [Fact]
        public void TableConverter_InsideBorderIsNotDrawnThroughASpannedCell()
        {
            MemoryStream converted = new FTTable.TableIO().ConvertTable(Utf8(TableTemplate("")), false);
            // With a 200 x 30 table, the column edges at 50 and 125 fall at x = -50 and 25, and
            // the row edge at 20 falls at y = -15 + 20 = 5. A missing x2 or y2 attribute is
            // written as "=" in the key.
            XDocument doc = XDocument.Load(converted);
            // Symbol is centred: x runs from -100 to 100, y from -15 to 15.
            var lines = doc.Descendants("symbol").First(s => (string)s.Attribute("ident") == "sym0").Descendants("line")
                .Select(l => (string)l.Attribute("x1") + "," + (string)l.Attribute("y1") + "," + ((string)l.Attribute("x2") ?? "=") + "," + ((string)l.Attribute("y2") ?? "="))
                .OrderBy(s => s, StringComparer.Ordinal).ToArray();
            // Line after column 0 only in the second row (the title spans columns 0 and 1),
            // line after column 1 full height, one horizontal line between the rows.
            Assert.Equal(new[] { "-100,5,100,=", "-50,5,=,15", "25,-15,=,15" }, lines);
        }

        /// <summary>
        /// Base size 200 x 30. Each case changes one setting: x scale 2 gives 400, y scale 1.5
        /// gives 45, a cell space of 0.1 gives 200 plus a tenth (220), and a line space of 0.5
        /// gives 30 plus a half (45).
        /// </summary>
        [Theory]
        [InlineData("", 200.0, 30.0)]
        [InlineData("exp-scale-x=\"2\"", 400.0, 30.0)]
        [InlineData("exp-scale-y=\"1.5\"", 200.0, 45.0)]
        [InlineData("cell-space=\"0.1\"", 220.0, 30.0)]
        [InlineData("line-space=\"0.5\"", 200.0, 45.0)]
        public void TableConverter_AppliesStoredScaleFactorsAndSpacing(string attributes, double width, double height)
        {
            MemoryStream converted = new FTTable.TableIO().ConvertTable(Utf8(TableTemplate(attributes)), false);
            XElement macro = XDocument.Load(converted).Descendants("macro").Single();
            // The attributes are parsed with the invariant culture, so the comparison does not
            // depend on the culture of the test machine.
            Assert.Equal(width, double.Parse((string)macro.Attribute("width"), CultureInfo.InvariantCulture), 3);
            Assert.Equal(height, double.Parse((string)macro.Attribute("height"), CultureInfo.InvariantCulture), 3);
        }

        [Fact]
        public void TableConverter_ReturnsNullForUnreadableInput()
        {
            // The input breaks off inside a table element; the converter must answer null instead
            // of throwing.
            Assert.Null(new FTTable.TableIO().ConvertTable(Utf8("<evvivan><section type=\"tables\"><table"), false));
        }

        [Fact]
        public void TableBorders_FullBorderKeepsTheRightBorderOfACellMergedAcrossColumns()
        {
            // A cell merged over two columns gets all borders ("full border" in the toolstrip).
            var table = new Table2D(2, 3);
            // Row 0, columns 0 and 1 become one cell in a 2 x 3 table, and the selection covers
            // exactly that merged range.
            table.Merge(0, 0, 0, 1);
            table.Selection.SelectRange(0, 0, 0, 1);
            var all = SelectableBorders.Left | SelectableBorders.Top | SelectableBorders.Right | SelectableBorders.Bottom
                | SelectableBorders.InnerVertical | SelectableBorders.InnerHorizontal;
            Assert.True(AddBorderCommand.Create(table, all, System.Drawing.Color.Transparent, 0.6f).Execute());
            // The right border is read from the merged cell's main cell; 0.6 there means the
            // full-border command reached the merged cell's right edge.
            Assert.Equal(0.6f, table.GetMainCell(0, 0).Borders.Right.Thickness);
        }

        private static MouseEventArgs Click(int x, int y)
        {
            // Left button, one click, no wheel delta; the same arguments also serve as mouse-move
            // events.
            return new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
        }

        private static MemoryStream Save(DSD diagram)
        {
            MemoryStream ms = new MemoryStream();
            // The stream is rewound after saving, so readXML reads the document from its first
            // byte.
            diagram.serialize().Save(ms);
            ms.Position = 0;
            return ms;
        }

        [Fact]
        public void FunctionDiagram_EditedDiagramSurvivesSaveAndLoad()
        {
            // As the editor window creates it (diagram origin at 10,10).
            DSD diagram = new DSD(10, 10);
            // A new diagram has one row, as the undo test shows, so the saved document must hold
            // two.
            Assert.True(diagram.AddRow());

            // Diagram curve: two clicks in the diagram column of the first row (description column is 120 wide).
            diagram.addNodeClicked();
            // The points lie right of the 120 wide description column plus the origin of 10,
            // inside the first row's diagram column.
            diagram.MouseDown(null, Click(160, 30));
            diagram.MouseMove(null, Click(190, 50));
            diagram.MouseUp(null, Click(190, 50));
            // Signal line between two points.
            diagram.addLineClicked();
            // After the press, drag and release, a second press and release at 250,250 follows;
            // the saved document must then hold exactly one signal line.
            diagram.MouseDown(null, Click(160, 190));
            diagram.MouseMove(null, Click(220, 250));
            diagram.MouseUp(null, Click(220, 250));
            diagram.MouseDown(null, Click(250, 250));
            diagram.MouseUp(null, Click(250, 250));

            // The saved XML is kept as a string so that the loaded diagram's own serialization can
            // be compared with it character for character.
            string saved = diagram.serialize().OuterXml;
            XDocument doc = XDocument.Parse(saved);
            Assert.Equal(2, doc.Descendants("row").Count());
            Assert.NotEmpty(doc.Descendants("node"));
            Assert.Single(doc.Descendants("signal-line"));

            // The editor loads streams that start with '<' through readXML.
            DSD loaded = diagram.readXML(Save(diagram));
            Assert.NotNull(loaded);
            Assert.Equal(2, loaded.RowCount);
            Assert.Equal(saved, loaded.serialize().OuterXml);

            // OK writes the circuit form, which carries the diagram data.
            string circ = diagram.copyDiagram();
            Assert.NotNull(circ);
            Assert.Contains("dsd", circ);
        }

        [Fact]
        public void FunctionDiagram_SignalLineSavedUnderCommaLocaleLoadsUnderDotLocale()
        {
            // The expected XML is produced under en-US, the stream is written under de-DE, and it
            // is read back under en-US. The two must match, so numbers in the saved form cannot
            // depend on the culture that was current while writing.
            CultureInfo old = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                DSD diagram = new DSD(10, 10);
                diagram.addLineClicked();
                diagram.MouseDown(null, Click(160, 190));
                diagram.MouseMove(null, Click(220, 250));
                diagram.MouseUp(null, Click(220, 250));
                diagram.MouseDown(null, Click(250, 250));
                diagram.MouseUp(null, Click(250, 250));
                string expected = diagram.serialize().OuterXml;

                System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                MemoryStream saved = Save(diagram);
                System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                DSD loaded = diagram.readXML(saved);
                Assert.NotNull(loaded);
                Assert.Equal(expected, loaded.serialize().OuterXml);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = old;
            }
        }

        [Fact]
        public void FunctionDiagram_UndoAndRedoOfAnAddedRow()
        {
            // A fresh diagram has nothing to undo. Undo must restore the exact serialized state
            // from before AddRow, and redo the exact state after it.
            DSD diagram = new DSD(10, 10);
            Assert.False(diagram.isUndoPossible);
            string before = diagram.serialize().OuterXml;

            Assert.True(diagram.AddRow());
            string after = diagram.serialize().OuterXml;
            Assert.Equal(2, diagram.RowCount);

            Assert.True(diagram.undo());
            Assert.Equal(1, diagram.RowCount);
            Assert.Equal(before, diagram.serialize().OuterXml);
            Assert.True(diagram.isRedoPossible);

            Assert.True(diagram.redo());
            Assert.Equal(2, diagram.RowCount);
            Assert.Equal(after, diagram.serialize().OuterXml);
        }

        private static FTProject ProjectWithPages(params string[] descriptions)
        {
            // Each description becomes one circuit page in the tree, in the order given; no
            // component library is needed for pages.
            FTTreeNode tree = new FTTreeNode(null);
            foreach (string d in descriptions)
            {
                FTCircuit circuit = new FTCircuit((ComponentLibrary)null);
                circuit.description = d;
                tree.AddComponent(circuit);
            }
            return new FTProject(tree);
        }

        private static FlexListDefinition PageList()
        {
            FlexListDefinition definition = new FlexListDefinition();
            // Only objects of class "page" are selected, and the position row's single cell shows
            // each page's description.
            definition.ObjectSelection.Add(new FlexListObjectSelection("page"));
            // Default view: header row 0, position row 1 in one column.
            definition.View.GetMainCell(1, 0).Content = "description";
            return definition;
        }

        private static string[] BodyRows(FlexListResult result)
        {
            var rows = new List<string>();
            // Row 0 is the header, so body rows start at 1; only column 0 is read.
            for (int r = 1; r < result.Table.Rows.Count; r++)
                rows.Add((string)result.Table.GetMainCell(r, 0).Content);
            return rows.ToArray();
        }

        [Fact]
        public void FlexList_EvaluatesOneRowPerPageBelowTheHeader()
        {
            // Without sorting, the body keeps the tree order of the pages: one header row plus
            // three rows makes 4.
            FTProject project = ProjectWithPages("Page 10", "Page 2", "page 1");
            FlexListResult result = FlexListEvaluator.Evaluate(PageList(), new FTProjectToFlexListAdapter(project), null);

            Assert.Equal(4, result.Table.Rows.Count);
            Assert.Equal("column[1]", (string)result.Table.GetMainCell(0, 0).Content);
            Assert.Equal(new[] { "Page 10", "Page 2", "page 1" }, BodyRows(result));
        }

        /// <summary>
        /// Natural order compares number parts by value, so 2 comes before 10; String order
        /// compares character by character, so "Page 10" comes before "Page 2". Both ascending
        /// cases put the lower-case "page 1" first, so letter case does not decide the order here.
        /// </summary>
        [Theory]
        [InlineData(StringComparisonType.Natural, false, "page 1;Page 2;Page 10")]
        [InlineData(StringComparisonType.Natural, true, "Page 10;Page 2;page 1")]
        [InlineData(StringComparisonType.String, false, "page 1;Page 10;Page 2")]
        public void FlexList_SortsRowsByTheColumnCriterion(StringComparisonType order, bool descending, string expected)
        {
            FTProject project = ProjectWithPages("Page 10", "Page 2", "page 1");
            FlexListDefinition definition = PageList();
            definition.SortResult = true;
            // The first sort level is replaced with a single criterion on column 0.
            definition.View.Sorting.Levels[0] = new FlexListSortCriteriaList { new FlexListSortCriteria(0, descending, order) };

            FlexListResult result = FlexListEvaluator.Evaluate(definition, new FTProjectToFlexListAdapter(project), null);

            Assert.Equal(expected, string.Join(";", BodyRows(result)));
        }

        [Fact]
        public void FlexList_EvaluatingAListWhoseColumnsWereAllDeletedDoesNotHang()
        {
            FlexListDefinition definition = PageList();
            // Removing its only column leaves the view with no columns at all.
            definition.View.Columns.RemoveAt(0);

            // The previews catch any failure of the evaluation; it must only come to an end.
            var run = System.Threading.Tasks.Task.Run(() =>
            {
                try { FlexListEvaluator.Evaluate(definition, new FTProjectToFlexListAdapter(ProjectWithPages("Page 1")), null); }
                catch (Exception) { }
            });
            // Any exception is swallowed, so only termination is checked; if evaluation hangs,
            // Wait returns false after 10 seconds.
            Assert.True(run.Wait(10000));
        }

        [Fact]
        public void FlexList_GroupSumReadsThePropertyValuesUnderADecimalCommaCulture()
        {
            // Property values reach the cells in the invariant culture ("1.5").
            var rows = new List<FlexListIntermediateResultRow>();
            // Each row has two cells: the group key "x" and a value written with a dot.
            foreach (string value in new[] { "1.5", "2.5" })
                rows.Add(new FlexListIntermediateResultRow(2) { Content = new[] { "x", value } });
            CultureInfo culture = CultureInfo.CurrentCulture;
            try
            {
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");
                List<FlexListIntermediateResultRow> grouped = FlexListIntermediateResultRowGrouper.Group(rows, new[] { "group", "sum" });
                Assert.Single(grouped);
                // 1.5 + 2.5 = 4. Read with de-DE rules, the dot would count as a group separator,
                // the values would be 15 and 25, and the sum 40.
                Assert.Equal("4", grouped[0].Content[1]);
            }
            finally { CultureInfo.CurrentCulture = culture; }
        }

        [Fact]
        public void FlexListManagement_CopyOntoItsOwnFileKeepsTheTemplate()
        {
            // A fresh name under the temp folder keeps runs apart; the file is deleted in the
            // finally block even when an assertion fails.
            string file = Path.Combine(Path.GetTempPath(), "evvivan-copy-" + Guid.NewGuid().ToString("N") + ".lst");
            File.WriteAllText(file, "<list-definition/>");
            try
            {
                object copied = null;
                UiThread.Run(() =>
                {
                    // Source and target are the same file; CreateCopy must report false and leave
                    // the file's content as it was.
                    using (var dialog = new ValdeVan.EvviVan.FlexList.Controls.FlexListDefinitionManagementDialog(new System.Drawing.Point(int.MinValue, int.MinValue), null, true))
                        copied = dialog.GetType().GetMethod("CreateCopy", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                            .Invoke(dialog, new object[] { file, file });
                });
                Assert.False((bool)copied);
                Assert.Equal("<list-definition/>", File.ReadAllText(file));
            }
            finally { File.Delete(file); }
        }

        private static void WaitForSearch(ref bool finished)
        {
            // DoEvents lets the SearchFinished handler run while this loop waits. Because the flag
            // is passed by ref, the loop sees the handler's write to the captured variable. On
            // timeout it simply returns, and the callers assert the flag.
            DateTime deadline = DateTime.Now.AddSeconds(3);
            while (!finished && DateTime.Now < deadline)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        // The id search dialog fills the list with rows of id and text; typing in the search box
        // narrows the rows to those whose cell value starts with the input, or contains it after '*'.
        [Theory]
        [InlineData("", "0,1,2")]
        [InlineData("val", "0")]
        [InlineData("MOT", "2")]
        [InlineData("*valve", "0,2")]
        [InlineData("x", "")]
        public void SearchList_TypedTextNarrowsTheRows(string typed, string expectedRows)
        {
            UiThread.Run(() =>
            {
                using (var list = new FTSearchListCtrl.FTSearchListCtrl())
                {
                    bool finished = false;
                    list.SearchFinished += (s, e) => finished = true;
                    list.ColumnNames = new[] { "ID", "Text" };
                    // Loading starts a search over all rows; it must finish before any text is
                    // typed, or the later wait could end on the wrong event.
                    list.LoadList(new[] { new[] { "~Valve", "Valve" }, new[] { "~Pump", "Pump" }, new[] { "~Motor", "Motor valve" } }, null);
                    WaitForSearch(ref finished);
                    Assert.True(finished);

                    if (typed != "")
                    {
                        finished = false;
                        // The search box is found by name anywhere in the control tree; Single
                        // also requires that exactly one exists.
                        list.Controls.Find("txtSearch", true).Single().Text = typed;
                        WaitForSearch(ref finished);
                        Assert.True(finished);
                    }

                    Assert.Null(list.Error);
                    // A null result counts as no rows, and Distinct drops any repeated index
                    // before joining. Matching is case-insensitive ("MOT" finds "Motor valve"); a
                    // leading '*' matches inside the text, so "*valve" finds rows 0 and 2.
                    Assert.Equal(expectedRows, string.Join(",", (list.ResultRowIndexes ?? new int[0]).Distinct()));
                }
            });
        }

        [Fact]
        public void FunctionDiagram_ClearingAColumnTextRemovesItsTextbox()
        {
            DSD diagram = new DSD(10, 10);
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            // The column at x = 0 is fetched through the private lookup, and its subobject list is
            // counted before any text option is touched.
            object column = typeof(DSD).GetMethod("getColumnAt", flags).Invoke(diagram, new object[] { 0.0 });
            var subObjects = (System.Collections.IList)column.GetType().GetProperty("Subobjects", flags).GetValue(column);
            int before = subObjects.Count;
            foreach (string n in new[] { "1", "2" })
            {
                // As the column dialog does: tick the text option, OK, then untick it, OK.
                column.GetType().GetProperty("ShowText" + n, flags).SetValue(column, true);
                // Each update adds or removes exactly one subobject, so after unticking, the count
                // returns to where it started.
                column.GetType().GetMethod("updateText" + n, flags).Invoke(column, null);
                Assert.Equal(before + 1, subObjects.Count);
                column.GetType().GetProperty("ShowText" + n, flags).SetValue(column, false);
                column.GetType().GetMethod("updateText" + n, flags).Invoke(column, null);
                Assert.Equal(before, subObjects.Count);
            }
        }

        [Fact]
        public void FlexList_CommentsInALoadedFilterDoNotMatchEveryObject()
        {
            // Comment nodes sit beside the criterion both in the filter and in the "or"; only
            // "Page 1" satisfies the criterion, so "Page 2" must stay out.
            var doc = new System.Xml.XmlDocument();
            doc.LoadXml("<object-selection class=\"page\"><filter><!-- note --><or><!-- note -->" +
                "<criterion property=\"description\" op1=\"EQ\" value1=\"Page 1\"/></or></filter></object-selection>");
            var selection = new FlexListObjectSelection("page");
            Assert.True(selection.Load(doc.DocumentElement));

            var tree = selection.SelectObjects(new FTProjectToFlexListAdapter(ProjectWithPages("Page 1", "Page 2")));
            Assert.Equal(new[] { "Page 1" }, tree.Children.Select(n => n.Data[0].GetPropertyValue("description").ToString()).ToArray());
        }

        /// <summary>
        /// While a marked object is dragged, its marked child is drawn moved by the drag offset once,
        /// with its parent; before, it added the offset again and was drawn twice as far.
        /// </summary>
        [Fact]
        public void GraphicObject_MarkedChildOfADraggedObjectIsDrawnMovedOnce()
        {
            // The child rectangle covers 0 to 10; with a drag offset of 20 it must appear at 20 to
            // 30. Twice the offset would put it at 40 to 50, and the 60 wide bitmap has room for
            // both.
            var parent = new WellaZa.GraphicObject();
            var child = new WellaZa.GraphicObject();
            parent.add(child);
            child.AddRectangle(0, 0, 10, 10, System.Drawing.Drawing2D.DashStyle.Solid, System.Drawing.Color.Blue, System.Drawing.Color.Blue, 1);
            parent.Marked = child.Marked = true;
            WellaZa.GraphicObject.CurrentMode = WellaZa.GraphicObject.Mode.Default;
            parent.SetDraggedObject(0, 0, WellaZa.GraphicObject.Positions.Inside);
            // The drag offset is a static field, so it is set through reflection after
            // SetDraggedObject.
            typeof(WellaZa.GraphicObject).GetField("s_dragOffsetX", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, 20.0);
            using (var bmp = new System.Drawing.Bitmap(60, 20))
            {
                using (var g = System.Drawing.Graphics.FromImage(bmp))
                    parent.draw(g, 0, 0, 1, 0);
                // The static drag state and mode are reset before the assertion, so other tests do
                // not start with a dragged object.
                WellaZa.GraphicObject.ClearDraggedObject();
                WellaZa.GraphicObject.CurrentMode = WellaZa.GraphicObject.Mode.Default;
                Assert.Equal(System.Drawing.Color.Blue.ToArgb(), bmp.GetPixel(25, 5).ToArgb());
            }
        }

        [Fact]
        public void TableExport_HiddenColumnAtTheEndOfAMergedCellIsDroppedOnce()
        {
            // Columns 0 to 2 merged in the first row, column 2 hidden: each row keeps 3 cells.
            var table = new Table2D(2, 4);
            // Row 0's columns 0 to 2 become one cell, and column 2 is then hidden; only columns 0,
            // 1 and 3 are written, so each row has 3 cells and the merged cell spans 2.
            table.Merge(0, 0, 0, 2);
            table.Columns[2].Visible = false;
            var rows = XDocument.Parse(table.WriteToString(false, true, false)).Descendants("row").ToArray();
            Assert.Equal(new[] { 3, 3 }, rows.Select(r => r.Elements("cell").Count()).ToArray());
            Assert.Equal("2", (string)rows[0].Elements("cell").First().Attribute("colspan"));
        }

        [Fact]
        public void FunctionDiagram_LoadedBaseStateAboveTheOldStateCountIsKept()
        {
            DSD diagram = new DSD(10, 10);
            var doc = diagram.serialize();
            // The first element that carries a base-state attribute is raised to a state count of
            // 5 and a base state of 3, and the edited document is read back.
            var column = (System.Xml.XmlElement)doc.SelectSingleNode("//*[@base-state]");
            column.SetAttribute("state-count", "5");
            column.SetAttribute("base-state", "3");
            MemoryStream ms = new MemoryStream();
            doc.Save(ms);
            ms.Position = 0;
            DSD loaded = diagram.readXML(ms);
            Assert.Equal("3", loaded.serialize().SelectSingleNode("//*[@base-state]/@base-state").Value);
        }

        [Fact]
        public void Table_FileWrittenAsTableDefinitionIsAValidTableDefinition()
        {
            var stream = new MemoryStream();
            // WriteTo must report success, and after rewinding, the same stream must be recognised
            // as a table definition.
            Assert.True(new Table2D(2, 2).WriteTo(stream));
            stream.Position = 0;
            Assert.True(Table2D.ContainsValidTableDefinition(stream));
        }

        [Fact]
        public void GraphicObject_DashedRectangleAndEllipseAreWrittenWithTheirStyle()
        {
            var obj = new WellaZa.GraphicObject();
            obj.AddRectangle(0, 0, 10, 10, System.Drawing.Drawing2D.DashStyle.Dash, System.Drawing.Color.Black, System.Drawing.Color.Transparent, 1);
            obj.AddEllipse(5, 5, 4, 4, System.Drawing.Drawing2D.DashStyle.Dot, System.Drawing.Color.Black, System.Drawing.Color.Transparent, 1);
            var text = new StringBuilder();
            // Fragment conformance lets WriteXml write sibling elements with no single root; they
            // are wrapped in <g> so they can be parsed, rectangle first and ellipse second.
            using (var writer = System.Xml.XmlWriter.Create(text, new System.Xml.XmlWriterSettings { ConformanceLevel = System.Xml.ConformanceLevel.Fragment }))
                obj.WriteXml(writer, 0, 0);
            Assert.Equal(new[] { "dash", "dot" }, XElement.Parse("<g>" + text + "</g>").Elements().Select(e => (string)e.Attribute("style")).ToArray());
        }
    }
}
