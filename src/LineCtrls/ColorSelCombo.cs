/*
 * Lets the user pick one of a fixed palette of colours from an owner-drawn drop-down list, each
 * entry painted as a framed swatch. The color property and the list stay in step: setting the
 * property moves the selection, and a selection change stores the colour, then calls ColorCallBack
 * and raises ValueChanged. Items are added only in the Load handler, so a colour set earlier is
 * stored and applied once the list is filled.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using GalriVia;

namespace LineCtrls
{
    public class ColorSelCombo : UserControl
    {
        public ColorCallBackDelegate ColorCallBack;

        private System.ComponentModel.IContainer components = null;
        private ComboBox colorBox;

        private Color m_color = Color.White;
        public Color color
        {
            get { return m_color;  }
            set 
            {
                m_color = value;
                UpdateSelection();
            }
        }

        /// <summary>
        /// Item order in the list follows this array, which UpdateSelection relies on when it maps
        /// a colour to an index.
        /// </summary>
        Color[] m_colors ={
                    Color.White,
                    Color.Gray,
                    Color.Red,
                    Color.LimeGreen,
                    Color.Blue,
                    Color.Yellow,
                    Color.Pink,
                    Color.Cyan,
                    Color.Orange};
        public ColorSelCombo()
        {
            InitializeComponent();
        }

        private void colorBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                e.DrawBackground();
                if (e.Index < 0) return;
                Color actColor = (Color)colorBox.Items[e.Index];
                int actXStart = 1;
                // The swatch is inset 4 pixels instead of 1 when the item spans nearly the full
                // control width and has focus. Example: bounds of 120 by 15 with inset 1 give a
                // 117 by 12 rectangle.
                if (e.Bounds.Width >= colorBox.Width - 4 &&
                    ((e.State & DrawItemState.Focus) == DrawItemState.Focus)
                    )
                    actXStart = 4;
                Brush colBrush = SharedResources._f25c0_(actColor);
                e.Graphics.FillRectangle(colBrush,
                    e.Bounds.X + actXStart, e.Bounds.Y + 1, e.Bounds.Width - 2 * actXStart - 1, e.Bounds.Height - 3
                    );
                e.Graphics.DrawRectangle(Pens.Black,
                    e.Bounds.X + actXStart, e.Bounds.Y + 1, e.Bounds.Width - 2 * actXStart - 1, e.Bounds.Height - 3
                    );
            }
            catch { }
        }

        #region member events
        private void UpdateSelection()
        {
            try
            {
                if (colorBox.Items.Count > 0)
                {
                    // A colour not in the palette yields -1, which clears the selection; if an
                    // entry was selected before, the change handler then sets the colour to White.
                    int actIndex = -1;
                    for (int i = 0; i < m_colors.Length; i++ )
                        if (FTCompare.ColorEqual(m_color, m_colors[i]))
                        {
                            actIndex = i;
                            break;
                        }

                    colorBox.SelectedIndex = actIndex;
                }
            }
            catch { }
        }
        #endregion


        #region control events
        private void ColorSelCombo_Load(object sender, EventArgs e)
        {
            colorBox.SuspendLayout();
            foreach ( Color actColor in m_colors)
            {
                colorBox.Items.Add(actColor);
            }

            UpdateSelection();
            colorBox.ResumeLayout();
        }

        private void colorBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // No selection maps to White; the callbacks run after the colour is stored, and
                // any exception is swallowed.
                if (colorBox.SelectedIndex < 0)
                    m_color = Color.White;
                else
                    m_color = (Color)colorBox.SelectedItem;

                if (ColorCallBack != null)
                    ColorCallBack(m_color);

                if (ValueChanged != null)
                    ValueChanged(this, new EventArgs());
            }
            catch { }
        }
        #endregion
                #region control events
        public event System.EventHandler ValueChanged;
        #endregion

        #region designer
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.colorBox = new ComboBox();
            this.SuspendLayout();
            // 
            // colorBox
            // 
            this.colorBox.Dock = DockStyle.Fill;
            this.colorBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.colorBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.colorBox.DropDownWidth = 32;
            this.colorBox.FormattingEnabled = true;
            this.colorBox.Location = new Point(0, 0);
            this.colorBox.Name = "lineStyleBox";
            this.colorBox.Size = new Size(128, 21);
            this.colorBox.TabIndex = 1;
            this.colorBox.DrawItem += new DrawItemEventHandler(this.colorBox_DrawItem);
            this.colorBox.SelectedIndexChanged += new System.EventHandler(this.colorBox_SelectedIndexChanged);
            // 
            // ColorSelCombo
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.colorBox);
            this.Name = "ColorSelCombo";
            this.Size = new Size(128, 21);
            this.Load += new System.EventHandler(this.ColorSelCombo_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
