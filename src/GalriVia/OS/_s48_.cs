/*
 * Sequentially laid-out interop struct with two pointer-sized fields, a position, a size and flag
 * bits; ToString prints x:y:cx:cy and the flags converted to _f2cad_.
 */
using System;
using System.Runtime.InteropServices;

namespace GalriVia.OS
{
    [StructLayout(LayoutKind.Sequential)]
    public struct _s48_
    {
        public IntPtr _f348c_;
        public IntPtr _f348d_;
        public int x;
        public int y;
        public int cx;
        public int cy;
        public uint flags;

        public override string ToString()
        {
            return x + ":" + y + ":" + cx + ":" + cy + ":" + (_f2cad_)((int)flags);
        }
    }
}
