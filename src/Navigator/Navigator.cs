/*
 * A panel that paints through an off-screen bitmap. Its background erase is suppressed, and
 * OnPaint creates the bitmap and its Graphics when needed, clears them to PageColor and lets the
 * base paint (and so any Paint handlers) draw onto the bitmap. The bitmap is then copied to the
 * screen through a BufferedGraphics. OnResize replaces the bitmap only when the panel grows past
 * it, and Dispose releases both objects.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
   
namespace Navigator
{

    public class Navigator : Panel
    {
        /// <summary>
        /// The fill colour applied to the bitmap at the start of every paint; a change shows on the
        /// next repaint.
        /// </summary>
        public Color PageColor = SystemColors.Window;

        /// <summary>
        /// The bitmap and its Graphics are created and dropped together, so both are set or both
        /// are null.
        /// </summary>
        Bitmap offscreenBitmap;
        Graphics offscreenGraphics;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (offscreenBitmap != null)
                {
                    try
                    {
                        offscreenBitmap.Dispose();
                    }
                    catch { }
                }

                if (this.offscreenGraphics != null)
                {
                    try
                    {
                        this.offscreenGraphics.Dispose();
                    }
                    catch { }
                }

            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Left empty so the screen area is not erased before the bitmap copy covers the whole
        /// client area.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs ignore)
        {
            // do nothing      
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (offscreenBitmap == null)
            {
                try
                {
                    // Bitmap throws for a zero width or height, so a collapsed 0x0 panel gets a
                    // 1x1 bitmap.
                    offscreenBitmap = new Bitmap(Math.Max(1, this.Width), Math.Max(1, this.Height));
                    offscreenGraphics = Graphics.FromImage(offscreenBitmap);

                    if ((offscreenBitmap == null) || (offscreenGraphics == null))
                        throw new Exception();
                }
                catch
                {
                    if (offscreenBitmap != null)
                        offscreenBitmap.Dispose();

                    // After a failure both fields are null, so this paint is skipped and creation
                    // is tried again on the next one.
                    offscreenBitmap = null;

                    if (this.offscreenGraphics != null)
                        this.offscreenGraphics.Dispose();

                    this.offscreenGraphics = null;
                }

                if (offscreenBitmap == null)
                    return;
            }

            // clear the dibsection
            offscreenGraphics.Clear(PageColor);

            // Paint handlers then draw onto the bitmap instead of the screen; the bitmap's origin
            // is the panel's origin, so the screen clip rectangle applies unchanged.
            PaintEventArgs e2 = new PaintEventArgs(offscreenGraphics, e.ClipRectangle);
            base.OnPaint(e2);

            // The whole client rectangle is buffered and Render copies it to the screen Graphics
            // in one step.
            using (BufferedGraphics myBuffer = BufferedGraphicsManager.Current.Allocate(e.Graphics, this.ClientRectangle))
            {
                myBuffer.Graphics.DrawImage(offscreenBitmap, 0, 0);
                myBuffer.Render();
            }
        }


        /// <summary>
        /// The bitmap only grows: going from 200x100 to 150x120 replaces it with a 150x120 one
        /// because the height grew, while a pure shrink keeps the larger bitmap and draws only the
        /// part inside the client area.
        /// </summary>
        protected override void OnResize(EventArgs args)
        {
            // does the presently allocated bitmap fit the window ?
            if (offscreenBitmap != null)
                if ((this.Width > offscreenBitmap.Width) || (this.Height > offscreenBitmap.Height))
                {
                    try
                    {
                        // dispose of the bitmap and allocate a new one of the appropriate size
                        offscreenBitmap.Dispose();
                        offscreenGraphics.Dispose();

                        offscreenBitmap = new Bitmap(Math.Max(1, this.Width), Math.Max(1, this.Height));
                        offscreenGraphics = Graphics.FromImage(offscreenBitmap);

                        if ((offscreenBitmap == null) || (offscreenGraphics == null))
                            throw new Exception();
                    }
                    catch
                    {
                        // The same failure cleanup as in OnPaint, so OnPaint tries to create the
                        // bitmap again on the next repaint.
                        if (offscreenBitmap != null)
                            offscreenBitmap.Dispose();

                        offscreenBitmap = null;


                        if (this.offscreenGraphics != null)
                            this.offscreenGraphics.Dispose();

                        this.offscreenGraphics = null;
                    }
                }

            // let our base class have its say first
            base.OnResize(args);

            // then force a redraw
            this.Invalidate();
        }

    }
}
