using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace EvviVan.Tests
{
    /// <summary>
    /// The parts list, renumbering, the property dialog, printing and dialog checks, through the
    /// main window's own calls.
    /// </summary>
    public class PartsListAndDialogTests
    {
        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>The main window as Main builds it, shown, with a sheet made by File > New file.</summary>
        static EvviVan.ApplicationWindow StartWithNewSheet()
        {
            var form = new EvviVan.ApplicationWindow(new string[0]);
            form.Show();
            Application.DoEvents();
            Field<ToolStripMenuItem>(form, "MenuItemNewFile").PerformClick();
            return form;
        }

        /// <summary>
        /// Adds a new text (a text box without lines) to the sheet and opens its property dialog as
        /// a double click does; null if none opened.
        /// </summary>
        static EvviVan.ComponentPropertiesDialog OpenDialogOfNewText(EvviVan.ApplicationWindow form)
        {
            GalriVia.FTCircuit circ = form.ActiveSheet._f288_;
            var text = new GalriVia.FTComponent(GalriVia.FTObject.ObjectType.Text, null);
            text.GraphProps.AddLayer("default");
            text.GraphProps.text_box = new GalriVia.FTComponent.ComponentGraphics.FTTextBox();
            text.GraphProps.extent = new GalriVia.SizeD(20, 20);
            circ.Components.Add(text);
            form._f4ed_(circ, text);
            return Application.OpenForms.OfType<EvviVan.ComponentPropertiesDialog>().SingleOrDefault();
        }

        /// <summary>Closes the main window; its sheet counts as saved, so nothing asks.</summary>
        static void Close(EvviVan.ApplicationWindow form)
        {
            form.ActiveSheet._f288_._f215d_ = false;
            form.Close();
            Application.DoEvents();
        }

        /// <summary>
        /// The text tool's new text (a text box without lines) opens the property dialog (ComponentPropertiesDialog)
        /// with its two grids' columns; under Mono the constructor threw on the grids, and then
        /// the text page on the missing lines, and nothing opened.
        /// </summary>
        [Fact]
        public void PropertyDialog_OpensForANewTextWithItsColumns()
        {
            int[] columns = null;
            UiThread.Run(() =>
            {
                var form = StartWithNewSheet();
                var dlg = OpenDialogOfNewText(form);
                if (dlg != null)
                {
                    columns = new[] { Field<DataGridView>(dlg, "_f9eb_").ColumnCount, Field<DataGridView>(dlg, "_fa83_").ColumnCount };
                    dlg.Close();
                }
                Close(form);
            });
            Assert.NotNull(columns);
            Assert.True(columns[0] >= 3 && columns[1] == 6, string.Join(",", columns));
        }

        /// <summary>Four parts (designation, description, part number) on circ.</summary>
        static void AddFourParts(GalriVia.FTCircuit circ)
        {
            foreach (var part in new[] { "1V1", "1A1", "0Z1", "1S1" })
            {
                GalriVia.FTComponent comp = CircuitFileTests.DrawnCircuit(circ._f808_).Components[0];
                comp.objectType = GalriVia.FTObject.ObjectType.Component;
                comp.designation = part;
                comp.DKI.description = "Part " + part;
                comp.SetAttribute(GalriVia.FTConst._f2f5b_, "P-" + part, "");
                circ.Components.Add(comp);
            }
        }

        /// <summary>
        /// View > Parts list on a sheet with four parts (designation, description, part number):
        /// once the main window's update has run, the list shows a row for each part.
        /// </summary>
        [Fact]
        public void PartsList_ListsTheSheetsParts()
        {
            List<string[]> rows = null;
            UiThread.Run(() =>
            {
                var form = StartWithNewSheet();
                // The program's folder, with the catalogues it ships (the start takes the test host's).
                GalriVia.SharedResources.ProgramDirectory = System.AppDomain.CurrentDomain.BaseDirectory;
                GalriVia.FTCircuit circ = form.ActiveSheet._f288_;
                AddFourParts(circ);
                circ.SetChangedFlag();
                Field<ToolStripMenuItem>(form, "MenuItemViewPartsList").PerformClick();
                object list = Field<object>(form.ActiveSheet, "PartsListControl");
                var watch = Stopwatch.StartNew();
                while (watch.Elapsed.TotalSeconds < 20 && (rows = Field<List<string[]>>(list, "rows")).Count < 5)
                    Application.DoEvents();
                Close(form);
            }, 60);
            Assert.Equal(5, rows.Count);
            Assert.Contains(rows, r => r.Contains("1V1") && r.Contains("P-1V1") && r.Contains("Part 1V1"));
        }

        /// <summary>
        /// Draw > Parts list placed on a sheet with four parts: its rows, built as the main
        /// window's update builds them (the sheet's bill of materials, then the lists), are the
        /// header and the four parts, not the list itself.
        /// </summary>
        [Fact]
        public void PlacedPartsList_ListsTheFourParts()
        {
            string[] lines = null;
            UiThread.Run(() =>
            {
                var form = StartWithNewSheet();
                GalriVia.SharedResources.ProgramDirectory = System.AppDomain.CurrentDomain.BaseDirectory;
                GalriVia.FTCircuit circ = form.ActiveSheet._f288_;
                AddFourParts(circ);
                Field<ToolStripMenuItem>(form, "MenuItemDrawPartsList").PerformClick();
                CircuitDrawingToolTests.Click(form.ActiveSheet, 300, 300);
                circ._f210a_ = GalriVia.FTCircuit._f2472_(circ.Components, circ, null, null, false, null);
                GalriVia.FTCircuit._f2216_(circ.Components, circ, null, null, null, null, null);
                lines = circ.Components.Cast<GalriVia.FTComponent>().Single(c => c.GraphProps.text_box != null && c.GraphProps.text_box._f2776_).GraphProps.text_box.Lines;
                Close(form);
            });
            Assert.True(lines.Length == 5, string.Join(" | ", lines));
        }

        /// <summary>
        /// Renumbering with the options dialog's defaults (not only undesignated ones, primaries
        /// first) renumbers the sheet's parts; Next is pressed in each dialog as it opens.
        /// </summary>
        [Fact]
        public void Renumber_WithTheDefaults_RenumbersTheParts()
        {
            string[] designations = null;
            UiThread.Run(() =>
            {
                var form = StartWithNewSheet();
                GalriVia.FTCircuit circ = form.ActiveSheet._f288_;
                foreach (GalriVia.FTComponent comp in CircuitFileTests.DrawnCircuit(circ._f808_).Components.Cast<GalriVia.FTComponent>().Take(2).ToList())
                {
                    comp.objectType = GalriVia.FTObject.ObjectType.Component;
                    comp.designation = "V" + (7 + circ.Components.Count);
                    circ.Components.Add(comp);
                }
                var next = new Timer { Interval = 100 };
                next.Tick += delegate
                {
                    foreach (Form dlg in Application.OpenForms.Cast<Form>().ToList())
                        if (dlg is EvviVan.RenumberDesignationsDialog) Field<Button>(dlg, "ButtonNext").PerformClick();
                        else if (dlg is EvviVan.RenumberStepDialog) Field<Button>(dlg, "buttonNext").PerformClick();
                };
                next.Start();
                EvviVan.RenumberDesignationsDialog options = null;
                var counters = new Dictionary<string, int>();
                form.ActiveSheet._f5b7_(ref options, ref counters, null, true);
                next.Stop();
                designations = circ.Components.Cast<GalriVia.FTComponent>().Select(c => c.designation).OrderBy(d => d).ToArray();
                Close(form);
            });
            Assert.Equal(new[] { "V1", "V2" }, designations);
        }

        /// <summary>
        /// Draw conduction line, OK with the line cap left at its default: the tool starts (the
        /// main window's cap started outside the caps, the dialog's box stayed empty and its OK
        /// ended in a NullReferenceException).
        /// </summary>
        [Fact]
        public void DrawConductionLine_OkWithTheDefaultCap_StartsTheTool()
        {
            object mode = null;
            GalriVia.LineCapStyle cap = 0;
            UiThread.Run(() =>
            {
                var form = StartWithNewSheet();
                var ok = new Timer { Interval = 100 };
                ok.Tick += delegate
                {
                    foreach (var dlg in Application.OpenForms.OfType<EvviVan.FormDrawSettings>().ToList())
                        dlg.DialogResult = DialogResult.OK;
                };
                ok.Start();
                Field<ToolStripMenuItem>(form, "MenuItemDrawConductionLine").PerformClick();
                ok.Stop();
                mode = typeof(EvviVan.CircuitWindow).GetProperty("_f296_", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form.ActiveSheet);
                cap = form._f157d_;
                Close(form);
            });
            Assert.Equal(EvviVan.CircuitWindow.EditMode._ee_, mode);
            Assert.Equal(GalriVia.LineCapStyle.CAP_NONE, cap);
        }

        /// <summary>
        /// The new cable dialog (NewTerminalStripDlg) as Create new cable opens it: OK with no designation tells
        /// "Invalid input" and the dialog stays open for a corrected one (under Mono it closed).
        /// </summary>
        [Fact]
        public void NewCableDialog_StaysOpenAfterAFailedCheck()
        {
            bool openAfterMessage = false;
            DialogResult result = DialogResult.None;
            string designation = null;
            UiThread.Run(() =>
            {
                var dlg = new EvviVan.NewTerminalStripDlg("-W1", new System.Collections.Hashtable(), 4, "page", 100, true);
                int step = 0;
                var user = new Timer { Interval = 200 };
                user.Tick += delegate
                {
                    int now = step++;
                    if (now == 0)
                    {
                        Field<TextBox>(dlg, "textBoxDesignation").Text = "";
                        // Clicked after this tick, so the timer goes on while the message shows.
                        dlg.BeginInvoke((MethodInvoker)dlg.ButtonOK.PerformClick);
                    }
                    else if (now == 1)
                        foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != dlg).ToList())
                            box.Close();
                    else if (now == 2)
                    {
                        openAfterMessage = dlg.Visible;
                        Field<TextBox>(dlg, "textBoxDesignation").Text = "-W2";
                        dlg.ButtonOK.PerformClick();
                    }
                };
                user.Start();
                result = dlg.ShowDialog();
                user.Stop();
                designation = dlg.designation;
                dlg.Dispose();
            });
            Assert.True(openAfterMessage);
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal("-W2", designation);
        }

        /// <summary>
        /// The terminal dialog (DlgTerminal) for a terminal without terminal data yet: typing a first
        /// designation turns its label display on and leaving the box throws nothing.
        /// </summary>
        [Fact]
        public void TerminalDialog_TypingADesignationForATerminalWithoutData()
        {
            bool shown = false;
            UiThread.Run(() =>
            {
                var form = StartWithNewSheet();
                GalriVia.FTCircuit circ = form.ActiveSheet._f288_;
                var term = new GalriVia.FTComponent(GalriVia.FTObject.ObjectType.Terminal, null);
                circ.Components.Add(term);
                var dlg = new EvviVan.DlgTerminal(circ, term.ID, form);
                dlg.Show();
                Application.DoEvents();
                Field<TextBox>(dlg, "textBoxDesignation").Text = "X1";
                typeof(EvviVan.DlgTerminal).GetMethod("textBoxDesignation_Leave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dlg, new object[] { dlg, System.EventArgs.Empty });
                shown = Field<CheckBox>(dlg, "checkBoxDesignationVisibility").Checked;
                dlg.Close();
                Close(form);
            });
            Assert.True(shown);
        }

        /// <summary>
        /// The print dialog's own preview: its bitmap (here 50 dpi, so 1/100 inch is half a pixel)
        /// gets the sheet fitted into the margins as on paper, not twice too big.
        /// </summary>
        [Fact]
        public void PrintDialogPreview_FitsTheSheetIntoTheMarginsAtTheBitmapsResolution()
        {
            Rectangle ink = Rectangle.Empty;
            UiThread.Run(() =>
            {
                var form = StartWithNewSheet();
                GalriVia.FTCircuit circ = form.ActiveSheet._f288_;
                foreach (GalriVia.FTComponent comp in CircuitFileTests.DrawnCircuit(circ._f808_).Components.Cast<GalriVia.FTComponent>().ToList())
                    circ.Components.Add(comp);
                using (var dlg = new EvviVan.CircuitPrintDialog(form, null, circ))
                using (var page = new Bitmap(200, 150))
                {
                    page.SetResolution(50, 50);
                    var g = Graphics.FromImage(page);
                    g.Clear(Color.White);
                    form._f1486_(dlg, new System.Drawing.Printing.PrintEventArgs());
                    form._f147c_(dlg, new System.Drawing.Printing.PrintPageEventArgs(g, new Rectangle(40, 30, 320, 240), new Rectangle(0, 0, 200, 150), null));
                    g.Dispose();
                    int left = page.Width, top = page.Height, right = -1, bottom = -1;
                    for (int x = 0; x < page.Width; x++)
                        for (int y = 0; y < page.Height; y++)
                            if (page.GetPixel(x, y).ToArgb() != Color.White.ToArgb())
                            {
                                left = System.Math.Min(left, x); right = System.Math.Max(right, x);
                                top = System.Math.Min(top, y); bottom = System.Math.Max(bottom, y);
                            }
                    if (right >= 0) ink = Rectangle.FromLTRB(left, top, right + 1, bottom + 1);
                }
                Close(form);
            });
            // The margins in bitmap pixels: (20, 15, 160, 120).
            Assert.True(new Rectangle(17, 12, 166, 126).Contains(ink), "drawn at " + ink);
            Assert.True(ink.Width >= 157 || ink.Height >= 117, "drawn at " + ink);
        }

        /// <summary>
        /// On the user label tab of the property dialog, Copy leaves the selected row in the grid
        /// and Cut removes it, as on the DKI tab.
        /// </summary>
        [Fact]
        public void PropertyDialog_UserLabelCopyKeepsTheRowAndCutRemovesIt()
        {
            int[] counts = null;
            UiThread.Run(() =>
            {
                var form = StartWithNewSheet();
                var dlg = OpenDialogOfNewText(form);
                if (dlg != null)
                {
                    var grid = Field<DataGridView>(dlg, "_f9eb_");
                    Field<TabControl>(dlg, "tabControlProperties").SelectedTab = Field<TabPage>(dlg, "_f9ea_");
                    int row = grid.Rows.Add("Label", "Value");
                    grid.ClearSelection();
                    grid.Rows[row].Selected = true;
                    int before = grid.Rows.Count;
                    MethodInfo copy = typeof(EvviVan.ComponentPropertiesDialog).GetMethod("_f983_", BindingFlags.NonPublic | BindingFlags.Instance);
                    MethodInfo cut = typeof(EvviVan.ComponentPropertiesDialog).GetMethod("_f984_", BindingFlags.NonPublic | BindingFlags.Instance);
                    copy.Invoke(dlg, new object[] { dlg, System.EventArgs.Empty });
                    int afterCopy = grid.Rows.Count;
                    cut.Invoke(dlg, new object[] { dlg, System.EventArgs.Empty });
                    counts = new[] { before, afterCopy, grid.Rows.Count };
                    dlg.Close();
                }
                Close(form);
            });
            Assert.NotNull(counts);
            Assert.Equal(counts[0], counts[1]);
            Assert.Equal(counts[0] - 1, counts[2]);
        }

        /// <summary>
        /// The GRAFCET action dialog shows the monitoring box for an on-event action; Apply
        /// stores the monitoring condition typed there.
        /// </summary>
        [Fact]
        public void GrafcetActionDialog_OnEventActionStoresItsMonitoringCondition()
        {
            string stored = null;
            UiThread.Run(() =>
            {
                var form = StartWithNewSheet();
                GalriVia.FTCircuit circ = form.ActiveSheet._f288_;
                var action = new GalriVia.FTComponent(GalriVia.FTObject.ObjectType.Component, null);
                action._f261a_.Parameter = new Dictionary<string, GalriVia.ComponentLibrary.ComponentClass.ParameterBase>
                {
                    { "monitoringCondition", new GalriVia.ComponentLibrary.ComponentClass._c199_("monitoringCondition", null, "") }
                };
                var dlg = new EvviVan.GrafcetPropActionDialog(circ, 0, form);
                Field<GrafcetUserControl.GrafcetActionControl>(dlg, "grafcetActionControl").ActionType = GrafcetUserControl.Actions.ON_EVENT;
                Field<TextBox>(dlg, "textBoxMonitoringCondition").Text = "B1";
                typeof(EvviVan.GrafcetPropActionDialog).GetMethod("ApplySettings", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dlg, new object[] { action });
                stored = action._f261a_.GetStringParameter("monitoringCondition");
                form.OpenDialogs.Remove(dlg);
                dlg.Dispose();
                Close(form);
            });
            Assert.Equal("B1", stored);
        }

        /// <summary>
        /// The property dialog of an undesignated part (its symbol list loses the sub-symbol
        /// entry) filled again after the part became a designated sub-symbol of another part: the
        /// sub-symbol entry comes back and is selected, and the fill runs to its end.
        /// </summary>
        [Fact]
        public void PropertyDialog_RefillsAPartThatBecameASubSymbol()
        {
            int selected = -1;
            bool filled = false;
            UiThread.Run(() =>
            {
                var form = StartWithNewSheet();
                GalriVia.FTCircuit circ = form.ActiveSheet._f288_;
                AddFourParts(circ);
                var parent = (GalriVia.FTComponent)circ.Components[circ.Components.Count - 2];
                var part = (GalriVia.FTComponent)circ.Components[circ.Components.Count - 1];
                parent.AutoDesignation._f2a67_ = true;
                part.AutoDesignation._f2a67_ = false;
                form._f4ed_(circ, part);
                var dlg = Application.OpenForms.OfType<EvviVan.ComponentPropertiesDialog>().Single();
                part.AutoDesignation._f2a67_ = true;
                part.AutoDesignation._f801_ = parent.ID;
                try { filled = dlg._f72_(); } catch { }
                selected = Field<ComboBox>(dlg, "_faa9_").SelectedIndex;
                dlg.Close();
                Close(form);
            });
            Assert.True(filled);
            Assert.Equal(2, selected);
        }

        /// <summary>
        /// The multi-object property dialog on two parts with different functions: OK leaves
        /// each part's function as it was.
        /// </summary>
        [Fact]
        public void FluidPropertyDialog_KeepsDifferentFunctionsOfTwoParts()
        {
            string[] functions = null;
            UiThread.Run(() =>
            {
                var form = StartWithNewSheet();
                GalriVia.FTCircuit circ = form.ActiveSheet._f288_;
                AddFourParts(circ);
                var a = (GalriVia.FTComponent)circ.Components[circ.Components.Count - 2];
                var b = (GalriVia.FTComponent)circ.Components[circ.Components.Count - 1];
                a.AutoDesignation._f2a64_ = b.AutoDesignation._f2a64_ = false;
                a.AutoDesignation._f667_ = "F1";
                b.AutoDesignation._f667_ = "F2";
                var dlg = new EvviVan.FluidPropertyDlg(form, circ, new GalriVia.FTObject[] { a, b });
                dlg.Show();
                typeof(EvviVan.FluidPropertyDlg).GetMethod("ButtonOK_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dlg, new object[] { dlg, System.EventArgs.Empty });
                functions = new[] { a.AutoDesignation._f667_, b.AutoDesignation._f667_ };
                dlg.Close();
                Close(form);
            });
            Assert.Equal(new[] { "F1", "F2" }, functions);
        }
    }
}
