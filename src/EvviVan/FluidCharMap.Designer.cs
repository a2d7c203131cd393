namespace EvviVan {
	partial class FluidCharMap {
		private System.ComponentModel.IContainer components = null;
		private ScrollPanel.ScrollPanel pan;
		public System.Windows.Forms.Button button_help;
		public System.Windows.Forms.Button ButtonCancel;
		public System.Windows.Forms.Button ButtonOK;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.pan = new ScrollPanel.ScrollPanel();
			this.button_help = new System.Windows.Forms.Button();
			this.ButtonCancel = new System.Windows.Forms.Button();
			this.ButtonOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// pan
			// 
			this.pan.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.pan.AutoScroll = true;
			this.pan.AutoScrollMinSize = new System.Drawing.Size(0, 1000);
			this.pan.BackColor = System.Drawing.SystemColors.Window;
			this.pan.Location = new System.Drawing.Point(12, 12);
			this.pan.Name = "pan";
			this.pan.Size = new System.Drawing.Size(494, 399);
			this.pan.TabIndex = 3;
			this.pan.Paint += new System.Windows.Forms.PaintEventHandler(this.pan_Paint);
			this.pan.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pan_Click);
			this.pan.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pan_DoubleClick);
			// 
			// button_help
			// 
			this.button_help.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_help.Location = new System.Drawing.Point(431, 417);
			this.button_help.Name = "button_help";
			this.button_help.Size = new System.Drawing.Size(75, 23);
			this.button_help.TabIndex = 2;
			this.button_help.Text = "~ButtonHelp";
			this.button_help.UseVisualStyleBackColor = true;
			this.button_help.Click += new System.EventHandler(this.buttonHelp_Click);
			// 
			// ButtonCancel
			// 
			this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ButtonCancel.Location = new System.Drawing.Point(254, 417);
			this.ButtonCancel.Name = "ButtonCancel";
			this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
			this.ButtonCancel.TabIndex = 0;
			this.ButtonCancel.Text = "~ButtonCancel";
			this.ButtonCancel.UseVisualStyleBackColor = true;
			// 
			// ButtonOK
			// 
			this.ButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ButtonOK.Enabled = false;
			this.ButtonOK.Location = new System.Drawing.Point(335, 417);
			this.ButtonOK.Name = "ButtonOK";
			this.ButtonOK.Size = new System.Drawing.Size(90, 23);
			this.ButtonOK.TabIndex = 1;
			this.ButtonOK.Text = "~ButtonApply";
			this.ButtonOK.UseVisualStyleBackColor = true;
			// 
			// FluidCharMap
			// 
			this.AcceptButton = this.ButtonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.ButtonCancel;
			this.ClientSize = new System.Drawing.Size(518, 452);
			this.Controls.Add(this.button_help);
			this.Controls.Add(this.ButtonCancel);
			this.Controls.Add(this.ButtonOK);
			this.Controls.Add(this.pan);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(300, 300);
			this.Name = "FluidCharMap";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "CharMap";
			this.Load += new System.EventHandler(this.FluidCharMap_Load);
			this.Resize += new System.EventHandler(this.FluidCharMap_Resize);
			this.ResumeLayout(false);
		}
	}
}
