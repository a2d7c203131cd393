namespace FluidDrawP5Demo
{
    partial class FluidDrawControl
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
            this.DoubleBufferPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // DoubleBufferPanel
            // 
            this.DoubleBufferPanel.Location = new System.Drawing.Point(12, 12);
            this.DoubleBufferPanel.Name = "DoubleBufferPanel";
            this.DoubleBufferPanel.Size = new System.Drawing.Size(542, 389);
            this.DoubleBufferPanel.TabIndex = 1;
            this.DoubleBufferPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.DoubleBufferPanel_Paint);
            // 
            // FluidDrawControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.DoubleBufferPanel);
            this.Name = "FluidDrawControl";
            this.Size = new System.Drawing.Size(833, 535);
            this.ResumeLayout(false);

        }

        #endregion

		private System.Windows.Forms.Panel DoubleBufferPanel;

    }
}
