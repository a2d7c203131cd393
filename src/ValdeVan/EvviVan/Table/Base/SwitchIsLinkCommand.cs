using System;

namespace ValdeVan.EvviVan.Table.Base
{
    /// <summary>
    /// Command to change the <see cref="CellBase.IsLink"/> property of a <see cref="CellBase"/>.
    /// </summary>
    public class SwitchIsLinkCommand: ICommand, IUndoableCommand
    {
        #region private fields

        private readonly Table2D m_Table;
        private readonly Position m_CellPosition;
        /// <summary>
        /// The target state is the inverse of the cell's state at creation, so Execute always sets,
        /// not toggles, and can safely run again after Undo.
        /// </summary>
        private readonly bool m_NewState;

        #endregion

        #region ctor

        /// <summary>
        /// Returns a new <c>SwitchIsLinkCommand</c>.
        /// </summary>
        /// <param name="table">The <c>Table2D</c> in which the value of the <c>CellBase.IsLink</c> property should be changed.</param>
        /// <param name="cellPosition">The <c>Position</c> at which the <c>CellBase.IsLink</c> property is changed.</param>
        public static ICommand Create(Table2D table, Position cellPosition)
        {
            try
            {
                // validate parameters
                if (table != null && table.IsValidPosition(cellPosition))
                {
                    return new SwitchIsLinkCommand(table, cellPosition);
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Creates a new <c>SwitchIsLinkCommand</c>.
        /// </summary>
        /// <param name="table">The <c>Table2D</c> in which the value of the <c>CellBase.IsLink</c> property should be changed.</param>
        /// <param name="cellPosition">The <c>Position</c> at which the <c>CellBase.IsLink</c> property is changed.</param>
        private SwitchIsLinkCommand(Table2D table, Position cellPosition)
        {
            m_Table = table;
            m_CellPosition = cellPosition;
            // Reads the main cell, so a position inside a merged area uses the owning cell's flag.
            m_NewState = !table.GetMainCell(cellPosition).IsLink;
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
                // The flag is set before HandleAttributeChange, which reads the cell's content
                // afterwards.
                cell.IsLink = m_NewState;
                HandleAttributeChange(cell, m_NewState);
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
                cell.IsLink = !m_NewState;
                // Undo restores the state from before creation, which is the inverse of
                // m_NewState.
                HandleAttributeChange(cell, !m_NewState);
            }
            catch (Exception)
            {
            }
        }

        #endregion
        /// <summary>
        /// Only turning the flag on registers the cell's text; turning it off removes nothing.
        /// Non-text or empty content is ignored.
        /// </summary>
        private void HandleAttributeChange(CellBase cell, bool newState)
        {
            try
            {
                if (cell == null)
                    return;
                if (m_Table.DrawingFrameAttributes == null)
                    return;
                string attribute = cell.Content as string;
                if (string.IsNullOrEmpty(attribute))
                    return;
                if (newState)
                    m_Table.DrawingFrameAttributes.Add(attribute, attribute, null, true, false);
            }
            catch (Exception)
            {
            }
        }
    }
}
