/*
 * Tree view that switches on the native control's double-buffered extended style as soon as its
 * window handle exists.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace ValdeVan.EvviVan.FlexList.Controls
{
    public class SmoothTreeView: TreeView
    {
        const int TVS_EX_DOUBLEBUFFER = 0x0004;
        const int TV_FIRST = 0x1100;
        const int TVM_SETEXTENDEDSTYLE = TV_FIRST + 44;
        const int TVM_GETEXTENDEDSTYLE = TV_FIRST + 45;

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wp, IntPtr lp);

        protected override void OnHandleCreated(EventArgs e)
        {
            // Mask and value are both TVS_EX_DOUBLEBUFFER, so only that bit changes; the message
            // needs a handle, so it is sent here.
            SendMessage(this.Handle, TVM_SETEXTENDEDSTYLE, (IntPtr)TVS_EX_DOUBLEBUFFER, (IntPtr)TVS_EX_DOUBLEBUFFER);
            base.OnHandleCreated(e);
        }
    }
}
