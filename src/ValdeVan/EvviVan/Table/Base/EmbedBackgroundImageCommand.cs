using System;

namespace ValdeVan.EvviVan.Table.Base
{
    /// <summary>
    /// Command to embed the <see cref="CellBase.BackgroundImage"/> property of a <see cref="CellBase"/> into the <c>Table2D</c> 
    /// that contains the <see cref="CellBase"/>.
    /// </summary>
    public class EmbedBackgroundImageCommand: ICommand, IUndoableCommand
    {
        #region private fields

        private readonly Table2D m_Table;
        private readonly Position m_CellPosition;

        #endregion

        #region ctor

        /// <summary>
        /// Returns a new <c>EmbedBackgroundImageCommand</c> instance.
        /// </summary>
        /// <param name="table">The <c>Table2D</c> in which the background image should be embedded.</param>
        /// <param name="cellPosition">The <c>Position</c> at which the background image is set.</param>
        public static ICommand Create(Table2D table, Position cellPosition)
        {
            try
            {
                // validate parameters
                if (table != null && table.IsValidPosition(cellPosition) 
                    && table.GetMainCell(cellPosition).BackgroundImage != null 
                    && !table.GetMainCell(cellPosition).BackgroundImage.IsBinaryRef)
                {
                    return new EmbedBackgroundImageCommand(table, cellPosition);
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Creates a new <c>EmbedBackgroundImageCommand</c>.
        /// </summary>
        /// <param name="table">The <c>Table2D</c> in which the background image should be embedded.</param>
        /// <param name="cellPosition">The <c>Position</c> at which the background image is set.</param>
        private EmbedBackgroundImageCommand(Table2D table, Position cellPosition)
        {
            m_Table = table;
            m_CellPosition = cellPosition;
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
                // The image is looked up again at execution, so it acts on the cell's current
                // image object.
                m_Table.ImageManager.ChangeToEmbeddedImage(m_Table.GetMainCell(m_CellPosition).BackgroundImage);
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
                // Undo turns the same image back into a file reference; it relies on the cell
                // still holding that image.
                m_Table.ImageManager.ChangeToFileReferenceImage(m_Table.GetMainCell(m_CellPosition).BackgroundImage);
            }
            catch (Exception)
            {
            }
        }

        #endregion
    }
}
