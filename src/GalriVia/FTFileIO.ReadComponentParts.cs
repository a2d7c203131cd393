/*
 * Reads the XML content of a component into the in-memory model, with one private method per
 * sub-element kind, all pulling from the shared XmlReader field input. Each reading method is
 * entered with input on the start tag of its element. It takes that element's attributes first,
 * while they are still reachable, then advances with input.Read() until the first EndElement.
 * Every loop except the CDATA reader hands unrecognised child elements to _f3856_. Callers test
 * IsEmptyElement before nesting a call, because an empty element produces no EndElement and the
 * loop would run on into the parent's content. Results land in passed-in objects, returned
 * collections, or the shared lists _f37ad_, _f37ae_ and attributeLinks; _f37a3_ resolves connector
 * references without touching the reader.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace GalriVia
{
    public partial class FTFileIO
    {
        /// <summary>
        /// Reads one PIC layer element. It creates a layer through graphics.AddLayer, fills it from
        /// the element's attributes, then passes it to _f3782_ for the element's content. The
        /// attributes must be read before _f3782_ runs, because once the reader leaves the start
        /// tag they can no longer be reached. It always returns true, and an empty element adds no
        /// layer at all.
        /// </summary>
        private bool _f378a_(FTComponent.ComponentGraphics graphics, List<_s4e_> graphicLinks, Dictionary<string, string> idMapping, Dictionary<string, string> old_designation_mapping)
        {
            if (!input.IsEmptyElement)
            {
                // The layer name comes from the TagIdent attribute and falls back to _f356c_ when
                // that attribute is missing.
                FTComponent.ComponentGraphics.GraphicsLayer path = graphics.AddLayer(ReadStringAttribute(TagIdent, _f356c_));

                // Without attributes the layer keeps whatever AddLayer gave it (no clipping,
                // hatching or animations), but its content is still read at the end.
                if (input.HasAttributes)
                {
                    path.description = ReadStringAttribute(_f35f9_, "");
                    path.reference_x = ReadDoubleAttribute(_f356d_, 0);
                    path.reference_y = ReadDoubleAttribute(_f356e_, 0);
                    path._f0_ = ReadScaleAttribute(_f356f_, 1);
                    path._f1_ = ReadScaleAttribute(_f3570_, 1);
                    path.visible = ReadBoolAttribute(_f3616_, true);

                    #region clipping out

                    // A clipping rectangle is set only when both width and height are positive.
                    // For example, clipping-w=40 with clipping-h missing (0) leaves _f36b_
                    // untouched. When the size is valid, x and y default to 0.
                    double width = ReadDoubleAttribute("clipping-w", 0);
                    double height = ReadDoubleAttribute("clipping-h", 0);

                    if ((width > 0) && (height > 0))
                    {
                        double x = ReadDoubleAttribute("clipping-x", 0);
                        double y = ReadDoubleAttribute("clipping-y", 0);

                        path._f36b_ = new RectangleD(x, y, width, height);
                    }

                    #endregion

                    #region special symbol

                    path._f2875_ = ReadBoolAttribute(_f364a_, false);

                    #endregion

                    #region hatching

                    // Hatching is built only when the _f36c4_ flag is true. Each property falls
                    // back to the value a fresh _c12e_ already holds, so absent attributes keep
                    // that class's defaults rather than becoming 0.
                    if (ReadBoolAttribute(_f36c4_, false))
                    {
                        FTComponent.ComponentGraphics.GraphicsLayer._c12e_ current = new FTComponent.ComponentGraphics.GraphicsLayer._c12e_();

                        current.angle = ReadDoubleAttribute(_f36c5_, current.angle);
                        current.col = ReadColorAttribute(_f36c6_, current.col);
                        current.spacing = ReadDoubleAttribute(_f36c7_, current.spacing);
                        current.style = ReadLineStyleAttribute(_f36c8_, current.style);
                        current.thickness = ReadDoubleAttribute(_f36c9_, current.thickness);

                        path.Hatching = current;
                    }
                    #endregion

                    #region animations

                    // Each of the five animation channels (sx, sy, rot, ox, oy) follows the same
                    // rule. It is set only when its pic-var key is non-empty and its multiplier is
                    // non-zero according to FTCompare.IsZero. The multiplier defaults to 0, so a
                    // key without a multiplier is dropped.
                    string sx_key = ReadStringAttribute("pic-var-sx", null);

                    if (!string.IsNullOrEmpty(sx_key))
                    {
                        double sx_val = ReadDoubleAttribute("multiplier-sx", 0);
                        if (!FTCompare.IsZero(sx_val))
                        {
                            // Animations is created on the first channel that qualifies and reused
                            // by later ones, so a layer with no valid channel keeps Animations
                            // null.
                            if (path.Animations == null) path.Animations = new FTComponent.ComponentGraphics.GraphicsLayer._c12d_();
                            path.Animations.ScaleX._f279a_ = sx_key;
                            path.Animations.ScaleX.Multiplier = sx_val;
                        }
                    }



                    string sy_key = ReadStringAttribute("pic-var-sy", null);

                    if (!string.IsNullOrEmpty(sy_key))
                    {
                        double sy_val = ReadDoubleAttribute("multiplier-sy", 0);
                        if (!FTCompare.IsZero(sy_val))
                        {
                            if (path.Animations == null) path.Animations = new FTComponent.ComponentGraphics.GraphicsLayer._c12d_();
                            path.Animations.ScaleY._f279a_ = sy_key;
                            path.Animations.ScaleY.Multiplier = sy_val;
                        }
                    }

                    string rot_key = ReadStringAttribute("pic-var-rot", null);

                    if (!string.IsNullOrEmpty(rot_key))
                    {
                        double rot_val = ReadDoubleAttribute("multiplier-rot", 0);
                        if (!FTCompare.IsZero(rot_val))
                        {
                            if (path.Animations == null) path.Animations = new FTComponent.ComponentGraphics.GraphicsLayer._c12d_();
                            path.Animations.Rotation._f279a_ = rot_key;
                            path.Animations.Rotation.Multiplier = rot_val;
                        }
                    }

                    string ox_key = ReadStringAttribute("pic-var-ox", null);

                    if (!string.IsNullOrEmpty(ox_key))
                    {
                        double ox_val = ReadDoubleAttribute("multiplier-ox", 0);
                        if (!FTCompare.IsZero(ox_val))
                        {
                            if (path.Animations == null) path.Animations = new FTComponent.ComponentGraphics.GraphicsLayer._c12d_();
                            // The ox and oy channels use the same key and multiplier fields, but
                            // on _f279b_ and _f279c_ instead of named properties.
                            path.Animations._f279b_._f279a_ = ox_key;
                            path.Animations._f279b_.Multiplier = ox_val;
                        }
                    }

                    string oy_key = ReadStringAttribute("pic-var-oy", null);

                    if (!string.IsNullOrEmpty(oy_key))
                    {
                        double oy_val = ReadDoubleAttribute("multiplier-oy", 0);
                        if (!FTCompare.IsZero(oy_val))
                        {
                            if (path.Animations == null) path.Animations = new FTComponent.ComponentGraphics.GraphicsLayer._c12d_();
                            path.Animations._f279c_._f279a_ = oy_key;
                            path.Animations._f279c_.Multiplier = oy_val;
                        }
                    }
                    #endregion
                }

                // This runs for every non-empty PIC, with or without attributes, so child content
                // is read even when the layer header is bare.
                _f3782_(graphics, path, graphicLinks, idMapping, old_designation_mapping);
            }

            return true;
        }

        /// <summary>
        /// Reads one variant element and its option children into a _c129_. The variant is appended
        /// to variants only when at least one option was collected; a variant with no usable
        /// options is dropped. It always returns true.
        /// </summary>
        private bool _f3799_(List<FTComponent.ComponentGraphics._c129_> variants)
        {
            if (!input.IsEmptyElement)
            {
                FTComponent.ComponentGraphics._c129_ variant = new FTComponent.ComponentGraphics._c129_();
                List<FTComponent.ComponentGraphics._c129_._c12a_> options = new List<FTComponent.ComponentGraphics._c129_._c12a_>();

                // The header attributes are read before the loop, while the reader is still on the
                // variant start tag. Missing ones become empty strings.
                variant.id = ReadStringAttribute(TagIdent, "");
                variant.descr = ReadStringAttribute(TagName, "");
                variant._f270d_ = ReadStringAttribute(TagValue, "");

                // The loop stops at the first EndElement. That is the variant's own end tag only
                // if every nested element has been consumed by its handler.
                while (input.Read())
                {
                    if (input.NodeType == XmlNodeType.Element)
                    {
                        #region option

                        if (input.Name == "option")
                        {
                            // An option without attributes is not added, but its content is still
                            // passed on below so the loop stays aligned with the document.
                            if (input.HasAttributes)
                            {
                                FTComponent.ComponentGraphics._c129_._c12a_ option = new FTComponent.ComponentGraphics._c129_._c12a_();

                                option.id = ReadStringAttribute(TagIdent, "");
                                option.descr = ReadStringAttribute(TagName, "");
                                // show-layers and hide-layers are kept as raw attribute strings.
                                // hide-others defaults to false.
                                option._f270a_ = ReadStringAttribute("show-layers", "");
                                option._f270b_ = ReadStringAttribute("hide-layers", "");
                                option._f270c_ = ReadBoolAttribute("hide-others", false);

                                options.Add(option);
                            }
                            // The check matters because an empty option produces no EndElement of
                            // its own.
                            if (!input.IsEmptyElement) _f3856_();
                        }
                        #endregion

                        #region other tags

                        else _f3856_();
                        #endregion
                    }

                    #region end tags

                    else if (input.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    #endregion
                }

                // Example: a variant with two attributed options gets options of length 2 and is
                // added. One whose option tags all lack attributes is discarded.
                if (options.Count > 0)
                {
                    variant.options = options.ToArray();
                    variants.Add(variant);
                }
            }

            return true;
        }

        /// <summary>
        /// Reads a component graphics element. When the element has no attributes it returns null
        /// without moving the reader. Otherwise it builds ComponentGraphics with its extent, reads
        /// PIC layers and variants up to the element's end tag, and returns the result.
        /// graphicLinks, idMapping and old_designation_mapping are only passed through to _f378a_.
        /// </summary>
        private FTComponent.ComponentGraphics _f379a_(List<_s4e_> graphicLinks, Dictionary<string, string> idMapping, Dictionary<string, string> old_designation_mapping)
        {
            if (input.HasAttributes)
            {
                FTComponent.ComponentGraphics graphics = new FTComponent.ComponentGraphics();
                List<FTComponent.ComponentGraphics._c129_> variants = new List<FTComponent.ComponentGraphics._c129_>();
                
                // Width and height default to 0.0 when their attributes are absent.
                graphics.extent.Width = ReadDoubleAttribute(_f353b_, 0.0);
                graphics.extent.Height = ReadDoubleAttribute(TagHeight, 0.0);

                // In this loop, PIC elements become layers, variant elements become entries in
                // variants, and any other element goes to _f3856_.
                while (input.Read())
                {
                    #region start tags

                    if (input.NodeType == XmlNodeType.Element)
                    {
                        #region PIC

                        if (input.Name == _f3573_)
                        {
                            // Empty PIC and variant elements are skipped here; their readers would
                            // otherwise run past the element into its siblings while looking for
                            // an end tag.
                            if (!input.IsEmptyElement) _f378a_(graphics, graphicLinks, idMapping, old_designation_mapping);
                        }
                        #endregion

                        #region variant

                        else if (input.Name == "variant")
                        {
                            if (!input.IsEmptyElement) _f3799_(variants);
                        }
                        #endregion

                        #region other tags

                        else _f3856_();
                        #endregion
                    }
                    #endregion

                    #region end tags

                    else if (input.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    #endregion
                }

                // _f270e_ is assigned only when at least one variant was kept; otherwise it keeps
                // its initial value.
                if (variants.Count > 0) graphics._f270e_ = variants.ToArray();

                return graphics;
            }

            return null;
        }

        /// <summary>
        /// Collects LNK children into an array in document order. An element with no LNK children
        /// yields an empty array, never null. Each entry stores the value attribute as _f95_, the
        /// designation, and a number parsed from _f3634_.
        /// </summary>
        private FTComponent._c13b_._c13c_[] _f379d_()
        {
            List<FTComponent._c13b_._c13c_> items = new List<FTComponent._c13b_._c13c_>();

            while (input.Read())
            {
                #region start tags

                if (input.NodeType == XmlNodeType.Element)
                {
                    #region LNK

                    if (input.Name == _f3633_)
                    {
                        string xml_id = ReadStringAttribute(TagValue, "");
                        string id_int_sim = ReadStringAttribute(_f3634_, "");
                        string designation = ReadStringAttribute(_f35f9_, "");

                        FTComponent._c13b_._c13c_ tco = new FTComponent._c13b_._c13c_();

                        tco._f95_ = xml_id;

                        // The first character of the attribute is dropped before parsing, so "X42"
                        // gives 42. A one-character value leaves an empty string, Parse throws,
                        // and 0 is stored; a value too large for Int64 also yields 0. When the
                        // attribute is missing, _f7c_ keeps its default.
                        if ((id_int_sim != null) && (id_int_sim.Length > 0))
                        {
                            try
                            {
                                tco._f7c_ = Int64.Parse(id_int_sim.Substring(1));
                            }
                            catch
                            {
                                tco._f7c_ = 0;
                            }
                        }

                        tco._f2a86_ = designation;

                        items.Add(tco);
                    }
                    #endregion

                    #region other tags

                    else _f3856_();
                    #endregion
                }
                #endregion

                #region end tags

                else if (input.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }
                #endregion
            }

            return items.ToArray();
        }

        /// <summary>
        /// Follows the same pattern as _f379d_ for cable elements named _f3591_, taking the number
        /// from _f363b_. It returns the List itself and stores no designation.
        /// </summary>
        private List<FTComponent._c140_._c141_> XMLReadCables()
        {
            List<FTComponent._c140_._c141_> res = new List<FTComponent._c140_._c141_>();

            while (input.Read())
            {
                #region start tags

                if (input.NodeType == XmlNodeType.Element)
                {
                    #region cable

                    if (input.Name == _f3591_)
                    {
                        string xml_id = ReadStringAttribute(TagValue, "");
                        string id_int_sim = ReadStringAttribute(_f363b_, "");

                        FTComponent._c140_._c141_ tco = new FTComponent._c140_._c141_();

                        tco._f95_ = xml_id;

                        // Uses the same Substring(1) and Int64.Parse rule as for LNK: a failed
                        // parse stores 0, and a missing attribute leaves the default.
                        if ((id_int_sim != null) && (id_int_sim.Length > 0))
                        {
                            try
                            {
                                tco._f7c_ = Int64.Parse(id_int_sim.Substring(1));
                            }
                            catch
                            {
                                tco._f7c_ = 0;
                            }
                        }

                        res.Add(tco);
                    }
                    #endregion

                    #region other tags

                    else _f3856_();
                    #endregion
                }
                #endregion

                #region end tags

                else if (input.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }
                #endregion
            }

            return res;
        }

        /// <summary>
        /// Reads the LINE children of one entry into _cfc_ objects and replaces the entry's _f20af_
        /// array with them. A non-empty element without LINE children therefore ends with an empty
        /// array.
        /// </summary>
        private void _f37a0_(FTCircuit._cfa_._cfb_ SC)
        {
            List<FTCircuit._cfa_._cfb_._cfc_> graph_props = new List<FTCircuit._cfa_._cfb_._cfc_>();

            while (input.Read())
            {
                #region start tags

                if (input.NodeType == XmlNodeType.Element)
                {
                    #region LINE

                    if (input.Name == _f35c2_)
                    {
                        // LINE elements without attributes are ignored. When attributes are
                        // missing, the defaults are black, active, thickness 0.0 and STY_STDLINE.
                        if (input.HasAttributes)
                        {
                            string layer_id = ReadStringAttribute(TagIdent, "");
                            FTCircuit._cfa_._cfb_._cfc_ graph = new FTCircuit._cfa_._cfb_._cfc_();

                            graph_props.Add(graph);

                            graph._fe88_ = layer_id;
                            graph.color = ReadColorAttribute(TagColor, Color.Black);
                            graph.active = ReadBoolAttribute(_f3616_, true);
                            graph.thickness = ReadDoubleAttribute(_f352e_, 0.0);
                            graph.style = ReadLineStyleAttribute(TagStyle, LineStyle.STY_STDLINE);
                        }
                    }
                    #endregion

                    #region other tags

                    else _f3856_();
                    #endregion
                }
                #endregion

                #region end tags

                else if (input.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }
                #endregion
            }

            SC._f20af_ = graph_props.ToArray();
        }

        /// <summary>
        /// Reads the _f3557_ children into _cfb_ entries in document order and assigns the
        /// resulting list to the passed object's components, replacing any earlier list.
        /// </summary>
        private void _f37a1_(FTCircuit._cfa_ SD)
        {
            List<FTCircuit._cfa_._cfb_> SCs = new List<FTCircuit._cfa_._cfb_>();

            while (input.Read())
            {
                #region start tags

                if (input.NodeType == XmlNodeType.Element)
                {
                    #region Layer / C

                    if (input.Name == _f3557_)
                    {
                        string id = ReadStringAttribute(TagValue, "");
                        string id_int_sim = ReadStringAttribute(_f35b9_, "");

                        FTCircuit._cfa_._cfb_ SC = new FTCircuit._cfa_._cfb_();

                        SC._fca7_ = id;

                        // Number parsing follows the same rule as elsewhere: the first character
                        // is dropped, a failure gives 0, and a missing attribute leaves _f5a_
                        // unchanged.
                        if ((id_int_sim != null) && (id_int_sim.Length > 0))
                        {
                            try
                            {
                                SC._f5a_ = Int64.Parse(id_int_sim.Substring(1));
                            }
                            catch
                            {
                                SC._f5a_ = 0;
                            }
                        }

                        // Line data is read only for non-empty elements. The entry is added either
                        // way, so an empty element still yields an entry whose _f20af_ is not set
                        // here.
                        if (!input.IsEmptyElement) _f37a0_(SC);

                        SCs.Add(SC);
                    }
                    #endregion

                    #region other tags

                    else _f3856_();
                    #endregion
                }
                #endregion

                #region end tags

                else if (input.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }
                #endregion
            }

            SD.components = SCs;
        }

        /// <summary>
        /// Resolves a "component.connector" reference against components. The text before the first
        /// dot names the component, looked up through _f382c_, and the rest names the connector, so
        /// "K1.13.2" looks for connector "13.2" on "K1". It returns null for null, empty or
        /// dot-less names, an unknown component, an unknown connector, or any exception.
        /// </summary>
        private FTConnector _f37a3_(string con_name, Dictionary<string, FTComponent> components)
        {
            try
            {
                if (!string.IsNullOrEmpty(con_name))
                {
                    FTConnector con = null;
                    if ((con_name != null) && (con_name.Length > 0))
                    {
                        string[] parts = con_name.Split(new char[] { '.' });
                        if (parts.Length > 1)
                        {
                            FTComponent c = _f382c_(components, parts[0]);
                            if (c != null)
                            {
                                string connect = con_name.Substring(con_name.IndexOf('.') + 1);
                                // Objects of type _e133_ ignore the connector name and use the
                                // first connector of their first layer. If that layer or connector
                                // list is empty, the exception is swallowed below and null is
                                // returned.
                                con = (c.objectType == FTObject.ObjectType._e133_) ? c.GraphProps.Layers[0].Connectors[0] : c._f2ae4_(connect);
                                if (con != null) return con;
                            }
                        }
                    }
                }
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Reads the settings of a measuring item into vp until the first end tag. It returns at
        /// that tag instead of breaking, which has the same effect.
        /// </summary>
        private void _f37a4_(FTComponent._c143_ vp, Dictionary<string, FTComponent> components)
        {
            while (input.Read())
            {
                #region start tags

                if (input.NodeType == XmlNodeType.Element)
                {
                    #region type

                    // An unknown type string leaves _f28e9_ as it was, yet _f2d65_ and moUnit are
                    // still recomputed from that current value. moUnit changes only when
                    // MeasuringMoUnitMapping has an entry for it.
                    if (input.Name == TagType)
                    {
                        string type = ReadStringAttribute(TagValue, "");
                        if (FTComponent._c143_.MeasuringTypeMapping.ContainsKey(type)) vp._f28e9_ = FTComponent._c143_.MeasuringTypeMapping[type];

                        vp.param._f2d65_ = FTComponent._c143_._f2ab3_(vp._f28e9_);
                        if (FTComponent._c143_.MeasuringMoUnitMapping.ContainsKey(vp._f28e9_)) vp.param.moUnit = ComponentLibrary.ComponentClass.ParameterUnit.GetParameterUnit(FTComponent._c143_.MeasuringMoUnitMapping[vp._f28e9_]);
                    }
                    #endregion

                    #region time

                    else if (input.Name == _f36e0_)
                    {
                        // The unit must be read first, because SetUnit uses the converted _f2ac5_.
                        // The value attribute is then passed through GetUnitValue with "s". A
                        // missing value sends the previous _f28ea_ through the same conversion.
                        vp._f2ac5_ = _f376e_(_f366c_, vp._f2ac5_);

                        ComponentLibrary.ComponentClass.ParameterUnit.UnitKindB unit = new ComponentLibrary.ComponentClass.ParameterUnit.UnitKindB("s");
                        unit.SetUnit(FTConvert._f2fee_(vp._f2ac5_));
                        vp._f28ea_ = unit.GetUnitValue(ReadDoubleAttribute(TagValue, vp._f28ea_), "s");
                    }
                    #endregion

                    #region measure from / to

                    else if (input.Name == _f35bb_)
                    {
                        // The three connector names are stored as one array in the order con1,
                        // con2, con3. Each is an empty string when missing, so the array always
                        // has length 3.
                        string com = ReadStringAttribute("con1", "");
                        string start = ReadStringAttribute("con2", "");
                        string stop = ReadStringAttribute("con3", "");

                        vp._f2abb_ = new string[] { com, start, stop };
                    }
                    #endregion

                    #region value

                    else if (input.Name == "VAR")
                    {
                        // The parameter unit is replaced only for a non-empty symbol, but SetValue
                        // is always called with that symbol, empty or not. A missing value
                        // attribute sets 0.
                        string unit_symbol = ReadStringAttribute(_f366c_, "");
                        if (!string.IsNullOrEmpty(unit_symbol)) vp.param.unit = ComponentLibrary.ComponentClass.ParameterUnit.GetParameterUnit(unit_symbol);
                        vp.param.SetValue(ReadDoubleAttribute(TagValue, 0), unit_symbol);
                    }
                    #endregion

                    #region other tags

                    else _f3856_();
                    #endregion
                }
                #endregion

                #region end tags

                else if (input.NodeType == XmlNodeType.EndElement)
                {
                    return;
                }
                #endregion
            }
        }

        /// <summary>
        /// Reads the _f3642_ children of a cable as wires, in document order, and the _f3639_ child
        /// as its designation. It then assigns the wire list to the passed object's wires,
        /// replacing any earlier list.
        /// </summary>
        private void _f37a8_(FTComponent.CableData CD)
        {
            List<FTComponent.CableData.CableWire> pins = new List<FTComponent.CableData.CableWire>();

            while (input.Read())
            {
                #region start tags

                if (input.NodeType == XmlNodeType.Element)
                {
                    #region pin mapping

                    if (input.Name == _f3642_)
                    {
                        string id_int_sim = ReadStringAttribute(_f3644_, "");

                        FTComponent.CableData.CableWire pin = new FTComponent.CableData.CableWire();

                        // Uses the same number rule as elsewhere: "X7" stores 7 in _f1045_, a
                        // failed parse stores 0, and a missing attribute leaves the default.
                        if ((id_int_sim != null) && (id_int_sim.Length > 0))
                        {
                            try
                            {
                                pin._f1045_ = Int64.Parse(id_int_sim.Substring(1));
                            }
                            catch
                            {
                                pin._f1045_ = 0;
                            }
                        }

                        pins.Add(pin);
                    }
                    #endregion

                    #region designation

                    else if (input.Name == _f3639_)
                    {
                        // If several designation elements appear, the last one wins.
                        CD._f2a90_ = ReadStringAttribute(TagValue, "");
                    }
                    #endregion

                    #region other tags

                    else _f3856_();
                    #endregion
                }

                #endregion

                #region end tags

                else if (input.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }
                #endregion
            }

            CD.wires = pins;
        }

        /// <summary>
        /// Reads the text-view children of an object into the shared lists: text labels go to
        /// _f37ad_ as _c1ee_, and connector texts go to _f37ae_ as _c1ef_. When _f3293_ is false
        /// nothing is read at all, and the reader stays on the element. default_obj_height and
        /// default_con_height apply when an element has no height attribute.
        /// </summary>
        private void _f37af_(FTObject obj, double default_obj_height, double default_con_height)
        {
            if (_f3293_)
            {
                while (input.Read())
                {
                    #region start tags

                    if (input.NodeType == XmlNodeType.Element)
                    {
                        #region attribute

                        if (input.Name == "text-view")
                        {
                            // Any exception while reading one text-view is swallowed. The faulty
                            // entry is dropped and the loop continues with the next element.
                            try
                            {
                                string type_attr = ReadStringAttribute(TagType, "");
                                if (type_attr == "text")
                                {
                                    string text = ReadStringAttribute(_f35c5_, "");
                                    string pos = ReadStringAttribute(_f35c9_, "");
                                    double offset = ReadDoubleAttribute("offset", 0);
                                    bool visible = ReadBoolAttribute(_f360a_, false);
                                    // For "text", nothing is added when the text is empty. pos
                                    // selects a direction vector from direction_offset, and
                                    // positions missing from it use (0, 0).
                                    bool frame_bottom = _f375e_("frame-type", _f353a_);
                                    double height = ReadDoubleAttribute(TagHeight, default_obj_height);

                                    FTComponent.ComponentGraphics.HorizontalAlign horz_align = _f377c_(_f3553_, FTComponent.ComponentGraphics.HorizontalAlign.None);
                                    FTComponent.ComponentGraphics.VerticalAlign vert_align = _f377d_(_f3554_, FTComponent.ComponentGraphics.VerticalAlign.None);

                                    if (!string.IsNullOrEmpty(text))
                                    {
                                        double vx = 0;
                                        double vy = 0;
                                        if (direction_offset.ContainsKey(pos))
                                        {
                                            vx = direction_offset[pos][0];
                                            vy = direction_offset[pos][1];
                                        }
                                        // For E and W the vertical shift depends on offset. When
                                        // the absolute offset is below 1 the shift is 0; otherwise
                                        // offset is widened by 0.1 away from zero and scaled by
                                        // vy. Example: offset 2 gives 2.1·vy, −2 gives −2.1·vy,
                                        // and 0.5 gives 0. The two arguments after the alignments
                                        // stay 0 here.
                                        if ((pos == "E") || (pos == "W"))
                                        {
                                            if (System.Math.Abs(offset) < 1) _f37ad_.Add(new _c1ee_(obj, text, 0.1 * vx, 0, 0, horz_align, vert_align, 0, 0, visible, frame_bottom, height));
                                            else if (offset > 0) _f37ad_.Add(new _c1ee_(obj, text, 0.1 * vx, (offset + 0.1) * vy, 0, horz_align, vert_align, 0, 0, visible, frame_bottom, height));
                                            else _f37ad_.Add(new _c1ee_(obj, text, 0.1 * vx, (offset - 0.1) * vy, 0, horz_align, vert_align, 0, 0, visible, frame_bottom, height));
                                        }
                                        else
                                        {
                                            // All other positions use (offset + 0.1)·vy, including
                                            // for negative offsets. They also pass vx and vy on as
                                            // the arguments after the alignments.
                                            _f37ad_.Add(new _c1ee_(obj, text, 0.1 * vx, (offset + 0.1) * vy, 0, horz_align, vert_align, vx, vy, visible, frame_bottom, height));
                                        }
                                    }
                                }
                                else if (type_attr == "actuating-label")
                                {
                                    string text = ReadStringAttribute(_f35c5_, "");
                                    string pos = ReadStringAttribute(_f35c9_, "");
                                    double actuation = ReadDoubleAttribute("actuation", 0);
                                    int order = ReadIntAttribute("order", 0);
                                    bool visible = ReadBoolAttribute(_f360a_, false);
                                    bool frame_bottom = _f375e_("frame-type", _f353a_);
                                    double height = ReadDoubleAttribute(TagHeight, default_obj_height);

                                    // The first number is 5 + actuation/10 + 15·order, so
                                    // actuation 20 and order 2 give 5 + 2 + 30 = 37. The next two
                                    // numbers are fixed at −15.0 and 90.0, the alignments are
                                    // None, and empty texts are dropped.
                                    if (!string.IsNullOrEmpty(text)) _f37ad_.Add(new _c1ee_(obj, text, 5.0 + actuation / 10.0 + order * 15, -15.0, 90.0, FTComponent.ComponentGraphics.HorizontalAlign.None, FTComponent.ComponentGraphics.VerticalAlign.None, 0, 0, visible, frame_bottom, height));
                                }
                                else if ((type_attr == "connection-designation") && (obj is FTComponent))
                                {
                                    string con_name = ReadStringAttribute(_f35bb_, "");
                                    string text = ReadStringAttribute(TagValue, "");
                                    double height = ReadDoubleAttribute(TagHeight, default_con_height);

                                    // This applies only to components. The connector is looked up
                                    // by name, and an unknown name adds nothing.
                                    FTConnector con = ((FTComponent)obj)._f2ae4_(con_name);
                                    if (con != null) _f37ae_.Add(new _c1ef_(con, text, height));
                                }
                            }
                            catch
                            {
                            }
                        }
                        #endregion

                        #region other tags

                        else _f3856_();
                        #endregion
                    }
                    #endregion

                    #region end tags

                    else if (input.NodeType == XmlNodeType.EndElement)
                    {
                        return;
                    }
                    #endregion
                }
            }
        }

        /// <summary>
        /// When _f3293_ is true, reads connector children and sets each named connector's _f2b04_
        /// from its type string. Like _f37af_, it reads nothing when _f3293_ is false.
        /// </summary>
        private void _f37b0_(FTComponent component, List<_s4f_> attributeLinks)
        {
            if (_f3293_)
            {
                while (input.Read())
                {
                    #region start tags

                    if (input.NodeType == XmlNodeType.Element)
                    {
                        #region connector

                        if (input.Name == "connector")
                        {
                            try
                            {
                                string name = ReadStringAttribute(_f35bb_, "");
                                FTConnector con = component._f2ae4_(name);
                                if (con != null)
                                {
                                    string type = ReadStringAttribute(TagType, "");
                                    // Each kind is accepted in two spellings, such as "Silencer 2"
                                    // or "silencer2". Any other type string, or an unknown
                                    // connector name, leaves _f2b04_ unchanged.
                                    if ((type == "Blind plug") || (type == "blind-plug")) con._f2b04_ = FTConnector._f2b03_._e18f_;
                                    if ((type == "Silencer 1") || (type == "silencer1")) con._f2b04_ = FTConnector._f2b03_._e191_;
                                    if ((type == "Silencer 2") || (type == "silencer2")) con._f2b04_ = FTConnector._f2b03_.Silencer;
                                    if ((type == "Silencer 3") || (type == "silencer3")) con._f2b04_ = FTConnector._f2b03_._e192_;
                                    if ((type == "Silencer 4") || (type == "silencer4")) con._f2b04_ = FTConnector._f2b03_._e193_;
                                    if ((type == "Exhaust 1") || (type == "exhaust1")) con._f2b04_ = FTConnector._f2b03_._e194_;
                                }
                            }
                            catch
                            {
                            }
                        }
                        #endregion

                        #region other tags

                        else _f3856_();
                        #endregion
                    }
                    #endregion

                    #region end tags

                    else if (input.NodeType == XmlNodeType.EndElement)
                    {
                        return;
                    }
                    #endregion
                }
            }
        }

        /// <summary>
        /// Reads the descriptive children of a component until its end tag: part and symbol names,
        /// the designation with its auto-designation settings, the description, terminal-only data
        /// and free attributes. Link ids found along the way are queued in attributeLinks rather
        /// than resolved here.
        /// </summary>
        private void _f37b1_(FTComponent component, List<_s4f_> attributeLinks, Dictionary<string, string> old_designation_mapping)
        {
            while (input.Read())
            {
                #region start tags

                if (input.NodeType == XmlNodeType.Element)
                {
                    #region DKIP

                    if (input.Name == _f35e3_)
                    {
                        component.DKI.part_nr = ReadStringAttribute(TagValue, "");
                    }
                    #endregion

                    #region DKIS

                    else if (input.Name == _f35e4_)
                    {
                        component.DKI.sym_name = ReadStringAttribute(TagValue, "");
                    }
                    #endregion

                    #region DKIM

                    else if (input.Name == _f35e5_)
                    {
                        // Besides the designation, this element carries the auto-designation
                        // settings read below and an optional link id, which is queued with a null
                        // attribute.
                        component.designation = ReadStringAttribute(TagValue, "");

                        #region attributes to be linked

                        string lnk_id = ReadStringAttribute(_f35ba_, "");
                        if ((lnk_id != null) && (lnk_id.Length > 0))
                        {
                            _s4f_ info = new _s4f_(component, null, lnk_id);
                            attributeLinks.Add(info);
                        }
                        #endregion

                        #region automatic designation

                        component.AutoDesignation._f2a67_ = ReadBoolAttribute(_f35ea_, false);
                        component.AutoDesignation._f2419_ = ReadBoolAttribute(_f35e9_, true);

                        // These attributes have three states. Absent sets the matching flag true.
                        // Present but empty sets it false and keeps the old value. Non-empty sets
                        // it false and stores the text. _f35eb_, _f35ec_ and _f35ee_ follow this
                        // rule, while max_in stores only non-empty values.
                        string first_bla = ReadStringAttribute(_f35eb_, null);
                        component.AutoDesignation._f2a64_ = (first_bla == null);
                        if ((first_bla != null) && (first_bla.Length > 0)) component.AutoDesignation._f667_ = first_bla;

                        string second_bla = ReadStringAttribute(_f35ec_, null);
                        component.AutoDesignation._f2a66_ = (second_bla == null);
                        if ((second_bla != null) && (second_bla.Length > 0)) component.AutoDesignation._f669_ = second_bla;

                        string max_in = ReadStringAttribute(_f35ed_, "");
                        if ((max_in != null) && (max_in.Length > 0)) component.AutoDesignation._f2a62_ = max_in;

                        // Prefix and suffix are stored whenever present, even as empty strings;
                        // only a missing attribute keeps the old value.
                        string prefix = ReadStringAttribute(_f35f0_, null);
                        if (prefix != null) component.AutoDesignation._f2a61_ = prefix;

                        string suffix = ReadStringAttribute(_f35f1_, null);
                        if (suffix != null) component.AutoDesignation._f2a63_ = suffix;

                        string max_out = ReadStringAttribute(_f35ee_, null);
                        component.AutoDesignation._f2a65_ = (max_out == null);
                        if ((max_out != null) && (max_out.Length > 0)) component.AutoDesignation._f668_ = max_out;

                        FTComponent.DesignatingSystem desig_system = _f375f_(_f35ef_, FTComponent.DesignatingSystem._e16b_);
                        component.AutoDesignation.designating_system = desig_system;

                        string terminal_name = ReadStringAttribute(_f3593_, "");
                        if (!string.IsNullOrEmpty(terminal_name)) component.AutoDesignation._f2a5f_ = terminal_name;

                        // _f801_ is read only when _f3704_ or _f3705_ is set, and it becomes 0
                        // when the attribute is missing.
                        if ((_f3704_) || (_f3705_)) component.AutoDesignation._f801_ = ReadLongAttribute(_f3594_, 0);
                        #endregion
                    }
                    #endregion

                    #region description

                    else if (input.Name == _f35f9_)
                    {
                        // For a terminal with non-null Terminal data, the description tag fills
                        // Terminal.designation; every other component gets DKI.description.
                        if ((component.objectType == FTObject.ObjectType.Terminal) && (component.Terminal != null)) component.Terminal.designation = ReadStringAttribute(TagValue, "");
                        else component.DKI.description = ReadStringAttribute(TagValue, "");
                    }
                    #endregion

                    #region part number

                    else if (input.Name == _f3592_)
                    {
                        component.DKI._f133c_ = ReadStringAttribute(TagValue, null);
                    }
                    #endregion

                    #region terminal strip

                    else if (input.Name == _f3637_)
                    {
                        // This and the following terminal tags are ignored unless the component is
                        // a terminal with non-null Terminal data.
                        if ((component.objectType == FTObject.ObjectType.Terminal) && (component.Terminal != null)) component.Terminal._f2a81_ = ReadStringAttribute(TagValue, "");
                    }
                    #endregion

                    #region connection id

                    else if (input.Name == _f36b0_)
                    {
                        if ((component.objectType == FTObject.ObjectType.Terminal) && (component.Terminal != null)) component.Terminal._f2633_ = ReadStringAttribute(_f35bb_, "");
                    }
                    #endregion

                    #region cable id

                    else if (input.Name == _f36b1_)
                    {
                        if ((component.objectType == FTObject.ObjectType.Terminal) && (component.Terminal != null)) component.Terminal._f2639_ = ReadStringAttribute(_f35bb_, "");
                    }
                    #endregion

                    #region no inspection

                    else if (input.Name == _f36b4_)
                    {
                        if ((component.objectType == FTObject.ObjectType.Terminal) && (component.Terminal != null)) component.Terminal._f1d71_ = ReadBoolAttribute(TagValue, false);
                    }
                    #endregion

                    #region inspection

                    else if (input.Name == _f36b6_)
                    {
                        if ((component.objectType == FTObject.ObjectType.Terminal) && (component.Terminal != null)) component.Terminal._f657_ = ReadBoolAttribute(TagValue, true);
                    }
                    #endregion

                    #region terminal level

                    else if (input.Name == _f3568_)
                    {
                        // The level defaults to 1 when the value attribute is missing.
                        if ((component.objectType == FTObject.ObjectType.Terminal) && (component.Terminal != null)) component.Terminal.level = ReadIntAttribute(TagValue, 1);
                    }
                    #endregion

                    #region attributes

                    else if ((input.Name == _f35c5_) && (input.HasAttributes))
                    {
                        // Attributes with an id go to DKI.SetAttribute. Those without an id are
                        // appended to _f2ad1_, which is created on first use, unless their name
                        // equals FTConst._f2f86_; in that case attr stays null.
                        string id = ReadStringAttribute(TagIdent, "");
                        string key_const = ReadStringAttribute(TagName, "");
                        string val_const = ReadStringAttribute(TagValue, "");
                        string unit_const = ReadStringAttribute(_f360b_, "");

                        FTComponent.ComponentAttribute attr = null;

                        if (!string.IsNullOrEmpty(id)) attr = component.DKI.SetAttribute(id, key_const, val_const, unit_const);
                        else if (key_const != FTConst._f2f86_)
                        {
                            if (component._f2ad1_ == null) component._f2ad1_ = new List<FTComponent.ComponentAttribute>();
                            string key_var = ReadStringAttribute(_f35b8_, "");
                            // A _f35b8_ value starting with "~" replaces the name, so name "A"
                            // with _f35b8_ "~B" is stored as "~B".
                            if (key_var.StartsWith("~")) key_const = key_var;
                            attr = new FTComponent.ComponentAttribute(key_const, val_const, unit_const);
                            attr._f2a19_ = ReadBoolAttribute(_f360c_, false);
                            component._f2ad1_.Add(attr);
                        }

                        // The ID is read only when _f3704_ is set and an attribute exists;
                        // otherwise it keeps the value it got on creation.
                        if ((_f3704_) && (attr != null)) attr.ID = ReadLongAttribute(_f35b7_, attr.ID);

                        #region attributes

                        // A link id is queued even when attr is null, so attributeLinks can hold
                        // entries with a null attribute.
                        string lnk_id = ReadStringAttribute(_f35ba_, "");
                        if ((lnk_id != null) && (lnk_id.Length > 0))
                        {
                            _s4f_ info = new _s4f_(component, attr, lnk_id);
                            attributeLinks.Add(info);
                        }
                        #endregion
                    }
                    #endregion


                    #region other tags

                    else _f3856_();
                    #endregion
                }
                #endregion

                #region end tags

                else if (input.NodeType == XmlNodeType.EndElement)
                {
                    return;
                }
                #endregion
            }
        }

        /// <summary>
        /// Reads three settings of the component's _f2ac6_: the type string and two flags that
        /// default to false. Elements without attributes leave their setting unchanged.
        /// </summary>
        private void _f37b6_(FTComponent component)
        {
            while (input.Read())
            {
                #region start tags

                if (input.NodeType == XmlNodeType.Element)
                {
                    #region attribute

                    if (input.Name == TagType)
                    {
                        if (input.HasAttributes) component._f2ac6_._fe85_ = ReadStringAttribute(TagValue, "");
                    }
                    #endregion

                    #region no display

                    else if (input.Name == _f35f3_)
                    {
                        if (input.HasAttributes) component._f2ac6_._f2a0e_ = ReadBoolAttribute(TagValue, false);
                    }
                    #endregion 

                    #region show inputs

                    else if (input.Name == _f35f4_)
                    {
                        if (input.HasAttributes) component._f2ac6_._f2a0d_ = ReadBoolAttribute(TagValue, false);
                    }
                    #endregion

                    #region other tags

                    else _f3856_();
                    #endregion
                }
                #endregion

                #region end tags

                else if (input.NodeType == XmlNodeType.EndElement)
                {
                    return;
                }
                #endregion
            }
        }

        /// <summary>
        /// Reads the connector's _f2b00_ settings until the end tag. Each setting tag is applied
        /// only when it has attributes, except the cross reference, which is always read.
        /// </summary>
        private void _f37b7_(FTConnector con)
        {
            while (input.Read())
            {
                #region start tags

                if (input.NodeType == XmlNodeType.Element)
                {
                    #region attribute

                    if (input.Name == TagType)
                    {
                        if (input.HasAttributes) con._f2b00_._f8e1_ = ReadStringAttribute(TagValue, "");
                    }
                    #endregion

                    #region connector shown (contact mode)

                    else if (input.Name == _f3509_)
                    {
                        // The connector counts as shown unless the value equals TagRight. A missing
                        // value defaults to _f350a_.
                        if (input.HasAttributes) con._f2b00_._f2aec_ = ReadStringAttribute(TagValue, _f350a_) != TagRight;
                    }
                    #endregion

                    #region connector editable (contact mode)

                    else if (input.Name == _f3615_)
                    {
                        // editable defaults to false here, while the designation-displayed flag
                        // below defaults to true.
                        if (input.HasAttributes) con._f2b00_.editable = ReadBoolAttribute(TagValue, false);
                    }
                    #endregion

                    #region connector designation displayed (contact mode)

                    else if (input.Name == _f35e9_)
                    {
                        if (input.HasAttributes) con._f2b00_._f2419_ = ReadBoolAttribute(TagValue, true);
                    }
                    #endregion

                    #region connector displayed (contact mode)

                    else if (input.Name == _f35f9_)
                    {
                        if (input.HasAttributes) con._f2b00_.description = ReadStringAttribute(TagValue, "");
                    }
                    #endregion

                    #region connector designated by component (contact mode)

                    else if (input.Name == _f35f8_)
                    {
                        if (input.HasAttributes)
                        {
                            // When the flag is set, the connector takes over the component's
                            // current designation. Any exception, such as a null component, is
                            // ignored and the designation stays as it was.
                            con._f2b00_._f2ae9_ = ReadBoolAttribute(TagValue, false);
                            if (con._f2b00_._f2ae9_)
                            {
                                try
                                {
                                    con.designation = con.component.designation;
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                    #endregion

                    #region cross reference

                    else if (input.Name == _f36b2_)
                    {
                        // _f85_ keeps the raw value, and _f82_ is read only under _f3704_ or
                        // _f3705_. _f2aea_ is parsed from _f36b3_ with its first character
                        // dropped, and a failed parse stores 0.
                        string xml_val = ReadStringAttribute(TagValue, "");
                        con._f2b00_._f85_ = xml_val;

                        if ((_f3704_) || (_f3705_)) con._f2b00_._f82_ = ReadLongAttribute(_f36b0_, 0);

                        string target_internal = ReadStringAttribute(_f36b3_, "");
                        if ((target_internal != null) && (target_internal.Length > 0))
                        {
                            try
                            {
                                con._f2b00_._f2aea_ = Int64.Parse(target_internal.Substring(1));
                            }
                            catch
                            {
                                con._f2b00_._f2aea_ = 0;
                            }
                        }
                    }
                    #endregion

                    #region other tags

                    else _f3856_();
                    #endregion
                }
                #endregion

                #region end tags

                else if (input.NodeType == XmlNodeType.EndElement)
                {
                    return;
                }
                #endregion
            }
        }

        /// <summary>
        /// Reads _f3651_ children into hyperlinks on the component, creating _f3911_ on first use.
        /// This method only adds links to the list.
        /// </summary>
        private void _f37b9_(FTComponent component)
        {
            while (input.Read())
            {
                #region start tags

                if (input.NodeType == XmlNodeType.Element)
                {
                    #region panel

                    if (input.Name == _f3651_)
                    {
                        if (input.HasAttributes)
                        {
                            string x_att = ReadStringAttribute(TagType, null);
                            string y_att = ReadStringAttribute(_f3661_, null);
                            // The sheet id comes from _f35b9_ and falls back to _f365f_. The type
                            // attribute, _f3661_ and a sheet id are all required.
                            string sheet_id = ReadStringAttribute(_f35b9_, null);
                            if (sheet_id == null) sheet_id = ReadStringAttribute(_f365f_, null);

                            if ((x_att != null) && (y_att != null) && (sheet_id != null))
                            {
                                FTComponent.Hyperlink._f2a11_ x = FTComponent.Hyperlink._f2a11_.None;;
                                // Each axis maps one of five constant strings to an enum value,
                                // and anything else stays None. The link is dropped unless both
                                // axes matched.
                                if (x_att == _f3652_) x = FTComponent.Hyperlink._f2a11_._e161_;
                                else if (x_att == _f3653_) x = FTComponent.Hyperlink._f2a11_._e162_;
                                else if (x_att == _f3654_) x = FTComponent.Hyperlink._f2a11_._e163_;
                                else if (x_att == _f3655_) x = FTComponent.Hyperlink._f2a11_._e164_;
                                else if (x_att == _f3656_) x = FTComponent.Hyperlink._f2a11_._e165_;

                                FTComponent.Hyperlink._f2a12_ y = FTComponent.Hyperlink._f2a12_.None;
                                if (y_att == _f3657_) y = FTComponent.Hyperlink._f2a12_._e166_;
                                else if (y_att == _f3658_) y = FTComponent.Hyperlink._f2a12_._e167_;
                                else if (y_att == _f3659_) y = FTComponent.Hyperlink._f2a12_._e168_;
                                else if (y_att == _f365a_) y = FTComponent.Hyperlink._f2a12_._e169_;
                                else if (y_att == _f365b_) y = FTComponent.Hyperlink._f2a12_._e16a_;

                                if ((x != FTComponent.Hyperlink._f2a11_.None) && (y != FTComponent.Hyperlink._f2a12_.None) && (sheet_id != null))
                                {
                                    FTComponent.Hyperlink info = new FTComponent.Hyperlink(x, sheet_id, y);

                                    if (component._f3911_ == null) component._f3911_ = new List<FTComponent.Hyperlink>();
                                    component._f3911_.Add(info);
                                }
                            }
                        }
                    }
                    #endregion

                    #region other tags

                    else _f3856_();
                    #endregion
                }
                #endregion

                #region end tags

                else if (input.NodeType == XmlNodeType.EndElement)
                {
                    return;
                }
                #endregion
            }
        }

        /// <summary>
        /// Takes the element's CDATA text, split into lines, and stores it in GraphProps._f2714_.
        /// Only CDATA nodes count; other text nodes are ignored, and with several CDATA sections
        /// the last one wins.
        /// </summary>
        private void _f37bc_(FTComponent component)
        {
            while (input.Read())
            {
                #region text

                if (input.NodeType == XmlNodeType.CDATA)
                {
                    try
                    {
                        string text = input.Value;
                        // Lines are split on '\n' alone, so any '\r' stays at the end of its line,
                        // and an empty section gives one empty line. Exceptions, such as a null
                        // GraphProps, are swallowed.
                        string[] lines = text.Split(new char[] { '\n' });
                        List<string> list = new List<string>(lines);
                        component.GraphProps._f2714_ = list;
                    }
                    catch
                    {
                    }
                }
                #endregion

                #region end tags

                else if (input.NodeType == XmlNodeType.EndElement)
                {
                    return;
                }
                #endregion
            }
        }

    }
}
