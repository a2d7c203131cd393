/*
 * Specializes the line adapter for electrical lines. It reports the ElectricalLine object class
 * and answers one extra property, DisplayInWireList, from Line.display_in_tube_or_wiring_lists.
 * Every other property name goes to the base adapter's lookup.
 */
using System;
using System.Collections.Generic;
using GalriVia;

namespace ValdeVan.EvviVan.FlexList.Adapter
{
    public class FTElectricalLineToFlexListAdapter : FTLineToFlexListAdapter
    {
        public override FlexList.Base.FlexListObjectClass ObjectClass
        {
            get
            {
                return FlexListAdapterBase.ObjectClasses.ElectricalLine;
            }
        }

        public FTElectricalLineToFlexListAdapter(FTProject parentProject, FTCircuit parentCircuit, FTLine line)
            :base(parentProject, parentCircuit, line)
        {
        }
        
        public override FlexList.Base.FlexListPropertyValue GetPropertyValue(string propertyName)
        {
            try
            {
                propertyName = NormalizePropertyName(propertyName);
                if(string.IsNullOrEmpty(propertyName))
                    return FlexList.Base.FlexListPropertyValue.Empty;
                
                if(Line == null)
                    return FlexList.Base.FlexListPropertyValue.Empty;
                
                // This is checked before delegating, so the base prefix checks never see this
                // name. A null Line or an empty name has already returned Empty above.
                if(propertyName.StartsWith(Properties.DisplayInWireList.Name, StringComparison.OrdinalIgnoreCase))
                    return new FlexList.Base.FlexListPropertyValue(Line.display_in_tube_or_wiring_lists, Line.ID);
                
                return base.GetPropertyValue(propertyName);
            }
            catch(Exception)
            {
            }
            
            return FlexList.Base.FlexListPropertyValue.Empty;
        }
        
        public override IEnumerable<FlexList.Base.FlexListProperty> GetSupportedProperties()
        {
            foreach(FlexList.Base.FlexListProperty property in base.GetSupportedProperties())
            {
                // Inserts DisplayInWireList just before DisplayInPartsList and keeps the base
                // order otherwise. If the base sequence did not contain DisplayInPartsList,
                // DisplayInWireList would not be listed at all.
                if(property.IsEqualTo(Properties.DisplayInPartsList))
                    yield return Properties.DisplayInWireList;
                yield return property;
            }
        }
    }
}
