/*
 * Loads FT XML data into the shared ComponentLibrary held in _f808_, either from a file or from an
 * embedded XML string. It also renders a file to a bitmap by trying several formats in turn, and
 * it declares helper types for catalogue articles, encrypted streams and parameter folders. Both
 * loaders read through the shared `input` reader: they look for the _f357a_ root element, send
 * each section element to a handler chosen by its type attribute, and close `input` and set it to
 * null when they finish. Enumeration and alias tables live in static dictionaries that every
 * FTFileIO instance shares. The file loader replaces these tables on each call, and the string
 * loader reuses whatever they hold at the time.
 */
using System;
using System.Collections;
using System.Text;
using System.Xml;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Globalization;
using System.ComponentModel;

namespace GalriVia
{
  /// <summary>
  /// Export and import Fluid Power Tools XML files
  /// </summary>
  public partial class FTFileIO
  {
    #region FT XML Export/Import Methods

    /// <summary>
    /// Reads a library file into _f808_ and returns it. The method returns null if the file check
    /// fails, if any exception occurs, or if the library's root ends up with no entries in _f2d0b_.
    /// A null filename skips the check and the timestamp, and reading then goes straight on with
    /// the current `input`.
    /// </summary>
    public ComponentLibrary _f38f7_(string filename)
    {
      // Every exception, including one from a duplicate key in the Add calls below, is swallowed
      // here, and the method then returns null.
      try
      {
        // The library is created only when none exists yet, so a second call adds its sections to
        // the library already loaded rather than starting a new one.
        if (_f808_ == null) _f808_ = new ComponentLibrary();
        // When _f3727_ returns false, nothing has been read and no exception is raised, so the
        // caller simply gets null.
        if (filename != null && !_f3727_(filename)) return null;
        try
        {
          // The file's timestamp is stored on the library before any parsing, so it is set even
          // when the parse fails afterwards.
          if (filename != null) _f808_.LastWriteTime = File.GetLastWriteTime(filename);

          // Both tables are static, so swapping in fresh dictionaries also resets them for every
          // other FTFileIO instance and for the embedded-string loader, which reads whatever this
          // call leaves in them.
          enumerations = new Dictionary<string, Dictionary<string, int>>();
          aliases = new Dictionary<string, Dictionary<string, string>>();
          // Read the beginning
          while (input.Read()) if (input.NodeType == XmlNodeType.Element && input.Name == _f357a_)   // 'xdki'
            {
              // Each section element is handled by its type attribute. Any other element at this
              // level is passed to _f3856_, and the first EndElement found ends the scan of the
              // root.
              while (input.Read()) if (input.NodeType == XmlNodeType.Element) if (input.Name == TagSection)    // 'section': contains data
                  {
                    // A missing type attribute gives "", which matches no branch, so the section
                    // goes to _f3856_.
                    string att_val = ReadStringAttribute(TagType, "");   // type = "enumerations" or "grafcet-conditions"

                    if (att_val == "enumerations")
                    {
                      // Only "enumeration" children are loaded. Other child elements are read past
                      // without any action, and the loop stops at the first EndElement it reads.
                      while (input.Read()) if (input.NodeType == XmlNodeType.Element)
                        {
                          if (input.Name == "enumeration")
                          {
                            string enum_name;
                            // LoadEnumeration returns the table and gives back its name through
                            // `enum_name`. A table with no name is dropped, and a name seen twice
                            // makes Add throw, which makes the whole load return null.
                            Dictionary<string, int> e = LoadEnumeration(input, out enum_name);
                            if (enum_name != null) enumerations.Add(enum_name, e);
                          }
                        }
                        else if (input.NodeType == XmlNodeType.EndElement) break;
                    }
                    else if (att_val == "grafcet-conditions")
                    {
                      // Reads condition elements until the first EndElement. Conditions are
                      // appended to _f2d02_, so loading again into the same library adds them once
                      // more.
                      while (input.Read()) if (input.NodeType == XmlNodeType.Element)
                        {
                          if (input.Name == "condition" && input.HasAttributes)
                          {
                            // compability with an experimental empty grafcet condition data section
                            string comp_type = ReadStringAttribute("comp-type", null);
                            // A missing attribute yields null here, because null is passed as the
                            // default.
                            string names = ReadStringAttribute("mo-names", null);
                            string action = ReadStringAttribute("action", null);
                            string cond = ReadStringAttribute("condition", null);

                            // A condition is kept only when all four attributes are non-empty.
                            // Otherwise it is skipped without any error, which also lets a section
                            // of empty condition elements pass.
                            if (!string.IsNullOrEmpty(comp_type) && !string.IsNullOrEmpty(names) && !string.IsNullOrEmpty(action) && !string.IsNullOrEmpty(cond))
                            {
                              // The names are split on space, comma and semicolon with empty
                              // entries kept, so "A, B" gives the three items "A", "" and "B".
                              ComponentLibrary._c19c_ gc = new ComponentLibrary._c19c_(comp_type, new List<string>(names.Split(" ,;".ToCharArray())), action, cond);
                              _f808_._f2d02_.Add(gc);
                            }
                          }
                        }
                        else if (input.NodeType == XmlNodeType.EndElement) break;
                    }
                    else if (att_val == "object-names")
                    {
                      // Each text element adds one alias table, keyed by its id, that maps
                      // attribute names to their values.
                      while (input.Read()) if (input.NodeType == XmlNodeType.Element)
                        {
                          if (input.Name == "text" && input.HasAttributes)
                          {
                            string id = ReadStringAttribute(_f35d0_, null); // "text-id"
                            string s = ReadStringAttribute(_f35c1_, null);   // "id"
                            // The _f35d0_ attribute supplies the key, and _f35c1_ is used only
                            // when _f35d0_ is missing or empty. For example, an element with an
                            // empty _f35d0_ and _f35c1_="7" is stored under "7".
                            if (string.IsNullOrEmpty(id) && !string.IsNullOrEmpty(s)) id = s;

                            if (id != null)
                            {
                              // The dictionary is sized to the attribute count. This count
                              // includes the two id attributes that are skipped below.
                              Dictionary<string, string> obj_strings = new Dictionary<string, string>(input.AttributeCount);
                              input.MoveToFirstAttribute();
                              do
                              {
                                // A `continue` inside do-while jumps to the loop condition, so
                                // MoveToNextAttribute still runs and the loop cannot get stuck on
                                // one attribute.
                                if (input.Name == _f35d0_ || input.Name == _f35c1_) continue;    // ignore "id" and "text-id" attribut
                                string v = input.Value;
                                // Empty values and the placeholder "?" are left out, so a lookup
                                // for such an attribute finds no entry.
                                if (!string.IsNullOrEmpty(v) && v != "?") obj_strings.Add(input.Name, v);
                              } while (input.MoveToNextAttribute());
                              // A repeated id makes Add throw, which aborts the load through the
                              // outer catch.
                              aliases.Add(id, obj_strings);
                              // Moves the reader back from the last attribute to its element, so
                              // the next Read continues from the element and not from inside its
                              // attributes.
                              input.MoveToElement();
                            }
                          }
                        }
                        else if (input.NodeType == XmlNodeType.EndElement) break;
                    }
                    else if (att_val == _f35bf_)    // "circuits"
                    {
                      // Every element named _f35c0_ is handed to the _f38e9_ overload together
                      // with the root, the global tables and the alias tables.
                      while (input.Read()) if (input.NodeType == XmlNodeType.Element)
                        {
                          if (input.Name == _f35c0_)    // "file"
                          {
                            // Each file element gets its own new dictionary, so values put into it
                            // while one file is read are not shared with the next file.
                            Dictionary<string, Dictionary<string, int>> enumer = new Dictionary<string, Dictionary<string, int>>();
                            _f38e9_(input, _f808_.root, enumerations, enumer, aliases);
                          }
                        }
                        else if (input.NodeType == XmlNodeType.EndElement) break;
                    }
                    else _f3856_();   // Skip section. No valid type attribute
                  }
                  else _f3856_();   // Skip elements of unknown types
                else if (input.NodeType == XmlNodeType.EndElement) break;
            }
            else if (input.NodeType == XmlNodeType.EndElement) break;
        }
        finally
        {
          // Closing `input` here happens on success and on failure alike, so `input` is always
          // null after the call, and a later load must set it up again.
          input.Close(); input=null;
        }
        // An empty root makes the method return null and also clears _f808_, so the next call
        // builds a new library.
        if (_f808_.root._f2d0b_.Count < 1) _f808_ = null;
        return _f808_;
      }
      catch { }
      return null;
    }
    /// <summary>
    /// Rebuild Custom Objects collection from embedded string
    /// </summary>
    /// <param name="embedded_str">XML embedded string</param>
    /// <returns></returns>
    public ComponentLibrary _f38e9_(string embedded_str)
    {
      // Adds the circuits found in an XML string to the library already in _f808_. It returns that
      // same library, or null when no library exists, when _f3726_ returns false or when any
      // exception occurs.
      try
      {
        // Nothing is created here, so this call works only after _f808_ has been filled, for
        // example by _f38f7_.
        if (_f808_ == null) return null;

        // The string is encoded as UTF-8 into a memory stream, which is disposed when the using
        // block ends.
        using (MemoryStream memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(embedded_str)))
        {
          // The reader is set up from the stream by _f3726_. A false result ends the method with
          // null before anything is read.
          if (memoryStream == null || !_f3726_(memoryStream)) return null;

          try
          {
            // Read the beginning
            while (input.Read()) if (input.NodeType == XmlNodeType.Element && input.Name == _f357a_)   // 'xdki'
              {
                while (input.Read()) if (input.NodeType == XmlNodeType.Element)
                    if (input.Name == TagSection)    // 'section': contains data
                    {
                      string att_val = ReadStringAttribute(TagType, "");   // type = "circuits"

                      // Only circuits sections are used. Enumerations, conditions and aliases are
                      // not read here, and the static tables left by the last file load are passed
                      // on without change.
                      if (att_val == _f35bf_)    // "circuits"
                      {
                        while (input.Read()) if (input.NodeType == XmlNodeType.Element)
                          {
                            if (input.Name == _f35c0_)    // "file"
                            {
                              Dictionary<string, Dictionary<string, int>> enumer = new Dictionary<string, Dictionary<string, int>>();
                              // As in the file loader, each file element gets its own new
                              // dictionary.
                              _f38e9_(input, _f808_.root, enumerations, enumer, aliases);
                            }
                          }
                          else if (input.NodeType == XmlNodeType.EndElement) break;
                      }
                      else _f3856_();   // Skip section. No valid type attribute
                    }
                    else _f3856_();   // Skip elements of unknown types
                  else if (input.NodeType == XmlNodeType.EndElement) break;
              }
              else if (input.NodeType == XmlNodeType.EndElement) break;
          }
          finally
          {
            // `input` is closed and cleared while the memory stream is still open, because the
            // using block ends only after this finally block.
            input.Close(); input=null;
          }
        }
        // Unlike the file loader, this method does not clear _f808_ when the root has no entries,
        // so the existing library is returned even when nothing was added.
        return _f808_;
      }
      catch { }
      return null;
    }
    #endregion FT XML Export/Import Methods

    /// <summary>
    /// Turns a file into a bitmap of about w by h. It first tries a ".ct" circuit, then a symbol
    /// image from _f382a_, then a custom symbol from _f3830_, then DXF conversion, then the
    /// FTCircuit constructor, and finally a plain picture file. The first circuit that has
    /// components is drawn with GetBitmap. A null or empty name, a failure of every attempt, or an
    /// exception outside the inner try blocks gives null.
    /// </summary>
    public Bitmap RenderFileBitmap(string filename, Graphics g, int w, int h, bool force_width, BackgroundWorker worker)
    {
      if (string.IsNullOrEmpty(filename)) return null;
      try
      {
        // `loaded` is true only when a ".ct" file produced at least one component. An exception
        // there sets c back to null, so the fallbacks below run.
        FTCircuit c = null;
        bool loaded = false;

        // Try to open the file as FT circuit file
        if (Path.GetExtension(filename).ToLowerInvariant() == ".ct")
        {
          try
          {
            c = new FTCircuit(filename, _f808_);
            loaded = c != null && c.Components.Count > 0;
          }
          catch { c = null; }
        }

        if (!loaded)
        {
          // Try to open the file as FT symbol file
          Bitmap bmp = _f382a_(filename);
          // A symbol image is returned as it is when no size was requested. It is stretched to
          // exactly w by h, without keeping its aspect, only when it is at least as large as the
          // request. A smaller image is disposed, and the method goes on with the symbol and
          // picture attempts.
          if (bmp != null)
          {
            if (w <= 0 || h <= 0) return bmp;
            if (bmp.Width >= w && bmp.Height >= h)
            {
              // The scaled copy is made before the source is disposed, because Bitmap(Image, int,
              // int) draws from the source.
              Bitmap bmp2 = new Bitmap(bmp, w, h);
              bmp.Dispose();
              return bmp2;
            }
            bmp.Dispose();
          }


          // Try to load the file as custom symbol file
          c = _f3830_(filename, null, null, false, worker);
          // DXF conversion is tried only when the custom-symbol load returned null and the
          // extension is ".dxf" in any case.
          if (c == null && Path.GetExtension(filename).ToLowerInvariant() == ".dxf")
          {
            _c15f_ dxf_to_ft = new _c15f_(null, null);
            c = dxf_to_ft._f2ca2_(filename, _f808_, 4, true, true, false);
          }
          // This is the last circuit attempt. It is outside the inner try blocks, so an exception
          // here reaches the outer catch, and the picture-file attempt below does not run.
          if (c == null) c = new FTCircuit(filename, _f808_);
        }

        // A circuit with no components falls through to the picture attempt, because it would draw
        // nothing.
        if (c != null && c.Components.Count > 0)
        {
          // Text boxes with label text have their displayed lines replaced by it before drawing.
          // Any error here is ignored, so drawing still happens.
          try
          {
            // Set display text to lebel text
            foreach (FTComponent cp in c.Components) if (cp.GraphProps.text_box != null && cp.GraphProps.text_box._f2776_ && cp.GraphProps.text_box._f276a_ != null) cp.GraphProps.text_box.Lines = cp.GraphProps.text_box._f276a_;
          }
          catch { }
          return c.GetBitmap(g, w, h, 0, force_width, 0, worker);
        }
        try
        {
          // try to load the file as picture format
          using (Bitmap bmp2 = new Bitmap(filename))
          {
            // The check for a positive width and height makes sure the divisions below never
            // divide by zero.
            if (bmp2 != null && bmp2.Width > 0 && bmp2.Height > 0)
            {
              // The aspect ratio is kept by shrinking one side. For a 400x200 image and a 100x100
              // request, h becomes 50. The long casts prevent overflow in the comparison, but the
              // integer results round down and are kept at least 1 for very thin images.
              if (w > 0 && h > 0) { if ((long)bmp2.Width * h > (long)bmp2.Height * w) h = Math.Max(1, bmp2.Height * w / bmp2.Width); else w = Math.Max(1, bmp2.Width * h / bmp2.Height); }
              // When w or h is not positive, for example -1 from the overload that takes only a
              // Graphics, no scaling is done and the picture keeps its own size.
              else { w = bmp2.Width; h = bmp2.Height; }
              // bmp3 is a new bitmap independent of bmp2, so it stays valid after the using block
              // disposes bmp2. The caller owns bmp3.
              Bitmap bmp3 = new Bitmap(bmp2, w, h);
              return bmp3;
            }
          }
        }
        catch { }
      }
      catch { }
      return null;
    }

    /// <summary>
    /// Draws without a Graphics and without forcing the width.
    /// </summary>
    public Bitmap RenderFileBitmap(string filename, int w, int h, BackgroundWorker worker) { return RenderFileBitmap(filename, null, w, h, false, worker); }

    public Bitmap RenderFileBitmap(string filename, Graphics g, int w, int h) { return RenderFileBitmap(filename, g, w, h, false, null); }

    public Bitmap RenderFileBitmap(string filename, int w, int h) { return RenderFileBitmap(filename, null, w, h, false, null); }

    /// <summary>
    /// Asks for a w by w square and forces the width, which is passed on to GetBitmap.
    /// </summary>
    public Bitmap RenderFileBitmap(string filename, int w) { return RenderFileBitmap(filename, null, w, w, true, null); }

    /// <summary>
    /// Passes -1 for both sizes, so symbol images and pictures keep their own size.
    /// </summary>
    public Bitmap RenderFileBitmap(string filename, Graphics g) { return RenderFileBitmap(filename, g, -1, -1, false, null); }
    #region Attribute Index

    /// <summary>
    /// Flat static list of XML tag and attribute names. Adding new names only at the end leaves the
    /// index of every existing entry unchanged, which matters to any code that looks names up by
    /// position.
    /// </summary>
    public static string[] TagNames = new string[]{
                "prog-strings","dki-lang-strings","sym-strings","fs-sym-strings","lang-ids",
                "true","false","solid","dot","dash","dashdot",
                "regular","bold","italic","strikeout","underline",
                "anchor","position","left","center","right","top","baseline","bottom",
                "pneumatic","hydraulic","fluidic","electric","electric-label","prop-electric-label","digital","grafcet","mechanical","mechanical-label","user-defined",
                "designation-format-strings","cross-reference","format-string","none","individual","formula","all",
                "arrow1","arrow2","arrow3","ortho0","ortho1","ortho2",
                "line","small","x1","y1","x2","y2","pen-width","color",
                "step","range","skip",
                "display-descr", "display-id", "display-qv",
                "grid-color",
                "style","start-cap","end-cap",
                "rect","width","height","fill-color","color-depth","header-fill-color",
                "circle","marker","cx","cy","r",
                "arc","start","end",
                "ellipse","rx","ry","rotation",
                "ellipse-arc",
                "polyline","points",
                "text","text-id","font","Arial","halign","valign","stretch",
                "connector",
                "component",
                "quantity","dialog-column",
                "text-box","group",
                "macro","type",
                "vars",
                "symbol-specification","unplaced-symbols-map","required-symbol","contact-image-map","contact","contact-symbol","pin1","pin2","pin3","level","process-id","preview-images",
                "label","default","ref-x","ref-y","scale-x","scale-y","offset-x","offset-y",
                "symbol-layer","symbol-graphics","symbol-ref","line-ref","link-refs","circuit-objects"
                ,"global-objects"
                ,"evvivan","evvivan2","evvivan3"
                , "creator", "version", "db-version", "file-id"
                ,"section","symbol","img"
                ,"src","dest"
                ,"symbol-index","layer-index","single-symbol-index","symbol-kit-index","layer-configuration-index","export-configuration-index",
                 "layers","single-symbols","symbol-kits","keywords","link","cable",
                 "db-src","parent-object","parent-ref",
                 "display-values","primary-object","primary-ref","user-level",
                 "logo-box-ref",
                 "simulation-properties",
                 "auto-step","output-interval","slow-motion-factor","sync-screen","ideal-lines","grafcet-properties","grafcet-mode","grafcet-enable-monitoring",
                 "grafcet-color-step-active","grafcet-color-transition-enabled","grafcet-color-action-active","grafcet-color-action-waiting","grafcet-color-action-cond-false",
                 "physical-env-properties","physical-fluid-properties",
                 "line-color-hyd-no-press","line-color-hyd-press","line-color-hyd-vapor",
                 "line-color-pneu-no-press","line-color-pneu-press","line-color-pneu-vacuum",
                 "line-color-el-no-current","line-color-el-current","el-line-color-based-on-pot",
                 "line-color-digi-lo","line-color-digi-hi",
                 "clipboard-data","ident",
                 "internal-ID","user-ident","object-ref","display-ref","con-ref","connect","con1","con2",
                 "library-classes","class","mo-name","parameter","const","static","attribute","attributes",
                 "value","value-ref","direction","min","max","max-lines","state","output","discrete",
                  "alias","controller-min","controller-max","slider-min","slider-max",
                 "name","layer", "display-name", "group-name", "var-name",
                 "domain","output-type","link-type","con-type","link-descr","default-id","compat-outputs",
                 "dki-data","user-data","part-number","symbol-name","designation","diagram-index","refresh-latency","compat-factor","suppress-inherited","detailed-designation",
                 "installation-id","circuit-id","component-id","location-id","designating-system",
                 "prefix","postfix","classification-data","is-secondary-element","is-contact-actuator","designation-pos",
                 "comp-type","link-props",
                 "inherit-designation",
                 "description",
                 "circuits","file","template","file-ref","count","total-count","drawing-frame",
                 "page-division","col-tab-stops","col-descriptions","row-tab-stops","row-descriptions",
                 "properties","is-link","is-pcs",
                 "subset-id","frame","comment",
                 "read-only","inherit","frame-fluidic","frame-electric","frame-user-defined","frame-free-input",
                 "drawing-layers","drawing-layer","layer-ref",
                 "editable","visible","selected","selected-segment","preserve-layer",
                 "property-set","property-sets",
                 "export-configuration","export-configurations",
                 "layer-configurations",
                 "default_text_arrangement","dxf-x-offset","dxf-y-offset",
                 "fixed-x-offset","add-x-offset",
                 "fixed-y-offset","rel-y-offset",
                 "cell-correction","configuration","settings",
                 "terminal-assignment-diagram","switching-elements-table","text-mapping","parts-list",
                 "table","is-table","list-hidden",
                 "func-diag","state-diag",
                 "dimension",
                 "terminal","term-ref","term-strip-ref",
                 "terminal-data","terminal-strip","terminal-strip-data","cable-bundle","cable-bundle-data","cable-ref","cable-data",
                 "state-diag-data",
                 "cable-map","cable-list","tube-list","wiring-list",
                 "wire","wires","wire-ref","wire-data",
                 "mode","list-all","list-selected","list-designation","terminator","blind-plug","exhaust","silencer",
                 "display-options","default-view","event-handlers","event","left-mouse-click","left-mouse-dbl-click","right-mouse-click","right-mouse-dbl-click","mouse-over",
                 "goto-object","goto-page","object-properties","page-properties","display-tool-tip","display-switching-elements","display-connector-descriptions","display-grafcet-descriptions",
                 "page-ref","page-number",
                 "action",
                 "diagram-data","binary-data","binary-ref","binary","binary-png","bin","size","base64","binhex",
                 "drawing-size","unit",
                 "variable","mo-unit",
                 "landscape","auto-size","auto-wrap","auto-scroll",
                 "list-price","item","packing-unit","xdki","language",
                 "custom-language","translation-table",
                 "x-price","x-min","x-max","x-step","x-name","x-unit",
                 "z-location","foreground","background",
                 "symbols","accumulated-list",
                 "sort-mode","number","reference-label","display-back-ref","display-ref-location","sorted-column","sort-order","descending",
                 "pic-name",
                 "page-header","line-space","cell-space","repeat-header","fixed-width","basic-length",
                 "basic-unit-scale","M",
                 "maintain-aspect",
                 "manual-aspect","manual-aspect-w2h","scale-percent","scale-pixel","scale-mm",
                 "strain-line-caps","strain-text","round-line-ends",
                 "override-text-settings","override-line-settings","short-connector-pins","transparent-bg","pixel-w","pixel-h","mm-w","mm-h","resolution",
                 "export-formats","export_con_d","export_con_e","export_con_p","export_con_h","export_con_m","export_con_el",
                 "smart-text-placement",
                 "int-target","ext-target",
                 "target","comp-ref","reverse-orientation","straight-line",
                 "display-direction",
                 "length","cross-section","is-wiring","layout-flags","accessories","display-current-paths",
                 "rotational",
                 "evvivan4","evvivan5",
                 "(","custom-part-numbers",
                  "zallevia","custom","is-hatch-line","hatching","hatch-angle","hatch-color","hatch-spacing","hatch-style","hatch-thickness",
                  "filled-pie",
                  "evvivan6","is-sym-kit","valid","evvivan7",
                  "ref-links",
                  "auto-designation",
                  "connectors-pos",
                  "margins",
                  "drawing-frame-data",
                    "user-attribs-override-catalog-data",
                    "is-designation",
                    "model-ref","show-contact-number",
                    "stepwise-control","connector-pin",
                    "embedded","model",
                    "virtual-meter","virtual-meter-data",
                    "display-unit","display-var","interval",
                    "gradient-angle",
                    "rotational-label",
                    "fill-color2",
                    "regional-decimal-separator",
                    "list-definitions","list-definition","list-ref",
                    "flex-list",
                    "font-scale",
                    "old",
                    "line-stretch",
                    "anchor-ref",
                    "skip-i-o",
                    "static-table-definitions","static-table","table-definition",
                    "display-reference-arrow",
                    "snap_left","snap_top","snap_right","snap_bottom",
                    "arrow1r","arrow2r","arrow3r","auto-flow-direction","reverse-flow-direction",
                    "evvivan8",
                    "abs-font-size",
                    "grafcet-pause-on-action-failed","grafcet-sound_on-action-failed"
};

    #endregion Attribute Index

    #region Private Varibales

    /// <summary>
    /// A fixed en-US format, created with useUserOverride false, so user settings cannot change it.
    /// Its decimal separator is always "." whatever the current culture is.
    /// </summary>
    private static System.Globalization.NumberFormatInfo _f3a_ = new CultureInfo("en-US", false).NumberFormat;  // Decimal format provider (numeric strings used as key in TR tables)

    /// <summary>
    /// Maps an enumeration name to its value table. It is filled from enumerations sections.
    /// </summary>
    public static Dictionary<string, Dictionary<string, int>> enumerations = new Dictionary<string, Dictionary<string, int>>();   // Global enumerations
    /// <summary>
    /// Maps a text id to its attribute-name-to-value table, as read from object-names sections.
    /// </summary>
    public static Dictionary<string, Dictionary<string, string>> aliases = new Dictionary<string, Dictionary<string, string>>();

    #region class _c1ed_
    /// <summary>
    /// Joins a CryptoStream to the Rijndael algorithm that made its transform, so that disposing
    /// one object clears the key material and releases the stream together.
    /// </summary>
    public class _c1ed_ : IDisposable
    {
      /// <summary>
      /// The wrapper owns this algorithm from the constructor on. It becomes null after its first
      /// Clear, and that null is what keeps Clear from running twice.
      /// </summary>
      RijndaelManaged _f3720_;
      /// <summary>
      /// This field is public, so callers can read and write through the stream directly.
      /// </summary>
      public CryptoStream _f1b22_;

      public _c1ed_(Stream stream, ICryptoTransform transform, CryptoStreamMode mode, RijndaelManaged aesAlg)
      {
        _f3720_ = aesAlg;
        // The stream is created from the given transform and mode, and it wraps the underlying
        // stream passed in.
        _f1b22_ = new CryptoStream(stream, transform, mode);
      }

      /// <summary>
      /// The finalizer clears only the algorithm and does not touch the stream, because other
      /// managed objects may already have been finalized at this point.
      /// </summary>
      ~_c1ed_()
      {
        if (_f3720_ != null)
        {
          _f3720_.Clear();
          _f3720_ = null;
        }
      }

      /// <summary>
      /// Clears the algorithm if that has not happened yet, then disposes the stream. An exception
      /// from the stream, such as one from flushing a final block, is swallowed.
      /// </summary>
      public void Dispose()
      {
        if (_f3720_ != null)
        {
          _f3720_.Clear();
          _f3720_ = null;
        }
        try
        {
          _f1b22_.Dispose();
        }
        catch { }
      }

      /// <summary>
      /// Works like Dispose but calls Close on the stream. Calling both is allowed, because the
      /// algorithm check and the swallowed stream exception cover the second call.
      /// </summary>
      public void Close()
      {
        if (_f3720_ != null)
        {
          _f3720_.Clear();
          _f3720_ = null;
        }
        try
        {
          _f1b22_.Close();
        }
        catch { }
      }
    }
    #endregion class _c1ed_

    /// <summary>
    /// Pairs a connector with a string id.
    /// </summary>
    private struct _s4e_
    {
      public FTConnector con;
      public string _f379b_;

      public _s4e_(FTConnector c, string id) { con = c; _f379b_ = id; }
    }
    /// <summary>
    /// Pairs a component and one of its attributes with a string id.
    /// </summary>
    private struct _s4f_
    {
      public FTComponent comp;
      public FTComponent.ComponentAttribute attrib;
      public string _f379b_;

      public _s4f_(FTComponent c, FTComponent.ComponentAttribute a, string id) { comp = c; attrib = a; _f379b_ = id; }
    }
    /// <summary>
    /// Pairs a component with a numeric id.
    /// </summary>
    private struct _s50_
    {
      public FTComponent comp;
      public long _f379b_;

      public _s50_(FTComponent c, long id) { comp = c; _f379b_ = id; }
    }
    /// <summary>
    /// Pairs a line and one of its attributes with a name and a string id.
    /// </summary>
    private struct _s51_
    {
      public string _f379c_;
      public FTLine line;
      public FTComponent.ComponentAttribute attrib;
      public string _f379b_;

      public _s51_(FTLine l, string name, FTComponent.ComponentAttribute a, string id) { line = l; _f379c_ = name; attrib = a; _f379b_ = id; }
    }
    // PCS designation attributes
    public class _c1ee_ {
      /// <summary>
      /// Holds a component, line or connector. The typed properties below give back this object
      /// only when it has the matching type, and null otherwise.
      /// </summary>
      public FTObject obj;
      public string attrib;
      /// <summary>
      /// x_offset holds the horizontal offset, and _f3a7_ receives the yOffset constructor
      /// argument.
      /// </summary>
      public double x_offset, _f3a7_, rotation;
      public FTComponent.ComponentGraphics.HorizontalAlign halign;
      public FTComponent.ComponentGraphics.VerticalAlign valign;
      public double height;
      public bool frame;
      public bool _f37aa_;
      /// <summary>
      /// These two fields receive the x_ins and y_ins constructor arguments.
      /// </summary>
      public double _f37ab_, _f37ac_;

      public FTComponent comp { get { if (!(obj is FTComponent)) return null; return (FTComponent) obj; } }
      public FTLine line { get { if (!(obj is FTLine)) return null; return (FTLine) obj; } }
      public FTConnector con { get { if (!(obj is FTConnector)) return null; return (FTConnector) obj; } }

      /// <summary>
      /// The arguments do not follow the field order: x_ins and y_ins go to _f37ab_ and _f37ac_, f
      /// goes to frame, fl goes to _f37aa_, and h, the last argument, goes to height.
      /// </summary>
      public _c1ee_(FTObject c, string a, double xOffset,double yOffset, double r, FTComponent.ComponentGraphics.HorizontalAlign ha, FTComponent.ComponentGraphics.VerticalAlign va, double x_ins, double y_ins, bool f, bool fl, double h) { obj = c; attrib = a; x_offset = xOffset; _f3a7_=yOffset; rotation = r; halign = ha; valign = va; frame = f; _f37aa_ = fl; height = h; _f37ab_ = x_ins; _f37ac_ = y_ins; }

    }

    // Parts List Designation Connector Designation attributes
    public class _c1ef_ {
      /// <summary>
      /// Ties a connector to its designation text and a height.
      /// </summary>
      public FTConnector con;
      public string designation;
      public double height;

      public _c1ef_(FTConnector c, string d, double h) { con = c; designation = d; height = h; }
    }

    /// <summary>
    /// Product Catalogue Data
    /// </summary>
    public class CatalogFile
    {
      /// <summary>
      /// Null means the catalogue has no file, and ToString then shows a fixed label instead of a
      /// file name.
      /// </summary>
      public string file_name;
      public List<CatalogArticle> list;

      public CatalogFile(string file, List<CatalogArticle> l) { file_name = file; list = l; }

      /// <summary>
      /// Shows the file name without folder or extension, so "C:\cat\parts.xml" shows as "parts".
      /// Without a file it shows a fixed prefix followed by the translated catalogue label.
      /// </summary>
      public override string ToString() { if (file_name != null) return Path.GetFileNameWithoutExtension(file_name); return "Zallevia " + SharedResources.TransProg("~LabelProductCatalogue"); }
    }
    /// <summary>
    /// Product Catalogue Data
    /// </summary>
    public class CatalogArticle
    {
      public string _f2a93_;
      private string _f2ab4_;
      private string _f37da_, _f37db_, _f37dd_, _f37df_, _f37e0_, _f37e1_;

      /// <summary>
      /// Part Number
      /// </summary>
      public string partno { get { return _f37da_; } set { _f37da_ = value; _f37db_ = value.ToUpperInvariant(); if (_f37db_.IndexOfAny("-/".ToCharArray()) >= 0) _f37dd_ = _f37db_.Replace("-", "").Replace("/", ""); else _f37dd_ = null; } }
      /// <summary>
      /// The partno setter also stores an upper-case copy here and, when the value has a '-' or
      /// '/', a copy without them in _f37de_. For example, "ab-12/3" gives "AB-12/3" and "AB123",
      /// while "ab12" gives "AB12" and a null stripped key. The setter calls ToUpperInvariant on
      /// the value, so it must not be null.
      /// </summary>
      public string _f37dc_ { get { return _f37db_; } }
      /// <summary>
      /// Null whenever the part number has no '-' or '/', so matching code must fall back to the
      /// upper-case key.
      /// </summary>
      public string _f37de_ { get { return _f37dd_; } }
      /// <summary>
      /// Symbolic Number
      /// </summary>
      public string sym { get { return _f37df_; } set { _f37df_ = value; if (_f37df_ == null) { _f37e0_ = _f37e1_ = null; return; } _f37e0_ = value.ToUpperInvariant(); if (_f37e0_.IndexOfAny("-/".ToCharArray()) >= 0) _f37e1_ = _f37e0_.Replace("-", "").Replace("/", ""); else _f37e1_ = null; } }
      /// <summary>
      /// The sym setter fills this key and _f37e2_ in the same way as partno does. A null value is
      /// accepted and clears both keys.
      /// </summary>
      public string _f14aa_ { get { return _f37e0_; } }
      public string _f37e2_ { get { return _f37e1_; } }

      private string _f37eb_, _f37ed_;
      /// <summary>
      /// Part Number Alias
      /// </summary>
      public string type { get { return _f2ab4_; } set { _f2ab4_ = value; _f37eb_ = value.ToUpperInvariant(); if (_f37eb_.IndexOfAny("-/".ToCharArray()) >= 0) _f37ed_ = _f37eb_.Replace("-", "").Replace("/", ""); else _f37ed_ = null; } }
      /// <summary>
      /// The type setter fills this key and _f37ee_ in the same way as partno does, and a null
      /// value is not allowed.
      /// </summary>
      public string _f37ec_ { get { return _f37eb_; } }
      public string _f37ee_ { get { return _f37ed_; } }

      private double _f37ef_; private string _f37f0_;
      /// <summary>
      /// Reserved
      /// </summary>
      public double _f14c3_ { get { return _f37ef_; } set { _f37ef_ = value; _f37f0_ = value.ToString(); } }
      /// <summary>
      /// Text form of _f14c3_, written by its setter with the current culture, so 1.5 may be stored
      /// as "1.5" or as "1,5".
      /// </summary>
      public string _f37f1_ { get { return _f37f0_; } }

      public double _ffce_;

      /// <summary>
      /// Product Note
      /// </summary>
      public string _f14c4_;
      /// <summary>
      /// Item Type:
      /// Main Part = true
      /// Individual Part = false
      /// </summary>
      public bool _f14bc_;   // main-part
      public bool _f37fc_;

      /// <summary>
      /// Pack Quantity
      /// </summary>
      public uint _f37fd_, count;

      /// <summary>
      /// Catalogue description of product type
      /// </summary>
      public string _ffd1_;    // type-desc

      /// <summary>
      /// Catalogue description of product name
      /// </summary>
      public string _f940_;
      /// <summary>
      /// Catalogue description of product line
      /// </summary>
      public string _f941_;

      /// <summary>
      /// Base Price
      /// </summary>
      public double _f37fe_;
      /// <summary>
      /// Currency (3 Zeichen ISO Code: e.g. EUR, USD, ...)
      /// </summary>
      public string _f37e5_;
      /// <summary>
      /// Base Price
      /// </summary>
      public string _f37e6_;
      /// <summary>
      /// Listing Status
      /// 0 = normal valid list price
      /// 1 = nonstandard valid list price
      /// 2 = item has expired
      /// 3 = superseded item
      /// 4 = item will expire
      /// 5 = unapproved item in catalog
      /// 6 = item is out of stock for release
      /// </summary>
      public int _f37ff_;

      /// <summary>
      /// Catalogue Page Number
      /// </summary>
      public double _f37e3_;
      /// <summary>
      /// Price per Meter, if the item is priced as meter ware.
      /// </summary>
      public double _f37e4_;
      /// <summary>
      /// These three numbers are not written by _fb42_, so they keep their values across a reset.
      /// </summary>
      public double _f37e7_, _f37e8_, _f37e9_;
      /// <summary>
      /// Page Header/Title
      /// </summary>
      public string _f37ea_;
      /// <summary>
      /// 0 = item is not available, 1 = item is purchasable, 2 = item is not purchasable
      /// </summary>
      public List<int> _f3800_;

      public string _f3801_;
      public string accessory_part_nos;
      public List<string[]> _f14c5_;

      // Values of the catalogue-insert dialog (cut-to-length parts, sales countries, search rank).
      public double length_min, length_max;
      public string length_unit, length_label, length_s;
      public List<string> countries;
      public int match_score;
      public bool multiple_allowed;
      public string config_code;

      /// <summary>
      /// Puts the article back to empty defaults. Strings become "", the main-part flag becomes
      /// true, the page becomes -1, pack quantity and _f14c3_ become 1, the lists become null and
      /// all four colours become Transparent. Prices, lengths, count, countries and the other
      /// numeric fields are left as they are.
      /// </summary>
      public void _fb42_()
      {
        // Setting empty strings through the properties also resets the upper-case keys. The
        // stripped keys are cleared, because "" contains no separator.
        partno = sym =_f37e5_ = _f37e6_ = _f37ea_ = type = _f14c1_ = _f14c2_ = _f14c4_ = _ffd1_ = _f940_ = _f941_ = _f3801_ = info_id_s = "";
        // Because _f14c3_ is set through its property, its text form _f37f1_ becomes "1" as well.
        _fbf7_ = null; _f14bc_ = true; _f37e3_ = -1; _f37ff_ = 0; _f37fd_ = 1; _f14c3_ = 1; _f3800_ = null; accessory_part_nos = null; _f14c5_ = null;
        color=_f20b0_=color_s=bg_color_s=System.Drawing.Color.Transparent;
      }

      #region IClonable members

      /// <summary>
      /// Makes a shallow copy. Lists such as _f3800_, _f14c5_, _fbf7_ and countries are shared with
      /// the original, so changing one of them changes both articles.
      /// </summary>
      public CatalogArticle Clone() { return (CatalogArticle) MemberwiseClone(); }
      #endregion IClonable members

      #region alternative localized catalog parameters
      private string _f37f2_, _f37f3_, _f37f5_;
      /// <summary>
      /// Sets the upper-case key and, when the value has a '-' or '/', the stripped key. The value
      /// must not be null, because ToUpperInvariant is called on it.
      /// </summary>
      public string _f14c1_ { get { return _f37f2_; } set { _f37f2_ = value; _f37f3_ = value.ToUpperInvariant(); if (_f37f3_.IndexOfAny("-/".ToCharArray()) >= 0) _f37f5_ = _f37f3_.Replace("-", "").Replace("/", ""); } }
      public string _f37f4_ { get { return _f37f3_; } }
      public string _f37f6_ { get { return _f37f5_; } }

      
      private string _f37f7_, _f37f8_, _f37fa_;
      /// <summary>
      /// Follows the same steps as _f14c1_, writing to its own three fields.
      /// </summary>
      public string _f14c2_ { get { return _f37f7_; } set { _f37f7_ = value; _f37f8_ = value.ToUpperInvariant(); if (_f37f8_.IndexOfAny("-/".ToCharArray()) >= 0) _f37fa_ = _f37f8_.Replace("-", "").Replace("/", ""); } }
      public string _f37f9_ { get { return _f37f8_; } }
      public string _f37fb_ { get { return _f37fa_; } }
      #endregion alternative localized catalog parameters
      public System.Drawing.Color color, _f20b0_, color_s, bg_color_s;
      /// <summary>
      /// A list of nested _c1f2_ entries, which _fb42_ sets back to null.
      /// </summary>
      public List<_c1f2_> _fbf7_;
      public string info_id_s;

      public class _c1f2_
      {
        public string _f37d8_, _f37d9_, _f940_;
        /// <summary>
        /// Shows the _f37d9_ text, for example in list controls.
        /// </summary>
        public override string ToString() { return _f37d9_; }

        #region IClonable members

        /// <summary>
        /// A shallow copy, which is enough here because the class holds only strings.
        /// </summary>
        public _c1f2_ Clone() { return (_c1f2_) MemberwiseClone(); }

        #endregion IClonable members
      }
    }

    /// <summary>
    /// Parameters Data
    /// </summary>
    private partial class _c1f3_
    {
      /// <summary>
      /// A folder node in a parameter tree: _f2d0a_ points to the parent, _f38b1_ holds the child
      /// folders and _f3907_ holds this folder's slots.
      /// </summary>
      public string name, _f1233_, _f13b1_;
      public FTFileIO._c1f3_ _f2d0a_;
      public List<FTFileIO._c1f3_> _f38b1_ = new List<FTFileIO._c1f3_>();
      public List<KnowledgeBase.KbObject.KbSlot> _f3907_ = new List<KnowledgeBase.KbObject.KbSlot>();
      /// <summary>
      /// Filled in the constructor with a fixed set of parameter names.
      /// </summary>
      private ArrayList _f38b2_ = new ArrayList();
      public _c1f3_()
      {
        string[] a = new string[] { "WindowNo", "IconText", "MoName", "help_index", "display_name", "display_name_e", "editable", "all_trans", "all_visual_params", "bitmap", "index_name" };
        _f38b2_.AddRange(a);
      }

      /// <summary>
      /// Returns the IntValue of the first slot with this name in this folder only. It returns 0
      /// when there is none, so a missing slot looks the same as a stored 0.
      /// </summary>
      private int _f1996_(string paramName)
      {
        foreach (KnowledgeBase.KbObject.KbSlot e in _f3907_) if (e.name == paramName) return e.IntValue;
        return 0;
      }
      /// <summary>
      /// Returns the value at index n of the first slot with this name. An index below 0 or past
      /// the end leaves the loop, and the method returns 0 just as for a missing slot.
      /// </summary>
      private int _f1996_(string paramName, int n)
      {
        foreach (KnowledgeBase.KbObject.KbSlot e in _f3907_) if (e.name == paramName)
          {
            if (n < 0 || n >= e.Values.Count) break;
            return (int)e.Values[n];
          }
        return 0;
      }
      /// <summary>
      /// The number of values in the first slot with this name, or 0 when there is no such slot.
      /// </summary>
      private int _f38b4_(string paramName)
      {
        foreach (KnowledgeBase.KbObject.KbSlot e in _f3907_) if (e.name == paramName) return e.Values.Count;
        return 0;
      }
      /// <summary>
      /// Return parameter folder with specified name
      /// </summary>
      /// <param name="folderName"></param>
      /// <returns></returns>
      public FTFileIO._c1f3_ _f38b5_(string folderName)
      {
        // Searches depth-first: each child's name is checked before its own children are searched,
        // so the first match in tree order wins. The folder on which the method is called is never
        // compared itself.
        if (_f38b1_.Count > 0) foreach (FTFileIO._c1f3_ e in _f38b1_)
          {
            if (e.name == folderName) return e;
            FTFileIO._c1f3_ r = e._f38b5_(folderName);
            if (r != null) return r;
          }
        return null;
      }
      /// <summary>
      /// Looks in this folder's slots first and then up the parent chain through _f2d0a_, so a slot
      /// in a nearer folder hides one with the same name further up. It returns null once the root
      /// has been checked without a match.
      /// </summary>
      private KnowledgeBase.KbObject.KbSlot _f2de9_(string paramName)
      {
        foreach (KnowledgeBase.KbObject.KbSlot e in _f3907_) if (paramName == e.name) return e;
        // Unlike _f1996_ and _f38b4_, this lookup also finds slots inherited from parent folders.
        if (_f2d0a_ != null) return _f2d0a_._f2de9_(paramName);
        return null;
      }
    }
    #endregion Private Varibales
  }
}
