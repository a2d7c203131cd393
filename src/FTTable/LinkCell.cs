/*
 * Draws coloured link lines down a vertical run of LinkCell cells in one column. Only the run's
 * top cell builds them. It splits the column width into slots and gathers the run's row heights.
 * Then, for each link of this cell's pin type, it places dots at the listed rows and joins them
 * with vertical lines. Positions count rows from 1 at the top of the run.
 */
namespace FTTable
{
    using System;
    using System.Drawing;
    using WellaZa;

    /// <summary>
    /// Defines a Condenser Type 1
    /// </summary>
    public class LinkCell : TableCell
    {
        private Link.Type m_type;

        public Link.Type Type { get { return m_type; } }

        /// <summary>
        /// Defines a Condenser with the specified type
        /// </summary>
        /// <param name="type">type of condenser</param>
        public LinkCell(Link.Type type)
        {
            m_type = type;
        }

        /// <summary>
        /// Returns the middle of the linkNo-th run row, measured from the run's top; heights 20,
        /// 30, 10 with linkNo 2 give 20 + 15 = 35. linkNo must lie in 1..height.Count.
        /// </summary>
        private static double GetLinkCenterY(int linkNo, System.Collections.Generic.List<double> height)
        {
            double h = 0;
            for (int i = 0; i < linkNo - 1; i++)
            {
                h += height[i];
            }
            h += height[linkNo - 1] / 2.0;
            return h;
        }

        private static double GetTotalHeight(System.Collections.Generic.List<double> height)
        {
            double h = 0;
            foreach (double w in height)
            {
                h += w;
            }
            return h;
        }

        /// <summary>
        /// Sums the heights from the first to the last listed position, both clamped to the run;
        /// Positions needs at least one entry.
        /// </summary>
        private static double GetLinkHeight(Link link, System.Collections.Generic.List<double> height)
        {
            double h = 0;
            int startLinkRow = Math.Max(link.Positions[0], 1);
            int endLinkRow = Math.Min(link.Positions[link.Positions.Count - 1], height.Count);
            for (int i = startLinkRow; i <= endLinkRow; i++)
                h += height[i - 1];
            return h;
        }

        public override void BuildShapes()
        {
            ClearShapes();

            Table table = parentTable;

            // Lower cells of a run stop here and keep no shapes, not even borders.
            if (Row > 0 && table.getCell(Row - 1, Column) is LinkCell) return;

            double linkWidth = 0.0;
            Table linkTable = table.TopMost();
            if (m_type == 0)
            {
                if (linkTable.MaxLinkLevel == 0) return;
                // The column is split into count + 1 steps, and slots sit at multiples of one
                // step: width 50 with MaxLinkLevel 4 gives step 10 and slots at 10 to 40. A count
                // of 0 ends the build with no shapes.
                linkWidth = table.getColumnWidth(Column) / (linkTable.MaxLinkLevel + 1);
            }
            else
            {
                if (linkTable.NumCables == 0) return;
                linkWidth = table.getColumnWidth(Column) / (linkTable.NumCables + 1);
            }

            System.Collections.Generic.List<double> height = new System.Collections.Generic.List<double>(20);

            // Index 0 holds this cell's row height; collection stops at the first row that is not
            // a LinkCell.
            for (int i = Row; i < table.Rows; i++)
            {
                TableCell condenser1 = table.getCell(i, Column);
                if (!(condenser1 is LinkCell)) break;
                height.Add(table.getRowHeight(i));
            }
            double x = 0.0;
            double y = 0.0;
            double y1 = 0.0;
            int order = 0;

            foreach (Link link in linkTable.Links)
                if (link.PinType == m_type)
                {
                    // Plug links use their own Level as slot; the others are
                    // numbered 1, 2, 3 in list order.
                    order = (link.PinType == Link.Type.Plug) ? link.Level : order + 1;
                    x = order * linkWidth;
                    Color color = link.PinColor;
                    // -10 marks that no dot is drawn yet for this link; afterwards y holds the
                    // last dot's centre, which is never negative.
                    y = -10;
                    bool first = true;
                    bool mustDrawVert = false;
                    foreach (int row in link.Positions)
                        if (row >= 1 && row <= height.Count)
                        {
                            y1 = GetLinkCenterY(row, height);

                            // Rows of near-zero height get no dot. A dot is joined to the previous
                            // dot, or to the run top when earlier in-range positions fell on such
                            // rows.
                            if (height[row - 1] > 0.001)
                            {
                                AddEllipse(x, y1, 4, 4, System.Drawing.Drawing2D.DashStyle.Solid, color, color, 2);
                                mustDrawVert = false;
                                if (y > -1)
                                    AddLine(x, y, x, y1, 3, System.Drawing.Drawing2D.DashStyle.Solid, color, 2);
                                else if (!first)
                                    // Agganciamento In basso
                                    AddLine(x, 0, x, y1, 3, System.Drawing.Drawing2D.DashStyle.Solid, color, 2);
                                y = y1;
                            }
                            else
                                if (!first) mustDrawVert = true;

                            first = false;
                        }
                    // When the last in-range position lands on a zero-height row, the line runs on
                    // from the last dot, or the top, to the run's bottom, provided the link's span
                    // has height.
                    if (mustDrawVert && GetLinkHeight(link, height) > 0.001)
                    {
                        // Disegno verticale ai collegamenti superiori
                        if (y < 0.001) y = 0;
                        AddLine(x, y, x, GetTotalHeight(height), 3, System.Drawing.Drawing2D.DashStyle.Solid, color, 2);
                    }
                }

            DrawBorders(CurrentStyle);
        }
    }
}
