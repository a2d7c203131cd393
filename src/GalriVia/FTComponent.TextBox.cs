/*
 * Models a component's graphics for measuring, drawing and editing: a text box with its lines and
 * layer data, and methods that size, fill and draw either that text box or a stack of primitive
 * layers. FTTextBox keeps its text lines, a second string list with long ids that survive
 * reassignment, a text type switched through boolean properties, and a validity flag that _f2766_
 * checks and the Lines setter clears. ComponentGraphics combines the shared state origin, extent,
 * _f0_/_f1_ scale, rotation, Layers and text_box. GetRealExtent turns that state into a bounding
 * rectangle; _f2751_ caches it and _f2754_ fits extent and origin to it. AddPrimitives and
 * SetPrimitives fill layers by index or name, and Draw renders the text box or each visible layer.
 */
using System;
using System.Collections;
using System.Drawing;

namespace GalriVia {
    public partial class FTComponent: FTObject, IEnumerable {
        public partial class ComponentGraphics {
            /// <summary>
            /// Plain data holder: an id, a description and an array of _c12a_ options, plus a
            /// string field that starts empty rather than null.
            /// </summary>
            public class _c129_ {
                public class _c12a_ {
                    public string id;
                    public string descr;
                    public string _f270a_;
                    public string _f270b_;
                    public bool _f270c_;
                    /// <summary>
                    /// Shows the option as descr passed through SharedResources.TransProg, so any
                    /// list or control that calls ToString displays that text instead of the id.
                    /// </summary>
                    public override string ToString() {
                        return SharedResources.TransProg(descr);
                    }
                }
                public string _f270d_ = "";
                public string id;
                public string descr;
                public _c12a_ [] options;
            }
            public static bool _f273f_ = true;
            public class _c12b_ {
                internal bool _f2724_;
                internal double _f2725_;
                internal double _f2726_;
                internal double _f2727_;
                internal double _f2728_;
            }
            public partial class FTTextBox {
                public bool _f2764_;
                public bool ellipsis;
                public string _f110d_;
                public string[] _f2767_;
                /// <summary>
                /// Clears the flag that _f2766_ requires, so every _f2766_ call returns false until
                /// something sets _f277f_._f2086_ again.
                /// </summary>
                public void _f2765_() {
                    _f277f_._f2086_ = false;
                }
                /// <summary>
                /// Returns true only when _f33e_ exists, the _f277f_._f2086_ flag is set and the
                /// zoom, _f860_, _f861_, colour and _f85f_ stored in _f33e_ all match the arguments
                /// within FTCompare tolerance. If SharedResources._f250d_ was false when the box
                /// was built or cloned, _f33e_ is null and the result is always false.
                /// </summary>
                public bool _f2766_(double zoom, double _f860_, double _f861_, double _f85f_, Color color) {
                    if (_f33e_ != null && _f277f_._f2086_ && FTCompare.AlmostEqual(_f33e_.zoom, zoom) && FTCompare.AlmostEqual(_f33e_._f860_, _f860_) && FTCompare.AlmostEqual(_f33e_._f861_, _f861_) && FTCompare.ColorEqual(_f33e_.color, color)) return FTCompare.AlmostEqual(_f33e_._f85f_, _f85f_);
                    return false;
                }
                /// <summary>
                /// Private so that every write goes through the Lines setter, which drops the
                /// derived state in _f277f_.
                /// </summary>
                private string[] _f2768_;
                /// <summary>
                /// Backing field of _f276a_. _f276c_ runs parallel to it, one long id per entry,
                /// with -1 for entries that had no earlier id; it may also be null.
                /// </summary>
                public string[] _f2769_;
                public long[] _f276c_;
                public string[] _f124d_;
                public bool _f276e_;
                public FTCircuit._cf5_ _f276f_;
                public FTCircuit._c100_ PartsListSettings;
                public FTCircuit._cf7_ TerminalAssignmentDiagram;
                public FTCircuit._cf8_ CableMap;
                public FTCircuit._cfd_ CableList;
                public FTCircuit._cfe_ ConnectionList;
                public FTCircuit._cff_ SwitchingElementsTable;
                public FTCircuit._cf6_ _f2770_;
                public _c1ce_ _f2771_;
                public int _f2772_;
                public FontStyle _fade_;
                /// <summary>
                /// Assigning new lines disposes _f277f_._f2762_, sets it to null and clears
                /// _f2086_, so state built from the old text is not reused and _f2766_ reports
                /// false.
                /// </summary>
                public string[] Lines {
                    get { return _f2768_; }
                    set {
                        _f2768_ = value;
                        if (_f277f_._f2762_ != null)
                        {
                            _f277f_._f2762_.Dispose();
                            _f277f_._f2762_ = null;
                        }
                        _f277f_._f2086_ = false;
                    }
                }
                /// <summary>
                /// The setter carries ids across a change of list by matching strings. Example: old
                /// list {"A","B"} with ids {5,7}, new list {"B","C","A"} gives ids {7,-1,5}.
                /// </summary>
                public string[] _f276a_ {
                    get { return _f2769_; }
                    set {
                        Hashtable previousIds = null;
                        try {
                            // Old ids are read only when both arrays exist and have equal length;
                            // otherwise previousIds stays null and the ids end up null.
                            if ((_f276c_ != null) && (_f2769_ != null) && _f276c_.Length == _f2769_.Length) {
                                previousIds = new Hashtable(_f276c_.Length);
                                for (Int32 i = 0; i < _f276c_.Length; i++)
                                    if (previousIds.ContainsKey(_f2769_[i]) == false)
                                        previousIds.Add(_f2769_[i], _f276c_[i]);
                            }
                        } catch {}
                        _f2769_ = value;
                        // A null or empty new list, or no previous mapping, leaves _f276c_ null
                        // instead of an array of -1.
                        try {
                            if (_f2769_ != null && _f2769_.Length > 0 && previousIds != null) {
                                _f276c_ = new long[_f2769_.Length];
                                for (Int32 i = 0; i < _f2769_.Length; i++) {
                                    string key = _f2769_[i];
                                    // Hashtable cannot hold a null key, so null entries get -1
                                    // without a lookup.
                                    if (key != null && previousIds.ContainsKey(key))
                                        _f276c_[i] = (long) previousIds[key];
                                    else
                                        _f276c_[i] = -1;
                                }
                            } else _f276c_ = null;
                        } catch {
                            // Any failure leaves the ids null rather than half filled.
                            _f276c_ = null;
                        }
                    }
                }
                /// <summary>
                /// True when at least one text line holds visible characters.
                /// </summary>
                public bool tbox_nonempty {
                    get {
                        // IsNullOrWhiteSpace also covers null entries, so a null Lines, an empty
                        // array or all-blank lines give false.
                        if (Lines != null) foreach (string line in Lines) if (!string.IsNullOrWhiteSpace(line)) return true;
                        return false;
                    }
                }
                public bool _f276d_ {
                    get {
                        // True only for exactly one line that opens with the RTF header "{\rtf"
                        // and closes with "}"; several lines, or one line without the closing
                        // brace, give false.
                        if (Lines != null && Lines.Length == 1 && Lines[0].StartsWith("{\\rtf")) return Lines[0].EndsWith("}");
                        return false;
                    }
                }
                /// <summary>
                /// Each boolean property of this kind maps one TextType value onto text_type. The
                /// getter tests equality; setting true selects that type, and setting false resets
                /// to Normal even when a different type was active. Example: with text_type
                /// CableMap, setting _f2775_ = false also changes it to Normal.
                /// </summary>
                public bool _f2775_ {
                    get { return text_type == TextType._e15a_; }
                    set {
                        if (value)
                            text_type = TextType._e15a_;
                        else
                            text_type = TextType.Normal;
                    }
                }
                /// <summary>
                /// Setting this true only changes text_type; PartsListSettings is created only by
                /// the constructors, so it can stay null for a box switched to _ea6_ this way.
                /// </summary>
                public bool _f2776_ {
                    get { return text_type == TextType._ea6_; }
                    set {
                        if (value)
                            text_type = TextType._ea6_;
                        else
                            text_type = TextType.Normal;
                    }
                }
                /// <summary>
                /// As with the other flags, the TerminalAssignmentDiagram object is not created
                /// here, only by the first constructor.
                /// </summary>
                public bool _f2777_ {
                    get { return text_type == TextType.TerminalAssignmentDiagram; }
                    set {
                        if (value)
                            text_type = TextType.TerminalAssignmentDiagram;
                        else
                            text_type = TextType.Normal;
                    }
                }
                public bool _f2778_ {
                    get { return text_type == TextType.FlexList; }
                    set {
                        if (value)
                            text_type = TextType.FlexList;
                        else
                            text_type = TextType.Normal;
                    }
                }
                public bool _f2779_ {
                    get { return text_type == TextType._e15d_; }
                    set {
                        if (value)
                            text_type = TextType._e15d_;
                        else
                            text_type = TextType.Normal;
                    }
                }
                public bool _f277a_ {
                    get { return text_type == TextType.CableMap; }
                    set {
                        if (value)
                            text_type = TextType.CableMap;
                        else
                            text_type = TextType.Normal;
                    }
                }
                public bool _f277b_ {
                    get { return text_type == TextType.CableList; }
                    set {
                        if (value)
                            text_type = TextType.CableList;
                        else
                            text_type = TextType.Normal;
                    }
                }
                public bool _f277c_ {
                    get { return text_type == TextType._e15c_; }
                    set {
                        if (value)
                            text_type = TextType._e15c_;
                        else
                            text_type = TextType.Normal;
                    }
                }
                public bool _f277d_ {
                    get { return text_type == TextType._e15b_; }
                    set {
                        if (value)
                            text_type = TextType._e15b_;
                        else
                            text_type = TextType.Normal;
                    }
                }
                public bool _f26d1_ {
                    get { return text_type == TextType.SwitchingElementsTable; }
                    set {
                        if (value)
                            text_type = TextType.SwitchingElementsTable;
                        else
                            text_type = TextType.Normal;
                    }
                }
                /// <summary>
                /// Created only when SharedResources._f250d_ is true at the moment of construction;
                /// when null, _f2766_ always reports false.
                /// </summary>
                private _c14b_ _f33e_ = SharedResources._f250d_ ? new _c14b_() : null;
                public bool _f2763_ = true;
                public string font_name = "Arial";
                public double height = 12;
                public Color color = Color.Black;
                public HorizontalAlign _f2773_ = HorizontalAlign.Left;
                public VerticalAlign _f2774_ = VerticalAlign.Top;
                public TextType text_type = TextType.Normal;
                public bool _f651_;
                /// <summary>
                /// Holds the validity flag and the disposable _f2762_. Clone installs a fresh
                /// instance when copy_text_strings is true.
                /// </summary>
                private _s21_ _f277f_ = new _s21_();
                public bool _f277e_;
                /// <summary>
                /// Converts the adjustment value with ComponentGraphics._f2734_, the same
                /// conversion the second constructor uses.
                /// </summary>
                public void _f2780_(ADJUSTMENTTYPE adj) {
                    _f2773_ = FTComponent.ComponentGraphics._f2734_(adj);
                }
                public FTTextBox() {}
                /// <summary>
                /// Lines is set first. For every non-Normal type the same array also goes to
                /// _f276a_; since _f276c_ is still null at that point, no ids are carried over and
                /// _f276c_ stays null.
                /// </summary>
                public FTTextBox(string[] lines,string _f705_,double h,FontStyle style,double rot,Color col,HorizontalAlign hadj,VerticalAlign vadj,FTComponent.ComponentGraphics.FTTextBox.TextType type) {
                    // Lines and _f276a_ then refer to one array object, so changing an element
                    // through either one changes both.
                    Lines = lines;
                    if (type != FTComponent.ComponentGraphics.FTTextBox.TextType.Normal)
                        _f276a_ = lines;
                    font_name = _f705_;
                    height = h;
                    _fade_ = style;
                    color = col;
                    _f2773_ = hadj;
                    _f2774_ = vadj;
                    text_type = type;
                    // A matching settings object is created only for _ea6_,
                    // TerminalAssignmentDiagram, CableMap and SwitchingElementsTable; the other
                    // settings fields stay null.
                    if (type == FTComponent.ComponentGraphics.FTTextBox.TextType._ea6_)
                        PartsListSettings = new FTCircuit._c100_();
                    else if (type == FTComponent.ComponentGraphics.FTTextBox.TextType.TerminalAssignmentDiagram)
                        TerminalAssignmentDiagram = new FTCircuit._cf7_();
                    else if (type == FTComponent.ComponentGraphics.FTTextBox.TextType.CableMap)
                        CableMap = new FTCircuit._cf8_();
                    else if (type == FTComponent.ComponentGraphics.FTTextBox.TextType.SwitchingElementsTable)
                        SwitchingElementsTable = new FTCircuit._cff_();
                }
                /// <summary>
                /// Differs from the overload above in two ways: the alignments arrive as
                /// ADJUSTMENTTYPE and go through _f2734_/_f2735_, and only _ea6_ gets a settings
                /// object.
                /// </summary>
                public FTTextBox(string[] lines,string _f705_,double h,FontStyle style,double rot,Color col,ADJUSTMENTTYPE hadj,ADJUSTMENTTYPE vadj,FTComponent.ComponentGraphics.FTTextBox.TextType type) {
                    Lines = lines;
                    if (type != FTComponent.ComponentGraphics.FTTextBox.TextType.Normal)
                        _f276a_ = lines;
                    font_name = _f705_;
                    height = h;
                    _fade_ = style;
                    color = col;
                    _f2773_ = FTComponent.ComponentGraphics._f2734_(hadj);
                    _f2774_ = FTComponent.ComponentGraphics._f2735_(vadj);
                    text_type = type;
                    if (type == FTComponent.ComponentGraphics.FTTextBox.TextType._ea6_)
                        PartsListSettings = new FTCircuit._c100_();
                }
                /// <summary>
                /// MemberwiseClone copies references, so with copy_text_strings false the copy
                /// shares its arrays, settings objects, _f33e_ and _f277f_ with the original. With
                /// true, arrays and settings objects are copied, _f2771_ is cleared and fresh cache
                /// objects are made.
                /// </summary>
                public FTComponent.ComponentGraphics.FTTextBox Clone(bool copy_text_strings) {
                    FTComponent.ComponentGraphics.FTTextBox ftTextBox = (FTComponent.ComponentGraphics.FTTextBox)this.MemberwiseClone();
                    if(copy_text_strings)
                    {
                        ftTextBox._f2771_ = null;
                        // This must come before Lines is assigned. The Lines setter disposes
                        // _f277f_._f2762_, and while the copy still holds the original's value it
                        // would dispose the original's object.
                        ftTextBox._f277f_ = new _s21_();
                        ftTextBox.font_name = this.font_name;
                        if(this.Lines != null)
                        {
                            // The setter runs on the empty new array first, and the strings are
                            // then copied into it element by element.
                            ftTextBox.Lines = new string[this.Lines.Length];
                            for(int index = 0; index < this.Lines.Length; ++index)
                                ftTextBox.Lines[index] = this.Lines[index];
                        }
                        if(this._f276a_ != null)
                        {
                            // At this point the setter sees an array of nulls, so it produces all
                            // -1 ids, or null when the original had no ids. The exact ids are
                            // copied from the original just below.
                            ftTextBox._f276a_ = new string[this._f276a_.Length];
                            for(int index = 0; index < this._f276a_.Length; ++index)
                                ftTextBox._f276a_[index] = this._f276a_[index];
                            if(this._f276c_ != null)
                            {
                                ftTextBox._f276c_ = new long[this._f276c_.Length];
                                for(int index = 0; index < this._f276c_.Length; ++index)
                                    ftTextBox._f276c_[index] = this._f276c_[index];
                            }
                        }
                        // _f2767_ is copied the same way, so the copy and the original no longer
                        // share this array.
                        if(this._f2767_ != null)
                        {
                            ftTextBox._f2767_ = new string[this._f2767_.Length];
                            for(int index = 0; index < this._f2767_.Length; ++index)
                                ftTextBox._f2767_[index] = this._f2767_[index];
                        }
                        if(this.PartsListSettings != null)
                            ftTextBox.PartsListSettings = this.PartsListSettings.Clone();
                        if(this.TerminalAssignmentDiagram != null)
                            ftTextBox.TerminalAssignmentDiagram = this.TerminalAssignmentDiagram.Clone();
                        if(this.CableMap != null)
                            ftTextBox.CableMap = this.CableMap.Clone();
                        if(this.CableList != null)
                            ftTextBox.CableList = this.CableList.Clone();
                        if(this.ConnectionList != null)
                            ftTextBox.ConnectionList = this.ConnectionList.Clone();
                        if(this.SwitchingElementsTable != null)
                            ftTextBox.SwitchingElementsTable = this.SwitchingElementsTable.Clone();
                        if(this._f2770_ != null)
                            ftTextBox._f2770_ = this._f2770_.Clone();
                        if(this._f276f_ != null)
                            ftTextBox._f276f_ = this._f276f_.Clone();
                        // The cache object depends on SharedResources._f250d_ at clone time, not
                        // on whether the original had one.
                        ftTextBox._f33e_ = SharedResources._f250d_ ? new _c14b_() : null;
                        // Replaces _f277f_ again after the Lines and _f276a_ assignments above, so
                        // the copy starts with an unset flag and no _f2762_.
                        ftTextBox._f277f_ = new _s21_();
                    }
                    return ftTextBox;
                }
            }
            /// <summary>
            /// Maps the UndoOrigin/UndoExtent rectangle to zoomed, offset coordinates. When _f2715_
            /// or _f2716_ differs from 1, the size is scaled by its absolute value about the
            /// rectangle's centre. Example: X 0, width 100, _f2715_ -0.5, zoom 2, _f3dc_ 10 gives X
            /// (0 + 25) * 2 + 10 = 60 and width 100.
            /// </summary>
            public RectangleD _f2750_(double _f3dc_,double _f3dd_,double zoom) {
                if(FTCompare.AlmostEqual(_f2715_,1) && FTCompare.AlmostEqual(_f2716_, 1))
                    return new RectangleD((UndoOrigin.X) * zoom + _f3dc_,(UndoOrigin.Y) * zoom + _f3dd_,UndoExtent.Width * zoom,UndoExtent.Height * zoom);
                double scaleX = Math.Abs(_f2715_);
                double scaleY = Math.Abs(_f2716_);
                return new RectangleD((UndoOrigin.X + (UndoExtent.Width - UndoExtent.Width * scaleX) / 2) * zoom + _f3dc_,(UndoOrigin.Y + (extent.Height - extent.Height * scaleY) / 2) * zoom + _f3dd_,UndoExtent.Width * scaleX * zoom,UndoExtent.Height * scaleY * zoom);
            }
            /// <summary>
            /// Measures with all seven option flags true and caches the result in _f2713_, which
            /// _f2753_ can also set directly.
            /// </summary>
            public RectangleD _f2751_() {
                GraphicsLayer._c12f_ options = new GraphicsLayer._c12f_(true,true,true,true,true,true,true);
                _f2713_ = GetRealExtent(options);
                return _f2713_;
            }
            /// <summary>
            /// Scales the unzoomed extent by zoom, then adds the offsets. Example: extent
            /// (5,10,20,30), zoom 2, offsets (100,50) gives (110,70,40,60).
            /// </summary>
            public RectangleD _f2751_(double _f3dc_,double _f3dd_,double zoom) {
                RectangleD realExtent = _f2751_();
                return new RectangleD(realExtent.Left * zoom + _f3dc_,realExtent.Top * zoom + _f3dd_,realExtent.Width * zoom,realExtent.Height * zoom);
            }
            /// <summary>
            /// Recomputes the unzoomed extent and converts it with RectangleD.ToRectangle.
            /// </summary>
            public Rectangle _f2752_(Graphics g) {
                return _f2751_().ToRectangle();
            }
            public Rectangle _f2752_(double _f3dc_,double _f3dd_,double zoom) {
                return _f2751_(_f3dc_,_f3dd_,zoom).ToRectangle();
            }
            /// <summary>
            /// Overwrites the cached extent without measuring anything.
            /// </summary>
            public void _f2753_(RectangleD rect) {
                _f2713_ = rect;
            }
            /// <summary>
            /// Fits extent and origin to the content. The content is measured with rotation 0 and
            /// scale 1, scale and rotation are restored, and the box is then moved so that its side
            /// nearer the content stays in place. Any exception is swallowed.
            /// </summary>
            public void _f2754_() {
                try {
                    double savedRotation = this.rotation;
                    double savedScaleX = _f0_;
                    double savedScaleY = _f1_;
                    this.rotation = 0;
                    _f0_ = 1;
                    _f1_ = 1;
                    // _f2765_ is called on every layer before measuring, so nothing measured
                    // earlier is taken over into GetRealExtent.
                    for (Int32 i = 0; i < Layers.Length; i++) {
                        GraphicsLayer layerItem = Layers[i];
                        if (layerItem != null)
                            layerItem._f2765_();
                    }
                    RectangleD realExtent = GetRealExtent();
                    // Scale and rotation must be restored before the anchor math, which uses
                    // savedScaleX/savedScaleY and this.center.
                    _f0_ = savedScaleX;
                    _f1_ = savedScaleY;
                    this.rotation = savedRotation;
                    // Offsets of the content from each side of the current box. Example: origin
                    // (0,0), extent 100x50, content (10,5,60,30) gives left -10, right 30, top -5,
                    // bottom 15.
                    double leftOffset = origin.X - realExtent.X;
                    double rightOffset = leftOffset + extent.Width - realExtent.Width;
                    double topOffset = origin.Y - realExtent.Y;
                    double bottomOffset = topOffset + extent.Height - realExtent.Height;
                    // -1 picks the left (or top) edge when content sits closer to it. In the
                    // example both signs are -1, because |-10| < |30| and |-5| < |15|.
                    double signX = Math.Abs(leftOffset) < Math.Abs(rightOffset) ? -1d : 1d;
                    double signY = Math.Abs(topOffset) < Math.Abs(bottomOffset) ? -1d : 1d;
                    PointD centerForX = this.center;
                    // The anchor is the chosen edge of the old box, scaled about its centre; the
                    // shift makes the same edge of the content box land on it.
                    double anchorX = centerForX.X + signX * extent.Width / 2 * savedScaleX;
                    PointD centerForY = this.center;
                    double anchorY = centerForY.Y + signY * extent.Height / 2 * savedScaleY;
                    double shiftX = anchorX - (realExtent.X + realExtent.Width / 2 + signX * realExtent.Width / 2 * savedScaleX);
                    double shiftY = anchorY - (realExtent.Y + realExtent.Height / 2 + signY * realExtent.Height / 2 * savedScaleY);
                    PointD oldCenter = this.center;
                    extent = realExtent.Extent;
                    // Passes half the summed offsets to the first layer, which is (10,5) in the
                    // example. Layers[0] must exist here, or the catch ends the method.
                    Layers[0]._f2855_((leftOffset + rightOffset) / 2,(topOffset + bottomOffset) / 2);
                    origin = new PointD(realExtent.X + shiftX,realExtent.Y + shiftY);
                    // With a non-zero rotation, moving the centre moves the rotated drawing. The
                    // origin is moved back by the plain delta and forward by the rotated delta;
                    // the RotateCoordinate selector 1 gives the X part and 0 the Y part, as used
                    // here.
                    if (!FTCompare.IsZero(this.rotation) && !FTCompare.AlmostEqual(oldCenter,this.center)) {
                        PointD newCenterX = this.center;
                        double deltaX = newCenterX.X - oldCenter.X;
                        PointD newCenterY = this.center;
                        double deltaY = newCenterY.Y - oldCenter.Y;
                        double rotatedX = FTObject.RotateCoordinate(1,this.rotation,deltaX,deltaY);
                        double rotatedY = FTObject.RotateCoordinate(0,this.rotation,deltaX,deltaY);
                        origin.Offset(-deltaX + rotatedX,-deltaY + rotatedY);
                    }
                } catch { }
            }
            /// <summary>
            /// Looks up the target layer by name and uses its index. An unknown name gets a new
            /// layer through AddLayer, and the last slot of Layers is used. "default0", or a null
            /// Layers array, always targets slot 0.
            /// </summary>
            public bool AddPrimitives(GraphicsLayer.Primitive [] _f60d_,string _f207a_,int add_count) {
                if (Layers != null && _f207a_ != "default0")
                {
                    for (int i = 0; i < Layers.Length; i++)
                    {
                        if (Layers[i] != null && Layers[i].name == _f207a_)
                            return AddPrimitives(_f60d_, i, add_count);
                    }
                    AddLayer(_f207a_);
                    return AddPrimitives(_f60d_, Layers.Length - 1, add_count);
                }
                return AddPrimitives(_f60d_, 0, add_count);
            }
            /// <summary>
            /// Grows Layers to at least num+1 slots, keeping existing entries, and creates the
            /// slot's layer when empty.
            /// </summary>
            public bool AddPrimitives(GraphicsLayer.Primitive [] _f60d_,int num,int add_count) {
                if (Layers == null)
                    Layers = new GraphicsLayer [num+1];
                if (Layers.Length < num+1)
                {
                    GraphicsLayer[] grownLayers = new GraphicsLayer[num+1];
                    Layers.CopyTo(grownLayers, 0);
                    Layers = grownLayers;
                }
                if (Layers[num] == null)
                    Layers[num] = new GraphicsLayer();
                // Returns false without adding anything when the layer already holds primitives;
                // SetPrimitives is the path that replaces contents.
                if (Layers[num].get_prim_count > 0)
                    return false;
                // Unnamed layers get "default" in slot 0 and "default" plus the index elsewhere,
                // e.g. "default3" for slot 3.
                if (Layers[num].name == null)
                {
                    Layers[num].name = "default";
                    if (num > 0)
                        Layers[num].name += num.ToString();
                }
                // When add_count equals the array length the whole array is passed; otherwise the
                // count goes with it to the layer's two-argument SetPrimitives.
                if(_f60d_.Length == add_count)
                    return Layers[num].SetPrimitives(_f60d_);
                else
                    return Layers[num].SetPrimitives(_f60d_, add_count);
            }
            public bool AddPrimitives(GraphicsLayer.Primitive [] _f60d_,int num) {
                return AddPrimitives(_f60d_, num, _f60d_.Length);
            }
            /// <summary>
            /// AddPrimitives refuses a layer that still holds primitives, so _f2891_ is called
            /// first on a non-empty layer. Layers must already be non-null here.
            /// </summary>
            public bool SetPrimitives(GraphicsLayer.Primitive [] _f60d_,int num) {
                if (Layers.Length > num && Layers[num].get_prim_count > 0)
                    Layers[num]._f2891_();
                return AddPrimitives(_f60d_, num, _f60d_.Length);
            }
            /// <summary>
            /// Each primitive is cloned before its colour and thickness are set, so the caller's
            /// array is left unchanged.
            /// </summary>
            public bool SetPrimitives(GraphicsLayer.Primitive [] _f60d_,int num,Color col,double thickness) {
                var arr = new System.Collections.Generic.List<GraphicsLayer.Primitive>(_f60d_.Length);
                foreach (var item in _f60d_)
                {
                    var newItem = item.Clone();
                    newItem.color = col;
                    newItem.thickness = thickness;
                    arr.Add(newItem);
                }
                if (Layers.Length > num && Layers[num].get_prim_count > 0)
                    Layers[num]._f2891_();
                // The count equals the new array's length, so AddPrimitives passes the whole
                // cloned array on.
                return AddPrimitives(arr.ToArray(), num, _f60d_.Length);
            }
            /// <summary>
            /// _f2705_ and _f2706_ are cleared on the copy, so it has no child list and no colour
            /// override. When a text box exists, only the text box is cloned and the copy keeps the
            /// original's Layers array; copy_primitives becomes the text box's copy_text_strings.
            /// </summary>
            public ComponentGraphics Clone(bool copy_primitives,bool new_id) {
                ComponentGraphics componentGraphics = (ComponentGraphics)this.MemberwiseClone();
                componentGraphics._f2705_ = null;
                componentGraphics._f2706_ = null;
                if(this.text_box != null)
                    componentGraphics.text_box = this.text_box.Clone(copy_primitives);
                else if(this.Layers != null)
                {
                    componentGraphics.Layers = new GraphicsLayer[this.Layers.Length];
                    for(int layer = 0; layer < this.Layers.Length; ++layer)
                    {
                        if(this.Layers[layer] != null)
                            componentGraphics.Layers[layer] = this.Layers[layer].Clone(copy_primitives, new_id);
                    }
                }
                if(this._e13b_ != null)
                    componentGraphics._e13b_ = this._e13b_.Clone(copy_primitives);
                return componentGraphics;
            }
            /// <summary>
            /// Draws one primitive in the given colour by swapping it into prim._f24eb_ and
            /// restoring the old value afterwards. A text box ignores layer and prim and is drawn
            /// whole. The result is always true.
            /// </summary>
            public bool _f28c0_(Graphics g,GraphicsLayer layer,GraphicsLayer.Primitive prim,Color color,double zoom,PointF _f2f2_,GraphicsLayer._c12f_ options) {
                if (text_box != null) {
                    text_box.Draw(g,origin,new SizeD(extent.Width,extent.Height),_f0_,_f1_,rotation,zoom,_f2f2_,color,options._f2888_);
                } else {
                    Color color2 = prim._f24eb_;
                    prim._f24eb_ = color;
                    layer.Draw(g,prim,origin,new PointD(extent.Width / 2,extent.Height / 2),_f0_,_f1_,rotation,zoom,_f2f2_,options);
                    prim._f24eb_ = color2;
                }
                return true;
            }
            /// <summary>
            /// Draws a whole layer, or the text box, in this component's own colour without the
            /// overrides that Draw applies; always returns true.
            /// </summary>
            public bool _f28c1_(Graphics g,GraphicsLayer layer,double zoom,PointF _f2f2_,GraphicsLayer._c12f_ options) {
                if (text_box != null)
                    text_box.Draw(g,origin,new SizeD(extent.Width,extent.Height),_f0_,_f1_,rotation,zoom,_f2f2_,color,options._f2888_);
                else
                    layer.Draw(g,origin,new PointD(extent.Width / 2,extent.Height / 2),_f0_,_f1_,rotation,zoom,_f2f2_,options,color);
                return true;
            }
            public bool Draw(Graphics g,double zoom,PointF _f2f2_,GraphicsLayer._c12f_ options) {
                if (!visible)
                    return false;
                // NoScroll drops the scroll offset; NoZoom draws at zoom 1, or at
                // SharedResources.dpi_scale when that exceeds 1.05.
                if((_f272e_ & _f2723_.NoScroll) != 0)
                    _f2f2_ = new PointF();
                if ((_f272e_ & _f2723_.NoZoom) != 0)
                {
                    zoom = 1;
                    if(SharedResources.dpi_scale > 1.05)
                        zoom = SharedResources.dpi_scale;
                }
                // Colour precedence: the component's own colour, replaced by _f270f_().color when
                // _f2706_ exists with a non-transparent colour. For a text box a non-transparent
                // options._f10f5_ then wins; otherwise, when options._f36c_ is set, black text is
                // drawn white.
                Color drawColor = this.color;
                if (_f2706_ != null && !FTCompare.ColorEqual(_f2706_.color,Color.Transparent))
                    drawColor = _f270f_().color;
                if (text_box != null) {
                    if(!FTCompare.ColorEqual(options._f10f5_, Color.Transparent))
                        drawColor = options._f10f5_;
                    else if (options._f36c_ && FTCompare.ColorEqual(text_box.color, Color.Black))
                        drawColor = Color.White;
                    text_box.Draw(g,origin,new SizeD(extent.Width,extent.Height),_f0_,_f1_,rotation,zoom,_f2f2_,drawColor,options._f2888_);
                } else if (Layers != null) {
                    for (int i = 0; i < Layers.Length; i++) {
                        GraphicsLayer layerItem = Layers[i];
                        if (layerItem != null && layerItem.visible) {
                            double scaleX = this._f0_;
                            double scaleY = this._f1_;
                            double layerRotation = this.rotation;
                            // Writes the per-layer table, or null, into the shared options object
                            // before each layer draws, so options._f207b_ afterwards holds the
                            // value for the last visible layer.
                            if (options._f2885_ != null)
                                if (options._f2885_.ContainsKey(layerItem.name))
                                    options._f207b_ = (Hashtable)options._f2885_[layerItem.name];
                                else options._f207b_ = null;
                            PointD point = origin;
                            try {
                                // A layer named "CAM" with exactly three primitives is drawn
                                // unscaled and unrotated, with its origin moved by (|scale| - 1) *
                                // reference. Example: scaleX 2, reference_x 10 moves X by 10.
                                if (layerItem.name == "CAM" && layerItem.get_prim_count == 3)
                                {
                                    point.X += Math.Abs(scaleX) * layerItem.reference_x - layerItem.reference_x;
                                    point.Y += Math.Abs(scaleY) * layerItem.reference_y - layerItem.reference_y;
                                    scaleX = scaleY = 1;
                                    layerRotation = 0;
                                }
                            } catch { point = origin; }
                            layerItem.Draw(g,point,new PointD(extent.Width / 2,extent.Height / 2),scaleX,scaleY,layerRotation,zoom,_f2f2_,options,drawColor);
                        }
                    }
                }
                // Reports only whether Layers is non-null, so a text box drawn with null Layers
                // still returns false.
                return Layers != null;
            }
            /// <summary>
            /// Draws with the static shared options object after setting its _f1dc5_, then sets it
            /// back to 1 rather than to its earlier value.
            /// </summary>
            public bool Draw(Graphics g,double zoom,PointF _f2f2_,double _f1dc5_) {
                GraphicsLayer._f288c_._f1dc5_ = _f1dc5_;
                bool result = Draw(g,zoom,_f2f2_,GraphicsLayer._f288c_);
                GraphicsLayer._f288c_._f1dc5_ = 1;
                return result;
            }
            /// <summary>
            /// Returns the bounding box in absolute coordinates, built from a centre-relative box
            /// that is scaled, rotated and optionally padded.
            /// </summary>
            public RectangleD GetRealExtent(GraphicsLayer._c12f_ options) {
                RectangleD rectangleD = new RectangleD();
                double left = 1e+12;
                double top = 1e+12;
                double right = -1e+12;
                double bottom = -1e+12;
                // With a child list, the result is the union of the children's extents, without
                // this object's scale, rotation or origin. The first result is taken whole while
                // the union still has zero size, and later ones are combined with it; an empty
                // list gives an empty rectangle.
                if (_f2705_ != null) {
                    foreach(Object item in _f2705_)
                    {
                        RectangleD realExtent = ((ComponentGraphics)item).GetRealExtent(options);
                        if (FTCompare.IsZero(rectangleD.Width) && FTCompare.IsZero(rectangleD.Height))
                            rectangleD = realExtent;
                        else
                            rectangleD.Combine(realExtent);
                    }
                    return rectangleD;
                }
                if (text_box != null) {
                    double width = extent.Width;
                    double height = extent.Height;
                    // The text box starts as the full extent centred on zero.
                    left = -width / 2;
                    top = -height / 2;
                    right = left + width;
                    bottom = top + height;
                    // Text is measured with its height scaled by |_f1_|, and the width is divided
                    // by |_f0_| to get back to unscaled units. Narrower text shrinks the box by
                    // alignment. Example: width 100, text width 40, centred: margin 30, so left
                    // -20 and right 20.
                    if (options._f2879_ && !FTCompare.IsZero(_f0_)) {
                        double savedHeight = text_box.height;
                        text_box.height *= Math.Abs(_f1_);
                        RectangleD textExtent = text_box._f2781_(new PointD(left,top));
                        text_box.height = savedHeight;
                        textExtent.Width /= Math.Abs(_f0_);
                        if (textExtent.Width < width)
                            if (text_box._f2773_ == HorizontalAlign.Left)
                                right = left + textExtent.Width;
                            else if (text_box._f2773_ == HorizontalAlign.Right)
                                left = right - textExtent.Width;
                            else if (text_box._f2773_ == HorizontalAlign.Center) {
                                double margin = (width - textExtent.Width) / 2;
                                left += margin;
                                right -= margin;
                            }
                    }
                } else {
                    if (Layers != null) {
                        // If any layer holds primitives, only layers with primitives count;
                        // otherwise every visible layer counts. "CAM" layers count only when
                        // options._f2878_ is set.
                        bool anyPrims = false;
                        for(int lay = 0; lay < Layers.Length; ++lay)
                            if(Layers[lay] != null && Layers[lay].get_prim_count > 0)
                            {
                                anyPrims = true;
                                break;
                            }
                        for (int i = 0; i < Layers.Length; i++)
                            if (Layers[i] != null && Layers[i].visible && (!anyPrims || Layers[i].get_prim_count > 0) && (options._f2878_ || !(Layers[i].name == "CAM"))) {
                                RectangleD realExtent2 = Layers[i].GetRealExtent(options);
                                left = Math.Min(left,realExtent2.X);
                                top = Math.Min(top,realExtent2.Y);
                                right = Math.Max(right,realExtent2.X + realExtent2.Width);
                                bottom = Math.Max(bottom,realExtent2.Y + realExtent2.Height);
                            }
                    }
                    // Left is still at its 1e12 start value when no layer added a box, so the
                    // extent collapses to a zero box at the centre.
                    if(left >= 9.99999999999E11)
                    {
                        double val = 0;
                        bottom = val;
                        top = val;
                        right = val;
                        left = val;
                    }
                }
                // Scaling by _f0_/_f1_ can flip the box; for example left -50, right 50 with _f0_
                // -2 becomes left 100, right -100.
                left *= _f0_;
                top *= _f1_;
                right *= _f0_;
                bottom *= _f1_;
                // Rotations that truncate to zero after multiplying by 100 count as no rotation.
                // Otherwise all four corners are rotated and their bounding box is taken, which
                // also puts flipped edges in order.
                if ((int)(rotation * 100) != 0) {
                    double topLeftX = FTObject.RotateCoordinate(1,rotation,left,top);
                    double topLeftY = FTObject.RotateCoordinate(0,rotation,left,top);
                    double bottomRightX = FTObject.RotateCoordinate(1,rotation,right,bottom);
                    double bottomRightY = FTObject.RotateCoordinate(0,rotation,right,bottom);
                    double topRightX = FTObject.RotateCoordinate(1,rotation,right,top);
                    double topRightY = FTObject.RotateCoordinate(0,rotation,right,top);
                    double bottomLeftX = FTObject.RotateCoordinate(1,rotation,left,bottom);
                    double bottomLeftY = FTObject.RotateCoordinate(0,rotation,left,bottom);
                    left = Math.Min(Math.Min(topLeftX,bottomRightX),Math.Min(topRightX,bottomLeftX));
                    right = Math.Max(Math.Max(topLeftX,bottomRightX),Math.Max(topRightX,bottomLeftX));
                    top = Math.Min(Math.Min(topLeftY,bottomRightY),Math.Min(topRightY,bottomLeftY));
                    bottom = Math.Max(Math.Max(topLeftY,bottomRightY),Math.Max(topRightY,bottomLeftY));
                } else if (_f0_ < 0 || _f1_ < 0) {
                    double minX = Math.Min(left,right);
                    right = Math.Max(left,right);
                    left = minX;
                    double minY = Math.Min(top,bottom);
                    bottom = Math.Max(top,bottom);
                    top = minY;
                }
                // With options._f2889_ set and _f2709_.X above double.MinValue, the box gains 25
                // units at the top.
                if(options._f2889_ && _f2709_.X > double.MinValue)
                    top -= 25;
                // Extra margins on each side are added only when the options ask for them.
                if (options._f287a_)
                {
                    left -= _f2729_;
                    right += _f272a_;
                    top -= _f272b_;
                    bottom += _f272c_;
                }
                // Shifts from centre-relative to absolute coordinates. Example: origin (200,100),
                // extent 100x50, left -50, top -25 gives X 200 and Y 100.
                return new RectangleD(left + origin.X + extent.Width / 2,top + origin.Y + extent.Height / 2,right - left,bottom - top);
            }
            /// <summary>
            /// Measures with all seven option flags true and does not update the cached _f2713_.
            /// </summary>
            public RectangleD GetRealExtent() {
                GraphicsLayer._c12f_ options = new GraphicsLayer._c12f_(true,true,true,true,true,true,true);
                return GetRealExtent(options);
            }
            /// <summary>
            /// Same as the default measurement, with _f287a_ set as well, so the side margins are
            /// included.
            /// </summary>
            public RectangleD _f28c8_() {
                GraphicsLayer._c12f_ options = new GraphicsLayer._c12f_(true,true,true,true,true,true,true) {_f287a_ = true};
                return GetRealExtent(options);
            }
        }
    }
}
