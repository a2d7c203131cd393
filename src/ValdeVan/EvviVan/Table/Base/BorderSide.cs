namespace ValdeVan.EvviVan.Table.Base
{
    /// <summary>
    /// A side of a cell whose border is changed; None when no side is meant.
    /// </summary>
    public enum BorderSide
    {
        None,
        Left,
        Top,
        Right,
        Bottom
    }
}
