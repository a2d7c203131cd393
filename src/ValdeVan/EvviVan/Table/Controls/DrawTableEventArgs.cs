using System;

namespace ValdeVan.EvviVan.Table.Controls
{
    /// <summary>
    /// Delegate event for an ParentChangedEventArgs EventHandler
    /// </summary>
    public delegate void ParentChangedEventHandler(object sender, ParentChangedEventArgs e);

    /// <summary>
    /// Event data of a change of the parent.
    /// </summary>
    public class ParentChangedEventArgs : EventArgs
    {
    }
}
