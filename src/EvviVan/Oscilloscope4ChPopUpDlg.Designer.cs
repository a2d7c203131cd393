namespace EvviVan
{
    partial class Oscilloscope4ChPopUpDlg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private int _drawingMargin = 3;

        private double _timeOffsetUnit = 1.0;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._fallingButton = new System.Windows.Forms.RadioButton();
            this._risingButton = new System.Windows.Forms.RadioButton();
            this._triggerGroupBox = new System.Windows.Forms.GroupBox();
            this._trigger2Button = new System.Windows.Forms.CheckBox();
            this._passiveTriggerLevelGroup = new System.Windows.Forms.GroupBox();
            this._triggerLevelTextBox = new System.Windows.Forms.TextBox();
            this._triggerLevelSteeringWheel = new SteeringWheelCtrl.SteeringWheel();
            this._timeRangeUnitColorButton = new System.Windows.Forms.Panel();
            this._triggerAutoButton = new System.Windows.Forms.Button();
            this._trigger1Button = new System.Windows.Forms.CheckBox();
            this._drawingArea = new DoubleBufferedCtrls.DoubleBufferedPanel();
            this._animationTimer = new System.Windows.Forms.Timer(this.components);
            this._timeAxisPanel = new DoubleBufferedCtrls.DoubleBufferedPanel();
            this._optionShowControlPanelButton = new System.Windows.Forms.CheckBox();
            this._ch1VertAutoAdjustButton = new System.Windows.Forms.Button();
            this._ch1VertPositionSteeringWheel = new SteeringWheelCtrl.SteeringWheel();
            this._horizontalScaleTextBox = new System.Windows.Forms.TextBox();
            this._horizontalScaleGroup = new System.Windows.Forms.GroupBox();
            this._horizontalScaleSteeringWheel = new SteeringWheelCtrl.SteeringWheel();
            this._horizontalPositionGroup = new System.Windows.Forms.GroupBox();
            this._horizontalPositionSteeringWheel = new SteeringWheelCtrl.SteeringWheel();
            this._horizontalGroup = new System.Windows.Forms.GroupBox();
            this._horizontalAutoAdjustButton = new System.Windows.Forms.Button();
            this._ch1VertPositionGroup = new System.Windows.Forms.GroupBox();
            this._ch1VertUnitTextBox = new System.Windows.Forms.TextBox();
            this._ch1VertGroup = new System.Windows.Forms.GroupBox();
            this._ch1VertUnitColorButtonPanel = new System.Windows.Forms.Panel();
            this._ch1VertScaleGroup = new System.Windows.Forms.GroupBox();
            this._ch1VertScaleSteeringWheel = new SteeringWheelCtrl.SteeringWheel();
            this._cursorValueTextBox = new System.Windows.Forms.TextBox();
            this._ch2VertGroup = new System.Windows.Forms.GroupBox();
            this._ch2VertUnitColorButtonPanel = new System.Windows.Forms.Panel();
            this._ch2VertScaleGroup = new System.Windows.Forms.GroupBox();
            this._ch2VertUnitTextBox = new System.Windows.Forms.TextBox();
            this._ch2VertScaleSteeringWheel = new SteeringWheelCtrl.SteeringWheel();
            this._ch2VertPositionGroup = new System.Windows.Forms.GroupBox();
            this._ch2VertPositionSteeringWheel = new SteeringWheelCtrl.SteeringWheel();
            this._ch2VertAutoAdjustButton = new System.Windows.Forms.Button();
            this._modeGroup = new System.Windows.Forms.GroupBox();
            this._chInvertGroup = new System.Windows.Forms.GroupBox();
            this._invertCh4Button = new System.Windows.Forms.CheckBox();
            this._invertCh2Button = new System.Windows.Forms.CheckBox();
            this._invertCh3Button = new System.Windows.Forms.CheckBox();
            this._ch4ColorButton = new LineCtrls.ColorButton();
            this._ch4Button = new System.Windows.Forms.CheckBox();
            this._ch3ColorButton = new LineCtrls.ColorButton();
            this._ch3Button = new System.Windows.Forms.CheckBox();
            this._xyzColorButton = new LineCtrls.ColorButton();
            this._xyzButton = new System.Windows.Forms.CheckBox();
            this._xyColorButton = new LineCtrls.ColorButton();
            this._addColorButton = new LineCtrls.ColorButton();
            this._ch2ColorButton = new LineCtrls.ColorButton();
            this._ch1ColorButton = new LineCtrls.ColorButton();
            this._addButton = new System.Windows.Forms.CheckBox();
            this._xyButton = new System.Windows.Forms.CheckBox();
            this._ch2Button = new System.Windows.Forms.CheckBox();
            this._ch1Button = new System.Windows.Forms.CheckBox();
            this._ch3VertGroup = new System.Windows.Forms.GroupBox();
            this._ch3VertUnitColorButtonPanel = new System.Windows.Forms.Panel();
            this._ch3VertScaleGroup = new System.Windows.Forms.GroupBox();
            this._ch3VertUnitTextBox = new System.Windows.Forms.TextBox();
            this._ch3VertScaleSteeringWheel = new SteeringWheelCtrl.SteeringWheel();
            this._ch3VertPositionGroup = new System.Windows.Forms.GroupBox();
            this._ch3VertPositionSteeringWheel = new SteeringWheelCtrl.SteeringWheel();
            this._ch3VertAutoAdjustButton = new System.Windows.Forms.Button();
            this._ch4VertGroup = new System.Windows.Forms.GroupBox();
            this._ch4VertUnitColorButtonPanel = new System.Windows.Forms.Panel();
            this._ch4VertScaleGroup = new System.Windows.Forms.GroupBox();
            this._ch4VertUnitTextBox = new System.Windows.Forms.TextBox();
            this._ch4VertScaleSteeringWheel = new SteeringWheelCtrl.SteeringWheel();
            this._ch4VertPositionGroup = new System.Windows.Forms.GroupBox();
            this._ch4VertPositionSteeringWheel = new SteeringWheelCtrl.SteeringWheel();
            this._ch4VertAutoAdjustButton = new System.Windows.Forms.Button();
            this._triggerGroupBox.SuspendLayout();
            this._passiveTriggerLevelGroup.SuspendLayout();
            this._horizontalScaleGroup.SuspendLayout();
            this._horizontalPositionGroup.SuspendLayout();
            this._horizontalGroup.SuspendLayout();
            this._ch1VertPositionGroup.SuspendLayout();
            this._ch1VertGroup.SuspendLayout();
            this._ch1VertScaleGroup.SuspendLayout();
            this._ch2VertGroup.SuspendLayout();
            this._ch2VertScaleGroup.SuspendLayout();
            this._ch2VertPositionGroup.SuspendLayout();
            this._modeGroup.SuspendLayout();
            this._chInvertGroup.SuspendLayout();
            this._ch3VertGroup.SuspendLayout();
            this._ch3VertScaleGroup.SuspendLayout();
            this._ch3VertPositionGroup.SuspendLayout();
            this._ch4VertGroup.SuspendLayout();
            this._ch4VertScaleGroup.SuspendLayout();
            this._ch4VertPositionGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // _fallingButton
            // 
            this._fallingButton.Appearance = System.Windows.Forms.Appearance.Button;
            this._fallingButton.Image = global::EvviVan.Properties.Resources.falling;
            this._fallingButton.Location = new System.Drawing.Point(51, 42);
            this._fallingButton.Name = "_fallingButton";
            this._fallingButton.Size = new System.Drawing.Size(42, 24);
            this._fallingButton.TabIndex = 2;
            this._fallingButton.UseVisualStyleBackColor = true;
            this._fallingButton.CheckedChanged += new System.EventHandler(this._risingButton_CheckedChanged);
            // 
            // _risingButton
            // 
            this._risingButton.Appearance = System.Windows.Forms.Appearance.Button;
            this._risingButton.Checked = true;
            this._risingButton.Image = global::EvviVan.Properties.Resources.rising;
            this._risingButton.Location = new System.Drawing.Point(6, 42);
            this._risingButton.Name = "_risingButton";
            this._risingButton.Size = new System.Drawing.Size(42, 24);
            this._risingButton.TabIndex = 1;
            this._risingButton.TabStop = true;
            this._risingButton.UseVisualStyleBackColor = true;
            this._risingButton.CheckedChanged += new System.EventHandler(this._risingButton_CheckedChanged);
            // 
            // _triggerGroupBox
            // 
            this._triggerGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._triggerGroupBox.Controls.Add(this._trigger2Button);
            this._triggerGroupBox.Controls.Add(this._fallingButton);
            this._triggerGroupBox.Controls.Add(this._risingButton);
            this._triggerGroupBox.Controls.Add(this._passiveTriggerLevelGroup);
            this._triggerGroupBox.Controls.Add(this._timeRangeUnitColorButton);
            this._triggerGroupBox.Controls.Add(this._triggerAutoButton);
            this._triggerGroupBox.Controls.Add(this._trigger1Button);
            this._triggerGroupBox.Location = new System.Drawing.Point(642, 323);
            this._triggerGroupBox.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this._triggerGroupBox.Name = "_triggerGroupBox";
            this._triggerGroupBox.Size = new System.Drawing.Size(99, 260);
            this._triggerGroupBox.TabIndex = 10;
            this._triggerGroupBox.TabStop = false;
            this._triggerGroupBox.Text = "Trigger";
            // 
            // _trigger2Button
            // 
            this._trigger2Button.Appearance = System.Windows.Forms.Appearance.Button;
            this._trigger2Button.AutoSize = true;
            this._trigger2Button.Location = new System.Drawing.Point(55, 73);
            this._trigger2Button.Name = "_trigger2Button";
            this._trigger2Button.Size = new System.Drawing.Size(38, 23);
            this._trigger2Button.TabIndex = 4;
            this._trigger2Button.Text = "CH2";
            this._trigger2Button.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._trigger2Button.UseVisualStyleBackColor = true;
            this._trigger2Button.CheckedChanged += new System.EventHandler(this._trigger2Button_CheckedChanged);
            // 
            // _passiveTriggerLevelGroup
            // 
            this._passiveTriggerLevelGroup.Controls.Add(this._triggerLevelTextBox);
            this._passiveTriggerLevelGroup.Controls.Add(this._triggerLevelSteeringWheel);
            this._passiveTriggerLevelGroup.Location = new System.Drawing.Point(6, 102);
            this._passiveTriggerLevelGroup.Name = "_passiveTriggerLevelGroup";
            this._passiveTriggerLevelGroup.Size = new System.Drawing.Size(87, 123);
            this._passiveTriggerLevelGroup.TabIndex = 5;
            this._passiveTriggerLevelGroup.TabStop = false;
            this._passiveTriggerLevelGroup.Text = "Level";
            // 
            // _triggerLevelTextBox
            // 
            this._triggerLevelTextBox.Location = new System.Drawing.Point(6, 19);
            this._triggerLevelTextBox.Name = "_triggerLevelTextBox";
            this._triggerLevelTextBox.ReadOnly = true;
            this._triggerLevelTextBox.Size = new System.Drawing.Size(75, 20);
            this._triggerLevelTextBox.TabIndex = 0;
            this._triggerLevelTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _triggerLevelSteeringWheel
            // 
            this._triggerLevelSteeringWheel.ShowTicks = false;
            this._triggerLevelSteeringWheel.Debug = false;
            this._triggerLevelSteeringWheel.ShowValue = false;
            this._triggerLevelSteeringWheel.TickColor = System.Drawing.Color.Black;
            this._triggerLevelSteeringWheel.Location = new System.Drawing.Point(8, 47);
            this._triggerLevelSteeringWheel.Maximum = 1000D;
            this._triggerLevelSteeringWheel.Minimum = -1000D;
            this._triggerLevelSteeringWheel.Name = "_triggerLevelSteeringWheel";
            this._triggerLevelSteeringWheel.Orientation = SteeringWheelCtrl.SteeringWheel.OrientationEnum.Horizontal;
            this._triggerLevelSteeringWheel.RotaryShiftAngle = 0D;
            this._triggerLevelSteeringWheel.Size = new System.Drawing.Size(70, 70);
            this._triggerLevelSteeringWheel.Style = SteeringWheelCtrl.SteeringWheel.StyleEnum.Dial;
            this._triggerLevelSteeringWheel.TabIndex = 1;
            this._triggerLevelSteeringWheel.Value = 0D;
            this._triggerLevelSteeringWheel.WheelAngle = 0D;
            this._triggerLevelSteeringWheel.ValueChanged += new System.EventHandler(this._triggerLevelSteeringWheel_ValueChanged);
            // 
            // _timeRangeUnitColorButton
            // 
            this._timeRangeUnitColorButton.BackColor = System.Drawing.SystemColors.ControlDark;
            this._timeRangeUnitColorButton.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._timeRangeUnitColorButton.Location = new System.Drawing.Point(38, 19);
            this._timeRangeUnitColorButton.Name = "_timeRangeUnitColorButton";
            this._timeRangeUnitColorButton.Size = new System.Drawing.Size(34, 17);
            this._timeRangeUnitColorButton.TabIndex = 0;
            // 
            // _triggerAutoButton
            // 
            this._triggerAutoButton.Location = new System.Drawing.Point(6, 231);
            this._triggerAutoButton.Name = "_triggerAutoButton";
            this._triggerAutoButton.Size = new System.Drawing.Size(87, 23);
            this._triggerAutoButton.TabIndex = 6;
            this._triggerAutoButton.Text = "Auto Adjust";
            this._triggerAutoButton.UseVisualStyleBackColor = true;
            this._triggerAutoButton.Click += new System.EventHandler(this._triggerAutoButton_Click);
            // 
            // _trigger1Button
            // 
            this._trigger1Button.Appearance = System.Windows.Forms.Appearance.Button;
            this._trigger1Button.AutoSize = true;
            this._trigger1Button.Checked = true;
            this._trigger1Button.CheckState = System.Windows.Forms.CheckState.Checked;
            this._trigger1Button.Location = new System.Drawing.Point(6, 72);
            this._trigger1Button.Name = "_trigger1Button";
            this._trigger1Button.Size = new System.Drawing.Size(38, 23);
            this._trigger1Button.TabIndex = 3;
            this._trigger1Button.Text = "CH1";
            this._trigger1Button.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._trigger1Button.UseVisualStyleBackColor = true;
            this._trigger1Button.CheckedChanged += new System.EventHandler(this._trigger1Button_CheckedChanged);
            // 
            // _drawingArea
            // 
            this._drawingArea.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._drawingArea.BackColor = System.Drawing.Color.Black;
            this._drawingArea.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._drawingArea.Cursor = System.Windows.Forms.Cursors.Cross;
            this._drawingArea.ForeColor = System.Drawing.Color.White;
            this._drawingArea.Location = new System.Drawing.Point(9, 12);
            this._drawingArea.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this._drawingArea.Name = "_drawingArea";
            this._drawingArea.Size = new System.Drawing.Size(733, 259);
            this._drawingArea.TabIndex = 0;
            this._drawingArea.Paint += new System.Windows.Forms.PaintEventHandler(this._drawingArea_Paint);
            this._drawingArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this._drawingArea_MouseDown);
            this._drawingArea.MouseLeave += new System.EventHandler(this._drawingArea_MouseLeave);
            this._drawingArea.MouseMove += new System.Windows.Forms.MouseEventHandler(this._drawingArea_MouseMove);
            this._drawingArea.MouseUp += new System.Windows.Forms.MouseEventHandler(this._drawingArea_MouseUp);
            this._drawingArea.Resize += new System.EventHandler(this._drawingArea_Resize);
            // 
            // _animationTimer
            // 
            this._animationTimer.Tick += new System.EventHandler(this._animationTimer_Tick);
            // 
            // _timeAxisPanel
            // 
            this._timeAxisPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._timeAxisPanel.BackColor = System.Drawing.Color.Black;
            this._timeAxisPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._timeAxisPanel.Location = new System.Drawing.Point(9, 271);
            this._timeAxisPanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this._timeAxisPanel.Name = "_timeAxisPanel";
            this._timeAxisPanel.Size = new System.Drawing.Size(733, 20);
            this._timeAxisPanel.TabIndex = 1;
            this._timeAxisPanel.Paint += new System.Windows.Forms.PaintEventHandler(this._timeAxisPanel_Paint);
            // 
            // _optionShowControlPanelButton
            // 
            this._optionShowControlPanelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._optionShowControlPanelButton.AutoSize = true;
            this._optionShowControlPanelButton.Checked = true;
            this._optionShowControlPanelButton.CheckState = System.Windows.Forms.CheckState.Checked;
            this._optionShowControlPanelButton.Location = new System.Drawing.Point(9, 300);
            this._optionShowControlPanelButton.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this._optionShowControlPanelButton.Name = "_optionShowControlPanelButton";
            this._optionShowControlPanelButton.Size = new System.Drawing.Size(151, 17);
            this._optionShowControlPanelButton.TabIndex = 2;
            this._optionShowControlPanelButton.Text = "~OptionShowControlPanel";
            this._optionShowControlPanelButton.UseVisualStyleBackColor = true;
            this._optionShowControlPanelButton.CheckedChanged += new System.EventHandler(this._optionShowControlPanelButton_CheckedChanged);
            // 
            // _ch1VertAutoAdjustButton
            // 
            this._ch1VertAutoAdjustButton.Location = new System.Drawing.Point(6, 231);
            this._ch1VertAutoAdjustButton.Name = "_ch1VertAutoAdjustButton";
            this._ch1VertAutoAdjustButton.Size = new System.Drawing.Size(87, 23);
            this._ch1VertAutoAdjustButton.TabIndex = 2;
            this._ch1VertAutoAdjustButton.Text = "Auto Adjust";
            this._ch1VertAutoAdjustButton.UseVisualStyleBackColor = true;
            this._ch1VertAutoAdjustButton.Click += new System.EventHandler(this._ch1VertAutoAdjustButton_Click);
            // 
            // _ch1VertPositionSteeringWheel
            // 
            this._ch1VertPositionSteeringWheel.ShowTicks = false;
            this._ch1VertPositionSteeringWheel.Debug = false;
            this._ch1VertPositionSteeringWheel.ShowValue = false;
            this._ch1VertPositionSteeringWheel.TickColor = System.Drawing.Color.Black;
            this._ch1VertPositionSteeringWheel.Location = new System.Drawing.Point(13, 14);
            this._ch1VertPositionSteeringWheel.Maximum = 1000D;
            this._ch1VertPositionSteeringWheel.Minimum = -1000D;
            this._ch1VertPositionSteeringWheel.Name = "_ch1VertPositionSteeringWheel";
            this._ch1VertPositionSteeringWheel.Orientation = SteeringWheelCtrl.SteeringWheel.OrientationEnum.Horizontal;
            this._ch1VertPositionSteeringWheel.RotaryShiftAngle = 0D;
            this._ch1VertPositionSteeringWheel.Size = new System.Drawing.Size(60, 60);
            this._ch1VertPositionSteeringWheel.Style = SteeringWheelCtrl.SteeringWheel.StyleEnum.Dial;
            this._ch1VertPositionSteeringWheel.TabIndex = 0;
            this._ch1VertPositionSteeringWheel.Value = 0D;
            this._ch1VertPositionSteeringWheel.WheelAngle = 0D;
            this._ch1VertPositionSteeringWheel.ValueChanged += new System.EventHandler(this._ch1VertPositionSteeringWheel_ValueChanged);
            // 
            // _horizontalScaleTextBox
            // 
            this._horizontalScaleTextBox.Location = new System.Drawing.Point(7, 19);
            this._horizontalScaleTextBox.Name = "_horizontalScaleTextBox";
            this._horizontalScaleTextBox.ReadOnly = true;
            this._horizontalScaleTextBox.Size = new System.Drawing.Size(73, 20);
            this._horizontalScaleTextBox.TabIndex = 0;
            this._horizontalScaleTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _horizontalScaleGroup
            // 
            this._horizontalScaleGroup.Controls.Add(this._horizontalScaleTextBox);
            this._horizontalScaleGroup.Controls.Add(this._horizontalScaleSteeringWheel);
            this._horizontalScaleGroup.Location = new System.Drawing.Point(6, 102);
            this._horizontalScaleGroup.Name = "_horizontalScaleGroup";
            this._horizontalScaleGroup.Size = new System.Drawing.Size(87, 123);
            this._horizontalScaleGroup.TabIndex = 1;
            this._horizontalScaleGroup.TabStop = false;
            this._horizontalScaleGroup.Text = "Scale";
            // 
            // _horizontalScaleSteeringWheel
            // 
            this._horizontalScaleSteeringWheel.ShowTicks = false;
            this._horizontalScaleSteeringWheel.Debug = false;
            this._horizontalScaleSteeringWheel.ShowValue = false;
            this._horizontalScaleSteeringWheel.TickColor = System.Drawing.Color.Black;
            this._horizontalScaleSteeringWheel.Location = new System.Drawing.Point(8, 47);
            this._horizontalScaleSteeringWheel.Maximum = 50D;
            this._horizontalScaleSteeringWheel.Minimum = 0D;
            this._horizontalScaleSteeringWheel.Name = "_horizontalScaleSteeringWheel";
            this._horizontalScaleSteeringWheel.Orientation = SteeringWheelCtrl.SteeringWheel.OrientationEnum.Horizontal;
            this._horizontalScaleSteeringWheel.RotaryShiftAngle = 0D;
            this._horizontalScaleSteeringWheel.Size = new System.Drawing.Size(70, 70);
            this._horizontalScaleSteeringWheel.Style = SteeringWheelCtrl.SteeringWheel.StyleEnum.Dial;
            this._horizontalScaleSteeringWheel.TabIndex = 1;
            this._horizontalScaleSteeringWheel.Value = 0D;
            this._horizontalScaleSteeringWheel.WheelAngle = 0D;
            this._horizontalScaleSteeringWheel.ValueChanged += new System.EventHandler(this._horizontalScaleSteeringWheel_ValueChanged);
            // 
            // _horizontalPositionGroup
            // 
            this._horizontalPositionGroup.Controls.Add(this._horizontalPositionSteeringWheel);
            this._horizontalPositionGroup.Location = new System.Drawing.Point(6, 19);
            this._horizontalPositionGroup.Name = "_horizontalPositionGroup";
            this._horizontalPositionGroup.Size = new System.Drawing.Size(87, 77);
            this._horizontalPositionGroup.TabIndex = 0;
            this._horizontalPositionGroup.TabStop = false;
            this._horizontalPositionGroup.Text = "Position";
            // 
            // _horizontalPositionSteeringWheel
            // 
            this._horizontalPositionSteeringWheel.ShowTicks = false;
            this._horizontalPositionSteeringWheel.Debug = false;
            this._horizontalPositionSteeringWheel.ShowValue = false;
            this._horizontalPositionSteeringWheel.TickColor = System.Drawing.Color.Black;
            this._horizontalPositionSteeringWheel.Location = new System.Drawing.Point(13, 14);
            this._horizontalPositionSteeringWheel.Maximum = 1000D;
            this._horizontalPositionSteeringWheel.Minimum = -1000D;
            this._horizontalPositionSteeringWheel.Name = "_horizontalPositionSteeringWheel";
            this._horizontalPositionSteeringWheel.Orientation = SteeringWheelCtrl.SteeringWheel.OrientationEnum.Horizontal;
            this._horizontalPositionSteeringWheel.RotaryShiftAngle = 0D;
            this._horizontalPositionSteeringWheel.Size = new System.Drawing.Size(60, 60);
            this._horizontalPositionSteeringWheel.Style = SteeringWheelCtrl.SteeringWheel.StyleEnum.Dial;
            this._horizontalPositionSteeringWheel.TabIndex = 0;
            this._horizontalPositionSteeringWheel.Value = 0D;
            this._horizontalPositionSteeringWheel.WheelAngle = 0D;
            this._horizontalPositionSteeringWheel.ValueChanged += new System.EventHandler(this._horizontalPositionSteeringWheel_ValueChanged);
            // 
            // _horizontalGroup
            // 
            this._horizontalGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._horizontalGroup.Controls.Add(this._horizontalScaleGroup);
            this._horizontalGroup.Controls.Add(this._horizontalAutoAdjustButton);
            this._horizontalGroup.Controls.Add(this._horizontalPositionGroup);
            this._horizontalGroup.Location = new System.Drawing.Point(114, 323);
            this._horizontalGroup.Name = "_horizontalGroup";
            this._horizontalGroup.Size = new System.Drawing.Size(99, 260);
            this._horizontalGroup.TabIndex = 5;
            this._horizontalGroup.TabStop = false;
            this._horizontalGroup.Text = "Horizontal";
            // 
            // _horizontalAutoAdjustButton
            // 
            this._horizontalAutoAdjustButton.Location = new System.Drawing.Point(6, 231);
            this._horizontalAutoAdjustButton.Name = "_horizontalAutoAdjustButton";
            this._horizontalAutoAdjustButton.Size = new System.Drawing.Size(87, 23);
            this._horizontalAutoAdjustButton.TabIndex = 2;
            this._horizontalAutoAdjustButton.Text = "Auto Adjust";
            this._horizontalAutoAdjustButton.UseVisualStyleBackColor = true;
            this._horizontalAutoAdjustButton.Click += new System.EventHandler(this._horizontalAutoAdjustButton_Click);
            // 
            // _ch1VertPositionGroup
            // 
            this._ch1VertPositionGroup.Controls.Add(this._ch1VertPositionSteeringWheel);
            this._ch1VertPositionGroup.Location = new System.Drawing.Point(6, 19);
            this._ch1VertPositionGroup.Name = "_ch1VertPositionGroup";
            this._ch1VertPositionGroup.Size = new System.Drawing.Size(87, 77);
            this._ch1VertPositionGroup.TabIndex = 0;
            this._ch1VertPositionGroup.TabStop = false;
            this._ch1VertPositionGroup.Text = "Position";
            // 
            // _ch1VertUnitTextBox
            // 
            this._ch1VertUnitTextBox.Location = new System.Drawing.Point(7, 19);
            this._ch1VertUnitTextBox.Name = "_ch1VertUnitTextBox";
            this._ch1VertUnitTextBox.ReadOnly = true;
            this._ch1VertUnitTextBox.Size = new System.Drawing.Size(73, 20);
            this._ch1VertUnitTextBox.TabIndex = 0;
            this._ch1VertUnitTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _ch1VertGroup
            // 
            this._ch1VertGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._ch1VertGroup.Controls.Add(this._ch1VertUnitColorButtonPanel);
            this._ch1VertGroup.Controls.Add(this._ch1VertScaleGroup);
            this._ch1VertGroup.Controls.Add(this._ch1VertPositionGroup);
            this._ch1VertGroup.Controls.Add(this._ch1VertAutoAdjustButton);
            this._ch1VertGroup.Location = new System.Drawing.Point(9, 323);
            this._ch1VertGroup.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this._ch1VertGroup.Name = "_ch1VertGroup";
            this._ch1VertGroup.Size = new System.Drawing.Size(99, 260);
            this._ch1VertGroup.TabIndex = 4;
            this._ch1VertGroup.TabStop = false;
            this._ch1VertGroup.Text = "CH1 Vertical";
            // 
            // _ch1VertUnitColorButtonPanel
            // 
            this._ch1VertUnitColorButtonPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._ch1VertUnitColorButtonPanel.Location = new System.Drawing.Point(77, 0);
            this._ch1VertUnitColorButtonPanel.Name = "_ch1VertUnitColorButtonPanel";
            this._ch1VertUnitColorButtonPanel.Size = new System.Drawing.Size(16, 16);
            this._ch1VertUnitColorButtonPanel.TabIndex = 11;
            // 
            // _ch1VertScaleGroup
            // 
            this._ch1VertScaleGroup.Controls.Add(this._ch1VertUnitTextBox);
            this._ch1VertScaleGroup.Controls.Add(this._ch1VertScaleSteeringWheel);
            this._ch1VertScaleGroup.Location = new System.Drawing.Point(6, 102);
            this._ch1VertScaleGroup.Name = "_ch1VertScaleGroup";
            this._ch1VertScaleGroup.Size = new System.Drawing.Size(87, 123);
            this._ch1VertScaleGroup.TabIndex = 1;
            this._ch1VertScaleGroup.TabStop = false;
            this._ch1VertScaleGroup.Text = "Scale";
            // 
            // _ch1VertScaleSteeringWheel
            // 
            this._ch1VertScaleSteeringWheel.ShowTicks = false;
            this._ch1VertScaleSteeringWheel.Debug = false;
            this._ch1VertScaleSteeringWheel.ShowValue = false;
            this._ch1VertScaleSteeringWheel.TickColor = System.Drawing.Color.Black;
            this._ch1VertScaleSteeringWheel.Location = new System.Drawing.Point(8, 47);
            this._ch1VertScaleSteeringWheel.Maximum = 1000D;
            this._ch1VertScaleSteeringWheel.Minimum = 1D;
            this._ch1VertScaleSteeringWheel.Name = "_ch1VertScaleSteeringWheel";
            this._ch1VertScaleSteeringWheel.Orientation = SteeringWheelCtrl.SteeringWheel.OrientationEnum.Horizontal;
            this._ch1VertScaleSteeringWheel.RotaryShiftAngle = 0D;
            this._ch1VertScaleSteeringWheel.Size = new System.Drawing.Size(70, 70);
            this._ch1VertScaleSteeringWheel.Style = SteeringWheelCtrl.SteeringWheel.StyleEnum.Dial;
            this._ch1VertScaleSteeringWheel.TabIndex = 1;
            this._ch1VertScaleSteeringWheel.Value = 1D;
            this._ch1VertScaleSteeringWheel.WheelAngle = 0D;
            this._ch1VertScaleSteeringWheel.ValueChanged += new System.EventHandler(this._ch1VertScaleSteeringWheel_ValueChanged);
            // 
            // _cursorValueTextBox
            // 
            this._cursorValueTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._cursorValueTextBox.Location = new System.Drawing.Point(216, 297);
            this._cursorValueTextBox.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this._cursorValueTextBox.Name = "_cursorValueTextBox";
            this._cursorValueTextBox.ReadOnly = true;
            this._cursorValueTextBox.Size = new System.Drawing.Size(526, 20);
            this._cursorValueTextBox.TabIndex = 3;
            this._cursorValueTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _ch2VertGroup
            // 
            this._ch2VertGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._ch2VertGroup.Controls.Add(this._ch2VertUnitColorButtonPanel);
            this._ch2VertGroup.Controls.Add(this._ch2VertScaleGroup);
            this._ch2VertGroup.Controls.Add(this._ch2VertPositionGroup);
            this._ch2VertGroup.Controls.Add(this._ch2VertAutoAdjustButton);
            this._ch2VertGroup.Location = new System.Drawing.Point(216, 323);
            this._ch2VertGroup.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this._ch2VertGroup.Name = "_ch2VertGroup";
            this._ch2VertGroup.Size = new System.Drawing.Size(99, 260);
            this._ch2VertGroup.TabIndex = 6;
            this._ch2VertGroup.TabStop = false;
            this._ch2VertGroup.Text = "CH2 Vertical";
            // 
            // _ch2VertUnitColorButtonPanel
            // 
            this._ch2VertUnitColorButtonPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._ch2VertUnitColorButtonPanel.Location = new System.Drawing.Point(77, 0);
            this._ch2VertUnitColorButtonPanel.Name = "_ch2VertUnitColorButtonPanel";
            this._ch2VertUnitColorButtonPanel.Size = new System.Drawing.Size(16, 16);
            this._ch2VertUnitColorButtonPanel.TabIndex = 12;
            // 
            // _ch2VertScaleGroup
            // 
            this._ch2VertScaleGroup.Controls.Add(this._ch2VertUnitTextBox);
            this._ch2VertScaleGroup.Controls.Add(this._ch2VertScaleSteeringWheel);
            this._ch2VertScaleGroup.Location = new System.Drawing.Point(6, 102);
            this._ch2VertScaleGroup.Name = "_ch2VertScaleGroup";
            this._ch2VertScaleGroup.Size = new System.Drawing.Size(87, 123);
            this._ch2VertScaleGroup.TabIndex = 1;
            this._ch2VertScaleGroup.TabStop = false;
            this._ch2VertScaleGroup.Text = "Scale";
            // 
            // _ch2VertUnitTextBox
            // 
            this._ch2VertUnitTextBox.Location = new System.Drawing.Point(7, 19);
            this._ch2VertUnitTextBox.Name = "_ch2VertUnitTextBox";
            this._ch2VertUnitTextBox.ReadOnly = true;
            this._ch2VertUnitTextBox.Size = new System.Drawing.Size(73, 20);
            this._ch2VertUnitTextBox.TabIndex = 0;
            this._ch2VertUnitTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _ch2VertScaleSteeringWheel
            // 
            this._ch2VertScaleSteeringWheel.ShowTicks = false;
            this._ch2VertScaleSteeringWheel.Debug = false;
            this._ch2VertScaleSteeringWheel.ShowValue = false;
            this._ch2VertScaleSteeringWheel.TickColor = System.Drawing.Color.Black;
            this._ch2VertScaleSteeringWheel.Location = new System.Drawing.Point(8, 47);
            this._ch2VertScaleSteeringWheel.Maximum = 1000D;
            this._ch2VertScaleSteeringWheel.Minimum = 1D;
            this._ch2VertScaleSteeringWheel.Name = "_ch2VertScaleSteeringWheel";
            this._ch2VertScaleSteeringWheel.Orientation = SteeringWheelCtrl.SteeringWheel.OrientationEnum.Horizontal;
            this._ch2VertScaleSteeringWheel.RotaryShiftAngle = 0D;
            this._ch2VertScaleSteeringWheel.Size = new System.Drawing.Size(70, 70);
            this._ch2VertScaleSteeringWheel.Style = SteeringWheelCtrl.SteeringWheel.StyleEnum.Dial;
            this._ch2VertScaleSteeringWheel.TabIndex = 1;
            this._ch2VertScaleSteeringWheel.Value = 1D;
            this._ch2VertScaleSteeringWheel.WheelAngle = 0D;
            this._ch2VertScaleSteeringWheel.ValueChanged += new System.EventHandler(this._ch2VertScaleSteeringWheel_ValueChanged);
            // 
            // _ch2VertPositionGroup
            // 
            this._ch2VertPositionGroup.Controls.Add(this._ch2VertPositionSteeringWheel);
            this._ch2VertPositionGroup.Location = new System.Drawing.Point(6, 19);
            this._ch2VertPositionGroup.Name = "_ch2VertPositionGroup";
            this._ch2VertPositionGroup.Size = new System.Drawing.Size(87, 77);
            this._ch2VertPositionGroup.TabIndex = 0;
            this._ch2VertPositionGroup.TabStop = false;
            this._ch2VertPositionGroup.Text = "Position";
            // 
            // _ch2VertPositionSteeringWheel
            // 
            this._ch2VertPositionSteeringWheel.ShowTicks = false;
            this._ch2VertPositionSteeringWheel.Debug = false;
            this._ch2VertPositionSteeringWheel.ShowValue = false;
            this._ch2VertPositionSteeringWheel.TickColor = System.Drawing.Color.Black;
            this._ch2VertPositionSteeringWheel.Location = new System.Drawing.Point(13, 14);
            this._ch2VertPositionSteeringWheel.Maximum = 1000D;
            this._ch2VertPositionSteeringWheel.Minimum = -1000D;
            this._ch2VertPositionSteeringWheel.Name = "_ch2VertPositionSteeringWheel";
            this._ch2VertPositionSteeringWheel.Orientation = SteeringWheelCtrl.SteeringWheel.OrientationEnum.Horizontal;
            this._ch2VertPositionSteeringWheel.RotaryShiftAngle = 0D;
            this._ch2VertPositionSteeringWheel.Size = new System.Drawing.Size(60, 60);
            this._ch2VertPositionSteeringWheel.Style = SteeringWheelCtrl.SteeringWheel.StyleEnum.Dial;
            this._ch2VertPositionSteeringWheel.TabIndex = 0;
            this._ch2VertPositionSteeringWheel.Value = 0D;
            this._ch2VertPositionSteeringWheel.WheelAngle = 0D;
            this._ch2VertPositionSteeringWheel.ValueChanged += new System.EventHandler(this._ch2VertPositionSteeringWheel_ValueChanged);
            // 
            // _ch2VertAutoAdjustButton
            // 
            this._ch2VertAutoAdjustButton.Location = new System.Drawing.Point(6, 231);
            this._ch2VertAutoAdjustButton.Name = "_ch2VertAutoAdjustButton";
            this._ch2VertAutoAdjustButton.Size = new System.Drawing.Size(87, 23);
            this._ch2VertAutoAdjustButton.TabIndex = 2;
            this._ch2VertAutoAdjustButton.Text = "Auto Adjust";
            this._ch2VertAutoAdjustButton.UseVisualStyleBackColor = true;
            this._ch2VertAutoAdjustButton.Click += new System.EventHandler(this._ch2VertAutoAdjustButton_Click);
            // 
            // _modeGroup
            // 
            this._modeGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._modeGroup.Controls.Add(this._chInvertGroup);
            this._modeGroup.Controls.Add(this._ch4ColorButton);
            this._modeGroup.Controls.Add(this._ch4Button);
            this._modeGroup.Controls.Add(this._ch3ColorButton);
            this._modeGroup.Controls.Add(this._ch3Button);
            this._modeGroup.Controls.Add(this._xyzColorButton);
            this._modeGroup.Controls.Add(this._xyzButton);
            this._modeGroup.Controls.Add(this._xyColorButton);
            this._modeGroup.Controls.Add(this._addColorButton);
            this._modeGroup.Controls.Add(this._ch2ColorButton);
            this._modeGroup.Controls.Add(this._ch1ColorButton);
            this._modeGroup.Controls.Add(this._addButton);
            this._modeGroup.Controls.Add(this._xyButton);
            this._modeGroup.Controls.Add(this._ch2Button);
            this._modeGroup.Controls.Add(this._ch1Button);
            this._modeGroup.Location = new System.Drawing.Point(525, 323);
            this._modeGroup.Name = "_modeGroup";
            this._modeGroup.Size = new System.Drawing.Size(111, 260);
            this._modeGroup.TabIndex = 9;
            this._modeGroup.TabStop = false;
            this._modeGroup.Text = "Mode";
            // 
            // _chInvertGroup
            // 
            this._chInvertGroup.Controls.Add(this._invertCh4Button);
            this._chInvertGroup.Controls.Add(this._invertCh2Button);
            this._chInvertGroup.Controls.Add(this._invertCh3Button);
            this._chInvertGroup.Location = new System.Drawing.Point(6, 208);
            this._chInvertGroup.Name = "_chInvertGroup";
            this._chInvertGroup.Size = new System.Drawing.Size(99, 46);
            this._chInvertGroup.TabIndex = 16;
            this._chInvertGroup.TabStop = false;
            this._chInvertGroup.Text = "Invert Channel";
            // 
            // _invertCh4Button
            // 
            this._invertCh4Button.Appearance = System.Windows.Forms.Appearance.Button;
            this._invertCh4Button.Location = new System.Drawing.Point(68, 17);
            this._invertCh4Button.Name = "_invertCh4Button";
            this._invertCh4Button.Size = new System.Drawing.Size(25, 23);
            this._invertCh4Button.TabIndex = 2;
            this._invertCh4Button.Text = "4";
            this._invertCh4Button.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._invertCh4Button.UseVisualStyleBackColor = true;
            this._invertCh4Button.CheckedChanged += new System.EventHandler(this._chInvertButton_CheckedChanged);
            // 
            // _invertCh2Button
            // 
            this._invertCh2Button.Appearance = System.Windows.Forms.Appearance.Button;
            this._invertCh2Button.Location = new System.Drawing.Point(6, 17);
            this._invertCh2Button.Name = "_invertCh2Button";
            this._invertCh2Button.Size = new System.Drawing.Size(25, 23);
            this._invertCh2Button.TabIndex = 0;
            this._invertCh2Button.Text = "2";
            this._invertCh2Button.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._invertCh2Button.UseVisualStyleBackColor = true;
            this._invertCh2Button.CheckedChanged += new System.EventHandler(this._chInvertButton_CheckedChanged);
            // 
            // _invertCh3Button
            // 
            this._invertCh3Button.Appearance = System.Windows.Forms.Appearance.Button;
            this._invertCh3Button.Location = new System.Drawing.Point(37, 17);
            this._invertCh3Button.Name = "_invertCh3Button";
            this._invertCh3Button.Size = new System.Drawing.Size(25, 23);
            this._invertCh3Button.TabIndex = 1;
            this._invertCh3Button.Text = "3";
            this._invertCh3Button.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._invertCh3Button.UseVisualStyleBackColor = true;
            this._invertCh3Button.CheckedChanged += new System.EventHandler(this._chInvertButton_CheckedChanged);
            // 
            // _ch4ColorButton
            // 
            this._ch4ColorButton.color = System.Drawing.Color.White;
            this._ch4ColorButton.Location = new System.Drawing.Point(68, 100);
            this._ch4ColorButton.Name = "_ch4ColorButton";
            this._ch4ColorButton.Size = new System.Drawing.Size(37, 21);
            this._ch4ColorButton.TabIndex = 7;
            // 
            // _ch4Button
            // 
            this._ch4Button.Appearance = System.Windows.Forms.Appearance.Button;
            this._ch4Button.Location = new System.Drawing.Point(6, 100);
            this._ch4Button.Name = "_ch4Button";
            this._ch4Button.Size = new System.Drawing.Size(56, 21);
            this._ch4Button.TabIndex = 6;
            this._ch4Button.Text = "CH4";
            this._ch4Button.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._ch4Button.UseVisualStyleBackColor = true;
            this._ch4Button.CheckedChanged += new System.EventHandler(this._ch4Button_CheckedChanged);
            // 
            // _ch3ColorButton
            // 
            this._ch3ColorButton.color = System.Drawing.Color.White;
            this._ch3ColorButton.Location = new System.Drawing.Point(68, 73);
            this._ch3ColorButton.Name = "_ch3ColorButton";
            this._ch3ColorButton.Size = new System.Drawing.Size(37, 21);
            this._ch3ColorButton.TabIndex = 5;
            // 
            // _ch3Button
            // 
            this._ch3Button.Appearance = System.Windows.Forms.Appearance.Button;
            this._ch3Button.Location = new System.Drawing.Point(6, 73);
            this._ch3Button.Name = "_ch3Button";
            this._ch3Button.Size = new System.Drawing.Size(56, 21);
            this._ch3Button.TabIndex = 4;
            this._ch3Button.Text = "CH3";
            this._ch3Button.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._ch3Button.UseVisualStyleBackColor = true;
            this._ch3Button.CheckedChanged += new System.EventHandler(this._ch3Button_CheckedChanged);
            // 
            // _xyzColorButton
            // 
            this._xyzColorButton.color = System.Drawing.Color.White;
            this._xyzColorButton.Location = new System.Drawing.Point(68, 181);
            this._xyzColorButton.Name = "_xyzColorButton";
            this._xyzColorButton.Size = new System.Drawing.Size(37, 21);
            this._xyzColorButton.TabIndex = 13;
            // 
            // _xyzButton
            // 
            this._xyzButton.Appearance = System.Windows.Forms.Appearance.Button;
            this._xyzButton.Location = new System.Drawing.Point(6, 181);
            this._xyzButton.Name = "_xyzButton";
            this._xyzButton.Size = new System.Drawing.Size(56, 21);
            this._xyzButton.TabIndex = 12;
            this._xyzButton.Text = "XYZ";
            this._xyzButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._xyzButton.UseVisualStyleBackColor = true;
            this._xyzButton.CheckedChanged += new System.EventHandler(this._xyzButton_CheckedChanged);
            // 
            // _xyColorButton
            // 
            this._xyColorButton.color = System.Drawing.Color.White;
            this._xyColorButton.Location = new System.Drawing.Point(68, 154);
            this._xyColorButton.Name = "_xyColorButton";
            this._xyColorButton.Size = new System.Drawing.Size(37, 21);
            this._xyColorButton.TabIndex = 11;
            // 
            // _addColorButton
            // 
            this._addColorButton.color = System.Drawing.Color.White;
            this._addColorButton.Location = new System.Drawing.Point(68, 127);
            this._addColorButton.Name = "_addColorButton";
            this._addColorButton.Size = new System.Drawing.Size(37, 21);
            this._addColorButton.TabIndex = 9;
            // 
            // _ch2ColorButton
            // 
            this._ch2ColorButton.color = System.Drawing.Color.White;
            this._ch2ColorButton.Location = new System.Drawing.Point(68, 45);
            this._ch2ColorButton.Name = "_ch2ColorButton";
            this._ch2ColorButton.Size = new System.Drawing.Size(37, 21);
            this._ch2ColorButton.TabIndex = 3;
            // 
            // _ch1ColorButton
            // 
            this._ch1ColorButton.color = System.Drawing.Color.White;
            this._ch1ColorButton.Location = new System.Drawing.Point(68, 19);
            this._ch1ColorButton.Name = "_ch1ColorButton";
            this._ch1ColorButton.Size = new System.Drawing.Size(37, 21);
            this._ch1ColorButton.TabIndex = 1;
            // 
            // _addButton
            // 
            this._addButton.Appearance = System.Windows.Forms.Appearance.Button;
            this._addButton.Location = new System.Drawing.Point(6, 127);
            this._addButton.Name = "_addButton";
            this._addButton.Size = new System.Drawing.Size(56, 21);
            this._addButton.TabIndex = 8;
            this._addButton.Text = "ADD";
            this._addButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._addButton.UseVisualStyleBackColor = true;
            this._addButton.CheckedChanged += new System.EventHandler(this._addButton_CheckedChanged);
            // 
            // _xyButton
            // 
            this._xyButton.Appearance = System.Windows.Forms.Appearance.Button;
            this._xyButton.Location = new System.Drawing.Point(6, 154);
            this._xyButton.Name = "_xyButton";
            this._xyButton.Size = new System.Drawing.Size(56, 21);
            this._xyButton.TabIndex = 10;
            this._xyButton.Text = "XY";
            this._xyButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._xyButton.UseVisualStyleBackColor = true;
            this._xyButton.CheckedChanged += new System.EventHandler(this._xyButton_CheckedChanged);
            // 
            // _ch2Button
            // 
            this._ch2Button.Appearance = System.Windows.Forms.Appearance.Button;
            this._ch2Button.Location = new System.Drawing.Point(6, 46);
            this._ch2Button.Name = "_ch2Button";
            this._ch2Button.Size = new System.Drawing.Size(56, 21);
            this._ch2Button.TabIndex = 2;
            this._ch2Button.Text = "CH2";
            this._ch2Button.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._ch2Button.UseVisualStyleBackColor = true;
            this._ch2Button.CheckedChanged += new System.EventHandler(this._ch2Button_CheckedChanged);
            // 
            // _ch1Button
            // 
            this._ch1Button.Appearance = System.Windows.Forms.Appearance.Button;
            this._ch1Button.Checked = true;
            this._ch1Button.CheckState = System.Windows.Forms.CheckState.Checked;
            this._ch1Button.Location = new System.Drawing.Point(6, 19);
            this._ch1Button.Name = "_ch1Button";
            this._ch1Button.Size = new System.Drawing.Size(56, 21);
            this._ch1Button.TabIndex = 0;
            this._ch1Button.Text = "CH1";
            this._ch1Button.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._ch1Button.UseVisualStyleBackColor = true;
            this._ch1Button.CheckedChanged += new System.EventHandler(this._ch1Button_CheckedChanged);
            // 
            // _ch3VertGroup
            // 
            this._ch3VertGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._ch3VertGroup.Controls.Add(this._ch3VertUnitColorButtonPanel);
            this._ch3VertGroup.Controls.Add(this._ch3VertScaleGroup);
            this._ch3VertGroup.Controls.Add(this._ch3VertPositionGroup);
            this._ch3VertGroup.Controls.Add(this._ch3VertAutoAdjustButton);
            this._ch3VertGroup.Location = new System.Drawing.Point(318, 323);
            this._ch3VertGroup.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this._ch3VertGroup.Name = "_ch3VertGroup";
            this._ch3VertGroup.Size = new System.Drawing.Size(99, 260);
            this._ch3VertGroup.TabIndex = 7;
            this._ch3VertGroup.TabStop = false;
            this._ch3VertGroup.Text = "CH3 Vertical";
            // 
            // _ch3VertUnitColorButtonPanel
            // 
            this._ch3VertUnitColorButtonPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._ch3VertUnitColorButtonPanel.Location = new System.Drawing.Point(77, 0);
            this._ch3VertUnitColorButtonPanel.Name = "_ch3VertUnitColorButtonPanel";
            this._ch3VertUnitColorButtonPanel.Size = new System.Drawing.Size(16, 16);
            this._ch3VertUnitColorButtonPanel.TabIndex = 13;
            // 
            // _ch3VertScaleGroup
            // 
            this._ch3VertScaleGroup.Controls.Add(this._ch3VertUnitTextBox);
            this._ch3VertScaleGroup.Controls.Add(this._ch3VertScaleSteeringWheel);
            this._ch3VertScaleGroup.Location = new System.Drawing.Point(6, 102);
            this._ch3VertScaleGroup.Name = "_ch3VertScaleGroup";
            this._ch3VertScaleGroup.Size = new System.Drawing.Size(87, 123);
            this._ch3VertScaleGroup.TabIndex = 1;
            this._ch3VertScaleGroup.TabStop = false;
            this._ch3VertScaleGroup.Text = "Scale";
            // 
            // _ch3VertUnitTextBox
            // 
            this._ch3VertUnitTextBox.Location = new System.Drawing.Point(7, 19);
            this._ch3VertUnitTextBox.Name = "_ch3VertUnitTextBox";
            this._ch3VertUnitTextBox.ReadOnly = true;
            this._ch3VertUnitTextBox.Size = new System.Drawing.Size(73, 20);
            this._ch3VertUnitTextBox.TabIndex = 0;
            this._ch3VertUnitTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _ch3VertScaleSteeringWheel
            // 
            this._ch3VertScaleSteeringWheel.ShowTicks = false;
            this._ch3VertScaleSteeringWheel.Debug = false;
            this._ch3VertScaleSteeringWheel.ShowValue = false;
            this._ch3VertScaleSteeringWheel.TickColor = System.Drawing.Color.Black;
            this._ch3VertScaleSteeringWheel.Location = new System.Drawing.Point(8, 47);
            this._ch3VertScaleSteeringWheel.Maximum = 1000D;
            this._ch3VertScaleSteeringWheel.Minimum = 1D;
            this._ch3VertScaleSteeringWheel.Name = "_ch3VertScaleSteeringWheel";
            this._ch3VertScaleSteeringWheel.Orientation = SteeringWheelCtrl.SteeringWheel.OrientationEnum.Horizontal;
            this._ch3VertScaleSteeringWheel.RotaryShiftAngle = 0D;
            this._ch3VertScaleSteeringWheel.Size = new System.Drawing.Size(70, 70);
            this._ch3VertScaleSteeringWheel.Style = SteeringWheelCtrl.SteeringWheel.StyleEnum.Dial;
            this._ch3VertScaleSteeringWheel.TabIndex = 1;
            this._ch3VertScaleSteeringWheel.Value = 1D;
            this._ch3VertScaleSteeringWheel.WheelAngle = 0D;
            this._ch3VertScaleSteeringWheel.ValueChanged += new System.EventHandler(this._ch3VertScaleSteeringWheel_ValueChanged);
            // 
            // _ch3VertPositionGroup
            // 
            this._ch3VertPositionGroup.Controls.Add(this._ch3VertPositionSteeringWheel);
            this._ch3VertPositionGroup.Location = new System.Drawing.Point(6, 19);
            this._ch3VertPositionGroup.Name = "_ch3VertPositionGroup";
            this._ch3VertPositionGroup.Size = new System.Drawing.Size(87, 77);
            this._ch3VertPositionGroup.TabIndex = 0;
            this._ch3VertPositionGroup.TabStop = false;
            this._ch3VertPositionGroup.Text = "Position";
            // 
            // _ch3VertPositionSteeringWheel
            // 
            this._ch3VertPositionSteeringWheel.ShowTicks = false;
            this._ch3VertPositionSteeringWheel.Debug = false;
            this._ch3VertPositionSteeringWheel.ShowValue = false;
            this._ch3VertPositionSteeringWheel.TickColor = System.Drawing.Color.Black;
            this._ch3VertPositionSteeringWheel.Location = new System.Drawing.Point(13, 14);
            this._ch3VertPositionSteeringWheel.Maximum = 1000D;
            this._ch3VertPositionSteeringWheel.Minimum = -1000D;
            this._ch3VertPositionSteeringWheel.Name = "_ch3VertPositionSteeringWheel";
            this._ch3VertPositionSteeringWheel.Orientation = SteeringWheelCtrl.SteeringWheel.OrientationEnum.Horizontal;
            this._ch3VertPositionSteeringWheel.RotaryShiftAngle = 0D;
            this._ch3VertPositionSteeringWheel.Size = new System.Drawing.Size(60, 60);
            this._ch3VertPositionSteeringWheel.Style = SteeringWheelCtrl.SteeringWheel.StyleEnum.Dial;
            this._ch3VertPositionSteeringWheel.TabIndex = 0;
            this._ch3VertPositionSteeringWheel.Value = 0D;
            this._ch3VertPositionSteeringWheel.WheelAngle = 0D;
            this._ch3VertPositionSteeringWheel.ValueChanged += new System.EventHandler(this._ch3VertPositionSteeringWheel_ValueChanged);
            // 
            // _ch3VertAutoAdjustButton
            // 
            this._ch3VertAutoAdjustButton.Location = new System.Drawing.Point(6, 231);
            this._ch3VertAutoAdjustButton.Name = "_ch3VertAutoAdjustButton";
            this._ch3VertAutoAdjustButton.Size = new System.Drawing.Size(87, 23);
            this._ch3VertAutoAdjustButton.TabIndex = 2;
            this._ch3VertAutoAdjustButton.Text = "Auto Adjust";
            this._ch3VertAutoAdjustButton.UseVisualStyleBackColor = true;
            this._ch3VertAutoAdjustButton.Click += new System.EventHandler(this._ch3VertAutoAdjustButton_Click);
            // 
            // _ch4VertGroup
            // 
            this._ch4VertGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._ch4VertGroup.Controls.Add(this._ch4VertUnitColorButtonPanel);
            this._ch4VertGroup.Controls.Add(this._ch4VertScaleGroup);
            this._ch4VertGroup.Controls.Add(this._ch4VertPositionGroup);
            this._ch4VertGroup.Controls.Add(this._ch4VertAutoAdjustButton);
            this._ch4VertGroup.Location = new System.Drawing.Point(420, 323);
            this._ch4VertGroup.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this._ch4VertGroup.Name = "_ch4VertGroup";
            this._ch4VertGroup.Size = new System.Drawing.Size(99, 260);
            this._ch4VertGroup.TabIndex = 8;
            this._ch4VertGroup.TabStop = false;
            this._ch4VertGroup.Text = "CH4 Vertical";
            // 
            // _ch4VertUnitColorButtonPanel
            // 
            this._ch4VertUnitColorButtonPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._ch4VertUnitColorButtonPanel.Location = new System.Drawing.Point(77, 0);
            this._ch4VertUnitColorButtonPanel.Name = "_ch4VertUnitColorButtonPanel";
            this._ch4VertUnitColorButtonPanel.Size = new System.Drawing.Size(16, 16);
            this._ch4VertUnitColorButtonPanel.TabIndex = 13;
            // 
            // _ch4VertScaleGroup
            // 
            this._ch4VertScaleGroup.Controls.Add(this._ch4VertUnitTextBox);
            this._ch4VertScaleGroup.Controls.Add(this._ch4VertScaleSteeringWheel);
            this._ch4VertScaleGroup.Location = new System.Drawing.Point(6, 102);
            this._ch4VertScaleGroup.Name = "_ch4VertScaleGroup";
            this._ch4VertScaleGroup.Size = new System.Drawing.Size(87, 123);
            this._ch4VertScaleGroup.TabIndex = 1;
            this._ch4VertScaleGroup.TabStop = false;
            this._ch4VertScaleGroup.Text = "Scale";
            // 
            // _ch4VertUnitTextBox
            // 
            this._ch4VertUnitTextBox.Location = new System.Drawing.Point(7, 19);
            this._ch4VertUnitTextBox.Name = "_ch4VertUnitTextBox";
            this._ch4VertUnitTextBox.ReadOnly = true;
            this._ch4VertUnitTextBox.Size = new System.Drawing.Size(73, 20);
            this._ch4VertUnitTextBox.TabIndex = 0;
            this._ch4VertUnitTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _ch4VertScaleSteeringWheel
            // 
            this._ch4VertScaleSteeringWheel.ShowTicks = false;
            this._ch4VertScaleSteeringWheel.Debug = false;
            this._ch4VertScaleSteeringWheel.ShowValue = false;
            this._ch4VertScaleSteeringWheel.TickColor = System.Drawing.Color.Black;
            this._ch4VertScaleSteeringWheel.Location = new System.Drawing.Point(8, 47);
            this._ch4VertScaleSteeringWheel.Maximum = 1000D;
            this._ch4VertScaleSteeringWheel.Minimum = 1D;
            this._ch4VertScaleSteeringWheel.Name = "_ch4VertScaleSteeringWheel";
            this._ch4VertScaleSteeringWheel.Orientation = SteeringWheelCtrl.SteeringWheel.OrientationEnum.Horizontal;
            this._ch4VertScaleSteeringWheel.RotaryShiftAngle = 0D;
            this._ch4VertScaleSteeringWheel.Size = new System.Drawing.Size(70, 70);
            this._ch4VertScaleSteeringWheel.Style = SteeringWheelCtrl.SteeringWheel.StyleEnum.Dial;
            this._ch4VertScaleSteeringWheel.TabIndex = 1;
            this._ch4VertScaleSteeringWheel.Value = 1D;
            this._ch4VertScaleSteeringWheel.WheelAngle = 0D;
            this._ch4VertScaleSteeringWheel.ValueChanged += new System.EventHandler(this._ch4VertScaleSteeringWheel_ValueChanged);
            // 
            // _ch4VertPositionGroup
            // 
            this._ch4VertPositionGroup.Controls.Add(this._ch4VertPositionSteeringWheel);
            this._ch4VertPositionGroup.Location = new System.Drawing.Point(6, 19);
            this._ch4VertPositionGroup.Name = "_ch4VertPositionGroup";
            this._ch4VertPositionGroup.Size = new System.Drawing.Size(87, 77);
            this._ch4VertPositionGroup.TabIndex = 0;
            this._ch4VertPositionGroup.TabStop = false;
            this._ch4VertPositionGroup.Text = "Position";
            // 
            // _ch4VertPositionSteeringWheel
            // 
            this._ch4VertPositionSteeringWheel.ShowTicks = false;
            this._ch4VertPositionSteeringWheel.Debug = false;
            this._ch4VertPositionSteeringWheel.ShowValue = false;
            this._ch4VertPositionSteeringWheel.TickColor = System.Drawing.Color.Black;
            this._ch4VertPositionSteeringWheel.Location = new System.Drawing.Point(13, 14);
            this._ch4VertPositionSteeringWheel.Maximum = 1000D;
            this._ch4VertPositionSteeringWheel.Minimum = -1000D;
            this._ch4VertPositionSteeringWheel.Name = "_ch4VertPositionSteeringWheel";
            this._ch4VertPositionSteeringWheel.Orientation = SteeringWheelCtrl.SteeringWheel.OrientationEnum.Horizontal;
            this._ch4VertPositionSteeringWheel.RotaryShiftAngle = 0D;
            this._ch4VertPositionSteeringWheel.Size = new System.Drawing.Size(60, 60);
            this._ch4VertPositionSteeringWheel.Style = SteeringWheelCtrl.SteeringWheel.StyleEnum.Dial;
            this._ch4VertPositionSteeringWheel.TabIndex = 0;
            this._ch4VertPositionSteeringWheel.Value = 0D;
            this._ch4VertPositionSteeringWheel.WheelAngle = 0D;
            this._ch4VertPositionSteeringWheel.ValueChanged += new System.EventHandler(this._ch4VertPositionSteeringWheel_ValueChanged);
            // 
            // _ch4VertAutoAdjustButton
            // 
            this._ch4VertAutoAdjustButton.Location = new System.Drawing.Point(6, 231);
            this._ch4VertAutoAdjustButton.Name = "_ch4VertAutoAdjustButton";
            this._ch4VertAutoAdjustButton.Size = new System.Drawing.Size(87, 23);
            this._ch4VertAutoAdjustButton.TabIndex = 2;
            this._ch4VertAutoAdjustButton.Text = "Auto Adjust";
            this._ch4VertAutoAdjustButton.UseVisualStyleBackColor = true;
            this._ch4VertAutoAdjustButton.Click += new System.EventHandler(this._ch4VertAutoAdjustButton_Click);
            // 
            // Oscilloscope4ChPopUpDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(751, 595);
            this.Controls.Add(this._ch4VertGroup);
            this.Controls.Add(this._ch3VertGroup);
            this.Controls.Add(this._modeGroup);
            this.Controls.Add(this._ch2VertGroup);
            this.Controls.Add(this._triggerGroupBox);
            this.Controls.Add(this._drawingArea);
            this.Controls.Add(this._timeAxisPanel);
            this.Controls.Add(this._optionShowControlPanelButton);
            this.Controls.Add(this._horizontalGroup);
            this.Controls.Add(this._ch1VertGroup);
            this.Controls.Add(this._cursorValueTextBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MinimumSize = new System.Drawing.Size(767, 450);
            this.Name = "Oscilloscope4ChPopUpDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Oscilloscope4ChPopUpDlg";
            this.Deactivate += new System.EventHandler(this.Oscilloscope2ChDlg_Deactivate);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Oscilloscope4ChPopUpDlg_FormClosed);
            this.Load += new System.EventHandler(this.Oscilloscope2ChDlg_Load);
            this._triggerGroupBox.ResumeLayout(false);
            this._triggerGroupBox.PerformLayout();
            this._passiveTriggerLevelGroup.ResumeLayout(false);
            this._passiveTriggerLevelGroup.PerformLayout();
            this._horizontalScaleGroup.ResumeLayout(false);
            this._horizontalScaleGroup.PerformLayout();
            this._horizontalPositionGroup.ResumeLayout(false);
            this._horizontalGroup.ResumeLayout(false);
            this._ch1VertPositionGroup.ResumeLayout(false);
            this._ch1VertGroup.ResumeLayout(false);
            this._ch1VertScaleGroup.ResumeLayout(false);
            this._ch1VertScaleGroup.PerformLayout();
            this._ch2VertGroup.ResumeLayout(false);
            this._ch2VertScaleGroup.ResumeLayout(false);
            this._ch2VertScaleGroup.PerformLayout();
            this._ch2VertPositionGroup.ResumeLayout(false);
            this._modeGroup.ResumeLayout(false);
            this._chInvertGroup.ResumeLayout(false);
            this._ch3VertGroup.ResumeLayout(false);
            this._ch3VertScaleGroup.ResumeLayout(false);
            this._ch3VertScaleGroup.PerformLayout();
            this._ch3VertPositionGroup.ResumeLayout(false);
            this._ch4VertGroup.ResumeLayout(false);
            this._ch4VertScaleGroup.ResumeLayout(false);
            this._ch4VertScaleGroup.PerformLayout();
            this._ch4VertPositionGroup.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.RadioButton _fallingButton;
        private System.Windows.Forms.RadioButton _risingButton;
        private System.Windows.Forms.GroupBox _triggerGroupBox;
        private System.Windows.Forms.GroupBox _passiveTriggerLevelGroup;
        private System.Windows.Forms.TextBox _triggerLevelTextBox;
        private SteeringWheelCtrl.SteeringWheel _triggerLevelSteeringWheel;
        private System.Windows.Forms.Panel _timeRangeUnitColorButton;
        private System.Windows.Forms.Button _triggerAutoButton;
        private System.Windows.Forms.CheckBox _trigger1Button;
        private DoubleBufferedCtrls.DoubleBufferedPanel _drawingArea;
        private System.Windows.Forms.Timer _animationTimer;
        private DoubleBufferedCtrls.DoubleBufferedPanel _timeAxisPanel;
        private System.Windows.Forms.CheckBox _optionShowControlPanelButton;
        private System.Windows.Forms.Button _ch1VertAutoAdjustButton;
        private SteeringWheelCtrl.SteeringWheel _ch1VertPositionSteeringWheel;
        private System.Windows.Forms.TextBox _horizontalScaleTextBox;
        private System.Windows.Forms.GroupBox _horizontalScaleGroup;
        private SteeringWheelCtrl.SteeringWheel _horizontalScaleSteeringWheel;
        private System.Windows.Forms.GroupBox _horizontalPositionGroup;
        private SteeringWheelCtrl.SteeringWheel _horizontalPositionSteeringWheel;
        private System.Windows.Forms.GroupBox _horizontalGroup;
        private System.Windows.Forms.Button _horizontalAutoAdjustButton;
        private System.Windows.Forms.GroupBox _ch1VertPositionGroup;
        private System.Windows.Forms.TextBox _ch1VertUnitTextBox;
        private System.Windows.Forms.GroupBox _ch1VertGroup;
        private System.Windows.Forms.GroupBox _ch1VertScaleGroup;
        private SteeringWheelCtrl.SteeringWheel _ch1VertScaleSteeringWheel;
        private System.Windows.Forms.TextBox _cursorValueTextBox;
        private System.Windows.Forms.GroupBox _ch2VertGroup;
        private System.Windows.Forms.GroupBox _ch2VertScaleGroup;
        private System.Windows.Forms.TextBox _ch2VertUnitTextBox;
        private SteeringWheelCtrl.SteeringWheel _ch2VertScaleSteeringWheel;
        private System.Windows.Forms.GroupBox _ch2VertPositionGroup;
        private SteeringWheelCtrl.SteeringWheel _ch2VertPositionSteeringWheel;
        private System.Windows.Forms.Button _ch2VertAutoAdjustButton;
        private System.Windows.Forms.GroupBox _modeGroup;
        private System.Windows.Forms.CheckBox _trigger2Button;
        private System.Windows.Forms.CheckBox _invertCh2Button;
        private System.Windows.Forms.CheckBox _xyButton;
        private System.Windows.Forms.CheckBox _ch2Button;
        private System.Windows.Forms.CheckBox _ch1Button;
        private System.Windows.Forms.CheckBox _addButton;
        private LineCtrls.ColorButton _ch1ColorButton;
        private LineCtrls.ColorButton _xyColorButton;
        private LineCtrls.ColorButton _addColorButton;
        private LineCtrls.ColorButton _ch2ColorButton;
        private LineCtrls.ColorButton _xyzColorButton;
        private System.Windows.Forms.CheckBox _xyzButton;
        private System.Windows.Forms.CheckBox _invertCh3Button;
        private System.Windows.Forms.GroupBox _ch3VertGroup;
        private System.Windows.Forms.GroupBox _ch3VertScaleGroup;
        private System.Windows.Forms.TextBox _ch3VertUnitTextBox;
        private SteeringWheelCtrl.SteeringWheel _ch3VertScaleSteeringWheel;
        private System.Windows.Forms.GroupBox _ch3VertPositionGroup;
        private SteeringWheelCtrl.SteeringWheel _ch3VertPositionSteeringWheel;
        private System.Windows.Forms.Button _ch3VertAutoAdjustButton;
        private System.Windows.Forms.GroupBox _ch4VertGroup;
        private System.Windows.Forms.GroupBox _ch4VertScaleGroup;
        private System.Windows.Forms.TextBox _ch4VertUnitTextBox;
        private SteeringWheelCtrl.SteeringWheel _ch4VertScaleSteeringWheel;
        private System.Windows.Forms.GroupBox _ch4VertPositionGroup;
        private SteeringWheelCtrl.SteeringWheel _ch4VertPositionSteeringWheel;
        private System.Windows.Forms.Button _ch4VertAutoAdjustButton;
        private LineCtrls.ColorButton _ch4ColorButton;
        private System.Windows.Forms.CheckBox _ch4Button;
        private LineCtrls.ColorButton _ch3ColorButton;
        private System.Windows.Forms.CheckBox _ch3Button;
        private System.Windows.Forms.GroupBox _chInvertGroup;
        private System.Windows.Forms.CheckBox _invertCh4Button;
        private System.Windows.Forms.Panel _ch1VertUnitColorButtonPanel;
        private System.Windows.Forms.Panel _ch2VertUnitColorButtonPanel;
        private System.Windows.Forms.Panel _ch3VertUnitColorButtonPanel;
        private System.Windows.Forms.Panel _ch4VertUnitColorButtonPanel;
    }
}
