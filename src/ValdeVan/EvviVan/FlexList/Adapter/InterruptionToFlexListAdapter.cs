/*
 * Exposes an interruption component to the FlexList layer under the Interruption object class. Its
 * properties and sub-object handling come from FTComponentToFlexListAdapter, and it only changes
 * the class it reports and declares no sub-classes.
 */
using System.Collections.Generic;
using GalriVia;
using ValdeVan.EvviVan.FlexList.Base;

namespace ValdeVan.EvviVan.FlexList.Adapter
{
    public class InterruptionToFlexListAdapter: FTComponentToFlexListAdapter
    {
        #region STATIC/CONSTANT PROPERTY DEFINITIONS
        #endregion

        /// <summary>
        /// The class is fixed for every instance and does not depend on the wrapped component.
        /// </summary>
        public override FlexListObjectClass ObjectClass
        {
            get { return FlexListAdapterBase.ObjectClasses.Interruption; }
        }
        #region CONSTRUCTION AND DESTRUCTION ===========================================================

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="parentProject"></param>
        /// <param name="parentCircuit"></param>
        /// <param name="component"></param>
        public InterruptionToFlexListAdapter(FTProject parentProject, FTCircuit parentCircuit, FTComponent component)
            : base(parentProject, parentCircuit, component)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parentProject"></param>
        /// <param name="component"></param>
        public InterruptionToFlexListAdapter(FTProject parentProject, FTComponent component)
            : base(parentProject, component)
        {
        }

        #endregion //CONSTRUCTION AND DESTRUCTION

        #region OVERRIDE METHODS ==========================================================================

        /// <summary>
        /// Returns an enumeration of all supported sub-classes
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<FlexListObjectClass> GetSupportedSubClasses()
        {
            // No sub-classes are declared: the enumeration ends at once, so callers always get an
            // empty sequence.
            yield break;
        }

        #endregion
    }
}
