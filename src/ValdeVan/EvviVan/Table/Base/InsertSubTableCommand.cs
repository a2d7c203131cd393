using System;

namespace ValdeVan.EvviVan.Table.Base
{
    /// <summary>
    /// Command to insert a sub-table into a table.
    /// </summary>
    public class InsertSubTableCommand: ICommand, IUndoableCommand
    {
        #region private fields
        private Table2D m_MasterTable;
        private Table2D m_SubTableToInsert;
        private Position m_InsertionPosition;
        private bool m_InsertContentOnly;

        /// <summary>
        /// The master-table cells that the insertion covered, as returned by InsertSubTable; Undo
        /// writes them back as a sub-table.
        /// </summary>
        private Table2D m_PreservedCells;
        #endregion

        #region ctor

        /// <summary>
        /// Returns a new <c>InsertSubTableCommand</c> instance.
        /// </summary>
        /// <param name="masterTable">The table into which <paramref name="subTableToInsert"/> should be inserted.</param>
        /// <param name="subTableToInsert">The table which should be inserted into <paramref name="masterTable"/>.</param>
        /// <param name="insertionPosition">The <c>Position</c> in <paramref name="masterTable"/> at which the insertion should take place.</param>
        /// <param name="insertContentOnly">A value indicating whether only the content of existing cells should be replaced during the insertion.</param>
        public static ICommand Create(Table2D masterTable, Table2D subTableToInsert, Position insertionPosition, bool insertContentOnly)
        {
            try
            {
                // validate parameters
                if (masterTable != null && subTableToInsert != null && masterTable.IsValidPosition(insertionPosition))
                {
                    return new InsertSubTableCommand(masterTable, subTableToInsert, insertionPosition, insertContentOnly);
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Creates a new <c>InsertSubTableCommand</c>.
        /// </summary>
        /// <param name="masterTable">The table into which <paramref name="subTableToInsert"/> should be inserted.</param>
        /// <param name="subTableToInsert">The table which should be inserted into <paramref name="masterTable"/>.</param>
        /// <param name="insertionPosition">The <c>Position</c> in <paramref name="masterTable"/> at which the insertion should take place.</param>
        /// <param name="insertContentOnly">A value indicating whether only the content of existing cells should be replaced during the insertion.</param>
        private InsertSubTableCommand(Table2D masterTable, Table2D subTableToInsert, Position insertionPosition, bool insertContentOnly)
        {
            m_MasterTable = masterTable;
            m_SubTableToInsert = subTableToInsert;
            m_InsertionPosition = insertionPosition;
            m_InsertContentOnly = insertContentOnly;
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
                // A null result means nothing was inserted, so Execute reports failure and Undo
                // does nothing.
                m_PreservedCells = m_MasterTable.InsertSubTable(m_SubTableToInsert, m_InsertionPosition, m_InsertContentOnly);
                if (m_PreservedCells != null) return true;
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
                // The preserved cells are always written back in full, not content-only, so their
                // original cell structure returns whatever mode Execute used.
                if (m_PreservedCells != null) m_MasterTable.InsertSubTable(m_PreservedCells, m_InsertionPosition, false);
            }
            catch (Exception)
            {
            }
        }

        #endregion
    }
}
