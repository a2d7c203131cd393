/*
 * Lets the user pick a connector point style from a drop-down menu of images. The style property
 * is the single store: setting it, in code or from a menu item, also swaps the button image. The
 * menu is rebuilt on every click from the current circle option, with the current style checked.
 */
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
        /// <summary>
        /// Starts as Undefined, which GetImage maps to no image, so the button is blank until a
        /// style is set.
        /// </summary>
        private FTComponent.ComponentGraphics.ConnectorStyle current = FTComponent.ComponentGraphics.ConnectorStyle.Undefined;
        private bool withCircle = true;

        public PointStylePicker()
        {
            button = new Button() { Dock = DockStyle.Fill, ImageAlign = ContentAlignment.MiddleCenter };
            menu = new ContextMenuStrip();
            button.Click += new EventHandler(button_Click);
            Controls.Add(button);
        }

        public FTComponent.ComponentGraphics.ConnectorStyle style
        {
            get { return current; }
            set { current = value; button.Image = GetImage(value); }
        }

        public bool _f1f42_
        {
            get { return withCircle; }
            // Only the next menu is affected. A current Circle style is kept even if the circle is
            // turned off here.
            set { withCircle = value; }
        }

        private static Image GetImage(FTComponent.ComponentGraphics.ConnectorStyle s)
        {
            switch (s)
            {
                case FTComponent.ComponentGraphics.ConnectorStyle.Normal: return Properties.Resources.tricon_norm;
                case FTComponent.ComponentGraphics.ConnectorStyle.Small: return Properties.Resources.tricon_small;
                case FTComponent.ComponentGraphics.ConnectorStyle.None: return Properties.Resources.tricon_none;
                case FTComponent.ComponentGraphics.ConnectorStyle.Circle: return Properties.Resources.tricon_circle;
            }
            // Undefined and any other unlisted style give no image.
            return null;
        }

        private void button_Click(object sender, EventArgs e)
        {
            // Clearing first keeps items from an earlier click from piling up.
            menu.Items.Clear();
            FTComponent.ComponentGraphics.ConnectorStyle[] styles = withCircle
                ? new FTComponent.ComponentGraphics.ConnectorStyle[] { FTComponent.ComponentGraphics.ConnectorStyle.Normal, FTComponent.ComponentGraphics.ConnectorStyle.Small, FTComponent.ComponentGraphics.ConnectorStyle.None, FTComponent.ComponentGraphics.ConnectorStyle.Circle }
                : new FTComponent.ComponentGraphics.ConnectorStyle[] { FTComponent.ComponentGraphics.ConnectorStyle.Normal, FTComponent.ComponentGraphics.ConnectorStyle.Small, FTComponent.ComponentGraphics.ConnectorStyle.None };
            foreach (FTComponent.ComponentGraphics.ConnectorStyle s in styles)
            {
                // The items show only the style image, without text.
                ToolStripMenuItem item = new ToolStripMenuItem(null, GetImage(s));
                item.Tag = s;
                item.Checked = s == current;
                // Each item carries its own style in Tag. The handler reads the style back from
                // the clicked item and assigns it through the property, which also updates the
                // button image.
                item.Click += delegate(object o, EventArgs a) { style = (FTComponent.ComponentGraphics.ConnectorStyle)((ToolStripMenuItem)o).Tag; };
                menu.Items.Add(item);
            }
            // The menu opens directly below the button, aligned with its left edge.
            menu.Show(button, new Point(0, button.Height));
        }
    }
}
