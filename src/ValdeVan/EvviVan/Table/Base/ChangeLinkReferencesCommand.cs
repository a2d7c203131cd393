using System;

namespace ValdeVan.EvviVan.Table.Base
{
    /// <summary>
    /// Command to change the link-references of a <see cref="Position"/>.
    /// </summary>
    public class ChangeLinkReferencesCommand: ICommand, IUndoableCommand
    {
        #region private fields
        private Table2D m_Table;
        private Position m_CellPosition;
        /// <summary>
        /// Null or empty means the cell is left with no link references after Execute.
        /// </summary>
        private long[] m_NewContent;
        private long[] m_OldContent;
        #endregion

        #region ctor
        /// <summary>
        /// Returns a new <c>ChangeLinkReferencesCommand</c> instance.
        /// </summary>
        /// <param name="table">The <c>Table2D</c> in which the link-references should be changed.</param>
        /// <param name="cellPosition">The <c>Position</c> at which the link-references should be changed.</param>
        /// <param name="newLinkReferences">The new link-references.</param>
        public static ChangeLinkReferencesCommand Create(Table2D table, Position cellPosition, long[] newLinkReferences)
        {
            try
            {
                // validate parameters
                if (table != null && table.IsValidPosition(cellPosition) && table.GetMainCell(cellPosition) is TextCell)
                {
                    return new ChangeLinkReferencesCommand(table, cellPosition, newLinkReferences);
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Creates a new <c>ChangeLinkReferencesCommand</c>.
        /// </summary>
        /// <param name="table">The <c>Table2D</c> in which the link-references should be changed.</param>
        /// <param name="cellPosition">The <c>Position</c> at which the link-references should be changed.</param>
        /// <param name="newLinkReferences">The new link-references.</param>
        private ChangeLinkReferencesCommand(Table2D table, Position cellPosition, long[] newLinkReferences)
        {
            m_Table = table;
            m_CellPosition = cellPosition;
            m_NewContent = newLinkReferences;
            // The old references are captured at creation so Undo can rebuild them.
            m_OldContent = ((TextCell)table.GetMainCell(cellPosition)).GetLinkReferences();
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
                TextCell cell = m_Table.GetMainCell(m_CellPosition) as TextCell;
                if (cell != null)
                {
                    // Existing references are cleared first and then rewritten from index 0, so
                    // the result is exactly the new array.
                    cell.ResetLinkReferences();
                    if (m_NewContent != null && m_NewContent.Length > 0)
                    {
                        for (int i = 0; i < m_NewContent.Length; i++)
                            cell.SetLinkReference(i, m_NewContent[i]);
                    }
                }
                // Returns true even if the cell is no longer a text cell; nothing is changed in
                // that case.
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
                TextCell cell = m_Table.GetMainCell(m_CellPosition) as TextCell;
                if (cell != null)
                {
                    // Same clear-then-rewrite order as Execute, using the references captured at
                    // creation.
                    cell.ResetLinkReferences();
                    if (m_OldContent != null && m_OldContent.Length > 0)
                    {
                        for (int i = 0; i < m_OldContent.Length; i++)
                            cell.SetLinkReference(i, m_OldContent[i]);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion
    }
}
