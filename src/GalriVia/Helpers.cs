/*
 * Two helpers. One pulls a point lying past the right or bottom of the virtual screen back by
 * whole widths or heights of the first screen. The other reports whether a string holds any code
 * point that a fixed table of decimal ranges marks as right-to-left, walking the text by code
 * point and leaving every range test to IsRightToLeft.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using GalriVia;

namespace GalriVia
{
	public static class _c1ab_
	{
		/// <summary>
		/// Only points near or past the far edges, or more than 10 pixels before zero, are moved;
		/// all others come back unchanged.
		/// </summary>
		public static Point _f30bc_(Point p)
		{
			// Only the size of the virtual screen is used, so edges are compared as if it started
			// at 0,0.
			int xmax = System.Windows.Forms.SystemInformation.VirtualScreen.Width;
			int ymax = System.Windows.Forms.SystemInformation.VirtualScreen.Height;
			// For example, with a virtual width of 3840 and a first screen 1920 wide, X 4000
			// becomes 2080 and then 160, the first value below 3830.
			while (p.X >= xmax - 10)
				p.X -= Screen.AllScreens[0].Bounds.Width;
			// A point more than 10 pixels left of zero is set to 10 rather than shifted by a
			// screen width.
			if (p.X < -10)
				p.X = 10;
			// Height is handled like width, stepping by the first screen's height.
			while (p.Y >= ymax - 10)
				p.Y -= Screen.AllScreens[0].Bounds.Height;
			if (p.Y < -10)
				p.Y = 10;
			return p;
		}
	}

	public static class _c1ac_
	{
		/// <summary>
		/// Tests one code point given as an int, with every bound written in decimal.
		/// </summary>
		static bool IsRightToLeft(int codePoint)
		{
			bool isRightToLeft = false;

			// Anything below 1470 or above 68479 is false without further tests.
			if (codePoint >= 1470 && codePoint <= 68479) // NSMAX = 68479
			{
				// The table splits into a low block up to 2142, the single value 8207, and a high
				// block from 64285; any other value between 2143 and 64284 falls through as false.
				if (codePoint <= 2142)
				{
					// Within a block the tests run in ascending order, and a code point matching
					// none of them, such as 1471, stays false.
					if (codePoint == 1470)
					{ isRightToLeft = true; }
					else if (codePoint == 1472)
					{ isRightToLeft = true; }
					else if (codePoint == 1475)
					{ isRightToLeft = true; }
					else if (codePoint == 1478)
					{ isRightToLeft = true; }
					else if (1488 <= codePoint && codePoint <= 1514)
					{ isRightToLeft = true; }
					else if (1520 <= codePoint && codePoint <= 1524)
					{ isRightToLeft = true; }
					else if (codePoint == 1544)
					{ isRightToLeft = true; }
					else if (codePoint == 1547)
					{ isRightToLeft = true; }
					else if (codePoint == 1549)
					{ isRightToLeft = true; }
					else if (codePoint == 1563)
					{ isRightToLeft = true; }
					else if (1566 <= codePoint && codePoint <= 1610)
					{ isRightToLeft = true; }
					else if (1645 <= codePoint && codePoint <= 1647)
					{ isRightToLeft = true; }
					else if (1649 <= codePoint && codePoint <= 1749)
					{ isRightToLeft = true; }
					else if (1765 <= codePoint && codePoint <= 1766)
					{ isRightToLeft = true; }
					else if (1774 <= codePoint && codePoint <= 1775)
					{ isRightToLeft = true; }
					else if (1786 <= codePoint && codePoint <= 1805)
					{ isRightToLeft = true; }
					else if (codePoint == 1808)
					{ isRightToLeft = true; }
					else if (1810 <= codePoint && codePoint <= 1839)
					{ isRightToLeft = true; }
					else if (1869 <= codePoint && codePoint <= 1957)
					{ isRightToLeft = true; }
					else if (codePoint == 1969)
					{ isRightToLeft = true; }
					else if (1984 <= codePoint && codePoint <= 2026)
					{ isRightToLeft = true; }
					else if (2036 <= codePoint && codePoint <= 2037)
					{ isRightToLeft = true; }
					else if (codePoint == 2042)
					{ isRightToLeft = true; }
					else if (2048 <= codePoint && codePoint <= 2069)
					{ isRightToLeft = true; }
					else if (codePoint == 2074)
					{ isRightToLeft = true; }
					else if (codePoint == 2084)
					{ isRightToLeft = true; }
					else if (codePoint == 2088)
					{ isRightToLeft = true; }
					else if (2096 <= codePoint && codePoint <= 2110)
					{ isRightToLeft = true; }
					else if (2112 <= codePoint && codePoint <= 2136)
					{ isRightToLeft = true; }
					else if (codePoint == 2142)
					{ isRightToLeft = true; }
				}
				else if (codePoint == 8207)
				{ isRightToLeft = true; }
				else if (codePoint >= 64285)
				{
					// Every range in this block ends at or below 68479, the outer upper bound.
					if (codePoint == 64285)
					{ isRightToLeft = true; }
					else if (64287 <= codePoint && codePoint <= 64296)
					{ isRightToLeft = true; }
					else if (64298 <= codePoint && codePoint <= 64310)
					{ isRightToLeft = true; }
					else if (64312 <= codePoint && codePoint <= 64316)
					{ isRightToLeft = true; }
					else if (codePoint == 64318)
					{ isRightToLeft = true; }
					else if (64320 <= codePoint && codePoint <= 64321)
					{ isRightToLeft = true; }
					else if (64323 <= codePoint && codePoint <= 64324)
					{ isRightToLeft = true; }
					else if (64326 <= codePoint && codePoint <= 64449)
					{ isRightToLeft = true; }
					else if (64467 <= codePoint && codePoint <= 64829)
					{ isRightToLeft = true; }
					else if (64848 <= codePoint && codePoint <= 64911)
					{ isRightToLeft = true; }
					else if (64914 <= codePoint && codePoint <= 64967)
					{ isRightToLeft = true; }
					else if (65008 <= codePoint && codePoint <= 65020)
					{ isRightToLeft = true; }
					else if (65136 <= codePoint && codePoint <= 65140)
					{ isRightToLeft = true; }
					else if (65142 <= codePoint && codePoint <= 65276)
					{ isRightToLeft = true; }
					else if (67584 <= codePoint && codePoint <= 67589)
					{ isRightToLeft = true; }
					else if (codePoint == 67592)
					{ isRightToLeft = true; }
					else if (67594 <= codePoint && codePoint <= 67637)
					{ isRightToLeft = true; }
					else if (67639 <= codePoint && codePoint <= 67640)
					{ isRightToLeft = true; }
					else if (codePoint == 67644)
					{ isRightToLeft = true; }
					else if (67647 <= codePoint && codePoint <= 67669)
					{ isRightToLeft = true; }
					else if (67671 <= codePoint && codePoint <= 67679)
					{ isRightToLeft = true; }
					else if (67840 <= codePoint && codePoint <= 67867)
					{ isRightToLeft = true; }
					else if (67872 <= codePoint && codePoint <= 67897)
					{ isRightToLeft = true; }
					else if (codePoint == 67903)
					{ isRightToLeft = true; }
					else if (codePoint == 68096)
					{ isRightToLeft = true; }
					else if (68112 <= codePoint && codePoint <= 68115)
					{ isRightToLeft = true; }
					else if (68117 <= codePoint && codePoint <= 68119)
					{ isRightToLeft = true; }
					else if (68121 <= codePoint && codePoint <= 68147)
					{ isRightToLeft = true; }
					else if (68160 <= codePoint && codePoint <= 68167)
					{ isRightToLeft = true; }
					else if (68176 <= codePoint && codePoint <= 68184)
					{ isRightToLeft = true; }
					else if (68192 <= codePoint && codePoint <= 68223)
					{ isRightToLeft = true; }
					else if (68352 <= codePoint && codePoint <= 68405)
					{ isRightToLeft = true; }
					else if (68416 <= codePoint && codePoint <= 68437)
					{ isRightToLeft = true; }
					else if (68440 <= codePoint && codePoint <= 68466)
					{ isRightToLeft = true; }
					else if (68472 <= codePoint && codePoint <= 68479)
					{ isRightToLeft = true; }
				}
			}
			return isRightToLeft;
		}

		/// <summary>
		/// Returns true at the first right-to-left code point, so the rest of the text is not
		/// examined.
		/// </summary>
		static public bool IsAnyCharacterRightToLeft(string s)
		{
			if ((s == null) || (s.Length == 0))
				return false;// no desire to throw exception here.

			// The catch turns an exception into false, so a right-to-left code point after an
			// unpaired surrogate is not reported.
			try
			{
				// The index steps by two over a surrogate pair so each code point is tested once;
				// for a letter, a paired character and a letter, i takes 0, 1 and 3.
				for (int i = 0; i < s.Length; i += Char.IsSurrogatePair(s, i) ? 2 : 1)
				{
					int cp;
					// ConvertToUtf32 joins a surrogate pair into one value and throws on a lone
					// surrogate.
					cp = Char.ConvertToUtf32(s, i);
					if (IsRightToLeft(cp))
						return true;
				}
			}
			catch (Exception)
			{
			}
			return false;
		}

	} // class FTStringHelper

}
