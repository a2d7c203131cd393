using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace EvviVan.Tests
{
    /// <summary>The parts-list refresh takes a sheet only when it can be edited (_f2fe_).</summary>
    public class PartsListRefreshTests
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

        /// <summary>
        /// A double-click on the sheet (press, double-click, release, in the order Mono raises
        /// them) leaves the sheet editable again, so the refresh does not wait for another click.
        /// </summary>
        [Fact]
        public void DoubleClick_ReleaseReturnsTheSheetToAnEditableMode()
        {
            bool editable = false;
            UiThread.Run(() =>
            {
                var form = new ApplicationWindow(new string[0]);
                form.Show();
                Application.DoEvents();
                NewFileItem(form.MainMenuStrip.Items).PerformClick();
                CircuitWindow view = form.ActiveSheet;
                var e = new MouseEventArgs(MouseButtons.Left, 2, 200, 200, 0);
                foreach (string handler in new[] { "GUI_Ereignis_DrawPanel_Maus_Down", "GUI_Ereignis_DrawPanel_Maus_DblClick", "GUI_Ereignis_DrawPanel_Maus_Up" })
                    typeof(CircuitWindow).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { view.DrawPanel, e });
                editable = view._f2fe_();
                view._f288_._f215d_ = false;
                form.Close();
                Application.DoEvents();
            });
            Assert.True(editable);
        }
    }
}
