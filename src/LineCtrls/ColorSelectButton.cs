using System;
using System.Drawing;
using System.Windows.Forms;

namespace LineCtrls {
    /// <summary>
    /// Button that shows a colour as its face; a click lets the user pick another one.
    /// </summary>
    public class ColorSelectButton : Button {

        public ColorSelectButton() {
            this.FlatStyle = FlatStyle.Flat;
            this.Click += new EventHandler(this.colorButton_Click);
        }

        Color color_ = Color.Black;
        public Color color {
            get { return color_; }
            set {
                color_ = value;
                this.BackColor = color_;
            }
        }

        private void colorButton_Click(object sender, EventArgs e) {
            using (ColorDialog colorDialog = new ColorDialog()) {
                colorDialog.Color = color_;
                if (colorDialog.ShowDialog(this) == DialogResult.OK)
                    color = colorDialog.Color;
            }
        }
    }
}

namespace LineCtrls {
    /// <summary>
    /// The colour button under the name the oscilloscope dialogs use.
    /// </summary>
    public class ColorButton : ColorSelectButton {
    }
}
