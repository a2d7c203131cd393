using System.Collections;
using System.Collections.Generic;
using ValdeVan.Common;

namespace ValdeVan.EvviVan.FlexList.Base
{
    /// <summary>
    /// This interface defines the minimal set of methods such an object needs to implement when it shall be represented by a <see cref="FlexList"/>.
    /// </summary>
    public interface IFlexListObject
    {
        #region Properties
        /// <summary>
        /// the <see cref="FlexListObjectClass"/> that this object belongs to.
        /// </summary>
        FlexListObjectClass ObjectClass { get; }

        /// <summary>
        /// the wrapped object (if any).
        /// </summary>
        object WrappedObject { get; }
        #endregion

        #region Methods

        /// <summary>
        /// Returns a <see cref="FlexListPropertyValue"/> for the requested property
        /// </summary>
        /// <param name="propertyName">the name of the property to retrieve</param>
        /// <returns>a <see cref="FlexListPropertyValue"/> for <paramref name="propertyName"/></returns>
        FlexListPropertyValue GetPropertyValue(string propertyName);

        /// <summary>
        /// Returns a collection of all <see cref="FlexListPropertyValue"/>s known to that object.
        /// </summary>
        /// <returns>a collection of all <see cref="FlexListPropertyValue"/>s known to that object.</returns>
        IEnumerable<FlexListProperty> GetSupportedProperties();

        /// <summary>
        /// Returns all objects that are sub-objects of this one and meet the criteria given by <paramref name="selectParam"/>
        /// </summary>
        /// <remarks>
        /// <para><see cref="IFlexListObject"/>s (e.g. <see cref="FlexList"/>) might use different criteria to select sub-objects.</para>
        /// </remarks>
        IEnumerable<IFlexListObject> GetAllSubObjectsOf(FlexListObjectClassQuery selectParam);
        #endregion

        /// <summary>
        /// Returns which <see cref="FlexListObjectClass"/>es this object can act as parent for - return an empty collection if this object acts as a leaf in the <see cref="FlexListModel"/>.
        /// </summary>
        IEnumerable<FlexListObjectClass> GetSupportedSubClasses();

        /// <summary>
        /// Creates a dummy <see cref="FlexListObject"/> that can be compared to real-world FlexListObjects
        /// </summary>
        /// <param name="selectParam">this has been passed to <see cref="GetAllSubObjectsOf"/></param>
        /// <remarks>A dummy object could be used to check if a <see cref="FlexList2D"/> shall contain a new incoming real-world object</remarks>
        IFlexListObject GetDummyObjectFor(FlexListObjectClassQuery selectParam);

        /// <summary>
        /// Performs initialization - such as subscriptions to events etc.
        /// </summary>
        void Initialize();
    }
}
