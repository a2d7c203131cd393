using System;
using System.Collections.Generic;
using System.Linq;

namespace ValdeVan.EvviVan.Table.Base
{
    /// <summary>
    /// Command to delete a <see cref="Column"/>;
    /// </summary>
    public class DeleteColumnCommand: ICommand, IUndoableCommand
    {
        #region private fields

        private readonly Table2D m_Table;
        private readonly int m_ColumnIndex;
        private IColumnProperties m_DeletedColumn;

        /// <summary>
        /// Filled by RemoveAt during Execute and passed back to Insert on Undo.
        /// </summary>
        private Dictionary<Position, CellBase> m_PreservedCells;
        #endregion

        #region ctor

        /// <summary>
        /// Returns a new <c>DeleteColumnCommand</c> instance.
        /// </summary>
        /// <param name="table">The table from which the column should be deleted.</param>
        /// <param name="columnIndex">The index of the column to be deleted.</param>
        public static DeleteColumnCommand Create(Table2D table, int columnIndex)
        {
            try
            {
                // validate parameters
                if (table != null && table.Columns.IsValidIndex(columnIndex) && table.Columns.Count > 1)
                {
                    return new DeleteColumnCommand(table, columnIndex);
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Creates a new <c>DeleteColumnCommand</c>.
        /// </summary>
        /// <param name="table">The table from which the column should be deleted.</param>
        /// <param name="columnIndex">The index of the column to be deleted.</param>
        private DeleteColumnCommand(Table2D table, int columnIndex)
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
                // Checked again at execution because the table may have changed since Create
                // validated the index.
                if (m_Table.Columns.Count > 1 && m_ColumnIndex < m_Table.Columns.Count)
                {
                    // The column object is captured before removal so Undo reinserts that same
                    // instance.
                    m_DeletedColumn = m_Table.Columns[m_ColumnIndex];
                    m_PreservedCells = new Dictionary<Position, CellBase>();
                    m_Table.Columns.RemoveAt(m_ColumnIndex, m_PreservedCells);
                    return true;
                }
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
                // Restores the column at its old index together with the cells RemoveAt preserved.
                m_Table.Columns.Insert(m_ColumnIndex, m_DeletedColumn, m_PreservedCells);
            }
            catch (Exception)
            {
            }
        }

        #endregion
    }
}
