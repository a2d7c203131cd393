/*
 * A Windows Forms pop-up that shows a scope view with knobs for time per division, volts per
 * division, horizontal and vertical offset and trigger level, plus a trigger edge choice and an
 * on/off switch. Each knob handler converts the knob value into a physical value through a
 * property setter, which rounds it, stores it in a field and passes it with its unit to a matching
 * parameter object. The handler then repaints the scope area at once unless the updating flag is
 * set. Mouse handlers show the time and voltage under the cursor, measured from the mouse-down
 * point while a button is held. A checkbox grows or shrinks the form to show or hide the control
 * groups, and closing the form removes it from its owner's OpenDialogs list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GalriVia;
using static GalriVia.ComponentLibrary.ComponentClass;

namespace EvviVan
{
    public class OscilloscopePopUpDlg : Form
    {
        public OscilloscopePopUpDlg()
        {
        }

        // scope Paramter
        private long id;
        public long Id { get { return (id); } }
        private List<PointD> points = new System.Collections.Generic.List<PointD>();
        private List<PointF> pixelPoints = new System.Collections.Generic.List<PointF>();
        /// <summary>
        /// Read by picTimeAxis_Paint, which draws nothing while this is null and otherwise reads
        /// indices 0 to 10, so it needs at least 11 entries.
        /// </summary>
        private double[] timeAxisValues;
        private Point origin;
        private ApplicationWindow owner;
        private double tdiv = 0.1; // Zeitdivisions in Sekunden
        private double vdiv = 10.0;// Amplitudedivisions in Volt
        private double time_div
        {
            get { return (tdiv); }
            set 
            {
                // Picks the power of ten of one twelfth of the value. The next lines round that
                // twelfth up to a whole multiple of the power and scale it back by 12. Example:
                // 0.5 gives 0.0417, exponent 0.01, ceiling 5, so tdiv is 5 × 0.01 × 12 = 0.6.
                double exponent = Math.Pow(10.0, Math.Floor(Math.Log10(Math.Abs(value) / 12.0)));
                double temp = Math.Ceiling(value / 12.0 / exponent);
                tdiv = temp * exponent * 12.0;
                param1.SetValue(tdiv, "s");
            }
        }
        private double volt_div
        {
            get { return (vdiv); }
            set
            {
                // Rounds up to the next 0.1 V. For example, 2.34 becomes ceil(23.4) / 10 = 2.4.
                vdiv = Math.Ceiling(value * 10.0) / 10.0;
                param2.SetValue(vdiv, "V");
            }
        }
        private double triggerLevel;
        private double trigger_level
        {
            get { return (triggerLevel); }
            set
            {
                // Math.Ceiling rounds toward positive infinity, so negative levels move up. For
                // example, -1.25 becomes ceil(-12.5) / 10 = -1.2.
                triggerLevel = Math.Ceiling(value * 10.0) / 10.0;
                param3.SetValue(triggerLevel, "V");
            }
        }
        private double xOffset; // zeitOffset;
        private double x_offset
        {
            get { return (xOffset); }
            set 
            {
                xOffset = value;
                param0_2.SetValue(xOffset, "s");
            }
        }
        private double yOffset = 0;
        private double y_offset
        {
            get { return (yOffset); }
            set 
            {
                yOffset = value;
                param1_2.SetValue(yOffset, "V");
            }
        }
        private FTCircuit circ;
        private FTParameterReal param;
        private FTParameterReal param0_2;
        private FTParameterReal param1_2;
        private FTParameterReal param1;
        private FTParameterReal param2;
        private FTParameterReal param3;
        private FTParameterInt param_4;
        private bool risingEdge = true;
        private bool rising_edge
        {
            get { return (risingEdge); }
            set 
            {
                risingEdge = value;
                // The parameter stores the edge as an integer: 0 for rising and 1 for falling.
                param_4.SetValue(risingEdge ? 0 : 1, (string)null);
            }
        }

        private bool triggerOn = true;//trigger == on
        bool pendingUpdate = true;
        bool autoTrigger = true;
        bool autoHorizontal = true;
        bool autoVertical = true;
        bool isFirst = true;
        private _c19a_ paramTrigger;
        private bool trigger_active
        {
            get { return (triggerOn); }
            set
            {
                triggerOn = value;
                paramTrigger.SetValue(triggerOn);
            }
        }

        private string name0;
        private string name1;
        private string name2;
        private string name3;
        private string name4;
        private string name5;
        private string name6;
        private string name7;
        private Size expandedMinimumSize;
        private int controlPanelHeight;
        private bool measuring;
        /// <summary>
        /// A fixed en-US format, so cursor and axis numbers always use a decimal point whatever the
        /// user's culture is.
        /// </summary>
        private static System.Globalization.NumberFormatInfo numberFormat = new System.Globalization.CultureInfo("en-US", false).NumberFormat;

        private System.ComponentModel.IContainer components;
        private LibraryWindow._c15_ picScope;
        private SteeringWheelCtrl.AliasedSteeringWheel wheelTimeScale;
        private GroupBox groupHorizontal;
        private GroupBox groupVertical;
        private SteeringWheelCtrl.AliasedSteeringWheel wheelVoltOffset;
        private Timer timerRefresh;
        private Button buttonAutoVertical;
        private Button buttonAutoTrigger;
        private Button buttonAutoHorizontal;
        private GroupBox groupTrigger;
        private SteeringWheelCtrl.AliasedSteeringWheel wheelVoltScale;
        private SteeringWheelCtrl.AliasedSteeringWheel wheelTimeOffset;
        private SteeringWheelCtrl.AliasedSteeringWheel wheelTriggerLevel;
        private Panel panelTriggerState;
        private CheckBox checkTriggerOn;
        private GroupBox groupVerticalPosition;
        private CheckBox checkShowControls;
        private GroupBox groupHorizontalPosition;
        private GroupBox groupHorizontalScale;
        private GroupBox groupVerticalScale;
        private GroupBox groupTriggerLevel;
        private LibraryWindow._c15_ picTimeAxis;
        private TextBox textTimeScale;
        private TextBox textVoltScale;
        private TextBox textTriggerLevel;
        private RadioButton rbFalling;
        private RadioButton rbRising;
        private TextBox textCursor;

        private void OscilloscopePopUpDlg_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Checking the box raises its CheckedChanged handler, which sets trigger_active. After
        /// that the automatic trigger flag is set.
        /// </summary>
        private void button_trg_auto_Click(object sender, EventArgs e)
        {
            try
            {
                checkTriggerOn.Checked = true;
                autoTrigger = true;
            }
            catch { }
        }

        private void button_auto_Click(object sender, EventArgs e)
        {
            autoHorizontal = true;
        }

        private void button_autoadjust_Click(object sender, EventArgs e)
        {
            autoVertical = true;
        }

        private void wheelTimeOffset_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The knob range of ±1000 maps to ±10 time divisions. For example, with tdiv 0.6
                // and the knob at 250, the offset is 0.006 × 250 = 1.5 s.
                x_offset = (time_div / 100) * wheelTimeOffset.Value;
                if (!updating)
                {
                    picScope.Invalidate();
                    picScope.Update();
                }
            }
            catch { }
        }

        private void wheelVoltScale_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The knob range 1 to 1000 becomes 0.1 to 100 V per division before the setter
                // rounds it.
                volt_div = wheelVoltScale.Value / 10.0;
                if (!updating)
                {
                    picScope.Invalidate();
                    picScope.Update();
                }
            }
            catch { }
        }

        /// <summary>
        /// Clears measuring when the form loses focus, so a mouse-up that happens outside the form
        /// does not leave the cursor readout stuck in relative mode.
        /// </summary>
        void OscilloscopePopUpDlg_Deactivate(object sender, EventArgs e)
        {
            measuring = false;
        }

        private void picScope_Paint(object sender, PaintEventArgs e)
        {
            
        }

        private void OscilloscopePopUpDlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            owner.OpenDialogs.Remove(this);
        }

        /// <summary>
        /// While this is true, knob handlers still update their values but skip the forced repaint
        /// of the scope.
        /// </summary>
        private bool updating = false;
        
        #region delegates

        void timerRefresh_Tick(object sender, EventArgs e)
        {
            picScope.Invalidate();
            picScope.Update();
        }

        private void wheelTimeScale_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The knob range 0 to 50 maps to 10^0 down to 10^-5 seconds before the setter
                // rounds it. For example, 13 gives 0.0501, then 0.06 after rounding.
                time_div = Math.Pow(10.0, -(wheelTimeScale.Value / 10.0));
                // Sets the offset knob again under the new scale, so x_offset keeps the same
                // number of seconds. For example, 1.5 s at tdiv 0.06 needs the knob at 2500.
                wheelTimeOffset.Value = x_offset / time_div * 100.0;
                if (!updating)
                {
                    picScope.Invalidate();
                    picScope.Update();
                }
            }
            catch { }
        }

        private void wheelVoltOffset_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The knob range ±1000 becomes ±100 V of vertical offset, with no rounding.
                y_offset = wheelVoltOffset.Value / 10.0;
                if (!updating)
                {
                    picScope.Invalidate();
                    picScope.Update();
                }
            }
            catch { }
        }

        private void wheelTriggerLevel_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                trigger_level = wheelTriggerLevel.Value / 10.0;
                if (!updating)
                {
                    picScope.Invalidate();
                    picScope.Update();
                }
            }
            catch { }
        }

        private void picTimeAxis_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (timeAxisValues != null)
                {
                    StringFormat strFormat = new StringFormat();
                    strFormat.Alignment = StringAlignment.Center;
                    strFormat.LineAlignment = StringAlignment.Center;

                    Font font = this.Font;
                    int width = picTimeAxis.ClientRectangle.Width;
                    int height = picTimeAxis.ClientRectangle.Height;
                    // Step between drawn labels: 1 means every label, and narrower axes skip more.
                    // At width 500 the step is 2, so labels 0, 2, 4, 6, 8 and 10 are drawn.
                    int tenner = 1;
                    if (width < 800) tenner = 2;
                    if (width < 400) tenner = 3;
                    if (width < 200) tenner = 4;
                    if (width < 150) tenner = 5;
                    if (width < 100) tenner = 6;
                    // Below 0.1 s per division, the values are shown ×1000 with the unit "ms".
                    bool milli = time_div < 0.1;
                    double faktor = milli ? 1000 : 1;
                    for (int i = 0; i < 11; i++)
                        if (i % tenner == 0)
                        {
                            // Places the 11 labels at slots 1 to 11 of 12 equal slots. The unit
                            // text is right-aligned 4 px from the edge in the last slot.
                            int x = ((i + 1) * width) / 12;
                            e.Graphics.DrawString(string.Format(numberFormat, "{0:G4}", timeAxisValues[i] * faktor),
                                font, Brushes.White, x, height / 2, strFormat);
                        }
                    strFormat.Alignment = StringAlignment.Far;
                    e.Graphics.DrawString(milli ? "ms" : "s", font, Brushes.White, width - 4, height / 2, strFormat);

                }
            }
            catch { }
        }

        private void picScope_MouseLeave(object sender, EventArgs e)
        {
            textCursor.Text = "";
        }


        Point mouseDownLocation = new Point();
        Point mouse_pos = new Point();
        /// <summary>
        /// Stores the reference point for relative readings in picScope_MouseMove.
        /// </summary>
        private void picScope_MouseDown(object sender, MouseEventArgs e)
        {
            mouseDownLocation = e.Location;
            measuring = true;
        }

        private void picScope_MouseUp(object sender, MouseEventArgs e)
        {
            measuring = false;
        }

        private void rbRising_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons use this handler, so the edge always follows rbRising whichever
            // button changed.
            rising_edge = rbRising.Checked;
        }

        private void trg_on_off_CheckedChanged(object sender, EventArgs e)
        {
            trigger_active = checkTriggerOn.Checked;
        }

        #endregion

        private void checkShowControls_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (checkShowControls.Checked)
                {
                    // Only expands when the groups are hidden, so repeated events do not grow the
                    // form twice.
                    if (!groupVertical.Visible)
                    {
                        // The height grows first so the bottom-anchored groups move down. The
                        // checkbox, cursor box, scope height and time axis are then laid out above
                        // groupVertical's new top.
                        this.Height += controlPanelHeight;
                        MinimumSize = expandedMinimumSize;
                        checkShowControls.Top = groupVertical.Top - groupVertical.Margin.Top - checkShowControls.Height - checkShowControls.Margin.Bottom;
                        textCursor.Top = checkShowControls.Bottom - textCursor.Height;
                        picScope.Height = checkShowControls.Top - picTimeAxis.Margin.Bottom - picScope.Top - picScope.Margin.Bottom
                            - picTimeAxis.Height - picTimeAxis.Margin.Top - picTimeAxis.Margin.Bottom;
                        picTimeAxis.Top = picScope.Bottom + picTimeAxis.Margin.Top + picScope.Margin.Bottom;                        
                        groupVertical.Visible = true;
                        groupHorizontal.Visible = true;
                        groupTrigger.Visible = true;
                    }
                }
                else
                {
                    if (groupVertical.Visible)
                    {
                        // The smaller minimum is set before the height is reduced, so the larger
                        // minimum cannot block the shrink.
                        MinimumSize = new Size(250, 150);
                        this.Height -= controlPanelHeight;
                        groupVertical.Visible = false;
                        groupHorizontal.Visible = false;
                        groupTrigger.Visible = false;
                        // With the groups hidden, the checkbox is placed at the bottom of the
                        // client area, and the scope and time axis fill the space above it.
                        checkShowControls.Top = ClientRectangle.Height - checkShowControls.Height - checkShowControls.Margin.Bottom;
                        textCursor.Top = checkShowControls.Bottom - textCursor.Height;
                        picScope.Height = checkShowControls.Top - picTimeAxis.Margin.Bottom - picScope.Top - picScope.Margin.Bottom
                            - picTimeAxis.Height - picTimeAxis.Margin.Top - picTimeAxis.Margin.Bottom;
                        picTimeAxis.Top = picScope.Bottom + picTimeAxis.Margin.Top + picScope.Margin.Bottom;
                    }
                }
            }
            catch { }
        }

        private void picScope_Resize(object sender, EventArgs e)
        {
            Invalidate();
        }

        private void picScope_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                int width = picScope.ClientRectangle.Width;
                int height = picScope.ClientRectangle.Height;
                // Maps pixels to physical values: x uses time_div per full width, and y uses
                // volt_div per full height measured from the vertical centre, minus y_offset. For
                // example, with height 200, Y 50 and vdiv 10, y is (100 - 50) × 10 / 200 = 2.5 V.
                double x = (e.Location.X * time_div) / width ;
                double y = (height / 2 - e.Location.Y) * volt_div / height - y_offset;
                string rel = "";
                // While a button is held, the same mapping for the mouse-down point is subtracted.
                // This gives a difference in which y_offset cancels out, and the text gets the
                // prefix "rel.".
                if (measuring)
                {
                    double xoff = (mouseDownLocation.X * time_div) / width;
                    double yoff = (height / 2 - mouseDownLocation.Y) * volt_div / height - y_offset;
                    x -= xoff;
                    y -= yoff;
                    rel = "rel. ";
                }
                textCursor.Text = string.Format(numberFormat, rel+"{0:G4} s / {1:G4} V", x, y);
            }
            catch
            {
                textCursor.Text = "";
            }
            // The position is stored and the scope repainted even when formatting fails.
            mouse_pos = e.Location;
            picScope.Invalidate();
            picScope.Update();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree with layout suspended. The time-scale knob runs from 0 to 50,
        /// the volt-scale knob from 1 to 1000, and the offset and trigger knobs from ±1000. Only
        /// rbRising, checkTriggerOn and checkShowControls start checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.picScope = new LibraryWindow._c15_();
            this.wheelTimeScale = new SteeringWheelCtrl.AliasedSteeringWheel();
            this.groupHorizontal = new GroupBox();
            this.groupHorizontalScale = new GroupBox();
            this.textTimeScale = new TextBox();
            this.groupHorizontalPosition = new GroupBox();
            this.wheelTimeOffset = new SteeringWheelCtrl.AliasedSteeringWheel();
            this.buttonAutoHorizontal = new Button();
            this.groupVertical = new GroupBox();
            this.groupVerticalScale = new GroupBox();
            this.textVoltScale = new TextBox();
            this.wheelVoltScale = new SteeringWheelCtrl.AliasedSteeringWheel();
            this.groupVerticalPosition = new GroupBox();
            this.wheelVoltOffset = new SteeringWheelCtrl.AliasedSteeringWheel();
            this.buttonAutoVertical = new Button();
            this.timerRefresh = new Timer(this.components);
            this.buttonAutoTrigger = new Button();
            this.groupTrigger = new GroupBox();
            this.rbFalling = new RadioButton();
            this.rbRising = new RadioButton();
            this.groupTriggerLevel = new GroupBox();
            this.textTriggerLevel = new TextBox();
            this.wheelTriggerLevel = new SteeringWheelCtrl.AliasedSteeringWheel();
            this.panelTriggerState = new Panel();
            this.checkTriggerOn = new CheckBox();
            this.checkShowControls = new CheckBox();
            this.picTimeAxis = new LibraryWindow._c15_();
            this.textCursor = new TextBox();
            this.groupHorizontal.SuspendLayout();
            this.groupHorizontalScale.SuspendLayout();
            this.groupHorizontalPosition.SuspendLayout();
            this.groupVertical.SuspendLayout();
            this.groupVerticalScale.SuspendLayout();
            this.groupVerticalPosition.SuspendLayout();
            this.groupTrigger.SuspendLayout();
            this.groupTriggerLevel.SuspendLayout();
            this.SuspendLayout();
            // 
            // picScope
            // 
            this.picScope.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.picScope.BackColor = Color.Black;
            this.picScope.BorderStyle = BorderStyle.Fixed3D;
            this.picScope.Cursor = Cursors.Cross;
            this.picScope.ForeColor = Color.White;
            this.picScope.Location = new Point(9, 12);
            this.picScope.Margin = new Padding(0, 3, 0, 0);
            this.picScope.Name = "picScope";
            this.picScope.Size = new Size(345, 183);
            this.picScope.TabIndex = 0;
            this.picScope.MouseLeave += new EventHandler(this.picScope_MouseLeave);
            this.picScope.Paint += new PaintEventHandler(this.picScope_Paint);
            this.picScope.MouseMove += new MouseEventHandler(this.picScope_MouseMove);
            this.picScope.MouseDown += new MouseEventHandler(this.picScope_MouseDown);
            this.picScope.Resize += new EventHandler(this.picScope_Resize);
            this.picScope.MouseUp += new MouseEventHandler(this.picScope_MouseUp);
            // 
            // wheelTimeScale
            // 
            this.wheelTimeScale.DrawTicks = false;
            this.wheelTimeScale.Debug = false;
            this.wheelTimeScale.DrawValue = false;
            this.wheelTimeScale.DialColor = Color.Black;
            this.wheelTimeScale.Location = new Point(9, 45);
            this.wheelTimeScale.Maximum = 50.0;
            this.wheelTimeScale.Minimum = 0.0;
            this.wheelTimeScale.Name = "wheelTimeScale";
            this.wheelTimeScale.Orientation = SteeringWheelCtrl.AliasedSteeringWheel.OrientationAliases.Horizontal;
            this.wheelTimeScale.ZeroAngle = 0.0;
            this.wheelTimeScale.Size = new Size(80, 80);
            this.wheelTimeScale.Style = SteeringWheelCtrl.AliasedSteeringWheel.StyleAliases.Knob;
            this.wheelTimeScale.TabIndex = 0;
            this.wheelTimeScale.Value = 0.0;
            this.wheelTimeScale.GripAngle = 0.0;
            this.wheelTimeScale.ValueChanged += new EventHandler(this.wheelTimeScale_ValueChanged);
            // 
            // groupHorizontal
            // 
            this.groupHorizontal.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.groupHorizontal.Controls.Add(this.groupHorizontalScale);
            this.groupHorizontal.Controls.Add(this.groupHorizontalPosition);
            this.groupHorizontal.Controls.Add(this.buttonAutoHorizontal);
            this.groupHorizontal.Location = new Point(126, 244);
            this.groupHorizontal.Name = "groupHorizontal";
            this.groupHorizontal.Size = new Size(111, 268);
            this.groupHorizontal.TabIndex = 3;
            this.groupHorizontal.TabStop = false;
            this.groupHorizontal.Text = "Horizontal";
            // 
            // groupHorizontalScale
            // 
            this.groupHorizontalScale.Controls.Add(this.textTimeScale);
            this.groupHorizontalScale.Controls.Add(this.wheelTimeScale);
            this.groupHorizontalScale.Location = new Point(6, 102);
            this.groupHorizontalScale.Name = "groupHorizontalScale";
            this.groupHorizontalScale.Size = new Size(99, 131);
            this.groupHorizontalScale.TabIndex = 1;
            this.groupHorizontalScale.TabStop = false;
            this.groupHorizontalScale.Text = "Scale";
            // 
            // textTimeScale
            // 
            this.textTimeScale.Location = new Point(6, 19);
            this.textTimeScale.Name = "textTimeScale";
            this.textTimeScale.ReadOnly = true;
            this.textTimeScale.Size = new Size(87, 20);
            this.textTimeScale.TabIndex = 2;
            this.textTimeScale.TextAlign = HorizontalAlignment.Right;
            // 
            // groupHorizontalPosition
            // 
            this.groupHorizontalPosition.Controls.Add(this.wheelTimeOffset);
            this.groupHorizontalPosition.Location = new Point(6, 19);
            this.groupHorizontalPosition.Name = "groupHorizontalPosition";
            this.groupHorizontalPosition.Size = new Size(99, 77);
            this.groupHorizontalPosition.TabIndex = 0;
            this.groupHorizontalPosition.TabStop = false;
            this.groupHorizontalPosition.Text = "Position";
            // 
            // wheelTimeOffset
            // 
            this.wheelTimeOffset.DrawTicks = false;
            this.wheelTimeOffset.Debug = false;
            this.wheelTimeOffset.DrawValue = false;
            this.wheelTimeOffset.DialColor = Color.Black;
            this.wheelTimeOffset.Location = new Point(19, 15);
            this.wheelTimeOffset.Maximum = 1000.0;
            this.wheelTimeOffset.Minimum = -1000.0;
            this.wheelTimeOffset.Name = "wheelTimeOffset";
            this.wheelTimeOffset.Orientation = SteeringWheelCtrl.AliasedSteeringWheel.OrientationAliases.Horizontal;
            this.wheelTimeOffset.ZeroAngle = 0.0;
            this.wheelTimeOffset.Size = new Size(60, 60);
            this.wheelTimeOffset.Style = SteeringWheelCtrl.AliasedSteeringWheel.StyleAliases.Knob;
            this.wheelTimeOffset.TabIndex = 0;
            this.wheelTimeOffset.Value = 0.0;
            this.wheelTimeOffset.GripAngle = 0.0;
            this.wheelTimeOffset.ValueChanged += new EventHandler(this.wheelTimeOffset_ValueChanged);
            // 
            // buttonAutoHorizontal
            // 
            this.buttonAutoHorizontal.Location = new Point(6, 239);
            this.buttonAutoHorizontal.Name = "buttonAutoHorizontal";
            this.buttonAutoHorizontal.Size = new Size(99, 23);
            this.buttonAutoHorizontal.TabIndex = 2;
            this.buttonAutoHorizontal.Text = "Auto Adjust";
            this.buttonAutoHorizontal.UseVisualStyleBackColor = true;
            this.buttonAutoHorizontal.Click += new EventHandler(this.button_auto_Click);
            // 
            // groupVertical
            // 
            this.groupVertical.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.groupVertical.Controls.Add(this.groupVerticalScale);
            this.groupVertical.Controls.Add(this.groupVerticalPosition);
            this.groupVertical.Controls.Add(this.buttonAutoVertical);
            this.groupVertical.Location = new Point(9, 244);
            this.groupVertical.Margin = new Padding(0, 3, 3, 3);
            this.groupVertical.Name = "groupVertical";
            this.groupVertical.Size = new Size(111, 268);
            this.groupVertical.TabIndex = 2;
            this.groupVertical.TabStop = false;
            this.groupVertical.Text = "Vertical";
            // 
            // groupVerticalScale
            // 
            this.groupVerticalScale.Controls.Add(this.textVoltScale);
            this.groupVerticalScale.Controls.Add(this.wheelVoltScale);
            this.groupVerticalScale.Location = new Point(6, 102);
            this.groupVerticalScale.Name = "groupVerticalScale";
            this.groupVerticalScale.Size = new Size(99, 131);
            this.groupVerticalScale.TabIndex = 1;
            this.groupVerticalScale.TabStop = false;
            this.groupVerticalScale.Text = "Scale";
            // 
            // textVoltScale
            // 
            this.textVoltScale.Location = new Point(6, 19);
            this.textVoltScale.Name = "textVoltScale";
            this.textVoltScale.ReadOnly = true;
            this.textVoltScale.Size = new Size(87, 20);
            this.textVoltScale.TabIndex = 1;
            this.textVoltScale.TextAlign = HorizontalAlignment.Right;
            // 
            // wheelVoltScale
            // 
            this.wheelVoltScale.DrawTicks = false;
            this.wheelVoltScale.Debug = false;
            this.wheelVoltScale.DrawValue = false;
            this.wheelVoltScale.DialColor = Color.Black;
            this.wheelVoltScale.Location = new Point(9, 45);
            this.wheelVoltScale.Maximum = 1000.0;
            this.wheelVoltScale.Minimum = 1.0;
            this.wheelVoltScale.Name = "wheelVoltScale";
            this.wheelVoltScale.Orientation = SteeringWheelCtrl.AliasedSteeringWheel.OrientationAliases.Horizontal;
            this.wheelVoltScale.ZeroAngle = 0.0;
            this.wheelVoltScale.Size = new Size(80, 80);
            this.wheelVoltScale.Style = SteeringWheelCtrl.AliasedSteeringWheel.StyleAliases.Knob;
            this.wheelVoltScale.TabIndex = 0;
            this.wheelVoltScale.Value = 1.0;
            this.wheelVoltScale.GripAngle = 0.0;
            this.wheelVoltScale.ValueChanged += new EventHandler(this.wheelVoltScale_ValueChanged);
            // 
            // groupVerticalPosition
            // 
            this.groupVerticalPosition.Controls.Add(this.wheelVoltOffset);
            this.groupVerticalPosition.Location = new Point(6, 19);
            this.groupVerticalPosition.Name = "groupVerticalPosition";
            this.groupVerticalPosition.Size = new Size(99, 77);
            this.groupVerticalPosition.TabIndex = 0;
            this.groupVerticalPosition.TabStop = false;
            this.groupVerticalPosition.Text = "Position";
            // 
            // wheelVoltOffset
            // 
            this.wheelVoltOffset.DrawTicks = false;
            this.wheelVoltOffset.Debug = false;
            this.wheelVoltOffset.DrawValue = false;
            this.wheelVoltOffset.DialColor = Color.Black;
            this.wheelVoltOffset.Location = new Point(19, 15);
            this.wheelVoltOffset.Maximum = 1000.0;
            this.wheelVoltOffset.Minimum = -1000.0;
            this.wheelVoltOffset.Name = "wheelVoltOffset";
            this.wheelVoltOffset.Orientation = SteeringWheelCtrl.AliasedSteeringWheel.OrientationAliases.Horizontal;
            this.wheelVoltOffset.ZeroAngle = 0.0;
            this.wheelVoltOffset.Size = new Size(60, 60);
            this.wheelVoltOffset.Style = SteeringWheelCtrl.AliasedSteeringWheel.StyleAliases.Knob;
            this.wheelVoltOffset.TabIndex = 0;
            this.wheelVoltOffset.Value = 0.0;
            this.wheelVoltOffset.GripAngle = 0.0;
            this.wheelVoltOffset.ValueChanged += new EventHandler(this.wheelVoltOffset_ValueChanged);
            // 
            // buttonAutoVertical
            // 
            this.buttonAutoVertical.Location = new Point(6, 239);
            this.buttonAutoVertical.Name = "buttonAutoVertical";
            this.buttonAutoVertical.Size = new Size(99, 23);
            this.buttonAutoVertical.TabIndex = 2;
            this.buttonAutoVertical.Text = "Auto Adjust";
            this.buttonAutoVertical.UseVisualStyleBackColor = true;
            this.buttonAutoVertical.Click += new EventHandler(this.button_autoadjust_Click);
            // 
            // timerRefresh
            // 
            this.timerRefresh.Tick += new EventHandler(this.timerRefresh_Tick);
            // 
            // buttonAutoTrigger
            // 
            this.buttonAutoTrigger.Location = new Point(6, 239);
            this.buttonAutoTrigger.Name = "buttonAutoTrigger";
            this.buttonAutoTrigger.Size = new Size(99, 23);
            this.buttonAutoTrigger.TabIndex = 3;
            this.buttonAutoTrigger.Text = "Auto Adjust";
            this.buttonAutoTrigger.UseVisualStyleBackColor = true;
            this.buttonAutoTrigger.Click += new EventHandler(this.button_trg_auto_Click);
            // 
            // groupTrigger
            // 
            this.groupTrigger.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.groupTrigger.Controls.Add(this.rbFalling);
            this.groupTrigger.Controls.Add(this.rbRising);
            this.groupTrigger.Controls.Add(this.groupTriggerLevel);
            this.groupTrigger.Controls.Add(this.panelTriggerState);
            this.groupTrigger.Controls.Add(this.buttonAutoTrigger);
            this.groupTrigger.Controls.Add(this.checkTriggerOn);
            this.groupTrigger.Location = new Point(243, 244);
            this.groupTrigger.Margin = new Padding(3, 3, 0, 3);
            this.groupTrigger.Name = "groupTrigger";
            this.groupTrigger.Size = new Size(111, 268);
            this.groupTrigger.TabIndex = 4;
            this.groupTrigger.TabStop = false;
            this.groupTrigger.Text = "Trigger";
            // 
            // rbFalling
            // 
            this.rbFalling.Appearance = Appearance.Button;
            this.rbFalling.Image = Properties.Resources.falling;
            this.rbFalling.Location = new Point(57, 42);
            this.rbFalling.Name = "rbFalling";
            this.rbFalling.Size = new Size(42, 24);
            this.rbFalling.TabIndex = 5;
            this.rbFalling.UseVisualStyleBackColor = true;
            this.rbFalling.CheckedChanged += new EventHandler(this.rbRising_CheckedChanged);
            // 
            // rbRising
            // 
            this.rbRising.Appearance = Appearance.Button;
            this.rbRising.Checked = true;
            this.rbRising.Image = Properties.Resources.rising;
            this.rbRising.Location = new Point(12, 42);
            this.rbRising.Name = "rbRising";
            this.rbRising.Size = new Size(42, 24);
            this.rbRising.TabIndex = 4;
            this.rbRising.TabStop = true;
            this.rbRising.UseVisualStyleBackColor = true;
            this.rbRising.CheckedChanged += new EventHandler(this.rbRising_CheckedChanged);
            // 
            // groupTriggerLevel
            // 
            this.groupTriggerLevel.Controls.Add(this.textTriggerLevel);
            this.groupTriggerLevel.Controls.Add(this.wheelTriggerLevel);
            this.groupTriggerLevel.Location = new Point(6, 102);
            this.groupTriggerLevel.Name = "groupTriggerLevel";
            this.groupTriggerLevel.Size = new Size(99, 131);
            this.groupTriggerLevel.TabIndex = 0;
            this.groupTriggerLevel.TabStop = false;
            this.groupTriggerLevel.Text = "Level";
            // 
            // textTriggerLevel
            // 
            this.textTriggerLevel.Location = new Point(6, 19);
            this.textTriggerLevel.Name = "textTriggerLevel";
            this.textTriggerLevel.ReadOnly = true;
            this.textTriggerLevel.Size = new Size(87, 20);
            this.textTriggerLevel.TabIndex = 3;
            this.textTriggerLevel.TextAlign = HorizontalAlignment.Right;
            // 
            // wheelTriggerLevel
            // 
            this.wheelTriggerLevel.DrawTicks = false;
            this.wheelTriggerLevel.Debug = false;
            this.wheelTriggerLevel.DrawValue = false;
            this.wheelTriggerLevel.DialColor = Color.Black;
            this.wheelTriggerLevel.Location = new Point(9, 45);
            this.wheelTriggerLevel.Maximum = 1000.0;
            this.wheelTriggerLevel.Minimum = -1000.0;
            this.wheelTriggerLevel.Name = "wheelTriggerLevel";
            this.wheelTriggerLevel.Orientation = SteeringWheelCtrl.AliasedSteeringWheel.OrientationAliases.Horizontal;
            this.wheelTriggerLevel.ZeroAngle = 0.0;
            this.wheelTriggerLevel.Size = new Size(80, 80);
            this.wheelTriggerLevel.Style = SteeringWheelCtrl.AliasedSteeringWheel.StyleAliases.Knob;
            this.wheelTriggerLevel.TabIndex = 0;
            this.wheelTriggerLevel.Value = 0.0;
            this.wheelTriggerLevel.GripAngle = 0.0;
            this.wheelTriggerLevel.ValueChanged += new EventHandler(this.wheelTriggerLevel_ValueChanged);
            // 
            // panelTriggerState
            // 
            this.panelTriggerState.BackColor = SystemColors.ControlDark;
            this.panelTriggerState.BorderStyle = BorderStyle.Fixed3D;
            this.panelTriggerState.Location = new Point(38, 19);
            this.panelTriggerState.Name = "panelTriggerState";
            this.panelTriggerState.Size = new Size(34, 17);
            this.panelTriggerState.TabIndex = 1;
            // 
            // checkTriggerOn
            // 
            this.checkTriggerOn.Appearance = Appearance.Button;
            this.checkTriggerOn.AutoSize = true;
            this.checkTriggerOn.Checked = true;
            this.checkTriggerOn.CheckState = CheckState.Checked;
            this.checkTriggerOn.Location = new Point(27, 73);
            this.checkTriggerOn.Name = "checkTriggerOn";
            this.checkTriggerOn.Size = new Size(56, 23);
            this.checkTriggerOn.TabIndex = 2;
            this.checkTriggerOn.Text = "On / Off";
            this.checkTriggerOn.UseVisualStyleBackColor = true;
            this.checkTriggerOn.CheckedChanged += new EventHandler(this.trg_on_off_CheckedChanged);
            // 
            // checkShowControls
            // 
            this.checkShowControls.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.checkShowControls.AutoSize = true;
            this.checkShowControls.Checked = true;
            this.checkShowControls.CheckState = CheckState.Checked;
            this.checkShowControls.Location = new Point(9, 221);
            this.checkShowControls.Margin = new Padding(0, 3, 3, 3);
            this.checkShowControls.Name = "checkShowControls";
            this.checkShowControls.Size = new Size(151, 17);
            this.checkShowControls.TabIndex = 1;
            this.checkShowControls.Text = "~OptionShowControlPanel";
            this.checkShowControls.UseVisualStyleBackColor = true;
            this.checkShowControls.CheckedChanged += new EventHandler(this.checkShowControls_CheckedChanged);
            // 
            // picTimeAxis
            // 
            this.picTimeAxis.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.picTimeAxis.BackColor = Color.Black;
            this.picTimeAxis.BorderStyle = BorderStyle.Fixed3D;
            this.picTimeAxis.Location = new Point(9, 195);
            this.picTimeAxis.Margin = new Padding(0, 0, 0, 3);
            this.picTimeAxis.Name = "picTimeAxis";
            this.picTimeAxis.Size = new Size(345, 20);
            this.picTimeAxis.TabIndex = 5;
            this.picTimeAxis.Paint += new PaintEventHandler(this.picTimeAxis_Paint);
            // 
            // textCursor
            // 
            this.textCursor.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.textCursor.Location = new Point(199, 218);
            this.textCursor.Margin = new Padding(3, 3, 0, 3);
            this.textCursor.Name = "textCursor";
            this.textCursor.ReadOnly = true;
            this.textCursor.Size = new Size(155, 20);
            this.textCursor.TabIndex = 6;
            this.textCursor.TextAlign = HorizontalAlignment.Right;
            // 
            // OscilloscopePopUpDlg
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(363, 524);
            this.Controls.Add(this.textCursor);
            this.Controls.Add(this.picTimeAxis);
            this.Controls.Add(this.checkShowControls);
            this.Controls.Add(this.groupTrigger);
            this.Controls.Add(this.groupHorizontal);
            this.Controls.Add(this.groupVertical);
            this.Controls.Add(this.picScope);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.MinimumSize = new Size(371, 450);
            this.Name = "OscilloscopePopUpDlg";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "OscilloscopePopUpDlg";
            this.Deactivate += new EventHandler(this.OscilloscopePopUpDlg_Deactivate);
            this.Load += new EventHandler(this.OscilloscopePopUpDlg_Load);
            this.FormClosed += new FormClosedEventHandler(this.OscilloscopePopUpDlg_FormClosed);
            this.groupHorizontal.ResumeLayout(false);
            this.groupHorizontalScale.ResumeLayout(false);
            this.groupHorizontalScale.PerformLayout();
            this.groupHorizontalPosition.ResumeLayout(false);
            this.groupVertical.ResumeLayout(false);
            this.groupVerticalScale.ResumeLayout(false);
            this.groupVerticalScale.PerformLayout();
            this.groupVerticalPosition.ResumeLayout(false);
            this.groupTrigger.ResumeLayout(false);
            this.groupTrigger.PerformLayout();
            this.groupTriggerLevel.ResumeLayout(false);
            this.groupTriggerLevel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
