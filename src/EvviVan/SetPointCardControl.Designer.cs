namespace EvviVan
{
    partial class SetPointCardControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxW1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox checkBoxW1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBoxRamps;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxR1;
        private System.Windows.Forms.Label labelRangeR1;
        private System.Windows.Forms.GroupBox groupBoxOperatingMode;
        private System.Windows.Forms.RadioButton radioButtonExternalControl;
        private System.Windows.Forms.RadioButton radioButtonAdvanceSetpoints;
        private System.Windows.Forms.TextBox textBoxSwitchingTime;
        private System.Windows.Forms.Label labelRangeSwitchingTime;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.CheckBox checkBoxW8;
        private System.Windows.Forms.Label labelW8;
        private System.Windows.Forms.TextBox textBoxW8;
        private System.Windows.Forms.Label labelRangeW8;
        private System.Windows.Forms.CheckBox checkBoxW7;
        private System.Windows.Forms.Label labelW7;
        private System.Windows.Forms.TextBox textBoxW7;
        private System.Windows.Forms.Label labelRangeW7;
        private System.Windows.Forms.CheckBox checkBoxW6;
        private System.Windows.Forms.Label labelW6;
        private System.Windows.Forms.TextBox textBoxW6;
        private System.Windows.Forms.Label labelRangeW6;
        private System.Windows.Forms.CheckBox checkBoxW5;
        private System.Windows.Forms.Label labelW5;
        private System.Windows.Forms.TextBox textBoxW5;
        private System.Windows.Forms.Label labelRangeW5;
        private System.Windows.Forms.CheckBox checkBoxW4;
        private System.Windows.Forms.Label labelW4;
        private System.Windows.Forms.TextBox textBoxW4;
        private System.Windows.Forms.Label labelRangeW4;
        private System.Windows.Forms.CheckBox checkBoxW3;
        private System.Windows.Forms.Label labelW3;
        private System.Windows.Forms.TextBox textBoxW3;
        private System.Windows.Forms.Label labelRangeW3;
        private System.Windows.Forms.CheckBox checkBoxW2;
        private System.Windows.Forms.Label labelW2;
        private System.Windows.Forms.TextBox textBoxW2;
        private System.Windows.Forms.Label labelRangeW2;
        private System.Windows.Forms.Label labelR4;
        private System.Windows.Forms.TextBox textBoxR4;
        private System.Windows.Forms.Label labelRangeR4;
        private System.Windows.Forms.Label labelR3;
        private System.Windows.Forms.TextBox textBoxR3;
        private System.Windows.Forms.Label labelRangeR3;
        private System.Windows.Forms.Label labelR2;
        private System.Windows.Forms.TextBox textBoxR2;
        private System.Windows.Forms.Label labelRangeR2;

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
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxW1 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBoxW1 = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxW8 = new System.Windows.Forms.CheckBox();
            this.labelW8 = new System.Windows.Forms.Label();
            this.textBoxW8 = new System.Windows.Forms.TextBox();
            this.labelRangeW8 = new System.Windows.Forms.Label();
            this.checkBoxW7 = new System.Windows.Forms.CheckBox();
            this.labelW7 = new System.Windows.Forms.Label();
            this.textBoxW7 = new System.Windows.Forms.TextBox();
            this.labelRangeW7 = new System.Windows.Forms.Label();
            this.checkBoxW6 = new System.Windows.Forms.CheckBox();
            this.labelW6 = new System.Windows.Forms.Label();
            this.textBoxW6 = new System.Windows.Forms.TextBox();
            this.labelRangeW6 = new System.Windows.Forms.Label();
            this.checkBoxW5 = new System.Windows.Forms.CheckBox();
            this.labelW5 = new System.Windows.Forms.Label();
            this.textBoxW5 = new System.Windows.Forms.TextBox();
            this.labelRangeW5 = new System.Windows.Forms.Label();
            this.checkBoxW4 = new System.Windows.Forms.CheckBox();
            this.labelW4 = new System.Windows.Forms.Label();
            this.textBoxW4 = new System.Windows.Forms.TextBox();
            this.labelRangeW4 = new System.Windows.Forms.Label();
            this.checkBoxW3 = new System.Windows.Forms.CheckBox();
            this.labelW3 = new System.Windows.Forms.Label();
            this.textBoxW3 = new System.Windows.Forms.TextBox();
            this.labelRangeW3 = new System.Windows.Forms.Label();
            this.checkBoxW2 = new System.Windows.Forms.CheckBox();
            this.labelW2 = new System.Windows.Forms.Label();
            this.textBoxW2 = new System.Windows.Forms.TextBox();
            this.labelRangeW2 = new System.Windows.Forms.Label();
            this.groupBoxRamps = new System.Windows.Forms.GroupBox();
            this.labelR4 = new System.Windows.Forms.Label();
            this.textBoxR4 = new System.Windows.Forms.TextBox();
            this.labelRangeR4 = new System.Windows.Forms.Label();
            this.labelR3 = new System.Windows.Forms.Label();
            this.textBoxR3 = new System.Windows.Forms.TextBox();
            this.labelRangeR3 = new System.Windows.Forms.Label();
            this.labelR2 = new System.Windows.Forms.Label();
            this.textBoxR2 = new System.Windows.Forms.TextBox();
            this.labelRangeR2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxR1 = new System.Windows.Forms.TextBox();
            this.labelRangeR1 = new System.Windows.Forms.Label();
            this.groupBoxOperatingMode = new System.Windows.Forms.GroupBox();
            this.radioButtonExternalControl = new System.Windows.Forms.RadioButton();
            this.radioButtonAdvanceSetpoints = new System.Windows.Forms.RadioButton();
            this.textBoxSwitchingTime = new System.Windows.Forms.TextBox();
            this.labelRangeSwitchingTime = new System.Windows.Forms.Label();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.groupBoxRamps.SuspendLayout();
            this.groupBoxOperatingMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(24, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "W1";
            // 
            // textBoxW1
            // 
            this.textBoxW1.Location = new System.Drawing.Point(36, 19);
            this.textBoxW1.Name = "textBoxW1";
            this.textBoxW1.Size = new System.Drawing.Size(113, 20);
            this.textBoxW1.TabIndex = 1;
            this.textBoxW1.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(155, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(62, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "(-10 .. 10 V)";
            // 
            // checkBoxW1
            // 
            this.checkBoxW1.AutoSize = true;
            this.checkBoxW1.Location = new System.Drawing.Point(223, 22);
            this.checkBoxW1.Name = "checkBoxW1";
            this.checkBoxW1.Size = new System.Drawing.Size(15, 14);
            this.checkBoxW1.TabIndex = 3;
            this.checkBoxW1.UseVisualStyleBackColor = true;
            this.checkBoxW1.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBoxW8);
            this.groupBox1.Controls.Add(this.labelW8);
            this.groupBox1.Controls.Add(this.textBoxW8);
            this.groupBox1.Controls.Add(this.labelRangeW8);
            this.groupBox1.Controls.Add(this.checkBoxW7);
            this.groupBox1.Controls.Add(this.labelW7);
            this.groupBox1.Controls.Add(this.textBoxW7);
            this.groupBox1.Controls.Add(this.labelRangeW7);
            this.groupBox1.Controls.Add(this.checkBoxW6);
            this.groupBox1.Controls.Add(this.labelW6);
            this.groupBox1.Controls.Add(this.textBoxW6);
            this.groupBox1.Controls.Add(this.labelRangeW6);
            this.groupBox1.Controls.Add(this.checkBoxW5);
            this.groupBox1.Controls.Add(this.labelW5);
            this.groupBox1.Controls.Add(this.textBoxW5);
            this.groupBox1.Controls.Add(this.labelRangeW5);
            this.groupBox1.Controls.Add(this.checkBoxW4);
            this.groupBox1.Controls.Add(this.labelW4);
            this.groupBox1.Controls.Add(this.textBoxW4);
            this.groupBox1.Controls.Add(this.labelRangeW4);
            this.groupBox1.Controls.Add(this.checkBoxW3);
            this.groupBox1.Controls.Add(this.labelW3);
            this.groupBox1.Controls.Add(this.textBoxW3);
            this.groupBox1.Controls.Add(this.labelRangeW3);
            this.groupBox1.Controls.Add(this.checkBoxW2);
            this.groupBox1.Controls.Add(this.labelW2);
            this.groupBox1.Controls.Add(this.textBoxW2);
            this.groupBox1.Controls.Add(this.labelRangeW2);
            this.groupBox1.Controls.Add(this.checkBoxW1);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.textBoxW1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(248, 262);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "~SetPointCardPoints";
            // 
            // checkBoxW8
            // 
            this.checkBoxW8.AutoSize = true;
            this.checkBoxW8.Location = new System.Drawing.Point(223, 237);
            this.checkBoxW8.Name = "checkBoxW8";
            this.checkBoxW8.Size = new System.Drawing.Size(15, 14);
            this.checkBoxW8.TabIndex = 31;
            this.checkBoxW8.UseVisualStyleBackColor = true;
            this.checkBoxW8.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // labelW8
            // 
            this.labelW8.AutoSize = true;
            this.labelW8.Location = new System.Drawing.Point(6, 237);
            this.labelW8.Name = "labelW8";
            this.labelW8.Size = new System.Drawing.Size(24, 13);
            this.labelW8.TabIndex = 21;
            this.labelW8.Text = "W8";
            // 
            // textBoxW8
            // 
            this.textBoxW8.Location = new System.Drawing.Point(36, 234);
            this.textBoxW8.Name = "textBoxW8";
            this.textBoxW8.Size = new System.Drawing.Size(113, 20);
            this.textBoxW8.TabIndex = 22;
            this.textBoxW8.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // labelRangeW8
            // 
            this.labelRangeW8.AutoSize = true;
            this.labelRangeW8.Location = new System.Drawing.Point(155, 237);
            this.labelRangeW8.Name = "labelRangeW8";
            this.labelRangeW8.Size = new System.Drawing.Size(62, 13);
            this.labelRangeW8.TabIndex = 23;
            this.labelRangeW8.Text = "(-10 .. 10 V)";
            // 
            // checkBoxW7
            // 
            this.checkBoxW7.AutoSize = true;
            this.checkBoxW7.Location = new System.Drawing.Point(223, 208);
            this.checkBoxW7.Name = "checkBoxW7";
            this.checkBoxW7.Size = new System.Drawing.Size(15, 14);
            this.checkBoxW7.TabIndex = 27;
            this.checkBoxW7.UseVisualStyleBackColor = true;
            this.checkBoxW7.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // labelW7
            // 
            this.labelW7.AutoSize = true;
            this.labelW7.Location = new System.Drawing.Point(6, 208);
            this.labelW7.Name = "labelW7";
            this.labelW7.Size = new System.Drawing.Size(24, 13);
            this.labelW7.TabIndex = 18;
            this.labelW7.Text = "W7";
            // 
            // textBoxW7
            // 
            this.textBoxW7.Location = new System.Drawing.Point(36, 205);
            this.textBoxW7.Name = "textBoxW7";
            this.textBoxW7.Size = new System.Drawing.Size(113, 20);
            this.textBoxW7.TabIndex = 19;
            this.textBoxW7.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // labelRangeW7
            // 
            this.labelRangeW7.AutoSize = true;
            this.labelRangeW7.Location = new System.Drawing.Point(155, 208);
            this.labelRangeW7.Name = "labelRangeW7";
            this.labelRangeW7.Size = new System.Drawing.Size(62, 13);
            this.labelRangeW7.TabIndex = 20;
            this.labelRangeW7.Text = "(-10 .. 10 V)";
            // 
            // checkBoxW6
            // 
            this.checkBoxW6.AutoSize = true;
            this.checkBoxW6.Location = new System.Drawing.Point(223, 177);
            this.checkBoxW6.Name = "checkBoxW6";
            this.checkBoxW6.Size = new System.Drawing.Size(15, 14);
            this.checkBoxW6.TabIndex = 23;
            this.checkBoxW6.UseVisualStyleBackColor = true;
            this.checkBoxW6.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // labelW6
            // 
            this.labelW6.AutoSize = true;
            this.labelW6.Location = new System.Drawing.Point(6, 177);
            this.labelW6.Name = "labelW6";
            this.labelW6.Size = new System.Drawing.Size(24, 13);
            this.labelW6.TabIndex = 15;
            this.labelW6.Text = "W6";
            // 
            // textBoxW6
            // 
            this.textBoxW6.Location = new System.Drawing.Point(36, 174);
            this.textBoxW6.Name = "textBoxW6";
            this.textBoxW6.Size = new System.Drawing.Size(113, 20);
            this.textBoxW6.TabIndex = 16;
            this.textBoxW6.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // labelRangeW6
            // 
            this.labelRangeW6.AutoSize = true;
            this.labelRangeW6.Location = new System.Drawing.Point(155, 177);
            this.labelRangeW6.Name = "labelRangeW6";
            this.labelRangeW6.Size = new System.Drawing.Size(62, 13);
            this.labelRangeW6.TabIndex = 17;
            this.labelRangeW6.Text = "(-10 .. 10 V)";
            // 
            // checkBoxW5
            // 
            this.checkBoxW5.AutoSize = true;
            this.checkBoxW5.Location = new System.Drawing.Point(223, 146);
            this.checkBoxW5.Name = "checkBoxW5";
            this.checkBoxW5.Size = new System.Drawing.Size(15, 14);
            this.checkBoxW5.TabIndex = 19;
            this.checkBoxW5.UseVisualStyleBackColor = true;
            this.checkBoxW5.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // labelW5
            // 
            this.labelW5.AutoSize = true;
            this.labelW5.Location = new System.Drawing.Point(6, 146);
            this.labelW5.Name = "labelW5";
            this.labelW5.Size = new System.Drawing.Size(24, 13);
            this.labelW5.TabIndex = 12;
            this.labelW5.Text = "W5";
            // 
            // textBoxW5
            // 
            this.textBoxW5.Location = new System.Drawing.Point(36, 143);
            this.textBoxW5.Name = "textBoxW5";
            this.textBoxW5.Size = new System.Drawing.Size(113, 20);
            this.textBoxW5.TabIndex = 13;
            this.textBoxW5.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // labelRangeW5
            // 
            this.labelRangeW5.AutoSize = true;
            this.labelRangeW5.Location = new System.Drawing.Point(155, 146);
            this.labelRangeW5.Name = "labelRangeW5";
            this.labelRangeW5.Size = new System.Drawing.Size(62, 13);
            this.labelRangeW5.TabIndex = 14;
            this.labelRangeW5.Text = "(-10 .. 10 V)";
            // 
            // checkBoxW4
            // 
            this.checkBoxW4.AutoSize = true;
            this.checkBoxW4.Location = new System.Drawing.Point(223, 115);
            this.checkBoxW4.Name = "checkBoxW4";
            this.checkBoxW4.Size = new System.Drawing.Size(15, 14);
            this.checkBoxW4.TabIndex = 15;
            this.checkBoxW4.UseVisualStyleBackColor = true;
            this.checkBoxW4.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // labelW4
            // 
            this.labelW4.AutoSize = true;
            this.labelW4.Location = new System.Drawing.Point(6, 115);
            this.labelW4.Name = "labelW4";
            this.labelW4.Size = new System.Drawing.Size(24, 13);
            this.labelW4.TabIndex = 9;
            this.labelW4.Text = "W4";
            // 
            // textBoxW4
            // 
            this.textBoxW4.Location = new System.Drawing.Point(36, 112);
            this.textBoxW4.Name = "textBoxW4";
            this.textBoxW4.Size = new System.Drawing.Size(113, 20);
            this.textBoxW4.TabIndex = 10;
            this.textBoxW4.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // labelRangeW4
            // 
            this.labelRangeW4.AutoSize = true;
            this.labelRangeW4.Location = new System.Drawing.Point(155, 115);
            this.labelRangeW4.Name = "labelRangeW4";
            this.labelRangeW4.Size = new System.Drawing.Size(62, 13);
            this.labelRangeW4.TabIndex = 11;
            this.labelRangeW4.Text = "(-10 .. 10 V)";
            // 
            // checkBoxW3
            // 
            this.checkBoxW3.AutoSize = true;
            this.checkBoxW3.Location = new System.Drawing.Point(223, 85);
            this.checkBoxW3.Name = "checkBoxW3";
            this.checkBoxW3.Size = new System.Drawing.Size(15, 14);
            this.checkBoxW3.TabIndex = 11;
            this.checkBoxW3.UseVisualStyleBackColor = true;
            this.checkBoxW3.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // labelW3
            // 
            this.labelW3.AutoSize = true;
            this.labelW3.Location = new System.Drawing.Point(6, 85);
            this.labelW3.Name = "labelW3";
            this.labelW3.Size = new System.Drawing.Size(24, 13);
            this.labelW3.TabIndex = 6;
            this.labelW3.Text = "W3";
            // 
            // textBoxW3
            // 
            this.textBoxW3.Location = new System.Drawing.Point(36, 81);
            this.textBoxW3.Name = "textBoxW3";
            this.textBoxW3.Size = new System.Drawing.Size(113, 20);
            this.textBoxW3.TabIndex = 7;
            this.textBoxW3.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // labelRangeW3
            // 
            this.labelRangeW3.AutoSize = true;
            this.labelRangeW3.Location = new System.Drawing.Point(155, 85);
            this.labelRangeW3.Name = "labelRangeW3";
            this.labelRangeW3.Size = new System.Drawing.Size(62, 13);
            this.labelRangeW3.TabIndex = 8;
            this.labelRangeW3.Text = "(-10 .. 10 V)";
            // 
            // checkBoxW2
            // 
            this.checkBoxW2.AutoSize = true;
            this.checkBoxW2.Location = new System.Drawing.Point(223, 53);
            this.checkBoxW2.Name = "checkBoxW2";
            this.checkBoxW2.Size = new System.Drawing.Size(15, 14);
            this.checkBoxW2.TabIndex = 7;
            this.checkBoxW2.UseVisualStyleBackColor = true;
            this.checkBoxW2.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // labelW2
            // 
            this.labelW2.AutoSize = true;
            this.labelW2.Location = new System.Drawing.Point(6, 53);
            this.labelW2.Name = "labelW2";
            this.labelW2.Size = new System.Drawing.Size(24, 13);
            this.labelW2.TabIndex = 3;
            this.labelW2.Text = "W2";
            // 
            // textBoxW2
            // 
            this.textBoxW2.Location = new System.Drawing.Point(36, 50);
            this.textBoxW2.Name = "textBoxW2";
            this.textBoxW2.Size = new System.Drawing.Size(113, 20);
            this.textBoxW2.TabIndex = 4;
            this.textBoxW2.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // labelRangeW2
            // 
            this.labelRangeW2.AutoSize = true;
            this.labelRangeW2.Location = new System.Drawing.Point(155, 53);
            this.labelRangeW2.Name = "labelRangeW2";
            this.labelRangeW2.Size = new System.Drawing.Size(62, 13);
            this.labelRangeW2.TabIndex = 5;
            this.labelRangeW2.Text = "(-10 .. 10 V)";
            // 
            // groupBoxRamps
            // 
            this.groupBoxRamps.Controls.Add(this.labelR4);
            this.groupBoxRamps.Controls.Add(this.textBoxR4);
            this.groupBoxRamps.Controls.Add(this.labelRangeR4);
            this.groupBoxRamps.Controls.Add(this.labelR3);
            this.groupBoxRamps.Controls.Add(this.textBoxR3);
            this.groupBoxRamps.Controls.Add(this.labelRangeR3);
            this.groupBoxRamps.Controls.Add(this.labelR2);
            this.groupBoxRamps.Controls.Add(this.textBoxR2);
            this.groupBoxRamps.Controls.Add(this.labelRangeR2);
            this.groupBoxRamps.Controls.Add(this.label3);
            this.groupBoxRamps.Controls.Add(this.textBoxR1);
            this.groupBoxRamps.Controls.Add(this.labelRangeR1);
            this.groupBoxRamps.Location = new System.Drawing.Point(261, 3);
            this.groupBoxRamps.Name = "groupBoxRamps";
            this.groupBoxRamps.Size = new System.Drawing.Size(230, 138);
            this.groupBoxRamps.TabIndex = 1;
            this.groupBoxRamps.TabStop = false;
            this.groupBoxRamps.Text = "~SetPointCardRamps";
            // 
            // labelR4
            // 
            this.labelR4.AutoSize = true;
            this.labelR4.Location = new System.Drawing.Point(6, 115);
            this.labelR4.Name = "labelR4";
            this.labelR4.Size = new System.Drawing.Size(21, 13);
            this.labelR4.TabIndex = 9;
            this.labelR4.Text = "R4";
            // 
            // textBoxR4
            // 
            this.textBoxR4.Location = new System.Drawing.Point(33, 112);
            this.textBoxR4.Name = "textBoxR4";
            this.textBoxR4.Size = new System.Drawing.Size(113, 20);
            this.textBoxR4.TabIndex = 10;
            this.textBoxR4.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // labelRangeR4
            // 
            this.labelRangeR4.AutoSize = true;
            this.labelRangeR4.Location = new System.Drawing.Point(152, 115);
            this.labelRangeR4.Name = "labelRangeR4";
            this.labelRangeR4.Size = new System.Drawing.Size(69, 13);
            this.labelRangeR4.TabIndex = 11;
            this.labelRangeR4.Text = "(0 .. 10 s / V)";
            // 
            // labelR3
            // 
            this.labelR3.AutoSize = true;
            this.labelR3.Location = new System.Drawing.Point(6, 84);
            this.labelR3.Name = "labelR3";
            this.labelR3.Size = new System.Drawing.Size(21, 13);
            this.labelR3.TabIndex = 6;
            this.labelR3.Text = "R3";
            // 
            // textBoxR3
            // 
            this.textBoxR3.Location = new System.Drawing.Point(33, 81);
            this.textBoxR3.Name = "textBoxR3";
            this.textBoxR3.Size = new System.Drawing.Size(113, 20);
            this.textBoxR3.TabIndex = 7;
            this.textBoxR3.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // labelRangeR3
            // 
            this.labelRangeR3.AutoSize = true;
            this.labelRangeR3.Location = new System.Drawing.Point(152, 84);
            this.labelRangeR3.Name = "labelRangeR3";
            this.labelRangeR3.Size = new System.Drawing.Size(69, 13);
            this.labelRangeR3.TabIndex = 8;
            this.labelRangeR3.Text = "(0 .. 10 s / V)";
            // 
            // labelR2
            // 
            this.labelR2.AutoSize = true;
            this.labelR2.Location = new System.Drawing.Point(6, 53);
            this.labelR2.Name = "labelR2";
            this.labelR2.Size = new System.Drawing.Size(21, 13);
            this.labelR2.TabIndex = 3;
            this.labelR2.Text = "R2";
            // 
            // textBoxR2
            // 
            this.textBoxR2.Location = new System.Drawing.Point(33, 50);
            this.textBoxR2.Name = "textBoxR2";
            this.textBoxR2.Size = new System.Drawing.Size(113, 20);
            this.textBoxR2.TabIndex = 4;
            this.textBoxR2.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // labelRangeR2
            // 
            this.labelRangeR2.AutoSize = true;
            this.labelRangeR2.Location = new System.Drawing.Point(152, 53);
            this.labelRangeR2.Name = "labelRangeR2";
            this.labelRangeR2.Size = new System.Drawing.Size(69, 13);
            this.labelRangeR2.TabIndex = 5;
            this.labelRangeR2.Text = "(0 .. 10 s / V)";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(21, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "R1";
            // 
            // textBoxR1
            // 
            this.textBoxR1.Location = new System.Drawing.Point(33, 19);
            this.textBoxR1.Name = "textBoxR1";
            this.textBoxR1.Size = new System.Drawing.Size(113, 20);
            this.textBoxR1.TabIndex = 1;
            this.textBoxR1.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // labelRangeR1
            // 
            this.labelRangeR1.AutoSize = true;
            this.labelRangeR1.Location = new System.Drawing.Point(152, 22);
            this.labelRangeR1.Name = "labelRangeR1";
            this.labelRangeR1.Size = new System.Drawing.Size(69, 13);
            this.labelRangeR1.TabIndex = 2;
            this.labelRangeR1.Text = "(0 .. 10 s / V)";
            // 
            // groupBoxOperatingMode
            // 
            this.groupBoxOperatingMode.Controls.Add(this.radioButtonExternalControl);
            this.groupBoxOperatingMode.Controls.Add(this.radioButtonAdvanceSetpoints);
            this.groupBoxOperatingMode.Controls.Add(this.textBoxSwitchingTime);
            this.groupBoxOperatingMode.Controls.Add(this.labelRangeSwitchingTime);
            this.groupBoxOperatingMode.Controls.Add(this.radioButton1);
            this.groupBoxOperatingMode.Location = new System.Drawing.Point(261, 147);
            this.groupBoxOperatingMode.Name = "groupBoxOperatingMode";
            this.groupBoxOperatingMode.Size = new System.Drawing.Size(230, 118);
            this.groupBoxOperatingMode.TabIndex = 2;
            this.groupBoxOperatingMode.TabStop = false;
            this.groupBoxOperatingMode.Text = "~SetPointCardOperatingMode";
            // 
            // radioButtonExternalControl
            // 
            this.radioButtonExternalControl.AutoSize = true;
            this.radioButtonExternalControl.Location = new System.Drawing.Point(6, 91);
            this.radioButtonExternalControl.Name = "radioButtonExternalControl";
            this.radioButtonExternalControl.Size = new System.Drawing.Size(165, 17);
            this.radioButtonExternalControl.TabIndex = 4;
            this.radioButtonExternalControl.TabStop = true;
            this.radioButtonExternalControl.Text = "~SetPointCardExternalControl";
            this.radioButtonExternalControl.UseVisualStyleBackColor = true;
            // 
            // radioButtonAdvanceSetpoints
            // 
            this.radioButtonAdvanceSetpoints.AutoSize = true;
            this.radioButtonAdvanceSetpoints.Location = new System.Drawing.Point(6, 68);
            this.radioButtonAdvanceSetpoints.Name = "radioButtonAdvanceSetpoints";
            this.radioButtonAdvanceSetpoints.Size = new System.Drawing.Size(181, 17);
            this.radioButtonAdvanceSetpoints.TabIndex = 3;
            this.radioButtonAdvanceSetpoints.TabStop = true;
            this.radioButtonAdvanceSetpoints.Text = "~SetPointCardAdvanceSetpoints";
            this.radioButtonAdvanceSetpoints.UseVisualStyleBackColor = true;
            // 
            // textBoxSwitchingTime
            // 
            this.textBoxSwitchingTime.Location = new System.Drawing.Point(23, 42);
            this.textBoxSwitchingTime.Name = "textBoxSwitchingTime";
            this.textBoxSwitchingTime.Size = new System.Drawing.Size(100, 20);
            this.textBoxSwitchingTime.TabIndex = 1;
            this.textBoxSwitchingTime.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // labelRangeSwitchingTime
            // 
            this.labelRangeSwitchingTime.AutoSize = true;
            this.labelRangeSwitchingTime.Location = new System.Drawing.Point(129, 45);
            this.labelRangeSwitchingTime.Name = "labelRangeSwitchingTime";
            this.labelRangeSwitchingTime.Size = new System.Drawing.Size(72, 13);
            this.labelRangeSwitchingTime.TabIndex = 2;
            this.labelRangeSwitchingTime.Text = "(0.01 .. 100 s)";
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(6, 19);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(200, 17);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "~SetPointCardWaitForSwitchingTime";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.RadioButton1_CheckedChanged);
            // 
            // SetPointCardControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxOperatingMode);
            this.Controls.Add(this.groupBoxRamps);
            this.Controls.Add(this.groupBox1);
            this.Name = "SetPointCardControl";
            this.Size = new System.Drawing.Size(498, 272);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBoxRamps.ResumeLayout(false);
            this.groupBoxRamps.PerformLayout();
            this.groupBoxOperatingMode.ResumeLayout(false);
            this.groupBoxOperatingMode.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
