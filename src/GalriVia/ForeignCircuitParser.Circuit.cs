using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using System.Text;
using System.IO;
using System.Drawing;

namespace GalriVia
{
  using static FTComponent.ComponentGraphics;

  public partial class ForeignCircuitParser  // FluidSIM file parser
  {
    /// <summary>
    /// Returns the parsed component list, or null when fs is null, when the header matches none of
    /// the three accepted kinds, or when an exception reaches either outer catch. circ_props,
    /// PageFormat and parts_list_options are assigned before any return, so callers get default
    /// objects even on null. layers must have at least nine slots, because indices 1 to 8 are
    /// written. pb may be null; when given, it can replace embedded blocks whose names end in .swf.
    /// </summary>
    public static FTCircuit.ComponentList<FTComponent> _f2ea4_(Stream fs, ComponentLibrary Kb,
      FTCircuit.DrawingLayer[] layers,                 // [out]
      out _s37_ circ_props,                     // [out]
      out _s1f_ PageFormat,                        // [out]
      out FTCircuit._c100_ parts_list_options,  // [out]
      Dictionary<string, FTComponent> _f17b4_,  // [out]
      _c1bb_ pb = null)                         // [out] may be 'null'
    {
      // All parsing runs while holding the lock on _f2e9a_, so two calls through this method never
      // interleave.
      lock (_f2e9a_)
      {
        // Real-valued slots, angles and diagram ranges are parsed with this format, so '.'
        // separates decimals whatever the machine culture; the false argument ignores user
        // overrides of the culture settings.
        var enUS = new CultureInfo("en-US", false).NumberFormat;
        enUS.NumberDecimalSeparator = ".";
        // A missing library is replaced by an empty one, so the many _f2df3_ and _f2dee_ lookups
        // below never dereference null; they simply find nothing.
        if (Kb == null)
          Kb = new ComponentLibrary();
        circ_props = new _s37_();
        PageFormat = new _s1f_();
        parts_list_options = new FTCircuit._c100_();
        // _f2608_ runs before the size and unit are set, so the values below are the ones that
        // remain unless a PAPER_SIZE record or a non-zero _f2602_ at the end replaces them.
        PageFormat._f2608_();
        PageFormat._f1407_ = 841.0;     // DIN A0 size in mm (84.10 x 118.90 cm)
        PageFormat._f25ff_ = 1189.0;    // DIN A0 size in mm (84.10 x 118.90 cm)
        PageFormat.unit = FTUnitLength.Unit_mm;
        // Set by a parts-list no_item_num slot with value T; when the selected-attribute list is
        // first built from parts-list A records, the item-number column is then left out.
        var noItemNumbers = false;
        var compressed = false; // compressed schematic binary file
        // Encoding for ordinary record lines, chosen by FTConvert._f2fe4_ from the language key
        // and _f2e8e_; preview end markers and embedded file names are decoded with _f2e8e_
        // directly.
        var encoding = FTConvert._f2fe4_(SharedResources._f110a_, _f2e8e_);
        // Minimum stroke width: default outlines are drawn with it, layer pen widths below it are
        // raised to it, and too-thin symbol lines fall back to it.
        var penWidth = SharedResources._f252d_;
        try
        {
          // The out parameters already hold their defaults here, so a null stream still leaves
          // them valid.
          if (fs == null)
            return null;
          // Scratch array for the primitives of the symbol being read; conn_gr is its fill count.
          // Slots 0 and 1 double as temporary storage when a single object's outline, cross or
          // frame is built.
          var graphics = new GraphicsLayer.Primitive[20000];
          // Section state: object records are interpreted only in _e1a9_, gate and CON records
          // only in _e1aa_, primitives only in Symbols, raw lines only in FunctionalDiagram and
          // embedded files only in _e1ab_. Keyword records switch it.
          _f2e88_ section = _f2e88_.Header;
          var circuit = new FTCircuit.ComponentList<FTComponent>();
          // Symbol number from an object's dxf_prim_list slot mapped to that object, so a later
          // 'SYM n' record knows whose primitives follow; it grows to twice its length plus the
          // index when a number does not fit.
          var dxfMap = new FTComponent[100];
          // One map per numbered slot dxf_prim_list1 to dxf_prim_list17, created on first use;
          // index 0 is never searched by SYM records.
          var dxfGroupMap = new FTComponent[18][];
          // Same for dsd_prim_list slots; a later 'DSD n' record copies the following raw lines
          // into the mapped object.
          var dsdMap = new FTComponent[100];
          // bitmaps keeps bitmap objects in the order their file_name slots appear; the n-th
          // BINFILE record is given to bitmaps[n], so an externally linked bitmap is taken out of
          // this list to keep the embedded files aligned with the rest.
          var bitmapsByFile = new Dictionary<string, List<FTComponent>>();
          var bitmaps = new List<FTComponent>();
          var bitmapFiles = new Dictionary<FTComponent, string>();
          // Index of the next bitmap to receive a BINFILE record.
          var binIndex = 0;
          // Keys are byte arrays compared by content in a linear scan with FTCompare._f2fc0_, so
          // identical embedded files share one temporary file.
          var binCache = new Hashtable();
          // Components that receive an electric contact or output connector after reading, mapped
          // to their label text; labels2 holds the second-channel label of two-channel amplifiers.
          var labels = new Dictionary<FTComponent, string>();
          var labels2 = new Dictionary<FTComponent, string>();
          // Every object header in file order, connectors included; its index is the number that
          // G, D, C, CON, gate and DG records use. The array doubles when full.
          var objects = new FTObject[100];
          // Connector label offsets keyed '<component ID>.<connector ident>', read from F records
          // and later merged with the descriptor's offset-x and offset-y defaults when connector
          // labels are placed.
          var offsetsX = new Dictionary<string, int>();
          var offsetsY = new Dictionary<string, int>();
          var objectCount = 0;
          // THICKNESS value per diagram, applied to every curve entry that later DG records add to
          // that diagram.
          var diagramThickness = new Dictionary<FTCircuit._cfa_, double>();
          try
          {
            // Shared by the header checks and by every BReadFile call below.
            var reader = new BinaryReader(fs);
            // The three header keywords are tried in the order Schaltkreis4, Schaltkreis2,
            // Schaltkreis; the stream is rewound before each retry because a failed check has
            // already consumed bytes. If none matches, reader and stream are closed and null is
            // returned.
            if (!CheckFileKind(reader, "Schaltkreis4", false))
            {
              fs.Position = 0;
              if (!CheckFileKind(reader, "Schaltkreis2", false))
              {
                fs.Position = 0;
                if (!CheckFileKind(reader, "Schaltkreis", false))
                {
                  reader.Close();
                  fs.Close();
                  return null;
                }
              }
            }
            // Rewinds once more so the record loop starts at the first byte, header line included.
            fs.Seek(0, SeekOrigin.Begin);
            // At most one of current and connector is non-null: a connection header sets connector
            // and clears current, any other header does the reverse, and every section keyword
            // clears both together with descriptor.
            FTComponent current = null;
            FTConnector connector = null;
            ComponentLibrary.ComponentClass descriptor = null;
            // Holds the attribute name of a parts-list A pair until the column line that follows
            // it; reset to null after each pair.
            string attribName = null;
            FTLine lastLine = null;
            // comp_gr picks the layer suffix for the current symbol's primitives; conn_gr counts
            // the primitives collected so far in graphics.
            var comp_gr = 0;
            var conn_gr = 0;
            // Last A_R, A_K, A_K_RIGHT and A_R_LEFT values of the current component, -1 meaning
            // not yet read; all four are reset for each new component and handed together to
            // _f2ea2_ whenever one of them changes.
            double aR = -1;
            double aK = -1;
            double aKRight = -1;
            double aRLeft = -1;
            // _c1a5_ reads the stream record by record; buffer is sized at five times the stream
            // length.
            var fileReader = new _c1a5_();
            var length = reader.BaseStream.Length;
            var buffer = new byte[length * 5];
            // Each pass asks BReadFile for up to 100000 bytes with its last argument true; the
            // loop ends when it returns 0 or less.
            while (fileReader.BReadFile(buffer, 100000, reader, true) > 0)
            {
              // Grows the scratch array before a symbol can outrun it; with 20000 slots this fires
              // once conn_gr reaches 19900 and gives conn_gr + 5000 slots, keeping the collected
              // primitives.
              if (conn_gr >= graphics.Length - 100)
              {
                var enlarged = new GraphicsLayer.Primitive[conn_gr + 5000];
                graphics.CopyTo(enlarged, 0);
                graphics = enlarged;
              }
              var i = 0;
              // The record text is everything before the first NUL byte in buffer.
              for (; buffer[i] != 0; ++i) ;
              var text = encoding.GetString(buffer, 0, i);
              // Empty records are skipped, which the later text[0] tests rely on.
              if (text.Length < 1)
                continue;
              // Splitting on single spaces keeps empty tokens, so slot lines that start with a
              // space have an empty tokens[0] and their kind letter in tokens[1].
              var tokens = text.Split(' ');
              // From here on the file is treated as compressed; the matching BReadFile(null, 0,
              // reader, false) call is the same one BEGINSYM makes when no COMPRESS record was
              // seen.
              if (tokens[0] == "COMPRESS")
              {
                compressed = true;
                fileReader.BReadFile(null, 0, reader, false);
              }
              else if (tokens[0] == "PREVIEW")
              {
                // The preview section stays active, and no records are interpreted, until a
                // section keyword appears or the end marker is read right after the image.
                section = _f2e88_.Preview;
                var size = int.Parse(tokens[1]);
                if (size > 0)
                {
                  // After 4 bytes, tokens[1] bytes of image data are read and dropped; the next
                  // record is expected to be the end marker.
                  fileReader.BReadFile(buffer, 4, reader, false);
                  var preview = new byte[size];
                  fileReader.BReadFile(preview, size, reader, false);
                  fileReader.BReadFile(buffer, 4000, reader, true);
                  i = 0;
                  for (; buffer[i] != 0; ++i) ;
                  // Decoded with _f2e8e_ rather than the record encoding; only an exact ENDPREVIEW
                  // switches to the _e1a9_ section, and a size of 0 or less leaves parsing in
                  // Preview.
                  text = _f2e8e_.GetString(buffer, 0, i);
                  if (text == "ENDPREVIEW")
                    section = _f2e88_._e1a9_;
                }
              }
              else if (tokens[0] == "COPREVIEW")
              {
                // Same layout as PREVIEW, ended by ENDCOPREVIEW.
                section = _f2e88_.Preview;
                var size = int.Parse(tokens[1]);
                if (size > 0)
                {
                  fileReader.BReadFile(buffer, 4, reader, false);
                  var preview = new byte[size];
                  fileReader.BReadFile(preview, size, reader, false);
                  fileReader.BReadFile(buffer, 4000, reader, true);
                  i = 0;
                  for (; buffer[i] != 0; ++i) ;
                  text = _f2e8e_.GetString(buffer, 0, i);
                  if (text == "ENDCOPREVIEW")
                    section = _f2e88_._e1a9_;
                }
              }
              else if (tokens[0] == "DESCR1")
                circ_props._f2e96_ = text.Substring(7);
              else if (tokens[0] == "DESCR2")
                circ_props.descr2 = text.Substring(7);
              else if (tokens[0] == "DESCR3")
                circ_props.descr3 = text.Substring(7);
              else if (tokens[0] == "WBT")
              {
                // The number is cast to _f25fd_ without range checking; text that is not an
                // integer stores WBT_NONE. A non-zero value later makes text objects foreground,
                // limits which bitmaps may go to the background, and at the end replaces the page
                // size with one derived from the drawing.
                if (tokens.Length > 1)
                  try
                  {
                    PageFormat._f2602_ = (_f25fd_)int.Parse(tokens[1]);
                  }
                  catch
                  {
                    PageFormat._f2602_ = _f25fd_.WBT_NONE;
                  }
              }
              else if (tokens[0] == "PAPER_SIZE")
              {
                // Needs at least six tokens: tokens[2] non-zero sets _f2600_, tokens[3] and
                // tokens[4] are the two page sizes, and tokens[5] equal to 0 means inches given in
                // tenths, so 85 becomes 8.5; any other flag keeps millimetres. tokens[1] is not
                // read.
                if (tokens.Length > 5)
                {
                  PageFormat._f2600_ = int.Parse(tokens[2]) != 0;
                  PageFormat._f1407_ = double.Parse(tokens[3]);
                  PageFormat._f25ff_ = double.Parse(tokens[4]);
                  if (int.Parse(tokens[5]) == 0)
                  {
                    PageFormat.unit = FTUnitLength.Unit_in;
                    PageFormat._f1407_ /= 10;
                    PageFormat._f25ff_ /= 10;
                  }
                }
              }
              else if (tokens[0] == "EXT")
              {
                // Start of the object records: any symbol, diagram or connector state from an
                // earlier section is dropped.
                section = _f2e88_._e1a9_;
                current = null;
                descriptor = null;
                connector = null;
              }
              else if (tokens[0] == "LAYER" && tokens.Length > 2)
              {
                // A malformed LAYER line is ignored as a whole.
                try
                {
                  var layerNumber = int.Parse(tokens[1]) + 1; // 0..7 selected else 8-10 hidden)
                  // File layers 0 to 7 land in slots 1 to 8; other numbers are dropped. The
                  // description rejoins tokens[2] onward with single spaces, so 'LAYER 2 Pneumatic
                  // lines' names slot 3 'Pneumatic lines'.
                  if (layerNumber > 0 && layerNumber <= 8)
                  {
                    var description = tokens[2];
                    for (var ix = 3; ix < tokens.Length; ++ix) description += " " + tokens[ix];
                    layers[layerNumber] = new FTCircuit.DrawingLayer();
                    layers[layerNumber].description = description;
                  }
                }
                catch
                {
                }
              }
              else if (tokens[0] == "LAYERFLAGS" && tokens.Length > 2)
              {
                // Bit n-1 of the first number makes layer n visible and of the second makes it
                // editable; e.g. flags 5 and 1 give visible layers 1 and 3 and an editable layer
                // 1. Missing layers are created first.
                var flag1 = int.Parse(tokens[1]);
                var flag2 = int.Parse(tokens[2]);
                for (var layerNumber = 1; layerNumber <= 8; ++layerNumber)
                {
                  if (layers[layerNumber] == null)
                    layers[layerNumber] = new FTCircuit.DrawingLayer();
                  layers[layerNumber].visible = (flag1 & (1 << (layerNumber - 1))) != 0;
                  layers[layerNumber].editable = (flag2 & (1 << (layerNumber - 1))) != 0;
                }
              }
              else if (tokens[0] == "LAYERPENS" && tokens.Length > 1)
              {
                // Exactly eight '*'-separated integers are required; each is halved and raised to
                // at least penWidth, so '4' gives 2.0. Any other count leaves the layers
                // unchanged.
                var pens = tokens[1].Split('*');
                if (pens.Length == 8)
                {
                  for (var layerNumber = 1; layerNumber <= 8; ++layerNumber)
                  {
                    if (layers[layerNumber] == null)
                      layers[layerNumber] = new FTCircuit.DrawingLayer();
                    layers[layerNumber]._f393_ = (int.Parse(pens[layerNumber - 1]) / 2.0f);
                    if (layers[layerNumber]._f393_ < penWidth)
                      layers[layerNumber]._f393_ = penWidth;
                  }
                }
              }
              else if (tokens[0] == "BEGINSYM")
              {
                if (!compressed && _f2e8d_ != 1L) // compressed but not flagged
                {
                  fileReader.BReadFile(null, 0, reader, false);
                  compressed = true;
                }
                // SYM blocks follow, each holding the primitives of an object registered through a
                // dxf_prim_list slot.
                section = _f2e88_.Symbols;
                current = null;
                descriptor = null;
                connector = null;
              }
              else if (tokens[0] == "BEGINDSD")
              {
                // DSD blocks follow, each copying raw lines into an object registered through a
                // dsd_prim_list slot.
                section = _f2e88_.FunctionalDiagram;
                current = null;
                descriptor = null;
                connector = null;
              }
              else if (tokens[0] == "BEGINBIN")
              {
                // BINFILE records with the embedded bitmap data follow.
                section = _f2e88_._e1ab_;
                current = null;
                descriptor = null;
                connector = null;
              }
              else if (text.StartsWith("0 0 0 # 0 0"))
              {
                // A line starting '0 0 0 # 0 0' ends the object records and starts the gate and
                // CON records.
                section = _f2e88_._e1aa_;
                current = null;
                descriptor = null;
                connector = null;
              }
              else if (section != _f2e88_._e1a9_ && text.StartsWith("DXF") && tokens.Length > 8 && tokens[1].StartsWith("O"))
              {
                // An object header met outside the object section switches back to it; since the
                // section test below comes after this, the header in this same record is then
                // parsed as an object.
                section = _f2e88_._e1a9_;
                current = null;
                descriptor = null;
                connector = null;
              }

              // The same record is now dispatched by section; keyword lines handled above reach
              // here as well but match none of the branches below.
              if (section == _f2e88_._e1a9_)
              {
                // Lines starting with a space belong to the most recent object: S slots, G group
                // members, D attachments, A attributes, C text links and F connector label
                // offsets.
                if (text[0] == ' ')
                {
                  // tokens[2] is the slot name, tokens[3] the type letter and tokens[4] the first
                  // value word; the length check makes all three present.
                  if (tokens[1] == "S" && tokens.Length >= 5)
                  {
                    if (current != null)
                    {
                      var slotName = tokens[2];
                      // Negative layer numbers become 0 and unparsable ones keep the old layer;
                      // continue skips all handling below, unlike the display flags that follow,
                      // which fall through.
                      if (slotName.Equals("layer"))
                      {
                        try
                        {
                          var layerIndex = int.Parse(tokens[4]);
                          if (layerIndex < 0)
                            layerIndex = 0;
                          current.GraphProps.layer = layerIndex;
                        }
                        catch
                        {
                        }
                        continue;
                      }
                      else if (slotName.StartsWith("IS_STATIC") && tokens[3].Equals("B"))
                      {
                        // IS_STATIC, NO_ZOOM and NO_SCROLL set their bit only for value T; the
                        // record then still reaches the object-type handling below, where for
                        // components an unmatched name ends up in Slots.
                        if (tokens[4].Equals("T"))
                          current.GraphProps._f272e_ |= _f2723_.Static;
                      }
                      else if (slotName.StartsWith("NO_ZOOM") && tokens[3].Equals("B"))
                      {
                        if (tokens[4].Equals("T"))
                          current.GraphProps._f272e_ |= _f2723_.NoZoom;
                      }
                      else if (slotName.StartsWith("NO_SCROLL") && tokens[3].Equals("B"))
                      {
                        if (tokens[4].Equals("T"))
                          current.GraphProps._f272e_ |= _f2723_.NoScroll;
                      }
                      else if (slotName.StartsWith("SNAP_LEFT") && tokens[3].Equals("I"))
                      {
                        try
                        {
                          // A value that does not parse as an integer stores -1; the same holds
                          // for the other three snap sides.
                          current.GraphProps.snap_left = int.Parse(tokens[4]);
                        }
                        catch
                        {
                          current.GraphProps.snap_left = -1;
                        }
                      }
                      else if (slotName.StartsWith("SNAP_TOP") && tokens[3].Equals("I"))
                      {
                        try
                        {
                          current.GraphProps.snap_top = int.Parse(tokens[4]);
                        }
                        catch
                        {
                          current.GraphProps.snap_top = -1;
                        }
                      }
                      else if (slotName.StartsWith("SNAP_RIGHT") && tokens[3].Equals("I"))
                      {
                        try
                        {
                          current.GraphProps.snap_right = int.Parse(tokens[4]);
                        }
                        catch
                        {
                          current.GraphProps.snap_right = -1;
                        }
                      }
                      else if (slotName.StartsWith("SNAP_BOTTOM") && tokens[3].Equals("I"))
                      {
                        try
                        {
                          current.GraphProps.snap_bottom = int.Parse(tokens[4]);
                        }
                        catch
                        {
                          current.GraphProps.snap_bottom = -1;
                        }
                      }
                      else if (slotName.StartsWith("TOPMOST") && tokens[3].Equals("B"))
                      {
                        if (tokens[4].Equals("T"))
                          current.GraphProps._f272d_ = ZLocation._e156_;
                      }
                      else if (slotName.StartsWith("HREF") && tokens[3].Equals("S"))
                      {
                        // The link is everything after ' S HREF S ' (ten characters), spaces
                        // included; only text starting with 'goto' becomes a hyperlink in the
                        // lazily created _f3911_ list.
                        var href = text.Substring(" S HREF S ".ToString().Length);
                        if (href.StartsWith("goto"))
                        {
                          if (current._f3911_ == null)
                            current._f3911_ = new List<FTComponent.Hyperlink>();
                          var link = new FTComponent.Hyperlink(FTComponent.Hyperlink._f2a11_._e161_, href, FTComponent.Hyperlink._f2a12_._e167_);
                          current._f3911_.Add(link);
                        }
                      }

                      // Components, functional diagrams and _e134_ groups share the handling
                      // below; an _e134_ object is flagged _f2a33_ on each of its slots.
                      if (current.objectType == FTObject.ObjectType.Component || current.objectType == FTObject.ObjectType.FunctionalDiagram || current.objectType == FTObject.ObjectType._e134_)
                      {
                        if (current.objectType == FTObject.ObjectType._e134_)
                          current._f2a33_ = true;
                        if (tokens[2] == "dxf_prim_list")
                        {
                          // Registers current under its symbol number for the later SYM record;
                          // e.g. number 150 with 100 slots grows the map to 350.
                          var symbolIndex = int.Parse(tokens[4]);
                          if (symbolIndex >= dxfMap.Length)
                          {
                            var enlarged = new FTComponent[dxfMap.Length * 2 + symbolIndex];
                            dxfMap.CopyTo(enlarged, 0);
                            dxfMap = enlarged;
                          }
                          dxfMap[symbolIndex] = current;
                        }
                        else if (tokens[2].StartsWith("dxf_prim_list"))
                        {
                          // The digits after the 13-character prefix pick the group map, e.g.
                          // dxf_prim_list3 stores into dxfGroupMap[3]; a new map gets the index
                          // plus 100 slots.
                          var symbolIndex = int.Parse(tokens[4]);
                          var groupIndex = int.Parse(tokens[2].Substring(13));
                          if (dxfGroupMap[groupIndex] == null)
                            dxfGroupMap[groupIndex] = new FTComponent[symbolIndex + 100];
                          else if (symbolIndex >= dxfGroupMap[groupIndex].Length)
                          {
                            var enlarged = new FTComponent[dxfGroupMap[groupIndex].Length * 2 + symbolIndex];
                            dxfGroupMap[groupIndex].CopyTo(enlarged, 0);
                            dxfGroupMap[groupIndex] = enlarged;
                          }
                          dxfGroupMap[groupIndex][symbolIndex] = current;
                        }
                        else if (tokens[2].Equals("part_nr"))
                        {
                          // Stored both in DKI and as an attribute under the part-number name
                          // translated for the current language; an empty value is ignored.
                          var partNumber = tokens[4];
                          if (partNumber.Length > 0)
                          {
                            current.DKI.part_nr = partNumber;
                            current.SetAttribute(SharedResources.TranslateTo(FTConst._f2f5b_, SharedResources._f2584_), partNumber, "");
                          }
                        }
                        else if (tokens[2].Equals("dsd_prim_list"))
                        {
                          // Registers current for the later DSD block and also makes it a
                          // FunctionalDiagram.
                          var dsdIndex = int.Parse(tokens[4]);
                          if (dsdIndex >= dsdMap.Length)
                          {
                            var enlarged = new FTComponent[dsdMap.Length * 2 + dsdIndex];
                            dsdMap.CopyTo(enlarged, 0);
                            dsdMap = enlarged;
                          }
                          dsdMap[dsdIndex] = current;
                          current.objectType = FTObject.ObjectType.FunctionalDiagram;
                        }
                        else if (tokens[2].Equals("sym_name"))
                        {
                          // Only the first value word is kept.
                          var symbolName = tokens[4];
                          current.DKI.sym_name = symbolName;
                        }
                        else if (tokens[2].Equals("description"))
                        {
                          // Substring(17) skips ' S description S ', so the whole text with its
                          // spaces survives; _f2e99_ then converts it using the language key.
                          var description = text.Substring(17); // old behavior (also works with utf-8)
                          description = _f2e99_(description, SharedResources._f110a_);
                          current.DKI.description = description;
                        }
                        else if (tokens[2].Equals("enum"))
                        {
                          if (text.Length > 10)
                          {
                            // Substring(10) skips ' S enum S ' and keeps the rest with spaces.
                            var designation = text.Substring(10);
                            // Objects flagged _f2a28_ or _f2a2b_ never take a designation from
                            // this slot.
                            if (designation.Length > 0 && !current._f2a28_ && !current._f2a2b_)
                              current.designation = designation;
                          }
                        }
                        else if (tokens[2].Equals("not_in_partslist"))
                          current._f64d_ = !tokens[4].Equals("T");
                        else if (tokens[2].Equals("SWITCH_TYPE"))
                        {
                          // Only integer values are passed on.
                          if (int.TryParse(tokens[4], out int switchType))
                            current._f261a_.SetParameter("switch-type", switchType);
                        }
                        else if (tokens[2].Equals("label"))
                        {
                          // For REF1 and REF2 the label text goes to the group's _f26c8_ and to
                          // child 2, the file-name text created with the object; other components
                          // not flagged _f2a2b_ or _f2a28_ are queued in labels for contact
                          // creation.
                          if (current._f26ac_ != null)
                            if (current._f26ac_ == "REF1" || current._f26ac_ == "REF2")
                            {
                              if (current.GroupParent != null)
                              {
                                current.GroupParent._f26c8_ = tokens[4];
                                var refText = current.GroupParent.GroupChildren[2];
                                if (refText.objectType == FTObject.ObjectType.Text && refText.GraphProps.text_box != null)
                                  refText.GraphProps.text_box.Lines = new string[] { tokens[4] };
                              }
                            }
                            else if (!current._f2a2b_ && !current._f2a28_)
                              labels.Add(current, tokens[4]);
                        }
                        else if (tokens[2].Equals("l1"))
                        {
                          // The first output label of one- and two-channel amplifiers is queued in
                          // labels like an ordinary label.
                          if (current._f26ac_ != null)
                            if (current._f26ac_ == "PropAmplifier1Ch" || current._f26ac_ == "PropAmplifier2Ch")
                              labels.Add(current, tokens[4]);
                        }
                        else if (tokens[2].Equals("l2"))
                        {
                          // The second channel's label is kept apart in labels2 for output B.
                          if (current._f26ac_ != null)
                            if (current._f26ac_ == "PropAmplifier2Ch")
                              labels2.Add(current, tokens[4]);
                        }
                        else if (tokens[2].Equals("REF_TEXT"))
                        {
                          if (current._f26ac_ != null)
                            if (current._f26ac_ == "REF1" || current._f26ac_ == "REF2")
                              if (current.GroupParent != null)
                              {
                                // Child 1 is the page text created with REF1 and REF2 objects; its
                                // single line becomes the rejoined value words.
                                var refText = current.GroupParent.GroupChildren[1];
                                if (refText.objectType == FTObject.ObjectType.Text && refText.GraphProps.text_box != null)
                                {
                                  var refString = tokens[4];
                                  for (var ix = 5; ix < tokens.Length; ++ix) refString += " " + tokens[ix];
                                  refText.GraphProps.text_box.Lines = new string[] { refString };
                                }
                              }
                        }
                        else if (tokens[2].Equals("SHOW_BACK_REF") && tokens[4] == "T")
                          if (current._f26ac_ != null)
                            if (current._f26ac_ == "REF1" || current._f26ac_ == "REF2")
                              if (current.GroupParent != null)
                                current.GroupParent._f26c9_ = true;


                        // From here the slot name is looked up in the component's parameter set;
                        // every matched parameter ends with continue, so only unmatched names
                        // reach the special slots and the generic Slots store further down.
                        if (string.IsNullOrEmpty(slotName))
                          continue;
                        var parameter = current._f261a_._f2a06_(slotName);
                        if (parameter != null)
                        {
                          if (parameter is ComponentLibrary.ComponentClass.FTParameterReal)
                          {
                            // Text that is not a number leaves the parameter unchanged; e.g.
                            // '2500' with a factor of 0.001 stores 2.5.
                            if (double.TryParse(tokens[4], NumberStyles.Float, enUS, out double realValue))
                            {
                              if (parameter.factor != 1)
                                realValue *= parameter.factor;
                              parameter.SetValue(realValue);
                            }
                            continue;
                          }
                          else if (parameter is ComponentLibrary.ComponentClass.FTParameterInt)
                          {
                            // A mapping table on the parameter translates the raw word first;
                            // without a match, non-integer words are ignored.
                            if (parameter.mo_value_mapping != null && parameter.mo_value_mapping.ContainsKey(tokens[4]))
                            {
                              parameter.SetValue(parameter.mo_value_mapping[tokens[4]]);
                              continue;
                            }
                            if (!int.TryParse(tokens[4], out int intValue))
                              continue;
                            // For _f26d4_ objects, bits 4096 and 8192 switch on the condition and
                            // allocation descriptions, and the first set bit among 1, 2, 4, 8 and
                            // 64, tested in that order, picks the stored code: e.g. 10 (bits 2 and
                            // 8) gives 2, 64 gives 1, and 4096 alone gives 0.
                            if (slotName == "mod_flag" && current._f26d4_)
                            {
                              if ((intValue & 4096) == 4096)
                                current._f261a_.SetParameter("show-cond-descr", true);
                              if ((intValue & 8192) == 8192)
                                current._f261a_.SetParameter("show-alloc-descr", true);
                              if ((intValue & 1) != 0) intValue = 6;
                              else if ((intValue & 2) != 0) intValue = 2;
                              else if ((intValue & 4) != 0) intValue = 3;
                              else if ((intValue & 8) != 0) intValue = 5;
                              else if ((intValue & 64) != 0) intValue = 1;
                              else intValue = 0;
                            }
                            parameter.SetValue(intValue);
                            continue;
                          }
                          else if (parameter is ComponentLibrary.ComponentClass._c19a_)
                          {
                            // For _f26d5_ objects mod_flag stores whether bit 4096 is set; other
                            // objects ignore mod_flag for boolean parameters.
                            if (slotName == "mod_flag")
                            {
                              if (!current._f26d5_ || !int.TryParse(tokens[4], out int flagValue))
                                continue;
                              parameter.SetValue((flagValue & 4096) == 4096);
                              continue;
                            }
                            // An I-typed slot is true unless its value is '0'; any other type is
                            // true when the value starts with T in either case.
                            if (tokens[3].ToUpper() == "I")
                              parameter.SetValue(tokens[4] != "0");
                            else
                              parameter.SetValue(tokens[4].ToUpper().StartsWith("T"));
                            continue;
                          }
                          else if (parameter is ComponentLibrary.ComponentClass._c199_)
                          {
                            // yValues is filled only for profile_x, whose y column goes to
                            // profile_y afterwards.
                            var yValues = "";
                            var valueText = tokens[4];
                            for (var ix = 5; ix < tokens.Length; ++ix) valueText += " " + tokens[ix];
                            // Pairs 'x y' separated by ';' become one brace list of x/100 and
                            // y/100, e.g. '100 50;200 80' gives '{1,0.5,2,0.8}'; pairs that do not
                            // parse are dropped. tokens is reused for the pairs, so nothing after
                            // this may read the slot's original tokens.
                            if (parameter.name == "F_var_ex")
                            {
                              tokens = valueText.Split(';');
                              valueText = "{";
                              for (var j = 0; j < tokens.Length; ++j)
                              {
                                var xy = tokens[j].Split(' ');
                                if (xy.Length == 2 && double.TryParse(xy[0], NumberStyles.Float, enUS, out double x) && double.TryParse(xy[1], NumberStyles.Float, enUS, out double y))
                                  valueText += (x / 100).ToString(enUS) + "," + (y / 100).ToString(enUS) + ",";
                              }
                              valueText = valueText.TrimEnd(',') + "}";
                            }
                            else if (parameter.name == "profile_x")
                            {
                              // Same pair format split into two lists, e.g. '100 50;200 80' gives
                              // '{1,2}' for profile_x and '{0.5,0.8}' for profile_y.
                              tokens = valueText.Split(';');
                              valueText = "{";
                              yValues = "{";
                              for (var j = 0; j < tokens.Length; ++j)
                              {
                                var xy = tokens[j].Split(' ');
                                if (xy.Length == 2 && double.TryParse(xy[0], NumberStyles.Float, enUS, out double x) && double.TryParse(xy[1], NumberStyles.Float, enUS, out double y))
                                {
                                  valueText += (x / 100).ToString(enUS) + ",";
                                  yValues += (y / 100).ToString(enUS) + ",";
                                }
                              }
                              valueText = valueText.TrimEnd(',') + "}";
                              yValues = yValues.TrimEnd(',') + "}";
                            }
                            else if (slotName == "mod_flag" && current._f26d3_)
                            {
                              // Bits become space-separated keywords in a fixed order, e.g. 17
                              // gives 'initial enclosing'; text that is not an integer is stored
                              // unchanged.
                              var flags = 0;
                              if (int.TryParse(valueText, out flags))
                              {
                                valueText = "";
                                if ((flags & 1) != 0) valueText += "initial ";
                                if ((flags & 16) != 0) valueText += "enclosing ";
                                if ((flags & 32) != 0) valueText += "macro ";
                                if ((flags & 256) != 0) valueText += "mentry ";
                                if ((flags & 512) != 0) valueText += "mexit ";
                                if ((flags & 1024) != 0) valueText += "alink ";
                                valueText = valueText.TrimEnd(new char[0]);
                              }
                            }
                            parameter.SetValue(valueText);
                            // The external force profile is copied to F_var_re as well.
                            if (parameter.name == "F_var_ex")
                              current._f261a_.SetParameter("F_var_re", valueText);
                            if (parameter.name == "profile_x")
                            {
                              current._f261a_.SetParameter("profile_y", yValues);
                            }
                            continue;
                          }
                          continue;
                        }

                        if (slotName == "A_R")
                        {
                          if (!double.TryParse(tokens[4], NumberStyles.Float, enUS, out double value))
                            continue;
                          aR = value;
                          // Called after each of the four slots, so _f2ea2_ sees -1 for any of
                          // them not yet read for this component.
                          _f2ea2_(current, aK, aR, aKRight, aRLeft);
                        }
                        else if (slotName == "A_K")
                        {
                          if (!double.TryParse(tokens[4], NumberStyles.Float, enUS, out double value))
                            continue;
                          aK = value;
                          _f2ea2_(current, aK, aR, aKRight, aRLeft);
                        }
                        else if (slotName == "A_K_RIGHT")
                        {
                          if (!double.TryParse(tokens[4], NumberStyles.Float, enUS, out double value))
                            continue;
                          aKRight = value;
                          _f2ea2_(current, aK, aR, aKRight, aRLeft);
                        }
                        else if (slotName == "A_R_LEFT")
                        {
                          if (!double.TryParse(tokens[4], NumberStyles.Float, enUS, out double value))
                            continue;
                          aRLeft = value;
                          _f2ea2_(current, aK, aR, aKRight, aRLeft);
                        }
                        else if (slotName == "MoName")
                        {
                          // Old single- and double-acting cylinder names become the configurable
                          // cylinder module, with connector_left and connector_right telling which
                          // ports exist; pneumatic names also match with 'FS4' in place of
                          // 'Actuator', e.g. 'Pneu.FS4.CylinderDA'.
                          var moName = tokens[4];
                          if (moName == "Hyd.Actuator.CylinderSA_SR")
                          {
                            current._f261a_.SetParameter("connector_left", true);
                            current._f261a_.SetParameter("connector_right", false);
                            moName = "Hyd.Actuator.CYL_CONF";
                          }
                          else if (moName == "Hyd.Actuator.CylinderSA_SE")
                          {
                            current._f261a_.SetParameter("connector_left", false);
                            current._f261a_.SetParameter("connector_right", true);
                            moName = "Hyd.Actuator.CYL_CONF";
                          }
                          else if (moName == "Hyd.Actuator.CylinderDA")
                          {
                            current._f261a_.SetParameter("connector_left", true);
                            current._f261a_.SetParameter("connector_right", true);
                            moName = "Hyd.Actuator.CYL_CONF";
                          }
                          else if (moName.Replace("FS4", "Actuator") == "Pneu.Actuator.CylinderSA_SR")
                          {
                            current._f261a_.SetParameter("connector_left", true);
                            current._f261a_.SetParameter("connector_right", false);
                            moName = "Pneu.Actuator.CYL_CONF";
                          }
                          else if (moName.Replace("FS4", "Actuator") == "Pneu.Actuator.CylinderSA_SE")
                          {
                            current._f261a_.SetParameter("connector_left", false);
                            current._f261a_.SetParameter("connector_right", true);
                            moName = "Pneu.Actuator.CYL_CONF";
                          }
                          else if (moName.Replace("FS4", "Actuator") == "Pneu.Actuator.CylinderDA")
                          {
                            current._f261a_.SetParameter("connector_left", true);
                            current._f261a_.SetParameter("connector_right", true);
                            moName = "Pneu.Actuator.CYL_CONF";
                          }
                          // A module name unknown to the library is dropped, keeping the one taken
                          // from the descriptor; the connector flags set above remain.
                          if (Kb._f2dee_(moName) == null)
                            continue;
                          current._f261a_.MoName = moName;
                        }
                        else
                        {
                          // Every other slot is kept in Slots with its value words rejoined; the
                          // first occurrence of a name wins.
                          if (current.Slots == null)
                            current.Slots = new Dictionary<string, string>();
                          if (!current.Slots.ContainsKey(slotName))
                          {
                            var slotValue = tokens[4];
                            for (var ix = 5; ix < tokens.Length; ++ix) slotValue += " " + tokens[ix];
                            current.Slots.Add(slotName, slotValue);
                          }
                          if (slotName == "graph_type" && tokens[3] == "I")
                          {
                            // Graph type 3 draws a centred cross over the extent, 4 draws the top
                            // and bottom edges, and any other type a frame.
                            var graphType = int.Parse(tokens[4]);
                            if (graphType == 3)
                            {
                              graphics[0] = new GraphicsLayer.Primitive();
                              graphics[0].AddLine(new PointD(0, -current.GraphProps.extent.Height / 2), new PointD(0, current.GraphProps.extent.Height / 2), SharedResources._f252d_, Color.Black, LineStyle.STY_STDLINE, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE);
                              graphics[1] = new GraphicsLayer.Primitive();
                              graphics[1].AddLine(new PointD(-current.GraphProps.extent.Width / 2, 0), new PointD(current.GraphProps.extent.Width / 2, 0), SharedResources._f252d_, Color.Black, LineStyle.STY_STDLINE, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE);
                              current.GraphProps.AddPrimitives(graphics, 0, 2);
                            }
                            else if (graphType == 4)
                            {
                              graphics[0] = new GraphicsLayer.Primitive();
                              graphics[0].AddLine(new PointD(-current.GraphProps.extent.Width / 2, current.GraphProps.extent.Height / 2), new PointD(current.GraphProps.extent.Width / 2, current.GraphProps.extent.Height / 2), SharedResources._f252d_, Color.Black, LineStyle.STY_STDLINE, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE);
                              graphics[1] = new GraphicsLayer.Primitive();
                              graphics[1].AddLine(new PointD(-current.GraphProps.extent.Width / 2, -current.GraphProps.extent.Height / 2), new PointD(current.GraphProps.extent.Width / 2, -current.GraphProps.extent.Height / 2), SharedResources._f252d_, Color.Black, LineStyle.STY_STDLINE, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE);
                              current.GraphProps.AddPrimitives(graphics, 0, 2);
                            }
                            else
                            {
                              graphics[0] = new GraphicsLayer.Primitive();
                              graphics[0]._f27b0_(new PointD(-current.GraphProps.extent.Width / 2, -current.GraphProps.extent.Height / 2), current.GraphProps.extent, SharedResources._f252d_, Color.Black, Color.Transparent, Color.Transparent, LineStyle.STY_STDLINE, GraphicsLayer.Primitive.GratientDirection.None);
                              current.GraphProps.AddPrimitives(graphics, 0, 1);
                            }
                            // The type is appended to the object's type name, e.g. 'SCOPE' becomes
                            // 'SCOPE_3', and when the library knows that name its module name and
                            // a fresh parameter set replace the current ones, discarding values
                            // read so far.
                            current._f26ac_ += "_" + graphType.ToString();
                            descriptor = Kb._f2df3_(current._f26ac_);
                            if (descriptor == null)
                              continue;
                            current._f261a_.MoName = descriptor._f1233_;
                            if (descriptor == null)
                              continue;
                            current._f261a_.Parameter = descriptor._f3919_();
                          }
                        }
                      }
                      else if (current.objectType == FTObject.ObjectType.Text)
                      {
                        try
                        {
                          // A text object gets a vertically centred text box on its first slot,
                          // and _f2763_ is cleared on every slot; an exception in any text slot
                          // only skips that record.
                          if (current.GraphProps.text_box == null)
                          {
                            current.GraphProps.text_box = new FTTextBox();
                            current.GraphProps.text_box._f2774_ = VerticalAlign.Center;
                          }
                          current.GraphProps.text_box._f2763_ = false;
                          // An RTF_TEXT object keeps the whole remainder after ' S text S ' as one
                          // line; other texts split it at '|' into lines, and any failure leaves a
                          // single '?' line.
                          if (tokens[2].StartsWith("text") && tokens[3].Equals("S"))
                            if (current._f26ac_ == "RTF_TEXT")
                              current.GraphProps.text_box.Lines = new string[] { text.Substring(" S text S ".ToString().Length) };
                            else
                            {
                              try
                              {
                                current.GraphProps.text_box.Lines = text.Substring(" S text S ".ToString().Length).Split('|');
                              }
                              catch
                              {
                                current.GraphProps.text_box.Lines = new string[] { "?" };
                              }
                              // With a non-zero _f2602_, plain texts are drawn in the foreground.
                              if (PageFormat._f2602_ != 0)
                                current.GraphProps._f272d_ = ZLocation.Foreground;
                            }
                          else if (tokens[2].StartsWith("height") && tokens[3].Equals("I"))
                          {
                            try
                            {
                              // The file height is scaled by 0.625 * 0.96 = 0.6 and truncated,
                              // e.g. 16 gives 9.6 and so 9; an unparsable value gives 10.
                              current.GraphProps.text_box.height = (int)(double.Parse(tokens[4]) * 0.625 * 0.96);
                            }
                            catch
                            {
                              current.GraphProps.text_box.height = 10;
                            }
                          }
                          else if (tokens[2].StartsWith("alignment") && tokens[3].Equals("I"))
                          {
                            try
                            {
                              // The integer is cast to ADJUSTMENTTYPE without range checking;
                              // parse failures leave the alignment unchanged.
                              current.GraphProps.text_box._f2780_((ADJUSTMENTTYPE)int.Parse(tokens[4]));
                            }
                            catch
                            {
                            }
                          }
                          else if (tokens[2].StartsWith("color") && tokens[3].Equals("I"))
                          {
                            try
                            {
                              // _f2e8a_ turns the stored integer into a Color, as for every colour
                              // value in this method.
                              current.GraphProps.text_box.color = _f2e8a_(int.Parse(tokens[4]));
                            }
                            catch
                            {
                            }
                          }
                          else if (tokens[2].Equals("text_frame"))
                            current.GraphProps.text_box._f651_ = tokens[4].Equals("T");
                          else if (tokens[2].Equals("not_in_partslist"))
                            current._f64d_ = !tokens[4].Equals("T");
                          else if (tokens[2].Equals("font_name"))
                          {
                            try
                            {
                              current.GraphProps.text_box.font_name = text.Substring(" S font_name S ".Length);
                            }
                            catch
                            {
                            }
                          }
                          else if (tokens[2].Equals("style"))
                          {
                            try
                            {
                              // Bits 2, 4, 8 and 16 add bold, italic, underline and strikeout,
                              // e.g. 6 gives bold italic; bit 1 is not read and existing style
                              // bits are kept.
                              var style = int.Parse(tokens[4]);
                              if ((style & 2) == 2)
                                current.GraphProps.text_box._fade_ |= System.Drawing.FontStyle.Bold;
                              if ((style & 4) == 4)
                                current.GraphProps.text_box._fade_ |= System.Drawing.FontStyle.Italic;
                              if ((style & 8) == 8)
                                current.GraphProps.text_box._fade_ |= System.Drawing.FontStyle.Underline;
                              if ((style & 16) == 16)
                                current.GraphProps.text_box._fade_ |= System.Drawing.FontStyle.Strikeout;
                            }
                            catch
                            {
                            }
                          }
                        }
                        catch
                        {
                          continue;
                        }
                      }
                      else if (current.objectType == FTObject.ObjectType.Bitmap)
                      {
                        // The file name rejoins all value words; the bitmap is queued for the
                        // BINFILE records and, if other bitmaps use the same name, collected with
                        // them in bitmapsByFile.
                        if (slotName.StartsWith("file_name") && tokens[3].Equals("S"))
                        {
                          var fileName = tokens[4];
                          for (var ix = 5; ix < tokens.Length; ++ix) fileName += " " + tokens[ix];
                          // A second file_name slot on the same bitmap queues it again in bitmaps,
                          // and Add on bitmapFiles then raises an exception.
                          bitmaps.Add(current);
                          bitmapFiles.Add(current, fileName);
                          if (!bitmapsByFile.ContainsKey(fileName))
                            bitmapsByFile.Add(fileName, new List<FTComponent>() { current });
                          else
                          {
                            var sameFile = bitmapsByFile[fileName];
                            if (sameFile.Contains(current))
                              continue;
                            sameFile.Add(current);
                          }
                        }
                        else if (slotName.StartsWith("BACKGROUND") && tokens[3].Equals("B"))
                        {
                          // BACKGROUND is honoured only when _f2602_ is 0 or the bitmap is wider
                          // or taller than 30 units; otherwise it stays in the foreground set when
                          // it was created.
                          if (tokens[4].Equals("T") && (PageFormat._f2602_ == 0 || current.GraphProps.extent.Width > 30 || current.GraphProps.extent.Height > 30))
                            current.GraphProps._f272d_ = ZLocation.Background;
                        }
                        else if (slotName.StartsWith("EXT_LINK") && tokens[3].Equals("B"))
                        {
                          // A linked bitmap is handed to _f2ea0_ with its file name and a null
                          // temporary path, then removed from bitmaps so it takes no BINFILE
                          // record.
                          if (tokens[4].Equals("T") && bitmaps.Contains(current) && bitmapFiles.ContainsKey(current))
                          {
                            _f2ea0_(bitmapFiles[current], current, null);
                            bitmaps.Remove(current);
                          }
                        }
                        else
                        {
                          if (current.Slots == null)
                            current.Slots = new Dictionary<string, string>();
                          if (!current.Slots.ContainsKey(slotName))
                          {
                            var slotValue = tokens[4];
                            for (var ix = 5; ix < tokens.Length; ++ix) slotValue += " " + tokens[ix];
                            current.Slots.Add(slotName, slotValue);
                          }
                        }
                      }
                      else if (current.objectType == FTObject.ObjectType._e135_)
                      {
                        // Rectangle thickness slots are ignored; the outline keeps penWidth.
                        if (tokens[2].StartsWith("thickness") && tokens[3].Equals("I"))
                        {
                          continue;
                        }
                        else if (tokens[2] == "COLOR" && tokens[3] == "I")
                        {
                          // COLOR, Style and filled all edit the rectangle made with the header:
                          // its first primitive is put into scratch slot 0 through a ref, changed,
                          // _f2891_ runs on layer 0, and the slot is added back. filled uses the
                          // current outline colour as fill, so whether COLOR comes before or after
                          // filled decides the fill colour.
                          ref var g = ref graphics[0];
                          g = current.GraphProps.Layers[0].Primitives[0];
                          graphics[0].color = _f2e8a_(int.Parse(tokens[4]));
                          current.GraphProps.Layers[0]._f2891_();
                          current.GraphProps.AddPrimitives(graphics, 0, 1);
                        }
                        else if (tokens[2] == "Style" && tokens[3] == "I")
                        {
                          ref var g = ref graphics[0];
                          g = current.GraphProps.Layers[0].Primitives[0];
                          graphics[0].style = (LineStyle)int.Parse(tokens[4]);
                          current.GraphProps.Layers[0]._f2891_();
                          current.GraphProps.AddPrimitives(graphics, 0, 1);
                        }
                        else if (tokens[2] == "filled" && tokens[3] == "B" && tokens[4] == "T")
                        {
                          ref var g = ref graphics[0];
                          g = current.GraphProps.Layers[0].Primitives[0];
                          // Only value T fills; there is no way to unfill through this slot.
                          graphics[0]._f20b0_ = graphics[0].color;
                          current.GraphProps.Layers[0]._f2891_();
                          current.GraphProps.AddPrimitives(graphics, 0, 1);
                        }
                      }
                      else if (current.objectType == FTObject.ObjectType._e137_)
                      {
                        // The ellipse made with the header is edited the same way as rectangles,
                        // with two more slots for start and end angles.
                        if (tokens[2].StartsWith("thickness") && tokens[3].Equals("I"))
                        {
                          continue;
                        }
                        else if (tokens[2] == "COLOR" && tokens[3] == "I")
                        {
                          ref var g = ref graphics[0];
                          g = current.GraphProps.Layers[0].Primitives[0];
                          graphics[0].color = _f2e8a_(int.Parse(tokens[4]));
                          current.GraphProps.Layers[0]._f2891_();
                          current.GraphProps.AddPrimitives(graphics, 0, 1);
                        }
                        else if (tokens[2] == "Style" && tokens[3] == "I")
                        {
                          ref var g = ref graphics[0];
                          g = current.GraphProps.Layers[0].Primitives[0];
                          graphics[0].style = (LineStyle)int.Parse(tokens[4]);
                          current.GraphProps.Layers[0]._f2891_();
                          current.GraphProps.AddPrimitives(graphics, 0, 1);
                        }
                        else if (tokens[2] == "filled" && tokens[3] == "B" && tokens[4] == "T")
                        {
                          ref var g = ref graphics[0];
                          g = current.GraphProps.Layers[0].Primitives[0];
                          graphics[0]._f20b0_ = graphics[0].color;
                          current.GraphProps.Layers[0]._f2891_();
                          current.GraphProps.AddPrimitives(graphics, 0, 1);
                        }
                        else if (tokens[2] == "b_ang" && tokens[3] == "F")
                        {
                          ref var g = ref graphics[0];
                          g = current.GraphProps.Layers[0].Primitives[0];
                          // File angles are shifted by -90 degrees and wrapped into 0..360, e.g.
                          // 30 becomes 300 and 90 becomes 0.
                          graphics[0].StartAngle = double.Parse(tokens[4], NumberStyles.Float, enUS) - 90;
                          if (graphics[0].StartAngle < 0)
                            graphics[0].StartAngle += 360;
                          // A start of 0 leaves the shape as it is.
                          if (FTCompare.IsZero(graphics[0].StartAngle))
                            continue;
                          // Otherwise a circle is rebuilt with _f27b4_ and any other shape with
                          // _f27b5_, passing the start angle and an end of 0 until e_ang supplies
                          // the real end.
                          if (graphics[0].ShapeKind == GraphicsLayer.Primitive.ShapeType.Circle)
                            graphics[0]._f27b4_(new PointD(graphics[0].x1, graphics[0].y1), graphics[0].r1, graphics[0].StartAngle, 0, graphics[0].thickness, graphics[0]._f24eb_, graphics[0]._f20b0_, graphics[0].style, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE, true);
                          else
                            graphics[0]._f27b5_(new PointD(graphics[0].x1, graphics[0].y1), graphics[0].r1, graphics[0]._f2797_, graphics[0].StartAngle, 0, 0, graphics[0].thickness, graphics[0]._f24eb_, graphics[0]._f20b0_, graphics[0].style, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE, true);
                          current.GraphProps.Layers[0]._f2891_();
                          current.GraphProps.AddPrimitives(graphics, 0, 1);
                        }
                        else if (tokens[2] == "e_ang" && tokens[3] == "F")
                        {
                          ref var g = ref graphics[0];
                          g = current.GraphProps.Layers[0].Primitives[0];
                          // The end angle gets the same -90 shift and wrap as the start.
                          graphics[0].end = double.Parse(tokens[4], NumberStyles.Float, enUS) - 90;
                          if (graphics[0].end < 0)
                            graphics[0].end += 360;
                          // Different start and end angles rebuild the shape as an arc between
                          // them; _f27b4_ applies to shapes already marked Arc and _f27b5_ to the
                          // rest.
                          if (!FTCompare.AlmostEqual(graphics[0].StartAngle, graphics[0].end))
                          {
                            if (graphics[0].ShapeKind == GraphicsLayer.Primitive.ShapeType.Arc)
                              graphics[0]._f27b4_(new PointD(graphics[0].x1, graphics[0].y1), graphics[0].r1, graphics[0].StartAngle, graphics[0].end, graphics[0].thickness, graphics[0]._f24eb_, graphics[0]._f20b0_, graphics[0].style, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE, true);
                            else
                              graphics[0]._f27b5_(new PointD(graphics[0].x1, graphics[0].y1), graphics[0].r1, graphics[0]._f2797_, graphics[0].StartAngle, graphics[0].end, 0, graphics[0].thickness, graphics[0]._f24eb_, graphics[0]._f20b0_, graphics[0].style, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE, true);
                            current.GraphProps.Layers[0]._f2891_();
                            current.GraphProps.AddPrimitives(graphics, 0, 1);
                          }
                          else
                          {
                            // Equal angles rebuild the full shape with _f27b2_ or _f27b3_, the
                            // same calls that drew the circle or ellipse when the object was
                            // created.
                            if (graphics[0].ShapeKind == GraphicsLayer.Primitive.ShapeType.Arc)
                              graphics[0]._f27b2_(new PointD(graphics[0].x1, graphics[0].y1), graphics[0].r1, graphics[0].thickness, graphics[0]._f24eb_, graphics[0]._f20b0_, graphics[0].style, true);
                            else
                              graphics[0]._f27b3_(new PointD(graphics[0].x1, graphics[0].y1), graphics[0].r1, graphics[0]._f2797_, 0, graphics[0].thickness, graphics[0]._f24eb_, graphics[0]._f20b0_, graphics[0].style, true);
                            current.GraphProps.Layers[0]._f2891_();
                            current.GraphProps.AddPrimitives(graphics, 0, 1);
                          }
                        }
                      }
                      else if (current.objectType == FTObject.ObjectType._ea6_)
                      {
                        // A parts-list object gets a default 'Parts List' text box on its first
                        // slot.
                        if (current.GraphProps.text_box == null)
                          current.GraphProps.text_box = new FTTextBox(new string[] { "Parts List" }, "Arial", 12, System.Drawing.FontStyle.Regular, 0, System.Drawing.Color.Black, HorizontalAlign.Left, VerticalAlign.Top, FTTextBox.TextType._ea6_);
                        // parts_list_options is bound to the text box's settings object here, so
                        // the slots below edit that object directly until the clone made after
                        // reading.
                        parts_list_options = current.GraphProps.text_box.PartsListSettings;
                        if (tokens[2].StartsWith("no_item_num") && tokens[3].Equals("B"))
                        {
                          if (!tokens[4].Equals("T"))
                            continue;
                          noItemNumbers = true;
                          // If the column list was already built, the item-number column is
                          // removed again.
                          if (parts_list_options.SelectedAttributes == null || !parts_list_options.SelectedAttributes.Contains(FTConst._f2f7c_))
                            continue;
                          parts_list_options.SelectedAttributes.Remove(FTConst._f2f7c_);
                        }
                        else if (tokens[2].StartsWith("sum_list") && tokens[3].Equals("B"))
                        {
                          if (!tokens[4].Equals("T"))
                            continue;
                          parts_list_options._f20de_ = true;
                        }
                        else if (tokens[2].StartsWith("sort_mode") && tokens[3].Equals("I"))
                        {
                          // Any value containing the digit 1 sets _f20df_. sort_mode and sort_col
                          // must stay ahead of the plain 'sort' prefix test below, which would
                          // match them too.
                          if (!tokens[4].Contains("1"))
                            continue;
                          parts_list_options._f20df_ = true;
                        }
                        else if (tokens[2].StartsWith("sort_col") && tokens[3].Equals("S"))
                        {
                          try
                          {
                            // Column n selects SelectedAttributes[n + 1]; a missing list or an
                            // out-of-range index leaves the sort column unchanged.
                            parts_list_options._f20db_ = parts_list_options.SelectedAttributes[int.Parse(tokens[4]) + 1];
                          }
                          catch
                          {
                            continue;
                          }
                        }
                        else if (tokens[2].StartsWith("sort") && tokens[3].Equals("I"))
                        {
                          // Any value containing the digit 2 sets _f20dc_.
                          if (!tokens[4].Contains("2"))
                            continue;
                          parts_list_options._f20dc_ = true;
                        }
                        else if (tokens[2].StartsWith("height") && tokens[3].Equals("I"))
                        {
                          try
                          {
                            // Scaled by 0.55, e.g. 20 gives 11.
                            parts_list_options._fadd_ = (double.Parse(tokens[4]) * 0.55);
                          }
                          catch
                          {
                            continue;
                          }
                        }
                        else if (tokens[2].StartsWith("PL_FIX_POS") && tokens[3].Equals("I"))
                        {
                          // 1 sets _f517_, 2 sets _f518_, 3 sets both; other values change
                          // nothing.
                          if (tokens[4] == "1")
                            parts_list_options._f517_ = true;
                          else if (tokens[4] == "2")
                            parts_list_options._f518_ = true;
                          else if (tokens[4] == "3")
                            parts_list_options._f517_ = parts_list_options._f518_ = true;
                        }
                        else if (tokens[2].StartsWith("all_prj_files") && tokens[3].Equals("B"))
                        {
                          if (!tokens[4].Equals("T"))
                            continue;
                          // Only T switches the list to all circuits.
                          parts_list_options.CircuitSelection = FTCircuit._c100_.CircuitSelectionType.AllCircuits;
                        }
                      }
                      else if (current.objectType == FTObject.ObjectType._e13b_)
                      {
                        // Diagram slots edit the _cfa_ created with the header.
                        if (tokens[2].StartsWith("COLOR") && tokens[3].Equals("I"))
                        {
                          try
                          {
                            // A non-transparent fill follows the new colour, and so does the fill
                            // of the frame's first primitive; after a filled slot, later COLOR
                            // slots keep changing the fill as well.
                            current.GraphProps._e13b_.color = _f2e8a_(int.Parse(tokens[4]));
                            if (!FTCompare.IsTransparent(current.GraphProps._e13b_._f20b0_))
                            {
                              current.GraphProps._e13b_._f20b0_ = current.GraphProps._e13b_.color;
                              current.GraphProps.Layers[0].Primitives[0]._f20b0_ = current.GraphProps._e13b_._f20b0_;
                            }
                          }
                          catch
                          {
                          }
                        }
                        else if (tokens[2].StartsWith("filled") && tokens[3].Equals("B"))
                        {
                          // filled copies the current outline colour into the fill whatever its
                          // value word says.
                          current.GraphProps._e13b_._f20b0_ = current.GraphProps._e13b_.color;
                          current.GraphProps.Layers[0].Primitives[0]._f20b0_ = current.GraphProps._e13b_._f20b0_;
                        }
                        else if (tokens[2].StartsWith("THICKNESS") && tokens[3].Equals("I"))
                        {
                          try
                          {
                            // Only the first THICKNESS for a diagram is kept; a repeated one fails
                            // in Add and is ignored.
                            diagramThickness.Add(current.GraphProps._e13b_, int.Parse(tokens[4]));
                          }
                          catch
                          {
                          }
                        }
                        else if (tokens[2].StartsWith("diag_out_file") && tokens[3].Equals("S"))
                        {
                          // Only the first value word is kept, so a path containing spaces is cut
                          // at the first space.
                          current.GraphProps._e13b_._f20b4_ = tokens[4];
                        }
                        else if (tokens[2].StartsWith("diag_scroll_mode") && tokens[3].Equals("B"))
                        {
                          current.GraphProps._e13b_._f20b3_ = tokens[4].Equals("T");
                        }
                        else if (tokens[2].StartsWith("diag_do_skip") && tokens[3].Equals("B"))
                        {
                          current.GraphProps._e13b_._f175_ = tokens[4].Equals("T");
                        }
                        else if (tokens[2].StartsWith("diag_scroll_range") && tokens[3].Equals("F"))
                        {
                          try
                          {
                            current.GraphProps._e13b_._f20b1_ = double.Parse(tokens[4], NumberStyles.Float, enUS);
                          }
                          catch
                          {
                          }
                        }
                        else if (tokens[2].StartsWith("diag_start") && tokens[3].Equals("F"))
                        {
                          try
                          {
                            current.GraphProps._e13b_.start = double.Parse(tokens[4], NumberStyles.Float, enUS);
                          }
                          catch
                          {
                          }
                        }
                        else if (tokens[2].StartsWith("diag_out_step") && tokens[3].Equals("F"))
                        {
                          try
                          {
                            current.GraphProps._e13b_._f20b6_ = double.Parse(tokens[4], NumberStyles.Float, enUS);
                          }
                          catch
                          {
                          }
                        }
                        else if (tokens[2].StartsWith("diag_end") && tokens[3].Equals("F"))
                        {
                          try
                          {
                            current.GraphProps._e13b_.end = double.Parse(tokens[4], NumberStyles.Float, enUS);
                          }
                          catch
                          {
                          }
                        }
                        else if (tokens[2].StartsWith("COLUMNS") && tokens[3].Equals("I"))
                        {
                          try
                          {
                            var columns = int.Parse(tokens[4]);
                            // Bits 1, 2 and 4 switch _f20b9_, _f20ba_ and _f20bb_, e.g. 5 sets the
                            // first and third.
                            current.GraphProps._e13b_._f20b9_ = (columns & 1) == 1;
                            current.GraphProps._e13b_._f20ba_ = (columns & 2) == 2;
                            current.GraphProps._e13b_._f20bb_ = (columns & 4) == 4;
                          }
                          catch
                          {
                          }
                        }
                      }
                    }
                    else if (connector != null)
                    {
                      // Slots after a connection header set its end type, measurement displays,
                      // label and visibility.
                      if (tokens[2] == "R_H" && tokens[3] == "F")
                      {
                        // A non-zero R_H value gives the same end type as EX2.
                        if (!(tokens[4] != "0"))
                          continue;
                        connector._f2b04_ = FTConnector._f2b03_._e191_;
                      }
                      else if (tokens[2] == "ex_type" && tokens[3] == "S")
                      {
                        var exhaustType = tokens[4];
                        // EX1 to EX4 map to four end types; any other word leaves the end type
                        // unchanged.
                        if (exhaustType == "EX1")
                        {
                          connector._f2b04_ = FTConnector._f2b03_._e18f_;
                          continue;
                        }
                        else if (exhaustType == "EX2")
                        {
                          connector._f2b04_ = FTConnector._f2b03_._e191_;
                          continue;
                        }
                        else if (exhaustType == "EX3")
                        {
                          connector._f2b04_ = FTConnector._f2b03_._e190_;
                          continue;
                        }
                        else if (exhaustType == "EX4")
                        {
                          connector._f2b04_ = FTConnector._f2b03_.Silencer;
                          continue;
                        }
                      }
                      else if (tokens[2] == "closed" && tokens[3] == "B")
                      {
                        // closed with T gives the same end type as EX1.
                        if (!(tokens[4] == "T"))
                          continue;
                        connector._f2b04_ = FTConnector._f2b03_._e18f_;
                      }
                      else if (tokens[2] == "displayP" && tokens[3] == "B")
                      {
                        if (!(tokens[4] == "T"))
                          continue;
                        connector.show_p = true;
                      }
                      else if (tokens[2] == "displayQ" && tokens[3] == "B")
                      {
                        if (!(tokens[4] == "T"))
                          continue;
                        connector.show_q = true;
                      }
                      else if (tokens[2] == "displayU" && tokens[3] == "B")
                      {
                        if (!(tokens[4] == "T"))
                          continue;
                        connector._f2af0_ = true;
                      }
                      else if (tokens[2] == "displayI" && tokens[3] == "B")
                      {
                        if (!(tokens[4] == "T"))
                          continue;
                        connector._f2af1_ = true;
                      }
                      else if (tokens[2] == "displayDS" && tokens[3] == "B")
                      {
                        if (!(tokens[4] == "T"))
                          continue;
                        connector._f2af2_ = true;
                      }
                      else if (tokens[2] == "label" && tokens[3] == "S")
                      {
                        // '_' stands for an empty text.
                        var connectorLabel = tokens[4] != "_" ? tokens[4] : "";
                        // For the four medium types listed the text becomes the connector's
                        // designation, for all other media its label.
                        switch (connector._f1d51_)
                        {
                          case FTObject.MediumType._e1d4_:
                          case FTObject.MediumType._e1d6_:
                          case FTObject.MediumType._e1d5_:
                          case FTObject.MediumType._e1d7_:
                            connector.designation = connectorLabel;
                            break;
                          default:
                            connector.label = connectorLabel;
                            break;
                        }
                      }
                      else if (tokens[2] == "description" && tokens[3] == "S")
                      {
                        // A description also sets the designation, overwriting a label stored
                        // there for the four media above.
                        var connectorDescription = tokens[4] != "_" ? tokens[4] : "";
                        connector.designation = connectorDescription;
                      }
                      else if (tokens[2] == "state" && tokens[3] == "INT")
                      {
                        // The type letter must be 'INT' here; only state 4 hides the connector.
                        var state = int.Parse(tokens[4]);
                        if (state != 4)
                          continue;
                        connector.GraphProps.visible = false;   // prevent rogue connectors
                      }
                    }
                  }
                  else if (tokens[1] == "G" && tokens.Length >= 1)
                  {
                    if (current != null)
                    {
                      // Adds objects[index] to current's GroupChildren; indices at or beyond
                      // objectCount are skipped, so a group can only name objects read before it.
                      var index = int.Parse(tokens[2]);
                      if (index < 0 || index >= objectCount)
                        continue;
                      if (current.GroupChildren == null)
                        current.GroupChildren = new FTCircuit.ComponentList<FTComponent>();
                      current.GroupChildren.Add((FTComponent)objects[index]);
                    }
                  }
                  else if (tokens[1] == "D" && tokens.Length >= 1)
                  {
                    if (current != null)
                    {
                      var index = int.Parse(tokens[2]);
                      // The target must be an earlier component flagged _f37f_; current then
                      // refers to it through _f2a23_ with location 1, and the target lists current
                      // in _f2a21_.
                      if (index < 0 || index >= objectCount || !(objects[index] is FTComponent) || !((FTComponent)objects[index])._f37f_)
                        continue;
                      current._f2a23_ = (FTComponent)objects[index];
                      current._f261a_.SetParameter("location", 1);
                      if (current._f2a23_._f2a21_ == null)
                        current._f2a23_._f2a21_ = new List<FTComponent>();
                      current._f2a23_._f2a21_.Add(current);
                    }
                  }
                  else if (tokens[1] == "A" && tokens.Length >= 1)
                  {
                    if (current != null)
                    {
                      // Parts lists use A records for their columns; all other objects use them as
                      // attribute pairs.
                      if (current.objectType != FTObject.ObjectType._ea6_)
                      {
                        if (current._f2ad1_ == null)
                          current._f2ad1_ = new List<FTComponent.ComponentAttribute>(8);
                        FTComponent.ComponentAttribute lastAttribute = null;
                        if (current._f2ad1_.Count > 0)
                          lastAttribute = current._f2ad1_[current._f2ad1_.Count - 1];
                        // While the last attribute's value is empty, the next A line fills it; if
                        // that line is empty too, the attribute is removed. Otherwise a new
                        // attribute is started from the text, e.g. ' A Weight' then ' A 2 kg' give
                        // one attribute whose value is '2 kg'.
                        if (lastAttribute != null && lastAttribute.value.Length < 1)
                        {
                          lastAttribute.value = text.Substring(3);
                          if (lastAttribute.value.Length >= 1)
                            continue;
                          current._f2ad1_.Remove(lastAttribute);
                          continue;
                        }
                        var attribute = new FTComponent.ComponentAttribute(text.Substring(3), "", "");
                        current._f2ad1_.Add(attribute);
                      }
                      else
                      {
                        // Lines with nothing after ' A ' are skipped.
                        if (text.Length <= 3)
                          continue;
                        // A pair's first line is the attribute name and the second its column
                        // number; the name is reset after the second whatever it held.
                        if (attribName == null)
                        {
                          attribName = text.Substring(3);
                          continue;
                        }
                        try
                        {
                          var column = int.Parse(text.Substring(3));
                          if (column >= 0)
                          {
                            // The first non-negative column builds the list: item number unless
                            // no_item_num, then three fixed columns, and the list mode switches to
                            // ListSelectedAttribs.
                            if (parts_list_options.SelectedAttributes == null)
                            {
                              parts_list_options.SelectedAttributes = new List<string>(8);
                              if (!noItemNumbers)
                                parts_list_options.SelectedAttributes.Add(FTConst._f2f7c_);
                              parts_list_options.SelectedAttributes.Add(FTConst._f2f83_);
                              parts_list_options.SelectedAttributes.Add(FTConst._f2f75_);
                              parts_list_options.SelectedAttributes.Add(FTConst._f2f60_);
                              parts_list_options._f20d8_ = FTCircuit._c100_._f20d7_.ListSelectedAttribs;
                            }
                            // Names that _f2edb_ recognises are replaced by its key; each name is
                            // added once, and negative or non-numeric columns add nothing.
                            var attribKey = _f2edb_(attribName);
                            if (attribKey != null)
                              attribName = attribKey;
                            if (!parts_list_options.SelectedAttributes.Contains(attribName))
                              parts_list_options.SelectedAttributes.Add(attribName);
                          }
                        }
                        catch
                        {
                        }
                        attribName = null;
                      }
                    }
                  }
                  else if (tokens[1] == "C" && tokens.Length >= 1)
                  {
                    try
                    {
                      // Only texts with at most one line can be tied to an object; a text object
                      // without a text box fails here and the record is ignored.
                      if (current != null && current.GraphProps.text_box.Lines.Length < 2)
                      {
                        var index = int.Parse(tokens[2]);
                        if (index >= 0 && index < objectCount)
                        {
                          // The text becomes the object's owned text and is marked _f2775_; its
                          // _f276a_ entry is the object's designation, a dot and FTConst._f2f83_.
                          var target = (FTComponent)objects[index];
                          current.OwnerObject = target;
                          target._f262c_ = current;
                          current.GraphProps.text_box._f2775_ = true;
                          current.GraphProps.text_box._f276a_ = new string[1];
                          current.GraphProps.text_box._f276a_[0] = target.designation + "." + FTConst._f2f83_;
                        }
                      }
                    }
                    catch
                    {
                    }
                  }
                  else if (tokens[1] == "F")
                  {
                    if (current != null && current.objectType != FTObject.ObjectType._e133_ && descriptor != null && tokens[2].StartsWith("con_descr") && tokens[3].Substring(1) == "_offset" && tokens[4] == "I")
                    {
                      var conNumber = 0;
                      // N must be a positive integer.
                      if (int.TryParse(tokens[2].Substring("con_descr".Length), out conNumber) && conNumber > 0)
                      {
                        var offset = 0;
                        // Values of 50 or more in magnitude are treated as scaled and divided by
                        // 1024 in integer arithmetic, so 2048 gives 2 and 1000 gives 0.
                        if (int.TryParse(tokens[5], out offset))
                        {
                          if (Math.Abs(offset) >= 50)  // needed for some circuits f.e. PLC-LB-10-15.ft3
                            offset /= 1024;
                          var old_version = false;
                          // For PVWPV_DXF, connector 10 is read as connector 5, and its offset
                          // replaces one already stored; for all other keys the first offset wins.
                          if (conNumber == 10 && current._f26ac_ == "PVWPV_DXF")
                          {
                            old_version = true;
                            conNumber = 5;
                          }
                          // The descriptor's ident list is zero-based, hence N - 1; the key
                          // matches the one built later when connector labels are placed.
                          var ident = descriptor._f1997_("ident", conNumber - 1);
                          if (!string.IsNullOrEmpty(ident))
                          {
                            var offsetKey = current.ID.ToString() + "." + ident;
                            if (old_version)
                              if (tokens[3][0] == 'x' && offsetsX.ContainsKey(offsetKey))
                                offsetsX.Remove(offsetKey);
                              else if (tokens[3][0] == 'y' && offsetsY.ContainsKey(offsetKey))
                                offsetsY.Remove(offsetKey);
                            if (tokens[3][0] == 'x' && !offsetsX.ContainsKey(offsetKey))
                              offsetsX.Add(offsetKey, offset);
                            else if (tokens[3][0] == 'y' && !offsetsY.ContainsKey(offsetKey))
                              offsetsY.Add(offsetKey, offset);
                          }
                        }
                      }
                    }
                  }
                  else
                    continue;
                }
                else if (tokens.Length > 8 && tokens[1].StartsWith("O"))
                {
                  // Only checks that the text after 'O' is an integer; objects are indexed by
                  // arrival order, not by this number.
                  int.Parse(tokens[1].Substring(1));
                  // The type name decides the object kind by prefix or substring; anything
                  // unmatched becomes a component looked up in the library.
                  var objectType = FTObject.ObjectType.NA;
                  // The 'Triconnection' match ignores the first character of the name.
                  if (tokens[0].Substring(1).StartsWith("Triconnection"))
                    objectType = FTObject.ObjectType._e133_;
                  else if (tokens[0].Contains("Connection"))
                    objectType = FTObject.ObjectType.Connector;
                  else if (tokens[0] == "group")
                    objectType = FTObject.ObjectType._e134_;
                  else if (tokens[0].StartsWith("TEXT") || tokens[0].StartsWith("text"))
                    objectType = FTObject.ObjectType.Text;
                  else if (tokens[0].StartsWith("CAD_RECT"))
                    objectType = FTObject.ObjectType._e135_;
                  else if (tokens[0].StartsWith("CAD_ELLIPSE"))
                    objectType = FTObject.ObjectType._e137_;
                  else if (tokens[0].StartsWith("PART_LIST"))
                    objectType = FTObject.ObjectType._ea6_;
                  else if (tokens[0].StartsWith("BITMAP"))
                    objectType = FTObject.ObjectType.Bitmap;
                  else if (tokens[0].StartsWith("RTF_TEXT"))
                    objectType = FTObject.ObjectType.Text;
                  else if (tokens[0].StartsWith("DIAGRAM"))
                    objectType = FTObject.ObjectType._e13b_;
                  else
                    objectType = FTObject.ObjectType.Component;
                  // Doubles the object table when full so file indices stay valid.
                  if (objectCount >= objects.Length)
                  {
                    var enlarged = new FTObject[objects.Length * 2];
                    objects.CopyTo(enlarged, 0);
                    objects = enlarged;
                  }
                  if (objectType == FTObject.ObjectType.Connector)
                  {
                    // The letters before 'Connection' choose the medium; UE, UPE and UPA all map
                    // to _e1d4_, and unknown prefixes keep NA.
                    var connectorType = FTObject.MediumType.NA;
                    if (tokens[0] == "PConnection")
                      connectorType = FTObject.MediumType.Pneumatic;
                    if (tokens[0] == "HConnection")
                      connectorType = FTObject.MediumType.Hydraulic;
                    if (tokens[0] == "EConnection")
                      connectorType = FTObject.MediumType.Electric;
                    if (tokens[0] == "DConnection")
                      connectorType = FTObject.MediumType.Digital;
                    if (tokens[0] == "GConnection")
                      connectorType = FTObject.MediumType.Grafcet;
                    if (tokens[0] == "UEConnection")
                      connectorType = FTObject.MediumType._e1d4_;
                    if (tokens[0] == "UMConnection")
                      connectorType = FTObject.MediumType._e1d6_;
                    if (tokens[0] == "UPEConnection")
                      connectorType = FTObject.MediumType._e1d4_;
                    if (tokens[0] == "UPAConnection")
                      connectorType = FTObject.MediumType._e1d4_;
                    var newConnector = new FTConnector(connectorType);
                    newConnector._f26ac_ = tokens[0];
                    current = null;
                    descriptor = null;
                    connector = newConnector;
                    // Corners are fixed-point values divided by 1024: the first corner is the
                    // position and the second minus the first the size, e.g. 10240 10240 20480
                    // 20480 gives position (10,10) and size 10 by 10.
                    newConnector.GraphProps._f2af3_ = new PointD(long.Parse(tokens[2]) / 1024f, long.Parse(tokens[3]) / 1024f);
                    newConnector.GraphProps.extent = new SizeD(long.Parse(tokens[4]) / 1024f, long.Parse(tokens[5]) / 1024f) - new SizeD(newConnector.GraphProps._f2af3_);
                    objects[objectCount++] = newConnector;
                  }
                  else
                  {
                    // The type name selects the descriptor; when found, the module name and a
                    // fresh parameter set come from it, and the description is its name for the
                    // current language, else its translated title, else its translated _f2d04_.
                    var newComp = new FTComponent(objectType);
                    newComp._f26ac_ = tokens[0];
                    descriptor = Kb._f2df3_(newComp._f26ac_);
                    if (descriptor != null)
                    {
                      newComp._f261a_.MoName = descriptor._f1233_;
                      newComp._f261a_.Parameter = descriptor._f3919_();
                      // Objects flagged _f2a2b_ or _f2a28_ start with use_F_const off.
                      if (newComp._f2a2b_ || newComp._f2a28_)
                        newComp._f261a_.SetParameter("use_F_const", false);
                      if (descriptor.display_names.ContainsKey(SharedResources._f110a_))
                        newComp.DKI.description = descriptor.display_names[SharedResources._f110a_];
                      else if (descriptor.display_names.ContainsKey("title"))
                      {
                        var title = descriptor.display_names["title"];
                        if (title != null)
                          newComp.DKI.description = SharedResources.TransProg(title);
                      }
                      else if (!string.IsNullOrEmpty(descriptor._f2d04_))
                        newComp.DKI.description = SharedResources.TransProg(descriptor._f2d04_);
                    }
                    // Only components join circuit here; connectors reach the circuit through the
                    // components that gate records attach them to.
                    circuit.Add(newComp);
                    connector = null;
                    current = newComp;
                    aRLeft = aKRight = aK = aR = -1; // old adjustable drawings
                    // The rotation is in degrees, as the 90 and 270 tests below show.
                    newComp.GraphProps.rotation = double.Parse(tokens[6]);
                    newComp.GraphProps.origin = new PointD(long.Parse(tokens[2]) / 1024f, long.Parse(tokens[3]) / 1024f);
                    // Origin and size are computed from the corners as for connectors; a zero
                    // width or height is raised to 0.5.
                    newComp.GraphProps.extent = new SizeD(long.Parse(tokens[4]) / 1024f, long.Parse(tokens[5]) / 1024f) - new SizeD(newComp.GraphProps.origin);
                    if (FTCompare.IsZero(newComp.GraphProps.extent.Width))
                      newComp.GraphProps.extent.Width = 0.5;
                    if (FTCompare.IsZero(newComp.GraphProps.extent.Height))
                      newComp.GraphProps.extent.Height = 0.5;
                    // At 90 or 270 degrees width and height swap about the centre, e.g. origin
                    // (0,0) size 20 by 10 becomes origin (5,-5) size 10 by 20.
                    if (FTCompare.AlmostEqual(newComp.GraphProps.rotation, 90) || FTCompare.AlmostEqual(newComp.GraphProps.rotation, 270))
                    {
                      var centerX = newComp.GraphProps.origin.X + newComp.GraphProps.extent.Width / 2;
                      var centerY = newComp.GraphProps.origin.Y + newComp.GraphProps.extent.Height / 2;
                      var width = newComp.GraphProps.extent.Width;
                      newComp.GraphProps.extent.Width = newComp.GraphProps.extent.Height;
                      newComp.GraphProps.extent.Height = width;
                      newComp.GraphProps.origin.X = centerX - newComp.GraphProps.extent.Width / 2;
                      newComp.GraphProps.origin.Y = centerY - newComp.GraphProps.extent.Height / 2;
                    }

                    if (newComp._f26ac_ == "REF1" || newComp._f26ac_ == "REF2")  // old behavior
                    {
                      // The reference symbol is wrapped in a cross-reference group; its children
                      // are the symbol at index 0, the page text at 1 and the file-name text at 2,
                      // and the label and REF_TEXT slots write into children 2 and 1 by index, so
                      // this order must stay.
                      var cref = new FTComponent(FTObject.ObjectType._e134_);
                      cref._f2a33_ = true;
                      cref.GroupChildren = new FTCircuit.ComponentList<FTComponent>(3, 1);
                      cref.GroupChildren.Add(newComp);
                      newComp.GroupParent = cref;
                      cref.GraphProps.extent = newComp.GraphProps.extent;
                      cref.GraphProps.origin = newComp.GraphProps.origin;
                      cref.is_cross_reference_object = true;
                      // page
                      var tref = new FTComponent(FTObject.ObjectType.Text);
                      // The page text is centred, bottom-aligned, half the symbol's height and 5
                      // units lower than the symbol's origin.
                      tref.GraphProps.text_box = new FTTextBox();
                      tref.GraphProps.text_box.Lines = new string[] { "" };
                      tref.GraphProps.text_box._f2775_ = false;
                      tref.GraphProps.text_box._f2773_ = HorizontalAlign.Center;
                      tref.GraphProps.text_box._f2774_ = VerticalAlign.Bottom;
                      tref.GraphProps.text_box.height = 7;
                      cref.GroupChildren.Add(tref);
                      tref.GroupParent = cref;
                      tref.GraphProps.extent = newComp.GraphProps.extent;
                      tref.GraphProps.extent.Width += 0;
                      tref.GraphProps.extent.Height /= 2;
                      tref.GraphProps.origin = newComp.GraphProps.origin;
                      // The file-name text sits directly below the page text, offset by the page
                      // text's height, and is drawn in dark grey.
                      tref.GraphProps.origin.Y += 5;
                      circuit.Add(tref);
                      // file name
                      var fref = new FTComponent(FTObject.ObjectType.Text);
                      fref.GraphProps.text_box = new FTTextBox();
                      fref.GraphProps.text_box.Lines = new string[] { "" };
                      fref.GraphProps.text_box._f2775_ = false;
                      fref.GraphProps.text_box._f2773_ = HorizontalAlign.Center;
                      fref.GraphProps.text_box._f2774_ = VerticalAlign.Bottom;
                      fref.GraphProps.text_box.height = 7;
                      fref.GraphProps.text_box.color = Color.DarkGray;
                      cref.GroupChildren.Add(fref);
                      fref.GroupParent = cref;
                      fref.GraphProps.extent = newComp.GraphProps.extent;
                      fref.GraphProps.extent.Width += 0;
                      fref.GraphProps.extent.Height /= 2;
                      fref.GraphProps.origin = newComp.GraphProps.origin;
                      fref.GraphProps.origin.Y += tref.GraphProps.extent.Height;
                      circuit.Add(fref);
                      // The group is added after its two texts.
                      circuit.Add(cref);
                    }


                    // The group and its texts are not put in objects, so file indices still match
                    // the object headers.
                    objects[objectCount++] = newComp;
                    // CAD rectangles get a black frame of penWidth centred on the object, which
                    // later COLOR, Style and filled slots modify.
                    if (objectType == FTObject.ObjectType._e135_)
                    {
                      var left = -current.GraphProps.extent.Width / 2;
                      var top = -current.GraphProps.extent.Height / 2;
                      graphics[0] = new GraphicsLayer.Primitive();
                      graphics[0]._f27b0_(new PointD(left, top), current.GraphProps.extent, penWidth, Color.Black, Color.Transparent, Color.Transparent, LineStyle.STY_STDLINE, GraphicsLayer.Primitive.GratientDirection.None);
                      current.GraphProps.AddPrimitives(graphics, 0, 1);
                    }
                    else if (objectType == FTObject.ObjectType._e137_)
                    {
                      // Radii are half the width and height; almost equal radii draw a circle,
                      // others an ellipse, both centred on the object.
                      var radiusX = current.GraphProps.extent.Width / 2;
                      var radiusY = current.GraphProps.extent.Height / 2;
                      graphics[0] = new GraphicsLayer.Primitive();
                      if (FTCompare.AlmostEqual(radiusX, radiusY))
                        graphics[0]._f27b2_(new PointD(0, 0), radiusX, penWidth, Color.Black, Color.Transparent, LineStyle.STY_STDLINE, true);
                      else
                        graphics[0]._f27b3_(new PointD(0, 0), radiusX, radiusY, 0, penWidth, Color.Black, Color.Transparent, LineStyle.STY_STDLINE, true);
                      current.GraphProps.AddPrimitives(graphics, 0, 1);
                    }
                    if (objectType == FTObject.ObjectType.Bitmap)
                    {
                      // Bitmaps start in the foreground; a BACKGROUND slot can move them back.
                      current.GraphProps._f272d_ = ZLocation.Foreground;
                    }
                    // Only diagrams continue: they are made upright, lose rotation and any
                    // mirroring, get a frame and receive the _cfa_ that later slots and DG records
                    // fill.
                    if (objectType != FTObject.ObjectType._e13b_)
                      continue;
                    // The width and height swap about the centre as for other components, e.g.
                    // origin (0,0) size 20 by 10 becomes origin (5,-5) size 10 by 20.
                    if (FTCompare.AlmostEqual(current.GraphProps.rotation, 90) || FTCompare.AlmostEqual(current.GraphProps.rotation, 270))
                    {
                      var width = current.GraphProps.extent.Width;
                      var height = current.GraphProps.extent.Height;
                      var originX = current.GraphProps.origin.X + width / 2 - height / 2;
                      var originY = current.GraphProps.origin.Y + height / 2 - width / 2;
                      current.GraphProps.extent.Width = height;
                      current.GraphProps.extent.Height = width;
                      current.GraphProps.origin = new PointD(originX, originY);
                    }
                    current.GraphProps.rotation = 0;
                    current.GraphProps._f0_ = current.GraphProps._f1_ = 1;
                    var diagramLeft = -current.GraphProps.extent.Width / 2;
                    var diagramTop = -current.GraphProps.extent.Height / 2;
                    graphics[0] = new GraphicsLayer.Primitive();
                    graphics[0]._f27b0_(new PointD(diagramLeft, diagramTop), current.GraphProps.extent, penWidth, Color.Black, Color.Transparent, Color.Transparent, LineStyle.STY_STDLINE, GraphicsLayer.Primitive.GratientDirection.None);
                    current.GraphProps.AddPrimitives(graphics, 0, 1);
                    current.GraphProps._e13b_ = new FTCircuit._cfa_();
                  }
                }
                else if (tokens[0] == "L" && connector != null)
                {
                  // L records build the current connector's line; the first segment creates it
                  // with penWidth and links it back to the connector.
                  if (connector.line == null)
                  {
                    connector.line = new FTLine();
                    connector.line.GraphProps.thickness = penWidth;
                    connector.line.connector = connector;
                  }
                  // Fixed-point coordinates are divided by 1024, with the start moved by -5 and
                  // the end by +5 in both axes, e.g. 'L 10240 10240 20480 10240' gives (5,5) and
                  // (25,15).
                  var x1 = double.Parse(tokens[1]) / 1024.0 - 5;
                  var y1 = double.Parse(tokens[2]) / 1024.0 - 5;
                  var x2 = double.Parse(tokens[3]) / 1024.0 + 5;
                  var y2 = double.Parse(tokens[4]) / 1024.0 + 5;
                  // The first segment also contributes its start point; later segments add only
                  // their end points.
                  if (connector.line.GraphProps.point == null)
                  {
                    connector.line.GraphProps.point = new List<PointD>();
                    connector.line.GraphProps.point.Add(new PointD(x1, y1));
                  }
                  // A segment ending on the current last point adds nothing.
                  if (connector.line.GraphProps.point[connector.line.GraphProps.point.Count - 1].X != x2 || connector.line.GraphProps.point[connector.line.GraphProps.point.Count - 1].Y != y2)
                  {
                    // remove S - line
                    if (connector.line.GraphProps.point.Count >= 2)
                    {
                      var isSLine = false;
                      var pointCount = connector.line.GraphProps.point.Count;
                      PointD lastPoint = connector.line.Point(pointCount - 1);
                      PointD prevPoint = connector.line.Point(pointCount - 2);
                      // check for S - Line (vertical or horizontal
                      if (prevPoint.X == x2 && lastPoint.X == x2 && prevPoint.Y < lastPoint.Y && lastPoint.Y < y2)
                        isSLine = true;
                      // When the last two points and the new end lie on one vertical or horizontal
                      // line moving in one direction, the middle point is redundant and is
                      // dropped, e.g. (0,0),(0,5) followed by end (0,9) leaves (0,0),(0,9).
                      if (prevPoint.X == x2 && lastPoint.X == x2 && prevPoint.Y > lastPoint.Y && lastPoint.Y > y2)
                        isSLine = true;
                      if (prevPoint.Y == y2 && lastPoint.Y == y2 && prevPoint.X < lastPoint.X && lastPoint.X < x2)
                        isSLine = true;
                      if (prevPoint.Y == y2 && lastPoint.Y == y2 && prevPoint.X > lastPoint.X && lastPoint.X > x2)
                        isSLine = true;
                      if (isSLine)
                        connector.line.GraphProps.point.RemoveAt(pointCount - 1); // remove point
                    }
                    connector.line.GraphProps.point.Add(new PointD(x2, y2));
                  }
                  // A line that got a single point is given a copy of it, so every line has at
                  // least two points.
                  if (connector.line.GraphProps.point.Count == 1)
                    connector.line.GraphProps.point.Add(connector.line.GraphProps.point[0]);
                }
                else if (tokens[0] == "DG")
                {
                  try
                  {
                    // DG adds a curve to diagram objects[tokens[1]] that records component
                    // objects[tokens[2]]; objects that are not diagrams are skipped, and any bad
                    // index or cast drops the record.
                    var diagramComp = (FTComponent)objects[int.Parse(tokens[1])];
                    if (diagramComp != null && diagramComp.GraphProps._e13b_ != null)
                    {
                      var recordedComp = (FTComponent)objects[int.Parse(tokens[2])];
                      if (recordedComp != null)
                      {
                        var entry = new FTCircuit._cfa_._cfb_();
                        entry._f20af_ = new FTCircuit._cfa_._cfb_._cfc_[4];
                        entry._f5a_ = recordedComp.ID;
                        // Four colour and active pairs are read from tokens[4] onward; pairs
                        // beyond the line's end become black, with only the first curve active.
                        for (var k = 0; k < 4; ++k)
                        {
                          entry._f20af_[k] = new FTCircuit._cfa_._cfb_._cfc_();
                          if (tokens.Length >= k * 2 + 5)
                          {
                            entry._f20af_[k].color = _f2e8a_(int.Parse(tokens[k * 2 + 4]));
                            entry._f20af_[k].active = !(int.Parse(tokens[k * 2 + 5]) == 0);
                          }
                          else
                          {
                            entry._f20af_[k].color = Color.Black;
                            entry._f20af_[k].active = k == 0;
                          }
                          // The diagram's THICKNESS, when one was read, applies to all four
                          // curves.
                          if (diagramThickness.ContainsKey(diagramComp.GraphProps._e13b_))
                            entry._f20af_[k].thickness = diagramThickness[diagramComp.GraphProps._e13b_];
                        }
                        // Entries keep the order of the DG records.
                        diagramComp.GraphProps._e13b_.components.Add(entry);
                      }
                    }
                  }
                  catch
                  {
                  }
                }
              }
              else if (section == _f2e88_._e1aa_)
              {

                // gate records attach connector objects[tokens[3]] to component
                // objects[tokens[2]]; any failure in this block abandons the whole file with null.
                if (tokens[0].StartsWith("gate") && tokens.Length >= 4)
                {
                  try
                  {
                    var gateComp = (FTComponent)objects[int.Parse(tokens[2])];
                    var gateConn = (FTConnector)objects[int.Parse(tokens[3])];
                    // A component without layers gets a 'default' layer first.
                    if (gateComp.GraphProps.Layers.Length < 1)
                      gateComp.GraphProps.AddLayer("default");
                    var gateLayer = gateComp.GraphProps.Layers[0];
                    var gateDescriptor = Kb._f2df3_(gateComp._f26ac_);
                    if (gateDescriptor != null)
                    {
                      // When the descriptor's PLCtrl or PRCtrl slot equals the gate keyword, the
                      // connector goes to a new layer of that name instead of layer 0.
                      var layerName = "PLCtrl";
                      if (gateDescriptor.Slot != null && gateDescriptor.Slot.ContainsKey(layerName) && gateDescriptor.Slot[layerName].StringValue == tokens[0])
                        gateLayer = gateComp.GraphProps.AddLayer(layerName);
                      layerName = "PRCtrl";
                      if (gateDescriptor.Slot != null && gateDescriptor.Slot.ContainsKey(layerName) && gateDescriptor.Slot[layerName].StringValue == tokens[0])
                        gateLayer = gateComp.GraphProps.AddLayer(layerName);
                    }
                    if (gateLayer.name == null)
                      gateLayer.name = "default";
                    // The absolute connector position becomes relative to the component centre,
                    // with both centres compared, e.g. a 10 by 10 connector at (60,40) on a 40 by
                    // 40 component at (40,20) ends up at (5,5).
                    gateConn.GraphProps._f2af3_.X -= gateComp.GraphProps.origin.X + gateComp.GraphProps.extent.Width / 2 - gateConn.GraphProps.extent.Width / 2;
                    gateConn.GraphProps._f2af3_.Y -= gateComp.GraphProps.origin.Y + gateComp.GraphProps.extent.Height / 2 - gateConn.GraphProps.extent.Height / 2;
                    // The ident index below is read after this call, so the new connector is
                    // already counted in _f2ad8_.
                    gateComp.AddConnector(gateLayer, gateConn);
                    if (gateDescriptor != null)
                    {
                      // _f2ad8_ minus one selects the descriptor ident that names this connector.
                      var ident = gateDescriptor._f1997_("ident", gateComp._f2ad8_ - 1);
                      if (ident != null)
                        gateConn._f2b08_ = ident;
                    }
                    // The relative position is turned back by the component's rotation so it
                    // matches the unrotated symbol.
                    if (!FTCompare.AlmostEqual(gateComp.GraphProps.rotation, 0))
                    {
                      var x = gateConn.GraphProps._f2af3_.X;
                      var y = gateConn.GraphProps._f2af3_.Y;
                      gateConn.GraphProps._f2af3_.X = FTObject.RotateCoordinate(1, 360 - gateComp.GraphProps.rotation, x, y);
                      gateConn.GraphProps._f2af3_.Y = FTObject.RotateCoordinate(0, 360 - gateComp.GraphProps.rotation, x, y);
                    }
                  }
                  catch
                  {
                    return null;
                  }
                }
                else if (tokens[0] == "CON" && tokens.Length >= 4)
                {
                  try
                  {
                    // Both connectors point at each other; the line of the first, or the second if
                    // the first has none, receives a following Style slot. Any bad index or cast
                    // abandons the file with null.
                    var first = (FTConnector)objects[int.Parse(tokens[2])];
                    var second = (FTConnector)objects[int.Parse(tokens[3])];
                    first.connection = second;
                    second.connection = first;
                    lastLine = first.line != null ? first.line : second.line;
                  }
                  catch
                  {
                    return null;
                  }
                }
                else if (text[0] == ' ' && lastLine != null && tokens[1] == "S" && tokens.Length >= 5)
                {
                  // Only the Style slot is read for lines.
                  if (tokens[2] == "Style" && tokens[3].Equals("I"))
                  {
                    try
                    {
                      lastLine.GraphProps.style = (LineStyle)int.Parse(tokens[4]);
                    }
                    catch
                    {
                    }
                  }
                }

              }
              else if (section == _f2e88_.Symbols)
              {
                // Symbols hold primitive records between SYM and ENDSYM; non-numeric keywords map
                // to primitive code 0.
                if (tokens[0].Length > 0)
                {
                  // Only the first character of tokens[0] is tested for a digit, e.g. '12' gives
                  // 12 and 'SYM' gives 0.
                  var primitive = (_f2e8b_)(tokens[0].IndexOfAny("0123456789".ToCharArray(), 0, 1) >= 0 ? int.Parse(tokens[0]) : 0);
                  if (tokens.Length == 2 && tokens[0] == "SYM")
                  {
                    // A new SYM first flushes the previous symbol's primitives into a layer named
                    // 'default' followed by comp_gr.
                    if (current != null)
                      current.GraphProps.AddPrimitives(graphics, "default" + comp_gr.ToString(), conn_gr);
                    conn_gr = 0;
                    comp_gr = 0;
                    var symbolIndex = int.Parse(tokens[1]);
                    // The number is looked up in dxfMap first, then in group maps 1 to 17, where
                    // group n gives comp_gr n - 1, e.g. dxf_prim_list3 gives layer 'default2'.
                    current = symbolIndex >= dxfMap.Length ? null : dxfMap[symbolIndex];
                    if (current == null)
                    {
                      for (var ix = 1; ix < 18; ++ix)
                        if (dxfGroupMap[ix] != null && symbolIndex < dxfGroupMap[ix].Length)
                        {
                          current = dxfGroupMap[ix][symbolIndex];
                          if (current != null)
                          {
                            comp_gr = ix - 1;
                            break;
                          }
                        }
                    }
                    // A number found in no map shows a message box and leaves current null.
                    if (current == null)
                      System.Windows.Forms.MessageBox.Show("dxf_mapping");
                  }
                  else if (primitive == _f2e8b_.DXF_LINE && tokens.Length >= 4)
                  {
                    // Symbol coordinates are measured from the symbol's corner, so half the extent
                    // is subtracted to centre them, e.g. 15360 in a 20-wide symbol gives 15 - 10 =
                    // 5.
                    var halfW = current.GraphProps.extent.Width / 2;
                    var halfH = current.GraphProps.extent.Height / 2;
                    var p1 = new PointD(long.Parse(tokens[1]) / 1024f - halfW, long.Parse(tokens[2]) / 1024f - halfH);
                    var p2 = new PointD(long.Parse(tokens[3]) / 1024f - halfW, long.Parse(tokens[4]) / 1024f - halfH);
                    graphics[conn_gr] = new GraphicsLayer.Primitive();
                    // Plain lines are black with penWidth and rounded to three decimals.
                    graphics[conn_gr++].AddLine(p1.Round(3), p2.Round(3), penWidth, Color.Black, LineStyle.STY_STDLINE, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE);
                  }
                  else if (primitive == _f2e8b_.DXF_EXTLINE && tokens.Length >= 8)
                  {
                    var halfW = current.GraphProps.extent.Width / 2;
                    var halfH = current.GraphProps.extent.Height / 2;
                    var p1 = new PointD(long.Parse(tokens[1]) / 1024f - halfW, long.Parse(tokens[2]) / 1024f - halfH);
                    var p2 = new PointD(long.Parse(tokens[3]) / 1024f - halfW, long.Parse(tokens[4]) / 1024f - halfH);
                    // Widths below the minimum pen width fall back to penWidth, and widths of 1024
                    // or more are fixed-point, e.g. 2048 gives 2.
                    var lineWidth = double.Parse(tokens[5]);
                    if (lineWidth < SharedResources.min_pen_width)
                      lineWidth = penWidth;
                    if (lineWidth >= 1024)
                      lineWidth /= 1024;
                    var color = int.Parse(tokens[6]);
                    var lineStyle = (LineStyle)int.Parse(tokens[7]);
                    // A dashed line shorter than 18 units is drawn dotted instead.
                    if (lineStyle == LineStyle.STY_DASH && FTCompare.Distance(p1, p2) < 18)
                      lineStyle = LineStyle.STY_DOT;
                    graphics[conn_gr] = new GraphicsLayer.Primitive();
                    graphics[conn_gr++].AddLine(p1, p2, lineWidth, _f2e8a_(color), lineStyle, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE);
                  }
                  else if (primitive == _f2e8b_.DXF_SOLID && tokens.Length >= 9)
                  {
                    var halfW = current.GraphProps.extent.Width / 2;
                    var halfH = current.GraphProps.extent.Height / 2;
                    // Four corners of a filled area, centred like the other primitives.
                    var x1 = long.Parse(tokens[1]) / 1024f - halfW;
                    var y1 = long.Parse(tokens[2]) / 1024f - halfH;
                    var x2 = long.Parse(tokens[3]) / 1024f - halfW;
                    var y2 = long.Parse(tokens[4]) / 1024f - halfH;
                    var x3 = long.Parse(tokens[5]) / 1024f - halfW;
                    var y3 = long.Parse(tokens[6]) / 1024f - halfH;
                    var x4 = long.Parse(tokens[7]) / 1024f - halfW;
                    var y4 = long.Parse(tokens[8]) / 1024f - halfH;
                    var p1 = new PointD(x1, y1);
                    var p2 = new PointD(x2, y2);
                    var p3 = new PointD(x3, y3);
                    var p4 = new PointD(x4, y4);
                    var fillColor = Color.Black;
                    // The colour comes from tokens[9] when present, else black; outline and fill
                    // use the same colour.
                    if (tokens.Length >= 10)
                    {
                      var color = int.Parse(tokens[9]);
                      fillColor = _f2e8a_(color);
                    }
                    graphics[conn_gr] = new GraphicsLayer.Primitive();
                    // Coinciding third and fourth corners give a triangle instead of a
                    // quadrilateral.
                    if (FTCompare.AlmostEqual(p3, p4))
                    {
                      ref var g = ref graphics[conn_gr++];
                      g._f27af_(new[] { p1, p2, p3 }, penWidth, fillColor, fillColor, LineStyle.STY_STDLINE, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE);
                    }
                    else
                    {
                      ref var g = ref graphics[conn_gr++];
                      g._f27af_(new[] { p1, p2, p3, p4 }, penWidth, fillColor, fillColor, LineStyle.STY_STDLINE, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE);
                    }
                  }
                  else if (primitive == _f2e8b_.DXF_CIRCLE && tokens.Length >= 6)
                  {
                    var halfW = current.GraphProps.extent.Width / 2;
                    var halfH = current.GraphProps.extent.Height / 2;
                    var center = new PointD(long.Parse(tokens[1]) / 1024f - halfW, long.Parse(tokens[2]) / 1024f - halfH);
                    // The radius is fixed-point like the coordinates.
                    var radius = double.Parse(tokens[3]) / 1024.0;
                    var color = int.Parse(tokens[4]);
                    var lineStyle = (LineStyle)int.Parse(tokens[5]);
                    graphics[conn_gr] = new GraphicsLayer.Primitive();
                    if (color != 12632256)  //  graygauge
                      graphics[conn_gr++]._f27b2_(center, radius, penWidth, _f2e8a_(color), Color.Transparent, lineStyle, true);
                    else
                      graphics[conn_gr++]._f27b2_(center, radius, penWidth, Color.Black, Color.Black, lineStyle, true);
                  }
                  else if (primitive == _f2e8b_.DXF_FCIRCLE && tokens.Length >= 6)
                  {
                    var halfW = current.GraphProps.extent.Width / 2;
                    var halfH = current.GraphProps.extent.Height / 2;
                    var center = new PointD(long.Parse(tokens[1]) / 1024f - halfW, long.Parse(tokens[2]) / 1024f - halfH);
                    var radius = double.Parse(tokens[3]) / 1024.0;
                    var color = int.Parse(tokens[4]);
                    var lineStyle = (LineStyle)int.Parse(tokens[5]);
                    graphics[conn_gr] = new GraphicsLayer.Primitive();
                    // Filled circles use the same colour for outline and fill.
                    graphics[conn_gr++]._f27b2_(center, radius, penWidth, _f2e8a_(color), _f2e8a_(color), lineStyle, true);
                  }
                  else if (primitive == _f2e8b_.DXF_ARC && tokens.Length >= 9)
                  {
                    var halfW = current.GraphProps.extent.Width / 2;
                    var halfH = current.GraphProps.extent.Height / 2;
                    var center = new PointD(long.Parse(tokens[1]) / 1024f - halfW, long.Parse(tokens[2]) / 1024f - halfH);
                    // Radius and both angles are fixed-point values.
                    var radius = double.Parse(tokens[3]) / 1024.0;
                    var startAngle = double.Parse(tokens[4]) / 1024.0;
                    var endAngle = double.Parse(tokens[5]) / 1024.0;
                    double arcWidth = int.Parse(tokens[6]);
                    // The width follows the same rules as for extended lines, except that a width
                    // equal to the minimum also falls back to penWidth.
                    if (arcWidth <= SharedResources.min_pen_width)
                      arcWidth = penWidth;
                    if (arcWidth >= 1024)
                      arcWidth /= 1024;
                    var color = int.Parse(tokens[7]);
                    var lineStyle = (LineStyle)int.Parse(tokens[8]);
                    graphics[conn_gr] = new GraphicsLayer.Primitive();
                    graphics[conn_gr++]._f27b4_(center, radius, startAngle, endAngle, arcWidth, _f2e8a_(color), Color.Transparent, lineStyle, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE, true);
                  }
                  else if (primitive == _f2e8b_.DXF_TEXT && tokens.Length >= 9)
                  {
                    var halfW = current.GraphProps.extent.Width / 2;
                    var halfH = current.GraphProps.extent.Height / 2;
                    var position = new PointD(long.Parse(tokens[1]) / 1024f - halfW, long.Parse(tokens[2]) / 1024f - halfH);
                    // The font height is 0.55 of the file value rounded down, e.g. 21 gives 11.
                    var fontHeight = Math.Floor(double.Parse(tokens[3]) * 0.55);
                    var horizontal = ADJUSTMENTTYPE.ADJ_NONE;
                    var vertical = ADJUSTMENTTYPE.ADJ_NONE;
                    // Horizontal code 0 is left, 1, 3, 4 and 5 centre, 2 right; other codes keep
                    // ADJ_NONE.
                    int alignment = int.Parse(tokens[4]);
                    switch (alignment)
                    {
                      case 0:
                        horizontal = ADJUSTMENTTYPE.ADJ_LEFT;
                        break;
                      case 1:
                      case 3:
                      case 4:
                      case 5:
                        horizontal = ADJUSTMENTTYPE.ADJ_CENTER;
                        break;
                      case 2:
                        horizontal = ADJUSTMENTTYPE.ADJ_RIGHT;
                        break;
                    }
                    // Vertical code 0 is bottom with the anchor's Y raised by a third of the font
                    // height (11 gives about 3.67), 1 bottom, 2 centre and 3 top.
                    alignment = int.Parse(tokens[5]);
                    switch (alignment)
                    {
                      case 0:
                        vertical = ADJUSTMENTTYPE.ADJ_BOTTOM;
                        position.Y += (fontHeight / 3);
                        break;
                      case 1:
                        vertical = ADJUSTMENTTYPE.ADJ_BOTTOM;
                        break;
                      case 2:
                        vertical = ADJUSTMENTTYPE.ADJ_CENTER;
                        break;
                      case 3:
                        vertical = ADJUSTMENTTYPE.ADJ_TOP;
                        break;
                    }
                    var color = int.Parse(tokens[6]);
                    // Widths above 1024 are fixed-point, e.g. 5120 gives 5.
                    var textWidth = double.Parse(tokens[7]);
                    if (textWidth > 1024)
                      textWidth /= 1024;
                    // The text rejoins all remaining tokens with single spaces.
                    var content = tokens[8];
                    for (var ix = 9; ix < tokens.Length; ++ix) content += " " + tokens[ix];
                    var contentLines = new[] { content };
                    graphics[conn_gr] = new GraphicsLayer.Primitive();
                    // Left-aligned texts in symbols that have a module name move 2 units left.
                    if (current._f261a_ != null && !string.IsNullOrEmpty(current._f261a_.MoName) && horizontal == ADJUSTMENTTYPE.ADJ_LEFT)
                      position.Offset(-2, 0);
                    graphics[conn_gr++].AddText(position, "Arial", System.Drawing.FontStyle.Regular, fontHeight, horizontal, vertical, textWidth, _f2e8a_(color), Color.Transparent, contentLines);
                  }
                  else if (tokens.Length == 1 && tokens[0] == "ENDSYM")
                  {
                    // Flushes the symbol's primitives and clears current; comp_gr keeps its value
                    // until the next SYM resets it.
                    if (current != null)
                      current.GraphProps.AddPrimitives(graphics, "default" + comp_gr.ToString(), conn_gr);
                    conn_gr = 0;
                    current = null;
                    descriptor = null;
                  }
                }
              }
              else if (section == _f2e88_.FunctionalDiagram)
              {
                if (tokens[0].Length > 0)
                  if (tokens.Length == 2 && tokens[0] == "DSD")
                  {
                    // The DSD number indexes dsdMap directly; an unmapped number shows a message
                    // box.
                    current = dsdMap[int.Parse(tokens[1])];
                    if (current == null)
                      System.Windows.Forms.MessageBox.Show("dsd_mapping");
                    else
                    {
                      // The mapped object gets a fresh list seeded with a fixed header and a 'DSD
                      // 0' start, so the lines that follow form a self-contained block.
                      current.GraphProps._f2714_ = new List<string>();
                      current.GraphProps._f2714_.Add("FluidSIM Schaltkreis2 20. 9.2007 15: 4:38");
                      current.GraphProps._f2714_.Add("OBJ DXF");
                      current.GraphProps._f2714_.Add("DXF O00 10240 10240 1786880 172032 0 0 0");
                      current.GraphProps._f2714_.Add(" S dxf_prim_list V 0");
                      current.GraphProps._f2714_.Add(" S dsd_prim_list V 0");
                      current.GraphProps._f2714_.Add("0 0 0 # 0 0 0 0 0 0");
                      current.GraphProps._f2714_.Add("ENDCT");
                      current.GraphProps._f2714_.Add("BEGINDSD");
                      current.GraphProps._f2714_.Add("DSD 0");
                    }
                  }
                  else
                  {
                    // Every later record is appended verbatim, ENDDSD included, before current is
                    // cleared.
                    if (current != null)
                      current.GraphProps._f2714_.Add(text);
                    if (tokens.Length == 1 && tokens[0] == "ENDDSD")
                    {
                      current = null;
                      descriptor = null;
                    }
                  }
              }
              else if (section == _f2e88_._e1ab_)
              {
                if (tokens[0] == "BINFILE")
                {
                  // A BINFILE record gives the size, then a record with the file name, then that
                  // many raw bytes.
                  var size = int.Parse(tokens[1]);
                  if (size > 0)
                  {
                    fileReader.BReadFile(buffer, 4000, reader, true);
                    i = 0;
                    for (; buffer[i] != 0; ++i) ;
                    var binName = _f2e8e_.GetString(buffer, 0, i);
                    var binData = new byte[size];
                    fileReader.BReadFile(binData, size, reader, false);
                    // A .swf block that pb knows by name is replaced by pb's copy.
                    if (pb != null && binName.ToLower().EndsWith(".swf") && pb.Contains(binName))
                      binData = pb._f3147_(binName);
                    // The n-th embedded file goes to the n-th queued bitmap.
                    var target = bitmaps[binIndex++];
                    try
                    {
                      string tempFile = null;
                      // Identical content reuses the temporary file already written for it.
                      foreach (var key in binCache.Keys)
                      {
                        var cached = (byte[])key;
                        if (FTCompare._f2fc0_(cached, binData))
                        {
                          tempFile = (string)binCache[key];
                          break;
                        }
                      }
                      if (tempFile == null)
                      {
                        // Content that _f25c3_ matches to a resource uses that resource's file and
                        // is not cached; other content is written to a new temporary file and
                        // cached.
                        var resource = SharedResources._f25c3_(binData);
                        if (resource != null)
                          tempFile = resource.file_name;
                        else
                        {
                          tempFile = System.IO.Path.GetTempFileName();
                          System.IO.File.WriteAllBytes(tempFile, binData);
                          binCache.Add(binData, tempFile);
                        }
                      }
                      // _f2ea0_ attaches the file to the bitmap under its original name; failures
                      // leave that bitmap unchanged.
                      _f2ea0_(binName, target, tempFile);
                    }
                    catch
                    {
                    }
                  }
                }
              }
            }
            // Reading is finished; all following passes work on the components in memory.
            reader.Close();
            fs.Close();
            foreach (FTComponent comp in circuit)
            {
              if (comp._f2ad1_ != null)    // convert old -> new attribute list
              {
                var converted = new ArrayList();
                foreach (FTComponent.ComponentAttribute attrib in comp._f2ad1_)
                {
                  // Attributes whose names _f2edb_ recognises move into DKI under that key and
                  // leave the old list; unknown ones stay. Removal happens in a second loop
                  // because a list cannot change while it is being enumerated.
                  var attribKey = _f2edb_(attrib.name);
                  if (attribKey != null)
                  {
                    converted.Add(attrib);
                    comp.DKI.SetAttribute(attribKey, attrib.name, attrib.value, attrib.comment);
                  }
                }
                foreach (FTComponent.ComponentAttribute attrib in converted)
                  comp._f2ad1_.Remove(attrib);
              }
              if (comp.objectType == FTObject.ObjectType._e133_ || (comp._f2ad2_ + comp.DKI._f2a95_ < 1 && string.IsNullOrEmpty(comp.DKI.description)))
                comp._f64d_ = false; // Connection Node
            }
            parts_list_options = parts_list_options.Clone();    // disconnect link
            FTCircuit._f2497_(circuit); // fix communication attributes
            FTCircuit._f2481_(circuit); // check all documents for mapping errors
            FTCircuit._f2478_(circuit); // v3.2 additional indices
            FTCircuit._f247f_(circuit); // compile additional graphics
            // _f746_ is skipped when the static flag _f2e97_ is set; the index pass after it runs
            // either way.
            if (!_f2e97_)
              FTCircuit._f746_(circuit, null, false);  // fit mathematical dependencies -> new value to simulation modules
            FTCircuit._f2478_(circuit); // v3.2 additional indices
            // Extra symbol layers whose names start with 'default' but are not exactly 'default'
            // and that carry no connectors are hidden, except on the one proportional module named
            // here; components without a parameter set or layers are skipped by the catch.
            foreach (var comp in circuit)
            {
              try
              {
                if (comp._f261a_.MoName == null || comp._f261a_.MoName != "Pneu.Proportional.MPYE")
                  foreach (GraphicsLayer layer in comp.GraphProps.Layers)
                    if (layer.name != "default" && layer.name.StartsWith("default") && layer._f288e_ < 1)
                      layer.visible = false;
              }
              catch
              {
              }
            }
            // FLIPPED 1 mirrors horizontally, 2 vertically, 3 both, by negating the _f0_ and _f1_
            // scales.
            foreach (var comp in circuit)
            {
              try
              {
                // Components with a picture parameter mirror their connector positions together
                // with the scale.
                var picture = comp._f261a_.GetStringParameter("picture");
                if (!string.IsNullOrEmpty(picture))
                {
                  var flipped = comp._f2ac7_("FLIPPED");
                  if (flipped == "1" || flipped == "3")
                  {
                    foreach (FTConnector conn in comp)
                      conn.GraphProps._f2af3_.X = -conn.GraphProps._f2af3_.X;
                    comp.GraphProps._f0_ = -comp.GraphProps._f0_;
                  }
                  if (flipped == "2" || flipped == "3")
                  {
                    foreach (FTConnector conn in comp)
                      conn.GraphProps._f2af3_.Y = -conn.GraphProps._f2af3_.Y;
                    comp.GraphProps._f1_ = -comp.GraphProps._f1_;
                  }
                }
                else
                {
                  // Other components mirror their layer graphics through _f289b_ whenever a scale
                  // differs from 1; bitmaps keep only the scale.
                  var flipped = comp._f2ac7_("FLIPPED");
                  if (flipped == "1" || flipped == "3")
                    comp.GraphProps._f0_ = -comp.GraphProps._f0_;
                  if (flipped == "2" || flipped == "3")
                    comp.GraphProps._f1_ = -comp.GraphProps._f1_;
                  if (comp.objectType != FTObject.ObjectType.Bitmap)
                    if (!FTCompare.AlmostEqual(comp.GraphProps._f0_, 1) || !FTCompare.AlmostEqual(comp.GraphProps._f1_, 1))
                      foreach (GraphicsLayer layer in comp.GraphProps.Layers)
                        layer._f289b_(comp.GraphProps._f0_, comp.GraphProps._f1_, true, false);
                }

              }
              catch
              {
              }
            }

            // Tri-connection nodes with fewer than four connectors get one more at their centre,
            // 10 by 10 and of the same medium as their first connector.
            foreach (FTComponent comp in circuit)
              if (comp.objectType == FTObject.ObjectType._e133_ && comp._f2ad8_ < 4)
                foreach (FTConnector conn in comp)
                  if (conn != null)
                  {
                    FTConnector nodeConnector = new FTConnector(conn._f1d51_);
                    comp.AddConnector(comp.GraphProps.Layers[0], nodeConnector);
                    nodeConnector.GraphProps._f2af3_ = new PointD(0, 0);
                    nodeConnector.GraphProps.extent = new SizeD(10, 10);
                    break;
                  }
            foreach (var comp in circuit)
            {
              // Components flagged _f26d5_ with fewer than three connectors get a hidden 'GC_T_A'
              // connector at their centre, of the first connector's medium.
              if (comp._f26d5_)
              {
                if (comp._f2ad8_ >= 3)
                  continue;
                foreach (FTConnector conn in comp)
                  if (conn != null)
                  {
                    var extraConnector = new FTConnector(conn._f1d51_);
                    comp.AddConnector(comp.GraphProps.Layers[0], extraConnector);
                    extraConnector.GraphProps._f2af3_ = new PointD(0, 0);
                    extraConnector.GraphProps.extent = new SizeD(10, 10);
                    extraConnector._f2b08_ = "GC_T_A";
                    extraConnector.GraphProps.visible = false;
                    break;
                  }
              }
              else if (comp._f26d3_)
              {
                // For _f26d3_ components the flags text decides which cloned layers are shown.
                var stepFlags = comp._f261a_.GetStringParameter("flags");
                var stepLayers = new List<GraphicsLayer>();
                // Layer 0 is kept as the static layer; all other existing layers are replaced by
                // clones from the template component.
                comp.GraphProps.Layers[0].name = "StaticLayer";
                stepLayers.Add(comp.GraphProps.Layers[0]);
                // The scale is this symbol's size over the template's GSStatic layer size, e.g. 30
                // against 20 gives 1.5; if no such layer exists it stays 1.
                var re = comp.GraphProps.Layers[0].GetRealExtent();
                double resize_w = 1, resize_h = 1;
                try
                {
                  foreach (var layer in SharedResources._f2537_.GraphProps.Layers)
                  {
                    if (layer.name.StartsWith("GSStatic") && layer.Connectors != null)
                    {
                      resize_w = re.Width / layer.GetRealExtent().Width;
                      resize_h = re.Height / layer.GetRealExtent().Height;
                    }
                  }
                }
                catch
                {
                }
                // Every connector-less template layer whose name starts 'GS' is cloned, loses the
                // prefix, is offset by minus its reference point and scaled.
                foreach (var layer in SharedResources._f2537_.GraphProps.Layers)
                {
                  if (layer.name.StartsWith("GS") && layer.Connectors == null)
                  {
                    var l2 = layer.Clone(true, true);
                    l2.name = l2.name.Substring(2);
                    l2._f2855_(-l2.reference_x, -l2.reference_y);
                    l2._f289b_(resize_w, resize_h, true, false);
                    stepLayers.Add(l2);
                    // A layer is shown only when its lower-case name appears in the flags text and
                    // does not contain 'initial'.
                    l2.visible = !l2.name.ToLower().Contains("initial") && stepFlags.Contains(l2.name.ToLower());
                  }
                }
                comp.GraphProps.Layers = stepLayers.ToArray();
              }
              else if (comp._f26d4_)
              {
                // _f26d4_ components get the same rebuild from the template's 'GA' layers, scaled
                // against GAStatic.
                comp._f261a_._f2a09_("actionType", out int actionType);
                var actionLayers = new List<GraphicsLayer>();
                comp.GraphProps.Layers[0].name = "StaticLayer";
                actionLayers.Add(comp.GraphProps.Layers[0]);
                var re = comp.GraphProps.Layers[0].GetRealExtent();
                double resize_w = 1, resize_h = 1;
                try
                {
                  foreach (var layer in SharedResources._f2537_.GraphProps.Layers)
                  {
                    if (layer.name.StartsWith("GAStatic") && layer.Connectors != null)
                    {
                      resize_w = re.Width / layer.GetRealExtent().Width;
                      resize_h = re.Height / layer.GetRealExtent().Height;
                    }
                  }
                }
                catch
                {
                }
                foreach (var layer in SharedResources._f2537_.GraphProps.Layers)
                {
                  if (layer.name.StartsWith("GA") && layer.Connectors == null)
                  {
                    var l2 = layer.Clone(true, true);
                    l2.name = l2.name.Substring(2);
                    l2._f2855_(-l2.reference_x, -l2.reference_y);
                    l2._f289b_(resize_w, resize_h, true, false);
                    // The five named action layers start hidden; other cloned 'GA' layers stay as
                    // the template has them.
                    if (l2.name == "OnActivation")
                      l2.visible = false;
                    if (l2.name == "OnDeactivation")
                      l2.visible = false;
                    if (l2.name == "Conditional")
                      l2.visible = false;
                    if (l2.name == "OnEvent")
                      l2.visible = false;
                    if (l2.name == "ForcedControlOrder")
                      l2.visible = false;
                    actionLayers.Add(l2);
                  }
                }
                comp.GraphProps.Layers = actionLayers.ToArray();
              }
            }
            // corrections in metric == true-mode
            foreach (var comp in circuit)
            {
              // Every origin moves one unit in both axes before _f2711_ runs on the component.
              comp.GraphProps.origin.Offset(1, 1);
              comp.GraphProps._f2711_();
            }
            // Centres of connected connectors are recorded now, before later passes move
            // connectors, so the final pass can tell which lines must follow; each connector's
            // line first gets _f26aa_.
            Dictionary<long, PointD> connectorCenters = new Dictionary<long, PointD>();
            foreach (var comp in circuit)
              foreach (FTConnector conn in comp)
              {
                if (conn.line != null)
                  conn.line._f26aa_();
                if (conn.connection != null)
                  connectorCenters.Add(conn.ID, conn.Center);
              }
            // Set when silencer ports are added to converted valves, so _f247f_ compiles the
            // graphics once more afterwards.
            var connectorsAdded = false;
            // Iterates a copy of the list, so passes that receive circuit can change it without
            // disturbing this loop.
            foreach (var comp in circuit.ToArray())
            {
              try
              {
                // Each connector of layer 0 mapped to the component that _f2b14_ finds for it in
                // the circuit; _f2ed6_ uses the map at the end of this iteration.
                var connectedComps = new Dictionary<FTConnector, FTComponent>();
                if (comp.GraphProps.Layers != null && comp.GraphProps.Layers.Length > 0 && comp.GraphProps.Layers[0]._f288e_ > 0)
                {
                  foreach (var conn in comp.GraphProps.Layers[0].Connectors)
                  {
                    var bc = conn._f2b14_(circuit);
                    if (bc != null)
                      connectedComps.Add(conn, bc);
                  }
                }
                // moName stays null for components without a module, which routes them into the
                // old-valve conversion below.
                string moName = comp._f261a_.MoName;

                // old cylinders
                try
                {
                  // Symbols listed in OldPneuCylinders or OldHydCylinders become the configurable
                  // cylinder module and get a parameter set if they have none.
                  if (comp._f26ac_ != null)
                    if ((comp._f2a56_ && OldPneuCylinders.ContainsKey(comp._f26ac_)) || (comp._f2a55_ && OldHydCylinders.ContainsKey(comp._f26ac_)))
                    {
                      if (comp._f2a55_)
                        moName = "Hyd.Actuator.CYL_CONF";
                      else
                        moName = "Pneu.Actuator.CYL_CONF";
                      comp._f261a_.MoName = moName;
                      if (comp._f261a_.Parameter == null)
                      {
                        var cylinderDescriptor = Kb._f2dee_(moName);
                        if (cylinderDescriptor != null)
                          comp._f261a_.Parameter = cylinderDescriptor._f3919_();
                      }
                      // PAL1, PAL2 and PAL3 then set the options and slots that reproduce those
                      // symbols.
                      if (comp._f26ac_ == "PAL1")
                      {
                        comp._f261a_.SetParameter("connector_left", true);
                        comp._f261a_.SetParameter("connector_right", false);
                        comp._f261a_.SetParameter("spring_right", true);
                      }
                      if (comp._f26ac_ == "PAL2")
                      {
                        comp._f261a_.SetParameter("damping_left", true);
                        comp._f261a_.SetParameter("damping_right", true);
                        comp._f2ac8_("DAMPING_ADJ_L", "T");
                      }
                      if (comp._f26ac_ == "PAL3")
                      {
                        comp._f261a_.SetParameter("damping_left", true);
                        comp._f261a_.SetParameter("damping_right", true);
                        comp._f261a_.SetParameter("rod_left", false);
                        comp._f261a_.SetParameter("rod_right", false);
                        comp._f261a_.SetParameter("cylNumber", 0);
                        comp._f2ac8_("COUPLING", "T");
                        comp._f2ac8_("SENSING", "T");
                      }

                    }
                }
                catch
                {
                }

                // old valves
                try
                {
                  // Only components still without a module are converted; the old symbol's entry
                  // in OldPneuValves or OldHydValves is a space-separated list of parts.
                  if (moName == null)
                    if (comp._f26ac_ != null)
                      if ((comp._f2a56_ && OldPneuValves.ContainsKey(comp._f26ac_)) || (comp._f2a55_ && OldHydValves.ContainsKey(comp._f26ac_)))
                      {
                        // Hydraulic valves get the prefix H on their new type name.
                        var isHydraulic = comp._f2a55_;
                        string[] valveParts = null;
                        string prefix = "";
                        if (isHydraulic)
                        {
                          moName = "Hyd.DirectionalValve";
                          valveParts = OldHydValves[comp._f26ac_].Split(' ');
                          prefix = "H";
                        }
                        else
                        {
                          moName = "Pneu.DirectionalValve";
                          valveParts = OldPneuValves[comp._f26ac_].Split(' ');
                        }

                        var valueClass = "";
                        var pinCount = 0;
                        Dictionary<string, string> bodymap = null;
                        // The first part starting B2 to B8 selects the body map, the pin-count
                        // module suffix and the type name, e.g. 'B4' on a hydraulic valve gives
                        // 'Hyd.DirectionalValve.FourPins' and 'HWV_4'.
                        foreach (var part in valveParts)
                        {
                          if (part.StartsWith("B2"))
                          {
                            bodymap = v2bodies;
                            moName += ".TwoPins";
                            comp._f26ac_ = prefix + "WV_2";
                            pinCount = 2;
                            break;
                          }
                          if (part.StartsWith("B3"))
                          {
                            bodymap = v3bodies;
                            moName += ".ThreePins";
                            comp._f26ac_ = prefix + "WV_3";
                            pinCount = 3;
                            break;
                          }
                          if (part.StartsWith("B4"))
                          {
                            bodymap = v4bodies;
                            moName += ".FourPins";
                            comp._f26ac_ = prefix + "WV_4";
                            pinCount = 4;
                            break;
                          }
                          if (part.StartsWith("B5"))
                          {
                            bodymap = v5bodies;
                            moName += ".FivePins";
                            comp._f26ac_ = prefix + "WV_5";
                            pinCount = 5;
                            break;
                          }
                          if (part.StartsWith("B6"))
                          {
                            bodymap = v6bodies;
                            moName += ".SixPins";
                            comp._f26ac_ = prefix + "WV_6";
                            pinCount = 6;
                            break;
                          }
                          if (part.StartsWith("B8"))
                          {
                            bodymap = v8bodies;
                            moName += ".EightPins";
                            comp._f26ac_ = prefix + "WV_8";
                            pinCount = 8;
                            break;
                          }
                        }
                        // The module name is set even when the library has no descriptor for it;
                        // the parameter set is replaced only when it has.
                        comp._f261a_.MoName = moName;
                        var valveDescriptor = Kb._f2dee_(moName);
                        if (valveDescriptor != null)
                          comp._f261a_.Parameter = valveDescriptor._f3919_();
                        int valueClassCounter = 1;
                        if (comp.Slots == null)
                          comp.Slots = new Dictionary<string, string>();
                        // Each part found as a value in the body map adds '(n<TAB>key) ' to the
                        // value class, with n counting from 1; actuator, pilot and spring parts
                        // become Slots entries or spring parameters.
                        foreach (var part in valveParts)
                        {
                          string key = "";
                          if (bodymap != null)
                          {
                            foreach (var k in bodymap.Keys)
                              if (bodymap[k] == part)
                              {
                                key = k;
                                valueClass += "(" + valueClassCounter + "\t" + key + ") ";
                                valueClassCounter++;
                                break;
                              }
                          }

                          if (part.StartsWith("AMECHL"))
                          {
                            var actuation = part;
                            // A mechanical actuator 3b becomes 3a when the DIR slot points away
                            // from its side.
                            if (actuation == "AMECHL3b" && comp.Slots.ContainsKey("DIR") && comp.Slots["DIR"] == "L->R")
                              actuation = "AMECHL3a";
                            comp.Slots.Add("ACTUATION_L_ME", actuation);
                          }
                          if (part.StartsWith("AMANL"))
                            comp.Slots.Add("ACTUATION_L_MA", part);
                          if (part.StartsWith("AEML"))
                            comp.Slots.Add("ACTUATION_L_EL_PN", part);
                          if (part.StartsWith("APNEUL"))
                            comp.Slots.Add("ACTUATION_L_EL_PN", part);
                          if (part.StartsWith("AMECHR"))
                          {
                            var actuation = part;
                            if (actuation == "AMECHR3b" && comp.Slots.ContainsKey("DIR") && comp.Slots["DIR"] == "R->L")
                              actuation = "AMECHR3a";
                            comp.Slots.Add("ACTUATION_R_ME", actuation);
                          }
                          if (part.StartsWith("AMANR"))
                            comp.Slots.Add("ACTUATION_R_MA", part);
                          if (part.StartsWith("AEMR"))
                            comp.Slots.Add("ACTUATION_R_EL_PN", part);
                          if (part.StartsWith("APNEUR"))
                            comp.Slots.Add("ACTUATION_R_EL_PN", part);
                          if (part.StartsWith("PLTL"))
                            comp.Slots.Add("PILOT_L", "T");
                          if (part.StartsWith("PLTR"))
                            comp.Slots.Add("PILOT_R", "T");
                          if (part.StartsWith("SPR"))
                            comp._f261a_.SetParameter("springR", true);
                          if (part.StartsWith("SPL"))
                            comp._f261a_.SetParameter("springL", true);
                        }

                        // reset settings
                        if (!comp.Slots.ContainsKey("POS_RESET"))
                          comp.Slots.Add("POS_RESET", "(2");
                        else if (comp.Slots["POS_RESET"] == "BLOCKED")
                          comp.Slots["POS_RESET"] = "(1";
                        else
                          comp.Slots["POS_RESET"] = "(2";
                        // POS_RESET is normalised before this line: missing or any other value
                        // gives '(2', BLOCKED gives '(1'. The value class loses its trailing
                        // space.
                        comp.Slots.Add("VALUECLASS", valueClass.Trim(" ".ToCharArray()));
                        // Fluid ports more than 12 units above or below the centre line are
                        // counted, with the highest Y and the highest X among them tracked; these
                        // decide the silencers and the vertical shift below.
                        var count = 0;
                        double minY = 0;
                        var maxY = -1000.0;
                        var maxX = -1000.0;
                        foreach (var conn in comp.GraphProps.Layers[0].Connectors)
                          if ((conn._f1d51_ == FTObject.MediumType.Pneumatic || conn._f1d51_ == FTObject.MediumType.Hydraulic) && (int)Math.Abs(Math.Round(conn.GraphProps._f2af3_.Y)) > 12)
                          {
                            count++;
                            if (conn.GraphProps._f2af3_.Y < minY)
                              minY = conn.GraphProps._f2af3_.Y;
                            if (conn.GraphProps._f2af3_.Y > maxY)
                              maxY = conn.GraphProps._f2af3_.Y;
                            if (conn.GraphProps._f2af3_.X > maxX)
                              maxX = conn.GraphProps._f2af3_.X;
                          }

                        // A pneumatic three-port valve with fewer such ports than pins gets a
                        // silencer port 12 units right of the rightmost one, in the top row.
                        if (!isHydraulic && pinCount == 3 && count < pinCount)
                        {
                          var silencer = new FTConnector(FTObject.MediumType.Pneumatic);
                          silencer.GraphProps.extent = new SizeD(10, 10);
                          silencer.GraphProps._f2af3_ = new PointD(maxX + 12, maxY);
                          comp.AddConnector(comp.GraphProps.Layers[0], silencer);
                          silencer._f2b04_ = FTConnector._f2b03_._e190_; // silencer
                          connectorsAdded = true;
                        }
                        // A five-port valve gets one silencer 12 units left of the rightmost port,
                        // swapped into connector position 2 while the old third connector moves to
                        // the end, and a second silencer at the rightmost X.
                        if (!isHydraulic && pinCount == 5 && count < pinCount)
                        {
                          var silencer = new FTConnector(FTObject.MediumType.Pneumatic);
                          silencer.GraphProps.extent = new SizeD(10, 10);
                          silencer.GraphProps._f2af3_ = new PointD(maxX - 12, maxY);
                          comp.AddConnector(comp.GraphProps.Layers[0], silencer);
                          silencer._f2b04_ = FTConnector._f2b03_._e190_; // silencer
                          var swapped = comp.GraphProps.Layers[0]._f286b_[2];
                          comp.GraphProps.Layers[0]._f286b_[2] = silencer;
                          comp.GraphProps.Layers[0]._f286b_[comp.GraphProps.Layers[0]._f288e_ - 1] = swapped;
                          // add another silencer
                          var silencer2 = new FTConnector(FTObject.MediumType.Pneumatic);
                          silencer2.GraphProps.extent = new SizeD(10, 10);
                          silencer2.GraphProps._f2af3_ = new PointD(maxX + 0, maxY);
                          comp.AddConnector(comp.GraphProps.Layers[0], silencer2);
                          silencer2._f2b04_ = FTConnector._f2b03_._e190_; // silencer
                          connectorsAdded = true;
                        }
                        // All layer-0 connectors are shifted so the top port row lands at Y 18,
                        // e.g. a highest Y of 24 gives -6.
                        int nr = 1;
                        var offsetY = 18 - maxY;
                        foreach (var conn in comp.GraphProps.Layers[0].Connectors)
                        {
                          // correct offset
                          conn.GraphProps._f2af3_.Y += offsetY;
                          // rename connectors for adapter elements
                          if (conn._f1d51_ == FTObject.MediumType.Pneumatic || conn._f1d51_ == FTObject.MediumType.Hydraulic)
                          {
                            // Fluid ports away from the centre line are renamed C1, C2 and so on
                            // in layer order; those near it become PL or PR by side.
                            if ((int)Math.Abs(Math.Round(conn.GraphProps._f2af3_.Y)) > 12)
                            {
                              conn._f2b08_ = "C" + nr;
                              nr++;
                            }
                            else
                            {
                              if (conn.GraphProps._f2af3_.X < 0)
                                conn._f2b08_ = "PL";
                              else
                                conn._f2b08_ = "PR";
                            }
                          }

                          // _e1d6_ connectors become ML or MR and _e1d4_ connectors EL or ER by
                          // side.
                          if (conn._f1d51_ == FTObject.MediumType._e1d6_)
                          {
                            if (conn.GraphProps._f2af3_.X < 0) conn._f2b08_ = "ML";
                            else conn._f2b08_ = "MR";
                          }
                          if (conn._f1d51_ == FTObject.MediumType._e1d4_)
                          {
                            if (conn.GraphProps._f2af3_.X < 0) conn._f2b08_ = "EL";
                            else conn._f2b08_ = "ER";
                          }
                        }
                      }
                }
                catch
                {
                  // A failure anywhere in the valve conversion clears moName, which also skips the
                  // module-specific updates below.
                  moName = null;
                }

                // update standard 5-stations valve connections
                if (comp._f2a2d_ && comp._f261a_.MoName.Contains("FivePins"))
                {
                  // Standard five-port valves (_f2a2d_) have ports C1 to C5 laid out from C1's X
                  // and C3's Y.
                  var f51 = comp._f2ae4_("C1");
                  var f52 = comp._f2ae4_("C2");
                  var f53 = comp._f2ae4_("C3");
                  var f54 = comp._f2ae4_("C4");
                  var f55 = comp._f2ae4_("C5");
                  var xpos = f51.GraphProps._f2af3_.X;
                  var ypos = f53.GraphProps._f2af3_.Y;
                  // C1 and C2 sit 36 units above C3, and C2 to C5 lie on a 12-unit grid, e.g. C1
                  // at X 0 puts C4 at 12 and C2 and C5 at 24.
                  f51.GraphProps._f2af3_.Y = ypos - 36;
                  f52.GraphProps._f2af3_.Y = ypos - 36;
                  f52.GraphProps._f2af3_.X = xpos + 24;
                  f53.GraphProps._f2af3_.X = xpos;
                  f54.GraphProps._f2af3_.X = xpos + 12;
                  f55.GraphProps._f2af3_.X = xpos + 24;
                }


                // old -> new version of some function modules
                if (SharedResources._f2533_ != null && SharedResources._f2535_ != null && SharedResources._f2536_ != null && moName != null)
                {
                  var moDescriptor = Kb._f2dee_(moName);
                  if (moName.StartsWith("Pneu.Actuator.CYL_CONF"))
                  {
                    _f2ee0_(comp, SharedResources._f2533_, circuit); // helper to grep and place new graphics
                    // reduce diameters if piloted pneumatic cylinder with more than one cylinder
                    if (comp._f261a_._f2a09_("cylNumber", out int cylNumber) && cylNumber > 1
                        && comp._f261a_._f2a08_("d_piston", out double dPiston) && comp._f261a_._f2a08_("d_rod", out double dRod))
                    {
                      // With n cylinders both diameters are divided by the square root of n, so
                      // the n pistons together keep the area of the stored diameter, e.g. 40 with
                      // n = 4 gives 20.
                      dPiston /= Math.Sqrt(cylNumber);
                      dRod /= Math.Sqrt(cylNumber);
                      comp._f261a_.SetParameter("d_piston", dPiston);
                      comp._f261a_.SetParameter("d_rod", dRod);
                    }
                  }
                  else if (moName.StartsWith("Hyd.Actuator.CYL_CONF"))
                  {
                    var forceProfile = comp._f261a_.GetStringParameter("F_var_ex");
                    // An empty or '{0, 0}' force profile switches the cylinder to constant force.
                    if (string.IsNullOrEmpty(forceProfile) || forceProfile == "{0, 0}")
                      comp._f261a_.SetParameter("use_F_const", true);
                    _f2ee0_(comp, SharedResources._f2534_, circuit);
                    if (comp._f261a_._f2a09_("cylNumber", out int cylNumber) && cylNumber > 1
                        && comp._f261a_._f2a08_("d_piston", out double dPiston) && comp._f261a_._f2a08_("d_rod", out double dRod))
                    {
                      dPiston /= Math.Sqrt(cylNumber);
                      dRod /= Math.Sqrt(cylNumber);
                      comp._f261a_.SetParameter("d_piston", dPiston);
                      comp._f261a_.SetParameter("d_rod", dRod);
                    }
                  }
                  else if (moName.StartsWith("Pneu.DirectionalValve"))
                    _f2ef0_(comp, SharedResources._f2535_, circuit); // helper to grep and place new graphics
                  else if (moName.StartsWith("Hyd.DirectionalValve"))
                    _f2ef0_(comp, SharedResources._f2536_, circuit); // helper to grep and place new graphics
                  else if (moName.StartsWith("Pneu.Proportional.MPYE"))
                  {
                    if (comp._f2ac6_ == null)
                      comp._f2ac6_ = new FTComponent._c134_();
                    // Marks the component as a proportional valve.
                    comp._f2ac6_._fe85_ = "proportional-valve";
                    // Only an S connector of medium _e1d7_ or _e1d4_ is treated as the valve coil;
                    // here its _c144_ is created before _f2ed7_ fills it.
                    var slide = comp._f2ae4_("S");
                    if (slide != null && (slide._f1d51_ == FTObject.MediumType._e1d7_ || slide._f1d51_ == FTObject.MediumType._e1d4_))
                    {
                      if (slide._f2b00_ == null)
                        slide._f2b00_ = new FTConnector._c144_();
                      _f2ed7_(comp, moDescriptor, slide);    // add _f2b00_ from descriptor info
                      // With more than one layer, the coil moves from layer 0 to layer 1, which
                      // becomes the visible 'Slide' layer driven by PIC_DV_x times 36.
                      if (comp.GraphProps.Layers.Length > 1)
                      {
                        comp.GraphProps.Layers[0]._f4d9_(slide);
                        comp.GraphProps.Layers[1].AddConnector(slide);
                        comp.GraphProps.Layers[1].name = "Slide";
                        comp.GraphProps.Layers[1].visible = true;
                        comp.GraphProps.Layers[1].Animations = new GraphicsLayer._c12d_();
                        comp.GraphProps.Layers[1].Animations._f279b_._f279a_ = "PIC_DV_x";
                        comp.GraphProps.Layers[1].Animations._f279b_.Multiplier = 36;
                      }
                    }
                  }
                  else if (moName.StartsWith("Hyd.Proportional.PressureReliefValve") || moName.StartsWith("Hyd.Proportional.PressureReducingValvePiloted") || moName.StartsWith("Hyd.Supply.PumpProportional"))
                  {
                    if (comp._f2ac6_ == null)
                      comp._f2ac6_ = new FTComponent._c134_();
                    comp._f2ac6_._fe85_ = "proportional-valve";
                    var slide = comp._f2ae4_("S");
                    if (slide != null && (slide._f1d51_ == FTObject.MediumType._e1d7_ || slide._f1d51_ == FTObject.MediumType._e1d4_))
                    {
                      _f2ed7_(comp, moDescriptor, slide);    // add _f2b00_ from descriptor info
                      // Here the default target and description are set only when _f2ed7_ left
                      // none; layer 1 keeps its name and animation.
                      if (slide._f2b00_ == null)
                      {
                        slide._f2b00_ = new FTConnector._c144_();
                        slide._f2b00_._f8e1_ = "prop-solenoid-valve-coil-target";
                        slide._f2b00_.description = "~ElectricPropValveActuation";
                      }
                      if (comp.GraphProps.Layers.Length > 1)
                      {
                        comp.GraphProps.Layers[0]._f4d9_(slide);
                        comp.GraphProps.Layers[1].AddConnector(slide);
                      }
                    }
                  }
                  else if (moName.StartsWith("Hyd.Proportional.ThrottleValve"))
                  {
                    // As above with the default coil target, plus the Slide layer driven by PIC_x
                    // times 24.
                    if (comp._f2ac6_ == null)
                      comp._f2ac6_ = new FTComponent._c134_();
                    comp._f2ac6_._fe85_ = "proportional-valve";
                    var slide = comp._f2ae4_("S");
                    if (slide != null && (slide._f1d51_ == FTObject.MediumType._e1d7_ || slide._f1d51_ == FTObject.MediumType._e1d4_))
                    {
                      _f2ed7_(comp, moDescriptor, slide);    // add _f2b00_ from descriptor info
                      if (slide._f2b00_ == null)
                      {
                        slide._f2b00_ = new FTConnector._c144_();
                        slide._f2b00_._f8e1_ = "prop-solenoid-valve-coil-target";
                        slide._f2b00_.description = "~ElectricPropValveActuation";
                      }
                      if (comp.GraphProps.Layers.Length > 1)
                      {
                        comp.GraphProps.Layers[0]._f4d9_(slide);
                        comp.GraphProps.Layers[1].AddConnector(slide);
                        comp.GraphProps.Layers[1].name = "Slide";
                        comp.GraphProps.Layers[1].visible = true;
                        comp.GraphProps.Layers[1].Animations = new GraphicsLayer._c12d_();
                        comp.GraphProps.Layers[1].Animations._f279b_._f279a_ = "PIC_x";
                        comp.GraphProps.Layers[1].Animations._f279b_.Multiplier = 24;
                      }
                    }
                  }
                  else if (moName.StartsWith("Hyd.Proportional.DirectionalValve43_02"))
                  {
                    if (comp._f2ac6_ == null)
                      comp._f2ac6_ = new FTComponent._c134_();
                    comp._f2ac6_._fe85_ = "proportional-valve";
                    var slide = comp._f2ae4_("S");
                    if (slide != null && (slide._f1d51_ == FTObject.MediumType._e1d7_ || slide._f1d51_ == FTObject.MediumType._e1d4_))
                    {
                      _f2ed7_(comp, moDescriptor, slide);    // add _f2b00_ from descriptor info
                      if (slide._f2b00_ == null)
                      {
                        // This valve's coil default target differs from the other proportional
                        // valves.
                        slide._f2b00_ = new FTConnector._c144_();
                        slide._f2b00_._f8e1_ = "solenoid-coil-clpc-target";
                        slide._f2b00_.description = "~ProportionalValveSolenoidPositionControlled";
                      }
                      if (comp.GraphProps.Layers.Length > 1)
                      {
                        comp.GraphProps.Layers[0]._f4d9_(slide);
                        comp.GraphProps.Layers[1].AddConnector(slide);
                        comp.GraphProps.Layers[1].name = "Slide";
                        comp.GraphProps.Layers[1].visible = true;
                        comp.GraphProps.Layers[1].Animations = new GraphicsLayer._c12d_();
                        comp.GraphProps.Layers[1].Animations._f279b_._f279a_ = "PIC_x";
                        comp.GraphProps.Layers[1].Animations._f279b_.Multiplier = 24;
                      }
                    }
                  }
                  else if (moName.StartsWith("Hyd.Proportional.DirectionalValve43_01"))
                  {
                    if (comp._f2ac6_ == null)
                      comp._f2ac6_ = new FTComponent._c134_();
                    comp._f2ac6_._fe85_ = "proportional-valve";
                    var s1 = comp._f2ae4_("Y1"); // second solenoid
                    var s2 = comp._f2ae4_("Y2");
                    // Both solenoids Y1 and Y2 must exist, and only Y1's medium is checked; each
                    // gets the default target if _f2ed7_ set none, and both move to the Slide
                    // layer.
                    if (s1 != null && s2 != null)
                      if (s1._f1d51_ == FTObject.MediumType._e1d7_ || s1._f1d51_ == FTObject.MediumType._e1d4_)
                      {
                        _f2ed7_(comp, moDescriptor, s1);
                        if (s1._f2b00_ == null)
                        {
                          s1._f2b00_ = new FTConnector._c144_();
                          s1._f2b00_._f8e1_ = "prop-solenoid-valve-coil-target";
                          s1._f2b00_.description = "~ElectricPropValveActuation";
                        }
                        _f2ed7_(comp, moDescriptor, s2);
                        if (s2._f2b00_ == null)
                        {
                          s2._f2b00_ = new FTConnector._c144_();
                          s2._f2b00_._f8e1_ = "prop-solenoid-valve-coil-target";
                          s2._f2b00_.description = "~ElectricPropValveActuation";
                        }
                        if (comp.GraphProps.Layers.Length > 1)
                        {
                          comp.GraphProps.Layers[0]._f4d9_(s1);
                          comp.GraphProps.Layers[0]._f4d9_(s2);
                          comp.GraphProps.Layers[1].AddConnector(s1);
                          comp.GraphProps.Layers[1].AddConnector(s2);
                          comp.GraphProps.Layers[1].name = "Slide";
                          comp.GraphProps.Layers[1].visible = true;
                          comp.GraphProps.Layers[1].Animations = new GraphicsLayer._c12d_();
                          comp.GraphProps.Layers[1].Animations._f279b_._f279a_ = "PIC_x";
                          comp.GraphProps.Layers[1].Animations._f279b_.Multiplier = 24;
                        }
                      }
                  }

                  // reorder mechanical connector ids (PIC_x condition depends on ids)
                  foreach (FTConnector conn in comp)
                    _f2ed6_(conn, connectedComps);
                }
              }
              catch
              {
              }
            }

            // Silencer ports were added above, so the graphics are compiled again.
            if (connectorsAdded)
              FTCircuit._f247f_(circuit);

            foreach (var comp in circuit)
            {
              try
              {
                if (comp._f26ac_ != null)
                  if (comp._f26ac_ == "TimerOpenP")
                  {
                    // For TimerOpenP the third connector of layer 0 moves into a new layer 'con'
                    // appended after the existing layers.
                    var timerLayers = new List<GraphicsLayer>();
                    timerLayers.AddRange(comp.GraphProps.Layers);
                    var timerConnector = comp.GraphProps.Layers[0].Connectors[2];
                    comp.GraphProps.Layers[0]._f4d9_(timerConnector);
                    var conLayer = new GraphicsLayer();
                    timerLayers.Add(conLayer);
                    conLayer.name = "con";
                    conLayer.AddConnector(timerConnector);
                    comp.GraphProps.Layers = timerLayers.ToArray();
                  }
              }
              catch
              {
              }
            }

            // remove unused blind caps from old old valve states
            foreach (var comp in circuit)
              try
              {
                if (comp._f26ac_ != null)
                  if (comp._f26ac_ == "PVWPV_DXF")
                  {
                    // Hidden connectors are collected first and then passed to _f4d9_ on layer 0,
                    // because the component cannot be changed while it is enumerated.
                    var hiddenConnectors = new List<FTConnector>();
                    foreach (FTConnector conn in comp)
                      if (!conn.GraphProps.visible)
                        hiddenConnectors.Add(conn);
                    foreach (var conn in hiddenConnectors)
                      comp.GraphProps.Layers[0]._f4d9_(conn);

                    // regroup layers (valves have an additional mechanical layer in v3.3
                    var regrouped = new List<GraphicsLayer>();
                    // Layer 1 becomes the static layer and receives connectors 0 to 2 of layer 0;
                    // all five connector references and both primitives are read before anything
                    // is taken off, since taking items off shifts the indices.
                    var staticLayer = comp.GraphProps.Layers[1];
                    staticLayer.name = "StaticLayer";
                    var c1 = comp.GraphProps.Layers[0].Connectors[0];
                    var c2 = comp.GraphProps.Layers[0].Connectors[1];
                    var c3 = comp.GraphProps.Layers[0].Connectors[2];
                    var pilot = comp.GraphProps.Layers[0].Connectors[3];
                    var selector = comp.GraphProps.Layers[0].Connectors[4];
                    comp.GraphProps.Layers[0]._f4d9_(c1);
                    comp.GraphProps.Layers[0]._f4d9_(c2);
                    comp.GraphProps.Layers[0]._f4d9_(c3);

                    // Primitives 3 and 4 are passed to _f28bc_ on the static layer; primitive 4 is
                    // appended to layer 0, primitive 3 is not re-added.
                    var prim3 = staticLayer.Primitives[3];
                    var prim4 = staticLayer.Primitives[4];
                    staticLayer._f28bc_(prim3);
                    staticLayer._f28bc_(prim4);
                    var bodyPrims = new List<GraphicsLayer.Primitive>(comp.GraphProps.Layers[0].Primitives);
                    bodyPrims.Add(prim4);
                    comp.GraphProps.Layers[0].SetPrimitives(bodyPrims.ToArray());

                    // The three fluid ports become C1 to C3, the remaining two PL and SEL, and
                    // layer 0 becomes the BODY layer driven by PIC_x times 24.
                    staticLayer.AddConnector(c1);
                    staticLayer.AddConnector(c2);
                    staticLayer.AddConnector(c3);
                    c1._f2b08_ = "C1";
                    c2._f2b08_ = "C2";
                    c3._f2b08_ = "C3";
                    pilot._f2b08_ = "PL";
                    selector._f2b08_ = "SEL";
                    comp.GraphProps.Layers[0].name = "BODY";
                    comp.GraphProps.Layers[0].Animations = new GraphicsLayer._c12d_();
                    comp.GraphProps.Layers[0].Animations._f279b_._f279a_ = "PIC_x";
                    comp.GraphProps.Layers[0].Animations._f279b_.Multiplier = 24;
                    regrouped.AddRange(comp.GraphProps.Layers);
                  }
              }
              catch
              {
              }


            // Components whose type name contains CylADVUP keep layer 0 as the static layer and
            // split layer 1 into two piston-rod layers; layer 1 and any later layers are dropped.
            foreach (FTComponent comp in circuit)
              if (!string.IsNullOrEmpty(comp._f261a_.MoName))
                if ((object)comp._f26ac_ != null && comp._f26ac_.Contains("CylADVUP"))
                {
                  // regroup layers
                  var regrouped = new List<GraphicsLayer>();
                  comp.GraphProps.Layers[0].name = "StaticLayer";
                  regrouped.Add(comp.GraphProps.Layers[0]);
                  var prims = comp.GraphProps.Layers[1].Primitives;
                  var rod1 = new GraphicsLayer();
                  // Primitives 10 to 14 form PistonRod1, driven by PIC_x1 times 22.5 with
                  // reference X -1.5.
                  var rod1Prims = new GraphicsLayer.Primitive[5];
                  rod1Prims[0] = prims[10];
                  rod1Prims[1] = prims[11];
                  rod1Prims[2] = prims[12];
                  rod1Prims[3] = prims[13];
                  rod1Prims[4] = prims[14];
                  rod1.name = "PistonRod1";
                  rod1.Animations = new GraphicsLayer._c12d_();
                  rod1.Animations._f279b_._f279a_ = "PIC_x1";
                  rod1.Animations._f279b_.Multiplier = 45 / 2.0;
                  rod1.reference_x = -1.5;
                  rod1.AddPrimitives(rod1Prims);
                  regrouped.Add(rod1);

                  // Primitives 15 to 18 form PistonRod2, driven by PIC_x times 45 with reference X
                  // -4.
                  var rod2 = new GraphicsLayer();
                  var rod2Prims = new GraphicsLayer.Primitive[4];
                  rod2Prims[0] = prims[15];
                  rod2Prims[1] = prims[16];
                  rod2Prims[2] = prims[17];
                  rod2Prims[3] = prims[18];
                  rod2.name = "PistonRod2";
                  rod2.Animations = new GraphicsLayer._c12d_();
                  rod2.Animations._f279b_._f279a_ = "PIC_x";
                  rod2.Animations._f279b_.Multiplier = 45;
                  rod2.reference_x = -4;
                  // correct offset to simulate new rod length
                  if (comp._f261a_._f2a08_("xMax", out double xmax) && comp._f261a_._f2a08_("xStart1", out double xstart1) && comp._f261a_._f2a08_("xStart", out double xstart))
                  {
                    // Both rod offsets use 45 times their start position over xMax, e.g. start 0.1
                    // with xMax 0.2 gives 22.5; without all three parameters they keep their
                    // defaults.
                    rod1._f3dc_ = (rod2.Animations._f279b_.Multiplier * xstart1) / xmax;
                    rod2._f3dc_ = (rod2.Animations._f279b_.Multiplier * xstart) / xmax;
                  }
                  rod2.AddPrimitives(rod2Prims);
                  regrouped.Add(rod2);

                  comp.GraphProps.Layers = regrouped.ToArray();
                }

            // Label components created in the loop below are collected here and added to circuit
            // after it.
            var labelComponents = new List<FTComponent>();
            foreach (FTComponent comp in circuit)
              if (!string.IsNullOrEmpty(comp._f261a_.MoName))
              {
                // clean compressed semi rot motors
                if (comp._f261a_.MoName.Contains("Actuator.SemiRotaryMotor") && comp._f261a_._f2a08_("xStart", out var fxstart) && fxstart > 0.9 && comp._f261a_._f2a08_("xMax", out double f35))
                {
                  // Semi-rotary motors whose xStart exceeds 0.9 get xStart, x21 and x22 set to
                  // xMax.
                  comp._f261a_.SetParameter("xStart", f35);
                  comp._f261a_.SetParameter("x21", f35);
                  comp._f261a_.SetParameter("x22", f35);
                }
                if (comp._f2a26_)    // symbols with labels
                {
                  // Components flagged _f2a26_ get label components for label1 and label2 from
                  // _f2ea3_ when it returns one.
                  var f1 = _f2ea3_(comp, "label1");
                  if (f1 != null)
                    labelComponents.Add(f1);
                  var f2 = _f2ea3_(comp, "label2");
                  if (f2 != null)
                    labelComponents.Add(f2);
                  // reorder layers: circle on left side without mechanical parts
                  var reordered = new List<GraphicsLayer>();
                  // The layers become layer 0, a hidden Indicator layer, and for hydraulic modules
                  // a static layer with two triangles; every other layer is dropped.
                  reordered.Add(comp.GraphProps.Layers[0]);

                  var mc = new GraphicsLayer();
                  mc.name = "Indicator";
                  mc.Animations = new GraphicsLayer._c12d_();
                  mc.Animations.Rotation._f279a_ = "PIC_x";
                  mc.Animations.Rotation.Multiplier = -180;
                  mc.visible = false;
                  mc.reference_x = -4;
                  var dp = new GraphicsLayer.Primitive[1];
                  // The indicator is a filled circle of radius 3 at (0,-15), rotated by PIC_x
                  // times -180.
                  dp[0]._f27b2_(new PointD(0, -15), 3, SharedResources._f252d_, Color.Black, Color.Black, LineStyle.STY_STDLINE, true);
                  mc.AddPrimitives(dp);
                  reordered.Add(mc);
                  if (comp._f261a_.MoName.Contains("Hyd."))
                  {
                    var mc2 = new GraphicsLayer();
                    mc2.name = "StaticLayer";
                    dp = new GraphicsLayer.Primitive[2];
                    // Two open triangles are drawn; the second is the first moved 18 units along
                    // Y.
                    var o1 = new PointD(-4.5, -14);
                    var o2 = new PointD(1.5, -9);
                    var o3 = new PointD(-4.5, -4);
                    var cl1 = Color.Transparent;
                    var cl2 = Color.Black;
                    dp[0]._f27af_(new[] { o1, o2, o3 }, SharedResources._f252d_, cl1, cl2, LineStyle.STY_STDLINE, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE);
                    o1.Offset(0, 18);
                    o2.Offset(0, 18);
                    o3.Offset(0, 18);
                    dp[1]._f27af_(new[] { o1, o2, o3 }, SharedResources._f252d_, cl1, cl2, LineStyle.STY_STDLINE, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE);
                    mc2.AddPrimitives(dp);
                    reordered.Add(mc2);
                  }
                  comp.GraphProps.Layers = reordered.ToArray();
                }
              }
            circuit.AddRange(labelComponents);

            // for KI-simulator: add .Pos connectors to digital connected analog measurment modules
            foreach (FTComponent comp in circuit)
              if (!string.IsNullOrEmpty(comp._f261a_.MoName))
              {
                // Both digital modules get a 'con_line' layer with a line from connector A's
                // position to X -12 for the switch or +12 for the output, at the same Y.
                if (comp._f261a_.MoName == "Digital.Logo.Switch")
                {
                  var con = comp._f2ae4_("A");
                  comp.GraphProps.AddLayer("con_line");
                  var layer = comp.GraphProps._f274a_("con_line");
                  var g = new GraphicsLayer.Primitive[1];
                  var x = con.GraphProps._f2af3_.X;
                  var y = con.GraphProps._f2af3_.Y;
                  g[0].AddLine(x, y, -12, y, SharedResources._f252d_, Color.Black, LineStyle.STY_STDLINE, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE);
                  layer.SetPrimitives(g);
                  // The line is hidden when connector A has a label.
                  if (!string.IsNullOrEmpty(con.label))
                    layer.visible = false;
                }
                if (comp._f261a_.MoName == "Digital.Logo.OutputQ")
                {
                  var con = comp._f2ae4_("A");
                  comp.GraphProps.AddLayer("con_line");
                  var layer = comp.GraphProps._f274a_("con_line");
                  var g = new GraphicsLayer.Primitive[1];
                  var x = con.GraphProps._f2af3_.X;
                  var y = con.GraphProps._f2af3_.Y;
                  g[0].AddLine(x, y, 12, y, SharedResources._f252d_, Color.Black, LineStyle.STY_STDLINE, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE);
                  layer.SetPrimitives(g);
                  if (!string.IsNullOrEmpty(con.label))
                    layer.visible = false;
                }
              }

            // for KI-simulator: add new Switch Symbol per component
            foreach (FTComponent comp in circuit)
              if (!string.IsNullOrEmpty(comp._f261a_.MoName))
                if (comp._f261a_.MoName == "ET.IO.DDEOut" || comp._f261a_.MoName == "ET.IO.DDEIn" || comp._f261a_.MoName == "ET.IO.FluidsimInAnalog" || comp._f261a_.MoName == "ET.IO.FluidsimOutAnalog")
                  _f2ed8_(comp);

            foreach (FTComponent comp in circuit)
              if (!string.IsNullOrEmpty(comp._f261a_.MoName))
              {
                // adapt grafics - re-arrange fluid lines
                if (comp._f261a_.MoName == "ET.Source.Pot24V_ladder")
                {
                  // In every layer the 24V ladder source keeps only primitives 0 and 3, and the 0V
                  // source below only primitives 0 and 1.
                  foreach (var g in comp.GraphProps.Layers)
                  {
                    var z = 0;
                    var p = new List<GraphicsLayer.Primitive>();
                    foreach (var ss in g.Primitives)
                    {
                      if (z == 0 || z == 3)
                        p.Add(ss);
                      z++;
                    }
                    g.SetPrimitives(p);
                  }
                }
                if (comp._f261a_.MoName == "ET.Source.Pot0V_ladder")
                {
                  foreach (var g in comp.GraphProps.Layers)
                  {
                    var z = 0;
                    var p = new List<GraphicsLayer.Primitive>();
                    foreach (var ss in g.Primitives)
                    {
                      if (z == 0 || z == 1)
                        p.Add(ss);
                      z++;
                    }
                    g.SetPrimitives(p);
                  }
                }
              }

            // display visibility of main amplifier modules
            foreach (FTComponent comp in circuit)
              if (!string.IsNullOrEmpty(comp._f261a_.MoName))
              {
                // Components flagged _f2a31_ get their five default layers renamed to waveform
                // names in order.
                if (comp._f2a31_)
                {
                  foreach (var g in comp.GraphProps.Layers)
                  {
                    if (g.name == "default")
                      g.name = "AC_square";
                    else if (g.name == "default1")
                      g.name = "AC_sinusoid";
                    else if (g.name == "default2")
                      g.name = "AC_triangular";
                    else if (g.name == "default3")
                      g.name = "DC";
                    else if (g.name == "default4")
                      g.name = "Profile";
                  }

                  // With fewer than four layers, hidden clones of the template's DC and Profile
                  // layers are appended, each offset by minus its reference point.
                  if (comp.GraphProps.Layers.Length < 4)
                  {
                    var extended = new List<GraphicsLayer>();
                    extended.AddRange(comp.GraphProps.Layers);
                    foreach (var layer in SharedResources._f2537_.GraphProps.Layers)
                      if (layer.name.StartsWith("DC") || layer.name.StartsWith("Profile"))
                      {
                        GraphicsLayer l2 = layer.Clone(true, true);
                        l2._f2855_(-l2.reference_x, -l2.reference_y);
                        extended.Add(l2);
                        l2.visible = false;
                      }
                    comp.GraphProps.Layers = extended.ToArray();
                  }
                  // The stored waveForm is raised by one, e.g. 0 becomes 1.
                  if (comp._f261a_._f2a09_("waveForm", out var waveForm))
                    comp._f261a_.SetParameter("waveForm", waveForm + 1);
                }
              }

            // final connector corrections
            foreach (FTComponent comp in circuit)
            {
              try
              {
                // _f2984_ runs with the library on every component; a failure on one component
                // does not stop the others.
                comp._f2984_(Kb, 1, false);
                // Components flagged _f2a2f_ are taken out of the parts list.
                if (comp._f2a2f_)
                  comp._f64d_ = false;   // parameterisation banner
              }
              catch
              {
              }
            }

            // KI-Simulator: add inputs (set values) and outputs (measure values)
            var labelCircuit = new FTCircuit.ComponentList<FTComponent>();
            Dictionary<long, int> switchNumbers = new Dictionary<long, int>(); // connector ID to IO switch number
            foreach (FTComponent comp in circuit)
            {
              try
              {
                if (comp._f261a_.MoName != null)
                {
                  var moDescriptor = Kb._f2dee_(comp._f261a_.MoName);
                  if (moDescriptor != null)
                  {
                    // For each connector of a component whose module is in the library: gate
                    // numbers, designations and label offsets.
                    foreach (FTConnector conn in comp)
                    {
                      // 'gate_num' entries of the form 'ident:number' record the number under the
                      // connector's ID for the connector whose ident matches.
                      var gateNumbers = moDescriptor._f2de9_("gate_num", false);
                      if (gateNumbers != null && gateNumbers.values.Count > 0)
                      {
                        for (var ix = 0; ix < gateNumbers.values.Count; ++ix)
                        {
                          if (gateNumbers.values[ix] is string)
                          {
                            var entry = (string)gateNumbers.values[ix];
                            var pair = entry.Split(':');
                            if (pair.Length == 2)
                            {
                              if (conn._f2b08_ == pair[0])
                              {
                                switchNumbers.Add(conn.ID, Int32.Parse(pair[1]));
                                break;
                              }
                            }
                          }
                        }
                      }

                      // Connectors without a designation get one: the hydraulic directional valves
                      // and four pressure valves use fixed tables by ident, e.g. FourPins C3 gives
                      // P; all other modules use 'default-id' entries of the form
                      // 'ident:designation'.
                      if (conn.designation == null)
                      {
                        if (moDescriptor.name == "Hyd.DirectionalValve.TwoPins")
                        {
                          if (conn._f2b08_ == "C1")
                            conn.designation = "A";
                          else if (conn._f2b08_ == "C2")
                            conn.designation = "P";
                        }
                        else if (moDescriptor.name == "Hyd.DirectionalValve.ThreePins")
                        {
                          if (conn._f2b08_ == "C1")
                            conn.designation = "A";
                          else if (conn._f2b08_ == "C2")
                            conn.designation = "P";
                          else if (conn._f2b08_ == "C3")
                            conn.designation = "T";

                        }
                        else if (moDescriptor.name == "Hyd.DirectionalValve.FourPins")
                        {
                          if (conn._f2b08_ == "C1")
                            conn.designation = "A";
                          else if (conn._f2b08_ == "C2")
                            conn.designation = "B";
                          else if (conn._f2b08_ == "C3")
                            conn.designation = "P";
                          else if (conn._f2b08_ == "C4")
                            conn.designation = "T";

                        }
                        else if (moDescriptor.name == "Hyd.DirectionalValve.FivePins")
                        {
                          // Five-port valves name C4 'A' and C1 to C3 'B' to 'D', following the
                          // port layout set earlier.
                          if (conn._f2b08_ == "C1")
                            conn.designation = "B";
                          else if (conn._f2b08_ == "C2")
                            conn.designation = "C";
                          else if (conn._f2b08_ == "C3")
                            conn.designation = "D";
                          else if (conn._f2b08_ == "C4")
                            conn.designation = "A";
                          else if (conn._f2b08_ == "C5")
                            conn.designation = "E";

                        }
                        else if (moDescriptor.name == "Hyd.DirectionalValve.SixPins")
                        {
                          if (conn._f2b08_ == "C1")
                            conn.designation = "B";
                          else if (conn._f2b08_ == "C2")
                            conn.designation = "C";
                          else if (conn._f2b08_ == "C3")
                            conn.designation = "D";
                          else if (conn._f2b08_ == "C4")
                            conn.designation = "E";
                          else if (conn._f2b08_ == "C5")
                            conn.designation = "A";
                          else if (conn._f2b08_ == "C6")
                            conn.designation = "F";

                        }
                        else if (moDescriptor.name == "Hyd.DirectionalValve.EightPins")
                        {
                          if (conn._f2b08_ == "C1")
                            conn.designation = "B";
                          else if (conn._f2b08_ == "C2")
                            conn.designation = "C";
                          else if (conn._f2b08_ == "C3")
                            conn.designation = "D";
                          else if (conn._f2b08_ == "C4")
                            conn.designation = "E";
                          else if (conn._f2b08_ == "C5")
                            conn.designation = "F";
                          else if (conn._f2b08_ == "C6")
                            conn.designation = "A";
                          else if (conn._f2b08_ == "C7")
                            conn.designation = "G";
                          else if (conn._f2b08_ == "C8")
                            conn.designation = "H";
                        }
                        else if (moDescriptor.name == "Hyd.PressureValve.PressureRegulator3Way")
                        {
                          if (conn._f2b08_ == "A")
                            conn.designation = "A";
                          else if (conn._f2b08_ == "P")
                            conn.designation = "P";
                          else if (conn._f2b08_ == "T")
                            conn.designation = "T";
                        }
                        else if (moDescriptor.name == "Hyd.PressureValve.PressureSequenceValve02")
                        {
                          if (conn._f2b08_ == "P")
                            conn.designation = "P";
                          else if (conn._f2b08_ == "X")
                            conn.designation = "X";
                          else if (conn._f2b08_ == "A")
                            conn.designation = "A";
                        }
                        else if (moDescriptor.name == "Hyd.PressureValve.PressureReliefValvePiloted01")
                        {
                          if (conn._f2b08_ == "A")
                            conn.designation = "A";
                          else if (conn._f2b08_ == "B")
                            conn.designation = "B";
                        }
                        else if (moDescriptor.name == "Hyd.PressureValve.PressureReliefValve01")
                        {
                          if (conn._f2b08_ == "P") // ft3: C1
                            conn.designation = "P";
                          else if (conn._f2b08_ == "T") // ft3: C2
                            conn.designation = "T";
                        }
                        else
                        {
                          // Entries that are not strings or not a single 'key:value' pair are
                          // skipped.
                          var defaultIds = moDescriptor._f2de9_("default-id", false);
                          if (defaultIds != null && defaultIds.values.Count > 0)
                          {
                            for (int k = 0; k < defaultIds.values.Count; k++)
                            {
                              if (defaultIds.values[k] is string)
                              {
                                var entry = (string)defaultIds.values[k];
                                var pair = entry.Split(':');
                                if (pair.Length == 2)
                                {
                                  if (conn._f2b08_ == pair[0])
                                  {
                                    conn.designation = pair[1];
                                    break;
                                  }
                                }
                              }
                            }
                          }
                        }
                      }

                      // 'offset-x' entries of the form 'gate:offset' apply to connectors whose
                      // MoGateMapping matches: with no offset from the file the default is stored,
                      // otherwise it is added only for connectors flagged _f2b0a_, e.g. 3 from the
                      // file and default 4 give 7.
                      var xOffsets = moDescriptor._f2de9_("offset-x", false);
                      if (xOffsets != null && xOffsets.values.Count > 0)
                      {
                        for (int k = 0; k < xOffsets.values.Count; k++)
                        {
                          if (xOffsets.values[k] is string)
                          {
                            var entry = (string)xOffsets.values[k];
                            var pair = entry.Split(':');
                            if (pair.Length == 2)
                            {
                              if (conn.MoGateMapping == pair[0])
                              {
                                var offsetKey = comp.ID.ToString() + "." + conn.MoGateMapping;
                                var offset = int.Parse(pair[1]);
                                if (offsetsX.ContainsKey(offsetKey))
                                {
                                  if (conn._f2b0a_)
                                    offsetsX[offsetKey] = offsetsX[offsetKey] + offset;
                                  break;
                                }
                                else
                                {
                                  offsetsX.Add(offsetKey, offset);
                                  break;
                                }
                              }
                            }
                          }
                        }
                      }
                      // Vertical offsets follow the same rule as the horizontal ones.
                      var yOffsets = moDescriptor._f2de9_("offset-y", false);
                      if (yOffsets != null && yOffsets.values.Count > 0)
                      {
                        for (int k = 0; k < yOffsets.values.Count; k++)
                        {
                          if (yOffsets.values[k] is string)
                          {
                            var entry = (string)yOffsets.values[k];
                            var pair = entry.Split(':');
                            if (pair.Length == 2)
                            {
                              if (conn.MoGateMapping == pair[0])
                              {
                                var offsetKey = comp.ID.ToString() + "." + conn.MoGateMapping;
                                var offset = int.Parse(pair[1]);
                                if (offsetsY.ContainsKey(offsetKey))
                                {
                                  if (conn._f2b0a_)
                                    offsetsY[offsetKey] = offsetsY[offsetKey] + offset;
                                  break;
                                }
                                else
                                {
                                  offsetsY.Add(offsetKey, offset);
                                  break;
                                }
                              }
                            }
                          }
                        }
                      }
                    }

                  }
                }
              }
              catch
              {
              }

              // _f29b2_ creates label components for this component's connectors; the calls run
              // even when the block above failed.
              var labelComps = comp._f29b2_(8, true, 1, Kb);
              if (labelComps != null)
              {
                foreach (var labelComp in labelComps)
                {
                  // Each label starts centred, then moves by the stored offsets for '<component
                  // ID>.<gate>'.
                  labelComp.GraphProps.text_box._f2773_ = HorizontalAlign.Center;
                  labelComp.GraphProps.text_box._f2774_ = VerticalAlign.Center;
                  if (labelComp.OwnerObject != null)
                    if ((object)labelComp.OwnerObject is FTConnector)
                    {
                      var target = (object)labelComp.OwnerObject as FTConnector;
                      var offsetKey = target.component.ID.ToString() + "." + target.MoGateMapping.ToString();
                      var dx = 0;
                      var dy = 0;
                      if (offsetsX.ContainsKey(offsetKey))
                        dx = offsetsX[offsetKey];
                      if (offsetsY.ContainsKey(offsetKey))
                        dy = offsetsY[offsetKey];
                      // With both offsets 0, the label is placed 6 units beyond the connector's
                      // side and half its width plus 2 to the left or right, aligned away from the
                      // connector.
                      if (dx == 0 && dy == 0)
                      {
                        var pos = target.GetSide();
                        if (pos == FTConnector.Pos.Top || pos == FTConnector.Pos.Bottom)
                        {
                          dy += (pos == FTConnector.Pos.Top ? -6 : 6);
                          // Top and bottom connectors put the label left when the connector is at
                          // X 0 or less, or when the component has fewer than two connectors; e.g.
                          // a 20-wide label moves 12 units left and is right-aligned.
                          if (target.GraphProps._f2af3_.X <= 0 || target.component._f2ad8_ < 2)
                          {
                            dx += -(int)(labelComp.GraphProps.extent.Width / 2 + 2);
                            labelComp.GraphProps.text_box._f2773_ = HorizontalAlign.Right;
                          }
                          else
                          {
                            dx += (int)(labelComp.GraphProps.extent.Width / 2 + 2);
                            labelComp.GraphProps.text_box._f2773_ = HorizontalAlign.Left;
                          }
                        }
                        if (pos == FTConnector.Pos.Left)
                        {
                          dy += -6;
                          dx += -(int)(labelComp.GraphProps.extent.Width / 2 + 2);
                          labelComp.GraphProps.text_box._f2773_ = HorizontalAlign.Right;
                        }
                        if (pos == FTConnector.Pos.Right)
                        {
                          dy += -6;
                          dx += (int)(labelComp.GraphProps.extent.Width / 2 + 2);
                          labelComp.GraphProps.text_box._f2773_ = HorizontalAlign.Left;
                        }
                      }

                      double rotation = (int)Math.Round(comp.GraphProps.rotation);    // for rounding issues
                      if (dx != 0 || dy != 0)
                      {
                        // Offsets of 1024 or more in magnitude are fixed-point, e.g. 2048 gives 2.
                        dx = (int)(Math.Abs(dx) < 1024 ? dx : dx / 1024f);
                        dy = (int)(Math.Abs(dy) < 1024 ? dy : dy / 1024f);
                        // The offset is mirrored with the component's flips and then turned by its
                        // rounded rotation.
                        if (comp.GraphProps._f0_ < 0)
                          dx = -dx;
                        if (comp.GraphProps._f1_ < 0)
                          dy = -dy;
                        var offsetX = FTObject.RotateCoordinate(1, rotation, dx, dy);
                        var offsetY = FTObject.RotateCoordinate(0, rotation, dx, dy);
                        labelComp.GraphProps.origin.Offset(offsetX, offsetY);
                      }
                      // Labels of _e1d6_ connectors get a frame.
                      if (target._f1d51_ == FTObject.MediumType._e1d6_)
                        labelComp.GraphProps.text_box._f651_ = true;
                      // Labels of connectors flagged _f2b0a_ turn with the component, through
                      // _f29c5_.
                      if (target._f2b0a_)
                        labelComp.GraphProps.rotation = comp._f29c5_(comp.GraphProps.rotation);
                    }
                }
                labelCircuit.AddRange(labelComps);
              }

            }
            // Labels were collected apart because circuit was being enumerated while they were
            // made.
            circuit.AddRange(labelCircuit);
            // add missing fluid connection line type NV
            var valveCoils = new Dictionary<string, List<FTConnector>>();
            // valveCoils groups connectors by key through _f2ed9_: electric coils of directional
            // and proportional valves whose _c144_ is not _f2ae9_ are added here, contacts of
            // labelled devices further down.
            foreach (FTComponent valve in circuit)
              if (valve._f2ac6_ != null)
                if (valve._f2ac6_._fe85_ == "directional-valve" || valve._f2ac6_._fe85_ == "proportional-valve")
                {
                  foreach (FTConnector conn in valve)
                    if (conn._f1d51_ == FTObject.MediumType._e1d4_ || conn._f1d51_ == FTObject.MediumType._e1d7_)
                      if (conn._f2b00_ != null && !conn._f2b00_._f2ae9_)
                        _f2ed9_(valveCoils, conn);
                }

            foreach (FTComponent comp in circuit)
              if (comp._f261a_ != null && comp._f261a_.MoName != null)
              {
                // A CartridgeValveOpener01 with A_B below 1e-05 becomes the 02 variant: layer 0 is
                // hidden, layer 2 shown and A_B removed from the parameters.
                if (comp._f261a_.MoName == "Hyd.PressureValve.CartridgeValveOpener01" && comp._f261a_._f2a08_("A_B", out double areaRatio) && areaRatio < 1e-05)
                {
                  comp._f261a_.MoName = "Hyd.PressureValve.CartridgeValveOpener02";
                  comp._f26ac_ = "CartridgeValveOpenerH2";
                  comp.GraphProps.Layers[0].visible = false;
                  comp.GraphProps.Layers[2].visible = true;
                  comp._f261a_.Parameter.Remove("A_B");
                }
                if (comp._f261a_.MoName == "Hyd.Sensor.Flowmeter")
                {
                  // With more than one layer, _f274b_ is applied to layer 1.
                  if (comp.GraphProps.Layers.Length > 1)
                    comp.GraphProps._f274b_(comp.GraphProps.Layers[1]);
                  // With MEASURE_VOL T the flowmeter becomes its 03 variant and gains a five-point
                  // volume symbol on layer 0; the pneumatic flowmeter below is handled the same
                  // way.
                  if (comp.Slots != null && comp.Slots.ContainsKey("MEASURE_VOL") && comp.Slots["MEASURE_VOL"] == "T")
                  {
                    comp._f261a_.MoName = "Hyd.Sensor.Flowmeter03";
                    comp._f26ac_ = "FlowmeterH3";
                    var prims = new List<GraphicsLayer.Primitive>();
                    foreach (var prim in comp.GraphProps.Layers[0].Primitives)
                      prims.Add(prim);
                    var volumeSymbol = new GraphicsLayer.Primitive();
                    volumeSymbol._f27af_(new[] { new PointD(-5, 4), new PointD(-5, -4), new PointD(0, 0), new PointD(5, -4), new PointD(5, 4) }, SharedResources._f252d_, Color.Black, Color.Transparent, LineStyle.STY_STDLINE, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE);
                    prims.Add(volumeSymbol);
                    comp.GraphProps.Layers[0].SetPrimitives(prims);
                  }
                }
                if (comp._f261a_.MoName == "Pneu.Sensor.Flowmeter")
                {
                  if (comp.GraphProps.Layers.Length > 1)
                    comp.GraphProps._f274b_(comp.GraphProps.Layers[1]);
                  if (comp.Slots != null && comp.Slots.ContainsKey("MEASURE_VOL") && comp.Slots["MEASURE_VOL"] == "T")
                  {
                    comp._f261a_.MoName = "Pneu.Sensor.Flowmeter03";
                    comp._f26ac_ = "FlowmeterP3";
                    var prims = new List<GraphicsLayer.Primitive>();
                    foreach (var prim in comp.GraphProps.Layers[0].Primitives)
                      prims.Add(prim);
                    var volumeSymbol = new GraphicsLayer.Primitive();
                    volumeSymbol._f27af_(new[] { new PointD(-5, 4), new PointD(-5, -4), new PointD(0, 0), new PointD(5, -4), new PointD(5, 4) }, SharedResources._f252d_, Color.Black, Color.Transparent, LineStyle.STY_STDLINE, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE);
                    prims.Add(volumeSymbol);
                    comp.GraphProps.Layers[0].SetPrimitives(prims);
                  }
                }
              }

            // Components flagged _f2a2f_ have slots pos0 to pos5; a comma decimal is accepted.
            foreach (FTComponent comp in circuit)
              if (comp._f2a2f_ && comp.Slots != null)
              {
                for (int ix = 0; ix < 6; ix++)
                  if (comp.Slots.ContainsKey("pos" + ix.ToString()))
                  {
                    var posText = comp.Slots["pos" + ix.ToString()].Replace(",", ".");
                    if (double.TryParse(posText, NumberStyles.Float, enUS, out double pos))
                    {
                      // pos n is checked against parameters x(n+1)1 and x(n+1)2, and a position
                      // outside that range sets both, e.g. pos2 '0,5' with x31 = 0 and x32 = 0.3
                      // sets both to 0.5.
                      var lowName = "x" + (ix + 1).ToString() + "1";
                      var highName = "x" + (ix + 1).ToString() + "2";
                      comp._f261a_._f2a08_(lowName, out double low);
                      comp._f261a_._f2a08_(highName, out double high);
                      if (pos < low || pos > high)
                      {
                        comp._f261a_.SetParameter(lowName, pos);
                        comp._f261a_.SetParameter(highName, pos);
                      }
                    }
                  }
              }

            foreach (FTComponent comp in circuit)
              if (!string.IsNullOrEmpty(comp._f261a_.MoName))
              {
                // Components are also queued for contact creation with an empty label when their
                // descriptor has a _fe85_ and _f2ae9_ set, or when their module name starts with
                // one of the listed prefixes.
                var compDescriptor = Kb._f2df3_(comp._f26ac_);
                if ((compDescriptor != null && !string.IsNullOrEmpty(compDescriptor._fe85_) && compDescriptor._f2ae9_)
                    || comp._f261a_.MoName.StartsWith("ET.Relay.Relay")
                    || comp._f261a_.MoName.StartsWith("ET.Relay.ValveSolenoid")
                    || comp._f261a_.MoName.StartsWith("ET.Relay.ValveContSolenoid")
                    || comp._f261a_.MoName.StartsWith("ET.Controller.PropAmplifier")
                    || comp._f261a_.MoName.StartsWith("ET.Switch")
                    || comp._f261a_.MoName.StartsWith("ET.Controller.ComparatorCard"))
                {
                  // A label read from the file is kept.
                  if (!labels.ContainsKey(comp))
                    labels.Add(comp, "");
                }
              }

            foreach (var comp in labels.Keys)
            {
              // One-channel amplifiers get output A at the right edge, with the label as
              // designation.
              if (comp._f261a_.MoName != null && comp._f261a_.MoName.StartsWith("ET.Controller.PropAmplifier1Ch"))
              {
                var output = new FTConnector(FTObject.MediumType._e1d4_);
                output.designation = labels[comp];
                output.GraphProps._f2af3_ = new PointD(comp.GraphProps.extent.Width / 2, 0);
                output._f2b00_ = new FTConnector._c144_();
                output._f2b00_.description = "~ElectricPropValveActuation";
                output._f2b00_._f8e1_ = "prop-solenoid-coil";
                output._f2b08_ = "A";
                comp.AddConnector(comp.GraphProps.Layers[0], output);
              }
              else if (comp._f261a_.MoName != null && comp._f261a_.MoName.StartsWith("ET.Controller.PropAmplifier2Ch"))
              {
                // Two-channel amplifiers get outputs A and B 16 units above and below the right
                // edge's middle, labelled from labels and labels2.
                var outputA = new FTConnector(FTObject.MediumType._e1d4_);
                if (labels.ContainsKey(comp))
                  outputA.designation = labels[comp];
                outputA.GraphProps._f2af3_ = new PointD(comp.GraphProps.extent.Width / 2, -16);
                outputA._f2b00_ = new FTConnector._c144_();
                outputA._f2b00_.description = "~ElectricPropValveActuation";
                outputA._f2b00_._f8e1_ = "prop-solenoid-coil";
                outputA._f2b08_ = "A";
                comp.AddConnector(comp.GraphProps.Layers[0], outputA);
                var outputB = new FTConnector(FTObject.MediumType._e1d4_);
                if (labels2.ContainsKey(comp))
                  outputB.designation = labels2[comp];
                outputB.GraphProps._f2af3_ = new PointD(comp.GraphProps.extent.Width / 2, 16);
                outputB._f2b00_ = new FTConnector._c144_();
                outputB._f2b00_.description = "~ElectricPropValveActuation";
                outputB._f2b00_._f8e1_ = "prop-solenoid-coil";
                outputB._f2b08_ = "B";
                comp.AddConnector(comp.GraphProps.Layers[0], outputB);
              }
              else if (comp._f261a_.MoName != null && comp._f2ae5_() == null)
              {
                // Other labelled components without a connector from _f2ae5_ get a hidden contact
                // at their centre.
                var contactType = FTObject.MediumType._e1d4_;
                var compDescriptor = Kb._f2df3_(comp._f26ac_);
                string ident = null;
                if (compDescriptor != null)
                {
                  // The ident index equals the current connector count, so it names the contact
                  // about to be added; its 'con-type' entry, when the descriptor has a _fe85_,
                  // sets the medium, else _e1d4_.
                  ident = compDescriptor._f1997_("ident", comp.GraphProps.Layers[0].Connectors.Length);
                  if (!string.IsNullOrEmpty(compDescriptor._fe85_))
                  {
                    var n = 0;
                    string conType;
                    while ((conType = compDescriptor._f1997_("con-type", n++)) != null)
                    {
                      var pair = conType.Split(':');
                      if (pair.Length == 2 && pair[0] == ident)
                      {
                        contactType = FTFileIO._f2ae0_(pair[1]);
                        break;
                      }
                    }
                  }
                }
                var contact = new FTConnector(contactType);
                // The label becomes both the contact's and the component's designation.
                contact.designation = comp.designation = labels[comp];
                contact.GraphProps._f2af3_ = new PointD(0, 0);
                contact._f2b00_ = new FTConnector._c144_();
                contact._f2b00_._f2ae9_ = true;
                contact._f2b00_.description = "~ElectricContact";
                comp.AddConnector(comp.GraphProps.Layers[0], contact);
                if (ident != null)
                  contact._f2b08_ = ident;
                // A descriptor _fe85_ is copied to the component, and components whose descriptor
                // has _f2a0e_ put their contact into valveCoils.
                if (compDescriptor != null && !string.IsNullOrEmpty(compDescriptor._fe85_))
                {
                  if (comp._f2ac6_ == null)
                    comp._f2ac6_ = new FTComponent._c134_();
                  comp._f2ac6_._fe85_ = compDescriptor._fe85_;
                  comp._f2a0e_ = compDescriptor._f2a0e_;
                  if (comp._f2a0e_)
                    _f2ed9_(valveCoils, contact);
                }
                else if (comp._f261a_.MoName == "ET.Relay.ValveSolenoid")
                {
                  if (comp._f2ac6_ == null)
                    comp._f2ac6_ = new FTComponent._c134_();
                  comp._f2ac6_._fe85_ = "solenoid-valve-coil";
                }
                else if (comp._f261a_.MoName.StartsWith("ET.Relay.Relay"))
                {
                  if (comp._f2ac6_ == null)
                    comp._f2ac6_ = new FTComponent._c134_();
                  comp._f2ac6_._fe85_ = "solenoid-coil";
                }
                else if (comp._f261a_.MoName == "ET.Switch.PressureSwitch")
                {
                  // Pressure switches, pressure sensors and the make, break and changeover
                  // switches also put their contact into valveCoils.
                  comp._f2a0e_ = true;
                  _f2ed9_(valveCoils, contact);
                }
                else if (comp._f261a_.MoName == "ET.Sensor.PressureSensor")
                {
                  if (comp._f2ac6_ == null)
                    comp._f2ac6_ = new FTComponent._c134_();
                  comp._f2ac6_._fe85_ = "make-contact";
                  comp._f2a0e_ = true;
                  _f2ed9_(valveCoils, contact);
                }
                else if (comp._f261a_.MoName == "ET.Switch.MakeSwitch" || comp._f261a_.MoName == "ET.Switch.BreakSwitch" || comp._f261a_.MoName == "ET.Switch.ChangeoverSwitch")
                  _f2ed9_(valveCoils, contact);
                contact.GraphProps.visible = false;
              }
            }

            // For labelled components not flagged _f2a0e_, every grouped connector under the same
            // designation except its own _f2ae5_ connector gets _f82_ and _f2aea_ pointing at that
            // connector and its component.
            foreach (var comp in labels.Keys)
            {
              if (!comp._f2a0e_)
              {
                var mo = comp._f2ae5_();
                if (mo != null)
                  if (valveCoils.ContainsKey(comp.designation))
                    foreach (var conn in valveCoils[comp.designation])
                      if (conn.ID != mo.ID)
                      {
                        if (conn._f2b00_ == null)
                          conn._f2b00_ = new FTConnector._c144_();
                        conn._f2b00_._f82_ = mo.ID;
                        conn._f2b00_._f2aea_ = mo.component.ID;
                      }
              }
            }

            // Each labelled component's _f2ae5_ connector also gets a label component from
            // _f29b0_, built against a temporary circuit on the same library.
            foreach (var comp in labels.Keys)
            {
              var mo = comp._f2ae5_();
              if (mo != null)
              {
                FTCircuit bb = new FTCircuit(Kb);
                var labelComp = FTComponent._f29b0_(bb, mo, mo.designation, true, 10, true, false);
                if (labelComp != null)
                  circuit.Add(labelComp);
              }
            }


            // Components flagged _f26cb_ copy LabelIn0 to LabelIn7 and LabelOut0 to LabelOut7 into
            // _f9d2_ of the matching in and out parameters.
            foreach (var comp in circuit)
            {
              try
              {
                if (comp._f26cb_)
                {
                  for (var ix = 0; ix < 8; ++ix)
                  {
                    string l = "LabelIn" + ix;
                    if (comp._f261a_._f9b9_(l) != null)
                    {
                      ComponentLibrary.ComponentClass.ParameterBase input = comp._f261a_._f9b9_("in" + ix);
                      if (input != null)
                        input._f9d2_ = comp._f261a_.GetStringParameter(l);
                    }
                  }
                  for (var ix = 0; ix < 8; ++ix)
                  {
                    string l = "LabelOut" + ix;
                    if (comp._f261a_._f9b9_(l) != null)
                    {
                      ComponentLibrary.ComponentClass.ParameterBase output = comp._f261a_._f9b9_("out" + ix);
                      if (output != null)
                        output._f9d2_ = comp._f261a_.GetStringParameter(l);
                    }
                  }
                }
              }
              catch
              {
              }
            }

            // workaround => For converting ( High / Hi 'highsignal' ) 'Digital.Logo.Hi ' connector A to connector Q
            foreach (var comp in circuit)
            {
              try
              {
                if (comp._f261a_ != null && comp._f261a_.MoName == "Digital.Logo.Hi")
                {
                  FTConnector conn = comp._f2ae4_("A");
                  if (conn != null)
                    conn._f2b08_ = "Q";
                }
              }
              catch
              {
              }
            }

            // update position changes
            foreach (var comp in circuit)
              foreach (FTConnector conn in comp)
              {
                // Connectors with a line and a recorded partner are checked against the centres
                // stored before the later passes.
                if (conn.line != null)
                {
                  FTConnector mattch = conn.connection;
                  if (connectorCenters.ContainsKey(conn.ID) && connectorCenters.ContainsKey(mattch.ID))
                  {
                    var p1 = connectorCenters[conn.ID];
                    var p2 = connectorCenters[mattch.ID];
                    // A moved connector passes its shift from the recorded centre to _f2b39_, e.g.
                    // centre (12,8) now against (10,8) then gives (2,0).
                    if (!FTCompare.AlmostEqual(conn.Center, p1))
                      conn._f2b39_(conn, conn.Center.X - p1.X, conn.Center.Y - p1.Y);
                    // If either end moved, the line is passed to _f2697_.
                    if (!FTCompare.AlmostEqual(conn.Center, p1) || !FTCompare.AlmostEqual(mattch.Center, p2))
                      conn.line._f2697_();
                  }
                }
              }
            // A non-zero _f2602_ sets the page size to twice the drawing's far edges in
            // millimetres, e.g. left 10 and width 290 give twice the millimetre value of 300.
            if ((int)PageFormat._f2602_ != 0)
            {
              RectangleD realExtent = FTCircuit.GetRealExtent(circuit);
              PageFormat._f1407_ = FTConvert._f2fea_(realExtent.Width + realExtent.Left, FTUnitLength.Unit_mm) * 2;
              PageFormat._f25ff_ = FTConvert._f2fea_(realExtent.Height + realExtent.Top, FTUnitLength.Unit_mm) * 2;
              PageFormat.unit = FTUnitLength.Unit_mm;
            }
            return circuit;
          }
          catch
          {
            // An exception in reading or in any pass not guarded by its own handler closes the
            // stream and returns null.
            fs.Close();
            return null;
          }
        }
        catch
        {
          // Also covers failures in the setup before the inner try and in closing the stream.
          return null;
        }
      }
    }
  }
}
