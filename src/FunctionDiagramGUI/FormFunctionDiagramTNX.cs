/*
 * Edits a DSD diagram: the form owns one DSD instance, passes drawing-area mouse, form wheel and
 * key input to it, and repaints when the diagram raises Invalidate. A stream from the caller is
 * loaded on construction, as XML when it starts with '<' and through the binary reader otherwise.
 * On OK, the text from copyDiagram is written back into that same stream as UTF-8. After most
 * changes the handlers call updateScrollbars, which sizes the two internal bars from the zoomed
 * diagram, and updateComponents, which enables tool buttons from row selection, undo state and
 * zoom. Texts starting with '~' are translation keys.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using FS5FunctionDiagram;

namespace FunctionDiagramGUI
{
    /// <summary>
    /// Function Diagram form: edits a distance-step diagram.
    /// </summary>
    public class FormFunctionDiagramTNX : Form
    {
        /// <summary>
        /// The one diagram every handler works on. getDiagramFromFileStream, buttonNew_Click and
        /// buttonReadXML_Click replace it. Each replacement moves the Invalidate and CursorChange
        /// subscriptions to the new instance, so events from a dropped diagram no longer reach this
        /// form.
        /// </summary>
        private DSD distanceStepDiagram;

        /// <summary>
        /// Diagram width and height multiplied by Zoom, recomputed on each updateScrollbars call.
        /// Each value, plus border, is compared with the drawing area size to decide whether a
        /// scrollbar is needed.
        /// </summary>
        private double dsdWidth;
        private double dsdHeight;

        // Translation dictionary
        private Dictionary<string, string> translateDic;

        /// <summary>
        /// Stream given by the caller. It is read in the constructor and, when writable, truncated
        /// and overwritten with the diagram text in buttonOK_Click, so the caller gets the edited
        /// diagram back through the same object.
        /// </summary>
        private MemoryStream memStream;
        /// <summary>
        /// True while a Ctrl+wheel zoom adjusts offsets and scrollbars. dsd_Invalidate returns
        /// early meanwhile, so the intermediate states are not painted and a single repaint follows
        /// at the end.
        /// </summary>
        private bool redraw;
        /// <summary>
        /// Set by buttonCancel_Click once cancelling is settled, so FormClosing lets the form close
        /// instead of routing through the discard question a second time.
        /// </summary>
        private bool close;

        private System.ComponentModel.IContainer components;
        private Button buttonAddTextbox;
        private Button buttonAddLine;
        private Button buttonAddRow;
        private Navigator.Navigator drawingArea;
        private HScrollBar internalScrollbarHorizontal;
        private VScrollBar internalScrollbarVertical;
        private Button buttonAddNode;
        private Button buttonProperties;
        private Button buttonAddSignalElements;
        private Button buttonOpen;
        private Button buttonSerialize;
        private Button buttonReadXML;
        private Button buttonUndo;
        private Button buttonRedo;
        private Button buttonDeleteRow;
        private Button buttonCreateCirc;
        private Button buttonNoZoom;
        private Button buttonZoomOut;
        private Button buttonZoomIn;
        private Button buttonRowUp;
        private Button buttonRowDown;
        private Button buttonCopyRow;
        private Button buttonInsertRow;
        private TableLayoutPanel tableLayoutPanelMain;
        private Button buttonNew;
        private Button buttonCancel;
        private Button buttonOK;
        private Button buttonHelp;
        private TableLayoutPanel tableLayoutPanelButtons;
        private ComboBox comboBoxLayerNumber;
        private Button buttonEditMode;
        private ToolTip toolTip;
        private ToolStripButton toolStripButtonEditMode;
        private ToolStripButton toolStripButtonAddNode;
        private ToolStripButton toolStripButtonAddSignalElements;
        private ToolStripButton toolStripButtonAddTextbox;
        private ToolStripButton toolStripButtonAddLine;
        private ToolStripButton toolStripButtonAddRow;
        private ToolStripButton toolStripButtonCopyRow;
        private ToolStripButton toolStripButtonInsertRow;
        private ToolStripButton toolStripButtonDeleteRow;
        private ToolStripButton toolStripButtonRowUp;
        private ToolStripButton toolStripButtonRowDown;
        private ToolStripButton toolStripButtonNoZoom;
        private ToolStripButton toolStripButtonZoomIn;
        private ToolStripButton toolStripButtonZoomOut;
        private ToolStripButton toolStripButtonUndo;
        private ToolStripButton toolStripButtonRedo;
        private ToolStripButton toolStripButtonProperties;
        private ToolStripComboBox comboBoxLayerIndex;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButtonFormat;
        private Button buttonHidden;
        private ToolStripButton toolStripButtonShowAll;

        /// <summary>
        /// Index of the chosen entry in the tool strip's layer combo box. It is -1 when nothing is
        /// selected, for example when the constructor got no layer names or an out-of-range index.
        /// </summary>
        public int selectedLayerIndex
        {
            get
            {
                return comboBoxLayerIndex.SelectedIndex;
            }
        }

        /// <summary>
        /// Origin passed to the DSD constructor. toolStripButtonShowAll_Click subtracts both values
        /// from the drawing area size so the fitted diagram still fits after this offset.
        /// </summary>
        private double dsdX = 10;
        private double dsdY = 10;
        /// <summary>
        /// Margin added to the zoomed diagram size before it is compared with the drawing area. A
        /// scrollbar appears once size plus margin reaches the area's width or height.
        /// </summary>
        private int border = DSD.ViewportMargin;

        private Dictionary<Control, string> controlOriginalTextDic = new Dictionary<Control, string>();
        /// <summary>
        /// Start location requested by a constructor. Point.Empty means none, and
        /// FormDistanceStepDiagram_Shown then keeps the default placement; a requested (0, 0) is
        /// therefore ignored as well.
        /// </summary>
        private Point location = Point.Empty;

        /// <summary>
        /// Function Diagram form with an empty diagram.
        /// </summary>
        public FormFunctionDiagramTNX()
        {
            // The designer controls must exist before the tool strip is scaled and before
            // updateScrollbars and updateComponents touch the bars and buttons.
            InitializeComponent();

            using (Graphics graphics = CreateGraphics())
            {
                // Icons scale per axis with DpiX and DpiY against the 96 dpi baseline, while
                // button boxes use the larger of the two factors. Example at 144 dpi on both axes:
                // ImageScalingSize becomes 48 by 48, and a 36 pixel wide button becomes 54 by 54.
                // The button ends up square because width and height both take the scaled width.
                float dpiFactor = Math.Max(graphics.DpiX, graphics.DpiY);
                const int standardSize = 32;
                int newSize = (int)(standardSize * (graphics.DpiX / 96.0f));
                toolStrip1.ImageScalingSize = new Size(newSize, (int)(standardSize * (graphics.DpiY / 96.0f)));
                foreach (ToolStripItem cItem in toolStrip1.Items)
                {
                    // Exact type test: only plain ToolStripButton items are resized, so the layer
                    // combo box keeps its designer size.
                    if (cItem.GetType() == typeof(ToolStripButton))
                    {
                        double size = dpiFactor / 96.0 * cItem.Width;
                        // Keeps a degenerate width from producing a zero-sized button.
                        if (size < 1) size = 1;
                        cItem.Width = (int)size;
                        cItem.Height = (int)size;
                    }
                }
            }

            // Create the distance-step diagram
            distanceStepDiagram = new DSD(dsdX, dsdY);
            // The diagram requests repaints and cursor changes through these events instead of
            // touching the form's controls itself.
            distanceStepDiagram.Invalidate += new EventHandler(dsd_Invalidate);
            distanceStepDiagram.CursorChange += new EventHandler<CursorEventArgs>(dsd_CursorChange);
            SharedTools.Logged += new EventHandler(Logger_Logged);

            // Initial bar sizing and button states for the empty diagram. Constructors that load a
            // stream repeat the scrollbar step after replacing it.
            updateScrollbars();
            updateComponents();

            // The wheel is handled on the form, not on the drawing area, so the handler converts
            // the pointer position into drawing-area coordinates itself.
            this.MouseWheel += FormFunctionDiagramTNX_MouseWheel;

            // Add layer numbers to combo box
            for (int i = 1; i <= 255; i++)
            {
                // Adds items 1 to 255 in order, so item index i holds layer number i + 1.
                comboBoxLayerNumber.Items.Add(i);
            }
        }

        /// <summary>
        /// Constructor with translation dictionary
        /// </summary>
        public FormFunctionDiagramTNX(Dictionary<string, string> tildeDic)
            : this()
        {
            // TranslateDic is static on DSD, so the dictionary applies to every diagram instance,
            // including ones loaded or created later. ReplaceTildeTexts is then applied to this
            // form's controls and tooltips with it.
            DSD.TranslateDic = tildeDic;
            DSD.ReplaceTildeTexts(this, DSD.TranslateDic, toolTip);
            this.translateDic = tildeDic;
        }

        /// <summary>
        /// Constructor with file stream and layer support
        /// </summary>
        public FormFunctionDiagramTNX(Dictionary<string, string> tildeDic, MemoryStream memStream, OpenHelp openHelp, string[] layernames, int layerIndex)
            : this()
        {
            // this() has already created an empty default diagram. Loading replaces it only if the
            // stream holds more than 100 bytes and reading succeeds.
            this.memStream = memStream;
            getDiagramFromFileStream(memStream);

            comboBoxLayerIndex.Items.Clear();
            // A null or empty name array leaves the layer combo empty, so selectedLayerIndex stays
            // -1. An index outside the list is ignored in the same way.
            if (layernames != null && layernames.Length != 0)
            {
                comboBoxLayerIndex.Items.AddRange(layernames);
                if (layerIndex >= 0 && layerIndex < comboBoxLayerIndex.Items.Count)
                {
                    comboBoxLayerIndex.SelectedIndex = layerIndex;
                }
            }

            this.translateDic = tildeDic;
            DSD.TranslateDic = tildeDic;
            DSD.ReplaceTildeTexts(this, DSD.TranslateDic, toolTip);
            // Wraps the caller's delegate in the library's OpenHelp type; buttonHelp_Click checks
            // Help for null before invoking it.
            if (openHelp != null) distanceStepDiagram.Help = new FS5FunctionDiagram.OpenHelp(openHelp.Invoke);
            // Set after loading, so the view opens at zoom 1 whatever zoom the loaded diagram had.
            distanceStepDiagram.Zoom = 1.0;
        }

        /// <summary>
        /// Constructor with all parameters
        /// </summary>
        public FormFunctionDiagramTNX(Dictionary<string, string> tildeDic, MemoryStream memStream, OpenHelp openHelp, string[] layernames, int layerIndex, GalriVia.FTUnitLength unit)
            : this(tildeDic, memStream, openHelp, layernames, layerIndex)
        {
            // UnitLength is static on DSD, so this unit applies to all diagram instances, not only
            // this form's.
            DSD.UnitLength = unit;
        }

        /// <summary>
        /// Constructor with location
        /// </summary>
        public FormFunctionDiagramTNX(Dictionary<string, string> tildeDic, MemoryStream memStream, OpenHelp openHelp, string[] layernames, int layerIndex, Point location)
            : this(tildeDic, memStream, openHelp, layernames, layerIndex)
        {
            // Int32.MinValue in both coordinates asks for centring over the parent. Any other
            // point is kept and applied when the form is first shown.
            if (location.X == System.Int32.MinValue && location.Y == System.Int32.MinValue)
            {
                this.StartPosition = FormStartPosition.CenterParent;
            }
            else
            {
                this.location = location;
            }
        }

        /// <summary>
        /// Constructor with location coordinates
        /// </summary>
        public FormFunctionDiagramTNX(Dictionary<string, string> tildeDic, MemoryStream memStream, OpenHelp openHelp, string[] layernames, int layerIndex, int x, int y)
            : this(tildeDic, memStream, openHelp, layernames, layerIndex, new Point(x, y))
        {
        }

        /// <summary>
        /// Constructor with location and unit
        /// </summary>
        public FormFunctionDiagramTNX(Dictionary<string, string> tildeDic, MemoryStream memStream, OpenHelp openHelp, string[] layernames, int layerIndex, Point location, GalriVia.FTUnitLength unit)
            : this(tildeDic, memStream, openHelp, layernames, layerIndex, location)
        {
            // The same static unit setting as in the six-argument constructor, applied after the
            // chained constructor has handled the location.
            DSD.UnitLength = unit;
        }

        /// <summary>
        /// Constructor with all coordinates and unit
        /// </summary>
        public FormFunctionDiagramTNX(Dictionary<string, string> tildeDic, MemoryStream memStream, OpenHelp openHelp, string[] layernames, int layerIndex, int x, int y, GalriVia.FTUnitLength unit)
            : this(tildeDic, memStream, openHelp, layernames, layerIndex, new Point(x, y), unit)
        {
        }

        /// <summary>
        /// Load diagram from memory stream (XML or binary format).
        /// </summary>
        private void getDiagramFromFileStream(MemoryStream memStream)
        {
            // Only streams longer than 100 bytes are loaded. Shorter or empty ones leave the
            // current diagram in place without any message.
            System.Text.Encoding enc = System.Text.Encoding.UTF8;
            if (memStream.Length > 100)
            {
                byte[] head = new byte[100];
                // The first 100 bytes decide the format and are logged. The stream is rewound
                // afterwards so the reader gets the whole content from position 0.
                memStream.Read(head, 0, 100);
                memStream.Seek(0, SeekOrigin.Begin);
                string headText = enc.GetString(head);
                SharedTools.Log("100 Byte string from MemStream: " + headText);

                DSD loadedDiagram = null;
                try
                {
                    // A leading '<' selects the XML reader; anything else goes to readFromFile.
                    // Both are called on the current instance and return a separate DSD that
                    // becomes the new diagram.
                    if (headText.StartsWith("<"))
                        loadedDiagram = distanceStepDiagram.readXML(memStream);
                    else
                        loadedDiagram = distanceStepDiagram.readFromFile(memStream);

                    // A null result is turned into an exception so it reaches the same message box
                    // as a reader failure, with the header text included.
                    if (loadedDiagram == null)
                        throw new Exception("Reading failed: Start of file is '" + headText + "'.");

                    // Handlers are moved before the field is reassigned; after the assignment the
                    // old instance can no longer be reached to unsubscribe from.
                    distanceStepDiagram.Invalidate -= new EventHandler(dsd_Invalidate);
                    distanceStepDiagram.CursorChange -= new EventHandler<CursorEventArgs>(dsd_CursorChange);
                    distanceStepDiagram = loadedDiagram;
                    distanceStepDiagram.Invalidate += new EventHandler(dsd_Invalidate);
                    distanceStepDiagram.CursorChange += new EventHandler<CursorEventArgs>(dsd_CursorChange);
                    buttonUndo.Enabled = distanceStepDiagram.isUndoPossible;
                    buttonRedo.Enabled = distanceStepDiagram.isRedoPossible;
                    updateScrollbars();
                }
                catch (Exception ex)
                {
                    // Errors are reported here and not rethrown, so the form still opens with the
                    // diagram it had before.
                    MessageBox.Show("Can not read from MemoryStream! Message: " + ex.Message, "Reading from MemoryStream failed!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        #region Drawing area events

        /// <summary>
        /// Rendering settings favour speed over quality for the diagram drawing. Any exception
        /// thrown while painting is caught and ignored, leaving that frame as far as it was drawn.
        /// </summary>
        private void drawingArea_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (distanceStepDiagram != null)
                {
                    e.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
                    e.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.None;
                    e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
                    this.Invalidate();
                    e.Graphics.Clear(Color.Red);
                    distanceStepDiagram.draw(e.Graphics);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The diagram handles the press first; buttons and scrollbars are then refreshed from
        /// whatever state it is in afterwards. If the diagram is back in Select mode, the edit mode
        /// tool button is checked again so the tool strip matches it.
        /// </summary>
        private void drawingArea_MouseDown(object sender, MouseEventArgs e)
        {
            if (distanceStepDiagram != null)
            {
                distanceStepDiagram.MouseDown(sender, e);
                updateComponents();
                updateScrollbars();
                if (distanceStepDiagram.getSelectedMode() == EditMode.Select) resetToolStripButtons(toolStripButtonEditMode);
            }
        }

        /// <summary>
        /// Same refresh as for a press, without the tool strip resync.
        /// </summary>
        private void drawingArea_MouseUp(object sender, MouseEventArgs e)
        {
            if (distanceStepDiagram != null)
            {
                distanceStepDiagram.MouseUp(sender, e);
                updateComponents();
                updateScrollbars();
            }
        }

        /// <summary>
        /// Dragging past the visible area scrolls 10 pixels per move event in that direction,
        /// clamped to the bar's range, before the move itself is passed on. Example: at Value 95
        /// with Maximum 100, the next move to the right sets 100 and scrolling stops there.
        /// Exceptions are swallowed.
        /// </summary>
        private void drawingArea_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (distanceStepDiagram == null) return;

                // Scroll automatically when the mouse leaves the visible area
                Rectangle visible = drawingArea.DisplayRectangle;
                if (e.X > visible.X + visible.Width)
                {
                    int newValue = internalScrollbarHorizontal.Value + 10;
                    if (newValue > internalScrollbarHorizontal.Maximum) newValue = internalScrollbarHorizontal.Maximum;
                    internalScrollbarHorizontal.Value = newValue;
                    // Assigning Value in code raises no Scroll event, so the scroll handler is
                    // called directly to move the diagram view.
                    internalScrollbar_Scroll(internalScrollbarHorizontal, new ScrollEventArgs(ScrollEventType.ThumbTrack, newValue, ScrollOrientation.HorizontalScroll));
                }
                else if (e.X < visible.X)
                {
                    int newValue = internalScrollbarHorizontal.Value - 10;
                    if (newValue < internalScrollbarHorizontal.Minimum) newValue = internalScrollbarHorizontal.Minimum;
                    internalScrollbarHorizontal.Value = newValue;
                    internalScrollbar_Scroll(internalScrollbarHorizontal, new ScrollEventArgs(ScrollEventType.ThumbTrack, newValue, ScrollOrientation.HorizontalScroll));
                }

                if (e.Y > visible.Y + visible.Height)
                {
                    int newValue = internalScrollbarVertical.Value + 10;
                    if (newValue > internalScrollbarVertical.Maximum) newValue = internalScrollbarVertical.Maximum;
                    internalScrollbarVertical.Value = newValue;
                    internalScrollbar_Scroll(internalScrollbarVertical, new ScrollEventArgs(ScrollEventType.ThumbTrack, newValue, ScrollOrientation.VerticalScroll));
                }
                else if (e.Y < visible.Y)
                {
                    int newValue = internalScrollbarVertical.Value - 10;
                    if (newValue < internalScrollbarVertical.Minimum) newValue = internalScrollbarVertical.Minimum;
                    internalScrollbarVertical.Value = newValue;
                    internalScrollbar_Scroll(internalScrollbarVertical, new ScrollEventArgs(ScrollEventType.ThumbTrack, newValue, ScrollOrientation.VerticalScroll));
                }

                // Runs after any auto-scrolling, so the diagram receives the move with the view
                // already shifted.
                distanceStepDiagram.MouseMove(sender, e);
                updateComponents();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Double-click goes to the diagram, then buttons and bars are refreshed as after a press.
        /// </summary>
        private void drawingArea_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (distanceStepDiagram != null)
            {
                distanceStepDiagram.MouseDoubleClick(sender, e);
                updateComponents();
                updateScrollbars();
            }
        }

        /// <summary>
        /// Shift+wheel scrolls horizontally, Ctrl+wheel zooms at the pointer and a plain wheel
        /// scrolls vertically. ModifierKeys is compared for equality with a single key, so
        /// Ctrl+Shift falls into the plain vertical branch.
        /// </summary>
        private void FormFunctionDiagramTNX_MouseWheel(object sender, MouseEventArgs e)
        {
            if (distanceStepDiagram == null) return;

            try
            {
                if (ModifierKeys == Keys.Shift)
                {
                    if (internalScrollbarHorizontal.Visible)
                    {
                        // A Delta of 120 moves back by one SmallChange; -240 moves forward by two.
                        // Integer division drops partial notches, so a Delta of 60 moves nothing.
                        int newHorizontalValue = e.Delta / 120 * -1 * internalScrollbarHorizontal.SmallChange + internalScrollbarHorizontal.Value;
                        // Values at or beyond Maximum - LargeChange snap to Maximum - LargeChange
                        // + 1, the largest value the thumb can reach by dragging. Values below
                        // Minimum snap to 0, which is the Minimum that updateScrollbars sets.
                        if (newHorizontalValue >= internalScrollbarHorizontal.Maximum - internalScrollbarHorizontal.LargeChange)
                            internalScrollbarHorizontal.Value = internalScrollbarHorizontal.Maximum - internalScrollbarHorizontal.LargeChange + 1;
                        else if (newHorizontalValue < internalScrollbarHorizontal.Minimum)
                            internalScrollbarHorizontal.Value = 0;
                        else
                            internalScrollbarHorizontal.Value = newHorizontalValue;
                    }
                    // Runs even when the bar is hidden, in which case it passes the unchanged
                    // Value.
                    distanceStepDiagram.Scroll(this, new ScrollEventArgs(ScrollEventType.ThumbPosition, internalScrollbarHorizontal.Value, ScrollOrientation.HorizontalScroll));
                }
                else if (ModifierKeys == Keys.Control)
                {
                    // e.Location is in form coordinates because this is the form's event.
                    // Converting through screen coordinates gives the pointer position inside the
                    // drawing area, and turns outside it are ignored.
                    Point position = drawingArea.PointToClient(this.PointToScreen(e.Location));
                    if (position.X < 0 || position.X > drawingArea.Size.Width || position.Y < 0 || position.Y > drawingArea.Size.Height) return;

                    redraw = true;
                    // The diagram gets drawing-area coordinates and the original wheel delta. The
                    // code below then reads XOffset, YOffset and Zoom back from it.
                    distanceStepDiagram.MouseWheel(this, new MouseEventArgs(e.Button, e.Clicks, position.X, position.Y, e.Delta));
                    // Passing false stops updateScrollbars from restoring the old relative thumb
                    // positions, because the diagram's own offsets are written to the bars below
                    // instead.
                    updateScrollbars(false);

                    if (internalScrollbarHorizontal.Visible)
                    {
                        // The bar value is the offset in screen pixels, XOffset times Zoom,
                        // clamped to Minimum through Maximum - LargeChange. Example: XOffset 300
                        // at Zoom 1.5 gives 450; with Maximum 500 and LargeChange 100 it is
                        // clamped to 400.
                        int scrollX = (int)(distanceStepDiagram.XOffset * distanceStepDiagram.Zoom);
                        if (scrollX < internalScrollbarHorizontal.Minimum)
                            internalScrollbarHorizontal.Value = internalScrollbarHorizontal.Minimum;
                        else if (scrollX > internalScrollbarHorizontal.Maximum - internalScrollbarHorizontal.LargeChange)
                            internalScrollbarHorizontal.Value = internalScrollbarHorizontal.Maximum - internalScrollbarHorizontal.LargeChange;
                        else
                            internalScrollbarHorizontal.Value = scrollX;
                    }
                    else
                    {
                        // With no horizontal bar the whole width fits, so the view is scrolled
                        // back to the left edge.
                        internalScrollbarHorizontal.Value = internalScrollbarHorizontal.Minimum;
                        distanceStepDiagram.Scroll(this, new ScrollEventArgs(ScrollEventType.ThumbPosition, internalScrollbarHorizontal.Value, ScrollOrientation.HorizontalScroll));
                    }

                    if (internalScrollbarVertical.Visible)
                    {
                        int scrollY = (int)(distanceStepDiagram.YOffset * distanceStepDiagram.Zoom);
                        if (scrollY < internalScrollbarVertical.Minimum)
                            internalScrollbarVertical.Value = internalScrollbarVertical.Minimum;
                        else if (scrollY > internalScrollbarVertical.Maximum - internalScrollbarVertical.LargeChange)
                            internalScrollbarVertical.Value = internalScrollbarVertical.Maximum - internalScrollbarVertical.LargeChange;
                        else
                            internalScrollbarVertical.Value = scrollY;
                    }
                    else
                    {
                        // The same reset, to the top edge, when no vertical bar is shown.
                        internalScrollbarVertical.Value = internalScrollbarVertical.Minimum;
                        distanceStepDiagram.Scroll(this, new ScrollEventArgs(ScrollEventType.ThumbPosition, internalScrollbarVertical.Value, ScrollOrientation.VerticalScroll));
                    }

                    redraw = false;
                    updateComponents();
                    // One repaint once offsets and bars agree. It must come after redraw is reset,
                    // or dsd_Invalidate would return without painting.
                    dsd_Invalidate(distanceStepDiagram, null);
                }
                else
                {
                    if (internalScrollbarVertical.Visible)
                    {
                        int newVerticalValue = e.Delta / 120 * -1 * internalScrollbarVertical.SmallChange + internalScrollbarVertical.Value;
                        if (newVerticalValue >= internalScrollbarVertical.Maximum - internalScrollbarVertical.LargeChange)
                            internalScrollbarVertical.Value = internalScrollbarVertical.Maximum - internalScrollbarVertical.LargeChange + 1;
                        else if (newVerticalValue < internalScrollbarVertical.Minimum)
                            internalScrollbarVertical.Value = 0;
                        else
                            internalScrollbarVertical.Value = newVerticalValue;
                    }
                    // Vertical counterpart of the Shift branch, with the same notch arithmetic and
                    // clamping.
                    distanceStepDiagram.Scroll(this, new ScrollEventArgs(ScrollEventType.ThumbPosition, internalScrollbarVertical.Value, ScrollOrientation.VerticalScroll));
                }
            }
            catch (Exception)
            {
                // Any failure while scrolling or zooming skips the final button refresh.
                return;
            }
            updateComponents();
        }

        /// <summary>
        /// A resized drawing area changes how much of the diagram fits, so the bars are recomputed.
        /// </summary>
        private void drawingArea_SizeChanged(object sender, EventArgs e)
        {
            updateScrollbars();
        }

        #endregion

        #region Scroll adjustment

        /// <summary>
        /// Default overload: recomputes the ranges and keeps each thumb at the same fraction of its
        /// range.
        /// </summary>
        private void updateScrollbars()
        {
            updateScrollbars(true);
        }

        /// <summary>
        /// Records each thumb as a fraction of its Maximum, recomputes the ranges from the zoomed
        /// size, then restores each thumb to the same fraction and scrolls there when doScrolling
        /// is true. A dimension that now fits scrolls the diagram back to 0 and hides its bar.
        /// Exceptions are swallowed.
        /// </summary>
        private void updateScrollbars(bool doScrolling)
        {
            try
            {
                if (distanceStepDiagram == null) return;

                double relativeX = 0;
                double relativeY = 0;
                // Example: Value 250 of Maximum 1000 gives 0.25. After a zoom that makes Maximum
                // 2000, the thumb is restored to 500. A Value of 0 keeps the fraction at 0 without
                // dividing.
                if (internalScrollbarHorizontal.Value > 0) relativeX = (double)internalScrollbarHorizontal.Value / internalScrollbarHorizontal.Maximum;
                if (internalScrollbarVertical.Value > 0) relativeY = (double)internalScrollbarVertical.Value / internalScrollbarVertical.Maximum;

                dsdWidth = distanceStepDiagram.Width * distanceStepDiagram.Zoom;
                dsdHeight = distanceStepDiagram.Height * distanceStepDiagram.Zoom;

                // The bar is hidden and reset only if it was visible, so a diagram that already
                // fitted is not scrolled again on every call.
                if (dsdWidth + border < drawingArea.Width)
                {
                    if (internalScrollbarHorizontal.Visible)
                    {
                        distanceStepDiagram.Scroll(internalScrollbarHorizontal, new ScrollEventArgs(ScrollEventType.ThumbPosition, 0, ScrollOrientation.HorizontalScroll));
                        internalScrollbarHorizontal.Hide();
                        // After the reset to 0, the next overflow starts at the left edge, since
                        // the recorded fraction is then 0.
                        internalScrollbarHorizontal.Value = 0;
                    }
                }
                else
                {
                    internalScrollbarHorizontal.Show();
                    // Overflow is the pixel count that does not fit, rounded to nearest. Example:
                    // zoomed width plus border of 1420 in a 1000 pixel area gives 420. At Zoom 1,
                    // LargeChange becomes 105 and Maximum 525, so the highest thumb position,
                    // Maximum - LargeChange + 1, is 421, just past the overflow.
                    int overflow = (int)(dsdWidth + border - drawingArea.Width + 0.5);
                    internalScrollbarHorizontal.Minimum = 0;
                    internalScrollbarHorizontal.Maximum = overflow + (int)(overflow / (4.0 * distanceStepDiagram.Zoom));
                    // SmallChange is two thirds of the visible width, so each arrow click or wheel
                    // notch moves by most of a screen.
                    internalScrollbarHorizontal.SmallChange = (int)(drawingArea.Width * (2.0 / 3.0));
                    internalScrollbarHorizontal.LargeChange = (int)(overflow / (4.0 * distanceStepDiagram.Zoom));
                    if (doScrolling)
                    {
                        internalScrollbarHorizontal.Value = (int)(relativeX * internalScrollbarHorizontal.Maximum);
                        // Value set in code raises no Scroll event, hence the direct call that
                        // moves the diagram to the restored position.
                        internalScrollbar_Scroll(internalScrollbarHorizontal, new ScrollEventArgs(ScrollEventType.ThumbPosition, internalScrollbarHorizontal.Value, ScrollOrientation.HorizontalScroll));
                    }
                }

                // Vertical pass, identical to the horizontal one but using heights.
                if (dsdHeight + border < drawingArea.Height)
                {
                    if (internalScrollbarVertical.Visible)
                    {
                        distanceStepDiagram.Scroll(internalScrollbarVertical, new ScrollEventArgs(ScrollEventType.ThumbPosition, 0, ScrollOrientation.VerticalScroll));
                        internalScrollbarVertical.Hide();
                        internalScrollbarVertical.Value = 0;
                    }
                }
                else
                {
                    internalScrollbarVertical.Show();
                    int overflow = (int)(dsdHeight + border - drawingArea.Height + 0.5);
                    internalScrollbarVertical.Minimum = 0;
                    internalScrollbarVertical.Maximum = overflow + (int)(overflow / (4.0 * distanceStepDiagram.Zoom));
                    internalScrollbarVertical.SmallChange = (int)(drawingArea.Height * (2.0 / 3.0));
                    internalScrollbarVertical.LargeChange = (int)(overflow / (4.0 * distanceStepDiagram.Zoom));
                    if (doScrolling)
                    {
                        internalScrollbarVertical.Value = (int)(relativeY * internalScrollbarVertical.Maximum);
                        internalScrollbar_Scroll(internalScrollbarVertical, new ScrollEventArgs(ScrollEventType.ThumbPosition, internalScrollbarVertical.Value, ScrollOrientation.VerticalScroll));
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Shared Scroll handler for both bars and for the code paths that call it directly. It
        /// passes the event to the diagram unchanged, so the ScrollOrientation in the arguments
        /// tells which axis moved. Buttons are refreshed afterwards.
        /// </summary>
        private void internalScrollbar_Scroll(object sender, ScrollEventArgs e)
        {
            if (distanceStepDiagram != null)
            {
                distanceStepDiagram.Scroll(sender, e);
                buttonUndo.Enabled = distanceStepDiagram.isUndoPossible;
                buttonRedo.Enabled = distanceStepDiagram.isRedoPossible;
                updateComponents();
            }
        }

        /// <summary>
        /// The diagram sets the drawing-area cursor for its tools through CursorChange. Over the
        /// vertical bar, a child of the drawing area, the arrow is restored.
        /// </summary>
        private void internalScrollbarVertical_MouseEnter(object sender, EventArgs e)
        {
            drawingArea.Cursor = Cursors.Arrow;
        }

        #endregion

        /// <summary>
        /// Enables or disables the buttons according to the diagram state.
        /// </summary>
        private void updateComponents()
        {
            // Called after nearly every action. Exceptions are swallowed, leaving the buttons
            // updated only as far as the method got.
            try
            {
                if (distanceStepDiagram == null) return;

                // The open, serialize, read-XML, create and new buttons are hidden on every call,
                // so showing them elsewhere lasts only until the next update.
                buttonSerialize.Visible = buttonReadXML.Visible = buttonCreateCirc.Visible = buttonOpen.Visible = buttonNew.Visible = false;

                // Copy and insert both need a selected row.
                buttonCopyRow.Enabled = buttonInsertRow.Enabled = distanceStepDiagram.isRowSelected;
                toolStripButtonCopyRow.Enabled = toolStripButtonInsertRow.Enabled = distanceStepDiagram.isRowSelected;
                // With a single row, delete and move stay disabled even when that row is selected,
                // so these buttons cannot remove the last row.
                if (distanceStepDiagram.RowCount == 1)
                {
                    buttonDeleteRow.Enabled = buttonRowDown.Enabled = buttonRowUp.Enabled = false;
                    toolStripButtonDeleteRow.Enabled = toolStripButtonRowDown.Enabled = toolStripButtonRowUp.Enabled = false;
                }
                else
                {
                    buttonDeleteRow.Enabled = buttonRowDown.Enabled = buttonRowUp.Enabled = distanceStepDiagram.isRowSelected;
                    toolStripButtonDeleteRow.Enabled = toolStripButtonRowDown.Enabled = toolStripButtonRowUp.Enabled = distanceStepDiagram.isRowSelected;
                }

                buttonUndo.Enabled = distanceStepDiagram.isUndoPossible;
                buttonRedo.Enabled = distanceStepDiagram.isRedoPossible;
                toolStripButtonUndo.Enabled = distanceStepDiagram.isUndoPossible;
                toolStripButtonRedo.Enabled = distanceStepDiagram.isRedoPossible;

                // Zoom limits scale with screen DPI. Example at 120 dpi: the factor is 1.25, so
                // zoom out is disabled at 0.625 or less and zoom in at 12.5 or more. The no-zoom
                // button is disabled only at exactly 1.25 with both bars at their start. At 96 dpi
                // the limits are 0.5, 1.0 and 10.
                double dpiFactor = 1.0;
                using (Graphics graphics = CreateGraphics())
                {
                    dpiFactor = Math.Max(graphics.DpiX, graphics.DpiY) / 96f;
                }

                double zoom = distanceStepDiagram.Zoom;
                if (zoom <= 0.5 * dpiFactor)
                {
                    buttonZoomOut.Enabled = false;
                    buttonZoomIn.Enabled = buttonNoZoom.Enabled = true;
                    toolStripButtonZoomOut.Enabled = false;
                    toolStripButtonZoomIn.Enabled = toolStripButtonNoZoom.Enabled = true;
                }
                else if (zoom == 1.0 * dpiFactor
                    && (!internalScrollbarHorizontal.Visible || internalScrollbarHorizontal.Value == internalScrollbarHorizontal.Minimum)
                    && (!internalScrollbarVertical.Visible || internalScrollbarVertical.Value == internalScrollbarVertical.Minimum))
                {
                    // Standard zoom with the view at its origin is the state the no-zoom button
                    // would produce, so only that button is disabled.
                    buttonZoomOut.Enabled = buttonZoomIn.Enabled = true;
                    buttonNoZoom.Enabled = false;
                    toolStripButtonNoZoom.Enabled = false;
                    toolStripButtonZoomIn.Enabled = toolStripButtonZoomOut.Enabled = true;
                }
                else if (zoom >= 10.0 * dpiFactor)
                {
                    buttonZoomIn.Enabled = false;
                    buttonZoomOut.Enabled = buttonNoZoom.Enabled = true;
                    toolStripButtonZoomIn.Enabled = false;
                    toolStripButtonNoZoom.Enabled = toolStripButtonZoomOut.Enabled = true;
                }
                else
                {
                    buttonZoomOut.Enabled = buttonZoomIn.Enabled = buttonNoZoom.Enabled = true;
                    toolStripButtonNoZoom.Enabled = toolStripButtonZoomOut.Enabled = toolStripButtonZoomIn.Enabled = true;
                }
            }
            catch (Exception)
            {
            }
        }

        #region Mode buttons

        /// <summary>
        /// The hidden edit mode button behaves like pressing Escape, which the KeyDown handler
        /// forwards to the diagram.
        /// </summary>
        private void buttonEditMode_Click(object sender, EventArgs e)
        {
            if (distanceStepDiagram != null) FormFunctionDiagramTNX_KeyDown(this, new KeyEventArgs(Keys.Escape));
        }

        /// <summary>
        /// The button-row versions only switch the diagram's tool; unlike the tool strip versions
        /// they leave checked states alone.
        /// </summary>
        private void buttonAddNode_Click(object sender, EventArgs e)
        {
            if (distanceStepDiagram != null) distanceStepDiagram.addNodeClicked();
        }

        private void buttonAddSignalElements_Click(object sender, EventArgs e)
        {
            if (distanceStepDiagram != null) distanceStepDiagram.addSignalElementsClicked();
        }

        private void buttonAddTextbox_Click(object sender, EventArgs e)
        {
            if (distanceStepDiagram != null) distanceStepDiagram.addTextboxClicked();
        }

        private void buttonAddLine_Click(object sender, EventArgs e)
        {
            if (distanceStepDiagram != null) distanceStepDiagram.addLineClicked();
        }

        /// <summary>
        /// Also wired to the form's Click event. There the sender is the form, which
        /// resetToolStripButtons ignores because it is not a ToolStripButton.
        /// </summary>
        private void toolStripButtonEditMode_Click(object sender, EventArgs e)
        {
            if (distanceStepDiagram != null)
            {
                FormFunctionDiagramTNX_KeyDown(this, new KeyEventArgs(Keys.Escape));
                resetToolStripButtons(sender);
            }
        }

        /// <summary>
        /// Checks only the given tool strip button and unchecks all others.
        /// </summary>
        private void resetToolStripButtons(object sender)
        {
            // Gives tool strip buttons radio behaviour: the clicked one is checked and every other
            // button on the same strip is unchecked, including row and zoom buttons. It also
            // clears the diagram's isDblClick flag that the double-click handlers set.
            ToolStripButton tsb = sender as ToolStripButton;
            if (tsb == null) return;

            ToolStrip parent = tsb.GetCurrentParent();
            if (parent == null) return;

            foreach (ToolStripItem item in parent.Items)
            {
                // Compares references with sender, so only the clicked button ends up checked.
                if (item is ToolStripButton) ((ToolStripButton)item).Checked = item == sender;
            }

            if (distanceStepDiagram != null) distanceStepDiagram.isDblClick = false;
        }

        private void toolStripButtonAddNode_Click(object sender, EventArgs e)
        {
            if (distanceStepDiagram != null)
            {
                resetToolStripButtons(sender);
                distanceStepDiagram.addNodeClicked();
            }
        }

        private void toolStripButtonAddSignalElements_Click(object sender, EventArgs e)
        {
            if (distanceStepDiagram != null)
            {
                resetToolStripButtons(sender);
                distanceStepDiagram.addSignalElementsClicked();
            }
        }

        private void toolStripButtonAddTextbox_Click(object sender, EventArgs e)
        {
            if (distanceStepDiagram != null)
            {
                resetToolStripButtons(sender);
                distanceStepDiagram.addTextboxClicked();
            }
        }

        private void toolStripButtonAddLine_Click(object sender, EventArgs e)
        {
            if (distanceStepDiagram != null)
            {
                resetToolStripButtons(sender);
                distanceStepDiagram.addLineClicked();
            }
        }

        /// <summary>
        /// Format transfer may leave the diagram in Select mode; in that case the edit mode button
        /// is checked instead of the format button.
        /// </summary>
        private void toolStripButtonFormat_Click(object sender, EventArgs e)
        {
            if (distanceStepDiagram != null)
            {
                resetToolStripButtons(sender);
                distanceStepDiagram.StartTransferFormat();
                if (distanceStepDiagram.getSelectedMode() == EditMode.Select) resetToolStripButtons(toolStripButtonEditMode);
            }
        }

        /// <summary>
        /// The click logic runs first because resetToolStripButtons inside it clears isDblClick.
        /// Setting the flag afterwards is what leaves it true.
        /// </summary>
        private void toolStripButtonAddTextbox_DoubleClick(System.Object sender, System.EventArgs e)
        {
            toolStripButtonAddTextbox_Click(sender, e);
            if (distanceStepDiagram != null) distanceStepDiagram.isDblClick = true;
        }

        private void toolStripButtonAddSignalElements_DoubleClick(System.Object sender, System.EventArgs e)
        {
            toolStripButtonAddSignalElements_Click(sender, e);
            if (distanceStepDiagram != null) distanceStepDiagram.isDblClick = true;
        }

        #endregion

        #region Toolstrips

        /// <summary>
        /// Scrollbars are recomputed after the change in case the diagram's Width or Height moved,
        /// then the buttons follow the new selection.
        /// </summary>
        private void toolStripButtonAddRow_Click(System.Object sender, System.EventArgs e)
        {
            if (distanceStepDiagram != null)
            {
                distanceStepDiagram.AddRow();
                updateScrollbars();
                updateComponents();
            }
        }

        private void toolStripButtonCopyRow_Click(System.Object sender, System.EventArgs e)
        {
            if (distanceStepDiagram != null)
            {
                distanceStepDiagram.copyRow();
                updateScrollbars();
                updateComponents();
            }
        }

        private void toolStripButtonInsertRow_Click(System.Object sender, System.EventArgs e)
        {
            if (distanceStepDiagram != null)
            {
                distanceStepDiagram.InsertRow();
                updateScrollbars();
                updateComponents();
            }
        }

        private void toolStripButtonDeleteRow_Click(System.Object sender, System.EventArgs e)
        {
            if (distanceStepDiagram != null)
            {
                distanceStepDiagram.deleteRow();
                updateComponents();
                updateScrollbars();
            }
        }

        /// <summary>
        /// Only button states are refreshed here; scrollbars are left as they are.
        /// </summary>
        private void toolStripButtonRowUp_Click(System.Object sender, System.EventArgs e)
        {
            if (distanceStepDiagram != null)
            {
                distanceStepDiagram.moveRow(true);
                updateComponents();
            }
        }

        private void toolStripButtonRowDown_Click(System.Object sender, System.EventArgs e)
        {
            if (distanceStepDiagram != null)
            {
                distanceStepDiagram.moveRow(false);
                updateComponents();
            }
        }

        /// <summary>
        /// Bar values are set to their minimum before updateScrollbars runs, so the fractions it
        /// records are 0 and the view returns to the top-left corner at zoom 1.
        /// </summary>
        private void toolStripButtonNoZoom_Click(System.Object sender, System.EventArgs e)
        {
            if (distanceStepDiagram != null)
            {
                distanceStepDiagram.Zoom = 1.0;
                updateComponents();
                if (internalScrollbarHorizontal.Visible)
                    internalScrollbarHorizontal.Value = internalScrollbarHorizontal.Minimum;
                if (internalScrollbarVertical.Visible)
                    internalScrollbarVertical.Value = internalScrollbarVertical.Minimum;
                updateScrollbars();
            }
        }

        /// <summary>
        /// Divides out the DPI factor, then adds 0.5. Example at 96 dpi: 1.0 becomes 1.5. At 192
        /// dpi, a Zoom of 2.0 is read as 1.0 and 1.5 is assigned.
        /// </summary>
        private void toolStripButtonZoomIn_Click(System.Object sender, System.EventArgs e)
        {
            if (distanceStepDiagram != null)
            {
                using (Graphics graphics = CreateGraphics())
                {
                    float dpi = Math.Max(graphics.DpiX, graphics.DpiY);
                    distanceStepDiagram.Zoom = distanceStepDiagram.Zoom / (dpi / 96.0) + 0.5;
                    updateScrollbars();
                    updateComponents();
                }
            }
        }

        /// <summary>
        /// Mirror of zoom in; at 96 dpi, 1.5 becomes 1.0. updateComponents disables zoom out once
        /// Zoom is at or below 0.5 times the DPI factor.
        /// </summary>
        private void toolStripButtonZoomOut_Click(System.Object sender, System.EventArgs e)
        {
            if (distanceStepDiagram != null)
            {
                using (Graphics graphics = CreateGraphics())
                {
                    float dpi = Math.Max(graphics.DpiX, graphics.DpiY);
                    distanceStepDiagram.Zoom = distanceStepDiagram.Zoom / (dpi / 96.0) - 0.5;
                    updateComponents();
                    updateScrollbars();
                }
            }
        }

        /// <summary>
        /// ZoomToFit gets the drawing area size minus the diagram origin of 10 by 10, so the fitted
        /// content still fits after that offset.
        /// </summary>
        private void toolStripButtonShowAll_Click(System.Object sender, System.EventArgs e)
        {
            if (distanceStepDiagram != null)
            {
                distanceStepDiagram.ZoomToFit(drawingArea.Width - dsdX, drawingArea.Height - dsdY);
                updateComponents();
                updateScrollbars();
            }
        }

        /// <summary>
        /// Buttons and bars are both refreshed after undo; redo below does the same.
        /// </summary>
        private void buttonUndo_Click(System.Object sender, System.EventArgs e)
        {
            if (distanceStepDiagram != null)
            {
                distanceStepDiagram.undo();
                updateComponents();
                updateScrollbars();
            }
        }

        private void buttonRedo_Click(System.Object sender, System.EventArgs e)
        {
            if (distanceStepDiagram != null)
            {
                distanceStepDiagram.redo();
                updateComponents();
                updateScrollbars();
            }
        }

        /// <summary>
        /// The dialog may alter the diagram, so the undo and redo buttons and the scrollbars are
        /// refreshed afterwards.
        /// </summary>
        private void toolStripButtonProperties_Click(System.Object sender, System.EventArgs e)
        {
            if (distanceStepDiagram != null)
            {
                distanceStepDiagram.ShowPropertiesDialog();
                buttonUndo.Enabled = distanceStepDiagram.isUndoPossible;
                buttonRedo.Enabled = distanceStepDiagram.isRedoPossible;
                updateScrollbars();
            }
        }

        #endregion

        #region Buttons

        /// <summary>
        /// Reads the whole file into memory and loads it through the same format detection as the
        /// constructor's stream. Read errors inside getDiagramFromFileStream show their own
        /// message.
        /// </summary>
        private void buttonOpen_Click(object sender, EventArgs e)
        {
            if (distanceStepDiagram != null)
            {
                OpenFileDialog openFileDialog1 = new OpenFileDialog();
                openFileDialog1.Filter = "Circuit files (*.ct;*.circ)|*.ct;*.circ|XML files (*.xml)|*.xml";
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    byte[] bytes = System.IO.File.ReadAllBytes(openFileDialog1.FileName);
                    MemoryStream ms = new MemoryStream(bytes);
                    try
                    {
                        getDiagramFromFileStream(ms);
                    }
                    catch
                    {
                        MessageBox.Show("Can not read from file \"" + openFileDialog1.FileName + "\"!", "Reading from file failed!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    ms.Close();
                }
            }
        }

        /// <summary>
        /// Writes to a relative file name, so the file lands in the process's current directory.
        /// </summary>
        private void buttonSerialize_Click(object sender, EventArgs e)
        {
            if (distanceStepDiagram != null)
            {
                distanceStepDiagram.serialize("serialize.xml");
            }
        }

        /// <summary>
        /// Copies the diagram text from copyDiagram to the clipboard. A null or empty result leaves
        /// the clipboard unchanged.
        /// </summary>
        private void buttonCreateCirc_Click(object sender, EventArgs e)
        {
            if (distanceStepDiagram != null)
            {
                string text = distanceStepDiagram.copyDiagram();
                if (!String.IsNullOrEmpty(text)) Clipboard.SetText(text);
            }
        }

        /// <summary>
        /// Handlers are detached only when a diagram exists, then attached to a fresh empty diagram
        /// with the same origin the constructor uses.
        /// </summary>
        private void buttonNew_Click(object sender, EventArgs e)
        {
            if (distanceStepDiagram != null)
            {
                distanceStepDiagram.Invalidate -= new EventHandler(dsd_Invalidate);
                distanceStepDiagram.CursorChange -= new EventHandler<CursorEventArgs>(dsd_CursorChange);
            }

            // Create new empty diagram
            distanceStepDiagram = new DSD(10, 10);
            distanceStepDiagram.Invalidate += new EventHandler(dsd_Invalidate);
            distanceStepDiagram.CursorChange += new EventHandler<CursorEventArgs>(dsd_CursorChange);

            // Repaints the area right away with the empty diagram.
            dsd_Invalidate(null, null);
            updateScrollbars();
            updateComponents();
            this.MouseWheel += FormFunctionDiagramTNX_MouseWheel;
        }

        /// <summary>
        /// XML-only loader. On failure the message is logged and shown, and the current diagram
        /// stays in place because newdistanceStepDiagram remains null.
        /// </summary>
        private void buttonReadXML_Click(object sender, EventArgs e)
        {
            if (distanceStepDiagram != null)
            {
                OpenFileDialog openFileDialog1 = new OpenFileDialog();
                openFileDialog1.Filter = "XML (*.xml)|*.xml";
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    byte[] bytes = System.IO.File.ReadAllBytes(openFileDialog1.FileName);
                    MemoryStream ms = new MemoryStream(bytes);
                    DSD newdistanceStepDiagram = null;
                    try
                    {
                        newdistanceStepDiagram = distanceStepDiagram.readXML(ms);
                    }
                    catch (System.Exception ex)
                    {
                        SharedTools.Log("Reading from xml failed:" + ex.Message);
                        MessageBox.Show("Can not read from file \"" + openFileDialog1.FileName + "\"!", "Reading from file failed!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    ms.Close();

                    if (newdistanceStepDiagram != null)
                    {
                        distanceStepDiagram.Invalidate -= new EventHandler(dsd_Invalidate);
                        distanceStepDiagram.CursorChange -= new EventHandler<CursorEventArgs>(dsd_CursorChange);
                        distanceStepDiagram = newdistanceStepDiagram;
                        distanceStepDiagram.Invalidate += new EventHandler(dsd_Invalidate);
                        distanceStepDiagram.CursorChange += new EventHandler<CursorEventArgs>(dsd_CursorChange);
                        buttonUndo.Enabled = distanceStepDiagram.isUndoPossible;
                        buttonRedo.Enabled = distanceStepDiagram.isRedoPossible;
                        updateScrollbars();
                    }
                }
            }
        }

        /// <summary>
        /// The warning is looked up in the instance dictionary and the title in the static DSD one.
        /// A missing key shows the key itself.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                const string MessageDrawingWarningObjectsOutsideDrawingAreaContinueAnyway = "~MessageDrawingWarningObjectsOutsideDrawingAreaContinueAnyway";
                string str = translateDic != null && translateDic.ContainsKey(MessageDrawingWarningObjectsOutsideDrawingAreaContinueAnyway)
                    ? translateDic[MessageDrawingWarningObjectsOutsideDrawingAreaContinueAnyway]
                    : MessageDrawingWarningObjectsOutsideDrawingAreaContinueAnyway;

                if (distanceStepDiagram == null) return;

                // Objects outside the drawing area trigger a Yes/No question with No as default.
                // No makes those objects visible in the diagram, keeps the form open by setting
                // DialogResult to None, and repaints.
                if (distanceStepDiagram.HasObjectsOutsideViewport)
                {
                    string title = DSD.TranslateDic != null && DSD.TranslateDic.ContainsKey("~FunctionalDiagram") ? DSD.TranslateDic["~FunctionalDiagram"] : "~FunctionalDiagram";
                    if (MessageBox.Show(str, title, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        distanceStepDiagram.showObjectsOutsideDrawingArea = true;
                        this.DialogResult = DialogResult.None;
                        drawingArea.Invalidate();
                        return;
                    }
                }

                // Save the diagram
                if (memStream != null && memStream.CanWrite)
                {
                    // Truncating first keeps leftover bytes from a longer earlier content out of
                    // the result. The byte count comes from GetByteCount, not the string length,
                    // because UTF-8 uses several bytes for non-ASCII characters.
                    memStream.SetLength(0);
                    System.Text.Encoding enc = System.Text.Encoding.UTF8;
                    string xml = distanceStepDiagram.copyDiagram();
                    memStream.Write(enc.GetBytes(xml), 0, enc.GetByteCount(xml));
                }
            }
            catch (System.Exception)
            {
                // Any exception while checking or saving returns without setting DialogResult.OK.
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// With undo history, the user is asked whether to discard changes, with No as default, and
        /// only Yes cancels. Without history the form cancels at once. close is set on both
        /// cancelling paths so FormClosing does not ask again.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            if (distanceStepDiagram != null && distanceStepDiagram.isUndoPossible)
            {
                string question = DSD.TranslateDic != null && DSD.TranslateDic.ContainsKey("~QuestionDiscardChanges?") ? DSD.TranslateDic["~QuestionDiscardChanges?"] : "~QuestionDiscardChanges?";
                string title = DSD.TranslateDic != null && DSD.TranslateDic.ContainsKey("~FunctionalDiagram") ? DSD.TranslateDic["~FunctionalDiagram"] : "~FunctionalDiagram";
                if (MessageBox.Show(question, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    close = true;
                    this.DialogResult = DialogResult.Cancel;
                }
                return;
            }
            this.DialogResult = DialogResult.Cancel;
            close = true;
        }

        /// <summary>
        /// Opens help with the topic key "dsd" through the caller's delegate, when one was given.
        /// </summary>
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            if (distanceStepDiagram != null && distanceStepDiagram.Help != null) distanceStepDiagram.Help("dsd");
        }

        #endregion

        #region Keyboard events

        /// <summary>
        /// Forwards every key to the diagram and marks it handled. With KeyPreview set in the
        /// designer, this runs before the focused control sees the key. It is also the target of
        /// the Escape events that the edit mode buttons create.
        /// </summary>
        private void FormFunctionDiagramTNX_KeyDown(object sender, KeyEventArgs e)
        {
            if (distanceStepDiagram != null)
            {
                distanceStepDiagram.KeyDown(sender, e);
                e.Handled = true;
                buttonUndo.Enabled = distanceStepDiagram.isUndoPossible;
                buttonRedo.Enabled = distanceStepDiagram.isRedoPossible;
                if (distanceStepDiagram.getSelectedMode() == EditMode.Select) resetToolStripButtons(toolStripButtonEditMode);
            }
        }

        #endregion

        /// <summary>
        /// The stored location is applied when the form is shown, after its initial placement.
        /// Scrollbars are recomputed now that the drawing area has its real size.
        /// </summary>
        private void FormDistanceStepDiagram_Shown(object sender, EventArgs e)
        {
            // Restore location if one has been set
            if (location != Point.Empty) Location = location;

            updateScrollbars();
        }

        /// <summary>
        /// A Cancel result that did not come through buttonCancel_Click, such as from the window's
        /// close box, is routed through it so the discard question is asked. If the user keeps
        /// editing, DialogResult stays None and closing is cancelled.
        /// </summary>
        private void FormDistanceStepDiagram_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.Cancel && !close)
            {
                DialogResult = DialogResult.None;
                this.buttonCancel_Click(this.buttonCancel, null);
                if (DialogResult != DialogResult.Cancel) e.Cancel = true;
            }
        }

        /// <summary>
        /// Invalidate followed by Refresh paints synchronously, so the drawing is current before
        /// the diagram's event returns.
        /// </summary>
        private void dsd_Invalidate(object sender, EventArgs e)
        {
            if (redraw) return;
            drawingArea.Invalidate();
            drawingArea.Refresh();
        }

        /// <summary>
        /// The diagram picks the cursor; the form only applies it to the drawing area.
        /// </summary>
        private void dsd_CursorChange(object sender, CursorEventArgs e)
        {
            drawingArea.Cursor = e.Cursor;
        }

        private void Logger_Logged(object sender, EventArgs e)
        {
        }

        #region Layer index changed

        /// <summary>
        /// Focus can only go to a visible control, so the 1 by 1 hidden button is shown, focused
        /// and hidden again. Keyboard input then no longer goes to the combo box.
        /// </summary>
        private void comboBoxLayerIndex_DropDownClosed(object sender, EventArgs e)
        {
            // Move the focus away from the combo box
            buttonHidden.Visible = true;
            buttonHidden.Focus();
            buttonHidden.Visible = false;
        }

        #endregion

        /// <summary>
        /// Standard designer dispose: releases the components container, which owns the tooltip.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer layout

        /// <summary>
        /// Builds two sets of tools. The first is a row of image buttons in tableLayoutPanelMain,
        /// all created invisible except the file buttons that updateComponents hides. The second is
        /// toolStrip1, holding the working tool buttons and the layer combo; both sets share the
        /// same click handlers. The scrollbars are children of the drawing area, docked right and
        /// bottom. KeyPreview sends keys to the form first, and a click on the form background runs
        /// the edit mode handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFunctionDiagramTNX));
            this.buttonProperties = new Button();
            this.buttonOpen = new Button();
            this.buttonSerialize = new Button();
            this.buttonReadXML = new Button();
            this.buttonCreateCirc = new Button();
            this.tableLayoutPanelMain = new TableLayoutPanel();
            this.buttonEditMode = new Button();
            this.buttonZoomOut = new Button();
            this.buttonZoomIn = new Button();
            this.buttonRedo = new Button();
            this.buttonRowDown = new Button();
            this.buttonUndo = new Button();
            this.buttonInsertRow = new Button();
            this.buttonNoZoom = new Button();
            this.buttonRowUp = new Button();
            this.buttonAddNode = new Button();
            this.buttonCopyRow = new Button();
            this.buttonAddSignalElements = new Button();
            this.buttonAddTextbox = new Button();
            this.buttonAddLine = new Button();
            this.buttonDeleteRow = new Button();
            this.buttonAddRow = new Button();
            this.comboBoxLayerNumber = new ComboBox();
            this.drawingArea = new Navigator.Navigator();
            this.internalScrollbarVertical = new VScrollBar();
            this.internalScrollbarHorizontal = new HScrollBar();
            this.buttonNew = new Button();
            this.buttonCancel = new Button();
            this.buttonOK = new Button();
            this.buttonHelp = new Button();
            this.tableLayoutPanelButtons = new TableLayoutPanel();
            this.toolTip = new ToolTip(this.components);
            this.comboBoxLayerIndex = new ToolStripComboBox();
            this.toolStrip1 = new ToolStrip();
            this.toolStripButtonEditMode = new ToolStripButton();
            this.toolStripButtonAddNode = new ToolStripButton();
            this.toolStripButtonAddSignalElements = new ToolStripButton();
            this.toolStripButtonAddTextbox = new ToolStripButton();
            this.toolStripButtonAddLine = new ToolStripButton();
            this.toolStripButtonAddRow = new ToolStripButton();
            this.toolStripButtonCopyRow = new ToolStripButton();
            this.toolStripButtonInsertRow = new ToolStripButton();
            this.toolStripButtonDeleteRow = new ToolStripButton();
            this.toolStripButtonRowUp = new ToolStripButton();
            this.toolStripButtonRowDown = new ToolStripButton();
            this.toolStripButtonNoZoom = new ToolStripButton();
            this.toolStripButtonShowAll = new ToolStripButton();
            this.toolStripButtonZoomIn = new ToolStripButton();
            this.toolStripButtonZoomOut = new ToolStripButton();
            this.toolStripButtonUndo = new ToolStripButton();
            this.toolStripButtonRedo = new ToolStripButton();
            this.toolStripButtonProperties = new ToolStripButton();
            this.toolStripButtonFormat = new ToolStripButton();
            this.buttonHidden = new Button();
            this.tableLayoutPanelMain.SuspendLayout();
            this.drawingArea.SuspendLayout();
            this.tableLayoutPanelButtons.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            //
            // buttonProperties
            //
            this.buttonProperties.AutoSize = true;
            this.buttonProperties.Location = new Point(707, 3);
            this.buttonProperties.Name = "buttonProperties";
            this.buttonProperties.Size = new Size(102, 38);
            this.buttonProperties.TabIndex = 11;
            this.buttonProperties.Text = "~ButtonProperties";
            this.buttonProperties.UseVisualStyleBackColor = true;
            this.buttonProperties.Visible = false;
            this.buttonProperties.Click += new EventHandler(this.toolStripButtonProperties_Click);
            //
            // buttonOpen
            //
            this.buttonOpen.AutoSize = true;
            this.buttonOpen.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelMain.SetColumnSpan(this.buttonOpen, 2);
            this.buttonOpen.Location = new Point(267, 47);
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Size = new Size(81, 23);
            this.buttonOpen.TabIndex = 16;
            this.buttonOpen.Text = "~ButtonOpen";
            this.buttonOpen.UseVisualStyleBackColor = true;
            this.buttonOpen.Click += new EventHandler(this.buttonOpen_Click);
            //
            // buttonSerialize
            //
            this.buttonSerialize.AutoSize = true;
            this.buttonSerialize.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelMain.SetColumnSpan(this.buttonSerialize, 3);
            this.buttonSerialize.Location = new Point(3, 47);
            this.buttonSerialize.Name = "buttonSerialize";
            this.buttonSerialize.Size = new Size(94, 23);
            this.buttonSerialize.TabIndex = 14;
            this.buttonSerialize.Text = "~ButtonSerialize";
            this.buttonSerialize.UseVisualStyleBackColor = true;
            this.buttonSerialize.Click += new EventHandler(this.buttonSerialize_Click);
            //
            // buttonReadXML
            //
            this.buttonReadXML.AutoSize = true;
            this.buttonReadXML.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelMain.SetColumnSpan(this.buttonReadXML, 3);
            this.buttonReadXML.Location = new Point(135, 47);
            this.buttonReadXML.Name = "buttonReadXML";
            this.buttonReadXML.Size = new Size(103, 23);
            this.buttonReadXML.TabIndex = 15;
            this.buttonReadXML.Text = "~ButtonReadXML";
            this.buttonReadXML.UseVisualStyleBackColor = true;
            this.buttonReadXML.Click += new EventHandler(this.buttonReadXML_Click);
            //
            // buttonCreateCirc
            //
            this.buttonCreateCirc.AutoSize = true;
            this.buttonCreateCirc.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelMain.SetColumnSpan(this.buttonCreateCirc, 3);
            this.buttonCreateCirc.Location = new Point(355, 47);
            this.buttonCreateCirc.Name = "buttonCreateCirc";
            this.buttonCreateCirc.Size = new Size(104, 23);
            this.buttonCreateCirc.TabIndex = 18;
            this.buttonCreateCirc.Text = "~ButtonCreateCirc";
            this.buttonCreateCirc.UseVisualStyleBackColor = true;
            this.buttonCreateCirc.Click += new EventHandler(this.buttonCreateCirc_Click);
            //
            // tableLayoutPanelMain
            //
            this.tableLayoutPanelMain.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tableLayoutPanelMain.ColumnCount = 18;
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Controls.Add(this.buttonEditMode, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.buttonZoomOut, 13, 0);
            this.tableLayoutPanelMain.Controls.Add(this.buttonZoomIn, 12, 0);
            this.tableLayoutPanelMain.Controls.Add(this.buttonRedo, 15, 0);
            this.tableLayoutPanelMain.Controls.Add(this.buttonRowDown, 10, 0);
            this.tableLayoutPanelMain.Controls.Add(this.buttonUndo, 14, 0);
            this.tableLayoutPanelMain.Controls.Add(this.buttonProperties, 16, 0);
            this.tableLayoutPanelMain.Controls.Add(this.buttonInsertRow, 7, 0);
            this.tableLayoutPanelMain.Controls.Add(this.buttonNoZoom, 11, 0);
            this.tableLayoutPanelMain.Controls.Add(this.buttonRowUp, 9, 0);
            this.tableLayoutPanelMain.Controls.Add(this.buttonAddNode, 1, 0);
            this.tableLayoutPanelMain.Controls.Add(this.buttonCopyRow, 6, 0);
            this.tableLayoutPanelMain.Controls.Add(this.buttonAddSignalElements, 2, 0);
            this.tableLayoutPanelMain.Controls.Add(this.buttonAddTextbox, 3, 0);
            this.tableLayoutPanelMain.Controls.Add(this.buttonAddLine, 4, 0);
            this.tableLayoutPanelMain.Controls.Add(this.buttonDeleteRow, 8, 0);
            this.tableLayoutPanelMain.Controls.Add(this.buttonAddRow, 5, 0);
            this.tableLayoutPanelMain.Controls.Add(this.comboBoxLayerNumber, 17, 0);
            this.tableLayoutPanelMain.Controls.Add(this.drawingArea, 0, 2);
            this.tableLayoutPanelMain.Controls.Add(this.buttonSerialize, 0, 1);
            this.tableLayoutPanelMain.Controls.Add(this.buttonReadXML, 2, 1);
            this.tableLayoutPanelMain.Controls.Add(this.buttonNew, 10, 1);
            this.tableLayoutPanelMain.Controls.Add(this.buttonCreateCirc, 7, 1);
            this.tableLayoutPanelMain.Controls.Add(this.buttonOpen, 5, 1);
            this.tableLayoutPanelMain.Location = new Point(12, 46);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 3;
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelMain.Size = new Size(1127, 326);
            this.tableLayoutPanelMain.TabIndex = 22;
            //
            // buttonEditMode
            //
            this.buttonEditMode.AutoSize = true;
            this.buttonEditMode.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.buttonEditMode.Image = Properties.Resources.selection;
            this.buttonEditMode.Location = new Point(3, 3);
            this.buttonEditMode.Name = "buttonEditMode";
            this.buttonEditMode.Size = new Size(38, 38);
            this.buttonEditMode.TabIndex = 24;
            this.buttonEditMode.Tag = "~ToolTipDSDEditMode";
            this.buttonEditMode.UseVisualStyleBackColor = true;
            this.buttonEditMode.Visible = false;
            this.buttonEditMode.Click += new EventHandler(this.buttonEditMode_Click);
            //
            // buttonZoomOut
            //
            this.buttonZoomOut.AutoSize = true;
            this.buttonZoomOut.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.buttonZoomOut.Image = Properties.Resources.zoom_minus;
            this.buttonZoomOut.Location = new Point(575, 3);
            this.buttonZoomOut.Name = "buttonZoomOut";
            this.buttonZoomOut.Size = new Size(38, 38);
            this.buttonZoomOut.TabIndex = 8;
            this.buttonZoomOut.Tag = "~MenuItemViewZoomOut";
            this.buttonZoomOut.UseVisualStyleBackColor = true;
            this.buttonZoomOut.Visible = false;
            this.buttonZoomOut.Click += new EventHandler(this.toolStripButtonZoomOut_Click);
            //
            // buttonZoomIn
            //
            this.buttonZoomIn.AutoSize = true;
            this.buttonZoomIn.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.buttonZoomIn.Image = Properties.Resources.zoom_plus;
            this.buttonZoomIn.Location = new Point(531, 3);
            this.buttonZoomIn.Name = "buttonZoomIn";
            this.buttonZoomIn.Size = new Size(38, 38);
            this.buttonZoomIn.TabIndex = 7;
            this.buttonZoomIn.Tag = "~MenuItemViewZoomIn";
            this.buttonZoomIn.UseVisualStyleBackColor = true;
            this.buttonZoomIn.Visible = false;
            this.buttonZoomIn.Click += new EventHandler(this.toolStripButtonZoomIn_Click);
            //
            // buttonRedo
            //
            this.buttonRedo.AutoSize = true;
            this.buttonRedo.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.buttonRedo.Enabled = false;
            this.buttonRedo.Image = Properties.Resources.redo;
            this.buttonRedo.Location = new Point(663, 3);
            this.buttonRedo.Name = "buttonRedo";
            this.buttonRedo.Size = new Size(38, 38);
            this.buttonRedo.TabIndex = 10;
            this.buttonRedo.Tag = "~MenuItemRedo";
            this.buttonRedo.UseVisualStyleBackColor = true;
            this.buttonRedo.Visible = false;
            this.buttonRedo.Click += new EventHandler(this.buttonRedo_Click);
            //
            // buttonRowDown
            //
            this.buttonRowDown.AutoSize = true;
            this.buttonRowDown.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.buttonRowDown.Enabled = false;
            this.buttonRowDown.Image = Properties.Resources.row_down;
            this.buttonRowDown.Location = new Point(443, 3);
            this.buttonRowDown.Name = "buttonRowDown";
            this.buttonRowDown.Size = new Size(38, 38);
            this.buttonRowDown.TabIndex = 13;
            this.buttonRowDown.Tag = "~ItemRowDown";
            this.buttonRowDown.UseVisualStyleBackColor = true;
            this.buttonRowDown.Visible = false;
            this.buttonRowDown.Click += new EventHandler(this.toolStripButtonRowDown_Click);
            //
            // buttonUndo
            //
            this.buttonUndo.AutoSize = true;
            this.buttonUndo.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.buttonUndo.Enabled = false;
            this.buttonUndo.Image = Properties.Resources.undo;
            this.buttonUndo.Location = new Point(619, 3);
            this.buttonUndo.Name = "buttonUndo";
            this.buttonUndo.Size = new Size(38, 38);
            this.buttonUndo.TabIndex = 9;
            this.buttonUndo.Tag = "~MenuItemUndo";
            this.buttonUndo.UseVisualStyleBackColor = true;
            this.buttonUndo.Visible = false;
            this.buttonUndo.Click += new EventHandler(this.buttonUndo_Click);
            //
            // buttonInsertRow
            //
            this.buttonInsertRow.AutoSize = true;
            this.buttonInsertRow.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.buttonInsertRow.Enabled = false;
            this.buttonInsertRow.Image = Properties.Resources.insert_row;
            this.buttonInsertRow.Location = new Point(311, 3);
            this.buttonInsertRow.Name = "buttonInsertRow";
            this.buttonInsertRow.Size = new Size(38, 38);
            this.buttonInsertRow.TabIndex = 21;
            this.buttonInsertRow.Tag = "~ItemInsertRow";
            this.buttonInsertRow.UseVisualStyleBackColor = true;
            this.buttonInsertRow.Visible = false;
            this.buttonInsertRow.Click += new EventHandler(this.toolStripButtonInsertRow_Click);
            //
            // buttonNoZoom
            //
            this.buttonNoZoom.AutoSize = true;
            this.buttonNoZoom.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.buttonNoZoom.Enabled = false;
            this.buttonNoZoom.Image = Properties.Resources.zoom_standard;
            this.buttonNoZoom.Location = new Point(487, 3);
            this.buttonNoZoom.Name = "buttonNoZoom";
            this.buttonNoZoom.Size = new Size(38, 38);
            this.buttonNoZoom.TabIndex = 6;
            this.buttonNoZoom.Tag = "~MenuItemViewNoZoom";
            this.buttonNoZoom.UseVisualStyleBackColor = true;
            this.buttonNoZoom.Visible = false;
            this.buttonNoZoom.Click += new EventHandler(this.toolStripButtonNoZoom_Click);
            //
            // buttonRowUp
            //
            this.buttonRowUp.AutoSize = true;
            this.buttonRowUp.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.buttonRowUp.Enabled = false;
            this.buttonRowUp.Image = Properties.Resources.row_up;
            this.buttonRowUp.Location = new Point(399, 3);
            this.buttonRowUp.Name = "buttonRowUp";
            this.buttonRowUp.Size = new Size(38, 38);
            this.buttonRowUp.TabIndex = 12;
            this.buttonRowUp.Tag = "~ItemRowUp";
            this.buttonRowUp.UseVisualStyleBackColor = true;
            this.buttonRowUp.Visible = false;
            this.buttonRowUp.Click += new EventHandler(this.toolStripButtonRowUp_Click);
            //
            // buttonAddNode
            //
            this.buttonAddNode.AutoSize = true;
            this.buttonAddNode.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.buttonAddNode.Image = Properties.Resources.insert_node_grey;
            this.buttonAddNode.Location = new Point(47, 3);
            this.buttonAddNode.Name = "buttonAddNode";
            this.buttonAddNode.Size = new Size(38, 38);
            this.buttonAddNode.TabIndex = 0;
            this.buttonAddNode.Tag = "~ItemDrawDiagramCurves";
            this.buttonAddNode.UseVisualStyleBackColor = true;
            this.buttonAddNode.Visible = false;
            this.buttonAddNode.Click += new EventHandler(this.buttonAddNode_Click);
            //
            // buttonCopyRow
            //
            this.buttonCopyRow.AutoSize = true;
            this.buttonCopyRow.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.buttonCopyRow.Image = Properties.Resources.copy_row;
            this.buttonCopyRow.Location = new Point(267, 3);
            this.buttonCopyRow.Name = "buttonCopyRow";
            this.buttonCopyRow.Size = new Size(38, 38);
            this.buttonCopyRow.TabIndex = 20;
            this.buttonCopyRow.Tag = "~ItemCopyRow";
            this.buttonCopyRow.UseVisualStyleBackColor = true;
            this.buttonCopyRow.Visible = false;
            this.buttonCopyRow.Click += new EventHandler(this.toolStripButtonCopyRow_Click);
            //
            // buttonAddSignalElements
            //
            this.buttonAddSignalElements.AutoSize = true;
            this.buttonAddSignalElements.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.buttonAddSignalElements.Image = Properties.Resources.insert_signal_grey;
            this.buttonAddSignalElements.Location = new Point(91, 3);
            this.buttonAddSignalElements.Name = "buttonAddSignalElements";
            this.buttonAddSignalElements.Size = new Size(38, 38);
            this.buttonAddSignalElements.TabIndex = 1;
            this.buttonAddSignalElements.Tag = "~ItemInsertSignalElements";
            this.buttonAddSignalElements.UseVisualStyleBackColor = true;
            this.buttonAddSignalElements.Visible = false;
            this.buttonAddSignalElements.Click += new EventHandler(this.buttonAddSignalElements_Click);
            //
            // buttonAddTextbox
            //
            this.buttonAddTextbox.AutoSize = true;
            this.buttonAddTextbox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.buttonAddTextbox.Image = Properties.Resources.insert_text_grey;
            this.buttonAddTextbox.Location = new Point(135, 3);
            this.buttonAddTextbox.Name = "buttonAddTextbox";
            this.buttonAddTextbox.Size = new Size(38, 38);
            this.buttonAddTextbox.TabIndex = 2;
            this.buttonAddTextbox.Tag = "~ItemInsertTextBoxes";
            this.buttonAddTextbox.UseVisualStyleBackColor = true;
            this.buttonAddTextbox.Visible = false;
            this.buttonAddTextbox.Click += new EventHandler(this.buttonAddTextbox_Click);
            //
            // buttonAddLine
            //
            this.buttonAddLine.AutoSize = true;
            this.buttonAddLine.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.buttonAddLine.Image = Properties.Resources.insert_line_grey;
            this.buttonAddLine.Location = new Point(179, 3);
            this.buttonAddLine.Name = "buttonAddLine";
            this.buttonAddLine.Size = new Size(38, 38);
            this.buttonAddLine.TabIndex = 3;
            this.buttonAddLine.Tag = "~DrawLine";
            this.buttonAddLine.UseVisualStyleBackColor = true;
            this.buttonAddLine.Visible = false;
            this.buttonAddLine.Click += new EventHandler(this.buttonAddLine_Click);
            //
            // buttonDeleteRow
            //
            this.buttonDeleteRow.AutoSize = true;
            this.buttonDeleteRow.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.buttonDeleteRow.Enabled = false;
            this.buttonDeleteRow.Image = Properties.Resources.delete_row;
            this.buttonDeleteRow.Location = new Point(355, 3);
            this.buttonDeleteRow.Name = "buttonDeleteRow";
            this.buttonDeleteRow.Size = new Size(38, 38);
            this.buttonDeleteRow.TabIndex = 5;
            this.buttonDeleteRow.Tag = "~ItemDeleteRow";
            this.buttonDeleteRow.UseVisualStyleBackColor = true;
            this.buttonDeleteRow.Visible = false;
            this.buttonDeleteRow.Click += new EventHandler(this.toolStripButtonDeleteRow_Click);
            //
            // buttonAddRow
            //
            this.buttonAddRow.AutoSize = true;
            this.buttonAddRow.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.buttonAddRow.Image = Properties.Resources.add_rowNew;
            this.buttonAddRow.Location = new Point(223, 3);
            this.buttonAddRow.Name = "buttonAddRow";
            this.buttonAddRow.Size = new Size(38, 38);
            this.buttonAddRow.TabIndex = 4;
            this.buttonAddRow.Tag = "~ItemAddRow";
            this.buttonAddRow.UseVisualStyleBackColor = true;
            this.buttonAddRow.Visible = false;
            this.buttonAddRow.Click += new EventHandler(this.toolStripButtonAddRow_Click);
            //
            // comboBoxLayerNumber
            //
            this.comboBoxLayerNumber.Anchor = AnchorStyles.Left;
            this.comboBoxLayerNumber.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxLayerNumber.FormattingEnabled = true;
            this.comboBoxLayerNumber.Location = new Point(815, 11);
            this.comboBoxLayerNumber.Name = "comboBoxLayerNumber";
            this.comboBoxLayerNumber.Size = new Size(1, 21);
            this.comboBoxLayerNumber.TabIndex = 23;
            this.comboBoxLayerNumber.Visible = false;
            //
            // drawingArea
            //
            this.drawingArea.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tableLayoutPanelMain.SetColumnSpan(this.drawingArea, 18);
            this.drawingArea.Controls.Add(this.internalScrollbarVertical);
            this.drawingArea.Controls.Add(this.internalScrollbarHorizontal);
            this.drawingArea.Location = new Point(3, 76);
            this.drawingArea.Name = "drawingArea";
            this.drawingArea.Size = new Size(1121, 247);
            this.drawingArea.TabIndex = 0;
            this.drawingArea.SizeChanged += new EventHandler(this.drawingArea_SizeChanged);
            this.drawingArea.Paint += new PaintEventHandler(this.drawingArea_Paint);
            this.drawingArea.MouseDoubleClick += new MouseEventHandler(this.drawingArea_MouseDoubleClick);
            this.drawingArea.MouseDown += new MouseEventHandler(this.drawingArea_MouseDown);
            this.drawingArea.MouseMove += new MouseEventHandler(this.drawingArea_MouseMove);
            this.drawingArea.MouseUp += new MouseEventHandler(this.drawingArea_MouseUp);
            //
            // internalScrollbarVertical
            //
            this.internalScrollbarVertical.Dock = DockStyle.Right;
            this.internalScrollbarVertical.Location = new Point(1104, 0);
            this.internalScrollbarVertical.Name = "internalScrollbarVertical";
            this.internalScrollbarVertical.Size = new Size(17, 230);
            this.internalScrollbarVertical.TabIndex = 0;
            this.internalScrollbarVertical.Scroll += new ScrollEventHandler(this.internalScrollbar_Scroll);
            this.internalScrollbarVertical.MouseEnter += new EventHandler(this.internalScrollbarVertical_MouseEnter);
            //
            // internalScrollbarHorizontal
            //
            this.internalScrollbarHorizontal.Dock = DockStyle.Bottom;
            this.internalScrollbarHorizontal.Location = new Point(0, 230);
            this.internalScrollbarHorizontal.Maximum = 1000;
            this.internalScrollbarHorizontal.Name = "internalScrollbarHorizontal";
            this.internalScrollbarHorizontal.Size = new Size(1121, 17);
            this.internalScrollbarHorizontal.TabIndex = 1;
            this.internalScrollbarHorizontal.Scroll += new ScrollEventHandler(this.internalScrollbar_Scroll);
            //
            // buttonNew
            //
            this.buttonNew.AutoSize = true;
            this.buttonNew.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelMain.SetColumnSpan(this.buttonNew, 3);
            this.buttonNew.Location = new Point(487, 47);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new Size(109, 23);
            this.buttonNew.TabIndex = 22;
            this.buttonNew.Text = "~MenuItemFileNew";
            this.buttonNew.UseVisualStyleBackColor = true;
            this.buttonNew.Click += new EventHandler(this.buttonNew_Click);
            //
            // buttonCancel
            //
            this.buttonCancel.Anchor = AnchorStyles.None;
            this.buttonCancel.Location = new Point(938, 5);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(90, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "~ButtonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            //
            // buttonOK
            //
            this.buttonOK.Anchor = AnchorStyles.Right;
            this.buttonOK.Location = new Point(842, 5);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(90, 23);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "~ButtonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            //
            // buttonHelp
            //
            this.buttonHelp.Anchor = AnchorStyles.Right;
            this.buttonHelp.Location = new Point(1034, 5);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new Size(90, 23);
            this.buttonHelp.TabIndex = 2;
            this.buttonHelp.Text = "~ButtonHelp";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new EventHandler(this.buttonHelp_Click);
            //
            // tableLayoutPanelButtons
            //
            this.tableLayoutPanelButtons.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tableLayoutPanelButtons.ColumnCount = 3;
            this.tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelButtons.Controls.Add(this.buttonOK, 0, 0);
            this.tableLayoutPanelButtons.Controls.Add(this.buttonHelp, 2, 0);
            this.tableLayoutPanelButtons.Controls.Add(this.buttonCancel, 1, 0);
            this.tableLayoutPanelButtons.Location = new Point(12, 378);
            this.tableLayoutPanelButtons.Name = "tableLayoutPanelButtons";
            this.tableLayoutPanelButtons.RowCount = 1;
            this.tableLayoutPanelButtons.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelButtons.Size = new Size(1127, 34);
            this.tableLayoutPanelButtons.TabIndex = 1;
            //
            // toolTip
            //
            this.toolTip.ShowAlways = true;
            //
            // comboBoxLayerIndex
            //
            this.comboBoxLayerIndex.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxLayerIndex.Name = "comboBoxLayerIndex";
            this.comboBoxLayerIndex.Size = new Size(121, 43);
            this.comboBoxLayerIndex.DropDownClosed += new EventHandler(this.comboBoxLayerIndex_DropDownClosed);
            //
            // toolStrip1
            //
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.ImageScalingSize = new Size(32, 32);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
                this.toolStripButtonEditMode,
                this.toolStripButtonAddNode,
                this.toolStripButtonAddSignalElements,
                this.toolStripButtonAddTextbox,
                this.toolStripButtonAddLine,
                this.toolStripButtonAddRow,
                this.toolStripButtonCopyRow,
                this.toolStripButtonInsertRow,
                this.toolStripButtonDeleteRow,
                this.toolStripButtonRowUp,
                this.toolStripButtonRowDown,
                this.toolStripButtonNoZoom,
                this.toolStripButtonShowAll,
                this.toolStripButtonZoomIn,
                this.toolStripButtonZoomOut,
                this.toolStripButtonUndo,
                this.toolStripButtonRedo,
                this.toolStripButtonProperties,
                this.toolStripButtonFormat,
                this.comboBoxLayerIndex});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = ToolStripRenderMode.System;
            this.toolStrip1.Size = new Size(1151, 43);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            //
            // toolStripButtonEditMode
            //
            this.toolStripButtonEditMode.AutoSize = false;
            this.toolStripButtonEditMode.Checked = true;
            this.toolStripButtonEditMode.CheckOnClick = true;
            this.toolStripButtonEditMode.CheckState = CheckState.Checked;
            this.toolStripButtonEditMode.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonEditMode.Image = Properties.Resources.selection;
            this.toolStripButtonEditMode.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonEditMode.Name = "toolStripButtonEditMode";
            this.toolStripButtonEditMode.Size = new Size(36, 40);
            this.toolStripButtonEditMode.ToolTipText = "~ToolTipDSDEditMode";
            this.toolStripButtonEditMode.Click += new EventHandler(this.toolStripButtonEditMode_Click);
            //
            // toolStripButtonAddNode
            //
            this.toolStripButtonAddNode.AutoSize = false;
            this.toolStripButtonAddNode.CheckOnClick = true;
            this.toolStripButtonAddNode.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonAddNode.Image = Properties.Resources.insert_node;
            this.toolStripButtonAddNode.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonAddNode.Name = "toolStripButtonAddNode";
            this.toolStripButtonAddNode.Size = new Size(36, 40);
            this.toolStripButtonAddNode.ToolTipText = "~ItemDrawDiagramCurves";
            this.toolStripButtonAddNode.Click += new EventHandler(this.toolStripButtonAddNode_Click);
            //
            // toolStripButtonAddSignalElements
            //
            this.toolStripButtonAddSignalElements.AutoSize = false;
            this.toolStripButtonAddSignalElements.CheckOnClick = true;
            this.toolStripButtonAddSignalElements.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonAddSignalElements.DoubleClickEnabled = true;
            this.toolStripButtonAddSignalElements.Image = Properties.Resources.insert_signal;
            this.toolStripButtonAddSignalElements.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonAddSignalElements.Name = "toolStripButtonAddSignalElements";
            this.toolStripButtonAddSignalElements.Size = new Size(36, 40);
            this.toolStripButtonAddSignalElements.Tag = "";
            this.toolStripButtonAddSignalElements.ToolTipText = "~ItemInsertSignalElements";
            this.toolStripButtonAddSignalElements.Click += new EventHandler(this.toolStripButtonAddSignalElements_Click);
            this.toolStripButtonAddSignalElements.DoubleClick += new EventHandler(this.toolStripButtonAddSignalElements_DoubleClick);
            //
            // toolStripButtonAddTextbox
            //
            this.toolStripButtonAddTextbox.AutoSize = false;
            this.toolStripButtonAddTextbox.CheckOnClick = true;
            this.toolStripButtonAddTextbox.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonAddTextbox.DoubleClickEnabled = true;
            this.toolStripButtonAddTextbox.Image = Properties.Resources.insert_text;
            this.toolStripButtonAddTextbox.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonAddTextbox.Name = "toolStripButtonAddTextbox";
            this.toolStripButtonAddTextbox.Size = new Size(36, 40);
            this.toolStripButtonAddTextbox.ToolTipText = "~ItemInsertTextBoxes";
            this.toolStripButtonAddTextbox.Click += new EventHandler(this.toolStripButtonAddTextbox_Click);
            this.toolStripButtonAddTextbox.DoubleClick += new EventHandler(this.toolStripButtonAddTextbox_DoubleClick);
            //
            // toolStripButtonAddLine
            //
            this.toolStripButtonAddLine.AutoSize = false;
            this.toolStripButtonAddLine.CheckOnClick = true;
            this.toolStripButtonAddLine.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonAddLine.Image = Properties.Resources.insert_line;
            this.toolStripButtonAddLine.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonAddLine.Name = "toolStripButtonAddLine";
            this.toolStripButtonAddLine.Size = new Size(36, 40);
            this.toolStripButtonAddLine.Tag = "";
            this.toolStripButtonAddLine.ToolTipText = "~ItemDrawSignalLinesConnections";
            this.toolStripButtonAddLine.Click += new EventHandler(this.toolStripButtonAddLine_Click);
            //
            // toolStripButtonAddRow
            //
            this.toolStripButtonAddRow.AutoSize = false;
            this.toolStripButtonAddRow.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonAddRow.Image = Properties.Resources.add_row;
            this.toolStripButtonAddRow.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonAddRow.Name = "toolStripButtonAddRow";
            this.toolStripButtonAddRow.Size = new Size(36, 40);
            this.toolStripButtonAddRow.ToolTipText = "~ItemAddRow";
            this.toolStripButtonAddRow.Click += new EventHandler(this.toolStripButtonAddRow_Click);
            //
            // toolStripButtonCopyRow
            //
            this.toolStripButtonCopyRow.AutoSize = false;
            this.toolStripButtonCopyRow.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonCopyRow.Image = Properties.Resources.copy_row;
            this.toolStripButtonCopyRow.ImageTransparentColor = Color.Gray;
            this.toolStripButtonCopyRow.Name = "toolStripButtonCopyRow";
            this.toolStripButtonCopyRow.Size = new Size(36, 40);
            this.toolStripButtonCopyRow.ToolTipText = "~ItemCopyRow";
            this.toolStripButtonCopyRow.Click += new EventHandler(this.toolStripButtonCopyRow_Click);
            //
            // toolStripButtonInsertRow
            //
            this.toolStripButtonInsertRow.AutoSize = false;
            this.toolStripButtonInsertRow.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonInsertRow.Image = Properties.Resources.insert_row;
            this.toolStripButtonInsertRow.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonInsertRow.Name = "toolStripButtonInsertRow";
            this.toolStripButtonInsertRow.Size = new Size(36, 40);
            this.toolStripButtonInsertRow.ToolTipText = "~ItemInsertRow";
            this.toolStripButtonInsertRow.Click += new EventHandler(this.toolStripButtonInsertRow_Click);
            //
            // toolStripButtonDeleteRow
            //
            this.toolStripButtonDeleteRow.AutoSize = false;
            this.toolStripButtonDeleteRow.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDeleteRow.Image = Properties.Resources.delete_row;
            this.toolStripButtonDeleteRow.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonDeleteRow.Name = "toolStripButtonDeleteRow";
            this.toolStripButtonDeleteRow.Size = new Size(36, 40);
            this.toolStripButtonDeleteRow.ToolTipText = "~ItemDeleteRow";
            this.toolStripButtonDeleteRow.Click += new EventHandler(this.toolStripButtonDeleteRow_Click);
            //
            // toolStripButtonRowUp
            //
            this.toolStripButtonRowUp.AutoSize = false;
            this.toolStripButtonRowUp.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonRowUp.Image = Properties.Resources.row_up;
            this.toolStripButtonRowUp.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonRowUp.Name = "toolStripButtonRowUp";
            this.toolStripButtonRowUp.Size = new Size(36, 40);
            this.toolStripButtonRowUp.ToolTipText = "~ItemRowUp";
            this.toolStripButtonRowUp.Click += new EventHandler(this.toolStripButtonRowUp_Click);
            //
            // toolStripButtonRowDown
            //
            this.toolStripButtonRowDown.AutoSize = false;
            this.toolStripButtonRowDown.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonRowDown.Image = Properties.Resources.row_down;
            this.toolStripButtonRowDown.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonRowDown.Name = "toolStripButtonRowDown";
            this.toolStripButtonRowDown.Size = new Size(36, 40);
            this.toolStripButtonRowDown.ToolTipText = "~ItemRowDown";
            this.toolStripButtonRowDown.Click += new EventHandler(this.toolStripButtonRowDown_Click);
            //
            // toolStripButtonNoZoom
            //
            this.toolStripButtonNoZoom.AutoSize = false;
            this.toolStripButtonNoZoom.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonNoZoom.Image = (Image)resources.GetObject("toolStripButtonNoZoom.Image");
            this.toolStripButtonNoZoom.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonNoZoom.Name = "toolStripButtonNoZoom";
            this.toolStripButtonNoZoom.Size = new Size(36, 40);
            this.toolStripButtonNoZoom.Text = "~MenuItemViewNoZoom";
            this.toolStripButtonNoZoom.Click += new EventHandler(this.toolStripButtonNoZoom_Click);
            //
            // toolStripButtonShowAll
            //
            this.toolStripButtonShowAll.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonShowAll.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.toolStripButtonShowAll.Image = (Image)resources.GetObject("toolStripButtonShowAll.Image");
            this.toolStripButtonShowAll.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonShowAll.Name = "toolStripButtonShowAll";
            this.toolStripButtonShowAll.Size = new Size(36, 40);
            this.toolStripButtonShowAll.Text = "~MenuItemViewFitToWindow";
            this.toolStripButtonShowAll.Click += new EventHandler(this.toolStripButtonShowAll_Click);
            //
            // toolStripButtonZoomIn
            //
            this.toolStripButtonZoomIn.AutoSize = false;
            this.toolStripButtonZoomIn.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonZoomIn.Image = Properties.Resources.zoom_in;
            this.toolStripButtonZoomIn.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonZoomIn.Name = "toolStripButtonZoomIn";
            this.toolStripButtonZoomIn.Size = new Size(36, 40);
            this.toolStripButtonZoomIn.ToolTipText = "~MenuItemViewZoomIn";
            this.toolStripButtonZoomIn.Click += new EventHandler(this.toolStripButtonZoomIn_Click);
            //
            // toolStripButtonZoomOut
            //
            this.toolStripButtonZoomOut.AutoSize = false;
            this.toolStripButtonZoomOut.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonZoomOut.Image = Properties.Resources.zoom_out;
            this.toolStripButtonZoomOut.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonZoomOut.Name = "toolStripButtonZoomOut";
            this.toolStripButtonZoomOut.Size = new Size(36, 40);
            this.toolStripButtonZoomOut.ToolTipText = "~MenuItemViewZoomOut";
            this.toolStripButtonZoomOut.Click += new EventHandler(this.toolStripButtonZoomOut_Click);
            //
            // toolStripButtonUndo
            //
            this.toolStripButtonUndo.AutoSize = false;
            this.toolStripButtonUndo.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonUndo.Image = Properties.Resources.undo;
            this.toolStripButtonUndo.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonUndo.Name = "toolStripButtonUndo";
            this.toolStripButtonUndo.Size = new Size(36, 40);
            this.toolStripButtonUndo.ToolTipText = "~MenuItemUndo";
            this.toolStripButtonUndo.Click += new EventHandler(this.buttonUndo_Click);
            //
            // toolStripButtonRedo
            //
            this.toolStripButtonRedo.AutoSize = false;
            this.toolStripButtonRedo.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonRedo.Image = Properties.Resources.redo;
            this.toolStripButtonRedo.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonRedo.Name = "toolStripButtonRedo";
            this.toolStripButtonRedo.Size = new Size(36, 40);
            this.toolStripButtonRedo.ToolTipText = "~MenuItemRedo";
            this.toolStripButtonRedo.Click += new EventHandler(this.buttonRedo_Click);
            //
            // toolStripButtonProperties
            //
            this.toolStripButtonProperties.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripButtonProperties.Image = (Image)resources.GetObject("toolStripButtonProperties.Image");
            this.toolStripButtonProperties.ImageScaling = ToolStripItemImageScaling.None;
            this.toolStripButtonProperties.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonProperties.Name = "toolStripButtonProperties";
            this.toolStripButtonProperties.Size = new Size(108, 40);
            this.toolStripButtonProperties.Text = "~ButtonProperties";
            this.toolStripButtonProperties.Click += new EventHandler(this.toolStripButtonProperties_Click);
            //
            // toolStripButtonFormat
            //
            this.toolStripButtonFormat.AutoSize = false;
            this.toolStripButtonFormat.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonFormat.Image = Properties.Resources.Gal02_009_2;
            this.toolStripButtonFormat.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonFormat.Name = "toolStripButtonFormat";
            this.toolStripButtonFormat.Size = new Size(36, 40);
            this.toolStripButtonFormat.ToolTipText = "~MenuItemFormat";
            this.toolStripButtonFormat.Click += new EventHandler(this.toolStripButtonFormat_Click);
            //
            // buttonHidden
            //
            this.buttonHidden.Location = new Point(1, 1);
            this.buttonHidden.Name = "buttonHidden";
            this.buttonHidden.Size = new Size(1, 1);
            this.buttonHidden.TabIndex = 24;
            this.buttonHidden.UseVisualStyleBackColor = true;
            this.buttonHidden.Visible = false;
            //
            // FormFunctionDiagramTNX
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1151, 413);
            this.Controls.Add(this.buttonHidden);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.tableLayoutPanelButtons);
            this.Controls.Add(this.tableLayoutPanelMain);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(997, 451);
            this.Name = "FormFunctionDiagramTNX";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "~TitleFunctionalDiagram";
            this.FormClosing += new FormClosingEventHandler(this.FormDistanceStepDiagram_FormClosing);
            this.Shown += new EventHandler(this.FormDistanceStepDiagram_Shown);
            this.Click += new EventHandler(this.toolStripButtonEditMode_Click);
            this.KeyDown += new KeyEventHandler(this.FormFunctionDiagramTNX_KeyDown);
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelMain.PerformLayout();
            this.drawingArea.ResumeLayout(false);
            this.tableLayoutPanelButtons.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
