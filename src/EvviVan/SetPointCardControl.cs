/*
 * Edits a setpoint-card component's parameters: eight W setpoints with enable checkboxes, four R
 * ramps, a switching time and an operating mode. Setup reads values from c._f261a_ into the
 * controls, and GetValues validates the controls and writes them back through SetParameter under
 * the same parameter names. The arrays built in the constructor let both methods loop by index.
 * The checkbox, text and radio handlers keep enabling and red error colouring current while the
 * user edits.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvviVan
{
    public partial class SetPointCardControl : UserControl
    {
        /// <summary>
        /// Index i of CheckBoxes and SetPointTextBoxes stands for W(i+1); index i of RampTextBoxes
        /// stands for R(i+1).
        /// </summary>
        CheckBox[] CheckBoxes;
        TextBox[] SetPointTextBoxes, RampTextBoxes;

        public SetPointCardControl()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the control fields are null before it runs.
            CheckBoxes = new CheckBox[] { checkBoxW1, checkBoxW2, checkBoxW3, checkBoxW4, checkBoxW5, checkBoxW6, checkBoxW7, checkBoxW8 };
            SetPointTextBoxes = new TextBox[] { textBoxW1, textBoxW2, textBoxW3, textBoxW4, textBoxW5, textBoxW6, textBoxW7, textBoxW8 };
            RampTextBoxes = new TextBox[] { textBoxR1, textBoxR2, textBoxR3, textBoxR4 };
        }

        public void Setup(GalriVia.FTComponent c)
        {
            try
            {
                int numOfSetPoints = 0;
                c._f261a_._f2a09_("numOfSetPoints", out numOfSetPoints);
                for (int i = 0; i < 8; i++)
                {
                    double value;
                    // A text box is overwritten only when _f2a08_ returns true; otherwise it keeps
                    // its current text. Setting Checked below raises CheckBox_CheckedChanged, e.g.
                    // numOfSetPoints 3 checks W1–W3 and clears W4–W8.
                    if (c._f261a_._f2a08_("W" + (i + 1).ToString(), out value)) SetPointTextBoxes[i].Text = string.Format(GalriVia.SharedResources._f3a_, "{0:G}", value);
                    CheckBoxes[i].Checked = i < numOfSetPoints;
                }
                for (int i = 0; i < 4; i++)
                {
                    double value;
                    if (c._f261a_._f2a08_("R" + (i + 1).ToString(), out value)) RampTextBoxes[i].Text = string.Format(GalriVia.SharedResources._f3a_, "{0:G}", value);
                }
                double switchingTime;
                if (c._f261a_._f2a08_("switchingTime", out switchingTime)) textBoxSwitchingTime.Text = string.Format(GalriVia.SharedResources._f3a_, "{0:G}", switchingTime);
                int mode = 1;
                c._f261a_._f2a09_("mode", out mode);
                // Mode 1 selects radioButton1, 2 selects advance, and any other value selects
                // external control; GetValues writes 3 for that last case.
                if (mode == 1) radioButton1.Checked = true; else if (mode == 2) radioButtonAdvanceSetpoints.Checked = true; else radioButtonExternalControl.Checked = true;
                UpdateControls();
            }
            catch { }
        }

        public void GetValues(GalriVia.FTComponent c)
        {
            try
            {
                int numOfSetPoints = 0;
                for (int i = 0; i < 8; i++)
                {
                    double value;
                    // A value outside -10..10 or one that fails to parse is not written, and the
                    // box turns red instead.
                    if (ValidateTextBox(SetPointTextBoxes[i], -10, 10, out value)) c._f261a_.SetParameter("W" + (i + 1).ToString(), value);
                    // The checkbox handler keeps the checked boxes a leading run, so the highest
                    // checked index plus one is their count; e.g. W1–W4 checked gives 4.
                    if (CheckBoxes[i].Checked) numOfSetPoints = i + 1;
                }
                for (int i = 0; i < 4; i++)
                {
                    double value;
                    if (ValidateTextBox(RampTextBoxes[i], 0, 10, out value)) c._f261a_.SetParameter("R" + (i + 1).ToString(), value);
                }
                double switchingTime;
                if (ValidateTextBox(textBoxSwitchingTime, 0.01, 100, out switchingTime)) c._f261a_.SetParameter("switchingTime", switchingTime);
                if (radioButton1.Checked) c._f261a_.SetParameter("mode", 1); else if (radioButtonAdvanceSetpoints.Checked) c._f261a_.SetParameter("mode", 2); else c._f261a_.SetParameter("mode", 3);
                c._f261a_.SetParameter("numOfSetPoints", numOfSetPoints);
            }
            catch { }
        }

        void CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                CheckBox ch = (CheckBox)sender;
                for (int i = 0; i < 8; i++) if (CheckBoxes[i] == ch)
                    {
                        // Keeps the checked boxes contiguous from W1: checking W3 also checks W1
                        // and W2, and unchecking W5 clears W6–W8. Each change made here re-enters
                        // this handler for that box.
                        if (ch.Checked) { for (int j = i - 1; j >= 0; j--) CheckBoxes[j].Checked = true; }
                        else for (int j = i + 1; j < 8; j++) CheckBoxes[j].Checked = false;
                        break;
                    }
                UpdateControls();
            }
            catch { }
        }

        void UpdateControls()
        {
            try
            {
                for (int i = 0; i < 8; i++) SetPointTextBoxes[i].Enabled = CheckBoxes[i].Checked;
                // The switching time can be edited only while radioButton1 is selected.
                textBoxSwitchingTime.Enabled = radioButton1.Checked;
            }
            catch { }
        }

        bool ValidateTextBox(TextBox textBox, double min, double max, out double val)
        {
            val = 0;
            try
            {
                // Empty text counts as 0.0, so an empty ramp is valid but an empty switching time
                // fails its 0.01 minimum. Commas are replaced by dots before parsing with _f3a_.
                val = textBox.Text.Length < 1 ? 0.0 : double.Parse(textBox.Text.Replace(',', '.'), GalriVia.SharedResources._f3a_);
                if (val < min || val > max)
                {
                    textBox.ForeColor = System.Drawing.Color.Red;
                    return false;
                }
                else
                {
                    textBox.ForeColor = System.Windows.Forms.Control.DefaultForeColor;
                    return true;
                }
            }
            catch
            {
                // On a parse failure val stays 0 and the method returns false.
                textBox.ForeColor = System.Drawing.Color.Red;
            }
            return false;
        }

        void TextBox_TextChanged(object sender, EventArgs e)
        {
            double val;
            // Revalidates every box, not only the sender, so the colouring is complete after any
            // edit.
            foreach (TextBox textBox in SetPointTextBoxes) ValidateTextBox(textBox, -10, 10, out val);
            foreach (TextBox textBox in RampTextBoxes) ValidateTextBox(textBox, 0, 10, out val);
            ValidateTextBox(textBoxSwitchingTime, 0.01, 100, out val);
        }
        void RadioButton1_CheckedChanged(object sender, EventArgs e)
        {
            // This one handler also covers the other two buttons, since selecting either of them
            // unchecks radioButton1 and raises this event.
            UpdateControls();
        }
    }
}
