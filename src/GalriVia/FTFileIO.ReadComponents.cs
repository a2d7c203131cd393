/*
 * Builds one drawing object and any nested objects from the current XML element, using the
 * `XmlReader` held in `input`. `_f37be_` picks an object type from the element name and reads the
 * element's attributes into `GraphProps` and other fields. With `_f3293_` set, it may swap in a
 * clone taken from a symbol library. It then walks the child elements (connectors, parameters,
 * table sections, terminals, cables and nested objects), recursing for nested objects, and turns a
 * first text primitive into a text box for text, list and table elements. The lookup maps and
 * result lists are shared by every recursive call, so every object read in one pass lands in the
 * same `components` list and `component_map`. `_f37ce_` fills a component's parameter list from
 * its library model before parameters are matched by name.
 */
using System.Collections.Generic;
using System.Xml;
namespace GalriVia {
    public partial class FTFileIO {
        /// <summary>
        /// Reads the element under `input` and returns the new component, or null when the element
        /// has no attributes; in that case the reader is not advanced. Components whose type does
        /// not end as NA are added to `components` and keyed in `component_map` by their ident
        /// string. Nested objects are read by recursive calls that pass the same maps and lists
        /// along. Connector references, group references and logo-box references are only collected
        /// into the given lists and dictionary here, not resolved.
        /// </summary>
        private FTComponent _f37be_(Dictionary<string, FTComponent.ComponentGraphics> graphics_map, Dictionary<string, string> flex_list_map, Dictionary<string, string> static_table_map, Dictionary<string, FTComponent._c132_._c133_> mod_map, Dictionary<string, FTComponent> component_map, FTCircuit.ComponentList<FTComponent> components, List<FTFileIO._s4f_> connector_refs, List<FTFileIO._s50_> group_refs, Dictionary<long, long> logo_box_refs, Dictionary<string, FTCircuit> sym_lib_graphics, Dictionary<string, string> image_map, Dictionary<string, string> old_designation_mapping) {
            if (input.HasAttributes) {
                FTComponent component = new FTComponent(FTObject.ObjectType.Component);
                FTCircuit._c100_ parts_list_settings = null;
                FTCircuit._cf7_ terminal_diagram = null;
                FTCircuit._cf8_ cable_map = null;
                FTCircuit._cfd_ cable_list = null;
                FTCircuit._cfe_ connection_list = null;
                FTCircuit._cfe_ connection_list_alt = null;
                FTCircuit._cff_ switching_table = null;
                FTCircuit._cf6_ flex_list = null;
                FTCircuit._cf5_ static_table = null;
                string[] text_values = null;
                string ref_id = null;
                // The ident is read once and kept as read; it keys `component_map` at the end and
                // is compared with linked ids, even if the ID is re-parsed or the object is
                // replaced by a symbol clone.
                string id_string = ReadStringAttribute(TagIdent, "");
                bool is_plain_group = false;
                // The element name sets the first guess of the type; a non-empty `_f35b9_`
                // attribute can replace it later. Only the `_f355b_` form sets `is_plain_group`,
                // which makes the child loop skip connector, terminal, cable and display sections.
                if (input.Name == _f355b_) {
                    component.objectType = FTObject.ObjectType._e134_;
                    is_plain_group = true;
                } else if (input.Name == _f355c_) {
                    component.objectType = FTObject.ObjectType._e134_;
                    component._f2a33_ = true;
                    component._f2a36_ = ReadBoolAttribute(_f362e_, false);
                } else if (input.Name == _f355a_) component.objectType = FTObject.ObjectType.Text; else if (input.Name == _f362c_) component.objectType = FTObject.ObjectType._ea6_; else if (input.Name == _f362d_) component.objectType = FTObject.ObjectType.Table; else if (input.Name == _f3633_) component.objectType = FTObject.ObjectType.Terminal; else if (input.Name == _f3637_) component.objectType = FTObject.ObjectType.TerminalStrip; else if (input.Name == _f3639_) component.objectType = FTObject.ObjectType._e139_; else if (input.Name == _f3591_) component.objectType = FTObject.ObjectType.Cable; else if (input.Name == _f3632_) component.objectType = FTObject.ObjectType._e13a_; else if (input.Name == _f3630_) component.objectType = FTObject.ObjectType.FunctionalDiagram; else if (input.Name == _f3631_) component.objectType = FTObject.ObjectType._e13b_; else if (input.Name == _f36dc_) component.objectType = FTObject.ObjectType._e13c_;
                bool is_variable = ReadBoolAttribute(_f3607_, false);
                // Placeholder text used for variable text boxes and always written into list and
                // table text boxes; it is replaced only when the element is marked variable and
                // carries a value attribute.
                string variable_text = "<...>";
                if (is_variable) variable_text = ReadStringAttribute(TagValue, variable_text);
                bool text_flag_a = ReadBoolAttribute(_f360a_, false);
                bool has_frame = _f375e_("frame-type", _f353a_);
                bool text_flag_b = ReadBoolAttribute(_f3670_, true);
                bool text_flag_c = ReadBoolAttribute(_f3671_, false);
                string bg_image = ReadStringAttribute("bg-image", null);
                long[] linked_ids = null;
                int idx;
                // Linked ids are only read under one of these two flags. When `_f3704_` is off,
                // any entry equal to this element's own ident without its first character is
                // redirected to the new component's ID. For example, ident "c42" and linked ids
                // [7, 42] become [7, ID].
                if (_f3704_ || _f3705_) {
                    linked_ids = _f3775_(_f3577_, null);
                    if (!_f3704_ && linked_ids != null && (object)id_string != null && id_string.Length > 1) {
                        for (idx = 0; idx < linked_ids.Length; idx++) if (linked_ids[idx].ToString() == id_string.Substring(1)) linked_ids[idx] = component.ID;
                    }
                }
                // Only text objects read `_f2a20_`; every other type keeps its default.
                if (component.objectType == FTObject.ObjectType.Text) component._f2a20_ = ReadLongAttribute(_f36ec_, 0L);
                string alt_name;
                // Only a non-empty value replaces `_f26ac_`; null or "" leaves it as it was.
                if (_f3707_) {
                    alt_name = ReadStringAttribute(_f368d_, null);
                    if (!string.IsNullOrEmpty(alt_name)) component._f26ac_ = alt_name;
                }
                string graphics_key = ReadStringAttribute(_f3575_, "");
                FTComponent.ComponentGraphics graphics;
                // A missing, empty or unknown graphics key leaves the default graphics of the new
                // component in place.
                if ((object)graphics_key != null && graphics_key.Length > 0 && graphics_map.ContainsKey(graphics_key)) {
                    graphics = graphics_map[graphics_key];
                    component.GraphProps = graphics;
                    // Enumerating the component yields its connectors; each gets a back reference
                    // to this component, since the graphics came from a shared map.
                    foreach (FTConnector connector in component) connector.component = component;
                }
                string mod_key = ReadStringAttribute(_f36d6_, "");
                if ((object)mod_key != null && mod_key.Length > 0 && mod_map.ContainsKey(mod_key)) {
                    component._f261a_._f29e2_ = mod_map[mod_key];
                    // Map entries whose version is below 1 are not kept; the field is reset to
                    // null.
                    if (component._f261a_._f29e2_.version < 1) component._f261a_._f29e2_ = null;
                }
                string sym_lib_ref;
                FTCircuit.ComponentList<FTComponent> lib_components;
                FTComponent best;
                double vertical_position, offset_y;
                string dock;
                // All symbol-library handling sits in one try block with an empty catch. An
                // exception stops the remaining steps of this block, and whatever was set before
                // it stays.
                if (_f3293_) {
                    try {
                        sym_lib_ref = ReadStringAttribute("symbol-lib-ref", "");
                        // Library keys are looked up in lower case, so "Valve" and "valve" find
                        // the same entry. The else below belongs to this inner test: the object
                        // becomes NA only when a library map exists, the reference is non-empty
                        // and the key is absent.
                        if (sym_lib_graphics != null && sym_lib_ref.Length > 0) if (sym_lib_graphics.ContainsKey(sym_lib_ref.ToLower())) {
                            // Every component of the cloned library circuit is added to the shared
                            // list, so the symbol's other parts are loaded along with the chosen
                            // one.
                            lib_components = sym_lib_graphics[sym_lib_ref.ToLower()].Clone(true, true, true);
                            components.AddRange(lib_components);
                            best = null;
                            foreach (FTComponent lib_component in lib_components) {
                                // A non-null `_f2ad1_` list is replaced by a new empty list; a
                                // null one stays null.
                                if (lib_component._f2ad1_ != null) lib_component._f2ad1_ = new List<FTComponent.ComponentAttribute>();
                                // With && binding tighter than ||, a candidate is either a
                                // Component without `_f2a3f_` or any object with `_f2a33_`, and it
                                // must also have `_f2a5b_`. Its sym_name must be empty or equal to
                                // the reference, or it must have no group parent. Among
                                // candidates, the one with the highest `_f2ad9_` value for
                                // Pneumatic wins; on a tie the earlier one is kept.
                                if (lib_component.objectType == FTObject.ObjectType.Component && !lib_component._f2a3f_ || lib_component._f2a33_) if (lib_component._f2a5b_) if (string.IsNullOrEmpty(lib_component.DKI.sym_name) || lib_component.DKI.sym_name == sym_lib_ref || lib_component.GroupParent == null) if (best == null || lib_component._f2ad9_(FTObject.MediumType.Pneumatic) > best._f2ad9_(FTObject.MediumType.Pneumatic)) best = lib_component;
                            }
                            // From here on, `component` is the library clone; the type chosen from
                            // the element name is dropped, and every later attribute is applied to
                            // the clone.
                            if (best != null) {
                                component = best;
                                // The X offset is minus 100000 minus the top parent's current
                                // origin X. For example, origin X 250 gives an offset of -100250.
                                component.GetTopGroupParent()._f2a50_(-100000d - component.GetTopGroupParent().GraphProps.origin.X, 0d);
                                component.DKI.sym_name = sym_lib_ref;
                                // The chosen clone is taken out of the list here because it is
                                // added again at the end when its type is not NA; the other clones
                                // stay in.
                                components.Remove(best);
                            }
                        } else {
                            component.objectType = FTObject.ObjectType.NA;
                            // Records the missing reference in the shared set; the NA type keeps
                            // this object out of `components` and `component_map` at the end.
                            SharedResources.symbols_missing[sym_lib_ref] = true;
                        }
                        vertical_position = ReadDoubleAttribute("vertical-position", 0d);
                        if (vertical_position != 0d) {
                            // The integer part counts steps of 1200 and the fraction scales by
                            // 3000, all negated. For example, 2.5 gives -(2*1200 + 0.5*3000) =
                            // -3900. A negative value such as -1.5 gives -(-1200 - 1500) = 2700.
                            offset_y = -((int)vertical_position * 600 * 2 + (vertical_position - (int)vertical_position) * 1500d * 2d);
                            // The Y shift moves the top group parent so that this component's
                            // origin Y ends at `offset_y`, measured against the origin at this
                            // moment.
                            component.GetTopGroupParent()._f2a50_(0d, offset_y - component.GraphProps.origin.Y);
                        }
                        if (ReadBoolAttribute("page-break", false)) component.GraphProps._f2724_ = true;
                        component.GraphProps._f2729_ = ReadDoubleAttribute("margin-left", 0d);
                        component.GraphProps._f272a_ = ReadDoubleAttribute("margin-right", 0d);
                        component.GraphProps._f272b_ = ReadDoubleAttribute("margin-top", 0d);
                        component.GraphProps._f272c_ = ReadDoubleAttribute("margin-bottom", 0d);
                        // Only "left", "right" and "smart-left" are recognised; any other value
                        // leaves the dock unchanged.
                        dock = ReadStringAttribute("dock", "");
                        if (!string.IsNullOrEmpty(dock)) {
                            if (dock == "left") component.GraphProps.dock = ADJUSTMENTTYPE.ADJ_LEFT;
                            if (dock == "right") component.GraphProps.dock = ADJUSTMENTTYPE.ADJ_RIGHT;
                            if (dock == "smart-left") component.GraphProps.dock = ADJUSTMENTTYPE.ADJ_SMART_LEFT;
                        }
                    } catch {
                    }
                }
                string id_text;
                // Under `_f3704_`, the ID is taken from the ident after its first character, so
                // "c42" gives 42. An ident that does not parse keeps the ID the component already
                // has, because the exception is swallowed.
                if (_f3704_) {
                    id_text = ReadStringAttribute(TagIdent, "");
                    if (id_text.Length > 0) {
                        try {
                            component.ID = long.Parse(id_text.Substring(1));
                        } catch {
                        }
                    }
                }
                // Terminals always get false here, whatever the attribute says.
                if (component.objectType == FTObject.ObjectType.Terminal) component._f64d_ = false; else component._f64d_ = ReadBoolAttribute(_f362c_, true);
                // Each geometry default is the current value, so a library clone or preset
                // graphics keeps its own numbers when an attribute is absent.
                component.GraphProps.origin.X = ReadDoubleAttribute(_f352a_, component.GraphProps.origin.X);
                component.GraphProps.origin.Y = ReadDoubleAttribute(_f352b_, component.GraphProps.origin.Y);
                component.GraphProps.extent.Width = ReadDoubleAttribute(_f353b_, component.GraphProps.extent.Width);
                component.GraphProps.extent.Height = ReadDoubleAttribute(TagHeight, component.GraphProps.extent.Height);
                component.GraphProps._f0_ = ReadScaleAttribute(_f356f_, 1d);
                component.GraphProps._f1_ = ReadScaleAttribute(_f3570_, 1d);
                component.GraphProps.rotation = ReadDoubleAttribute(_f354b_, 0d);
                component.GraphProps.layer = ReadIntAttribute(_f3614_, 1);
                component.GraphProps.visible = ReadBoolAttribute(_f3616_, true);
                component.GraphProps._f111a_ = ReadBoolAttribute(_f36d7_, false);
                component.GraphProps.snap_left = ReadIntAttribute(_f36f2_, component.GraphProps.snap_left);
                component.GraphProps.snap_top = ReadIntAttribute(_f36f3_, component.GraphProps.snap_top);
                component.GraphProps.snap_right = ReadIntAttribute(_f36f4_, component.GraphProps.snap_right);
                component.GraphProps.snap_bottom = ReadIntAttribute(_f36f5_, component.GraphProps.snap_bottom);
                // Terminal strips and `_e139_` objects are forced hidden even if the file marks
                // them visible.
                if (component.objectType == FTObject.ObjectType.TerminalStrip || component.objectType == FTObject.ObjectType._e139_) component.GraphProps.visible = false;
                if (ReadBoolAttribute(_f3617_, false)) component.GraphProps.state = FTComponent.ComponentGraphics.State.Selected;
                component.GraphProps.color = ReadColorAttribute(TagColor, System.Drawing.Color.Transparent);
                component.GraphProps._f272d_ = _f3771_(_f3680_, FTComponent.ComponentGraphics.ZLocation.Symbols);
                component.GraphProps._f272e_ = (FTComponent.ComponentGraphics._f2723_)ReadIntAttribute(_f36ba_, 0);
                long logo_box_ref = ReadLongAttribute(_f3599_, 0L);
                // Only positive references are kept. `Dictionary.Add` throws if another component
                // with the same ID already added an entry, and nothing here catches that.
                if (logo_box_ref > 0L) logo_box_refs.Add(component.ID, logo_box_ref);
                string ref_text = ReadStringAttribute(_f3596_, "");
                if (!string.IsNullOrEmpty(ref_text)) component._f2701_ = ref_text;
                if (_f3704_ || _f3705_) component._f2700_ = ReadLongAttribute(_f3597_, 0L);
                component._f26c8_ = ReadStringAttribute(_f3687_, null);
                // A non-null `_f26c8_`, including an empty string, marks the object as a
                // cross-reference and reads its two extra flags.
                if ((object)component._f26c8_ != null) {
                    component.is_cross_reference_object = true;
                    component._f26c9_ = ReadBoolAttribute(_f3688_, false);
                    component._f2a35_ = ReadBoolAttribute(_f3689_, false);
                }
                // `_f26ac_` is the name tried first when looking up the library model for
                // connector defaults and parameters; when the attribute is absent it is null and
                // lookups fall back to MoName.
                component._f26ac_ = ReadStringAttribute("fs4-name", null);
                string mo_name = ReadStringAttribute(_f35b9_, "");
                if ((object)mo_name != null && mo_name.Length > 0) {
                    component._f261a_.MoName = mo_name;
                    // The parameter list is filled from the model before the type is replaced by
                    // the one derived from the model name.
                    _f37ce_(component);
                    component.objectType = FTObject._f26b0_(mo_name);
                    // Only objects of type `_e133_` read a connector style, with Normal as the
                    // default.
                    if (component.objectType == FTObject.ObjectType._e133_) component.GraphProps._f10fa_ = _f3764_(TagStyle, FTComponent.ComponentGraphics.ConnectorStyle.Normal);
                }
                long[] group_ids = _f3775_(_f36cf_, null);
                if (group_ids != null) {
                    // Each listed group id produces one record pairing this component with that
                    // id.
                    foreach (long group_id in group_ids) group_refs.Add(new FTFileIO._s50_(component, group_id));
                }
                if (!input.IsEmptyElement) {
                    // The counter and the id table are local to this component, so generated
                    // connector ids and duplicate checks apply only within one object.
                    int tmp_counter = 1;
                    Dictionary<string, FTConnector> connectors_by_id = new Dictionary<string, FTConnector>(10);
                    // Reads forward through the element's content; element children are handled
                    // one at a time, and the first end tag reached at this level ends the loop.
                    while (input.Read()) {
                        if (input.NodeType == XmlNodeType.Element) if (input.Name == _f3556_) {
                            FTConnector connector = null;
                            if (input.HasAttributes) {
                                string connector_name = ReadStringAttribute(_f35bb_, "");
                                string connector_id = ReadStringAttribute(TagIdent, "");
                                int show_flags = ReadIntAttribute(_f3595_, 0);
                                // An empty or already used connector id is replaced by "tmp" plus
                                // the counter, advancing until the id is free. For example, two
                                // empty ids in a row become "tmp1" and "tmp2", and an existing
                                // "tmp2" pushes the second one to "tmp3".
                                for (; connector_id.Length < 1 || connectors_by_id.ContainsKey(connector_id); tmp_counter++) connector_id = "tmp" + tmp_counter.ToString();
                                if ((object)connector_name != null && connector_name.Length > 0 && (object)connector_id != null && connector_id.Length > 0) {
                                    // The connector is looked up by name on the component; a name
                                    // it does not know leaves `connector` null, and the element's
                                    // content is then skipped.
                                    connector = component._f2ae2_(connector_name);
                                    if (connector != null) {
                                        connector._f2b08_ = connector_id;
                                        if (!connectors_by_id.ContainsKey(connector_id)) connectors_by_id.Add(connector_id, connector);
                                        // Bit 1 sets show_p and bit 2 sets show_q, so a value of 3
                                        // sets both.
                                        if ((show_flags & 1) == 1) connector.show_p = true;
                                        if ((show_flags & 2) == 2) connector.show_q = true;
                                    }
                                }
                            }
                            if (!input.IsEmptyElement) {
                                // Inside the connector element, only `_f35f7_` children are read,
                                // and only when a connector was matched; `_f35f7_` with no
                                // connector and any other child element are passed to `_f3856_`.
                                // The connector's own end tag stops this inner loop.
                                while (input.Read()) if (input.NodeType == XmlNodeType.Element) if (input.Name == _f35f7_) if (connector != null) {
                                    if (connector._f2b00_ == null) connector._f2b00_ = new FTConnector._c144_();
                                    _f37b7_(connector);
                                } else _f3856_(); else _f3856_(); else if (input.NodeType == XmlNodeType.EndElement) {
                                    break;
                                }
                            } else {
                                // An empty connector element takes its defaults from the library
                                // model, found by `_f26ac_` first and MoName second.
                                ComponentLibrary.ComponentClass model = null;
                                if ((object)component._f26ac_ != null) model = _f808_._f2df3_(component._f26ac_);
                                if (model == null) model = _f808_._f2dee_(component._f261a_.MoName);
                                if (model != null && connector != null) {
                                    int index = 0;
                                    string entry;
                                    char[] separators;
                                    // Walks the model's `_f35dc_` entries by index until `_f1997_`
                                    // returns null. Each entry is "connector:value", for example
                                    // "P:supply". The first one whose name resolves to this
                                    // connector sets `_f8e1_`. An entry with no colon or with more
                                    // than one colon does not split into two parts and is ignored.
                                    while ((object)(entry = model._f1997_(_f35dc_, index++)) != null) {
                                        string entry_text = entry;
                                        separators = new char[1];
                                        separators[0] = ':';
                                        string[] parts = entry_text.Split(separators);
                                        // Reference comparison, so the entry must resolve to this
                                        // same connector instance. This lookup is skipped
                                        // entirely when connector is null.
                                        if (parts.Length == 2 && (object)component._f2ae4_(parts[0]) == (object)connector) {
                                            if (connector._f2b00_ == null) connector._f2b00_ = new FTConnector._c144_();
                                            connector._f2b00_._f8e1_ = parts[1];
                                            break;
                                        }
                                    }
                                    // The same scan over `_f35de_` entries sets the connector
                                    // description, starting again from index 0.
                                    index = 0;
                                    while ((object)(entry = model._f1997_(_f35de_, index++)) != null) {
                                        string entry_text = entry;
                                        separators = new char[1];
                                        separators[0] = ':';
                                        string[] parts = entry_text.Split(separators);
                                        if (parts.Length == 2 && (object)component._f2ae4_(parts[0]) == (object)connector) {
                                            if (connector._f2b00_ == null) connector._f2b00_ = new FTConnector._c144_();
                                            connector._f2b00_.description = parts[1];
                                            break;
                                        }
                                    }
                                }
                            }
                        } else if (input.Name == TagSection && ReadStringAttribute(TagType, "") == _f3628_) {
                            // A section is only read when it has content and the object type
                            // matches; otherwise its settings variable stays null and no table
                            // type is chosen from it.
                            if (!input.IsEmptyElement && component.objectType == FTObject.ObjectType._ea6_) parts_list_settings = _f380c_();
                        } else if (input.Name == TagSection && ReadStringAttribute(TagType, "") == _f3629_) {
                            if (!input.IsEmptyElement && component.objectType == FTObject.ObjectType.Table) terminal_diagram = _f381f_(_f3704_ || _f3705_);
                        } else if (input.Name == TagSection && ReadStringAttribute(TagType, "") == _f362a_) {
                            if (!input.IsEmptyElement && component.objectType == FTObject.ObjectType.Table) switching_table = _f3829_(_f3704_ || _f3705_);
                        } else if (input.Name == TagSection && ReadStringAttribute(TagType, "") == _f363e_) {
                            if (!input.IsEmptyElement && component.objectType == FTObject.ObjectType.Table) cable_map = _f3820_(_f3704_ || _f3705_);
                        } else if (input.Name == TagSection && ReadStringAttribute(TagType, "") == _f363f_) {
                            if (!input.IsEmptyElement && component.objectType == FTObject.ObjectType.Table) cable_list = _f3821_(_f3704_ || _f3705_);
                        } else if (input.Name == TagSection && ReadStringAttribute(TagType, "") == _f3640_) {
                            // Both connection list sections go through the same reader; which of
                            // the two was found decides the text type chosen later.
                            if (!input.IsEmptyElement && component.objectType == FTObject.ObjectType.Table) connection_list = _f3827_(_f3704_ || _f3705_);
                        } else if (input.Name == TagSection && ReadStringAttribute(TagType, "") == _f3641_) {
                            if (!input.IsEmptyElement && component.objectType == FTObject.ObjectType.Table) connection_list_alt = _f3827_(_f3704_ || _f3705_);
                        } else if (input.Name == TagSection && ReadStringAttribute(TagType, "") == _f36e8_) {
                            if (!input.IsEmptyElement && component.objectType == FTObject.ObjectType.Table) flex_list = _f3823_(flex_list_map, _f3704_ || _f3705_);
                        } else if (SharedResources._f24ff_(SharedResources._f24f9_.FluidDrawV6) && input.Name == TagSection && ReadStringAttribute(TagType, "") == _f36ef_) {
                            if (!input.IsEmptyElement && component.objectType == FTObject.ObjectType.Table) static_table = _f3826_(static_table_map, _f3704_ || _f3705_);
                        } else if (input.Name == _f364e_) {
                            if (input.HasAttributes) {
                                // The TagName attribute is read here as a boolean flag, not as a
                                // name.
                                component._f261a_._f91d_ = ReadBoolAttribute(TagName, false);
                                component._f261a_._f29dd_ = ReadBoolAttribute(_f366d_, true);
                                component._f261a_._f91f_ = ReadBoolAttribute(_f366c_, true);
                            }
                        } else if (input.Name == _f35c2_ || input.Name == _f35c3_ || input.Name == _f35cd_ || input.Name == _f35ce_) {
                            // The parameter list must be filled before the name lookup, or no
                            // parameter would be found.
                            _f37ce_(component);
                            string param_name = ReadStringAttribute(TagIdent, "");
                            // A parameter name the component does not have is ignored along with
                            // all of its attributes.
                            ComponentLibrary.ComponentClass.ParameterBase parameter = component._f261a_._f9b9_(param_name);
                            if (parameter != null) {
                                string unit = ReadStringAttribute(_f366c_, "");
                                parameter._f9d6_ = ReadStringAttribute(_f356b_, null);
                                parameter._f9d2_ = ReadStringAttribute(_f35d0_, null);
                                // NaN is the default here, so an absent bound stays NaN and can be
                                // told apart from a real value.
                                parameter._f2d73_ = ReadDoubleAttribute(_f35d1_, double.NaN);
                                parameter._f2d74_ = ReadDoubleAttribute(_f35d2_, double.NaN);
                                parameter._f2d72_ = ReadBoolAttribute(_f36d8_, false) ? 1 : 0;
                                // The stored flag is the inverse of the attribute, which defaults
                                // to true, so an absent attribute stores false.
                                parameter._f2d6b_ = !ReadBoolAttribute(_f36cd_, true);
                                // The value is set before the slider bounds, and the bounds
                                // default to the parameter's own min and max in the same unit. The
                                // type tests are separate ifs, so a parameter matching several
                                // types gets each of them applied.
                                if ((object)parameter is ComponentLibrary.ComponentClass.FTParameterReal) {
                                    parameter.SetValue(ReadDoubleAttribute(TagValue, 0d), unit);
                                    parameter.SetSliderMinValue(ReadDoubleAttribute(_f35d3_, parameter.GetMinValue(unit)), unit);
                                    parameter.SetSliderMaxValue(ReadDoubleAttribute(_f35d4_, parameter.GetMaxValue(unit)), unit);
                                    ((ComponentLibrary.ComponentClass.FTParameterReal)parameter)._f2dd3_(ReadDoubleAttribute("recommended", 0d), unit);
                                }
                                if ((object)parameter is ComponentLibrary.ComponentClass.FTParameterInt) parameter.SetValue(ReadIntAttribute(TagValue, 0), unit);
                                if ((object)parameter is ComponentLibrary.ComponentClass._c19a_) parameter.SetValue(ReadBoolAttribute(TagValue, false));
                                if ((object)parameter is ComponentLibrary.ComponentClass._c199_) {
                                    string text_value = ReadStringAttribute(TagValue, "");
                                    parameter.SetValue(text_value);
                                }
                            }
                        } else if (input.Name == _f35f2_) {
                            // `_f2ac6_` is created even for an empty element; only its content
                            // reading depends on there being children.
                            if (component._f2ac6_ == null) component._f2ac6_ = new FTComponent._c134_();
                            if (!input.IsEmptyElement) _f37b6_(component);
                        } else if (input.Name == _f35e1_ && !is_plain_group) {
                            // Two element names lead to the same connection reader; plain groups
                            // skip both.
                            if (!input.IsEmptyElement) _f37b1_(component, connector_refs, old_designation_mapping);
                        } else if (input.Name == _f3550_) {
                            if (!input.IsEmptyElement) text_values = ReadStringArrayAttribute(_f354f_, null);
                        } else if (input.Name == _f3678_) ref_id = ReadStringAttribute(TagIdent, null); else if (input.Name == _f35e2_ && !is_plain_group) {
                            if (!input.IsEmptyElement) _f37b1_(component, connector_refs, old_designation_mapping);
                        } else if (_f3293_ && input.Name == "text-display" && !is_plain_group) {
                            if (!input.IsEmptyElement) _f37af_(component, 10d, 8d);
                        } else if (_f3293_ && input.Name == "terminators" && !is_plain_group) {
                            if (!input.IsEmptyElement) _f37b0_(component, connector_refs);
                        } else if (input.Name == _f3636_ && !is_plain_group) {
                            // Terminal data is created even for an empty element, unlike the
                            // terminal strip below, which is created only when the element has
                            // content.
                            component.Terminal = new FTComponent._c13a_();
                            if (!input.IsEmptyElement) _f37b1_(component, connector_refs, old_designation_mapping);
                        } else if (input.Name == _f3638_ && !is_plain_group) {
                            if (!input.IsEmptyElement) {
                                component.TerminalStrip = new FTComponent._c13b_();
                                component.TerminalStrip.terminals = _f379d_();
                            }
                        } else if (input.Name == _f363a_ && !is_plain_group) {
                            // `_e139_` data is created when the element has attributes or content;
                            // `_f18f7_` defaults to 1.
                            if (input.HasAttributes || !input.IsEmptyElement) {
                                component._e139_ = new FTComponent._c140_();
                                if (input.HasAttributes) component._e139_._f18f7_ = ReadIntAttribute(_f3643_, 1);
                                if (!input.IsEmptyElement) component._e139_.cables = XMLReadCables();
                            }
                        } else if (input.Name == _f363c_ && !is_plain_group) {
                            component.Cable = new FTComponent.CableData();
                            component.Cable._f2a8f_ = ReadBoolAttribute(_f36b9_, true);
                            if (!input.IsEmptyElement) _f37a8_(component.Cable);
                        } else if (input.Name == _f363d_ && !is_plain_group) {
                            component.GraphProps._e13b_ = new FTCircuit._cfa_();
                            if (input.HasAttributes) {
                                component.GraphProps._e13b_.color = ReadColorAttribute(TagColor, System.Drawing.Color.Blue);
                                component.GraphProps._e13b_._f20b0_ = ReadColorAttribute(_f353d_, System.Drawing.Color.Transparent);
                                component.GraphProps._e13b_.start = ReadDoubleAttribute(_f3546_, 0d);
                                component.GraphProps._e13b_.end = ReadDoubleAttribute(_f3547_, 100d);
                                component.GraphProps._e13b_._f20b1_ = ReadDoubleAttribute(_f3531_, 10d);
                                component.GraphProps._e13b_._f20b6_ = ReadDoubleAttribute(_f3530_, 0.01);
                                component.GraphProps._e13b_._f20b8_ = ReadBoolAttribute(_f36e4_, false);
                                component.GraphProps._e13b_._f20b3_ = ReadBoolAttribute(_f3672_, false);
                                component.GraphProps._e13b_._f175_ = ReadBoolAttribute(_f3532_, false);
                                component.GraphProps._e13b_._f20b9_ = ReadBoolAttribute(_f3533_, false);
                                component.GraphProps._e13b_._f20ba_ = ReadBoolAttribute(_f3534_, true);
                                component.GraphProps._e13b_._f20bb_ = ReadBoolAttribute(_f3535_, true);
                                component.GraphProps._e13b_._f20b4_ = ReadStringAttribute(_f35fb_, null);
                            }
                            if (!input.IsEmptyElement) _f37a1_(component.GraphProps._e13b_);
                        } else if (input.Name == _f36dd_ && !is_plain_group) {
                            if (!input.IsEmptyElement) {
                                // The five flags start from the new object's defaults and are
                                // overridden by attributes. They are written back after `_f37a4_`
                                // has read the content, so the attribute values win over anything
                                // that reader sets.
                                component._e13c_ = new FTComponent._c143_(null, FTObject.MediumType.NA);
                                bool flag_a = component._e13c_._f2abe_;
                                bool show_unit = component._e13c_.ShowUnit;
                                bool flag_b = component._e13c_._f2abf_;
                                bool flag_c = component._e13c_._f2ac3_;
                                bool flag_d = component._e13c_._f2ac2_;
                                if (input.HasAttributes) {
                                    flag_a = ReadBoolAttribute(_f3533_, flag_a);
                                    show_unit = ReadBoolAttribute(_f36de_, show_unit);
                                    flag_b = ReadBoolAttribute(_f36df_, flag_b);
                                    flag_c = ReadBoolAttribute(_f36f9_, flag_c);
                                    flag_d = ReadBoolAttribute(_f36fa_, flag_d);
                                }
                                _f37a4_(component._e13c_, component_map);
                                component._e13c_._f2abe_ = flag_a;
                                component._e13c_.ShowUnit = show_unit;
                                component._e13c_._f2abf_ = flag_b;
                                component._e13c_._f2ac3_ = flag_c;
                                component._e13c_._f2ac2_ = flag_d;
                            }
                        } else if (input.Name == _f3650_) {
                            if (!input.IsEmptyElement) _f37b9_(component);
                        } else if (input.Name == _f3662_) {
                            if (!input.IsEmptyElement) _f37bc_(component);
                        } else if (input.Name == _f3557_ || input.Name == _f355a_ || input.Name == _f355b_ || input.Name == _f355c_ || input.Name == _f362c_ || input.Name == _f362d_ || input.Name == _f3632_ || input.Name == _f3630_ || input.Name == _f3633_ || input.Name == _f3637_ || input.Name == _f3591_ || input.Name == _f3639_) {
                            if (input.HasAttributes) {
                                string child_id = ReadStringAttribute(TagIdent, "");
                                if ((object)child_id != null && child_id.Length > 0) {
                                    FTComponent child = _f37be_(graphics_map, flex_list_map, static_table_map, mod_map, component_map, components, connector_refs, group_refs, logo_box_refs, sym_lib_graphics, image_map, old_designation_mapping);
                                    if (component.GroupChildren == null) component.GroupChildren = new FTCircuit.ComponentList<FTComponent>();
                                    component.GroupChildren.Add(child);
                                }
                            }
                        } else _f3856_(); else if (input.NodeType == XmlNodeType.EndElement) {
                            // An end tag at this level closes the component element, so reading
                            // stops with the reader on that end tag.
                            break;
                        }
                    }
                }
                _f3855_(component);
                if (component.GraphProps.Layers != null && component.GraphProps.Layers.Length > 0) {
                    FTComponent.ComponentGraphics.GraphicsLayer layer;
                    FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] elements;
                    FTComponent.ComponentGraphics.GraphicsLayer.Primitive element;
                    double width, height;
                    string image_path;
                    string image_key;
                    bool from_file;
                    string[] lines;
                    // After the loop, `input.Name` is still the component's own element name:
                    // either the end tag it stopped on, or the start tag of an empty element. That
                    // name picks the text box conversion below.
                    if (input.Name == _f355a_) {
                        layer = component.GraphProps.Layers[0];
                        elements = layer.Primitives;
                        // Only the first primitive of the first layer is used, and only when it is
                        // text.
                        if (elements != null && elements[0].ShapeKind == FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Text) {
                            element = elements[0];
                            // A background image turns the object into a bitmap spread over its
                            // extent, centred on the origin. For example, a 200 by 100 extent
                            // gives corners (-100,-50) and (100,50). A key found in `image_map`
                            // replaces the path and clears `from_file`.
                            if (!string.IsNullOrEmpty(bg_image)) {
                                component.objectType = FTObject.ObjectType.Bitmap;
                                width = component.GraphProps.extent.Width;
                                height = component.GraphProps.extent.Height;
                                image_path = bg_image;
                                image_key = image_path;
                                from_file = true;
                                if (image_map != null && image_key.Length > 0 && image_map.ContainsKey(image_key)) {
                                    image_path = image_map[image_key];
                                    from_file = false;
                                }
                                if (image_path.Length > 0) elements[0]._f27b1_(image_path, new PointD(-width / 2d, -height / 2d), new PointD(width / 2d, height / 2d), from_file);
                            } else {
                                // Otherwise the text primitive's lines, font and layout become a
                                // text box, whose type is Variable when the element was marked
                                // variable.
                                component.GraphProps.text_box = new FTComponent.ComponentGraphics.FTTextBox(element.Lines, element.font_name, element._f97_, element._fade_, element.Rotation, element._f24eb_, element._f2773_, element._f2774_, is_variable ? FTComponent.ComponentGraphics.FTTextBox.TextType.Variable : FTComponent.ComponentGraphics.FTTextBox.TextType.Normal);
                                component.GraphProps.text_box._f651_ = text_flag_a;
                                component.GraphProps.text_box._f277e_ = has_frame;
                                component.GraphProps.text_box._f2763_ = text_flag_b;
                                component.GraphProps.text_box._f2764_ = text_flag_c;
                                // A variable text box shows `variable_text` as its only line, but
                                // only if the primitive had lines at all.
                                if (is_variable && element.Lines != null && element.Lines.Length > 0) {
                                    FTComponent.ComponentGraphics.FTTextBox text_box = component.GraphProps.text_box;
                                    lines = new string[1];
                                    lines[0] = variable_text;
                                    text_box.Lines = lines;
                                }
                                component.GraphProps.text_box._f276c_ = linked_ids;
                                if (text_values != null) component.GraphProps.text_box._f2767_ = text_values;
                                if ((object)ref_id != null) component.GraphProps.text_box._f110d_ = ref_id;
                                // Once the text lives in the text box, the layer is processed by
                                // `_f2891_` and the layer array is emptied.
                                layer._f2891_();
                                component.GraphProps.Layers = new FTComponent.ComponentGraphics.GraphicsLayer[0];
                            }
                        }
                    } else if (input.Name == _f362c_) {
                        FTComponent.ComponentGraphics.GraphicsLayer list_layer = component.GraphProps.Layers[0];
                        FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] list_elements = list_layer.Primitives;
                        if (list_elements != null && list_elements[0].ShapeKind == FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Text) {
                            FTComponent.ComponentGraphics.GraphicsLayer.Primitive list_element = list_elements[0];
                            component.GraphProps.text_box = new FTComponent.ComponentGraphics.FTTextBox(list_element.Lines, list_element.font_name, list_element._f97_, list_element._fade_, list_element.Rotation, list_element._f24eb_, list_element._f2773_, list_element._f2774_, FTComponent.ComponentGraphics.FTTextBox.TextType._ea6_);
                            // List text boxes always get `variable_text` as their single line,
                            // which is "<...>" unless the element was marked variable with a
                            // value.
                            if (list_element.Lines != null && list_element.Lines.Length > 0) {
                                FTComponent.ComponentGraphics.FTTextBox text_box = component.GraphProps.text_box;
                                lines = new string[1];
                                lines[0] = variable_text;
                                text_box.Lines = lines;
                            }
                            if (parts_list_settings != null) component.GraphProps.text_box.PartsListSettings = parts_list_settings;
                            list_layer._f2891_();
                            component.GraphProps.Layers = new FTComponent.ComponentGraphics.GraphicsLayer[0];
                        }
                    } else if (input.Name == _f362d_) {
                        FTComponent.ComponentGraphics.GraphicsLayer table_layer = component.GraphProps.Layers[0];
                        FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] table_elements = table_layer.Primitives;
                        if (table_elements != null) {
                            FTComponent.ComponentGraphics.FTTextBox.TextType text_type = FTComponent.ComponentGraphics.FTTextBox.TextType.Normal;
                            // If the first primitive is not text, nothing is converted and the
                            // table keeps its layers.
                            if (table_elements[0].ShapeKind == FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Text) {
                                // The first section that was read decides the type, in this order:
                                // terminal diagram, switching table, cable map, cable list, the
                                // two connection lists, flex list, static table. With none of
                                // them, the type stays Normal.
                                if (terminal_diagram != null) text_type = FTComponent.ComponentGraphics.FTTextBox.TextType.TerminalAssignmentDiagram; else if (switching_table != null) text_type = FTComponent.ComponentGraphics.FTTextBox.TextType.SwitchingElementsTable; else if (cable_map != null) text_type = FTComponent.ComponentGraphics.FTTextBox.TextType.CableMap; else if (cable_list != null) text_type = FTComponent.ComponentGraphics.FTTextBox.TextType.CableList; else if (connection_list != null) text_type = FTComponent.ComponentGraphics.FTTextBox.TextType._e15c_; else if (connection_list_alt != null) text_type = FTComponent.ComponentGraphics.FTTextBox.TextType._e15b_; else if (flex_list != null) text_type = FTComponent.ComponentGraphics.FTTextBox.TextType.FlexList; else if (static_table != null) text_type = FTComponent.ComponentGraphics.FTTextBox.TextType._e15d_;
                                FTComponent.ComponentGraphics.GraphicsLayer.Primitive table_element = table_elements[0];
                                component.GraphProps.text_box = new FTComponent.ComponentGraphics.FTTextBox(table_element.Lines, table_element.font_name, table_element._f97_, table_element._fade_, table_element.Rotation, table_element._f24eb_, table_element._f2773_, table_element._f2774_, text_type);
                                if (table_element.Lines != null && table_element.Lines.Length > 0) {
                                    FTComponent.ComponentGraphics.FTTextBox text_box = component.GraphProps.text_box;
                                    lines = new string[1];
                                    lines[0] = variable_text;
                                    text_box.Lines = lines;
                                }
                                // The same order picks which section object is attached, so only
                                // one section is kept even if several were read. Both connection
                                // list kinds go into ConnectionList.
                                if (terminal_diagram != null) component.GraphProps.text_box.TerminalAssignmentDiagram = terminal_diagram; else if (switching_table != null) component.GraphProps.text_box.SwitchingElementsTable = switching_table; else if (cable_map != null) component.GraphProps.text_box.CableMap = cable_map; else if (cable_list != null) component.GraphProps.text_box.CableList = cable_list; else if (connection_list != null) component.GraphProps.text_box.ConnectionList = connection_list; else if (connection_list_alt != null) component.GraphProps.text_box.ConnectionList = connection_list_alt; else if (flex_list != null) component.GraphProps.text_box._f2770_ = flex_list; else if (static_table != null) component.GraphProps.text_box._f276f_ = static_table;
                                table_layer._f2891_();
                                component.GraphProps.Layers = new FTComponent.ComponentGraphics.GraphicsLayer[0];
                            }
                        }
                    }
                }
                // NA objects, such as one whose symbol reference was missing, are returned to the
                // caller but not registered.
                if (component.objectType != FTObject.ObjectType.NA) {
                    // The indexer replaces any earlier component stored under the same ident
                    // string, so the last one read wins.
                    component_map[id_string] = component;
                    components.Add(component);
                }
                return component;
            }
            return null;
        }
        /// <summary>
        /// Fills the component's parameter list from its library model only when the list is null
        /// or empty, so parameters already present are never replaced. The model is found by
        /// `_f26ac_` first and by MoName second, and nothing changes if neither finds one. Any
        /// exception during the lookup is swallowed, leaving the list as it was.
        /// </summary>
        private void _f37ce_(FTComponent component) {
            try {
                if (component != null && component._f261a_ != null) if (component._f261a_.Parameter == null || component._f261a_.Parameter.Count < 1) {
                    ComponentLibrary.ComponentClass model = null;
                    if ((object)component._f26ac_ != null) model = _f808_._f2df3_(component._f26ac_);
                    if (model == null) model = _f808_._f2dee_(component._f261a_.MoName);
                    if (model != null) component._f261a_.Parameter = model._f3919_();
                }
            } catch {
            }
        }
    }
}
