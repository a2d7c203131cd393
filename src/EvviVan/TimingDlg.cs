/*
 * A user control that edits three timed real parameters of a component: on time, off time and
 * repetition time. Each has a slider row, an enable check box and a "..." button. Setup loads
 * clones of the component's parameters into the sliders and reads the BITMASK flags into the check
 * boxes. GetValues writes the slider values, the timing objects and the rebuilt flags back. Call
 * Setup before GetValues or any button click, because the sliders start with a null Parameter.
 */
using System;
using System.Windows.Forms;
using GalriVia;
using static GalriVia.ComponentLibrary;
using static GalriVia.ComponentLibrary.ComponentClass;

namespace EvviVan
{
    public class TimingDlg : UserControl
    {
        /// <summary>
        /// The param field is the slider's own clone, not the component's parameter. A host editing
        /// param or timing changes what GetValues later writes back.
        /// </summary>
        public class ButtonClickedEventArgs : EventArgs
        {
            public FTParameterReal param;
            public GalriVia.ComponentLibrary.ComponentClass.ParameterBase._c195_ timing;
        }

        /// <summary>
        /// One timing object per row, created once with the control. Setup fills their labels, the
        /// button events hand out these same instances, and GetValues attaches them to the
        /// component's parameters.
        /// </summary>
        GalriVia.ComponentLibrary.ComponentClass.ParameterBase._c195_ timingon = new GalriVia.ComponentLibrary.ComponentClass.ParameterBase._c195_(),
            timingoff = new GalriVia.ComponentLibrary.ComponentClass.ParameterBase._c195_(),
            timingrep = new GalriVia.ComponentLibrary.ComponentClass.ParameterBase._c195_();

        public event EventHandler<ButtonClickedEventArgs> ButtonClicked;

        private System.ComponentModel.IContainer components = null;
        private PhysicalParameterRow onTimeSlider;
        private PhysicalParameterRow offTimeSlider;
        private PhysicalParameterRow repetitionSlider;
        private CheckBox onTimeCheckBox;
        private CheckBox offTimeCheckBox;
        private CheckBox repeatCheckBox;
        private Button button1;
        private Button button2;
        private Button button3;

        public TimingDlg()
        {
            InitializeComponent();
        }
        public void Setup(FTComponent c)
        {
            try
            {
                // The sliders work on clones, so the component's parameters change only when
                // GetValues copies the values back.
                onTimeSlider.Parameter = (FTParameterReal)c._f261a_._f9b9_("onTime").Clone();
                offTimeSlider.Parameter = (FTParameterReal)c._f261a_._f9b9_("offTime").Clone();
                repetitionSlider.Parameter = (FTParameterReal)c._f261a_._f9b9_("repetitionTime").Clone();
                
                button1.Text = onTimeSlider.Parameter._f2d65_ + "...";
                button2.Text = offTimeSlider.Parameter._f2d65_ + "...";
                button3.Text = repetitionSlider.Parameter._f2d65_ + "...";

                int flags;
                // Bit 1 is on time, bit 2 is off time and bit 4 is repeat. If BITMASK is absent,
                // the check boxes keep their current state. The order matters because each handler
                // cascades: flags 5 sets repeat, then clearing off time also clears repeat, so
                // only on time ends up checked.
                if(c._f261a_._f2a09_("BITMASK",out flags))
                {
                    repeatCheckBox.Checked = (flags & 4) != 0;
                    offTimeCheckBox.Checked = (flags & 2) != 0;
                    onTimeCheckBox.Checked = (flags & 1) != 0;
                }

                // These labels travel with the timing objects into the component in GetValues.
                timingon.label = onTimeSlider.Parameter._f9d2_;
                timingoff.label = offTimeSlider.Parameter._f9d2_;
                timingrep.label = repetitionSlider.Parameter._f9d2_;
            }
            catch { }
        }

        public void GetValues(FTComponent c)
        {
            try
            {
                c._f261a_._f9b9_("onTime").SetValue(onTimeSlider.Parameter);
                c._f261a_._f9b9_("offTime").SetValue(offTimeSlider.Parameter);
                c._f261a_._f9b9_("repetitionTime").SetValue(repetitionSlider.Parameter);

                c._f261a_._f9b9_("onTime").extended = timingon;
                c._f261a_._f9b9_("offTime").extended = timingoff;
                c._f261a_._f9b9_("repetitionTime").extended = timingrep;

                // The flags are rebuilt from the check boxes. For example, on and off checked with
                // repeat unchecked gives 1|2 = 3.
                int flags = 0;
                if (onTimeCheckBox.Checked) flags |= 1;
                if (offTimeCheckBox.Checked) flags |= 2;
                if (repeatCheckBox.Checked) flags |= 4;
                c._f261a_.SetParameter("BITMASK", flags);
            }
            catch { }
        }

        /// <summary>
        /// Unchecking on time clears off time, which fires that box's own handler and in turn
        /// clears repeat. Rechecking only re-enables the off-time box; it does not check it again.
        /// </summary>
        private void onTimeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!onTimeCheckBox.Checked)
            {
                onTimeSlider.Enabled = false;
                button1.Enabled = false;
                offTimeCheckBox.Checked = false;
                offTimeCheckBox.Enabled = false;
                repeatCheckBox.Checked = false;
                repeatCheckBox.Enabled = false;
            }
            else
            {
                onTimeSlider.Enabled = true;
                button1.Enabled = true;
                offTimeCheckBox.Enabled = true;
            }
        }

        /// <summary>
        /// This is the same chain one level down. Off time gates repeat, so a checked repeat always
        /// implies checked off time and on time.
        /// </summary>
        private void offTimeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!offTimeCheckBox.Checked)
            {
                offTimeSlider.Enabled = false;
                button2.Enabled = false;
                repeatCheckBox.Checked = false;
                repeatCheckBox.Enabled = false;
            }
            else
            {
                offTimeSlider.Enabled = true;
                button2.Enabled = true;
                repeatCheckBox.Enabled = true;
            }
        }

        /// <summary>
        /// Repeat is the end of the chain, so it only toggles its own slider and button.
        /// </summary>
        private void repeatCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!repeatCheckBox.Checked)
            {
                repetitionSlider.Enabled = false;
                button3.Enabled = false;
            }
            else
            {
                repetitionSlider.Enabled = true;
                button3.Enabled = true;
            }
        }
        /// <summary>
        /// The event is raised only when someone is subscribed. The button is passed as sender, and
        /// the args carry this row's parameter and timing object.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (ButtonClicked != null)
            {
                var pe = new ButtonClickedEventArgs();
                pe.param = onTimeSlider.Parameter;
                pe.timing = timingon;

                ButtonClicked(sender, pe);
            }
        }
        private void button2_Click(object sender, EventArgs e)
        {
            if (ButtonClicked != null)
            {
                var pe = new ButtonClickedEventArgs();
                pe.param = offTimeSlider.Parameter;
                pe.timing = timingoff;

                ButtonClicked(sender, pe);
            }
        }
        private void button3_Click(object sender, EventArgs e)
        {
            if (ButtonClicked != null)
            {
                var pe = new ButtonClickedEventArgs();
                pe.param = repetitionSlider.Parameter;
                pe.timing = timingrep;

                ButtonClicked(sender, pe);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// All three check boxes start checked, so every row is enabled until Setup applies
        /// BITMASK.
        /// </summary>
        private void InitializeComponent()
        {
            this.onTimeCheckBox = new CheckBox();
            this.offTimeCheckBox = new CheckBox();
            this.repeatCheckBox = new CheckBox();
            this.button1 = new Button();
            this.button2 = new Button();
            this.button3 = new Button();
            this.repetitionSlider = new PhysicalParameterRow();
            this.offTimeSlider = new PhysicalParameterRow();
            this.onTimeSlider = new PhysicalParameterRow();
            this.SuspendLayout();
            // 
            // onTimeCheckBox
            // 
            this.onTimeCheckBox.AutoSize = true;
            this.onTimeCheckBox.Checked = true;
            this.onTimeCheckBox.CheckState = CheckState.Checked;
            this.onTimeCheckBox.Location = new System.Drawing.Point(27, 18);
            this.onTimeCheckBox.Name = "onTimeCheckBox";
            this.onTimeCheckBox.Size = new System.Drawing.Size(70, 17);
            this.onTimeCheckBox.TabIndex = 1;
            this.onTimeCheckBox.Text = "~OnTime";
            this.onTimeCheckBox.UseVisualStyleBackColor = true;
            this.onTimeCheckBox.CheckedChanged += new EventHandler(this.onTimeCheckBox_CheckedChanged);
            // 
            // offTimeCheckBox
            // 
            this.offTimeCheckBox.AutoSize = true;
            this.offTimeCheckBox.Checked = true;
            this.offTimeCheckBox.CheckState = CheckState.Checked;
            this.offTimeCheckBox.Location = new System.Drawing.Point(27, 47);
            this.offTimeCheckBox.Name = "offTimeCheckBox";
            this.offTimeCheckBox.Size = new System.Drawing.Size(70, 17);
            this.offTimeCheckBox.TabIndex = 3;
            this.offTimeCheckBox.Text = "~OffTime";
            this.offTimeCheckBox.UseVisualStyleBackColor = true;
            this.offTimeCheckBox.CheckedChanged += new EventHandler(this.offTimeCheckBox_CheckedChanged);
            // 
            // repeatCheckBox
            // 
            this.repeatCheckBox.AutoSize = true;
            this.repeatCheckBox.Checked = true;
            this.repeatCheckBox.CheckState = CheckState.Checked;
            this.repeatCheckBox.Location = new System.Drawing.Point(27, 76);
            this.repeatCheckBox.Name = "repeatCheckBox";
            this.repeatCheckBox.Size = new System.Drawing.Size(137, 17);
            this.repeatCheckBox.TabIndex = 7;
            this.repeatCheckBox.Text = "~RepeatEverySeconds";
            this.repeatCheckBox.UseVisualStyleBackColor = true;
            this.repeatCheckBox.CheckedChanged += new EventHandler(this.repeatCheckBox_CheckedChanged);
            // 
            // button1
            // 
            this.button1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button1.Location = new System.Drawing.Point(409, 14);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(87, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button2.Location = new System.Drawing.Point(409, 43);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(87, 23);
            this.button2.TabIndex = 5;
            this.button2.Text = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button3.Location = new System.Drawing.Point(409, 72);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(87, 23);
            this.button3.TabIndex = 8;
            this.button3.Text = "button3";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new EventHandler(this.button3_Click);
            // 
            // repetitionSlider
            // 
            this.repetitionSlider.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.repetitionSlider.AutoSize = true;
            this.repetitionSlider.Label = "";
            this.repetitionSlider._f1f50_ = false;
            this.repetitionSlider.Location = new System.Drawing.Point(41, 73);
            this.repetitionSlider.Margin = new Padding(0);
            this.repetitionSlider.Name = "repetitionSlider";
            this.repetitionSlider.Parameter = null;
            this.repetitionSlider.Size = new System.Drawing.Size(361, 24);
            this.repetitionSlider.TabIndex = 2;
            this.repetitionSlider._f1f52_ = true;
            this.repetitionSlider._f1f51_ = true;
            // 
            // offTimeSlider
            // 
            this.offTimeSlider.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.offTimeSlider.AutoSize = true;
            this.offTimeSlider.Label = "";
            this.offTimeSlider._f1f50_ = false;
            this.offTimeSlider.Location = new System.Drawing.Point(41, 44);
            this.offTimeSlider.Margin = new Padding(0);
            this.offTimeSlider.Name = "offTimeSlider";
            this.offTimeSlider.Parameter = null;
            this.offTimeSlider.Size = new System.Drawing.Size(361, 24);
            this.offTimeSlider.TabIndex = 4;
            this.offTimeSlider._f1f52_ = true;
            this.offTimeSlider._f1f51_ = true;
            // 
            // onTimeSlider
            // 
            this.onTimeSlider.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.onTimeSlider.AutoSize = true;
            this.onTimeSlider.Label = "";
            this.onTimeSlider._f1f50_ = false;
            this.onTimeSlider.Location = new System.Drawing.Point(41, 15);
            this.onTimeSlider.Margin = new Padding(0);
            this.onTimeSlider.Name = "onTimeSlider";
            this.onTimeSlider.Parameter = null;
            this.onTimeSlider.Size = new System.Drawing.Size(361, 24);
            this.onTimeSlider.TabIndex = 0;
            this.onTimeSlider._f1f52_ = true;
            this.onTimeSlider._f1f51_ = true;
            // 
            // TimingDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.repeatCheckBox);
            this.Controls.Add(this.offTimeCheckBox);
            this.Controls.Add(this.onTimeCheckBox);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.repetitionSlider);
            this.Controls.Add(this.offTimeSlider);
            this.Controls.Add(this.onTimeSlider);
            this.Name = "TimingDlg";
            this.Size = new System.Drawing.Size(515, 136);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
