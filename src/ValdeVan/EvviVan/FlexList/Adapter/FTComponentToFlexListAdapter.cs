/*
 * Exposes one component to the flex list layer, so that named properties can be read and visible
 * connectors listed. GetPropertyValue normalizes the requested name and tests it against known
 * property names by case-insensitive prefix; the first prefix that matches picks the branch. The
 * parent circuit is either passed in or looked up from the project through _f3e2_ on first use and
 * then kept. Page properties are forwarded to a freshly built circuit adapter, and any exception
 * during a lookup gives an empty value.
 */
using GalriVia;
using System;
using System.Collections.Generic;
using ValdeVan.EvviVan.FlexList.Base;

namespace ValdeVan.EvviVan.FlexList.Adapter
{
    /// <summary>
    /// Adapter class for the FTComponent.
    /// </summary>
    public class FTComponentToFlexListAdapter : FlexListAdapterBase
    {
        /// <summary>
        /// Holds the parent circuit, either from the constructor or, when that was null, from the
        /// first read of ParentCircuit that finds one.
        /// </summary>
        private FTCircuit _component_parentFTCircuit;

        /// <summary>
        /// The wrapped object is a component.
        /// </summary>
        public override FlexListObjectClass ObjectClass
        {
            get { return ObjectClasses.Component; }
        }

        /// <summary>
        /// Returns the wrapped <see cref="FTComponent"/> object.
        /// </summary>
        public override object WrappedObject
        {
            get { return Component; }
        }

        /// <summary>
        /// Returns the wrapped <see cref="FTLib.FTComponent"/> object.
        /// </summary>
        public FTComponent Component { get; private set; }

        /// <summary>
        /// The parent project of the current component.
        /// </summary>
        public FTProject ParentProject { get; private set; }

        /// <summary>
        /// The parent circuit of the current component.
        /// </summary>
        public FTCircuit ParentCircuit
        {
            get
            {
                // The lookup runs only while nothing is cached and a project is present; if it
                // yields null, the next read looks it up again.
                if (_component_parentFTCircuit == null && ParentProject != null)
                {
                    FTCircuit circuit;
                    ParentProject._f3e2_(Component.ID, out circuit);
                    _component_parentFTCircuit = circuit;
                }
                return _component_parentFTCircuit;
            }
        }

        /// <summary>
        /// Creates an adapter that is wrapping a component object.
        /// </summary>
        /// <param name="parentProject"></param>
        /// <param name="parentCircuit"></param>
        /// <param name="component"></param>
        public FTComponentToFlexListAdapter(FTProject parentProject, FTCircuit parentCircuit, FTComponent component)
        {
            Component = component;
            ParentProject = parentProject;
            // Passing null here defers finding the circuit until ParentCircuit is first read.
            _component_parentFTCircuit = parentCircuit;
        }

        /// <summary>
        /// Creates an adapter that is wrapping a component object.
        /// </summary>
        /// <param name="parentProject"></param>
        /// <param name="component"></param>
        public FTComponentToFlexListAdapter(FTProject parentProject, FTComponent component):this(parentProject, null, component)
        { }

        public override FlexListPropertyValue GetPropertyValue(string propertyName)
        {
            try
            {
                // Since matching uses StartsWith, the order of the checks below decides the branch
                // whenever one property name begins with another.
                propertyName = NormalizePropertyName(propertyName);
                if (string.IsNullOrEmpty(propertyName)) return FlexListPropertyValue.Empty;
                if (Component == null) return FlexListPropertyValue.Empty;

                if (propertyName.StartsWith(Properties.Designation.Name, StringComparison.OrdinalIgnoreCase)) return new FlexListPropertyValue(Component.designation, Component.ID);

                if (propertyName.StartsWith(Properties.Description.Name, StringComparison.OrdinalIgnoreCase)) return new FlexListPropertyValue(Component.DKI.description, Component.ID);

                if (propertyName.StartsWith(Properties.DisplayInPartsList.Name, StringComparison.OrdinalIgnoreCase)) return new FlexListPropertyValue(Component._f64d_, Component.ID);

                // Reading ParentCircuit here may trigger the lazy project lookup before _f2409_
                // computes the location text.
                if (propertyName.StartsWith(Properties.Location.Name, StringComparison.OrdinalIgnoreCase)) return new FlexListPropertyValue(FTCircuit._f2409_(ParentProject, ParentCircuit, Component, false, null), Component.ID);
                
                if (propertyName.StartsWith(Properties.DkiAttribute.Name, StringComparison.OrdinalIgnoreCase))
                {
                    // GetAttributeName takes the attribute part out of the normalized name; a null
                    // attribute value becomes Empty rather than a value that wraps null.
                    var dkiAttributeName = GetAttributeName(propertyName);
                    var value = Component.DKI.GetAttributeValue(dkiAttributeName);
                    return value != null ? new FlexListPropertyValue(value, Component.ID) : FlexListPropertyValue.Empty;
                }

                if (propertyName.StartsWith(Properties.Attribute.Name, StringComparison.OrdinalIgnoreCase))
                {
                    var attrName = GetAttributeName(propertyName);
                    var value = Component.GetAttributeValue(attrName);
                    return value != null ? new FlexListPropertyValue(value, Component.ID) : FlexListPropertyValue.Empty;
                }

                if (propertyName.StartsWith(Properties.Page.Name, StringComparison.OrdinalIgnoreCase))
                {
                    // The bare Page name yields the circuit's Description. Otherwise the rest of
                    // the name after the Page prefix is used unchanged as the circuit adapter's
                    // property name. Each call builds a new circuit adapter.
                    if (propertyName.Length == Properties.Page.Name.Length) return new FTCircuitToFlexListAdapter(ParentProject, ParentCircuit).GetPropertyValue(Properties.Description.Name);
                    var subPathPropertyName = propertyName.Substring(Properties.Page.Name.Length);
                    return new FTCircuitToFlexListAdapter(ParentProject, ParentCircuit).GetPropertyValue(subPathPropertyName);
                }
            }
            catch (Exception)
            { }
            // Reached for an unknown name, a null component or any exception swallowed above.
            return FlexListPropertyValue.Empty;
        }

        public override IEnumerable<FlexListProperty> GetSupportedProperties()
        {
            yield return Properties.Designation;
            yield return Properties.Description;
            yield return Properties.DisplayInPartsList;
            yield return Properties.Location;
            yield return Properties.Page;
            

            // Adds one dynamic Attribute property for each attribute in _f2ad1_, keyed by its id
            // or, when the id is null, by its name, so GetPropertyValue can read them by that key
            // later.
            if (Component != null && Component._f2ad1_ != null)
            {
                foreach (FTComponent.ComponentAttribute attr in Component._f2ad1_)
                {
                    yield return CreateDynamicProperty(Properties.Attribute, attr.id != null ? attr.id : attr.name);
                }
            }

            // Does the same for the DKI attributes in _f2a96_, under the DkiAttribute prefix.
            if (Component != null && Component.DKI != null && Component.DKI._f2a96_ != null)
            {
                foreach (FTComponent.ComponentAttribute attr in Component.DKI._f2a96_)
                {
                    yield return CreateDynamicProperty(Properties.DkiAttribute, attr.id != null ? attr.id : attr.name);
                }
            }
        }

        public override IEnumerable<IFlexListObject> GetAllSubObjectsOf(FlexListObjectClassQuery selectParam)
        {
            // Connectors are given only when the query names the Connector class, compared
            // case-insensitively, and the component is not a cable; every other query yields
            // nothing.
            if (Component != null && 
                selectParam != null && 
                !string.IsNullOrEmpty(selectParam.ObjectClass) && 
                selectParam.ObjectClass.Equals(ObjectClasses.Connector.Name, StringComparison.OrdinalIgnoreCase) && 
                Component.objectType != FTObject.ObjectType.Cable)
                foreach (FTConnector conn in Component)
                {
                    // Skips connectors that have no graphic properties or are not visible. Each
                    // connector that remains is wrapped in a new adapter on every enumeration.
                    if (conn.GraphProps != null && conn.GraphProps.visible)
                    {
                        yield return new FTConnectorToFlexListAdapter(conn);
                    }
                }
        }

        public override IEnumerable<FlexListObjectClass> GetSupportedSubClasses()
        {
            // Connector is the only sub-class that GetAllSubObjectsOf returns.
            yield return ObjectClasses.Connector;
        }
    }
}
