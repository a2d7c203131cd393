using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using GalriVia;

namespace ParamSliderCtrl
{
    /// <summary>
    /// A labelled slider for one component parameter: it spans the parameter's slider range in
    /// its display unit and writes the chosen value back into the parameter. The value box at
    /// the right is left out when UseExternalValueBox is set (the host shows the value itself);
    /// in ReadOnlyMode the slider only shows the value.
    /// </summary>
    public class ParameterSlider : UserControl
    {
        const int Steps = 1000;

        readonly Label label;
        readonly TrackBar track;
        readonly TextBox valueBox;
        _c166_._c167_._c194_ parameter;
        string labelText;
        bool useExternalValueBox;
        bool readOnlyMode;
        bool updating;

        public ParameterSlider()
        {
            label = new Label() { AutoSize = false, TextAlign = ContentAlignment.MiddleLeft, Dock = DockStyle.Left, Width = 90 };
            valueBox = new TextBox() { Dock = DockStyle.Right, Width = 70, TextAlign = HorizontalAlignment.Right };
            track = new TrackBar() { Dock = DockStyle.Fill, Minimum = 0, Maximum = Steps, TickStyle = TickStyle.None, AutoSize = false };
            track.ValueChanged += new EventHandler(track_ValueChanged);
            valueBox.KeyDown += new KeyEventHandler(valueBox_KeyDown);
            valueBox.Leave += new EventHandler(valueBox_Leave);
            Controls.Add(track);
            Controls.Add(valueBox);
            Controls.Add(label);
            UpdateControls();
        }

        public string Label
        {
            get { return labelText; }
            set { labelText = value; UpdateControls(); }
        }

        public _c166_._c167_._c194_ Parameter
        {
            get { return parameter; }
            set { parameter = value; UpdateControls(); }
        }

        public bool UseExternalValueBox
        {
            get { return useExternalValueBox; }
            set { useExternalValueBox = value; UpdateControls(); }
        }

        public bool ReadOnlyMode
        {
            get { return readOnlyMode; }
            set { readOnlyMode = value; UpdateControls(); }
        }

        string Unit
        {
            get { return parameter != null && parameter.unit != null ? parameter.unit.GetUnitString() : null; }
        }

        /// <summary>Shows the parameter's current value and range again.</summary>
        void UpdateControls()
        {
            updating = true;
            try
            {
                string text = labelText;
                if (string.IsNullOrEmpty(text) && parameter != null) text = parameter.DisplayLabel;
                label.Text = text ?? "";
                valueBox.Visible = !useExternalValueBox;
                valueBox.ReadOnly = readOnlyMode || parameter == null;
                track.Enabled = !readOnlyMode && parameter != null;
                if (parameter == null)
                {
                    track.Value = 0;
                    valueBox.Text = "";
                    return;
                }
                string unit = Unit;
                double min = parameter.GetSliderMinValue(unit), max = parameter.GetSliderMaxValue(unit);
                double v = parameter.GetValue(unit);
                int pos = max > min ? (int)Math.Round((v - min) / (max - min) * Steps) : 0;
                track.Value = Math.Max(0, Math.Min(Steps, pos));
                valueBox.Text = v.ToString("G6", CultureInfo.CurrentCulture) + (string.IsNullOrEmpty(unit) ? "" : " " + unit);
            }
            catch
            {
            }
            finally
            {
                updating = false;
            }
        }

        void SetParameterValue(double v)
        {
            if (parameter == null || readOnlyMode) return;
            string unit = Unit;
            double min = parameter.GetSliderMinValue(unit), max = parameter.GetSliderMaxValue(unit);
            if (max > min) v = Math.Max(min, Math.Min(max, v));
            parameter.SetValue(v, unit);
            UpdateControls();
        }

        void track_ValueChanged(object sender, EventArgs e)
        {
            if (updating || parameter == null) return;
            string unit = Unit;
            double min = parameter.GetSliderMinValue(unit), max = parameter.GetSliderMaxValue(unit);
            SetParameterValue(min + (max - min) * track.Value / Steps);
        }

        void valueBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                ApplyValueBox();
                e.Handled = e.SuppressKeyPress = true;
            }
        }

        void valueBox_Leave(object sender, EventArgs e)
        {
            ApplyValueBox();
        }

        void ApplyValueBox()
        {
            if (parameter == null || readOnlyMode) return;
            string text = valueBox.Text.Trim();
            int blank = text.IndexOf(' ');
            if (blank > 0) text = text.Substring(0, blank);
            double v;
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out v))
                SetParameterValue(v);
            else
                UpdateControls();
        }
    }

    /// <summary>The same slider under its short name.</summary>
    public class _c27a_ : ParameterSlider
    {
    }
}
