/*
 * Offers four line styles in an owner-drawn drop-down list, each entry shown as a sample line
 * drawn in that style. The style property and the selection mirror each other: assigning the
 * property calls UpdateSelection, and a selection change stores the style, calls StyleCallBack and
 * raises ValueChanged. The list is filled in the Load handler, so before Load only the stored
 * value changes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using GalriVia;


namespace LineCtrls
{
    public class LineStyleControl : UserControl
    {
        public delegate void StyleCallBackDelegate(LineStyle style);
        public StyleCallBackDelegate StyleCallBack;

        private System.ComponentModel.IContainer components = null;
        private ComboBox lineStyleBox;

        private LineStyle m_style = LineStyle.STY_STDLINE;
        public LineStyle style
        {
            get { return m_style;  }
            set 
            {
                m_style = value;
                UpdateSelection();
            }
        }
        public LineStyleControl()
        {
            InitializeComponent();
        }

        private void lineStyleBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                e.DrawBackground();
                if (e.Index < 0) return;
                LineStyle actStyle = (LineStyle)lineStyleBox.Items[e.Index];
                int actXStart = 4;
                // Disabled controls draw the sample in the system grey text colour; the line runs
                // across the item's vertical middle, 4 pixels in from each side.
                Color actColor = this.Enabled ? e.ForeColor : Color.FromKnownColor(KnownColor.GrayText);
                Pen linePen = SharedResources.GetPen(1, actColor, 1, actStyle);
                e.Graphics.DrawLine(linePen,
                    e.Bounds.X + actXStart, e.Bounds.Y + e.Bounds.Height/2, e.Bounds.Width - actXStart + e.Bounds.X, e.Bounds.Y + e.Bounds.Height/2
                    );
            }
            catch { }
        }

        #region member events
        private void UpdateSelection()
        {
            try
            {
                // The fixed indices 0 to 3 must match the Add order in the Load handler. Any other
                // style selects -1; starting from a selected entry, the change handler then turns
                // the stored style into STY_NO_VALUE, so the assigned value is not kept.
                if (lineStyleBox.Items.Count > 0)
                    if (m_style == LineStyle.STY_STDLINE)
                        lineStyleBox.SelectedIndex = 0;
                    else if (m_style == LineStyle.STY_DASH)
                        lineStyleBox.SelectedIndex = 1;
                    else if (m_style == LineStyle.STY_DOT)
                        lineStyleBox.SelectedIndex = 2;
                    else if (m_style == LineStyle.STY_DASHDOT)
                        lineStyleBox.SelectedIndex = 3;
                    else
                        lineStyleBox.SelectedIndex = -1;

            }
            catch { }
        }
        #endregion


        #region control events
        private void LineStyleControl_Load(object sender, EventArgs e)
        {
            lineStyleBox.SuspendLayout();
            lineStyleBox.Items.Add(LineStyle.STY_STDLINE);
            lineStyleBox.Items.Add(LineStyle.STY_DASH);
            lineStyleBox.Items.Add(LineStyle.STY_DOT);
            lineStyleBox.Items.Add(LineStyle.STY_DASHDOT);

            UpdateSelection();
            lineStyleBox.ResumeLayout();
        }

        private void lineStyleBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // No selection is reported as STY_NO_VALUE to both the callback and ValueChanged
                // listeners.
                if (lineStyleBox.SelectedIndex < 0)
                    m_style = LineStyle.STY_NO_VALUE;
                else
                    m_style = (LineStyle)lineStyleBox.SelectedItem;

                if (StyleCallBack != null)
                    StyleCallBack(m_style);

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

        /// <summary>
        /// OwnerDrawFixed sends every entry through lineStyleBox_DrawItem, and DropDownList
        /// prevents typed values.
        /// </summary>
        private void InitializeComponent()
        {
            this.lineStyleBox = new ComboBox();
            this.SuspendLayout();
            // 
            // lineStyleBox
            // 
            this.lineStyleBox.Dock = DockStyle.Fill;
            this.lineStyleBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.lineStyleBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.lineStyleBox.FormattingEnabled = true;
            this.lineStyleBox.Location = new Point(0, 0);
            this.lineStyleBox.Name = "lineStyleBox";
            this.lineStyleBox.Size = new Size(128, 21);
            this.lineStyleBox.TabIndex = 0;
            this.lineStyleBox.DrawItem += new DrawItemEventHandler(this.lineStyleBox_DrawItem);
            this.lineStyleBox.SelectedIndexChanged += new System.EventHandler(this.lineStyleBox_SelectedIndexChanged);
            // 
            // LineStyleControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.lineStyleBox);
            this.Name = "LineStyleControl";
            this.Size = new Size(128, 21);
            this.Load += new System.EventHandler(this.LineStyleControl_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
