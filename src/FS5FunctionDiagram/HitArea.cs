/*
 * Ten positions relative to an area: four edges, then four corners, then Inside and Outside,
 * numbered 0 to 9.
 */
namespace FS5FunctionDiagram
{
    internal enum Positions
    {
        Bottom = 0x0, 

        Top = 0x1, 

        Left = 0x2, 

        Right = 0x3, 

        BottomLeftCorner = 0x4, 

        BottomRightCorner = 0x5, 

        TopLeftCorner = 0x6, 

        TopRightCorner = 0x7, 

        Inside = 0x8, 

        Outside = 0x9
    }
}
