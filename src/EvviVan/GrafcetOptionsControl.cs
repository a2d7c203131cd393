/*
 * A user control that holds the GRAFCET mode choice (edit, view, control), a monitoring switch,
 * and color pickers and checkboxes for step, transition and action states, all as public fields
 * the host reads and sets. Two handlers keep the enabled states consistent. The mode radios decide
 * which groups can be used at all, and the monitoring checkbox also controls the false-condition
 * color, pause and sound options. The reset button starts hidden and is shown only through
 * ShowResetButton.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EvviVan
{
    public partial class GrafcetOptionsControl : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.GroupBox groupBox1;
        public System.Windows.Forms.RadioButton radioViewMode;
        public System.Windows.Forms.RadioButton radioControlMode;
        public System.Windows.Forms.RadioButton radioEditMode;
        public System.Windows.Forms.CheckBox checkMonitoringMode;
        public LineCtrls.ColorPicker colorTransitionEnabled;
        public LineCtrls.ColorPicker colorStepActive;
        public System.Windows.Forms.CheckBox checkPlaySoundOnFalseCondition;
        public System.Windows.Forms.CheckBox checkPauseOnFalseCondition;
        public LineCtrls.ColorPicker colorActionFailed;
        public LineCtrls.ColorPicker colorConditionFalse;
        public LineCtrls.ColorPicker colorActionActive;
        private GroupBox groupStepActive;
        private GroupBox groupTransitionEnabled;
        private GroupBox groupActionActive;
        private GroupBox groupConditionFalse;
        private GroupBox groupActionFailed;
        public Button buttonReset;
        
        /// <summary>
        /// Write-only switch for buttonReset's visibility; the control attaches no Click handler to
        /// the button itself.
        /// </summary>
        public bool ShowResetButton
        {
            set { buttonReset.Visible = value; }
        }

        public GrafcetOptionsControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Hidden right after InitializeComponent, so a host that never sets ShowResetButton
            // never shows it.
            buttonReset.Visible = false;

        }

        /// <summary>
        /// All three mode radios share this handler. CheckedChanged fires for the radio being
        /// cleared and for the one being set, and because the handler reads the current Checked
        /// states, every call reaches the same result. Edit mode disables every option. View and
        /// control mode apply identical rules. If no radio is checked, nothing changes.
        /// </summary>
        private void radioMode_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioEditMode.Checked)
            {
                groupStepActive.Enabled = groupTransitionEnabled.Enabled = groupActionActive.Enabled = false;
                groupConditionFalse.Enabled = groupActionFailed.Enabled = false;
                checkMonitoringMode.Enabled = false;
                checkPauseOnFalseCondition.Enabled = false;
                checkPlaySoundOnFalseCondition.Enabled = false;
            }
            else if (radioViewMode.Checked)
            {
                groupStepActive.Enabled = groupTransitionEnabled.Enabled = groupActionActive.Enabled = true;
                checkMonitoringMode.Enabled = true;
                // Uses the same rule as checkMonitoringMode_CheckedChanged, so leaving edit mode
                // restores the monitoring-dependent options from the current Checked value.
                checkPauseOnFalseCondition.Enabled = checkMonitoringMode.Checked;
                checkPlaySoundOnFalseCondition.Enabled = checkMonitoringMode.Checked;
                groupConditionFalse.Enabled = groupActionFailed.Enabled = checkMonitoringMode.Checked;
            }
            else if (radioControlMode.Checked)
            {
                groupStepActive.Enabled = groupTransitionEnabled.Enabled = groupActionActive.Enabled = true;
                checkMonitoringMode.Enabled = true;
                checkPauseOnFalseCondition.Enabled = checkMonitoringMode.Checked;
                checkPlaySoundOnFalseCondition.Enabled = checkMonitoringMode.Checked;
                groupConditionFalse.Enabled = groupActionFailed.Enabled = checkMonitoringMode.Checked;
            }

        }

        /// <summary>
        /// Does not look at the mode radios; the result depends only on Checked and covers only the
        /// two false-condition groups and their checkboxes.
        /// </summary>
        private void checkMonitoringMode_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkMonitoringMode.Checked)
            {
                groupConditionFalse.Enabled = groupActionFailed.Enabled = true;
                checkPauseOnFalseCondition.Enabled = true;
                checkPlaySoundOnFalseCondition.Enabled = true;
            }
            else
            {
                groupConditionFalse.Enabled = groupActionFailed.Enabled = false;
                checkPauseOnFalseCondition.Enabled = false;
                checkPlaySoundOnFalseCondition.Enabled = false;
            }

        }

        private void GrafcetOptionsControl_Load(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            groupBox1 = new GroupBox();
            groupActionFailed = new GroupBox();
            colorActionFailed = new LineCtrls.ColorPicker();
            checkPlaySoundOnFalseCondition = new CheckBox();
            groupConditionFalse = new GroupBox();
            colorConditionFalse = new LineCtrls.ColorPicker();
            radioViewMode = new RadioButton();
            checkPauseOnFalseCondition = new CheckBox();
            radioControlMode = new RadioButton();
            checkMonitoringMode = new CheckBox();
            radioEditMode = new RadioButton();
            colorActionActive = new LineCtrls.ColorPicker();
            colorTransitionEnabled = new LineCtrls.ColorPicker();
            colorStepActive = new LineCtrls.ColorPicker();
            groupStepActive = new GroupBox();
            groupTransitionEnabled = new GroupBox();
            groupActionActive = new GroupBox();
            buttonReset = new Button();
            groupBox1.SuspendLayout();
            groupActionFailed.SuspendLayout();
            groupConditionFalse.SuspendLayout();
            groupStepActive.SuspendLayout();
            groupTransitionEnabled.SuspendLayout();
            groupActionActive.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(groupActionFailed);
            groupBox1.Controls.Add(groupConditionFalse);
            groupBox1.Controls.Add(radioViewMode);
            groupBox1.Controls.Add(radioControlMode);
            groupBox1.Controls.Add(checkMonitoringMode);
            groupBox1.Controls.Add(radioEditMode);
            groupBox1.Location = new Point(0, 0);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(362, 260);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "~GrafcetMode";
            // 
            // groupActionFailed
            // 
            groupActionFailed.Controls.Add(colorActionFailed);
            groupActionFailed.Controls.Add(checkPlaySoundOnFalseCondition);
            groupActionFailed.Controls.Add(checkPauseOnFalseCondition);
            groupActionFailed.Location = new Point(24, 162);
            groupActionFailed.Name = "groupActionFailed";
            groupActionFailed.Size = new Size(332, 91);
            groupActionFailed.TabIndex = 6;
            groupActionFailed.TabStop = false;
            groupActionFailed.Text = "~ColorCrafcetActionFailed";
            // 
            // colorActionFailed
            // 
            colorActionFailed.color = Color.Black;
            colorActionFailed.Location = new Point(6, 65);
            colorActionFailed.Name = "colorActionFailed";
            colorActionFailed.Size = new Size(150, 21);
            colorActionFailed.TabIndex = 9;
            // 
            // checkPlaySoundOnFalseCondition
            // 
            checkPlaySoundOnFalseCondition.AutoSize = true;
            checkPlaySoundOnFalseCondition.Location = new Point(6, 42);
            checkPlaySoundOnFalseCondition.Name = "checkPlaySoundOnFalseCondition";
            checkPlaySoundOnFalseCondition.Size = new Size(247, 17);
            checkPlaySoundOnFalseCondition.TabIndex = 6;
            checkPlaySoundOnFalseCondition.Text = "~OptionPlaySoundOnFalseMonitoringCondition";
            checkPlaySoundOnFalseCondition.UseVisualStyleBackColor = true;
            // 
            // groupConditionFalse
            // 
            groupConditionFalse.Controls.Add(colorConditionFalse);
            groupConditionFalse.Location = new Point(24, 111);
            groupConditionFalse.Name = "groupConditionFalse";
            groupConditionFalse.Size = new Size(332, 45);
            groupConditionFalse.TabIndex = 5;
            groupConditionFalse.TabStop = false;
            groupConditionFalse.Text = "~ColorCrafcetActionMonitoringConditionIsFalse";
            // 
            // colorConditionFalse
            // 
            colorConditionFalse.color = Color.Black;
            colorConditionFalse.Location = new Point(6, 19);
            colorConditionFalse.Name = "colorConditionFalse";
            colorConditionFalse.Size = new Size(150, 21);
            colorConditionFalse.TabIndex = 7;
            // 
            // radioViewMode
            // 
            radioViewMode.AutoSize = true;
            radioViewMode.Location = new Point(6, 42);
            radioViewMode.Name = "radioViewMode";
            radioViewMode.Size = new Size(148, 17);
            radioViewMode.TabIndex = 1;
            radioViewMode.TabStop = true;
            radioViewMode.Text = "~OptionGrafcetViewMode";
            radioViewMode.UseVisualStyleBackColor = true;
            radioViewMode.CheckedChanged += new EventHandler(radioMode_CheckedChanged);
            // 
            // checkPauseOnFalseCondition
            // 
            checkPauseOnFalseCondition.AutoSize = true;
            checkPauseOnFalseCondition.Location = new Point(6, 19);
            checkPauseOnFalseCondition.Name = "checkPauseOnFalseCondition";
            checkPauseOnFalseCondition.Size = new Size(326, 17);
            checkPauseOnFalseCondition.TabIndex = 5;
            checkPauseOnFalseCondition.Text = "~OptionEnterSimulationPauseModeOnFalseMonitoringCondition";
            checkPauseOnFalseCondition.UseVisualStyleBackColor = true;
            // 
            // radioControlMode
            // 
            radioControlMode.AutoSize = true;
            radioControlMode.Location = new Point(6, 65);
            radioControlMode.Name = "radioControlMode";
            radioControlMode.Size = new Size(158, 17);
            radioControlMode.TabIndex = 2;
            radioControlMode.TabStop = true;
            radioControlMode.Text = "~OptionGrafcetControlMode";
            radioControlMode.UseVisualStyleBackColor = true;
            radioControlMode.CheckedChanged += new EventHandler(radioMode_CheckedChanged);
            // 
            // checkMonitoringMode
            // 
            checkMonitoringMode.AutoSize = true;
            checkMonitoringMode.Location = new Point(6, 88);
            checkMonitoringMode.Name = "checkMonitoringMode";
            checkMonitoringMode.Size = new Size(172, 17);
            checkMonitoringMode.TabIndex = 0;
            checkMonitoringMode.Text = "~OptionGracetMonitoringMode";
            checkMonitoringMode.CheckedChanged += new EventHandler(checkMonitoringMode_CheckedChanged);
            // 
            // radioEditMode
            // 
            radioEditMode.AutoSize = true;
            radioEditMode.Location = new Point(6, 19);
            radioEditMode.Name = "radioEditMode";
            radioEditMode.Size = new Size(143, 17);
            radioEditMode.TabIndex = 0;
            radioEditMode.TabStop = true;
            radioEditMode.Text = "~OptionGrafcetEditMode";
            radioEditMode.UseVisualStyleBackColor = true;
            radioEditMode.CheckedChanged += new EventHandler(radioMode_CheckedChanged);
            // 
            // colorActionActive
            // 
            colorActionActive.color = Color.Black;
            colorActionActive.Location = new Point(6, 19);
            colorActionActive.Name = "colorActionActive";
            colorActionActive.Size = new Size(150, 21);
            colorActionActive.TabIndex = 11;
            // 
            // colorTransitionEnabled
            // 
            colorTransitionEnabled.color = Color.Black;
            colorTransitionEnabled.Location = new Point(6, 19);
            colorTransitionEnabled.Name = "colorTransitionEnabled";
            colorTransitionEnabled.Size = new Size(150, 21);
            colorTransitionEnabled.TabIndex = 5;
            // 
            // colorStepActive
            // 
            colorStepActive.color = Color.Black;
            colorStepActive.Location = new Point(6, 19);
            colorStepActive.Name = "colorStepActive";
            colorStepActive.Size = new Size(150, 21);
            colorStepActive.TabIndex = 3;
            // 
            // groupStepActive
            // 
            groupStepActive.Controls.Add(colorStepActive);
            groupStepActive.Location = new Point(368, 3);
            groupStepActive.Name = "groupStepActive";
            groupStepActive.Size = new Size(162, 45);
            groupStepActive.TabIndex = 2;
            groupStepActive.TabStop = false;
            groupStepActive.Text = "~ColorCrafcetStepIsActive";
            // 
            // groupTransitionEnabled
            // 
            groupTransitionEnabled.Controls.Add(colorTransitionEnabled);
            groupTransitionEnabled.Location = new Point(368, 54);
            groupTransitionEnabled.Name = "groupTransitionEnabled";
            groupTransitionEnabled.Size = new Size(162, 45);
            groupTransitionEnabled.TabIndex = 3;
            groupTransitionEnabled.TabStop = false;
            groupTransitionEnabled.Text = "~ColorCrafcetTransitionIsEnabled";
            // 
            // groupActionActive
            // 
            groupActionActive.Controls.Add(colorActionActive);
            groupActionActive.Location = new Point(368, 105);
            groupActionActive.Name = "groupActionActive";
            groupActionActive.Size = new Size(162, 45);
            groupActionActive.TabIndex = 4;
            groupActionActive.TabStop = false;
            groupActionActive.Text = "~ColorCrafcetActionIsActive";
            // 
            // buttonReset
            // 
            buttonReset.Location = new Point(428, 230);
            buttonReset.Name = "buttonReset";
            buttonReset.Size = new Size(96, 23);
            buttonReset.TabIndex = 5;
            buttonReset.Text = "~ButtonReset";
            buttonReset.UseVisualStyleBackColor = true;
            // 
            // GrafcetOptionsControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(buttonReset);
            this.Controls.Add(groupActionActive);
            this.Controls.Add(groupTransitionEnabled);
            this.Controls.Add(groupStepActive);
            this.Controls.Add(groupBox1);
            this.Name = "GrafcetOptionsControl";
            this.Size = new Size(532, 263);
            this.Load += new EventHandler(GrafcetOptionsControl_Load);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupActionFailed.ResumeLayout(false);
            groupActionFailed.PerformLayout();
            groupConditionFalse.ResumeLayout(false);
            groupStepActive.ResumeLayout(false);
            groupTransitionEnabled.ResumeLayout(false);
            groupActionActive.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
