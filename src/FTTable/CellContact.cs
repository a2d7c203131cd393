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
        private const double UNITS_Y = 32.0;
        private const double UNITS_X = 45.0;
        private const double UNITS_SPACE = 3;
        private Contact m_contact;

        public Contact _f3c51_ { get { return m_contact; } }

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
        public void _f3c55_(TableCell.Style style, Color lineColor)
        {
            double fontHeight = style.FontHeight;
            if (fontHeight < 0)
                fontHeight = _c1f5_._c1fb_.FONT_HEIGHT_DEFAULT;
            // A third of the font height widens the right-hand label; with the default used when
            // the style height is negative.
            int spcL = (int)(fontHeight / 3);
            // Drawing coordinates are a 45 by 32 unit grid scaled to the cell, so the symbol
            // stretches with the cell size.
            double unitX = Width / UNITS_X;
            double x2 = 15.0 * unitX;
            double x3 = 30.0 * unitX;
            // The moving contact ends at 33 units, past the fixed contact at 30, so the blade
            // visibly crosses it.
            double x4 = 33.0 * unitX;
            double x5 = UNITS_X * unitX;
            double unitY = Height / UNITS_Y;
            double y1 = 6 * unitY;
            double y2 = 11 * unitY;
            double y3 = 21 * unitY;
            double txtwx = 23 * unitX;
            double txtwy = 22 * unitX;
            double txthy = 15 * unitY;

            // Orizontale
            _f393a_(0, y3, x2, y3, 1.0, System.Drawing.Drawing2D.DashStyle.Solid, lineColor, 1);
            // Verticale
            _f393a_(x2, y3, x4, y2, 1.0, System.Drawing.Drawing2D.DashStyle.Solid, lineColor, 1);
            // Orizontale destra
            _f393a_(x3, y3, x5, y3, 1.0, System.Drawing.Drawing2D.DashStyle.Solid, lineColor, 1);

            // Sistema .. iniziale
            _f393d_(0, y1, txtwy, txthy, this._f3c51_.Pin1, style.FontName, style.FontHeight, style.FontStyle, _c1f5_._c1fb_.Alignment.Left | _c1f5_._c1fb_.Alignment.Bottom, style._f3956_, style.FontColor, style._f3957_, 2, true, false, null, "", null);
            // peding .. finale
            _f393d_(txtwx, y1, txtwy + spcL, txthy, _f3c51_.Pin2, style.FontName, style.FontHeight, style.FontStyle, _c1f5_._c1fb_.Alignment.Right | _c1f5_._c1fb_.Alignment.Bottom, style._f3956_, style.FontColor, style._f3957_, 2, true, false, null, "", null);
        }

        /// <summary>
        /// Draws the cell for a Break Contact
        /// </summary>
        /// <param name="style">style</param>
        /// <param name="lineColor">color</param>
        public void _f3c5c_(TableCell.Style style, Color lineColor)
        {
            double fontHeight = style.FontHeight;
            if (fontHeight < 0)
                fontHeight = _c1f5_._c1fb_.FONT_HEIGHT_DEFAULT;
            int spcL = (int)(fontHeight / 3);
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
            _f393a_(0, y2, x2, y2, 1.0, System.Drawing.Drawing2D.DashStyle.Solid, lineColor, 1);
            // Verticale
            _f393a_(x2, y2, x4, y3, 1.0, System.Drawing.Drawing2D.DashStyle.Solid, lineColor, 1);
            // Orizontale destra
            _f393a_(x3, y2, x5, y2, 1.0, System.Drawing.Drawing2D.DashStyle.Solid, lineColor, 1);
            // Verticale parallela all'asse delle  y
            _f393a_(x3, y2, x3, y4, 1.0, System.Drawing.Drawing2D.DashStyle.Solid, lineColor, 1);

            // Sistema .. iniziale
            _f393d_(0, y1, txtwy, txthy, this._f3c51_.Pin1, style.FontName, style.FontHeight, style.FontStyle, _c1f5_._c1fb_.Alignment.Left | _c1f5_._c1fb_.Alignment.Bottom, style._f3956_, style.FontColor, style._f3957_, 2, true, false, null, "", null);
            // peding .. finale
            _f393d_(txtwx, y1, txtwy + spcL, txthy, this._f3c51_.Pin2, style.FontName, style.FontHeight, style.FontStyle, _c1f5_._c1fb_.Alignment.Right | _c1f5_._c1fb_.Alignment.Bottom, style._f3956_, style.FontColor, style._f3957_, 2, true, false, null, "", null);
        }

        /// <summary>
        /// Draws the cell for a Change-over Contact
        /// </summary>
        /// <param name="style">style</param>
        /// <param name="lineColor">color</param>
        public void _f3c5d_(TableCell.Style style, Color lineColor)
        {
            double fontHeight = style.FontHeight;
            if (fontHeight < 0)
                fontHeight = _c1f5_._c1fb_.FONT_HEIGHT_DEFAULT;
            int spcL = (int)(fontHeight / 3);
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
            _f393a_(0, y4, x2, y4, 1.0, System.Drawing.Drawing2D.DashStyle.Solid, lineColor, 1);
            // Verticale
            _f393a_(x2, y4, x4, y2, 1.0, System.Drawing.Drawing2D.DashStyle.Solid, lineColor, 1);
            // Orizontale destra
            _f393a_(x3, y1, x5, y1, 1.0, System.Drawing.Drawing2D.DashStyle.Solid, lineColor, 1);
            // Verticale parallela all'asse delle  y
            _f393a_(x3, y1, x3, y3, 1.0, System.Drawing.Drawing2D.DashStyle.Solid, lineColor, 1);
            // Orizontale destra
            _f393a_(x3, y4, x5, y4, 1.0, System.Drawing.Drawing2D.DashStyle.Solid, lineColor, 1);

            // Sistema .. iniziale
            _f393d_(0, y1, txtwy, txthy, this._f3c51_.Pin1, style.FontName, style.FontHeight, style.FontStyle, _c1f5_._c1fb_.Alignment.Left | _c1f5_._c1fb_.Alignment.Bottom, style._f3956_, style.FontColor, style._f3957_, 2, true, false, null, "", null);
            // peding .. finale
            _f393d_(txtwx, 0, txtwy + spcL, txthy, _f3c51_.Pin2, style.FontName, style.FontHeight, style.FontStyle, _c1f5_._c1fb_.Alignment.Right | _c1f5_._c1fb_.Alignment.Bottom, style._f3956_, style.FontColor, style._f3957_, 2, true, false, null, "", null);
            _f393d_(txtwx, y1, txtwy + spcL, txthy, _f3c51_.Pin3, style.FontName, style.FontHeight, style.FontStyle, _c1f5_._c1fb_.Alignment.Right | _c1f5_._c1fb_.Alignment.Bottom, style._f3956_, style.FontColor, style._f3957_, 2, true, false, null, "", null);
        }

        // Ritorna la distanza dell'inizio dell'incidenza, dal bordo superiore della cella
        // da cui dipende anche l'altezza della cella.
        private double GetDependencyStartY()
        {
            double unit = Height / UNITS_Y;
            double dim = 0;

            // An unknown contact type leaves the offset at 0, so the dashed line starts at the top
            // of the cell.
            if (_f3c51_._f3be5_ == Contact.Type.Make)
                // Partendo dall'alto la linea inizia a 16,8333333333
                dim = 16.8333333333;
            else if (_f3c51_._f3be5_ == Contact.Type.Break)
                // Partendo dall'alto la linea inizia a 22,16666666667
                dim = 22.1666666667;
            else if (_f3c51_._f3be5_ == Contact.Type.Changeover)
                // Partendo dall'alto la linea inizia a 25,8333333333
                dim = 25.8333333333;

            return dim * unit;
        }

        /// <summary>
        /// Draws a cell using the specified graphics
        /// </summary>
        public override void _f3979_()
        {
            _f3939_();

            // Setting the style
            Style descrCompEffective = parentTable.GetStyle("conn-descr");
            // A missing "conn-descr" style falls back to a new blank style so drawing can go on.
            if (descrCompEffective == null)
                descrCompEffective = new Style("");
            // A transparent font colour would make the labels invisible, so it is forced to black.
            if (descrCompEffective.FontColor == Color.Transparent)
                descrCompEffective.FontColor = Color.Black;
            Color lineColor = (descrCompEffective.GridColor != Color.Transparent ? descrCompEffective.GridColor : Color.Black);

            // Multifilare, Normalmente Aperto
            if (_f3c51_._f3be5_ == Contact.Type.Make)
                _f3c55_(descrCompEffective, lineColor);
            else if (_f3c51_._f3be5_ == Contact.Type.Break)
                _f3c5c_(descrCompEffective, lineColor);
            else if (_f3c51_._f3be5_ == Contact.Type.Changeover)
                _f3c5d_(descrCompEffective, lineColor);

            if ((!_c1f5_._f392d_ && (_f392c_ || RubberMarked)) ||
                (_c1f5_._f392d_ && !_f392c_ && RubberMarked) ||
                (_c1f5_._f392d_ && _f392c_ && !RubberMarked))
            {
                Color clr = Color.FromArgb(128, 128, 128, 128);
                _f393b_(0, 0, Width, Height, System.Drawing.Drawing2D.DashStyle.Solid, Color.Transparent, clr, 2);
            }

            Table t = parentTable;

            // Dependent contact to be draw only for the first row
            if (Row == 0 || !(t.getCell(Row - 1, Column) is CellContact))
            {
                // Draw the connections between different dependent contacts
                double startY = GetDependencyStartY();
                double endY = this.Height;
                double otherCondenserHeight = 0;
                // Sums the heights of the contacts below; the last cell's height is removed after
                // the loop so the line ends at the start of that cell's symbol rather than the
                // cell bottom.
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
                // A lone contact has no dependents, so no dashed line is drawn.
                if (i != Row)
                {
                    endY += ((CellContact)t.getCell(i, this.Column)).GetDependencyStartY();

                    this._f393a_(Width / 2, startY, Width / 2, endY, 1, System.Drawing.Drawing2D.DashStyle.Dash, lineColor, 1);
                }
            }

            _f3c7c_(descrCompEffective);
        }
    }
}
