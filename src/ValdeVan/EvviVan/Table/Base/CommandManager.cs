using System;
using System.Collections;

namespace ValdeVan.EvviVan.Table.Base
{
    /// <summary>
    /// Executes commands and keeps them for undo and redo.
    /// </summary>
    public class CommandManager : ICommandManager
    {
        #region Public Members

        /// <summary>
        /// Called after executing a command.
        /// </summary>
        public event EventHandler CommandExecuted;


        /// <summary>
        /// Executes the given command - if it has executed, it is stored for undo.
        /// Otherwise it is disregarded.
        /// </summary>
        /// <param name="command">The command.</param>
        public void ExecuteCommand(ICommand command)
        {
            try
            {
                // A new successful command makes the old redo history invalid.
                if (Execute(command)) _redoStack.Clear();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Inherited object should call this method after successfully executing ExecuteCommand.
        /// </summary>
        protected virtual void OnCommandExecuted()
        {
            var temp = CommandExecuted;
            if (temp != null) temp(this, EventArgs.Empty);
        }


        /// <summary>
        /// Undo implementation. Note that this command should only bue used from within a component -  most of the time it is not so.
        /// That is - usually the UndoCommand exists, which subclasses Command and calls this method.
        /// </summary>
        public void Undo()
        {
            if (!CanUndo()) return;

            // Only undoable commands are ever pushed, so the cast holds for the stored items.
            var commandToUndo = (IUndoableCommand) _undoStack.Pop();

            // The command is pushed to redo before being undone, so an exception in Undo still
            // leaves it on the redo stack.
            _redoStack.Push(commandToUndo);

            commandToUndo.Undo();

            OnCommandExecuted();
        }


        /// <summary>
        /// Redo implementation. Note that this command should only bue used from within a component -  most of the time it is not so.
        /// That is - usually the RedoCommand exists, which subclasses Command and calls this method.
        /// </summary>
        public void Redo()
        {
            if (!CanRedo()) return;

            var commandToRedo = (ICommand) _redoStack.Pop();

            // Redo runs through Execute, which puts the command back on the undo stack; a failed
            // re-execution drops it from both stacks.
            Execute(commandToRedo);
        }


        /// <summary>
        /// Determines whether undo is possible from this point.
        /// </summary>
        /// <returns></returns>
        public bool CanUndo()
        {
            return _undoStack.Count > 0;
        }


        /// <summary>
        /// Determines whether Redo is possible from this point.
        /// </summary>
        /// <returns></returns>
        public bool CanRedo()
        {
            return _redoStack.Count > 0;
        }

        #endregion

        #region Private Implementation Details

        private bool Execute(ICommand command)
        {
            if (command == null) return false;

            if (!command.Execute()) return false;

            // Commands that aren't undoable still run and raise the event but can't be undone.
            if (command is IUndoableCommand) _undoStack.Push(command);

            OnCommandExecuted();

            return true;
        }

        private readonly Stack _undoStack = new Stack();
        private readonly Stack _redoStack = new Stack();

        #endregion
    }
}
