using System;

namespace DevAge.Patterns
{
    /// <summary>
    /// Delegate event for an ActivityEventArgs EventHandler
    /// </summary>
    public delegate void ActivityEventHandler(object sender, ActivityEventArgs e);
}
