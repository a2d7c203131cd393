/*
 * Declares a delegate that maps a frame name to a string, and one that disposes a texture object.
 */
namespace GalriVia
{
    public delegate string CreateDrawingFrameBordersDelegate(string frameName);

    public delegate void DisposeTextureDelegate(object texture);
}
