namespace FluidDrawP5Demo
{
    partial class ShipView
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
            this.components = new System.ComponentModel.Container();
            this.UpdateTimer = new System.Windows.Forms.Timer(this.components);
            this.DoubleBufferPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // UpdateTimer
            // 
            this.UpdateTimer.Tick += new System.EventHandler(this.OnUpdateTimer);
            // 
            // DoubleBufferPanel
            // 
            this.DoubleBufferPanel.Location = new System.Drawing.Point(128, 85);
            this.DoubleBufferPanel.Name = "DoubleBufferPanel";
            this.DoubleBufferPanel.Size = new System.Drawing.Size(200, 100);
            this.DoubleBufferPanel.TabIndex = 4;
            this.DoubleBufferPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.DoubleBufferPanel_Paint);
            // 
            // ShipView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 22F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.DoubleBufferPanel);
            this.Name = "ShipView";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Timer UpdateTimer;
        private System.Windows.Forms.Panel DoubleBufferPanel;

    }
}
