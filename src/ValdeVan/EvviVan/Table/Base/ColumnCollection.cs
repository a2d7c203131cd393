using System;
using System.Collections.Generic;
using System.Xml;

namespace ValdeVan.EvviVan.Table.Base
{
    /// <summary>
    /// Collection of table columns. Abstract columns are stored
    /// </summary>
    public class ColumnCollection : IList<IColumnProperties>
    {
        #region Public Members

        #region ColumnCollection -> Constructors

        /// <summary>
        /// Internal.
        /// </summary>
        public ColumnCollection(Table2D ownerTable, IColumnProperties columnPropertiesImplementation, int initialSize)
        {
            // When no implementation is given, plain ColumnProperties objects act as the factory
            // for new columns.
            m_OwnerTable = ownerTable;
            m_ColumnPropertiesImplementation = columnPropertiesImplementation ?? new ColumnProperties();

            for (var i = 0; i < initialSize; i++) m_Columns.Add(m_ColumnPropertiesImplementation.Create());
        }

        #endregion

        #region ColumnCollection -> Properties / Methods

        /// <summary>
        /// The sum of the widths of all accessible columns.
        /// </summary>
        public double TotalWidth
        {
            get
            {
                var tableWidth = 0.0;
                // Hidden columns report a width of 0, so they add nothing to the total.
                foreach (var column in m_Columns) tableWidth += column.Width;

                return tableWidth;
            }
        }

        /// <summary>
        /// Determines whether the column collection contains column with the specified index.
        /// </summary>
        /// <param name="index">Column index.</param>
        /// <returns>True if the specified index is larger than zero and smaller than the number of columns, False otherwise</returns>
        public bool IsValidIndex(int index)
        {
            return index >= 0 && index < m_Columns.Count;
        }

        /// <summary>
        /// Return the index of a given column properties object.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public int IndexOf(IColumnProperties item)
        {
            return m_Columns.IndexOf(item);
        }

        /// <summary>
        /// Check if a given column properties object exists
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public bool Contains(IColumnProperties item)
        {
            return m_Columns.Contains(item);
        }

        /// <summary>
        /// Number of columns in the column collection.
        /// </summary>
        public int Count
        {
            get { return m_Columns.Count; }
        }

        /// <summary>
        /// Always false.
        /// </summary>
        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Returns the number of hidden columns in a given range.
        /// </summary>
        /// <param name="startIndex">Start column</param>
        /// <param name="endIndex">End column</param>
        /// <returns></returns>
        public int GetNumberOfHiddenColumnsBetween(int startIndex, int endIndex)
        {
            try
            {
                // An out-of-range bound gives 0 instead of clamping to the valid part of the
                // range.
                if (!IsValidIndex(startIndex)) return 0;
                if (!IsValidIndex(endIndex)) return 0;

                var count = 0;
                // Both ends are inclusive, e.g. 2..4 checks three columns.
                for (var ix = startIndex; ix <= endIndex; ix++)
                    if (!m_Columns[ix].Visible)
                        count++;

                return count;
            }
            catch (Exception)
            {
            }

            return 0;
        }

        /// <summary>
        /// Adds the default column to the table.
        /// Default column has no initial values.
        /// </summary>
        public void AddDefault()
        {
            // A null item gets default properties, with its width copied from a neighbouring
            // column.
            Insert(m_Columns.Count, null);
        }

        #endregion

        #region ICollection Members

        /// <summary>
        /// Adds a column properties object to the collection.
        /// </summary>
        /// <param name="item"></param>
        public void Add(IColumnProperties item)
        {
            Insert(m_Columns.Count, item);
        }

        /// <summary>
        /// Inserts a column properties object to the collection. Mind that inserting a column is an expensive operation.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="item"></param>
        public void Insert(int index, IColumnProperties item)
        {
            Insert(index, item, null);
        }

        /// <summary>
        /// Inserts a column with the given properties and initializes the cells from the preserved cells - that is it tries to reuse
        /// existing cells.
        /// </summary>
        /// <param name="index">Insert position.</param>
        /// <param name="columnProperties">The column properties to set for the new column.</param>
        /// <param name="preservedCells">A dictionary containing cells to use for initializing the new column.</param>
        /// <remarks>On the insert position there will be a new default cell. To the right - the existing
        /// cell. The cells used for preservation will end up in the new column.</remarks>
        public void Insert(int index, IColumnProperties columnProperties, Dictionary<Position, CellBase> preservedCells)
        {
            try
            {
                // Order matters: the column list grows first, so the cell moves and merge checks
                // below see the new column count.
                var newColumnProperties = SolveColumnProperties(index, columnProperties);

                m_Columns.Insert(index, newColumnProperties);

                ExtendOtherRowsToColumnCount(index);
                SplitCellsOnColumnInsert(index);
                InitializeCellsAfterColumnInsert(index, preservedCells);
            }
            catch (Exception)
            {
                throw;
            }
        }

        private IColumnProperties SolveColumnProperties(int index, IColumnProperties columnProperties)
        {
            // A copy is stored, so later changes to the caller's object don't affect the table.
            if (columnProperties != null) return columnProperties.CreateCopy();

            var newColumnProperties = m_ColumnPropertiesImplementation.Create();

            // The new column takes the width of the column it displaces, or the last column's
            // width when appending; in an empty table it keeps the default.
            if (IsValidIndex(index))
                newColumnProperties.Width = m_Columns[index].Width;
            else if (IsValidIndex(index - 1))
                newColumnProperties.Width = m_Columns[index - 1].Width;

            return newColumnProperties;
        }

        private void InitializeCellsAfterColumnInsert(int index, Dictionary<Position, CellBase> preservedCells)
        {
            // When preserved cells are given they replace the default new cells entirely and are
            // placed at their recorded positions.
            if (preservedCells != null && preservedCells.Count > 0)
            {
                foreach (var cell in preservedCells)
                    m_OwnerTable.SetCell(cell.Key, cell.Value);
            }
            else
            {
                for (var row = 0; row < m_OwnerTable.Rows.Count; row++)
                {
                    var newPosition = new Position(row, index);

                    // Positions covered by a merged cell spanning the new column are skipped so
                    // the merge stays intact.
                    if (!m_OwnerTable.IsValidMainCell(newPosition))
                        continue;

                    CellBase newCell = new TextCell();
                    var borderSourceColumn = -1;

                    // Borders are copied from the left neighbour, or from the right one when
                    // inserting at column 0.
                    if (index > 0)
                        borderSourceColumn = index - 1;
                    else
                    if (index < m_Columns.Count - 2)
                        borderSourceColumn = index + 1;

                    if (borderSourceColumn >= 0)
                    {
                        var borderSourceCell = m_OwnerTable.GetMainCell(row, borderSourceColumn);
                        newCell.AdoptBordersFrom(borderSourceCell);
                    }

                    m_OwnerTable.SetCell(row, index, newCell);
                }
            }
        }

        private void ExtendOtherRowsToColumnCount(int index)
        {
            // Nothing needs shifting when the column is appended at the end.
            if (index == m_Columns.Count - 1) return;

            for (var r = 0; r < m_OwnerTable.Rows.Count; r++)
            {
                // Moving from right to left keeps each cell from overwriting the next one before
                // it is moved.
                for (var ix = m_Columns.Count - 1; ix > index; ix--)
                    m_OwnerTable.MoveCell(r, ix - 1, r, ix);
            }
        }

        private void SplitCellsOnColumnInsert(int index)
        {
            // Only inserts strictly inside the table can fall within a merged cell's span.
            if (index <= 0 || index >= m_Columns.Count - 1) return;

            var nextRow = 0;

            do
            {
                var cell = m_OwnerTable.GetMainCell(nextRow, index - 1);

                if (cell != null)
                {
                    // A merge that starts left of the new column and reaches past it is extended
                    // by one column, so the new column lies inside it.
                    if (cell.IsMergedCell && cell.ColSpan > 1 &&
                        index < cell.Column + cell.ColSpan)
                        m_OwnerTable.Merge(new Range(cell.Row, cell.Column, cell.Row + cell.RowSpan - 1,
                                                   cell.Column + cell.ColSpan));

                    // Stepping by the row span visits each merged cell once.
                    nextRow += cell.RowSpan;
                }
                else
                {
                    nextRow++;
                }
            } while (nextRow < m_OwnerTable.Rows.Count);
        }

        /// <summary>
        /// Removes the given column properties object from the collection.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool Remove(IColumnProperties item)
        {
            var index = m_Columns.IndexOf(item);

            if (index == -1) return false;

            RemoveAt(index);

            return true;
        }

        /// <summary>
        /// Remove a column from a given table.
        /// </summary>
        /// <param name="index">Column index.</param>
        public void RemoveAt(int index)
        {
            RemoveAt(index, null);
        }

        /// <summary>
        /// Remove a column from a given table and preserve the cells in the deleted column.
        /// </summary>
        /// <param name="index">Column index.</param>
        /// <param name="preservedCells">All preserved cells are to be added to this dictionary.</param>
        public void RemoveAt(int index, Dictionary<Position, CellBase> preservedCells)
        {
            try
            {
                if (!IsValidIndex(index)) return;

                // Order matters: cells are copied and merges shrunk before the cells to the right
                // shift over the deleted column.
                PreserveDeletedCells(index, preservedCells);
                SplitCellsOnColumnDelete(index);
                MoreOtherRowCellsBackOnColumnDelete(index);

                m_Columns.RemoveAt(index);
                // Cells left beyond the last column after the shift are discarded here.
                m_OwnerTable.RemoveNonAccessibleCells();

                // The selection may point at the removed column, so it is rechecked.
                if (m_OwnerTable.Selection != null) m_OwnerTable.Selection.Validate();
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void PreserveDeletedCells(int index, IDictionary<Position, CellBase> preservedCells)
        {
            if (preservedCells == null) return;

            var nextRow = 0;
            do
            {
                var cell = m_OwnerTable.GetMainCell(nextRow, index);
                // Cells are keyed by their top-left position, so a merged cell is stored once.
                preservedCells.Add(new Position(cell.Row, cell.Column), cell.CreateCopy());
                nextRow += cell.RowSpan;
            } while (nextRow < m_OwnerTable.Rows.Count);
        }

        private void SplitCellsOnColumnDelete(int deletedColumn)
        {
            var nextRow = 0;

            do
            {
                var cell = m_OwnerTable.GetMainCell(nextRow, deletedColumn);

                if (cell.IsMergedCell && cell.ColSpan > 1)
                    if (cell.Column == deletedColumn)
                    {
                        var newCell = cell.CreateCopy();
                        newCell.Resize(cell.RowSpan, cell.ColSpan - 1);

                        m_OwnerTable.SetCell(cell.Row, deletedColumn + 1, newCell);
                    }
                    else
                    {
                        // A merge that only passes through the deleted column just loses one
                        // column.
                        cell.Resize(cell.RowSpan, cell.ColSpan - 1);
                    }

                nextRow += cell.RowSpan;
            } while (nextRow < m_OwnerTable.Rows.Count);
        }

        private void MoreOtherRowCellsBackOnColumnDelete(int deletedColumn)
        {
            for (var currentRow = 0; currentRow < m_OwnerTable.Rows.Count; currentRow++)
            {
                // The count still includes the deleted column here, so the last index moved from
                // is Count - 1.
                for (var ix = deletedColumn; ix < m_Columns.Count; ix++)
                    m_OwnerTable.MoveCell(currentRow, ix + 1, currentRow, ix);
            }
        }

        /// <summary>
        /// Removes all items from the collection.
        /// </summary>
        public void Clear()
        {
            // Only the column list is cleared; the table's cells are left as they are.
            m_Columns.Clear();
        }


        /// <summary>
        /// Indexer.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public IColumnProperties this[int index]
        {
            get { return m_Columns[index]; }
            set { m_Columns[index] = value; }
        }


        /// <summary>
        /// Copies the items to a given array.
        /// </summary>
        /// <param name="array">The array to copy.</param>
        /// <param name="arrayIndex">Start index.</param>
        public void CopyTo(IColumnProperties[] array, int arrayIndex)
        {
            m_Columns.CopyTo(array, arrayIndex);
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        ///     Returns an enumerator that can iterate through the collection.
        /// </summary>
        /// <returns>
        ///     An <see cref="T:System.Collections.IEnumerator" /> that can be used
        ///     to iterate through the collection.
        /// </returns>
        public IEnumerator<IColumnProperties> GetEnumerator()
        {
            return m_Columns.GetEnumerator();
        }

        /// <summary>
        /// Returns an enumerator that can iterate through a collection.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Collections.IEnumerator"></see> that can be used to iterate through the collection.
        /// </returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        /// <summary>
        /// Serializes the collection to a given xml parent node.
        /// </summary>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="excludeHiddenColumns">if set to <c>true</c> [exclude hidden columns].</param>
        public void Save(XmlNode parentNode, bool excludeHiddenColumns)
        {
            try
            {
                var columnsNode = parentNode.OwnerDocument.CreateElement(XmlNames.Columns);

                parentNode.AppendChild(columnsNode);

                // Hidden columns are left out only when asked, so a file saved that way has fewer
                // columns than the table.
                for (var i = 0; i < m_Columns.Count; i++)
                    if (!excludeHiddenColumns || m_Columns[i].Visible)
                    {
                        var columnElement = parentNode.OwnerDocument.CreateElement(XmlNames.Column);

                        m_Columns[i].Save(columnElement);

                        columnsNode.AppendChild(columnElement);
                    }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Loads the collection from a given xml parent node.
        /// </summary>
        /// <param name="parentNode">The parent node.</param>
        /// <returns></returns>
        public bool Load(XmlNode parentNode)
        {
            try
            {
                var columnNodes = parentNode.SelectNodes("columns/column");

                if (columnNodes != null && columnNodes.Count > 0)
                {
                    // The existing columns are replaced only when the file has column entries;
                    // otherwise the current columns are kept.
                    Clear();
                    
                    foreach (XmlNode columnNode in columnNodes)
                    {
                        var newColumn = m_ColumnPropertiesImplementation.Create();

                        // A column whose entry fails to load is skipped, so the loaded count can
                        // be smaller than the number of entries.
                        if (newColumn.Load(columnNode))
                            Add(newColumn);
                    }
                }

                return true;
            }
            catch (Exception)
            {
            }

            return false;
        }

        /// <summary>
        /// Determines whether the collection is equal to the specified other.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns></returns>
        public bool IsEqualTo(ColumnCollection other)
        {
            try
            {
                if (ReferenceEquals(null, other)) return false;
                if (ReferenceEquals(this, other)) return true;

                if (m_Columns.Count != other.m_Columns.Count) return false;

                for (var ix = 0; ix < m_Columns.Count; ix++)
                    if (!m_Columns[ix].IsEqualTo(other.m_Columns[ix]))
                        return false;

                return true;
            }
            catch (Exception)
            {
            }

            return false;
        }

        #endregion

        #region Private Implementation Details

        private static class XmlNames
        {
            public const string Columns = "columns";
            public const string Column = "column";
        }

        private readonly List<IColumnProperties> m_Columns = new List<IColumnProperties>();
        private readonly Table2D m_OwnerTable;
        private readonly IColumnProperties m_ColumnPropertiesImplementation;

        #endregion
    }
}
