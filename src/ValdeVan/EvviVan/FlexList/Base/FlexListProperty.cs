using System;

namespace ValdeVan.EvviVan.FlexList.Base
{
  /// <summary>
  /// A property of a FlexList object (e.g. __Name, StringValue, IntegerValue, etc...)
  /// </summary>
  public class FlexListProperty
  {
    /// <summary>
    /// Defines the kind of the property value. A property can e.g. contain
    /// * a simple value (e.g. integer or string)
    /// * a reference to one single FlexList object
    /// * a reference to multiple FlexList objects (=object-group)
    /// </summary>
    public enum EPropertyType
    {
      Simple,
      Object,
      ObjectGroup
    };

    /// <summary>
    /// Defines the simple data type of the property value. A simple value can be of the following kind:
    /// * a string
    /// * an integer
    /// * a double
    /// * a bool
    /// </summary>
    public enum EValueType
    {
      String,
      Bool,
      Int,
      Double
    }

    public string Name { get; set; }
    public string DisplayName { get; set; }
    public string Description { get; set; }
    public EPropertyType PropertyType { get; set; }
    public EValueType ValueType { get; set; }
    public string ObjectCategory { get; set; }

    /// <summary>
    /// A member-by-member copy. All members are strings or enums, so the copy shares no mutable
    /// state with the original.
    /// </summary>
    public FlexListProperty Copy()
    {
      try
      {
        var copyProperty = new FlexListProperty();
        copyProperty.Name = Name;
        copyProperty.DisplayName = DisplayName;
        copyProperty.Description = Description;
        copyProperty.PropertyType = PropertyType;
        copyProperty.ValueType = ValueType;
        copyProperty.ObjectCategory = ObjectCategory;
        return copyProperty;
      }
      catch (Exception)
      {
      }
      return null;
    }

    /// <summary>
    /// Every field is compared with case-sensitive ordinal comparison. Two nulls count as equal,
    /// but null and an empty string do not.
    /// </summary>
    public bool IsEqualTo(FlexListProperty other)
    {
      try
      {
        if (ReferenceEquals(null, other))
          return false;

        if (ReferenceEquals(this, other))
          return true;

        if (string.Equals(Name, other.Name, StringComparison.Ordinal) == false)
	      return false;

        if (string.Equals(DisplayName, other.DisplayName, StringComparison.Ordinal) == false)
	      return false;

        if (string.Equals(Description, other.Description, StringComparison.Ordinal) == false)
	      return false;

        if (PropertyType != other.PropertyType)
	      return false;

        if (ValueType != other.ValueType)
	      return false;

        if (string.Equals(ObjectCategory, other.ObjectCategory, StringComparison.Ordinal) == false)
	      return false;

        return true;
      }
      catch (Exception)
      {
      }
      return false;
    }
  }
}
