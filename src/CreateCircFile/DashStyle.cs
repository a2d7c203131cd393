/*
 * Line dash patterns, which FTXMLHelper writes to XML as lowercase names.
 */
namespace CreateCircFile
{
    public enum DashStyle
    {
        Solid = 0,
        Dash = 1,
        Dot = 2,
        DashDot = 3
    }
}
