/*
 * Draws the text and shape content of a graphics-layer primitive with GDI+. Grafcet text runs
 * through parse_grafcet_text, which strips the negation and edge marks and reports their character
 * positions. _f27dc_ then measures each marked range with _f27e8_ and draws overlines, arrows and
 * red underlines over the plain text. _f27ed_ lays out tab-separated lines as a grid of cells, can
 * wrap, truncate with an ellipsis and mirror them, and records in the caller's draw cache the size
 * it drew at. _f27f6_ measures Lines to place a box around an anchor point and writes the result
 * into the primitive's own position and size fields, while Draw turns each shape kind into a point
 * list for DrawPolyLine.
 */
namespace GalriVia
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Text;

    public partial class FTComponent : FTObject, IEnumerable
    {
        public partial class ComponentGraphics
        {
            public partial class GraphicsLayer
            {
                public partial struct Primitive
                {
                    /// <summary>
                    /// Draws Grafcet-marked text at (x, y) with the given format. The marks found
                    /// by parse_grafcet_text decide the path. Without any, the cleaned text is
                    /// drawn in one call. With some, every character is drawn on its own at the
                    /// spot _f27e8_ measures for it, and the overlines, edge arrows and bracket
                    /// underlines are drawn on top, all sized from the font height.
                    /// </summary>
                    public static void _f27dc_(Graphics e, string text, Font font, SolidBrush _f3a0_, int x, int y, StringFormat _f2b6a_)
                    {
                        // Any exception, whether from measuring or drawing, ends the whole call
                        // silently and leaves whatever was already drawn.
                        try
                        {
                            // The font height is the unit for pen width, arrow shapes and the
                            // character shift below. It is also passed to _f27e8_ to size its
                            // layout box.
                            double height = font.Height;

                            // parse_grafcet_text fills these with positions in the cleaned text:
                            // overline ranges as start, exclusive end and stacking level, plus
                            // single positions for rising edges, falling edges and unmatched
                            // brackets.
                            List<int> horizontalLineStart = new List<int>();
                            List<int> horizontalLineEnd = new List<int>();
                            List<int> horizontalLineLevel = new List<int>();
                            List<int> verticalLinePos = new List<int>();
                            List<int> downArrowPos = new List<int>();
                            List<int> upArrowPos = new List<int>();

                            // If parsing throws, text keeps its original value, but any marks
                            // already added to the lists are still drawn below.
                            try
                            {
                                // Parse the Grafcet text
                                text = parse_grafcet_text(text, horizontalLineStart, horizontalLineEnd, horizontalLineLevel,
                                   verticalLinePos, downArrowPos, upArrowPos);
                            }
                            catch
                            {

                            }

                            // With no marks at all, the text is drawn in one plain DrawString.
                            // Since upArrowPos is empty on this branch, the brush test always
                            // picks _f3a0_.
                            if (horizontalLineStart.Count < 1 && verticalLinePos.Count < 1 && downArrowPos.Count < 1 && upArrowPos.Count < 1)
                            {
                                e.DrawString(text, font, upArrowPos.Count < 1 ? _f3a0_ : SharedResources._f25c0_(Color.Red), x, y, _f2b6a_);
                            }
                            else
                            {
                                // The copy keeps the caller's line alignment and flags but aligns
                                // Near, because each character is placed at the x that _f27e8_
                                // measured for it under the original alignment.
                                StringFormat tmp_format = new StringFormat(_f2b6a_);
                                tmp_format.Alignment = StringAlignment.Near;

                                for (int i = 0; i < text.Length; i++)
                                {
                                    string one_char = text.Substring(i, 1);
                                    // The rectangle for character i is measured within the whole
                                    // text, so its X comes from the layout of the whole string
                                    // under the caller's alignment. The glyph is drawn one eighth
                                    // of the font height left of that X, at the caller's y.
                                    RectangleF rect = _f27e8_(e, text, font, x, y, _f2b6a_, height, i, i);
                                    // Any unmatched bracket turns all the text and the mark pen
                                    // red.
                                    e.DrawString(one_char, font, upArrowPos.Count < 1 ? _f3a0_ : SharedResources._f25c0_(Color.Red),
                                        (int)(rect.X - height / 8), y, tmp_format);
                                }
                            }

                            // Draw horizontal lines
                            Pen line_pen = SharedResources.GetPen(upArrowPos.Count < 1 ? _f3a0_.Color : Color.Red, height / 12 * e.DpiX / _f2704_);

                            // Each overline spans from the left edge of its first character to the
                            // right edge of its last, measured as one range.
                            if (horizontalLineStart.Count > 0)
                            {
                                // Draw each horizontal line as a separate level
                                for (int i = 0; i < horizontalLineStart.Count; i++)
                                {
                                    int start_pos = horizontalLineStart[i];
                                    // hEnd is exclusive, so the last covered character is the one
                                    // before it. An empty range gives a start greater than its end
                                    // and is skipped.
                                    int end_pos = horizontalLineEnd[i] - 1;

                                    if (start_pos <= end_pos && text.Length > start_pos && text.Length > end_pos)
                                    {
                                        // The line sits above rect1.Y by half of (1.3 + 0.333 per
                                        // level) times the range height, so stacked negations stay
                                        // apart. For a range 20 high, level 0 lies 13 above and
                                        // level 1 about 16.3 above.
                                        RectangleF rect1 = _f27e8_(e, text, font, x, y, _f2b6a_, height, start_pos, end_pos);

                                        // Calculate y offset based on line level
                                        double level_offset_y = rect1.Height * (1.3 + 0.333 * horizontalLineLevel[i]);

                                        // Draw the horizontal line at the calculated level
                                        e.DrawLine(line_pen,
                                           new PointD(rect1.X, rect1.Y - level_offset_y / 2).ToInt(),
                                           new PointD(rect1.X + rect1.Width, rect1.Y - level_offset_y / 2).ToInt());
                                    }
                                }
                            }

                            // Draw vertical lines
                            if (verticalLinePos.Count > 0)
                            {
                                foreach (int pos in verticalLinePos)
                                {
                                    // Positions past the end of the text are skipped.
                                    if (text.Length > pos)
                                    {
                                        RectangleF rect2 = _f27e8_(e, text, font, x, y, _f2b6a_, height, pos, pos);

                                        // Center the line over the character
                                        double center_x = rect2.X + rect2.Width / 2;
                                        // A rising edge is a vertical stroke 0.8 of the character
                                        // height, centred at rect2.Y on the placeholder space. Its
                                        // arrow head has two strokes that meet at the top end and
                                        // spread 1.6 character widths apart.
                                        double line_height = rect2.Height * 0.8;
                                        double arrow_size = rect2.Width * 1.6;

                                        // Draw vertical line
                                        e.DrawLine(line_pen,
                                            new PointD(center_x, rect2.Y - line_height / 2).ToInt(),
                                            new PointD(center_x, rect2.Y + line_height / 2).ToInt());

                                        // Draw up arrow
                                        e.DrawLine(line_pen,
                                            new PointD(center_x - arrow_size / 2, rect2.Y - line_height / 6).ToInt(),
                                            new PointD(center_x, rect2.Y - line_height / 2).ToInt());
                                        // This is the second half of the head, mirrored about
                                        // center_x. Both strokes start one sixth of line_height
                                        // above rect2.Y and end at the tip.
                                        e.DrawLine(line_pen,
                                            new PointD(center_x + arrow_size / 2, rect2.Y - line_height / 6).ToInt(),
                                            new PointD(center_x, rect2.Y - line_height / 2).ToInt());
                                    }
                                }
                            }

                            // Draw down arrows
                            if (downArrowPos.Count > 0)
                            {
                                foreach (int pos in downArrowPos)
                                {
                                    if (text.Length > pos)
                                    {
                                        RectangleF rect3 = _f27e8_(e, text, font, x, y, _f2b6a_, height, pos, pos);

                                        // Center the arrow over the character
                                        double center_x = rect3.X + rect3.Width / 2;
                                        // A falling edge uses the same stroke as a rising edge,
                                        // with the head drawn at the bottom end instead.
                                        double line_height = rect3.Height * 0.8;
                                        double arrow_size = rect3.Width * 1.6;

                                        // Draw vertical line going down
                                        e.DrawLine(line_pen,
                                            new PointD(center_x, rect3.Y - line_height / 2).ToInt(),
                                            new PointD(center_x, rect3.Y + line_height / 2).ToInt());

                                        // Draw down arrow
                                        e.DrawLine(line_pen,
                                            new PointD(center_x - arrow_size / 2, rect3.Y + line_height / 6).ToInt(),
                                            new PointD(center_x, rect3.Y + line_height / 2).ToInt());
                                        // This is the mirror stroke of the falling head. Both
                                        // strokes start one sixth of line_height below rect3.Y.
                                        e.DrawLine(line_pen,
                                            new PointD(center_x + arrow_size / 2, rect3.Y + line_height / 6).ToInt(),
                                            new PointD(center_x, rect3.Y + line_height / 2).ToInt());
                                    }
                                }
                            }

                            // Draw red underlines
                            if (upArrowPos.Count > 0)
                            {
                                // upArrowPos holds the positions of brackets without a partner.
                                // Each one is underlined in red with a pen one unit wider than
                                // height / 12.
                                foreach (int pos in upArrowPos)
                                {
                                    if (text.Length > pos)
                                    {
                                        RectangleF rect4 = _f27e8_(e, text, font, x, y, _f2b6a_, height, pos, pos);

                                        // The underline lies 0.65 of the character height below
                                        // rect4.Y.
                                        double line_offset = rect4.Height * 1.3;

                                        // Draw underline
                                        e.DrawLine(SharedResources.GetPen(Color.Red, height / 12 + 1),
                                            new PointD(rect4.X, rect4.Y + line_offset / 2).ToInt(),
                                            new PointD(rect4.X + rect4.Width, rect4.Y + line_offset / 2).ToInt());
                                    }
                                }
                            }
                        }
                        catch
                        {

                        }
                    }
                    /// <summary>
                    /// Reads the marks of a Grafcet text and returns the text to draw. "!" negates the
                    /// operand after it (a name or a group in brackets) and is drawn as an overline
                    /// over the operand (hStart..hEnd exclusive; hLevel stacks an outer overline above
                    /// the inner ones). A rising edge "\u2191" or "^" and a falling edge "\u2193" are
                    /// drawn as arrows in the place of the mark (vPos, downArrow). Brackets without
                    /// partner are marked in upArrow (drawn underlined in red).
                    /// </summary>
                    private static string parse_grafcet_text(string text, List<int> hStart, List<int> hEnd, List<int> hLevel, List<int> vPos, List<int> downArrow, List<int> upArrow)
                    {
                        // Null or empty text is returned unchanged, and no marks are added.
                        if (string.IsNullOrEmpty(text)) return text;
                        System.Text.StringBuilder sb = new System.Text.StringBuilder(text.Length);
                        // Each open bracket stores its own output position, the negations that
                        // apply to it and where its overline starts. Nested brackets are matched
                        // last-in first-out.
                        Stack<int[]> brackets = new Stack<int[]>();   // output position of '(', negations, start of the negated operand
                        // Negations survive characters that are not part of a name, such as spaces
                        // or operators, until a name, an edge mark or an opening bracket takes
                        // them. Any left at the end are dropped.
                        int pending = 0;                              // negations waiting for their operand
                        int name_start = -1, name_neg = 0;            // negated name being read
                        // The loop runs one step past the end with '\0' as a sentinel, so a
                        // negated name that reaches the end of the text is still closed and
                        // recorded.
                        for (int i = 0; i <= text.Length; i++)
                        {
                            char c = i < text.Length ? text[i] : '\0';
                            bool name_char = char.IsLetterOrDigit(c) || c == '_' || c == '.';
                            // One overline is added per negation, so "!!a" yields two identical
                            // ranges that the level pass later stacks. A '(' right after the name
                            // keeps it open so the bracket can take it over.
                            if (name_start >= 0 && !name_char && c != '(')
                            {
                                // a negated name ends at the first character that is not part of it
                                for (int n = 0; n < name_neg; n++) { hStart.Add(name_start); hEnd.Add(sb.Length); }
                                name_start = -1;
                                name_neg = 0;
                            }
                            if (i == text.Length) break;
                            // '!' is never copied to the output; it only counts.
                            if (c == '!') { pending++; continue; }
                            if (c == '\u2191' || c == '^' || c == '\u2193')
                            {
                                // Pending negations on an edge start a negated name at the
                                // placeholder, so in "!^a" the overline covers both the arrow and
                                // the name.
                                if (pending > 0) { name_start = sb.Length; name_neg = pending; pending = 0; }
                                if (c == '\u2193') downArrow.Add(sb.Length); else vPos.Add(sb.Length);
                                sb.Append(' ');
                                continue;
                            }
                            if (c == '(')
                            {
                                // When a negated name runs into '(', as in "!f(x)", the overline
                                // starts at the name and takes its negations. Otherwise it starts
                                // at the bracket and takes the pending negations.
                                int start = name_start >= 0 ? name_start : sb.Length;
                                int neg = name_start >= 0 ? name_neg : pending;
                                name_start = -1; name_neg = 0; pending = 0;
                                brackets.Push(new int[] { sb.Length, neg, start });
                                sb.Append(c);
                                continue;
                            }
                            if (c == ')')
                            {
                                sb.Append(c);
                                // A ')' with no open bracket is still written to the output, and
                                // its position goes to upArrow.
                                if (brackets.Count < 1) { upArrow.Add(sb.Length - 1); continue; }
                                int[] open = brackets.Pop();
                                // The overline runs from the stored start to just past ')'. For
                                // example, "!(!a & b)" becomes "(a & b)" with overlines [1,2) over
                                // a and [0,7) over the whole group.
                                for (int n = 0; n < open[1]; n++) { hStart.Add(open[2]); hEnd.Add(sb.Length); }
                                continue;
                            }
                            if (pending > 0 && name_char) { name_start = sb.Length; name_neg = pending; pending = 0; }
                            sb.Append(c);
                        }
                        // Brackets still open at the end are reported by the position of their
                        // '('. Their negations give no overline.
                        foreach (int[] open in brackets) upArrow.Add(open[0]);
                        // An overline lies one level above the highest overline inside it, so
                        // nested negations stay apart.
                        int[] order = new int[hStart.Count];
                        // Overlines are visited from shortest to longest, so every range inside
                        // another already has its final level when the outer one is checked.
                        for (int i = 0; i < order.Length; i++) { order[i] = i; hLevel.Add(0); }
                        Array.Sort(order, (a, b) => (hEnd[a] - hStart[a]).CompareTo(hEnd[b] - hStart[b]));
                        for (int k = 0; k < order.Length; k++)
                            for (int m = 0; m < k; m++)
                            {
                                int i = order[k], j = order[m];
                                // An outer range rises to one above each range it contains. In the
                                // example above, [1,2) stays at level 0 and [0,7) becomes 1; two
                                // identical ranges end up on levels 0 and 1.
                                if (hStart[j] >= hStart[i] && hEnd[j] <= hEnd[i] && hLevel[i] <= hLevel[j]) hLevel[i] = hLevel[j] + 1;
                            }
                        return sb.ToString();
                    }
                    /// <summary>
                    /// Returns the box of characters start_pos..end_pos (inclusive) within text as
                    /// laid out from (x, y) with the caller's format, in untransformed units. X is
                    /// shifted to match the alignment's anchor at x, and Y is moved down by half
                    /// the height of the whole text.
                    /// </summary>
                    private static RectangleF _f27e8_(Graphics e, string text, Font font, int x, int y, StringFormat format, double zoom, int start_pos, int end_pos)
                    {
                        // The transform is reset to identity for measuring, so the state is saved
                        // here and restored in finally, even when measuring throws.
                        GraphicsState gs = e.Save();
                        try
                        {
                            // Access our current StringAlignment values from the stringFormat
                            StringFormat new_format = new StringFormat(format);

                            // Measure how much space is allocated to us, assuming
                            // that there are no limitations on the number of lines we could need
                            CharacterRange[] ranges = new CharacterRange[]
                            {
                                new CharacterRange(start_pos, end_pos - start_pos + 1),
                                new CharacterRange(0, text.Length)
                            };
                            // Range 0 is the queried characters. Range 1 is the whole text, whose
                            // height is used for the vertical shift below.
                            new_format.SetMeasurableCharacterRanges(ranges);
                            new_format.Alignment = format.Alignment;
                            new_format.LineAlignment = format.LineAlignment;

                            // Make sure the world matrix is a basic one with no scaling applied
                            e.Transform = new Matrix();

                            // Use an arbitrary amount of space for the largest line of text
                            RectangleD layoutRectD = new RectangleD(x, y, 20.0 * zoom * text.Length, 20.0 * zoom * text.Length);

                            // The layout box starts at (x, y) and measures 20 font heights per
                            // character in each direction, wide enough that the text does not
                            // wrap. Alignment then places the text inside this large box.
                            RectangleF layoutRect = layoutRectD._f24ce_();

                            // Get the ranges per character
                            Region[] stringRegions = e.MeasureCharacterRanges(text, font, layoutRect, new_format);
                            RectangleF measureRect = stringRegions[0].GetBounds(e);
                            RectangleF totalLineRect = stringRegions[1].GetBounds(e);

                            // Horizontal positioning
                            if (format.Alignment == StringAlignment.Far)
                                measureRect.Offset(-layoutRect.Width, 0);
                            // Far and Center alignment place the text against the right edge or
                            // the middle of the layout box. Shifting back by the whole or half box
                            // width makes x the right edge or the centre of the text, as
                            // DrawString does at a point.
                            if (format.Alignment == StringAlignment.Center)
                                measureRect.Offset(-layoutRect.Width / 2, 0);

                            // Moving Y down by half the whole text's height places overlines and
                            // arrows relative to the middle of the line.
                            measureRect.Offset(0, totalLineRect.Height / 2);

                            // Vertical positioning
                            if (format.LineAlignment == StringAlignment.Far)
                                measureRect.Offset(0, -layoutRect.Height);
                            // The line alignment is undone the same way, using the box height.
                            if (format.LineAlignment == StringAlignment.Center)
                                measureRect.Offset(0, -layoutRect.Height / 2);
                            return measureRect;
                        }
                        catch
                        {
                            // Callers get an empty rectangle at the origin and draw their marks
                            // there.
                            return default(RectangleF);
                        }
                        finally
                        {
                            e.Restore(gs);
                        }
                    }

                    /// <summary>
                    /// Returns true when str holds at least one character other than spaces and
                    /// tabs. Null, empty or blank strings give false.
                    /// </summary>
                    private static bool _f27eb_(string str)
                    {
                        try
                        {
                            if (!String.IsNullOrEmpty(str))
                            {
                                string tmp = str.Replace(" ", "").Replace("\t", "");
                                return tmp.Length > 0;
                            }
                        }
                        catch
                        {
                        }
                        return false;
                    }

                    /// <summary>
                    /// Draws lines of tab-separated cells into the box at (x1, y1) of size w by h;
                    /// a negative w mirrors horizontally and a negative height flips vertically.
                    /// Each column takes the width of its widest measured cell, and the rows share
                    /// h equally. Each cell is drawn by _f27d5_ after _f27cf_ has given its scale
                    /// and character widths, and draw_cache is written with the measured sizes and
                    /// the box it was drawn for.
                    /// </summary>
                    public static void _f27ed_(Graphics e, Matrix myMatrix, System.Drawing.SolidBrush _f3a0_, double x1, double y1, double w, double h, string font_name, double height, HorizontalAlign _f2773_, VerticalAlign _f2774_, FontStyle attribs, string[] text, ref FTTextBox._s21_ draw_cache, bool do_stretch, bool ldots, bool do_wrap, double _f2789_, double _f2c70_, Color _f1b14_, Color _f1b15_, int[] _f2784_)
                    {
                        // Nothing is drawn when there are no lines, or when the font height, width
                        // or box height is zero.
                        if (text == null || text.Length < 1) return;

                        if (FTCompare.AlmostEqual(height, 0) || FTCompare.AlmostEqual(w, 0) || FTCompare.AlmostEqual(h, 0)) return;

                        // Wrapping measures with the font at |height| and keeps lines narrower
                        // than |w| whole, breaking the others into pieces. If anything throws,
                        // text keeps its unwrapped lines, because it is replaced only at the end.
                        if (do_wrap)
                        {
                            try
                            {
                                StringFormat sf = new StringFormat();
                                Font stringFont = null;
                                sf.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;

                                SizeF layoutSize = new SizeF((float)Math.Abs(w) * 10, (float)Math.Abs(h) * 10);

                                stringFont = SharedResources._f25ba_(e, font_name, Math.Abs(height), attribs);

                                List<string> wrapped_lines = new List<string>();
                                foreach (string ss in text)
                                {
                                    if (_c1ac_.IsAnyCharacterRightToLeft(ss))
                                        sf.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
                                    else
                                        sf.FormatFlags &= ~StringFormatFlags.DirectionRightToLeft;

                                    if (e.MeasureString(ss, stringFont).Width < Math.Abs(w))
                                    {
                                        wrapped_lines.Add(ss);
                                    }
                                    else
                                    {
                                        // The wrap is greedy: each piece starts with one character
                                        // and grows one character at a time until it reaches |w|
                                        // or the line runs out.
                                        string tmp_str = ss;
                                        while (tmp_str.Length > 0)
                                        {
                                            string first_str = tmp_str.Substring(0, 1);
                                            tmp_str = tmp_str.Substring(1);

                                            int space_pos = -1;
                                            int cur_pos = 0;
                                            while (true)
                                            {
                                                // A piece is cut once it is at least |w| wide. When
                                                // no space was seen, it keeps the character that
                                                // made it reach the width, and a single character
                                                // wider than |w| forms a piece of its own.
                                                if (e.MeasureString(first_str, stringFont).Width >= Math.Abs(w) || tmp_str.Length < 1)
                                                {
                                                    // If a space came after the first character, the
                                                    // piece ends before it, the space is dropped and the
                                                    // rest returns to the front of the remainder. For
                                                    // example, "ab cd" overflowing at "ab c" yields "ab"
                                                    // and continues with "cd". The last piece of a line
                                                    // is kept whole.
                                                    if (space_pos > 0 && tmp_str.Length > 0)
                                                    {
                                                        tmp_str = first_str.Substring(space_pos + 1) + tmp_str;
                                                        first_str = first_str.Substring(0, space_pos);
                                                        space_pos = -1;
                                                    }
                                                    wrapped_lines.Add(first_str);
                                                    break;
                                                }
                                                else
                                                {
                                                    string tmp = tmp_str.Substring(0, 1);
                                                    first_str += tmp;
                                                    tmp_str = tmp_str.Substring(1);
                                                    cur_pos++;
                                                    // cur_pos is the index of the added character in
                                                    // first_str, so space_pos points at the space
                                                    // itself.
                                                    if (tmp == " ")
                                                        space_pos = cur_pos;
                                                }
                                            }
                                        }
                                    }
                                }
                                text = wrapped_lines.ToArray();
                            }
                            catch
                            {

                            }
                        }

                        // With a negative height, text_rotation becomes -1. This flips the
                        // transform about y1 and reverses the row steps below, while the font uses
                        // the magnitude.
                        float text_rotation = 1.0F;
                        if (height < 0)
                        {
                            height = -height;
                            text_rotation = -1.0F;
                        }

                        // The cache counts as valid only when it already was and when w, h and the
                        // now positive height match the stored values exactly.
                        draw_cache._f2086_ = draw_cache._f2086_ && draw_cache.w == w && draw_cache.h == h && draw_cache.height == height;

                        // An invalid cache drops its _f2762_ object, which is disposed before the
                        // reference is cleared.
                        if (!draw_cache._f2086_ && draw_cache._f2762_ != null)
                        {
                            draw_cache._f2762_.Dispose();
                            draw_cache._f2762_ = null;
                        }
                        // The flag is cleared before drawing and set again only after the whole
                        // draw finishes without an exception, so a draw that throws leaves the
                        // cache marked invalid.
                        draw_cache._f2086_ = false;

                        try
                        {
                            StringFormat string_format = new StringFormat();
                            Font string_font = null;

                            // The horizontal alignment is set again for each cell below, where
                            // right-to-left text swaps Near and Far.
                            if (_f2773_ == HorizontalAlign.Left)
                                string_format.Alignment = StringAlignment.Near;
                            else if (_f2773_ == HorizontalAlign.Right)
                                string_format.Alignment = StringAlignment.Far;
                            else
                                string_format.Alignment = StringAlignment.Center;

                            int line_count = text.Length;

                            // Only a single line takes the vertical alignment. With several lines
                            // the format keeps its default Near, and rows are placed from y1.
                            if (line_count == 1)
                                if (_f2774_ == VerticalAlign.Top)
                                    string_format.LineAlignment = StringAlignment.Near;
                                else if (_f2774_ == VerticalAlign.Bottom)
                                    string_format.LineAlignment = StringAlignment.Far;
                                else
                                    string_format.LineAlignment = StringAlignment.Center;

                            // Each line is split at tabs into cells, and a null line counts as one
                            // empty cell. col_count is the largest cell count, so shorter lines
                            // leave their last columns empty.
                            int col_count = 0;
                            List<string[]> cells = new List<string[]>(line_count);
                            for (int i = 0; i < line_count; i++)
                            {
                                string[] tmp_values;
                                if (text[i] == null)
                                    tmp_values = new string[] { "" };
                                else
                                    tmp_values = text[i].Split('\t');
                                cells.Add(tmp_values);
                                if (tmp_values.Length > col_count)
                                    col_count = tmp_values.Length;
                            }

                            // scale_w holds one width per column: the widest measured cell text in
                            // that column.
                            float[] scale_w = new float[col_count];
                            string_format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;

                            SizeF layoutSize = new SizeF((float)Math.Abs(w) * 10, (float)Math.Abs(h) * 10);

                            SizeF winsize;

                            if (draw_cache._f2086_)
                                winsize = draw_cache._f20fa_;
                            else
                            {
                                // Every cell is measured with the font at the positive height, and
                                // the widest one in each column is kept. For lines "ab\tc" and
                                // "abcd", column 0 takes the width of "abcd".
                                string_font = SharedResources._f25ba_(e, font_name, height, attribs);
                                for (int i = 0; i < line_count; i++)
                                {
                                    string[] tmp_sl = cells[i];
                                    for (int j = 0; j < tmp_sl.Length; j++)
                                    {
                                        SizeF text_size = e.MeasureString(tmp_sl[j], string_font);
                                        if (text_size.Width > scale_w[j])
                                            scale_w[j] = text_size.Width;
                                    }
                                }

                                try
                                {
                                    // With ldots set, a width list of exactly col_count entries
                                    // replaces the measured width of each column whose entry is
                                    // positive. A list of any other length is ignored.
                                    if (ldots && _f2784_ != null && _f2784_.Length == col_count)
                                    {
                                        for (int i = 0; i < col_count; i++)
                                            if (_f2784_[i] > 0)
                                                scale_w[i] = _f2784_[i];
                                    }
                                }
                                catch
                                {

                                }

                                // Only the width of winsize is used: the sum of the column widths,
                                // against which each column takes its share of w.
                                winsize = new SizeF();
                                for (int i = 0; i < col_count; i++)
                                    winsize.Width += scale_w[i];
                                draw_cache._f20fa_ = winsize;
                            }

                            GraphicsState gs = null;
                            bool restore_transform = false;
                            // ffx is -1 when w is negative and 1 when it is positive, since the
                            // summed column widths are never negative.
                            double ffx = Math.Sign(w / winsize.Width);
                            // For mirroring or flipping, the current matrix (or the identity) gets
                            // a scale by (ffx, text_rotation) about (x1, y1). The prepended steps
                            // move (x1, y1) to the origin, scale, and move back, all before
                            // myMatrix applies.
                            if (!FTCompare.AlmostEqual(ffx, 1) || !FTCompare.AlmostEqual(text_rotation, 1))
                            {
                                Matrix tmpM;
                                if (myMatrix == null)
                                {
                                    tmpM = new Matrix();
                                    restore_transform = true;
                                }
                                else
                                    tmpM = myMatrix.Clone();
                                tmpM.Translate((float)x1, (float)y1, MatrixOrder.Prepend);
                                tmpM.Scale((float)ffx, text_rotation, MatrixOrder.Prepend);
                                tmpM.Translate((float)-x1, (float)-y1, MatrixOrder.Prepend);
                                // With no myMatrix, the graphics state is saved so finally can
                                // restore it. Otherwise finally sets myMatrix back.
                                if (restore_transform)
                                    gs = e.Save();
                                e.Transform = tmpM;
                            }

                            try
                            {
                                SolidBrush brush;

                                // The background fills a box one row tall at (x1, y1), and only
                                // when a row is shorter than four font heights.
                                if (!FTCompare.ColorEqual(_f1b15_, Color.Transparent) && Math.Abs(h / line_count) < height * 4)
                                {
                                    brush = SharedResources._f25c0_(_f1b15_);
                                    FillRectangle(e, brush, (float)x1, (float)y1, (float)Math.Abs(w), (float)Math.Abs(h / line_count));
                                }

                                Pen grid_pen;

                                if (!FTCompare.ColorEqual(_f1b14_, Color.Transparent))
                                {
                                    grid_pen = SharedResources.GetPen(_f1b14_);

                                    // Row separators go between rows, so n lines give n - 1
                                    // separators. A separator is skipped when the line below it
                                    // starts with "¶".
                                    double grid_y = y1 + text_rotation * (h / line_count);

                                    for (int i = 1; i < line_count; i++)
                                    {
                                        if (text[i] == null || !text[i].StartsWith("¶"))
                                            DrawLine(e, grid_pen, (float)x1, (float)grid_y, (float)(x1 + Math.Abs(w)), (float)grid_y);
                                        grid_y += text_rotation * (h / line_count);
                                    }

                                    // Column separators sit at running sums of each column's share
                                    // of |w|. With column widths 30 and 10 and |w| = 200, the
                                    // single separator is at x1 + 150.
                                    double grid_x = x1 + scale_w[0] / winsize.Width * Math.Abs(w);

                                    for (int j = 1; j < col_count; j++)
                                    {
                                        DrawLine(e, grid_pen, (float)grid_x, (float)(y1), (float)grid_x, (float)(y1 + Math.Abs(h)));
                                        grid_x += scale_w[j] / winsize.Width * Math.Abs(w);
                                    }
                                }



                                // Non-zero offsets count in half characters: they are multiplied
                                // by half the width and half the height of "Wg" in the cell font.
                                // An offset of 1 with "Wg" 24 wide moves the text 12 units.
                                if (!FTCompare.IsZero(_f2789_) || !FTCompare.IsZero(_f2c70_))
                                {
                                    SizeF char_size = e.MeasureString("Wg", string_font);
                                    _f2789_ *= char_size.Width / 2;
                                    _f2c70_ *= char_size.Height / 2;
                                }



                                // col_offset adds up the absolute column widths, so under
                                // mirroring the columns still advance by positive amounts before
                                // the transform flips them.
                                double col_offset = 0;
                                for (int col_def = 0; col_def < col_count; col_def++)
                                {
                                    // col_width carries the sign of w.
                                    double col_width = scale_w[col_def] / winsize.Width * w;
                                    double[][] twid;
                                    double[] scales;

                                    if (draw_cache._f2086_)
                                    {
                                        twid = draw_cache._f2761_;
                                        scales = draw_cache.scale;
                                    }
                                    else
                                    {
                                        if (string_font == null)
                                            string_font = SharedResources._f25ba_(e, font_name, height, attribs);

                                        twid = new double[line_count][];
                                        scales = new double[line_count];

                                        for (int i = 0; i < line_count; i++)
                                            if (cells[i].Length > col_def && cells[i][col_def].Length > 0)
                                            {
                                                double[] char_widths;
                                                scales[i] = _f27cf_(e, col_width, _f2773_, cells[i][col_def], string_font,
                                                    string_format, layoutSize, ffx, out char_widths);
                                                // Unless do_stretch is set, a factor above 1 from
                                                // _f27cf_ is cut to 1. Empty cells keep a null entry
                                                // in twid and a scale of 0.
                                                if (!do_stretch && scales[i] > 1)
                                                    scales[i] = 1.0;
                                                twid[i] = char_widths;
                                            }

                                        // Each column overwrites these cache fields, so after the
                                        // loop they hold the last column's widths and scales.
                                        draw_cache._f2761_ = twid;
                                        draw_cache.scale = scales;
                                    }

                                    if (!draw_cache._f2086_ || draw_cache._f2762_ == null)
                                    {
                                        if (string_font == null)
                                            string_font = SharedResources._f25ba_(e, font_name, height, attribs);

                                        double text_y = y1;
                                        // A single line is placed by its vertical alignment:
                                        // Bottom starts at y1 + h and Center at y1 + h / 2, each
                                        // times text_rotation.
                                        if (line_count == 1)
                                            if (_f2774_ == VerticalAlign.Bottom)
                                                text_y += text_rotation * h;
                                            else if (_f2774_ == VerticalAlign.Center)
                                                text_y += text_rotation * h / 2;

                                        double text_x = x1 + col_offset;

                                        for (int i = 0; i < line_count; i++)
                                        {
                                            if (cells[i].Length > col_def && cells[i][col_def].Length > 0)
                                            {
                                                string cell_text = cells[i][col_def];
                                                // A cell that is just "¶" is drawn as a space.
                                                if (cell_text.Length == 1)
                                                    cell_text = cell_text.Replace("¶", " ");

                                                // total_scale adds up the character widths from
                                                // _f27cf_ for the cell text.
                                                double total_scale = twid[i][0];

                                                for (int j = 1; j < cell_text.Length; j++)
                                                    total_scale += twid[i][j];

                                                if (ldots)
                                                {
                                                    try
                                                    {
                                                        // Truncation starts only when the text has more than
                                                        // one character and is more than 10% wider than the
                                                        // column.
                                                        if (cell_text.Length > 1 && total_scale > col_width * 1.1)
                                                        {
                                                            total_scale = twid[i][0];
                                                            for (int j = 1; j < cell_text.Length; j++)
                                                            {
                                                                // The cut point is the first j at which the
                                                                // characters before it exceed |col_width|. For
                                                                // example, ten characters 10 wide in a column 50
                                                                // wide reach 60 at j = 6, which gives the first four
                                                                // characters plus "...".
                                                                if (total_scale > Math.Abs(col_width))
                                                                {
                                                                    // Text made only of spaces and tabs, or a cut at j
                                                                    // of 2 or less, is cut at j without dots. After the
                                                                    // cut the cell is measured again, while total_scale
                                                                    // keeps the width summed before the cut.
                                                                    if (j > 2 && _f27eb_(cell_text))
                                                                        cell_text = cell_text.Substring(0, j - 2) + "...";
                                                                    else
                                                                        cell_text = cell_text.Substring(0, j);
                                                                    double[] tmp_twids;
                                                                    scales[i] = _f27cf_(e, col_width, _f2773_, cell_text, string_font, string_format, layoutSize, ffx, out tmp_twids);
                                                                    twid[i] = tmp_twids;
                                                                    break;
                                                                }

                                                                total_scale += twid[i][j];
                                                            }
                                                        }
                                                    }
                                                    catch
                                                    {

                                                    }
                                                }

                                                // With right-to-left text, Near and Far swap sides.
                                                // Left therefore maps to Far and Right to Near,
                                                // which keeps the cell at the requested visual side.
                                                if (_c1ac_.IsAnyCharacterRightToLeft(cell_text))
                                                {
                                                    string_format.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
                                                    if (_f2773_ == HorizontalAlign.Left)
                                                        string_format.Alignment = StringAlignment.Far;
                                                    else if (_f2773_ == HorizontalAlign.Right)
                                                        string_format.Alignment = StringAlignment.Near;
                                                    else
                                                        string_format.Alignment = StringAlignment.Center;
                                                }
                                                else
                                                {
                                                    string_format.FormatFlags &= ~StringFormatFlags.DirectionRightToLeft;
                                                    if (_f2773_ == HorizontalAlign.Left)
                                                        string_format.Alignment = StringAlignment.Near;
                                                    else if (_f2773_ == HorizontalAlign.Right)
                                                        string_format.Alignment = StringAlignment.Far;
                                                    else
                                                        string_format.Alignment = StringAlignment.Center;
                                                }

                                                // The cell is drawn at its column's left edge plus
                                                // the half-character offsets, with total_scale times
                                                // the cell's factor as its width.
                                                _f27d5_(e, _f3a0_, (text_x + _f2789_), (text_y + _f2c70_), total_scale * scales[i],
                                                    _f2773_, cell_text, string_font, string_format, twid[i],
                                                    scales[i]);
                                            }
                                            // Rows advance even for empty cells, so every line
                                            // keeps its slot.
                                            text_y += text_rotation * (h / line_count);
                                        }
                                        col_offset += Math.Abs(col_width);
                                    }
                                }
                            }
                            finally
                            {
                                // Restores the state saved for the temporary matrix, or puts
                                // myMatrix back when one was given.
                                if (gs != null)
                                    e.Restore(gs);
                                else if (myMatrix != null)
                                    e.Transform = myMatrix;
                            }

                            // This is reached only when the draw finished without an exception;
                            // the cache is then marked valid for this w, h and positive height.
                            draw_cache._f2086_ = true;
                            draw_cache.w = w;
                            draw_cache.h = h;
                            draw_cache.height = height;
                        }
                        catch
                        {

                        }
                    }
                    /// <summary>
                    /// Draws one string at (x, y), with the alignment anchoring the text at that
                    /// point. Nothing is drawn while _f250c_ is set, and errors are swallowed.
                    /// </summary>
                    public static void DrawString(Graphics e, System.Drawing.Brush _f3a0_, double x, double y, string font_name, double height, HorizontalAlign _f2773_, VerticalAlign _f2774_, FontStyle attribs, string text)
                    {
                        if (_f250c_)
                            return;

                        try
                        {
                            Font string_font = SharedResources._f25ba_(e, font_name, height, attribs);
                            StringFormat string_format = new StringFormat();
                            if (_f2773_ == HorizontalAlign.Left)
                                string_format.Alignment = StringAlignment.Near;
                            else if (_f2773_ == HorizontalAlign.Right)
                                string_format.Alignment = StringAlignment.Far;
                            else
                                string_format.Alignment = StringAlignment.Center;
                            if (_f2774_ == VerticalAlign.Top)
                                string_format.LineAlignment = StringAlignment.Near;
                            else if (_f2774_ == VerticalAlign.Bottom)
                                string_format.LineAlignment = StringAlignment.Far;
                            else
                                string_format.LineAlignment = StringAlignment.Center;
                            e.DrawString(text, string_font, _f3a0_, (float)x, (float)y, string_format);
                        }
                        catch
                        {

                        }
                    }

                    #region Calculs
                    /// <summary>
                    /// Measures the primitive's Lines with a graphics object from the reference
                    /// device and places the resulting box around point according to the alignment.
                    /// Along the way it overwrites w, h, x1 and y1 and fills _f102f_ with each
                    /// line's width. It returns default(RectangleD) when Lines is null or any
                    /// exception occurs.
                    /// </summary>
                    public RectangleD _f27f6_(PointD point)
                    {
                        if (Lines == null)
                            return default(RectangleD);

                        try
                        {
                            using (Graphics e = SharedResources.reference_device == null ? null : SharedResources.reference_device.CreateGraphics())
                            {
                                // The font uses |_f97_|; the sign of _f97_ only decides which
                                // vertical edge sits on the point.
                                Font tmpFont = SharedResources._f25ba_(e, font_name, Math.Abs(_f97_), _fade_);
                                // w and h are reset here, so a null font gives a box of zero size
                                // at the current x1, y1.
                                w = 0;
                                h = 0;

                                if (tmpFont != null)
                                {
                                    StringFormat tmp_format = new StringFormat();
                                    if (_f2773_ == HorizontalAlign.Left)
                                        tmp_format.Alignment = StringAlignment.Near;
                                    else if (_f2773_ == HorizontalAlign.Right)
                                        tmp_format.Alignment = StringAlignment.Far;
                                    else
                                        tmp_format.Alignment = StringAlignment.Center;
                                    if (_f2774_ == VerticalAlign.Top)
                                        tmp_format.LineAlignment = StringAlignment.Near;
                                    else if (_f2774_ == VerticalAlign.Center)
                                        tmp_format.LineAlignment = StringAlignment.Center;
                                    else if (_f2774_ == VerticalAlign.Bottom)
                                        tmp_format.LineAlignment = StringAlignment.Far;

                                    int line_count = Lines.Length;

                                    _f102f_ = new double[line_count];
                                    for (int i = 0; i < line_count; i++)
                                    {
                                        String line_str = Lines[i];

                                        SizeF line_size = new SizeF((float)Math.Abs(x2 - x1) * 10, (float)Math.Abs(y2 - y1) * 10);

                                        line_size = e.MeasureString(line_str, tmpFont);
                                        // A line's width is its measured width times |_f2785_|,
                                        // and w becomes the widest line.
                                        _f102f_[i] = line_size.Width * Math.Abs(_f2785_);
                                        if (_f102f_[i] > w)
                                            w = _f102f_[i];

                                        h += line_size.Height;
                                        if (i < line_count - 1)
                                            h += (_f27a9_ - 1) * line_size.Height * 0.4;
                                    }

                                    double point_x = point.X;
                                    double point_y = point.Y;

                                    // A negative _f2785_ swaps the sides. Left with a non-negative
                                    // factor puts the point at the left edge, while Left with a
                                    // negative factor puts it at the right edge, like Right with a
                                    // non-negative one. Any other alignment centres the box either
                                    // way.
                                    if ((_f2785_ >= 0 && _f2773_ == HorizontalAlign.Left) || (_f2785_ < 0 && _f2773_ == HorizontalAlign.Right))
                                        x1 = point_x;
                                    else if ((_f2785_ >= 0 && _f2773_ == HorizontalAlign.Right) || (_f2785_ < 0 && _f2773_ == HorizontalAlign.Left))
                                        x1 = point_x - w;
                                    else
                                        x1 = point_x - w / 2;

                                    // The same rule holds vertically with the sign of _f97_: Top
                                    // with a non-negative value puts y1 at the point. A vertical
                                    // alignment other than Top or Bottom centres the box.
                                    if ((_f97_ >= 0 && _f2774_ == VerticalAlign.Top) || (_f97_ < 0 && _f2774_ == VerticalAlign.Bottom))
                                        y1 = point_y;
                                    else if ((_f97_ >= 0 && _f2774_ == VerticalAlign.Bottom) || (_f97_ < 0 && _f2774_ == VerticalAlign.Top))
                                        y1 = point_y - h;
                                    else
                                        y1 = point_y - h / 2;
                                }

                                return new RectangleD(x1, y1, w, h);
                            }
                        }
                        catch
                        {

                        }
                        return default(RectangleD);
                    }
                    #endregion

                    #region Draw
                    /// <summary>
                    /// Forwards to the full Draw with no pivot, unit dilation and no component
                    /// rotation. _f0_ and _f1_ become the compression, and rotation becomes the
                    /// layer deflection.
                    /// </summary>
                    public bool Draw(Graphics g, PointD ori_point, PointD ref_point, double _f0_, double _f1_, double rotation, double zoom, System.Drawing.PointF _f2f2_, _c12f_ options)
                    {
                        return Draw(g, ori_point, ref_point, new PointD(0, 0), 1.0, _f0_, 1.0, _f1_, 0.0, rotation, zoom, _f2f2_, options);
                    }

                    /// <summary>
                    /// Draws the primitive through DrawPolyLine, which applies the component scale
                    /// (dilate), the layer scale (compress), both rotations, zoom and offset. Lines
                    /// and polylines are drawn as they are, rectangles as their outline turned by
                    /// Rotation about (_f5db_, _f5ea_), circles, ellipses and arcs as chains of
                    /// 5-degree steps; closed outlines are filled with _f20b0_. Images are drawn
                    /// unrotated through DrawImage, scaled and shifted the same way. Other kinds are
                    /// not drawn here and give false.
                    /// </summary>
                    public bool Draw(Graphics g, PointD ori_point, PointD ref_point, PointD pivot, double dilate_x, double compress_x, double dilate_y, double compress_y, double c_rotation, double l_deflection, double zoom, System.Drawing.PointF _f2f2_, _c12f_ options)
                    {
                        double[] xs;
                        double[] ys;
                        bool closed = false;
                        switch (type)
                        {
                            case ShapeType.Line:
                                xs = new double[] { x1, x2 };
                                ys = new double[] { y1, y2 };
                                break;
                            case ShapeType._e15e_:
                                // A polyline needs at least two x values and at least as many y
                                // values; otherwise nothing is drawn and false is returned.
                                if (PointsX == null || PointsY == null || PointsX.Length < 2 || PointsY.Length < PointsX.Length) return false;
                                xs = PointsX;
                                ys = PointsY;
                                break;
                            case ShapeType._e15f_:
                                // A link starting with a single backslash is relative to ProgramDirectory, as FTCircuit.ConnectorCheck.cs resolves it.
                                string file = image_link;
                                if (file != null && file.Length > 2 && file[0] == '\\' && file[1] != '\\')
                                    file = System.IO.Path.Combine(SharedResources.ProgramDirectory, file.Substring(1));
                                // The image position follows the point transform without rotation:
                                // compress, add the pivot, dilate, add both origins, zoom, then
                                // add the screen offset. With x1 = 10, compress 2, pivot 5, dilate
                                // 1, origins 0, zoom 2 and offset 3, x is ((20 + 5) × 1) × 2 + 3 =
                                // 53.
                                DrawImage(g, ((x1 * compress_x + pivot.X) * dilate_x + ori_point.X + ref_point.X) * zoom + _f2f2_.X,
                                    ((y1 * compress_y + pivot.Y) * dilate_y + ori_point.Y + ref_point.Y) * zoom + _f2f2_.Y,
                                    w * compress_x * dilate_x * zoom, h * compress_y * dilate_y * zoom, file);
                                return true;
                            case ShapeType.Rectangle:
                                // Five corners close the outline back on its start. Each corner is
                                // then turned by Rotation about (_f5db_, _f5ea_).
                                xs = new double[] { x1, x1 + w, x1 + w, x1, x1 };
                                ys = new double[] { y1, y1, y1 + h, y1 + h, y1 };
                                for (int i = 0; i < xs.Length; i++)
                                {
                                    double dx = xs[i] - _f5db_, dy = ys[i] - _f5ea_;
                                    xs[i] = _f5db_ + FTObject.RotateCoordinate(1, Rotation, dx, dy);
                                    ys[i] = _f5ea_ + FTObject.RotateCoordinate(0, Rotation, dx, dy);
                                }
                                closed = true;
                                break;
                            case ShapeType.Circle:
                            case ShapeType.Ellipse:
                            case ShapeType.Arc:
                            case ShapeType._e160_:
                                {
                                    double rx = r1;
                                    // Circles use r1 for both radii and no rotation. Ellipses and
                                    // arcs use _f2797_ as the second radius unless it is zero.
                                    double ry = type == ShapeType.Circle || FTCompare.IsZero(_f2797_) ? r1 : _f2797_;
                                    double rot = type == ShapeType.Circle ? 0.0 : Rotation;
                                    double start = 0.0, sweep = 360.0;
                                    if (type == ShapeType.Arc || type == ShapeType._e160_)
                                    {
                                        start = StartAngle;
                                        // The sweep is brought into (0, 360]. A start of 350 and
                                        // an end of 10 give -340 and then 20, and equal angles
                                        // give a full turn.
                                        sweep = end - StartAngle;
                                        while (sweep <= 0.0) sweep += 360.0;
                                    }
                                    else closed = true;
                                    // There is one segment per 5 degrees or part of one, with at
                                    // least two. A 20-degree arc gets 4 segments and 5 points, and
                                    // a full turn gets 72 segments with the last point equal to
                                    // the first.
                                    int steps = Math.Max(2, (int)Math.Ceiling(sweep / 5.0));
                                    xs = new double[steps + 1];
                                    ys = new double[steps + 1];
                                    for (int i = 0; i <= steps; i++)
                                    {
                                        double a = (start + sweep * i / steps) * Math.PI / 180.0;
                                        // The sine term is negated, so in a space where y grows
                                        // downward the angles run counterclockwise.
                                        double dx = rx * Math.Cos(a), dy = -ry * Math.Sin(a);
                                        xs[i] = x1 + FTObject.RotateCoordinate(1, rot, dx, dy);
                                        ys[i] = y1 + FTObject.RotateCoordinate(0, rot, dx, dy);
                                    }
                                }
                                break;
                            default:
                                return false;
                        }
                        // Only closed outlines (rectangles, circles and ellipses) are filled with
                        // _f20b0_ and drawn without end caps. Open ones get the _f265c_ and
                        // _f265d_ caps, and the line width scales with zoom.
                        DrawPolyLine(g, ori_point, ref_point, pivot, dilate_x, dilate_y, c_rotation, zoom, _f2f2_, options, compress_x, compress_y, l_deflection,
                            xs, ys, _f24eb_, closed ? _f20b0_ : Color.Transparent, zoom * thickness, style,
                            closed ? LineCapStyle.CAP_NONE : _f265c_, closed ? LineCapStyle.CAP_NONE : _f265d_, 0.0);
                        return true;
                    }
                    #endregion
                }
            }
        }
    }
}
