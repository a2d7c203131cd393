namespace ValdeVan.EvviVan.Table.Base {
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Xml;

  /// <summary>
  /// A collection of IRowProperties objects. This class manages rows for a Table2D as well as creating new row objects.
  /// </summary>
  public class RowCollection : IList<IRowProperties> {
    /// <summary>
    /// A null implementation falls back to RowProperties bound to ownerTable. These initial rows
    /// are added directly, so no cells are created or moved for them.
    /// </summary>
    public RowCollection(Table2D ownerTable, IRowProperties rowPropertiesImplementation, int initialSize) {
      m_OwnerTable = ownerTable;

      m_RowPropertiesImplementation = rowPropertiesImplementation ?? new RowProperties(ownerTable);

      for (int i = 0; i < initialSize; i++) {
        m_Rows.Add(m_RowPropertiesImplementation.Create(m_OwnerTable));
      }
    }

    private static class XmlTags {
      public const string Rows = "rows";
      public const string Row = "row";
    }

    #region Functions

    private readonly Table2D m_OwnerTable;

    private readonly IRowProperties m_RowPropertiesImplementation;
    private readonly List<IRowProperties> m_Rows = new List<IRowProperties>();

    /// <summary>
    /// Gets the total (cummulative) height of the rows in this collection.
    /// </summary>
    public double TotalHeight {
      get {
        
        // Hidden RowProperties rows report height 0, so they add nothing here.
        double height = 0;
        
        foreach (var row in m_Rows) {
          height += row.Height;
        }
        
        return height;
      }
    }

    public bool IsIndexValid(int index) {
      return index >= 0 && index < m_Rows.Count;
    }

    #endregion
    #region IList<RowBase> Members

    /// <summary>
    /// Returns the index of the given row instance.
    /// </summary>
    public int IndexOf(IRowProperties item) {
      return m_Rows.IndexOf(item);
    }

    public bool Contains(IRowProperties item) {
      return m_Rows.Contains(item);
    }

    public int Count {
      get {
        return m_Rows.Count;
      }
    }

    public bool IsReadOnly {
      get {
        return false;
      }
    }

    /// <summary>
    /// Add a row to the end of the list.
    /// </summary>
    public void AddNewRow() {
      Insert(m_Rows.Count, null);
    }

    /// <summary>
    /// Add a row to the end of the list.
    /// </summary>
    public void Add(IRowProperties item) {
      Insert(m_Rows.Count, item);
    }

    /// <summary>
    /// Insert a copy of the given RowBase at a specific position in the list.
    /// </summary>
    /// <param name="index">Position to insert at.</param>
    /// <param name="item">A copy-able row object that will be used copied. Can be null in
    /// which case the table will automatically construct a row object.</param>
    public void Insert(int index, IRowProperties item) {
      Insert(index, item, null);
    }

    /// <summary>
    /// Insert a copy of the given RowBase at a specific position in the list.
    /// </summary>
    /// <param name="index">Position to insert at.</param>
    /// <param name="rowProperties">A copy-able row object that will be used copied. Can be null in
    /// which case the table will automatically construct a row object.</param>
    public void Insert(int index, IRowProperties rowProperties, Dictionary<Position, CellBase> preservedCells) {
      // Order matters: the row goes into m_Rows first so Count already includes it. Cells are then
      // shifted down before spans are extended and new cells created. Exceptions reach the caller;
      // a failure part-way can leave the row inserted with its cells unmoved.
      try {
        // Decide whether to take the given row properties or if we need to construct a new object
        IRowProperties rowToAdd = GetRowBasedOnArguments(index, rowProperties);

        m_Rows.Insert(index, rowToAdd);

        MoveCellsForRowInsert(index);

        // Set up new cells after row insert
        UpdateCellsForRowInserted(index);

        CreateOrUpdateCellsForNewlyInsertedRow(index, preservedCells);

      } catch (Exception) {
        throw;
      }
    }

    /// <summary>
    /// A given row is always copied, never stored itself. This runs before m_Rows.Insert, so
    /// m_Rows[index] is the row about to be pushed down. Appending copies the last row's height; an
    /// empty table keeps DefaultRowHeight.
    /// </summary>
    private IRowProperties GetRowBasedOnArguments(int index, IRowProperties rowProperties) {
      IRowProperties rowToAdd;
      if (rowProperties != null) {
        rowToAdd = rowProperties.CreateCopy(m_OwnerTable);
      } else {
        // no row given, create one
        rowToAdd = m_RowPropertiesImplementation.Create(m_OwnerTable);

        // For convenience, we set the height of the newly created row based on the neighbors
        if (IsIndexValid(index)) {
          rowToAdd.Height = m_Rows[index].Height;
        } else if (IsIndexValid(index - 1)) {
          rowToAdd.Height = m_Rows[index - 1].Height;
        }
      }

      return rowToAdd;
    }

    private void CreateOrUpdateCellsForNewlyInsertedRow(int index, Dictionary<Position, CellBase> preservedCells) {
      // Preserved cells are set at their stored positions without adjusting them to index.
      if (preservedCells != null && preservedCells.Count > 0) {
        // In this case, we reconstruct previously saved cells
        foreach (var preservedCell in preservedCells) {
          m_OwnerTable.SetCell(preservedCell.Key, preservedCell.Value);
        }
      } else {
        // In this case, we build our new cells from scratch
        for (int column = 0; column < m_OwnerTable.Columns.Count; column++) {
          var position = new Position(index, column);

          // Check so we don't override a row span coming from above
          if (m_OwnerTable.IsValidMainCell(position)) {
            var cell = new TextCell();
            var neighborRow = -1;

            // Borders come from the row above, or from the row below for the first row. With
            // neighborRow left at -1, the cell keeps its own borders.
            if (index > 0) {
              neighborRow = index - 1;
            } else if (index < m_Rows.Count - 2) {
              neighborRow = index + 1;
            }

            if (neighborRow >= 0) {
              var neighborCell = m_OwnerTable.GetMainCell(neighborRow, column);
              cell.AdoptBordersFrom(neighborCell);
            }

            m_OwnerTable.SetCell(index, column, cell);
          }
        }
      }
    }

    private void MoveCellsForRowInsert(int index) {
      // m_Rows already contains the new row, so appending needs no move.
      if (index == m_Rows.Count - 1) {
        return;
      }

      // Runs bottom-up so each cell moves into a slot already vacated. For example, inserting at 1
      // into a table that now has 5 rows moves rows 3→4, 2→3, 1→2.
      for (int row = m_Rows.Count - 1; row > index; row--) {
        for (int column = 0; column < m_OwnerTable.Columns.Count; column++) {
          m_OwnerTable.MoveCell(row - 1, column, row, column);
        }
      }
    }

    private void UpdateCellsForRowInserted(int index) {
      // Just make sure the row actually has neighbors above and below and then consider all main cells 
      // from the start until the row above
      if (index <= 0 || index >= m_Rows.Count - 1) {
        return;
      }

      var columnIndex = 0;

      do {
        var cell = m_OwnerTable.GetMainCell(index - 1, columnIndex);

        if (cell != null) {
          // A merge from above that reaches into the new row is merged again one row taller. For
          // example, a cell at row 2 with rowspan 3 (rows 2–4) and an insert at 3 give a merge
          // over rows 2–5.
          if (cell.IsMergedCell && cell.RowSpan > 1) {
            if (index < (cell.Row + cell.RowSpan)) {
              m_OwnerTable.Merge(new Range(cell.Row, cell.Column, cell.Row + cell.RowSpan, cell.Column + cell.ColSpan - 1));
            }
          }

          // Stepping by Colspan visits each main cell once; a missing cell advances by one column.
          columnIndex += cell.ColSpan;
        } else {
          columnIndex++;
        }
      } while (columnIndex < m_OwnerTable.Columns.Count);
    }

    /// <summary>
    /// Remove a specific row. This will also remove all cells in the row.
    /// </summary>
    public bool Remove(IRowProperties item) {
      int index = IndexOf(item);

      if (index == -1) {
        return false;
      }

      RemoveAt(index);
      return true;
    }

    /// <summary>
    /// Remove a specific row. This will also remove all cells in the row.
    /// </summary>
    public void RemoveAt(int index) {
      RemoveAt(index, null);
    }

    /// <summary>
    /// Remove a specific row. This will also remove all cells in the row.
    /// </summary>
    public void RemoveAt(int index, Dictionary<Position, CellBase> preservedCells) {
      try {
        if (!IsIndexValid(index)) {
          // Only valid indices
          return;
        }

        // Order matters: copies are taken before spans shrink, spans shrink before cells move up,
        // and the row leaves m_Rows last because MoveCellsForRowRemove reads up to the old Count.
        PreserveDeletedCells(index, preservedCells);
        ResizeMergedCellsForRowRemove(index);

        MoveCellsForRowRemove(index);
        m_Rows.RemoveAt(index);

        // Cells left outside the shrunk table are dropped, and the selection is revalidated
        // because it may have covered the removed row.
        m_OwnerTable.RemoveNonAccessibleCells();

        if (m_OwnerTable.Selection != null) {
          m_OwnerTable.Selection.Validate();
        }

      } catch (Exception) {
        throw;
      }
    }

    /// <summary>
    /// Keys are main-cell positions, which can lie in a row above for vertical merges. A key
    /// already present makes Add throw, and RemoveAt then throws without removing the row.
    /// </summary>
    private void PreserveDeletedCells(int index, IDictionary<Position, CellBase> preservedCells) {
      if (preservedCells == null) {
        return;
      }

      var columnIndex = 0;

      do {
        var cell = m_OwnerTable.GetMainCell(index, columnIndex);

        // preservedCells for row numbers > 0 contain cells from the row above that merge into the deleted one
        preservedCells.Add(new Position(cell.Row, cell.Column), cell.CreateCopy());
        columnIndex += cell.ColSpan;
      } while (columnIndex < m_OwnerTable.Columns.Count);
    }

    private void ResizeMergedCellsForRowRemove(int index) {
      var columnIndex = 0;
      do {
        var cell = m_OwnerTable.GetMainCell(index, columnIndex);

        if (cell.IsMergedCell && cell.RowSpan > 1) {
          // A merge starting in the removed row is copied one row shorter to the row below, which
          // then moves up to index. A merge starting above shrinks in place.
          if (cell.Row == index) {
            // merged rows are removed and therefore the cell stored in the row above the deleted will have
            // to be moved up.
            var copy = cell.CreateCopy();
            copy.Resize(cell.RowSpan - 1, cell.ColSpan);
            m_OwnerTable.SetCell(index + 1, cell.Column, copy);
          } else {
            cell.Resize(cell.RowSpan - 1, cell.ColSpan);
          }
        }

        columnIndex += cell.ColSpan;
      } while (columnIndex < m_OwnerTable.Columns.Count);
    }

    private void MoveCellsForRowRemove(int index) {
      for (var row = index; row < m_Rows.Count; row++) {
        for (var column = 0; column < m_OwnerTable.Columns.Count; column++) {
          m_OwnerTable.MoveCell(row + 1, column, row, column);
        }
      }
    }

    /// <summary>
    /// Clear the row collection.
    /// <remarks>This function *DOES NOT* remove the cells belonging to the rows. You most likely need the following
    /// call after this function: Table2D.RemoveNonAccessibleCells()</remarks>
    /// </summary>
    public void Clear() {
      // Do not loop on all rows removing them since the actual design is to have a collection
      // nested in the Table2D..so calling Table2D functions from the collection seems 
      // counterintuitive
      m_Rows.Clear();
    }

    /// <summary>
    /// Indexer access for rows.
    /// </summary>
    public IRowProperties this[int index] {
      get {
        return m_Rows[index];
      }
      set {
        // Unlike Insert, this stores the given instance itself and touches no cells.
        m_Rows[index] = value;
      }
    }

    public void CopyTo(IRowProperties[] array, int arrayIndex) {
      m_Rows.CopyTo(array, arrayIndex);
    }

    /// <summary>
    /// Retrieve the row enumerator.
    /// </summary>
    public IEnumerator<IRowProperties> GetEnumerator() {
      return m_Rows.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator() {
      return GetEnumerator();
    }

    #endregion

    /// <summary>
    /// Save all rows in the collection.
    /// </summary>
    public void Save(XmlNode parentNode) {
      try {
        // For an empty collection the range is -1..-1, so only an empty rows element is written.
        Save(parentNode, 0, m_Rows.Count - 1);
      } catch (Exception) {
        // ignored
      }
    }

    /// <summary>
    /// Save rows in the range rowStart/rowEnd in the collection.
    /// </summary>
    /// <param name="rowStart">Index of the first row to save.</param>
    /// <param name="rowEnd">Index of the last row to save.</param>
    public void Save(XmlNode parentNode, int rowStart, int rowEnd) {
      try {
        var rowsElement = parentNode.OwnerDocument.CreateElement(XmlTags.Rows);
        parentNode.AppendChild(rowsElement);

        // Invalid bounds still append an empty rows element.
        if (IsIndexValid(rowStart) && IsIndexValid(rowEnd)) {
          for (int rowIndex = rowStart; rowIndex <= rowEnd; rowIndex++) {
            XmlElement rowElement = parentNode.OwnerDocument.CreateElement(XmlTags.Row);
            m_Rows[rowIndex].Save(rowElement);

            rowsElement.AppendChild(rowElement);
          }
        }
      } catch (Exception) {
        // ignored
      }
    }

    /// <summary>
    /// Load the collection.
    /// </summary>
    public bool Load(XmlNode parentNode) {
      bool result = false;

      try {
        // Matches the rows/row layout that Save writes under the parent node.
        XmlNodeList rowNodes = parentNode.SelectNodes("rows/row");

        // Without row nodes the existing rows stay and the result is still true. Clear drops only
        // rows, not cells.
        if (rowNodes != null && rowNodes.Count > 0) {
          Clear();

          for (int i = 0; i < rowNodes.Count; i++) {
            XmlNode rowNode = rowNodes[i];

            IRowProperties row = m_RowPropertiesImplementation.Create(m_OwnerTable);
            bool loaded = row.Load(rowNode);

            // Rows that fail to load are skipped. Add copies each row through Insert and creates
            // its cells.
            if (loaded) {
              Add(row);
            }
          }
        }

        result = true;
      } catch (Exception) {
        return false;
      }

      return result;
    }

    /// <summary>
    /// True if all rows are structurally identical as by the rules of the respective
    /// RowProperties implementations.
    /// </summary>
    /// <param name="other">Row collection to compare to.</param>
    public bool IsEqualTo(RowCollection other) {
      try {
        if (ReferenceEquals(null, other)) {
          return false;
        }

        if (ReferenceEquals(this, other)) {
          return true;
        }

        // Only row settings are compared by index; cells are not.
        if (m_Rows.Count != other.m_Rows.Count) {
          return false;
        }

        for (int i = 0; i < m_Rows.Count; i++) {
          if (!m_Rows[i].IsEqualTo(other.m_Rows[i])) {
            return false;
          }
        }
      } catch (Exception) {
        return false;
      }

      return true;
    }
  }
}
