/*
 * Line style codes numbered 1 to 9, so the value 0 matches no member.
 */
namespace GalriVia
{
    public enum LineStyle
    {
        STY_NOLINE = 1,
        STY_STDLINE = 2,
        STY_DASH = 3,
        STY_DOT = 4,
        STY_DASHDOT = 5,
        STY_XOR = 6,
        STY_STD_END_CORRECTION = 7,
        STY_NO_VALUE = 8,
        STY_DIAGONAL = 9
    }
}
