/*
 * Editor interaction modes numbered implicitly from 0, with Select as the default value.
 */
namespace FS5FunctionDiagram
{
    public enum EditMode
    {
        Select, 

        AddTextbox, 

        DrawDiagramCurve, 

        AddSignal, 

        DrawSignalLine, 

        Move, 

        Resize, 

        CopyText, 

        TransferFormat
    }
}
