/*
 * Draws and edits one diagram column of a row: a band of horizontal state lines crossed by step
 * positions, where nodes chained by PrevNode/NextNode links form a curve, alongside signals,
 * signal line points and text boxes held as sub-objects. Settings are loaded from a binary block,
 * a token string or XML, written back as XML, and changed through a dialog on double-click. After
 * changes, Resize rebuilds the label, arrow and selection primitives and the curve segments, and
 * drawPrimitives paints those segments over the base drawing. Each mouse handler first asks the
 * owning Dsd which column lies under the pointer, acts only when that is this column, and then
 * branches on Dsd.Mode. Grid helpers map pixel positions to step and state indices, with state 0
 * at the bottom.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using System.Linq;
using System.Text.RegularExpressions;


//
//  DiagramColumnGraphic
//


namespace FS5FunctionDiagram
{
    /// <summary>
    /// A column is fixed inside its row: the constructors turn off moving and resizing as an
    /// object, and size changes go through applyResize, which alters the shared row height or step
    /// count instead of this column alone.
    /// </summary>
    internal class DiagramColumnGraphic : GraphicObject
    {
        /// <summary>
        /// Vertical margin, in column pixels, between the column border and the outermost state
        /// lines at top and bottom; snapToGrid, getState and getStateY all subtract it twice from
        /// the row height.
        /// </summary>
        private static double diagramOffset = 10;
        /// <summary>
        /// Length of the tick mark drawn under a label that starts a new tens value, and also the
        /// distance such a label is raised above the plain labels.
        /// </summary>
        private static double markOffset = 10;
        /// <summary>
        /// Arrow geometry for the optional direction arrows: the corner sits arrowOffset in from
        /// the top-left, the horizontal shaft is arrowXLength long and the vertical shaft is
        /// arrowYLength long, each ending in a 10-pixel triangle head.
        /// </summary>
        private static double arrowOffset = 10;
        private static double arrowXLength = 50;
        private static double arrowYLength = 25;
        /// <summary>
        /// Base font for step labels; Resize scales it by DSD.ScaleFactor, down when measuring and
        /// up when drawing unless DSD.isFakeDPI is set.
        /// </summary>
        private static Font numberFont = new Font("Microsoft Sans Serif", 7f);

        public static double DiagramOffset { get { return diagramOffset; } }

        private int numOfStates = 3;    // number of horizontal lines

        /// <summary>
        /// Index of the state whose horizontal curve segments are drawn with the thin style; every
        /// other segment is drawn bold. The readers clamp it into the range 0 to numOfStates - 1.
        /// </summary>
        private int baseState = 0;

        /// <summary>
        /// Step position where the first label is drawn; later labels go one step to the right
        /// each.
        /// </summary>
        private int startStepPos = 1;
        /// <summary>
        /// Value of the first label; label number it is startNo + it * stepwidth.
        /// </summary>
        private int startNo = 0;
        /// <summary>
        /// How many labels to draw; zero or less suppresses labels and the surrounding border
        /// rectangle.
        /// </summary>
        private int numOfNumbers = 0;
        /// <summary>
        /// Increment between consecutive label values, not a pixel width; the pixel spacing of
        /// steps comes from Dsd.StepWidth.
        /// </summary>
        private int stepwidth = 1;

        /// <summary>
        /// When set, the last label is written as "value = startNo" and raised, marking the
        /// sequence as wrapping around.
        /// </summary>
        private bool loop = false;
        private bool showArrows = false;
        private bool showGridVertical = true;
        private bool showGridHorizontal = true;
        private bool showText1 = false;
        private bool showText2 = false;
        internal bool ShowText2 { get { return showText2; } set { showText2 = value; } }
        internal bool ShowText1 { get { return showText1; } set { showText1 = value; } }

        /// <summary>
        /// Curve segments between linked nodes, rebuilt by Resize and drawn by drawPrimitives after
        /// the base primitives, so the curve lies on top of grid and labels.
        /// </summary>
        private List<Primitive> dashedPrimitives = new List<Primitive>();
        /// <summary>
        /// Colour and dash style applied to both line styles when curve segments are built; they
        /// override whatever the cloned styles carry.
        /// </summary>
        private Color lineColor = Color.Black;
        private DashStyle lineDash = DashStyle.Solid;


        /// <summary>
        /// Each column keeps its own copies of the shared styles, so edits from the column dialog
        /// change only this column.
        /// </summary>
        GraphicStyle diagramLineBold = DSD.Styles.DiagramLineBold.Clone();
        GraphicStyle diagramLineThin = DSD.Styles.DiagramLineThin.Clone();


        internal int NumOfStates { get { return numOfStates; } }
        /// <summary>
        /// Number of whole steps that fit in the current width, rounded; with StepWidth 20 and
        /// width 210 it is 11. getStep, getStepX and label placement use it as the rightmost usable
        /// step.
        /// </summary>
        internal int MaxStep { get { return (int) Math.Round(width / Dsd.StepWidth); } }

        internal bool ShowGridVertical { get { return showGridVertical; } set { showGridVertical = value; } }
        internal bool ShowGridHorizontal { get { return showGridHorizontal; } set { showGridHorizontal = value; } }


        /// <summary>
        /// Builds the column at the given bounds and calls Resize at once, so primitives exist
        /// before the first draw.
        /// </summary>
        internal DiagramColumnGraphic(double x, double y, double width, double height, DSD dsd)
            : base(x, y, width, height, dsd)
        {
            this.Moveable = false;
            this.Resizable = false;
            this.diagramLineBold = DSD.Styles.DiagramLineBold.Clone();
            this.diagramLineThin = DSD.Styles.DiagramLineThin.Clone();
            Resize();
        }


        /// <summary>
        /// Parameterless form used before loading from a file or XML, where position and settings
        /// are filled in by the readers; it sets the same flags and style copies but does not call
        /// Resize.
        /// </summary>
        internal DiagramColumnGraphic() : base() { Moveable = false; Resizable = false; diagramLineBold = DSD.Styles.DiagramLineBold.Clone(); diagramLineThin = DSD.Styles.DiagramLineThin.Clone(); }


        // Clones this object
        // Rules: bool cloneAll: if true, clone all elements
        //        if false, clone all elements except SignalLinePointGraphic objects
        protected internal override GraphicObject Clone(bool cloneAll)
        {
            try {
                // CloneDic maps originals to their copies during one clone pass, so an object
                // reached twice yields the same copy; this column is registered only at the end,
                // after all its children are copied.
                if (CloneDic.ContainsKey(this)) return CloneDic[this];
                // The new column is built with current bounds, then its sub-object list is emptied
                // so only the copies added below remain.
                DiagramColumnGraphic dcg = new DiagramColumnGraphic(x, y, this.Width, this.Height, this.Dsd);
                dcg.subObjects.Clear();
                dcg.Resizable = Resizable;
                dcg.Moveable = Moveable;
                dcg.Selectable = Selectable;
                dcg.numOfStates = numOfStates;
                dcg.baseState = baseState;
                dcg.startStepPos = startStepPos;
                dcg.startNo = startNo;
                dcg.numOfNumbers = numOfNumbers;
                dcg.stepwidth = stepwidth;
                dcg.loop = loop;
                dcg.showArrows = showArrows;
                dcg.showGridVertical = showGridVertical;
                dcg.showGridHorizontal = showGridHorizontal;
                dcg.showText1 = showText1;
                dcg.showText2 = showText2;
                // Styles are cloned again so the copy can be restyled independently of this
                // column.
                dcg.diagramLineBold = diagramLineBold.Clone();
                dcg.diagramLineThin = diagramLineThin.Clone();
                dcg.lineColor = lineColor;
                dcg.lineDash = lineDash;
                foreach (GraphicObject go in Subobjects)
                {
                    // With cloneAll false, signal line points are left out of the copy; every
                    // other child is copied or taken from CloneDic when it was already copied
                    // through another path.
                    if (go.GetType() == typeof(SignalLinePointGraphic) && !cloneAll) continue;
                    if (CloneDic.ContainsKey(go)) {
                        dcg.addSubObject(CloneDic[go]);
                        continue;
                    }
                    GraphicObject clone = go.Clone(cloneAll);
                    dcg.addSubObject(clone);
                }
                // Rebuilds the node chain inside the copy from NodeIndex alone: each node is
                // linked to any node whose index is one lower as its predecessor and one higher as
                // its successor. For indices 0, 1, 2 this gives 0->1->2 with matching back links.
                // The double loop is quadratic in the number of sub-objects.
                dcg.subObjects.ForEach(delegate(GraphicObject n) {
                    if (n.GetType() == typeof(NodeGraphic)) {
                        NodeGraphic ngSuc = n as NodeGraphic;
                        foreach(GraphicObject go in dcg.subObjects) {
                            if (go.GetType() == typeof(NodeGraphic)) {
                                NodeGraphic ngTemp = go as NodeGraphic;
                                if (ngTemp.NodeIndex == ngSuc.NodeIndex - 1) {
                                    ngTemp.NextNode = ngSuc;
                                    ngSuc.PrevNode = ngTemp;
                                }
                                else if (ngTemp.NodeIndex == ngSuc.NodeIndex + 1) {
                                    ngTemp.PrevNode = ngSuc;
                                    ngSuc.NextNode = ngTemp;
                                }
                            }
                        }
                    }
                });
                CloneDic.Add(this, dcg);
                return dcg;
            }
            catch (Exception) {
                throw;
            }
        }


        /// <summary>
        /// Reads the binary form. After the base fields and 4 skipped bytes, eight ints follow in
        /// fixed order: state count, base state, start step, start number, label count, label
        /// increment, a flag word and a line colour. Sub-objects are read only when the base
        /// reports the record as complete. Any exception is logged with its message and rethrown to
        /// the caller.
        /// </summary>
        protected internal override bool readFromFile(byte[] data, out int id, ref int index, out bool complete, DSD dsdTop)
        {
            try // to create a new column graphic right now
            {
                base.readFromFile(data, out id, ref index, out complete, dsdTop);
                index += 4;
                int dematerialized_flags;
                int numStates = getInt(data, ref index);
                // The stored count is kept as read in numStates so the check below can still see a
                // value under 2 after numOfStates is raised to 2.
                numOfStates = Math.Max(2, numStates);  // numOfStates must be at least 2
                baseState = getInt(data, ref index);
                startStepPos = getInt(data, ref index);
                startNo = getInt(data, ref index);
                numOfNumbers = getInt(data, ref index);
                stepwidth = getInt(data, ref index);
                dematerialized_flags = getInt(data, ref index);
                // Flag word bits: 1 = loop, 2 = show arrows, 4 = show both grids. A stored state
                // count under 2 then turns the horizontal grid off again.
                loop = Flags.isFlagSet(1U, dematerialized_flags);
                showArrows = Flags.isFlagSet(2U, dematerialized_flags);
                bool x = numStates >= 2; 
                showGridVertical = showGridHorizontal = Flags.isFlagSet(4U, dematerialized_flags);
                if (!x) {
                    showGridHorizontal = false;
                }
                int lc = getInt(data, ref index);
                // Builds an opaque Color from a value whose lowest byte holds red and third byte
                // blue: the low byte moves up 16 bits, the middle byte stays, the third byte moves
                // down 16 bits, and OR with -16777216 sets all alpha bits. For lc = 255 the result
                // is opaque red.
                int colUi = lc << 16 | lc & 65280 | lc >> 16 | -16777216;
                lineColor = Color.FromArgb(colUi);
                // read sub objects if complete item( with sub objects)
                x = !complete;
                if (!x) {
                    createSubsBinary(data, id, ref index, dsdTop);
                }
            }
            catch (Exception e)
            {
                SharedTools.Log("DiagramColumnGraphic readFromFile binary failed: " + e.Message);
                throw;
            }
            return true;
        }



        /// <summary>
        /// Reads the plain text form. The tokens after the base fields must come as name/value
        /// pairs in this exact order: numOfStates, baseState, startStepPos, startNo, numOfNumbers,
        /// numberingStepWidth, loop, lineColor. A missing pair, a wrong name or a non-integer value
        /// makes the method return false at that point, leaving any fields already read changed.
        /// When every pair is present the base result is returned.
        /// </summary>
        protected internal override bool readFromFile(string objectString, out int id, ref int index, DSD dsdTop)
        {
            id = -1;
            try
            {
                bool nodeGridVerticalShow = false;
                // index is reset and passed to the base reader, which advances it past the tokens
                // it consumes; the column's own pairs are then read from that position with
                // index++ after each name and value.
                index = 0;
                bool iNeedNoSuperMen = false;
                MatchCollection tokenList = regGetToken.Matches(objectString);
                iNeedNoSuperMen = base.readFromFile(objectString, out id, ref index, dsdTop);
                string token;
                int value;
                if ((token = getToken(index++, tokenList)) != null && token == "numOfStates" && (token = getToken(index++, tokenList)) != null)
                {
                    if (!Int32.TryParse(token, out value)) return false;
                    numOfStates = value;
                    if (numOfStates < 2)
                    {
                        // A count under 2 is raised to 2 and the horizontal grid forced off; the
                        // flag set here stops the later loop flags from turning it back on.
                        nodeGridVerticalShow = true;
                        showGridHorizontal = false;
                        numOfStates = 2;
                    }
                }
                else return false;
                if ((token = getToken(index++, tokenList)) != null && token == "baseState" && (token = getToken(index++, tokenList)) != null)
                {
                    if (!Int32.TryParse(token, out value)) return false;
                    baseState = value;
                    // Clamps baseState into 0..numOfStates-1; with 3 states a stored 5 becomes 2
                    // and a stored -1 becomes 0.
                    if (baseState < 0) baseState = 0;
                    if (!(baseState < numOfStates)) baseState = numOfStates - 1;
                }
                else return false;
                if ((token = getToken(index++, tokenList)) != null && token == "startStepPos" && (token = getToken(index++, tokenList)) != null)
                {
                    if (!Int32.TryParse(token, out value)) return false;
                    startStepPos = value;
                }
                else return false;
                if ((token = getToken(index++, tokenList)) != null && token == "startNo" && (token = getToken(index++, tokenList)) != null)
                {
                    if (!Int32.TryParse(token, out value)) return false;
                    startNo = value;
                }
                else return false;
                if ((token = getToken(index++, tokenList)) != null && token == "numOfNumbers" && (token = getToken(index++, tokenList)) != null)
                {
                    if (!Int32.TryParse(token, out value)) return false;
                    numOfNumbers = value;
                }
                else return false;
                if ((token = getToken(index++, tokenList)) != null && token == "numberingStepWidth" && (token = getToken(index++, tokenList)) != null)
                {
                    if (!Int32.TryParse(token, out value)) return false;
                    stepwidth = value;
                }
                else return false;
                if ((token = getToken(index++, tokenList)) != null && token == "loop" && (token = getToken(index++, tokenList)) != null)
                {
                    if (!Int32.TryParse(token, out value)) return false;
                    // The value named "loop" is a bit field: 1 = loop, 2 = show arrows, 4 = grid.
                    // The horizontal grid follows the vertical one unless it was forced off above.
                    loop = Flags.isFlagSet(1, value);
                    showArrows = Flags.isFlagSet(2, value);
                    showGridVertical = Flags.isFlagSet(4, value);
                    if (!nodeGridVerticalShow) showGridHorizontal = showGridVertical;
                }
                else return false;
                if ((token = getToken(index++, tokenList)) != null && token == "lineColor" && (token = getToken(index++, tokenList)) != null)
                {
                    if (!Int32.TryParse(token, out value)) return false;
                    // Same byte swap as the binary reader: the low and third bytes trade places
                    // and alpha is made opaque before Color.FromArgb.
                    int printerShit = value << 16 | value & 65280 | value >> 16 | -16777216;
                    lineColor = Color.FromArgb(printerShit);
                }
                else return false;
                return iNeedNoSuperMen;
            }
            catch (Exception e)
            {
                SharedTools.Log("DiagramColumnGraphic readFromFile plain failed: " + e.Message);
                throw;
            }
        }


        /// <summary>
        /// Writes the column as a "diagram-column" element with all settings as attributes and each
        /// child's XML nested inside. Unlike the binary and text formats, the colour is written as
        /// Color.ToArgb, so createFromXML reads it back with FromArgb without any byte swap. The
        /// dash style is stored by its enum name.
        /// </summary>
        protected internal override XmlElement createXML()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                createBaseXML(doc, "diagram-column");
                XmlElement mainElement = doc.DocumentElement;
                XmlAttribute attr = doc.CreateAttribute("base-state");
                attr.Value = baseState.ToString();
                mainElement.SetAttributeNode(attr);
                attr = doc.CreateAttribute("show-arrows");
                attr.Value = showArrows.ToString();
                mainElement.SetAttributeNode(attr);
                attr = doc.CreateAttribute("show-grid-vertical");
                attr.Value = showGridVertical.ToString();
                mainElement.SetAttributeNode(attr);
                attr = doc.CreateAttribute("show-grid-horizontal");
                attr.Value = showGridHorizontal.ToString();
                mainElement.SetAttributeNode(attr);
                attr = doc.CreateAttribute("show-text1");
                attr.Value = showText1.ToString();
                mainElement.SetAttributeNode(attr);
                attr = doc.CreateAttribute("show-text2");
                attr.Value = showText2.ToString();
                mainElement.SetAttributeNode(attr);
                attr = doc.CreateAttribute("linecolor");
                attr.Value = lineColor.ToArgb().ToString();
                mainElement.SetAttributeNode(attr);
                attr = doc.CreateAttribute("line-dash");
                attr.Value = lineDash.ToString("g");
                mainElement.SetAttributeNode(attr);
                attr = doc.CreateAttribute("loop");
                attr.Value = loop.ToString();
                mainElement.SetAttributeNode(attr);
                attr = doc.CreateAttribute("count");
                attr.Value = numOfNumbers.ToString();
                mainElement.SetAttributeNode(attr);
                attr = doc.CreateAttribute("start-column-number");
                attr.Value = startStepPos.ToString();
                mainElement.SetAttributeNode(attr);
                attr = doc.CreateAttribute("start-number");
                attr.Value = startNo.ToString();
                mainElement.SetAttributeNode(attr);
                attr = doc.CreateAttribute("state-count");
                attr.Value = numOfStates.ToString();
                mainElement.SetAttributeNode(attr);
                attr = doc.CreateAttribute("stepwidth");
                attr.Value = stepwidth.ToString();
                mainElement.SetAttributeNode(attr);
                // Each child builds its XML in its own document, so the node has to be imported
                // deeply into this document before it can be appended.
                foreach (GraphicObject child in subObjects)
                {
                    XmlNode childNode = child.createXML();
                    XmlElement childImport = doc.ImportNode(childNode, true) as XmlElement;
                    mainElement.AppendChild(childImport);
                }
                return doc.DocumentElement;
            }
            catch (Exception){
                throw;
            }
        }




        /// <summary>
        /// Restores the settings written by createXML and rebuilds the children. GetAttribute
        /// yields an empty string for a missing attribute, which makes the int and bool parses
        /// throw; the catch turns any such failure, including a failing child read, into a false
        /// result.
        /// </summary>
        protected internal override bool createFromXML(XmlElement element, DSD dsdTop)
        {
            try
            {
                if (!base.createFromXML(element, dsdTop)) return false;
                string value = null;
                value = element.GetAttribute("base-state");
                baseState = int.Parse(value);
                if (baseState < 0) baseState = 0;
                value = element.GetAttribute("show-arrows");
                showArrows = bool.Parse(value);
                // Files with the single "show-grid" attribute set both grid flags from it;
                // otherwise the vertical and horizontal flags are read separately.
                if (element.HasAttribute("show-grid"))
                {
                    // for old diagram versions
                    value = element.GetAttribute("show-grid");
                    showGridVertical = showGridHorizontal = bool.Parse(value);
                }
                else
                {
                    value = element.GetAttribute("show-grid-vertical");
                    showGridVertical = bool.Parse(value);
                    value = element.GetAttribute("show-grid-horizontal");
                    showGridHorizontal = bool.Parse(value);
                }
                value = element.GetAttribute("show-text1");
                showText1 = bool.Parse(value);
                value = element.GetAttribute("show-text2");
                showText2 = bool.Parse(value);
                value = element.GetAttribute("linecolor");
                lineColor = Color.FromArgb(int.Parse(value));
                value = element.GetAttribute("line-dash");
                // line-dash may be absent or empty, in which case the current dash style is kept.
                if (value != null && value != "") lineDash = (DashStyle)Enum.Parse(typeof(DashStyle), value);
                value = element.GetAttribute("loop");
                loop = bool.Parse(value);
                value = element.GetAttribute("count");
                numOfNumbers = int.Parse(value);
                value = element.GetAttribute("start-column-number");
                startStepPos = int.Parse(value);
                value = element.GetAttribute("start-number");
                startNo = int.Parse(value);
                value = element.GetAttribute("state-count");
                numOfStates = int.Parse(value);
                // baseState is clamped against the state count only after both are read; with
                // state-count 4 and base-state 7 it becomes 3.
                if (!(baseState < numOfStates)) baseState = numOfStates - 1;
                value = element.GetAttribute("stepwidth");
                stepwidth = int.Parse(value);
                GraphicObject newGraphicObject;
                // read in sub objects
                foreach (XmlElement child in element.ChildNodes)
                {
                    newGraphicObject = readXML(child, dsdTop);
                    addSubObject(newGraphicObject);
                }
                // After all children are added, each node is linked to the first node whose
                // NodeIndex is one lower, setting both directions. The Find call is used for this
                // linking; the node it returns is not needed afterwards. A node with no lower
                // neighbour keeps its PrevNode as readXML left it.
                foreach (GraphicObject go in subObjects)
                {
                    newGraphicObject = go;
                    if (newGraphicObject.GetType() == typeof(NodeGraphic))
                    {
                        NodeGraphic subLevelNode = newGraphicObject as NodeGraphic;
                        NodeGraphic temp = (subObjects.Find(delegate (GraphicObject candidate) {
                            if (candidate.GetType() == typeof(NodeGraphic))
                            {
                                NodeGraphic node = candidate as NodeGraphic;
                                if (node.NodeIndex == subLevelNode.NodeIndex - 1)
                                {
                                    node.NextNode = subLevelNode;
                                    subLevelNode.PrevNode = node;
                                    return true;
                                }
                            }
                            return false;
                        }) as NodeGraphic);
                    }
                }
                return true;
            }
            catch (Exception){
                return false;
            }
        }



        /// <summary>
        /// Rebuilds every primitive this column draws from current settings and sub-objects, and
        /// must run after any change to labels, arrows, selection or nodes. Order matters:
        /// base.Resize runs last, after the column's own primitives and curve segments exist.
        /// </summary>
        protected internal override void Resize()
        {
            GraphicStyle thin;
            GraphicStyle thick;
            Primitives.Clear();
            if (numOfNumbers > 0) // add numbers below diagram line
            {
                // The border rectangle is drawn only when labels are shown.
                Primitives.Add(new PrimitiveRectangle(x, y, Width, Height, new GraphicStyle(1f, Color.Black, Color.Transparent, DashStyle.Solid)));
                int lastDigit = 0;
                for (int it = 0; it < numOfNumbers; it++)
                {
                    // Labels stop once their step would pass MaxStep, so narrowing the column
                    // drops the trailing labels instead of drawing them past the right edge.
                    if (MaxStep < startStepPos + it) {
                        // to prevent flicker in design time if column width gets smaller
                        break;
                    }
                    int num = (int)(startNo + it * stepwidth );
                    bool vertMove = false;
                    string num_string;
                    // The last label in loop mode is written as "value = startNo", for example "12
                    // = 0", and raised with a tick mark.
                    if(loop && it == numOfNumbers-1) {
                        num_string = num.ToString() + " = " + startNo.ToString();
                        vertMove = true;
                    } else {
                        // Labels are abbreviated: a label whose tens value is higher than the last
                        // one seen is written in full, raised and given a tick; the rest show only
                        // the last digit. With startNo 8, stepwidth 1 and four labels: 8 gives
                        // "8", 9 gives "9", 10 gives "10" raised with lastDigit 1, and 11 gives
                        // "1". A value of 0 or less always takes the last-digit path.
                        if (num > 0 && num / 10 > lastDigit) {
                            vertMove = true;
                            lastDigit = num / 10;
                        } else num %= 10;
                        num_string = num.ToString();
                    }
                    // The label is measured with the font shrunk by ScaleFactor, but drawn with
                    // the font scaled up by ScaleFactor unless isFakeDPI is set; the measured
                    // width centres the label on the step line.
                    Font font_new = new Font(numberFont.FontFamily, (float)(numberFont.Size / DSD.ScaleFactor), numberFont.Style); 

                    Size numSize = TextRenderer.MeasureText(num_string, font_new); 
                    // Labels are centred on their step's x and placed 1.5 diagramOffset above the
                    // bottom edge, markOffset higher when raised.
                    Primitives.Add(new PrimitiveText(x + getStepX(startStepPos + it) - numSize.Width / 2, y + height - 1.5 * diagramOffset - (vertMove ? markOffset : 0), numSize.Width, numSize.Height,
                        new GraphicStyle(1f, Color.Black, Color.Black, DashStyle.Solid), num_string, new Font(numberFont.FontFamily, (float)(numberFont.Size * (DSD.isFakeDPI ? 1 : DSD.ScaleFactor)), numberFont.Style), Dsd));
                    // The tick mark runs from the bottom edge up by markOffset at the label's
                    // step.
                    if (vertMove) Primitives.Add(new PrimitiveLine(x + getStepX(startStepPos + it), y + height, x + getStepX(startStepPos + it), y + height - markOffset, 
                        new GraphicStyle(1f, Color.Black, Color.Black, DashStyle.Solid)));
                }
            }
            // Two arrows from a shared corner near the top-left: one pointing right, one pointing
            // down, each with a triangular head 6 pixels wide and 10 pixels long.
            if (showArrows)
            {
                Primitives.Add(new PrimitiveLine(x + arrowOffset, y + arrowOffset, x + arrowOffset + arrowXLength, y + arrowOffset, DSD.Styles.BlackLine1));
                Primitives.Add(new PrimitiveTriangle(x + arrowOffset + arrowXLength, y + arrowOffset - 3, x + arrowOffset + arrowXLength, y + arrowOffset + 3, x + arrowOffset + arrowXLength + 10, y + arrowOffset, DSD.Styles.BlackLine1));

                Primitives.Add(new PrimitiveLine(x + arrowOffset, y + arrowOffset, x + arrowOffset, y + arrowOffset + arrowYLength, DSD.Styles.BlackLine1));

                Primitives.Add(new PrimitiveTriangle(x + arrowOffset - 3, y + arrowOffset + arrowYLength, x + arrowOffset + 3, y + arrowOffset + arrowYLength, x + arrowOffset, y + arrowOffset + arrowYLength + 10, DSD.Styles.BlackLine1));
            }
            // The selection border is added only while this column is the selected object, so
            // Resize has to run again when the selection changes.
            if (Dsd.SelectedObject != null && this == Dsd.SelectedObject) Primitives.Add(new PrimitiveRectangle(x, y, Width, Height, DSD.Styles.SelectionStyleBorder));
            dashedPrimitives.Clear();
            thin = diagramLineThin.Clone();
            thick = diagramLineBold.Clone();
            // The copies of the stored styles take the column's colour and dash; the stored styles
            // themselves stay unchanged here.
            thick.BorderColor = thin.BorderColor = thin.FillColor = thick.FillColor = lineColor;
            thick.DashStyle = thin.DashStyle = lineDash;
            // One segment per node that has a successor, from node centre to successor centre in
            // row coordinates; X and Y are a node's top-left corner, so Radius is added. A segment
            // is thin only when both ends share the same Y and lie on baseState, so vertical or
            // sloped segments and horizontal ones on other states are bold.
            subObjects.ForEach(delegate(GraphicObject sobj) {
                if (sobj.GetType() == typeof(NodeGraphic) && ((sobj as NodeGraphic).NextNode != null))
                {
                    NodeGraphic n = sobj as NodeGraphic;
                    dashedPrimitives.Add(new PrimitiveLine(n.X + NodeGraphic.Radius + this.x, n.Y + NodeGraphic.Radius + this.y, n.NextNode.X + this.x + NodeGraphic.Radius,
                        n.NextNode.Y + NodeGraphic.Radius + this.y, (n.NextNode.Y == n.Y && getState(n.Y + NodeGraphic.Radius) == baseState) ? thin : thick));
                }
            });
            base.Resize();
        }



        /// <summary>
        /// Paints the base primitives, then the curve segments on top with a round-capped pen taken
        /// from the first segment's colour and width.
        /// </summary>
        protected override void drawPrimitives(Graphics g,double offsetX, double offsetY, double zoom)
        {
            base.drawPrimitives(g, offsetX, offsetY, zoom);
            if (dashedPrimitives.Count != 0)
            {
                GraphicStyle dl = dashedPrimitives[0].Style;
                Pen pen = new Pen(dl.BorderColor, dl.Width);
                pen.LineJoin = LineJoin.Round;
                pen.EndCap = pen.StartCap = LineCap.Round;
                foreach (Primitive gp in dashedPrimitives)
                {
                    // Width scales by whole halves of the zoom, never below the style width: zoom
                    // 1 gives factor 1, zoom 3 gives (int)1.5 = 1, zoom 5 gives 2.
                    pen.Width = (float)(gp.Style.Width * ((zoom / 2 < 1) ? 1 : (int)(zoom / 2)));
                    gp.draw(g, offsetX, offsetY, zoom, pen, null);
                }
            }
        }


                /// <summary>
                /// Adds a temporary marker to Dsd.Overlays showing where the current edit mode
                /// would place something. It returns silently when there are no overlays, the
                /// structure reports corruption, or no column lies under the point; otherwise the
                /// marker depends on Dsd.Mode.
                /// </summary>
                protected internal override void updatePreviewPrimitives(double x, double y)
                {
                    List<Primitive> list;
                    try { list = Dsd.Overlays; if (list == null) return; }
                    catch (DataStructureCorruptedException) { return; }

                    double relativeX = x, relativeY = y;
                    Dsd.ToViewportCoordinates(ref relativeX, ref relativeY, parent);
                    DiagramColumnGraphic dcg=null;
                    try { dcg = Dsd.getColumnAt(relativeY);if (dcg == null) return; }
                    catch (Exception) { return; }

                    switch (Dsd.Mode)
                    {
                        // Curve mode: the point is snapped in column coordinates, held back to
                        // MaxStep when past the right edge, converted back, and marked with a
                        // 5-pixel red dot centred on the grid point (hence the 2.5 offset).
                        case EditMode.DrawDiagramCurve:
                            relativeX = x - this.x;
                            relativeY = y - this.y;
                            int stepOut, stateOut;
                            if (snapToGrid(relativeX, relativeY, out relativeX, out relativeY, out stepOut, out stateOut))
                            {
                                if (stepOut > MaxStep)
                                {
                                    relativeX = getStepX(MaxStep);    // to prevent plotting of points in subsequent columns over limit
                                }
                                Dsd.ToViewportCoordinates(ref relativeX, ref relativeY, parent);     // preview position is relative to column!
                                list.Add(new PrimitiveEllipse(relativeX + this.x - 2.5, relativeY + this.y - 2.5, 5, 5, new GraphicStyle(1f, Color.Red, Color.Red, DashStyle.Solid)));
                            }
                            break;
                        // Signal mode: the preview sign is drawn with its centre on the pointer,
                        // by moving the top-left half a sign size up and left.
                        case EditMode.AddSignal:
                            relativeX = x - X;
                            relativeY = y - Y;
                            double oriX = relativeX;
                            relativeX -= SignalGraphic.SignSize / 2;
                            relativeY -= SignalGraphic.SignSize / 2;
                            Dsd.ToViewportCoordinates(ref relativeX, ref relativeY, this);
                            SignalGraphic.AddSignPrimitives(list, relativeX, relativeY, SignalType.On, false, Color.Black, Dsd);
                            break;
                        case EditMode.DrawSignalLine:
                            relativeX = x - X;
                            relativeY = y - Y;
                            SignalLinePointGraphic slpg = Dsd.SelectedObject as SignalLinePointGraphic;
                            if (slpg != null && slpg.SignalLine != null)
                            {
                                // No preview is shown while the selected point is a plain first or
                                // last point of its line, that is neither a signal connector nor a
                                // line connection point.
                                if ((slpg.SignalLine.isFirstPoint(slpg) || slpg.SignalLine.isLastPoint(slpg)) && (!slpg.IsSignalConnector && !slpg.IsSignalLineConnectionPoint)) return;
                            }
                            Dsd.ToViewportCoordinates(ref relativeX, ref relativeY, parent);
                            list.Add(new PrimitiveEllipse(relativeX + this.x - SignalLinePointGraphic.PointDiameter / 2, relativeY + this.y - SignalLinePointGraphic.PointDiameter / 2, SignalLinePointGraphic.PointDiameter, SignalLinePointGraphic.PointDiameter, DSD.Styles.SignalConnectorLine));
                            break;
                    }
                }



                /// <summary>
                /// Opens the column settings dialog when this column is hit in Select mode, or in
                /// Move mode while the mouse is still and no curve is being drawn. Returns -1 when
                /// no column is found, 0 when the hit belongs elsewhere or the mode does not allow
                /// it, and 1 after the dialog closes.
                /// </summary>
                protected internal override int MouseDoubleClick(double x, double y)
                {
                    double relativeX = x, relativeY = y;
                    Dsd.ToViewportCoordinates(ref relativeX, ref relativeY, Parent);  // convert X and Y to relative coordinates
                    DiagramColumnGraphic dcg=null;
                    try
                    {
                        dcg = Dsd.getColumnAt(relativeY);    // get the right column
                        if (dcg == null) return -1;
                    }
                    catch (Exception) { return -1; }
                    if (this != dcg) return 0;
                    else
                    {
                        if (IsPointInside(x, y))
                        {
                            if (Dsd.Mode != EditMode.Select && (Dsd.Mode != EditMode.Move || this.Dsd.IsMouseMoving || this.Dsd.CurveDrawing)) return 0;
                            else
                            {
                                DiagramColumnDialog dcd = new DiagramColumnDialog();
                                dcd.PresetValues(numOfStates, baseState, startStepPos, startNo, numOfNumbers, stepwidth, loop, showArrows, showGridHorizontal,
                                    showGridVertical, showText1, showText2, lineColor, lineDash, Dsd.Help);
                                if (dcd.ShowDialog() == DialogResult.OK)
                                {
                                    // The undo state is saved before any field changes, so undo
                                    // restores the settings as they were before the dialog.
                                    Dsd.SaveUndoState();
                                    numOfStates = dcd.NumberOfColumns;
                                    baseState = dcd.BaseState;
                                    startStepPos = dcd.FirstColumn;
                                    startNo = dcd.FirstNumber;
                                    numOfNumbers = dcd.Number;
                                    stepwidth = dcd.StepWidth;
                                    loop = dcd.Loop;
                                    showArrows = dcd.Arrows;
                                    showGridHorizontal = dcd.DisplayGridHorizontal;
                                    showGridVertical = dcd.DisplayGridVertical;
                                    showText1 = dcd.DisplayText1;
                                    showText2 = dcd.DisplayText2;
                                    // The new colour and dash go into both stored styles as well
                                    // as into lineColor and lineDash.
                                    diagramLineBold.BorderColor = diagramLineThin.BorderColor = diagramLineThin.FillColor = diagramLineBold.FillColor = lineColor = dcd.LineColor;
                                    diagramLineBold.DashStyle = diagramLineThin.DashStyle = lineDash = dcd.LineStyle;
                                }
                                // These run whether or not the dialog was confirmed: nodes that no
                                // longer fit the state count or step count are removed and snapped
                                // back to the grid, the text boxes are added or removed to match
                                // the text flags, and Dsd recalculates.
                                removeInvalidNodes();
                                updateText1();
                                updateText2();
                                this.Dsd.Recalculate();
                                return 1;
                            }
                        }
                        else return 0;
                    }
                }


                /// <summary>
                /// Handles hover for this column. A point over another column, or an exception
                /// during the lookup (which leaves dcg null), goes to the base handler. In Select
                /// mode it chooses a cursor or forwards to children; in curve and signal modes it
                /// shows a preview; in signal line mode it sets the connect cursor and previews.
                /// </summary>
                protected internal override int MouseMove(double x, double y)
                {
                    int result = 0;
                    double relativeX = x, relativeY = y;
                    DiagramColumnGraphic dcg = null;
                    try
                    {
                        Dsd.ToViewportCoordinates(ref relativeX, ref relativeY, Parent);  // convert X and Y to relative coordinates
                        dcg = Dsd.getColumnAt(relativeY);    // get the right diagram column
                        if (dcg == null) return base.MouseMove(x, y);
                    }
                    catch (Exception) { /* no column found */ }
                    if (this != dcg) return base.MouseMove(x, y);
                    else
                    {
                        // x and y are absolute now
                        relativeX = x;
                        relativeY = y;
                        switch (Dsd.Mode)
                        {
                            case EditMode.Select:
                                Positions pst = getPosition(x, y);
                                switch (pst)
                                {
                                    // Top and bottom edges are offered to the children first, in
                                    // column coordinates; the first non-zero answer is returned,
                                    // otherwise 0.
                                    case Positions.Bottom:
                                        foreach (GraphicObject go in subObjects)
                                        {
                                            result = go.MouseMove(x - this.x, y - this.y);
                                            if (result != 0)
                                            {
                                                return result;
                                            }
                                        }
                                        return 0;
                                    case Positions.Top:
                                        foreach (GraphicObject go in subObjects)
                                        {
                                            result = go.MouseMove(x - this.x, y - this.y);
                                            if (result != 0)
                                            {
                                                return result;
                                            }
                                        }
                                        return 0;
                                    case Positions.Right:
                                    case Positions.BottomRightCorner:
                                    case Positions.TopRightCorner:
                                        // The right edge and its corners show the horizontal
                                        // resize cursor, except the bottom-right corner of the
                                        // last row, which returns 0.
                                        if ((Parent as RowGraphic).RowIndex == Dsd.RowCount - 1 && pst == Positions.BottomRightCorner) return 0;
                                        Dsd.OnCursorChange(Cursors.SizeWE);
                                        return 1;
                                    case Positions.Inside:
                                        result = base.MouseMove(x, y);
                                        if (result != 0) return result;
                                        break;
                                    case Positions.BottomLeftCorner:
                                        return 0;
                                    default:
                                        result = base.MouseMove(x, y);
                                        return result;
                                }
                                return 0;
                            case EditMode.DrawDiagramCurve:
                            case EditMode.AddSignal:
                                updatePreviewPrimitives(x, y);
                                return 1;
                            case EditMode.DrawSignalLine:
                                SignalLinePointGraphic selectedPoint = Dsd.SelectedObject as SignalLinePointGraphic;
                                GraphicObject curr = FindClickedObject(relativeX, relativeY);
                                if (curr == null) curr = dcg;
                                bool cursorChange = false;
                                // Hovering a node (with Alt not held) shows the connect cursor and
                                // previews at the node centre; relativeX/Y are then turned into
                                // viewport coordinates for the cross-column preview below.
                                if (curr != this && curr.GetType() == typeof(NodeGraphic) && System.Windows.Forms.Control.ModifierKeys != Keys.Alt)
                                {
                                    //Cursor change shows possibility to connect
                                    NodeGraphic ng = curr as NodeGraphic;
                                    Dsd.OnCursorChange(DSD.ConnectCursor);
                                    relativeX = ng.X + NodeGraphic.Radius;
                                    relativeY = ng.Y + NodeGraphic.Radius;
                                    cursorChange = true;
                                    updatePreviewPrimitives(relativeX + X, relativeY + Y);
                                    Dsd.ToViewportCoordinates(ref relativeX, ref relativeY, ng.Parent);
                                }
                                else if (curr == this || curr.GetType() == typeof(SignalLinePointGraphic))
                                {
                                    // Pointer position in viewport coordinates, used to test
                                    // whether it lies on an existing signal line path.
                                    double tar_tarX = relativeX, tar_tarY = relativeY; //target point of mouse
                                    Dsd.ToViewportCoordinates(ref tar_tarX, ref tar_tarY, parent);

                                    bool connectable = false, openPoint = false;
                                    if (curr != this)
                                    {
                                        SignalLinePointGraphic hoveredPoint = curr as SignalLinePointGraphic;
                                        // A hovered point is open for connection when it belongs
                                        // to no line, is a middle point, or is a connector or
                                        // connection point.
                                        if (hoveredPoint.SignalLine == null || 
                                            ( ( !hoveredPoint.IsLastPoint &&  !hoveredPoint.IsFirstPoint ) 
                                            || hoveredPoint.IsSignalConnector || hoveredPoint.IsSignalLineConnectionPoint) )
                                        {
                                            openPoint = true;
                                        }
                                    }
                                    if (curr == this || openPoint)
                                    {
                                        if (openPoint) 
                                        {
                                            Dsd.OnCursorChange(DSD.ConnectCursor);
                                            connectable = true;
                                        }
                                        else
                                        {
                                            try
                                            {
                                                foreach (SignalLineGraphic slg in Dsd.SignalLines)
                                                {
                                                    // isOnPathPoint takes the coordinates by reference,
                                                    // so after each miss they are reset to the pointer
                                                    // before the next line is tried.
                                                    if (slg.isOnPathPoint(ref tar_tarX, ref tar_tarY))
                                                    {
                                                        Dsd.OnCursorChange(DSD.ConnectCursor);
                                                        connectable = true;
                                                        break;
                                                    }
                                                    tar_tarX = relativeX; tar_tarY = relativeY;
                                                    Dsd.ToViewportCoordinates(ref tar_tarX, ref tar_tarY, parent);
                                                }
                                            }
                                            catch (DataStructureCorruptedException) { System.Windows.Forms.MessageBox.Show("The DistanceStepDiagram data structure is corrupted. The current state of work is copied to the clipboard."); }
                                        }
                                    }
                                    if (!connectable) Dsd.OnCursorChange(Cursors.Arrow);
                                    Dsd.Viewport.calculateCoordinatesForGraphicObject(Parent, ref tar_tarX, ref tar_tarY);
                                    // The plain preview dot is shown when nothing is connectable,
                                    // unless an end point or loose point is selected, Shift is
                                    // held and allignPoint succeeds.
                                    if (!connectable && (selectedPoint == null || (selectedPoint.SignalLine != null && !selectedPoint.SignalLine.isLastPoint(selectedPoint) && !selectedPoint.SignalLine.isFirstPoint(selectedPoint)) ||
                                        System.Windows.Forms.Control.ModifierKeys != Keys.Shift || !SignalLineGraphic.allignPoint(ref tar_tarX, ref tar_tarY, selectedPoint)))
                                        updatePreviewPrimitives(tar_tarX, tar_tarY);
                                }
                                GraphicObject pointColumn = null;
                                // When the selected point lives in another column, that point's
                                // own preview is updated too, with coordinates converted into its
                                // parent's frame; after a node snap relativeX/Y are already in
                                // viewport coordinates, hence Dsd.Viewport as the source there.
                                if (selectedPoint != null && selectedPoint.GetParent(typeof(DiagramColumnGraphic), out pointColumn) && this != pointColumn)
                                {
                                    if (!cursorChange)
                                        parent.calculateCoordinatesForGraphicObject(selectedPoint.Parent, ref relativeX, ref relativeY);
                                    else Dsd.Viewport.calculateCoordinatesForGraphicObject(selectedPoint.Parent, ref relativeX, ref relativeY);
                                    selectedPoint.updatePreviewPrimitives(relativeX, relativeY);
                                }
                                base.MouseMove(x, y);
                                return 1;
                        }
                        return base.MouseMove(x, y);
                    }
                }



                /// <summary>
                /// Handles a press on this column according to Dsd.Mode. Returns -1 when no column
                /// is found or a new line cannot be made, 0 when the press belongs to another
                /// column or does nothing, and 1 when the press was handled.
                /// </summary>
                protected internal override int LeftMouseDown(double x, double y)
                {
                    double relativeX = x, relativeY = y;
                    Dsd.ToViewportCoordinates(ref relativeX, ref relativeY, Parent);    // convert X and Y to relative coordinates
                    DiagramColumnGraphic dcg=null;
                    try {
                        dcg = Dsd.getColumnAt(relativeY);
                        if (dcg == null) return -1;
                    }
                    catch (Exception) { return -1; }
                    if (this != dcg) return 0;
                    else
                    {
                        int stepOut, stateOut;
                        Positions pst;
                        switch (Dsd.Mode)
                        {
                            case EditMode.Select:
                                pst = getPosition(x, y);
                                switch (pst)
                                {
                                    case Positions.Inside:
                                        return base.LeftMouseDown(x, y);
                                    default:
                                        return 0;
                                }
                            // Curve mode: pressing on an existing node at the snapped cell starts
                            // dragging it by switching to Move with CurveDrawing set; otherwise a
                            // new node is created at that cell.
                            case EditMode.DrawDiagramCurve:
                                relativeX = x - this.x;
                                relativeY = y - this.y;
                                if (snapToGrid(relativeX, relativeY, out relativeX, out relativeY, out stepOut, out stateOut))
                                {
                                    double conX = x - this.x, conY = y - this.y;
                                    NodeGraphic n = findNode(stepOut, stateOut);
                                    if (n != null && n.IsPointInside(conX, conY))
                                    {
                                        Dsd.CurveDrawing = true;
                                        Dsd.SelectedObject = n;
                                        Dsd.Mode = EditMode.Move;
                                        Resize();
                                        return 1;
                                    }
                                    // The undo state is saved before insertion so a rejected
                                    // insert can be rolled back with undoInternal; the node is
                                    // also taken out of TypeDic, and any node already at that cell
                                    // becomes the selection instead.
                                    NodeGraphic newNode = new NodeGraphic(relativeX, relativeY, stateOut, stepOut, Dsd);
                                    Dsd.SaveUndoState();
                                    if (insertNode(stepOut, stateOut, newNode))
                                    {
                                        addSubObject(newNode);
                                        Dsd.SelectedObject = newNode;
                                    }
                                    else
                                    {
                                        Dsd.undoInternal(); // abort made changes
                                        if (Dsd.TypeDic.ContainsKey(typeof(NodeGraphic))) Dsd.TypeDic[typeof(NodeGraphic)].Remove(newNode);
                                        NodeGraphic existingNode;
                                        if ((existingNode = findNode(stepOut, stateOut)) != null) Dsd.SelectedObject = existingNode;
                                    }
                                }
                                Resize();
                                return 1;
                            case EditMode.AddSignal:
                                relativeX = x-this.x;
                                relativeY = y-this.y;
                                double oriX = relativeX;
                                Dsd.SaveUndoState();
                                // The signal is placed with its top-left at the click point in
                                // column coordinates. Mode goes back to Select after one signal
                                // unless Dsd.isDblClick is set.
                                SignalGraphic skunk = new SignalGraphic(relativeX, relativeY, SignalGraphic.SignSize, SignalGraphic.SignSize, Dsd, SignalType.On);
                                addSubObject(skunk);
                                Dsd.SelectedObject = skunk;
                                if (!Dsd.isDblClick) Dsd.Mode = EditMode.Select; // mode back to standard in non-continuous mode
                                Resize();
                                return 1;
                            case EditMode.DrawSignalLine:
                                SignalLinePointGraphic sPt_1 = null;
                                SignalLinePointGraphic s_start_pt = null;   // currently selected point
                                SignalLinePointGraphic sPt_2 = null;
                                bool extendLine = false;
                                bool existingMountingPoint = false;
                                bool signal_tap = false;
                                bool tapsLine = false;
                                SignalLineGraphic signalLine = null;
                                relativeX = x - this.x;
                                relativeY = y - this.y;
                                double p1_x, p1_y;
                                // Signal line mode: first finds whether the click lies on an
                                // existing line (p1_x/p1_y then hold the point on that line) and
                                // whether it hits a point in this column; then, depending on the
                                // selected point, decides which point to create and whether to
                                // start, extend or tap a line.
                                bool found_sLine = Dsd.FindSignalLineAt(relativeX, relativeY, this, out signalLine, out p1_x, out p1_y);
                                bool slPoint = findSignalLinePoint(relativeX, relativeY, out sPt_2);
                                int sm_index = 0;
                                Dsd.SaveUndoState();
                                s_start_pt = Dsd.SelectedObject as SignalLinePointGraphic;
                                // Ctrl on a line inserts a new point into that line:
                                // findPointOnPath moves the point onto the path and gives the
                                // segment index, and the point is inserted after that index.
                                if (found_sLine && Control.ModifierKeys == Keys.Control) { // new item between existing ones
                                    p1_x = relativeX;
                                    p1_y = relativeY;
                                    Dsd.ToViewportCoordinates(ref p1_x, ref p1_y, this);
                                    signalLine.findPointOnPath(ref p1_x, ref p1_y, ref sm_index); // we need this method so we know exactly where to add the new one
                                    Dsd.Viewport.calculateCoordinatesForGraphicObject(this, ref p1_x, ref p1_y);
                                    sPt_1 = new SignalLinePointGraphic(p1_x, p1_y, Dsd);
                                    signal_tap = true;
                                }
                                // first one or after placing one
                                else if (s_start_pt == null || (s_start_pt.SignalLine != null && !s_start_pt.IsFirstPoint && !s_start_pt.IsLastPoint) ||
                                    (s_start_pt.SignalLine != null && (s_start_pt.IsSignalLineConnectionPoint || s_start_pt.IsSignalConnector)))
                                {
                                    // Starting a new chain: on a line the point becomes a
                                    // connection point of that line, on a node (Alt not held) it
                                    // snaps to the node's grid position, otherwise it sits at the
                                    // click.
                                    if (found_sLine)
                                    {
                                        sPt_1 = new SignalLinePointGraphic(p1_x, p1_y, Dsd);
                                        sPt_1.IsSignalLineConnectionPoint = true;
                                        tapsLine = true;
                                    }
                                    else if (isOnNode(relativeX, relativeY, out stepOut, out stateOut) && Control.ModifierKeys != Keys.Alt)
                                    {
                                        // snap to the node under the mouse
                                        sPt_1 = new SignalLinePointGraphic(getStepX(stepOut), getStateY(stateOut), Dsd);
                                    }
                                    else
                                    {
                                        // add new node wherever you want
                                        sPt_1 = new SignalLinePointGraphic(relativeX, relativeY, Dsd);
                                    }
                                }
                                else if (s_start_pt != null && s_start_pt.SignalLine == null)
                                {
                                    // new signalline point needed
                                    if (!slPoint && !found_sLine)
                                    {
                                        p1_x = relativeX;
                                        p1_y = relativeY;
                                        Dsd.ToViewportCoordinates(ref p1_x, ref p1_y, this);
                                        // With Shift held, allignPoint may move the point in line
                                        // with the selected point; if it fails, the point falls
                                        // back to node snapping or the raw click.
                                        if (Control.ModifierKeys == Keys.Shift && SignalLineGraphic.allignPoint(ref p1_x, ref p1_y, s_start_pt)) // sometimes alignment can be wrong, better check end points first
                                        {
                                            Dsd.Viewport.calculateCoordinatesForGraphicObject(this, ref p1_x, ref p1_y);
                                            sPt_1 = new SignalLinePointGraphic(p1_x, p1_y, Dsd);
                                        }
                                        else
                                        {
                                            if (isOnNode(relativeX, relativeY, out stepOut, out stateOut) && Control.ModifierKeys != Keys.Alt)
                                            {
                                                // snap to the node under the mouse
                                                sPt_1 = new SignalLinePointGraphic(getStepX(stepOut), getStateY(stateOut), Dsd);
                                            }
                                            else
                                            {
                                                // add new node wherever you want
                                                sPt_1 = new SignalLinePointGraphic(relativeX, relativeY, Dsd);
                                            }
                                        }
                                        // In this branch the selected point has no line yet, so
                                        // the new point becomes the second point of a new line
                                        // between the two.
                                        existingMountingPoint = true;
                                    }
                                    else if (slPoint && sPt_2 != null && sPt_2.SignalLine == null && sPt_2 != s_start_pt)
                                    {
                                        // new signalline point needed
                                        sPt_1 = sPt_2;
                                        // A loose point that was clicked is detached from its
                                        // current parent and reused as the second point; it is
                                        // added to this column below.
                                        sPt_2.removeFromParent();
                                        existingMountingPoint = true;
                                    }
                                    else if (found_sLine && signalLine != null && Control.ModifierKeys != Keys.Control)
                                    {
                                        // new signalline point needed
                                        sPt_1 = new SignalLinePointGraphic(p1_x, p1_y, Dsd);
                                        sPt_1.IsSignalLineConnectionPoint = true;
                                        tapsLine = true;
                                        existingMountingPoint = true;
                                    }
                                }
                                else if (s_start_pt != null && s_start_pt.SignalLine != null &&  (s_start_pt.IsLastPoint || s_start_pt.IsFirstPoint)
                                    && !s_start_pt.IsSignalLineConnectionPoint && !s_start_pt.IsSignalConnector)
                                {
                                    // Clicking the selected end point again ends drawing by
                                    // clearing the selection; no point is added.
                                    if (slPoint && sPt_2 != null && sPt_2 == s_start_pt)
                                    {
                                        // end point so do nothing
                                        Dsd.SelectedObject = null;
                                        return 1;
                                    }
                                    else if (!found_sLine || signalLine == s_start_pt.SignalLine)
                                    {
                                        // new signalline point needed
                                        p1_x = relativeX;
                                        p1_y = relativeY;
                                        Dsd.ToViewportCoordinates(ref p1_x, ref p1_y, this);
                                        if (Control.ModifierKeys == Keys.Shift && SignalLineGraphic.allignPoint(ref p1_x, ref p1_y, s_start_pt)) // sometimes alignment can be wrong, better check end points first
                                        {
                                            Dsd.Viewport.calculateCoordinatesForGraphicObject(this, ref p1_x, ref p1_y);
                                            sPt_1 = new SignalLinePointGraphic(p1_x, p1_y, Dsd);
                                        }
                                        else
                                        {
                                            if (isOnNode(relativeX, relativeY, out stepOut, out stateOut) && Control.ModifierKeys != Keys.Alt)
                                            {
                                                // snap to the node under the mouse
                                                sPt_1 = new SignalLinePointGraphic(getStepX(stepOut), getStateY(stateOut), Dsd);
                                            }
                                            else
                                            {
                                                // add new node wherever you want
                                                sPt_1 = new SignalLinePointGraphic(relativeX, relativeY, Dsd);
                                            }
                                        }
                                        extendLine = true;
                                    }
                                    else if (found_sLine)
                                    {
                                        // new signalline point needed
                                        sPt_1 = new SignalLinePointGraphic(p1_x, p1_y, Dsd);
                                        sPt_1.IsSignalLineConnectionPoint = true;
                                        tapsLine = true;
                                        extendLine = true;
                                    }
                                }
                                if (sPt_1 != null)
                                {
                                    //new signalline point needed
                                    this.addSubObject(sPt_1);
                                    if (existingMountingPoint)
                                    {
                                        if (s_start_pt != null && sPt_1 != null)
                                        {
                                            SignalLineGraphic newLine = new SignalLineGraphic(s_start_pt, sPt_1, Dsd);
                                            try
                                            {
                                                Dsd.Viewport.addSubObject(newLine);
                                                Dsd.SignalLines.Add(newLine);
                                            }
                                            catch (Exception) { System.Windows.Forms.MessageBox.Show("The DistanceStepDiagram data structure is corrupted. The current state of work is copied to the clipboard."); }
                                        }
                                        else return -1;
                                    }
                                    else if (extendLine)
                                    {
                                        // append point to signalline of selected signalline point
                                        if (s_start_pt.IsFirstPoint)
                                        {
                                            s_start_pt.SignalLine.prependPoint(sPt_1);
                                        }
                                        else if (s_start_pt.IsLastPoint)
                                        {
                                            s_start_pt.SignalLine.appendPoint(sPt_1);
                                        }
                                    }
                                    else if (signal_tap)
                                    {
                                        signalLine.insertPoint(sPt_1, sm_index + 1);
                                    }
                                    // A connection point keeps a reference to the line it taps.
                                    if (tapsLine) sPt_1.ConnectionParentLine = signalLine; // if signal line tap set reference
                                    Dsd.SelectedObject = sPt_1;
                                    return 1;
                                }
                                else Dsd.undoInternal();
                                return 0;
                        }
                        return base.LeftMouseDown(x, y);
                    }
                }


        /// <summary>
        /// Returns the first signal line point of this column whose bounds contain the point, with
        /// x and y in column coordinates; slpg is null when none is hit.
        /// </summary>
        internal bool findSignalLinePoint(double x, double y, out SignalLinePointGraphic slpg)
        {
            slpg = null;
            foreach (GraphicObject go in Subobjects)
            {
                if (go is SignalLinePointGraphic)
                {
                    if (go.IsPointInside(x, y))
                    {
                        slpg = go as SignalLinePointGraphic;
                        return true;
                    }
                }
            }
            return false;
        }


                /// <summary>
                /// Handles release. In signal line mode, dragging out of a connector that has no
                /// line yet completes a whole four-point line at once. In Move mode during curve
                /// drawing, a click without movement adds a node and returns to curve drawing.
                /// Returns -1 when no column or row is found.
                /// </summary>
                protected internal override int LeftMouseUp(double x, double y)
                {
                    double relativeX = x, relativeY = y;
                    Dsd.ToViewportCoordinates(ref relativeX, ref relativeY, Parent);  // convert X and Y to relative coordinates
                    DiagramColumnGraphic dcg = null;
                    try
                    {
                        dcg = Dsd.getColumnAt(relativeY);
                        if (dcg == null) return -1;
                    }
                    catch (Exception) { return -1; }
                    if (this != dcg) return 0;
                    else
                    {
                        int ret = 0;
                        RowGraphic rg = parent as RowGraphic;
                        if (rg == null) return -1;
                        switch (Dsd.Mode)
                        {
                            case EditMode.DrawSignalLine:
                                if (!IsPointInside(x, y)) return 0;
                                if (Dsd.SelectedObject != null && Dsd.SelectedObject.GetType() == typeof(SignalLinePointGraphic))
                                {
                                    SignalLinePointGraphic sl = Dsd.SelectedObject as SignalLinePointGraphic;
                                    // Only a connector without a line, released after a drag, gets
                                    // an automatic line; the selection is cleared and set again
                                    // around SaveUndoState.
                                    if (sl.IsSignalConnector && Dsd.IsMouseDown  && Dsd.IsMouseMoving && sl.SignalLine == null)
                                    {
                                        // add a new one if the first one
                                        Dsd.SelectedObject = null;
                                        Dsd.SaveUndoState();
                                        Dsd.SelectedObject = sl;
                                        double conSlX, conSlY, conNewSlX, conNewSlY;
                                        conSlX = sl.X;
                                        conSlY = sl.Y;
                                        double tarX = x - this.x, tarY = y - this.y;
                                        Dsd.ToViewportCoordinates(ref conSlX, ref conSlY, sl.Parent);
                                        int tarColumn, tarRow;
                                        // The end point snaps to the nearest grid cell under the
                                        // release point.
                                        snapToGrid(tarX, tarY, out conNewSlX, out conNewSlY, out tarColumn, out tarRow);
                                        SignalLinePointGraphic endPoint = new SignalLinePointGraphic(conNewSlX, conNewSlY, Dsd);
                                        addSubObject(endPoint); // to column for drawing
                                        SignalLineGraphic slg = new SignalLineGraphic(sl, endPoint, Dsd);
                                        Dsd.Viewport.addSubObject(slg); // to base/page for serialization
                                        try
                                        {
                                            Dsd.SignalLines.Add(slg);
                                        }
                                        catch (DataStructureCorruptedException) { return -1; }


                                        Dsd.ToViewportCoordinates(ref conNewSlX, ref conNewSlY, this);
                                        double secondX = conSlX;
                                        // The second point sits at the start's x, half the
                                        // horizontal distance above the end point, whichever way
                                        // the line runs. Start (100,200), end (160,250): secondY =
                                        // 250 - 30 = 220, not above the start, so firstY = 210;
                                        // the line runs (100,200), (100,210), (100,220),
                                        // (160,250).
                                        double secondY = conNewSlY + (conSlX < conNewSlX ? .5 : -.5) * (conSlX - conNewSlX);
                                        double midX, midY, firstX, firstY;
                                        // When that point would lie above the start, both middle
                                        // points move to the midpoint x instead, at a quarter and
                                        // three quarters of the vertical distance.
                                        if (secondY < conSlY)
                                        {
                                            midX = (conSlX + conNewSlX) / 2;
                                            midY = (conSlY + conNewSlY) / 2;
                                            firstX = midX;
                                            secondX = midX;
                                            firstY = (conSlY + midY) / 2;
                                            secondY = (conNewSlY + midY) / 2;
                                        }
                                        else
                                        {
                                            firstY = (conSlY + secondY) / 2;
                                            firstX = conSlX;
                                        }
                                        
                                        // Each middle point goes into whichever column contains
                                        // its y, with coordinates converted into that column, so a
                                        // line can cross rows.
                                        try { dcg = Dsd.getColumnAt(firstY); }
                                        catch (Exception) { return -1; }
                                        Dsd.Viewport.calculateCoordinatesForGraphicObject(dcg, ref firstX, ref firstY);
                                        SignalLinePointGraphic firstPoint = new SignalLinePointGraphic(firstX, firstY, Dsd);
                                        dcg.addSubObject(firstPoint); // to column for drawing
                                        slg.insertPoint(firstPoint, 1);
                                        try { dcg = Dsd.getColumnAt(secondY); }
                                        catch (Exception) { return -1; }
                                        Dsd.Viewport.calculateCoordinatesForGraphicObject(dcg, ref secondX, ref secondY);
                                        SignalLinePointGraphic secondPoint = new SignalLinePointGraphic(secondX, secondY, Dsd);
                                        dcg.addSubObject(secondPoint); // to column for drawing
                                        slg.insertPoint(secondPoint, 2);

                                        // Bounds of every line are refreshed after the new points
                                        // are in place, before the line is marked complete and the
                                        // selection cleared.
                                        try
                                        { foreach (SignalLineGraphic slg2 in Dsd.SignalLines) slg2.UpdateBounds(); }
                                        catch (DataStructureCorruptedException) { System.Windows.Forms.MessageBox.Show("The DistanceStepDiagram data structure is corrupted. The current state of work is copied to the clipboard.");}

                                        slg.Completed = true;
                                        Dsd.SelectedObject = null;
                                        return 1;
                                    }
                                    return base.LeftMouseUp(x, y);
                                }
                                return 0;
                            case EditMode.Move:
                                    // A press during curve drawing switched to Move; a release
                                    // without movement means a plain click, so a node is created
                                    // at the snapped cell, with the same rollback on rejection as
                                    // in LeftMouseDown.
                                    if (!Dsd.IsMouseMoving && Dsd.CurveDrawing )
                                    {
                                        // create a node and begin is drawing mode if mouse section left points to select mode
                                        // begin of drawing will be dummy node
                                        relativeX = x - this.x;
                                        relativeY = y - this.y;
                                        int step, state;
                                        if (snapToGrid(relativeX, relativeY, out relativeX, out relativeY, out step, out state))
                                        {
                                            NodeGraphic newNode = new NodeGraphic(relativeX, relativeY, state, step, Dsd);
                                            Dsd.SaveUndoState();
                                            if (insertNode(step, state, newNode))
                                            {
                                                addSubObject(newNode);
                                                Dsd.SelectedObject = newNode;
                                                ret = 1;
                                            }
                                            else
                                            {
                                                Dsd.undoInternal();
                                                if (Dsd.TypeDic.ContainsKey(typeof(NodeGraphic))) Dsd.TypeDic[typeof(NodeGraphic)].Remove(newNode);
                                                NodeGraphic existingNode;
                                                if ((existingNode = findNode(step, state)) != null) Dsd.SelectedObject = existingNode;
                                                if (Dsd.CurveDrawing) Dsd.Mode = EditMode.DrawDiagramCurve;
                                                ret = 1;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        ret = base.LeftMouseUp(x, y);
                                    }
                                    // After a handled release during curve drawing, the mode goes
                                    // back to curve drawing so the next click continues the curve.
                                    if (ret == 1 && Dsd.CurveDrawing) Dsd.Mode = EditMode.DrawDiagramCurve;
                                    return ret;
                        }
                        return base.LeftMouseUp(x, y);
                    }
                }




                /// <summary>
                /// Links node into the column's chain. The predecessor is the last node in
                /// subObjects whose step is at or left of the given step; state plays no part in
                /// that choice. The insert is rejected when the predecessor is itself the last node
                /// at that exact cell or when the cell already holds two nodes. With no
                /// predecessor, the node becomes index 0 ahead of the current first node. Returns
                /// false only on rejection.
                /// </summary>
                internal bool insertNode(int step, int state, NodeGraphic node)
                {
                    if(findPredecessor(step,state,node) != null)
                    {
                        // connect new node to predecessor in column and tell predecessor about sucessor
                        NodeGraphic new_node = findPredecessor(step, state, node), old_node;
                        // Example: a node already at step 3, state 1 and coming last in subObjects
                        // is found both as predecessor and by findNode, so a second node at step
                        // 3, state 1 is refused.
                        if (new_node != (old_node=findNode(step, state)) && countNodes(step,state) < 2)
                        {
                            node.PrevNode = new_node;
                            node.NextNode = new_node.NextNode;
                            new_node.NextNode = node;
                            // The node is spliced in after its predecessor, taking the next index;
                            // shiftIndices then runs on it with true.
                            if (node.NextNode != null) node.NextNode.PrevNode = node;
                            node.NodeIndex = new_node.NodeIndex + 1;
                            node.shiftIndices(true);
                        }
                        else return false;
                    }
                    else
                    {
                        GraphicObject first = subObjects.Find(delegate(GraphicObject n)
                        {
                            if (n.GetType() == typeof(NodeGraphic))
                            {
                                if (((n as NodeGraphic).NodeIndex == 0)) return true;
                            }
                            return false;
                        }) as NodeGraphic;
                        if (first != null)
                        {
                            node.NextNode = first as NodeGraphic;
                            node.PrevNode = null;
                            (first as NodeGraphic).PrevNode = node;
                            node.shiftIndices(true);
                        }
                        node.NodeIndex = 0;
                    }
                    // subObjects is re-sorted after each insert because findPredecessor and
                    // findNode depend on list order; a sort failure is only logged and the insert
                    // still counts as done.
                    try { DSD.InsertionSort<GraphicObject>(subObjects, new Comparison<GraphicObject>(GraphicObject.compareGraphicObjects)); }
                    catch (System.Exception ex) { SharedTools.Log("InsertionSort failed: " + ex.Message); }
                    return true;
                }


                /// <summary>
                /// Returns the last node in subObjects order whose step is not greater than step,
                /// other than exclude, or null. The state parameter is not used in the match.
                /// </summary>
                private NodeGraphic findPredecessor(int step, int state, NodeGraphic exclude)
                {
                    NodeGraphic found;
                    if ((found = subObjects.FindLast(delegate(GraphicObject node)
                    {
                        if (node.GetType() == typeof(NodeGraphic))
                        {
                            NodeGraphic n = node as NodeGraphic;
                            if ((n.Step == step || n.Step < step) && (n != exclude)) return true;
                        }
                        return false;
                    }) as NodeGraphic) != null) return found;
                    return null;
                }

        /// <summary>
        /// Returns the last node in subObjects at exactly this step and state, or null.
        /// </summary>
        internal NodeGraphic findNode(int step, int state)
        {
            return subObjects.FindLast(delegate(GraphicObject node)
            {
                return node.GetType() == typeof(NodeGraphic) && (node as NodeGraphic).State == state && (node as NodeGraphic).Step == step;
            }) as NodeGraphic;
        }

        /// <summary>
        /// Counts nodes at exactly this step and state; insertNode refuses a new node once this
        /// reaches 2.
        /// </summary>
        internal int countNodes(int step, int state)
        {
            int res = 0;
            subObjects.ForEach(delegate(GraphicObject node)
            {
                if (node.GetType() == typeof(NodeGraphic)
                    && (node as NodeGraphic).State == state && (node as NodeGraphic).Step == step) res++;
            });
            return res;
        }


        /// <summary>
        /// Called after settings or size change. Nodes with a step past Dsd.StepCount are dropped
        /// only when they have a predecessor, which then loses its successor link. Nodes at a state
        /// the column no longer has are dropped and their neighbours joined. Then every remaining
        /// node is moved back onto its grid point and Resize runs.
        /// </summary>
        internal void removeInvalidNodes()
        {
            // remove all nodes behind the last displayable step of a row or above the highest state
            // last step is the value held by Dsd.StepCount
            subObjects.RemoveAll(delegate(GraphicObject node)
            {
                if (node.GetType() == typeof(NodeGraphic))
                {
                    NodeGraphic n = node as NodeGraphic;
                    if (n.Step > Dsd.StepCount)    // limit last drawable step 
                    {
                        if (n.PrevNode != null)
                        {
                            n.PrevNode.NextNode = null;
                            n.PrevNode = null;
                            return true;
                        }
                    }
                    if (n.State >= numOfStates)
                    {
                        if (n.PrevNode != null)
                            n.PrevNode.NextNode = n.NextNode;
                        if (n.NextNode != null)
                            n.NextNode.PrevNode = n.PrevNode;
                        return true;
                    }
                }
                return false;
            });
            foreach (GraphicObject node in subObjects)
            {
                if (node.GetType() == typeof(NodeGraphic))
                {
                    NodeGraphic n = node as NodeGraphic;
                    // Node X/Y are top-left corners, so the grid point minus Radius puts the node
                    // centre on the line.
                    n.X = this.getStepX(n.Step) - NodeGraphic.Radius;
                    n.Y = this.getStateY(n.State) - NodeGraphic.Radius;
                }
            }
            Resize();
        }


        /// <summary>
        /// Keeps the second diagram text box in line with showText2: one with Position -2 and the
        /// diagram flag is created at (20,25) when missing and none exists yet, and all such boxes
        /// are removed when the flag is off. The box is sized to the measured placeholder text plus
        /// a margin on each side.
        /// </summary>
        internal void updateText2()
        {
            if (showText2)
            {
                TextboxGraphic fc = subObjects.Find(delegate(GraphicObject t2) {
                    if (t2.GetType() == typeof(TextboxGraphic)) {
                        TextboxGraphic t = t2 as TextboxGraphic;if (t.Position == -2 && t.IsDiagramTextbox) return true;
                    }
                    return false;
                }) as TextboxGraphic;

                //  if none exists create a new one
                if (fc == null)
                {
                    Size textSize = TextRenderer.MeasureText("Text2",
                        new Font(DSD.DefaultFont.FontFamily, (float)(DSD.DefaultFont.Size / DSD.ScaleFactor), DSD.DefaultFont.Style));
                    fc = new TextboxGraphic(20, 25, textSize.Width + 2 * TextboxGraphic.Margin, textSize.Height + 2 * TextboxGraphic.Margin, -2, Dsd);
                    fc.IsDiagramTextbox = true;
                    addSubObject(fc);
                    fc.Text = "Text2";                    
                }                 
            }
            else subObjects.ToList().ForEach(delegate(GraphicObject t1) { 
                if (t1.GetType() == typeof(TextboxGraphic)) { 
                    TextboxGraphic t = t1 as TextboxGraphic; 
                    if (t.Position == -2 && t.IsDiagramTextbox) { 
                        t1.removeFromParent(); 
                    } 
                } 
            });            
        }


        /// <summary>
        /// Same as updateText2 for the first text box: Position -1, created at (75,2) with
        /// placeholder "Text1".
        /// </summary>
        internal void updateText1()
        {
            if (showText1)
            {
                TextboxGraphic fc = subObjects.Find(delegate(GraphicObject t1) {
                    if (t1.GetType() == typeof(TextboxGraphic)) {
                        TextboxGraphic t = t1 as TextboxGraphic;if (t.Position == -1 && t.IsDiagramTextbox) return true;
                    }
                    return false;
                }) as TextboxGraphic;

                //  if none exists create a new one
                if (fc == null)
                {
                    Size textSize = TextRenderer.MeasureText("Text1",
                        new Font(DSD.DefaultFont.FontFamily, (float)(DSD.DefaultFont.Size / DSD.ScaleFactor), DSD.DefaultFont.Style));
                    fc = new TextboxGraphic(75, 2, textSize.Width + 2 * TextboxGraphic.Margin, textSize.Height + 2 * TextboxGraphic.Margin, -1, Dsd);
                    fc.IsDiagramTextbox = true;
                    addSubObject(fc);
                    fc.Text = "Text1";
                }
            }
            else subObjects.ToList().ForEach(delegate(GraphicObject t1) { 
                if (t1.GetType() == typeof(TextboxGraphic)) { 
                    TextboxGraphic t = t1 as TextboxGraphic; 
                    if (t.Position == -1 && t.IsDiagramTextbox) { 
                        t1.removeFromParent(); 
                    } 
                } 
            });
        }




        /// <summary>
        /// Snaps a column-local point to the nearest grid point. With RowHeight 100 and 3 states
        /// the usable height is 80 and the spacing 40, so state 0 lies at y 90 and state 2 at y 10;
        /// x becomes step * StepWidth. Outputs are -1 and the result false if any step throws.
        /// </summary>
        internal bool snapToGrid(double x, double y, out double xOut, out double yOut, out int stepOut, out int stateOut)
        {
            xOut = yOut = stateOut = stepOut = -1;
            try
            {
                double availableHeight = Dsd.RowHeight - 2 * DiagramColumnGraphic.diagramOffset;    // space between diagram border and diagram lines
                double de = availableHeight / (numOfStates - 1);
                stateOut = getState(y);
                yOut = de * (numOfStates - 1 - stateOut) + diagramOffset;
                stepOut = getStep(x);
                xOut = (stepOut - 1) * Dsd.StepWidth + Dsd.StepWidth;   
            }
            catch (Exception) { return false; }
            return true;
        }

        /// <summary>
        /// Overload that discards the step and state indices.
        /// </summary>
        internal bool snapToGrid(double x, double y, out double xOut, out double yOut)
        {
            int u;
            return snapToGrid(x, y, out xOut, out yOut, out u, out u);
        }

        internal int getStep(double x) { return getStep(x, true); }
        /// <summary>
        /// Walks steps from 0 while the distance to x keeps shrinking, returning the nearest step.
        /// With StepWidth 20 and x 47 the distances are 47, 27, 7, then 13, so it returns 2. A
        /// negative x gives 0; with the limit on, steps beyond MaxStep are not considered.
        /// </summary>
        internal int getStep(double x, bool limitToMaxStep)
        {
            double difference = Double.MaxValue;
            int colEnd = -1;
            int steps = 0;
            double xproto;
            while ((xproto = Math.Abs(Dsd.StepWidth * steps - x)) < difference && (limitToMaxStep ? steps <= MaxStep : true))
            {
                difference = xproto;
                colEnd = steps;
                ++steps;
            }
            return colEnd;
        }
        /// <summary>
        /// Finds the nearest state line counted from the top, then flips it so 0 is the bottom
        /// line. RowHeight 100, 3 states: y 85 is nearest the line at 90, top index 2, so the
        /// result is 3 - 3 = 0.
        /// </summary>
        internal int getState(double y)
        {
            double difference = Double.MaxValue;
            int currentState = -1;
            double de = (Dsd.RowHeight - 2 * DiagramColumnGraphic.diagramOffset) / (numOfStates - 1);
            for (int i = 0; i < numOfStates; ++i)
            {
                double tmp;
                if ((tmp = Math.Abs(de * i + DiagramColumnGraphic.diagramOffset - y)) < difference)
                {
                    difference = tmp;
                    currentState = i;
                }
            }
            return numOfStates - (currentState + 1);
        }
        internal double getStepX(int step) { return getStepX(step, true); }
        /// <summary>
        /// With the limit on, steps beyond MaxStep are drawn at the MaxStep position.
        /// </summary>
        internal double getStepX(int step, bool limitToMaxStep)
        {
            if (limitToMaxStep) return step > MaxStep ? Dsd.StepWidth * MaxStep : Dsd.StepWidth * step;
            else return Dsd.StepWidth * step;

        }
        /// <summary>
        /// Inverse of getState: state 0 maps to the bottom line, and any state at or above the top
        /// one maps to the top line at diagramOffset.
        /// </summary>
        internal double getStateY(int state)
        {
            double de = (Dsd.RowHeight - 2 * DiagramColumnGraphic.diagramOffset) / (numOfStates - 1);
            return state >= numOfStates - 1 ? DiagramColumnGraphic.diagramOffset : (numOfStates - 1 - state) * de + diagramOffset;
        }
        /// <summary>
        /// True only when a node exists at the cell nearest the point and the point lies inside
        /// that node's bounds; stepOut and stateOut are always set to that cell.
        /// </summary>
        internal bool isOnNode(double x, double y, out int stepOut, out int stateOut)
        {
            stepOut = getStep(x);
            stateOut = getState(y);
            NodeGraphic ng = findNode(stepOut, stateOut);
            if (ng != null)
            {
                if (ng.IsPointInside(x, y)) return true;
            }
            return false;
        }
        internal bool isOnNode(double x, double y) {int g;return isOnNode(x, y, out g, out g);}



        /// <summary>
        /// Applies an edge drag to the whole diagram: top and bottom drags change Dsd.RowHeight for
        /// all columns, right-side drags change Dsd.StepCount, and Dsd.UpdateRows follows either.
        /// Outside an active mouse drag, or when getNewDimensions refuses, the base handles it;
        /// other positions return 0. On an exception the offset is applied, the error logged and -1
        /// returned.
        /// </summary>
        protected override int applyResize(double x, double y)
        {
            double xOut, yOut, widthOut, heightOut;
            if (!Dsd.IsDragging || !Dsd.IsMouseMoving || !getNewDimensions(x, y, out xOut, out yOut, out widthOut, out heightOut))
                return base.applyResize(x, y);
            else
            {
                try
                {
                    RowGraphic row = Parent as RowGraphic;
                    switch (Dsd.ResizePosition)
                    {
                        case Positions.Bottom:
                        case Positions.Top:
                            if (yOut == this.y && heightOut == height) return base.applyResize(x, y);
                            // Height never drops below MinColumnHeight; it is set for all columns
                            // through Dsd.RowHeight, not only this one.
                            if (yOut > this.y + height - DSD.MinimumArrowHeight || yOut + heightOut <= DSD.MinimumArrowHeight)
                            {
                                // A drag that would invert the column, or shrink it under
                                // DSD.MinimumArrowHeight, sets the row height to that minimum.
                                Dsd.RowHeight = DSD.MinimumArrowHeight;
                            }
                            else  Dsd.RowHeight = heightOut;
                            Dsd.UpdateRows(row);
                            break;
                        case Positions.Right:
                        case Positions.BottomRightCorner:
                        case Positions.TopRightCorner:
                            if (widthOut < Dsd.StepWidth)
                            {
                                Dsd.StepCount = 1;
                            }
                            else Dsd.StepCount = (int)Math.Round(widthOut / Dsd.StepWidth + .45);
                            Dsd.UpdateRows(row);
                            break;
                        default:
                            return 0;
                    }
                }
                catch (Exception ex) { applyOffset(x, y); SharedTools.Log("DiagramColumnGraphic applyResize failed: " + ex.Message); return -1; }
                return base.applyResize(x, y);
            }
        }
        /// <summary>
        /// Computes the dragged bounds without applying them. Only the first row may be resized
        /// from the top; right-side drags snap the width to whole steps with a minimum of one.
        /// Other positions or a parent that is not a row return false.
        /// </summary>
        protected override bool getNewDimensions(double x, double y, out double xOut, out double yOut, out double widthOut, out double heightOut)
        {
            heightOut = widthOut = yOut = xOut = -1;
            RowGraphic row = parent as RowGraphic;
            if (row == null) return false;
            switch (Dsd.ResizePosition)
            {
                case Positions.Top:
                    if (row.RowIndex != 0) return false;
                    xOut = this.x;
                    yOut = this.y;
                    widthOut = Width;
                    heightOut = height - y;         // new height of diagram
                    break;
                case Positions.Bottom:
                    xOut = this.x;
                    yOut = this.y;
                    widthOut = Width;
                    heightOut = y - this.y;
                    break;
                case Positions.Right:
                case Positions.BottomRightCorner:
                case Positions.TopRightCorner:
                    xOut = this.x;
                    yOut = this.y;
                    // Example: dragging 73 pixels right of the left edge with StepWidth 20 gives
                    // 73 / 20 = 3.65, rounded to 4, so the width is 80.
                    widthOut = x - xOut < Dsd.StepWidth ? Dsd.StepWidth : (int)(Math.Round((x - xOut) / Dsd.StepWidth)) * Dsd.StepWidth;   // snap result
                    heightOut = Height;
                    break;
                default:
                    return false;
            }
            return true;
        }


        /// <summary>
        /// Writes the column to the circ output builder: text primitives with an x offset of 0 and
        /// the column's y in viewport coordinates, all other primitives and then the curve segments
        /// with the given offsets, and finally each child with the offsets shifted by the column
        /// position.
        /// </summary>
        protected internal override void convertToCirc(double xOffset, double yOffset, ref StringBuilder builder)
        {
            Primitive gp;
            foreach (Primitive foo in Primitives)
            {
                gp = foo;
                if (gp is PrimitiveText)
                {
                    double xOld = x, yOld = Y;
                    Dsd.ToViewportCoordinates(ref xOld, ref yOld, Parent);
                    gp.createCircString(0, yOld, ref builder);
                } else
                {
                    gp.createCircString(xOffset, yOffset, ref builder);
                }
            }
            foreach (Primitive pim_pam_poum in dashedPrimitives)
            {
                gp = pim_pam_poum;
                gp.createCircString(xOffset, yOffset, ref builder);
            }
            foreach(GraphicObject go in subObjects)
                go.convertToCirc(xOffset + x, yOffset + y, ref builder);
        }


        /// <summary>
        /// A point counts as inside when any child contains it, tested in column-local coordinates,
        /// or when it lies within the column's own bounds as judged by the base.
        /// </summary>
        protected internal override bool IsPointInside(double x, double y)
        {
            foreach (GraphicObject go in Subobjects)
            {
                if (go.IsPointInside(x - this.x, y - this.y)) return true;
            }
            return base.IsPointInside(x, y);
        }
    }

}
