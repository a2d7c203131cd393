using System;
using System.Collections.Generic;
using System.Linq;

namespace ValdeVan.EvviVan.Table.Base
{
    /// <summary>
    /// Command to delete a <see cref="Row"/>.
    /// </summary>
    public class DeleteRowCommand: ICommand, IUndoableCommand
    {
        #region private fields

        private readonly Table2D m_Table;
        private readonly int m_RowIndex;
        /// <summary>
        /// Filled only by Execute; Undo before a successful Execute passes null values to Insert.
        /// </summary>
        private IRowProperties m_DeletedRow;

        /// <summary>
        /// Cells that RemoveAt hands back so Undo can put them back; a new dictionary is made on
        /// every Execute.
        /// </summary>
        private Dictionary<Position, CellBase> m_PreservedCells;
        #endregion

        #region ctor

        /// <summary>
        /// Returns a new <c>DeleteRowCommand</c> instance.
        /// </summary>
        /// <param name="table">The table from which the row should be deleted.</param>
        /// <param name="rowIndex">The index of the row to be deleted.</param>
        public static DeleteRowCommand Create(Table2D table, int rowIndex)
        {
            try
            {
                // validate parameters
                if (table != null && table.Rows.IsIndexValid(rowIndex) && table.Rows.Count > 1)
                {
                    return new DeleteRowCommand(table, rowIndex);
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Creates a new <c>DeleteRowCommand</c>.
        /// </summary>
        /// <param name="table">The table from which the row should be deleted.</param>
        /// <param name="rowIndex">The index of the row to be deleted.</param>
        private DeleteRowCommand(Table2D table, int rowIndex)
        {
            m_Table = table;
            m_RowIndex = rowIndex;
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
                if (m_Table.Rows.Count > 1 && m_RowIndex < m_Table.Rows.Count)
                {
                    // The row object is captured before removal so Undo reinserts that same
                    // instance, not a new one.
                    m_DeletedRow = m_Table.Rows[m_RowIndex];
                    m_PreservedCells = new Dictionary<Position, CellBase>();
                    m_Table.Rows.RemoveAt(m_RowIndex, m_PreservedCells);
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
                // Restores the row at its old index together with the cells RemoveAt preserved.
                m_Table.Rows.Insert(m_RowIndex, m_DeletedRow, m_PreservedCells);
            }
            catch (Exception)
            {
            }
        }

        #endregion
    }
}
