/*
 * Wraps an FTProject as a FlexList object that serves properties and sub-objects. Description
 * comes from the ProjectTree text. Attribute-prefixed names are resolved on the ProjectTree
 * through the base GetAttributeName helper. GetSupportedProperties advertises Description plus one
 * dynamic property per entry of ProjectTree._f2ad1_. GetAllSubObjectsOf builds page,
 * terminal-strip and cable adapters from Project._f32a5_(). For any class a dummy page reports as
 * a subclass, it recurses through the page adapters and hands the query to each page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValdeVan.EvviVan.FlexList.Base;
using GalriVia;

namespace ValdeVan.EvviVan.FlexList.Adapter
{
    public class FTProjectToFlexListAdapter : FlexListAdapterBase
    {
        #region Public properties

        public override FlexListObjectClass ObjectClass => ObjectClasses.Project;

        public override object WrappedObject => Project;

        /// <summary>
        /// Can be null; every method below checks it before dereferencing.
        /// </summary>
        public FTProject Project { get; private set; }

        #endregion Public properties

        #region Constructors

        public FTProjectToFlexListAdapter(FTProject project)
        {
            Project = project;
        }

        #endregion Constructors

        #region Public methods

        public override FlexListPropertyValue GetPropertyValue(string propertyName)
        {
            try
            {
                propertyName = NormalizePropertyName(propertyName);

                if (string.IsNullOrEmpty(propertyName))
                    return FlexListPropertyValue.Empty;

                if (Project == null)
                    return FlexListPropertyValue.Empty;

                // Checked before the Attribute prefix; a null ProjectTree gives Empty rather than
                // an exception.
                if (propertyName.StartsWith(Properties.Description.Name, StringComparison.OrdinalIgnoreCase))
                    return Project.ProjectTree != null ? new FlexListPropertyValue(Project.ProjectTree.text) : FlexListPropertyValue.Empty;
                if (propertyName.StartsWith(Properties.Attribute.Name, StringComparison.OrdinalIgnoreCase))
                {
                    // With no ProjectTree this branch falls through to the final Empty.
                    if (Project.ProjectTree != null)
                    {
                        // The attribute key is derived from the whole normalized name by the base
                        // helper. A null value from GetAttributeValue becomes Empty rather than a
                        // wrapped null.
                        var attributeName = GetAttributeName(propertyName);
                        var attributeValue = Project.ProjectTree.GetAttributeValue(attributeName);
                        return attributeValue != null ? new FlexListPropertyValue(attributeValue) : FlexListPropertyValue.Empty;
                    }
                }
            }
            catch (Exception)
            {
            }

            return FlexListPropertyValue.Empty;
        }

        public override IEnumerable<FlexListProperty> GetSupportedProperties()
        {
            // Description is always yielded first, even when Project is null.
            yield return Properties.Description;

            // The null-conditional chain lets a missing project, tree or collection produce only
            // Description.
            if (Project?.ProjectTree?._f2ad1_ != null)
            {
                foreach (var attribute in Project.ProjectTree._f2ad1_)
                {
                    // The attribute id is preferred, and the name is used only when the id is
                    // null.
                    yield return CreateDynamicProperty(Properties.Attribute, attribute.id ?? attribute.name);
                }
            }
        }

        /// <summary>
        /// This is a lazy iterator, so nothing runs until enumeration. Each enumeration calls
        /// _f32a5_() again. A null project or query, or an empty class name, yields nothing.
        /// </summary>
        public override IEnumerable<IFlexListObject> GetAllSubObjectsOf(FlexListObjectClassQuery selectParam)
        {
            if (Project != null && selectParam != null && !string.IsNullOrEmpty(selectParam.ObjectClass))
            {
                if (selectParam.ObjectClass.Equals(ObjectClasses.Page.Name, StringComparison.OrdinalIgnoreCase))
                {
                    if (Project != null)
                    {
                        var circuits = Project._f32a5_();
                        for (var i = 0; i < circuits.Length; i++)
                        {
                            var curCircuit = circuits[i];

                            // Hidden entries are skipped. A null or empty CircuitIDs means no
                            // filter. For example, CircuitIDs {3} yields only the entry whose ID
                            // is 3.
                            if (!curCircuit.IsHidden)
                            {
                                if (selectParam.CircuitIDs == null || selectParam.CircuitIDs.Count == 0 ||
                                    selectParam.CircuitIDs.Contains(curCircuit.ID))
                                {
                                    yield return new FTCircuitToFlexListAdapter(Project, curCircuit);
                                }
                            }
                        }
                    }
                }
                else if (selectParam.ObjectClass.Equals(ObjectClasses.TerminalStrip.Name, StringComparison.OrdinalIgnoreCase))
                {
                    if (Project != null)
                    {
                        var circuits = Project._f32a5_();
                        for (var i = 0; i < circuits.Length; i++)
                        {
                            var circuit = circuits[i];
                            // Unlike the page branch, neither IsHidden nor CircuitIDs is applied
                            // here, so strips from every array entry are returned.
                            foreach (var terminalStrip in circuit._f2031_(ComponentFilter.TerminalStrips))
                            {
                                yield return new TerminalStripToFlexListAdapter(Project, circuit, terminalStrip);
                            }
                        }
                    }
                }
                else if (selectParam.ObjectClass.Equals(ObjectClasses.Cable.Name, StringComparison.OrdinalIgnoreCase))
                {
                    if (Project != null)
                    {
                        var circuits = Project._f32a5_();
                        for (var i = 0; i < circuits.Length; i++)
                        {
                            var circuit = circuits[i];
                            // Same iteration as the terminal-strip branch, with no hidden or ID
                            // filtering.
                            foreach (var cable in circuit._f2031_(ComponentFilter.Cables))
                            {
                                yield return new CableToFlexListAdapter(Project, circuit, cable);
                            }
                        }
                    }
                }
                else
                {
                    // A dummy page's subclass list decides which other class names can be reached
                    // through pages. Names outside it yield nothing.
                    var page = ObjectClasses.Page.CreateDummyObject();
                    foreach (var curClass in page.GetSupportedSubClasses())
                    {
                        if (selectParam.ObjectClass.Equals(curClass.Name, StringComparison.OrdinalIgnoreCase))
                        {

                            // The recursive page query keeps the caller's CircuitIDs, so hidden
                            // and ID filtering still apply before each page adapter receives the
                            // original query.
                            foreach (var curPage in GetAllSubObjectsOf(new FlexListObjectClassQuery(ObjectClasses.Page.Name, selectParam.CircuitIDs)))
                            {
                                foreach (var curObj in curPage.GetAllSubObjectsOf(selectParam))
                                {
                                    yield return curObj;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The order is Page, then the classes pages support, then TerminalStrip and Cable. These
        /// are the class names GetAllSubObjectsOf can answer.
        /// </summary>
        public override IEnumerable<FlexListObjectClass> GetSupportedSubClasses()
        {
            yield return ObjectClasses.Page;

            foreach (var curClass in ObjectClasses.Page.CreateDummyObject().GetSupportedSubClasses())
            {
                yield return curClass;
            }

            yield return ObjectClasses.TerminalStrip;
            yield return ObjectClasses.Cable;
        }

        #endregion Public methods
    }
}
