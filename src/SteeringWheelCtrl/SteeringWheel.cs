/*
 * Implements a rotary input control drawn as a spoked wheel, as a dial or knob with grip marks, or
 * as an edge-on thumb wheel. Every route that changes the value goes through SetValue: mouse
 * drags, the mouse wheel, the arrow and Home/End keys, and the Value, Minimum and Maximum setters.
 * SetValue clamps to the range, repaints, and raises ValueChanged only on a real change. OnPaint
 * turns the value into a pointer angle, which is RotaryShiftAngle plus the value's fraction of the
 * range times Sweep, and Polar turns angles into points. The derived class only adds alternative
 * property and constant names over the same state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SteeringWheelCtrl
{
    /// <summary>
    /// Dial control: a wheel or knob turned with the mouse (drag sideways, mouse wheel)
    /// or the arrow keys. Value runs from Minimum to Maximum; one sweep of the dial covers the
    /// whole range. ValueChanged fires on every change of Value.
    /// </summary>
    public class SteeringWheel : Control
    {
        /// <summary>
        /// Orientation has a single member, so the Orientation property can only hold Horizontal.
        /// </summary>
        public enum OrientationEnum { Horizontal }

        /// <summary>
        /// Style picks both the drawing and the sweep: Dial and Knob cover the range in 300
        /// degrees, Wheel and Vertical in 360, and Vertical is drawn as a thumb wheel without a
        /// needle.
        /// </summary>
        public enum StyleEnum { Wheel, Dial, Knob, Vertical }

        /// <summary>
        /// Static holders that expose enum members as constants under further names.
        /// </summary>
        public static class Orientations
        {
            public const OrientationEnum Horizontal = OrientationEnum.Horizontal;
        }

        public static class Styles
        {
            public const StyleEnum Wheel = StyleEnum.Wheel;
        }

        double minimum = 0.0;
        double maximum = 100.0;
        double value_ = 0.0;
        double rotaryShiftAngle = 0.0;
        /// <summary>
        /// Added only to the spokes, grip marks and thumb-wheel ridges, never to the needle.
        /// </summary>
        double wheelAngle = 0.0;
        bool showTicks;
        bool showValue;
        bool debug;
        Color tickColor = Color.Black;
        OrientationEnum orientation = OrientationEnum.Horizontal;
        StyleEnum style = StyleEnum.Wheel;

        /// <summary>
        /// dragging is set by a left press and cleared on any button release; lastMouse holds the
        /// last x used, so each move adds only the distance since the previous one.
        /// </summary>
        bool dragging;
        Point lastMouse;

        public event EventHandler ValueChanged;

        public SteeringWheel()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw
                | ControlStyles.UserPaint | ControlStyles.Selectable, true);
            Size = new Size(80, 80);
        }

        public double Minimum
        {
            get { return minimum; }
            set
            {
                minimum = value;
                // Raising Minimum above Maximum drags Maximum up with it, keeping minimum <=
                // maximum; SetValue then re-clamps the current value and raises ValueChanged if it
                // moved. Example: range 0..100 with value 10, then Minimum = 150 gives range
                // 150..150 and value 150.
                if (maximum < minimum) maximum = minimum;
                SetValue(value_);
                Invalidate();
            }
        }

        public double Maximum
        {
            get { return maximum; }
            set
            {
                maximum = value;
                // Mirror of the Minimum rule: lowering Maximum below Minimum pulls Minimum down
                // with it.
                if (minimum > maximum) minimum = maximum;
                SetValue(value_);
                Invalidate();
            }
        }

        public double Value
        {
            get { return value_; }
            set { SetValue(value); }
        }

        /// <summary>Angle in degrees at which the pointer stands for Minimum.</summary>
        public double RotaryShiftAngle
        {
            get { return rotaryShiftAngle; }
            set { rotaryShiftAngle = value; Invalidate(); }
        }

        public double StartAngle
        {
            get { return RotaryShiftAngle; }
            set { RotaryShiftAngle = value; }
        }

        /// <summary>Extra turn in degrees of the wheel's grip marks (not of the ticks).</summary>
        public double WheelAngle
        {
            get { return wheelAngle; }
            set { wheelAngle = value; Invalidate(); }
        }

        public double Offset
        {
            get { return WheelAngle; }
            set { WheelAngle = value; }
        }

        public bool ShowTicks
        {
            get { return showTicks; }
            set { showTicks = value; Invalidate(); }
        }

        public bool ShowValue
        {
            get { return showValue; }
            set { showValue = value; Invalidate(); }
        }

        public bool Debug
        {
            get { return debug; }
            set { debug = value; Invalidate(); }
        }

        public Color TickColor
        {
            get { return tickColor; }
            set { tickColor = value; Invalidate(); }
        }

        public Color NeedleColor
        {
            get { return TickColor; }
            set { TickColor = value; }
        }

        public OrientationEnum Orientation
        {
            get { return orientation; }
            set { orientation = value; Invalidate(); }
        }

        public StyleEnum Style
        {
            get { return style; }
            set { style = value; Invalidate(); }
        }

        void SetValue(double v)
        {
            // NaN is dropped with no change; infinities clamp to the bounds.
            if (double.IsNaN(v)) return;
            if (v < minimum) v = minimum;
            if (v > maximum) v = maximum;
            // Exact equality check, so setting the same value, or clamping to the bound already
            // held, neither repaints nor raises the event.
            if (v == value_) return;
            value_ = v;
            // The value is stored and a repaint queued before handlers run, so a handler that
            // reads Value, or sets it again, sees the new state.
            Invalidate();
            OnValueChanged(EventArgs.Empty);
        }

        protected virtual void OnValueChanged(EventArgs e)
        {
            if (ValueChanged != null) ValueChanged(this, e);
        }

        /// <summary>Degrees of turn that cover the range from Minimum to Maximum.</summary>
        double Sweep
        {
            get { return (style == StyleEnum.Dial || style == StyleEnum.Knob) ? 300.0 : 360.0; }
        }

        double Fraction
        {
            // Position of the value within the range, 0..1; an empty range (Minimum = Maximum)
            // gives 0 instead of dividing by zero. Value 25 in 0..100 gives 0.25, which a Knob
            // turns into 75 degrees past RotaryShiftAngle.
            get { return maximum > minimum ? (value_ - minimum) / (maximum - minimum) : 0.0; }
        }

        /// <summary>Step of the arrow keys and of one notch of the mouse wheel.</summary>
        double Step
        {
            get
            {
                double range = maximum - minimum;
                // Ranges up to 100 step by 1, wider ones by 1% of the range: 0..1000 steps by 10,
                // while 0..0.5 steps by 1 and so jumps straight to a bound.
                return range <= 100.0 ? 1.0 : range / 100.0;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Taking focus on any click lets the arrow keys reach the control afterwards.
            Focus();
            if (e.Button == MouseButtons.Left)
            {
                dragging = true;
                lastMouse = e.Location;
                // Capture keeps mouse moves coming while a drag leaves the control's bounds.
                Capture = true;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!dragging) return;
            // Only horizontal motion turns the dial; a vertical-only move returns early and leaves
            // lastMouse unchanged.
            int d = e.X - lastMouse.X;
            if (d == 0) return;
            lastMouse = e.Location;
            // The rim follows the mouse: one circumference of dragging turns the dial once.
            double diameter = Math.Max(10, Math.Min(ClientSize.Width, ClientSize.Height) - 4);
            // Example: an 80x80 control gives diameter 76 and a circumference of about 238.8 px,
            // so a 24 px drag is about 36.2 degrees; with the 360-degree Wheel sweep over 0..100
            // that adds about 10.05, and with the 300-degree Knob sweep about 12.06.
            double degrees = d / (Math.PI * diameter) * 360.0;
            SetValue(value_ + degrees / Sweep * (maximum - minimum));
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Any button release ends a drag and releases capture, not only the left button.
            dragging = false;
            Capture = false;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // Only the sign of Delta counts, so each wheel event moves exactly one Step whatever
            // its size.
            SetValue(value_ + Math.Sign(e.Delta) * Step);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // Arrow keys normally move focus between controls; marking them as input keys routes
            // them to OnKeyDown instead. Modifiers are masked off, so Shift+arrow counts too.
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Right and Up raise the value by Step, Left and Down lower it, and Home and End jump
            // to the bounds; marking the key handled stops further processing.
            switch (e.KeyCode)
            {
                case Keys.Right:
                case Keys.Up:
                    SetValue(value_ + Step);
                    e.Handled = true;
                    break;
                case Keys.Left:
                case Keys.Down:
                    SetValue(value_ - Step);
                    e.Handled = true;
                    break;
                case Keys.Home:
                    SetValue(minimum);
                    e.Handled = true;
                    break;
                case Keys.End:
                    SetValue(maximum);
                    e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// Focus changes repaint so that the focus rectangle is drawn or erased.
        /// </summary>
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }

        protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // The dial is a square, centred, inset 2 px on each side within the smaller client
            // dimension; below 4 px nothing is drawn.
            int size = Math.Min(ClientSize.Width, ClientSize.Height) - 4;
            if (size < 4) return;
            RectangleF r = new RectangleF((ClientSize.Width - size) / 2f, (ClientSize.Height - size) / 2f, size, size);
            PointF c = new PointF(r.X + r.Width / 2f, r.Y + r.Height / 2f);
            float radius = r.Width / 2f;
            // 0 degrees points up, angles grow clockwise.
            double pointer = rotaryShiftAngle + Fraction * Sweep;

            // The thumb wheel gets the pointer angle plus WheelAngle as its turn, so its ridges
            // move with the value.
            if (style == StyleEnum.Vertical)
            {
                PaintThumbWheel(g, r, pointer + wheelAngle);
            }
            else
            {
                using (LinearGradientBrush body = new LinearGradientBrush(r, SystemColors.ControlLightLight, SystemColors.ControlDark, 45f))
                    g.FillEllipse(body, r);
                g.DrawEllipse(SystemPens.ControlDarkDark, r);
                if (style == StyleEnum.Wheel)
                {
                    // Rim and three spokes that turn with the value.
                    RectangleF inner = RectangleF.Inflate(r, -radius * 0.2f, -radius * 0.2f);
                    g.DrawEllipse(SystemPens.ControlDarkDark, inner);
                    // Three spokes 120 degrees apart reach 80% of the radius; the pen width scales
                    // with the radius, with a minimum of 1 px.
                    for (int i = 0; i < 3; i++)
                        using (Pen spoke = new Pen(SystemColors.ControlDarkDark, Math.Max(1f, radius * 0.08f)))
                            g.DrawLine(spoke, c, Polar(c, radius * 0.8f, pointer + wheelAngle + i * 120.0));
                    g.FillEllipse(SystemBrushes.ControlDark, RectangleF.Inflate(new RectangleF(c, SizeF.Empty), radius * 0.15f, radius * 0.15f));
                }
                else
                {
                    // Grip marks around the knob turn with it.
                    for (int i = 0; i < 12; i++)
                        g.DrawLine(SystemPens.ControlDark, Polar(c, radius * 0.75f, pointer + wheelAngle + i * 30.0), Polar(c, radius * 0.95f, pointer + wheelAngle + i * 30.0));
                }
            }

            // Eleven fixed ticks mark the range in tenths from RotaryShiftAngle across Sweep,
            // regardless of the value; on a 360-degree sweep the first and last tick coincide.
            if (showTicks)
            {
                using (Pen tick = new Pen(tickColor))
                    for (int i = 0; i <= 10; i++)
                    {
                        double a = rotaryShiftAngle + i * Sweep / 10.0;
                        g.DrawLine(tick, Polar(c, radius * 0.85f, a), Polar(c, radius, a));
                    }
            }

            // The needle runs from 30% to 95% of the radius at the pointer angle itself, without
            // WheelAngle; the thumb wheel style has none.
            if (style != StyleEnum.Vertical)
                using (Pen needle = new Pen(tickColor, Math.Max(1.5f, radius * 0.06f)))
                    g.DrawLine(needle, Polar(c, radius * 0.3f, pointer), Polar(c, radius * 0.95f, pointer));

            if (showValue || debug)
            {
                // G4 keeps at most four significant digits, so 1234.56 shows as 1235; Debug adds
                // the pointer angle in whole degrees on a second line.
                string text = value_.ToString("G4");
                if (debug) text += "\n" + pointer.ToString("F0") + "°";
                using (StringFormat sf = new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                    g.DrawString(text, Font, new SolidBrush(ForeColor), c, sf);
            }

            // The focus rectangle covers the whole client area, not just the dial.
            if (Focused)
                ControlPaint.DrawFocusRectangle(g, ClientRectangle);
        }

        void PaintThumbWheel(Graphics g, RectangleF r, double angle)
        {
            // A wheel seen from its edge: ridges move sideways as it turns.
            RectangleF band = RectangleF.Inflate(r, 0, -r.Height * 0.3f);
            // The band is the middle 40% of the square's height; the blend shades it dark, light,
            // dark across its width to suggest a cylinder.
            using (LinearGradientBrush body = new LinearGradientBrush(band, SystemColors.ControlDark, SystemColors.ControlLightLight, 0f))
            {
                ColorBlend blend = new ColorBlend(3);
                blend.Colors = new Color[] { SystemColors.ControlDarkDark, SystemColors.ControlLightLight, SystemColors.ControlDarkDark };
                blend.Positions = new float[] { 0f, 0.5f, 1f };
                body.InterpolationColors = blend;
                g.FillRectangle(body, band);
            }
            g.DrawRectangle(SystemPens.ControlDarkDark, band.X, band.Y, band.Width, band.Height);
            float half = band.Width / 2f;
            for (int i = 0; i < 36; i++)
            {
                // Angles are normalised into 0..360 because % keeps the sign of a negative angle.
                double a = (angle + i * 10.0) % 360.0;
                if (a < 0) a += 360.0;
                // Ridges strictly between 90 and 270 degrees lie on the far side of the wheel and
                // are skipped, which leaves 18 or 19 visible.
                if (a > 90.0 && a < 270.0) continue;
                // Each ridge sits at half + sin(a)·half: a = 0 lands at the centre, a = 90 at the
                // right edge and a = 330 a quarter of the way in, so ridges crowd toward the edges
                // as on a real cylinder.
                float pos = half + (float)(Math.Sin(a * Math.PI / 180.0) * half);
                g.DrawLine(SystemPens.ControlDarkDark, band.X + pos, band.Y + 2, band.X + pos, band.Bottom - 2);
            }
        }

        static PointF Polar(PointF c, float radius, double degrees)
        {
            // Example: 90 degrees with radius 10 gives (c.X + 10, c.Y) and 180 degrees gives (c.X,
            // c.Y + 10); the minus on the cosine makes 0 point up in screen coordinates.
            double rad = degrees * Math.PI / 180.0;
            return new PointF(c.X + (float)(Math.Sin(rad) * radius), c.Y - (float)(Math.Cos(rad) * radius));
        }
    }

    /// <summary>
    /// The same dial under its short names: DrawTicks shows the ticks, DrawValue the value, DialColor is
    /// the tick and needle color, ZeroAngle the start angle and GripAngle the turn of the grip marks.
    /// </summary>
    public class AliasedSteeringWheel : SteeringWheel
    {
        /// <summary>
        /// Extra constant names: hrz equals Horizontal, and circle in StyleAliases names the Wheel
        /// style.
        /// </summary>
        public static class OrientationAliases
        {
            public const OrientationEnum Horizontal = OrientationEnum.Horizontal;
            public const OrientationEnum hrz = OrientationEnum.Horizontal;
        }

        public static class StyleAliases
        {
            public const StyleEnum Vertical = StyleEnum.Vertical;
            public const StyleEnum Knob = StyleEnum.Knob;
            public const StyleEnum circle = StyleEnum.Wheel;
        }

        /// <summary>
        /// Each alias property forwards to a base property, so both names share one field and the
        /// same repaint.
        /// </summary>
        public bool DrawTicks
        {
            get { return ShowTicks; }
            set { ShowTicks = value; }
        }

        public bool DrawValue
        {
            get { return ShowValue; }
            set { ShowValue = value; }
        }

        public Color DialColor
        {
            get { return TickColor; }
            set { TickColor = value; }
        }

        public double ZeroAngle
        {
            get { return RotaryShiftAngle; }
            set { RotaryShiftAngle = value; }
        }

        public double GripAngle
        {
            get { return WheelAngle; }
            set { WheelAngle = value; }
        }
    }
}
