/*
 * Declares a delegate that takes status text and returns a string.
 */
namespace GalriVia
{
    public delegate string SetStatusTextDelegate(string text);
}
