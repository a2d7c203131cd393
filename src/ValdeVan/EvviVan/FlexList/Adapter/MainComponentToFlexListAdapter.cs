/*
 * Exposes a main component as a FlexList object and adds two child classes, sub-components and
 * secondary symbols, to those handled by FTComponentToFlexListAdapter. Both child sets come from
 * static maps keyed by component ID, built once from the circuits of the project, or of the parent
 * circuit when there is no project, and shared by all instances until Reset. GetAllSubObjectsOf
 * filters those maps for entries whose master reference points at this component and wraps each
 * match in an adapter together with the circuit it was found in. Any other requested class goes to
 * the base.
 */
using System.Collections.Generic;
using GalriVia;
using ValdeVan.EvviVan.FlexList.Base;

namespace ValdeVan.EvviVan.FlexList.Adapter
{
    /// <summary>
    /// Adapter zum FlexList-Arbeiten mit Hauptkomponenten.
    /// </summary>
    public class MainComponentToFlexListAdapter: FTComponentToFlexListAdapter
    {
        /// <summary>
        /// Both maps record the circuit each entry was found in; because they are static, the first
        /// instance to build one decides which circuits it covers.
        /// </summary>
        protected static Dictionary<long, SubComponentInfo> m_SubComponents = null;
        protected static Dictionary<long, SubComponentInfo> m_SecondarySymbols = null;

        /// <summary>
        /// Forces creation of the object class of this adapter (see FlexListAdapterBase.Initialize).
        /// </summary>
        public static FlexListObjectClass CreateConnectableObjectClass()
        {
            return FlexListAdapterBase.ObjectClasses.MainComponent;
        }

        public override FlexListObjectClass ObjectClass => FlexListAdapterBase.ObjectClasses.MainComponent;

        public MainComponentToFlexListAdapter(FTProject parentProject, FTCircuit parentCircuit, FTComponent component) : base(parentProject, parentCircuit, component)
        {
        }

        public MainComponentToFlexListAdapter(FTProject parentProject, FTComponent component) : base(parentProject, component)
        {
        }

        public override IEnumerable<IFlexListObject> GetAllSubObjectsOf(FlexListObjectClassQuery selectParam)
        {
            // A null component, a null query or an empty class name yields nothing, not even base
            // results.
            if(Component != null && selectParam != null && !string.IsNullOrEmpty(selectParam.ObjectClass))
            {
                if(selectParam.ObjectClass.Equals(FlexListAdapterBase.ObjectClasses.SubComponent.Name, System.StringComparison.OrdinalIgnoreCase))       // Unterbetriebsmittel
                {
                    Dictionary<long, SubComponentInfo> subComponents = GetSubComponents();
                    if(subComponents != null)
                    {
                        foreach(SubComponentInfo subComponentInfo in subComponents.Values)
                        {
                            // Sub-components are matched through RefMasterComponent's ID, while
                            // secondary symbols below are matched through MasterRef.
                            if(subComponentInfo.Component.RefMasterComponent != null && subComponentInfo.Component.RefMasterComponent.ID == Component.ID)
                            {
                                yield return new FluidSubcomponentFlexListAdapter(ParentProject, subComponentInfo.Circuit, subComponentInfo.Component);
                            }
                        }
                    }
                    // Ends the enumeration so the base adapter is not also asked for this class.
                    yield break;
                }

                else if(selectParam.ObjectClass.Equals(FlexListAdapterBase.ObjectClasses.SecondarySymbol.Name, System.StringComparison.OrdinalIgnoreCase))  // Zugeordnete Symbole
                {
                    Dictionary<long, SubComponentInfo> secondarySymbols = GetSecondarySymbols();
                    if(secondarySymbols != null)
                    {
                        foreach(SubComponentInfo subComponentInfo in secondarySymbols.Values)
                        {
                            if(subComponentInfo.Component.MasterRef == Component.ID)
                            {
                                yield return new FluidComponentWithSubcomponents_WithoutSubSymbols(ParentProject, subComponentInfo.Circuit, subComponentInfo.Component);
                            }
                        }
                    }
                    yield break;
                }

                // Any other class, including Connector, is streamed unchanged from the base
                // implementation.
                using(IEnumerator<IFlexListObject> baseEnum = base.GetAllSubObjectsOf(selectParam).GetEnumerator())
                {
                    while(baseEnum.MoveNext())
                    {
                        yield return baseEnum.Current;
                    }
                }
            }
        }

        /// <summary>
        /// Connector has no branch in this class's GetAllSubObjectsOf, so requests for it go to the
        /// base.
        /// </summary>
        public override IEnumerable<FlexListObjectClass> GetSupportedSubClasses()
        {
            yield return FlexListAdapterBase.ObjectClasses.Connector;
            yield return FlexListAdapterBase.ObjectClasses.SubComponent;
            yield return FlexListAdapterBase.ObjectClasses.SecondarySymbol;
        }

        /// <summary>
        /// Pairs a found component with its circuit so the child adapter receives that circuit
        /// instead of this adapter's ParentCircuit.
        /// </summary>
        protected class SubComponentInfo
        {
            public FTComponent Component { get; set; }
            public FTCircuit Circuit { get;  set; }
        }

        /// <summary>
        /// Chooses circuits the same way GetSecondarySymbols does but filters with
        /// ComponentFilter.SubComponents; when an ID appears more than once, the first circuit it
        /// was found in is kept.
        /// </summary>
        protected Dictionary<long, SubComponentInfo> GetSubComponents()
        {
            try
            {
                if(m_SubComponents != null)
                {
                    return m_SubComponents;
                }

                m_SubComponents = new Dictionary<long, SubComponentInfo>();
                List<FTCircuit> searchCircuits = new List<FTCircuit>();

                if(ParentProject != null)
                {
                    searchCircuits.AddRange(ParentProject._f32a5_());
                }
                else if(this.ParentCircuit != null)
                {
                    searchCircuits.Add(this.ParentCircuit);
                }

                foreach(var circuit in searchCircuits)
                {
                    foreach(var subComponent in circuit._f2031_(GalriVia.ComponentFilter.SubComponents))
                    {
                        if(!m_SubComponents.ContainsKey(subComponent.ID))
                        {
                            m_SubComponents.Add(subComponent.ID, new SubComponentInfo() { Circuit = circuit, Component = subComponent });
                        }
                    }
                }
            }
            catch(System.Exception ex)
            {

            }

            // If an exception occurs during the build, the entries added so far remain as the
            // cached map and are returned.
            return m_SubComponents;
        }

        /// <summary>
        /// Same build as GetSubComponents, using ComponentFilter.SecondarySymbols.
        /// </summary>
        protected Dictionary<long, SubComponentInfo> GetSecondarySymbols()
        {
            try
            {
                if(m_SecondarySymbols != null)
                {
                    return m_SecondarySymbols;
                }

                m_SecondarySymbols = new Dictionary<long, SubComponentInfo>();
                List<FTCircuit> searchCircuits = new List<FTCircuit>();

                if(ParentProject != null)
                {
                    searchCircuits.AddRange(ParentProject._f32a5_());
                }
                else if(this.ParentCircuit != null)
                {
                    searchCircuits.Add(this.ParentCircuit);
                }

                foreach(var circuit in searchCircuits)
                {
                    foreach(var subComponent in circuit._f2031_(GalriVia.ComponentFilter.SecondarySymbols))
                    {
                        if(!m_SecondarySymbols.ContainsKey(subComponent.ID))
                        {
                            m_SecondarySymbols.Add(subComponent.ID, new SubComponentInfo() { Circuit = circuit, Component = subComponent });
                        }
                    }
                }
            }
            catch(System.Exception ex)
            {

            }

            return m_SecondarySymbols;
        }

        /// <summary>
        /// Clears both shared maps so the next lookup rebuilds them from the circuits of the
        /// instance that calls it.
        /// </summary>
        public static void Reset()
        {
            m_SubComponents = null;
            m_SecondarySymbols = null;
        }
    }
}
