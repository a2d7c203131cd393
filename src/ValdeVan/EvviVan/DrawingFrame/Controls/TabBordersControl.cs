/*
 * Edits the outer and inner border and margin objects of a drawing frame through four group boxes
 * stacked in a scrolling panel. Assigning DrawingFrame calls UpdateView, which copies the frame's
 * values into the editors while m_Updating is set. Any later edit of a check box, number or colour
 * calls ApplyValues, which writes every editor back into the frame's objects at once. The editors
 * set properties on the border and margin objects they are handed; they never replace those
 * objects.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using GalriVia;
using ValdeVan.EvviVan.DrawingFrame.Base;

namespace ValdeVan.EvviVan.DrawingFrame.Controls
{
    /// <summary>
    /// Wizard page for the page borders: visibility, thickness and colour of the outer and the
    /// inner border and the outer and inner margins of the drawing frame.
    /// </summary>
    public class TabBordersControl : UserControl
    {
        private FTDrawingFrame m_DrawingFrame;
        /// <summary>
        /// True while UpdateView fills the controls: setting their values raises their change
        /// events, and this flag makes ApplyValues ignore them, so half-filled editors don't
        /// overwrite the frame.
        /// </summary>
        private bool m_Updating;
        private readonly BorderEditor m_Outer;
        private readonly BorderEditor m_Inner;
        private readonly MarginEditor m_OuterMargin;
        private readonly MarginEditor m_InnerMargin;

        public TabBordersControl()
        {
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, AutoScroll = true, WrapContents = false };
            m_Outer = new BorderEditor(this, "~LabelOuterBorder");
            m_Inner = new BorderEditor(this, "~LabelInnerBorder");
            m_OuterMargin = new MarginEditor(this, "~LabelOuterMargin");
            m_InnerMargin = new MarginEditor(this, "~LabelInnerMargin");
            // The groups are added as outer border, outer margin, inner border, inner margin,
            // which is their top-to-bottom order in the panel.
            panel.Controls.Add(m_Outer.Group);
            panel.Controls.Add(m_OuterMargin.Group);
            panel.Controls.Add(m_Inner.Group);
            panel.Controls.Add(m_InnerMargin.Group);
            Controls.Add(panel);
        }

        /// <summary>The edited drawing frame.</summary>
        public FTDrawingFrame DrawingFrame
        {
            get { return m_DrawingFrame; }
            set { m_DrawingFrame = value; UpdateView(); }
        }

        /// <summary>Shows the values of the drawing frame.</summary>
        public void UpdateView()
        {
            m_Updating = true;
            try
            {
                bool enabled = m_DrawingFrame != null;
                // A null frame disables the whole page and leaves the editors showing whatever
                // they held before.
                Enabled = enabled;
                if (!enabled)
                    return;
                m_Outer.Show(m_DrawingFrame.OuterBorder);
                m_Inner.Show(m_DrawingFrame.InnerBorder);
                m_OuterMargin.Show(m_DrawingFrame.OuterMargin);
                m_InnerMargin.Show(m_DrawingFrame.InnerMargin);
            }
            finally
            {
                // The flag is reset in finally, so an exception during Show doesn't leave later
                // edits ignored.
                m_Updating = false;
            }
        }

        private void ApplyValues()
        {
            if (m_Updating || m_DrawingFrame == null)
                return;
            // A single change rewrites all four objects from the current controls, not just the
            // edited one.
            m_Outer.Apply(m_DrawingFrame.OuterBorder);
            m_Inner.Apply(m_DrawingFrame.InnerBorder);
            m_OuterMargin.Apply(m_DrawingFrame.OuterMargin);
            m_InnerMargin.Apply(m_DrawingFrame.InnerMargin);
        }

        private static NumericUpDown CreateNumber(TabBordersControl owner)
        {
            // Numbers run 0..1000 with one decimal and a 0.5 step; every number box, in border and
            // margin editors alike, applies the whole page when it changes.
            NumericUpDown number = new NumericUpDown { Minimum = 0, Maximum = 1000, DecimalPlaces = 1, Increment = 0.5m, Width = 70 };
            number.ValueChanged += (s, e) => owner.ApplyValues();
            return number;
        }

        private static void SetNumber(NumericUpDown number, double value)
        {
            decimal d = (decimal)value;
            // Out-of-range values are clamped, so a thickness of 1500 shows as 1000 and -2 as 0;
            // the next edit anywhere on the page then writes the clamped value back.
            number.Value = Math.Max(number.Minimum, Math.Min(number.Maximum, d));
        }

        private sealed class BorderEditor
        {
            public readonly GroupBox Group;
            private readonly CheckBox m_Visible;
            private readonly NumericUpDown m_Thickness;
            private readonly Button m_Color;

            public BorderEditor(TabBordersControl owner, string caption)
            {
                Group = new GroupBox { Text = SharedResources.TransProg(caption), Width = 380, Height = 60 };
                m_Visible = new CheckBox { Text = SharedResources.TransProg("~LabelVisible"), Location = new Point(8, 22), AutoSize = true };
                m_Visible.CheckedChanged += (s, e) => owner.ApplyValues();
                m_Thickness = CreateNumber(owner);
                m_Thickness.Location = new Point(140, 20);
                // The colour is kept only as the button's BackColor, which Show sets and Apply
                // reads.
                m_Color = new Button { Location = new Point(230, 19), Width = 60, FlatStyle = FlatStyle.Flat };
                m_Color.Click += (s, e) =>
                {
                    using (ColorDialog dialog = new ColorDialog { Color = m_Color.BackColor })
                    {
                        // Only OK in the colour dialog changes the colour and applies it;
                        // cancelling leaves the frame untouched.
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            m_Color.BackColor = dialog.Color;
                            owner.ApplyValues();
                        }
                    }
                };
                Group.Controls.Add(m_Visible);
                Group.Controls.Add(m_Thickness);
                Group.Controls.Add(m_Color);
            }

            public void Show(FTBorder border)
            {
                // A null border leaves the editor's previous values in place; Apply skips a null
                // border too.
                if (border == null) return;
                m_Visible.Checked = border.IsVisible;
                SetNumber(m_Thickness, border.Thickness);
                m_Color.BackColor = border.Color;
            }

            public void Apply(FTBorder border)
            {
                if (border == null) return;
                border.IsVisible = m_Visible.Checked;
                border.Thickness = (double)m_Thickness.Value;
                border.Color = m_Color.BackColor;
            }
        }

        private sealed class MarginEditor
        {
            public readonly GroupBox Group;
            private readonly NumericUpDown m_Left, m_Top, m_Right, m_Bottom;

            public MarginEditor(TabBordersControl owner, string caption)
            {
                Group = new GroupBox { Text = SharedResources.TransProg(caption), Width = 380, Height = 60 };
                m_Left = CreateNumber(owner);
                m_Top = CreateNumber(owner);
                m_Right = CreateNumber(owner);
                m_Bottom = CreateNumber(owner);
                NumericUpDown[] numbers = { m_Left, m_Top, m_Right, m_Bottom };
                for (int i = 0; i < numbers.Length; i++)
                {
                    // The four numbers sit 90 px apart in the order left, top, right, bottom, with
                    // no labels of their own.
                    numbers[i].Location = new Point(8 + i * 90, 22);
                    Group.Controls.Add(numbers[i]);
                }
            }

            public void Show(FTMargin margin)
            {
                if (margin == null) return;
                SetNumber(m_Left, margin.Left);
                SetNumber(m_Top, margin.Top);
                SetNumber(m_Right, margin.Right);
                SetNumber(m_Bottom, margin.Bottom);
            }

            public void Apply(FTMargin margin)
            {
                if (margin == null) return;
                margin.Left = (double)m_Left.Value;
                margin.Top = (double)m_Top.Value;
                margin.Right = (double)m_Right.Value;
                margin.Bottom = (double)m_Bottom.Value;
            }
        }
    }
}
