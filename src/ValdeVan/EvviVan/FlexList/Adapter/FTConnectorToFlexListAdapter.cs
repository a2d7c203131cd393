/*
 * Exposes an FTConnector through the FlexList adapter interface, where Designation is the only
 * supported property. A requested name is normalized by the base class and matched as a prefix of
 * the Designation name. A match returns the designation paired with the connector ID. Anything
 * else, a null connector, or an exception gives FlexListPropertyValue.Empty.
 */
using System;
using System.Collections.Generic;
using ValdeVan.EvviVan.FlexList.Base;
using GalriVia;

namespace ValdeVan.EvviVan.FlexList.Adapter
{
    public class FTConnectorToFlexListAdapter : FlexListAdapterBase
    {
        #region Properties

        public override FlexListObjectClass ObjectClass => ObjectClasses.Connector;

        public override object WrappedObject => Connector;

        public FTConnector Connector { get; private set; }

        #endregion Properties

        #region Constructors

        public FTConnectorToFlexListAdapter(FTConnector connector)
        {
            Connector = connector;
        }

        #endregion Constructors

        #region Public methods

        public override FlexListPropertyValue GetPropertyValue(string propertyName)
        {
            try
            {
                // A null or empty result from the base normalizer ends the lookup before the
                // connector is touched.
                propertyName = NormalizePropertyName(propertyName);

                if (string.IsNullOrEmpty(propertyName))
                    return FlexListPropertyValue.Empty;

                if (Connector == null)
                    return FlexListPropertyValue.Empty;

                // This is a case-insensitive prefix test, so any normalized name that begins with
                // the Designation name also matches.
                if (propertyName.StartsWith(Properties.Designation.Name, StringComparison.OrdinalIgnoreCase))
                    return new FlexListPropertyValue(Connector.designation, Connector.ID);
            }
            catch (Exception)
            {
            }

            // Exceptions caught above fall through to here, so callers never see a throw, only
            // Empty.
            return FlexListPropertyValue.Empty;

        }

        public override IEnumerable<FlexListProperty> GetSupportedProperties()
        {
            yield return Properties.Designation;
        }

        #endregion Public methods
    }
}
