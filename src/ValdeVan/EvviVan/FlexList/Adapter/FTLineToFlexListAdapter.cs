/*
 * Wraps one circuit line as a FlexList object and answers property lookups by name prefix,
 * including properties of the components and connectors at its two ends. Each end is resolved
 * lazily by FindRealTargetConnector. It passes through components that carry a ~PotentialTarget
 * attribute to other connectors sharing that value. It uses a lookup table that GetPotentials
 * builds once and keeps in a static field for all adapters. Sub-properties of an end are answered
 * by building an FTComponentToFlexListAdapter or FTConnectorToFlexListAdapter on the resolved
 * connector. The shared table is only rebuilt after ResetPotentials clears it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using GalriVia;

namespace ValdeVan.EvviVan.FlexList.Adapter
{
    public class FTLineToFlexListAdapter : FlexListAdapterBase
    {
        /// <summary>
        /// Shared by every adapter instance. It maps a ~PotentialTarget value to the connected
        /// connectors of all matching components, and null means it has not been built yet.
        /// </summary>
        protected static Dictionary<string, List<FTConnector>> m_Potentials;

        /// <summary>
        /// This is the source end cache. m_SourceConnectorSearched, not a null check, marks it as
        /// filled, so a search that found nothing is not repeated either.
        /// </summary>
        protected FTConnector m_SourceConnector;
        protected bool m_SourceConnectorSearched;

        /// <summary>
        /// Same caching scheme for the target end.
        /// </summary>
        protected FTConnector m_TargetConnector;
        protected bool m_TargetConnectorSearched;

        /// <summary>
        /// Forces creation of the object class of this adapter (see FlexListAdapterBase.Initialize).
        /// </summary>
        public static Base.FlexListObjectClass CreateConnectableObjectClass()
        {
            return FlexListAdapterBase.ObjectClasses.ConductionLine;
        }

        public override Base.FlexListObjectClass ObjectClass
        {
            get
            {
                return FlexListAdapterBase.ObjectClasses.ConductionLine;
            }
        }

        public override object WrappedObject
        {
            get
            {
                return Line;
            }
        }

        /// <summary>
        /// Set only by the constructor and may be null, which GetPropertyValue answers with Empty.
        /// </summary>
        public FTLine Line
        {
            get;
            private set;
        }
        
        public FTProject ParentProject
        {
            get;
            private set;
        }

        public FTCircuit ParentCircuit
        {
            get;
            private set;
        }

        public FTConnector SourceConnector
        {
            get
            {
                // Runs once per adapter. Line is read without a null check here.
                if(!m_SourceConnectorSearched)
                {
                    // When GraphProps._f2654_ is true, the ends swap: the source search starts at
                    // Line.connector.connection and the target search at Line.connector. Otherwise
                    // it is the other way round.
                    bool isGraphLine = Line.GraphProps != null ? Line.GraphProps._f2654_ : false;
                    m_SourceConnector = FindRealTargetConnector(isGraphLine ? Line.connector.connection : Line.connector, null);
                    m_SourceConnectorSearched = true;
                }
                return m_SourceConnector;
            }
        }

        public FTConnector TargetConnector
        {
            get
            {
                if(!m_TargetConnectorSearched)
                {
                    bool isGraphLine = Line.GraphProps != null ? Line.GraphProps._f2654_ : false;
                    m_TargetConnector = FindRealTargetConnector(isGraphLine ? Line.connector : Line.connector.connection, null);
                    m_TargetConnectorSearched = true;
                }
                return m_TargetConnector;
            }
        }
        
        public FTLineToFlexListAdapter(FTProject parentProject, FTCircuit parentCircuit, FTLine line)
        {
            Line            = line;
            ParentProject   = parentProject;
            ParentCircuit   = parentCircuit;
        }

        /// <summary>
        /// Walks from start to the connector that really ends the line. start is returned as is
        /// when its component is not of type _e133_, has _f26ca_ false or has no ~PotentialTarget
        /// value. Otherwise the first table entry for that value other than start is taken, and the
        /// walk continues at what it connects to. Example: start on P with value N1, table N1 =
        /// [start, Q.c1], and Q.c1.connection = R.c2 on a plain component; the result is R.c2.
        /// </summary>
        protected FTConnector FindRealTargetConnector(FTConnector start, List<FTConnector> seenConnectors)
        {
            try
            {
                // Top-level calls pass null, and the recursion shares this one list.
                if(seenConnectors == null)
                    seenConnectors = new List<FTConnector>();
                
                // A connector met again means the potential chain has looped, and returning it
                // ends the recursion.
                if(seenConnectors.Contains(start))
                    return start;
                
                seenConnectors.Add(start);
                
                if(start.component.objectType != FTObject.ObjectType._e133_)
                    return start;
                
                if(!start.component._f26ca_)
                    return start;
                
                string potentialTargetName = start.component._f2650_("~PotentialTarget");
                if(string.IsNullOrEmpty(potentialTargetName))
                    return start;
                
                List<FTConnector> npTargetConnectors;
                if(GetPotentials().TryGetValue(potentialTargetName, out npTargetConnectors))
                {
                    foreach(FTConnector conn in npTargetConnectors)
                    {
                        if(!object.ReferenceEquals(conn, start))
                        {
                            // Only the first entry other than start is followed. Recursing on
                            // conn.connection, not conn, steps off the potential component to what
                            // that connector is wired to.
                            return FindRealTargetConnector(conn.connection, seenConnectors);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception during the walk, for instance from a null start or component,
                // gives null.
                return null;
            }
            // Reached when the value is missing from the table or its only entry is start itself.
            return null;
        }
        
        /// <summary>
        /// Builds the table on first use from all circuits returned by ParentProject._f32a5_(), or
        /// from ParentCircuit alone when there is no project. Later calls from any adapter return
        /// the stored table, even if another project or circuit built it.
        /// </summary>
        protected Dictionary<string, List<FTConnector>> GetPotentials()
        {
            try
            {
                if(m_Potentials != null)
                    return m_Potentials;
                
                m_Potentials = new Dictionary<string, List<FTConnector>>();
                
                List<FTCircuit> circuits = new List<FTCircuit>();
                
                if(ParentProject != null)
                    circuits.AddRange(ParentProject._f32a5_());
                else if(ParentCircuit != null)
                    circuits.Add(ParentCircuit);
                
                foreach(FTCircuit circuit in circuits)
                {
                    foreach(FTComponent component in circuit.Components)
                    {
                        // Uses the same component test as FindRealTargetConnector, so only
                        // components that the walk can pass through are indexed.
                        if(component.objectType == FTObject.ObjectType._e133_ && component._f26ca_)
                        {
                            string potentialName = component._f2650_("~PotentialTarget");
                            if(string.IsNullOrEmpty(potentialName))
                                continue;
                            
                            foreach(FTConnector conn in component)
                            {
                                // Unconnected connectors are left out, so the walk can always step
                                // through a listed connector's connection.
                                if(conn.connection != null)
                                {
                                    List<FTConnector> connOfPotential;
                                    if(m_Potentials.TryGetValue(potentialName, out connOfPotential))
                                        connOfPotential.Add(conn);
                                    else
                                    {
                                        connOfPotential = new List<FTConnector>();
                                        connOfPotential.Add(conn);
                                        m_Potentials.Add(potentialName, connOfPotential);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            // If an exception occurred, the partly filled table stays stored and is returned as it
            // is.
            return m_Potentials;
        }
        
        /// <summary>
        /// The next GetPotentials call rebuilds the table from current data. Ends already cached in
        /// existing adapters are kept.
        /// </summary>
        public static void ResetPotentials()
        {
            m_Potentials = null;
        }
        
        /// <summary>
        /// Matches the normalized name by case-insensitive prefix in a fixed order, so the first
        /// check whose name starts the request wins. Exceptions are swallowed and, like unmatched
        /// names, give Empty. Each value carries the ID of the line, component or connector it was
        /// read from.
        /// </summary>
        public override FlexList.Base.FlexListPropertyValue GetPropertyValue(string propertyName)
        {
            try
            {
                propertyName = NormalizePropertyName(propertyName);
                if(string.IsNullOrEmpty(propertyName))
                    return FlexList.Base.FlexListPropertyValue.Empty;
                
                if(Line == null)
                    return FlexList.Base.FlexListPropertyValue.Empty;
                
                // returns attributes && user-defined attributes
                
                if(propertyName.StartsWith(Properties.Designation.Name, StringComparison.OrdinalIgnoreCase))
                    return new FlexList.Base.FlexListPropertyValue(Line.designation, Line.ID);
                
                else if(propertyName.StartsWith(Properties.Description.Name, StringComparison.OrdinalIgnoreCase))
                    return new FlexList.Base.FlexListPropertyValue(Line.GetAttributeValue("~DKIDescription"), Line.ID);

                else if(propertyName.StartsWith(Properties.DisplayInPartsList.Name, StringComparison.OrdinalIgnoreCase))
                    return new FlexList.Base.FlexListPropertyValue(Line._f64d_, Line.ID);

                else if(propertyName.StartsWith(Properties.LineType.Name, StringComparison.OrdinalIgnoreCase))
                {
                    // The flags are tested in this order, so a line with several set reports the
                    // first one. If none is set, the result is Empty.
                    if(Line._f263c_)
                        return new FlexList.Base.FlexListPropertyValue("~Pneumatic", Line.ID);
                    else if(Line._f263d_)
                        return new FlexList.Base.FlexListPropertyValue("~Hydraulic", Line.ID);
                    else if(Line._f263b_)
                        return new FlexList.Base.FlexListPropertyValue("~Electric", Line.ID);
                    else
                        return FlexList.Base.FlexListPropertyValue.Empty;
                }
                
                else if(propertyName.StartsWith(Properties.DkiAttribute.Name, StringComparison.OrdinalIgnoreCase))
                {
                    // GetAttributeName derives the attribute name from the full request. A null
                    // value gives Empty, while an empty string is still returned as a value.
                    string attrName = GetAttributeName(propertyName);
                    string value = Line.DKI.GetAttributeValue(attrName);
                    return value != null ? new FlexList.Base.FlexListPropertyValue(value, Line.ID) : FlexList.Base.FlexListPropertyValue.Empty;
                }
                
                else if(propertyName.StartsWith(Properties.Attribute.Name, StringComparison.OrdinalIgnoreCase))
                {
                    string attrName = GetAttributeName(propertyName);
                    string value = Line.GetAttributeValue(attrName);
                    return value != null ? new FlexList.Base.FlexListPropertyValue(value, Line.ID) : FlexList.Base.FlexListPropertyValue.Empty;
                }
                
                // returns connector stuff
                
                else if(propertyName.StartsWith(Properties.SourceComponent.Name, StringComparison.OrdinalIgnoreCase) && SourceConnector != null && SourceConnector.component != null)
                {
                    // This branch is entered only when the source end and its component exist;
                    // otherwise the name falls through to later checks. An exact name reports the
                    // component's Terminal._f2a83_ if it has a Terminal. If not, it reports its
                    // top group parent's designation.
                    if(propertyName.Length == Properties.SourceComponent.Name.Length)
                    {
                        if(SourceConnector.component.Terminal != null)
                            return new FlexList.Base.FlexListPropertyValue(SourceConnector.component.Terminal._f2a83_, SourceConnector.component.ID);
                        else
                            return new FlexList.Base.FlexListPropertyValue(SourceConnector.component.GetTopGroupParent().designation, SourceConnector.component.ID);
                    }
                    else
                    {
                        // For a longer name, the prefix followed by another property name, the
                        // prefix is stripped. A component adapter on the top group parent is then
                        // asked for the rest.
                        string componentPropertyName = propertyName.Substring(Properties.SourceComponent.Name.Length);
                        return new FTComponentToFlexListAdapter(ParentProject, SourceConnector.component.GetTopGroupParent()).GetPropertyValue(componentPropertyName);
                    }
                }
                
                else if(propertyName.StartsWith(Properties.TargetComponent.Name, StringComparison.OrdinalIgnoreCase) && TargetConnector != null && TargetConnector.component != null)
                {
                    // Mirrors the source component branch for the target end.
                    if(propertyName.Length == Properties.TargetComponent.Name.Length)
                    {
                        if(TargetConnector.component.Terminal != null)
                            return new FlexList.Base.FlexListPropertyValue(TargetConnector.component.Terminal._f2a83_, TargetConnector.component.ID);
                        else
                            return new FlexList.Base.FlexListPropertyValue(TargetConnector.component.GetTopGroupParent().designation, TargetConnector.component.ID);
                    }
                    else
                    {
                        string componentPropertyName = propertyName.Substring(Properties.TargetComponent.Name.Length);
                        return new FTComponentToFlexListAdapter(ParentProject, TargetConnector.component.GetTopGroupParent()).GetPropertyValue(componentPropertyName);
                    }
                }
                
                else if(propertyName.StartsWith(Properties.SourceConnector.Name, StringComparison.OrdinalIgnoreCase) && SourceConnector != null)
                {
                    // For an exact name, a terminal component reports the Terminal's designation,
                    // and otherwise the connector's own designation is used. Any suffix is asked
                    // of a connector adapter on the resolved end.
                    if(propertyName.Length == Properties.SourceConnector.Name.Length)
                    {
                        if(SourceConnector.component.Terminal != null)
                            return new FlexList.Base.FlexListPropertyValue(SourceConnector.component.Terminal.designation, SourceConnector.component.ID);
                        else
                            return new FlexList.Base.FlexListPropertyValue(SourceConnector.designation, SourceConnector.ID);
                    }
                    else
                    {
                        string connectorPropertyName = propertyName.Substring(Properties.SourceConnector.Name.Length);
                        return new FTConnectorToFlexListAdapter(SourceConnector).GetPropertyValue(connectorPropertyName);
                    }
                }
                
                else if(propertyName.StartsWith(Properties.TargetConnector.Name, StringComparison.OrdinalIgnoreCase) && TargetConnector != null)
                {
                    // Same as the source connector branch, for the target end.
                    if(propertyName.Length == Properties.TargetConnector.Name.Length)
                    {
                        if(TargetConnector.component.Terminal != null)
                            return new FlexList.Base.FlexListPropertyValue(TargetConnector.component.Terminal.designation, TargetConnector.component.ID);
                        else
                            return new FlexList.Base.FlexListPropertyValue(TargetConnector.designation, TargetConnector.ID);
                    }
                    else
                    {
                        string connectorPropertyName = propertyName.Substring(Properties.TargetConnector.Name.Length);
                        return new FTConnectorToFlexListAdapter(TargetConnector).GetPropertyValue(connectorPropertyName);
                    }
                }

            }
            catch (Exception) {}
            
            return FlexList.Base.FlexListPropertyValue.Empty;
        }
        
        /// <summary>
        /// Yields the eight fixed properties first. Then it yields one dynamic property per line
        /// attribute and one per DKI attribute, each keyed by id when present and by name
        /// otherwise.
        /// </summary>
        public override IEnumerable<FlexList.Base.FlexListProperty> GetSupportedProperties()
        {
            yield return Properties.Designation;
            yield return Properties.Description;
            yield return Properties.DisplayInPartsList;
            yield return Properties.LineType;
            yield return Properties.SourceComponent;
            yield return Properties.SourceConnector;
            yield return Properties.TargetComponent;
            yield return Properties.TargetConnector;
                
            if(Line != null && Line._f2ad1_ != null)
            {
                foreach(GalriVia.FTComponent.ComponentAttribute attr in Line._f2ad1_)
                    yield return CreateDynamicProperty(Properties.Attribute, attr.id != null ? attr.id : attr.name);
            }
            
            if(Line != null && Line.DKI != null && Line.DKI._f2a96_ != null)
            {
                foreach(GalriVia.FTComponent.ComponentAttribute attr in Line.DKI._f2a96_)
                    yield return CreateDynamicProperty(Properties.DkiAttribute, attr.id != null ? attr.id : attr.name);
            }
        }
        
        /// <summary>
        /// Only a query whose class equals Connector, ignoring case, yields anything: one adapter
        /// per resolved end, so zero to two results. Reading the ends here can trigger their lazy
        /// search.
        /// </summary>
        public override IEnumerable<FlexList.Base.IFlexListObject> GetAllSubObjectsOf(FlexList.Base.FlexListObjectClassQuery selectParam)
        {
            if(Line != null &&
               selectParam != null &&
               !String.IsNullOrEmpty(selectParam.ObjectClass) &&
               selectParam.ObjectClass.Equals(FlexListAdapterBase.ObjectClasses.Connector.Name, StringComparison.OrdinalIgnoreCase))
            {
                if(SourceConnector != null)
                    yield return new FTConnectorToFlexListAdapter(SourceConnector);
                
                if(TargetConnector != null)
                    yield return new FTConnectorToFlexListAdapter(TargetConnector);
            }
        }

        /// <summary>
        /// Connector is the only sub-class, matching what GetAllSubObjectsOf can return.
        /// </summary>
        public override IEnumerable<FlexList.Base.FlexListObjectClass> GetSupportedSubClasses()
        {
            yield return FlexListAdapterBase.ObjectClasses.Connector;
        }
    }
}
