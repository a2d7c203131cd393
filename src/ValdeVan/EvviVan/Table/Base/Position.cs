/*
 * Immutable row/column pair for a table cell, usable as a dictionary key and for sorting. Equality
 * and hashing use both coordinates, and CompareTo orders positions row by row, then by column
 * within a row. Offset and unary minus return new positions instead of changing this one.
 */
using System;

namespace ValdeVan.EvviVan.Table.Base
{
    /// <summary>
    /// Describes a cell's position inside a table.  
    /// </summary>
    public struct Position : IEquatable<Position>, IComparable<Position>  
    { 
        private readonly int m_Row;

        private readonly int m_Column;
        /// <summary>
        /// Represents the row number. 
        /// </summary> 
        public int Row
        { 
            get { return m_Row; }
        }
        /// <summary>
        /// Represents the column number. 
        /// </summary> 
        public int Column
        { 
            get { return m_Column; } 
        }
        /// <summary>
        /// Initializes this instance.
        /// </summary> 
        /// <param name="row">The row number.</param> 
        /// <param name="column">The column number.</param>
        public Position(int row, int column)
        {
            m_Row = row;
            m_Column = column; 
        }
        /// <summary>
        /// Two positions are equal only when both row and column match.
        /// </summary>
        public bool Equals(Position other)
        {
            if (Row != other.Row)
                return false;
            return Column == other.Column;
        }
        public override bool Equals(object obj)
        {
            if (obj is Position)
                return Equals((Position)obj);
            return false;
        }
        /// <summary>
        /// Combines the coordinates with the 17/23 scheme. For example, row 2, column 3 gives
        /// (17*23+2)*23+3 = 9042, while (3,2) gives 9064.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 17;
            hash = hash*23 + Row.GetHashCode();
            hash = hash*23 + Column.GetHashCode();
            return hash;
        }

        public static bool operator !=(Position left, Position right)
        {
            return !left.Equals(right);
        }
        public static bool operator ==(Position left, Position right)
        {
            return left.Equals(right);
        }
        /// <summary>
        /// Negates both coordinates; for example, (2,-3) becomes (-2,3), and passing that to Offset
        /// undoes the shift.
        /// </summary>
        public static Position operator -(Position right)
        {
            return new Position(-right.Row, -right.Column); 
        } 
        public override string ToString()
        {
            return string.Format("Position {0}/{1}", Row, Column);
        }
        /// <summary>
        /// Adds the coordinates; for example, (2,3) offset by (1,-1) gives (3,2).
        /// </summary>
        public Position Offset(Position offset) 
        { 
            return new Position(Row + offset.Row, Column + offset.Column); 
        }
        public Position Offset(int rowOffset, int columnOffset) 
        { 
            return new Position(Row + rowOffset, Column + columnOffset); 
        } 
        /// <summary>
        /// Row-major order: a smaller row always sorts first, so (1,9) comes before (2,0). Within a
        /// row the column decides, and equal positions return 0.
        /// </summary>
        public int CompareTo(Position other)
        {
            if ( m_Row == other.m_Row) 
            {
                if (m_Column < other.m_Column)
                    return -1;
                if (m_Column == other.Column)
                    return 0; 
                if (m_Column > other.Column) 
                    return 1; 
            }
            else if (m_Row < other.m_Row)
                return -1;
            return 1; 
        } 
    }
}
