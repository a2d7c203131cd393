/*
 * Writes JPEG files through LibJpeg.NET's classic compression API, for 8-bit grayscale or 24-bit
 * RGB input. The constructor configures the compressor and starts compression, each
 * AppendScanlineImpl call compresses one row, and Close finishes the stream and closes the file.
 * Library errors surface as exceptions, and the error manager keeps their text so the catch blocks
 * can copy it into ErrorMsg.
 */
using System.IO;
using BitMiracle.LibJpeg.Classic;

namespace ImageWriters {
  /// <summary>
  /// Summary description for JPEGWriter.
  /// </summary>
  /// 
  public class JPEGWriter : ImageWriter {
    JPEGErrorManager fErrorManager;
    jpeg_compress_struct fJpeg;
    FileStream fOutStrm;

    public JPEGWriter (int width, int height, PixelSpec spec, bool srcHasAlpha, bool srcHasReverseRgb, 
      string outFileName, short dpiX, short dpiY, int quality, bool progressive) 
      : base (width, height, spec, srcHasAlpha, srcHasReverseRgb, false) {

      switch (spec) {
        case PixelSpec.GrayScale8bpp:
        case PixelSpec.Color24bpp:
          try {
            fErrorManager = new JPEGErrorManager ();

            fJpeg = new jpeg_compress_struct (fErrorManager);
            fOutStrm = new FileStream (outFileName, FileMode.Create);
            fJpeg.jpeg_stdio_dest (fOutStrm);

            fJpeg.Image_width = width;
            fJpeg.Image_height = height;

            if (IsGrayScale) {
              fJpeg.Input_components = 1;
              fJpeg.In_color_space = J_COLOR_SPACE.JCS_GRAYSCALE;
            } else { 
              fJpeg.Input_components = 3;
              fJpeg.In_color_space = J_COLOR_SPACE.JCS_RGB;
            }
            // jpeg_set_defaults depends on the input color space, so it must follow
            // In_color_space; the quality, density and progression settings must come after it or
            // they would be reset.
            fJpeg.jpeg_set_defaults ();
            // Passing true limits the quantization tables to baseline-compatible values.
            fJpeg.jpeg_set_quality (quality, true);
            fJpeg.Density_unit = DensityUnit.DotsInch;
            fJpeg.X_density = dpiX;
            fJpeg.Y_density = dpiY;
            if (progressive)
              fJpeg.jpeg_simple_progression ();
            fJpeg.jpeg_start_compress (true);
          } catch {
            // An exception with no formatted library message is not one this writer can describe,
            // so it is rethrown.
            string errMsg = fErrorManager.format_message ();
            if (errMsg != null) {
              ErrorMsg = errMsg;
              return;
            }
            throw; // Don't know how to handle this
          }
          IsOpen = true;
          break;
        default:
          ErrorMsg = "JPEG does not support " + spec;
          break;
      }
    }

    public override void Close () {
      if (!IsOpen) return;
      IsOpen = false;

      try {
        fJpeg.jpeg_finish_compress ();
        fOutStrm.Close ();
      } catch {
        string errMsg = fErrorManager.format_message ();
        if (errMsg != null) {
          ErrorMsg = errMsg;
          return;
        }
      }
    }

    protected override bool AppendScanlineImpl (byte[] scanline) {
      // The single row is wrapped in a one-row array, and success means exactly one row was
      // accepted.
      return fJpeg.jpeg_write_scanlines (new byte[][] { scanline }, 1) == 1;
    }

    private class JPEGErrorManager : jpeg_error_mgr  {
      /// <summary>
      /// Left empty so that library messages are not printed; the text is fetched with
      /// format_message in the catch blocks instead.
      /// </summary>
      public override void output_message () {
      }
    } // class JPEGErrorManager
  }

} // namespace ImageWriters
