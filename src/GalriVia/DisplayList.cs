/*
 * Records drawing primitives (lines, polylines, triangles, rectangles, gradients, polygons,
 * ellipses, text and bitmaps) into a display list, then replays them onto a GDI+ Graphics or
 * exports them through the pdf.dll entry points. Each Add method builds an item, files it in a
 * per-kind list inside `lists`, and appends it to `items`, whose insertion order is the drawing
 * order. Draw replays `items` under a lock on SharedResources._f2522_. When SharedResources.PDF is
 * non-zero, each item becomes a sequence of private wrapper calls that go to
 * SharedResources._f250e_ when it exists and to the native library otherwise; when it is zero, the
 * items are drawn with GDI+. Clear takes the same lock, empties both collections and disposes
 * owned bitmaps, so recording, replay and clearing never overlap. Several Add methods build the
 * SharedResources._f2516_ offset into a cloned matrix at recording time, so changing that offset
 * later does not move items already recorded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.IO;



namespace GalriVia
{
	/// <summary>
	/// Holds one recorded display list. Dispose and the finalizer both end in Clear(true), so
	/// disposing releases the recorded bitmaps and takes the shared lock, just as an explicit Clear
	/// does.
	/// </summary>
	public class _c14b_ : IDisposable
	{
		public RectangleD bounds;
		/// <summary>
		/// reference_x and reference_y are subtracted from the x and y given to Draw, and every
		/// stored coordinate is shifted by the difference. For example, Draw at x = 100 with
		/// reference_x = 40 moves each item 60 units right.
		/// </summary>
		public int reference_x;
		public int reference_y;
		public double _f2b6c_;
		public double l_scale_y;
		public double l_sin_alfa;
		/// <summary>
		/// Multiplies the font size of each TextItem in the PDF branch of Draw, together with
		/// SharedResources.dpi_scale.
		/// </summary>
		public double l_scale;
		public double l_rot;
		public double l_cos_alfa;
		/// <summary>
		/// Clear sets this to 0 only when reset_params is true.
		/// </summary>
		public double zoom;
		public Color color;
		public double _f85f_, _f860_, _f861_;

		/// <summary>
		/// Draw replays `items` only while this is null. Clear disposes it and sets it back to
		/// null.
		/// </summary>
		private Bitmap bitmap;

		/// <summary>
		/// Runs Clear(true), which disposes every BitmapItem, empties both collections and resets
		/// zoom, all under the shared lock.
		/// </summary>
		public void Dispose()
		{
			Clear(true);
		}

		/// <summary>
		/// Finalization takes the same Clear(true) path, including the lock on
		/// SharedResources._f2522_.
		/// </summary>
		~_c14b_()
		{
			Dispose();
		}

		/// <summary>
		/// These are the per-kind list types that Draw visits, in this order, when
		/// SharedResources._f250c_ is set. In that loop only the List&lt;LineItem&gt; entry is
		/// acted on.
		/// </summary>
		private static List<Type> types = new List<Type>() {
			typeof( List<TriangleItem>),
			typeof( List<FilledRectangleItem>),
			typeof( List<FilledPolygonItem>),
			typeof( List<FilledEllipseItem>),
			typeof( List<LineItem>),
			typeof( List<PolylineItem>),
			typeof( List<RectangleItem>),
			typeof( List<EllipseItem>),
			typeof( List<TextItem>),
			typeof( List<BitmapItem>)
		};

		/// <summary>
		/// A class rather than a struct, so Clear can dispose each item and Dispose can null `bmp`
		/// on the stored instance itself. The item owns the Bitmap given to _f2b7f_, so that bitmap
		/// is disposed when the list is cleared.
		/// </summary>
		public class BitmapItem : IDisposable
		{
			public Bitmap bmp;
			public int x, y;
			public int w, h;

			/// <summary>
			/// A second call finds `bmp` already null and does nothing.
			/// </summary>
			public void Dispose()
			{
				if ( bmp != null )
					bmp.Dispose();
				bmp = null;
			}

			~BitmapItem()
			{
				Dispose();
			}
		}

		/// <summary>
		/// Coordinates are in list space, before Draw adds its offset. `matrix` is either null or a
		/// private clone, and the PDF branch passes it on as the transformation matrix.
		/// </summary>
		public struct LineItem
		{
			public Pen pen;
			public int x1, y1;
			public int x2, y2;
			public Matrix matrix;
		}

		public struct PolylineItem
		{
			public Pen pen;
			public Point[] points;
		}

		/// <summary>
		/// `color` is an ARGB snapshot of the brush taken at recording time, and the PDF branch
		/// uses it. The GDI+ branch fills with the live `brush`, so a brush changed after recording
		/// differs only on screen.
		/// </summary>
		public struct TriangleItem
		{
			public Brush brush;
			public Int32 color;
			public int x1, y1;
			public int x2, y2;
			public int x3, y3;
		}

		/// <summary>
		/// Stores two opposite corners rather than a width and height. Draw derives the size as x2
		/// - x1 by y2 - y1.
		/// </summary>
		public struct RectangleItem
		{
			public Pen pen;
			public int x1, y1;
			public int x2, y2;
		}

		/// <summary>
		/// As with TriangleItem, `color` is the ARGB snapshot used by PDF export, while GDI+ fills
		/// with `brush`.
		/// </summary>
		public struct FilledRectangleItem
		{
			public SolidBrush brush;
			public int color;
			public int x1, y1;
			public int x2, y2;
			public Matrix matrix;
		}

		/// <summary>
		/// Colours are kept as ARGB integers, and `direction` feeds the LinearGradientBrush
		/// constructor when the item is drawn on screen.
		/// </summary>
		public struct GradientRectangleItem
		{
			public int color1;
			public int color2;
			public LinearGradientMode direction;
			public int x1, y1;
			public int x2, y2;
			public Matrix matrix;
		}

		public struct FilledPolygonItem
		{
			public Brush brush;
			public Int32 color;
			public Point[] points;
		}

		/// <summary>
		/// `rect` is the gradient's reference rectangle and `angle` is the brush angle in degrees.
		/// The polygon is filled through that brush.
		/// </summary>
		public struct GradientPolygonItem
		{
			public Int32 color1;
			public Int32 color2;
			public float angle;
			public Rectangle rect;
			public Point[] points;
			public Matrix matrix;
		}

		/// <summary>
		/// `points` is filled only when SharedResources._f250c_ was set at recording time, and then
		/// holds a closed polygon that follows the ellipse.
		/// </summary>
		public struct EllipseItem
		{
			public Pen pen;
			public int x, y;
			public int w, h;
			public Point[] points;
		}
		
		public struct FilledEllipseItem
		{
			public SolidBrush brush;
			public Int32 color;
			public int x, y;
			public int w, h;
			public Point[] points;
		}

		/// <summary>
		/// `x` and `y` already include SharedResources._f2516_, and `matrix` carries the inverse
		/// translation prepended, so the two cancel before the caller's transform applies.
		/// </summary>
		public struct TextItem
		{
			/// <summary>
			/// Holds SharedResources._f250f_ at recording time. A value above 0 makes PDF export
			/// write the text through FTPDFwriteTextLink.
			/// </summary>
			public int link_page; // for pdf export
			public String str;
			public Font font;
			public SolidBrush brush;
			public StringFormat format;
			public Int32 color;
			public int x, y;
			public Matrix matrix;
		}


		/// <summary>
		/// Maps a closed List&lt;T&gt; type to its list. A kind's entry is created the first time
		/// an item of that kind is added, and Clear empties it without removing it.
		/// </summary>
		Hashtable lists = new Hashtable();

		/// <summary>
		/// Every item in recording order, boxed for the struct kinds. Draw iterates only this list,
		/// so the order of Add calls sets which item paints over which.
		/// </summary>
		List<object> items = new List<object>();

		/// <summary>
		/// Stores a clone of `matrix`, so later changes the caller makes to its matrix do not reach
		/// the item. The pen, by contrast, is kept by reference.
		/// </summary>
		public void AddLine( Pen pen, int x1, int y1, int x2, int y2, Matrix matrix )
		{
			LineItem item = new LineItem();
			item.x1 = x1;
			item.y1 = y1;
			item.x2 = x2;
			item.y2 = y2;
			item.pen = pen;
			if ( matrix != null )
			{
				item.matrix = matrix.Clone();
				// The negative offset is prepended, so points are shifted before the caller's
				// transform. With an offset of (5, 3), the point (10, 10) enters the transform as
				// (5, 7).
				if ( SharedResources._f2516_.X != 0
					 || SharedResources._f2516_.Y != 0 )
					item.matrix.Translate( -SharedResources._f2516_.X, -SharedResources._f2516_.Y, MatrixOrder.Prepend );
			}
			// This lookup-or-create pattern repeats in every Add method. The Hashtable returns
			// object, so the cast must match the key's list type exactly.
			List<LineItem> _lines;
			if ( lists.ContainsKey( typeof( List<LineItem> ) ) )
				_lines = (List<LineItem>)lists[typeof( List<LineItem> )];
			else
				lists.Add( typeof( List<LineItem> ), _lines = new List<LineItem>() );
			_lines.Add( item );
			items.Add( item );
		}

		/// <summary>
		/// Math.Round uses round-half-to-even by default, so 2.5 becomes 2 and 3.5 becomes 4.
		/// </summary>
		public void AddLine( Pen pen, double x1, double y1, double x2, double y2 )
		{
			LineItem item = new LineItem();
			item.x1 = (int)Math.Round( x1 );
			item.y1 = (int)Math.Round( y1 );
			item.x2 = (int)Math.Round( x2 );
			item.y2 = (int)Math.Round( y2 );
			item.pen = pen;
			List<LineItem> _lines;
			if ( lists.ContainsKey( typeof( List<LineItem> ) ) )
				_lines = (List<LineItem>)lists[typeof( List<LineItem> )];
			else
				lists.Add( typeof( List<LineItem> ), _lines = new List<LineItem>() );
			_lines.Add( item );
			items.Add( item );
		}

		public void AddLine( Pen pen, Point p1, Point p2 )
		{
			LineItem item = new LineItem();
			item.x1 = p1.X;
			item.y1 = p1.Y;
			item.x2 = p2.X;
			item.y2 = p2.Y;
			item.pen = pen;
			List<LineItem> _lines;
			if ( lists.ContainsKey( typeof( List<LineItem> ) ) )
				_lines = (List<LineItem>)lists[typeof( List<LineItem> )];
			else
				lists.Add( typeof( List<LineItem> ), _lines = new List<LineItem>() );
			_lines.Add( item );
			items.Add( item );
		}

		/// <summary>
		/// The casts truncate toward zero instead of rounding: 2.7 becomes 2 and -2.7 becomes -2,
		/// unlike the double overload, which gives 3 and -3.
		/// </summary>
		public void AddLine( Pen pen, PointF p1, PointF p2 )
		{
			LineItem item = new LineItem();
			item.x1 = (int)p1.X;
			item.y1 = (int)p1.Y;
			item.x2 = (int)p2.X;
			item.y2 = (int)p2.Y;
			item.pen = pen;
			List<LineItem> _lines;
			if ( lists.ContainsKey( typeof( List<LineItem> ) ) )
				_lines = (List<LineItem>)lists[typeof( List<LineItem> )];
			else
				lists.Add( typeof( List<LineItem> ), _lines = new List<LineItem>() );
			_lines.Add( item );
			items.Add( item );
		}

		/// <summary>
		/// The point count comes from `x`, so `y` must be at least as long. A shorter `y` throws
		/// IndexOutOfRangeException.
		/// </summary>
		public void _f2b6d_( Pen pen, double[] x, double[] y )
		{
			PolylineItem item = new PolylineItem();
			int count = x.Length;
			item.points = new Point[count];
			for ( int i = 0; i < count; i++ )
				item.points[i] = new Point( (int)Math.Round( x[i] ), (int)Math.Round( y[i] ) );
			item.pen = pen;
			List<PolylineItem> lines;
			if ( lists.ContainsKey( typeof( List<PolylineItem> ) ) )
				lines = (List<PolylineItem>)lists[typeof( List<PolylineItem> )];
			else
				lists.Add( typeof( List<PolylineItem> ), lines = new List<PolylineItem>() );
			lines.Add( item );
			items.Add( item );
		}

		public void _f2b6d_( Pen pen, PointF[] points )
		{
			PolylineItem item = new PolylineItem();
			int count = points.Length;
			item.points = new Point[count];
			for ( int i = 0; i < count; i++ )
				item.points[i] = new Point( (int)Math.Round( points[i].X ), (int)Math.Round( points[i].Y ) );
			item.pen = pen;
			List<PolylineItem> lines;
			if ( lists.ContainsKey( typeof( List<PolylineItem> ) ) )
				lines = (List<PolylineItem>)lists[typeof( List<PolylineItem> )];
			else
				lists.Add( typeof( List<PolylineItem> ), lines = new List<PolylineItem>() );
			lines.Add( item );
			items.Add( item );
		}

		/// <summary>
		/// Stores the caller's array itself rather than a copy, so later edits to that array change
		/// what is drawn.
		/// </summary>
		public void _f2b6d_( Pen pen, Point[] points )
		{
			PolylineItem item = new PolylineItem();
			item.points = points;
			item.pen = pen;
			List<PolylineItem> lines;
			if ( lists.ContainsKey( typeof( List<PolylineItem> ) ) )
				lines = (List<PolylineItem>)lists[typeof( List<PolylineItem> )];
			else
				lists.Add( typeof( List<PolylineItem> ), lines = new List<PolylineItem>() );
			lines.Add( item );
			items.Add( item );
		}

		/// <summary>
		/// Closes the outline by repeating the first point at the end, so 4 points become 5 and the
		/// last segment returns to the start. An empty array throws on points[0].
		/// </summary>
		public void _f2b6f_( Pen pen, Point[] points )
		{
			PolylineItem item = new PolylineItem();
			int count = points.Length;
			item.points = new Point[count + 1];
			for ( int i = 0; i < count; i++ )
				item.points[i] = points[i];
			item.points[count] = points[0];
			item.pen = pen;
			List<PolylineItem> lines;
			if ( lists.ContainsKey( typeof( List<PolylineItem> ) ) )
				lines = (List<PolylineItem>)lists[typeof( List<PolylineItem> )];
			else
				lists.Add( typeof( List<PolylineItem> ), lines = new List<PolylineItem>() );
			lines.Add( item );
			items.Add( item );
		}

		/// <summary>
		/// Same closing step as the Point[] overload, with each coordinate rounded to the nearest
		/// integer and ties going to even.
		/// </summary>
		public void _f2b6f_( Pen pen, PointF[] points )
		{
			PolylineItem item = new PolylineItem();
			int count = points.Length;
			item.points = new Point[count + 1];
			for ( int i = 0; i < count; i++ )
				item.points[i] = new Point( (int)Math.Round( points[i].X ), (int)Math.Round( points[i].Y ) );
			item.points[count] = new Point( (int)Math.Round( points[0].X ), (int)Math.Round( points[0].Y ) );
			item.pen = pen;
			List<PolylineItem> lines;
			if ( lists.ContainsKey( typeof( List<PolylineItem> ) ) )
				lines = (List<PolylineItem>)lists[typeof( List<PolylineItem> )];
			else
				lists.Add( typeof( List<PolylineItem> ), lines = new List<PolylineItem>() );
			lines.Add( item );
			items.Add( item );
		}

		/// <summary>
		/// Keeps the brush by reference for GDI+ and takes its ARGB value now for PDF export.
		/// </summary>
		public void _f2b70_( SolidBrush brush, int x1, int y1, int x2, int y2, int x3, int y3 )
		{
			TriangleItem poly = new TriangleItem();
			poly.x1 = x1;
			poly.y1 = y1;
			poly.x2 = x2;
			poly.y2 = y2;
			poly.x3 = x3;
			poly.y3 = y3;
			poly.brush = brush;
			poly.color = brush.Color.ToArgb();
			List<TriangleItem> polys;
			if ( lists.ContainsKey( typeof( List<TriangleItem> ) ) )
				polys = (List<TriangleItem>)lists[typeof( List<TriangleItem> )];
			else
				lists.Add( typeof( List<TriangleItem> ), polys = new List<TriangleItem>() );
			polys.Add( poly );
			items.Add( poly );
		}

		public void _f27b0_( Pen pen, int x1, int y1, int x2, int y2 )
		{
			RectangleItem item = new RectangleItem();
			item.x1 = x1;
			item.y1 = y1;
			item.x2 = x2;
			item.y2 = y2;
			item.pen = pen;
			List<RectangleItem> rects;
			if ( lists.ContainsKey( typeof( List<RectangleItem> ) ) )
				rects = (List<RectangleItem>)lists[typeof( List<RectangleItem> )];
			else
				lists.Add( typeof( List<RectangleItem> ), rects = new List<RectangleItem>() );
			rects.Add( item );
			items.Add( item );
		}

		/// <summary>
		/// Rectangle.Width is added to X, so x2 is the exclusive right edge: X = 10 and Width = 5
		/// give x2 = 15.
		/// </summary>
		public void _f27b0_( Pen pen, Rectangle rect )
		{
			RectangleItem item = new RectangleItem();
			item.x1 = rect.X;
			item.y1 = rect.Y;
			item.x2 = rect.X + rect.Width;
			item.y2 = rect.Y + rect.Height;
			item.pen = pen;
			List<RectangleItem> rects;
			if ( lists.ContainsKey( typeof( List<RectangleItem> ) ) )
				rects = (List<RectangleItem>)lists[typeof( List<RectangleItem> )];
			else
				lists.Add( typeof( List<RectangleItem> ), rects = new List<RectangleItem>() );
			rects.Add( item );
			items.Add( item );
		}

		/// <summary>
		/// The sum is truncated as a whole: X = 10.6 and Width = 4.6 give x2 = (int)15.2 = 15,
		/// while x1 = 10.
		/// </summary>
		public void _f27b0_( Pen pen, RectangleD rect )
		{
			RectangleItem item = new RectangleItem();
			item.x1 = (int)rect.X;
			item.y1 = (int)rect.Y;
			item.x2 = (int)( rect.X + rect.Width );
			item.y2 = (int)( rect.Y + rect.Height );
			item.pen = pen;
			List<RectangleItem> rects;
			if ( lists.ContainsKey( typeof( List<RectangleItem> ) ) )
				rects = (List<RectangleItem>)lists[typeof( List<RectangleItem> )];
			else
				lists.Add( typeof( List<RectangleItem> ), rects = new List<RectangleItem>() );
			rects.Add( item );
			items.Add( item );
		}

		/// <summary>
		/// Without a matrix, the corners come from the Rectangle, with the right and bottom edges
		/// computed as in _f27b0_.
		/// </summary>
		public void _f2b73_( Color col1, Color col2, LinearGradientMode dir, Rectangle rect )
		{
			GradientRectangleItem item = new GradientRectangleItem();
			item.x1 = rect.X;
			item.y1 = rect.Y;
			item.x2 = rect.X + rect.Width;
			item.y2 = rect.Y + rect.Height;
			item.color1 = col1.ToArgb();
			item.color2 = col2.ToArgb();
			item.direction = dir;
			item.matrix = null;
			List<GradientRectangleItem> rects;
			if ( lists.ContainsKey( typeof( List<GradientRectangleItem> ) ) )
				rects = (List<GradientRectangleItem>)lists[typeof( List<GradientRectangleItem> )];
			else
				lists.Add( typeof( List<GradientRectangleItem> ), rects = new List<GradientRectangleItem>() );
			rects.Add( item );
			items.Add( item );
		}
		/// <summary>
		/// The matrix is cloned and given the same prepended offset translation as AddLine.
		/// </summary>
		public void _f2b73_( Color col1, Color col2, LinearGradientMode dir, int x1, int y1, int x2, int y2, Matrix matrix )
		{
			GradientRectangleItem item = new GradientRectangleItem();
			item.x1 = x1;
			item.y1 = y1;
			item.x2 = x2;
			item.y2 = y2;
			item.color1 = col1.ToArgb();
			item.color2 = col2.ToArgb();
			item.direction = dir;
			if ( matrix != null )
			{
				item.matrix = matrix.Clone();
				if ( SharedResources._f2516_.X != 0
					 || SharedResources._f2516_.Y != 0 )
					item.matrix.Translate( -SharedResources._f2516_.X, -SharedResources._f2516_.Y, MatrixOrder.Prepend );
			}
			List<GradientRectangleItem> rects;
			if ( lists.ContainsKey( typeof( List<GradientRectangleItem> ) ) )
				rects = (List<GradientRectangleItem>)lists[typeof( List<GradientRectangleItem> )];
			else
				lists.Add( typeof( List<GradientRectangleItem> ), rects = new List<GradientRectangleItem>() );
			rects.Add( item );
			items.Add( item );
		}

		/// <summary>
		/// Records the brush reference and an ARGB snapshot, with no matrix.
		/// </summary>
		public void _f2b75_( SolidBrush brush, Rectangle rect )
		{
			FilledRectangleItem item = new FilledRectangleItem();
			item.x1 = rect.X;
			item.y1 = rect.Y;
			item.x2 = rect.X + rect.Width;
			item.y2 = rect.Y + rect.Height;
			item.brush = brush;
			item.color = brush.Color.ToArgb();
			item.matrix = null;
			List<FilledRectangleItem> brects;
			if ( lists.ContainsKey( typeof( List<FilledRectangleItem> ) ) )
				brects = (List<FilledRectangleItem>)lists[typeof( List<FilledRectangleItem> )];
			else
				lists.Add( typeof( List<FilledRectangleItem> ), brects = new List<FilledRectangleItem>() );
			brects.Add( item );
			items.Add( item );
		}

		public void _f2b75_( SolidBrush brush, int x1, int y1, int x2, int y2, Matrix matrix )
		{
			FilledRectangleItem item = new FilledRectangleItem();
			item.x1 = x1;
			item.y1 = y1;
			item.x2 = x2;
			item.y2 = y2;
			item.brush = brush;
			item.color = brush.Color.ToArgb();
			if ( matrix != null )
			{
				item.matrix = matrix.Clone();
				if ( SharedResources._f2516_.X != 0
					 || SharedResources._f2516_.Y != 0 )
					item.matrix.Translate( -SharedResources._f2516_.X, -SharedResources._f2516_.Y, MatrixOrder.Prepend );
			}
			List<FilledRectangleItem> brects;
			if ( lists.ContainsKey( typeof( List<FilledRectangleItem> ) ) )
				brects = (List<FilledRectangleItem>)lists[typeof( List<FilledRectangleItem> )];
			else
				lists.Add( typeof( List<FilledRectangleItem> ), brects = new List<FilledRectangleItem>() );
			brects.Add( item );
			items.Add( item );
		}
		/// <summary>
		/// Right and Bottom equal X + Width and Y + Height, so this gives the same corners as the
		/// Rectangle overload but goes through the matrix path.
		/// </summary>
		public void _f2b75_( SolidBrush brush, Rectangle rect, Matrix matrix ) => _f2b75_( brush, rect.Left, rect.Top, rect.Right, rect.Bottom, matrix );

		/// <summary>
		/// Vertices are rounded to integers, `rect` is converted with ToRectangle, and `rotation`
		/// becomes the brush angle as a float.
		/// </summary>
		public void _f2b77_( Color col1, Color col2, PointF[] points, RectangleD rect, double rotation )
		{
			GradientPolygonItem p = new GradientPolygonItem();
			int count = points.Length;
			p.points = new Point[count];
			for ( int i = 0; i < count; i++ )
				p.points[i] = new Point( (int)Math.Round( points[i].X ), (int)Math.Round( points[i].Y ) );
			p.color1 = col1.ToArgb();
			p.color2 = col2.ToArgb();
			p.rect = rect.ToRectangle();
			p.angle = (float)rotation;
			List<GradientPolygonItem> bpolys;
			if ( lists.ContainsKey( typeof( List<GradientPolygonItem> ) ) )
				bpolys = (List<GradientPolygonItem>)lists[typeof( List<GradientPolygonItem> )];
			else
				lists.Add( typeof( List<GradientPolygonItem> ), bpolys = new List<GradientPolygonItem>() );
			bpolys.Add( p );
			items.Add( p );
		}

		/// <summary>
		/// Three points, or four whose last equals the first, are stored as a TriangleItem through
		/// _f2b70_. Other counts become a FilledPolygonItem. For example, (0,0) (4,0) (0,3) (0,0)
		/// is stored as a triangle. The closing test compares the unrounded doubles.
		/// </summary>
		public void _f2b79_( SolidBrush brush, double[] x, double[] y )
		{
			if ( x.Length == 3
				 || ( x.Length == 4 && x[0] == x[3] && y[0] == y[3] ) )
			{
				_f2b70_( brush, (int)Math.Round( x[0] ), (int)Math.Round( y[0] ), (int)Math.Round( x[1] ), (int)Math.Round( y[1] ), (int)Math.Round( x[2] ), (int)Math.Round( y[2] ) );
				return;
			}
			FilledPolygonItem item = new FilledPolygonItem();
			int count = x.Length;
			item.points = new Point[count];
			for ( int i = 0; i < count; i++ )
				item.points[i] = new Point( (int)Math.Round( x[i] ), (int)Math.Round( y[i] ) );
			item.brush = brush;
			item.color = brush.Color.ToArgb();
			List<FilledPolygonItem> bpolys;
			if ( lists.ContainsKey( typeof( List<FilledPolygonItem> ) ) )
				bpolys = (List<FilledPolygonItem>)lists[typeof( List<FilledPolygonItem> )];
			else
				lists.Add( typeof( List<FilledPolygonItem> ), bpolys = new List<FilledPolygonItem>() );
			bpolys.Add( item );
			items.Add( item );
		}

		/// <summary>
		/// Splits the points into x and y arrays so the triangle test and rounding in the double
		/// overload apply.
		/// </summary>
		public void _f2b79_( SolidBrush brush, PointD[] points )
		{
			double[] x = new double[points.Length];
			double[] y = new double[points.Length];
			for ( int i = 0; i < points.Length; i++ )
			{
				x[i] = points[i].X;
				y[i] = points[i].Y;
			}
			_f2b79_( brush, x, y );
		}

		/// <summary>
		/// The closing test compares the float values before rounding, so points that only meet
		/// after rounding stay a polygon.
		/// </summary>
		public void _f2b79_( SolidBrush brush, PointF[] points )
		{
			if ( points.Length == 3
				 || ( points.Length == 4 && points[0].X == points[3].X && points[0].Y == points[3].Y ) )
			{
				_f2b70_( brush, (int)Math.Round( points[0].X ), (int)Math.Round( points[0].Y ), (int)Math.Round( points[1].X ), (int)Math.Round( points[1].Y ), (int)Math.Round( points[2].X ), (int)Math.Round( points[2].Y ) );
				return;
			}
			FilledPolygonItem item = new FilledPolygonItem();
			int count = points.Length;
			item.points = new Point[count];
			for ( int i = 0; i < count; i++ )
				item.points[i] = new Point( (int)Math.Round( points[i].X ), (int)Math.Round( points[i].Y ) );
			item.brush = brush;
			item.color = brush.Color.ToArgb();
			List<FilledPolygonItem> bpolys;
			if ( lists.ContainsKey( typeof( List<FilledPolygonItem> ) ) )
				bpolys = (List<FilledPolygonItem>)lists[typeof( List<FilledPolygonItem> )];
			else
				lists.Add( typeof( List<FilledPolygonItem> ), bpolys = new List<FilledPolygonItem>() );
			bpolys.Add( item );
			items.Add( item );
		}

		/// <summary>
		/// The polygon path stores the caller's array by reference, with no copy.
		/// </summary>
		public void _f2b79_( SolidBrush brush, Point[] points )
		{
			if ( points.Length == 3
				 || ( points.Length == 4 && points[0].X == points[3].X && points[0].Y == points[3].Y ) )
			{
				_f2b70_( brush, points[0].X, points[0].Y, points[1].X, points[1].Y, points[2].X, points[2].Y );
				return;
			}
			FilledPolygonItem item = new FilledPolygonItem();
			item.points = points;
			item.brush = brush;
			item.color = brush.Color.ToArgb();
			List<FilledPolygonItem> bpolys;
			if ( lists.ContainsKey( typeof( List<FilledPolygonItem> ) ) )
				bpolys = (List<FilledPolygonItem>)lists[typeof( List<FilledPolygonItem> )];
			else
				lists.Add( typeof( List<FilledPolygonItem> ), bpolys = new List<FilledPolygonItem>() );
			bpolys.Add( item );
			items.Add( item );
		}

		/// <summary>
		/// Always records the bounding box. When SharedResources._f250c_ is set, it also
		/// precomputes a closed polygon along the ellipse.
		/// </summary>
		public void _f27b3_( Pen pen, int x, int y, int w, int h )
		{
			EllipseItem item = new EllipseItem();
			item.x = x;
			item.y = y;
			item.w = w;
			item.h = h;
			item.pen = pen;
			if ( SharedResources._f250c_ )
			{
				double w_2 = w / 2;
				double h_2 = h / 2;
				double cx = x + w_2;
				double cy = y + h_2;

				// The vertex count scales with the larger half-axis and has a floor of 16. With
				// _f2524_ = 1, w = 400 and h = 200, max = 200 gives q = 20. With w = h = 100, q =
				// 5 is raised to 16.
				int q = (int)( SharedResources._f2524_ * Math.Max( w_2, h_2 ) / 10 );
				if ( q < 16 )
					q = 16;
				// This is the angle step, so q steps make one full turn.
				double deg = ( 2.0 * Math.PI ) / (double)q;

				Point[] p = new Point[q + 1];
				double a = 0;
				for ( int i = 0; i < q; i++ )
				{
					// Coordinates are truncated toward zero, not rounded.
					p[i].X = (int)( cx + w_2 * Math.Cos( a ) );
					p[i].Y = (int)( cy + h_2 * Math.Sin( a ) );
					a = a + deg;
				}

				// The extra slot repeats the first vertex, closing the outline.
				p[q] = p[0];

				item.points = p;
			}
			List<EllipseItem> polys;
			if ( lists.ContainsKey( typeof( List<EllipseItem> ) ) )
				polys = (List<EllipseItem>)lists[typeof( List<EllipseItem> )];
			else
				lists.Add( typeof( List<EllipseItem> ), polys = new List<EllipseItem>() );
			polys.Add( item );
			items.Add( item );
		}

		/// <summary>
		/// Records the same data as _f27b3_, plus the brush's ARGB snapshot for PDF export, and
		/// builds the polygon under the same _f250c_ condition.
		/// </summary>
		public void _f2b7c_( SolidBrush brush, int x, int y, int w, int h )
		{
			FilledEllipseItem item = new FilledEllipseItem();
			item.x = x;
			item.y = y;
			item.w = w;
			item.h = h;
			item.brush = brush;
			item.color = brush.Color.ToArgb();
			if ( SharedResources._f250c_ )
			{
				double w_2 = w / 2;
				double h_2 = h / 2;
				double cx = x + w_2;
				double cy = y + h_2;
				int q = (int)( SharedResources._f2524_ * Math.Max( w_2, h_2 ) / 10 );
				if ( q < 16 )
					q = 16;
				double deg = ( 2.0 * Math.PI ) / (double)q;

				Point[] p = new Point[q + 1];
				double a = 0;
				for ( int i = 0; i < q; i++ )
				{
					p[i].X = (int)( cx + w_2 * Math.Cos( a ) );
					p[i].Y = (int)( cy + h_2 * Math.Sin( a ) );
					a = a + deg;
				}

				p[q] = p[0];

				item.points = p;
			}
			List<FilledEllipseItem> polys;
			if ( lists.ContainsKey( typeof( List<FilledEllipseItem> ) ) )
				polys = (List<FilledEllipseItem>)lists[typeof( List<FilledEllipseItem> )];
			else
				lists.Add( typeof( List<FilledEllipseItem> ), polys = new List<FilledEllipseItem>() );
			polys.Add( item );
			items.Add( item );
		}

		/// <summary>
		/// `matrix` is cloned without a null check, so it must not be null. The stored position
		/// includes SharedResources._f2516_, and the matrix gets the inverse translation prepended.
		/// For example, x = 20 with an offset of (5, 0) stores 25, and the matrix first moves it
		/// back to 20.
		/// </summary>
		public void AddText( string str, Font font, SolidBrush brush, double x, double y, StringFormat format, Matrix matrix, bool fixedPosition )
		{
			TextItem item = new TextItem();
			item.str = str;
			item.x = (int)Math.Round( x ) + SharedResources._f2516_.X;
			item.y = (int)Math.Round( y ) + SharedResources._f2516_.Y;
			item.font = font;
			item.brush = brush;
			item.format = format;
			item.color = brush.Color.ToArgb();
			item.matrix = matrix.Clone();
			// Captures the current link target. FTPDFwriteTextLink uses it when the item is
			// exported to PDF.
			item.link_page = SharedResources._f250f_;
			if ( SharedResources._f2516_.X != 0
				 || SharedResources._f2516_.Y != 0 )
				item.matrix.Translate( -SharedResources._f2516_.X, -SharedResources._f2516_.Y, MatrixOrder.Prepend );
			List<TextItem> strs;
			if ( lists.ContainsKey( typeof( List<TextItem> ) ) )
				strs = (List<TextItem>)lists[typeof( List<TextItem> )];
			else
				lists.Add( typeof( List<TextItem> ), strs = new List<TextItem>() );
			strs.Add( item );
			items.Add( item );
		}

		/// <summary>
		/// Forwards to the full overload with false for fixedPosition.
		/// </summary>
		public void AddText( string str, Font font, SolidBrush brush, double x, double y, StringFormat format, Matrix matrix ) => AddText( str, font, brush, x, y, format, matrix, false );

		/// <summary>
		/// A width and height of 0 mark natural-size drawing for Draw. The bitmap is owned by the
		/// list from here on.
		/// </summary>
		public void _f2b7f_( Bitmap bmp, double x, double y )
		{
			BitmapItem item = new BitmapItem();
			item.bmp = bmp;
			item.x = (int)Math.Round( x );
			item.y = (int)Math.Round( y );
			item.w = 0;
			item.h = 0;
			List<BitmapItem> bmps;
			if ( lists.ContainsKey( typeof( List<BitmapItem> ) ) )
				bmps = (List<BitmapItem>)lists[typeof( List<BitmapItem> )];
			else
				lists.Add( typeof( List<BitmapItem> ), bmps = new List<BitmapItem>() );
			bmps.Add( item );
			items.Add( item );
		}
		/// <summary>
		/// The size is rounded with round-half-to-even, so a non-zero size below 0.5 rounds to 0.
		/// </summary>
		public void _f2b7f_( Bitmap bmp, double x, double y, double w, double h )
		{
			BitmapItem item = new BitmapItem();
			item.bmp = bmp;
			item.x = (int)Math.Round( x );
			item.y = (int)Math.Round( y );
			item.w = (int)Math.Round( w );
			item.h = (int)Math.Round( h );
			List<BitmapItem> bmps;
			if ( lists.ContainsKey( typeof( List<BitmapItem> ) ) )
				bmps = (List<BitmapItem>)lists[typeof( List<BitmapItem> )];
			else
				lists.Add( typeof( List<BitmapItem> ), bmps = new List<BitmapItem>() );
			bmps.Add( item );
			items.Add( item );
		}


		/// <summary>
		/// Runs under the same lock as Draw, so a replay never sees a half-cleared list. Lists stay
		/// in `lists` after clearing, so later Add calls reuse them.
		/// </summary>
		public void Clear( bool reset_params )
		{
			lock ( SharedResources._f2522_ )
			{
				foreach ( var o in lists.Values )
				{
					if ( o is List<LineItem> )
						( (List<LineItem>)o ).Clear();
					else
					if ( o is List<TriangleItem> )
						( (List<TriangleItem>)o ).Clear();
					else
					if ( o is List<BitmapItem> )
					{
						// Each bitmap is disposed before its list is cleared. After this, the list
						// no longer refers to those bitmaps.
						var list = (List<BitmapItem>)o;
						foreach ( var item in list )
							item.Dispose();
						list.Clear();
					}
					else
					if ( o is List<PolylineItem> )
						( (List<PolylineItem>)o ).Clear();
					else
					if ( o is List<RectangleItem> )
						( (List<RectangleItem>)o ).Clear();
					else
					if ( o is List<FilledRectangleItem> )
						( (List<FilledRectangleItem>)o ).Clear();
					else
					if ( o is List<FilledPolygonItem> )
						( (List<FilledPolygonItem>)o ).Clear();
					else
					if ( o is List<EllipseItem> )
						( (List<EllipseItem>)o ).Clear();
					else
					if ( o is List<FilledEllipseItem> )
						( (List<FilledEllipseItem>)o ).Clear();
					else
					if ( o is List<TextItem> )
						( (List<TextItem>)o ).Clear();
					else
					if ( o is List<GradientRectangleItem> )
						( (List<GradientRectangleItem>)o ).Clear();
					else
					if ( o is List<GradientPolygonItem> )
						( (List<GradientPolygonItem>)o ).Clear();
				}
				// `items` holds the same entries as the per-kind lists and is emptied alongside
				// them.
				items.Clear();
				if ( bitmap != null )
				{
					bitmap.Dispose();
					bitmap = null;
				}
				if ( reset_params )
					zoom = 0;
			}
		}

		/// <summary>
		/// Raw pdf.dll entry points using the cdecl calling convention. The private wrappers
		/// further down are the ones Draw calls.
		/// </summary>
		[DllImport( @"pdf.dll", EntryPoint = "FTPDFresetGraphicsState", CallingConvention = CallingConvention.Cdecl )]
		private static extern void FTPDFresetGraphicsStateX( IntPtr pdf );
		[DllImport( @"pdf.dll", EntryPoint = "FTPDFsetTransformationMatrix", CallingConvention = CallingConvention.Cdecl )]
		private static extern int FTPDFsetTransformationMatrixX( IntPtr pdf, double[,] M );
		[DllImport( @"pdf.dll", EntryPoint = "FTPDFsetLineWidth", CallingConvention = CallingConvention.Cdecl )]
		private static extern int FTPDFsetLineWidthX( IntPtr pdf, double width );
		[DllImport( @"pdf.dll", EntryPoint = "FTPDFsetLineDash", CallingConvention = CallingConvention.Cdecl )]
		private static extern int FTPDFsetLineDashX( IntPtr pdf, [MarshalAs( UnmanagedType.LPStr )] string dashString );
		[DllImport( @"pdf.dll", EntryPoint = "FTPDFsetColorStroke", CallingConvention = CallingConvention.Cdecl )]
		private static extern int FTPDFsetColorStrokeX( IntPtr pdf, double r, double g, double b, double a );
		[DllImport( @"pdf.dll", EntryPoint = "FTPDFsetColorFill", CallingConvention = CallingConvention.Cdecl )]
		private static extern int FTPDFsetColorFillX( IntPtr pdf, double r, double g, double b, double a );
		[DllImport( @"pdf.dll", EntryPoint = "FTPDFuseFont", CallingConvention = CallingConvention.Cdecl )]
		private static extern int FTPDFuseFontX( IntPtr pdf, [MarshalAs( UnmanagedType.LPWStr )] string tmpDir, [MarshalAs( UnmanagedType.LPWStr )] string fontName, double fontSize, int bold, int italic, int underline, int strikeout );
		[DllImport( @"pdf.dll", EntryPoint = "FTPDFplayMetaFile", CallingConvention = CallingConvention.Cdecl )]
		private static extern int FTPDFplayMetaFileX( IntPtr pdf, [MarshalAs( UnmanagedType.LPWStr )] string filename, double x, double y, double scaleX, double scaleY );
		[DllImport( @"pdf.dll", EntryPoint = "FTPDFdrawLine", CallingConvention = CallingConvention.Cdecl )]
		private static extern int FTPDFdrawLineX( IntPtr pdf, double x1, double y1, double x2, double y2 );
		[DllImport( @"pdf.dll", EntryPoint = "FTPDFdrawPolyline", CallingConvention = CallingConvention.Cdecl )]
		private static extern int FTPDFdrawPolylineX( IntPtr pdf, double[] points, int numOfPoints );
		[DllImport( @"pdf.dll", EntryPoint = "FTPDFdrawPolygon", CallingConvention = CallingConvention.Cdecl )]
		private static extern int FTPDFdrawPolygonX( IntPtr pdf, double[] points, int numOfPoints );
		[DllImport( @"pdf.dll", EntryPoint = "FTPDFdrawImage", CallingConvention = CallingConvention.Cdecl )]
		private static extern int FTPDFdrawImageX( IntPtr pdf, IntPtr handle, double x, double y, double width, double height );
		/// <summary>
		/// Frees the GDI HBITMAP that FTPDFdrawImage obtains from Bitmap.GetHbitmap.
		/// </summary>
		[DllImport( "gdi32.dll" )]
		public static extern bool DeleteObject( IntPtr hObject );


		[DllImport( @"pdf.dll", EntryPoint = "ELSATIXDrawEllipse", CallingConvention = CallingConvention.Cdecl )]
		private static extern int ELSATIXDrawEllipseX( IntPtr pdf, double left, double top, double right, double bottom );
		[DllImport( @"pdf.dll", EntryPoint = "FTPDFwriteText", CallingConvention = CallingConvention.Cdecl )]
		private static extern void FTPDFwriteTextX( IntPtr pdf, double x, double y, [MarshalAs( UnmanagedType.LPWStr )] string text, int valign, int halign );

		/// <summary>
		/// Each wrapper below first mirrors the call to the script recorder, if _f24ff_ allows it
		/// and a recorder exists, then makes the native PDF call only when no recorder exists.
		/// </summary>
		private static void FTPDFresetGraphicsState( IntPtr pdf )
		{
			if ( SharedResources._f24ff_( SharedResources._f24f9_._f3eba_ ) )
			{
				if ( SharedResources._f250e_ != null )
					SharedResources._f250e_.resetRenderer();
			}
			if ( SharedResources._f250e_ == null ) FTPDFresetGraphicsStateX( pdf );
		}
		/// <summary>
		/// Flattens the 3x3 matrix row by row into 9 values for _f250e_. The return is 0 whenever
		/// _f250e_ exists, and otherwise the native result.
		/// </summary>
		private static int FTPDFsetTransformationMatrix( IntPtr pdf, double[,] M )
		{
			if ( SharedResources._f24ff_( SharedResources._f24f9_._f3eba_ ) )
			{
				if ( SharedResources._f250e_ != null )
				{
					double[] matrix = new double[9];
					matrix[0] = M[0, 0];
					matrix[1] = M[0, 1];
					matrix[2] = M[0, 2];
					matrix[3] = M[1, 0];
					matrix[4] = M[1, 1];
					matrix[5] = M[1, 2];
					matrix[6] = M[2, 0];
					matrix[7] = M[2, 1];
					matrix[8] = M[2, 2];
					SharedResources._f250e_.transform( matrix );
				}
			}
			return SharedResources._f250e_ != null ? 0 : FTPDFsetTransformationMatrixX( pdf, M );
		}
		private static int FTPDFsetLineWidth( IntPtr pdf, double width )
		{
			if ( SharedResources._f24ff_( SharedResources._f24f9_._f3eba_ ) )
			{
				if ( SharedResources._f250e_ != null )
					SharedResources._f250e_.setPenWidth( width );
			}
			return SharedResources._f250e_ != null ? 0 : FTPDFsetLineWidthX( pdf, width );
		}
		/// <summary>
		/// The native call receives the dash string only when _f250e_ is null. SetPdfLineDash gives
		/// _f250e_ its dash pattern directly.
		/// </summary>
		private static int FTPDFsetLineDash( IntPtr pdf, [MarshalAs( UnmanagedType.LPStr )] string dashString )
		{
			SharedResources._f24ff_( SharedResources._f24f9_._f3eba_ );
			return SharedResources._f250e_ != null ? 0 : FTPDFsetLineDashX( pdf, dashString );
		}

		private static int FTPDFsetColorStroke( IntPtr pdf, double r, double g, double b, double a )
		{
			if ( SharedResources._f24ff_( SharedResources._f24f9_._f3eba_ ) )
			{
				if ( SharedResources._f250e_ != null )
					SharedResources._f250e_.setSolidPen( r, g, b, a );
			}
			return SharedResources._f250e_ != null ? 0 : FTPDFsetColorStrokeX( pdf, r, g, b, a );
		}

		private static int FTPDFsetColorFill( IntPtr pdf, double r, double g, double b, double a )
		{
			if ( SharedResources._f24ff_( SharedResources._f24f9_._f3eba_ ) )
			{
				if ( SharedResources._f250e_ != null )
					SharedResources._f250e_.setSolidBrush( r, g, b, a );
			}
			return SharedResources._f250e_ != null ? 0 : FTPDFsetColorFillX( pdf, r, g, b, a );
		}

		private static int FTPDFuseFont( IntPtr pdf, [MarshalAs( UnmanagedType.LPWStr )] string tmpDir, [MarshalAs( UnmanagedType.LPWStr )] string fontName, double fontSize, int bold, int italic, int underline, int strikeout )
		{
			if ( SharedResources._f24ff_( SharedResources._f24f9_._f3eba_ ) )
			{
				if ( SharedResources._f250e_ != null )
					SharedResources._f250e_.setFont( fontName, fontSize, bold, italic, underline, strikeout );
			}
			return SharedResources._f250e_ != null ? 0 : FTPDFuseFontX( pdf, tmpDir, fontName, fontSize, bold, italic, underline, strikeout );
		}

		private static int FTPDFplayMetaFile( IntPtr pdf, [MarshalAs( UnmanagedType.LPWStr )] string filename, double x, double y, double scaleX, double scaleY )
		{
			if ( SharedResources._f24ff_( SharedResources._f24f9_._f3eba_ ) )
			{
				if ( SharedResources._f250e_ != null )
					SharedResources._f250e_.drawImageScaled( filename, x, y, scaleX, scaleY );
			}
			return SharedResources._f250e_ != null ? 0 : FTPDFplayMetaFileX( pdf, filename, x, y, scaleX, scaleY );
		}

		private static int FTPDFdrawLine( IntPtr pdf, double x1, double y1, double x2, double y2 )
		{
			if ( SharedResources._f24ff_( SharedResources._f24f9_._f3eba_ ) )
			{
				if ( SharedResources._f250e_ != null )
					SharedResources._f250e_.drawLine( x1, y1, x2, y2 );
			}
			return SharedResources._f250e_ != null ? 0 : FTPDFdrawLineX( pdf, x1, y1, x2, y2 );
		}
		private static int FTPDFdrawPolyline( IntPtr pdf, double[] points, int numOfPoints )
		{
			if ( SharedResources._f24ff_( SharedResources._f24f9_._f3eba_ ) )
			{
				if ( SharedResources._f250e_ != null )
					SharedResources._f250e_.drawPolyLine( points );
			}
			return SharedResources._f250e_ != null ? 0 : FTPDFdrawPolylineX( pdf, points, numOfPoints );
		}

		/// <summary>
		/// Sets a 0.01 pen width on _f250e_ before each polygon, so filled shapes get only a
		/// hairline outline there.
		/// </summary>
		private static int FTPDFdrawPolygon( IntPtr pdf, double[] points, int numOfPoints )
		{
			if ( SharedResources._f24ff_( SharedResources._f24f9_._f3eba_ ) )
			{
				if ( SharedResources._f250e_ != null )
				{
					SharedResources._f250e_.setPenWidth( 0.01 );
					SharedResources._f250e_.drawPolygon( points );
				}
			}
			return SharedResources._f250e_ != null ? 0 : FTPDFdrawPolygonX( pdf, points, numOfPoints );
		}

		/// <summary>
		/// When _f24ff_ allows it, the result depends only on _f250e_: -1 if it is null or its
		/// drawImage fails, and 0 otherwise. The native call is not made in that case. Otherwise
		/// the bitmap is turned into an HBITMAP for the native call, and the handle is deleted
		/// afterwards.
		/// </summary>
		private static int FTPDFdrawImage( IntPtr pdf, Bitmap bmp, double x, double y, double width, double height )
		{
			if ( SharedResources._f24ff_( SharedResources._f24f9_._f3eba_ ) )
			{
				if ( SharedResources._f250e_ == null )
					return -1;
				if ( !SharedResources._f250e_.drawImage( bmp, x, y, width, height ) )
					return -1;
				return 0;
			}

			// Stays -1 if GetHbitmap yields a zero handle or anything throws, since the empty
			// catch drops the exception.
			var ret = -1;
			try
			{
				var hbmp = bmp.GetHbitmap();
				if ( hbmp != IntPtr.Zero )
				{
					ret = FTPDFdrawImageX( pdf, hbmp, x, y, width, height );
					DeleteObject( hbmp );
				}
			}
			catch
			{
			}
			return ret;
		}

		private static int ELSATIXDrawEllipse( IntPtr pdf, double left, double top, double right, double bottom )
		{
			if ( SharedResources._f24ff_( SharedResources._f24f9_._f3eba_ ) )
			{
				if ( SharedResources._f250e_ != null )
					SharedResources._f250e_.drawEllipse( left, top, right, bottom );
			}
			return SharedResources._f250e_ != null ? 0 : ELSATIXDrawEllipseX( pdf, left, top, right, bottom );
		}

		private static void FTPDFwriteText( IntPtr pdf, double x, double y, [MarshalAs( UnmanagedType.LPWStr )] string text, int valign, int halign )
		{
			if ( SharedResources._f24ff_( SharedResources._f24f9_._f3eba_ ) )
			{
				if ( SharedResources._f250e_ != null )
					SharedResources._f250e_.drawString( x, y, text, valign, halign );
			}
			if ( SharedResources._f250e_ == null ) FTPDFwriteTextX( pdf, x, y, text, valign, halign );
		}

		/// <summary>
		/// Writes a link only when _f24ff_ allows ExportPDFLinks, and otherwise writes plain text
		/// through _f250e_. The native fallback writes plain text with no target page.
		/// </summary>
		private static void FTPDFwriteTextLink( IntPtr pdf, double x, double y, [MarshalAs( UnmanagedType.LPWStr )] string text, int valign, int halign, int target_page )
		{
			if ( SharedResources._f24ff_( SharedResources._f24f9_._f3eba_ ) )
			{
				if ( SharedResources._f250e_ != null )
					if ( SharedResources._f24ff_( SharedResources._f24f9_.ExportPDFLinks ) )
						SharedResources._f250e_.drawLink( x, y, text, valign, halign, target_page );
					else
						SharedResources._f250e_.drawString( x, y, text, valign, halign );
			}
			if ( SharedResources._f250e_ == null ) FTPDFwriteTextX( pdf, x, y, text, valign, halign );
		}

		/// <summary>
		/// Handles only custom dash styles and otherwise returns 0, leaving the current dash
		/// setting in place. Each dash entry is scaled by the pen width (at least 1), divided by
		/// _f2518_, multiplied by 0.96 / 1.34 and rounded to two places. With the pattern {3, 1},
		/// width 2 and _f2518_ = 1, the entries become 4.3 and 1.43, giving "[4.3 1.43] 0".
		/// </summary>
		int SetPdfLineDash( IntPtr pdf, Pen pen )
		{
			if ( pen != null
				 && pen.DashStyle == DashStyle.Custom )
			{
				try
				{
					double w = pen.Width;
					if ( w < 1 )
						w = 1;
					var s = "[";
					double[] f = new double[pen.DashPattern.Length];
					for ( int i = 0; i < pen.DashPattern.Length; i++ )
					{
						float ww = pen.DashPattern[i];
						f[i] = Math.Round( ww * w / SharedResources._f2518_ * 0.96 / 1.34, 2 ); // 1.34 is a fine tuning
						// Uses SharedResources._f3a_ as the format provider when turning each
						// value into text.
						s = s + f[i].ToString( SharedResources._f3a_ ) + " ";
					}
					s = s.TrimEnd( new char[] { ' ' } );
					s += "] 0";
					if ( SharedResources._f250e_ != null )
						SharedResources._f250e_.setPenDashStyle( f, 0 );
					return FTPDFsetLineDash( pdf, s );
				}
				catch
				{
				}
			}
			// Custom styles that fail inside the try also end here with 0.
			return 0;
		}

		/// <summary>
		/// Round caps with round joins, or flat caps with miter joins, are set on _f250e_ alone.
		/// With no _f250e_ the call throws inside the try and has no effect.
		/// </summary>
		void SetPdfLineStyle( IntPtr pdf, bool round )
		{
			try
			{
				if ( round )
				{
					SharedResources._f250e_.setPenLineEndCap( LineCap.Round );
					SharedResources._f250e_.setPenLineJoin( LineJoin.Round );
				}
				else
				{
					SharedResources._f250e_.setPenLineEndCap( LineCap.Flat );
					SharedResources._f250e_.setPenLineJoin( LineJoin.Miter );
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Measures the whole string as one character range inside a 1000 by 1000 layout box. The
		/// width is the region's Right edge, so it includes any left offset, and the height is the
		/// region's height. Any failure, such as null text, gives an empty SizeF.
		/// </summary>
		public static SizeF MeasureDisplayStringWidth( Graphics graphics, string text, Font font )
		{
			try
			{
				StringFormat format = new StringFormat();
				RectangleF rect = new RectangleF( 0, 0, 1000, 1000 );
				CharacterRange[] ranges = { new CharacterRange( 0, text.Length ) };
				Region[] regions = new Region[1];
				format.SetMeasurableCharacterRanges( ranges );
				regions = graphics.MeasureCharacterRanges( text, font, rect, format );
				rect = regions[0].GetBounds( graphics );
				return new SizeF( rect.Right + 0, ( rect.Height + 0 ) );
			}
			catch { }
			return new SizeF();
		}


		/// <summary>
		/// Replay runs inside the shared lock, and the outer empty catch means any exception ends
		/// the replay of the remaining items silently. The default `clip` has zero size, so no
		/// clipping is applied.
		/// </summary>
		public void Draw( Graphics g, int x, int y, RectangleD clip = new RectangleD() )
		{
			// High-quality smoothing is set only when _f252c_ is on and dpi_scale is below 1.5.
			// Otherwise the Graphics keeps its current mode.
			if ( SharedResources._f252c_
				 && SharedResources.dpi_scale < 1.5 )
				g.SmoothingMode = SmoothingMode.HighQuality;
			lock ( SharedResources._f2522_ )
			{
				try
				{
					// A non-zero PDF handle switches the whole replay to export and returns
					// without any screen drawing.
					if ( SharedResources.PDF != IntPtr.Zero )
					{
						IntPtr pdf = SharedResources.PDF;
						// Every coordinate in both branches is shifted by this same difference.
						int xx = x - reference_x;
						int yy = y - reference_y;
						// The checks are separate ifs rather than an else chain, but a boxed value
						// has exactly one type, so one branch runs per item.
						foreach ( var p in items )
						{
							if ( p is FilledPolygonItem )
							{
								FilledPolygonItem item = (FilledPolygonItem)p;
								Color color = Color.FromArgb( item.color );
								// Channels are scaled to the 0..1 range: A = 128 gives about
								// 0.502.
								FTPDFsetColorStroke( pdf, color.R / 255.0, color.G / 255.0, color.B / 255.0, color.A / 255.0 );
								FTPDFsetColorFill( pdf, color.R / 255.0, color.G / 255.0, color.B / 255.0, color.A / 255.0 );

								// The points are interleaved as x, y pairs, so the array is twice
								// the vertex count.
								int rr = item.points.Length;
								double[] points = new double[rr * 2];
								for ( int i = 0; i < rr; i++ )
								{
									points[2 * i] = xx + item.points[i].X;
									points[2 * i + 1] = yy + item.points[i].Y;
								}
								FTPDFdrawPolygon( pdf, points, rr );

								// Each item resets the graphics state afterwards, so its colours
								// and matrix do not reach the next item.
								FTPDFresetGraphicsState( pdf );
							}

							// When a matrix is present, the offset is appended so it applies after
							// the item's own transform. The matrix is then set on a freshly reset
							// state.
							if ( p is FilledRectangleItem )
							{
								FilledRectangleItem item = (FilledRectangleItem)p;
								Matrix matrix = null;
								if ( item.matrix != null )
								{
									matrix = item.matrix.Clone();
									matrix.Translate( xx, yy, MatrixOrder.Append );

									FTPDFresetGraphicsState( pdf );

									// Matrix.Elements is ordered m11, m12, m21, m22, dx, dy, so
									// the translation lands in the bottom row and the right column
									// is fixed at 0, 0, 1.
									double[,] M = new double[3, 3];
									M[0, 0] = matrix.Elements[0];
									M[0, 1] = matrix.Elements[1];
									M[0, 2] = 0;
									M[1, 0] = matrix.Elements[2];
									M[1, 1] = matrix.Elements[3];
									M[1, 2] = 0;
									M[2, 0] = matrix.Elements[4];
									M[2, 1] = matrix.Elements[5];
									M[2, 2] = 1;
									FTPDFsetTransformationMatrix( pdf, M );
								}
								Color color = Color.FromArgb( item.color );
								FTPDFsetColorStroke( pdf, color.R / 255.0, color.G / 255.0, color.B / 255.0, color.A / 255.0 );
								FTPDFsetColorFill( pdf, color.R / 255.0, color.G / 255.0, color.B / 255.0, color.A / 255.0 );

								// The corners go clockwise from (x1, y1): (x2, y1), (x2, y2), (x1,
								// y2).
								double[] points = new double[8];
								points[0] = xx + item.x1;
								points[1] = yy + item.y1;
								points[2] = xx + item.x2;
								points[3] = points[1];
								points[4] = points[2];
								points[5] = yy + item.y2;
								points[6] = points[0];
								points[7] = points[5];
								FTPDFdrawPolygon( pdf, points, 4 );

								FTPDFresetGraphicsState( pdf );
							}

							if ( p is TriangleItem )
							{
								TriangleItem item = (TriangleItem)p;
								Color color = Color.FromArgb( item.color );
								FTPDFsetColorStroke( pdf, color.R / 255.0, color.G / 255.0, color.B / 255.0, color.A / 255.0 );
								FTPDFsetColorFill( pdf, color.R / 255.0, color.G / 255.0, color.B / 255.0, color.A / 255.0 );

								double[] points = new double[6];
								points[0] = xx + item.x1;
								points[1] = yy + item.y1;
								points[2] = xx + item.x2;
								points[3] = yy + item.y2;
								points[4] = xx + item.x3;
								points[5] = yy + item.y3;
								FTPDFdrawPolygon( pdf, points, 3 );

								FTPDFresetGraphicsState( pdf );
							}

							// The second corner is the origin plus the width and height, turning
							// the stored box into left, top, right and bottom.
							if ( p is FilledEllipseItem )
							{
								FilledEllipseItem item = (FilledEllipseItem)p;
								Color color = Color.FromArgb( item.color );
								FTPDFsetColorStroke( pdf, color.R / 255.0, color.G / 255.0, color.B / 255.0, color.A / 255.0 );
								FTPDFsetColorFill( pdf, color.R / 255.0, color.G / 255.0, color.B / 255.0, color.A / 255.0 );

								ELSATIXDrawEllipse( pdf, xx + item.x, yy + item.y, xx + item.x + item.w, yy + item.y + item.h );

								FTPDFresetGraphicsState( pdf );
							}

							// The outline is drawn as five points that end where they began,
							// closing the rectangle as a polyline.
							if ( p is RectangleItem )
							{
								RectangleItem item = (RectangleItem)p;
								Color color = item.pen.Color;
								FTPDFsetColorStroke( pdf, color.R / 255.0, color.G / 255.0, color.B / 255.0, color.A / 255.0 );
								FTPDFsetLineWidth( pdf, item.pen.Width );
								SetPdfLineDash( pdf, item.pen );
								// _f24e2_ chooses round caps and joins, and otherwise flat caps
								// with miter joins.
								SetPdfLineStyle( pdf, SharedResources._f24e2_ );

								double[] points = new double[10];
								points[0] = xx + item.x1;
								points[1] = yy + item.y1;
								points[2] = xx + item.x2;
								points[3] = points[1];
								points[4] = points[2];
								points[5] = yy + item.y2;
								points[6] = points[0];
								points[7] = points[5];
								points[8] = points[0];
								points[9] = points[1];
								FTPDFdrawPolyline( pdf, points, 5 );

								// Resets the dash to solid, so a custom pattern set by
								// SetPdfLineDash does not carry over to the next item.
								FTPDFsetLineDash( pdf, "[] 0" );
								FTPDFresetGraphicsState( pdf );
							}

							if ( p is EllipseItem )
							{
								EllipseItem item = (EllipseItem)p;
								Color color = item.pen.Color;
								FTPDFsetColorStroke( pdf, color.R / 255.0, color.G / 255.0, color.B / 255.0, color.A / 255.0 );
								FTPDFsetLineWidth( pdf, item.pen.Width );
								SetPdfLineDash( pdf, item.pen );
								SetPdfLineStyle( pdf, SharedResources._f24e2_ );

								ELSATIXDrawEllipse( pdf, xx + item.x, yy + item.y, xx + item.x + item.w, yy + item.y + item.h );

								FTPDFsetLineDash( pdf, "[] 0" );
								FTPDFresetGraphicsState( pdf );
							}

							// Uses the same matrix handling as FilledRectangleItem, followed by
							// stroke colour, width, dash and cap setup before the single segment.
							if ( p is LineItem )
							{
								LineItem item = (LineItem)p;
								Matrix matrix = null;
								if ( item.matrix != null )
								{
									matrix = item.matrix.Clone();
									matrix.Translate( xx, yy, MatrixOrder.Append );

									FTPDFresetGraphicsState( pdf );

									double[,] M = new double[3, 3];
									M[0, 0] = matrix.Elements[0];
									M[0, 1] = matrix.Elements[1];
									M[0, 2] = 0;
									M[1, 0] = matrix.Elements[2];
									M[1, 1] = matrix.Elements[3];
									M[1, 2] = 0;
									M[2, 0] = matrix.Elements[4];
									M[2, 1] = matrix.Elements[5];
									M[2, 2] = 1;
									FTPDFsetTransformationMatrix( pdf, M );
								}
								Color color = item.pen.Color;
								FTPDFsetColorStroke( pdf, color.R / 255.0, color.G / 255.0, color.B / 255.0, color.A / 255.0 );
								FTPDFsetLineWidth( pdf, item.pen.Width );
								SetPdfLineDash( pdf, item.pen );
								SetPdfLineStyle( pdf, SharedResources._f24e2_ );

								FTPDFdrawLine( pdf, xx + item.x1, yy + item.y1, xx + item.x2, yy + item.y2 );

								FTPDFsetLineDash( pdf, "[] 0" );
								FTPDFresetGraphicsState( pdf );
							}

							// Polylines use the pen's colour, width, dash and caps. The points are
							// interleaved and offset, then drawn open.
							if ( p is PolylineItem )
							{
								PolylineItem item = (PolylineItem)p;
								Color color = item.pen.Color;
								FTPDFsetColorStroke( pdf, color.R / 255.0, color.G / 255.0, color.B / 255.0, color.A / 255.0 );
								FTPDFsetLineWidth( pdf, item.pen.Width );
								SetPdfLineDash( pdf, item.pen );
								SetPdfLineStyle( pdf, SharedResources._f24e2_ );

								int rr = item.points.Length;
								double[] points = new double[rr * 2];
								for ( int i = 0; i < rr; i++ )
								{
									points[2 * i] = xx + item.points[i].X;
									points[2 * i + 1] = yy + item.points[i].Y;
								}
								FTPDFdrawPolyline( pdf, points, rr );

								FTPDFsetLineDash( pdf, "[] 0" );
								FTPDFresetGraphicsState( pdf );
							}

							// The text's own position stays in item.x and item.y, and the Draw
							// offset reaches it only through the appended matrix translation.
							if ( p is TextItem )
							{
								TextItem item = (TextItem)p;
								g.MeasureString( item.str, item.font, -1, item.format );
								Matrix matrix = item.matrix.Clone();
								matrix.Translate( xx, yy, MatrixOrder.Append );

								Color color = Color.FromArgb( item.color );
								float x2 = 0;
								int x2_align = 0;
								// Alignments map Near to 0, Center to 1 and Far to 2.
								// StringFormat.Alignment becomes halign and LineAlignment becomes
								// valign.
								if ( item.format.Alignment == StringAlignment.Far )
								{
									x2_align = 2;
									x2 = -x2;
								}
								else
									if ( item.format.Alignment == StringAlignment.Center )
									x2_align = 1;
								float y2 = 0;
								int y2_align = 0;
								if ( item.format.LineAlignment == StringAlignment.Far )
								{
									y2_align = 2;
									y2 = -y2;
								}
								else
									if ( item.format.LineAlignment == StringAlignment.Center )
									y2_align = 1;


								PointF pos = new PointF( item.x + x2, item.y + y2 );
								PointF[] points = new PointF[]{pos};
								// The GDI+ size is in points already, made for the target's resolution
								// (_f25ba_), as the writer takes it: 10 with l_scale = 1 gives 10 * dpi_scale.
								double fontSize = item.font.Size * l_scale * SharedResources.dpi_scale;
								FTPDFresetGraphicsState( pdf );
								// The font is selected by name, computed size and style flags,
								// with the system temp path passed as the library's working
								// directory.
								FTPDFuseFont( pdf, Path.GetTempPath(), item.font.Name, fontSize, item.font.Bold ? 1 : 0, item.font.Italic ? 1 : 0, item.font.Underline ? 1 : 0, item.font.Strikeout ? 1 : 0 );

								double[,] M = new double[3, 3];
								M[0, 0] = matrix.Elements[0];
								M[0, 1] = matrix.Elements[1];
								M[0, 2] = 0;
								M[1, 0] = matrix.Elements[2];
								M[1, 1] = matrix.Elements[3];
								M[1, 2] = 0;
								M[2, 0] = matrix.Elements[4];
								M[2, 1] = matrix.Elements[5];
								M[2, 2] = 1;
								FTPDFsetTransformationMatrix( pdf, M );

								FTPDFsetColorFill( pdf, color.R / 255.0, color.G / 255.0, color.B / 255.0, color.A / 255.0 );
								// Items recorded while _f250f_ was above 0 go out as links to that
								// page.
								if ( item.link_page > 0 )
									FTPDFwriteTextLink( pdf, points[0].X, points[0].Y, item.str, y2_align, x2_align, item.link_page );
								else
									FTPDFwriteText( pdf, points[0].X, points[0].Y, item.str, y2_align, x2_align );
								FTPDFresetGraphicsState( pdf );
							}

							// The bitmap's resolution is set to the Graphics DPI for the export
							// and restored afterwards, so the caller's Bitmap keeps its own
							// resolution.
							if ( p is BitmapItem )
							{
								BitmapItem item = (BitmapItem)p;
								float h = item.bmp.HorizontalResolution;
								float v = item.bmp.VerticalResolution;
								item.bmp.SetResolution( g.DpiX, g.DpiY );
								FTPDFdrawImage( pdf, item.bmp, xx + item.x, yy + item.y, item.w, item.h );
								item.bmp.SetResolution( h, v );
							}
						} // foreach
						return;
					}

					if ( bitmap == null )
					{
						// In this mode only the line list is handed to SharedResources._f345_ with
						// a zero offset, and the method then returns without drawing the other
						// kinds.
						if ( SharedResources._f250c_ )
						{
							foreach ( Type type in types )
							{
								if ( lists.ContainsKey( type ) )
									if ( type == typeof( List<LineItem> ) )
									{
										var _lines = (List<LineItem>)lists[type];
										if ( SharedResources._f345_ != null )
											SharedResources._f345_( _lines, 0, 0 );
									}
							}
							return;
						}
						int xx = x - reference_x;
						int yy = y - reference_y;

						// A clip is set only for a positive size. ResetClip at the end removes any
						// clip on `g`, including one the caller set before Draw.
						if ( clip.Width > 0
							 && clip.Height > 0 )
							g.SetClip( new RectangleD( clip.X, clip.Y, clip.Width, clip.Height ).ToRectangle() );

						foreach ( var p in items )
						{
							// Without this inner catch, an exception from one line would reach the
							// outer catch and end the replay of every remaining item.
							if ( p is LineItem )
							{
								var d = (LineItem)p;
								try
								{
									g.DrawLine( d.pen, xx + d.x1, yy + d.y1, xx + d.x2, yy + d.y2 );
								}
								catch
								{
								}
							}
							else
							if ( p is PolylineItem )
							{
								// The points are copied with the offset, so the stored points stay
								// unchanged. DrawLines throws for fewer than two points, and the
								// catch skips that item.
								var d = (PolylineItem)p;
								int count = d.points.Length;
								Point[] pps = new Point[count];
								for ( int i = 0; i < count; i++ )
									pps[i] = new Point( xx + d.points[i].X, yy + d.points[i].Y );

								try
								{
									g.DrawLines( d.pen, pps );
								}
								catch
								{
								}
							}
							else
							if ( p is TriangleItem )
							{
								var d = (TriangleItem)p;
								g.FillPolygon( d.brush, new Point[] { new Point( xx + d.x1, yy + d.y1 ), new Point( xx + d.x2, yy + d.y2 ), new Point( xx + d.x3, yy + d.y3 ) } );
							}
							else
							if ( p is RectangleItem )
							{
								var d = (RectangleItem)p;
								// A negative size from reversed corners draws nothing, because
								// DrawRectangle does not normalise it.
								g.DrawRectangle( d.pen, new Rectangle( new Point( xx + d.x1, yy + d.y1 ), new Size( d.x2 - d.x1, d.y2 - d.y1 ) ) );
							}
							else
							if ( p is FilledRectangleItem )
							{
								var d = (FilledRectangleItem)p;
								if ( d.brush.Color.A == 255 )
								{
									g.FillRectangle( d.brush, new Rectangle( new Point( xx + d.x1, yy + d.y1 ), new Size( d.x2 - d.x1, d.y2 - d.y1 ) ) );
								}
								if ( d.brush.Color.A != 255 )
								{
									g.FillRectangle( d.brush, new Rectangle( new Point( xx + d.x1, yy + d.y1 ), new Size( d.x2 - d.x1, d.y2 - d.y1 ) ) );
								}
							}
							else
							if ( p is GradientRectangleItem )
							{
								// The brush spans exactly the filled rectangle, so the gradient
								// runs edge to edge. The using statement disposes it after the
								// fill.
								var d = (GradientRectangleItem)p;
								using ( LinearGradientBrush lb = new LinearGradientBrush( new Rectangle( new Point( xx + d.x1, yy + d.y1 ), new Size( d.x2 - d.x1, d.y2 - d.y1 ) ), Color.FromArgb( d.color1 ), Color.FromArgb( d.color2 ), d.direction ) )
								{
									g.FillRectangle( lb, new Rectangle( new Point( xx + d.x1, yy + d.y1 ), new Size( d.x2 - d.x1, d.y2 - d.y1 ) ) );
								}
							}
							else
							if ( p is GradientPolygonItem )
							{
								// Rectangle is a struct, so Offset changes only this local copy,
								// not the stored item.
								var d = (GradientPolygonItem)p;
								Rectangle rect = d.rect;
								rect.Offset( xx, yy );
								using ( LinearGradientBrush lb = new LinearGradientBrush( rect, Color.FromArgb( d.color1 ), Color.FromArgb( d.color2 ), d.angle ) )
								{
									int count = d.points.Length;
									Point[] pps = new Point[count];
									for ( int i = 0; i < count; i++ )
										pps[i] = new Point( xx + d.points[i].X, yy + d.points[i].Y );
									g.FillPolygon( lb, pps );
								}
							}
							else
							if ( p is FilledPolygonItem )
							{
								var d = (FilledPolygonItem)p;
								int count = d.points.Length;
								Point[] pps = new Point[count];
								for ( int i = 0; i < count; i++ )
									pps[i] = new Point( xx + d.points[i].X, yy + d.points[i].Y );
								g.FillPolygon( d.brush, pps );
							}
							else
							if ( p is EllipseItem )
							{
								var d = (EllipseItem)p;
								g.DrawEllipse( d.pen, xx + d.x, yy + d.y, d.w, d.h );
							}
							else
							if ( p is FilledEllipseItem )
							{
								var d = (FilledEllipseItem)p;
								if ( d.brush.Color.A == 255 )
								{
									g.FillEllipse( d.brush, xx + d.x, yy + d.y, d.w, d.h );
								}
								if ( d.brush.Color.A != 255 )
								{
									g.FillEllipse( d.brush, xx + d.x, yy + d.y, d.w, d.h );
								}
							}
							else
							if ( p is TextItem )
							{
								// The Graphics state is saved only when a transform is applied,
								// and restored after the string, so later items see the caller's
								// original transform.
								GraphicsState state = null;
								Matrix matrix = g.Transform;
								Matrix t = matrix.Clone();
								Matrix matrix2 = null;

								var d = (TextItem)p;
								Matrix lmatrix = d.matrix.Clone();
								lmatrix.Translate( xx, yy, MatrixOrder.Append );
								if ( lmatrix != null )
									if ( matrix2 == null
										 || !lmatrix.Equals( matrix2 ) )
									{
										matrix2 = lmatrix;
										if ( state == null )
											state = g.Save();
										t = matrix.Clone();
										// Multiply defaults to Prepend, so the item matrix acts
										// first and the caller's existing transform after it.
										t.Multiply( lmatrix );
										g.Transform = t;
									}
								// d.x and d.y include the _f2516_ offset, which the prepended
								// translation in the item matrix cancels.
								g.DrawString( d.str, d.font, d.brush, d.x, d.y, d.format );

								if ( state != null )
									g.Restore( state );
							}
							else
							if ( p is BitmapItem )
							{
								BitmapItem d = (BitmapItem)p;
								float hres = d.bmp.HorizontalResolution;
								float vres = d.bmp.VerticalResolution;
								// As in the PDF branch, the resolution is matched to the Graphics
								// DPI so the natural-size DrawImage call does not rescale the
								// image by DPI.
								d.bmp.SetResolution( g.DpiX, g.DpiY );
								
								// A width and height of 0 (the _f2b7f_ overload without a size)
								// draw the image at its natural size; otherwise it is stretched to
								// w by h.
								if ( FTCompare.IsZero( (float)d.w ) && FTCompare.IsZero( (float)d.h ) )
									g.DrawImage( d.bmp, xx + d.x, yy + d.y );
								else
									g.DrawImage( d.bmp, xx + d.x, yy + d.y, d.w, d.h );
								
								// Restores the resolution the bitmap had before drawing.
								d.bmp.SetResolution( hres, vres );
							}
						}
						if ( clip.Width > 0
							 && clip.Height > 0 )
							g.ResetClip();
					} // end if bitmap == null
				}
				catch
				{
				}
			}
		}
	}
}
