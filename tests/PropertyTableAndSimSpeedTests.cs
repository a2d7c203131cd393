using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FS5PropertyControlManual;
using Xunit;

namespace EvviVan.Tests
{
    /// <summary>
    /// The property table's cells (value lists, shading of spanning cells) and the simulation speed box.
    /// </summary>
    public class PropertyTableAndSimSpeedTests
    {
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        static readonly Assembly Asm = typeof(PropertyTable).Assembly;

        static object New(string type, params object[] args)
        {
            return Activator.CreateInstance(Asm.GetType("FS5PropertyControlManual." + type), All, null, args, null);
        }

        static void Set(object o, string name, object value)
        {
            PropertyInfo p = o.GetType().GetProperty(name, All);
            if (p != null) p.SetValue(o, value);
            else o.GetType().GetField(name, All).SetValue(o, value);
        }

        static object Get(object o, string name)
        {
            PropertyInfo p = o.GetType().GetProperty(name, All);
            return p != null ? p.GetValue(o) : o.GetType().GetField(name, All).GetValue(o);
        }

        /// <summary>
        /// A new values (or names) list for a combo box or radio cell whose list was already read
        /// rebuilds its control; before, the comparison read the getter, which refreshed the
        /// snapshot first, so the old options stayed.
        /// </summary>
        [Fact]
        public void NewValueLists_RebuildComboAndRadioCells()
        {
            object[] combo = null; string[] radio = null;
            UiThread.Run(() =>
            {
                var owner = new PropertyTable();
                object table = Get(owner, "table");
                object comboCell = New("PropertyCell", 0, 0, table);
                Set(comboCell, "Values", new List<string> { "a", "b" });
                Set(comboCell, "Type", CellType.ComboBoxCell);
                Set(comboCell, "Values", new List<string> { "c", "d", "e" });
                combo = ((ComboBox)Get(comboCell, "Control")).Items.Cast<object>().ToArray();

                object radioCell = New("PropertyCell", 1, 0, table);
                Set(radioCell, "Values", new List<string> { "a", "b" });
                Set(radioCell, "Type", CellType.RadioButtonCell);
                Set(radioCell, "ValueNames", new List<string> { "Alpha", "Beta" });
                radio = ((Control)Get(radioCell, "Control")).Controls.Cast<Control>().Select(c => c.Text).ToArray();
                owner.Dispose();
            });
            Assert.Equal(new object[] { "c", "d", "e" }, combo);
            Assert.Equal(new[] { "Alpha", "Beta" }, radio);
        }

        /// <summary>
        /// In a panel (and a group box) around one row, a disabled value cell spanning a narrow and a wide column
        /// is followed by an enabled value cell, whose white fill starts right after the span; before, the
        /// offset was stepped back by the first column's width, so the fill landed one width difference
        /// too far right.
        /// </summary>
        [Fact]
        public void CellAfterADisabledSpan_IsFilledAtItsColumn()
        {
            var found = new List<int>();
            UiThread.Run(() =>
            {
                var owner = new PropertyTable();
                object table = Get(owner, "table");
                int[] widths = { 10, 10, 30, 20, 10 }, heights = { 10, 20, 10 };
                Type cellType = Asm.GetType("FS5PropertyControlManual.PropertyCell");
                Array cells = Array.CreateInstance(cellType, 3, 5);
                Set(table, "cells", cells);
                Set(table, "RowCount", 3);
                Set(table, "ColumnCount", 5);
                var rows = (System.Collections.IList)Get(table, "Rows");
                var columns = (System.Collections.IList)Get(table, "Columns");
                for (int r = 0; r < 3; r++) { object row = New("PropertyRow", r); Set(row, "RowHeight", heights[r]); rows.Add(row); }
                for (int c = 0; c < 5; c++) { object col = New("PropertyColumn", c); Set(col, "ColumnWidth", widths[c]); columns.Add(col); }
                for (int r = 0; r < 3; r++)
                    for (int c = 0; c < 5; c++)
                        cells.SetValue(New("PropertyCell", r, c, table), r, c);
                object outer = cells.GetValue(0, 0), span = cells.GetValue(1, 1), after = cells.GetValue(1, 3);
                Set(outer, "RowSpan", 3);
                Set(outer, "ColumnSpan", 5);
                Set(span, "Role", ColumnType.ValueCell);
                Set(span, "ColumnSpan", 2);
                Set(span, "enabled", false);
                Set(after, "Role", ColumnType.ValueCell);
                foreach (string box in new[] { "CellPanel", "CellGroupBox" })
                {
                    var control = (Control)New(box, outer);
                    using (var bmp = new Bitmap(120, 40))
                    {
                        using (Graphics g = Graphics.FromImage(bmp))
                        {
                            g.Clear(Color.Red);
                            control.GetType().GetMethod("OnPaint", All).Invoke(control, new object[] { new PaintEventArgs(g, new Rectangle(0, 0, 120, 40)) });
                        }
                        // The enabled cell's column runs from 50 to 70 (less the left padding).
                        found.Add(bmp.GetPixel(60, 20).ToArgb());
                    }
                    control.Dispose();
                }
                owner.Dispose();
            });
            Assert.Equal(new[] { SystemColors.Window.ToArgb(), SystemColors.Window.ToArgb() }, found);
        }

        /// <summary>
        /// The simulation speed reads as 1 (unscaled) before any entry is chosen and for the blank last
        /// entry, instead of throwing a FormatException; a listed speed still reads as its number.
        /// </summary>
        [Fact]
        public void SimSpeed_BlankReadsAsUnscaled()
        {
            var speeds = new List<double>();
            UiThread.Run(() =>
            {
                var panel = new FluidDrawP5Demo.ComponentObject();
                var box = (ComboBox)typeof(FluidDrawP5Demo.ComponentObject).GetField("comboBoxSimSpeed", All).GetValue(panel);
                speeds.Add(panel.Scale);
                box.SelectedIndex = box.Items.Count - 1;
                speeds.Add(panel.Scale);
                box.SelectedIndex = 1;
                speeds.Add(panel.Scale);
                panel.Dispose();
            });
            Assert.Equal(new[] { 1.0, 1.0, 0.25 }, speeds);
        }

        /// <summary>
        /// A radio cell whose values have no matching names selects the button captioned with a
        /// newly set value instead of throwing on the button's empty Tag.
        /// </summary>
        [Fact]
        public void RadioCellWithoutNames_ValueSelectsItsButton()
        {
            bool[] checkedStates = null;
            UiThread.Run(() =>
            {
                var owner = new PropertyTable();
                object cell = New("PropertyCell", 0, 0, Get(owner, "table"));
                Set(cell, "Values", new List<string> { "a", "b" });
                Set(cell, "Type", CellType.RadioButtonCell);
                Set(cell, "Value", "b");
                checkedStates = ((Control)Get(cell, "Control")).Controls.Cast<RadioButton>().Select(r => r.Checked).ToArray();
                owner.Dispose();
            });
            Assert.Equal(new[] { false, true }, checkedStates);
        }
    }
}
