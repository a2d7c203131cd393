using DevAge.Drawing;

namespace ValdeVan.EvviVan.Table.Base
{
    /// <summary>
    /// This interface can be implemented by classes that shall allow other classes to operate on their data. 
    /// </summary>
    /// <see cref="ITableVisitor"/>
    internal interface IVisitableByTableVisitor
    {
        /// <summary>
        /// The visitor shall use the callback bock of this method to operate on components of this class.
        /// </summary>
        /// <remarks>You shall make this method internal so that a client of this class can not implement a visitor that changes it</remarks>
        void Accept(ITableVisitor visitor);
    }
}
