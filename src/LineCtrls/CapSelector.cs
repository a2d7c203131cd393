/*
 * Shows line cap styles as a drop-down list whose items are drawn as a short line with the cap at
 * one end, and reports the user's pick through CapCallBack. Load fills the list, adding three
 * extra items when _f24ff_ returns true for FluidDrawV6. The cap property and UpdateSelection map
 * the stored m_cap to a list index, and the change handler maps the selected item back to m_cap.
 * Before Load the list is empty, so a cap set early is only stored, and it is selected once Load
 * runs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LineCtrls {
    public class CapSelector : UserControl {
        public CapSelector() { InitializeComponent();}

        public delegate void LineEndCapCallBackDelegate(GalriVia.LineCapStyle cap);

        /// <summary>
        /// When true, the cap is drawn at the left end of the sample line instead of the right, and
        /// the flag is passed on to the drawing call.
        /// </summary>
        public bool reverse = false;

        /// <summary>
        /// Called with the new m_cap on each handled selection change, including CAP_NO_VALUE when
        /// nothing is selected; null means no one is told.
        /// </summary>
        public LineEndCapCallBackDelegate CapCallBack;

        private IContainer components;
        private ComboBox capComboBox;

        public GalriVia.LineCapStyle m_cap = GalriVia.LineCapStyle.CAP_NONE;
        /// <summary>
        /// Setting the value also moves the list's selection, which can in turn run the change
        /// handler and CapCallBack.
        /// </summary>
        public GalriVia.LineCapStyle cap {
            get { return m_cap; }
            set { m_cap = value;
                UpdateSelection();
            }
        }

        private void capComboBox_DrawItem(object sender, DrawItemEventArgs e) {
            try {
                e.DrawBackground();
                // Index -1 is drawn for the edit area of a list with no selection, and only the
                // background is painted then.
                if (e.Index < 0) return;
                GalriVia.LineCapStyle item = (GalriVia.LineCapStyle)capComboBox.Items[e.Index];
                int d = 4;
                Color c = e.ForeColor;
                Pen p = GalriVia.SharedResources.GetPen(c);
                // Horizontal line through the item's vertical middle, inset 4 pixels at each side:
                // for bounds X=0, Width=128 it runs from x 4 to 124.
                e.Graphics.DrawLine(p, e.Bounds.X + d, e.Bounds.Y + e.Bounds.Height / 2, e.Bounds.Width - d + e.Bounds.X, e.Bounds.Y + e.Bounds.Height / 2);
                int pos = e.Bounds.Width - d; pos += e.Bounds.X;
                // The cap point is the right end of that line (124 in the example) or, with
                // reverse, the left end (4).
                if (reverse) pos = e.Bounds.X + d; 
                GalriVia.FTComponent.ComponentGraphics.GraphicsLayer.Primitive._f15bd_(e.Graphics, p, c, new GalriVia.PointD(pos, e.Bounds.Y+ e.Bounds.Height / 2), item, reverse, true);
            } catch { }
        }

        private void CapSelector_Load(object sender, EventArgs e) {
            capComboBox.SuspendLayout();
            capComboBox.Items.Add(GalriVia.LineCapStyle.CAP_NONE);
            capComboBox.Items.Add(GalriVia.LineCapStyle.CAP_ARROW1);
            capComboBox.Items.Add(GalriVia.LineCapStyle.CAP_ARROW2);
            capComboBox.Items.Add(GalriVia.LineCapStyle.CAP_ARROW3);
            // The order of the Add calls fixes the indices UpdateSelection relies on: with this
            // branch taken the blind plugs sit at 7 to 9, otherwise at 4 to 6.
            if (GalriVia.SharedResources._f24ff_ (GalriVia.SharedResources._f24f9_.FluidDrawV6)){
                capComboBox.Items.Add(GalriVia.LineCapStyle.CAP_ARROW1R);
                capComboBox.Items.Add(GalriVia.LineCapStyle.CAP_ARROW2R);
                capComboBox.Items.Add(GalriVia.LineCapStyle.CAP_ARROW3R);
            }
            capComboBox.Items.Add(GalriVia.LineCapStyle.CAP_BLIND_PLUG0);
            capComboBox.Items.Add(GalriVia.LineCapStyle.CAP_BLIND_PLUG1);
            capComboBox.Items.Add(GalriVia.LineCapStyle.CAP_BLIND_PLUG2);
            UpdateSelection();
            capComboBox.ResumeLayout();
        }

        private void UpdateSelection() {
            try {
                // Does nothing while the list is still empty, that is before Load; Load calls this
                // again after filling it.
                if (capComboBox.Items.Count > 0)
                    if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.FluidDrawV6)) {
                        // Each branch must mirror the item order from Load; a cap not listed there
                        // clears the selection to index -1.
                        if (m_cap == GalriVia.LineCapStyle.CAP_NONE) capComboBox.SelectedIndex = 0;
                        else if (m_cap == GalriVia.LineCapStyle.CAP_ARROW1) capComboBox.SelectedIndex = 1;
                        else if (m_cap == GalriVia.LineCapStyle.CAP_ARROW2) capComboBox.SelectedIndex = 2;
                        else if (m_cap == GalriVia.LineCapStyle.CAP_ARROW3) capComboBox.SelectedIndex = 3;
                        else if (m_cap == GalriVia.LineCapStyle.CAP_ARROW1R) capComboBox.SelectedIndex = 4;
                        else if (m_cap == GalriVia.LineCapStyle.CAP_ARROW2R) capComboBox.SelectedIndex = 5;
                        else if (m_cap == GalriVia.LineCapStyle.CAP_ARROW3R) capComboBox.SelectedIndex = 6;
                        else if (m_cap == GalriVia.LineCapStyle.CAP_BLIND_PLUG0) capComboBox.SelectedIndex = 7;
                        else if (m_cap == GalriVia.LineCapStyle.CAP_BLIND_PLUG1) capComboBox.SelectedIndex = 8;
                        else if (m_cap == GalriVia.LineCapStyle.CAP_BLIND_PLUG2) capComboBox.SelectedIndex = 9;
                        else capComboBox.SelectedIndex = -1;
                    } else {
                        if (m_cap == GalriVia.LineCapStyle.CAP_NONE) capComboBox.SelectedIndex = 0;
                        else if (m_cap == GalriVia.LineCapStyle.CAP_ARROW1) capComboBox.SelectedIndex = 1;
                        else if (m_cap == GalriVia.LineCapStyle.CAP_ARROW2) capComboBox.SelectedIndex = 2;
                        else if (m_cap == GalriVia.LineCapStyle.CAP_ARROW3) capComboBox.SelectedIndex = 3;
                        else if (m_cap == GalriVia.LineCapStyle.CAP_BLIND_PLUG0) capComboBox.SelectedIndex = 4;
                        else if (m_cap == GalriVia.LineCapStyle.CAP_BLIND_PLUG1) capComboBox.SelectedIndex = 5;
                        else if (m_cap == GalriVia.LineCapStyle.CAP_BLIND_PLUG2) capComboBox.SelectedIndex = 6;
                        else capComboBox.SelectedIndex = -1;
                    }
            } catch { }
        }
        private void capComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            try {
                // No selection is reported as CAP_NO_VALUE; otherwise the selected item is itself
                // the enum value Load stored.
                if (capComboBox.SelectedIndex < 0) m_cap = GalriVia.LineCapStyle.CAP_NO_VALUE;
                else m_cap = (GalriVia.LineCapStyle)capComboBox.SelectedItem;
                if (CapCallBack != null) CapCallBack(m_cap);
            } catch { }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.capComboBox = new ComboBox();
            this.SuspendLayout();
            // 
            // capComboBox
            // 
            this.capComboBox.Dock = DockStyle.Fill;
            this.capComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.capComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.capComboBox.FormattingEnabled = true;
            this.capComboBox.Location = new Point(0, 0);
            this.capComboBox.Name = "capComboBox";
            this.capComboBox.Size = new Size(128, 21);
            this.capComboBox.TabIndex = 0;
            this.capComboBox.DrawItem += new DrawItemEventHandler(this.capComboBox_DrawItem);
            this.capComboBox.SelectedIndexChanged += new EventHandler(this.capComboBox_SelectedIndexChanged);
            // 
            // CapSelector
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.capComboBox);
            this.Name = "CapSelector";
            this.Size = new Size(128, 21);
            this.Load += new EventHandler(this.CapSelector_Load);
            this.ResumeLayout(false);
        }
    }
}
