using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GalriVia
{
    #region Helper Class

  
    /// <summary>
    /// Helper class that holds position & lenght of a text in a RichTextBox
    /// position & length is clickable in a browser window
    /// </summary>
   
    public class _c1d3_
    {
        #region Variables
        /// <summary>
        /// default token to start a textlink
        /// </summary>
        static string linkstart = "<Link>";
        /// <summary>
        /// default token to end a textlink
        /// </summary>
        static string linkend = "</Link>";
        /// <summary>
        /// default token to mark the url of the link
        /// </summary>
        static string middle = "<Target>";
        /// <summary>
        /// x position of upper left corner in the control window
        /// </summary>
        public int x;
        /// <summary>
        /// y position of upper left corner in the control window
        /// </summary>
        public int y;
        /// <summary>
        /// width of the link region in the control window
        /// </summary>
        public int width;
        /// <summary>
        /// height of the link region in the control window
        /// </summary>
        public int height;
        /// <summary>
        /// actual target of the link, e.g. url
        /// </summary>
        public string target;
        #endregion
        #region Constructor
        /// <summary>
        /// constructor of the class
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="target"></param>
        public _c1d3_(int x, int y, int width, int height, string target)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
            this.target = target;
        }
        #endregion
        #region Static Functions
        /// <summary>
        /// searches for textlinks in the control box
        /// and returns a list of _c1d3_ containing the clickable regions of all links;
        /// a link spanning several lines yields one region per line part
        /// </summary>
        /// <param name="box">a standard control box</param>
        /// <returns>List of _c1d3_</returns>
        public static List<_c1d3_> _f32ee_(RichTextBox box)
        {
            int lastTokenStart = 0;
            List<_c1d3_> newHyperlinks = new List<_c1d3_>();
            try
            {
                List<int> lineheights = new List<int>();
                // Counting lines up to the line holding the last character gives the number of
                // lines, and at least one even when the box is empty.
                int nrOfLines = box.GetLineFromCharIndex(box.TextLength) + 1;
                for (int i = 0; i < nrOfLines; i++)
                {
                    // A line's height is the gap between its first character and the first
                    // character of the next line; the last line has no next line, so it reaches to
                    // the bottom of the client area instead.
                    if (i + 1 < nrOfLines)
                        lineheights.Add(box.GetPositionFromCharIndex(box.GetFirstCharIndexFromLine(i + 1)).Y -
                            box.GetPositionFromCharIndex(box.GetFirstCharIndexFromLine(i)).Y);
                    else
                    {
                        Point p = box.PointToScreen(box.Location);
                        lineheights.Add(box.ClientRectangle.Height - 1 -
                            box.GetPositionFromCharIndex(box.GetFirstCharIndexFromLine(i)).Y);
                    }
                }
                // search for each link
                while (lastTokenStart > -1)
                {
                    // The search resumes at the end tag of the previous link, so links are found
                    // left to right and never overlap.
                    lastTokenStart = box.Text.IndexOf(linkstart, lastTokenStart);
                    if (lastTokenStart == -1)
                        break;
                    // The clickable region starts after the start tag and ends where the target
                    // tag begins, so the target text itself is never inside the region.
                    Point UpperLeftCorner = box.GetPositionFromCharIndex(lastTokenStart + linkstart.Length);
                    int fromLine = box.GetLineFromCharIndex(lastTokenStart + linkstart.Length);
                    int middleIndex = box.Text.IndexOf(middle, lastTokenStart + linkstart.Length);
                    // A link without a target or end tag stops the whole search, and every later
                    // link is ignored too.
                    if (middleIndex == -1)
                        break;
                    int linkEnd = box.Text.IndexOf(linkend, middleIndex + middle.Length);
                    if (linkEnd == -1)
                        break;
                    Point LowerRightCorner = box.GetPositionFromCharIndex(middleIndex);
                    int toLine = box.GetLineFromCharIndex(middleIndex);
                    // The target is the text between the target tag and the end tag, e.g.
                    // "<Target>abc</Link>" gives "abc".
                    string target = box.Text.Substring(middleIndex + middle.Length, linkEnd - (middleIndex + middle.Length));
                    if (fromLine == toLine)
                        newHyperlinks.Add(new _c1d3_(UpperLeftCorner.X, UpperLeftCorner.Y, LowerRightCorner.X - UpperLeftCorner.X,
                            lineheights[fromLine], target));
                    else if (toLine - fromLine == 1)
                    {
                        Point p = box.GetPositionFromCharIndex(box.GetFirstCharIndexFromLine(fromLine + 1) - 1);
                        newHyperlinks.Add(new _c1d3_(UpperLeftCorner.X, UpperLeftCorner.Y,
                            box.ClientRectangle.Width - 1 - UpperLeftCorner.X, lineheights[fromLine], target));
                        p = box.GetPositionFromCharIndex(box.GetFirstCharIndexFromLine(toLine));
                        newHyperlinks.Add(new _c1d3_(p.X, p.Y, LowerRightCorner.X - p.X, lineheights[toLine], target));
                    }
                    else if (toLine - fromLine >= 2)
                    {
                        Point p = box.GetPositionFromCharIndex(box.GetFirstCharIndexFromLine(fromLine + 1) - 1);
                        newHyperlinks.Add(new _c1d3_(UpperLeftCorner.X, UpperLeftCorner.Y,
                            box.ClientRectangle.Width - 1 - UpperLeftCorner.X, lineheights[fromLine], target));
                        p = box.GetPositionFromCharIndex(box.GetFirstCharIndexFromLine(fromLine + 1));
                        Point p2 = box.GetPositionFromCharIndex(box.GetFirstCharIndexFromLine(toLine) - 1);
                        int nrOfLinesInBetween = 0;
                        for (int i = fromLine + 1; i < toLine; i++)
                            nrOfLinesInBetween += lineheights[i];
                        newHyperlinks.Add(new _c1d3_(p.X, p.Y, box.ClientRectangle.Width - 1 - p.X,
                            nrOfLinesInBetween, target));
                        p = box.GetPositionFromCharIndex(box.GetFirstCharIndexFromLine(toLine));
                        newHyperlinks.Add(new _c1d3_(p.X, p.Y, LowerRightCorner.X - p.X, lineheights[toLine], target));
                    }
                    // The next search starts at this end tag, so the loop keeps moving forward and
                    // cannot find the same link again.
                    lastTokenStart = linkEnd;
                }
            }
            catch
            {
            }
            return newHyperlinks;
        }
        #endregion
        #region Memberfunctions
        /// <summary>
        /// checks if a point is over the control window position 
        /// </summary>
        /// <param name="p">some windowpoint</param>
        /// <returns>bool</returns>
        public bool _f32f4_(Point p)
        {
            // The edges count as inside, so the region covers width + 1 by height + 1 pixels.
            if (p.X >= x && p.X <= x + width && p.Y >= y && p.Y <= y + height) return true;
            return false;
        }
        /// <summary>
        /// returns a Rectangle describing the position of the object
        /// </summary>
        /// <returns>Rectangle</returns>
        public Rectangle _f32f5_()
        {
            return new Rectangle(this.x, this.y, this.width, this.height);
        }
        #endregion
    }
    #endregion
}
