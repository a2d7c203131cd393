/*
 * Fills the fields of a Primitive struct so that it describes one drawable shape: a rectangle,
 * image, circle, ellipse, arc, elliptical arc, text block or marker. Short overloads convert
 * corner pairs, rectangles or enum alignments into the argument list of a fuller overload, which
 * normalizes the input before storing it. Negative sizes move the origin, negative radii mirror
 * the angles, and near-equal radii turn the shape into a simpler type. The static _f15bd_ method
 * builds the geometry of a line-end cap at a point by scaling, rotating and translating it in
 * stages, then fills it as a polygon or draws it as a line. Every drawing helper checks the shared
 * SharedResources._f2515_ object first: when it is non-null the geometry is handed to it and
 * nothing is drawn on the Graphics, otherwise GDI+ draws with coordinates rounded to whole pixels.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using GalriVia;

namespace GalriVia
{
    /// <summary>
    /// FTs are the base coponents of the Elbero standard engineering drawing package.
    /// FTComponent defines the generic interface thru which all FTs define themselves and their behavior.
    /// </summary>
    public partial class FTComponent : FTObject, IEnumerable
    {
        public partial class ComponentGraphics
        {
            public partial class GraphicsLayer
            {
                public partial struct Primitive
                {
                    /// <summary>
                    /// Short rectangle overload that passes line_col as both the line color and the
                    /// second background color, and leaves the gradient direction at None.
                    /// </summary>
                    public bool _f27b0_(PointD p, SizeD s, double thick, Color fill_col, Color line_col, LineStyle sty) { return _f27b0_(p, s, thick, fill_col, line_col, line_col, sty); }

                    /// <summary>
                    /// Builds a rectangle so that x1,y1 is always the corner with the smaller
                    /// coordinates and w,h are never negative. Only the line color and the second
                    /// background color go through SharedResources._f25bb_; fill_col is stored as
                    /// given. The method always returns true.
                    /// </summary>
                    public bool _f27b0_(PointD p, SizeD s, double thick, Color fill_col, Color line_col, Color bg_col2, LineStyle sty, GratientDirection lin_grad = GratientDirection.None)
                    {
                        type = ShapeType.Rectangle;
                        x1 = p.X;
                        y1 = p.Y;
                        w = s.Width;
                        // A negative width means the size was measured leftward from p, so the
                        // origin moves back by that amount; for example p.X=10 and Width=-4 give
                        // x1=6 and w=4. Height is handled the same way on the next lines.
                        if (w < 0) { x1 += w; w = -w; }
                        h = s.Height;
                        if (h < 0) { y1 += h; h = -h; }
                        thickness = thick;
                        _f24eb_ = fill_col;
                        _f20b0_ = SharedResources._f25bb_(line_col);
                        bg_color2 = SharedResources._f25bb_(bg_col2);
                        style = sty;
                        _f27a3_ = lin_grad;
                        return (true);
                    }

                    /// <summary>
                    /// Turns two opposite corners into an origin and a signed size. p2 may lie left
                    /// of or above p1, because the full overload fixes negative sizes; p1=(5,5) and
                    /// p2=(2,8) give size (-3,3), which becomes x1=2, w=3, y1=5, h=3.
                    /// </summary>
                    public bool _f27b0_(PointD p1, PointD p2, double thick, Color fill_col, Color line_col, LineStyle sty) { return _f27b0_(p1, new SizeD(p2.X - p1.X, p2.Y - p1.Y), thick, fill_col, line_col, line_col, sty); }

                    /// <summary>
                    /// Takes the origin and extent of the rectangle and uses the line color as the
                    /// second background color too.
                    /// </summary>
                    public bool _f27b0_(RectangleD r, double thick, Color fill_col, Color line_col, LineStyle sty) { return _f27b0_(r.Origin, r.Extent, thick, fill_col, line_col, line_col, sty); }

                    /// <summary>
                    /// Stores an image shape: the same origin and size normalization as the
                    /// rectangle, the image path string, and the link flag in _f90e_. The fill is
                    /// set to Color.Transparent, and thickness, colors and style are left
                    /// untouched.
                    /// </summary>
                    public bool _f27b1_(string image_file, PointD p, SizeD s, bool link)
                    {
                        type = ShapeType._e15f_;
                        x1 = p.X;
                        y1 = p.Y;
                        w = s.Width;
                        if (w < 0) { x1 += w; w = -w; }
                        h = s.Height;
                        if (h < 0) { y1 += h; h = -h; }
                        _f90e_ = link;
                        image_link = image_file;
                        _f24eb_ = Color.Transparent;
                        return (true);
                    }

                    /// <summary>
                    /// Corner-pair form of the image setter; the signed size it builds is
                    /// normalized by the overload it calls.
                    /// </summary>
                    public bool _f27b1_(string image_file, PointD p1, PointD p2, bool link) { return _f27b1_(image_file, p1, new SizeD(p2.X - p1.X, p2.Y - p1.Y), link); }

                    /// <summary>
                    /// Stores a circle with both radius fields set to the absolute radius, so a
                    /// radius of -3 gives r1 = _f2797_ = 3. Both cap fields are cleared to
                    /// CAP_NONE, and _f27a6_ holds the inverse of hide_mark, so the default true
                    /// stores false.
                    /// </summary>
                    public bool _f27b2_(PointD p, double rad, double thick, Color fill_col, Color line_col, LineStyle sty, bool hide_mark = true)
                    {
                        type = ShapeType.Circle;
                        x1 = p.X;
                        y1 = p.Y;
                        r1 = Math.Abs(rad);
                        _f2797_ = r1;
                        thickness = thick;
                        _f24eb_ = fill_col;
                        _f20b0_ = SharedResources._f25bb_(line_col);
                        style = sty;
                        _f265d_ = _f265c_ = LineCapStyle.CAP_NONE;
                        _f27a6_ = !hide_mark;
                        return (true);
                    }

                    /// <summary>
                    /// Stores an ellipse from two absolute radii and a rotation angle. When
                    /// FTCompare.NearlyEqual finds the radii equal, the type is downgraded to
                    /// Circle, but Rotation is still stored. Caps are cleared as for a circle.
                    /// </summary>
                    public bool _f27b3_(PointD p, double rad1, double rad2, double rot_ang, double thick, Color fill_col, Color line_col, LineStyle sty, bool hide_mark = true)
                    {
                        type = ShapeType.Ellipse;
                        x1 = p.X;
                        y1 = p.Y;
                        r1 = Math.Abs(rad1);
                        _f2797_ = Math.Abs(rad2);
                        if (FTCompare.NearlyEqual(r1, _f2797_)) type = ShapeType.Circle;
                        Rotation = rot_ang;
                        thickness = thick;
                        _f24eb_ = fill_col;
                        _f20b0_ = SharedResources._f25bb_(line_col);
                        style = sty;
                        _f265d_ = _f265c_ = LineCapStyle.CAP_NONE;
                        _f27a6_ = !hide_mark;
                        return (true);
                    }

                    /// <summary>
                    /// Stores a circular arc. A negative radius is made positive and both angles
                    /// are turned by 180 degrees, because 360-(180-a) equals a+180: rad=-5, start
                    /// 30 and end 90 give StartAngle 210 and end 270. The results are not wrapped
                    /// here, so a start of 270 becomes 450. The start and end cap styles go to
                    /// _f265c_ and _f265d_.
                    /// </summary>
                    public bool _f27b4_(PointD p, double rad, double start_ang, double end_ang, double thick, Color fill_col, Color line_col, LineStyle sty, LineCapStyle start, LineCapStyle end_c, bool hide_mark = true)
                    {
                        type = ShapeType.Arc;
                        x1 = p.X;
                        y1 = p.Y;
                        r1 = rad;
                        _f2797_ = rad;
                        StartAngle = start_ang;
                        end = end_ang;
                        if (rad < 0)
                        {
                            r1 = -r1;
                            _f2797_ = -_f2797_;
                            StartAngle = 360 - (180 - start_ang);
                            end = 360 - (180 - end_ang);
                        }
                        thickness = thick;
                        _f24eb_ = fill_col;
                        _f20b0_ = SharedResources._f25bb_(line_col);
                        style = sty;
                        _f265c_ = start;
                        _f265d_ = end_c;
                        _f27a6_ = !hide_mark;
                        return (true);
                    }

                    /// <summary>
                    /// Stores an elliptical arc with radii r1 and _f2797_, start and end angles and
                    /// a rotation. A negative radius mirrors the arc across one axis and swaps
                    /// start with end, so the arc keeps its direction after the reflection. When
                    /// the two radii come out almost equal, the shape becomes a plain circular arc
                    /// with the rotation folded into its angles.
                    /// </summary>
                    public bool _f27b5_(PointD p, double rad1, double rad2, double start_ang, double end_ang, double rot_ang, double thick, Color fill_col, Color line_col, LineStyle sty, LineCapStyle start, LineCapStyle end_c, bool hide_mark = true)
                    {
                        type = ShapeType._e160_;
                        x1 = p.X;
                        y1 = p.Y;
                        r1 = rad1;
                        _f2797_ = rad2;
                        StartAngle = start_ang;
                        end = end_ang;
                        // A negative first radius mirrors across the vertical axis: the new start
                        // is 180-end and the new end is 180-start. For example start 30 and end 90
                        // become 90 and 150.
                        if (r1 < 0)
                        {
                            r1 = -r1;
                            StartAngle = 180 - end_ang;
                            end = 180 - start_ang;
                        }
                        // A negative second radius mirrors across the horizontal axis: the new
                        // start is 360-end and the new end is 360-start. The parameters are first
                        // reloaded from the fields so that this step works on the output of the
                        // first mirror rather than the original angles. Continuing the example, 90
                        // and 150 become 210 and 270.
                        if (_f2797_ < 0)
                        {
                            start_ang = StartAngle;
                            end_ang = end;
                            _f2797_ = -_f2797_;
                            StartAngle = 360 - end_ang;
                            end = 360 - start_ang;
                        }

                        // For equal radii the rotation cannot change the shape, only where the arc
                        // starts. It is therefore added to both angles, which are reduced below
                        // 360 by repeated subtraction, and Rotation is then stored as 0. For
                        // example start 300 with rotation 90 gives 390, then 30.
                        if (FTCompare.AlmostEqual(r1, _f2797_))
                        {
                            if (!FTCompare.IsZero(rot_ang))
                            {
                                StartAngle += rot_ang;
                                while (StartAngle >= 360) StartAngle -= 360;
                                end += rot_ang;
                                while (end >= 360) end -= 360;
                                rot_ang = 0;
                            }
                            type = ShapeType.Arc;
                        }
                        // For a true elliptical arc the rotation stays in Rotation and the angles
                        // stay relative to the unrotated ellipse.
                        Rotation = rot_ang;
                        thickness = thick;
                        _f24eb_ = fill_col;
                        _f20b0_ = SharedResources._f25bb_(line_col);
                        style = sty;
                        _f265c_ = start;
                        _f265d_ = end_c;
                        _f27a6_ = !hide_mark;
                        return (true);
                    }

                    /// <summary>
                    /// Stores a text block: font name and style, height, horizontal and vertical
                    /// alignment, the array of lines, rotation, two stretch factors, both colors
                    /// through SharedResources._f25bb_, and the flags. The position p is passed to
                    /// _f27f6_ last, after the alignment, height and lines are already in the
                    /// struct.
                    /// </summary>
                    public bool AddText(PointD p, string fname, FontStyle f_attribs, double height, HorizontalAlign hadj, VerticalAlign vadj, double rot_ang, double t_stretch, double l_stretch, Color fill_col, Color line_col, string[] txt, long flags)
                    {
                        type = ShapeType.Text;
                        font_name = fname;
                        _fade_ = f_attribs;
                        _f97_ = height;
                        _f2773_ = hadj;
                        _f2774_ = vadj;
                        Lines = txt;
                        Rotation = rot_ang;
                        _f2785_ = t_stretch;
                        _f27a9_ = l_stretch;
                        _f24eb_ = SharedResources._f25bb_(fill_col);
                        _f20b0_ = SharedResources._f25bb_(line_col);
                        _fac4_ = flags;
                        _f27f6_(p);
                        return (true);
                    }

                    /// <summary>
                    /// Convenience text overload that converts the ADJUSTMENTTYPE values with
                    /// _f2734_ and _f2735_, and uses 1.0 for both stretch factors and 0 for the
                    /// flags.
                    /// </summary>
                    public bool AddText(PointD p, string fname, FontStyle attribs, double height, ADJUSTMENTTYPE hadj, ADJUSTMENTTYPE vadj, double rot_ang, Color fill_col, Color line_col, string[] txt) { return AddText(p, fname, attribs, height, _f2734_(hadj), _f2735_(vadj), rot_ang, 1.0, 1.0, fill_col, line_col, txt, 0); }

                    /// <summary>
                    /// Stores a marker with only a position, a color and a comment string; the
                    /// other fields keep whatever values they had.
                    /// </summary>
                    public bool _f27b6_(PointD p, Color col, string str)
                    {
                        type = ShapeType.Marker;
                        x1 = p.X;
                        y1 = p.Y;
                        color = col;
                        comment = str;
                        return (true);
                    }


                    /// <summary>
                    /// Draws a line-end cap at point. Cap geometry is built in a local frame whose
                    /// tip is at the origin and which points along +x. It is then scaled by
                    /// l_scale_x/l_scale_y after an optional arrow_rot turn, rotated by l_rot and
                    /// scaled by scale_x/scale_y, rotated by rot, and finally offset by point.
                    /// Arrow caps are filled with a brush made from color, plug caps are drawn as a
                    /// line with the pen, and any other cap style returns without drawing.
                    /// </summary>
                    public static void _f15bd_(Graphics e, Pen ori_pen, Color color, PointD point, LineCapStyle cap, double scale_x, double scale_y, double l_scale_x, double l_scale_y, double thickness, double zoom, double arrow_rot, double rot, double l_rot, bool reverse, bool keep_scale, double size_factor)
                    {
                        
                        // Unless keep_scale is set, the outer scale is made uniform using the
                        // larger magnitude while each axis keeps its sign, so the cap is not
                        // squashed: scale (2,-0.5) becomes (2,-2). arrow_rot is passed through
                        // _c1b1_._f30f3_ with the absolute scales before the scales are changed.
                        if (!keep_scale)
                        {
                            arrow_rot = _c1b1_._f30f3_(arrow_rot, Math.Abs(scale_x), Math.Abs(scale_y));
                            double size = Math.Max(Math.Abs(scale_x), Math.Abs(scale_y));
                            scale_x = Math.Sign(scale_x) * size;
                            scale_y = Math.Sign(scale_y) * size;
                        }
                        
                        double px = point.X;
                        double py = point.Y;
                        double xs = Math.Abs(scale_x);
                        double ys = Math.Abs(scale_y);
                        Pen this_pen = ori_pen;
                        // A pen whose DashStyle is not Solid is swapped for SharedResources.GetPen
                        // with the same color and width. this_pen is used only for the plug line
                        // and as the source of the thickness below.
                        if (this_pen.DashStyle != DashStyle.Solid) this_pen = SharedResources.GetPen(ori_pen.Color, ori_pen.Width);

                        if (thickness < 1) thickness = 1;
                        // The thickness argument is replaced by the pen width divided by zoom, so
                        // it is measured in drawing units. For example, a 3-pixel pen at zoom 1.5
                        // gives 2.
                        thickness = this_pen.Width / zoom;

                        // When the FluidDrawV6 option reported by _f24ff_ is on, the three
                        // reversed arrow styles are drawn as their forward styles with swap_args
                        // set. With swap_args the arrow's base sits on the point and its tip lies
                        // a1 behind it, instead of the tip sitting on the point.
                        bool swap_args = false;
                        if (SharedResources._f24ff_(SharedResources._f24f9_.FluidDrawV6))
                        {
                            if (cap == LineCapStyle.CAP_ARROW1R)
                            {
                                cap = LineCapStyle.CAP_ARROW1;
                                swap_args = true;
                            }
                            if (cap == LineCapStyle.CAP_ARROW2R)
                            {
                                cap = LineCapStyle.CAP_ARROW2;
                                swap_args = true;
                            }
                            if (cap == LineCapStyle.CAP_ARROW3R)
                            {
                                cap = LineCapStyle.CAP_ARROW3;
                                swap_args = true;
                            }

                        }

                        switch (cap)
                        {
                            case LineCapStyle.CAP_ARROW1:
                            case LineCapStyle.CAP_ARROW2:
                            case LineCapStyle.CAP_ARROW3:
                                // k2 scales lengths along the line and k scales widths across it.
                                // Both equal zoom, and both turn negative when reverse is set,
                                // which flips the arrow to the other side of the point.
                                double k2 = zoom * (reverse ? -1 : 1);
                                double k = k2;
                                // Both arrow dimensions start from _f27b7_. If its magnitude
                                // exceeds 10, nothing is drawn for any arrow style, even though
                                // ARROW1 and ARROW3 then replace both values.
                                double a1 = _f27b7_;
                                double a2 = _f27b7_;  // arrow length
                                if (Math.Abs(_f27b7_) > 10) return;
                                if (cap == LineCapStyle.CAP_ARROW1)
                                {
                                    a1 = _f27b8_;
                                    a2 = _f27b9_;
                                    // ARROW1 is drawn 0.20 wider at zooms below 2.
                                    if (zoom < 2) a2 += 0.20;
                                }
                                if (cap == LineCapStyle.CAP_ARROW2) a1 = _f27ba_;
                                if (cap == LineCapStyle.CAP_ARROW3)
                                {
                                    a1 = _f27bb_;
                                    a2 = _f27bc_;
                                }
                                // size_factor scales both dimensions, and the line thickness
                                // divided by the scale is then added, so heavier lines get larger
                                // heads. For example a1=2, size_factor 1, thickness 2 and xs 1
                                // give a1=4.
                                a1 *= size_factor;
                                a2 *= size_factor;
                                a1 += thickness / xs;
                                a2 += thickness / ys;
                                PointD[] br_points;
                                PointD[] arrow_points;
                                // When the line is no wider than one unit after zoom and scale on
                                // both axes, a plain triangle is drawn; otherwise a five-point
                                // polygon with a blunt tip as wide as the line is used. For
                                // example thickness 0.5, zoom 1.5 and xs 1 give 0.75, which takes
                                // the triangle path.
                                if (thickness * Math.Abs(k2) / xs <= 1 && thickness * Math.Abs(k) / ys <= 1)
                                {
                                    // In the forward case br_points[1] keeps its default (0,0) as
                                    // the tip at the point, and only the two back corners at
                                    // x=-a1, y=±a2 are set. In the swapped case the back corners
                                    // sit on the y axis and the tip is at -a1.
                                    br_points = new PointD[4];
                                    // An angle whose product with _f2704_ truncates to zero is
                                    // treated as no rotation, and the plain scaled coordinates are
                                    // used instead of RotateCoordinate.
                                    if ((int)(arrow_rot * _f2704_) != 0)
                                    {

                                        if (swap_args)
                                        {
                                            // In every call here the first argument of
                                            // RotateCoordinate selects the component it returns: 1
                                            // for X and 0 for Y.
                                            br_points[0].X = FTObject.RotateCoordinate(1, arrow_rot, 0, -a2 * k) * l_scale_x;
                                            br_points[0].Y = FTObject.RotateCoordinate(0, arrow_rot, 0, -a2 * k) * l_scale_y;
                                            br_points[1].X = FTObject.RotateCoordinate(1, arrow_rot, -a1 * k2, 0) * l_scale_x;
                                            br_points[1].Y = FTObject.RotateCoordinate(0, arrow_rot, -a1 * k2, 0) * l_scale_y;
                                            br_points[2].X = FTObject.RotateCoordinate(1, arrow_rot, 0, a2 * k) * l_scale_x;
                                            br_points[2].Y = FTObject.RotateCoordinate(0, arrow_rot, 0, a2 * k) * l_scale_y;
                                        }
                                        else
                                        {
                                            br_points[0].X = FTObject.RotateCoordinate(1, arrow_rot, -a1 * k2, -a2 * k) * l_scale_x;
                                            br_points[0].Y = FTObject.RotateCoordinate(0, arrow_rot, -a1 * k2, -a2 * k) * l_scale_y;
                                            br_points[2].X = FTObject.RotateCoordinate(1, arrow_rot, -a1 * k2, a2 * k) * l_scale_x;
                                            br_points[2].Y = FTObject.RotateCoordinate(0, arrow_rot, -a1 * k2, a2 * k) * l_scale_y;
                                        }
                                    }
                                    else
                                    {
                                        if (swap_args)
                                        {
                                            br_points[0].Y = -a2 * k * l_scale_y;
                                            br_points[1].X = -a1 * k2 * l_scale_x;
                                            br_points[2].Y = a2 * k * l_scale_y;
                                        }
                                        else
                                        {
                                            br_points[0].X = -a1 * k2 * l_scale_x;
                                            br_points[0].Y = -a2 * k * l_scale_y;
                                            br_points[2].X = -a1 * k2 * l_scale_x;
                                            br_points[2].Y = a2 * k * l_scale_y;
                                        }
                                    }
                                    // Second stage: each local corner is rotated by l_rot when
                                    // that angle is not negligible, then multiplied by the outer
                                    // scale.
                                    arrow_points = new PointD[4];
                                    if ((int)(l_rot * _f2704_) != 0)
                                    {
                                        arrow_points[0].X = FTObject.RotateCoordinate(1, l_rot, br_points[0].X, br_points[0].Y) * scale_x;
                                        arrow_points[0].Y = FTObject.RotateCoordinate(0, l_rot, br_points[0].X, br_points[0].Y) * scale_y;
                                        arrow_points[1].X = FTObject.RotateCoordinate(1, l_rot, br_points[1].X, br_points[1].Y) * scale_x;
                                        arrow_points[1].Y = FTObject.RotateCoordinate(0, l_rot, br_points[1].X, br_points[1].Y) * scale_y;
                                        arrow_points[2].X = FTObject.RotateCoordinate(1, l_rot, br_points[2].X, br_points[2].Y) * scale_x;
                                        arrow_points[2].Y = FTObject.RotateCoordinate(0, l_rot, br_points[2].X, br_points[2].Y) * scale_y;
                                    }
                                    else
                                    {
                                        arrow_points[0].X = br_points[0].X * scale_x;
                                        arrow_points[0].Y = br_points[0].Y * scale_y;
                                        arrow_points[1].X = br_points[1].X * scale_x;
                                        arrow_points[1].Y = br_points[1].Y * scale_y;
                                        arrow_points[2].X = br_points[2].X * scale_x;
                                        arrow_points[2].Y = br_points[2].Y * scale_y;
                                    }
                                    // Third stage: the scaled corners are rotated by rot, offset
                                    // by the cap point and converted to float for GDI+.
                                    PointF[] tri_points = new PointF[4];
                                    if ((int)(rot * _f2704_) != 0)
                                    {
                                        tri_points[0].X = (float)(px + FTObject.RotateCoordinate(1, rot, arrow_points[0].X, arrow_points[0].Y));
                                        tri_points[0].Y = (float)(py + FTObject.RotateCoordinate(0, rot, arrow_points[0].X, arrow_points[0].Y));
                                        tri_points[1].X = (float)(px + FTObject.RotateCoordinate(1, rot, arrow_points[1].X, arrow_points[1].Y));
                                        tri_points[1].Y = (float)(py + FTObject.RotateCoordinate(0, rot, arrow_points[1].X, arrow_points[1].Y));
                                        tri_points[2].X = (float)(px + FTObject.RotateCoordinate(1, rot, arrow_points[2].X, arrow_points[2].Y));
                                        tri_points[2].Y = (float)(py + FTObject.RotateCoordinate(0, rot, arrow_points[2].X, arrow_points[2].Y));
                                    }
                                    else
                                    {
                                        tri_points[0].X = (float)(px + arrow_points[0].X);
                                        tri_points[0].Y = (float)(py + arrow_points[0].Y);
                                        tri_points[1].X = (float)(px + arrow_points[1].X);
                                        tri_points[1].Y = (float)(py + arrow_points[1].Y);
                                        tri_points[2].X = (float)(px + arrow_points[2].X);
                                        tri_points[2].Y = (float)(py + arrow_points[2].Y);
                                    }
                                    // The first corner is repeated in the fourth slot so the point
                                    // list returns to where it started.
                                    tri_points[3] = tri_points[0];

                                    // The fill uses a brush from SharedResources._f25c0_ for the
                                    // color argument, not the pen color, and returns so the
                                    // thick-line polygon below is skipped.
                                    FillPolygon(e, SharedResources._f25c0_(color), tri_points);
                                    return;
                                }
                                // Thick-line arrow as a four-corner outline. In the forward case
                                // the two outer corners sit at x=-a1, y=±a2 and the two inner
                                // corners at x=0, y=±half the line thickness, so the head meets
                                // the line with a flat end as wide as the stroke. With swap_args
                                // the flat end moves to x=-a1 and the outer corners move to x=0.
                                PointD[] poly_base = new PointD[5];
                                if ((int)(arrow_rot * _f2704_) != 0)
                                {
                                    if (swap_args)
                                    {
                                        poly_base[0].X = FTObject.RotateCoordinate(1, arrow_rot, 0, -a2 * k) * l_scale_x;
                                        poly_base[0].Y = FTObject.RotateCoordinate(0, arrow_rot, 0, -a2 * k) * l_scale_y;
                                        poly_base[1].X = FTObject.RotateCoordinate(1, arrow_rot, -a1 * k2, -(thickness / scale_x) / 2 * k) * l_scale_x;
                                        poly_base[1].Y = FTObject.RotateCoordinate(0, arrow_rot, -a1 * k2, -(thickness / scale_x) / 2 * k) * l_scale_y;
                                        poly_base[2].X = FTObject.RotateCoordinate(1, arrow_rot, -a1 * k2, (thickness / scale_x) / 2 * k) * l_scale_x;
                                        poly_base[2].Y = FTObject.RotateCoordinate(0, arrow_rot, -a1 * k2, (thickness / scale_x) / 2 * k) * l_scale_y;
                                        poly_base[3].X = FTObject.RotateCoordinate(1, arrow_rot, 0, a2 * k) * l_scale_x;
                                        poly_base[3].Y = FTObject.RotateCoordinate(0, arrow_rot, 0, a2 * k) * l_scale_y;
                                    }
                                    else
                                    {
                                        poly_base[0].X = FTObject.RotateCoordinate(1, arrow_rot, -a1 * k2, -a2 * k) * l_scale_x;
                                        poly_base[0].Y = FTObject.RotateCoordinate(0, arrow_rot, -a1 * k2, -a2 * k) * l_scale_y;
                                        poly_base[1].X = FTObject.RotateCoordinate(1, arrow_rot, 0, -(thickness / scale_x) / 2 * k) * l_scale_x;
                                        poly_base[1].Y = FTObject.RotateCoordinate(0, arrow_rot, 0, -(thickness / scale_x) / 2 * k) * l_scale_y;
                                        poly_base[2].X = FTObject.RotateCoordinate(1, arrow_rot, 0, (thickness / scale_x) / 2 * k) * l_scale_x;
                                        poly_base[2].Y = FTObject.RotateCoordinate(0, arrow_rot, 0, (thickness / scale_x) / 2 * k) * l_scale_y;
                                        poly_base[3].X = FTObject.RotateCoordinate(1, arrow_rot, -a1 * k2, a2 * k) * l_scale_x;
                                        poly_base[3].Y = FTObject.RotateCoordinate(0, arrow_rot, -a1 * k2, a2 * k) * l_scale_y;
                                    }
                                }
                                else
                                {
                                    if (swap_args)
                                    {
                                        poly_base[0].Y = -a2 * k * l_scale_y;
                                        poly_base[1].X = -a1 * k2 * l_scale_x;
                                        // The unrotated branch divides the thickness by 1.98
                                        // instead of the 2 used when arrow_rot applies, so this
                                        // flat end comes out about one percent wider.
                                        poly_base[1].Y = -thickness / scale_x / 1.98 * k * l_scale_y;
                                        poly_base[2].X = -a1 * k2 * l_scale_x;
                                        poly_base[2].Y = thickness / scale_x / 1.98 * k * l_scale_y;
                                        poly_base[3].Y = a2 * k * l_scale_y;
                                    }
                                    else
                                    {
                                        poly_base[0].X = -a1 * k2 * l_scale_x;
                                        poly_base[0].Y = -a2 * k * l_scale_y;
                                        poly_base[1].X = 0;
                                        poly_base[1].Y = -thickness / scale_x / 1.98 * k * l_scale_y;
                                        poly_base[2].X = 0;
                                        poly_base[2].Y = thickness / scale_x / 1.98 * k * l_scale_y;
                                        poly_base[3].X = -a1 * k2 * l_scale_x;
                                        poly_base[3].Y = a2 * k * l_scale_y;
                                    }
                                }
                                // The same l_rot and outer-scale stage as for the triangle,
                                // applied to the four outline corners.
                                PointD[] poly_scaled = new PointD[5];
                                if ((int)(l_rot * _f2704_) != 0)
                                {
                                    poly_scaled[0].X = FTObject.RotateCoordinate(1, l_rot, poly_base[0].X, poly_base[0].Y) * scale_x;
                                    poly_scaled[0].Y = FTObject.RotateCoordinate(0, l_rot, poly_base[0].X, poly_base[0].Y) * scale_y;
                                    poly_scaled[1].X = FTObject.RotateCoordinate(1, l_rot, poly_base[1].X, poly_base[1].Y) * scale_x;
                                    poly_scaled[1].Y = FTObject.RotateCoordinate(0, l_rot, poly_base[1].X, poly_base[1].Y) * scale_y;
                                    poly_scaled[2].X = FTObject.RotateCoordinate(1, l_rot, poly_base[2].X, poly_base[2].Y) * scale_x;
                                    poly_scaled[2].Y = FTObject.RotateCoordinate(0, l_rot, poly_base[2].X, poly_base[2].Y) * scale_y;
                                    poly_scaled[3].X = FTObject.RotateCoordinate(1, l_rot, poly_base[3].X, poly_base[3].Y) * scale_x;
                                    poly_scaled[3].Y = FTObject.RotateCoordinate(0, l_rot, poly_base[3].X, poly_base[3].Y) * scale_y;

                                }
                                else
                                {
                                    poly_scaled[0].X = poly_base[0].X * scale_x;
                                    poly_scaled[0].Y = poly_base[0].Y * scale_y;
                                    poly_scaled[1].X = poly_base[1].X * scale_x;
                                    poly_scaled[1].Y = poly_base[1].Y * scale_y;
                                    poly_scaled[2].X = poly_base[2].X * scale_x;
                                    poly_scaled[2].Y = poly_base[2].Y * scale_y;
                                    poly_scaled[3].X = poly_base[3].X * scale_x;
                                    poly_scaled[3].Y = poly_base[3].Y * scale_y;

                                }
                                // The same rot and translation stage; the results are converted to
                                // float for the fill.
                                PointF[] poly_points = new PointF[5];
                                if ((int)(rot * _f2704_) != 0)
                                {
                                    poly_points[0].X = (float)(px + FTObject.RotateCoordinate(1, rot, poly_scaled[0].X, poly_scaled[0].Y));
                                    poly_points[0].Y = (float)(py + FTObject.RotateCoordinate(0, rot, poly_scaled[0].X, poly_scaled[0].Y));
                                    poly_points[1].X = (float)(px + FTObject.RotateCoordinate(1, rot, poly_scaled[1].X, poly_scaled[1].Y));
                                    poly_points[1].Y = (float)(py + FTObject.RotateCoordinate(0, rot, poly_scaled[1].X, poly_scaled[1].Y));
                                    poly_points[2].X = (float)(px + FTObject.RotateCoordinate(1, rot, poly_scaled[2].X, poly_scaled[2].Y));
                                    poly_points[2].Y = (float)(py + FTObject.RotateCoordinate(0, rot, poly_scaled[2].X, poly_scaled[2].Y));
                                    poly_points[3].X = (float)(px + FTObject.RotateCoordinate(1, rot, poly_scaled[3].X, poly_scaled[3].Y));
                                    poly_points[3].Y = (float)(py + FTObject.RotateCoordinate(0, rot, poly_scaled[3].X, poly_scaled[3].Y));
                                }
                                else
                                {
                                    poly_points[0].X = (float)(px + poly_scaled[0].X);
                                    poly_points[0].Y = (float)(py + poly_scaled[0].Y);
                                    poly_points[1].X = (float)(px + poly_scaled[1].X);
                                    poly_points[1].Y = (float)(py + poly_scaled[1].Y);
                                    poly_points[2].X = (float)(px + poly_scaled[2].X);
                                    poly_points[2].Y = (float)(py + poly_scaled[2].Y);
                                    poly_points[3].X = (float)(px + poly_scaled[3].X);
                                    poly_points[3].Y = (float)(py + poly_scaled[3].Y);
                                }
                                // Closes the outline by copying the first corner into the fifth
                                // slot before filling.
                                poly_points[4] = poly_points[0];

                                FillPolygon(e, SharedResources._f25c0_(color), poly_points);
                                return;
                            case LineCapStyle.CAP_BLIND_PLUG0:
                            case LineCapStyle.CAP_BLIND_PLUG1:
                            case LineCapStyle.CAP_BLIND_PLUG2:
                                // Blind plugs are a straight bar across the line, centered on the
                                // point. Its half-length is 1.875, 2.5 or 3.75 for PLUG0, PLUG1
                                // and PLUG2, times size_factor, plus half the scaled line
                                // thickness when SharedResources._f2527_ is almost 1.0. The bar
                                // runs from -plug_len*zoom to +plug_len*zoom along the local y
                                // axis.
                                double plug_len = 2.5;
                                if (cap == LineCapStyle.CAP_BLIND_PLUG0) plug_len = 1.875;
                                else if (cap == LineCapStyle.CAP_BLIND_PLUG2) plug_len = 3.75;
                                plug_len *= size_factor;
                                if (FTCompare.AlmostEqual(SharedResources._f2527_, 1.0f)) plug_len += thickness / xs / 2.0;
                                PointD[] plug_base = new PointD[2];
                                if ((int)(arrow_rot * _f2704_) != 0)
                                {
                                    plug_base[0].X = FTObject.RotateCoordinate(1, arrow_rot, 0, -plug_len * zoom) * l_scale_x;
                                    plug_base[0].Y = FTObject.RotateCoordinate(0, arrow_rot, 0, -plug_len * zoom) * l_scale_y;
                                    plug_base[1].X = FTObject.RotateCoordinate(1, arrow_rot, 0, plug_len * zoom) * l_scale_x;
                                    plug_base[1].Y = FTObject.RotateCoordinate(0, arrow_rot, 0, plug_len * zoom) * l_scale_y;
                                }
                                else
                                {
                                    plug_base[0].X = 0;
                                    plug_base[0].Y = -plug_len * zoom * l_scale_y;
                                    plug_base[1].X = 0;
                                    plug_base[1].Y = plug_len * zoom * l_scale_y;
                                }
                                // The bar's two end points go through the same l_rot, outer scale,
                                // rot and translation stages as the arrow corners.
                                PointD[] plug_scaled = new PointD[2];
                                if ((int)(l_rot * _f2704_) != 0)
                                {
                                    plug_scaled[0].X = FTObject.RotateCoordinate(1, l_rot, plug_base[0].X, plug_base[0].Y) * scale_x;
                                    plug_scaled[0].Y = FTObject.RotateCoordinate(0, l_rot, plug_base[0].X, plug_base[0].Y) * scale_y;
                                    plug_scaled[1].X = FTObject.RotateCoordinate(1, l_rot, plug_base[1].X, plug_base[1].Y) * scale_x;
                                    plug_scaled[1].Y = FTObject.RotateCoordinate(0, l_rot, plug_base[1].X, plug_base[1].Y) * scale_y;
                                }
                                else
                                {
                                    plug_scaled[0].X = plug_base[0].X * scale_x;
                                    plug_scaled[0].Y = plug_base[0].Y * scale_y;
                                    plug_scaled[1].X = plug_base[1].X * scale_x;
                                    plug_scaled[1].Y = plug_base[1].Y * scale_y;
                                }
                                PointF[] plug_points = new PointF[2];
                                if ((int)(rot * _f2704_) != 0)
                                {
                                    plug_points[0].X = (float)(px + FTObject.RotateCoordinate(1, rot, plug_scaled[0].X, plug_scaled[0].Y));
                                    plug_points[0].Y = (float)(py + FTObject.RotateCoordinate(0, rot, plug_scaled[0].X, plug_scaled[0].Y));
                                    plug_points[1].X = (float)(px + FTObject.RotateCoordinate(1, rot, plug_scaled[1].X, plug_scaled[1].Y));
                                    plug_points[1].Y = (float)(py + FTObject.RotateCoordinate(0, rot, plug_scaled[1].X, plug_scaled[1].Y));
                                }
                                else
                                {
                                    plug_points[0].X = (float)(px + plug_scaled[0].X);
                                    plug_points[0].Y = (float)(py + plug_scaled[0].Y);
                                    plug_points[1].X = (float)(px + plug_scaled[1].X);
                                    plug_points[1].Y = (float)(py + plug_scaled[1].Y);
                                }
                                // The bar is drawn with this_pen, the pen that was swapped when
                                // ori_pen was dashed.
                                DrawLine(e, this_pen, plug_points[0], plug_points[1]);
                                return;
                            // Caps other than the arrows and plugs, including CAP_NONE, draw
                            // nothing.
                            default:
                                return;
                        }
                    }

                    /// <summary>
                    /// Simple overload that uses unit scales, no rotations, size factor 1 and zoom
                    /// 1.5. The thickness of 1 it passes is replaced inside by the pen width
                    /// divided by zoom.
                    /// </summary>
                    public static void _f15bd_(Graphics e, Pen pen, Color color, PointD point, LineCapStyle cap, bool reverse, bool keep_scale) { _f15bd_(e, pen, color, point, cap, 1.0, 1.0, 1.0, 1.0, 1.0, 1.5, 0.0, 0.0, 0.0, reverse, keep_scale, 1.0); }

                    /// <summary>
                    /// When SharedResources._f2515_ is set, the line is sent to its AddLine with
                    /// coordinates rounded to integers together with the Graphics' current
                    /// Transform, and nothing is drawn on the Graphics. Otherwise the line is drawn
                    /// with endpoints rounded to whole pixels, for example 3.6 becomes 4.
                    /// </summary>
                    public static void DrawLine(Graphics e, Pen pen, double x1, double y1, double x2, double y2)
                    {
                        if (SharedResources._f2515_ != null)
                        {
                            SharedResources._f2515_.AddLine(pen, (int)(Math.Round(x1)), (int)(Math.Round(y1)), (int)(Math.Round(x2)), (int)(Math.Round(y2)), e.Transform);
                            return;
                        }
                        e.DrawLine(pen, (float)(Math.Round(x1)) + 0.0f, (float)(Math.Round(y1)) + 0.0f, (float)(Math.Round(x2)) + 0.0f, (float)(Math.Round(y2)) + 0.0f);

                    }

                    /// <summary>
                    /// As the double overload, except the forwarded coordinates are not rounded and
                    /// no transform is passed; rounding happens only on the GDI+ path.
                    /// </summary>
                    public static void DrawLine(Graphics e, Pen pen, PointF p1, PointF p2)
                    {
                        if (SharedResources._f2515_ != null)
                        {
                            SharedResources._f2515_.AddLine(pen, p1.X, p1.Y, p2.X, p2.Y);
                            return;

                        }
                        e.DrawLine(pen, new PointF((float)(Math.Round(p1.X)) + 0.0f, (float)(Math.Round(p1.Y)) + 0.0f),
                       new PointF((float)(Math.Round(p2.X)) + 0.0f, (float)(Math.Round(p2.Y)) + 0.0f));
                    }

                    /// <summary>
                    /// Same as the PointF overload, for double-precision endpoints.
                    /// </summary>
                    public static void DrawLine(Graphics e, Pen pen, PointD p1, PointD p2)
                    {
                        if (SharedResources._f2515_ != null)
                        {
                            SharedResources._f2515_.AddLine(pen, p1.X, p1.Y, p2.X, p2.Y);
                            return;

                        }
                        e.DrawLine(pen, new PointF((float)(Math.Round(p1.X)) + 0.0f, (float)(Math.Round(p1.Y)) + 0.0f),
                       new PointF((float)(Math.Round(p2.X)) + 0.0f, (float)(Math.Round(p2.Y)) + 0.0f));
                    }

                    /// <summary>
                    /// On the GDI+ path the caller's array is rounded in place, so its points are
                    /// changed after the call; the forwarded path leaves them as they were.
                    /// </summary>
                    public static void DrawLines(Graphics e, Pen pen, PointF[] points)
                    {
                        if (SharedResources._f2515_ != null)
                        {
                            SharedResources._f2515_._f2b6d_(pen, points);
                            return;
                        }
                        for (int ip = 0; ip < points.Length; ip++) points[ip] = new PointF((float)(Math.Round(points[ip].X)) + 0.0f, (float)(Math.Round(points[ip].Y)) + 0.0f);
                        e.DrawLines(pen, points);
                    }

                    /// <summary>
                    /// Copies the points into a new PointF array without rounding and lets the
                    /// PointF overload decide between forwarding and rounding, so the caller's
                    /// array is never modified.
                    /// </summary>
                    public static void DrawLines(Graphics e, Pen pen, PointD[] pointsd)
                    {
                        PointF[] points = new PointF[pointsd.Length];
                        for (int ip = 0; ip < pointsd.Length; ip++)
                        {
                            points[ip].X = (float)pointsd[ip].X;
                            points[ip].Y = (float)pointsd[ip].Y;
                        }
                        DrawLines(e, pen, points);
                    }

                    /// <summary>
                    /// Parallel coordinate arrays, either forwarded to _f2515_._f2b6d_ or rounded
                    /// into a new PointF array. The point count comes from x_points, so y_points
                    /// must be at least as long or the GDI+ path throws IndexOutOfRangeException.
                    /// </summary>
                    public static void DrawLines(Graphics e, Pen pen, double[] x_points, double[] y_points)
                    {
                        if (SharedResources._f2515_ != null)
                        {
                            SharedResources._f2515_._f2b6d_(pen, x_points, y_points);
                            return;
                        }
                        PointF[] points = new PointF[x_points.Length];
                        for (int ip = 0; ip < x_points.Length; ip++) points[ip] = new PointF((float)(Math.Round(x_points[ip])) + 0.0f, (float)(Math.Round(y_points[ip])) + 0.0f);
                        e.DrawLines(pen, points);
                    }

                    /// <summary>
                    /// Like the PointF DrawLines, the GDI+ path rounds the caller's array in place
                    /// before filling; the cap drawing above always passes freshly built arrays.
                    /// </summary>
                    public static void FillPolygon(Graphics e, SolidBrush brush, PointF[] points)
                    {
                        if (SharedResources._f2515_ != null)
                        {
                            SharedResources._f2515_._f2b79_(brush, points);
                            return;
                        }
                        for (int ip = 0; ip < points.Length; ip++) points[ip] = new PointF((float)(Math.Round(points[ip].X)) + 0.0f, (float)(Math.Round(points[ip].Y)) + 0.0f);
                        e.FillPolygon(brush, points);
                    }

                    /// <summary>
                    /// Rounds into a new array on the GDI+ path, so the caller's double-precision
                    /// points are left unchanged.
                    /// </summary>
                    public static void FillPolygon(Graphics e, SolidBrush brush, PointD[] points_d)
                    {
                        if (SharedResources._f2515_ != null)
                        {
                            SharedResources._f2515_._f2b79_(brush, points_d);
                            return;
                        }
                        PointF[] points = new PointF[points_d.Length];
                        for (int ip = 0; ip < points_d.Length; ip++) points[ip] = new PointF((float)Math.Round(points_d[ip].X), (float)Math.Round(points_d[ip].Y));
                        e.FillPolygon(brush, points);
                    }
                }
            } // GraphicsLayer
        } // ComponentGraphics
    } //FTComponent
} // FTLib
