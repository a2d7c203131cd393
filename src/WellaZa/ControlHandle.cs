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
    public class ControlHandle : GraphicObject
    {
        public ControlHandle(double x, double y)
        {
            X = x;
            Y = y;
            Width = 100.0;
            Height = 100.0;
            BuildShapes();
        }
        public ControlHandle()
        {
            X = 0.0;
            Y = 0.0;
            Width = 1.0;
            Height = 1.0;
            BuildShapes();
        }

        //draw the control handle
        public override void BuildShapes()
        {
            BuildShapes(0.0, 0.0);
            base.BuildShapes();
        }

        //draw the control handle
        public void BuildShapes(double xOffset, double yOffset)
        {
            ClearShapes();
            // Fill is gray when the selected flag and the rubber mark disagree while
            // GraphicObject.GlobalOption is set, or when either is set while it is clear. A rubber band can
            // then preview a toggle before mouse-up commits it.
            if ((!GraphicObject.GlobalOption && (Marked || RubberMarked)) || (GraphicObject.GlobalOption && !Marked && RubberMarked) || (GraphicObject.GlobalOption && Marked && !RubberMarked))
                AddRectangle(xOffset, yOffset, Width, Height, DashStyle.Solid, Color.Black, Color.Gray, 1);
            else
                AddRectangle(xOffset, yOffset, Width, Height, DashStyle.Solid, Color.Black, Color.Transparent, 1);
        }

        //process the mouse-down of a control handle			
        public override int OnMouseDown_(MouseEventArgs args, ref bool joinCall)
        {
            GraphicObject.Positions position = getPositions(args.X, args.Y, 1.0);
            // Clicks outside the handle leave its state alone and ask for no redraw.
            if ((position & GraphicObject.Positions.Inside) == 0) return 0;

            int redraw = 0;
            // In this mode a click toggles selection. Otherwise an unselected handle clears the
            // other selection first and becomes the only selected one, and a click on an already
            // selected handle changes nothing.
            if (GraphicObject.IsControlPressed())
            {
                Marked = !Marked;
                redraw = 1;
            }
            else
            {
                if (!Marked)
                {
                    UnmarkAll();
                    Marked = true;
                    redraw = 1;
                }
            }
            if (Marked)
                SetDraggedObject(args.X, args.Y, position);
            if (redraw != 0)
                GetRoot().BuildShapes();
            return redraw;
        }
        //process the mouse-up of a control handle			
        public override int OnMouseUp_(MouseEventArgs args, ref bool joinCall)
        {
            double x, y;
            GraphicObject.Positions position;
            GraphicObject master = getDraggedObject(out x, out y, out position);
            if (master != null)
            {
                if (Marked)
                {
                    // Movement of half a pixel or less on either axis counts as a click, so the
                    // handle does not creep by rounding.
                    if ((Math.Abs(args.X - x) > 0.5) || (Math.Abs(args.Y - y) > 0.5))
                    {
                        // The drag offset is committed to the position here. During the move it
                        // was only drawn as an offset.
                        X += args.X - x; Y += args.Y - y;

                        BuildShapes();

                        return 1;
                    }
                }
            }
            else if (GraphicObject.CurrentMode == GraphicObject.Mode.RubberBand)
            {
                // The rubber band ends here. With GraphicObject.GlobalOption set, marked handles toggle;
                // without it, selection becomes exactly the marked set.
                if (GraphicObject.GlobalOption)
                {
                    if (RubberMarked)
                        Marked = !Marked;
                }
                else
                    Marked = RubberMarked;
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
            GraphicObject master = getDraggedObject(out x1, out x2, out investigatePosition);
            if (master != null)
            {
                if (Marked)
                {
                    if ((Math.Abs(x - x1) > 0.5) || (Math.Abs(y - x2) > 0.5))
                    {
                        // The handle is drawn at the offset without changing X and Y. The move is
                        // applied on mouse-up.
                        BuildShapes(x - x1, y - x2);
                        return 1;
                    }
                }
            }
            else if (GraphicObject.CurrentMode == GraphicObject.Mode.RubberBand)
                redraw = UpdateRubberMarked();

            return redraw;
        }
    }
}
