using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace GalriVia.OS
{
    /// <summary>
    /// Win32 window functions and word helpers the program calls. The user32 functions exist on
    /// Windows only.
    /// </summary>
    public static class _c1e7_
    {
        [DllImport("user32.dll")]
        public static extern IntPtr WindowFromPoint(Point point);

        [DllImport("user32.dll")]
        public static extern IntPtr GetFocus();

        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool IsIconic(IntPtr hWnd);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary> Copies count bytes from source to destination (unmanaged memory). </summary>
        public static unsafe void CopyMemory(IntPtr destination, IntPtr source, uint count)
        {
            Buffer.MemoryCopy((void*)source, (void*)destination, count, count);
        }

        /// <summary> High word of a message parameter (for example the y coordinate or the wheel delta). </summary>
        public static int _f34d3_(IntPtr value)
        {
            return (int)((value.ToInt64() >> 16) & 0xFFFF);
        }

        /// <summary> Low word of a message parameter (for example the x coordinate). </summary>
        public static int _f34d5_(IntPtr value)
        {
            return (int)(value.ToInt64() & 0xFFFF);
        }
    }

    /// <summary> Enhanced metafiles on the Windows clipboard. </summary>
    public static class _c1e8_
    {
        private const uint CF_ENHMETAFILE = 14;

        [DllImport("user32.dll")]
        private static extern bool OpenClipboard(IntPtr hWndNewOwner);

        [DllImport("user32.dll")]
        private static extern bool EmptyClipboard();

        [DllImport("user32.dll")]
        private static extern bool CloseClipboard();

        [DllImport("user32.dll")]
        private static extern IntPtr GetClipboardData(uint uFormat);

        [DllImport("user32.dll")]
        private static extern IntPtr SetClipboardData(uint uFormat, IntPtr hMem);

        [DllImport("gdi32.dll")]
        private static extern IntPtr CopyEnhMetaFile(IntPtr hemfSrc, IntPtr lpszFile);

        [DllImport("gdi32.dll")]
        private static extern bool DeleteEnhMetaFile(IntPtr hemf);

        /// <summary> The metafile on the clipboard, or null when there is none. </summary>
        public static System.Drawing.Imaging.Metafile GetEnhMetafileFromClipboard(IntPtr hWnd)
        {
            System.Drawing.Imaging.Metafile mf = null;
            if (OpenClipboard(hWnd))
            {
                try
                {
                    IntPtr hemf = GetClipboardData(CF_ENHMETAFILE);
                    if (hemf != IntPtr.Zero)
                    {
                        // The clipboard keeps its handle, so a copy is wrapped.
                        IntPtr copy = CopyEnhMetaFile(hemf, IntPtr.Zero);
                        if (copy != IntPtr.Zero)
                            mf = new System.Drawing.Imaging.Metafile(copy, true);
                    }
                }
                finally
                {
                    CloseClipboard();
                }
            }
            return mf;
        }

        /// <summary> Puts a copy of the metafile on the clipboard; true when it was placed. </summary>
        public static bool PushEnhMetafileToClipboard(IntPtr hWnd, System.Drawing.Imaging.Metafile mf)
        {
            bool result = false;
            IntPtr hemf = mf.GetHenhmetafile();
            if (hemf != IntPtr.Zero)
            {
                IntPtr copy = CopyEnhMetaFile(hemf, IntPtr.Zero);
                if (copy != IntPtr.Zero)
                {
                    if (OpenClipboard(hWnd))
                    {
                        if (EmptyClipboard())
                            result = SetClipboardData(CF_ENHMETAFILE, copy) == copy;
                        CloseClipboard();
                    }
                    if (!result)
                        DeleteEnhMetaFile(copy);
                }
                DeleteEnhMetaFile(hemf);
            }
            return result;
        }
    }

    /// <summary> The kind kept in the program settings' os_version (ApplicationWindow.ProgramSettings.cs); only Default is used, set where the document class has no shell extension. </summary>
    public enum _f2cb1_
    {
        Default
    }

    /// <summary> Window position flags (SetWindowPos, WINDOWPOS.flags). </summary>
    [Flags]
    public enum _f2cad_
    {
        SWP_NOSIZE = 0x0001,
        SWP_NOMOVE = 0x0002,
        SWP_NOZORDER = 0x0004,
        SWP_NOREDRAW = 0x0008,
        SWP_NOACTIVATE = 0x0010,
        SWP_FRAMECHANGED = 0x0020,
        SWP_SHOWWINDOW = 0x0040,
        SWP_HIDEWINDOW = 0x0080,
        SWP_NOCOPYBITS = 0x0100,
        SWP_NOOWNERZORDER = 0x0200,
        SWP_NOSENDCHANGING = 0x0400,
        SWP_DEFERERASE = 0x2000,
        SWP_ASYNCWINDOWPOS = 0x4000
    }
}
