using System;
using System.Drawing;
using System.Windows.Forms;
using GalriVia;

namespace ParamSliderCtrl
{
    /// <summary>
    /// A labelled slider that shows the value of one component parameter within the parameter's
    /// slider range, in its display unit. The hosts show it read-only (ReadOnlyMode) with the
    /// value in a box of their own (UseExternalValueBox).
    /// </summary>
    public class ParameterSlider : UserControl
    {
        const int Steps = 1000;

        readonly Label label;
        readonly TrackBar track;
        ComponentLibrary.ComponentClass.ParameterBase parameter;
        string labelText;

        public ParameterSlider()
        {
            label = new Label() { AutoSize = false, TextAlign = ContentAlignment.MiddleLeft, Dock = DockStyle.Left, Width = 90 };
            track = new TrackBar() { Dock = DockStyle.Fill, Minimum = 0, Maximum = Steps, TickStyle = TickStyle.None, AutoSize = false, Enabled = false };
            Controls.Add(track);
            Controls.Add(label);
        }

        public string Label
        {
            get { return labelText; }
            set { labelText = value; UpdateControls(); }
        }

        public ComponentLibrary.ComponentClass.ParameterBase Parameter
        {
            get { return parameter; }
            set { parameter = value; UpdateControls(); }
        }

        public bool UseExternalValueBox { get; set; }

        public bool ReadOnlyMode { get; set; }

        /// <summary>Shows the parameter's current value and range again.</summary>
        void UpdateControls()
        {
            string text = labelText;
            if (string.IsNullOrEmpty(text) && parameter != null) text = parameter.DisplayLabel;
            label.Text = text ?? "";
            if (parameter == null)
            {
                track.Value = 0;
                return;
            }
            string unit = parameter.unit != null ? parameter.unit.GetUnitString() : null;
            double min = parameter.GetSliderMinValue(unit), max = parameter.GetSliderMaxValue(unit);
            double v = parameter.GetValue(unit);
            int pos = max > min ? (int)Math.Round((v - min) / (max - min) * Steps) : 0;
            track.Value = Math.Max(0, Math.Min(Steps, pos));
        }
    }

    /// <summary>The same slider under its short name.</summary>
    public class AliasedParameterSlider : ParameterSlider
    {
    }
}
