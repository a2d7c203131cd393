/*
 * Implements a text box element of the diagram that can stand alone, label a signal, a signal line
 * or a diagram column, or form one cell of a description column in a row. Its state is loaded from
 * a binary record, from a token-based record or from XML, and is written back to XML. Resize turns
 * the text, frame and selection state into drawing primitives through draw_text, which fits the
 * font to the box. The mouse and key handlers move, resize, copy between cells and delete boxes,
 * and they share the owning DSD's Mode, anchor, selection and undo state. The position field
 * splits most behaviour: negative values mean a free or attached box, and zero or more means a
 * description column cell.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Text.RegularExpressions;

namespace FS5FunctionDiagram
{
    /// <summary>
    /// Every drawing and editing path checks position. Below zero the box moves and resizes freely
    /// inside its parent. At zero or more it is a fixed cell: a width change is traded with the
    /// next cell, and its height is the shared Dsd.RowHeight.
    /// </summary>
    class TextboxGraphic : GraphicObject
    {
        #region static
        /// <summary>
        /// Inner padding applied on every side of the text. It is static, so a change affects every
        /// text box at once. draw_text, getNewDimensions, editTextbox and the preview code all add
        /// or subtract twice this value.
        /// </summary>
        private static double margin = 3;
        public static double Margin
        {
            get { return TextboxGraphic.margin; }
            set { TextboxGraphic.margin = value; }
        }

        /// <summary>
        /// Fixed at 30 on every read; this class stores no other value for it.
        /// </summary>
        internal static double DefaultSize
        {
            get { return 30; }
        }
        #endregion

        #region Properties
        public Font Font
        {
            get { return this.font; }
        }

        internal HorizontalAlignment HAlign
        {
            get { return this.horizontalAlignment; }
        }

        internal VerticalAlignment VAlign
        {
            get { return this.verticalAlignment; }
        }

        public Color Color
        {
            get { return this.color; }
        }

        public bool IsSignalLineAdditionalDescription
        {
            get
            {
                return this.isSignalLineAdditionalDescription;
            }
            set
            {
                this.isSignalLineAdditionalDescription = value;
            }
        }

        public bool IsSignalDescription
        {
            get
            {
                return this.isSignalDescription;
            }
            set
            {
                this.isSignalDescription = value;
            }
        }

        public bool IsSignalLineDescription
        {
            get
            {
                return this.isSignalLineDescription;
            }
            set
            {
                if (this.isSignalLineDescription == value) return;
                this.isSignalLineDescription = value;
            }
        }

        /// <summary>
        /// Setting true also turns the frame off. Setting false leaves drawFrame as it is, so the
        /// frame does not come back on by itself.
        /// </summary>
        internal bool IsDiagramTextbox
        {
            get { return this.isDiagramTextbox; }
            set
            {
                this.isDiagramTextbox = value;
                if (value) this.drawFrame = false;
            }
        }

        public string Text
        {
            get { return this.text; }
            set { this.text = value; }
        }

        /// <summary>
        /// Negative values follow the constructor's list. Zero or more is the cell's column index,
        /// which applyResize and editTextbox use to find neighbouring cells through
        /// getTextboxAtPosition.
        /// </summary>
        internal int Position
        {
            get { return this.position; }
            set { this.position = value; }
        }

        public bool DrawFrame
        {
            get { return this.drawFrame; }
        }

        /// <summary>
        /// When true, draw_text adds a solid line just above each text column.
        /// </summary>
        public bool Negate
        {
            get { return this.negate; }
        }

        /// <summary>
        /// Upper bound for automatic font growth in draw_text. Loading, the edit dialog, format
        /// transfer and copying between cells all reset it when they choose a font. draw_text
        /// itself rewrites only font and leaves this value alone.
        /// </summary>
        internal float OriginalFontSize
        {
            get
            {
                return this.originalFontSize;
            }
            set
            {
                this.originalFontSize = value;
            }
        }

        #endregion

        #region Member variables
        /// <summary>
        /// Each instance starts with its own clone of DSD.DefaultFont, and Clone below clones the
        /// font again for the copy.
        /// </summary>
        private Font font = DSD.DefaultFont.Clone() as Font;
        private string text = "";

        private float originalFontSize = DSD.DefaultFont.Size;

        /// <summary>
        /// Defaults to 0 with the parameterless constructor, and 0 counts as a column cell in every
        /// position check until a loader sets another value.
        /// </summary>
        private int position;

        private Color color = DSD.DefaultTextColor;

        private bool isDiagramTextbox = false;

        private bool isSignalLineDescription = false,
            isSignalDescription = false,
            isSignalLineAdditionalDescription = false;
        /// <summary>
        /// Whether Resize draws a border. For negative positions the binary and token loaders set
        /// it from the Borders attribute flag, and for cells they force it on.
        /// </summary>
        private bool drawFrame = false;
        private VerticalAlignment verticalAlignment = DSD.DefaultVAlign;
        private HorizontalAlignment horizontalAlignment = DSD.DefaultHAlign;
        private bool negate = false;
        #endregion

        #region Variables for mouse events

        /// <summary>
        /// Target top-left of a move or resize. MouseMove converts it to viewport coordinates and
        /// compares it with the viewport origin. The values persist between calls but are written
        /// and read only inside MouseMove.
        /// </summary>
        private double xNew, yNew;
        #endregion

        /// <summary>
        /// Create an instance
        /// </summary>
        internal TextboxGraphic() 
        {
            
        }

        /// <summary>
        /// Create an instance
        /// </summary>
        /// <param name="x">X position of graphical object</param>
        /// <param name="y">Y position of graphical object</param>
        /// <param name="width">Width of graphical object</param>
        /// <param name="height">Height of graphical object</param>
        /// <param name="position"><ul><li>-1 - Textbox is part of the FormatArea</li>
        /// <li>-2 - Textbox belongs to a SignalGraphic</li>
        /// <li>-3 - Textbox belongs to a Column</li>
        /// <li>-4 - Textbox belongs to a SignalLineGraphic</li>
        /// <li>-5 - Textbox is an additional description of a SignalLineGraphic</li></ul></param>
        /// <param name="dsd">See <see cref="DSD" /></param>
        internal TextboxGraphic(double x,
                                double y,
                                double width,
                                double height,
                                int position,
                                DSD dsd)
            : base(x, y, width, height, dsd)
        {
            // Cells (position zero or more) are fixed in place. drawFrame then starts from
            // DSD.DefaultDrawFrame for any position.
            this.position = position;
            if (position >= 0)
            {
                this.Moveable = false;
            }
            this.drawFrame = DSD.DefaultDrawFrame;
        }
        
        /// <summary>
        /// Memoised copy: CloneDic maps originals to copies, so an object reached twice while
        /// copying a graph yields the same copy. The clone is built through the positional
        /// constructor, which resets Moveable and drawFrame, so every field is copied afterwards to
        /// overwrite those defaults. Sub-objects already in CloneDic are reused, and the others are
        /// cloned recursively with the same cloneAll flag. This box is entered in CloneDic only
        /// after its children have been handled.
        /// </summary>
        protected internal override GraphicObject Clone(bool cloneAll)
        {
            try
            {
                if (CloneDic.ContainsKey(this)) return CloneDic[this];

                var clone = new TextboxGraphic(
                    this.x, this.y, this.Width, this.Height, this.position, this.Dsd);

                // Starts from an empty sub-object list so that only copies of this box's
                // sub-objects end up in the clone.
                clone.subObjects.Clear();
                clone.Resizable = this.Resizable;
                clone.Moveable = this.Moveable;
                clone.Selectable = this.Selectable;
                clone.font = this.font.Clone() as Font;
                clone.text = this.text;
                clone.horizontalAlignment = this.horizontalAlignment;
                clone.color = this.color;
                clone.verticalAlignment = this.verticalAlignment;
                clone.drawFrame = this.drawFrame;
                clone.negate = this.negate;
                clone.position = this.position;
                clone.isSignalDescription = this.isSignalDescription;
                clone.isSignalLineAdditionalDescription = this.isSignalLineAdditionalDescription;
                clone.isSignalLineDescription = this.isSignalLineDescription;
                clone.isDiagramTextbox = this.isDiagramTextbox;
                clone.originalFontSize = this.originalFontSize;

                foreach (var obj in this.Subobjects)
                {
                    if (CloneDic.ContainsKey(obj)) clone.addSubObject(CloneDic[obj]);
                    else
                    {
                        GraphicObject t = obj.Clone(cloneAll);
                        clone.addSubObject(t);
                    }
                }
                CloneDic.Add(this, clone);
                return clone;
            }
            catch (Exception) { throw; }
        }

        #region Load / Save
        /// <summary>
        /// Reads one text box record from data starting at index and advances index past it. After
        /// the base fields it expects, in order: 4 skipped bytes, a text-length integer used only
        /// as a zero or non-zero flag, the alignment flag word, the font size, the position code,
        /// the colour, 4 more skipped bytes, any sub-objects, and finally the length-prefixed text.
        /// id and subobjs come from the base reader, and dsdTop's id maps are used to set flags on
        /// the parent. Any exception is logged and rethrown.
        /// </summary>
        protected internal override bool readFromFile(byte[] data, out int id, ref int index, out bool subobjs, DSD dsdTop)
        {
            id = -1;
            subobjs = false;

            try
            {
                base.readFromFile(data, out id, ref index, out subobjs, dsdTop);

                index += 4;

                int textLength = GraphicObject.getInt(data, ref index);
                int attribs = GraphicObject.getInt(data, ref index);
                // Horizontal flags are tested in the priority order centred, right, left. If none
                // is set, the value from DSD.DefaultHAlign stays. The vertical flags below follow
                // the same pattern with centred, down, up.
                if (Flags.isFlagSet((long)Flags.ShowFontFlags.AllignHcenter, attribs))
                {
                    this.horizontalAlignment = HorizontalAlignment.Centered;
                }
                else if (Flags.isFlagSet((long)Flags.ShowFontFlags.AllignRight, attribs))
                {
                    this.horizontalAlignment = HorizontalAlignment.Right;
                }
                else if (Flags.isFlagSet((long)Flags.ShowFontFlags.AllignLeft, attribs))
                {
                    this.horizontalAlignment = HorizontalAlignment.Left;
                }
                if (Flags.isFlagSet((long)Flags.ShowFontFlags.AllignVcenter, attribs))
                {
                    this.verticalAlignment = VerticalAlignment.Centered;
                }
                else if (Flags.isFlagSet((long)Flags.ShowFontFlags.AllignDown, attribs))
                {
                    this.verticalAlignment = VerticalAlignment.Bottom;
                }
                else if (Flags.isFlagSet((long)Flags.ShowFontFlags.AllignUp, attribs))
                {
                    this.verticalAlignment = VerticalAlignment.Top;
                }

                // The stored size is divided by 1.78 and floored: a stored 20 gives 11.23, so an
                // 11 point font in the current family. The Font constructor used here takes only a
                // family and a size, so the style becomes regular.
                font = new Font(font.FontFamily, (float)System.Math.Floor(GraphicObject.getInt(data, ref index) / 1.78));
                this.originalFontSize = font.Size;
                
                // position, if -1 = normal
                int _topLevel = GraphicObject.getInt(data, ref index);
                //set position to default
                position = -1;
                // Negative codes set the box's role and leave position at -1, or at -2 for a
                // second column text. Any other value is a cell column index, and that cell is
                // framed and fixed. Cases -2 and -3 index dsdTop.IdAttributeMap and
                // dsdTop.IdParentMap directly with this id.
                switch (_topLevel)
                {
                    case -1: break;
                    // If the Markable flag of a signal label is clear, the parent SignalGraphic
                    // hides its basic description.
                    case -2:
                        this.IsSignalDescription = true;
                        if (!Flags.isFlagSet((long)Flags.ShowFrameFlags.Markable, dsdTop.IdAttributeMap[id]))
                            (dsdTop.IdObjectMap[dsdTop.IdParentMap[id]] as SignalGraphic).HideBasicDescription = true;
                        break;
                    // Column text: if a TextboxGraphic in IdObjectMap with the same parent id is
                    // already a diagram text box at position -1, this one becomes the second text
                    // (-2). When the Markable flag is clear, the matching text is shown: ShowText1
                    // for the first text, ShowText2 for the second. A parent that is not a
                    // DiagramColumnGraphic is left untouched.
                    case -3:
                        this.IsDiagramTextbox = true;
                        var show = !Flags.isFlagSet((long)Flags.ShowFrameFlags.Markable, dsdTop.IdAttributeMap[id]);

                        int parentId = dsdTop.IdParentMap[id];
                        foreach (var item in dsdTop.IdObjectMap)
                        {
                            if (item.Value.GetType() == typeof(TextboxGraphic) &&
                                dsdTop.IdParentMap[item.Key] == parentId)
                            {
                                TextboxGraphic t = (item.Value as TextboxGraphic);
                                if (t.IsDiagramTextbox && t.Position == -1)
                                    position = -2;
                            }
                        }

                        var colDg = dsdTop.IdObjectMap[dsdTop.IdParentMap[id]] as DiagramColumnGraphic;
                        if (colDg != null)
                        {
                            if(position == -1)
                                colDg.ShowText1 = show;
                            else
                                colDg.ShowText2 = show;
                        }
                        break;
                    case -4: this.IsSignalLineDescription = true; break;
                    case -5: this.IsSignalLineAdditionalDescription = true; break;
                    // Any code outside -1 to -5, for example 2, is taken as a column index. The
                    // cell keeps that position, always draws a frame and cannot be moved.
                    default:
                        position = _topLevel;
                        this.drawFrame = true;
                        this.Moveable = false;
                        break;
                }

                // For every non-cell box, the Borders attribute flag decides the frame and
                // overrides whatever value drawFrame had before.
                if (position < 0)
                {
                    if (Flags.isFlagSet((long)Flags.ShowFrameFlags.Borders, dsdTop.IdAttributeMap[id]))
                        this.drawFrame = true;
                    else
                        this.drawFrame = false;
                }

                // The stored integer holds red in the low byte and blue in bits 16 to 23. Swapping
                // those bytes and forcing alpha to 0xFF gives ARGB. For 0x00112233 the result is
                // 0xFF332211, that is red 0x33, green 0x22 and blue 0x11.
                int tColor = GraphicObject.getInt(data, ref index);
                int color = ((tColor << 16) | (tColor & 0x00FF00) | (tColor >> 16) | unchecked((int)0xFF000000));
                this.color = Color.FromArgb(color);

                // The four bytes after the colour are skipped without being read.
                ++index; ++index;

                ++index; ++index;

                // Sub-objects are stored before the text, so they have to be consumed here before
                // index reaches the text field.
                if (subobjs)
                {
                    GraphicObject.createSubsBinary(data, id, ref index, dsdTop);
                }

                if (textLength != 0)
                {
                    // The stored count includes one terminating byte. A stored 6 reads 5 bytes as
                    // text with Encoding.Default and then moves index 6 bytes on, past the
                    // terminator. When the flag is zero, no text field follows and text keeps its
                    // previous value.
                    int length = GraphicObject.getInt(data, ref index) - 1;

                    text = Encoding.Default.GetString(data, index, length);
                    index += length + 1;
                }
                return true;
            }
            catch (Exception ex)
            {
                SharedTools.Log("TextboxGraphic readFromFile binary failed: " + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Reads one record from the token format split by GraphicObject.regGetToken. index is
        /// reset to 0 and then counts tokens in matches, not characters, and the base reader
        /// consumes the leading tokens first. The remaining tokens must come as name/value pairs in
        /// the fixed order fontAttributes, fontSize, pos, textColor, string. A wrong name, an
        /// absent value or an unparsable number returns false, and fields already set stay changed.
        /// Exceptions are logged and rethrown.
        /// </summary>
        protected internal override bool readFromFile(string objectString, out int id, ref int index, DSD dsdTop)
        {
            id = -1;

            try
            {
                index = 0;

                MatchCollection matches = GraphicObject.regGetToken.Matches(objectString);

                if (!base.readFromFile(objectString, out id, ref index, dsdTop))
                    return false;

                string temp;

                // Each getToken(index++) consumes one token. The value is read only when the name
                // matched, and a mismatch returns false in either case.
                if (GraphicObject.getToken(index++, matches) == "fontAttributes"
                    && (temp = GraphicObject.getToken(index++, matches)) != null)
                {
                    long val;
                    if (!long.TryParse(temp, out val)) return false;

                    if (Flags.isFlagSet((long)Flags.ShowFontFlags.AllignHcenter, val))
                    {
                        this.horizontalAlignment = HorizontalAlignment.Centered;
                    }
                    else if (Flags.isFlagSet((long)Flags.ShowFontFlags.AllignRight, val))
                    {
                        this.horizontalAlignment = HorizontalAlignment.Right;
                    }
                    else if (Flags.isFlagSet((long)Flags.ShowFontFlags.AllignLeft, val))
                    {
                        this.horizontalAlignment = HorizontalAlignment.Left;
                    }


                    if (Flags.isFlagSet((long)Flags.ShowFontFlags.AllignVcenter, val))
                    {
                        this.verticalAlignment = VerticalAlignment.Centered;
                    }
                    else if (Flags.isFlagSet((long)Flags.ShowFontFlags.AllignDown, val))
                    {
                        this.verticalAlignment = VerticalAlignment.Bottom;
                    }
                    else if (Flags.isFlagSet((long)Flags.ShowFontFlags.AllignUp, val))
                    {
                        this.verticalAlignment = VerticalAlignment.Top;
                    }

                }
                else return false;

                if (GraphicObject.getToken(index++, matches) == "fontSize"
                    && (temp = GraphicObject.getToken(index++, matches)) != null)
                {
                    int fontsize;
                    if (!int.TryParse(temp, out fontsize)) return false;
                    // Same conversion as the binary reader: a size token of 36 gives Floor(20.22)
                    // = 20.
                    font = new Font(font.FontFamily, (float)System.Math.Floor(fontsize / 1.78));
                    this.OriginalFontSize = font.Size;
                }
                else return false;

                if (GraphicObject.getToken(index++, matches) == "pos"
                    && (temp = GraphicObject.getToken(index++, matches)) != null)
                {
                    /* Bei Spalten ist Positions zwar auch vorhanden, jedoch negativ */
                    int _topLevel;
                    if (!int.TryParse(temp, out _topLevel)) return false;
                    //set position to default
                    position = -1;
                    switch (_topLevel)
                    {
                        case -1: break;
                        case -2:
                            this.IsSignalDescription = true;
                            if (!Flags.isFlagSet((long)Flags.ShowFrameFlags.Markable, dsdTop.IdAttributeMap[id]))
                                (dsdTop.IdObjectMap[dsdTop.IdParentMap[id]] as SignalGraphic).HideBasicDescription = true;
                            break;
                        case -3:
                            this.IsDiagramTextbox = true;
                            var show = !Flags.isFlagSet((long)Flags.ShowFrameFlags.Markable, dsdTop.IdAttributeMap[id]);

                            int parentId = dsdTop.IdParentMap[id];
                            foreach (var item in dsdTop.IdObjectMap)
                            {
                                if (item.Value.GetType() == typeof(TextboxGraphic) &&
                                    dsdTop.IdParentMap[item.Key] == parentId)
                                {
                                    TextboxGraphic t = (item.Value as TextboxGraphic);
                                    if (t.IsDiagramTextbox && t.Position == -1)
                                        position = -2;
                                }
                            }

                            var colDg = dsdTop.IdObjectMap[dsdTop.IdParentMap[id]] as DiagramColumnGraphic;
                            if (colDg != null)
                            {
                                if (position == -1)
                                    colDg.ShowText1 = show;
                                else
                                    colDg.ShowText2 = show;
                            }
                            break;
                        case -4: this.IsSignalLineDescription = true; break;
                        case -5: this.IsSignalLineAdditionalDescription = true; break;
                        default:
                            position = _topLevel;
                            this.drawFrame = true;
                            this.Moveable = false;
                            break;
                    }
                    if (position < 0)
                    {
                        if (Flags.isFlagSet((long)Flags.ShowFrameFlags.Borders, dsdTop.IdAttributeMap[id]))
                            this.drawFrame = true;
                        else
                            this.drawFrame = false;
                    }
                }
                else return false;

                if (GraphicObject.getToken(index++, matches) == "textColor"
                    && (temp = GraphicObject.getToken(index++, matches)) != null)
                {
                    int tempColor;
                    if (!int.TryParse(temp, out tempColor)) return false;
                    // Same byte swap as the binary reader: 255 (0x0000FF) becomes 0xFFFF0000,
                    // which is opaque red.
                    int color = ((tempColor << 16) | (tempColor & 0x00FF00) | (tempColor >> 16) | unchecked((int)0xFF000000));
                    this.color = Color.FromArgb(color);
                }
                else return false;

                // The string length counts a terminating byte. A length of 0 means no text and
                // returns success without reading a data token. Otherwise the data token is
                // decoded by StringToByteArray and length - 1 bytes of it become Text. A length
                // token with no data token after it still returns true and leaves Text unchanged.
                if (GraphicObject.getToken(index++, matches) == "string")
                {
                    long length = 0;

                    if ((temp = GraphicObject.getToken(index++, matches)) != null)
                    {
                        if (!long.TryParse(temp, out length)) return false;
                        if (length < 0) return false;
                        if (length == 0) return true;

                        if ((temp = GraphicObject.getToken(index++, matches)) != null)
                        {
                            try
                            {
                                byte[] byteArray = GraphicObject.StringToByteArray(temp);
                                Text = Encoding.Default.GetString(
                                    byteArray, 0, (int)length - 1);
                            }
                            catch (Exception ex)
                            {
                                // The outer catch logs this wrapper's message and rethrows it,
                                // with the decoding error kept as InnerException.
                                throw new Exception("Getting the string from byte array failed", ex);
                            }
                        }
                    }
                    else return false;
                }
                else return false;

                return true;
            }
            catch (Exception ex)
            {
                SharedTools.Log("TextboxGraphic readFromFile plaintext failed: " + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Serialises the box as a standalone textbox element. createBaseXML writes the base
        /// attributes, then each field gets one attribute: the font through FontConverter's
        /// invariant string, the colour as a signed ARGB integer, and booleans and alignments by
        /// their ToString names. Sub-objects are serialised recursively and imported with
        /// ImportNode, because each one's element belongs to a different XmlDocument.
        /// </summary>
        protected internal override XmlElement createXML()
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                this.createBaseXML(xmlDoc, "textbox");
                XmlElement root = xmlDoc.DocumentElement;

                XmlAttribute attribute = xmlDoc.CreateAttribute("text");
                attribute.Value = this.text;
                root.SetAttributeNode(attribute);

                FontConverter fc = new FontConverter();
                attribute = xmlDoc.CreateAttribute("font");
                attribute.Value = fc.ConvertToInvariantString(this.font);
                root.SetAttributeNode(attribute);

                attribute = xmlDoc.CreateAttribute("color");
                // ToArgb gives a signed value; for example, opaque red is -65536. createFromXML
                // reads it back with int.Parse and Color.FromArgb.
                attribute.Value = this.color.ToArgb().ToString();
                root.SetAttributeNode(attribute);

                attribute = xmlDoc.CreateAttribute("position");
                attribute.Value = this.position.ToString();
                root.SetAttributeNode(attribute);

                attribute = xmlDoc.CreateAttribute("is-diagram-textbox");
                attribute.Value = this.isDiagramTextbox.ToString();
                root.SetAttributeNode(attribute);

                attribute = xmlDoc.CreateAttribute("is-signalline-description");
                attribute.Value = this.isSignalLineDescription.ToString();
                root.SetAttributeNode(attribute);

                attribute = xmlDoc.CreateAttribute("is-signalline-additional-description");
                attribute.Value = this.isSignalLineAdditionalDescription.ToString();
                root.SetAttributeNode(attribute);

                attribute = xmlDoc.CreateAttribute("is-signal-description");
                attribute.Value = this.isSignalDescription.ToString();
                root.SetAttributeNode(attribute);

                attribute = xmlDoc.CreateAttribute("draw-frame");
                attribute.Value = this.drawFrame.ToString();
                root.SetAttributeNode(attribute);

                attribute = xmlDoc.CreateAttribute("negate");
                attribute.Value = this.negate.ToString();
                root.SetAttributeNode(attribute);

                attribute = xmlDoc.CreateAttribute("valign");
                attribute.Value = this.verticalAlignment.ToString();
                root.SetAttributeNode(attribute);

                attribute = xmlDoc.CreateAttribute("halign");
                attribute.Value = this.horizontalAlignment.ToString();
                root.SetAttributeNode(attribute);

                attribute = xmlDoc.CreateAttribute("original-font-size");
                attribute.Value = this.originalFontSize.ToString();
                root.SetAttributeNode(attribute);
                
                foreach (GraphicObject obj in this.subObjects)
                {
                    XmlNode objNode = obj.createXML();
                    XmlElement elem = xmlDoc.ImportNode(objNode, true) as XmlElement;
                    root.AppendChild(elem);
                }

                return xmlDoc.DocumentElement;
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Restores the fields written by createXML. text, color, font and negate are optional.
        /// position, the four role flags, draw-frame, valign, halign and original-font-size are
        /// parsed directly, so an absent or malformed attribute throws inside Parse and the catch
        /// turns that into false. original-font-size is read after font, so it overrides the size
        /// taken from the font. Each child element is read through GraphicObject.readXML and added
        /// as a sub-object.
        /// </summary>
        protected internal override bool createFromXML(XmlElement element, DSD dsdTop)
        {
            try
            {
                if (!base.createFromXML(element, dsdTop)) return false;

                string str = null;
                if (element.HasAttribute("text"))
                {
                    str = element.GetAttribute("text");
                    this.text = str;
                }

                if (element.HasAttribute("color"))
                {
                    str = element.GetAttribute("color");
                    this.color = Color.FromArgb(int.Parse(str));
                }

                if (element.HasAttribute("font"))
                {
                    str = element.GetAttribute("font");
                    FontConverter fc = new FontConverter();
                    this.font = fc.ConvertFromInvariantString(str) as Font;
                    this.originalFontSize = font.Size;
                }

                str = element.GetAttribute("position");
                this.position = int.Parse(str);

                str = element.GetAttribute("is-diagram-textbox");
                // The field is set directly rather than through IsDiagramTextbox, so drawFrame is
                // not forced off here; draw-frame is read from its own attribute below.
                this.isDiagramTextbox = bool.Parse(str);

                str = element.GetAttribute("is-signalline-description");
                this.isSignalLineDescription = bool.Parse(str);

                str = element.GetAttribute("is-signalline-additional-description");
                this.isSignalLineAdditionalDescription = bool.Parse(str);

                str = element.GetAttribute("is-signal-description");
                this.isSignalDescription = bool.Parse(str);

                str = element.GetAttribute("draw-frame");
                this.drawFrame = bool.Parse(str);

                if (element.HasAttribute("negate"))
                {
                    str = element.GetAttribute("negate");
                    this.negate = bool.Parse(str);
                }

                str = element.GetAttribute("valign");
                this.verticalAlignment = (VerticalAlignment)Enum.Parse(typeof(VerticalAlignment), str);

                str = element.GetAttribute("halign");
                this.horizontalAlignment = (HorizontalAlignment)Enum.Parse(typeof(HorizontalAlignment), str);

                str = element.GetAttribute("original-font-size");
                this.originalFontSize = float.Parse(str);

                foreach (XmlElement child in element.ChildNodes)
                {
                    var sub_obj = GraphicObject.readXML(child, dsdTop);
                    this.addSubObject(sub_obj);
                }

                return true;
            }
            catch (Exception) { return false; }
        }
        #endregion

        #region Drawing methods
        /// <summary>
        /// Rebuilds this box's primitive list from scratch. It adds a background or frame
        /// rectangle, then an optional selection rectangle, then the text from draw_text, and calls
        /// base.Resize last. Styles are cloned from DSD.Styles and recoloured with the text colour.
        /// Any exception is swallowed, and the primitives added up to that point remain.
        /// </summary>
        protected internal override void Resize()
        {
            try
            {
                this.Primitives.Clear();

                var graphicBounds = DSD.Styles.SelectionStyleBorder.Clone();
                graphicBounds.BorderColor = this.color;

                var frameStyle = DSD.Styles.BlackFrameTransparentStyle.Clone();
                frameStyle.BorderColor = this.color;

                var textStyle = DSD.Styles.BlackDashedFrame1.Clone();
                textStyle.BorderColor = this.color;

                // An empty, frameless, non-cell box gets a dashed outline. Because the text is
                // trimmed, whitespace-only text also counts as empty. Cells get a white frameless
                // background, and other free boxes get a frame only when drawFrame is set.
                if (!this.drawFrame && this.Text.Trim() == "" && this.position < 0)
                {
                    this.Primitives.Add(new PrimitiveRectangle(x, y,
                                                this.Width, this.Height, DSD.Styles.BlackDashedFrame1));
                }
                else
                {
                    if (this.position < 0)
                    {
                        if (this.drawFrame)
                            this.Primitives.Add(new PrimitiveRectangle(x, y,
                                                this.Width, this.Height, frameStyle));
                    }
                    else
                        this.Primitives.Add(new PrimitiveRectangle(x, y,
                                                this.Width, this.Height, DSD.Styles.NoFrameWhiteStyle));
                }

                // The selection rectangle is drawn when this box is selected, or when the
                // selection is a related object. Those are: the parent signal of a label whose
                // basic description is hidden, the parent of an additional description, an
                // additional-description child of this signal-line description, or the signal line
                // that owns this description or its additional description.
                if (Dsd.SelectedObject != null)
                {
                    if ((this == Dsd.SelectedObject)
                    || (this.IsSignalDescription && Dsd.SelectedObject == this.parent && (this.parent as SignalGraphic).HideBasicDescription)
                    || (this.IsSignalLineAdditionalDescription && Dsd.SelectedObject == this.parent)
                    || (this.IsSignalLineDescription && Dsd.SelectedObject.Parent == this && Dsd.SelectedObject is TextboxGraphic && ((TextboxGraphic)Dsd.SelectedObject).IsSignalLineAdditionalDescription)
                    || (Dsd.SelectedObject.GetType() == typeof(SignalLineGraphic)
                        && (this.IsSignalLineDescription && this.Parent == Dsd.SelectedObject || this.IsSignalLineAdditionalDescription && this.parent.Parent == Dsd.SelectedObject)))
                    {
                        // Hebt die Schrift hervor, falls sie position > -1, also in einem der Rows ist.
                        if (position > -1)
                            graphicBounds.BorderColor = Color.Black;

                        this.Primitives.Add(new PrimitiveRectangle(x, y,
                            this.Width, this.Height, this.drawFrame ? graphicBounds : DSD.Styles.SelectionStyleNoBorder));
                    }
                }

                double drawX = this.x, drawY = this.y;

                // In this call the text is laid out as final primitives (not a preview), in local
                // coordinates starting at the box's own x and y.
                this.draw_text(this.Primitives, false, false,
                               drawX, drawY, width, height,
                               textStyle);

                base.Resize();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Adds live feedback for the current drag to Dsd.Overlays. Move and the free-box branch of
        /// Resize clear the box's own Primitives first, so during those drags only the overlay
        /// shows the box. When the DSD is editable and this box or its relevant parent is selected,
        /// the output depends on Dsd.Mode. When it is not editable, a No cursor is shown and the
        /// box is drawn at its current place.
        /// </summary>
        protected internal override void updatePreviewPrimitives(double x, double y)
        {
            List<Primitive> previewPrimitives;

            // A DataStructureCorruptedException while reading Overlays, or a null overlay list,
            // ends the preview without drawing.
            try
            {
                previewPrimitives = Dsd.Overlays;
                if (previewPrimitives == null) return;
            }
            catch (DataStructureCorruptedException) { return; }

            bool isPreview = true;
            bool resizeing = false;
            double textX = 0;
            double textY = 0;
            double usedFontsize = this.font.Height;

            if (this.Dsd.IsEditable)
            {
                if ((this.Dsd.SelectedObject != null && this.Dsd.SelectedObject == this) || (this.Dsd.SelectedObject == parent && this.IsSignalDescription) || (this.Dsd.SelectedObject == parent && this.IsSignalLineAdditionalDescription))
                {
                    var graphicBounds = DSD.Styles.BlackDashedFrame1.Clone();
                    graphicBounds.BorderColor = this.color;
                    switch (Dsd.Mode)
                    {
                        case EditMode.Move:
                            {
                                Primitives.Clear();
                                // newX and newY are the prospective top-left, the mouse position
                                // minus Dsd.AnchorX and AnchorY. For a signal-line description
                                // this becomes the box centre in the line's parent coordinates, is
                                // snapped onto the line by findPointOnPath, and is turned back
                                // into a top-left, so the label only slides along its line.
                                // Example: newX 10, parent X 100 and width 40 give a centre of
                                // 130, which is then snapped.
                                double newX = x - Dsd.AnchorX;
                                double newY = y - Dsd.AnchorY;

                                if (IsSignalLineDescription)
                                {
                                    var line = parent as SignalLineGraphic;
                                    if (line == null) return;
                                    newX += this.parent.X + this.width / 2;
                                    newY += this.parent.Y + this.height / 2;

                                    int direction = 0;

                                    line.findPointOnPath(ref newX, ref newY, ref direction);
                                    newX -= width / 2;
                                    newY -= height / 2;
                                }

                                // When the selected object is the parent description, this
                                // additional text moves with it. Adding this.x and the anchor back
                                // makes the anchor cancel out, leaving the passed x plus this.x.
                                if (IsSignalLineAdditionalDescription && Dsd.SelectedObject == this.parent)
                                {
                                    newX += this.x + Dsd.AnchorX;
                                    newY += this.y + Dsd.AnchorY;
                                }

                                var pStyle = DSD.Styles.BlackDashedFrame1.Clone();
                                pStyle.BorderColor = this.color;
                                draw_text(previewPrimitives, isPreview, resizeing,
                                          newX, newY, width, height, pStyle);

                                // A signal-line description also previews its first sub-object at
                                // the new position.
                                if (IsSignalLineDescription && this.Subobjects.Count > 0)
                                    Subobjects[0].updatePreviewPrimitives(newX, newY);

                                // The frame rectangle is converted to viewport coordinates.
                                // Signal-line descriptions, and an additional description moved
                                // with its parent, skip this conversion and keep the coordinates
                                // computed above.
                                if (isPreview && !this.IsSignalLineDescription && (!IsSignalLineAdditionalDescription || Dsd.SelectedObject != this.parent))
                                {
                                    Dsd.ToViewportCoordinates(ref newX, ref newY, this.parent);
                                }

                                previewPrimitives.Add(new PrimitiveRectangle(newX, newY,
                                    this.Width, this.Height, this.drawFrame ? DSD.Styles.SelectionStyleBorder : DSD.Styles.SelectionStyleNoBorder));
                            } break;
                        // A free box shows its new outline plus the re-laid-out text. A
                        // signal-line description keeps its centre, so its new top-left is the old
                        // centre minus half the new size plus the parent offset. Example: x 10,
                        // width 40, new width 60 and parent X 100 give 10 + 20 - 30 + 100 = 100.
                        case EditMode.Resize:
                            {
                                resizeing = true;

                                if (this.position < 0)
                                {
                                    Primitives.Clear();
                                    double xDim, yDim, widthNew, heightNew;

                                    // Falls das Selektierte sich nicht in irgendeiner Spalte befindet ...
                                    if (getNewDimensions(x, y,
                                        out xDim, out yDim,
                                        out widthNew, out heightNew))
                                    {
                                        double newX = xDim;
                                        double newY = yDim;
                                        if (this.IsSignalLineDescription)
                                        {
                                            xDim = this.x + width / 2 - widthNew / 2 + this.parent.X;
                                            yDim = this.y + height / 2 - heightNew / 2 + this.parent.Y;
                                            newX = xDim;
                                            newY = yDim;
                                        }
                                        else
                                        {
                                            this.Dsd.ToViewportCoordinates(ref newX, ref newY, this.parent);
                                        }

                                        // pStyle kann nicht das gleiche wie pStyle weiter unten sein. 
                                        // Sonst entstehen bei Aenderungen an der Schriftgroesse Artefakte
                                        // wenn man NACH Änderung der Schriftgroesse darueber hovert.
                                        previewPrimitives.Add(new PrimitiveRectangle(newX, newY,
                                            widthNew, heightNew, this.drawFrame ? DSD.Styles.SelectionStyleBorder : DSD.Styles.SelectionStyleNoBorder));

                                        var pStyle = DSD.Styles.BlackDashedFrame1.Clone();
                                        pStyle.BorderColor = this.color;

                                        newX = xDim;
                                        newY = yDim;
                                        double newHeight = heightNew;
                                        double newWidth = widthNew;

                                        draw_text(previewPrimitives,
                                            isPreview, resizeing,
                                            newX, newY,
                                            newWidth, newHeight,
                                            pStyle);
                                    }
                                }
                                else
                                {
                                    // A cell resizes as a whole column. If no RowGraphic ancestor
                                    // is found, nothing is drawn. For side and corner handles, a
                                    // rectangle is drawn from the top of the first row to the
                                    // bottom of the last, in viewport coordinates. Example: first
                                    // row Y 0, last row Y 200 and RowHeight 20 give a 220-high
                                    // guide starting at 0. Top and Bottom handles add nothing.
                                    double xDim, yDim, widthNew, heightNew;
                                    if (getNewDimensions(x, y,
                                        out xDim, out yDim,
                                        out widthNew, out heightNew))
                                    {
                                        GraphicObject parentGraphic = this;
                                        while (parentGraphic.Parent != null
                                            && parentGraphic.Parent.GetType() != typeof(RowGraphic))
                                            parentGraphic = parentGraphic.Parent;

                                        RowGraphic row;
                                        if (parentGraphic.Parent != null)
                                            row = parentGraphic.Parent as RowGraphic;
                                        else return;

                                        switch (Dsd.ResizePosition)
                                        {
                                            case Positions.Left:
                                            case Positions.Right:
                                            case Positions.BottomLeftCorner:
                                            case Positions.BottomRightCorner:
                                            case Positions.TopLeftCorner:
                                            case Positions.TopRightCorner:
                                                try
                                                {
                                                    RowGraphic firstRowGraphic = Dsd.getRowAt(0);
                                                    RowGraphic lastRowGraphic = Dsd.getRowAt(Dsd.RowCount - 1);

                                                    if (firstRowGraphic == null || lastRowGraphic == null)
                                                        return;

                                                    double xIntern = 0;
                                                    double topY = firstRowGraphic.Y;
                                                    this.Dsd.ToViewportCoordinates(ref xIntern, ref topY, firstRowGraphic.Parent);

                                                    double bottomY = lastRowGraphic.Y;
                                                    this.Dsd.ToViewportCoordinates(ref xIntern, ref bottomY, lastRowGraphic.Parent);


                                                    heightNew = bottomY - topY + Dsd.RowHeight;

                                                    previewPrimitives.Add(new PrimitiveRectangle(xDim,
                                                        topY,
                                                        widthNew,
                                                        heightNew,
                                                        DSD.Styles.SelectionStyleBorder));
                                                }
                                                catch (Exception)
                                                {
                                                    return;
                                                }
                                                break;
                                        }
                                    }
                                    else
                                        return;
                                }
                            } break;
                        // Shows the dragged cell's text at the mouse. Each tab-separated column of
                        // each line is placed one column width further right and one line height
                        // (font height + 1) further down. The text is converted to viewport
                        // coordinates and shifted by half the box size. Example: width 106 with
                        // Margin 3 and two columns gives 50 per column, so column 1 starts 50
                        // units right of column 0.
                        case EditMode.CopyText:
                            {
                                double drawX = x, drawY = y;
                                var pStyle = DSD.Styles.BlackDashedFrame1.Clone();
                                pStyle.BorderColor = this.color;

                                textX = 0;
                                textY = 0;
                                usedFontsize = this.font.Height + 1;

                                // break erzwingen bei Newlines im string
                                string[] lineParts = this.text.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                                if (!String.IsNullOrEmpty(this.text))
                                {
                                    for (int l = 0; l < lineParts.Length; l++)
                                    {
                                        string line = lineParts[l];
                                        string[] lineColumns = line.Split('\t');
                                        int columns = lineColumns.Length;
                                        double maxWidth = (double)(width - Margin * 2);
                                        if (columns > 1)
                                            maxWidth = maxWidth / columns;
                                        if (maxWidth <= 0) maxWidth = 1;

                                        for (int j = 0; j < columns; j++)
                                        {
                                            string columnText = lineColumns[j];

                                            Size neededSize = GraphicObject.MeasureText(columnText, this.font);

                                            textX = drawX + j * maxWidth;
                                            textY = drawY + (-neededSize.Height / 2) + (l * (usedFontsize));

                                            this.Dsd.ToViewportCoordinates(ref textX, ref textY, this.parent);

                                            previewPrimitives.Add(new PrimitiveText(
                                                textX - Width / 2, textY - Height / 2,
                                                this.Width, this.Height, pStyle, columnText, this.font, Dsd));
                                        }
                                    }
                                }
                            } break;
                    }
                }
            }
            else
            {
                // Shows the box at its current place with a No cursor. The text is laid out like
                // draw_text but with the stored font (no fitting), with Margin also applied for
                // right alignment, and with a line height of the DPI-independent font plus 1.
                // Example, centred: width 106 gives a column width of 100, and a single text 40
                // wide starts at drawX + 3 + 50 - 20 = drawX + 33.
                double drawX = this.x;
                double drawY = this.y;
                this.Dsd.ToViewportCoordinates(ref drawX, ref drawY, this.parent);

                if (this.IsSignalLineDescription && this.Subobjects.Count > 0)
                    Subobjects[0].updatePreviewPrimitives(drawX, drawY);

                Dsd.OnCursorChange(Cursors.No);
                previewPrimitives.Add(new PrimitiveRectangle(drawX, drawY,
                                        Width, Height, DSD.Styles.SelectionStyleBorder));

                var pStyle = DSD.Styles.BlackDashedFrame1.Clone();
                pStyle.BorderColor = this.color;

                float dpiIndependentFontSize = (float)(this.font.Size / Dsd.DpiFactor);

                Font font = new Font(
                    this.font.FontFamily, dpiIndependentFontSize
                    , this.font.Style);

                textX = 0;
                textY = 0;
                usedFontsize = font.Height + 1;

                // break erzwingen bei Newlines im string
                string[] lineParts = this.text.Split(new string[] { "\r\n" }, StringSplitOptions.None);

                if (!String.IsNullOrEmpty(this.text))
                {
                    for (int l = 0; l < lineParts.Length; l++)
                    {
                        string line = lineParts[l];
                        string[] lineColumns = line.Split('\t');
                        int columns = lineColumns.Length;
                        double maxWidth = Math.Round((double)(width - (Margin * 2)));
                        if (columns > 1)
                            maxWidth = maxWidth / columns;
                        for (int j = 0; j < columns; j++)
                        {
                            string columnText = lineColumns[j];

                            Size neededSize = GraphicObject.MeasureText(columnText, font);

                            switch (this.horizontalAlignment)
                            {
                                case HorizontalAlignment.Centered:
                                    textX = drawX + Margin + (j * maxWidth) + (maxWidth / 2 - neededSize.Width / 2);
                                    break;
                                case HorizontalAlignment.Left:
                                    textX = drawX + Margin + j * maxWidth;
                                    break;
                                case HorizontalAlignment.Right:
                                    textX = drawX + j * maxWidth + (maxWidth - neededSize.Width - Margin);
                                    break;
                            }

                            if (textX < drawX)
                            { textX = drawX; }

                            switch (this.verticalAlignment)
                            {
                                case VerticalAlignment.Bottom:
                                    textY = drawY + (height - (usedFontsize + (usedFontsize * (lineParts.Length - l - 1))));
                                    break;
                                case VerticalAlignment.Centered:
                                    textY = drawY + (height - lineParts.Length * usedFontsize) / 2 + (l * (usedFontsize));
                                    break;
                                case VerticalAlignment.Top:
                                    textY = drawY + (l) * (usedFontsize);
                                    break;
                            }

                            if (textY < drawY)
                            { textY = drawY; }

                            // The text height is limited to the box height, and set to 1 when the
                            // height is zero or negative.
                            double fontheight = (neededSize.Height < height) ? neededSize.Height : ((height > 0) ? height : 1);

                            previewPrimitives.Add(new PrimitiveText(textX, textY,
                                maxWidth, fontheight, pStyle, columnText, this.font, Dsd));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lays out Text into prim inside the rectangle left/top/width/height, minus Margin on
        /// every side. The font is first fitted at a DPI-independent size. If the whole text is as
        /// tall as the inner height or taller, the font shrinks 1 point at a time; otherwise it
        /// grows 1 point at a time up to OriginalFontSize while the text still fits. The result is
        /// stored back into this.font. Each line is then split at tabs into equal-width columns,
        /// and each column becomes one PrimitiveText. Nothing is added for null or empty text.
        /// </summary>
        private void draw_text(List<Primitive> prim, bool isPreview, bool resizeing,
            double left, double top, double width, double height, GraphicStyle pstyle)
        {
            if (!String.IsNullOrEmpty(this.Text))
            {
                var isfakedpi = DSD.isFakeDPI;

                // Example: a 60 by 26 box with Margin 3 leaves a 54 by 20 text area starting 3
                // units in from the top-left.
                left += TextboxGraphic.Margin;
                top += TextboxGraphic.Margin;
                height -= TextboxGraphic.Margin * 2;
                width -= TextboxGraphic.Margin * 2;

                // Both sizes are divided by Dsd.DpiFactor, so fitting compares device-independent
                // sizes: with a factor of 1.5, a 15 point font is fitted as 10 points.
                float originalFontSize = (float)(this.OriginalFontSize / Dsd.DpiFactor);
                float dpiIndependentFontSize = (float)(this.font.Size / Dsd.DpiFactor);

                Font font = new Font(
                    this.font.FontFamily, dpiIndependentFontSize
                    , this.font.Style);

                double drawX = 0;
                double drawY = 0;

                double usedFontsize = 0;

                string[] lineParts = this.text.Split(new string[] { "\r\n" }, StringSplitOptions.None);

                // Initial grosses stringmesssen
                var textSize = GraphicObject.MeasureText(this.text, font);

                bool shrunk = false;
                bool tooSmall = false;
                // Shrinking example: with an inner height of 20 and text measuring 24 at 10
                // points, the loop tries 9, 8 and so on until the measured height drops below 20,
                // and it never goes below 1 point. tooSmall is set once the size falls under 2;
                // the result is then stored without scaling back by DpiFactor.
                while (textSize.Height >= height && font.Size >= 2)
                {
                    font = new Font(font.FontFamily, font.Size - 1
                        , font.Style);
                    shrunk = true;

                    textSize = GraphicObject.MeasureText(this.text, font);

                    if (font.Size > 0 && font.Size < 2)
                        tooSmall = true;
                }
                // Growth runs only when no shrinking happened. Each step adds 1 point, or jumps to
                // OriginalFontSize when that is closer, and a step that makes the text too tall is
                // undone. Example: original 12, current 10, and the inner height fits 11 but not
                // 12. The loop tries 11, which fits, then 12, which is too tall and goes back to
                // 11.
                if (!shrunk)
                    while (textSize.Height < height && font.Size < originalFontSize)
                    {
                        if (font.Size + 1 <= originalFontSize)
                            font = new Font(font.FontFamily, font.Size + 1
                                , font.Style);
                        else
                            font = new Font(font.FontFamily, originalFontSize
                                , font.Style);

                        textSize = GraphicObject.MeasureText(this.text, font);
                        if (textSize.Height >= height)
                        {
                            font = new Font(font.FontFamily, font.Size - 1
                                , font.Style);
                            break;
                        }
                    }
                // The fitted size is scaled back by DpiFactor for storage, so it is in the same
                // units as a loaded or dialog-chosen font. The next call starts fitting from this
                // stored size.
                this.font = new Font(this.font.FontFamily, (float)(font.Size * ((tooSmall) ? 1 : Dsd.DpiFactor)), this.font.Style);

                // Zeilenweises zeichnen des Textes
                for (int l = 0; l < lineParts.Length; l++)
                {
                    string line = lineParts[l];
                    string[] lineColumns = line.Split('\t');
                    int columns = lineColumns.Length;
                    // Each line's inner width is split evenly between its tab-separated columns.
                    // With 100 units and a line "a\tb\tc", each column is 33.3 wide and column 2
                    // starts at left + 66.7. A non-positive width becomes 1.
                    double maxWidth = Math.Round((double)(width));
                    if (columns > 1)
                        maxWidth = maxWidth / columns;
                    if (maxWidth <= 0) maxWidth = 1;

                    // Spaltenweises zeichnen der Spalten innerhalb einer Zeile
                    for (int j = 0; j < columns; j++)
                    {
                        string columnText = lineColumns[j];
                        
                        Size neededSize = GraphicObject.MeasureText(columnText, font);

                        // The line height is the measured height of the column being drawn, so
                        // each line's vertical position depends on that column's text rather than
                        // on a fixed line pitch.
                        usedFontsize = neededSize.Height;

                        // Example with a column width of 50, column j = 1 and text 20 wide: Left
                        // gives left + 50, Centered gives left + 65, and Right gives left + 80.
                        // Any result left of the inner area is moved to left.
                        switch (this.horizontalAlignment)
                        {
                            case HorizontalAlignment.Left:
                                drawX = left + j * maxWidth;
                                break;
                            case HorizontalAlignment.Centered:
                                drawX = left + maxWidth * j + (maxWidth / 2 - neededSize.Width / 2d);
                                break;
                            case HorizontalAlignment.Right:
                                drawX = left + maxWidth * j + (maxWidth - neededSize.Width);
                                break;
                        }

                        if (drawX < left)
                        { drawX = left; }

                        // Example with an inner height of 40, two lines and a 15-high font: Top
                        // puts the lines at top and top + 15, Centered at top + 5 and top + 20,
                        // and Bottom at top + 10 and top + 25. Any result above top is clamped to
                        // top.
                        switch (this.verticalAlignment)
                        {
                            case VerticalAlignment.Top:
                                drawY = top + (l) * (usedFontsize);
                                break;
                            case VerticalAlignment.Centered:
                                drawY = top + (height - lineParts.Length * usedFontsize) / 2 + (l) * (usedFontsize);
                                break;
                            case VerticalAlignment.Bottom:
                                drawY = top + (height - (usedFontsize + (usedFontsize * (lineParts.Length - l - 1))));
                                break;
                        }

                        if (drawY < top)
                        { drawY = top; }

                        // A line that would overflow the inner bottom still gets a primitive, but
                        // with a height of 1.
                        double fontheight;
                        if (drawY + usedFontsize <= top + height)
                            fontheight = usedFontsize;
                        else
                            fontheight = 1;

                        // Preview text is converted to viewport coordinates, except for
                        // signal-line descriptions and, outside resizing, an additional
                        // description dragged together with its parent. Resize passes isPreview
                        // false, so its text stays in local coordinates.
                        if (isPreview && !this.IsSignalLineDescription && (resizeing || (!IsSignalLineAdditionalDescription || Dsd.SelectedObject != this.parent)))
                            this.Dsd.ToViewportCoordinates(ref drawX, ref drawY, this.parent);

                        // A negated text gets a 1-unit line one unit above it, as long as the text
                        // but no longer than its column.
                        if (Negate)
                        {
                            prim.Add(new PrimitiveLine(drawX, drawY - 1,
                                drawX + Math.Min((double)neededSize.Width, maxWidth), drawY - 1,
                                new GraphicStyle(1f, Color, Color, DashStyle.Solid)));
                        }

                        // The stored font is scaled by DpiFactor again for drawing, unless
                        // DSD.isFakeDPI is set.
                        var newElem = new PrimitiveText(drawX, drawY,
                            maxWidth, fontheight, pstyle, columnText,
                            new Font(this.font.FontFamily, (float)(this.font.Size * (isfakedpi ? 1 : Dsd.DpiFactor)), this.font.Style), Dsd);

                        prim.Add(newElem);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns the minimum size the text needs at OriginalFontSize. The width is the widest
        /// non-blank cell times the number of columns in its line, because draw_text gives each
        /// column an equal share; the height is the measured height of the whole text. Example: the
        /// line "ab\tcdef" with cdef 40 wide gives 80. Null or blank text gives (-1, -1), and text
        /// made only of blank cells gives a width of -1.
        /// </summary>
        internal Size GetLongestRowSize()
        {
            if (this.Text != null && this.Text.Trim() != "")
            {
                var font = new Font(this.font.FontFamily, (float)(this.OriginalFontSize / Dsd.DpiFactor), this.font.Style);
                int maxWidthAllLine = -1;

                string[] lineParts = this.Text.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                foreach (string strLine in lineParts)
                {
                    string[] lineColumns = strLine.Split(
                        new string[] { "\t" }, StringSplitOptions.None);
                    foreach (string str in lineColumns)
                    {
                        if (str.Trim() != "")
                        {
                            Size singleStringSize = GraphicObject.MeasureText(str, font);
                            if (singleStringSize.Width * lineColumns.Length > maxWidthAllLine)
                                maxWidthAllLine = singleStringSize.Width * lineColumns.Length;
                        }
                    }
                }
                Size allStringsSize = GraphicObject.MeasureText(this.Text, font);
                return new Size(maxWidthAllLine, allStringsSize.Height);
            }

            return new Size(-1, -1);
        }

        /// <summary>
        /// The base handler gets the first chance, and any non-zero result from it is passed on.
        /// Otherwise a double click inside the box opens the edit dialog: always in Select mode, in
        /// Move mode only for non-cells while the mouse is still, and in CopyText mode while the
        /// mouse is still. Returns 1 when handled and 0 otherwise.
        /// </summary>
        protected internal override int MouseDoubleClick(double x, double y)
        {
            int retVal = 0;
            if ((retVal = base.MouseDoubleClick(x, y)) != 0)
                return retVal;
            else if ((Dsd.Mode == EditMode.Select
                || (Dsd.Mode == EditMode.Move && position < 0 && !Dsd.IsMouseMoving)
                || (Dsd.Mode == EditMode.CopyText && !Dsd.IsMouseMoving))
                && IsPointInside(x, y))
            {
                this.editTextbox();
                return 1;
            }

            return 0;
        }


        /// <summary>
        /// Opens the dialog for editing the text and its format and applies the changes.
        /// </summary>
        /// <returns>True if the dialog was confirmed</returns>
        internal bool editTextbox()
        {
            try
            {
                // The dialog is seeded with the current values, with width and height truncated to
                // integers. Any exception in the dialog or while applying its results returns
                // false, even if some fields were already changed.
                var cgb = new ChangeTextGraphicObject(this.text, this.drawFrame, this.negate
                        , this.horizontalAlignment, this.verticalAlignment, this.color
                        , (int)this.height, (int)width, this.font, Dsd.Help, position);
                if (cgb.ShowDialog() == DialogResult.OK)
                {
                    // Undo state is saved only once the dialog is confirmed, and before any field
                    // changes.
                    Dsd.SaveUndoState();

                    double widthOffset = 0;
                    bool htmlChange = false;

                    this.color = cgb.TextColor;
                    this.text = cgb.TextboxText;
                    this.drawFrame = cgb.Frame;
                    this.verticalAlignment = cgb.VAlign;
                    this.horizontalAlignment = cgb.HAlign;
                    this.negate = cgb.Negate;

                    // The font and OriginalFontSize are replaced only when the dialog returns a
                    // different font. If the font is unchanged, the previous OriginalFontSize
                    // stays.
                    if (!this.font.Equals(cgb.TextFont))
                    {
                        this.font = cgb.TextFont;
                        this.originalFontSize = font.Size;
                    }

                    bool widthChanged = false;
                    // Widths are compared as truncated integers, matching the integer passed to
                    // the dialog. widthOffset is the signed change, so 80 to 100 gives +20; it is
                    // used below to shift the following cells.
                    if ((int)this.width != cgb.TextboxWidth)
                    {
                        widthOffset = cgb.TextboxWidth - width;
                        this.Width = cgb.TextboxWidth;
                        htmlChange = true;
                        widthChanged = true;
                    }

                    bool heightChange = false;
                    if ((int)this.height != cgb.TextboxHeight)
                    {
                        // A cell's height is the diagram's shared row height, so changing it sets
                        // Dsd.RowHeight instead of this box's height.
                        if (position >= 0)
                            Dsd.RowHeight = cgb.TextboxHeight;
                        else
                            this.Height = cgb.TextboxHeight;

                        heightChange = htmlChange = true;
                    }

                    Size minimumSize = this.GetLongestRowSize();

                    // If the user left a dimension unchanged and the text no longer fits a free
                    // box, that dimension grows to the text size plus both margins plus 1. Text 30
                    // high with Margin 3 gives a height of 37.
                    if (heightChange == false && position < 0 && minimumSize.Height >= this.height - 2 * Margin)
                    {
                        Height = minimumSize.Height + 2 * Margin + 1;
                        htmlChange = true;
                    }

                    if (widthChanged == false && position < 0 && minimumSize.Width >= this.width - 2 * Margin)
                    {
                        Width = minimumSize.Width + 2 * Margin + 1;
                        htmlChange = true;
                    }

                    // A signal-line description that changed size is re-snapped. Its centre in the
                    // line's parent coordinates is moved onto the path and then converted back to
                    // a top-left relative to the parent.
                    if (htmlChange && this.IsSignalLineDescription)
                    {
                        double drawX = x + width / 2 + parent.X;
                        double drawY = y + height / 2 + parent.Y;

                        var line = parent as SignalLineGraphic;
                        int direction = 0;
                        line.findPointOnPath(ref drawX, ref drawY, ref direction);
                        X = drawX - width / 2 - parent.X;
                        Y = drawY - height / 2 - parent.Y;
                    }

                    this.Resize();

                    // recalc positions of cols
                    if (htmlChange && this.position >= 0)
                    {
                        GraphicObject row;
                        if (base.GetParent(typeof(RowGraphic), out row))
                        {
                            var rg = row as RowGraphic;
                            // Every cell to the right of this one in the same row is shifted by
                            // widthOffset, and the row is then updated. Example: if cell 1 grows
                            // by 20 in a four-column diagram, cells 2 and 3 move 20 to the right.
                            for (int count = this.position + 1; count < Dsd.DescriptionColumnCount; count++)
                            {
                                var textbox = rg.DescriptionColumnGraphic.getTextboxAtPosition(count);
                                if (textbox != null)
                                    textbox.applyOffset(widthOffset, 0);
                            }

                            Dsd.UpdateRows(rg);
                        }
                    }

                    return true;
                }

                return false;
            }
            catch (Exception) { return false; }
        }
        #region Mouse events
        /// <summary>
        /// A free box (negative position) reacts only when it is selected. In Move and Resize modes
        /// the target is compared with the viewport, the cursor is set, and the preview is
        /// refreshed. A cell shows a resize cursor over its right edge and a pointer inside. In
        /// CopyText mode it checks whether the cursor is over a description column. Returns 1 when
        /// handled here, otherwise the base result.
        /// </summary>
        protected internal override int MouseMove(double x, double y)
        {
            int retVal = 0;

            if (this.position < 0)
            {
                switch (Dsd.Mode)
                {
                    case EditMode.Move:
                        {
                            // A signal-line description skips this branch and only gets
                            // base.MouseMove in Move mode; LeftMouseUp places it on its line.
                            if (this.Dsd.SelectedObject != null
                                && this.Dsd.SelectedObject == this
                                && !IsSignalLineDescription)
                            {
                                xNew = x - Dsd.AnchorX;
                                yNew = y - Dsd.AnchorY;
                                this.Dsd.ToViewportCoordinates(ref xNew, ref yNew, this.parent);

                                // A target more than 10 units left of or above the viewport origin
                                // turns editing off. Example: with a viewport X of 0, a target X
                                // of -15 disables editing, while -5 is still allowed.
                                if (xNew < this.Dsd.Viewport.X - 10 || yNew < this.Dsd.Viewport.Y - 10)
                                {
                                    Dsd.IsEditable = false;
                                    Dsd.OnCursorChange(Cursors.No);
                                }
                                else
                                {
                                    Dsd.IsEditable = true;
                                    Dsd.OnCursorChange(Cursors.SizeAll);
                                }

                                retVal = base.MouseMove(x, y);
                                this.updatePreviewPrimitives(x, y);
                            }
                            else
                                retVal = base.MouseMove(x, y);
                        } break;
                    case EditMode.Resize:
                        {
                            if (this.Dsd.SelectedObject != null
                                && this.Dsd.SelectedObject == this)
                            {
                                double widthNew, heightNew;
                                // xNew and yNew receive the new top-left from getNewDimensions.
                                // When it returns false (for example, the mouse is on the anchor),
                                // the cursor and editability stay as they were.
                                if (getNewDimensions(x, y,
                                    out xNew, out yNew, out widthNew, out heightNew))
                                {
                                    this.Dsd.ToViewportCoordinates(ref xNew, ref yNew, this.parent);

                                    if (xNew < this.Dsd.Viewport.X - 10 || yNew < this.Dsd.Viewport.Y - 10)
                                    {
                                        Dsd.IsEditable = false;
                                    }
                                    else
                                    {
                                        Dsd.IsEditable = true;
                                        switch (Dsd.ResizePosition)
                                        {
                                            case Positions.Bottom:
                                            case Positions.Top:
                                                Dsd.OnCursorChange(Cursors.SizeNS);
                                                break;
                                            case Positions.Left:
                                            case Positions.Right:
                                                Dsd.OnCursorChange(Cursors.SizeWE);
                                                break;
                                            case Positions.BottomRightCorner:
                                            case Positions.TopLeftCorner:
                                                Dsd.OnCursorChange(Cursors.SizeNWSE);
                                                break;
                                            case Positions.BottomLeftCorner:
                                            case Positions.TopRightCorner:
                                                Dsd.OnCursorChange(Cursors.SizeNESW);
                                                break;
                                        }
                                    }
                                    retVal = base.MouseMove(x, y);
                                }
                                else
                                    retVal = base.MouseMove(x, y);

                                updatePreviewPrimitives(x, y);
                            }
                            else
                                retVal = base.MouseMove(x, y);
                        } break;
                    default:
                        retVal = base.MouseMove(x, y);
                        break;
                }

                return retVal;
            }
            else
            {
                switch (Dsd.Mode)
                {
                    case EditMode.Select:
                        // In Select mode, a cell's right edge and right corners offer horizontal
                        // resizing, and the area inside shows the arrow cursor. Anywhere else the
                        // method returns 0, so other objects can react.
                        Positions rowclicked = getPosition(x, y);
                        switch (rowclicked)
                        {
                            case Positions.Right:
                            case Positions.BottomRightCorner:
                            case Positions.TopRightCorner:
                                {
                                    if ((rowclicked == Positions.BottomLeftCorner
                                        || rowclicked == Positions.BottomRightCorner)
                                        && (Parent.Parent as RowGraphic).RowIndex == Dsd.RowCount - 1)
                                    {
                                        return 0;
                                    }
                                    else
                                    {
                                        Dsd.OnCursorChange(Cursors.SizeWE);
                                        return 1;
                                    }
                                }
                            case Positions.Inside:
                                {
                                    /* Wenn wir ueber dem Text sind, duerfen wir nicht mehr
                                       ein SizeWE Cursor schmeissen. */
                                    Dsd.OnCursorChange(Cursors.Arrow);
                                    return 1;
                                }
                            default:
                                return 0;
                        }
                    // While a cell is being resized, only the horizontal cursor is shown, because
                    // cells change only in width.
                    case EditMode.Resize:
                        if (this.Dsd.SelectedObject != null
                            && this.Dsd.SelectedObject == this)
                        {
                            Dsd.OnCursorChange(Cursors.SizeWE);

                            updatePreviewPrimitives(x, y);

                            return 1;
                        }
                        return 0;
                    // During a text drag from the selected cell, editing is enabled only while the
                    // cursor is over a DescriptionColumnGraphic or one of its descendants.
                    // LeftMouseUp copies only when editing is enabled.
                    case EditMode.CopyText:
                        if (this.Dsd.SelectedObject != null
                            && this.Dsd.SelectedObject == this)
                        {
                            xNew = x;
                            yNew = y;

                            this.Dsd.ToViewportCoordinates(ref xNew, ref yNew, this.parent);

                            GraphicObject startObj = Dsd.GetObjectAt(xNew, yNew);
                            if (startObj != null
                                && (startObj.GetType() == typeof(DescriptionColumnGraphic)
                                || startObj.GetParent(typeof(DescriptionColumnGraphic), out startObj)))
                            {
                                Dsd.IsEditable = true;
                                Dsd.OnCursorChange(Cursors.Arrow);
                            }
                            else
                                Dsd.IsEditable = false;

                            updatePreviewPrimitives(x, y);

                            return 1;
                        }
                        return 0;
                }

                return 0;
            }
        }

        /// <summary>
        /// Sub-objects get the press first, in coordinates relative to this box, and the first
        /// non-zero result is returned. In Select mode, a press inside a non-empty cell selects it
        /// and switches to CopyText mode, so the following drag copies its text; a press on the
        /// right edge falls through to the base handler. In TransferFormat mode, a press inside
        /// applies Dsd.CurrentFormat. Everything else goes to base.LeftMouseDown.
        /// </summary>
        protected internal override int LeftMouseDown(double x, double y)
        {
            int result = 0;

            foreach (var subObject in this.Subobjects)
            {
                result = subObject.LeftMouseDown(x - this.X,
                                                 y - this.Y);
                if (result != 0) return result;
            }

            switch (Dsd.Mode)
            {
                case EditMode.Select:
                    if (this.position >= 0)
                    {
                        Positions ret;
                        switch (ret = getPosition(x, y))
                        {
                            case Positions.Right:
                            case Positions.BottomRightCorner:
                            case Positions.TopRightCorner:
                                break;
                            case Positions.Inside:
                                {
                                    Dsd.OnCursorChange(Cursors.Arrow);

                                    if (this.text != "")
                                    {
                                        // A cell that cannot be selected clears the selection and
                                        // consumes the click without starting a copy. An empty
                                        // cell falls through to the base handler.
                                        if (this.Selectable) Dsd.SelectedObject = this;
                                        else
                                        {
                                            Dsd.SelectedObject = null;
                                            return 1;
                                        }
                                        
                                        Dsd.Mode = EditMode.CopyText;

                                        return 1;
                                    }

                                    break;
                                }
                            default: return 0;
                        }
                    }
                    break;
                case EditMode.TransferFormat:
                    if (base.IsPointInside(x, y))
                    {
                        Dsd.SaveUndoState();

                        var tmpCTO = Dsd.CurrentFormat;
                        this.font = tmpCTO.Font.Clone() as Font;
                        this.originalFontSize = font.Size;
                        this.color = tmpCTO.TextColor;
                        this.horizontalAlignment = tmpCTO.HAlign;
                        this.verticalAlignment = tmpCTO.VAlign;
                        this.negate = tmpCTO.Negate;
                        // Only free boxes take the frame from ShowNumberP and grow to fit the text
                        // in the new font, using the same size + 2 * Margin + 1 rule as
                        // editTextbox. Cells keep their size.
                        if (this.position < 0)
                        {
                            this.drawFrame = tmpCTO.ShowNumberP;

                            Size minimumSize = this.GetLongestRowSize();
                            if (this.height < minimumSize.Height + 2 * Margin + 1)
                                this.Height = minimumSize.Height + 2 * Margin + 1;
                            if (this.Width < minimumSize.Width + 2 * Margin + 1)
                                this.Width = minimumSize.Width + 2 * Margin + 1;
                        }

                        this.Resize();

                        return 1;
                    }
                    break;
            }

            return base.LeftMouseDown(x, y);
        }

        /// <summary>
        /// Ends a drag. In Move mode, a dragged signal-line description is placed on its line at
        /// the point findPointOnPath returns for the release position. Its additional description
        /// is pulled back into view if it ended more than 10 units left of or above the viewport.
        /// In CopyText mode, a release inside this cell copies from the selected cell and ends the
        /// drag; a release outside returns 0 and leaves CopyText mode active.
        /// </summary>
        protected internal override int LeftMouseUp(double x, double y)
        {
            switch (Dsd.Mode)
            {
                case EditMode.Move:
                    if (this.Dsd.SelectedObject != null
                        && this == this.Dsd.SelectedObject)
                    {
                        if (IsSignalLineDescription
                            && Dsd.IsEditable
                            && Dsd.IsMouseMoving)
                        {
                            this.Dsd.SaveUndoState();
                            double xTmp = x;
                            double yTmp = y;

                            var parentObj = parent as SignalLineGraphic;
                            if (parentObj == null) return -1;
                            // Uses the same centre-to-path snapping as the move preview: release
                            // point plus parent offset plus half the size, minus the anchor. The
                            // point is snapped and then converted back to a top-left in parent
                            // coordinates.
                            xTmp = xTmp + parent.X + this.Width / 2 - Dsd.AnchorX;
                            yTmp = yTmp + parent.Y + this.Height / 2 - Dsd.AnchorY;

                            int direction = 0;
                            parentObj.findPointOnPath(ref xTmp, ref yTmp, ref direction);

                            this.X = xTmp - Width / 2 - parent.X;
                            this.Y = yTmp - Height / 2 - parent.Y;

                            // setConnectionPoint is called on the line once the label has its new
                            // place.
                            parentObj.setConnectionPoint();
                            Dsd.OnCursorChange(Cursors.Arrow);

                            var additionalText = 
                                this.subObjects.Find((GraphicObject sub) =>
                                    {
                                        return (sub is TextboxGraphic) 
                                            && (sub as TextboxGraphic).IsSignalLineAdditionalDescription;
                                    }) as TextboxGraphic;
                            if (additionalText != null)
                            {
                                xTmp = additionalText.X;
                                yTmp = additionalText.Y;

                                // Only a coordinate that ended more than 10 units outside the
                                // viewport is replaced. The replacement is the value
                                // calculateCoordinatesForGraphicObject returns for the viewport
                                // origin; an in-view coordinate is kept.
                                if (this.Dsd.ToViewportCoordinates(ref xTmp, ref yTmp, this))
                                {
                                    bool recalc_x = false;
                                    bool recalc_y = false;

                                    if (xTmp < this.Dsd.Viewport.X - 10)
                                        recalc_x = true;
                                    if (yTmp < this.Dsd.Viewport.Y - 10)
                                        recalc_y = true;

                                    xTmp = this.Dsd.Viewport.X;
                                    yTmp = this.Dsd.Viewport.Y;

                                    this.Dsd.Viewport.calculateCoordinatesForGraphicObject(this,
                                        ref xTmp, ref yTmp);

                                    if (recalc_x) additionalText.X = xTmp;
                                    if (recalc_y) additionalText.Y = yTmp;
                                }
                            }

                            this.Resize();

                            this.Dsd.Mode = EditMode.Select;

                            return 1;
                        }
                    }
                    break;
                case EditMode.CopyText:
                    if (getPosition(x, y) == Positions.Inside)
                    {
                        // Copying needs an editable drop target that is a cell, a selected source
                        // cell, and a mouse that actually moved. A click without a drag just ends
                        // CopyText mode.
                        if (Dsd.IsEditable
                            && this.position >= 0
                            && Dsd.SelectedObject != null
                            && Dsd.SelectedObject.GetType() == typeof(TextboxGraphic)
                            && Dsd.IsMouseMoving)
                        {
                            TextboxGraphic tbg = Dsd.SelectedObject as TextboxGraphic;
                            if (tbg.Position >= 0)
                            {
                                // Text, font, OriginalFontSize, alignments and colour are copied
                                // only from a non-empty source, and only when the text or the font
                                // differs. With Shift held, the source is then reset to empty
                                // text, the default font, left and top alignment and black, which
                                // turns the copy into a move.
                                if (tbg.Text != "" && (this.text != tbg.text || !this.font.Equals(tbg.font)))
                                {
                                    Dsd.SaveUndoState();

                                    this.text = tbg.text;
                                    this.font = tbg.font.Clone() as Font;
                                    this.originalFontSize = tbg.originalFontSize;
                                    this.horizontalAlignment = tbg.horizontalAlignment;
                                    this.verticalAlignment = tbg.verticalAlignment;
                                    this.color = tbg.color;
                                }

                                // Falls Shift gedrückt
                                if (Control.ModifierKeys == Keys.Shift)
                                {
                                    tbg.text = "";
                                    tbg.font = DSD.DefaultFont.Clone() as Font;
                                    tbg.horizontalAlignment = HorizontalAlignment.Left;
                                    tbg.verticalAlignment = VerticalAlignment.Top;
                                    tbg.color = System.Drawing.Color.Black;
                                }
                            }
                        }

                        this.Dsd.Mode = EditMode.Select;
                        this.Resize();

                        return 1;
                    }
                    else
                        return 0;
            }

            return base.LeftMouseUp(x, y);
        }


        /// <summary>
        /// Only the selected box handles keys. Delete on a free box removes or hides it according
        /// to its role; on a cell it only clears the text. Any other key calls Dsd.undoInternal
        /// after the SaveUndoState above and is then passed to the base handler.
        /// </summary>
        protected internal override int KeyDown(Keys key,
                                                bool control,
                                                bool shift,
                                                bool alt)
        {
            if (Dsd.SelectedObject == this)
            {
                Dsd.SaveUndoState();

                if (key == Keys.Delete)
                {
                    if (this.position < 0)
                    {
                        if (this.IsDiagramTextbox)
                        {
                            // A column text is hidden rather than removed. Position -1 is the
                            // first text and anything else is the second, and the column then
                            // refreshes that text.
                            var colDg = Parent as DiagramColumnGraphic;

                            if (Position == -1)
                            {
                                colDg.ShowText1 = false;
                                colDg.updateText1();
                            }
                            else
                            {
                                colDg.ShowText2 = false;
                                colDg.updateText2();
                            }
                        }
                        else if (this.IsSignalDescription)
                        {
                            // Removing a signal label lets the signal show its basic description
                            // again and rebinds the signal's remaining sub-objects.
                            var parentObj = Parent as SignalGraphic;
                            parentObj.HideBasicDescription = false;
                            this.removeFromParent();
                            parentObj.RebindSubobjects();
                        }
                        else if (IsSignalLineDescription)
                        {
                            var lineParent = Parent as SignalLineGraphic;
                            lineParent.ShowDescription = false;
                            lineParent.ShowDescription = false;
                            this.removeFromParent();
                            lineParent.removeDescription();
                        }
                        else if (IsSignalLineAdditionalDescription)
                        {
                            // An additional description sits below the signal-line description, so
                            // the line to hide it on is the grandparent. Without that parent
                            // chain, nothing is removed.
                            if (Parent != null)
                                if (Parent.Parent != null)
                                    if (Parent.Parent.GetType() == typeof(SignalLineGraphic))
                                    {
                                        var grLine = Parent.Parent as SignalLineGraphic;
                                        grLine.ShowDescription = false;
                                        this.removeFromParent();
                                    }
                        }
                        else
                        {
                            // A plain text box is detached and removed from the Dsd.TypeDic entry
                            // for its runtime type.
                            this.removeFromParent();
                            if (Dsd.TypeDic.ContainsKey(this.GetType()))
                            {
                                Dsd.TypeDic[this.GetType()].Remove(this);
                                return 1;
                            }
                        }

                        return 1;
                    }
                    else
                    {
                        this.text = "";
                        return 1;
                    }
                }
                else
                    Dsd.undoInternal();
            }
            return base.KeyDown(key, control, shift, alt);
        }

        protected internal override Positions getPosition(double x, double y)
        {
            return base.getPosition(x, y);
        }

        /// <summary>
        /// Commits a resize when the mouse is released. If editing is disabled or no real drag
        /// happened, Dsd.undoInternal is called and only the base handler runs. Otherwise free
        /// boxes take the computed size and position, and cells trade width with their right
        /// neighbour. After a change, Dsd.Recalculate runs, and base.applyResize always runs last.
        /// </summary>
        protected override int applyResize(double x, double y)
        {
            if (!this.Dsd.IsEditable
                || !Dsd.IsMouseMoving)
            {
                Dsd.undoInternal();
                return base.applyResize(x, y);
            }

            double xOld, yOld, widthNew, heightNew;

            if (getNewDimensions(x, y,
                out xOld, out yOld, out widthNew, out heightNew))
            {
                if (position < 0)
                {
                    // A signal-line description grows around its centre. Its additional
                    // description, stored relative to it, is shifted the opposite way so it stays
                    // in place. Example: a width change from 60 to 80 moves the box 10 left and
                    // the child 10 right within it.
                    if (this.IsSignalLineDescription)
                    {
                        var addText = subObjects.Find((sobj) =>
                        {
                            if (sobj.GetType() == typeof(TextboxGraphic) 
                                && (sobj as TextboxGraphic).IsSignalLineAdditionalDescription)
                                return true;
                            else
                                return false;
                        }
                        ) as TextboxGraphic;
                        if (addText != null)
                        {
                            addText.X -= width / 2 - widthNew / 2;
                            addText.Y -= height / 2 - heightNew / 2;
                        }

                        this.x = this.x + width / 2 - widthNew / 2;
                        this.y = this.y + height / 2 - heightNew / 2;
                    }
                    else
                    {
                        this.x = xOld;
                        this.y = yOld;
                    }

                    this.Width = widthNew;
                    this.Height = heightNew;
                }
                else
                {
                    var tmpDCG = this.parent as DescriptionColumnGraphic;
                    if (tmpDCG == null) return base.applyResize(x, y);

                    var tmpRg = tmpDCG.Parent as RowGraphic;
                    if (tmpRg == null) return base.applyResize(x, y);

                    // A drag on a cell's right edge trades width with the next cell, so the row's
                    // total width stays the same: shrinking from 100 to 80 widens the next cell by
                    // 20 and moves it 20 left. The last column has no neighbour, so it simply
                    // changes width.
                    switch (Dsd.ResizePosition)
                    {
                        case Positions.Right:
                        case Positions.BottomRightCorner:
                        case Positions.TopRightCorner:
                            {
                                // A width below DSD.MinimumColumnWidth is raised to that minimum
                                // times DpiFactor, and the next cell absorbs the difference.
                                if (widthNew < DSD.MinimumColumnWidth)
                                {
                                    double widthOldMinusNew = width - DSD.MinimumColumnWidth * Dsd.DpiFactor;
                                    Width = DSD.MinimumColumnWidth * Dsd.DpiFactor;

                                    if (Dsd.DescriptionColumnCount != position + 1)
                                    {
                                        var nextTbg = tmpDCG.getTextboxAtPosition(position + 1);
                                        if (nextTbg != null)
                                        {
                                            nextTbg.Width += widthOldMinusNew;
                                            nextTbg.X -= widthOldMinusNew;
                                        }
                                    }
                                }
                                else
                                {
                                    double widthOldMinusNew = width - widthNew;

                                    if (Dsd.DescriptionColumnCount != position + 1)
                                    {
                                        var nextTbg = tmpDCG.getTextboxAtPosition(position + 1);
                                        // If the next cell cannot be found, the resize ends with
                                        // -1 before anything is recalculated.
                                        if (nextTbg == null) return -1;

                                        // Growth stops where the next cell would fall below its
                                        // minimum width. That cell is cut to the minimum at its
                                        // right end, and this cell's width becomes the gap up to
                                        // it. Example: next cell from 200 to 260, minimum 20 at
                                        // factor 1, and this X at 100. The next cell becomes 240
                                        // to 260, and this width becomes 140.
                                        if (X + widthNew > nextTbg.X + nextTbg.Width - DSD.MinimumColumnWidth * Dsd.DpiFactor)
                                        {
                                            nextTbg.x = (nextTbg.X + nextTbg.Width) - (DSD.MinimumColumnWidth * Dsd.DpiFactor);
                                            nextTbg.Width = DSD.MinimumColumnWidth * Dsd.DpiFactor;
                                            widthNew = nextTbg.x - this.x;
                                        }
                                        else
                                        {
                                            nextTbg.Width += widthOldMinusNew;
                                            nextTbg.X -= widthOldMinusNew;
                                        }
                                    }

                                    Width = widthNew;
                                }
                            } break;
                        default: return base.applyResize(x, y);
                    }

                    this.Dsd.UpdateRows(tmpRg);
                }

                this.Dsd.Recalculate();
            }

            return base.applyResize(x, y);
        }

        /// <summary>
        /// Computes the box that a resize drag from Dsd.AnchorX and AnchorY to x and y would
        /// produce. Returns false when the grabbed handle does not apply or the mouse sits on the
        /// anchor. The lower size limit is the text measured at 2 points plus both margins. Free
        /// boxes resize from any side or corner; cells resize only from the right, and only inside
        /// a row.
        /// </summary>
        protected override bool getNewDimensions(double x, double y,
            out double xOut, out double yOut, out double widthOut, out double heightOut)
        {
            heightOut = widthOut = yOut = xOut = -1;
            SizeF textSize = (SizeF)GraphicObject.MeasureText(this.text,
                new Font(this.font.FontFamily, 2, this.font.Style));

            if (this.position < 0)
            {
                switch (Dsd.ResizePosition)
                {
                    case Positions.Bottom:
                    case Positions.Top:
                        {
                            // Example: anchor Y 50, mouse Y 30 and a minimum of 18 give a top of
                            // 30 and a height of 20. A mouse Y of 45 gives a top of 45 but a
                            // height of 18.
                            if (y == Dsd.AnchorY) return false;
                            xOut = this.x;
                            yOut = Math.Min(y, Dsd.AnchorY);
                            widthOut = this.Width;
                            heightOut = Math.Max(Math.Abs(Dsd.AnchorY - y), textSize.Height + 2 * TextboxGraphic.Margin);
                        } break;
                    case Positions.Left:
                    case Positions.Right:
                        {
                            if (x == Dsd.AnchorX) return false;
                            xOut = Math.Min(x, Dsd.AnchorX);
                            yOut = this.y;
                            widthOut = Math.Max(Math.Abs(Dsd.AnchorX - x), textSize.Width + 2 * TextboxGraphic.Margin);
                            heightOut = Height;
                        } break;
                    case Positions.BottomLeftCorner:
                    case Positions.BottomRightCorner:
                    case Positions.TopLeftCorner:
                    case Positions.TopRightCorner:
                        {
                            if (x == Dsd.AnchorX && y == Dsd.AnchorY) return false;
                            xOut = Math.Min(x, Dsd.AnchorX);
                            yOut = Math.Min(y, Dsd.AnchorY);
                            widthOut = Math.Max(Math.Abs(Dsd.AnchorX - x), textSize.Width + 2 * TextboxGraphic.Margin);
                            heightOut = Math.Max(Math.Abs(Dsd.AnchorY - y), textSize.Height + 2 * TextboxGraphic.Margin);
                        } break;
                    default: return false;
                }
            }
            else
            {
                // A cell is resized only when its parent's parent is a RowGraphic. A null parent
                // lands in the catch and also gives false.
                try
                {
                    RowGraphic tmpRowG = parent.Parent as RowGraphic;
                    if (tmpRowG == null) return false;
                }
                catch { return false; }

                switch (Dsd.ResizePosition)
                {
                    case Positions.Right:
                    case Positions.BottomRightCorner:
                    case Positions.TopRightCorner:
                        {
                            xOut = this.x;
                            yOut = this.y;
                            // A cell's width is the mouse X minus its left edge and is not limited
                            // here; applyResize applies the minimum column width.
                            widthOut = x - this.x;
                            heightOut = Height;
                        } break;
                    default: return false;
                }
            }

            return true;
        }

        /// <summary>
        /// A signal-line description also counts a hit on its additional description, testing the
        /// point relative to this box. Only the first such child is tested.
        /// </summary>
        protected internal override bool IsPointInside(double x, double y)
        {
            if (base.IsPointInside(x, y))
                return true;
            else if (this.IsSignalLineDescription)
            {
                foreach (var sub_obj in this.subObjects)
                {
                    if (sub_obj.GetType() == typeof(TextboxGraphic))
                        if ((sub_obj as TextboxGraphic).IsSignalLineAdditionalDescription)
                            return sub_obj.IsPointInside(x - this.x, y - this.y);
                }

                return false;
            }

            return false;
        }
        #endregion

        /// <summary>
        /// After the base removal, a signal-line description also removes all its sub-objects, and
        /// the box is removed from the Dsd.TypeDic entry for its runtime type. Exceptions after the
        /// base call are ignored.
        /// </summary>
        protected internal override void removeFromParent()
        {
            base.removeFromParent();
            try
            {
                if (this.IsSignalLineDescription)
                    subObjects.ForEach(sub => { sub.removeFromParent(); });

                if (Dsd.TypeDic.ContainsKey(this.GetType()))
                {
                    Dictionary<GraphicObject, bool> lst = Dsd.TypeDic[this.GetType()];
                    if (lst.ContainsKey(this))
                        lst.Remove(this);
                }
            }
            catch { }
        }

        /// <summary>
        /// Writes this box's primitives and sub-objects through createCircString. Text primitives
        /// ignore the passed offsets. Role boxes use the difference between the box's viewport
        /// position and its local position. Cells without a role flag use no horizontal offset and
        /// their viewport Y as the vertical offset, and other free boxes use zero. Non-text
        /// primitives use the passed offsets, and sub-objects receive those offsets plus this box's
        /// x and y.
        /// </summary>
        protected internal override void convertToCirc(double xOffset, double yOffset, ref StringBuilder builder)
        {
            foreach (var primitive in Primitives)
            {
                if (primitive is PrimitiveText)
                {
                    double tempX = X;
                    double tempY = Y;
                    Dsd.ToViewportCoordinates(ref tempX, ref tempY, Parent);
                    primitive.createCircString(IsDiagramTextbox || IsSignalDescription || IsSignalLineDescription || IsSignalLineAdditionalDescription ? tempX - X : 0,
                        Position < 0 ? (IsDiagramTextbox || IsSignalDescription || IsSignalLineDescription || IsSignalLineAdditionalDescription ? tempY - y : 0) : tempY,
                        ref builder);
                }
                else
                    primitive.createCircString(xOffset, yOffset, ref builder);
            }

            foreach (var subObject in this.subObjects)
                subObject.convertToCirc(xOffset + this.x, yOffset + this.y, ref builder);
        }
    }
}
