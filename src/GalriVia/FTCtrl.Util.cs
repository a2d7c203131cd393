/*
 * Reads typed values from XML attributes through the shared reader input, and writes strings and
 * elements through the shared writer output. Each reader looks up one attribute by name and
 * converts it to a number, array, enum, color or font style, falling back to the caller's default
 * when the attribute is absent and, in most helpers, when the value does not match or parse.
 * _f3782_ walks the child elements of one graphics layer with these helpers. It builds a Primitive
 * per shape element and a connector per connector element, then hands the collected primitives to
 * the layer at the first closing tag. The write helpers report a failure by returning false
 * instead of throwing.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;

namespace GalriVia
{
  /// <summary>
	///  FTファイルローダー
	/// </summary>
	public partial class FTFileIO
  {
    #region XMLReader

    /// <summary>
    /// The attribute is written only when value is non-empty, so both null and "" leave no
    /// attribute at all, and a later read sees null and takes its default. False means the writer
    /// threw, for example when it is not positioned where an attribute may be written.
    /// </summary>
    private bool WriteNonEmptyStringAttribute(string internal_name, string value)
    {
      try {
        if (!string.IsNullOrEmpty(value)) output.WriteAttributeString(internal_name, value);
      } catch { return false; }
      return true;
    }

    /// <summary>
    /// The array is joined with '\n' and written as element text, the form ReadStringArrayAttribute
    /// splits back apart; {"a","b"} becomes "a\nb". A null array makes string.Join throw, which is
    /// caught and reported as false.
    /// </summary>
    private bool WriteStringArray(string internal_name, string[] value)
    {
      try {
        string values = string.Join("\n", value);
        output.WriteString(values);
      } catch { return false; }
      return true;
    }

    /// <summary>
    /// Returns false instead of throwing when the writer refuses the element; closing the element
    /// stays with the caller.
    /// </summary>
    private bool TryWriteStartElement(string internal_name)
    {
      try {
        output.WriteStartElement(internal_name);
      } catch { return false; }
      return true;
    }

    /// <summary>
    /// Returns default_value when the attribute is missing, does not parse with _f3a_, or parses to
    /// NaN or infinity. Examples: "1.5" gives 1.5, while "abc" throws inside Parse and falls
    /// through to the default.
    /// </summary>
    private double ReadDoubleAttribute(string internal_name, double default_value)
    {
      var attr = input.GetAttribute(internal_name);
      if (attr != null) {
        try {
          var value = double.Parse(attr, _f3a_);
          // A successful parse can still produce a non-finite value, so it is replaced here rather
          // than handed to geometry code.
          if (double.IsNaN(value) || double.IsInfinity(value)) value = default_value;
          return value;
        } catch { }
      }
      return default_value;
    }
    /// <summary>
    /// A read value, or default, whose magnitude is below 1e-4 becomes 1.0. Examples: "0.00005"
    /// gives 1.0, "-0.5" stays -0.5, and a missing attribute with default 0 also gives 1.0.
    /// </summary>
    private double ReadScaleAttribute(string internal_name, double default_value)
    {
      var scale = ReadDoubleAttribute(internal_name, default_value);
      if (Math.Abs(scale) < 1e-4) scale = 1.0;
      return scale;
    }
    /// <summary>
    /// Reads the attribute whose name is internal_name followed by num in decimal, so ("P", 3)
    /// reads "P3". A missing or unparsable entry returns 0 with end set to true, so an indexed
    /// series can be read by increasing num until end turns true. Unlike ReadDoubleAttribute, NaN
    /// and infinity are returned unchanged.
    /// </summary>
    private double _f3757_(string internal_name, int num, out bool end)
    {
      end = false;
      var attr = input.GetAttribute(internal_name + num.ToString());
      if (attr != null) {
        try {
          var value = double.Parse(attr, _f3a_);
          return value;
        } catch { }
        // Reached only when Parse threw, so a malformed entry ends the series just as a missing
        // one does.
        end = true;
      }
      else end = true;
      return 0;
    }
    /// <summary>
    /// Each coordinate falls back on its own, so a missing second attribute still keeps a parsed
    /// first one.
    /// </summary>
    private PointD ReadPointAttributes(string internal_name1, double default_value1, string internal_name2, double default_value2) => new PointD(ReadDoubleAttribute(internal_name1, default_value1), ReadDoubleAttribute(internal_name2, default_value2));
    private SizeD ReadSizeAttributes(string internal_name1, double default_value1, string internal_name2, double default_value2) => new SizeD(ReadDoubleAttribute(internal_name1, default_value1), ReadDoubleAttribute(internal_name2, default_value2));

    /// <summary>
    /// Splits on spaces and tabs with empty entries removed, so "1  2\t3" gives {1,2,3}. A single
    /// bad token discards the whole array and returns default_value. A blank or whitespace-only
    /// attribute yields no tokens and also returns the default. NaN tokens are kept here.
    /// </summary>
    private double[] ReadDoubleArrayAttribute(string internal_name, double[] default_value)
    {
      var attr = input.GetAttribute(internal_name);
      try {
        if (attr != null) {
          var d = attr.Split(" \t".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
          if (d.Length > 0) {
            var array = new double[d.Length];
            for (int i = 0; i < d.Length; i++) array[i] = double.Parse(d[i], _f3a_);
            return array;
          }
        }
      } catch { }
      return default_value;
    }

    /// <summary>
    /// Only absence returns default_value; an attribute that is present but empty returns "".
    /// </summary>
    private string ReadStringAttribute(string internal_name, string default_value)
    {
      string attr = input.GetAttribute(internal_name);
      if (attr != null) return attr;
      return default_value;
    }
    /// <summary>
    /// Takes its values from the text content of the current element via ReadString, which moves
    /// the reader past the attributes, and splits that text on each '\n' and '\r'. Because each
    /// character splits, "a\r\nb" gives {"a","","b"}. Empty text returns default_value, or an empty
    /// array when default_value is null.
    /// </summary>
    private string[] ReadStringArrayAttribute(string internal_name, string[] default_value)
    {
      var array = new string[1];
      var str = input.ReadString();
      if (str != null && str.Length > 0) {
        array = str.Split(new char[] { '\n', '\r' });
        return array;
      }
      if (default_value != null) array = default_value; else array = new string[0];
      return array;
    }

    /// <summary>
    /// A missing or empty attribute returns default_value. Any other value goes to _f2ae0_, which
    /// maps unknown strings to NA, so an unrecognized value yields NA rather than default_value.
    /// </summary>
    private FTObject.MediumType _f375d_(string internal_name, FTObject.MediumType default_value)
    {
      var attr = input.GetAttribute(internal_name);
      if (string.IsNullOrEmpty(attr)) return default_value;
      return _f2ae0_(attr);
    }

    /// <summary>
    /// Returns true only when the attribute, or default_value if the attribute is missing or empty,
    /// equals _f3548_ exactly, with case counted. A null default with no attribute gives false.
    /// </summary>
    public bool _f375e_(string internal_name, string default_value)
    {
      string attr = input.GetAttribute(internal_name);
      if (string.IsNullOrEmpty(attr)) attr = default_value;
      return (attr == _f3548_);
    }

    /// <summary>
    /// Compares the string against a chain of tag fields, exact and case-sensitive, and the first
    /// match wins. Null and every unmatched string return MediumType.NA.
    /// </summary>
    public static FTObject.MediumType _f2ae0_(string value)
    {
      if (value != null) {
        if (value == _f3510_) return FTObject.MediumType.Pneumatic;
        else if (value == _f3511_) return FTObject.MediumType.Hydraulic;
        else if (value == _f3513_) return FTObject.MediumType.Electric;
        else if (value == _f3514_) return FTObject.MediumType._e1d4_;
        else if (value == _f3515_) return FTObject.MediumType._e1d7_;
        else if (value == _f3516_) return FTObject.MediumType.Digital;
        else if (value == _f3517_) return FTObject.MediumType.Grafcet;
        else if (value == _f3518_) return FTObject.MediumType.Mechanical;
        else if (value == _f3519_) return FTObject.MediumType._e1d6_;
        else if (value == _f34f6_) return FTObject.MediumType.Rotational;
        else if (value == _f36e2_) return FTObject.MediumType.RotationalLabel;
      }
      return FTObject.MediumType.NA;
    }
    /// <summary>
    /// Maps three tags onto DesignatingSystem. Unlike _f2ae0_, an unmatched value falls back to
    /// default_value. The tag _f3513_ means Electric here as it does in _f2ae0_.
    /// </summary>
    private FTComponent.DesignatingSystem _f375f_(string internal_name, FTComponent.DesignatingSystem default_value)
    {
      var attr = input.GetAttribute(internal_name);
      if (attr != null) {
        // The when guards are tried in order, and the first that holds decides the result.
        switch (attr) {
          case var _ when attr == _f3512_: return FTComponent.DesignatingSystem._e16b_;
          case var _ when attr == _f3513_: return FTComponent.DesignatingSystem.Electric;
          case var _ when attr == _f351a_: return FTComponent.DesignatingSystem.UserDefined;
        }
      }
      return default_value;
    }
    /// <summary>
    /// Exact matches on four tags; any other value, like a missing attribute, gives default_value.
    /// </summary>
    private LineStyle ReadLineStyleAttribute(string internal_name, LineStyle default_value)
    {
      var attr = input.GetAttribute(internal_name);
      if (attr != null) {
        switch (attr) {
          case var _ when attr == _f34ff_: return LineStyle.STY_STDLINE;
          case var _ when attr == _f3500_: return LineStyle.STY_DOT;
          case var _ when attr == _f3501_: return LineStyle.STY_DASH;
          case var _ when attr == _f3502_: return LineStyle.STY_DASHDOT;
        }
      }
      return default_value;
    }
    /// <summary>
    /// Only the exact decimal strings 0, 45, ..., 315 are accepted, counting counterclockwise from
    /// east (0 is E, 90 is N, 270 is S). Forms such as "360", "45.0" or " 90" fall back to
    /// default_value.
    /// </summary>
    private FTComponent.ComponentGraphics.GraphicsLayer.Primitive.GratientDirection _f3761_(string internal_name, FTComponent.ComponentGraphics.GraphicsLayer.Primitive.GratientDirection default_value)
    {
      var attr = input.GetAttribute(internal_name);
      if (attr != null) {
        if (attr == "0") return FTComponent.ComponentGraphics.GraphicsLayer.Primitive.GratientDirection.E;
        else if (attr == "45") return FTComponent.ComponentGraphics.GraphicsLayer.Primitive.GratientDirection.NE;
        else if (attr == "90") return FTComponent.ComponentGraphics.GraphicsLayer.Primitive.GratientDirection.N;
        else if (attr == "135") return FTComponent.ComponentGraphics.GraphicsLayer.Primitive.GratientDirection.NW;
        else if (attr == "180") return FTComponent.ComponentGraphics.GraphicsLayer.Primitive.GratientDirection.W;
        else if (attr == "225") return FTComponent.ComponentGraphics.GraphicsLayer.Primitive.GratientDirection.SW;
        else if (attr == "270") return FTComponent.ComponentGraphics.GraphicsLayer.Primitive.GratientDirection.S;
        else if (attr == "315") return FTComponent.ComponentGraphics.GraphicsLayer.Primitive.GratientDirection.SE;
      }
      return default_value;
    }

    /// <summary>
    /// The value is lowercased before it is compared. Any present value that matches neither tag
    /// becomes Individual, so default_value applies only when the attribute is absent.
    /// </summary>
    private FTCircuit._f2010_ _f3762_(string internal_name, FTCircuit._f2010_ default_value)
    {
      var attr = input.GetAttribute(internal_name);
      if (attr != null) {
        attr = attr.ToLower();
        if (attr == _f3521_) return FTCircuit._f2010_.All;
        else if (attr == _f351e_) return FTCircuit._f2010_.None;
        else return FTCircuit._f2010_.Individual;
      }
      return default_value;
    }
    /// <summary>
    /// Same scheme as _f3762_: lowercased, two tags tested, and every other present value becomes
    /// Individual.
    /// </summary>
    private FTCircuit._f2013_ _f3763_(string internal_name, FTCircuit._f2013_ default_value)
    {
      var attr = input.GetAttribute(internal_name);
      if (attr != null) {
        attr = attr.ToLower();
        if (attr == _f35f9_) return FTCircuit._f2013_.Description;
        else if (attr == _f3520_) return FTCircuit._f2013_._e7e_;
        else return FTCircuit._f2013_.Individual;
      }
      return default_value;
    }
    /// <summary>
    /// Compares the lowercased attribute with the lowercased name of every ConnectorStyle member,
    /// so the match ignores case and follows the enum's current members. An unknown name gives
    /// default_value.
    /// </summary>
    private FTComponent.ComponentGraphics.ConnectorStyle _f3764_(string internal_name, FTComponent.ComponentGraphics.ConnectorStyle default_value)
    {
      var attr = input.GetAttribute(internal_name);
      if (attr != null) {
        attr = attr.ToLower();
        foreach (FTComponent.ComponentGraphics.ConnectorStyle v in Enum.GetValues(typeof(FTComponent.ComponentGraphics.ConnectorStyle))) {
          if (v.ToString().ToLower() == attr) return v;
        }
      }
      return default_value;
    }
    /// <summary>
    /// This and the following unit readers return the FTConvert result whenever the attribute
    /// exists, including an empty string, so how unknown text is handled is decided by FTConvert.
    /// default_value is used only when the attribute is absent.
    /// </summary>
    private FTUnitLength _f3765_(string internal_name, FTUnitLength default_value)
    {
      var attr = input.GetAttribute(internal_name);
      if (attr != null) return FTConvert.GetFTUnitLength(attr);
      return default_value;
    }
    private FTUnitTemperature _f3766_(string internal_name, FTUnitTemperature default_value)
    {
      var attr = input.GetAttribute(internal_name);
      if (attr != null) return FTConvert._f306b_(attr);
      return default_value;
    }
    private FTUnitPressure _f376b_(string internal_name, FTUnitPressure default_value)
    {
      var attr = input.GetAttribute(internal_name);
      if (attr != null) return FTConvert._f301d_(attr);
      return default_value;
    }
    private FTUnitPower _f376d_(string internal_name, FTUnitPower default_value)
    {
      var attr = input.GetAttribute(internal_name);
      if (attr != null) return FTConvert._f3053_(attr);
      return default_value;
    }
    private FTUnitTime _f376e_(string internal_name, FTUnitTime default_value)
    {
      var attr = input.GetAttribute(internal_name);
      if (attr != null) return FTConvert._f2fed_(attr);
      return default_value;
    }
    private FTUnitForce _f376f_(string internal_name, FTUnitForce default_value)
    {
      var attr = input.GetAttribute(internal_name);
      if (attr != null) return FTConvert._f3011_(attr);
      return default_value;
    }
    /// <summary>
    /// Matching here is exact and case-sensitive, unlike _f3762_, which also tests _f351e_ but
    /// lowercases first. An unmatched value gives default_value.
    /// </summary>
    private LineCapStyle _f3770_(string internal_name, LineCapStyle default_value)
    {
      var attr = input.GetAttribute(internal_name);
      if (attr != null) {
        if (attr == _f351e_) return LineCapStyle.CAP_NONE;
        else if (attr == _f3522_) return LineCapStyle.CAP_ARROW1;
        else if (attr == _f3523_) return LineCapStyle.CAP_ARROW2;
        else if (attr == _f3524_) return LineCapStyle.CAP_ARROW3;
        else if (attr == _f36f6_) return LineCapStyle.CAP_ARROW1R;
        else if (attr == _f36f7_) return LineCapStyle.CAP_ARROW2R;
        else if (attr == _f36f8_) return LineCapStyle.CAP_ARROW3R;
        else if (attr == _f3525_) return LineCapStyle.CAP_BLIND_PLUG0;
        else if (attr == _f3526_) return LineCapStyle.CAP_BLIND_PLUG1;
        else if (attr == _f3527_) return LineCapStyle.CAP_BLIND_PLUG2;
      }
      return default_value;
    }
    /// <summary>
    /// Three exact tags map to a Z location; anything else gives default_value.
    /// </summary>
    private FTComponent.ComponentGraphics.ZLocation _f3771_(string internal_name, FTComponent.ComponentGraphics.ZLocation default_value)
    {
      var attr = input.GetAttribute(internal_name);
      if (attr != null) {
        if (attr == _f3681_) return FTComponent.ComponentGraphics.ZLocation.Foreground;
        else if (attr == _f3683_) return FTComponent.ComponentGraphics.ZLocation.Symbols;
        else if (attr == _f3682_) return FTComponent.ComponentGraphics.ZLocation.Background;
      }
      return default_value;
    }
    /// <summary>
    /// A leading "#" marks hexadecimal: "#FF" gives 255 and "#FFFFFFFF" gives -1. Decimal goes
    /// through TryParse and falls back to default_value on failure. A bad hex string, including a
    /// bare "#", throws inside Parse and is caught, so it also returns default_value.
    /// </summary>
    private int ReadIntAttribute(string internal_name, int default_value)
    {
      var attr = input.GetAttribute(internal_name);
      try {
        if (attr != null) {
          int value;
          if (attr.StartsWith("#")) value = int.Parse(attr.Substring(1), System.Globalization.NumberStyles.HexNumber);
          else if (!int.TryParse(attr, out value)) value = default_value;
          return value;
        }
      } catch { }
      return default_value;
    }
    /// <summary>
    /// Works like ReadDoubleArrayAttribute but with int.Parse: decimal only, with no "#" hex form,
    /// and one bad token returns default_value.
    /// </summary>
    private int[] _f3773_(string internal_name, int[] default_value)
    {
      var attr = input.GetAttribute(internal_name);
      try {
        if (attr != null) {
          var d = attr.Split(" \t".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
          if (d.Length > 0) {
            var array = new int[d.Length];
            for (int i = 0; i < d.Length; i++) array[i] = int.Parse(d[i]);
            return array;
          }
        }
      } catch { }
      return default_value;
    }
    /// <summary>
    /// Same "#" hex rule as ReadIntAttribute, but decimal uses long.Parse, so a bad value throws
    /// and is caught. The outcome is the same default_value.
    /// </summary>
    private long ReadLongAttribute(string internal_name, long default_value)
    {
      var attr = input.GetAttribute(internal_name);
      try {
        if (attr != null) {
          long value;
          if (attr.StartsWith("#")) value = long.Parse(attr.Substring(1), System.Globalization.NumberStyles.HexNumber);
          else value = long.Parse(attr);
          return value;
        }
      } catch { }
      return default_value;
    }
    /// <summary>
    /// Long counterpart of _f3773_: whitespace-separated decimal tokens, and any failure returns
    /// default_value.
    /// </summary>
    private long[] _f3775_(string internal_name, long[] default_value)
    {
      var attr = input.GetAttribute(internal_name);
      try {
        if (attr != null) {
          var d = attr.Split(" \t".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
          if (d.Length > 0) {
            var array = new long[d.Length];
            for (int i = 0; i < d.Length; i++) array[i] = long.Parse(d[i]);
            return array;
          }
        }
      } catch { }
      return default_value;
    }

    /// <summary>
    /// The value is uppercased, then the diagonals are tested by containing both letters before the
    /// single letters are tested by equality. So "ne" and "EN" both give NE, "n" gives N, and a
    /// value holding two matching letter pairs takes the first diagonal in the order NE, NW, SE,
    /// SW.
    /// </summary>
    private CompassDirection _f3776_(string internal_name, CompassDirection default_value)
    {
      var attr = input.GetAttribute(internal_name);
      if (attr != null) {
        attr = attr.ToUpper();
        try {
          if (attr.Contains("N") && attr.Contains("E")) return CompassDirection.NE;
          if (attr.Contains("N") && attr.Contains("W")) return CompassDirection.NW;
          if (attr.Contains("S") && attr.Contains("E")) return CompassDirection.SE;
          if (attr.Contains("S") && attr.Contains("W")) return CompassDirection.SW;
          if (attr == "N") return CompassDirection.N;
          if (attr == "E") return CompassDirection.E;
          if (attr == "S") return CompassDirection.S;
          if (attr == "W") return CompassDirection.W;
        } catch { }
      }
      return default_value;
    }

    /// <summary>
    /// True only when the value equals _f34fd_ with case ignored under the invariant culture. Any
    /// other present value gives false, and default_value is returned only when the attribute is
    /// absent.
    /// </summary>
    private bool ReadBoolAttribute(string internal_name, bool default_value)
    {
      var attr = input.GetAttribute(internal_name);
      if (attr != null) {
        try {
          return attr.ToLowerInvariant() == _f34fd_.ToLowerInvariant();
        } catch { }
      }
      return default_value;
    }

    /// <summary>
    /// The parsed int goes to Color.FromArgb(int), which takes alpha from the high byte.
    /// "#FF0000FF" is opaque blue, while "#0000FF" has alpha 0 and so is fully transparent. A bad
    /// decimal or hex value throws, is caught, and returns default_value.
    /// </summary>
    private Color ReadColorAttribute(string internal_name, Color default_value)
    {
      string attr = input.GetAttribute(internal_name);
      try {

        if (attr != null) {
          int value;
          if (attr.StartsWith("#"))
            value = int.Parse(attr.Substring(1), System.Globalization.NumberStyles.HexNumber);
          else
            value = int.Parse(attr);

          Color c = Color.FromArgb(value);
          return c;
        }
      }
      catch { }
      return default_value;
    }

    /// <summary>
    /// Three exact tags map to RepairMode members; any other value gives default_value.
    /// </summary>
    private _c15a_._c15b_._c15c_.RepairMode _f377b_(string internal_name, _c15a_._c15b_._c15c_.RepairMode default_value)
    {
      var attr = input.GetAttribute(internal_name);
      if (attr != null) {
        if (attr == _f351e_) return _c15a_._c15b_._c15c_.RepairMode._e194_;
        else if (attr == _f3779_) return _c15a_._c15b_._c15c_.RepairMode._e195_;
        else if (attr == _f377a_) return _c15a_._c15b_._c15c_.RepairMode._e196_;
      }
      return default_value;
    }
    /// <summary>
    /// The tag _f350b_ means Center both here and in _f377d_. Unmatched values give default_value.
    /// </summary>
    private FTComponent.ComponentGraphics.HorizontalAlign _f377c_(string internal_name, FTComponent.ComponentGraphics.HorizontalAlign default_value)
    {
      var attr = input.GetAttribute(internal_name);
      if (attr != null) {
        if (attr == _f350a_) return FTComponent.ComponentGraphics.HorizontalAlign.Left;
        else if (attr == _f350b_) return FTComponent.ComponentGraphics.HorizontalAlign.Center;
        else if (attr == TagRight) return FTComponent.ComponentGraphics.HorizontalAlign.Right;
      }
      return default_value;
    }

    /// <summary>
    /// Four exact tags, including Baseline, which exists only for vertical alignment; anything else
    /// gives default_value.
    /// </summary>
    private FTComponent.ComponentGraphics.VerticalAlign _f377d_(string internal_name, FTComponent.ComponentGraphics.VerticalAlign default_value)
    {
      var attr = input.GetAttribute(internal_name);
      if (attr != null) {
        if (attr == _f350d_) return FTComponent.ComponentGraphics.VerticalAlign.Top;
        else if (attr == _f350b_) return FTComponent.ComponentGraphics.VerticalAlign.Center;
        else if (attr == _f350e_) return FTComponent.ComponentGraphics.VerticalAlign.Baseline;
        else if (attr == TagBottom) return FTComponent.ComponentGraphics.VerticalAlign.Bottom;
      }
      return default_value;
    }

    /// <summary>
    /// Only a missing attribute returns default_value. A present value with no recognized word
    /// gives FontStyle.Regular through the static overload.
    /// </summary>
    private FontStyle _f377e_(string internal_name, FontStyle default_value)
    {
      try {
        var attr = input.GetAttribute(internal_name);
        if (attr != null) return _f377e_(attr);
      }
      catch { }
      return default_value;
    }

    /// <summary>
    /// Splits on ',', ';', ' ', '.', ':' and tab, and ORs in one flag for each token equal to a
    /// style tag. A token that appears twice changes nothing, and a value whose tokens match
    /// _f3504_ and _f3507_ gives Bold|Underline. A null value throws inside Split, is caught, and
    /// gives Regular.
    /// </summary>
    public static FontStyle _f377e_(string value)
    {
      var fontstyle = FontStyle.Regular;
      try {

        string[] attributes = value.Split(new char[] { ',', ';', ' ', '.', ':', '\t' });
        foreach (var attr in attributes) {
          if (attr == _f3504_) fontstyle |= FontStyle.Bold;
          if (attr == _f3505_) fontstyle |= FontStyle.Italic;
          if (attr == _f3506_) fontstyle |= FontStyle.Strikeout;
          if (attr == _f3507_) fontstyle |= FontStyle.Underline;

        }
      }
      catch { }

      return fontstyle;
    }

    /// <summary>
    /// Reads the byte count _f3668_ and the encoding TagType (default _f3669_) first, because
    /// reading content moves the reader into the element. It then decodes exactly that many bytes
    /// as Base64 (_f3669_) or BinHex (_f366a_). Returns null when the count is not positive, the
    /// encoding is unknown, fewer bytes arrive than declared, or the reader throws.
    /// </summary>
    private byte[] _f3781_()
    {
      try {
        byte[] data = null;

        int size = ReadIntAttribute(_f3668_, 0);
        if (size > 0) {

          var encode = ReadStringAttribute(TagType, _f3669_);

          data = new byte[size];
          if (encode == _f3669_) {
            // A short read means the declared size and the content disagree, so the partial buffer
            // is dropped.
            if (input.ReadElementContentAsBase64(data, 0, size) != size)
              data = null;
          }
          else if (encode == _f366a_) {
            if (input.ReadElementContentAsBinHex(data, 0, size) != size)
              data = null;
          }
          else data = null;
        }

        return data;

      }
      catch {
      }
      return null;
    }

    /// <summary>
    /// Reads sibling nodes until the first EndElement returned by Read, which ends the layer. Every
    /// branch must therefore leave the reader so that a child's own closing tag is not returned
    /// next. Connectors with circuit references are appended to connector_circuit_infos, and labels
    /// resolves image paths from _f3664_. The method returns true whenever it returns normally.
    /// </summary>
    private bool _f3782_(FTComponent.ComponentGraphics graphics, FTComponent.ComponentGraphics.GraphicsLayer new_layer, List<_s4e_> connector_circuit_infos, Dictionary<string, string> labels, Dictionary<string, string> old_designation_mapping)
    {
      // Maps a text element's _f35bb_ id to the index its primitive takes in _f3710_. After the
      // loop, connectors whose _f2b08_ matches an id copy their ID onto that primitive.
      var name_index_map = new Dictionary<string, int>();
      // _f3710_ is a shared field, so it is emptied first to keep primitives from an earlier call
      // out of this layer.
      _f3710_.Clear();

      while (input.Read()) {

        var name = input.Name;
        var nodetype = input.NodeType;

        if (nodetype == XmlNodeType.Element) {
          #region Element

          // A fresh primitive for each element. It is kept only if a branch gave it a shape, so
          // skipped or degenerate elements add nothing.
          FTComponent.ComponentGraphics.GraphicsLayer.Primitive prim = new FTComponent.ComponentGraphics.GraphicsLayer.Primitive();

          if (name == _f3573_) {
            if (input.HasAttributes) {
              new_layer.name = ReadStringAttribute(TagIdent, "");
              new_layer.description = ReadStringAttribute(_f35f9_, "");
              new_layer.reference_x = ReadDoubleAttribute(_f356d_, 0);
              new_layer.reference_y = ReadDoubleAttribute(_f356e_, 0);
            }
          }
          else if (name == _f3528_) {
            #region PipeLine
            // These defaults apply when the element carries no attributes at all.
            double linewidth = _f252d_;
            Color color = Color.Black;
            LineStyle style = LineStyle.STY_STDLINE;
            LineCapStyle caption1 = LineCapStyle.CAP_NONE;
            LineCapStyle caption2 = LineCapStyle.CAP_NONE;
            bool direction_bar = false;
            if (input.HasAttributes) {
              linewidth = ReadDoubleAttribute(_f352e_, _f252d_);
              color = ReadColorAttribute(TagColor, Color.Black);
              style = ReadLineStyleAttribute(TagStyle, LineStyle.STY_STDLINE);
              caption1 = _f3770_(_f3538_, LineCapStyle.CAP_NONE);
              caption2 = _f3770_(_f3539_, LineCapStyle.CAP_NONE);
              direction_bar = ReadBoolAttribute(_f36c3_, false);

            }
            // Element content holds four doubles in BinHex, 4 × 8 = 32 bytes. They are passed to
            // AddLine in the order 0, 2, 1, 3, and the line is skipped only when both 0/1 and 2/3
            // are almost equal, that is, when it has zero length.
            if (!input.IsEmptyElement) {
              int num = 4;
              if (num > 0) {
                int size = num * 8;
                byte[] data_b = new byte[size];
                var len = input.ReadElementContentAsBinHex(data_b, 0, size);
                // Content shorter than 32 bytes drops the line without error.
                if (len == size) {
                  double[] data = _f3865_(data_b, num, 0);
                  if (!FTCompare.AlmostEqual(data[0], data[1]) || !FTCompare.AlmostEqual(data[2], data[3])) {
                    prim.AddLine(data[0], data[2], data[1], data[3], linewidth, color, style, caption1, caption2, direction_bar);
                  }
                }
              }
            }
            else {
              // An empty element takes its endpoints from attributes, and x2 and y2 default to x1
              // and y1. For example, x1=5, y1=2, x2=10 with no y2 gives a horizontal line from
              // (5,2) to (10,2). With neither second coordinate the line has zero length and is
              // skipped.
              if (input.HasAttributes) {
                double x1 = ReadDoubleAttribute(_f352a_, 0);
                double x2 = ReadDoubleAttribute(_f352c_, x1);
                double y1 = ReadDoubleAttribute(_f352b_, 0);
                double y2 = ReadDoubleAttribute(_f352d_, y1);
                PointD p1 = new PointD(x1, y1);
                PointD p2 = new PointD(x2, y2);
                if (!FTCompare.AlmostEqual(p1, p2)) {
                  prim.AddLine(p1, p2, linewidth, color, style, caption1, caption2, direction_bar);
                }
              }
            }
            #endregion
          }
          else if (name == _f353a_) {
            // Skipped when width or height is zero. The second fill color defaults to the first
            // fill color, and the gradient direction defaults to None.
            if (input.HasAttributes) {
              var pos = ReadPointAttributes(_f352a_, 0, _f352b_, 0);
              var size = ReadSizeAttributes(_f353b_, 0, TagHeight, 0);
              if (!FTCompare.IsZero(size.Width) && !FTCompare.IsZero(size.Height)) {
                var color = ReadColorAttribute(TagColor, Color.Black);
                var color_fill = ReadColorAttribute(_f353d_, Color.Transparent);
                var color_fill2 = ReadColorAttribute(_f36e3_, color_fill);
                prim._f27b0_(pos, size, ReadDoubleAttribute(_f352e_, _f252d_), color, color_fill, color_fill2, ReadLineStyleAttribute(TagStyle, LineStyle.STY_STDLINE), _f3761_(_f36e1_, FTComponent.ComponentGraphics.GraphicsLayer.Primitive.GratientDirection.None));
              }
            }
          }
          else if (name == _f3583_) {
            // A non-empty _f3584_ path is used directly with no_embedded true. Otherwise
            // no_embedded is false and the path is looked up in labels by the _f3664_ value, so
            // _f3664_="x" with labels["x"]="y" gives path "y". With no path at all, nothing is
            // added.
            if (input.HasAttributes) {
              var pos = ReadPointAttributes(_f352a_, 0, _f352b_, 0);
              var size = ReadSizeAttributes(_f353b_, 0, TagHeight, 0);
              if (!FTCompare.IsZero(size.Width) && !FTCompare.IsZero(size.Height)) {
                bool no_embedded = true;
                var path = ReadStringAttribute(_f3584_, "");
                if (path.Length < 1) {
                  no_embedded = false;
                  var old_path = ReadStringAttribute(_f3664_, "");
                  if (labels != null && old_path.Length > 0 && labels.ContainsKey(old_path))
                    path = labels[old_path];
                }
                if (path.Length > 0)
                  prim._f27b1_(path, pos, size, no_embedded);
              }
            }
          }
          else if (name == _f3540_) {
            // A zero diameter is skipped, and _f36ca_ defaults to true.
            if (input.HasAttributes) {
              var pos = ReadPointAttributes(_f3542_, 0, _f3543_, 0);
              var diameter = ReadDoubleAttribute(_f3544_, 0);
              if (!FTCompare.IsZero(diameter))
                prim._f27b2_(pos, diameter, ReadDoubleAttribute(_f352e_, _f252d_), ReadColorAttribute(TagColor, Color.Black), ReadColorAttribute(_f353d_, Color.Transparent), ReadLineStyleAttribute(TagStyle, LineStyle.STY_STDLINE), ReadBoolAttribute(_f36ca_, true));
            }
          }
          else if (name == _f3545_) {
            // The loops reduce angles above 360 until they are at most 360: 450 gives 90 and 720
            // gives 360. Negative angles are left alone, and 0 and 360 still count as different.
            // Equal start and end angles, or a zero diameter, skip the shape.
            if (input.HasAttributes) {
              var pos = ReadPointAttributes(_f3542_, 0, _f3543_, 0);
              var diameter = ReadDoubleAttribute(_f3544_, 0);
              var angle1 = ReadDoubleAttribute(_f3546_, 0);
              var angle2 = ReadDoubleAttribute(_f3547_, 0);
              while (angle1 > 360) angle1 -= 360;
              while (angle2 > 360) angle2 -= 360;
              if (!FTCompare.IsZero(diameter) && !FTCompare.AlmostEqual(angle1, angle2))
                prim._f27b4_(pos, diameter, angle1, angle2, ReadDoubleAttribute(_f352e_, _f252d_), ReadColorAttribute(TagColor, Color.Black), ReadColorAttribute(_f353d_, Color.Transparent), ReadLineStyleAttribute(TagStyle, LineStyle.STY_STDLINE), _f3770_(_f3538_, LineCapStyle.CAP_NONE), _f3770_(_f3539_, LineCapStyle.CAP_NONE), ReadBoolAttribute(_f36ca_, true));
            }
          }
          else if (name == _f3548_) {
            // Both width and height must be non-zero, and _f354b_ defaults to 0.
            if (input.HasAttributes) {
              var pos = ReadPointAttributes(_f3542_, 0, _f3543_, 0);
              var width = ReadDoubleAttribute(_f3549_, 0);
              var height = ReadDoubleAttribute(_f354a_, 0);
              if (!FTCompare.IsZero(width) && !FTCompare.IsZero(height))
                prim._f27b3_(pos, width, height, ReadDoubleAttribute(_f354b_, 0), ReadDoubleAttribute(_f352e_, _f252d_), ReadColorAttribute(TagColor, Color.Black), ReadColorAttribute(_f353d_, Color.Transparent), ReadLineStyleAttribute(TagStyle, LineStyle.STY_STDLINE), ReadBoolAttribute(_f36ca_, true));
            }
          }
          else if (name == _f354c_) {
            // Same angle reduction as the _f3545_ branch. The shape is dropped on a zero width or
            // height, or on equal angles.
            if (input.HasAttributes) {
              var pos = ReadPointAttributes(_f3542_, 0, _f3543_, 0);
              var width = ReadDoubleAttribute(_f3549_, 0);
              var height = ReadDoubleAttribute(_f354a_, 0);
              var angle_begin = ReadDoubleAttribute(_f3546_, 0);
              var angle_end = ReadDoubleAttribute(_f3547_, 0);
              while (angle_begin > 360) angle_begin -= 360;
              while (angle_end > 360) angle_end -= 360;
              if (!FTCompare.IsZero(width) && !FTCompare.IsZero(height) && !FTCompare.AlmostEqual(angle_begin, angle_end))
                prim._f27b5_(pos, width, height, angle_begin, angle_end, ReadDoubleAttribute(_f354b_, 0), ReadDoubleAttribute(_f352e_, _f252d_), ReadColorAttribute(TagColor, Color.Black), ReadColorAttribute(_f353d_, Color.Transparent), ReadLineStyleAttribute(TagStyle, LineStyle.STY_STDLINE), _f3770_(_f3538_, LineCapStyle.CAP_NONE), _f3770_(_f3539_, LineCapStyle.CAP_NONE), ReadBoolAttribute(_f36ca_, true));
            }
          }
          else if (name == _f354d_) {
            // The point list has two encodings: BinHex content when the element has content, or an
            // attribute string when it is empty. Either way, at least two points are needed, and a
            // two-point list is dropped when both points almost coincide.
            if (input.HasAttributes) {
              var linewidth = ReadDoubleAttribute(_f352e_, _f252d_);
              var color = ReadColorAttribute(TagColor, Color.Black);
              var color_fill = ReadColorAttribute(_f353d_, Color.Transparent);
              var style = ReadLineStyleAttribute(TagStyle, LineStyle.STY_STDLINE);
              var caption1 = _f3770_(_f3538_, LineCapStyle.CAP_NONE);
              var caption2 = _f3770_(_f3539_, LineCapStyle.CAP_NONE);
              if (!input.IsEmptyElement) {
                var size = ReadIntAttribute(_f35fe_, 0);
                if (size > 0) {
                  // Two doubles per point at 8 bytes each, so _f35fe_ = 3 needs 48 bytes. The
                  // buffer is split into size x values followed by size y values.
                  var count = size * 2 * 8;
                  byte[] data_b = new byte[count];
                  var len = input.ReadElementContentAsBinHex(data_b, 0, count);
                  if (len == count) {
                    if (size > 1) {
                      var xarr = _f3865_(data_b, size, 0);
                      var yarr = _f3865_(data_b, size, size);
                      if (size > 2 || !FTCompare.AlmostEqual(xarr[0], xarr[1]) || !FTCompare.AlmostEqual(yarr[0], yarr[1]))
                        prim._f27af_(xarr, yarr, linewidth, color, color_fill, style, caption1, caption2);
                    }
                  }
                }
              }
              else {
                // _f354e_ holds "x,y" pairs separated by single spaces. An entry without exactly
                // two comma fields, including the empty entry that two adjacent spaces create,
                // stays at (0,0). A number that fails to parse abandons the whole shape through
                // the catch. A missing attribute gives one entry and adds nothing.
                var line = ReadStringAttribute(_f354e_, "");
                string[] arr = line.Split(' ');
                int num = arr.Length;
                if (num > 1) {
                  try {
                    PointD[] array = new PointD[num];
                    for (int i = 0; i < num; i++) {
                      string values = arr[i];
                      string[] fields = values.Split(',');
                      if (fields.Length == 2) {
                        array[i].X = double.Parse(fields[0], _f3a_);
                        array[i].Y = double.Parse(fields[1], _f3a_);
                      }
                    }
                    if (num > 2 || !FTCompare.AlmostEqual(array[0], array[1]))
                      prim._f27af_(array, linewidth, color, color_fill, style, caption1, caption2);
                  }
                  catch { }
                }
              }
            }
          }
          else if (name == _f3541_) {
            // The text is null when _f360b_ is missing and is passed on as null.
            if (input.HasAttributes) {
              var pos = ReadPointAttributes(_f352a_, 0, _f352b_, 0);
              var color = ReadColorAttribute(TagColor, Color.Black);
              var text = ReadStringAttribute(_f360b_, null);
              prim._f27b6_(pos, color, text);
            }
          }
          else if (name == _f354f_) {
            if (input.HasAttributes) {
              var pos = ReadPointAttributes(_f352a_, 0, _f352b_, 0);
              var color = ReadColorAttribute(TagColor, Color.Black);
              try {
                // The id's index is _f3710_.Count at this point, which is the position this
                // primitive takes if it is added below.
                string id = ReadStringAttribute(_f35bb_, "");
                {
                  // Assigned before the map insert, so a duplicate id, which makes Dictionary.Add
                  // throw, still keeps this flag. The second id is simply not registered.
                  prim._f27a8_ = ReadBoolAttribute(_f36d5_, false);
                }
                if (id.Length > 0) {
                  int ix = _f3710_.Count;
                  name_index_map.Add(id, ix);
                }
              }
              catch { }
              // Arguments are evaluated left to right, so every attribute is read before
              // ReadStringArrayAttribute moves the reader into the element's text.
              prim.AddText(pos, ReadStringAttribute(_f3551_, _f3552_), _f377e_(TagStyle, FontStyle.Regular), ReadDoubleAttribute(TagHeight, 10), _f377c_(_f3553_, FTComponent.ComponentGraphics.HorizontalAlign.Left), _f377d_(_f3554_, FTComponent.ComponentGraphics.VerticalAlign.Center), ReadDoubleAttribute(_f354b_, 0), ReadDoubleAttribute(_f3555_, 1), ReadDoubleAttribute(_f36eb_, 1), color, ReadColorAttribute(_f353d_, Color.Transparent), ReadStringArrayAttribute(_f354f_, new string[] { "" }), 0);
            }
          }
          else if (name == _f3556_) {
            // The connector goes straight onto the layer rather than into _f3710_. Its extent is a
            // square of side 2 × ext, so ext 1.5 gives 3 × 3. Name, label and designation are
            // overwritten only when present.
            if (input.HasAttributes) {
              FTObject.MediumType tech = _f375d_(TagType, FTObject.MediumType.NA);
              PointD pos = ReadPointAttributes(_f3542_, 0, _f3543_, 0);
              double ext = ReadDoubleAttribute(_f3544_, 0);
              FTConnector con = new FTConnector(tech);
              new_layer.AddConnector(con);
              con.GraphProps._f2af3_ = new PointD(pos.X, pos.Y);
              con.GraphProps.extent = new SizeD(ext * 2, ext * 2);
              var attr_name = ReadStringAttribute(TagIdent, null);
              if (attr_name != null)
                con._f2b08_ = attr_name;
              var attr_label = ReadStringAttribute(_f356b_, null);
              if (attr_label != null)
                con.label = attr_label;
              var attr_desig = ReadStringAttribute(_f35e5_, null);
              if (attr_desig != null)
                con.designation = attr_desig;
              // Connectors with a non-empty _f35ba_ are queued with the raw string for the caller
              // in connector_circuit_infos.
              var ref_names = ReadStringAttribute(_f35ba_, "");
              if (ref_names != null && ref_names.Length > 0) {
                var data = new _s4e_(con, ref_names);
                connector_circuit_infos.Add(data);
              }
              if (_f2532_ == "Symbol Editor") {
                var pic = ReadStringAttribute(_f35dc_, null);
                if (!string.IsNullOrEmpty(pic)) {
                  con._f2b00_ = new FTConnector._c144_();
                  con._f2b00_._f8e1_ = pic;
                }
              }
              // For pneumatic connectors _f2b05_ is the inverse of _f36d9_, so a missing attribute
              // gives false.
              if (con._f1d51_ == FTObject.MediumType.Pneumatic) {
                con._f2b05_ = !ReadBoolAttribute(_f36d9_, true);
              }
              con.GraphProps.visible = ReadBoolAttribute(_f3616_, true);
              // Only a true value changes the state; false keeps whatever the constructor set.
              if (ReadBoolAttribute(_f3617_, false)) con.GraphProps.state = FTConnector._c145_.State.Selected;
              // The file ID is read only when _f3704_ is set; the current ID serves as the
              // default, so a missing attribute leaves it unchanged.
              if (_f3704_) con.ID = ReadLongAttribute(_f35b7_, con.ID);
            }
          }
          else _f3856_();

          // Primitives are appended in element order, and the indices in name_index_map depend on
          // that order.
          if (prim.ShapeKind != FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType.None) _f3710_.Add(prim);
          #endregion
        }
        else if (nodetype == XmlNodeType.EndElement) {
          #region EndElement
          // The first closing tag sets the primitives only when there are some, empties the shared
          // list, and stops reading, so this layer's end tag is consumed here.
          if (_f3710_.Count > 0) new_layer.SetPrimitives(_f3710_);
          _f3710_.Clear();
          break;
          #endregion
        }
      }

      // Runs after the loop because connector IDs and the layer's primitives are both final only
      // then. For example, a text with id "B" at index 2 and a connector named "B" with ID 17 set
      // Primitives[2]._fac4_ to 17. The range check covers a layer that received fewer primitives
      // than the index implies.
      if (name_index_map.Count > 0 && new_layer.Connectors != null) {
        foreach (var con in new_layer.Connectors) {
          try {
            if (con._f2b08_ != null && name_index_map.ContainsKey(con._f2b08_)) {
              var ix = name_index_map[con._f2b08_];
              if (ix >= 0 && ix < new_layer.get_prim_count)
                new_layer.Primitives[ix]._fac4_ = con.ID;
            }
          }
          catch { }
        }
      }

      // Every normal exit returns true; exceptions that are not caught above propagate to the
      // caller.
      return true;
    }
  }
  #endregion
}
