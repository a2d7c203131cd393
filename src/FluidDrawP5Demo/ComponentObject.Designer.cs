namespace FluidDrawP5Demo
{
    partial class ComponentObject
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBoxSimStart = new System.Windows.Forms.CheckBox();
            this.checkBoxMissionControl = new System.Windows.Forms.CheckBox();
            this.comboBoxSimSpeed = new System.Windows.Forms.ComboBox();
            this.checkBoxCalcPressure = new System.Windows.Forms.CheckBox();
            this.checkBoxAutoScroll = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(531, 405);
            this.panel1.TabIndex = 2;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_Paint);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(187, 444);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 13);
            this.label2.TabIndex = 33;
            this.label2.Text = "Sim Speed";
            // 
            // checkBoxSimStart
            // 
            this.checkBoxSimStart.AutoSize = true;
            this.checkBoxSimStart.Location = new System.Drawing.Point(3, 409);
            this.checkBoxSimStart.Name = "checkBoxSimStart";
            this.checkBoxSimStart.Size = new System.Drawing.Size(72, 17);
            this.checkBoxSimStart.TabIndex = 30;
            this.checkBoxSimStart.Text = "Simulation";
            // 
            // checkBoxMissionControl
            // 
            this.checkBoxMissionControl.AutoSize = true;
            this.checkBoxMissionControl.Location = new System.Drawing.Point(75, 409);
            this.checkBoxMissionControl.Name = "checkBoxMissionControl";
            this.checkBoxMissionControl.Size = new System.Drawing.Size(105, 17);
            this.checkBoxMissionControl.TabIndex = 31;
            this.checkBoxMissionControl.Text = "Miss. Control PLC";
            // 
            // comboBoxSimSpeed
            // 
            this.comboBoxSimSpeed.FormattingEnabled = true;
            this.comboBoxSimSpeed.Items.AddRange(new object[] {
            "0.1",
            "0.25",
            "0.5",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16",
            "17",
            "18",
            "19",
            "    "});
            this.comboBoxSimSpeed.Location = new System.Drawing.Point(253, 440);
            this.comboBoxSimSpeed.Name = "comboBoxSimSpeed";
            this.comboBoxSimSpeed.Size = new System.Drawing.Size(87, 21);
            this.comboBoxSimSpeed.TabIndex = 32;
            // 
            // checkBoxCalcPressure
            // 
            this.checkBoxCalcPressure.AutoSize = true;
            this.checkBoxCalcPressure.Location = new System.Drawing.Point(3, 432);
            this.checkBoxCalcPressure.Name = "checkBoxCalcPressure";
            this.checkBoxCalcPressure.Size = new System.Drawing.Size(102, 17);
            this.checkBoxCalcPressure.TabIndex = 34;
            this.checkBoxCalcPressure.Text = "Recalc Pressure";
            // 
            // checkBoxAutoScroll
            // 
            this.checkBoxAutoScroll.AutoSize = true;
            this.checkBoxAutoScroll.Location = new System.Drawing.Point(127, 432);
            this.checkBoxAutoScroll.Name = "checkBoxAutoScroll";
            this.checkBoxAutoScroll.Size = new System.Drawing.Size(79, 17);
            this.checkBoxAutoScroll.TabIndex = 35;
            this.checkBoxAutoScroll.Text = "AutoScroll";
            // 
            // ComponentObject
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBoxAutoScroll);
            this.Controls.Add(this.checkBoxCalcPressure);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.checkBoxSimStart);
            this.Controls.Add(this.checkBoxMissionControl);
            this.Controls.Add(this.comboBoxSimSpeed);
            this.Controls.Add(this.panel1);
            this.Name = "ComponentObject";
            this.Size = new System.Drawing.Size(536, 468);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox checkBoxSimStart;
        private System.Windows.Forms.CheckBox checkBoxMissionControl;
        private System.Windows.Forms.ComboBox comboBoxSimSpeed;
        private System.Windows.Forms.CheckBox checkBoxCalcPressure;
        private System.Windows.Forms.CheckBox checkBoxAutoScroll;
    }
}
