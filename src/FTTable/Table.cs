/*
 * Holds a grid of cells (text cells, contact cells, link cells or nested tables) and is itself a
 * cell, so tables can nest; it handles layout, editing, drawing and XML reading and writing. Cells
 * sit in the inherited successor list in row-major order, so cell (r, c) is at index r * Columns +
 * c. Column widths are read from row 0, row heights and per-row settings from column 0, and every
 * grid edit ends in fixTable, which renumbers and repositions cells, re-applies spans, refits
 * nested tables and places text boxes. Loading builds this structure from XML, with styles and
 * links kept on the outermost table; toWriter writes the same format back, and Save exports the
 * built shapes and text boxes as a layered symbol description.
 */
namespace FTTable {
    using System;
    using System.IO;
    using System.Xml;
    using System.Drawing.Drawing2D;
    using System.Collections;
    using System.Collections.Generic;
    using System.Reflection;
    using WellaZa;
    using Drawing = System.Drawing;
    using TextBox = WellaZa.GraphicObject.TextShape;

    /// <summary>
    /// Derives from TableCell so a table can fill a cell of another table; the inherited
    /// parentTable links a nested table to the table holding it and is null for the outermost one,
    /// which is where TopMost stops.
    /// </summary>
    public class Table : TableCell {

        /// <summary>
        /// FullContactImage is set only from a table element whose type attribute is
        /// full-contact-image; with three columns, moveLinks then builds one row per contact from
        /// the single template row.
        /// </summary>
        public enum TableType {
            Default,
            FullContactImage
        }

        /// <summary>
        /// Set from the exp-scale-x and exp-scale-y table attributes when they parse to a number
        /// (NaN leaves the default of 1.0).
        /// </summary>
        public double      ExpandScaleWidth       = 1.0;
        public double      ExpandScaleHeight      = 1.0;

        /// <summary>
        /// Only fromReaderSubTable changes this; toWriter writes it back as
        /// type="full-contact-image".
        /// </summary>
        private TableType  m_type                 = TableType.Default;

        /// <summary>
        /// Filled only from the id attribute while loading; toWriter takes the id to write as a
        /// parameter instead of reading this field.
        /// </summary>
        private string     m_id                   = "";  // stable id of the table

        /// <summary>
        /// Grid size. While loading, both start at zero and grow by one per column and row element,
        /// so setSizes and the index formula r * m_columns + c rely on the XML holding a cell
        /// element for every slot.
        /// </summary>
        private int        m_columns;
        private int        m_rows;

        /// <summary>
        /// Inside grid lines between columns (V) and rows (H). Null draws no inside lines; a draw
        /// colour of Black means "use the style's grid colour" in BuildShapes, and Transparent
        /// suppresses the line.
        /// </summary>
        private Border     m_borderV = null;
        private Border     m_borderH = null;

        /// <summary>
        /// Named styles. GetStyle and PutStyle always go to the outermost table's map; the Styles
        /// property reads and replaces this instance's own map.
        /// </summary>
        private Hashtable  m_styles = null;

        /// <summary>
        /// Raw width strings from the column elements, in document order; setSizes turns them into
        /// real column widths once the rows exist. A column without a width attribute is queued as
        /// r1, a relative weight of 1.
        /// </summary>
        private List<string> m_colWidthList = new List<string>();

        /// <summary>
        /// Row height used when a row element has no height attribute or one of 0.001 or less.
        /// </summary>
        private double       m_defaultHeight   = 20.0;

        /// <summary>
        /// Links end up on the outermost table because getLink adds them through TopMost.
        /// m_maxLinkLevel starts at 4 and is only ever raised, so MaxLinkLevel is never below 4;
        /// m_numCables counts every link that is not a plug.
        /// </summary>
        private List<Link>                 m_links       = null;
        private int                        m_maxLinkLevel = 4;
        private int                        m_numCables    = 0;

        /// <summary>
        /// Contacts from this table's contacts element, in document order; moveLinks turns each
        /// into its own row after loading.
        /// </summary>
        private List<Contact>              m_contacts    = null;
        private int                        m_numContacts = 0;


        /// <summary>
        /// Set from the line-space and cell-space table attributes with whatever
        /// Tools.StringToDouble returns; nothing here clamps them.
        /// </summary>
        public double      LineSpace              = 0.0;
        public double      CellSpace              = 0.0;

        /// <summary>
        /// Used only by Load(Stream): rows and columns stay zero until the XML supplies them, and
        /// 200 is the width that setSizes shares among relative columns when the table element has
        /// no width attribute.
        /// </summary>
        private Table()
            : base()
        {
            m_width = 200.0;
        }

        /// <summary>
        /// Builds a rows x columns grid of equal text cells filling width x height. Example: 2 x 3
        /// over 300 x 100 gives cells 100 wide and 50 high at x 0, 100, 200 and y 0, 50. rows and
        /// columns must be above zero because InitCells divides by them.
        /// </summary>
        public Table(int rows, int columns, double width, double height)
        {
            m_rows = rows;
            m_columns = columns;
            m_width = width;
            m_height = height;
            InitCells();
        }

        /// <summary>
        /// Shell for a nested table found while loading: only its position in the parent and its
        /// height are known; m_rows and m_columns stay zero until fromReaderSubTable counts them,
        /// and setSizes then gives the columns their widths.
        /// </summary>
        public Table(int row, int column, double height)
        {
            Row = row;
            Column = column;
            m_height = height;
        }

        /// <summary>
        /// Convenience form with a 250 x 250 default size.
        /// </summary>
        public Table(int rows, int columns)
            : this(rows, columns, 250.0, 250.0)
        {
        }

        /// <summary>
        /// Turns cell (row, column) of parentTable into a nested rows x columns table. It takes the
        /// old cell's properties and position, and its size from the parent's column width and row
        /// height, which for a spanned cell covers only the anchor's own column and row. The old
        /// cell is removed and this table inserted at the same row-major index before InitCells
        /// fills it.
        /// </summary>
        public Table(int rows, int columns, Table parentTable, int row, int column)
        {
            m_rows = rows;
            m_columns = columns;
            m_width = parentTable.getColumnWidth(column);
            m_height = parentTable.getRowHeight(row);

            TableCell cell1st = parentTable.getCell(row, column);
            Properties = cell1st.Properties;
            X = cell1st.X;
            Y = cell1st.Y;
            Row = row;
            Column = column;

            // Uses the parent's column count, since the index is into the parent's cell list.
            int index = row * parentTable.Columns + column;
            parentTable.removeAt(index);  // child cell will delete this cell
            parentTable.insert(index, this);

            InitCells();
        }
              
        /// <summary>
        /// Opens the file read-only and hands the stream to Load(Stream). Any exception, a missing
        /// file included, gives null. The stream is closed on the success path and set to null
        /// there, so the finally block closes it only when an exception skipped that.
        /// </summary>
        public static Table Load(String filename)
        {
            Table ret = null;
            FileStream fist = null;
            try {
                fist = new FileStream(filename, FileMode.Open, FileAccess.Read);
                ret = Load(fist);
                fist.Close();
                fist = null;
                if (ret == null) {
                    return null;
                }
            }
            catch {
            }
            finally {
                if (fist != null) {
                    fist.Close();
                }
            }

            return ret;
        }

        /// <summary>
        /// Follows parentTable upward until a table with no parent is reached. Styles and links
        /// live on that table, so nested tables reach them through this walk; for the outermost
        /// table it returns the table itself.
        /// </summary>
        public Table TopMost() {
            Table cur = this;

            for (; ; ) {
                Table parent = cur.parentTable;

                if (parent == null) break;

                cur = parent;
            }

            return cur;
        }

        /// <summary>
        /// Read-only here; only loading sets the type.
        /// </summary>
        public TableType Type {
            get { return m_type; }
        }

        /// <summary>
        /// Unlike GetStyle and PutStyle this reads and replaces the map of this very instance, not
        /// of the outermost table.
        /// </summary>
        public Hashtable    Styles {
            get {
                return m_styles;
            }

            set {
                m_styles = value;
            }
        }

        /// <summary>
        /// Looks the name up in the outermost table's map. Returns null when there is no map yet,
        /// the name is null or the name is not registered; the cast assumes every stored value is a
        /// Style.
        /// </summary>
        public Style GetStyle(string name) {
            Table top = TopMost();

            if (top.m_styles != null && name != null) {
                return (Style)top.m_styles[name];
            }

            return null;
        }

        /// <summary>
        /// Registers the style on the outermost table and creates the map on first use. Remove
        /// before Add makes a repeated name replace the earlier style, because Hashtable.Add throws
        /// on a duplicate key.
        /// </summary>
        public void PutStyle(string name, Style style) {
            Table top = TopMost();

            if (top.m_styles == null) {
                top.m_styles = new Hashtable();
            }

            top.m_styles.Remove(name);
            top.m_styles.Add(name, style);
        }

        /// <summary>
        /// Returns a new empty list when no link exists yet, so callers can iterate without a null
        /// check; anything added to that empty list is not kept by the table.
        /// </summary>
        public List<Link> Links {
            get {
                if (m_links != null) {
                    return m_links;
                }
                else {
                    return new List<Link>(0);
                }
            }
        }

        /// <summary>
        /// Creates the list on first use. Plugs raise MaxLinkLevel when their level is higher;
        /// every other link type is counted as a cable. Example: plugs of level 2 and 6 leave
        /// MaxLinkLevel at 6, since it starts at 4 and 2 is lower.
        /// </summary>
        public void AddLink(Link link)
        {
            if (m_links == null) {
                m_links = new List<Link>();
            }

            m_links.Add(link);

            if (link.m_type == Link.Type.Plug) {
                if (link.Level > m_maxLinkLevel) {
                    m_maxLinkLevel = link.Level;
                }
            }
            else {
                m_numCables++;
            }
        }

        public int MaxLinkLevel {
            get {
                return m_maxLinkLevel;
            }
        }

        public int NumCables {
            get {
                return m_numCables;
            }
        }


        /// <summary>
        /// Null until the first AddContact; moveLinks and toWriter check for null before using it.
        /// </summary>
        public List<Contact> Contacts {
            get {
                return m_contacts;
            }
        }

        /// <summary>
        /// Creates the list on first use and appends; the same contact added twice is kept twice.
        /// </summary>
        public void AddContact(Contact contact)
        {
            if (m_contacts == null) {
                m_contacts = new List<Contact>();
            }

            m_contacts.Add(contact);
            m_numContacts++;
        }

        /// <summary>
        /// Lays out an equal grid: each cell is Height / m_rows high and Width / m_columns wide,
        /// placed by running x and y sums, and appended in row-major order, which is the order
        /// getCell's index formula expects.
        /// </summary>
        private void InitCells()
        {
            double cellHeight = Height / m_rows;
            double cellWidth = Width / m_columns;
            double ypos = 0.0;
            double xpos;
            
            for (int row = 0; row < m_rows; row++) {
                xpos = 0.0;
                
                for (int column = 0; column < m_columns; column++) {
                    TableCell cell = new CellText(row, column);
                    add(cell);

                    cell.X = xpos;
                    cell.Y = ypos;
                    cell.Height = cellHeight;    
                    cell.Width = cellWidth;

                    xpos += cellWidth;
                }

                ypos += cellHeight;
            }
            
            // Calls the base implementation, not this class's override, so only the base shapes
            // are built here and no inside grid lines yet.
            base.BuildShapes();
        }

        public int Columns {
            get {
                return m_columns;
            }
        }

        public int Rows {
            get {
                return m_rows;
            }
        }

        public string Id {
            get {
                return m_id;
            }
        }

        /// <summary>
        /// Row-level data (template name, style, visibility) is stored on the column-0 cell of the
        /// row. Returns null when that cell has no RowProperties.
        /// </summary>
        public string getRowTemplateName(int row) {
            TableCell cell = getCell(row, 0);
            RowProperties rowProps = cell.m_rowProperties;

            if (rowProps != null) {
                return rowProps.Name;
            }

            return null;
        }

        /// <summary>
        /// Creates RowProperties on the column-0 cell when it has none, so after this call
        /// getRowProperties(row) is no longer null.
        /// </summary>
        public void setRowTemplateName(int row, string value) {
            TableCell cell = getCell(row, 0);
            RowProperties rowProps = cell.m_rowProperties;
            if (rowProps == null) {
                rowProps = new RowProperties();
                getCell(row, 0).m_rowProperties = rowProps;
            }

            rowProps.Name = value;
        }

        /// <summary>
        /// Same storage as the template name; null when the row has no RowProperties or no style
        /// set.
        /// </summary>
        public Style getRowStyle(int row) {
            TableCell cell = getCell(row, 0);
            RowProperties rowProps = cell.m_rowProperties;

            if (rowProps != null) {
                return rowProps.m_style;
            }

            return null;
        }

        public void setRowStyle(int row, Style style) {
            TableCell cell = getCell(row, 0);
            RowProperties rowProps = cell.m_rowProperties;
            if (rowProps == null) {
                rowProps = new RowProperties();
                getCell(row, 0).m_rowProperties = rowProps;
            }

            rowProps.m_style = style;
        }

        /// <summary>
        /// May be null; column operations detach and reattach these so they stay with column 0.
        /// </summary>
        public RowProperties getRowProperties(int row)
        {
            return getCell(row, 0).m_rowProperties;
        }

        public Border BorderV {
            get {
                return m_borderV;
            }
            set {
                m_borderV = value;
            }
        }

        public Border BorderH {
            get {
                return m_borderH;
            }
            set {
                m_borderH = value;
            }
        }

        /// <summary>
        /// Cells are stored row-major in the inherited successor list. Example: in a 3-column
        /// table, cell (2, 1) is at index 2 * 3 + 1 = 7. No range check is done here; callers pass
        /// indices inside the grid.
        /// </summary>
        public TableCell getCell(int row, int column)
        {
            return (TableCell)m_succs[row * m_columns + column];
        }

        /// <summary>
        /// Height comes from the column-0 cell of the row. A row marked invisible reports 0, so
        /// fixTable stacks the next row directly on top of it and size totals leave it out.
        /// </summary>
        public double getRowHeight(int row)
        {
            RowProperties rowProps = getRowProperties(row);

            if (rowProps != null && rowProps.m_visible == false) return 0.0;

            return ((TableCell)m_succs[row * m_columns]).m_height;
        }

        /// <summary>
        /// Width comes from the row-0 cell of the column, which sits at index column.
        /// setColumnWidth keeps every cell of a column equal, which is what lets row 0 stand for
        /// the whole column.
        /// </summary>
        public double getColumnWidth(int column)
        {            
            return ((TableCell)m_succs[column]).m_width;
        }

        /// <summary>
        /// Collects the cell references of a row (and, below, of a column) before moveRow and
        /// moveColumn take them out of the list and reinsert them.
        /// </summary>
        private List<TableCell> getRow(int row)
        {
            List<TableCell> ret = new List<TableCell>();

            for (int i = 0; i < m_columns; i++) ret.Add(getCell(row, i));

            return ret;
        }

        private List<TableCell> getColumn(int column)
        {
            List<TableCell> ret = new List<TableCell>();

            for (int i = 0; i < m_rows; i++) ret.Add(getCell(i, column));

            return ret;
        }

        /// <summary>
        /// Rescales columns and rows so they sum to this table's Width and Height again, then
        /// repositions the cells. fixTable calls it for nested tables after their size is taken
        /// from the parent cell. Example: columns 50 + 50 in a table now 120 wide give a factor of
        /// 1.2, so each becomes 60. Factors within 0.001 of 1 leave the sizes untouched, so
        /// rounding noise does not rewrite them.
        /// </summary>
        private void restoreWidth()
        {
            double curWidth = 0.0;
            int col;

            for (col = 0; col < Columns; col++)
                curWidth += getColumnWidth(col);

            double widthFactor = Width / curWidth;
            if (Math.Abs(widthFactor - 1.0) > 0.001) {
                for (col = 0; col < Columns; col++)
                    setColumnWidth(col, widthFactor * getColumnWidth(col));
            }

            double curHeight = 0.0;
            int row;

            for (row = 0; row < Rows; row++)
                curHeight += getRowHeight(row);

            // widthFactor is reused for the height ratio; the same 0.001 tolerance applies.
            widthFactor = Height / curHeight;
            if (Math.Abs(widthFactor - 1.0) > 0.001) {
                for (row = 0; row < Rows; row++)
                    setRowHeight(row, widthFactor * getRowHeight(row));
            }

            // No drawing here; shapes are built by whichever caller asked for it.
            fixTable(false);
        }

        /// <summary>
        /// Brings the grid to a consistent state after any change. The first loop resets covered
        /// cells (span 0) to 1 x 1, clamps anchor spans that now reach past the edge, renumbers Row
        /// and Column and sets X and Y from running sums of widths and heights. Then the table size
        /// is set, spans are re-applied, nested tables are refitted and text boxes placed inside
        /// their margins; doDraw rebuilds the shapes at the end.
        /// </summary>
        public void fixTable(bool doDraw)
        {
            double x = 0.0;
            double y = 0.0;
            TableCell cell;

            y = 0.0;

            for (int row = 0; row < Rows; row++) {
                x = 0.0;
                for (int col = 0; col < Columns; col++) {
                    cell = getCell(row, col);

                    // Resetting covered cells to 1 x 1 lets the later setSpan pass go over them
                    // without hitting its -4 overlap result.
                    if (cell.m_rowSpan == 0) {
                        // first, restore the cell span for spanned cells
                        cell.m_rowSpan = 1;
                        cell.m_colSpan = 1;
                    }
                    else {
                        // Then fix them if the span is too large.
                        if (cell.m_rowSpan > (Rows - row)) cell.m_rowSpan = Rows - row;
                        if (cell.m_colSpan > (Columns - col)) cell.m_colSpan = Columns - col;
                    }

                    cell.Row = row;
                    cell.Column = col;
                    cell.X = x;
                    cell.Y = y;

                    x += getColumnWidth(col);
                }

                y += getRowHeight(row);
            }

            // A top-level table takes its size from the summed columns and rows; a nested one
            // takes the size of its cell in the parent, and restoreWidth then stretches its own
            // grid to match.
            if (parentTable == null) {
                // Toplevel
                m_width = x;
                m_height = y;
            }
            else {
                m_width = parentTable.getColumnWidth(Column);
                m_height = parentTable.getRowHeight(Row);
            }


            // Now restore the row- and column-spans
            foreach (TableCell tcell in Successors) {
                // Only anchors re-apply their span, and setSpan is told not to draw, so drawing
                // happens once at the end. setSpan also rewrites the border draw flags of every
                // covered cell.
                if (tcell.m_rowSpan > 1 || tcell.m_colSpan > 1)
                    setSpan(tcell.Row, tcell.Column, tcell.m_rowSpan, tcell.m_colSpan, false);

                // A nested table refits its columns and rows to the size its cell now has;
                // restoreWidth ends with the nested table's own fixTable, so the recursion reaches
                // every level.
                if (tcell is Table) {
                    ((Table)tcell).restoreWidth();
                }
                else if (tcell is CellText) {
                    // Text boxes are placed inside the cell margins here, so each layout pass
                    // recomputes them from the current cell size.
                    TextBox textbox = ((CellText)tcell).Textbox;
                    Style style = tcell.CurrentStyle;
                    double cellWidth = tcell.Width, cellHeight = tcell.Height;
                    // Each margin comes from the cell when above -0.5, else from the cell's
                    // current style when above -0.5, else 0; values at or below -0.5 mark a margin
                    // as not set.
                    double ypos = tcell.m_marginTop > -0.5 ? tcell.m_marginTop :  style.m_marginTop > -0.5 ? style.m_marginTop : 0.0;
                    double xpos = tcell.m_marginLeft > -0.5 ? tcell.m_marginLeft : style.m_marginLeft > -0.5 ? style.m_marginLeft : 0.0;
                    double marginRight = tcell.m_marginRight > -0.5 ? tcell.m_marginRight : style.m_marginRight > -0.5 ? style.m_marginRight : 0.0;
                    double marginBottom = tcell.m_marginBottom > -0.5 ? tcell.m_marginBottom : style.m_marginBottom > -0.5 ? style.m_marginBottom : 0.0;
                    // When the margins leave 5 units or less of room in either direction, the text
                    // box is shrunk to 1 x 1 at the cell origin instead of getting a zero or
                    // negative size. Example: a 30-high cell with margins 10 and 20 gives 30 > 25
                    // and collapses; with margins 10 and 10 it gets a box 10 high at y 10.
                    if (ypos + marginBottom > cellHeight - 5.0
                     || xpos + marginRight > cellWidth - 5.0) {
                        textbox.X = 0.0;
                        textbox.Y = 0.0;
                        textbox.Width = 1.0;
                        textbox.Height = 1.0;
                    }
                    else {
                        textbox.X = xpos;
                        textbox.Y = ypos;
                        textbox.Width = tcell.Width - xpos - marginRight;
                        textbox.Height = tcell.Height - ypos - marginBottom;
                    }
                }
            }

            if (doDraw) BuildShapes();
        }

        /// <summary>
        /// After loading, expands a one-row table with contacts into one row per contact; in every
        /// other case it only builds the shapes. The generated rows are built only for a
        /// full-contact-image table with three columns, where row 0 is the template.
        /// </summary>
        private void moveLinks()
        {
            if (m_contacts == null || m_contacts.Count == 0 || Rows != 1) {
                BuildShapes();
                return;
            }

            int rowNum = 0;

            // The text of cell (0, 0) picks the sides: the text link puts the contact into column
            // 2 and the link text into column 0, any other text the reverse. Column 1 keeps
            // whatever insertRow created.
            if ((Type == TableType.FullContactImage) && (Columns == 3))
            {
                CellText textCell = (CellText)getCell(0, 0);
                int textColumn = textCell.m_text == "link" ? 2 : 0;
                int contactColumn = textColumn == 0 ? 2 : 0;

                foreach (Contact contact in m_contacts) {
                    // Each new row goes directly below the last one and copies the height of the
                    // row above it, as insertRow does. Example with two contacts: rows 1 and 2 are
                    // added, then row 0 is deleted, leaving two rows.
                    insertRow(++rowNum);

                    addContact(contact, rowNum, textColumn, false);

                    // The link text cell carries the contact's link and link references and is set
                    // to auto-size.
                    textCell = (CellText)getCell(rowNum, contactColumn);
                    textCell.m_text = contact.Link;
                    textCell.LinkRefs = contact.LinkRefs;
                    textCell.m_autoSize = true;
                }

                // The template row goes without drawing; the single BuildShapes below draws the
                // result.
                deleteRow(0, false);
            }

            BuildShapes();
        }


        /// <summary>
        /// Returns null for a position outside the grid; otherwise the new nested table has already
        /// replaced the cell in its constructor, and the shapes are rebuilt. subRows and subColumns
        /// are not checked here, and InitCells divides the cell size by them.
        /// </summary>
        public Table addTable(int row, int column, int subRows, int subColumns)
        {
            if (row < 0 || row >= m_rows || column >= m_columns || column < 0) return null;

            Table ret = new Table(subRows, subColumns, this, row, column);

            BuildShapes();

            return ret;
        }

        /// <summary>
        /// Replaces the cell with an empty text cell that keeps the old cell's properties, position
        /// and grid size. Returns -1 for a position outside the grid and 0 otherwise.
        /// </summary>
        public int addAttachment(int row, int column)
        {
            if (row < 0 || row >= m_rows || column >= m_columns || column < 0) return -1;

            TableCell oldCell = getCell(row, column);
            CellText cell = new CellText(row, column);
            cell.Properties = oldCell.Properties;

            cell.X = oldCell.X;
            cell.Y = oldCell.Y;
            cell.Height = getRowHeight(row);
            cell.Width = getColumnWidth(column);

            int index = row * Columns + column;
            removeAt(index);  // child cell will delete this cell
            insert(index, cell);

            BuildShapes();

            return 0;
        }

        /// <summary>
        /// Same replacement as addAttachment but with a contact cell; returns the new cell, or null
        /// for a bad position. doDraw false lets moveLinks place many contacts and draw once.
        /// </summary>
        public CellContact addContact(Contact contact, int row, int column, bool doDraw)
        {
            if (row < 0 || row >= m_rows || column >= m_columns || column < 0) return null;

            TableCell oldCell = getCell(row, column);
            CellContact cell = new CellContact(contact);
            cell.Row = row;
            cell.Column = column;
            cell.Properties = oldCell.Properties;

            cell.X = oldCell.X;
            cell.Y = oldCell.Y;
            cell.Height = getRowHeight(row);
            cell.Width = getColumnWidth(column);

            int index = row * Columns + column;
            removeAt(index);  // child cell will delete this cell
            insert(index, cell);

            if (doDraw) BuildShapes();

            return cell;
        }

        /// <summary>
        /// Makes (row, column) the anchor of a rowspan x colspan block: the anchor stores the span,
        /// every other covered cell gets span 0, and border flags drop the inner edges. Returns -1
        /// for an anchor outside the grid, -2 or -3 for a span below 1 or past the edge, and -4
        /// when a covered cell belongs to another block; cells handled before a -4 keep their
        /// changes.
        /// </summary>
        public int setSpan(int row, int column, int rowspan, int colspan, bool doDraw)
        {
            if (row < 0 || row >= m_rows || column >= m_columns || column < 0) return -1;
            if (rowspan < 1 || rowspan > (m_rows - row)) return -2;
            if (colspan < 1 || colspan > (m_columns - column)) return -3;

            int retCode = 0;

            for (int r = 0; r < rowspan; r++) {
                for (int c = 0; c < colspan; c++) {
                    TableCell cell = getCell(row + r, column + c);

                    // Start with drawing all default borders...                    
                    cell.Properties.m_drawGeometry = Flags.All;

                    // ...  and then remove the inside borders, even if it is the first cell, as it could have been 
                    //      a former right-bottom cell
                    if (r < rowspan - 1) cell.Properties.m_drawGeometry &= Flags.NotBottom;
                    // Example for a 2 x 2 block at (0, 0): (0, 0) loses bottom and right, (0, 1)
                    // loses bottom, (1, 0) loses right, (1, 1) keeps all sides, so only the outer
                    // edges of the block remain.
                    if (c < colspan - 1) cell.Properties.m_drawGeometry &= Flags.NotRight;

                    // Restore the complete span of the left-top cell if a column or row is re-treated
                    // Then remove the old span
                    if (cell.m_rowSpan > 1 || cell.m_colSpan > 1) {
                        // The old block is cleared starting from the current cell: if it anchored
                        // a 1 x 3 block and the new span is 1 x 2, all three cells go back to 1 x
                        // 1 first, so the third is freed.
                        int rspan = cell.m_rowSpan;
                        int cspan = cell.m_colSpan;

                        for (int rr = 0; rr < rspan; rr++) {
                            for (int cc = 0; cc < cspan; cc++) {
                                cell = getCell(row + r + rr, column + c + cc);
                                cell.m_rowSpan = 1;
                                cell.m_colSpan = 1;
                            }
                        }

                        // The clearing loop left cell on the old block's last cell; take the
                        // current one again.
                        cell = getCell(row + r, column + c);
                    }

                    // A cell still at span 0 here is covered by an anchor outside the new block,
                    // and overlapping blocks are refused.
                    if (cell.m_rowSpan == 0 || cell.m_colSpan == 0) return -4;
                    // The anchor is always the first cell visited, so span values are written
                    // before any covered cell is marked.
                    if (r == 0 && c == 0) {
                        cell.m_rowSpan = rowspan;
                        cell.m_colSpan = colspan;
                    }
                    else {
                        cell.m_rowSpan = 0;  // spanned cell
                        cell.m_colSpan = 0;
                    }
                }
            }

            if (doDraw) BuildShapes();

            return retCode;
        }

        /// <summary>
        /// Inserts an empty row at index row (0 to Rows); rows from there move down. New cells take
        /// the height of the row above, or of row 0 when inserting at the top, and the current
        /// column widths. No range check is done and the result is always 0.
        /// </summary>
        public int insertRow(int row)
        {
            List<TableCell> nullList = new List<TableCell>();
            double height = getRowHeight(Math.Max(row - 1, 0));

            int col;

            for (col = 0; col < Columns; col++) {
                TableCell cell = new CellText(row, col);
                cell.Height = height;
                cell.Width = getColumnWidth(col);
                nullList.Add(cell);
            }
            // Columns is unchanged, so the insert indices row * Columns + col place the new cells
            // as one contiguous row.
            m_rows++;

            col = 0;
            foreach (TableCell cell in nullList)
                insert(row * Columns + col++, cell);

            // A nested table lets its parent redo the layout: the parent positions its own cells
            // and then refits this table through restoreWidth, so the other rows shrink to keep
            // the table inside its cell.
            Table parent = parentTable == null ? this : parentTable;
            parent.fixTable(true);

            return 0;
        }

        // Save and restore row properties when columns are inserted or deleted.
        // This is technically off as we simply move rows even if the user wants a column deleted.
        // We should not do this if columns are deleted but change the template row properties.
        // However, this will be overwritten by the templates later, so it really doesn't bother
        // that much.

        private RowProperties[] getRowProperties()
        {
            // Detaches the row properties from every column-0 cell and returns them by row index,
            // so a column operation can reattach them to whichever cell ends up at column 0.
            RowProperties[] props = new RowProperties[Rows];

            for (int row = 0; row < Rows; row++) {
                TableCell cell = getCell(row, 0);
                props[row] = cell.m_rowProperties;
                cell.m_rowProperties = null;
            }

            return props;
        }

        /// <summary>
        /// Reattaches saved properties by row index; the array has one entry per row, which holds
        /// because column operations keep the row count.
        /// </summary>
        private void putRowProperties(RowProperties[] props)
        {
            for (int row = 0; row < Rows; row++)
                getCell(row, 0).m_rowProperties = props[row];
        }

        /// <summary>
        /// Inserts an empty column at index column. Example: in a 2 x 2 table [a b / c d],
        /// inserting at column 1 raises Columns to 3 and inserts at 1 and then 4, giving [a N b / c
        /// N d]; each index already counts the new cells of the rows above.
        /// </summary>
        public int insertColumn(int column)
        {
            // Saved first because inserting at column 0 would put the new cells in front of the
            // cells that carry the row data.
            RowProperties[] props = getRowProperties();

            List<TableCell> nullList = new List<TableCell>();
            // The new column copies the width of the column to its left, or of column 0 when
            // inserting at the front.
            double width = getColumnWidth(Math.Max(column - 1, 0));

            int row;

            for (row = 0; row < Rows; row++)
            {
                TableCell cell = new CellText(row, column);
                cell.Width = width;
                cell.Height = getRowHeight(row);
                nullList.Add(cell);
            }
            m_columns++;

            // row runs from 0 again to supply each row's target index.
            row = 0;
            foreach (TableCell cell in nullList)
                insert(row++ * Columns + column, cell);

            Table parent = parentTable == null ? this : parentTable;
            parent.fixTable(true);

            putRowProperties(props);

            return 0;
        }

        /// <summary>
        /// Refuses to leave a table without rows (-1). All cells of the row are taken from the same
        /// index in turn, since each removal shifts the rest of the list down by one.
        /// </summary>
        public int deleteRow(int row, bool doDraw)
        {
            if (Rows < 2) return -1;

            int columns = Columns;
            int index = row * columns;

            for (int col = 0; col < columns; col++) removeAt(index);  // child cell will delete this cell
            m_rows--;
            Table parent = parentTable == null ? this : parentTable;

            parent.fixTable(doDraw);

            return 0;
        }

        /// <summary>
        /// Refuses to leave a table without columns (-1). Row properties are detached first because
        /// deleting column 0 would otherwise take them away with its cells.
        /// </summary>
        public int deleteColumn(int column, bool doDraw)
        {
            if (Columns < 2) return -1;

            RowProperties[] props = getRowProperties();

            // Removal runs from the last row up, so the indices row * columns + column of rows not
            // yet handled stay valid while the column count is still the old one.
            int columns = Columns;

            for (int row = Rows - 1; row >= 0; row--)
                removeAt(row * columns + column);

            m_columns--;
            Table parent = parentTable == null ? this : parentTable;

            parent.fixTable(doDraw);

            putRowProperties(props);

            return 0;
        }

        /// <summary>
        /// Sets the width on every cell of the column, keeping getColumnWidth (row 0) valid for the
        /// whole column. Positions wait for fixTable.
        /// </summary>
        private void setColumnWidth(int column, double width) {
            for (int row = 0; row < Rows; row++)
                getCell(row, column).Width = width;
        }

        /// <summary>
        /// Scales every column by the factor; example 0.5 turns 80 + 120 into 40 + 60. The table's
        /// own width and the cell positions are updated only when doDraw runs fixTable.
        /// </summary>
        public int setTableWidthRel(double scaleFactor, bool doDraw) {
            for (int col = 0; col < Columns; col++)
                setColumnWidth(col, scaleFactor * getColumnWidth(col));

            if (doDraw) fixTable(true);

            return 0;
        }

        /// <summary>
        /// Adds addHeight to every row of this table and of nested tables (handled first), never
        /// below 1, and spreads the change equally over the top and bottom margins of text cells,
        /// clamped at 0. Example: +10 on a 20-high row makes it 30 and adds 5 to each margin. A
        /// margin below -0.5, which means not set, can become an explicit value here.
        /// </summary>
        public void addToTableSize(double addHeight) {

            // Nested tables are adjusted first with the same amount; the parent's fixTable later
            // scales them back into their cells.
            foreach (TableCell cell in Successors) {
                if (cell is Table) {
                    ((Table)cell).addToTableSize(addHeight);
                }
            }

            for (int row = 0; row < Rows; row++) {
                double prevHeight = getRowHeight(row);
                setRowHeight(row, Math.Max(1, prevHeight + addHeight));

                for (int col = 0; col < Columns; col++) {
                    TableCell cell = getCell(row, col);
                    if (cell is CellText) {
                        CellText cbCell = (CellText)cell;

                        cbCell.m_marginTop += 0.5 * addHeight;
                        if (cbCell.m_marginTop < 0.0) cbCell.m_marginTop = 0.0;

                        cbCell.m_marginBottom += 0.5 * addHeight;
                        if (cbCell.m_marginBottom < 0.0) cbCell.m_marginBottom = 0.0;
                    }
                }
            }
        }

        /// <summary>
        /// Width counterpart of addToTableSize: every column grows by addWidth (at least 1 wide)
        /// and text cells get half of it on the left and half on the right margin, clamped at 0.
        /// </summary>
        public void addToTableSize2(double addWidth) {

            foreach (TableCell cell in Successors) {
                if (cell is Table) {
                    ((Table)cell).addToTableSize2(addWidth);
                }
            }

            for (int col = 0; col < Columns; col++) {
                double prevWidth = getColumnWidth(col);
                setColumnWidth(col, Math.Max(1, prevWidth + addWidth));

                for (int row = 0; row < Rows; row++) {
                    TableCell cell = getCell(row, col);
                    if (cell is CellText) {
                        CellText cbCell = (CellText)cell;

                        cbCell.m_marginLeft += 0.5 * addWidth;
                        if (cbCell.m_marginLeft < 0.0) cbCell.m_marginLeft = 0.0;

                        cbCell.m_marginRight += 0.5 * addWidth;
                        if (cbCell.m_marginRight < 0.0) cbCell.m_marginRight = 0.0;
                    }
                }
            }
        }

        /// <summary>
        /// Sets one column's width and decides how the table absorbs the difference. Default: the
        /// next column gives or takes the same amount. ShiftNext: only this column changes and the
        /// table grows or shrinks. ResizeNextProp: the columns to the right change in proportion to
        /// their widths. The last column always acts as Default except under ResizeNextProp.
        /// Returns -1 for width 0 or less, -2 past the limit, else 0.
        /// </summary>
        public int setColumnWidth(int column, double width, ResizeMode resizeMode) {

            double diffWidth = width - getColumnWidth(column);

            if (parentTable != null) {
                // If a cell is resized, let the parent table resize all involved cells.
                // This is necessary as the table's width (the proper width property as of TableCell) must be adopted.
                // Furthermore a column with a parent cell always resizes both, left and right columns.
                // That's why setting the ResizeMode to ShiftNext makes no sense as well.
                if (column == Columns - 1)
                    // Only if the last column is touched the parent table must get resized again.
                    return parentTable.setColumnWidth(Column + m_colSpan - 1, parentTable.getColumnWidth(Column + m_colSpan - 1) + diffWidth, resizeMode);
                else
                if (resizeMode == ResizeMode.ShiftNext)
                    resizeMode = ResizeMode.Default;
            }

            int retCode = 0;

            // ResizeNextProp on the last column scales every column by newWidth / oldWidth,
            // keeping proportions. Example: width 100 with the last column 30 asked for 50 gives
            // factor 1.2; the last column ends at 36 and the table at 120. This branch returns
            // before the width check below.
            if (resizeMode == ResizeMode.ResizeNextProp && column == Columns - 1) {
                double oldWidth = Width;
                double newWidth = oldWidth - getColumnWidth(column) + width;
                double wf = newWidth / oldWidth;

                // restore the widths
                for (int col = 0; col < Columns; col++)
                    setColumnWidth(col, wf * getColumnWidth(col));

                fixTable(true);

                return 0;
            }

            // Checked only after the ResizeNextProp last-column case, which returns earlier.
            if (width <= 0.0) return -1;

            // tmp is the largest width allowed; Double.MaxValue means no limit (last column or
            // ShiftNext). Example Default: neighbours 40 and 60 allow at most 99, so the neighbour
            // keeps at least 1.
            double tmp = Double.MaxValue;

            if (column == Columns - 1)
                resizeMode = ResizeMode.Default;
            else if (resizeMode == ResizeMode.Default)
                tmp = getColumnWidth(column) + getColumnWidth(column + 1) - 1.0;
            else if (resizeMode == ResizeMode.ResizeNextProp) {
                // ResizeNextProp limit: this column and all following ones together, minus 1.
                tmp = -1.0;
                for (int col = column; col < Columns; col++) tmp += getColumnWidth(col);
            }

            if (width > tmp) return -2;

            // Example Default: columns 40 and 60 with the first set to 90; diffWidth is 50 and the
            // neighbour becomes 60 - 50 = 10.
            if (resizeMode == ResizeMode.Default) {
                setColumnWidth(column, width);
                if (column != Columns - 1) setColumnWidth(column + 1, getColumnWidth(column + 1) - diffWidth);
            }
            else if (resizeMode == ResizeMode.ShiftNext) {
                setColumnWidth(column, width);
            }
            else if (resizeMode == ResizeMode.ResizeNextProp) {
                // Example: columns 40, 30, 30 with the first set to 60 give diffWidth 20 over
                // addWidth 60, so each following column becomes 30 - 30 * 20 / 60 = 20 and the
                // total stays 100.
                setColumnWidth(column, width);
                double addWidth = 0.0;
                int col;

                for (col = column + 1; col < Columns; col++) addWidth += getColumnWidth(col);

                for (col = column + 1; col < Columns; col++) {
                    double prestWidth = getColumnWidth(col);
                    double nextWidth = prestWidth - prestWidth * diffWidth / addWidth;
                    setColumnWidth(col, nextWidth);
                }
            }

            // Every path that changed widths redraws, so cells and nested tables move right away.
            fixTable(true);

            return retCode;
        }

        /// <summary>
        /// Like addToTableSize but relative: each row grows by its own height times the factor, at
        /// least 1 high. Example: factor 0.1 on a 20-high row adds 2, giving 22, and 1 to each of
        /// its top and bottom margins.
        /// </summary>
        public void addToLineSpace(double addLineSpaceFactor) {

            foreach (TableCell cell in Successors) {
                if (cell is Table) {
                    ((Table)cell).addToLineSpace(addLineSpaceFactor);
                }
            }

            for (int row = 0; row < Rows; row++) {
                double prevHeight = getRowHeight(row);
                double addHeight = prevHeight * addLineSpaceFactor;
                setRowHeight(row, Math.Max(1, prevHeight+addHeight)); 

                for (int col = 0; col < Columns; col++) {
                    CellText cell = getCell(row, col) as CellText;

                    if (cell != null) {
                        cell.m_marginTop += 0.5 * addHeight;
                        if (cell.m_marginTop < 0.0) cell.m_marginTop = 0.0;

                        cell.m_marginBottom += 0.5 * addHeight;
                        if (cell.m_marginBottom < 0.0) cell.m_marginBottom = 0.0;
                    }
                }
            }
        }

        /// <summary>
        /// Column counterpart of addToLineSpace. Example: factor 0.5 on a 40-wide column adds 20,
        /// giving 60, and 10 to the left and right margins of its text cells.
        /// </summary>
        public void addToCellSpace(double addCellSpaceFactor) {

            foreach (TableCell cell in Successors) {
                if (cell is Table) {
                    ((Table)cell).addToCellSpace(addCellSpaceFactor);
                }
            }

            for (int col = 0; col < Columns; col++) {
                double prevWidth = getColumnWidth(col);
                double addWidth = prevWidth * addCellSpaceFactor;
                setColumnWidth(col, Math.Max(1, prevWidth + addWidth));

                for (int row = 0; row < Rows; row++) {
                    CellText cell = getCell(row, col) as CellText;

                    if (cell != null) {
                        cell.m_marginLeft += 0.5 * addWidth;
                        if (cell.m_marginLeft < 0.0) cell.m_marginLeft = 0.0;

                        cell.m_marginRight += 0.5 * addWidth;
                        if (cell.m_marginRight < 0.0) cell.m_marginRight = 0.0;
                    }
                }
            }
        }

        /// <summary>
        /// Multiplies the effective font height of every text cell in this table and in nested
        /// tables by scaleFactor. The height written back is explicit, so a cell that followed its
        /// style keeps the scaled value even if the style changes later. Cells without a text box
        /// are left as they are.
        /// </summary>
        public void recalcFontSize(double scaleFactor) {
            foreach (TableCell cell in Successors) {
                if (cell is Table)
                    ((Table)cell).recalcFontSize(scaleFactor);
                else if (cell is CellText) {
                    CellText cb = (CellText)cell;
                    Style style = cb.CurrentStyle;

                    if (cb.Textbox != null) {
                        // Effective height: the cell's own value when above -0.5, else the
                        // style's; a negative style value falls back to the text box default
                        // below.
                        double fontHeight = cb.FontHeight > -0.5
                            ? cb.FontHeight 
                            : style.FontHeight;

                        if (fontHeight < 0.0) fontHeight = TextBox.FONT_HEIGHT_DEFAULT;

                        cb.FontHeight = fontHeight * scaleFactor;
                    }
                }
            }        
        }

        /// <summary>
        /// Scales row heights and font sizes by the factor; column widths stay. Example: factor 2
        /// turns rows 10 and 20 into 20 and 40 and doubles every effective font height.
        /// </summary>
        public int setTableHeightRel(double scaleFactor, bool doDraw) {

            for (int row = 0; row < Rows; row++)
                setRowHeight(row, scaleFactor * getRowHeight(row));

            recalcFontSize(scaleFactor);

            // Only the outermost table scales the conn-descr style, creating it when missing and
            // starting from the text box default when its height is unset, so the style is scaled
            // once rather than per nested table.
            if (parentTable == null) {
                Style style = GetStyle("conn-descr");

                if (style == null) {
                    style = new Style("conn-descr");
                    PutStyle("conn-descr", style);
                }

                if (style.FontHeight < 0.0) style.FontHeight = TextBox.FONT_HEIGHT_DEFAULT;

                style.FontHeight *= scaleFactor;
            }

            if (doDraw) fixTable(true);

            return 0;
        }

        /// <summary>
        /// Sets Height on every cell of the row, keeping getRowHeight (column 0) valid; positions
        /// wait for fixTable.
        /// </summary>
        private void setRowHeight(int row, double height)
        {
            for (int col = 0; col < Columns; col++)
                getCell(row, col).Height = height;
        }

        /// <summary>
        /// Row counterpart of setColumnWidth with the same modes, limits and return codes. In a
        /// nested table a change to the last row is forwarded to the parent row at Row + m_rowSpan
        /// - 1, and ShiftNext on any other row acts as Default.
        /// </summary>
        public int setRowHeight(int row, double height, ResizeMode resizeMode)
        {
            double diffHeight = height - getRowHeight(row);

            if (parentTable != null) {
                // If a cell is resized, let the parent table resize all involved cells.
                // This is necessary as the table's height (the proper height property as of TableCell) must be adopted.
                // Furthermore a row with a parent cell always resizes both, upper and lower rows.
                // That's why setting the ResizeMode to ShiftNext makes no sense as well.
                if (row == Rows - 1)
                    // Only if the last row is touched the parent table must get resized again.
                    return parentTable.setRowHeight(Row + m_rowSpan - 1, parentTable.getRowHeight(Row + m_rowSpan - 1) + diffHeight, resizeMode);
                else
                if (resizeMode == ResizeMode.ShiftNext)
                    resizeMode = ResizeMode.Default;
            }

            int retCode = 0;

            // Example: table height 100 with the last row 20 asked for 40 gives factor 1.2, so
            // every row scales, that row ends at 24 and the table at 120. The loop variable runs
            // over rows despite its name.
            if (resizeMode == ResizeMode.ResizeNextProp && row == Rows - 1) {
                double oldHeight = Height;
                double newHeight = oldHeight - getRowHeight(row) + height;
                double hf = newHeight / oldHeight;

                // restore the heights
                for (int col = 0; col < Rows; col++)
                    setRowHeight(col, hf * getRowHeight(col));

                fixTable(true);

                return 0;
            }

            // Checked only after the ResizeNextProp last-row case, which returns earlier.
            if (height <= 0.0) return -1;

            // Same limits as for columns. Example Default: rows 30 and 20 allow at most 49, so the
            // next row keeps at least 1.
            double tmp = Double.MaxValue;

            if (row == Rows - 1)
                resizeMode = ResizeMode.Default;
            else if (resizeMode == ResizeMode.Default)
                tmp = getRowHeight(row) + getRowHeight(row + 1) - 1.0;
            else if (resizeMode == ResizeMode.ResizeNextProp) {
                tmp = -1.0;
                for (int r = row; r < Rows; r++) tmp += getRowHeight(r);
            }

            if (height > tmp) return -2;

            if (resizeMode == ResizeMode.Default) {
                setRowHeight(row, height);
                // diffHeight was taken before the change, so the next row loses exactly what this
                // one gained.
                if (row != Rows - 1) setRowHeight(row + 1, getRowHeight(row + 1) - (diffHeight));
            }
            else if (resizeMode == ResizeMode.ShiftNext) {
                setRowHeight(row, height);
            }
            else if (resizeMode == ResizeMode.ResizeNextProp) {
                setRowHeight(row, height);
                double addHeight = 0.0;

                for (int r = row + 1; r < Rows; r++) addHeight += getRowHeight(r);

                // Example: rows 40, 30, 30 with the first set to 60 give each following row 30 -
                // 30 * 20 / 60 = 20.
                for (int r = row + 1; r < Rows; r++) {
                    double prestHeight = getRowHeight(r);
                    double nextHeight = prestHeight - prestHeight * diffHeight / addHeight;
                    setRowHeight(r, nextHeight);
                }
            }

            fixTable(true);

            return retCode;
        }

        /// <summary>
        /// Moves a row by offset places with wrap-around. Example with 4 rows: row 0 with offset -1
        /// goes to (0 - 1 + 4) % 4 = 3, the bottom. Offsets below -Rows - rowFrom give a negative
        /// target because % keeps the sign. Row properties need no saving: they move with the row's
        /// column-0 cell.
        /// </summary>
        public int moveRow(int rowFrom, int offset, bool doDraw) {
            // Moving onto itself is a no-op that returns 0 without a layout pass.
            int rowTo = (rowFrom + offset + Rows) % Rows;
            if (rowTo == rowFrom) return 0;

            List<TableCell> cellList = getRow(rowFrom);
            int fromIndex = rowFrom * Columns;

            for (int col = 0; col < Columns; col++)
                removeAt(fromIndex);  // child cell will delete this cell

            // The target index is taken on the list with the row already removed, which is what
            // puts the row at position rowTo afterwards.
            int toIndex = rowTo * Columns;

            foreach (TableCell cell in cellList) insert(toIndex++, cell);
            fixTable(doDraw);
            return 0;
        }

        /// <summary>
        /// Moves a column with wrap-around like moveRow. Row properties are detached first because
        /// the cell at column 0 changes, and reattached on every path, the no-op included.
        /// </summary>
        public int moveColumn(int columnFrom, int offset, bool doDraw) {

            // Detached before the no-op check, so that branch has to put them back.
            RowProperties[] props = getRowProperties();

            int columnTo = (columnFrom + offset + Columns) % Columns;
            if (columnTo == columnFrom) {
                putRowProperties(props);
                return 0;
            }

            List<TableCell> cellList = getColumn(columnFrom);
            // Removal starts at the last row, so each earlier row's index stays valid while
            // Columns still has its old value.
            int fromIndex = (Rows - 1) * Columns + columnFrom;

            for (int row = 0; row < Rows; row++) {
                removeAt(fromIndex);  // child cell will delete this cell
                fromIndex -= Columns;
            }

            // Insertion goes top-down: each row is whole again before the next index is taken, so
            // stepping by Columns lands in the right row.
            int toIndex = columnTo;

            foreach (TableCell cell in cellList) {
                insert(toIndex, cell);
                toIndex += Columns;
            }

            // Without doDraw the cells keep their old Row, Column, X and Y until a later fixTable.
            if (doDraw) fixTable(true);

            putRowProperties(props);

            return 0;
        }

        /// <summary>
        /// Finds the next run of rows, from row on, whose cell in column has any bit of
        /// Flags.NotBottom set. y1 is advanced over skipped rows to the top of the run and y2 ends
        /// at its bottom; row is left on the first row after the run. Returns false when no such
        /// row remains. BuildShapes sets y1 to the previous y2 before each call, so the running
        /// sums match the row positions.
        /// </summary>
        private bool getVerticalBorderPos(ref int row, int column, ref double y1, ref double y2) {

            for (; row < m_rows; y1 += getRowHeight(row), row++) {
                if (getLeftBorder(row, column)) break;
            }

            if (row == m_rows) return false;

            // The run starts with one row; the loop below extends it while the test still holds.
            y2 = y1 + getRowHeight(row);

            row++;

            for (; row < m_rows; y2 += getRowHeight(row), row++) {
                if (!getLeftBorder(row, column)) break;
            }

            return true;
        }

        /// <summary>
        /// Tests only the Flags.NotBottom bits of the cell's draw geometry.
        /// </summary>
        private bool getLeftBorder(int row, int column) {
            TableCell cell = getCell(row, column);

            if ((cell.Properties.m_drawGeometry & Flags.NotBottom) != 0) return true;

            return false;
        }

        /// <summary>
        /// Horizontal counterpart of getVerticalBorderPos: walks the columns of a row, x1 and x2 in
        /// place of y1 and y2, with getUpperBorder as the test.
        /// </summary>
        private bool getHorizontalBorderPos(int row, ref int column, ref double x1, ref double x2) {

            for (; column < m_columns; x1 += getColumnWidth(column), column++) {
                if (getUpperBorder(row, column)) break;
            }

            if (column == m_columns) return false;

            x2 = x1 + getColumnWidth(column);

            column++;

            for (; column < m_columns; x2 += getColumnWidth(column), column++) {
                if (!getUpperBorder(row, column)) break;
            }

            return true;
        }

        /// <summary>
        /// Tests only the Flags.NotRight bits of the cell's draw geometry.
        /// </summary>
        private bool getUpperBorder(int row, int column) {
            TableCell cell = getCell(row, column);

            if ((cell.Properties.m_drawGeometry & Flags.NotRight) != 0) return true;

            return false;
        }

        /// <summary>
        /// Rebuilds this table's shapes: nothing for a table covered by a span, otherwise the base
        /// shapes, the inside grid lines and the outer borders. Inside lines sit only between
        /// columns or rows, never on the table edge, and are cut into runs by getVerticalBorderPos
        /// and getHorizontalBorderPos.
        /// </summary>
        public override void BuildShapes() {

            ClearShapes();

            // Shapes were cleared above, so a covered table ends up with none.
            if (m_rowSpan == 0 || m_colSpan == 0) return;  // are spanned by another cell

            base.BuildShapes();

            Style style = CurrentStyle;

            Drawing.Color color;

            if (m_borderV != null) {
                // Black means the border has no colour of its own and the style's grid colour is
                // used; a resulting Transparent draws nothing.
                color = m_borderV.m_drawColor != Drawing.Color.Black ? m_borderV.m_drawColor : style.GridColor;
                if (color != Drawing.Color.Transparent) {
                    double x = 0.0;

                    // Columns - 1 lines: none after the last column, since that edge belongs to
                    // the outer border.
                    for (int column = 0; column < Columns - 1; column++) {
                        int row = 0;
                        double yStart, yEnd;
                        yStart = yEnd = 0.0;

                        // x is the right edge of the column. Example: widths 40, 60 and 50 give
                        // lines at x 40 and 100.
                        x += getColumnWidth(column);

                        // Each call yields one run; yStart moves to the end of the last run so the
                        // next scan adds rows from there.
                        while (getVerticalBorderPos(ref row, column, ref yStart, ref yEnd)) {
                            AddLine(x, yStart, x, yEnd, 1.0, DashStyle.Solid, color, 2);
                            yStart = yEnd;
                        }
                    }
                }
            }

            if (m_borderH != null) {
                color = m_borderH.m_drawColor != Drawing.Color.Black ? m_borderH.m_drawColor : style.GridColor;
                if (color != Drawing.Color.Transparent) {
                    double y = 0.0;

                    for (int row = 0; row < Rows - 1; row++) {
                        int column = 0;
                        double xStart, xEnd;
                        xStart = xEnd = 0.0;

                        // y is the bottom edge of the row; a hidden row adds 0, so its lines
                        // coincide with those of the row above.
                        y += getRowHeight(row);

                        while (getHorizontalBorderPos(row, ref column, ref xStart, ref xEnd)) {
                            AddLine(xStart, y, xEnd, y, 1.0, DashStyle.Solid, color, 2);
                            xStart = xEnd;
                        }
                    }
                }
            }

            DrawBorders(style);
        }


        /// <summary>
        /// Accepts only an empty element and returns -1 for one with content. A new Border is
        /// created even without a colour attribute, and an empty or blank colour leaves its default
        /// colour.
        /// </summary>
        private int getBorder(ref Border border, XmlReader reader)
        {
            if (!reader.IsEmptyElement) return -1;

            border = new Border();
            string s = reader.GetAttribute("color");

            if (s != null) {
                s = s.Trim();
                if (s != "") border.m_drawColor = Tools.StringToColor(s);
            }

            return 0;
        }

        /// <summary>
        /// Reads the table-level borders element: top, left, bottom and right go to this table's
        /// own cell properties, the inside ones to the grid line borders. Returns 0 at its matching
        /// end tag, the first non-zero child code, or -1 if the input ends first; other child
        /// elements are passed over.
        /// </summary>
        private int getBorders(XmlReader reader)
        {
            int retCode = 0;

            if (reader.IsEmptyElement) return retCode;

            // The end tag is recognised by an EndElement at the same depth as the start tag; this
            // pattern recurs in every reader method here.
            int depth = reader.Depth;

            while (reader.Read()) {
                if (reader.NodeType == XmlNodeType.EndElement && depth == reader.Depth) return 0;

                if (reader.NodeType != XmlNodeType.Element) continue;

                if (reader.Name == "top") {
                    retCode = getBorder(ref Properties.m_topBorder, reader);
                    if (retCode != 0) return retCode;
                    continue;
                }

                if (reader.Name == "left") {
                    retCode = getBorder(ref Properties.m_leftBorder, reader);
                    if (retCode != 0) return retCode;
                    continue;
                }

                if (reader.Name == "bottom") {
                    retCode = getBorder(ref Properties.m_bottomBorder, reader);
                    if (retCode != 0) return retCode;
                    continue;
                }

                if (reader.Name == "right") {
                    retCode = getBorder(ref Properties.m_rightBorder, reader);
                    if (retCode != 0) return retCode;
                    continue;
                }

                if (reader.Name == "inside-vertical") {
                    retCode = getBorder(ref m_borderV, reader);
                    if (retCode != 0) return retCode;
                    continue;
                }

                if (reader.Name == "inside-horizontal") {
                    retCode = getBorder(ref m_borderH, reader);
                    if (retCode != 0) return retCode;
                    continue;
                }
            }

            return -1;
        }

        /// <summary>
        /// Each column element adds one to m_columns and queues its width string for setSizes; a
        /// column element with content is rejected with -1.
        /// </summary>
        private int getColumn(XmlReader reader)
        {
            if (!reader.IsEmptyElement) return -1;

            m_columns++;

            String value = reader.GetAttribute("width");
            if (value == null)
                m_colWidthList.Add("r1");
            else
                m_colWidthList.Add(value);

            return 0;
        }

        /// <summary>
        /// An empty columns element gives 0 and adds no columns; otherwise 0 at the end tag, the
        /// first non-zero code from getColumn, or -1 if the input ends first.
        /// </summary>
        private int getColumns(XmlReader reader)
        {
            int retCode = 0;

            if (reader.IsEmptyElement) return retCode;

            int depth = reader.Depth;
            while (reader.Read()) {

                if (reader.NodeType == XmlNodeType.EndElement && depth == reader.Depth) return 0;

                if (reader.NodeType != XmlNodeType.Element) continue;

                if (reader.Name == "column") {
                    retCode = getColumn(reader);
                    if (retCode != 0) return retCode;
                }
            }

            return -1;
        }

        /// <summary>
        /// Adds a text cell for a text element and fills it from attributes. The row index passed
        /// in is not the final one; fixTable sets real positions later. The closing loop checks the
        /// current node before reading, because ReadString can leave the reader on this element's
        /// end tag.
        /// </summary>
        private int getTextCell(ref TableCell cell, int column, int row, double height, int colspan, int rowspan, XmlReader reader) {
            int depth = reader.Depth;

            cell = new CellText(row, column);
            CellText ctext = (CellText)cell;
            cell.m_rowSpan = rowspan;
            cell.m_colSpan = colspan;
            // Added before the attributes are read, so the cell is in the grid even if a later
            // step returns an error.
            add(cell);

            cell.Height = height;

            // An empty text element can still carry a background image; the cell then gets a
            // single dot as text and Arial as font, which also keeps Save's export from skipping
            // its text box as blank.
            if (reader.IsEmptyElement) {
                String background = reader.GetAttribute("background-image");
                if (background != null && background.Length != 0) {
                    ctext.Textbox.BackgroundImage = background;
                    ctext.m_text = ".";
                    ctext.FontName = "Arial";
                }
                return 0;
            }
            
            String s = reader.GetAttribute("font");
            if (s != null) {
                s = s.Trim();
                // A blank font attribute falls back to Arial.
                if (s == "") s = "Arial";
                ctext.FontName = s;
            }

            s = reader.GetAttribute("height");
            if (s != null) {
                double height1 = Tools.StringToDouble(s);
                // Only positive heights are taken; others leave the cell's font height unset.
                if (height1 > 0.0) ctext.FontHeight = height1;
            }

            s = reader.GetAttribute("style");
            if (s != null) {
                s = s.Trim();
                if (s != "") ctext.FontStyle = Tools.StringToFontStyle(s);
            }

            s = reader.GetAttribute("color");
            if (s != null) {
                s = s.Trim();
                if (s != "") ctext.FontColor = Tools.StringToColor(s);
            }

            s = reader.GetAttribute("fill-color");
            if (s != null) {
                s = s.Trim();
                if (s != "") ctext.m_fillColor = Tools.StringToColor(s);
            }

            s = reader.GetAttribute("halign");
            if (s != null) {
                s = s.Trim();
                // Alignment bits are ORed into the text box's current alignment, so bits already
                // set stay set next to the new one.
                if (s == "left")
                    ctext.Textbox.TextAlignment |= TextBox.Alignment.Left;
                else if (s == "center")
                    ctext.Textbox.TextAlignment |= TextBox.Alignment.CenterH;
                else if (s == "right")
                    ctext.Textbox.TextAlignment |= TextBox.Alignment.Right;
            }

            s = reader.GetAttribute("valign");
            if (s != null) {
                s = s.Trim();
                if (s == "top")
                    ctext.Textbox.TextAlignment |= TextBox.Alignment.Top;
                else if (s == "center")
                    ctext.Textbox.TextAlignment |= TextBox.Alignment.CenterV;
                else if (s == "bottom")
                    ctext.Textbox.TextAlignment |= TextBox.Alignment.Bottom;
            }

            s = reader.GetAttribute("auto-wrap");
            if (s != null && s.ToLower() == "true") ctext.Textbox.WordWrap = true;

            s = reader.GetAttribute("auto-size");
            if (s != null && s.ToLower() == "true") ctext.Textbox.AutoSize = true;

            // is-link maps to the text box's Editable flag; Save's export writes Editable back as
            // is-link.
            s = reader.GetAttribute("is-link");
            if (s != null && s.ToLower() == "true") ctext.Textbox.Editable = true;

            String background2 = reader.GetAttribute("background-image");
            if (background2 != null && background2.Length != 0) ctext.Textbox.BackgroundImage = background2;

            double value;

            // Margins go through Tools.StringToDouble even when the attribute is missing; only
            // results above -0.5 are stored, so a missing or negative margin keeps the cell's
            // value.
            value = Tools.StringToDouble(reader.GetAttribute("margin-top"));
            if (value > -0.5) ctext.m_marginTop = value;

            value = Tools.StringToDouble(reader.GetAttribute("margin-left"));
            if (value > -0.5) ctext.m_marginLeft = value;

            value = Tools.StringToDouble(reader.GetAttribute("margin-right"));
            if (value > -0.5) ctext.m_marginRight = value;

            value = Tools.StringToDouble(reader.GetAttribute("margin-bottom"));
            if (value > -0.5) ctext.m_marginBottom = value;

            s = reader.GetAttribute("content");
            if (s != null) ctext.m_content = s;

            s = reader.GetAttribute("var");
            if (s != null) ctext.m_variable = s;

            // object-ids goes into the text box Tag; Save's export writes a non-empty Tag as a
            // user-data attribute named link-refs.
            s = reader.GetAttribute("object-ids");
            if (s != null && !String.IsNullOrEmpty(s)) ctext.Textbox.Tag = s;

            // Reads the element's text content as the cell text.
            s = reader.ReadString();

            if (s != null) ctext.m_text = s;

            // Passes any remaining child content up to the text element's end tag; -1 if the input
            // ends first.
            do {
                if (reader.NodeType == XmlNodeType.EndElement && depth == reader.Depth) return 0;
            }
            while (reader.Read());

            return -1;
        }

        /// <summary>
        /// Adds a nested table shell at the slot, reads its table element into it and then turns
        /// its queued column widths into real widths.
        /// </summary>
        private int getSubTable(ref TableCell cell, int column, int row, double height, int colspan, int rowspan, XmlReader reader) {
            Table subTable = new Table(row, column, height);
            subTable.m_rowSpan = rowspan;
            subTable.m_colSpan = colspan;
            add(subTable);

            // Only negative codes stop here; setSizes runs after any non-negative read.
            int retCode = subTable.fromReaderSubTable(reader);
            if (retCode < 0) return retCode;

            // setSizes needs the nested rows to exist, since it writes widths into every cell of
            // each column.
            retCode = subTable.setSizes();
            cell = subTable;
            return retCode;
        }

        /// <summary>
        /// Cell-level borders element: only the four outer sides, written into the scratch
        /// properties getCell passes in. Same end-tag and error handling as the table-level form.
        /// </summary>
        private int getBorders(XmlReader reader, CellProperties cellProps) {
            int retCode = 0;

            if (reader.IsEmptyElement) return retCode;

            int depth = reader.Depth;

            while (reader.Read()) {
                if (reader.NodeType == XmlNodeType.EndElement && depth == reader.Depth) return 0;

                if (reader.NodeType != XmlNodeType.Element) continue;

                if (reader.Name == "top") {
                    retCode = getBorder(ref cellProps.m_topBorder, reader);
                    if (retCode != 0) return retCode;
                    continue;
                }

                if (reader.Name == "left") {
                    retCode = getBorder(ref cellProps.m_leftBorder, reader);
                    if (retCode != 0) return retCode;
                    continue;
                }

                if (reader.Name == "bottom") {
                    retCode = getBorder(ref cellProps.m_bottomBorder, reader);
                    if (retCode != 0) return retCode;
                    continue;
                }

                if (reader.Name == "right") {
                    retCode = getBorder(ref cellProps.m_rightBorder, reader);
                    if (retCode != 0) return retCode;
                    continue;
                }
            }

            return -1;
        }

        /// <summary>
        /// Adds a link cell; the type attribute plug gives a plug cell, anything else or no
        /// attribute a cable cell. Content is passed over up to the matching end tag.
        /// </summary>
        private int getLinkCell(ref TableCell cell, int column, int row, double height, int colspan, int rowspan, XmlReader reader)
        {
            string attr = reader.GetAttribute("type");
            // Leading and trailing spaces around plug are tolerated.
            cell = new LinkCell(attr != null && attr.Trim() == "plug" ? Link.Type.Plug : Link.Type.Cable);

            cell.Row = row;
            cell.Column = column;
            cell.m_rowSpan = rowspan;
            cell.m_colSpan = colspan;
            add(cell);
            cell.Height = height;

            if (reader.IsEmptyElement) return 0;

            int depth = reader.Depth;

            while (reader.Read()) {
                if (reader.NodeType == XmlNodeType.EndElement && depth == reader.Depth) return 0;
            }

            return -1;
        }

        /// <summary>
        /// Reads contact elements into this table's contact list; 0 at the end tag or for an empty
        /// element, -1 if the input ends first.
        /// </summary>
        private int getContacts(XmlReader reader)
        {
            int retCode = 0;

            if (reader.IsEmptyElement) return 0;

            int depth = reader.Depth;

            while (reader.Read()) {
                if (reader.NodeType == XmlNodeType.EndElement && depth == reader.Depth) return 0;

                if (reader.NodeType == XmlNodeType.Element) {
                    if (reader.Name == "contact") {
                        retCode = getContact(reader);
                        if (retCode != 0) return retCode;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Reads one contact and adds it to this table, not the outermost one. Type make gives
        /// Make, break gives Break, anything else or missing gives Changeover.
        /// </summary>
        private int getContact(XmlReader reader)
        {
            int retCode = 0;

            string attr = reader.GetAttribute("type");

            string pin1 = reader.GetAttribute("pin1");
            // Missing pin and link attributes stay null, while empty ones become a string of one
            // null character, so the two cases stay apart; toWriter(Stream) turns off XML
            // character checks, so such values can be written back.
            if (pin1 == "") pin1 = "\0";

            string pin2 = reader.GetAttribute("pin2");
            if (pin2 == "") pin2 = "\0";

            string pin3 = reader.GetAttribute("pin3");
            if (pin3 == "") pin3 = "\0";

            string link = reader.GetAttribute("link");
            if (link == "") link = "\0";

            string link_refs = reader.GetAttribute("link-refs");

            // link-refs is passed as read, without the empty-value replacement.
            Contact contact = new Contact(attr == "make" ? Contact.Type.Make : attr == "break" ? Contact.Type.Break : Contact.Type.Changeover, pin1, pin2, pin3, link, link_refs);
            AddContact(contact);


            if (reader.IsEmptyElement) return retCode;

            int depth = reader.Depth;

            while (reader.Read()) {
                if (reader.NodeType == XmlNodeType.EndElement && depth == reader.Depth) return 0;
            }

            return -1;
        }

        /// <summary>
        /// Reads one cell element at (row, column) and advances column by one, so the XML must hold
        /// a cell element for every grid slot, including slots covered by a span. colspan and
        /// rowspan that do not parse to a value above 0 stay 1.
        /// </summary>
        private int getCell(int row, ref int column, double height, RowProperties rowProps, XmlReader reader)
        {
            int colspan = 1;
            int rowspan = 1;

            String value = reader.GetAttribute("colspan");
            if (value != null) {
                // A covered cell written with span 0 is read back as 1 x 1 here; fixTable's
                // setSpan pass marks it covered again from its anchor.
                int span = Tools.StringToInt(value);
                if (span > 0) colspan = span;
            }

            value = reader.GetAttribute("rowspan");
            if (value != null) {
                int span = Tools.StringToInt(value);
                if (span > 0) rowspan = span;
            }

            TableCell cell = null;
            // Borders are gathered into scratch properties because the borders element may come
            // before the text, table or link-cell element that creates the cell; only the sides
            // given are copied on afterwards.
            CellProperties cellProps = new CellProperties();

            // An empty cell element skips straight to the default text cell below.
            if (!reader.IsEmptyElement) {
                int retCode = 0;
                bool finished = false;
                int depth = reader.Depth;

                while (reader.Read()) {
                    if (reader.NodeType == XmlNodeType.EndElement && depth == reader.Depth) {
                        finished = true;
                        break;
                    }

                    if (reader.NodeType != XmlNodeType.Element) continue;

                    if (reader.Name == "text") {
                        retCode = getTextCell(ref cell, column, row, height, colspan, rowspan, reader);
                        if (retCode != 0) return retCode;
                        continue;
                    }

                    if (reader.Name == "table") {
                        retCode = getSubTable(ref cell, column, row, height, colspan, rowspan, reader);
                        if (retCode != 0) return retCode;
                        continue;
                    }

                    if (reader.Name == "borders") {
                        retCode = getBorders(reader, cellProps);
                        if (retCode != 0) return retCode;
                        continue;
                    }

                    // A link-cell element also creates the cell; the kind of cell follows the
                    // content element.
                    if (reader.Name == "link-cell") {
                        retCode = getLinkCell(ref cell, column, row, height, colspan, rowspan, reader);
                        if (retCode != 0) return retCode;
                    }
                }

                if (!finished) return -1;
            }

            // With no content element, or an empty cell element, a plain text cell fills the slot.
            if (cell == null) {
                cell = new CellText(row, column);
                cell.m_rowSpan = rowspan;
                cell.m_colSpan = colspan;
                add(cell);
                cell.Height = height;
            }

            // Sides without a borders entry keep whatever the new cell's properties already hold.
            if (cellProps.m_topBorder != null) cell.Properties.m_topBorder = cellProps.m_topBorder;
            if (cellProps.m_leftBorder != null) cell.Properties.m_leftBorder = cellProps.m_leftBorder;
            if (cellProps.m_rightBorder != null) cell.Properties.m_rightBorder = cellProps.m_rightBorder;
            if (cellProps.m_bottomBorder != null) cell.Properties.m_bottomBorder = cellProps.m_bottomBorder;

            // Row properties go only on the column-0 cell, which is where getRowProperties and the
            // row accessors look.
            if (column == 0) cell.m_rowProperties = rowProps;

            // Advanced through the ref parameter so getRow's next cell element takes the next
            // column.
            column++;

            return 0;
        }

        /// <summary>
        /// Reads one row element; an empty row is an error (-1). The style, visible="false" and
        /// template attributes each create the row's RowProperties when needed. The row index is
        /// handed to each cell but is not advanced here or in getRows, so loaded cells start with
        /// row 0 and fixTable assigns real positions.
        /// </summary>
        private int getRow(ref int row, XmlReader reader)
        {
            if (reader.IsEmptyElement) return -1;

            RowProperties rowProp = null;

            String value = reader.GetAttribute("style");
            if (value != null) {
                value = value.Trim();
                // A style name GetStyle does not know is dropped, so styles have to be read before
                // the table, which getTable does when the styles section comes first.
                Style style = GetStyle(value);
                if (style != null) {
                    rowProp = new RowProperties();
                    rowProp.m_style = style;
                }
            }

            // Only the exact value false, after trimming, hides the row; getRowHeight then reports
            // 0 for it.
            value = reader.GetAttribute("visible");
            if (value != null) {
                value = value.Trim();
                if (value == "false") {
                    if (rowProp == null) rowProp = new RowProperties();
                    rowProp.m_visible = false;
                }
            }

            // Row height goes into every cell of the row as it is created; heights of 0.001 or
            // less keep the default of 20.
            double height = m_defaultHeight;
            value = reader.GetAttribute("height");
            if (value != null) {
                double height1 = Tools.StringToDouble(value);
                if (height1 > 0.001) height = height1;
            }

            value = reader.GetAttribute("template");
            if (value != null) {
                if (rowProp == null) rowProp = new RowProperties();
                rowProp.Name = value;
            }

            int retCode = 0;

            // Column counting restarts for each row.
            int column = 0;
            int depth = reader.Depth;
            while (reader.Read()) {
                if (reader.NodeType == XmlNodeType.EndElement && depth == reader.Depth) return 0;

                if (reader.NodeType != XmlNodeType.Element) continue;

                if (reader.Name == "cell") {
                    retCode = getCell(row, ref column, height, rowProp, reader);
                    if (retCode != 0) return retCode;
                }
            }

            return 0;
        }

        /// <summary>
        /// An empty rows element adds no rows; otherwise 0 at the end tag, the first non-zero code
        /// from getRow, or -1 if the input ends first.
        /// </summary>
        private int getRows(XmlReader reader)
        {
            int retCode = 0;

            if (reader.IsEmptyElement) return 0;

            int row = 0;
            int depth = reader.Depth;
            while (reader.Read()) {
                if (reader.NodeType == XmlNodeType.EndElement && depth == reader.Depth) return 0;

                if (reader.NodeType != XmlNodeType.Element) continue;

                if (reader.Name == "row") {
                    retCode = getRow(ref row, reader);
                    if (retCode != 0) return retCode;
                    // m_rows is counted only after a row was read without error.
                    m_rows++;
                }
            }

            return -1;
        }

        /// <summary>
        /// Reads one link: plug or cable type, level, colour and a semicolon-separated list of
        /// integer positions. The link is added to the outermost table, so links read inside nested
        /// tables end up in one list.
        /// </summary>
        private int getLink(XmlReader reader)
        {
            int retCode = 0;

            Link.Type type = Link.Type.Cable;
            int level = 0;

            // read link attributes
            string attr = reader.GetAttribute("type");
            if (attr != null && attr.Trim() == "plug") type = Link.Type.Plug;
            attr = reader.GetAttribute("level");
            // A negative level becomes 1; a missing or blank level stays 0. Only plugs use it.
            if (attr != null && attr.Trim() != "") {
                level = Tools.StringToInt(attr);
                if (level < 0) level = 1;
            }
            System.Drawing.Color color = System.Drawing.Color.Black;
            attr = reader.GetAttribute("color");
            if (attr != null && attr.Trim() != "") color = Tools.StringToColor(attr);

            attr = reader.GetAttribute("positions");
            if (attr != null) {
                // parse the reference positions
                string[] posStrs = attr.Split(Tools.SEMICOLON, StringSplitOptions.RemoveEmptyEntries);
                // Created on the first entry only, so a positions attribute that splits into
                // nothing, such as ";;", leaves it null and no link is added.
                List<int> posList = null;
                foreach (string posStr in posStrs) {
                    if (posList == null) {
                        posList = new List<int>(posStrs.Length);
                    }

                    posList.Add(Tools.StringToInt(posStr));
                }

                if (posList != null) {
                    // references found: add the link

                    Link link = type == Link.Type.Cable ? new Link(color,posList) : new Link(level,color,posList);

                    // Cables use the colour-and-positions constructor, plugs the one with a level
                    // as well; AddLink then updates MaxLinkLevel or NumCables.
                    Table topTable = TopMost();
                    topTable.AddLink(link);
                }

            }

            // Any content of the link element is passed over up to its end tag.
            if (reader.IsEmptyElement) return retCode;

            int depth = reader.Depth;
            while (reader.Read()) {
                if (reader.NodeType == XmlNodeType.EndElement && depth == reader.Depth) return 0;
            }

            return -1;
        }

        private int getLinks(XmlReader reader)
        {
            int retCode = 0;

            if (reader.IsEmptyElement) return 0;

            int depth = reader.Depth;
            while (reader.Read()) {
                if (reader.NodeType == XmlNodeType.EndElement && depth == reader.Depth) return 0;

                if (reader.NodeType == XmlNodeType.Element) {
                    if (reader.Name == "link") {
                        retCode = getLink(reader);
                        if (retCode != 0) return retCode;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Reads one style element. A style without a name attribute is read past but not stored.
        /// The style is registered before its attributes are set; the map holds the same object, so
        /// the later assignments still reach it. A later style of the same name replaces an earlier
        /// one.
        /// </summary>
        private int getStyle(XmlReader reader)
        {
            int retCode = 0;
            Style style = null;

            String value = reader.GetAttribute("name");
            if (value != null) {
                value = value.Trim();
                style = new Style(value);
                // Goes through PutStyle, so the style lands on the outermost table even when read
                // by a nested one.
                PutStyle(value,style);

                value = reader.GetAttribute("font");
                if (value != null) style.FontName = value;
                
                value = reader.GetAttribute("height");
                if (value != null) style.FontHeight = Tools.StringToDouble(value);

                value = reader.GetAttribute("style");
                if (value != null) style.FontStyle = Tools.StringToFontStyle(value);

                value = reader.GetAttribute("color");
                if (value != null) style.FontColor = Tools.StringToColor(value);

                value = reader.GetAttribute("margin-top");
                if (value != null) style.m_marginTop = Tools.StringToDouble(value);

                value = reader.GetAttribute("margin-left");
                if (value != null) style.m_marginLeft = Tools.StringToDouble(value);

                value = reader.GetAttribute("margin-right");
                if (value != null) style.m_marginRight = Tools.StringToDouble(value);

                value = reader.GetAttribute("margin-bottom");
                if (value != null) style.m_marginBottom = Tools.StringToDouble(value);

                // line-space is stored as OffsetY and cell-space as OffsetX; putStyle writes them
                // back under the same attribute names.
                value = reader.GetAttribute("line-space");
                if (value != null) style.OffsetY = Tools.StringToDouble(value);

                value = reader.GetAttribute("cell-space");
                if (value != null) style.OffsetX = Tools.StringToDouble(value);

                value = reader.GetAttribute("grid-color");
                if (value != null) style.GridColor = Tools.StringToColor(value);

                value = reader.GetAttribute("fill-color");
                if (value != null) style.FillColor = Tools.StringToColor(value);

                value = reader.GetAttribute("halign");
                if (value != null) {
                    value = value.Trim();
                    if (value == "left")
                        style.Alignment |= TextBox.Alignment.Left;
                    else if (value == "center")
                        style.Alignment |= TextBox.Alignment.CenterH;
                    else if (value == "right")
                        style.Alignment |= TextBox.Alignment.Right;
                }

                value = reader.GetAttribute("valign");
                if (value != null) {
                    value = value.Trim();
                    if (value == "top")
                        style.Alignment |= TextBox.Alignment.Top;
                    else if (value == "center")
                        style.Alignment |= TextBox.Alignment.CenterV;
                    else if (value == "bottom")
                        style.Alignment |= TextBox.Alignment.Bottom;
                }

                value = reader.GetAttribute("auto-wrap");
                if (value != null && value.ToLower() == "true") style.WordWrap = true;
    
            }

            if (reader.IsEmptyElement) return retCode;

            int depth = reader.Depth;
            while (reader.Read()) {
                if (reader.NodeType == XmlNodeType.EndElement && depth == reader.Depth) return 0;
            }

            return -1;
        }

        /// <summary>
        /// Reads style elements up to the end of the styles section; 0 at its end tag, the first
        /// non-zero code from getStyle, or -1 if the input ends first.
        /// </summary>
        private int getStyles(XmlReader reader)
        {
            int retCode = 0;

            int depth = reader.Depth;
            while (reader.Read()) {
                if (reader.NodeType == XmlNodeType.EndElement && depth == reader.Depth) return 0;

                if (reader.NodeType == XmlNodeType.Element) {
                    if (reader.Name == "style") {
                        retCode = getStyle(reader);
                        if (retCode != 0) return retCode;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Reads a table element: attributes first, then borders, columns, rows, links and contacts
        /// children in any order, until the matching end tag (0) or the end of input (-1). Other
        /// child elements are passed over.
        /// </summary>
        private int fromReaderSubTable(XmlReader reader)
        {
            int retCode = 0;

            // The table style is looked up by name through GetStyle, so an unknown name leaves
            // m_style null.
            String value = reader.GetAttribute("style");
            if (value != null) {
                value = value.Trim();
                m_style = GetStyle(value);
            }

            value = reader.GetAttribute("id");
            if (value != null) m_id = value;

            value = reader.GetAttribute("type");
            if (value != null && value == "full-contact-image") m_type = TableType.FullContactImage;

            value = reader.GetAttribute("parent");

            // Width is taken as given unless it parses to NaN; setSizes may still raise it to make
            // room for relative columns.
            value = reader.GetAttribute("width");
            if (value != null) {
                double width1 = Tools.StringToDouble(value);
                if (!Double.IsNaN(width1)) m_width = width1;
            }

            value = reader.GetAttribute("exp-scale-x");
            if (value != null) {
                double ewidth1 = Tools.StringToDouble(value);
                if (!Double.IsNaN(ewidth1)) ExpandScaleWidth = ewidth1;
            }

            value = reader.GetAttribute("exp-scale-y");
            if (value != null) {
                double eheight1 = Tools.StringToDouble(value);
                if (!Double.IsNaN(eheight1)) ExpandScaleHeight = eheight1;
            }

            value = reader.GetAttribute("line-space");
            if (value != null) {
                double lineSpace = Tools.StringToDouble(value);
                LineSpace = lineSpace;
            }

            value = reader.GetAttribute("cell-space");
            if (value != null) {
                double cellSpace = Tools.StringToDouble(value);
                CellSpace = cellSpace;
            }

            // Child dispatch compares element names exactly, without trimming or case folding.
            int depth = reader.Depth;
            while (reader.Read()) {
                if (reader.NodeType == XmlNodeType.EndElement && depth == reader.Depth) return 0;
                if (reader.NodeType == XmlNodeType.Element) {
                    if (reader.Name == "borders") {
                        retCode = getBorders(reader);
                        if (retCode != 0) return retCode;
                        continue;
                    }
                    if (reader.Name == "columns") {
                        retCode = getColumns(reader);
                        if (retCode != 0) return retCode;
                        continue;
                    }
                    if (reader.Name == "rows") {
                        retCode = getRows(reader);
                        if (retCode != 0) return retCode;
                        continue;
                    }
                    if (reader.Name == "links") {
                        retCode = getLinks(reader);
                        if (retCode != 0) return retCode;
                        continue;
                    }
                    if (reader.Name == "contacts") {
                        retCode = getContacts(reader);
                        if (retCode != 0) return retCode;
                        continue;
                    }
                }
            }

            return -1;
        }



        private int setSizes() {
            // Column widths are either fixed values or relative ("r<n>", empty or too small).
            // Relative columns share the width left over by the fixed columns.

            double fixedWidth = 0.0;
            double relTotal = 0.0;
            double[] widths = new double[m_columns];
            int column = 0;

            // Relative columns are held as negative weights in widths until unitWidth is known.
            // Example: widths 100, r2 and an empty string with m_width 300: fixed 100, relTotal 3,
            // unitWidth (300 - 100) / 3 = 66.7, so the columns become 100, 133.3 and 66.7.
            foreach (String width in m_colWidthList) {
                String tmp = width.Trim();

                if (tmp.Length > 0) {
                    double value;

                    // r or R starts a relative weight; the rest of the string is the number.
                    if (tmp[0] == 'r' || tmp[0] == 'R') {
                        value = Tools.StringToDouble(tmp.Substring(1));
                        // r with no number, a zero or a tiny value counts as weight 1.
                        value = value > 0.01 ? value : 1.0;
                        widths[column] = -value;
                        relTotal += value;
                    }
                    else {
                        value = Tools.StringToDouble(tmp);
                        // A fixed width of 0.1 or less becomes a relative column of weight 1.
                        if (value > 0.1) {
                            fixedWidth += value;
                            widths[column] = value;
                        }
                        else {
                            relTotal++;
                            widths[column] = -1.0;
                        }
                    }
                }
                else {
                    relTotal++;
                    widths[column] = -1.0;
                }

                column++;
            }

            // Relative columns exist, so they share what the fixed columns leave of m_width.
            if (relTotal > 0.001) {
                // Relative columns get at least 20 units together. Example: fixed 100 with m_width
                // 110 raises m_width to 120.
                if (m_width < fixedWidth + 20.0) m_width = fixedWidth + 20.0;

                double unitWidth = (m_width - fixedWidth) / relTotal;

                for (column = 0; column < m_columns; column++)
                    if (widths[column] < 0.0) widths[column] = -widths[column] * unitWidth;
            }
            else
                m_width = fixedWidth;

            // Widths go into every cell of each column, so the rows must already be loaded; widths
            // has m_columns entries because getColumn grows the count and the list together. With
            // only fixed columns, m_width was set to their sum just above.
            for (column = 0; column < m_columns; column++)
                setColumnWidth(column, widths[column]);

            return 0;
        }



        /// <summary>
        /// Scans the document for a styles section and the first table element. Sections of other
        /// types are stepped into rather than skipped, so a table inside them is still found.
        /// Reading stops after the first table and returns its code; reaching the end without one
        /// returns 0 with an empty table.
        /// </summary>
        private int getTable(XmlReader reader)
        {
            int retCode = 0;

            while (!reader.EOF) {
                if (reader.MoveToContent()!= XmlNodeType.Element) {
                    reader.Read();
                    continue;
                }

                // Styles are read whenever their section comes before the table, which lets getRow
                // and fromReaderSubTable resolve style names.
                if (reader.Name == "section") {
                    string attr = reader.GetAttribute("type");
                    if (attr==null || attr.Trim() != "styles") {
                        reader.Read();
                        continue;
                    }

                    retCode = getStyles(reader);
                    if (retCode != 0) return retCode;
                    continue;
                }

                // Only the first table element is read; setSizes turns its column widths into real
                // widths once its rows exist.
                if (reader.Name == "table") {
                    retCode = fromReaderSubTable(reader);
                    if (retCode != 0) return retCode;
                    retCode = setSizes();
                    return retCode;
                }

                reader.Read();
            }

            return 0;
        }

        /// <summary>
        /// Builds a table from an XML stream. Only an exception gives null. The XmlReader is
        /// closed, but with default reader settings the stream itself stays open; Load(String)
        /// closes its own file stream.
        /// </summary>
        public static Table Load(Stream stream)
        {
            Table table = new Table();
            XmlReader reader = null;

            try {
                // Default XmlReader settings, so CloseInput is false.
                reader = XmlReader.Create(stream);
                table.getTable(reader);
                // Positions all cells without drawing; moveLinks then turns contacts into rows and
                // builds the shapes once.
                table.fixTable(false);
                table.moveLinks();
            }
            catch {
                table = null;
            }
            finally {
                if (reader != null) reader.Close();
            }

            return table;
        }


        /// <summary>
        /// A null border writes nothing; a Black colour is written without a colour attribute, the
        /// same as a border read without one.
        /// </summary>
        private void putBorder(XmlWriter writer, Border border, string pos) {
            if (border == null) return;

            writer.WriteStartElement(pos);
            // Black counts as the default that BuildShapes replaces with the grid colour, so it is
            // not stored.
            if (border.m_drawColor != Drawing.Color.Black)
                writer.WriteAttributeString("color", Tools.FormatColor(border.m_drawColor));
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a style with only the values that are set: heights, margins and offsets above
        /// -0.5, colours other than Transparent, a font style other than Regular, and the alignment
        /// bits.
        /// </summary>
        private void putStyle(XmlWriter writer, Style style) {
            writer.WriteStartElement("style");
            writer.WriteAttributeString("name", style.Name);

            if (style.FontName != null) writer.WriteAttributeString("font", style.FontName);

            if (style.FontHeight > -0.5)
                writer.WriteAttributeString("height", Tools.FormatDouble(style.FontHeight));

            if (style.FontStyle != Drawing.FontStyle.Regular)
                writer.WriteAttributeString("style", Tools.FormatFontStyle(style.FontStyle));
            
            if (style.FontColor != Drawing.Color.Transparent)
                writer.WriteAttributeString("color",Tools.FormatColor(style.FontColor));

            if (style.m_marginTop> -0.5)
                writer.WriteAttributeString("margin-top", Tools.FormatDouble(style.m_marginTop));
            if (style.m_marginLeft> -0.5)
                writer.WriteAttributeString("margin-left", Tools.FormatDouble(style.m_marginLeft));
            if (style.m_marginRight> -0.5)
                writer.WriteAttributeString("margin-right", Tools.FormatDouble(style.m_marginRight));
            if (style.m_marginBottom> -0.5)
                writer.WriteAttributeString("margin-bottom", Tools.FormatDouble(style.m_marginBottom));

            if (style.OffsetY> -0.5)
                writer.WriteAttributeString("line-space", Tools.FormatDouble(style.OffsetY));

            if (style.OffsetX> -0.5)
                writer.WriteAttributeString("cell-space", Tools.FormatDouble(style.OffsetX));

            if (style.GridColor != Drawing.Color.Transparent)
                writer.WriteAttributeString("grid-color", Tools.FormatColor(style.GridColor));

            if (style.FillColor != Drawing.Color.Transparent)
                writer.WriteAttributeString("fill-color", Tools.FormatColor(style.FillColor));

            // Each alignment bit is tested on its own, unlike the cell writer in toWriter, which
            // writes at most one halign and one valign.
            if ((style.Alignment & TextBox.Alignment.Left) != 0)
                writer.WriteAttributeString("halign", "left");
            if ((style.Alignment & TextBox.Alignment.CenterH) != 0)
                writer.WriteAttributeString("halign", "center");
            if ((style.Alignment & TextBox.Alignment.Right) != 0)
                writer.WriteAttributeString("halign", "right");

            if ((style.Alignment & TextBox.Alignment.Top) != 0)
                writer.WriteAttributeString("valign", "top");
            if ((style.Alignment & TextBox.Alignment.CenterV) != 0)
                writer.WriteAttributeString("valign", "center");
            if ((style.Alignment & TextBox.Alignment.Bottom) != 0)
                writer.WriteAttributeString("valign", "bottom");

            if (style.WordWrap) writer.WriteAttributeString("auto-wrap", "true");

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes this table's map inside a section of type styles, which getTable recognises on
        /// load. toWriter calls it only for the outermost table with a non-empty map.
        /// </summary>
        private void putStyles(XmlWriter writer) {
            writer.WriteStartElement("section");
            writer.WriteAttributeString("type", "styles");

            // Hashtable enumeration has no fixed order, so the order of styles in the file can
            // vary.
            foreach (DictionaryEntry entry in m_styles) {
                putStyle(writer, (Style)entry.Value);
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes one link: type, the level for plugs only, and the positions.
        /// </summary>
        private void putLink(XmlWriter writer, Link link) {
            writer.WriteStartElement("link");

            if (link.m_type == Link.Type.Cable)
                writer.WriteAttributeString("type", "cable");
            else {
                writer.WriteAttributeString("type", "plug");
                writer.WriteAttributeString("level", link.Level.ToString());
            }

            // Positions are joined with ;, the separator getLink splits on. A link without
            // positions writes no positions attribute and is not recreated on load.
            string posList = null;

            foreach (int cellRef in link.Positions) {
                if (posList == null) posList = cellRef.ToString(); else posList = posList + ";" + cellRef.ToString();
            }

            if (posList != null) writer.WriteAttributeString("positions", posList);

            writer.WriteEndElement();
        }

        /// <summary>
        /// Called only when m_links is not null; nested tables usually have none, since getLink
        /// stores links on the outermost table.
        /// </summary>
        private void putLinks(XmlWriter writer) {
            writer.WriteStartElement("links");

            foreach (Link link in m_links) {
                putLink(writer, link);
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes one contact; the type names match what getContact reads.
        /// </summary>
        private void putContact(XmlWriter writer, Contact contact) {
            writer.WriteStartElement("contact");
            // Anything other than Break or Make is written as changeover, which getContact also
            // reads as Changeover.
            writer.WriteAttributeString("type", contact.m_type == Contact.Type.Break ? "break" : contact.m_type == Contact.Type.Make ? "make" : "changeover");
            // Null values are left out; the one-character values getContact set for empty
            // attributes are written as they are.
            if (contact.Pin1 != null)
                writer.WriteAttributeString("pin1", contact.Pin1);
            if (contact.Pin2 != null)
                writer.WriteAttributeString("pin2", contact.Pin2);
            if (contact.Pin3 != null)
                writer.WriteAttributeString("pin3", contact.Pin3);
            if (contact.Link != null)
                writer.WriteAttributeString("link", contact.Link);
            if (contact.LinkRefs != null)
                writer.WriteAttributeString("link-refs", contact.LinkRefs);

            writer.WriteEndElement();
        }

        /// <summary>
        /// Called only when m_contacts is not null.
        /// </summary>
        private void putContacts(XmlWriter writer) {
            writer.WriteStartElement("contacts");

            foreach (Contact contact in m_contacts) {
                putContact(writer, contact);
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// The outermost table also writes the enclosing evvivan element, its styles section and
        /// a tables section. The two extra end elements at the end close those.
        /// </summary>
        public int toWriter(XmlWriter writer, string id, string parent, double width)
        {
            // Only the outermost table writes the wrapper elements; nested tables are written
            // recursively from inside their cell element with no id, parent or width.
            bool root = parentTable == null;
            if (root) {
                writer.WriteStartElement("evvivan");

                // Styles come before the tables section, the order getTable needs to resolve style
                // names.
                if (m_styles != null && m_styles.Count > 0) putStyles(writer);

                writer.WriteStartElement("section");
                writer.WriteAttributeString("type", "tables");
            }

            writer.WriteStartElement("table");
            // The default type writes no attribute and is read back as Default.
            if (m_type == TableType.FullContactImage) writer.WriteAttributeString("type", "full-contact-image");

            if (m_style != null && m_style.Name != null) writer.WriteAttributeString("style", m_style.Name);

            if (id != null) writer.WriteAttributeString("id", id);
            if (parent != null) writer.WriteAttributeString("parent", parent);
            // Width is written only when positive; nested calls pass -1, so a reloaded nested
            // table takes its size from its cell.
            if (width > 0.0) writer.WriteAttributeString("width", Tools.FormatDouble(width));

            // Links and contacts precede the borders, columns and rows; fromReaderSubTable accepts
            // the children in any order.
            if (m_links != null) putLinks(writer);
            if (m_contacts != null) putContacts(writer);

            // The borders element is written only when at least one of the six borders exists.
            if (Properties.m_topBorder != null || Properties.m_leftBorder != null
            || Properties.m_rightBorder != null || Properties.m_bottomBorder != null
            || m_borderV != null || m_borderH != null) {
                writer.WriteStartElement("borders");
                putBorder(writer, Properties.m_topBorder, "top");
                putBorder(writer, Properties.m_leftBorder, "left");
                putBorder(writer, Properties.m_bottomBorder, "bottom");
                putBorder(writer, Properties.m_rightBorder, "right");

                putBorder(writer, m_borderV, "inside-vertical");
                putBorder(writer, m_borderH, "inside-horizontal");

                writer.WriteEndElement();
            }

            writer.WriteStartElement("columns");

            // Columns are written as absolute widths, so on reload setSizes treats every column as
            // fixed.
            for (int col = 0; col < Columns; col++) {
                writer.WriteStartElement("column");
                writer.WriteAttributeString("width", Tools.FormatDouble(getColumnWidth(col)));
                writer.WriteEndElement();
            }

            writer.WriteEndElement();

            writer.WriteStartElement("rows");

            // Every grid slot gets a cell element, covered cells included, which is what getCell
            // expects when it counts columns.
            for (int row = 0; row < Rows; row++) {
                string template = getRowTemplateName(row);
                Style rowStyle = getRowStyle(row);
                // Row properties come from the column-0 cell; hidden rows write visible="false".
                RowProperties rowProps = getRowProperties(row);
                writer.WriteStartElement("row");
                if (rowStyle != null) writer.WriteAttributeString("style", rowStyle.Name);
                writer.WriteAttributeString("height", Tools.FormatDouble(getRowHeight(row)));
                if (template != null) writer.WriteAttributeString("template", template);
                if (rowProps != null && rowProps.m_visible == false) writer.WriteAttributeString("visible", "false");

                for (int col = 0; col < Columns; col++) {
                    writer.WriteStartElement("cell");
                    TableCell cell = getCell(row, col);
                    // Spans are written only when not 1, so covered cells write 0, which getCell
                    // reads back as 1; the anchor's span restores the cover on reload.
                    if (cell.m_colSpan != 1) writer.WriteAttributeString("colspan", cell.m_colSpan.ToString());
                    if (cell.m_rowSpan != 1) writer.WriteAttributeString("rowspan", cell.m_rowSpan.ToString());
                    // A nested table writes its own table element inside the cell element.
                    if (cell is Table)
                        ((Table)cell).toWriter(writer, null, null, -1.0);
                    else if (cell is CellText) {
                        CellText cbCell = (CellText)cell;

                        CellProperties props = cbCell.Properties;

                        // Cell borders are written only for text cells and only when at least one
                        // side exists.
                        if (props.m_topBorder != null || props.m_leftBorder != null
                        || props.m_rightBorder != null || props.m_bottomBorder != null) {
                            writer.WriteStartElement("borders");
                            putBorder(writer, props.m_topBorder, "top");
                            putBorder(writer, props.m_leftBorder, "left");
                            putBorder(writer, props.m_bottomBorder, "bottom");
                            putBorder(writer, props.m_rightBorder, "right");
                            writer.WriteEndElement();
                        }

                        writer.WriteStartElement("text");

                        if (cbCell.FontName != null)
                            writer.WriteAttributeString("font", cbCell.FontName);

                        if (cbCell.FontHeight > -0.5)
                            writer.WriteAttributeString("height", Tools.FormatDouble(cbCell.FontHeight));

                        if (cbCell.FontStyle != Drawing.FontStyle.Regular)
                            writer.WriteAttributeString("style", Tools.FormatFontStyle(cbCell.FontStyle));

                        if (cbCell.FontColor != Drawing.Color.Transparent)
                            writer.WriteAttributeString("color", Tools.FormatColor(cbCell.FontColor));

                        if (cbCell.m_fillColor != Drawing.Color.Transparent)
                            writer.WriteAttributeString("fill-color", Tools.FormatColor(cbCell.m_fillColor));

                        if (cbCell.m_content != null && cbCell.m_content != "")
                            writer.WriteAttributeString("content", cbCell.m_content);

                        if (cbCell.m_variable != null && cbCell.m_variable != "")
                            writer.WriteAttributeString("var", cbCell.m_variable);

                        // Cell alignment is written as at most one halign and one valign, using
                        // the first matching bit.
                        TextBox.Alignment alignment = cbCell.Alignment;

                        // Left wins over center and center over right when several bits are set.
                        if ((alignment & TextBox.Alignment.Left) != 0) writer.WriteAttributeString("halign", "left");
                        else if ((alignment & TextBox.Alignment.CenterH) != 0)
                            writer.WriteAttributeString("halign", "center");
                        else if ((alignment & TextBox.Alignment.Right) != 0)
                            writer.WriteAttributeString("halign", "right");

                        if ((alignment & TextBox.Alignment.Top) != 0) writer.WriteAttributeString("valign", "top");
                        else if ((alignment & TextBox.Alignment.CenterV) != 0)
                            writer.WriteAttributeString("valign", "center");
                        else if ((alignment & TextBox.Alignment.Bottom) != 0)
                            writer.WriteAttributeString("valign", "bottom");

                        if (cbCell.m_autoWrap) writer.WriteAttributeString("auto-wrap", "true");

                        if (cbCell.m_autoSize) writer.WriteAttributeString("auto-size", "true");

                        if (cbCell.m_isLink) writer.WriteAttributeString("is-link", "true");

                        if (cbCell.m_marginTop> -0.5)
                            writer.WriteAttributeString("margin-top",
                                Tools.FormatDouble(cbCell.m_marginTop));
                        if (cbCell.m_marginLeft> -0.5)
                            writer.WriteAttributeString("margin-left",
                                Tools.FormatDouble(cbCell.m_marginLeft));
                        if (cbCell.m_marginRight> -0.5)
                            writer.WriteAttributeString("margin-right",
                                Tools.FormatDouble(cbCell.m_marginRight));
                        if (cbCell.m_marginBottom> -0.5)
                            writer.WriteAttributeString("margin-bottom",
                                Tools.FormatDouble(cbCell.m_marginBottom));
                        // Written under the same attribute name getTextCell reads.
                        if (cbCell.m_backgroundImage != null)
                            writer.WriteAttributeString("background-image", cbCell.m_backgroundImage);
                        // The cell text is the element's content, read back by ReadString in
                        // getTextCell.
                        writer.WriteValue(cbCell.m_text);
                        writer.WriteEndElement();
                    }
                    else if (cell is LinkCell) {
                        // Link cells write only their type; getLinkCell reads type plug as Plug
                        // and anything else as Cable.
                        LinkCell linkCell = (LinkCell)cell;
                        writer.WriteStartElement("link-cell");
                        writer.WriteAttributeString("type", linkCell.Type == Link.Type.Cable ? "cable" : "plug");
                        writer.WriteEndElement();
                    }
                    else if (cell is CellContact) {
                        Contact contact = ((CellContact)cell).Contact;
                        writer.WriteStartElement("contact");
                        // The enum name in lower case; for contact cells only pins and link
                        // references are written, and empty values are left out.
                        writer.WriteAttributeString("type", contact.m_type.ToString().ToLower());
                        if (contact.Pin1 != null && contact.Pin1 != "")
                            writer.WriteAttributeString("pin1", contact.Pin1);
                        if (contact.Pin2 != null && contact.Pin2 != "")
                            writer.WriteAttributeString("pin2", contact.Pin2);
                        if (contact.Pin3 != null && contact.Pin3 != "")
                            writer.WriteAttributeString("pin3", contact.Pin3);
                        if (contact.LinkRefs != null && contact.LinkRefs != "")
                            writer.WriteAttributeString("link-refs", contact.LinkRefs);
                        writer.WriteEndElement();
                    }

                    // Closes the cell element for every kind of cell.
                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
            }

            // Closes rows and then, on the next line, the table element.
            writer.WriteEndElement();

            writer.WriteEndElement();

            // Closes the tables section and the wrapper element opened for the outermost table.
            if (root) {
                writer.WriteEndElement();

                writer.WriteEndElement();
            }

            return 0;
        }

        /// <summary>
        /// CloseOutput is set, so the stream is closed together with the writer. An exception
        /// gives -1; otherwise the return code is that of the last toWriter call.
        /// </summary>
        public int toWriter(Stream stream)
        {
            int retCode = 0;
            XmlWriter writer = null;

            try {
                XmlWriterSettings xws = new XmlWriterSettings();
                xws.Indent = true;
                // Character checking is off, so characters XML does not allow, such as the null
                // characters getContact writes for empty attributes, are written instead of
                // throwing.
                xws.CheckCharacters = false;
                // CloseOutput set, so the stream closes with the writer.
                xws.CloseOutput = true;
                writer = XmlWriter.Create(stream, xws);
                // The table's current Width becomes the width attribute of the outermost table
                // element.
                retCode = toWriter(writer, null, null, Width);
                writer.Close();
            }
            catch {
                retCode = -1;
            }
            finally {
                if (writer != null) writer.Close();
            }

            return retCode;
        }

        //
        // The following section contains code for exporting EAGLE symbols

        private static void putEagleSymbolBeg(XmlWriter writer, double width, double height, string symbolIdent) {
            // Opens a symbol element; putEagleSymbolEnd closes it after its layers are written.
            writer.WriteStartElement("symbol");
            writer.WriteAttributeString("ident", symbolIdent);
            writer.WriteAttributeString("width", Tools.FormatDouble(width));
            writer.WriteAttributeString("height", Tools.FormatDouble(height));
        }

        private static void putEagleSymbolEnd(XmlWriter writer) {
            writer.WriteEndElement();
        }

        /// <summary>
        /// One pass over the object tree for a single layer: primitives on that layer are written,
        /// others only update nextLayer (the smallest layer above the current one) and layerMax
        /// (the highest seen), which drive Save's loop to the next pass. Text boxes are left to the
        /// separate text export.
        /// </summary>
        private static void putEagleSymbolLayer(XmlWriter writer, GraphicObject obj, double offsetX, double offsetY, ref int layer, ref int nextLayer, ref int layerMax) {
            // Offsets add up each object's X and Y down the tree, so primitives are written in
            // coordinates of the whole table.
            offsetX += obj.X;
            offsetY += obj.Y;

            // First of all this routine calls itself recursively with all subordinary objects,
            // ie. the submodules.
            foreach (GraphicObject subObj in obj.Successors) {
                putEagleSymbolLayer(writer, subObj, offsetX, offsetY, ref layer, ref nextLayer, ref layerMax);
            }

            // After that the own primitives of the current layer are written.
            // Text boxes are written separately.
            foreach (GraphicObject.Shape prim in obj.Shapes) {
                if (!(prim is TextBox)) {
                    // Same offsets on every pass, so all layers of one object line up.
                    if (layer == prim.Layer) {
                        prim.WriteXml(writer, offsetX, offsetY);
                    }
                    else {
                        // Example: primitives on layers 1, 2 and 5; the pass for layer 1 leaves
                        // nextLayer 2 and layerMax 5, the pass for 2 leaves nextLayer 5, and the
                        // pass for 5 ends the loop.
                        if (prim.Layer > layerMax) layerMax = prim.Layer;

                        // Only layers above the current one count, so a pass never goes back to a
                        // layer already written.
                        if (prim.Layer > layer && prim.Layer < nextLayer) nextLayer = prim.Layer;
                    }
                }
            }
        }

        // The following function puts each text box into an own <symbol> element.
        // This is necessary for EAGLE. Textboxes may not be empty to be written unless requested.
        private static void putEagleSymbolTexts(XmlWriter writer, GraphicObject obj, ref int symbolNo, bool outputEmptyText = false) {

            // Children come before the object's own shapes; putEagleTextBoxes walks the tree in
            // the same order with the same emptiness test, so the n-th symbol written here is the
            // one the n-th text-box refers to when both start symbolNo at the same value.
            foreach (GraphicObject subObj in obj.Successors) {
                putEagleSymbolTexts(writer, subObj, ref symbolNo, outputEmptyText);
            }

            foreach (GraphicObject.Shape prim in obj.Shapes) {
                if (prim is TextBox) {
                    TextBox textbox = (TextBox)prim;

                    // Operator precedence makes this outputEmptyText || (Text not null && Text not
                    // blank).
                    if (outputEmptyText || textbox.Text != null && textbox.Text.Trim() != "") {
                        // Each text symbol takes the size of the owning object and places its text
                        // box at 0, 0.
                        putEagleSymbolBeg(writer, obj.Width, obj.Height, "sym" + symbolNo++);
                        writer.WriteStartElement("symbol-layer");
                        prim.WriteXml(writer, 0.0, 0.0);
                        writer.WriteEndElement();
                        putEagleSymbolEnd(writer);
                    }
                }
            }
        }

        // The following function puts each text box into an own <text-box> element.
        // This is necessary for EAGLE.
        private static void putEagleTextBoxes(XmlWriter writer, GraphicObject obj, double offsetX, double offsetY, ref int objectNo, ref int symbolNo, bool outputEmptyText = false) {

            // Offsets add up like in putEagleSymbolLayer but start from what Save passes, 0, 0, so
            // text boxes are placed from the table's top-left corner rather than its centre.
            offsetX += obj.X;
            offsetY += obj.Y;

            foreach (GraphicObject subObj in obj.Successors) {
                putEagleTextBoxes(writer, subObj, offsetX, offsetY, ref objectNo, ref symbolNo, outputEmptyText);
            }

            // The other textbox issue: Empty textboxes must be removed as they would be written as a "text" element.
            foreach (GraphicObject.Shape prim in obj.Shapes) {
                if (prim is TextBox) {
                    TextBox textbox = (TextBox)prim;

                    // Same test as putEagleSymbolTexts; changing one without the other would break
                    // the symbol references.
                    if (outputEmptyText || textbox.Text != null && textbox.Text.Trim() != "") {
                        writer.WriteStartElement("text-box");
                        // Object identifiers continue from the number passed in; Save starts at 3
                        // because O1 and O2 are the macro and the component.
                        writer.WriteAttributeString("ident", "O" + objectNo++);
                        // Box position is the accumulated object offset plus the text box's own
                        // position within its cell.
                        writer.WriteAttributeString("x1", Tools.FormatDouble(offsetX + textbox.X));
                        writer.WriteAttributeString("y1", Tools.FormatDouble(offsetY + textbox.Y));
                        writer.WriteAttributeString("width", Tools.FormatDouble(textbox.Width));
                        writer.WriteAttributeString("height", Tools.FormatDouble(textbox.Height));
                        // Refers to the symbol that putEagleSymbolTexts wrote at the same step of
                        // the same walk.
                        writer.WriteAttributeString("symbol-ref", "sym" + symbolNo++);
                        writer.WriteAttributeString("auto-size", textbox.AutoSize ? "true" : "false");
                        writer.WriteAttributeString("is-link", textbox.Editable ? "true" : "false");
                        if (textbox.WordWrap) writer.WriteAttributeString("auto-wrap", "true");
                        if (textbox.BackgroundImage!= null) writer.WriteAttributeString("bg-image", textbox.BackgroundImage);
                        writer.WriteAttributeString("parts-list", "false");

                        // write contact references as link refs (aka net values in EAGLE)
                        if (textbox.LinkRefs != null && textbox.LinkRefs != "")
                            writer.WriteAttributeString("link-refs", textbox.LinkRefs);

                        // The Tag filled from a cell's object-ids attribute is exported as a
                        // user-data attribute named link-refs.
                        if (!string.IsNullOrEmpty(textbox.Tag)) {
                            writer.WriteStartElement("user-data");
                            writer.WriteStartElement("attribute");
                            writer.WriteAttributeString("name", "link-refs");
                            writer.WriteAttributeString("value", textbox.Tag);
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                        }

                        writer.WriteEndElement();
                    }
                }
            }
        }

        /// <summary>
        /// Exports the table as one graphic symbol sym0 holding all non-text primitives layer by
        /// layer, one symbol per text box, then a macro with a component referring to sym0 and one
        /// text-box object per text. An exception ends the export early; the method returns 0 in
        /// every case, and the stream stays open because CloseOutput is not set.
        /// </summary>
        public int Save(Stream stream, bool outputEmptyText = false) {

            int retCode = 0;
            XmlWriter writer = null;

            try {
                // Layout and shapes are rebuilt first, so the export matches the current cell
                // positions and sizes.
                this.fixTable(false);
                BuildShapes();
                XmlWriterSettings xws = new XmlWriterSettings();
                xws.Indent = true;
                xws.CheckCharacters = false;
                // Same writer settings as toWriter(Stream) except CloseOutput, which stays false
                // here.
                writer = XmlWriter.Create(stream, xws);
                writer.WriteStartElement("evvivan");
                writer.WriteAttributeString("creator", "EvviVan-Table-Module");
                writer.WriteStartElement("section");
                writer.WriteAttributeString("type", "symbol-graphics");
                // X and Y are set to 0 for the export because the layer and text-box walks add the
                // root object's own position to their offsets; they are restored after the writer
                // closes.
                double oldX = X;
                double oldY = Y;
                X = 0.0;
                Y = 0.0;
                putEagleSymbolBeg(writer, Width, Height, "sym0");
                // Layers are numbered from 1; the loop writes one symbol-layer element per layer
                // that has primitives, in rising order.
                int layer = 1;
                int nextLayer = Int32.MaxValue;
                int layerMax = 1;

                for (; ; ) {
                    // Reset before each pass, so it reflects only layers above the one being
                    // written.
                    nextLayer = Int32.MaxValue;
                    writer.WriteStartElement("symbol-layer");
                    writer.WriteAttributeString("ident", "l" + layer);
                    // The middle offset is subtracted as centered objects are used for EAGLE.
                    putEagleSymbolLayer(writer, this, -(Width / 2.0), -(Height / 2.0), ref layer, ref nextLayer, ref layerMax);
                    writer.WriteEndElement();
                    // layerMax grows only from primitives not on the current layer; when no higher
                    // layer exists it equals the current one and the loop stops. With primitives
                    // on layer 1 only, there is a single pass.
                    if (layer == layerMax) break;
                    layer = nextLayer;
                }

                putEagleSymbolEnd(writer);
                // Text symbols are numbered from 1, since sym0 is the graphic symbol.
                int symbolNo = 1;
                putEagleSymbolTexts(writer, this, ref symbolNo, outputEmptyText);

                writer.WriteEndElement();    // </section>

                writer.WriteStartElement("section");
                writer.WriteAttributeString("type", "circuit-objects");
                // The macro and its component use the fixed identifiers O1 and O2 and cover the
                // whole table at 0, 0.
                writer.WriteStartElement("macro");
                writer.WriteAttributeString("ident", "O1");
                writer.WriteAttributeString("x1", "0");
                writer.WriteAttributeString("y1", "0");
                writer.WriteAttributeString("width", Tools.FormatDouble(Width));
                writer.WriteAttributeString("height", Tools.FormatDouble(Height));
                writer.WriteStartElement("component");
                writer.WriteAttributeString("ident", "O2");
                writer.WriteAttributeString("x1", "0");
                writer.WriteAttributeString("y1", "0");
                writer.WriteAttributeString("width", Tools.FormatDouble(Width));
                writer.WriteAttributeString("height", Tools.FormatDouble(Height));
                writer.WriteAttributeString("symbol-ref", "sym0");
                writer.WriteEndElement();
                int objectNo = 3;
                // Reset to 1 so the text-box references line up with the text symbols written
                // above.
                symbolNo = 1;
                // Text boxes are nested inside the macro element, after the component.
                putEagleTextBoxes(writer, this, 0.0, 0.0, ref objectNo, ref symbolNo, outputEmptyText);
                writer.WriteEndElement();

                writer.WriteEndElement();    // </section>
                writer.WriteEndElement();   // </evvivan>
                
                // Closed before X and Y are restored; the finally block closes again only when an
                // exception came first.
                writer.Close();
                X = oldX;
                Y = oldY;
            }
            catch {
            }
            finally {
                if (writer != null) writer.Close();
            }

            return retCode;
        }
    }
}
