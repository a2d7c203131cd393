/*
 * Twelve render callbacks, each taking a list of one item type nested in _c14b_ plus two int
 * coordinates x and y. There is one delegate per kind of cached primitive: lines, polylines,
 * rectangles, ellipses, triangles, polygons, bitmaps and text.
 */
using System.Collections.Generic;

namespace GalriVia
{
    /// <summary>
    /// The alpha and fill variants share item types: both ellipse delegates take FilledEllipseItem
    /// lists and both filled-rectangle delegates take FilledRectangleItem lists.
    /// </summary>
    public delegate void RenderAlphaEllipseCacheDelegate(List<_c14b_.FilledEllipseItem> ellipses, int x, int y);
    public delegate void RenderAlphaRectangleCacheDelegate(List<_c14b_.FilledRectangleItem> transparent_rectangle_list, int x, int y);
    public delegate void RenderBitmapCacheDelegate(List<_c14b_.BitmapItem> bitmaps, int x, int y);
    public delegate void RenderEllipseCacheDelegate(List<_c14b_.EllipseItem> ellipses, int x, int y);
    public delegate void RenderFillEllipseCacheDelegate(List<_c14b_.FilledEllipseItem> ellipses, int x, int y);
    public delegate void RenderFillPolygonCacheDelegate(List<_c14b_.FilledPolygonItem> polygons, int x, int y);
    public delegate void RenderFillRectangleCacheDelegate(List<_c14b_.FilledRectangleItem> rectangles, int x, int y);
    /// <summary>
    /// Takes TriangleItem lists even though its name says fill.
    /// </summary>
    public delegate void RenderFillTriangleCacheDelegate(List<_c14b_.TriangleItem> triangles, int x, int y);
    public delegate void RenderLineCacheDelegate(List<_c14b_.LineItem> lines, int x, int y);
    /// <summary>
    /// Takes PolylineItem lists, unlike RenderLineCacheDelegate, which takes LineItem lists.
    /// </summary>
    public delegate void RenderLinesCacheDelegate(List<_c14b_.PolylineItem> lines, int x, int y);
    public delegate void RenderRectangleCacheDelegate(List<_c14b_.RectangleItem> rectangles, int x, int y);
    public delegate void RenderTexteCacheDelegate(List<_c14b_.TextItem> texts, int x, int y);
}
