/*
 * Draws a table cell showing one contact symbol (make, break or change-over) as lines and pin
 * labels scaled to the cell's current Width and Height, and joins stacked contact cells with a
 * dashed line. BuildShapes is the entry point. It clears earlier shapes, resolves the "conn-descr"
 * style and picks one Draw method by the contact's type. It then adds a highlight when marked. In
 * the topmost cell of a run of contact cells, it asks the run's last cell for its
 * GetDependencyStartY to size the dashed line.
 */
namespace FTTable
{
    using System;
    using System.Drawing;
    using WellaZa;

    /// <summary>
    /// Defines a Condenser Type 2
    /// </summary>
    public class CellContact : TableCell
    {
        /// <summary>
        /// Every x and y below is a multiple of Width / UNITS_X or Height / UNITS_Y, so the symbols
        /// sit on a 45 by 32 grid that stretches with the cell; in a 90 by 64 cell each unit is 2.
        /// </summary>
        private const double UNITS_Y = 32.0;
        private const double UNITS_X = 45.0;
        private const double UNITS_SPACE = 3;
        /// <summary>
        /// Supplies the type that selects the symbol and the Pin1, Pin2 and Pin3 label strings; it
        /// is assigned only in the constructor.
        /// </summary>
        private Contact m_contact;

        public Contact Contact { get { return m_contact; } }

        /// <summary>
        /// Defines a Condenser
        /// </summary>
        /// <param name="contact">contact</param>
        public CellContact(Contact contact)
        {
            m_contact = contact;
        }

        /// <summary>
        /// Draws the cell for a Make Contact
        /// </summary>
        /// <param name="style">style</param>
        /// <param name="lineColor">color</param>
        public void DrawMakeContact(TableCell.Style style, Color lineColor)
        {
            // A negative FontHeight falls back to the default, and this value only feeds spcL, a
            // third of it truncated to int; height 10 gives 3, which widens the right label box
            // past the cell's right edge.
            double fontHeight = style.FontHeight;
            if (fontHeight < 0)
                fontHeight = GraphicObject.TextShape.FONT_HEIGHT_DEFAULT;
            int spcL = (int)(fontHeight / 3);
            // In grid units the left lead runs at y 21 from x 0 to 15, the blade from (15, 21) to
            // (33, 11), and the right lead at y 21 from x 30 to 45.
            double unitX = Width / UNITS_X;
            double x2 = 15.0 * unitX;
            double x3 = 30.0 * unitX;
            double x4 = 33.0 * unitX;
            double x5 = UNITS_X * unitX;
            double unitY = Height / UNITS_Y;
            double y1 = 6 * unitY;
            double y2 = 11 * unitY;
            double y3 = 21 * unitY;
            // The left label spans x 0 to 22 units and the right one starts at 23 and spans 22
            // units plus spcL, so Pin1 aligns left and Pin2 aligns right at the cell edge; both
            // start at y1 and are 15 units high.
            double txtwx = 23 * unitX;
            double txtwy = 22 * unitX;
            double txthy = 15 * unitY;

            // Orizontale
            AddLine(0, y3, x2, y3, 1.0, System.Drawing.Drawing2D.DashStyle.Solid, lineColor, 1);
            // Verticale
            AddLine(x2, y3, x4, y2, 1.0, System.Drawing.Drawing2D.DashStyle.Solid, lineColor, 1);
            // Orizontale destra
            AddLine(x3, y3, x5, y3, 1.0, System.Drawing.Drawing2D.DashStyle.Solid, lineColor, 1);

            // Sistema .. iniziale
            AddText(0, y1, txtwy, txthy, this.Contact.Pin1, style.FontName, style.FontHeight, style.FontStyle, GraphicObject.TextShape.Alignment.Left | GraphicObject.TextShape.Alignment.Bottom, style.WordWrap, style.FontColor, style.FillColor, 2, true, false, null, "", null);
            // peding .. finale
            AddText(txtwx, y1, txtwy + spcL, txthy, Contact.Pin2, style.FontName, style.FontHeight, style.FontStyle, GraphicObject.TextShape.Alignment.Right | GraphicObject.TextShape.Alignment.Bottom, style.WordWrap, style.FontColor, style.FillColor, 2, true, false, null, "", null);
        }

        /// <summary>
        /// Draws the cell for a Break Contact
        /// </summary>
        /// <param name="style">style</param>
        /// <param name="lineColor">color</param>
        public void DrawBreakContact(TableCell.Style style, Color lineColor)
        {
            double fontHeight = style.FontHeight;
            if (fontHeight < 0)
                fontHeight = GraphicObject.TextShape.FONT_HEIGHT_DEFAULT;
            int spcL = (int)(fontHeight / 3);
            // Here the leads sit at y 18 and the blade runs from (15, 18) to (33, 28); an extra
            // vertical at x 30 from y 18 to 29 closes the right side, and the labels move up to y
            // 3.
            double unitX = Width / UNITS_X;
            double x2 = 15.0 * unitX;
            double x3 = 30.0 * unitX;
            double x4 = 33.0 * unitX;
            double x5 = UNITS_X * unitX;
            double unitY = Height / UNITS_Y;
            double y1 = 3 * unitY;
            double y2 = 18 * unitY;
            double y3 = 28 * unitY;
            double y4 = 29 * unitY;
            double txtwx = 23 * unitX;
            double txtwy = 22 * unitX;
            double txthy = 15 * unitY;

            // Orizontale
            AddLine(0, y2, x2, y2, 1.0, System.Drawing.Drawing2D.DashStyle.Solid, lineColor, 1);
            // Verticale
            AddLine(x2, y2, x4, y3, 1.0, System.Drawing.Drawing2D.DashStyle.Solid, lineColor, 1);
            // Orizontale destra
            AddLine(x3, y2, x5, y2, 1.0, System.Drawing.Drawing2D.DashStyle.Solid, lineColor, 1);
            // Verticale parallela all'asse delle  y
            AddLine(x3, y2, x3, y4, 1.0, System.Drawing.Drawing2D.DashStyle.Solid, lineColor, 1);

            // Sistema .. iniziale
            AddText(0, y1, txtwy, txthy, this.Contact.Pin1, style.FontName, style.FontHeight, style.FontStyle, GraphicObject.TextShape.Alignment.Left | GraphicObject.TextShape.Alignment.Bottom, style.WordWrap, style.FontColor, style.FillColor, 2, true, false, null, "", null);
            // peding .. finale
            AddText(txtwx, y1, txtwy + spcL, txthy, this.Contact.Pin2, style.FontName, style.FontHeight, style.FontStyle, GraphicObject.TextShape.Alignment.Right | GraphicObject.TextShape.Alignment.Bottom, style.WordWrap, style.FontColor, style.FillColor, 2, true, false, null, "", null);
        }

        /// <summary>
        /// Draws the cell for a Change-over Contact
        /// </summary>
        /// <param name="style">style</param>
        /// <param name="lineColor">color</param>
        public void DrawChangeoverContact(TableCell.Style style, Color lineColor)
        {
            double fontHeight = style.FontHeight;
            if (fontHeight < 0)
                fontHeight = GraphicObject.TextShape.FONT_HEIGHT_DEFAULT;
            int spcL = (int)(fontHeight / 3);
            // The left lead and lower right lead sit at y 30 and the blade runs from (15, 30) to
            // (33, 20); the upper right lead at y 15 drops along x 30 to y 25.
            double unitX = Width / UNITS_X;
            double x2 = 15.0 * unitX;
            double x3 = 30.0 * unitX;
            double x4 = 33.0 * unitX;
            double x5 = UNITS_X * unitX;
            double unitY = Height / UNITS_Y;
            double y1 = 15 * unitY;
            double y2 = 20 * unitY;
            double y3 = 25 * unitY;
            double y4 = 30 * unitY;
            double txtwx = 23 * unitX;
            double txtwy = 22 * unitX;
            double txthy = 15 * unitY;

            // Orizontale
            AddLine(0, y4, x2, y4, 1.0, System.Drawing.Drawing2D.DashStyle.Solid, lineColor, 1);
            // Verticale
            AddLine(x2, y4, x4, y2, 1.0, System.Drawing.Drawing2D.DashStyle.Solid, lineColor, 1);
            // Orizontale destra
            AddLine(x3, y1, x5, y1, 1.0, System.Drawing.Drawing2D.DashStyle.Solid, lineColor, 1);
            // Verticale parallela all'asse delle  y
            AddLine(x3, y1, x3, y3, 1.0, System.Drawing.Drawing2D.DashStyle.Solid, lineColor, 1);
            // Orizontale destra
            AddLine(x3, y4, x5, y4, 1.0, System.Drawing.Drawing2D.DashStyle.Solid, lineColor, 1);

            // Sistema .. iniziale
            AddText(0, y1, txtwy, txthy, this.Contact.Pin1, style.FontName, style.FontHeight, style.FontStyle, GraphicObject.TextShape.Alignment.Left | GraphicObject.TextShape.Alignment.Bottom, style.WordWrap, style.FontColor, style.FillColor, 2, true, false, null, "", null);
            // peding .. finale
            AddText(txtwx, 0, txtwy + spcL, txthy, Contact.Pin2, style.FontName, style.FontHeight, style.FontStyle, GraphicObject.TextShape.Alignment.Right | GraphicObject.TextShape.Alignment.Bottom, style.WordWrap, style.FontColor, style.FillColor, 2, true, false, null, "", null);
            // Pin2 labels the upper right lead from y 0, and Pin3 the lower one from y 15, level
            // with Pin1 on the left.
            AddText(txtwx, y1, txtwy + spcL, txthy, Contact.Pin3, style.FontName, style.FontHeight, style.FontStyle, GraphicObject.TextShape.Alignment.Right | GraphicObject.TextShape.Alignment.Bottom, style.WordWrap, style.FontColor, style.FillColor, 2, true, false, null, "", null);
        }

        // Ritorna la distanza dell'inizio dell'incidenza, dal bordo superiore della cella
        // da cui dipende anche l'altezza della cella.
        private double GetDependencyStartY()
        {
            // The offsets are in the same 32-unit vertical grid and scale like the drawing: with
            // Height 64 a make contact returns 16.8333333333 × 2 ≈ 33.67. Any other type returns
            // 0.
            double unit = Height / UNITS_Y;
            double dim = 0;

            if (Contact.ContactType == Contact.Type.Make)
                // Partendo dall'alto la linea inizia a 16,8333333333
                dim = 16.8333333333;
            else if (Contact.ContactType == Contact.Type.Break)
                // Partendo dall'alto la linea inizia a 22,16666666667
                dim = 22.1666666667;
            else if (Contact.ContactType == Contact.Type.Changeover)
                // Partendo dall'alto la linea inizia a 25,8333333333
                dim = 25.8333333333;

            return dim * unit;
        }

        /// <summary>
        /// Draws a cell using the specified graphics
        /// </summary>
        public override void BuildShapes()
        {
            // Shapes are rebuilt on every call, so clearing first keeps repeated builds from
            // stacking duplicate lines and labels.
            ClearShapes();

            // Setting the style
            Style descrCompEffective = parentTable.GetStyle("conn-descr");
            if (descrCompEffective == null)
                descrCompEffective = new Style("");
            if (descrCompEffective.FontColor == Color.Transparent)
                descrCompEffective.FontColor = Color.Black;
            // Transparent font or grid colours fall back to black. A contact of a type other than
            // the three below gets no symbol, only highlight, dependency line and borders.
            Color lineColor = (descrCompEffective.GridColor != Color.Transparent ? descrCompEffective.GridColor : Color.Black);

            // Multifilare, Normalmente Aperto
            if (Contact.ContactType == Contact.Type.Make)
                DrawMakeContact(descrCompEffective, lineColor);
            else if (Contact.ContactType == Contact.Type.Break)
                DrawBreakContact(descrCompEffective, lineColor);
            else if (Contact.ContactType == Contact.Type.Changeover)
                DrawChangeoverContact(descrCompEffective, lineColor);

            // Same rule as in text cells: Marked XOR RubberMarked under GlobalOption, Marked OR
            // RubberMarked otherwise; the rectangle is gray at alpha 128 over the whole cell.
            if ((!GraphicObject.GlobalOption && (Marked || RubberMarked)) ||
                (GraphicObject.GlobalOption && !Marked && RubberMarked) ||
                (GraphicObject.GlobalOption && Marked && !RubberMarked))
            {
                Color clr = Color.FromArgb(128, 128, 128, 128);
                AddRectangle(0, 0, Width, Height, System.Drawing.Drawing2D.DashStyle.Solid, Color.Transparent, clr, 2);
            }

            // Only the first cell of a vertical run of contact cells draws the dashed line for the
            // whole run, so it is not drawn twice.
            Table t = parentTable;

            // Dependent contact to be draw only for the first row
            if (Row == 0 || !(t.getCell(Row - 1, Column) is CellContact))
            {
                // Draw the connections between different dependent contacts
                double startY = GetDependencyStartY();
                // endY, measured from this cell's top, sums this cell's height and each following
                // contact cell's height. It then drops the last height added, so it ends at the
                // top of the run's last cell, while i steps back to that row.
                double endY = this.Height;
                double otherCondenserHeight = 0;
                int i = Row + 1;
                for (; i < parentTable.Rows; i++)
                {
                    TableCell otherCondenser = t.getCell(i, this.Column);
                    if (!(otherCondenser is CellContact)) break;
                    otherCondenserHeight = otherCondenser.Height;
                    endY += otherCondenserHeight;
                }
                endY -= otherCondenserHeight;
                i--;
                // When the next row holds no contact cell, or this is the last row, i returns to
                // Row and no line is drawn.
                if (i != Row)
                {
                    // Adding the last cell's own start offset makes the line meet its symbol. Take
                    // make contacts in rows 2 to 4, each 32 high: startY is 16.83, and endY grows
                    // from 32 to 96, falls back to 64 and ends at 80.83.
                    endY += ((CellContact)t.getCell(i, this.Column)).GetDependencyStartY();

                    this.AddLine(Width / 2, startY, Width / 2, endY, 1, System.Drawing.Drawing2D.DashStyle.Dash, lineColor, 1);
                }
            }

            DrawBorders(descrCompEffective);
        }
    }
}
