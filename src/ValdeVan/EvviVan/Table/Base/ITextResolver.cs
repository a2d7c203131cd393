namespace ValdeVan.EvviVan.Table.Base
{
    /// <summary>
    /// Implement a <see cref="ITextResolver"/> to provide actual values for text entries in <see cref="SubComponentOnPort"/>
    /// </summary>
    public interface ITextResolver
    {
        /// <summary>
        /// Attribute links need the object id; text ids resolve without one.
        /// </summary>
        string ResolveAttributeLink(string attributeLink, long objId);
        string ResolveTextId(string textId);
    }
}
