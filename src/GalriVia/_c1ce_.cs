using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace GalriVia
{
  /// <summary>
  /// Renders an RTF text box of a drawing: the text is laid out by a RichTextBox of the box's
  /// size and drawn as a picture at the current zoom.
  /// </summary>
  public class _c1ce_
  {
    private readonly int width, height;
    private readonly bool word_style;
    private string rtf;
    private double zoom_factor = 1.0;
    private bool high_resolution;

    /// <summary> The last rendered picture; callers keep it while the zoom stays the same. </summary>
    public Bitmap _f32b6_;

    /// <summary> Hyperlink regions of the rendered text (box pixels at the current zoom); null when it has none. </summary>
    public System.Collections.Generic.List<_c1d3_> _f32b9_;

    public _c1ce_(int width, int height, bool word_style)
    {
      this.width = Math.Max(1, width);
      this.height = Math.Max(1, height);
      this.word_style = word_style;
    }

    /// <summary> Sets the RTF text. </summary>
    public void _f32c0_(string rtf_text)
    {
      rtf = rtf_text;
      _f32b6_ = null;
    }

    /// <summary> Sets the zoom; high_res renders for a printer of high resolution. </summary>
    public void zoom(double factor, bool high_res)
    {
      if (factor <= 0) factor = 1.0;
      if (Math.Abs(factor - zoom_factor) > 1e-9 || high_res != high_resolution) _f32b6_ = null;
      zoom_factor = factor;
      high_resolution = high_res;
    }

    /// <summary> Draws the text with its top left corner at (x, y). </summary>
    public void print(Graphics g, int x, int y, bool opaque, bool screen)
    {
      Bitmap bmp = _f32cf_(g.DpiX, g.DpiY);
      if (bmp == null) return;
      if (!opaque) bmp.MakeTransparent(Color.White);
      g.DrawImage(bmp, x, y, (float)(width * zoom_factor), (float)(height * zoom_factor));
      bmp.Dispose();
    }

    /// <summary> The text as a picture of the box's size at the current zoom (white background). </summary>
    public Bitmap _f32cf_(float dpi_x, float dpi_y)
    {
      if (string.IsNullOrEmpty(rtf)) return null;
      int w = Math.Max(1, (int)Math.Round(width * zoom_factor));
      int h = Math.Max(1, (int)Math.Round(height * zoom_factor));
      try
      {
        using (RichTextBox box = new RichTextBox())
        {
          box.BorderStyle = BorderStyle.None;
          box.ScrollBars = RichTextBoxScrollBars.None;
          box.WordWrap = !word_style;
          box.BackColor = Color.White;
          box.Size = new Size(w, h);
          box.Rtf = rtf;
          float zf = (float)Math.Min(64.0, Math.Max(1.0 / 64.0, zoom_factor));
          box.ZoomFactor = zf;
          Bitmap bmp = new Bitmap(w, h, PixelFormat.Format32bppArgb);
          bmp.SetResolution(dpi_x, dpi_y);
          box.DrawToBitmap(bmp, new Rectangle(0, 0, w, h));
          try
          {
            _f32b9_ = _c1d3_._f32ee_(box);
            if (_f32b9_ != null && _f32b9_.Count == 0) _f32b9_ = null;
          }
          catch { _f32b9_ = null; }
          return bmp;
        }
      }
      catch { }
      return null;
    }
  }
}
