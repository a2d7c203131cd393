/*
 * Builds one horizontal row of a function diagram. The row holds a description part on the left
 * and a diagram part on the right, each kept both as a sub-object and in a field. Rows and
 * description columns are built from DSD dimensions, read back from binary or string data, or
 * rebuilt from XML; after the XML rebuild the row finds its column fields again by type. Cloning
 * goes through the shared CloneDic, so a sub-object that was already copied is reused. The
 * description part lays out one TextboxGraphic per column at Position times
 * DescriptionColumnWidth, and changes to its width move the diagram part's X to follow.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml;

namespace FS5FunctionDiagram
{
    /// <summary>
    /// The two column fields must refer to objects inside subObjects; the property setters and
    /// updateFields keep them in step.
    /// </summary>
    internal class RowGraphic : GraphicObject
    {
        private DescriptionColumnGraphic descriptionColumnGraphic;
        private DiagramColumnGraphic diagramColumnGraphic;
        /// <summary>
        /// The setter detaches the old column from its parent before it stores and adds the new
        /// one, so swapping columns through this property does not leave the old one in subObjects.
        /// </summary>
        internal DiagramColumnGraphic DiagramColumnGraphic 
        { 
            get { return diagramColumnGraphic; }
            set 
            { 
                if (diagramColumnGraphic != null)
                    diagramColumnGraphic.removeFromParent();
                diagramColumnGraphic = value;
                addSubObject(diagramColumnGraphic);
            }
        }
        /// <summary>
        /// Same swap rule as DiagramColumnGraphic: the old description column is removed from its
        /// parent first.
        /// </summary>
        internal DescriptionColumnGraphic DescriptionColumnGraphic
        {
            get { return descriptionColumnGraphic; }
            set 
            {
                if (descriptionColumnGraphic != null)
                    descriptionColumnGraphic.removeFromParent();
                descriptionColumnGraphic = value;
                addSubObject(descriptionColumnGraphic);
            }
        }
        /// <summary>
        /// RowIndex is raised on load by counting RowGraphic entries in dsdTop.IdObjectMap.
        /// </summary>
        internal int RowIndex { get => rowIndex; set => rowIndex = value; }

        private int rowIndex = 0;

        /// <summary>
        /// No columns are created here, so both column fields stay null until createFromXML runs
        /// updateFields or a setter assigns them.
        /// </summary>
        public RowGraphic()
        {
            Selectable = false;
            Moveable = false;
            Resizable = false;
        }

        internal RowGraphic(double x, double y, double width, double height, DSD dsd)
            : base(x,y,width,height, dsd)
        {
            // The description column starts at the row's x with local y 0, and its width is
            // DescriptionColumnCount * DescriptionColumnWidth; for example, 3 columns of 80 give
            // 240.
            DescriptionColumnGraphic = new DescriptionColumnGraphic(x: x, y: 0, width: dsd.DescriptionColumnCount * dsd.DescriptionColumnWidth, height: dsd.RowHeight, dsd: dsd);

            // The diagram column starts right after the description column, at x + 240 in that
            // example, and spans StepCount * StepWidth; for example, 20 steps of 30 give 600.
            DiagramColumnGraphic = new DiagramColumnGraphic(x: x + dsd.DescriptionColumnCount * dsd.DescriptionColumnWidth, y: 0, width: dsd.StepCount * dsd.StepWidth, height: dsd.RowHeight, dsd: dsd);

            Selectable = false;
            Moveable = false;
            Resizable = false;
            Resize();
        }

        protected internal override GraphicObject Clone(bool cloneAll)
        {
            try
            {
                // If this row was already copied in the current pass, the stored copy is returned
                // so that shared references stay shared.
                if (CloneDic.ContainsKey((GraphicObject)this))
                    return (GraphicObject)CloneDic[(GraphicObject)this];

                RowGraphic retVal = new RowGraphic(x, y, Width, Height, Dsd);
                // The constructor makes fresh columns, which are dropped here so the copy holds
                // only the clones added in the loop.
                retVal.subObjects.Clear();
                retVal.Resizable = Resizable;
                retVal.Moveable = Moveable;
                retVal.Selectable = Selectable;
                retVal.rowIndex = rowIndex;

                foreach (GraphicObject sObj in subObjects)
                {
                    // When cloneAll is false, SignalLinePointGraphic sub-objects are left out of
                    // the copy.
                    if(sObj.GetType() == typeof(SignalLinePointGraphic) && cloneAll == false)
                    {
                        continue;
                    }
                    if (CloneDic.ContainsKey(sObj))
                    { 
                        retVal.addSubObject((GraphicObject)CloneDic[sObj]);
                    }
                    else
                    { 
                        GraphicObject temp = sObj.Clone(cloneAll);
                        retVal.addSubObject(temp);
                    }
                }
                // The fields are looked up in CloneDic, so this relies on each column's Clone
                // having registered itself there during the loop; the indexer throws if a key is
                // absent.
                retVal.diagramColumnGraphic = CloneDic[diagramColumnGraphic] as DiagramColumnGraphic;
                retVal.descriptionColumnGraphic = CloneDic[descriptionColumnGraphic] as DescriptionColumnGraphic;

                CloneDic.Add(key: this, value: retVal);
                return retVal;
            }
            catch(Exception ex)
            {
                throw;
            }
        }
        
        protected internal override bool readFromFile(byte[] data, out int id, ref int index, out bool newIdExpected, DSD dsdTop)
        {
            id = -1;
            newIdExpected = false;
            bool retVal;
            try 
            { 
                retVal = base.readFromFile(data, out id, ref index, out newIdExpected, dsdTop);

                if (!retVal)
                    return false;

                // Every RowGraphic already in the id map adds one; for example, with two rows
                // registered, rowIndex rises by 2 from its current value.
                foreach (KeyValuePair<int, GraphicObject> kvp in dsdTop.IdObjectMap)
                {
                    if (kvp.Value.GetType() == typeof(RowGraphic))
                        rowIndex++;
                }

                if (newIdExpected)
                {
                    // When the base read reports a new id, 4 bytes are skipped before the
                    // sub-objects are read from the same data and index.
                    index = index + 4;

                    GraphicObject.createSubsBinary(data, id, ref index, dsdTop);
                }
            }
            catch(Exception ex)
            {
                // Read errors are logged and turned into false rather than passed up.
                SharedTools.Log("RowGraphic readFromFile binary failed: " + ex.Message);
                return false;
            }
            return retVal;
        }

        protected internal override bool readFromFile(string objectString, out int id, ref int index, DSD dsdTop)
        {
            id = -1;
            try 
            {
                // The caller's index is reset to 0 whatever value was passed in.
                index = 0;
                bool retVal = false;
                MatchCollection tokens = regGetToken.Matches(objectString);
                retVal = base.readFromFile(objectString, out id, ref index, dsdTop);

                // Same row count as the binary read, so both load paths give the same index for
                // the same id map.
                foreach (KeyValuePair<int, GraphicObject> kvp in dsdTop.IdObjectMap)
                {
                    if (kvp.Value.GetType() == typeof(RowGraphic))
                        rowIndex++;
                }
                return retVal;
            }
            catch(Exception ex)
            {
                SharedTools.Log("RowGraphic readFromFile plain failed: " + ex.Message);
                return false;
            }
        }

        protected internal override void Resize()
        {
            // Primitives are emptied first so base.Resize starts from an empty list rather than
            // adding to the old one.
            Primitives.Clear();
            base.Resize();
        }

        protected internal override XmlElement createXML()
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // The "row" element gets the base attributes, then one child per sub-object.
                createBaseXML(xmlDoc, "row");
                XmlElement element = xmlDoc.DocumentElement;
                foreach (GraphicObject subObj in subObjects)
                {
                    XmlNode subw = subObj.createXML();
                    // Each sub-object builds its XML in its own XmlDocument, so the node must be
                    // imported before it can be appended here.
                    XmlElement newElement = xmlDoc.ImportNode(subw, true) as XmlElement;
                    element.AppendChild(newElement);
                }

                return xmlDoc.DocumentElement;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        protected internal override bool createFromXML(XmlElement element, DSD dsdTop)
        {
            if (!base.createFromXML(element, dsdTop)) return false;

            // Each child is turned into a graphic object by readXML and added, in document order.
            foreach (XmlElement subObjectElement in element.ChildNodes)
            {
                GraphicObject _sub = GraphicObject.readXML(subObjectElement, dsdTop);
                addSubObject(_sub);
            }

            // addSubObject does not set the column fields, so updateFields re-points them at the
            // children that were just read.
            updateFields();
            return true;
        }

        protected override bool getNewDimensions(double x, double y, out double xOut, out double yOut, out double widthOut, out double heightOut)
        {
            // Positions other than top and bottom return false with all outputs left at -1.
            heightOut = xOut = widthOut = yOut = -1;

            switch (Dsd.ResizePosition)
            {
                case Positions.Bottom:
                case Positions.BottomLeftCorner:
                case Positions.BottomRightCorner:
                    xOut = this.x;
                    yOut = this.y;
                    widthOut = this.width;
                    // A bottom drag clamps the height to DSD.MinimumArrowHeight. With a minimum
                    // of 20, a pointer 5 units below the top gives a height of 20.
                    heightOut = DSD.MinimumArrowHeight > y - this.y ? DSD.MinimumArrowHeight : y - this.y;
                    break;
                case Positions.Top:
                case Positions.TopLeftCorner:
                case Positions.TopRightCorner:
                    xOut = this.x;
                    yOut = this.y;
                    widthOut = this.width;
                    // A top drag keeps y and reduces height by the pointer's distance below the
                    // top; for example, height 50, top 100 and a pointer at 110 give 40.
                    heightOut = this.height - (y - this.y);
                    break;
                default:
                    return false;
            }
            return true;
        }

        private void updateFields()
        {
            // Matching is by exact type; if several children share a type, the last one wins.
            foreach (GraphicObject sub in subObjects)
            {
                if (sub.GetType() == typeof(DescriptionColumnGraphic))
                    descriptionColumnGraphic = sub as DescriptionColumnGraphic;
                else if (sub.GetType() == typeof(DiagramColumnGraphic))
                    diagramColumnGraphic = sub as DiagramColumnGraphic;
            }
        }
    }

    /// <summary>
    /// Holds TextboxGraphic sub-objects keyed by Position, and columns tracks how many positions
    /// exist.
    /// </summary>
    internal class DescriptionColumnGraphic : GraphicObject
    {

        internal int ColumnCount 
        { 
            get { return columns; } 
            set
            {
                // Values below 1, or equal to the current count, leave everything unchanged.
                if (value < 1 || value == columns)
                    return;

                // Existing textboxes are first realigned to the current DescriptionColumnWidth.
                subObjects.ForEach(sobj => 
                { if(sobj is TextboxGraphic)
                    { TextboxGraphic t = sobj as TextboxGraphic;
                        t.X = t.Position * Dsd.DescriptionColumnWidth;
                        t.Width = Dsd.DescriptionColumnWidth;
                    }
                });

                if (value < columns)
                {
                    // Shrinking removes textboxes with Position at or above the new count; for
                    // example, going from 4 to 2 removes positions 2 and 3.
                    subObjects.RemoveAll(sOb => sOb is TextboxGraphic && (sOb as TextboxGraphic).Position >= value);
                }
                else
                {
                    // Growing appends textboxes for positions columns through value-1; for
                    // example, going from 2 to 4 with width 80 adds boxes at X 160 and 240.
                    for (int i = columns; i < value; i++)
                        addSubObject(new TextboxGraphic(i * Dsd.DescriptionColumnWidth, 0, Dsd.DescriptionColumnWidth, Dsd.RowHeight, i, Dsd));

                }
                this.Width = value * Dsd.DescriptionColumnWidth;
                // The diagram column is moved to start where the resized description column ends,
                // but only when the parent is exactly a RowGraphic.
                if(Parent != null && Parent.GetType() == typeof(RowGraphic))
                    (Parent as RowGraphic).DiagramColumnGraphic.X = this.Width;
                // columns is set last because the loops above read the old count.
                columns = value;
            }
        }

        internal double BoxWidth
        {
            get
            {
                return Dsd.DescriptionColumnWidth;
            }

            // The assigned value is not used: layout is taken from Dsd.DescriptionColumnWidth, so
            // the DSD width must be changed before this setter is called.
            set
            {
                subObjects.ForEach(sObj => 
                { 
                    // Exact type match here, unlike the is test in ColumnCount, so subclasses of
                    // TextboxGraphic are not realigned.
                    if(sObj.GetType() == typeof(TextboxGraphic))
                    {
                        TextboxGraphic txt = sObj as TextboxGraphic;
                        txt.X = Dsd.DescriptionColumnWidth * txt.Position;
                        txt.Width = Dsd.DescriptionColumnWidth;
                    }
                });
                Resize();
            }
        }

        /// <summary>
        /// Stays 1 for the parameterless constructor until a read or createFromXML sets it from the
        /// DSD.
        /// </summary>
        private int columns = 1;

        internal DescriptionColumnGraphic(double x, double y, double width, double height, DSD dsd)
            : base(x, y, width, height, dsd)
        {
            Moveable = false;
            Resizable = false;
            Selectable = false;
            for (int i = 0; i < dsd.DescriptionColumnCount; i++)
            {
                // Textbox i sits at i * DescriptionColumnWidth and stores i as its Position, which
                // getTextboxAtPosition and shiftTextboxes later use.
                TextboxGraphic tbox = new TextboxGraphic(i * dsd.DescriptionColumnWidth, 0, dsd.DescriptionColumnWidth, dsd.RowHeight, i, dsd);
                addSubObject(tbox);
            }
            columns = dsd.DescriptionColumnCount;
            Resize();
        }

        public DescriptionColumnGraphic()
        {
            Moveable = false; 
            Resizable = false; 
            Selectable = false;
        }

        protected internal override GraphicObject Clone(bool cloneAll)
        {
            try
            {
                if (CloneDic.ContainsKey((GraphicObject)this))
                    return (GraphicObject)CloneDic[(GraphicObject)this];

                // As in RowGraphic.Clone, the textboxes made by the constructor are cleared so
                // that only cloned sub-objects remain.
                DescriptionColumnGraphic retVal = new DescriptionColumnGraphic(x, y, Width, Height, Dsd);
                retVal.subObjects.Clear();
                retVal.Resizable = Resizable;
                retVal.Moveable = Moveable;
                retVal.Selectable = Selectable;
                retVal.columns = columns;
                // Iterates subObjects rather than subObjects, so only what that collection
                // holds appears in the copy.
                foreach (GraphicObject sObj in subObjects)
                {
                    if (CloneDic.ContainsKey(sObj))
                    {
                        retVal.addSubObject((GraphicObject)CloneDic[sObj]);
                    }
                    else
                    {
                        GraphicObject temp = sObj.Clone(cloneAll);
                        retVal.addSubObject(temp);
                    }
                }
                CloneDic.Add(key: this, value: retVal);
                return retVal;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        protected internal override bool readFromFile(byte[] data, out int id, ref int index, out bool newIdExpected, DSD dsdTop)
        {
            newIdExpected = false;
            id = -1;
            // columns is taken from the DSD before the base read, not counted from the textboxes
            // that are read.
            columns = dsdTop.DescriptionColumnCount;
            try 
            {
                base.readFromFile(data, out id, ref index, out newIdExpected, dsdTop);

                if (newIdExpected)
                {
                    index = index + 4;

                    GraphicObject.createSubsBinary(data, id, ref index, dsdTop);
                }
            }
            catch(Exception ex)
            {
                SharedTools.Log("DescriptionColumnGraphic readFromFile failed: " + ex.Message);
                // Unlike the row's binary read, errors are logged and then rethrown.
                throw;
            }
            return true;
        }

        protected internal override bool readFromFile(string objectString, out int id, ref int index, DSD dsdTop)
        {
            columns = dsdTop.DescriptionColumnCount;
            bool retVal;
            id = -1;
            try 
            {
                retVal = base.readFromFile(objectString, out id, ref index, dsdTop);
            }
            catch (Exception ex)
            {
                SharedTools.Log("DescriptionColumnGraphic readFromFile failed: " + ex.Message);
                return false;
            }
            return retVal;
        }

        internal TextboxGraphic getTextboxAtPosition(int position)
        {
            // Positions outside 0 to columns-1 are logged and give null.
            if (position >= columns || position < 0)
            {
                SharedTools.Log("getTextboxAtPosition returned null: requested position = " + position + " ; columns = " + columns + ".");
                return null;
            }

            // Even inside the range, the result is null if no textbox carries that Position.
            return subObjects.Find(sObj => sObj is TextboxGraphic && (sObj as TextboxGraphic).Position == position) as TextboxGraphic;
        }

        internal void shiftTextboxes(int startBox, double offset)
        {
            // Width is rebuilt as the sum of textbox widths; an empty column returns with width 0
            // and leaves the parent unchanged.
            Width = 0;
            if (subObjects == null || subObjects.Count == 0) return;
            subObjects.ForEach(sobj => 
            { if(sobj is TextboxGraphic)
                {
                    TextboxGraphic t = sobj as TextboxGraphic;
                    // Boxes at or after startBox move by offset; for example, startBox 2 and
                    // offset 15 shift boxes 2 and above 15 to the right.
                    if (t.Position >= startBox) t.X = t.X+offset;
                    Width += sobj.Width;
                }
            });
            // The parent must be a RowGraphic, since its diagram column and width are updated from
            // the new width.
            RowGraphic pa = parent as RowGraphic;
            pa.DiagramColumnGraphic.X = this.Width;
            pa.Width = pa.DescriptionColumnGraphic.Width + pa.DiagramColumnGraphic.Width;
        }

        protected internal override XmlElement createXML()
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // The "description-column" element gets the base attributes, then each
                // sub-object's imported XML.
                createBaseXML(xmlDoc, "description-column");
                XmlElement element = xmlDoc.DocumentElement;
                foreach (GraphicObject subObj in subObjects)
                {
                    XmlNode subw = subObj.createXML();
                    XmlElement newElement = xmlDoc.ImportNode(subw, true) as XmlElement;
                    element.AppendChild(newElement);
                }
                return xmlDoc.DocumentElement;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        protected internal override bool createFromXML(XmlElement element, DSD dsdTop)
        {
            if (!base.createFromXML(element, dsdTop)) return false;

            // The column count comes from the DSD rather than from the number of child elements.
            columns = dsdTop.DescriptionColumnCount;

            foreach (XmlElement subObjectElement in element.ChildNodes)
            {
                GraphicObject _sub = GraphicObject.readXML(subObjectElement, dsdTop);
                addSubObject(_sub);
            }
            return true;
        }
    }
}
