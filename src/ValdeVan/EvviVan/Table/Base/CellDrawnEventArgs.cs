using System;

namespace ValdeVan.EvviVan.Table.Base
{
    /// <summary>
    /// Event data of <see cref="INotifyCellDrawn.CellDrawn"/>.
    /// </summary>
    public class CellDrawnEventArgs : EventArgs
    {
    }
}
