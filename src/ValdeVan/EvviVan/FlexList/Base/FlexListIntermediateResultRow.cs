using System;
using System.Linq;

namespace ValdeVan.EvviVan.FlexList.Base
{
    /// <summary>
    /// Flex list row for an intermediate result.
    /// </summary>
    public class FlexListIntermediateResultRow
    {

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="FlexListIntermediateResultRow"/> class.
        /// </summary>
        public FlexListIntermediateResultRow()
        {
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="FlexListIntermediateResultRow"/> class.
        /// </summary>
        /// <param name="size">The size.</param>
        /// <remarks>
        /// Arrays 'Content' and 'ContentConnections' are created with the specified size.
        /// </remarks>
        public FlexListIntermediateResultRow(int size)
        {
            // A size of zero or less leaves both arrays null, and the getters then return empty
            // values instead of failing.
            if (size > 0)
            {
                Content = new string[size];
                // Only the outer array is created here, and each cell's id array stays null until
                // it is assigned.
                ContentConnections = new long[size][];
            }
        }

        #endregion

        #region Data access

        /// <summary>
        /// Gets the content of the specified column index..
        /// </summary>
        /// <param name="index">The column index.</param>
        /// <returns>The content of the cell of the specified column.</returns>
        public string GetContentFor(int index)
        {
            // Missing or out-of-range cells read as an empty string, but a cell that was created
            // and never set still returns null.
            if (Content == null) return string.Empty;
            if (Content.Length == 0) return string.Empty;
            if (index < 0 || index >= Content.Length) return string.Empty;

            return Content[index];
        }

        /// <summary>
        /// This single shared instance lets ToString recognise "no connections" by reference, and
        /// the getter never allocates.
        /// </summary>
        private static readonly long[] m_EmptyLongArray = new long[0];

        /// <summary>
        /// Gets the content connections for a given column..
        /// </summary>
        /// <param name="index">The column index.</param>
        /// <returns>A (potentially empty) array of 'connected' ids.</returns>
        public long[] GetContentConnectionsFor(int index)
        {
            if (ContentConnections == null) return FlexListIntermediateResultRow.m_EmptyLongArray;
            if (ContentConnections.Length == 0) return FlexListIntermediateResultRow.m_EmptyLongArray;
            if (index < 0 || index >= ContentConnections.Length) return FlexListIntermediateResultRow.m_EmptyLongArray;
            // This can be null when the cell's id array was never assigned.
            return ContentConnections[index];
        }

        #endregion

        #region ToString override

        /// <summary>
        /// Returns the string representation of this instance.
        /// </summary>
        /// <returns>A string that represents this instance.</returns>
        public override string ToString()
        {
            string result;
            try
            {
                if (Content == null)
                {
                    result = "Content: null";
                    return result;
                }
                if (Content.Length == 0)
                {
                    result = "Content: empty";
                    return result;
                }

                // Example: a cell 'A' with ids 1 and 2, followed by a null cell with no ids, gives
                // "Content: 'A'{1 2},'null'{}".
                string newContentString = "";
                for (int index = 0; index < Content.Length; index++)
                {
                    if (newContentString.Length > 0)
                        newContentString += ",";
                    if (Content[index] == null)
                        newContentString += "'null'";
                    else if (Content[index] == string.Empty)
                        newContentString += "'empty'";
                    else
                        newContentString += "'" + Content[index] + "'";

                    newContentString += "{";

                    // A null array and the shared empty array both print as empty braces.
                    if (GetContentConnectionsFor(index) != null && GetContentConnectionsFor(index) != FlexListIntermediateResultRow.m_EmptyLongArray)
                        newContentString += string.Join(" ", GetContentConnectionsFor(index).Select(item => item.ToString()));

                    newContentString += "}";
                }

                result = "Content: " + newContentString;
                return result;
            }
            catch (Exception ex)
            {
                // Just to make sure no exceptions are thrown from ToString, which could have 
                // no deterministic behaviour and may cause a program abort.
            }

            // This is reached only when formatting throws.
            return "";
        }

        #endregion

        #region Data

        public IFlexListObject[] Objects { get; set; }

        /// <summary>
        /// Gets or sets the array of visible content cells.
        /// </summary>
        /// <value>
        /// The content cells.
        /// </value>
        public string[] Content { get; set; }


        /// <summary>
        /// Gets or sets the 'connected' ids of each content cell.
        /// </summary>
        public long[][] ContentConnections { get; set; }

        #endregion
    }


}
