using System;
using System.Collections.Generic;
using System.Linq;

namespace ValdeVan.EvviVan.Table.Base
{
    /// <summary>
    /// Command to delete the content of a <see cref="Position"/>.
    /// </summary>
    public class DeleteContentCommand: ICommand, IUndoableCommand
    {
        #region private fields

        private readonly MacroCommand m_ChangeContentCommandMacro;

        #endregion

        #region ctor
        /// <summary>
        /// Returns a new <c>DeleteContentCommand</c>.
        /// </summary>
        /// <param name="table">The table in which the content should be deleted.</param>
        public static DeleteContentCommand Create(Table2D table)
        {
            try
            {
                // validate parameters
                if (table != null && table.Selection != null && !table.Selection.IsEmpty)
                {
                    return new DeleteContentCommand(table);
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Returns a new <c>DeleteContentCommand</c>.
        /// </summary>
        /// <param name="table">The table in which the content should be deleted.</param>
        /// <param name="positions">An array of <see cref="Position"/> specifying the content to delete.</param>
        public static DeleteContentCommand Create(Table2D table, Position[] positions)
        {
            try
            {
                // validate parameters
                if (table != null && positions != null && positions.Length > 0)
                {
                    return new DeleteContentCommand(table, positions);
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Creates a new <c>DeleteContentCommand</c>.
        /// </summary>
        /// <param name="table">The table in which the selected content should be deleted.</param>
        private DeleteContentCommand(Table2D table)
        {
            List<ICommand> commands = new List<ICommand>();
            // The selection is read when the command is built, so later selection changes do not
            // alter what Execute clears.
            foreach (Position pos in table.Selection.CellsPositions)
            {
                // Content is cleared by setting it to null through one undoable command per
                // position.
                commands.Add(ChangeContentCommand.Create(table, pos, null));
                // Cells flagged by this property also get that flag toggled, so clearing a cell
                // also turns it off; the macro undoes both.
                if(table.GetMainCell(pos).IsLink)
                    commands.Add(SwitchIsLinkCommand.Create(table, pos));
            }
            // All per-position commands run and undo together as one macro.
            m_ChangeContentCommandMacro = MacroCommand.Create(commands.ToArray());
        }

        /// <summary>
        /// Creates a new <c>DeleteContentCommand</c>.
        /// </summary>
        /// <param name="table">The table in which <paramref name="positions"/> content should be deleted.</param>
        /// <param name="positions">An array of <see cref="Position"/> specifying the content to delete.</param>
        private DeleteContentCommand(Table2D table, Position[] positions)
        {
            List<ICommand> commands = new List<ICommand>();
            foreach (Position pos in positions)
            {
                commands.Add(ChangeContentCommand.Create(table, pos, null));
                // Same handling as the selection-based constructor, applied to the given
                // positions.
                if(table.GetMainCell(pos).IsLink)
                commands.Add(SwitchIsLinkCommand.Create(table, pos));
            }
            m_ChangeContentCommandMacro = MacroCommand.Create(commands.ToArray());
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
                return m_ChangeContentCommandMacro.Execute();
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
                m_ChangeContentCommandMacro.Undo();
            }
            catch (Exception)
            {
            }
        }

        #endregion
    }
}
