/*
 * Turns cell template strings into display text for one row of objects.
 * ReplacePropertyNamesWithValues splits each template into constant and property parts through
 * CStringParts, caching the parsed form per template text in a dictionary shared by all calls on
 * the instance. It asks GetPropertyValue for each property part, joins the parts, trims the
 * result, and records the FtObjectID values of the objects that supplied values. GetPropertyValue
 * first handles the special names objects, row-id, object-index and column[n]. Otherwise it uses
 * an alias prefix (e[0]. to e[3]. or parent.) to pick an object from the row list, defaulting to
 * the last one. Exceptions in either method are swallowed and give partial or empty results.
 */
namespace ValdeVan.EvviVan.FlexList.Base
{
    /// <summary>
    /// This class evaluates the Cell content. It recognizes macros and replaces these macros (ObjectName, GroupName, Properties and PropertyGroup) with the assigned values before returning a evaluated string and list of used properties.
    /// </summary>
    public class FlexListCellContentEvaluator
    {
        #region Fields (6) 

        /// <summary>
        /// Cache keyed by the exact template text; each distinct template is parsed once and then
        /// reused for every cell and row evaluated by this instance. Entries are never removed.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, CStringParts> m_CellContentHash =
            new System.Collections.Generic.Dictionary<string, CStringParts>();

        /// <summary>
        /// Alias prefixes matched case-insensitively at the start of a property name by
        /// GetPropertyValue and stripped before the name is looked up on the selected object.
        /// </summary>
        public const string PARENT_STRING = "parent.";
        public const string E0_STRING = "e[0].";
        public const string E1_STRING = "e[1].";
        public const string E2_STRING = "e[2].";
        public const string E3_STRING = "e[3].";

        #endregion Fields 

        #region Methods (2) 

        /// <summary>
        /// Replaces a cell Content with all Placeholders replaced with the referred values. Placeholders wrappes as $placholder$.
        /// </summary>
        /// <param name="cellContents">The values of the Cells, that are to be parsed. </param>
        public FlexListIntermediateResultRow ReplacePropertyNamesWithValues(string[] cellContents, IFlexListObject[] currentRowObjectList, int currentObjectIndex, ValdeVan.EvviVan.Table.Base.ColumnCollection viewColumns)
        {
            // A null array yields null rather than an empty row, so callers must handle both
            // outcomes.
            if (cellContents == null)
                return null;

            FlexListIntermediateResultRow result = new FlexListIntermediateResultRow();

            // If anything throws, the row is returned as far as it got: cells from the failing one
            // onward keep null in both Content and ContentConnections.
            try 
            {
                //Create Array for result
                result.Content = new string[cellContents.Length];
                // The caller's array is stored by reference, so the row shares the object list
                // with the caller.
                result.Objects = currentRowObjectList;
                result.ContentConnections = new long[cellContents.Length][];

                //Foreach Cell
                for (int i = 0; i < cellContents.Length; i++)
                {
                    // Empty cells get string.Empty content, but their ContentConnections entry
                    // stays null rather than an empty array.
                    if (string.IsNullOrEmpty(cellContents[i]))
                    {
                        //Empty property value
                        result.Content[i] = string.Empty;
                        continue;
                    }
                    
                    CStringParts expression;
                    // A template already seen in an earlier cell or row is taken from the cache
                    // instead of being parsed again.
                    if (!m_CellContentHash.TryGetValue(cellContents[i], out expression))
                    {
                        expression= new CStringParts(cellContents[i]);
                        m_CellContentHash.Add(cellContents[i], expression);
                    }

                    string cellContent = "";
                    // Per-cell dependency list; an ID is added only when it is greater than zero
                    // and not already present, so each object is listed at most once per cell.
                    System.Collections.Generic.List<long> dependentOnIDs = new System.Collections.Generic.List<long>();
                    foreach (CStringPart subStringPart in expression)
	                {
                        if (subStringPart.IsProperty)
                        {
                            //Property Name found - lookup Property Value and add to string.
                            FlexListPropertyValue value = GetPropertyValue(currentRowObjectList, subStringPart.Text, currentObjectIndex, viewColumns);
                            // Example: parts "Nr. " (constant) and "object-index" (property) with
                            // currentObjectIndex 3 give "Nr. 3". The whole text is trimmed only
                            // after all parts are joined, so leading or trailing spaces in
                            // constant parts are lost.
                            cellContent = cellContent + value.ToString();

                            //Add Property to Dependency List of the cell
                            if(value.FtObjectID > 0 && !dependentOnIDs.Contains(value.FtObjectID))
                                dependentOnIDs.Add(value.FtObjectID);
                        }
                        else
                        {
                            //String Part not Property - just add constant value to string.
                            cellContent = cellContent + subStringPart.Text;
	                    }	 
	                }

                    //Set Cell
                    result.Content[i] = cellContent.Trim();
                    // Parallel to Content: entry i lists the objects that cell i depends on.
                    result.ContentConnections[i] = dependentOnIDs.ToArray();
                }
            }
            catch (System.Exception ex)
            {
            }
            
            return result;
        }

        /// <summary>
        /// Checks run in a fixed order: exact, case-sensitive special names first, then a
        /// case-insensitive column[ prefix, then alias resolution on the row objects. Every failure
        /// path, including exceptions, ends in FlexListPropertyValue.Empty.
        /// </summary>
        private FlexListPropertyValue GetPropertyValue(IFlexListObject[] currentRowObjectList, string propertyName, int currentObjectIndex, ValdeVan.EvviVan.Table.Base.ColumnCollection viewColumns)
        {
            if (string.IsNullOrEmpty(propertyName))
                return FlexListPropertyValue.Empty;

            try
            {
                // Joins the class names of all row objects with ", "; for example, objects of
                // classes A and B give "A, B". A null row list throws inside the loop, and the
                // catch turns that into Empty.
                if (propertyName.Equals("objects", System.StringComparison.Ordinal))
                {
                    //Special Value for Objects -> Return all Object Names of template list objects
                    string result = "";
                    foreach (IFlexListObject obj in currentRowObjectList)
                    {
                        if (!string.IsNullOrEmpty(result)) result += ", ";
                        result += obj.ObjectClass.Name;
                    }
                    return new FlexListPropertyValue(result);
                }

                // Returns the fixed token text, not an ID value.
                if (propertyName.Equals("row-id", System.StringComparison.Ordinal))
                {
                    //Special Value for Row-Id -> Return the Row-Id placeholder
                    return new FlexListPropertyValue("%%ROWID%%");
                }

                if (propertyName.Equals("object-index", System.StringComparison.Ordinal))
                {
                    // Returns the index passed in by the caller unchanged.
                    return new FlexListPropertyValue(currentObjectIndex);
                }

                // The column number is 1-based: "column[2]" parses 2, checks index 1 and returns
                // the heading of viewColumns[1]. A non-numeric number, an out-of-range number or a
                // null viewColumns gives an empty string. A missing ']' or a column that is not
                // FlexListColumnProperties throws, which ends in Empty.
                if (propertyName.StartsWith("column[", System.StringComparison.OrdinalIgnoreCase))
                {
                    //Special Value for Column-Content
                    string result = "";

                    int iStartBracket = propertyName.IndexOf("[");
                    int iStopBracket = propertyName.IndexOf("]");
                    int iEValue;
                    if (int.TryParse(propertyName.Substring(iStartBracket + 1, iStopBracket - iStartBracket - 1), out iEValue))
                    {
                        int iColumnIndex = iEValue - 1;
                        if (viewColumns != null && viewColumns.IsValidIndex(iColumnIndex))
                            result = ((FlexListColumnProperties)viewColumns[iEValue - 1]).Heading;
                    }

                    return new FlexListPropertyValue(result);
                }

                //Process Aliases
                if (currentRowObjectList == null)
                    return FlexListPropertyValue.Empty;

                //Get correct Object in List of connected Objects (@e[0]....)
                IFlexListObject propertyObject = null;
                // Starts as the full name and loses the alias prefix once one is matched. Without
                // a prefix the last object in the list is used; an empty list makes that index -1,
                // which throws and ends in Empty.
                string searchPropertyName = propertyName;
                // e[n]. selects index n only if the list has more than n entries; otherwise the
                // object stays null and the result is Empty.
                if (searchPropertyName.StartsWith(E0_STRING, System.StringComparison.OrdinalIgnoreCase))
                {
                    if (currentRowObjectList.Length > 0)
                    {
                        propertyObject = currentRowObjectList[0];
                        searchPropertyName = searchPropertyName.Substring(E0_STRING.Length);
                    }
                    else
                        propertyObject = null;
                }
                else if (searchPropertyName.StartsWith(E1_STRING, System.StringComparison.OrdinalIgnoreCase))
                {
                    if (currentRowObjectList.Length > 1)
                    {
                        propertyObject = currentRowObjectList[1];
                        searchPropertyName = searchPropertyName.Substring(E1_STRING.Length);
                    }
                    else
                        propertyObject = null;
                }
                else if (searchPropertyName.StartsWith(E2_STRING, System.StringComparison.OrdinalIgnoreCase))
                {
                    if (currentRowObjectList.Length > 2)
                    {
                        propertyObject = currentRowObjectList[2];
                        searchPropertyName = searchPropertyName.Substring(E2_STRING.Length);
                    }
                    else
                        propertyObject = null;
                }
                else if (searchPropertyName.StartsWith(E3_STRING, System.StringComparison.OrdinalIgnoreCase))
                {
                    if (currentRowObjectList.Length > 3)
                    {
                        propertyObject = currentRowObjectList[3];
                        searchPropertyName = searchPropertyName.Substring(E3_STRING.Length);
                    }
                    else
                        propertyObject = null;
                }
                else if (searchPropertyName.StartsWith(PARENT_STRING, System.StringComparison.OrdinalIgnoreCase))
                {
                    // Each leading "parent." steps one object back from the last one. Example with
                    // three objects and "parent.parent.name": counter 2 becomes 1 (object 1,
                    // "parent.name"), then 1 becomes 0 (object 0, "name").
                    propertyObject = null;
                    // With a single object, counter starts at 0, the loop never runs and the
                    // result is Empty. With more "parent." prefixes than objects, the loop stops
                    // at object 0, and the remaining prefix is passed on as part of the name.
                    int counter = currentRowObjectList.Length - 1;
                    while ((searchPropertyName.Length > PARENT_STRING.Length) &&
                        (searchPropertyName.StartsWith(PARENT_STRING, System.StringComparison.OrdinalIgnoreCase)) &&
                        (counter > 0))
                    {
                        counter--;
                        propertyObject = currentRowObjectList[counter];
                        searchPropertyName = searchPropertyName.Substring(PARENT_STRING.Length);
                    }
                }
                else
                    //Default is the hirachically last Object
                    propertyObject = currentRowObjectList[currentRowObjectList.Length - 1];

                //Get Value of correct Object Property 
                return (propertyObject != null ? propertyObject.GetPropertyValue(searchPropertyName) : FlexListPropertyValue.Empty);
            }
            catch (System.Exception ex)
            {
            }

            // Reached only after an exception, since every path inside the try returns.
            return FlexListPropertyValue.Empty;
        }
        

        #endregion Methods 
    }
}
