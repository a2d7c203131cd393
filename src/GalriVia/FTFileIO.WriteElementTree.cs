/*
 * Writes one FTComponent as an element of the output tree. The element name comes from the object
 * type, then attributes follow and, unless _f3707_ is set, nested child elements, before the
 * method recurses into group children. Per-component values come from chapter_map, mod_map,
 * flext_list_map and static_table_map, each looked up by the component itself. connector_index_map
 * decides which connectors are written and with which index. All attributes of the component
 * element come before its first child element, and the same maps and save_selection_flag are
 * passed unchanged down the recursion.
 */
namespace GalriVia
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Text;

    public partial class FTFileIO
    {
        /// <summary>
        /// Each call opens one element through one branch of the chain below and closes it at the
        /// end, so callers need not close anything. Values in their default state are mostly left
        /// out, so a reader of the output has to assume those defaults when an attribute is absent.
        /// </summary>
        private void _f387c_(FTComponent component, Dictionary<FTComponent, string> chapter_map, Dictionary<FTComponent, string> mod_map, Dictionary<FTComponent, string> flext_list_map, Dictionary<FTComponent, string> static_table_map, Dictionary<long, int> connector_index_map, bool save_selection_flag)
        {
            // The branch order decides the tag when several conditions hold. The six specific
            // object types are tested first, then any component with a text box, and only then
            // _e134_ and the remaining types. For example, a Table with a text box still gets
            // _f362d_, but an _e134_ component with a text box gets _f355a_ and skips the _e134_
            // branch, including its _f362e_ attribute.
            if (component.objectType == FTObject.ObjectType._ea6_)
            {
                this.TryWriteStartElement(_f362c_);
            }
            else if (component.objectType == FTObject.ObjectType.Table)
            {
                this.TryWriteStartElement(_f362d_);
            }
            else if (component.objectType == FTObject.ObjectType.Terminal)
            {
                this.TryWriteStartElement(_f3633_);
            }
            else if (component.objectType == FTObject.ObjectType.TerminalStrip)
            {
                this.TryWriteStartElement(_f3637_);
            }
            else if (component.objectType == FTObject.ObjectType._e139_)
            {
                this.TryWriteStartElement(_f3639_);
            }
            else if (component.objectType == FTObject.ObjectType.Cable)
            {
                this.TryWriteStartElement(_f3591_);
            }
            else if (component.GraphProps.text_box != null)
            {
                this.TryWriteStartElement(_f355a_);
            }
            else if (component.objectType == FTObject.ObjectType._e134_)
            {
                // For _e134_ without a text box the tag depends on _f2a33_. The same flag later
                // decides whether chapter, mod and text box attributes are written for this type.
                this.TryWriteStartElement(component._f2a33_ ? _f355c_ : _f355b_);
                if (component._f2a36_)
                {
                    this.WriteBoolAttribute(_f362e_, true);
                }
            }
            else if (component.objectType == FTObject.ObjectType._e13a_)
            {
                this.TryWriteStartElement(_f3632_);
            }
            else if (component.objectType == FTObject.ObjectType.FunctionalDiagram)
            {
                this.TryWriteStartElement(_f3630_);
            }
            else if (component.objectType == FTObject.ObjectType._e13b_)
            {
                this.TryWriteStartElement(_f3631_);
            }
            else if (component.objectType == FTObject.ObjectType._e13c_)
            {
                this.TryWriteStartElement(_f36dc_);
            }
            else
            {
                // Any type not matched above, including _e133_ without a text box, falls back to
                // the generic tag _f3557_.
                this.TryWriteStartElement(_f3557_);
            }
            // The identifier is the numeric ID prefixed with "O", so ID 42 becomes "O42".
            // References to other objects further down use the same prefix form, so they can be
            // matched against these identifiers.
            this.WriteStringAttribute(TagIdent, "O" + component.ID);
            // Position and size are written unconditionally, even when zero, unlike most
            // attributes below.
            this.WriteDoubleAttribute(_f352a_, component.GraphProps.origin.X);
            this.WriteDoubleAttribute(_f352b_, component.GraphProps.origin.Y);
            this.WriteDoubleAttribute(_f353b_, component.GraphProps.extent.Width);
            this.WriteDoubleAttribute(TagHeight, component.GraphProps.extent.Height);
            // Visibility is written only when false, so absence means visible. For a component
            // owned by a connector the flag comes from GraphProps._f2719_, and GraphProps.visible
            // is ignored.
            if ((component.OwnerObject != null) && (component.OwnerObject is FTConnector))
            {
                if (!component.GraphProps._f2719_)
                {
                    this.WriteBoolAttribute(_f3616_, false);
                }
            }
            else if (!component.GraphProps.visible)
            {
                this.WriteBoolAttribute(_f3616_, false);
            }
            if (component.GraphProps._f111a_)
            {
                this.WriteBoolAttribute(_f36d7_, true);
            }
            // The selection state is saved only when the caller asks for it. With
            // save_selection_flag false, the component's own selected attribute is omitted even
            // when it is selected.
            if (save_selection_flag && (component.GraphProps.state == FTComponent.ComponentGraphics.State.Selected))
            {
                this.WriteBoolAttribute(_f3617_, true);
            }
            // Symbols is the default Z location and is omitted; any other value is written through
            // _f3735_.
            if (component.GraphProps._f272d_ != FTComponent.ComponentGraphics.ZLocation.Symbols)
            {
                this._f3735_(_f3680_, component.GraphProps._f272d_);
            }
            // Written as an int cast, only when non-zero.
            if (component.GraphProps._f272e_ != 0)
            {
                this.WriteIntAttribute(_f36ba_, (int) component.GraphProps._f272e_);
            }
            // Only positive values are written; zero or negative is treated as unset.
            if (component._f2700_ > 0L)
            {
                this._f3744_(_f3597_, component._f2700_);
            }
            if ((component._f2701_ != null) && (component._f2701_.Length > 0))
            {
                this.WriteStringAttribute(_f3596_, component._f2701_);
            }
            // The referenced components are reduced to their IDs in list order. An empty but
            // non-null list still calls _f3745_ with a zero-length array, while a null list writes
            // nothing.
            if (component._f2ad3_ != null)
            {
                long[] navigationIds = new long[component._f2ad3_.Count];
                for (int i = 0; i < navigationIds.Length; i++)
                {
                    navigationIds[i] = component._f2ad3_[i].ID;
                }
                this._f3745_(_f36cf_, navigationIds);
            }
            // For a cross-reference object _f3687_ is always written, as an empty string when
            // _f26c8_ is null or empty. So the attribute's presence alone marks the component as a
            // cross reference, and the two flags after it appear only when true.
            if (component.is_cross_reference_object)
            {
                if ((component._f26c8_ != null) && (component._f26c8_.Length > 0))
                {
                    this.WriteStringAttribute(_f3687_, component._f26c8_);
                }
                else
                {
                    this.WriteStringAttribute(_f3687_, "");
                }
                if (component._f26c9_)
                {
                    this.WriteBoolAttribute(_f3688_, true);
                }
                if (component._f2a35_)
                {
                    this.WriteBoolAttribute(_f3689_, true);
                }
            }
            // "fs4-name" is written whenever _f26ac_ has text. When _f3707_ is set, the same value
            // is written a second time under _f368d_ further down.
            if (!string.IsNullOrEmpty(component._f26ac_))
            {
                this.WriteStringAttribute("fs4-name", component._f26ac_);
            }
            // A null or empty MoName writes nothing.
            if ((component._f261a_.MoName != null) && (component._f261a_.MoName.Length > 0))
            {
                this.WriteStringAttribute(_f35b9_, component._f261a_.MoName);
            }
            // The two GraphProps factors default to 1 and rotation to 0, and each is written only
            // when FTCompare.AlmostEqual reports a difference. For example, _f0_ of 1.0 is omitted
            // while 2.5 is written.
            if (!FTCompare.AlmostEqual(component.GraphProps._f0_, 1f))
            {
                this.WriteDoubleAttribute(_f356f_, component.GraphProps._f0_);
            }
            if (!FTCompare.AlmostEqual(component.GraphProps._f1_, 1f))
            {
                this.WriteDoubleAttribute(_f3570_, component.GraphProps._f1_);
            }
            if (!FTCompare.AlmostEqual(component.GraphProps.rotation, 0f))
            {
                this.WriteDoubleAttribute(_f354b_, component.GraphProps.rotation);
            }
            // Only the ID of the _f2a23_ object is stored, through _f3744_.
            if (component._f2a23_ != null)
            {
                this._f3744_(_f3599_, component._f2a23_.ID);
            }
            // Transparent is the default colour and is not written.
            if (!FTCompare.ColorEqual(component.GraphProps.color, Color.Transparent))
            {
                this.WriteColorAttribute(TagColor, component.GraphProps.color);
            }
            // This block is skipped only for _e134_ components whose _f2a33_ is false; every other
            // type enters it.
            if ((component.objectType != FTObject.ObjectType._e134_) || component._f2a33_)
            {
                // A component missing from chapter_map, or mapped to null or an empty string, gets
                // no chapter attribute. The mod_map lookup below follows the same rule.
                if (chapter_map.ContainsKey(component))
                {
                    string chapter = chapter_map[component];
                    if ((chapter != null) && (chapter.Length > 0))
                    {
                        this.WriteStringAttribute(_f3575_, chapter);
                    }
                }
                if (mod_map.ContainsKey(component))
                {
                    string mod = mod_map[component];
                    if ((mod != null) && (mod.Length > 0))
                    {
                        this.WriteStringAttribute(_f36d6_, mod);
                    }
                }
                // Each text box attribute is written only in its non-default state: _f2763_ only
                // when false, and the other flags only when true.
                if (component.GraphProps.text_box != null)
                {
                    // The _f3577_ array and the value are written only when _f2775_ is true;
                    // otherwise both are dropped even if present.
                    if (component.GraphProps.text_box._f2775_)
                    {
                        this.WriteBoolAttribute(_f3607_, component.GraphProps.text_box._f2775_);
                        if ((component.GraphProps.text_box._f276c_ != null) && (component.GraphProps.text_box._f276c_.Length > 0))
                        {
                            this._f3745_(_f3577_, component.GraphProps.text_box._f276c_);
                        }
                        if ((component.GraphProps.text_box.Lines != null) && (component.GraphProps.text_box.Lines.Length > 0))
                        {
                            // Only the first entry of Lines is written as the value here.
                            this.WriteStringAttribute(TagValue, component.GraphProps.text_box.Lines[0]);
                        }
                    }
                    if (component.GraphProps.text_box._f651_)
                    {
                        this.WriteBoolAttribute(_f360a_, component.GraphProps.text_box._f651_);
                    }
                    // The attribute value here is the fixed constant _f3548_ rather than the flag
                    // itself.
                    if (component.GraphProps.text_box._f277e_)
                    {
                        this.WriteStringAttribute("frame-type", _f3548_);
                    }
                    if (!component.GraphProps.text_box._f2763_)
                    {
                        this.WriteBoolAttribute(_f3670_, component.GraphProps.text_box._f2763_);
                    }
                    if (component.GraphProps.text_box._f2764_)
                    {
                        this.WriteBoolAttribute(_f3671_, component.GraphProps.text_box._f2764_);
                    }
                    // _f2a20_ is written only for components that have a text box, and only when
                    // positive.
                    if (component._f2a20_ > 0L)
                    {
                        this._f3744_(_f36ec_, component._f2a20_);
                    }
                }
                // Written only in _f3707_ mode, which also skips all child elements below.
                if ((this._f3707_ && (component._f26ac_ != null)) && (component._f26ac_.Length > 0))
                {
                    this.WriteStringAttribute(_f368d_, component._f26ac_);
                }
            }
            // The layer is always written, even when zero.
            this.WriteIntAttribute(_f3614_, component.GraphProps.layer);
            // Everything from here on is child content. With _f3707_ set the element holds only
            // the attributes above, and neither connectors nor group children are written, so the
            // output for that component is flat.
            if (!this._f3707_)
            {
                // Written only when _f64d_ is false, so absence means true.
                if (!component._f64d_)
                {
                    this.WriteBoolAttribute(_f362c_, component._f64d_);
                }
                // Only _e133_ components carry this style, and only when its integer value is
                // non-zero.
                if ((component.objectType == FTObject.ObjectType._e133_) && ((int) component.GraphProps._f10fa_ != 0))
                {
                    this._f3732_(TagStyle, component.GraphProps._f10fa_);
                }
                // Only _ea6_ components with a text box carry parts-list settings.
                if (((component.objectType == FTObject.ObjectType._ea6_) && (component.GraphProps.text_box != null)) && (component.GraphProps.text_box.PartsListSettings != null))
                {
                    this._f3872_(component.GraphProps.text_box.PartsListSettings, _f3628_);
                }
                // For a Table, the text box's text_type selects which table payload is written,
                // and each writer also needs its payload to be non-null. Since text_type holds one
                // value, at most one of the six typed writers below runs. SignalConnectionList and
                // DeviceConnectionList both read ConnectionList but are written through _f3878_
                // under different element names.
                if (component.objectType == FTObject.ObjectType.Table)
                {
                    if (((component.GraphProps.text_box != null) && (component.GraphProps.text_box.text_type == FTComponent.ComponentGraphics.FTTextBox.TextType.TerminalAssignmentDiagram)) && (component.GraphProps.text_box.TerminalAssignmentDiagram != null))
                    {
                        this._f3875_(component.GraphProps.text_box.TerminalAssignmentDiagram, _f3629_);
                    }
                    if (((component.GraphProps.text_box != null) && (component.GraphProps.text_box.text_type == FTComponent.ComponentGraphics.FTTextBox.TextType.CableMap)) && (component.GraphProps.text_box.CableMap != null))
                    {
                        this._f3876_(component.GraphProps.text_box.CableMap, _f363e_);
                    }
                    if (((component.GraphProps.text_box != null) && (component.GraphProps.text_box.text_type == FTComponent.ComponentGraphics.FTTextBox.TextType.CableList)) && (component.GraphProps.text_box.CableList != null))
                    {
                        this._f3877_(component.GraphProps.text_box.CableList, _f363f_);
                    }
                    if (((component.GraphProps.text_box != null) && (component.GraphProps.text_box.text_type == FTComponent.ComponentGraphics.FTTextBox.TextType.SignalConnectionList)) && (component.GraphProps.text_box.ConnectionList != null))
                    {
                        this._f3878_(component.GraphProps.text_box.ConnectionList, _f3640_);
                    }
                    if (((component.GraphProps.text_box != null) && (component.GraphProps.text_box.text_type == FTComponent.ComponentGraphics.FTTextBox.TextType.DeviceConnectionList)) && (component.GraphProps.text_box.ConnectionList != null))
                    {
                        this._f3878_(component.GraphProps.text_box.ConnectionList, _f3641_);
                    }
                    if (((component.GraphProps.text_box != null) && (component.GraphProps.text_box.text_type == FTComponent.ComponentGraphics.FTTextBox.TextType.SwitchingElementsTable)) && (component.GraphProps.text_box.SwitchingElementsTable != null))
                    {
                        this._f3879_(component.GraphProps.text_box.SwitchingElementsTable, _f362a_);
                    }
                    // These two payloads are written only when the component has an entry in
                    // flext_list_map or static_table_map respectively, and the mapped string is
                    // passed with the payload. A component missing from the map is skipped even if
                    // the flag and data are set. Both are independent of text_type.
                    if ((((component.GraphProps.text_box != null) && component.GraphProps.text_box._f2778_) && (component.GraphProps.text_box._f2770_ != null)) && flext_list_map.ContainsKey(component))
                    {
                        this._f387a_(component.GraphProps.text_box._f2770_, flext_list_map[component], _f36e8_);
                    }
                    if ((((component.GraphProps.text_box != null) && component.GraphProps.text_box._f2779_) && (component.GraphProps.text_box._f276f_ != null)) && static_table_map.ContainsKey(component))
                    {
                        this._f387b_(component.GraphProps.text_box._f276f_, static_table_map[component], _f36ef_);
                    }
                }
                // The _f364e_ element is written only when at least one of its three flags differs
                // from its default (_f91d_ false, _f29dd_ true, _f91f_ true). Each flag is then
                // written only if non-default. For example, _f91d_ false, _f29dd_ false and _f91f_
                // true give one element with only _f366d_ set to false.
                if (component._f261a_ != null) if (component._f261a_._f91d_ || !component._f261a_._f29dd_ || !component._f261a_._f91f_)
                    {
                        this.TryWriteStartElement(_f364e_);
                        if (component._f261a_._f91d_)
                        {
                            this.WriteBoolAttribute(TagName, component._f261a_._f91d_);
                        }
                        if (!component._f261a_._f29dd_)
                        {
                            this.WriteBoolAttribute(_f366d_, component._f261a_._f29dd_);
                        }
                        if (!component._f261a_._f91f_)
                        {
                            this.WriteBoolAttribute(_f366c_, component._f261a_._f91f_);
                        }
                        this.output.WriteEndElement();
                    }
                // Each parameter from the Values of _f261a_.Parameter is written through _f386c_,
                // one after another inside the component element.
                if (component._f261a_.Parameter != null)
                {
                    foreach (ComponentLibrary.ComponentClass.ParameterBase parameter in component._f261a_.Parameter.Values)
                    {
                        this._f386c_(parameter);
                    }
                }
                // The _f2767_ lines are written as a string array only when FTCompare._f2fbf_
                // returns false for Lines and _f2767_.
                if (((component.GraphProps.text_box != null) && (component.GraphProps.text_box._f2767_ != null)) && !FTCompare._f2fbf_(component.GraphProps.text_box.Lines, component.GraphProps.text_box._f2767_))
                {
                    this.TryWriteStartElement(_f3550_);
                    this.WriteStringArray(_f354f_, component.GraphProps.text_box._f2767_);
                    this.output.WriteEndElement();
                }
                // _f110d_ is written as the identifier of its own child element whenever it is
                // non-null, including when empty.
                if ((component.GraphProps.text_box != null) && (component.GraphProps.text_box._f110d_ != null))
                {
                    this.TryWriteStartElement(_f3678_);
                    this.WriteStringAttribute(TagIdent, component.GraphProps.text_box._f110d_);
                    this.output.WriteEndElement();
                }
                // The _f35e1_ element is written when any designation, symbol name, part number or
                // description exists, or _f2a95_ is positive. It is always written for _e13a_,
                // Terminal, TerminalStrip, Cable and _e139_ components, even if it then holds only
                // what component.DKI enumerates.
                if (((component.designation != null) || (component.DKI.sym_name != null)) || ((component.DKI.part_nr != null) || (component.DKI.description != null)) || ((component.DKI._f2a95_ > 0) || (component.objectType == FTObject.ObjectType._e13a_)) || (((component.objectType == FTObject.ObjectType.Terminal) || (component.objectType == FTObject.ObjectType.TerminalStrip)) || ((component.objectType == FTObject.ObjectType.Cable) || (component.objectType == FTObject.ObjectType._e139_))))
                {
                    this.TryWriteStartElement(_f35e1_);
                    // sym_name and part_nr are skipped when empty, but _f133c_ below is written
                    // for any non-null value, including an empty one.
                    if ((component.DKI.sym_name != null) && (component.DKI.sym_name.Length > 0))
                    {
                        this.output.WriteStartElement(_f35e4_);
                        this.output.WriteAttributeString(TagValue, component.DKI.sym_name);
                        this.output.WriteEndElement();
                    }
                    if ((component.DKI.part_nr != null) && (component.DKI.part_nr.Length > 0))
                    {
                        this.output.WriteStartElement(_f35e3_);
                        this.output.WriteAttributeString(TagValue, component.DKI.part_nr);
                        this.output.WriteEndElement();
                    }
                    if (component.DKI._f133c_ != null)
                    {
                        this.output.WriteStartElement(_f3592_);
                        this.output.WriteAttributeString(TagValue, component.DKI._f133c_);
                        this.output.WriteEndElement();
                    }
                    // designation is written when non-null, even if empty, and carries the
                    // auto-designation settings as extra attributes on the same element.
                    if (component.designation != null)
                    {
                        this.output.WriteStartElement(_f35e5_);
                        this.output.WriteAttributeString(TagValue, component.designation);
                        if (component._f262c_ != null)
                        {
                            // The _f262c_ reference uses the same "O" + ID form as the component
                            // identifiers.
                            this.output.WriteAttributeString(_f35ba_, "O" + component._f262c_.ID);
                        }
                        // Auto-designation attributes are written only when _f2a62_ is set. Flags
                        // that default to true are written only when false, and _f2a67_ only when
                        // true.
                        if (component.AutoDesignation._f2a62_ != null)
                        {
                            if (component.AutoDesignation._f2a67_)
                            {
                                this.WriteBoolAttribute(_f35ea_, true);
                            }
                            if (!component.AutoDesignation._f2419_)
                            {
                                this.WriteBoolAttribute(_f35e9_, false);
                            }
                            // When _f2a64_ is false, _f35eb_ is always written, as an empty string
                            // if _f667_ has no text, so the flag's state can be read from the
                            // attribute's presence. _f2a66_ with _f669_ and _f2a65_ with _f668_
                            // below follow the same pattern.
                            if (!component.AutoDesignation._f2a64_)
                            {
                                if ((component.AutoDesignation._f667_ != null) && (component.AutoDesignation._f667_.Length > 0))
                                {
                                    this.output.WriteAttributeString(_f35eb_, component.AutoDesignation._f667_);
                                }
                                else
                                {
                                    this.output.WriteAttributeString(_f35eb_, "");
                                }
                            }
                            if (!component.AutoDesignation._f2a66_)
                            {
                                if ((component.AutoDesignation._f669_ != null) && (component.AutoDesignation._f669_.Length > 0))
                                {
                                    this.output.WriteAttributeString(_f35ec_, component.AutoDesignation._f669_);
                                }
                                else
                                {
                                    this.output.WriteAttributeString(_f35ec_, "");
                                }
                            }
                            if (component.AutoDesignation._f2a62_ != null)
                            {
                                this.output.WriteAttributeString(_f35ed_, component.AutoDesignation._f2a62_);
                            }
                            // _f2a61_ and _f2a63_ are omitted only when they equal the
                            // one-character "\0" string.
                            if (component.AutoDesignation._f2a61_ != "\0")
                            {
                                this.output.WriteAttributeString(_f35f0_, component.AutoDesignation._f2a61_);
                            }
                            if (component.AutoDesignation._f2a63_ != "\0")
                            {
                                this.output.WriteAttributeString(_f35f1_, component.AutoDesignation._f2a63_);
                            }
                            if (!component.AutoDesignation._f2a65_)
                            {
                                if ((component.AutoDesignation._f668_ != null) && (component.AutoDesignation._f668_.Length > 0))
                                {
                                    this.output.WriteAttributeString(_f35ee_, component.AutoDesignation._f668_);
                                }
                                else
                                {
                                    this.output.WriteAttributeString(_f35ee_, "");
                                }
                            }
                            // _e16b_ is the default designating system and is omitted.
                            if (component.AutoDesignation.designating_system != FTComponent.DesignatingSystem._e16b_)
                            {
                                this._f3750_(_f35ef_, component.AutoDesignation.designating_system);
                            }
                            if (component.AutoDesignation._f801_ > 0L)
                            {
                                this._f3744_(_f3594_, component.AutoDesignation._f801_);
                            }
                            if (!string.IsNullOrEmpty(component.AutoDesignation._f2a5f_))
                            {
                                this.WriteStringAttribute(_f3593_, component.AutoDesignation._f2a5f_);
                            }
                        }
                        this.output.WriteEndElement();
                    }
                    if ((component.DKI.description != null) && (component.DKI.description.Length > 0))
                    {
                        this.output.WriteStartElement(_f35f9_);
                        this.output.WriteAttributeString(TagValue, component.DKI.description);
                        this.output.WriteEndElement();
                    }
                    // After the fixed children, every attribute enumerated from component.DKI is
                    // written through _f386e_, with save_selection_flag passed on.
                    foreach (FTComponent.ComponentAttribute attribute in component.DKI)
                    {
                        this._f386e_(attribute, save_selection_flag);
                    }
                    this.output.WriteEndElement();
                }
                // Each child of _f35f2_ holds its content in a TagValue attribute, and the two
                // flags appear only when true. The element itself is written whenever _f2ac6_
                // exists, even if nothing goes inside.
                if (component._f2ac6_ != null)
                {
                    this.TryWriteStartElement(_f35f2_);
                    if (component._f2ac6_._fe85_ != null)
                    {
                        this.output.WriteStartElement(TagType);
                        this.WriteStringAttribute(TagValue, component._f2ac6_._fe85_);
                        this.output.WriteEndElement();
                    }
                    if (component._f2ac6_._f2a0e_)
                    {
                        this.output.WriteStartElement(_f35f3_);
                        this.WriteBoolAttribute(TagValue, component._f2ac6_._f2a0e_);
                        this.output.WriteEndElement();
                    }
                    if (component._f2ac6_._f2a0d_)
                    {
                        this.output.WriteStartElement(_f35f4_);
                        this.WriteBoolAttribute(TagValue, component._f2ac6_._f2a0d_);
                        this.output.WriteEndElement();
                    }
                    this.output.WriteEndElement();
                }
                // The _f36dd_ block needs _e13c_ and its param to exist and MeasuringStringMapping
                // to have an entry for _f28e9_. Without that entry the whole block, param
                // included, is skipped.
                if (((component._e13c_ != null) && (component._e13c_.param != null)) && FTComponent._c143_.MeasuringStringMapping.ContainsKey(component._e13c_._f28e9_))
                {
                    this.TryWriteStartElement(_f36dd_);
                    this.WriteBoolAttribute(_f3533_, component._e13c_._f2abe_);
                    this.WriteBoolAttribute(_f36de_, component._e13c_.ShowUnit);
                    this.WriteBoolAttribute(_f36df_, component._e13c_._f2abf_);
                    // _f2ac2_ is written only in the nested case where _f2ac3_ is false, so with
                    // _f2ac3_ true it is never saved.
                    if (!component._e13c_._f2ac3_)
                    {
                        this.WriteBoolAttribute(_f36f9_, component._e13c_._f2ac3_);
                        if (component._e13c_._f2ac2_)
                        {
                            this.WriteBoolAttribute(_f36fa_, component._e13c_._f2ac2_);
                        }
                    }
                    // The type is stored as the mapped string from MeasuringStringMapping, not as
                    // the raw _f28e9_ value.
                    this.output.WriteStartElement(TagType);
                    this.WriteStringAttribute(TagValue, FTComponent._c143_.MeasuringStringMapping[component._e13c_._f28e9_]);
                    this.output.WriteEndElement();
                    this.output.WriteStartElement(_f36e0_);
                    // The _f36e0_ value comes from GetUnitValue, given _f28ea_ and the result of
                    // FTConvert._f2fee_ on _f2ac5_, with a converter built from "s". _f2ac5_
                    // itself is written alongside through _f3741_ under _f366c_.
                    ComponentLibrary.ComponentClass.ParameterUnit.UnitKindB unitConverter = new ComponentLibrary.ComponentClass.ParameterUnit.UnitKindB("s");
                    this.WriteDoubleAttribute(TagValue, unitConverter.GetUnitValue(component._e13c_._f28ea_, FTConvert._f2fee_(component._e13c_._f2ac5_)));
                    this._f3741_(_f366c_, component._e13c_._f2ac5_);
                    this.output.WriteEndElement();
                    // The slot element is written only when _f2abc_ is positive, though the loop
                    // walks the full length of _f2aba_.
                    if (component._e13c_._f2abc_ > 0)
                    {
                        this.output.WriteStartElement(_f35bb_);
                        // Any exception while resolving slots is caught and discarded. It stops
                        // the remaining slots, but the element opened above is still closed and
                        // output continues.
                        try
                        {
                            // Each positive ID in _f2aba_ that is a key of connector_index_map is
                            // looked up among the connectors of every component keyed in
                            // chapter_map. It is written as "con" plus the one-based slot number,
                            // so slot index 1 on component 7 gives con2 = "O7." followed by that
                            // connector's _f2b08_. Zero, negative or unknown IDs leave gaps in the
                            // numbering rather than shifting it.
                            for (int i = 0; i < component._e13c_._f2aba_.Length; i++)
                            {
                                long key = component._e13c_._f2aba_[i];
                                if (key > 0L)
                                {
                                    foreach (long knownId in connector_index_map.Keys)
                                    {
                                        if (key == knownId)
                                        {
                                            FTConnector connector = null;
                                            foreach (FTComponent owner in chapter_map.Keys)
                                            {
                                                foreach (FTConnector candidate in owner)
                                                {
                                                    if (candidate.ID == key)
                                                    {
                                                        connector = candidate;
                                                        break;
                                                    }
                                                }
                                                if (connector != null)
                                                {
                                                    break;
                                                }
                                            }
                                            // With no matching connector the key loop is left and
                                            // nothing is written for this slot.
                                            if (connector == null)
                                            {
                                                break;
                                            }
                                            this.WriteStringAttribute("con" + (i + 1), "O" + connector.component.ID + "." + connector._f2b08_);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                        this.output.WriteEndElement();
                    }
                    // param is written after the connector slots, still inside the _f36dd_
                    // element.
                    this._f386c_(component._e13c_.param);
                    this.output.WriteEndElement();
                }
                // Terminal children are written only in their non-default state: _f1d71_ only when
                // true, _f657_ only when false, and level only when not 1.
                if ((component.objectType == FTObject.ObjectType.Terminal) && (component.Terminal != null))
                {
                    this.TryWriteStartElement(_f3636_);
                    if (component.Terminal._f1d71_)
                    {
                        this.output.WriteStartElement(_f36b4_);
                        this.WriteBoolAttribute(TagValue, component.Terminal._f1d71_);
                        this.output.WriteEndElement();
                    }
                    if (!component.Terminal._f657_)
                    {
                        this.output.WriteStartElement(_f36b6_);
                        this.WriteBoolAttribute(TagValue, component.Terminal._f657_);
                        this.output.WriteEndElement();
                    }
                    if (!string.IsNullOrEmpty(component.Terminal.designation))
                    {
                        this.output.WriteStartElement(_f35f9_);
                        this.output.WriteAttributeString(TagValue, component.Terminal.designation);
                        this.output.WriteEndElement();
                    }
                    // The test and the written value are separate fields: _f2630_ being positive
                    // decides whether _f2633_ is written, and _f2636_ does the same for _f2639_
                    // below.
                    if (component.Terminal._f2630_ > 0L)
                    {
                        this.output.WriteStartElement(_f36b0_);
                        this.output.WriteAttributeString(_f35bb_, component.Terminal._f2633_);
                        this.output.WriteEndElement();
                    }
                    if (component.Terminal._f2636_ > 0L)
                    {
                        this.output.WriteStartElement(_f36b1_);
                        this.output.WriteAttributeString(_f35bb_, component.Terminal._f2639_);
                        this.output.WriteEndElement();
                    }
                    if (!string.IsNullOrEmpty(component.Terminal._f2a81_))
                    {
                        this.output.WriteStartElement(_f3637_);
                        this.output.WriteAttributeString(TagValue, component.Terminal._f2a81_);
                        this.output.WriteEndElement();
                    }
                    if (component.Terminal.level != 1)
                    {
                        this.output.WriteStartElement(_f3568_);
                        this.WriteIntAttribute(TagValue, component.Terminal.level);
                        this.output.WriteEndElement();
                    }
                    this.output.WriteEndElement();
                }
                // One _f3633_ element is written per entry, in list order, and a null list gives
                // an empty _f3638_ element.
                if ((component.objectType == FTObject.ObjectType.TerminalStrip) && (component.TerminalStrip != null))
                {
                    this.TryWriteStartElement(_f3638_);
                    if (component.TerminalStrip.terminals != null)
                    {
                        foreach (FTComponent._c13b_._c13c_ terminalEntry in component.TerminalStrip.terminals)
                        {
                            this.output.WriteStartElement(_f3633_);
                            if (!string.IsNullOrEmpty(terminalEntry._f95_))
                            {
                                this.WriteStringAttribute(TagValue, terminalEntry._f95_);
                            }
                            // References use "O" + ID only when positive, so zero means no linked
                            // object.
                            if (terminalEntry._f7c_ > 0L)
                            {
                                this.WriteStringAttribute(_f3634_, "O" + terminalEntry._f7c_);
                            }
                            if (!string.IsNullOrEmpty(terminalEntry._f2a86_))
                            {
                                this.WriteStringAttribute(_f35f9_, terminalEntry._f2a86_);
                            }
                            this.output.WriteEndElement();
                        }
                    }
                    this.output.WriteEndElement();
                }
                if ((component.objectType == FTObject.ObjectType._e139_) && (component._e139_ != null))
                {
                    this.TryWriteStartElement(_f363a_);
                    // The count is written only when above 1.
                    if (component._e139_._f18f7_ > 1)
                    {
                        this.WriteIntAttribute(_f3643_, component._e139_._f18f7_);
                    }
                    if (component._e139_.cables != null)
                    {
                        foreach (FTComponent._c140_._c141_ cableEntry in component._e139_.cables)
                        {
                            this.output.WriteStartElement(_f3591_);
                            if (!string.IsNullOrEmpty(cableEntry._f95_))
                            {
                                this.WriteStringAttribute(TagValue, cableEntry._f95_);
                            }
                            if (cableEntry._f7c_ > 0L)
                            {
                                this.WriteStringAttribute(_f363b_, "O" + cableEntry._f7c_);
                            }
                            this.output.WriteEndElement();
                        }
                    }
                    this.output.WriteEndElement();
                }
                if ((component.objectType == FTObject.ObjectType.Cable) && (component.Cable != null))
                {
                    this.TryWriteStartElement(_f363c_);
                    // Written only when _f2a8f_ is false, so absence means true.
                    if (!component.Cable._f2a8f_)
                    {
                        this.WriteBoolAttribute(_f36b9_, component.Cable._f2a8f_);
                    }
                    if (!string.IsNullOrEmpty(component.Cable._f2a90_))
                    {
                        this.output.WriteStartElement(_f3639_);
                        this.output.WriteAttributeString(TagValue, component.Cable._f2a90_);
                        this.output.WriteEndElement();
                    }
                    // Each wire becomes one element even when it has no reference to write.
                    if (component.Cable.wires != null)
                    {
                        foreach (FTComponent.CableData.CableWire wire in component.Cable.wires)
                        {
                            this.output.WriteStartElement(_f3642_);
                            if (wire._f1045_ > 0L)
                            {
                                this.WriteStringAttribute(_f3644_, "O" + wire._f1045_);
                            }
                            this.output.WriteEndElement();
                        }
                    }
                    this.output.WriteEndElement();
                }
                if ((component.objectType == FTObject.ObjectType._e13b_) && (component.GraphProps._e13b_ != null))
                {
                    this.TryWriteStartElement(_f363d_);
                    // The colour and the four numeric values after it are always written; the
                    // second colour is skipped only when transparent.
                    this.WriteColorAttribute(TagColor, component.GraphProps._e13b_.color);
                    if (!FTCompare.IsTransparent(component.GraphProps._e13b_._f20b0_))
                    {
                        this.WriteColorAttribute(_f353d_, component.GraphProps._e13b_._f20b0_);
                    }
                    this.WriteDoubleAttribute(_f3546_, component.GraphProps._e13b_.start);
                    this.WriteDoubleAttribute(_f3547_, component.GraphProps._e13b_.end);
                    this.WriteDoubleAttribute(_f3531_, component.GraphProps._e13b_._f20b1_);
                    this.WriteDoubleAttribute(_f3530_, component.GraphProps._e13b_._f20b6_);
                    // These flags are written only in their non-default state: _f20b8_, _f20b3_,
                    // _f175_ and _f20b9_ when true, and _f20ba_ and _f20bb_ when false.
                    if (component.GraphProps._e13b_._f20b8_)
                    {
                        this.WriteBoolAttribute(_f36e4_, component.GraphProps._e13b_._f20b8_);
                    }
                    if (component.GraphProps._e13b_._f20b3_)
                    {
                        this.WriteBoolAttribute(_f3672_, component.GraphProps._e13b_._f20b3_);
                    }
                    if (component.GraphProps._e13b_._f175_)
                    {
                        this.WriteBoolAttribute(_f3532_, component.GraphProps._e13b_._f175_);
                    }
                    if (component.GraphProps._e13b_._f20b9_)
                    {
                        this.WriteBoolAttribute(_f3533_, component.GraphProps._e13b_._f20b9_);
                    }
                    if (!component.GraphProps._e13b_._f20ba_)
                    {
                        this.WriteBoolAttribute(_f3534_, component.GraphProps._e13b_._f20ba_);
                    }
                    if (!component.GraphProps._e13b_._f20bb_)
                    {
                        this.WriteBoolAttribute(_f3535_, component.GraphProps._e13b_._f20bb_);
                    }
                    if ((component.GraphProps._e13b_._f20b4_ != null) && (component.GraphProps._e13b_._f20b4_.Length > 0))
                    {
                        this.WriteStringAttribute(_f35fb_, component.GraphProps._e13b_._f20b4_);
                    }
                    if ((component.GraphProps._e13b_.components != null) && (component.GraphProps._e13b_.components.Count > 0))
                    {
                        // Each circuit component becomes a nested _f3557_ element with its text
                        // value and an "O" + _f5a_ reference.
                        foreach (FTCircuit._cfa_._cfb_ circuitComponent in component.GraphProps._e13b_.components)
                        {
                            this.TryWriteStartElement(_f3557_);
                            this.WriteStringAttribute(TagValue, circuitComponent._fca7_);
                            this.WriteStringAttribute(_f35b9_, "O" + circuitComponent._f5a_);
                            if (circuitComponent._f20af_ != null)
                            {
                                foreach (FTCircuit._cfa_._cfb_._cfc_ circuitLine in circuitComponent._f20af_)
                                {
                                    // Null lines and lines with an empty _fe88_ are dropped
                                    // entirely, not written as empty elements.
                                    if ((circuitLine != null) && ((circuitLine._fe88_ != null) && (circuitLine._fe88_.Length > 0)))
                                    {
                                        this.TryWriteStartElement(_f35c2_);
                                        this.WriteStringAttribute(TagIdent, circuitLine._fe88_);
                                        // The defaults omitted for a line are black colour,
                                        // active, zero thickness and the STY_STDLINE style.
                                        if (!FTCompare.ColorEqual(circuitLine.color, Color.Black))
                                        {
                                            this.WriteColorAttribute(TagColor, circuitLine.color);
                                        }
                                        if (!circuitLine.active)
                                        {
                                            this.WriteBoolAttribute(_f3616_, circuitLine.active);
                                        }
                                        if (!FTCompare.IsZero(circuitLine.thickness))
                                        {
                                            this.WriteDoubleAttribute(_f352e_, circuitLine.thickness);
                                        }
                                        if (circuitLine.style != LineStyle.STY_STDLINE)
                                        {
                                            this._f3730_(TagStyle, circuitLine.style);
                                        }
                                        this.output.WriteEndElement();
                                    }
                                }
                            }
                            this.output.WriteEndElement();
                        }
                    }
                    this.output.WriteEndElement();
                }
                // _f2ad1_ attributes go through the same _f386e_ writer as the DKI attributes, but
                // under their own _f35e2_ element. A non-null empty collection still writes that
                // element.
                if (component._f2ad1_ != null)
                {
                    this.TryWriteStartElement(_f35e2_);
                    foreach (FTComponent.ComponentAttribute extraAttribute in component._f2ad1_)
                    {
                        this._f386e_(extraAttribute, save_selection_flag);
                    }
                    this.output.WriteEndElement();
                }
                // Unlike _f2ad1_, the _f3911_ wrapper is written only when the list has entries.
                if ((component._f3911_ != null) && (component._f3911_.Count > 0))
                {
                    this.TryWriteStartElement(_f3650_);
                    foreach (FTComponent.Hyperlink subComponent in component._f3911_)
                    {
                        this._f386d_(subComponent);
                    }
                    this.output.WriteEndElement();
                }
                if ((component.GraphProps._f2714_ != null) && (component.GraphProps._f2714_.Count > 0))
                {
                    this.TryWriteStartElement(_f3662_);
                    // Lines are joined with AppendLine, so each one, the last included, ends with
                    // Environment.NewLine. For example, "a" and "b" become "a", newline, "b",
                    // newline, written as one CDATA section.
                    StringBuilder builder = new StringBuilder();
                    foreach (string line in component.GraphProps._f2714_)
                    {
                        builder.AppendLine(line);
                    }
                    this.output.WriteCData(builder.ToString());
                    this.output.WriteEndElement();
                }
                // The dictionary built from _f2ad8_ is created once and handed to every _f3868_
                // call for this component's connectors, so all of them share it.
                Dictionary<string, FTConnector> connectorsByName = new Dictionary<string, FTConnector>(component._f2ad8_);
                // Only connectors whose ID is a key of connector_index_map are written, each with
                // its mapped index; the component's other connectors are left out.
                foreach (FTConnector ownConnector in component)
                {
                    if (connector_index_map.ContainsKey(ownConnector.ID))
                    {
                        this._f3868_(ownConnector, connector_index_map[ownConnector.ID], connectorsByName, save_selection_flag);
                    }
                }
                // Children are written recursively inside this element, after its connectors, with
                // the same maps and flag, so the nesting of the output follows the group
                // hierarchy.
                if ((component.GroupChildren != null) && (component.GroupChildren.Count > 0))
                {
                    foreach (FTComponent child in component.GroupChildren)
                    {
                        this._f387c_(child, chapter_map, mod_map, flext_list_map, static_table_map, connector_index_map, save_selection_flag);
                    }
                }
            }
            // Closes the element opened by the type chain at the top. This runs in both modes, so
            // every call closes what it opened.
            this.output.WriteEndElement();
        }
    }
}
