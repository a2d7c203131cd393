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
        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(o);
        }

        /// <summary>A list object as Draw places it on the sheet (a 20 by 20 box with its list settings).</summary>
        static FTComponent PlaceList(FTCircuit circ, FTComponent.ComponentGraphics.FTTextBox.TextType type)
        {
            var comp = new FTComponent(FTObject.ObjectType.Table, null);
            comp.GraphProps._f2745_("default");
            comp.GraphProps.text_box = new FTComponent.ComponentGraphics.FTTextBox(new string[] { "<...>" }, "Arial", 10,
                FontStyle.Regular, 0, Color.Black, FTComponent.ComponentGraphics._f2721_.Left, FTComponent.ComponentGraphics._f2722_.Top, type);
            comp.GraphProps.origin = new PointD(50, 50);
            comp.GraphProps.extent = new _s19_(20, 20);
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
                var form = new EvviVan._c86_(new string[0]);
                form.Show();
                Application.DoEvents();
                form.GetType().GetMethod("_f139e_", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
                FTCircuit circ = form._f11fc_._f288_;
                FTComponent comp = PlaceList(circ, FTComponent.ComponentGraphics.FTTextBox.TextType.CableMap);
                form._f4ed_(circ, comp);
                Application.DoEvents();
                _cda_ dlg = form._f10eb_.OfType<_cda_>().SingleOrDefault(f => f._f5d_ == comp.ID);
                listDialog = dlg != null;
                if (dlg != null)
                {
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
    }
}
