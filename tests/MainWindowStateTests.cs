using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GalriVia;
using Xunit;

namespace EvviVan.Tests
{
    /// <summary>The main window's start and the state of its commands as the selection changes.</summary>
    public class MainWindowStateTests
    {
        static ToolStripItem Item(Form form, string name)
        {
            var found = new List<ToolStripItem>();
            foreach (ToolStrip strip in Strips(form))
                Find(strip.Items, name, found);
            return found.Single();
        }

        static IEnumerable<ToolStrip> Strips(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is ToolStrip strip) yield return strip;
                foreach (ToolStrip m in Strips(c)) yield return m;
            }
        }

        static void Find(ToolStripItemCollection items, string name, List<ToolStripItem> found)
        {
            foreach (ToolStripItem i in items)
            {
                if (i.Name == name) found.Add(i);
                if (i is ToolStripDropDownItem d) Find(d.DropDownItems, name, found);
            }
        }

        /// <summary>The main window with a sheet made by File > New file holding one drawn, unselected rectangle.</summary>
        static ApplicationWindow StartWithDrawnSheet()
        {
            var form = new ApplicationWindow(new string[0]);
            form.Show();
            Application.DoEvents();
            Item(form, "MenuItemNewFile").PerformClick();
            FTCircuit circ = form.ActiveSheet._f288_;
            circ.Components.Add(CircuitFileTests.DrawnCircuit(circ._f808_).Components[0]);
            form.CheckCurrentMenuCommands();
            return form;
        }

        /// <summary>Closes the main window unasked; the closed window stops being the reference device for later tests.</summary>
        static void Close(ApplicationWindow form)
        {
            form.ActiveSheet._f288_._f215d_ = false;
            form.Close();
            Application.DoEvents();
            SharedResources.reference_device = null;
        }

        /// <summary>
        /// Edit > Copy with nothing selected is greyed, as is its tool button, and clicking it does
        /// nothing (it ended the program). Mono's PerformClick of a greyed tool button still clicks
        /// it, so only the menu item is clicked.
        /// </summary>
        [Fact]
        public void Copy_WithNothingSelectedIsDisabledAndDoesNotFail()
        {
            bool menu = true, button = true;
            UiThread.Run(() =>
            {
                var form = StartWithDrawnSheet();
                menu = Item(form, "MenuItemCopy").Enabled;
                button = Item(form, "ToolStripButtonCopy").Enabled;
                Item(form, "MenuItemCopy").PerformClick();
                Close(form);
            });
            Assert.False(menu);
            Assert.False(button);
        }

        /// <summary>Cut, Copy, Delete and Properties follow the selection of the sheet.</summary>
        [Fact]
        public void EditCommands_FollowTheSelection()
        {
            string[] names = { "MenuItemCut", "ToolStripButtonCut", "MenuItemCopy", "ToolStripButtonCopy", "MenuItemDelete", "MenuItemProperties" };
            bool[] selected = null, cleared = null;
            UiThread.Run(() =>
            {
                var form = StartWithDrawnSheet();
                FTComponent comp = (FTComponent)form.ActiveSheet._f288_.Components[0];
                comp.GraphProps.state = FTComponent.ComponentGraphics.State.Selected;
                form.CheckCurrentMenuCommands();
                selected = names.Select(n => Item(form, n).Enabled).ToArray();
                comp.GraphProps.state = FTComponent.ComponentGraphics.State.Normal;
                form.CheckCurrentMenuCommands();
                cleared = names.Select(n => Item(form, n).Enabled).ToArray();
                Close(form);
            });
            Assert.All(selected, Assert.True);
            Assert.All(cleared, Assert.False);
        }

        /// <summary>
        /// The started main window is the reference device that texts are measured on (without it
        /// a pasted text measured 0x0 and the sheet stopped drawing).
        /// </summary>
        [Fact]
        public void Start_SetsTheReferenceDevice()
        {
            object device = null, form = null;
            UiThread.Run(() =>
            {
                SharedResources.reference_device = null;
                var f = StartWithDrawnSheet();
                device = SharedResources.reference_device;
                form = f;
                Close(f);
            });
            Assert.Same(form, device);
        }
    }
}
