using System.Collections.Generic;

namespace GalriVia
{
    /// <summary>
    /// Each render delegate gets a list of cached items plus an x, y offset for where they are
    /// drawn.
    /// </summary>
    public delegate void RenderAlphaEllipseCacheDelegate(List<_c14b_._s30_> ellipses, int x, int y);
    public delegate void RenderAlphaRectangleCacheDelegate(List<_c14b_._s2b_> transparent_rectangle_list, int x, int y);
    public delegate void RenderBitmapCacheDelegate(List<_c14b_._c14c_> bitmaps, int x, int y);
    public delegate void RenderEllipseCacheDelegate(List<_c14b_._s2f_> ellipses, int x, int y);
    public delegate void RenderFillEllipseCacheDelegate(List<_c14b_._s30_> ellipses, int x, int y);
    public delegate void RenderFillPolygonCacheDelegate(List<_c14b_._s2d_> polygons, int x, int y);
    public delegate void RenderFillRectangleCacheDelegate(List<_c14b_._s2b_> rectangles, int x, int y);
    public delegate void RenderFillTriangleCacheDelegate(List<_c14b_._s29_> triangles, int x, int y);
    public delegate void RenderLineCacheDelegate(List<_c14b_._s27_> lines, int x, int y);
    public delegate void RenderLinesCacheDelegate(List<_c14b_._s28_> lines, int x, int y);
    public delegate void RenderRectangleCacheDelegate(List<_c14b_._s2a_> rectangles, int x, int y);
    public delegate void RenderTexteCacheDelegate(List<_c14b_._s31_> texts, int x, int y);
}
