using System;

namespace DevAge.Patterns
{
    /// <summary>
    /// Delegate event for an ActivityExceptionEventArgs EventHandler
    /// </summary>
    public delegate void ActivityExceptionEventHandler(object sender, ActivityExceptionEventArgs e);
}
