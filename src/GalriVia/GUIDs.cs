/*
 * Callback signatures that report success as a bool and return a reading through val.
 */
namespace GalriVia
{
    public delegate bool GetVal(int controllerNumber, int buttonNumber, out double val);
    public delegate bool GetWheel(int controllerNumber, int axis1, int axis2, out double val);
}
