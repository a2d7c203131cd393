/*
 * Lays out a caption label beside a color picker that starts black; both are public fields, so the
 * host can set the caption or read the chosen color.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LineCtrls;

namespace EvviVan
{
    public class ColorPickerControl : UserControl
    {
        private IContainer components;
        public LineCtrls.ColorPicker colorSelector;
        public Label labelSignalColor;

        public ColorPickerControl()
        {
            
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Anchoring the picker top-right keeps it at the right edge as the control widens, while
        /// the label stays left.
        /// </summary>
        private void InitializeComponent()
        {
            this.colorSelector = new LineCtrls.ColorPicker();
            this.labelSignalColor = new Label();
            this.SuspendLayout();
            // 
            // colorSelector
            // 
            this.colorSelector.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.colorSelector.color = Color.Black;
            this.colorSelector.Location = new Point(100, 3);
            this.colorSelector.Name = "colorSelector";
            this.colorSelector.Size = new Size(141, 21);
            this.colorSelector.TabIndex = 0;
            // 
            // labelSignalColor
            // 
            this.labelSignalColor.AutoSize = true;
            this.labelSignalColor.Location = new Point(3, 9);
            this.labelSignalColor.Name = "labelSignalColor";
            this.labelSignalColor.Size = new Size(93, 13);
            this.labelSignalColor.TabIndex = 1;
            this.labelSignalColor.Text = "~LabelSignalColor";
            // 
            // ColorPickerControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.labelSignalColor);
            this.Controls.Add(this.colorSelector);
            this.Name = "ColorPickerControl";
            this.Size = new Size(249, 28);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
