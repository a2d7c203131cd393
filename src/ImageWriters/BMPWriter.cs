/*
 * Writes an uncompressed BMP file one row at a time. The constructor builds the 14-byte file
 * header, the 40-byte info header and a blue-first palette, sets the file to its final length and
 * writes those parts. Each AppendScanlineImpl call then writes one row, padded with zeros to a
 * 4-byte boundary, and Close flushes and closes the stream. If the size is invalid or the file
 * would exceed the 32-bit size field, the constructor sets ErrorMsg and returns before any file is
 * created, so IsOpen stays unset.
 */
using System;
using System.IO;

namespace ImageWriters {

  /// <summary>
  /// Summary description for BMPWriter.
  /// </summary>
  public class BMPWriter : ImageWriter {
    FileStream fFile;
    int fPixelDataOffs;
    int fScanlineSize;

    public BMPWriter (int width, int height, PixelSpec spec, bool srcHasAlpha, bool srcHasReverseRgb,
      string outFileName, float dpiX, float dpiY) : base (width, height, spec,
      srcHasAlpha, srcHasReverseRgb, true)
    {
      // Holds one 4-byte entry per palette index. Formats without a palette leave it empty, which
      // makes both the palette section and the colors-used count zero.
      byte[][] bitsPerPixelToPaletteTab = null;
      byte[,] palette = null;

      byte[] bfh = new byte[14];
      byte[] bih = new byte[40];

      if (width < 1 || height < 1) {
        ErrorMsg = "Invalid image size";
        return;
      }

      switch (BitsPerPixel) {
        case 1:
          // BMP palette entries are stored as blue, green, red, reserved; here index 0 is white
          // and index 1 is black.
          bitsPerPixelToPaletteTab = new byte[2][] { new byte[] { 255, 255, 255, 0 },
                                                     new byte[] { 0, 0, 0, 0 } };
          break;
        case 4:
          bitsPerPixelToPaletteTab = new byte[16][];
          palette = ImageWriter.Palette16;
          break;
        case 8:
          bitsPerPixelToPaletteTab = new byte[256][];
          if (IsGrayScale) {
            for (int i = 0; i < 256; i++) {
              bitsPerPixelToPaletteTab[i] = new byte[4];
              bitsPerPixelToPaletteTab[i][0] = (byte) i;
              bitsPerPixelToPaletteTab[i][1] = (byte) i;
              bitsPerPixelToPaletteTab[i][2] = (byte) i;
            }
          } else
            palette = ImageWriter.Palette256;
          break;
        default:
          bitsPerPixelToPaletteTab = new byte[0][];
          break;
      }
      // The shared palettes hold red, green and blue in columns 0 to 2, so they are swapped into
      // BMP's blue-first order.
      if (palette != null) {
        for (int i = 0; i < bitsPerPixelToPaletteTab.Length; i++) {
          bitsPerPixelToPaletteTab[i] = new byte[4];
          bitsPerPixelToPaletteTab[i][0] = palette[i, 2];
          bitsPerPixelToPaletteTab[i][1] = palette[i, 1];
          bitsPerPixelToPaletteTab[i][2] = palette[i, 0];
        }
      }

      // BMP files are 4-byte aligned at any given scanline
      fScanlineSize = (width * BitsPerPixel + 7) / 8 + 3 & ~3;

      // The row size has already been rounded up to a multiple of 4: width 10 at 24 bpp gives
      // (240+7)/8 = 30 bytes, and 30+3 = 33 masked with ~3 gives 32. For a 100x100 image at 8 bpp
      // the total is 14+40+1024+10000 = 11078, with pixel data starting at offset 1078.
      long fileSize = bfh.Length + bih.Length + bitsPerPixelToPaletteTab.Length*4 + (long) height*(long) fScanlineSize;
      // The BMP size field has only 32 bits, so a larger file is refused before anything is
      // written.
      if (fileSize > uint.MaxValue) {
        ErrorMsg = "BMP file size exceeds 4GB limit";
        return;
      }
      
      fPixelDataOffs = bfh.Length + bih.Length + bitsPerPixelToPaletteTab.Length*4;
      
      bfh[0] = (byte) 'B';
      bfh[1] = (byte) 'M';
      Array.Copy (BitConverter.GetBytes (fileSize), 0, bfh, 2, 4);
      Array.Copy (BitConverter.GetBytes (fPixelDataOffs), 0, bfh, 10, 4);

      Array.Copy (BitConverter.GetBytes (bih.Length), 0, bih, 0, 4);
      Array.Copy (BitConverter.GetBytes (width), 0, bih, 4, 4);
      // A negative height marks the rows as stored top-down, so scanlines can be appended in
      // arrival order without seeking.
      Array.Copy (BitConverter.GetBytes (-height), 0, bih, 8, 4);
      Array.Copy (BitConverter.GetBytes ((ushort) 1), 0, bih, 12, 2);
      Array.Copy (BitConverter.GetBytes ((ushort) BitsPerPixel), 0, bih, 14, 2);
      // Compression 0 means the pixel data is stored uncompressed.
      Array.Copy (BitConverter.GetBytes (0), 0, bih, 16, 4);
      Array.Copy (BitConverter.GetBytes (height * fScanlineSize), 0, bih, 20, 4);
      // BMP stores resolution in pixels per metre, and there are 0.0254 metres per inch, so 96 dpi
      // becomes 3779 after truncation.
      Array.Copy (BitConverter.GetBytes ((uint) (dpiX / 0.0254)), 0, bih, 24, 4);
      Array.Copy (BitConverter.GetBytes ((uint) (dpiY / 0.0254)), 0, bih, 28, 4);
      Array.Copy (BitConverter.GetBytes (bitsPerPixelToPaletteTab.Length), 0, bih, 32, 4);
      Array.Copy (BitConverter.GetBytes (0), 0, bih, 36, 4);

      fFile = new FileStream (outFileName, FileMode.Create);
      // The file is set to its final length up front, before the headers are written.
      fFile.SetLength (fileSize);
      fFile.Write (bfh, 0, bfh.Length);
      fFile.Write (bih, 0, bih.Length);
      for (int i = 0; i < bitsPerPixelToPaletteTab.Length; i++)
        fFile.Write (bitsPerPixelToPaletteTab[i], 0, bitsPerPixelToPaletteTab[i].Length);
      
      IsOpen = true;
    }

    public override void Close () {
      // This guard makes repeated calls harmless. It also skips the stream when the constructor
      // returned before creating it.
      if (!IsOpen) return;
      IsOpen = false;

      fFile.Flush ();
      fFile.Close ();
    }

    protected override bool AppendScanlineImpl (byte[] scanline) {
      fFile.Write (scanline, 0, scanline.Length);
      // A row shorter than fScanlineSize is padded with zeros to keep the 4-byte alignment; when
      // the row already fills the size, nothing is added.
      int n = fScanlineSize - scanline.Length;
      if (n > 0) {
        for (int i = 0; i < n; i++) fFile.WriteByte ((byte) 0);
      }
      return true;
    }
  }

} // namespace ImageWriters
