using System;

namespace ImageWriters {

  /// <summary>
  /// Pixel format of the written file.
  /// </summary>
  public enum PixelSpec {
    Color1bpp,
    Color4bpp,
    Color8bpp,
    GrayScale8bpp,
    Color24bpp,
    Color32bpp
  }

  /// <summary>
  /// Base of the image writers: takes scanlines of 24 bit (or 32 bit with alpha) source pixels,
  /// turns them into the pixel format of the file and hands them to AppendScanlineImpl.
  /// </summary>
  public abstract class ImageWriter {
    readonly int fWidth;
    readonly PixelSpec fSpec;
    readonly bool fSrcHasAlpha;
    readonly bool fSrcHasReverseRgb;
    readonly bool fDstHasReverseRgb;

    /// <summary>
    /// 16 colour palette, entries red, green, blue.
    /// </summary>
    protected static readonly byte[,] Palette16 = {
      {   0,   0,   0 }, { 128,   0,   0 }, {   0, 128,   0 }, { 128, 128,   0 },
      {   0,   0, 128 }, { 128,   0, 128 }, {   0, 128, 128 }, { 192, 192, 192 },
      { 128, 128, 128 }, { 255,   0,   0 }, {   0, 255,   0 }, { 255, 255,   0 },
      {   0,   0, 255 }, { 255,   0, 255 }, {   0, 255, 255 }, { 255, 255, 255 }
    };

    /// <summary>
    /// 256 colour palette, entries red, green, blue: a 6x6x6 colour cube (index r*36+g*6+b)
    /// followed by 40 grey levels.
    /// </summary>
    protected static readonly byte[,] Palette256 = MakePalette256 ();

    protected ImageWriter (int width, int height, PixelSpec spec, bool srcHasAlpha, bool srcHasReverseRgb,
      bool dstHasReverseRgb) {
      fWidth = width;
      fSpec = spec;
      fSrcHasAlpha = srcHasAlpha;
      fSrcHasReverseRgb = srcHasReverseRgb;
      fDstHasReverseRgb = dstHasReverseRgb;
    }

    public string ErrorMsg { get; protected set; }

    public bool IsOpen { get; protected set; }

    /// <summary>
    /// Number of scanlines written so far, i.e. the row the next scanline goes to.
    /// </summary>
    public int CurrentScanline { get; private set; }

    public int BitsPerPixel {
      get {
        switch (fSpec) {
          case PixelSpec.Color1bpp: return 1;
          case PixelSpec.Color4bpp: return 4;
          case PixelSpec.Color8bpp:
          case PixelSpec.GrayScale8bpp: return 8;
          case PixelSpec.Color24bpp: return 24;
          default: return 32;
        }
      }
    }

    public bool IsGrayScale {
      get { return fSpec == PixelSpec.GrayScale8bpp; }
    }

    public abstract void Close ();

    protected abstract bool AppendScanlineImpl (byte[] scanline);

    /// <summary>
    /// Appends one row of source pixels (3 bytes, or 4 with alpha, per pixel).
    /// </summary>
    public bool AppendScanline (byte[] scanline) {
      if (!AppendScanlineImpl (ConvertScanline (scanline)))
        return false;
      CurrentScanline++;
      return true;
    }

    byte[] ConvertScanline (byte[] src) {
      int srcPixelSize = fSrcHasAlpha ? 4 : 3;
      int ri = fSrcHasReverseRgb ? 2 : 0;
      int bi = fSrcHasReverseRgb ? 0 : 2;
      int bpp = BitsPerPixel;
      byte[] dst = new byte[(fWidth * bpp + 7) / 8];
      for (int x = 0; x < fWidth; x++) {
        int s = x * srcPixelSize;
        byte r = src[s + ri], g = src[s + 1], b = src[s + bi];
        byte a = fSrcHasAlpha ? src[s + 3] : (byte) 255;
        switch (fSpec) {
          case PixelSpec.Color1bpp:
            // Index 0 is white and index 1 is black.
            if (Luminance (r, g, b) < 128)
              dst[x >> 3] |= (byte) (0x80 >> (x & 7));
            break;
          case PixelSpec.Color4bpp:
            dst[x >> 1] |= (byte) ((x & 1) == 0 ? Nearest16 (r, g, b) << 4 : Nearest16 (r, g, b));
            break;
          case PixelSpec.Color8bpp:
            dst[x] = Nearest256 (r, g, b);
            break;
          case PixelSpec.GrayScale8bpp:
            dst[x] = Luminance (r, g, b);
            break;
          default:
            int d = x * (bpp / 8);
            dst[d] = fDstHasReverseRgb ? b : r;
            dst[d + 1] = g;
            dst[d + 2] = fDstHasReverseRgb ? r : b;
            if (bpp == 32)
              dst[d + 3] = a;
            break;
        }
      }
      return dst;
    }

    static byte Luminance (byte r, byte g, byte b) {
      return (byte) ((r * 299 + g * 587 + b * 114) / 1000);
    }

    static byte Nearest16 (byte r, byte g, byte b) {
      int best = 0, bestDist = int.MaxValue;
      for (int i = 0; i < 16; i++) {
        int dr = r - Palette16[i, 0], dg = g - Palette16[i, 1], db = b - Palette16[i, 2];
        int dist = dr * dr + dg * dg + db * db;
        if (dist < bestDist) {
          bestDist = dist;
          best = i;
        }
      }
      return (byte) best;
    }

    static byte Nearest256 (byte r, byte g, byte b) {
      int ir = (r + 25) / 51, ig = (g + 25) / 51, ib = (b + 25) / 51;
      int best = ir * 36 + ig * 6 + ib;
      int dr = r - ir * 51, dg = g - ig * 51, db = b - ib * 51;
      int bestDist = dr * dr + dg * dg + db * db;
      // Compare with the nearest grey level.
      int gray = Luminance (r, g, b);
      int gi = Math.Max (0, Math.Min (39, (int) Math.Round (gray * 41 / 255.0) - 1));
      dr = r - Palette256[216 + gi, 0];
      dg = g - Palette256[216 + gi, 1];
      db = b - Palette256[216 + gi, 2];
      if (dr * dr + dg * dg + db * db < bestDist)
        best = 216 + gi;
      return (byte) best;
    }

    static byte[,] MakePalette256 () {
      byte[,] pal = new byte[256, 3];
      for (int i = 0; i < 216; i++) {
        pal[i, 0] = (byte) (i / 36 * 51);
        pal[i, 1] = (byte) (i / 6 % 6 * 51);
        pal[i, 2] = (byte) (i % 6 * 51);
      }
      for (int i = 0; i < 40; i++)
        pal[216 + i, 0] = pal[216 + i, 1] = pal[216 + i, 2] = (byte) ((i + 1) * 255 / 41);
      return pal;
    }
  }

} // namespace ImageWriters
