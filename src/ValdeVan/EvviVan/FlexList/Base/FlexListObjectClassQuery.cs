using System.Collections.Generic;

namespace ValdeVan.EvviVan.FlexList.Base
{
    /// <summary>
    /// Describes which objects of a class are requested, optionally restricted to circuits.
    /// </summary>
    public class FlexListObjectClassQuery
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FlexListObjectClassQuery"/> class.
        /// </summary>
        /// <param name="objectClass">The object class name.</param>
        public FlexListObjectClassQuery(string objectClass)
        {
            // A null CircuitIDs means all circuits.
            ObjectClass = objectClass;
            CircuitIDs = null;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FlexListObjectClassQuery"/> class.
        /// </summary>
        /// <param name="objectClass">The object class name.</param>
        /// <param name="circuitIDs">The circuit ids, or null for all circuits.</param>
        public FlexListObjectClassQuery(string objectClass, long[] circuitIDs) : this(objectClass)
        {
            // The array is copied into a new list, while the IList overload keeps the caller's
            // list. A null array leaves the query unrestricted, and an empty array gives an empty
            // list.
            if (circuitIDs != null)
                CircuitIDs = new List<long>(circuitIDs);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FlexListObjectClassQuery"/> class.
        /// </summary>
        /// <param name="objectClass">The object class name.</param>
        /// <param name="circuitIDs">The circuit ids, or null for all circuits.</param>
        public FlexListObjectClassQuery(string objectClass, IList<long> circuitIDs) : this(objectClass) => CircuitIDs = circuitIDs;

        /// <summary>
        /// Gets or sets the object class name.
        /// </summary>
        public string ObjectClass { get; set; }

        /// <summary>
        /// Gets or sets the circuit ids; null means all circuits.
        /// </summary>
        public IList<long> CircuitIDs { get; set; }
    }
}
