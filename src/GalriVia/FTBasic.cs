/*
 * Double-precision geometry value types for points, sizes, rectangles and segments, plus an
 * integer line and a 2D affine matrix, with conversions to the float and integer System.Drawing
 * types. Rectangle hit tests convert to RectangleF, so they run in float precision. Segment
 * intersection and distance checks are passed to FTCompare. PointD, SizeD, RectangleD and Segment
 * are mutable structs, so Offset, Inflate, Combine and the rotations change only the variable they
 * are called on, and a call on a copy returned by a property changes only that copy. Several
 * methods catch every exception and return a fallback value.
 */
using System;
using System.Drawing;

namespace GalriVia
{
  /// <summary>
  /// Segment from start to end, stored as given, so p1 may lie to the right of p2 or below it.
  /// </summary>
  public struct Segment
  {
    private PointD start;
    private PointD end;

    public Segment(PointD a, PointD b)
    {
      start = a;
      end = b;
    }

    public Segment(double ax, double ay, double bx, double by)
    {
      start = new PointD(ax, ay);
      end = new PointD(bx, by);
    }

    public PointD p1
    {
      get => start;
      set => start = value;
    }

    public PointD p2
    {
      get => end;
      set => end = value;
    }

    public void Offset(PointD p)
    {
      // Works on the fields rather than on p1 and p2, because the properties return copies of the
      // struct and an Offset on such a copy would be lost.
      start.Offset(p);
      end.Offset(p);
    }

    public void Offset(double ox, double oy)
    {
      start.Offset(ox, oy);
      end.Offset(ox, oy);
    }

    public bool IsHorizontal
    {
      get
      {
        // Uses a fixed tolerance of 1.0 unit, not one relative to length, and rejects any segment
        // that also passes IsVertical. For (0,0)-(0.5,0.5) both differences are 0.5, so IsVertical
        // fails because 0.5 is not below 0.5, and the segment counts as horizontal; a zero-length
        // segment does too.
        if (Math.Abs(p1.Y - p2.Y) < 1.0)
          return !IsVertical;
        return false;
      }
    }

    public bool IsVertical
    {
      get
      {
        // Needs an X difference below 1.0 that is also smaller than the Y difference. For
        // (0,0)-(0.9,5) the differences are 0.9 and 5, so the segment is vertical and, through
        // IsHorizontal's check, not horizontal.
        if (Math.Abs(p1.X - p2.X) < 1.0)
          return Math.Abs(p1.X - p2.X) < Math.Abs(p1.Y - p2.Y);
        return false;
      }
    }

    public double Length => FTCompare.Distance(p1, p2);

    /// <summary>
    /// Passes the segment and each rectangle edge, in the order top, right, bottom, left, to
    /// FTCompare._f2fd6_ and returns true on the first edge that reports a hit. Only the edges are
    /// tested, not the interior. An exception from any test gives false.
    /// </summary>
    public bool IntersectsWith(RectangleD r)
    {
      try
      {
        if (FTCompare._f2fd6_(p1, p2, new PointD(r.Left, r.Top), new PointD(r.Right, r.Top)))
          return true;
        if (FTCompare._f2fd6_(p1, p2, new PointD(r.Right, r.Top), new PointD(r.Right, r.Bottom)))
          return true;
        if (FTCompare._f2fd6_(p1, p2, new PointD(r.Right, r.Bottom), new PointD(r.Left, r.Bottom)))
          return true;
        if (FTCompare._f2fd6_(p1, p2, new PointD(r.Left, r.Bottom), new PointD(r.Left, r.Top)))
          return true;
      }
      catch
      {
      }

      return false;
    }

    /// <summary>
    /// Treats poly as an open chain: it tests the edges from point i to point i+1 and never one
    /// from the last point back to the first. A null array, or one with fewer than two points,
    /// returns false.
    /// </summary>
    public bool IntersectsWith(PointD[] poly)
    {
      try
      {
        if (poly != null && poly.Length > 1)
        {
          for (int i = 0; i < poly.Length - 1; i++)
            if (FTCompare._f2fd6_(p1, p2, poly[i], poly[i + 1]))
              return true;
        }
      }
      catch
      {
      }

      return false;
    }

    public bool IntersectsWith(Segment l)
    {
      return FTCompare._f2fd6_(p1, p2, l.p1, l.p2);
    }

    /// <summary>
    /// First rejects points outside the segment's bounding box grown by half the tolerance on every
    /// side, a test done in float precision. It then measures the gap along Y between p and the
    /// line through the ends, which is not the perpendicular distance.
    /// </summary>
    public bool Contains(PointD p, double tolerance)
    {
      RectangleD bounds = new RectangleD(start, end);
      bounds.Inflate(tolerance / 2.0, tolerance / 2.0);
      if (bounds.Contains(p))
      {
        // Ends that share an X (within AlmostEqual) would divide by zero in the slope, so for them
        // the horizontal gap to the line is tested instead.
        if (FTCompare.AlmostEqual(end.X, start.X))
          return Math.Abs(end.X - p.X) < tolerance;
        // Example: ends (0,0) and (10,10) with tolerance 1 give slope 1 and intercept 0. For p =
        // (5,5.5) the gap |5 - 5.5| = 0.5 is below 1, so p counts as on the segment.
        double slope = (end.Y - start.Y) / (end.X - start.X);
        double intercept = start.Y - slope * start.X;
        return Math.Abs(slope * p.X + intercept - p.Y) < tolerance;
      }

      return false;
    }

    public bool Contains(double x, double y, double tolerance)
    {
      return Contains(new PointD(x, y), tolerance);
    }

    /// <summary>
    /// Scans the points in order, using FTCompare.DistanceToSegment when real_distance is set and
    /// FTCompare.Distance otherwise, and returns at once on a distance below 1e-12. Ties keep the
    /// earlier point because the test is strictly less. An empty array gives default (0,0); a null
    /// array or a failing distance call falls back to p1.
    /// </summary>
    public PointD NearestPoint(PointD[] points, bool real_distance)
    {
      try
      {
        double minDistance = double.MaxValue;
        PointD nearest = default(PointD);
        foreach (PointD point in points)
        {
          double distance = real_distance ? FTCompare.DistanceToSegment(point, this) : FTCompare.Distance(point, this);
          if (distance < 1e-12)
            return point;
          if (distance < minDistance)
          {
            minDistance = distance;
            nearest = point;
          }
        }

        return nearest;
      }
      catch
      {
      }

      return p1;
    }
  }

  /// <summary>
  /// Pair of integer System.Drawing points with no geometry of its own, unlike the double-based
  /// Segment.
  /// </summary>
  public struct Line
  {
    public Line(Point a, Point b)
    {
      start = a;
      end = b;
    }

    private Point start;
    private Point end;

    public Point p1
    {
      get => start;
      set => start = value;
    }

    public Point p2
    {
      get => end;
      set => end = value;
    }
  }

  /// <summary>
  /// Mutable double-precision point. XF, YF and _f24ca_ narrow to float, which keeps only about
  /// seven significant digits.
  /// </summary>
  public struct PointD
  {
    public PointD(PointF p)
    {
      x = p.X;
      y = p.Y;
    }

    public PointD(PointD p)
    {
      this = p;
    }

    public PointD(double px, double py)
    {
      x = px;
      y = py;
    }

    private double x;
    private double y;

    public override string ToString()
    {
      // Formats with the current culture and a semicolon separator, so under a decimal-comma
      // culture (1.5, 2) prints as (1,5;2).
      return string.Format("({0};{1})", x, y);
    }

    public double X
    {
      get => x;
      set => x = value;
    }

    public double Y
    {
      get => y;
      set => y = value;
    }

    public float XF => (float)x;

    public float YF => (float)y;

    public PointF _f24ca_()
    {
      return new PointF((float)x, (float)y);
    }

    public Point ToInt()
    {
      // Math.Round without a mode rounds halves to the even neighbour, so 2.5 gives 2 and 3.5
      // gives 4.
      return new Point((int)Math.Round(x, 0), (int)Math.Round(y, 0));
    }

    public static PointD operator +(PointD pt, PointD p2)
    {
      return new PointD(pt.X + p2.X, pt.Y + p2.Y);
    }

    public static PointD operator -(PointD pt, PointD p2)
    {
      return new PointD(pt.X - p2.X, pt.Y - p2.Y);
    }

    public static PointD operator +(PointD pt, SizeD sz)
    {
      return new PointD(pt.X + sz.Width, pt.Y + sz.Height);
    }

    public static PointD operator -(PointD pt, SizeD sz)
    {
      return new PointD(pt.X - sz.Width, pt.Y - sz.Height);
    }

    public void Offset(PointD p)
    {
      x += p.X;
      y += p.Y;
    }

    public void Offset(Point p)
    {
      x += p.X;
      y += p.Y;
    }

    public void Offset(double ox, double oy)
    {
      x += ox;
      y += oy;
    }

    public void Offset(SizeD p)
    {
      x += p.Width;
      y += p.Height;
    }

    public void Offset(Size p)
    {
      x += p.Width;
      y += p.Height;
    }

    /// <summary>
    /// Rotates about c. The offset from c is stored in rx and ry before either field changes, so
    /// the new y is computed from the old x, not the just-rotated one. RotateCoordinate receives 1
    /// for the X result and 0 for the Y result.
    /// </summary>
    public void RotateAt(PointD c, double angle)
    {
      try
      {
        double rx = x - c.X;
        double ry = y - c.Y;
        x = FTObject.RotateCoordinate(1, angle, rx, ry) + c.X;
        y = FTObject.RotateCoordinate(0, angle, rx, ry) + c.Y;
      }
      catch
      {
      }
    }

    /// <summary>
    /// Scales the offset from c by scaleX and scaleY before rotating it, so the scale acts along
    /// the unrotated axes. Like RotateAt, it keeps the old offsets in rx and ry while both fields
    /// are rewritten.
    /// </summary>
    public void _f24cb_(PointD c, double angle, double scaleX, double scaleY)
    {
      try
      {
        double rx = (x - c.X) * scaleX;
        double ry = (y - c.Y) * scaleY;
        x = FTObject.RotateCoordinate(1, angle, rx, ry) + c.X;
        y = FTObject.RotateCoordinate(0, angle, rx, ry) + c.Y;
      }
      catch
      {
      }
    }

    /// <summary>
    /// Meant to undo _f24cb_: it rotates by -angle first and divides by the scale second.
    /// If either scale tests as zero under IsZero, the point is left unchanged.
    /// </summary>
    public void _f24cc_(PointD c, double angle, double scaleX, double scaleY)
    {
      try
      {
        if (!FTCompare.IsZero(scaleX) && !FTCompare.IsZero(scaleY))
        {
          double rx = x - c.X;
          double ry = y - c.Y;
          x = FTObject.RotateCoordinate(1, -angle, rx, ry) / scaleX + c.X;
          y = FTObject.RotateCoordinate(0, -angle, rx, ry) / scaleY + c.Y;
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Same rules as Segment.NearestPoint: an empty array returns (0,0), and a null array returns
    /// this point itself.
    /// </summary>
    public PointD NearestPoint(PointD[] points)
    {
      try
      {
        double minDistance = double.MaxValue;
        PointD nearest = default(PointD);
        foreach (PointD point in points)
        {
          double distance = FTCompare.Distance(this, point);
          if (distance < 1e-12)
            return point;
          if (distance < minDistance)
          {
            minDistance = distance;
            nearest = point;
          }
        }

        return nearest;
      }
      catch
      {
      }

      return this;
    }

    /// <summary>
    /// Rounds each coordinate to three decimals, with halves going away from zero through the ±0.5
    /// bias and int truncation, and keeps the rounded value only if it lies within 0.0005 of the
    /// original. The division is in float, so x = 1.23456 becomes 1235, then 1235/1000f ≈
    /// 1.2350000143; that differs by about 0.00044, so it is kept with its float error.
    /// </summary>
    public PointD Round(int digits)
    {
      PointD result;
      result = default(PointD);
      double biasX = x >= 0 ? 0.5 : -0.5;
      int scaledX = (int)(x * 1000 + biasX);
      if (Math.Abs(x - (scaledX / (float)1000)) < 0.0005)
        result.x = scaledX / (float)1000;
      else
        result.x = x;

      double biasY = y >= 0 ? 0.5 : -0.5;
      int scaledY = (int)(y * 1000 + biasY);
      if (Math.Abs(y - (scaledY / (float)1000)) < 0.0005)
        result.y = scaledY / (float)1000;
      else
        result.y = y;

      return result;
    }
  }

  /// <summary>
  /// Pair of doubles exposed as Left and Right, printed as (l;r) in the current culture.
  /// </summary>
  public struct _s18_
  {
    public _s18_(double left, double right)
    {
      l = left;
      r = right;
    }

    private double l;
    private double r;

    public double Left
    {
      get => l;
      set => l = value;
    }

    public double Right
    {
      get => r;
      set => r = value;
    }

    public override string ToString()
    {
      return string.Format("({0};{1})", l, r);
    }
  }

  /// <summary>
  /// Mutable double-precision width and height; nothing here keeps them non-negative.
  /// </summary>
  public struct SizeD
  {
    public SizeD(SizeF p)
    {
      w = p.Width;
      h = p.Height;
    }

    public SizeD(PointD p)
    {
      w = p.X;
      h = p.Y;
    }

    public SizeD(double width, double height)
    {
      w = width;
      h = height;
    }

    private double w;
    private double h;

    public override string ToString()
    {
      return string.Format("({0};{1})", w, h);
    }

    public double Width
    {
      get => w;
      set => w = value;
    }

    public double Height
    {
      get => h;
      set => h = value;
    }

    public float WidthF => (float)w;

    public float HeightF => (float)h;

    public SizeF ToSizeF()
    {
      return new SizeF((float)w, (float)h);
    }

    /// <summary>
    /// Rounds each dimension separately, with halves going to even as in PointD.ToInt.
    /// </summary>
    public Size ToInt()
    {
      return new Size((int)Math.Round(w, 0), (int)Math.Round(h, 0));
    }

    public static SizeD operator +(SizeD pt, SizeD sz)
    {
      return new SizeD(pt.Width + sz.Width, pt.Height + sz.Height);
    }

    public static SizeD operator -(SizeD pt, SizeD sz)
    {
      return new SizeD(pt.Width - sz.Width, pt.Height - sz.Height);
    }

    /// <summary>
    /// Counts two sizes as equal when width and height each differ by less than 0.000001 absolute,
    /// whatever their magnitude. Any object that is not a SizeD, null included, is unequal.
    /// </summary>
    public override bool Equals(object obj)
    {
      if (obj is SizeD)
      {
        SizeD other = (SizeD)obj;
        if (Math.Abs(w - other.w) < 0.000001)
          return Math.Abs(h - other.h) < 0.000001;
        return false;
      }

      return false;
    }
  }

  /// <summary>
  /// Double-precision rectangle stored as origin plus size. Left and Top alias X and Y, while Right
  /// and Bottom are derived from the size.
  /// </summary>
  public struct RectangleD
  {
    public RectangleD(RectangleF p)
    {
      x = p.X;
      y = p.Y;
      w = p.Width;
      h = p.Height;
    }

    public RectangleD(PointD p, SizeD s)
    {
      x = p.X;
      y = p.Y;
      w = s.Width;
      h = s.Height;
    }

    /// <summary>
    /// Accepts any two opposite corners and normalizes them: (5,1) and (2,4) give x 2, y 1, width
    /// 3, height 3.
    /// </summary>
    public RectangleD(PointD p1, PointD p2)
    {
      x = Math.Min(p1.X, p2.X);
      y = Math.Min(p1.Y, p2.Y);
      w = Math.Abs(p2.X - p1.X);
      h = Math.Abs(p2.Y - p1.Y);
    }

    public RectangleD(double px, double py, double pw, double ph)
    {
      x = px;
      y = py;
      w = pw;
      h = ph;
    }

    private double x;
    private double y;
    private double w;
    private double h;

    /// <summary>
    /// Applies the same 0.000001 absolute tolerance as SizeD.Equals to all four values.
    /// </summary>
    public override bool Equals(object obj)
    {
      if (obj is RectangleD)
      {
        RectangleD other = (RectangleD)obj;
        if (Math.Abs(x - other.x) < 0.000001 &&
            Math.Abs(y - other.y) < 0.000001 &&
            Math.Abs(w - other.w) < 0.000001)
          return Math.Abs(h - other.h) < 0.000001;
        return false;
      }

      return false;
    }

    /// <summary>
    /// Both rectangle tests and Contains convert to RectangleF first, so they follow its rules.
    /// Rectangles that only share an edge do not intersect, and Contains includes the left and top
    /// edges but excludes the right and bottom ones.
    /// </summary>
    public bool IntersectsWith(RectangleD r)
    {
      return _f24ce_().IntersectsWith(r._f24ce_());
    }

    public bool IntersectsWith(RectangleF r)
    {
      return _f24ce_().IntersectsWith(r);
    }

    public bool Contains(PointD p)
    {
      return _f24ce_().Contains(p._f24ca_());
    }

    /// <summary>
    /// Returns the length of the part of the segment inside the rectangle rather than a flag. Ends
    /// that share an X are handled as vertical. A single point strictly inside yields 1. Otherwise,
    /// if the X lies strictly between Left and Right, the Y range is clipped to Top..Bottom.
    /// </summary>
    public double IntersectsWith(Segment l)
    {
      if (FTCompare.AlmostEqual(l.p1.X, l.p2.X))
      {
        if (FTCompare.AlmostEqual(l.p1.Y, l.p2.Y))
          if (l.p1.X - 0 > X)
            if (l.p1.X + 0 < X + Width)
              if (l.p1.Y - 0 > Y)
                if (l.p1.Y + 0 < Y + Height)
                  return 1;
        if (l.p1.X - 0 > X && l.p1.X + 0 < X + Width)
        {
          double fromY = l.p1.Y;
          PointD toPoint = l.p2;
          double minY = Math.Min(fromY, toPoint.Y);
          double fromY2 = l.p1.Y;
          PointD toPoint2 = l.p2;
          double maxY = Math.Max(fromY2, toPoint2.Y);
          if (maxY <= Y || minY >= Y + Height)
            return 0;
          if (minY <= Y && maxY >= Y + Height)
            return Height;
          // Example: rectangle (0,0,10,10) and segment (5,-3)-(5,4) give minY -3 and maxY 4. The
          // segment neither misses nor spans the full height but starts above the top, so the
          // result is 4 - 0 = 4.
          if (minY <= Y && maxY >= Y)
            return maxY - Y;
          if (minY <= Y + Height && maxY >= Y + Height)
            return Y + Height - minY;
          return maxY - minY;
        }

        return 0;
      }

      if (FTCompare.AlmostEqual(l.p1.X, l.p2.X))
        return 0;
      // A segment that is not vertical is measured as if it were horizontal. Only p1.Y is checked
      // to lie strictly between Top and Bottom, and the result is the overlap of its X range with
      // the width, by the same four cases.
      if (l.p1.Y - 0 > Y)
        if (l.p1.Y + 0 < Y + Height)
        {
          double fromX = l.p1.X;
          PointD toPoint = l.p2;
          double minX = Math.Min(fromX, toPoint.X);
          double fromX2 = l.p1.X;
          PointD toPoint2 = l.p2;
          double maxX = Math.Max(fromX2, toPoint2.X);
          if (maxX <= X || minX >= X + Width)
            return 0;
          if (minX <= X && maxX >= X + Width)
            return Width;
          if (minX <= X && maxX >= X)
            return maxX - X;
          if (minX <= X + Width && maxX >= X + Width)
            return X + Width - minX;
          return maxX - minX;
        }

      return 0;
    }

    /// <summary>
    /// Grows this rectangle to the bounding box of both. Right and bottom are saved before x and y
    /// move, because the new size is measured from the new origin: (0,0,2,2) combined with
    /// (5,1,1,1) becomes (0,0,6,2). A default rectangle counts like any other, so combining into
    /// one pulls in (0,0).
    /// </summary>
    public void Combine(RectangleD r)
    {
      double right = x + w;
      double bottom = y + h;
      x = Math.Min(x, r.x);
      y = Math.Min(y, r.y);
      w = Math.Max(right, r.x + r.w) - x;
      h = Math.Max(bottom, r.y + r.h) - y;
    }

    /// <summary>
    /// Moves each side outward by the given amount, so the width grows by twice xw. Negative values
    /// shrink the rectangle and can leave a negative size.
    /// </summary>
    public void Inflate(double xw, double yh)
    {
      x -= xw;
      y -= yh;
      w += 2 * xw;
      h += 2 * yh;
    }

    public void Inflate(SizeD size)
    {
      x -= size.Width;
      y -= size.Height;
      w += 2 * size.Width;
      h += 2 * size.Height;
    }

    public void Offset(PointD offset)
    {
      x += offset.X;
      y += offset.Y;
    }

    public void Offset(Point offset)
    {
      x += offset.X;
      y += offset.Y;
    }

    public void Offset(double xw, double yh)
    {
      x += xw;
      y += yh;
    }

    public double X
    {
      get => x;
      set => x = value;
    }

    public double Y
    {
      get => y;
      set => y = value;
    }

    public float XF => (float)x;

    public float YF => (float)y;

    public double Left
    {
      get => x;
      set => x = value;
    }

    public double Top
    {
      get => y;
      set => y = value;
    }

    public PointD Location
    {
      get => new PointD(x, y);
      set
      {
        x = value.X;
        y = value.Y;
      }
    }

    public float LeftF => (float)x;

    public float TopF => (float)y;

    public PointD Origin => new PointD(x, y);

    public double Width
    {
      get => w;
      set => w = value;
    }

    public double Height
    {
      get => h;
      set => h = value;
    }

    public float WidthF => (float)w;

    public float HeightF => (float)h;

    public SizeD Extent => new SizeD(w, h);

    public PointD Center => new PointD(x + w / 2, y + h / 2);


    public RectangleF _f24ce_()
    {
      return new RectangleF((float)x, (float)y, (float)w, (float)h);
    }

    /// <summary>
    /// Rounds origin and size separately, so the rounded right edge can differ by one from rounding
    /// x + w: x 0.5 and w 0.5 give 0 and 0, while 1.0 rounds to 1.
    /// </summary>
    public Rectangle ToRectangle()
    {
      return new Rectangle((int)Math.Round(x), (int)Math.Round(y), (int)Math.Round(w), (int)Math.Round(h));
    }

    /// <summary>
    /// Setting Right or Bottom moves the rectangle and keeps its size; it does not stretch that
    /// edge.
    /// </summary>
    public double Right
    {
      get => x + w;
      set => x = value - w;
    }

    public double Bottom
    {
      get => y + h;
      set => y = value - h;
    }

    public override string ToString()
    {
      return string.Format("x={0:G}, y={1:G}, w={2:G}, h={3:G}", x, y, w, h);
    }
  }

  /// <summary>
  /// 2D affine transform: TransformPoints maps (x,y) to (m11·x + m21·y + dx, m12·x + m22·y + dy).
  /// Translate, Rotate and Scale insert the new step before the existing transform, so it acts on
  /// points first; the Append variants add it after. Order matters: from identity, Translate(10,0)
  /// then Rotate(90) sends (1,0) first to (0,1) and then to (10,1).
  /// </summary>
  public class AffineMatrix
  {
    private double m11;
    private double m12;
    private double m21;
    private double m22;
    private double dx;
    private double dy;

    public AffineMatrix()
    {
      m11 = 1;
      m12 = 0;
      m21 = 0;
      m22 = 1;
      dx = 0;
      dy = 0;
    }

    public AffineMatrix(double em11, double em12, double em21, double em22, double edx, double edy)
    {
      m11 = em11;
      m12 = em12;
      m21 = em21;
      m22 = em22;
      dx = edx;
      dy = edy;
    }

    /// <summary>
    /// All six fields are doubles, so the memberwise copy is independent of the original.
    /// </summary>
    public AffineMatrix Clone()
    {
      return (AffineMatrix)MemberwiseClone();
    }

    public void Translate(double offsetX, double offsetY)
    {
      dx += m11 * offsetX + m21 * offsetY;
      dy += m12 * offsetX + m22 * offsetY;
    }

    public void TranslateAppend(double offsetX, double offsetY)
    {
      dx += offsetX;
      dy += offsetY;
    }

    public void Rotate(double angle)
    {
      // The angle is in degrees. Applied first, the rotation turns (1,0) to (cos, sin), so 90
      // sends (1,0) to (0,1), up to rounding in cos.
      double radians = angle / 180.0 * Math.PI;
      double sin = Math.Sin(radians);
      double cos = Math.Cos(radians);
      double oldM11 = m11;
      double oldM12 = m12;
      double oldM21 = m21;
      double oldM22 = m22;
      m11 = oldM11 * cos + oldM21 * sin;
      m12 = oldM12 * cos + oldM22 * sin;
      m21 = -oldM11 * sin + oldM21 * cos;
      m22 = -oldM12 * sin + oldM22 * cos;
    }

    public void RotateAppend(double angle)
    {
      double radians = angle / 180.0 * Math.PI;
      double sin = Math.Sin(radians);
      double cos = Math.Cos(radians);
      double oldM11 = m11;
      double oldM12 = m12;
      double oldM21 = m21;
      double oldM22 = m22;
      double oldDx = dx;
      double oldDy = dy;
      m11 = oldM11 * cos - oldM12 * sin;
      m12 = oldM11 * sin + oldM12 * cos;
      m21 = oldM21 * cos - oldM22 * sin;
      m22 = oldM21 * sin + oldM22 * cos;
      // The offset is rotated too, because an appended rotation acts on the whole result,
      // translation included.
      dx = oldDx * cos - oldDy * sin;
      dy = oldDx * sin + oldDy * cos;
    }

    /// <summary>
    /// Scales the first row by scaleX and the second by scaleY, which applies the scale before the
    /// existing transform; dx and dy stay unchanged.
    /// </summary>
    public void Scale(double scaleX, double scaleY)
    {
      m11 *= scaleX;
      m12 *= scaleX;
      m21 *= scaleY;
      m22 *= scaleY;
    }

    public void ScaleAppend(double scaleX, double scaleY)
    {
      m11 *= scaleX;
      m12 *= scaleY;
      m21 *= scaleX;
      m22 *= scaleY;
      dx *= scaleX;
      dy *= scaleY;
    }

    /// <summary>
    /// Overwrites the array entries in place; a null array throws.
    /// </summary>
    public void TransformPoints(PointD[] points)
    {
      for (int i = 0; i < points.Length; i++)
      {
        double rx = points[i].X;
        double ry = points[i].Y;
        points[i] = new PointD(
          m11 * rx + m21 * ry + dx,
          m12 * rx + m22 * ry + dy
        );
      }
    }
  }
}
