using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace EvviVan.Tests
{
    /// <summary>The parts list, the renumbering choices and the property dialog, through the main window's own calls.</summary>
    public class PartsListAndDialogTests
    {
        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// A double-click on a drawn rectangle opens the property dialog (_c22_) with its two
        /// grids' columns (the constructor threw under Mono, and nothing opened).
        /// </summary>
        [Fact]
        public void PropertyDialog_OpensWithItsColumns()
        {
            int[] columns = null;
            UiThread.Run(() =>
            {
                var form = new EvviVan._c86_(new string[0]);
                form.Show();
                Application.DoEvents();
                Field<ToolStripMenuItem>(form, "MenuItemNewFile").PerformClick();
                GalriVia.FTCircuit circ = form._f11fc_._f288_;
                GalriVia.FTComponent rect = CircuitFileTests.DrawnCircuit(circ._f808_).Components[0];
                circ.Components.Add(rect);
                form._f4ed_(circ, rect);
                var dlg = Application.OpenForms.OfType<EvviVan._c22_>().SingleOrDefault();
                if (dlg != null)
                {
                    columns = new[] { Field<DataGridView>(dlg, "_f9eb_").ColumnCount, Field<DataGridView>(dlg, "_fa83_").ColumnCount };
                    dlg.Close();
                }
                circ._f215d_ = false;
                form.Close();
                Application.DoEvents();
            });
            Assert.NotNull(columns);
            Assert.True(columns[0] >= 3 && columns[1] == 6, string.Join(",", columns));
        }
    }
}
