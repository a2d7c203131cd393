/*
 * Holds the data that travels with a drawn component: enums for drawing state, check results,
 * layering and alignment, small holders for line stretches, sort order and hyperlinks, and the
 * parameter context _c132_ that imported components carry. _c132_ finds a parameter by dictionary
 * key first and by display name second. Its typed getters and setters all build on that lookup, so
 * a caller may pass either form of name. Its nested _c133_ unpacks either an embedded byte block
 * or a '\0'-separated string into a version and text fields. ComponentAttribute links each clone
 * to its source through _f26ab_, so the original and its latest copy point at each other.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using System.Security.Cryptography;
namespace GalriVia
{
    public partial class FTComponent
    {
        public partial class ComponentGraphics
        {
            public enum State { Normal, Selected, _f6c5_, _f6c4_ };
            /// <summary>
            /// Each member is a separate power of two, so several findings can be combined in one
            /// value with bitwise OR and tested with AND; None (0) means nothing is set.
            /// </summary>
            public enum _f2657_ { None = 0, Intersect = 1, DoubleIds = 2, LostLink = 4, AnimatedHighlighted = 8,
                    DoubleReferenceLabels = 16, Flagged = 32, Outside = 64, UnassignedTerminal = 128, DoubleTerminalReferences = 256,
                    CyclicObjectReferences = 512, UnassignedCable = 1024, MissingTranslation = 2048, DigitalOutputsConnected = 4096,
                    DigitalLoop = 8192, GrafcetFalseTransitionAction = 16384, UnlicensedDomainComponent = 32768,
                    _e9f_ = 65536, UnsupportedComponent = 131072, InvalidParameterSet = 262144, CorrectedParameterSet = 524288, GrafcetSyntaxError = 1048576,
                    TranslatedNumbers = 2097152, Repaired = 4194304, IncorrectDefect = 8388608};
            public enum ZLocation { Background, Symbols, Foreground, _e156_ };
            public enum _f271d_ { Normal, _e13d_, _e13e_ };
            public enum HorizontalAlign { None, Left, Right, Center };
            public enum VerticalAlign { None, Top, Bottom, Center, Baseline };
            /// <summary>
            /// Static takes the implicit value 1, so together with NoZoom (2) and NoScroll (4)
            /// every member other than None occupies its own bit and the members can be combined.
            /// </summary>
            public enum _f2723_ { None, Static, NoZoom = 2, NoScroll = 4};
            public enum ConnectorStyle { Normal, Undefined, Small, None, Circle,
                    INTL, INTR, INTT, INTB, BRS, BRN, BRE, BRW, SNW, SNE, SWE,
                    SEW, NSW, NSE, NWE, NEW, WES, WEN, WSN, WNS, EWS, EWN, ESN, ENS};
        }
        /// <summary>
        /// A stretch from StartAngle to end with its own width, colour and line style.
        /// </summary>
        private class _c130_ {
            /// <summary>
            /// StartAngle and end take the constructor's begin_pos and end_pos unchanged, and
            /// _f29b5_ takes its width.
            /// </summary>
            public long StartAngle, end, _f29b5_;
            public Color color;
            public LineStyle style;
            public _c130_(long begin_pos, long end_pos, long width, Color line_color, LineStyle line_style) {
                StartAngle = begin_pos;
                end = end_pos;
                _f29b5_ = width;
                color = line_color;
                style = line_style;
            }
        }
        /// <summary>
        ///    Compares component extents and sorts them according to their
        ///    X-Location
        /// </summary>
        public class _c131_ : IComparer<_s26_> {
            /// <summary>
            /// Adding left and right gives twice the horizontal centre, so centres are compared
            /// without halving; for a spanning 0..10 (sum 10) and b spanning 4..8 (sum 12) the
            /// result is -1 and a sorts first, and equal centres give 0.
            /// </summary>
            public int Compare(_s26_ a, _s26_ b) {
                return Math.Sign((a.left + a.right) - (b.left + b.right));
            }
        }
        /// <summary>
        ///    Holds any additional information imported with the component
        ///    from other file formats, such as the parameters of the component
        /// </summary>
        public class _c132_ {
            public string MoName;
            public bool _f91d_;
            /// <summary>
            /// Keyed by parameter name, and searched a second time by each value's display_name; it
            /// may be null, and every accessor below checks for that before reading it.
            /// </summary>
            public Dictionary<string, ComponentLibrary.ComponentClass.ParameterBase> Parameter;
            /// <summary>
            /// A reference field, so the shallow copy made by Clone shares the same _c133_ instance
            /// with the original.
            /// </summary>
            public _c133_ _f29e2_;
            public bool _f29dd_ = true;
            public bool _f91f_ = true;
            /// <summary>
            /// True only when cls equals one whole dot-separated segment of MoName, compared
            /// case-sensitively; for MoName "A.B.C", cls "B" gives true, while "A.B" and "b" give
            /// false. A null or empty MoName gives false.
            /// </summary>
            public bool _f29dc_(string cls) {
                try {
                    if (!string.IsNullOrEmpty(MoName)) {
                        string[] cg = MoName.Split('.');
                        if (cg != null) {
                            foreach (string c in cg) {
                                if (c == cls) return true;
                            }
                        }
                    }
                } catch {
                }
                return false;
            }
            /// <summary>
            /// Deep copy of the parameter context
            /// </summary>
            public _c132_ Clone() {
                // MemberwiseClone copies every field, so reference fields such as _f29e2_ stay
                // shared; only the Parameter dictionary is rebuilt below with a Clone of each
                // entry, so editing the copy's parameters leaves the original's alone.
                _c132_ n = (_c132_)MemberwiseClone();
                if (Parameter != null) {
                    Dictionary<string, ComponentLibrary.ComponentClass.ParameterBase> newMo = new Dictionary<string, ComponentLibrary.ComponentClass.ParameterBase>(Parameter.Count);
                    foreach (string key in Parameter.Keys) {
                        newMo.Add(key, Parameter[key].Clone());
                    }
                    n.Parameter = newMo;
                }
                return n;
            }
            /// <summary>
            /// Returns a parameter entry with the specified name,
            /// or if not found, the first entry which
            /// has the specified display name
            /// </summary>
            public ComponentLibrary.ComponentClass.ParameterBase _f9b9_(string name) {
                try {
                    if (Parameter != null) {
                        // The exact key wins; only when no key matches is every value scanned, and
                        // the first one whose display_name equals name, in the dictionary's
                        // enumeration order, is returned.
                        if (Parameter.ContainsKey(name)) return Parameter[name];
                        foreach (ComponentLibrary.ComponentClass.ParameterBase p in Parameter.Values) if (p.display_name == name) return p;
                    }
                } catch {
                }
                return null;
            }
            /// <summary>
            /// Returns a parameter entry with the specified display name
            /// </summary>
            public ComponentLibrary.ComponentClass.ParameterBase _f2a06_(string display_name) {
                try {
                    if (Parameter != null) {
                        foreach (ComponentLibrary.ComponentClass.ParameterBase p in Parameter.Values) if (p.display_name == display_name) return p;
                    }
                } catch {
                }
                return null;
            }
            /// <summary>
            /// Returns whether a boolean parameter with the given name
            /// does exist, and if so, the value of this parameter.
            /// </summary>
            public bool _f2a07_(string name) {
                // A false result can mean a missing entry, an entry of another type or a stored
                // false. If the key matches an entry of another type, the display-name search is
                // not tried, because _f9b9_ already returned that entry.
                ComponentLibrary.ComponentClass.ParameterBase o = _f9b9_(name);
                if (o != null && o is ComponentLibrary.ComponentClass._c19a_) return ((ComponentLibrary.ComponentClass._c19a_)o).boolValue;
                return false;
            }
            /// <summary>
            /// Returns whether a real parameter with the given name
            /// does exist, and if so, its value in MO units
            /// </summary>
            public bool _f2a08_(string name, out double val) {
                // val is set on every path, to 0 when no real parameter is found, so callers must
                // check the returned flag rather than the value.
                ComponentLibrary.ComponentClass.ParameterBase o = _f9b9_(name);
                if (o != null && o is ComponentLibrary.ComponentClass.FTParameterReal) {
                    val = ((ComponentLibrary.ComponentClass.FTParameterReal)o).GetMoUnitValue();
                    return true;
                }
                val = 0;
                return false;
            }
            /// <summary>
            /// Returns whether an integer parameter, or a string parameter with a mapped value,
            /// does exist with the given name, and if so, its integer value
            /// </summary>
            public bool _f2a09_(string name, out int val) {
                // An integer entry returns its value directly. A string entry counts only if its
                // text is a key of mo_value_mapping: text T mapped to 2 gives val 2 and true,
                // while unmapped or empty text gives 0 and false.
                ComponentLibrary.ComponentClass.ParameterBase o = _f9b9_(name);
                if (o != null && o is ComponentLibrary.ComponentClass.FTParameterInt) {
                    val = ((ComponentLibrary.ComponentClass.FTParameterInt)o).intValue; return true;
                } else if (o != null && o is ComponentLibrary.ComponentClass._c199_) {
                    string text = ((ComponentLibrary.ComponentClass._c199_)o).stringValue;
                    if (!string.IsNullOrEmpty(text) && o.mo_value_mapping != null && o.mo_value_mapping.ContainsKey(text)) {
                        val = o.mo_value_mapping[text];
                        return true;
                    }
                }
                val = 0;
                return false;
            }
            /// <summary>
            /// Returns the text of a string parameter with the given name,
            /// or null if there is none
            /// </summary>
            public string GetStringParameter(string name) {
                // Like the other getters, this takes whatever _f9b9_ returns, so a key match of
                // another type yields null even if a string entry has that display name.
                ComponentLibrary.ComponentClass.ParameterBase o = _f9b9_(name);
                if (o != null && o is ComponentLibrary.ComponentClass._c199_)
                    return ((ComponentLibrary.ComponentClass._c199_)o).stringValue;
                return null;
            }
            /// <summary>
            /// Finds the entry the same way as _f9b9_, sets its _f2d6b_ flag to val, and returns it
            /// only if it is real-typed, after passing real_value to _f2dd3_.
            /// </summary>
            public ComponentLibrary.ComponentClass.FTParameterReal _f2a0b_(string name, bool val, double real_value) {
                if (Parameter != null) {
                    if (Parameter.ContainsKey(name)) {
                        ComponentLibrary.ComponentClass.ParameterBase p = Parameter[name];
                        // The flag is written before the type check. A key match that is not real
                        // still keeps the new flag, and the display-name scan that follows also
                        // flags each non-real match it passes, so null can be returned even after
                        // some entries changed.
                        p._f2d6b_ = val;
                        if (p is ComponentLibrary.ComponentClass.FTParameterReal) {
                            ComponentLibrary.ComponentClass.FTParameterReal r = (ComponentLibrary.ComponentClass.FTParameterReal)p;
                            r._f2dd3_(real_value);
                            return r;
                        }
                    }
                    foreach (ComponentLibrary.ComponentClass.ParameterBase p in Parameter.Values) {
                        if (p.display_name == name) {
                            p._f2d6b_ = val;
                            if (p is ComponentLibrary.ComponentClass.FTParameterReal) {
                                ComponentLibrary.ComponentClass.FTParameterReal r = (ComponentLibrary.ComponentClass.FTParameterReal)p;
                                r._f2dd3_(real_value);
                                return r;
                            }
                        }
                    }
                }
                return null;
            }
            /// <summary>
            /// Each SetParameter overload sets only an entry of a compatible type. A key match of the
            /// wrong type falls through to the display-name search, and null means nothing was set.
            /// </summary>
            public ComponentLibrary.ComponentClass.ParameterBase SetParameter(string name, bool val) {
                if (Parameter != null) {
                    if (Parameter.ContainsKey(name)) {
                        ComponentLibrary.ComponentClass.ParameterBase p = Parameter[name];
                        if (p is ComponentLibrary.ComponentClass._c19a_) {
                            p.SetValue(val);
                            return p;
                        }
                    }
                    foreach (ComponentLibrary.ComponentClass.ParameterBase p in Parameter.Values) {
                        if (p.display_name == name && p is ComponentLibrary.ComponentClass._c19a_) {
                            p.SetValue(val);
                            return p;
                        }
                    }
                }
                return null;
            }
            /// <summary>
            /// Integer and real entries both accept an int, so the same name may resolve to either
            /// type here.
            /// </summary>
            public ComponentLibrary.ComponentClass.ParameterBase SetParameter(string name, int val) {
                if (Parameter != null) {
                    if (Parameter.ContainsKey(name)) {
                        ComponentLibrary.ComponentClass.ParameterBase p = Parameter[name];
                        if (p is ComponentLibrary.ComponentClass.FTParameterInt || p is ComponentLibrary.ComponentClass.FTParameterReal) {
                            p.SetValue(val, "");
                            return p;
                        }
                    }
                    foreach (ComponentLibrary.ComponentClass.ParameterBase p in Parameter.Values) {
                        if (p.display_name == name && (p is ComponentLibrary.ComponentClass.FTParameterInt || p is ComponentLibrary.ComponentClass.FTParameterReal)) {
                            p.SetValue(val, "");
                            return p;
                        }
                    }
                }
                return null;
            }
            /// <summary>
            /// Same matching as the int overload; integer and real entries both receive the double.
            /// </summary>
            public ComponentLibrary.ComponentClass.ParameterBase SetParameter(string name, double val) {
                if (Parameter != null) {
                    if (Parameter.ContainsKey(name)) {
                        ComponentLibrary.ComponentClass.ParameterBase p = Parameter[name];
                        if (p is ComponentLibrary.ComponentClass.FTParameterInt || p is ComponentLibrary.ComponentClass.FTParameterReal) {
                            p.SetValue(val, "");
                            return p;
                        }
                    }
                    foreach (ComponentLibrary.ComponentClass.ParameterBase p in Parameter.Values) {
                        if (p.display_name == name && (p is ComponentLibrary.ComponentClass.FTParameterInt || p is ComponentLibrary.ComponentClass.FTParameterReal)) {
                            p.SetValue(val, "");
                            return p;
                        }
                    }
                }
                return null;
            }
            /// <summary>
            /// Only string entries are accepted, so a numeric entry with this name is left
            /// unchanged and null comes back.
            /// </summary>
            public ComponentLibrary.ComponentClass.ParameterBase SetParameter(string name, string val) {
                if (Parameter != null) {
                    if (Parameter.ContainsKey(name)) {
                        ComponentLibrary.ComponentClass.ParameterBase p = Parameter[name];
                        if (p is ComponentLibrary.ComponentClass._c199_) {
                            p.SetValue(val, "");
                            return p;
                        }
                    }
                    foreach (ComponentLibrary.ComponentClass.ParameterBase p in Parameter.Values) {
                        if (p.display_name == name && p is ComponentLibrary.ComponentClass._c199_) {
                            p.SetValue(val, "");
                            return p;
                        }
                    }
                }
                return null;
            }
            /// <summary>
            /// Holds a version number and up to three text fields, filled either from a packed byte
            /// block or from a '\0'-separated string; on any failure the fields are left at 0 and
            /// null.
            /// </summary>
            public class _c133_ {
                public int version;
                public string _f29de_, _f29df_, _f29e0_;
                public byte[] binary;
                public _c133_(byte[] ori_bytes, int v) {
                    try
                    {
                        // The transform runs on a copy, so the caller's array is untouched and
                        // binary below keeps the original bytes.
                        byte[] data = (byte[])ori_bytes.Clone();
                        int len = data.Length;
                        // The first three bytes are XORed with multiples of the length reduced
                        // modulo 255; for a length of 300 they are XORed with 45, 90 and 135.
                        // Bytes 3, 4 and 8 get fixed values.
                        data[0] ^= (byte)(len % 255);
                        data[1] ^= (byte)((len * 2) % 255);
                        data[2] ^= (byte)((len * 3) % 255);
                        data[3] ^= 125;
                        data[4] ^= 200;
                        data[8] ^= 88;
                        // From index 9 each byte is XORed with (len * i) % 255; for a length of
                        // 300, byte 10 is XORed with 3000 % 255 = 195. An array shorter than 9
                        // bytes fails on the fixed indexes above and ends in the catch.
                        for (int i = 9; i < len; i++)
                            data[i] ^= (byte)(((len * i) % 255));
                        using (MemoryStream dat = new MemoryStream(data))
                        {
                            // The transformed bytes must form a GZip stream; anything else throws
                            // and lands in the catch.
                            using (System.IO.Compression.GZipStream sr = new System.IO.Compression.GZipStream(dat,
                                System.IO.Compression.CompressionMode.Decompress, false))
                            {
                                StringBuilder sb = new StringBuilder();
                                Decoder decoder = Encoding.UTF8.GetDecoder();
                                byte[] buffer = new byte[1000];
                                // GetMaxCharCount sizes the char buffer so that a full 1000-byte
                                // chunk always fits after decoding.
                                char[] chars = new char[Encoding.UTF8.GetMaxCharCount(buffer.Length)];
                                int charread; 
                                // One Decoder is reused across reads, so a multi-byte UTF-8
                                // character split between two chunks is kept and completed on the
                                // next read rather than garbled.
                                while ((charread = sr.Read(buffer, 0, buffer.Length)) > 0)
                                {
                                    int decoded = decoder.GetChars(buffer, 0, charread, chars, 0);
                                    sb.Append(chars, 0, decoded);
                                }
                                string s = sb.ToString();
                                string[] sp = s.Split('\0');
                                // With fewer than two parts, nothing is assigned, so version stays
                                // 0 and binary stays null even though decompression succeeded.
                                if (sp.Length > 1)
                                {
                                    _f29de_ = sp[0];
                                    _f29df_ = sp[1];
                                    version = v;
                                    binary = ori_bytes;
                                }
                                if (sp.Length > 2)
                                    _f29e0_ = sp[2];
                            }
                        }
                    }
                    catch
                    {
                        // Reached for null or too-short input, data that is not GZip, or any
                        // decode error; the fields are reset so a half-filled object is not kept.
                        version = 0;
                        _f29de_ = _f29df_ = null;
                        binary = null;
                    }
                }
                public _c133_(string embed_str) {
                    try {
                        if (!string.IsNullOrEmpty(embed_str)) {
                            string[] sp = embed_str.Split('\0');
                            // Exactly three parts are required, version text first; any other
                            // count leaves every field at its default.
                            if (sp.Length == 3) {
                                version = int.Parse(sp[0]);
                                _f29de_ = sp[1];
                                _f29df_ = sp[2];
                            }
                        }
                    } catch {
                        // int.Parse throws on a non-numeric first part, and this resets the
                        // fields.
                        version = 0;
                        _f29de_ = _f29df_ = null;
                    }
                }
            }
        }
        public class _c134_ {
            public string _fe85_;
            public bool _f2a0d_, _f2a0e_;
            public bool _f2a0f_ {
                get {
                    try
                    {
                        // The key is upper-cased before the lookup, so SymbolSpecification only
                        // matches if its keys are stored upper-case.
                        if (_fe85_ != null && SharedResources.SymbolSpecification != null && 
                            SharedResources.SymbolSpecification.ContainsKey(_fe85_.ToUpper()))
                        {
                            _c1a0_ symspec = SharedResources.SymbolSpecification[_fe85_.ToUpper()];
                            // True only when a specification exists for the name and its _f2dfb_
                            // is set; a missing entry or any exception also gives false.
                            if (symspec._f2dfb_ != null)
                                return true;
                            return false;
                        }
                    }
                    catch { }
                    return false;
                }
            }

            public bool _f2a10_ {
                get {
                    try
                    {
                        // This literal comparison is case-sensitive, unlike the upper-cased lookup
                        // in _f2a0f_, so "Solenoid-Coil" does not count.
                        return _f2a0d_ || (_fe85_ != null && _fe85_ == "solenoid-coil");
                    }
                    catch { }
                    return false;
                }
            }
            /// <summary>
            /// MemberwiseClone makes a shallow copy, so both objects share the same string
            /// instance.
            /// </summary>
            public _c134_ Clone() {
                try {
                    return (_c134_)MemberwiseClone();
                } catch { }
                return null;
            }
        }
        /// <summary>
        ///    Hyperlink action types that may be related to a component
        /// </summary>
        public class Hyperlink {
            public enum _f2a11_ { None, _e161_, _e162_, _e163_, _e164_, _e165_ };
            public enum _f2a12_ { None, _e166_, _e167_, _e168_, _e169_, _e16a_ };
            public _f2a11_ _f2a13_;
            public _f2a12_ _fe7c_;
            public string obj;
            public Hyperlink(_f2a11_ target_type, string target, _f2a12_ action) {
                _f2a13_ = target_type;
                _fe7c_ = action;
                obj = target;
            }
            /// <summary>
            /// Only the action _fe7c_ picks the text; the target type and target are ignored, and
            /// None gives an empty string.
            /// </summary>
            public override string ToString() {
                switch (_fe7c_) {
                    case _f2a12_._e166_: return "Goto Object";
                    case _f2a12_._e167_: return "Goto Page";
                    case _f2a12_._e168_: return "Object Properties...";
                    case _f2a12_._e169_: return "Page Properties...";
                    case _f2a12_._e16a_: return "Display Tool Tip";
                    default: return "";
                }
            }
        }
        /// <summary>
        ///    A class that is used when a set of components is about to be imported
        ///    to a page. It specifies how often a symbol has been imported, with which
        ///    parameter set and under which name
        /// </summary>
        public class _c136_ {
            public int count;
            public string sym_name;
            public string _f2a14_;
        }
        /// <summary>
        /// Contains any additional information
        ///    imported from other file formats
        /// </summary>
        public partial class ComponentAttribute {
            /// <summary>
            /// Set only by the four-argument constructor and exposed read-only through id, so
            /// attributes made with three arguments have a null id.
            /// </summary>
            private string _f831_;
            public string name, _f2a15_,_f2a16_,_f2a17_, value, comment;
            public bool inherited;
            public FTComponent _f2a18_;
            public FTComponent.ComponentAttribute _f26ab_;
            public bool _f2a19_;
            public string id
            {
                get { return _f831_; }
            }
            public override string ToString() {
                // Without an id the text is built from name and value, so name "U" and value "5"
                // give "U = 5".
                return String.IsNullOrEmpty(id) ? name + " = " + value : id;
            }
            public bool _f2a1a_ {
                get {
                    // Both tests must hold: name must start with FTConst._f2f4e_ and comment with
                    // FTConst._f2f4f_; a null name or comment gives false.
                    if (name != null && comment != null && name.StartsWith(FTConst._f2f4e_)) return comment.StartsWith(FTConst._f2f4f_);
                    return false;
                }
            }
            /// <summary>
            /// Read from SharedResources._f25a8_ when each instance is built, before the
            /// constructor body runs; Clone keeps the copied value unless a new one is requested.
            /// </summary>
            public long ID = SharedResources._f25a8_;
            public ComponentAttribute(string name_str, string value_str, string comment_str) {
                name = name_str;
                value = value_str;
                comment = comment_str;
            }
            public ComponentAttribute(string id_str, string name_str, string value_str, string comment_str) {
                _f831_ = id_str;
                name = name_str;
                value = value_str;
                comment = comment_str;
            }
            public ComponentAttribute Clone(bool new_id) {
                // MemberwiseClone copies every field, including the source's old _f26ab_ link,
                // which is replaced just below.
                ComponentAttribute ret = (ComponentAttribute)MemberwiseClone();
                if (new_id) ret.ID = SharedResources._f25a8_;
                // Original and clone point at each other afterwards; a later Clone of the same
                // source replaces its link with the newest copy.
                _f26ab_ = ret;
                ret._f26ab_ = this;
                return ret;
            }
        }
    }
}
