using System;
using DevAge.Drawing;

namespace ValdeVan.EvviVan.Table.Base
{
    /// <summary>
    /// This enumeration defines the directions in a cartesian coordinate system when using screen coordinates:
    /// x-axis (to the right) and y-axis (to the bottom)
    /// <para>This enumeration has exakt the values 0 ... 3.</para>
    /// </summary>
    public enum Direction
    {
        /// <summary>
        /// Keep this order and count, because the summary promises exactly the values 0 to 3.
        /// </summary>
        Left,
        Top,
        Right,
        Bottom
    }

    /// <summary>
    /// This enumeration is used to specify a border of a cell or a table when a drawing shall be performed
    /// </summary>
    /// <remarks>
    /// This enumeration combines the outer most borders with the inner ones
    /// </remarks>
    [Flags]
    public enum SelectableBorders
    {
        /// <summary>
        /// Powers of two so that borders combine, e.g. Left | Top | InnerVertical = 1 + 2 + 16 =
        /// 19.
        /// </summary>
        Left = 1,
        Top = 2,
        Right = 4,
        Bottom = 8,
        InnerVertical = 16,
        InnerHorizontal = 32 
    }
   
    /// <summary>
    /// This enumeration specifies the sizing mode to use when drawing a picture
    /// </summary>
    public enum ImageSizeMode
    {
        /// <summary>
        /// The image will be zoomed so that the whole image is drawn using the available space
        /// Here the whole image will be within the clipping rectangle, but the image may leave blank areas on the sides
        /// </summary>
        Zoom,
        /// <summary>
        /// The image will be stretched so that the whole image is drawn using the available space
        /// Here the image may exceed the clipping rectangle
        /// </summary>
        Stretch
    }

    /// <summary>
    /// This enumeration is used to report the result of an attempt to add components to a table or to modify them.
    /// </summary>
    public enum ModificationResult
    {
        /// <summary>
        /// Success is 0, so an unassigned ModificationResult reads as success.
        /// </summary>
        Success,
        InvalidArguments,
        InvalidInsertionPosition,
        NotEnoughSpaceAtTarget,
        NotPossibleWithMergedCells
    }

    public interface INotifyCellDrawn
    {
        event EventHandler<CellDrawnEventArgs> CellDrawn;
    }    

    /// <summary>
    /// Use this interface to implement a command for undo / redo
    /// </summary>
    public interface IUndoableCommand : ICommand
    {
        /// <summary>
        /// Only IUndoableCommand adds Undo. An ICommand cannot be undone through these interfaces.
        /// </summary>
        void Undo();
    }

    public interface ICommand
    {
        bool Execute();
    }

    public interface ICommandManager
    {
        event EventHandler CommandExecuted;

        /// <summary>
        /// Takes ICommand, so commands without Undo can also be passed to the stack.
        /// </summary>
        void ExecuteCommand(ICommand command);
        void Undo();
        void Redo();
        bool CanUndo();
        bool CanRedo();
    }
}
