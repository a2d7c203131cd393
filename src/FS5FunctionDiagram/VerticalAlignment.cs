/*
 * Vertical alignment choices where Bottom is 0 and so the default.
 */
namespace FS5FunctionDiagram
{
    internal enum VerticalAlignment
    {
        Bottom = 0x0, 

        Centered = 0x1, 

        Top = 0x2
    }
}
