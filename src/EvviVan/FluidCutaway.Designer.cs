namespace EvviVan {
	partial class FluidCutaway {
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button cutawayBtn;
		private System.Windows.Forms.Timer timer1;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.cutawayBtn = new System.Windows.Forms.Button();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// cutawayBtn
			// 
			this.cutawayBtn.BackColor = System.Drawing.SystemColors.Window;
			this.cutawayBtn.FlatAppearance.BorderSize = 0;
			this.cutawayBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cutawayBtn.Location = new System.Drawing.Point(0, 0);
			this.cutawayBtn.Name = "button1";
			this.cutawayBtn.Size = new System.Drawing.Size(20, 20);
			this.cutawayBtn.TabIndex = 0;
			this.cutawayBtn.UseVisualStyleBackColor = false;
			this.cutawayBtn.Click += new System.EventHandler(this.cutawayBtn_Click);
			this.cutawayBtn.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cutawayBtn_KeyPress);
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Interval = 1000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// FluidCutaway
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Controls.Add(this.cutawayBtn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FluidCutaway";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FluidSIM";
			this.TopMost = true;
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FluidCutaway_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FluidCutaway_FormClosing);
			this.ResumeLayout(false);
		}
	}
}
