/*
 * An abstract base for adapters that expose application objects to the FlexList: it holds a shared
 * catalog of static property descriptors and object-class descriptors, plus static helpers that
 * build and parse dynamic property names of the form "base[attribute]". Derived adapters supply
 * ObjectClass, WrappedObject, GetPropertyValue and GetSupportedProperties, and may override
 * GetSupportedSubClasses and GetAllSubObjectsOf. GetDummyObjectFor searches depth-first from the
 * current adapter through the dummy adapters that each supported subclass creates, until an object
 * class name matches. The static helpers catch every exception and return a fallback value
 * instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValdeVan.EvviVan.FlexList.Base;

namespace ValdeVan.EvviVan.FlexList.Adapter
{
    /// <summary>
    /// Basisklasse der FlexList-Adapter für EvviVan-Objekte
    /// </summary>
    public abstract class FlexListAdapterBase : IFlexListObject
    {

        /// <summary>
        /// Definierte Eigenschaften fuer die Ansteuerung aus der FlexList
        /// </summary>
        public abstract class Properties
        {
            // Alle in der Applikation genutzten Properties definiert als 'Properties' (mit ProperLines > GetModellLibraryProperty() abgeglichen)
            // Achtung: DisplayName verweist auf FlexListLocLabels.properties

            #region Properties


            // Simple Properties

            public static readonly FlexListProperty Designation = new FlexListProperty() { Name = "designation", DisplayName = "~ObjectID", PropertyType = FlexListProperty.EPropertyType.Simple, ValueType = FlexListProperty.EValueType.String };

            /// <summary>
            /// The name "description" is the key by which this descriptor is identified, while
            /// DisplayName only points to a localization label.
            /// </summary>
            public static readonly FlexListProperty Description = new FlexListProperty() { Name = "description", DisplayName = "~LabelDescription", PropertyType = FlexListProperty.EPropertyType.Simple, ValueType = FlexListProperty.EValueType.String };

            /// <summary>
            /// Although the name is generic, DisplayName points to the page-number label. Changing
            /// it alters column headers, not the lookup key.
            /// </summary>
            public static readonly FlexListProperty Number = new FlexListProperty() { Name = "number", DisplayName = "~PageNumber", PropertyType = FlexListProperty.EPropertyType.Simple, ValueType = FlexListProperty.EValueType.String };


            // ObjectGroup

            public static readonly FlexListProperty DkiAttribute = new FlexListProperty() { Name = "dki-attribute", DisplayName = "~LabelCatalogueProperties", PropertyType = FlexListProperty.EPropertyType.ObjectGroup, ValueType = FlexListProperty.EValueType.String, ObjectCategory = "attributes" };
            /// <summary>
            /// DkiAttribute and Attribute are both ObjectGroup properties in the same "attributes"
            /// category and differ only in Name and DisplayName. CreateDynamicProperty uses the
            /// Name as a prefix, as in "user-attribute[Color]", so distinct Names keep the two
            /// groups apart.
            /// </summary>
            public static readonly FlexListProperty Attribute = new FlexListProperty() { Name = "user-attribute", DisplayName = "~LabelUserDefinedProperties", PropertyType = FlexListProperty.EPropertyType.ObjectGroup, ValueType = FlexListProperty.EValueType.String, ObjectCategory = "attributes" };

            public static readonly FlexListProperty FileName = new FlexListProperty() { Name = "file-name", DisplayName = "~LabelFileName", PropertyType = FlexListProperty.EPropertyType.Simple, ValueType = FlexListProperty.EValueType.String };

            public static readonly FlexListProperty Location = new FlexListProperty() { Name = "location", DisplayName = "~TitleLocation", PropertyType = FlexListProperty.EPropertyType.Simple, ValueType = FlexListProperty.EValueType.String };

            public static readonly FlexListProperty LineType = new FlexListProperty() { Name = "line-type", DisplayName = "~LabelConnectionLineType", PropertyType = FlexListProperty.EPropertyType.Simple, ValueType = FlexListProperty.EValueType.String };

            /// <summary>
            /// Source and target components share the DisplayName "~TitleComponent", so display
            /// names are not unique here; only Name distinguishes the descriptors.
            /// </summary>
            public static readonly FlexListProperty SourceComponent = new FlexListProperty() { Name = "source-component", DisplayName = "~TitleComponent", PropertyType = FlexListProperty.EPropertyType.Object, ValueType = FlexListProperty.EValueType.String };
            public static readonly FlexListProperty SourceConnector = new FlexListProperty() { Name = "source-connector", DisplayName = "~TitleConnector", PropertyType = FlexListProperty.EPropertyType.Object, ValueType = FlexListProperty.EValueType.String };

            public static readonly FlexListProperty TargetComponent = new FlexListProperty() { Name = "target-component", DisplayName = "~TitleComponent", PropertyType = FlexListProperty.EPropertyType.Object, ValueType = FlexListProperty.EValueType.String };
            public static readonly FlexListProperty TargetConnector = new FlexListProperty() { Name = "target-connector", DisplayName = "~LabelTargetConnector", PropertyType = FlexListProperty.EPropertyType.Object, ValueType = FlexListProperty.EValueType.String };

            public static readonly FlexListProperty Page = new FlexListProperty() { Name = "page", DisplayName = "~TitlePage", PropertyType = FlexListProperty.EPropertyType.Object, ValueType = FlexListProperty.EValueType.String };

            /// <summary>
            /// Position and Level are the Int-typed simple properties in this group. Most other
            /// descriptors carry String values.
            /// </summary>
            public static readonly FlexListProperty Position = new FlexListProperty() { Name = "position", DisplayName = "~LabelPosition", PropertyType = FlexListProperty.EPropertyType.Simple, ValueType = FlexListProperty.EValueType.Int };

            public static readonly FlexListProperty Level = new FlexListProperty() { Name = "level", DisplayName = "~LabelLevel", PropertyType = FlexListProperty.EPropertyType.Simple, ValueType = FlexListProperty.EValueType.Int };

            public static readonly FlexListProperty TerminalStrip = new FlexListProperty() { Name = "terminal-strip", DisplayName = "~TitleTerminalStrip", PropertyType = FlexListProperty.EPropertyType.Object, ValueType = FlexListProperty.EValueType.String };

            /// <summary>
            /// This DisplayName combines two localization keys with " : ", so one header is
            /// assembled from two labels.
            /// </summary>
            public static readonly FlexListProperty ExternalComponent = new FlexListProperty() { Name = "external-component", DisplayName = "~ColumnHeaderExternalTarget : ~TitleComponent", PropertyType = FlexListProperty.EPropertyType.Object, ValueType = FlexListProperty.EValueType.String };
            public static readonly FlexListProperty ExternalConnector = new FlexListProperty() { Name = "external-connector", DisplayName = "~ColumnHeaderExternalTarget : ~TitleConnector", PropertyType = FlexListProperty.EPropertyType.Object, ValueType = FlexListProperty.EValueType.String };

            public static readonly FlexListProperty InternalComponent = new FlexListProperty() { Name = "internal-component", DisplayName = "~ColumnHeaderInternalTarget : ~TitleComponent", PropertyType = FlexListProperty.EPropertyType.Object, ValueType = FlexListProperty.EValueType.String };
            public static readonly FlexListProperty InternalConnector = new FlexListProperty() { Name = "internal-connector", DisplayName = "~ColumnHeaderInternalTarget : ~TitleConnector", PropertyType = FlexListProperty.EPropertyType.Object, ValueType = FlexListProperty.EValueType.String };

            /// <summary>
            /// WireCount and UsedWireCount are both Int-typed, so their values can be compared or
            /// subtracted as numbers.
            /// </summary>
            public static readonly FlexListProperty WireCount = new FlexListProperty() { Name = "wire-count", DisplayName = "~LabelNumberOfWires", PropertyType = FlexListProperty.EPropertyType.Simple, ValueType = FlexListProperty.EValueType.Int };
            public static readonly FlexListProperty UsedWireCount = new FlexListProperty() { Name = "used-wire-count", DisplayName = "~NumberOfUsedWires", PropertyType = FlexListProperty.EPropertyType.Simple, ValueType = FlexListProperty.EValueType.Int };
            /// <summary>
            /// Liste Definition: ~LocLists.resx
            /// </summary>
            public static readonly FlexListProperty DisplayInTubeList = new FlexListProperty { Name = "display-in-tube-list", DisplayName = "~OptionDoDisplayInTubeLists", PropertyType = FlexListProperty.EPropertyType.Simple, ValueType = FlexListProperty.EValueType.Bool };
            /// <summary>
            /// Liste Definition: ~LocLists.resx
            /// </summary>
            public static readonly FlexListProperty DisplayInWireList = new FlexListProperty() { Name = "display-in-wire-list", DisplayName = "~OptionDoDisplayInWiringLists", PropertyType = FlexListProperty.EPropertyType.Simple, ValueType = FlexListProperty.EValueType.Bool };
            /// <summary>
            /// Liste Definition: ~LocLists.resx
            /// </summary>
            public static readonly FlexListProperty DisplayInPartsList = new FlexListProperty() { Name = "display-in-parts-list", DisplayName = "~OptionDoDisplayInPartsLists", PropertyType = FlexListProperty.EPropertyType.Simple, ValueType = FlexListProperty.EValueType.Bool };
            #endregion
        }


        /// <summary>
        /// Definierte Klassen fuer die Ansteuerung aus der FlexList
        /// </summary>
        public abstract class ObjectClasses
        {

            /// <summary>
            /// Each CreateDummyObject lambda builds a new adapter with null constructor arguments
            /// on every call. GetDummyObjectFor uses these instances only to walk the class tree,
            /// so they carry no wrapped object.
            /// </summary>
            public static readonly FlexListObjectClass Project = new FlexListObjectClass() { Name = "project", DisplayName = "~TitleProject", CreateDummyObject = () => new FTProjectToFlexListAdapter(null) };
            /// <summary>
            /// The name "page" is also used by Properties.Page. Object classes and properties are
            /// separate catalogs, so the shared string does not collide.
            /// </summary>
            public static readonly FlexListObjectClass Page = new FlexListObjectClass() { Name = "page", DisplayName = "~TitlePage", CreateDummyObject = () => new FTCircuitToFlexListAdapter(null, null) };
            public static readonly FlexListObjectClass Component = new FlexListObjectClass() { Name = "component", DisplayName = "~TitleComponent", CreateDummyObject = () => new FTComponentToFlexListAdapter(null, null) };
            public static readonly FlexListObjectClass MainComponent = new FlexListObjectClass() { Name = "main-component", DisplayName = "~TitleMainComponent", CreateDummyObject = () => new MainComponentToFlexListAdapter(null, null) };
            /// <summary>
            /// The secondary-symbol class is backed by an adapter type that excludes sub-symbols,
            /// while sub-component uses a separate subcomponent adapter.
            /// </summary>
            public static readonly FlexListObjectClass SecondarySymbol = new FlexListObjectClass() { Name = "secondary-symbol", DisplayName = "~SecondarySymbol", CreateDummyObject = () => new FluidComponentWithSubcomponents_WithoutSubSymbols(null, null) };
            public static readonly FlexListObjectClass SubComponent = new FlexListObjectClass() { Name = "sub-component", DisplayName = "~SubSymbol", CreateDummyObject = () => new FluidSubcomponentFlexListAdapter(null, null) };
            public static readonly FlexListObjectClass Connector = new FlexListObjectClass() { Name = "connector", DisplayName = "~TitleConnector", CreateDummyObject = () => new FTConnectorToFlexListAdapter(null) };
            /// <summary>
            /// The four line classes use different adapter types: conduction lines use
            /// FTLineToFlexListAdapter, hydraulic lines use its ExcludeParts variant, and pneumatic
            /// and electrical lines each have their own adapter.
            /// </summary>
            public static readonly FlexListObjectClass ConductionLine = new FlexListObjectClass() { Name = "conduction-line", DisplayName = "~TitleConductionLine", CreateDummyObject = () => new FTLineToFlexListAdapter(null, null, null) };
            public static readonly FlexListObjectClass PneumaticLine = new FlexListObjectClass() { Name = "pneumatic-line", DisplayName = "~PneumaticConnectionLine", CreateDummyObject = () => new PneumaticLineToFlexListAdapter(null, null, null) };
            public static readonly FlexListObjectClass HydraulicLine = new FlexListObjectClass() { Name = "hydraulic-line", DisplayName = "~HydraulicConnectionLine", CreateDummyObject = () => new FTLineToFlexListAdapter_ExcludeParts(null, null, null) };
            public static readonly FlexListObjectClass ElectricalLine = new FlexListObjectClass() { Name = "electrical-line", DisplayName = "~ElectricConnectionLine", CreateDummyObject = () => new FTElectricalLineToFlexListAdapter(null, null, null) };
            public static readonly FlexListObjectClass TerminalStrip = new FlexListObjectClass() { Name = "terminal-strip", DisplayName = "~TitleTerminalStrip", CreateDummyObject = () => new TerminalStripToFlexListAdapter(null, null, null) };
            /// <summary>
            /// Unlike the other dummies, the terminal adapter gets string.Empty rather than null as
            /// its fourth argument.
            /// </summary>
            public static readonly FlexListObjectClass Terminal = new FlexListObjectClass() { Name = "terminal", DisplayName = "~TitleElectricTerminal", CreateDummyObject = () => new TerminalToFlexListAdapter(null, null, null, string.Empty) };
            public static readonly FlexListObjectClass Cable = new FlexListObjectClass() { Name = "cable", DisplayName = "~TitleElectricCable", CreateDummyObject = () => new CableToFlexListAdapter(null, null, null) };
            public static readonly FlexListObjectClass CableWire = new FlexListObjectClass() { Name = "cable-wire", DisplayName = "~CableWire", CreateDummyObject = () => new CableWireToFlexListAdapter(null, null, null, null, null) };
            public static readonly FlexListObjectClass Interruption = new FlexListObjectClass() { Name = "interruption", DisplayName = "~TitleElectricalPotential", CreateDummyObject = () => new InterruptionToFlexListAdapter(null, null, null) };
            public static readonly FlexListObjectClass CrossReference = new FlexListObjectClass() { Name = "cross-reference", DisplayName = "~TitleCrossReference", CreateDummyObject = () => new CrossReferenceToFlexListAdapter(null, null, null) };
            public static readonly FlexListObjectClass CableConnectedComponent = new FlexListObjectClass() { Name = "cable-connected-components", DisplayName = "~TitleCableConnectedComponents", CreateDummyObject = () => new CableConnectedComponentsToFlexListAdapter(null) };

        }

        /// <summary>
        /// FlexList property to get the attribute name, when a property was created dynamically.
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public static string GetAttributeName(string propertyName)
        {
            // The text between the first "[" and the first "]" is extracted. For example,
            // "user-attribute[Color]" gives index 14 and lastIndex 20, so Substring(15, 5) returns
            // "Color". With no brackets, both indexes are -1 and the length is -1, so Substring
            // throws and "" is returned. If only "]" is present, index is -1 and everything before
            // "]" is returned.
            try
            {
                int index = propertyName.IndexOf("[");
                int lastIndex = propertyName.IndexOf("]");
                return propertyName.Substring(index + 1, lastIndex - index - 1);
            }
            catch (Exception)
            {
            }
            // This line is reached only when parsing threw, for example on a null name or a
            // missing "]".
            return "";
        }

        /// <summary>
        /// Adds an attribute to the given base property
        /// </summary>
        /// <param name="baseProperty">The attribute is added to this base property</param>
        /// <param name="attributeName">Name of the attribute</param>
        /// <returns>A dynamic property based on the base property</returns>
        public static FlexListProperty CreateDynamicProperty(FlexListProperty baseProperty, string attributeName)
        {
            try
            {
                // The base descriptor is copied, so the shared static instance in Properties keeps
                // its own Name. A null baseProperty throws here and ends in the null return.
                FlexListProperty property = baseProperty.Copy();
                // For example, "dki-attribute" plus "Voltage" gives "dki-attribute[Voltage]",
                // which GetAttributeName turns back into "Voltage". An attribute name that
                // contains "]" comes back truncated at that character.
                property.Name = property.Name + "[" + attributeName + "]";
                // The DisplayName becomes the raw attribute name rather than a "~" localization
                // key.
                property.DisplayName = attributeName;
                return property;
            }
            catch (Exception)
            {
            }
            // null is returned only when copying or renaming threw.
            return null;
        }

        /// <summary>
        /// Removes periods from the beginning of a name
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public static string NormalizePropertyName(string propertyName)
        {
            try
            {
                // A null or empty name skips this block and is returned unchanged at the end.
                if (!string.IsNullOrEmpty(propertyName))
                {
                    // The name is trimmed first, and then at most one leading period is removed.
                    // For example, " ..abc " becomes "..abc" and then ".abc".
                    string result = propertyName.Trim();
                    // This guard is needed because a whitespace-only name trims to "", and
                    // indexing result[0] would otherwise throw.
                    if (result.Length > 0)
                    {
                        if (result[0] == '.') result = result.Remove(0, 1);
                    }
                    return result;
                }
            }
            catch (Exception)
            {
            }
            // The original, untrimmed input is returned for null or empty names and after any
            // exception.
            return propertyName;
        }

        /// <summary>
        /// Get the properties of the item
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public abstract FlexListPropertyValue GetPropertyValue(string propertyName);

        /// <summary>
        /// Get the supported properties of the item
        /// </summary>
        /// <returns></returns>
        public abstract IEnumerable<FlexListProperty> GetSupportedProperties();

        /// <summary>
        /// Retrieves all available classes for the current object
        /// </summary>
        /// <returns></returns>
        public virtual IEnumerable<FlexListObjectClass> GetSupportedSubClasses()
        {
            // The base returns an empty array, so GetDummyObjectFor can match only this adapter's
            // own class unless a derived adapter overrides this method.
            return new FlexListObjectClass[]
            {
                // DO NOT Add classes here

            };
        }

        /// <summary>
        /// Retrieves all objects from the current object of the given class
        /// </summary>
        /// <param name="selectParam"></param>
        /// <returns></returns>
        public virtual IEnumerable<IFlexListObject> GetAllSubObjectsOf(FlexListObjectClassQuery selectParam)
        {
            // An empty array is returned rather than null, so callers can enumerate the result
            // without a null check.
            return new IFlexListObject[0];
        }

        /// <summary>
        /// Retrieves a dummy object for the given class to retrieve a collection of select parameters.
        /// When no object can be provided, null is returned.
        /// </summary>
        /// <param name="selectParam"></param>
        /// <returns></returns>
        public virtual IFlexListObject GetDummyObjectFor(FlexListObjectClassQuery selectParam)
        {
            // A missing query or class name ends the search at once. Otherwise, the requested name
            // is compared with this adapter's ObjectClass.Name, ignoring case, before the
            // subclasses are searched.
            if (selectParam == null || string.IsNullOrEmpty(selectParam.ObjectClass))
                return null;

            // Find the object class requested
            if (string.Equals(selectParam.ObjectClass, ObjectClass.Name,
                StringComparison.OrdinalIgnoreCase))
                return this;

            // Find the sub object classes of the currently loaded object to find the requested object class
            foreach (FlexListObjectClass objectClass in GetSupportedSubClasses())
            {
                // Entries without a factory are skipped, so a partially defined class does not
                // stop the search.
                if (objectClass == null || objectClass.CreateDummyObject == null)
                    continue;

                // A fresh dummy is created for each candidate class. Its constructor receives the
                // null arguments fixed in ObjectClasses.
                IFlexListObject foundDummy = objectClass.CreateDummyObject();
                if (foundDummy == null)
                    continue;

                // The search recurses into the dummy, which checks its own class first and then
                // its own subclasses. The first match in GetSupportedSubClasses order wins. For
                // example, a project dummy asked for "terminal" would go down through whichever of
                // its subclasses eventually lists the terminal class.
                foundDummy = foundDummy.GetDummyObjectFor(selectParam);
                if (foundDummy != null)
                    return foundDummy;
            }

            // No matching sub object class could be found to the current object
            return null;
        }

        /// <summary>
        /// ToString method to retrieve a string representing this object in system language.
        /// Useful when filtering operations are accomplished.
        /// </summary>
        /// <returns>String that represents the object using his object class</returns>
        public override string ToString()
        {
            // Dummy adapters wrap null, so they fall back to object.ToString, which gives the type
            // name. Otherwise, the result reads like "component: " followed by the wrapped
            // object's text.
            if (this.WrappedObject == null)
                return base.ToString();
            else
                return ObjectClass.Name + ": " + WrappedObject.ToString();
        }

        /// <summary>
        /// Initializes all adapters and forces generation of the specific
        /// ObjectClass objects
        /// </summary>
        public void Initialize()
        {
            // Erstaunlicherweise kann man in C# keine statischen Objekte global definieren
            // und es ist auch fast nicht moeglich Objekte zu erzeugen, ohne dass die 
            // Konstruktoren aktuell zur Laufzeit aufgerufen werden. Deswegen werden hier
            // alle ObjectClass Objekte aktiv aufgerufen.

            FTLineToFlexListAdapter.CreateConnectableObjectClass();
            // Together with the call above, these static calls on the adapter types set up their
            // connectable object classes. This method does not touch the instance it is called on,
            // so any adapter can invoke it.
            TerminalStripToFlexListAdapter.CreateConnectableObjectClass();
            TerminalToFlexListAdapter.CreateConnectableObjectClass();
            CableToFlexListAdapter.CreateConnectableObjectClass();
            CableWireToFlexListAdapter.CreateConnectableObjectClass();
            MainComponentToFlexListAdapter.CreateConnectableObjectClass();
        }

        #region IFlexListObject
        /// <summary>
        /// ObjectClass.Name is the key matched by GetDummyObjectFor and the prefix used in
        /// ToString, so overrides must not return null.
        /// </summary>
        public abstract FlexListObjectClass ObjectClass { get; }
        /// <summary>
        /// WrappedObject may be null for dummy adapters, and ToString checks for that case before
        /// using it.
        /// </summary>
        public abstract object WrappedObject { get; }
        #endregion
    }
}
