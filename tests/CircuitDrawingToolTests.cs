using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GalriVia;
using Xunit;

namespace EvviVan.Tests
{
    /// <summary>The circuit window's drawing tools, driven through its own mouse handlers.</summary>
    public class CircuitDrawingToolTests
    {
        static ToolStripMenuItem NewFileItem(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                if (item.Name == "MenuItemNewFile")
                    return (ToolStripMenuItem)item;
                ToolStripMenuItem sub = item is ToolStripDropDownItem ? NewFileItem(((ToolStripDropDownItem)item).DropDownItems) : null;
                if (sub != null)
                    return sub;
            }
            return null;
        }

        /// <summary>A press and release at x, y (panel pixels) through the handlers the designer wires to the drawing panel.</summary>
        internal static void Click(CircuitWindow view, int x, int y)
        {
            var e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
            foreach (string handler in new[] { "GUI_Ereignis_DrawPanel_Maus_Down", "GUI_Ereignis_DrawPanel_Maus_Up" })
                typeof(CircuitWindow).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { view.DrawPanel, e });
        }

        /// <summary>
        /// Draw conduction line on a new sheet: press, press draws the line between a start and
        /// an end potential; a second line started elsewhere and ended on that end potential
        /// connects to it instead of making another one.
        /// </summary>
        [Fact]
        public void ConductionLine_TwoPressesDrawAConnectedLineThatJoinsConnectorsItMeets()
        {
            int potentials = -1, lines = -1;
            bool firstJoined = false, secondJoined = false;
            UiThread.Run(() =>
            {
                var form = new ApplicationWindow(new string[0]);
                form.Show();
                Application.DoEvents();
                NewFileItem(form.MainMenuStrip.Items).PerformClick();
                CircuitWindow view = form.ActiveSheet;
                view._f49b_(FTObject.MediumType.Pneumatic, true);
                Click(view, 100, 100);
                Click(view, 300, 100);
                Click(view, 300, 250);
                Click(view, 300, 100);
                Application.DoEvents();
                FTCircuit circ = view._f288_;
                double z = view._f28d_();
                var pots = circ.Components.Cast<FTComponent>().Where(c => c.objectType == FTObject.ObjectType._e133_).ToList();
                potentials = pots.Count;
                lines = pots.SelectMany(p => p.Cast<FTConnector>()).Count(c => c.line != null);
                FTComponent end = pots.Single(p => System.Math.Abs(p.GraphProps.center.X - 300 / z) < 10 && System.Math.Abs(p.GraphProps.center.Y - 100 / z) < 10);
                firstJoined = end.Cast<FTConnector>().Any(c => c.connection != null && c.connection.component.GraphProps.center.X < 200 / z);
                secondJoined = end.Cast<FTConnector>().Any(c => c.connection != null && c.connection.component.GraphProps.center.Y > 200 / z);
                view._f288_._f215d_ = false;
                form.Close();
                Application.DoEvents();
            });
            Assert.Equal(3, potentials);
            Assert.Equal(2, lines);
            Assert.True(firstJoined);
            Assert.True(secondJoined);
        }

        /// <summary>
        /// Draw rectangle pressed at one corner and moved with the button held: the paint shows the
        /// outline from the corner to the point that follows the pointer before the release.
        /// </summary>
        [Fact]
        public void DrawRectangle_HeldAndMoved_PaintsItsOutlineBeforeTheRelease()
        {
            int black = 0;
            UiThread.Run(() =>
            {
                var form = new ApplicationWindow(new string[0]);
                form.Show();
                Application.DoEvents();
                NewFileItem(form.MainMenuStrip.Items).PerformClick();
                CircuitWindow view = form.ActiveSheet;
                view._f49f_();
                var flags = BindingFlags.NonPublic | BindingFlags.Instance;
                typeof(CircuitWindow).GetMethod("GUI_Ereignis_DrawPanel_Maus_Down", flags).Invoke(view, new object[] { view.DrawPanel, new MouseEventArgs(MouseButtons.Left, 1, 100, 100, 0) });
                typeof(CircuitWindow).GetMethod("GUI_Ereignis_DrawPanel_Maus_Move", flags).Invoke(view, new object[] { view.DrawPanel, new MouseEventArgs(MouseButtons.Left, 0, 300, 200, 0) });
                using (var sheet = new System.Drawing.Bitmap(view.DrawPanel.Width, view.DrawPanel.Height))
                {
                    using (var g = System.Drawing.Graphics.FromImage(sheet))
                        typeof(CircuitWindow).GetMethod("_f36a_", flags).Invoke(view, new object[] { view.DrawPanel, new PaintEventArgs(g, view.DrawPanel.ClientRectangle) });
                    for (int y = 90; y <= 110; y++)
                        if (sheet.GetPixel(200, y).ToArgb() == System.Drawing.Color.Black.ToArgb())
                            black++;
                }
                view._f288_._f215d_ = false;
                form.Close();
                Application.DoEvents();
            });
            Assert.NotEqual(0, black);
        }
    }
}
