/*
 * Models an editable grid of cells that can be merged, split, copied and styled, and converts it
 * to and from XML and into drawing documents. Cells live in a position-to-cell dictionary with a
 * reverse cell-to-position map, both written only through AssignCellToArray, while the row and
 * column collections decide which positions are valid. A merged cell sits at its top-left position
 * and every other position it covers holds a SubCell that points back to it, so GetMainCell on any
 * covered position yields the merged cell. Saving writes styles, binary-data and tables sections
 * in that order, and loading reads them back in the same order after clearing the table. Most
 * public methods catch every exception and report failure as false, null, an empty value or a
 * partly changed table instead of throwing.
 */
#region Using Directives

using ValdeVan.Common.Extensions;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml;

#endregion

namespace ValdeVan.EvviVan.Table.Base
{
    /// <summary>
    /// Owns its ImageManager and disposes it in Dispose or the finalizer. Holds the cell grid
    /// together with its named styles, its embedded images and its selection.
    /// </summary>
    public class Table2D : IDisposable, IVisitableByTableVisitor
    {
        #region Member Variables

        /// <summary>
        /// Element and attribute names for the table XML and the exported drawing XML. Several
        /// constants hold the same text (TableName, Name and name; Value and value), so changing
        /// one of them does not change the others.
        /// </summary>
        private static class XmlNames
        {
            public const string Root = "evvivan";

            public const string TableDefinition = "table-definition";

            public const string Creator = "creator";

            public const string CreatorName = "EvviVan Tables";

            public const string Version = "version";

            public const string VersionNumber = "1.0";

            public const string Section = "section";

            public const string Type = "type";

            public const string Styles = "styles";

            public const string Tables = "tables";

            public const string Table = "table";

            public const string TableName = "name";

            public const string Rows = "rows";

            public const string Row = "row";

            public const string Cell = "cell";

            public const string Style = "style";

            public const string Name = "name";

            public const string SymbolGraphics = "symbol-graphics";

            public const string Symbol = "symbol";

            public const string CircuitObjects = "circuit-objects";

            public const string Macro = "macro";

            // ToCirc

            public const string X1 = "x1";

            public const string Y1 = "y1";

            public const string Ident = "ident";

            public const string SymbolRef = "symbol-ref";

            public const string BinaryData = "binary-data";

            public const string TextBox = "text-box";

            public const string Value = "value";

            public const string Text = "text";

            public const string IsLink = "is-link";

            public const string Group = "group";

            public const string BackgroundImage = "bg-image";


            // FromCirc

            public const string Component = "component";

            public const string AutoSize = "auto-size";


            public const string Width = "width";

            public const string Height = "height";

            public const string Image = "img";

            public const string BinaryRef = "binary-ref";

            public const string Source = "src";

            public const string SymbolLayer = "symbol-layer";

            public const string BackgroundImageSizeMode = "bg-image-size-mode";

            public const string UserData = "user-data";

            public const string attribute = "attribute";

            public const string name = "name";

            public const string value = "value";
        }

        /// <summary>
        /// Absent positions are filled lazily: GetMainCell creates a TextCell for a valid position
        /// that has no entry. Entries can outlive a shrink of the grid; MainCells and
        /// MainCellPositions skip them by checking IsValidPosition, and RemoveNonAccessibleCells
        /// deletes them.
        /// </summary>
        private Dictionary<Position, CellBase> m_Cells = new Dictionary<Position, CellBase>();

        /// <summary>
        /// Reverse lookup that GetCellPosition uses. AssignCellToArray keeps it in step with
        /// m_Cells by removing and re-adding the cell each time it is stored, so a cell stored
        /// again is recorded at its newest position.
        /// </summary>
        private Dictionary<CellBase, Position> m_CellPositionsHash = new Dictionary<CellBase, Position>();

        /// <summary>
        /// Shared with every ColumnCollection this table creates and handed on to tables made
        /// through Create, so derived tables use the same column behaviour.
        /// </summary>
        private readonly IColumnProperties m_ColumnPropertiesImplementation;

        private ColumnCollection m_Columns;

        /// <summary>
        /// Holds the result of Create(this) on the implementation passed to the constructor, so it
        /// is bound to this table; Create passes it on and the new table calls Create again for
        /// itself.
        /// </summary>
        private readonly IRowProperties m_RowPropertiesImplementation;

        private RowCollection m_Rows;

        private ImageManager m_ImageManager = new ImageManager();
        
        private Dictionary<string, CellStyle> m_CellStyles = new Dictionary<string, CellStyle>();

        /// <summary>
        /// Key into m_CellStyles for the table-wide style. The CellStyle setter changes it; Clear
        /// and SetDefaultStyle leave it as it is, so a loaded name survives a reload that finds no
        /// table style.
        /// </summary>
        private string m_CellStyleName = "default";

        private readonly CellReader m_CellReader;

        private string m_Ident;

        private bool m_Disposed = false; // To detect redundant calls
        #endregion Member Variables

        #region Properties

        public string Ident
        {
            // Replaces a null ident with an empty string on the first read, so callers never get
            // null here.
            get { return m_Ident ?? (m_Ident = ""); }
            set { m_Ident = value; }
        }

        public string Name { get; set; }

        public double TotalWidth
        {
            get { return this.Columns.TotalWidth; }
        }

        public double TotalHeight
        {
            get { return this.Rows.TotalHeight; }
        }

        public ColumnCollection Columns
        {
            get
            {
                // Fallback for a null field: an empty collection bound to this table. Every
                // constructor in this class sets the field before this getter runs.
                return m_Columns ?? (m_Columns = new ColumnCollection(this, this.m_ColumnPropertiesImplementation, 0));
            }
        }

        public RowCollection Rows
        {
            get
            {
                return m_Rows ?? (m_Rows = new RowCollection(this, this.m_RowPropertiesImplementation, 0));
            }
        }

        public Selection Selection { get; private set; }

        public ImageManager ImageManager
        {
            get { return this.m_ImageManager; }
            set { this.m_ImageManager = value; }
        }

        public DrawingFrameAttributeCollection DrawingFrameAttributes
        {
            get;
            set;
        }

        public CellStyle CellStyle
        {
            // Never hands back a missing style for the current name: when the name has no entry,
            // for instance right after Clear empties the dictionary, it registers a new empty
            // style under that name and returns it.
            get { return GetStyle(m_CellStyleName) ?? CreateStyle(m_CellStyleName); }
            // Ignores null or unnamed styles. It stores the given object under its name, replacing
            // any style with that name, and makes it the table style.
            set
            {
                if (value == null || string.IsNullOrEmpty(value.Name)) return;

                AddOrUpdateStyle(value);
                m_CellStyleName = value.Name;
            }
        }

        /// <summary>
        /// Yields only positions that have an entry, so valid positions never read through
        /// GetMainCell are missing. The order follows the dictionary, not rows and columns, and
        /// changing the grid while enumerating makes the dictionary enumerator throw.
        /// </summary>
        public IEnumerable<Position> MainCellPositions
        {
            get
            {
                foreach (KeyValuePair<Position, CellBase> pair in this.m_Cells)
                {
                    if (!IsValidPosition(pair.Key)) continue;
                    if (pair.Value is SubCell) continue;
                    yield return pair.Key;
                }
                yield break;
            }
        }

        public IEnumerable<CellBase> MainCells
        {
            get
            {
                foreach (KeyValuePair<Position, CellBase> pair in this.m_Cells)
                {
                    if (!IsValidPosition(pair.Key)) continue;
                    if (pair.Value is SubCell) continue;
                    yield return pair.Value;
                }
                yield break;
            }
        }

        /// <summary>
        /// A cell counts as visible unless every column it spans is hidden. Example: a cell
        /// spanning columns 4 and 5 with column 5 hidden has 1 hidden column against a span of 2,
        /// so it is yielded.
        /// </summary>
        public IEnumerable<CellBase> VisibleMainCells
        {
            get
            {
                foreach (CellBase cell in MainCells)
                {
                    if (IsVisible(cell))
                        yield return cell;
                }
                yield break;
            }
        }

        #endregion Properties

        #region Constructors and initialization
        /// <summary>
        /// Columns and rows must exist before the loop, because GetMainCell rejects positions
        /// outside them; the loop then fills every position with a TextCell. SetDefaultStyle
        /// creates and initialises the "default" style through the CellStyle getter, and Selection
        /// is created last.
        /// </summary>
        public Table2D(int rows, int columns, IColumnProperties columnPropertiesImplementation, IRowProperties rowPropertiesImplementation)
        {
            this.m_CellReader = new CellReader();
            this.m_ColumnPropertiesImplementation = columnPropertiesImplementation ?? new ColumnProperties();
            this.m_Columns = new ColumnCollection(this, m_ColumnPropertiesImplementation, columns);

            this.m_RowPropertiesImplementation = rowPropertiesImplementation != null ? rowPropertiesImplementation.Create(this) : new RowProperties(this);
            this.m_Rows = new RowCollection(this, m_RowPropertiesImplementation, rows);

            for (int row = 0; row < rows; row++)
            {
                for (int column = 0; column < columns; column++)
                    GetMainCell(row, column);
            }

            this.Name = "";
            SetDefaultStyle();
            this.Selection = new Selection(this);
        }

        public Table2D(int rows, int columns)
            : this(rows, columns, null, null)
        {
        }

        public Table2D()
            : this(0, 0, null, null)
        {
        }

        /// <summary>
        /// Copies sizes, ident, name, styles, images, row and column settings, then the cells.
        /// CopyStylesFrom runs after the CellStyle assignment and stores a second copy under the
        /// same name, so the table style ends up as that later copy. Only main cells are passed to
        /// SetCell, which copies them again and rebuilds SubCells for merged ones.
        /// </summary>
        protected Table2D(Table2D table)
            : this(table.Rows.Count, table.Columns.Count, table.m_ColumnPropertiesImplementation, table.m_RowPropertiesImplementation)
        {

            this.m_Ident = table.Ident;
            this.Name = table.Name;
            this.CellStyle = table.CellStyle.CreateCopy();
            this.ImageManager = table.ImageManager.CreateCopy();
            CopyStylesFrom(table);

            for (int column = 0; column < this.Columns.Count; column++)
                this.Columns[column] = table.Columns[column].CreateCopy();

            for (int row = 0; row < this.Rows.Count; row++)
                this.Rows[row] = table.Rows[row].CreateCopy(null);

            foreach (KeyValuePair<Position, CellBase> pair in table.m_Cells)
            {
                if (pair.Value is SubCell) continue;
                this.SetCell(pair.Key, pair.Value);
            }
        }
        #endregion Constructors and initialization

        #region Copy Helper

        /// <summary>
        /// Goes through the protected copy constructor, so the result has the same grid, styles,
        /// images and cells. It shares the column and row property implementations, and the row
        /// implementation is re-created for the copy.
        /// </summary>
        public Table2D CreateCopy()
        {
            return new Table2D(this);
        }

        #endregion Copy Helper

        #region Create From Methods

        /// <summary>
        /// Always returns a table. If loading throws or fails, the result is an empty or partly
        /// loaded 0 by 0 table, so callers cannot tell failure from an empty file by the return
        /// value.
        /// </summary>
        public static Table2D CreateFromXmlFile(string filename)
        {
            Table2D table = new Table2D(0, 0);
            try
            {
                table.Load(filename);
            }
            catch (Exception)
            {
            }
            return table;
        }

        /// <summary>
        /// Builds the table with the default property implementations, not with this instance's.
        /// XmlResolver is null, so external DTDs and entities are not fetched. The document element
        /// itself is passed to Load(XmlNode), unlike Load(Stream), which searches for the root by
        /// name.
        /// </summary>
        public Table2D CreateFromXmlString(string xml)
        {
            Table2D table = new Table2D(0, 0);
            try
            {
                if (!string.IsNullOrEmpty(xml))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.LoadXml(xml);
                    table.Load(doc.DocumentElement);
                }
            }
            catch (Exception)
            {
            }
            return table;
        }

        /// <summary>
        /// Text with a tab or a line break becomes one row per line, with tab-separated cells; any
        /// other text becomes a 1 by 1 table. Null or empty text, or any exception, gives null.
        /// </summary>
        public Table2D CreateFromClipboardText(string text)
        {
            try
            {
                Table2D table = null;
                if (!string.IsNullOrEmpty(text))
                {
                    if (text.Contains("\t") || text.Contains(Environment.NewLine))
                    {
                        // Trim runs on the whole text, so leading tabs of the first line and
                        // trailing tabs of the last line are removed before splitting. Only
                        // Environment.NewLine separates rows, so on a platform where that is two
                        // characters a bare line feed stays inside a cell.
                        string[] rows = text.Trim().Split(new string[] { Environment.NewLine }, StringSplitOptions.None);

                        var rowNumber = rows.Length;
                        var maxColumnNumber = 1;
                        foreach (var row in rows)
                        {
                            // The column count of a row is its tab count plus one: "a\tb\tc" is 3
                            // characters longer than "abc", giving 3 columns. Example: "a\tb" plus
                            // a new line plus "c" gives 2 rows and 2 columns, and the cell at row
                            // 1, column 1 stays the empty TextCell the constructor created.
                            int columns = row.Length - row.Replace("\t", "").Length + 1;
                            if (columns > maxColumnNumber)
                                maxColumnNumber = columns;
                        }

                        table = Create(rowNumber, maxColumnNumber);
                        for (int i = 0; i < rows.Length; i++)
                        {
                            var row = rows[i].Split(new char[] { '\t' });
                            for (int j = 0; j < row.Length; j++)
                            {
                                var cell = new TextCell { Content = row[j] };
                                table.SetCell(i, j, cell);
                            }
                        }
                    }
                    else
                    {
                        table = Create(1, 1);
                        var cell = new TextCell { Content = text };
                        table.SetCell(0, 0, cell);
                    }
                }

                return table;
            }
            catch (Exception)
            {
            }

            return null;
        }

        /// <summary>
        /// Creates an empty table with the same column and row implementations. It is used for
        /// sub-tables and clipboard tables so they behave like this one, and it gives null if the
        /// constructor throws.
        /// </summary>
        public Table2D Create(int rows, int columns)
        {
            try
            {
                return new Table2D(rows, columns, this.m_ColumnPropertiesImplementation, this.m_RowPropertiesImplementation);
            }
            catch (Exception)
            {
            }
            return null;
        }

        #endregion Create From Methods

        #region SafeGet & SafeSet methods

        /// <summary>
        /// Both indexes must be inside the current row and column collections; an exception from
        /// either collection counts as invalid.
        /// </summary>
        public bool IsValidPosition(int row, int column)
        {
            try
            {
                return Rows.IsIndexValid(row) && Columns.IsValidIndex(column);
            }
            catch (Exception)
            {
            }
            return false;
        }

        public bool IsValidPosition(Position position)
        {
            return IsValidPosition(position.Row, position.Column);
        }

        public bool IsValidRange(Range range)
        {
            return IsValidRange(range.StartRow, range.StartColumn, range.EndRow, range.EndColumn);
        }

        /// <summary>
        /// Only the two corners are checked. A range whose start lies after its end still passes
        /// when both corners exist.
        /// </summary>
        public bool IsValidRange(int startRow, int startColumn, int endRow, int endColumn)
        {
            if (!IsValidPosition(startRow, startColumn)) return false;
            if (!IsValidPosition(endRow, endColumn)) return false;

            return true;
        }

        public bool IsValidMainCell(int row, int column)
        {
            return IsValidMainCell(new Position(row, column));
        }

        /// <summary>
        /// A valid position with no entry counts as a main cell, because GetMainCell would create a
        /// TextCell there. Only a stored SubCell makes the answer false.
        /// </summary>
        public bool IsValidMainCell(Position position)
        {
            try
            {
                if (!IsValidPosition(position)) return false;

                return !m_Cells.ContainsKey(position)
                    || !(m_Cells[position] is SubCell);
            }
            catch (Exception)
            {
            }
            return false;
        }

        public bool IsSubCell(int row, int column)
        {
            return IsSubCell(new Position(row, column));
        }

        /// <summary>
        /// Does not check the grid bounds, so a leftover SubCell entry outside the current rows and
        /// columns still reports true.
        /// </summary>
        public bool IsSubCell(Position position)
        {
            try
            {
                if (m_Cells.ContainsKey(position)
                    && m_Cells[position] is SubCell)
                    return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        public bool IsMergedCell(int row, int column)
        {
            return IsMergedCell(new Position(row, column));
        }

        /// <summary>
        /// True only for a stored cell whose IsMergedCell is set. A position covered by a merge
        /// holds a SubCell, so the answer there depends on the SubCell's own IsMergedCell.
        /// </summary>
        public bool IsMergedCell(Position position)
        {
            try
            {
                if (m_Cells.ContainsKey(position)
                    && m_Cells[position].IsMergedCell)
                    return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Counts hidden columns from the cell's first to its last spanned column; the cell is
        /// visible when that count is smaller than its ColSpan.
        /// </summary>
        private bool IsVisible(CellBase cell)
        {
            return Columns.GetNumberOfHiddenColumnsBetween(cell.Column, cell.Column + cell.ColSpan - 1) !=
                   cell.ColSpan;
        }

        public CellBase GetMainCell(int row, int column)
        {
            return GetMainCell(new Position(row, column));
        }

        /// <summary>
        /// A lookup that can write: a valid but unfilled position gets a new TextCell stored and
        /// returned. A SubCell position returns its parent, so every position of a merged area
        /// gives the same object. Invalid positions give null, while an exception gives a detached
        /// SubCell with no parent.
        /// </summary>
        public CellBase GetMainCell(Position position)
        {
            try
            {
                if (!IsValidPosition(position)) return null;

                CellBase result;
                if (m_Cells.TryGetValue(position, out result) && result != null)
                {
                    var subCell = result as SubCell;
                    return subCell != null ? subCell.Parent : result;
                }

                // cell does not exist -> return a new one
                result = new TextCell();
                AssignCellToArray(position, result);
                return result;
            }
            catch (Exception)
            {
            }
            return new SubCell(null);
        }

        /// <summary>
        /// Stores a copy made by CreateCopy, never the given object, so later changes to newCell do
        /// not reach the table; GetMainCell returns the stored copy. A merged cell is accepted only
        /// if its whole span fits the grid, and its SubCells then overwrite whatever was stored in
        /// the span.
        /// </summary>
        public bool SetCell(Position cellPosition, CellBase newCell)
        {
            try
            {
                if (newCell == null) return false;
                if (newCell is SubCell) return false;
                if (!IsValidPosition(cellPosition)) return false;
                if (newCell.IsMergedCell &&
                    !IsValidRange(cellPosition.Row, cellPosition.Column, cellPosition.Row + newCell.RowSpan - 1,
                            cellPosition.Column + newCell.ColSpan - 1)) return false;

                var cell = newCell.CreateCopy();
                AssignCellToArray(cellPosition, cell);
                if (cell.IsMergedCell)
                    CreateSubCells(cell, null);
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        public bool SetCell(int row, int column, CellBase newCell)
        {
            return SetCell(new Position(row, column), newCell);
        }

        /// <summary>
        /// Every store goes through here so that the cell's Table back-reference, m_Cells and
        /// m_CellPositionsHash agree. Removing before Add keeps Add from throwing when the same
        /// cell object is stored a second time.
        /// </summary>
        private void AssignCellToArray(Position cellPosition, CellBase newCell)
        {
            try
            {
                newCell.Table = this;
                m_Cells[cellPosition] = newCell;

                m_CellPositionsHash.Remove(newCell);
                m_CellPositionsHash.Add(newCell, cellPosition);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Collects first and removes afterwards, because removing entries from a Dictionary while
        /// enumerating it makes the enumerator throw. Both maps are cleaned, so GetCellPosition no
        /// longer finds the removed cells.
        /// </summary>
        internal void RemoveNonAccessibleCells()
        {
            try
            {
                var cellsToRemove = new List<KeyValuePair<Position, CellBase>>();
                foreach (var cellPair in m_Cells)
                {
                    if (!IsValidPosition(cellPair.Key))
                        cellsToRemove.Add(cellPair);
                }

                foreach (var pair in cellsToRemove)
                {
                    m_Cells.Remove(pair.Key);
                    m_CellPositionsHash.Remove(pair.Value);
                }
            }
            catch (Exception)
            {
            }
        }
        
        /// <summary>
        /// Both positions must be valid and the source must have an entry. The source cell replaces
        /// whatever the target held; it is stored at the target before the source entry is removed,
        /// so the reverse map ends up at the target position.
        /// </summary>
        internal void MoveCell(int sourceRow, int sourceColumn, int targetRow, int targetColumn)
        {
            var sourcePosition = new Position(sourceRow, sourceColumn);
            var targetPosition = new Position(targetRow, targetColumn);
            if (!IsValidPosition(sourcePosition) || !IsValidPosition(targetPosition)) return;
            if (!m_Cells.ContainsKey(sourcePosition)) return;
            AssignCellToArray(targetPosition, m_Cells[sourcePosition]);
            m_Cells.Remove(sourcePosition);
        }

        /// <summary>
        /// Fails for null, for cells belonging to another table, and for cells never stored here.
        /// On failure position keeps its default value.
        /// </summary>
        public bool GetCellPosition(CellBase cell, out Position position)
        {
            position = default(Position);
            try
            {
                if (cell == null || cell.Table != this) return false;
                return m_CellPositionsHash.TryGetValue(cell, out position);
            }
            catch (Exception)
            {
            }
            return false;
        }

        #endregion SafeGet & SafeSet methods

        #region FixedTexts methods
        
        /// <summary>
        /// Gathers the distinct non-empty lines of string content from visible cells that are not
        /// links; the dictionary is used only as a set. Example: content "A", empty line, "B" from
        /// one cell and "B" from another gives "A" and "B".
        /// </summary>
        public string[] GetAllFixedTexts()
        {
            try
            {
                var texts = new Dictionary<string, int>();
                foreach (CellBase cell in VisibleMainCells)
                {
                    if (cell.IsLink) continue;

                    var content = cell.Content as string;
                    if (content != null)
                    {
                        // Only the whole content is trimmed. Lines inside keep their spaces, so "
                        // B" and "B" are counted as two texts, and a line of spaces is kept.
                        var lines = content.Trim().Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (var line in lines)
                        {
                            if (!texts.ContainsKey(line)) texts.Add(line, 0);
                        }
                    }
                }

                var result = new string[texts.Keys.Count];
                texts.Keys.CopyTo(result, 0);
                return result;
            }
            catch (Exception)
            {
            }
            return new string[] { };
        }

        /// <summary>
        /// Only visible main cells are checked. A link cell whose content is not a string, or is
        /// blank after trimming, loses its IsLink flag.
        /// </summary>
        public void RemoveIsLinkFlagFromEmptyCells()
        {
            try
            {
                foreach (CellBase cell in VisibleMainCells)
                {
                    if (!cell.IsLink) continue;

                    var content = cell.Content as string;
                    if (content == null || string.IsNullOrEmpty(content.Trim()))
                        cell.IsLink = false;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Rewrites link lines in every main TextCell that is a link, hidden columns included. Each
        /// line is matched by its link reference when that is above zero and otherwise by its
        /// trimmed text. The first match whose old link ends the line and whose new link is
        /// non-empty replaces the whole line and its reference.
        /// </summary>
        public void UpdateAttributeLinks(UpdatedAttributeLinkInfoCollection updatedAttributeInfoCollection)
        {
            try
            {
                if (updatedAttributeInfoCollection == null) return;
                if (updatedAttributeInfoCollection.IsEmpty) return;

                foreach (CellBase cell in MainCells)
                {
                    if (!cell.IsLink) continue;
                    var textCell = cell as TextCell;
                    if (textCell != null)
                    {
                        var content = textCell.Content as string;
                        if (content != null)
                        {
                            var cellChanged = false;
                            // Empty lines are kept by StringSplitOptions.None so that line indexes
                            // match the per-line link references read and written through
                            // GetLinkReference and SetLinkReference.
                            var lines = content.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                            for (int i = 0; i < lines.Length; i++)
                            {
                                if (string.IsNullOrEmpty(lines[i])) continue;
                                var fixedText = lines[i].Trim();
                                if (string.IsNullOrEmpty(fixedText)) continue;

                                var attrLinkRef = textCell.GetLinkReference(i);
                                List<UpdatedAttributeLinkInfo> infos;
                                if (attrLinkRef > 0)
                                    infos = updatedAttributeInfoCollection.GetEntriesFor(attrLinkRef);
                                else
                                    infos = updatedAttributeInfoCollection.GetEntriesFor(fixedText);

                                if (infos == null || infos.Count == 0) continue;

                                UpdatedAttributeLinkInfo newInfo = null;
                                foreach (var info in infos)
                                {
                                    // A suffix test, not equality. Example: line "Pump P-1" with
                                    // an entry whose old link is "P-1" and new link "P-2" becomes
                                    // just "P-2", and the line's reference becomes that entry's
                                    // ObjectID.
                                    if (!fixedText.EndsWith(info.OldTextualLink) ||
                                        string.IsNullOrEmpty(info.NewTextualLink)) continue;

                                    newInfo = info;
                                    break;
                                }
                                if (newInfo != null)
                                {
                                    lines[i] = newInfo.NewTextualLink;
                                    textCell.SetLinkReference(i, newInfo.ObjectID);
                                    cellChanged = true;
                                }
                            }

                            // Content is reassigned only when a line changed, with the original
                            // separator, so untouched cells keep their exact text.
                            if (cellChanged)
                                cell.Content = String.Join(Environment.NewLine, lines);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion FixedTexts methods

        #region Sub-Table Methods

        public Table2D GetSubTable(int startRow, int startColumn, int endRow, int endColumn)
        {
            return GetSubTable(new Range(startRow, startColumn, endRow, endColumn));
        }

        /// <summary>
        /// Expands the range until no merged cell is cut, then builds a table of that size and
        /// copies rows, columns, cells and the images those cells use, in that order. An invalid
        /// range or any exception gives null.
        /// </summary>
        public Table2D GetSubTable(Range range)
        {
            try
            {
                if (IsValidRange(range))
                {
                    var resultRange = CorrectRangeSoThatItFullyContainsMergedCells(range);
                    var subTable = Create(resultRange.RowCount, resultRange.ColumnCount);

                    CopyRowsTo(resultRange, subTable);
                    CopyColumnsTo(resultRange, subTable);
                    CopyCellsTo(resultRange, subTable);
                    CopyEmbeddedImagesTo(subTable);

                    return subTable;
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Returns a copy of the area about to be overwritten, taken before any change, or null
        /// when CheckInsertSubTable rejects the insert. In content-only mode only content, link
        /// flag and background image reach existing main cells, leaving formatting and merges
        /// alone; otherwise whole cells are placed with SetCell, merges included.
        /// </summary>
        public Table2D InsertSubTable(Table2D subTable, Position insertionPosition, bool pasteContentOnly = false)
        {
            try
            {
                Range insertionRange;
                bool contentOnly;

                if (CheckInsertSubTable(subTable, insertionPosition, out insertionRange, out contentOnly) ==
                    ModificationResult.Success)
                {
                    var oldTable = GetSubTable(insertionRange);
                    foreach (var position in subTable.MainCellPositions)
                    {
                        if (pasteContentOnly || contentOnly)
                        {
                            if (IsValidMainCell(insertionPosition.Offset(position)))
                            {
                                var sourceCell = subTable.GetMainCell(position);
                                var targetCell = GetMainCell(insertionPosition.Offset(position));
                                targetCell.Content = sourceCell.CopyContent();
                                targetCell.IsLink = sourceCell.IsLink;
                                targetCell.BackgroundImage = sourceCell.BackgroundImage;
                            }
                        }
                        else
                            SetCell(insertionPosition.Offset(position), subTable.GetMainCell(position));
                    }
                    return oldTable;
                }
            }
            catch (Exception)
            {
            }

            return null;
        }

        /// <summary>
        /// Decides how a paste fits. The target range has the sub-table's size; if it cuts a merged
        /// cell, or runs past the grid, a sub-table with exactly one main cell falls back to
        /// content-only, while larger ones are refused. Example: a sub-table holding one 2 by 2
        /// merged cell pasted at the last column exceeds the grid, so only its content goes into
        /// the single target cell.
        /// </summary>
        private ModificationResult CheckInsertSubTable(Table2D subTable, Position insertionPosition, out Range insertionRange,
                                      out bool contentOnly)
        {
            contentOnly = false;
            insertionRange = new Range(insertionPosition, insertionPosition);
            if (subTable == null) return ModificationResult.InvalidArguments;
            if (!IsValidPosition(insertionPosition)) return ModificationResult.InvalidInsertionPosition;

            int cellNumbers = 0;
            // Counts main-cell positions with entries. A merged sub-table counts its merged cell
            // once, so a single merged cell behaves like a single plain cell here.
            foreach (var position in subTable.MainCellPositions) cellNumbers++;

            insertionRange = new Range(insertionPosition,
                                       insertionPosition.Offset(subTable.Rows.Count - 1,
                                                                subTable.Columns.Count - 1));
            // Runs before the bounds check; positions outside the grid make GetMainCell return
            // null and are skipped, so an overrunning range is judged only on the part inside the
            // grid.
            var correctedRange = CorrectRangeSoThatItFullyContainsMergedCells(insertionRange);
            if (insertionRange != correctedRange)
            {
                if (cellNumbers == 1)
                    contentOnly = true;
                else
                    return ModificationResult.NotPossibleWithMergedCells;
            }

            if (!IsValidRange(insertionRange))
            {
                if (cellNumbers == 1)
                {
                    insertionRange = new Range(insertionPosition, insertionPosition);
                    contentOnly = true;
                }
                else
                    return ModificationResult.NotEnoughSpaceAtTarget;
            }

            return ModificationResult.Success;
        }

        public ModificationResult CanInsertSubTable(Table2D subTable, Position insertionPosition)
        {
            Range insertionRange;
            bool contentOnly;
            return CheckInsertSubTable(subTable, insertionPosition, out insertionRange, out contentOnly);
        }

        /// <summary>
        /// Row copies are bound to the sub-table through CreateCopy(subTable) and shifted to start
        /// at 0. Example: rows 3 to 5 become rows 0 to 2.
        /// </summary>
        private void CopyRowsTo(Range range, Table2D subTable)
        {
            var startPosition = range.Start;
            for (int row = startPosition.Row; row <= range.End.Row; row++)
                subTable.Rows[row - range.Start.Row] = Rows[row].CreateCopy(subTable);
        }

        private void CopyColumnsTo(Range range, Table2D subTable)
        {
            var startPosition = range.Start;
            for (int column = startPosition.Column; column <= range.End.Column; column++)
                subTable.Columns[column - range.Start.Column] = Columns[column].CreateCopy();
        }

        /// <summary>
        /// SubCells are skipped because SetCell rebuilds them from each merged cell copied into the
        /// sub-table. The range is assumed to contain every merged cell whole, which the correction
        /// done by GetSubTable guarantees.
        /// </summary>
        private void CopyCellsTo(Range subTableRange, Table2D subTable)
        {
            foreach (var position in subTableRange.Positions)
            {
                if (!IsSubCell(position))
                    subTable.SetCell(position.Offset(-subTableRange.Start), GetMainCell(position).CreateCopy());
            }
        }

        /// <summary>
        /// Copies each binary-referenced background image from this table's ImageManager into the
        /// sub-table's under the same reference name, once per cell that uses it.
        /// </summary>
        private void CopyEmbeddedImagesTo(Table2D subTable)
        {
            foreach (CellBase cell in subTable.MainCells)
            {
                var cellImage = cell.BackgroundImage;
                if (cellImage != null && cellImage.IsBinaryRef)
                    subTable.ImageManager.InsertEmbeddedImage(this.ImageManager.GetImage(cellImage), cellImage.BinaryRefName);
            }
        }

        /// <summary>
        /// Grows the range to cover every merged cell it touches, then repeats, because the growth
        /// can reach further merged cells. Example: range (1,1)-(1,1) lying in a merged cell at
        /// (0,0) spanning 2 rows and 2 columns becomes (0,0)-(1,1), and the next pass leaves it
        /// unchanged and returns it. Missing cells in the range are created as a side effect of
        /// GetMainCell, and an exception returns the input range.
        /// </summary>
        public Range CorrectRangeSoThatItFullyContainsMergedCells(Range range)
        {
            try
            {
                int startRow = range.StartRow;
                int startColumn = range.StartColumn;
                int endRow = range.EndRow;
                int endColumn = range.EndColumn;
                foreach (var position in range.Positions)
                {
                    var cell = GetMainCell(position);
                    if (cell == null) continue;
                    if (cell.Row < startRow) startRow = cell.Row;
                    if (cell.Column < startColumn) startColumn = cell.Column;
                    if (cell.Row + cell.RowSpan - 1 > endRow) endRow = cell.Row + cell.RowSpan - 1;
                    if (cell.Column + cell.ColSpan - 1 > endColumn) endColumn = cell.Column + cell.ColSpan - 1;
                }

                var correctedRange = new Range(startRow, startColumn, endRow, endColumn);
                if (range.Equals(correctedRange)) return correctedRange;

                return CorrectRangeSoThatItFullyContainsMergedCells(correctedRange);
            }
            catch (Exception)
            {
            }
            return range;
        }

        #endregion Sub-Table Methods

        #region Comparison

        /// <summary>
        /// Compares name (ordinal), the table style, every named style by name, rows, columns and
        /// the cell at every grid position. Ident and image data are not compared. GetMainCell is
        /// used on both tables, so unfilled positions get TextCells created in both while
        /// comparing.
        /// </summary>
        public bool IsEqualTo(Table2D table)
        {
            try
            {
                if (ReferenceEquals(table, null)) return false;
                if (ReferenceEquals(table, this)) return true;

                if (!string.Equals(this.Name, table.Name, StringComparison.Ordinal)) return false;

                if (this.CellStyle == null && table.CellStyle != null) return false;
                if (this.CellStyle != null && !this.CellStyle.IsEqualTo(table.CellStyle)) return false;

                if (m_CellStyles.Count != table.m_CellStyles.Count) return false;
                foreach (var styleName in m_CellStyles.Keys)
                {
                    if (!table.m_CellStyles.ContainsKey(styleName)) return false;
                    if (!m_CellStyles[styleName].IsEqualTo(table.m_CellStyles[styleName])) return false;
                }

                if (!Rows.IsEqualTo(table.Rows)) return false;
                if (!Columns.IsEqualTo(table.Columns)) return false;

                for (int row = 0; row < Rows.Count; row++)
                {
                    for (int column = 0; column < Columns.Count; column++)
                    {
                        var cell = GetMainCell(row, column);
                        if (cell != null && !cell.IsEqualTo(table.GetMainCell(row, column), true)) return false;
                    }
                }

                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        #endregion Comparison

        #region CircFile Handling

        /// <summary>
        /// Exports this table to a separate drawing document and grafts it into circDoc: symbols
        /// are renumbered and appended to symbolSectionNode, then the first macro, or group when
        /// asGroupObject is set, is moved by (x, y), pointed at the new symbol numbers, given
        /// linked values and appended to circuitObjectsNode. Failures stop silently, leaving
        /// whatever was already appended.
        /// </summary>
        public void AppendToCircFile(XmlDocument circDoc, XmlElement symbolSectionNode, XmlElement circuitObjectsNode, double x, double y, bool preview, bool asGroupObject)
        {
            try
            {
                var tableCircDoc = GetTableDefinitionCirc(preview, asGroupObject);
                var symbolMapping = new Dictionary<string, string>();
                // New numbers start 1000 above the highest number in either document. Example: if
                // the last symbols are sym12 and sym3, the counter starts at 1012 and the first
                // copied symbol becomes sym1013.
                var currentMaximumSymbolNumber = DetermineMaximumSymbolNumber(circDoc, tableCircDoc) + 1000;

                // append symbol graphics
                var tableSymbolXPath = string.Format("{0}/{1}[@{2}='{3}']/{4}", XmlNames.Root, XmlNames.Section, XmlNames.Type, XmlNames.SymbolGraphics, XmlNames.Symbol);
                var tableSymbolNodes = tableCircDoc.SelectNodes(tableSymbolXPath);
                foreach (XmlNode tableSymbolNode in tableSymbolNodes)
                {
                    var symbolNode = circDoc.ImportNode(tableSymbolNode, true);
                    currentMaximumSymbolNumber++;
                    var symbolRef = FTXMLHelper.GetAttribute(symbolNode, XmlNames.Ident);
                    var newSymbolRef = "sym" + currentMaximumSymbolNumber;
                    // Maps the exported ident to the new one for ReplaceSymbolNumbers. Two
                    // exported symbols with the same ident make Add throw, which ends the whole
                    // append.
                    symbolMapping.Add(symbolRef, newSymbolRef);
                    symbolNode.Attributes.SetNamedItem(FTXMLHelper.CreateAttribute(circDoc, XmlNames.Ident, newSymbolRef));
                    symbolSectionNode.AppendChild(symbolNode);
                }

                // append macro
                string tableMacroParentXPath = string.Format("{0}/{1}[@{2}='{3}']/", XmlNames.Root, XmlNames.Section, XmlNames.Type, XmlNames.CircuitObjects);
                if (asGroupObject)
                    tableMacroParentXPath += XmlNames.Group;
                else
                    tableMacroParentXPath += XmlNames.Macro;

                var tableMacroNode = tableCircDoc.SelectSingleNode(tableMacroParentXPath);
                if (tableMacroNode != null)
                {
                    var macroNode = circDoc.ImportNode(tableMacroNode, true);
                    // Renumbering comes before ApplyLinkedValues, whose lookup in circDoc uses the
                    // new idents; it finds them there when symbolSectionNode belongs to circDoc.
                    OffsetCoordinates(macroNode, x, y, true);
                    ReplaceSymbolNumbers(macroNode, symbolMapping, true);
                    ApplyLinkedValues(macroNode, circDoc);
                    circuitObjectsNode.AppendChild(macroNode);
                    // Each direct child of the imported macro gets a user-data element with one
                    // attribute named "$DRAWINGFRAME_FIXED" set to true.
                    foreach (XmlNode childNode in macroNode.ChildNodes)
                    {
                        XmlElement userData = circDoc.CreateElement(XmlNames.UserData);
                        childNode.AppendChild(userData);
                        XmlElement attribute = circDoc.CreateElement(XmlNames.attribute);
                        userData.AppendChild(attribute);
                        attribute.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, XmlNames.name, "$DRAWINGFRAME_FIXED"));
                        attribute.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, XmlNames.value, true));
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// On failure the empty document is returned, so the XPath queries in AppendToCircFile
        /// match nothing and nothing is appended.
        /// </summary>
        private XmlDocument GetTableDefinitionCirc(bool preview, bool asGroupObject)
        {
            var tableCircDoc = new XmlDocument();
            try
            {
                var exportParams = new ToCircExportParams();
                // The using block disposes the exported stream once XmlDocument.Load has read it.
                using (MemoryStream stream = TableExporter.ExportAsClassicFTTableCirc(this, ref exportParams, preview, false, asGroupObject, true))
                {
                    tableCircDoc.Load(stream);
                }
            }
            catch (Exception)
            {
            }
            return tableCircDoc;
        }

        /// <summary>
        /// Turns text boxes with a background image inside the exported group into component
        /// elements. Each one's symbol gets its text replaced by an img element sized to the
        /// rendered image and centred on the symbol origin.
        /// </summary>
        private void ConvertImageTextBoxesToComponents(XmlDocument circDoc)
        {
            // wandle image-text-boxes in component-macros um:
            var xpath = "evvivan/section[@type='circuit-objects']/group/text-box[@bg-image]";
            var nodes = circDoc.SelectNodes(xpath);
            foreach (XmlNode srcTextBoxNode in nodes)
            {
                var componentNode = RenameXmlNode(srcTextBoxNode, XmlNames.Component);
                var backgroundImageString = FTXMLHelper.GetAttribute(componentNode, XmlNames.BackgroundImage);
                var symbolRef = FTXMLHelper.GetAttribute(componentNode, XmlNames.SymbolRef);

                // Zoom unless the size-mode attribute equals the Stretch enum name, ignoring case;
                // any other value, or none, gives Zoom.
                var backgroundImageSizeMode = ImageSizeMode.Zoom;
                var sizeModeString = FTXMLHelper.GetAttribute(componentNode, XmlNames.BackgroundImageSizeMode);
                if (string.Equals(sizeModeString, Enum.GetName(typeof(ImageSizeMode), ImageSizeMode.Stretch), StringComparison.OrdinalIgnoreCase)) backgroundImageSizeMode = ImageSizeMode.Stretch;

                componentNode.Attributes.RemoveNamedItem(XmlNames.AutoSize);
                componentNode.Attributes.RemoveNamedItem(XmlNames.IsLink);
                componentNode.Attributes.RemoveNamedItem(XmlNames.BackgroundImage);

                var symbolPathExpression = "evvivan/section[@type='symbol-graphics']/symbol[@ident='" + symbolRef + "']";
                var symbolNode = circDoc.SelectSingleNode(symbolPathExpression);
                if (symbolNode != null)
                {
                    double width;
                    FTXMLHelper.GetAttribute(symbolNode, XmlNames.Width, out width);
                    double height;
                    FTXMLHelper.GetAttribute(symbolNode, XmlNames.Height, out height);

                    XmlElement imageNode = circDoc.CreateElement(XmlNames.Image);
                    // Values starting with "bin" are treated as references into the binary data;
                    // any other value is treated as a file name.
                    var cellImage = new CellImage { IsBinaryRef = backgroundImageString.StartsWith("bin"), SizeMode = backgroundImageSizeMode };
                    if (cellImage.IsBinaryRef)
                        cellImage.BinaryRefName = backgroundImageString;
                    else
                        cellImage.FileName = backgroundImageString;

                    // The image is rendered at the symbol's width and height, truncated to
                    // integers, and disposed as soon as its size is read.
                    Size imageSize;
                    using (var image = ImageManager.GetImage(cellImage,
                                                              new Size((int)width, (int)height)))
                    {
                        imageSize = image.Size;
                    }

                    // Negative half sizes centre the image on the symbol origin. Example: a 40 by
                    // 20 image gets x1 = -20 and y1 = -10.
                    imageNode.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, XmlNames.X1, -imageSize.Width / 2d));
                    imageNode.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, XmlNames.Y1, -imageSize.Height / 2d));

                    imageNode.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, XmlNames.Width, imageSize.Width));
                    imageNode.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, XmlNames.Height, imageSize.Height));

                    if (cellImage.IsBinaryRef)
                        imageNode.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, XmlNames.BinaryRef, backgroundImageString));
                    else
                        imageNode.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, XmlNames.Source, backgroundImageString));

                    var textNode = symbolNode.SelectSingleNode(XmlNames.SymbolLayer + "/" + XmlNames.Text);
                    if (textNode != null)
                        textNode.ParentNode.ReplaceChild(imageNode, textNode);
                }
            }
        }

        /// <summary>
        /// XmlNode names cannot be changed in place, so a new element takes the old one's
        /// attributes and deep-cloned children and replaces it in the parent. Cloning leaves the
        /// source's ChildNodes untouched while they are enumerated. Gives null for a node without a
        /// document or parent.
        /// </summary>
        private static XmlNode RenameXmlNode(XmlNode sourceNode, string targetName)
        {
            try
            {
                if (sourceNode == null) return null;
                if (sourceNode.OwnerDocument == null) return null;
                if (sourceNode.ParentNode == null) return null;

                var targetNode = sourceNode.OwnerDocument.CreateElement(targetName);

                // copy attributes
                foreach (XmlAttribute attr in sourceNode.Attributes)
                    targetNode.SetAttribute(attr.Name, attr.Value);

                // copy child-nodes
                foreach (XmlNode childNode in sourceNode.ChildNodes)
                    targetNode.AppendChild(childNode.CloneNode(true));

                // use new node instead of old node
                sourceNode.ParentNode.ReplaceChild(targetNode, sourceNode);

                return targetNode;
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Rewrites the symbol-ref attribute wherever the mapping knows its value and, when asked,
        /// recurses into all descendants. An exception at one node ends that node's subtree
        /// silently.
        /// </summary>
        private void ReplaceSymbolNumbers(XmlNode node, Dictionary<string, string> symbolNumberMapping, bool applytoChilds)
        {
            try
            {
                var symbolRef = FTXMLHelper.GetAttribute(node, XmlNames.SymbolRef);
                if (symbolNumberMapping.ContainsKey(symbolRef))
                    node.Attributes.SetNamedItem(FTXMLHelper.CreateAttribute(node.OwnerDocument, XmlNames.SymbolRef, symbolNumberMapping[symbolRef]));
                if (applytoChilds && node.HasChildNodes)
                {
                    foreach (XmlNode childNode in node.ChildNodes)
                        ReplaceSymbolNumbers(childNode, symbolNumberMapping, applytoChilds);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Searches for a symbol-graphics section anywhere in each document and takes the larger of
        /// the two highest numbers, with 0 on failure.
        /// </summary>
        private int DetermineMaximumSymbolNumber(XmlDocument circDoc, XmlDocument tableCircDoc)
        {
            try
            {
                string xpath = string.Format("//{0}[@type='{1}']", XmlNames.Section, XmlNames.SymbolGraphics);
                var circDocSymbolSectionNode = circDoc.SelectSingleNode(xpath);
                var circDocMaxNumber = GetMaxSymbolNumber(circDocSymbolSectionNode);
                var tableCircDocSymbolSectionNode = tableCircDoc.SelectSingleNode(xpath);
                var tableCircDocMaxNumber = GetMaxSymbolNumber(tableCircDocSymbolSectionNode);
                return Math.Max(circDocMaxNumber, tableCircDocMaxNumber);
            }
            catch (Exception)
            {
            }

            return 0;
        }

        /// <summary>
        /// Reads only the section's last child, so it gives the highest number only when symbols
        /// are in ascending order. Example: ident "sym57" gives 57, while "sym" followed by
        /// letters, or a missing ident, gives 0.
        /// </summary>
        private int GetMaxSymbolNumber(XmlNode symbolSectionNode)
        {
            try
            {
                if (symbolSectionNode != null && symbolSectionNode.HasChildNodes)
                {
                    var lastSymbol = symbolSectionNode.LastChild;
                    var ident = FTXMLHelper.GetAttribute(lastSymbol, XmlNames.Ident);
                    int number;
                    if (!string.IsNullOrEmpty(ident) && ident.StartsWith("sym") && int.TryParse(ident.Substring(3), out number))
                        return number;
                }
            }
            catch (Exception)
            {
            }
            return 0;
        }

        /// <summary>
        /// Adds the offsets to x1 and y1 wherever they parse as numbers and leaves nodes without
        /// them unchanged, recursing into all descendants when asked.
        /// </summary>
        private void OffsetCoordinates(XmlNode node, double xOffset, double yOffset, bool applytoChilds)
        {
            if (node != null)
            {
                double x1;
                if (FTXMLHelper.GetAttribute(node, XmlNames.X1, out x1))
                {
                    var newX1 = x1 + xOffset;
                    node.Attributes.SetNamedItem(FTXMLHelper.CreateAttribute(node.OwnerDocument, XmlNames.X1, newX1));
                }
                double y1;
                if (FTXMLHelper.GetAttribute(node, XmlNames.Y1, out y1))
                {
                    var newY1 = y1 + yOffset;
                    node.Attributes.SetNamedItem(FTXMLHelper.CreateAttribute(node.OwnerDocument, XmlNames.Y1, newY1));
                }

                if (applytoChilds && node.HasChildNodes)
                {
                    foreach (XmlNode childNode in node.ChildNodes)
                        OffsetCoordinates(childNode, xOffset, yOffset, applytoChilds);
                }
            }
        }

        /// <summary>
        /// Only direct text-box children that carry an is-link attribute are handled. Each takes
        /// the text of its symbol from the given document; InnerXml keeps markup and escaped
        /// characters, and empty text leaves the value attribute unchanged.
        /// </summary>
        private void ApplyLinkedValues(XmlNode tableMacroNode, XmlDocument tableCircDoc)
        {
            var xpath = string.Format("text-box[@{0}]", XmlNames.IsLink);
            XmlNodeList nodes = tableMacroNode.SelectNodes(xpath);
            foreach (XmlNode node in nodes)
            {
                var symbolRef = FTXMLHelper.GetAttribute(node, XmlNames.SymbolRef);
                // The ident is placed inside single quotes, so an ident containing a quote makes
                // SelectSingleNode throw.
                var symbolXpath = string.Format("//{0}[@{1}='{2}']//{3}", XmlNames.Symbol, XmlNames.Ident, symbolRef, XmlNames.Text);
                var tableSymbolNode = tableCircDoc.SelectSingleNode(symbolXpath);
                if (tableSymbolNode != null)
                {
                    var content = tableSymbolNode.InnerXml;
                    if (!string.IsNullOrEmpty(content))
                        node.Attributes.SetNamedItem(FTXMLHelper.CreateAttribute(node.OwnerDocument, XmlNames.Value, content));
                }
            }
        }

        #endregion CircFile Handling

        #region Style Handling

        /// <summary>
        /// Always registers a new style, replacing any existing style of that name. Null or empty
        /// names give null and change nothing.
        /// </summary>
        public CellStyle CreateStyle(string name)
        {
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    var style = new CellStyle(name);
                    if (m_CellStyles == null) m_CellStyles = new Dictionary<string, CellStyle>();
                    m_CellStyles[name] = style;
                    return style;
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        public CellStyle GetStyle(string name)
        {
            try
            {
                if (!string.IsNullOrEmpty(name) &&
                    m_CellStyles != null &&
                    m_CellStyles.ContainsKey(name))
                    return m_CellStyles[name];
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Stores the given object, not a copy, so later changes to it show in this table. Null or
        /// unnamed styles are ignored.
        /// </summary>
        public void AddOrUpdateStyle(CellStyle cellStyle)
        {
            try
            {
                if (m_CellStyles == null) m_CellStyles = new Dictionary<string, CellStyle>();
                if (cellStyle != null && !string.IsNullOrEmpty(cellStyle.Name))
                    m_CellStyles[cellStyle.Name] = cellStyle;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Stores what each style's CreateCopy returns, replacing same-named styles here and
        /// keeping styles that exist only in this table.
        /// </summary>
        public void CopyStylesFrom(Table2D other)
        {
            try
            {
                foreach (var style in other.m_CellStyles.Values)
                    AddOrUpdateStyle(style.CreateCopy());
            }
            catch (Exception)
            {
            }
        }

        #endregion Style Handling

        #region Merge & Split Cells

        public Dictionary<Position, CellBase> Merge(int startRow, int startColumn, int endRow, int endColumn)
        {
            return Merge(new Range(startRow, startColumn, endRow, endColumn));
        }

        /// <summary>
        /// Turns the range into one cell at its top-left. The main cells it covers, other than the
        /// first, are returned keyed by position so Split can restore them. An invalid range gives
        /// an empty dictionary and changes nothing.
        /// </summary>
        public Dictionary<Position, CellBase> Merge(Range range)
        {
            var preservedCells = new Dictionary<Position, CellBase>();
            try
            {
                if (!IsValidRange(range)) return preservedCells;

                var mainCell = GetMainCell(range.Start);
                if (mainCell == null) return preservedCells;

                // Wenn die Zeilen/Spalten-Breite größer als 1 beträgt, muss die zusätzliche(n) Zeilen/Spalte(n) ohne Rahmen (BorderStyle.None) sein.
                if (range.RowCount > 1)
                {
                    mainCell.Borders.Left = null;
                    mainCell.Borders.Right = null;
                }
                if (range.ColumnCount > 1)
                {
                    mainCell.Borders.Top = null;
                    mainCell.Borders.Bottom = null;
                }

                // Hauptzelle auf die neue Zeilen- u. Spaltenbreite anpassen
                mainCell.Resize(range.RowCount, range.ColumnCount);

                CreateSubCells(mainCell, preservedCells);
            }
            catch (Exception)
            {
            }

            return preservedCells;
        }

        /// <summary>
        /// Fills every covered position except the top-left with a new SubCell pointing at the
        /// merged cell. When a dictionary is given, the main cell found there is recorded first;
        /// unfilled positions get a TextCell created and recorded by GetMainCell.
        /// </summary>
        private void CreateSubCells(CellBase mergedCell, Dictionary<Position, CellBase> preservedCells)
        {
            var mergedCellRange = new Range(mergedCell.Row, mergedCell.Column, mergedCell.Row + mergedCell.RowSpan - 1,
                                            mergedCell.Column + mergedCell.ColSpan - 1);
            foreach (var position in mergedCellRange.Positions)
            {
                if (position == mergedCellRange.Start) continue;

                if (preservedCells != null && IsValidMainCell(position))
                    preservedCells.Add(position, GetMainCell(position));
                AssignCellToArray(position, new SubCell(mergedCell));
            }
        }

        /// <summary>
        /// Resets the merged cell to 1 by 1 and refills every other covered position with SetCell,
        /// which stores a copy. The refill uses the preserved cell from Merge when one exists,
        /// otherwise a new TextCell. Without preserved cells the new cells inherit the background
        /// and outer borders on their edges. Example: a 2 by 2 cell at (0,0) gives (0,1) top and
        /// right, (1,0) left and bottom, (1,1) right and bottom, and the main cell loses bottom and
        /// right.
        /// </summary>
        public bool Split(Position position, Dictionary<Position, CellBase> preservedCells)
        {
            try
            {
                if (!IsValidPosition(position)) return false;

                var cell = GetMainCell(position);
                var cellRange = new Range(cell.Row, cell.Column, cell.Row + cell.RowSpan - 1, cell.Column + cell.ColSpan - 1);
                // The cell's span is read before Resize(1, 1) changes it; afterwards the range
                // could not be rebuilt.
                var modPositions = new List<Position>(cellRange.Positions);
                modPositions.Remove(position);
                
                cell.Resize(1, 1);
                foreach (var modPosition in modPositions)
                {
                    CellBase modCell;
                    if (preservedCells != null && preservedCells.ContainsKey(modPosition))
                        modCell = preservedCells[modPosition];
                    else
                        modCell = new TextCell();

                    if (preservedCells == null)
                    {
                        modCell.BackgroundColor = cell.BackgroundColor;
                        if (modPosition.Column == cellRange.Start.Column && cell.Borders.IsLeftActive)
                            modCell.Borders.Left = cell.Borders.Left;
                        if (modPosition.Column == cellRange.End.Column && cell.Borders.IsRightActive)
                            modCell.Borders.Right = cell.Borders.Right;
                        if (modPosition.Row == cellRange.Start.Row && cell.Borders.IsTopActive)
                            modCell.Borders.Top = cell.Borders.Top;
                        if (modPosition.Row == cellRange.End.Row && cell.Borders.IsBottomActive)
                            modCell.Borders.Bottom = cell.Borders.Bottom;
                    }

                    SetCell(modPosition, modCell);
                }

                if (preservedCells == null)
                {
                    if (cellRange.End.Row - cellRange.Start.Row > 0)
                        cell.Borders.Bottom = null;
                    if (cellRange.End.Column - cellRange.Start.Column > 0)
                        cell.Borders.Right = null;
                }

                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }
        #endregion Merge & Split Cells

        #region Clear and default setting methods

        /// <summary>
        /// Empties rows, columns, styles and both cell maps. SetDefaultStyle recreates the style
        /// under the current style name, which may be a name loaded earlier rather than "default".
        /// </summary>
        private void Clear()
        {
            try
            {
                this.Rows.Clear();
                this.Columns.Clear();
                if (m_CellStyles != null) m_CellStyles.Clear();
                else m_CellStyles = new Dictionary<string, CellStyle>();

                SetDefaultStyle();

                m_Cells.Clear();
                m_CellPositionsHash.Clear();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Each access goes through the CellStyle getter, so the first one creates the style if it
        /// is missing and the rest change that same object.
        /// </summary>
        private void SetDefaultStyle()
        {
            this.CellStyle.FillColor = Color.Transparent;
            this.CellStyle.FontColor = Color.Black;
            this.CellStyle.BorderColor = Color.Black;
            this.CellStyle.FontFamily = "Arial";
            this.CellStyle.FontHeightInPoints = 10;
            this.CellStyle.FontStyle = FontStyle.Regular;
            this.CellStyle.AutoWrapText = false;
        }
        #endregion Clear methods

        #region XML Interaction methods

        /// <summary>
        /// Writes the full document: no tilde replacement, hidden columns included, binary data
        /// included, all rows, and internal link references on. An empty string means the export
        /// threw.
        /// </summary>
        public string WriteToString()
        {
            try
            {
                var xmlResultDocument = ToXmlDocument();
                return xmlResultDocument.OuterXml;
            }
            catch (Exception)
            {
            }
            return "";
        }

        public string WriteToString(bool replaceTildeTextsAndVariables, bool excludeHiddenColumns, bool exportInternalLinkReferences)
        {
            try
            {
                int exportedRowCount;
                // All rows are written; rowCount -1 tells GetExportRange to run to the last row.
                // The binary-data section is always included here.
                var xmlResultDocument = ToXmlDocument(replaceTildeTextsAndVariables, excludeHiddenColumns, false, 0, -1, out exportedRowCount, exportInternalLinkReferences);
                return xmlResultDocument.OuterXml;
            }
            catch (Exception)
            {
            }
            return "";
        }

        /// <summary>
        /// Unlike the public ToXmlElement overloads, which default exportInternalLinkReferences to
        /// false, this turns it on.
        /// </summary>
        public XmlDocument ToXmlDocument()
        {
            int exportedRowCount;
            return ToXmlDocument(false, false, false, 0, -1, out exportedRowCount, true);
        }

        /// <summary>
        /// Adds an XML declaration and an evvivan root carrying creator and version attributes. If
        /// the element cannot be built, the document holds only the declaration. exportedRowCount
        /// reports how many rows the tables section covers, after merged-cell expansion.
        /// </summary>
        public XmlDocument ToXmlDocument(bool replaceTildeTextsAndVariables, bool excludeHiddenColumns, bool doNotExportBinaryDataSection, int startRow, int rowCount, out int exportedRowCount, bool exportInternalLinkReferences)
        {
            exportedRowCount = 0;
            var doc = new XmlDocument();
            try
            {
                var xmlDeclaration = doc.CreateXmlDeclaration("1.0", "utf-8", null);
                doc.AppendChild(xmlDeclaration);
                var rootNode = ToXmlElement(doc, XmlNames.Root
                                                 , replaceTildeTextsAndVariables
                                                 , excludeHiddenColumns
                                                 , doNotExportBinaryDataSection
                                                 , startRow
                                                 , rowCount
                                                 , out exportedRowCount, exportInternalLinkReferences);
                if (rootNode != null)
                {
                    rootNode.AddAttribute(XmlNames.Creator, XmlNames.CreatorName);
                    rootNode.AddAttribute(XmlNames.Version, XmlNames.VersionNumber);
                    doc.AppendChild(rootNode);
                }
            }
            catch (Exception)
            {
            }
            return doc;
        }

        public XmlElement ToXmlElement(XmlDocument doc, string tableNodeName)
        {
            return ToXmlElement(doc, tableNodeName, false);
        }

        public XmlElement ToXmlElement(XmlDocument doc, string tableNodeName, bool exportInternalLinkReferences)
        {
            int exportedRowCount;
            return ToXmlElement(doc, tableNodeName, false, false, false, 0, -1, out exportedRowCount, exportInternalLinkReferences);
        }

        /// <summary>
        /// Writes the sections in the order Load reads them: styles, optional binary data, tables,
        /// then anything a subclass adds. Null doc or an empty element name gives null.
        /// </summary>
        private XmlElement ToXmlElement(XmlDocument doc, string tableNodeName, bool translateTildeTexts, bool excludeHiddenColumns, bool doNotExportBinaryDataSection, int startRow, int rowCount, out int exportedRowCount, bool exportInternalLinkReferences)
        {
            exportedRowCount = 0;
            try
            {
                if (doc == null || string.IsNullOrEmpty(tableNodeName)) return null;

                var mainNode = doc.CreateElement(tableNodeName);

                // F_ID ident
                if (!string.IsNullOrEmpty(this.Ident)) mainNode.AddAttribute(XmlNames.Ident, this.Ident);

                // F_ID styles
                var stylesNode = CreateStylesSection(doc);
                if (stylesNode != null) mainNode.AppendChild(stylesNode);

                if (!doNotExportBinaryDataSection)
                {
                    // F_ID binary-data
                    var binaryDataNode = this.CreateBinaryDataSection(doc);
                    if (binaryDataNode != null) mainNode.AppendChild(binaryDataNode);
                }

                // F_ID tables
                var tablesNode = CreateTablesSection(doc, translateTildeTexts, excludeHiddenColumns, startRow, rowCount, out exportedRowCount, exportInternalLinkReferences);
                if (tablesNode != null) mainNode.AppendChild(tablesNode);

                AppendAdditionalSections(doc, mainNode, translateTildeTexts, excludeHiddenColumns);

                return mainNode;
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Hook for subclasses to write more sections; the base writes nothing.
        /// LoadAdditionalSections is its reading counterpart.
        /// </summary>
        protected virtual void AppendAdditionalSections(XmlDocument circDoc, XmlNode tableNode,
           bool translateTildeTexts, bool excludeHiddenColumns)
        {
        }

        /// <summary>
        /// A style is written only when its Save returns true; the rest are left out without
        /// notice.
        /// </summary>
        private XmlElement CreateStylesSection(XmlDocument circDoc)
        {
            try
            {
                if (circDoc != null)
                {
                    // evvivan create root element
                    var sectionNode = circDoc.CreateElement(XmlNames.Section);
                    sectionNode.AddAttribute(XmlNames.Type, XmlNames.Styles);

                    foreach (CellStyle style in m_CellStyles.Values)
                    {
                        var styleNode = circDoc.CreateElement(XmlNames.Style);
                        if (style.Save(styleNode)) sectionNode.AppendChild(styleNode);
                    }

                    return sectionNode;
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Only images referenced by main cells, hidden columns included, are written. A reference
        /// used by several cells appears once per cell in the key list passed to
        /// AppendEmbeddedImages.
        /// </summary>
        private XmlElement CreateBinaryDataSection(XmlDocument circDoc)
        {
            try
            {
                if (circDoc != null)
                {
                    // evvivan create root element
                    var binaryDataNode = circDoc.CreateElement(XmlNames.Section);
                    binaryDataNode.AddAttribute(XmlNames.Type, XmlNames.BinaryData);

                    var imageReferenceKeys = new List<string>();

                    // collect all image references used in the table
                    foreach (CellBase cell in MainCells)
                    {
                        if (cell.BackgroundImage != null && cell.BackgroundImage.IsBinaryRef)
                            imageReferenceKeys.Add(cell.BackgroundImage.BinaryRefName);
                    }

                    // export all used images as "bin-data" to node "fluidtoos/section[type=binary-data]/images"
                    this.ImageManager.AppendEmbeddedImages(binaryDataNode, imageReferenceKeys.ToArray());

                    return binaryDataNode;
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Columns are written in full whatever the row window; only rows and cells are limited to
        /// the export range. An invalid start row leaves exportedRowCount at 0.
        /// </summary>
        private XmlElement CreateTablesSection(XmlDocument circDoc, bool translateTildeTexts, bool excludeHiddenColumns, int startRow, int rowCount, out int exportedRowCount, bool exportInternalLinkReferences)
        {
            exportedRowCount = 0;
            try
            {
                if (circDoc != null)
                {
                    var sectionNode = circDoc.CreateElement(XmlNames.Section);
                    sectionNode.AddAttribute(XmlNames.Type, XmlNames.Tables);

                    var tableNode = circDoc.CreateElement(XmlNames.Table);
                    if (!string.IsNullOrEmpty(this.Name)) tableNode.AddAttribute(XmlNames.TableName, this.Name);
                    if (this.CellStyle != null && !string.IsNullOrEmpty(this.CellStyle.Name))
                        tableNode.AddAttribute(XmlNames.Style, this.CellStyle.Name);
                    sectionNode.AppendChild(tableNode);

                    // The range is computed once and used for both Rows.Save and AppendCells, so
                    // the row elements and the cells filled into them cover the same rows.
                    var range = GetExportRange(startRow, rowCount);
                    if (IsValidRange(range)) exportedRowCount = range.RowCount;

                    this.AppendBorders(circDoc, tableNode);
                    Columns.Save(tableNode, excludeHiddenColumns);
                    Rows.Save(tableNode, range.StartRow, range.EndRow);
                    this.AppendCells(tableNode, translateTildeTexts, excludeHiddenColumns, range.StartRow, exportInternalLinkReferences);
                    return sectionNode;
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// An invalid start row gives an invalid range, (-1,0)-(-1,0). A count of zero or less, or
        /// one that runs past the last row, exports to the end. Merged cells can then widen the
        /// range past rowCount rows. Example: 10 rows, start 0 and count 4, with a cell at row 3
        /// spanning 3 rows, gives rows 0 to 5.
        /// </summary>
        private Range GetExportRange(int startRow, int rowCount)
        {
            if (!Rows.IsIndexValid(startRow)) return new Range(-1, 0, -1, 0);

            var start = startRow;
            var end = Rows.Count - 1;
            if (rowCount > 0 && Rows.IsIndexValid(start + rowCount - 1))
                end = start + rowCount - 1;

            var result = new Range(start, 0, end, Columns.Count - 1);
            return CorrectRangeSoThatItFullyContainsMergedCells(result);
        }

        /// <summary>
        /// Splits the rows into export pages and returns each page's first row. Each next page
        /// starts after the previous corrected range ends. Example: with the table above and
        /// rowCount 4, the starts are 0 and 6, the second page covering rows 6 to 9. An empty table
        /// gives an empty array.
        /// </summary>
        public int[] CalculateStartRowsForExportOf(int rowCount)
        {
            var startRows = new List<int>();
            try
            {
                int startRow = 0;
                do
                {
                    var range = GetExportRange(startRow, rowCount);
                    if (!IsValidRange(range)) break;

                    startRows.Add(startRow);
                    startRow = range.EndRow + 1;
                } while (startRow < Rows.Count);
            }
            catch (Exception)
            {
            }
            return startRows.ToArray();
        }
        
        /// <summary>
        /// Only checks its arguments; no border data is written.
        /// </summary>
        private void AppendBorders(XmlDocument circDoc, XmlNode table)
        {
            try
            {
                if (circDoc == null || table == null) return;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Fills the row elements already written by Rows.Save; element i belongs to table row
        /// startRow + i. Positions without an entry are saved as parentless SubCells, and whatever
        /// Save returns null for is left out. Without excludeHiddenColumns every column is passed
        /// to Save.
        /// </summary>
        private void AppendCells(XmlNode tableNode, bool translateTildeTexts, bool excludeHiddenColumns, int startRow, bool exportInternalLinkReferences)
        {
            try
            {
                XmlNodeList rows = tableNode.SelectNodes("rows/row");
                if (rows == null) return;

                if (!Rows.IsIndexValid(startRow)) return;
                for (int row = 0; row < rows.Count; row++)
                {
                    XmlNode tableRow = rows[row];
                    // Counts how many visible SubCells after a merged cell in this row still have
                    // to be dropped because the merged cell's own column is hidden.
                    int widthCorrection = 0;
                    for (int column = 0; column < this.Columns.Count; column++)
                    {
                        var position = new Position(startRow + row, column);
                        CellBase cell;
                        if (!m_Cells.TryGetValue(position, out cell)) cell = new SubCell(null);

                        int widthOffset = 0;

                        // hidden columns sollen nicht exportiert werden ... 
                        if (excludeHiddenColumns)
                        {
                            if (cell.ColSpan > 1)
                            {
                                // A merged cell keeps its element, but its written span shrinks by
                                // the hidden columns it covers. The SubCells of hidden columns are
                                // dropped below; when the cell's own column is hidden, one visible
                                // SubCell more is dropped, unless the whole span is hidden. Example:
                                // a cell spanning columns 2 to 4 with column 3 hidden is written with
                                // offset -1, column 3's SubCell is dropped and column 4's is written.
                                var hiddenColumnCountWithinCell = Columns.GetNumberOfHiddenColumnsBetween(column,
                                                                                                          column + cell.ColSpan -
                                                                                                          1);
                                if (hiddenColumnCountWithinCell > 0)
                                {
                                    widthOffset = -hiddenColumnCountWithinCell;
                                    if (!Columns[column].Visible && hiddenColumnCountWithinCell < cell.ColSpan) widthCorrection++;
                                }
                            }
                            else
                            {
                                // While widthCorrection is positive, SubCells of visible columns
                                // are dropped. A hidden column is dropped by its own visibility.
                                if (cell is SubCell && widthCorrection > 0 && Columns[column].Visible)
                                {
                                    widthCorrection--;
                                    continue;
                                }

                                if (!Columns[column].Visible)
                                    continue;
                            }
                        }

                        var cellNode = cell.Save(tableNode.OwnerDocument, translateTildeTexts, widthOffset, exportInternalLinkReferences);
                        if (cellNode != null)
                            tableRow.AppendChild(cellNode);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion XML Interaction methods

        #region Loading methods

        /// <summary>
        /// Gives false for an empty name, a missing or unreadable file, or content that fails to
        /// load.
        /// </summary>
        public bool Load(string fileName)
        {
            try
            {
                if (string.IsNullOrEmpty(fileName)) return false;

                using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    return Load(stream);
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Uses the Load extension from ValdeVan.Common.Extensions, which reports failure through
        /// its return value; the DTD flag it sets is not used here.
        /// </summary>
        public bool Load(Stream stream)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                bool unauthorizedAccessToDTDOccured;
                if (!doc.Load(stream, out unauthorizedAccessToDTDOccured)) return false;

                var rootNode = doc.SelectSingleNode(XmlNames.Root);
                var tableRootNode = doc.SelectSingleNode("//table-definition");
                // A evvivan document element is preferred. Otherwise the first table-definition
                // element anywhere in the document is used.
                if (rootNode != null) return Load(rootNode);
                if (tableRootNode != null)
                    return Load(tableRootNode);
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Clear runs first, so a failure part way leaves a partly loaded table. Styles load before
        /// the table data because the table style is looked up by name, and images come from the
        /// whole owner document, not just this node. The selection is cleared only after a complete
        /// load.
        /// </summary>
        public bool Load(XmlNode tableNode)
        {
            try
            {
                if (tableNode == null) return false;

                Clear();

                // F_ID ident
                this.Ident = tableNode.GetAttribute(XmlNames.Ident, "");

                // F_ID styles
                if (!LoadStyles(tableNode)) return false;
                if (!LoadEmbeddedImages(tableNode.OwnerDocument)) return false;
                if (!LoadTableData(tableNode)) return false;
                if (!LoadAdditionalSections(tableNode)) return false;
                if (this.Selection != null) this.Selection.Clear();
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        protected virtual bool LoadAdditionalSections(XmlNode tableNode)
        {
            return true;
        }

        /// <summary>
        /// Styles whose Load fails are skipped, and a later style with the same name replaces an
        /// earlier one. Only styles sections directly under the given node are read.
        /// </summary>
        private bool LoadStyles(XmlNode rootNode)
        {
            try
            {
                var xPath = XmlNames.Section + "[@" + XmlNames.Type + "='" + XmlNames.Styles + "']/" +
                            XmlNames.Style;
                var styles = rootNode.SelectNodes(xPath);
                if (styles == null) return true;

                foreach (XmlNode styleNode in styles)
                {
                    var style = new CellStyle(null);
                    if (style.Load(styleNode))
                        AddOrUpdateStyle(style);
                }
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// The first binary-data section anywhere in the document is used, even when the document
        /// holds several table definitions. The image manager is emptied even if none is found.
        /// </summary>
        private bool LoadEmbeddedImages(XmlDocument doc)
        {
            try
            {
                if (doc == null) return false;
                if (this.ImageManager == null) return false;
                this.ImageManager.Clear();
                var xpath = "//" + XmlNames.Section + "[@" + XmlNames.Type + "='" + XmlNames.BinaryData + "']";
                var binaryDataSection = doc.SelectSingleNode(xpath);
                if (binaryDataSection != null)
                    return this.ImageManager.LoadEmbeddedImages(binaryDataSection);
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Only the first table of the tables section is read. A node without one loads as an empty
        /// table and still counts as success.
        /// </summary>
        private bool LoadTableData(XmlNode rootNode)
        {
            try
            {
                // section[@type='tables']/table
                var xpath = XmlNames.Section + "[@" + XmlNames.Type + "='" + XmlNames.Tables + "']/" + XmlNames.Table;
                var table = rootNode.SelectSingleNode(xpath);
                if (table != null)
                {
                    this.Name = table.GetAttribute(XmlNames.TableName, "");

                    // A table style name found among the loaded styles becomes the table style.
                    // Otherwise the style under the current name is reset to the defaults.
                    CellStyle tableStyle = GetStyle(table.GetAttribute(XmlNames.Style, ""));
                    if (tableStyle != null) this.CellStyle = tableStyle;
                    else SetDefaultStyle();

                    if (!this.Columns.Load(table)) return false;
                    if (!this.Rows.Load(table)) return false;
                    if (!LoadCells(table)) return false;
                }
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// A cell's column is its position among its row's cell elements, not an attribute. SetCell
        /// silently skips cells beyond the column count and null results. A merged cell's SubCells
        /// can be overwritten by cell elements that follow it in the row.
        /// </summary>
        private bool LoadCells(XmlNode tableNode)
        {
            try
            {
                XmlNodeList rows = tableNode.SelectNodes("rows/row");
                for (int row = 0; row < rows.Count; row++)
                {
                    XmlNode tableRow = rows[row];
                    string xpath = "cell";
                    XmlNodeList cellNodes = tableRow.SelectNodes(xpath);
                    if (cellNodes != null && cellNodes.Count > 0)
                    {
                        for (int column = 0; column < cellNodes.Count; column++)
                        {
                            var cellNode = cellNodes[column];
                            var cell = m_CellReader.CreateFromXML(cellNode);
                            this.SetCell(row, column, cell);
                        }
                    }
                }
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        #endregion Loading methods

        #region ContainsValidTableDefinition

        /// <summary>
        /// Gives false for an empty or missing path and for any read failure; otherwise the stream
        /// check below decides.
        /// </summary>
        public static bool ContainsValidTableDefinition(string fileName)
        {
            try
            {
                if (string.IsNullOrEmpty(fileName)) return false;
                if (!File.Exists(fileName)) return false;

                using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    return ContainsValidTableDefinition(stream);
                }
            }
            catch (Exception)
            {
            }

            return false;
        }

        public static bool ContainsValidTableDefinition(Stream stream)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                bool unauthorizedAccessToDTDOccured;
                // Any load failure or exception gives false. Only the presence of the styles and
                // tables sections is checked, not their content.
                if (!doc.Load(stream, out unauthorizedAccessToDTDOccured)) return false;

                // The creator attribute must match exactly; a table-definition element anywhere is
                // accepted instead. The styles and tables sections are looked up directly under
                // the evvivan root, or else under that table-definition element.
                var xpath = XmlNames.Root + "[@" + XmlNames.Creator + "='" + XmlNames.CreatorName + "']";
                var rootNode = doc.SelectSingleNode(xpath);
                var tableRootNode = doc.SelectSingleNode("//table-definition");
                if (rootNode != null || tableRootNode != null)
                {
                    var stylesSection = (rootNode ?? tableRootNode).SelectSingleNode("section[@" + XmlNames.Type + "='" + XmlNames.Styles +
                                                            "']");
                    if (stylesSection != null)
                    {
                        var tablesSection = (rootNode ?? tableRootNode).SelectSingleNode("section[@" + XmlNames.Type + "='" +
                                                            XmlNames.Tables + "']");
                        if (tablesSection != null)
                            return true;
                    }
                }
            }
            catch (Exception)
            {
            }

            return false;
        }

        #endregion ContainsValidTableDefinition

        #region Visitor

        /// <summary>
        /// Passes the whole table to the visitor. This call has no try block, so a null visitor or
        /// an exception in Visit reaches the caller.
        /// </summary>
        public void Accept(ITableVisitor visitor)
        {
            visitor.Visit(this);
        }

        /// <summary>
        /// Exports with a different flag set than GetTableDefinitionCirc uses. Null means the
        /// export threw; the caller owns and disposes the returned stream.
        /// </summary>
        public MemoryStream ToCirc(ref ToCircExportParams exportParams)
        {
            try
            {
                return TableExporter.ExportAsClassicFTTableCirc(this, ref exportParams, false, true, false, true);
            }
            catch(Exception)
            {
            }
            return null;
        }

        #endregion Visitor

        #region XmlWriter

        /// <summary>
        /// Writes a bare table-definition element without the evvivan root or creator attributes.
        /// Load(Stream) and ContainsValidTableDefinition accept it through their table-definition
        /// lookup. Disposing the XmlWriter flushes it; with null settings the default CloseOutput
        /// of false leaves the stream open.
        /// </summary>
        public bool WriteTo(Stream stream, XmlWriterSettings settings = null, bool exportInternalLinkReferences = false)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                var tableNode = ToXmlElement(doc, "table-definition", exportInternalLinkReferences);
                if (tableNode != null)
                {
                    using (var writer = XmlWriter.Create(stream, settings))
                    {
                        tableNode.WriteTo(writer);
                    }
                    return true;
                }
            }
            catch (Exception)
            {
            }

            return false;
        }

        /// <summary>
        /// The writer is neither flushed nor closed here; that stays with the caller.
        /// </summary>
        public bool WriteTo(XmlWriter writer, bool exportInternalLinkReferences = false)
        {
            try
            {
                var doc = new XmlDocument();
                var tableNode = ToXmlElement(doc, "table-definition", exportInternalLinkReferences);
                if (tableNode != null)
                {
                    tableNode.WriteTo(writer);
                    return true;
                }
            }
            catch (Exception)
            {
            }

            return false;
        }

        #endregion Xmlwriter

        #region IDiposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The image manager is disposed on both paths, including the finalizer path where
        /// disposing is false. The flag makes any further call do nothing. An ImageManager replaced
        /// through the property setter is not disposed here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!m_Disposed)
            {
                this.ImageManager.Dispose();
                m_Disposed = true;
            }
        }

        /// <summary>
        /// Runs only when Dispose was never called, since Dispose suppresses finalization.
        /// </summary>
        ~Table2D()
        {
            Dispose(false);
        }

        #endregion IDiposable
    }
}
