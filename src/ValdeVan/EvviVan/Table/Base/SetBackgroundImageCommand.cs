using System;

namespace ValdeVan.EvviVan.Table.Base
{
    /// <summary>
    /// Command to set the <see cref="CellBase.BackgroundImage"/> property of a <see cref="CellBase"/>.
    /// </summary>
    public class SetBackgroundImageCommand: ICommand, IUndoableCommand
    {
        #region private fields

        private readonly Table2D m_Table;
        private readonly Position m_CellPosition;
        private readonly string m_ImageFileName;
        /// <summary>
        /// The image object at creation time; Undo puts back this same instance, which may be null.
        /// </summary>
        private readonly CellImage m_OldBackgroundImage;

        #endregion

        #region ctor

        /// <summary>
        /// Returns a new <c>SetBackgroundImageCommand</c> instance.
        /// </summary>
        /// <param name="table">The <c>Table2D</c> in which the background image should be set.</param>
        /// <param name="cellPosition">The <c>Position</c> at which the background image should be set.</param>
        /// <param name="imageFileName">The filename of the image.</param>
        public static ICommand Create(Table2D table, Position cellPosition, string imageFileName)
        {
            try
            {
                // validate parameters
                if (table != null && table.IsValidPosition(cellPosition) && !string.IsNullOrEmpty(imageFileName) && System.IO.File.Exists(imageFileName))
                {
                    return new SetBackgroundImageCommand(table, cellPosition, imageFileName);
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Creates a new <c>SetBackgroundImageCommand</c>.
        /// </summary>
        /// <param name="table">The <c>Table2D</c> in which the background image should be set.</param>
        /// <param name="cellPosition">The <c>Position</c> at which the background image should be set.</param>
        /// <param name="imageFileName">The filename of the image.</param>
        private SetBackgroundImageCommand(Table2D table, Position cellPosition, string imageFileName)
        {
            m_Table = table;
            m_CellPosition = cellPosition;
            m_ImageFileName = imageFileName;
            m_OldBackgroundImage = table.GetMainCell(cellPosition).BackgroundImage;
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
                // Loads the image from the file name on every Execute, so a redo reads the file
                // again.
                m_Table.GetMainCell(m_CellPosition).SetBackgroundImage(m_ImageFileName);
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
                // Restores the earlier image object directly instead of loading from a file.
                m_Table.GetMainCell(m_CellPosition).BackgroundImage = m_OldBackgroundImage;
            }
            catch (Exception)
            {
            }
        }

        #endregion
    }
}
