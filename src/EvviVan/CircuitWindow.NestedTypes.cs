/*
 * Holds the nested enums, small helpers and the drawing panel used by the circuit form.
 * SheetDrawingPanel intercepts wheel and pointer window messages sent to its own handle and turns
 * them into horizontal scrolling, zooming or replayed mouse events on the CircuitWindow it assumes
 * is its Parent. Wheel handling picks zoom or pan from the modifier keys and shared settings, then
 * refreshes rulers and splitters through _f5d6_. Three comparers order string rows by the shared
 * static column _f322_, menu items by their text after a bracketed tag, and components by
 * horizontal origin.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using GalriVia;
using GalriVia.OS;

namespace EvviVan
{
    public partial class CircuitWindow : Form
    {
        /// <summary>
        /// Compared by SheetDrawingPanel: while the form's _f296_ is _e1d_, horizontal wheel
        /// scrolling and the forwarded pointer messages are ignored.
        /// </summary>
        public enum EditMode
        {
            NormalMode,
            _e0_,
            _e1_,
            _e2_,
            _e3_,
            _e4_,
            _e5_,
            _e6_,
            _e7_,
            _e8_,
            _e9_,
            _ea_,
            _eb_,
            _ec_,
            _ed_,
            _ee_,
            _ef_,
            _e10_,
            DrawPolyLine,
            DrawRectangle,
            DrawCircle,
            DrawEllipse,
            DrawText,
            _e11_,
            _e12_,
            _e13_,
            _e14_,
            _e15_,
            _e16_,
            _e17_,
            DrawImage,
            _e18_,
            _e19_,
            _e1a_,
            _e1b_,
            _e1c_,
            _e1d_,
            _e1e_,
            _e1f_,
            _e20_,
            _e21_,
            _e22_,
            _e23_,
            _e24_,
            _e25_,
            _e26_,
            _e27_,
            _e28_,
            _e29_,
            _e2a_,
            _e2b_,
        }

        public enum EditSubmode
        {
            NormalMode,
            _e2c_,
            _e2d_,
            _e2e_,
            _e2f_,
            _e30_,
            _e31_,
            _e32_,
            _e33_,
            _e34_,
        }

        /// <summary>
        /// _e1bc_ and _f21c_ have the same underlying value as _e35_, so a test against either name
        /// is also true for _e35_.
        /// </summary>
        public enum ViewMode
        {
            _e35_,
            _e36_,
            _e1bc_ = _e35_,
            _f21c_ = _e35_,
        }

        private enum _f3e0_
        {
            _e37_,
            _e38_,
            _e39_,
            _e3a_,
            _e3b_,
            _e3c_,
        }

        public enum _f558_
        {
            None,
            Left,
            Right,
            Top,
            Bottom,
            _e3d_,
            _e3e_,
        }

        private struct _s0_
        {
            public double zoom;

            public PointD _f2f2_;
        }

        /// <summary>
        /// Fixed en-US number format with user overrides disabled, so formatted numbers do not
        /// change with the user's regional settings; for example, the decimal separator is always a
        /// period.
        /// </summary>
        private static NumberFormatInfo _f3a_ = new CultureInfo("en-US", useUserOverride: false).NumberFormat;
        /// <summary>
        /// Sort column shared by every _c18_ instance: 0 means unsorted, n &gt; 0 sorts ascending
        /// by element n - 1, and n &lt; 0 sorts descending by element -n - 1.
        /// </summary>
        private static int _f322_ = 0;

        public static bool _f32d_ = false;

        /// <summary>
        /// Immutable pair of strings: both are set once in the constructor and are only exposed
        /// through read-only properties.
        /// </summary>
        public class Attrib
        {
            private string A;

            private string B;

            public string _f31f_ => A;

            public string _f320_ => B;

            public Attrib(string a, string b)
            {
                A = a;
                B = b;
            }
        }

        /// <summary>
        /// Compares string-array rows by the column in _f322_, ignoring case. With _f322_ = -2 it
        /// compares y[1] with x[1], so rows come out in descending order of their second element.
        /// With 0, every pair compares equal.
        /// </summary>
        public class _c18_ : IComparer
        {
            int IComparer.Compare(object x, object y)
            {
                if (_f322_ == 0)
                {
                    return 0;
                }

                string[] a = (string[])x;
                string[] b = (string[])y;
                if (_f322_ > 0)
                {
                    return new CaseInsensitiveComparer().Compare(a[_f322_ - 1], b[_f322_ - 1]);
                }

                return new CaseInsensitiveComparer().Compare(b[-_f322_ - 1], a[-_f322_ - 1]);
            }
        }

        public class SheetDrawingPanel : Panel
        {
            /// <summary>
            /// Default processing runs first; only messages addressed to this panel's own handle
            /// are handled afterwards. Exceptions in the handle check or in the handlers are
            /// swallowed.
            /// </summary>
            protected override void WndProc(ref Message m)
            {
                base.WndProc(ref m);
                try
                {
                    if (m.HWnd != base.Handle)
                    {
                        return;
                    }
                }
                catch
                {
                }

                try
                {
                    switch (m.Msg)
                    {
                        // a2 is cast to short, so it is signed. Magnitudes below 120 are consumed
                        // without scrolling.
                        case 526:
                            {
                                int a2 = (short)_c1e7_._f34d3_(m.WParam);
                                _c1e7_._f34d5_(m.WParam);
                                _c1e7_._f34d5_(m.LParam);
                                _c1e7_._f34d3_(m.LParam);
                                if (a2 <= -120 || a2 >= 120)
                                {
                                    // The parent is cast to CircuitWindow without a check, so this panel
                                    // must only ever be hosted directly on that form.
                                    CircuitWindow obj = (CircuitWindow)base.Parent;
                                    if (obj._f296_ != EditMode._e1d_)
                                    {
                                        int num = SystemInformation.MouseWheelScrollDelta;
                                        // The new offset is built from the negated current
                                        // coordinates, with X shifted by a2 *
                                        // MouseWheelScrollDelta / 120. For a2 = 240 and a delta of
                                        // 120, that adds 240. The arithmetic is done in integers
                                        // before the conversion to double.
                                        obj._f2fa_ = new PointD(-obj._f2fa_.X + a2 * num / 120, -obj._f2fa_.Y);
                                    }
                                }

                                // Set after base.WndProc, so this value is what the message
                                // returns.
                                m.Result = (IntPtr)1;
                                break;
                            }
                        case 581:
                            {
                                // Screen coordinates from LParam are mapped into DrawPanel client
                                // space and replayed as a left-button MouseEventArgs through
                                // _f4db_. The parent window's _f10e9_ flag is then set.
                                int num2 = _c1e7_._f34d5_(m.LParam);
                                int y = _c1e7_._f34d3_(m.LParam);
                                CircuitWindow tmpc = (CircuitWindow)base.Parent;
                                if (tmpc._f296_ != EditMode._e1d_)
                                {
                                    Point point = tmpc.DrawPanel.PointToClient(new Point(num2, y));
                                    tmpc._f4db_(this, new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0));
                                    ((CircuitWindow)base.Parent).ParentWnd._f10e9_ = true;
                                }

                                m.Result = (IntPtr)1;
                                break;
                            }
                        case 583:
                            {
                                // Same conversion as the previous case, but replayed through
                                // _f4f3_, and _f10e9_ is left untouched.
                                int num = _c1e7_._f34d5_(m.LParam);
                                int y = _c1e7_._f34d3_(m.LParam);
                                CircuitWindow tmpc = (CircuitWindow)base.Parent;
                                if (tmpc._f296_ != EditMode._e1d_)
                                {
                                    Point point2 = tmpc.DrawPanel.PointToClient(new Point(num, y));
                                    tmpc._f4f3_(this, new MouseEventArgs(MouseButtons.Left, 1, point2.X, point2.Y, 0));
                                }

                                m.Result = (IntPtr)1;
                                break;
                            }
                        // Nothing is done beyond the default processing that has already run.
                        case 582:
                            break;
                    }
                }
                catch
                {
                }
            }

            /// <summary>
            /// Left empty, so the background is never erased and every pixel has to come from the
            /// paint code.
            /// </summary>
            protected override void OnPaintBackground(PaintEventArgs e)
            {
            }

            protected override void OnMouseWheel(MouseEventArgs e)
            {
                _f313_(e);
            }

            /// <summary>
            /// Chooses the action from Shift and Control only; Alt is masked off. By default
            /// Control zooms and Shift pans horizontally. _f1132_ equal to _f2f55_ swaps them, and
            /// _f2f53_ makes an unmodified wheel zoom while Shift still pans. Any other combination
            /// falls back to default wheel handling. Rulers and splitters are refreshed afterwards
            /// in all three branches.
            /// </summary>
            public void _f313_(MouseEventArgs e)
            {
                CircuitWindow pa = (CircuitWindow)base.Parent;
                Keys keys = Keys.Control;
                Keys keys2 = Keys.Shift;
                if (pa.ParentWnd.SharedSettings._f1132_ == FTConst._f2f55_)
                {
                    keys = Keys.Shift;
                    keys2 = Keys.Control;
                }

                if (pa.ParentWnd.SharedSettings._f1132_ == FTConst._f2f53_)
                {
                    keys = Keys.None;
                }

                if ((ModifierKeys & (Keys.Shift | Keys.Control)) == keys)
                {
                    int num = e.Delta;
                    // _f1133_ reverses the zoom direction. A delta of exactly 0 takes the zoom-out
                    // branch.
                    if (pa.ParentWnd.SharedSettings._f1133_)
                    {
                        num *= -1;
                    }

                    if (num > 0)
                    {
                        pa.ZoomIn(true);
                    }
                    else
                    {
                        pa.ZoomOut(true);
                    }
                }
                else if ((ModifierKeys & (Keys.Shift | Keys.Control)) == keys2)
                {
                    // Pans by the raw wheel delta against the negated current X; a delta of 120
                    // gives -X - 120.
                    pa._f2fa_ = new PointD(0.0 - pa._f2fa_.X - (double)e.Delta, 0.0 - pa._f2fa_.Y);
                }
                else
                {
                    base.OnMouseWheel(e);
                }

                pa._f5d6_();
            }
        }

        /// <summary>
        /// Sorts menu items so texts beginning with '[' come after all others. Next it compares the
        /// text after the first ']', normalised by FTCompare._f2fb6_, and breaks ties with the full
        /// text. Null items, or any exception, compare as equal.
        /// </summary>
        public class _c1b_ : IComparer<ToolStripItem>
        {
            public int Compare(ToolStripItem x, ToolStripItem y)
            {
                try
                {
                    if (x != null && y != null)
                    {
                        string text = x.Text;
                        string text2 = y.Text;
                        if (text.StartsWith("[") && !text2.StartsWith("["))
                        {
                            return 1;
                        }

                        if (text2.StartsWith("[") && !text.StartsWith("["))
                        {
                            return -1;
                        }

                        // IndexOf returns -1 when there is no ']', so the + 1 yields 0 and the
                        // whole text is kept.
                        text = text.Substring(text.IndexOf(']') + 1);
                        text2 = text2.Substring(text2.IndexOf(']') + 1);
                        int num = string.Compare(FTCompare._f2fb6_(text), FTCompare._f2fb6_(text2));
                        if (num == 0)
                        {
                            return string.Compare(x.Text, y.Text);
                        }

                        return num;
                    }
                }
                catch
                {
                }

                return 0;
            }
        }

        private class _c1d_ : IComparer<FTComponent>
        {
            public int Compare(FTComponent a, FTComponent b)
            {
                // The X difference is truncated to int, so origins less than one unit apart
                // compare equal: 10.7 against 10.2 gives (int)0.5 = 0.
                return (int)(a.GraphProps.origin.X - b.GraphProps.origin.X);
            }
        }
    }
}
