/*
 * Shows a scaled-down rendering of the main window's active sheet, marks the part currently
 * visible there, and lets the user drag or click a region to zoom and scroll that sheet to it.
 * DrawOverview renders the sheet into a cached bitmap. It computes scale and offsets that fit the
 * sheet's extent into the pane with a 2-pixel margin, and recomputes viewRect from the sheet's
 * current factor and position on every paint. The mouse handlers read scale, offsets and viewRect
 * from the last paint, so they do nothing until a paint has set a nonzero scale. The bitmap is
 * rebuilt only when it is missing or NeedsRedraw is set, by Resize or by outside code.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GalriVia;
using System.Drawing.Drawing2D;

namespace EvviVan {
	/// <summary>
	/// Overview pane for the schematic in mainForm.ActiveSheet. Pane pixels map to drawing units as
	/// pane = (drawing - offset) * scale.
	/// </summary>
	public class NavigationPane : System.Windows.Forms.Form {
		private System.ComponentModel.IContainer components;
		private ApplicationWindow mainForm;
		private Bitmap overviewBitmap;
		/// <summary>
		/// Set true to make the next paint re-render the sheet into overviewBitmap instead of
		/// reusing it; it is cleared as soon as the rebuild starts.
		/// </summary>
		public bool NeedsRedraw = true;
		/// <summary>
		/// Alias of NeedsRedraw for outside callers.
		/// </summary>
		public bool _f1857_ { get { return NeedsRedraw; } set { NeedsRedraw = value; } }
		/// <summary>
		/// Filled by DrawOverview; MouseUp converts a pane pixel x to drawing units as x / scale -
		/// offsetX. scale stays 0 while there is no drawable extent, which makes the mouse handlers
		/// return early.
		/// </summary>
		private double offsetX, offsetY, scale;
		/// <summary>
		/// The sheet's visible area in pane pixels, recomputed on each paint; MouseUp uses its size
		/// to keep the sheet window's aspect ratio.
		/// </summary>
		private Rectangle viewRect;
		private Point dragStart, dragEnd;
		private bool dragging;

		public NavigationPane(ApplicationWindow mainForm) {
			this.InitializeComponent();
			SharedResources.TranslateControls(this);
			this.mainForm = mainForm;
		}

		private void NavigationPane_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			if (mainForm.ActiveSheet == null || scale == 0) return;
			if (e.Button != MouseButtons.Left) return;
			dragging = true;
			dragStart = e.Location;
		}

		/// <summary>
		/// dragEnd follows the pointer on every move. While a drag is in progress, each move
		/// repaints the full overview onto the pane and then draws the rubber-band rectangle on
		/// top, so the previous band is erased.
		/// </summary>
		private void NavigationPane_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
			if (mainForm.ActiveSheet == null || scale == 0) return;
			dragEnd = e.Location;
			if (dragging && dragging) {
				Graphics g = CreateGraphics();
				try {
					DrawOverview(g);
					Point p1 = dragStart;
					Point p2 = dragEnd;
					// Width and height are made positive and the corner is taken as the minimum,
					// so dragging up or left draws the same rectangle as dragging down or right.
					double width = p2.X - p1.X;
					double height = p2.Y - p1.Y;
					if (width < 0) width = -width;
					if (height < 0) height = -height;
					g.DrawRectangle(SharedResources._f379_, (float)Math.Min(p1.X, p2.X), (float)Math.Min(p1.Y, p2.Y), (float)width, (float)height);
				} catch { }
				g.Dispose();
			}
		}

		/// <summary>
		/// Turns the dragged pane rectangle into a zoom factor and scroll position for the active
		/// sheet.
		/// </summary>
		private void NavigationPane_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
			if (mainForm.ActiveSheet == null || scale == 0) return;
			if (e.Button != MouseButtons.Left) return;
            CircuitWindow schematic = mainForm.ActiveSheet;
			if (schematic != null) {
				try {
					// Ends the drag and repaints to erase the rubber band.
					dragging = false;
					using (Graphics g = CreateGraphics()) {
						DrawOverview(g);
					}
					GalriVia.PointD p1 = new GalriVia.PointD(Math.Min(dragStart.X, dragEnd.X), Math.Min(dragStart.Y, dragEnd.Y));
					// Corners are normalized and clamped at 0, so a drag past the top or left edge
					// starts at the pane border.
					p1.X = Math.Max(0, p1.X);
					p1.Y = Math.Max(0, p1.Y);
					GalriVia.PointD p2 = new GalriVia.PointD(Math.Max(dragStart.X, dragEnd.X), Math.Max(dragStart.Y, dragEnd.Y));
					p2.X = Math.Max(0, p2.X);
					p2.Y = Math.Max(0, p2.Y);
					GalriVia.RectangleD r = new GalriVia.RectangleD(p1, new GalriVia.SizeD(p2.X - p1.X, p2.Y - p1.Y));
					GalriVia.FTComponent.ComponentGraphics.GraphicsLayer._c12f_ d = new GalriVia.FTComponent.ComponentGraphics.GraphicsLayer._c12f_(true, true, true, true, true, true, true);
					d._f2880_ = false;
					d._f287f_ = false;
                    d._f287e_ = false;
                    // A click, or a drag under 2 pixels in both directions, becomes a rectangle of
                    // the current view's size centred on the click point, so the view is recentred
                    // at roughly the same zoom.
                    if (r.Width < 2 && r.Height < 2) {
						r.X -= viewRect.Width / 2;
						r.Y -= viewRect.Height / 2;
						r.Width = viewRect.Width;
						r.Height = viewRect.Height;
					}
					// Grows the narrower side so r matches viewRect's aspect ratio. Example: with
					// viewRect 100x50 and r 40x40, w = 40/50*100 - 40 = 40, so r widens to 80
					// centred on the old middle; h = -20, so the height stays 40, giving 80x40.
					double w = r.Height / viewRect.Height * viewRect.Width - r.Width;
					double h = r.Width / viewRect.Width * viewRect.Height - r.Height;
					if (w > 0) {
						r.X -= w / 2;
						r.Width += w;
					}
					if (h > 0) {
						r.Y -= h / 2;
						r.Height += h;
					}
					// Converts to drawing units with the same scale and offsets used to render the
					// bitmap.
					GalriVia.RectangleD realRect = new GalriVia.RectangleD(r.X / scale - offsetX, r.Y / scale - offsetY, r.Width / scale, r.Height / scale);

                    // When the target is under 2 drawing units along an axis, the value from
                    // _f28d_ is used for that axis instead of dividing by the tiny size. The
                    // smaller factor makes the whole rectangle fit, and it is then clamped to the
                    // range _f289_ to _f28a_.
                    double nominal = schematic._f28d_();
					double fx = realRect.Width < 2 ? nominal : schematic.ClientRectangle.Width / realRect.Width;
					double fy = realRect.Height < 2 ? nominal : schematic.ClientRectangle.Height / realRect.Height;
					double f = Math.Min(fx, fy);
					if (f < schematic._f289_) f = schematic._f289_;
					if (f > schematic._f28a_) f = schematic._f28a_;
					// Passes the factor and the rectangle's top-left, scaled by it, to the sheet.
					// It then invalidates the pane so viewRect is redrawn at the new position.
					schematic._f315_(f, new GalriVia.PointD((offsetX + r.X / scale) * f, (offsetY + r.Y / scale) * f));
					Invalidate();
				} catch { }
			}
		}

		private void NavigationPane_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
			Graphics g = e.Graphics;
			DrawOverview(g);
		}

		/// <summary>
		/// Composes the frame in a buffer allocated for the whole client area and renders it in one
		/// step; with no active sheet it just fills the pane with the control colour.
		/// </summary>
		private void DrawOverview(Graphics g) {
            CircuitWindow schematic = mainForm.ActiveSheet;
            if (schematic != null) {
                 try {
					BufferedGraphicsContext context = BufferedGraphicsManager.Current;
					BufferedGraphics bufferedGraphics = context.Allocate(g, ClientRectangle);
					bufferedGraphics.Graphics.Clear(Color.FromKnownColor(KnownColor.Control));
					if (overviewBitmap == null || NeedsRedraw) {
						new GalriVia.FTComponent.ComponentGraphics.GraphicsLayer._c12f_(true, true, true, true, true, true, true);

						if (overviewBitmap != null) overviewBitmap.Dispose();

						NeedsRedraw = false;
						overviewBitmap = new System.Drawing.Bitmap(ClientRectangle.Width, ClientRectangle.Height, bufferedGraphics.Graphics);
						using (Graphics gr = Graphics.FromImage(overviewBitmap)) {
							// Extent of the sheet's content in drawing units; an empty extent sets
							// scale to 0 and leaves the bitmap blank.
							GalriVia.RectangleD rect = schematic._f288_.GetRealExtent(schematic.ViewId);

							if (rect.Width > 0 && rect.Height > 0) {
								Rectangle cr = this.ClientRectangle;
								cr.Inflate(-2, -2);
								// Uses the smaller of the two fit factors so the whole extent
								// fits. Example: a 243x225 inner area and a 486x225 extent give fx
								// 0.5 and fy 1, so scale is 0.5; an extent under 1 unit in either
								// direction keeps scale at 1.
								scale = 1;
								if (rect.Height < 1 || rect.Width < 1) scale = 1;
								else {
									double fx = cr.Width / rect.Width;
									double fy = cr.Height / rect.Height;
									if (fx < fy) scale = fx;
									else scale = fy;
								}
								// Places the extent's top-left 2 pixels in and centres the
								// leftover space. In the example, offsetX is rect.Left - 4 and
								// offsetY is rect.Top - 4 - 112.5.
								offsetX = rect.Left - 2 / scale - (cr.Width - rect.Width * scale) / 2 / scale;
								offsetY = rect.Top - 2 / scale - (cr.Height - rect.Height * scale) / 2 / scale;

								gr.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
								schematic._f288_._f21dd_(gr, schematic.ViewId,
									new GalriVia.SizeD(offsetX, offsetY),
									scale, true, true, (BackgroundWorker)null);
							} else scale = 0;
						}
					}
					// viewRect is rebuilt from _f28d_ and _f2fb_ on every paint, even when the
					// bitmap is reused, so it follows scrolling and zooming in the sheet.
					if (scale > 0) {
                        double f = schematic._f28d_();
                        double realX = -schematic._f2fb_.X / f - offsetX;
                        double realY = -schematic._f2fb_.Y / f - offsetY;
                        viewRect = new Rectangle(
							(int)(realX * scale),
							(int)(realY * scale),
							(int)(schematic.ClientRectangle.Width / f * scale),
                            (int)(schematic.ClientRectangle.Height / f * scale)
							);
						// The marker is filled and outlined before the bitmap is drawn, so the
						// bitmap is painted over it.
						bufferedGraphics.Graphics.FillRectangle(SharedResources._f7a6_, viewRect);
						bufferedGraphics.Graphics.DrawRectangle(SharedResources._f379_, viewRect);
					}
					bufferedGraphics.Graphics.DrawImage(overviewBitmap, 0, 0);
					bufferedGraphics.Render();
					bufferedGraphics.Dispose();
                } catch { }
			} else g.FillRectangle(SharedResources._f25c0_(Color.FromKnownColor(KnownColor.Control)),
				ClientRectangle);
		}

		/// <summary>
		/// A new client size needs a new bitmap and a new scale; resizing is ignored until a sheet
		/// is active.
		/// </summary>
		private void NavigationPane_Resize(object sender, System.EventArgs e) {
			if (mainForm == null || mainForm.ActiveSheet == null) return;
			NeedsRedraw = true;
			Invalidate();
		}

		/// <summary>
		/// Releases the cached bitmap and then notifies the main window through _f1441_.
		/// </summary>
		private void NavigationPane_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e) {
			if (overviewBitmap != null) overviewBitmap.Dispose();
			mainForm._f1441_();
		}

		/// <summary>
		/// Hands focus back to the main window when the pointer leaves, so the pane does not keep
		/// keyboard focus.
		/// </summary>
		private void NavigationPane_MouseLeave(object sender, System.EventArgs e) {
			if (Focused) mainForm.Activate();
		}

		protected override void Dispose(bool disposing) {
			if (disposing)
				if (components != null) components.Dispose();

			base.Dispose(disposing);
		}

		/// <summary>
		/// Registers every event handler above. DoubleBuffered is on, and the pane is a resizable
		/// tool window between 32 and 512 pixels on each side.
		/// </summary>
		private void InitializeComponent() {
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(247, 229);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(512, 512);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(32, 32);
			this.Name = "NavigationPane";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "~TitleNavigationPane";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.NavigationPane_FormClosed);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.NavigationPane_Paint);
			this.Resize += new System.EventHandler(this.NavigationPane_Resize);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.NavigationPane_MouseUp);
			this.MouseLeave += new System.EventHandler(this.NavigationPane_MouseLeave);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.NavigationPane_MouseMove);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.NavigationPane_MouseDown);
			this.ResumeLayout(false);

		}
	}
}
