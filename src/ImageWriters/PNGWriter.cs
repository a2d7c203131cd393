/*
 * Writes PNG files through the pngcs library. The constructor maps the pixel format to a channel
 * count and an indexed flag, builds the image info, and opens the writer with DPI and compression
 * level. For indexed formats it also adds a PLTE chunk. Each AppendScanlineImpl call writes one
 * row at CurrentScanline, Close calls End to finish the file, and library exceptions become
 * ErrorMsg.
 */
using Hjg.Pngcs;
using Hjg.Pngcs.Chunks;

namespace ImageWriters {
  /// <summary>
  /// Summary description for PNGWriter.
  /// </summary>
  public class PNGWriter : ImageWriter {
    PngWriter fPngWriter;

    public PNGWriter (int width, int height, PixelSpec spec, bool srcHasAlpha, bool srcHasReverseRgb,
      string outFileName, float dpiX, float dpiY, int compressLevel) 
      : base (width, height, spec, srcHasAlpha, srcHasReverseRgb, false) {

      switch (spec) {
        case PixelSpec.GrayScale8bpp:
        case PixelSpec.Color1bpp:
        case PixelSpec.Color4bpp:
        case PixelSpec.Color8bpp:
        case PixelSpec.Color24bpp:
        case PixelSpec.Color32bpp:
          int channels;
          bool useIndexed;
          // Grayscale is tested first so that the 8-bit gray format is written as true gray rather
          // than falling into the indexed 8 bpp branch.
          if (IsGrayScale) {
            channels = 1;
            useIndexed = false;
          } else if (BitsPerPixel == 1) {
            channels = 1;
            useIndexed = true;
          } else if (BitsPerPixel == 8) {
            channels = 1;
            useIndexed = true;
          } else if (BitsPerPixel == 4) {
            channels = 1;
            useIndexed = true;
          } else if (BitsPerPixel == 24) {
            channels = 3;
            useIndexed = false;
          } else {
            channels = 4;
            useIndexed = false;
          }
          // For example, 24/3 = 8, 32/4 = 8, 4/1 = 4 and 1/1 = 1 bits per channel.
          int bitsPerChannel = BitsPerPixel / channels;

          try {
            // The alpha flag is set only for 32 bpp input.
            ImageInfo imageInfo = new ImageInfo (width, height, bitsPerChannel, BitsPerPixel == 32,
              IsGrayScale, useIndexed);

            fPngWriter = FileHelper.CreatePngWriter (outFileName, imageInfo, true);
            fPngWriter.GetMetadata ().SetDpi (dpiX, dpiY);
            fPngWriter.CompLevel = compressLevel;

            if (useIndexed)
              if (BitsPerPixel == 1) {
                PngChunkPLTE pal = fPngWriter.GetMetadata ().CreatePLTEChunk ();
                pal.SetNentries (2);
                // Index 0 is white and index 1 is black, the same as the BMP writer's bi-level
                // palette.
                pal.SetEntry (0, 255, 255, 255);
                pal.SetEntry (1, 0, 0, 0);
              } else if (BitsPerPixel == 4) {
                PngChunkPLTE pal = fPngWriter.GetMetadata ().CreatePLTEChunk ();
                pal.SetNentries (16);
                for (int i = 0; i < 16; i++) {
                  // The shared palettes are passed in their stored red, green, blue column order.
                  pal.SetEntry (i, Palette16[i, 0], Palette16[i, 1], Palette16[i, 2]);
                }
              } else {
                PngChunkPLTE pal = fPngWriter.GetMetadata ().CreatePLTEChunk ();
                pal.SetNentries (256);
                for (int i = 0; i < 256; i++) {
                  pal.SetEntry (i, Palette256[i, 0], Palette256[i, 1], Palette256[i, 2]);
                }
              }
          } catch (PngjException ie) {
            ErrorMsg = ie.Message;
            return;
          }

          IsOpen = true;
          break;
        default:
          ErrorMsg = "PNG does not support " + spec;
          break;
      }
    }

    public override void Close () {
      if (!IsOpen) return;
      IsOpen = false;

      try {
        // End writes the data that is still pending and finishes the file.
        fPngWriter.End ();
      } catch (PngjException ie) {
        ErrorMsg = ie.Message;
        return;
      }
    }

    protected override bool AppendScanlineImpl (byte[] scanline) {
      try {
        // The row number is passed explicitly from CurrentScanline.
        fPngWriter.WriteRowByte (scanline, CurrentScanline);
      } catch (PngjException ie) {
        ErrorMsg = ie.Message;
        return false;
      }
      return true;
    }
  }

} // namespace ImageWriters
