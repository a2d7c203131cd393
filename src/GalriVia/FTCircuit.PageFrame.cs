/*
 * Covers page-frame handling for a circuit: it measures component extents, separates the layer-0
 * frame from layer 1 and above, imports drawing-frame components onto layer 0, and derives an
 * auxiliary grid from them. The static `_f12a9_` overload finds border strips around a frame,
 * either from border-tagged components or from long lines, and builds or refreshes a
 * `$DIV_RULER_COMP` component that labels the page-division rows and columns. That component
 * stores `PageDivision.ToString()` and its strip bounds as attributes, so a later call can return
 * early or reuse the strips. The private `_f219f_` family computes the smallest snap offsets, in
 * units of 1/10000, against a grid or a reference point.
 */
using System;
using System.Text;
using System.Drawing;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace GalriVia
{
    public partial class FTCircuit
    {
        /// <summary>
        /// Measures the extent of all of this circuit's components with the given flags, using the
        /// seven-flag mask built below.
        /// </summary>
        public RectangleD GetRealExtent(long flags)
        {
            // All seven constructor flags are true. This is the same mask the other wrappers
            // build, so the overloads differ only in the component list and the flags passed on.
            FTComponent.ComponentGraphics.GraphicsLayer._c12f_ extent_mask = new FTComponent.ComponentGraphics.GraphicsLayer._c12f_(true, true, true, true, true, true, true);
            return GetRealExtent(Components, flags, extent_mask);
        }
        /// <summary>
        /// Measures an arbitrary component list, passing -1 as the flags value to the
        /// three-argument overload.
        /// </summary>
        public static RectangleD GetRealExtent(ComponentList<FTComponent> comps)
        {
            FTComponent.ComponentGraphics.GraphicsLayer._c12f_ extent_mask = new FTComponent.ComponentGraphics.GraphicsLayer._c12f_(true, true, true, true, true, true, true);
            return GetRealExtent(comps, -1, extent_mask);
        }
        /// <summary>
        /// Same as the previous overload but lets the caller choose the flags. Note that the
        /// argument order differs from the instance method.
        /// </summary>
        public static RectangleD GetRealExtent(long flags, ComponentList<FTComponent> comps)
        {
            FTComponent.ComponentGraphics.GraphicsLayer._c12f_ extent_mask = new FTComponent.ComponentGraphics.GraphicsLayer._c12f_(true, true, true, true, true, true, true);
            return GetRealExtent(comps, flags, extent_mask);
        }
        /// <summary>
        /// Extent of everything except the frame: only components with a layer above 0 are
        /// measured, so layer 0 and any negative layer are excluded.
        /// </summary>
        public RectangleD _f216d_()
        {
            ComponentList<FTComponent> comps = new ComponentList<FTComponent>();
            // An empty result list is still passed to GetRealExtent; what that returns for no
            // components depends on that overload.
            foreach (FTComponent c in Components)
                if (c.GraphProps.layer > 0)
                    comps.Add(c);
            FTComponent.ComponentGraphics.GraphicsLayer._c12f_ extent_mask = new FTComponent.ComponentGraphics.GraphicsLayer._c12f_(true, true, true, true, true, true, true);
            return GetRealExtent(comps, -1, extent_mask);
        }
        /// <summary>
        /// Returns a new list holding the components whose layer equals the argument exactly.
        /// Components keeps its own order and contents; only the new list is filled.
        /// </summary>
        public ComponentList<FTComponent> _f216e_(int layer)
        {
            ComponentList<FTComponent> comps = new ComponentList<FTComponent>(Components.Count, Components._f1dc5_);
            foreach (FTComponent c in Components)
                if (c.GraphProps.layer == layer)
                    comps.Add(c);
            return comps;
        }
        /// <summary>
        /// Moves every layer-0 component to layer 1 and returns whether at least one was moved. No
        /// component is left on layer 0 after a run that completes.
        /// </summary>
        public bool _f216f_()
        {
            bool changed = false;
            try
            {
                foreach (FTComponent c in Components)
                    if (c.GraphProps.layer == 0)
                    {
                        c.GraphProps.layer = 1;
                        changed = true;
                    }
                // The change flags are raised once after the loop, and only when something moved.
                // A circuit with no layer-0 components is left unmarked.
                if (changed)
                {
                    _f215d_ = true;
                    SetChangedFlag();
                }
            }
            catch
            { }
            return changed;
        }
        /// <summary>
        /// Recomputes the auxiliary grid from the layer-0 components only. With no layer-0
        /// components, PageFormat is left untouched.
        /// </summary>
        public void _f2170_()
        {
            try
            {
                ComponentList<FTComponent> comps = _f216e_(0);
                if (comps != null && comps.Count > 0)
                {
                    FTComponent.ComponentGraphics.GraphicsLayer._c12f_ extent_mask = new FTComponent.ComponentGraphics.GraphicsLayer._c12f_(true, true, true, true, true, true, true);
                    // Beyond the seven constructor flags, `_f2884_` is also switched on for this
                    // measurement, so this extent may differ from the plain GetRealExtent
                    // wrappers.
                    extent_mask._f2884_ = true;
                    RectangleD extent = FTCircuit.GetRealExtent(comps, -1, extent_mask);
                    // The horizontal value is the right edge times 2.5/10, that is a quarter. For
                    // example, Left 20 and Width 380 give (20 + 380) * 0.25 = 100. The vertical
                    // value uses the bottom edge the same way.
                    PageFormat.grid_aux_h = (extent.Left + extent.Width) * 2.5 / 10;
                    PageFormat.grid_aux_v = (extent.Top + extent.Height) * 2.5 / 10;
                    // When Units is larger than grid_aux_units the two are swapped, leaving Units
                    // as the smaller. For example, 5 and 2.5 become 2.5 and 5 with the flag true.
                    // A second call then sees 2.5 > 5 false and resets the flag to false without
                    // swapping.
                    PageFormat.grid_aux_modified = PageFormat.Units > PageFormat.grid_aux_units;
                    if (PageFormat.grid_aux_modified)
                    {
                        double temp = PageFormat.Units;
                        PageFormat.Units = PageFormat.grid_aux_units;
                        PageFormat.grid_aux_units = temp;
                    }
                }
            }
            catch
            { }
        }
        /// <summary>
        /// Imports frame components onto layer 0 as cloned copies and returns the extent of the
        /// source components, measured before any shift, excluding ruler components. If frame_comps
        /// is null the exception is absorbed and the default extent is returned.
        /// </summary>
        public RectangleD SetDrawingFrameComponents(ComponentList<FTComponent> frame_comps, string drawing_frame_aux)
        {
            RectangleD extent = new RectangleD();
            bool has_layer0 = _f2161_(0);

            // The aux string is stored before anything else, so the ruler builder in `_f12a9_` can
            // read it from `_f210e_._f25d9_` even if the import below fails.
            this._f210e_._f25d9_ = drawing_frame_aux;
            try
            {
                // When `_f2161_(0)` reports false, the page division's `_f25cb_` is forced to
                // Manual before the frame arrives.
                if (!has_layer0)
                    PageDivision._f25cb_ = PageDivisionData._f25ca_.Manual;
                ComponentList<FTComponent> comps = new ComponentList<FTComponent>(frame_comps.Count, _f1dc5_);
                bool is_border_comp = false;
                // One pass does two things. It notes whether any component carries a
                // `$DRAWINGFRAME_BORDER` attribute, and it leaves `$DIV_RULER_COMP` components out
                // of the measured list so an old ruler does not widen the extent.
                foreach (FTComponent c in frame_comps)
                {
                    if (c.GetAttributeValue("$DRAWINGFRAME_BORDER") != null)
                        is_border_comp = true;

                    if (c.designation != "$DIV_RULER_COMP")
                        comps.Add(c);
                }
                if (frame_comps != null)
                {
                    // The extent comes from the filtered list, but the clones below come from the
                    // full frame_comps. So a ruler component is still copied in, even though it is
                    // not measured.
                    extent = GetRealExtent(comps);
                    // The frame list is wrapped in a temporary circuit so its Clone can be used.
                    // The copies, not the caller's objects, are added to Components.
                    FTCircuit frame_circ = new FTCircuit(this._f808_, frame_comps);
                    var clone_comps = frame_circ.Clone(true, true, true);
                    foreach (FTComponent c in clone_comps)
                    {
                        c.GraphProps.state = FTComponent.ComponentGraphics.State.Normal;

                        // `&&` binds tighter than `||`. Clones are shifted so the extent's
                        // top-left lands at 0,0 when a border component exists, or when both Left
                        // and Top are under a quarter of Width and Height. For example, Left 10,
                        // Width 400, Top 5, Height 280 give 10 < 100 and 5 < 70, so every clone
                        // moves by (-10, -5).
                        if (is_border_comp || extent.Left < extent.Width / 4 && extent.Top < extent.Height / 4)
                        {
                            c.GraphProps.origin.X -= extent.Left;
                            c.GraphProps.origin.Y -= extent.Top;
                        }
                        // The component and every attached connector line go to layer 0, which is
                        // the layer `_f216e_(0)`, `_f216f_` and the ruler code treat as the frame.
                        c.GraphProps.layer = 0;
                        foreach (FTConnector connector in c)
                            if (connector.line != null)
                            {
                                connector.line.GraphProps.layer = 0;
                                connector.line.GraphProps.state = FTLine._c124_.State.Normal;
                            }
                        Components.Add(c);
                    }
                    // `_f2148_` runs once over the whole component list after all clones are
                    // added.
                    _f2148_(Components);

                }
                // The auxiliary grid is recomputed only after the clones sit on layer 0, because
                // `_f2170_` measures exactly the layer-0 components.
                if (PageFormat.grid_aux_enabled)
                    _f2170_();

            }
            catch { }
            return extent;
        }
        /// <summary>
        /// Adds to `_f2ad1_` an empty attribute for each new name listed in the text boxes of the
        /// frame's top-level components (OwnerObject null) whose text box is non-empty. Names
        /// starting with "%" are skipped.
        /// </summary>
        public void _f2173_(ComponentList<FTComponent> frame_comps)
        {
            try
            {
                // The dictionary seeds itself from the existing attributes and grows with each
                // addition. A name repeated across text boxes, or already present, is therefore
                // added only once.
                Dictionary<string, bool> di_attr_names = new Dictionary<string, bool>();
                if (_f2ad1_ != null)
                {
                    foreach (FTComponent.ComponentAttribute attr in _f2ad1_)
                        if (!di_attr_names.ContainsKey(attr.name))
                            di_attr_names.Add(attr.name, true);
                }
                foreach (FTComponent comp in frame_comps)
                    if (comp.GraphProps.text_box != null && comp.GraphProps.text_box.tbox_nonempty && comp.OwnerObject == null)
                        foreach (string str in comp.GraphProps.text_box._f276a_)
                            if (!di_attr_names.ContainsKey(str) && !str.StartsWith("%"))
                            {
                                // The attribute list is created lazily, so it stays null when no
                                // name qualifies.
                                if (_f2ad1_ == null)
                                    _f2ad1_ = new List<FTComponent.ComponentAttribute>();
                                _f2ad1_.Add(new FTComponent.ComponentAttribute(str, "", ""));
                                di_attr_names.Add(str, true);
                            }
            }
            catch{ }
        }
        /// <summary>
        /// Replaces PageDivision with a clone of pd but keeps the current `_f25cb_` setting. It
        /// then shifts the stops by the given offsets. A null pd leaves everything unchanged.
        /// </summary>
        public void _f2174_(PageDivisionData pd, double offset_x, double offset_y)
        {
            if (pd != null)
            {
                // `_f25cb_` is saved before the clone overwrites it, then put back on the new
                // object.
                PageDivisionData._f25ca_ p_pos = PageDivision._f25cb_;
                PageDivision = pd.Clone();
                PageDivision._f25cb_ = p_pos;
                // `_f25c8_` holds the column stops, which are x positions in AddColumnRulerPrims,
                // so they take offset_x. `_f25c6_` holds the row stops, which are y positions, so
                // they take offset_y.
                for (int i = 0; i < PageDivision._f25c8_.Length; i++)
                    PageDivision._f25c8_[i] += offset_x;

                for (int i = 0; i < PageDivision._f25c6_.Length; i++)
                    PageDivision._f25c6_[i] += offset_y;
            }
        }
        /// <summary>
        /// Thin wrapper returning SharedResources.ZipBase64 of the string. The ruler builder below
        /// passes its output, as UTF-8 bytes, to LZSS_Decompress.
        /// </summary>
        public static string _f12a9_(string str)
        {
            return SharedResources.ZipBase64(str);
        }
        /// <summary>
        /// Builds a rows or columns element for the page-division XML from one axis of a
        /// PageDivisionData. Any exception is absorbed, and the element comes back with whatever
        /// attributes were set before the failure.
        /// </summary>
        private static XmlElement CreateDivisionElement(XmlDocument xml, string elem_name, string height, string[] descriptions, bool IsDescendingOrder, double[] tab_stops)
        {
            // A fixed en-US number format keeps a dot as the decimal separator in tab-stops
            // whatever the current culture is.
            NumberFormatInfo us_nfi = new CultureInfo("en-US", false).NumberFormat;
            XmlElement elem = xml.CreateElement(elem_name);
            try
            {
                // The number of divisions is one less than the number of stops. For example, stops
                // {0, 70, 140, 210} give "3".
                elem.SetAttribute("fixed-number", (tab_stops.Length - 1).ToString());
                elem.SetAttribute("numbering-scheme", PageDivisionData._f25cc_(descriptions));
                // In descending order the first item is the last description. An empty
                // descriptions array throws here, and the catch then returns the element with only
                // fixed-number and numbering-scheme set.
                elem.SetAttribute("first-item", IsDescendingOrder ? descriptions[descriptions.Length - 1] : descriptions[0]);
                elem.SetAttribute("descending-order", IsDescendingOrder ? "true" : "false");

                StringBuilder sb = new StringBuilder();
                // Stops are written in general format separated by single spaces, with the
                // trailing space trimmed. For example, {0, 42.5, 85} becomes "0 42.5 85".
                foreach (double h in tab_stops)
                    sb.Append(String.Format(us_nfi, "{0:G}", h) + " ");

                elem.SetAttribute("tab-stops", sb.ToString().Trim());
                elem.SetAttribute("font", "Arial");
                elem.SetAttribute("height", height);
            }
            catch { }
            return elem;
        }

        /// <summary>
        /// Copies the string's UTF-16 code units into a byte array, two bytes per char in memory
        /// order, with no encoding conversion. A null string ends in the catch and yields an empty
        /// array.
        /// </summary>
        private static byte[] GetBytes(string str)
        {
            try
            {
                byte[] bytes = new byte[str.Length * sizeof(char)];
                System.Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
                return bytes;
            }
            catch { }
            byte[] emptyBytes = new byte[0];
            return emptyBytes;
        }
        /// <summary>
        /// Returns comps, possibly changed in place: detected strip items may be removed,
        /// primitives trimmed, and a `$DIV_RULER_COMP` added or redrawn to show ref_circ's page
        /// division. The same list instance is returned in every case.
        /// </summary>
        public static ComponentList<FTComponent> _f12a9_(ComponentList<FTComponent> comps, FTCircuit ref_circ)
        {
            // Precedence makes this `null || (option off && no aux string)`. Work goes on when the
            // AutoDrawingFrameBorders option is on or when ref_circ has frame aux XML.
            if (ref_circ == null || !SharedResources._f24ff_(SharedResources._f24f9_.AutoDrawingFrameBorders) &&
                string.IsNullOrEmpty(ref_circ._f210e_._f25d9_))
                return comps;

            // Even then, nothing is done unless `ref_circ._f2115_` is set.
            if (ref_circ == null || !ref_circ._f2115_)
                return comps;

            try
            {
                PageDivisionData pd = ref_circ.PageDivision.Clone();
                // These are search sentinels. The top and left bounds start at 500 and can only
                // shrink, while the bottom and right bounds start at 0 and can only grow. An inner
                // top left at 500 later fails the "< 50" test, so no strip is assumed.
                double outer_top = 500, inner_top = 500, outer_left = 500, inner_left = 500;
                double outer_bottom = 0, inner_bottom = 0, outer_right = 0, inner_right = 0;
                bool has_top = false, has_left = false, has_bottom = false, has_right = false;
                // The division's string form acts as a signature. It is compared with the stored
                // ruler description to skip rebuilding an up-to-date ruler.
                string pd_str = pd.ToString();
                FTComponent ruler_comp = null;
                // Only the first layer-0 ruler is used. Its saved "outer:inner" attributes restore
                // the strip bounds, so strips are not detected again on later calls.
                foreach (FTComponent c in comps)
                    if (c.GraphProps.layer == 0 && c.designation == "$DIV_RULER_COMP")
                    {
                        // If the ruler was drawn for this exact division, the list is returned
                        // untouched.
                        if (c.DKI.description == pd_str)
                            return comps;
                        ruler_comp = c;
                        has_top = ParseRulerExtent(c, "pd-top", ref outer_top, ref inner_top);
                        has_left = ParseRulerExtent(c, "pd-left", ref outer_left, ref inner_left);
                        has_bottom = ParseRulerExtent(c, "pd-bottom", ref outer_bottom, ref inner_bottom);
                        has_right = ParseRulerExtent(c, "pd-right", ref outer_right, ref inner_right);
                        break;
                    }

                bool has_outer = false, has_inner = false;
                // Border components tagged OUTER or INNER (case-insensitive) give exact
                // rectangles. Once both have been seen, all four sides count as strips and the
                // search stops.
                foreach (FTComponent c in comps)
                    if (c.GraphProps.layer == 0 && c.objectType == FTObject.ObjectType._e135_)
                    {
                        string border_attr = c.GetAttributeValue("$DRAWINGFRAME_BORDER");
                        if (!string.IsNullOrEmpty(border_attr))
                        {
                            RectangleD r = c.GraphProps.GetRealExtent();
                            if (border_attr.ToUpper() == "OUTER")
                            {
                                outer_top = r.Top;
                                outer_left = r.Left;
                                outer_bottom = r.Bottom;
                                outer_right = r.Right;
                                has_outer = true;
                            }
                            else if (border_attr.ToUpper() == "INNER")
                            {
                                inner_top = r.Top;
                                inner_left = r.Left;
                                inner_bottom = r.Bottom;
                                inner_right = r.Right;
                                has_inner = true;
                            }
                            // With only one of the two tags found, the flags stay as they were,
                            // and the heuristic below still runs when there is no ruler.
                            if (has_outer)
                                if (has_inner)
                                {
                                    has_top = true;
                                    has_left = true;
                                    has_bottom = true;
                                    has_right = true;
                                    break;
                                }
                        }
                    }

                // Small components found inside strips are collected here and removed only after
                // the final strip decision, so the list is not changed while it is being
                // enumerated.
                List<FTComponent> del_comps = new List<FTComponent>();
                // Heuristic strip detection runs only when no ruler exists. Otherwise the bounds
                // restored from its attributes are used as they are.
                if (ruler_comp == null)
                {
                    bool is_text_exists = false;
                    if (!has_outer || !has_inner)
                    {
                        List<FTComponent> width_cs = new List<FTComponent>();
                        List<FTComponent> height_cs = new List<FTComponent>();
                        // Layer-0 components that are not continuous-drawing and have graphics
                        // layers are the candidates. Those wider than 500 set the outer top and
                        // bottom; those taller than 500 set the outer left and right.
                        foreach (FTComponent c in comps)
                            if (c.GraphProps.layer == 0 && !c.is_set_allow_continuous_drawing &&
                                c.GraphProps.Layers != null && c.GraphProps.Layers.Length > 0)
                            {
                                RectangleD r = c.GraphProps._f2751_();
                                if (r.Width > 500)
                                {
                                    if (r.Top < outer_top)
                                        outer_top = r.Top;
                                    if (r.Bottom > outer_bottom)
                                        outer_bottom = r.Bottom;
                                    width_cs.Add(c);
                                }
                                if (r.Height > 500)
                                {
                                    if (r.Left < outer_left)
                                        outer_left = r.Left;
                                    if (r.Right > outer_right)
                                        outer_right = r.Right;
                                    height_cs.Add(c);
                                }
                            }

                        // Inner bounds are the nearest edges more than 5 units inside the outer
                        // ones. inner_top takes the smallest such top, and inner_bottom the
                        // largest such bottom.
                        foreach (FTComponent c in width_cs)
                        {
                            RectangleD r = c.GraphProps._f2751_();
                            // For example, with outer_top 0, rectangle tops of 0 and 15 leave
                            // inner_top at 15, because 0 is not above 0 + 5.
                            if (r.Top > outer_top + 5 && r.Top < inner_top)
                                inner_top = r.Top;
                            if (r.Bottom < outer_bottom - 5 && r.Bottom > inner_bottom)
                                inner_bottom = r.Bottom;
                            // Horizontal lines inside a component are used only when it is
                            // unrotated and `_f0_` and `_f1_` are both 1, so primitive coordinates
                            // can be added without transforming them.
                            if (FTCompare.IsZero(c.GraphProps.rotation) && FTCompare.NearlyEqual(c.GraphProps._f0_, 1) && FTCompare.NearlyEqual(c.GraphProps._f1_, 1))
                                foreach (FTComponent.ComponentGraphics.GraphicsLayer pr in c.GraphProps.Layers)
                                    foreach (FTComponent.ComponentGraphics.GraphicsLayer.Primitive pr2 in pr.Primitives)
                                        if (pr2.ShapeKind == FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Line && FTCompare.NearlyEqual(pr2.y1, pr2.y2))
                                        {
                                            // Primitive coordinates are centre-relative. For
                                            // example, origin.Y 0, height 280, reference_y 0 and
                                            // y1 -125 give 0 + 140 + 0 - 125 = 15 as the page y.
                                            double h = c.GraphProps.origin.Y + c.GraphProps.extent.Height / 2 + pr.reference_y + pr2.y1;
                                            if (h > outer_top + 5 && h < inner_top)
                                                inner_top = h;
                                            if (h < outer_bottom - 5 && h > inner_bottom)
                                                inner_bottom = h;
                                        }
                        }

                        foreach (FTComponent c in height_cs)
                        {
                            RectangleD r = c.GraphProps._f2751_();
                            if (r.Left > outer_left + 5 && r.Left < inner_left)
                                inner_left = r.Left;
                            if (r.Right < outer_right - 5 && r.Right > inner_right)
                                inner_right = r.Right;
                            if (FTCompare.IsZero(c.GraphProps.rotation) && FTCompare.NearlyEqual(c.GraphProps._f0_, 1) && FTCompare.NearlyEqual(c.GraphProps._f1_, 1))
                                foreach (FTComponent.ComponentGraphics.GraphicsLayer pr in c.GraphProps.Layers)
                                    foreach (FTComponent.ComponentGraphics.GraphicsLayer.Primitive pr2 in pr.Primitives)
                                        if (pr2.ShapeKind == FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Line && FTCompare.NearlyEqual(pr2.x1, pr2.x2))
                                        {
                                            double line_x = c.GraphProps.origin.X + c.GraphProps.extent.Width / 2 + pr.reference_x + pr2.x1;
                                            if (line_x > outer_left + 5 && line_x < inner_left)
                                                inner_left = line_x;
                                            if (line_x < outer_right - 5 && line_x > inner_right)
                                                inner_right = line_x;
                                        }
                        }

                        // A non-empty text component whose bottom lies more than 20 units below
                        // inner_bottom marks the bottom area as occupied, and this alone rules out
                        // a bottom strip.
                        try
                        {
                            foreach (FTComponent c in comps)
                                if ((c.GraphProps._f2751_().Bottom - 20) > inner_bottom && c.objectType == FTObject.ObjectType.Text && c.GraphProps.text_box != null && c.GraphProps.text_box.tbox_nonempty)
                                {
                                    is_text_exists = true;
                                    break;
                                }
                        }
                        catch { }

                        // A strip is accepted only when it is thin and near the page edge. Top and
                        // left need inner < 50. Bottom and right need inner > 500 and a depth
                        // under 50. For example, outer 0 and inner 15 give a top strip, and outer
                        // 1000 and inner 985 give a right strip.
                        has_top = outer_top < inner_top && inner_top < 50;
                        has_left = outer_left < inner_left && inner_left < 50;
                        has_bottom = !is_text_exists && (outer_bottom > inner_bottom && inner_bottom > 500 && outer_bottom - inner_bottom < 50);
                        has_right = outer_right > inner_right && inner_right > 500 && outer_right - inner_right < 50;
                        
                        // Items inside the accepted strips are cleared. Components smaller than 50
                        // by 50 are queued whole, while larger unrotated, unscaled ones lose only
                        // their small primitives there.
                        if (has_top || has_left || has_bottom || has_right)
                            foreach (FTComponent c in comps)
                                if (c.GraphProps.layer == 0 && !c.is_set_allow_continuous_drawing)
                                {
                                    RectangleD r = c.GraphProps._f2751_();
                                    // The test uses the rectangle centre and checks the sides in a
                                    // fixed order: left, top, right, bottom. A component is queued
                                    // at most once.
                                    if (r.Width < 50 && r.Height < 50)
                                    {
                                        if (has_left && r.Left + r.Width / 2 <= inner_left)
                                            del_comps.Add(c);
                                        else if (has_top && r.Top + r.Height / 2 <= inner_top)
                                            del_comps.Add(c);
                                        else if (has_right && r.Left + r.Width / 2 >= inner_right)
                                            del_comps.Add(c);
                                        else if (has_bottom && r.Top + r.Height / 2 >= inner_bottom)
                                            del_comps.Add(c);
                                    }
                                    else if (FTCompare.IsZero(c.GraphProps.rotation) && FTCompare.NearlyEqual(c.GraphProps._f0_, 1) && FTCompare.NearlyEqual(c.GraphProps._f1_, 1))
                                    {
                                        // Only layers that hold primitives are scanned. Each keeps
                                        // its own removal list, so a layer with nothing to remove
                                        // is not touched.
                                        foreach (FTComponent.ComponentGraphics.GraphicsLayer pr in c.GraphProps.Layers)
                                            if (pr.get_prim_count > 0)
                                            {
                                                // Line and text primitives have their end points
                                                // converted to page coordinates the same
                                                // centre-relative way as above.
                                                List<FTComponent.ComponentGraphics.GraphicsLayer.Primitive> to_uprem_prs = new List<FTComponent.ComponentGraphics.GraphicsLayer.Primitive>();
                                                foreach (FTComponent.ComponentGraphics.GraphicsLayer.Primitive pr2 in pr.Primitives)
                                                    if (pr2.ShapeKind == FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Line ||
                                                        pr2.ShapeKind == FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Text)
                                                    {
                                                        double y1 = c.GraphProps.origin.Y + c.GraphProps.extent.Height / 2 + pr.reference_y + pr2.y1;
                                                        double y2 = c.GraphProps.origin.Y + c.GraphProps.extent.Height / 2 + pr.reference_y + pr2.y2;
                                                        double x1 = c.GraphProps.origin.X + c.GraphProps.extent.Width / 2 + pr.reference_x + pr2.x1;
                                                        double x2 = c.GraphProps.origin.X + c.GraphProps.extent.Width / 2 + pr.reference_x + pr2.x2;
                                                        double h = Math.Abs(x2 - x1);
                                                        double v = Math.Abs(y2 - y1);
                                                        // Only primitives spanning under 50 in both
                                                        // directions are candidates, judged by their
                                                        // midpoint against the same side order as whole
                                                        // components.
                                                        if (h < 50 && v < 50)
                                                            if (has_left && (x1 + x2) / 2 <= inner_left)
                                                                to_uprem_prs.Add(pr2);
                                                            else if (has_top && (y1 + y2) / 2 <= inner_top)
                                                                to_uprem_prs.Add(pr2);
                                                            else if (has_right && (x1 + x2) / 2 >= inner_right)
                                                                to_uprem_prs.Add(pr2);
                                                            else if (has_bottom && (y1 + y2) / 2 >= inner_bottom)
                                                                to_uprem_prs.Add(pr2);
                                                    }
                                                // `_f28be_` receives the chosen primitives and
                                                // `_f2765_` follows it, only for layers where
                                                // something was chosen.
                                                if (to_uprem_prs.Count > 0)
                                                {
                                                    pr._f28be_(to_uprem_prs);
                                                    pr._f2765_();
                                                }
                                            }
                                    }
                                }
                    }
                }

                // Without any strip, comps is left without deletions and no ruler is created.
                if (has_top || has_left || has_bottom || has_right)
                {
                    foreach (FTComponent c in del_comps)
                        comps.Remove(c);

                    // A new ruler is created only here, so an existing one keeps its identity and
                    // attributes and is redrawn in place.
                    if (ruler_comp == null)
                    {
                        ruler_comp = new FTComponent(FTObject.ObjectType.Component);
                        ruler_comp.designation = "$DIV_RULER_COMP";
                        comps.Add(ruler_comp);
                    }
                }

                if (has_top || has_left || has_bottom || has_right)
                {
                    // The `$DIV_RULER` graphics layer is reused if present, otherwise added.
                    FTComponent.ComponentGraphics.GraphicsLayer new_comp = ruler_comp.GraphProps._f274a_("$DIV_RULER");
                    if (new_comp == null)
                        new_comp = ruler_comp.GraphProps.AddLayer("$DIV_RULER");

                    ruler_comp.GraphProps.origin = new PointD(0, 0);
                    // The ruler sits at the page origin and is as large as the last division stop
                    // or the outer frame edge, whichever is greater. This is why the drawing
                    // helpers subtract half the extent to get centre-relative positions.
                    double ext2 = Math.Max(pd._f25c6_[pd._f25c6_.Length - 1], outer_bottom);
                    double ext1 = Math.Max(pd._f25c8_[pd._f25c8_.Length - 1], outer_right);
                    ruler_comp.GraphProps.extent = new SizeD(ext1, ext2);
                    ruler_comp.GraphProps.layer = 0;

                    // With frame aux XML present, the ruler graphics come from a circuit rebuilt
                    // from that XML. Otherwise they are drawn directly from the strip bounds.
                    if (!string.IsNullOrEmpty(ref_circ._f210e_._f25d9_))
                    {
                        try
                        {
                            // The stored fragment is wrapped in a single root element, so it
                            // parses as one document even if it holds several top-level elements.
                            string xml_str = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<evvivan2>\n" + ref_circ._f210e_._f25d9_ + "</evvivan2>";
                            XmlDocument xml = new XmlDocument();
                            // With XmlResolver null, no external entities or DTDs are fetched
                            // while parsing.
                            xml.XmlResolver = null;
                            xml.LoadXml(xml_str);
                            XmlNodeList node_list = xml.GetElementsByTagName("page-division");

                            string rows_h, columns_h;
                            // The existing rows and columns heights are kept, with "55%" used when
                            // either is missing or unreadable.
                            try { rows_h = node_list[0].SelectSingleNode("rows").Attributes["height"].Value; }
                            catch { rows_h = "55%"; }
                            try { columns_h = node_list[0].SelectSingleNode("columns").Attributes["height"].Value; }
                            catch { columns_h = "55%"; }

                            // On an element, XmlNode.RemoveAll clears attributes as well as
                            // children. After it, page-division holds only the two rebuilt
                            // elements and, when set, skip-i-o.
                            node_list[0].RemoveAll();
                            node_list[0].AppendChild(CreateDivisionElement(xml, "rows", rows_h, pd._f25c7_, pd._f25d1_, pd._f25c6_));
                            node_list[0].AppendChild(CreateDivisionElement(xml, "columns", columns_h, pd._f25c9_, pd._f25d0_, pd._f25c8_));

                            XmlNodeList nl_drawing_size = xml.GetElementsByTagName("drawing-size");
                            string drawing_w = nl_drawing_size[0].Attributes["width"].Value;
                            string drawing_h = nl_drawing_size[0].Attributes["height"].Value;
                            string unit_len_str = nl_drawing_size[0].Attributes["unit"].Value;
                            string landscape = nl_drawing_size[0].Attributes["landscape"].Value;
                            // The drawing size is parsed with SharedResources' number format and
                            // passed through `_f2fe7_` with the unit named in the XML.
                            double drawing_width = FTConvert._f2fe7_(double.Parse(drawing_w, SharedResources._f3a_), FTConvert.GetFTUnitLength(unit_len_str));
                            double drawing_height = FTConvert._f2fe7_(double.Parse(drawing_h, SharedResources._f3a_), FTConvert.GetFTUnitLength(unit_len_str));
                            // A landscape value of "true" in any case swaps width and height.
                            if (landscape.ToUpper() == "TRUE")
                            {
                                double temp = drawing_width;
                                drawing_width = drawing_height;
                                drawing_height = temp;
                            }

                            // The outer margin is rewritten in millimetres: left and top become 0,
                            // and right and bottom are the drawing size minus a quarter of the
                            // outer frame span. For example, width 297 and span 1000 give 297 -
                            // 250 = 47.
                            XmlNodeList om_nl = xml.GetElementsByTagName("outer-margin");
                            om_nl[0].Attributes["unit"].Value = FTConvert.GetUnitLengthStr(FTUnitLength.Unit_mm);
                            om_nl[0].Attributes["left"].Value = String.Format(SharedResources._f3a_, "{0:G}", 0);
                            om_nl[0].Attributes["top"].Value = String.Format(SharedResources._f3a_, "{0:G}", 0);
                            om_nl[0].Attributes["right"].Value = String.Format(SharedResources._f3a_, "{0:G}", drawing_width - (outer_right - outer_left) / 4);
                            om_nl[0].Attributes["bottom"].Value = String.Format(SharedResources._f3a_, "{0:G}", drawing_height - (outer_bottom - outer_top) / 4);

                            // The skip-i-o attribute is added only when the division's `_f1eac_`
                            // flag is set. Its value is "True", as produced by bool.ToString.
                            if (pd._f1eac_)
                            {
                                XmlAttribute skip_inout_symbol_attr = xml.CreateAttribute("skip-i-o");
                                skip_inout_symbol_attr.Value = true.ToString();
                                node_list[0].Attributes.Append(skip_inout_symbol_attr);
                            }

                            // The edited XML is zipped through `_f12a9_` and loaded as a circuit.
                            // Only a result with exactly one component is used.
                            string drawing_frame_aux_str = xml.OuterXml;
                            LZSS_Decompress loader = new LZSS_Decompress(ref_circ._f808_);
                            string zipped = FTCircuit._f12a9_(drawing_frame_aux_str);
                            loader.Decompress(System.Text.Encoding.UTF8.GetBytes(zipped));
                            FTCircuit aux_circ = loader.ReadCircuit(null, null);
                            if (aux_circ != null && aux_circ.Components != null && aux_circ.Components.Count == 1)
                            {
                                FTComponent aux_comp = aux_circ.Components[0];
                                // Its first-layer primitives and its extent replace the ruler's.
                                // Any failure in this block is absorbed and leaves the ruler's
                                // layer as it was.
                                ruler_comp.GraphProps.Layers[0].SetPrimitives(aux_comp.GraphProps.Layers[0].Primitives);
                                ruler_comp.GraphProps.extent = aux_comp.GraphProps.extent;
                            }

                        }
                        catch { }
                    }
                    else
                    {
                        // The ruler positions passed below are band starts shifted by half the
                        // ruler extent, turning page coordinates into the ruler's centre-relative
                        // frame. For example, a height of 2800 and outer_top 0 give -1400.
                        List<FTComponent.ComponentGraphics.GraphicsLayer.Primitive> prims = new List<FTComponent.ComponentGraphics.GraphicsLayer.Primitive>();
                        // Label height is two thirds of the band depth, taken from the top band if
                        // present and otherwise the bottom, left or right band in that order. For
                        // example, outer 0 and inner 15 give 10.
                        double text_height = (has_top ? inner_top - outer_top : has_bottom ? outer_bottom - inner_bottom : has_left ? inner_left - outer_left : outer_right - inner_right) * 2 / 3;

                        // Top and bottom strips carry column labels and right and left strips
                        // carry row labels, each starting at the strip edge nearest the page
                        // origin.
                        if (has_top)
                            AddColumnRulerPrims(outer_top, inner_top, text_height, outer_top - ruler_comp.GraphProps.extent.Height / 2,
                                pd, ruler_comp, prims);

                        if (has_bottom)
                            AddColumnRulerPrims(inner_bottom, outer_bottom, text_height, inner_bottom - ruler_comp.GraphProps.extent.Height / 2,
                                pd, ruler_comp, prims);

                        if (has_left)
                            AddRowRulerPrims(outer_left, inner_left, text_height, outer_left - ruler_comp.GraphProps.extent.Width / 2,
                                pd, ruler_comp, prims);

                        if (has_right)
                            AddRowRulerPrims(inner_right, outer_right, text_height, inner_right - ruler_comp.GraphProps.extent.Width / 2,
                                pd, ruler_comp, prims);

                        new_comp.SetPrimitives(prims);
                    }

                    // `_f208a_` runs after the primitives are set. The description then records
                    // the division signature that the early-return check compares against.
                    ruler_comp._f208a_();
                    ruler_comp.DKI.description = pd_str;

                    // Each strip is stored as "outer:inner" using SharedResources' format, for
                    // example "0:15", which ParseRulerExtent splits on ':' on the next call. A
                    // side without a strip passes its name to `_f264d_` instead.
                    if (has_top)
                        ruler_comp.SetAttribute("pd-top", String.Format(SharedResources._f3a_, "{0}:{1}", outer_top, inner_top), null);
                    else
                        ruler_comp._f264d_("pd-top");

                    if (has_left)
                        ruler_comp.SetAttribute("pd-left", String.Format(SharedResources._f3a_, "{0}:{1}", outer_left, inner_left), null);
                    else
                        ruler_comp._f264d_("pd-left");

                    if (has_bottom)
                        ruler_comp.SetAttribute("pd-bottom", String.Format(SharedResources._f3a_, "{0}:{1}", outer_bottom, inner_bottom), null);
                    else
                        ruler_comp._f264d_("pd-bottom");

                    if (has_right)
                        ruler_comp.SetAttribute("pd-right", String.Format(SharedResources._f3a_, "{0}:{1}", outer_right, inner_right), null);
                    else
                        ruler_comp._f264d_("pd-right");
                }

            }
            catch { }
            return comps;
        }
        /// <summary>
        /// Returns true only when the attribute holds exactly two ':'-separated numbers that both
        /// parse with SharedResources' format.
        /// </summary>
        private static bool ParseRulerExtent(FTComponent comp, string attr_name, ref double ext1, ref double ext2)
        {
            try
            {
                string attr_value = comp.GetAttributeValue(attr_name);
                if (!string.IsNullOrEmpty(attr_value))
                {
                    string[] strs = attr_value.Split(':');
                    if (strs != null && strs.Length == 2 && double.TryParse(strs[0], NumberStyles.Float, SharedResources._f3a_, out ext1) && 
                        double.TryParse(strs[1], NumberStyles.Float, SharedResources._f3a_, out ext2))
                        return true;
                }
            }
            catch { }
            return false;
        }
        /// <summary>
        /// For each row between consecutive stops, adds a centred label pd._f25c7_[i]. It adds a
        /// separator line at every stop after the first, spanning the band depth ext2 - ext1. Fewer
        /// than two stops draw nothing.
        /// </summary>
        private static void AddRowRulerPrims(double ext1, double ext2, double text_height, double x, PageDivisionData pd, FTComponent new_comp, List<FTComponent.ComponentGraphics.GraphicsLayer.Primitive> prims)
        {
            try
            {
                // Row i spans from stop i to stop i+1, so the loop stops one short of the last
                // stop.
                for (int i = 0; i < pd._f25c6_.Length - 1; i++)
                {
                    // Stops are page y values. Subtracting half the ruler height makes them
                    // centre-relative. For example, stops {0, 100, 200} and height 400 give, at i
                    // = 1, a line at -100 and a label at -200 + 150 = -50.
                    double y1 = -new_comp.GraphProps.extent.Height / 2 + pd._f25c6_[i];
                    double y2 = -new_comp.GraphProps.extent.Height / 2 + (pd._f25c6_[i] + pd._f25c6_[i + 1]) / 2;

                    if (i > 0)
                    {
                        FTComponent.ComponentGraphics.GraphicsLayer.Primitive line;
                        line = new FTComponent.ComponentGraphics.GraphicsLayer.Primitive();
                        // Separator lines run across the strip from x to x plus its depth, at the
                        // start of every row except the first.
                        line.AddLine(x, y1, x + (ext2 - ext1), y1, SharedResources._f252d_, Color.Black, LineStyle.STY_STDLINE, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE);
                        prims.Add(line);
                    }

                    FTComponent.ComponentGraphics.GraphicsLayer.Primitive text;
                    text = new FTComponent.ComponentGraphics.GraphicsLayer.Primitive();
                    // The label is centred in the strip and in the row, with height text_height.
                    text.AddText(new PointD(x + (ext2 - ext1) / 2, y2), "Arial", FontStyle.Regular, text_height,
                        ADJUSTMENTTYPE.ADJ_CENTER, ADJUSTMENTTYPE.ADJ_CENTER, 0, Color.Black, Color.Transparent,
                        new string[] { pd._f25c7_[i] });
                    prims.Add(text);
                }
            }
            catch { }
        }

        /// <summary>
        /// This is the column counterpart of AddRowRulerPrims. It uses vcol stops and pd._f25c9_
        /// labels, with vertical separators.
        /// </summary>
        private static void AddColumnRulerPrims(double ext1, double ext2, double text_height, double y, PageDivisionData pd, FTComponent new_comp, List<FTComponent.ComponentGraphics.GraphicsLayer.Primitive> prims)
        {
            try
            {
                // Column i spans from stop i to stop i+1. Fewer than two stops draw nothing.
                for (int i = 0; i < pd._f25c8_.Length - 1; i++)
                {
                    // For example, stops {0, 300, 600} and width 1200 give, at i = 1, a separator
                    // at x = -300 and a label at -600 + 450 = -150.
                    double x1 = -new_comp.GraphProps.extent.Width / 2 + pd._f25c8_[i];
                    double x2 = -new_comp.GraphProps.extent.Width / 2 + (pd._f25c8_[i] + pd._f25c8_[i + 1]) / 2;

                    if (i > 0)
                    {
                        FTComponent.ComponentGraphics.GraphicsLayer.Primitive line;
                        line = new FTComponent.ComponentGraphics.GraphicsLayer.Primitive();
                        // Vertical separators run down the strip from y to y plus its depth.
                        line.AddLine(x1, y, x1, y + (ext2 - ext1), SharedResources._f252d_, Color.Black, LineStyle.STY_STDLINE, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE);
                        prims.Add(line);
                    }

                    FTComponent.ComponentGraphics.GraphicsLayer.Primitive text;
                    text = new FTComponent.ComponentGraphics.GraphicsLayer.Primitive();
                    text.AddText(new PointD(x2, y + (ext2 - ext1) / 2), "Arial", FontStyle.Regular, text_height,
                        ADJUSTMENTTYPE.ADJ_CENTER, ADJUSTMENTTYPE.ADJ_CENTER, 0, Color.Black, Color.Transparent, new string[] { pd._f25c9_[i] });
                    prims.Add(text);
                }
            }
            catch { }
        }
        /// <summary>
        /// Offers the nearest grid point to new_c as a snap candidate. offset_x and offset_y are
        /// replaced only when the new distance beats the running minimum carried in min_dx and
        /// min_dy by the caller.
        /// </summary>
        private void _f219f_(PointD new_c, double grid_step, ref double offset_x, ref double offset_y, ref double min_dx, ref double min_dy, ref bool aligned)
        {
            int cnt_align = 0;
            if (grid_step > 0)
            {
                // Coordinates become integers in units of 1/10000, truncated toward zero. For
                // example, grid 2.5 and X 7.3 give 73000 against round(2.92) * 2.5 = 7.5, or
                // 75000, so dx = -2000.
                int new_c_x = (int)(new_c.X * 10000);
                int cur_c_x = (int)(Math.Round(new_c.X / grid_step) * grid_step * 10000);
                double dx = new_c_x - cur_c_x;
                // Strictly smaller only, so on a tie the earlier candidate's offset is kept.
                if (Math.Abs(dx) < min_dx)
                {
                    offset_x = dx;
                    min_dx = Math.Abs(offset_x);
                    cnt_align++;
                }
                int new_c_y = (int)(new_c.Y * 10000);
                int cur_c_y = (int)(Math.Round(new_c.Y / grid_step) * grid_step * 10000);
                double dy = new_c_y - cur_c_y;
                if (Math.Abs(dy) < min_dy)
                {
                    offset_y = dy;
                    min_dy = Math.Abs(offset_y);
                    cnt_align++;
                }
            }
            // aligned becomes true only when both axes improved in this call. It is never reset to
            // false here, and with grid_step 0 or below nothing changes.
            if (cnt_align > 1)
                aligned = true;
        }
        /// <summary>
        /// Same scheme as `_f219f_`, but the target is the given point cur_c instead of the nearest
        /// grid point.
        /// </summary>
        private void _f21a0_(PointD new_c, PointD cur_c, ref double offset_x, ref double offset_y, ref double min_dx, ref double min_dy, ref bool aligned)
        {
            int cnt_align = 0;
            int new_c_x = (int)(new_c.X * 10000);
            int cur_c_x = (int)(cur_c.X * 10000);
            double dx = new_c_x - cur_c_x;
            if (Math.Abs(dx) < min_dx)
            {
                offset_x = dx;
                min_dx = Math.Abs(offset_x);
                cnt_align++;
            }
            int new_c_y = (int)(new_c.Y * 10000);
            int cur_c_y = (int)(cur_c.Y * 10000);
            double dy = new_c_y - cur_c_y;
            if (Math.Abs(dy) < min_dy)
            {
                offset_y = dy;
                min_dy = Math.Abs(offset_y);
                cnt_align++;
            }
            if (cnt_align > 1)
                aligned = true;
        }
        /// <summary>
        /// Turns a component-local point into a page point and offers it to the grid snap. The
        /// running minima and offsets pass through by reference.
        /// </summary>
        private void _f21a1_(FTComponent comp, double x, double y, double ref_x, double ref_y, double grid_step,
            System.Collections.ArrayList align_list_x, System.Collections.ArrayList align_list_y, ref double min_dx, ref double min_dy, ref double offset_x, ref double offset_y)
        {
            // The local point is scaled by `_f0_` and `_f1_` first, then rotated by the
            // component's rotation through RotateCoordinate.
            double scaled_x = x * comp.GraphProps._f0_;
            double scaled_y = y * comp.GraphProps._f1_;
            double rot_x = FTObject.RotateCoordinate(1, comp.GraphProps.rotation, scaled_x, scaled_y);
            double rot_y = FTObject.RotateCoordinate(0, comp.GraphProps.rotation, scaled_x, scaled_y);
            // The result is placed relative to the component centre, using UndoOrigin and
            // UndoExtent rather than origin and extent, plus the reference offsets.
            PointD new_c = comp.GraphProps.UndoOrigin + new SizeD(comp.GraphProps.UndoExtent.Width / 2 + ref_x + rot_x,
                comp.GraphProps.UndoExtent.Height / 2 + ref_y + rot_y);
            // The aligned result of the snap is kept only in this local variable, so callers see
            // only the updated offsets and minima.
            bool aligned = false;
            _f219f_(new_c, grid_step, ref offset_x, ref offset_y, ref min_dx, ref min_dy, ref aligned);
        }
    }
}
