/*
 * Holds one export preset as public fields with defaults. They cover which content goes in, colour
 * modes, size, offset, margin, scale, font, colour and output formats, plus a further block of
 * flags and numbers. Clone yields a copy that shares no mutable state with the original, and
 * Equals compares most of the settings. _c11d_ is a separate named set of colours, thickness, line
 * style and two cap styles. Both classes return their description from ToString.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

namespace GalriVia
{
  public class ExportConfiguration
  {
    public string description = "";
    public bool aspect = true;
    public bool useSize = true;
    public bool useOffset = false;
    public bool useMargin = false;
    public bool includeComponents = true;
    public bool includeLines = true;
    public bool includeGrid = false;
    public bool includeText = true;
    public bool fullLayout = false;
    public bool transparent = false;
    public bool grayscale = false;
    public bool monochrome = false;
    public double _f393_ = SharedResources._f252d_;
    public int pageIndex;
    public bool export_con_d = true;
    public bool export_con_e = true;
    public bool export_con_p = true;
    public bool export_con_h = true;
    public bool export_con_m = true;
    public bool export_con_el = true;
    public bool exportConnectors = true;
    public int selectedIndex = -1;
    public bool exportDesignations = true;
    public int offsetX = 0;
    public int offsetY = 0;
    public int marginX = 0;
    public int marginY = 0;
    public int _fd8a_ = 100;
    public int _fd8b_ = 100;
    public bool useScale = false;
    public int scale = 100;
    public System.Drawing.Font font = null;
    public int res = 300;
    public int _fd96_ = 24;
    public Color color = Color.Black;
    /// <summary>
    /// Starts with the single entry "PNG"; Clone copies the list, and Equals ignores its order.
    /// </summary>
    public List<string> formats = new List<string>(new string[] { "PNG" });
    // Further settings of an export preset as the export-configurations file stores them
    // (manual-aspect, scale-percent/-pixel/-mm, strain-line-caps, strain-text, abs-font-size,
    // round-line-ends, override-text-settings, override-line-settings, short-connector-pins,
    // manual-aspect-w2h, scale-x/-y, mm-w/-h, smart-text-placement).
    public bool _f24e9_;
    public bool _fd8e_;
    public bool _fd8f_;
    public bool _fd90_;
    public bool _f24df_;
    public bool _f24e0_;
    public bool _f24e1_;
    public bool _f24e2_;
    public bool _f24e3_;
    public bool _f24e4_;
    public bool _f24e5_;
    public int _f24ea_ = 100;
    public int _f0_ = 100;
    public int _f1_ = 100;
    public int _fd8c_;
    public int _fd8d_;
    public bool _f24e8_;

    /// <summary>
    /// Sets only the description; every other field keeps its declared default.
    /// </summary>
    public ExportConfiguration(string descr)
    {
      description = descr;
    }

    public override string ToString()
    {
      return description;
    }

    /// <summary>
    /// MemberwiseClone would share the reference fields, so the font is cloned and the formats list
    /// rebuilt, and editing either on the copy leaves the original unchanged. The description
    /// string needs no copy because strings are immutable.
    /// </summary>
    public ExportConfiguration Clone()
    {
      ExportConfiguration ret = (ExportConfiguration)this.MemberwiseClone();
      if (this.font != null)
        ret.font = (System.Drawing.Font)this.font.Clone();
      else
        ret.font = null;
      ret.formats = new List<string>(this.formats.Count);
      ret.formats.AddRange(this.formats);
      return ret;
    }

    /// <summary>
    /// Skips description, pageIndex, selectedIndex, exportConnectors and every field from _f24e9_
    /// on. _fd8a_/_fd8b_, offsets, margins and scale count only when this instance's useSize,
    /// useOffset, useMargin or useScale is set, and useScale itself only when aspect is set. Any
    /// exception, such as from a null formats list, gives false.
    /// </summary>
    public override bool Equals(object obj)
    {
      try
      {
        if (!(obj is ExportConfiguration))
          return false;
        ExportConfiguration e = (ExportConfiguration)obj;
        if (this.aspect != e.aspect) return false;
        if (this.aspect && (this.useScale != e.useScale)) return false;
        if (this.useSize != e.useSize) return false;
        if (this.useOffset != e.useOffset) return false;
        if (this.useMargin != e.useMargin) return false;
        if (this.includeComponents != e.includeComponents) return false;
        if (this.includeLines != e.includeLines) return false;
        if (this.includeGrid != e.includeGrid) return false;
        if (this.includeText != e.includeText) return false;
        if (this.fullLayout != e.fullLayout) return false;
        if (this.transparent != e.transparent) return false;
        if (this.grayscale != e.grayscale) return false;
        if (this.monochrome != e.monochrome) return false;
        if (!FTCompare.AlmostEqual(this._f393_, e._f393_)) return false;
        if (this.useScale && (this.scale != e.scale)) return false;
        if (this.useSize && (this._fd8a_ != e._fd8a_)) return false;
        if (this.useSize && (this._fd8b_ != e._fd8b_)) return false;
        if (this.useOffset && (this.offsetX != e.offsetX)) return false;
        if (this.useOffset && (this.offsetY != e.offsetY)) return false;
        if (this.useMargin && (this.marginX != e.marginX)) return false;
        if (this.useMargin && (this.marginY != e.marginY)) return false;
        if (this.res != e.res) return false;
        if (this._fd96_ != e._fd96_) return false;
        if (!FTCompare.ColorEqual(this.color, e.color)) return false;
        // Fonts match when both are null, or when size (within AlmostEqual), style and name agree;
        // other font properties are not compared.
        if (this.font == null && e.font != null || this.font != null && e.font == null) return false;
        if (this.font != null && e.font != null)
        {
          if (!FTCompare.AlmostEqual(this.font.Size, e.font.Size)) return false;
          if (this.font.Style != e.font.Style) return false;
          if (this.font.Name != e.font.Name) return false;
        }
        // Formats match on equal counts and on each of this list's entries being found in the
        // other, so order does not matter; string matching is case-sensitive.
        if (this.formats.Count != e.formats.Count) return false;
        if (this.export_con_d != e.export_con_d) return false;
        if (this.export_con_e != e.export_con_e) return false;
        if (this.export_con_p != e.export_con_p) return false;
        if (this.export_con_h != e.export_con_h) return false;
        if (this.export_con_m != e.export_con_m) return false;
        if (this.export_con_el != e.export_con_el) return false;
        if (this.exportDesignations != e.exportDesignations) return false;
        foreach (string format in this.formats)
          if (!e.formats.Contains(format)) return false;
        return true;
      }
      catch
      {
      }
      return false;
    }
  }

  /// <summary>
  /// Named set of three colours, a thickness, a line style and two cap styles. Its defaults are
  /// black, transparent, transparent, SharedResources._f252d_, STY_STDLINE and CAP_NONE for both
  /// caps.
  /// </summary>
  public class _c11d_
  {
    public string description = "";
    public Color _f24eb_ = System.Drawing.Color.Black;
    public Color _f20b0_ = System.Drawing.Color.Transparent;
    public Color bg_color2 = System.Drawing.Color.Transparent;
    public double thickness = SharedResources._f252d_;
    public LineStyle style = LineStyle.STY_STDLINE;
    public LineCapStyle _f10f8_ = LineCapStyle.CAP_NONE;
    public LineCapStyle _f10f9_ = LineCapStyle.CAP_NONE;

    public _c11d_(string descr)
    {
      description = descr;
    }

    public override string ToString()
    {
      return description;
    }
  }
}
