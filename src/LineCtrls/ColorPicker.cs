/*
 * A colour field made of a bordered swatch panel and a "..." button. The button opens a modal
 * colour dialog that starts at the current colour. A confirmed choice is stored, shown in the
 * swatch and reported through ColorCallBack and ValueChanged. The swatch shows the stored colour
 * only while the control is enabled, and the setter, Load and EnabledChanged all keep that rule.
 * Load also moves the button to the right edge.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LineCtrls {
    public class ColorPicker : UserControl {

        public ColorPicker() { InitializeComponent();}

        /// <summary>
        /// Raised with an empty EventArgs, so listeners read the new value from the color property.
        /// </summary>
        public event EventHandler ValueChanged;

        public ColorCallBackDelegate ColorCallBack;
        public ActivateCallBackDelegate ActivateCallBack;

        private IContainer components;
        private Panel colorPanel;
        private Button colorButton;
        private ColorDialog colorDialog;
		
		Color color_ = Color.Black;
		/// <summary>
		/// Setting the colour in code repaints the swatch but raises neither ValueChanged nor
		/// ColorCallBack.
		/// </summary>
		public Color color {
			get { return color_; }
			set {
				color_ = value;
                // A disabled picker shows no colour, but the value is still kept.
                if (this.Enabled) this.colorPanel.BackColor = color_; else this.colorPanel.BackColor = Color.Transparent;
			}
		}

        private void ColorPicker_Load(object sender, EventArgs e) {
            if (!Enabled) colorPanel.BackColor = Color.Transparent; else colorPanel.BackColor = color_;
            // Example with the designer sizes: a width of 128 and a button width of 37 put the
            // button at 91. With the default margins of 3, the swatch is then 91 - 3 - 3 = 85
            // wide.
            colorButton.Left = Width - colorButton.Width;
            // The swatch stretches to fill the width left of the button.
            colorPanel.Width = colorButton.Left - colorPanel.Margin.Right - colorButton.Margin.Left;
        }

        private void colorButton_Click(object sender, EventArgs e) {
            colorDialog.Color = color_;
            // The callback is told true before the modal dialog and false after it, even when the
            // dialog is cancelled.
            if (ActivateCallBack != null) ActivateCallBack(true);
            if (colorDialog.ShowDialog(this) == DialogResult.OK) {
                // Listeners are notified only when the user confirms.
                color_ = colorDialog.Color;
                colorPanel.BackColor = color_;
                if (ColorCallBack != null) ColorCallBack(color_);
                if (ValueChanged != null) ValueChanged(this, new EventArgs());
            }
            if (ActivateCallBack != null) ActivateCallBack(false);
        }

        private void ColorPicker_EnabledChanged(object sender, EventArgs e) {
            if (!Enabled) {
                colorPanel.BackColor = Color.Transparent;
            } else {  
                colorPanel.BackColor = color_;
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.colorPanel = new Panel();
            this.colorButton = new Button();
            this.colorDialog = new ColorDialog();
            this.SuspendLayout();
            // 
            // colorPanel
            // 
            this.colorPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.colorPanel.BorderStyle = BorderStyle.FixedSingle;
            this.colorPanel.Location = new Point(0, 0);
            this.colorPanel.Name = "colorPanel";
            this.colorPanel.Size = new Size(85, 21);
            this.colorPanel.TabIndex = 0;
            // 
            // colorButton
            // 
            this.colorButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.colorButton.Location = new Point(91, 0);
            this.colorButton.Name = "colorButton";
            this.colorButton.Size = new Size(37, 21);
            this.colorButton.TabIndex = 1;
            this.colorButton.Text = "...";
            this.colorButton.UseVisualStyleBackColor = true;
            this.colorButton.Click += new EventHandler(this.colorButton_Click);
            // 
            // ColorPicker
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.colorButton);
            this.Controls.Add(this.colorPanel);
            this.Name = "ColorPicker";
            this.Size = new Size(128, 21);
            this.Load += new EventHandler(this.ColorPicker_Load);
            this.EnabledChanged += new EventHandler(this.ColorPicker_EnabledChanged);
            this.ResumeLayout(false);
        }
    }
}
