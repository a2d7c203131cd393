namespace ValdeVan.EvviVan.FlexList.Base
{
  using System;
  using System.Collections.Generic;
  using System.Globalization;

  using ValdeVan.EvviVan.DrawingFrame.Base;

  /// <summary>
  /// The class provides the grouping of the result rows.
  /// </summary>
  public static class FlexListIntermediateResultRowGrouper
  {
    /// <summary>
    /// Performs the grouping and the group functions.
    /// </summary>
    /// <param name="inputList">The input list.</param>
    /// <param name="argGroupFuncs">The group functions list with one entry per column.</param>
    /// <returns>The grouped row collection.</returns>
    public static List<FlexListIntermediateResultRow> Group(List<FlexListIntermediateResultRow> inputList, string[] argGroupFuncs)
    {
      // Any exception during grouping gives an empty list, not the input rows.
      try
      {
        if (ReferenceEquals(inputList, null))
        {
          return new List<FlexListIntermediateResultRow>();
        }

        if (inputList.Count == 0)
        {
          // An empty input list, missing group functions or a column count mismatch return the
          // input list itself, ungrouped, not a copy.
          return inputList;
        }

        if (argGroupFuncs == null || argGroupFuncs.Length == 0)
        {
          return inputList;
        }

        // Only the first row's width is checked against the function count; later rows are assumed
        // to have the same width.
        if (inputList[0].Content.Length != argGroupFuncs.Length)
        {
          return inputList;
        }

        // get the index of all "group" columns
        IList<int> groupedColumnIndexes = GetRowGroupColumns(argGroupFuncs);

        // put the elements of the input list into an dict with a string key
        IDictionary<string, IList<FlexListIntermediateResultRow>> groupedElements = PerformGrouping(inputList, groupedColumnIndexes);

        // perform the group functions on the grouped items
        return CreateGroupingResult(groupedElements, argGroupFuncs, groupedColumnIndexes);
      }
      catch (Exception)
      {
        /* ignore */
      }

      return new List<FlexListIntermediateResultRow>();
    }

    /// <summary>
    /// Performs the grouping.
    /// </summary>
    /// <param name="inputList">The input list.</param>
    /// <param name="groupedColumnIndexes">The indexes of the columns with a "group" function.</param>
    /// <returns>The rows grouped by their key.</returns>
    private static IDictionary<string, IList<FlexListIntermediateResultRow>> PerformGrouping(IList<FlexListIntermediateResultRow> inputList, IList<int> groupedColumnIndexes)
    {
      IDictionary<string, IList<FlexListIntermediateResultRow>> retval =
        new Dictionary<string, IList<FlexListIntermediateResultRow>>();
      try
      {
        foreach (FlexListIntermediateResultRow inputElement in inputList)
        {
          // The key prefixes each group-column value with its length, so ("ab","c") and ("a","bc")
          // give different keys. With no "group" column every row gets the
          // key "" and all rows fold into one.
          string key = CreateKey(groupedColumnIndexes, inputElement.Content);
          IList<FlexListIntermediateResultRow> groupedRows;
          if (retval.TryGetValue(key, out groupedRows))
          {
            groupedRows.Add(inputElement);
          }
          else
          {
            retval[key] = new List<FlexListIntermediateResultRow> { inputElement };
          }
        }
      }
      catch (Exception)
      {
        /* ignore */
      }

      return retval;
    }

    private static List<FlexListIntermediateResultRow> CreateGroupingResult(IDictionary<string, IList<FlexListIntermediateResultRow>> groupedElements,
      string[] argGroupFuncs, IList<int> groupedColumnIndexes)
    {
      List<FlexListIntermediateResultRow> retval = new List<FlexListIntermediateResultRow>();
      try
      {
        // Groups come out in the dictionary's enumeration order, and the first row of each group
        // supplies its group-column values.
        foreach (IList<FlexListIntermediateResultRow> inputElements in groupedElements.Values)
        {
          // The first row of each group fixes the result width; every group holds at least one
          // row, because PerformGrouping never creates an empty one.
          int colCount = inputElements[0].Content.Length;
          FlexListIntermediateResultRow row = new FlexListIntermediateResultRow(colCount);
          for (int index = 0; index < colCount; index++)
          {
            if (groupedColumnIndexes.Contains(index))
            {
              // just put the first to the result rows
              row.Content[index] = inputElements[0].Content[index];

              // add all items to the list
              List<long> itemLinks = new List<long>();
              foreach (FlexListIntermediateResultRow inputElement in inputElements)
              {
                // A group column collects the links of every row in the group, without duplicates,
                // even though only the first row's text is shown.
                AppendArray(itemLinks, inputElement.GetContentConnectionsFor(index));
              }

              row.ContentConnections[index] = itemLinks.ToArray();
            }
            else
            {
              GroupFunctionResult result = CalculateGroupFunctionResult(argGroupFuncs[index], index, inputElements);
              row.Content[index] = result.Content;
              row.ContentConnections[index] = result.ItemLinks;
            }
          }

          retval.Add(row);
        }
      }
      catch (Exception)
      {
        /* ignore */
      }
      
      return retval;
    }

    private static GroupFunctionResult CalculateGroupFunctionResult(string groupFunction, int index, IList<FlexListIntermediateResultRow> groupedInputElements)
    {
      try
      {
        if (string.IsNullOrEmpty(groupFunction))
        {
          // An empty or unknown function name gives an empty cell and leaves ItemLinks null.
          return GroupFunctionResult.EmptyString;
        }

        if (string.Equals(groupFunction, "count", StringComparison.OrdinalIgnoreCase))
        {
          return GetCountResultRow(index, groupedInputElements);
        }

        if (string.Equals(groupFunction, "list", StringComparison.OrdinalIgnoreCase))
        {
          return GetListResultRow(index, groupedInputElements);
        }

        if (string.Equals(groupFunction, "sum", StringComparison.OrdinalIgnoreCase))
        {
          return GetSumResultRow(index, groupedInputElements);
        }

        if (string.Equals(groupFunction, "min", StringComparison.OrdinalIgnoreCase))
        {
          return GetMinResultRow(index, groupedInputElements);
        }

        if (string.Equals(groupFunction, "max", StringComparison.OrdinalIgnoreCase))
        {
          return GetMaxResultRow(index, groupedInputElements);
        }
      }
      catch (Exception)
      {
        /* ignore */
      }

      return GroupFunctionResult.EmptyString;
    }

    private static GroupFunctionResult GetCountResultRow(int index, IList<FlexListIntermediateResultRow> inputRows)
    {
      if (inputRows == null || inputRows.Count == 0)
      {
        // Zero and EmptyString are shared static instances with null ItemLinks; a caller that
        // changes one changes it for every later result.
        return GroupFunctionResult.Zero;
      }

      // count all elements
      int result = inputRows.Count;

      List<long> linkObjectIDs = new List<long>();
      foreach (FlexListIntermediateResultRow row in inputRows)
      {
        // The count is the number of rows, including rows whose cell is empty, but the links come
        // from all rows.
        AppendArray(linkObjectIDs, row.GetContentConnectionsFor(index));
      }

      return new GroupFunctionResult(result.ToString(), linkObjectIDs.ToArray());
    }

    private static GroupFunctionResult GetListResultRow(int index, IList<FlexListIntermediateResultRow> inputRows)
    {
      if (inputRows == null || inputRows.Count == 0)
      {
        return GroupFunctionResult.EmptyString;
      }

      string result = "";
      List<long> linkObjectIDs = new List<long>();
      foreach (FlexListIntermediateResultRow row in inputRows)
      {
        // Empty cells are left out of the list and add no separator, e.g. "a", "", "b" gives "a,
        // b".
        if (!string.IsNullOrEmpty(row.GetContentFor(index)))
        {
          if (!string.IsNullOrEmpty(result))
          {
            result += ", ";
          }

          result += row.GetContentFor(index);
          AppendArray(linkObjectIDs, row.GetContentConnectionsFor(index));
        }
      }

      return new GroupFunctionResult(result, linkObjectIDs.ToArray());
    }

    private static GroupFunctionResult GetSumResultRow(int index, IList<FlexListIntermediateResultRow> inputRows)
    {
      if (inputRows == null || inputRows.Count == 0)
      {
        return GroupFunctionResult.Zero;
      }

      double result = 0; 
      List<long> linkObjectIDs = new List<long>();
      foreach (FlexListIntermediateResultRow row in inputRows)
      {
        double dValue;
        // Parsing and the written result both use the invariant culture, in which the property
        // values are written. Text that will not parse adds nothing and brings no links.
        if (!string.IsNullOrEmpty(row.GetContentFor(index)) && double.TryParse(row.GetContentFor(index), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out dValue))
        {
          result += dValue;
          AppendArray(linkObjectIDs, row.GetContentConnectionsFor(index));
        }
      }

      return new GroupFunctionResult(result.ToString(CultureInfo.InvariantCulture), linkObjectIDs.ToArray());
    }

    private static GroupFunctionResult GetMinResultRow(int index, IList<FlexListIntermediateResultRow> inputRows)
    {
      if (inputRows == null || inputRows.Count == 0)
      {
        return GroupFunctionResult.EmptyString;
      }

      // The search starts from the first row even if its cell is empty; an empty result is
      // replaced by the next non-empty value, so an empty first cell does not win.
      string result = inputRows[0].GetContentFor(index);
      long[] linkObjectIDs = inputRows[0].GetContentConnectionsFor(index);
      for (int i = 1; i < inputRows.Count; i++)
      {
        if (string.IsNullOrEmpty(inputRows[i].GetContentFor(index)))
        {
          // skip empty values
          continue;
        }

        // Only a strictly smaller value replaces the current one, so on ties the earliest row and
        // its links are kept.
        if (string.IsNullOrEmpty(result) || NaturalComparer.Compare(result, inputRows[i].GetContentFor(index), m_Culture, m_Options) > 0)
        {
          result = inputRows[i].GetContentFor(index);
          linkObjectIDs = inputRows[i].GetContentConnectionsFor(index);
        }
      }

      return new GroupFunctionResult(result, linkObjectIDs);
    }

    private static GroupFunctionResult GetMaxResultRow(int index, IList<FlexListIntermediateResultRow> inputRows)
    {
      if (inputRows == null || inputRows.Count == 0)
      {
        return GroupFunctionResult.EmptyString;
      }

      string result = inputRows[0].GetContentFor(index);
      long[] linkObjectIDs = inputRows[0].GetContentConnectionsFor(index);
      for (int i = 1; i < inputRows.Count; i++)
      {
        if (string.IsNullOrEmpty(inputRows[i].GetContentFor(index)))
        {
          // skip empty values
          continue;
        }

        // Mirror of min: only a strictly larger value replaces, so on ties the earliest row is
        // kept.
        if (string.IsNullOrEmpty(result) || NaturalComparer.Compare(result, inputRows[i].GetContentFor(index), m_Culture, m_Options) < 0)
        {
          result = inputRows[i].GetContentFor(index);
          linkObjectIDs = inputRows[i].GetContentConnectionsFor(index);
        }
      }

      return new GroupFunctionResult(result, linkObjectIDs);
    }

    private static void AppendArray(List<long> targetList, long[] itemObjectIDs)
    {
      // do not allow duplicate IDs.
      if (!ReferenceEquals(itemObjectIDs, null) && !ReferenceEquals(targetList, null))
      {
        foreach (long item in itemObjectIDs)
        {
          // List.Contains is a linear search, so merging n links costs O(n²); it keeps the first
          // occurrence of each link in order.
          if (!targetList.Contains(item))
          {
            targetList.Add(item);
          }
        }
      }
    }

    private static IList<int> GetRowGroupColumns(string[] argGroupFuncs)
    {
      List<int> retval = new List<int>();
      for (int i = 0; i < argGroupFuncs.Length; i++)
      {
        // Columns whose function is "group" in any case are the key columns; every other column
        // gets an aggregate.
        if (string.Equals(argGroupFuncs[i], "group", StringComparison.OrdinalIgnoreCase))
        {
          retval.Add(i);
        }
      }

      return retval;
    }

    private static string CreateKey(IList<int> groupedColumnIndexes, string[] inputItem)
    {
      string retval = "";
      try
      {
        foreach (int index in groupedColumnIndexes)
        {
          // An index past the row's width throws and is swallowed, leaving only the part of the
          // key built so far.
          string value = inputItem[index] ?? "";
          retval += value.Length + ":" + value;
        }
      }
      catch (Exception)
      {
        /* ignore */
      }

      return retval;
    }

    /// <summary>
    /// The culture and options used by the natural comparison of the min and max functions.
    /// </summary>
    private static readonly CultureInfo m_Culture = CultureInfo.CurrentCulture;
    private static readonly CompareOptions m_Options = CompareOptions.None;

    private class GroupFunctionResult
    {
      /// <summary>
      /// Initializes a new instance of the <see cref="GroupFunctionResult"/> class.
      /// </summary>
      public GroupFunctionResult()
      { }
 
      /// <summary>
      /// Initializes a new instance of the <see cref="GroupFunctionResult"/> class.
      /// </summary>
      /// <param name="content">The content.</param>
      public GroupFunctionResult(string content)
      {
        this.Content = content;
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="GroupFunctionResult"/> class.
      /// </summary>
      /// <param name="content">The string content.</param>
      /// <param name="itemLinks">The item object ids links.</param>
      public GroupFunctionResult(string content, long[] itemLinks)
        : this(content)
      {
        this.ItemLinks = itemLinks;
      }

      /// <summary>
      /// Gets or sets the content.
      /// </summary>
      /// <value>The content.</value>
      public string Content { get; set; }

      /// <summary>
      /// Gets or sets the item links.
      /// </summary>
      /// <value>The item links.</value>
      public long[] ItemLinks { get; set; }

      /// <summary>
      /// Gets the zero result.
      /// </summary>
      public static GroupFunctionResult Zero = new GroupFunctionResult("0");

      /// <summary>
      /// Gets the empty string.
      /// </summary>
      public static GroupFunctionResult EmptyString = new GroupFunctionResult("");
    }
  }
}
