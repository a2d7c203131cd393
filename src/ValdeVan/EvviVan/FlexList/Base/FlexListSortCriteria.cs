using System;
using ValdeVan.Common;
using ValdeVan.Common.Extensions;
using System.Xml;

namespace ValdeVan.EvviVan.FlexList.Base
{
  /// <summary>
  /// One sort key: a column index, a direction, and a comparison method that defaults to Natural.
  /// </summary>
  public class FlexListSortCriteria
  {
    public int ColumnIndex { get; set; }
    public bool Descending { get; set; }
    public StringComparisonType SortOrder { get; set; }

    /// <summary>
    /// Constructor
    /// Define all sort properties for the criteria
    /// </summary>
    public FlexListSortCriteria(int columnIndex)
    {
      ColumnIndex = columnIndex;
      SortOrder = StringComparisonType.Natural;
    }

    public FlexListSortCriteria(int columnIndex, bool descending)
      : this(columnIndex)
    {
      Descending = descending;
    }

    public FlexListSortCriteria(int columnIndex, StringComparisonType comparisonMethod)
      : this(columnIndex)
    {
      SortOrder = comparisonMethod;
    }

    public FlexListSortCriteria(int columnIndex, bool descending, StringComparisonType comparisonMethod)
      : this(columnIndex, descending)
    {
      SortOrder = comparisonMethod;
    }

    /// <summary>
    /// Copy constructor
    /// Copies all properties
    /// </summary>
    public FlexListSortCriteria(FlexListSortCriteria other)
      : this(other.ColumnIndex, other.Descending, other.SortOrder)
    {
    }

    private static class XmlDefinitions
    {
      public static string ColumnIndex = "column";
      public static string Descending = "descending";
      public static string SortOrder = "order";
    }

		/// <summary>
		/// Create a copy of this criteria instance.
		/// </summary>
		/// <returns>a copy of this criteria instance</returns>
		public FlexListSortCriteria CreateCopy()
		{
			return new FlexListSortCriteria(this);
		}

    public bool IsEqualTo(FlexListSortCriteria other)
    {
      try
      {
        if (ReferenceEquals(null, other))
          return false;

        if (ReferenceEquals(other, this))
          return true;

        if (ColumnIndex != other.ColumnIndex)
          return false;

        if (Descending != other.Descending)
          return false;

        if (SortOrder != other.SortOrder)
          return false;

        return true;
      }
      catch (Exception)
      {
      }
      return false;
    }

    /// <summary>
    /// Save the criteria definition to the given XML node.
    /// </summary>
    /// <param name="columnInfoNode">the XML node which shall contain an XML element with the criteria definition</param>
    /// <returns>true if saving was successful, false if an error occurred</returns>
    public bool Save(XmlNode columnInfoNode)
    {
      try
      {
        if (columnInfoNode == null || columnInfoNode.OwnerDocument == null)
          return false;

        // Only the column is always written. Descending and the sort order are written only when
        // they differ from their defaults, and Load restores those same defaults when they are
        // absent.
        columnInfoNode.AddAttribute(XmlDefinitions.ColumnIndex, ColumnIndex);

        if (Descending)
          columnInfoNode.AddAttribute(XmlDefinitions.Descending, Descending);

        if (SortOrder != StringComparisonType.Natural)
          columnInfoNode.AddAttribute(XmlDefinitions.SortOrder, SortOrder);

        return true;
      }
      catch (Exception)
      {
      }
      return false;
    }

    /// <summary>
    /// Load the criteria definition from the given XName node.
    /// </summary>
    /// <param name="columnInfoNode">the XML node containing the XML element with the criteria definition</param>
    /// <returns>true if loading was successful, false if an error occurred</returns>
    public bool Load(XmlNode columnInfoNode)
    {
      try
      {
        if (columnInfoNode != null)
        {
          // A missing column attribute loads as column 0.
          ColumnIndex = columnInfoNode.GetAttributeAsInt(XmlDefinitions.ColumnIndex, 0);
          Descending = columnInfoNode.GetAttributeAsBool(XmlDefinitions.Descending, false);
          SortOrder = (StringComparisonType)columnInfoNode.GetAttributeAsEnum(XmlDefinitions.SortOrder, StringComparisonType.Natural);
          // Any node that is not null loads successfully, even one without attributes, and gives
          // column 0, ascending, Natural.
          return true;
        }
      }
      catch (Exception)
      {
      }
      return false;
    }
  }
}
