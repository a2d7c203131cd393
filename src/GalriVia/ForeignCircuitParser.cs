/*
 * Reads circuit files: a text header names the file kind, and tagged records that follow carry
 * descriptions and an optional preview image. Every ReadFile overload ends in the stream overload,
 * which checks the header kind through CheckFileKind. CheckFileKind stores in _f2e8d_ the line
 * decoding that worked, and ReadTextLine uses that stored mode for later lines. Mode 2 decodes
 * through byte-permutation tables built once into map_str and map_str_i, and other modes use
 * _f2e8e_. Other helpers convert line styles and colors, translate labels through a lazily loaded
 * lang_map, derive cylinder diameters from areas, and attach image primitives to components.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Collections.Generic;
using GrafcetUserControl;

namespace GalriVia 
{
   public partial class ForeignCircuitParser
  {
     static bool used_old_text_encoding = false;

     #region Encoding

    
    /// <summary>
    /// Maps a style name to its LineStyle, matching case exactly; any unrecognised name, including
    /// null, gives STY_STDLINE.
    /// </summary>
    public static LineStyle _f2e84_(string str)
    {
      LineStyle res = LineStyle.STY_STDLINE;

      switch (str)
      {
        case "STY_NOLINE": res = LineStyle.STY_NOLINE; break;
        case "STY_STDLINE": res = LineStyle.STY_STDLINE; break;
        case "STY_DASH": res = LineStyle.STY_DASH; break;
        case "STY_DOT": res = LineStyle.STY_DOT; break;
        case "STY_DASHDOT": res = LineStyle.STY_DASHDOT; break;
        case "STY_XOR": res = LineStyle.STY_XOR; break;
        case "STY_STD_END_CORRECTION": res = LineStyle.STY_STD_END_CORRECTION; break;
      }

      return res;
    }

    /// <summary>
    /// Inverse of _f2e84_: gives the name of a LineStyle, and any value outside the listed cases
    /// gives "STY_STDLINE".
    /// </summary>
    public static string _f2e85_(LineStyle style)
    {
      string res = "STY_STDLINE";

      switch (style)
      {
        case LineStyle.STY_NOLINE: res = "STY_NOLINE"; break;
        case LineStyle.STY_STDLINE: res = "STY_STDLINE"; break;
        case LineStyle.STY_DASH: res = "STY_DASH"; break;
        case LineStyle.STY_DOT: res = "STY_DOT"; break;
        case LineStyle.STY_DASHDOT: res = "STY_DASHDOT"; break;
        case LineStyle.STY_XOR: res = "STY_XOR"; break;
        case LineStyle.STY_STD_END_CORRECTION: res = "STY_STD_END_CORRECTION"; break;
      }

      return res;
    }

     /// <summary>
     /// Unpacks a color stored with red in the low byte, green in the next and blue in the third,
     /// and makes it fully opaque. For example, 0x00FF8040 gives R=0x40, G=0x80, B=0xFF, and the
     /// top byte is ignored.
     /// </summary>
     public static Color _f2e8a_(int col)
    {
      int a = col & 0xFF,
          b = (col & 0xFF00) >> 8,
          c = (col & 0xFF0000) >> 16;

      return Color.FromArgb(255, a, b, c);
    }

    public static Color _f2e8a_(int col, double a)
    {
      int r = col & 0xFF,
          g = (col & 0xFF00) >> 8,
          b = (col & 0xFF0000) >> 16;

      // Alpha is a*255 truncated by the byte cast, so a=0.5 gives 127, while a=1.0 gives 255.
      return Color.FromArgb((int)((byte)(a * 255.0)), r, g, b);
    }

    /// <summary>
    /// Decodes a zero-terminated byte line, overwriting the input bytes in place, and returns one
    /// char per decoded byte. Which of the 8 permutation tables is used depends on the line length
    /// modulo 8.
    /// </summary>
    public static string _f2e8f_(byte[] str)
    {
            int lang_cnt = 8;

            // The tables are static and are built on the first call only, so later calls reuse
            // them.
            if (map_str == null)
            {
                map_str = new byte[lang_cnt, 256];
                map_str_i = new byte[lang_cnt, 256];

                // Each table starts as the identity mapping; byte k is used as the loop variable,
                // and the explicit break at 255 stops it wrapping back to 0.
                for (int i = 0; i < lang_cnt; i++)
                    for (byte k = 0; ; k++)
                    {
                        map_str[i, k] = k;
                        if (k >= 255)
                            break;
                    }


                for (int i = 0; i < lang_cnt; i++)
                {
                    for (byte m = 0; m <= 255; )
                    {
                        // Reads one three-digit decimal number from each source table, at position
                        // 3*m, as the two byte positions to swap.
                        long j = (_f2e86_[i][3 * m] - '0') * 100 + (_f2e86_[i][3 * m + 1] - '0') * 10 + (_f2e86_[i][3 * m + 2] - '0');
                        long k = (_f2e87_[i][3 * m] - '0') * 100 + (_f2e87_[i][3 * m + 1] - '0') * 10 + (_f2e87_[i][3 * m + 2] - '0');

                        long l = j & 0x7F;
                        long n = k & 0x7F;

                        // A pair is swapped only if the low 7 bits of both positions differ from
                        // each other and avoid backslash, quote, space, 0x1A, NUL, CR and LF, so
                        // those characters keep their own codes.
                        if (l != '\\' && n != '\\' &&
                            l != '"' && n != '"' &&
                            l != ' ' && n != ' ' &&
                            l != 0x1A && n != 0x1A &&
                            l != n &&
                            l != 0 && l != '\n' && l != '\r' &&
                            n != 0 && n != '\n' && n != '\r')
                        {
                            // Swapping two entries keeps map_str a permutation of 0..255, which is
                            // what allows the inverse to be built below.
                            byte temp = map_str[i, j];

                            map_str[i, j] = map_str[i, k];
                            map_str[i, k] = temp;

                            if (m >= 255)
                                break;

                            m++;
                        }
                    }


                    // Builds map_str_i as the inverse of map_str, so map_str_i[i, map_str[i, x]]
                    // == x for every byte x.
                    for (byte m = 0; ; m++)
                    {
                        map_str_i[i, map_str[i, m]] = m;
                        if (m >= 255)
                            break;
                    }

                }
            }

            int len = 0;
            // The input must hold a zero byte, as ReadTextLine guarantees; a line of 13 bytes, for
            // example, is decoded with table 13 % 8 = 5.
            while (str[len] != 0)
                len++;

            string res = "";
            for (int i = 0; i < len; i++)
            {
                str[i] = map_str_i[len % lang_cnt, str[i]];
                res += (char)str[i];
            }

            return res;
    }

    /// <summary>
    /// Reads one line of bytes from the reader, ending at LF, CR or NUL, and decodes it by the mode
    /// last stored in _f2e8d_. Returns null for an empty line.
    /// </summary>
    public static string ReadTextLine(BinaryReader fptr)
    {
      byte[] str = new byte[1000];

      int k = 0;
      byte ch;
      while (((ch = fptr.ReadByte()) != 10) && (ch != 13) && (ch != 0))
      {
        // The buffer grows before its last slot is written, so at least one trailing zero always
        // stays after the data, and _f2e8f_ uses that zero to find the end.
        if (k >= str.Length - 1)
          Array.Resize(ref str, str.Length * 2);
        str[k++] = ch;
      }

      // Skips any run of CR/LF after the line, so CRLF endings and blank lines do not show up as
      // empty reads on the next call.
      while ((fptr.PeekChar() == 10) || (fptr.PeekChar() == 13))
        fptr.ReadByte();

      if (k < 1)
        return null;

      // Mode 2 is the table-decoded form set by CheckFileKind; the whole zero-padded buffer is
      // passed, and its length is found again from the terminator.
      if (_f2e8d_ == (long)2)
      {
        return ForeignCircuitParser._f2e8f_(str);
      }
      else
      {
        if (_f2e8d_ == (long)1)
        {
          if ((str[0] & 0x80) != 0)
          {
            return _f2e8e_.GetString(str, 0, k);
          }
          else
          {
            return _f2e8e_.GetString(str, 0, k);
          }
        }
        else
        {
          return _f2e8e_.GetString(str, 0, k);
        }
      }
    }

    public static bool CheckFileKind(System.IO.BinaryReader reader, string kind, bool message)
    {
      // The encoded form is tried first, where its tables (_f2e86_) are there. If the kind does
      // not match, or the line does not split into exactly 8 fields, the stream is rewound and
      // reread as plain text.
      _f2e8d_ = _f2e86_ != null ? 2L : 1L;
      string str = ReadTextLine(reader);
      if (str != null)
      {
        // A header line is split on space, dot and colon; field 1 must equal the requested kind.
        string[] strArray = str.Split(new char[3] { ' ', '.', ':' });
        if (strArray.Length > 2)
        {
          string str1 = strArray[1];
                    // In the first, possibly table-decoded, pass a match also needs exactly 8
                    // fields; the plain-text retry below accepts 8 or more.
                    if (!(str1 == kind) || strArray.Length != 8)
                    {
                        _f2e8d_ = 1L;
                        reader.BaseStream.Seek(0L, SeekOrigin.Begin);
                        str = ReadTextLine(reader);
                        if (str != null)
                        {
                            strArray = str.Split(new char[3] { ' ', '.', ':' });
                            if (strArray.Length >= 8)
                            {
                                str1 = strArray[1];

                                if (!(str1 == kind))
                                    return false;
                            }
                            else
                                return false;
                        }
                        else
                            return false;
                    }
          // On success _f2e8d_ keeps the mode that matched, which the stream-level ReadFile then
          // relies on.
          return true;
        }
      }
        
        return false;
    }

        
    /// <summary>
    /// Reads only the properties, with no preview.
    /// </summary>
    public static _s37_ ReadFile(string filename)
        {
            System.Drawing.Bitmap bmp;
            return ReadFile(filename, out bmp, false);
        }

    public static _s37_ ReadFile(System.IO.Stream fs)
        {
            System.Drawing.Bitmap bmp;
            return ReadFile(fs, out bmp, false);
        }

    /// <summary>
    /// Wraps the bytes in a memory stream; null input or any exception gives an empty _s37_ instead
    /// of throwing.
    /// </summary>
    public static _s37_ ReadFile(byte[] bin_data)
        {
            try
            {
                if (bin_data != null)
                {
                    using (System.IO.MemoryStream stream = new System.IO.MemoryStream(bin_data))
                    {
                        Bitmap bmp;
                        return ReadFile(stream, out bmp, false);
                    }
                }
            }
            catch
            {
            }

            return new _s37_();
        }

    public static _s37_ ReadFile(string filename, out System.Drawing.Bitmap preview)
        {
            return ReadFile(filename, out preview, true);
        }

    /// <summary>
    /// Opens the file read-only and disposes of the stream when the stream overload returns.
    /// </summary>
    public static _s37_ ReadFile(string filename, out System.Drawing.Bitmap preview, bool get_preview)
        {
            using (System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                return ReadFile(fs, out preview, get_preview);
            }
        }


      /// <summary>
      /// Translates a label into the language chosen by lang_id, via the lang_map.txt table loaded
      /// on first use. Returns the input unchanged when it is null or empty, when no translation
      /// exists, or when loading or lookup throws.
      /// </summary>
      public static string _f2e99_(string text, string lang_id) {

        try
        {
            if (string.IsNullOrEmpty(text))
                return text;

            // lang_map is assigned before the file is read, so later calls reuse whatever entries
            // were added and never reload the file.
            if (lang_map == null)
            { 
                lang_map = new Dictionary<int, Dictionary<string, string>>();

                List<string> sl = new List<string>();

                using (Stream stream = SharedResources._f2589_(Path.Combine(SharedResources.DataPath, "lang_map.txt")))
                {
                    if (stream != null)
                    {
                        Encoding enc = FTConvert._f2fe4_(SharedResources._f110a_, _f2e8e_);

                        using (StreamReader sr = new StreamReader(stream, enc))
                        {
                            if (sr != null)
                            {
                                string data;

                                while ((data = sr.ReadLine()) != null)
                                    sl.Add(data);

                                sr.Close();
                            }
                        }
                        stream.Close();
                    }
                }

                Dictionary<int, string> sub_lang_map = new Dictionary<int, string>();

                
                foreach (string s in sl)
                {
                    // A line starting with ";" closes a group of equivalent texts. Within a group,
                    // every other language's text maps to this language's text. For example, "049
                    // A" and "001 B" give lang_map[49]["B"]="A" and lang_map[1]["A"]="B".
                    if (s.StartsWith(";"))
                    {
                        foreach (int lang_1 in sub_lang_map.Keys)
                        {
                            if (!lang_map.ContainsKey(lang_1))
                                lang_map.Add(lang_1, new Dictionary<string, string>());

                            foreach (int lang_2 in sub_lang_map.Keys)
                                if (lang_2 != lang_1)
                                    lang_map[lang_1][sub_lang_map[lang_2]] = sub_lang_map[lang_1];
                        }
                        
                        sub_lang_map = new Dictionary<int, string>();
                    }
                    else
                    {
                        int v = 0;
                        // A data line needs a three-digit language code, one separator character
                        // and then the text; a text of "?" means there is no translation, and a
                        // repeated code within a group overwrites the earlier text.
                        if (s.Length > 4 && int.TryParse(s.Substring(0, 3), out v))
                        {
                            string str = s.Substring(4).Trim(" \t".ToCharArray());

                            if (str != "?")
                                sub_lang_map[v] = str;
                        }
                    }
                }

                // Flushes the last group, which is not followed by a ";" line.
                foreach (int lang_1 in sub_lang_map.Keys)
                {
                    if (!lang_map.ContainsKey(lang_1))
                        lang_map.Add(lang_1, new Dictionary<string, string>());

                    foreach (int lang_2 in sub_lang_map.Keys)
                        if (lang_2 != lang_1)
                            lang_map[lang_1][sub_lang_map[lang_2]] = sub_lang_map[lang_1];
                }
            }

            if (lang_map != null)
            {
                // Codes not in the switch, including null, fall back to English (1).
                int lang = 1; // English

                switch (lang_id)
                {
                    case "DE": lang = 49; break; // German
                    case "FR": lang = 33; break; // French
                    case "ES": lang = 34; break; // Spanish
                    case "IT": lang = 39; break; // Italian
                    case "PT": lang = 55; break; // Portuguese
                    case "TR": lang = 90; break; // Turkish
                }

                if (lang_map.ContainsKey(lang) && lang_map[lang].ContainsKey(text))
                    return lang_map[lang][text];
            }
        }
        catch
        {

        }

        return text;
      }


        /// <summary>
        /// Reads the header and then the tagged records of a circuit file, filling description
        /// fields and, when get_preview is set, decoding the preview bitmap. The stream is closed
        /// in every case. On failure the preview is null, and the fields read so far are kept.
        /// </summary>
        public static _s37_ ReadFile(System.IO.Stream fs, out System.Drawing.Bitmap preview, bool get_preview)
        {
            // Calls are serialized because decoding depends on static state such as _f2e8d_ and
            // the built tables.
            lock (_f2e9a_)
            {
                preview = null;

                _s37_ data = new _s37_();

                try
                {
                    BinaryReader raf = new BinaryReader(fs);

                    // The kinds are tried newest first, and the stream is rewound before each
                    // attempt because CheckFileKind consumes the header line.
                    if (!CheckFileKind(raf, "Schaltkreis4", false))
                    {
                        fs.Position = 0;

                        if (!CheckFileKind(raf, "Schaltkreis2", false))
                        {
                            fs.Position = 0;
                            if (!CheckFileKind(raf, "Schaltkreis", false))
                            {
                                raf.Close();
                                fs.Close();

                                return data;
                            }
                        }
                    }

                    System.Text.Encoding enc = FTConvert._f2fe4_(SharedResources._f110a_, _f2e8e_);

                    // Records are read from the start again, so the header line is passed through
                    // the record loop too and, with no matching tag, ignored.
                    fs.Seek(0, System.IO.SeekOrigin.Begin);

                    _c1a5_ state = new _c1a5_();
                    int len = 4000;
                    byte[] chData = new byte[raf.BaseStream.Length * 5];
                    while (state.BReadFile(chData, len, raf, true) > 0)
                    {
                        int k = 0;
                        // Each record is text up to its first zero byte, and its first
                        // space-separated word selects the handling.
                        while (chData[k] != (char)0)
                            k++;

                        string str = enc.GetString(chData, 0, k);

                        if (str.Length < 1)
                            continue;

                        string[] sa = str.Split(' ');

                        // Without a preview the scan stops at COMPRESS; with one, BReadFile is
                        // called with false before reading further records.
                        if (sa[0] == "COMPRESS")
                        {
                            if (!get_preview)
                                break;

                            state.BReadFile(null, 0, raf, false);
                        }
                        else if (sa[0] == "PREVIEW")
                        {

                        }
                        else if (sa[0] == "COPREVIEW")
                        {
                            // The preview size comes from the record text; sizes that are not
                            // positive or are larger than the working buffer cause the block to be
                            // skipped.
                            int prev_size = int.Parse(sa[1]);

                            if (prev_size <= 0 || prev_size > chData.Length)
                                continue;

                            // Four bytes are read and discarded between the COPREVIEW record and
                            // the pixel data.
                            state.BReadFile(chData, 4, raf, false);

                            byte[] prev_data = new byte[prev_size];

                            state.BReadFile(prev_data, prev_size, raf, false);

                            // The pixel data must be followed by an ENDCOPREVIEW record, otherwise
                            // no bitmap is built and scanning continues.
                            state.BReadFile(chData, 4000, raf, true);
                            k = 0;
                            while (chData[k] != (char)0)
                                k++;

                            str = _f2e8e_.GetString(chData, 0, k);

                            if (str != "ENDCOPREVIEW")
                                continue;

                            // The preview is square and stored at 4 bytes per pixel, and all 4
                            // bytes per pixel are copied into the row buffer. For example, 40000
                            // bytes gives sqrt(10000) = 100 pixels per side.
                            int pixel_size = (int)Math.Sqrt(prev_size / 4);
                            int pixel_hg = pixel_size;

                            byte[] rev_data = new byte[pixel_size * pixel_size * 4];

                            // Copies the rows in reverse order, so the last stored row becomes the
                            // top row of the bitmap.
                            for (int i = 0; i < pixel_hg; i++)
                                Buffer.BlockCopy(prev_data, i * pixel_size * 4, rev_data, (pixel_hg - i - 1) * pixel_size * 4, pixel_size * 4);

                            preview = _c164_.GetBitmap(rev_data, pixel_size, pixel_hg, PixelFormat.Format32bppRgb);

                            break;
                        }
                        else if (sa[0] == "DESCR1")
                        {
                            // Substring(7) drops the six-letter tag and its following space.
                            data._f2e96_ = str.Substring(7);
                        }
                        else if (sa[0] == "DESCR2")
                        {
                            data.descr2 = str.Substring(7);
                        }
                        else if (sa[0] == "DESCR3")
                        {
                            data.descr3 = str.Substring(7);

                            // When no preview is wanted, DESCR3 is the last field needed, so
                            // reading stops here.
                            if (get_preview)
                                continue;

                            break;
                        }
                        else if (sa[0] == "PAPER_SIZE")
                        {
                            // Without a preview, reading stops at PAPER_SIZE.
                            if (!get_preview)
                                break;
                        }
                    }

                    raf.Close();
                }
                catch
                {
                    preview = null;
                }

                // The stream is closed here even when the caller supplied it.
                fs.Close();


                return data;
            }
        }

    #endregion

    /// <summary>
    /// Replaces a component's graphics with a single image primitive and fits it to the component's
    /// box. Scale factors are the old extent over the image size, and the origin shifts so the
    /// image stays centred on the old box. For example, an extent of 200x100 at (0,0) with a 100x50
    /// image gives scale 2 and 2, origin (50,25), and a new extent of 100x50. All exceptions are
    /// swallowed.
    /// </summary>
    private static void _f2ea0_(string file_name, FTComponent comp, string image_path)
    {
      try
      { 
        if (image_path == null)
          image_path = file_name;
        
        FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] graphics = { new FTComponent.ComponentGraphics.GraphicsLayer.Primitive() };
        FTComponent.ComponentGraphics.GraphicsLayer.Primitive empty = new FTComponent.ComponentGraphics.GraphicsLayer.Primitive();
        graphics[0] = empty;
        Size size = comp.GraphProps.extent.ToInt();
        try
        {
          // Files ending in SWF are not opened as bitmaps; only the flag is set, and the size
          // stays at the current extent.
          if (!System.IO.Path.GetExtension(file_name).ToUpper().EndsWith("SWF"))
          {
            using (Bitmap img = new Bitmap(image_path))
                            size = img.Size;
          }
          else
            comp.GraphProps._f271b_ = true;

        }
        catch
        {
          size = comp.GraphProps.extent.ToInt();
        }


        comp.GraphProps._f0_ = comp.GraphProps.extent.Width / (double)size.Width;
        comp.GraphProps._f1_ = comp.GraphProps.extent.Height / (double)size.Height;

        comp.GraphProps.origin.X = comp.GraphProps.origin.X + comp.GraphProps.extent.Width / 2 - size.Width / 2f;
        comp.GraphProps.origin.Y = comp.GraphProps.origin.Y + comp.GraphProps.extent.Height / 2 - size.Height / 2f;

        SizeD extent2d = new SizeD(size);

        // The primitive is centred on the origin, and the last argument says whether the image
        // comes from file_name itself.
        graphics[0]._f27b1_(image_path, new PointD(-extent2d.Width / 2, -extent2d.Height / 2), extent2d, file_name == image_path);

        comp.GraphProps.extent = new SizeD(size);
        comp.GraphProps.AddPrimitives(graphics, 0, 1);
      }
      catch
      {
         
      }
    }

    /// <summary>
    /// Sets piston and rod diameters from areas using d = 2*sqrt(A/π), rounded to 5 decimals; for
    /// example, an area of π gives 2. The ak/ar pair is used first, and ak_r/ar_l only when ak is
    /// not positive. The rod diameter comes from the area difference and is set only when the
    /// second area is positive.
    /// </summary>
    private static void _f2ea2_(FTComponent c, double ak, double ar, double ak_r, double ar_l)
    {
      if (ak > 0)
      {
        c._f261a_.SetParameter("d_piston", System.Math.Round(System.Math.Sqrt(ak / System.Math.PI) * 2, 5));

        if (ar > 0)
        {
          double d = ak - ar;
          c._f261a_.SetParameter("d_rod", System.Math.Round(System.Math.Sqrt(d / System.Math.PI) * 2, 5));
        }
      }
      else if (ak_r > 0)
      {
        c._f261a_.SetParameter("d_piston", System.Math.Round(System.Math.Sqrt(ak_r / System.Math.PI) * 2, 5));
        if (ar_l > 0)
        {
          double d = ak_r - ar_l;
          // A near-zero difference is replaced with ak_r minus a fixed constant before the rod
          // diameter is computed.
          if (System.Math.Abs(d) < 0.001)
            d = ak_r - 1.22993;

          c._f261a_.SetParameter("d_rod", System.Math.Round(System.Math.Sqrt(d / System.Math.PI) * 2, 5));
        }
      }
    }

    private static FTComponent _f2ea3_(FTComponent comp, string label_param_str)
    {
            return null;
    }

    /// <summary>
    /// Loads a circuit from a file path: a missing file gives default property objects and a null
    /// list; otherwise the file is opened read-only and passed on to the stream overload with a
    /// null final argument.
    /// </summary>
    public static FTCircuit.ComponentList<FTComponent> _f2ea4_(string filename, ComponentLibrary Kb, FTCircuit.DrawingLayer[] layers, out _s37_ circ_props, out _s1f_ drawing_props, out FTCircuit._c100_ parts_list_options, Dictionary<string, FTComponent> components)
    {
      if (!System.IO.File.Exists(filename))
      {
        circ_props = new _s37_();
        drawing_props = new _s1f_();
        parts_list_options = new FTCircuit._c100_();

        return null;
      }

      using (System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read))
      {
              return _f2ea4_(fs, Kb, layers, out circ_props, out drawing_props, out parts_list_options, components, null);
      }
    }
  }
}
