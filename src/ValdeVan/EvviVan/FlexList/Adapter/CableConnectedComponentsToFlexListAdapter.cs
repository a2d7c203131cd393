using System;
using System.Collections.Generic;
using ValdeVan.EvviVan.FlexList.Base;

namespace ValdeVan.EvviVan.FlexList.Adapter
{
    /// <summary>
    /// Adapter class for a list of connected components for a single cable.
    /// </summary>
    public class CableConnectedComponentsToFlexListAdapter : FlexListAdapterBase
    {
        /// <summary>
        /// The wrapped object is a cable connected component.
        /// </summary>
        public override FlexListObjectClass ObjectClass
        {
            get { return ObjectClasses.CableConnectedComponent; }
        }

        /// <summary>
        /// Returns the wrapped list of wires.
        /// </summary>
        public override object WrappedObject
        {
            get { return Wires; }
        }

        /// <summary>
        /// Returns the wrapped list of wires.
        /// </summary>
        public List<IFlexListObject> Wires { get; private set; }

        /// <summary>
        /// Creates an adapter that is wrapping a list of wires.
        /// </summary>
        /// <param name="wireList"></param>
        public CableConnectedComponentsToFlexListAdapter(List<IFlexListObject> wireList)
        {
            Wires = wireList;
        }

        public override FlexListPropertyValue GetPropertyValue(string propertyName)
        {
            try
            {
                propertyName = NormalizePropertyName(propertyName);
                if (string.IsNullOrEmpty(propertyName)) return FlexListPropertyValue.Empty;
                // A null or empty wire list yields an empty value rather than an index error on
                // the first wire.
                if (Wires == null || Wires.Count == 0) return FlexListPropertyValue.Empty;

                // Source and target properties are read from the first wire only, so every wire in
                // the list is taken to join the same pair of components.
                if (propertyName.StartsWith(Properties.SourceComponent.Name, StringComparison.OrdinalIgnoreCase)) return Wires[0].GetPropertyValue(propertyName);

                // The full property name, prefix included, is passed on, so any suffix after the
                // target prefix is resolved by the wire adapter.
                if (propertyName.StartsWith(Properties.TargetComponent.Name, StringComparison.OrdinalIgnoreCase)) return Wires[0].GetPropertyValue(propertyName);
            }
            catch (Exception)
            { }
            // Unknown property names, and any exception thrown above, both end here with an empty
            // value.
            return FlexListPropertyValue.Empty;
        }

        public override IEnumerable<FlexListProperty> GetSupportedProperties()
        {
           yield return Properties.SourceComponent;
           yield return Properties.TargetComponent;
        }

        public override IEnumerable<IFlexListObject> GetAllSubObjectsOf(FlexListObjectClassQuery selectParam)
        {
            // Only the cable wire class returns sub-objects; any other class, a null class or a
            // null wire list gives an empty sequence.
            if (Wires != null && 
                selectParam != null && 
                !string.IsNullOrEmpty(selectParam.ObjectClass) && 
                selectParam.ObjectClass.Equals(ObjectClasses.CableWire.Name, StringComparison.OrdinalIgnoreCase)) 

                foreach (var wire in Wires) { yield return wire; }
        }

        public override IEnumerable<FlexListObjectClass> GetSupportedSubClasses()
        {
            yield return ObjectClasses.CableWire;
        }
    }
}
