/*
 * Reads an ASCII DXF drawing as group code/value pairs and turns it into a new circuit with one
 * single-primitive graphic component per drawable entity. The main loop in _f2ca2_ walks the pairs
 * once, section by section. On the way it collects the header limits, the layer table and the
 * block definitions, and gathers top-level entities while POLYLINE vertices are attached to the
 * open polyline. Expand then flattens block references into plain entities. Layer colours,
 * linetypes and hidden layers are applied next, and MakeComponent places each entity relative to
 * the drawing's top-left corner, with Box and Rel centring its primitive. All state lives in
 * locals of _f2ca2_, and any exception makes the import return null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;

namespace GalriVia
{
  /// <summary>
  /// DXF import: reads an ASCII DXF drawing (lines, circles, arcs, ellipses, polylines, solids,
  /// texts and block references) into a circuit of graphic objects, one object per entity. A
  /// DXF unit is taken as one millimetre; the scale gives the drawing units per millimetre.
  /// </summary>
  public class _c15f_
  {
    /// <summary> Program-wide settings of the import. </summary>
    public class _c160_
    {
      /// <summary> Called at program start with the program's path; the import reads no files beside the program. </summary>
      public static void _f2c60_(string exe_path)
      {
      }
    }

    /// <summary> The import keeps neither the file name nor the registry key of its settings; _f2ca2_ gets all it needs. </summary>
    public _c15f_(string file_name, string reg_key)
    {
    }

    #region entities

    /// <summary>
    /// One parsed entity. Points go into x and y in the order their group codes appear, so the two
    /// lists can differ in length. A color of 256 is treated as by layer and 0 as by block.
    /// </summary>
    private class Ent
    {
      public string type, layer, text, linetype;
      /// <summary>
      /// lineweight -1 makes MakeComponent use the default width; halign, valign and attach drive
      /// text alignment.
      /// </summary>
      public int color = 256, lineweight = -1, flags, halign, valign, attach;
      public bool paper;
      public List<double> x = new List<double>(), y = new List<double>();
      /// <summary>
      /// ratio, sx and sy default to 1, so missing codes leave ellipses and block scales unchanged.
      /// a1 and a2 are degrees for ARC but radians for ELLIPSE, because MakeComponent converts only
      /// the latter.
      /// </summary>
      public double r, a1, a2, ratio = 1, height, rotation, sx = 1, sy = 1;
      public string block;
      public Color true_color = Color.Empty;
      /// <summary>
      /// Shallow copy: the point lists stay shared until Copy replaces them.
      /// </summary>
      public Ent Clone() { return (Ent)MemberwiseClone(); }
    }

    /// <summary>
    /// A layer counts as hidden when its colour is negative or bit 1 of its flags is set.
    /// </summary>
    private class Layer
    {
      public int color = 7;
      public bool hidden;
      public string linetype;
    }

    /// <summary>
    /// Block entities are stored in block coordinates; the base point bx,by is subtracted when a
    /// reference places them.
    /// </summary>
    private class Block
    {
      public double bx, by;
      public List<Ent> ents = new List<Ent>();
    }

    #endregion

    /// <summary>
    /// Reads a DXF file into a new circuit. use_paper takes the page size from the drawing
    /// limits, use_modelspace imports the model space (otherwise the paper space), include_hidden
    /// also imports the entities of layers that are off or frozen. Returns null when the file is
    /// no readable ASCII DXF or holds nothing to import.
    /// </summary>
    public FTCircuit _f2ca2_(string filename, ComponentLibrary kb, double scale, bool use_paper, bool use_modelspace, bool include_hidden)
    {
      // Any exception while reading or building ends in the catch below and yields null.
      try
      {
        List<KeyValuePair<int, string>> pairs = ReadPairs(filename);
        if (pairs == null) return null;

        // Layer and block names are matched case-insensitively, both here and in later lookups.
        Dictionary<string, Layer> layers = new Dictionary<string, Layer>(StringComparer.OrdinalIgnoreCase);
        Dictionary<string, Block> blocks = new Dictionary<string, Block>(StringComparer.OrdinalIgnoreCase);
        List<Ent> entities = new List<Ent>();
        double limmin_x = 0, limmin_y = 0, limmax_x = 0, limmax_y = 0;
        bool has_limits = false;

        string section = null;
        Block block = null;
        Ent poly = null;   // open POLYLINE collecting its VERTEXes
        int i = 0;
        while (i < pairs.Count)
        {
          KeyValuePair<int, string> p = pairs[i];
          // The pair after SECTION carries the section name, so both pairs are consumed at once.
          if (p.Key == 0 && p.Value == "SECTION" && i + 1 < pairs.Count) { section = pairs[i + 1].Value; i += 2; continue; }
          if (p.Key == 0 && p.Value == "ENDSEC") { section = null; i++; continue; }
          if (p.Key == 0 && p.Value == "EOF") break;

          // A header variable's point values follow it until the next 9 or 0 code. Only $LIMMIN
          // and $LIMMAX are kept, and only $LIMMAX sets has_limits.
          if (section == "HEADER" && p.Key == 9)
          {
            string var = p.Value;
            i++;
            double vx = 0, vy = 0;
            while (i < pairs.Count && pairs[i].Key != 9 && pairs[i].Key != 0)
            {
              if (pairs[i].Key == 10) vx = Num(pairs[i].Value);
              if (pairs[i].Key == 20) vy = Num(pairs[i].Value);
              i++;
            }
            if (var == "$LIMMIN") { limmin_x = vx; limmin_y = vy; }
            if (var == "$LIMMAX") { limmax_x = vx; limmax_y = vy; has_limits = true; }
            continue;
          }

          // Non-zero pairs outside the header that do not belong to an object are skipped.
          if (p.Key != 0) { i++; continue; }

          // an object: gather its group codes
          string type = p.Value;
          // [start, i) covers the object's group codes. The inner loop leaves i on the next 0
          // pair, so the outer loop continues from there without a further increment.
          int start = ++i;
          while (i < pairs.Count && pairs[i].Key != 0) i++;

          if (section == "TABLES" && type == "LAYER")
          {
            string name = null; Layer l = new Layer();
            for (int k = start; k < i; k++)
            {
              if (pairs[k].Key == 2) name = pairs[k].Value;
              else if (pairs[k].Key == 62) { int c = (int)Num(pairs[k].Value); if (c < 0) l.hidden = true; l.color = Math.Abs(c); }
              else if (pairs[k].Key == 70) { if (((int)Num(pairs[k].Value) & 1) != 0) l.hidden = true; }
              else if (pairs[k].Key == 6) l.linetype = pairs[k].Value;
            }
            // A later layer with the same name replaces the earlier one.
            if (name != null) layers[name] = l;
          }
          else if (section == "BLOCKS" && type == "BLOCK")
          {
            // The block becomes current even without a name, so its entities are still collected
            // but can never be referenced.
            block = new Block();
            string name = null;
            for (int k = start; k < i; k++)
            {
              if (pairs[k].Key == 2) name = pairs[k].Value;
              else if (pairs[k].Key == 10) block.bx = Num(pairs[k].Value);
              else if (pairs[k].Key == 20) block.by = Num(pairs[k].Value);
            }
            if (name != null) blocks[name] = block;
          }
          else if (section == "BLOCKS" && type == "ENDBLK") block = null;
          else if (section == "ENTITIES" || (section == "BLOCKS" && block != null))
          {
            List<Ent> target = section == "ENTITIES" ? entities : block.ents;
            // VERTEX points are appended to the open POLYLINE, whichever list that polyline sits
            // in. A VERTEX with no open polyline reaches ReadEntity, which returns null for it.
            if (type == "VERTEX" && poly != null)
            {
              for (int k = start; k < i; k++)
              {
                if (pairs[k].Key == 10) poly.x.Add(Num(pairs[k].Value));
                else if (pairs[k].Key == 20) poly.y.Add(Num(pairs[k].Value));
              }
            }
            else if (type == "SEQEND") poly = null;
            else
            {
              Ent e = ReadEntity(type, pairs, start, i);
              if (e != null)
              {
                target.Add(e);
                // Only POLYLINE opens vertex collection, and SEQEND closes it. The polyline's own
                // dummy point was already cleared in ReadEntity.
                if (type == "POLYLINE") poly = e;
              }
            }
          }
        }

        // Resolve block references into plain entities.
        List<Ent> flat = new List<Ent>();
        foreach (Ent e in entities)
        {
          // paper is true for paper-space entities. These are skipped when importing model space,
          // and model-space ones are skipped otherwise. Block contents are not filtered here.
          if (e.paper == use_modelspace) continue;
          Expand(e, blocks, flat, 0, null);
        }

        // Colours by layer, hidden layers.
        List<Ent> visible = new List<Ent>();
        foreach (Ent e in flat)
        {
          Layer l = null;
          if (e.layer != null) layers.TryGetValue(e.layer, out l);
          if (l != null && l.hidden && !include_hidden) continue;
          // By-layer (256) and, for top-level entities, by-block (0) colours take the layer
          // colour, or 7 when the layer is unknown.
          if (e.color == 256 || e.color == 0) e.color = l != null ? l.color : 7;
          if (e.linetype == null || e.linetype.Equals("BYLAYER", StringComparison.OrdinalIgnoreCase)) e.linetype = l != null ? l.linetype : null;
          visible.Add(e);
        }
        if (visible.Count == 0) return null;

        // Drawing area: the limits, or the extent of what is imported.
        double min_x = double.MaxValue, min_y = double.MaxValue, max_x = double.MinValue, max_y = double.MinValue;
        foreach (Ent e in visible)
        {
          // Circles, arcs and ellipses widen the extent by their radius. An arc therefore counts
          // as a full circle, and an ellipse by its major radius in every direction.
          double rr = (e.type == "CIRCLE" || e.type == "ARC") ? e.r : (e.type == "ELLIPSE" ? e.r : 0);
          for (int k = 0; k < e.x.Count && k < e.y.Count; k++)
          {
            min_x = Math.Min(min_x, e.x[k] - rr); max_x = Math.Max(max_x, e.x[k] + rr);
            min_y = Math.Min(min_y, e.y[k] - rr); max_y = Math.Max(max_y, e.y[k] + rr);
            if (e.type == "ELLIPSE") break;   // the second point is the axis, not a position
          }
        }
        // The limits replace the extent only for paper import and only when they span a positive
        // area.
        if (use_paper && has_limits && limmax_x > limmin_x && limmax_y > limmin_y)
        {
          min_x = limmin_x; min_y = limmin_y; max_x = limmax_x; max_y = limmax_y;
        }

        FTCircuit.ComponentList<FTComponent> comps = new FTCircuit.ComponentList<FTComponent>();
        foreach (Ent e in visible)
        {
          // Passing min_x and max_y maps the drawing's top-left corner to (0,0) and flips y
          // downward.
          FTComponent comp = MakeComponent(e, min_x, max_y, scale);
          if (comp != null) comps.Add(comp);
        }
        if (comps.Count == 0) return null;

        FTCircuit circ = new FTCircuit(kb, comps);
        circ.file_name = filename;
        if (use_paper)
        {
          // The page takes the size of the drawing area (in mm), turned to landscape when it is
          // wider than high.
          double w = max_x - min_x, h = max_y - min_y;
          // The size stays in DXF units, taken as mm and not multiplied by scale. Example: w 297
          // and h 210 set the flag to true, 210 into _f1407_ and 297 into _f25ff_.
          if (w > 0 && h > 0)
          {
            circ.PageFormat.unit = FTUnitLength.Unit_mm;
            circ.PageFormat._f2600_ = w > h;
            circ.PageFormat._f1407_ = Math.Min(w, h);
            circ.PageFormat._f25ff_ = Math.Max(w, h);
          }
        }
        return circ;
      }
      catch { }
      return null;
    }

    /// <summary> The group code / value pairs of an ASCII DXF file; null for anything else. </summary>
    private static List<KeyValuePair<int, string>> ReadPairs(string filename)
    {
      // A file whose first line marks binary DXF is rejected before any parsing.
      string[] lines = File.ReadAllLines(filename, Encoding.Default);
      if (lines.Length > 0 && lines[0].StartsWith("AutoCAD Binary DXF")) return null;
      List<KeyValuePair<int, string>> pairs = new List<KeyValuePair<int, string>>(lines.Length / 2);
      // Lines are read in pairs of code and value, and an odd trailing line is ignored. One code
      // line that is not an integer rejects the whole file.
      for (int k = 0; k + 1 < lines.Length; k += 2)
      {
        int code;
        if (!int.TryParse(lines[k].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out code)) return null;
        pairs.Add(new KeyValuePair<int, string>(code, lines[k + 1].Trim()));
      }
      return pairs.Count > 0 ? pairs : null;
    }

    /// <summary>
    /// Invariant culture, so a decimal point is expected; text that does not parse gives 0.
    /// </summary>
    private static double Num(string s)
    {
      double d;
      double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d);
      return d;
    }

    private static Ent ReadEntity(string type, List<KeyValuePair<int, string>> pairs, int start, int end)
    {
      // Only these entity types are imported; every other type returns null and is dropped.
      switch (type)
      {
        case "LINE": case "CIRCLE": case "ARC": case "LWPOLYLINE": case "POLYLINE": case "TEXT":
        case "MTEXT": case "ELLIPSE": case "SOLID": case "TRACE": case "INSERT": case "POINT":
          break;
        default:
          return null;
      }
      Ent e = new Ent();
      e.type = type;
      // MTEXT splits long text into code 3 chunks followed by a final code 1. The chunks are
      // gathered here and the code 1 part is appended after them.
      StringBuilder text = new StringBuilder();
      string last_text = null;
      for (int k = start; k < end; k++)
      {
        int code = pairs[k].Key;
        string v = pairs[k].Value;
        switch (code)
        {
          case 8: e.layer = v; break;
          case 6: e.linetype = v; break;
          case 62: e.color = Math.Abs((int)Num(v)); break;
          // The low 24 bits hold red, green and blue, and alpha is always opaque. Example:
          // 16744448 (0xFF8000) gives (255,128,0).
          case 420: { int rgb = (int)Num(v); e.true_color = Color.FromArgb(255, (rgb >> 16) & 255, (rgb >> 8) & 255, rgb & 255); } break;
          case 370: e.lineweight = (int)Num(v); break;
          case 67: e.paper = Num(v) == 1; break;
          case 2: e.block = v; break;
          case 1: last_text = v; break;
          case 3: text.Append(v); break;
          // Codes 10 to 13 all feed one list in order. A LINE thus gets its start and end, and a
          // SOLID its four corners.
          case 10: case 11: case 12: case 13: e.x.Add(Num(v)); break;
          case 20: case 21: case 22: case 23: e.y.Add(Num(v)); break;
          // Code 40 is the axis ratio for ellipses, the height for texts and the radius otherwise.
          case 40: if (type == "ELLIPSE") e.ratio = Num(v); else if (type == "TEXT" || type == "MTEXT") e.height = Num(v); else e.r = Num(v); break;
          case 41: if (type == "ELLIPSE") e.a1 = Num(v); else if (type == "INSERT") e.sx = Num(v); break;
          case 42: if (type == "ELLIPSE") e.a2 = Num(v); else if (type == "INSERT") e.sy = Num(v); break;
          // For everything but ARC, code 50 is a rotation. For ELLIPSE that value is overwritten
          // below.
          case 50: if (type == "ARC") e.a1 = Num(v); else e.rotation = Num(v); break;
          case 51: if (type == "ARC") e.a2 = Num(v); break;
          case 70: e.flags = (int)Num(v); break;
          case 71: e.attach = (int)Num(v); break;
          case 72: e.halign = (int)Num(v); break;
          case 73: e.valign = (int)Num(v); break;
        }
      }
      // The code 1 text goes after any code 3 chunks, whatever order the pairs came in.
      if (last_text != null) text.Append(last_text);
      e.text = text.ToString();
      if (type == "ELLIPSE")
      {
        // center, major axis end point (relative); r holds the major radius
        if (e.x.Count < 2 || e.y.Count < 2) return null;
        // x[1] and y[1] are the major axis end relative to the centre. Example: (3,4) gives r 5
        // and a rotation of about 53.13 degrees.
        e.r = Math.Sqrt(e.x[1] * e.x[1] + e.y[1] * e.y[1]);
        e.rotation = Math.Atan2(e.y[1], e.x[1]) * 180.0 / Math.PI;
      }
      // A TEXT with any alignment set keeps its second point as its position, provided it has one.
      if (type == "TEXT" && (e.halign != 0 || e.valign != 0) && e.x.Count > 1)
      {
        // aligned texts are placed at their second point
        e.x.RemoveAt(0); e.y.RemoveAt(0);
      }
      if (type == "SOLID" || type == "TRACE")
      {
        // the corners come in the order 1 2 4 3
        if (e.x.Count == 4 && e.y.Count == 4)
        {
          // Swapping the last two corners turns the stored order into an outline that goes round
          // the shape.
          double tx = e.x[2], ty = e.y[2];
          e.x[2] = e.x[3]; e.y[2] = e.y[3]; e.x[3] = tx; e.y[3] = ty;
        }
      }
      if (type == "POLYLINE") { e.x.Clear(); e.y.Clear(); }   // its own 10/20 is a dummy point
      // Only the first point is kept for these types.
      if (type == "TEXT" || type == "MTEXT" || type == "CIRCLE" || type == "ARC" || type == "POINT" || type == "INSERT")
      {
        // one position; further points are directions or alignment data
        if (e.x.Count > 1) e.x.RemoveRange(1, e.x.Count - 1);
        if (e.y.Count > 1) e.y.RemoveRange(1, e.y.Count - 1);
      }
      return e;
    }

    /// <summary>
    /// Adds the entity to result; a block reference adds the entities of its block, moved,
    /// scaled and turned as the reference says (blocks inside blocks up to 8 levels).
    /// </summary>
    private static void Expand(Ent e, Dictionary<string, Block> blocks, List<Ent> result, int depth, Ent insert)
    {
      if (e.type != "INSERT")
      {
        result.Add(e);
        return;
      }
      Block b;
      // References nested deeper than 8 levels, to unknown blocks, or without an insertion point
      // are dropped without output.
      if (depth > 8 || e.block == null || !blocks.TryGetValue(e.block, out b) || e.x.Count < 1 || e.y.Count < 1) return;
      double rad = e.rotation * Math.PI / 180.0, cos = Math.Cos(rad), sin = Math.Sin(rad);
      foreach (Ent be in b.ents)
      {
        Ent c = Copy(be);
        // Entities on layer 0, or with no layer, take the reference's layer.
        if (c.layer == null || c.layer == "0") c.layer = e.layer;
        if (c.color == 0) c.color = e.color;   // by block
        // For an ellipse only the centre is a position; its axis vector is handled separately
        // below.
        int n = c.type == "ELLIPSE" ? 1 : c.x.Count;
        for (int k = 0; k < n && k < c.y.Count; k++)
        {
          // The point is taken relative to the base point, scaled, rotated, then moved to the
          // insertion point. Example: base (0,0), point (1,0), sx 2, rotation 90 and insert at
          // (10,10) give (10,12).
          double px = (c.x[k] - b.bx) * e.sx, py = (c.y[k] - b.by) * e.sy;
          c.x[k] = e.x[0] + px * cos - py * sin;
          c.y[k] = e.y[0] + px * sin + py * cos;
        }
        // Radii scale by |sx| alone, so an uneven scale still yields circles; text height scales
        // by |sy|.
        double s = Math.Abs(e.sx);
        if (c.type == "CIRCLE" || c.type == "ARC" || c.type == "ELLIPSE") c.r *= s;
        if (c.type == "TEXT" || c.type == "MTEXT") c.height *= Math.Abs(e.sy);
        if (c.type == "ELLIPSE" && c.x.Count > 1)
        {
          // The axis vector is scaled and rotated but not moved, since it is relative to the
          // centre.
          double ax = c.x[1] * e.sx, ay = c.y[1] * e.sy;
          c.x[1] = ax * cos - ay * sin; c.y[1] = ax * sin + ay * cos;
          c.rotation = Math.Atan2(c.y[1], c.x[1]) * 180.0 / Math.PI;
        }
        if (c.type == "ARC")
        {
          double a1 = c.a1, a2 = c.a2;
          // Mirroring in x maps an angle θ to 180-θ, and start and end swap to keep the
          // counterclockwise order. Example: 0..90 becomes 90..180.
          if (e.sx < 0) { double t = 180 - a2; a2 = 180 - a1; a1 = t; }
          // Mirroring in y maps θ to -θ with the same swap. Example: 0..90 becomes -90..0.
          if (e.sy < 0) { double t = -a2; a2 = -a1; a1 = t; }
          c.a1 = a1 + e.rotation; c.a2 = a2 + e.rotation;
        }
        if (c.type == "TEXT" || c.type == "MTEXT" || c.type == "INSERT") c.rotation += e.rotation;
        // A nested reference accumulates rotation and scale, and the recursion then places its
        // block with the combined values.
        if (c.type == "INSERT") { c.sx *= e.sx; c.sy *= e.sy; }
        Expand(c, blocks, result, depth + 1, e);
      }
    }

    /// <summary>
    /// The point lists are copied because one block definition serves every reference, and each
    /// reference moves its own copy.
    /// </summary>
    private static Ent Copy(Ent e)
    {
      Ent c = e.Clone();
      c.x = new List<double>(e.x);
      c.y = new List<double>(e.y);
      return c;
    }

    /// <summary> One graphic object for an entity, placed with the drawing turned upright (DXF y points up). </summary>
    private FTComponent MakeComponent(Ent e, double min_x, double max_y, double scale)
    {
      // A true colour, when given, wins over the colour index.
      Color color = e.true_color != Color.Empty ? e.true_color : AciColor(e.color);
      // Lineweight is in hundredths of a millimetre: 35 gives 0.35 × scale. A missing or special
      // value gives the default width.
      double width = e.lineweight > 0 ? e.lineweight / 100.0 * scale : SharedResources._f252d_;
      LineStyle style = LineStyle.STY_STDLINE;
      if (e.linetype != null)
      {
        string lt = e.linetype.ToUpperInvariant();
        // DASHDOT is tested before DASH, because any name containing DASHDOT also contains DASH.
        if (lt.Contains("DASHDOT") || lt.Contains("CENTER")) style = LineStyle.STY_DASHDOT;
        else if (lt.Contains("DASH") || lt.Contains("HIDDEN")) style = LineStyle.STY_DASH;
        else if (lt.Contains("DOT")) style = LineStyle.STY_DOT;
      }

      List<PointD> pts = new List<PointD>();
      int n = e.type == "ELLIPSE" ? 1 : Math.Min(e.x.Count, e.y.Count);
      // Example: min_x 0, max_y 100 and scale 2 map (10,30) to (20,140).
      for (int k = 0; k < n; k++) pts.Add(new PointD((e.x[k] - min_x) * scale, (max_y - e.y[k]) * scale));
      if (pts.Count == 0) return null;

      FTComponent.ComponentGraphics.GraphicsLayer.Primitive prim = new FTComponent.ComponentGraphics.GraphicsLayer.Primitive();
      FTObject.ObjectType obj_type = FTObject.ObjectType.Component;
      // Only r is scaled here; the ellipse ratio and angles are scale-free.
      double r = e.r * scale;
      // the primitive is built around (0,0), the centre of the object's box
      double left, top, right, bottom;
      switch (e.type)
      {
        case "LINE":
          if (pts.Count < 2) return null;
          Box(pts, 0, out left, out top, out right, out bottom);
          prim.AddLine(Rel(pts[0], left, top, right, bottom), Rel(pts[1], left, top, right, bottom), width, color, style, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE);
          obj_type = FTObject.ObjectType._e138_;
          break;
        case "POINT":
          Box(pts, 0.5, out left, out top, out right, out bottom);
          // This is the same call as CIRCLE but with a fixed radius of 0.5, and the line colour is
          // passed where CIRCLE passes Transparent.
          prim._f27b2_(Rel(pts[0], left, top, right, bottom), 0.5, width, color, color, LineStyle.STY_STDLINE, true);
          obj_type = FTObject.ObjectType._e137_;
          break;
        case "CIRCLE":
          Box(pts, r, out left, out top, out right, out bottom);
          prim._f27b2_(Rel(pts[0], left, top, right, bottom), r, width, color, Color.Transparent, style, true);
          obj_type = FTObject.ObjectType._e137_;
          break;
        case "ARC":
          Box(pts, r, out left, out top, out right, out bottom);
          // turning the drawing upright mirrors the angles
          prim._f27b4_(Rel(pts[0], left, top, right, bottom), r, Norm(360 - e.a2), Norm(360 - e.a1), width, color, Color.Transparent, style, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE, true);
          obj_type = FTObject.ObjectType._e137_;
          break;
        case "ELLIPSE":
          {
            Box(pts, r, out left, out top, out right, out bottom);
            PointD c = Rel(pts[0], left, top, right, bottom);
            // The rotation is negated for the same flip.
            double rot = Norm(-e.rotation);
            double full = Math.Abs(e.a2 - e.a1);
            // A span of 0 (both parameters missing) or of 2π is drawn as a whole ellipse.
            if (full < 1e-6 || Math.Abs(full - 2 * Math.PI) < 1e-6)
              prim._f27b3_(c, r, r * e.ratio, rot, width, color, Color.Transparent, style, true);
            else
              prim._f27b5_(c, r, r * e.ratio, Norm(360 - e.a2 * 180 / Math.PI), Norm(360 - e.a1 * 180 / Math.PI), rot, width, color, Color.Transparent, style, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE, true);
            obj_type = FTObject.ObjectType._e137_;
          }
          break;
        case "LWPOLYLINE":
        case "POLYLINE":
        case "SOLID":
        case "TRACE":
          {
            if (pts.Count < 2) return null;
            bool solid = e.type == "SOLID" || e.type == "TRACE";
            // Solids, and polylines with flag bit 1, are closed by repeating the first point
            // unless it already ends the list.
            if ((solid || (e.flags & 1) != 0) && !pts[0].Equals(pts[pts.Count - 1])) pts.Add(pts[0]);
            Box(pts, 0, out left, out top, out right, out bottom);
            PointD[] rel = new PointD[pts.Count];
            for (int k = 0; k < pts.Count; k++) rel[k] = Rel(pts[k], left, top, right, bottom);
            // Solids and traces are filled with their line colour; polylines stay unfilled.
            prim._f27af_(rel, width, color, solid ? color : Color.Transparent, style, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE);
            obj_type = FTObject.ObjectType._e136_;
          }
          break;
        case "TEXT":
        case "MTEXT":
          {
            string[] lines = TextLines(e);
            // A text that is empty, or only blank lines, produces no component.
            if (lines.Length == 0) return null;
            double h = e.height * scale;
            // The box reaches half the text height around the insertion point.
            Box(pts, h / 2, out left, out top, out right, out bottom);
            ADJUSTMENTTYPE hadj = ADJUSTMENTTYPE.ADJ_LEFT, vadj = ADJUSTMENTTYPE.ADJ_BOTTOM;
            // MTEXT attach values run 1 to 9, row by row. The column comes from (attach-1)%3 and
            // the row from 3-(attach-1)/3, where 3 is top. Example: 5 gives centre and centre. A
            // missing 0 gives -1 and 3, so left and top.
            int ha = e.type == "MTEXT" ? (e.attach - 1) % 3 : e.halign;
            int va = e.type == "MTEXT" ? 3 - (e.attach - 1) / 3 : e.valign;
            if (ha == 1 || ha == 4) hadj = ADJUSTMENTTYPE.ADJ_CENTER; else if (ha == 2) hadj = ADJUSTMENTTYPE.ADJ_RIGHT;
            // A TEXT with halign 4 is centred in both directions; halign 1 centres only
            // horizontally.
            if (e.type == "TEXT" && e.halign == 4) vadj = ADJUSTMENTTYPE.ADJ_CENTER;
            else if (va == 3) vadj = ADJUSTMENTTYPE.ADJ_TOP; else if (va == 2) vadj = ADJUSTMENTTYPE.ADJ_CENTER;
            prim.AddText(Rel(pts[0], left, top, right, bottom), "Arial", FontStyle.Regular, h, hadj, vadj, Norm(e.rotation), color, Color.Transparent, lines);
          }
          break;
        default:
          return null;
      }

      FTComponent comp = new FTComponent(obj_type);
      comp.GraphProps.Layers = new FTComponent.ComponentGraphics.GraphicsLayer[1];
      comp.GraphProps.Layers[0] = new FTComponent.ComponentGraphics.GraphicsLayer();
      comp.GraphProps.AddPrimitives(new FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] { prim }, 0, 1);
      // The origin is the box's top-left corner, while the primitive's coordinates are relative to
      // the box centre via Rel. The extent is at least 0.5, so horizontal and vertical lines still
      // get a box.
      comp.GraphProps.origin = new PointD(left, top);
      comp.GraphProps.extent = new SizeD(Math.Max(right - left, 0.5), Math.Max(bottom - top, 0.5));
      return comp;
    }

    private static void Box(List<PointD> pts, double margin, out double left, out double top, out double right, out double bottom)
    {
      // An empty list would leave the extreme values in place; MakeComponent never passes one,
      // since it returns earlier when there are no points.
      left = top = double.MaxValue; right = bottom = double.MinValue;
      foreach (PointD p in pts)
      {
        left = Math.Min(left, p.X - margin); right = Math.Max(right, p.X + margin);
        top = Math.Min(top, p.Y - margin); bottom = Math.Max(bottom, p.Y + margin);
      }
    }

    private static PointD Rel(PointD p, double left, double top, double right, double bottom)
    {
      // The offset from the box centre: for a box 0..10 by 0..4, the point (10,4) becomes (5,2).
      return new PointD(p.X - (left + right) / 2, p.Y - (top + bottom) / 2);
    }

    private static double Norm(double a)
    {
      // C# % keeps the sign of its left operand, so negative remainders are shifted up. Example:
      // -30 gives 330, and 720 gives 0.
      a %= 360.0;
      return a < 0 ? a + 360.0 : a;
    }

    /// <summary> The lines of a text; MTEXT formatting codes are dropped, \P breaks the line. </summary>
    private static string[] TextLines(Ent e)
    {
      string t = e.text ?? "";
      if (e.type == "MTEXT")
      {
        // \P is turned into a newline before the regular expression runs, so that the pattern
        // cannot swallow it. The pattern then drops codes of the form \X…; for example,
        // "\fArial|b0;Hello\PWorld" becomes "Hello" and "World".
        t = t.Replace("\\P", "\n").Replace("{", "").Replace("}", "");
        t = System.Text.RegularExpressions.Regex.Replace(t, @"\\[A-Za-z][^;\\]*;", "");
        // The doubled backslash is reduced last, so escaped backslashes do not start formatting
        // codes above.
        t = t.Replace("\\~", " ").Replace("\\\\", "\\");
      }
      // These are the percent codes for the diameter, degree and plus-minus signs, in both letter
      // cases.
      t = t.Replace("%%c", "\u00D8").Replace("%%C", "\u00D8").Replace("%%d", "\u00B0").Replace("%%D", "\u00B0").Replace("%%p", "\u00B1").Replace("%%P", "\u00B1");
      List<string> lines = new List<string>();
      // Leading empty lines are dropped, but empty lines after the first non-empty one are kept.
      foreach (string l in t.Split('\n')) if (l.Length > 0 || lines.Count > 0) lines.Add(l);
      return lines.ToArray();
    }

    /// <summary> Colours of the DXF colour index; white (7) is drawn black on the white page. </summary>
    private static Color AciColor(int aci)
    {
      // Index 7, 0, 256 and every value not handled below come out black.
      switch (aci)
      {
        case 1: return Color.Red;
        case 2: return Color.Yellow;
        case 3: return Color.Lime;
        case 4: return Color.Cyan;
        case 5: return Color.Blue;
        case 6: return Color.Magenta;
        case 8: return Color.FromArgb(128, 128, 128);
        case 9: return Color.FromArgb(192, 192, 192);
        case 250: return Color.FromArgb(51, 51, 51);
        case 251: return Color.FromArgb(80, 80, 80);
        case 252: return Color.FromArgb(105, 105, 105);
        case 253: return Color.FromArgb(130, 130, 130);
        case 254: return Color.FromArgb(190, 190, 190);
        case 255: return Color.White;
      }
      if (aci >= 10 && aci <= 249)
      {
        // hue in steps of 15 degrees, five shades of each
        double hue = (aci / 10 - 1) * 15.0;
        int shade = aci % 10;
        double v = new double[] { 1.0, 1.0, 0.8, 0.8, 0.6, 0.6, 0.5, 0.5, 0.3, 0.3 }[shade];
        double s = shade % 2 == 0 ? 1.0 : 0.5;
        return FromHsv(hue, s, v);
      }
      return Color.Black;
    }

    private static Color FromHsv(double h, double s, double v)
    {
      // hi is the 60-degree sector of the hue. Example: hue 30, s 1 and v 0.6 give V 153, T 76 and
      // P 0, so the colour is (153,76,0).
      int hi = (int)(h / 60) % 6;
      double f = h / 60 - Math.Floor(h / 60);
      int V = (int)(v * 255), P = (int)(v * (1 - s) * 255), Q = (int)(v * (1 - f * s) * 255), T = (int)(v * (1 - (1 - f) * s) * 255);
      switch (hi)
      {
        case 0: return Color.FromArgb(V, T, P);
        case 1: return Color.FromArgb(Q, V, P);
        case 2: return Color.FromArgb(P, V, T);
        case 3: return Color.FromArgb(P, Q, V);
        case 4: return Color.FromArgb(T, P, V);
        default: return Color.FromArgb(V, P, Q);
      }
    }
  }
}
