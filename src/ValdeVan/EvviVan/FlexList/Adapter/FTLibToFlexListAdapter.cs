/*
 * Four thin adapters over GalriVia project objects that mainly fix which FlexList object class
 * each reports. The two line adapters also change line property handling: a tube-list display
 * flag, read from the line and paired with its ID, is answered directly, and it takes the place of
 * the parts-list flag in the supported-property list. All other names go to the base line adapter.
 * The two component adapters add nothing but their object class, and their constructors pass
 * arguments straight to the base component adapter.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using FTLib = GalriVia;

using ValdeVan.EvviVan.FlexList.Base;

namespace ValdeVan.EvviVan.FlexList.Adapter
{
    /// <summary>
    /// Reports lines as HydraulicLine; property handling is identical to
    /// PneumaticLineToFlexListAdapter below, and only ObjectClass differs.
    /// </summary>
    public class FTLineToFlexListAdapter_ExcludeParts : FTLineToFlexListAdapter
    {
        public override FlexListObjectClass ObjectClass
        {
            get { return ObjectClasses.HydraulicLine; }
        }

        public FTLineToFlexListAdapter_ExcludeParts(FTLib.FTProject parentProject, FTLib.FTCircuit parentCircuit, FTLib.FTLine line)
            : base(parentProject, parentCircuit, line)
        { }

        /// <summary>
        /// Order of checks: normalize the name, return Empty for an empty name or a missing line,
        /// answer the tube-list flag, else defer to the base. Any exception is written to debug
        /// output and also ends in Empty.
        /// </summary>
        public override FlexListPropertyValue GetPropertyValue(string propertyName)
        {
            try
            {
                propertyName = NormalizePropertyName(propertyName);
                if (string.IsNullOrEmpty(propertyName))
                {
                    return FlexListPropertyValue.Empty;
                }

                if (this.Line == null)
                {
                    return FlexListPropertyValue.Empty;
                }

                // Case-insensitive prefix match, so any normalized name that merely begins with
                // the tube-list property name is answered here and never reaches the base adapter.
                if (propertyName.StartsWith(Properties.DisplayInTubeList.Name, StringComparison.OrdinalIgnoreCase))
                {
                    return new FlexListPropertyValue(this.Line.display_in_tube_or_wiring_lists, this.Line.ID);
                }

                return base.GetPropertyValue(propertyName);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.ToString());
            }

            return FlexListPropertyValue.Empty;
        }

        /// <summary>
        /// Lazy iterator: the base list is enumerated only as the caller iterates, and every entry
        /// keeps its position, with only the parts-list entry swapped.
        /// </summary>
        public override IEnumerable<FlexListProperty> GetSupportedProperties()
        {
            foreach (var supportedProperty in base.GetSupportedProperties())
            {
                if (supportedProperty.IsEqualTo(Properties.DisplayInPartsList))
                {
                    // Special override: report the tube-list flag instead of the parts-list flag
                    yield return Properties.DisplayInTubeList;
                }
                else
                {
                    yield return supportedProperty;
                }
            }
        }


    }

    /// <summary>
    /// Same logic as the hydraulic adapter above, so a change to property handling has to be made
    /// in both classes to keep them aligned.
    /// </summary>
    public class PneumaticLineToFlexListAdapter : FTLineToFlexListAdapter
    {
        public override FlexListObjectClass ObjectClass
        {
            get { return ObjectClasses.PneumaticLine; }
        }

        public PneumaticLineToFlexListAdapter(FTLib.FTProject parentProject, FTLib.FTCircuit parentCircuit, FTLib.FTLine line)
            : base(parentProject, parentCircuit, line)
        { }

        public override FlexListPropertyValue GetPropertyValue(string propertyName)
        {
            try
            {
                propertyName = NormalizePropertyName(propertyName);
                if (string.IsNullOrEmpty(propertyName))
                {
                    return FlexListPropertyValue.Empty;
                }

                if (this.Line == null)
                {
                    return FlexListPropertyValue.Empty;
                }

                if (propertyName.StartsWith(Properties.DisplayInTubeList.Name, StringComparison.OrdinalIgnoreCase))
                {
                    return new FlexListPropertyValue(this.Line.display_in_tube_or_wiring_lists, this.Line.ID);
                }

                return base.GetPropertyValue(propertyName);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.ToString());
            }

            return FlexListPropertyValue.Empty;
        }

        public override IEnumerable<FlexListProperty> GetSupportedProperties()
        {
            foreach (var supportedProperty in base.GetSupportedProperties())
            {
                if (supportedProperty.IsEqualTo(Properties.DisplayInPartsList))
                {
                    // Special override: report the tube-list flag instead of the parts-list flag
                    yield return Properties.DisplayInTubeList;
                }
                else
                {
                    yield return supportedProperty;
                }
            }
        }

    }

    /// <summary>
    /// Adds nothing to the base component adapter except reporting the SecondarySymbol object
    /// class.
    /// </summary>
    public class FluidComponentWithSubcomponents_WithoutSubSymbols : MainComponentToFlexListAdapter
    {
        public override FlexListObjectClass ObjectClass
        {
            get { return ObjectClasses.SecondarySymbol; }
        }

        public FluidComponentWithSubcomponents_WithoutSubSymbols(FTLib.FTProject parentProject, FTLib.FTCircuit parentCircuit, FTLib.FTComponent component)
            : base(parentProject, parentCircuit, component) { }

        /// <summary>
        /// Overload without a circuit, forwarded unchanged to the matching base constructor.
        /// </summary>
        public FluidComponentWithSubcomponents_WithoutSubSymbols(FTLib.FTProject parentProject, FTLib.FTComponent component)
            : base(parentProject, component) { }

    }

    /// <summary>
    /// Reports the SubComponent object class; both constructors forward their arguments unchanged
    /// to the base component adapter.
    /// </summary>
    public class FluidSubcomponentFlexListAdapter : MainComponentToFlexListAdapter
    {
        public override FlexListObjectClass ObjectClass
        {
            get { return ObjectClasses.SubComponent; }
        }

        public FluidSubcomponentFlexListAdapter(FTLib.FTProject parentProject, FTLib.FTCircuit parentCircuit, FTLib.FTComponent component)
            : base(parentProject, parentCircuit, component) { }

        public FluidSubcomponentFlexListAdapter(FTLib.FTProject parentProject, FTLib.FTComponent component)
            : base(parentProject, component) { }
    }
}
