using System;

namespace DevAge
{
    /// <summary>
    /// Delegate event for an ExceptionEventArgs EventHandler
    /// </summary>
    public delegate void ExceptionEventHandler(object sender, ExceptionEventArgs e);
}
