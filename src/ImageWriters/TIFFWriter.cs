/*
 * Writes TIFF files through LibTiff.NET. The constructor opens the output and derives samples per
 * pixel, bits per sample, photometric interpretation and compression from the pixel format. It
 * sets all the tags in one chain and adds a color map for palette formats. Each row is written as
 * its own strip at CurrentScanline, and Close closes the Tiff object. Any failure sets ErrorMsg
 * and leaves IsOpen unset.
 */
using System;
using BitMiracle.LibTiff.Classic;

namespace ImageWriters {
  /// <summary>
  /// Summary description for TIFFWriter.
  /// </summary>
  public class TIFFWriter : ImageWriter {
    /// <summary>
    /// Pointer to libtiff handle
    /// </summary>
    Tiff fTiff;

    public TIFFWriter (int width, int height, PixelSpec spec, bool srcHasAlpha, bool srcHasReverseRgb,
      string outFileName, bool compress, float dpiX, float dpiY) : base (width, height, spec,
      srcHasAlpha, srcHasReverseRgb, false) {

      if ((fTiff = Tiff.Open (outFileName, "w")) == null) {
        ErrorMsg = "Could not open output file for writing";
        return;
      }

      int nPalEntries = 0;
      Photometric photometric = Photometric.RGB;
      // LZW is the default; when compress is false, NONE is used for every format.
      Compression compression = Compression.LZW;

      int samplesPerPixel, bitsPerSample;

      if (IsGrayScale) {
        samplesPerPixel = 1;
        bitsPerSample = 8;
        // MINISBLACK means a sample value of 0 is black.
        photometric = Photometric.MINISBLACK;
      } else
        switch (BitsPerPixel) {
        case 1:
          samplesPerPixel = 1;
          bitsPerSample = 1;
          // MINISWHITE makes a 0 bit white and a 1 bit black, matching the bi-level palettes of
          // the other writers.
          photometric = Photometric.MINISWHITE;
          compression = Compression.CCITTFAX3;
          break;
        case 4:
          samplesPerPixel = 1;
          bitsPerSample = 4;
          photometric = Photometric.PALETTE;
          nPalEntries = 16;
          break;
        case 8:
          samplesPerPixel = 1;
          bitsPerSample = 8;
          photometric = Photometric.PALETTE;
          nPalEntries = 256;
          break;
        case 16:
          samplesPerPixel = 3;
          // 16 bpp is described as three 5-bit samples.
          bitsPerSample = 5;
          break;
        case 24:
          samplesPerPixel = 3;
          bitsPerSample = 8;
          break;
        case 32:
          samplesPerPixel = 4;
          bitsPerSample = 8;
          break;
        default:
          // Any other BitsPerPixel value stops here, before any tag is set.
          ErrorMsg = "Unrecognized pixel format spec: " + spec;
          return;
      }
      // The chain stops at the first SetField that fails. ROWSPERSTRIP of 1 makes each
      // WriteScanline call fill exactly one strip.
      if (!fTiff.SetField (TiffTag.IMAGEWIDTH, width) ||
          !fTiff.SetField (TiffTag.IMAGELENGTH, height) ||
          !fTiff.SetField (TiffTag.SAMPLESPERPIXEL, samplesPerPixel) ||
          !fTiff.SetField (TiffTag.BITSPERSAMPLE, bitsPerSample) ||
          !fTiff.SetField (TiffTag.ORIENTATION, Orientation.TOPLEFT) ||
          !fTiff.SetField (TiffTag.PLANARCONFIG, PlanarConfig.CONTIG) ||
          !fTiff.SetField (TiffTag.PHOTOMETRIC, photometric) ||
          !fTiff.SetField (TiffTag.ROWSPERSTRIP, 1) ||
          !fTiff.SetField (TiffTag.XRESOLUTION, dpiX) ||
          !fTiff.SetField (TiffTag.YRESOLUTION, dpiY) ||
          !fTiff.SetField (TiffTag.RESOLUTIONUNIT, ResUnit.INCH) ||
          !fTiff.SetField (TiffTag.COMPRESSION, compress ? compression : Compression.NONE)) {
        ErrorMsg = "Unable to set TIFF field";
        return;
      }

      // Only the 4 and 8 bpp palette formats set nPalEntries, so only they get a color map.
      if (nPalEntries > 0) {
        UInt16[] red, green, blue;
        
        if (nPalEntries == 2) {
          red = new UInt16[] { 0, 255 };
          // Weird... LibTiff requires all three planes
          // to be present for bi-level images
          green = red;
          blue = red;
        } else if (nPalEntries == 16) {
          red = new UInt16[16];
          green = new UInt16[16];
          blue = new UInt16[16];
          for (int i = 0; i < 16; i++) {
            // The 8-bit palette values are scaled up to the 16-bit colour map range.
            red[i] = (UInt16) (Palette16[i, 0] * 257);
            green[i] = (UInt16) (Palette16[i, 1] * 257);
            blue[i] = (UInt16) (Palette16[i, 2] * 257);
          }
        } else {
          red = new UInt16[256];
          green = new UInt16[256];
          blue = new UInt16[256];
          for (int i = 0; i < 256; i++) {
            // For example, 255 becomes 65535 and 128 becomes 32896, so full intensity lands at the
            // top of the 16-bit range.
            red[i] = (UInt16) (Palette256[i, 0] * 257);
            green[i] = (UInt16) (Palette256[i, 1] * 257);
            blue[i] = (UInt16) (Palette256[i, 2] * 257);
          }
        }
        // All three arrays have one entry per palette index.
        if (!fTiff.SetField (TiffTag.COLORMAP, red, green, blue)) {
          ErrorMsg = "Unable to set TIFF palette";
          return;
        }
      }
      IsOpen = true;
    }

    public override void Close () {
      if (!IsOpen) return;
      IsOpen = false;

      // Closing the Tiff object writes out any pending data and closes the file.
      fTiff.Close ();
    }

    protected override bool AppendScanlineImpl (byte[] scanline) {
      // The boolean result of WriteScanline is passed straight back as the success of the append.
      return fTiff.WriteScanline (scanline, CurrentScanline);
    }
  }

} // namespace ImageWriters
