/*
 * Converts numbers, font styles, colors and dash styles to and from strings, and does the plane
 * geometry used to hit-test and snap to polylines. Number parsing and formatting use a fixed en-US
 * format, so text reads the same under any user culture. Polylines are flat lists of doubles, x
 * then y for each vertex. The segment tests build on IntersectLines, which
 * IntersectLinesThroughPoints feeds with point-to-point directions.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace WellaZa{
	public class Tools{
		public static double StringToDouble (string str) {
			// NaN is the result for null, empty or unparsable text.
			double rv = double.NaN;
			if (str != null && str != "")
				try {
					rv = Double.Parse (str, EnglishNumberFormat);
				} catch { };
			return rv;
		}
		public static string FormatDouble (double d){
			return d.ToString (EnglishNumberFormat);
		}
		public static int StringToInt (string str){
			int rv;
			if (!int.TryParse (str, out rv))
				rv = int.MinValue;
			return rv;
		}

		public static System.Drawing.FontStyle StringToFontStyle (string str){
			System.Drawing.FontStyle rv = FontStyle.Regular;
			// Tokens may be separated by '.', ',' or spaces and must be lower case; unknown tokens
			// are skipped, so "bold, italic" gives Bold|Italic.
			string[] st = str.Split (STRING2FONTSTYLE_DELIMITERS, StringSplitOptions.RemoveEmptyEntries);
			foreach (string s in st){
				if (s == "bold")
					rv |= FontStyle.Bold;
				else if (s == "italic")
					rv |= FontStyle.Italic;
				else if (s == "underline")
					rv |= FontStyle.Underline;
				else if (s == "strikeout")
					rv |= FontStyle.Strikeout;
			}
			return rv;
		}
		public static string FormatFontStyle (System.Drawing.FontStyle style){
			// Regular style yields null rather than an empty string; Bold|Underline yields
			// "bold,underline", which StringToFontStyle reads back.
			string rv = null;
			bool first = true;
			if ((FontStyle.Bold & style) != 0)
				if (first){ first = false; rv = "bold"; } else rv += ",bold";
			if ((FontStyle.Italic & style) != 0)
				if (first){ first = false; rv = "italic"; } else rv += ",italic";
			if ((FontStyle.Underline & style) != 0)
				if (first){ first = false; rv = "underline"; } else rv += ",underline";
			if ((FontStyle.Strikeout & style) != 0)
				if (first){ first = false; rv = "strikeout"; } else rv += ",strikeout";
			return rv;
		}
		public static System.Drawing.Color StringToColor (string str){
			// Leading and trailing '#' and spaces are trimmed and the rest is read as hex ARGB:
			// "#FF0000FF" is opaque blue, while a six-digit "#FF0000" has alpha 0.
			int v = Int32.Parse (str.Trim (STRING2COLOR_DELIMITERS), System.Globalization.NumberStyles.HexNumber);
			Color c = Color.FromArgb (v);
			return (c);
		}
		public static string FormatColor (System.Drawing.Color color){
			// Always eight hex digits with alpha first, which StringToColor reads back.
			return (string.Format ("#{0:X8}", color.ToArgb()));
		}
		public static string FormatDashStyle (DashStyle style){
			if (style == DashStyle.Dash) return "dash";
			if (style == DashStyle.Dot) return "dot";
			if (style == DashStyle.DashDot) return "dashdot";

			// Any other style, such as DashDotDot or Custom, is written as solid.
			return "solid";
		}
		/// <summary>
		/// Lines are given as point plus direction. Returns 0 when parallel, including coinciding
		/// lines, and 1 otherwise, with the crossing point in crossX/crossY. On 0 the
		/// output is the first point.
		/// </summary>
		public static int IntersectLines (double a1x, double a1y, double b1x, double b1y, double a2x, double a2y, double b2x, double b2y, out double crossX, out double crossY){
			int ret = 1;

			crossX = a1x;
			crossY = a1y;
			// Normalize is the negated cross product of the two directions, and near zero means
			// parallel. Example: a1=(0,0), b1=(1,0), a2=(2,-1), b2=(0,1) gives Normalize -1 and k
			// -1, so k becomes 1 and the crossing is a2+1*b2=(2,0).
			double Normalize = b1y * b2x - b1x * b2y;
			if (Math.Abs (Normalize) < 0.0000000001){
				ret = 0;  //parallel lines
			} else{
				// k/Normalize is the step along b2 from a2 to the first line.
				double k = b1x * (a2y - a1y) + b1y * (a1x - a2x);
				if (Math.Abs (k) < 0.000001){
					crossX = a2x;  //the second base point lies on the first line
					crossY = a2y;
				} else{
					k /= Normalize;
					crossX = a2x + k * b2x;
					crossY = a2y + k * b2y;
				}
			}
			return ret;
		}
		public static int IntersectLinesThroughPoints (double x11, double y11, double x12, double y12, double x21, double y21, double x22, double y22, out double crossX, out double crossY){
			return IntersectLines (x11, y11, x12 - x11, y12 - y11, x21, y21, x22 - x21, y22 - y21, out crossX, out crossY);
		}

		/// <summary>
		/// Checks whether a line intersect the (rounded) rectangle
		/// </summary>
		/// <param name="xL1">X coordinate of the start point of a line</param>
		/// <param name="yL1">Y coordinate of the start point of a line</param>
		/// <param name="xL2">X coordinate of the end point of a line</param>
		/// <param name="yL2">Y coordinate of the end point of a line</param>
		/// <param name="rect">The rectangle</param>
		/// <returns>Returns true if a line and the rectangle cross</returns>
		public static bool LineCrossesRectangle (double xL1, double yL1, double xL2, double yL2, ref RectangleF rect){
			if (rect.Contains ((float)xL1, (float)yL1) || rect.Contains ((float)xL2, (float)yL2))
				return true;

			//0.5 for better precision
			double ll = rect.Left;  ll += 0.5;
			double tt = rect.Top; tt += 0.5;
			// Edges move 0.5 inward, so for rect (0,0,10,10) they lie at 0.5 and 9.5;
			// RectangleF.Contains excludes the right and bottom borders, so crossings on the
			// shifted lines still count as inside.
			double rr = ll + rect.Width - 1;
			double bb = tt + rect.Height - 1;

			double cx, cy;
			// Each edge is tested as an infinite line, and the products of at most 0.001 require
			// the crossing to lie between the segment's ends on both axes. Segment (-5,5)-(15,5)
			// skips the parallel top edge but meets the left edge at (0.5,5) and returns true.
			if (IntersectLinesThroughPoints (xL1, yL1, xL2, yL2, ll, tt, rr, tt, out cx, out cy) != 0)
				if (rect.Contains ((float)cx, (float)cy))
					if ((((xL1 - cx) * (xL2 - cx)) <= 0.001) && (((yL1 - cy) * (yL2 - cy)) <= 0.001))
						return true;

			if (IntersectLinesThroughPoints (xL1, yL1, xL2, yL2, ll, tt, ll, bb, out cx, out cy) != 0)
				if (rect.Contains ((float)cx, (float)cy))
					if ((((xL1 - cx) * (xL2 - cx)) <= 0.001) && (((yL1 - cy) * (yL2 - cy)) <= 0.001))
						return true;

			if (IntersectLinesThroughPoints (xL1, yL1, xL2, yL2, rr, tt, rr, bb, out cx, out cy) != 0)
				if (rect.Contains ((float)cx, (float)cy))
					if ((((xL1 - cx) * (xL2 - cx)) <= 0.001) && (((yL1 - cy) * (yL2 - cy)) <= 0.001))
						return true;

			if (IntersectLinesThroughPoints (xL1, yL1, xL2, yL2, ll, bb, rr, bb, out cx, out cy) != 0)
				if (rect.Contains ((float)cx, (float)cy))
					if ((((xL1 - cx) * (xL2 - cx)) <= 0.001) && (((yL1 - cy) * (yL2 - cy)) <= 0.001))
						return true;
			return false;
		}

		public static bool PolylineCrossesRectangle (List<double> points, double xR, double yR, double wR, double hR){
			int count = points.Count;
			// Fewer than four values means fewer than two vertices, so there is no segment.
			if (count < 4) return false;

			RectangleF rect = new RectangleF ((float)xR, (float)yR, (float)wR, (float)hR);
			
			double x1 = points[0];
			double y1 = points[1];
			int i = 2;
			while (i < count){
				double x0 = x1, y0 = y1;
				x1 = points[i++];
				y1 = points[i++];
				
				if (LineCrossesRectangle (x0, y0, x1, y1, ref rect))
					return true;
			}

			return false;
		}
		
		public static double distance (double x1, double y1, double x2, double y2){
			return Math.Sqrt ((x2 -x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
		}

		public static bool SnapToPolyline (List<double> points, ref double x, ref double y, int maxDist){
			int count = points.Count;
			if (count < 4) return false ;
			
			double x1 = points[0];
			double y1 = points[1];
			// Each vertex is tested before the segment beyond it, and the first match wins, not
			// the nearest; distances must be strictly below maxDist.
			if (distance (x, y, x1, y1) < maxDist){
				x = x1;  y = y1;
				return true;
			}
			
			int i = 2;
			while (i < count){
				double x0 = x1, y0 = y1;
				x1 = points[i++];
				y1 = points[i++];
				if (distance (x, y, x1, y1) < maxDist){
					x = x1;  y = y1;
					return true;
				}
				
				double kx, ky;
				// The second line passes through (x,y) perpendicular to the segment, so the result
				// is the foot of the perpendicular. For segment (0,0)-(10,0), point (5,2) and
				// maxDist 3, both vertices are about 5.39 away, but the foot (5,0) is at distance
				// 2, so the point snaps there.
				int cross = IntersectLines (x0, y0, x0 - x1, y0 - y1, x, y, y0 - y1, x1 - x0, out kx, out ky);
				
				// The foot must lie between the segment's ends, with a looser tolerance on x than
				// on y.
				if (cross == 1 && ((x0 - kx) * (x1 - kx)) <= 0.001 && ((y0 - ky) * (y1 - ky)) <= 0.000001)
					if (distance (x, y, kx, ky) < maxDist){
						x = kx;  y = ky;
						return true;
					}
			}
			return false;
		}

		public static int FindVertex (List<double> points, ref double x, ref double y, int maxDist){
			int count = points.Count;
			if (count < 2) return -1;
			
			double x1 = x, y1 = y;  //startPoint
			
			// x and y are overwritten with each vertex read, so on -1 they hold the last vertex.
			// The result counts vertices, so a match at values 4 and 5 returns 2.
			for (int i = 0; i < count;){
				x = points[i++];
				y = points[i++];
				
				if (distance (x, y, x1, y1) < maxDist)
					return i / 2 - 1;
			}
			return -1;
		}
		
		public static char[] SEMICOLON = "; ".ToCharArray ();
		/// <summary>
		/// Passing false ignores user overrides of the culture's settings.
		/// </summary>
		public static NumberFormatInfo EnglishNumberFormat = new CultureInfo ("en-US", false).NumberFormat;
		public static char[] STRING2FONTSTYLE_DELIMITERS = @"., ".ToCharArray ();
		public static char[] STRING2COLOR_DELIMITERS = @"# ".ToCharArray ();
	}
}
