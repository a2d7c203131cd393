/*
 * Edits one real-valued parameter in a single row made of a label, a value box and a unit list.
 * Every property setter and both value methods write to the parameter object and then call
 * UpdateControls. UpdateControls rebuilds the row's text and unit list from that object. The
 * updating flag marks that rebuild, so list and box events raised during it do not write back.
 * Typed values are applied on Enter or when the box loses focus, and a picked unit is applied at
 * once; each then raises ValueChanged or UnitChanged.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using GalriVia;

namespace EvviVan
{
    /// <summary>
    /// One row for a physical parameter: its label, a box with the value in the shown unit and the
    /// list of units. _f1f50_ shows the label, _f1f51_ the value box and _f1f52_ the unit list.
    /// _f1f53_ sets the value and _f1f54_ the range, both in the model unit. ValueChanged and
    /// UnitChanged are raised when the user enters a value or picks a unit.
    /// </summary>
    public class PhysicalParameterRow : UserControl
    {
        readonly System.Windows.Forms.Label label;
        readonly TextBox valueBox;
        readonly ComboBox unitBox;
        ComponentLibrary.ComponentClass.FTParameterReal parameter;
        string labelText = "";
        bool labelVisible = true;
        bool showValue = true;
        bool showUnit = true;
        /// <summary>
        /// True only while UpdateControls is rewriting the controls; both handlers return early
        /// while it is set.
        /// </summary>
        bool updating;

        public event EventHandler ValueChanged;
        public event EventHandler UnitChanged;

        public PhysicalParameterRow()
        {
            // The label fills whatever width the two right-docked boxes leave.
            label = new System.Windows.Forms.Label() { AutoSize = false, TextAlign = ContentAlignment.MiddleLeft, Dock = DockStyle.Fill };
            valueBox = new TextBox() { Dock = DockStyle.Right, Width = 90, TextAlign = HorizontalAlignment.Right };
            // The drop-down list style allows only the unit strings the parameter supplies.
            unitBox = new ComboBox() { Dock = DockStyle.Right, Width = 70, DropDownStyle = ComboBoxStyle.DropDownList };
            valueBox.KeyDown += new KeyEventHandler(valueBox_KeyDown);
            valueBox.Leave += new EventHandler(valueBox_Leave);
            unitBox.SelectedIndexChanged += new EventHandler(unitBox_SelectedIndexChanged);
            Controls.Add(label);
            Controls.Add(valueBox);
            Controls.Add(unitBox);
            Height = 24;
            // With no parameter yet, this leaves both boxes disabled and the value box empty.
            UpdateControls();
        }

        public string Label
        {
            get { return labelText; }
            // An empty label text makes UpdateControls fall back to the parameter's DisplayLabel.
            set { labelText = value ?? ""; UpdateControls(); }
        }

        public ComponentLibrary.ComponentClass.FTParameterReal Parameter
        {
            get { return parameter; }
            set { parameter = value; UpdateControls(); }
        }

        public bool _f1f50_
        {
            get { return labelVisible; }
            set { labelVisible = value; UpdateControls(); }
        }

        public bool _f1f51_
        {
            get { return showValue; }
            set { showValue = value; UpdateControls(); }
        }

        public bool _f1f52_
        {
            get { return showUnit; }
            set { showUnit = value; UpdateControls(); }
        }

        /// <summary>Sets the value, given in the model unit, and shows it.</summary>
        public void _f1f53_(double mo_value)
        {
            // Without a parameter, both value methods do nothing.
            if (parameter == null) return;
            parameter.SetValue(mo_value);
            UpdateControls();
        }

        /// <summary>Sets the range, given in the model unit; the value is kept inside it.</summary>
        public void _f1f54_(double mo_min, double mo_max)
        {
            if (parameter == null) return;
            parameter.SetMinValue(mo_min);
            parameter.SetMaxValue(mo_max);
            // Example: with a new range of 0 to 10, a current value of 12 is set to 10 and -3 is
            // set to 0.
            double v = parameter.GetMoUnitValue();
            if (v < mo_min) parameter.SetValue(mo_min);
            else if (v > mo_max) parameter.SetValue(mo_max);
            UpdateControls();
        }

        string UnitString
        {
            // Null when there is no parameter or it has no unit. GetValue is then called with null
            // as the unit.
            get { return parameter != null && parameter.unit != null ? parameter.unit.GetUnitString() : null; }
        }

        void UpdateControls()
        {
            updating = true;
            try
            {
                string text = labelText;
                if (string.IsNullOrEmpty(text) && parameter != null) text = parameter.DisplayLabel;
                label.Text = text ?? "";
                label.Visible = labelVisible;
                valueBox.Visible = showValue;
                unitBox.Visible = showUnit;
                // Without a parameter nothing can be edited.
                valueBox.Enabled = unitBox.Enabled = parameter != null;
                // The list is refilled on every rebuild. The selection changes this causes are
                // ignored because updating is set.
                unitBox.Items.Clear();
                if (parameter == null)
                {
                    valueBox.Text = "";
                    return;
                }
                string unit = UnitString;
                if (parameter.unit != null)
                {
                    string[] units = parameter.unit.GetUnitStrings();
                    if (units != null) unitBox.Items.AddRange(units);
                    unitBox.SelectedItem = unit;
                }
                // The value is shown in the selected unit to six significant digits, so 1234.5678
                // appears as 1234.57. The same current culture is used for parsing in
                // ApplyValueBox.
                valueBox.Text = parameter.GetValue(unit).ToString("G6", CultureInfo.CurrentCulture);
            }
            catch
            {
            }
            finally
            {
                // Runs even when the rebuild throws, so later edits are not blocked by a flag left
                // set.
                updating = false;
            }
        }

        void valueBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                ApplyValueBox();
                // SuppressKeyPress keeps the Enter key from reaching the text box after the value
                // has been applied.
                e.Handled = e.SuppressKeyPress = true;
            }
        }

        void valueBox_Leave(object sender, EventArgs e)
        {
            ApplyValueBox();
        }

        void ApplyValueBox()
        {
            if (updating || parameter == null) return;
            double v;
            // Text that does not parse is replaced by the parameter's current value, and no event
            // is raised.
            if (!double.TryParse(valueBox.Text.Trim(), NumberStyles.Float, CultureInfo.CurrentCulture, out v))
            {
                UpdateControls();
                return;
            }
            string unit = UnitString;
            // An unchanged number, compared in the shown unit, writes nothing and raises no event.
            if (parameter.GetValue(unit) == v) return;
            parameter.SetValue(v, unit);
            UpdateControls();
            // The event is raised after the rebuild, so handlers see the controls already updated.
            if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);
        }

        void unitBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changes made during a rebuild, a missing parameter or unit, and an empty selection
            // are all ignored.
            if (updating || parameter == null || parameter.unit == null || unitBox.SelectedItem == null) return;
            parameter.unit.SetUnit((string)unitBox.SelectedItem);
            UpdateControls();
            if (UnitChanged != null) UnitChanged(this, EventArgs.Empty);
        }
    }

    /// <summary>The same parameter row under its readable name.</summary>
    public class PQParameterControl : PhysicalParameterRow
    {
        /// <summary>
        /// ShowValue and ShowUnit pass straight through to the base row's visibility flags.
        /// </summary>
        public bool ShowValue
        {
            get { return _f1f51_; }
            set { _f1f51_ = value; }
        }

        public bool ShowUnit
        {
            get { return _f1f52_; }
            set { _f1f52_ = value; }
        }
    }
}
