/*
 * Builds a grid of property cells from an XML description of groups and parameters, lays it out on
 * its owner control, and later keeps it in step with new XML. readXML clears all state and sizes
 * the cell array with countColumns, which also picks up the header texts. It then fills every slot
 * with a default cell, lets setValues place group frames, header rows and one six-cell row per
 * parameter, and ends with format. updateXML then changes only parameters and groups that already
 * exist, matched by ident or by position, and lays out again through format(false), which the
 * needReformat flag gates. drawGroupGrid and its helpers paint the inner lines of a group from the
 * row heights and column widths that format computed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;
using System.Drawing;

using System.Xml;

namespace FS5PropertyControlManual
{
    internal class PropertyCellTable
    {
        /// <summary>
        /// These system brushes and colours are read into static fields once, when the type is
        /// first used.
        /// </summary>
        public static Brush WindowBrush = SystemBrushes.Window;
        public static Brush ControlBrush = SystemBrushes.Control;
        public static Color WindowColor = SystemColors.Window;
        public static Color DISCOLOR = SystemColors.Control;

        /// <summary>
        /// readXML sets rowCount, columnCount and cells together, so the counts are the array
        /// bounds. It also gives Rows and Columns one entry per row and per column, so their list
        /// indexes match the cell indexes used by format and the draw helpers.
        /// </summary>
        private int rowCount;
        private int columnCount;
        private PropertyCell[,] cells;

        private HeaderNames headerNames = new HeaderNames();
        internal HeaderNames HeaderNames { get { return headerNames; } set { headerNames = value; } }

        /// <summary>
        /// The order of these six names fixes the column offsets 0 to 5 that setValues uses within
        /// a parameter row. Their count is the base column width in countColumns.
        /// </summary>
        private static List<string> nodeNames = new List<string>() { "description", "value", "unit", "show", "min-max", "button" };

        private List<PropertyColumn> columns = new List<PropertyColumn>();
        internal List<PropertyColumn> Columns { get { return columns; } set { columns = value; } }
        private List<PropertyRow> rows = new List<PropertyRow>();
        internal List<PropertyRow> Rows { get { return rows; } set { rows = value; } }

        /// <summary>
        /// Maps each parameter ident to the object bundling its six cells. setValues fills it, and
        /// the string indexer and updateXML read it.
        /// </summary>
        private Dictionary<string, PropertyParameter> parameterProperties = new Dictionary<string, PropertyParameter>();
        internal Dictionary<string, PropertyParameter> ParameterProperties { get { return parameterProperties; } set { parameterProperties = value; } }

        public int ColumnCount { get { return columnCount; } set { columnCount = value; } }
        public int RowCount { get { return rowCount; } set { rowCount = value; } }

        /// <summary>
        /// format(Control) sets this to true after a layout, and every change made by updateXML or
        /// updateGroupHead sets it back to false. format(bool) lays out only while it is false, or
        /// when forced.
        /// </summary>
        private bool needReformat;
        internal bool NeedReformat { get { return needReformat; } set { needReformat = value; } }

        /// <summary>
        /// Receives the relayed parameter events. Its scroll position and size feed the layout, and
        /// format(bool) lays out onto it.
        /// </summary>
        public PropertyTable OwnerControl;
        public PropertyCellTable(PropertyTable mpt)
        {
            this.OwnerControl = mpt;
        }

        // Indexer für Datenzugriff über Row- und Column-Index
        public PropertyCell this[int row, int col]
        {
            get
            {
                // Out-of-range indexes give null instead of throwing, so callers such as drawHori
                // must expect null at the edges.
                if ((row < 0) || (row >= rowCount) || (col < 0) || (col >= columnCount))
                    return null;
                return this.cells[row, col];
            }
        }

        // Indexer für den Zugriff auf ParameterProperties
        public PropertyParameter this[string ident]
        {
            get
            {
                // An unknown ident gives null; updateXML relies on this to skip parameters it does
                // not already hold.
                if (ParameterProperties.ContainsKey(ident))
                    return ParameterProperties[ident];
                else
                    return null;
            }
        }

        // Reads the xml-File
        internal Button shownValueButton;
        /// <summary>
        /// True only while readXML runs; every exit path of readXML sets it back to false.
        /// </summary>
        internal bool formatingDone = false;
        /// <summary>
        /// Rebuilds the whole grid from xmlText and places its controls under parent. It returns
        /// false when the text is not XML, when setValues cannot place a node, or when layout
        /// cannot start.
        /// </summary>
        public bool readXML(string xmlText, Control parent)
        {
            formatingDone = true;

            XmlDocument doc = new XmlDocument();
            // Reset before parsing so header texts from an earlier XML do not carry over;
            // countColumns sets new ones if the XML has a header node.
            HeaderNames = new HeaderNames();
            // Wenn es sich bei xmlText wirklich um XmlText handelt...
            try
            {
                // dann lade es in das Dokument
                doc.LoadXml(xmlText);
            }
            // ansonsten
            catch
            {
                // Gebe false zurück
                formatingDone = false;
                // Malformed XML returns before anything is cleared, so the previous grid and
                // parameters stay as they were.
                return false;
            }

            // Clear the GridData
            this.Columns.Clear();
            this.Rows.Clear();
            this.ParameterProperties.Clear();
            this.shownValueButton = null;

            // Count the colums and Rows and create an Array with the dimensions
            int colCount = 0;
            int rowCount = 0;
            // countColumns must run before setValues: it gives the array size and loads
            // HeaderNames, which setValues copies into the header cells.
            this.countColumns(doc.DocumentElement, ref colCount, ref rowCount);

            // Example: one group holding two parameters counts 3 + 2 = 5 rows and 8 columns,
            // giving a 5 × 8 array.
            this.cells = new PropertyCell[rowCount, colCount];
            this.rowCount = rowCount;
            this.columnCount = colCount;

            // Create new rows and Cells 
            for (int row = 0; row < this.rowCount; row++)
            {
                this.Rows.Add(new PropertyRow(row));
                for (int col = 0; col < this.columnCount; col++)
                {
                    // Every slot gets a default cell first, so the later passes never meet null:
                    // the AttachControl loop in format and the upward header search in setValues
                    // both index cells unchecked. setValues then replaces only the slots it uses.
                    this.cells[row, col] = new PropertyCell(row, col, this);
                }
            }

            // Create new columns
            for (int col = 0; col < this.columnCount; col++)
                this.Columns.Add(new PropertyColumn(col));

            int tmpcol = 0; int tmprow = 0;
            // tmpcol and tmprow are one shared cursor passed by ref through the whole recursion.
            // Each node moves it on for the next one.
            if (!this.setValues(doc.DocumentElement, ref tmpcol, ref tmprow, parent, null))
            {
                formatingDone = false;
                return false;
            }

            // Layout runs only once every cell is placed, because row heights and column widths
            // are maxima over all cells.
            this.format(parent);

            formatingDone = false;
            return true;
        }

        // updates the xml-Text/structure
        public bool updateXML(string xmlText, bool resetFlags)
        {
            XmlDocument doc = new XmlDocument();
            // Wenn es sich bei xmlText wirklich um XmlText handelt...
            try
            {
                // dann lade es in das Dokument
                doc.LoadXml(xmlText);
            }
            // ansonsten
            catch
            {
                // Malformed XML changes nothing and returns false.
                return false;
            }

            // read the texts for the description, value, min-max, unit and show headers
            XmlNodeList nodeList = doc.SelectNodes("//header");
            // there should procisly be one header node
            if (nodeList.Count == 1)
            {
                XmlNode n = nodeList[0];
                HeaderNames = new HeaderNames(n.Attributes["description-text"], n.Attributes["value-text"],
                                              n.Attributes["min-max-text"], n.Attributes["unit-text"],
                                              n.Attributes["show-text"], n.Attributes["button-text"]);
            }

            // handle each parameter
            nodeList = doc.SelectNodes("//parameter");
            foreach (XmlNode n in nodeList)
            {
                // The ident attribute selects the parameter; idents not created by readXML give
                // null and are skipped whole.
                PropertyParameter paramProp = this[n.Attributes["ident"].Value];

                // if the parameter_properties contains a parameter with the ident of the xml, then reset it and set all nesessory atributes of this parameter
                if (paramProp != null)
                {
                    // With resetFlags, a hidden or disabled parameter, or one with its value
                    // button disabled, is restored to true before its attributes are read. This
                    // means an attribute can switch it off again only by being present in this
                    // XML.
                    if (resetFlags == true)
                    {
                        if (paramProp.Visible == false) { paramProp.Visible = true; this.needReformat = false; }
                        if (paramProp.Enabled == false) { paramProp.Enabled = true; this.needReformat = false; }
                        if (paramProp.valueButtonEnabled == false) { paramProp.valueButtonEnabled = true; this.needReformat = false; }
                    }

                    foreach (XmlAttribute attr in n.Attributes)
                    {
                        // Inside this switch, continue moves on to the next attribute. It is used
                        // both when the value is unchanged and for attribute names the switch does
                        // not handle.
                        switch (attr.Name)
                        {
                            case "description":
                                if (paramProp.Description == attr.Value)
                                    continue;

                                paramProp.Description = attr.Value;
                                this.needReformat = false;

                                break;
                            case "value":
                                if (paramProp.Value == attr.Value)
                                    continue;

                                paramProp.Value = attr.Value;
                                this.needReformat = false;

                                break;
                            // The list is replaced when the count differs or when an old entry is
                            // missing from the new one. Example: old "a,b" and new "b,a" have the
                            // same count and every old entry occurs in the new list, so the old
                            // list, in its old order, is kept.
                            case "value-range":
                                List<string> list = new List<string>();
                                list.AddRange(attr.Value.Split(','));
                                if (paramProp.ValueRange.Count != list.Count)
                                {
                                    paramProp.ValueRange = list;
                                    this.needReformat = false;

                                    continue;
                                }

                                foreach (string valuerange in paramProp.ValueRange)
                                {
                                    if (!list.Contains(valuerange))
                                    {
                                        paramProp.ValueRange = list;
                                        this.needReformat = false;

                                        break;
                                    }
                                }

                                break;
                            case "value-names":
                                list = new List<string>();
                                list.AddRange(attr.Value.Split(','));
                                if (paramProp.ValueNames.Count != list.Count)
                                {
                                    paramProp.ValueNames = list;
                                    this.needReformat = false;

                                    continue;
                                }

                                foreach (string valuenames in paramProp.ValueNames)
                                {
                                    if (!list.Contains(valuenames))
                                    {
                                        paramProp.ValueNames = list;
                                        this.needReformat = false;

                                        break;
                                    }
                                }

                                break;
                            case "min-max":
                                if (paramProp.MinMax == attr.Value)
                                    continue;

                                paramProp.MinMax = attr.Value;
                                this.needReformat = false;

                                break;
                            case "unit":
                                if (paramProp.Unit == attr.Value)
                                    continue;

                                paramProp.Unit = attr.Value;
                                this.needReformat = false;

                                break;
                            case "unit-range":
                                list = new List<string>();
                                list.AddRange(attr.Value.Split(','));
                                if (paramProp.UnitRange.Count != list.Count)
                                {
                                    paramProp.UnitRange = list;
                                    this.needReformat = false;

                                    continue;
                                }

                                foreach (string unitrange in paramProp.UnitRange)
                                {
                                    if (!list.Contains(unitrange))
                                    {
                                        paramProp.UnitRange = list;
                                        this.needReformat = false;

                                        break;
                                    }
                                }

                                break;
                            case "show":
                                bool show;
                                // Text that bool.TryParse rejects is ignored, leaving the current
                                // state. The same holds for enabled, enabledNew and visible below.
                                if (!bool.TryParse(attr.Value, out show))
                                    continue;

                                if (paramProp.Show == show)
                                    continue;

                                paramProp.Show = show;
                                this.needReformat = false;

                                break;
                            case "button":
                                if (paramProp.Button == attr.Value)
                                    continue;

                                paramProp.Button = attr.Value;
                                this.needReformat = false;

                                break;
                            case "enabled":
                                bool enable;
                                if (!bool.TryParse(attr.Value, out enable))
                                    continue;

                                if (paramProp.Enabled == enable)
                                    continue;

                                paramProp.Enabled = enable;
                                this.needReformat = false;

                                break;
                            case "enabledNew":
                                bool enablenew;
                                if (!bool.TryParse(attr.Value, out enablenew))
                                    continue;

                                // The enabledNew attribute drives valueButtonEnabled, not Enabled.
                                if (paramProp.valueButtonEnabled == enablenew)
                                    continue;

                                paramProp.valueButtonEnabled = enablenew;
                                this.needReformat = false;

                                break;
                            case "visible":
                                bool visible;
                                if (!bool.TryParse(attr.Value, out visible))
                                    continue;

                                if (paramProp.Visible == visible)
                                    continue;

                                paramProp.Visible = visible;
                                this.needReformat = false;

                                break;
                            case "value-span":
                                int span;
                                if (!int.TryParse(attr.Value, out span))
                                {
                                    continue;
                                }

                                // Only a value that parses as int reaches setSpan; its return
                                // value alone decides whether a change is recorded.
                                if (paramProp.setSpan(ColumnType.ValueCell, span))
                                    this.needReformat = false;

                                break;
                            default:
                                continue;
                        }
                    }
                }
            }

            // handle each group
            nodeList = doc.SelectNodes("//group");
            int tmporder = 0;
            int order = 0;
            foreach (XmlNode n in nodeList)
            {
                XmlAttribute att = n.Attributes["description"];
                if (att != null)
                {
                    order = tmporder;
                    // A foreach over a two-dimensional array visits row by row, so group cells are
                    // counted from top to bottom and left to right in each row.
                    foreach (PropertyCell groupCell in this.cells)
                    {
                        if ((groupCell != null) && (groupCell.Type == CellType.GroupCell))
                        {
                            if (order != 0)
                                order--;
                            else
                            {
                                if (groupCell.Value != att.Value)
                                {
                                    groupCell.Value = att.Value;
                                    this.needReformat = false;
                                }

                                break;
                            }
                        }
                    }
                    tmporder++;
                }
            }

            // Header texts are written before the layout call so that any header change is
            // included in the one format(false) pass.
            updateGroupHead(HeaderNames);
            format(false);
            return true;
        }

        // update the column and group header
        public void updateGroupHead(HeaderNames names)
        {
            HeaderNames = names;

            foreach (PropertyCell cell in this.cells)
            {
                if (cell != null && (cell.Type == CellType.HeaderCell))
                {
                    switch (cell.Role)
                    {
                        case ColumnType.Nothing:
                            break;
                        case ColumnType.DescriptionCell:
                            if (cell.Value != names.Description)
                            {
                                cell.Value = names.Description;
                                this.needReformat = false;
                            }
                            break;
                        case ColumnType.ValueCell:
                            if (cell.Value != names.Value)
                            {
                                cell.Value = names.Value;
                                this.needReformat = false;
                            }
                            break;
                        case ColumnType.MinMaxCell:
                            if (cell.Value != names.MinMax)
                            {
                                cell.Value = names.MinMax;
                                this.needReformat = false;
                            }
                            break;
                        case ColumnType.UnitCell:
                            if (cell.Value != names.Unit)
                            {
                                cell.Value = names.Unit;
                                this.needReformat = false;
                            }
                            break;
                        case ColumnType.ShowCell:
                            if (cell.Value != names.Show)
                            {
                                cell.Value = names.Show;
                                this.needReformat = false;
                            }
                            break;
                        case ColumnType.ButtonCell:
                            if (cell.Value != names.Button)
                            {
                                cell.Value = names.Button;
                                this.needReformat = false;
                            }
                            break;
                    }
                }
            }
        }

        #region reading functions
        // Counts the amount of colums and rows needed and sets them global
        private void countColumns(XmlNode node, ref int colCount, ref int rCount)
        {
            if (node == null)
                return;

            // if the node is a group, count +2 rows (there are header and left/right corner more needed than values)
            // but only if there is no more group inside
            if (node.Name == "group")
            {
                bool end = true;
                foreach (XmlNode n in node.ChildNodes)
                {
                    if (n.Name == "group")
                    {
                        end = false;
                        break;
                    }
                }
                // Only the innermost group builds a frame, which takes three rows: the top margin
                // with the group cell, the header row, and the bottom margin. Example: such a
                // group with two parameters adds 3, plus 1 per parameter, making 5 rows. Outer
                // groups add nothing.
                if (end == true) rCount = rCount + 3;
            }

            // if the node is a parameter, count 1 up, and add additonal columnSpace if necessary
            if (node.Name == "parameter")
            {
                int size = nodeNames.Count;
                rCount++;
                // A parameter inside a group needs 8 columns: the group's left edge column, six
                // value columns, and the right corner column. Other parameters need 6. Once
                // colCount reaches 8 this test fails, so the width never shrinks back to 6.
                if (size + 2 > colCount)
                {
                    // if the node is a subparameter, you need 2 extra columns
                    if (node.ParentNode != null && node.ParentNode.Name == "group")
                        colCount = size + 2;
                    else
                        colCount = size;
                }
            }

            // if the node is the header, then save the texts of the header
            else if (node.Name == "header")
            {
                // The same six attributes are read in updateXML; this copy is what setValues
                // writes into the header cells.
                this.HeaderNames = new HeaderNames(node.Attributes["description-text"], node.Attributes["value-text"],
                                                   node.Attributes["min-max-text"], node.Attributes["unit-text"],
                                                   node.Attributes["show-text"], node.Attributes["button-text"]);
            }

            // call this function for each child node
            foreach (XmlNode child in node.ChildNodes)
            {
                this.countColumns(child, ref colCount, ref rCount);
            }
        }

        // Sets the values(named "rName") in the grid
        private bool setValues(XmlNode node, ref int col, ref int row, Control parent, SizeLimits sizeColl)
        {
            if ((node == null) || (row >= this.rowCount) || (col >= this.columnCount)) return false;

            // if the node is a group, add a group-Cell
            if (node.Name == "group")
            {
                this.cells[row, col] = new PropertyCell(row, col, this);
                PropertyCell groupCell = this.cells[row, col];

                // first check if the node contains another group
                bool nextGroup = false;
                foreach (XmlNode child in node.ChildNodes)
                {
                    if (child.Name == "group")
                    {
                        nextGroup = true;
                        break;
                    }
                }
                // if this is the last group
                if (nextGroup == false)
                {
                    // Set the description and Type of the groupCell
                    if (node.Attributes["description"] != null)
                    {
                        // A group with a description becomes a GroupCell, one without becomes a
                        // PanelCell. Either kind goes into groupCells in format and gets DrawGrid.
                        groupCell.Value = node.Attributes["description"].Value;
                        groupCell.Type = CellType.GroupCell;
                    }
                    else
                        groupCell.Type = CellType.PanelCell;

                    groupCell.parent = parent;
                    // The group cell spans 8 columns. After col++ the cursor sits on the first
                    // inner column, so the frame uses columns col-1 to col+6.
                    groupCell.ColumnSpan = 8;
                    col++;

                    // Sets the top margin
                    for (int c = col; c < (col + groupCell.ColumnSpan - 1); c++)
                    {
                        if (row >= this.rowCount || c >= this.columnCount) return false;
                        this.cells[row, c] = new PropertyCell(row, c, this);
                        this.cells[row, c].Type = CellType.MultiCell;
                        if (c == col + groupCell.ColumnSpan - 2)
                            this.cells[row, c].Type = CellType.GroupCornerCell;
                    }

                    row++; // Set to the next row for the header

                    // Sets the values of the Header 'MainHeadNames'
                    for (int c = col; c < col + groupCell.ColumnSpan - 2; c++)
                    {
                        if (row >= this.rowCount || c >= this.columnCount) return false;
                        this.cells[row, c] = new PropertyCell(row, c, this);

                        switch (c - col)
                        {
                            case 0:
                                this.cells[row, c].Value = this.HeaderNames.Description;
                                this.cells[row, c].Role = ColumnType.DescriptionCell;
                                break;
                            case 1:
                                this.cells[row, c].Value = this.HeaderNames.Value;
                                this.cells[row, c].Role = ColumnType.ValueCell;
                                break;
                            case 2:
                                this.cells[row, c].Value = this.HeaderNames.MinMax;
                                this.cells[row, c].Role = ColumnType.MinMaxCell;
                                break;
                            case 3:
                                this.cells[row, c].Value = this.HeaderNames.Unit;
                                this.cells[row, c].Role = ColumnType.UnitCell;
                                break;
                            case 4:
                                this.cells[row, c].Value = this.HeaderNames.Show;
                                this.cells[row, c].Role = ColumnType.ShowCell;
                                break;
                            case 5:
                                this.cells[row, c].Value = this.HeaderNames.Button;
                                this.cells[row, c].Role = ColumnType.ButtonCell;
                                break;
                        }

                        this.cells[row, c].Type = CellType.HeaderCell;
                        // Header and parameter cells are placed on the group's own control, not on
                        // parent.
                        this.cells[row, c].parent = groupCell.Control;
                    }

                    // Limits from this group's attributes apply to its children; when it declares
                    // none, the limits inherited from outer groups pass through.
                    SizeLimits sizeNew = new SizeLimits(node.Attributes);

                    // Calls recursively setValues to all child elements
                    foreach (XmlNode child in node.ChildNodes)
                        this.setValues(child, ref col, ref row, groupCell.Control, sizeNew.IsEmpty() ? sizeColl : sizeNew);

                    // Moves the cursor back to the group's left column and down to the bottom
                    // margin row. Example: with the group cell at row 0 and two parameters at rows
                    // 2 and 3, row becomes 4 and RowSpan is 4 - 0 + 1 = 5.
                    col--;  row++;
                    groupCell.RowSpan = (row - groupCell.RowIndex) + 1;

                    // Sets the bottom margin
                    for (int c = col; c < col + groupCell.ColumnSpan; c++)
                    {
                        if (row >= this.rowCount || c >= this.columnCount) return false;
                        this.cells[row, c] = new PropertyCell(row, c, this);
                        this.cells[row, c].Type = CellType.MultiCell;
                        if ((c == col + groupCell.ColumnSpan - 1) || (c == col))
                            this.cells[row, c].Type = CellType.GroupCornerCell;
                    }

                    // Leaves the cursor on the row below the frame, ready for the next sibling.
                    row++;
                }
                else
                {
                    foreach (XmlNode child in node.ChildNodes)
                        if (!this.setValues(child, ref col, ref row, parent, sizeColl)) return false;
                }

            }

            // if the node is a parameter, set the parameter values
            else if (node.Name == "parameter")
            {
                // First create a new row
                row++;

                // then set the 6 labels for each node if the are not null

                // lets start only if the ident exist
                if (node.Attributes["ident"] == null)
                    return false;
                string ident = node.Attributes["ident"].Value;

                // check for each node-name
                for (int i = 0; i < nodeNames.Count; i++)
                {
                    // The row check is repeated on each of the six columns. A parameter that does
                    // not fit aborts the whole read.
                    if (row >= this.rowCount || col + i >= this.columnCount) return false;
                    this.cells[row, col + i] = new PropertyCell(row, col + i, this);
                    PropertyCell curCell = this.cells[row, col + i];

                    // if the right node exist, add/edit it with given values
                    switch (i)
                    {
                        case 0: // description
                            if (node.Attributes["description"] != null)
                            {
                                curCell.Value = node.Attributes["description"].Value;
                                curCell.Visible = true;
                                // check if there is a header in the Column and if it is invisible, maybe because no parent have call the count function before => set it visible
                                for (int find = row; find >= 0; find--)
                                    if (this.cells[find, curCell.ColumnIndex].Type == CellType.HeaderCell)
                                    {
                                        this.cells[find, curCell.ColumnIndex].Visible = true;
                                        break;
                                    }
                                // if there is a widthCollector, save the node-size of this collector
                                if (sizeColl != null)
                                {
                                    curCell.MinHeight = sizeColl.HeightMin;
                                    curCell.MaxHeight = sizeColl.HeightMax;
                                    curCell.MaxWidth = sizeColl.DescriptionMax;
                                    curCell.MinWidth = sizeColl.DescriptionMin;
                                }
                                curCell.Type = CellType.LabelCell;
                                curCell.Role = ColumnType.DescriptionCell;
                            }
                            break;
                        case 1: // value
                            if (node.Attributes["value"] != null)
                            {
                                curCell.Value = node.Attributes["value"].Value;
                                curCell.Visible = true;
                                // check if there is a header in the Column and if it is invisible, maybe because no parent have call the count function before => set it visible
                                for (int find = row; find >= 0; find--)
                                    if (this.cells[find, curCell.ColumnIndex].Type == CellType.HeaderCell)
                                    {
                                        this.cells[find, curCell.ColumnIndex].Visible = true;
                                        break;
                                    }
                                // if there is a value-style node, add it to the list of posibilities
                                if (node.Attributes["layout-style"] != null)
                                {
                                    if (node.Attributes["value-range"] != null)
                                        curCell.Values.AddRange(node.Attributes["value-range"].Value.Split(','));
                                    if (node.Attributes["value-names"] != null)
                                        curCell.ValueNames.AddRange(node.Attributes["value-names"].Value.Split(','));

                                    // Any layout-style other than RadioButton or ComboBox gives a
                                    // check box.
                                    if (node.Attributes["layout-style"].Value == "RadioButton")
                                        curCell.Type = CellType.RadioButtonCell;
                                    else if (node.Attributes["layout-style"].Value == "ComboBox")
                                        curCell.Type = CellType.ComboBoxCell;
                                    else // CheckBox
                                        curCell.Type = CellType.CheckBoxCell;
                                }
                                // if there is no value-style, create an editable textbox
                                else
                                {
                                    curCell.Type = CellType.TextBoxCell;
                                    if (node.Attributes["value-button"] != null)
                                    {
                                        bool valuebutton;
                                        // Only a parsable value-button attribute sets
                                        // valueButtonShown; otherwise the cell keeps its default.
                                        if (bool.TryParse(node.Attributes["value-button"].Value, out valuebutton))
                                            curCell.valueButtonShown = valuebutton;
                                    }
                                }
                                // if there is a widthCollector, save the node-size of this collector
                                if (sizeColl != null)
                                {
                                    curCell.MinHeight = sizeColl.HeightMin;
                                    curCell.MaxHeight = sizeColl.HeightMax;
                                    curCell.MaxWidth = sizeColl.ValueMax;
                                    curCell.MinWidth = sizeColl.ValueMin;
                                }
                                curCell.Role = ColumnType.ValueCell;
                                // now for the visible state of the value, check if there is an "enabled"-note
                                if (node.Attributes["enabled"] != null)
                                {
                                    bool en;
                                    if (bool.TryParse(node.Attributes["enabled"].Value, out en))
                                        curCell.SetEnabled(en);
                                }
                            }
                            break;
                        case 2: // minMax
                            if (node.Attributes["min-max"] != null)
                            {
                                curCell.Value = node.Attributes["min-max"].Value;
                                curCell.Visible = true;
                                // check if there is a header in the Column and if it is invisible, maybe because no parent have call the count function before => set it visible
                                for (int find = row; find >= 0; find--)
                                    if (this.cells[find, curCell.ColumnIndex].Type == CellType.HeaderCell)
                                    {
                                        this.cells[find, curCell.ColumnIndex].Visible = true;
                                        break;
                                    }
                                // if there is a widthCollector, save the node-size of this collector
                                if (sizeColl != null)
                                {
                                    curCell.MinHeight = sizeColl.HeightMin;
                                    curCell.MaxHeight = sizeColl.HeightMax;
                                    curCell.MaxWidth = sizeColl.MinMaxMax;
                                    curCell.MinWidth = sizeColl.MinMaxMin;
                                }
                                curCell.Type = CellType.LabelCell;
                                curCell.Role = ColumnType.MinMaxCell;
                            }
                            break;
                        case 3: // unit
                            if (node.Attributes["unit"] != null)
                            {
                                curCell.Value = node.Attributes["unit"].Value;
                                curCell.Visible = true;
                                // check if there is a header in the Column and if it is invisible, maybe because no parent have call the count function before => set it visible
                                for (int find = row; find >= 0; find--)
                                    if (this.cells[find, curCell.ColumnIndex].Type == CellType.HeaderCell)
                                    {
                                        this.cells[find, curCell.ColumnIndex].Visible = true;
                                        break;
                                    }
                                // if there is a unitRange attribute, create a combo-box
                                if (node.Attributes["unit-range"] != null)
                                {
                                    // if there are more then one unit avalilable, create a combobox
                                    if (node.Attributes["unit-range"].Value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Length > 1)
                                    {
                                        curCell.Values.AddRange(node.Attributes["unit-range"].Value.Split(','));
                                        curCell.Type = CellType.ComboBoxCell;
                                    }
                                    else
                                        curCell.Type = CellType.LabelCell;
                                }
                                // if there is a widthCollector, save the node-size of this collector
                                if (sizeColl != null)
                                {
                                    curCell.MinHeight = sizeColl.HeightMin;
                                    curCell.MaxHeight = sizeColl.HeightMax;
                                    curCell.MaxWidth = sizeColl.UnitMax;
                                    curCell.MinWidth = sizeColl.UnitMin;
                                }
                                curCell.Role = ColumnType.UnitCell;
                            }
                            break;
                        case 4: // show
                            if (node.Attributes["show"] != null)
                            {
                                curCell.Value = node.Attributes["show"].Value;
                                curCell.Visible = true;
                                // check if there is a header in the Column and if it is invisible, maybe because no parent have call the count function before => set it visible
                                for (int find = row; find >= 0; find--)
                                    if (this.cells[find, curCell.ColumnIndex].Type == CellType.HeaderCell)
                                    {
                                        this.cells[find, curCell.ColumnIndex].Visible = true;
                                        break;
                                    }
                                // if there is a widthCollector, save the node-size of this collector
                                if (sizeColl != null)
                                {
                                    curCell.MinHeight = sizeColl.HeightMin;
                                    curCell.MaxHeight = sizeColl.HeightMax;
                                    curCell.MaxWidth = sizeColl.ShowMax;
                                    curCell.MinWidth = sizeColl.ShowMin;
                                }
                                curCell.Type = CellType.CheckBoxCell;
                                curCell.Role = ColumnType.ShowCell;
                            }
                            break;
                        case 5: // button
                            if (node.Attributes["button"] != null)
                            {
                                curCell.Value = node.Attributes["button"].Value;
                                curCell.Visible = true;
                                // check if there is a header in the Column and if it is invisible, maybe because no parent have call the count function before => set it visible
                                for (int find = row; find >= 0; find--)
                                    if (this.cells[find, curCell.ColumnIndex].Type == CellType.HeaderCell)
                                    {
                                        this.cells[find, curCell.ColumnIndex].Visible = true;
                                        break;
                                    }
                                // if there is a widthCollector, save the node-size of this collector
                                if (sizeColl != null)
                                {
                                    curCell.MinHeight = sizeColl.HeightMin;
                                    curCell.MaxHeight = sizeColl.HeightMax;
                                    curCell.MaxWidth = sizeColl.ButtonMax;
                                    curCell.MinWidth = sizeColl.ButtonMin;
                                }
                                curCell.Type = CellType.ButtonCell;
                                curCell.Role = ColumnType.ButtonCell;
                            }
                            break;
                    }
                    // for all Cells: set the parent and the ident
                    curCell.parent = parent;
                    curCell.Ident = ident;
                }
                // create a PropertyParameter class to edit this parameters further more (or let the user)
                PropertyParameter paramProp = new PropertyParameter(ident, this.cells[row, col], this.cells[row, col + 1], this.cells[row, col + 2],
                                            this.cells[row, col + 3], this.cells[row, col + 4], this.cells[row, col + 5]);

                if (OwnerControl == null || paramProp == null)
                    return false;

                // If Enabled/Visible is presented, then set it in the paramProp
                if (node.Attributes["enabled"] != null)
                {
                    bool enabled;
                    if (bool.TryParse(node.Attributes["enabled"].Value, out enabled))
                        paramProp.Enabled = enabled;
                }
                if (node.Attributes["visible"] != null)
                {
                    bool visible;
                    if (bool.TryParse(node.Attributes["visible"].Value, out visible))
                        paramProp.Visible = visible;
                }
                // set the value span if it is inside the node
                if (node.Attributes["value-span"] != null)
                {
                    int span;
                    if (int.TryParse(node.Attributes["value-span"].Value, out span))
                        paramProp.setSpan(ColumnType.ValueCell, span);
                }

                // set the value button function, unit changed function and value changed function
                paramProp.ButtonClicked += new EventHandler<ButtonClickedEventArgs>(this.OwnerControl.RelayButtonClicked);
                paramProp.ShowChecked += new EventHandler<ShowCheckedEventArgs>(OwnerControl.RelayShowChanged);
                paramProp.UnitChanged += new EventHandler<UnitChangedEventArgs>(this.OwnerControl.RelayUnitChanged);
                paramProp.ValueChanged += new EventHandler<ValueChangedEventArgs>(this.OwnerControl.RelayValueChanged);

                // and add the newly created paramProp manual to the list
                try
                {
                    // Dictionary.Add throws on a repeated ident. That exception is turned into
                    // false, which stops the read.
                    this.ParameterProperties.Add(ident, paramProp);
                }
                catch
                {
                    return false;
                }
            }

            // if the node is none of the above: it should be a property collector => call me for each sub-node
            else
            {
                foreach (XmlNode child in node.ChildNodes)
                    if (!this.setValues(child, ref col, ref row, parent, sizeColl)) return false;
            }

            return true;
        }
        #endregion

        #region formating functions
        /// <summary>
        /// Lays out on OwnerControl only when needReformat is false or force is set.
        /// format(Control) sets needReformat to true, so a second unforced call does nothing until
        /// a change clears the flag again.
        /// </summary>
        internal void format(bool force)
        {
            if (!needReformat || force)
                format(OwnerControl);
        }

        //sets the right colum- and rowspan
        internal bool format(Control parent)
        {
            if (parent == null)
                return false;

            // Init graphics
            using (Graphics graphics = parent.CreateGraphics())
            {
                if (graphics == null)
                    return false;

                // Set the height and width of the cells back to zero
                foreach (PropertyColumn column in this.Columns)
                {
                    column.ColumnWidth = 0;
                }
                foreach (PropertyRow row in this.Rows)
                {
                    row.RowHeight = 0;
                }

                // Get the minimal width/height of each cell
                PropertyCell[,] cellsTmp = this.cells;
                int upperBound1 = cellsTmp.GetUpperBound(0);
                int upperBound2 = cellsTmp.GetUpperBound(1);
                for (int row = cellsTmp.GetLowerBound(0); row <= upperBound1; row++)
                {
                    for (int col = cellsTmp.GetLowerBound(1); col <= upperBound2; col++)
                    {
                        PropertyCell groupCell = cellsTmp[row, col];
                        if (groupCell != null)
                        {
                            Size cellSize = groupCell.GetNeededSize(graphics);
                            if ((groupCell.RowIndex >= this.rowCount) || (groupCell.ColumnIndex >= this.columnCount))
                                return false;

                            if (this.Rows[groupCell.RowIndex].RowHeight < cellSize.Height)
                                this.Rows[groupCell.RowIndex].RowHeight = cellSize.Height;
                            if (this.Columns[groupCell.ColumnIndex].ColumnWidth < cellSize.Width)
                                this.Columns[groupCell.ColumnIndex].ColumnWidth = cellSize.Width;
                        }
                    }
                }

                // Create a list with groupCells and count the pixels of the rows/columns
                List<PropertyCell> groupCells = new List<PropertyCell>();
                int totalColWidth = 0;
                int collumWidthMod = 0;
                int diffToFit = 0;

                // Only non-empty columns other than the first and last take spare width, so the
                // frame edge columns keep their natural size.
                foreach (PropertyColumn col in this.Columns)
                {
                    totalColWidth += col.ColumnWidth;
                    if ((col.ColumnWidth != 0)
                        && (col.ColumnIndex != 0)
                        && (col.ColumnIndex != this.columns.Count - 1))
                        collumWidthMod++;
                }

                int totalRowHeigth = 0;
                foreach (PropertyRow row in this.rows)
                    totalRowHeigth += row.RowHeight;
                // When a vertical scroll bar is showing or will be needed, its width plus 3 pixels
                // is reserved.
                if (this.OwnerControl.VerticalScroll.Visible || (this.OwnerControl.Size.Height <= totalRowHeigth))
                    totalColWidth += (SystemInformation.VerticalScrollBarWidth + 3);
                // Example: parent 600 px wide, columns totalling 450 px, five stretchable columns
                // and no scroll bar give (600 - 450 - 3) / 5 = 29.4, cut to 29 px each. A negative
                // result becomes 0, so columns are never narrowed to fit.
                diffToFit = (int)((double)(parent.Size.Width - totalColWidth - 3) / (double)collumWidthMod);
                if (diffToFit < 0)
                    diffToFit = 0;

                foreach (PropertyColumn col in this.Columns)
                    if ((col.ColumnWidth > 0)
                        && (col.ColumnIndex != 0)
                        && (col.ColumnIndex != this.columns.Count - 1))
                        col.ColumnWidth += diffToFit;

                // Calculate the margin for each cell
                cellsTmp = this.cells;
                upperBound1 = cellsTmp.GetUpperBound(0);
                upperBound2 = cellsTmp.GetUpperBound(1);
                for (int row = cellsTmp.GetLowerBound(0); row <= upperBound1; row++)
                {
                    for (int col = cellsTmp.GetLowerBound(1); col <= upperBound2; col++)
                    {
                        PropertyCell curCell = cellsTmp[row, col];
                        if (curCell != null)
                        {
                            int cellWidth = 0;
                            int cellHeigth = 0;
                            int leftMargin = 0;
                            int topMargin = 0;
                            // A span reaching past the array aborts the layout before any control
                            // is moved.
                            if ((curCell.RowIndex + curCell.RowSpan - 1 >= this.rowCount) || (curCell.ColumnIndex + curCell.ColumnSpan - 1 >= this.columnCount))
                                return false;
                            // A cell's position is the sum of the heights of the rows above it and
                            // the widths of the columns to its left; its size is the sum over the
                            // rows and columns it spans.
                            for (int c = 0; c < curCell.RowIndex; c++)
                                topMargin += this.Rows[c].RowHeight;
                            for (int c = 0; c < curCell.ColumnIndex; c++)
                                leftMargin += this.Columns[c].ColumnWidth;
                            for (int c = 0; c < curCell.RowSpan; c++)
                                cellHeigth += this.Rows[curCell.RowIndex + c].RowHeight;
                            for (int c = 0; c < curCell.ColumnSpan; c++)
                                cellWidth += this.Columns[curCell.ColumnIndex + c].ColumnWidth;

                            // The scroll offsets are passed on so PlaceControl can position
                            // relative to the owner's current scroll position.
                            curCell.PlaceControl(new Rectangle(leftMargin, topMargin, cellWidth, cellHeigth), this.OwnerControl.HorizontalScroll.Value, this.OwnerControl.VerticalScroll.Value);
                            if ((curCell.Type == CellType.GroupCell)
                                || (curCell.Type == CellType.PanelCell))
                                groupCells.Add(curCell);
                        }
                    }
                }

                // Calculate the margin for the cells left and right of and left or rigth top and bottom corners to the group
                cellsTmp = this.cells;
                upperBound1 = cellsTmp.GetUpperBound(0);
                upperBound2 = cellsTmp.GetUpperBound(1);
                for (int row = cellsTmp.GetLowerBound(0); row <= upperBound1; row++)
                {
                    for (int col = cellsTmp.GetLowerBound(1); col <= upperBound2; col++)
                    {
                        PropertyCell curCell = cellsTmp[row, col];
                        // Every slot is read without a null check; this relies on readXML having
                        // filled the whole array.
                        curCell.AttachControl();
                    }
                }

                // Draw the grid
                foreach (PropertyCell groupCell in groupCells)
                {
                    if (groupCell.Control is CellGroupBox)
                        (groupCell.Control as CellGroupBox).DrawGrid = true;
                    else if (groupCell.Control is CellPanel)
                        (groupCell.Control as CellPanel).DrawGrid = true;
                }
            }

            // Marks the layout as current, so format(false) will not run again until a change sets
            // the flag back to false.
            this.needReformat = true;

            return true;
        }

        // draw the grid around the groupcell
        internal bool drawGroupGrid(PropertyCell groupCell, PaintEventArgs e)
        {
            // Draws the inner lines of a group twice: first with the light pen, then with the dark
            // pen, each time with drawVert for horizontal lines and then drawHori for vertical
            // lines. It returns false if the group's span reaches past the array.
            Graphics graphics = e.Graphics;
            using (Pen pen = new Pen(SystemBrushes.ControlDark, 1))
            using (Pen lightPen = new Pen(SystemBrushes.ControlLightLight))
            {
                if ((groupCell.RowIndex + groupCell.RowSpan - 1 >= this.rowCount) || (groupCell.ColumnIndex + groupCell.ColumnSpan - 1 >= this.columnCount))
                    return false;
                // The drawing origin is the group's first column width and first row height minus
                // the group cell's own CellWidth and CellHeight. The same values are recomputed
                // before the dark pass.
                int width = this.Columns[groupCell.ColumnIndex].ColumnWidth - groupCell.CellWidth;
                int heigth = this.Rows[groupCell.RowIndex].RowHeight - groupCell.CellHeight;
                int swidth = 0;
                int sheight = 0;
                bool once = true;

                drawVert(groupCell, graphics, lightPen, width, heigth, sheight, once);

                heigth = this.Rows[groupCell.RowIndex].RowHeight - groupCell.CellHeight;
                drawHori(groupCell, graphics, lightPen, width, heigth, swidth, once);
                once = true;

                width = this.Columns[groupCell.ColumnIndex].ColumnWidth - groupCell.CellWidth;
                heigth = this.Rows[groupCell.RowIndex].RowHeight - groupCell.CellHeight;
                swidth = 0;
                sheight = 0;
                drawVert(groupCell, graphics, pen, width, heigth, sheight, once);

                heigth = this.Rows[groupCell.RowIndex].RowHeight - groupCell.CellHeight;
                drawHori(groupCell, graphics, pen, width, heigth, swidth, once);
            }
            return true;
        }
        // draw a vertical Line for sub and mult-cells
        private void drawHori(PropertyCell groupCell, Graphics graphics, Pen pen, int width, int sheight, int height, bool once)
        {
            int tmpsheigth = sheight;
            int onceline = 0;
            // Lines drawn with the ControlLightLight pen are moved one pixel right and down, so
            // they sit beside the dark lines instead of under them.
            if((pen.Brush as SolidBrush).Color.ToArgb() == SystemColors.ControlLightLight.ToArgb())
                onceline = 1;
            for (int newcol = groupCell.ColumnIndex + 1; newcol < groupCell.ColumnIndex + groupCell.ColumnSpan - 1; newcol++)
            {
                height = 0;
                for (int newrow = groupCell.RowIndex + 1; newrow < groupCell.RowIndex + groupCell.RowSpan - 1; newrow++)
                {
                    PropertyCell thisCell = groupCell.OwnerTable[newrow, newcol];
                    if ((thisCell.ColumnSpan != 1) || (thisCell.Type == CellType.MultiCell))
                    {
                        graphics.DrawLine(pen, width + this.Columns[newcol].ColumnWidth + onceline, sheight + onceline, width + this.Columns[newcol].ColumnWidth + onceline, sheight + height + onceline);
                        sheight = sheight + height + this.Rows[newrow].RowHeight;
                        height = 0;
                    }
                    else
                        height = height + this.Rows[newrow].RowHeight;
                }
                // Only for the first inner column, draws the group's left inner edge down to the
                // bottom of the inner rows; multi is the sum of their heights.
                if (once) // bottom one
                {
                    int multi = 0;
                    for (int cols = groupCell.RowIndex + 1; cols < groupCell.RowIndex + groupCell.RowSpan - 1; cols++)
                        multi = multi + this.Rows[cols].RowHeight;
                    graphics.DrawLine(pen, width + onceline,
                                           sheight + onceline,
                                           width + onceline,
                                           tmpsheigth + multi + onceline);
                    once = false;
                }
                width = width + this.Columns[newcol].ColumnWidth;
                // Closes the run still open at the bottom of the column, then resets the start
                // height for the next column.
                if (height != 0)
                    graphics.DrawLine(pen, width + onceline, sheight + onceline, width + onceline, sheight + height + onceline);
                sheight = tmpsheigth;
            }
        }
        // draw a horizontal Line for sub and mult-cells
        private void drawVert(PropertyCell groupCell, Graphics graphics, Pen pen, int width, int sheight, int theight, bool once)
        {
            // same function as drawHori, look there
            int onceline = 0;
            if ((pen.Brush as SolidBrush).Color.ToArgb() == SystemColors.ControlLightLight.ToArgb())
                onceline = 1;
            for (int newrow = groupCell.RowIndex + 1; newrow < groupCell.RowIndex + groupCell.RowSpan - 1; newrow++)
            {
                theight = 0;
                // theight is the sum of the inner column widths, the same for every row, so each
                // line spans the whole group interior.
                for (int newcol = groupCell.ColumnIndex + 1; newcol < groupCell.ColumnIndex + groupCell.ColumnSpan - 1; newcol++)
                    theight = theight + this.Columns[newcol].ColumnWidth;
                if (once) // right outer one
                {
                    graphics.DrawLine(pen, width + onceline,
                                           sheight + onceline,
                                           width + theight + onceline,
                                           sheight + onceline);
                    once = false;
                }
                // The start moves down by the row's height before drawing, so each line marks the
                // lower edge of that row.
                sheight = sheight + this.Rows[newrow].RowHeight;
                graphics.DrawLine(pen, width + onceline,
                                       sheight + onceline,
                                       width + theight,
                                       sheight + onceline);
            }
        }
        #endregion
    }
}
