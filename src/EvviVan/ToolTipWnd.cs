/*
 * A borderless popup that shows text near the mouse after a delay and hides it later without
 * taking focus. ShowTip sets the text, stores it in the timer's Tag and arms a 500 ms timer. The
 * first tick sees the Tag, places and shows the window, then switches to 5000 ms. The next tick,
 * with Tag cleared, hides it. The timer is enabled from construction, so an early tick with no Tag
 * just hides the window.
 */
using System.Drawing;
using System.Windows.Forms;
using System;


namespace EvviVan
{
    public class ToolTipWnd : Form
    {
        public bool WasShown;
        private Form parent;

        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private Panel panel1;
        private Timer timer1;

        public ToolTipWnd(Form p)
        {
            InitializeComponent();
            parent = p;
        }
        /// <summary>
        /// Returning true lets Show display the tip without stealing activation from the parent
        /// window.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        public void HideTip()
        {
            timer1.Stop();
            this.Hide();
        }

        public void ShowTip(string text)
        {
            label1.Text = text;
            timer1.Interval = 500;
            timer1.Tag = text;

            timer1.Start();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            if (timer1.Tag != null)
            {
                timer1.Tag = null;
                timer1.Interval = 5000;
                Point p = System.Windows.Forms.Cursor.Position;
                // The tip sits half a cursor size below and to the right of the pointer, and flips
                // left or up if it would overrun the screen's working area. For example, with the
                // area from 0 and 1920 wide, pointer X 1800 and Width 200, 1800 + 200 exceeds
                // 1920, so X becomes 1800 − 200 − half the cursor width.
                p.Offset(Cursor.Size.Width / 2, Cursor.Size.Height / 2);
                var pm = parent.PointToScreen(parent.Location);

                if (p.X + Width - Screen.FromPoint(p).WorkingArea.Left > Screen.FromPoint(p).WorkingArea.Width)
                    p.X = System.Windows.Forms.Cursor.Position.X - Width - Cursor.Size.Width / 2;
                
                if (p.Y + Height - Screen.FromPoint(p).WorkingArea.Top > Screen.FromPoint(p).WorkingArea.Height)
                    p.Y = System.Windows.Forms.Cursor.Position.Y - Height - Cursor.Size.Height / 2;

                Location = p;
                Show();
                WasShown = true;
            }
            else
                Hide();
            
        }

        /// <summary>
        /// Stops and unhooks the timer so no tick can reach a closing form.
        /// </summary>
        private void ToolTipWnd_FormClosing(object sender, FormClosingEventArgs e)
        {
            timer1.Stop();
            timer1.Tick -= timer1_Tick;
            timer1.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new Label();
            this.panel1 = new Panel();
            this.timer1 = new Timer(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = SystemColors.Info;
            this.label1.Dock = DockStyle.Fill;
            this.label1.Location = new Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(35, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "label1";
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(117, 93);
            this.panel1.TabIndex = 2;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // ToolTipWnd
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ClientSize = new Size(117, 93);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ToolTipWnd";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "ToolTipWnd";
            this.FormClosing += new FormClosingEventHandler(this.ToolTipWnd_FormClosing);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
