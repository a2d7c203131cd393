using System;
using System.Drawing;
using System.Windows.Forms;
using GalriVia;

namespace EvviVan
{
    /// <summary>
    /// Point-style picker of the connector dialogs (_caa_, ConnectorDialog): one button showing
    /// the current style; a click opens the list of styles. _f1f42_ offers the circle as well.
    /// Undefined shows an empty button and is kept until the user picks a style.
    /// </summary>
    public class PointStylePicker : UserControl
    {
        private readonly Button button;
        private readonly ContextMenuStrip menu;
        private FTComponent.ComponentGraphics._f2730_ current = FTComponent.ComponentGraphics._f2730_.Undefined;
        private bool withCircle = true;

        public PointStylePicker()
        {
            button = new Button() { Dock = DockStyle.Fill, ImageAlign = ContentAlignment.MiddleCenter };
            menu = new ContextMenuStrip();
            button.Click += new EventHandler(button_Click);
            Controls.Add(button);
        }

        public FTComponent.ComponentGraphics._f2730_ style
        {
            get { return current; }
            set { current = value; button.Image = GetImage(value); }
        }

        public bool _f1f42_
        {
            get { return withCircle; }
            set { withCircle = value; }
        }

        private static Image GetImage(FTComponent.ComponentGraphics._f2730_ s)
        {
            switch (s)
            {
                case FTComponent.ComponentGraphics._f2730_.Normal: return Properties.Resources.tricon_norm;
                case FTComponent.ComponentGraphics._f2730_.Small: return Properties.Resources.tricon_small;
                case FTComponent.ComponentGraphics._f2730_.None: return Properties.Resources.tricon_none;
                case FTComponent.ComponentGraphics._f2730_.Circle: return Properties.Resources.tricon_circle;
            }
            return null;
        }

        private void button_Click(object sender, EventArgs e)
        {
            menu.Items.Clear();
            FTComponent.ComponentGraphics._f2730_[] styles = withCircle
                ? new FTComponent.ComponentGraphics._f2730_[] { FTComponent.ComponentGraphics._f2730_.Normal, FTComponent.ComponentGraphics._f2730_.Small, FTComponent.ComponentGraphics._f2730_.None, FTComponent.ComponentGraphics._f2730_.Circle }
                : new FTComponent.ComponentGraphics._f2730_[] { FTComponent.ComponentGraphics._f2730_.Normal, FTComponent.ComponentGraphics._f2730_.Small, FTComponent.ComponentGraphics._f2730_.None };
            foreach (FTComponent.ComponentGraphics._f2730_ s in styles)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(null, GetImage(s));
                item.Tag = s;
                item.Checked = s == current;
                item.Click += delegate(object o, EventArgs a) { style = (FTComponent.ComponentGraphics._f2730_)((ToolStripMenuItem)o).Tag; };
                menu.Items.Add(item);
            }
            menu.Show(button, new Point(0, button.Height));
        }
    }
}
