/*
 * Fills the component properties dialog from one component, looked up by the id in _f5a_. _f72_
 * runs from top to bottom while the circuit is locked and layout is suspended. Along the way it
 * removes the tabs that do not fit the component's type or data through _f60_ and fills the
 * controls of the tabs that stay. It may also write a few values back, namely a missing parameter
 * set and the link strings of the text box. At the end it picks the selected tab, first from the
 * component type and then from the requested start tab. Many steps sit in catch blocks that hide a
 * control or keep its default when reading the component throws.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GalriVia;
using System.Drawing;
using System.Text.RegularExpressions;
namespace EvviVan
{
    public partial class ComponentPropertiesDialog
    {
        /// <summary>
        /// Returns false and closes the dialog when the id no longer resolves in the circuit, and
        /// otherwise fills the tabs and returns true. A repeated call skips some setup: tab
        /// selection depends on this.Visible, and the variants page is only built while
        /// TabPageSymbolVariants is null.
        /// </summary>
        public bool _f72_()
        {
            // A null result ends the method before any lock is taken or layout is suspended, so
            // nothing has to be undone on that path.
            FTComponent component = circ._f3e2_(_f5a_);
            if (component == null)
            {
                this.Close();
                return false;
            }
            // Paired with circ.Unlock() at the end of the method. The early return above happens
            // before this call, so no matching call is needed there.
            this.circ.Lock();
            // Layout stays suspended until ResumeLayout and PerformLayout at the end, so the many
            // Visible and Location changes below are laid out in one pass.
            this.SuspendLayout();

            // When _f2a33_ is set, _f2a49_ runs before any value is read, so every control below
            // shows the component as it is after that call.
            if (component._f2a33_)
                component._f2a49_();

            // The tab in tabEventHandlers is removed first for every component. It is handled again near the
            // end, where it is only filled if it is still in the tab control.
            _f60_(tabEventHandlers);

            // The title is the designation, two spaces, then the translated title text. A null
            // designation just leaves the spaces and the title, because string concatenation
            // treats null as empty.
            string text = component.designation + "  ";
            text += SharedResources.TransProg("~TitleObjectProperties");
            this.Text = text;

            // pageno is later assigned to _faa9_.SelectedIndex. It stays 0 by default, becomes 1
            // when _f2700_ is positive, and becomes 2 when the auto designation refers to another
            // component.
            _fab5_.Visible = false;
            int pageno = 0;
            SharedResources.TranslationIds sw;
            // _fa96_ is enabled only when _f2596_ returns a result with at least one id. A null
            // result, an empty list or an exception from the lookup all disable it.
            try {
                sw = SharedResources._f2596_(circ, prj);
                if (sw != null && sw.ids.Count > 0) _fa96_.Enabled = true;
                else _fa96_.Enabled = false;
            }
            catch
            {
                _fa96_.Enabled = false;
            }
            DrawPreview(component);
            this.PopulateLayerList();
            // For a terminal strip, _f834_ runs first and _fa84_ is then set to the row count of
            // _fa83_ minus one, so 5 rows give 4.
            if (component.TerminalStrip != null)
            {
                _f834_(component.TerminalStrip);
                _fa84_.Value = _fa83_.Rows.Count - 1;
            }
            // The decimal assignment is wrapped in an empty catch. If the conversion or the
            // assignment throws, _fa9d_ keeps the value it already had.
            if (component._e139_ != null)
            {
                _f838_(component._e139_);
                try {
                _fa9d_.Value = (decimal)component._e139_._f18f7_;
                }
                catch {
                }
            }
            // These are the same five controls whose Items are searched and whose SelectedIndex is
            // set to 0 in the event handler section, and they are passed to _f957_ before that
            // section runs.
            _f957_(_fa19_);
            _f957_(_fa18_);
            _f957_(_fa17_);
            _f957_(_fa16_);
            _f957_(_fa15_);
            // _f809_ is reset to 0 and becomes 2 to 10 only when the model name matches a
            // directional valve with that pin count. It then decides whether _f854_ runs or the
            // _fa1c_ tab is removed, and later whether the _fa85_ tab may stay.
            _f809_ = 0;
            // The pneumatic library component is the default. The hydraulic one replaces it,
            // together with the "Hyd" prefix, only when _f2a2e_ is set.
            FTComponent cable_property_lib_component = SharedResources._f2535_;
            if (component._f261a_.MoName != null)
            {
                // The prefix builds the expected model names. A component named
                // "Pneu.DirectionalValve.FourPins" without _f2a2e_ sets _f809_ to 4, but with
                // _f2a2e_ set only "Hyd.DirectionalValve.FourPins" would match.
                string prefix = "Pneu";
                if (component._f2a2e_)
                {
                    cable_property_lib_component = SharedResources._f2536_;
                    prefix = "Hyd";
                    // In the hydraulic case _fa35_ and _fa34_ are hidden, and _fa37_ and _fa36_
                    // move up to the Y positions of those controls while keeping their own X.
                    _fa35_.Visible = _fa34_.Visible = false;
                    _fa37_.Location = new Point(_fa37_.Location.X, _fa35_.Location.Y);
                    _fa36_.Location = new Point(_fa36_.Location.X, _fa34_.Location.Y);
                    _fa40_.Text = _fa3c_.Text = SharedResources.TransProg("~LabelHydraulically");
                }
                if (component._f261a_.MoName == prefix + ".DirectionalValve.TwoPins")
                    _f809_ = 2;
                else if (component._f261a_.MoName == prefix + ".DirectionalValve.ThreePins")
                    _f809_ = 3;
                else if (component._f261a_.MoName == prefix + ".DirectionalValve.FourPins")
                    _f809_ = 4;
                else if (component._f261a_.MoName == prefix + ".DirectionalValve.FivePins")
                    _f809_ = 5;
                else if (component._f261a_.MoName == prefix + ".DirectionalValve.SixPins")
                    _f809_ = 6;
                else if (component._f261a_.MoName == prefix + ".DirectionalValve.SevenPins")
                    _f809_ = 7;
                else if (component._f261a_.MoName == prefix + ".DirectionalValve.EightPins")
                    _f809_ = 8;
                else if (component._f261a_.MoName == prefix + ".DirectionalValve.NinePins")
                    _f809_ = 9;
                else if (component._f261a_.MoName == prefix + ".DirectionalValve.TenPins")
                    _f809_ = 10;
            }
            if (_f809_ > 0)
            {
                _f854_(component, cable_property_lib_component, _f809_);
            }
            else
            {
                _f60_(_fa1c_);
            }
            // _f2a28_ is checked before _f2a2b_, and each passes its own library component to
            // _f84a_. When neither flag is set, the _fa43_ tab is removed.
            if (component._f2a28_)
                _f84a_(component, SharedResources._f2533_);
            else if (component._f2a2b_)
                _f84a_(component, SharedResources._f2534_);
            else
                _f60_(_fa43_);
            try
            {
                // _fa90_ is shown only when _f2ae5_ returns a connector, and it is enabled only
                // when _f991_ returns a non-null result for that connector. Any exception hides
                // it.
                FTConnector c = component._f2ae5_();
                if (c != null)
                {
                    this._fa90_.Visible = true;
                    FTCircuit found_circuit = null;
                    this._fa90_.Enabled = (_f991_(c, ref found_circuit) != null);
                }
                else
                    this._fa90_.Visible = false;
            }
            catch
            {
                this._fa90_.Visible = false;
            }
            try
            {
                // _fa97_ is offered only for components without a text box that are not a
                // terminal, terminal strip, line end, cable or _e133_ object. Its check mirrors
                // _f2ac6_._f2a10_ and is false when _f2ac6_ is null.
                if (component.GraphProps.text_box == null && component.objectType != FTObject.ObjectType.Terminal && component.objectType != FTObject.ObjectType.TerminalStrip && component.objectType != FTObject.ObjectType.LineEnd && component.objectType != FTObject.ObjectType.Cable && component.objectType != FTObject.ObjectType._e133_)
                {
                    _fa97_.Visible = true;
                    _fa97_.Checked = component._f2ac6_ != null && component._f2ac6_._f2a10_;
                }
                else
                    _fa97_.Visible = false;
            }
            catch
            {
                _fa97_.Visible = false;
            }
            // Removes the tab in tabDrawingProperties only when there are no drawable primitives, no text box
            // and the _f2a33_ flag is false.
            if (component.GraphProps.Layers == null || 
                component.GraphProps.Layers.Length < 1 || 
                component.GraphProps.Layers[0].get_prim_count < 1)
                if (component.GraphProps.text_box == null && !component._f2a33_)
                    _f60_(tabDrawingProperties);

            // The scale values and the rotation are formatted through the format provider _f3a_
            // rather than the UI culture, so the separators follow that provider.
            _f6a0_.Text = string.Format(_f3a_, "{0:G29}", component.GraphProps._f0_);
            _f6a1_.Text = string.Format(_f3a_, "{0:G29}", component.GraphProps._f1_);
            _f69c_.Text = string.Format(_f3a_, "{0:G29}", component.GraphProps.rotation);
            // Each length is paired with its own control: _f872_ runs on the control, then
            // ConvertLength formats the value with it. X uses _fa7f_, Y uses _fa7e_, width uses
            // _fa81_ and height uses _fa80_.
            _f872_(_fa7f_);
            _fa74_.Text = ConvertLength(component.GraphProps.origin.X, _fa7f_);
            _f872_(_fa7e_);
            _fa75_.Text = ConvertLength(component.GraphProps.origin.Y, _fa7e_);
            _f872_(_fa81_);
            _fa6a_.Text = ConvertLength(component.GraphProps.extent.Width, _fa81_);
            _f872_(_fa80_);
            _fa6b_.Text = ConvertLength(component.GraphProps.extent.Height, _fa80_);
            _fa77_.color = component.GraphProps.color;
            // A transparent component colour makes the picker show black, disables it together
            // with _f69a_, and unchecks _f6a2_. Any other colour checks _f6a2_.
            if (FTCompare.ColorEqual(component.GraphProps.color, Color.Transparent))
            {
                _fa77_.color = Color.Black;
                _fa77_.Enabled = false;
                _f69a_.Enabled = false;
                _f6a2_.Checked = false;
            }
            else
                _f6a2_.Checked = true;
            // Only the shape types _e138_, _e135_, _e137_ and _e136_ read the first primitive of
            // layer 0. Every other type goes to the last else branch, which hides all the controls
            // this branch would fill.
            if (component.objectType == FTObject.ObjectType._e138_ ||
                component.objectType == FTObject.ObjectType._e135_ ||
                component.objectType == FTObject.ObjectType._e137_ ||
                component.objectType == FTObject.ObjectType._e136_)
            {
                FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] g = component.GraphProps.Layers[0].Primitives;
                // The shape controls are filled only when layer 0 has a primitive array and
                // _f288d_ equals 1. Otherwise the inner else hides the fill and hatch controls and
                // _f691_, but leaves style, thickness and caps visible.
                if (g != null && component.GraphProps.Layers[0]._f288d_ == 1)
                {
                    // _e138_, _e137_ and _e136_ take both cap values from the first primitive.
                    // _e135_ hides the four cap controls instead.
                    if (component.objectType == FTObject.ObjectType._e138_ ||
                        component.objectType == FTObject.ObjectType._e137_ ||
                        component.objectType == FTObject.ObjectType._e136_)
                    {
                        _f68e_.cap = g[0]._f265c_;
                        _f694_.cap = g[0]._f265d_;
                    }
                    else
                    {
                        _f696_.Visible = false;
                        _f68e_.Visible = false;
                        _f695_.Visible = false;
                        _f694_.Visible = false;
                    }
                    // The picker is enabled again here even if the transparent check above
                    // disabled it. A transparent component colour is replaced by the primitive's
                    // own colour, and _f6a2_ is forced on and then hidden.
                    _fa77_.Enabled = true;
                    if (FTCompare.ColorEqual(component.GraphProps.color, Color.Transparent))
                        _fa77_.color = g[0].color;
                    _f6a2_.Checked = true;
                    _f6a2_.Visible = false;
                    // Of the four shape types only _e138_ gets past this test. For it the fill and
                    // hatch controls are hidden and _f642_ is moved to where _f6a2_ sits.
                    if (component.objectType != FTObject.ObjectType._e135_ &&
                        component.objectType != FTObject.ObjectType._e137_ &&
                        component.objectType != FTObject.ObjectType._e136_)
                    {
                        _f69a_.Visible = false;
                        _f6b9_.Visible = false;
                        _faba_.Visible = false;
                        _f6ba_.Visible = false;
                        _f6bd_.Visible = false;
                        _f6be_.Visible = false;
                        _f6bf_.Visible = false;
                        if (component.objectType == FTObject.ObjectType._e138_)
                        {
                            _f642_.Location = new Point(_f6a2_.Location.X, _f6a2_.Location.Y);
                            _f642_.Visible = true;
                        }
                    }
                    else
                    {
                        // For _e135_, _e137_ and _e136_, _f642_ also takes _f6a2_'s location. A
                        // non-transparent _f20b0_ on the primitive checks _f69a_ and shows that
                        // colour in _f6b9_. A transparent one unchecks _f69a_ and shows a disabled
                        // black.
                        _f642_.Location = new Point(_f6a2_.Location.X, _f6a2_.Location.Y);
                        _f642_.Visible = true;
                        if (!FTCompare.ColorEqual(g[0]._f20b0_, Color.Transparent))
                        {
                            _f69a_.Checked = true;
                            _f6b9_.Enabled = true;
                            _f6b9_.color = g[0]._f20b0_;
                        }
                        else
                        {
                            _f69a_.Checked = false;
                            _f6b9_.Enabled = false;
                            _f6b9_.color = Color.Black;
                        }

                        // Hatching on layer 0 checks _f6ba_ and loads _f6be_ with the settings
                        // that _f279d_ builds from circ._f1dc5_. Without hatching, _f6be_ is
                        // disabled.
                        if (component.GraphProps.Layers[0].Hatching != null)
                        {
                            _f6ba_.Checked = true;
                            _f6be_.Enabled = true;
                            _f6be_.Settings = component.GraphProps.Layers[0].Hatching._f279d_(circ._f1dc5_);
                        }
                        else
                        {
                            _f6ba_.Checked = false;
                            _f6be_.Enabled = false;
                        }

                    }
                    _f693_.style = g[0].style;
                    _f68b_.thickness = g[0].thickness;
                    // Only _e137_ fills the angle fields. StartAngle and end go through plain
                    // ToString and so use the current culture, unlike the fields formatted with
                    // _f3a_ above. _f6c0_ and _f6c1_ are always set to opposite states.
                    if (component.objectType == FTObject.ObjectType._e137_)
                    {
                        _f68f_.Text = g[0].StartAngle.ToString();
                        _f68d_.Text = g[0].end.ToString();
                        _f6c0_.Checked = g[0]._f27a6_;
                        _f6c1_.Checked = !_f6c0_.Checked;

                    }
                    else
                    {
                        _f691_.Visible = false;
                        _f6bf_.Visible = false;
                    }
                    // For _e135_, _e137_ and _e138_ some text boxes are overwritten with shape
                    // values, and the raw numbers are also kept in fields such as _f807_ and
                    // old_height_ry. Any other shape type that gets here, which means _e136_,
                    // hides _fa67_ instead.
                    if (component.objectType == FTObject.ObjectType._e135_ ||
                        component.objectType == FTObject.ObjectType._e138_ ||
                        component.objectType == FTObject.ObjectType._e137_)
                    {
                        if (component.objectType == FTObject.ObjectType._e135_)
                        {
                            // _e135_ shows the primitive's own w and h in the width and height
                            // boxes instead of the component extent.
                            _f807_ = g[0].w;
                            _fa6a_.Text = ConvertLength(g[0].w, _fa81_);
                            old_height_ry = g[0].h;
                            _fa6b_.Text = ConvertLength(g[0].h, _fa80_);
                        }
                        else if (component.objectType == FTObject.ObjectType._e137_)
                        {
                            // _e137_ relabels the fields as centre and radii. The centre is the
                            // middle of the component box plus the primitive's offset: origin (10,
                            // 20), extent (40, 30), x1 = 2 and y1 = -1 give cx = 10 + 20 + 2 = 32
                            // and cy = 20 + 15 - 1 = 34.
                            _fa73_.Text = SharedResources.TransProg("~LabelCircleCenter") + " cx";
                            _fa72_.Text = SharedResources.TransProg("~LabelCircleCenter") + " cy";
                            _fa74_.Text = ConvertLength(component.GraphProps.origin.X + component.GraphProps.extent.Width / 2.0 + g[0].x1, _fa7f_);
                            _fa75_.Text = ConvertLength(component.GraphProps.origin.Y + component.GraphProps.extent.Height / 2.0 + g[0].y1, _fa7e_);
                            _fa69_.Text = SharedResources.TransProg("~LabelRadius") + " rx";
                            _fa68_.Text = SharedResources.TransProg("~LabelRadius") + " ry";
                            _f807_ = g[0].r1;
                            _fa6a_.Text = ConvertLength(g[0].r1, _fa81_);
                            old_height_ry = g[0]._f2797_;
                            _fa6b_.Text = ConvertLength(g[0]._f2797_, _fa80_);
                        }
                        else if (component.objectType == FTObject.ObjectType._e138_)
                        {
                            // _e138_ is drawn as a line of length w centred on the box middle. Its
                            // end points are the middle plus the offsets (-w/2, 0) and (w/2, 0),
                            // each passed through RotateCoordinate with the component rotation.
                            // For origin (0, 0) and extent (40, 10) the middle is (20, 5).
                            double x = component.GraphProps.origin.X + component.GraphProps.extent.Width / 2.0;
                            double y = component.GraphProps.origin.Y + component.GraphProps.extent.Height / 2.0;

                            double sx = x + FTObject.RotateCoordinate(1, component.GraphProps.rotation, -g[0].w / 2.0, 0.0);
                            double sy = y + FTObject.RotateCoordinate(0, component.GraphProps.rotation, -g[0].w / 2.0, 0.0);
                            double ex = x + FTObject.RotateCoordinate(1, component.GraphProps.rotation, g[0].w / 2.0, 0.0);
                            double ey = y + FTObject.RotateCoordinate(0, component.GraphProps.rotation, g[0].w / 2.0, 0.0);
                            // The origin boxes now show the start point and the width and height
                            // boxes show the end point. All four raw values are stored for later
                            // comparison with edited text.
                            _f806_ = sx;
                            _fa74_.Text = ConvertLength(sx, _fa81_);
                            old_top_cy = sy;
                            _fa75_.Text = ConvertLength(sy, _fa81_);
                            _f807_ = ex;
                            _fa6a_.Text = ConvertLength(ex, _fa81_);
                            old_height_ry = ey;
                            _fa6b_.Text = ConvertLength(ey, _fa81_);
                            _fa71_.Text = SharedResources.TransProg("~LineStartPoint");
                            _fa67_.Text = SharedResources.TransProg("~LineEndPoint");

                            _fa73_.Text = SharedResources.TransProg("                    x");
                            _fa72_.Text = SharedResources.TransProg("                    y");
                            _fa69_.Text = SharedResources.TransProg("                    x");
                            _fa68_.Text = SharedResources.TransProg("                    y");
                        }
                    }
                    else
                        _fa67_.Visible = false;
                }
                else
                {
                    _f6b9_.Visible = false;
                    _f69a_.Visible = false;
                    _faba_.Visible = false;
                    _f6bf_.Visible = false;
                    _f6ba_.Visible = false;
                    _f6bd_.Visible = false;
                    _f6be_.Visible = false;
                    _f691_.Visible = false;
                }
            }
            else
            {
                _f6b9_.Visible = false;
                _f69a_.Visible = false;
                _faba_.Visible = false;
                _f6bf_.Visible = false;
                _f6ba_.Visible = false;
                _f6bd_.Visible = false;
                _f6be_.Visible = false;
                _f691_.Visible = false;
                _f69b_.Visible = false;
                _fa76_.Visible = false;
                _f693_.Visible = false;
                _f68b_.Visible = false;
                _f696_.Visible = false;
                _f68e_.Visible = false;
                _f695_.Visible = false;
                _f694_.Visible = false;
                _fa67_.Visible = false;
            }
            // A component without a parameter set gets one from _f76e_._f3919_, if _f76e_ exists.
            // The circuit is then marked changed, because merely opening the dialog has altered
            // the model.
            if (component._f261a_.Parameter == null && _f76e_ != null)
            {
                component._f261a_.Parameter = this._f76e_._f3919_();
                circ.SetChangedFlag();
            }
            // The part number is taken from DKI part_nr, then from the component attribute under
            // FTConst._f2f5b_, then from the same attribute on DKI. Empty strings count as
            // missing, and if all three are empty _f9ed_ keeps its text.
            if (component.DKI.sym_name != null)
                _f9ec_.Text = component.DKI.sym_name;
            if (!string.IsNullOrEmpty(component.DKI.part_nr))
                _f9ed_.Text = component.DKI.part_nr;
            else if (!string.IsNullOrEmpty(component.GetAttributeValue(FTConst._f2f5b_)))
                _f9ed_.Text = component.GetAttributeValue(FTConst._f2f5b_);
            else if (!string.IsNullOrEmpty(component.DKI.GetAttributeValue(FTConst._f2f5b_)))
                _f9ed_.Text = component.DKI.GetAttributeValue(FTConst._f2f5b_);
            if (component.designation != null)
                _f9fe_.Text = component.designation;
            // The description follows the same order, except that a DKI description that is empty
            // but not null still wins over the attributes.
            if (component.DKI.description != null)
                DescriptionTextBox.Text = component.DKI.description;
            else if (!string.IsNullOrEmpty(component.GetAttributeValue(FTConst._f2f60_)))
                DescriptionTextBox.Text = component.GetAttributeValue(FTConst._f2f60_);
            else if (!string.IsNullOrEmpty(component.DKI.GetAttributeValue(FTConst._f2f60_)))
                DescriptionTextBox.Text = component.DKI.GetAttributeValue(FTConst._f2f60_);
            _f6a5_.Checked = component._f64d_;
            // The designation counts as shown when its label object _f262c_ is visible and still
            // present in the circuit. A component without an owner also counts when its text box
            // has _f2775_ set and holds exactly one line equal to the designation plus
            // FTConst._f2f84_.
            FTComponent designation_label = component._f262c_;
            bool designation_shown = designation_label != null && designation_label.GraphProps.visible && circ._f3e2_(designation_label.ID) != null;
            if (!designation_shown && component.OwnerObject == null && component.GraphProps.text_box != null &&
                component.GraphProps.text_box._f2775_ && component.GraphProps.text_box._f276a_ != null &&
                component.GraphProps.text_box._f276a_.Length == 1 &&
                component.GraphProps.text_box._f276a_[0].Equals(component.designation + FTConst._f2f84_))
                designation_shown = true;
            _f9ff_.Checked = designation_shown;
            try
            {
                // The variants tab is built at most once while TabPageSymbolVariants stays set. It
                // is built from the graphics' _f270e_ list or, when that list is null, from layers
                // whose names start with VARIANT0_.
                if (TabPageSymbolVariants == null)
                {
                    bool has_variants = component.GraphProps._f270e_ != null;
                    if (has_variants)
                    {
                        TabPageSymbolVariants = new TabPage("Varianten");
                        SharedResources.TranslateControls(TabPageSymbolVariants);
                        tabControlProperties.TabPages.Add(TabPageSymbolVariants);
                        // Each _f270e_ entry becomes one row: its translated description, its
                        // translated option texts in order, and _f1e21_ set to the position of the
                        // option whose id equals _f270d_. If no id matches, _f1e21_ keeps its
                        // default.
                        List<SymbolVariantsPage._cd7_> variants = new List<SymbolVariantsPage._cd7_>();
                        foreach (FTComponent.ComponentGraphics._c129_ variant in component.GraphProps._f270e_)
                        {
                            SymbolVariantsPage._cd7_ entry = new SymbolVariantsPage._cd7_();
                            entry.description = SharedResources.TransProg(variant.descr);
                            List<string> values = new List<string>();
                            int index = 0;
                            foreach (FTComponent.ComponentGraphics._c129_._c12a_ option in variant.options)
                            {
                                values.Add(SharedResources.TransProg(option.descr));
                                if (variant._f270d_ == option.id)
                                    entry._f1e21_ = index;
                                index++;
                            }
                            entry.values = values.ToArray();
                            variants.Add(entry);
                        }
                        // _f83b_ is passed to the page as its preview update callback, and the
                        // page fills the whole tab.
                        _f81d_ = new SymbolVariantsPage(variants, new SymbolVariantsPage.PreviewUpdateDelegate(_f83b_));
                        TabPageSymbolVariants.Controls.Add(_f81d_);
                        _f81d_.Dock = DockStyle.Fill;
                    }
                    else
                    {
                        // The first layer whose name starts with VARIANT0_ is enough to create the
                        // tab. The loop below then collects all such layers.
                        foreach (FTComponent.ComponentGraphics.GraphicsLayer layer in component.GraphProps.Layers)
                            if (layer.name.StartsWith("VARIANT0_"))
                            {
                                has_variants = true;
                                break;
                            }
                        if (has_variants)
                        {
                            TabPageSymbolVariants = new TabPage("Varianten");
                            SharedResources.TranslateControls(TabPageSymbolVariants);
                            tabControlProperties.TabPages.Add(TabPageSymbolVariants);
                            SymbolVariantsPage._cd7_ entry = new SymbolVariantsPage._cd7_();
                            entry.description = "Trennscheiben-Position";
                            List<string> values = new List<string>();
                            int index = 0;
                            foreach (FTComponent.ComponentGraphics.GraphicsLayer layer in component.GraphProps.Layers)
                                if (layer.name.StartsWith("VARIANT0_"))
                                {
                                    // Each value is the number after the prefix, parsed and
                                    // printed again, so "VARIANT0_03" is listed as "3". A
                                    // non-numeric suffix makes int.Parse throw into the catch
                                    // below. When several matching layers are visible, the last
                                    // one gives the selected index.
                                    values.Add(int.Parse(layer.name.Substring("VARIANT0_".Length)).ToString());
                                    if (layer.visible)
                                        entry._f1e21_ = index;
                                    index++;
                                }
                            entry.values = values.ToArray();
                            List<SymbolVariantsPage._cd7_> variants = new List<SymbolVariantsPage._cd7_>();
                            variants.Add(entry);
                            _f81d_ = new SymbolVariantsPage(variants, new SymbolVariantsPage.PreviewUpdateDelegate(_f83b_));
                            TabPageSymbolVariants.Controls.Add(_f81d_);
                            _f81d_.Dock = DockStyle.Fill;
                        }
                    }
                }
            }
            catch
            {
                // After a failure both fields are null again, so the next call tries once more to
                // build the page.
                TabPageSymbolVariants = null;
                _f81d_ = null;
            }
            // Without a text box the text tab is removed. With one, _fa6c_ is hidden, the _fa66_
            // and _f9e7_ tabs are removed, and _f876_ runs before the rich text box is checked for
            // lines.
            if (component.GraphProps.text_box == null)
                _f60_(tabEditText);
            else
            {
                _fa6c_.Visible = false;
                _f60_(_fa66_);
                _f60_(_f9e7_);
                _f876_(component);

                // The editor is filled here only if it is still empty after _f876_. _f2775_ then
                // picks the array to show: the link strings _f276a_, refreshed below, or else
                // _f2767_, or else Lines.
                if (richTextBoxEditText.Lines == null ||
                    richTextBoxEditText.Lines.Length < 1)
                    if (component.GraphProps.text_box._f2775_)
                    {
                        // The link ids in _f276c_ pair with the strings in _f276a_ by index, so
                        // they are processed only when both arrays have the same length. Each
                        // index has its own try, so a failure on one string does not stop the
                        // others.
                        if (
                           component.GraphProps.text_box._f276c_ != null &&
                           component.GraphProps.text_box._f276c_.Length == component.GraphProps.text_box._f276a_.Length)
                        {
                            for (int cs = 0; cs < component.GraphProps.text_box._f276c_.Length; cs++)
                            {
                                try
                                {
                                    // AttribLinkIDs maps a displayed string to its link id. It is
                                    // written both before and after the rewrite, so the old text
                                    // and the refreshed text both map to the same id. Ids of 0 or
                                    // less and empty strings are not stored.
                                    long linkid = component.GraphProps.text_box._f276c_[cs];
                                    try
                                    {
                                        if (linkid > 0 && !string.IsNullOrEmpty(component.GraphProps.text_box._f276a_[cs]))
                                            AttribLinkIDs[component.GraphProps.text_box._f276a_[cs]] = linkid;
                                    }
                                    catch { }
                                    // linkcircuit starts as this circuit and changes only through
                                    // the out value of prj._f21dc_. The branches below compare it
                                    // with circ to decide whether to add a circuit path.
                                    FTCircuit linkcircuit = circ;
                                    object linkobj = null;
                                    // A component with OwnerObject links every line to that object
                                    // instead of looking up the id.
                                    if (component.OwnerObject != null)
                                        linkobj = component.OwnerObject;
                                    else
                                        linkobj = circ._f21dc_(linkid);
                                    // Without a project only the circuit lookup is made. With a
                                    // project, up to three further lookups are tried in turn until
                                    // one returns an object.
                                    if (prj != null)
                                    {
                                        if (linkobj == null)
                                            linkobj = prj._f21dc_(linkid, out linkcircuit);
                                        if (linkobj == null)
                                            linkobj = prj._f32a7_(linkid);

                                        if (linkobj == null)
                                            linkobj = prj._f3254_(linkid);
                                    }

                                    if (linkobj != null)
                                    {
                                        // Only the last dot-separated part of the string is kept,
                                        // as the property. The object's current designation goes
                                        // in front, so "K1.state" linked to a component now
                                        // designated K2 becomes "K2.state".
                                        string[] as_components = component.GraphProps.text_box._f276a_[cs].Split('.');
                                        int split_index = as_components.Length;
                                        if (linkobj is FTComponent)
                                        {
                                            FTComponent comp = (FTComponent)linkobj;
                                            string prop = as_components[split_index - 1];
                                            string new_value = comp.designation + "." + prop;
                                            // The _f327a_ path of the other circuit is added in
                                            // front only when the target lies in another circuit
                                            // and its auto designation's _f2a67_ is false. Without
                                            // a project the string is left unchanged in that case.
                                            if (linkcircuit == circ || comp.AutoDesignation._f2a67_)
                                                component.GraphProps.text_box._f276a_[cs] = new_value;
                                            else if (prj != null)
                                                component.GraphProps.text_box._f276a_[cs] = prj.ProjectTree._f327a_(linkcircuit) + "." + new_value;
                                        }
                                        else if (linkobj is FTLine)
                                        {
                                            // Lines follow the same rule, but whether the path is
                                            // added depends only on the circuit.
                                            FTLine line = (FTLine)linkobj;
                                            string prop = as_components[split_index - 1];
                                            string new_value = line.designation + "." + prop;
                                            if (linkcircuit == circ)
                                                component.GraphProps.text_box._f276a_[cs] = new_value;
                                            else if (prj != null)
                                                component.GraphProps.text_box._f276a_[cs] = prj.ProjectTree._f327a_(linkcircuit) + "." + new_value;
                                        }
                                        else if (linkobj is FTConnector)
                                        {
                                            // A connector is written as the component designation,
                                            // the connector designation and the property, for
                                            // example "M1.A.value".
                                            FTConnector connect = (FTConnector)linkobj;
                                            FTComponent comp = connect.component;
                                            string prop = as_components[split_index - 1];
                                            string new_value = comp.designation + "." + connect.designation + "." + prop;
                                            if (comp != null)
                                            {
                                                if (linkcircuit == circ || comp.AutoDesignation._f2a67_)
                                                    component.GraphProps.text_box._f276a_[cs] = new_value;
                                                else if (prj != null)
                                                    component.GraphProps.text_box._f276a_[cs] = prj.ProjectTree._f327a_(linkcircuit) + "." + new_value;
                                            }
                                        }
                                        else if (linkobj is FTCircuit)
                                        {
                                            // With RightToLeft the lazy group a is the text after
                                            // the last dot. In this circuit, "Sub.Area.level"
                                            // becomes "level". In another circuit it becomes the
                                            // _f327a_ path plus ".level". A string without a dot
                                            // is unchanged in this circuit and gets the path and a
                                            // dot in front otherwise.
                                            FTCircuit link_circuit = (FTCircuit)linkobj;
                                            if (link_circuit == circ)
                                                component.GraphProps.text_box._f276a_[cs] =
                                                    Regex.Replace(component.GraphProps.text_box._f276a_[cs], @"^(.*?)\.(?<a>.*?)$", "${a}", RegexOptions.RightToLeft);
                                            else if (component.GraphProps.text_box._f276a_[cs].Contains("."))
                                                component.GraphProps.text_box._f276a_[cs] =
                                                    Regex.Replace(component.GraphProps.text_box._f276a_[cs], @"^(.*?)\.(?<a>.*?)$", prj.ProjectTree._f327a_(link_circuit) + ".${a}", RegexOptions.RightToLeft);
                                            else
                                                component.GraphProps.text_box._f276a_[cs] =
                                                    prj.ProjectTree._f327a_(link_circuit) + "." + component.GraphProps.text_box._f276a_[cs];
                                        }
                                        else if (linkobj is FTTreeNode)
                                        {
                                            // Everything before the last dot is replaced by the
                                            // node's path and the dot is kept, so "Old.value"
                                            // becomes the path plus ".value". A string without a
                                            // dot does not match and stays as it is.
                                            FTTreeNode link_node = (FTTreeNode)linkobj;
                                            if (link_node != null)
                                                component.GraphProps.text_box._f276a_[cs] = Regex.Replace(
                                                    component.GraphProps.text_box._f276a_[cs], @"^(.*?)(?<a>\..*?)$", prj.ProjectTree._f327a_(link_node) + "${a}", RegexOptions.RightToLeft);
                                        }
                                    }
                                    try
                                    {
                                        if (linkid > 0 && !string.IsNullOrEmpty(component.GraphProps.text_box._f276a_[cs]))
                                            AttribLinkIDs[component.GraphProps.text_box._f276a_[cs]] = linkid;
                                    }
                                    catch { }
                                }
                                catch { }
                            }
                        }
                        // _f276a_ was changed in place, so the component itself now holds the
                        // refreshed link text as well as the editor.
                        richTextBoxEditText.Lines = component.GraphProps.text_box._f276a_;
                    }
                    else if (component.GraphProps.text_box._f2767_ != null)
                        richTextBoxEditText.Lines = component.GraphProps.text_box._f2767_;
                    else
                        richTextBoxEditText.Lines = component.GraphProps.text_box.Lines ?? new string[0]; // a new text has no lines; Mono's Lines takes no null

                // The editor uses a fixed size of 12.0, while _f6a6_ uses the text box height,
                // both with the same font name and _fade_. The _f2775_ flag drives _f9fc_ and
                // enables _f9fb_ and _fa91_.
                richTextBoxEditText.Focus();
                _f9fc_.Checked = component.GraphProps.text_box._f2775_;
                _f9fb_.Enabled = component.GraphProps.text_box._f2775_;
                _fa91_.Enabled = component.GraphProps.text_box._f2775_;
                _f8ff_();
                _f9f9_.Color = component.GraphProps.text_box.color;
                _f6a6_.Font = SharedResources._f25ba_(null, component.GraphProps.text_box.font_name, component.GraphProps.text_box.height, component.GraphProps.text_box._fade_);
                richTextBoxEditText.Font = SharedResources._f25ba_(null, component.GraphProps.text_box.font_name, 12.0, component.GraphProps.text_box._fade_);
                FTComponent.ComponentGraphics.HorizontalAlign ha = component.GraphProps.text_box._f2773_;
                FTComponent.ComponentGraphics.VerticalAlign hb = component.GraphProps.text_box._f2774_;
                // Each alignment check is true only for its own enum value, so at most one of each
                // group of three is checked.
                _f9f7_.Checked = ha == FTComponent.ComponentGraphics.HorizontalAlign.Left;
                _f9f5_.Checked = ha == FTComponent.ComponentGraphics.HorizontalAlign.Center;
                _f9f6_.Checked = ha == FTComponent.ComponentGraphics.HorizontalAlign.Right;
                _f9f1_.Checked = hb == FTComponent.ComponentGraphics.VerticalAlign.Top;
                _f9f3_.Checked = hb == FTComponent.ComponentGraphics.VerticalAlign.Center;
                _f9f2_.Checked = hb == FTComponent.ComponentGraphics.VerticalAlign.Bottom;
                _f6a7_.Checked = component.GraphProps.text_box._f651_;
                // _fa93_ shows the inverse of _f2763_.
                _fa93_.Checked = !component.GraphProps.text_box._f2763_;
            }

            // The link controls apply only when the first primitive of layer 0 is an _e15f_ shape
            // with an image link. Otherwise the _fa66_ tab is removed and _fa6c_ is hidden.
            if (component.GraphProps.Layers != null &&
                component.GraphProps.Layers.Length > 0 &&
                component.GraphProps.Layers[0].get_prim_count > 0 &&
                component.GraphProps.Layers[0].Primitives[0].ShapeKind == FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType._e15f_ &&
                component.GraphProps.Layers[0].Primitives[0].image_link != null)
            {
                _f9ee_.Visible = false;
                // The link path is copied into _fa70_ only when _f90e_ is set. File.Exists is
                // still checked against whatever _fa70_ holds, so _fa6f_ is enabled only while
                // that text names an existing file.
                if (component.GraphProps.Layers[0].Primitives[0]._f90e_)
                {
                    this._fa70_.Text = component.GraphProps.Layers[0].Primitives[0].image_link;
                    this._fa6f_.Checked = true;
                }
                else
                    this._fa6f_.Checked = false;
                _fa6f_.Enabled = (_fa70_.Text.Length > 0 && System.IO.File.Exists(_fa70_.Text));
            }
            else
            {
                _f60_(_fa66_);
                _fa6c_.Visible = false;
            }
            // Bitmaps, text and the four shape types offer foreground or background placement. The
            // two checks are opposites, decided by whether _f272d_ equals ZLocation.Background.
            // Every other type hides _f697_.
            if (component.objectType == FTObject.ObjectType.Bitmap ||
                component.objectType == FTObject.ObjectType._e135_ ||
                component.objectType == FTObject.ObjectType._e137_ ||
                component.objectType == FTObject.ObjectType._e138_ ||
                component.objectType == FTObject.ObjectType._e136_ ||
                component.objectType == FTObject.ObjectType.Text)
            {
                _f698_.Checked = component.GraphProps._f272d_ != FTComponent.ComponentGraphics.ZLocation.Background;
                _f699_.Checked = component.GraphProps._f272d_ == FTComponent.ComponentGraphics.ZLocation.Background;
            }
            else
                _f697_.Visible = false;

            _f832_(component.DKI, false);
            // The second argument to _f70_ is true only when _f9eb_ has more than one row after
            // _f832_ has run on DKI.
            _f70_(component._f2ad1_, (_f9eb_.RowCount > 1));

            // _fa9a_ is checked only when _f2651_ returns an object for the FTConst._f2f60_ key
            // and that object is visible. The same key is used for the description attribute
            // above.
            FTComponent grLayer = component._f2651_(FTConst._f2f60_);

            if (grLayer != null && grLayer.GraphProps.visible)
                _fa9a_.Checked = true;
            else
                _fa9a_.Checked = false;

            // All five text boxes are cleared and their lists set to index 0 first, so a hyperlink
            // kind that is absent shows nothing rather than a value left from an earlier fill.
            if (tabControlProperties.TabPages.Contains(tabEventHandlers))
            {
                tabEventHandlers.SuspendLayout();
                _fa05_.Text = "";
                _fa19_.SelectedIndex = 0;
                _fa14_.Text = "";
                _fa18_.SelectedIndex = 0;
                _fa12_.Text = "";
                _fa17_.SelectedIndex = 0;
                _fa10_.Text = "";
                _fa16_.SelectedIndex = 0;
                _fa0e_.Text = "";
                _fa15_.SelectedIndex = 0;
                if (component._f3911_ != null)
                {
                    // Each hyperlink's kind picks one text box and one list, and the list item
                    // with the same _fe7c_ is selected. If none matches, the list stays at index
                    // 0. If two hyperlinks share a kind, the later one wins.
                    foreach (FTComponent.Hyperlink attr in component._f3911_)
                        switch (attr._f2a13_)
                        {
                            case FTComponent.Hyperlink._f2a11_._e161_:
                                _fa05_.Text = attr.obj;
                                foreach (FTComponent.Hyperlink item in _fa19_.Items)
                                    if (item._fe7c_ == attr._fe7c_)
                                    {
                                        _fa19_.SelectedItem = item;
                                        break;
                                    }
                                break;
                            case FTComponent.Hyperlink._f2a11_._e162_:
                                _fa14_.Text = attr.obj;
                                foreach (FTComponent.Hyperlink item in _fa18_.Items)
                                    if (item._fe7c_ == attr._fe7c_)
                                    {
                                        _fa18_.SelectedItem = item;
                                        break;
                                    }
                                break;
                            case FTComponent.Hyperlink._f2a11_._e163_:
                                _fa12_.Text = attr.obj;
                                foreach (FTComponent.Hyperlink item in _fa17_.Items)
                                    if (item._fe7c_ == attr._fe7c_)
                                    {
                                        _fa17_.SelectedItem = item;
                                        break;
                                    }
                                break;
                            case FTComponent.Hyperlink._f2a11_._e164_:
                                _fa10_.Text = attr.obj;
                                foreach (FTComponent.Hyperlink item in _fa16_.Items)
                                    if (item._fe7c_ == attr._fe7c_)
                                    {
                                        _fa16_.SelectedItem = item;
                                        break;
                                    }
                                break;
                            case FTComponent.Hyperlink._f2a11_._e165_:
                                _fa0e_.Text = attr.obj;
                                foreach (FTComponent.Hyperlink item in _fa15_.Items)
                                    if (item._fe7c_ == attr._fe7c_)
                                    {
                                        _fa15_.SelectedItem = item;
                                        break;
                                    }
                                break;
                        }
                }
                tabEventHandlers.ResumeLayout();
            }
            // Without _f822_ the _fabc_ tab is removed from the tab control and also from the
            // _f827_ collection.
            if (this._f822_ == null)
            {
                _f60_(_fabc_);
                _f827_.Remove(_fabc_);
            }
            _f60_(_f9e7_);
            _f60_(_fabc_);
            // Connector labels are handled only while the _fa85_ tab is present. The tab is
            // removed afterwards unless a qualifying connector was found or _f809_ marks a
            // directional valve.
            if (tabControlProperties.TabPages.Contains(_fa85_))
            {
                bool isrealvalve = false;
                try
                {
                    LabelCtrl.LabelControl label;
                    foreach (Control control in _fa8e_.Controls)
                        if (control is LabelCtrl.LabelControl)
                        {
                            label = (LabelCtrl.LabelControl)control;
                            // All label controls are reset and hidden first. curr_con_id < 1 marks a
                            // free slot.
                            label.curr_con_id = 0;
                            // Each label control gets the project, circuit, component id and tools
                            // before SetLabel can be called on it below.
                            label.prj = prj;
                            label.circ = circ;
                            label.set_id_to_component = _f5a_;
                            label.Visible = false;
                            label.tools = this.mainWindow._f10ad_;
                        }

                    List<FTConnector> connectors = new List<FTConnector>();
                    string sensor1_designation = null;
                    string sensor2_designation = null;
                    string sensor3_designation = null;
                    string endmotor_designation = null;
                    string separator_designation = null;
                    string photo_designation = null;
                    // For the conveyor model the five connectors are fetched by name in a fixed
                    // order, and fixed label texts are prepared. Other components enumerate all
                    // their connectors and pass null label texts to SetLabel.
                    if (component._f261a_.MoName == "Animations.ConveyorModule")
                    {
                        FTConnector bg1 = component._f2ae4_("BG1");
                        FTConnector bg2 = component._f2ae4_("BG2");
                        FTConnector bg3 = component._f2ae4_("BG3");
                        FTConnector mri = component._f2ae4_("MRI");
                        FTConnector mb = component._f2ae4_("MB");
                        connectors.Add(bg1);
                        connectors.Add(bg2);
                        connectors.Add(bg3);
                        connectors.Add(mri);
                        connectors.Add(mb);
                        sensor1_designation = "Sensor 1";
                        sensor2_designation = "Sensor 2";
                        sensor3_designation = "Sensor 3";
                        endmotor_designation = "Bandmotor";
                        separator_designation = "Vereinzeler";
                    }
                    else
                    {
                        System.Collections.IEnumerable e = component;
                        foreach (FTConnector c in e)
                            connectors.Add(c);
                    }
                    // A connector qualifies when _f2b00_ is set, _f2b00_._f2ae9_ is false and the
                    // connector is visible. If _f2aec_ is set, or _fa8a_ is already taken, it goes
                    // to the first free slot among _fa88_, _fa8d_ and _fa8c_, as long as _fa8c_ is
                    // free. Otherwise it goes to the first free slot among _fa89_, _fa8b_ and
                    // _fa8a_. With _f2aec_ false on all connectors, three connectors fill _fa89_,
                    // _fa8b_ and _fa8a_, and a fourth lands in _fa88_.
                    foreach (FTConnector c in connectors)
                        if (c._f2b00_ != null && !c._f2b00_._f2ae9_ && c.GraphProps.visible)
                        {
                            isrealvalve = true;
                            if (c._f2b00_._f2aec_ || _fa8a_.curr_con_id > 0)
                            {
                                if (_fa8c_.curr_con_id < 1)
                                {
                                    if (_fa88_.curr_con_id < 1)
                                        _fa88_.SetLabel(c, sensor1_designation);
                                    else if (_fa8d_.curr_con_id < 1)
                                        _fa8d_.SetLabel(c, sensor2_designation);
                                    else if (_fa8c_.curr_con_id < 1)
                                        _fa8c_.SetLabel(c, sensor3_designation);
                                    continue;
                                }
                            }
                            if (_fa89_.curr_con_id < 1)
                                _fa89_.SetLabel(c, endmotor_designation);
                            else if (_fa8b_.curr_con_id < 1)
                                _fa8b_.SetLabel(c, separator_designation);
                            else if (_fa8a_.curr_con_id < 1)
                                _fa8a_.SetLabel(c, photo_designation);
                        }
                }
                catch { }
                // Once the tab is kept, every label control gets HandleSetCompCallback with the
                // component.
                if (!isrealvalve && _f809_ < 1)
                    _f60_(_fa85_);
                else
                    foreach (Control control in _fa8e_.Controls)
                        if (control is LabelCtrl.LabelControl)
                        {
                            LabelCtrl.LabelControl label = (LabelCtrl.LabelControl)control;
                            label.HandleSetCompCallback(component);
                        }
            }
            // Type-specific tabs are removed for all other types: _fa82_ is kept only for terminal
            // strips, _fa9b_ only for _e139_ objects, and _fa94_ only for _e133_ objects.
            if (component.objectType != FTObject.ObjectType.TerminalStrip)
                _f60_(_fa82_);
            if (component.objectType != FTObject.ObjectType._e139_)
                _f60_(_fa9b_);
            if (component.objectType != FTObject.ObjectType._e133_)
                _f60_(_fa94_);

            // The designation section runs only when _f24ff_ reports _c137_. Otherwise the plain
            // designation goes into _fa92_ and the _fa65_ tab is removed.
            if (SharedResources._f24ff_(SharedResources._f24f9_._c137_))
            {
                // _f6c3_ is set up while _f5b_ is true or whenever its designation box is empty.
                // _f5b_ is cleared at the end of this branch. The selected id is that of the
                // connector from _f2ae5_, or -1 when there is none.
                if (!_f5b_ || _f6c3_.textBoxDesignation.Text == null || _f6c3_.textBoxDesignation.Text.Length < 1)
                {
                    long selected_id = -1;
                    FTConnector fconn = component._f2ae5_();
                    if (fconn != null)
                        selected_id = fconn.ID;
                    _f6c3_.Setup(component.AutoDesignation, component.designation, selected_id, circ, prj,
                                 new UpdateFullComponentIDPreviewDelegate(_f875_), _f9fe_, _fa92_, this.mainWindow._f10ad_,
                                 new OpenDesgOptsCallBackDelegate(_f904_), new DesignationSystemChangedCallbackDelegate(_f905_));
                    _f826_ = _f6c3_.checkBoxSuppressInherited.Checked;
                }
                // The list holds the designations of the other components in the circuit that have
                // _f2a67_ set and _f801_ of 0 or less, and that have none of _f2a3f_, _f2a0e_ or
                // _f26ff_ set. Two or more names are sorted with NumAsStringComparer, and if the
                // sort throws they stay in circuit order.
                List<string> names = new List<string>();
                _fa99_.Items.Clear();
                foreach (FTComponent c in circ.Components)
                {
                    if (!c._f2a3f_ && c.AutoDesignation._f2a67_ && c.AutoDesignation._f801_ <= 0 && c.ID != component.ID)
                        if (!c._f2a0e_ && !c._f26ff_)
                        {
                            string name = c.designation;
                            names.Add(name);
                        }
                }
                try
                {
                    if (names.Count > 1)
                        names.Sort(new MultiPoll.NumAsStringComparer());
                }
                catch { }
                _fa99_.Items.AddRange(names.ToArray());
                // The referenced component id comes from _f2700_ first, which gives page 1.
                // Otherwise it comes from the auto designation's _f801_, which gives page 2 and
                // sets _f828_. The id is looked up in the circuit and then in the project. If it
                // is not found, the stored fallback text is shown instead of the designation.
                if (component._f2700_ > 0)
                {
                    _f801_ = component._f2700_;
                    FTCircuit foc = circ;
                    FTComponent fc = circ._f3e2_(_f801_);
                    if (fc == null && prj != null)
                        fc = prj._f3e2_(_f801_, out foc);
                    if (fc != null)
                        _fa99_.Text = fc.designation;
                    else
                        _fa99_.Text = component._f2701_;
                    pageno = 1;
                }
                else if (component.AutoDesignation._f2a67_ && component.AutoDesignation._f801_ > 0)
                {
                    _f801_ = component.AutoDesignation._f801_;
                    FTCircuit foc = circ;
                    FTComponent fc = circ._f3e2_(_f801_);
                    if (fc == null && prj != null)
                        fc = prj._f3e2_(_f801_, out foc);
                    if (fc != null)
                        _fa99_.Text = fc.designation;
                    else
                        _fa99_.Text = component.AutoDesignation._f2a5f_;
                    pageno = 2;
                    _f828_ = true;
                }
                // The third item of _faa9_ exists only for components with _f2a67_ set. For other
                // components an index of 2 is first moved back to 0, and only then is the item
                // removed.
                if (component.AutoDesignation._f2a67_)
                {
                    if (_faa9_.Items.Count < 3)
                        _faa9_.Items.Add(SharedResources.TransProg("~SubSymbol"));
                }
                else
                {
                    if (_faa9_.SelectedIndex == 2)
                        _faa9_.SelectedIndex = 0;
                    if (_faa9_.Items.Count > 2)
                        _faa9_.Items.RemoveAt(2);
                }
                // The index is set after the sub-symbol item may be added, so index 2 exists.
                _faa9_.SelectedIndex = pageno;

                _f997_(component);

                this._f5b_ = false;
            }
            else
            {
                _fa92_.Text = component.designation;
                _f60_(_fa65_);
            }
            // For _e133_ objects _f6aa_ takes its style from _f10fa_. _f1f19_ and _f1f1a_ are
            // cleared unless the first connector enumerated is electric, and a component with no
            // connectors clears them too.
            if (component.objectType == FTObject.ObjectType._e133_)
            {
                _f6aa_.style = component.GraphProps._f10fa_;
                _f6aa_._f1f18_ = false;
                bool ic = false;
                foreach (FTConnector c in component)
                {
                    if (c._f1d51_ != FTObject.MediumType.Electric)
                    {
                        break;
                    }
                    ic = true;
                    break;
                }
                if (!ic)
                {
                    _f6aa_._f1f19_ = false;
                    _f6aa_._f1f1a_ = false;
                }

                List<FTConnector> subcustlist = component._f2ade_();
                try
                {

                    // The four flags start false, and each is set when some connector from _f2ade_
                    // reports direction 4, 6, 8 or 2. Other values set nothing. If anything
                    // throws, all four are set true instead.
                    _f6aa_._f48d_ = _f6aa_.le = _f6aa_._f1f17_ = _f6aa_._f1b21_ = false;
                    foreach (FTConnector c in subcustlist)
                    {
                        int dir = c._f2b13_();
                        if (dir == 4)
                            _f6aa_._f48d_ = true;
                        else if (dir == 6)
                            _f6aa_.le = true;
                        else if (dir == 8)
                            _f6aa_._f1f17_ = true;
                        else if (dir == 2)
                            _f6aa_._f1b21_ = true;
                    }
                }
                catch
                {
                    _f6aa_._f48d_ = _f6aa_.le = _f6aa_._f1f17_ = _f6aa_._f1b21_ = true;
                }

                // Setup runs on every fill, but _fa94_ is selected and _f9a5_ attached as the
                // callback only while the dialog is not yet visible.
                _f6aa_.Setup();
                if (!this.Visible)
                {
                    tabControlProperties.SelectedTab = _fa94_;

                    _f6aa_._f1f16_ = new ConnectionStylePicker.CallBackDelegate(_f9a5_);
                }
            }
            else if (component.objectType == FTObject.ObjectType._e138_ ||
                     component.objectType == FTObject.ObjectType._e135_ ||
                     component.objectType == FTObject.ObjectType._e137_ ||
                     component.objectType == FTObject.ObjectType.Bitmap ||
                     component.objectType == FTObject.ObjectType._e136_)
            {
                if (!this.Visible)
                    tabControlProperties.SelectedTab = tabDrawingProperties;
            }
            else
            {
                // For the remaining types, and only before the dialog is visible, the first tab
                // that applies is selected in this order: _fa1c_, _fa43_, _f9ea_ or _f9e8_ by
                // _f2a95_ and the text box, then tabEditText. If none applies, the selection is
                // left as it is. Terminal strips and _e139_ objects remove the drawing tab and
                // open their own tab.
                if (!this.Visible)
                    if (component.objectType == FTObject.ObjectType.TerminalStrip)
                    {
                        _f60_(tabDrawingProperties);
                        tabControlProperties.SelectedTab = _fa82_;
                    }
                    else if (component.objectType == FTObject.ObjectType._e139_)
                    {
                        _f60_(tabDrawingProperties);
                        tabControlProperties.SelectedTab = _fa9b_;
                    }
                    else
                        if (tabControlProperties.TabPages.Contains(_fa1c_))
                            tabControlProperties.SelectedTab = _fa1c_;
                        else if (tabControlProperties.TabPages.Contains(_fa43_))
                            tabControlProperties.SelectedTab = _fa43_;
                        else if (component.DKI._f2a95_ < 1 && component.GraphProps.text_box == null)
                            tabControlProperties.SelectedTab = _f9ea_;
                        else if (component.DKI._f2a95_ > 0 && component.GraphProps.text_box != null)
                            tabControlProperties.SelectedTab = _f9e8_;
                        else if (component.GraphProps.text_box != null)
                            tabControlProperties.SelectedTab = tabEditText;
            }
            // The requested start tab in this.tab overrides the earlier choice when its page is
            // still present. OPC and DDE are passed to _f810_ instead. Everything is in one catch,
            // so a failure keeps the selection made so far.
            try
            {
                if (this.tab == StartTab._e4b_ && tabControlProperties.TabPages.Contains(_fa1c_))
                    tabControlProperties.SelectedTab = _fa1c_;
                if (this.tab == StartTab._e4c_ && tabControlProperties.TabPages.Contains(_fa43_))
                    tabControlProperties.SelectedTab = _fa43_;
                if (this.tab == StartTab._e4d_ && tabControlProperties.TabPages.Contains(TabPageExternalLoad))
                    tabControlProperties.SelectedTab = TabPageExternalLoad;
                if (this.tab == StartTab._e4e_ && tabControlProperties.TabPages.Contains(TabPageForceProfile))
                    tabControlProperties.SelectedTab = TabPageForceProfile;
                if (this.tab == StartTab._e4f_ && tabControlProperties.TabPages.Contains(TabPageDistanceRule))
                    tabControlProperties.SelectedTab = TabPageDistanceRule;
                if (this.tab == StartTab._e50_ && tabControlProperties.TabPages.Contains(_f9ea_))
                    tabControlProperties.SelectedTab = _f9ea_;
                if (this.tab == StartTab._e51_ && tabControlProperties.TabPages.Contains(_fa85_))
                    tabControlProperties.SelectedTab = _fa85_;
                if (this.tab == StartTab._e4a_ && tabControlProperties.TabPages.Contains(tabDrawingProperties))
                    tabControlProperties.SelectedTab = tabDrawingProperties;
                if (this.tab == StartTab._e53_ && tabControlProperties.TabPages.Contains(_fa66_))
                    tabControlProperties.SelectedTab = _fa66_;
                if (this.tab == StartTab._e54_ && tabControlProperties.TabPages.Contains(_fabc_))
                    tabControlProperties.SelectedTab = _fabc_;
                if (this.tab == StartTab._e55_ && tabControlProperties.TabPages.Contains(_f820_))
                    tabControlProperties.SelectedTab = _f820_;
                if (this.tab == StartTab.OPC && _f810_ != null)
                    _f810_._fd3e_(this.tab);
                if (this.tab == StartTab.DDE && _f810_ != null)
                    _f810_._fd3e_(this.tab);
            }
            catch { }
            // ResumeLayout(false) skips an immediate pass so that PerformLayout lays out once. The
            // circuit lock taken at the start is released last, on the path that returns true.
            this.ResumeLayout(false);
            this.PerformLayout();
            this.circ.Unlock();
            return true;
        }
    }
}
