/*
 * Helpers of FTFileIO that pull settings, a preview bitmap and a format version out of XML by
 * advancing the shared forward-only reader held in the input field. Each element reader loops over
 * Read calls, handles the child elements it knows, hands every other element to _f3856_, and
 * returns on the first end tag it meets. Because of this, the caller must leave the reader on the
 * opening tag of the element to be read, and every handler must consume its child's own end tag.
 * _f382a_ and _f382b_ open a file through _f3727_ and then close the reader and set it to null
 * themselves. The static lookups turn numeric ids into "O"-prefixed dictionary keys.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml;
using System.Drawing;

namespace GalriVia
{
   public partial class FTFileIO
    {
        /// <summary>
        /// Builds a _cfe_ from the current element's children and keeps any field whose attribute
        /// is absent at the value the new object was created with. Circuit names found under a
        /// selection element are gathered in a local list and attached only at the end.
        /// </summary>
        private FTCircuit._cfe_ _f3827_(bool option)
        {

            FTCircuit._cfe_ format = new FTCircuit._cfe_();
            List<string> names = new List<string>();

            // An empty element has no children or end tag, so the defaults are returned as they
            // are.
            if (!input.IsEmptyElement)
                while (input.Read())
                    if (input.NodeType == XmlNodeType.Element)
                        if (input.Name == _f35fa_)
                        {
                            // Only a mode equal to _f3647_ changes the selection here; any other
                            // mode keeps the constructor's value until the child check below.
                            if (input.HasAttributes)
                            {
                                string mode = ReadStringAttribute(_f3646_, "");
                                if (mode == _f3647_) 
                                    format._f20d5_.CircuitSelection = FTCircuit.TableSettings.CircuitSelectionType.AllCircuits;
                            }

                            // A mode match on the opening element skips its children, so they
                            // are never read into the name list.
                            if (input.IsEmptyElement == false && format._f20d5_.CircuitSelection == FTCircuit.TableSettings.CircuitSelectionType.AllCircuits)
                                _f3856_();
                            else
                            if(!input.IsEmptyElement && format._f20d5_.CircuitSelection != FTCircuit.TableSettings.CircuitSelectionType.AllCircuits)
                            {
                                // A non-empty selection element without the all-circuits mode is
                                // read as an explicit list of circuits.
                                format._f20d5_.CircuitSelection = FTCircuit.TableSettings.CircuitSelectionType.SelectedCircuits;
                                while (input.Read())
                                    if (input.NodeType == XmlNodeType.Element)
                                        if (input.Name == _f35fd_)
                                        {
                                            if (input.HasAttributes)
                                            {
                                                string name = ReadStringAttribute(_f3584_, null);
                                                // Names that are missing or empty are dropped.
                                                // Duplicates are kept, so a name listed twice
                                                // appears twice.
                                                if (name != null && name.Length > 0)
                                                {
                                                    names.Add(name);
                                                }
                                            }
                                        }else
                                            _f3856_();
                                    else
                                        if (input.NodeType == XmlNodeType.EndElement)
                                        {
                                            // This end tag closes the selection element, so
                                            // control returns to the outer loop, which then reads
                                            // the next sibling.
                                            break;
                                        }
                            }
                            
                        }else
                            if (input.Name == _f35fc_)
                            {
                                format.template = ReadStringAttribute(_f35fb_, null);
                            }
                            else
                                if (input.Name == _f3606_)
                                {
                                    if (input.HasAttributes)
                                    {
                                        // Each Read*Attribute call gets the current field as its
                                        // fallback, so an absent attribute leaves that setting
                                        // unchanged.
                                        format.font_name = ReadStringAttribute(_f3551_, format.font_name);
                                        format._fadd_ = ReadDoubleAttribute(TagHeight,format._fadd_);
                                        format._fade_ = _f377e_(TagStyle, format._fade_);
                                        format._fadf_ = ReadColorAttribute(TagColor, format._fadf_);
                                        format._f1b14_ = ReadColorAttribute(_f3536_, format._f1b14_);
                                        format.header_bg_color = ReadColorAttribute(_f353f_, format.header_bg_color);
                                        format._f1b12_ = ReadDoubleAttribute(_f368f_, format._f1b12_);
                                        format._f1b13_ = ReadDoubleAttribute(_f3690_, format._f1b13_);
                                        format._f1b16_ = ReadBoolAttribute(_f3691_, format._f1b16_);
                                        format._f1b18_ = ReadIntAttribute(_f35cc_, format._f1b18_);

                                        // The anchor is tested by substring. A value containing
                                        // both TagRight and TagBottom sets both flags, and neither
                                        // flag is ever cleared.
                                        string function_symbol = ReadStringAttribute(TagAnchor, "");
                                        if (function_symbol.Contains(TagRight))
                                            format._f517_ = true;
                                        if (function_symbol.Contains(TagBottom))
                                            format._f518_ = true;
                                    }
                                }
                                else
                                {
                                    // 見知らぬelement
                                    _f3856_();
                                }
                    else
                        if (input.NodeType == XmlNodeType.EndElement)
                        {
                            break;
                        }
            // With no names collected, _f209e_ keeps whatever the constructor gave it, rather than
            // being replaced by an empty list.
            if (names.Count > 0)
                format._f20d5_._f209e_ = names;
            return format;
        }
        /// <summary>
        /// Builds a _cff_ in the same way, but only a font element sets any fields; _f3637_
        /// elements are matched but nothing is read from them.
        /// </summary>
        private FTCircuit._cff_ _f3829_(bool option)
        {
            FTCircuit._cff_ format = new FTCircuit._cff_();

            if (!input.IsEmptyElement)
                while (input.Read())
                    if (input.NodeType == XmlNodeType.Element)
                        if (input.Name == _f3637_)
                        {
                            if (input.HasAttributes)
                            {
                            }
                        }
                        else
                            if (input.Name == _f3606_)
                            {
                                if (input.HasAttributes)
                                {
                                    format.font_name = ReadStringAttribute(_f3551_, format.font_name);
                                    format._fadd_ = ReadDoubleAttribute(TagHeight,format._fadd_);
                                    format._fade_ = _f377e_(TagStyle, format._fade_);
                                    format._fadf_ = ReadColorAttribute(TagColor, format._fadf_);
                                    format._fae0_ = ReadColorAttribute(_f3536_, format._fae0_);

                                    string function_symbol = ReadStringAttribute(TagAnchor, "");
                                    if (function_symbol.Contains(TagRight))
                                        format._f517_ = true;
                                    if (function_symbol.Contains(TagBottom))
                                        format._f518_ = true;
                                }
                            }
                            else
                            {
                                // 見知らぬelement
                                _f3856_();
                            }
                    else
                        if (input.NodeType == XmlNodeType.EndElement && input.Name != _f3637_)
                        {
                            // End tags named _f3637_ do not end the loop, so the reader moves past
                            // a closed _f3637_ child and goes on to its siblings. Any other end
                            // tag is taken as the end of this element.
                            break;
                        }
            return format;
        }

        /// <summary>
        /// Returns the first valid bitmap stored in a section whose TagType equals _f356a_, or null
        /// if there is none.
        /// </summary>
        public Bitmap _f382a_(string filename)
        {
            // A null or missing path returns null before any reader is opened, so there is nothing
            // to close.
            if (filename == null || !File.Exists(filename)) return null;
            if (!_f3727_(filename)) return null;


            try
            {

                while (input.Read())
                    if (input.NodeType == XmlNodeType.Element)
                    {
                        if (input.Name == TagSection)
                        {


                            // A section of any other type stops the whole scan, and the method
                            // then closes the reader and returns null.
                            if (ReadStringAttribute(TagType, "") != _f356a_)
                                break;

                            if (!input.IsEmptyElement)
                                while (input.Read())
                                    if (input.NodeType == XmlNodeType.Element)
                                    {
                                        if (input.Name == _f3665_)
                                        {
                                            if (input.HasAttributes)
                                            {
                                                int width = ReadIntAttribute(_f353b_, 0);
                                                int height = ReadIntAttribute(TagHeight, 0);
                                                // Width and height default to 0, so a missing size
                                                // fails the check below, while a missing depth is
                                                // read as 16.
                                                int bitDepth = ReadIntAttribute(_f353e_, 16);
                                                // The continue resumes the child loop at the next
                                                // node, so a later bitmap element in the same
                                                // section can still succeed.
                                                if (width <= 0 || height <= 0)
                                                    continue;
                                                byte[] pixels = _f3781_();
                                                if (pixels == null || pixels.Length <= 0)
                                                    continue;
                                                // The pixel bytes, size and the pixel format that
                                                // SharedResources maps from bitDepth are passed to
                                                // _c164_.GetBitmap.
                                                Bitmap rtn = _c164_.GetBitmap(pixels, width, height, SharedResources._f259a_(bitDepth));

                                                // The reader is closed and set to null before the
                                                // return, because this path skips the shared cleanup
                                                // at the end.
                                                input.Close();
                                                input = null;

                                                return rtn;
                                            }
                                        }
                                        else
                                            _f3856_();
                                    }
                                    else
                                        if (input.NodeType == XmlNodeType.EndElement)
                                        {
                                            break;
                                        }

                        }
                        else
                        {
                            // Elements outside a section go to _f3711_ first, and only those it
                            // does not handle are passed to _f3856_.
                            if (!_f3711_())
                                _f3856_();
                        }
                    }
                    else
                        if (input.NodeType == XmlNodeType.EndElement)
                        {
                            break;
                        }
            }
            catch
            {

            }

            // Both the not-found case and any exception swallowed above reach this point, so the
            // reader is closed on either path.
            input.Close();
            input = null;
            return null;
        }
        /// <summary>
        /// Returns the format version taken from the first element whose name starts with _f357a_,
        /// or -1 if the name is empty, the file can't be opened, no such element exists, or reading
        /// throws.
        /// </summary>
        public static int _f382b_(string filename)
        {
            
            // A throwaway instance is made only to use its reader.
            FTFileIO reader = new FTFileIO(null);

            if (string.IsNullOrEmpty(filename)) return -1;

            int version = -1;

            if (reader._f3727_(filename))
            {
                try
                {
                    while (reader.input.Read())
                        if ( reader.input.NodeType == XmlNodeType.Element && (reader.input.Name.StartsWith(_f357a_)))
                        {
                            // The bare name means version 1, and a numeric suffix gives that
                            // number; for example, a name of _f357a_ followed by 3 gives 3.
                            if(reader.input.Name == _f357a_)
                            {
                                version = 1;
                                break;
                            }else
                                if(int.TryParse(reader.input.Name.Substring(_f357a_.Length), out version))
                                    break;
                                else
                                    version = -1; break;
                        }

                }
                catch
                {
                    version = -1;
                }

                // This close runs only when _f3727_ succeeded; when it fails, -1 is returned with
                // nothing to close.
                reader.input.Close();
                reader.input = null;
            }
            return version;
        }
        /// <summary>
        /// Returns the component for key, or null when the key is absent. A null dictionary or null
        /// key throws, and the exception is caught, so those cases also give null.
        /// </summary>
        private static FTComponent _f382c_(Dictionary<string, FTComponent> components, string key)
        {
            try
            {
                if (components.ContainsKey(key))
                   return components[key];
            }
            catch
            {
            }
            return null;

        }
        /// <summary>
        /// Ids below 1 give null; others are prefixed, so 42 looks up "O42".
        /// </summary>
        private static FTComponent _f382c_(Dictionary<string, FTComponent> components, long key)
        {
            if (key < 1) return null;
            return _f382c_(components, "O" + key.ToString());
        }
        /// <summary>
        /// Same lookup for lines: null when absent or when the lookup throws.
        /// </summary>
        private static FTLine _f382d_(Dictionary<string, FTLine> line_numbers, string key)
        {
            try
            {
                if (line_numbers.ContainsKey(key))
                    return line_numbers[key];
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Ids below 1 give null; for example, 7 looks up "O7".
        /// </summary>
        private static FTLine _f382d_(Dictionary<string, FTLine> line_numbers, long key)
        {
            if (key < 1) return null;
            return _f382d_(line_numbers, "O" + key.ToString());
        }

        /// <summary>
        /// Reads the children of a connector element. The item list is parsed by _f37b1_, but its
        /// result is not stored, and the first end tag returns.
        /// </summary>
        private void _f382e_(FTConnector con)
        {
            // struct< connector > 要素を読み込む
            while (input.Read())
            {
                if (input.NodeType == XmlNodeType.Element)
                {
                    if (input.Name == _f35c5_)
                    {
                        // itemlist要素の読込
                        _f37b1_();
                    }
                    else
                        // 知らない要素
                        _f3856_();
                }
                else if (input.NodeType == XmlNodeType.EndElement)
                    return;
            }
        }
        /// <summary>
        /// Reads a connector's children into con: the _f35e2_ list becomes _f2ad1_, and a
        /// text-display element is passed to _f37af_ with 8 and 8.
        /// </summary>
        private void _f382f_(FTConnector con, List<_c1ee_> points)
        {
            // struct< connector > 要素を読み込む
            while (input.Read())
            {
                if (input.NodeType == XmlNodeType.Element)
                {
                    // An empty element is passed over without a call. It has no end tag, so this
                    // loop stays in step.
                    if (input.Name == _f35e2_)
                    {
                        if (!input.IsEmptyElement)
                            con._f2ad1_ = _f37b1_();
                    }
                    else if (input.Name == "text-display")
                    {
                        if (!input.IsEmptyElement)
                            _f37af_(con, 8, 8);
                    }
                    else
                        // 知らない要素
                        _f3856_();
                }
                else if (input.NodeType == XmlNodeType.EndElement)
                    return;
            }
        }
        /// <summary>
        /// Convenience overload that passes false and no BackgroundWorker to the five-argument
        /// overload.
        /// </summary>
        public FTCircuit _f3830_(string filename,string _f138f_, Dictionary<string, FTCircuit> sym_lib_graphics)
        {
            return _f3830_(filename, _f138f_, sym_lib_graphics, false, (BackgroundWorker)null);
        }
        /// <summary>
        /// Same, but also passes no symbol library.
        /// </summary>
        public FTCircuit _f3830_(string filename, string _f138f_)
        {
            return _f3830_(filename, _f138f_, (Dictionary<string, FTCircuit>)null, false, (BackgroundWorker)null);
        }
    }
}
