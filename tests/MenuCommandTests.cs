using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GalriVia;
using Xunit;

namespace EvviVan.Tests
{
    /// <summary>Main-window menu commands as a user clicks them, on the shared UI thread.</summary>
    public class MenuCommandTests
    {
        static void Click(EvviVan.ApplicationWindow form, string item)
        {
            ((ToolStripItem)typeof(EvviVan.ApplicationWindow).GetField(item, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).PerformClick();
            Application.DoEvents();
        }

        /// <summary>The main window as Main builds it, with one new sheet (File > New file).</summary>
        static EvviVan.ApplicationWindow StartWithSheet()
        {
            var form = new EvviVan.ApplicationWindow(new string[0]);
            form.Show();
            Application.DoEvents();
            Click(form, "MenuItemNewFile");
            return form;
        }

        static void Close(EvviVan.ApplicationWindow form)
        {
            if (form.ActiveSheet != null)
                form.ActiveSheet._f288_._f215d_ = false;
            form.Close();
            Application.DoEvents();
        }

        /// <summary>A part of the program's own connector symbols (_f2494_), centred on (x, y), on the sheet.</summary>
        static FTComponent Part(FTCircuit circ, FTConnector._f2b03_ type, double x, double y)
        {
            FTComponent c = FTCircuit._f2494_(0, type, FTObject.MediumType.Pneumatic, 1, false);
            c.GraphProps.origin = new PointD(x - c.GraphProps.extent.Width / 2, y - c.GraphProps.extent.Height / 2);
            circ.Components.Add(c);
            return c;
        }

        /// <summary>Edit > Mirror is one undo step: Undo puts the mirrored rectangle back as it was.</summary>
        [Fact]
        public void Mirror_IsOneUndoStep()
        {
            string step = null;
            double before = 0, mirrored = 0, undone = 0;
            UiThread.Run(() =>
            {
                var form = StartWithSheet();
                FTCircuit circ = form.ActiveSheet._f288_;
                FTComponent rect = (FTComponent)CircuitFileTests.DrawnCircuit(circ._f808_).Components[0];
                circ.Components.Add(rect);
                rect.GraphProps.state = FTComponent.ComponentGraphics.State.Selected;
                before = rect.GraphProps._f0_;
                Click(form, "MenuItemMirrorHorizontally");
                mirrored = ((FTComponent)circ.Components[0]).GraphProps._f0_;
                step = circ._f21f3_(0);
                Click(form, "MenuItemUndo");
                undone = ((FTComponent)form.ActiveSheet._f288_.Components[0]).GraphProps._f0_;
                Close(form);
            });
            Assert.Equal("~ActionMirrorObjects", step);
            Assert.NotEqual(before, mirrored, 6);
            Assert.Equal(before, undone, 6);
        }

        /// <summary>
        /// The Undo split button undoes from its button part (ButtonClick) only: the Click that its
        /// drop-down arrow raises too leaves the step for the list to show.
        /// </summary>
        [Fact]
        public void UndoSplitButton_ArrowDoesNotUndo()
        {
            int before = -1, afterArrow = -1, afterButton = -1;
            UiThread.Run(() =>
            {
                var form = StartWithSheet();
                FTCircuit circ = form.ActiveSheet._f288_;
                FTComponent rect = (FTComponent)CircuitFileTests.DrawnCircuit(circ._f808_).Components[0];
                circ.Components.Add(rect);
                rect.GraphProps.state = FTComponent.ComponentGraphics.State.Selected;
                Click(form, "MenuItemMirrorHorizontally");
                before = form.ActiveSheet._f288_._f213d_;
                Click(form, "ToolStripSplitButtonUndo");
                afterArrow = form.ActiveSheet._f288_._f213d_;
                ((ToolStripSplitButton)typeof(EvviVan.ApplicationWindow).GetField("ToolStripSplitButtonUndo", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).PerformButtonClick();
                afterButton = form.ActiveSheet._f288_._f213d_;
                Close(form);
            });
            Assert.Equal(before, afterArrow);
            Assert.Equal(before - 1, afterButton);
        }

        /// <summary>
        /// Draw > Connect automatically joins the selected part's connector to the one facing it
        /// below, in the directions the options allow, as one undo step.
        /// </summary>
        [Fact]
        public void ConnectAutomatically_JoinsFacingConnectorsInOneUndoStep()
        {
            string step = null;
            bool joined = false, undone = true;
            UiThread.Run(() =>
            {
                var form = StartWithSheet();
                form.SharedSettings._f1136_ = true; // pneumatic, vertical
                FTCircuit circ = form.ActiveSheet._f288_;
                FTComponent upper = Part(circ, FTConnector._f2b03_._e194_, 100, 50);
                Part(circ, FTConnector._f2b03_._e190_, 100, 100);
                upper.GraphProps.state = FTComponent.ComponentGraphics.State.Selected;
                Click(form, "MenuItemConnectAutomatically");
                joined = upper.Cast<FTConnector>().Single().connection != null;
                step = circ._f21f3_(0);
                Click(form, "MenuItemUndo");
                undone = form.ActiveSheet._f288_.Components.Cast<FTComponent>().SelectMany(c => c.Cast<FTConnector>()).Any(c => c.connection != null);
                Close(form);
            });
            Assert.True(joined);
            Assert.Equal("~ActionDrawConnectionLine", step);
            Assert.False(undone);
        }

        /// <summary>With nothing selected nothing is joined and no undo step is left behind.</summary>
        [Fact]
        public void ConnectAutomatically_WithoutSelectionRecordsNoStep()
        {
            string step = "?";
            UiThread.Run(() =>
            {
                var form = StartWithSheet();
                form.SharedSettings._f1136_ = true;
                FTCircuit circ = form.ActiveSheet._f288_;
                Part(circ, FTConnector._f2b03_._e194_, 100, 50);
                Part(circ, FTConnector._f2b03_._e190_, 100, 100);
                Click(form, "MenuItemConnectAutomatically");
                step = circ._f21f3_(0);
                Close(form);
            });
            Assert.Null(step);
        }

        /// <summary>Window > Close all closes every sheet; unchanged ones without asking.</summary>
        [Fact]
        public void CloseAll_ClosesEverySheet()
        {
            int open = -1;
            UiThread.Run(() =>
            {
                var form = StartWithSheet();
                Click(form, "MenuItemNewFile");
                foreach (EvviVan.CircuitWindow sheet in form.Sheets)
                    sheet._f288_._f215d_ = false;
                Click(form, "MenuItemCloseAll");
                open = form.Sheets.Count;
                Close(form);
            });
            Assert.Equal(0, open);
        }
    }
}
