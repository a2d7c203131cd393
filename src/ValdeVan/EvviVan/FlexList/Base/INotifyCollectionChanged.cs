/*
 * Contract for types that raise a plain CollectionChanged event with no change details.
 */
using System;

namespace ValdeVan.EvviVan.FlexList.Base
{
    public interface INotifyCollectionChanged
    {
        event EventHandler CollectionChanged;
    }
}
