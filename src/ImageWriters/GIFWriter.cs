/*
 * Writes an 8-bit GIF through the native giflib library via P/Invoke. Only 8 bpp color and
 * grayscale are accepted. The constructor opens the file, builds a 256-entry global color map from
 * one of two static palettes, and writes the screen and image descriptors for a single full-size
 * image, so each AppendScanlineImpl call then hands one row to EGifPutLine. Close ends the file
 * and frees the map, and the finalizer calls Close so that an unclosed writer still releases its
 * native handle. Failures set ErrorMsg from giflib's error text and leave IsOpen unset.
 */
using System;
using System.Runtime.InteropServices;

namespace ImageWriters {

  /// <summary>
  /// Summary description for GIFWriter.
  /// </summary>
  public class GIFWriter : ImageWriter {
    /// <summary>
    /// This native handle comes from EGifOpenFileName and is passed to every later giflib call.
    /// </summary>
    nint fGifHandlePtr; // Pointer to GIF file handle
    Giflib.GifFileType fGifHandle;
    nint fColorMapObj;

    /// <summary>
    /// Both palettes are built once in the static constructor and shared by all instances.
    /// </summary>
    static Giflib.GifColorType[] fColorPalette;
    static Giflib.GifColorType[] fGrayPalette;

    public GIFWriter (int width, int height, PixelSpec spec, bool srcHasAlpha, bool srcHasReverseRgb,
      string outFilename) 
      : base (width, height, spec, srcHasAlpha, srcHasReverseRgb, false) {
      switch (spec) {
        case PixelSpec.Color8bpp:
        case PixelSpec.GrayScale8bpp:
          int error;

          // Passing false turns off giflib's check that fails when the file already exists.
          fGifHandlePtr = Giflib.EGifOpenFileName (outFilename, false, out error);
          if (fGifHandlePtr == IntPtr.Zero) {
            // No handle exists yet at this point, so the error code comes from the out parameter
            // instead of the struct.
            ErrorMsg = Marshal.PtrToStringAnsi (Giflib.GifErrorString (error));
            return;
          }
          // Copies the native GifFileType into managed memory so that its Error field can be read
          // for the later error messages.
          fGifHandle = (Giflib.GifFileType) Marshal.PtrToStructure (fGifHandlePtr, typeof (Giflib.GifFileType));

          // The returned map object stays alive until Close frees it.
          fColorMapObj = Giflib.GifMakeMapObject (256, IsGrayScale ? fGrayPalette : fColorPalette);

          // bpp - 1: 01h, 1bpp, TColor = 2 colors
          // bpp - 2: 02h, 2bpp, TColor = 4 colors
          // bpp - 4: 04h, 4bpp, TColor = 16 colors
          // bpp - 8: 07h, 8bpp, TColor = 256 colors
          if (Giflib.EGifPutScreenDesc (fGifHandlePtr, width, height, 7, 0, fColorMapObj) == 0) {
            ErrorMsg = Marshal.PtrToStringAnsi (Giflib.GifErrorString (fGifHandle.Error));
            return;
          }

          // The image descriptor covers the whole screen from the origin, without interlacing and
          // without a local map, so rows are written in plain top-to-bottom order.
          if (Giflib.EGifPutImageDesc (fGifHandlePtr, 0, 0, width, height, false, IntPtr.Zero) == 0) {
            ErrorMsg = Marshal.PtrToStringAnsi (Giflib.GifErrorString (fGifHandle.Error));
            return;
          }

          IsOpen = true;
          break;
        default:
          ErrorMsg = "GIF does not support " + spec;
          break;
      }
    }

    /// <summary>
    /// Close returns at once when IsOpen is false, so this finalizer does nothing after an explicit
    /// Close or a failed constructor.
    /// </summary>
    ~GIFWriter () {
      Close ();
    }

    static GIFWriter () {
      fColorPalette = new Giflib.GifColorType[256];
      fGrayPalette = new Giflib.GifColorType[256];
      for (int i = 0; i < 256; i++) {
        // Columns 0, 1 and 2 of Palette256 are read as red, green and blue.
        fColorPalette [i].Red = Palette256 [i, 0];
        fColorPalette [i].Green = Palette256 [i, 1];
        fColorPalette [i].Blue = Palette256 [i, 2];

        // Grayscale is a linear ramp, so each pixel value is its own intensity.
        fGrayPalette [i].Red = fGrayPalette [i].Green = fGrayPalette [i].Blue = (byte) i;
      }
    }

    public override void Close () {
      if (!IsOpen) return;
      IsOpen = false;

      Giflib.EGifCloseFile (fGifHandlePtr);
      Giflib.GifFreeMapObject (fColorMapObj);
    }

    protected override bool AppendScanlineImpl (byte[] scanline) {
      // EGifPutLine returns 0 on failure, and the giflib message is then kept in ErrorMsg.
      if (Giflib.EGifPutLine (fGifHandlePtr, scanline, scanline.Length) == 0) {
        ErrorMsg = Marshal.PtrToStringAnsi (Giflib.GifErrorString (fGifHandle.Error));
        return false;
      }
      return true;
    }
 
    private static class Giflib {
      /// <summary>
      /// Sequential layout must mirror the native struct field for field, because PtrToStructure
      /// copies by position; reordering the fields would shift where Error is read from.
      /// </summary>
      [StructLayout (LayoutKind.Sequential)]
      internal struct GifFileType {
        public int           SWidth;
        public int           SHeight;
        public int           SColorResolution;
        public int           SBackGroundColor;
        public byte          AspectByte;
        public nint          SColorMap;
        public int           ImageCount;
        public GifImageDesc  Image;
        public nint          SavedImages;
        public int           ExtensionBlockCount;
        public nint          ExtensionBlocks;
        public int           Error;
        public nint          UserData;
        public nint          Private;
      }
  
      [StructLayout (LayoutKind.Sequential)]
      internal struct GifImageDesc {
        int left, top, width, height;
        [MarshalAs (UnmanagedType.U1)]
        bool interlace;
        nint ColorMap;
      }
  
      [StructLayout (LayoutKind.Sequential)]
      internal struct GifColorType {
        public byte Red;
        public byte Green;
        public byte Blue;
      }
  
      /// <summary>
      /// CharSet.Ansi sends the file name as an ANSI string, and U1 makes the bool a single byte.
      /// </summary>
      [DllImport ("libgif-6", CharSet=CharSet.Ansi)]
      public static extern nint EGifOpenFileName (string GifFileName, 
        [MarshalAs (UnmanagedType.U1)] bool GifTestExistence, out int Error);

      [DllImport ("libgif-6", CharSet=CharSet.Ansi)]
      public static extern int EGifCloseFile (nint gifFile);
  
      [DllImport ("libgif-6", CharSet=CharSet.Ansi)]
      public static extern void EGifSetGifVersion (nint gifFile, 
        [MarshalAs (UnmanagedType.U1)] bool gif89);
  
      [DllImport ("libgif-6", CharSet=CharSet.Ansi)]
      public static extern nint GifMakeMapObject (int colorCount, GifColorType[] colors);
  
      [DllImport ("libgif-6", CharSet=CharSet.Ansi)]
      public static extern void GifFreeMapObject (nint mapObj);
  
      [DllImport ("libgif-6", CharSet=CharSet.Ansi)]
      public static extern int EGifPutScreenDesc (nint GifFile, int GifWidth, int GifHeight, 
        int GifColorRes, int GifBackGround, nint gifColorMap);
  
      [DllImport ("libgif-6", CharSet=CharSet.Ansi)]
      public static extern int EGifPutImageDesc (nint GifFile, int GifLeft, int GifTop, 
        int GifWidth, int GifHeight, 
        [MarshalAs (UnmanagedType.U1)] bool GifInterlace, nint GifColorMap);

      [DllImport ("libgif-6", CharSet=CharSet.Ansi)]
      public static extern int EGifPutLine (nint GifFile, byte[] GifLine, int GifLineLen);
  
      /// <summary>
      /// The result is taken as a raw pointer and converted with PtrToStringAnsi, because a string
      /// return type would make the marshaller free memory that belongs to giflib.
      /// </summary>
      [DllImport ("libgif-6", CharSet=CharSet.Ansi)]
      public static extern nint GifErrorString (int ErrorCode);
  
    } // class Giflib

  } // class GIFWriter

} // namespace ImageWriters
