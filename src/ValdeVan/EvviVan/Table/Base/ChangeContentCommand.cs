using System;

namespace ValdeVan.EvviVan.Table.Base
{
    /// <summary>
    /// Command to change the content of a <see cref="Position"/>.
    /// </summary>
    public class ChangeContentCommand: ICommand, IUndoableCommand
    {
        #region private fields
        private Table2D m_Table;
        private Position m_CellPosition;
        private object m_NewContent;
        /// <summary>
        /// Captured when the command is created, not when it runs, so Undo restores the content as
        /// it was at creation.
        /// </summary>
        private object m_OldContent;
        #endregion

        #region ctor
        /// <summary>
        /// Returns a new <c>ChangeContentCommand</c> instance.
        /// </summary>
        /// <param name="table">The <c>Table2D</c> in which the content should be changed.</param>
        /// <param name="cellPosition">The <c>Position</c> at which the content should be changed.</param>
        /// <param name="newContent">The new content.</param>
        public static ChangeContentCommand Create(Table2D table, Position cellPosition, object newContent)
        {
            try
            {
                // validate parameters
                if (table != null && table.IsValidPosition(cellPosition))
                {
                    return new ChangeContentCommand(table, cellPosition, newContent);
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Creates a new <c>ChangeContentCommand</c>.
        /// </summary>
        /// <param name="table">The <c>Table2D</c> in which the content should be changed.</param>
        /// <param name="cellPosition">The <c>Position</c> at which the content should be changed.</param>
        /// <param name="newContent">The new content.</param>
        private ChangeContentCommand(Table2D table, Position cellPosition, object newContent)
        {
            m_Table = table;
            m_CellPosition = cellPosition;
            m_NewContent = newContent;
            // Reads the main cell, so a position inside a merged area edits the cell that owns it.
            m_OldContent = table.GetMainCell(cellPosition).Content;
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
                CellBase cell = m_Table.GetMainCell(m_CellPosition);
                cell.Content = m_NewContent;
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
                CellBase cell = m_Table.GetMainCell(m_CellPosition);
                cell.Content = m_OldContent;

                // When the restored cell has this flag, its restored text is registered again
                // through HandleAttributeChange.
                if (cell.IsLink)
                    HandleAttributeChange(m_OldContent as string);
            }
            catch (Exception)
            {
            }
        }

        #endregion

        /// <summary>
        /// Adds the text under its own name as both key and value; does nothing without the target
        /// object or for null or empty text.
        /// </summary>
        private void HandleAttributeChange(string attribute)
        {
            if (m_Table.DrawingFrameAttributes == null)
                return;

            if (string.IsNullOrEmpty(attribute))
                return;

            m_Table.DrawingFrameAttributes.Add(attribute, attribute, null, true, false);
        }


    }
}
