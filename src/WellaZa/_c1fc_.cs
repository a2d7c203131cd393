using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WellaZa
{
    /// <summary>
    /// Rectangular handle drawn as a black outline whose fill is gray while it shows as selected
    /// and transparent otherwise.
    /// </summary>
    public class _c1fc_ : _c1f5_
    {
        public _c1fc_(double x, double y)
        {
            X = x;
            Y = y;
            Width = 100.0;
            Height = 100.0;
            _f3979_();
        }
        public _c1fc_()
        {
            X = 0.0;
            Y = 0.0;
            Width = 1.0;
            Height = 1.0;
            _f3979_();
        }

        //draw the control handle
        public override void _f3979_()
        {
            _f3979_(0.0, 0.0);
            base._f3979_();
        }

        //draw the control handle
        public void _f3979_(double xOffset, double yOffset)
        {
            _f3939_();
            // Fill is gray when the selected flag and the rubber mark disagree while
            // _c1f5_._f392d_ is set, or when either is set while it is clear. A rubber band can
            // then preview a toggle before mouse-up commits it.
            if ((!_c1f5_._f392d_ && (_f392c_ || RubberMarked)) || (_c1f5_._f392d_ && !_f392c_ && RubberMarked) || (_c1f5_._f392d_ && _f392c_ && !RubberMarked))
                _f393b_(xOffset, yOffset, Width, Height, DashStyle.Solid, Color.Black, Color.Gray, 1);
            else
                _f393b_(xOffset, yOffset, Width, Height, DashStyle.Solid, Color.Black, Color.Transparent, 1);
        }

        //process the mouse-down of a control handle			
        public override int OnMouseDown_(MouseEventArgs args, ref bool joinCall)
        {
            _c1f5_.Positions position = getPositions(args.X, args.Y, 1.0);
            // Clicks outside the handle leave its state alone and ask for no redraw.
            if ((position & _c1f5_.Positions.Inside) == 0) return 0;

            int redraw = 0;
            // In this mode a click toggles selection. Otherwise an unselected handle clears the
            // other selection first and becomes the only selected one, and a click on an already
            // selected handle changes nothing.
            if (_c1f5_._f3977_())
            {
                _f392c_ = !_f392c_;
                redraw = 1;
            }
            else
            {
                if (!_f392c_)
                {
                    _f393f_();
                    _f392c_ = true;
                    redraw = 1;
                }
            }
            if (_f392c_)
                _f3934_(args.X, args.Y, position);
            if (redraw != 0)
                GetRoot()._f3979_();
            return redraw;
        }
        //process the mouse-up of a control handle			
        public override int OnMouseUp_(MouseEventArgs args, ref bool joinCall)
        {
            double x, y;
            _c1f5_.Positions position;
            _c1f5_ master = getDraggedObject(out x, out y, out position);
            if (master != null)
            {
                if (_f392c_)
                {
                    // Movement of half a pixel or less on either axis counts as a click, so the
                    // handle does not creep by rounding.
                    if ((Math.Abs(args.X - x) > 0.5) || (Math.Abs(args.Y - y) > 0.5))
                    {
                        // The drag offset is committed to the position here. During the move it
                        // was only drawn as an offset.
                        X += args.X - x; Y += args.Y - y;

                        _f3979_();

                        return 1;
                    }
                }
            }
            else if (_c1f5_._f3928_ == _c1f5_.Mode.RubberBand)
            {
                // The rubber band ends here. With _c1f5_._f392d_ set, marked handles toggle;
                // without it, selection becomes exactly the marked set.
                if (_c1f5_._f392d_)
                {
                    if (RubberMarked)
                        _f392c_ = !_f392c_;
                }
                else
                    _f392c_ = RubberMarked;
            }
            // The mark is cleared on every mouse-up so the next rubber band starts fresh.
            RubberMarked = false;
            return 0;
        }
        //process the mouse-move of a control handle			
        public override int OnMouseMove_(double x, double y, ref bool joinCall)
        {
            int redraw = 0;
            double x1, x2;
            Positions investigatePosition;
            _c1f5_ master = getDraggedObject(out x1, out x2, out investigatePosition);
            if (master != null)
            {
                if (_f392c_)
                {
                    if ((Math.Abs(x - x1) > 0.5) || (Math.Abs(y - x2) > 0.5))
                    {
                        // The handle is drawn at the offset without changing X and Y. The move is
                        // applied on mouse-up.
                        _f3979_(x - x1, y - x2);
                        return 1;
                    }
                }
            }
            else if (_c1f5_._f3928_ == _c1f5_.Mode.RubberBand)
                redraw = _f3975_();

            return redraw;
        }
    }
}
