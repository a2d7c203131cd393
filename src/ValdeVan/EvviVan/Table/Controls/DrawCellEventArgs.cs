using System;
using DevAge.Drawing;
using ValdeVan.EvviVan.Table.Base;

namespace ValdeVan.EvviVan.Table.Controls
{
    /// <summary>
    /// Delegate event for an SubComponentIdChangedArgs EventHandler
    /// </summary>
    public delegate void SubComponentIdChangedEventHandler(object sender, SubComponentIdChangedArgs e);

    /// <summary>
    /// Event data of a change of a sub component id.
    /// </summary>
    public class SubComponentIdChangedArgs : EventArgs
    {
    }
}
