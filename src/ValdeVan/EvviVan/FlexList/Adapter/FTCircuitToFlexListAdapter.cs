/*
 * Presents a circuit, together with the project it belongs to, to the flex-list layer as an object
 * of the Page class. It answers property lookups and enumerates child objects by class name.
 * GetPropertyValue matches a normalized property name by prefix against the circuit's description,
 * its number field or one of its attributes, and GetSupportedProperties lists those names.
 * GetAllSubObjectsOf picks a branch by comparing the requested class name without regard to case,
 * then wraps matching circuit items in their own adapters. For connectors it delegates to a
 * component adapter, and for terminal strips and cables it delegates to a project adapter when a
 * parent project is set. Lines are gathered through the connectors of each component and
 * deduplicated by ID before they are wrapped.
 */
namespace ValdeVan.EvviVan.FlexList.Adapter
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using EvviVan.FlexList.Base;
    using FlexList.Adapter;
    using System.Collections;
    

    /// <summary>
    /// Both the circuit and the parent project are fixed at construction, so every query on an
    /// instance works on the same pair.
    /// </summary>
    public class FTCircuitToFlexListAdapter : FlexListAdapterBase
    {
        #region Public Properties

        /// <summary>
        /// Reporting Page here matches the Page branch of GetAllSubObjectsOf, which yields this
        /// adapter itself.
        /// </summary>
        public override FlexListObjectClass ObjectClass { get { return FlexListAdapterBase.ObjectClasses.Page; } }

        /// <summary>
        /// Returns the circuit as given to the constructor, which may be null.
        /// </summary>
        public override Object WrappedObject { get { return this.Circuit;} }

        public GalriVia.FTCircuit Circuit { get; private set; }

        /// <summary>
        /// May be null; GetAllSubObjectsOf then reads terminal strips and cables from the circuit
        /// instead of the project.
        /// </summary>
        public GalriVia.FTProject ParentProject { get; private set; }

        #endregion


        #region Constructors

        /// <summary>
        /// Neither argument is checked. With a null circuit, property lookups return Empty and
        /// sub-object queries yield nothing, yet GetSupportedProperties still yields Description
        /// and Number.
        /// </summary>
        public FTCircuitToFlexListAdapter( GalriVia.FTProject parentProject, GalriVia.FTCircuit circuit)
        {
            this.Circuit = circuit;
            this.ParentProject = parentProject;
        }

        #endregion


        #region Public Methods

        /// <summary>
        /// Checks run in a fixed order and use prefix matching, so a name starting with the
        /// Description name is answered as Description before Number or Attribute is tried. Names
        /// matching none of them fall through to Empty.
        /// </summary>
        public override FlexListPropertyValue GetPropertyValue(string propertyName)
        {
            // The try covers normalization as well, so any exception, even one from the circuit's
            // own accessors, ends as an Empty value instead of reaching the caller.
            try
            {
                // Normalize property name

                propertyName = FlexListAdapterBase.NormalizePropertyName(propertyName);

                // String empty

                if (String.IsNullOrEmpty(propertyName))
                    return FlexListPropertyValue.Empty;

                // Circuit not defined

                if (Circuit == null)
                    return FlexListPropertyValue.Empty;

                // Description

                if (propertyName.StartsWith(Properties.Description.Name, StringComparison.OrdinalIgnoreCase))
                    return new FlexListPropertyValue(Circuit.description, Circuit.ID);

                // Number

                if (propertyName.StartsWith(Properties.Number.Name, StringComparison.OrdinalIgnoreCase))
                    return new FlexListPropertyValue(Circuit._f2106_, Circuit.ID);

                // Attribute

                if (propertyName.StartsWith(Properties.Attribute.Name, StringComparison.OrdinalIgnoreCase))
                {
                    // Get attribute name (removing square brackets from property name)
                    string attributeName = FlexListAdapterBase.GetAttributeName(propertyName);

                    // Get attribute value
                    string value = Circuit.GetAttributeValue(attributeName);

                    // A missing attribute, reported as a null value, becomes Empty rather than a
                    // value holding null text; every found value carries the circuit ID.
                    return value != null ? new FlexListPropertyValue(value, Circuit.ID) : FlexListPropertyValue.Empty;
                }
            }
            catch (Exception)
            {
            }

            // Reached both for unmatched names and after any swallowed exception.
            return FlexListPropertyValue.Empty;
        }


        /// <summary>
        /// Iterator, so the circuit is read only when enumeration reaches the attribute part. Each
        /// attribute becomes a dynamic Attribute property keyed by its id, or by its name when the
        /// id is null.
        /// </summary>
        public override IEnumerable<FlexListProperty> GetSupportedProperties()
        {
            // Description
            yield return FlexListAdapterBase.Properties.Description;

            // Number
            yield return FlexListAdapterBase.Properties.Number;

            // Attributes
            if (Circuit != null && Circuit._f2ad1_ != null)
                foreach (var attribute in Circuit._f2ad1_)
                    yield return FlexListAdapterBase.CreateDynamicProperty(FlexListAdapterBase.Properties.Attribute, attribute.id != null ? attribute.id : attribute.name);
        }


        /// <summary>
        /// Lazy iterator: no adapter is built until the caller enumerates. A null circuit, a null
        /// query or an empty class name yields nothing, and so does a class name that matches no
        /// branch.
        /// </summary>
        public override IEnumerable<IFlexListObject> GetAllSubObjectsOf(FlexListObjectClassQuery selectParam)
        {
            if (this.Circuit != null && selectParam != null && !String.IsNullOrEmpty(selectParam.ObjectClass))
            {
                // Circuit
                if (selectParam.ObjectClass.Equals(FlexListAdapterBase.ObjectClasses.Page.Name, StringComparison.OrdinalIgnoreCase))
                    yield return this;

                // Main Component
                else if (selectParam.ObjectClass.Equals(FlexListAdapterBase.ObjectClasses.MainComponent.Name, StringComparison.OrdinalIgnoreCase))
                {
                    // Each item returned for the filter gets a fresh adapter that carries this
                    // project and circuit, so repeated enumeration creates new wrapper objects.
                    foreach (var mcomp in this.Circuit._f2031_(GalriVia.ComponentFilter.MainComponents))
                        yield return new MainComponentToFlexListAdapter(this.ParentProject, this.Circuit, mcomp);

                }
                // Component
                else if (selectParam.ObjectClass.Equals(FlexListAdapterBase.ObjectClasses.SubComponent.Name, StringComparison.OrdinalIgnoreCase))
                {
                    foreach (var comp in this.Circuit._f2031_(GalriVia.ComponentFilter.SubComponents))
                        yield return new FluidSubcomponentFlexListAdapter(this.ParentProject, this.Circuit, comp);

                }
                // Secondary Symbol
                else if (selectParam.ObjectClass.Equals(FlexListAdapterBase.ObjectClasses.SecondarySymbol.Name, StringComparison.OrdinalIgnoreCase))
                {
                    foreach (var secsymb in this.Circuit._f2031_(GalriVia.ComponentFilter.SecondarySymbols))
                        yield return new FluidComponentWithSubcomponents_WithoutSubSymbols(this.ParentProject, this.Circuit, secsymb);

                }
                // Connector
                else if (selectParam.ObjectClass.Equals(FlexListAdapterBase.ObjectClasses.Connector.Name, StringComparison.OrdinalIgnoreCase))
                {
                    // The same query is forwarded to a component adapter for every component, so
                    // which connectors come back is decided by that adapter, and results are
                    // concatenated in component order.
                    foreach (var component in this.Circuit.Components)
                        foreach (var conn in new FTComponentToFlexListAdapter(this.ParentProject, this.Circuit, component).GetAllSubObjectsOf(selectParam))
                            yield return conn;

                }
                // Interruption
                else if (selectParam.ObjectClass.Equals(FlexListAdapterBase.ObjectClasses.Interruption.Name, StringComparison.OrdinalIgnoreCase))
                {
                    foreach (var interr in this.Circuit._f2031_(GalriVia.ComponentFilter.Interruptions))
                        yield return new InterruptionToFlexListAdapter(this.ParentProject, this.Circuit, interr);

                }
                // Cross Reference
                else if (selectParam.ObjectClass.Equals(FlexListAdapterBase.ObjectClasses.CrossReference.Name, StringComparison.OrdinalIgnoreCase))
                {
                    foreach (var xref in this.Circuit._f2031_(GalriVia.ComponentFilter.CrossReferences))
                        yield return new CrossReferenceToFlexListAdapter(this.ParentProject, this.Circuit, xref);

                }
                // Terminal Strip
                else if (selectParam.ObjectClass.Equals(FlexListAdapterBase.ObjectClasses.TerminalStrip.Name, StringComparison.OrdinalIgnoreCase))
                {
                    // Terminal Block
                    if (this.ParentProject != null)
                        foreach (var tb in new FTProjectToFlexListAdapter(this.ParentProject).GetAllSubObjectsOf(selectParam))
                            yield return tb;

                    // Unknown Terminal Strip
                    else
                        foreach (var termstrip in this.Circuit._f2031_(GalriVia.ComponentFilter.TerminalStrips))
                            yield return new TerminalStripToFlexListAdapter(this.ParentProject, this.Circuit, termstrip);
                }

                // Terminal
                else if (selectParam.ObjectClass.Equals(FlexListAdapterBase.ObjectClasses.Terminal.Name, StringComparison.OrdinalIgnoreCase))
                {
                    // Unlike the terminal strip and cable branches, which query the whole project
                    // through a project adapter when a parent project exists, terminals are always
                    // taken from this circuit alone.
                    foreach (var term in this.Circuit._f2031_(GalriVia.ComponentFilter.Terminals))
                        yield return new TerminalToFlexListAdapter(this.ParentProject, this.Circuit, null, term);
                }
                // Cable
                else if (selectParam.ObjectClass.Equals(FlexListAdapterBase.ObjectClasses.Cable.Name, StringComparison.OrdinalIgnoreCase))
                {
                    // Cable
                    if (this.ParentProject != null)
                        foreach (var cable in new FTProjectToFlexListAdapter(this.ParentProject).GetAllSubObjectsOf(selectParam))
                            yield return cable;

                    // Unknown Cable
                    else
                        foreach (var cable in this.Circuit._f2031_(GalriVia.ComponentFilter.Cables))
                            yield return new CableToFlexListAdapter(this.ParentProject, this.Circuit, cable);
                }
                else
                {
                    // The three flags are computed once and reused while collecting; a line is
                    // collected only if a requested kind's flag is set on it.
                    bool pneumatic = selectParam.ObjectClass.Equals(FlexListAdapterBase.ObjectClasses.PneumaticLine.Name, StringComparison.OrdinalIgnoreCase);
                    bool hydraulic = selectParam.ObjectClass.Equals(FlexListAdapterBase.ObjectClasses.HydraulicLine.Name, StringComparison.OrdinalIgnoreCase);
                    bool electric = selectParam.ObjectClass.Equals(FlexListAdapterBase.ObjectClasses.ElectricalLine.Name, StringComparison.OrdinalIgnoreCase);

                    // Pneumatic, Hydraulic or Electrical Line
                    if (pneumatic || hydraulic || electric)
                    {
                        // Keyed by line ID because one line is reached through every connector it
                        // touches; the dictionary keeps only the first instance seen for each ID.
                        var lines = new Dictionary<long, GalriVia.FTLine>();

                        // Each component is enumerated directly, and every item is cast to a
                        // connector.
                        foreach (var component in this.Circuit.Components)
                            foreach (GalriVia.FTConnector connector in component)
                                if (connector.line != null && !lines.ContainsKey(connector.line.ID))
                                {
                                    // The ContainsKey test above runs once per connector, before
                                    // the three flag checks.
                                    if (pneumatic && connector.line._f263c_)
                                        lines.Add(connector.line.ID, connector.line);
                                    if (hydraulic && connector.line._f263d_)
                                        lines.Add(connector.line.ID, connector.line);
                                    if (electric && connector.line._f263b_)
                                        lines.Add(connector.line.ID, connector.line);
                                }

                        // The flags tested here are the line's own, not the requested kind. A
                        // collected line yields one adapter per flag it has set: a pneumatic query
                        // on a line with both pneumatic and electrical flags returns two adapters.
                        foreach (var line in lines.Values)
                        {
                            if (line._f263c_)
                                yield return new PneumaticLineToFlexListAdapter(this.ParentProject, this.Circuit, line);

                            // Lines with the hydraulic flag get the adapter variant that excludes
                            // parts.
                            if (line._f263d_)
                                yield return new FTLineToFlexListAdapter_ExcludeParts(this.ParentProject, this.Circuit, line);

                            if (line._f263b_)
                                yield return new FTElectricalLineToFlexListAdapter(this.ParentProject, this.Circuit, line);
                        }
                    }
                    // Conduction Line
                    else if (selectParam.ObjectClass.Equals(FlexListAdapterBase.ObjectClasses.ConductionLine.Name, StringComparison.OrdinalIgnoreCase))
                    {
                        // Conduction lines take every line connected to any component, whatever
                        // its flags, deduplicated by ID the same way.
                        var lines = new Dictionary<long, GalriVia.FTLine>();

                        foreach (var component in this.Circuit.Components)
                            foreach (GalriVia.FTConnector connector in component)
                                if (connector.line != null && !lines.ContainsKey(connector.line.ID))
                                    lines.Add(connector.line.ID, connector.line);

                        // Each distinct line gets the plain line adapter, in dictionary
                        // enumeration order.
                        foreach (var line in lines.Values)
                                yield return new FTLineToFlexListAdapter(this.ParentProject, this.Circuit, line);
                    }
                }
            }
        }


        /// <summary>
        /// Advertised classes only. GetAllSubObjectsOf also answers Page, Cable, TerminalStrip and
        /// ConductionLine queries, none of which are listed here.
        /// </summary>
        public override IEnumerable<FlexListObjectClass> GetSupportedSubClasses()
        {
            // Main Component
            yield return FlexListAdapterBase.ObjectClasses.MainComponent;

            // Component
            yield return FlexListAdapterBase.ObjectClasses.SubComponent;

            // SecondarySymbol
            yield return FlexListAdapterBase.ObjectClasses.SecondarySymbol;

            // Connector
            yield return FlexListAdapterBase.ObjectClasses.Connector;

            // Pneumatic Line
            yield return FlexListAdapterBase.ObjectClasses.PneumaticLine;

            // Hydraulic Line
            yield return FlexListAdapterBase.ObjectClasses.HydraulicLine;

            // Electrical Line
            yield return FlexListAdapterBase.ObjectClasses.ElectricalLine;

            // Terminal
            yield return FlexListAdapterBase.ObjectClasses.Terminal;

            // Interruption
            yield return FlexListAdapterBase.ObjectClasses.Interruption;

            // Cross Reference
            yield return FlexListAdapterBase.ObjectClasses.CrossReference;
        }

        #endregion
    }
}
