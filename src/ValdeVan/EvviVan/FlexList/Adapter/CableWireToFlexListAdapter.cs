/*
 * Exposes one cable wire as a FlexList object whose properties are read by name, and resolves the
 * wire's line and its source and target connectors on first use. WireLine, SourceConnector and
 * TargetConnector each search the connector map from GetConnectors, store the result in a field
 * and set a searched flag, so later reads return the stored value even when it is null.
 * GetPropertyValue chooses a branch by name prefix and, for compound names, hands the rest of the
 * name to a component or connector adapter built for the resolved connector. The connector map is
 * static, so every instance shares it until Reset is called.
 */
using System;
using System.Collections.Generic;
using GalriVia;
using ValdeVan.EvviVan.FlexList.Base;

namespace ValdeVan.EvviVan.FlexList.Adapter
{
    /// <summary>
    /// Adapter zum FlexList-Arbeiten mit Kabel-Adern.
    /// </summary>
    public class CableWireToFlexListAdapter: FlexListAdapterBase
    {
        /// <summary>
        /// Maps connector ID to connector and is shared by every instance of this class; it is
        /// filled from the project or circuit of whichever instance first calls GetConnectors, and
        /// it stays until Reset or a failed build sets it back to null.
        /// </summary>
        protected static Dictionary<long, FTConnector> m_Connectors = null;
        /// <summary>
        /// Each value field is paired with a searched flag so that a lookup which found nothing is
        /// not repeated; the flags belong to the instance and Reset does not clear them.
        /// </summary>
        protected FTConnector m_SourceConnector = null;
        protected bool m_SourceConnectorSearched = false;
        protected FTConnector m_TargetConnector = null;
        protected bool m_TargetConnectorSearched = false;
        protected FTLine m_WireLine = null;
        protected bool m_WireLineSearched = false;

        /// <summary>
        /// Ruft den Objektklassentyp ab.
        /// </summary>
        /// <summary>
        /// Forces creation of the object class of this adapter (see FlexListAdapterBase.Initialize).
        /// </summary>
        public static FlexListObjectClass CreateConnectableObjectClass()
        {
            // Returns the same object class that the ObjectClass property reports for instances.
            return FlexListAdapterBase.ObjectClasses.CableWire;
        }

        public override FlexListObjectClass ObjectClass => FlexListAdapterBase.ObjectClasses.CableWire;

        /// <summary>
        /// Ruft eine Referenz auf das innere Objekt ab.
        /// </summary>
        public override object WrappedObject => Wire;

        /// <summary>
        /// Kabel-Ader.
        /// </summary>
        public FTComponent.CableData.CableWire Wire
        {
            get; private set;
        }

        /// <summary>
        /// Context passed in by the constructor; GetConnectors uses ParentProject, or ParentCircuit
        /// when the project is null, and sub-property lookups pass ParentProject on to the
        /// component adapter.
        /// </summary>
        public FTComponent    ParentCable { get; private set; }
        public FTComponent    ParentCableSymbol { get; private set; }
        public FTProject      ParentProject { get; private set; }
        public FTCircuit      ParentCircuit { get; private set; }

        /// <summary>
        /// The line whose ID equals Wire._f1045_, taken from the first connector in the map that
        /// carries it; null when the wire is null, the map is null or no connector matches.
        /// </summary>
        public FTLine WireLine
        {
            get
            {
                // An exception skips setting the searched flag, so the next read runs the search
                // again.
                try
                {
                    if(!m_WireLineSearched)
                    {
                        if(this.Wire != null)
                        {
                            Dictionary<long, GalriVia.FTConnector> connectors = GetConnectors();
                            if(connectors != null)
                            {
                                foreach(FTConnector con in connectors.Values)
                                {
                                    if(con.line != null && con.line.ID == this.Wire._f1045_)
                                    {
                                        this.m_WireLine = con.line;
                                        break;
                                    }
                                }
                            }
                        }

                        // Set even when nothing matched, so a missing line is not searched for on
                        // every read.
                        m_WireLineSearched = true;
                    }
                }
                catch(System.Exception ex)
                {

                }

                return this.m_WireLine;
            }
        }

        /// <summary>
        /// Only the first connector whose line matches the wire and has a Wire is examined; the
        /// loop stops there whether or not a source is found.
        /// </summary>
        public FTConnector SourceConnector
        {
            get
            {
                if(!m_SourceConnectorSearched)
                {
                    if(this.Wire != null)
                    {
                        Dictionary<long, FTConnector> connectors = GetConnectors();
                        if(connectors != null)
                        {
                            foreach(FTConnector con in connectors.Values)
                            {
                                if(con.line != null && con.line.ID == this.Wire._f1045_ && con.line.Wire != null)
                                {
                                    // Without the ID list there is nothing to check, so the search
                                    // ends and the source stays null.
                                    if(con.line.Wire._f2634_ == null)
                                    {
                                        break;
                                    }

                                    bool isSource = false;
                                    // The source is resolved only if _f2630_ appears in _f2634_;
                                    // for example, with _f2634_ = {5, 9} and _f2630_ = 9 the
                                    // connector with ID 9 is looked up, while _f2630_ = 7 leaves
                                    // the source null.
                                    foreach(long id in con.line.Wire._f2634_)
                                    {
                                        if(id == con.line.Wire._f2630_)
                                        {
                                            isSource = true;
                                            break;
                                        }
                                    }

                                    if(isSource)
                                    {
                                        // An ID that is missing from the map gives a null source
                                        // rather than an exception.
                                        if(!connectors.TryGetValue(con.line.Wire._f2630_, out this.m_SourceConnector))
                                        {
                                            this.m_SourceConnector = null;
                                        }
                                    }

                                    // Stops after the first matching line even when it did not
                                    // qualify as a source.
                                    break;
                                }
                            }
                        }
                    }

                    m_SourceConnectorSearched = true;
                }

                return this.m_SourceConnector;
            }
        }

        /// <summary>
        /// Mirrors SourceConnector, with _f263a_ as the ID list and _f2636_ as the candidate target
        /// ID; the same early stops apply.
        /// </summary>
        public FTConnector TargetConnector
        {
            get
            {
                if(!m_TargetConnectorSearched)
                {
                    if(this.Wire != null)
                    {
                        Dictionary<long, FTConnector> connectors = GetConnectors();
                        if(connectors != null)
                        {
                            foreach(FTConnector con in connectors.Values)
                            {
                                if(con.line != null && con.line.ID == this.Wire._f1045_ && con.line.Wire != null)
                                {
                                    if(con.line.Wire._f263a_ == null)
                                    {
                                        break;
                                    }

                                    bool isTarget = false;
                                    foreach(long id in con.line.Wire._f263a_)
                                    {
                                        if(id == con.line.Wire._f2636_)
                                        {
                                            isTarget = true;
                                            break;
                                        }
                                    }

                                    if(isTarget)
                                    {
                                        if(!connectors.TryGetValue(con.line.Wire._f2636_, out this.m_TargetConnector))
                                        {
                                            this.m_TargetConnector = null;
                                        }
                                    }

                                    break;
                                }
                            }
                        }
                    }

                    m_TargetConnectorSearched = true;
                }

                return this.m_TargetConnector;
            }
        }

        /// <summary>
        /// Only stores the references; the wire's line and connectors are resolved lazily on first
        /// access, and a null wire makes every lookup come back null or Empty.
        /// </summary>
        public CableWireToFlexListAdapter(FTProject parentProject, FTCircuit parentCircuit, FTComponent parentCable, FTComponent parentCableSymbol, FTComponent.CableData.CableWire wire)
        {
            ParentProject = parentProject;
            ParentCircuit = parentCircuit;
            ParentCable = parentCable;
            ParentCableSymbol = parentCableSymbol;
            Wire = wire;
        }

        /// <summary>
        /// Gibt einen Eigenschafts-Wert zurück.
        /// </summary>
        public override FlexListPropertyValue GetPropertyValue(string propertyName)
        {
            try
            {
                // The empty check below runs on the normalized name, not on the name the caller
                // passed.
                propertyName = NormalizePropertyName(propertyName);

                if(string.IsNullOrEmpty(propertyName))
                {
                    return FlexListPropertyValue.Empty;
                }

                if(this.Wire == null)
                {
                    return FlexListPropertyValue.Empty;
                }

                // The tests run in this order and use StartsWith, so a name that begins with more
                // than one listed property name goes to the first test that matches. A prefix test
                // whose connector or component is null falls through to the next test and, if none
                // applies, to Empty.
                if(propertyName.StartsWith(FlexListAdapterBase.Properties.Designation.Name, System.StringComparison.OrdinalIgnoreCase))
                {
                    return new FlexListPropertyValue(this.Wire._f2a8e_, this.Wire._f1045_);
                }

                else if(propertyName.StartsWith(FlexListAdapterBase.Properties.SourceComponent.Name, System.StringComparison.OrdinalIgnoreCase) && this.SourceConnector != null && this.SourceConnector.component != null)
                {
                    if(propertyName.Length == FlexListAdapterBase.Properties.SourceComponent.Name.Length) // es wird direkt ein Eigenschaftswert für das Ursprungsbetriebsmittel gesucht
                    {
                        // A component with a Terminal reports Terminal._f2a83_; otherwise the
                        // designation of its top group parent is used, and both are paired with
                        // the connector component's own ID.
                        if(this.SourceConnector.component.Terminal != null)
                        {
                            return new FlexListPropertyValue(this.SourceConnector.component.Terminal._f2a83_, this.SourceConnector.component.ID);
                        }
                        else
                        {
                            return new FlexListPropertyValue(this.SourceConnector.component.GetTopGroupParent().designation, this.SourceConnector.component.ID);
                        }
                    }
                    
                    else
                    {
                        // The text after the prefix becomes the property name asked of a component
                        // adapter built on the top group parent; for example, a name made of the
                        // SourceComponent name followed by X asks that adapter for X.
                        string subPropertyName = propertyName.Substring(FlexListAdapterBase.Properties.SourceComponent.Name.Length);
                        FTComponentToFlexListAdapter refComponentAdapter = new FTComponentToFlexListAdapter(this.ParentProject, this.SourceConnector.component.GetTopGroupParent());
                        return refComponentAdapter.GetPropertyValue(subPropertyName);
                    }
                }

                else if(propertyName.StartsWith(FlexListAdapterBase.Properties.TargetComponent.Name, System.StringComparison.OrdinalIgnoreCase) && this.TargetConnector != null && this.TargetConnector.component != null)
                {
                    // Same handling as the source branch, applied to the target connector's
                    // component.
                    if(propertyName.Length == FlexListAdapterBase.Properties.TargetComponent.Name.Length) // es wird direkt ein Eigenschaftswert für das Zielbetriebsmittel gesucht
                    {
                        if(this.TargetConnector.component.Terminal != null)
                        {
                            return new FlexListPropertyValue(this.TargetConnector.component.Terminal._f2a83_, this.TargetConnector.component.ID);
                        }
                        else
                        {
                            return new FlexListPropertyValue(this.TargetConnector.component.GetTopGroupParent().designation, this.TargetConnector.component.ID);
                        }
                    }
                    else
                    {
                        string subPropertyName = propertyName.Substring(FlexListAdapterBase.Properties.TargetComponent.Name.Length);
                        FTComponentToFlexListAdapter refComponentAdapter = new FTComponentToFlexListAdapter(this.ParentProject, this.TargetConnector.component.GetTopGroupParent());
                        return refComponentAdapter.GetPropertyValue(subPropertyName);
                    }
                }

                else if(propertyName.StartsWith(FlexListAdapterBase.Properties.SourceConnector.Name, System.StringComparison.OrdinalIgnoreCase) && SourceConnector != null)
                {
                    if(propertyName.Length == FlexListAdapterBase.Properties.SourceConnector.Name.Length) // es wird direkt ein Eigenschaftswert für den Ursprungsanschluss gesucht
                    {
                        // With a Terminal, the terminal's designation and the component ID are
                        // returned; otherwise the connector's own designation and ID are returned.
                        if(this.SourceConnector.component.Terminal != null)
                        {
                            return new FlexListPropertyValue(this.SourceConnector.component.Terminal.designation, this.SourceConnector.component.ID);
                        }
                        else
                        {
                            return new FlexListPropertyValue(this.SourceConnector.designation, this.SourceConnector.ID);
                        }
                    }
                    else
                    {
                        // The rest of the name is resolved by a connector adapter that wraps the
                        // source connector itself, not its component.
                        string subPropertyName = propertyName.Substring(FlexListAdapterBase.Properties.SourceConnector.Name.Length);
                        FTConnectorToFlexListAdapter connectorAdapter = new FTConnectorToFlexListAdapter(this.SourceConnector);
                        return connectorAdapter.GetPropertyValue(subPropertyName);
                    }
                }

                else if(propertyName.StartsWith(FlexListAdapterBase.Properties.TargetConnector.Name, System.StringComparison.OrdinalIgnoreCase) && TargetConnector != null)
                {
                    // Same handling as the source connector branch, applied to the target
                    // connector.
                    if(propertyName.Length == FlexListAdapterBase.Properties.TargetConnector.Name.Length) // es wird direkt ein Eigenschaftswert für den Zielanschluss gesucht
                    {
                        if(this.TargetConnector.component.Terminal != null)
                        {
                            return new FlexListPropertyValue(this.TargetConnector.component.Terminal.designation, this.TargetConnector.component.ID);
                        }
                        else
                        {
                            return new FlexListPropertyValue(this.TargetConnector.designation, this.TargetConnector.ID);
                        }
                    }
                    else
                    {
                        string subPropertyName = propertyName.Substring(FlexListAdapterBase.Properties.TargetConnector.Name.Length);
                        FTConnectorToFlexListAdapter connectorAdapter = new FTConnectorToFlexListAdapter(this.TargetConnector);
                        return connectorAdapter.GetPropertyValue(subPropertyName);
                    }
                }
            }
            catch(System.Exception ex)
            {

            }

            // Reached after any exception and for names that match no branch.
            return FlexListPropertyValue.Empty;
        }

        /// <summary>
        /// Stellt die Liste der aktuell unterstützten Eigenschaften bereit.
        /// </summary>
        public override IEnumerable<FlexListProperty> GetSupportedProperties()
        {
            // The five fixed properties always come first; attribute properties follow only when
            // the wire's line exists.
            yield return FlexListAdapterBase.Properties.Designation;
            yield return FlexListAdapterBase.Properties.SourceComponent;                    // betriebsmittelbezogene Eigenschaften des Quell-Leitungsanschlusses
            yield return FlexListAdapterBase.Properties.SourceConnector;                    // anschlussbezogene Eigenschaften des Quell-Leitungsanschlusses
            yield return FlexListAdapterBase.Properties.TargetComponent;                    // betriebsmittelbezogene Eigenschaften des Ziel-Leitungsanschlusses
            yield return FlexListAdapterBase.Properties.TargetConnector;                    // anschlussbezogene Eigenschaften des Ziel-Leitungsanschlusses

            // FT-Wire
            if(this.WireLine != null && this.WireLine._f2ad1_ != null)
            {
                foreach(var attr in this.WireLine._f2ad1_)
                {
                    // Each attribute becomes a dynamic property keyed by its id, or by its name
                    // when id is null.
                    yield return FlexListAdapterBase.CreateDynamicProperty(FlexListAdapterBase.Properties.Attribute, attr.id != null ? attr.id : attr.name);
                }
            }

            // DKI
            if(this.WireLine != null && this.WireLine.DKI != null && this.WireLine.DKI._f2a96_ != null)   
            {
                // DKI attributes are added the same way under the DkiAttribute base property.
                foreach(var attr in this.WireLine.DKI._f2a96_)
                {
                    yield return FlexListAdapterBase.CreateDynamicProperty(FlexListAdapterBase.Properties.DkiAttribute, attr.id != null ? attr.id : attr.name);
                }
            }
        }

        /// <summary>
        /// Builds the shared map once by walking every connector of every component in the circuits
        /// from ParentProject._f32a5_(), or in ParentCircuit alone when there is no project; with
        /// neither, an empty map is cached.
        /// </summary>
        protected Dictionary<long, FTConnector> GetConnectors()
        {
            try
            {
                if(m_Connectors != null)
                {
                    return m_Connectors;
                }

                m_Connectors = new Dictionary<long, FTConnector>();
                List<FTCircuit> searchCircuits = new List<FTCircuit>();

                if(ParentProject != null)
                {
                    searchCircuits.AddRange(ParentProject._f32a5_());
                }
                else if(ParentCircuit != null)
                {
                    searchCircuits.Add(ParentCircuit);
                }

                foreach(var circuit in searchCircuits)
                {
                    foreach(var comp in circuit.Components)
                    {
                        foreach(FTConnector connector in comp)
                        {
                            // A repeated connector ID replaces the earlier entry; on any other
                            // error the catch clears the cache, so a partial map is not kept.
                            m_Connectors[connector.ID] = connector;
                        }
                    }
                }
            }
            catch(System.Exception ex)
            {
                // Null here makes this call return null and lets the next call rebuild the map
                // from scratch.
                m_Connectors = null;
            }

            return m_Connectors;
        }

        /// <summary>
        /// Clears only the shared connector map; instances already created keep their resolved line
        /// and connectors.
        /// </summary>
        public static void Reset() => m_Connectors = null;
    }
}
