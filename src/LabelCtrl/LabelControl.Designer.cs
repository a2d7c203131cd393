namespace LabelCtrl
{
	partial class LabelControl
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.groupBox_CompLabel = new System.Windows.Forms.GroupBox();
			this.checkBox_link = new System.Windows.Forms.CheckBox();
			this.button_findtarget = new System.Windows.Forms.Button();
			this.button_browse = new System.Windows.Forms.Button();
			this.comboBox_label = new System.Windows.Forms.ComboBox();
			this.checkBox_DoDisplay = new System.Windows.Forms.CheckBox();
			this.groupBox_CompLabel.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox_CompLabel
			// 
			this.groupBox_CompLabel.Controls.Add(this.checkBox_link);
			this.groupBox_CompLabel.Controls.Add(this.button_findtarget);
			this.groupBox_CompLabel.Controls.Add(this.button_browse);
			this.groupBox_CompLabel.Controls.Add(this.comboBox_label);
			this.groupBox_CompLabel.Controls.Add(this.checkBox_DoDisplay);
			this.groupBox_CompLabel.Location = new System.Drawing.Point(0, 0);
			this.groupBox_CompLabel.Name = "groupBox_CompLabel";
			this.groupBox_CompLabel.Size = new System.Drawing.Size(270, 88);
			this.groupBox_CompLabel.TabIndex = 0;
			this.groupBox_CompLabel.TabStop = false;
			this.groupBox_CompLabel.Text = "Label";
			// 
			// checkBox_link
			// 
			this.checkBox_link.AutoSize = true;
			this.checkBox_link.Location = new System.Drawing.Point(6, 45);
			this.checkBox_link.Name = "checkBox_link";
			this.checkBox_link.Size = new System.Drawing.Size(92, 17);
			this.checkBox_link.TabIndex = 2;
			this.checkBox_link.Text = "~OptionIsLink";
			this.checkBox_link.UseVisualStyleBackColor = true;
			this.checkBox_link.CheckedChanged += new System.EventHandler(this.checkBox_link_CheckedChanged);
			this.checkBox_link.Enter += new System.EventHandler(this.combo_label_Enter);
			// 
			// button_findtarget
			// 
			this.button_findtarget.Location = new System.Drawing.Point(142, 45);
			this.button_findtarget.Name = "button_findtarget";
			this.button_findtarget.Size = new System.Drawing.Size(122, 23);
			this.button_findtarget.TabIndex = 3;
			this.button_findtarget.Text = "~ButtonFindTarget";
			this.button_findtarget.UseVisualStyleBackColor = true;
			this.button_findtarget.Click += new System.EventHandler(this.button_findtarget_Click);
			this.button_findtarget.Enter += new System.EventHandler(this.combo_label_Enter);
			// 
			// button_browse
			// 
			this.button_browse.Location = new System.Drawing.Point(142, 14);
			this.button_browse.Name = "button_browse";
			this.button_browse.Size = new System.Drawing.Size(122, 23);
			this.button_browse.TabIndex = 1;
			this.button_browse.Text = "~ButtonBrowse";
			this.button_browse.UseVisualStyleBackColor = true;
			this.button_browse.Click += new System.EventHandler(this.button_browse_Click);
			this.button_browse.Enter += new System.EventHandler(this.combo_label_Enter);
			// 
			// comboBox_label
			// 
			this.comboBox_label.FormattingEnabled = true;
			this.comboBox_label.Location = new System.Drawing.Point(6, 16);
			this.comboBox_label.Name = "comboBox_label";
			this.comboBox_label.Size = new System.Drawing.Size(130, 21);
			this.comboBox_label.TabIndex = 0;
			this.comboBox_label.SelectedIndexChanged += new System.EventHandler(this.comboBox_label_SelectedIndexChanged);
			this.comboBox_label.TextChanged += new System.EventHandler(this.comboBox_label_TextChanged);
			this.comboBox_label.Enter += new System.EventHandler(this.combo_label_Enter);
			// 
			// checkBox_DoDisplay
			// 
			this.checkBox_DoDisplay.AutoSize = true;
			this.checkBox_DoDisplay.Location = new System.Drawing.Point(6, 68);
			this.checkBox_DoDisplay.Name = "checkBox_DoDisplay";
			this.checkBox_DoDisplay.Size = new System.Drawing.Size(81, 17);
			this.checkBox_DoDisplay.TabIndex = 4;
			this.checkBox_DoDisplay.Text = "~DoDisplay";
			this.checkBox_DoDisplay.UseVisualStyleBackColor = true;
			this.checkBox_DoDisplay.Enter += new System.EventHandler(this.combo_label_Enter);
			// 
			// LabelControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox_CompLabel);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "LabelControl";
			this.Size = new System.Drawing.Size(272, 92);
			this.groupBox_CompLabel.ResumeLayout(false);
			this.groupBox_CompLabel.PerformLayout();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.GroupBox groupBox_CompLabel;
		private System.Windows.Forms.Button button_browse;
		private System.Windows.Forms.ComboBox comboBox_label;
		private System.Windows.Forms.CheckBox checkBox_DoDisplay;
		private System.Windows.Forms.Button button_findtarget;
		private System.Windows.Forms.CheckBox checkBox_link;
	}
}
