/*
 * Runs the drawing window's toolbar drop-downs for line style, colour, line-start cap and line-end
 * cap. Each drop-down has paint handlers that draw previews on the button and its menu entries.
 * Each also has a click handler that stores the chosen value in SharedSettings and raises the
 * shared _f15aa_ flag. Style, colour and end cap also have an apply handler: once the flag is up,
 * it reads the common value of the current selection through a helper, asks the user if the value
 * differs, and writes it to the same components and lines the helper returned. The helpers report
 * a "no value" marker when the selection is empty or mixed. Edits run between Lock and Unlock of
 * ActiveSheet._f288_, framed by an undo snapshot and an undo step.
 */
namespace EvviVan
{
    using GalriVia;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class ApplicationWindow : Form
    {
        /// <summary>
        /// Returns the style shared by the selected components of the four outline types and by all
        /// selected lines, or STY_NO_VALUE when none carries a style or two differ. Both out lists
        /// are filled so the caller writes to exactly the objects compared. Components of other
        /// types come back in sel_comps but are never compared. Example: two outline components
        /// styled STY_DASH plus a line styled STY_DOT give STY_NO_VALUE, and the same two
        /// components alone give STY_DASH.
        /// </summary>
        private LineStyle _f15b3_(out GalriVia.FTCircuit.ComponentList<GalriVia.FTComponent> sel_comps, out List<GalriVia.FTLine> sel_lines)
        {
            LineStyle result = LineStyle.STY_NO_VALUE;
            try
            {
                result = LineStyle.STY_NO_VALUE;
                sel_lines = new List<GalriVia.FTLine>();
                sel_comps = ActiveSheet._f288_.SelectedCircuitComponents(-1);
                if (sel_comps.Count > 0)
                {
                    foreach (GalriVia.FTComponent elem in sel_comps)
                    {
                        // The same four type checks appear in the apply handlers, so reading and
                        // writing cover the same components.
                        if (elem.objectType == GalriVia.FTObject.ObjectType._e138_
                                || elem.objectType == GalriVia.FTObject.ObjectType._e135_
                                || elem.objectType == GalriVia.FTObject.ObjectType._e137_
                                || elem.objectType == GalriVia.FTObject.ObjectType._e136_
                                )
                        {
                            // The style lives on the first primitive of layer 0. A component
                            // lacking a layer or primitive throws here, and the catch then reports
                            // an empty selection.
                            GalriVia.FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] l = elem.GraphProps.Layers[0].Primitives;
                            // STY_NO_VALUE doubles as the "not yet set" marker, so the first
                            // compared object fixes the expected style and each later one must
                            // equal it.
                            if (result == LineStyle.STY_NO_VALUE) result = l[0].style;
                            else if (result != l[0].style)
                            {
                                // On the first mismatch, return at once, after the selected lines
                                // are collected so that the caller also applies the change to them.
                                sel_lines = ActiveSheet._f288_._f24af_(-1);
                                return LineStyle.STY_NO_VALUE;
                            }
                        }
                    }
                }

                // Reached when all compared components agree or none qualified, so lines continue
                // the same comparison against the style the components set.
                sel_lines = ActiveSheet._f288_._f24af_(-1);
                if (sel_lines.Count > 0)
                {
                    foreach (GalriVia.FTLine elem in sel_lines)
                    {
                        if (result == LineStyle.STY_NO_VALUE) result = elem.GraphProps.style;
                        else if (result != elem.GraphProps.style)
                        {
                            return LineStyle.STY_NO_VALUE;
                        }
                    }
                }
                // An empty selection ends here with STY_NO_VALUE; the apply handler then skips,
                // because both lists are empty.
                return result;
            }
            catch { }
            // Any exception in the try lands here, including one from a null ActiveSheet. The out
            // lists become empty, so callers see no selection and change nothing.
            sel_comps = new GalriVia.FTCircuit.ComponentList<GalriVia.FTComponent>();
            sel_lines = new List<GalriVia.FTLine>();
            return LineStyle.STY_NO_VALUE;
        }
        /// <summary>
        /// Paints the line-style button as one horizontal stroke through the middle of the content
        /// area, drawn in SharedSettings.DefaultLineStyle.
        /// </summary>
        private void _f15b4_(object sender, PaintEventArgs e)
        {
            int x0 = 4, y0 = ((ToolStripDropDownButton)sender).Height / 2,
                x1 = ((ToolStripDropDownButton)sender).Width - 16, y1 = ((ToolStripDropDownButton)sender).Height / 2;
            // The initial x0 and x1 are overwritten here. The stroke runs from 2 px inside the
            // content rectangle's left edge to 4 px inside its right edge, e.g. ContentRectangle
            // X=3, Width=40 gives x0=5 and x1=39.
            x0 = ((ToolStripDropDownButton)sender).ContentRectangle.X + 2;
            x1 = ((ToolStripDropDownButton)sender).ContentRectangle.Width + ((ToolStripDropDownButton)sender).ContentRectangle.X - 4;
            Color color = Color.FromKnownColor(KnownColor.MenuText);
            Pen pen = SharedResources.GetPen(1, color, SharedResources.dpi_scale, SharedSettings.DefaultLineStyle);
            e.Graphics.DrawLine(pen, x0, y0, x1, y1);
        }
        /// <summary>
        /// Paints each line-style menu entry with a sample stroke in its own style.
        /// </summary>
        private void _f15b5_(object sender, PaintEventArgs e)
        {
            try
            {
                if (sender is ToolStripMenuItem)
                {
                    ToolStripMenuItem item = (ToolStripMenuItem)sender;
                    int y0 = item.Height, x1 = item.Width;
                    // The three compared entries map to dash, dot and dash-dot; any other entry,
                    // including the plain one, keeps STY_STDLINE.
                    LineStyle style = LineStyle.STY_STDLINE;
                    if (sender == _f1736_) style = LineStyle.STY_DASH;
                    if (sender == _f1737_) style = LineStyle.STY_DOT;
                    if (sender == _f1738_) style = LineStyle.STY_DASHDOT;
                    // Highlighted entries use HighlightText so the sample stays visible on the
                    // highlight background.
                    Color color = Color.FromKnownColor((item.Selected == true) ? KnownColor.HighlightText : KnownColor.MenuText);
                    Pen pen = SharedResources.GetPen(1, color, SharedResources.dpi_scale, style);
                    // Both ends are inset by 4 logical pixels times dpi_scale. With dpi_scale 1.25
                    // and a 100 px wide item, the stroke runs from x=5 to x=95 at half the item
                    // height.
                    e.Graphics.DrawLine(pen, (int)(4 * SharedResources.dpi_scale), (int)(y0 / 2),
                            (int)(x1 - (int)(4 * SharedResources.dpi_scale)), (int)(y0 / 2));
                }
            }
            catch { }
        }
        /// <summary>
        /// Only records the chosen style as the default and raises _f15aa_; the sheet is untouched
        /// until the apply handler runs.
        /// </summary>
        private void _f15b6_(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // An item not matched below leaves STY_STDLINE, the same value the first entry
                // maps to.
                LineStyle newValue = LineStyle.STY_STDLINE;
                if (e.ClickedItem == _f1735_) newValue = LineStyle.STY_STDLINE;
                if (e.ClickedItem == _f1736_) newValue = LineStyle.STY_DASH;
                if (e.ClickedItem == _f1737_) newValue = LineStyle.STY_DOT;
                if (e.ClickedItem == _f1738_) newValue = LineStyle.STY_DASHDOT;
                SharedSettings.DefaultLineStyle = newValue;
                _f15aa_ = true;
            }
            catch { }
        }
        /// <summary>
        /// Pushes SharedSettings.DefaultLineStyle to the selection, but only once after a click has
        /// raised _f15aa_.
        /// </summary>
        private void _f15b7_(object sender, EventArgs e)
        {
            // The flag is cleared before the sheet checks, so an early return still consumes it.
            // It is shared by every click handler in this file, so this handler also consumes a
            // flag raised by another drop-down's click while applying only the line style.
            if (!_f15aa_) return;
            _f15aa_ = false;
            // Returning here leaves the sheet untouched with the flag already cleared, so a later
            // call does nothing until another click.
            if (ActiveSheet == null || ActiveSheet._f288_ == null) return;
            GalriVia.LineStyle newValue = SharedSettings.DefaultLineStyle;
            // Lock pairs with the Unlock after the catch. The try has no return and the empty
            // catch swallows any exception, so Unlock is reached on every path that locked.
            ActiveSheet._f288_.Lock();
            try
            {
                GalriVia.FTCircuit.ComponentList<GalriVia.FTComponent> sel_comps;
                List<GalriVia.FTLine> sel_lines;
                // The out lists are the objects _f15b3_ compared, so the loops below edit exactly
                // the selection that produced oldValue.
                LineStyle oldValue = _f15b3_(out sel_comps, out sel_lines);
                // Nothing happens without a selection or when the selection already shares the new
                // style. A mixed selection reports STY_NO_VALUE, so it prompts unless the default
                // itself holds that value.
                if (sel_comps.Count + sel_lines.Count > 0)
                    if (newValue != oldValue)
                    {
                        // Only Yes writes the change. No and Cancel leave the selection as is,
                        // while the default chosen by the click stays in SharedSettings.
                        DialogResult Result = MessageBox.Show(SharedResources.TransProg("~QuestionAssignPropertiesToSelectedObjects"), _f10a6_,
                            MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        if (Result == DialogResult.Yes)
                        {
                            // TakeUndoSnapshot runs before any property changes and AddUndoStep
                            // after all of them; new edits must stay between the two calls.
                            ActiveSheet._f288_.TakeUndoSnapshot(true);
                            foreach (GalriVia.FTComponent l in sel_comps)
                                if (l.objectType == GalriVia.FTObject.ObjectType._e138_
                                        || l.objectType == GalriVia.FTObject.ObjectType._e135_
                                        || l.objectType == GalriVia.FTObject.ObjectType._e137_
                                        || l.objectType == GalriVia.FTObject.ObjectType._e136_
                                        )
                                {
                                    // For the outline types, the component colour is reset to
                                    // Color.Transparent and the style goes to the first primitive
                                    // only, the same primitive _f15b3_ compares.
                                    l.GraphProps.color = Color.Transparent;
                                    GalriVia.FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] x = l.GraphProps.Layers[0].Primitives;
                                    x[0].style = newValue;
                                }
                                else if (l.objectType == GalriVia.FTObject.ObjectType._e13a_)
                                {
                                    // Components of type _e13a_ are not compared by _f15b3_, but
                                    // here every primitive of their layer 0 is restyled;
                                    // components of other types are left unchanged.
                                    GalriVia.FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] x = l.GraphProps.Layers[0].Primitives;
                                    for (int i = 0; i < x.Length; i++)
                                        x[i].style = newValue;
                                }
                            // Every selected line gets the new style directly on its GraphProps.
                            foreach (GalriVia.FTLine l in sel_lines)
                                l.GraphProps.style = newValue;
                            ActiveSheet._f288_.AddUndoStep("~ActionEditProperties", true);
                            ActiveSheet._f288_._f208a_();
                            ActiveSheet._f288_.SetChangedFlag();
                        }
                    }
            }
            catch { }
            // Runs after the catch, so it also follows an exception; the button then repaints with
            // the new default and menu command states are refreshed.
            ActiveSheet._f288_.Unlock();
            toolStripPenStyle.Invalidate();
            CheckCurrentMenuCommands();
        }
        /// <summary>
        /// Returns the colour shared by the selection, or Color.Transparent when it is empty or
        /// colours differ. Transparent is also the "unset" marker, so a transparent colour found
        /// first is replaced by the next one: components coloured transparent then red report red.
        /// </summary>
        private Color _f15b8_(out GalriVia.FTCircuit.ComponentList<GalriVia.FTComponent> sel_comps, out List<GalriVia.FTLine> sel_lines)
        {
            Color result = Color.Transparent;
            try
            {
                result = Color.Transparent;
                sel_lines = new List<GalriVia.FTLine>();
                // Components come from _f24b3_(-1), not from SelectedCircuitComponents as in the
                // style and cap helpers.
                sel_comps = ActiveSheet._f288_._f24b3_(-1);
                if (sel_comps.Count > 0)
                {
                    foreach (GalriVia.FTComponent elem in sel_comps)
                    {
                        // The colour is picked by type: the first primitive of layer 0 for the
                        // outline types, else the text box colour if there is one, else the
                        // component's own colour. _f15bc_ writes to the same place.
                        Color col = elem.GraphProps.color;
                        if (elem.objectType == GalriVia.FTObject.ObjectType._e138_
                                || elem.objectType == GalriVia.FTObject.ObjectType._e135_
                                || elem.objectType == GalriVia.FTObject.ObjectType._e137_
                                || elem.objectType == GalriVia.FTObject.ObjectType._e136_
                                )
                        {
                            GalriVia.FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] l = elem.GraphProps.Layers[0].Primitives;
                            col = l[0].color;
                        }
                        else if (elem.GraphProps.text_box != null)
                            col = elem.GraphProps.text_box.color;

                        // Colours are compared with FTCompare.ColorEqual rather than Color
                        // equality.
                        if (FTCompare.IsTransparent(result)) result = col;
                        else if (!FTCompare.ColorEqual(col, result))
                        {
                            // The lines are still collected on a mismatch so the apply handler
                            // recolours them too.
                            sel_lines = ActiveSheet._f288_._f24af_(-1);
                            return Color.Transparent;
                        }
                    }
                }
                // Reached when compared components agree; lines must then match the colour they
                // set, or supply the first one.
                sel_lines = ActiveSheet._f288_._f24af_(-1);
                if (sel_lines.Count > 0)
                {
                    foreach (GalriVia.FTLine elem in sel_lines)
                    {
                        if (FTCompare.IsTransparent(result)) result = elem.GraphProps.color;
                        else if (!FTCompare.ColorEqual(elem.GraphProps.color, result))
                        {
                            return Color.Transparent;
                        }
                    }
                }
                // An empty selection returns Color.Transparent, and the caller skips because both
                // lists are empty.
                return result;
            }
            catch { }
            sel_comps = new GalriVia.FTCircuit.ComponentList<GalriVia.FTComponent>();
            sel_lines = new List<GalriVia.FTLine>();
            return Color.Transparent;
        }
        /// <summary>
        /// Paints the colour button as a swatch filled with SharedSettings._f10f5_, the value the
        /// colour menu's click handler sets.
        /// </summary>
        private void _f15b9_(object sender, PaintEventArgs e)
        {
            try
            {
                if (sender is ToolStripDropDownButton)
                {
                    ToolStripDropDownButton butn = (ToolStripDropDownButton)sender;
                    using (SolidBrush brush = new SolidBrush(SharedSettings._f10f5_))
                    {
                        int blockWidth = butn.Width, blockHeight = butn.Height,
                            cX = ((ToolStripDropDownButton)sender).ContentRectangle.X,
                            cW = ((ToolStripDropDownButton)sender).ContentRectangle.Width;
                        Rectangle rect = ((ToolStripDropDownButton)sender).ContentRectangle;
                        // Inflate(-1, -1) shrinks each side by 1, so a 20x16 content area becomes
                        // an 18x14 swatch.
                        rect.Inflate(-1, -1);
                        e.Graphics.FillRectangle(brush, rect);
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Paints colour menu entries whose Tag holds a Color as filled swatches; entries with a
        /// null Tag get no swatch. A Tag of another type makes the cast throw, and the empty catch
        /// swallows it.
        /// </summary>
        private void _f15ba_(object sender, PaintEventArgs e)
        {
            try
            {
                if (sender is ToolStripMenuItem)
                {
                    ToolStripMenuItem item = (ToolStripMenuItem)sender;
                    if (item.Tag != null)
                        using (SolidBrush brush = new SolidBrush((Color)item.Tag))
                        {
                            // Insets are 6 left and 4 on the other sides, in logical pixels times
                            // dpi_scale. At scale 1.5, a 60x24 item gets a swatch at (9,6) sized
                            // 45x12.
                            e.Graphics.FillRectangle(brush, new Rectangle((int)(6 * SharedResources.dpi_scale), (int)(4 * SharedResources.dpi_scale),
                                item.Width - (int)(10 * SharedResources.dpi_scale), item.Height - (int)(8 * SharedResources.dpi_scale)));
                        }
                }
            }
            catch { }
        }
        /// <summary>
        /// Stores the clicked entry's Tag colour as the default and raises _f15aa_. Entries without
        /// a Tag change nothing, and a clicked item that is not a ToolStripMenuItem throws on the
        /// cast and is ignored.
        /// </summary>
        private void _f15bb_(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                if (((ToolStripMenuItem)e.ClickedItem).Tag != null)
                {
                    Color newValue = (Color)((ToolStripMenuItem)e.ClickedItem).Tag;
                    SharedSettings._f10f5_ = newValue;
                    _f15aa_ = true;
                }
            }
            catch { }
        }
        /// <summary>
        /// Same flow as _f15b7_, driven by SharedSettings._f10f5_ and the colour helper _f15b8_.
        /// </summary>
        private void _f15bc_(object sender, EventArgs e)
        {
            if (!_f15aa_) return;
            _f15aa_ = false;
            if (ActiveSheet == null || ActiveSheet._f288_ == null) return;
            Color newValue = SharedSettings._f10f5_;
            ActiveSheet._f288_.Lock();
            try
            {
                GalriVia.FTCircuit.ComponentList<GalriVia.FTComponent> sel_comps;
                List<GalriVia.FTLine> sel_lines;
                Color oldValue = _f15b8_(out sel_comps, out sel_lines);
                // The comparison goes through FTCompare.ColorEqual; a mixed or all-transparent
                // selection reports Color.Transparent here.
                if (sel_comps.Count + sel_lines.Count > 0)
                    if (!FTCompare.ColorEqual(newValue, oldValue))
                    {
                        DialogResult Result = MessageBox.Show(SharedResources.TransProg("~QuestionAssignPropertiesToSelectedObjects"), _f10a6_,
                            MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        if (Result == DialogResult.Yes)
                        {
                            // As in the style handler, the snapshot precedes every edit and
                            // AddUndoStep follows them.
                            ActiveSheet._f288_.TakeUndoSnapshot(true);
                            foreach (GalriVia.FTComponent l in sel_comps)
                                if (l.objectType == GalriVia.FTObject.ObjectType._e138_
                                        || l.objectType == GalriVia.FTObject.ObjectType._e135_
                                        || l.objectType == GalriVia.FTObject.ObjectType._e137_
                                        || l.objectType == GalriVia.FTObject.ObjectType._e136_
                                        )
                                {
                                    // Outline types get the colour on their first primitive with
                                    // the component colour cleared; text-box components get it on
                                    // the text box; all others take it on GraphProps.color. This
                                    // mirrors where _f15b8_ reads it.
                                    l.GraphProps.color = Color.Transparent;
                                    GalriVia.FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] x = l.GraphProps.Layers[0].Primitives;
                                    x[0].color = newValue;
                                }
                                else if (l.GraphProps.text_box != null)
                                {
                                    l.GraphProps.color = Color.Transparent;
                                    l.GraphProps.text_box.color = newValue;
                                }
                                else l.GraphProps.color = newValue;
                            // Every selected line takes the colour on its GraphProps.
                            foreach (GalriVia.FTLine l in sel_lines)
                                l.GraphProps.color = newValue;
                            ActiveSheet._f288_.AddUndoStep("~ActionEditProperties", true);
                            ActiveSheet._f288_._f208a_();
                            ActiveSheet._f288_.SetChangedFlag();
                        }
                    }
            }
            catch { }
            // Invalidating the colour button makes _f15b9_ repaint the swatch with the new
            // default.
            ActiveSheet._f288_.Unlock();
            toolStripPenColor.Invalidate();
            CheckCurrentMenuCommands();
        }
        /// <summary>
        /// Draws a cap shape at point through the library's static drawing routine, with dpi_scale
        /// for both scale arguments; the other numeric arguments are fixed here.
        /// </summary>
        private void _f15bd_(Graphics e, Pen pen, Color color, PointD point, GalriVia.LineCapStyle cap, bool reverse)
        {
            double scale = SharedResources.dpi_scale;
            GalriVia.FTComponent.ComponentGraphics.GraphicsLayer.Primitive._f15bd_(e, pen, color, point, cap, 1, 1, 1, 1, scale, scale, 0, 0, 0, reverse, true, 1);
        }
        /// <summary>
        /// Same contract as _f15b3_ for a cap. Start selects _f265c_, otherwise _f265d_, read from
        /// the first primitive of outline components and from each line's GraphProps; CAP_NO_VALUE
        /// marks empty or mixed.
        /// </summary>
        private GalriVia.LineCapStyle _f15be_(out GalriVia.FTCircuit.ComponentList<GalriVia.FTComponent> sel_comps, out List<GalriVia.FTLine> sel_lines, bool start)
        {
            GalriVia.LineCapStyle result = GalriVia.LineCapStyle.CAP_NO_VALUE;
            try
            {
                result = GalriVia.LineCapStyle.CAP_NO_VALUE;
                sel_lines = new List<GalriVia.FTLine>();
                sel_comps = ActiveSheet._f288_.SelectedCircuitComponents(-1);
                if (sel_comps.Count > 0)
                {
                    foreach (GalriVia.FTComponent elem in sel_comps)
                    {
                        if (elem.objectType == GalriVia.FTObject.ObjectType._e138_
                                || elem.objectType == GalriVia.FTObject.ObjectType._e135_
                                || elem.objectType == GalriVia.FTObject.ObjectType._e137_
                                || elem.objectType == GalriVia.FTObject.ObjectType._e136_
                                )
                        {
                            GalriVia.FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] l = elem.GraphProps.Layers[0].Primitives;
                            GalriVia.LineCapStyle v = (start == true) ? l[0]._f265c_ : l[0]._f265d_;
                            if (result == GalriVia.LineCapStyle.CAP_NO_VALUE) result = v;
                            else if (result != v)
                            {
                                // Lines take part only while SharedResources._f24ff_ reports
                                // FluidDrawV6. Otherwise sel_lines stays the empty list created
                                // above, so lines are neither compared nor changed by the apply
                                // handler.
                                if (SharedResources._f24ff_(SharedResources._f24f9_.FluidDrawV6))
                                    sel_lines = ActiveSheet._f288_._f24af_(-1);
                                return GalriVia.LineCapStyle.CAP_NO_VALUE;
                            }
                        }
                    }
                }

                if (SharedResources._f24ff_(SharedResources._f24f9_.FluidDrawV6))
                {
                    sel_lines = ActiveSheet._f288_._f24af_(-1);
                    if (sel_lines.Count > 0)
                    {
                        foreach (GalriVia.FTLine elem in sel_lines)
                        {
                            if (result == GalriVia.LineCapStyle.CAP_NO_VALUE)
                                result = (start == true) ? elem.GraphProps._f265c_ : elem.GraphProps._f265d_;
                            else if (result != ((start == true) ? elem.GraphProps._f265c_ : elem.GraphProps._f265d_))
                            {
                                return GalriVia.LineCapStyle.CAP_NO_VALUE;
                            }
                        }
                    }
                }
                // With FluidDrawV6 off and no outline components selected, the result is
                // CAP_NO_VALUE and sel_lines is empty.
                return result;
            }
            catch { }
            sel_comps = new GalriVia.FTCircuit.ComponentList<GalriVia.FTComponent>();
            sel_lines = new List<GalriVia.FTLine>();
            return GalriVia.LineCapStyle.CAP_NO_VALUE;
        }
        /// <summary>
        /// Paints the line-end button: the "~LineEnd" label at the left, then a stroke ending 4 px
        /// before the content area's right edge with the current end cap _f10f9_ drawn at its right
        /// end.
        /// </summary>
        private void _f15bf_(object sender, PaintEventArgs e)
        {
            try
            {
                if (sender is ToolStripDropDownButton)
                {
                    ToolStripDropDownButton butn = (ToolStripDropDownButton)sender;
                    // 46 times dpi_scale leaves room for the label; dpi_scale 1.0 and
                    // ContentRectangle.X 2 start the stroke at x=48. The initial x1 is replaced
                    // below.
                    int x0 = (int)(46 * SharedResources.dpi_scale), y0 = butn.Height / 2,
                        x1 = butn.Width - 16, y1 = butn.Height / 2;
                    x0 += ((ToolStripDropDownButton)sender).ContentRectangle.X;
                    x1 = ((ToolStripDropDownButton)sender).ContentRectangle.Width + ((ToolStripDropDownButton)sender).ContentRectangle.X - 4;
                    Color color = Color.FromKnownColor(KnownColor.MenuText);
                    Pen pen = SharedResources.GetPen(color, SharedResources.dpi_scale);
                    e.Graphics.DrawLine(pen, x0, y0, x1, y1);
                    _f15bd_(e.Graphics, pen, color, new GalriVia.PointD(x1, y1),
                            SharedSettings._f10f9_, false);
                    SolidBrush brush = SharedResources._f25c0_(color);
                    // The label's top sits half a font height above the centre line, so the text
                    // is vertically centred on the stroke.
                    e.Graphics.DrawString(SharedResources.TransProg("~LineEnd"), this.Font, brush, ((ToolStripDropDownButton)sender).ContentRectangle.X,
                            y1 - this.Font.Height / 2);
                }
            }
            catch { }
        }
        /// <summary>
        /// Paints line-end menu entries as a stroke inset by 4 scaled px on each side at mid
        /// height, with the entry's cap at the right end; the none entry and any unmatched item
        /// show a bare stroke.
        /// </summary>
        private void _f15c0_(object sender, PaintEventArgs e)
        {
            try
            {
                if (sender is System.Windows.Forms.ToolStripMenuItem)
                {
                    System.Windows.Forms.ToolStripMenuItem item = (System.Windows.Forms.ToolStripMenuItem)sender;
                    // lW and lH are the end point's coordinates, not a width and height.
                    int lX = (int)(4 * SharedResources.dpi_scale), lY = item.Height / 2,
                        lW = item.Width - (int)(4 * SharedResources.dpi_scale), lH = item.Height / 2;
                    Color color = Color.FromKnownColor((item.Selected == true) ? KnownColor.HighlightText : KnownColor.MenuText);
                    Pen pen = SharedResources.GetPen(color, SharedResources.dpi_scale);
                    e.Graphics.DrawLine(pen, lX, lY, lW, lH);
                    if (sender == _f1748_) _f15bd_(e.Graphics, pen, color, new GalriVia.PointD(lW, lH), GalriVia.LineCapStyle.CAP_ARROW1, false);
                    if (sender == _f1749_) _f15bd_(e.Graphics, pen, color, new GalriVia.PointD(lW, lH), GalriVia.LineCapStyle.CAP_ARROW2, false);
                    if (sender == _f174a_) _f15bd_(e.Graphics, pen, color, new GalriVia.PointD(lW, lH), GalriVia.LineCapStyle.CAP_ARROW3, false);
                    if (sender == _f174b_) _f15bd_(e.Graphics, pen, color, new GalriVia.PointD(lW, lH), GalriVia.LineCapStyle.CAP_BLIND_PLUG0, false);
                    if (sender == _f174c_) _f15bd_(e.Graphics, pen, color, new GalriVia.PointD(lW, lH), GalriVia.LineCapStyle.CAP_BLIND_PLUG1, false);
                    if (sender == _f174d_) _f15bd_(e.Graphics, pen, color, new GalriVia.PointD(lW, lH), GalriVia.LineCapStyle.CAP_BLIND_PLUG2, false);
                    if (sender == _f174e_) _f15bd_(e.Graphics, pen, color, new GalriVia.PointD(lW, lH), GalriVia.LineCapStyle.CAP_ARROW1R, false);
                    if (sender == _f174f_) _f15bd_(e.Graphics, pen, color, new GalriVia.PointD(lW, lH), GalriVia.LineCapStyle.CAP_ARROW2R, false);
                    if (sender == _f1750_) _f15bd_(e.Graphics, pen, color, new GalriVia.PointD(lW, lH), GalriVia.LineCapStyle.CAP_ARROW3R, false);
                }
            }
            catch { }
        }
        /// <summary>
        /// Stores the chosen end cap in SharedSettings._f10f9_ and raises _f15aa_. The item mapping
        /// must stay in step with the checks in _f15c0_ so the preview matches the stored cap.
        /// </summary>
        private void _f15c1_(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                GalriVia.LineCapStyle newValue = GalriVia.LineCapStyle.CAP_NONE;
                if (e.ClickedItem == _f173d_) newValue = GalriVia.LineCapStyle.CAP_NONE;
                if (e.ClickedItem == _f1748_) newValue = GalriVia.LineCapStyle.CAP_ARROW1;
                if (e.ClickedItem == _f1749_) newValue = GalriVia.LineCapStyle.CAP_ARROW2;
                if (e.ClickedItem == _f174a_) newValue = GalriVia.LineCapStyle.CAP_ARROW3;
                if (e.ClickedItem == _f174b_) newValue = GalriVia.LineCapStyle.CAP_BLIND_PLUG0;
                if (e.ClickedItem == _f174c_) newValue = GalriVia.LineCapStyle.CAP_BLIND_PLUG1;
                if (e.ClickedItem == _f174d_) newValue = GalriVia.LineCapStyle.CAP_BLIND_PLUG2;
                if (e.ClickedItem == _f174e_) newValue = GalriVia.LineCapStyle.CAP_ARROW1R;
                if (e.ClickedItem == _f174f_) newValue = GalriVia.LineCapStyle.CAP_ARROW2R;
                if (e.ClickedItem == _f1750_) newValue = GalriVia.LineCapStyle.CAP_ARROW3R;
                SharedSettings._f10f9_ = newValue;
                _f15aa_ = true;
            }
            catch { }
        }
        /// <summary>
        /// Applies the end cap with the same flow as _f15b7_. It reads with start=false and writes
        /// _f265d_, the field the helper compared.
        /// </summary>
        private void _f15c2_(object sender, EventArgs e)
        {
            if (!_f15aa_) return;
            _f15aa_ = false;
            if (ActiveSheet == null || ActiveSheet._f288_ == null) return;
            GalriVia.LineCapStyle newValue = SharedSettings._f10f9_;
            ActiveSheet._f288_.Lock();
            try
            {
                GalriVia.FTCircuit.ComponentList<GalriVia.FTComponent> sel_comps;
                List<GalriVia.FTLine> sel_lines;
                // CAP_NO_VALUE from a mixed or empty selection differs from any cap a click
                // stores, so a mixed selection prompts.
                GalriVia.LineCapStyle oldValue = _f15be_(out sel_comps, out sel_lines, false);
                if (sel_comps.Count + sel_lines.Count > 0)
                    if (newValue != oldValue)
                    {
                        DialogResult Result = MessageBox.Show(SharedResources.TransProg("~QuestionAssignPropertiesToSelectedObjects"), _f10a6_,
                            MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        if (Result == DialogResult.Yes)
                        {
                            ActiveSheet._f288_.TakeUndoSnapshot(true);
                            foreach (GalriVia.FTComponent l in sel_comps)
                                if (l.objectType == GalriVia.FTObject.ObjectType._e138_
                                        || l.objectType == GalriVia.FTObject.ObjectType._e135_
                                        || l.objectType == GalriVia.FTObject.ObjectType._e137_
                                        || l.objectType == GalriVia.FTObject.ObjectType._e136_
                                        )
                                {
                                    l.GraphProps.color = Color.Transparent;
                                    GalriVia.FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] x = l.GraphProps.Layers[0].Primitives;
                                    // Only the four outline types change; other selected
                                    // components keep their caps, and each changed one also has
                                    // its component colour cleared to Transparent.
                                    x[0]._f265d_ = newValue;
                                }
                            // Lines are edited only under the same FluidDrawV6 check as in
                            // _f15be_, so the set written matches the set compared.
                            if (SharedResources._f24ff_(SharedResources._f24f9_.FluidDrawV6))
                            {
                                foreach (GalriVia.FTLine l in sel_lines)
                                    l.GraphProps._f265d_ = newValue;
                            }
                            ActiveSheet._f288_.AddUndoStep("~ActionEditProperties", true);
                            ActiveSheet._f288_._f208a_();
                            ActiveSheet._f288_.SetChangedFlag();
                        }
                    }
            }
            catch { }
            ActiveSheet._f288_.Unlock();
            // Repaints the line-end button so it shows the new default cap.
            toolStripLineEnd.Invalidate();
            CheckCurrentMenuCommands();
        }
        /// <summary>
        /// Paints the line-start button like the line-end one, but with the start cap _f10f8_ drawn
        /// at the left end x0 with reverse set, under the "~LineStart" label.
        /// </summary>
        private void _f15c3_(object sender, PaintEventArgs e)
        {
            try
            {
                if (sender is ToolStripDropDownButton)
                {
                    ToolStripDropDownButton butn = (ToolStripDropDownButton)sender;
                    int x0 = (int)(46 * SharedResources.dpi_scale), y0 = butn.Height / 2,
                        x1 = butn.Width - 16, y1 = butn.Height / 2;
                    x0 += ((ToolStripDropDownButton)sender).ContentRectangle.X;
                    x1 = ((ToolStripDropDownButton)sender).ContentRectangle.Width + ((ToolStripDropDownButton)sender).ContentRectangle.X - 4;
                    Color color = Color.FromKnownColor(KnownColor.MenuText);
                    Pen pen = SharedResources.GetPen(color, SharedResources.dpi_scale);
                    e.Graphics.DrawLine(pen, x0, y0, x1, y1);
                    _f15bd_(e.Graphics, pen, color, new GalriVia.PointD(x0, y0),
                            SharedSettings._f10f8_, true);
                    SolidBrush brush = SharedResources._f25c0_(color);
                    e.Graphics.DrawString(SharedResources.TransProg("~LineStart"), this.Font, brush, ((ToolStripDropDownButton)sender).ContentRectangle.X,
                            y1 - this.Font.Height / 2);
                }
            }
            catch { }
        }
        /// <summary>
        /// Line-start menu entries use the same stroke as the end menu, with the entry's cap drawn
        /// reversed at the left point (lX, lY).
        /// </summary>
        private void _f15c4_(object sender, PaintEventArgs e)
        {
            try
            {
                if (sender is System.Windows.Forms.ToolStripMenuItem)
                {
                    System.Windows.Forms.ToolStripMenuItem item = (System.Windows.Forms.ToolStripMenuItem)sender;
                    int lX = (int)(4 * SharedResources.dpi_scale), lY = item.Height / 2,
                        lW = item.Width - (int)(4 * SharedResources.dpi_scale), lH = item.Height / 2;
                    Color color = Color.FromKnownColor((item.Selected == true) ? KnownColor.HighlightText : KnownColor.MenuText);
                    Pen pen = SharedResources.GetPen(color, SharedResources.dpi_scale);
                    e.Graphics.DrawLine(pen, lX, lY, lW, lH);
                    if (sender == _f173f_) _f15bd_(e.Graphics, pen, color, new GalriVia.PointD(lX, lY), GalriVia.LineCapStyle.CAP_ARROW1, true);
                    if (sender == _f1740_) _f15bd_(e.Graphics, pen, color, new GalriVia.PointD(lX, lY), GalriVia.LineCapStyle.CAP_ARROW2, true);
                    if (sender == _f1741_) _f15bd_(e.Graphics, pen, color, new GalriVia.PointD(lX, lY), GalriVia.LineCapStyle.CAP_ARROW3, true);
                    if (sender == _f1742_) _f15bd_(e.Graphics, pen, color, new GalriVia.PointD(lX, lY), GalriVia.LineCapStyle.CAP_BLIND_PLUG0, true);
                    if (sender == _f1743_) _f15bd_(e.Graphics, pen, color, new GalriVia.PointD(lX, lY), GalriVia.LineCapStyle.CAP_BLIND_PLUG1, true);
                    if (sender == _f1744_) _f15bd_(e.Graphics, pen, color, new GalriVia.PointD(lX, lY), GalriVia.LineCapStyle.CAP_BLIND_PLUG2, true);
                    if (sender == _f1745_) _f15bd_(e.Graphics, pen, color, new GalriVia.PointD(lX, lY), GalriVia.LineCapStyle.CAP_ARROW1R, true);
                    if (sender == _f1746_) _f15bd_(e.Graphics, pen, color, new GalriVia.PointD(lX, lY), GalriVia.LineCapStyle.CAP_ARROW2R, true);
                    if (sender == _f1747_) _f15bd_(e.Graphics, pen, color, new GalriVia.PointD(lX, lY), GalriVia.LineCapStyle.CAP_ARROW3R, true);
                }
            }
            catch { }
        }
        /// <summary>
        /// Stores the chosen start cap in SharedSettings._f10f8_ and raises _f15aa_ without
        /// touching any shape. The items must match those checked in _f15c4_.
        /// </summary>
        private void _f15c5_(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                GalriVia.LineCapStyle newValue = GalriVia.LineCapStyle.CAP_NONE;
                if (e.ClickedItem == _f173e_) newValue = GalriVia.LineCapStyle.CAP_NONE;
                if (e.ClickedItem == _f173f_) newValue = GalriVia.LineCapStyle.CAP_ARROW1;
                if (e.ClickedItem == _f1740_) newValue = GalriVia.LineCapStyle.CAP_ARROW2;
                if (e.ClickedItem == _f1741_) newValue = GalriVia.LineCapStyle.CAP_ARROW3;
                if (e.ClickedItem == _f1742_) newValue = GalriVia.LineCapStyle.CAP_BLIND_PLUG0;
                if (e.ClickedItem == _f1743_) newValue = GalriVia.LineCapStyle.CAP_BLIND_PLUG1;
                if (e.ClickedItem == _f1744_) newValue = GalriVia.LineCapStyle.CAP_BLIND_PLUG2;
                if (e.ClickedItem == _f1745_) newValue = GalriVia.LineCapStyle.CAP_ARROW1R;
                if (e.ClickedItem == _f1746_) newValue = GalriVia.LineCapStyle.CAP_ARROW2R;
                if (e.ClickedItem == _f1747_) newValue = GalriVia.LineCapStyle.CAP_ARROW3R;
                SharedSettings._f10f8_ = newValue;
                _f15aa_ = true;
            }
            catch { }
        }
    }
}
