using System;

namespace ValdeVan.EvviVan.Table.Controls
{
    /// <summary>
    /// Delegate event for an ParentChangedEventArgs EventHandler
    /// </summary>
    public delegate void ParentChangedEventHandler(object sender, ParentChangedEventArgs e);
}
