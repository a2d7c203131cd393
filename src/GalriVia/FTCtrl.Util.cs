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
	public partial class FLD
  {
    #region XMLReader

    /// <summary>
    /// Writes nothing when the value is null or empty, so such attributes are absent from the
    /// output rather than present and blank. Any writer exception is swallowed and reported as
    /// false.
    /// </summary>
    private bool WriteAttributeStringIf(string internal_name, string value)
    {
      try {
        if (!string.IsNullOrEmpty(value)) output.WriteAttributeString(internal_name, value);
      } catch { return false; }
      return true;
    }

    /// <summary>
    /// Joins the lines with '\n' into one text node. getStringArray splits them back on '\n' and
    /// '\r'. The internal_name argument is not used here.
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
    /// Returns false instead of throwing, so callers must check the result to know whether the
    /// element was opened.
    /// </summary>
    private bool XmlWriteStartElement(string internal_name)
    {
      try {
        output.WriteStartElement(internal_name);
      } catch { return false; }
      return true;
    }

    /// <summary>
    /// Returns default_value when the attribute is missing or unparsable, and also when it parses
    /// to NaN or ±Infinity. A drawing therefore never receives a non-finite coordinate from this
    /// reader.
    /// </summary>
    private double getDouble(string internal_name, double default_value)
    {
      var attr = input.GetAttribute(internal_name);
      if (attr != null) {
        try {
          var value = double.Parse(attr, format);
          if (double.IsNaN(value) || double.IsInfinity(value)) value = default_value;
          return value;
        } catch { }
      }
      return default_value;
    }
    /// <summary>
    /// A scale whose magnitude is below 1e-4 becomes 1.0, including an explicit 0. This keeps a
    /// stored zero from collapsing a shape to nothing or causing a division by zero later. For
    /// example, 0.00005 becomes 1.0, while -0.5 is kept.
    /// </summary>
    private double getScale(string internal_name, double default_value)
    {
      var scale = getDouble(internal_name, default_value);
      if (Math.Abs(scale) < 1e-4) scale = 1.0;
      return scale;
    }
    /// <summary>
    /// Reads a numbered attribute such as name + "3". end is set to true when that attribute is
    /// missing or unparsable, so a caller can step num upward until end turns true. On that last
    /// call the returned 0 is not a real coordinate.
    /// </summary>
    private double getCoord(string internal_name, int num, out bool end)
    {
      end = false;
      var attr = input.GetAttribute(internal_name + num.ToString());
      if (attr != null) {
        try {
          var value = double.Parse(attr, format);
          return value;
        } catch { }
        end = true;
      }
      else end = true;
      return 0;
    }
    private PointD getXYPoint(string internal_name1, double default_value1, string internal_name2, double default_value2) => new PointD(getDouble(internal_name1, default_value1), getDouble(internal_name2, default_value2));
    private Size2D getSize2D(string internal_name1, double default_value1, string internal_name2, double default_value2) => new Size2D(getDouble(internal_name1, default_value1), getDouble(internal_name2, default_value2));

    /// <summary>
    /// Accepts space- or tab-separated values, and repeated separators are ignored. A single bad
    /// item discards the whole list and returns default_value, never a partial array.
    /// </summary>
    private double[] getDoubleArray(string internal_name, double[] default_value)
    {
      var attr = input.GetAttribute(internal_name);
      try {
        if (attr != null) {
          var d = attr.Split(" \t".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
          if (d.Length > 0) {
            var array = new double[d.Length];
            for (int i = 0; i < d.Length; i++) array[i] = double.Parse(d[i], format);
            return array;
          }
        }
      } catch { }
      return default_value;
    }

    private string getString(string internal_name, string default_value)
    {
      string attr = input.GetAttribute(internal_name);
      if (attr != null) return attr;
      return default_value;
    }
    /// <summary>
    /// Unlike the other getters, this reads the element's text content rather than an attribute, so
    /// it moves the reader forward. It must run after every attribute of the current element has
    /// been read. Splitting on both '\n' and '\r' turns a "\r\n" pair into an extra empty entry
    /// between lines. Empty content yields default_value, or an empty array when the default is
    /// null.
    /// </summary>
    private string[] getStringArray(string internal_name, string[] default_value)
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
    /// A missing or empty attribute gives default_value. Any other unrecognised text gives
    /// Technology.NA, not default_value.
    /// </summary>
    private FTObject.Technology getTechnology(string internal_name, FTObject.Technology default_value)
    {
      var attr = input.GetAttribute(internal_name);
      if (string.IsNullOrEmpty(attr)) return default_value;
      return getTechnology(attr);
    }

    public bool getXmlFlag(string internal_name, string default_value)
    {
      string attr = input.GetAttribute(internal_name);
      if (string.IsNullOrEmpty(attr)) attr = default_value;
      return (attr == strEllipse);
    }

    /// <summary>
    /// A null value or any unmatched text maps to Technology.NA. The comparison is exact and
    /// case-sensitive.
    /// </summary>
    public static FTObject.Technology getTechnology(string value)
    {
      if (value != null) {
        if (value == strPneumatic) return FTObject.Technology.Pneumatic;
        else if (value == strHydraulic) return FTObject.Technology.Hydraulic;
        else if (value == strElectric) return FTObject.Technology.Electric;
        else if (value == strSensor) return FTObject.Technology.Sensor;
        else if (value == strActuator) return FTObject.Technology.Actuator;
        else if (value == strDigital) return FTObject.Technology.Digital;
        else if (value == strGrafcet) return FTObject.Technology.Grafcet;
        else if (value == strMechanical) return FTObject.Technology.Mechanical;
        else if (value == strBasic) return FTObject.Technology.Basic;
        else if (value == strRotational) return FTObject.Technology.Rotational;
        else if (value == strRotationalLabel) return FTObject.Technology.RotationalLabel;
      }
      return FTObject.Technology.NA;
    }
    /// <summary>
    /// Unmatched values fall back to default_value, so adding a system here also needs a case in
    /// this switch.
    /// </summary>
    private FTComponent.DesignatingSystem getDesignatingSystem(string internal_name, FTComponent.DesignatingSystem default_value)
    {
      var attr = input.GetAttribute(internal_name);
      if (attr != null) {
        switch (attr) {
          case strIEC: return FTComponent.DesignatingSystem.IEC;
          case strElectric: return FTComponent.DesignatingSystem.Electric;
          case strUserSpecified: return FTComponent.DesignatingSystem.UserDefined;
        }
      }
      return default_value;
    }
    private LineStyle getLineStyle(string internal_name, LineStyle default_value)
    {
      var attr = input.GetAttribute(internal_name);
      if (attr != null) {
        switch (attr) {
          case strSolidline: return LineStyle.STY_STDLINE;
          case strDot: return LineStyle.STY_DOT;
          case strDash: return LineStyle.STY_DASH;
          case strDashDot: return LineStyle.STY_DASHDOT;
        }
      }
      return default_value;
    }
    private FTComponent.ComponentGraphics.Layer.Primitive.GratientDirection getGratientDirection(string internal_name, FTComponent.ComponentGraphics.Layer.Primitive.GratientDirection default_value)
    {
      var attr = input.GetAttribute(internal_name);
      if (attr != null) {
        if (attr == "0") return FTComponent.ComponentGraphics.Layer.Primitive.GratientDirection.E;
        else if (attr == "45") return FTComponent.ComponentGraphics.Layer.Primitive.GratientDirection.NE;
        else if (attr == "90") return FTComponent.ComponentGraphics.Layer.Primitive.GratientDirection.N;
        else if (attr == "135") return FTComponent.ComponentGraphics.Layer.Primitive.GratientDirection.NW;
        else if (attr == "180") return FTComponent.ComponentGraphics.Layer.Primitive.GratientDirection.W;
        else if (attr == "225") return FTComponent.ComponentGraphics.Layer.Primitive.GratientDirection.SW;
        else if (attr == "270") return FTComponent.ComponentGraphics.Layer.Primitive.GratientDirection.S;
        else if (attr == "315") return FTComponent.ComponentGraphics.Layer.Primitive.GratientDirection.SE;
      }
      return default_value;
    }

    /// <summary>
    /// The comparison is case-insensitive because of ToLower. Any present value that is neither
    /// "all" nor "none" counts as Individual, so only a missing attribute yields default_value.
    /// </summary>
    private FTCircuit.NameVisibilityMode getNameVisiblityMode(string internal_name, FTCircuit.NameVisibilityMode default_value)
    {
      var attr = input.GetAttribute(internal_name);
      if (attr != null) {
        attr = attr.ToLower();
        if (attr == strAll) return FTCircuit.NameVisibilityMode.All;
        else if (attr == strNone) return FTCircuit.NameVisibilityMode.None;
        else return FTCircuit.NameVisibilityMode.Individual;
      }
      return default_value;
    }
    /// <summary>
    /// This works like getNameVisiblityMode: any present text other than the two known words
    /// becomes Individual.
    /// </summary>
    private FTCircuit.NameDisplayType getLabelType(string internal_name, FTCircuit.NameDisplayType default_value)
    {
      var attr = input.GetAttribute(internal_name);
      if (attr != null) {
        attr = attr.ToLower();
        if (attr == strAttrDescription) return FTCircuit.NameDisplayType.Description;
        else if (attr == strDesignation) return FTCircuit.NameDisplayType.Designation;
        else return FTCircuit.NameDisplayType.Individual;
      }
      return default_value;
    }
    /// <summary>
    /// Matches the attribute against the enum member names, ignoring case, so renaming a member
    /// changes which stored text is accepted.
    /// </summary>
    private FTComponent.ComponentGraphics.PictureVisibility getPictureVisibility(string internal_name, FTComponent.ComponentGraphics.PictureVisibility default_value)
    {
      var attr = input.GetAttribute(internal_name);
      if (attr != null) {
        attr = attr.ToLower();
        foreach (FTComponent.ComponentGraphics.PictureVisibility v in Enum.GetValues(typeof(FTComponent.ComponentGraphics.PictureVisibility))) {
          if (v.ToString().ToLower() == attr) return v;
        }
      }
      return default_value;
    }
    private FTUnitLength getUnitLength(string internal_name, FTUnitLength default_value)
    {
      var attr = input.GetAttribute(internal_name);
      if (attr != null) return FTConvert.GetFTUnitLength(attr);
      return default_value;
    }
    private FTUnitTemperature getUnitTemperature(string internal_name, FTUnitTemperature default_value)
    {
      var attr = input.GetAttribute(internal_name);
      if (attr != null) return FTConvert.GetFTUnitTemperature(attr);
      return default_value;
    }
    private FTUnitFlowWeightIn getUnitFlowWeightIn(string internal_name, FTUnitFlowWeightIn default_value)
    {
      var attr = input.GetAttribute(internal_name);
      if (attr != null) return FTConvert.GetFTUnitFlowWeightIn(attr);
      return default_value;
    }
    private FTUnitFlowWeightOut getUnitFlowWeightOut(string internal_name, FTUnitFlowWeightOut default_value)
    {
      var attr = input.GetAttribute(internal_name);
      if (attr != null) return FTConvert.GetFTUnitFlowWeightOut(attr);
      return default_value;
    }
    private FTUnitEnthalpy getUnitEnthalpy(string internal_name, FTUnitEnthalpy default_value)
    {
      var attr = input.GetAttribute(internal_name);
      if (attr != null) return FTConvert.GetFTUnitEnthalpy(attr);
      return default_value;
    }
    private FTUnitHeat getUnitHeat(string internal_name, FTUnitHeat default_value)
    {
      var attr = input.GetAttribute(internal_name);
      if (attr != null) return FTConvert.GetFTUnitHeat(attr);
      return default_value;
    }
    private FTUnitPressure getUnitPressure(string internal_name, FTUnitPressure default_value)
    {
      var attr = input.GetAttribute(internal_name);
      if (attr != null) return FTConvert.GetFTUnitPressure(attr);
      return default_value;
    }
    private FTUnitPressureDifference getUnitPressureDifference(string internal_name, FTUnitPressureDifference default_value)
    {
      var attr = input.GetAttribute(internal_name);
      if (attr != null) return FTConvert.GetFTUnitPressureDifference(attr);
      return default_value;
    }
    private FTUnitPower getUnitPower(string internal_name, FTUnitPower default_value)
    {
      var attr = input.GetAttribute(internal_name);
      if (attr != null) return FTConvert.GetFTUnitPower(attr);
      return default_value;
    }
    private FTUnitTime getUnitTime(string internal_name, FTUnitTime default_value)
    {
      var attr = input.GetAttribute(internal_name);
      if (attr != null) return FTConvert.GetFTUnitTime(attr);
      return default_value;
    }
    private FTUnitForce getUnitForce(string internal_name, FTUnitForce default_value)
    {
      var attr = input.GetAttribute(internal_name);
      if (attr != null) return FTConvert.GetFTUnitForce(attr);
      return default_value;
    }
    private CaptionType getArrowCaption(string internal_name, CaptionType default_value)
    {
      var attr = input.GetAttribute(internal_name);
      if (attr != null) {
        if (attr == strNone) return CaptionType.CAP_NONE;
        else if (attr == strArrow1) return CaptionType.CAP_ARROW1;
        else if (attr == strArrow2) return CaptionType.CAP_ARROW2;
        else if (attr == strArrow3) return CaptionType.CAP_ARROW3;
        else if (attr == strArrow1R) return CaptionType.CAP_ARROW1R;
        else if (attr == strArrow2R) return CaptionType.CAP_ARROW2R;
        else if (attr == strArrow3R) return CaptionType.CAP_ARROW3R;
        else if (attr == strBlindPlug0) return CaptionType.CAP_BLIND_PLUG0;
        else if (attr == strBlindPlug1) return CaptionType.CAP_BLIND_PLUG1;
        else if (attr == strBlindPlug2) return CaptionType.CAP_BLIND_PLUG2;
      }
      return default_value;
    }
    /// <summary>
    /// strFrontOfBack maps to the Symbols layer, which sits between background and foreground.
    /// </summary>
    private FTComponent.ComponentGraphics.ZLocation getZLocation(string internal_name, FTComponent.ComponentGraphics.ZLocation default_value)
    {
      var attr = input.GetAttribute(internal_name);
      if (attr != null) {
        if (attr == strFore) return FTComponent.ComponentGraphics.ZLocation.Foreground;
        else if (attr == strFrontOfBack) return FTComponent.ComponentGraphics.ZLocation.Symbols;
        else if (attr == strBack) return FTComponent.ComponentGraphics.ZLocation.Background;
      }
      return default_value;
    }
    /// <summary>
    /// A leading '#' selects hexadecimal. "#FFFFFFFF" parses to -1, because HexNumber fills all 32
    /// bits. A decimal value that cannot be parsed returns default_value. A malformed hex value
    /// throws, is caught, and also returns default_value.
    /// </summary>
    private int getInteger(string internal_name, int default_value)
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
    /// As with getDoubleArray, one bad token makes the whole array fall back to default_value.
    /// </summary>
    private int[] getIntegerArray(string internal_name, int[] default_value)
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
    /// Same '#' hex rule as getInteger, but with 64 bits. Parsing here uses the current culture,
    /// not format.
    /// </summary>
    private long getLong(string internal_name, long default_value)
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
    private long[] getLongArray(string internal_name, long[] default_value)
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
    /// The diagonals are tested first because "NE" also contains "N". If that order is reversed,
    /// diagonals would never be reached. The input is upper-cased, and any text holding both
    /// letters counts, so "ne" and "NorthEast" both give NE.
    /// </summary>
    private DirectionKind getDirectionKind(string internal_name, DirectionKind default_value)
    {
      var attr = input.GetAttribute(internal_name);
      if (attr != null) {
        attr = attr.ToUpper();
        try {
          if (attr.Contains("N") && attr.Contains("E")) return DirectionKind.NE;
          if (attr.Contains("N") && attr.Contains("W")) return DirectionKind.NW;
          if (attr.Contains("S") && attr.Contains("E")) return DirectionKind.SE;
          if (attr.Contains("S") && attr.Contains("W")) return DirectionKind.SW;
          if (attr == "N") return DirectionKind.N;
          if (attr == "E") return DirectionKind.E;
          if (attr == "S") return DirectionKind.S;
          if (attr == "W") return DirectionKind.W;
        } catch { }
      }
      return default_value;
    }

    /// <summary>
    /// Only a missing attribute yields default_value. Any present text other than the true keyword,
    /// in any letter case, gives false, even when default_value is true.
    /// </summary>
    private bool getBool(string internal_name, bool default_value)
    {
      var attr = input.GetAttribute(internal_name);
      if (attr != null) {
        try {
          return attr.ToLowerInvariant() == strTrueLow.ToLowerInvariant();
        } catch { }
      }
      return default_value;
    }

    /// <summary>
    /// The value is a packed ARGB integer with alpha in the top byte. "#FF0000FF" is opaque blue.
    /// "#0000FF" has alpha 0, so it is fully transparent. Both decimal and '#'-prefixed hex forms
    /// are accepted.
    /// </summary>
    private Color getColor(string internal_name, Color default_value)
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

    private SubtypeIDs.RepairMode getRepairMode(string internal_name, SubtypeIDs.RepairMode default_value)
    {
      var attr = input.GetAttribute(internal_name);
      if (attr != null) {
        if (attr == strNone) return SubtypeIDs.RepairMode.None;
        else if (attr == strMoveComplement) return SubtypeIDs.RepairMode.MoveComplement;
        else if (attr == strUpdown) return SubtypeIDs.RepairMode.UpDown;
      }
      return default_value;
    }
    private FTComponent.ComponentGraphics.HorizontalAlignment getHAlign(string internal_name, FTComponent.ComponentGraphics.HorizontalAlignment default_value)
    {
      var attr = input.GetAttribute(internal_name);
      if (attr != null) {
        if (attr == strHAlignLeft) return FTComponent.ComponentGraphics.HorizontalAlignment.Left;
        else if (attr == strHAlignCenter) return FTComponent.ComponentGraphics.HorizontalAlignment.Center;
        else if (attr == strHAlignRight) return FTComponent.ComponentGraphics.HorizontalAlignment.Right;
      }
      return default_value;
    }

    /// <summary>
    /// The centre case compares against strHAlignCenter, so horizontal and vertical alignment share
    /// one "center" keyword.
    /// </summary>
    private FTComponent.ComponentGraphics.VerticalAlignment getVAlign(string internal_name, FTComponent.ComponentGraphics.VerticalAlignment default_value)
    {
      var attr = input.GetAttribute(internal_name);
      if (attr != null) {
        if (attr == strVAlignTop) return FTComponent.ComponentGraphics.VerticalAlignment.Top;
        else if (attr == strHAlignCenter) return FTComponent.ComponentGraphics.VerticalAlignment.Center;
        else if (attr == strVAlignBaseline) return FTComponent.ComponentGraphics.VerticalAlignment.Baseline;
        else if (attr == strVAlignBottom) return FTComponent.ComponentGraphics.VerticalAlignment.Bottom;
      }
      return default_value;
    }

    private FontStyle getFontStyle(string internal_name, FontStyle default_value)
    {
      try {
        var attr = input.GetAttribute(internal_name);
        if (attr != null) return getFontStyle(attr);
      }
      catch { }
      return default_value;
    }

    /// <summary>
    /// Tokens may be separated by commas, semicolons, spaces, dots, colons or tabs, and matching
    /// flags are OR-ed together. Unknown tokens are ignored, so "bold,italic" gives Bold|Italic,
    /// and an empty string gives Regular.
    /// </summary>
    public static FontStyle getFontStyle(string value)
    {
      var fontstyle = FontStyle.Regular;
      try {

        string[] attributes = value.Split(new char[] { ',', ';', ' ', '.', ':', '\t' });
        foreach (var attr in attributes) {
          if (attr == strBold) fontstyle |= FontStyle.Bold;
          if (attr == strItalic) fontstyle |= FontStyle.Italic;
          if (attr == strStrikeout) fontstyle |= FontStyle.Strikeout;
          if (attr == strUnderline) fontstyle |= FontStyle.Underline;

        }
      }
      catch { }

      return fontstyle;
    }

    /// <summary>
    /// The byte count comes from the size attribute and the encoding from the type attribute, which
    /// defaults to base64. The result is null when the size is 0 or negative, the encoding is
    /// unknown, or fewer than size bytes are decoded. A caller therefore gets either exactly size
    /// bytes or null.
    /// </summary>
    private byte[] getBase64Data()
    {
      try {
        byte[] data = null;

        int size = getInteger(strAttrBinarySize, 0);
        if (size > 0) {

          // All attributes are read here, before the content read below, which moves the reader
          // past them.
          var encode = getString(strAttrType, strAttrEncodeType_Base64);

          data = new byte[size];
          if (encode == strAttrEncodeType_Base64) {
            if (input.ReadElementContentAsBase64(data, 0, size) != size)
              data = null;
          }
          else if (encode == strAttrEncodeType_Hex) {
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
    /// Reads child elements of one layer until the first EndElement, which closes the layer. Each
    /// child fills one Primitive, and it is kept only if one of its Add* calls set a type.
    /// Connectors go straight into new_layer. Primitives are collected in temp_prim_list and added
    /// in one batch at the end.
    /// </summary>
    private bool loadLayer(FTComponent.ComponentGraphics graphics, FTComponent.ComponentGraphics.Layer new_layer, List<connector_circuit_info> connector_circuit_infos, Dictionary<string, string> labels, Dictionary<string, string> old_designation_mapping)
    {
      // Maps a text's UID to that text's index in temp_prim_list. It is used after the loop to
      // attach connector IDs to texts.
      var name_index_map = new Dictionary<string, int>();
      temp_prim_list.Clear();

      while (input.Read()) {

        var name = input.Name;
        var nodetype = input.NodeType;

        if (nodetype == XmlNodeType.Element) {
          #region Element

          FTComponent.ComponentGraphics.Layer.Primitive prim = new FTComponent.ComponentGraphics.Layer.Primitive();

          if (name == strStateImage) {
            if (input.HasAttributes) {
              new_layer.name = getString(strAttrState, "");
              new_layer.description = getString(strAttrDescription, "");
              new_layer.reference_x = getDouble(strAttrReferenceX, 0);
              new_layer.reference_y = getDouble(strAttrReferenceY, 0);
            }
          }
          else if (name == strPipe) {
            #region PipeLine
            double linewidth = StandardLineScale;
            Color color = Color.Black;
            LineStyle style = LineStyle.STY_STDLINE;
            CaptionType caption1 = CaptionType.CAP_NONE;
            CaptionType caption2 = CaptionType.CAP_NONE;
            bool direction_bar = false;
            if (input.HasAttributes) {
              linewidth = getDouble(strAttrLinewidth, StandardLineScale);
              color = getColor(strAttrColor, Color.Black);
              style = getLineStyle(strAttrLinestyle, LineStyle.STY_STDLINE);
              caption1 = getArrowCaption(strAttrStartCaption, CaptionType.CAP_NONE);
              caption2 = getArrowCaption(strAttrEndCaption, CaptionType.CAP_NONE);
              direction_bar = getBool(strAttrRepDirection, false);

            }
            // The non-empty form holds 4 doubles in binhex: 4 * 8 = 32 bytes, in the order x1, x2,
            // y1, y2, which is why the arguments below are reordered. A short read drops the line.
            if (!input.IsEmptyElement) {
              int num = 4;
              if (num > 0) {
                int size = num * 8;
                byte[] data_b = new byte[size];
                var len = input.ReadElementContentAsBinHex(data_b, 0, size);
                if (len == size) {
                  double[] data = ByteArrayToDoubleArray_D(data_b, num, 0);
                  // A zero-length line, with both ends equal, is not added.
                  if (!FTCompare.DoubleEquals(data[0], data[1]) || !FTCompare.DoubleEquals(data[2], data[3])) {
                    prim.AddLine(data[0], data[2], data[1], data[3], linewidth, color, style, caption1, caption2, direction_bar);
                  }
                }
              }
            }
            else {
              if (input.HasAttributes) {
                double x1 = getDouble(strAttrPosX, 0);
                double x2 = getDouble(strAttrPosX2, x1);
                double y1 = getDouble(strAttrPosY, 0);
                double y2 = getDouble(strAttrPosY2, y1);
                PointD p1 = new PointD(x1, y1);
                PointD p2 = new PointD(x2, y2);
                if (!FTCompare.DoubleEquals(p1, p2)) {
                  prim.AddLine(p1, p2, linewidth, color, style, caption1, caption2, direction_bar);
                }
              }
            }
            #endregion
          }
          else if (name == strBox) {
            if (input.HasAttributes) {
              var pos = getXYPoint(strAttrPosX, 0, strAttrPosY, 0);
              var size = getSize2D(strAttrExtentW, 0, strAttrExtentH, 0);
              // A box with zero width or height is not added. The second fill colour defaults to
              // the first, which gives a plain fill unless a gradient is set.
              if (!FTCompare.DoubleEqualsZero(size.Width) && !FTCompare.DoubleEqualsZero(size.Height)) {
                var color = getColor(strAttrColor, Color.Black);
                var color_fill = getColor(strAttrFillColor, Color.Transparent);
                var color_fill2 = getColor(strAttrFillColor2, color_fill);
                prim.AddRect(pos, size, getDouble(strAttrLinewidth, StandardLineScale), color, color_fill, color_fill2, getLineStyle(strAttrLinestyle, LineStyle.STY_STDLINE), getGratientDirection(strAttrGratientDirection, FTComponent.ComponentGraphics.Layer.Primitive.GratientDirection.None));
              }
            }
          }
          else if (name == strImage) {
            if (input.HasAttributes) {
              var pos = getXYPoint(strAttrPosX, 0, strAttrPosY, 0);
              var size = getSize2D(strAttrExtentW, 0, strAttrExtentH, 0);
              if (!FTCompare.DoubleEqualsZero(size.Width) && !FTCompare.DoubleEqualsZero(size.Height)) {
                // A non-empty file path means the image is linked rather than embedded. Otherwise
                // the old path is looked up in labels, and the image is marked embedded.
                bool no_embedded = true;
                var path = getString(strAttrFilePath, "");
                if (path.Length < 1) {
                  no_embedded = false;
                  var old_path = getString(strAttrOldFilePath, "");
                  if (labels != null && old_path.Length > 0 && labels.ContainsKey(old_path))
                    path = labels[old_path];
                }
                if (path.Length > 0)
                  prim.AddImage(path, pos, size, no_embedded);
              }
            }
          }
          else if (name == strCircle) {
            if (input.HasAttributes) {
              var pos = getXYPoint(strAttrX, 0, strAttrY, 0);
              var diameter = getDouble(strAttrDiameter, 0);
              if (!FTCompare.DoubleEqualsZero(diameter))
                prim.AddCircle(pos, diameter, getDouble(strAttrLinewidth, StandardLineScale), getColor(strAttrColor, Color.Black), getColor(strAttrFillColor, Color.Transparent), getLineStyle(strAttrLinestyle, LineStyle.STY_STDLINE), getBool(strAttrGratientFilled, true));
            }
          }
          else if (name == strArc) {
            if (input.HasAttributes) {
              var pos = getXYPoint(strAttrX, 0, strAttrY, 0);
              var diameter = getDouble(strAttrDiameter, 0);
              var angle1 = getDouble(strAttrAngle1, 0);
              // Only angles above 360 are reduced, so 450 becomes 90, while negative angles are
              // kept as given. Equal start and end angles, like a zero diameter, mean no arc is
              // added.
              var angle2 = getDouble(strAttrAngle2, 0);
              while (angle1 > 360) angle1 -= 360;
              while (angle2 > 360) angle2 -= 360;
              if (!FTCompare.DoubleEqualsZero(diameter) && !FTCompare.DoubleEquals(angle1, angle2))
                prim.AddArc(pos, diameter, angle1, angle2, getDouble(strAttrLinewidth, StandardLineScale), getColor(strAttrColor, Color.Black), getColor(strAttrFillColor, Color.Transparent), getLineStyle(strAttrLinestyle, LineStyle.STY_STDLINE), getArrowCaption(strAttrStartCaption, CaptionType.CAP_NONE), getArrowCaption(strAttrEndCaption, CaptionType.CAP_NONE), getBool(strAttrGratientFilled, true));
            }
          }
          else if (name == strEllipse) {
            if (input.HasAttributes) {
              var pos = getXYPoint(strAttrX, 0, strAttrY, 0);
              var width = getDouble(strAttrWidth, 0);
              var height = getDouble(strAttrHeight, 0);
              if (!FTCompare.DoubleEqualsZero(width) && !FTCompare.DoubleEqualsZero(height))
                prim.AddEllipse(pos, width, height, getDouble(strAttrAngle, 0), getDouble(strAttrLinewidth, StandardLineScale), getColor(strAttrColor, Color.Black), getColor(strAttrFillColor, Color.Transparent), getLineStyle(strAttrLinestyle, LineStyle.STY_STDLINE), getBool(strAttrGratientFilled, true));
            }
          }
          else if (name == strEllipseArc) {
            if (input.HasAttributes) {
              var pos = getXYPoint(strAttrX, 0, strAttrY, 0);
              var width = getDouble(strAttrWidth, 0);
              var height = getDouble(strAttrHeight, 0);
              var angle_begin = getDouble(strAttrAngle1, 0);
              var angle_end = getDouble(strAttrAngle2, 0);
              while (angle_begin > 360) angle_begin -= 360;
              while (angle_end > 360) angle_end -= 360;
              if (!FTCompare.DoubleEqualsZero(width) && !FTCompare.DoubleEqualsZero(height) && !FTCompare.DoubleEquals(angle_begin, angle_end))
                prim.AddEllipseArc(pos, width, height, angle_begin, angle_end, getDouble(strAttrAngle, 0), getDouble(strAttrLinewidth, StandardLineScale), getColor(strAttrColor, Color.Black), getColor(strAttrFillColor, Color.Transparent), getLineStyle(strAttrLinestyle, LineStyle.STY_STDLINE), getArrowCaption(strAttrStartCaption, CaptionType.CAP_NONE), getArrowCaption(strAttrEndCaption, CaptionType.CAP_NONE), getBool(strAttrGratientFilled, true));
            }
          }
          else if (name == strPolygon) {
            if (input.HasAttributes) {
              var linewidth = getDouble(strAttrLinewidth, StandardLineScale);
              var color = getColor(strAttrColor, Color.Black);
              var color_fill = getColor(strAttrFillColor, Color.Transparent);
              var style = getLineStyle(strAttrLinestyle, LineStyle.STY_STDLINE);
              var caption1 = getArrowCaption(strAttrStartCaption, CaptionType.CAP_NONE);
              var caption2 = getArrowCaption(strAttrEndCaption, CaptionType.CAP_NONE);
              // The binhex form stores all x values and then all y values, each 8 bytes, so 3
              // points need 3 * 2 * 8 = 48 bytes, with y starting at index size. Two identical
              // points make no path, but three or more points are always kept.
              if (!input.IsEmptyElement) {
                var size = getInteger(strAttrPointCount2, 0);
                if (size > 0) {
                  var count = size * 2 * 8;
                  byte[] data_b = new byte[count];
                  var len = input.ReadElementContentAsBinHex(data_b, 0, count);
                  if (len == count) {
                    if (size > 1) {
                      var xarr = ByteArrayToDoubleArray_D(data_b, size, 0);
                      var yarr = ByteArrayToDoubleArray_D(data_b, size, size);
                      if (size > 2 || !FTCompare.DoubleEquals(xarr[0], xarr[1]) || !FTCompare.DoubleEquals(yarr[0], yarr[1]))
                        prim.AddPathLine(xarr, yarr, linewidth, color, color_fill, style, caption1, caption2);
                    }
                  }
                }
              }
              else {
                // The text form is "x,y x,y ...". An item without exactly two fields leaves that
                // point at (0,0). A parse error drops the whole polygon.
                var line = getString(strAttrPoints, "");
                string[] arr = line.Split(' ');
                int num = arr.Length;
                if (num > 1) {
                  try {
                    PointD[] array = new PointD[num];
                    for (int i = 0; i < num; i++) {
                      string values = arr[i];
                      string[] fields = values.Split(',');
                      if (fields.Length == 2) {
                        array[i].X = double.Parse(fields[0], format);
                        array[i].Y = double.Parse(fields[1], format);
                      }
                    }
                    if (num > 2 || !FTCompare.DoubleEquals(array[0], array[1]))
                      prim.AddPathLine(array, linewidth, color, color_fill, style, caption1, caption2);
                  }
                  catch { }
                }
              }
            }
          }
          else if (name == strBalloon) {
            if (input.HasAttributes) {
              var pos = getXYPoint(strAttrPosX, 0, strAttrPosY, 0);
              var color = getColor(strAttrColor, Color.Black);
              var text = getString(strAttrText, null);
              prim.AddBalloon(pos, color, text);
            }
          }
          else if (name == strText) {
            if (input.HasAttributes) {
              var pos = getXYPoint(strAttrPosX, 0, strAttrPosY, 0);
              var color = getColor(strAttrColor, Color.Black);
              try {
                string id = getString(strAttrUID, "");
                {
                  prim.isDependentText = getBool(strAttrDependent, false);
                }
                if (id.Length > 0) {
                  // The index is taken before this text is appended below, so it equals the text's
                  // final position in temp_prim_list. A duplicate UID makes Add throw. That is
                  // caught, and the text is still added.
                  int ix = temp_prim_list.Count;
                  name_index_map.Add(id, ix);
                }
              }
              catch { }
              // getStringArray is the last argument because it reads the element content.
              // Arguments are evaluated left to right, so every attribute getter before it runs
              // first.
              prim.AddText(pos, getString(strAttrString, SampleText), getFontStyle(strAttrLinestyle, FontStyle.Regular), getDouble(strAttrExtentH, 10), getHAlign(strAttrHAlign, FTComponent.ComponentGraphics.HorizontalAlignment.Left), getVAlign(strAttrVAlign, FTComponent.ComponentGraphics.VerticalAlignment.Center), getDouble(strAttrAngle, 0), getDouble(strAttrTextWidth, 1), getDouble(strAttrTextHeight, 1), color, getColor(strAttrFillColor, Color.Transparent), getStringArray(strText, new string[] { "" }), 0);
            }
          }
          else if (name == strConnectPoint) {
            if (input.HasAttributes) {
              FTObject.Technology tech = getTechnology(strAttrType, FTObject.Technology.NA);
              PointD pos = getXYPoint(strAttrX, 0, strAttrY, 0);
              double ext = getDouble(strAttrDiameter, 0);
              FTConnector con = new FTConnector(tech);
              new_layer.AddConnector(con);
              con.GraphProps.location = new PointD(pos.X, pos.Y);
              // The diameter attribute is doubled for the extent, so a value of 1.5 gives a 3 by 3
              // box.
              con.GraphProps.extent = new Size2D(ext * 2, ext * 2);
              var attr_name = getString(strAttrNameName, null);
              if (attr_name != null)
                con.name = attr_name;
              var attr_label = getString(strAttrLabelName, null);
              if (attr_label != null)
                con.label = attr_label;
              var attr_desig = getString(strAttrDesignation, null);
              if (attr_desig != null)
                con.designation = attr_desig;
              var ref_names = getString(strAttrReferencedConnectors, "");
              if (ref_names != null && ref_names.Length > 0) {
                var data = new connector_circuit_info(con, ref_names);
                connector_circuit_infos.Add(data);
              }
              if (title == "Symbol Editor") {
                var pic = getString(strAttrPicturePath, null);
                if (!string.IsNullOrEmpty(pic)) {
                  con._picture = new FTConnector.ConnectorPicture();
                  con._picture.path = pic;
                }
              }
              if (con.technology == FTObject.Technology.Pneumatic) {
                // The stored flag means "manual", so it is inverted. A missing attribute gives
                // true, which makes _pneuvzline false.
                con._pneuvzline = !getBool(strAttrPneumaticVZLineIsManual, true);
              }
              con.GraphProps.visible = getBool(strAttrVisible, true);
              if (getBool(strAttrSelected, false)) con.GraphProps.state = FTConnector.FTConnectorAttr.State.Selected;
              // The stored ID replaces the generated one only when IdentityID is set. Otherwise
              // the connector keeps its new ID.
              if (IdentityID) con.ID = getLong(strAttrID, con.ID);
            }
          }
          else unknown_token();

          if (prim.type != FTComponent.ComponentGraphics.Layer.Primitive.Type.Undefined) temp_prim_list.Add(prim);
          #endregion
        }
        else if (nodetype == XmlNodeType.EndElement) {
          #region EndElement
          // Any end tag ends the layer. Child elements with content are consumed whole by the
          // ReadElementContent or ReadString calls, so their own end tags do not reach this point.
          if (temp_prim_list.Count > 0) new_layer.AddPrims(temp_prim_list);
          temp_prim_list.Clear();
          break;
          #endregion
        }
      }

      // A connector whose name equals a text UID passes its ID to that text, linking the label to
      // its connection point. Indices outside the layer's primitive range are ignored.
      if (name_index_map.Count > 0 && new_layer.connectors != null) {
        foreach (var con in new_layer.connectors) {
          try {
            if (con.name != null && name_index_map.ContainsKey(con.name)) {
              var ix = name_index_map[con.name];
              if (ix >= 0 && ix < new_layer.prim_count)
                new_layer.prims[ix].reference_id = con.ID;
            }
          }
          catch { }
        }
      }

      return true;
    }
  }
  #endregion
}
