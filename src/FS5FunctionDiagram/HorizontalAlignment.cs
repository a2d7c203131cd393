/*
 * Horizontal alignment choices where Centered is 0 and so the default.
 */
namespace FS5FunctionDiagram
{
    internal enum HorizontalAlignment
    {
        Centered = 0x0, 

        Left = 0x1, 

        Right = 0x2
    }
}
