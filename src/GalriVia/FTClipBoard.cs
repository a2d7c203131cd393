/*
 * Writes and reads the program's XML documents through this partial class's shared output writer
 * and input reader fields. The documents are graphics layers, designation formats, project tree
 * chapters, clipboard content, an HTML specification form, and line and export configuration
 * lists. Top-level writers (project save, clipboard copy, HTML export, line configuration save)
 * assign a new XmlWriter to output. Helper writers such as _f388b_, _f3890_ and
 * WriteTreeNodeChapter append to whatever writer is current, so they must run only after a
 * top-level writer has opened one and before it closes. Saving a project can layer a gzip stream,
 * and with a password an extra header plus an encrypting stream, beneath the XML writer, then
 * recurses through tree nodes writing circuits inline or as references. The two readers walk
 * nested Read loops from a root element to a typed section to its items, and always close and
 * clear input afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using System.Resources;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;

namespace GalriVia {
    public partial class FTFileIO {

        #region Write

        /// <summary>
        /// Writes one graphics layer as an element and appends to the current output. Most
        /// attributes are written only when they differ from a default (unset flag, default
        /// hatching, zero offset, visible, scale 1), so any reader must assume the same defaults
        /// when an attribute is missing. With only_symbol_graphics set, the layer's connectors are
        /// renamed before anything else is written. For every connector, sel_conn_ref receives its
        /// ID mapped to a 1-based position within this layer.
        /// </summary>
        private void _f388b_(bool only_symbol_graphics, bool save_selection_flag, Dictionary<string, int> bin_ref, Dictionary<long, int> sel_conn_ref,  FTComponent.ComponentGraphics.GraphicsLayer layer) {
            TryWriteStartElement(_f3573_);
            WriteStringAttribute(TagIdent, layer.name);
            if (!String.IsNullOrEmpty(layer.description)) {
                WriteStringAttribute(_f35f9_, layer.description);
            }
            // This flag is written only when true; a missing attribute means false.
            if (layer._f2875_) {
                WriteBoolAttribute(_f364a_, true);
            }
            // A true flag marks that hatching is present. Each hatching field is then compared
            // with a freshly constructed hatching object and written only when it differs, so a
            // hatching left entirely at its defaults produces just the flag.
            if (layer.Hatching != null) {
                WriteBoolAttribute(_f36c4_, true);
                FTComponent.ComponentGraphics.GraphicsLayer._c12e_ refH = new FTComponent.ComponentGraphics.GraphicsLayer._c12e_();
                if (!FTCompare.AlmostEqual(refH.angle, layer.Hatching.angle)) {
                    WriteDoubleAttribute(_f36c5_, layer.Hatching.angle);
                }
                if (!FTCompare.ColorEqual(refH.col, layer.Hatching.col)) {
                    WriteColorAttribute(_f36c6_, layer.Hatching.col);
                }
                if (!FTCompare.AlmostEqual(refH.spacing, layer.Hatching.spacing)) {
                    WriteDoubleAttribute(_f36c7_, layer.Hatching.spacing);
                }
                if (refH.style != layer.Hatching.style) {
                    _f3730_(_f36c8_, layer.Hatching.style);
                }
                if (!FTCompare.AlmostEqual(refH.thickness, layer.Hatching.thickness)) {
                    WriteDoubleAttribute(_f36c9_, layer.Hatching.thickness);
                }
            }
            // Each animation channel is written as a pair, a variable name plus a multiplier. A
            // pair is written only when the name is non-empty and the multiplier is nonzero, so a
            // channel with a name but a zero multiplier is dropped entirely.
            if (layer.Animations != null) {
                if (!String.IsNullOrEmpty(layer.Animations.ScaleX._f279a_) && !FTCompare.IsZero(layer.Animations.ScaleX.Multiplier)) {
                    WriteStringAttribute("pic-var-sx", layer.Animations.ScaleX._f279a_);
                    WriteDoubleAttribute("multiplier-sx", layer.Animations.ScaleX.Multiplier);
                }
                if (!String.IsNullOrEmpty(layer.Animations.ScaleY._f279a_) && !FTCompare.IsZero(layer.Animations.ScaleY.Multiplier)) {
                    WriteStringAttribute("pic-var-sy", layer.Animations.ScaleY._f279a_);
                    WriteDoubleAttribute("multiplier-sy", layer.Animations.ScaleY.Multiplier);
                }
                if (!String.IsNullOrEmpty(layer.Animations.Rotation._f279a_) && !FTCompare.IsZero(layer.Animations.Rotation.Multiplier)) {
                    WriteStringAttribute("pic-var-rot", layer.Animations.Rotation._f279a_);
                    WriteDoubleAttribute("multiplier-rot", layer.Animations.Rotation.Multiplier);
                }
                if (!String.IsNullOrEmpty(layer.Animations._f279b_._f279a_) && !FTCompare.IsZero(layer.Animations._f279b_.Multiplier)) {
                    WriteStringAttribute("pic-var-ox", layer.Animations._f279b_._f279a_);
                    WriteDoubleAttribute("multiplier-ox", layer.Animations._f279b_.Multiplier);
                }
                if (!String.IsNullOrEmpty(layer.Animations._f279c_._f279a_) && !FTCompare.IsZero(layer.Animations._f279c_.Multiplier)) {
                    WriteStringAttribute("pic-var-oy", layer.Animations._f279c_._f279a_);
                    WriteDoubleAttribute("multiplier-oy", layer.Animations._f279c_.Multiplier);
                }
            }
            if (!FTCompare.IsZero(layer.reference_x)) {
                WriteDoubleAttribute(_f356d_, layer.reference_x);
            }
            if (!FTCompare.IsZero(layer.reference_y)) {
                WriteDoubleAttribute(_f356e_, layer.reference_y);
            }
            // Visibility is written only when it is false; a missing attribute means visible.
            if (!layer.visible) {
                WriteBoolAttribute(_f3616_, layer.visible);
            }
            // The clipping rectangle is written only when both width and height are positive; a
            // zero or negative size means no clipping and nothing is stored.
            if (layer._f36b_.Width > 0 && layer._f36b_.Height > 0) {
                WriteDoubleAttribute("clipping-x", layer._f36b_.X);
                WriteDoubleAttribute("clipping-y", layer._f36b_.Y);
                WriteDoubleAttribute("clipping-w", layer._f36b_.Width);
                WriteDoubleAttribute("clipping-h", layer._f36b_.Height);
            }
            // In normal mode the two scale values are written when they differ from 1. In
            // symbol-only mode they are skipped, and every connector's name is overwritten with
            // its 1-based position; for example, three connectors become "1", "2" and "3". This
            // changes the live connector objects, not just the output.
            if (!only_symbol_graphics) {
                if (!FTCompare.AlmostEqual(layer._f0_, 1f)) {
                    WriteDoubleAttribute(_f356f_, layer._f0_);
                }
                if (!FTCompare.AlmostEqual(layer._f1_, 1f)) {
                    WriteDoubleAttribute(_f3570_, layer._f1_);
                }
            } else if (layer.Connectors != null) {
                int n = 1;
                foreach (FTConnector connector in layer.Connectors) {
                    connector.name = n.ToString();
                    n++;
                }
            }

            #region Segments
            // In symbol-only mode, sel maps each connector ID to its new numeric name so that
            // primitives can refer to connectors by those names. In normal mode sel stays null.
            // Hashtable.Add throws if two connectors share an ID.
            if (layer.Primitives != null && layer.Primitives.Length > 0) {
                Hashtable sel = null;
                if (only_symbol_graphics && layer.Connectors != null) {
                    sel = new Hashtable(layer.Connectors.Length);
                    foreach (FTConnector connector in layer.Connectors) {
                        sel.Add(connector.ID, connector.name);
                    }
                }
                foreach (FTComponent.ComponentGraphics.GraphicsLayer.Primitive segment in layer.Primitives) {
                    _f386b_(segment, bin_ref, sel);
                }
            }
            #endregion
            #region Connectors
            // Indices start at 1 and follow array order, matching the names assigned above in
            // symbol-only mode. The dictionary indexer overwrites an existing key, so when callers
            // share sel_conn_ref across layers, the last layer holding a given ID decides its
            // index.
            if (layer.Connectors != null) {
                int i = 1;
                foreach (FTConnector connector in layer.Connectors) {
                    sel_conn_ref[connector.ID] = i;
                    _f3867_(connector, i, save_selection_flag);
                    i++;
                }

            }
            #endregion
            output.WriteEndElement();
        }

        /// <summary>
        /// Writes the element only when the format is not equal to a default-constructed one by
        /// Equals; a default format leaves no trace. Inside the element, the inherit flag and
        /// _f11ab_ are always written. The strings are written only when non-empty, and the other
        /// three flags only when they differ from the defaults in def.
        /// </summary>
        private void _f3890_(DesignationFormat format) {
            if (!format.Equals(new DesignationFormat())) {
                TryWriteStartElement(_f351b_);
                WriteBoolAttribute(_f360d_, format.inherit);
                if (!String.IsNullOrEmpty(format.fluidic)) WriteStringAttribute(_f3512_, format.fluidic);
                if (!String.IsNullOrEmpty(format.electric)) WriteStringAttribute(_f3513_, format.electric);
                if (!String.IsNullOrEmpty(format._f2616_)) WriteStringAttribute(_f351a_, format._f2616_);
                DesignationFormat def = new DesignationFormat();
                WriteBoolAttribute(_f360e_, format._f11ab_);
                if (format._f11ac_ != def._f11ac_) WriteBoolAttribute(_f360f_, format._f11ac_);
                if (format._f124f_ != def._f124f_) WriteBoolAttribute(_f3610_, format._f124f_);
                if (format._f1250_ != def._f1250_) WriteBoolAttribute(_f3611_, format._f1250_);
                output.WriteEndElement();
            }
        }

        /// <summary>
        /// Forwards to the seven-parameter overload, passing false and null for the two extra
        /// arguments.
        /// </summary>
        public bool _f387d_(string filename, FTCircuit circuit, string pagerealpath, bool only_symbol_graphics, bool compress_file) {
            return _f387d_(filename, circuit, pagerealpath, only_symbol_graphics, compress_file, false, null);
        }

        /// <summary>
        /// Recursively writes one tree node as a section: counts, name, scale, optional
        /// sub-elements, attributes, then circuits and child nodes. The count parameter is passed
        /// by ref so that progress accumulates across the whole tree. The method returns false if
        /// any circuit or child fails. An exception returns false immediately, leaving the elements
        /// opened here unclosed in output.
        /// </summary>
        bool WriteTreeNodeChapter(FTTreeNode tree, string pagerealpath, bool write_circuits, bool compress_file,
            _c1ca_.SetProgressBarValueDelegate set_progress_val, int n_max, ref int count) {
            bool result = true;
            try {
                // Sets the class-wide compression flag so that the helpers called below see the
                // same setting.
                _f3700_ = compress_file;
                TryWriteStartElement(TagSection);
                WriteStringAttribute(TagType, _f35fa_);
                if(tree.Circuits != null) output.WriteAttributeString(_f35fe_, tree.Circuits.Count.ToString());
                if(tree.AllCircuits != null) output.WriteAttributeString(_f35ff_, tree.AllCircuits.Count.ToString());
                output.WriteAttributeString(TagName, tree.text);
                TryWriteStartElement(_f3693_);
                // The stored scale is 1.5 times _f1dc5_, converted by FTConvert with the unit
                // _f211a_, which is also written just below.
                WriteDoubleAttribute(_f3695_, FTConvert._f2fe8_(1.5 * tree._f1dc5_, tree._f211a_));
                _f3736_(_f366c_, tree._f211a_);
                if (tree._f211b_) WriteBoolAttribute(_f360d_, true);
                output.WriteEndElement();
                // Adds a human-readable XML comment about units. With _f1dc5_ = 1 the first figure
                // is 0.25 / 1.5 ≈ 0.1667; the last figure is 0.25 mm in inches, since 0.25 / 25.4
                // ≈ 0.0098425.
                output.WriteComment(String.Format(_f3a_, "Unit conversion: 1 = {0} M = {1} mm = {2} in", 0.25 / (1.5 * tree._f1dc5_), 0.25, 0.0098425197));

                // The element appears only when there is a file name or the flag is set. The file
                // name goes through _f385a_ together with pagerealpath, as every stored path in
                // this method does.
                if (tree._f210e_ != null) if (!String.IsNullOrEmpty(tree._f210e_.file_name) || tree._f210e_._f25da_) {
                    TryWriteStartElement(_f3600_);
                    if (!String.IsNullOrEmpty(tree._f210e_.file_name)) WriteStringAttribute(_f3584_, _f385a_(tree._f210e_.file_name, pagerealpath));
                    if (tree._f210e_._f25da_) WriteBoolAttribute(_f360d_, true);
                    output.WriteEndElement();
                }
                _f3890_(tree._f2025_);
                // The checks test for null only, so an empty string still causes the element and
                // its attribute to be written.
                if (tree._f667_ != null || tree._f669_ != null || tree._f668_ != null) {
                    TryWriteStartElement(_f35ea_);
                    if (tree._f667_ != null) WriteStringAttribute(_f35eb_, tree._f667_);
                    if (tree._f669_ != null) WriteStringAttribute(_f35ec_, tree._f669_);
                    if (tree._f668_ != null) WriteStringAttribute(_f35ee_, tree._f668_);
                    output.WriteEndElement();
                }
                if (tree._f1108_ != null) {
                    TryWriteStartElement(_f351c_);
                    WriteStringAttribute(_f351d_, tree._f1108_);
                    if (tree._f1109_) WriteBoolAttribute(_f35e9_, tree._f1109_);
                    output.WriteEndElement();
                }
                if (!String.IsNullOrEmpty(tree._f110c_)) {
                    TryWriteStartElement(_f3677_);
                    WriteStringAttribute(TagIdent, tree._f110c_);
                    output.WriteEndElement();
                }
                if (!String.IsNullOrEmpty(tree._f110d_)) {
                    TryWriteStartElement(_f3678_);
                    WriteStringAttribute(TagIdent, tree._f110d_);
                    output.WriteEndElement();
                }
                if (!String.IsNullOrEmpty(tree._f110e_)) {
                    TryWriteStartElement(_f3679_);
                    WriteStringAttribute(_f3584_, _f385a_(tree._f110e_, pagerealpath));
                    output.WriteEndElement();
                }
                // The wrapper element is written whenever the collection exists, even if every
                // entry is inherited and nothing goes inside it; inherited attributes are never
                // stored.
                if (tree._f2ad1_ != null) {
                    TryWriteStartElement(_f35e2_);
                    foreach (FTComponent.ComponentAttribute attribute in tree._f2ad1_) if (!attribute.inherited) _f386e_(attribute, false);
                    output.WriteEndElement();
                }
                // Progress is reported on every tenth circuit, when the value before incrementing
                // is 0, 10, 20 and so on. Example: n_max = 50 and count moves from 10 to 11, so
                // the callback gets 11 * 100 / 50 = 22. When n_max is below 1 the callback gets 0,
                // which avoids a division by zero.
                if (tree.Circuits != null) {
                    foreach (FTCircuit circuit in tree.Circuits) {
                        if (set_progress_val != null) {
                            if (count++ % 10 == 0) {
                                int n = n_max < 1 ? 0 : count * 100 / n_max;
                                set_progress_val(n);
                            }
                        }
                        // When write_circuits is true, each circuit's full content is embedded
                        // inside its own element. Otherwise only a reference element carrying the
                        // circuit's path is written.
                        if (write_circuits) {
                            TryWriteStartElement(_f35fb_);
                            if (circuit.file_name != null && circuit.file_name.Length > 0) {
                                // When _f370b_ is set, only the bare file name is stored, with
                                // every underscore followed by a digit removed. For example,
                                // "pump_2.xml" becomes "pump.xml" and "a_12b" becomes "a2b".
                                // Otherwise the path is made relative through _f385a_.
                                if (_f370b_) {
                                    string pagenameonly = Path.GetFileName(circuit.file_name);
                                    if (pagenameonly.Contains("_")) {
                                        pagenameonly = Regex.Replace(pagenameonly, @"_\d", "");
                                    }
                                    output.WriteAttributeString(TagName, pagenameonly);
                                } else {
                                    output.WriteAttributeString(TagName, _f385a_(circuit.file_name, pagerealpath));
                                }
                            }
                            // The nested call has a null file name, so it writes into the current
                            // output rather than opening a file. A failure marks the whole result
                            // as false but does not stop the loop.
                            if (!_f387d_(null, circuit, pagerealpath, false, compress_file)) result = false;
                            output.WriteEndElement();
                        } else {
                            // In reference mode a circuit with a null file name is skipped, while
                            // an empty name is still written. In embed mode the name attribute is
                            // omitted when the file name is null or empty.
                            if (circuit.file_name != null) {
                                TryWriteStartElement(_f35fd_);
                                output.WriteAttributeString(_f3584_, _f385a_(circuit.file_name, pagerealpath));
                                output.WriteEndElement();
                            }
                        }
                    }
                }
                // Children use the same ref counter and shared settings, so progress and failure
                // accumulate over the entire subtree.
                if (tree.Children != null) {
                    foreach (FTTreeNode child in tree.Children) {
                        if (!WriteTreeNodeChapter(child, pagerealpath, write_circuits, compress_file, set_progress_val, n_max, ref count)) result = false;
                    }
                }
                output.WriteEndElement();
            } catch {
                return false;
            }
            return result;
        }

        /// <summary>
        /// Saves the whole project as one XML file. The method returns false for a null project, a
        /// null file name, an existing read-only file, or any exception. A non-empty project
        /// password forces compression and adds the encryption layer.
        /// </summary>
        public bool _f3893_(string filename, FTProject prj, bool compress_file, _c1ca_.SetProgressBarValueDelegate set_progress_val) {
            if (prj == null) return false;
            bool result = true;
            try {
                bool write_circuits = prj.project_is_directory;
                bool password_compression = false;
                // A password only has an effect when a file name is given, and it turns
                // compression on regardless of the compress_file argument.
                if (filename != null && prj.ProjectTree.password != null && prj.ProjectTree.password.Length > 0) password_compression = compress_file = true;
                _f3700_ = compress_file;
                XmlWriterSettings tmp_settings = new XmlWriterSettings();
                tmp_settings.Indent = true;
                try {
                    FileStream fileStream = null;
                    _c1ed_ crypto = null;
                    GZipStream gzipStream = null;
                    if (filename != null) {
                        // An existing read-only file aborts the save. Otherwise the file's
                        // attributes are reset to Normal, and a failure of that step is ignored.
                        if (File.Exists(filename)) {
                            if ((File.GetAttributes(filename) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly) return false;
                            try {
                                File.SetAttributes(filename, FileAttributes.Normal);
                            } catch { }
                        }
                        // Stream chain from the bottom up: a FileStream, then, with a password, a
                        // header block written in plain form followed by the encrypting stream,
                        // then the GZipStream. The GZipStream is created with leaveOpen set, so
                        // closing it does not close the stream beneath; each layer is closed
                        // explicitly below.
                        if (compress_file) {
                            fileStream = new FileStream(filename, FileMode.Create);
                            if (password_compression) {
                                fileStream.Write(SharedResources._f2531_, 0, SharedResources._f2531_.Length);
                                crypto = _f1fff_(fileStream, prj.ProjectTree.password);
                                gzipStream = new GZipStream(crypto._f1b22_, CompressionMode.Compress, true);
                            } else gzipStream = new GZipStream(fileStream, CompressionMode.Compress, true);
                        }
                        // The uncompressed path lets XmlWriter create the file by name, so
                        // fileStream stays null in that case.
                        if (compress_file) output = XmlWriter.Create(gzipStream, tmp_settings);
                        else output = XmlWriter.Create(filename, tmp_settings);
                        output.WriteStartDocument();

                        // The version suffix starts at 2. The three project flags select 5, 4 or
                        // 3, in that order of priority. The result is then raised to the project's
                        // own reported value if that is higher. Example: only _f214a_ is set (3)
                        // and _f2156_ returns 4, so the root tag ends in "4".
                        int filewriteID = 2;
                        if (prj._f2150_) filewriteID = 5; else if (prj._f214b_) filewriteID = 4; else if (prj._f214a_) filewriteID = 3;
                        int prj_mw_rel = prj._f2156_(_f808_);
                        if (prj_mw_rel > filewriteID) filewriteID = prj_mw_rel;

                        TryWriteStartElement(_f357a_ + filewriteID.ToString());
                        if (_f2532_ != null) WriteStringAttribute(_f357d_, _f2532_);
                        if (_f13b6_ != null) WriteStringAttribute(_f357e_, _f13b6_);
                        _f374e_(filename);
                        if (prj.ProjectTree != null) {
                            int n_max = prj.ProjectTree.AllCircuits == null ? 0 : prj.ProjectTree.AllCircuits.Count;
                            int count = 0;
                            // Relative paths in the chapter are computed against the directory
                            // that contains the target file.
                            if (!WriteTreeNodeChapter(prj.ProjectTree, Path.GetDirectoryName(filename), write_circuits, compress_file, set_progress_val, n_max, ref count)) result = false;
                        }
                        // The XML writer is closed before the streams beneath it. The streams then
                        // close innermost first (gzip, then the encrypting stream, then the file),
                        // so each layer flushes into the one below before that one closes.
                        output.WriteEndElement();
                        output.WriteEndDocument();
                        output.Flush();
                        output.Close();
                        if (compress_file) {
                            if (gzipStream != null) {
                                gzipStream.Close();
                                gzipStream.Dispose();
                            }
                            if (crypto != null) {
                                crypto.Close();
                                crypto.Dispose();
                            }
                            fileStream.Close();
                        }
                        // The file is complete at this point. The result can still be false when
                        // some circuit or chapter inside it failed to write.
                        return result;
                    }
                } catch { 
                }
            } catch {
            }
            // Reached when the file name is null or when any exception was caught above.
            return false;
        }
        /// <summary>
        /// Copy the specified list of objects into a XML format string representation  using clipboard compatible format specification.
        /// </summary>
        /// <param name="selection">List of objects, that shall be the content.</param>
        /// <returns>The XML string representation of copied selection.</returns>
        public string _f3897_(ArrayList selection, bool write_plain_mode) {
            // Builds the clipboard XML in memory: an unversioned root element, a section typed as
            // clipboard content carrying an int value from SharedResources, and then the selected
            // objects.
            XmlWriterSettings tmp_settings = new XmlWriterSettings();
            tmp_settings.Indent = true;
            try {
                StringBuilder builder = new StringBuilder();

                output = XmlWriter.Create(builder, tmp_settings);

                output.WriteStartDocument();

                TryWriteStartElement(_f357a_);
                if (_f2532_ != null) WriteStringAttribute(_f357d_, _f2532_);
                if (_f13b6_ != null) WriteStringAttribute(_f357e_, _f13b6_);
                // _f374e_ receives the literal "Clipboard" here, where project saving passes the
                // target file name.
                _f374e_("Clipboard");

                TryWriteStartElement(TagSection);
                WriteStringAttribute(TagType, _f36ff_);
                WriteIntAttribute(_f3569_, SharedResources._f2562_);

                // The passes over the selection run in a fixed order. First come whole layer
                // arrays, then a header for the first single layer. Next, every selected connector
                // is renamed. Last, primitives, connectors, circuits and attributes are written in
                // selection order, so that primitives look up connector names assigned before
                // them.
                if (selection != null && selection.Count > 0) {
                    Hashtable dict = null;
                    dict = new Hashtable(selection.Count);
                    // Each layer array gets fresh reference dictionaries and is written in
                    // symbol-only mode, which renames that array's connectors to 1, 2, 3 and so
                    // on.
                    foreach (object sel_obj in selection) if (sel_obj is FTComponent.ComponentGraphics.GraphicsLayer[]) {
                            Dictionary<string, int> bin_ref = new Dictionary<string,int>();
                            Dictionary<long, int> sel_conn_ref = new Dictionary<long, int>();
                            foreach (FTComponent.ComponentGraphics.GraphicsLayer layer in ((FTComponent.ComponentGraphics.GraphicsLayer[])sel_obj)) _f388b_(true, false, bin_ref, sel_conn_ref, (layer));
                        }

                    // Only the first single layer in the selection produces a header, because of
                    // the break. Unlike in _f388b_, its name, description and reference point are
                    // written unconditionally.
                    foreach (object sel_obj in selection) if (sel_obj is FTComponent.ComponentGraphics.GraphicsLayer) {
                        TryWriteStartElement(_f35d6_);
                        WriteStringAttribute(TagName, ((FTComponent.ComponentGraphics.GraphicsLayer)sel_obj).name);
                        WriteStringAttribute(_f35f9_, ((FTComponent.ComponentGraphics.GraphicsLayer)sel_obj).description);
                        WriteDoubleAttribute(_f356d_, ((FTComponent.ComponentGraphics.GraphicsLayer)sel_obj).reference_x);
                        WriteDoubleAttribute(_f356e_, ((FTComponent.ComponentGraphics.GraphicsLayer)sel_obj).reference_y);
                        output.WriteEndElement();
                        break;
                    }

                    // Selected connectors are renamed to consecutive numbers starting at 100000;
                    // for example, three connectors become "100000", "100001" and "100002". dict
                    // maps each connector ID to its new name. Selecting the same connector twice
                    // makes Hashtable.Add throw, and the method then returns null.
                    int count = 100000;
                    foreach (object sel_obj in selection) if (sel_obj is FTConnector) {
                        FTConnector conn = (FTConnector)sel_obj;
                        conn.name = count.ToString();
                        count++;
                        dict.Add(conn.ID, conn.name);
                    }

                    // The counter is reset so that the index passed for each connector matches the
                    // name it received in the renaming pass. Both loops visit connectors in the
                    // same selection order.
                    count = 100000;
                    foreach (object sel_obj in selection) if (sel_obj is FTComponent.ComponentGraphics.GraphicsLayer.Primitive) {
                        FTComponent.ComponentGraphics.GraphicsLayer.Primitive seg = (FTComponent.ComponentGraphics.GraphicsLayer.Primitive)sel_obj;
                        // Primitives get no binary reference dictionary, only the connector name
                        // map built above.
                        _f386b_(seg, null, dict);
                    } else if (sel_obj is FTConnector) {
                        FTConnector sel_conn = (FTConnector)sel_obj;
                        _f3867_(sel_conn, count++, false);
                    } else if (sel_obj is FTCircuit) {
                        FTCircuit sel_circuit = (FTCircuit)sel_obj;
                        // Circuits are embedded inline with no file name and no base path.
                        _f387d_(null, sel_circuit, null, false, false);
                    } else if (sel_obj is FTComponent.ComponentAttribute) {
                        FTComponent.ComponentAttribute comp = (FTComponent.ComponentAttribute)sel_obj;
                        _f386e_(comp, false);
                    }
                }

                // Closes the section and then the root element.
                output.WriteEndElement();
                output.WriteEndElement();
                output.WriteEndDocument();
                output.Flush();
                output.Close();
                return builder.ToString();
            } catch {
                return null;
            }
        }

        /// <summary>
        /// Places the clipboard XML on the DataObject under the program's own clipboard format. The
        /// method returns false only if building the XML or SetData throws.
        /// </summary>
        public bool _f3898_(DataObject DataObj, ArrayList selection, bool write_plain_mode) {
            XmlWriterSettings tmp_settings = new XmlWriterSettings();
            tmp_settings.Indent = true;
            try {
                string xml_string = _f3897_(selection, write_plain_mode);
                DataObj.SetData(FTClipBoardDataFormat, xml_string);
                return true;
            } catch {
                return false;
            }
        }

        /// <summary>
        /// Algorithm to write a specification list in HTML-Syntax.
        /// </summary>
        /// <param name="filename">filename of the output.</param>
        /// <param name="lines">List of specification data.</param>
        /// <param name="apparatuskey_columnindex">column index of the apparatus key.</param>
        /// <param name="ident_code_1_index">column index of the first ident code value.</param>
        /// <param name="ident_code_2_index">column index of the second ident code value.</param>
        /// <param name="quantity_columnindex">column index of the quantity; if negative, a quantity of 1 is written for each apparatus key.</param>
        /// <returns></returns>
        public bool WriteHTMLSpecification(string filename, List<string[]> lines, int apparatuskey_columnindex, int ident_code_1_index, int ident_code_2_index, int quantity_columnindex) {
            // Exports the specification table as an HTML page written through the XML writer: a
            // head with a title and an inline cell style, then a posting form containing the
            // table. The method returns false for a null file name or any exception.
            XmlWriterSettings tmp_settings = new XmlWriterSettings();
            tmp_settings.Indent = true;
            try {
                if (filename != null) {
                    output = XmlWriter.Create(filename, tmp_settings);
                    output.WriteStartDocument();

                    TryWriteStartElement("html");
                    TryWriteStartElement("head");
                    TryWriteStartElement("title");
                    output.WriteRaw(FTConst.Zallevia);
                    output.WriteEndElement();
                    TryWriteStartElement("style");
                    output.WriteRaw("td {font-family: Arial; font-size: 8pt}");
                    output.WriteEndElement();
                    output.WriteEndElement();

                    TryWriteStartElement("body");
                    TryWriteStartElement("form");
                    WriteStringAttribute("name", "Export");
                    WriteStringAttribute("method", "post");
                    // The form submits to a fixed external address; the field names below are the
                    // data that submission carries.
                    WriteStringAttribute("action", "https://shop.example/addtobasket/wrap");
                    TryWriteStartElement("table");
                    WriteStringAttribute("border", "0");

                    // c and cnt both count rows, starting at 0 and incrementing together, so both
                    // equal the row index. Row 0 is the header. cnt is the suffix in field names
                    // such as "m_3".
                    int cnt = 0;
                    int c = 0;
                    int xm_column_index = -1;
                    foreach (string[] words in lines) {
                        int j = 0;
                        TryWriteStartElement("tr");
                        // The header row is grey, odd data rows are tinted, and even data rows get
                        // no background.
                        if (c == 0) WriteStringAttribute("bgcolor", "#CCCCCC");
                        else if (c % 2 == 1) WriteStringAttribute("bgcolor", "#DCEBF6");
                        foreach (string word in words) {
                            // A null or empty cell becomes the raw non-breaking-space entity.
                            // Because that text starts with "&", the input checks below treat such
                            // cells as empty and skip them.
                            string text = (word != null && word.Length >= 1) ? word : "&nbsp;";
                            TryWriteStartElement("td");
                            // Header cells containing "x-" or "X-" set the extra column. If
                            // several headers match, the last one wins. Header cells never become
                            // inputs.
                            if (c == 0)
                            {
                                if (word != null && (word.Contains("x-") || word.Contains("X-")))
                                    xm_column_index = j;
                            }
                            // Column roles are tested in a fixed order: ident code 1, ident code
                            // 2, the "x-" column, apparatus key, then quantity. A column matching
                            // several roles gets only the first. A negative index never matches,
                            // because j starts at 0.
                            if (c > 0 && j == ident_code_1_index && ! text.StartsWith("&")) {
                                TryWriteStartElement("input");
                                WriteStringAttribute("type", "text");
                                WriteStringAttribute("name", "ic1_" + cnt);
                                WriteStringAttribute("value", text);
                                output.WriteEndElement();
                            } else if (c > 0 && j == ident_code_2_index && ! text.StartsWith("&")) {
                                TryWriteStartElement("input");
                                WriteStringAttribute("type", "text");
                                WriteStringAttribute("name", "ic2_" + cnt);
                                WriteStringAttribute("value", text);
                                output.WriteEndElement();
                            } else if (c > 0 && j == xm_column_index && ! text.StartsWith("&")) {
                                TryWriteStartElement("input");
                                WriteStringAttribute("type", "text");
                                WriteStringAttribute("name", "xm_" + cnt);
                                WriteStringAttribute("value", text);
                                output.WriteEndElement();
                            } else if (c > 0 && j == apparatuskey_columnindex && !text.StartsWith("&")) {
                                TryWriteStartElement("input");
                                WriteStringAttribute("type", "text");
                                WriteStringAttribute("name", "m_" + cnt);
                                WriteStringAttribute("value", text);
                                output.WriteEndElement();

                                // Without a quantity column, each apparatus key gets a hidden
                                // quantity field of 1. For example, row 3 yields "m_3" plus a
                                // hidden "q_3" with value "1".
                                if (quantity_columnindex < 0) {
                                    TryWriteStartElement("input");
                                    WriteStringAttribute("type", "hidden");
                                    WriteStringAttribute("name", "q_" + cnt);
                                    WriteStringAttribute("value", "1");
                                    output.WriteEndElement();
                                }
                            } else if (c > 0 && j == quantity_columnindex && ! text.StartsWith("&")) {
                                TryWriteStartElement("input");
                                WriteStringAttribute("type", "text");
                                WriteStringAttribute("name", "q_" + cnt);
                                WriteStringAttribute("value", text);
                                output.WriteEndElement();
                            } else if (word != null && word.Length >= 1) output.WriteString(word);
                            else output.WriteRaw(text);
                            output.WriteEndElement();
                            j ++;
                        }
                        output.WriteEndElement();
                        c ++;
                        cnt ++;
                    }
                    output.WriteEndElement();

                    // Adds a hidden caller field and a button whose click submits the form named
                    // "Export". The button caption comes from the translation resources.
                    TryWriteStartElement("input");
                    WriteStringAttribute("type", "hidden");
                    WriteStringAttribute("name", "callerid");
                    WriteStringAttribute("value", "fluiddraw");
                    output.WriteEndElement();

                    TryWriteStartElement("input");
                    WriteStringAttribute("type", "button");
                    WriteStringAttribute("value", SharedResources.TransProg("~UploadButton"));
                    WriteStringAttribute("onclick", "javascript: document.forms['Export'].submit();");
                    output.WriteEndElement();
                    // Closes the form and the body; the html element is closed afterwards.
                    output.WriteEndElement();
                    output.WriteEndElement();

                    output.WriteEndElement();

                    output.WriteEndDocument();
                    output.Flush();
                    output.Close();
                    return true;
                }
            } catch {
            }
            return false;
        }

        /// <summary>
        /// Reads line configurations from a file. A missing file gives an empty list, and a read
        /// error returns whatever was collected before it. The root check compares against the
        /// unversioned root tag that WriteLineConfigs writes.
        /// </summary>
        public List<_c11d_> ReadLineConfigs(string filename) {
            List<_c11d_> result = new List<_c11d_>();
            if (File.Exists(filename)) {
                try {
                    input = XmlReader.Create(filename);
                    while (input.Read()) {
                        if (input.NodeType == XmlNodeType.Element && input.Name == _f357a_) {
                            while (input.Read()) {
                                // Each inner loop reads to the end of the document. So once the
                                // root and a section of the line-configuration type are found,
                                // every later line element is collected, without checking where
                                // that section ends.
                                if (input.NodeType == XmlNodeType.Element && input.Name == TagSection && ReadStringAttribute(TagType, "") == _f361b_) {
                                    while (input.Read()) {
                                        if (input.NodeType == XmlNodeType.Element && input.Name == _f361a_) {
                                            string id = ReadStringAttribute(TagIdent, "");
                                            // Items with an empty ident are skipped. Every missing
                                            // attribute falls back to the default shown, which
                                            // matches the defaults WriteLineConfigs leaves out.
                                            if (id.Length > 0) {
                                                _c11d_ timp = new _c11d_(id);
                                                timp.style = ReadLineStyleAttribute(TagStyle, LineStyle.STY_STDLINE);
                                                timp.thickness = ReadDoubleAttribute(_f353b_, _f252d_);
                                                timp._f10f8_ = _f3770_(_f3538_, LineCapStyle.CAP_NONE);
                                                timp._f10f9_ = _f3770_(_f3539_, LineCapStyle.CAP_NONE);
                                                timp._f24eb_ = ReadColorAttribute(TagColor, Color.Black);
                                                timp._f20b0_ = ReadColorAttribute(_f353d_, Color.Transparent);
                                                result.Add(timp);
                                            }
                                        }
                                    } // while read line
                                } // if line-configurations
                            } // while tagselection
                        } //if TagProject
                    } // while project
                } catch {
                } finally {
                    // The reader is closed and the shared field cleared in every case, so the next
                    // reader starts fresh.
                    if (input != null) input.Close();
                    input = null;
                }
            }
            return result;
        }

        /// <summary>
        /// Writes line configurations in the layout ReadLineConfigs expects, omitting attributes
        /// that equal the reader's defaults. The method returns false for a null file name or on
        /// any exception.
        /// </summary>
        public bool WriteLineConfigs(string filename, List<_c11d_> line_configs) {
            XmlWriterSettings tmp_settings = new XmlWriterSettings();
            tmp_settings.Indent = true;
            try {
                if (filename != null) {
                    output = XmlWriter.Create(filename, tmp_settings);
                    output.WriteStartDocument();

                    TryWriteStartElement(_f357a_);
                    TryWriteStartElement(TagSection);
                    WriteStringAttribute(TagType, _f361b_);

                    foreach (_c11d_ current in line_configs) {
                        TryWriteStartElement(_f361a_);
                        // The description becomes the ident. The reader skips items with an empty
                        // ident, so a configuration with an empty description is written but not
                        // read back.
                        WriteStringAttribute(TagIdent, current.description);
                        if (current.style != LineStyle.STY_STDLINE)
                            _f3730_(TagStyle, current.style);
                        // Zero thickness is omitted, but the reader's default is _f252d_, so a
                        // zero thickness reads back as _f252d_ unless that value is itself zero.
                        if (current.thickness != 0)
                            WriteDoubleAttribute(_f353b_, current.thickness);
                        if (current._f10f8_ != LineCapStyle.CAP_NONE)
                            _f374d_(_f3538_, current._f10f8_);
                        if (current._f10f9_ != LineCapStyle.CAP_NONE)
                            _f374d_(_f3539_, current._f10f9_);
                        // Colours are compared by ARGB value, so a colour equal in value to the
                        // default is omitted even if it is a different Color instance or name.
                        if (current._f24eb_.ToArgb() != Color.Black.ToArgb())
                            WriteColorAttribute(TagColor, current._f24eb_);
                        if (current._f20b0_.ToArgb() != Color.Transparent.ToArgb())
                            WriteColorAttribute(_f353d_, current._f20b0_);
                        output.WriteEndElement();
                    } //for all
                    output.WriteEndElement();
                    output.WriteEndElement();
                    output.WriteEndDocument();
                    output.Flush();
                    output.Close();
                    return true;
                } //filename != null
            } catch {
            }
            return false;
        }

        /// <summary>
        /// Reads export configurations using the same nested-loop scan as ReadLineConfigs, but for
        /// the export section type and item tag. Each attribute falls back to the value the
        /// ExportConfiguration constructor already set, so missing attributes keep the
        /// constructor's defaults.
        /// </summary>
        public List<ExportConfiguration> ReadExportSettings(string filename) {
            List<ExportConfiguration> result = new List<ExportConfiguration>();
            if (File.Exists(filename)) {
                try {
                    input = XmlReader.Create(filename);
                    while (input.Read()) {
                        if (input.NodeType == XmlNodeType.Element && input.Name == _f357a_) {
                            while (input.Read()) {
                                if (input.NodeType == XmlNodeType.Element && input.Name == TagSection && ReadStringAttribute(TagType, "") == _f361d_) {
                                    while (input.Read()) {
                                        if (input.NodeType == XmlNodeType.Element && input.Name == _f361c_) {
                                            string id = ReadStringAttribute(TagIdent, "");
                                            if (id.Length > 0) {
                                                ExportConfiguration config = new ExportConfiguration(id);
                                                config.aspect = ReadBoolAttribute(_f3696_, config.aspect);
                                                config._f24e9_ = ReadBoolAttribute(_f3697_, config._f24e9_);
                                                config._fd8e_ = ReadBoolAttribute(_f3699_, config._fd8e_);
                                                config._fd8f_ = ReadBoolAttribute(_f369a_, config._fd8f_);
                                                config._fd90_ = ReadBoolAttribute(_f369b_, config._fd90_);
                                                config._f24df_ = ReadBoolAttribute(_f369c_, config._f24df_);
                                                config._f24e0_ = ReadBoolAttribute(_f369d_, config._f24e0_);
                                                config._f24e1_ = ReadBoolAttribute(_f36fc_, config._f24e1_);
                                                config._f24e2_ = ReadBoolAttribute(_f369e_, config._f24e2_);
                                                config._f24e3_ = ReadBoolAttribute(_f369f_, config._f24e3_);
                                                config._f24e4_ = ReadBoolAttribute(_f36a0_, config._f24e4_);
                                                config._f24e5_ = ReadBoolAttribute(_f36a1_, config._f24e5_);
                                                config.transparent = ReadBoolAttribute(_f36a2_, config.transparent);
                                                config._f393_ = ReadDoubleAttribute(_f352e_, config._f393_);
                                                config._f24ea_ = ReadIntAttribute(_f3698_, config._f24ea_);
                                                config._f0_ = ReadIntAttribute(_f356f_, config._f0_);
                                                config._f1_ = ReadIntAttribute(_f3570_, config._f1_);
                                                config._fd8a_ = ReadIntAttribute(_f36a3_, config._fd8a_);
                                                config._fd8b_ = ReadIntAttribute(_f36a4_, config._fd8b_);
                                                config._fd8c_ = ReadIntAttribute(_f36a5_, config._fd8c_);
                                                config._fd8d_ = ReadIntAttribute(_f36a6_, config._fd8d_);
                                                config.res = ReadIntAttribute(_f36a7_, config.res);
                                                config._fd96_ = ReadIntAttribute(_f353e_, config._fd96_);
                                                config.color = ReadColorAttribute(TagColor, config.color);
                                                config.export_con_d = ReadBoolAttribute(_f36a9_, config.export_con_d);
                                                config.export_con_e = ReadBoolAttribute(_f36aa_, config.export_con_e);
                                                config.export_con_p = ReadBoolAttribute(_f36ab_, config.export_con_p);
                                                config.export_con_h = ReadBoolAttribute(_f36ac_, config.export_con_h);
                                                config.export_con_m = ReadBoolAttribute(_f36ad_, config.export_con_m);
                                                config.export_con_el = ReadBoolAttribute(_f36ae_, config.export_con_el);
                                                config._f24e8_ = ReadBoolAttribute(_f36af_, config._f24e8_);
                                                // A font is built only when a font name is present.
                                                // Its style defaults to Regular and its size to 10.
                                                // If the Font constructor throws, reading stops and
                                                // only the configurations collected so far are
                                                // returned.
                                                string font = ReadStringAttribute(_f3551_, null);
                                                if (font != null) {
                                                    FontStyle font_style = _f377e_(TagStyle, FontStyle.Regular);
                                                    double font_size = ReadDoubleAttribute(TagHeight, 10.0);
                                                    Font new_font = new Font(font, (float)font_size, font_style);
                                                    if (new_font != null) config.font = (Font)new_font.Clone();
                                                }
                                                // Formats are a semicolon-separated list that
                                                // defaults to "PNG". "PNG;SVG" gives two entries,
                                                // while "PNG;" gives "PNG" plus an empty entry,
                                                // because Split keeps empty parts.
                                                string formats = ReadStringAttribute(_f36a8_, "PNG");
                                                config.formats = new List<string>(formats.Split(new char[] { ';' }));
                                                result.Add(config);
                                            } // if id.length in if element
                                        }
                                    } // while read export configurations
                                } // if node element --> export configurations
                            } // while read element
                        } //if it is XmlTagProject
                    } // while project
                } catch {
                } finally {
                    // Closes and clears the shared reader in every case, just as ReadLineConfigs
                    // does.
                    if (input != null) input.Close();
                    input = null;
                }
            }
            return result;
        }

        #endregion Write
    }
}
