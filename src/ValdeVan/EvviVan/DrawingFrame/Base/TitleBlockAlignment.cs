/*
 * Horizontal and vertical alignment choices with three lowercase positions each.
 */
namespace ValdeVan.EvviVan.DrawingFrame.Base
{
    public enum HorizontalAlignment
    {
        left,
        center,
        right
    }

    public enum VerticalAlignment
    {
        top,
        middle,
        bottom
    }
}
