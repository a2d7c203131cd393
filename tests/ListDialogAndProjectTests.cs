/*
 * Drives the main window through its menus and the _f4ed_ call behind a double-click, inside
 * UiThread.Run. The tests check that list and table objects open exactly one dialog of the right
 * kind and that Apply writes its values back into the object. Private menu items and dialog text
 * boxes are reached by name through Field. The last test answers the modal New Project dialog from
 * a timer and checks where the project file lands. Each test keeps its results in locals and
 * asserts only after the form is closed.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GalriVia;
using Xunit;

namespace EvviVan.Tests
{
    public class ListDialogAndProjectTests
    {
        /// <summary>
        /// Reads an instance field of any visibility by name; for a name that does not exist,
        /// GetField returns null and the call ends in a NullReferenceException.
        /// </summary>
        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(o);
        }

        /// <summary>A list object as Draw places it on the sheet (a 20 by 20 box with its list settings).</summary>
        static FTComponent PlaceList(FTCircuit circ, FTComponent.ComponentGraphics.FTTextBox.TextType type)
        {
            // The object is added straight to the sheet's Components with the placeholder line
            // "<...>"; only the TextType differs between the lists the tests place.
            var comp = new FTComponent(FTObject.ObjectType.Table, null);
            comp.GraphProps.AddLayer("default");
            comp.GraphProps.text_box = new FTComponent.ComponentGraphics.FTTextBox(new string[] { "<...>" }, "Arial", 10,
                FontStyle.Regular, 0, Color.Black, FTComponent.ComponentGraphics.HorizontalAlign.Left, FTComponent.ComponentGraphics.VerticalAlign.Top, type);
            comp.GraphProps.origin = new PointD(50, 50);
            comp.GraphProps.extent = new SizeD(20, 20);
            circ.Components.Add(comp);
            return comp;
        }

        /// <summary>
        /// Double-click on a cable map opens the list dialog of that object (not the parts-list
        /// settings); its Apply writes the scale into the object.
        /// </summary>
        [Fact]
        public void CableMap_DoubleClickOpensItsListDialogAndApplyChangesTheObject()
        {
            double scale = 0;
            bool listDialog = false;
            UiThread.Run(() =>
            {
                var form = new EvviVan.ApplicationWindow(new string[0]);
                form.Show();
                Application.DoEvents();
                // New File gives a fresh sheet, and the list is placed in the circuit that the
                // sheet's _f288_ returns.
                Field<ToolStripMenuItem>(form, "MenuItemNewFile").PerformClick();
                FTCircuit circ = form.ActiveSheet._f288_;
                FTComponent comp = PlaceList(circ, FTComponent.ComponentGraphics.FTTextBox.TextType.CableMap);
                form._f4ed_(circ, comp);
                Application.DoEvents();
                // With SingleOrDefault, a missing dialog reaches the assert as false instead of
                // throwing, while two matching dialogs would throw; a dialog matches when _f5d_
                // equals the object's ID.
                TablePropertiesDialog dlg = form.OpenDialogs.OfType<TablePropertiesDialog>().SingleOrDefault(f => f._f5d_ == comp.ID);
                listDialog = dlg != null;
                if (dlg != null)
                {
                    // Scale 2 is typed into the X box and must reach GraphProps._f0_ through
                    // Apply.
                    Field<TextBox>(dlg, "textBoxScaleX").Text = "2";
                    dlg.ButtonApply.PerformClick();
                    scale = comp.GraphProps._f0_;
                    dlg.Close();
                }
                circ._f215d_ = false;
                form.Close();
                Application.DoEvents();
            });
            Assert.True(listDialog);
            Assert.Equal(2.0, scale);
        }
        /// <summary>
        /// Double-click on a switching elements table opens its table dialog (a second double-click
        /// brings that dialog forward instead of opening another); its Apply writes the scale.
        /// </summary>
        [Fact]
        public void SwitchingTable_DoubleClickOpensOneTableDialogThatChangesTheTable()
        {
            int dialogs = -1;
            double scale = 0;
            UiThread.Run(() =>
            {
                var form = new EvviVan.ApplicationWindow(new string[0]);
                form.Show();
                Application.DoEvents();
                Field<ToolStripMenuItem>(form, "MenuItemNewFile").PerformClick();
                FTCircuit circ = form.ActiveSheet._f288_;
                FTComponent comp = PlaceList(circ, FTComponent.ComponentGraphics.FTTextBox.TextType.SwitchingElementsTable);
                form._f4ed_(circ, comp);
                // _f4ed_ is called twice on purpose; the count below must still be one.
                form._f4ed_(circ, comp);
                Application.DoEvents();
                var open = form.OpenDialogs.OfType<SwitchingElementsTableProps>().Where(f => f.target_id == comp.ID).ToList();
                dialogs = open.Count;
                // open[0] needs at least one dialog to have opened.
                Field<TextBox>(open[0], "textScaleX").Text = "2";
                open[0].ButtonApply.PerformClick();
                scale = comp.GraphProps._f0_;
                // Every matching dialog is closed before the form, including any extra one.
                open.ForEach(f => f.Close());
                circ._f215d_ = false;
                form.Close();
                Application.DoEvents();
            });
            Assert.Equal(1, dialogs);
            Assert.Equal(2.0, scale);
        }

        /// <summary>
        /// A cable map whose stored cable is not on the sheet and whose repeat-header flag is set:
        /// Apply in its list dialog keeps both (the name was blanked and the flag cleared).
        /// </summary>
        [Fact]
        public void CableMap_ApplyKeepsTheStoredCableNameAndRepeatHeader()
        {
            string name = null;
            bool repeat = false;
            UiThread.Run(() =>
            {
                var form = new EvviVan.ApplicationWindow(new string[0]);
                form.Show();
                Application.DoEvents();
                Field<ToolStripMenuItem>(form, "MenuItemNewFile").PerformClick();
                FTCircuit circ = form.ActiveSheet._f288_;
                FTComponent comp = PlaceList(circ, FTComponent.ComponentGraphics.FTTextBox.TextType.CableMap);
                // W9 is not on the sheet, so Apply must keep both this name and the repeat flag
                // exactly as stored.
                comp.GraphProps.text_box.CableMap._f2099_ = "W9";
                comp.GraphProps.text_box.CableMap._f1b16_ = true;
                form._f4ed_(circ, comp);
                Application.DoEvents();
                TablePropertiesDialog dlg = form.OpenDialogs.OfType<TablePropertiesDialog>().Single(f => f._f5d_ == comp.ID);
                // Apply is pressed with no edits, so any change to the two values comes from the
                // dialog itself.
                dlg.ButtonApply.PerformClick();
                name = comp.GraphProps.text_box.CableMap._f2099_;
                repeat = comp.GraphProps.text_box.CableMap._f1b16_;
                dlg.Close();
                circ._f215d_ = false;
                form.Close();
                Application.DoEvents();
            });
            Assert.Equal("W9", name);
            Assert.True(repeat);
        }

        /// <summary>
        /// Walks the control tree depth first, yielding each control before its children, so
        /// controls nested in panels are found too.
        /// </summary>
        static System.Collections.Generic.IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in AllControls(c))
                    yield return d;
            }
        }

        /// <summary>
        /// File > New > Project named in a folder that already holds files: the project goes into a
        /// new folder named after it, and is open.
        /// </summary>
        [Fact]
        public void NewProject_InAFolderWithFilesGetsItsOwnFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "other.txt"), "x");
            string opened = null;
            UiThread.Run(() =>
            {
                var form = new EvviVan.ApplicationWindow(new string[0]);
                form.Show();
                Application.DoEvents();
                // PerformClick below shows the New Project dialog modally and does not return
                // until the dialog closes; this Windows Forms timer ticks inside that dialog's
                // message loop and fills the dialog in.
                var t = new Timer { Interval = 300 };
                t.Tick += (s, e) =>
                {
                    Form dlg = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == SharedResources.TransProg("~TitleNewProject"));
                    // Until the dialog titled with the translated New Project text is open, each
                    // tick just returns and the timer tries again 300 ms later.
                    if (dlg == null) return;
                    t.Stop();
                    // The combo box still showing the default noname.prj is the file name box; the
                    // full path puts the project in dir.
                    AllControls(dlg).OfType<ComboBox>().First(c => c.Text == "noname.prj").Text = Path.Combine(dir, "plant.prj");
                    AllControls(dlg).OfType<Button>().First(b => b.Text == "Save").PerformClick();
                };
                t.Start();
                Field<ToolStripMenuItem>(form, "MenuItemProjectNew").PerformClick();
                // Stopped again in case the dialog never appeared and the tick never reached its
                // own Stop.
                t.Stop();
                // Exactly one open project is expected; otherwise null makes the path assert fail.
                opened = form.Projects.Count == 1 ? form.Projects[0].file_name : null;
                form.Close();
                Application.DoEvents();
            });
            // dir already holds other.txt, so the project goes into a new plant folder under it,
            // named after the file.
            Assert.Equal(Path.Combine(dir, "plant", "plant.prj"), opened);
            Assert.True(File.Exists(opened));
        }
    }
}
