/*
 * Shows a one-line preview of parallel hatch lines beside a "..." button that opens HatchingDialog
 * to edit a HatchingSettings object. UpdatePreview builds an XML symbol string holding a rectangle
 * the size of the preview box, and CreateHatching turns it into line segments using the angle and
 * scaled spacing. DrawHatching then paints those segments into a new bitmap, which replaces the
 * picture box image. HatchingDialog calls the two static methods for its own preview. The dialog
 * works on the object returned by Settings.Clone(), and Settings is replaced, with callbacks and
 * ValueChanged raised, only when the dialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GalriVia;


namespace FTHatchingControl
{
    /// <summary>
    /// Signature of the callback that receives the accepted settings after the dialog closes with
    /// OK.
    /// </summary>
    public delegate void HatchingCallBackDelegate(HatchingSettings settings);
    public partial class HatchingControl : UserControl
    {
        #region Member variables
        /// <summary>
        /// Segment list from the last CalculatePreviewHatching call, kept only to feed
        /// DrawHatching.
        /// </summary>
        private List<FTHatchingShape> m_Hatching = null;
        private HatchingSettings m_Settings;
        /// <summary>
        /// Invoked after OK with the new settings, before ValueChanged is raised.
        /// </summary>
        public HatchingCallBackDelegate HatchingCallBack;
        /// <summary>
        /// Called with true before the dialog opens and with false after it closes, whether or not
        /// the user pressed OK.
        /// </summary>
        public ActivateCallBackDelegate ActivateCallBack;

        #endregion

        #region Properties

        /// <summary>
        /// The setter redraws at once; a null value draws nothing, because CalculatePreviewHatching
        /// skips null settings and DrawHatching returns early.
        /// </summary>
        public HatchingSettings Settings
        {
            get { return this.m_Settings; }
            set
            {
                m_Settings = value;
                UpdatePreview();
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised only when the user accepts the dialog with OK. Assigning Settings from code does
        /// not raise it.
        /// </summary>
        public event EventHandler ValueChanged;

        #endregion

        #region Methods

        /// <summary>
        /// Translation and default settings share one try block, so if translation throws,
        /// m_Settings stays null and the preview stays empty until Settings is assigned.
        /// </summary>
        public HatchingControl()
        {
            InitializeComponent();
            try
            {
                SharedResources.TranslateControls(this);
                m_Settings = new HatchingSettings();
                UpdatePreview();
            }
            catch (Exception)
            {
                /// Nothing special to do
            }
        }

        /// <summary>
        /// Opens the dialog modally; on OK the settings are taken over and the angle is normalised
        /// before listeners are notified.
        /// </summary>
        private void buttonSettings_Click(object sender, EventArgs e)
        {
            if (ActivateCallBack != null) ActivateCallBack(true);
            HatchingDialog dlg = new HatchingDialog();
            dlg.Settings = Settings.Clone();
            DialogResult result = dlg.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                Settings = dlg.Settings;
                // C# % keeps the sign of the left operand, so 370 becomes 10, -370 becomes -10 and
                // 720 becomes 0.
                Settings.Angle %= 360;
                UpdatePreview();
                if (HatchingCallBack != null) HatchingCallBack(Settings);
                if (ValueChanged != null) ValueChanged(this, new EventArgs());
            }
            if (ActivateCallBack != null) ActivateCallBack(false);
        }

        /// <summary>
        /// Right-aligns the button and fills the rest with the preview; with width 128, a 37-pixel
        /// button gets Left 91, and the default 3-pixel margins leave the preview 85 wide.
        /// </summary>
        private void HatchingControl_Load(object sender, EventArgs e)
        {
            buttonSettings.Left = this.Width - buttonSettings.Width;
            pictureBoxPreview.Width = buttonSettings.Left - pictureBoxPreview.Margin.Right - buttonSettings.Margin.Left;
            UpdatePreview();
        }

        /// <summary>
        /// Layout on resize comes from the anchors; only the bitmap must be rebuilt at the new
        /// preview size.
        /// </summary>
        private void HatchingControl_Resize(object sender, EventArgs e)
        {
            UpdatePreview();
        }

        private void HatchingControl_EnabledChanged(object sender, EventArgs e)
        {
            UpdatePreview();
        }

        /// <summary>
        /// Recomputes segments for the current preview size and repaints; Invalidate forces the
        /// picture box to show the new image.
        /// </summary>
        private void UpdatePreview()
        {
            m_Hatching = CalculatePreviewHatching(Settings, this.pictureBoxPreview.Size);
            try
            {
                DrawHatching(this.pictureBoxPreview, Settings, m_Hatching);
            }
            catch (Exception)
            {
                /// Nothing special to do
            }
            pictureBoxPreview.Invalidate();
        }

        /// <summary>
        /// Returns an empty list when settings is null or any step throws, so callers get no lines
        /// rather than an exception.
        /// </summary>
        public static List<FTHatchingShape> CalculatePreviewHatching(HatchingSettings settings,
                                                                     Size drawingAreaSize)
        {
            List<FTHatchingShape> m_PreviewHatching = new List<FTHatchingShape>();
            try
            {
                if (settings != null)
                {
                    string shape = HatchingControl.CreateSvgSymbolString(drawingAreaSize);

                    double angle = settings.Angle % 360;
                    // The offset between lines is the scaled spacing times the DPI factor, so the
                    // spacing on screen follows the display scaling.
                    double offset = settings.ScaledSpacing * SharedResources.dpi_scale;
                    Hatching ht = new Hatching();
                    HatchingSymbol surroundingRectangle = new HatchingSymbol();
                    // The list is passed by ref and filled by CreateHatching; the surrounding
                    // rectangle is filled too but not used here.
                    ht.CreateHatching(shape, angle, offset, false,
                                          ref surroundingRectangle, ref m_PreviewHatching);
                }
            }
            catch (Exception)
            {
                /// Nothing special to do
            }
            return m_PreviewHatching;
        }

        /// <summary>
        /// Renders into an off-screen bitmap with the box's size: a Window background with hatch
        /// lines when the box is enabled, a plain Control-coloured background when it is disabled.
        /// </summary>
        public static void DrawHatching(PictureBox picture_box,
                                        HatchingSettings settings,
                                        List<FTHatchingShape> m_Hatching)
        {
            if (m_Hatching == null || picture_box == null || settings == null) return;
            try
            {
                Image img_tmp;
                using (Graphics gfx = picture_box.CreateGraphics())
                {
                    // Creating the bitmap from the box's Graphics gives it the screen's
                    // resolution.
                    Bitmap img = new Bitmap(picture_box.Size.Width, picture_box.Size.Height, gfx);
                    using (Graphics gfx_background = Graphics.FromImage(img))
                    {
                        if (picture_box.Enabled == true)
                        {
                            gfx_background.Clear(Color.FromKnownColor(KnownColor.Window));
                            Pen pen = SharedResources.GetPen(settings.Color,
                                                settings.LineWidth * SharedResources.dpi_scale,
                                                settings.LineStyle);
                            foreach (FTHatchingShape hatchingShape in m_Hatching)
                            {
                                // Only line segments are drawn; any other shape type in the list
                                // is skipped.
                                if (hatchingShape is FTHatchingLineSegment)
                                {
                                    FTHatchingLineSegment segment = hatchingShape as FTHatchingLineSegment;
                                    // Y is negated when drawing, so segment coordinates are
                                    // expected with Y growing upward, while bitmap Y grows
                                    // downward.
                                    gfx_background.DrawLine(pen,
                                        (float)segment.A.X, (float)(segment.A.Y * -1),
                                        (float)segment.B.X, (float)(segment.B.Y * -1));
                                }
                            }
                        }
                        else
                        {
                            gfx_background.Clear(Color.FromKnownColor(KnownColor.Control));
                        }
                    }
                    // The old image is disposed only after the new one is assigned, so the box
                    // never holds a disposed image.
                    img_tmp = picture_box.Image;
                    picture_box.Image = img;
                    if (img_tmp != null) img_tmp.Dispose();
                }
            }
            catch (Exception)
            {
                /// Nothing special to do
            }
        }

        /// <summary>
        /// Wraps a rect element sized to the drawing area in the fixed XML envelope that
        /// CreateHatching parses; an 85×21 box yields width="85" height="21".
        /// </summary>
        private static string CreateSvgSymbolString(Size drawingAreaSize)
        {
                string svg_shape_string =
                    "<rect x1=\"0\" y1=\"0\" width=\"" + drawingAreaSize.Width.ToString() + "\" height=\"" + drawingAreaSize.Height.ToString() + "\"/>";
                string header =
                    "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n" +
                    "            <evvivan>\r\n" +
                    "              <section type=\"clipboard-data\" process-id=\"2672\">\r\n" +
                    "                <section type=\"symbol-graphics\">\r\n" +
                    "                  <symbol ident=\"sym1\" width=\"100\" height=\"80\">\r\n" +
                    "                    <symbol-layer ident=\"default\">";
                string end =
                    "        </symbol-layer>\r\n" +
                    "                  </symbol>\r\n" +
                    "                </section>\r\n" +
                    "              </section>\r\n" +
                    "            </evvivan>";

            return header + System.Environment.NewLine +
                   svg_shape_string + System.Environment.NewLine +
                   end;
        }

        /// <summary>
        /// Wired to the preview box's EnabledChanged, so enabling or disabling redraws it with the
        /// matching background.
        /// </summary>
        private void HatchingControl_ValueChanged(object sender, EventArgs e)
        {
            UpdatePreview();
        }


        #endregion
    }

}
