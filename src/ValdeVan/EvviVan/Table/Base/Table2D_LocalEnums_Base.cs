/*
 * Horizontal and vertical alignment choices for tables, with three lowercase positions each.
 */
using DevAge.Drawing;

namespace ValdeVan.EvviVan.Table.Base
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
