/*
 * Draws a circuit's components, connectors, attached lines, terminal arrows and dotted designation
 * links onto a Graphics surface at a given offset and zoom; in PDF mode it instead records which
 * page each object lands on. _f21dd_ is the main pass. It holds the SharedResources._f2522_ lock
 * and temporarily overrides the shared cache flag. It takes per-line interrupt flags from _f21e3_,
 * walks components grouped by ZLocation, and ends with _f21e4_ and a flush of
 * SharedResources._f2515_. _f21e6_ and _f21e9_ compute rotated point sets in view coordinates.
 * _f21ee_ gives a connection a direction-independent key, which _f21ed_ uses to store removed
 * lines in DeletedLines and _f21eb_ uses to bring them back.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;

using GalriVia;

namespace GalriVia
{

    //------------------------------------------------------------------------------------

    public partial class FTCircuit
    {

        /// <summary>
        /// Returns true only when every component was handled; returns false when the worker asks
        /// to cancel or when an exception escapes into the outer catch. Each component's origin is
        /// shifted by offset while it is drawn, so all drawing calls use a zero origin. scope_id is
        /// handed to _f367_ to decide which components belong to this pass.
        /// </summary>
        public bool _f21dd_(
            Graphics g,
            long scope_id,
            SizeD offset,
            double zoom,
            bool show_selection,
            bool use_drawing_cache,
            FTProject prj,
            object dummy_sp,
            BackgroundWorker worker)
        {
            // One options object is shared by every component in the pass. Its _f2886_ and _f10f5_
            // are reassigned before each component is drawn, so values from the previous component
            // never carry over.
            var options = new FTComponent.ComponentGraphics.GraphicsLayer._c12f_(true, true, true, true,
                        true, true, true);
            // The circuit-level _f1dc5_ factor is copied in once, because it is the same for every
            // component in this circuit.
            options._f1dc5_ = _f1dc5_;
            options._f2888_ = false;

            // The current cache flag is saved so it can be restored on each exit path:
            // cancellation, normal completion and a caught exception. Without this, a call with
            // use_drawing_cache false would leave caching switched off for every later pass.
            bool cache_enabled = SharedResources._f250d_;
            // The lock serialises passes, because a pass writes static state (the cache flag,
            // PDFObjectRefPages, _f2515_) and temporarily moves component origins.
            lock (SharedResources._f2522_)
            {
                try
                {
                    // The flag is switched off only for this pass; the saved value is put back
                    // before the method returns.
                    if (!use_drawing_cache)
                        SharedResources._f250d_ = false;

                    // In PDF mode the circuit's own ID is mapped to the current page _f2511_, so a
                    // lookup by circuit ID resolves to this page just as its components do.
                    if (
                    SharedResources._f2510_ && SharedResources.PDFObjectRefPages != null &&
                        SharedResources._f250e_ != null)
                    {
                        SharedResources.PDFObjectRefPages[ID] = SharedResources._f2511_;
                    }

                    #region one

                    Dictionary<Point, bool> temps = new Dictionary<Point, bool>(Components.Count);

                    Dictionary<long, FTConnector> temp = new Dictionary<long, FTConnector>();
                    // Connectors of all components are gathered by ID. Dictionary.Add throws on a
                    // repeated ID, and the empty catch then ends the gathering, leaving the map
                    // with only the entries added before that point.
                    try
                    {
                        foreach (FTComponent comp in Components)
                            foreach (FTConnector conn in comp)
                                temp.Add(conn.ID, conn);
                    }
                    catch { }
                    #endregion


                    // The two sets hold IDs of lines whose first or last segment is drawn
                    // interrupted. Each connector's line draw below checks both sets.
                    Dictionary<long, bool> lstIFSC, lstILSC;
                    this._f21e3_(out lstIFSC, out lstILSC);


                    // Components are painted in groups, one group per ZLocation value, in the
                    // order Enum.GetValues returns them (ascending underlying value). Later groups
                    // paint over earlier ones. The whole component list is scanned once per enum
                    // value.
                    foreach (FTComponent.ComponentGraphics.ZLocation location in Enum.GetValues(typeof(FTComponent.ComponentGraphics.ZLocation)))
                    {
                        foreach (FTComponent comp in Components)
                        {
                            if (comp.GraphProps._f272d_ != location)
                                continue;

                            // When _f2a3f_ is set, the layer is taken from the component returned
                            // by _f2a3b_() instead of the component itself.
                            int layer = comp._f2a3f_ ? comp._f2a3b_().GraphProps.layer : comp.GraphProps.layer;

                            // Layers is indexed only within 0..255. A null entry counts as visible
                            // and a present entry must have visible set; for example, layer 300 is
                            // skipped, and layer 3 with Layers[3] null is drawn.
                            if ((layer < 0 || layer > 255) || !(Layers[layer] == null || Layers[layer].visible))
                                continue;

                            // Only components with both snap values at zero that _f367_ accepts
                            // for scope_id are processed. Skipped components never have their
                            // origin touched.
                            if (comp.GraphProps.snap_top == 0 && comp.GraphProps.snap_bottom == 0 &&
                                _f367_(comp, scope_id))
                            {


                                // Cancellation is checked once per eligible component, before that
                                // component's origin is shifted, so no origin needs restoring. It
                                // runs the same cleanup as a normal finish, restoring the cache
                                // flag and calling _f208a_, but returns false.
                                if (worker != null)
                                {
                                    if (worker.CancellationPending)
                                    {
                                        SharedResources._f250d_ = cache_enabled;
                                        this._f208a_();
                                        return false;
                                    }
                                }


                                // in PDF mode only fill the page dictionary
                                if (SharedResources._f2510_)
                                {

                                    // Nothing is drawn in PDF mode. A missing page dictionary or
                                    // _f250e_ makes the component be skipped without recording
                                    // anything.
                                    if (SharedResources.PDFObjectRefPages == null ||
                                        SharedResources._f250e_ == null)
                                        continue;

                                    // The component, each of its connectors and each item of
                                    // _f2a5e_ are all mapped to the current page, so later
                                    // text-box link resolution can find any of them by ID.
                                    SharedResources.PDFObjectRefPages[comp.ID] = SharedResources._f2511_;

                                    foreach (FTConnector cn in comp)
                                        SharedResources.PDFObjectRefPages[cn.ID] = SharedResources._f2511_;

                                    foreach (var at in comp._f2a5e_)
                                        SharedResources.PDFObjectRefPages[at.ID] = SharedResources._f2511_;

                                    continue;
                                }




                                // A thickness of -1 and a transparent colour mean there is no
                                // layer override. They stay that way when the component's Layers
                                // entry is null.
                                double layer_thickness = -1d;
                                Color layer_color = Color.Transparent;

                                if (Layers[layer] != null)
                                {

                                    layer_thickness = Layers[layer]._f393_;
                                    layer_color = Layers[layer].color;
                                }



                                // The origin is shifted into view coordinates for drawing. It is
                                // restored after the try/catch, so the model keeps its true origin
                                // even when drawing throws and the empty catch swallows the error.
                                var comp_b4_origin = comp.GraphProps.origin;
                                comp.GraphProps.origin -= offset;

                                try
                                {
                                    bool no_picture = false;

                                    // A component has no picture when it has no graphic layers, or
                                    // only one layer whose Primitives is null. Text boxes and the
                                    // listed object types still go through the normal draw path.
                                    if (comp.GraphProps.Layers.Length < 1 ||
                                        (comp.GraphProps.Layers.Length < 2 &&
                                        comp.GraphProps.Layers[0].Primitives == null))
                                    {
                                        // no picture for this component
                                        if (comp.GraphProps.text_box == null &&
                                            comp.objectType != FTObject.ObjectType._e134_ &&
                                            comp.objectType != FTObject.ObjectType._ea6_ &&
                                             comp.objectType != FTObject.ObjectType.Bitmap)
                                        {
                                            // Only _e133_ components get the fallback dot. Its
                                            // colour is the layer colour, or black when that
                                            // colour is transparent. For example, with origin
                                            // (10,10), extent 16x16 and zoom 2, the Normal style
                                            // fills the ellipse at (26,26) with size 20x20, an
                                            // inset of 3 units on each side.
                                            if (comp.objectType == FTObject.ObjectType._e133_)
                                            {
                                                // Normal and Circle both inset by 3 units per side;
                                                // Normal fills the ellipse while Circle only
                                                // outlines it with a pen. Small insets by 4 per
                                                // side, so its dot is 2 units narrower than Normal
                                                // on each axis.
                                                if (comp.GraphProps._f10fa_ == FTComponent.ComponentGraphics.ConnectorStyle.Normal)
                                                {
                                                    SolidBrush brush =
                                                        SharedResources._f25c0_(!FTCompare.ColorEqual(layer_color,
                                                            Color.Transparent) ?
                                                            layer_color :
                                                            Color.Black);


                                                    FTComponent.ComponentGraphics.GraphicsLayer.Primitive.FillEllipse(g, brush,
                                                        (float)((comp.GraphProps.origin.X + 3)
                                                        * zoom),
                                                        (float)((comp.GraphProps.origin.Y + 3)
                                                        * zoom),
                                                        (float)((comp.GraphProps.extent.Width - 6)
                                                        * zoom),
                                                        (float)((comp.GraphProps.extent.Height - 6)
                                                        * zoom));
                                                }
                                                else if (comp.GraphProps._f10fa_ == FTComponent.ComponentGraphics.ConnectorStyle.Small)
                                                {
                                                    SolidBrush brush =
                                                        SharedResources._f25c0_(!FTCompare.ColorEqual(layer_color,
                                                            Color.Transparent) ?
                                                            layer_color :
                                                            Color.Black);


                                                    FTComponent.ComponentGraphics.GraphicsLayer.Primitive.FillEllipse(g, brush,
                                                        (float)((comp.GraphProps.origin.X + 4)
                                                        * zoom),
                                                        (float)((comp.GraphProps.origin.Y + 4)
                                                        * zoom),
                                                        (float)((comp.GraphProps.extent.Width - 8)
                                                        * zoom),
                                                        (float)((comp.GraphProps.extent.Height - 8)
                                                        * zoom));
                                                }
                                                else if (comp.GraphProps._f10fa_ ==
                                                    FTComponent.ComponentGraphics.ConnectorStyle.Circle)
                                                {
                                                    Pen pen =
                                                    SharedResources.GetPen(!FTCompare.ColorEqual(layer_color,
                                                        Color.Transparent) ?
                                                        layer_color :
                                                        Color.Black);


                                                    FTComponent.ComponentGraphics.GraphicsLayer.Primitive.DrawEllipse(g, pen,
                                                        (float)((comp.GraphProps.origin.X + 3) *
                                                        zoom),
                                                        (float)((comp.GraphProps.origin.Y + 3) *
                                                        zoom),
                                                        (float)((comp.GraphProps.extent.Width - 6) *
                                                        zoom),
                                                        (float)((comp.GraphProps.extent.Height - 6) *
                                                        zoom));
                                                }
                                            }

                                            // Text boxes and the three listed object types keep
                                            // no_picture false, so they still reach the normal
                                            // draw path below.
                                            no_picture = true;
                                        }
                                    }

                                    // Everything in this block is skipped for components without a
                                    // picture. Selection marks, terminal arrows and connectors
                                    // below are still drawn for them.
                                    if (!no_picture)
                                    {
                                        // Only a positive layer thickness is passed on. Zero or
                                        // negative values become -1, which leaves the component's
                                        // own thickness in effect.
                                        if (layer_thickness > 0d)
                                            options._f2886_ = layer_thickness;
                                        else
                                            options._f2886_ = -1;
                                        options._f10f5_ = layer_color;

                                        #region FTCTextBox
                                        // Resolves the page number a PDF text box should link to.
                                        // Any exception ends the resolution early but keeps the
                                        // value found so far, and drawing continues.
                                        try
                                        {

                                            // Resolution runs only when _f2513_ is set, _f250e_
                                            // exists and the project tree is available. The
                                            // sources are tried in a fixed order, and each later
                                            // match overwrites an earlier one, so the last source
                                            // that finds a page wins.
                                            if (SharedResources._f2513_ && SharedResources._f250e_ != null &&
                                                prj != null && prj.ProjectTree != null && comp.GraphProps.text_box != null)
                                            {
                                                // The link target is reset before any source is
                                                // tried, so a value from an earlier pass cannot
                                                // survive. This reset also applies to text boxes on
                                                // components that are not of type Text.
                                                comp.GraphProps.text_box._f2772_ = 0;

                                                // Only Text components with lines resolve a link;
                                                // others keep the reset value of zero.
                                                if (SharedResources.PDFObjectRefPages != null &&
                                                    comp.objectType == FTObject.ObjectType.Text &&
                                                    comp.GraphProps.text_box != null &&
                                                    comp.GraphProps.text_box.Lines != null)
                                                {
                                                    // The first source: an _f276c_ array holding exactly
                                                    // one ID that already has a page. Arrays of any
                                                    // other length are ignored.
                                                    if (comp.GraphProps.text_box._f276c_ != null &&
                                                        comp.GraphProps.text_box._f276c_.Length == 1 &&
                                                        SharedResources.PDFObjectRefPages.ContainsKey(comp.GraphProps.text_box._f276c_[0]))
                                                        comp.GraphProps.text_box._f2772_ =
                                                            SharedResources.PDFObjectRefPages[comp.GraphProps.text_box._f276c_[0]];

                                                    try
                                                    {
                                                        // The link-refs attribute must start with "O". Only
                                                        // the first ';'-separated part is used, with the
                                                        // leading character stripped. For example,
                                                        // "O1234;O99" gives 1234, which is used when that ID
                                                        // has a page; an unparsable number leaves the
                                                        // earlier value in place.
                                                        string link_ref = comp.GetAttributeValue("link-refs");
                                                        if (link_ref != null && link_ref.StartsWith("O"))
                                                        {
                                                            var links = link_ref.Split(";".ToCharArray());
                                                            long linked;
                                                            if (long.TryParse(links[0].Substring(1), out linked) &&
                                                                SharedResources.PDFObjectRefPages.ContainsKey(linked))
                                                                comp.GraphProps.text_box._f2772_ = SharedResources.PDFObjectRefPages[linked];
                                                        }
                                                    }
                                                    catch { }



                                                    // When the text box belongs to a component, several
                                                    // relations of that owner are checked in turn:
                                                    // terminal diagram, cable map, tag, _f26c8_,
                                                    // _f2700_, _f21d9_ and the _f2ae5_ connector.
                                                    if (comp.OwnerObject != null && comp.OwnerObject is FTComponent)
                                                    {
                                                        var Linked = (FTComponent)comp.OwnerObject;
                                                        // For a terminal, every circuit in the project tree
                                                        // is searched for a text box with _f2777_ whose
                                                        // TerminalAssignmentDiagram _f65a_ matches the
                                                        // terminal's _f2a81_. The break leaves only the loop
                                                        // over one circuit's components, so a match in a
                                                        // later circuit replaces the value.
                                                        if (Linked.objectType == FTObject.ObjectType.Terminal &&
                                                            Linked.Terminal != null)
                                                        {
                                                            foreach (FTCircuit ccit in prj.ProjectTree)
                                                                foreach (var tb in ccit.Components)
                                                                    if (tb.GraphProps.text_box != null && tb.GraphProps.text_box._f2777_ && tb.GraphProps.text_box.TerminalAssignmentDiagram != null &&
                                                                        Linked.Terminal._f2a81_ == tb.GraphProps.text_box.TerminalAssignmentDiagram._f65a_ &&
                                                                        SharedResources.PDFObjectRefPages.ContainsKey(tb.ID))
                                                                    {
                                                                        comp.GraphProps.text_box._f2772_ = SharedResources.PDFObjectRefPages[tb.ID];
                                                                        break;
                                                                    }
                                                        }
                                                        // The cable case uses the same search pattern,
                                                        // matching Cable._f2a90_ against a text box's
                                                        // CableMap._f2099_ on text boxes with _f277a_, and
                                                        // with the same break behaviour.
                                                        if (Linked.objectType == FTObject.ObjectType.Cable &&
                                                            Linked.Cable != null)
                                                        {
                                                            foreach (FTCircuit ccit in prj.ProjectTree)
                                                                foreach (var tb in ccit.Components)
                                                                    if (tb.GraphProps.text_box != null && tb.GraphProps.text_box._f277a_ && tb.GraphProps.text_box.CableMap != null &&
                                                                        Linked.Cable._f2a90_ == tb.GraphProps.text_box.CableMap._f2099_ &&

                                                                        SharedResources.PDFObjectRefPages.ContainsKey(tb.ID))
                                                                    {
                                                                        comp.GraphProps.text_box._f2772_ = SharedResources.PDFObjectRefPages[tb.ID];
                                                                        break;
                                                                    }
                                                        }

                                                        // For an _e133_ owner with _f26ca_, its _f2650_ tag
                                                        // is compared with the tags of the components
                                                        // _f104d_ returns for the owner's ID. Every equal,
                                                        // non-empty tag with a page overwrites the value, so
                                                        // the last one in the returned order wins.
                                                        if (Linked.objectType == FTObject.ObjectType._e133_ && Linked._f26ca_)
                                                        {
                                                            var tag = Linked._f2650_(FTConst._f2f92_);
                                                            if (!String.IsNullOrEmpty(tag))
                                                            {

                                                                var cchh = _f104d_(FTObject.MediumType.NA, false,
                                                                    Linked.ID, prj);

                                                                if (cchh != null)
                                                                {
                                                                    foreach (var fte in cchh)
                                                                    {
                                                                        var fte_tag = fte._f2650_(FTConst._f2f92_);
                                                                        if (!String.IsNullOrEmpty(fte_tag) && tag == fte_tag)
                                                                            if (SharedResources.PDFObjectRefPages.ContainsKey(fte.ID))
                                                                                comp.GraphProps.text_box._f2772_ =
                                                                                    SharedResources.PDFObjectRefPages[fte.ID];
                                                                    }
                                                                }
                                                            }
                                                        }



                                                        // Components of the whole project that share the
                                                        // owner's non-empty _f26c8_ value, other than the
                                                        // owner itself, supply the page. The list must have
                                                        // more than one entry, since a single entry could
                                                        // only be the owner.
                                                        if (!String.IsNullOrEmpty(Linked._f26c8_))
                                                        {

                                                            var cchh_comps = prj.ProjectTree._f11f2_();
                                                            if (cchh_comps != null && cchh_comps.Length > 1)
                                                            {
                                                                var fte_tag = Linked._f26c8_;
                                                                foreach (var fte in cchh_comps)
                                                                    if (!Object.ReferenceEquals(Linked, fte) && fte._f26c8_ == fte_tag)
                                                                        if (SharedResources.PDFObjectRefPages.ContainsKey(fte.ID))
                                                                            comp.GraphProps.text_box._f2772_ =
                                                                                SharedResources.PDFObjectRefPages[fte.ID];
                                                            }
                                                        }



                                                        // A positive _f2700_ ID with a known page overrides
                                                        // everything found so far.
                                                        if (Linked._f2700_ > 0 && SharedResources.PDFObjectRefPages.ContainsKey(Linked._f2700_))
                                                            comp.GraphProps.text_box._f2772_ = SharedResources.PDFObjectRefPages[Linked._f2700_];

                                                        // cheb only receives the circuit reported by the out
                                                        // parameter and is not used further. Only a result
                                                        // with exactly one element is trusted.
                                                        var cheb = this;
                                                        var com_one = prj._f21d9_(Linked.ID, out cheb);
                                                        if (com_one != null && com_one.Length == 1 && SharedResources.PDFObjectRefPages.ContainsKey(com_one[0].ID))
                                                            comp.GraphProps.text_box._f2772_ = SharedResources.PDFObjectRefPages[com_one[0].ID];

                                                        // The connector from _f2ae5_ is looked up across the
                                                        // project with _f21db_. Only a unique match is used,
                                                        // and its component's page becomes the target.
                                                        var connect_one = Linked._f2ae5_();
                                                        if (connect_one != null)
                                                        {
                                                            var connect_two = prj._f21db_(connect_one.ID, out cheb);
                                                            if (connect_two != null && connect_two.Length == 1 && SharedResources.PDFObjectRefPages.ContainsKey(connect_two[0].component.ID))
                                                                comp.GraphProps.text_box._f2772_ = SharedResources.PDFObjectRefPages[connect_two[0].component.ID];
                                                        }

                                                    }

                                                    // A text box owned by a connector links through the
                                                    // connector's _f2b00_._f2aea_, provided that ID is
                                                    // positive and already has a page.
                                                    if (comp.OwnerObject != null && comp.OwnerObject is FTConnector)
                                                    {
                                                        var Linked = (FTConnector)comp.OwnerObject;


                                                        if (Linked._f2b00_ != null && Linked._f2b00_._f2aea_ > 0 &&
                                                            SharedResources.PDFObjectRefPages.ContainsKey(Linked._f2b00_._f2aea_))
                                                            comp.GraphProps.text_box._f2772_ = SharedResources.PDFObjectRefPages[Linked._f2b00_._f2aea_];

                                                    }

                                                    // The top group parent's _f26c8_ is matched the same
                                                    // way as the owner's. Because this runs last, any
                                                    // match here overrides every earlier source.
                                                    var rev = comp.GetTopGroupParent();

                                                    if (!String.IsNullOrEmpty(rev._f26c8_))
                                                    {

                                                        var cchh_comps = prj.ProjectTree._f11f2_();
                                                        if (cchh_comps != null && cchh_comps.Length > 1)
                                                        {
                                                            var fte_tag = rev._f26c8_;
                                                            foreach (var fte in cchh_comps)
                                                                if (!Object.ReferenceEquals(rev, fte) && fte._f26c8_ == fte_tag)
                                                                    if (SharedResources.PDFObjectRefPages.ContainsKey(fte.ID))
                                                                        comp.GraphProps.text_box._f2772_ =
                                                                            SharedResources.PDFObjectRefPages[fte.ID];
                                                        }
                                                    }




                                                }
                                            }
                                        }
                                        catch { }
                                        #endregion

                                        // The component's graphics are drawn only when _f2a1e_ is
                                        // null. The draw uses a zero offset because the origin has
                                        // already been shifted.
                                        if (comp._f2a1e_ == null)
                                            comp.GraphProps.Draw(g,
                                                zoom,
                                                new PointF(0, 0), options);



                                        // _f26cc_ components also call _f28da_, passing the shared
                                        // _f2515_ object, which the end of the pass draws and then
                                        // clears.
                                        if (comp._f26cc_)
                                            comp._f28da_(g, null,
                                                SharedResources._f2515_, zoom, _f1dc5_, new Point(0, 0), false,
                                                _f2023_, _f2014_, this, false);
                                    }

                                    // The selection mark is drawn after the component so that it
                                    // appears on top. _f274f_ gives the unrotated bounds in pixels
                                    // at this zoom.
                                    if (show_selection && comp.GraphProps.state == FTComponent.ComponentGraphics.State.Selected)
                                    {
                                        var selection_brush = SharedResources._f378_;
                                        var selection_pen = SharedResources._f379_;
                                        var r = comp.GraphProps._f274f_(0, 0, zoom);
                                        if (FTCompare.AlmostEqual(comp.GraphProps.rotation, 0f) ||
                                            FTCompare.AlmostEqual(comp.GraphProps.rotation, 180f))
                                        {
                                            g.FillRectangle(selection_brush, r);
                                            g.DrawRectangle(selection_pen, r);
                                        }
                                        else if (FTCompare.AlmostEqual(comp.GraphProps.rotation, 90f) ||
                                            FTCompare.AlmostEqual(comp.GraphProps.rotation, 270f))
                                        {
                                            // At 90 or 270 degrees the bounds swap width and
                                            // height around the same centre. For example, r =
                                            // (10,20,40,10) has its centre at (30,25) and becomes
                                            // (25,5,10,40), which has the same centre.
                                            Rectangle o = new Rectangle(
                                                r.X + r.Width / 2 - r.Height / 2,
                                                r.Y + r.Height / 2 - r.Width / 2,
                                                r.Height, r.Width);

                                            g.FillRectangle(selection_brush, o);
                                            g.DrawRectangle(selection_pen, o);
                                        }
                                        else
                                        {


                                            // Any other angle uses the four rotated corners from
                                            // _f26b5_ as a polygon.
                                            Point[] v = FTObject._f26b5_(r, comp.GraphProps.rotation);

                                            g.FillPolygon(selection_brush, v);
                                            g.DrawPolygon(selection_pen, v);
                                        }
                                    }



                                    PointF[] arrow_head, arrow_line;
                                    // A terminal's direction arrow is drawn only when _f21e6_
                                    // decides that arrows are shown for it. The arrow uses the
                                    // layer colour or black, and its pen width is _f252d_ scaled
                                    // by zoom.
                                    if (comp.objectType == FTObject.ObjectType.Terminal &&
                                        comp.Terminal != null &&
                                        _f21e6_(comp, zoom, 0, 0, out arrow_head, out arrow_line))
                                    {
                                        Color arrow_color = Color.Black;

                                        Pen arrow_pen = SharedResources.GetPen(
                                            !FTCompare.ColorEqual(layer_color, Color.Transparent) ? layer_color : arrow_color,
                                            SharedResources._f252d_ * zoom);

                                        FTComponent.ComponentGraphics.GraphicsLayer.Primitive.DrawLine(g, arrow_pen, arrow_line[0], arrow_line[1]);
                                        FTComponent.ComponentGraphics.GraphicsLayer.Primitive.FillPolygon(g, SharedResources._f25c0_(!FTCompare.ColorEqual(layer_color, Color.Transparent) ? layer_color : arrow_color), arrow_head);
                                    }



                                    // Each visible connector is drawn first, followed by its
                                    // attached line. A hidden line layer skips only the line,
                                    // because the continue moves on to the next connector after
                                    // this one has already been drawn.
                                    foreach (FTConnector conn in comp)
                                    {

                                        if (conn.GraphProps.visible)
                                        {
                                            conn.Draw(g, zoom,
                                                new PointF(0, 0));


                                            var line = conn.line;
                                            if (line != null && line.GraphProps.point != null)
                                            {
                                                int line_layer = line.GraphProps.layer;

                                                // The line's own layer is checked with the same
                                                // 0..255 and visibility rule as the component
                                                // layers.
                                                if ((line_layer < 0 || line_layer > 255) ||
                                                    !(Layers[line_layer] == null || Layers[line_layer].visible))
                                                    continue;




                                                // Here a layer thickness of zero or more overrides
                                                // the line's own thickness, while components take
                                                // only a positive thickness. A transparent layer
                                                // colour keeps the line's own colour.
                                                double thickness = line.GraphProps.thickness;
                                                Color line_color = line.GraphProps.color;

                                                if (Layers[line_layer] != null)
                                                {
                                                    if (Layers[line_layer]._f393_ >= 0)
                                                        thickness = Layers[line_layer]._f393_;
                                                    if (!FTCompare.ColorEqual(Layers[line_layer].color, Color.Transparent))
                                                        line_color = Layers[line_layer].color;
                                                }


                                                // The pen width scales with zoom. For example, a
                                                // thickness of 1.5 at zoom 2 gives a 3-pixel pen.
                                                Pen line_pen = SharedResources.GetPen(zoom, line_color,
                                                    zoom * thickness,
                                                    line.GraphProps.style);

                                                // The line is drawn from the connector origin moved
                                                // by 5 units on each axis. A selection brush is
                                                // passed only when selection is shown and this line
                                                // is selected, and the two flags come from the
                                                // interrupt sets built earlier.
                                                line.Draw(g, line_pen, new SizeD(
                                                    conn.Origin.X + 5,
                                                    conn.Origin.Y + 5),
                                                   1,
                                                    1,
                                                    zoom, _f1dc5_,
                                                    new SizeF(0, 0), -1,
                                                   show_selection && line.GraphProps.state ==
                                                   FTLine._c124_.
                                                   State.Selected ?
                                                   SharedResources._f378_ : null,
                                                   lstIFSC.ContainsKey(line.ID),
                                                   lstILSC.ContainsKey(line.ID), false);
                                            }




                                        }

                                    }



                                }
                                catch { }


                                // The restore sits outside the try/catch, so it runs whether
                                // drawing succeeded or threw.
                                comp.GraphProps.origin = comp_b4_origin;
                            }
                        }


                    }


                    #region end

                    // _f21e4_ computes center*zoom + offset, so passing -offset*zoom gives (center
                    // - offset)*zoom, which matches the shifted component origins. For example,
                    // center (100,50), offset (20,10) and zoom 2 give (160,80).
                    this._f21e4_(g, new PointD(-offset.Width * zoom, -offset.Height * zoom), zoom);

                    // Items collected in _f2515_ during the pass are drawn in one go and then
                    // cleared, so they do not appear again in the next pass.
                    if (SharedResources._f2515_ != null)
                    {
                        SharedResources._f2515_.Draw(g, 0, 0, default(RectangleD));
                        SharedResources._f2515_.Clear(true);
                    }


                    // On normal completion the cache flag is restored and _f208a_ runs, the same
                    // as on cancellation, before returning true.
                    SharedResources._f250d_ = cache_enabled;
                    this._f208a_();
                    return true;
                    #endregion end

                }
                catch { }

                // Reached only when an exception escapes the inner try. Cleanup still runs, and
                // the method returns false.
                SharedResources._f250d_ = cache_enabled;
                this._f208a_();
            }


            return false;
        }


        /// <summary>
        /// Both outputs are used as sets of line IDs, with every value set to true. They are always
        /// created, and they stay empty unless the Diagnosis mode reported by _f24ff_ is active.
        /// For each component with an _f2aba_ list and _f2ac1_ set, the first listed connector
        /// decides which set receives which line.
        /// </summary>
        public void _f21e3_(
            out Dictionary<long, bool> interrupt_first_line_segment,
            out Dictionary<long, bool> interrupt_last_line_segment)
        {
            interrupt_first_line_segment = new Dictionary<long, bool>();
            interrupt_last_line_segment = new Dictionary<long, bool>();

            try
            {
                if (SharedResources._f24ff_(SharedResources._f24f9_.Diagnosis))
                {
                    Dictionary<long, FTConnector> connectors = new Dictionary<long, FTConnector>();
                    try
                    {
                        // A repeated connector ID makes Add throw, and the catch then stops
                        // building the map. Connectors after that point are not found, so the
                        // lookups below return null for them.
                        foreach (FTComponent comp in Components)
                            foreach (FTConnector conn in comp)
                                connectors.Add(conn.ID, conn);
                    }
                    catch { }

                    foreach (FTComponent comp in Components)
                    {
                        try
                        {
                            // Components without _e13c_ or without its _f2aba_ list contribute
                            // nothing. An empty list throws on [0], and the per-component catch
                            // skips that component.
                            if (comp._e13c_ == null || comp._e13c_._f2aba_ == null)
                                continue;

                            // The same layer rule as drawing applies, so hidden components do not
                            // mark lines.
                            int layer = comp._f2a3f_ ? comp._f2a3b_().GraphProps.layer : comp.GraphProps.layer;
                            if (layer < 0 || layer > 255 || (Layers[layer] != null && !Layers[layer].visible))
                                continue;

                            // Only the first ID in _f2aba_ is looked up. An unknown ID gives null,
                            // and the component is then ignored.
                            FTConnector first = connectors.ContainsKey(comp._e13c_._f2aba_[0]) ?
                                connectors[comp._e13c_._f2aba_[0]] : null;

                            if (first != null && first.component != null &&
                                first.component.objectType != FTObject.ObjectType._e133_)
                            {
                                // When the connector carries the line itself, that line's first
                                // segment is marked. When only its peer carries the line, the
                                // peer's line is marked in the last-segment set, because the line
                                // is seen from its other end.
                                if (comp._e13c_._f2ac1_ && first != null)
                                {
                                    if (first.line != null)
                                        interrupt_first_line_segment[first.line.ID] = true;
                                    else if (first.connection != null && first.connection.line != null)
                                        interrupt_last_line_segment[first.connection.line.ID] = true;
                                }
                            }
                        }
                        catch { }
                    }
                }
            }
            catch { }
        }


        /// <summary>
        /// Does nothing unless _f200c_ is set. Components with a non-empty _f261a_.MoName are
        /// grouped by the normalised designation of their _f2ae5_ connector. Each group with at
        /// least two points becomes one dotted black polyline in view coordinates.
        /// </summary>
        public void _f21e4_(Graphics g, PointD offset, double zoom)
        {
            if (!_f200c_)
                return;

            Dictionary<string, List<PointF>> groups = new Dictionary<string, List<PointF>>();

            foreach (FTComponent comp in Components)
            {
                try
                {
                    if (comp._f261a_ == null || String.IsNullOrEmpty(comp._f261a_.MoName))
                        continue;

                    int layer = comp._f2a3f_ ? comp._f2a3b_().GraphProps.layer : comp.GraphProps.layer;
                    if (layer < 0 || layer > 255 || (Layers[layer] != null && !Layers[layer].visible))
                        continue;

                    FTConnector conn = comp._f2ae5_();
                    if (conn != null)
                    {
                        string designation = conn.designation;
                        if (!String.IsNullOrEmpty(designation))
                        {
                            // Designations are normalised through _f202b_ before grouping, so
                            // spellings that normalise to the same key share one polyline.
                            designation = SharedResources._f202b_(designation);

                            List<PointF> points;
                            if (groups.ContainsKey(designation))
                                points = groups[designation];
                            else
                                groups.Add(designation, points = new List<PointF>());

                            PointD center = conn.Center;
                            points.Add(new PointF(
                                (float)(center.X * zoom + offset.X),
                                (float)(center.Y * zoom + offset.Y)));
                        }
                    }
                }
                catch { }
            }

            // A circuit with no designations draws nothing.
            if (groups.Count < 1)
                return;

            foreach (List<PointF> points in groups.Values)
            {
                if (points.Count < 2)
                    continue;

                // Points are ordered left to right so the polyline runs in one horizontal
                // direction. List.Sort is not stable, so points with equal X can end up in either
                // order.
                points.Sort((a, b) => Math.Sign(a.X - b.X));

                // Each point adds at most three path entries (two bend points plus itself), which
                // explains the capacity.
                List<PointF> path = new List<PointF>(points.Count * 3);
                PointF previous = points[0];
                path.Add(previous);

                // The first loop step meets points[0], which equals previous and is skipped, and
                // exact duplicates are skipped the same way. When both dx and dy exceed half a
                // pixel, a step is inserted at the midpoint X. For example, (0,0) to (10,6)
                // becomes (0,0), (5,0), (5,6), (10,6).
                foreach (PointF point in points)
                {
                    if (point == previous)
                        continue;

                    if (Math.Abs(previous.X - point.X) > 0.5 && Math.Abs(previous.Y - point.Y) > 0.5)
                    {
                        path.Add(new PointF((previous.X + point.X) / 2f, previous.Y));
                        path.Add(new PointF((previous.X + point.X) / 2f, point.Y));
                    }

                    path.Add(point);
                    previous = point;
                }

                FTComponent.ComponentGraphics.GraphicsLayer.Primitive.DrawLines(g,
                    SharedResources.GetPen(Color.Black, SharedResources._f252d_ * zoom, LineStyle.STY_DOT),
                    path.ToArray());
            }
        }


        /// <summary>
        /// Returns true with a two-point shaft and a closed four-point head, or false with both
        /// outputs null when arrows are off or an exception occurs. Arrows are shown when _f2012_
        /// is All, or when it is Individual and the terminal has _f657_ set.
        /// </summary>
        public bool _f21e6_(
            FTComponent comp,
            double zoom,
            double offset_x,
            double offset_y,
            out PointF[] arrow_head_points,
            out PointF[] draw_arrow_points)
        {
            try
            {
                if ((comp.Terminal._f657_ && _f2012_ == FTCircuit._f2010_.Individual) ||
                    _f2012_ == FTCircuit._f2010_.All)
                {
                    // The terminal's _f1d71_ gives the base direction, and a negative _f1_
                    // (vertical factor) flips it again, so mirroring and reversal cancel out. A
                    // reversed arrow gets a negative head length.
                    bool reversed = comp.Terminal._f1d71_;
                    if (comp.GraphProps._f1_ < 0d)
                        reversed = !reversed;

                    // The head size is in model units: it is scaled by _f1dc5_ here and by zoom
                    // where the offsets are applied.
                    double head_length = reversed ? -8 : 8;
                    double head_half_width = 2d;
                    head_length *= _f1dc5_;
                    head_half_width *= _f1dc5_;

                    // The bounds are pulled in vertically by 5*zoom, so the shaft runs slightly
                    // inside the component's edge.
                    Rectangle bounds = comp.GraphProps._f274f_(offset_x, offset_y, zoom);
                    RectangleD area = new RectangleD((RectangleF)bounds);
                    area.Inflate(0, -5 * zoom);

                    PointD[] corners = FTObject._f26b5_(area, comp.GraphProps.rotation);

                    // Corners 2 to 3 form the shaft. A negative _f0_ (horizontal factor) switches
                    // to corners 1 to 0, so the shaft stays on the same visual side when the
                    // component is mirrored.
                    int start = 2;
                    int end = 3;
                    if (comp.GraphProps._f0_ < 0d)
                    {
                        start = 1;
                        end = 0;
                    }

                    draw_arrow_points = new PointF[2];
                    draw_arrow_points[0] = corners[start]._f24ca_();
                    draw_arrow_points[1] = corners[end]._f24ca_();

                    // The area is grown again by 2*zoom and the corners are recomputed, which
                    // places the tip slightly beyond the shaft end.
                    area.Inflate(0, 2 * zoom);
                    corners = FTObject._f26b5_(area, comp.GraphProps.rotation);

                    // The tip sits at the end corner, or at the start corner when reversed.
                    PointD tip = new PointD(reversed ? corners[start] : corners[end]);

                    // The head is a triangle from the tip, with the two side points offset by a
                    // rotated (±half width, 0.8 × length). For example, with _f1dc5_ = 1 and zoom
                    // 2, the side points lie (±4, 12.8) from the tip before rotation.
                    PointD[] head = new PointD[3];
                    head[0] = head[1] = head[2] = tip;
                    head[0].Offset(FTObject._f26b3_(comp.GraphProps.rotation,
                        new PointD(-head_half_width * zoom, head_length * zoom * 0.8)));
                    head[2].Offset(FTObject._f26b3_(comp.GraphProps.rotation,
                        new PointD(head_half_width * zoom, head_length * zoom * 0.8)));

                    // The fourth point repeats the first so the head outline is closed.
                    arrow_head_points = new PointF[4];
                    arrow_head_points[0] = head[0]._f24ca_();
                    arrow_head_points[1] = head[1]._f24ca_();
                    arrow_head_points[2] = head[2]._f24ca_();
                    arrow_head_points[3] = arrow_head_points[0];

                    return true;
                }
            }
            catch { }

            arrow_head_points = null;
            draw_arrow_points = null;
            return false;
        }


        /// <summary>
        /// Builds a rotated four-corner box for one bit position and row, relative to the component
        /// centre in view coordinates. The corners are (-left,+h), (-left,-h), (right,-h),
        /// (right,+h) in local units before rotation. If an exception occurs, the array returned
        /// may hold default or partly filled points.
        /// </summary>
        public PointF[] _f21e9_(
            FTComponent comp,
            int bit,
            double row,
            double amplitude,
            double zoom,
            double offset_x,
            double offset_y)
        {
            PointF[] points = new PointF[4];
            try
            {
                // The width is 6 units to the left and (12*amplitude - 6) units to the right, so
                // the total width is 12*amplitude, all scaled by _f0_. With amplitude 1, each side
                // is 6.
                double left = 6d * comp.GraphProps._f0_;
                double right = 12d * amplitude * comp.GraphProps._f0_ - left;
                double half_height = 6d * comp.GraphProps._f1_;

                half_height *= _f1dc5_ * zoom;
                left *= _f1dc5_ * zoom;
                right *= _f1dc5_ * zoom;

                Rectangle bounds = comp.GraphProps._f274f_(offset_x, offset_y, zoom);
                // The centre uses integer division of the bounds, so odd sizes round down. For
                // example, a width of 15 gives an X offset of 7.
                PointD center = new PointD(
                    bounds.Left + bounds.Width / 2,
                    bounds.Top + bounds.Height / 2);

                PointD[] corners = new PointD[4];
                corners[0] = corners[1] = corners[2] = corners[3] = center;

                // Bits are spaced 18 units apart around the centre: bit 0 is at -63, bit 3 at -9,
                // bit 4 at +9 and bit 7 at +63, so eight bits sit symmetrically. Rows step 15
                // units vertically. Both shifts are scaled by zoom, the mirror factors and
                // _f1dc5_.
                double shift_x = (18 * bit - 72 + 9) * zoom * comp.GraphProps._f0_ * _f1dc5_;
                double shift_y = 15d * row * zoom * comp.GraphProps._f1_ * _f1dc5_;

                // Shifts are added before rotation, so the bit layout turns together with the
                // component.
                corners[0].Offset(FTObject._f26b3_(comp.GraphProps.rotation, new PointD(-left + shift_x, half_height + shift_y)));
                corners[1].Offset(FTObject._f26b3_(comp.GraphProps.rotation, new PointD(-left + shift_x, -half_height + shift_y)));
                corners[2].Offset(FTObject._f26b3_(comp.GraphProps.rotation, new PointD(right + shift_x, -half_height + shift_y)));
                corners[3].Offset(FTObject._f26b3_(comp.GraphProps.rotation, new PointD(right + shift_x, half_height + shift_y)));

                points[0] = corners[0]._f24ca_();
                points[1] = corners[1]._f24ca_();
                points[2] = corners[2]._f24ca_();
                points[3] = corners[3]._f24ca_();
            }
            catch { }

            return points;
        }


        /// <summary>
        /// When DeletedLines holds a line for the same connection key, that stored line takes over
        /// the new line's ID, points and connector, and the connector is re-pointed to it.
        /// Everything else the stored line held when it was removed is kept. The entry stays in
        /// DeletedLines. Without a match, or on an exception, the input line is returned unchanged.
        /// </summary>
        public FTLine _f21eb_(FTLine line)
        {
            try
            {
                // The key is computed from the new line's connector and its connection, so both
                // must be linked before this call for a match to be possible.
                string key = _f21ee_(line);
                if (key != null && DeletedLines.ContainsKey(key))
                {
                    FTLine restored = DeletedLines[key];
                    restored.ID = line.ID;
                    restored.GraphProps.point = line.GraphProps.point;
                    restored.connector = line.connector;
                    line.connector.line = restored;
                    return restored;
                }
            }
            catch { }

            return line;
        }


        /// <summary>
        /// Handles the first selected connector that has no connection. Returns true when there is
        /// something to remove; with only_check true, it returns as soon as a candidate is found
        /// and changes nothing. Returns false when there is no candidate or an exception is
        /// swallowed.
        /// </summary>
        public bool _f21ec_(bool only_check)
        {
            try
            {
                foreach (FTComponent mcomp in Components)
                {
                    foreach (FTConnector con in mcomp)
                    {
                        FTConnector c = con;

                        //filter lines
                        if (c != null &&
                          c.GraphProps.state == FTConnector._c145_.State.Selected &&
                            c.connection == null)
                        {
                            // A connector with _f2b05_ handles its own removal through _f2aff_.
                            if (c._f2b05_)
                            {
                                if (only_check)
                                    return true;

                                c._f2aff_();
                                return true; // there could be only one filter
                            }




                            // Otherwise _f2b14_ looks for a filter component among the circuit's
                            // components; null means this connector has nothing to remove.
                            FTComponent filter = c._f2b14_(Components);
                            if (filter != null)
                            {
                                if (only_check)
                                    return true;


                                // The filter is first taken out of the shared group. When fewer
                                // than two children remain, the group parent itself is deleted and
                                // the component's group links are cleared.
                                if (c.component.GroupParent != null)
                                {
                                    if (c.component.GroupParent.GroupChildren.Contains(filter))
                                    {
                                        c.component.GroupParent.GroupChildren.Remove(filter);
                                        if (c.component.GroupParent.GroupChildren.Count < 2)
                                        {


                                            Delete(c.component.GroupParent);

                                            c.component.GroupParent = null;
                                            c.component.GraphProps._f2706_ = null;
                                        }
                                    }
                                }

                                // The connector's _f2b04_ is reset to None after the filter is
                                // deleted, so it no longer refers to one. The method then returns
                                // at once instead of resuming the loops.
                                Delete(filter);
                                c._f2b04_ = FTConnector._f2b03_.None;
                                return true;
                            }
                        }
                    }
                }
            }
            catch { }




            return false;
        }


        /// <summary>
        /// Removes the lines of selected connectors or selected lines. Each removed line is stored
        /// in DeletedLines under its connection key and its IDs are recorded in Components._f2005_.
        /// _e133_ components left with no connections are removed after the scan. Returns true if
        /// any line was removed. With only_check true, it returns true at the first candidate and
        /// false otherwise, without changing anything.
        /// </summary>
        public bool _f21ed_(bool only_check)
        {
            bool ret = false;
            try
            {

                // The removal list is kept apart from Components so that the collection is not
                // changed while the loops enumerate it.
                var comps_for_del = new FTCircuit.ComponentList<FTComponent>(2, _f1dc5_);

                foreach (FTComponent comp in Components)
                {

                    foreach (FTConnector con in comp)
                    {
                        FTConnector c = con;

                        if (c != null)
                        {

                            // select the right end when deleted
                            if (c.component.objectType == FTObject.ObjectType.LineEnd && c.GraphProps.state == FTConnector._c145_.State.Selected)
                            {
                                // A selected LineEnd is replaced by whichever of its two
                                // connectors has a connection, preferring the first. That
                                // connector is then marked selected so the check below picks up
                                // its line.
                                if (only_check)
                                    return true;

                                var con1 = c.component.GraphProps.Layers[0].Connectors[0];
                                var con2 = c.component.GraphProps.Layers[0].Connectors[1];
                                c = con1.connection != null ? con1 : con2;
                                c.GraphProps.state = FTConnector._c145_.State.Selected;
                            }


                            //filter lines
                            if ((c.GraphProps.state == FTConnector._c145_.State.Selected &&
                                (c.connection != null)) ||
                                ((c.line != null) && (c.line.GraphProps.state ==
                                    FTLine._c124_.State.Selected)))

                            {
                                if (only_check)
                                    return true;



                                // The line can be held on either end of a connection. When this
                                // end has a connection but no line, the work moves to the peer.
                                FTConnector lin = c;

                                if (lin.connection != null && lin.line == null)
                                    lin = lin.connection;

                                if (lin.line != null)
                                {

                                    if (!only_check)
                                    {
                                        string del_id;
                                        try
                                        {
                                            // The key must be taken before the connections are
                                            // cleared, because _f21ee_ needs
                                            // line.connector.connection. A later removal with the
                                            // same key replaces the stored line.
                                            del_id = FTCircuit._f21ee_(lin.line);
                                            if (del_id != null)
                                                DeletedLines[del_id] = lin.line;
                                        }
                                        catch { }



                                        var first_comp = lin.component;
                                        FTComponent second_comp = null;
                                        if (lin.connection != null)
                                        {
                                            second_comp = lin.connection.component;

                                            try
                                            {
                                                // On _f26d5_ components, a connector whose
                                                // MoGateMapping is "GC_T_A" is hidden once its line
                                                // is gone.
                                                if (first_comp._f26d5_ && lin.MoGateMapping == "GC_T_A")
                                                    lin.GraphProps.visible = false;
                                                if (second_comp._f26d5_ && lin.connection.MoGateMapping == "GC_T_A")
                                                    lin.connection.GraphProps.visible = false;
                                            }
                                            catch { }

                                            // Both directions of the link are cleared: the peer's
                                            // connection here, and this end's connection and line
                                            // just below.
                                            lin.connection.connection = null;


                                        }

                                        // The line ID and each of its _f2a5e_ item IDs are
                                        // recorded in _f2005_. A failure here is swallowed and
                                        // does not stop the removal.
                                        try { Components._f2005_.Add(lin.line.ID); foreach (var address in lin.line._f2a5e_) Components._f2005_.Add(address.ID); }
                                        catch { }


                                        lin.connection = null;
                                        lin.line = null;


                                        ret = true;

                                        // An _e133_ component is queued for removal only when
                                        // _f2ade_ reports no remaining entries and _f2a3f_ is not
                                        // set.
                                        if (first_comp != null &&
                                            first_comp.objectType == FTObject.ObjectType._e133_)
                                            if (first_comp._f2ade_().Count < 1)
                                            {
                                                if (!first_comp._f2a3f_)
                                                    comps_for_del.Add(first_comp);
                                            }

                                        if (second_comp != null &&
                                            second_comp.objectType == FTObject.ObjectType._e133_)
                                            if (second_comp._f2ade_().Count < 1)
                                            {
                                                if (!second_comp._f2a3f_)
                                                    comps_for_del.Add(second_comp);
                                            }



                                    }



                                }
                            }
                        }
                    }
                }

                // With only_check true and no candidate found, nothing was changed and false is
                // returned.
                if (only_check)
                    return false;

                foreach (var done in comps_for_del)
                    Components.Remove(done);

            }
            catch { }


            return ret;

        }




        /// <summary>
        /// Builds a key that is the same for both directions of a connection, with the smaller ID
        /// first. An _e133_ end uses its component ID and any other end uses its connector ID. For
        /// example, connector 42 joined to an _e133_ component with ID 17 gives "17_42". Returns
        /// null when the line, connector or connection is missing, or when an exception occurs.
        /// </summary>
        public static string _f21ee_(FTLine line)
        {
            try
            {
                if (line != null && line.connector != null &&
                    line.connector.connection != null)
                {
                    var c1 = line.connector;
                    var c2 = line.connector.connection;

                    var key =
                        (c1.component.objectType == FTObject.ObjectType._e133_ ?
                         c1.component.ID : c1.ID);

                    var key2 =
                        (c2.component.objectType == FTObject.ObjectType._e133_ ?
                         c2.component.ID : c2.ID);

                    string id;
                    // Ordering the IDs makes A-to-B and B-to-A produce the same key. Equal IDs
                    // take the else branch and give "n_n".
                    if (key < key2)
                        id = key.ToString() + "_" + key2.ToString();
                    else
                        id = key2.ToString() + "_" + key.ToString();

                    return id;
                }
            }
            catch { }
            return null;
        }


        /// <summary>
        /// Stores prj in the current undo level's _f2138_ when that level has Components, and
        /// returns true; otherwise it returns false and stores nothing.
        /// </summary>
        public bool _f21f1_(
FTProject prj,
bool apply_all)
        {
            // UndoLevel is used as a 1-based index into undoLevels.
            int temp = (this.UndoLevel - 1);

            if (undoLevels[temp].Components != null)
            {
                undoLevels[temp]._f2138_ = prj;

                return true;
            }

            return false;
        }

    }
}
