namespace ValdeVan.EvviVan.Table.Base
{
    /// <summary>
    /// This interface must be implemented by classes that want to operate on the data inside table2D-object.
    /// <para>Another class needs to implement <see cref="IVisitableByTableVisitor">IVisitableByTableVisitor</see> to establish a callback to this object.</para>
    /// </summary>
    public interface ITableVisitor
    {
        /// <summary>
        /// One overload per visitable type. A new visitable type needs its own Visit overload here.
        /// </summary>
        void Visit(Table2D table);
        void Visit(SubCell subCell);
        void Visit(TextCell textCell); 
    }
}
