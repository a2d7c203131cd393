/*
 * Holds one typed simple value (string, integer, double or bool) plus an associated object ID, and
 * converts it to the other types on request. Each constructor sets one type flag and zeroes the
 * other fields. The conversion methods test the flags in a fixed order and fall back to 0, 0.0,
 * false or an empty string when no flag applies or parsing fails. Number formatting and parsing
 * use the invariant culture, so results do not depend on the machine's locale. If a subclass sets
 * more than one flag, the first flag tested decides the result.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace ValdeVan.EvviVan.FlexList.Base
{
  public class FlexListPropertyValue
  {
    protected string _stringValue;
    protected int _intValue;
    protected double _doubleValue;
    protected bool _boolValue;

    #region Public properties

    public bool IsStringValue { get; protected set; }
    public bool IsIntegerValue { get; protected set; }
    public bool IsDoubleValue { get; protected set; }
    public bool IsBoolValue { get; protected set; }
    /// <summary>
    /// This stays 0 unless it is given through a two-argument constructor or the setter.
    /// </summary>
    public long FtObjectID { get; set; }

    #endregion

    /// <summary>
    /// FlexListPropertyValue constructor for string FlexList properties
    /// </summary>
    /// <param name="value">property value (string)</param>
    public FlexListPropertyValue(string value)
    {
      IsStringValue = true;
      _stringValue = value;
      IsIntegerValue = false;
      _intValue = 0;
      IsDoubleValue = false;
      _doubleValue = 0.0;
      IsBoolValue = false;
      _boolValue = false;
    }

    /// <summary>
    /// Chains to the single-value constructor first, so the type flags and value are set before the
    /// ID.
    /// </summary>
    public FlexListPropertyValue(string value, long ftObjectID)
    : this(value)
    {
      FtObjectID = ftObjectID;
    }

    /// <summary>
    /// FlexListPropertyValue constructor for integer FlexList properties
    /// </summary>
    /// <param name="value">property value (integer)</param>
    public FlexListPropertyValue(int value)
    {
      IsStringValue = false;
      _stringValue = null;
      IsIntegerValue = true;
      _intValue = value;
      IsDoubleValue = false;
      _doubleValue = 0.0;
      IsBoolValue = false;
      _boolValue = false;
    }

    public FlexListPropertyValue(int value, long ftObjectID)
    : this(value)
    {
      FtObjectID = ftObjectID;
    }

    /// <summary>
    /// FlexListPropertyValue constructor for double FlexList properties
    /// </summary>
    /// <param name="value">property value (double)</param>
    public FlexListPropertyValue(double value)
    {
      IsStringValue = false;
      _stringValue = null;
      IsIntegerValue = false;
      _intValue = 0;
      IsDoubleValue = true;
      _doubleValue = value;
      IsBoolValue = false;
      _boolValue = false;
    }

    public FlexListPropertyValue(double value, long ftObjectID)
    : this(value)
    {
      FtObjectID = ftObjectID;
    }

    /// <summary>
    /// FlexListPropertyValue constructor for boolean FlexList properties
    /// </summary>
    /// <param name="value">property value (boolean)</param>
    public FlexListPropertyValue(bool value)
    {
      IsStringValue = false;
      _stringValue = null;
      IsIntegerValue = false;
      _intValue = 0;
      IsDoubleValue = false;
      _doubleValue = 0.0;
      IsBoolValue = true;
      _boolValue = value;
    }

    public FlexListPropertyValue(bool value, long ftObjectID)
    : this(value)
    {
      FtObjectID = ftObjectID;
    }

    /// <summary>
    /// A static FlexListPropertyValue representing an empty string
    /// </summary>
    public static readonly FlexListPropertyValue Empty = new FlexListPropertyValue("");

    /// <summary>
    /// Returns a string representation of the value
    /// </summary>
    public override string ToString()
    {
      try
      {
        // A null string value is returned as null here, not as the empty fallback.
        if (IsStringValue)
          return _stringValue;
        if (IsIntegerValue)
          return _intValue.ToString(CultureInfo.InvariantCulture);
        if (IsDoubleValue)
          return _doubleValue.ToString(CultureInfo.InvariantCulture);
        // bool.ToString gives True or False, so lowering the case yields true or false, which
        // bool.TryParse in ToBool reads back.
        if (IsBoolValue)
          return _boolValue.ToString().ToLowerInvariant();
      }
      catch (Exception)
      {
      }
      return "";
    }

    /// <summary>
    /// Returns an int representation of the value
    /// </summary>
    public virtual int ToInt()
    {
      try
      {
        if (IsIntegerValue)
          return _intValue;
        if (IsStringValue)
        {
          int intResultValue;
          // NumberStyles.Number allows thousands separators and a decimal point, but int parsing
          // still rejects a non-zero fraction. So 1,234 gives 1234, while 12.5 fails and gives 0.
          if (int.TryParse(_stringValue, NumberStyles.Number, CultureInfo.InvariantCulture, out intResultValue))
            return intResultValue;
          else
            return 0;
        }
        if (IsDoubleValue)
          return (int)Math.Floor(_doubleValue);
        if (IsBoolValue)
          return _boolValue ? 1 : 0;
      }
      catch (Exception)
      {
      }
      return 0;
    }

    /// <summary>
    /// Returns a double representation of the value
    /// </summary>
    public virtual double ToDouble()
    {
      try
      {
        if (IsDoubleValue)
          return _doubleValue;
        if (IsStringValue)
        {
          double resultValue;
          // Thousands separators are accepted, so 1,234.5 gives 1234.5. Exponent notation such as
          // 1e3 is not allowed by this style and gives 0.0.
          if (double.TryParse(_stringValue, NumberStyles.Number, CultureInfo.InvariantCulture, out resultValue))
            return resultValue;
          else
            return 0.0;
        }
        if (IsIntegerValue)
          return _intValue;
        if (IsBoolValue)
          return _boolValue ? 1.0d : 0.0;
      }
      catch (Exception)
      {
      }
      return 0.0;
    }

    /// <summary>
    /// Returns a boolean representation of the value
    /// </summary>
    public virtual bool ToBool()
    {
      try
      {
        if (IsBoolValue)
          return _boolValue;
        if (IsStringValue)
        {
          bool resultValue;
          // bool.TryParse accepts true or false in any letter case, with surrounding whitespace.
          // Text such as 1 or yes gives false.
          if (bool.TryParse(_stringValue, out resultValue))
            return resultValue;
          else
            return false;
        }
        if (IsIntegerValue)
          return (_intValue == 0 ? 0 : 1) == 1;
        if (IsDoubleValue)
          return ((_doubleValue < 0.01) && (_doubleValue > -0.01) ? 0 : 1) == 1;
      }
      catch (Exception)
      {
      }
      return false;
    }
  }
}
