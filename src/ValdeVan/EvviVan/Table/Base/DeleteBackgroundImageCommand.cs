using System;
using System.Collections.Generic;

namespace ValdeVan.EvviVan.Table.Base
{
    /// <summary>
    /// Command to delete the <see cref="CellBase.BackgroundImage"/> property of a <see cref="CellBase"/>.
    /// </summary>
    public class DeleteBackgroundImageCommand: ICommand, IUndoableCommand
    {
        #region private fields

        private readonly Table2D m_Table;
        /// <summary>
        /// Maps each affected position to its image at creation, null where the cell had none; Undo
        /// restores every entry.
        /// </summary>
        private readonly Dictionary<Position, CellImage> m_PreservedCells;

        #endregion

        #region ctor

        /// <summary>
        /// Returns a new <c>DeleteBackgroundImageCommand</c> instance.
        /// </summary>
        /// <param name="table">The <c>Table2D</c> in which the background image should be deleted.</param>
        /// <param name="cellPosition">The <c>Position</c> at which the background image should be deleted.</param>
        public static ICommand Create(Table2D table, Position cellPosition)
        {
            try
            {
                // validate parameters
                if (table != null && table.IsValidPosition(cellPosition))
                {
                    // A single position is wrapped in a list so both Create overloads share one
                    // constructor.
                    List<Position> positions = new List<Position>();
                    positions.Add(cellPosition);
                    return new DeleteBackgroundImageCommand(table, positions);
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Returns a new <c>DeleteBackgroundImageCommand</c> instance.
        /// </summary>
        /// <param name="table">The <c>Table2D</c> in which the background image should be deleted.</param>
        public static ICommand Create(Table2D table)
        {
            try
            {
                // validate parameters
                if (table != null && table.Selection != null && !table.Selection.IsEmpty)
                {
                    // The selection is copied, so later selection changes do not affect this
                    // command.
                    List<Position> positions = new List<Position>(table.Selection.CellsPositions);                    
                    return new DeleteBackgroundImageCommand(table, positions);
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Creates a new <c>DeleteBackgroundImageCommand</c>.
        /// </summary>
        /// <param name="table">The <c>Table2D</c> in which the background image should be deleted.</param>
        /// <param name="positions">The <c>Position</c> instances at which the background image should be deleted.</param>
        private DeleteBackgroundImageCommand(Table2D table, List<Position> positions)
        {
            m_Table = table;
            m_PreservedCells = new Dictionary<Position,CellImage>();
            // Dictionary.Add throws on a repeated position, which makes Create return null.
            foreach (Position pos in positions)
                m_PreservedCells.Add(pos,table.GetMainCell(pos).BackgroundImage == null ? null : table.GetMainCell(pos).BackgroundImage);                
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
                // Removes the images from every stored position, including those that had none.
                foreach (Position pos in m_PreservedCells.Keys)
                    m_Table.GetMainCell(pos).RemoveBackgroundImage();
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
                // Entries that were null put back null, leaving such cells without an image.
                foreach (KeyValuePair<Position, CellImage> pair in m_PreservedCells)
                    m_Table.GetMainCell(pair.Key).BackgroundImage = pair.Value;
            }
            catch (Exception)
            {
            }
        }

        #endregion
    }
}
