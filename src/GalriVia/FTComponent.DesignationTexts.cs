/*
 * Builds and positions the designation text components that label a component and its connectors,
 * and holds several FTComponent helpers: connector-style classification, flattening of the
 * graphics into one layer, ID registration, frame decisions, text rotation and copying of catalog
 * data. Text placement goes through pl_calculate_tb_position or _f2670_. Each generated text is
 * then linked both ways to its owner: the owner's _f262c_ or the connector's _f2b02_ points at the
 * text, and the text's OwnerObject points back. Next comes the owner's _f2a43_ transform, with the
 * owner's _f2718_ reset to 0 and _f2715_ and _f2716_ set to 1 first. Finally the bare designation
 * is written into the text box lines and _f2740_ is called. The two _f29b2_ overloads differ: the
 * per-connector one only returns its texts, while the single-text one and _f29b0_ add their text
 * to the circuit and call _f21c0_ on it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GalriVia
{
    public partial class FTComponent : FTObject, IEnumerable
    {
        /// <summary>
        /// Finds the anchor point and alignment for a designation text in up to three tiers, and
        /// any exception moves on to the next tier. The first tier reads a per-connector offset
        /// from SharedResources.SymbolSpecification and needs a non-null connector with a non-empty
        /// _f2b08_. The second asks comp._f2670_, and only this tier can change font_size. The
        /// third places the text beside the connector according to the side the connector is on.
        /// </summary>
        private static PointD pl_calculate_tb_position(FTComponent comp, 
            FTConnector con, 
            out ComponentGraphics.HorizontalAlign horizontal, 
            out ComponentGraphics.VerticalAlign vertical, 
            ref double font_size, 
            double circ_factor,
            ComponentLibrary desc_ref)
        {
            try
            {
                if (con != null &&
                    !string.IsNullOrEmpty(con._f2b08_))
                {
                    if (!string.IsNullOrEmpty(comp.DKI.sym_name))
                    {
                        // The symbol name and the connector key are both upper-cased before
                        // lookup, so a table entry is found only if its key is stored in upper
                        // case.
                        string nma = comp.DKI.sym_name.ToUpper();

                        if (SharedResources.SymbolSpecification != null &&
                            SharedResources.SymbolSpecification.ContainsKey(nma))
                        {
                            _c1a0_ sym_spec = SharedResources.SymbolSpecification[nma];
                            if (sym_spec.con_descr_pos != null &&
                                sym_spec.con_descr_pos.ContainsKey(con._f2b08_.ToUpper()))
                            {
                                _c19f_ con_pos_def = sym_spec.con_descr_pos[con._f2b08_.ToUpper()];
                                horizontal = con_pos_def._f2773_;
                                vertical = con_pos_def._f2774_;
                                var con_center = con.Center;
                                double pos_x = con_center.X, pos_y = con_center.Y;
                                // Right or Bottom alignment pulls the anchor back by 10 and Center
                                // by 5, against a 10 by 10 text box. For example, with the
                                // connector center at (100, 50), Right/Bottom alignment and a
                                // table offset of (3, -2), the anchor becomes (90, 40) and the
                                // result is (93, 38). Left and Top leave the center unshifted.
                                if (horizontal == ComponentGraphics.HorizontalAlign.Right)
                                    pos_x -= 10;
                                else if (horizontal == ComponentGraphics.HorizontalAlign.Center)
                                    pos_x -= 5;
                                if (vertical == ComponentGraphics.VerticalAlign.Bottom)
                                    pos_y -= 10;
                                else if (vertical == ComponentGraphics.VerticalAlign.Center)
                                    pos_y -= 5;

                                return new PointD(pos_x + con_pos_def._f2df8_.X, pos_y + con_pos_def._f2df8_.Y);
                            }
                        }
                    }
                }
            }
            catch { }

            try
            {
                // The "?" default is passed by ref only because _f2670_ needs it, and any value it
                // writes back is dropped here.
                string default_designation = "?";
                return comp._f2670_(desc_ref, con, out horizontal, out vertical, ref font_size, ref default_designation, true, circ_factor);
            }
            catch { }
            // Third tier: Center/Center stays in place only if GetSide reports none of the four
            // sides, in which case the connector origin is returned unshifted.
            horizontal = ComponentGraphics.HorizontalAlign.Center;
            vertical = ComponentGraphics.VerticalAlign.Center;

            FTConnector.Pos conpos = con.GetSide();
            var origin = con.Origin;
            var x = origin.X;
            var y = origin.Y;
            // Rotates the connector's _f2af3_ point back by the component's rotation. The sign of
            // roty then picks the vertical shift for left/right connectors, and the sign of rotx
            // picks the horizontal side for top/bottom connectors.
            var rotx = FTObject.RotateCoordinate(1, -comp.GraphProps.rotation, con.GraphProps._f2af3_.X, con.GraphProps._f2af3_.Y);
            var roty = FTObject.RotateCoordinate(0, -comp.GraphProps.rotation, con.GraphProps._f2af3_.X, con.GraphProps._f2af3_.Y);

            // Left connector: the text is right-aligned 5 units left of the origin. With origin
            // (20, 30) and roty = -2, the result is (15, 40) and Bottom alignment. With roty >= 0
            // it would be (15, 20), also with Bottom alignment.
            if (conpos == FTConnector.Pos.Left)
            {
                horizontal = ComponentGraphics.HorizontalAlign.Right;
                x -= 5;
                if (roty < 0)
                {
                    vertical = ComponentGraphics.VerticalAlign.Bottom;
                    y += 10;
                }
                else
                {
                    vertical = ComponentGraphics.VerticalAlign.Bottom;
                    y -= 10;
                }
            }
            else if (conpos == FTConnector.Pos.Right)
            {
                // Mirror of the left case: the text is left-aligned 5 units right of the origin,
                // and y moves by 10 depending on the sign of roty.
                horizontal = ComponentGraphics.HorizontalAlign.Left;
                x += 5;
                if (roty < 0)
                {
                    vertical = ComponentGraphics.VerticalAlign.Bottom;
                    y += 10;
                }
                else
                {
                    vertical = ComponentGraphics.VerticalAlign.Bottom;
                    y -= 10;
                }
            }
            // GetSide returns one value, so at most one of the four side blocks runs even though
            // this one starts a new if.
            if (conpos == FTConnector.Pos.Top)
            {
                // Top connector: the text sits 5 above with Bottom alignment, and goes 10 to the
                // left (right-aligned) when rotx < 0, otherwise 10 to the right (left-aligned).
                // For example, origin (40, 10) with rotx = 3 gives (50, 5).
                vertical = ComponentGraphics.VerticalAlign.Bottom;
                y -= 5;
                if (rotx < 0)
                {
                    horizontal = ComponentGraphics.HorizontalAlign.Right;
                    x -= 10;
                }
                else
                {
                    horizontal = ComponentGraphics.HorizontalAlign.Left;
                    x += 10;
                }
            }
            else if (conpos == FTConnector.Pos.Bottom)
            {
                // Bottom connector: like the top case but 5 below with Top alignment.
                vertical = ComponentGraphics.VerticalAlign.Top;
                y += 5;
                if (rotx < 0)
                {
                    horizontal = ComponentGraphics.HorizontalAlign.Right;
                    x -= 10;
                }
                else
                {
                    horizontal = ComponentGraphics.HorizontalAlign.Left;
                    x += 10;
                }
            }
            return new PointD(x, y);
        }
        /// <summary>
        /// Sets a connector's designation and keeps its text in step. In the up2t mode (the
        /// connector's _f2b00_ has _f2ae9_ set), the designation goes to the owning component and
        /// its text is the component's _f262c_. Otherwise the text is the connector's own _f2b02_.
        /// An existing text component is updated in place, and a new one is created and added to
        /// circ only when the text is to be shown. The new component is returned. The return is
        /// null when an existing text was reused, when nothing is shown, or when an exception
        /// occurs.
        /// </summary>
        public static FTComponent _f29b0_(FTCircuit circ, 
            FTConnector con, 
            string designation_text, 
            bool display_checked, 
            double font_size, 
            bool fluid,
            bool electric)
        {
            try
            {
                FTComponent gen_component = null;
                // The connector takes the new designation first, so it is kept even if a later
                // step throws and null is returned.
                con.designation = designation_text;

                // A null or empty designation hides the text even when display_checked is true.
                bool show_text = (display_checked && con.designation != null && con.designation.Length > 0);
                bool gencmp = false;
                bool is_up2t = con._f2b00_ != null && con._f2b00_._f2ae9_;
                FTComponent tx_comp = is_up2t ? con.component._f262c_ : con._f2b02_;

                string[] texts = new string[1];
                if (is_up2t)
                {
                    // In up2t mode the text belongs to the component: the designation replaces the
                    // component's own, and _f2a67_ on its AutoDesignation is cleared.
                    con.component.designation = designation_text;
                    con.component.AutoDesignation._f2a67_ = false;
                    texts[0] = con.component.designation + FTConst._f2f84_;
                }
                else texts[0] = con.component.designation + "." + con.designation + FTConst._f2f84_;

                if (tx_comp != null)
                {
                    // Only a text component the circuit still resolves by ID is updated. When
                    // _f3e2_ returns null, a new text is generated instead, but only if it is to
                    // be shown.
                    FTComponent des_comp = circ._f3e2_(tx_comp.ID);
                    if (des_comp != null)
                    {
                        des_comp.GraphProps.text_box._f276a_ = texts;
                        // Visibility is changed only when the circuit's _f2011_ is Individual,
                        // while _f2719_ follows show_text in every mode.
                        if (circ._f2011_ == FTCircuit._f2010_.Individual)
                            des_comp.GraphProps.visible = show_text;
                        des_comp.GraphProps._f2719_ = show_text;
                    }
                    else gencmp = show_text;
                }
                else gencmp = show_text;

                if (gencmp)
                {
                    gen_component = new FTComponent(ObjectType.Text, con.component._f2a22_);
                    ComponentGraphics.HorizontalAlign phorizontal = ComponentGraphics.HorizontalAlign.Right;
                    ComponentGraphics.VerticalAlign pvertical = ComponentGraphics.VerticalAlign.Center;

                    // Every generated text starts from a 10 by 10 box; pl_calculate_tb_position's
                    // 5 and 10 unit shifts are sized against it.
                    gen_component.GraphProps.extent.Width = 10.0f;
                    gen_component.GraphProps.extent.Height = 10.0f;
                    // If circ.KeepOwnLayer is set, the text uses the component's layer; otherwise it
                    // uses the circuit-wide layer.
                    gen_component.GraphProps.layer = circ.KeepOwnLayer ? con.component.GraphProps.layer : circ.ActiveLayer;
                    if (is_up2t)
                    {
                        // A null connector is passed here, so the symbol-specification tier is
                        // skipped and placement starts at _f2670_.
                        gen_component.GraphProps.origin = pl_calculate_tb_position(
                            con.component, null, out phorizontal, out pvertical, ref font_size,
                            circ._f1dc5_, circ._f808_);
                        gen_component.GraphProps.text_box = new ComponentGraphics.FTTextBox(texts, "Arial", font_size, FontStyle.Regular, 0.0f, Color.Black
                              , phorizontal, pvertical, ComponentGraphics.FTTextBox.TextType._e15a_);
                        con.component._f262c_ = gen_component;
                        gen_component.OwnerObject = con.component;
                    }
                    else
                    {
                        gen_component.GraphProps.origin = pl_calculate_tb_position(con.component, con, out phorizontal, out pvertical, ref font_size,
                            circ._f1dc5_, circ._f808_);
                        gen_component.GraphProps.text_box = new ComponentGraphics.FTTextBox(texts, "Arial", font_size, FontStyle.Regular, 0.0f, Color.Black
                            , phorizontal, pvertical, ComponentGraphics.FTTextBox.TextType._e15a_);
                        con._f2b02_ = gen_component;
                        gen_component.OwnerObject = con;
                    }

                    // The text joins circ.Components before _f21c0_ runs on the circuit.
                    circ.Components.Add(gen_component);
                    circ._f21c0_();
                    con.component.GraphProps._f2718_ = 0.0f;
                    con.component.GraphProps._f2715_ = 1.0f;
                    con.component.GraphProps._f2716_ = 1.0f;
                    // The transform pivots on the owner's center. For example, origin (40, 60)
                    // with extent 20 by 10 gives (50, 65).
                    double _tx = con.component.GraphProps.origin.X + con.component.GraphProps.extent.Width / 2, 
                        _ty = con.component.GraphProps.origin.Y + con.component.GraphProps.extent.Height / 2;
                    gen_component._f2a43_(con.component,
                                           con.component.GraphProps._f0_,
                                           con.component.GraphProps._f1_,
                                           con.component.GraphProps.rotation,
                                           _tx,
                                           _ty,
                       false,false);

                    // The lines are replaced by the bare connector designation after the
                    // transform, and _f2740_ is then called on the graphics.
                    gen_component.GraphProps.text_box.Lines = new string[] { con.designation };
                    gen_component.GraphProps._f2740_();

                }


                return gen_component;
            }
            catch { }
            return null;
        }
        /// <summary>
        /// Creates a text component for each visible connector of this component that still needs
        /// one. The texts are returned as an array and are not added to any circuit here.
        /// Connectors are skipped if they already have a _f2b02_, are up2t, have an empty _f2b08_,
        /// or have nothing to name them. Connectors are also skipped if their designation is still
        /// empty or "?" after the default from _f2670_ is applied.
        /// </summary>
        public FTComponent[] _f29b2_(double default_font_size, bool text_visible, double circ_factor, ComponentLibrary desc_ref)
        {
            FTCircuit.ComponentList<FTComponent> tb_components = new FTCircuit.ComponentList<FTComponent>();
            // Enumerating this component yields its FTConnector objects.
            foreach (FTConnector _ft_con in this)
            {
                if (!_ft_con.GraphProps.visible) continue;
                if (_ft_con._f2b02_ != null) continue;
                if (_ft_con._f2b00_ != null && _ft_con._f2b00_._f2ae9_) continue; //Bei Connectoren, die Up2T sind entfällt die Designation
                if (string.IsNullOrEmpty(_ft_con._f2b08_)) continue;
                // A connector qualifies only if at least one of DKI.sym_name, _f261a_.MoName or
                // its own designation is non-empty.
                if (!(
                    !string.IsNullOrEmpty(DKI.sym_name)
                                || !string.IsNullOrEmpty(_f261a_.MoName) || !string.IsNullOrEmpty(_ft_con.designation))) continue;
                string default_designation = "";
                double font_size = default_font_size;
                ComponentGraphics.HorizontalAlign pH = ComponentGraphics.HorizontalAlign.Right;
                ComponentGraphics.VerticalAlign pV = ComponentGraphics.VerticalAlign.Center;
                var text_pos = _ft_con.Center;

                var centered = true;
                // When both _f261a_.MoName and _f26ac_ are set, the text is centered on the
                // connector. The Offset(-5, -5) moves the 10 by 10 box's corner so its middle
                // lands on the center; for example, (30, 40) becomes (25, 35).
                if (!string.IsNullOrEmpty(_f261a_.MoName) &&
                    !string.IsNullOrEmpty(_f26ac_))
                {
                    text_pos.Offset(-5, -5);
                    pH = ComponentGraphics.HorizontalAlign.Center;
                    pV = ComponentGraphics.VerticalAlign.Center;
                }
                else
                {
                    centered = false;
                    // Otherwise _f2670_ supplies the position, alignment, possibly a new font_size
                    // and a default designation, and the later transform is marked as needed.
                    text_pos = this._f2670_(desc_ref, _ft_con, out pH, out pV, ref font_size, ref default_designation, true, circ_factor);
                }

                if (string.IsNullOrEmpty(_ft_con.designation)) 
                    _ft_con.designation = default_designation;
                if (string.IsNullOrEmpty(_ft_con.designation) || _ft_con.designation == "?") continue;

                FTComponent gen_component = new FTComponent(ObjectType.Text, _f2a23_);
                gen_component.GraphProps.extent.Width = 10.0f;
                gen_component.GraphProps.extent.Height = 10.0f;
                // Layer, state and (at the end) visibility come from this component, while
                // text_visible alone decides _f2719_.
                gen_component.GraphProps.layer = GraphProps.layer;
                gen_component.GraphProps.origin = text_pos;
                gen_component.GraphProps.state = GraphProps.state;
                gen_component.GraphProps._f2719_ = text_visible;
                string[] texts = new string[1];
                texts[0] = designation + "." + _ft_con.designation + FTConst._f2f84_;
                gen_component.GraphProps.text_box = new ComponentGraphics.FTTextBox(texts, "Arial", font_size, FontStyle.Regular, 0.0f, Color.Black
                    , pH, pV, ComponentGraphics.FTTextBox.TextType._e15a_);
                _ft_con._f2b02_ = gen_component;
                gen_component.OwnerObject = _ft_con;

                tb_components.Add(gen_component);

                // Only positions that came from _f2670_ go through the owner transform. Centered
                // texts are already at their final place on the connector.
                if (!centered)
                {
                    // _f2711_ is called on both this component's graphics and the new text's
                    // graphics before the owner transform.
                    GraphProps._f2711_();
                    gen_component.GraphProps._f2711_();

                    GraphProps._f2718_ = 0.0f;
                    GraphProps._f2715_ = 1.0f;
                    GraphProps._f2716_ = 1.0f;
                    double _tx = GraphProps.origin.X + GraphProps.extent.Width / 2, _ty = GraphProps.origin.Y + GraphProps.extent.Height / 2;

                    gen_component._f2a43_(this,
                                               GraphProps._f0_,
                                               GraphProps._f1_,
                                               GraphProps.rotation,
                                               _tx,
                                               _ty,
                                               false, false);
                }

                gen_component.GraphProps.text_box.Lines = new string[] { _ft_con.designation };
                gen_component.GraphProps._f2740_();
                gen_component.GraphProps.visible = GraphProps.visible;
            }
            return tb_components.ToArray();
        }

        /// <summary>
        /// Creates one text component for insert_comp, or for this component when insert_comp is
        /// null, and adds it to circ. Placement comes from _f2670_ with no connector, and the
        /// result is returned or null on an exception. The text always uses this component's
        /// designation and ID, even when insert_comp is a different component.
        /// </summary>
        public FTComponent _f29b2_(FTComponent insert_comp, 
            FTCircuit circ, bool auto_text,
            double font_size)
        {
            try
            {
                if (insert_comp == null) insert_comp = this;

                ComponentGraphics.HorizontalAlign pH = ComponentGraphics.HorizontalAlign.Center;
                ComponentGraphics.VerticalAlign pV = ComponentGraphics.VerticalAlign.Center;
                FTComponent gen_component = new FTComponent(ObjectType.Text, insert_comp._f2a22_);
                string defdes = "?";
                // font_size is passed by ref, so a size chosen by _f2670_ is the one the text box
                // gets two steps later.
                gen_component.GraphProps.origin = insert_comp._f2670_(circ._f808_, null, out pH, out pV, ref font_size, ref defdes, true, circ._f1dc5_);

                gen_component.GraphProps.extent.Width = 10.0f;
                gen_component.GraphProps.extent.Height = 10.0f;
                gen_component.GraphProps.layer = circ.KeepOwnLayer ? insert_comp.GraphProps.layer : circ.ActiveLayer;
                string[] texts = new string[1];
                // The text is this component's designation, a dot and FTConst._f2f83_.
                texts[0] = designation + "." + FTConst._f2f83_;
                gen_component.GraphProps.text_box = new ComponentGraphics.FTTextBox(texts, "Arial", font_size, FontStyle.Regular, 0.0f, Color.Black
                    , pH, pV, ComponentGraphics.FTTextBox.TextType._e15a_);
                // _f651_ takes auto_text, and _f276c_ holds a one-element array with this
                // component's ID.
                gen_component.GraphProps.text_box._f651_ = auto_text;
                gen_component.GraphProps.text_box._f276c_ = new long[] { ID };

                circ.Components.Add(gen_component);

                // The owner links are set only when the text is for this component itself. For
                // another insert_comp the text is added with no owner.
                if (insert_comp == this)
                {
                    _f262c_ = gen_component;
                    gen_component.OwnerObject = insert_comp;
                }

                circ._f21c0_();
                insert_comp.GraphProps._f2718_ = 0.0f;
                insert_comp.GraphProps._f2715_ = 1.0f;
                insert_comp.GraphProps._f2716_ = 1.0f;
                double _tx = insert_comp.GraphProps.origin.X + insert_comp.GraphProps.extent.Width / 2, _ty = insert_comp.GraphProps.origin.Y + insert_comp.GraphProps.extent.Height / 2;
                gen_component._f2a43_(insert_comp,
                                       insert_comp.GraphProps._f0_,
                                       insert_comp.GraphProps._f1_,
                                       insert_comp.GraphProps.rotation,
                                       _tx,
                                       _ty,
                   false, false);

                return gen_component;
            }
            catch { }
            return null;
        }
        /// <summary>
        /// Marks this component as selected by setting its graphics state.
        /// </summary>
        public void SelectObject()
        {
            GraphProps.state = ComponentGraphics.State.Selected;
        }
        /// <summary>
        /// True only for objects of type _e133_ whose _f10fa_ is one of 16 listed styles. These are
        /// the 16 three-letter codes made of an opposite pair (N/S or E/W) and one letter from the
        /// other axis, with the pair either leading or trailing. Any other style gives false.
        /// </summary>
        public bool IsSWagComponent
        {
            get
            {
                ComponentGraphics.ConnectorStyle pSwagText = GraphProps._f10fa_;
                return (objectType == ObjectType._e133_ && (
                     pSwagText == ComponentGraphics.ConnectorStyle.SNW ||
                     pSwagText == ComponentGraphics.ConnectorStyle.SNE ||
                     pSwagText == ComponentGraphics.ConnectorStyle.SWE ||
                     pSwagText == ComponentGraphics.ConnectorStyle.SEW ||
                     pSwagText == ComponentGraphics.ConnectorStyle.NSW ||
                     pSwagText == ComponentGraphics.ConnectorStyle.NSE ||
                     pSwagText == ComponentGraphics.ConnectorStyle.NWE ||
                     pSwagText == ComponentGraphics.ConnectorStyle.NEW ||
                     pSwagText == ComponentGraphics.ConnectorStyle.WES ||
                     pSwagText == ComponentGraphics.ConnectorStyle.WEN ||
                     pSwagText == ComponentGraphics.ConnectorStyle.WSN ||
                     pSwagText == ComponentGraphics.ConnectorStyle.WNS ||
                     pSwagText == ComponentGraphics.ConnectorStyle.EWS ||
                     pSwagText == ComponentGraphics.ConnectorStyle.EWN ||
                     pSwagText == ComponentGraphics.ConnectorStyle.ESN ||
                     pSwagText == ComponentGraphics.ConnectorStyle.ENS));
            }
        }
        /// <summary>
        /// True only for objects of type _e133_ whose _f10fa_ is one of the four BR styles, one for
        /// each compass letter.
        /// </summary>
        public bool _f29b4_
        {
            get
            {
                ComponentGraphics.ConnectorStyle pSwagText = GraphProps._f10fa_;
                return (objectType == ObjectType._e133_ && (
                     pSwagText == ComponentGraphics.ConnectorStyle.BRE ||
                     pSwagText == ComponentGraphics.ConnectorStyle.BRN ||
                     pSwagText == ComponentGraphics.ConnectorStyle.BRS ||
                     pSwagText == ComponentGraphics.ConnectorStyle.BRW
                    ));
            }
        }
        /// <summary>
        /// Flattens this component's graphics into a single "default" layer. The real extent is
        /// moved to (0, 0), and each layer's primitives are shifted by its reference point. All
        /// connectors are gathered and re-parented to this component. Every non-marker primitive is
        /// cloned, and clones that a Hashtable key check finds already present are dropped. When
        /// optimize_lines is set, overlapping axis-aligned lines are merged.
        /// </summary>
        public void _f29b6_(bool ignore_double_prims, 
            bool ignore_double_connectors, bool optimize_lines)
        {
            FTComponent comp = this;
            // The extent is measured, the origin is zeroed and the extent is measured again. The
            // second r therefore reflects the zeroed origin, and its Left/Top are the shift
            // applied to every layer.
            RectangleD r = comp.GraphProps.GetRealExtent();
            comp.GraphProps.extent = r.Extent;
            comp.GraphProps.origin = new PointD(0f, 0f);
            r = comp.GraphProps.GetRealExtent();
            // used_prims holds connector _f2af3_ values, text extents and primitive clones as
            // keys. Whether a primitive counts as a duplicate depends on its type's Equals and
            // GetHashCode.
            Hashtable used_prims = new Hashtable();
            List<ComponentGraphics.GraphicsLayer.Primitive> lines = new List<ComponentGraphics.GraphicsLayer.Primitive>();
            List<FTConnector> connectors = new List<FTConnector>();
            int prim_index = 0;
            foreach (ComponentGraphics.GraphicsLayer layer in comp.GraphProps.Layers)
            {
                // A layer is skipped only when both get_prim_count and _f288e_ are zero or below.
                // A layer with only _f288e_ still contributes its connectors.
                if (layer.get_prim_count <= 0 && layer._f288e_ <= 0)
                    continue;
                // The layer is shifted by its reference minus the extent's corner, and the
                // reference is then zeroed so the offset is not applied twice. For example,
                // reference (5, 8) with r.Left 2 and r.Top 3 calls _f2855_(3, 5).
                layer._f2855_(layer.reference_x - r.Left, layer.reference_y - r.Top);
                layer.reference_x = 0;
                layer.reference_y = 0;
                if (layer.Connectors != null)
                {
                    foreach (FTConnector con in layer.Connectors)
                    {
                        con.component = comp;
                        if (!used_prims.ContainsKey(con.GraphProps._f2af3_))
                            used_prims.Add(con.GraphProps._f2af3_, prim_index);
                    }
                    connectors.AddRange(layer.Connectors);
                }
                if (layer.get_prim_count <= 0)
                    continue;
                foreach (ComponentGraphics.GraphicsLayer.Primitive prim in layer.Primitives)
                {
                    // Marker primitives are left out of the flattened layer.
                    if (prim.ShapeKind != ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Marker)
                    {
                        ComponentGraphics.GraphicsLayer.Primitive prim_copy = prim.Clone();

                        // For text clones, _f97_ and _f2785_ are taken from the original, and the
                        // text's real extent is registered as a key alongside the clone.
                        if (prim_copy.ShapeKind == ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Text)
                        {
                            prim_copy._f97_ = prim._f97_;
                            prim_copy._f2785_ = prim._f2785_;
                            if (!used_prims.ContainsKey(prim_copy.GetRealExtent(0, 1, 1, layer.Hatching != null)))
                                used_prims.Add(prim_copy.GetRealExtent(0, 1, 1, layer.Hatching != null), prim_index);
                        }
                        if (!used_prims.ContainsKey(prim_copy))
                        {
                            used_prims.Add(prim_copy, prim_index);
                            lines.Add(prim_copy);
                        }
                        // prim_index counts every non-marker primitive, including duplicates that
                        // were dropped.
                        prim_index++;
                    }
                }
            }
        
            List<ComponentGraphics.GraphicsLayer.Primitive> rsp = lines;

            try
            {
                // Each pass merges the current list. Passes repeat until one leaves the line count
                // unchanged, and the result of that last pass is kept.
                while (optimize_lines)
                {
                    // Coordinates and thicknesses are compared as integers scaled by 10000, so
                    // 1.23456 becomes 12346. Endpoints that agree to four decimals count as the
                    // same axis.
                    double precision = 10000;
                    rsp = new List<ComponentGraphics.GraphicsLayer.Primitive>(lines.Count);
                    Hashtable rsrp_v = new Hashtable();
                    Hashtable rsrp_h = new Hashtable();

                    foreach (ComponentGraphics.GraphicsLayer.Primitive l in lines)
                    {
                        // Only Line primitives with CAP_NONE at both ends take part in merging.
                        // Capped lines, other shapes and diagonal lines pass through unchanged.
                        if (l.ShapeKind == ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Line &&
                            l._f265c_ == LineCapStyle.CAP_NONE && l._f265d_ == LineCapStyle.CAP_NONE)
                        {
                            long raw_x1 = (long)Math.Round(l.x1 * precision);
                            long raw_y1 = (long)Math.Round(l.y1 * precision);
                            long raw_x2 = (long)Math.Round(l.x2 * precision);
                            long raw_y2 = (long)Math.Round(l.y2 * precision);

                            // The endpoints are sorted so x1 <= x2 and y1 <= y2, and the merged
                            // output loses the original direction.
                            long x1 = Math.Min(raw_x1, raw_x2);
                            long x2 = Math.Max(raw_x1, raw_x2);
                            long y1 = Math.Min(raw_y1, raw_y2);
                            long y2 = Math.Max(raw_y1, raw_y2);

                            if (x1 == x2)
                            {
                                // Vertical lines are grouped by their scaled x. Within a group
                                // each segment keeps its y range, with StartAngle as the start and
                                // end as the finish.
                                List<_c130_> segments = (List<_c130_>)rsrp_v[x1];
                                if (segments == null)
                                {
                                    segments = new List<_c130_>();
                                    rsrp_v.Add(x1, segments);
                                }

                                bool add_segment;
                                bool merged;
                                // A new range is merged only with segments of the same scaled
                                // thickness, style and color. If it lies inside one, it is
                                // dropped. If it overlaps one's end or start, that segment is
                                // removed and the range is widened. If it covers one, that segment
                                // is removed. After any removal the list is scanned again from the
                                // start. For example, [0, 20000] and a new [10000, 30000] leave
                                // one segment [0, 30000].
                                do
                                {
                                    add_segment = true;
                                    merged = false;
                                    foreach (_c130_ segment in segments)
                                    {
                                        if ((long)Math.Round(l.thickness * precision) == segment._f29b5_ &&
                                            l.style == segment.style &&
                                            FTCompare.ColorEqual(l.color, segment.color))
                                        {
                                            // The bounds are inclusive, so a range that only
                                            // touches an existing one at an end is also joined.
                                            if (y1 >= segment.StartAngle && y2 <= segment.end)
                                            {
                                                add_segment = false;
                                                break;
                                            }
                                            if (y1 >= segment.StartAngle && y1 <= segment.end && y2 >= segment.end)
                                            {
                                                segments.Remove(segment);
                                                y1 = segment.StartAngle;
                                                merged = true;
                                                break;
                                            }
                                            if (y1 <= segment.StartAngle && y2 >= segment.StartAngle && y2 <= segment.end)
                                            {
                                                segments.Remove(segment);
                                                y2 = segment.end;
                                                merged = true;
                                                break;
                                            }
                                            if (y1 <= segment.StartAngle && y2 >= segment.end)
                                            {
                                                segments.Remove(segment);
                                                merged = true;
                                                break;
                                            }
                                        }
                                    }
                                } while (merged);
                                if (add_segment)
                                    segments.Add(new _c130_(y1, y2, (long)Math.Round(l.thickness * precision), l.color, l.style));
                            }
                            else if (y1 == y2)
                            {
                                // Horizontal lines follow the same rules, grouped by scaled y and
                                // merged along x.
                                List<_c130_> segments = (List<_c130_>)rsrp_h[y1];
                                if (segments == null)
                                {
                                    segments = new List<_c130_>();
                                    rsrp_h.Add(y1, segments);
                                }

                                bool add_segment;
                                bool merged;
                                do
                                {
                                    add_segment = true;
                                    merged = false;
                                    foreach (_c130_ segment in segments)
                                    {
                                        if ((long)Math.Round(l.thickness * precision) == segment._f29b5_ &&
                                            l.style == segment.style &&
                                            FTCompare.ColorEqual(l.color, segment.color))
                                        {
                                            if (x1 >= segment.StartAngle && x2 <= segment.end)
                                            {
                                                add_segment = false;
                                                break;
                                            }
                                            if (x1 >= segment.StartAngle && x1 <= segment.end && x2 >= segment.end)
                                            {
                                                segments.Remove(segment);
                                                x1 = segment.StartAngle;
                                                merged = true;
                                                break;
                                            }
                                            if (x1 <= segment.StartAngle && x2 >= segment.StartAngle && x2 <= segment.end)
                                            {
                                                segments.Remove(segment);
                                                x2 = segment.end;
                                                merged = true;
                                                break;
                                            }
                                            if (x1 <= segment.StartAngle && x2 >= segment.end)
                                            {
                                                segments.Remove(segment);
                                                merged = true;
                                                break;
                                            }
                                        }
                                    }
                                } while (merged);
                                if (add_segment)
                                    segments.Add(new _c130_(x1, x2, (long)Math.Round(l.thickness * precision), l.color, l.style));
                            }
                            else
                                rsp.Add(l);
                        }
                        else
                            rsp.Add(l);
                    }

                    // Merged segments are turned back into CAP_NONE lines by dividing by the
                    // scale. They are appended after the unmerged primitives, in Hashtable key
                    // order.
                    foreach (long x in rsrp_v.Keys)
                    {
                        List<_c130_> segments = (List<_c130_>)rsrp_v[x];
                        foreach (_c130_ segment in segments)
                        {
                            ComponentGraphics.GraphicsLayer.Primitive line = new ComponentGraphics.GraphicsLayer.Primitive();
                            line.AddLine(x / precision, segment.StartAngle / precision, x / precision, segment.end / precision,
                                segment._f29b5_ / precision, segment.color, segment.style, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE);
                            rsp.Add(line);
                        }
                    }

                    foreach (long y in rsrp_h.Keys)
                    {
                        List<_c130_> segments = (List<_c130_>)rsrp_h[y];
                        foreach (_c130_ segment in segments)
                        {
                            ComponentGraphics.GraphicsLayer.Primitive line = new ComponentGraphics.GraphicsLayer.Primitive();
                            line.AddLine(segment.StartAngle / precision, y / precision, segment.end / precision, y / precision,
                                segment._f29b5_ / precision, segment.color, segment.style, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE);
                            rsp.Add(line);
                        }
                    }

                    if (rsp.Count == lines.Count)
                        break;

                    lines = rsp;
                }
            }
            catch
            {
                // If a pass throws, the input of that pass is used instead.
                rsp = lines;
            }

            // The extent is set from the absolute width and height of the normalized bounds, and
            // then all layers are replaced by a single "default" layer holding the kept primitives
            // and all gathered connectors.
            comp.GraphProps.extent = new SizeD(Math.Abs(r.Extent.Width), Math.Abs(r.Extent.Height));
            comp.GraphProps.Layers = null;
            comp.GraphProps.AddLayer("default");
            comp.GraphProps.Layers[0].SetPrimitives(rsp);
            comp.GraphProps.Layers[0].Connectors = connectors.ToArray();
            r = comp.GraphProps.GetRealExtent();
        }
        /// <summary>
        /// Registers this component under its ID and its containing circuit under the negated ID,
        /// then registers every connector and attribute, passing this component as the attribute's
        /// container. For example, ID 42 maps 42 to this and -42 to the circuit. The indexer
        /// overwrites existing keys, and with an ID of 0 both writes use key 0, so the circuit
        /// entry replaces the component.
        /// </summary>
        public void _f211c_(Hashtable id_table, FTCircuit containing_circ)
        {
            id_table[ID] = this;
            id_table[-ID] = containing_circ;
            foreach (FTConnector _ft_con in this)
                _ft_con._f211c_(id_table, containing_circ);
            foreach (ComponentAttribute ca in _f2a5e_)
                ca._f211c_(id_table, this);
        }
        /// <summary>
        /// When AutoDesignation._f2a67_ is set, the flag matching its designating system is
        /// returned. Otherwise, or for a system not listed, the result is do_frame_free_input.
        /// </summary>
        public bool _f29c3_(bool do_frame_fluidic, bool do_frame_electric, 
            bool do_frame_user_defined, bool do_frame_free_input)
        {
            if (AutoDesignation._f2a67_)
            {
                if (AutoDesignation.designating_system == DesignatingSystem._e16b_)
                    return do_frame_fluidic;
                else if (AutoDesignation.designating_system == DesignatingSystem.Electric)
                    return do_frame_electric;
                else if (AutoDesignation.designating_system == DesignatingSystem.UserDefined)
                    return do_frame_user_defined;
                else if (AutoDesignation.designating_system == DesignatingSystem.FreeInput1)
                    return do_frame_free_input;
            }
            return do_frame_free_input;
        }
        public bool _f29c3_(DesignationFormat format)
        {
            // Passes the format's four flags in the order fluidic, electric, user defined, free
            // input.
            return _f29c3_(format._f11ab_, format._f11ac_, format._f124f_, format._f1250_);
        }
        /// <summary>
        /// Decides by the prefix of _f261a_.MoName. "ET." answers with electric, while "Hyd." and
        /// "Pneu." answer with fluid. The match is case-sensitive. A false flag, a missing MoName
        /// or any other prefix gives false; for example, "Hyd.Pump" with fluid false gives false.
        /// </summary>
        public bool _f29c3_(bool fluid, bool electric)
        {
            try
            {
                if (_f261a_ != null && _f261a_.MoName != null)
                {
                    if (_f261a_.MoName.StartsWith("ET."))
                    {
                        if (electric) return true;
                    }
                    if (_f261a_.MoName.StartsWith("Hyd."))
                    {
                        if (fluid) return true;
                    }
                    if (_f261a_.MoName.StartsWith("Pneu."))
                    {
                        if (fluid) return true;
                    }
                }
            }
            catch { }

            return false;
        }

        public void _f29c4_(double sx, double sy, double cx, double cy, bool mirror_owned_text)
        {
            // Applies _f2a43_ to this component with the given sx, sy, zero rotation and the pivot
            // (cx, cy).
            _f2a43_(this, sx, sy, 0, cx, cy, true, true);
        }
        /// <summary>
        /// Returns an angle for owned text. A component owner not of type _e13a_ gives 0. A
        /// component owner of type _e13a_, or the component of a connector owner, supplies its
        /// rotation in place of deg. The angle is lifted by 360 until non-negative, and angles
        /// strictly between 90 and 270 are turned by 180. For example, 200 gives 20, -90 gives 270,
        /// and 90 stays 90.
        /// </summary>
        public double _f29c5_(double deg)
        {
            try
            {
                FTComponent pp;
                if (OwnerObject != null && OwnerObject is FTComponent)
                {
                    if (OwnerObject.objectType != ObjectType._e13a_)
                        return 0;
                    pp = (FTComponent)OwnerObject;
                    deg = pp.GraphProps.rotation;
                }
                if (OwnerObject != null && OwnerObject is FTConnector)
                {
                    FTConnector pct = (FTConnector)OwnerObject;
                    if (pct.component != null)
                    {
                        FTComponent pcold = pct.component;
                        deg = pcold.GraphProps.rotation;
                    }
                }

                while (deg < 0)
                    deg += 360;
                if (deg > 90 && deg < 270)
                    return deg - 180;
                else
                    return deg;
            }
            catch { }

            return deg;
        }
        /// <summary>
        /// Rotates this object by deg around (cx, cy), then its group children the same way. Owned
        /// text sets rotate_owned_text false, so its rotation is replaced by the angle from
        /// _f29c5_.
        /// </summary>
        public void _f29c6_(double deg, double cx, double cy, bool rotate_owned_text)
        {
            //Drehung
            double new_x, new_y;
            // The box center is rotated around the pivot and the origin is rebuilt from the new
            // center. For example, a 10 by 10 box at (0, 0) rotated about (5, 5) keeps its origin.
            new_x = FTObject.RotateCoordinate(1, deg,
                                       GraphProps.origin.X + (GraphProps.extent.Width / 2) - cx,
                                       GraphProps.origin.Y + (GraphProps.extent.Height / 2) - cy) + cx - (GraphProps.extent.Width / 2);
            new_y = FTObject.RotateCoordinate(0, deg,
                                       GraphProps.origin.X + (GraphProps.extent.Width / 2) - cx,
                                       GraphProps.origin.Y + (GraphProps.extent.Height / 2) - cy) + cy - (GraphProps.extent.Height / 2);
            GraphProps.origin.X = new_x;
            GraphProps.origin.Y = new_y;

            GraphProps.rotation += deg;
            // Only a text box that is not told to rotate freely, and that has an owner or sits in
            // a cross-reference group, gets its angle replaced.
            if (GraphProps.text_box != null && !rotate_owned_text &&
                (OwnerObject != null || (GroupParent != null && GroupParent.is_cross_reference_object)))
            {
                GraphProps.rotation = _f29c5_(GraphProps.rotation);
            }

            // Only angles at or above 360 are reduced, and a negative result stays negative.
            while (GraphProps.rotation >= 360)
                GraphProps.rotation -= 360;
            if (GroupChildren != null)
            {
                foreach (FTComponent child in GroupChildren)
                {
                    // Children are always rotated with rotate_owned_text false, so owned texts
                    // among them get their angle replaced.
                    child._f29c6_(deg, cx, cy, false);
                }
            }

        }

        /// <summary>
        /// Copies a catalog article into this component's DKI data. Each attribute gets a name from
        /// FTConst, a label translated with SharedResources.TranslateTo into lang, and the
        /// article's value. Part number, type and four further fields are always written, while the
        /// others depend on the article's data or on with_price.
        /// </summary>
        public void _f264c_(FTFileIO.CatalogArticle dbs, string lang, bool with_price)
        {
            FTComponent comp = this;
            comp.DKI._f133c_ = dbs._f2a93_;
            comp.DKI.part_nr = dbs.partno;
            //синхронизация с базой
            comp.DKI.SetAttribute(FTConst._f2f5b_, SharedResources.TranslateTo(FTConst._f2f5b_, lang), dbs.partno, "");
            // This value is written only when _fbf7_ holds exactly one entry, and that entry's
            // ToString() result is stored.
            if (dbs._fbf7_ != null && dbs._fbf7_.Count == 1)
                comp.DKI.SetAttribute(FTConst._f2f5c_, SharedResources.TranslateTo(FTConst._f2f5c_, lang), dbs._fbf7_[0].ToString(), "");
            if (dbs.sym != null && dbs.sym.Length > 0)
                comp.DKI.SetAttribute(FTConst._f2f5a_, SharedResources.TranslateTo(FTConst._f2f5a_, lang), dbs.sym, "");
            // The item count is written only when the article's _f14bc_ is false.
            if (!dbs._f14bc_)
                comp.DKI.SetAttribute("~DKIAmountOfItems", SharedResources.TranslateTo("~DKIAmountOfItems", lang), dbs.count.ToString(), "");
            if (dbs._f940_ != null && dbs._f940_.Length > 0)
                comp.DKI.SetAttribute(FTConst._f2f65_, SharedResources.TranslateTo(FTConst._f2f65_, lang), dbs._f940_, "");
            // The price text comes from _c1a8_.Price with _f37e3_ and the translated
            // "~DKIOnRequest" text.
            if (with_price)
                comp.DKI.SetAttribute(FTConst._f2f7d_, SharedResources.TranslateTo(FTConst._f2f7d_, lang), _c1a8_.Price(dbs._f37e3_, SharedResources.TranslateTo("~DKIOnRequest", lang)), "");
            comp.DKI.SetAttribute(FTConst._f2f5d_, SharedResources.TranslateTo(FTConst._f2f5d_, lang), dbs.type, "");
            comp.DKI.SetAttribute(FTConst._f2f61_, SharedResources.TranslateTo(FTConst._f2f61_, lang), dbs._f37f1_, "");
            comp.DKI.SetAttribute(FTConst._f2f62_, SharedResources.TranslateTo(FTConst._f2f62_, lang), dbs._f14c1_, "");
            comp.DKI.SetAttribute(FTConst._f2f63_, SharedResources.TranslateTo(FTConst._f2f63_, lang), dbs._f14c2_, "");
            comp.DKI.SetAttribute(FTConst._f2f64_, SharedResources.TranslateTo(FTConst._f2f64_, lang), dbs._f14c4_, "");
            if (dbs._ffd1_ != null && dbs._ffd1_.Length > 0)
                comp.DKI.SetAttribute(FTConst._f2f67_, SharedResources.TranslateTo(FTConst._f2f67_, lang), dbs._ffd1_, "");
            // When the article's _f2a93_ was null, an _f2f58_ attribute with a fixed name is set
            // on the component itself, not on DKI.
            if (comp.DKI._f133c_ == null)
                comp.SetAttribute(FTConst._f2f58_, "Zallevia", "");
            if (dbs._f14c5_ != null && dbs._f14c5_.Count > 0)
            {
                // Extra entries need at least two strings, holding a name and a value, and are
                // skipped when FTConst._f2f71_ accepts the name. The fourth argument is false only
                // for the _f2f58_ name.
                foreach (string[] entry in dbs._f14c5_)
                    if (entry != null && entry.Length > 1 &&
                        !FTConst._f2f71_(entry[0]))
                        comp.SetAttribute(entry[0], entry[1], "",
                            entry[0] != FTConst._f2f58_);
            }
        }
    }
}
