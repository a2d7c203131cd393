/*
 * Lets the user choose a line thickness from the Widths table through an owner-drawn drop-down
 * list whose items are the indices 0 to n-1, not the widths themselves. Each entry shows a line
 * twice the width thick, preceded by a numeric label when the control is enabled. The thickness
 * property and the selection track each other through UpdateSelection and FindIndex, and a
 * selection change calls WidthCallBack and raises ValueChanged. Widths must be set before Load
 * fills the list.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using GalriVia;

namespace LineCtrls
{
    public class WidthSelector : UserControl
    {
        public delegate void WidthCallBackDelegate(double thickness);
        public WidthCallBackDelegate WidthCallBack;

        private System.ComponentModel.IContainer components = null;
        private ComboBox thicknessBox;

        /// <summary>
        /// Writing the public field directly skips UpdateSelection, so the list does not follow it.
        /// </summary>
        public double m_thickness;
        public double thickness
        {
            get { return m_thickness;  }
            set 
            {
                m_thickness = value;
                UpdateSelection();
            }
        }

        /// <summary>
        /// Holds a single 0 until replaced; Load needs at least one entry, and FindIndex gives
        /// meaningful results for ascending values.
        /// </summary>
        public double[] Widths = new double[1];

        public WidthSelector()
        {
            InitializeComponent();
        }

        private static int scale(double x, double dpi_scale)
        {
            return (int)(x * dpi_scale);
        }

        private void thicknessBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                e.DrawBackground();
                if (e.Index < 0) 
                    return;

                int index = e.Index;
                double actWidth = Widths[index];
                // The scale never drops below 1, and offsets are truncated to whole pixels.
                // Example: at 144 dpi the scale is 1.5, the line inset becomes 6 and the label gap
                // 48.
                double dpi_scale = Math.Max(1, e.Graphics.DpiX/96);
                int actLineStart = scale(4, dpi_scale);
                Color actColor = this.Enabled ? e.ForeColor : Color.FromKnownColor(KnownColor.GrayText);
                using (Pen lintPen = new Pen(actColor, (float)(actWidth * 2)))
                {
                    // The label is the width divided by 6 and rounded to two places; a width of
                    // 1.5 gives 0.25.
                    double w_mm = Math.Round(actWidth/6, 2);
                    int y = e.Bounds.Y + e.Bounds.Height/2;

                    if (this.Enabled)
                    {
						using (Brush textBrush = new SolidBrush(actColor))
						{
	                        e.Graphics.DrawLine(lintPen,
	                             e.Bounds.X + actLineStart + scale(32, dpi_scale), y, 
	                             e.Bounds.Width - actLineStart + e.Bounds.X, y
	                            );
	                        StringFormat format = new StringFormat();
	                        e.Graphics.DrawString(w_mm.ToString(), this.Font, textBrush, e.Bounds.Left + 2, y - this.Font.Height / 2, format);
						}
					}
					else
					{
                        e.Graphics.DrawLine(Pens.Gray,
                             e.Bounds.X + actLineStart + scale(32, dpi_scale), y, 
                             e.Bounds.Width - actLineStart + e.Bounds.X, y
                            );
					}
                }
            }
            catch { }
        }

        #region member events
        private void UpdateSelection()
        {
            try
            {
                if (thicknessBox.Items.Count > 0)
                    thicknessBox.SelectedIndex = FindIndex(thickness);
            }
            catch { }
        }
        private int FindIndex(double thickness)
        {
            int result = -1;
            for (int i = 0; i < Widths.Length; i++)
            {
                // Keeps the last index whose width does not exceed thickness, with a 1e-10
                // tolerance. Example: Widths {0.5, 1, 2} and thickness 1.5 give 1; thickness 0.3
                // gives -1.
                if (thickness >= Widths[i] - 1e-10)
                    result = i;
            }
            return result;
        }
        #endregion


        #region control events
        private void WidthSelCtrl_Load(object sender, EventArgs e)
        {
            thicknessBox.SuspendLayout();
            for (int i = 0; i < Widths.Length; i++)
            {
                thicknessBox.Items.Add(i);
            }
            // Clamps through the property, so UpdateSelection already runs here before the
            // explicit selection below.
            if (thickness > Widths[Widths.Length - 1])
                thickness = Widths[Widths.Length - 1];
            if (thickness < 0)
                thicknessBox.SelectedIndex = -1;
            else
                thicknessBox.SelectedIndex = FindIndex(thickness);

            thicknessBox.ResumeLayout();
        }

        private void thicknessBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (thicknessBox.SelectedIndex < 0)
                {
                    thickness = -1;
                }
                else
                {
                    // Items are stored indices, so the text is parsed back to an int to look up
                    // the width; assigning thickness then re-runs FindIndex, which with ascending
                    // duplicate widths moves the selection to the last duplicate.
                    int nSelEntry = int.Parse( thicknessBox.SelectedItem.ToString());
                    thickness = Widths[nSelEntry];
                }

                if (WidthCallBack != null)
                    WidthCallBack(thickness);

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
            this.thicknessBox = new ComboBox();
            this.SuspendLayout();
            // 
            // thicknessBox
            // 
            this.thicknessBox.Dock = DockStyle.Fill;
            this.thicknessBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.thicknessBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.thicknessBox.FormattingEnabled = true;
            this.thicknessBox.Location = new Point(0, 0);
            this.thicknessBox.Name = "LineThicknessBox";
            this.thicknessBox.Size = new Size(128, 21);
            this.thicknessBox.TabIndex = 0;
            this.thicknessBox.DrawItem += new DrawItemEventHandler(this.thicknessBox_DrawItem);
            this.thicknessBox.SelectedIndexChanged += new System.EventHandler(this.thicknessBox_SelectedIndexChanged);
            // 
            // WidthSelCtrl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.thicknessBox);
            this.Name = "LineWidthCtrl";
            this.Size = new Size(128, 21);
            this.Load += new System.EventHandler(this.WidthSelCtrl_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
