/*
 * Shows a bitmap inside a scrolling panel at an adjustable zoom, with optional dimension marks
 * drawn in the margin and two page-splitter rulers along the top and left edges. Zoom changes from
 * the toolbar buttons, the percent combo box, the mouse wheel, fit-to-window and resizing all end
 * in the ZoomFactor setter. That setter clamps the value, updates the toolbar, resizes the panel's
 * scroll area and repaints. Painting scales the bitmap by zoom times a DPI factor and places it at
 * the margin offset. Dragging with the left or middle button scrolls the panel, and stop changes
 * on the splitters are raised again as this control's own events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;

namespace ValdeVan.EvviVan.DrawingFrame.Controls
{
	using ScrollPanel = global::ScrollPanel.ScrollPanel;
	using Properties = ValdeVan.EvviVan.Table.Controls.Properties;
	public class CircPreviewControl : UserControl
	{
		/// <summary>
		/// Stays true while the ZoomFactor setter writes the combo box text, so
		/// SelectedIndexChanged does not parse that text back into ZoomFactor.
		/// </summary>
		private bool _suspendZoomLogic = false;
		/// <summary>
		/// Kept within 0.1 to 5 by the ZoomFactor setter; the drawn size is the image size times
		/// zoomFactor times dpiCorrectionFactor.
		/// </summary>
		private double zoomFactor = 1;

		private Bitmap _previewimage = null;
		private Pen _pen;
		private Font m_PreviewFont;
		private Brush _brush;

		private bool m_ShowSplitters = false;
		private Padding m_CircPreviewMargin;
		/// <summary>
		/// Set once in the constructor to the larger screen DPI divided by 96, for example 1.5 at
		/// 144 DPI.
		/// </summary>
		private double dpiCorrectionFactor = 1.0;

		[Description("The circ-preview bitmap to show in the picture box.")]
		public Bitmap CircPreview
		{
			get { return _previewimage; }
			set
			{
				_previewimage = value;
				// In fit mode a new image is refitted; otherwise the zoom is kept and only the
				// scroll area is resized to the new image.
				if (toolStripButtonFitToWindow.Checked)
					FitToWindow();
				else
					AdjustAutoScrollMinSize();
				// Needed because the ZoomFactor setter repaints only when the zoom value actually
				// changes.
				pictureBoxPreview.Invalidate();
			}
		}

		[Description("The margin around the preview image inside the panel.")]
		public Padding CircPreviewMargin
		{
			get { return m_CircPreviewMargin; }
			set
			{
				m_CircPreviewMargin = value;
				if (m_ShowSplitters)
				{
					// set the height of the horizontal page splitter
					pageSplitterHorizontal.Height = splTabBorderSize;
					// The splitter origin is the border size plus the margin, which is where the
					// image's top-left corner lands: the picture box sits at (border, border) and
					// the image is drawn at the margin inside it.
					pageSplitterHorizontal.Location = new System.Drawing.Point(splTabBorderSize + CircPreviewMargin.Left, 0);

					// set the width of the vertical page splitter
					pageSplitterVertical.Width = splTabBorderSize;
					pageSplitterVertical.Location = new System.Drawing.Point(0, splTabBorderSize + CircPreviewMargin.Top);
				}
			}
		}

		[Description("Defines the tab stops for the horizontal page splitter at 100% zoom. All values are pixel values. The first value defines the left margin.")]
		public double[] PageSplitterHorizontalTabStops
		{
			// Passed straight through; at other zooms the splitter is given Zoom = ZoomFactor ×
			// dpiCorrectionFactor, so these stay in 100% pixels.
			get { return pageSplitterHorizontal.Stops; }
			set { pageSplitterHorizontal.Stops = value; }
		}
		[Description("Defines the texts for the horizontal page splitter.")]
		public string[] PageSplitterHorizontalStopTexts
		{
			get { return pageSplitterHorizontal.StopTexts; }
			set { pageSplitterHorizontal.StopTexts = value; }
		}

		[Description("Defines the tab stops for the vertical page splitter at 100% zoom. All values are pixel values. The first value defines the top margin.")]
		public double[] PageSplitterVerticalTabStops
		{
			get { return pageSplitterVertical.Stops; }
			set { pageSplitterVertical.Stops = value; }
		}
		[Description("Defines the texts for the vertical page splitter.")]
		public string[] PageSplitterVerticalStopTexts
		{
			get { return pageSplitterVertical.StopTexts; }
			set { pageSplitterVertical.StopTexts = value; }
		}

		public event EventHandler HorizontalSplitterChanged;
		/// <summary>
		/// Raised from the horizontal splitter's stop callback; the new stops are not passed, so
		/// handlers read PageSplitterHorizontalTabStops.
		/// </summary>
		protected virtual void OnHorizontalSplitterChanged()
		{
			if (HorizontalSplitterChanged != null)
				HorizontalSplitterChanged(this, EventArgs.Empty);
		}
		public event EventHandler VerticalSplitterChanged;
		protected virtual void OnVerticalSplitterChanged()
		{
			if (VerticalSplitterChanged != null)
				VerticalSplitterChanged(this, EventArgs.Empty);
		}

		[Description("Defines, if the dimensions should be shown in the margin area around the preview image.")]
		[DefaultValue(false)]
		public bool ShowDimensions
		{
			get;
			set;
		}

		[Description("Defines, if page splitters to adjust the page division should be shown in the margin area around the preview image.")]
		[DefaultValue(true)]
		public bool ShowPageSplitters
		{
			get { return m_ShowSplitters; }
			set
			{
				m_ShowSplitters = value;
				if (value)
				{
					// set the height of the horizontal page splitter
					pageSplitterHorizontal.Height = splTabBorderSize;
					pageSplitterHorizontal.Location = new System.Drawing.Point(splTabBorderSize + CircPreviewMargin.Left, 0);

					// set the width of the vertical page splitter
					pageSplitterVertical.Width = splTabBorderSize;
					pageSplitterVertical.Location = new System.Drawing.Point(0, splTabBorderSize + CircPreviewMargin.Top);

					// Shifts the picture box right and down by one border so the splitters occupy
					// the strip above and to the left of it.
					pictureBoxPreview.Location = new System.Drawing.Point(splTabBorderSize, splTabBorderSize);
				}
				else
				{
					pageSplitterHorizontal.Height = 0;
					pageSplitterVertical.Width = 0;

					pictureBoxPreview.Location = new System.Drawing.Point(0, 0);
					// Grows the picture box by one border in each direction to fill the freed
					// strip, e.g. 263x175 becomes 283x195 with the default 20 border.
					pictureBoxPreview.Size = new System.Drawing.Size(
						pictureBoxPreview.Size.Width + splTabBorderSize,
						pictureBoxPreview.Size.Height + splTabBorderSize);
				}
			}
		}

		[Description("The width dimension text to show in the margin area.")]
		[DefaultValue("")]
		public string WidthDimension
		{
			get;
			set;
		}
		[Description("The height dimension text to show in the margin area.")]
		[DefaultValue("")]
		public string HeightDimension
		{
			get;
			set;
		}

		[Description("Defines the key that must be pressed to zoom with the mouse wheel.")]
		[DefaultValue(Keys.Control)]
		public Keys ZoomKey
		{
			get;
			set;
		}

		/// <summary>
		/// Overwritten in the constructor with the horizontal splitter's real height, so the
		/// splitter thickness and the picture box offset agree.
		/// </summary>
		private int splTabBorderSize = 20;

		#region Constructor and destructor

		public CircPreviewControl()
		{
			// Set before InitializeComponent so the wheel handler sees Control unless the host
			// changes it.
			ZoomKey = Keys.Control;
			InitializeComponent();
			GalriVia.SharedResources.TranslateControls(this);
			GalriVia.SharedResources.TranslateControls(toolStrip.Items);

      //
      // correct for high dpi settings
      //
      using (Graphics g = CreateGraphics())
      {
        // DpiX and DpiY are floats, so this is not integer division: 120 DPI gives 1.25, and the
        // toolbar factor is then 1.5625, which turns 16x16 icons into 25x25.
        dpiCorrectionFactor = Math.Max(g.DpiX, g.DpiY) / 96;
        double factor = 1.25 * dpiCorrectionFactor;
        if (factor > 1)
        {
          toolStrip.ImageScalingSize = new Size((int)(toolStrip.ImageScalingSize.Width * factor), (int)(toolStrip.ImageScalingSize.Height * factor));
          toolStrip.AutoSize = false;
        }
      }
      // Must run after InitializeComponent, which creates the splitter.
      splTabBorderSize = pageSplitterHorizontal.Size.Height;

			DoubleBuffered = true;
			// zoomFactor already holds 1, so this only sets the button states and the "100%" combo
			// text; the scroll area is not touched.
			ZoomFactor = 1;
			this.pictureBoxPreview.MouseWheel -= new MouseEventHandler(pictureBoxPreview_MouseWheel);
			// MouseWheel is not wired in InitializeComponent; removing first keeps the handler
			// attached exactly once.
			this.pictureBoxPreview.MouseWheel += new MouseEventHandler(pictureBoxPreview_MouseWheel);

			m_PreviewFont = new Font(FontFamily.GenericSansSerif, 12);
			_pen = new Pen(Color.White);
			_brush = new SolidBrush(Color.White);

			// Runs after splTabBorderSize is read so the splitters and picture box are placed with
			// the actual splitter height.
			ShowPageSplitters = true;
			pageSplitterHorizontal.StopChangedCallback -= new BririLio.PageSplitter.StopsChangedCallbackDelegate(pageSplitterHorizontal_StopChangedCallback);
			pageSplitterHorizontal.StopChangedCallback += new BririLio.PageSplitter.StopsChangedCallbackDelegate(pageSplitterHorizontal_StopChangedCallback);
			pageSplitterVertical.StopChangedCallback -= new BririLio.PageSplitter.StopsChangedCallbackDelegate(pageSplitterVertical_StopChangedCallback);
			pageSplitterVertical.StopChangedCallback += new BririLio.PageSplitter.StopsChangedCallbackDelegate(pageSplitterVertical_StopChangedCallback);
		}
		~CircPreviewControl()
		{
			// The pen, brush and font created in the constructor are released here rather than in
			// Dispose(bool).
			if (_pen != null)
				_pen.Dispose();
			if (_brush != null)
				_brush.Dispose();
			if (m_PreviewFont != null)
				m_PreviewFont.Dispose();
		}
		#endregion

		#region +++ support functions and events +++

		private void toolStripButtonZoomIn_Click(object sender, EventArgs e)
		{
			// Steps by 0.25, e.g. 1.0 to 1.25; the setter clamps at 5 and then disables this
			// button. Any manual zoom leaves fit mode.
			ZoomFactor += 0.25;
			if (toolStripButtonFitToWindow.Checked)
				toolStripButtonFitToWindow.Checked = false;
		}

		private void toolStripButtonZoomOut_Click(object sender, EventArgs e)
		{
			ZoomFactor -= 0.25;
			if (toolStripButtonFitToWindow.Checked)
				toolStripButtonFitToWindow.Checked = false;
		}

		private void toolStripButtonFitToWindow_Click(object sender, EventArgs e)
		{
			if (!toolStripButtonFitToWindow.Checked)
				toolStripButtonFitToWindow.Checked = true;
			// Runs even if the button was already checked, so clicking it again refits.
			FitToWindow();
		}

		public void FitToWindow()
		{
			try
			{
				if (CircPreview != null)
				{
					// [size of panel - 2*margin] / size of preview image
					double dblFactorX = (panel.Size.Width - CircPreviewMargin.Horizontal) / (double)(CircPreview.Width * dpiCorrectionFactor);
					double dblFactorY = (panel.Size.Height - CircPreviewMargin.Vertical) / (double)(CircPreview.Height * dpiCorrectionFactor);

					// select the minimal of both factors
					double factor = Math.Min(dblFactorX, dblFactorY);

					// fit to window
					ZoomFactor = factor;
				}
			}
			catch (Exception) { }
		}

		private void pictureBoxPreview_Paint(object sender, PaintEventArgs e)
		{
			try
			{
				// The whole picture box surface is redrawn on each paint, so the previous frame is
				// wiped first.
				e.Graphics.Clear(BackColor);

				if (CircPreview != null)
				{
					int left = CircPreviewMargin.Left;
					int top = CircPreviewMargin.Top;
					// Uses the same truncated size as AdjustAutoScrollMinSize, so the scroll area
					// matches what is drawn.
					int width = (int)(CircPreview.Width * zoomFactor * dpiCorrectionFactor);
					int height = (int)(CircPreview.Height * zoomFactor * dpiCorrectionFactor);
					e.Graphics.DrawImage(CircPreview, left, top, width, height);

					if (ShowDimensions)
					{
						// The measured text sizes center each label in the gap between its
						// dimension lines.
						SizeF sfDimW = e.Graphics.MeasureString(WidthDimension, m_PreviewFont);
						SizeF sfDimH = e.Graphics.MeasureString(HeightDimension, m_PreviewFont);

						Padding p = CircPreviewMargin;
						// distance lines on top
						e.Graphics.DrawLine(_pen, p.Left, p.Top / 6, p.Left, p.Top - p.Top / 6);
						e.Graphics.DrawLine(_pen, p.Left + width, p.Top / 6, p.Left + width, p.Top - p.Top / 6);

						// three horizontal lines
						e.Graphics.DrawLine(_pen, p.Left, p.Top / 2, p.Left + width / 3, p.Top / 2);
						e.Graphics.DrawLine(_pen, p.Left + width - width / 3, p.Top / 2, p.Left + width, p.Top / 2);
						e.Graphics.DrawString(WidthDimension, m_PreviewFont, _brush,
							p.Left + width / 2 - sfDimW.Width / 2, (p.Top - sfDimW.Height) / 2);

						// distance lines on left
						e.Graphics.DrawLine(_pen, p.Left / 6, p.Top, p.Left - p.Left / 6, p.Top);
						e.Graphics.DrawLine(_pen, p.Left / 6, p.Top + height, p.Left - p.Left / 6, p.Top + height);

						// three vertical lines
						e.Graphics.DrawLine(_pen, p.Left / 2, p.Top, p.Left / 2, p.Top + height / 3);
						e.Graphics.DrawLine(_pen, p.Left / 2, p.Top + height - height / 3, p.Left / 2, p.Top + height);
            // After RotateTransform(270) a drawing point (u, v) lands on screen at (v, -u), so the
            // first coordinate is negated and the text runs bottom to top.
            e.Graphics.RotateTransform(270);
            e.Graphics.DrawString(HeightDimension, m_PreviewFont, _brush,
							-(p.Left + height / 2 + sfDimH.Width / 2), (p.Top - sfDimH.Height) / 2);

					}
				}
			}
			catch (Exception) { }
		}

		private void AdjustAutoScrollMinSize()
		{
			try
			{
				if (CircPreview != null)
				{
					// Scroll area = drawn image plus margins, e.g. 500x300 at zoom 1.5 with 20 px
					// margins each way gives 770x470.
					int width = (int)(CircPreview.Width * zoomFactor * dpiCorrectionFactor);
					int height = (int)(CircPreview.Height * zoomFactor * dpiCorrectionFactor);
					Size totalSize = new Size(width + CircPreviewMargin.Horizontal, height + CircPreviewMargin.Vertical);
					panel.AutoScrollMinSize = totalSize;
					ShowOrHideMoveCursor();
				}
			}
			catch (Exception) { }
		}
		private void ShowOrHideMoveCursor()
		{
			try
			{
				if (ScrollBarsVisible())
				{
					// change cursor to move cursor
					if (pictureBoxPreview.Cursor == Cursors.Default)
					{
						// Loaded only while the cursor is still Default, so repeated calls don't
						// recreate it. If the resource is absent the Hand cursor is used, and any
						// exception falls through to restoring Default.
						using (Stream strm = GetEmbeddedResourceStream("CursorGrab.cur"))
						{
							if (strm != null)
								pictureBoxPreview.Cursor = new Cursor(strm);
							else
								pictureBoxPreview.Cursor = Cursors.Hand;
						}
					}
					return;
				}
			}
			catch (Exception) { }
			// restore cursor
			pictureBoxPreview.Cursor = Cursors.Default;
		}
		private Stream GetEmbeddedResourceStream(string resourceFileName)
		{
			try
			{
				Assembly thisAssembly = Assembly.GetExecutingAssembly();
				string[] resNames = thisAssembly.GetManifestResourceNames();
				foreach (string resName in resNames)
				{
					// Manifest names carry a namespace prefix, so the match is by suffix and the
					// first hit is returned; the caller owns and disposes the stream.
					if (resName.EndsWith(resourceFileName))
					{
						return thisAssembly.GetManifestResourceStream(resName);
					}
				}
			}
			catch (System.Exception) { }
			return null;
		}

		/// <summary>
		/// Mouse position relative to the panel's visible area, taken at the last MouseDown or drag
		/// step.
		/// </summary>
		private Point _cursorPos = new Point();

		private void pictureBoxPreview_MouseDown(object sender, MouseEventArgs e)
		{
			pictureBoxPreview.Focus();
			// AutoScrollPosition is the negated scroll offset, and the picture box moves with it,
			// so this sum stays fixed while content slides under a still mouse.
			_cursorPos.X = panel.AutoScrollPosition.X + e.X;
			_cursorPos.Y = panel.AutoScrollPosition.Y + e.Y;
		}
		private void pictureBoxPreview_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Middle ||
				e.Button == MouseButtons.Left)
			{
				if (ScrollBarsVisible())
				{
					Point cursorPos = new Point(panel.AutoScrollPosition.X + e.X, panel.AutoScrollPosition.Y + e.Y);
					if (cursorPos.X == _cursorPos.X && cursorPos.Y == _cursorPos.Y)
						return;
					// Example: scroll offset 100 (AutoScrollPosition.X = -100) and a 10 px drag to
					// the right give a new offset of 90, so the content follows the mouse.
					Point newAutoScrollPosition = new Point(
						-panel.AutoScrollPosition.X - (cursorPos.X - _cursorPos.X),
						-panel.AutoScrollPosition.Y - (cursorPos.Y - _cursorPos.Y));
					panel.AutoScrollPosition = newAutoScrollPosition;
					_cursorPos = cursorPos;
					pictureBoxPreview.Invalidate();
				}
			}
		}

		private void pictureBoxPreview_MouseWheel(object sender, MouseEventArgs e)
		{
			// Zooms when the modifiers equal ZoomKey exactly, or when ZoomKey is None and the
			// modifier is neither Control nor Shift alone.
			if (ModifierKeys == ZoomKey ||
				(ZoomKey == Keys.None && ModifierKeys != Keys.Control && ModifierKeys != Keys.Shift))
			{
				//  zoom
				Point zoomCenter = new Point(e.Location.X - CircPreviewMargin.Left, e.Location.Y - CircPreviewMargin.Top);
				// One wheel notch (delta 120) gives a zoom step of 0.12, rounded to two decimals.
				Zoom(zoomCenter, Math.Round(e.Delta / 1000.0, 2));
				// mark the event handled (prevent the scroll panels from handling the surface.
				((HandledMouseEventArgs)e).Handled = true;

				// disable fit to window button
				if (toolStripButtonFitToWindow.Checked)
					toolStripButtonFitToWindow.Checked = false;
			}
			else if ((ZoomKey == Keys.None && ModifierKeys == Keys.Shift) ||
					(ZoomKey == Keys.Control && ModifierKeys == Keys.Shift) ||
					(ZoomKey == Keys.Shift && ModifierKeys == Keys.Control))
			{
				// move up/down
				Point scrollValues = panel.AutoScrollPosition;
				// Changes only the horizontal offset: a delta of +120 reduces it by 120 px.
				panel.AutoScrollPosition = new Point(-scrollValues.X - e.Delta, -scrollValues.Y);
				((HandledMouseEventArgs)e).Handled = true;
			}
		}

		/// <summary>
		/// Example: zoom 1.0, step 0.12, center x = 200 gives absoluteChange 0.12 and dx = 24. The
		/// point under the mouse moves to 224, so the offset grows by 24 to keep it in place. The
		/// ZoomFactor setter enlarges the scroll area before this scroll position is set.
		/// </summary>
		public void Zoom(Point zoomCenter, double factor)
		{
			// panel.AutoScrollPosition has negative values. However, all computations should work with positive values, so we negate it.
			Point positon = new Point(-panel.AutoScrollPosition.X, -panel.AutoScrollPosition.Y);

			double oldZoomFactor = ZoomFactor;
			ZoomFactor += factor;

			// relative change of the zoom factor
			double absoluteChange = factor / oldZoomFactor;
			// mutiplied with the relative zoom center => absolute change of zoom center
			int dx = (int)(absoluteChange * zoomCenter.X);
			int dy = (int)(absoluteChange * zoomCenter.Y);
			// add that value to the scroll position to stay at the zoom center
			panel.AutoScrollPosition = new Point(
				positon.X + dx,
				positon.Y + dy);
		}

		/// <summary>
		/// avoid flicking
		/// </summary>
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				// Composited painting buffers the window together with its child controls, not
				// just this control's own surface.
				cp.ExStyle |= 0x02000000;  // Turn on WS_EX_COMPOSITED
				return cp;
			}
		}


		#region Zoom factor drop down combo box

		private void toolStripComboBoxZoomFactor_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Skips text changes caused by the ZoomFactor setter itself.
			if (!_suspendZoomLogic)
				ParseAndSetZoomFactor(toolStripComboBoxZoomFactor.Text);
		}

		void toolStripComboBoxZoomFactor_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				// Red text marks an entry that could not be parsed; the text is left as typed.
				if (ParseAndSetZoomFactor(toolStripComboBoxZoomFactor.Text))
					toolStripComboBoxZoomFactor.ForeColor = DefaultForeColor;
				else
					toolStripComboBoxZoomFactor.ForeColor = Color.Red;

				// prevent the sound
				e.SuppressKeyPress = true;
			}
		}

		private bool ParseAndSetZoomFactor(string zoomFactorInPercent)
		{
			try
			{
				if (string.IsNullOrEmpty(zoomFactorInPercent))
					return false;
				// e.g. "94%"  - remove the % sign
				int value;
				// "94%" becomes "94 ", and trailing blanks are allowed by Int32.TryParse, giving
				// 0.94. "94.5%" fails. Out-of-range values are clamped by the setter, e.g. "1000%"
				// gives 5.
				if (Int32.TryParse(zoomFactorInPercent.Replace('%', ' '), out value))
				{
					ZoomFactor = value / 100.0;
					if (toolStripButtonFitToWindow.Checked)
						toolStripButtonFitToWindow.Checked = false;
					return true;
				}
			}
			catch (Exception) { }
			return false;
		}
		[Description("The zoom factor of the image.")]
		[DefaultValue(1)]
		public double ZoomFactor
		{
			get { return zoomFactor; }
			set
			{
				_suspendZoomLogic = true;
				try
				{
					bool p5Enable = true;
					bool m5Enable = true;
					double old = zoomFactor;
					// Example: 0.05 becomes 0.1 and disables zoom-out; a value inside the range
					// re-enables both buttons.
					if (value < 0.1)
					{
						zoomFactor = 0.1;
						m5Enable = false;
					}
					else if (value > 5)
					{
						zoomFactor = 5;
						p5Enable = false;
					}
					else
						zoomFactor = value;
					toolStripButtonZoomOut.Enabled = m5Enable;
					toolStripButtonZoomIn.Enabled = p5Enable;
					// Truncated rather than rounded, e.g. 0.526 shows "52%".
					toolStripComboBoxZoomFactor.Text = String.Format("{0}%", (int)(zoomFactor * 100));

					// An unchanged value skips the scroll and splitter update, as in the
					// constructor's first call.
					if (old != zoomFactor)
					{
						AdjustAutoScrollMinSize();
						pictureBoxPreview.Invalidate();
						if (m_ShowSplitters)
						{
							// Splitters get the same scale as the image so their stops stay
							// aligned with it; while hidden they keep their old zoom.
							pageSplitterHorizontal.Zoom = ZoomFactor * dpiCorrectionFactor;
							pageSplitterVertical.Zoom = ZoomFactor * dpiCorrectionFactor;
						}
					}
				}
				catch (Exception) { }
				// Reached even after an exception because the catch swallows all exceptions, so
				// the combo box is never left blocked.
				_suspendZoomLogic = false;
			}
		}
		#endregion

		/// <summary>
		/// are the scrollbars visible?
		/// </summary>
		private bool ScrollBarsVisible()
		{
			// Strict comparison: a scroll area exactly the panel's size counts as no scroll bars.
			if (panel.AutoScrollMinSize.Width > panel.Size.Width)
				return true;
			if (panel.AutoScrollMinSize.Height > panel.Size.Height)
				return true;
			return false;
		}

		private void CircPreviewControl_MouseEnter(object sender, EventArgs e)
		{
		}

		private void CircPreview_Resize(object sender, EventArgs e)
		{
			// Resizing refits only in fit mode; otherwise the zoom and scroll area stay as they
			// are.
			if (toolStripButtonFitToWindow.Checked)
				FitToWindow();
		}

		#endregion

		/// <summary>
		/// The stops array is dropped; listeners read the stop properties instead.
		/// </summary>
		private void pageSplitterHorizontal_StopChangedCallback(object sender, double[] stops) { OnHorizontalSplitterChanged(); }
		private void pageSplitterVertical_StopChangedCallback(object sender, double[] stops) { OnVerticalSplitterChanged(); }

		#region Component Designer generated code

		private System.ComponentModel.IContainer components = null;
		private ToolStrip toolStrip;
		private ToolStripButton toolStripButtonZoomIn;
		private ToolStripButton toolStripButtonZoomOut;
		private ToolStripComboBox toolStripComboBoxZoomFactor;
		private ToolStripButton toolStripButtonFitToWindow;
		private PictureBox pictureBoxPreview;
		private ScrollPanel panel;
		private BririLio.PageSplitter pageSplitterHorizontal;
		private BririLio.PageSplitter pageSplitterVertical;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout: the fill-docked panel holds both splitters and the picture box.
		/// Fit-to-window starts checked, so the first image assigned is fitted.
		/// </summary>
		private void InitializeComponent()
		{
			this.toolStrip = new System.Windows.Forms.ToolStrip();
			this.toolStripButtonZoomIn = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonZoomOut = new System.Windows.Forms.ToolStripButton();
			this.toolStripComboBoxZoomFactor = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripButtonFitToWindow = new System.Windows.Forms.ToolStripButton();
			this.panel = new ScrollPanel();
			this.pageSplitterVertical = new BririLio.PageSplitter();
			this.pageSplitterHorizontal = new BririLio.PageSplitter();
			this.pictureBoxPreview = new System.Windows.Forms.PictureBox();
			this.toolStrip.SuspendLayout();
			this.panel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).BeginInit();
			this.SuspendLayout();
			//
			// toolStrip
			//
			this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripButtonZoomIn,
				this.toolStripButtonZoomOut,
				this.toolStripComboBoxZoomFactor,
				this.toolStripButtonFitToWindow});
			this.toolStrip.Location = new System.Drawing.Point(0, 0);
			this.toolStrip.Name = "toolStrip";
			this.toolStrip.Size = new System.Drawing.Size(283, 31);
			this.toolStrip.TabIndex = 1;
			this.toolStrip.Text = "toolStrip1";
			//
			// toolStripButtonZoomIn
			//
			this.toolStripButtonZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonZoomIn.Image = Properties.Resources.ZoomIn;
			this.toolStripButtonZoomIn.ImageTransparentColor = System.Drawing.Color.White;
			this.toolStripButtonZoomIn.Name = "toolStripButtonZoomIn";
			this.toolStripButtonZoomIn.Size = new System.Drawing.Size(28, 28);
			this.toolStripButtonZoomIn.Text = "~MenuItemViewZoomIn";
			this.toolStripButtonZoomIn.Click += new System.EventHandler(this.toolStripButtonZoomIn_Click);
			//
			// toolStripButtonZoomOut
			//
			this.toolStripButtonZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonZoomOut.Image = Properties.Resources.ZoomOut;
			this.toolStripButtonZoomOut.ImageTransparentColor = System.Drawing.Color.White;
			this.toolStripButtonZoomOut.Name = "toolStripButtonZoomOut";
			this.toolStripButtonZoomOut.Size = new System.Drawing.Size(28, 28);
			this.toolStripButtonZoomOut.Text = "~MenuItemViewZoomOut";
			this.toolStripButtonZoomOut.Click += new System.EventHandler(this.toolStripButtonZoomOut_Click);
			//
			// toolStripComboBoxZoomFactor
			//
			this.toolStripComboBoxZoomFactor.Items.AddRange(new object[] {
				"25%",
				"50%",
				"75%",
				"100%",
				"125%",
				"150%",
				"200%",
				"500%"});
			this.toolStripComboBoxZoomFactor.Name = "toolStripComboBoxZoomFactor";
			this.toolStripComboBoxZoomFactor.Size = new System.Drawing.Size(75, 31);
			this.toolStripComboBoxZoomFactor.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBoxZoomFactor_SelectedIndexChanged);
			this.toolStripComboBoxZoomFactor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.toolStripComboBoxZoomFactor_KeyDown);
			//
			// toolStripButtonFitToWindow
			//
			this.toolStripButtonFitToWindow.Checked = true;
			this.toolStripButtonFitToWindow.CheckState = System.Windows.Forms.CheckState.Checked;
			this.toolStripButtonFitToWindow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonFitToWindow.Image = Properties.Resources.FitToWindow;
			this.toolStripButtonFitToWindow.ImageTransparentColor = System.Drawing.Color.White;
			this.toolStripButtonFitToWindow.Name = "toolStripButtonFitToWindow";
			this.toolStripButtonFitToWindow.Size = new System.Drawing.Size(28, 28);
			this.toolStripButtonFitToWindow.Text = "~MenuItemViewFitToWindow";
			this.toolStripButtonFitToWindow.Click += new System.EventHandler(this.toolStripButtonFitToWindow_Click);
			//
			// panel
			//
			this.panel.AutoScroll = true;
			this.panel.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panel.Controls.Add(this.pageSplitterVertical);
			this.panel.Controls.Add(this.pageSplitterHorizontal);
			this.panel.Controls.Add(this.pictureBoxPreview);
			this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel.Location = new System.Drawing.Point(0, 31);
			this.panel.Name = "panel";
			this.panel.Size = new System.Drawing.Size(283, 195);
			this.panel.TabIndex = 2;
			//
			// pageSplitterVertical
			//
			this.pageSplitterVertical.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)));
			this.pageSplitterVertical.TextColor = System.Drawing.SystemColors.ControlText;
			this.pageSplitterVertical.FontSize = 8.25;
			this.pageSplitterVertical.FontName = "Microsoft Sans Serif";
			this.pageSplitterVertical.FontStyle = System.Drawing.FontStyle.Regular;
			this.pageSplitterVertical.Horizontal = false;
			this.pageSplitterVertical.Location = new System.Drawing.Point(0, 20);
			this.pageSplitterVertical.Margin = new System.Windows.Forms.Padding(0);
			this.pageSplitterVertical.Name = "pageSplitterVertical";
			this.pageSplitterVertical.Offset = 0D;
			this.pageSplitterVertical.Size = new System.Drawing.Size(18, 175);
			this.pageSplitterVertical.Stops = new double[] { 0D, 40D, 80D };
			this.pageSplitterVertical.TabIndex = 2;
			this.pageSplitterVertical.StopTexts = new string[] { "A", "B", "C", "D", "E" };
			this.pageSplitterVertical.Zoom = 1D;
			this.pageSplitterVertical.CanMove = false;
			this.pageSplitterVertical.CanResize = false;
			//
			// pageSplitterHorizontal
			//
			this.pageSplitterHorizontal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pageSplitterHorizontal.TextColor = System.Drawing.SystemColors.ControlText;
			this.pageSplitterHorizontal.FontSize = 8.25;
			this.pageSplitterHorizontal.FontName = "Microsoft Sans Serif";
			this.pageSplitterHorizontal.FontStyle = System.Drawing.FontStyle.Regular;
			this.pageSplitterHorizontal.Horizontal = true;
			this.pageSplitterHorizontal.Location = new System.Drawing.Point(20, 0);
			this.pageSplitterHorizontal.Margin = new System.Windows.Forms.Padding(0);
			this.pageSplitterHorizontal.Name = "pageSplitterHorizontal";
			this.pageSplitterHorizontal.Offset = 0D;
			this.pageSplitterHorizontal.Size = new System.Drawing.Size(283, 20);
			this.pageSplitterHorizontal.Stops = new double[] { 20D, 80D, 160D };
			this.pageSplitterHorizontal.TabIndex = 1;
			this.pageSplitterHorizontal.StopTexts = new string[] { "1", "2", "3", "4", "5" };
			this.pageSplitterHorizontal.Zoom = 1D;
			this.pageSplitterHorizontal.CanMove = false;
			this.pageSplitterHorizontal.CanResize = false;
			//
			// pictureBoxPreview
			//
			this.pictureBoxPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBoxPreview.BackColor = System.Drawing.SystemColors.Control;
			this.pictureBoxPreview.Location = new System.Drawing.Point(20, 20);
			this.pictureBoxPreview.Name = "pictureBoxPreview";
			this.pictureBoxPreview.Size = new System.Drawing.Size(263, 175);
			this.pictureBoxPreview.TabIndex = 0;
			this.pictureBoxPreview.TabStop = false;
			this.pictureBoxPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxPreview_Paint);
			this.pictureBoxPreview.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxPreview_MouseDown);
			this.pictureBoxPreview.MouseEnter += new System.EventHandler(this.CircPreviewControl_MouseEnter);
			this.pictureBoxPreview.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxPreview_MouseMove);
			//
			// CircPreviewControl
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ControlDark;
			this.Controls.Add(this.panel);
			this.Controls.Add(this.toolStrip);
			this.Name = "CircPreviewControl";
			this.Size = new System.Drawing.Size(283, 226);
			this.Resize += new System.EventHandler(this.CircPreview_Resize);
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			this.panel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
