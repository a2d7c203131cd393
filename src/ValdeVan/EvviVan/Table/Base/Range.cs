/*
 * Holds a rectangle of table cells whose corners are put in order on construction, so StartRow and
 * StartColumn are never greater than EndRow and EndColumn. Bounds are inclusive, which drives the
 * counts, the Contains checks and the row-major Positions enumeration. Equality compares all four
 * bounds by value.
 */
namespace ValdeVan.EvviVan.Table.Base {
  using System;
  using System.Collections.Generic;

  /// <summary>
  /// Range represents a rectangular cell range defined by a start and an end position (row/column). It is
  /// inclusive, meaning Start and End can be included in an iteration over cells.
  /// </summary>
  public struct Range : IEquatable<Range> {
    /// <summary>
    /// Each axis is ordered on its own, so corners can be given in any order: Range(5, 3, 2, 7)
    /// becomes start 2/3 and end 5/7, and Range(2, 7, 5, 3) gives the same result.
    /// </summary>
    public Range(int startRow, int startColumn, int endRow, int endColumn) {
      int rowMin, rowMax, columnMin, columnMax;

      if (startRow <= endRow) {
        rowMin = startRow;
        rowMax = endRow;
      } else {
        rowMin = endRow;
        rowMax = startRow;
      }

      if (startColumn <= endColumn) {
        columnMin = startColumn;
        columnMax = endColumn;
      } else {
        columnMin = endColumn;
        columnMax = startColumn;
      }

      m_StartRow = rowMin;
      m_StartColumn = columnMin;

      m_EndRow = rowMax;
      m_EndColumn = columnMax;
    }

    public Range(Position Start, Position End)
      : this(Start.Row, Start.Column, End.Row, End.Column) {}

    #region Properties

    public int StartRow {
      get {
        return m_StartRow;
      }
    }

    private readonly int m_StartRow;

    public int StartColumn {
      get {
        return m_StartColumn;
      }
    }

    private readonly int m_StartColumn;

    public int EndRow {
      get {
        return m_EndRow;
      }
    }

    private readonly int m_EndRow;

    public int EndColumn {
      get {
        return m_EndColumn;
      }
    }

    private readonly int m_EndColumn;

    public Position Start {
      get {
        return new Position(m_StartRow, m_StartColumn);
      }
    }

    public Position End {
      get {
        return new Position(m_EndRow, m_EndColumn);
      }
    }

    /// <summary>
    /// Inclusive count: rows 2 to 5 give 5 - 2 + 1 = 4, and a single-row range gives 1, so the
    /// ordered constructor keeps this at 1 or more.
    /// </summary>
    public int RowCount {
      get {
        return m_EndRow - m_StartRow + 1;
      }
    }

    public int ColumnCount {
      get {
        return m_EndColumn - m_StartColumn + 1;
      }
    }

    #endregion

    /// <summary>
    /// Because bounds are normalized, ranges built from swapped corners compare equal; the == and
    /// != operators below rely on this method.
    /// </summary>
    public bool Equals(Range other) {
      return m_StartRow == other.StartRow && m_StartColumn == other.StartColumn && m_EndRow == other.EndRow && m_EndColumn == other.EndColumn;
    }

    public override bool Equals(object obj) {
      if (obj is Range) {
        return Equals((Range)obj);
      } else {
        return false;
      }
    }

    /// <summary>
    /// Combines the four bounds in a fixed order, so equal ranges give equal hashes.
    /// </summary>
    public override int GetHashCode() {
      int result = 17;
      result = result * 23 + StartRow.GetHashCode();
      result = result * 23 + StartColumn.GetHashCode();
      result = result * 23 + EndRow.GetHashCode();
      result = result * 23 + EndColumn.GetHashCode();
      return result;
    }

    public override string ToString() {
      return String.Format("Range {0}/{1} - {2}/{3}", m_StartRow, m_StartColumn, m_EndRow, m_EndColumn);
    }

    /// <summary>
    /// Both ends are included on each axis: for 2/3 - 5/7, position 5/7 is contained and 6/7 is
    /// not.
    /// </summary>
    public bool Contains(Position position) {
      return position.Row >= m_StartRow && position.Row <= m_EndRow && position.Column >= m_StartColumn && position.Column <= m_EndColumn;
    }

    public bool ContainsRow(int row) {
      return row >= m_StartRow && row <= m_EndRow;
    }

    public bool ContainsColumn(int column) {
      return column >= m_StartColumn && column <= m_EndColumn;
    }

    public static bool operator !=(Range left, Range right) {
      return !left.Equals(right);
    }

    public static bool operator ==(Range left, Range right) {
      return left.Equals(right);
    }

    /// <summary>
    /// Lazily yields positions row by row with columns innermost, so 0/0 - 1/1 yields 0/0, 0/1,
    /// 1/0, 1/1, RowCount times ColumnCount positions in all.
    /// </summary>
    public IEnumerable<Position> Positions {
      get {
        for (int row = m_StartRow; row <= m_EndRow; row++) {
          for (int column = m_StartColumn; column <= m_EndColumn; column++) {
            yield return new Position(row, column);
          }
        }
      }
    }
  }
}
