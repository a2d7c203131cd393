/*
 * Rectangle with unsigned edges and sequential layout for interop, plus derived location and size.
 * Setting Location shifts right and bottom by the same offset as left and top, so the size is
 * kept: with left 10 and right 30, moving x to 15 gives right 30 - (10 - 15) = 35, because the
 * unsigned wrap cancels out in unchecked arithmetic. Setting Width or Height keeps left or top and
 * moves right or bottom.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace GalriVia.OS
{
    /// <summary>
    /// Managed representation of COM RECT structures.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct _sa_
    {
        public uint left;
        public uint top;
        public uint right;
        public uint bottom;

        [Browsable(false)]
        public _s47_ Location
        {
            get { return new _s47_((int)left, (int)top); }
            set
            {
                right -= (left - (uint)value.x);
                bottom -= (top - (uint)value.y);
                left = (uint)value.x;
                top = (uint)value.y;
            }
        }

        [Browsable(false)]
        public uint Width
        {
            get { return right - left; }
            set { right = left + value; }
        }

        [Browsable(false)]
        public uint Height
        {
            get { return bottom - top; }
            set { bottom = top + value; }
        }

        public override string ToString()
        {
            return left + ":" + top + ":" + right + ":" + bottom;
        }
    }
}
