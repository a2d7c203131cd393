using System;
using System.Linq;

namespace ValdeVan.EvviVan.Table.Base
{
    /// <summary>
    /// Command to insert a column to a table.
    /// </summary>
    public class InsertColumnCommand: ICommand, IUndoableCommand
    {
        #region private fields

        /// <summary>
        /// The index is fixed at creation, so Undo removes whatever column sits at this index when
        /// it runs; commands must be undone in reverse order.
        /// </summary>
        private readonly Table2D m_Table;
        private readonly int m_ColumnIndex;

        #endregion

        #region ctor

        /// <summary>
        /// Returns a new <c>InsertColumnCommand</c> instance.
        /// </summary>
        /// <param name="table">The table to which the <c>Column</c> should be added.</param>
        /// <param name="columnIndex">The index of the <c>Column</c>.</param>
        public static InsertColumnCommand Create(Table2D table, int columnIndex)
        {
            // Any failure during validation is swallowed and reported as a null command, never as
            // an exception.
            try
            {
                // validate parameters
                if (table != null && columnIndex >= 0 && columnIndex <= table.Columns.Count)
                {
                    return new InsertColumnCommand(table, columnIndex);
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Returns a new <c>InsertColumnCommand</c> instance.
        /// </summary>
        /// <param name="table">The table to which the <c>Column</c> should be added.</param>
        /// <param name="columnIndex">The index of the <c>Column</c>.</param>
        private InsertColumnCommand(Table2D table, int columnIndex)
        {
            m_Table = table;
            m_ColumnIndex = columnIndex;
        }

        #endregion

        #region ICommand Members

        /// <summary>
        /// Execute the command.
        /// </summary>
        public bool Execute()
        {
            try
            {
                // A null column is passed, leaving it to the column collection to create the new
                // column.
                m_Table.Columns.Insert(m_ColumnIndex, null);
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        #endregion

        #region IUndoableCommand Members

        /// <summary>
        /// Undo the command.
        /// </summary>
        public void Undo()
        {
            try
            {
                // Undo relies on the inserted column still being at the same index, which holds
                // only if later commands have already been undone.
                m_Table.Columns.RemoveAt(m_ColumnIndex);
            }
            catch (Exception)
            {
            }
        }

        #endregion
    }
}
