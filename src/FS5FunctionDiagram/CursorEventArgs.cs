/*
 * Event data that carries a single Cursor, exposed read-only through the Cursor property.
 */
using System;
using System.Windows.Forms;

using GalriVia;

namespace FS5FunctionDiagram
{
    public class CursorEventArgs : EventArgs
    {
        public CursorEventArgs(Cursor c)
        {
            this.c = c;
        }
        Cursor c;
        public Cursor Cursor { get { return c; } }

    }
}
