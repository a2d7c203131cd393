/*
 * Exposes a cable component to the FlexList layer by adding the WireCount and UsedWireCount
 * properties and the CableWire and CableConnectedComponent sub-object classes to what
 * FTComponentToFlexListAdapter already provides. UsedWireCount and the CableWire enumeration both
 * walk the component's _e139_.cables entries. They resolve each entry's _f7c_ key against a static
 * map of cable components keyed by ID, which GetAllCableBundles builds. The map is shared by every
 * instance and built only once, so Refresh must run after the project's cables change or older
 * results keep being returned. CableConnectedComponent objects are built from the CableWire
 * enumeration by grouping wires that have the same source and target.
 */
using System;
using System.Collections.Generic;
using GalriVia;
using ValdeVan.EvviVan.FlexList.Base;

namespace ValdeVan.EvviVan.FlexList.Adapter
{
    public class CableToFlexListAdapter : FTComponentToFlexListAdapter
    {
        /// <summary>
        /// Cache of every component whose objectType is Cable, keyed by component ID, where null
        /// means it has not been built yet. Because it is static, every instance shares it, and its
        /// contents come from the scope of whichever instance builds it first.
        /// </summary>
        protected static Dictionary<long, FTComponent> m_CableBundles;

        #region STATIC/CONSTANT PROPERTY DEFINITIONS
        #endregion


        #region OVERRIDIBLE PROPERTIES
        /// <summary>
        /// Forces creation of the object class of this adapter (see FlexListAdapterBase.Initialize).
        /// </summary>
        public static FlexListObjectClass CreateConnectableObjectClass()
        {
            return FlexListAdapterBase.ObjectClasses.Cable;
        }

        /// <summary>
        /// Fixed for every instance whatever the wrapped component is, and it is the same class
        /// that CreateConnectableObjectClass returns.
        /// </summary>
        public override FlexListObjectClass ObjectClass
        {
            get { return FlexListAdapterBase.ObjectClasses.Cable; }
        }
        #endregion        
        

        #region CONSTRUCTION AND DESTRUCTION ===========================================================

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="parentProject"></param>
        /// <param name="parentCircuit"></param>
        /// <param name="component"></param>
        public CableToFlexListAdapter(FTProject parentProject, FTCircuit parentCircuit, FTComponent component)
            : base(parentProject, parentCircuit, component)
        {
        }

        /// <summary>
        /// Constructor that creates the FlexList-wrapper object for the cable-overview.
        /// </summary>
        /// <param name="parentProject"></param>
        /// <param name="component"></param>
        public CableToFlexListAdapter(FTProject parentProject, FTComponent component)
            : base(parentProject, component)
        {
        }


        #endregion //CONSTRUCTION AND DESTRUCTION


        #region OVERRIDE METHODS ==========================================================================

        /// <summary>
        /// Gets the value of the specified FlexList-Property. The property name can have the syntax <PropertyName>(<QualifedAdditionalInfo>).
        /// i.e. for symbols 'WireNodes(PinNumber[1]/PinPosIndex[1])'
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public override FlexListPropertyValue GetPropertyValue(string propertyName)
        {
            try
            {
                // The name is normalized first so the prefix tests below compare against the
                // cleaned name. If the result is null or empty, Empty is returned without asking
                // the base adapter.
                propertyName = FlexListAdapterBase.NormalizePropertyName(propertyName);

                if (String.IsNullOrEmpty(propertyName))
                    return FlexListPropertyValue.Empty;

                if (this.Component == null)
                    return FlexListPropertyValue.Empty;

                // Without _e139_ neither cable property can be computed, so every name goes
                // straight to the base adapter. Past this check, a name starting with WireCount
                // returns the raw _e139_._f18f7_ value tagged with the component ID. Because
                // prefix tests are used, a name with qualified info in parentheses still matches.
                if (this.Component._e139_ == null)
                    return base.GetPropertyValue(propertyName);

                //WireCount
                if (propertyName.StartsWith(FlexListAdapterBase.Properties.WireCount.Name, StringComparison.OrdinalIgnoreCase))
                    return new FlexListPropertyValue(this.Component._e139_._f18f7_, this.Component.ID);

                //UsedWireCount
                if (propertyName.StartsWith(FlexListAdapterBase.Properties.UsedWireCount.Name, StringComparison.OrdinalIgnoreCase))
                {
                    // Reached only for names starting with UsedWireCount. If cables is null or no
                    // bundle map is available, control falls through to the base adapter at the
                    // end.
                    if (this.Component._e139_ != null && this.Component._e139_.cables != null)
                    {
                        Dictionary<long, FTComponent> allCableBundles = GetAllCableBundles();

                        if (allCableBundles != null)
                        {
                            int usedWireCount = 0;

                            // The wires of every connected bundle are summed. For example, two
                            // entries whose bundles hold 3 and 4 wires give 7. An entry whose
                            // _f7c_ is not in the map, or whose bundle has no wire list, adds 0.
                            foreach (FTComponent._c140_._c141_ connectedCable in this.Component._e139_.cables)
                            {
                                FTComponent cableBundle;
                                if (allCableBundles.TryGetValue(connectedCable._f7c_, out cableBundle) && cableBundle.Cable != null && cableBundle.Cable.wires != null)
                                    usedWireCount += cableBundle.Cable.wires.Count;
                            }

                            // Returned even when the sum stays 0, so a cable whose entries resolve
                            // to no bundles reports 0 and not the base value.
                            return new FlexList.Base.FlexListPropertyValue(usedWireCount, this.Component.ID);
                        }
                    }
                }

                // Any other name, and the fall-through cases above, are answered by the base
                // adapter.
                return base.GetPropertyValue(propertyName);
            }
            catch (Exception)
            {
            }
            
            // Reached only after a caught exception, so any failure while reading a property
            // yields an empty value and is not propagated.
            return FlexListPropertyValue.Empty;
        }


        /// <summary>
        /// Gets all supported FlexListProperties for the actual FlexListOject.
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<FlexListProperty> GetSupportedProperties()
        {
            // The two cable properties come ahead of the inherited ones. The enumeration is lazy,
            // so the base list is requested only once the caller iterates past these two.
            yield return FlexListAdapterBase.Properties.WireCount;
            yield return FlexListAdapterBase.Properties.UsedWireCount;

            foreach (FlexListProperty prop in base.GetSupportedProperties())
                yield return prop;
        }


        /// <summary>
        /// Returns an enumeration of the sub-objects with the specified class.
        /// </summary>
        /// <param name="selectParam"></param>
        /// <returns></returns>
        public override IEnumerable<IFlexListObject> GetAllSubObjectsOf(FlexListObjectClassQuery selectParam)
        {
            // A null component, a null query or an empty class name yields an empty sequence.
            // Class names are compared case-insensitively, and any class other than the two below
            // also yields nothing.
            if (this.Component != null && selectParam != null && !String.IsNullOrEmpty(selectParam.ObjectClass))
            {
                if (selectParam.ObjectClass.Equals(FlexListAdapterBase.ObjectClasses.CableWire.Name, StringComparison.OrdinalIgnoreCase))
                {
                    if (this.Component._e139_ != null && this.Component._e139_.cables != null)
                    {
                        Dictionary<long, FTComponent> allCableBundles = GetAllCableBundles();

                        if (allCableBundles != null)
                        {
                            foreach (FTComponent._c140_._c141_ connectedCable in this.Component._e139_.cables)
                            {
                                FTComponent cableBundle;
                                // Every wire of a matching bundle becomes its own
                                // CableWireToFlexListAdapter, which carries this cable component
                                // and that bundle, so one connected entry can produce several
                                // sub-objects.
                                if (allCableBundles.TryGetValue(connectedCable._f7c_, out cableBundle) && cableBundle.Cable != null && cableBundle.Cable.wires != null)
                                    foreach (FTComponent.CableData.CableWire wires in cableBundle.Cable.wires)
                                        yield return new CableWireToFlexListAdapter(this.ParentProject,this.ParentCircuit, this.Component, cableBundle, wires);
                            }
                        }
                    }
                }
                else if (selectParam.ObjectClass.Equals(FlexListAdapterBase.ObjectClasses.CableConnectedComponent.Name, StringComparison.OrdinalIgnoreCase))
                {
                    // Wires are grouped by the concatenated text of their SourceComponent and
                    // TargetComponent values. For example, all wires with source "A" and target
                    // "B" share the key "AB", and each group becomes one
                    // CableConnectedComponentsToFlexListAdapter.
                    Dictionary<string, List<IFlexListObject>> cableBlocks = new Dictionary<string,List<IFlexListObject>> ();

                    // This reuses the CableWire branch of this method, so the groups hold the same
                    // wire adapters a CableWire query returns. The call is virtual, so a subclass
                    // override would be used here.
                    var cw = this.GetAllSubObjectsOf(new FlexListObjectClassQuery(FlexListAdapterBase.ObjectClasses.CableWire.Name));
                    foreach (IFlexListObject cableWire in cw) 
                    {
                        
                        string blockSource =    cableWire.GetPropertyValue(FlexListAdapterBase.Properties.SourceComponent.Name).ToString() +
                                                cableWire.GetPropertyValue(FlexListAdapterBase.Properties.TargetComponent.Name).ToString();

                        // The first wire for a key creates its list and later wires with that key
                        // are appended, so no group is ever empty.
                        if (!cableBlocks.ContainsKey(blockSource))
                            cableBlocks.Add(blockSource, new List<IFlexListObject> { cableWire });
                        else
                            cableBlocks[blockSource].Add(cableWire);
                    }

                    // Groups are yielded only after the whole wire sequence has been read, because
                    // a group is not complete before that.
                    foreach (List <IFlexListObject> cableBlock in cableBlocks.Values) { 
                        yield return new CableConnectedComponentsToFlexListAdapter(cableBlock);
                    }
                

                }
            }
        }


        /// <summary>
        /// Returns an enumeration of all supported sub-classes
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<FlexListObjectClass> GetSupportedSubClasses()
        {
            // These match the two class names that GetAllSubObjectsOf handles.
            yield return FlexListAdapterBase.ObjectClasses.CableWire;
            yield return FlexListAdapterBase.ObjectClasses.CableConnectedComponent;
        }


        #endregion

        #region HELPER METHODS ==========================================================================

        /// <summary>
        /// Returns the cached map if there is one. Otherwise it scans every circuit in scope and
        /// adds each component whose objectType is Cable under its ID.
        /// </summary>
        protected Dictionary<long, FTComponent> GetAllCableBundles()
        {
            try
            {
                if (m_CableBundles != null)
                    return m_CableBundles;

                m_CableBundles = new Dictionary<long, FTComponent>();

                List<FTCircuit> allCircuits = new List<FTCircuit>();

                // The project takes precedence: when ParentProject is set, all circuits from its
                // _f32a5_() are scanned and ParentCircuit is ignored. With neither set, the map
                // stays empty but is still cached.
                if (this.ParentProject != null)
                    allCircuits.AddRange(ParentProject._f32a5_());
                else if (this.ParentCircuit != null)
                    allCircuits.Add(this.ParentCircuit);

                foreach (FTCircuit circuit in allCircuits)
                {
                    // Dictionary.Add throws on an ID that is already present. The catch below then
                    // leaves the map filled only up to that point, and that map stays cached.
                    foreach (FTComponent comp in circuit.Components)
                        if (comp.objectType == FTObject.ObjectType.Cable)
                            m_CableBundles.Add(comp.ID, comp);
                }
            }
            catch (Exception)
            {
            }

            // The map is assigned before the scan starts, so a non-null map is returned even after
            // a caught exception, and later calls reuse it.
            return m_CableBundles;
        }

        /// <summary>
        /// Clears the shared cache for every instance, so the next GetAllCableBundles call rebuilds
        /// it from the current circuits.
        /// </summary>
        public static void Refresh()
        {
            m_CableBundles = null;
        }
        #endregion
        
    }
}
