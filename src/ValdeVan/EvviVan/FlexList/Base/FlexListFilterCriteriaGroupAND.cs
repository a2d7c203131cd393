namespace ValdeVan.EvviVan.FlexList.Base
{
    ///<summary>A Group of Criterions, which are ANDed</summary>
    public class FlexListFilterCriteriaGroupAND : FlexListFilterCriteriaGroup
    {
        #region Constructors (2) 

        /// <summary>
        /// Defines an empty Filter that evaluates to true.
        /// </summary>
        public FlexListFilterCriteriaGroupAND()
        {
        }

        /// <summary>
        /// Creates a shallow copy of the Filter.
        /// </summary>
        /// <param name="filterGroup">Source Filter to copy from.</param>
        protected FlexListFilterCriteriaGroupAND(FlexListFilterCriteriaGroupAND filterGroup)
            : base(filterGroup)
        {
        }

        #endregion Constructors 

        #region Methods (8) 

        /// <summary>
        /// Implements the logic of the Filter. In this case the filter evaluates to true, if all of the criteria are met by the testSubject.
        /// </summary>
        /// <param name="testSubject">Object being evaluatet, against the defined fData.</param>
        /// <returns>true, if the testSubjekt's property values meet the critera specified.</returns>
        public override bool MeetsCriteria(IFlexListObject testSubject)
        {
            // Any exception thrown by a criterion makes the whole group evaluate to false rather
            // than propagating to the caller.
            try
            {
                // Stops at the first criterion that fails, so later criteria are never evaluated
                // once one returns false.
                foreach (IFlexListFilterCriteria criterion in Criteria)
                    if (!criterion.MeetsCriteria(testSubject))
                        return false;
                // An empty group reaches this line directly and evaluates to true.
                return true;
            }
            catch (System.Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Returns a wild-Carded string version of the given Filter.
        /// </summary>
        /// <param name="counter">Number to start wildCards with.</param>
        /// <returns>wildCarded string version of the given Filter.</returns>
        public override string GetWildCardFilter(ref int counter)
        {
            string filter = "(";
            foreach (IFlexListFilterCriteria criterion in Criteria)
            {
                // Length above one means something was already appended after the opening bracket,
                // so the separator goes only between criteria. Three criteria starting at counter
                // 0 give "(0 AND 1 AND 2)".
                if (filter.Length > (1))
                    filter = filter + " AND ";

                //Add SubFilter
                filter = filter + criterion.GetWildCardFilter(ref counter);
            }
            // An empty group yields "()" and leaves the counter unchanged.
            filter = filter + ")";

            return filter;
        }

        /// <summary>Creates a shallow copy of this Filter.</summary>
        /// <returns>A shallof copy of this Filter.</returns>
        public override IFlexListFilterCriteria CreateCopy()
        {
            return new FlexListFilterCriteriaGroupAND(this);
        }

        /// <summary>Save the Filter to an Xml Node</summary>
        /// <param name="doc">Document, to save filter to</param>
        /// <returns>Xml Filter Representation</returns>
        public override System.Xml.XmlElement Save(System.Xml.XmlDocument doc)
        {
            // Children are written under an element named "and"; the factory relies on this name
            // to rebuild an AND group.
            return SaveCriteria(doc, Tag);
        }

        /// <summary>Determines whether the specified object is equal to the current object.</summary>
        /// <param name="other">The object to compare with currentobject. </param>
        /// <returns>true, if equal, else false.</returns>
        public override bool IsEqualTo(IFlexListFilterCriteria other)
        {
            try
            {
                // An OR group with the same criteria is never equal, because the type must match
                // exactly as an AND group.
                var objFilter = other as FlexListFilterCriteriaGroupAND;
                if (ReferenceEquals(null, objFilter)) return false;
                if (ReferenceEquals(this, objFilter)) return true;
                return base.IsEqualTo(objFilter);
            }
            catch (System.Exception)
            {
            }
            return false;
        }

        #endregion Methods 

        #region Fields (1) 

        /// <summary>
        /// Static and writable, so changing it at runtime changes both saving and the factory's
        /// recognition of AND groups.
        /// </summary>
        public static string Tag = "and";

        #endregion Fields 
    }
}
