/*
 * Converts and analyses System.Drawing bitmaps through locked pixel buffers. Helpers map a file
 * extension to an ImageFormat, copy raw locked bytes out of or into a bitmap, reduce 24 bpp RGB
 * images to 1, 4 or 8 bpp indexed ones, make gray copies and swap one exact colour for another.
 * GetShapePoints scans a 24 bpp image into horizontal runs of non-white pixels. It walks
 * neighbouring run ends into point chains, attaches uncovered run pieces, joins chains whose ends
 * touch and then simplifies them. The indexed conversion shares static state with the helpers it
 * calls per pixel: a colour-to-index cache and a bit-packing accumulator, both valid only while a
 * conversion runs.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;
namespace GalriVia
{
    /// <summary>
    /// All members are static; the three static fields carry state between _f2ce1_ and the private
    /// helpers it calls for each pixel.
    /// </summary>
    public static class _c164_
    {
         /// <summary>
         /// Cache from a colour's ARGB value to its chosen palette index. It is created at the
         /// start of _f2ce1_ and set back to null at its end, so _GetPixelIndex(ColorPalette,
         /// Color) needs a conversion in progress.
         /// </summary>
         private static Dictionary<int, byte> color_map;
         /// <summary>
         /// Number of bits already packed into curByte for the pending output byte; _Set resets it
         /// to 0 after every write, which includes each row's last pixel.
         /// </summary>
         private static int pixelBitsCount=0;
         /// <summary>
         /// Pending output byte that _Set shifts pixel indices into, most significant bits first.
         /// </summary>
         private static byte curByte=0;

      /// <summary>
      /// Takes an extension without the leading dot, in any case. Anything not listed returns false
      /// with format left as Bmp. A null ext also returns false, because ToUpper throws inside the
      /// try.
      /// </summary>
      public static bool _f2cc1_(string ext,out ImageFormat format)
      {
          // Assigned first because an out parameter must be set on every path, including the
          // catch.
          format = ImageFormat.Bmp;
          try
          {
              ext = ext.ToUpper();
              if (ext == "BMP") format = ImageFormat.Bmp;
              else if (ext == "GIF") format = ImageFormat.Gif;
              else if (ext == "PNG") format = ImageFormat.Png;
              else  if (ext == "TIF"||ext == "TIFF") format = ImageFormat.Tiff;
              else if (ext == "JPG"||ext=="JPEG")
                  format = ImageFormat.Jpeg;
              else if (ext == "WMF") format = ImageFormat.Wmf;
              else
                  return false;
          }
          catch { return false; }
          return true;
      }

      /// <summary>
      /// Copies the locked pixel bytes, including each row's stride padding, into dstData. The
      /// array is reused only when its length already equals Stride * Height; otherwise a new one
      /// is allocated. Any exception gives null.
      /// </summary>
      public static byte[] _f2cc2_(Bitmap srcImage,byte[] dstData)
      {
          try
          {
              int width = srcImage.Width, height = srcImage.Height;
              System.Drawing.Imaging.BitmapData bmData = srcImage.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, srcImage.PixelFormat);
              int stride = 0;
              IntPtr Scan0 = bmData.Scan0;
              stride = bmData.Stride;
              // Example: a 24 bpp image 10 pixels wide has 30 data bytes per row, padded to a
              // stride of 32, so 5 rows give 160 bytes.
              int Count = bmData.Stride * height;
              if (dstData == null || dstData.Length != Count)
                  dstData = new byte[Count];
              System.Runtime.InteropServices.Marshal.Copy(Scan0, dstData, 0, Count);
              srcImage.UnlockBits(bmData);
         
              return dstData;
          }
          catch
          {
          }
          return null;
      }

      /// <summary>
      /// Same copy as the overload above, but a fresh Stride * Height array is allocated on every
      /// call.
      /// </summary>
      public static byte[] _f2cc2_(Bitmap srcImage)
      {
          try
          {
              int width = srcImage.Width, height = srcImage.Height;
              System.Drawing.Imaging.BitmapData bmData;
              bmData = srcImage.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, srcImage.PixelFormat);
              IntPtr Scan0;
              Scan0 = bmData.Scan0;
              int stride;
              stride = bmData.Stride;
              int Count = bmData.Stride * height;
              byte[] dstData = new byte[Count];
              Marshal.Copy(Scan0, dstData, 0, Count);
              srcImage.UnlockBits(bmData);

              return dstData;
          }
          catch
          {
          }
          return null;
      }

        /// <summary>
        /// Builds a new bitmap of the given size and format from tightly packed pixel bytes. It
        /// returns null when the length check fails or any step throws, for example when a zero
        /// height reaches the Bitmap constructor.
        /// </summary>
        public static Bitmap GetBitmap(byte[] data,int width,int height,PixelFormat pixel_format)
        {
            try
            {
                // The data length must equal exact bit-packed pixel data with no row padding. Each
                // row is copied to the start of its own stride in the padded buffer.
                if (data.Length * 8 == width * height * SharedResources._f259b_(pixel_format))
                {
                    Bitmap dstImage = new Bitmap(width, height, pixel_format);
                    BitmapData bmData = dstImage.LockBits(new Rectangle(0, 0, width, height),ImageLockMode.ReadWrite,dstImage.PixelFormat);
                    IntPtr Scan0;
                    Scan0 = bmData.Scan0;
                    // Bytes per source row; dividing the total by height works because the length
                    // check makes data hold height equal rows. Example: 3 by 2 pixels with a value
                    // of 24 from _f259b_ gives 18 bytes, so rowBytes is 9 while the locked stride
                    // is 12.
                    int rowBytes = data.Length / height;
                    // Rows are copied one at a time because Stride can exceed rowBytes; a single
                    // block copy would shift every row after the first.
                    for (int row = 0; row < height; row++)
                        Marshal.Copy(data, row * rowBytes, new IntPtr(Scan0.ToInt64() + (long)row * bmData.Stride), rowBytes);
                    dstImage.UnlockBits(bmData);
                    return dstImage;
                }
            }
            catch 
            {      
            }
            
             return null;      
        }

      /// <summary>
      /// Get all objects for finding shape
      /// </summary>
      /// <param name="srcImage">source image</param>
      /// <returns>vector</returns>
       public static Point[][] GetShapePoints(Bitmap srcImage)
       {
           // Returns null for a null image or when fewer than two runs are found. Otherwise it
           // returns point chains of at least two points each, followed by one two-point segment
           // for every run on a row whose Y is a multiple of 8.
           if (srcImage == null) return null;
           List<Line> lines = new List<Line>();//all lines
           List<List<Point>> all_polygons = new List<List<Point>>();
           int srcWidth = srcImage.Width, srcHeight = srcImage.Height;
           System.Drawing.Imaging.BitmapData srcData = srcImage.LockBits(new Rectangle(0, 0, srcWidth, srcHeight),
               ImageLockMode.ReadOnly, srcImage.PixelFormat);
           IntPtr srcScan0 = srcData.Scan0;
           int srcStride = srcData.Stride;
           int srcCount = srcData.Stride * srcHeight;
           // The pixel loop reads 3 bytes per pixel in B, G, R order, so the buffer is read as 24
           // bpp without checking PixelFormat.
           byte[] srcBytes = new byte[srcCount];
           System.Runtime.InteropServices.Marshal.Copy(srcScan0, srcBytes, 0, srcCount);
           srcImage.UnlockBits(srcData);
           
           // Number of runs found on each row, used later to size the per-row arrays exactly.
           int[] _line_qty = new int[srcHeight];
           for (int y = 0; y < srcHeight; y++)
           {
               Point p1 = new Point(0, y);
               // c1 holds the previous pixel's colour; starting each row at white lets a run begin
               // at x = 0.
               Color c1 = Color.White;
               for (int x = 0; x < srcWidth; x++)
               {
                   int pixel = y * srcStride + x * 3;
                   byte R = srcBytes[pixel + 2];
                   byte G = srcBytes[pixel + 1];
                   byte B = srcBytes[pixel];
                   Color c2 = Color.FromArgb(R, G, B);
                   // Only exact white (255,255,255) counts as background; any other colour,
                   // however light, belongs to a run.
                   if (c2.ToArgb() != Color.White.ToArgb())
                   {
                       // p1 is set only on a white-to-dark transition, so it marks where the
                       // current run starts.
                       if (c1.ToArgb() == Color.White.ToArgb()) p1 = new Point(x, y);

                   }
                   else
                   {
                       if (c1.ToArgb() != Color.White.ToArgb())
                       {
                           // A run ends at the first white pixel after it, so p2 is one past the
                           // last dark pixel. Example: dark pixels at x = 4..6 give a line from
                           // (4,y) to (7,y). A run reaching the right edge has no following white
                           // pixel and is not recorded.
                           Line l = new Line(p1, new Point(x, y));
                           lines.Add(l);                           
                           _line_qty[y]++;
                       }
                   }
            
                   c1 = c2;
               }

            }
           int count = lines.Count;
           if (lines.Count < 2) return null;// no 2 lines

           // Groups runs by row. Because lines was filled row by row from left to right, each row
           // array keeps left-to-right order and is filled to exactly _line_qty[j] entries.
           Line[][] hatch_line_list = new Line[srcHeight][];
           for (int j = 0; j < srcHeight; j++)
           {
               hatch_line_list[j] = new Line[_line_qty[j]];
               int n = 0;
               foreach (Line l in lines)
                   if (l.p1.Y == j) hatch_line_list[j][n++] = l;
           }
           // Marks run endpoints already placed in a chain; p1 and p2 of one run are marked and
           // tested separately.
           Bits32 done = new Bits32(srcHeight, srcWidth);

           List<Point> polygon = new List<Point>();

           count = lines.Count;

           // true makes the walk follow left ends (p1) of runs; false makes it follow right ends
           // (p2).
           bool left = true;// point from left-to-right or right-to-left
           int i_curr = 0;
           Line curr_line = lines[0];
           Point p_curr = curr_line.p1;
           done.Add(p_curr);
           // The first chain starts with the first run's right end, then its left end, and the
           // walk continues from that left end.
           polygon.Add(lines[0].p2);//first vector for new polygon
           polygon.Add(p_curr);
           while (true)
           {
               // A negative i_curr means the previous chain has ended. The scan restarts at the
               // first run, in scan order, that still has an unvisited end, preferring its left
               // end.
               if (i_curr < 0)//find another polygon
               {
                   for (int i = 0; i < count; i++)
                   {
                       if (!done.ContainsKey(lines[i].p1))
                       {
                           i_curr = i;
                           curr_line = lines[i];
                           p_curr = curr_line.p1;
                           left = true;
                           done.ContainsKey(lines[i].p2);
                           {
                               polygon.Add(curr_line.p1);
                               done.Add(p_curr);
                               break;
                           }
                       }
                       else if (!done.ContainsKey(lines[i].p2))
                       {
                           i_curr = i;
                           curr_line = lines[i];
                           p_curr = curr_line.p2;
                           left = false;
                           done.ContainsKey(lines[i].p1);
                           {
                               polygon.Add(curr_line.p2);
                               done.Add(p_curr);
                               break;
                           }
                       }
                   }
                   // No run has an unvisited end left, so the tracing loop exits here.
                   if (i_curr < 0)
                   {
                       if (polygon.Count <= 1)
                       {
                           break;
                       }
                       else
                       {
                           all_polygons.Add(polygon);
                           break;
                       }
                   }
               }
               // Extends the chain along the current side with an X tolerance under 8 pixels. When
               // that fails, it switches sides so the outline turns from left ends to right ends
               // or back, and retries with the tighter tolerance of 4. When both fail, the chain
               // is closed and kept only if it has more than one point.
               if (!_FindNeigbourPoint(hatch_line_list, 8, count, done, polygon, left,
                   ref i_curr, ref curr_line, ref p_curr))
               {
                   left = !left;
                   if (!_FindNeigbourPoint(hatch_line_list, 4, count, done, polygon, left,
                       ref i_curr, ref curr_line, ref p_curr))
                   {
                       i_curr = -1;
                       if (polygon.Count > 1)
                           all_polygons.Add(polygon);
                       polygon = new List<Point>();
                   }
               }

           }
           // Run pieces not covered by the row above (dir -1) or below (dir +1) are attached to
           // chains that end within one pixel of them. This adds edge segments the left/right walk
           // did not reach.
           for (int i = 0; i < count; i++)
           {
               Line l = lines[i];
               _PutLonelyLine(lines, count, -1, l, all_polygons);
               _PutLonelyLine(lines, count, 1, l, all_polygons);
           }

           // Each successful join removes one chain from the list, so n chains allow at most n - 1
           // joins before a call returns false.
           do { ;} while (_AddLonelyLine(all_polygons));

           //remove-simplify points (2 of every 3 => every one)

           List<Point[]> output = new List<Point[]>();
           foreach (List<Point> points in all_polygons)
           {           

               List<Point> opp = _MakeMorePolygonPoints(points);
               if (opp.Count > 1) output.Add(opp.ToArray());
              
           }      

               // Adds every run on rows 0, 8, 16 and so on as its own two-point segment, giving a
               // sparse hatch across the dark areas.
               foreach (Line l in lines)
                   if (l.p1.Y % 8 == 0)
                       output.Add(new Point[] { l.p1, l.p2 });
          
           return output.ToArray();
       }
      /// <summary>
      /// Optimization
      /// </summary>
      /// <param name="points">array of vectors for one object</param>
       private static List<Point> _MakeMorePolygonPoints(List<Point> points)
       {
           // Simplifies in two phases and returns a new list; the caller's list is only read. The
           // first phase works on fixed triples from index 0 and repeats until a pass removes
           // nothing. The second removes middle points of straight horizontal or vertical
           // stretches of three.
           List<Point> v = points;
       // remove additional points
           while (true)
           {
               int nn = points.Count;
               v = new List<Point>();
               int k = -1;
               // (-1,-1) cannot equal an image coordinate, so the first point of each pass is
               // kept.
               Point prev = new Point(-1, -1);
               for (int i = 0; i < nn - 2; i += 3)
               {
                   Point p1 = points[i];
                   if (prev != p1) v.Add(prev = p1);
                   Point p2 = points[i + 1];
                   Point p3 = points[i + 2];

                   if (prev != p2)
                       if (p1.X != p2.X || p2.X != p3.X)
                           if (p1.Y != p2.Y || p2.X != p3.Y)
                           {
                               // p2 is dropped when it is the integer midpoint of p1 and p3.
                               // Example: for (0,0), (2,2), (4,4) the midpoint is (2,2), so only
                               // (0,0) and (4,4) remain.
                               Point p4 = new Point((p1.X + p3.X) / 2, (p1.Y + p3.Y) / 2);
                               if (p4.X != p2.X || p4.Y != p2.Y)
                                   v.Add(prev = p2);
                           }
                   if (prev != p3) v.Add(prev = p3);
                   k = i + 2;
               }
               // Points left over when the count is not a multiple of three are copied unchanged.
               // k stays -1 when there are fewer than three points, so all of them are copied.
               for (int i = k + 1; i < nn; i++)
                   v.Add(points[i]);
               // A pass adds each point of a triple at most once, so the count only falls or
               // stays, and the loop stops at the first pass that keeps every point.
               if (v.Count == points.Count) break;
               points = v;
           }
           // remove really additional points
           while (true)
           {
               int n = v.Count;
               bool removed = false;
               for (int i = 0; i < n - 2; i++)
               {
                   Point p1 = v[i];
                   Point p2 = v[i + 1];
                   Point p3 = v[i + 2];
                   // Vertical case: three points share one X and the middle Y lies between the
                   // others. Example: (5,0), (5,3), (5,7) drops (5,3). The scan restarts after
                   // each removal.
                   if (p1.X == p2.X && p2.X == p3.X)
                       if ((p1.Y >= p2.Y && p2.Y >= p3.Y) || ((p1.Y <= p2.Y && p2.Y <= p3.Y)))
                       {
                           v.RemoveAt(i + 1);
                           removed = true;
                           break;
                       }
                   // Horizontal case, same rule on X for three points sharing one Y.
                   if (p1.Y == p2.Y && p2.Y == p3.Y)
                       if ((p1.X >= p2.X && p2.X >= p3.X) || (p1.X <= p2.X && p2.X <= p3.X))
                       {
                           v.RemoveAt(i + 1);
                           removed = true;
                           break;
                       }
               }
               if (!removed) break;
           }
           return v;
       }

       /// <summary>
       /// Joins one pair of chains whose ends are within one pixel, returning true after the first
       /// join and false when no pair exists. Returning right after Remove also keeps the foreach
       /// from continuing over a list it has just changed.
       /// </summary>
       private static bool _AddLonelyLine(List<List<Point>> shape_polygons)
       {
           //try to povit polygon.
           foreach (List<Point> points in shape_polygons)
           {
               Point first = points[0];
               List<Point> polygon = _FindLast(first, shape_polygons, points);
               if (polygon != null)
               {
                   // Another chain ends next to this chain's start, so this chain is appended
                   // after it.
                   polygon.AddRange(points);
                   shape_polygons.Remove(points);
                   return true;
               }
               polygon = _FindFirst(first, shape_polygons, points);
               if (polygon != null)
               {
                   // Another chain starts next to this chain's start. Reversing it turns that
                   // start into its end, so the result runs through the reversed chain and then
                   // this one.
                   polygon.Reverse();
                   polygon.AddRange(points);
                   shape_polygons.Remove(points);
                   return true;
               }

               Point last = points[points.Count - 1];
               polygon = _FindLast(last, shape_polygons, points);
               if (polygon != null)
               {
                   // Another chain ends next to this chain's end; it is reversed and appended, so
                   // this chain continues into it from that end.
                   polygon.Reverse();
                   points.AddRange(polygon);
                   shape_polygons.Remove(polygon);
                   return true;
               }
               polygon = _FindFirst(last, shape_polygons, points);
               if (polygon != null)
               {
                   points.AddRange(polygon);
                   shape_polygons.Remove(polygon);
                   return true;
               }
           }
           return false;
       }

       /// <summary>
       /// Returns the first chain, other than skip by reference, whose first point is within one
       /// pixel of p in both X and Y (p itself included), or null. A null skip excludes nothing.
       /// </summary>
       private static List<Point> _FindFirst(Point p,
           List<List<Point>> shape_polygons, List<Point> skip)
       {
           foreach (List<Point> polygon in shape_polygons)
               if (!ReferenceEquals(polygon, skip))
               {
                   Point first = polygon[0];
                   if (Math.Abs(first.X - p.X) < 2 && Math.Abs(first.Y - p.Y) < 2)
                       return polygon;
               }
           return null;
       }
       /// <summary>
       /// Same rule as _FindFirst, tested against each chain's last point.
       /// </summary>
       private static List<Point> _FindLast(Point p, 
           List<List<Point>> shape_polygons, List<Point> skip)
       {
           foreach (List<Point> polygon in shape_polygons)
               if (!ReferenceEquals(polygon, skip))
               {
                   Point last = polygon[polygon.Count - 1];
                   if (Math.Abs(last.X - p.X) < 2 && Math.Abs(last.Y - p.Y) < 2)
                       return polygon;
               }
           return null;
       }

       /// <summary>
       /// Clips curr_line against runs on row curr_line.Y + dir among the first i_max entries of
       /// the flat run list, then attaches what stays uncovered to nearby chains. x and x_max start
       /// as the run's ends and shrink when a neighbour covers either end.
       /// </summary>
       private static bool _PutLonelyLine(List<Line> hatch_line_list,
           int i_max, int dir, Line curr_line, List<List<Point>> shape_polygons)
       {
           Point p1 = curr_line.p1;
           int x = p1.X;
           Point p2 = curr_line.p2;
           int x_max = p2.X;
           for (int i = 0; i < i_max; i++)
           {
               Line l = hatch_line_list[i];
               if (curr_line.p1.Y + dir == l.p1.Y)
               {
                   // Example: a run spanning 10..20 with a neighbour spanning 5..25 is fully
                   // covered, so nothing is added.
                   if (x >= l.p1.X && x_max <= l.p2.X) return false; // 'inside'
                   // Neighbour covering the right part: run 10..20 with neighbour 15..30 leaves
                   // 10..14.
                   if (x < l.p1.X && x_max > l.p1.X && x_max <= l.p2.X) x_max = l.p1.X - 1;
                   // Neighbour covering the left part: run 10..20 with neighbour 5..14 leaves
                   // 15..20.
                   if (x_max > l.p2.X && x < l.p2.X && x >= l.p1.X) x = l.p2.X + 1;
                   // A neighbour strictly inside splits the run. Example: run 0..30 with neighbour
                   // 10..20 gives 0..9 and 21..30, each clipped again by recursion. The loop stops
                   // here, so later neighbours are handled only inside those calls.
                   if (x < l.p1.X && x_max > l.p2.X)
                   {
                       Line a = new Line(new Point(x, curr_line.p1.Y), new Point(l.p1.X - 1, curr_line.p2.Y));
                       _PutLonelyLine(hatch_line_list, i_max, dir, a, shape_polygons);
                       Line b = new Line(new Point(l.p2.X + 1, curr_line.p1.Y), new Point(x_max, curr_line.p2.Y));
                       _PutLonelyLine(hatch_line_list, i_max, dir, b, shape_polygons);
                       return true;
                   }
               }// if

           }
           // Only pieces spanning more than one pixel in X are attached. The four checks run
           // independently, so one piece can be attached to several chains, or twice to one. Each
           // time, the endpoint nearer the chain's next-to-end point by FTCompare.Distance goes
           // next to the chain. Indexing Count - 2 and 1 relies on every stored chain holding at
           // least two points.
           if (x_max - x > 1)
           {
               Point from = new Point(x, curr_line.p1.Y);
               Point to = new Point(x_max, curr_line.p2.Y);
               List<Point> polygon = _FindLast(from, shape_polygons, null);
               if (polygon != null && FTCompare.Distance(polygon[polygon.Count - 2], to) > FTCompare.Distance(polygon[polygon.Count - 2], from))
               {
                   polygon.Add(from);
                   polygon.Add(to);
               }
               polygon = _FindFirst(from, shape_polygons, null);
               if (polygon != null && FTCompare.Distance(polygon[1], to) > FTCompare.Distance(polygon[1], from))
               {
                   polygon.Insert(0, from);
                   polygon.Insert(0, to);
               }
               polygon = _FindLast(to, shape_polygons, null);
               if (polygon != null && FTCompare.Distance(polygon[polygon.Count - 2], from) > FTCompare.Distance(polygon[polygon.Count - 2], to))
               {
                   polygon.Add(to);
                   polygon.Add(from);
               }
               polygon = _FindFirst(to, shape_polygons, null);
               if (polygon != null && FTCompare.Distance(polygon[1], from) > FTCompare.Distance(polygon[1], to))
               {
                   polygon.Insert(0, to);
                   polygon.Insert(0, from);
               }
           }
           return false;// exist
       }
       /// <summary>
       /// Looks for the nearest unvisited run end on the current side (p1 when left, p2 otherwise)
       /// in the row above, the row of p_curr and the row below, measuring X distance only. If the
       /// best distance is below dist, the point is appended to poly, marked done and made current,
       /// and true is returned. Otherwise nothing changes.
       /// </summary>
       private static bool _FindNeigbourPoint(Line[][] hatch_line_list, 
           int dist, int i_max, Bits32 done,
           List<Point> poly, bool left, 
           ref int i_curr, ref Line curr_line, ref Point p_curr)
       {
           // Only a strictly smaller X distance replaces the best, so among equal distances the
           // earlier row and then the leftmost run win.
           int min = 100;
           int _i = 0, _j = 0;
           for (int j = Math.Max(0, p_curr.Y - 1); j <= Math.Min(hatch_line_list.Length - 1, p_curr.Y + 1); j++)
               for (int i = 0; i < hatch_line_list[j].Length; i++)
               {
                   Line l = hatch_line_list[j][i];
                   if ((left && !done.ContainsKey(l.p1)) || (!left && !done.ContainsKey(l.p2)))
                   {
                       Point p = left ? l.p1 : l.p2;
                       if (p != p_curr)
                       {
                           int diff = Math.Abs(p.X - p_curr.X);
                           if (diff < min)
                           {
                               min = diff; _i = i; _j = j;
                               // A distance under 2 ends the search in the current row only. Later
                               // rows are still scanned and can replace it only with a distance of
                               // 0.
                               if (diff < 2) break;
                           }
                       }                           
                   }
               }
           if (min < dist)
           {
               Line l = hatch_line_list[_j][_i];
               Point p = left ? l.p1 : l.p2;
               poly.Add(p_curr = p);
               curr_line = l;
               done.Add(p);
               // i_curr becomes an index within that row's array; the caller only tests whether it
               // is negative.
               i_curr = _i;
               return true;           
           }
           return false;
       }

      /// <summary>
      /// Convert
      /// </summary>
       unsafe public static Bitmap _f2ce1_(Bitmap srcImage, int destDepth)
       {
           // Reduces a 24 bpp RGB bitmap to an indexed one. A null input gives null; any other
           // input format, or destDepth above 8, gets a clone.
           if (srcImage == null)
           {
               return null;
           }
           if (destDepth > 8 || srcImage.PixelFormat !=
               System.Drawing.Imaging.PixelFormat.Format24bppRgb)
           {
               return (Bitmap)srcImage.Clone();
           }

           // A fresh cache for each call; it is emptied and nulled before returning, so matches
           // are never reused across calls.
           color_map = new Dictionary<int, byte>();
           // destDepth maps to 1 bit for 1 or less, 4 bits for 2 to 4 and 8 bits for 5 to 8. The
           // format's bit size is then passed to _Set.
           PixelFormat destFormat = PixelFormat.Format1bppIndexed;
           if (destDepth > 4)
           {
               destFormat = PixelFormat.Format8bppIndexed;
           }
           else if (destDepth > 1)
           {
               destFormat = PixelFormat.Format4bppIndexed;
           }

           int width = srcImage.Width;
           int height = srcImage.Height;
           Bitmap dstImage = new Bitmap(width, height, destFormat);
           System.Drawing.Imaging.BitmapData dstData =
               dstImage.LockBits(new Rectangle(0, 0, width, height),
               ImageLockMode.ReadWrite, dstImage.PixelFormat);
           IntPtr dstScan0;
           dstScan0 = dstData.Scan0;
           // At 4 and 8 bpp, each pixel gets the nearest entry of the new bitmap's own palette.
           ColorPalette palette = dstImage.Palette;
           // Used at 1 bpp: 0 when the first palette entry is black, otherwise 1. Dark pixels get
           // _00h and bright ones 1 - _00h.
           byte _00h = ((palette.Entries[0].ToArgb() != Color.Black.ToArgb()) ? (byte)1 : (byte)0);
           int dstStride = dstData.Stride;

           System.Drawing.Imaging.BitmapData srcData =
           srcImage.LockBits(new Rectangle(0, 0, width, height),
           ImageLockMode.ReadOnly, srcImage.PixelFormat);
           IntPtr srcScan0;
           srcScan0 = srcData.Scan0;
           int srcStride = srcData.Stride;


           byte* dstDataPtr = (byte*)dstScan0.ToPointer();
           byte* srcDataPtr = (byte*)srcScan0.ToPointer();

           // Pixels must reach _Set row by row from left to right, because _Set packs them into
           // its static byte and flushes at each row's last pixel.
           for (int y = 0; y < height; ++y)
           {
               int pos = y * srcStride;
               byte* pixel = (byte*)((int)srcDataPtr + pos);

               for (int x = 0; x < width; ++x)
               {

                   // 24 bpp pixels are stored blue, green, red in memory.
                   byte B = *pixel++;
                   byte G = *pixel++;
                   byte R = *pixel++;

                   Color c = Color.FromArgb(R, G, B);
                   //get index;
                   byte index = destDepth > 1 ? _GetPixelIndex(palette, c) : _GetPixelIndex(_00h, c);
                   //SetPixel;
                   _Set(x, y, index, dstDataPtr, dstStride, width, destDepth > 4 ? 8 : (destDepth > 1 ? 4 : 1));
               }
           }

           srcImage.UnlockBits(srcData);
           dstImage.UnlockBits(dstData);
           color_map.Clear();
           color_map = null;
           return dstImage;

       }

       /// <summary>
       /// Draws the image through a ColorMatrix, so each output channel becomes 0.3 R + 0.59 G +
       /// 0.11 B while alpha passes through. The result uses the default Bitmap format. Example:
       /// pure red (255,0,0) gives about 76 in every channel.
       /// </summary>
       public static Bitmap GetGrayImageMatrix(Bitmap original)
       {
           Bitmap newBitmap = new Bitmap(original.Width, original.Height);
           using (Graphics g = Graphics.FromImage(newBitmap))
           {
               float[][] colorMatrixElements = {
               new float[] { 0.3f,  0.3f,  0.3f,  0,  0},
               new float[] { 0.59f,  0.59f,  0.59f,  0,  0},
               new float[] { 0.11f,  .11f,  .11f,  0,  0},
               new float[] { 0,  0,  0,  1,  0},
               new float[] { 0,  0,  0,  0,  1}
           };
               ColorMatrix ColorMatrix = new ColorMatrix(colorMatrixElements);
               ImageAttributes attributes = new ImageAttributes();
               attributes.SetColorMatrix(ColorMatrix);
               g.DrawImage(original, new Rectangle(0, 0, original.Width, original.Height),
                          0, 0, original.Width, original.Height,
                             GraphicsUnit.Pixel, attributes);
           }
           return newBitmap;
           
       }
       //to be GrayScale
       public static Bitmap _f2ce4_(Bitmap srcImage)
       {
           // Gray copy by plain channel average, for 24 bpp input only; other formats get a clone.
           // Example: (30,60,90) becomes 60 in all three channels.
           if (srcImage == null) return null;         

           if (srcImage.PixelFormat != System.Drawing.Imaging.PixelFormat.Format24bppRgb)
        
               return (Bitmap)srcImage.Clone();//not support            

           PixelFormat destFormat = System.Drawing.Imaging.PixelFormat.Format24bppRgb;//Not Support Format8bppIndexed
           int width = srcImage.Width;
           int height = srcImage.Height;
           Bitmap dstImage = new Bitmap(width, height, destFormat);
           System.Drawing.Imaging.BitmapData dstData =
               dstImage.LockBits(new Rectangle(0, 0, width, height),
               ImageLockMode.ReadWrite, dstImage.PixelFormat);
           IntPtr dstScan0;
           dstScan0 = dstData.Scan0;
           int dstStride = dstData.Stride;
           int dstCount = dstStride * height;
           byte[] dstBytes = new byte[dstCount]; 

           System.Drawing.Imaging.BitmapData srcData =
           srcImage.LockBits(new Rectangle(0, 0, width, height),
           ImageLockMode.ReadOnly, srcImage.PixelFormat);
           IntPtr srcScan0;
           srcScan0 = srcData.Scan0;
           int srcStride = srcData.Stride;
           int srcCount = srcData.Stride * height;
           byte[] srcBytes = new byte[srcCount];
           System.Runtime.InteropServices.Marshal.Copy(srcScan0, srcBytes, 0, srcCount);
           srcImage.UnlockBits(srcData);
         
           for (int y = 0; y < height; ++y)
           {
               for (int x = 0; x < width; ++x)
               {
                   // Source offsets are reused for the destination because both bitmaps are 24 bpp
                   // with the same width and so share one stride. Padding bytes at the row ends
                   // stay zero.
                   int pixel = y * srcStride + x * 3;
                   byte R = srcBytes[pixel + 2];
                   byte G = srcBytes[pixel + 1];
                   byte B = srcBytes[pixel];
                   dstBytes[pixel + 2] = dstBytes[pixel + 1] = dstBytes[pixel] = //GrayScale
                        (byte)((R + G + B) / 3);

               }
           }
           System.Runtime.InteropServices.Marshal.Copy(dstBytes, 0, dstScan0, dstBytes.Length);
           dstImage.UnlockBits(dstData);
           return dstImage;
       }

       unsafe public static Bitmap _f2ce9_(Bitmap srcImage, Color col1, Color col2)
       {
           // Returns a copy in which pixels matching col1 become col2, for 24 bpp and 32 bpp ARGB
           // images. A null input gives null. A clone is returned when FTCompare.ColorEqual
           // reports the colours equal or when the format is neither of those two.
           if (srcImage == null) return null;
           if (FTCompare.ColorEqual(col1, col2)) return (Bitmap)srcImage.Clone();

           if (srcImage.PixelFormat != System.Drawing.Imaging.PixelFormat.Format24bppRgb &&
               srcImage.PixelFormat != System.Drawing.Imaging.PixelFormat.Format32bppArgb)
               return (Bitmap)srcImage.Clone();

           System.Drawing.Imaging.PixelFormat pixel_format = srcImage.PixelFormat;//as src
           int width = srcImage.Width;
           int height = srcImage.Height;

           byte col1_A = col1.A, col1_R = col1.R, col1_G = col1.G, col1_B = col1.B,
                col2_A = col2.A, col2_R = col2.R, col2_G = col2.G, col2_B = col2.B;

           // The destination has the same format and width as the source, so srcStride addresses
           // both buffers.
           Bitmap dstImage = new Bitmap(width, height, pixel_format);
           System.Drawing.Imaging.BitmapData dstData =
               dstImage.LockBits(new Rectangle(0, 0, width, height),
               ImageLockMode.ReadWrite, dstImage.PixelFormat);
           IntPtr dstScan0 =  dstData.Scan0;
           System.Drawing.Imaging.BitmapData srcData =
           srcImage.LockBits(new Rectangle(0, 0, width, height),
           ImageLockMode.ReadOnly, srcImage.PixelFormat);
           IntPtr srcScan0 =  srcData.Scan0;
           int srcStride = srcData.Stride;


           byte* srcDataPtr = (byte*)srcScan0.ToPointer();
           byte* dstDataPtr = (byte*)dstScan0.ToPointer();

           if (pixel_format == System.Drawing.Imaging.PixelFormat.Format32bppArgb)
           {
               for (int y = 0; y < height; ++y)
               {
                   for (int x = 0; x < width; ++x)
                   {
                       int pixel = y * srcStride + x * 4;
                       byte A = *((srcDataPtr + pixel) + 3);
                       byte R = *((srcDataPtr + pixel) + 2);
                       byte G = *((srcDataPtr + pixel) + 1);
                       byte B = *((srcDataPtr + pixel + 0));
                       // A fully transparent col1 matches every pixel with alpha 0, whatever its
                       // RGB. For example, Color.Transparent as col1 recolours all transparent
                       // pixels. Otherwise all four channels must match exactly.
                       if((A ==0 && col1_A ==0) ||(R == col1_R && G == col1_G && B == col1_B && A== col1_A))
                       {
                           *((dstDataPtr + pixel) + 3) = col2_A;
                           *((dstDataPtr + pixel) + 2) = col2_R;
                           *((dstDataPtr + pixel) + 1) = col2_G;
                           *(dstDataPtr + pixel + 0) = col2_B;
                       }
                       else
                       {
                           *((dstDataPtr + pixel) + 3) = A;
                           *((dstDataPtr + pixel) + 2) = R;
                           *((dstDataPtr + pixel) + 1) = G;
                           *(dstDataPtr + pixel + 0) = B;
                       }
                   } // for x
               }//for y
           }
           else
           {
               for (int y = 0; y < height; ++y)
               {
                   for (int x = 0; x < width; ++x)
                   {
                       int pixel = y * srcStride + x * 3;
                       byte R = *((srcDataPtr + pixel) + 2);
                       byte G = *((srcDataPtr + pixel) + 1);
                       byte B = *(srcDataPtr + pixel + 0);

                       // 24 bpp has no alpha, so only RGB is compared and col2's alpha is not
                       // used.
                       if (R == col1_R && G == col1_G && B == col1_B)
                       {
                           *((dstDataPtr + pixel) + 2) = col2_R;
                           *((dstDataPtr + pixel) + 1) = col2_G;
                           *(dstDataPtr + pixel + 0) = col2_B;
                       }
                       else
                       {
                           *((dstDataPtr + pixel) + 2) = R;
                           *((dstDataPtr + pixel) + 1) = G;
                           *(dstDataPtr + pixel + 0) = B;
                       }
                   } // for x
               }//for y
           }
           srcImage.UnlockBits(srcData);
           dstImage.UnlockBits(dstData);
           return dstImage;
       }

     
      #region Color to Binary
       /// <summary>
       /// Thresholds luma 0.299 R + 0.587 G + 0.114 B at 127: above it is bright and gets 1 - _00h,
       /// otherwise the pixel gets _00h. Example: (200,100,50) gives 124.2, cast to 124, so it
       /// counts as dark.
       /// </summary>
       private static byte _GetPixelIndex(byte _00h, Color color)
      {
          byte gray = (byte)(0.299 * color.R + 0.587 * color.G + 0.114 * color.B);
          // The transparency test compares full ARGB; _f2ce1_ builds every colour opaque, so there
          // it never matches.
          if (gray > 127 || color.ToArgb() == Color.Transparent.ToArgb()) return (byte)(1 - _00h);
          return _00h;
      }
       /// <summary>
       /// Get a block index of color (for 16/256colors)
       /// </summary>
       /// <param name="palette"></param>
       /// <param name="color"></param>
       /// <returns></returns>
      private static byte _GetPixelIndex(ColorPalette palette, Color color)
      {
          // Picks the palette entry with the smallest squared RGB distance, breaking ties by the
          // smaller largest single-channel difference. The result is cached by ARGB value in
          // color_map, which must already exist. Alpha is ignored in the distance.
          int col_int = color.ToArgb();
          if (color_map.ContainsKey(col_int)) return color_map[col_int];  
          int min = Int32.MaxValue;
          int min_way = Int32.MaxValue;
          byte index = 0;
          for (int i = 0; i < palette.Entries.Length; i++)
          {
              int diff = _RGBDiff(color, palette.Entries[i]);
              if(diff < min)
              {
                  min = diff;
                  min_way = _MaxDiff(color,palette.Entries[i]);
                  // (byte)i fits because indexed palettes hold at most 256 entries.
                  index = (byte)i;
                  // An exact match cannot be beaten, so the scan stops.
                  if(diff == 0) break;
              }
              else if(diff == min)
              {
                  int way = _MaxDiff(color, palette.Entries[i]);
                  // Tie example for black: (3,0,0) and (2,2,1) both give 9, but their largest
                  // channel differences are 3 and 2, so (2,2,1) wins. On a full tie, the earlier
                  // entry stays.
                  if(way < min_way)
                  {
                      min = diff;
                      min_way = way;
                      index = (byte)i;
                  }
              }
          }
          color_map.Add(col_int, index);
          return index;

      }


      /// <summary>
      /// Largest absolute channel difference. Example: (10,200,30) against (20,180,30) gives
      /// max(10, 20, 0) = 20.
      /// </summary>
      private static int _MaxDiff(Color a, Color b)
      {
          byte B = Convert.ToByte(Math.Abs((Int16)(a.B - b.B)));
          byte G = Convert.ToByte(Math.Abs((Int16)(a.G - b.G)));
          byte R = Convert.ToByte(Math.Abs((Int16)(a.R - b.R)));
          return Math.Max(R, Math.Max(B, G));
      }

      /// <summary>
      /// Squared Euclidean RGB distance, at most 3 × 255² = 195075, so it fits in an int; alpha is
      /// not included.
      /// </summary>
      private static int _RGBDiff(Color a, Color b)
      {           
          int B = a.B - b.B;         
          int G = a.G - b.G;
          int R = a.R - b.R;            
          return R * R + B * B  +  G * G;
      }


      /// <summary>
      /// Packs one pixel index into curByte, most significant bits first. The byte is written once
      /// 8 bits are collected or the row's last pixel arrives, with a partial byte left-aligned.
      /// The address is y * stride plus x scaled by bits per pixel and truncated, which is the byte
      /// holding pixel x.
      /// </summary>
      unsafe private static void _Set(int x, int y, byte index,
          byte* data, int stride, int width, int pixelSize)
      {
          double cnt = pixelSize / (double)8;
          curByte = (byte)((curByte << pixelSize) | index);
          pixelBitsCount += pixelSize;
          // Example at 1 bpp, width 10: pixels 0..7 fill one byte, written at offset (int)(7 *
          // 0.125) = 0. Pixels 8 and 9 are shifted left by 6 at x = 9 and written at offset 1. At
          // 8 bpp every pixel is written straight to offset x.
          if (pixelBitsCount == 8 || x == width - 1)
          {
              curByte = (byte)(curByte << (8 - pixelBitsCount));
              *((byte*)((int)data + y * stride + (int)(x * cnt))) = curByte;
              pixelBitsCount = 0;
              curByte = 0;
          }
      }
      #endregion
   #region private help class
       /// <summary>
       /// Visited-point grid sized height by width and indexed [Y, X]; a point outside the image
       /// makes Add and ContainsKey throw IndexOutOfRangeException.
       /// </summary>
       class Bits32
       {
           private bool[,] done;
           public Bits32(int height, int width)
           {
               done = new bool[height, width];
           }
           public void Add(Point p)
           {
               done[p.Y, p.X] = true;
           }

           public bool ContainsKey(Point p)
           {
               return done[p.Y, p.X];
           }
       }
      #endregion 
    }//end class
}//end namespace
