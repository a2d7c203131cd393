namespace TelriBex
{
    /// <summary>
    /// Type of the main window's FluidDrawIDC field (FluidDraw_new.cs), which nothing reads or
    /// writes; it has no members of its own.
    /// </summary>
    public class FluidDrawIDCGBL
    {
    }
}
