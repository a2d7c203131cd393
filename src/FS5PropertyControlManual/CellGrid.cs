/*
 * Declares a paint callback for one PropertyCell that returns a bool.
 */
using System.Windows.Forms;

namespace FS5PropertyControlManual
{
    internal delegate bool DrawGrid(PropertyCell cell, PaintEventArgs e);
}
