/*
 * Reads a circuit document from XML and builds an FTCircuit from it in two phases. The first phase
 * streams once through the document. It sends each top-level section to a branch that fills local
 * settings, lookup tables (graphics, templates, texts, images, resources, line metadata) and
 * deferred-reference lists, while _f37be_ builds components into obj_comp_list and
 * components_by_ident. The second phase starts only after reading ends. It creates the circuit,
 * resolves labels, terminals, cables, parents and mappings by identifier, remaps stored IDs to the
 * IDs assigned in this load, drops hidden or empty objects and runs a fixed series of normalising
 * passes. The field input must already be positioned before the call, and _f2532_, _f13b6_ and
 * _f3293_ are written while the header is parsed and read again in the second phase.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Xml;
using System.IO;
using System.IO.Compression;
using FTValidate;
using GalriVia;
using System.Collections;

namespace GalriVia
{
    public partial class FTFileIO
    {
        /// <summary>
        /// Loads a circuit from a file, or from the already-open reader when filename is null. It
        /// returns null when the file is missing, the reader is empty, the work is cancelled,
        /// nothing loadable was found, or the file is refused. All parsing errors are swallowed, so
        /// a malformed section yields a partial circuit and does not throw.
        /// </summary>
        public FTCircuit _f3830_(string filename, string base_directory, Dictionary<string, FTCircuit> sym_lib_graphics, bool reserved, BackgroundWorker worker)
        {
            // Both modes read from the instance field input, and nothing in this method opens it.
            // In file mode the method closes input and sets it to null once parsing ends or is
            // cancelled, so a caller must supply a fresh reader for every file load.
            if (filename != null)
            {
                // A missing file is not an error here; callers get null.
                if (!File.Exists(filename)) { return null; }
                // The password callback runs only when a handler is attached and the file is
                // recognised by _f3716_. The value it returns is stored on the circuit near the
                // end, and only for file loads.
                if (_f370d_ != null)
                {
                    if (_f3716_(filename))
                    {
                        password = _f370d_(this, filename);
                    }
                }
            }
            else
            {
                // In reader mode the caller owns input. An empty root element means there is
                // nothing to read.
                if (input == null || input.IsEmptyElement) { return null; }
            }
            // graphics_list and obj_comp_list are the two counts tested after parsing to decide
            // whether anything loadable was found. obj_comp_list is filled inside _f37be_, which
            // receives it as an argument, not by this method directly.
            List<FTComponent.ComponentGraphics> graphics_list = new List<FTComponent.ComponentGraphics>();
            FTCircuit.ComponentList<FTComponent> obj_comp_list = new FTCircuit.ComponentList<FTComponent>();
            List<FTComponent.ComponentAttribute> circuit_attributes = new List<FTComponent.ComponentAttribute>();
            List<FTCircuit._cf2_> conditions = new List<FTCircuit._cf2_>();

            // These tables map identifiers from the file to parsed data. graphics_table,
            // template_table, text_table and images are handed to _f37be_ at the moment each
            // component element is read, so entries from a section that comes later in the file
            // are not yet present for that component.
            Dictionary<string, FTComponent.ComponentGraphics> graphics_table = new Dictionary<string, FTComponent.ComponentGraphics>();
            Dictionary<string, string> template_table = new Dictionary<string, string>();
            Dictionary<string, string> text_table = new Dictionary<string, string>();
            Dictionary<string, FTComponent._c132_._c133_> images = new Dictionary<string, FTComponent._c132_._c133_>();
            // controlled_by is filled by _f37be_. Its key is a component ID and its value the
            // controlling component's ID, and both are resolved only after all components exist,
            // in the controller pass further down.
            Dictionary<long, long> controlled_by = new Dictionary<long, long>();

            // resource_files maps a resource key to the path of a temp file holding its bytes. It
            // is passed to the graphics and component parsers, and it also drives the
            // background-image rewrite of the stored list-definition XML near the end.
            Dictionary<string, string> resource_files = new Dictionary<string, string>();
            // components_by_ident is the single registry that every later cross-reference goes
            // through, via _f382c_ with either a string identifier or a stored numeric ID.
            // Terminal strips and _e13b_ entries look components up under a key of the form "O"
            // followed by the number.
            Dictionary<string, FTComponent> components_by_ident = new Dictionary<string, FTComponent>();
            Dictionary<string, FTLine> lines_by_name = new Dictionary<string, FTLine>(); // name of line to FTLine
            Dictionary<string, string> table_of_connection = new Dictionary<string, string>();
            // ht_line_data holds provisional FTLine objects keyed by line name. Several child
            // branches create an entry on first use, and the Hashtable indexer gives null for a
            // missing key, which is what the lazy-create checks below rely on. A real connection
            // copies its data over through lineKey.
            Hashtable ht_line_data = new Hashtable();
            // These four lists hold references that can be resolved only once every component has
            // been parsed: component attribute labels, component results, line attribute labels
            // and connector labels. The parsing helpers fill them, and the label-linking loops
            // after parsing read them.
            List<_s4f_> component_attribute_list = new List<_s4f_>();
            List<_s50_> component_result_list = new List<_s50_>();
            List<_s51_> line_attribute_list = new List<_s51_>();
            List<_s4e_> connector_result_list = new List<_s4e_>();

            // From here down, every setting is gathered into locals while the XML streams past.
            // The circuit object is built only after the whole document has been read.
            FTCircuit._c100_ temp_parts_list_config = null;
            // Each of these locals starts at the value the circuit gets when the file has no
            // element for it. For example, circuit_kind stays Circuit unless the content section's
            // logic element carries the exact matching value.
            FTCircuit._f210c_ circuit_kind = FTCircuit._f210c_.Circuit;
            FTCircuit._f2010_ connector_visibility = FTCircuit._f2010_.Individual;
            FTCircuit._f2013_ second_visibility = FTCircuit._f2013_.Individual;
            bool option_1 = false, option_2 = false, option_3 = true;
            _s1f_ source_size = new _s1f_();
            _s20_ draw_limit_temp = new _s20_();
            DesignationFormat df = new DesignationFormat();
            PageDivisionData page_division = new PageDivisionData();
            _c15a_._c15b_ mapping_data = new _c15a_._c15b_();
            string evaluation_xml = null;
            Dictionary<FTConnector, List<FTConnector>> connector_links = new Dictionary<FTConnector, List<FTConnector>>();
            string info_1 = null, info_2 = null, info_3 = null, print_text = null;
            // print_flag starts at the same FTConst default that the print element uses for a
            // missing attribute, so a file with or without that element behaves the same when the
            // attribute is absent.
            bool print_flag = FTConst._f2f9d_;
            // scale 1 and mm are kept when the file has no grid element. When the element is
            // present they are recomputed from its size and unit.
            double scale = 1;
            FTUnitLength length_unit = FTUnitLength.Unit_mm;
            bool inherit_scale = false;
            // The size and limit defaults are set before parsing, so attributes missing from the
            // file keep these defaults.
            source_size._f2608_();
            draw_limit_temp._f2615_();

            string library_name_a = null, library_name_b = null, library_path = null; //component library
            string description = "";
            string title = "";
            string extra_text_1 = "";
            string extra_text_2 = "";
            long extra_id = 0L;
            // The active layer defaults to 1, the same default used when the layers section is
            // present but lacks the attribute.
            int current_layer = 1;
            bool layer_option = true;
            bool clean_up = false;
            bool pseudo_input_output_available = false;
            // Layer slots are indexed straight from the file's layer names. An index outside
            // 0..255 is ignored when layers are read.
            FTCircuit.DrawingLayer[] layers = new FTCircuit.DrawingLayer[256];
            // limit_symbol_data collects the raw XML of the list-definition sections, a resolved
            // file name, a flag and child data from _f37b1_. All of it is stored on the circuit as
            // one object at the end.
            _c122_ limit_symbol_data = new _c122_();

            // file_length holds the trailing 8-byte value of the file. It stays 0 when the file
            // has 8 bytes or fewer, or when reading fails. A value of 0 or more makes the circuit
            // read-only near the end. Only a negative value, produced by the sign flip below,
            // leaves it editable.
            long file_length = 0;
            // The outer try covers the trailer read, the _f3727_ gate, the parse loop and the
            // reader close. Any exception that reaches it is swallowed, and the method goes on to
            // build a circuit from whatever was collected up to that point.
            try
            {
                if (filename != null)
                {
                    try
                    {
                        // The length comes from FileInfo rather than from the stream, so the
                        // trailer position is based on the on-disk size when the method runs.
                        FileInfo fileinfo = new FileInfo(filename);
                        long file_byte_length = fileinfo.Length;
                        // A file of 8 bytes or fewer has no trailer. Reading fs.Position = length
                        // - 8 would then land at or before the start.
                        if (file_byte_length > 8)
                        {
                            FileStream fs = File.OpenRead(filename);
                            if (fs != null)
                            {
                                byte[] buf = new byte[8];
                                // The last 8 bytes are reinterpreted as a native-endian long
                                // through unmanaged memory. On x86/x64 that is little-endian. For
                                // example, bytes 10 00 00 00 00 00 00 00 give 16.
                                fs.Position = file_byte_length - 8;
                                // A single Read is trusted to return all 8 bytes. If it returned
                                // fewer, the rest of buf stays 0 and the value is built from those
                                // zeros.
                                fs.Read(buf, 0, 8);
                                IntPtr up = System.Runtime.InteropServices.Marshal.AllocHGlobal(8);
                                System.Runtime.InteropServices.Marshal.Copy(buf, 0, up, buf.Length);
                                long[] lp = new long[1];
                                System.Runtime.InteropServices.Marshal.Copy(up, lp, 0, 1);
                                // file_length now holds the trailer value, which is compared after
                                // parsing with SharedResources._f2560_ and later decides whether
                                // the whole circuit is marked read-only.
                                file_length = lp[0];
                                System.Runtime.InteropServices.Marshal.FreeHGlobal(up);
                                // The stream is closed only on the success path. An exception
                                // before this point leaves the handle to the finalizer, because
                                // the catch below is empty.
                                fs.Close();
                            }
                        }
                    }
                    catch { }
                    // A final gate on the file. A false result aborts loading before any XML is
                    // read.
                    if (!_f3727_(filename)) { return null; }
                }

                // application_name is used only in the trailer comparison on the header element
                // and is not stored anywhere else.
                string application_name = null;
                // The inner try ends the parse at the first exception thrown by any branch. Data
                // already gathered is kept, and the reader is still closed just after the catch in
                // file mode.
                try
                {
                    // The main loop handles top-level sections one element at a time. Each branch
                    // either consumes its whole subtree or hands it to _f3856_, so the next Read
                    // lands on a sibling.
                    while (input.Read())
                    {
                        // Cancellation is checked on every node. The reader is closed only when
                        // this method opened it; in reader mode the caller's reader is left open.
                        if (worker != null && worker.CancellationPending)
                        {
                            if (filename != null)
                            {
                                input.Close();
                                input = null;
                            }
                            return null;
                        }
                        if (input.NodeType == XmlNodeType.Element)
                        {
                            // _f3711_ tests whether the current element is the header element.
                            // This check runs on every element, before the section tests, so the
                            // header can match here and again in the header branch further down.
                            if (_f3711_() && input.HasAttributes)
                            {
                                // On the header element, the application name is compared with the
                                // stored name and a stored length. When both match, file_length is
                                // negated, and that is the only way a file escapes the read-only
                                // marking applied later.
                                application_name = ReadStringAttribute(_f357d_, "");
                                // The comparison runs before the header branch further down
                                // assigns _f2532_ from this same attribute, so it sees the value
                                // _f2532_ held when this element was reached. Only a positive
                                // file_length becomes negative here; a zero value stays zero.
                                if (application_name == _f2532_ && SharedResources._f2560_ == file_length) file_length = -file_length;
                            }

                            // Each section test reads the type attribute afresh through
                            // ReadStringAttribute. These first two tests are separate ifs, so a
                            // section can be captured here and the element the reader lands on
                            // afterwards can still enter the chain that starts below.
                            if (input.Name == TagSection && ReadStringAttribute(TagType, "") == _f36d3_ && !input.IsEmptyElement)
                            {
                                // ReadOuterXml moves the reader past the element. If that lands on
                                // another element, the same iteration tests it against the
                                // branches below instead of calling Read again and skipping it.
                                limit_symbol_data._f25d9_ = input.ReadOuterXml();
                                if (input.NodeType != XmlNodeType.Element) { continue; }
                            }

                            // The "list-definition" section is stored in the same field as the
                            // previous branch, so if both appear, the later one in the file wins.
                            if (input.Name == TagSection && ReadStringAttribute(TagType, "") == "list-definition" && !input.IsEmptyElement)
                            {
                                limit_symbol_data._f25d9_ = input.ReadOuterXml();
                                if (input.NodeType != XmlNodeType.Element) { continue; }
                            }

                            // From here the tests form one if/else-if chain, so exactly one branch
                            // handles the current element, and an element that none of them match
                            // is skipped by the final else.
                            if (input.Name == TagSection && ReadStringAttribute(TagType, "") == _f3606_)
                            {
                                // Seeing this section counts as content, even when no components
                                // or graphics follow. This stops the early null return after
                                // parsing.
                                pseudo_input_output_available = true;
                                // Attributes on the content section element itself are read before
                                // its children. Each ReadStringAttribute falls back to the current
                                // value, so a missing attribute keeps the default set above.
                                if (input.HasAttributes)
                                {
                                    description = ReadStringAttribute(TagName, description);
                                    title = ReadStringAttribute(_f3660_, title);
                                    extra_text_1 = ReadStringAttribute(_f35b9_, extra_text_1);
                                    extra_text_2 = ReadStringAttribute(_f35c1_, extra_text_2);

                                    // _f3704_ controls whether stored IDs from the file are kept.
                                    // The same flag decides whether line IDs are read and whether
                                    // unresolved references are zeroed instead of kept further
                                    // down.
                                    if (_f3704_)
                                    {
                                        extra_id = ReadLongAttribute(_f35bb_, extra_id);
                                    }
                                }
                                // This inner loop reads child elements up to the section's end
                                // tag. Unknown children are skipped whole through _f3856_.
                                if (!input.IsEmptyElement) while (input.Read())
                                    {
                                        if (input.NodeType == XmlNodeType.Element)
                                        {
                                            // The logic element carries the circuit kind, three
                                            // boolean options and the connector-visibility mode,
                                            // all only when the element has attributes.
                                            if (input.Name == _f364e_)
                                            {
                                                if (input.HasAttributes)
                                                {
                                                    string logic_value_s = ReadStringAttribute(_f364f_, null);
                                                    // Only an exact match switches the circuit kind. Any
                                                    // other value leaves the default Circuit.
                                                    if (logic_value_s != null && logic_value_s == _f362c_)
                                                    {
                                                        circuit_kind = FTCircuit._f210c_._ea6_;
                                                    }
                                                    option_1 = ReadBoolAttribute(_f365c_, option_1);
                                                    option_2 = ReadBoolAttribute(_f36bc_, option_2);
                                                    option_3 = ReadBoolAttribute(_f36f1_, option_3);
                                                    // _f3762_ reads the connector-visibility enum with
                                                    // the current value as its default. This value is
                                                    // applied to connector labels near the end of the
                                                    // load.
                                                    connector_visibility = _f3762_(_f365d_, connector_visibility);
                                                }
                                            }
                                            else if (input.Name == _f366b_)
                                            {
                                                // Page-size attributes fall back to the values set
                                                // by _f2608_ before parsing. The unit is read
                                                // through _f3765_ with the same fallback rule.
                                                source_size._f1407_ = ReadDoubleAttribute(_f353b_, source_size._f1407_);
                                                source_size._f25ff_ = ReadDoubleAttribute(TagHeight, source_size._f25ff_);
                                                source_size._f2600_ = ReadBoolAttribute(_f366f_, source_size._f2600_);
                                                source_size.unit = _f3765_(_f366c_, source_size.unit);
                                                source_size._f2601_ = ReadBoolAttribute(_f3670_, source_size._f2601_);
                                            }
                                            else if (input.Name == _f36d2_)
                                            {
                                                // The drawing limits use the same pattern: each edge
                                                // and the unit keep the _f2615_ defaults when their
                                                // attribute is missing.
                                                draw_limit_temp.left = ReadDoubleAttribute(_f350a_, draw_limit_temp.left);
                                                draw_limit_temp.top = ReadDoubleAttribute(_f350d_, draw_limit_temp.top);
                                                draw_limit_temp.right = ReadDoubleAttribute(TagRight, draw_limit_temp.right);
                                                draw_limit_temp.bottom = ReadDoubleAttribute(TagBottom, draw_limit_temp.bottom);
                                                draw_limit_temp.unit = _f3765_(_f366c_, draw_limit_temp.unit);
                                            }
                                            else if (input.Name == _f3693_)
                                            {
                                                // The scale is the grid size relative to a 1.5 base,
                                                // after converting with the grid's unit. A 1.5 mm
                                                // grid gives scale 1. A 3 mm grid gives 2, if
                                                // _f2fe7_ treats mm as its base unit.
                                                double grid_size = ReadDoubleAttribute(_f3695_, 1.5);
                                                // Unlike the other readers in this section, the unit
                                                // here falls back to mm rather than to the current
                                                // length_unit, so each grid element sets both values
                                                // again.
                                                length_unit = _f3765_(_f366c_, FTUnitLength.Unit_mm);
                                                scale = FTConvert._f2fe7_(grid_size, length_unit) / 1.5;
                                                inherit_scale = ReadBoolAttribute(_f360d_, inherit_scale);
                                            }
                                            else if (input.Name == _f3677_)
                                            {
                                                // The two library identifiers are simply stored. A
                                                // missing attribute gives null, which is passed to
                                                // the circuit unchanged.
                                                library_name_a = ReadStringAttribute(TagIdent, null);
                                            }
                                            else if (input.Name == _f3678_)
                                            {
                                                library_name_b = ReadStringAttribute(TagIdent, null);
                                            }
                                            else if (input.Name == _f3679_)
                                            {
                                                // The library path is first resolved against
                                                // base_directory. If that file does not exist, it is
                                                // resolved against the circuit file's own folder. In
                                                // reader mode there is no second try.
                                                library_path = GetAbsPath(ReadStringAttribute(_f3584_, ""), base_directory);
                                                if (!File.Exists(library_path))
                                                {
                                                    if (filename != null)
                                                    {
                                                        library_path = GetAbsPath(ReadStringAttribute(_f3584_, ""), Path.GetDirectoryName(filename));
                                                    }
                                                }
                                            }
                                            else if (input.Name == _f35e2_)
                                            {
                                                if (!input.IsEmptyElement)
                                                {
                                                    // Circuit attributes from several such elements are
                                                    // appended in file order. They are set on the
                                                    // circuit only when at least one was read.
                                                    circuit_attributes.AddRange(_f37b1_());
                                                }
                                            }
                                            else if (input.Name == _f3600_)
                                            {
                                                // Same two-step path resolution as the library path:
                                                // base directory first, then the circuit file's
                                                // folder.
                                                limit_symbol_data.file_name = GetAbsPath(ReadStringAttribute(_f3584_, ""), base_directory);
                                                if (!File.Exists(limit_symbol_data.file_name))
                                                {
                                                    if (filename != null)
                                                    {
                                                        limit_symbol_data.file_name = GetAbsPath(ReadStringAttribute(_f3584_, ""), Path.GetDirectoryName(filename));
                                                    }
                                                }
                                                // The inherit flag of the list definition is read
                                                // with a false default, independent of any value
                                                // read earlier.
                                                limit_symbol_data._f25da_ = ReadBoolAttribute(_f360d_, false);
                                                if (!input.IsEmptyElement)
                                                {
                                                    // This _f37b1_ overload reads the child elements of
                                                    // this element into limit_symbol_data.
                                                    _f37b1_(limit_symbol_data);
                                                }
                                            }
                                            else if (input.Name == _f351b_)
                                            {
                                                // The designation format is replaced as a whole by
                                                // the object _f3854_ returns, so a second such
                                                // element overrides the first.
                                                df = _f3854_();
                                            }
                                            else if (input.Name == _f35ea_)
                                            {
                                                // A missing info attribute yields null, and null is
                                                // stored on the circuit as is.
                                                info_1 = ReadStringAttribute(_f35eb_, null);
                                                info_2 = ReadStringAttribute(_f35ec_, null);
                                                info_3 = ReadStringAttribute(_f35ee_, null);
                                            }
                                            else if (input.Name == _f351c_)
                                            {
                                                print_text = ReadStringAttribute(_f351d_, null);
                                                // The print flag falls back to the same FTConst
                                                // default that print_flag was initialised with.
                                                print_flag = ReadBoolAttribute(_f35e9_, FTConst._f2f9d_);
                                            }
                                            else if (input.Name == _f3601_)
                                            {
                                                page_division._f25c6_ = ReadDoubleArrayAttribute(_f3604_, page_division._f25c6_);
                                                page_division._f25c8_ = ReadDoubleArrayAttribute(_f3602_, page_division._f25c8_);
                                                // The two inherit flags are exclusive. The first one
                                                // set decides, and if neither is set the mode read
                                                // before is kept.
                                                if (ReadBoolAttribute(_f360d_, false)) page_division._f25cb_ = PageDivisionData._f25ca_._ea9_;
                                                else if (ReadBoolAttribute(string_inherit_from_current_paths, false)) page_division._f25cb_ = PageDivisionData._f25ca_._eaa_;
                                                // The flag reuses its previous value as the default,
                                                // so a missing attribute keeps the PageDivisionData
                                                // default.
                                                page_division._f1eac_ = ReadBoolAttribute(_f36ed_, page_division._f1eac_);
                                                // The inner loop reads only the row and column label
                                                // children. Its first EndElement closes the
                                                // page-division element and returns control to the
                                                // content-section loop.
                                                if (!input.IsEmptyElement) while (input.Read())
                                                    {
                                                        if (input.NodeType == XmlNodeType.Element)
                                                        {
                                                            if (input.Name == _f3605_)
                                                            {
                                                                // Each label list is read as a string array from the
                                                                // value attribute, with the earlier array as the
                                                                // fallback.
                                                                page_division._f25c7_ = ReadStringArrayAttribute(TagValue, page_division._f25c7_);
                                                            }
                                                            else if (input.Name == _f3603_)
                                                            {
                                                                page_division._f25c9_ = ReadStringArrayAttribute(TagValue, page_division._f25c9_);
                                                            }
                                                            else
                                                            {
                                                                _f3856_();
                                                            }
                                                        }
                                                        else if (input.NodeType == XmlNodeType.EndElement)
                                                        {
                                                            break;
                                                        }
                                                    }
                                            }
                                            else
                                            {
                                                // Any other child of the content section is skipped
                                                // whole through _f3856_, so the next Read lands on
                                                // its next sibling.
                                                _f3856_();
                                            }
                                        }
                                        else if (input.NodeType == XmlNodeType.EndElement)
                                        {
                                            // This EndElement closes the content section. The
                                            // outer loop's next Read then moves past it to the
                                            // following section.
                                            break;
                                        }
                                    }
                            }
                            else if (input.Name == TagSection && ReadStringAttribute(TagType, "") == _f362c_)
                            {
                                // Parts-list settings replace the default only when the section is
                                // present; otherwise the circuit keeps its own defaults.
                                temp_parts_list_config = _f380c_();
                            }
                            else if (input.Name == TagSection && ReadStringAttribute(TagType, "") == _f3831_)
                            {
                                // mapping_data is replaced by the object _f381d_ returns. The
                                // mapping pass near the end runs only when the result and its
                                // entry list are not null.
                                mapping_data = _f381d_();
                            }
                            else if (input.Name == TagSection && ReadStringAttribute(TagType, "") == _f3663_)
                            {
                                // Each resource element is decoded to bytes by _f3781_, and the
                                // bytes are written out so that later references by key can point
                                // at a file path.
                                if (!input.IsEmptyElement) while (input.Read())
                                    {
                                        if (input.NodeType == XmlNodeType.Element)
                                        {
                                            if (input.Name == _f3665_)
                                            {
                                                if (!input.HasAttributes) { continue; }
                                                // Resources without a name or without data are
                                                // skipped, so later references to that key find no
                                                // temp file.
                                                string file_key = ReadStringAttribute(TagIdent, "");
                                                if (file_key.Length <= 0) { continue; }
                                                // _f3781_ consumes the element's content and returns
                                                // its bytes. A null or empty result skips the
                                                // resource.
                                                byte[] resource_bytes = _f3781_();
                                                if (resource_bytes == null || resource_bytes.Length <= 0) { continue; }
                                                try
                                                {
                                                    // We compare & discard the same images
                                                    string image_file_name = null;
                                                    // Identical image bytes already cached share one
                                                    // temp file. Only new content is written to a new
                                                    // temp file.
                                                    SharedResources._c121_ existing_res = SharedResources._f25c3_(resource_bytes);
                                                    if (existing_res != null) image_file_name = existing_res.file_name;
                                                    else
                                                    {
                                                        // The temp file is not deleted here, because its
                                                        // path is kept in resource_files for the components
                                                        // that use it.
                                                        image_file_name = Path.GetTempFileName();
                                                        // Path.GetTempFileName already creates an empty
                                                        // file. Writing the bytes replaces that empty
                                                        // content.
                                                        if (image_file_name != null && image_file_name.Length > 0) File.WriteAllBytes(image_file_name, resource_bytes);
                                                    }
                                                    // On duplicate keys, the later resource replaces the
                                                    // earlier one.
                                                    if (image_file_name != null) resource_files[file_key] = image_file_name;
                                                }
                                                catch { }
                                            }
                                            else { _f3856_(); }
                                        }
                                        else if (input.NodeType == XmlNodeType.EndElement)
                                        {
                                            break;
                                        }
                                    }
                            }
                            else if (input.Name == TagSection && ReadStringAttribute(TagType, "") == _f3574_)
                            {
                                // The graphics section parses each named graphic through _f379a_,
                                // which also records connector labels into connector_result_list
                                // for linking after parsing.
                                if (!input.IsEmptyElement) while (input.Read())
                                    {
                                        if (input.NodeType == XmlNodeType.Element)
                                        {
                                            if (input.Name == _f3582_)
                                            {
                                                if (!input.IsEmptyElement)
                                                {
                                                    // Graphics are stored by name for component lookup,
                                                    // and also kept in file order. The first one in
                                                    // order becomes the fallback symbol when the file
                                                    // has no components.
                                                    string name_g = ReadStringAttribute(TagIdent, "");
                                                    if (name_g != null && name_g.Length > 0)
                                                    {
                                                        // _f379a_ receives resource_files and
                                                        // table_of_connection, so the resources section must
                                                        // already have been read for a graphic's references
                                                        // to find their temp files.
                                                        FTComponent.ComponentGraphics g = _f379a_(connector_result_list, resource_files, table_of_connection);
                                                        if (worker != null && worker.CancellationPending)
                                                        {
                                                            if (filename != null)
                                                            {
                                                                input.Close();
                                                                input = null;
                                                            }
                                                            return null;
                                                        }
                                                        // The graphic is stored only after a fresh
                                                        // cancellation check, because parsing one graphic
                                                        // can take a long time.
                                                        graphics_table[name_g] = g;
                                                        // On a duplicate name the table keeps the later
                                                        // graphic, while graphics_list keeps both in file
                                                        // order.
                                                        graphics_list.Add(g);
                                                    }
                                                }
                                            }
                                            else { _f3856_(); }
                                        }
                                        else if (input.NodeType == XmlNodeType.EndElement)
                                        {
                                            break;
                                        }
                                    }
                            }
                            else if (input.Name == TagSection && ReadStringAttribute(TagType, "") == _f36e5_)
                            {
                                // The templates section keeps each template as raw XML under its
                                // key for _f37be_ to use when components refer to it.
                                if (!input.IsEmptyElement) while (input.Read())
                                    {
                                        if (input.NodeType == XmlNodeType.Element)
                                        {
                                            if (input.Name == _f36e6_)
                                            {
                                                if (!input.IsEmptyElement)
                                                {
                                                    string template_key = ReadStringAttribute(TagIdent, "");
                                                    // The raw XML of a template is kept for parsing
                                                    // later, when components refer to it. An empty key
                                                    // is still stored under "".
                                                    using (XmlReader template_reader = input.ReadSubtree())
                                                    {
                                                        // Read positions the subtree reader on the template
                                                        // element itself, so ReadOuterXml captures that
                                                        // element with its tags. When the subtree reader is
                                                        // disposed, the main reader sits on the template's
                                                        // end tag, and the loop's next Read moves past it.
                                                        template_reader.Read();
                                                        template_table[template_key] = template_reader.ReadOuterXml();
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                _f3856_();
                                            }
                                        }
                                        else if (input.NodeType == XmlNodeType.EndElement)
                                        {
                                            break;
                                        }
                                    }
                            }
                            else if (input.Name == TagSection && ReadStringAttribute(TagType, "") == _f36ee_)
                            {
                                // The texts section follows the same pattern as templates: raw
                                // outer XML stored by key, with a later duplicate key replacing
                                // the earlier one.
                                if (!input.IsEmptyElement) while (input.Read())
                                    {
                                        if (input.NodeType == XmlNodeType.Element)
                                        {
                                            if (input.Name == _f36f0_)
                                            {
                                                if (!input.IsEmptyElement)
                                                {
                                                    string text_key = ReadStringAttribute(TagIdent, "");
                                                    using (XmlReader text_reader = input.ReadSubtree())
                                                    {
                                                        text_reader.Read();
                                                        text_table[text_key] = text_reader.ReadOuterXml();
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                _f3856_();
                                            }
                                        }
                                        else if (input.NodeType == XmlNodeType.EndElement)
                                        {
                                            break;
                                        }
                                    }
                            }
                            else if (input.Name == TagSection && ReadStringAttribute(TagType, "") == _f36da_)
                            {
                                // The images section decodes each named image and stores it with
                                // its version for _f37be_ to use.
                                if (!input.IsEmptyElement) while (input.Read())
                                    {
                                        if (input.NodeType == XmlNodeType.Element)
                                        {
                                            if (input.Name == _f36db_)
                                            {
                                                if (!input.IsEmptyElement)
                                                {
                                                    string key_name = ReadStringAttribute(TagIdent, "");
                                                    // The image version defaults to 0 when the attribute
                                                    // is missing.
                                                    int image_version = ReadIntAttribute(_f357e_, 0);
                                                    if (key_name != null && key_name.Length > 0)
                                                    {
                                                        // The decoded bytes are stored even when _f3781_
                                                        // returns null. Only an empty key name skips the
                                                        // element.
                                                        byte[] image_bytes = _f3781_();
                                                        if (worker != null && worker.CancellationPending)
                                                        {
                                                            if (filename != null)
                                                            {
                                                                input.Close();
                                                                input = null;
                                                            }
                                                            return null;
                                                        }
                                                        // Cancellation is checked after decoding, because
                                                        // the bytes of an image can be large.
                                                        images[key_name] = new FTComponent._c132_._c133_(image_bytes, image_version);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                _f3856_();
                                            }
                                        }
                                        else if (input.NodeType == XmlNodeType.EndElement)
                                        {
                                            break;
                                        }
                                    }
                            }
                            else if (input.Name == TagSection && ReadStringAttribute(TagType, "") == _f361e_)
                            {
                                // The conditions section builds one _cf2_ per named condition
                                // element, each with a list of named expressions read from its
                                // children.
                                if (!input.IsEmptyElement) while (input.Read())
                                    {
                                        if (input.NodeType == XmlNodeType.Element)
                                        {
                                            if (input.Name == _f3627_)
                                            {
                                                if (!input.HasAttributes) { continue; }
                                                try
                                                {
                                                    // A condition without a name is dropped. The
                                                    // defaults below apply to each missing numeric
                                                    // attribute.
                                                    string condition_expr = ReadStringAttribute(TagIdent, null);
                                                    if (condition_expr != null && condition_expr.Length > 0)
                                                    {
                                                        FTCircuit._cf2_ cond_obj = new FTCircuit._cf2_(condition_expr);
                                                        cond_obj.comment = ReadStringAttribute(_f360b_, "");
                                                        string condition_text = ReadStringAttribute(_f361c_, null);
                                                        // The text property is set only when the attribute
                                                        // exists, so a missing attribute keeps the value set
                                                        // by the constructor.
                                                        if (condition_text != null) cond_obj._f2071_ = condition_text;
                                                        // The enabled flag defaults to true when the
                                                        // attribute is missing, unlike the numeric fields,
                                                        // whose defaults are the constants that follow.
                                                        cond_obj._f2072_ = ReadBoolAttribute(_f361f_, true);
                                                        cond_obj._f2073_ = ReadDoubleAttribute(_f3620_, 0);
                                                        cond_obj._f2074_ = ReadDoubleAttribute(_f3621_, 0);
                                                        cond_obj._f2075_ = ReadDoubleAttribute(_f3622_, 0.5);
                                                        cond_obj._f2076_ = ReadDoubleAttribute(_f3623_, 0.5);
                                                        cond_obj._f2077_ = ReadDoubleAttribute(_f3624_, 3);
                                                        cond_obj._f2078_ = ReadDoubleAttribute(_f3625_, 0.25);
                                                        cond_obj._f2079_ = ReadDoubleAttribute(_f3626_, -2);
                                                        // seen_expressions is used only for its keys, as a
                                                        // set of expression names already taken for this
                                                        // condition.
                                                        List<FTCircuit._cf2_._cf3_> expressions = new List<FTCircuit._cf2_._cf3_>();
                                                        Dictionary<string, bool> seen_expressions = new Dictionary<string, bool>();
                                                        if (!input.IsEmptyElement) while (input.Read())
                                                            {
                                                                if (input.NodeType == XmlNodeType.Element)
                                                                {
                                                                    if (input.Name == _f3628_)
                                                                    {
                                                                        if (input.HasAttributes)
                                                                        {
                                                                            FTCircuit._cf2_._cf3_ expr_data = new FTCircuit._cf2_._cf3_();
                                                                            expr_data._f207a_ = ReadStringAttribute(TagName, null);
                                                                            // Both scale factors default to 1 and rotation and
                                                                            // offsets to 0, so an expression element with only a
                                                                            // name has no visible transform.
                                                                            expr_data._f0_ = ReadScaleAttribute(_f356f_, 1);
                                                                            expr_data._f1_ = ReadScaleAttribute(_f3570_, 1);
                                                                            expr_data.rotation = ReadDoubleAttribute(_f354b_, 0);
                                                                            expr_data._f3dc_ = ReadDoubleAttribute(_f3571_, 0);
                                                                            expr_data._f3dd_ = ReadDoubleAttribute(_f3572_, 0);
                                                                            // The innermost loop reads the key/value entries of
                                                                            // one expression. Its first EndElement closes the
                                                                            // expression element.
                                                                            if (!input.IsEmptyElement) while (input.Read())
                                                                                {
                                                                                    if (input.NodeType == XmlNodeType.Element)
                                                                                    {
                                                                                        if (input.Name == _f362b_)
                                                                                        {
                                                                                            // Entries with an empty key are ignored. The
                                                                                            // Hashtable is created on the first entry, so an
                                                                                            // expression without entries keeps a null table.
                                                                                            string entry_key = ReadStringAttribute(_f3584_, "");
                                                                                            if (entry_key.Length > 0)
                                                                                            {
                                                                                                string entry_value = ReadStringAttribute(_f3585_, "");
                                                                                                // Within one expression, a repeated key keeps its
                                                                                                // last value.
                                                                                                if (expr_data._f207b_ == null)
                                                                                                    expr_data._f207b_ = new Hashtable();
                                                                                                else
                                                                                                    if (expr_data._f207b_.ContainsKey(entry_key))
                                                                                                    expr_data._f207b_.Remove(entry_key);
                                                                                                expr_data._f207b_.Add(entry_key, entry_value);
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                    else if (input.NodeType == XmlNodeType.EndElement)
                                                                                    {
                                                                                        break;
                                                                                    }
                                                                                }
                                                                            // Expressions with the same name inside one
                                                                            // condition are deduplicated, and the first
                                                                            // occurrence wins. A null name would throw here, and
                                                                            // the surrounding catch would then drop the whole
                                                                            // condition.
                                                                            if (!seen_expressions.ContainsKey(expr_data._f207a_))
                                                                            {
                                                                                seen_expressions.Add(expr_data._f207a_, true);
                                                                                expressions.Add(expr_data);
                                                                            }
                                                                        }
                                                                    }
                                                                    else { _f3856_(); }
                                                                }
                                                                else if (input.NodeType == XmlNodeType.EndElement)
                                                                {
                                                                    break;
                                                                }
                                                            }
                                                        // The expression array keeps file order minus
                                                        // dropped duplicates, and the condition is added
                                                        // only after all its children have been read.
                                                        cond_obj._f207d_ = expressions.ToArray();
                                                        conditions.Add(cond_obj);
                                                    }
                                                }
                                                catch { }
                                            }
                                            else { _f3856_(); }
                                        }
                                        else if (input.NodeType == XmlNodeType.EndElement)
                                        {
                                            break;
                                        }
                                    }
                            }
                            else if (input.Name == TagSection && ReadStringAttribute(TagType, "") == _f3612_)
                            {
                                // The section attributes set the active layer, the keep-own-layer
                                // option and a clean-up flag, each with its own default when
                                // missing.
                                if (input.HasAttributes)
                                {
                                    current_layer = ReadIntAttribute(_f356c_, 1);
                                    layer_option = ReadBoolAttribute(_f3619_, true);
                                    clean_up = ReadBoolAttribute(_f362f_, false);
                                }

                                if (!input.IsEmptyElement) while (input.Read())
                                    {
                                        if (input.NodeType == XmlNodeType.Element)
                                        {
                                            if (input.Name == _f3613_)
                                            {
                                                if (!input.HasAttributes) { continue; }
                                                try
                                                {
                                                    // A layer element without an identifier defaults to
                                                    // "0" and therefore fills slot 0.
                                                    string vs = ReadStringAttribute(TagIdent, "0");
                                                    // A non-numeric layer name throws. The catch drops
                                                    // only that layer.
                                                    int layer_index = int.Parse(vs);
                                                    if (layer_index >= 0 && layer_index < layers.Length)
                                                    {
                                                        FTCircuit.DrawingLayer layer_data = new FTCircuit.DrawingLayer();
                                                        layers[layer_index] = layer_data;
                                                        layer_data.description = ReadStringAttribute(TagName, null);
                                                        // Width defaults to -1, style to the standard line,
                                                        // colour to transparent, and the layer is visible
                                                        // and editable unless the file says otherwise.
                                                        layer_data._f393_ = ReadDoubleAttribute(_f352e_, -1);
                                                        layer_data._f102e_ = ReadLineStyleAttribute(TagStyle, LineStyle.STY_STDLINE);
                                                        layer_data.color = ReadColorAttribute(TagColor, Color.Transparent);
                                                        layer_data.visible = ReadBoolAttribute(_f3616_, true);
                                                        layer_data.editable = ReadBoolAttribute(_f3615_, true);
                                                        // Layer 0 is never editable, whatever the file says.
                                                        if (layer_index == 0) layer_data.editable = false;
                                                    }
                                                }
                                                catch { }
                                            }
                                            else { _f3856_(); }
                                        }
                                        else if (input.NodeType == XmlNodeType.EndElement)
                                        {
                                            break;
                                        }
                                    }
                            }
                            else if (input.Name == TagSection && ReadStringAttribute(TagType, "") == _f3578_)
                            {
                                // The components section contains component elements,
                                // line-metadata elements and connection elements. Connections look
                                // up components already registered in components_by_ident, so a
                                // connection that appears before its components finds nothing and
                                // is dropped.
                                if (!input.IsEmptyElement) while (input.Read())
                                    {
                                        if (input.NodeType == XmlNodeType.Element)
                                        {
                                            // All of these element names are components. _f37be_
                                            // registers each one in components_by_ident and in
                                            // obj_comp_list itself.
                                            if (input.Name == _f3557_ || input.Name == _f355a_ || input.Name == _f355b_ || input.Name == _f355c_ ||
                                                input.Name == _f362c_ || input.Name == _f362d_ || input.Name == _f3632_ || input.Name == _f3630_ || input.Name == _f3633_ ||
                                                input.Name == _f3637_ || input.Name == _f3591_ || input.Name == _f3639_ || input.Name == _f3631_ || input.Name == _f36dc_)
                                            {
                                                if (input.HasAttributes)
                                                {
                                                    string key_name = ReadStringAttribute(TagIdent, "");
                                                    if (key_name != null && key_name.Length > 0)
                                                    {
                                                        // _f37be_ reads the whole component element and
                                                        // registers the component. It also fills the label,
                                                        // result and controller lists for the linking passes
                                                        // that run after parsing.
                                                        FTComponent component = _f37be_(graphics_table, template_table, text_table, images, components_by_ident, obj_comp_list, component_attribute_list, component_result_list, controlled_by, sym_lib_graphics, resource_files, table_of_connection);
                                                        if (worker != null && worker.CancellationPending)
                                                        {
                                                            if (filename != null)
                                                            {
                                                                input.Close();
                                                                input = null;
                                                            }
                                                            return null;
                                                        }
                                                        // When _f3707_ is set, the file's original
                                                        // identifier replaces the one assigned during
                                                        // parsing. An empty value keeps the assigned one.
                                                        if (_f3707_)
                                                        {
                                                            string original_ident = ReadStringAttribute(_f368d_, null);
                                                            if (!string.IsNullOrEmpty(original_ident)) component._f26ac_ = original_ident;
                                                        }
                                                    }
                                                }
                                            }
                                            else if (input.Name == _f3528_)
                                            {
                                                // A line element carries the line name and an
                                                // optional target in connected_to, followed by
                                                // children that fill the provisional FTLine for that
                                                // name.
                                                if (input.HasAttributes)
                                                {
                                                    string ls_name = ReadStringAttribute(TagIdent, "");
                                                    string connected_to = ReadStringAttribute(_f35b9_, "");
                                                    // Each child adds to the same provisional line found
                                                    // or created under ls_name. The loop's first
                                                    // EndElement closes the line element.
                                                    if (!input.IsEmptyElement) while (input.Read())
                                                        {
                                                            if (input.NodeType == XmlNodeType.Element)
                                                            {
                                                                if (input.Name == _f35e1_)
                                                                {
                                                                    if (!input.IsEmptyElement)
                                                                    {
                                                                        // Line metadata is collected by the line's name
                                                                        // before the connection that uses it is read. The
                                                                        // matching connection below copies it over through
                                                                        // lineKey.
                                                                        FTLine line_data = (FTLine)ht_line_data[ls_name];
                                                                        if (line_data == null) ht_line_data.Add(ls_name, line_data = new FTLine());
                                                                        _f37b1_(line_data, ls_name, line_attribute_list);
                                                                    }
                                                                }
                                                                else if (input.Name == _f3645_)
                                                                {
                                                                    if (!input.IsEmptyElement)
                                                                    {
                                                                        FTLine line_data = (FTLine)ht_line_data[ls_name];
                                                                        if (line_data == null) ht_line_data.Add(ls_name, line_data = new FTLine());
                                                                        _f37b1_(line_data, ls_name, line_attribute_list);
                                                                    }
                                                                }
                                                                else if (input.Name == _f35e2_)
                                                                {
                                                                    if (!input.IsEmptyElement)
                                                                    {
                                                                        FTLine line_data = (FTLine)ht_line_data[ls_name];
                                                                        if (line_data == null) ht_line_data.Add(ls_name, line_data = new FTLine());
                                                                        _f37b1_(line_data, ls_name, line_attribute_list);
                                                                    }
                                                                }
                                                                else if (input.Name == _f3590_)
                                                                {
                                                                    // A level element always replaces the level object,
                                                                    // even without attributes, so its value is then the
                                                                    // _c125_ default until the attributes set it.
                                                                    FTLine line_data = (FTLine)ht_line_data[ls_name];
                                                                    if (line_data == null) ht_line_data.Add(ls_name, line_data = new FTLine());
                                                                    line_data._f266e_ = new FTLine._c125_();
                                                                    if (input.HasAttributes)
                                                                    {
                                                                        // The numeric level defaults to 1 when absent, and
                                                                        // the legacy type check below can still force it to
                                                                        // 0.
                                                                        line_data._f266e_.level = ReadIntAttribute(_f3568_, 1);
                                                                        string attr = ReadStringAttribute(TagType, "");
                                                                        // Older files mark the top level by this type, not
                                                                        // by a number, so it is mapped to level 0.
                                                                        if (attr == _f3591_) line_data._f266e_.level = 0; //legacy
                                                                    }
                                                                }
                                                                else if (input.Name == _f35c2_ || input.Name == _f35c3_ || input.Name == _f35cd_ || input.Name == _f35ce_)
                                                                {
                                                                    // Parameters need a known target. Without
                                                                    // connected_to, the parameter elements are ignored.
                                                                    if (!string.IsNullOrEmpty(connected_to))
                                                                    {
                                                                        // _f384d_ supplies the provisional line for this
                                                                        // name and target, and parameter lookups go through
                                                                        // its _f261a_ object.
                                                                        FTLine line_data = _f384d_(ht_line_data, ls_name, connected_to);
                                                                        string parameter_name = ReadStringAttribute(TagIdent, "");
                                                                        // Parameters are matched by name. An unknown name
                                                                        // gives null, and every attribute of that element is
                                                                        // then ignored.
                                                                        ComponentLibrary.ComponentClass.ParameterBase parameter = line_data._f261a_._f9b9_(parameter_name);
                                                                        if (parameter != null)
                                                                        {
                                                                            string unit = ReadStringAttribute(_f366c_, "");
                                                                            parameter._f9d6_ = ReadStringAttribute(_f356b_, null);
                                                                            parameter._f9d2_ = ReadStringAttribute(_f35d0_, null);
                                                                            parameter._f2d73_ = ReadDoubleAttribute(_f35d1_, double.NaN);
                                                                            parameter._f2d74_ = ReadDoubleAttribute(_f35d2_, double.NaN);
                                                                            // The stored flag is numeric: true becomes 1, false
                                                                            // becomes 0.
                                                                            parameter._f2d72_ = (ReadBoolAttribute(_f36d8_, false) == true) ? 1 : 0;
                                                                            // The file stores the opposite sense, so a missing
                                                                            // attribute (true) gives false.
                                                                            parameter._f2d6b_ = !ReadBoolAttribute(_f36cd_, true);
                                                                            if (parameter is ComponentLibrary.ComponentClass.FTParameterReal)
                                                                            {
                                                                                // The value is set before the slider bounds. The
                                                                                // bounds default to the parameter's own min and max
                                                                                // in the same unit.
                                                                                parameter.SetValue(ReadDoubleAttribute(TagValue, 0), unit);
                                                                                // Slider bounds are read in the file's unit. When
                                                                                // they are missing, the parameter's own limits
                                                                                // converted to that unit are used.
                                                                                parameter.SetSliderMinValue(ReadDoubleAttribute(_f35d3_, parameter.GetMinValue(unit)), unit);
                                                                                parameter.SetSliderMaxValue(ReadDoubleAttribute(_f35d4_, parameter.GetMaxValue(unit)), unit);
                                                                            }
                                                                            // The type checks are independent ifs, and each
                                                                            // parameter class reads the value attribute in its
                                                                            // own type with a zero, false or empty default.
                                                                            if (parameter is ComponentLibrary.ComponentClass.FTParameterInt)
                                                                                parameter.SetValue(ReadIntAttribute(TagValue, 0), unit);

                                                                            if (parameter is ComponentLibrary.ComponentClass._c19a_)
                                                                                parameter.SetValue(ReadBoolAttribute(TagValue, false));
                                                                            if (parameter is ComponentLibrary.ComponentClass._c199_)
                                                                                parameter.SetValue(ReadStringAttribute(TagValue, ""));
                                                                        }
                                                                    }
                                                                }
                                                                else if (_f3293_ && input.Name == "text-display")
                                                                {
                                                                    if (!input.IsEmptyElement)
                                                                    {
                                                                        FTLine line_data = (FTLine)ht_line_data[ls_name];
                                                                        if (line_data == null) ht_line_data.Add(ls_name, line_data = new FTLine());
                                                                        // The 8, 8 sizes passed here apply only to text
                                                                        // displays in the older template format, which
                                                                        // _f3293_ marks.
                                                                        _f37af_(line_data, 8, 8);
                                                                    }
                                                                }
                                                                else if (input.Name == _f364e_)
                                                                {
                                                                    if (input.HasAttributes)
                                                                    {
                                                                        FTLine line_data = _f384d_(ht_line_data, ls_name, connected_to);
                                                                        // These three display flags are read from attributes
                                                                        // named TagName, _f366d_ and _f366c_, with defaults
                                                                        // false, true and true.
                                                                        line_data._f261a_._f91d_ = ReadBoolAttribute(TagName, false);
                                                                        line_data._f261a_._f29dd_ = ReadBoolAttribute(_f366d_, true);
                                                                        line_data._f261a_._f91f_ = ReadBoolAttribute(_f366c_, true);
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    _f3856_();
                                                                }
                                                            }
                                                            else if (input.NodeType == XmlNodeType.EndElement)
                                                            {
                                                                break;
                                                            }
                                                        }
                                                }
                                            }
                                            else if (input.Name == _f35bc_)
                                            {
                                                // A connection names its two ends, an optional
                                                // lineKey into the line metadata, and a transient
                                                // flag that is copied onto the resulting line as
                                                // _f261b_.
                                                string startIdent = ReadStringAttribute(_f35bd_, "");
                                                string endIdent = ReadStringAttribute(_f35be_, "");
                                                string lineKey = ReadStringAttribute(_f3576_, null);
                                                bool addCon = ReadBoolAttribute("transient", false);
                                                FTConnector con1 = null, con2 = null;
                                                // Both ends must look like "component.connector".
                                                // When an identifier has more dots, everything after
                                                // the first dot is the connector name; for example
                                                // "O12.a.1" gives component "O12" and connector
                                                // "a.1".
                                                if (!string.IsNullOrEmpty(startIdent) && !string.IsNullOrEmpty(endIdent))
                                                {
                                                    FTLine line = null;
                                                    string[] startIdentSplit = startIdent.Split(new char[] { '.' });
                                                    string[] endIdentSplit = endIdent.Split(new char[] { '.' });
                                                    if (startIdentSplit.Length > 1 && endIdentSplit.Length > 1)
                                                    {
                                                        // Only the text before the first dot is used to find
                                                        // each component, so "O12.a.1" looks up "O12".
                                                        FTComponent start_component = _f382c_(components_by_ident, startIdentSplit[0]);
                                                        FTComponent end_component = _f382c_(components_by_ident, endIdentSplit[0]);
                                                        if (start_component != null && end_component != null)
                                                        {
                                                            string start_connector = startIdent.Substring(startIdent.IndexOf('.') + 1);
                                                            string end_connector = endIdent.Substring(endIdent.IndexOf('.') + 1);
                                                            // Components of type _e133_ have no named
                                                            // connectors, so the fixed connector from _f2adb_ is
                                                            // used.
                                                            con1 = (start_component.objectType == FTObject.ObjectType._e133_) ?
                                                                start_component._f2adb_() : start_component._f2ae4_(start_connector);
                                                            con2 = (end_component.objectType == FTObject.ObjectType._e133_) ?
                                                                end_component._f2adb_() : end_component._f2ae4_(end_connector);
                                                            // Both connectors must exist. Otherwise no line is
                                                            // created, and for older templates the missing names
                                                            // are recorded instead.
                                                            if (con1 != null && con2 != null)
                                                            {
                                                                if (_f3293_)
                                                                {
                                                                    try
                                                                    {
                                                                        // Links are recorded only when an end is already
                                                                        // connected. The converter uses them at the end of
                                                                        // the load.
                                                                        if (con1.connection != null || con2.connection != null)
                                                                            if (connector_links.ContainsKey(con1)) connector_links[con1].Add(con2);
                                                                            else connector_links.Add(con1, new List<FTConnector>() { con2 });
                                                                    }
                                                                    catch { }
                                                                }
                                                                // With no point list, "0,0" gives a single point and
                                                                // so no explicit geometry.
                                                                string point_list = ReadStringAttribute(_f354e_, "0,0");
                                                                // An attribute that is present but empty skips the
                                                                // connection entirely, because Connect is never
                                                                // called.
                                                                if (point_list.Length > 0)
                                                                {
                                                                    // Points are separated by spaces and written as
                                                                    // "x,y". A pair that is malformed is left at 0,0. An
                                                                    // unparsable number aborts this connection, and the
                                                                    // line stays null.
                                                                    string[] ps = point_list.Split(new char[] { ' ' });
                                                                    int ps_count = ps.Length;
                                                                    // The default "0,0" splits into one entry, so it
                                                                    // takes the else path and Connect receives null
                                                                    // points.
                                                                    if (ps_count > 1)
                                                                    {
                                                                        try
                                                                        {
                                                                            // points is an array of a value type, so each
                                                                            // element starts at 0,0 and is set in place.
                                                                            PointD[] points = new PointD[ps_count];
                                                                            for (int q = 0; q < ps_count; q++)
                                                                            {
                                                                                string[] q_th_vertex = ps[q].Split(new char[] { ',' });
                                                                                if (q_th_vertex.Length == 2)
                                                                                {
                                                                                    points[q].X = double.Parse(q_th_vertex[0], _f3a_);
                                                                                    points[q].Y = double.Parse(q_th_vertex[1], _f3a_);
                                                                                }
                                                                            }
                                                                            // If any coordinate fails to parse, the exception
                                                                            // skips this Connect call, and line stays null for
                                                                            // this connection.
                                                                            line = con1.Connect(con2, points, false, false);
                                                                        }
                                                                        catch { }
                                                                    }
                                                                    else
                                                                    {
                                                                        line = con1.Connect(con2, null, false, false);
                                                                    }
                                                                    if (line != null)
                                                                    {
                                                                        // Only the first connection with a given lineKey is
                                                                        // recorded. A second one would make Add throw and
                                                                        // abort the rest of the section.
                                                                        if (lineKey != null && ht_line_data.ContainsKey(lineKey))
                                                                        {
                                                                            // The provisional line's attributes, DKI, wire data,
                                                                            // level and parameter object are moved onto the real
                                                                            // line. The designation is copied only when it is
                                                                            // not empty.
                                                                            FTLine line_data = (FTLine)ht_line_data[lineKey];
                                                                            line._f21cd_ = line_data._f21cd_;
                                                                            line._f2ad1_ = line_data._f2ad1_;
                                                                            line.DKI = line_data.DKI;
                                                                            line.Wire = line_data.Wire;
                                                                            line._f266e_ = line_data._f266e_;
                                                                            if (!string.IsNullOrEmpty(line_data.designation)) line.designation = line_data.designation;
                                                                            lines_by_name.Add(lineKey, line);
                                                                            if (line_data._f261a_ != null)
                                                                                line._f261a_ = line_data._f261a_;

                                                                            if (_f3293_)
                                                                            {
                                                                                // The entry that pointed at the temporary line data
                                                                                // is redirected to the real line.
                                                                                foreach (_c1ee_ connector_entry in _f37ad_) if (connector_entry.line != null && connector_entry.line == line_data)
                                                                                    {
                                                                                        connector_entry.obj = line;
                                                                                        break;
                                                                                    }
                                                                            }
                                                                        }
                                                                        // The stored line ID replaces the assigned one only
                                                                        // when IDs are being kept, and the assigned ID
                                                                        // serves as the default.
                                                                        if (_f3704_)
                                                                            line.ID = ReadLongAttribute(_f35b7_, line.ID);
                                                                        line._f261b_ = addCon;
                                                                        line._f64d_ = ReadBoolAttribute(_f362c_, false);
                                                                        // The list-display flag defaults to the value just
                                                                        // read for _f64d_, so a file that sets only the
                                                                        // first flag sets both.
                                                                        line.display_in_tube_or_wiring_lists = ReadBoolAttribute(_f3640_, line._f64d_);
                                                                        line.GraphProps.color = ReadColorAttribute(TagColor, Color.Black);
                                                                        line.GraphProps._f2654_ = ReadBoolAttribute(_f36b4_, false);
                                                                        line.GraphProps._f265a_ = ReadBoolAttribute(_f36b5_, false);
                                                                        // Only connection lines can be filled, so the fill
                                                                        // flag is cleared on other lines.
                                                                        if (line.GraphProps._f2654_ && !line._f263e_) line.GraphProps._f2654_ = false; // only connection line can be filled.
                                                                        // Thickness falls back to the loader's _f252d_
                                                                        // value, colour to black, and layer to 1.
                                                                        line.GraphProps.thickness = ReadDoubleAttribute(_f353b_, _f252d_);
                                                                        line.GraphProps.style = ReadLineStyleAttribute(TagStyle, LineStyle.STY_STDLINE);
                                                                        line.GraphProps.layer = ReadIntAttribute(_f3614_, 1);
                                                                        line.GraphProps._f265c_ = _f3770_(_f3538_, LineCapStyle.CAP_NONE);
                                                                        line.GraphProps._f265d_ = _f3770_(_f3539_, LineCapStyle.CAP_NONE);
                                                                        if (ReadBoolAttribute(_f3617_, false))
                                                                        {
                                                                            line.GraphProps.state = FTLine._c124_.State.Selected;
                                                                            int sel_p = ReadIntAttribute(_f3618_, -1);
                                                                            // The selected point index is kept only when it
                                                                            // falls within the line's point count.
                                                                            if (sel_p >= 0 && sel_p < line.GraphProps.point.Count)
                                                                            {
                                                                                line.GraphProps._f1046_ = sel_p;
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                            else if (_f3293_)
                                                            {
                                                                try
                                                                {
                                                                    // Missing connectors are only logged, by symbol and
                                                                    // connector name, and only for older templates. The
                                                                    // connection is skipped.
                                                                    if (con1 == null) SharedResources.connectors_missing[start_component.DKI.sym_name + "." + start_connector] = true;
                                                                    if (con2 == null) SharedResources.connectors_missing[end_component.DKI.sym_name + "." + end_connector] = true;
                                                                }
                                                                catch { }
                                                            }
                                                        }
                                                    }
                                                }
                                                // Child elements of a connection are read only for
                                                // older templates with both ends resolved; otherwise
                                                // the subtree is skipped whole.
                                                if (!input.IsEmptyElement) if (_f3293_ && con1 != null && con2 != null)
                                                    {
                                                        // The con1-line and con2-line children are handed to
                                                        // _f382f_ with the matching connector and _f37ad_,
                                                        // and any other child is skipped whole.
                                                        while (input.Read())
                                                        {
                                                            if (input.NodeType == XmlNodeType.Element)
                                                            {
                                                                if (input.Name == "con1-line")
                                                                {
                                                                    if (!input.IsEmptyElement) _f382f_(con1, _f37ad_);
                                                                }
                                                                else if (input.Name == "con2-line")
                                                                {
                                                                    if (!input.IsEmptyElement) _f382f_(con2, _f37ad_);
                                                                }
                                                                else { _f3856_(); }
                                                            }
                                                            else if (input.NodeType == XmlNodeType.EndElement)
                                                            {
                                                                break;
                                                            }
                                                        }
                                                    }
                                                    else { _f3856_(); }
                                            }
                                            else
                                            {
                                                _f3856_();
                                            }
                                        }
                                        else if (input.NodeType == XmlNodeType.EndElement)
                                        {
                                            break;
                                        }
                                    }
                            } // components
                            else if (input.Name == TagSection && ReadStringAttribute(TagType, "") == "evaluation")
                            {
                                // Evaluation data is kept as raw inner XML and parsed only when
                                // needed.
                                using (XmlReader evaluation_reader = input.ReadSubtree())
                                {
                                    // Read steps onto the evaluation element, so ReadInnerXml
                                    // keeps only its children and not the element's own tags.
                                    evaluation_reader.Read();
                                    evaluation_xml = evaluation_reader.ReadInnerXml();
                                }
                            }
                            else if (_f3711_())
                            {
                                if (filename != null)
                                {
                                    // The application name is kept on the instance and tested
                                    // several times after parsing, including for the symbol-editor
                                    // description here and for the version-based passes at the
                                    // end.
                                    _f2532_ = ReadStringAttribute(_f357d_, "");
                                    // Symbol Editor files use the file name, with "~" in front, as
                                    // their description.
                                    if (_f2532_ == "Symbol Editor") description = "~" + Path.GetFileNameWithoutExtension(filename);
                                    else if (_f370e_ != null && !_f2532_.StartsWith("Fluid"))
                                    {
                                        try
                                        {
                                            // Files from other applications are checked against
                                            // the schema when a handler is attached. Errors are
                                            // reported through the handler and do not stop
                                            // loading.
                                            FTValidate.XmlValidator validator = new FTValidate.XmlValidator(SharedResources.YanosDir);
                                            // The whole file is read again into memory, because
                                            // validation works on a stream separate from input.
                                            byte[] file_bytes = File.ReadAllBytes(filename);
                                            using (MemoryStream ms = new MemoryStream(file_bytes))
                                            {
                                                // _f370c_ keeps the validation result on the
                                                // instance so that the attached handler can read it.
                                                _f370c_ = validator.Validate(ms);
                                                if (_f370c_ != null && _f370c_.Length > 0) _f370e_(this, filename);
                                            }
                                        }
                                        catch { }
                                    }
                                    // _f13b6_ holds the file's version string. It is copied to the
                                    // circuit and compared with fixed versions in the
                                    // symbol-editor and refusal checks at the end.
                                    _f13b6_ = ReadStringAttribute(_f357e_, "");
                                    // The template version is read only when a symbol-library
                                    // table was passed in, so the older-template path can be
                                    // triggered only in that case.
                                    if (sym_lib_graphics != null)
                                    {
                                        _f3706_ = ReadStringAttribute("template-version", "");
                                        double tv1;
                                        // Template versions below 1.1 turn on the older-template
                                        // path for the rest of this load.
                                        if (double.TryParse(_f3706_, System.Globalization.NumberStyles.Float, _f3a_, out tv1))
                                        {
                                            if (tv1 < 1.1)
                                            {
                                                // Nothing in this method sets _f3293_ back to false,
                                                // so it keeps the value it had on entry unless this
                                                // branch raises it.
                                                _f3293_ = true;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Top-level elements with no matching branch are skipped with
                                // their subtree.
                                _f3856_();
                            }
                        }
                        else if (input.NodeType == XmlNodeType.EndElement)
                        {
                            break;
                        }
                    }
                }
                catch { }
                // This close runs after a normal end of parsing and also after a swallowed parse
                // error, but not after a cancellation return, which closes input on its own path.
                if (filename != null)
                {
                    input.Close();
                    input = null;
                }
            }
            catch { }

            // A document with no content section, no components and no graphics is not a circuit.
            if (!pseudo_input_output_available && obj_comp_list.Count < 1 && graphics_list.Count < 1) return null;

            // The circuit is created only after parsing, so none of the locals above is visible on
            // it until the assignments further down.
            FTCircuit circuit = new FTCircuit(_f808_);
            circuit._f13b6_ = _f13b6_;

            // A file holding only graphics, such as a symbol, becomes a single component that uses
            // the first graphic. Its connectors are pointed back to it.
            if (obj_comp_list.Count < 1 && graphics_list.Count > 0)
            {
                // The fallback component takes the first graphic in file order. Its connectors
                // come from that graphic, which is why each is pointed back at the new component.
                FTComponent symbol_component = new FTComponent(FTObject.ObjectType.Component);
                symbol_component.GraphProps = graphics_list[0];
                obj_comp_list.Add(symbol_component);
                foreach (FTConnector connector in symbol_component)
                {
                    connector.component = symbol_component;
                }
            }

            // _f2478_ runs over the complete list before any label or ID linking, so it sees every
            // component, including the fallback symbol.
            circuit.Components = obj_comp_list;
            FTCircuit._f2478_(obj_comp_list);

            // Label text and IDs are linked only after all components exist, because a label may
            // come before its target in the file.
            foreach (_s4f_ blr in component_attribute_list)
            {
                // _f379b_ is the label's identifier. Labels that cannot be found are skipped, and
                // the attribute or component keeps no label link.
                FTComponent label = _f382c_(components_by_ident, blr._f379b_);
                if (label != null)
                {
                    // The label is made to belong to its component before its text is set, and a
                    // text box is created when the label has none.
                    label.OwnerObject = blr.comp;
                    if (label.GraphProps.text_box == null) label.GraphProps.text_box = new FTComponent.ComponentGraphics.FTTextBox();
                    if (blr.attrib != null)
                    {
                        blr.attrib._f2a18_ = label;
                        try
                        {
                            // An attribute label shows "designation.id", or "designation.name"
                            // when the id is empty.
                            label.GraphProps.text_box._f276a_ = new string[] { blr.comp.designation + '.' + ((blr.attrib.id != null && blr.attrib.id.Length > 0) ? blr.attrib.id : blr.attrib.name) };
                            label.GraphProps.text_box._f276c_ = new long[] { blr.attrib.ID };
                        }
                        catch { }
                    }
                    else
                    {
                        blr.comp._f262c_ = label;
                        try
                        {
                            // A label for the whole component shows its designation followed by
                            // the FTConst suffix and refers to the component's own ID.
                            label.GraphProps.text_box._f276a_ = new string[] { blr.comp.designation + FTConst._f2f84_ };
                            label.GraphProps.text_box._f276c_ = new long[] { blr.comp.ID };
                        }
                        catch { }
                    }
                }
            }

            // Connector labels are linked in both directions: the label's owner becomes the
            // connector, and the connector's _f2b02_ points at the label.
            foreach (_s4e_ blre in connector_result_list)
            {
                // Connector labels are assumed to have a text box already. If one is missing, the
                // catch leaves the label unlinked in text.
                FTComponent label = _f382c_(components_by_ident, blre._f379b_);
                if (label != null)
                {
                    label.OwnerObject = blre.con;
                    blre.con._f2b02_ = label;
                    try
                    {
                        // For example, connector designation "1" on component "K1" gives "K1.1"
                        // followed by the FTConst suffix.
                        label.GraphProps.text_box._f276a_ = new string[] { blre.con.component.designation + '.' + blre.con.designation + FTConst._f2f84_ };
                        label.GraphProps.text_box._f276c_ = new long[] { blre.con.ID };
                    }
                    catch { }
                }
            }

            // _f379c_ is the line key used when the connection was read, so a line label can only
            // find lines whose connection carried a known lineKey.
            foreach (_s51_ line_attr in line_attribute_list)
            {
                FTComponent label = _f382c_(components_by_ident, line_attr._f379b_);
                // Line labels are resolved only when their line was recorded in lines_by_name.
                if (label != null && lines_by_name.ContainsKey(line_attr._f379c_))
                {
                    FTLine line = lines_by_name[line_attr._f379c_];
                    label.OwnerObject = line;
                    if (line_attr.attrib != null)
                    {
                        line_attr.attrib._f2a18_ = label;
                        try
                        {
                            label.GraphProps.text_box._f276a_ = new string[] { line.designation + '.' + ((line_attr.attrib.id != null && line_attr.attrib.id.Length > 0) ? line_attr.attrib.id : line_attr.attrib.name) };
                            label.GraphProps.text_box._f276c_ = new long[] { line_attr.attrib.ID };
                        }
                        catch { }
                    }
                    else
                    {
                        line._f262c_ = label;
                        try
                        {
                            label.GraphProps.text_box._f276a_ = new string[] { line.designation + FTConst._f2f84_ };
                            label.GraphProps.text_box._f276c_ = new long[] { line.ID };
                        }
                        catch { }
                    }
                }
            }

            // Each result label found is added to its component's _f2ad3_ list, which is created
            // on first use, so several results can hang off one component.
            foreach (_s50_ result in component_result_list)
            {
                try
                {
                    FTComponent label = _f382c_(components_by_ident, result._f379b_);
                    if (label != null)
                    {
                        label.OwnerObject = result.comp;
                        if (result.comp._f2ad3_ == null) result.comp._f2ad3_ = new List<FTComponent>();
                        result.comp._f2ad3_.Add(label);
                    }
                }
                catch { }
            }

            // IDs stored in the file are remapped to the IDs assigned during this load. IDs that
            // cannot be found keep their old value.
            if (_f3705_)
            {
                foreach (FTComponent item in obj_comp_list)
                {
                    try
                    {
                        if (item.GraphProps.text_box != null && item.GraphProps.text_box._f276c_ != null)
                        {
                            for (int id_index = 0; id_index < item.GraphProps.text_box._f276c_.Length; id_index++)
                            {
                                long old_id = item.GraphProps.text_box._f276c_[id_index];
                                // _f382c_ is given the old numeric ID here. When it resolves to a
                                // component, the new ID is written back into the same slot.
                                FTComponent found = _f382c_(components_by_ident, old_id);
                                if (found != null)
                                    item.GraphProps.text_box._f276c_[id_index] = found.ID;
                            }
                        }
                    }
                    catch { }

                    try
                    {
                        // AutoDesignation and _f2700_ are remapped only when positive, because 0
                        // or less means no reference.
                        if (item.AutoDesignation._f801_ > 0)
                        {
                            long old_id = item.AutoDesignation._f801_;
                            FTComponent found = _f382c_(components_by_ident, old_id);
                            if (found != null)
                                item.AutoDesignation._f801_ = found.ID;
                        }
                    }
                    catch { }

                    try
                    {
                        if (item._f2700_ > 0)
                        {
                            long old_id = item._f2700_;
                            FTComponent found = _f382c_(components_by_ident, old_id);
                            if (found != null)
                                item._f2700_ = found.ID;
                        }
                    }
                    catch { }
                }
            }

            // This pass runs after the ID remap and matches connectors by designation, not by
            // position in the component.
            foreach (FTComponent item in obj_comp_list)
            {
                foreach (FTConnector cont in item)
                {
                    try
                    {
                        // A connector linked to another component is matched by equal, non-empty
                        // designation. If the component is missing, the link is cleared, unless
                        // one of the keep-ID modes is active.
                        if (cont._f2b00_ != null && cont._f2b00_._f2aea_ > 0)
                        {
                            FTComponent compl = _f382c_(components_by_ident, cont._f2b00_._f2aea_);
                            if (compl != null)
                            {
                                // The first connector of the linked component with the same
                                // designation wins, and both the component ID and the connector ID
                                // are rewritten to this load's values.
                                foreach (FTConnector para_cont in compl._f2ae6_())
                                {
                                    if (!string.IsNullOrEmpty(cont.designation) && !string.IsNullOrEmpty(para_cont.designation) && (cont.designation == para_cont.designation))
                                    {
                                        cont._f2b00_._f2aea_ = compl.ID;
                                        cont._f2b00_._f82_ = para_cont.ID;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                if (!_f3704_ && !_f3705_)
                                    cont._f2b00_._f2aea_ = cont._f2b00_._f82_ = 0;
                            }
                        }
                    }
                    catch { }
                }
            }

            // Both ends of a terminal follow the same split as connections, and an end that cannot
            // be resolved leaves the stored connector ID unchanged.
            foreach (FTComponent fc in obj_comp_list)
            {
                if (fc.objectType == FTObject.ObjectType.Terminal)
                {
                    if (fc.Terminal == null) fc.Terminal = new FTComponent._c13a_();
                    // Terminal endpoints are stored as "component.connector" strings and turned
                    // into connector IDs here.
                    string CON1 = fc.Terminal._f2633_;
                    if (!string.IsNullOrEmpty(CON1))
                    {
                        string[] spl1 = CON1.Split(new char[] { '.' });
                        if (spl1.Length > 1)
                        {
                            FTComponent comp1 = _f382c_(components_by_ident, spl1[0]);
                            if (comp1 != null)
                            {
                                // For example, "O5.x.2" gives component "O5" and connector "x.2".
                                string identstr = CON1.Substring(CON1.IndexOf('.') + 1);
                                FTConnector con1 = comp1._f2ae4_(identstr);
                                if (con1 != null) fc.Terminal._f2630_ = con1.ID;
                            }
                        }
                    }
                    string CON2 = fc.Terminal._f2639_;
                    if (!string.IsNullOrEmpty(CON2))
                    {
                        string[] spl2 = CON2.Split(new char[] { '.' });
                        if (spl2.Length > 1)
                        {
                            FTComponent comp2 = _f382c_(components_by_ident, spl2[0]);
                            if (comp2 != null)
                            {
                                string identstr2 = CON2.Substring(CON2.IndexOf('.') + 1);
                                FTConnector con2 = comp2._f2ae4_(identstr2);
                                if (con2 != null) fc.Terminal._f2636_ = con2.ID;
                            }
                        }
                    }
                }
            }

            // An entry whose number is not found is zeroed, unless one of the keep-ID modes is
            // active, in which case it keeps the old number.
            foreach (FTComponent fc in obj_comp_list)
            {
                if (fc.objectType == FTObject.ObjectType.TerminalStrip && fc.TerminalStrip != null && fc.TerminalStrip.terminals != null)
                {
                    foreach (FTComponent._c13b_._c13c_ terminal in fc.TerminalStrip.terminals)
                    {
                        // Terminal strips and the _e13b_ entries refer to components by number.
                        // The lookup adds "O" in front, for example 12 becomes "O12".
                        if (terminal._f7c_ > 0 && components_by_ident.ContainsKey("O" + terminal._f7c_))
                        {
                            FTComponent found = _f382c_(components_by_ident, "O" + terminal._f7c_);
                            if (found != null) terminal._f7c_ = found.ID;
                        }
                        else if (!_f3704_ && !_f3705_) terminal._f7c_ = 0;
                    }
                }
            }
            // _e13b_ entries follow the same rule as terminal strips: resolve through "O" plus the
            // number, otherwise zero unless keeping IDs.
            foreach (FTComponent fc in obj_comp_list)
            {
                if (fc.objectType == FTObject.ObjectType._e13b_ && fc.GraphProps._e13b_ != null && fc.GraphProps._e13b_.components != null)
                {
                    foreach (FTCircuit._cfa_._cfb_ entry in fc.GraphProps._e13b_.components)
                    {
                        if (entry._f5a_ > 0 && components_by_ident.ContainsKey("O" + entry._f5a_))
                        {
                            FTComponent found = _f382c_(components_by_ident, "O" + entry._f5a_);
                            if (found != null) entry._f5a_ = found.ID;
                        }
                        else if (!_f3704_ && !_f3705_) entry._f5a_ = 0;
                    }
                }
            }

            // A component is attached to its controller only when the controller has _f37f_ or
            // _f380_ set. The link goes both ways: _f2a23_ on the controlled component and an
            // entry in the controller's _f2a21_ list.
            foreach (FTComponent fc in obj_comp_list)
            {
                if (controlled_by.ContainsKey(fc.ID))
                {
                    long controller_id = controlled_by[fc.ID];
                    FTComponent fc2 = _f382c_(components_by_ident, controller_id);
                    if (fc2 != null)
                        if (fc2._f37f_ || fc2._f380_)
                        {
                            fc._f2a23_ = fc2;
                            if (fc2._f2a21_ == null) fc2._f2a21_ = new List<FTComponent>();
                            fc2._f2a21_.Add(fc);
                        }
                }
            }

            // Fix superfluous connectors
            foreach (FTComponent item in obj_comp_list)
            {
                try
                {
                    // Some coils, contacts and sockets carry an extra hidden connector. When a
                    // hidden, unlinked connector comes before a linked one, the first is removed.
                    // At most one is removed per component.
                    if (item._f2ac6_ != null && !string.IsNullOrEmpty(item._f2ac6_._fe85_))
                    {
                        string kind = item._f2ac6_._fe85_;
                        if (kind.EndsWith("-contact") || kind.EndsWith("solenoid-coil") || kind.EndsWith("2d-socket") || kind.EndsWith("solenoid-valve-coil"))
                        {
                            FTConnector previous = null;
                            foreach (FTConnector connector in item)
                            {
                                if (connector._f1d51_ == FTObject.MediumType._e1d4_ && !connector.GraphProps.visible)
                                {
                                    // Only hidden connectors of medium _e1d4_ are tracked. For
                                    // example, with hidden connectors A, unlinked, and then B,
                                    // linked, A is removed. With A linked, nothing is removed, and
                                    // A still becomes previous for the next check.
                                    if (previous != null && previous._f2b00_ == null && connector._f2b00_ != null)
                                    {
                                        // The loop stops right after the removal, so enumeration
                                        // does not continue over the changed connector set.
                                        item._f2ada_(previous);
                                        break;
                                    }
                                    previous = connector;
                                }
                            }
                        }
                    }
                }
                catch { }
            }

            foreach (FTComponent item in obj_comp_list)
            {
                try
                {
                    if (item._f2a20_ > 0)
                    {
                        long parent_id = item._f2a20_;
                        // _f26bd_ is called on the found parent with the child, which attaches the
                        // child to that parent.
                        FTComponent parent = _f382c_(components_by_ident, parent_id);
                        if (parent != null)
                        {
                            // A parent that cannot be found clears the reference, so the child
                            // becomes top level.
                            parent._f26bd_(item);
                        }
                        else
                        {
                            item._f2a20_ = 0;
                        }
                    }
                }
                catch { }
            }

            foreach (FTComponent item in obj_comp_list)
            {
                try
                {
                    if (item.objectType == FTObject.ObjectType._e13c_)
                    {
                        // Each of the three pin references is resolved through _f37a3_ against
                        // components_by_ident.
                        FTComponent._c143_ pin_data = item._e13c_;
                        if (pin_data != null)
                        {
                            // Expects exactly three pin references. Fewer throws, and the catch
                            // leaves the pin IDs unchanged.
                            FTConnector pin_o = _f37a3_(pin_data._f2abb_[0], components_by_ident);
                            FTConnector pin_1 = _f37a3_(pin_data._f2abb_[1], components_by_ident);
                            FTConnector pin_t = _f37a3_(pin_data._f2abb_[2], components_by_ident);
                            // A pin that cannot be resolved is stored as 0, so the array always
                            // has three entries in o, 1, t order.
                            long pin_o_ID = (pin_o != null) ? pin_o.ID : 0;
                            long pin_1_ID = (pin_1 != null) ? pin_1.ID : 0;
                            long pin_t_ID = (pin_t != null) ? pin_t.ID : 0;
                            pin_data._f2aba_ = new long[] { pin_o_ID, pin_1_ID, pin_t_ID };
                        }
                    }
                }
                catch { }
            }

            // set Symbol-parameter value
            if (mapping_data != null && mapping_data._f2c0e_ != null)
            {
                // The mapping carries its own setting for the circuit, and a read-only mapping
                // marks the whole circuit read-only.
                circuit._f2003_ = mapping_data._f17d9_;
                if (mapping_data.ReadOnly) circuit._f201d_ = true;

                foreach (_c15a_._c15b_._c15c_ data2 in mapping_data._f2c0e_)
                {
                    foreach (_c15a_._c15b_._c15c_._c15d_ data1 in data2._f2c0c_)
                    {
                        // Each mapping entry is looked up first as a component and then as a line
                        // by the same ID.
                        FTComponent comp = _f382c_(components_by_ident, data1.ID);
                        FTLine lin = null;
                        if (comp != null)
                        {
                            // Mapping entries are remapped to the new component ID, or else to a
                            // line ID. If neither is found, the ID becomes 0.
                            data1.ID = comp.ID; // Replaced by new component ID
                        }
                        else
                        {
                            lin = _f382d_(lines_by_name, data1.ID);
                            if (lin != null)
                            {
                                data1.ID = lin.ID;
                            }
                            else
                            {
                                data1.ID = 0;
                            }
                        }
                        if (comp != null || lin != null)
                        {
                            try
                            {
                                if (comp != null)
                                {
                                    foreach (ComponentLibrary.ComponentClass.ParameterBase par in comp._f261a_.Parameter.Values)
                                    {
                                        // Every parameter whose name contains "_err" is cloned
                                        // into the entry, so the mapping keeps its own copies and
                                        // later edits to the component's parameters do not reach
                                        // them.
                                        if (par.name.Contains("_err"))
                                        {
                                            if (data1._f3907_ == null) data1._f3907_ = new Dictionary<string, ComponentLibrary.ComponentClass.ParameterBase>();
                                            // A duplicate "_err" parameter name makes Add throw.
                                            // The catch then stops copying for that entry.
                                            data1._f3907_.Add(par.name, par.Clone());
                                        }
                                    }
                                }
                                if (lin != null)
                                {
                                    foreach (ComponentLibrary.ComponentClass.ParameterBase par in lin._f261a_.Parameter.Values)
                                    {
                                        if (par.name.Contains("_err"))
                                        {
                                            if (data1._f3907_ == null) data1._f3907_ = new Dictionary<string, ComponentLibrary.ComponentClass.ParameterBase>();
                                            data1._f3907_.Add(par.name, par.Clone());
                                        }
                                    }
                                }
                            }
                            catch { }

                            // Stored values override the clones. Each value is applied to a fresh
                            // clone of the named parameter and stored under that name, replacing
                            // any "_err" copy with the same name.
                            if (data1._f2c0b_ != null && data1._f2c0b_.Count > 0)
                            {
                                foreach (_c15a_._c15b_._c15c_._c15d_._c15e_ data0 in data1._f2c0b_)
                                {
                                    try
                                    {
                                        // The component's parameter set is used when a component
                                        // was found, and otherwise the line's, which the enclosing
                                        // check guarantees to exist.
                                        ComponentLibrary.ComponentClass.ParameterBase par = (comp != null) ? comp._f261a_._f9b9_(data0.ident) : lin._f261a_._f9b9_(data0.ident);
                                        if (par != null)
                                        {
                                            ComponentLibrary.ComponentClass.ParameterBase par2 = par.Clone();
                                            // Real values are parsed with the loader's culture and
                                            // ints with the current culture. A parse failure skips
                                            // only that value.
                                            if (par2 is ComponentLibrary.ComponentClass.FTParameterReal) par2.SetValue(double.Parse(data0.value, _f3a_), data0.unit);
                                            if (par2 is ComponentLibrary.ComponentClass.FTParameterInt) par2.SetValue(int.Parse(data0.value), data0.unit);
                                            if (par2 is ComponentLibrary.ComponentClass._c19a_) par2.SetValue(bool.Parse(data0.value));
                                            if (par2 is ComponentLibrary.ComponentClass._c199_) par2.SetValue(data0.value);
                                            if (data1._f3907_ == null) data1._f3907_ = new Dictionary<string, ComponentLibrary.ComponentClass.ParameterBase>();
                                            data1._f3907_[par2.name] = par2;
                                        }
                                    }
                                    catch { }
                                }
                            }
                        }
                    }
                }
            }
            if (!string.IsNullOrEmpty(limit_symbol_data._f25d9_))
            {
                // Background-image values inside text elements are pointed at the extracted resource files.
                limit_symbol_data._f25d9_ = Regex.Replace(limit_symbol_data._f25d9_, "(?<pre>\\<text.*?background-image=\")(?<bin>.*?)\"", new MatchEvaluator(new bp { _f3900_ = resource_files }.adt));
            }

            // Cable entries of _e139_ components are remapped to new IDs. Unresolved ones become 0
            // unless a keep-ID mode is active.
            foreach (FTComponent fc in obj_comp_list)
            {
                if (fc.objectType == FTObject.ObjectType._e139_ && fc._e139_ != null && fc._e139_.cables != null)
                {
                    foreach (FTComponent._c140_._c141_ snc in fc._e139_.cables)
                    {
                        FTComponent ft1 = _f382c_(components_by_ident, snc._f7c_);
                        if (ft1 != null) snc._f7c_ = ft1.ID;
                        else if (!_f3704_ && !_f3705_) snc._f7c_ = 0;
                    }
                }
            }

            // Wire ends are stored on the line as "component.connector" strings and are turned
            // into connector IDs here. A line reachable from several connectors is resolved again
            // from each of them.
            foreach (FTComponent fc in obj_comp_list)
            {
                foreach (FTConnector connector in fc) if (connector.line != null && connector.line.Wire != null)
                    {
                        FTLine cable_line = connector.line;
                        string CON1 = cable_line.Wire._f2633_;
                        if (!string.IsNullOrEmpty(CON1))
                        {
                            string[] spl2 = CON1.Split(new char[] { '.' });
                            if (spl2.Length > 1)
                            {
                                FTComponent comp1 = _f382c_(components_by_ident, spl2[0]);
                                if (comp1 != null)
                                {
                                    string identstr = CON1.Substring(CON1.IndexOf('.') + 1);
                                    FTConnector con1 = comp1._f2ae4_(identstr);
                                    if (con1 != null) cable_line.Wire._f2630_ = con1.ID;
                                }
                                else if (!_f3704_ && !_f3705_) cable_line.Wire._f2630_ = 0;
                            }
                        }
                        string CON2 = cable_line.Wire._f2639_;
                        if (!string.IsNullOrEmpty(CON2))
                        {
                            string[] spl2 = CON2.Split(new char[] { '.' });
                            if (spl2.Length > 1)
                            {
                                FTComponent comp2 = _f382c_(components_by_ident, spl2[0]);
                                if (comp2 != null)
                                {
                                    string identstr2 = CON2.Substring(CON2.IndexOf('.') + 1);
                                    FTConnector con2 = comp2._f2ae4_(identstr2);
                                    if (con2 != null) cable_line.Wire._f2636_ = con2.ID;
                                }
                                else if (!_f3704_ && !_f3705_) cable_line.Wire._f2636_ = 0;
                            }
                        }
                    }
            }

            // Candidates are collected first and removed in a second loop, so obj_comp_list is
            // never changed while it is being enumerated.
            FTCircuit.ComponentList<FTComponent> components_to_be_deleted = new FTCircuit.ComponentList<FTComponent>();
            foreach (FTComponent fct in obj_comp_list)
            {
                // Hidden components that label nothing are dropped, except strips and _e139_
                // objects, which are hidden by design.
                if (!fct.GraphProps.visible && fct.OwnerObject == null && fct.objectType != FTObject.ObjectType.TerminalStrip && fct.objectType != FTObject.ObjectType._e139_)
                    components_to_be_deleted.Add(fct);
            }
            foreach (FTComponent fct in components_to_be_deleted)
            {
                // A removed component is also taken out of its group and out of its parent's child
                // list, so no reference to it is left behind.
                if (fct.GroupParent != null && fct.GroupParent.GroupChildren != null) fct.GroupParent.GroupChildren.Remove(fct);
                if (fct._f2a20_ > 0)
                {
                    FTComponent fp = circuit._f3e2_(fct._f2a20_);
                    if (fp != null && fp._f2a1f_ != null) fp._f2a1f_.Remove(fct);
                }
                obj_comp_list.Remove(fct);
            }

            // When _f2148_ reports a match for the remaining components, the circuit's _f215d_
            // flag is set.
            if (FTCircuit._f2148_(obj_comp_list)) circuit._f215d_ = true;

            foreach (FTComponent sd1 in obj_comp_list)
            {
                // _e133_ components for which _f2652_ with the FTConst value returns a positive
                // count are marked for hatching.
                if (sd1.objectType == FTObject.ObjectType._e133_ && sd1._f2652_(FTConst._f2f90_) > 0)
                {
                    sd1._f26ca_ = true; // with_hatching
                }
            }

            // Components whose model name starts with one of the two directional-valve prefixes
            // get a fixed symbol name and kind, and _f2b0d_ is called on each of their connectors.
            foreach (FTComponent sd2 in obj_comp_list)
                if (sd2._f261a_ != null && sd2._f261a_.MoName != null)
                    if (sd2._f261a_.MoName.StartsWith("Pneu.DirectionalValve.") ||
                        sd2._f261a_.MoName.StartsWith("Hyd.DirectionalValve."))
                    {
                        sd2.DKI.sym_name = "CONFDV";
                        if (sd2._f2ac6_ == null) sd2._f2ac6_ = new FTComponent._c134_();
                        sd2._f2ac6_._fe85_ = "directional-valve";
                        foreach (FTConnector conn in sd2) conn._f2b0d_();
                    }

            // for CONFCYL
            double piston_diameter, rod_diameter, area1, area2;
            foreach (FTComponent sd3 in obj_comp_list)
                if (sd3._f2a28_ || sd3._f2a2b_)
                {
                    // Components flagged _f2a28_ or _f2a2b_ get a fixed cylinder symbol name and
                    // kind. The piston areas are recomputed only when both diameters are present.
                    sd3.DKI.sym_name = "CONFCYL";
                    if (sd3._f2ac6_ == null) sd3._f2ac6_ = new FTComponent._c134_();
                    sd3._f2ac6_._fe85_ = "cylinder";
                    try
                    {
                        if (sd3._f261a_._f2a08_("d_piston", out piston_diameter) &&
                            sd3._f261a_._f2a08_("d_rod", out rod_diameter))
                        {
                            // Areas are worked out as pi·d²/4. For d_piston 20 and d_rod 10 this
                            // gives A_piston ≈314.16 and A_ring ≈235.62.
                            area1 = piston_diameter * piston_diameter / 4 * 3.141592653589793;
                            area2 = rod_diameter * rod_diameter / 4 * 3.141592653589793;
                            sd3._f261a_.SetParameter("A_piston", area1);
                            // A_ring is the piston area minus the rod area, so it is never larger
                            // than A_piston for non-negative diameters.
                            sd3._f261a_.SetParameter("A_ring", area1 - area2);
                        }
                    }
                    catch { }
                }

            // For files from one specific application, each connector's _f2b08_ is set to its
            // name.
            if (_f2532_ == "SwitchConfigurator")
            {
                foreach (FTComponent switch_comp in obj_comp_list)
                {
                    foreach (FTConnector switch_con in switch_comp) switch_con._f2b08_ = switch_con.name;
                }
            }

            circuit.file_name = filename;
            if (filename != null && File.Exists(filename))
            {
                DateTime last = File.GetLastWriteTimeUtc(filename);
                // The write time is stored so that changes made outside the program can be
                // detected later.
                circuit._f20fd_ = last.ToFileTime();
            }
            circuit._f1dc5_ = scale;
            circuit._f211a_ = length_unit;
            circuit._f211b_ = inherit_scale;

            // component library
            circuit._f110c_ = library_name_a;
            circuit._f110d_ = library_name_b;
            circuit._f110e_ = library_path;

            circuit._f210d_ = circuit_kind;
            circuit._f200b_ = option_1;
            circuit._f200d_ = option_2;
            circuit._f200f_ = option_3;
            circuit._f2011_ = connector_visibility;
            circuit._f2014_ = second_visibility;
            circuit.PageFormat = source_size;
            circuit._f2015_ = draw_limit_temp;
            circuit._f210e_ = limit_symbol_data;
            circuit._f2025_ = df;
            circuit._f667_ = info_1;
            circuit._f669_ = info_2;
            circuit._f668_ = info_3;
            circuit._f1108_ = print_text;
            circuit._f1109_ = print_flag;
            circuit.PageDivision = page_division;
            // When page division is still at its defaults, it is worked out from the source page
            // size.
            if (FTCompare._f2fbe_(page_division, new PageDivisionData()))
            {
                circuit.PageDivision._f25cd_(source_size._ff61_, source_size._ff62_, source_size._f2600_);
            }
            if (!string.IsNullOrEmpty(evaluation_xml)) circuit._f2016_ = evaluation_xml;
            if (circuit_attributes.Count > 0) circuit._f2ad1_ = circuit_attributes;
            // Description and title are never null here, because both start as empty strings. The
            // two extra texts are set only when they are not empty.
            if (description != null) circuit.description = description;
            if (title != null) circuit._f2106_ = title;
            if (!string.IsNullOrEmpty(extra_text_1)) circuit._f2007_ = extra_text_1;
            if (!string.IsNullOrEmpty(extra_text_2)) circuit._f2008_ = extra_text_2;
            circuit._f2006_ = extra_id;
            // The 256-slot layer array is handed over as is, and slots no layer element filled
            // stay null unless the read-only pass below fills them.
            circuit.Layers = layers;
            circuit.ActiveLayer = current_layer;
            circuit.KeepOwnLayer = layer_option;
            circuit._f124e_ = clean_up;
            if (conditions.Count > 0) circuit._f207e_ = conditions;
            if (temp_parts_list_config != null) circuit.PartsListSettings = temp_parts_list_config;

            // The two component passes run in this order. Symbol Editor files skip the second one.
            circuit.Components = FTCircuit._f246f_(circuit.Components, worker);
            if (_f2532_ != "Symbol Editor")
            {
                circuit.Components = FTCircuit._f246a_(circuit.Components, worker);

            }
            // _f2420_ is called with null as its second argument over the final component list.
            FTCircuit._f2420_(circuit.Components, null);
            FTCircuit.ComponentList<FTComponent> not_ref_list = new FTCircuit.ComponentList<FTComponent>();

            foreach (FTComponent comp in circuit.Components)
            {
                // A component of type _e134_ that matches IsZero on its extent, and whose
                // children all have no drawing primitives, is removed along with those children.
                if (comp.objectType == FTObject.ObjectType._e134_ && FTCompare.IsZero(comp.GraphProps.extent))
                {
                    bool all_empty_socket = true;
                    // Only the children in _f2a3e_ are checked. A child without graphics layers
                    // counts as empty.
                    foreach (FTComponent comp2 in comp._f2a3e_)
                    {
                        if (comp2.GraphProps.Layers != null && comp2.GraphProps.Layers.Length > 0)
                        {
                            foreach (FTComponent.ComponentGraphics.GraphicsLayer layer in comp2.GraphProps.Layers)
                            {
                                if (layer.get_prim_count > 0) { all_empty_socket = false; break; }
                            }
                        }
                    }

                    if (all_empty_socket)
                    {
                        not_ref_list.Add(comp);
                        not_ref_list.AddRange(comp._f2a3e_);
                    }
                }
            }

            // Removal mirrors the hidden-component cleanup: group membership, the parent's child
            // list, then the circuit list.
            foreach (FTComponent nocomp in not_ref_list)
            {
                if (nocomp.GroupParent != null && nocomp.GroupParent.GroupChildren != null) nocomp.GroupParent.GroupChildren.Remove(nocomp);
                if (nocomp._f2a20_ > 0)
                {
                    FTComponent fp = circuit._f3e2_(nocomp._f2a20_);
                    if (fp != null && fp._f2a1f_ != null) fp._f2a1f_.Remove(nocomp);
                }
                circuit.Components.Remove(nocomp);
            }
            try
            {
                // In reader mode, when the description carries one of these prefixes, a single
                // unnamed top-level component takes the description, minus the "~", as its symbol
                // name. When there are two or more candidates, nothing changes.
                if (filename == null && circuit.description != null)
                    if (circuit.description.StartsWith("~0099") || circuit.description.StartsWith("~EN_") || circuit.description.StartsWith("~2"))
                    {
                        FTComponent comp1 = null;
                        foreach (FTComponent comp in circuit.Components)
                            if (comp.GroupParent == null && (comp.objectType == FTObject.ObjectType.Component || comp.objectType == FTObject.ObjectType._e138_) && comp.OwnerObject == null)
                            {
                                if (comp1 != null) { comp1 = null; break; }
                                comp1 = comp;
                            }
                        if (comp1 != null && string.IsNullOrEmpty(comp1.DKI.sym_name))
                        {
                            // Substring(1) drops only the leading "~". For example "~EN_12"
                            // becomes "EN_12", and the component type is forced to Component.
                            comp1.DKI.sym_name = circuit.description.Substring(1);
                            comp1.objectType = FTObject.ObjectType.Component;
                        }
                    }
            }
            catch { }

            try
            {
                // Normal text boxes with _f2763_ set, outside cross-reference groups, are
                // processed here.
                foreach (FTComponent fuc in circuit.Components)
                    if (fuc.GraphProps.text_box != null &&
                        fuc.GraphProps.text_box.text_type == FTComponent.ComponentGraphics.FTTextBox.TextType.Normal
                        && !fuc.GetTopGroupParent().is_cross_reference_object && fuc.GraphProps.text_box._f2763_)
                    {
                        try
                        {
                            // A first line containing the fixed marker text clears _f2763_. Every
                            // other text box of this kind has _f2740_ called instead.
                            if (fuc.GraphProps.text_box.Lines != null && fuc.GraphProps.text_box.Lines.Length > 0 &&
                                fuc.GraphProps.text_box.Lines[0].Contains("Contoso Foundation"))
                                fuc.GraphProps.text_box._f2763_ = false;
                            else
                                fuc.GraphProps._f2740_();
                        }
                        catch { }
                    }
            }
            catch { }
            try
            {
                foreach (FTComponent fuc in circuit.Components)
                {
                    // A LineEnd takes the controller of the first component connected to any of
                    // its connectors that has one.
                    if (fuc.objectType == FTObject.ObjectType.LineEnd)
                    {
                        try
                        {
                            foreach (FTConnector connector in fuc) if (connector.connection != null && connector.connection.component != null && connector.connection.component._f2a23_ != null)
                                {
                                    fuc._f2a23_ = connector.connection.component._f2a23_;
                                    break;
                                }
                        }
                        catch { }
                    }
                }
            }
            catch { }

            {
                FTCircuit._f2010_ visibility_mode = circuit._f2011_;
                foreach (FTComponent comp in circuit.Components)
                {
                    if (comp.OwnerObject != null && comp.OwnerObject is FTConnector)
                    {
                        // _f2719_ keeps each connector label's own visibility before it is
                        // overwritten, so Individual mode and later changes of mode can restore
                        // it.
                        comp.GraphProps._f2719_ = comp.GraphProps.visible;
                        // Connector labels are shown according to the circuit setting. Individual
                        // mode restores each label's own stored visibility.
                        comp.GraphProps.visible = (visibility_mode == FTCircuit._f2010_.All) || (visibility_mode == FTCircuit._f2010_.Individual && comp.GraphProps._f2719_);
                    }
                }
            }

            // Components with _f2a33_ and a controller lose that flag, their attributes and their
            // DKI _f2a96_ when any child's model is one of the two fixed digital models.
            foreach (FTComponent comp in circuit.Components)
                if (comp._f2a33_ && comp._f2a23_ != null)
                {
                    try
                    {
                        foreach (FTComponent comp2 in comp._f2a3e_)
                            if (comp2._f261a_ != null)
                                if (comp2._f261a_.MoName == "Digital.Logo.Switch" || comp2._f261a_.MoName == "Digital.Logo.OutputQ")
                                {
                                    comp._f2a33_ = false;
                                    comp._f2ad1_ = null;
                                    comp.DKI._f2a96_ = null;
                                    break;
                                }
                    }
                    catch { }
                }

            foreach (FTComponent comp in circuit.Components) // Lines overlapping on label
                if (comp._f2775_ && comp.OwnerObject != null && comp.OwnerObject is FTComponent && ((FTComponent)comp.OwnerObject)._f2a34_)
                {
                    try
                    {
                        ((FTComponent)comp.OwnerObject)._f262c_ = null;
                        comp.GraphProps.text_box._f2775_ = false;
                        comp.GraphProps.text_box._f276a_ = null;
                        comp.OwnerObject = null;
                    }
                    catch { }
                }

            bool redraw = false;
            // The _f23ea_ pass over the components runs unless _f3709_ is set.
            if (!_f3709_)
                FTCircuit._f23ea_(circuit.Components, circuit, ref redraw, null);

            // The changed flag is set after all load-time edits, before the read-only marking and
            // the version-based passes.
            circuit.SetChangedFlag();

            // Files without the sign-flipped trailer become read-only, and so does every layer in
            // them, including layer slots that were empty.
            if (file_length >= 0)
            {
                circuit._f201d_ = true;
                for (int layer_index = 0; layer_index < circuit.Layers.Length; layer_index++)
                {
                    FTCircuit.DrawingLayer layer_data = circuit.Layers[layer_index];
                    // Empty slots get a new DrawingLayer so that every one of the 256 layers
                    // carries the non-editable flag.
                    if (layer_data == null) layer_data = circuit.Layers[layer_index] = new FTCircuit.DrawingLayer();
                    layer_data.editable = false;
                }
            }

            if (password != null && filename != null)
            {
                // password is an instance field written only by the callback at the start, and
                // this method never clears it.
                circuit.password = this.password;
            }


            if (_f3293_)
            {
                _c1a6_ converter = new _c1a6_();
                // The converter receives the components, the connector links recorded for older
                // templates, the circuit and the instance tables _f37ad_ and _f37ae_.
                converter._f2f21_(obj_comp_list, connector_links, circuit, _f37ad_, _f37ae_, _f808_);
            }
            // For symbol-editor files older than the fixed version, every graphics layer's
            // reference point is multiplied by the circuit scale.
            if (_f2532_ == "Symbol Editor" && FTCompare._f2fb0_(_f13b6_, "1.6.21.0") < 0)
            {
                foreach (FTComponent comp in circuit.Components)
                {
                    if (comp.GraphProps.Layers == null) continue;
                    foreach (FTComponent.ComponentGraphics.GraphicsLayer layer in comp.GraphProps.Layers)
                    {
                        // With scale 2, a reference point of 5, 3 becomes 10, 6.
                        layer.reference_x *= circuit._f1dc5_;
                        layer.reference_y *= circuit._f1dc5_;
                    }
                }
            }
            try
            {
                if (_f2532_ == "FluidSIM" && FTCompare._f2fb0_(_f13b6_, "5.1.0.3") < 0)
                {
                    // This check comes after the circuit has been fully built, so a refused file
                    // still ran all of the passes above before null is returned.
                    int count = circuit._f2156_(_f808_);
                    // Older FluidSIM files are refused when _f2156_ reports more than 6.
                    if (count > 6) { return null; }
                }
            }
            catch { }

            foreach (FTComponent comp in obj_comp_list)
            {
                try
                {
                    foreach (FTConnector connector in comp)
                        if (connector._f2b05_)
                        {
                            connector._f2b05_ = false;
                            // Connectors flagged during the load are resized once to the final
                            // scale, and the flag is then cleared.
                            connector._f2afd_(circuit._f1dc5_, false);
                        }
                }
                catch { }
            }
            // The circuit returned has its components resolved, IDs remapped and flags applied.
            // Any null return above happens before this point.
            return circuit;
        }
    }
}
