namespace EvviVan
{
    public partial class SoundOptionsControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBoxSounds;
        private System.Windows.Forms.CheckBox buttonSoundSwitch;
        private System.Windows.Forms.CheckBox buttonSoundBuzzer;
        private System.Windows.Forms.CheckBox buttonSoundCylinder;
        private System.Windows.Forms.CheckBox buttonSoundValve;
        private System.Windows.Forms.CheckBox buttonSoundRelay;
        public System.Windows.Forms.CheckBox checkBoxSoundSwitch;
        public System.Windows.Forms.CheckBox checkBoxSoundBuzzer;
        public System.Windows.Forms.CheckBox checkBoxSoundCylinder;
        public System.Windows.Forms.CheckBox checkBoxSoundValve;
        public System.Windows.Forms.CheckBox checkBoxSoundRelay;
        public System.Windows.Forms.CheckBox checkBoxEnableSound;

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
			this.groupBoxSounds = new System.Windows.Forms.GroupBox();
			this.buttonSoundBuzzer = new System.Windows.Forms.CheckBox();
			this.checkBoxSoundBuzzer = new System.Windows.Forms.CheckBox();
			this.buttonSoundCylinder = new System.Windows.Forms.CheckBox();
			this.checkBoxSoundCylinder = new System.Windows.Forms.CheckBox();
			this.buttonSoundValve = new System.Windows.Forms.CheckBox();
			this.checkBoxSoundValve = new System.Windows.Forms.CheckBox();
			this.buttonSoundRelay = new System.Windows.Forms.CheckBox();
			this.checkBoxSoundRelay = new System.Windows.Forms.CheckBox();
			this.buttonSoundSwitch = new System.Windows.Forms.CheckBox();
			this.checkBoxSoundSwitch = new System.Windows.Forms.CheckBox();
			this.checkBoxEnableSound = new System.Windows.Forms.CheckBox();
			this.groupBoxSounds.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxSounds
			// 
			this.groupBoxSounds.Controls.Add(this.buttonSoundBuzzer);
			this.groupBoxSounds.Controls.Add(this.checkBoxSoundBuzzer);
			this.groupBoxSounds.Controls.Add(this.buttonSoundCylinder);
			this.groupBoxSounds.Controls.Add(this.checkBoxSoundCylinder);
			this.groupBoxSounds.Controls.Add(this.buttonSoundValve);
			this.groupBoxSounds.Controls.Add(this.checkBoxSoundValve);
			this.groupBoxSounds.Controls.Add(this.buttonSoundRelay);
			this.groupBoxSounds.Controls.Add(this.checkBoxSoundRelay);
			this.groupBoxSounds.Controls.Add(this.buttonSoundSwitch);
			this.groupBoxSounds.Controls.Add(this.checkBoxSoundSwitch);
			this.groupBoxSounds.Location = new System.Drawing.Point(3, 26);
			this.groupBoxSounds.Name = "groupBoxSounds";
			this.groupBoxSounds.Size = new System.Drawing.Size(322, 216);
			this.groupBoxSounds.TabIndex = 0;
			this.groupBoxSounds.TabStop = false;
			// 
			// buttonSoundBuzzer
			// 
			this.buttonSoundBuzzer.Appearance = System.Windows.Forms.Appearance.Button;
			this.buttonSoundBuzzer.AutoSize = true;
			this.buttonSoundBuzzer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.buttonSoundBuzzer.Image = global::EvviVan.Properties.Resources.snd_buz;
			this.buttonSoundBuzzer.Location = new System.Drawing.Point(6, 175);
			this.buttonSoundBuzzer.Name = "buttonSoundBuzzer";
			this.buttonSoundBuzzer.Size = new System.Drawing.Size(64, 33);
			this.buttonSoundBuzzer.TabIndex = 10;
			this.buttonSoundBuzzer.UseVisualStyleBackColor = true;
			this.buttonSoundBuzzer.CheckedChanged += new System.EventHandler(this.OnSoundButtonCheckedChanged);
			// 
			// checkBoxSoundBuzzer
			// 
			this.checkBoxSoundBuzzer.AutoSize = true;
			this.checkBoxSoundBuzzer.Location = new System.Drawing.Point(76, 184);
			this.checkBoxSoundBuzzer.Name = "checkBoxSoundBuzzer";
			this.checkBoxSoundBuzzer.Size = new System.Drawing.Size(127, 17);
			this.checkBoxSoundBuzzer.TabIndex = 9;
			this.checkBoxSoundBuzzer.Text = "~OptionSoundBuzzer";
			this.checkBoxSoundBuzzer.UseVisualStyleBackColor = true;
			this.checkBoxSoundBuzzer.CheckedChanged += new System.EventHandler(this.OnSoundCheckBoxCheckedChanged);
			// 
			// buttonSoundCylinder
			// 
			this.buttonSoundCylinder.Appearance = System.Windows.Forms.Appearance.Button;
			this.buttonSoundCylinder.AutoSize = true;
			this.buttonSoundCylinder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.buttonSoundCylinder.Image = global::EvviVan.Properties.Resources.snd_cyl;
			this.buttonSoundCylinder.Location = new System.Drawing.Point(6, 136);
			this.buttonSoundCylinder.Name = "buttonSoundCylinder";
			this.buttonSoundCylinder.Size = new System.Drawing.Size(64, 33);
			this.buttonSoundCylinder.TabIndex = 8;
			this.buttonSoundCylinder.UseVisualStyleBackColor = true;
			this.buttonSoundCylinder.CheckedChanged += new System.EventHandler(this.OnSoundButtonCheckedChanged);
			// 
			// checkBoxSoundCylinder
			// 
			this.checkBoxSoundCylinder.AutoSize = true;
			this.checkBoxSoundCylinder.Location = new System.Drawing.Point(76, 145);
			this.checkBoxSoundCylinder.Name = "checkBoxSoundCylinder";
			this.checkBoxSoundCylinder.Size = new System.Drawing.Size(132, 17);
			this.checkBoxSoundCylinder.TabIndex = 7;
			this.checkBoxSoundCylinder.Text = "~OptionSoundCylinder";
			this.checkBoxSoundCylinder.UseVisualStyleBackColor = true;
			this.checkBoxSoundCylinder.CheckedChanged += new System.EventHandler(this.OnSoundCheckBoxCheckedChanged);
			// 
			// buttonSoundValve
			// 
			this.buttonSoundValve.Appearance = System.Windows.Forms.Appearance.Button;
			this.buttonSoundValve.AutoSize = true;
			this.buttonSoundValve.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.buttonSoundValve.Image = global::EvviVan.Properties.Resources.snd_val;
			this.buttonSoundValve.Location = new System.Drawing.Point(6, 97);
			this.buttonSoundValve.Name = "buttonSoundValve";
			this.buttonSoundValve.Size = new System.Drawing.Size(64, 33);
			this.buttonSoundValve.TabIndex = 6;
			this.buttonSoundValve.UseVisualStyleBackColor = true;
			this.buttonSoundValve.CheckedChanged += new System.EventHandler(this.OnSoundButtonCheckedChanged);
			// 
			// checkBoxSoundValve
			// 
			this.checkBoxSoundValve.AutoSize = true;
			this.checkBoxSoundValve.Location = new System.Drawing.Point(76, 106);
			this.checkBoxSoundValve.Name = "checkBoxSoundValve";
			this.checkBoxSoundValve.Size = new System.Drawing.Size(122, 17);
			this.checkBoxSoundValve.TabIndex = 5;
			this.checkBoxSoundValve.Text = "~OptionSoundValve";
			this.checkBoxSoundValve.UseVisualStyleBackColor = true;
			this.checkBoxSoundValve.CheckedChanged += new System.EventHandler(this.OnSoundCheckBoxCheckedChanged);
			// 
			// buttonSoundRelay
			// 
			this.buttonSoundRelay.Appearance = System.Windows.Forms.Appearance.Button;
			this.buttonSoundRelay.AutoSize = true;
			this.buttonSoundRelay.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.buttonSoundRelay.Image = global::EvviVan.Properties.Resources.snd_rel;
			this.buttonSoundRelay.Location = new System.Drawing.Point(6, 58);
			this.buttonSoundRelay.Name = "buttonSoundRelay";
			this.buttonSoundRelay.Size = new System.Drawing.Size(64, 33);
			this.buttonSoundRelay.TabIndex = 4;
			this.buttonSoundRelay.UseVisualStyleBackColor = true;
			this.buttonSoundRelay.CheckedChanged += new System.EventHandler(this.OnSoundButtonCheckedChanged);
			// 
			// checkBoxSoundRelay
			// 
			this.checkBoxSoundRelay.AutoSize = true;
			this.checkBoxSoundRelay.Location = new System.Drawing.Point(76, 67);
			this.checkBoxSoundRelay.Name = "checkBoxSoundRelay";
			this.checkBoxSoundRelay.Size = new System.Drawing.Size(122, 17);
			this.checkBoxSoundRelay.TabIndex = 3;
			this.checkBoxSoundRelay.Text = "~OptionSoundRelay";
			this.checkBoxSoundRelay.UseVisualStyleBackColor = true;
			this.checkBoxSoundRelay.CheckedChanged += new System.EventHandler(this.OnSoundCheckBoxCheckedChanged);
			// 
			// buttonSoundSwitch
			// 
			this.buttonSoundSwitch.Appearance = System.Windows.Forms.Appearance.Button;
			this.buttonSoundSwitch.AutoSize = true;
			this.buttonSoundSwitch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.buttonSoundSwitch.Image = global::EvviVan.Properties.Resources.snd_sw;
			this.buttonSoundSwitch.Location = new System.Drawing.Point(6, 19);
			this.buttonSoundSwitch.Name = "buttonSoundSwitch";
			this.buttonSoundSwitch.Size = new System.Drawing.Size(64, 33);
			this.buttonSoundSwitch.TabIndex = 2;
			this.buttonSoundSwitch.UseVisualStyleBackColor = true;
			this.buttonSoundSwitch.CheckedChanged += new System.EventHandler(this.OnSoundButtonCheckedChanged);
			// 
			// checkBoxSoundSwitch
			// 
			this.checkBoxSoundSwitch.AutoSize = true;
			this.checkBoxSoundSwitch.Location = new System.Drawing.Point(76, 28);
			this.checkBoxSoundSwitch.Name = "checkBoxSoundSwitch";
			this.checkBoxSoundSwitch.Size = new System.Drawing.Size(175, 17);
			this.checkBoxSoundSwitch.TabIndex = 0;
			this.checkBoxSoundSwitch.Text = "~OptionSoundSwitchOrContact";
			this.checkBoxSoundSwitch.UseVisualStyleBackColor = true;
			this.checkBoxSoundSwitch.CheckedChanged += new System.EventHandler(this.OnSoundCheckBoxCheckedChanged);
			// 
			// checkBoxEnableSound
			// 
			this.checkBoxEnableSound.AutoSize = true;
			this.checkBoxEnableSound.Location = new System.Drawing.Point(9, 3);
			this.checkBoxEnableSound.Name = "checkBoxEnableSound";
			this.checkBoxEnableSound.Size = new System.Drawing.Size(128, 17);
			this.checkBoxEnableSound.TabIndex = 11;
			this.checkBoxEnableSound.Text = "~OptionEnableSound";
			this.checkBoxEnableSound.UseVisualStyleBackColor = true;
			this.checkBoxEnableSound.CheckedChanged += new System.EventHandler(this.OnEnableSoundCheckedChanged);
			// 
			// SoundOptionsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.checkBoxEnableSound);
			this.Controls.Add(this.groupBoxSounds);
			this.Name = "SoundOptionsControl";
			this.Size = new System.Drawing.Size(325, 252);
			this.groupBoxSounds.ResumeLayout(false);
			this.groupBoxSounds.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion
    }
}
