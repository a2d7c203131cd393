/*
 * Edits a table's x and y scale, its rotation and its right and bottom anchoring through three
 * number boxes and two check boxes laid out in a two-column table. Every user edit raises Changed
 * through one handler. Values set through the public properties go through SetNumber or the anchor
 * setters, which set m_Updating so that changes made in code raise nothing.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using GalriVia;

namespace ValdeVan.EvviVan.Table.Controls
{
    /// <summary>
    /// Edits the geometry of a table placed in a circuit: scale in x and y, rotation angle and the
    /// corner the table is anchored to. <see cref="Changed"/> is raised on every edit.
    /// </summary>
    public class GeometricPropertiesControl : UserControl
    {
        private readonly NumericUpDown m_ScaleX;
        private readonly NumericUpDown m_ScaleY;
        private readonly NumericUpDown m_Rotation;
        private readonly CheckBox m_AnchorRight;
        private readonly CheckBox m_AnchorBottom;
        /// <summary>
        /// While true, the controls' change events are swallowed instead of raising Changed.
        /// </summary>
        private bool m_Updating;

        public GeometricPropertiesControl()
        {
            TableLayoutPanel layout = new TableLayoutPanel { Dock = DockStyle.Top, ColumnCount = 2, AutoSize = true };
            m_ScaleX = CreateNumber(0, 1000, 2);
            m_ScaleY = CreateNumber(0, 1000, 2);
            // Rotation allows -360..360 with one decimal, and CreateNumber gives it a step of 1,
            // while the two-decimal scales step by 0.1.
            m_Rotation = CreateNumber(-360, 360, 1);
            m_AnchorRight = new CheckBox { AutoSize = true, Text = SharedResources.TransProg("~LabelAnchorRight") };
            m_AnchorBottom = new CheckBox { AutoSize = true, Text = SharedResources.TransProg("~LabelAnchorBottom") };
            m_AnchorRight.CheckedChanged += OnValueChanged;
            m_AnchorBottom.CheckedChanged += OnValueChanged;

            AddRow(layout, "~LabelScaleX", m_ScaleX);
            AddRow(layout, "~LabelScaleY", m_ScaleY);
            AddRow(layout, "~LabelRotation", m_Rotation);
            layout.Controls.Add(m_AnchorRight);
            // The anchor check boxes span both columns because they carry their own text and need
            // no separate label.
            layout.SetColumnSpan(m_AnchorRight, 2);
            layout.Controls.Add(m_AnchorBottom);
            layout.SetColumnSpan(m_AnchorBottom, 2);
            Controls.Add(layout);

            // Starting the scales at 1 keeps IsScalarPoint from reading a new control as a point;
            // because these go through SetNumber, they raise no Changed.
            ScaleX = 1;
            ScaleY = 1;
        }

        /// <summary>Raised when a value is changed in the control.</summary>
        public event EventHandler Changed;

        public double ScaleX
        {
            get { return (double)m_ScaleX.Value; }
            set { SetNumber(m_ScaleX, value); }
        }

        public double ScaleY
        {
            get { return (double)m_ScaleY.Value; }
            set { SetNumber(m_ScaleY, value); }
        }

        public double RotationAngleDegrees
        {
            get { return (double)m_Rotation.Value; }
            set { SetNumber(m_Rotation, value); }
        }

        public bool Anchor_Right
        {
            get { return m_AnchorRight.Checked; }
            set { m_Updating = true; m_AnchorRight.Checked = value; m_Updating = false; }
        }

        public bool Anchor_Bottom
        {
            get { return m_AnchorBottom.Checked; }
            set { m_Updating = true; m_AnchorBottom.Checked = value; m_Updating = false; }
        }

        /// <summary>
        /// True when the scale collapses the table to a point (a scale of 0). Setting true makes
        /// both scales 0, setting false gives a point scale 1 again.
        /// </summary>
        public bool IsScalarPoint
        {
            // Either scale at 0 counts as a point; setting false restores only a scale that is 0,
            // so scales 0 and 2.5 become 1 and 2.5.
            get { return ScaleX == 0 || ScaleY == 0; }
            set
            {
                if (value)
                {
                    // Both are set through SetNumber, so the switch itself raises no Changed.
                    ScaleX = 0;
                    ScaleY = 0;
                }
                else
                {
                    if (ScaleX == 0) ScaleX = 1;
                    if (ScaleY == 0) ScaleY = 1;
                }
            }
        }

        private NumericUpDown CreateNumber(int minimum, int maximum, int decimals)
        {
            NumericUpDown number = new NumericUpDown
            {
                Minimum = minimum,
                Maximum = maximum,
                DecimalPlaces = decimals,
                Increment = decimals > 1 ? 0.1m : 1m,
                Width = 80
            };
            number.ValueChanged += OnValueChanged;
            return number;
        }

        private static void AddRow(TableLayoutPanel layout, string label, Control control)
        {
            layout.Controls.Add(new Label { AutoSize = true, Text = SharedResources.TransProg(label), Anchor = AnchorStyles.Left });
            layout.Controls.Add(control);
        }

        private void SetNumber(NumericUpDown number, double value)
        {
            // Rounds to the box's decimals, then clamps: ScaleX = 1.234 gives 1.23, ScaleX = 2000
            // gives 1000, and a rotation of 400 gives 360.
            decimal d = (decimal)Math.Round(value, number.DecimalPlaces);
            if (d < number.Minimum) d = number.Minimum;
            if (d > number.Maximum) d = number.Maximum;
            // m_Updating brackets only the assignment, so the ValueChanged it raises is ignored.
            m_Updating = true;
            number.Value = d;
            m_Updating = false;
        }

        private void OnValueChanged(object sender, EventArgs e)
        {
            if (m_Updating)
                return;
            // Copying the delegate into a local before the null check keeps a concurrent
            // unsubscribe from nulling it between the check and the call.
            EventHandler handler = Changed;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
