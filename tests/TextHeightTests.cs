using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GalriVia;
using Xunit;

namespace EvviVan.Tests
{
    /// <summary>Text heights the drawing tools give their texts from the options' font sizes.</summary>
    public class TextHeightTests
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

        static void Click(CircuitWindow view, int x, int y)
        {
            var e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
            foreach (string handler in new[] { "GUI_Ereignis_DrawPanel_Maus_Down", "GUI_Ereignis_DrawPanel_Maus_Up" })
                typeof(CircuitWindow).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { view.DrawPanel, e });
        }

        /// <summary>
        /// Dimension horizontal, three presses on a new sheet: the value text has the dimension font
        /// size the options dialog shows by default (8, in the unit its spinners take, 4 to 48),
        /// not a size in millimetres; its box takes the width of the value (e.g. "50 mm"), so the
        /// text is not squeezed into the 10 by 10 box it starts with.
        /// </summary>
        [Fact]
        public void HorizontalDimension_ValueTextHasTheOptionsDialogsDefaultSize()
        {
            double[] heights = null;
            bool[] oneLineBox = null;
            UiThread.Run(() =>
            {
                var form = new ApplicationWindow(new string[0]);
                form.Show();
                Application.DoEvents();
                NewFileItem(form.MainMenuStrip.Items).PerformClick();
                ((ToolStripButton)typeof(ApplicationWindow).GetField("ToolStripButtonDimH", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).PerformClick();
                CircuitWindow view = form.ActiveSheet;
                Click(view, 100, 100);
                Click(view, 300, 100);
                Click(view, 300, 180);
                Application.DoEvents();
                heights = view._f288_.Components.Cast<FTComponent>().Select(c => c._f2651_("~DimensionValueString"))
                    .Where(t => t != null).Select(t => t.GraphProps.text_box.height).ToArray();
                oneLineBox = view._f288_.Components.Cast<FTComponent>().Select(c => c._f2651_("~DimensionValueString"))
                    .Where(t => t != null).Select(t => t.GraphProps.extent.Width > 2 * t.GraphProps.extent.Height).ToArray();
                view._f288_._f215d_ = false;
                form.Close();
                Application.DoEvents();
            });
            Assert.Equal(new[] { 8.0 }, heights);
            Assert.Equal(new[] { true }, oneLineBox);
        }
    }
}
